using System;
using System.Collections.Specialized;
using System.Xml;
using System.IO;

namespace GSMEngine.Comm
{
	/// <summary>
	/// Represents an abstract communications driver service.
	/// </summary>
	public abstract class CommDriver : ICommDriver
	{
		/// <summary>
		/// A flag indicating whether the communications driver service has been successfully configured.
		/// </summary>
		protected bool isConfigured = false;

		/// <summary>
		/// A flag indicating whether the communications driver service has been successfully started.
		/// </summary>
		protected bool isStarted = false;

		/// <summary>
		/// The configuration profile in use.
		/// </summary>
		private string profileName = "";

		/// <summary>
		/// The configuration file in use.
		/// </summary>
		private string configFile = "";

		/// <summary>
		/// The collection of settings being held in memory from a configuration profile.
		/// </summary>
		private NameValueCollection settings = new NameValueCollection();

		/// <summary>
		/// Initializes a new instance of the CommDriver class.
		/// </summary>
		public CommDriver()
		{
		}

		/// <summary>
		/// Gets the class configuration file to use.
		/// </summary>
		public virtual string ConfigFile
		{
			// Configure reads this property when given an empty file name, so a subclass can
			// override it to supply a class file. This base version returns the current field,
			// which is then empty.
			get {return configFile;}
		}

		/// <summary>
		/// Gets the configuration profile name to use.
		/// </summary>
		public virtual string ProfileName
		{
			get {return profileName;}
		}

		/// <summary>
		/// Gets whether a configuration dialog box is supported.
		/// </summary>
		public virtual bool HasConfigDialogBox
		{
			// The base driver reports no dialog box and no own file; subclasses override these to
			// say otherwise.
			get {return false;}
		}

		/// <summary>
		/// Gets whether a configuration file and profile name is supported.
		/// </summary>
		public virtual bool HasOwnConfigFile
		{
			get {return false;}
		}

		/// <summary>
		/// Gets whether the CommDriver instance has been successfully configured.
		/// </summary>
		public virtual bool IsConfigured
		{
			get {return isConfigured;}
		}

		/// <summary>
		/// Gets whether the CommDriver instance has been successfully started.
		/// </summary>
		public virtual bool IsStarted
		{
			get {return isStarted;}
		}

		/// <summary>
		/// Gets the configuration of this CommDriver instance.
		/// </summary>
		protected virtual NameValueCollection Settings
		{
			get {return settings;}
		}

		/// <summary>
		/// Configures the CommDriver instance using the given configuration file and profile name.
		/// </summary>
		/// <param name="configFile">The configuration file to use.</param>
		/// <param name="profileName">The profile from the configuration file to use.</param>
		/// <remarks>
		/// If the configFile argument is blank, the ConfigFile property is used instead.
		/// </remarks>
		public virtual void Configure(string configFile,string profileName)
		{
			if(!isStarted)
			{
				// Set config file and profile name
				SetConfigFile(configFile);
				// Runs after SetConfigFile, so when the name is rejected the file name has already
				// been replaced.
				SetProfileName(profileName);

				// Fall back on the class configuration file if none was given
				if(this.configFile == "")
				{
					// This is a virtual call, so an override may return a file name. Without one
					// this yields the empty field and no file is read.
					SetConfigFile(ConfigFile);
				}

				// Load config file
				if(this.configFile != "")
				{
					try 
					{
						settings.Clear();			// Start afresh

						// Load the settings of the matching profile
						XmlTextReader input = new XmlTextReader(this.configFile);
						// Without a resolver, external DTDs and entities referenced by the file
						// are not fetched.
						input.XmlResolver = null;
						while (input.Read())
						{
							// Only the first profile element whose name attribute equals
							// profileName exactly, case included, is read; later ones with the
							// same name are ignored. When none matches, settings stay empty.
							if(input.NodeType == XmlNodeType.Element && input.Name == "profile")
							{
								if(input["name"] == profileName)
								{
									while(input.Read()) 
									{
										if(input.NodeType == XmlNodeType.EndElement && input.Name == "profile")
											break;
										// Every add element up to the closing profile tag
										// contributes one key. A repeated key is appended, not
										// replaced, and NameValueCollection returns both values
										// joined by a comma. For example, baudRate 9600 then 19200
										// reads back as "9600,19200", which Convert.ToInt32
										// rejects.
										if(input.NodeType == XmlNodeType.Element && input.Name == "add")
											settings.Add(input["key"],input["value"]);
									}

									// break out of normal Read loop
									break;
								}
							}
						}

						input.Close();
					}
					catch(Exception e) 
					{
						// Any failure, malformed XML included, becomes an ApplicationException
						// carrying only the original message.
						string errmsg = "An error occurred while loading config file: " + this.configFile;
						throw new ApplicationException(errmsg + "\n" + e.Message);
					}
				}
			}
			else
			{
				string errmsg = "Cannot invoke the Configure method on the CommDriver instance because it is already started.";
				throw new ApplicationException(errmsg);
			}
		}

		/// <summary>
		/// Sets the configuration file to use.
		/// </summary>
		private void SetConfigFile(string configFile)
		{
			if(!isStarted)
			{
				// An empty string is allowed and means no file. Only a non-empty name must exist,
				// resolved against the current directory when relative.
				if(configFile != null)
				{
					this.configFile = configFile;

					// If the file does not exists, throw an ApplicationException
					if(this.configFile != "" && !File.Exists(configFile))
					{
						string errmsg = "The configuration file '" + configFile + "' does not exist.";
						throw new ApplicationException(errmsg);
					}
				}
				else
				{
					string errmsg = "The ConfigFile property cannot be null.";
					throw new ApplicationException(errmsg);
				}
			}
			else
			{
				string errmsg = "The configFile field cannot be modified because the CommDriver instance has already been started.";
				throw new ApplicationException(errmsg);
			}
		}

		/// <summary>
		/// Sets the configuration profile to use.
		/// </summary>
		private void SetProfileName(string profileName)
		{
			if(!isStarted)
			{
				// Unlike the file name, the profile name may not be blank.
				if(profileName != null && profileName != "")
					this.profileName = profileName;
				else
				{
					string errmsg = "The ProfileName property cannot be null or blank.";
					throw new ApplicationException(errmsg);
				}
			}
			else
			{
				string errmsg = "The profileName field cannot be modified because the CommDriver instance has already been started.";
				throw new ApplicationException(errmsg);
			}
		}

		/// <summary>
		/// Invokes an application-dependent dialog box to configure the CommDriver instance.
		/// </summary>
		public virtual void ShowConfigDialogBox()
		{
			// This method may be overridden by a child class
		}

		/// <summary>
		/// A sequence of commands is to be sent.
		/// </summary>
		/// <param name="commands">An array of commands to send.</param>
		/// <param name="endTokens">For each command, an array of tokens marking the end of the response.</param>
		/// <param name="successTokens">For each command, the tokens that mark the response as being successful.</param>
		/// <param name="responses">The array of responses from the commands sent.</param>
		/// <param name="pauseTime">The amount of time to pause between successive commands.</param>
		/// <param name="timeout">The maximum amount of time to wait for each response.</param>
		/// <returns>The last response command on a successful or time-out.</returns>
		public virtual string Transact(string[] commands, string[][] endTokens, string[] successTokens, out string[] responses, TimeSpan pauseTime, TimeSpan timeout)
		{
			// Drivers that support command sequences override this.
			throw new NotSupportedException("This method is not supported.");
		}

		/// <summary>
		/// Starts the communication driver service.
		/// </summary>
		public abstract void Start();
		/// <summary>
		/// Stops the communication driver service.
		/// </summary>
		public abstract void Stop();
		/// <summary>
		/// A command is to be sent using the communication driver service.
		/// </summary>
		/// <param name="command">The command to send.</param>
		/// <returns>true if the command was sent successfully; false otherwise.</returns>
		public abstract bool SendCommand(string command);
		/// <summary>
		/// A response is to be extracted using the communication driver service.
		/// </summary>
		/// <param name="endTokens">The possible tokens that mark the end of the response.</param>
		/// <param name="timeout">The maximum amount of time to wait for the response.</param>
		/// <returns>The response command.</returns>
		public abstract string GetResponse(string[] endTokens, TimeSpan timeout);
		/// <summary>
		/// A command is to be sent/transacted using the communication driver service.
		/// A response is to be extracted using the communication driver service.
		/// </summary>
		/// <param name="command">The command to send.</param>
		/// <param name="endTokens">The possible tokens that mark the end of the response.</param>
		/// <param name="timeout">The maximum amount of time to wait for the response.</param>
		/// <returns>The response command if the send and receive completed successfully.</returns>
		public abstract string Transact(string command, string[] endTokens, TimeSpan timeout);
	}
}
