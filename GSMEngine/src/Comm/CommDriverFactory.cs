using System;

namespace GSMEngine.Comm
{
	/// <summary>
	/// Creates communication drivers.
	/// </summary>
	public sealed class CommDriverFactory
	{
		private CommDriverFactory()
		{
		}

		/// <summary>
		/// Gets a serial driver for a port, such as COM3, with the SerialPort defaults.
		/// </summary>
		/// <param name="portName">The port name, used as the profile name.</param>
		/// <returns>The configured, not yet started, driver.</returns>
		public static ICommDriver GetCommDriver(string portName)
		{
			return new SerialCommDriver("", portName);
		}
	}
}
