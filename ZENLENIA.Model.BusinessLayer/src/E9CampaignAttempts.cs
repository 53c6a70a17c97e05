/*
 * Holds one E9CampaignAttempts record as a change-tracked business object. Each property setter
 * stores the new value and calls PropertyHasChanged with the property's name, but only when the
 * value actually differs, so assigning the same value raises nothing. AddValidationRules registers
 * not-null rules for every field except EndDate.
 */
using ZENLENIA.Model.BusinessLayer.DataLayer;
using ZENLENIA.Model.BusinessLayer;
using ZENLENIA.Model.BusinessLayer.Validation;
using System;
using Common;
using Common.Enums;
namespace ZENLENIA.Model.BusinessLayer
{
	public class E9CampaignAttempts : BusinessObjectBase // `Auto Generated
	{
        #region Field Region
		/// <summary>
		/// Member names match the property names one for one.
		/// </summary>
		public enum E9CampaignAttemptsFields
		{
			ID,
			CampaignID,
			AttemptNo,
			StartDate,
			EndDate,
			Status,
		}
        private long _iD = 0; // `Auto Generated
        private long _campaignID = 0; // `Auto Generated
        private int _attemptNo = 0; // `Auto Generated
        /// <summary>
        /// Starts at DateTime.MinValue rather than at a real date.
        /// </summary>
        private DateTime _startDate = DateTime.MinValue; // `Auto Generated
        /// <summary>
        /// The only nullable field; two nulls compare equal, so setting null on a null EndDate
        /// raises no change.
        /// </summary>
        private DateTime? _endDate = null; // `Auto Generated
        /// <summary>
        /// Starts at the zero value of CampaignStatus until it is set.
        /// </summary>
        private CampaignStatus _status; // `Auto Generated

        #endregion Field Region
        #region Property Region
		public long ID
		{
			get
			{
			    return _iD;
			}
			set
			{
				// This guard makes PropertyHasChanged fire only on a real change; every setter
				// below follows the same pattern.
				if (_iD != value)
				{
					_iD = value;
					PropertyHasChanged("ID"); // `Auto Generated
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
					PropertyHasChanged("CampaignID"); // `Auto Generated
				}
			}
		}
		public int AttemptNo
		{
			get
			{
			    return _attemptNo;
			}
			set
			{
				if (_attemptNo != value)
				{
					_attemptNo = value;
					PropertyHasChanged("AttemptNo"); // `Auto Generated
				}
			}
		}
		public DateTime StartDate
		{
			get
			{
			    return _startDate;
			}
			set
			{
				if (_startDate != value)
				{
					_startDate = value;
					PropertyHasChanged("StartDate"); // `Auto Generated
				}
			}
		}
		public DateTime? EndDate
		{
			get
			{
			    return _endDate;
			}
			set
			{
				if (_endDate != value)
				{
					_endDate = value;
					PropertyHasChanged("EndDate"); // `Auto Generated
				}
			}
		}
		public CampaignStatus Status
		{
			get
			{
			    return _status;
			}
			set
			{
				if (_status != value)
				{
					_status = value;
					PropertyHasChanged("Status"); // `Auto Generated
				}
			}
		}
        #endregion Property Region
        #region ValidationRules Region

        /// <summary>
        /// EndDate is left without a rule, in line with its nullable type.
        /// </summary>
        internal override void AddValidationRules()
        {
			ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID")); // `Auto Generated
			ValidationRules.AddRules(new ValidateRuleNotNull("CampaignID", "CampaignID")); // `Auto Generated
			ValidationRules.AddRules(new ValidateRuleNotNull("AttemptNo", "AttemptNo")); // `Auto Generated
			ValidationRules.AddRules(new ValidateRuleNotNull("StartDate", "StartDate")); // `Auto Generated
			ValidationRules.AddRules(new ValidateRuleNotNull("Status", "Status")); // `Auto Generated
        }

        #endregion ValidationRules
		
    }

}
