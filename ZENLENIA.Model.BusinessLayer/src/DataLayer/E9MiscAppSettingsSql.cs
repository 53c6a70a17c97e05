/*
 * Maps the E9MiscAppSettings business object to and from rows of the table named by _ObjectName,
 * using data helpers inherited from DataLayerBase. Insert and Update each build one row on the
 * table returned by GetSchemaTable. They replace unset nullable settings with fixed defaults,
 * encrypt the password, and pass the table to InsertRow or UpdateRow. The three select methods
 * fetch a DataView and send each row through PopulateBusinessObjectFromDataView, the one place
 * where columns are converted back and the password is decrypted. Insert, Update and that reader
 * list the same columns in the same order, so a new column must be added to all three.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal and only code in its own
    /// assembly can create it. Its only state is the table name, so one instance can serve any
    /// number of calls.
    /// </summary>
    class E9MiscAppSettingsSql : DataLayerBase
    {
        /// <summary>
        /// Table name passed to every inherited data call. It is also the prefix of every wrapped
        /// error message, for example "E9MiscAppSettings::Insert::Error occured.".
        /// </summary>
        string _ObjectName;

        /// <summary>
        /// The only place _ObjectName is assigned; no method changes it afterwards.
        /// </summary>
        public E9MiscAppSettingsSql()
        {
            _ObjectName = "E9MiscAppSettings";
        }

        /// <summary>
        /// Inserts a new record representing the business object attributes and returns the boolean indicating successful insert operation
        /// </summary>
        /// <param name="businessObject"></param>
        public bool Insert(E9MiscAppSettings businessObject)
        {
            // This call sits before the try block. If GetSchemaTable throws, the exception reaches
            // the caller unwrapped and the finally below does not run.
            DataTable dt = GetSchemaTable(_ObjectName);
            try
            {
                // NewRow creates a detached row with the table's columns. It becomes part of dt
                // only at Rows.Add further down, which is the table InsertRow receives.
                DataRow row = dt.NewRow();
                // ID is written as 0 here. The ID the object ends up with is the value InsertRow
                // returns, assigned after the row is added.
                row["ID"] = 0;

                // Nullable settings all follow one pattern: a null property is replaced by a fixed
                // default before it reaches the row, so these columns never get null from this
                // method. For example, AttachmentsMaxLimit null stores 0, while a set value of 25
                // stores 25.
                row["AttachmentsMaxLimit"] = businessObject.AttachmentsMaxLimit == null ? 0 : businessObject.AttachmentsMaxLimit;
                row["AttachmentsMaxSizeMB"] = businessObject.AttachmentsMaxSizeMB == null ? 0 : businessObject.AttachmentsMaxSizeMB;
                row["AttachmentsShowFileSize"] = businessObject.AttachmentsShowFileSize == null ? false : businessObject.AttachmentsShowFileSize;
                // String settings are copied with no default, so whatever the property holds, null
                // included, goes into the row unchanged.
                row["ContactListImportExportFormats"] = businessObject.ContactListImportExportFormats;
                row["ContactListImportExportDefaultLocation"] = businessObject.ContactListImportExportDefaultLocation;
                // Boolean defaults are not all false. This one, and most CampaignStats, Backup,
                // Updates and BounceManager flags, default to true, so an object with nothing set
                // still stores them as enabled.
                row["ContactListImportExportRememberLastLocation"] = businessObject.ContactListImportExportRememberLastLocation == null ? true : businessObject.ContactListImportExportRememberLastLocation;
                row["ReplicationMirrorContactList"] = businessObject.ReplicationMirrorContactList == null ? false : businessObject.ReplicationMirrorContactList;
                row["ReplicationInsertNewContacts"] = businessObject.ReplicationInsertNewContacts == null ? false : businessObject.ReplicationInsertNewContacts;
                row["ReplicationUpdateExistingContacts"] = businessObject.ReplicationUpdateExistingContacts == null ? false : businessObject.ReplicationUpdateExistingContacts;
                row["ReplicationUnsubscribeIfNotAvailable"] = businessObject.ReplicationUnsubscribeIfNotAvailable == null ? false : businessObject.ReplicationUnsubscribeIfNotAvailable;
                row["ReplicationDeleteIfNotRemoved"] = businessObject.ReplicationDeleteIfNotRemoved == null ? false : businessObject.ReplicationDeleteIfNotRemoved;
                // Numeric defaults differ by setting: a null period stores 6, and further down the
                // wizard record limit stores 1000, log size 2, backup interval 15, update interval
                // 7 and bounce manager delay 10.
                row["ReplicationSyncronizationPeriodHours"] = businessObject.ReplicationSyncronizationPeriodHours == null ? 6 : businessObject.ReplicationSyncronizationPeriodHours;
                row["ContactListWizardViewDataSourceRecordLimit"] = businessObject.ContactListWizardViewDataSourceRecordLimit == null ? 1000 : businessObject.ContactListWizardViewDataSourceRecordLimit;
                // 587 and 110 are the well-known SMTP submission and POP3 port numbers. They are
                // used only when the object carries no port of its own.
                row["EmailAccountDefaultSMTPPort"] = businessObject.EmailAccountDefaultSMTPPort == null ? 587 : businessObject.EmailAccountDefaultSMTPPort;
                row["EmailAccountDefaultPOP3Port"] = businessObject.EmailAccountDefaultPOP3Port == null ? 110 : businessObject.EmailAccountDefaultPOP3Port;
                row["LogDefaultLocation"] = businessObject.LogDefaultLocation;
                // A null log size stores 2, not 0, so a freshly inserted record never has a zero
                // log limit through this path.
                row["LogMaxSizeMB"] = businessObject.LogMaxSizeMB == null ? 2 : businessObject.LogMaxSizeMB;
                row["LogArchive"] = businessObject.LogArchive == null ? false : businessObject.LogArchive;
                // The default is written as a byte to match the byte type of these two settings.
                // PopulateBusinessObjectFromDataView reads them back with Convert.ToByte.
                row["CampaignStatsShowBy"] = businessObject.CampaignStatsShowBy == null ? (byte)0 : businessObject.CampaignStatsShowBy;
                row["CampaignStatsChartType"] = businessObject.CampaignStatsChartType == null ? (byte)0 : businessObject.CampaignStatsChartType;
                // Chart3D is the one CampaignStats flag whose default is false; the surrounding
                // All* flags and sort directions default to true.
                row["CampaignStatsChart3D"] = businessObject.CampaignStatsChart3D == null ? false : businessObject.CampaignStatsChart3D;
                row["CampaignStatsAllGroups"] = businessObject.CampaignStatsAllGroups == null ? true : businessObject.CampaignStatsAllGroups;
                row["CampaignStatsAllGroupsSortField"] = businessObject.CampaignStatsAllGroupsSortField;
                row["CampaignStatsAllGroupsSortAscending"] = businessObject.CampaignStatsAllGroupsSortAscending == null ? true : businessObject.CampaignStatsAllGroupsSortAscending;
                row["CampaignStatsAllCampaigns"] = businessObject.CampaignStatsAllCampaigns == null ? true : businessObject.CampaignStatsAllCampaigns;
                row["CampaignStatsAllCampaignsSortField"] = businessObject.CampaignStatsAllCampaignsSortField;
                row["CampaignStatsAllCampaignsSortAscending"] = businessObject.CampaignStatsAllCampaignsSortAscending == null ? true : businessObject.CampaignStatsAllCampaignsSortAscending;
                row["CampaignStatsAllAttempts"] = businessObject.CampaignStatsAllAttempts == null ? true : businessObject.CampaignStatsAllAttempts;
                row["CampaignStatsAllAttemptsSortField"] = businessObject.CampaignStatsAllAttemptsSortField;
                row["CampaignStatsAllAttemptsSortAscending"] = businessObject.CampaignStatsAllAttemptsSortAscending == null ? true : businessObject.CampaignStatsAllAttemptsSortAscending;
                row["CampaignStatsAllContactLists"] = businessObject.CampaignStatsAllContactLists == null ? true : businessObject.CampaignStatsAllContactLists;
                row["CampaignStatsAllContactListsSortField"] = businessObject.CampaignStatsAllContactListsSortField;
                row["CampaignStatsAllContactListsSortAscending"] = businessObject.CampaignStatsAllContactListsSortAscending == null ? true : businessObject.CampaignStatsAllContactListsSortAscending;
                // The show and hide field lists are stored as the single strings the object holds.
                // This class neither splits nor checks them.
                row["CampaignStatsShowFields"] = businessObject.CampaignStatsShowFields;
                row["CampaignStatsHideFields"] = businessObject.CampaignStatsHideFields;
                row["BackupWholeSystem"] = businessObject.BackupWholeSystem == null ? true : businessObject.BackupWholeSystem;
                row["BackupLocation"] = businessObject.BackupLocation;
                // A null BackupAfterDays stores 15. A caller that sets 30 stores 30, and nothing
                // here checks the range.
                row["BackupAfterDays"] = businessObject.BackupAfterDays == null ? 15 : businessObject.BackupAfterDays;
                row["BackupOverwrite"] = businessObject.BackupOverwrite == null ? true : businessObject.BackupOverwrite;
                row["UpdatesCheckAutomatic"] = businessObject.UpdatesCheckAutomatic == null ? true : businessObject.UpdatesCheckAutomatic;
                row["UpdatesCheckAtStartup"] = businessObject.UpdatesCheckAtStartup == null ? true : businessObject.UpdatesCheckAtStartup;
                row["UpdatesCheckAtShutdown"] = businessObject.UpdatesCheckAtShutdown == null ? true : businessObject.UpdatesCheckAtShutdown;
                // A null update interval stores 7; zero or negative values are passed through
                // unchanged.
                row["UpdatesCheckAfterDays"] = businessObject.UpdatesCheckAfterDays == null ? 7 : businessObject.UpdatesCheckAfterDays;
                row["BounceManagerRunAtWinStartup"] = businessObject.BounceManagerRunAtWinStartup == null ? true : businessObject.BounceManagerRunAtWinStartup;
                row["BounceManagerStartAfterMinutes"] = businessObject.BounceManagerStartAfterMinutes == null ? 10 : businessObject.BounceManagerStartAfterMinutes;
                row["BounceManagerRunAutoAttempt"] = businessObject.BounceManagerRunAutoAttempt == null ? true : businessObject.BounceManagerRunAutoAttempt;
                row["BounceManagerEnableStatsCollectionService"] = businessObject.BounceManagerEnableStatsCollectionService == null ? true : businessObject.BounceManagerEnableStatsCollectionService;
                row["BounceManagerEnableContentBackupServiceOnServer"] = businessObject.BounceManagerEnableContentBackupServiceOnServer == null ? true : businessObject.BounceManagerEnableContentBackupServiceOnServer;
                row["BounceManagerEnableDataReplicationService"] = businessObject.BounceManagerEnableDataReplicationService == null ? true : businessObject.BounceManagerEnableDataReplicationService;
                // AskQuestionBeforeStart is the one BounceManager flag whose default is false.
                row["BounceManagerAskQuestionBeforeStart"] = businessObject.BounceManagerAskQuestionBeforeStart == null ? false : businessObject.BounceManagerAskQuestionBeforeStart;
                // SkinID is a string setting with no default, so a null skin reaches the row as
                // null.
                row["SkinID"] = businessObject.SkinID;
                row["OnExitAskQuestion"] = businessObject.OnExitAskQuestion == null ? true : businessObject.OnExitAskQuestion;
                // EnablePassword defaults to false, but the Password column below is written
                // either way; the flag does not decide whether encryption happens.
                row["EnablePassword"] = businessObject.EnablePassword == null ? false : businessObject.EnablePassword;
                // The password is the only value transformed on the way in. It is stored as the
                // output of Common.Cryptography.Encrypt, and PopulateBusinessObjectFromDataView
                // applies Decrypt when reading, so objects built by this class carry the plain
                // value.
                row["Password"] = Common.Cryptography.Encrypt(businessObject.Password);

                // Adding the row to dt is what lets InsertRow see it, because InsertRow receives
                // the whole table rather than the row.
                dt.Rows.Add(row);

                // InsertRow's result is converted to int and written into the caller's object, so
                // after a successful Insert that object carries its new ID.
                businessObject.ID = System.Convert.ToInt32(InsertRow(ref dt));
                // Returns true on every path that does not throw. A failure shows up as an
                // exception, never as false.
                return true;
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException, so the underlying database
                // error survives the rewrapping; the new message only says which table and method
                // failed.
                throw new System.Exception(_ObjectName + "::Insert::Error occured.", ex);
            }
            finally
            {
                // Disposed on success and failure alike. The added row belongs to dt, so nothing
                // from it is used after Insert returns.
                dt.Dispose();
            }
        }

        /// <summary>
        /// Updates a record representing the business object attributes in the Database and returns the boolean indicating successful update operation
        /// </summary>
        /// <param name="businessObject"></param>
        public bool Update(E9MiscAppSettings businessObject)
        {
            // As in Insert, this call sits outside the try, so a failure in GetSchemaTable is not
            // rewrapped.
            DataTable dt = GetSchemaTable(_ObjectName);
            try
            {
                // Update does not read the stored record first. It builds a fresh row and assigns
                // every column, so the row reflects the complete current state of the object.
                DataRow row = dt.NewRow();
                // The object's ID is the only value that ties this new row to an existing record.
                // It should be an ID set by Insert or by one of the select methods.
                row["ID"] = businessObject.ID;

                // The same defaults as in Insert apply. A setting left null on the object
                // therefore puts the default into the row, not the stored value; for example, a
                // null BackupAfterDays sends 15 even if the record holds 30.
                row["AttachmentsMaxLimit"] = businessObject.AttachmentsMaxLimit == null ? 0 : businessObject.AttachmentsMaxLimit;
                row["AttachmentsMaxSizeMB"] = businessObject.AttachmentsMaxSizeMB == null ? 0 : businessObject.AttachmentsMaxSizeMB;
                row["AttachmentsShowFileSize"] = businessObject.AttachmentsShowFileSize == null ? false : businessObject.AttachmentsShowFileSize;
                // Strings again pass through unchanged, null included.
                row["ContactListImportExportFormats"] = businessObject.ContactListImportExportFormats;
                row["ContactListImportExportDefaultLocation"] = businessObject.ContactListImportExportDefaultLocation;
                row["ContactListImportExportRememberLastLocation"] = businessObject.ContactListImportExportRememberLastLocation == null ? true : businessObject.ContactListImportExportRememberLastLocation;
                row["ReplicationMirrorContactList"] = businessObject.ReplicationMirrorContactList == null ? false : businessObject.ReplicationMirrorContactList;
                row["ReplicationInsertNewContacts"] = businessObject.ReplicationInsertNewContacts == null ? false : businessObject.ReplicationInsertNewContacts;
                row["ReplicationUpdateExistingContacts"] = businessObject.ReplicationUpdateExistingContacts == null ? false : businessObject.ReplicationUpdateExistingContacts;
                row["ReplicationUnsubscribeIfNotAvailable"] = businessObject.ReplicationUnsubscribeIfNotAvailable == null ? false : businessObject.ReplicationUnsubscribeIfNotAvailable;
                row["ReplicationDeleteIfNotRemoved"] = businessObject.ReplicationDeleteIfNotRemoved == null ? false : businessObject.ReplicationDeleteIfNotRemoved;
                row["ReplicationSyncronizationPeriodHours"] = businessObject.ReplicationSyncronizationPeriodHours == null ? 6 : businessObject.ReplicationSyncronizationPeriodHours;
                // Same 1000 default as Insert; the two lists must keep identical defaults, or a
                // record would change just from being saved.
                row["ContactListWizardViewDataSourceRecordLimit"] = businessObject.ContactListWizardViewDataSourceRecordLimit == null ? 1000 : businessObject.ContactListWizardViewDataSourceRecordLimit;
                row["EmailAccountDefaultSMTPPort"] = businessObject.EmailAccountDefaultSMTPPort == null ? 587 : businessObject.EmailAccountDefaultSMTPPort;
                row["EmailAccountDefaultPOP3Port"] = businessObject.EmailAccountDefaultPOP3Port == null ? 110 : businessObject.EmailAccountDefaultPOP3Port;
                row["LogDefaultLocation"] = businessObject.LogDefaultLocation;
                row["LogMaxSizeMB"] = businessObject.LogMaxSizeMB == null ? 2 : businessObject.LogMaxSizeMB;
                row["LogArchive"] = businessObject.LogArchive == null ? false : businessObject.LogArchive;
                row["CampaignStatsShowBy"] = businessObject.CampaignStatsShowBy == null ? (byte)0 : businessObject.CampaignStatsShowBy;
                row["CampaignStatsChartType"] = businessObject.CampaignStatsChartType == null ? (byte)0 : businessObject.CampaignStatsChartType;
                row["CampaignStatsChart3D"] = businessObject.CampaignStatsChart3D == null ? false : businessObject.CampaignStatsChart3D;
                row["CampaignStatsAllGroups"] = businessObject.CampaignStatsAllGroups == null ? true : businessObject.CampaignStatsAllGroups;
                row["CampaignStatsAllGroupsSortField"] = businessObject.CampaignStatsAllGroupsSortField;
                row["CampaignStatsAllGroupsSortAscending"] = businessObject.CampaignStatsAllGroupsSortAscending == null ? true : businessObject.CampaignStatsAllGroupsSortAscending;
                row["CampaignStatsAllCampaigns"] = businessObject.CampaignStatsAllCampaigns == null ? true : businessObject.CampaignStatsAllCampaigns;
                row["CampaignStatsAllCampaignsSortField"] = businessObject.CampaignStatsAllCampaignsSortField;
                row["CampaignStatsAllCampaignsSortAscending"] = businessObject.CampaignStatsAllCampaignsSortAscending == null ? true : businessObject.CampaignStatsAllCampaignsSortAscending;
                row["CampaignStatsAllAttempts"] = businessObject.CampaignStatsAllAttempts == null ? true : businessObject.CampaignStatsAllAttempts;
                row["CampaignStatsAllAttemptsSortField"] = businessObject.CampaignStatsAllAttemptsSortField;
                row["CampaignStatsAllAttemptsSortAscending"] = businessObject.CampaignStatsAllAttemptsSortAscending == null ? true : businessObject.CampaignStatsAllAttemptsSortAscending;
                row["CampaignStatsAllContactLists"] = businessObject.CampaignStatsAllContactLists == null ? true : businessObject.CampaignStatsAllContactLists;
                row["CampaignStatsAllContactListsSortField"] = businessObject.CampaignStatsAllContactListsSortField;
                row["CampaignStatsAllContactListsSortAscending"] = businessObject.CampaignStatsAllContactListsSortAscending == null ? true : businessObject.CampaignStatsAllContactListsSortAscending;
                row["CampaignStatsShowFields"] = businessObject.CampaignStatsShowFields;
                row["CampaignStatsHideFields"] = businessObject.CampaignStatsHideFields;
                row["BackupWholeSystem"] = businessObject.BackupWholeSystem == null ? true : businessObject.BackupWholeSystem;
                row["BackupLocation"] = businessObject.BackupLocation;
                // A null here sends 15 to UpdateRow, exactly as Insert does.
                row["BackupAfterDays"] = businessObject.BackupAfterDays == null ? 15 : businessObject.BackupAfterDays;
                row["BackupOverwrite"] = businessObject.BackupOverwrite == null ? true : businessObject.BackupOverwrite;
                row["UpdatesCheckAutomatic"] = businessObject.UpdatesCheckAutomatic == null ? true : businessObject.UpdatesCheckAutomatic;
                row["UpdatesCheckAtStartup"] = businessObject.UpdatesCheckAtStartup == null ? true : businessObject.UpdatesCheckAtStartup;
                row["UpdatesCheckAtShutdown"] = businessObject.UpdatesCheckAtShutdown == null ? true : businessObject.UpdatesCheckAtShutdown;
                row["UpdatesCheckAfterDays"] = businessObject.UpdatesCheckAfterDays == null ? 7 : businessObject.UpdatesCheckAfterDays;
                row["BounceManagerRunAtWinStartup"] = businessObject.BounceManagerRunAtWinStartup == null ? true : businessObject.BounceManagerRunAtWinStartup;
                row["BounceManagerStartAfterMinutes"] = businessObject.BounceManagerStartAfterMinutes == null ? 10 : businessObject.BounceManagerStartAfterMinutes;
                row["BounceManagerRunAutoAttempt"] = businessObject.BounceManagerRunAutoAttempt == null ? true : businessObject.BounceManagerRunAutoAttempt;
                row["BounceManagerEnableStatsCollectionService"] = businessObject.BounceManagerEnableStatsCollectionService == null ? true : businessObject.BounceManagerEnableStatsCollectionService;
                row["BounceManagerEnableContentBackupServiceOnServer"] = businessObject.BounceManagerEnableContentBackupServiceOnServer == null ? true : businessObject.BounceManagerEnableContentBackupServiceOnServer;
                row["BounceManagerEnableDataReplicationService"] = businessObject.BounceManagerEnableDataReplicationService == null ? true : businessObject.BounceManagerEnableDataReplicationService;
                row["BounceManagerAskQuestionBeforeStart"] = businessObject.BounceManagerAskQuestionBeforeStart == null ? false : businessObject.BounceManagerAskQuestionBeforeStart;
                row["SkinID"] = businessObject.SkinID;
                row["OnExitAskQuestion"] = businessObject.OnExitAskQuestion == null ? true : businessObject.OnExitAskQuestion;
                // EnablePassword is written independently of Password, so switching the flag off
                // still re-encrypts and writes whatever Password holds.
                row["EnablePassword"] = businessObject.EnablePassword == null ? false : businessObject.EnablePassword;
                // The row always holds Encrypt applied to the object's current Password. An object
                // loaded by a select and saved back unchanged therefore writes Encrypt of the
                // value Decrypt produced.
                row["Password"] = Common.Cryptography.Encrypt(businessObject.Password);

                // The row is added to dt before UpdateRow, which, like InsertRow, works on the
                // table as a whole.
                dt.Rows.Add(row);

                // Unlike Insert, the result is UpdateRow's own bool, so false can come back
                // without any exception.
                return UpdateRow(ref dt);
            }
            catch (Exception ex)
            {
                // Same wrapping as Insert: the message names the table and Update, and the cause
                // stays in InnerException.
                throw new System.Exception(_ObjectName + "::Update::Error occured.", ex);
            }
            finally
            {
                // Runs on every path once the try is entered, including the return of UpdateRow's
                // result.
                dt.Dispose();
            }
        }

        /// <summary>
        /// Selects a record from the DB and populates a business object instance with the data
        /// </summary>
        /// <param name="keys"></param>
        public E9MiscAppSettings SelectByPrimaryKey(E9MiscAppSettingsKeys keys)
        {
            // Only keys.ID is used for the lookup. A null keys object throws here, outside the
            // try, so that error reaches the caller unwrapped.
            DataView dv = GetByKeys(_ObjectName, keys.ID);

            try
            {
                // Zero matching rows returns null instead of throwing, so callers must check the
                // result.
                if (dv.Count > 0)
                {
                    E9MiscAppSettings businessObject = new E9MiscAppSettings();

                    // Only the first row of the view is read; if more than one row matched, the
                    // others are ignored.
                    PopulateBusinessObjectFromDataView(businessObject, dv[0]);

                    return businessObject;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Conversion failures from the reader, such as a DBNull ID or an out-of-range
                // byte, arrive here and are wrapped under SelectByPrimaryKey.
                throw new System.Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", ex);
            }
            finally
            {
                // Disposes the view whether or not a row was found.
                dv.Dispose();
            }
        }

        /// <summary>
        /// Returns one object per row of the table, in the order of the table's default view. An
        /// empty table gives an empty list, not null.
        /// </summary>
        public List<E9MiscAppSettings> SelectAll()
        {
            // The DataTable from GetAll is reached only through its DefaultView, and only that
            // view is disposed in the finally below.
            DataView dv = GetAll(_ObjectName).DefaultView;

            try
            {
                return PopulateObjectsFromDataView(dv);
            }
            catch (Exception ex)
            {
                // Errors from any row's conversion are wrapped here, so the caller gets no partial
                // list.
                throw new System.Exception(_ObjectName + "::SelectAll::Error occured.", ex);
            }
            finally
            {
                // Runs after the list is built, so the returned objects no longer depend on dv.
                dv.Dispose();
            }
        }

        /// <summary>
        /// fieldName is passed to GetByKeys as given; nothing here checks it against
        /// E9MiscAppSettingsFields. Whatever GetByKeys does with an unknown name happens outside
        /// the try, so it is not wrapped.
        /// </summary>
        public List<E9MiscAppSettings> SelectByField(string fieldName, object value)
        {
            DataView dv = GetByKeys(_ObjectName, fieldName, value);

            try
            {
                // Zero matches gives an empty list rather than null, unlike SelectByPrimaryKey.
                return PopulateObjectsFromDataView(dv);
            }
            catch (Exception ex)
            {
                // Failures during row conversion are reported with the SelectByField tag.
                throw new System.Exception(_ObjectName + "::SelectByField::Error occured.", ex);
            }
            finally
            {
                // Disposes the view returned by GetByKeys once the objects are built.
                dv.Dispose();
            }
        }

        /// <summary>
        /// Deletes by the ID column, named here as a literal rather than through
        /// E9MiscAppSettingsFields. The bool returned is DeleteByKeys' own result.
        /// </summary>
        public bool Delete(E9MiscAppSettingsKeys keys)
        {
            try
            {
                // A null keys throws inside the try, so unlike in SelectByPrimaryKey that error is
                // wrapped.
                return DeleteByKeys(_ObjectName, "ID", keys.ID);
            }
            catch (Exception ex)
            {
                // Failures of Delete are reported under the tag DeleteByKey, which is the text
                // that appears in messages.
                throw new System.Exception(_ObjectName + "::DeleteByKey::Error occured.", ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Works like Delete but on any column and value chosen by the caller; the column name is
        /// passed on unchecked.
        /// </summary>
        public bool DeleteByField(string fieldName, object value)
        {
            try
            {
                return DeleteByKeys(_ObjectName, fieldName, value);
            }
            catch (Exception ex)
            {
                // Wraps any DeleteByKeys failure with the DeleteByField tag and keeps the cause as
                // InnerException.
                throw new System.Exception(_ObjectName + "::DeleteByField::Error occured.", ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Both select paths read rows through this method. Each column name comes from the
        /// ToString() of the matching E9MiscAppSettingsFields member, so those member names must
        /// equal the column names exactly. A column holding DBNull leaves the property as the new
        /// object had it, and no Insert-style defaults are applied here.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9MiscAppSettings businessObject, DataRowView row)
        {
            // ID is read without a DBNull check, so every row passed in must carry an ID;
            // Convert.ToInt32 throws on DBNull.
            businessObject.ID = System.Convert.ToInt32(row[E9MiscAppSettings.E9MiscAppSettingsFields.ID.ToString()]);
            // Every other column uses the same guard: compare with DBNull.Value first, then
            // convert. For example, AttachmentsMaxLimit holding 25 sets the property to 25, while
            // DBNull skips the assignment.
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.AttachmentsMaxLimit.ToString()] != System.DBNull.Value)
            {
                businessObject.AttachmentsMaxLimit = System.Convert.ToInt32(row[E9MiscAppSettings.E9MiscAppSettingsFields.AttachmentsMaxLimit.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.AttachmentsMaxSizeMB.ToString()] != System.DBNull.Value)
            {
                businessObject.AttachmentsMaxSizeMB = System.Convert.ToInt32(row[E9MiscAppSettings.E9MiscAppSettingsFields.AttachmentsMaxSizeMB.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.AttachmentsShowFileSize.ToString()] != System.DBNull.Value)
            {
                // Convert.ToBoolean accepts a stored bool and also numeric values, treating 0 as
                // false and any other number as true.
                businessObject.AttachmentsShowFileSize = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.AttachmentsShowFileSize.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.ContactListImportExportFormats.ToString()] != System.DBNull.Value)
            {
                // Convert.ToString turns any non-null stored value into its string form; only
                // DBNull leaves the property unset.
                businessObject.ContactListImportExportFormats = System.Convert.ToString(row[E9MiscAppSettings.E9MiscAppSettingsFields.ContactListImportExportFormats.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.ContactListImportExportDefaultLocation.ToString()] != System.DBNull.Value)
            {
                businessObject.ContactListImportExportDefaultLocation = System.Convert.ToString(row[E9MiscAppSettings.E9MiscAppSettingsFields.ContactListImportExportDefaultLocation.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.ContactListImportExportRememberLastLocation.ToString()] != System.DBNull.Value)
            {
                businessObject.ContactListImportExportRememberLastLocation = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.ContactListImportExportRememberLastLocation.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.ReplicationMirrorContactList.ToString()] != System.DBNull.Value)
            {
                businessObject.ReplicationMirrorContactList = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.ReplicationMirrorContactList.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.ReplicationInsertNewContacts.ToString()] != System.DBNull.Value)
            {
                businessObject.ReplicationInsertNewContacts = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.ReplicationInsertNewContacts.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.ReplicationUpdateExistingContacts.ToString()] != System.DBNull.Value)
            {
                businessObject.ReplicationUpdateExistingContacts = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.ReplicationUpdateExistingContacts.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.ReplicationUnsubscribeIfNotAvailable.ToString()] != System.DBNull.Value)
            {
                businessObject.ReplicationUnsubscribeIfNotAvailable = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.ReplicationUnsubscribeIfNotAvailable.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.ReplicationDeleteIfNotRemoved.ToString()] != System.DBNull.Value)
            {
                businessObject.ReplicationDeleteIfNotRemoved = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.ReplicationDeleteIfNotRemoved.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.ReplicationSyncronizationPeriodHours.ToString()] != System.DBNull.Value)
            {
                // Read back with no check, so a stored 0 or negative period reaches the object as
                // is.
                businessObject.ReplicationSyncronizationPeriodHours = System.Convert.ToInt32(row[E9MiscAppSettings.E9MiscAppSettingsFields.ReplicationSyncronizationPeriodHours.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.ContactListWizardViewDataSourceRecordLimit.ToString()] != System.DBNull.Value)
            {
                businessObject.ContactListWizardViewDataSourceRecordLimit = System.Convert.ToInt32(row[E9MiscAppSettings.E9MiscAppSettingsFields.ContactListWizardViewDataSourceRecordLimit.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.EmailAccountDefaultSMTPPort.ToString()] != System.DBNull.Value)
            {
                businessObject.EmailAccountDefaultSMTPPort = System.Convert.ToInt32(row[E9MiscAppSettings.E9MiscAppSettingsFields.EmailAccountDefaultSMTPPort.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.EmailAccountDefaultPOP3Port.ToString()] != System.DBNull.Value)
            {
                businessObject.EmailAccountDefaultPOP3Port = System.Convert.ToInt32(row[E9MiscAppSettings.E9MiscAppSettingsFields.EmailAccountDefaultPOP3Port.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.LogDefaultLocation.ToString()] != System.DBNull.Value)
            {
                businessObject.LogDefaultLocation = System.Convert.ToString(row[E9MiscAppSettings.E9MiscAppSettingsFields.LogDefaultLocation.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.LogMaxSizeMB.ToString()] != System.DBNull.Value)
            {
                businessObject.LogMaxSizeMB = System.Convert.ToInt32(row[E9MiscAppSettings.E9MiscAppSettingsFields.LogMaxSizeMB.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.LogArchive.ToString()] != System.DBNull.Value)
            {
                businessObject.LogArchive = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.LogArchive.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsShowBy.ToString()] != System.DBNull.Value)
            {
                // Converted to byte to match what Insert and Update write. A stored value outside
                // 0 to 255 makes Convert.ToByte throw OverflowException, which the calling select
                // method wraps.
                businessObject.CampaignStatsShowBy = System.Convert.ToByte(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsShowBy.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsChartType.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsChartType = System.Convert.ToByte(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsChartType.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsChart3D.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsChart3D = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsChart3D.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllGroups.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsAllGroups = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllGroups.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllGroupsSortField.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsAllGroupsSortField = System.Convert.ToString(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllGroupsSortField.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllGroupsSortAscending.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsAllGroupsSortAscending = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllGroupsSortAscending.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllCampaigns.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsAllCampaigns = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllCampaigns.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllCampaignsSortField.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsAllCampaignsSortField = System.Convert.ToString(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllCampaignsSortField.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllCampaignsSortAscending.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsAllCampaignsSortAscending = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllCampaignsSortAscending.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllAttempts.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsAllAttempts = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllAttempts.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllAttemptsSortField.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsAllAttemptsSortField = System.Convert.ToString(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllAttemptsSortField.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllAttemptsSortAscending.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsAllAttemptsSortAscending = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllAttemptsSortAscending.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllContactLists.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsAllContactLists = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllContactLists.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllContactListsSortField.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsAllContactListsSortField = System.Convert.ToString(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllContactListsSortField.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllContactListsSortAscending.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsAllContactListsSortAscending = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsAllContactListsSortAscending.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsShowFields.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsShowFields = System.Convert.ToString(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsShowFields.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsHideFields.ToString()] != System.DBNull.Value)
            {
                businessObject.CampaignStatsHideFields = System.Convert.ToString(row[E9MiscAppSettings.E9MiscAppSettingsFields.CampaignStatsHideFields.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.BackupWholeSystem.ToString()] != System.DBNull.Value)
            {
                businessObject.BackupWholeSystem = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.BackupWholeSystem.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.BackupLocation.ToString()] != System.DBNull.Value)
            {
                businessObject.BackupLocation = System.Convert.ToString(row[E9MiscAppSettings.E9MiscAppSettingsFields.BackupLocation.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.BackupAfterDays.ToString()] != System.DBNull.Value)
            {
                // Unlike Insert, a DBNull BackupAfterDays is not turned into 15 here; the property
                // keeps the new object's own value.
                businessObject.BackupAfterDays = System.Convert.ToInt32(row[E9MiscAppSettings.E9MiscAppSettingsFields.BackupAfterDays.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.BackupOverwrite.ToString()] != System.DBNull.Value)
            {
                businessObject.BackupOverwrite = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.BackupOverwrite.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.UpdatesCheckAutomatic.ToString()] != System.DBNull.Value)
            {
                businessObject.UpdatesCheckAutomatic = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.UpdatesCheckAutomatic.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.UpdatesCheckAtStartup.ToString()] != System.DBNull.Value)
            {
                businessObject.UpdatesCheckAtStartup = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.UpdatesCheckAtStartup.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.UpdatesCheckAtShutdown.ToString()] != System.DBNull.Value)
            {
                businessObject.UpdatesCheckAtShutdown = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.UpdatesCheckAtShutdown.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.UpdatesCheckAfterDays.ToString()] != System.DBNull.Value)
            {
                businessObject.UpdatesCheckAfterDays = System.Convert.ToInt32(row[E9MiscAppSettings.E9MiscAppSettingsFields.UpdatesCheckAfterDays.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.BounceManagerRunAtWinStartup.ToString()] != System.DBNull.Value)
            {
                businessObject.BounceManagerRunAtWinStartup = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.BounceManagerRunAtWinStartup.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.BounceManagerStartAfterMinutes.ToString()] != System.DBNull.Value)
            {
                // Read as int, matching the 10-minute default written when the property is null.
                businessObject.BounceManagerStartAfterMinutes = System.Convert.ToInt32(row[E9MiscAppSettings.E9MiscAppSettingsFields.BounceManagerStartAfterMinutes.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.BounceManagerRunAutoAttempt.ToString()] != System.DBNull.Value)
            {
                businessObject.BounceManagerRunAutoAttempt = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.BounceManagerRunAutoAttempt.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.BounceManagerEnableStatsCollectionService.ToString()] != System.DBNull.Value)
            {
                businessObject.BounceManagerEnableStatsCollectionService = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.BounceManagerEnableStatsCollectionService.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.BounceManagerEnableContentBackupServiceOnServer.ToString()] != System.DBNull.Value)
            {
                businessObject.BounceManagerEnableContentBackupServiceOnServer = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.BounceManagerEnableContentBackupServiceOnServer.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.BounceManagerEnableDataReplicationService.ToString()] != System.DBNull.Value)
            {
                businessObject.BounceManagerEnableDataReplicationService = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.BounceManagerEnableDataReplicationService.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.BounceManagerAskQuestionBeforeStart.ToString()] != System.DBNull.Value)
            {
                businessObject.BounceManagerAskQuestionBeforeStart = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.BounceManagerAskQuestionBeforeStart.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.SkinID.ToString()] != System.DBNull.Value)
            {
                // SkinID is read back as a string, the same way it is written.
                businessObject.SkinID = System.Convert.ToString(row[E9MiscAppSettings.E9MiscAppSettingsFields.SkinID.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.OnExitAskQuestion.ToString()] != System.DBNull.Value)
            {
                businessObject.OnExitAskQuestion = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.OnExitAskQuestion.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.EnablePassword.ToString()] != System.DBNull.Value)
            {
                // Read separately from Password, so a row can have the flag false and still return
                // a decrypted password.
                businessObject.EnablePassword = System.Convert.ToBoolean(row[E9MiscAppSettings.E9MiscAppSettingsFields.EnablePassword.ToString()]);
            }
            if (row[E9MiscAppSettings.E9MiscAppSettingsFields.Password.ToString()] != System.DBNull.Value)
            {
                // The only decoded column: the stored text goes through
                // Common.Cryptography.Decrypt, the counterpart of the Encrypt call in Insert and
                // Update, so the object holds the plain password. A Decrypt failure surfaces
                // through the calling select's wrapper.
                businessObject.Password = Common.Cryptography.Decrypt(System.Convert.ToString(row[E9MiscAppSettings.E9MiscAppSettingsFields.Password.ToString()]));
            }
        }

        /// <summary>
        /// Builds a fresh object for each row and fills it through
        /// PopulateBusinessObjectFromDataView, keeping the view's row order. A view with zero rows
        /// returns an empty list. It does not dispose dv; its callers do that in their finally
        /// blocks.
        /// </summary>
        internal List<E9MiscAppSettings> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9MiscAppSettings> businessObjects = new List<E9MiscAppSettings>();
            // dv[i] walks the view rather than the underlying table, so any sort or filter on the
            // view decides which rows appear and in what order.
            for (int i = 0; i < dv.Count; i++)
            {
                E9MiscAppSettings businessObject = new E9MiscAppSettings();
                PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                // An object is added only after its row converts fully; a failing row throws out
                // of the loop, so no list is returned at all.
                businessObjects.Add(businessObject);
            }
            return businessObjects;
        }    
    }
}
