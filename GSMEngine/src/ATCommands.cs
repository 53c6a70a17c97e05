using System;

namespace GSMEngine
{
	/// <summary>
	/// The AT commands (3GPP TS 27.005/27.007) and reply tokens GsmDevice uses. Each command ends
	/// with its own carriage return.
	/// </summary>
	public sealed class ATCommands
	{
		private ATCommands()
		{
		}

		public const string PING = "AT\r";
		public const string V1 = "ATV1\r";
		public const string E0 = "ATE0\r";
		public const string E1 = "ATE1\r";
		public const string CMGF_0 = "AT+CMGF=0\r";
		public const string CGMI = "AT+CGMI\r";
		public const string CGMM = "AT+CGMM\r";
		public const string CGSN = "AT+CGSN\r";
		public const string CBC = "AT+CBC\r";
		public const string CSQ = "AT+CSQ\r";

		/// <summary>
		/// The final result of a successful command; used as a regular expression.
		/// </summary>
		public const string OK = "OK";
		public const string CRLF = "\r\n";

		/// <summary>
		/// Regular expressions that end a reply: the final results and the "> " prompt of AT+CMGS.
		/// </summary>
		public static readonly string[] END_TOKENS = new string[]{OK + CRLF, "ERROR", ">"};

		/// <summary>
		/// Selects the storage for reading, writing and receiving messages.
		/// </summary>
		public static string CPMS(MessageStorage storage)
		{
			string mem = storage == MessageStorage.Sim ? "SM" : storage == MessageStorage.Both ? "MT" : "ME";
			return "AT+CPMS=\"" + mem + "\",\"" + mem + "\",\"" + mem + "\"\r";
		}

		/// <summary>
		/// Sends a message; length is the TPDU length in octets (SMSC octets excluded).
		/// </summary>
		public static string CMGS(int length)
		{
			return "AT+CMGS=" + length + "\r";
		}

		public static string CMGL(MessageStatus status)
		{
			return "AT+CMGL=" + (int)status + "\r";
		}

		public static string CMGR(int index)
		{
			return "AT+CMGR=" + index + "\r";
		}

		public static string CMGD(int index)
		{
			return "AT+CMGD=" + index + "\r";
		}
	}
}
