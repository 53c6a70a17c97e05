/*
 * Declares the Win32 serial-port calls as static P/Invoke entry points, with the two structures
 * they fill. The usual order is to open a handle with CreateFile, configure it with GetCommState,
 * BuildCommDCB and SetCommState, set timeouts and buffers, then read and write, clear errors or
 * purge, and finally close the handle. SetLastError on every import lets a caller read the Win32
 * error through Marshal.GetLastWin32Error after a false or invalid result.
 */
using System;
using System.Runtime.InteropServices;

namespace GSMEngine.Comm
{
	/// <summary>
	/// The Win32 communications functions (kernel32) that SerialPort uses. Under Mono on Linux
	/// GSMEngine.dll.config maps kernel32.dll to libserialcomm.so (stubs/serialcomm).
	/// </summary>
	internal sealed class SerialCommAPI
	{
		private SerialCommAPI()
		{
		}

		/// <summary>
		/// This is the handle value CreateFile returns on failure, so compare results against it
		/// rather than against IntPtr.Zero.
		/// </summary>
		public static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

		/// <summary>
		/// Device-control block, as laid out by Win32; the flag bits (fBinary to fAbortOnError) are
		/// packed in Flags.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct DCB
		{
			/// <summary>
			/// Must hold the structure's size before the structure is passed to GetCommState or
			/// SetCommState; the fields follow the Win32 order, so none may be moved or retyped.
			/// </summary>
			public uint DCBlength;
			public uint BaudRate;
			public uint Flags;
			public ushort wReserved;
			public ushort XonLim;
			public ushort XoffLim;
			public byte ByteSize;
			public byte Parity;
			public byte StopBits;
			public byte XonChar;
			public byte XoffChar;
			public byte ErrorChar;
			public byte EofChar;
			public byte EvtChar;
			public ushort wReserved1;
		}

		/// <summary>
		/// Read and write timeouts in milliseconds.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct COMMTIMEOUTS
		{
			/// <summary>
			/// Time allowed between two received bytes; the total read timeout is the multiplier
			/// times the requested byte count, plus the constant.
			/// </summary>
			public uint ReadIntervalTimeout;
			public uint ReadTotalTimeoutMultiplier;
			public uint ReadTotalTimeoutConstant;
			public uint WriteTotalTimeoutMultiplier;
			public uint WriteTotalTimeoutConstant;
		}

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode,
			IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool GetCommState(IntPtr hFile, out DCB lpDCB);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool BuildCommDCB(string lpDef, ref DCB lpDCB);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool SetCommState(IntPtr hFile, ref DCB lpDCB);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool GetCommTimeouts(IntPtr hFile, out COMMTIMEOUTS lpCommTimeouts);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool SetCommTimeouts(IntPtr hFile, ref COMMTIMEOUTS lpCommTimeouts);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool SetupComm(IntPtr hFile, uint dwInQueue, uint dwOutQueue);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool CloseHandle(IntPtr hObject);

		/// <summary>
		/// With IntPtr.Zero for lpOverlapped the call blocks until it completes or times out, and
		/// lpNumberOfBytesRead can come back below the requested count.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool ReadFile(IntPtr hFile, [Out] byte[] lpBuffer, uint nNumberOfBytesToRead,
			out uint lpNumberOfBytesRead, IntPtr lpOverlapped);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool WriteFile(IntPtr hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite,
			out uint lpNumberOfBytesWritten, IntPtr lpOverlapped);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool ClearCommError(IntPtr hFile, out uint lpErrors, IntPtr lpStat);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool PurgeComm(IntPtr hFile, uint dwFlags);
	}
}
