using System;

namespace GSMEngine.Comm
{
	/// <summary>
	/// Defines a basic interface to provide communication services.
	/// </summary>
	public interface ICommDriver
	{
		/// <summary>
		/// Gets the name of a class-dependent configuration file.
		/// </summary>
		string ConfigFile {get;}

		/// <summary>
		/// Gets the name of the profile of configuration parameters.
		/// </summary>
		string ProfileName {get;}

		/// <summary>
		/// Gets the status of whether the communication service has been configured correctly.
		/// </summary>
		bool IsConfigured {get;}

		/// <summary>
		/// Gets the status of whether the communication service has been started.
		/// </summary>
		bool IsStarted {get;}

		/// <summary>
		/// Gets the status of whether the communication service has a configuration box.
		/// </summary>
		bool HasConfigDialogBox {get;}

		/// <summary>
		/// Gets the status of whether the communication service has its own configuration file.
		/// </summary>
		bool HasOwnConfigFile {get;}

		/// <summary>
		/// Configures the communication service using a configuration profile.
		/// </summary>
		/// <param name="configFile">The configuration file to use.</param>
		/// <param name="profileName">The profile from the configuration file to use.</param>
		void Configure(string configFile,string profileName);

		/// <summary>
		/// Shows a dialog box to configure the communication service, if supported.
		/// </summary>
		void ShowConfigDialogBox();

		/// <summary>
		/// Starts the communication service.
		/// </summary>
		void Start();

		/// <summary>
		/// Stops the communication service.
		/// </summary>
		void Stop();

		/// <summary>
		/// Sends a command, typically a command string terminated by an end token.
		/// </summary>
		/// <param name="command">The command to send.</param>
		/// <returns>true if the command was sent successfully; false otherwise.</returns>
		bool SendCommand(System.String command);

		/// <summary>
		/// Waits for a response command.
		/// </summary>
		/// <param name="endTokens">The possible tokens that mark the end of the response.</param>
		/// <param name="timeout">The maximum amount of time to wait for the response.</param>
		/// <returns>The response command.</returns>
		string GetResponse(System.String[] endTokens,TimeSpan timeout);

		/// <summary>
		/// Sends a command sequence.
		/// </summary>
		/// <param name="commands">An array of commands to send.</param>
		/// <param name="endTokens">For each command, an array of tokens marking the end of the response.</param>
		/// <param name="successTokens">For each command, the tokens that mark the response as being successful.</param>
		/// <param name="responses">The array of responses from the commands sent.</param>
		/// <param name="pauseTime">The amount of time to pause between successive commands.</param>
		/// <param name="timeout">The maximum amount of time to wait for each response.</param>
		/// <returns>The last response command on a successful or time-out.</returns>
		string Transact(string[] commands,string[][] endTokens,string[] successTokens,out string[] responses,TimeSpan pauseTime,TimeSpan timeout);

		/// <summary>
		/// Sends a command and waits for a response command.
		/// </summary>
		/// <param name="command">The command to send.</param>
		/// <param name="endTokens">The possible tokens that mark the end of a response.</param>
		/// <param name="timeout">The maximum amount of time to wait for the response.</param>
		/// <returns>The response command if the send and receive completed successfully.</returns>
		string Transact(System.String command, System.String[] endTokens, TimeSpan timeout);
	}
}
