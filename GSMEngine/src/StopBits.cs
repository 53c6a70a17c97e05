using System;

namespace GSMEngine
{
	/// <summary>
	/// Stop bits of a serial port.
	/// </summary>
	public enum StopBits
	{
		One,
		OnePointFive,
		Two
	}
}
