/*
 * Gives access to E9Campaigns records. Insert and Update first check IsValid and then go to an
 * E9CampaignsSql instance created in the constructor; reads and deletes pass straight through.
 * CountAttempts and DeleteCampaignRelatedInfo reach tables beyond the campaign table by creating
 * other entity factories on each call. The first counts a campaign's attempts, and the second
 * clears rows tied to a campaign ID in nine related tables.
 */
#region

using System;
using System.Collections.Generic;
using ZENLENIA.Model;
using ZENLENIA.Model.BusinessLayer.DataLayer;
using ZENLENIA.Model.BusinessLayer;

#endregion

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9CampaignsFactory
    {
        private ZENLENIA.Model.BusinessLayer.DataLayer.E9CampaignsSql _dataObject = null;

        public E9CampaignsFactory()
        {
            _dataObject = new ZENLENIA.Model.BusinessLayer.DataLayer.E9CampaignsSql();
        }

        public bool Insert(E9Campaigns businessObject)
        {
            // check for object validity
            if (businessObject.IsValid == false)
            {
                // The broken-rule list becomes the exception message, and nothing is written for
                // an invalid object.
                throw new BusinessLayer.InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            // call the insert method
            return _dataObject.Insert(businessObject);
        }

        public bool Update(E9Campaigns businessObject)
        {
            // check for object validity
            if (businessObject.IsValid == false)
            {
                throw new BusinessLayer.InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            // call the update method
            return _dataObject.Update(businessObject);
        }

        /// <summary>
        /// Loads every attempt row for the campaign and returns the list's size; for example, three
        /// matching rows give 3. Full objects are built only to be counted.
        /// </summary>
        public int CountAttempts(Int64 campaignID)
        {
            // A new attempts factory is created on each call rather than kept as a field.
            ZENLENIA.Model.BusinessLayer.E9CampaignAttemptsFactory attemptsFactory =
                new E9CampaignAttemptsFactory();

            List<E9CampaignAttempts> attempts =
                attemptsFactory.GetAllBy(ZENLENIA.Model.BusinessLayer.E9CampaignAttempts.E9CampaignAttemptsFields.CampaignID, campaignID);
            return attempts.Count;
        }

        public E9Campaigns GetByPrimaryKey(E9CampaignsKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }

        public List<E9Campaigns> GetAll()
        {
            return _dataObject.SelectAll();
        }

        public List<E9Campaigns> GetAllBy(E9Campaigns.E9CampaignsFields fieldName, object value)
        {
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        public bool Delete(E9CampaignsKeys keys)
        {
            return _dataObject.Delete(keys);
        }

        /// <summary>
        /// Deletes by any E9Campaigns field, with the enum member's name used as the column.
        /// </summary>
        public bool Delete(E9Campaigns.E9CampaignsFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }

        /// <summary>
        /// Clears rows that reference the campaign ID in related tables but leaves the E9Campaigns
        /// row itself, which Delete removes, so a full removal needs both calls.
        /// </summary>
        public void DeleteCampaignRelatedInfo(Int64 ID)
        {
            E9CampaignDataSourceFactory DataSourceCampFact;
            Exception exception;
            // Each deletion has its own try, so one that throws does not stop the later ones. The
            // caught exception is only stored in a local variable, so the method returns normally
            // even when some deletions failed.
            try
            {
                DataSourceCampFact = new E9CampaignDataSourceFactory();
                DataSourceCampFact.Delete(E9CampaignDataSource.E9CampaignDataSourceFields.CampaignID, ID);
            }
            catch (Exception exc) { exception = exc;}

            try
            {
                E9CampaignAttemptsFactory factory = new E9CampaignAttemptsFactory();
                factory.Delete(E9CampaignAttempts.E9CampaignAttemptsFields.CampaignID, ID);
            }
            catch (Exception exc) { exception = exc; }
            try
            {
                E9CampaignStatsFactory factory = new E9CampaignStatsFactory();
                factory.Delete(E9CampaignStats.E9CampaignStatsFields.CampaignID, ID);
            }
            catch (Exception exc) { exception = exc; }
            try
            {
                E9CampaignProgressFactory factory = new E9CampaignProgressFactory();
                factory.Delete(E9CampaignProgress.E9CampaignProgressFields.CampaignID, ID);
            }
            catch (Exception exc) { exception = exc; }

            try
            {
                E9CampaignSenderAccountsEmailFactory factory = new E9CampaignSenderAccountsEmailFactory();
                factory.Delete(E9CampaignSenderAccountsEmail.E9CampaignSenderAccountsEmailFields.CampaignID, ID);
            }
            catch (Exception exc) { exception = exc;}

            try
            {
                E9CampaignsEmailSettingsFactory factory = new E9CampaignsEmailSettingsFactory();
                factory.Delete(E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.CampaignID, ID);
            }
            catch (Exception exc) { exception = exc; }

            try
            {
                E9CampaignAttemptDataSourceSubjectFactory factory = new E9CampaignAttemptDataSourceSubjectFactory();
                factory.Delete(E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields.CampaignID, ID);
            }
            catch (Exception exc) { exception = exc; }

            try
            {
                E9NonProcessedEmailsFactory factory = new E9NonProcessedEmailsFactory();
                factory.Delete(E9NonProcessedEmails.E9NonProcessedEmailsFields.CampaignID, ID);
            }
            catch (Exception exc) { exception = exc; }
            try
            {
                E9CampaignScheduleFactory factory = new E9CampaignScheduleFactory();
                // Schedule rows are cleared last, after the other eight tables.
                factory.Delete(E9CampaignSchedule.E9CampaignScheduleFields.CampaignID, ID);
            }
            catch (Exception exc) { exception = exc; }
        }
    }
}
