using System;

namespace GSMEngine
{
	/// <summary>
	/// Where the device keeps its messages: device memory (ME), SIM (SM) or both (MT).
	/// </summary>
	public enum MessageStorage
	{
		Device,
		Sim,
		Both
	}
}
