using System;

namespace GSMEngine
{
	public delegate void MessageReceivedEventHandler(object sender, MessageReceivedEventArgs e);

	/// <summary>
	/// Data of the MessageReceived event: the messages just read from the device.
	/// </summary>
	public class MessageReceivedEventArgs : EventArgs
	{
		private SmsMessage[] messages;

		public MessageReceivedEventArgs(SmsMessage[] messages)
		{
			this.messages = messages;
		}

		public SmsMessage[] Messages
		{
			get{ return messages; }
		}
	}
}
