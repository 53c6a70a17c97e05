using System;
using System.Threading;
using System.Text;
using System.Text.RegularExpressions;

namespace GSMEngine.Comm
{
	/// <summary>
	/// Implements the ICommDriver interface using the SerialPort class.
	/// </summary>
	public class SerialCommDriver : CommDriver
	{
		/// <summary>
		/// The serial port used for communication.
		/// </summary>
		private SerialPort serialPort = new SerialPort();

		/// <summary>
		/// It is not necessary to configure the SerialPort using default values,
		///  but this constructor is required for dynamic instantiation by class name.
		/// </summary>
		public SerialCommDriver() 
		{
		}

		/// <summary>
		/// Configures the SerialPort using default values,
		///  unless a configuration file and a profile name are specified.
		/// </summary>
		public SerialCommDriver(string configFile,string profileName)
		{
			// Throws ApplicationException when the profile yields no settings and its name is
			// neither DEFAULT nor a COM port name, so a failed construction never leaves an
			// unconfigured instance behind.
			Configure(configFile,profileName);
		}

		/// <summary>
		/// Closes and destroys the SerialPort, if it has been opened but not closed by the user.
		/// Note: You should always use the Close method instead.
		/// </summary>
		~SerialCommDriver()
		{
			// Close and destroy the serial port if it was opened but not closed by the user
			try
			{
				// Stop throws when the driver is not started, hence the guard. Any other exception
				// is dropped because nothing can catch it on the finalizer thread.
				if(isStarted)
					Stop();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Configures the SerialPort using a configuration profile.
		/// </summary>
		/// <param name="configFile">The configuration file to use.</param>
		/// <param name="profileName">The profile from the configuration file to use.</param>
		public override void Configure(string configFile,string profileName)
		{
			if(!isStarted)
			{
				// Cleared before loading so that any exception thrown below leaves IsConfigured
				// false.
				isConfigured = false;

				// Load the settings of the profile, if any
				base.Configure(configFile,profileName);

				// Use custom config if config exists
				if(Settings != null && Settings.Count > 0)
					ConfigureSerialPort();
				else
				{
					// Settings are empty when no file was given or no profile matched, and the
					// profile name itself then selects the port. It is non-null here because the
					// base Configure rejects a null or blank name. The comparison ignores case.
					if(profileName.ToUpper() == "DEFAULT")
						serialPort.LoadDefaults();						
					else if(profileName.ToUpper().Contains("COM"))
					{
						serialPort.LoadDefaults();		// Load default values
						// LoadDefaults runs first so every other setting is reset. The PortName
						// setter still demands COM followed by digits, so "com3" becomes "COM3"
						// while a name such as "COMX" throws there.
						serialPort.PortName = profileName.ToUpper();
					}
					else
					{
						isConfigured = false;
						string errmsg = "Cannot load configuration for the SerialCommDriver instance because configuration parameters are invalid.";
						throw new ApplicationException(errmsg);
					}
				}

				// Reached only when every step above succeeded.
				isConfigured = true;
			}
			else
			{
				string errmsg = "Cannot invoke the Configure method on the SerialCommDriver instance because it is already started.";
				throw new ApplicationException(errmsg);
			}
		}

		/// <summary>
		/// Opens the SerialPort at its current PortName.
		/// </summary>
		public override void Start()
		{
			// Calling Start on a started driver does nothing, unlike Stop, which throws when not
			// started.
			if(isStarted)
				return;

			// Configure must have succeeded first, since only it fills in the port settings.
			if(isConfigured)
			{
				// Open the serial port
				if(!serialPort.IsOpen)
					serialPort.Open();

				this.isStarted = true;
			}
			else
			{
				string errmsg = "Cannot invoke the Start method on the SerialCommDriver instance because it has not been configured yet.";
				throw new ApplicationException(errmsg);
			}
		}

		/// <summary>
		/// Closes the SerialPort.
		/// </summary>
		public override void Stop()
		{
			// A second Stop throws, which is why the finalizer checks isStarted first.
			if(isStarted)
			{
				// Close the serial port
				if(serialPort.IsOpen)
					serialPort.Close();
				this.isStarted = false;
			}
			else
			{
				string errmsg = "Cannot invoke the Stop method on the SerialCommDriver instance because it has not been started.";
				throw new ApplicationException(errmsg);				
			}
		}

		/// <summary>
		/// Configures the SerialPort. This method does not check
		///  whether the values are valid, they are checked
		///  by the properties of the SerialPort.
		/// </summary>
		private void ConfigureSerialPort()
		{
			if(!isStarted)
			{
				// portName is the only required key. Every other key falls back on the same
				// default as SerialPort's constants.
				if(Settings["portName"] != null)
					serialPort.PortName = Settings["portName"];
				else
				{
					string errmsg = "The \"portName\" setting is missing.";
					throw new ApplicationException(errmsg);
				}

				// Convert.ToInt32 throws FormatException on non-numeric text, and the BaudRate
				// setter accepts only 2400, 4800, 9600, 19200, 38400 and 57600.
				if(Settings["baudRate"] != null)
					serialPort.BaudRate = Convert.ToInt32(Settings["baudRate"]);
				else
					serialPort.BaudRate = SerialPort.DEFAULT_BAUD_RATE;

				// The number is cast straight to DataBits, so it must equal the numeric value of a
				// DataBits member; the setter rejects any other value.
				if(Settings["dataBits"] != null)
					serialPort.DataBits = (GSMEngine.DataBits)Convert.ToInt32(Settings["dataBits"]);
				else
					serialPort.DataBits = DataBits.Eight;

				if(Settings["parity"] != null)
				{
					// Named settings are matched without regard to case. Unknown text throws
					// instead of falling back on the default.
					switch (Settings["parity"].ToUpper()) 
					{
						case "NONE":	serialPort.Parity = Parity.None; break;
						case "ODD":		serialPort.Parity = Parity.Odd; break;
						case "EVEN":	serialPort.Parity = Parity.Even; break;
						case "MARK":	serialPort.Parity = Parity.Mark; break;
						case "SPACE":	serialPort.Parity = Parity.Space; break;
						default:
						{
							string errmsg = "'" + Settings["parity"] + "' is not a valid Parity value.";
							throw new ApplicationException(errmsg);
						}
					} 
				}
				else
					serialPort.Parity = Parity.None;

				if(Settings["stopBits"] != null)
				{
					switch (Settings["stopBits"].ToUpper()) 
					{
						case "1":		serialPort.StopBits = StopBits.One; break;
						// Must be written exactly as 1.5; other spellings reach the default
						// branch.
						case "1.5":		serialPort.StopBits = StopBits.OnePointFive; break;
						case "2":		serialPort.StopBits = StopBits.Two; break;
						default:
						{
							string errmsg = "'" + Settings["stopBits"] + "' is not a valid StopBits value.";
							throw new ApplicationException(errmsg);
						}
					}
				}
				else
					serialPort.StopBits = StopBits.One;

				if(Settings["flowControl"] != null)
				{
					switch(Settings["flowControl"].ToUpper())
					{
						case "NONE":	serialPort.FlowControl = FlowControl.None; break;
						case "XONXOFF":	serialPort.FlowControl = FlowControl.XonXoff; break;
						case "CTSRTS":	serialPort.FlowControl = FlowControl.CtsRts; break;
						case "CTSDTR":	serialPort.FlowControl = FlowControl.CtsDtr; break;
						case "DSRRTS":	serialPort.FlowControl = FlowControl.DsrRts; break;
						case "DSRDTR":	serialPort.FlowControl = FlowControl.DsrDtr; break;
						default:
						{
							string errmsg = "'" + Settings["flowControl"] + "' is not a valid FlowControl value.";
							throw new ApplicationException(errmsg);
						}
					}
				}
				else
					serialPort.FlowControl = FlowControl.None;

				if(Settings["inputBufferSize"] != null)
					serialPort.InputBufferSize = Convert.ToInt32(Settings["inputBufferSize"]);
				else
					serialPort.InputBufferSize = SerialPort.DEFAULT_BUFFER_SIZE;

				if(Settings["outputBufferSize"] != null)
					serialPort.OutputBufferSize = Convert.ToInt32(Settings["outputBufferSize"]);
				else
					serialPort.OutputBufferSize = SerialPort.DEFAULT_BUFFER_SIZE;

				// Milliseconds, greater than zero. SerialPort uses it as the constant part of the
				// total read timeout.
				if(Settings["readTimeout"] != null)
					serialPort.ReadTimeout = Convert.ToInt32(Settings["readTimeout"]);
				else
					serialPort.ReadTimeout = SerialPort.DEFAULT_READ_TIMEOUT;

				if(Settings["writeTimeout"] != null)
					serialPort.WriteTimeout = Convert.ToInt32(Settings["writeTimeout"]);
				else
					serialPort.WriteTimeout = SerialPort.DEFAULT_WRITE_TIMEOUT;
			}
			else
			{
				string errmsg = "Cannot configure serial port because the SerialCommDriver instance is already started.";
				throw new ApplicationException(errmsg);
			}
		}

		/// <summary>
		/// A command is to be sent through the serial port.
		/// </summary>
		/// <param name="command">The command to send.</param>
		/// <returns>true if the command was sent successfully; false otherwise.</returns>
		public override bool SendCommand(string command)
		{
			bool success = false;

			if(isStarted)
			{
				// A null or empty command is not sent and yields false rather than an exception.
				// Transact turns that false into an ApplicationException.
				if(command != null && command.Length > 0)
				{
					// Convert command to an array of bytes
					byte[] bytes = Encoding.ASCII.GetBytes(command);

					lock(serialPort)
					{
						// Unread input is discarded before writing, so a following GetResponse
						// only sees what arrived after this command. The lock is reentrant, so
						// Transact can already hold it around this call.
						serialPort.Clear();		// Clear serial port input and output buffers
						// Send command to port
						success = serialPort.Write(bytes);
					}
				}
			}
			else
			{
				string errmsg = "Cannot invoke the SendCommand method on the SerialCommDriver instance because it has not been started.";
				throw new ApplicationException(errmsg);
			}

			return success;
		}

		/// <summary>
		/// A response is to be extracted from the serial port.
		/// </summary>
		/// <param name="endTokens">The possible tokens that mark the end of the response.</param>
		/// <param name="timeout">The maximum amount of time to wait for the response.</param>
		/// <returns>The response command.</returns>
		public override string GetResponse(string[] endTokens,TimeSpan timeout)
		{
			StringBuilder rsp = new StringBuilder();		// Raw response
			string response = "";						// Final extracted response

			if(isStarted)
			{
				// Create match string
				string matchString = "";
				if(endTokens != null && endTokens.Length > 0)
				{
					// Each token becomes a regex alternative: {"OK","ERROR"} gives ((OK)|(ERROR)).
					// Tokens are not escaped, so regex metacharacters in them keep their regex
					// meaning.
					StringBuilder sb = new StringBuilder();
					sb.Append("(");
					for(int i=0;i<endTokens.Length;i++)
					{
						sb.Append("(");
						sb.Append(endTokens[i]);
						sb.Append(")");
						if(i < endTokens.Length - 1)
							sb.Append("|");
					}
					sb.Append(")");
					matchString = sb.ToString();
				}
				else
				{
					// If no match string, read all available data
					matchString = ".";
				}

				lock(serialPort)
				{
					// Read response
					DateTime start = DateTime.Now;		// When did we start receiving
					TimeSpan duration;					// How long did we wait for response
					do 
					{
						// Read() only returns after the port stays silent for one read timeout.
						// The total wait can therefore exceed the timeout by about that much, and
						// at least one read happens even with a zero timeout.
						byte[] readBytes = serialPort.Read();
						string readMessage = Encoding.ASCII.GetString(readBytes);	// Represent read bytes as ASCII characters

						rsp.Append(readMessage);

						duration = DateTime.Now - start;
					} 
					while (!Regex.IsMatch(rsp.ToString(),matchString) && duration < timeout);
				}

				// On timeout the partial text is returned with no flag, so callers check it for an
				// end token themselves.
				response = rsp.ToString();
			}
			else
			{
				string errmsg = "Cannot invoke the GetResponse method on the SerialCommDriver instance because it has not been started.";
				throw new ApplicationException(errmsg);
			}

			return response;
		}

		/// <summary>
		/// A command is to be sent through the serial port.
		/// A response is to be extracted from the serial port.
		/// </summary>
		/// <param name="command">The command to send.</param>
		/// <param name="endTokens">The possible tokens that mark the end of the response.</param>
		/// <param name="timeout">The maximum amount of time to wait for the response.</param>
		/// <returns>The response command if the send and receive completed successfully.</returns>
		public override string Transact(string command, string[] endTokens, TimeSpan timeout)
		{
			string response="";

			if(isStarted)
			{
				bool success = false;
				// One lock spans the send and the read so another thread cannot clear or consume
				// the reply in between.
				lock(serialPort)
				{
					success = SendCommand(command);		// Send command
					if(success)
						response = GetResponse(endTokens,timeout);	// Get response
				}

				if(!success)
				{
					string errmsg = "An error occurred while sending the command.";
					throw new ApplicationException(errmsg);					
				}
			}
			else
			{
				string errmsg = "Cannot invoke the Transact method on the SerialCommDriver instance because it has not been started.";
				throw new ApplicationException(errmsg);
			}

			return response;
		}

		/// <summary>
		/// A sequence of commands are to be sent.
		/// </summary>
		/// <param name="commands">An array of commands to send.</param>
		/// <param name="endTokens">For each command, an array of tokens marking the end of the response.</param>
		/// <param name="successTokens">For each command, the tokens that mark the response as being successful.</param>
		/// <param name="responses">The array of responses from the commands sent.</param>
		/// <param name="pauseTime">The amount of time to pause between successive commands.</param>
		/// <param name="timeout">The maximum amount of time to wait for each response.</param>
		/// <returns>The last response command on a successful or time-out.</returns>
		public override string Transact(string[] commands, string[][] endTokens, string[] successTokens, out string[] responses, TimeSpan pauseTime,TimeSpan timeout)
		{
			string rsp="";

			// All three arrays must be non-null and have the same non-zero length: one end-token
			// array and one success pattern per command.
			if(commands.GetLength(0) > 0 && commands.GetLength(0) == endTokens.GetLength(0) && commands.GetLength(0) == successTokens.GetLength(0))
			{
				lock(serialPort)
				{
					// Entries for commands not reached or not matching stay null.
					responses = new string[commands.GetLength(0)];
					// The pause follows every successful command, the last one included.
					for(int i=0;i<commands.GetLength(0);i++)
					{
						rsp = Transact(commands[i],endTokens[i],timeout);
						// successTokens[i] is a regex searched anywhere in the reply. The first
						// reply without a match stops the sequence and is the one returned.
						if(Regex.IsMatch(rsp,successTokens[i]))
							responses[i] = rsp;
						else
							break;

						// Pause between commands
						if(pauseTime > TimeSpan.Zero)
							Thread.Sleep(pauseTime);
					}
				}
			}
			else
			{
				string errmsg = "Cannot invoke Transact on the SerialCommDriver instance because some parameters are invalid.";
				throw new ApplicationException(errmsg);
			}

			return rsp;
		}
	}
}
