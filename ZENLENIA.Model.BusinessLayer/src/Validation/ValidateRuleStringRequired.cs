/*
 * A validation rule that fails a string property whose value is null or empty, and sets
 * Description to the message shown for it.
 */
namespace ZENLENIA.Model.BusinessLayer.Validation
{
    internal class ValidateRuleStringRequired : ValidateRuleBase
    {
        #region Instantiation
        public ValidateRuleStringRequired(string propertyName)
                : this(propertyName, propertyName)
        {
        }

        public ValidateRuleStringRequired(string propertyName, string friendlyName)
                : base(propertyName, friendlyName)
        {
        }
        #endregion Instantiation

        #region Method Overrides

        internal override bool Validate(object value)
        {
            // The value is cast to string, so a non-string value throws InvalidCastException;
            // whitespace-only text passes.
            if (string.IsNullOrEmpty((string)value))
            {
                Description = string.Format("{0} is required.", FriendlyName);
                return false;
            }
            Description = string.Empty;
            return true;
        }
        #endregion

    }
}
