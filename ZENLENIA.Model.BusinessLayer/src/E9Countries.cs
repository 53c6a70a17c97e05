/*
 * Holds an int ID, a Name and an optional int OrderID as a validated business object, raising
 * PropertyHasChanged only on real changes and requiring a non-null Name of at most 255 characters.
 */
using System.Collections.Generic;
using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9Countries : BusinessObjectBase
    {

        public enum E9CountriesFields
        {
            ID, Name, OrderID
        }

        #region Data Members

        int _iD;
        string _name;
        int? _orderID;

        #endregion Data Members

        #region Properties
        //-------------------------------------------------------------------------------
        public int ID
        {
            get { return _iD; }
            set
            {
                if (_iD != value)
                {
                    _iD = value;
                    PropertyHasChanged("ID");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    PropertyHasChanged("Name");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public int? OrderID
        {
            get { return _orderID; }
            set
            {
                // Both tests are needed because GetValueOrDefault maps null to 0: going from null
                // to 0 differs only in HasValue, while 5 to 7 differs only in value; null to null
                // and 5 to 5 report no change.
                if (_orderID.GetValueOrDefault() != value.GetValueOrDefault() || (_orderID.HasValue != value.HasValue))
                {
                    _orderID = value;
                    PropertyHasChanged("OrderID");
                }
            }
        }
        //-------------------------------------------------------------------------------

        #endregion Properties

        #region Business Rules
        internal override void AddValidationRules()
        {
            // OrderID has no rule, so null passes validation; Name must be non-null and at most
            // 255 characters.
            ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("Name", "Name"));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Name", "Name", 255));
        }
        #endregion Business Rules
    }
}
