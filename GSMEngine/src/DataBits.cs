using System;

namespace GSMEngine
{
	/// <summary>
	/// Data bits of a serial port; the value is the bit count.
	/// </summary>
	public enum DataBits
	{
		Five = 5,
		Six = 6,
		Seven = 7,
		Eight = 8
	}
}
