using System;
using System.Text;
using System.Text.RegularExpressions;

namespace GSMEngine
{
	/// <summary>
	/// An SMS message held as its PDU (3GPP TS 23.040): an SMS-SUBMIT built from a number and a
	/// text (GSM 7-bit default alphabet) or data (8-bit), or an SMS-DELIVER or SMS-SUBMIT read
	/// from the hex PDU, with its SMSC information, that AT+CMGL and AT+CMGR return.
	/// </summary>
	public class SmsMessage
	{
		// GSM 7-bit default alphabet indexed by septet; septet 0x1B escapes to the extension table.
		private const string Alphabet =
			"@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞ\u001bÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?" +
			"¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";
		private const string ExtChars = "\f^{}\\[~]|€";
		private static readonly byte[] ExtCodes = new byte[]{0x0A, 0x14, 0x28, 0x29, 0x2F, 0x3C, 0x3D, 0x3E, 0x40, 0x65};
		private const string Digits = "0123456789*#abc";

		private string pdu;
		private MessageType type;
		private MessageStatus status;
		private int index = -1;
		private object tag = null;
		private string phoneNumber;
		private string text = null;
		private byte[] data = null;

		/// <summary>
		/// Builds an SMS-SUBMIT of a text of at most 160 septets in the GSM 7-bit default alphabet;
		/// a character the alphabet lacks is sent as '?'.
		/// </summary>
		public SmsMessage(string phoneNumber, string text)
		{
			byte[] septets = ToSeptets(text);
			if (septets.Length > 160)
				throw new ApplicationException("The text needs " + septets.Length + " septets; one SMS holds 160.");
			this.text = text;
			Submit(phoneNumber, 0x00, septets.Length, Pack(septets));
		}

		/// <summary>
		/// Builds an SMS-SUBMIT of at most 140 octets of 8-bit data.
		/// </summary>
		public SmsMessage(string phoneNumber, byte[] data)
		{
			if (data.Length > 140)
				throw new ApplicationException("The data has " + data.Length + " octets; one SMS holds 140.");
			this.data = data;
			Submit(phoneNumber, 0x04, data.Length, data);
		}

		/// <summary>
		/// Reads a message from its hex PDU, SMSC information first.
		/// </summary>
		public SmsMessage(string pdu)
		{
			this.pdu = pdu;
			byte[] b = new byte[pdu.Length / 2];
			for (int k = 0; k < b.Length; k++) b[k] = Convert.ToByte(pdu.Substring(k * 2, 2), 16);

			int i = b[0] + 1;							// skip SMSC information
			int fo = b[i++];
			type = (MessageType)(fo & 0x03);			// TP-MTI
			status = type == MessageType.SmsDeliver ? MessageStatus.Unread : MessageStatus.Unsent;
			if (type == MessageType.SmsSubmit) i++;		// TP-MR
			phoneNumber = ReadAddress(b, ref i);
			i++;										// TP-PID
			int dcs = b[i++];
			if (type == MessageType.SmsDeliver)
				i += 7;									// TP-SCTS
			else
				i += (fo & 0x18) == 0x10 ? 1 : (fo & 0x18) == 0 ? 0 : 7;	// TP-VP by TP-VPF
			int udl = b[i++];
			int header = (fo & 0x40) != 0 ? b[i] + 1 : 0;	// TP-UDH, length octet included

			int group = dcs >> 4;
			int alphabet = group < 8 ? (dcs >> 2) & 3 : group == 0xE ? 2 : group == 0xF ? (dcs >> 2) & 1 : 0;
			if (alphabet == 0)
			{
				// udl counts septets, header included; the text starts at the next septet boundary
				int skip = (header * 8 + 6) / 7;
				text = FromSeptets(Unpack(b, i * 8 + skip * 7, udl - skip));
			}
			else
			{
				byte[] ud = new byte[udl - header];
				Array.Copy(b, i + header, ud, 0, ud.Length);
				if (alphabet == 2) text = Encoding.BigEndianUnicode.GetString(ud);
				else data = ud;
			}
		}

		public MessageType Type
		{
			get{ return type; }
		}

		public MessageStatus Status
		{
			get{ return status; }
		}

		/// <summary>
		/// Location of the message in the device storage; -1 when it is not stored there.
		/// </summary>
		public int Index
		{
			get{ return index; }
			set{ index = value; }
		}

		public object Tag
		{
			get{ return tag; }
			set{ tag = value; }
		}

		/// <summary>
		/// Destination (SMS-SUBMIT) or originator (SMS-DELIVER) address.
		/// </summary>
		public string PhoneNumber
		{
			get{ return phoneNumber; }
		}

		/// <summary>
		/// The text; null for 8-bit data.
		/// </summary>
		public string Text
		{
			get{ return text; }
		}

		/// <summary>
		/// The 8-bit data; null for a text.
		/// </summary>
		public byte[] Data
		{
			get{ return data; }
		}

		public void SetMessageStatus(MessageStatus status)
		{
			this.status = status;
		}

		/// <summary>
		/// The hex PDU; for an SMS-SUBMIT built here it starts with SMSC octet "00" (use the
		/// device's SMSC).
		/// </summary>
		public string GetPduString()
		{
			return pdu;
		}

		private void Submit(string phoneNumber, int dcs, int udl, byte[] ud)
		{
			type = MessageType.SmsSubmit;
			status = MessageStatus.Unsent;
			this.phoneNumber = phoneNumber;

			// digits only; a leading '+' makes the number international (type 91), else unknown (81)
			string digits = Regex.Replace(phoneNumber, @"\D", "");
			string semi = digits.Length % 2 == 1 ? digits + "F" : digits;
			StringBuilder sb = new StringBuilder("00");		// SMSC information: none
			sb.Append("11");								// SMS-SUBMIT, relative validity period
			sb.Append("00");								// TP-MR, set by the device
			sb.Append(digits.Length.ToString("X2")).Append(phoneNumber.Trim().StartsWith("+") ? "91" : "81");
			for (int k = 0; k < semi.Length; k += 2) sb.Append(semi[k + 1]).Append(semi[k]);
			sb.Append("00").Append(dcs.ToString("X2"));		// TP-PID, TP-DCS
			sb.Append("AA");								// TP-VP: 4 days
			sb.Append(udl.ToString("X2")).Append(BitConverter.ToString(ud).Replace("-", ""));
			pdu = sb.ToString();
		}

		private static string ReadAddress(byte[] b, ref int i)
		{
			int length = b[i++];		// in semi-octets
			int toa = b[i++];
			StringBuilder sb = new StringBuilder();
			if ((toa & 0x70) == 0x50)	// alphanumeric, 7-bit packed
				sb.Append(FromSeptets(Unpack(b, i * 8, length * 4 / 7)));
			else
			{
				if ((toa & 0x70) == 0x10) sb.Append('+');
				for (int k = 0; k < length; k++)
				{
					int n = k % 2 == 0 ? b[i + k / 2] & 0x0F : b[i + k / 2] >> 4;
					if (n < Digits.Length) sb.Append(Digits[n]);
				}
			}
			i += (length + 1) / 2;
			return sb.ToString();
		}

		private static byte[] ToSeptets(string text)
		{
			System.Collections.Generic.List<byte> list = new System.Collections.Generic.List<byte>();
			foreach (char c in text)
			{
				int k = c == '\u001b' ? -1 : Alphabet.IndexOf(c);
				int e = ExtChars.IndexOf(c);
				if (k >= 0) list.Add((byte)k);
				else if (e >= 0) { list.Add(0x1B); list.Add(ExtCodes[e]); }
				else list.Add((byte)'?');
			}
			return list.ToArray();
		}

		private static string FromSeptets(byte[] septets)
		{
			StringBuilder sb = new StringBuilder();
			for (int k = 0; k < septets.Length; k++)
			{
				if (septets[k] == 0x1B && k + 1 < septets.Length)
				{
					int e = Array.IndexOf(ExtCodes, septets[++k]);
					sb.Append(e >= 0 ? ExtChars[e] : Alphabet[septets[k]]);
				}
				else
					sb.Append(Alphabet[septets[k]]);
			}
			return sb.ToString();
		}

		// septets are packed least significant bit first
		private static byte[] Pack(byte[] septets)
		{
			byte[] packed = new byte[(septets.Length * 7 + 7) / 8];
			for (int bit = 0; bit < septets.Length * 7; bit++)
				if ((septets[bit / 7] >> (bit % 7) & 1) != 0) packed[bit / 8] |= (byte)(1 << (bit % 8));
			return packed;
		}

		private static byte[] Unpack(byte[] b, int startBit, int count)
		{
			byte[] septets = new byte[Math.Max(count, 0)];
			for (int k = 0; k < septets.Length * 7; k++)
			{
				int bit = startBit + k;
				if (bit / 8 < b.Length && (b[bit / 8] >> (bit % 8) & 1) != 0) septets[k / 7] |= (byte)(1 << (k % 7));
			}
			return septets;
		}
	}
}
