using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
	/// <summary>
	/// Busines layer object or mapping for the table E9CampaignSenderAccountsEmail
	/// </summary>
	public class E9CampaignSenderAccountsEmail :
#pragma warning disable 1591
        BusinessObjectBase 
#pragma warning restore 1591
    {
		#region Private data members
        /// <summary>
        /// Holds the row key; the data layer pattern in this model sets it from the insert result
        /// rather than from callers, so a new object keeps 0 until it is saved.
        /// </summary>
        private long _iD;
        private long _campaignID;
        private long _attemptID;
        /// <summary>
        /// Links one attempt of a campaign to one e-mail sender account; one row exists per account
        /// used by that attempt.
        /// </summary>
        private long _senderAccountsEmailID;
        #endregion
        #region Public Properties
        /// <summary>
        /// Mapping property for field ID
        /// </summary>
        public long ID
        {
           get { return _iD; }
           set 
           {
               // The equality check means PropertyHasChanged fires only on a real change, so
               // assigning the same value leaves the object's change state untouched.
               if (_iD!= value)
               {
                 _iD=value;
                 // The name passed here must match the property name exactly, since validation
                 // rules are registered under the same strings.
                 PropertyHasChanged("ID");
               }
            }
        }
        /// <summary>
        /// Mapping property for field CampaignID
        /// </summary>
        public long CampaignID
        {
           get { return _campaignID; }
           set 
           {
               if (_campaignID!= value)
               {
                 _campaignID=value;
                 PropertyHasChanged("CampaignID");
               }
            }
        }
        /// <summary>
        /// Mapping property for field AttemptID
        /// </summary>
        public long AttemptID
        {
           get { return _attemptID; }
           set 
           {
               if (_attemptID!= value)
               {
                 _attemptID=value;
                 PropertyHasChanged("AttemptID");
               }
            }
        }
        /// <summary>
        /// Mapping property for field SenderAccountsEmailID
        /// </summary>
        public long SenderAccountsEmailID
        {
           get { return _senderAccountsEmailID; }
           set 
           {
               if (_senderAccountsEmailID!= value)
               {
                 _senderAccountsEmailID=value;
                 PropertyHasChanged("SenderAccountsEmailID");
               }
            }
        }
        #endregion
        #region Data Access Methods
        /// <summary>
        /// Add control valiadation rules for the business object
        /// </summary>
        internal override void AddValidationRules()
        {
			#region AddValidationRules Body
			// ID should not be empty
			ValidationRules.AddRules(
                 new ValidateRuleNotNull("ID", "ID"));
			
			// CampaignID should not be empty
			ValidationRules.AddRules(
                 new ValidateRuleNotNull("CampaignID", "CampaignID"));
			
			// AttemptID should not be empty
			ValidationRules.AddRules(
                 new ValidateRuleNotNull("AttemptID", "AttemptID"));
			
			// SenderAccountsEmailID should not be empty
			ValidationRules.AddRules(
                 new ValidateRuleNotNull("SenderAccountsEmailID", "SenderAccountsEmailID"));
			#endregion
        }
        #endregion  
	    #region Constructors
		/// <summary>
		/// Fields stay at 0 until set; the not-null rules cannot catch a 0 because a long is never
		/// null.
		/// </summary>
		public E9CampaignSenderAccountsEmail() { }
		#endregion	
		#region E9CampaignSenderAccountsEmailFields enum
        /// <summary>
        /// Member names double as column names, so renaming a member breaks any code that looks up
        /// columns by these names.
        /// </summary>
        public enum E9CampaignSenderAccountsEmailFields
        {
            /// <summary>
            /// Enumeration for field ID
            /// </summary>
            ID,
            /// <summary>
            /// Enumeration for field CampaignID
            /// </summary>
            CampaignID,
            /// <summary>
            /// Enumeration for field AttemptID
            /// </summary>
            AttemptID,
            /// <summary>
            /// Enumeration for field SenderAccountsEmailID
            /// </summary>
            SenderAccountsEmailID
        }
        #endregion
    }
}
