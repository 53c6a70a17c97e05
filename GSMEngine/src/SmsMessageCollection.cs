using System;
using System.Collections;

namespace GSMEngine
{
	/// <summary>
	/// A list of SmsMessage objects shared between the caller and the send/receive thread; each
	/// change locks SyncRoot, and so must a caller that enumerates it.
	/// </summary>
	public class SmsMessageCollection : IEnumerable
	{
		private ArrayList list = new ArrayList();

		public object SyncRoot
		{
			get{ return list.SyncRoot; }
		}

		public int Count
		{
			get{ return list.Count; }
		}

		public void Add(SmsMessage message)
		{
			lock (SyncRoot) list.Add(message);
		}

		public void Insert(int index, SmsMessage message)
		{
			lock (SyncRoot) list.Insert(index, message);
		}

		/// <summary>
		/// Removes and returns the message at the index; null when there is none there.
		/// </summary>
		public SmsMessage GetMessage(int index)
		{
			lock (SyncRoot)
			{
				if (index < 0 || index >= list.Count) return null;
				SmsMessage message = (SmsMessage)list[index];
				list.RemoveAt(index);
				return message;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}
}
