/*
 * Holds one progress record for a campaign. It has IDs linking it to a campaign, an attempt, a
 * data source and a data item, eleven Int64 counters, a Status enum and a TimeElapsed value. Each
 * property setter stores the new value and calls PropertyHasChanged from BusinessObjectBase with
 * the property's name, but only when the value differs from the current one. AddValidationRules
 * registers a not-null rule for each property under the same names. E9CampaignProgressFields
 * repeats those names, and E9CampaignsFactory passes one of its members to a delete-by-field call.
 */
#region

using System;
using ZENLENIA.Model;
using ZENLENIA.Model.BusinessLayer.Validation;

#endregion

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9CampaignProgress : BusinessObjectBase
    {
        #region Member Variable

        /// <summary>
        /// All numeric fields start at 0, so assigning 0 to a property of a fresh object changes
        /// nothing and raises no PropertyHasChanged call.
        /// </summary>
        private Int64 _iD = 0;
        private Int64 _campaignID = 0;
        private Int64 _attemptID = 0;
        private Int64 _dataSourceID = 0;
        private Int64 _dataID = 0;
        private Int64 _total = 0;
        private Int64 _sent = 0;
        private Int64 _failed = 0;
        private Int64 _rejected = 0;
        private Int64 _success = 0;
        private Int64 _read = 0;
        private Int64 _deleted = 0;
        private Int64 _browsed = 0;
        private Int64 _notExists = 0;
        private Int64 _unsubscribe = 0;
        private Int64 _duplicate = 0;
        /// <summary>
        /// _status has no initializer, so it starts at the enum's default, the member with
        /// underlying value 0 if one exists.
        /// </summary>
        private Common.Enums.CampaignProgressStatus _status;
        private Int64 _timeElapsed = 0;

        #endregion

        #region Constructors

        /// <summary>
        /// Only runs the BusinessObjectBase constructor; no field is set here, so the initializers
        /// above stay in effect.
        /// </summary>
        public E9CampaignProgress()
            : base()
        {
        }

        #endregion

        #region Fields

        /// <summary>
        /// Member names match the property names and the strings used with PropertyHasChanged and
        /// the validation rules. E9CampaignsFactory passes the CampaignID member to
        /// E9CampaignProgressFactory.Delete, and the factories shown turn such members into column
        /// names with ToString(), so renaming a member changes the column targeted.
        /// </summary>
        public enum E9CampaignProgressFields
        {
            ID, CampaignID, AttemptID, DataSourceID, DataID, Total, Sent, Failed, Rejected, Success, Read, Deleted, Browsed, NotExists, Unsubscribe, Duplicate, Status, TimeElapsed
        }
        #endregion

        #region Public Properties

        public Int64 ID
        {
            get { return _iD; }
            set
            {
                // This check keeps a repeated assignment from counting as a change; for example,
                // setting ID to 5 twice calls PropertyHasChanged only once.
                if (_iD != value)
                {
                    _iD = value;
                    // The same string is the property name registered for ID in
                    // AddValidationRules.
                    PropertyHasChanged("ID");
                }
            }
        }

        /// <summary>
        /// DeleteCampaignRelatedInfo in E9CampaignsFactory removes progress rows by matching this
        /// value.
        /// </summary>
        public Int64 CampaignID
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

        public Int64 AttemptID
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

        public Int64 DataSourceID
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

        public Int64 DataID
        {
            get { return _dataID; }
            set
            {
                if (_dataID != value)
                {
                    _dataID = value;
                    PropertyHasChanged("DataID");
                }
            }
        }

        /// <summary>
        /// Total and the counters that follow are independent fields; this class keeps no relation
        /// between them, so Sent can exceed Total without any error here.
        /// </summary>
        public Int64 Total
        {
            get { return _total; }
            set
            {
                if (_total != value)
                {
                    _total = value;
                    PropertyHasChanged("Total");
                }
            }
        }

        public Int64 Sent
        {
            get { return _sent; }
            set
            {
                if (_sent != value)
                {
                    _sent = value;
                    PropertyHasChanged("Sent");
                }
            }
        }

        public Int64 Failed
        {
            get { return _failed; }
            set
            {
                if (_failed != value)
                {
                    _failed = value;
                    PropertyHasChanged("Failed");
                }
            }
        }

        public Int64 Rejected
        {
            get { return _rejected; }
            set
            {
                if (_rejected != value)
                {
                    _rejected = value;
                    PropertyHasChanged("Rejected");
                }
            }
        }

        public Int64 Success
        {
            get { return _success; }
            set
            {
                if (_success != value)
                {
                    _success = value;
                    PropertyHasChanged("Success");
                }
            }
        }

        public Int64 Read
        {
            get { return _read; }
            set
            {
                if (_read != value)
                {
                    _read = value;
                    PropertyHasChanged("Read");
                }
            }
        }

        public Int64 Deleted
        {
            get { return _deleted; }
            set
            {
                if (_deleted != value)
                {
                    _deleted = value;
                    PropertyHasChanged("Deleted");
                }
            }
        }

        public Int64 Browsed
        {
            get { return _browsed; }
            set
            {
                if (_browsed != value)
                {
                    _browsed = value;
                    PropertyHasChanged("Browsed");
                }
            }
        }

        public Int64 NotExists
        {
            get { return _notExists; }
            set
            {
                if (_notExists != value)
                {
                    _notExists = value;
                    PropertyHasChanged("NotExists");
                }
            }
        }

        public Int64 Unsubscribe
        {
            get { return _unsubscribe; }
            set
            {
                if (_unsubscribe != value)
                {
                    _unsubscribe = value;
                    PropertyHasChanged("Unsubscribe");
                }
            }
        }

        public Int64 Duplicate
        {
            get { return _duplicate; }
            set
            {
                if (_duplicate != value)
                {
                    _duplicate = value;
                    PropertyHasChanged("Duplicate");
                }
            }
        }

        /// <summary>
        /// Status is the only property that is not Int64; the change check uses the enum's value
        /// equality.
        /// </summary>
        public Common.Enums.CampaignProgressStatus Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    PropertyHasChanged("Status");
                }
            }
        }

        /// <summary>
        /// TimeElapsed is a plain Int64, and this class sets no unit or range for it.
        /// </summary>
        public Int64 TimeElapsed
        {
            get { return _timeElapsed; }
            set
            {
                if (_timeElapsed != value)
                {
                    _timeElapsed = value;
                    PropertyHasChanged("TimeElapsed");
                }
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Override's base class method to add validation rules 
        /// </summary>
        internal override void AddValidationRules()
        {
            // Each rule is given the same name twice, spelled as the property. The 18 rules cover
            // every property in the enum's order.
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("ID", "ID"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("CampaignID", "CampaignID"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("AttemptID", "AttemptID"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("DataSourceID", "DataSourceID"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("DataID", "DataID"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Total", "Total"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Sent", "Sent"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Failed", "Failed"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Rejected", "Rejected"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Success", "Success"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Read", "Read"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Deleted", "Deleted"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Browsed", "Browsed"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("NotExists", "NotExists"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Unsubscribe", "Unsubscribe"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Duplicate", "Duplicate"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Status", "Status"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("TimeElapsed", "TimeElapsed"));
        }

        #endregion
    }
}
