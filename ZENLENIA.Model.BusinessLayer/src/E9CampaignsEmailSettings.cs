using System.Data.SQLite;

using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Business object for campaign email settings.
    /// </summary>
    public class E9CampaignsEmailSettings : BusinessObjectBase
    {
        #region Enums

        /// <summary>
        /// Names of the fields in the presentation.
        /// </summary>
        public enum E9CampaignsEmailSettingsFields
        {
            /// <summary>
            /// Represent the field 'ID' in the presentation.
            /// </summary>
            ID,
            /// <summary>
            /// Represent the field 'CampaignID' in the presentation.
            /// </summary>
            CampaignID,
            /// <summary>
            /// Represent the field 'AttemptID' in the presentation.
            /// </summary>
            AttemptID,
            /// <summary>
            /// Represent the field 'ComposedEmailID' in the presentation.
            /// </summary>
            ComposedEmailID,
            /// <summary>
            /// Represent the field 'DoBatching' in the presentation.
            /// </summary>
            DoBatching,
            /// <summary>
            /// Represent the field 'MajorBatchSize' in the presentation.
            /// </summary>
            MajorBatchSize,
            /// <summary>
            /// Represent the field 'MinorBatchSize' in the presentation.
            /// </summary>
            MinorBatchSize,
            /// <summary>
            /// Represent the field 'MajBatchDelay' in the presentation.
            /// </summary>
            MajBatchDelay,
            /// <summary>
            /// Represent the field 'MinBatchDelay' in the presentation.
            /// </summary>
            MinBatchDelay,
            /// <summary>
            /// Represent the field 'SendingDelay' in the presentation.
            /// </summary>
            SendingDelay,
            /// <summary>
            /// Represent the field 'ResendFailedEmails' in the presentation.
            /// </summary>
            ResendFailedEmails,
            /// <summary>
            /// Represent the field 'SMTPTimeOut' in the presentation.
            /// </summary>
            SMTPTimeOut,
            /// <summary>
            /// Represent the field 'SMTPConnLimit' in the presentation.
            /// </summary>
            SMTPConnLimit,
            /// <summary>
            /// Represent the field 'DoAuthentication' in the presentation.
            /// </summary>
            DoAuthentication,
            /// <summary>
            /// Represent the field 'UseSSL' in the presentation.
            /// </summary>
            UseSSL,
            /// <summary>
            /// Represent the field 'POP3DeleteAfterProcessing' in the presentation.
            /// </summary>
            POP3DeleteAfterProcessing,
            /// <summary>
            /// Represent the field 'POP3DeleteUnrelatedEmails' in the presentation.
            /// </summary>
            POP3DeleteUnrelatedEmails,
            /// <summary>
            /// Represent the field 'POP3DontStartWhenSendInprocess' in the presentation.
            /// </summary>
            POP3DontStartWhenSendInprocess,
            /// <summary>
            /// Represent the field 'POP3ProcessingType' in the presentation.
            /// </summary>
            POP3ProcessingType,
            /// <summary>
            /// Represent the field 'POP3DeletingBatchSize' in the presentation.
            /// </summary>
            POP3DeletingBatchSize,
            /// <summary>
            /// Represent the field 'POP3InboxQueryDelay' in the presentation.
            /// </summary>
            POP3InboxQueryDelay,
            /// <summary>
            /// Represent the field 'POP3ProcessingInboxLimit' in the presentation.
            /// </summary>
            POP3ProcessingInboxLimit,
            /// <summary>
            /// Represent the field 'SendToAltEmail' in the presentation.
            /// </summary>
            SendToAltEmail

        }



        #endregion Enums

        #region Fields
        /// <summary>
        /// Holds the value of the 'ID' field.
        /// </summary>
        private long _iD;
        /// <summary>
        /// Holds the value of the 'CampaignID' field.
        /// </summary>
        private long _campaignID;
        /// <summary>
        /// Holds the value of the 'AttemptID' field.
        /// </summary>
        private long _attemptID;
        /// <summary>
        /// Holds the value of the 'ComposedEmailID' field.
        /// </summary>
        private long _composedEmailID;
        /// <summary>
        /// Holds the value of the 'DoBatching' field.
        /// </summary>
        private bool _doBatching;
        /// <summary>
        /// Holds the value of the 'MajorBatchSize' field.
        /// </summary>
        private long _majorBatchSize;
        /// <summary>
        /// Holds the value of the 'MinorBatchSize' field.
        /// </summary>
        private long _minorBatchSize;
        /// <summary>
        /// Holds the value of the 'MajBatchDelay' field.
        /// </summary>
        private int _majBatchDelay;
        /// <summary>
        /// Holds the value of the 'MinBatchDelay' field.
        /// </summary>
        private int _minBatchDelay;
        /// <summary>
        /// Holds the value of the 'SendingDelay' field.
        /// </summary>
        private int _sendingDelay;
        /// <summary>
        /// Holds the value of the 'ResendFailedEmails' field.
        /// </summary>
        private byte _resendFailedEmails;
        /// <summary>
        /// Holds the value of the 'SMTPTimeOut' field.
        /// </summary>
        private int _sMTPTimeOut;
        /// <summary>
        /// Holds the value of the 'SMTPConnLimit' field.
        /// </summary>
        private int _sMTPConnLimit;
        /// <summary>
        /// Holds the value of the 'DoAuthentication' field.
        /// </summary>
        private bool _doAuthentication;
        /// <summary>
        /// Holds the value of the 'UseSSL' field.
        /// </summary>
        private bool _useSSL;
        /// <summary>
        /// Holds the value of the 'POP3DeleteAfterProcessing' field.
        /// </summary>
        private bool _pOP3DeleteAfterProcessing;
        /// <summary>
        /// Holds the value of the 'POP3DeleteUnrelatedEmails' field.
        /// </summary>
        private bool _pOP3DeleteUnrelatedEmails;
        /// <summary>
        /// Holds the value of the 'POP3DontStartWhenSendInprocess' field.
        /// </summary>
        private bool _pOP3DontStartWhenSendInprocess;
        /// <summary>
        /// Holds the value of the 'POP3ProcessingType' field.
        /// </summary>
        private Common.Enums.Pop3Processing _pOP3ProcessingType;
        /// <summary>
        /// Holds the value of the 'POP3DeletingBatchSize' field.
        /// </summary>
        private int _pOP3DeletingBatchSize;
        /// <summary>
        /// Holds the value of the 'POP3InboxQueryDelay' field.
        /// </summary>
        private int _pOP3InboxQueryDelay;
        /// <summary>
        /// Holds the value of the 'POP3ProcessingInboxLimit' field.
        /// </summary>
        private int _pOP3ProcessingInboxLimit;
        /// <summary>
        /// Holds the value of the 'SendToAltEmail' field.
        /// </summary>
        private bool _sendToAltEmail;

        #endregion Fields

        #region Properties
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_ID' in the database. 
        /// </summary>
        public long ID
        {
            get
            {
                return _iD;
            }
            set
            {
                if (this._iD != value)
                {
                    _iD = value;
                    // Every setter follows this pattern: the value is compared first, and
                    // PropertyHasChanged runs only when it differs.
                    PropertyHasChanged("ID");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_CampaignID' in the database. 
        /// </summary>
        public long CampaignID
        {
            get
            {
                return _campaignID;
            }
            set
            {
                if (this._campaignID != value)
                {
                    _campaignID = value;
                    PropertyHasChanged("CampaignID");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_AttemptID' in the database. 
        /// </summary>
        public long AttemptID
        {
            get
            {
                return _attemptID;
            }
            set
            {
                if (this._attemptID != value)
                {
                    _attemptID = value;
                    PropertyHasChanged("AttemptID");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_ComposedEmailID' in the database. 
        /// </summary>
        public long ComposedEmailID
        {
            get
            {
                return _composedEmailID;
            }
            set
            {
                if (this._composedEmailID != value)
                {
                    _composedEmailID = value;
                    PropertyHasChanged("ComposedEmailID");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_DoBatching' in the database. 
        /// </summary>
        public bool DoBatching
        {
            get
            {
                return _doBatching;
            }
            set
            {
                if (this._doBatching != value)
                {
                    _doBatching = value;
                    PropertyHasChanged("DoBatching");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_MajorBatchSize' in the database. 
        /// </summary>
        public long MajorBatchSize
        {
            get
            {
                return _majorBatchSize;
            }
            set
            {
                if (this._majorBatchSize != value)
                {
                    _majorBatchSize = value;
                    // MajorBatchSize and MinorBatchSize are long, while the delay and limit fields
                    // are int; the data layer has to read and write matching types.
                    PropertyHasChanged("MajorBatchSize");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_MinorBatchSize' in the database. 
        /// </summary>
        public long MinorBatchSize
        {
            get
            {
                return _minorBatchSize;
            }
            set
            {
                if (this._minorBatchSize != value)
                {
                    _minorBatchSize = value;
                    PropertyHasChanged("MinorBatchSize");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_MajBatchDelay' in the database. 
        /// </summary>
        public int MajBatchDelay
        {
            get
            {
                return _majBatchDelay;
            }
            set
            {
                if (this._majBatchDelay != value)
                {
                    _majBatchDelay = value;
                    PropertyHasChanged("MajBatchDelay");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_MinBatchDelay' in the database. 
        /// </summary>
        public int MinBatchDelay
        {
            get
            {
                return _minBatchDelay;
            }
            set
            {
                if (this._minBatchDelay != value)
                {
                    _minBatchDelay = value;
                    PropertyHasChanged("MinBatchDelay");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_SendingDelay' in the database. 
        /// </summary>
        public int SendingDelay
        {
            get
            {
                return _sendingDelay;
            }
            set
            {
                if (this._sendingDelay != value)
                {
                    _sendingDelay = value;
                    PropertyHasChanged("SendingDelay");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_ResendFailedEmails' in the database. 
        /// </summary>
        public byte ResendFailedEmails
        {
            get
            {
                return _resendFailedEmails;
            }
            set
            {
                if (this._resendFailedEmails != value)
                {
                    _resendFailedEmails = value;
                    // ResendFailedEmails is a byte, so its values are limited to 0 to 255.
                    PropertyHasChanged("ResendFailedEmails");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_SMTPTimeOut' in the database. 
        /// </summary>
        public int SMTPTimeOut
        {
            get
            {
                return _sMTPTimeOut;
            }
            set
            {
                if (this._sMTPTimeOut != value)
                {
                    _sMTPTimeOut = value;
                    PropertyHasChanged("SMTPTimeOut");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_SMTPConnLimit' in the database. 
        /// </summary>
        public int SMTPConnLimit
        {
            get
            {
                return _sMTPConnLimit;
            }
            set
            {
                if (this._sMTPConnLimit != value)
                {
                    _sMTPConnLimit = value;
                    PropertyHasChanged("SMTPConnLimit");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_DoAuthentication' in the database. 
        /// </summary>
        public bool DoAuthentication
        {
            get
            {
                return _doAuthentication;
            }
            set
            {
                if (this._doAuthentication != value)
                {
                    _doAuthentication = value;
                    PropertyHasChanged("DoAuthentication");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_UseSSL' in the database. 
        /// </summary>
        public bool UseSSL
        {
            get
            {
                return _useSSL;
            }
            set
            {
                if (this._useSSL != value)
                {
                    _useSSL = value;
                    PropertyHasChanged("UseSSL");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_POP3DeleteAfterProcessing' in the database. 
        /// </summary>
        public bool POP3DeleteAfterProcessing
        {
            get
            {
                return _pOP3DeleteAfterProcessing;
            }
            set
            {
                if (this._pOP3DeleteAfterProcessing != value)
                {
                    _pOP3DeleteAfterProcessing = value;
                    PropertyHasChanged("POP3DeleteAfterProcessing");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_POP3DeleteUnrelatedEmails' in the database. 
        /// </summary>
        public bool POP3DeleteUnrelatedEmails
        {
            get
            {
                return _pOP3DeleteUnrelatedEmails;
            }
            set
            {
                if (this._pOP3DeleteUnrelatedEmails != value)
                {
                    _pOP3DeleteUnrelatedEmails = value;
                    PropertyHasChanged("POP3DeleteUnrelatedEmails");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_POP3DontStartWhenSendInprocess' in the database. 
        /// </summary>
        public bool POP3DontStartWhenSendInprocess
        {
            get
            {
                return _pOP3DontStartWhenSendInprocess;
            }
            set
            {
                if (this._pOP3DontStartWhenSendInprocess != value)
                {
                    _pOP3DontStartWhenSendInprocess = value;
                    PropertyHasChanged("POP3DontStartWhenSendInprocess");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_POP3ProcessingType' in the database. 
        /// </summary>
        public Common.Enums.Pop3Processing POP3ProcessingType
        {
            get
            {
                return _pOP3ProcessingType;
            }
            set
            {
                if (this._pOP3ProcessingType != value)
                {
                    _pOP3ProcessingType = value;
                    // Comparing enums compares their underlying values, so a numeric value read
                    // from the database that has no named member is still stored.
                    PropertyHasChanged("POP3ProcessingType");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_POP3DeletingBatchSize' in the database. 
        /// </summary>
        public int POP3DeletingBatchSize
        {
            get
            {
                return _pOP3DeletingBatchSize;
            }
            set
            {
                if (this._pOP3DeletingBatchSize != value)
                {
                    _pOP3DeletingBatchSize = value;
                    PropertyHasChanged("POP3DeletingBatchSize");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_POP3InboxQueryDelay' in the database. 
        /// </summary>
        public int POP3InboxQueryDelay
        {
            get
            {
                return _pOP3InboxQueryDelay;
            }
            set
            {
                if (this._pOP3InboxQueryDelay != value)
                {
                    _pOP3InboxQueryDelay = value;
                    PropertyHasChanged("POP3InboxQueryDelay");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_POP3ProcessingInboxLimit' in the database. 
        /// </summary>
        public int POP3ProcessingInboxLimit
        {
            get
            {
                return _pOP3ProcessingInboxLimit;
            }
            set
            {
                if (this._pOP3ProcessingInboxLimit != value)
                {
                    _pOP3ProcessingInboxLimit = value;
                    PropertyHasChanged("POP3ProcessingInboxLimit");
                }
            }
        }
        /// <summary>
        /// Represent field 'CampaignsEmailSettings_SendToAltEmail' in the database. 
        /// </summary>
        public bool SendToAltEmail
        {
            get
            {
                return _sendToAltEmail;
            }
            set
            {
                if (this._sendToAltEmail != value)
                {
                    _sendToAltEmail = value;
                    PropertyHasChanged("SendToAltEmail");
                }
            }
        }

        #endregion Properties


        #region Validation Rules

        /// <summary>
        /// Every field of this class is a value type, so none of these NotNull rules can ever fail;
        /// no size, delay or limit field has a range check, and zero or negative values pass
        /// validation.
        /// </summary>
        internal override void AddValidationRules()
        {
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("ID", "ID"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("CampaignID", "CampaignID"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("AttemptID", "AttemptID"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("ComposedEmailID", "ComposedEmailID"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("DoBatching", "DoBatching"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("MajorBatchSize", "MajorBatchSize"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("MinorBatchSize", "MinorBatchSize"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("MajBatchDelay", "MajBatchDelay"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("MinBatchDelay", "MinBatchDelay"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("SendingDelay", "SendingDelay"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("ResendFailedEmails", "ResendFailedEmails"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("SMTPTimeOut", "SMTPTimeOut"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("SMTPConnLimit", "SMTPConnLimit"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("DoAuthentication", "DoAuthentication"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("UseSSL", "UseSSL"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("POP3DeleteAfterProcessing", "POP3DeleteAfterProcessing"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("POP3DeleteUnrelatedEmails", "POP3DeleteUnrelatedEmails"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("POP3DontStartWhenSendInprocess", "POP3DontStartWhenSendInprocess"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("POP3ProcessingType", "POP3ProcessingType"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("POP3DeletingBatchSize", "POP3DeletingBatchSize"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("POP3InboxQueryDelay", "POP3InboxQueryDelay"));
            // Because no rule bounds the POP3 batch size, inbox delay or inbox limit, callers must
            // check their ranges themselves.
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("POP3ProcessingInboxLimit", "POP3ProcessingInboxLimit"));
            ValidationRules.AddRules(new global::ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("SendToAltEmail", "SendToAltEmail"));
        }
        #endregion Validation rules
    }
}
