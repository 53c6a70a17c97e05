/*
 * Hands an SmsMessage and a try count to handlers of the send result events; both values are set
 * once in the constructor and exposed read-only.
 */
using System;

namespace GSMEngine
{
	public delegate void SendMessageResultEventHandler(object sender, SendMessageResultEventArgs e);

	/// <summary>
	/// Data of the SendMessageSucceeded and SendMessageFailed events.
	/// </summary>
	public class SendMessageResultEventArgs : EventArgs
	{
		private int tries;
		private SmsMessage message;

		public SendMessageResultEventArgs(int tries, SmsMessage message)
		{
			this.tries = tries;
			this.message = message;
		}

		public int Tries
		{
			get{ return tries; }
		}

		public SmsMessage Message
		{
			get{ return message; }
		}
	}
}
