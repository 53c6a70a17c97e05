using System;

namespace GSMEngine
{
	/// <summary>
	/// Status of a message; the values are the stat numbers of AT+CMGL and AT+CMGR in PDU mode.
	/// </summary>
	public enum MessageStatus
	{
		Unread = 0,
		Read = 1,
		Unsent = 2,
		Sent = 3,
		All = 4
	}
}
