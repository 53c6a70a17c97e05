using System;

namespace GSMEngine
{
	public delegate void BatteryLevelChangedEventHandler(object sender, BatteryLevelChangedEventArgs e);

	/// <summary>
	/// Data of the BatteryLevelChanged event: the new level in percent.
	/// </summary>
	public class BatteryLevelChangedEventArgs : EventArgs
	{
		private int batteryLevel;

		public BatteryLevelChangedEventArgs(int batteryLevel)
		{
			this.batteryLevel = batteryLevel;
		}

		public int BatteryLevel
		{
			get{ return batteryLevel; }
		}
	}
}
