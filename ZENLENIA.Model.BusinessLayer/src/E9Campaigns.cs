using System;
using System.Data.SQLite;

using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Business object for campaigns.
    /// </summary>
    public class E9Campaigns : BusinessObjectBase
    {
        #region Enums

        /// <summary>
        /// Names of the fields in the presentation.
        /// </summary>
        public enum E9CampaignsFields
        {
            /// <summary>
            /// Represent the field 'ID' in the presentation.
            /// </summary>
            ID,
            /// <summary>
            /// Represent the field 'GroupID' in the presentation.
            /// </summary>
            GroupID,
            /// <summary>
            /// Represent the field 'Name' in the presentation.
            /// </summary>
            Name,
            /// <summary>
            /// Represent the field 'Description' in the presentation.
            /// </summary>
            Description,
            /// <summary>
            /// Represent the field 'Type' in the presentation.
            /// </summary>
            Type,
            /// <summary>
            /// Represent the field 'Auto' in the presentation.
            /// </summary>
            Auto,
            /// <summary>
            /// Represent the field 'AutoRepeat' in the presentation.
            /// </summary>
            AutoRepeat,
            /// <summary>
            /// Represent the field 'AutoDurationType' in the presentation.
            /// </summary>
            AutoDurationType,
            /// <summary>
            /// Represent the field 'AutoDurationValues' in the presentation.
            /// </summary>
            AutoDurationValues,
            /// <summary>
            /// Represent the field 'AutoReminder' in the presentation.
            /// </summary>
            AutoReminder,
            /// <summary>
            /// Represent the field 'AutoShowProgress' in the presentation.
            /// </summary>
            AutoShowProgress,
            /// <summary>
            /// Represent the field 'AutoStartDate' in the presentation.
            /// </summary>
            AutoStartDate,
            /// <summary>
            /// Represent the field 'AutoLastDate' in the presentation.
            /// </summary>
            AutoLastDate,
            /// <summary>
            /// Represent the field 'Status' in the presentation.
            /// </summary>
            Status,
            /// <summary>
            /// Represent the field 'SubmitDate' in the presentation.
            /// </summary>
            SubmitDate,
            /// <summary>
            /// Represent the field 'UpdateDate' in the presentation.
            /// </summary>
            UpdateDate,
            /// <summary>
            /// Represent the field 'DeleteDate' in the presentation.
            /// </summary>
            DeleteDate,
            /// <summary>
            /// Represent the field 'Deleted' in the presentation.
            /// </summary>
            Deleted

        }



        #endregion Enums

        #region Fields
        /// <summary>
        /// Holds the value of the 'ID' field.
        /// </summary>
        private long _iD;
        /// <summary>
        /// Holds the value of the 'GroupID' field.
        /// </summary>
        private long _groupID;
        /// <summary>
        /// Holds the value of the 'Name' field.
        /// </summary>
        private string _name;
        /// <summary>
        /// Holds the value of the 'Description' field.
        /// </summary>
        private string _description;
        /// <summary>
        /// Holds the value of the 'Type' field.
        /// </summary>
        private Common.Enums.CampaignType _type;
        /// <summary>
        /// Holds the value of the 'Auto' field.
        /// </summary>
        private bool _auto;
        /// <summary>
        /// Holds the value of the 'AutoRepeat' field.
        /// </summary>
        private bool _autoRepeat;
        /// <summary>
        /// Holds the value of the 'AutoDurationType' field.
        /// </summary>
        private Common.Enums.AutoCampaignDurationType _autoDurationType;
        /// <summary>
        /// Holds the value of the 'AutoDurationValues' field.
        /// </summary>
        private string _autoDurationValues;
        /// <summary>
        /// Holds the value of the 'AutoReminder' field.
        /// </summary>
        private bool _autoReminder;
        /// <summary>
        /// Holds the value of the 'AutoShowProgress' field.
        /// </summary>
        private bool _autoShowProgress;
        /// <summary>
        /// Holds the value of the 'AutoStartDate' field.
        /// </summary>
        private DateTime _autoStartDate = DateTime.Now;
        /// <summary>
        /// Holds the value of the 'AutoLastDate' field.
        /// </summary>
        private DateTime _autoLastDate = DateTime.Now;
        /// <summary>
        /// Holds the value of the 'Status' field.
        /// </summary>
        private Common.Enums.CampaignStatus _status;
        /// <summary>
        /// Holds the value of the 'SubmitDate' field.
        /// </summary>
        private DateTime _submitDate;
        /// <summary>
        /// Holds the value of the 'UpdateDate' field.
        /// </summary>
        private DateTime? _updateDate;
        /// <summary>
        /// Holds the value of the 'DeleteDate' field.
        /// </summary>
        private DateTime? _deleteDate;
        /// <summary>
        /// Holds the value of the 'Deleted' field.
        /// </summary>
        private bool _deleted;

        #endregion Fields

        #region Properties
        /// <summary>
        /// Represent field 'E9_Campaigns_ID' in the database. 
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
                    PropertyHasChanged("ID");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_GroupID' in the database. 
        /// </summary>
        public long GroupID
        {
            get
            {
                return _groupID;
            }
            set
            {
                if (this._groupID != value)
                {
                    _groupID = value;
                    PropertyHasChanged("GroupID");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_Name' in the database. 
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (this._name != value)
                {
                    _name = value;
                    PropertyHasChanged("Name");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_Description' in the database. 
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (this._description != value)
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_Type' in the database. 
        /// </summary>
        public Common.Enums.CampaignType Type
        {
            get
            {
                return _type;
            }
            set
            {
                if (this._type != value)
                {
                    _type = value;
                    PropertyHasChanged("Type");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_Auto' in the database. 
        /// </summary>
        public bool Auto
        {
            get
            {
                return _auto;
            }
            set
            {
                if (this._auto != value)
                {
                    _auto = value;
                    PropertyHasChanged("Auto");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_AutoRepeat' in the database. 
        /// </summary>
        public bool AutoRepeat
        {
            get
            {
                return _autoRepeat;
            }
            set
            {
                if (this._autoRepeat != value)
                {
                    _autoRepeat = value;
                    PropertyHasChanged("AutoRepeat");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_AutoDurationType' in the database. 
        /// </summary>
        public Common.Enums.AutoCampaignDurationType AutoDurationType
        {
            get
            {
                return _autoDurationType;
            }
            set
            {
                if (this._autoDurationType != value)
                {
                    _autoDurationType = value;
                    PropertyHasChanged("AutoDurationType");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_AutoDurationValues' in the database. 
        /// </summary>
        public string AutoDurationValues
        {
            get
            {
                return _autoDurationValues;
            }
            set
            {
                if (this._autoDurationValues != value)
                {
                    _autoDurationValues = value;
                    PropertyHasChanged("AutoDurationValues");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_AutoReminder' in the database. 
        /// </summary>
        public bool AutoReminder
        {
            get
            {
                return _autoReminder;
            }
            set
            {
                if (this._autoReminder != value)
                {
                    _autoReminder = value;
                    PropertyHasChanged("AutoReminder");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_AutoShowProgress' in the database. 
        /// </summary>
        public bool AutoShowProgress
        {
            get
            {
                return _autoShowProgress;
            }
            set
            {
                if (this._autoShowProgress != value)
                {
                    _autoShowProgress = value;
                    PropertyHasChanged("AutoShowProgress");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_AutoStartDate' in the database. 
        /// </summary>
        public DateTime AutoStartDate
        {
            get
            {
                return _autoStartDate;
            }
            set
            {
                if (this._autoStartDate != value)
                {
                    _autoStartDate = value;
                    PropertyHasChanged("AutoStartDate");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_AutoLastDate' in the database. 
        /// </summary>
        public DateTime AutoLastDate
        {
            get
            {
                return _autoLastDate;
            }
            set
            {
                if (this._autoLastDate != value)
                {
                    _autoLastDate = value;
                    PropertyHasChanged("AutoLastDate");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_Status' in the database. 
        /// </summary>
        public Common.Enums.CampaignStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                if (this._status != value)
                {
                    _status = value;
                    PropertyHasChanged("Status");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_SubmitDate' in the database. 
        /// </summary>
        public DateTime SubmitDate
        {
            get
            {
                return _submitDate;
            }
            set
            {
                if (this._submitDate != value)
                {
                    _submitDate = value;
                    PropertyHasChanged("SubmitDate");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_UpdateDate' in the database. 
        /// </summary>
        public DateTime? UpdateDate
        {
            get
            {
                return _updateDate;
            }
            set
            {
                if (this._updateDate != value)
                {
                    _updateDate = value;
                    // UpdateDate and DeleteDate are nullable, and they are not validated at all.
                    PropertyHasChanged("UpdateDate");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_DeleteDate' in the database. 
        /// </summary>
        public DateTime? DeleteDate
        {
            get
            {
                return _deleteDate;
            }
            set
            {
                if (this._deleteDate != value)
                {
                    _deleteDate = value;
                    PropertyHasChanged("DeleteDate");
                }
            }
        }
        /// <summary>
        /// Represent field 'E9_Campaigns_Deleted' in the database. 
        /// </summary>
        public bool Deleted
        {
            get
            {
                return _deleted;
            }
            set
            {
                if (this._deleted != value)
                {
                    _deleted = value;
                    PropertyHasChanged("Deleted");
                }
            }
        }

        #endregion Properties


        #region Validation Rules

        /// <summary>
        /// Only the string fields can fail validation here; rules on the value-type and enum fields
        /// always pass.
        /// </summary>
        internal override void AddValidationRules()
        {
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("ID", "ID"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("GroupID", "GroupID"));

            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Name", "Name"));
            // Name is the only field that must not be empty, in addition to being non-null, and it
            // is limited to 250 characters.
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleStringRequired("Name", "Name"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleStringMaxLength("Name", "Name", 250));
            // Description and AutoDurationValues must be non-null but may be empty; a new object
            // with neither set is invalid.
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Description", "Description"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleStringMaxLength("Description", "Description", int.MaxValue));

            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Type", "Type"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Auto", "Auto"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("AutoRepeat", "AutoRepeat"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("AutoDurationType", "AutoDurationType"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("AutoDurationValues", "AutoDurationValues"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleStringMaxLength("AutoDurationValues", "AutoDurationValues", int.MaxValue));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("AutoReminder", "AutoReminder"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("AutoShowProgress", "AutoShowProgress"));
            // AutoStartDate and AutoLastDate start at the creation time, while SubmitDate starts
            // at DateTime.MinValue, and NotNull accepts that value.
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("AutoStartDate", "AutoStartDate"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("AutoLastDate", "AutoLastDate"));

            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Status", "Status"));
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("SubmitDate", "SubmitDate"));
            // Deleted and DeleteDate are set independently; nothing shown keeps them consistent.
            ValidationRules.AddRules(new ZENLENIA.Model.BusinessLayer.Validation.ValidateRuleNotNull("Deleted", "Deleted"));
        }
        #endregion Validation rules
    }
}
