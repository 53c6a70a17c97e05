/*
 * Fails a value only when it is null, recording a message built from the friendly name.
 */
namespace ZENLENIA.Model.BusinessLayer.Validation
{
    internal class ValidateRuleNotNull : ValidateRuleBase
    {
        #region Constructors
        public ValidateRuleNotNull(string propertyName): this(propertyName, propertyName)
        {
        }

        public ValidateRuleNotNull(string propertyName, string friendlyName): base(propertyName, friendlyName)
        {
        }
        #endregion

        #region Methods
        internal override bool Validate(object value)
        {
            // Description is rewritten on every call, so a later passing call empties it again;
            // friendly name "Caption" gives "Caption cannot be null."
            if (value == null)
            {
                Description = string.Format("{0} cannot be null.", FriendlyName);
                return false;
            }
            else
            {
                Description = string.Empty;
                return true;
            }
        }
        #endregion
    }
}
