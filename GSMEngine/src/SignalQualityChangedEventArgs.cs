using System;

namespace GSMEngine
{
	public delegate void SignalQualityChangedEventHandler(object sender, SignalQualityChangedEventArgs e);

	/// <summary>
	/// Data of the SignalQualityChanged event: the new quality in percent.
	/// </summary>
	public class SignalQualityChangedEventArgs : EventArgs
	{
		private int signalQuality;

		public SignalQualityChangedEventArgs(int signalQuality)
		{
			this.signalQuality = signalQuality;
		}

		public int SignalQuality
		{
			get{ return signalQuality; }
		}
	}
}
