using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using Common.Enums;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Factory type business logic of Groups
    /// </summary>
    public class E9GroupsFactory
    {
        /// <summary>
        /// Data object for ZENLENIA Groups.
        /// </summary>
        private ZENLENIA.Model.BusinessLayer.DataLayer.E9GroupsSql _dataObject = null;

        /// <summary>
        /// Creates a new instance of this E9GroupsFactory type.
        /// </summary>
        public E9GroupsFactory()
        {
            this._dataObject = new E9GroupsSql();
        }

        /// <summary>
        /// Inserts a new E9Groups object.
        /// </summary>
        /// <param name="businessObject">E9Groups Business Object</param>
        /// <returns></returns>
        public bool Insert(E9Groups businessObject)
        {
            // Invalid objects never reach the data layer. The exception message lists every broken
            // rule, one per line.
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }
            return this._dataObject.Insert(businessObject);
        }

        /// <summary>
        /// Updates an E9Groups object.
        /// </summary>
        /// <param name="businessObject">E9Groups Business Object</param>
        /// <returns></returns>
        public bool Update(E9Groups businessObject)
        {
            // Same validation gate as Insert, so an update can fail on any rule, not only on
            // fields that changed.
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }
            return this._dataObject.Update(businessObject);
        }

        /// <summary>
        /// CountCampaigns.
        /// </summary>
        /// <param name="groupID">Group id</param>
        /// <returns></returns>
        public int CountCampaigns(long groupID)
        {
            // Loads every campaign of the group and counts in memory, keeping only campaigns not
            // flagged Deleted.
            List<E9Campaigns> existingObjects = (new E9CampaignsFactory()).GetAllBy(E9Campaigns.E9CampaignsFields.GroupID, groupID);

            existingObjects = existingObjects.Where(obj => obj.Deleted == false).ToList();

            return existingObjects.Count;
        }

        /// <summary>
        /// CountContactList.
        /// </summary>
        /// <param name="groupID">Group id</param>
        /// <returns></returns>
        public int CountContactList(long groupID)
        {
            // Same in-memory filter as CountCampaigns: contact lists flagged Deleted are not
            // counted.
            List<E9DataSources> existingObjects = (new E9DataSourcesFactory()).GetAllBy(E9DataSources.E9DataSourcesFields.GroupID, groupID);

            existingObjects = existingObjects.Where(obj => obj.Deleted == false).ToList();

            return existingObjects.Count;
        }
        /// <summary>
        /// Returns the latest update date of the campaigns in the group. If the group has no updated campaign, the SubmitDate of the group is returned.
        /// </summary>
        /// <param name="businessObject">Group</param>
        /// <returns></returns>
        public DateTime GetCampaignsRecentUpdateDate(ref E9Groups businessObject)
        {
            // Unlike CountCampaigns, this does not filter on Deleted, so an update to a deleted
            // campaign can still be the latest.
            List<E9Campaigns> existingObjects = (new E9CampaignsFactory()).GetAllBy(E9Campaigns.E9CampaignsFields.GroupID, businessObject.ID);

            // Campaigns without an UpdateDate are dropped before sorting, so the first entry is
            // the newest real update.
            existingObjects = (from obj in existingObjects where obj.UpdateDate != null
                               orderby obj.UpdateDate descending
                              select obj).ToList() ;

            // With no updated campaign this falls back to the group's SubmitDate.
            // Convert.ToDateTime turns a null SubmitDate into DateTime.MinValue instead of
            // throwing.
            if (existingObjects.Count > 0)
                return Convert.ToDateTime(existingObjects[0].UpdateDate);
            else
                return Convert.ToDateTime(businessObject.SubmitDate);

        }

        /// <summary>
        /// Gets the E9Groups object from the database based on key values.
        /// </summary>
        /// <param name="keys">Primary key</param>
        /// <returns>E9Groups object</returns>
        public E9Groups GetByPrimaryKey(E9GroupsKeys keys)
        {
            return this._dataObject.SelectByPrimaryKey(keys);
        }

        /// <summary>
        /// Selects all records.
        /// </summary>
        /// <returns>Collection of business objects</returns>
        public List<E9Groups> GetAll()
        {
            return this._dataObject.SelectAll();
        }

        /// <summary>
        /// Selects all records with the given field value.
        /// </summary>
        /// <returns>Collection of business objects</returns>
        public List<E9Groups> GetAllBy(E9Groups.E9GroupsFields fieldName, object value)
        {
            return this._dataObject.SelectByField(fieldName.ToString(), value);
        }

        /// <summary>
        /// Deletes the E9Groups object by primary key.
        /// </summary>
        /// <param name="keys">Primary key</param>
        public bool Delete(E9GroupsKeys keys)
        {
            return this._dataObject.Delete(keys);
        }

        /// <summary>
        /// Deletes all records with the given field value.
        /// </summary>
        public bool Delete(E9Groups.E9GroupsFields fieldName, object value)
        {
            return this._dataObject.DeleteByField(fieldName.ToString(), value);
        }

        /// <summary>
        /// Checks whether the group may be deleted.
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns>If deteting the group is allowed</returns>
        public bool AllowDelete(long groupId, ref string errorMessage)
        {
            // A zero or negative id is refused and errorMessage is left unchanged, so callers get
            // false with no message.
            if (groupId > 0)
            {
                //Check if there are children
                E9CampaignsFactory campaignFactory = new E9CampaignsFactory();
                E9DataSourcesFactory dataSourcesFactory = new E9DataSourcesFactory();
                E9SenderAccountsEmailFactory senderAccountsEmailFactory = new E9SenderAccountsEmailFactory();
                E9ComposeBodyEmailFactory composeBodyEmailFactory = new E9ComposeBodyEmailFactory();

                // Group 1 is refused before any child lookup, whatever it contains.
                if (groupId == 1)
                {
                    errorMessage = " Default group cannot be deleted!";
                    return false;
                }
                else if (campaignFactory.GetAllBy(E9Campaigns.E9CampaignsFields.GroupID, groupId).Count > 0)
                {
                    errorMessage = " This group cannot be deleted! \r\n To delete this group, first detach campaigns";
                    return false;
                }
                else if (dataSourcesFactory.GetAllBy(E9DataSources.E9DataSourcesFields.GroupID, groupId).Count > 0)
                {
                    errorMessage = " This group cannot be deleted! \r\n To delete this group, first detach contact lists from this group";
                    return false;
                }
                else if (senderAccountsEmailFactory.GetAllBy(E9SenderAccountsEmail.E9SenderAccountsEmailFields.GroupID, groupId).Count > 0)
                {
                    errorMessage = " This group cannot be deleted! \r\n To delete this group, first detach sender email accounts";
                    return false;
                }
                else if (composeBodyEmailFactory.GetAllBy(E9ComposeBodyEmail.E9ComposeBodyEmailFields.GroupID, groupId).Count > 0)
                {
                    errorMessage = " This group cannot be deleted! \r\n To delete this group, first detach composed emails";
                    return false;
                }
                else
                    return true;
            }
            else
                return false;
        }
    }
}
