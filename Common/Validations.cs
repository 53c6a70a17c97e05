/*
 * Accepts a non-empty address whose trimmed form matches as a whole: a local part, @,
 * dot-separated labels, and a final label of two or more letters.
 */
using System.Text.RegularExpressions;

namespace Common
{
    /// <summary>
    /// Input validations.
    /// </summary>
    public static class Validations
    {
        static readonly Regex EmailAddress = new Regex(@"^[A-Za-z0-9._%+\-']+@[A-Za-z0-9\-]+(\.[A-Za-z0-9\-]+)*\.[A-Za-z]{2,}$", RegexOptions.Compiled);

        public static bool IsValidEmailAddress(string email)
        {
            return !string.IsNullOrEmpty(email) && EmailAddress.IsMatch(email.Trim());
        }
    }
}
