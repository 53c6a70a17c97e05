/*
 * Holds one set of application-wide settings as a business object: a private backing field and a
 * public property for each value, plus a nested enum listing the same names as constants. Every
 * setter compares the incoming value with the stored one and, only when they differ, writes the
 * field and then calls the inherited PropertyHasChanged with a literal name string.
 * AddValidationRules registers a not-null rule for ID and maximum-length rules for seven string
 * properties with the inherited ValidationRules collection. The setters themselves check nothing,
 * so out-of-range or over-long values are stored as given.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;

using Microsoft.Win32;

using ZENLENIA.Model;
using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Holds no logic beyond change detection in its setters and rule registration in
    /// AddValidationRules; PropertyHasChanged and ValidationRules come from BusinessObjectBase.
    /// </summary>
    public class E9MiscAppSettings : BusinessObjectBase
    {
        #region E9MiscAppSettingsFields enum
        /// <summary>
        /// Enumeration defining the E9MiscAppSettings properties
        /// </summary>
        public enum E9MiscAppSettingsFields
        {
            /// <summary>
            /// Members take implicit integer values in declaration order, so ID is 0 and
            /// AttachmentsMaxLimit is 1. Inserting or reordering a member shifts the number of
            /// every later one, which changes any value that was stored or compared as an integer.
            /// </summary>
            ID,
            AttachmentsMaxLimit,
            AttachmentsMaxSizeMB,
            AttachmentsShowFileSize,
            ContactListImportExportFormats,
            ContactListImportExportDefaultLocation,
            ContactListImportExportRememberLastLocation,
            ReplicationMirrorContactList,
            ReplicationInsertNewContacts,
            ReplicationUpdateExistingContacts,
            ReplicationUnsubscribeIfNotAvailable,
            ReplicationDeleteIfNotRemoved,
            ReplicationSyncronizationPeriodHours,
            ContactListWizardViewDataSourceRecordLimit,
            EmailAccountDefaultSMTPPort,
            EmailAccountDefaultPOP3Port,
            LogDefaultLocation,
            LogMaxSizeMB,
            LogArchive,
            CampaignStatsShowBy,
            CampaignStatsChartType,
            CampaignStatsChart3D,
            CampaignStatsAllGroups,
            CampaignStatsAllGroupsSortField,
            CampaignStatsAllGroupsSortAscending,
            CampaignStatsAllCampaigns,
            CampaignStatsAllCampaignsSortField,
            CampaignStatsAllCampaignsSortAscending,
            CampaignStatsAllAttempts,
            CampaignStatsAllAttemptsSortField,
            CampaignStatsAllAttemptsSortAscending,
            CampaignStatsAllContactLists,
            CampaignStatsAllContactListsSortField,
            CampaignStatsAllContactListsSortAscending,
            CampaignStatsShowFields,
            CampaignStatsHideFields,
            BackupWholeSystem,
            BackupLocation,
            BackupAfterDays,
            BackupOverwrite,
            UpdatesCheckAutomatic,
            UpdatesCheckAtStartup,
            UpdatesCheckAtShutdown, 
            UpdatesCheckAfterDays,
            BounceManagerRunAtWinStartup,
            BounceManagerStartAfterMinutes,
            BounceManagerRunAutoAttempt,
            BounceManagerEnableStatsCollectionService,
            BounceManagerEnableContentBackupServiceOnServer,
            BounceManagerEnableDataReplicationService,
            BounceManagerAskQuestionBeforeStart,
            SkinID,
            OnExitAskQuestion,
            EnablePassword,
            /// <summary>
            /// The trailing comma after the last member is legal in C#, so a member can be appended
            /// below it without editing this line.
            /// </summary>
            Password,
        }
        #endregion

        #region Property fields
        /// <summary>
        /// The only non-nullable backing field, so a new instance starts with ID at 0, while every
        /// other field starts as null.
        /// </summary>
        private Int32 _iD;
        /// <summary>
        /// Nullable value types keep null apart from 0 or false. Each such field stays null until
        /// its setter assigns a different value.
        /// </summary>
        private Int32? _attachmentsMaxLimit;
        private Int32? _attachmentsMaxSizeMB;
        private Boolean? _attachmentsShowFileSize;
        /// <summary>
        /// String fields also start as null. An empty string is a different value from null in the
        /// setters' comparisons.
        /// </summary>
        private String _contactListImportExportFormats;
        private String _contactListImportExportDefaultLocation;
        private Boolean? _contactListImportExportRememberLastLocation;
        private Boolean? _replicationMirrorContactList;
        private Boolean? _replicationInsertNewContacts;
        private Boolean? _replicationUpdateExistingContacts;
        private Boolean? _replicationUnsubscribeIfNotAvailable;
        private Boolean? _replicationDeleteIfNotRemoved;
        private Int32? _replicationSyncronizationPeriodHours;
        private Int32? _contactListWizardViewDataSourceRecordLimit;
        private Int32? _emailAccountDefaultSMTPPort;
        private Int32? _emailAccountDefaultPOP3Port;
        private String _logDefaultLocation;
        private Int32? _logMaxSizeMB;
        private Boolean? _logArchive;
        /// <summary>
        /// Byte? limits the stored value to 0 through 255 or null; a wider integer needs an
        /// explicit cast before it can be assigned.
        /// </summary>
        private Byte? _campaignStatsShowBy;
        private Byte? _campaignStatsChartType;
        private Boolean? _campaignStatsChart3D;
        private Boolean? _campaignStatsAllGroups;
        private String _campaignStatsAllGroupsSortField;
        private Boolean? _campaignStatsAllGroupsSortAscending;
        private Boolean? _campaignStatsAllCampaigns;
        private String _campaignStatsAllCampaignsSortField;
        private Boolean? _campaignStatsAllCampaignsSortAscending;
        private Boolean? _campaignStatsAllAttempts;
        private String _campaignStatsAllAttemptsSortField;
        private Boolean? _campaignStatsAllAttemptsSortAscending;
        private Boolean? _campaignStatsAllContactLists;
        private String _campaignStatsAllContactListsSortField;
        private Boolean? _campaignStatsAllContactListsSortAscending;
        private String _campaignStatsShowFields;
        private String _campaignStatsHideFields;
        private Boolean? _backupWholeSystem;
        private String _backupLocation;
        private Int32? _backupAfterDays;
        private Boolean? _backupOverwrite;
        private Boolean? _updatesCheckAutomatic;
        private Boolean? _updatesCheckAtStartup;
        private Boolean? _updatesCheckAtShutdown;
        private Int32? _updatesCheckAfterDays;
        private Boolean? _bounceManagerRunAtWinStartup;
        private Int32? _bounceManagerStartAfterMinutes;
        private Boolean? _bounceManagerRunAutoAttempt;
        private Boolean? _bounceManagerEnableStatsCollectionService;
        private Boolean? _bounceManagerEnableContentBackupServiceOnServer;
        private Boolean? _bounceManagerEnableDataReplicationService;
        private Boolean? _bounceManagerAskQuestionBeforeStart;
        private String _skinID;
        private Boolean? _onExitAskQuestion;
        private Boolean? _enablePassword;
        /// <summary>
        /// Kept as an ordinary String field and compared by value in its setter, the same way as
        /// every other text setting here.
        /// </summary>
        private String _password;
        #endregion

        #region Property declarations
        /// <summary>
        /// Unique identifier.
        /// </summary>
        public Int32 ID
        {
            get { return _iD; }
            set
            {
                // Comparing before writing makes assigning the current value a no-op. With _iD at
                // 7, setting 7 neither writes nor calls PropertyHasChanged, while setting 8 does
                // both.
                if (_iD != value)
                {
                    // The field is written before PropertyHasChanged runs, so anything that reads
                    // ID during that call sees the new value. Swapping the two lines would expose
                    // the old value instead.
                    _iD = value;
                    // The name is a string literal, not derived from the property, so renaming the
                    // property leaves this argument unchanged.
                    PropertyHasChanged("ID");
                }
            }
        }
        /// <summary>
        /// Accepts any Int32 or null, including zero and negative numbers; AddValidationRules
        /// registers no rule for it.
        /// </summary>
        public Int32? AttachmentsMaxLimit
        {
            get { return _attachmentsMaxLimit; }
            set
            {
                // For Int32? the != operator is lifted. null != null is false, null != 5 is true,
                // and 5 != 5 is false, so only a change between two numbers, or to or from null,
                // reaches PropertyHasChanged.
                if (_attachmentsMaxLimit != value)
                {
                    _attachmentsMaxLimit = value;
                    PropertyHasChanged("AttachmentsMaxLimit");
                }
            }
        }
        /// <summary>
        /// The setter stores any Int32 value, including zero or negative ones, without checking,
        /// and no validation rule is registered for this property.
        /// </summary>
        public Int32? AttachmentsMaxSizeMB
        {
            get { return _attachmentsMaxSizeMB; }
            set
            {
                if (_attachmentsMaxSizeMB != value)
                {
                    _attachmentsMaxSizeMB = value;
                    PropertyHasChanged("AttachmentsMaxSize");
                }
            }
        }
        /// <summary>
        /// A Boolean? has three states. Setting false on a field that is still null counts as a
        /// change and raises PropertyHasChanged, while setting false again afterwards does not.
        /// </summary>
        public Boolean? AttachmentsShowFileSize
        {
            get { return _attachmentsShowFileSize; }
            set
            {
                if (_attachmentsShowFileSize != value)
                {
                    _attachmentsShowFileSize = value;
                    PropertyHasChanged("AttachmentsShowFileSizeMB");
                }
            }
        }
        /// <summary>
        /// String != compares content, not references, so assigning an equal string built elsewhere
        /// triggers nothing. Null and the empty string are unequal, so switching between them does
        /// trigger the change call.
        /// </summary>
        public String ContactListImportExportFormats
        {
            get { return _contactListImportExportFormats; }
            set
            {
                // A null stored value compared with a non-null incoming string yields true here
                // without throwing, because the string operator handles null on either side.
                if (_contactListImportExportFormats != value)
                {
                    _contactListImportExportFormats = value;
                    PropertyHasChanged("ContactListImportExportFormats");
                }
            }
        }
        /// <summary>
        /// AddValidationRules caps this at 1000 characters; the setter itself stores a longer
        /// string without complaint.
        /// </summary>
        public String ContactListImportExportDefaultLocation
        {
            get { return _contactListImportExportDefaultLocation; }
            set
            {
                if (_contactListImportExportDefaultLocation != value)
                {
                    _contactListImportExportDefaultLocation = value;
                    PropertyHasChanged("ContactListImportExportDefaultLocation");
                }
            }
        }
        public Boolean? ContactListImportExportRememberLastLocation
        {
            get { return _contactListImportExportRememberLastLocation; }
            set
            {
                if (_contactListImportExportRememberLastLocation != value)
                {
                    _contactListImportExportRememberLastLocation = value;
                    PropertyHasChanged("ContactListImportExportRememberLastLocation");
                }
            }
        }
        /// <summary>
        /// The five replication switches are independent Boolean? properties. Nothing in this class
        /// ties them together, so setting one never changes another.
        /// </summary>
        public Boolean? ReplicationMirrorContactList
        {
            get { return _replicationMirrorContactList; }
            set
            {
                if (_replicationMirrorContactList != value)
                {
                    _replicationMirrorContactList = value;
                    PropertyHasChanged("ReplicationMirrorContactList");
                }
            }
        }
        public Boolean? ReplicationInsertNewContacts
        {
            get { return _replicationInsertNewContacts; }
            set
            {
                if (_replicationInsertNewContacts != value)
                {
                    _replicationInsertNewContacts = value;
                    PropertyHasChanged("ReplicationInsertNewContacts");
                }
            }
        }
        public Boolean? ReplicationUpdateExistingContacts
        {
            get { return _replicationUpdateExistingContacts; }
            set
            {
                if (_replicationUpdateExistingContacts != value)
                {
                    _replicationUpdateExistingContacts = value;
                    PropertyHasChanged("ReplicationUpdateExistingContacts");
                }
            }
        }
        public Boolean? ReplicationUnsubscribeIfNotAvailable
        {
            get { return _replicationUnsubscribeIfNotAvailable; }
            set
            {
                if (_replicationUnsubscribeIfNotAvailable != value)
                {
                    _replicationUnsubscribeIfNotAvailable = value;
                    PropertyHasChanged("ReplicationUnsubscribeIfNotAvailable");
                }
            }
        }
        public Boolean? ReplicationDeleteIfNotRemoved
        {
            get { return _replicationDeleteIfNotRemoved; }
            set
            {
                if (_replicationDeleteIfNotRemoved != value)
                {
                    _replicationDeleteIfNotRemoved = value;
                    PropertyHasChanged("ReplicationDeleteIfNotRemoved");
                }
            }
        }
        /// <summary>
        /// Stored as any Int32 or null. A value of 0 or less is kept like any other, since no range
        /// rule is registered for it.
        /// </summary>
        public Int32? ReplicationSyncronizationPeriodHours
        {
            get { return _replicationSyncronizationPeriodHours; }
            set
            {
                if (_replicationSyncronizationPeriodHours != value)
                {
                    _replicationSyncronizationPeriodHours = value;
                    PropertyHasChanged("ReplicationSyncronizationPeriodHours");
                }
            }
        }
        /// <summary>
        /// Any Int32 or null is stored; no rule in AddValidationRules bounds it.
        /// </summary>
        public Int32? ContactListWizardViewDataSourceRecordLimit
        {
            get { return _contactListWizardViewDataSourceRecordLimit; }
            set
            {
                if (_contactListWizardViewDataSourceRecordLimit != value)
                {
                    _contactListWizardViewDataSourceRecordLimit = value;
                    PropertyHasChanged("ContactListWizardViewDataSourceRecordLimit");
                }
            }
        }
        /// <summary>
        /// Both default-port properties accept any Int32 or null. AddValidationRules adds no range
        /// check for either, so values outside a port range are stored as given.
        /// </summary>
        public Int32? EmailAccountDefaultSMTPPort
        {
            get { return _emailAccountDefaultSMTPPort; }
            set
            {
                if (_emailAccountDefaultSMTPPort != value)
                {
                    _emailAccountDefaultSMTPPort = value;
                    PropertyHasChanged("EmailAccountDefaultSMTPPort");
                }
            }
        }
        public Int32? EmailAccountDefaultPOP3Port
        {
            get { return _emailAccountDefaultPOP3Port; }
            set
            {
                if (_emailAccountDefaultPOP3Port != value)
                {
                    _emailAccountDefaultPOP3Port = value;
                    PropertyHasChanged("EmailAccountDefaultPOP3Port");
                }
            }
        }
        /// <summary>
        /// Capped at 2000 characters by AddValidationRules, the largest limit registered there.
        /// </summary>
        public String LogDefaultLocation
        {
            get { return _logDefaultLocation; }
            set
            {
                if (_logDefaultLocation != value)
                {
                    _logDefaultLocation = value;
                    PropertyHasChanged("LogDefaultLocation");
                }
            }
        }
        /// <summary>
        /// Like the other numeric settings, accepts any Int32 or null without a range rule.
        /// </summary>
        public Int32? LogMaxSizeMB
        {
            get { return _logMaxSizeMB; }
            set
            {
                if (_logMaxSizeMB != value)
                {
                    _logMaxSizeMB = value;
                    PropertyHasChanged("LogMaxSizeMB");
                }
            }
        }
        public Boolean? LogArchive
        {
            get { return _logArchive; }
            set
            {
                if (_logArchive != value)
                {
                    _logArchive = value;
                    PropertyHasChanged("LogArchive");
                }
            }
        }
        /// <summary>
        /// Byte?, so the stored value is 0 to 255 or null. Which number means what is not defined
        /// in this class.
        /// </summary>
        public Byte? CampaignStatsShowBy
        {
            get { return _campaignStatsShowBy; }
            set
            {
                if (_campaignStatsShowBy != value)
                {
                    _campaignStatsShowBy = value;
                    PropertyHasChanged("CampaignStatsShowBy");
                }
            }
        }
        /// <summary>
        /// Same Byte? range as CampaignStatsShowBy: 0 to 255 or null, with no validation rule
        /// registered.
        /// </summary>
        public Byte? CampaignStatsChartType
        {
            get { return _campaignStatsChartType; }
            set
            {
                if (_campaignStatsChartType != value)
                {
                    _campaignStatsChartType = value;
                    PropertyHasChanged("CampaignStatsChartType");
                }
            }
        }
        public Boolean? CampaignStatsChart3D
        {
            get { return _campaignStatsChart3D; }
            set
            {
                if (_campaignStatsChart3D != value)
                {
                    _campaignStatsChart3D = value;
                    PropertyHasChanged("CampaignStatsChart3D");
                }
            }
        }
        /// <summary>
        /// The four campaign-statistics flags for groups, campaigns, attempts and contact lists
        /// each come with a sort-field string and a sort-ascending flag. The three are separate
        /// properties, and no link between them is enforced here.
        /// </summary>
        public Boolean? CampaignStatsAllGroups
        {
            get { return _campaignStatsAllGroups; }
            set
            {
                if (_campaignStatsAllGroups != value)
                {
                    _campaignStatsAllGroups = value;
                    PropertyHasChanged("CampaignStatsAllGroups");
                }
            }
        }
        /// <summary>
        /// Sort-field strings have no length rule in AddValidationRules, so any length or null is
        /// stored.
        /// </summary>
        public String CampaignStatsAllGroupsSortField
        {
            get { return _campaignStatsAllGroupsSortField; }
            set
            {
                if (_campaignStatsAllGroupsSortField != value)
                {
                    _campaignStatsAllGroupsSortField = value;
                    PropertyHasChanged("CampaignStatsAllGroupsSortField");
                }
            }
        }
        /// <summary>
        /// Null here is distinct from false. A caller that treats null as ascending or descending
        /// must decide that itself, since this class supplies no default.
        /// </summary>
        public Boolean? CampaignStatsAllGroupsSortAscending
        {
            get { return _campaignStatsAllGroupsSortAscending; }
            set
            {
                if (_campaignStatsAllGroupsSortAscending != value)
                {
                    _campaignStatsAllGroupsSortAscending = value;
                    PropertyHasChanged("CampaignStatsAllGroupsSortAscending");
                }
            }
        }
        public Boolean? CampaignStatsAllCampaigns
        {
            get { return _campaignStatsAllCampaigns; }
            set
            {
                if (_campaignStatsAllCampaigns != value)
                {
                    _campaignStatsAllCampaigns = value;
                    PropertyHasChanged("CampaignStatsAllCampaigns");
                }
            }
        }
        /// <summary>
        /// Stored without any check that the text names an existing field; any string or null is
        /// accepted.
        /// </summary>
        public String CampaignStatsAllCampaignsSortField
        {
            get { return _campaignStatsAllCampaignsSortField; }
            set
            {
                if (_campaignStatsAllCampaignsSortField != value)
                {
                    _campaignStatsAllCampaignsSortField = value;
                    PropertyHasChanged("CampaignStatsAllCampaignsSortField");
                }
            }
        }
        public Boolean? CampaignStatsAllCampaignsSortAscending
        {
            get { return _campaignStatsAllCampaignsSortAscending; }
            set
            {
                if (_campaignStatsAllCampaignsSortAscending != value)
                {
                    _campaignStatsAllCampaignsSortAscending = value;
                    PropertyHasChanged("CampaignStatsAllCampaignsSortAscending");
                }
            }
        }
        public Boolean? CampaignStatsAllAttempts
        {
            get { return _campaignStatsAllAttempts; }
            set
            {
                if (_campaignStatsAllAttempts != value)
                {
                    _campaignStatsAllAttempts = value;
                    PropertyHasChanged("CampaignStatsAllAttempts");
                }
            }
        }
        /// <summary>
        /// Any string or null is stored; no rule limits its length.
        /// </summary>
        public String CampaignStatsAllAttemptsSortField
        {
            get { return _campaignStatsAllAttemptsSortField; }
            set
            {
                if (_campaignStatsAllAttemptsSortField != value)
                {
                    _campaignStatsAllAttemptsSortField = value;
                    PropertyHasChanged("CampaignStatsAllAttemptsSortField");
                }
            }
        }
        public Boolean? CampaignStatsAllAttemptsSortAscending
        {
            get { return _campaignStatsAllAttemptsSortAscending; }
            set
            {
                if (_campaignStatsAllAttemptsSortAscending != value)
                {
                    _campaignStatsAllAttemptsSortAscending = value;
                    PropertyHasChanged("CampaignStatsAllAttemptsSortAscending");
                }
            }
        }
        public Boolean? CampaignStatsAllContactLists
        {
            get { return _campaignStatsAllContactLists; }
            set
            {
                if (_campaignStatsAllContactLists != value)
                {
                    _campaignStatsAllContactLists = value;
                    PropertyHasChanged("CampaignStatsAllContactLists");
                }
            }
        }
        /// <summary>
        /// Follows the same pattern as the other sort-field strings: value comparison, then write,
        /// then the change call.
        /// </summary>
        public String CampaignStatsAllContactListsSortField
        {
            get { return _campaignStatsAllContactListsSortField; }
            set
            {
                if (_campaignStatsAllContactListsSortField != value)
                {
                    _campaignStatsAllContactListsSortField = value;
                    PropertyHasChanged("CampaignStatsAllContactListsSortField");
                }
            }
        }
        public Boolean? CampaignStatsAllContactListsSortAscending
        {
            get { return _campaignStatsAllContactListsSortAscending; }
            set
            {
                if (_campaignStatsAllContactListsSortAscending != value)
                {
                    _campaignStatsAllContactListsSortAscending = value;
                    PropertyHasChanged("CampaignStatsAllContactListsSortAscending");
                }
            }
        }
        /// <summary>
        /// Capped at 500 characters by its own rule in AddValidationRules.
        /// </summary>
        public String CampaignStatsShowFields
        {
            get { return _campaignStatsShowFields; }
            set
            {
                if (_campaignStatsShowFields != value)
                {
                    _campaignStatsShowFields = value;
                    PropertyHasChanged("CampaignStatsShowFields");
                }
            }
        }
        /// <summary>
        /// Also capped at 500 characters, by a rule separate from the one for
        /// CampaignStatsShowFields, so the two are validated independently.
        /// </summary>
        public String CampaignStatsHideFields
        {
            get { return _campaignStatsHideFields; }
            set
            {
                if (_campaignStatsHideFields != value)
                {
                    _campaignStatsHideFields = value;
                    PropertyHasChanged("CampaignStatsHideFields");
                }
            }
        }
        public Boolean? BackupWholeSystem
        {
            get { return _backupWholeSystem; }
            set
            {
                if (_backupWholeSystem != value)
                {
                    _backupWholeSystem = value;
                    PropertyHasChanged("BackupWholeSystem");
                }
            }
        }
        /// <summary>
        /// Capped at 1000 characters by AddValidationRules; the setter stores longer values without
        /// checking.
        /// </summary>
        public String BackupLocation
        {
            get { return _backupLocation; }
            set
            {
                if (_backupLocation != value)
                {
                    _backupLocation = value;
                    PropertyHasChanged("BackupLocation");
                }
            }
        }
        /// <summary>
        /// Any Int32 or null is accepted, including 0 and negative numbers.
        /// </summary>
        public Int32? BackupAfterDays
        {
            get { return _backupAfterDays; }
            set
            {
                if (_backupAfterDays != value)
                {
                    _backupAfterDays = value;
                    PropertyHasChanged("BackupAfterDays");
                }
            }
        }
        public Boolean? BackupOverwrite
        {
            get { return _backupOverwrite; }
            set
            {
                if (_backupOverwrite != value)
                {
                    _backupOverwrite = value;
                    PropertyHasChanged("BackupOverwrite");
                }
            }
        }
        /// <summary>
        /// The update-check flags and the day interval below are independent properties; setting
        /// UpdatesCheckAutomatic to false does not clear the others.
        /// </summary>
        public Boolean? UpdatesCheckAutomatic
        {
            get { return _updatesCheckAutomatic; }
            set
            {
                if (_updatesCheckAutomatic != value)
                {
                    _updatesCheckAutomatic = value;
                    PropertyHasChanged("UpdatesCheckAutomatic");
                }
            }
        }
        public Boolean? UpdatesCheckAtStartup
        {
            get { return _updatesCheckAtStartup; }
            set
            {
                if (_updatesCheckAtStartup != value)
                {
                    _updatesCheckAtStartup = value;
                    PropertyHasChanged("UpdatesCheckAtStartup");
                }
            }
        }
        public Boolean? UpdatesCheckAtShutdown
        {
            get { return _updatesCheckAtShutdown; }
            set
            {
                if (_updatesCheckAtShutdown != value)
                {
                    _updatesCheckAtShutdown = value;
                    PropertyHasChanged("UpdatesCheckAtShutdown");
                }
            }
        }
        /// <summary>
        /// Stored as given, with no range rule registered.
        /// </summary>
        public Int32? UpdatesCheckAfterDays
        {
            get { return _updatesCheckAfterDays; }
            set
            {
                if (_updatesCheckAfterDays != value)
                {
                    _updatesCheckAfterDays = value;
                    PropertyHasChanged("UpdatesCheckAfterDays");
                }
            }
        }
        /// <summary>
        /// The bounce-manager settings are separate Boolean? flags plus one Int32? delay. No code
        /// here makes one depend on another.
        /// </summary>
        public Boolean? BounceManagerRunAtWinStartup
        {
            get { return _bounceManagerRunAtWinStartup; }
            set
            {
                if (_bounceManagerRunAtWinStartup != value)
                {
                    _bounceManagerRunAtWinStartup = value;
                    PropertyHasChanged("BounceManagerRunAtWinStartup");
                }
            }
        }
        /// <summary>
        /// Accepts any Int32 or null; a zero or negative number is stored unchanged.
        /// </summary>
        public Int32? BounceManagerStartAfterMinutes
        {
            get { return _bounceManagerStartAfterMinutes; }
            set
            {
                if (_bounceManagerStartAfterMinutes != value)
                {
                    _bounceManagerStartAfterMinutes = value;
                    PropertyHasChanged("BounceManagerStartAfterMinutes");
                }
            }
        }
        public Boolean? BounceManagerRunAutoAttempt
        {
            get { return _bounceManagerRunAutoAttempt; }
            set
            {
                if (_bounceManagerRunAutoAttempt != value)
                {
                    _bounceManagerRunAutoAttempt = value;
                    PropertyHasChanged("BounceManagerRunAutoAttempt");
                }
            }
        }
        public Boolean? BounceManagerEnableStatsCollectionService
        {
            get { return _bounceManagerEnableStatsCollectionService; }
            set
            {
                if (_bounceManagerEnableStatsCollectionService != value)
                {
                    _bounceManagerEnableStatsCollectionService = value;
                    PropertyHasChanged("BounceManagerEnableStatsCollectionService");
                }
            }
        }
        public Boolean? BounceManagerEnableContentBackupServiceOnServer
        {
            get { return _bounceManagerEnableContentBackupServiceOnServer; }
            set
            {
                if (_bounceManagerEnableContentBackupServiceOnServer != value)
                {
                    _bounceManagerEnableContentBackupServiceOnServer = value;
                    PropertyHasChanged("BounceManagerEnableContentBackupServiceOnServer");
                }
            }
        }
        public Boolean? BounceManagerEnableDataReplicationService
        {
            get { return _bounceManagerEnableDataReplicationService; }
            set
            {
                if (_bounceManagerEnableDataReplicationService != value)
                {
                    _bounceManagerEnableDataReplicationService = value;
                    PropertyHasChanged("BounceManagerEnableDataReplicationService");
                }
            }
        }
        public Boolean? BounceManagerAskQuestionBeforeStart
        {
            get { return _bounceManagerAskQuestionBeforeStart; }
            set
            {
                if (_bounceManagerAskQuestionBeforeStart != value)
                {
                    _bounceManagerAskQuestionBeforeStart = value;
                    PropertyHasChanged("BounceManagerAskQuestionBeforeStart");
                }
            }
        }
        /// <summary>
        /// Held as a String rather than a number and capped at 500 characters by
        /// AddValidationRules.
        /// </summary>
        public String SkinID
        {
            get { return _skinID; }
            set
            {
                if (_skinID != value)
                {
                    _skinID = value;
                    PropertyHasChanged("SkinID");
                }
            }
        }
        /// <summary>
        /// Three-state like the other flags: true, false or null, each a distinct stored value.
        /// </summary>
        public Boolean? OnExitAskQuestion
        {
            get { return _onExitAskQuestion; }
            set
            {
                if (_onExitAskQuestion != value)
                {
                    _onExitAskQuestion = value;
                    PropertyHasChanged("OnExitAskQuestion");
                }
            }
        }
        /// <summary>
        /// Stored separately from Password. Setting one does not touch the other, so EnablePassword
        /// can be true while Password is null.
        /// </summary>
        public Boolean? EnablePassword
        {
            get { return _enablePassword; }
            set
            {
                if (_enablePassword != value)
                {
                    _enablePassword = value;
                    PropertyHasChanged("EnablePassword");
                }
            }
        }

        /// <summary>
        /// Not covered by any rule in AddValidationRules, so it accepts a string of any length or
        /// null.
        /// </summary>
        public String Password
        {
            get { return _password; }
            set
            {
                // The comparison is by content, so re-entering the same text does not call
                // PropertyHasChanged.
                if (_password != value)
                {
                    _password = value;
                    PropertyHasChanged("Password");
                }
            }
        }
       
        #endregion

        /// <summary>
        /// Only registers rules with the inherited ValidationRules collection and checks no values
        /// itself. The string properties without a rule here receive no length limit from this
        /// method.
        /// </summary>
        internal override void AddValidationRules()
        {
            // In every rule here both string arguments are the same text, and that text matches
            // the name literal passed to PropertyHasChanged by the matching setter.
            ValidationRules.AddRules(new ValidateRuleNotNull("ID", "ID"));
            // Limits are character counts. This one is 500; the two location properties get 1000
            // and the log location gets 2000.
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("ContactListImportExportFormats", "ContactListImportExportFormats", 500));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("ContactListImportExportDefaultLocation", "ContactListImportExportDefaultLocation", 1000));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("LogDefaultLocation", "LogDefaultLocation", 2000));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("CampaignStatsShowFields", "CampaignStatsShowFields", 500));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("CampaignStatsHideFields", "CampaignStatsHideFields", 500));
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("BackupLocation", "BackupLocation", 1000));
            // SkinID shares the 500-character limit used for the import/export formats and the
            // show/hide field lists.
            ValidationRules.AddRules(new ValidateRuleStringMaxLength("SkinID", "SkinID", 500));
        }
    }
}
