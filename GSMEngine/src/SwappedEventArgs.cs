using System;

namespace GSMEngine
{
	public delegate void SwappedEventHandler(object sender, SwappedEventArgs e);

	/// <summary>
	/// Data of the Swapped event: the identity of the device that was replaced.
	/// </summary>
	public class SwappedEventArgs : EventArgs
	{
		private string oldManufacturer;
		private string oldModel;
		private string oldSerialNumber;

		public SwappedEventArgs(string oldManufacturer, string oldModel, string oldSerialNumber)
		{
			this.oldManufacturer = oldManufacturer;
			this.oldModel = oldModel;
			this.oldSerialNumber = oldSerialNumber;
		}

		public string OldManufacturer
		{
			get{ return oldManufacturer; }
		}

		public string OldModel
		{
			get{ return oldModel; }
		}

		public string OldSerialNumber
		{
			get{ return oldSerialNumber; }
		}
	}
}
