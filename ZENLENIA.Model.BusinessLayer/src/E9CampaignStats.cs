/*
 * Holds one set of campaign counters with change tracking through BusinessObjectBase. Each
 * property keeps a private field and calls PropertyHasChanged with its own name, but only when a
 * new value differs from the stored one. AddValidationRules registers a not-null rule for every
 * property, naming the property in both arguments. E9CampaignStatsFields lists the same names in
 * the same order as the properties.
 */
#region

using System;
using ZENLENIA.Model;
using ZENLENIA.Model.BusinessLayer.Validation;

#endregion

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Daily counters for one campaign attempt and data source; one row per day (Date holds the
    /// day). Each setter reports a change only when the value actually differs.
    /// </summary>
    public class E9CampaignStats : BusinessObjectBase
    {
        #region Member Variable

        /// <summary>
        /// Every Int64 field starts at 0, so a new object already holds 0 in ID and in all the
        /// counters.
        /// </summary>
        private Int64 _iD = 0;
        private Int64 _campaignID = 0;
        private Int64 _attemptID = 0;
        private Int64 _dataSourceID = 0;
        /// <summary>
        /// Starts at DateTime.MinValue, so an object whose Date was never set holds that value
        /// rather than a real day.
        /// </summary>
        private DateTime _date = DateTime.MinValue;
        /// <summary>
        /// The counters from here to _unsubscribe all share the same Int64 type and 0 start.
        /// </summary>
        private Int64 _sent = 0;
        private Int64 _failed = 0;
        private Int64 _duplicate = 0;
        private Int64 _rejected = 0;
        private Int64 _success = 0;
        private Int64 _browsed = 0;
        private Int64 _read = 0;
        private Int64 _deleted = 0;
        private Int64 _notExists = 0;
        private Int64 _unsubscribe = 0;

        #endregion

        #region Constructors

        /// <summary>
        /// Does nothing beyond the base constructor; all field values come from the initializers
        /// above.
        /// </summary>
        public E9CampaignStats()
            : base()
        {
        }

        #endregion

        #region Fields

        /// <summary>
        /// Member names are spelled exactly like the properties, so ToString on a member gives the
        /// matching property name. For example, E9CampaignStatsFields.Sent gives "Sent".
        /// </summary>
        public enum E9CampaignStatsFields
        {
            ID, CampaignID, AttemptID, DataSourceID, Date, Sent, Failed, Duplicate, Rejected, Success, Browsed, Read, Deleted, NotExists, Unsubscribe
        }
        #endregion

        #region Public Properties

        public Int64 ID
        {
            get { return _iD; }
            set
            {
                // Assigning the value already held leaves the object unflagged. For example,
                // setting ID to 0 on a new object does not call PropertyHasChanged.
                if (_iD != value)
                {
                    _iD = value;
                    // The name is a literal string here, so renaming the property also needs this
                    // string changed by hand to keep change tracking aligned.
                    PropertyHasChanged("ID");
                }
            }
        }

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

        public DateTime Date
        {
            get { return _date; }
            set
            {
                // DateTime inequality compares ticks only, so changing just the Kind is not
                // reported as a change. Moving the time of day within the same date is reported.
                if (_date != value)
                {
                    _date = value;
                    PropertyHasChanged("Date");
                }
            }
        }

        public Int64 Sent
        {
            get { return _sent; }
            set
            {
                // Same rule as the other setters: only a different value is stored and flagged, so
                // repeating the current count causes no change notice.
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
                // Last of the counters; its setter follows the same compare, store, then notify
                // order as all the others.
                if (_unsubscribe != value)
                {
                    _unsubscribe = value;
                    PropertyHasChanged("Unsubscribe");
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
            // Every rule passes the property name twice as literal strings, so renaming a property
            // needs both arguments changed as well.
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("ID", "ID"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("CampaignID", "CampaignID"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("AttemptID", "AttemptID"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("DataSourceID", "DataSourceID"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Date", "Date"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Sent", "Sent"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Failed", "Failed"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Duplicate", "Duplicate"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Rejected", "Rejected"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Success", "Success"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Browsed", "Browsed"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Read", "Read"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Deleted", "Deleted"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("NotExists", "NotExists"));
            // Fifteen rules, one for each member of E9CampaignStatsFields, ending with
            // Unsubscribe.
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Unsubscribe", "Unsubscribe"));
        }

        #endregion
    }
}
