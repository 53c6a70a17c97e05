/*
 * A schedule entry that ties a campaign, an attempt and a message to a planned start date, an
 * actual start date and an AutoCampaignStatus. Each property setter stores the value and calls
 * PropertyHasChanged only when the value actually differs, so assigning the same value twice has
 * no effect. AddValidationRules registers the checks that the base class uses for validation.
 */
using System;

using ZENLENIA.Model.BusinessLayer.Validation;
using Common.Enums;


namespace ZENLENIA.Model.BusinessLayer
{
    public class E9CampaignSchedule : BusinessObjectBase
    {
        #region Enums
        /// <summary>
        /// The enum has one member for each property, seven in all, named like the properties.
        /// </summary>
        public enum E9CampaignScheduleFields {ID,CampaignID, AttemptID, MessageID, StartDate,ActualStartDate, Status}
        #endregion

        #region Fields
        /// <summary>
        /// All seven fields are value types, so a new instance starts with zero IDs,
        /// DateTime.MinValue dates and the status enum's zero value.
        /// </summary>
        private long _iD;private long _campaignID;private long _attemptID;private long _messageID;private DateTime _startDate;private DateTime _actualStartDate;private AutoCampaignStatus _status;
        #endregion

        #region Properties
        public long ID
        {
            get { return _iD; }
            // The equality check stops a change from being reported when the value assigned is
            // already the stored one.
            set { if (_iD != value) { _iD = value;  PropertyHasChanged("ID"); } }
        }

        public long CampaignID
        {
            get { return _campaignID; }
            set { if (_campaignID != value) { _campaignID = value;  PropertyHasChanged("CampaignID"); } }
        }

        public long AttemptID
        {
            get { return _attemptID; }
            set { if (_attemptID != value) { _attemptID = value;  PropertyHasChanged("AttemptID"); } }
        }

        public long MessageID
        {
            get { return _messageID; }
            set { if (_messageID != value) { _messageID = value;  PropertyHasChanged("MessageID"); } }
        }

        public DateTime StartDate
        {
            get { return _startDate; }
            set { if (_startDate != value) { _startDate = value;  PropertyHasChanged("StartDate"); } }
        }

        public DateTime ActualStartDate
        {
            get { return _actualStartDate; }
            set { if (_actualStartDate != value) { _actualStartDate = value;  PropertyHasChanged("ActualStartDate"); } }
        }

        public AutoCampaignStatus Status
        {
            get { return _status; }
            set { if (_status != value) { _status = value;  PropertyHasChanged("_status"); } }
        }


        #endregion

        #region Validation
        /// <summary>
        /// Registers a not-null rule for each of the seven properties, naming the property twice in
        /// each rule. All of the backing values are value types, so none of them can hold null.
        /// </summary>
        internal override void AddValidationRules()
        {
            ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID"));

            ValidationRules.AddRules(new ValidateRuleNotNull("CampaignID", "CampaignID"));

            ValidationRules.AddRules(new ValidateRuleNotNull("AttemptID", "AttemptID"));

            ValidationRules.AddRules(new ValidateRuleNotNull("MessageID", "MessageID"));

            ValidationRules.AddRules(new ValidateRuleNotNull("StartDate", "StartDate"));

            ValidationRules.AddRules(new ValidateRuleNotNull("ActualStartDate", "ActualStartDate"));

            ValidationRules.AddRules(new ValidateRuleNotNull("Status", "Status"));

        }
        #endregion
    }
}
