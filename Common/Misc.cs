using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Common
{
    /// <summary>
    /// Miscellaneous text helpers.
    /// </summary>
    public static class Misc
    {
        static readonly Regex EmailPattern = new Regex(@"[A-Za-z0-9._%+\-']+@[A-Za-z0-9\-]+(\.[A-Za-z0-9\-]+)*\.[A-Za-z]{2,}", RegexOptions.Compiled);

        /// <summary>Returns the email addresses found in the text, in order of appearance, without repeats.</summary>
        public static List<string> ExtractEmails(string text)
        {
            List<string> list = new List<string>();
            if (string.IsNullOrEmpty(text)) return list;
            foreach (Match m in EmailPattern.Matches(text))
                if (!list.Contains(m.Value)) list.Add(m.Value);
            return list;
        }
    }
}
