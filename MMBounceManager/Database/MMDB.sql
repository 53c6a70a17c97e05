-- Main database (MMDB.db): every table but E9DataSourceCollection, which lives in DSDB.sql.
-- Table = entity class name, columns = its Fields enum; declared types give the .NET types the data layer reads
-- (DATETIME DateTime, BIT bool, TINYINT byte for enums, INTEGER long, DECIMAL decimal, FLOAT double, VARCHAR/TEXT string).

CREATE TABLE E9AppObjectSettings (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  ObjectName VARCHAR(500) NOT NULL,
  MaxRecords INTEGER NOT NULL,
  HideFields VARCHAR(1000) NOT NULL,
  ShowFields VARCHAR(1000) NOT NULL,
  SortBy VARCHAR(150) NOT NULL,
  SortAscending BIT NOT NULL,
  ShowStatus VARCHAR(250) NOT NULL,
  HideStatus VARCHAR(250) NOT NULL,
  ShowContextMenu BIT NOT NULL,
  EnableCommands VARCHAR(1000) NOT NULL,
  DisableCommands VARCHAR(1000) NOT NULL,
  RecordsLimit INTEGER NOT NULL,
  EnableOtherOptions VARCHAR(1000) NOT NULL,
  DisableOtherOptions VARCHAR(1000) NOT NULL
);

CREATE TABLE E9CampaignAttemptDataSourceSubject (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  CampaignID INTEGER NOT NULL,
  AttemptID INTEGER NOT NULL,
  DataSourceID INTEGER NOT NULL,
  MessageID INTEGER NOT NULL,
  Subject VARCHAR(3000) NOT NULL,
  Date DATETIME NOT NULL
);

CREATE TABLE E9CampaignAttempts (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  CampaignID INTEGER NOT NULL,
  AttemptNo INTEGER NOT NULL,
  StartDate DATETIME,   -- not written by Insert
  EndDate DATETIME,   -- not written by Insert
  Status TINYINT NOT NULL   -- enum CampaignStatus as byte
);

CREATE TABLE E9CampaignDataSource (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  CampaignID INTEGER NOT NULL,
  AttemptID INTEGER NOT NULL,
  DataSourceID INTEGER NOT NULL
);

CREATE TABLE E9CampaignProgress (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  CampaignID INTEGER NOT NULL,
  AttemptID INTEGER NOT NULL,
  DataSourceID INTEGER NOT NULL,
  DataID INTEGER NOT NULL,
  Total INTEGER NOT NULL,
  Sent INTEGER NOT NULL,
  Failed INTEGER NOT NULL,
  Rejected INTEGER NOT NULL,
  Success INTEGER NOT NULL,
  Read INTEGER NOT NULL,
  Deleted INTEGER NOT NULL,
  Browsed INTEGER NOT NULL,
  NotExists INTEGER NOT NULL,
  Unsubscribe INTEGER NOT NULL,
  Duplicate INTEGER NOT NULL,
  Status TINYINT NOT NULL,   -- enum CampaignProgressStatus as byte
  TimeElapsed INTEGER NOT NULL
);

CREATE TABLE E9CampaignSchedule (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  CampaignID INTEGER NOT NULL,
  AttemptID INTEGER NOT NULL,
  MessageID INTEGER NOT NULL,
  StartDate DATETIME NOT NULL,
  ActualStartDate DATETIME NOT NULL,
  Status TINYINT NOT NULL   -- enum AutoCampaignStatus as byte
);

CREATE TABLE E9CampaignSenderAccountsEmail (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  CampaignID INTEGER NOT NULL,
  AttemptID INTEGER NOT NULL,
  SenderAccountsEmailID INTEGER NOT NULL
);

CREATE TABLE E9CampaignStats (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  CampaignID INTEGER NOT NULL,
  AttemptID INTEGER NOT NULL,
  DataSourceID INTEGER NOT NULL,
  Date DATETIME NOT NULL,
  Sent INTEGER NOT NULL,
  Failed INTEGER NOT NULL,
  Duplicate INTEGER NOT NULL,
  Rejected INTEGER NOT NULL,
  Success INTEGER NOT NULL,
  Browsed INTEGER NOT NULL,
  Read INTEGER NOT NULL,
  Deleted INTEGER NOT NULL,
  NotExists INTEGER NOT NULL,
  Unsubscribe INTEGER NOT NULL
);

CREATE TABLE E9Campaigns (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  GroupID INTEGER NOT NULL,
  Name VARCHAR(250) NOT NULL,
  Description TEXT NOT NULL,
  Type TINYINT NOT NULL,   -- enum CampaignType as byte
  Auto BIT NOT NULL,
  AutoRepeat BIT NOT NULL,
  AutoDurationType TINYINT NOT NULL,   -- enum AutoCampaignDurationType as byte
  AutoDurationValues TEXT NOT NULL,
  AutoReminder BIT NOT NULL,
  AutoShowProgress BIT NOT NULL,
  AutoStartDate DATETIME NOT NULL,
  AutoLastDate DATETIME NOT NULL,
  Status TINYINT NOT NULL,   -- enum CampaignStatus as byte
  SubmitDate DATETIME NOT NULL,
  UpdateDate DATETIME,
  DeleteDate DATETIME,   -- not written by Insert
  Deleted BIT NOT NULL
);

CREATE TABLE E9CampaignsEmailSettings (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  CampaignID INTEGER NOT NULL,
  AttemptID INTEGER NOT NULL,
  ComposedEmailID INTEGER NOT NULL,
  DoBatching BIT NOT NULL,
  MajorBatchSize INTEGER NOT NULL,
  MinorBatchSize INTEGER NOT NULL,
  MajBatchDelay INTEGER NOT NULL,
  MinBatchDelay INTEGER NOT NULL,
  SendingDelay INTEGER NOT NULL,
  ResendFailedEmails TINYINT NOT NULL,
  SMTPTimeOut INTEGER NOT NULL,
  SMTPConnLimit INTEGER NOT NULL,
  DoAuthentication BIT NOT NULL,
  UseSSL BIT NOT NULL,
  POP3DeleteAfterProcessing BIT NOT NULL,
  POP3DeleteUnrelatedEmails BIT NOT NULL,
  POP3DontStartWhenSendInprocess BIT NOT NULL,
  POP3ProcessingType TINYINT NOT NULL,   -- enum Pop3Processing as byte
  POP3DeletingBatchSize INTEGER NOT NULL,
  POP3InboxQueryDelay INTEGER NOT NULL,
  POP3ProcessingInboxLimit INTEGER NOT NULL,
  SendToAltEmail BIT NOT NULL
);

CREATE TABLE E9ComposeBodyAttachments (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  MessageID INTEGER NOT NULL,
  Name VARCHAR(500) NOT NULL,
  Extension VARCHAR(10) NOT NULL,
  Size INTEGER NOT NULL,
  Path TEXT NOT NULL,
  OriginalPath TEXT NOT NULL
);

CREATE TABLE E9ComposeBodyEmail (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  GroupID INTEGER NOT NULL,
  TemplateID TEXT NOT NULL,
  TemplateSize TEXT NOT NULL,
  EmbedTemplate BIT NOT NULL,
  FromEmailCaption VARCHAR(250),
  Subject VARCHAR(250),
  Body TEXT,
  PlainTextBody TEXT,
  SalutationRequired BIT,
  SalutationTitle VARCHAR(250),
  SalutationName VARCHAR(250),
  SalutationAltText VARCHAR(250),
  SalutationStyle VARCHAR(500),
  Unsubscribe BIT NOT NULL,
  UpdateProfile BIT NOT NULL,
  ForwardMessage BIT NOT NULL,
  Importance TINYINT NOT NULL,   -- enum Importance as byte
  Sensitivity TINYINT NOT NULL,   -- enum Sensitivity as byte
  ViewType TINYINT NOT NULL,   -- enum MessageBodyType as byte
  EmailCaptioning BIT NOT NULL,
  SenderAddressOption TINYINT NOT NULL,   -- enum SenderAddressOptions as byte
  SenderAddressOther VARCHAR(250),
  FromAddressOption TINYINT NOT NULL,   -- enum FromAddressOptions as byte
  FromAddressOther VARCHAR(250),
  ReplyToOption TINYINT NOT NULL,   -- enum ReplyAddressOptions as byte
  ReplyToOther VARCHAR(250),
  AddressField VARCHAR(5) NOT NULL,
  Encoding TINYINT NOT NULL,   -- enum Encodings as byte
  DeliveryReciept TINYINT NOT NULL,   -- enum DeliveryReciepts as byte
  RequestReadReciept BIT NOT NULL,
  SendRecieptOption TINYINT NOT NULL,   -- enum RecieptAddressOptions as byte
  SendRecieptOther VARCHAR(250),
  Version INTEGER NOT NULL,
  RSSDisplayStyle TINYINT NOT NULL,   -- enum RSSDisplayStyle as byte
  Sent FLOAT NOT NULL,
  Processed FLOAT NOT NULL,
  Good FLOAT NOT NULL,
  Bad FLOAT NOT NULL,
  Read INTEGER NOT NULL,
  NotReadDeleted INTEGER NOT NULL,
  Browsed INTEGER NOT NULL
);

CREATE TABLE E9ComposeBodyEmailEvent (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  MessageID INTEGER NOT NULL,
  EventID INTEGER NOT NULL
);

CREATE TABLE E9ComposeBodyEmailMenu (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  ComposeEmailID INTEGER NOT NULL,
  MenuID INTEGER NOT NULL,
  Alignment TINYINT NOT NULL,   -- enum MenuAlignment as byte
  StyleName VARCHAR(500) NOT NULL,
  Position TINYINT NOT NULL   -- enum MenuPosition as byte
);

CREATE TABLE E9ComposeBodyEmailPoll (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  MessageID INTEGER NOT NULL,
  PollID INTEGER NOT NULL
);

CREATE TABLE E9ComposeBodyEmailRSS (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  MessageID INTEGER NOT NULL,
  OrderID INTEGER NOT NULL,
  RSSURL TEXT NOT NULL,
  RSSCaption TEXT NOT NULL,
  TotalItems INTEGER NOT NULL,
  Duration INTEGER NOT NULL,
  ShowDate BIT NOT NULL,
  ShowDescription BIT NOT NULL,
  Data TEXT,
  UpdateDate DATETIME NOT NULL
);

CREATE TABLE E9ComposeSMSBody (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Caption TEXT NOT NULL,
  Text TEXT NOT NULL,
  Sent INTEGER NOT NULL
);

CREATE TABLE E9ContactFilters (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  DataSourceID INTEGER NOT NULL,
  AttemptID INTEGER NOT NULL,
  EventID INTEGER NOT NULL,
  ContentType TINYINT NOT NULL,   -- enum FilterContentType as byte
  ClauseType TINYINT NOT NULL,   -- enum FilterClauseType as byte
  LogicalOperator VARCHAR(20) NOT NULL,
  TargetTableName VARCHAR(250) NOT NULL,
  TargetFieldName VARCHAR(250) NOT NULL,
  TargetFieldType VARCHAR(50) NOT NULL,
  ComparisonOperator VARCHAR(20) NOT NULL,
  ComparisonOperatorName VARCHAR(50),
  PreValueText VARCHAR(10) NOT NULL,
  FilterValue VARCHAR(250) NOT NULL,
  PostValueText VARCHAR(10) NOT NULL,
  OrderDirection VARCHAR(50)
);

CREATE TABLE E9Countries (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Name VARCHAR(255) NOT NULL,
  OrderID INTEGER
);

CREATE TABLE E9DataSources (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  GroupID INTEGER NOT NULL,
  Name VARCHAR(250) NOT NULL,
  Description TEXT,
  Type TINYINT NOT NULL,   -- enum DataSourceType as byte
  DataType TINYINT NOT NULL,   -- enum DataSourceDataType as byte
  DataFile VARCHAR(2000),
  UserName VARCHAR(250),
  Password VARCHAR(350),
  Delimeter CHAR(1),
  DataFields VARCHAR(2000),
  IsFirstRowHeader BIT,
  RecordsFound INTEGER NOT NULL,
  ValidRecords INTEGER NOT NULL,
  Status TINYINT NOT NULL,   -- enum DataSourceStatus as byte
  SubmitDate DATETIME NOT NULL,
  UpdateDate DATETIME,   -- not written by Insert
  DeleteDate DATETIME,   -- not written by Insert
  Deleted BIT NOT NULL
);

CREATE TABLE E9DataSyncOptions (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  DataSourceID INTEGER NOT NULL,
  LastProcessedRecordID INTEGER NOT NULL,
  CycleTime INTEGER NOT NULL,
  InsertRecord BIT NOT NULL,
  UpdateRecord BIT NOT NULL,
  DeleteRecord BIT NOT NULL,
  UnsubscribeRecord BIT NOT NULL,
  UpdateDate DATETIME NOT NULL
);

CREATE TABLE E9EventRegistrantsExportSettings (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  EventID INTEGER NOT NULL,
  DSN VARCHAR(250) NOT NULL,
  Database VARCHAR(250) NOT NULL,
  UserID VARCHAR(250) NOT NULL,
  Password VARCHAR(250) NOT NULL,
  DataTable VARCHAR(250) NOT NULL,
  RoundupTimeHr INTEGER NOT NULL,
  Fields VARCHAR(8000) NOT NULL,
  LastExportedRowID INTEGER NOT NULL,
  LastExportDate DATETIME NOT NULL,
  FailedRecordID VARCHAR(8000) NOT NULL,
  SuccessRecordID VARCHAR(8000) NOT NULL
);

CREATE TABLE E9Events (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  GroupID INTEGER NOT NULL,
  Title VARCHAR(1000) NOT NULL,
  Type VARCHAR(150) NOT NULL,
  StartDate DATETIME NOT NULL,
  EndDate DATETIME NOT NULL,
  ShowDateInfo BIT NOT NULL,
  Location VARCHAR(300) NOT NULL,
  LocationAddress1 VARCHAR(250) NOT NULL,
  LocationAddress2 VARCHAR(250) NOT NULL,
  LocationCity VARCHAR(150) NOT NULL,
  LocationState VARCHAR(150) NOT NULL,
  LocationPostCode VARCHAR(50) NOT NULL,
  LocationCountry VARCHAR(150) NOT NULL,
  ShowLocationInfo BIT NOT NULL,
  ContactName VARCHAR(250) NOT NULL,
  ContactEmail VARCHAR(500) NOT NULL,
  ContactPhone VARCHAR(150) NOT NULL,
  ContactOrganization VARCHAR(250) NOT NULL,
  RegistrationAutoClose BIT NOT NULL,
  RegistrationCloseByRegistrants BIT NOT NULL,
  RegistrationMaxRegistrants INTEGER NOT NULL,
  RegistrationCloseByDate BIT NOT NULL,
  RegistrationCloseDate DATETIME,
  EventHasFee BIT NOT NULL,
  FeeCaption VARCHAR(150) NOT NULL,
  FeeCurrency VARCHAR(30) NOT NULL,
  FeeActualPrice DECIMAL NOT NULL,
  FeeEarly BIT NOT NULL,
  FeeEarlyDate DATETIME,
  FeeEarlyPrice DECIMAL NOT NULL,
  FeeLate BIT NOT NULL,
  FeeLateDate DATETIME,
  FeeLatePrice DECIMAL NOT NULL,
  PayAtDoor BIT NOT NULL,
  PayByCreditCard BIT NOT NULL,
  CreditCardType TINYINT NOT NULL,   -- enum CreditCardTypes as byte
  PayByCheck BIT NOT NULL,
  CheckPayableTo VARCHAR(250) NOT NULL,
  CheckAddress1 VARCHAR(250) NOT NULL,
  CheckAddress2 VARCHAR(250) NOT NULL,
  CheckCity VARCHAR(150) NOT NULL,
  CheckState VARCHAR(150) NOT NULL,
  CheckPostCode VARCHAR(50) NOT NULL,
  CheckCountry VARCHAR(150) NOT NULL,
  PayByDirectDeposit BIT,
  DirectDepositBankName TEXT,
  DirectDepositBankAddress TEXT,
  DirectDepositIBANCode TEXT,
  DirectDepositAccountNumber TEXT,
  DirectDepositReciepientName TEXT,
  EventPageExists BIT NOT NULL,
  EventPageUrl VARCHAR(1000) NOT NULL,
  RegistrationPageExternal BIT NOT NULL,
  RegistrationPageUrl VARCHAR(1000) NOT NULL,
  Status TINYINT NOT NULL,   -- enum EventStatus as byte
  PublishDate DATETIME,
  SubmitDate DATETIME NOT NULL,
  UpdateDate DATETIME NOT NULL
);

CREATE TABLE E9Groups (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Name VARCHAR(250) NOT NULL,
  Description VARCHAR(1000) NOT NULL,
  Type TINYINT NOT NULL,   -- enum GroupType as byte
  Active BIT NOT NULL,
  SubmitDate DATETIME NOT NULL,
  UpdateDate DATETIME,   -- not written by Insert
  DeleteDate DATETIME,   -- not written by Insert
  Deleted BIT NOT NULL
);

CREATE TABLE E9MenuItems (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  MenuID INTEGER NOT NULL,
  Caption VARCHAR(500) NOT NULL,
  URL VARCHAR(2000) NOT NULL,
  OrderID INTEGER NOT NULL,
  Active BIT NOT NULL
);

CREATE TABLE E9Menus (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  GroupID INTEGER NOT NULL,
  MenuName VARCHAR(500) NOT NULL,
  Alignment TINYINT NOT NULL   -- enum MenuAlignment as byte
);

CREATE TABLE E9MiscAppSettings (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  AttachmentsMaxLimit INTEGER,
  AttachmentsMaxSizeMB INTEGER,
  AttachmentsShowFileSize BIT,
  ContactListImportExportFormats VARCHAR(500),
  ContactListImportExportDefaultLocation VARCHAR(1000),
  ContactListImportExportRememberLastLocation BIT,
  ReplicationMirrorContactList BIT,
  ReplicationInsertNewContacts BIT,
  ReplicationUpdateExistingContacts BIT,
  ReplicationUnsubscribeIfNotAvailable BIT,
  ReplicationDeleteIfNotRemoved BIT,
  ReplicationSyncronizationPeriodHours INTEGER,
  ContactListWizardViewDataSourceRecordLimit INTEGER,
  EmailAccountDefaultSMTPPort INTEGER,
  EmailAccountDefaultPOP3Port INTEGER,
  LogDefaultLocation VARCHAR(2000),
  LogMaxSizeMB INTEGER,
  LogArchive BIT,
  CampaignStatsShowBy TINYINT,
  CampaignStatsChartType TINYINT,
  CampaignStatsChart3D BIT,
  CampaignStatsAllGroups BIT,
  CampaignStatsAllGroupsSortField TEXT,
  CampaignStatsAllGroupsSortAscending BIT,
  CampaignStatsAllCampaigns BIT,
  CampaignStatsAllCampaignsSortField TEXT,
  CampaignStatsAllCampaignsSortAscending BIT,
  CampaignStatsAllAttempts BIT,
  CampaignStatsAllAttemptsSortField TEXT,
  CampaignStatsAllAttemptsSortAscending BIT,
  CampaignStatsAllContactLists BIT,
  CampaignStatsAllContactListsSortField TEXT,
  CampaignStatsAllContactListsSortAscending BIT,
  CampaignStatsShowFields VARCHAR(500),
  CampaignStatsHideFields VARCHAR(500),
  BackupWholeSystem BIT,
  BackupLocation VARCHAR(1000),
  BackupAfterDays INTEGER,
  BackupOverwrite BIT,
  UpdatesCheckAutomatic BIT,
  UpdatesCheckAtStartup BIT,
  UpdatesCheckAtShutdown BIT,
  UpdatesCheckAfterDays INTEGER,
  BounceManagerRunAtWinStartup BIT,
  BounceManagerStartAfterMinutes INTEGER,
  BounceManagerRunAutoAttempt BIT,
  BounceManagerEnableStatsCollectionService BIT,
  BounceManagerEnableContentBackupServiceOnServer BIT,
  BounceManagerEnableDataReplicationService BIT,
  BounceManagerAskQuestionBeforeStart BIT,
  SkinID VARCHAR(500),
  OnExitAskQuestion BIT,
  EnablePassword BIT,
  Password TEXT
);

CREATE TABLE E9NonProcessedEmails (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  CampaignID INTEGER NOT NULL,
  AttemptID INTEGER NOT NULL,
  CollectionID INTEGER NOT NULL,
  DataSourceID INTEGER NOT NULL,
  Data1 VARCHAR(1000) NOT NULL,
  Data2 VARCHAR(1000) NOT NULL,
  Title VARCHAR(50),
  FirstName VARCHAR(50),
  LastName VARCHAR(50),
  Address1 VARCHAR(800),
  Address2 VARCHAR(800),
  City VARCHAR(250),
  State VARCHAR(250),
  ZipCode VARCHAR(250),
  Country VARCHAR(250),
  Type TINYINT NOT NULL   -- enum NonProcessedEmailType as byte
);

CREATE TABLE E9PollOptions (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  PollID INTEGER NOT NULL,
  Text TEXT NOT NULL,
  OrderID INTEGER NOT NULL
);

CREATE TABLE E9PollResults (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  MessageID INTEGER NOT NULL,
  CampaignID INTEGER NOT NULL,
  AttemptID INTEGER NOT NULL,
  DataSourceID INTEGER NOT NULL,
  PollID INTEGER NOT NULL,
  PollOptionID INTEGER NOT NULL,
  VoterID TEXT NOT NULL,
  VoterIP TEXT NOT NULL,
  TotalVotes INTEGER NOT NULL,
  UpdateDate DATETIME NOT NULL
);

CREATE TABLE E9Polls (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  GroupID INTEGER NOT NULL,
  Subject VARCHAR(250) NOT NULL,
  Question TEXT NOT NULL,
  AutoClose BIT NOT NULL,
  CloseType TINYINT NOT NULL,   -- enum PollCloseType as byte
  ExpiryDate DATETIME NOT NULL,
  MaxVote INTEGER NOT NULL,
  AnnounceResults BIT NOT NULL,
  Status TINYINT NOT NULL,   -- enum PollStatus as byte
  UpdateDate DATETIME NOT NULL
);

CREATE TABLE E9SenderAccountsEmail (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  GroupID INTEGER NOT NULL,
  Name VARCHAR(250) NOT NULL,
  Email VARCHAR(350) NOT NULL,
  ApiID TEXT,
  ComPort TEXT,
  SMSAccountType TINYINT,   -- enum SMSAccountType as byte
  UserID VARCHAR(250) NOT NULL,
  Password VARCHAR(250) NOT NULL,
  AccountType TINYINT NOT NULL,   -- enum SenderAccountType as byte
  SMTP VARCHAR(350) NOT NULL,
  SMTPPort INTEGER NOT NULL,
  POP3 VARCHAR(350) NOT NULL,
  POP3Port INTEGER NOT NULL,
  Inbox FLOAT NOT NULL,
  Sent FLOAT NOT NULL,
  Processed FLOAT NOT NULL,
  Bad FLOAT NOT NULL,
  Good FLOAT NOT NULL,
  Read FLOAT NOT NULL,
  NotReadDeleted FLOAT NOT NULL,
  Browsed FLOAT NOT NULL
);

CREATE TABLE E9UploadedContents (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  TableType TINYINT NOT NULL,   -- enum TableType as byte
  TableName VARCHAR(250) NOT NULL,
  RecordID INTEGER NOT NULL,
  TotalRecords INTEGER NOT NULL,
  Status TINYINT NOT NULL,   -- enum UploadStatus as byte
  Date DATETIME NOT NULL
);

-- Rows the code relies on.
-- Group 1 is the default group, which AllowDelete never lets go (E9Groups.2.cs); Type 0 = GroupType.Default.
INSERT INTO E9Groups (ID, Name, Description, Type, Active, SubmitDate, Deleted)
VALUES (1, 'Default group', '', 0, 1, datetime('now', 'localtime'), 0);

-- The app settings row (ID 1), holding the defaults E9MiscAppSettingsSql writes for unset values; text settings stay NULL.
INSERT INTO E9MiscAppSettings (ID,
  AttachmentsMaxLimit, AttachmentsMaxSizeMB, AttachmentsShowFileSize, ContactListImportExportRememberLastLocation,
  ReplicationMirrorContactList, ReplicationInsertNewContacts, ReplicationUpdateExistingContacts,
  ReplicationUnsubscribeIfNotAvailable, ReplicationDeleteIfNotRemoved, ReplicationSyncronizationPeriodHours,
  ContactListWizardViewDataSourceRecordLimit, EmailAccountDefaultSMTPPort, EmailAccountDefaultPOP3Port,
  LogMaxSizeMB, LogArchive, CampaignStatsShowBy, CampaignStatsChartType, CampaignStatsChart3D,
  CampaignStatsAllGroups, CampaignStatsAllGroupsSortAscending, CampaignStatsAllCampaigns, CampaignStatsAllCampaignsSortAscending,
  CampaignStatsAllAttempts, CampaignStatsAllAttemptsSortAscending, CampaignStatsAllContactLists, CampaignStatsAllContactListsSortAscending,
  BackupWholeSystem, BackupAfterDays, BackupOverwrite,
  UpdatesCheckAutomatic, UpdatesCheckAtStartup, UpdatesCheckAtShutdown, UpdatesCheckAfterDays,
  BounceManagerRunAtWinStartup, BounceManagerStartAfterMinutes, BounceManagerRunAutoAttempt,
  BounceManagerEnableStatsCollectionService, BounceManagerEnableContentBackupServiceOnServer,
  BounceManagerEnableDataReplicationService, BounceManagerAskQuestionBeforeStart,
  OnExitAskQuestion, EnablePassword)
VALUES (1,
  0, 0, 0, 1,
  0, 0, 0,
  0, 0, 6,
  1000, 587, 110,
  2, 0, 0, 0, 0,
  1, 1, 1, 1,
  1, 1, 1, 1,
  1, 15, 1,
  1, 1, 1, 7,
  1, 10, 1,
  1, 1,
  1, 0,
  1, 0);
