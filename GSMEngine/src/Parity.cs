using System;

namespace GSMEngine
{
	/// <summary>
	/// Parity of a serial port; SerialPort passes the first letter of the name (N, O, E, M, S)
	/// to BuildCommDCB.
	/// </summary>
	public enum Parity
	{
		None,
		Odd,
		Even,
		Mark,
		Space
	}
}
