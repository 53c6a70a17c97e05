using System;
using System.Text;

namespace Common
{
    /// <summary>
    /// Decodes the base64 payload of MIME encoded words (=?charset?B?payload?=).
    /// </summary>
    public static class EmailDecodings
    {
        public static string UTF8Base64Decoding(string text) { return Decode(text, Encoding.UTF8); }

        public static string UTF7Base64Decoding(string text) { return Decode(text, Encoding.UTF7); }

        /// <summary>Returns the text unchanged when it is not base64.</summary>
        static string Decode(string text, Encoding encoding)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            try
            {
                string b64 = text.Trim();
                return encoding.GetString(Convert.FromBase64String(b64.PadRight(b64.Length + (4 - b64.Length % 4) % 4, '=')));
            }
            catch (FormatException) { return text; }
        }
    }
}
