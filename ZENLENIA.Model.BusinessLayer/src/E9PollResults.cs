/*
 * Holds one poll-result record: the message, campaign, attempt, data source, poll and poll option
 * it belongs to, the voter's ID and IP, a TotalVotes count and an update date. A setter stores a
 * new value and calls PropertyHasChanged with the property's name only when the value differs.
 * E9PollResultsFields lists the same eleven names, and AddValidationRules registers a not-null
 * rule for each one through the base class's ValidationRules. E9PollsFactory reads these records
 * by PollID and adds up TotalVotes per PollOptionID to draw result percentages.
 */
using System;


namespace ZENLENIA.Model.BusinessLayer
{
    public class E9PollResults:BusinessObjectBase
    {
        #region private Variables
        /// <summary>
        /// Every numeric identifier here is 64-bit, ID included.
        /// </summary>
        private long _iD;
        private long _messageID;
        private long _campaignID;
        private long _attemptID;
        private long _dataSourceID;
        private long _pollID;
        private long _pollOptionID;
        /// <summary>
        /// The two string fields start as null; the numeric fields start at 0 and _updateDate at
        /// DateTime.MinValue.
        /// </summary>
        private string _voterID;
        private string _voterIP;
        private long _totalVotes;
        private DateTime _updateDate;
        
        #endregion //Private Variables
        #region Public Properties
        public long ID
        {
            get
            {
                return _iD;
            }
            set 
            {
                // The inequality check keeps PropertyHasChanged from firing on an unchanged
                // reassignment: setting ID from 5 to 5 raises nothing, while 5 to 6 raises "ID".
                if (_iD != value)
                {
                    _iD = value;
                    this.PropertyHasChanged("ID");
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
                    this.PropertyHasChanged("MessageID");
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
                    this.PropertyHasChanged("CampaignID");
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
                    this.PropertyHasChanged("AttemptID");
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
                    this.PropertyHasChanged("DataSourceID");
                }
            }
        }
        public long PollID
        {
            get
            {
                return _pollID;
            }
            set 
            {
                if (_pollID != value)
                {
                    _pollID = value;
                    this.PropertyHasChanged("PollID");
                }
            }
        }
        public long PollOptionID
        {
            get
            {
                return _pollOptionID;
            }
            set 
            {
                if (_pollOptionID != value)
                {
                    _pollOptionID = value;
                    this.PropertyHasChanged("PollOptionID");
                }
            }
        }
        public string VoterID
        {
            get
            {
                return _voterID;
            }
            set 
            {
                // For strings, != compares contents rather than references, so assigning an equal
                // string built elsewhere is not a change; going from null to an empty string is.
                if (_voterID != value)
                {
                    _voterID = value;
                    this.PropertyHasChanged("VoterID");
                }
            }
        }
        public string VoterIP
        {
            get
            {
                return _voterIP;
            }
            set 
            {
                if (_voterIP != value)
                {
                    _voterIP = value;
                    this.PropertyHasChanged("VoterIP");
                }
            }
        }
        /// <summary>
        /// E9PollsFactory sums this value across rows rather than counting rows, so one row can
        /// stand for many votes.
        /// </summary>
        public long TotalVotes
        {
            get
            {
                return _totalVotes;
            }
            set 
            {
                if (_totalVotes != value)
                {
                    _totalVotes = value;
                    this.PropertyHasChanged("TotalVotes");
                }
            }
        }
        public DateTime UpdateDate
        {
            get
            {
                return _updateDate;
            }
            set 
            {
                // DateTime inequality compares ticks only, so two dates with the same ticks but a
                // different Kind count as equal and raise nothing.
                if (_updateDate != value)
                {
                    _updateDate = value;
                    this.PropertyHasChanged("UpdateDate");
                }
            }
        }
        #endregion //Public Properties
        /// <summary>
        /// Member names match the property names exactly; the shown factories and data classes turn
        /// such enum members into column names with ToString, so renaming a member changes the
        /// field name that reaches the data layer.
        /// </summary>
        public enum E9PollResultsFields
        {
            ID,
            MessageID,
            CampaignID,
            AttemptID,
            DataSourceID,
            PollID,
            PollOptionID,
            VoterID,
            VoterIP,
            TotalVotes,
            UpdateDate
        }
        /// <summary>
        /// Registers eleven rules, one per property, in the same order as E9PollResultsFields; the
        /// two string arguments are identical for every rule.
        /// </summary>
        internal override void AddValidationRules()
        {
            this.ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("ID", "ID"));
            this.ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("MessageID", "MessageID"));
            this.ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("CampaignID", "CampaignID"));
            this.ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("AttemptID", "AttemptID"));
            this.ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("DataSourceID", "DataSourceID"));
            this.ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("PollID", "PollID"));
            this.ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("PollOptionID", "PollOptionID"));
            this.ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("VoterID", "VoterID"));
            this.ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("VoterIP", "VoterIP"));
            this.ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("TotalVotes", "TotalVotes"));
            this.ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("UpdateDate", "UpdateDate"));
        }

        /// <summary>
        /// Leaves every field at its default; no setter runs, so construction records no property
        /// change.
        /// </summary>
        public E9PollResults()
        { }
    }
}
