namespace ZENLENIA.Model.BusinessLayer.Validation
{    
    /// <summary>
    /// This rule checks for the maximum length of a string.
    /// </summary>
    internal class ValidateRuleStringMaxLength : ValidateRuleBase
    {
        /// <summary>
        /// Uses the property name as the friendly name.
        /// </summary>
        public ValidateRuleStringMaxLength(string propertyName, int length) : this(propertyName, propertyName, length)
        {    
        }

        private int _length = 0;

        public ValidateRuleStringMaxLength(string propertyName, string friendlyName, int length) : base(propertyName, friendlyName)
        {
            _length = length;
        }

        /// <summary>
        /// Max Length
        /// </summary>
        public int Length
        {
            get { return _length; }
        }

        /// <summary>
        /// This method is invoked by the BusinessObject to validate this
        /// rule.
        /// </summary>
        /// <param name="value">Value of the property.</param>
        /// <returns>True if validation succeeds.</returns>
        internal override bool Validate(object value)
        {
            string sValue = (string)value;
            // Null and empty strings always pass; the rule only checks length, so null must be
            // caught by a separate rule.
            if (!string.IsNullOrEmpty(sValue) && sValue.Length > Length)
            {
                // Sets Description on every call, so it always describes the most recent check.
                Description = string.Format("{0} cannot be greater then {1} characters.", FriendlyName, Length.ToString());
                return false;
            }
            else
            {
                Description = string.Empty;
                return true;
            }
        }
    }
}
