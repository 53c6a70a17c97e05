/*
 * Holds four long identifiers, its own ID plus campaign, attempt and data-source IDs, as a
 * validated business object. Each property reports a change through PropertyHasChanged only when
 * the assigned value differs from the stored one, and AddValidationRules registers a not-null rule
 * for every one of them.
 */
using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9CampaignDataSource : BusinessObjectBase
    {

        /// <summary>
        /// Names match the four properties one for one.
        /// </summary>
        public enum E9CampaignDataSourceFields
        {
            ID, CampaignID, AttemptID, DataSourceID
        }

        #region Data Members

        /// <summary>
        /// All four fields start at 0, so a new object holds 0 for every ID until each is set.
        /// </summary>
        long _iD;
        long _campaignID;
        long _attemptID;
        long _dataSourceID;

        #endregion Data Members

        #region Properties
        //-------------------------------------------------------------------------------
        public long ID
        {
            get { return _iD; }
            set
            {
                // Assigning the value already held skips PropertyHasChanged; setting ID from 0 to
                // 0 reports nothing, from 0 to 12 reports "ID".
                if (_iD != value)
                {
                    _iD = value;
                    PropertyHasChanged("ID");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public long CampaignID
        {
            get { return _campaignID; }
            set
            {
                if (_campaignID != value)
                {
                    _campaignID = value;
                    PropertyHasChanged("CampaignID");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public long AttemptID
        {
            get { return _attemptID; }
            set
            {
                if (_attemptID != value)
                {
                    _attemptID = value;
                    PropertyHasChanged("AttemptID");
                }
            }
        }
        //-------------------------------------------------------------------------------
        public long DataSourceID
        {
            get { return _dataSourceID; }
            set
            {
                if (_dataSourceID != value)
                {
                    _dataSourceID = value;
                    PropertyHasChanged("DataSourceID");
                }
            }
        }
        //-------------------------------------------------------------------------------

        #endregion Properties

        #region Business Rules
        internal override void AddValidationRules()
        {
            // Only not-null rules are registered and there is no range check, so 0 or negative IDs
            // pass these rules.
            ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("CampaignID", "CampaignID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("AttemptID", "AttemptID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("DataSourceID", "DataSourceID"));
        }
        #endregion Business Rules
    }
}
