/*
 * Declares a struct pairing an integer email id with a string uid, and an ApplicationException
 * subtype with default and message constructors.
 */
using System;
using System.Net.Sockets;

namespace ZENLENIA.Model.Engine
{
	public struct EmailUid
	{
		public int EmailId;
		public string Uid;
		public EmailUid(int EmailId, string Uid)
		{
			this.EmailId = EmailId;
			this.Uid = Uid;
		}
	}	
	public class Pop3Exception : System.ApplicationException
	{
		public Pop3Exception()
			: base()
		{
		}

		public Pop3Exception(string ErrorMessage)
			: base(ErrorMessage)
		{
		}
	}
}
