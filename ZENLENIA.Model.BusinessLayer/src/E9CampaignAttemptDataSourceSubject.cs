/*
 * Holds one record that links a campaign, an attempt, a data source and a message to a subject
 * line and a date, with change tracking and validation supplied by BusinessObjectBase. Each setter
 * stores a new value and calls PropertyHasChanged with the property's name only when the value
 * actually differs. AddValidationRules registers the rules the base class checks. The nested enum
 * lists the column names, spelled the same as the properties.
 */
using System;
using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9CampaignAttemptDataSourceSubject : BusinessObjectBase
    {
        #region Member Variables

        /// <summary>
        /// ID is an int, while the other identifiers are long.
        /// </summary>
        private int _iD;
        private long _campaignID;
        private long _attemptID;
        private long _dataSourceID;
        private long _messageID;
        private string _subject;
        private DateTime _date;

        #endregion

        #region Constructor

        public E9CampaignAttemptDataSourceSubject()
        {
        }

        #endregion

        #region Public Properties

        public int ID
        {
            get
            {
                return _iD;
            }
            set
            {
                // Assigning the current value again raises no change notification; for example,
                // setting ID to 5 twice calls PropertyHasChanged only once.
                if (_iD != value)
                {
                    _iD = value;
                    PropertyHasChanged("ID");
                }
            }
        }

        public long CampaignID
        {
            get
            {
                return _campaignID;
            }
            set
            {
                if (_campaignID != value)
                {
                    _campaignID = value;
                    PropertyHasChanged("CampaignID");
                }
            }
        }

        public long AttemptID
        {
            get
            {
                return _attemptID;
            }
            set
            {
                if (_attemptID != value)
                {
                    _attemptID = value;
                    PropertyHasChanged("AttemptID");
                }
            }
        }

        public long DataSourceID
        {
            get
            {
                return _dataSourceID;
            }
            set
            {
                if (_dataSourceID != value)
                {
                    _dataSourceID = value;
                    PropertyHasChanged("DataSourceID");
                }
            }
        }

        public long MessageID
        {
            get
            {
                return _messageID;
            }
            set
            {
                if (_messageID != value)
                {
                    _messageID = value;
                    PropertyHasChanged("MessageID");
                }
            }
        }

        public string Subject
        {
            get
            {
                return _subject;
            }
            set
            {
                // String != compares by value, so assigning an equal string raises no change, but
                // null and an empty string count as different.
                if (_subject != value)
                {
                    _subject = value;
                    PropertyHasChanged("Subject");
                }
            }
        }

        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                // DateTime inequality compares ticks only, so changing just the Kind of an
                // otherwise equal date raises no change.
                if (_date != value)
                {
                    _date = value;
                    PropertyHasChanged("Date");
                }
            }
        }
        #endregion

        #region Add Validation Rules
        /// <summary>
        /// This is an internal method that is used to add validation rules into the ValidationRules
        /// collection for each properties (where necessary).
        /// </summary>
        internal override void AddValidationRules()
        {
            // Every property gets a not-null rule, each added with its own name as both arguments.
            ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("CampaignID", "CampaignID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("AttemptID", "AttemptID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("DataSourceID", "DataSourceID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("MessageID", "MessageID"));
            ValidationRules.AddRules(new ValidateRuleNotNull("Subject", "Subject"));
            // Subject alone also gets a length limit of 3000 characters, on top of its not-null
            // rule.
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("Subject", "Subject", 3000));
            ValidationRules.AddRules(new ValidateRuleNotNull("Date", "Date"));
        }
        #endregion

        #region Columns Enumeration

        /// <summary>
        /// ToString on a member yields its bare name; for example, Date gives "Date", which is how
        /// such members serve as column names.
        /// </summary>
        public enum E9CampaignAttemptDataSourceSubjectFields
        {
            ID,
            CampaignID,
            AttemptID,
            DataSourceID,
            MessageID,
            Subject,
            Date
        }

        #endregion
    }
}
