using System;

namespace GSMEngine
{
	/// <summary>
	/// What a started GsmDevice does by itself.
	/// </summary>
	[Flags]
	public enum SyncOptions
	{
		/// <summary>Raise events on a background thread.</summary>
		AutoNotify = 1,
		/// <summary>Queue sends and poll for new messages on a background thread.</summary>
		AutoSendReceive = 2,
		/// <summary>Delete received messages from the device once read.</summary>
		AutoDelete = 4,
		All = AutoNotify | AutoSendReceive | AutoDelete
	}
}
