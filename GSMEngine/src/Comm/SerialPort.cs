using System;
using System.Threading;
using System.Collections;
using System.Text.RegularExpressions;

namespace GSMEngine.Comm
{
	/// <summary>
	/// A Win32 serial port class built on the Windows communications API.
	/// </summary>
	internal class SerialPort
	{
		/// <summary>
		/// The default port name.
		/// </summary>
		public const string DEFAULT_PORT_NAME = "COM1";

		/// <summary>
		/// The default baud rate.
		/// </summary>
		public const int DEFAULT_BAUD_RATE = 19200;

		/// <summary>
		/// The default parity bits.
		/// </summary>
		public const Parity DEFAULT_PARITY = GSMEngine.Parity.None;

		/// <summary>
		/// The default data bits.
		/// </summary>
		public const DataBits DEFAULT_DATA_BITS = GSMEngine.DataBits.Eight;
		
		/// <summary>
		/// The default stop bits.
		/// </summary>
		public const StopBits DEFAULT_STOP_BITS = GSMEngine.StopBits.One;
		
		/// <summary>
		/// The default flow control.
		/// </summary>
		public const FlowControl DEFAULT_FLOW_CONTROL = GSMEngine.FlowControl.None;

		/// <summary>
		/// The default size of the data buffers.
		/// </summary>
		public const int DEFAULT_BUFFER_SIZE = 1024;

		/// <summary>
		/// The default read timeout.
		/// </summary>
		public const int DEFAULT_READ_TIMEOUT = 500;

		/// <summary>
		/// The default write timeout.
		/// </summary>
		public const int DEFAULT_WRITE_TIMEOUT = 500;

		/// <summary>
		/// A fill in for the device-control block, which is used for serial communications such as in RS 232.
		/// </summary>
		private SerialCommAPI.DCB dcb;

		/// <summary>
		/// Holds timeouts for communication, as defined in the Win32 API.
		/// </summary>
		private SerialCommAPI.COMMTIMEOUTS timeouts;

		/// <summary>
		/// Port is open.
		/// </summary>
		private bool isOpen = false;

		/// <summary>
		/// Serial Port handle.
		/// </summary>
		private IntPtr handle = SerialCommAPI.INVALID_HANDLE_VALUE;

		/// <summary>
		/// Current port name.
		/// </summary>
		private string portName = DEFAULT_PORT_NAME;

		/// <summary>
		/// Current baud rate.
		/// </summary>
		private int baudRate = DEFAULT_BAUD_RATE;

		/// <summary>
		/// Current parity bits.
		/// </summary>
		private Parity parity = DEFAULT_PARITY;

		/// <summary>
		/// Current data bits.
		/// </summary>
		private DataBits dataBits = DEFAULT_DATA_BITS;
		
		/// <summary>
		/// Current stop bits.
		/// </summary>
		private StopBits stopBits = DEFAULT_STOP_BITS;
		
		/// <summary>
		/// Current flow control.
		/// </summary>
		private FlowControl flowControl = DEFAULT_FLOW_CONTROL;
		
		/// <summary>
		/// Current size of input buffer.
		/// </summary>
		private int inputBufferSize = DEFAULT_BUFFER_SIZE;

		/// <summary>
		/// Current size of output buffer.
		/// </summary>
		private int outputBufferSize = DEFAULT_BUFFER_SIZE;
		
		/// <summary>
		/// Current read timeout.
		/// </summary>
		private int readTimeout = DEFAULT_READ_TIMEOUT;
		
		/// <summary>
		/// Current write timeout.
		/// </summary>
		private int writeTimeout = DEFAULT_WRITE_TIMEOUT;

		/// <summary>
		/// Initialize a new instance of the SerialPort class using default values.
		/// </summary>
		public SerialPort()
		{
		}

		/// <summary>
		/// Initialize a new instance of the SerialPort class with a port name.
		/// </summary>
		/// <param name="portName">The port name to use.</param>
		public SerialPort(string portName)
		{
			// Constructors go through the property setters so the same validation applies. Values
			// not passed keep the defaults.
			PortName = portName;
		}

		/// <summary>
		/// Initialize a new instance of the SerialPort class with initialization parameters.
		/// </summary>
		/// <param name="portName">The port name to use.</param>
		/// <param name="baudRate">The baud rate to use.</param>
		/// <param name="dataBits">The data bits to use.</param>
		/// <param name="parity">The parity bits to use.</param>
		/// <param name="stopBits">The stop bits to use.</param>
		public SerialPort(string portName,int baudRate,DataBits dataBits,Parity parity,StopBits stopBits)
		{
			PortName = portName;
			BaudRate = baudRate;
			DataBits = dataBits;
			Parity = parity;
			StopBits = stopBits;
		}

		/// <summary>
		/// Initialize a new instance of the SerialPort class with initialization parameters.
		/// </summary>
		/// <param name="portName">The port name to use.</param>
		/// <param name="baudRate">The baud rate to use.</param>
		/// <param name="dataBits">The data bits to use.</param>
		/// <param name="parity">The parity bits to use.</param>
		/// <param name="stopBits">The stop bits to use.</param>
		/// <param name="flowControl">The flow control to use.</param>
		public SerialPort(string portName,int baudRate,DataBits dataBits,Parity parity,StopBits stopBits,FlowControl flowControl)
		{
			PortName = portName;
			BaudRate = baudRate;
			DataBits = dataBits;
			Parity = parity;
			StopBits = stopBits;
			FlowControl = flowControl;
		}

		/// <summary>
		/// Initialize a new instance of the SerialPort class with initialization parameters.
		/// </summary>
		/// <param name="portName">The port name to use.</param>
		/// <param name="baudRate">The baud rate to use.</param>
		/// <param name="dataBits">The data bits to use.</param>
		/// <param name="parity">The parity bits to use.</param>
		/// <param name="stopBits">The stop bits to use.</param>
		/// <param name="flowControl">The flow control to use.</param>
		/// <param name="readTimeout">The read timeout value to use.</param>
		/// <param name="writeTimeout">The write timeout value to use.</param>
		public SerialPort(string portName,int baudRate,DataBits dataBits,Parity parity,StopBits stopBits,FlowControl flowControl,int readTimeout,int writeTimeout)
		{
			PortName = portName;
			BaudRate = baudRate;
			DataBits = dataBits;
			Parity = parity;
			StopBits = stopBits;
			FlowControl = flowControl;
			ReadTimeout = readTimeout;
			WriteTimeout = writeTimeout;
		}

		/// <summary>
		/// Initialize a new instance of the SerialPort class with initialization parameters.
		/// </summary>
		/// <param name="portName">The port name to use.</param>
		/// <param name="baudRate">The baud rate to use.</param>
		/// <param name="dataBits">The data bits to use.</param>
		/// <param name="parity">The parity bits to use.</param>
		/// <param name="stopBits">The stop bits to use.</param>
		/// <param name="flowControl">The flow control to use.</param>
		/// <param name="readTimeout">The read timeout value to use.</param>
		/// <param name="writeTimeout">The write timeout value to use.</param>
		/// <param name="inputBufferSize">The size of the input buffer.</param>
		/// <param name="outputBufferSize">The size of the output buffer.</param>
		public SerialPort(string portName,int baudRate,DataBits dataBits,Parity parity,StopBits stopBits,FlowControl flowControl,int readTimeout,int writeTimeout,int inputBufferSize,int outputBufferSize)
		{
			PortName = portName;
			BaudRate = baudRate;
			DataBits = dataBits;
			Parity = parity;
			StopBits = stopBits;
			FlowControl = flowControl;
			ReadTimeout = readTimeout;
			WriteTimeout = writeTimeout;
			InputBufferSize = inputBufferSize;
			OutputBufferSize = outputBufferSize;
		}

		/// <summary>
		/// Closes and destroys the SerialPort, if it has been opened but not closed by the user.
		/// Note: You should always use the Close method instead.
		/// </summary>
		~SerialPort()
		{
			try
			{
				// Close throws if CloseHandle fails. Exceptions cannot be handled on the finalizer
				// thread, so they are dropped.
				if(isOpen)
					Close();			// Close and destroy the serial port if it was opened but not closed by the user
			}
			catch
			{
			}
		}

		/// <summary>
		/// Gets whether the serial port is open.
		/// </summary>
		public bool IsOpen
		{
			get {return isOpen;}
		}

		/// <summary>
		/// Gets or sets the serial port name. For example: COM1.
		/// </summary>
		/// <exception cref="System.ApplicationException">When the serial port is being changed while it is open.</exception>
		public string PortName
		{
			set
			{
				// Every setter refuses changes while the port is open, because settings reach the
				// device only in InternalOpen.
				if(!isOpen)
				{
					// The pattern is not anchored: it only requires COM followed by at least one
					// digit somewhere. So "COM3" and "com12" pass while "COM" fails. The name is
					// stored in the case it was given.
					if(value!= null && value != "" && Regex.IsMatch(value.ToUpper(),@"COM\d+"))
						portName = value;
					else
					{
						string errmsg = "The PortName property cannot be null or blank.";
						throw new ApplicationException(errmsg);
					}
				}
				else
				{
					string errmsg = "Cannot change settings while serial port is open.";
					throw new ApplicationException(errmsg);
				}
			}
			get {return portName;}
		}

		/// <summary>
		/// Gets or sets the baud rate of the serial port.
		/// Allowed values are: 2400, 4800, 9600, 19200, 38400, 57600. Default is 19200.
		/// </summary>
		/// <exception cref="System.ApplicationException">When the serial port is being changed while it is open.</exception>
		public int BaudRate
		{
			set
			{
				if(!isOpen)
				{
					// Any other rate, such as 115200, throws.
					switch (value) 
					{
						case(2400):
						case(4800):
						case(9600):
						case(19200):
						case(38400):
						case(57600): baudRate = value;break;
						default: 
						{
							string errmsg = value + " is not a valid BaudRate value.";
							throw new ApplicationException(errmsg);
						}
					}
				}
				else
				{
					string errmsg = "Cannot change settings while serial port is open.";
					throw new ApplicationException(errmsg);
				}
			}
			get {return baudRate;}
		}

		/// <summary>
		/// Gets or sets the data bits of the serial port.
		/// Allowed values are: 5, 6, 7, 8. Default value is 8.
		/// </summary>
		/// <exception cref="System.ApplicationException">When the serial port is being changed while it is open.</exception>
		public DataBits DataBits
		{
			set
			{
				if(!isOpen)
				{
					// Values outside the four members, for example from a cast integer, reach the
					// default branch.
					switch (value) 
					{
						case(GSMEngine.DataBits.Five):
						case(GSMEngine.DataBits.Six):
						case(GSMEngine.DataBits.Seven):
						case(GSMEngine.DataBits.Eight): dataBits = value;break;
						default: 
						{
							string errmsg = value + " is not a valid DataBits value.";
							throw new ApplicationException(errmsg);
						}
					}
				}
				else
				{
					string errmsg = "Cannot change settings while serial port is open.";
					throw new ApplicationException(errmsg);
				}
			}
			get {return dataBits;}
		}

		/// <summary>
		/// Gets or sets the parity of the serial port.
		/// Allowed values are: None, Odd, Even, Mark, Space. Default value is None.
		/// </summary>
		/// <exception cref="System.ApplicationException">When the serial port is being changed while it is open.</exception>
		public Parity Parity
		{
			set
			{
				if(!isOpen)
				{
					switch (value) 
					{
						case(GSMEngine.Parity.None):
						case(GSMEngine.Parity.Odd):
						case(GSMEngine.Parity.Even):
						case(GSMEngine.Parity.Mark):
						case(GSMEngine.Parity.Space):	parity = value;break;
						default: 
						{
							string errmsg = value + " is not a valid Parity value.";
							throw new ApplicationException(errmsg);
						}
					}
				}
				else
				{
					string errmsg = "Cannot change settings while serial port is open.";
					throw new ApplicationException(errmsg);
				}
			}
			get {return parity;}
		}

		/// <summary>
		/// Gets or sets the stop bits of the serial port.
		/// Allowed values are: 1, 1.5, 2. Default value is 1.
		/// </summary>
		/// <exception cref="System.ApplicationException">When the serial port is being changed while it is open.</exception>
		public StopBits StopBits
		{
			set
			{
				if(!isOpen)
				{
					switch (value) 
					{
						case(GSMEngine.StopBits.One):
						case(GSMEngine.StopBits.OnePointFive):
						case(GSMEngine.StopBits.Two):	stopBits = value;break;
						default: 
						{
							string errmsg = value + " is not a valid StopBits value.";
							throw new ApplicationException(errmsg);
						}
					}
				}
				else
				{
					string errmsg = "Cannot change settings while serial port is open.";
					throw new ApplicationException(errmsg);
				}
			}
			get {return stopBits;}
		}

		/// <summary>
		/// Gets or sets the flow control of the serial port.
		/// The allowed values are: None, XonXoff, CtsRts, DsrDtr. Default value is None.
		/// </summary>
		public FlowControl FlowControl
		{
			set
			{
				if(!isOpen)
				{
					switch (value) 
					{
						case(GSMEngine.FlowControl.None):
						case(GSMEngine.FlowControl.XonXoff):
						case(GSMEngine.FlowControl.CtsRts):
						case(GSMEngine.FlowControl.DsrDtr):	flowControl = value;break;
						default: 
						{
							string errmsg = value + " is not a valid FlowControl value.";
							throw new ApplicationException(errmsg);
						}
					}
				}
				else
				{
					string errmsg = "Cannot change settings while serial port is open.";
					throw new ApplicationException(errmsg);
				}
			}
			get {return flowControl;}
		}


		/// <summary>
		/// Gets or sets the size of the input buffer.
		/// Allowed values are >0; Default value is 1024.
		/// </summary>
		public int InputBufferSize
		{
			set
			{
				if(!isOpen)
				{
					if(value > 0)
						inputBufferSize = value;
					else
					{
						string errmsg = value + " is not a valid InputBufferSize value.";
						throw new ApplicationException(errmsg);					
					}
				}
				else
				{
					string errmsg = "Cannot change settings while serial port is open.";
					throw new ApplicationException(errmsg);
				}
			}
			get {return inputBufferSize;}
		}

		/// <summary>
		/// Gets or sets the size of the output buffer.
		/// Allowed values are >0; Default value is 1024.
		/// </summary>
		/// <exception cref="System.ApplicationException">When the serial port is being changed while it is open.</exception>
		public int OutputBufferSize
		{
			set
			{
				if(!isOpen)
				{
					if(value > 0)
						outputBufferSize = value;
					else
					{
						string errmsg = value + " is not a valid OutputBufferSize value.";
						throw new ApplicationException(errmsg);					
					}
				}
				else
				{
					string errmsg = "Cannot change settings while serial port is open.";
					throw new ApplicationException(errmsg);
				}
			}
			get {return outputBufferSize;}
		}

		/// <summary>
		/// Gets or sets the read timeout of the serial port in ms. A zero value is not supported.
		/// Allowed values are >0; Default value is 500.
		/// </summary>
		/// <exception cref="System.ApplicationException">When the serial port is being changed while it is open.</exception>
		public int ReadTimeout
		{
			set
			{
				if(!isOpen)
				{
					// Used as ReadTotalTimeoutConstant when the port opens. With the multiplier of
					// 1, a one-byte read waits at most about readTimeout + 1 ms.
					if(value > 0)
						readTimeout = value;
					else
					{
						string errmsg = value + " is not a valid ReadTimeout value.";
						throw new ApplicationException(errmsg);					
					}
				}
				else
				{
					string errmsg = "Cannot change settings while serial port is open.";
					throw new ApplicationException(errmsg);
				}
			}
			get {return readTimeout;}
		}

		/// <summary>
		/// Gets or sets the write timeout of the serial port in ms. A zero value is not supported.
		/// Allowed values are >0; Default value is 500.
		/// </summary>
		/// <exception cref="System.ApplicationException">When the serial port is being changed while it is open.</exception>
		public int WriteTimeout
		{
			set
			{
				if(!isOpen)
				{
					// Used as WriteTotalTimeoutConstant, so a write of n bytes may take up to n +
					// writeTimeout ms.
					if(value > 0)
						writeTimeout = value;
					else
					{
						string errmsg = value + " is not a valid WriteTimeout value.";
						throw new ApplicationException(errmsg);					
					}
				}
				else
				{
					string errmsg = "Cannot change settings while serial port is open.";
					throw new ApplicationException(errmsg);
				}
			}
			get {return writeTimeout;}
		}

		/// <summary>
		/// Opens the serial port with current settings.
		/// </summary>
		public void Open()
		{
			InternalOpen();
		}

		/// <summary>
		/// Opens the serial port with a port name.
		/// </summary>
		/// <param name="portName">The port name to use.</param>
		public void Open(string portName)
		{
			// Setters run before opening, so a rejected value throws before any handle is created.
			PortName = portName;
			InternalOpen();
		}

		/// <summary>
		/// Opens the serial port.
		/// </summary>
		/// <param name="portName">The port name to use.</param>
		/// <param name="baudRate">The baud rate to use.</param>
		/// <param name="dataBits">The data bits to use.</param>
		/// <param name="parity">The parity bits to use.</param>
		/// <param name="stopBits">The stop bits to use.</param>
		public void Open(string portName,int baudRate,DataBits dataBits,Parity parity,StopBits stopBits)
		{
			PortName = portName;
			BaudRate = baudRate;
			DataBits = dataBits;
			Parity = parity;
			StopBits = stopBits;
			InternalOpen();
		}

        /// <summary>
        /// Opens the serial port.
        /// </summary>
        /// <param name="portName">The port name to use.</param>
        /// <param name="baudRate">The baud rate to use.</param>
        /// <param name="dataBits">The data bits to use.</param>
        /// <param name="parity">The parity bits to use.</param>
        /// <param name="stopBits">The stop bits to use.</param>
        /// <param name="flowControl">The flow control to use.</param>
        public void Open(string portName, int baudRate, DataBits dataBits, Parity parity, StopBits stopBits, FlowControl flowControl)
        {
            PortName = portName;
            BaudRate = baudRate;
            DataBits = dataBits;
            Parity = parity;
            StopBits = stopBits;
            FlowControl = flowControl;
            InternalOpen();
        }

		/// <summary>
		/// Opens the serial port.
		/// </summary>
		/// <param name="portName">The port name to use.</param>
		/// <param name="baudRate">The baud rate to use.</param>
		/// <param name="dataBits">The data bits to use.</param>
		/// <param name="parity">The parity bits to use.</param>
		/// <param name="stopBits">The stop bits to use.</param>
		/// <param name="flowControl">The flow control to use.</param>
		/// <param name="readTimeout">The read timeout value to use.</param>
		/// <param name="writeTimeout">The write timeout value to use.</param>
		public void Open(string portName,int baudRate,DataBits dataBits,Parity parity,StopBits stopBits,FlowControl flowControl,int readTimeout,int writeTimeout)
		{
			PortName = portName;
			BaudRate = baudRate;
			DataBits = dataBits;
			Parity = parity;
			StopBits = stopBits;
			FlowControl = flowControl;
			ReadTimeout = readTimeout;
			WriteTimeout = writeTimeout;
			InternalOpen();
		}

		/// <summary>
		/// Opens the serial port.
		/// </summary>
		/// <param name="portName">The port name to use.</param>
		/// <param name="baudRate">The baud rate to use.</param>
		/// <param name="dataBits">The data bits to use.</param>
		/// <param name="parity">The parity bits to use.</param>
		/// <param name="stopBits">The stop bits to use.</param>
		/// <param name="flowControl">The flow control to use.</param>
		/// <param name="readTimeout">The read timeout value to use.</param>
		/// <param name="writeTimeout">The write timeout value to use.</param>
		/// <param name="inputBufferSize">The size of the input buffer.</param>
		/// <param name="outputBufferSize">The size of the output buffer.</param>
		public void Open(string portName,int baudRate,DataBits dataBits,Parity parity,StopBits stopBits,FlowControl flowControl,int readTimeout,int writeTimeout,int inputBufferSize,int outputBufferSize)
		{
			PortName = portName;
			BaudRate = baudRate;
			DataBits = dataBits;
			Parity = parity;
			StopBits = stopBits;
			FlowControl = flowControl;
			ReadTimeout = readTimeout;
			WriteTimeout = writeTimeout;
			InputBufferSize = inputBufferSize;
			OutputBufferSize = outputBufferSize;
			InternalOpen();
		}

		/// <summary>
		/// Internal method used by the above Open methods.
		/// </summary>
		private void InternalOpen()
		{
			// Opening twice is an error here; SerialCommDriver checks IsOpen before calling.
			if(isOpen)
			{
				string errmsg = "Cannot open the serial port because it is already open.";
				throw new ApplicationException(errmsg);
			}

			// Open the serial port
			handle = SerialCommAPI.CreateFile(portName.StartsWith(@"\\.\") ? portName : @"\\.\" + portName,
				3221225472,							// Read and write access
				0,									// Exclusive access
				IntPtr.Zero,						// Default security
				3,									// Open existing
				0,
				IntPtr.Zero);
			// No overlapped flag is passed, so the handle does synchronous I/O. ReadFile and
			// WriteFile below block until data arrives or the timeouts set here expire.
			if(handle == SerialCommAPI.INVALID_HANDLE_VALUE)
			{
				string errmsg = "Cannot open serial port: " + portName;
				throw new ApplicationException(errmsg);
			}

			try
			{
			// Clear errors and flush I/O buffers
			bool success = InternalClear(true,true,true);
			// InternalClear checks the handle rather than isOpen, which is still false at this
			// point.
			if(!success)
			{
				string errmsg = "Cannot clear previous serial port errors and flush I/O buffers.";
				throw new ApplicationException(errmsg);
			}


			// Get the current Device Control Block (DCB) for the port
			success = SerialCommAPI.GetCommState(handle,out dcb);
			// The current DCB is read first so that BuildCommDCB changes only the fields named in
			// the mode string and keeps the rest.
			if(!success)
			{
				string errmsg = "Cannot get Device Control Block for serial port.";
				throw new ApplicationException(errmsg);
			}


			// Get parity bits as character
			char p = parity.ToString()[0];
					
			// Get stop bits as character
			string s = "";
			// The parity letter is the first character of the Parity member name (None gives N,
			// Even gives E), so renaming a member changes what BuildCommDCB receives. Stop bits
			// are written as the text 1, 1.5 or 2.
			switch (stopBits) 
			{
				case(GSMEngine.StopBits.One):			s = "1";break;
				case(GSMEngine.StopBits.OnePointFive):	s = "1.5";break;
				case(GSMEngine.StopBits.Two):			s = "2";break;
			}

			// Build device-control string
			string devcmdstr = string.Format("baud={0} parity={1} data={2} stop={3}",
				baudRate,p,(int)dataBits,s);
			switch (flowControl)
			{
				case(GSMEngine.FlowControl.XonXoff):	devcmdstr += " xon=on";break;
				case(GSMEngine.FlowControl.CtsRts):		devcmdstr += " octs=on rts=hs";break;
				case(GSMEngine.FlowControl.DsrDtr):		devcmdstr += " odsr=on dtr=hs";break;
			}


			// Build Device Control Block (DCB) for the port
			success = SerialCommAPI.BuildCommDCB(devcmdstr,ref dcb);
			// data= takes the numeric value of the DataBits member, so the string is only right
			// when those values equal the bit counts. BuildCommDCB fails on text it cannot parse.
			if(!success)
			{
				string errmsg = "Cannot build Device Control Block for serial port.";
				throw new ApplicationException(errmsg);
			}


			// Set Device Control Block for the port
			success = SerialCommAPI.SetCommState(handle,ref dcb);
			if(!success)
			{
				string errmsg = "Cannot set Device Control Block for serial port.";
				throw new ApplicationException(errmsg);
			}



			// Get the current communication timeouts
			success = SerialCommAPI.GetCommTimeouts(handle,out timeouts);
			if(!success)
			{
				string errmsg = "Cannot get COMMTIMEOUTS for the serial port.";
				throw new ApplicationException(errmsg);
			}

                                    
			// Set communication timeouts for serial port.
			timeouts.ReadIntervalTimeout			= 0;
			// A ReadIntervalTimeout of 0 disables the gap timer. A read of n bytes may then take
			// n*1 + readTimeout ms, for example 1 + 500 = 501 ms for each one-byte read made by
			// Read().
			timeouts.ReadTotalTimeoutMultiplier		= 1;
			timeouts.ReadTotalTimeoutConstant		= (uint)readTimeout;
			// A write of n bytes is allowed n*1 + writeTimeout ms, for example 3 + 500 = 503 ms
			// for a 3-byte command.
			timeouts.WriteTotalTimeoutMultiplier	= 1;
			timeouts.WriteTotalTimeoutConstant		= (uint)writeTimeout;

			success = SerialCommAPI.SetCommTimeouts(handle,ref timeouts);

			if(!success)
			{
				string errmsg = "Cannot set timeout values for the serial port.";
				throw new ApplicationException(errmsg);
			}


			// Set buffer sizes for serial port
			success = SerialCommAPI.SetupComm(handle,(uint)inputBufferSize,(uint)outputBufferSize);
			// Buffer sizes are passed to the driver after the timeouts, while the handle is open;
			// nothing is allocated here.
			if(!success)
			{
				string errmsg = "Cannot set the sizes of the serial port's I/O buffers.";
				throw new ApplicationException(errmsg);
			}


			}
			catch
			{
				SerialCommAPI.CloseHandle(handle);
				handle = SerialCommAPI.INVALID_HANDLE_VALUE;
				throw;
			}

			// Set only after every step succeeded, so IsOpen never reports a port whose settings
			// were not all applied.
			isOpen = true;
		}
	
		/// <summary>
		/// Closes the serial port.
		/// </summary>
		public void Close()
		{
			if(isOpen)
			{
				// Cleared before CloseHandle, so even when closing fails the port counts as closed
				// and a second Close does nothing.
				isOpen = false;				// Immediately stop read and write operations
				if(handle != SerialCommAPI.INVALID_HANDLE_VALUE)
				{
					// Close the serial port
					bool success = SerialCommAPI.CloseHandle(handle);
					if(!success)
					{
						string errmsg = "Cannot close the serial port.";
						throw new ApplicationException(errmsg);
					}
				}
			}
		}

		/// <summary>
		/// Loads default settings.
		/// </summary>
		public void LoadDefaults()
		{
			if(!isOpen)
			{
				// Allowed only while closed. The handle is reset along with every setting.
				handle = SerialCommAPI.INVALID_HANDLE_VALUE;
				portName = DEFAULT_PORT_NAME;
				baudRate = DEFAULT_BAUD_RATE;
				parity = GSMEngine.Parity.None;
				dataBits = GSMEngine.DataBits.Eight;
				stopBits = GSMEngine.StopBits.One;
                flowControl = DEFAULT_FLOW_CONTROL;
				inputBufferSize = DEFAULT_BUFFER_SIZE;
				outputBufferSize = DEFAULT_BUFFER_SIZE;
				readTimeout = DEFAULT_READ_TIMEOUT;
				writeTimeout = DEFAULT_WRITE_TIMEOUT;
			}
			else
			{
				string errmsg ="Cannot change serial port settings while it is open.";
				throw new ApplicationException(errmsg);
			}
		}

		/// <summary>
		/// Reads a number of bytes from the serial port.
		/// </summary>
		/// <param name="numberOfBytesToRead">The number of bytes to read.</param>
		/// <returns>A read byte array.</returns>
		public byte[] Read(int numberOfBytesToRead)
		{
			if(!isOpen)
			{
				string errmsg = "Cannot invoke the Read method on the SerialPort instance because the serial port is not open.";
				throw new ApplicationException(errmsg);
			}

			// Zero or negative counts return an empty array without touching the port.
			if(numberOfBytesToRead > 0)
			{
				byte[] dataBytes = new byte[numberOfBytesToRead];
				uint bytesRead;
				bool success = SerialCommAPI.ReadFile(handle,dataBytes,(uint)numberOfBytesToRead,out bytesRead,IntPtr.Zero);
				if(success)
				{
					// A read timeout is not a failure: ReadFile succeeds with fewer bytes, so the
					// array is trimmed and may be empty.
					if(bytesRead < numberOfBytesToRead)
					{
						// Copy read data to return a right-sized array
						byte[] destBytes = new byte[bytesRead];
						Array.Copy(dataBytes,destBytes,(int)bytesRead);
						dataBytes = destBytes;
					}
				}
				else
				{
					string errmsg = "Cannot read data from serial port.";
					throw new ApplicationException(errmsg);
				}
				return dataBytes;
			}
			else
			{
				return new byte[0];
			}
		}

		/// <summary>
		/// Reads all available bytes from the serial port.
		/// </summary>
		/// <returns>A read byte array.</returns>
		public byte[] Read()
		{
			if(!isOpen)
			{
				string errmsg = "Cannot invoke the Read method on the SerialPort instance because the serial port is not open.";
				throw new ApplicationException(errmsg);
			}

			byte[] dataBytes=null;
			ArrayList al = new ArrayList();
			// Returns only after a one-byte read times out, that is, after the line has been
			// silent for about ReadTimeout. A device that keeps sending keeps this loop running.
			// With nothing received, the empty array from the last Read(1) is returned.
			while(true)
			{
				// Read one byte at a time
				dataBytes = Read(1);			

				// On read time-out, no byte will be read
				if(dataBytes.GetLength(0) == 1)
				{
					// Add read byte to collection
					al.Add(dataBytes[0]);
				}
				else
				{
					// Finish reading on each time-out
					break;
				}
			}

			// Check collection size
			if(al.Count > 0)
			{
				dataBytes = new byte[al.Count];
				// The list holds boxed bytes; CopyTo unboxes them into the byte array.
				al.CopyTo(dataBytes);
			}

			return dataBytes;
		}

		/// <summary>
		/// Writes the contents of an array of bytes to the serial port.
		/// </summary>
		/// <param name="bytes">The input array of bytes.</param>
		/// <returns>true for successful write; false otherwise.</returns>
		public bool Write(byte[] bytes)
		{
			if(!isOpen)
			{
				string errmsg ="Cannot invode the Write method on the SerialPort instance because the serial port is not open.";
				throw new ApplicationException(errmsg);
			}

			bool success = false;

			// Unlike SendCommand, an empty array here throws rather than returning false.
			if(bytes != null && bytes.GetLength(0) > 0)
			{
				uint numberOfBytesWritten;
				success = SerialCommAPI.WriteFile(handle,
					bytes,
					(uint)bytes.GetLength(0),
					out numberOfBytesWritten,
					IntPtr.Zero);

				// Check if there's a time-out; times-out are not an error, but a fail
				if(success && numberOfBytesWritten < bytes.GetLength(0))
					success = false;
			}
			else
			{
				string errmsg = "No data to write to serial port.";
				throw new ApplicationException(errmsg);
			}

			return success;
		}

		/// <summary>
		/// Internal routine used by the serial port to clear its various buffers and errors.
		/// </summary>
		/// <param name="clearRx">true to clear the receiving buffer.</param>
		/// <param name="clearTx">true to clear the transmit buffer.</param>
		/// <param name="clearErrors">true to clear any and all errors.</param>
		/// <returns>true if success; false otherwise.</returns>
		private bool InternalClear(bool clearRx,bool clearTx,bool clearErrors)
		{
			// Checks the handle rather than isOpen so that InternalOpen can call it before marking
			// the port open.
			if(handle == SerialCommAPI.INVALID_HANDLE_VALUE)
			{
				string errmsg = "Cannot clear serial port errors and flush out input and output buffers because the serial port is not open.";
				throw new ApplicationException(errmsg);
			}

			uint errors;
			bool success=false;

			/*
			Clear errors
			For simplicity, there's no way to know what error has occurred:
			It will clear ALL errors: IE:
			-All Errors
			-Break (Reception break signal)
			-Failed IOE  (Overlapped I/O event FAILED)
			-Framing (Character Framing Error)
			-Input Ready timeout
			-Input Overrun (Loss of rx bytes due to rx buffer being full when a byte is received)
			-Output Overrun  (Overrun occurs when TX char is re-written in internal buffer)
			-Parity (Wrong parity bit detected)
			*/

			// Clear errors
			if(clearErrors)
			{
				// The error flags are discarded and only success matters. A failure skips the
				// purge.
				success = SerialCommAPI.ClearCommError(handle,out errors,IntPtr.Zero);

				// If error clearings fail exit
				if(!success)
					return false;
			}

			// Purge buffer(s)
			uint cmd=(uint)(clearRx?8:0);			// PURGE_RXCLEAR = 8
			// Both flags combine into one mask, for example 8 | 4 = 12 purges the receive and
			// transmit buffers.
			cmd |= (uint)(clearTx?4:0);				// PURGE_TXCLEAR = 4
			success = SerialCommAPI.PurgeComm(handle,cmd);

			return success;
		}

		/// <summary>
		/// Clears the receiving buffer, transmitting buffer, and all errors.
		/// </summary>
		/// <returns>true if success; false otherwise.</returns>
		public bool Clear()
		{
			// Clears buffers and errors together; SendCommand calls this before each write.
			if(isOpen)
			{
				bool success = InternalClear(true,true,true);
				return success;
			}
			else
			{
				string errmsg = "Cannot invode the Clear method on the SerialPort instance because the serial port is not open.";
				throw new ApplicationException(errmsg);
			}
		}

		/// <summary>
		/// Clears buffers and errors.
		/// </summary>
		/// <param name="clearRx">true to clear the receiving buffer.</param>
		/// <param name="clearTx">true to clear the transmit buffer.</param>
		/// <param name="clearErrors">true to clear any and all errors.</param>
		/// <returns>true if success; false otherwise.</returns>
		public bool Clear(bool clearRx,bool clearTx,bool clearErrors)
		{
			if(isOpen)
			{
				bool success = InternalClear(clearRx,clearTx,clearErrors);
				return success;
			}
			else
			{
				string errmsg = "Cannot invode the Clear method on the SerialPort instance because the serial port is not open.";
				throw new ApplicationException(errmsg);
			}
		}
	}
}
