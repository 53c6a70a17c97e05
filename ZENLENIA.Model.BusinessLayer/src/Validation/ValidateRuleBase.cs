/*
 * Base for validation rules: it stores the property and friendly names fixed at construction and
 * builds a rule name from them. Validate is left abstract for subclasses, which report why a value
 * failed through Description.
 */
namespace ZENLENIA.Model.BusinessLayer.Validation
{
    public abstract class ValidateRuleBase
    {
        #region Attributes
        private string _propertyName = string.Empty;
        private string _friendlyName = string.Empty;
        private string _description = string.Empty;
        #endregion

        #region Properties
        internal string RuleName
        {
            get
            {
                // Joins the property name and the full type name, e.g.
                // "Text_ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull", so different
                // rule types on one property get different names.
                return PropertyName + "_" + this.GetType().ToString();
            }
        }

        public string PropertyName
        {
            get { return _propertyName; }
        }

        public string FriendlyName
        {
            get { return _friendlyName; }
        }

        public string Description
        {
            get { return _description; }
            protected set { _description = value; }
        }
        #endregion

        #region Constructors
        public ValidateRuleBase(string propertyName, string friendlyName)
        {
            _propertyName = propertyName;
            _friendlyName = friendlyName;
        }
        #endregion

        #region Methods
        internal abstract bool Validate(object value);
        #endregion
    }
}
