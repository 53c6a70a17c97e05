using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Collections;
using System.Windows.Forms;
using GSMEngine.Comm;
using GSMEngine.Persistence;

namespace GSMEngine
{
	public class GsmDevice
	{
		#region Data

		private string name = "";
		private string manufacturer = "";
		private string model = "";
		private string serialNumber = "";
		private int batteryLevel = -1;
		private bool isUsingBattery = false;
		private int signalQuality = -1;

		private ICommDriver commDriver = null;
		private IPersistenceProvider persistenceProvider = null;

		private bool isStarted = false;
		private bool isConnected = false;
		private bool asyncTasksStarted = false;
		private bool supportsPduMode = false;
		private int sendMessageRetryCount = 3;

		private MessageStorage messageStorage = MessageStorage.Device;
		private SyncOptions syncOptions = SyncOptions.All;

		private Thread notifyThread = null;
		private Thread sendReceiveThread = null;
		private ManualResetEvent notifySignal = null;
		private ManualResetEvent sendReceiveSignal = null;
		private Queue notifyQueue = new Queue();

		private SmsMessageCollection inbox = new SmsMessageCollection();
		private SmsMessageCollection outbox = new SmsMessageCollection();
		private SmsMessageCollection sent = new SmsMessageCollection();

		#endregion

		#region Constructors

		public GsmDevice()
		{
		}

		public GsmDevice(string name)
		{
			Name = name;
		}

		public GsmDevice(string name, ICommDriver commDriver)
		{
			Name = name;
			CommDriver = commDriver;
		}

		public GsmDevice(string name, ICommDriver commDriver, IPersistenceProvider persistenceProvider)
		{
			Name = name;
			CommDriver = commDriver;
			PersistenceProvider = persistenceProvider;
		}

		~GsmDevice()
		{
			if (isStarted)
				Stop();
		}

		#endregion

		#region Properties

		public string Name
		{
			get{ return name; }
			set
			{
				if (value != null)
				{
					name = value;
				}
				else
				{
					string msg = "The Name property cannot be null.";
					throw new ApplicationException(msg);
				}
			}
		}

		public string Manufacturer
		{
			get{ return manufacturer; }
		}

		public string Model
		{
			get{ return model; }
		}

		public string SerialNumber
		{
			get{ return serialNumber; }
		}

		public bool IsUsingBattery
		{
			get{ return isUsingBattery; }
		}

		public int BatteryLevel
		{
			get{ return batteryLevel; }
		}

		public int SignalQuality
		{
			get{ return signalQuality; }
		}

		public ICommDriver CommDriver
		{
			get{ return commDriver; }
			set
			{
				// The driver can only be swapped while stopped; the old driver is stopped first so
				// it does not keep the port open.
				if (!isStarted)
				{
					if (commDriver != null)
						commDriver.Stop();

					commDriver = value;
				}
				else
				{
					string msg = "Cannot change the CommDriver property because the GsmDevice instance is already started.";
					throw new ApplicationException(msg);
				}
			}
		}

		public IPersistenceProvider PersistenceProvider
		{
			get{ return persistenceProvider; }
			set
			{
				if (!isStarted)
				{
					persistenceProvider = value;
				}
				else
				{
					string msg = "Cannot change the PersistenceProvider property because the GsmDevice instance is already started.";
					throw new ApplicationException(msg);
				}
			}
		}

		public bool IsStarted
		{
			get{ return isStarted; }
		}

		public bool IsConnected
		{
			get{ return isConnected; }
		}
		
		public bool SupportsPduMode
		{
			get{ return supportsPduMode; }
		}

		public MessageStorage MessageStorage
		{
			get{ return messageStorage; }
			set
			{
				if (value == MessageStorage.Device ||
					value == MessageStorage.Sim ||
					value == MessageStorage.Both)
				{
					// While disconnected or without PDU mode the value is not stored, so the last
					// accepted storage stays in effect.
					if (isConnected && supportsPduMode)
					{
						messageStorage = value;
						bool success = SetMessageStorage(messageStorage);

						// check if message storage to be set was not set to a storage type other than that
						// supported by the device. If so, revert back to message storage types supported by
						// the device; Sim is always supported
						if (!success &&
							(messageStorage == MessageStorage.Device || messageStorage == MessageStorage.Both) &&
							isConnected)
						{
							messageStorage = MessageStorage.Sim;
							SetMessageStorage(messageStorage);
						}
					}
				}
				else
				{
					string msg = value + " is not a valid value for the MessageStorage property.";
					throw new ApplicationException(msg);
				}
			}
		}

		public int SendMessageRetryCount
		{
			get{ return sendMessageRetryCount; }
			// Negative values are ignored without an error, so the count stays at its previous
			// value.
			set{ if (value >= 0) sendMessageRetryCount = value; }
		}

		public SyncOptions SyncOptions
		{
			get{ return syncOptions; }
			set
			{
				if (!isStarted)
				{
					syncOptions = value;
				}
				else
				{
					string msg = "Cannot change the value of the SyncOptions property if the GsmDevice instance is already started.";
					throw new ApplicationException(msg);
				}
			}
		}

		public SmsMessageCollection Inbox
		{
			get{ return inbox; }
		}

		public SmsMessageCollection Outbox
		{
			get{ return outbox; }
		}

		public SmsMessageCollection Sent
		{
			get{ return sent; }
		}

		#endregion

		#region Public Methods

		public void Start()
		{
			// Calling Start again does nothing. isStarted is set before the status check because
			// CheckConnection and SetMessageStorage do nothing while it is false.
			if (isStarted) return;

			if (commDriver != null)
			{
				if (!commDriver.IsStarted) commDriver.Start();
				isStarted = true;

				CheckDeviceStatus();
				// Runs after the first status check, so any events from it are raised
				// synchronously instead of being queued.
				StartAsyncTasks();
			}
			else
			{
				string msg =
					"Cannot invoke the Start method on the GsmDevice instance because the CommDriver property is not set.";
				throw new ApplicationException(msg);
			}
		}

		private bool CheckConnection()
		{
			bool connected = false;

			if (isStarted && commDriver != null && commDriver.IsStarted)
			{
				// Note: some modems respond to the first command following the initially-entered lone AT (or 
				// anything that starts with AT) then returns "NO CARRIER", hence checking connection might 
				// encounter an exception; thus PING will be sent before the command to check connection
				string res = commDriver.Transact(ATCommands.PING, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				connected = Regex.IsMatch(res, ATCommands.OK);

				// retry once
				if (!connected && res != "")
				{
					Thread.Sleep(TimeSpan.FromSeconds(1));
					res = commDriver.Transact(ATCommands.PING, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
					connected = Regex.IsMatch(res, ATCommands.OK);
				}
			}

			return connected;
		}

		private bool CheckPduModeSupport()
		{
			bool supportsPduMode = false;

			if (isConnected)
			{
				bool modemAcceptsVerboseResults = false;
				bool modemIsPduCapable = false;

				// check if modem accepts verbose result codes
				string res = commDriver.Transact(ATCommands.V1, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				// Verbose result codes are required because every reply is checked by matching the
				// OK text.
				if (Regex.IsMatch(res, ATCommands.OK)) modemAcceptsVerboseResults = true;

				// disable echo mode for clean parsing of response strings
				commDriver.Transact(ATCommands.E0, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				// check if modem supports PDU mode
				res = commDriver.Transact(ATCommands.CMGF_0, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				if (Regex.IsMatch(res, ATCommands.OK)) modemIsPduCapable = true;

				// supports PDU mode
				if (modemAcceptsVerboseResults && modemIsPduCapable) supportsPduMode = true;
			}

			return supportsPduMode;
		}

		private bool SetMessageStorage(MessageStorage storage)
		{
			bool success = false;

			if (isStarted && commDriver != null && commDriver.IsStarted)
			{
				string res = commDriver.Transact(ATCommands.CPMS(storage), ATCommands.END_TOKENS, TimeSpan.FromSeconds(5));
				if (Regex.IsMatch(res, ATCommands.OK)) success = true;
			}

			return success;
		}

		public void CheckDeviceStatus()
		{
			// check communications connection
			bool connected = CheckConnection();
			// device information to be updated after connection check if changes occur
			bool batteryInfoUpdated = false;
			bool signalInfoUpdated = false;

			// connection status has changed
			if (isConnected != connected)
			{
				isConnected = connected;

				// is connected
				if (isConnected)
				{
					// check specific device features
					supportsPduMode = CheckPduModeSupport();
					// sets message storage for proper retrieval of messages (global variable is referenced)
					this.MessageStorage = messageStorage;

					// update device info
					GetDeviceInfo();

					// device needs to support pdu mode and be connected to update battery and signal info
					if (isConnected && supportsPduMode)
					{
						// update battery and signal info
						CheckBatteryLevel(false);
						// The first read after connecting passes false, so no change event is
						// raised for the initial value; the flags stop the trailing checks from
						// querying again.
						batteryInfoUpdated = true;
						CheckSignalQuality(false);
						signalInfoUpdated = true;
					}
					
					// raise Connected event
					if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
					{
						if (asyncTasksStarted)
							OnConnected(EventArgs.Empty);
						else 
							RaiseEvent(Connected, EventArgs.Empty);
					}
				}
				// is disconnected
				else
				{
					// raise Disconnected event
					if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
					{
						if (asyncTasksStarted)
							OnDisconnected(EventArgs.Empty);
						else 
							RaiseEvent(Disconnected, EventArgs.Empty);
					}
				}
			}

			// update battery and signal info if previous device support check did not perform a device update on
			// these device features
			if (!batteryInfoUpdated && isConnected && supportsPduMode)
			{
				CheckBatteryLevel(true);
			}
			if (!signalInfoUpdated && isConnected && supportsPduMode)
			{
				CheckSignalQuality(true);
			}
		}

		private void GetDeviceInfo()
		{
			if (isConnected && supportsPduMode)
			{
				string oldManufacturer = manufacturer;
				string oldModel = model;
				string oldSerialNumber = serialNumber;

				// manufacturer
				string res = commDriver.Transact(ATCommands.CGMI, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				if (Regex.IsMatch(res, ATCommands.OK))
				{
					// The character class removes whitespace and every character that appears in
					// the OK token, plus '+', '|', '(' and ')', from anywhere in the reply. A
					// reply value containing those letters loses them too.
					manufacturer = Regex.Replace(res, @"[\s+|(" + ATCommands.OK + ")]", "");
				}

				// model
				res = commDriver.Transact(ATCommands.CGMM, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				if (Regex.IsMatch(res, ATCommands.OK))
				{
					model = Regex.Replace(res, @"[\s+|(" + ATCommands.OK + ")]", "");
				}

				// serial number (IMEI)
				res = commDriver.Transact(ATCommands.CGSN, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				if (Regex.IsMatch(res, ATCommands.OK))
				{
					serialNumber = Regex.Replace(res, @"[\s+|(" + ATCommands.OK + ")]", "");
				}

				// check that manufacturer, model, and serial number have changes
				if (oldManufacturer != "" && oldManufacturer != manufacturer ||
					oldModel != "" && oldModel != model ||
					oldSerialNumber != "" && oldSerialNumber != serialNumber)
				{
					// raise Swapped event
					if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
					{
						SwappedEventArgs e = new SwappedEventArgs(oldManufacturer, oldModel, oldSerialNumber);
						
						if (asyncTasksStarted)
						{
							OnSwapped(e);
						}
						else
						{
							RaiseEvent(Swapped, e);
						}
					}
				}
			}
		}

		private void CheckBatteryLevel(bool raiseEvent)
		{
			if (isConnected && supportsPduMode)
			{
				string res = commDriver.Transact(ATCommands.CBC, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				if (Regex.IsMatch(res, ATCommands.OK))
				{
					int oldBatteryLevel = batteryLevel;

					// convert retrieved battery level to int
					string level = Regex.Replace(Regex.Match(res, @"\s\d,").Value, @"[\s|("+ATCommands.OK+")|,]", "");
					// check battery connection
					if (level == "0")
					{
						// using battery
						isUsingBattery = true;

						// extract battery level (integer portion)
						string extract = Regex.Match(res, @",\d+").Value.Replace(",", "");
						batteryLevel = Convert.ToInt32(extract);
					}
					else
					{
						// not using battery
						isUsingBattery = false;

						// battery charge is not read in this case; assume charge is 100
						batteryLevel = 100;
					}

					// raise BatteryLevelChanged event
					if (raiseEvent && batteryLevel != oldBatteryLevel && oldBatteryLevel != -1)
					{
						if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
						{
							BatteryLevelChangedEventArgs e = new BatteryLevelChangedEventArgs(batteryLevel);
							
							if (asyncTasksStarted)
							{
								OnBatteryLevelChanged(e);
							}
							else
							{
								RaiseEvent(BatteryLevelChanged, e);
							}
						}
					}
				}
			}
		}

		private void CheckSignalQuality(bool raiseEvent)
		{
			if (isConnected && supportsPduMode)
			{
				string res = commDriver.Transact(ATCommands.CSQ, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				if (Regex.IsMatch(res, ATCommands.OK))
				{
					int oldSignalQuality = signalQuality;

					// convert retrieved signal quality to int
					string quality = Regex.Replace(Regex.Match(res, @"\s\d+,").Value, @"[\s|("+ATCommands.OK+")|,]", "");
					int qualityValue = Convert.ToInt32(quality);
					// check signal quality
					if (qualityValue == 99)
					{
						signalQuality = 0;
					}
					else
					{
						// Maps the raw 0..31 reading to a percentage, with 99 meaning unknown and
						// reported as 0. The pre-increment makes 31 give exactly 100 and 0 give 3,
						// e.g. 15 becomes 16 / 32 * 100 = 50. Decimal division keeps the fraction
						// until the cast truncates it.
						signalQuality = (int)(++qualityValue / 32m * 100);
					}

					// raise SignalQualityChanged event
					if (raiseEvent && signalQuality != oldSignalQuality && oldSignalQuality != -1)
					{
						if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
						{
							SignalQualityChangedEventArgs e = new SignalQualityChangedEventArgs(signalQuality);
							
							if (asyncTasksStarted)
							{
								OnSignalQualityChanged(e);
							}
							else
							{
								RaiseEvent(SignalQualityChanged, e);
							}
						}
					}
				}
			}
		}

		private void StartAsyncTasks()
		{
			// queue events in ordered list to be fired asynchronously
			if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
			{
				// Events are raised on a background thread from a FIFO queue, so handlers see them
				// in the order they happened and never block the modem I/O.
				notifyThread = new Thread(new ThreadStart(Notify));
				notifyThread.Name = "Notify";
				notifyThread.IsBackground = true;
				notifyQueue.Clear();
				notifySignal = new ManualResetEvent(false);
				notifyThread.Start();
			}

			// send and receive messages asynchronously; this must be started after the notify thread so that when
			// that thread starts, it will be able to rise any events received or sent (MessageReceived, SendMessageSucceeded,
			// and SendMessageFailed events) that may happen right after this thread is started (order of events raised must
			// be preserved)
			if ((syncOptions & SyncOptions.AutoSendReceive) == SyncOptions.AutoSendReceive)
			{
				sendReceiveThread = new Thread(new ThreadStart(SendReceive));
				sendReceiveThread.Name = "SendReceive";
				sendReceiveThread.IsBackground = true;
				sendReceiveSignal = new ManualResetEvent(false);
				sendReceiveThread.Start();
			}

			// flag started asynchronous tasks
			asyncTasksStarted = true;
		}

		private void StopAsyncTasks()
		{
			if (notifyThread != null) 
			{
				// Abort ends both loops, which never leave their while(true) on their own. The
				// signals are closed after the threads so no loop is waiting on a closed handle.
				notifyThread.Abort();
				notifyThread = null;
			}
			if (sendReceiveThread != null)
			{
				sendReceiveThread.Abort();
				sendReceiveThread = null;
			}
			if (notifySignal != null) notifySignal.Close();
			if (sendReceiveSignal != null) sendReceiveSignal.Close();

			// flag done with aysynchronous tasks
			asyncTasksStarted = false;
		}

		public void Stop()
		{
			if (isStarted)
			{
				// The threads that use the port end before it closes, so none of them is throwing
				// on a closed port when it is aborted.
				StopAsyncTasks();
				if (commDriver != null && commDriver.IsStarted)
				{
					// Turns echo back on before closing the port, undoing the E0 sent while
					// checking PDU support.
					commDriver.Transact(ATCommands.E1, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
					commDriver.Stop();
				}

				// Async tasks are stopped by now, so Disconnected is raised directly instead of
				// through the queue.
				if (isConnected && (syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
					RaiseEvent(Disconnected, EventArgs.Empty);
				isConnected = false;

				supportsPduMode = false;
				isStarted = false;
			}
		}

		public bool SendMessage(SmsMessage message)
		{
			bool queued = (syncOptions & SyncOptions.AutoSendReceive) == SyncOptions.AutoSendReceive;

			return SendMessage(message, queued);
		}

		public bool SendMessage(SmsMessage message, bool queued)
		{
			bool success = false;

			if (isStarted)
			{
				// check for valid message
				if (message != null && message.Type == MessageType.SmsSubmit)
				{
					// asynchronously send message
					if (queued)
					{
						outbox.Add(message);
						if (sendReceiveSignal != null) sendReceiveSignal.Set();
						success = true;
					}
					// synchronously send message
					else
					{
						// get PDU string from SmsSubmit PDU message
						string pduString = message.GetPduString();

						// extract TPDU length value (SMSC information length minus 1)
						int tPDULength = pduString.Length / 2 - 1;

						// set commands to send
						string[] cmds = new string[2];
						cmds[0] = ATCommands.CMGS(tPDULength);	// indicate length of SMSC information (minus SMSC info)
						cmds[1] = pduString + (char)0x1A;		// send message PDU + Ctrl-Z end character

						// set command end tokens
						string[][] endTokens = new string[2][];
						endTokens[0] = ATCommands.END_TOKENS;
						endTokens[1] = ATCommands.END_TOKENS;

						// set response tokens to expect
						string[] respTokens = new string[2];
						respTokens[0] = ">";
						respTokens[1] = ATCommands.OK;
						string[] responses;

						int tries = 0;

						do
						{
							string resp = commDriver.Transact(cmds, endTokens, respTokens, out responses, 
								TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(20));
							if (Regex.IsMatch(resp, ATCommands.OK)) success = true;

							// send failed
							if (!success)
							{
								// lost connection
								if (resp == "")
								{
									// An empty response means no reply at all; retrying would only
									// wait on a dead link again, so the message goes back to the
									// outbox when tries is below the limit.
									break;
								}
								// send failed, retry
								else
								{
									CheckDeviceStatus();

									// max retry count has been reached
									if (tries == sendMessageRetryCount)
									{
										break;
									}
									else
									{
										// Only counts up to the retry limit, so the equality check
										// above is always reached and the loop ends after
										// sendMessageRetryCount + 1 attempts at most.
										tries = tries < sendMessageRetryCount ? ++tries : tries;
									}
								}
							}
						}
						while (!success && isConnected && supportsPduMode);

						// message was sent
						if (success)
						{
							// update message status
							message.SetMessageStatus(MessageStatus.Sent);
							// save to sent items
							sent.Insert(0, message);

							// raise SendMessageSucceeded event
							if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
								OnSendMessageSucceeded(new SendMessageResultEventArgs(tries, message));
						}
						// message was not sent
						else
						{
							// save back to outbox (unsent) for resend later if retry count has not been reached
							if (tries < SendMessageRetryCount)
							{
								outbox.Add(message);
							}
							else
							{
								// raise SendMessageFailed event
								if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
									OnSendMessageFailed(new SendMessageResultEventArgs(tries, message));
							}
						}
					}
				}
				else
				{
					string msg = "Cannot send SMS message because ";
						
					if (message == null)
					{
						msg += "the SmsMessage passed the SendMessage method is null.";
					}
					else if (message.Type != MessageType.SmsSubmit)
					{
						msg += "the Type property of the SmsMessage instance passed to the SendMessage method is not MessageType.SmsSubmit.";
					}

					throw new ApplicationException(msg);
				}
			}
			else
			{
				string msg =
					"Cannot invoke the SendMessage method on the GsmDevice instance because the instance is not started.";
				throw new ApplicationException(msg);
			}

			return success;
		}

		public bool SendMessage(string phoneNumber, string text)
		{
			bool queued = (syncOptions & SyncOptions.AutoSendReceive) == SyncOptions.AutoSendReceive;

			return SendMessage(phoneNumber, text, queued);
		}

		public bool SendMessage(string phoneNumber, string text, bool queued)
		{
			SmsMessage message = new SmsMessage(phoneNumber, text);
			return SendMessage(message, queued);
		}

		public bool SendMessage(string phoneNumber, byte[] data)
		{
			bool queued = (syncOptions & SyncOptions.AutoSendReceive) == SyncOptions.AutoSendReceive;

			return SendMessage(phoneNumber, data, queued);
		}

		public bool SendMessage(string phoneNumber, byte[] data, bool queued)
		{
			SmsMessage message = new SmsMessage(phoneNumber, data);
			return SendMessage(message, queued);
		}

		public SmsMessage[] GetMessages(MessageStatus status)
		{
			bool fromCache = (syncOptions & SyncOptions.AutoSendReceive) == SyncOptions.AutoSendReceive;

			return GetMessages(status, fromCache);
		}

		public SmsMessage[] GetMessages(MessageStatus status, bool fromCache)
		{
			SmsMessage[] list = new SmsMessage[0];

			// retrieve messages from cache
			if (fromCache)
			{
				if (isStarted)
				{
					// get matching messages from memory
					ArrayList messages = new ArrayList();				

					// get unread/read messages
					if (status == MessageStatus.Unread || status == MessageStatus.Read || status == MessageStatus.All)
					{
						// get unread/read/all messages from inbox (received; or sent to self)
						lock (inbox.SyncRoot)
						{
							foreach (object m in inbox)
							{
								SmsMessage message = (SmsMessage)m;

								if (status == MessageStatus.Unread && message.Status == MessageStatus.Unread ||
									status == MessageStatus.Read && message.Status == MessageStatus.Read ||
									status == MessageStatus.All)
								{
									messages.Add(message);
								}
							}
						}
					}
					// get all/unsent messages
					if (status == MessageStatus.Unsent || status == MessageStatus.All)
					{
						// get unsent messages from outbox (to send; or to be sent)
						lock (outbox.SyncRoot)
						{
							foreach (object m in outbox)
							{
								SmsMessage message = (SmsMessage)m;
								messages.Add(message);
							}
						}
					}
					// get sent/all messages
					if (status == MessageStatus.Sent || status == MessageStatus.All)
					{
						// get sent messages from sent (successfully sent)
						lock (sent.SyncRoot)
						{
							foreach (object m in sent)
							{
								SmsMessage message = (SmsMessage)m;
								messages.Add(message);
							}
						}
					}

					list = new SmsMessage[messages.Count];
					messages.CopyTo(list);
				}
			}
			// retrieve all messages on modem
			else
			{
				if (isConnected && supportsPduMode)
				{
					// get messages on modem
					string res = commDriver.Transact(ATCommands.CMGL(status), ATCommands.END_TOKENS, TimeSpan.FromSeconds(30));

					// parse message list
					if (res != "")
					{
						// Each listed entry is a header of index, status, any fields and length,
						// followed by a hex PDU line between CRLFs. Headers without a hex line
						// after them are not matched.
						string pduPattern = ATCommands.CRLF + @"[\d|A-F|a-f]+" + ATCommands.CRLF;
						string infoPattern = @"\d+,\d+,.*,\d+";
						string pattern = infoPattern + pduPattern;
						MatchCollection matches = Regex.Matches(res, pattern);

						// messages retrieved
						if (matches.Count > 0)
						{
							list = new SmsMessage[matches.Count];

							// build an SmsMessage object out of PDU string and info
							for (int i = 0; i < matches.Count; i++)
							{
								// get PDU and info strings
								Match info = Regex.Match(matches[i].Value, infoPattern);
								string s1 = info.Value;
								Match p = Regex.Match(matches[i].Value, pduPattern);
								string s2 = p.Value.Replace(ATCommands.CRLF, "");

								// parse info strings for index and status
								Match m1 = Regex.Match(s1, @"^\d+");
								int index = Convert.ToInt32(m1.Value);
								Match m2 = Regex.Match(s1, @",\d+");
								// The first ",digits" group in the header is the status that
								// follows the index.
								int messageStatus = Convert.ToInt32(m2.Value.Replace(",", ""));

								// build SMS message
								list[i] = new SmsMessage(s2);
								list[i].Index = index;
								list[i].SetMessageStatus((MessageStatus)messageStatus);
							}
						}
					}
				}
				else
				{
					string msg = "Cannot invoke the GetMessages method on the GsmDevice instance because ";
					if (!isConnected) msg += "the GSM device is not connected";
					if (isConnected && !supportsPduMode) msg += "the GSM device does not support PDU mode.";
					throw new ApplicationException(msg);
				}
			}

			return list;
		}

		public SmsMessage GetMessage(int index)
		{
			SmsMessage message = null;

			if (isConnected && supportsPduMode)
			{
				// get message at given location on modem
				string res = commDriver.Transact(ATCommands.CMGR(index), ATCommands.END_TOKENS, TimeSpan.FromSeconds(30));

				// parse message list
				if (res != "")
				{
					// A CMGR header starts with the status, so the first number is taken as the
					// status and the index is the one requested.
					string infoPattern = @"\d+,.*,\d+";
					string pduPattern = ATCommands.CRLF + @"[\d|A-F|a-f]+" + ATCommands.CRLF;
					string pattern = infoPattern + pduPattern;

					Match match = Regex.Match(res, pattern);

					// message retrieved
					if (match.Success)
					{
						// get PDU and info from the message
						Match info = Regex.Match(match.Value, infoPattern);
						Match pdu = Regex.Match(match.Value, pduPattern);

						string infoS = info.Value;
						string pduS= pdu.Value.Replace(ATCommands.CRLF, "");

						// extract message status from the info string
						int messageStatus = Convert.ToInt32(Regex.Match(infoS, @"^\d+").Value);

						// build SMS message
						message = new SmsMessage(pduS);
						message.Index = index;
						message.SetMessageStatus((MessageStatus)messageStatus);
					}
				}
			}
			else
			{
				string msg = "Cannot invoke the GetMessage method on the GsmDevice instance because ";
				if (!isConnected) msg += "the GSM device is not connected";
				if (isConnected && !supportsPduMode) msg += "the GSM device does not support PDU mode.";
				throw new ApplicationException(msg);
			}

			return message;
		}

		public bool DeleteMessage(int index, bool verify)
		{
			bool success = false;

			if (isConnected && supportsPduMode)
			{
				// verify that the message exists on the modem before deleting
				if (verify)
				{
					SmsMessage message = GetMessage(index);
					if (message != null) success = true;
				}

				// delete message when verify has been turned off or when the message to be deleted was verified to exist
				if (!verify || (verify && success))
				{
					// indicate message index to delete
					string res = CommDriver.Transact(ATCommands.CMGD(index), ATCommands.END_TOKENS, 
						TimeSpan.FromSeconds(5));

					// delete was successful
					success = Regex.IsMatch(res, ATCommands.OK);
				}
			}
			else
			{
				string msg = "Cannot invoke the DeleteMessage method on the GsmDevice instance because ";
				if (!isConnected) msg += "the GSM device is not connected";
				if (isConnected && !supportsPduMode) msg += "the GSM device does not support PDU mode.";
				throw new ApplicationException(msg);
			}

			return success;
		}

		private void SendReceive()
		{
			// minimum number of messages to send
			int unsentMessages = 1;
			int newMessages = 0;

			while (true)
			{
				try
				{
					// Sends at least one queued message per pass, or as many as the unread
					// messages just fetched when there were more than one. This keeps sending from
					// stalling while messages keep arriving.
					unsentMessages = newMessages > 1 ? newMessages : 1;
					
					// send unsent messages first
					SendUnsentMessages(unsentMessages);

					// check for new messages
					newMessages = GetNewMessages();

					// wait for next task execution
					if (outbox.Count == 0 || !isConnected || !supportsPduMode)
					{
						sendReceiveSignal.Reset();
						sendReceiveSignal.WaitOne(TimeSpan.FromSeconds(1), true);
					}
				}
				catch {/*do nothing*/}
			}
		}

		private void SendUnsentMessages(int messageCount)
		{
			int count = 0;

			CheckDeviceStatus();

			while (outbox.Count > 0 && count < messageCount && isConnected && supportsPduMode)
			{
				// SendMessage(message, false) may add the message back to the outbox when a send
				// fails; this loop still ends because count grows on each pass.
				SmsMessage message = outbox.GetMessage(0);

				if (message != null)
				{
					SendMessage(message, false);
					count++;
				}
			}
		}

		private int GetNewMessages()
		{
			int messageCount = 0;
			SmsMessage[] messages = null;

			CheckDeviceStatus();
			
			if (isConnected && supportsPduMode)
			{
				messages = GetMessages(MessageStatus.Unread, false);
				// get unread message count from the messages retrieved
				messageCount = messages.GetLength(0);
			}

			// new messages received
			if (messageCount > 0)
			{
				// copy messages to inbox
				for (int i = 0; i < messageCount; i++)
				{
					SmsMessage message = messages[i];

					if (message != null)
					{
						// New messages go to the front so the inbox stays newest first, like the
						// sent list.
						inbox.Insert(0, message);
					}
				}

				// raise MessageReceived event
				if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
					OnMessageReceived(new MessageReceivedEventArgs(messages));

				// auto-delete received messages from modem
				if ((syncOptions & SyncOptions.AutoDelete) == SyncOptions.AutoDelete)
				{
					for (int i = 0; i < messageCount; i++)
					{
						SmsMessage message = messages[i];
						if (message != null && isConnected && supportsPduMode)
						{
							// Deletes only after MessageReceived has been queued, so the messages
							// are already in the inbox. No verification is done because the
							// indexes were just listed by the modem.
							bool success = DeleteMessage(message.Index, false);

							// stop deleting if the device is no longer usable
							if (!success)
							{
								CheckDeviceStatus();

								if (!isConnected || !supportsPduMode) break;
							}
						}
					}
				}
			}

			return messageCount;
		}

		private void EnqueueEvent(Delegate d, EventArgs e)
		{
			// Delegate and arguments are stored as a pair and unpacked by Notify.
			notifyQueue.Enqueue(new object[2]{d, e});
			if (notifySignal != null) notifySignal.Set();
		}

		private void Notify()
		{
			while (true)
			{
				try
				{
					// process notification queue
					if (notifyQueue.Count > 0)
					{
						// dequeue an event notification
						object[] o = (object[])notifyQueue.Dequeue();
						// notify the event
						RaiseEvent((Delegate)o[0], (EventArgs)o[1]);
					}

					// wait for queue filling
					if (notifyQueue.Count == 0)
					{
						notifySignal.Reset();
						notifySignal.WaitOne();
					}
				}
				catch {/*do nothing*/}
			}
		}

		/// <summary>
		/// Code to safely invoke events
		/// </summary>
		/// <param name="d">Delegates for the event to be fired</param>
		/// <param name="e">Values for event's parameters</param>
		private void RaiseEvent(Delegate d, EventArgs e)
		{
			if (d != null)
			{
				Delegate[] eventList = d.GetInvocationList();

				foreach(Delegate del in eventList)
				{
					try
					{
						// Windows Forms controls must be touched on their own UI thread, so a
						// handler whose target is a Control is marshalled with Invoke. Every other
						// handler runs on the calling thread.
						Control c = del.Target as Control;
						if (c != null && c.InvokeRequired)
							c.Invoke(del, new object[2]{this, e});
						else
							del.DynamicInvoke(new object[2]{this, e});
					}
					catch {/*do nothing*/}
				}
			}
		}

		#endregion

		#region Events

		public event EventHandler Connected;
		public event EventHandler Disconnected;
		public event SwappedEventHandler Swapped;
		public event BatteryLevelChangedEventHandler BatteryLevelChanged;
		public event SignalQualityChangedEventHandler SignalQualityChanged;
		public event MessageReceivedEventHandler MessageReceived;
		public event SendMessageResultEventHandler SendMessageSucceeded;
		public event SendMessageResultEventHandler SendMessageFailed;

		protected virtual void OnConnected(EventArgs e)
		{
			if (Connected != null)
			{
				EnqueueEvent(Connected, e);
			}
		}

		protected virtual void OnDisconnected(EventArgs e)
		{
			if (Disconnected != null)
			{
				EnqueueEvent(Disconnected, e);
			}
		}

		protected virtual void OnSwapped(SwappedEventArgs e)
		{
			if (Swapped != null)
			{
				EnqueueEvent(Swapped, e);
			}
		}

		protected virtual void OnBatteryLevelChanged(BatteryLevelChangedEventArgs e)
		{
			if (BatteryLevelChanged != null)
			{
				EnqueueEvent(BatteryLevelChanged, e);
			}
		}

		protected virtual void OnSignalQualityChanged(SignalQualityChangedEventArgs e)
		{
			if (SignalQualityChanged != null)
			{
				EnqueueEvent(SignalQualityChanged, e);
			}
		}

		protected virtual void OnMessageReceived(MessageReceivedEventArgs e)
		{
			if (MessageReceived != null)
			{
				EnqueueEvent(MessageReceived, e);
			}
		}

		protected virtual void OnSendMessageSucceeded(SendMessageResultEventArgs e)
		{
			if (SendMessageSucceeded != null)
			{
				EnqueueEvent(SendMessageSucceeded, e);
			}
		}	

		protected virtual void OnSendMessageFailed(SendMessageResultEventArgs e)
		{
			if (SendMessageFailed != null)
			{
				EnqueueEvent(SendMessageFailed, e);
			}
		}		

		#endregion

	}
}
