using System;

namespace GSMEngine
{
	/// <summary>
	/// Type of a message PDU; the values are the TP-MTI bits of its first octet.
	/// </summary>
	public enum MessageType
	{
		SmsDeliver = 0,
		SmsSubmit = 1
	}
}
