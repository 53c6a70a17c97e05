using System;

namespace GSMEngine
{
	/// <summary>
	/// Flow control of a serial port.
	/// </summary>
	public enum FlowControl
	{
		None,
		XonXoff,
		CtsRts,
		CtsDtr,
		DsrRts,
		DsrDtr
	}
}
