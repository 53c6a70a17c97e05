/*
 * Declares the POP3 connection state values and the callback signatures for trace text and for
 * warning text with its response.
 */
using System.IO.Compression;

namespace ZENLENIA.Model.Engine
{
	//// Connection state enumeration
    public enum Pop3ConnectionStateEnum
	{
		None,
		Disconnected,
		Authorization,
		Connected,
		Closed
    }

    public delegate void TraceHandler(string TraceText);
    public delegate void WarningHandler(string WarningText, string Response);
}
