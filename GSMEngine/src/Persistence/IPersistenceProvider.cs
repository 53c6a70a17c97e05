using System;

namespace GSMEngine.Persistence
{
	/// <summary>
	/// A store that a GsmDevice can be given for its messages.
	/// </summary>
	public interface IPersistenceProvider
	{
	}
}
