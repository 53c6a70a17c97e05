/*
 * Validates E9CampaignAttemptDataSourceSubject objects before writes, then forwards every call to
 * one E9CampaignAttemptDataSourceSubjectSql instance created in the constructor. Field-based
 * queries and deletes take a member of the entity's field enum and pass its name as the column, so
 * only names from that enum reach the data layer through these methods.
 */
#region

using System.Collections.Generic;
using ZENLENIA.Model.BusinessLayer.DataLayer;
using ZENLENIA.Model.BusinessLayer;

#endregion

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9CampaignAttemptDataSourceSubjectFactory
    {
        /// <summary>
        /// A single data-access object per factory, reused by every call.
        /// </summary>
        private ZENLENIA.Model.BusinessLayer.DataLayer.E9CampaignAttemptDataSourceSubjectSql _dataObject = null;

        public E9CampaignAttemptDataSourceSubjectFactory()
        {
            _dataObject = new ZENLENIA.Model.BusinessLayer.DataLayer.E9CampaignAttemptDataSourceSubjectSql();
        }

        public bool Insert(E9CampaignAttemptDataSourceSubject businessObject)
        {
            // check for object validity
            if (businessObject.IsValid == false)
            {
                // The broken-rule list becomes the exception message, and the data layer is not
                // called for an invalid object.
                throw new BusinessLayer.InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            // call the insert method
            return _dataObject.Insert(businessObject);
        }

        public bool Update(E9CampaignAttemptDataSourceSubject businessObject)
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
        /// Reads and deletes run no validation and return the data layer's result unchanged.
        /// </summary>
        public E9CampaignAttemptDataSourceSubject GetByPrimaryKey(E9CampaignAttemptDataSourceSubjectKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }

        public List<E9CampaignAttemptDataSourceSubject> GetAll()
        {
            return _dataObject.SelectAll();
        }

        public List<E9CampaignAttemptDataSourceSubject> GetAllBy(E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields fieldName, object value)
        {
            // fieldName.ToString() gives the member's name; for example, CampaignID becomes
            // "CampaignID".
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        public bool Delete(E9CampaignAttemptDataSourceSubjectKeys keys)
        {
            return _dataObject.Delete(keys);
        }

        public bool Delete(E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields fieldName, object value)
        {
            // E9CampaignsFactory.DeleteCampaignRelatedInfo calls this overload with the CampaignID
            // field.
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }
    }
}
