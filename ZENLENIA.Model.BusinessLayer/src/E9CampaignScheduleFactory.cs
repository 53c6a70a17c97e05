/*
 * Thin front over E9CampaignScheduleSql, which the constructor creates once per factory. Insert
 * and Update first check IsValid and throw InvalidBusinessObjectException with the broken-rules
 * text. Only a valid object is passed down to the data object. Reads and deletes go straight
 * through, and field enums are turned into column name strings by ToString.
 */
using System.Collections.Generic;

using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9CampaignScheduleFactory
    {
	    E9CampaignScheduleSql _dataObject = null;
	
		public E9CampaignScheduleFactory()
        {
            _dataObject = new E9CampaignScheduleSql();
        }

        public bool Insert(E9CampaignSchedule businessObject)
        {
	        // Validation comes before any data access, so an invalid object causes no database
	        // call.
	        if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Insert(businessObject);
        }

        public bool Update(E9CampaignSchedule businessObject)
        {
	        if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Update(businessObject);
        }
		public E9CampaignSchedule GetByPrimaryKey(E9CampaignScheduleKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }
		public List<E9CampaignSchedule> GetAll()
        {
            return _dataObject.SelectAll();
        }

        /// <summary>
        /// fieldName.ToString() gives the enum member's name, which SelectByField uses as the
        /// column name.
        /// </summary>
        public List<E9CampaignSchedule> GetAllBy(E9CampaignSchedule.E9CampaignScheduleFields fieldName, object value)
        {
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        public bool Delete(E9CampaignScheduleKeys keys)
        {
            return _dataObject.Delete(keys);
        }
	    /// <summary>
	    /// Deletes by a field and value instead of by key, through DeleteByField.
	    /// </summary>
	    public bool Delete(E9CampaignSchedule.E9CampaignScheduleFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }

    
    }
}
