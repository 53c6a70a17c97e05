/*
 * Supplies, for each grid of the application, a dictionary that maps a data field name (key) to
 * the column caption shown for it (value). Each property getter clears its backing dictionary and
 * refills it with a fixed set of pairs before returning it. Every read therefore rebuilds the same
 * contents and returns the same instance. Changes a caller makes to a returned dictionary last
 * only until that property is read again, and a reference kept from an earlier read sees the
 * refill.
 */
using System;
using System.Collections.Generic;

namespace ZENLENIA.Model.Application
{
    #region Class: GridColumns
    /// <summary>
    /// Represents Grid's Column
    /// </summary>
    public class GridColumns
    {
        /// <summary>
        /// The backing dictionaries are public and start empty. Reading one directly before its
        /// property has been read gives an empty dictionary, and afterwards it gives whatever the
        /// last getter put in it.
        /// </summary>
        public Dictionary<string, string> gvCampaigns = new Dictionary<string, string>();
        public Dictionary<string, string> gvAttempts = new Dictionary<string, string>();
        public Dictionary<string, string> gvContactLists = new Dictionary<string, string>();
        public Dictionary<string, string> gvContacts = new Dictionary<string, string>();
        public Dictionary<string, string> gvEmailAccounts = new Dictionary<string, string>();
        public Dictionary<string, string> gvMessages = new Dictionary<string, string>();
        public Dictionary<string, string> gvPolls = new Dictionary<string, string>();
        public Dictionary<string, string> gvRSS = new Dictionary<string, string>();
        public Dictionary<string, string> gvEvent = new Dictionary<string, string>();

        #region Properties

        #region Campaigns Grid
        public Dictionary<string, string> GridCampaigns
        {
            get {
                // Clear must come first because Add throws ArgumentException on a key already
                // present; without it, the second read of this property would fail on CampaignID.
                this.gvCampaigns.Clear();
                this.gvCampaigns.Add("CampaignID", "Campaign ID");
                this.gvCampaigns.Add("GroupID", "Group ID");
                this.gvCampaigns.Add("GroupName", "Group Name");
                this.gvCampaigns.Add("CampaignName", "Campaign Name");
                this.gvCampaigns.Add("Attempts", "Attempts");
                this.gvCampaigns.Add("Auto", "Transmission");
                this.gvCampaigns.Add("Modified", "Modified");
                this.gvCampaigns.Add("Status", "Status");

                // Returns the field itself, not a copy, so a caller that adds or removes entries
                // changes gvCampaigns until the next read clears it.
                return this.gvCampaigns;            
            }
        }

        /// <summary>
        /// Fills the gvAttempts field; like every getter here it clears before adding, so repeated
        /// reads do not hit duplicate keys.
        /// </summary>
        public Dictionary<string, string> GridCampaignAttempts
        {
            get {
                this.gvAttempts.Clear();
                this.gvAttempts.Add("CampaignID", "Campaign ID");
                this.gvAttempts.Add("AttemptID", "Attempt ID");
                this.gvAttempts.Add("AttemptNo", "Attempt#");
                this.gvAttempts.Add("TotalRecords", "Total Contacts");
                this.gvAttempts.Add("Sent", "Sent");
                this.gvAttempts.Add("Failed", "Failed");
                this.gvAttempts.Add("Status", "Status");
                this.gvAttempts.Add("SentDate", "Sent Date");

                return this.gvAttempts;   
            }
        }
        #endregion

        #region Contact List Grid
        /// <summary>
        /// Ten pairs, starting with ID captioned 'Contact List ID'; the contact grid gives its
        /// DataSourceID key the same caption.
        /// </summary>
        public Dictionary<string, string> GridContactLists
        {
            get {
                this.gvContactLists.Clear();
                this.gvContactLists.Add("ID", "Contact List ID");
                this.gvContactLists.Add("GroupID", "Group ID");
                this.gvContactLists.Add("GroupName", "Group");
                this.gvContactLists.Add("Name", "Name");
                this.gvContactLists.Add("Description", "Description");
                this.gvContactLists.Add("Type", "Type");
                this.gvContactLists.Add("File", "File");
                // This key contains a space and differs from its caption; keys are stored exactly
                // as written, so a lookup by key must use 'Total Records' with the space.
                this.gvContactLists.Add("Total Records", "Valid Records");
                this.gvContactLists.Add("Status", "Status");
                this.gvContactLists.Add("Date", "Date");

                return this.gvContactLists;   
            }
        }
        #endregion

        #region Contact Grid
        /// <summary>
        /// The largest set here, 31 pairs, all cleared and re-added on every read.
        /// </summary>
        public Dictionary<string, string> GridContacts
        {
            get {
                this.gvContacts.Clear();
                this.gvContacts.Add("ID", "Contact ID");
                this.gvContacts.Add("DataSourceID", "Contact List ID");
                this.gvContacts.Add("Data1", "First Email");
                this.gvContacts.Add("Data2", "Second Email");
                this.gvContacts.Add("Title", "Title");
                this.gvContacts.Add("FirstName", "First Name");
                this.gvContacts.Add("LastName", "Last Name");
                this.gvContacts.Add("Address1", "Address Line 1");
                this.gvContacts.Add("Address2", "Address Line 2");
                this.gvContacts.Add("City", "City");
                this.gvContacts.Add("State", "State/County/Province");
                this.gvContacts.Add("ZipCode", "Zip Code");
                this.gvContacts.Add("Country", "Country");
                this.gvContacts.Add("Field1", "Custom Field 1");
                this.gvContacts.Add("Field2", "Custom Field 2");
                this.gvContacts.Add("Field3", "Custom Field 3");
                this.gvContacts.Add("Unsubscribe", "Unsubscribe");
                this.gvContacts.Add("Sent", "Sent");
                this.gvContacts.Add("Rejections", "Rejections");
                this.gvContacts.Add("NotExist", "Not Exists Warnings");
                this.gvContacts.Add("InboxFull", "Inbox Full Warnings");
                this.gvContacts.Add("ConnectionError", "Connection Errors");
                this.gvContacts.Add("Success", "Success");
                this.gvContacts.Add("Browsed", "Link Clicks");
                this.gvContacts.Add("Read", "Read");
                this.gvContacts.Add("DeletedNotRead", "Deleted Without Read");
                this.gvContacts.Add("IPAddress", "IP Address");
                this.gvContacts.Add("IPAddressList", "IP Address List");
                this.gvContacts.Add("Verified", "Verified");
                this.gvContacts.Add("Status", "Status");
                this.gvContacts.Add("UpdateDate", "Update Date");
                return this.gvContacts;   
            }
        }
        #endregion

        #region Email Accounts
        /// <summary>
        /// Five pairs, with GroupID and GroupName as separate keys, the same pattern the campaign
        /// and contact list grids use.
        /// </summary>
        public Dictionary<string, string> GridEmailAccounts
        {
            get {
                this.gvEmailAccounts.Clear();
                this.gvEmailAccounts.Add("ID", "Email ID");
                this.gvEmailAccounts.Add("GroupID", "Group ID");
                this.gvEmailAccounts.Add("GroupName", "Group");
                this.gvEmailAccounts.Add("Title", "Title");
                this.gvEmailAccounts.Add("Email", "Email");

                return this.gvEmailAccounts;   
            }
        }
        #endregion

        #region Messages
        public Dictionary<string, string> GridMessages
        {
            get {
                this.gvMessages.Clear();
                this.gvMessages.Add("ID", "Message ID");
                this.gvMessages.Add("GroupID", "Group ID");
                this.gvMessages.Add("GroupName", "Group");
                this.gvMessages.Add("Subject", "Subject");
                this.gvMessages.Add("FromEmailCaption", "Sender Email Caption");
                this.gvMessages.Add("ViewType", "Message Type");
                // The key 'Sent Date' holds a space, unlike the SentDate key in the attempts grid,
                // so the two are distinct keys.
                this.gvMessages.Add("Sent Date", "Sent Date");

                return this.gvMessages;   
            }
        }
        #endregion

        #region Polls
        /// <summary>
        /// Uses a single 'Group' key rather than the GroupID and GroupName pair of the other
        /// grouped grids; the event grid does the same.
        /// </summary>
        public Dictionary<string, string> GridPolls
        {
            get {
                this.gvPolls.Clear();
                this.gvPolls.Add("ID", "Poll ID");
                this.gvPolls.Add("Group", "Group");
                this.gvPolls.Add("Subject", "Subject");
                this.gvPolls.Add("Question", "Question");
                this.gvPolls.Add("Status", "Status");

                return this.gvPolls;   
            }
        }
        #endregion

        #region RSS
        /// <summary>
        /// Eight pairs, from ID through DontShowDescription; it returns the gvRSS instance itself,
        /// so two callers reading this property share one dictionary.
        /// </summary>
        public Dictionary<string, string> GridRSS
        {
            get {
                this.gvRSS.Clear();
                this.gvRSS.Add("ID", "RSS ID");
                this.gvRSS.Add("OrderID", "Order ID");
                this.gvRSS.Add("URL", "RSS Feed Link");
                this.gvRSS.Add("Caption", "RSS Header Caption");
                this.gvRSS.Add("ShowMaxItems", "Max Items");
                this.gvRSS.Add("ShowDuration", "Duration");
                this.gvRSS.Add("DontShowDate", "Show Date?");
                this.gvRSS.Add("DontShowDescription", "Show Description?");

                return this.gvRSS;   
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Six pairs with a single 'Group' key, as in the poll grid; it returns the shared gvEvent
        /// instance after refilling it.
        /// </summary>
        public Dictionary<string, string> GridEvent
        {
            get {
                this.gvEvent.Clear();
                this.gvEvent.Add("ID", "Event ID");
                this.gvEvent.Add("Group", "Group");
                this.gvEvent.Add("Title", "Title");
                this.gvEvent.Add("Type", "Type");
                this.gvEvent.Add("Status", "Status");
                this.gvEvent.Add("StartDate", "Start Date");

                return this.gvEvent;   
            }
        }
        #endregion

        #endregion
    }
    #endregion
}
