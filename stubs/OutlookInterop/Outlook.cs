// Stands in for Microsoft.Office.Interop.Outlook, the interop assembly through which
// OutlookEmailExtractor drives Outlook; Outlook is a host program that cannot be had. It has only the
// members that code calls. The mail store is the folder tree the environment variable OUTLOOK_STORE
// names: its root is the store folder "Personal Folders", each subfolder a mail folder (nested
// subfolders nested folders) holding one .eml file a mail. The root's subfolder Contacts is the
// default Contacts folder: the folders under it are contact folders and each contact is a text file
// N.contact of two lines, "FullName: ..." and "Email1Address: ...".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlItemType { olMailItem = 0, olContactItem = 2 }

	public enum OlDefaultFolders { olFolderContacts = 10 }

	/// <summary>Outlook; ApplicationClass is the class the interop's coclass names.</summary>
	public class Application
	{
		public NameSpace GetNamespace(string Type) { return new NameSpace(); }

		/// <summary>A new, unsaved item; Move saves it into a folder.</summary>
		public object CreateItem(OlItemType ItemType)
		{
			if (ItemType != OlItemType.olContactItem) throw new NotImplementedException("The stand-in creates contacts only.");
			return new ContactItem();
		}
	}

	public class ApplicationClass : Application { }

	public class NameSpace
	{
		readonly MAPIFolder store;

		internal NameSpace() { store = new MAPIFolder(Environment.GetEnvironmentVariable("OUTLOOK_STORE"), "Personal Folders", this, OlItemType.olMailItem); }

		/// <summary>The store is the one OUTLOOK_STORE names; profile and password are not checked.</summary>
		public void Logon(object Profile, object Password, object ShowDialog, object NewSession) { }

		public Folders Folders { get { return new Folders(null) { store }; } }

		public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
		{
			Directory.CreateDirectory(Path.Combine(store.Dir, "Contacts"));
			return store.Folders.First(f => f.Name == "Contacts");
		}
	}

	public class MAPIFolder
	{
		internal readonly string Dir;

		internal MAPIFolder(string dir, string name, object parent, OlItemType type) { Dir = dir; Name = name; Parent = parent; DefaultItemType = type; }

		public string Name { get; private set; }
		/// <summary>The folder above; the NameSpace for the store folder.</summary>
		public object Parent { get; private set; }
		public OlItemType DefaultItemType { get; private set; }
		public string FullFolderPath { get { MAPIFolder p = Parent as MAPIFolder; return (p == null ? "\\\\" : p.FullFolderPath + "\\") + Name; } }
		public Items Items { get { return new Items(Dir); } }

		/// <summary>The subfolders by name; Contacts under the store holds contacts, the others what their parent holds.</summary>
		public Folders Folders
		{
			get
			{
				Folders list = new Folders(this);
				foreach (string d in Directory.GetDirectories(Dir).OrderBy(d => d, StringComparer.Ordinal))
					list.Add(new MAPIFolder(d, Path.GetFileName(d), this, Parent is NameSpace && Path.GetFileName(d) == "Contacts" ? OlItemType.olContactItem : DefaultItemType));
				return list;
			}
		}
	}

	public class Folders : List<MAPIFolder>
	{
		readonly MAPIFolder parent;

		internal Folders(MAPIFolder parent) { this.parent = parent; }

		/// <summary>A new subfolder holding what its parent holds (Type is not used); as in Outlook, it must have a name.</summary>
		public MAPIFolder Add(string Name, object Type)
		{
			if (string.IsNullOrEmpty(Name)) throw new ArgumentException("A folder needs a name.", "Name");
			string dir = Path.Combine(parent.Dir, Name);
			Directory.CreateDirectory(dir);
			return new MAPIFolder(dir, Name, parent, parent.DefaultItemType);
		}
	}

	/// <summary>A folder's mails (.eml) and contacts (.contact), by file name, counted from 1.</summary>
	public class Items
	{
		readonly string[] files;

		internal Items(string dir) { files = Directory.GetFiles(dir).Where(f => f.EndsWith(".eml") || f.EndsWith(".contact")).OrderBy(f => f, StringComparer.Ordinal).ToArray(); }

		public int Count { get { return files.Length; } }

		public object this[int Index]
		{
			get
			{
				string f = files[Index - 1];
				return f.EndsWith(".eml") ? (object)new MailItem(File.ReadAllText(f, MailItem.Latin1)) : ContactItem.Load(f);
			}
		}
	}

	public class Recipient
	{
		public string Address { get; internal set; }
		/// <summary>The display name, or the address when there is none.</summary>
		public string Name { get; internal set; }
	}

	public class Recipients : List<Recipient> { }

	/// <summary>A mail read from an .eml file: headers, and the text/plain and text/html bodies.</summary>
	public class MailItem
	{
		internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
		readonly Dictionary<string, string> headers;

		/// <summary>raw: the file read as Latin-1, one character a byte.</summary>
		internal MailItem(string raw)
		{
			HTMLBody = Body = string.Empty;
			headers = Part(raw.Replace("\r\n", "\n"));
			if (Body == string.Empty) Body = Regex.Replace(HTMLBody, "<[^>]*>", string.Empty);
		}

		public Recipients Recipients { get { return Addresses("To", "Cc", "Bcc"); } }
		public Recipients ReplyRecipients { get { return Addresses("Reply-To"); } }
		public string SenderEmailAddress { get { return Addresses("From").Select(r => r.Address).FirstOrDefault(); } }
		public string SenderName { get { return Addresses("From").Select(r => r.Name).FirstOrDefault(); } }
		/// <summary>Empty when the mail has no HTML part.</summary>
		public string HTMLBody { get; private set; }
		public string Body { get; private set; }

		Recipients Addresses(params string[] names)
		{
			Recipients list = new Recipients();
			foreach (string name in names.Where(headers.ContainsKey))
			{
				MailAddressCollection addresses = new MailAddressCollection();
				addresses.Add(headers[name]);
				list.AddRange(addresses.Select(a => new Recipient { Address = a.Address, Name = a.DisplayName == string.Empty ? a.Address : Words(a.DisplayName) }));
			}
			return list;
		}

		/// <summary>Reads one MIME entity's headers and keeps its text bodies, or those of its parts.</summary>
		Dictionary<string, string> Part(string entity)
		{
			Match m = Regex.Match(entity, @"^((?:[^\n]+\n)*)\n?([\s\S]*)$");
			string body = m.Groups[2].Value;
			Dictionary<string, string> h = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (string line in Regex.Replace(m.Groups[1].Value, @"\n[ \t]+", " ").Split('\n'))
			{
				int colon = line.IndexOf(':');
				string name = colon > 0 ? line.Substring(0, colon).Trim() : null, value = colon > 0 ? line.Substring(colon + 1).Trim() : null;
				if (name != null) h[name] = h.ContainsKey(name) ? h[name] + ", " + value : value;
			}
			string type = h.ContainsKey("Content-Type") ? h["Content-Type"].ToLowerInvariant() : "text/plain";
			Match boundary = Regex.Match(h.ContainsKey("Content-Type") ? h["Content-Type"] : "", "boundary=\"?([^\";]+)\"?", RegexOptions.IgnoreCase);
			if (type.StartsWith("multipart/") && boundary.Success)
			{
				string[] parts = body.Split(new[] { "--" + boundary.Groups[1].Value }, StringSplitOptions.None);
				for (int i = 1; i < parts.Length && !parts[i].StartsWith("--"); i++)
					Part(parts[i].Substring(parts[i].IndexOf('\n') + 1));
				return h;
			}
			string encoding = h.ContainsKey("Content-Transfer-Encoding") ? h["Content-Transfer-Encoding"].ToLowerInvariant() : "";
			byte[] bytes = encoding == "base64" ? Convert.FromBase64String(body) : encoding == "quoted-printable" ? QuotedPrintable(body.Replace("=\n", "")) : Latin1.GetBytes(body);
			Match charset = Regex.Match(type, "charset=\"?([^\";]+)");
			string text = (charset.Success ? Encoding.GetEncoding(charset.Groups[1].Value) : Encoding.ASCII).GetString(bytes);
			if (type.StartsWith("text/html") && HTMLBody == string.Empty) HTMLBody = text;
			else if (type.StartsWith("text/plain") && Body == string.Empty) Body = text;
			return h;
		}

		static byte[] QuotedPrintable(string s)
		{
			List<byte> bytes = new List<byte>();
			for (int i = 0; i < s.Length; i++)
				if (s[i] == '=' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2])) { bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16)); i += 2; }
				else bytes.Add((byte)s[i]);
			return bytes.ToArray();
		}

		/// <summary>Decodes the encoded words (=?charset?B|Q?text?=) of a header value.</summary>
		static string Words(string s)
		{
			return Regex.Replace(s, @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=", w => Encoding.GetEncoding(w.Groups[1].Value).GetString(
				w.Groups[2].Value.ToUpperInvariant() == "B" ? Convert.FromBase64String(w.Groups[3].Value) : QuotedPrintable(w.Groups[3].Value.Replace('_', ' '))));
		}
	}

	public class ContactItem
	{
		string file;	// the contact's file, null until it is saved by Move

		public string FullName { get; set; } = string.Empty;
		public string Email1Address { get; set; } = string.Empty;

		internal static ContactItem Load(string file)
		{
			string[] lines = File.ReadAllLines(file);
			return new ContactItem { file = file, FullName = lines[0].Substring(lines[0].IndexOf(':') + 1).Trim(), Email1Address = lines[1].Substring(lines[1].IndexOf(':') + 1).Trim() };
		}

		/// <summary>Saves the contact into the folder (as the next free N.contact) and removes it from where it was.</summary>
		public object Move(MAPIFolder DestFldr)
		{
			int n = 1;
			while (File.Exists(Path.Combine(DestFldr.Dir, n + ".contact"))) n++;
			File.WriteAllText(Path.Combine(DestFldr.Dir, n + ".contact"), "FullName: " + FullName + "\nEmail1Address: " + Email1Address + "\n");
			if (file != null) File.Delete(file);
			file = Path.Combine(DestFldr.Dir, n + ".contact");
			return this;
		}
	}
}
