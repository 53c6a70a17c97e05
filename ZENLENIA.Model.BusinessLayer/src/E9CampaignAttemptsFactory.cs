/*
 * Exposes E9CampaignAttempts persistence by delegating to one E9CampaignAttemptsSql instance
 * created in the constructor. Insert and Update first check the object's IsValid and refuse
 * invalid objects. Reads and deletes pass straight through, converting field enum members to
 * column name strings. DeleteAttemptRelated clears rows in seven other tables that refer to an
 * attempt.
 */
using System;
using System.Collections.Generic;

namespace ZENLENIA.Model.BusinessLayer
{
	/// <summary>
	/// Summary description for E9CampaignAttemptsFactory
	/// </summary>
    public class E9CampaignAttemptsFactory
    {
        private DataLayer.E9CampaignAttemptsSql _dataObject = null;

        public E9CampaignAttemptsFactory()
        {
            _dataObject = new DataLayer.E9CampaignAttemptsSql();
        }

		#region public methods to be exposed
        public bool Insert(E9CampaignAttempts businessObject)
        {
            // An invalid object throws InvalidBusinessObjectException carrying the broken rules
            // text, so nothing reaches the data layer.
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Insert(businessObject);
        }

        public bool Update(E9CampaignAttempts businessObject)
        {
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Update(businessObject);
        }

        public E9CampaignAttempts GetByPrimaryKey(E9CampaignAttemptsKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }

        public List<E9CampaignAttempts> GetAll()
        {
            return _dataObject.SelectAll();
        }

        public List<E9CampaignAttempts> GetAllBy(E9CampaignAttempts.E9CampaignAttemptsFields fieldName, object value)
        {
            // The enum member's name is used as the column name, e.g. CampaignID selects by the
            // CampaignID column.
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        public bool Delete(E9CampaignAttemptsKeys keys)
        {
            return _dataObject.Delete(keys);
        }

        public bool Delete(E9CampaignAttempts.E9CampaignAttemptsFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }

		#endregion

        /// <summary>
        /// Deletes, by AttemptID, the rows tied to one attempt in data sources, stats, progress,
        /// sender email accounts, data source subjects, non-processed emails and schedules, in that
        /// order. Each delete has its own try block, so a failure in one table is swallowed and the
        /// remaining tables are still processed; the caller gets no exception either way. The
        /// attempt row itself is not deleted here.
        /// </summary>
        public void DeleteAttemptRelated(long ID)
        {
            try
            {
                // A new factory is created for each table, each with its own data object.
                E9CampaignDataSourceFactory objDataSource = new E9CampaignDataSourceFactory();
                objDataSource.Delete(E9CampaignDataSource.E9CampaignDataSourceFields.AttemptID, ID);
            }
            catch(Exception ex){/*Exception handled intentionaly*/}

            try
            {
                E9CampaignStatsFactory objCampaignStatsFactory = new E9CampaignStatsFactory();
                objCampaignStatsFactory.Delete(E9CampaignStats.E9CampaignStatsFields.AttemptID, ID);
            }
            catch (Exception ex) {/*Exception handled intentionaly*/}

            try
            {
                E9CampaignProgressFactory objCampaignProgressFactory = new E9CampaignProgressFactory();
                objCampaignProgressFactory.Delete(E9CampaignProgress.E9CampaignProgressFields.AttemptID, ID);
            }
            catch (Exception ex) { /*Exception handled intentionaly*/}

            try
            {
                E9CampaignSenderAccountsEmailFactory objCampaignSenderAccountsEmailFactory = new E9CampaignSenderAccountsEmailFactory();
                objCampaignSenderAccountsEmailFactory.Delete(E9CampaignSenderAccountsEmail.E9CampaignSenderAccountsEmailFields.AttemptID, ID);
            }
            catch (Exception ex) {/*Exception handled intentionaly*/}

            try
            {
                E9CampaignAttemptDataSourceSubjectFactory objCampaignAttemptDataSourceSubjectFactory = new E9CampaignAttemptDataSourceSubjectFactory();
                objCampaignAttemptDataSourceSubjectFactory.Delete(E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields.AttemptID, ID);
            }
            catch (Exception ex) {/*Exception handled intentionaly*/}

            try
            {
                E9NonProcessedEmailsFactory objE9NonProcessedEmailsFactory = new E9NonProcessedEmailsFactory();
                objE9NonProcessedEmailsFactory.Delete(E9NonProcessedEmails.E9NonProcessedEmailsFields.AttemptID, ID);
            }
            catch (Exception ex) {/*Exception handled intentionaly*/}


            try
            {
                E9CampaignScheduleFactory objFactory = new E9CampaignScheduleFactory();
                objFactory.Delete(E9CampaignSchedule.E9CampaignScheduleFields.AttemptID, ID);
            }
            catch (Exception ex) {/*Exception handled intentionaly*/}
        }
    }
}
