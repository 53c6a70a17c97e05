/*
 * Gives business-level access to polls: Insert and Update refuse objects that fail validation, and
 * the other CRUD calls pass straight through to an E9PollsSql instance. ComposePollBody loads an
 * HTML poll template and fills its {Question}, {Body} and {Options} placeholders. While the poll's
 * status is Created, the options part is a list of vote links. Otherwise it is a percentage bar
 * chart built from E9PollResults. GetPollAttemptsList goes from a poll to the messages that carry
 * it, and then to the campaign attempts behind those messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using Common;
using ZENLENIA.Model.BusinessLayer.DataLayer;


namespace ZENLENIA.Model.BusinessLayer
{
    public class E9PollsFactory
    {
        #region Variables

        /// <summary>
        /// Created in the constructor and used by every CRUD call on this instance.
        /// </summary>
        ZENLENIA.Model.BusinessLayer.DataLayer.E9PollsSql _dataObject = null;

        #endregion//Variables



        public E9PollsFactory()
        {
            _dataObject = new ZENLENIA.Model.BusinessLayer.DataLayer.E9PollsSql();
        }

        #region Public Methods


        public bool Insert(E9Polls businessObject)
        {
            // Validation runs before any data access, so an invalid object never reaches the
            // table; the exception text is the broken-rule list.
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Insert(businessObject);
        }

        public bool Update(E9Polls businessObject)
        {
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }
            return _dataObject.Update(businessObject);
        }

        public E9Polls GetByPrimaryKey(E9PollsKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }

        public List<E9Polls> GetAll()
        {
            return _dataObject.SelectAll();
        }
        public List<E9Polls> GetAllBy(E9Polls.E9PollsFields fieldName, object value)
        {
            // The enum member name becomes the column name passed to the data layer.
            return _dataObject.SelectByField(fieldName.ToString(), value);

        }

        public bool Delete(E9PollsKeys keys)
        {
            return _dataObject.Delete(keys);
        }

        public bool Delete(E9Polls.E9PollsFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }

        public string ComposePollBody(string body, long pollID)
        {
            // Without message, campaign, attempt or data-source context, those IDs become 0 and
            // new empty sender and recipient objects are used, so any vote links carry zeros and
            // whatever those new objects hold.
            return ComposePollBody(body, pollID, 0, 0, 0, 0, new E9SenderAccountsEmail(), new E9DataSourceCollection());
        }
        public string ComposePollBody(string body, long pollID, long messageID, long campaignID, long attemptID, long dataSourceID, E9SenderAccountsEmail objSenderEmail, E9DataSourceCollection objToEmail)
        {
            // The path is built from the application's user-data folder; the three Replace calls
            // below only take effect if the file contains those placeholders.
            string template = new E9ComposeBodyEmailFactory().GetTemplateBody(Common.MMParams.AppUserDataPath + "Templates\\New\\MMAPP\\Poll\\Poll.htm");
            // A new factory loads the poll; both objPoll.Question and the options lookup need a
            // poll to be found.
            E9Polls objPoll = new E9PollsFactory().GetByPrimaryKey(new E9PollsKeys(pollID));
            template = template.Replace("{Question}", objPoll.Question);
            template = template.Replace("{Body}", body);
            template = template.Replace("{Options}", GetOptionsHTML(objPoll, messageID, campaignID, attemptID, dataSourceID, objSenderEmail, objToEmail));
            return template;
        }

        private string GetOptionsHTML(E9Polls objPoll, long messageID, long campaignID, long attemptID, long dataSourceID, E9SenderAccountsEmail objSenderEmail, E9DataSourceCollection objToEmail)
        {

            List<E9PollOptions> objOptions = new E9PollOptionsFactory().GetAllBy(E9PollOptions.E9PollOptionsFields.PollID, objPoll.ID);
            // Ascending OrderID sets the display order and, in the Created branch, the 1-based
            // number shown before each option.
            objOptions.Sort(delegate(E9PollOptions obj1, E9PollOptions obj2) { return Comparer<int>.Default.Compare(obj1.OrderID, obj2.OrderID); });
            string html = string.Empty;
            string strOptionsHtml = string.Empty;
            // Only a poll in Created status gets clickable options; any other status shows
            // results.
            if (objPoll.Status == Common.Enums.PollStatus.Created)
            {
                html = "<tr><td style=\"text-align:left;padding:7px; padding-top:12px; padding-bottom:12px; border-bottom:1px solid #99CC00; background-color:#FFFFFF; font-weight:1000; font-size:12px; color:#003366; font-family:Arial, Helvetica, sans-serif; \"> <a href=\"{OptionLink}\" style=\"text-decoration:none; font:Arial, Helvetica, sans-serif; color:#003366;\">{Option}</td></tr>";
                for (int i = 0; i < objOptions.Count; i++)
                {
                    // The query string carries the poll, option, message, campaign, attempt,
                    // data-source and recipient IDs in plain form. The recipient address, the
                    // "~"-joined sender fields and the current time each pass through
                    // Cryptography.Encrypt.
                    string strOptionLink = "http://www.pollvote.example/NBL/Services/MM10PollVote.aspx" + "?PID=" + objPoll.ID + "&OID=" + objOptions[i].ID + "&MID=" + messageID + "&Cmp=" + campaignID + "&Atm=" + attemptID + "&DID=" + dataSourceID + "&CID=" + objToEmail.ID + "&To=" + Cryptography.Encrypt(objToEmail.Data1) + "&Sender=" + Cryptography.Encrypt(objSenderEmail.Email) + "~" + Cryptography.Encrypt(objSenderEmail.UserID ) + "~" + Cryptography.Encrypt(objSenderEmail.Password) + "~" + Cryptography.Encrypt(objSenderEmail.SMTP) + "~" + Cryptography.Encrypt(objSenderEmail.SMTPPort.ToString()) + "&Time=" + Cryptography.Encrypt(System.DateTime.Now.ToString());
                    // Both placeholders in the row template are filled, and each option's text
                    // gets its position as a prefix, e.g. "1: Yes" for the first.
                    strOptionsHtml += html.Replace("{Option}", (i + 1) + ": " + objOptions[i].Text).Replace("{OptionLink}", strOptionLink);
                }
            }
            else
            {
                List<E9PollResults> objResults = new E9PollResultsFactory().GetAllBy(E9PollResults.E9PollResultsFields.PollID, objPoll.ID);
                // overallCount sums TotalVotes over every result of the poll, including rows whose
                // PollOptionID matches none of the loaded options.
                long overallCount = objResults.Select(obj => obj.TotalVotes).Sum();

		// fill orderID with percentages
		long totalVotes = 0;
                for (int i = 0; i < objOptions.Count; i++)
                {
                    // The lambda reads objOptions[i] when Where actually runs, which is inside Sum
                    // on this same line, so i still holds the current index.
                    totalVotes = objResults.Where(obj => obj.PollOptionID == objOptions[i].ID).Select(obj => obj.TotalVotes).Sum();
                    Double percentage = 0;
                    // With no votes at all the division is skipped and every option shows 0%.
                    if (overallCount != 0)
                        percentage = Convert.ToDouble(totalVotes ) / Convert.ToDouble(overallCount) * 100;

                    // OrderID is reused to hold the rounded percentage on these in-memory objects.
                    // Convert.ToInt32 rounds half to even, so 1 vote of 8 (12.5) shows 12 and 3 of
                    // 8 (37.5) shows 38. The shown values need not add up to 100.
                    objOptions[i].OrderID = Convert.ToInt32(percentage);

                }

                // Re-sorted by percentage, highest first; List.Sort is not stable, so options with
                // equal percentages may come in any order.
                objOptions.Sort(delegate(E9PollOptions obj1, E9PollOptions obj2) { return Comparer<int>.Default.Compare(obj2.OrderID, obj1.OrderID); });
                for (int i = 0; i < objOptions.Count; i++)
                {
                    strOptionsHtml += OptionResultGraphColumn(objOptions[i].OrderID, objOptions[i].Text);
                }
            }
            return strOptionsHtml;
        }

        private string OptionResultGraphColumn(int percentage, string optionText)
        {
            // The bar's width is the percentage of the cell, so 0% gives a zero-width bar.
            string htmlGraph = "<div style=\"background-color:" + ColorTranslator.ToHtml(Color.Navy) + "; text-align:right; height:2px; width:" + percentage + "%; font-size: x-small;\">&nbsp;</div>";

            string columnHtml = "<tr><td style=\"text-align:left;vertical-align:middle;padding:7px; padding-top:12px; padding-bottom:12px; border-bottom:1px solid #99CC00; background-color:#FFFFFF; font-weight:1000; font-size:12px; color:#003366; font-family:Arial, Helvetica, sans-serif; \">" + optionText + " - " + percentage + "%" + htmlGraph + "</td></tr>";

            return columnHtml;
        }
#endregion //Public Methods

        public List<E9CampaignAttempts> GetPollAttemptsList(long pollID)
        {
            // Every message linked to the poll is read, and all attempt-subject rows are loaded
            // once up front, then filtered in memory per message.
            List<E9ComposeBodyEmailPoll> objPollMessageList = new E9ComposeBodyEmailPollFactory().GetAllBy(E9ComposeBodyEmailPoll.E9ComposeBodyEmailPollFields.PollID,pollID);
            List<E9CampaignAttemptDataSourceSubject> objAttemptSubjectList = new E9CampaignAttemptDataSourceSubjectFactory().GetAll();
            List<E9CampaignAttempts> objAttemptlList = new List<E9CampaignAttempts>();
            foreach (E9ComposeBodyEmailPoll objPollMsg in objPollMessageList)
            {
                List<E9CampaignAttemptDataSourceSubject> objSubList = objAttemptSubjectList.Where(obj => obj.MessageID == objPollMsg.MessageID).ToList();
                for (int k = 0; k < objSubList.Count; k++)
                {
                    try
                    {
                        E9CampaignAttempts objAttempt = new E9CampaignAttemptsFactory().GetByPrimaryKey(new E9CampaignAttemptsKeys(objSubList[k].AttemptID));
                        // Contains uses the default equality of E9CampaignAttempts, so two loaded
                        // copies of one attempt are collapsed only if that type treats them as
                        // equal.
                        if (!objAttemptlList.Contains(objAttempt))
                            objAttemptlList.Add(objAttempt);
                    }
                    catch (Exception ex) {
                        // A failure for one attempt is logged and skipped, so the list returned
                        // can lack attempts instead of the whole call failing.
                        Common.Logs.ErrorLog(ex);
                    }
                }
            }

            return objAttemptlList;
        }
    }
}
