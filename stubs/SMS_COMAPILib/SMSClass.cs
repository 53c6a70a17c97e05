// Stands in for SMS_COMAPILib, the COM client of the SMS gateway service that
// SMSEngine.DeliverToSMSGateway uses; the gateway itself cannot be had. It has only the members
// that code calls. Accounts and records come from environment variables:
//   SMSGATEWAY_API_ID, SMSGATEWAY_USER, SMSGATEWAY_PASSWORD  the one account that authenticates
//                                                            (none does while these are unset)
//   SMSGATEWAY_CREDITS  credits of that account (default 0); the balance is this minus the
//                       messages already in the record file for the account's user
//   SMSGATEWAY_RECORD   JSON-lines file each sent message is appended to:
//                       {"time","apiId","user","to","text"}
using System;
using System.IO;
using System.Text;

namespace SMS_COMAPILib
{
	/// <summary>
	/// The gateway client interface.
	/// </summary>
	public interface ISMS
	{
		/// <summary>Whether texts are given to SendMsg encoded by EncodeToUnicode.</summary>
		bool smsUNICODE { get; set; }
		string smsAPI_ID { get; set; }
		string smsUSER { get; set; }
		string smsPASSWORD { get; set; }
		/// <summary>0 when the last call succeeded.</summary>
		int smsERROR { get; }
		string smsERROR_DESC { get; }
		/// <summary>Logs in; the reply starts with "OK" on success and "ERR" otherwise.</summary>
		string Authenticate(string apiId, string user, string password, bool concat);
		/// <summary>Remaining credits of the logged-in account; 0 when not logged in.</summary>
		double QueryBalance();
		/// <summary>Sends a text; unicode says it was encoded by EncodeToUnicode.</summary>
		void SendMsg(bool unicode, string text, string to);
		/// <summary>The text as hex UCS-2 (big-endian), four digits a character.</summary>
		string EncodeToUnicode(string text);
	}

	/// <summary>
	/// The gateway client.
	/// </summary>
	public class SMSClass : ISMS
	{
		private string user = null;		// logged-in user, null when not logged in
		private string apiId = null;
		private int error = 0;
		private string errorDesc = "";

		public bool smsUNICODE { get; set; }
		public string smsAPI_ID { get; set; }
		public string smsUSER { get; set; }
		public string smsPASSWORD { get; set; }
		public int smsERROR { get { return error; } }
		public string smsERROR_DESC { get { return errorDesc; } }

		public string Authenticate(string apiId, string user, string password, bool concat)
		{
			this.user = null;
			string a = Environment.GetEnvironmentVariable("SMSGATEWAY_API_ID");
			string u = Environment.GetEnvironmentVariable("SMSGATEWAY_USER");
			string p = Environment.GetEnvironmentVariable("SMSGATEWAY_PASSWORD");
			if (string.IsNullOrEmpty(apiId) || string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
				return Fail(1, "ERR: 001, Authentication failed: API ID, user and password are required");
			if (string.IsNullOrEmpty(u) || apiId != a || user != u || password != p)
				return Fail(1, "ERR: 001, Authentication failed");
			this.user = user;
			this.apiId = apiId;
			Fail(0, "");
			return "OK: " + Guid.NewGuid().ToString("N");
		}

		public double QueryBalance()
		{
			if (user == null)
			{
				if (error == 0) Fail(1, "ERR: 001, Authentication failed");
				return 0;
			}
			int credits;
			int.TryParse(Environment.GetEnvironmentVariable("SMSGATEWAY_CREDITS"), out credits);
			string record = Environment.GetEnvironmentVariable("SMSGATEWAY_RECORD");
			string mark = "\"user\":" + Quote(user) + ",";
			if (!string.IsNullOrEmpty(record) && File.Exists(record))
				foreach (string line in File.ReadAllLines(record))
					if (line.Contains(mark)) credits--;
			if (credits <= 0) Fail(2, "ERR: 002, No credit left");
			return Math.Max(credits, 0);
		}

		public void SendMsg(bool unicode, string text, string to)
		{
			string record = Environment.GetEnvironmentVariable("SMSGATEWAY_RECORD");
			if (user == null) { Fail(1, "ERR: 001, Authentication failed"); return; }
			if (QueryBalance() <= 0) return;
			if (string.IsNullOrEmpty(to) || string.IsNullOrEmpty(text)) { Fail(3, "ERR: 003, Recipient and text are required"); return; }
			if (string.IsNullOrEmpty(record)) { Fail(4, "ERR: 004, Gateway unavailable (SMSGATEWAY_RECORD is not set)"); return; }
			if (unicode)
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i + 4 <= text.Length; i += 4) sb.Append((char)Convert.ToInt32(text.Substring(i, 4), 16));
				text = sb.ToString();
			}
			File.AppendAllText(record, "{\"time\":" + Quote(DateTime.Now.ToString("s")) + ",\"apiId\":" + Quote(apiId)
				+ ",\"user\":" + Quote(user) + ",\"to\":" + Quote(to) + ",\"text\":" + Quote(text) + "}\n", new UTF8Encoding(false));
			Fail(0, "");
		}

		public string EncodeToUnicode(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in text) sb.Append(((int)c).ToString("X4"));
			return sb.ToString();
		}

		private string Fail(int code, string desc)
		{
			error = code;
			errorDesc = desc;
			return desc;
		}

		private static string Quote(string s)
		{
			StringBuilder sb = new StringBuilder("\"");
			foreach (char c in s)
			{
				if (c == '"' || c == '\\') sb.Append('\\').Append(c);
				else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
				else sb.Append(c);
			}
			return sb.Append('"').ToString();
		}
	}
}
