/*
 * Validation rule that passes only when the value is a string matched by a stored regular
 * expression, and records a failure message when it is not.
 */
using System;
using System.Text.RegularExpressions;

namespace ZENLENIA.Model.BusinessLayer.Validation
{
    //// <summary>        
    //// Check if given string matches given regular expression
    //// </summary>
    internal class ValidateRuleRegexMatching : ValidateRuleBase
    {
        #region constructor and variables
        private string _regexExpression = string.Empty;

        /// <summary>
        /// Reuses the property name as the friendly name shown in the failure message.
        /// </summary>
        public ValidateRuleRegexMatching(string propertyName, string regularExpression)
            : this(propertyName, propertyName, regularExpression)
        { }

        public ValidateRuleRegexMatching(string propertyName, string friendlyName, string regularExpression)
            : base(propertyName, friendlyName)
        {
            _regexExpression = regularExpression;
        }
        #endregion

        #region methods
        public string RegexExpression
        {
            get { return _regexExpression; }
        }

        internal override bool Validate(object value)
        {
            // A null value fails, and a non-string value throws InvalidCastException from the
            // cast. IsMatch succeeds on a match anywhere in the string unless the pattern is
            // anchored, e.g. the pattern [0-9] accepts "a1".
            if (value == null || !Regex.IsMatch((string)value, RegexExpression))
            {
                // Description is set on every call, so it reflects only the latest validation.
                Description = String.Format("{0} is not valid.", FriendlyName);
                return false;
            }
            else
            {
                Description = String.Empty;
                return true;
            }
        }
        #endregion
    }
}
