/*
 * Routes E9CampaignStats persistence through one E9CampaignStatsSql instance, which is created in
 * the constructor and kept for the factory's life. Insert and Update first check IsValid. If it is
 * false they throw InvalidBusinessObjectException with the broken-rule text, so an invalid object
 * never reaches the data object. Lookups and deletes are passed straight through.
 */
using System.Collections.Generic;

using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9CampaignStatsFactory
    {
	    E9CampaignStatsSql _dataObject = null;
	
		public E9CampaignStatsFactory()
        {
            _dataObject = new E9CampaignStatsSql();
        }

        public bool Insert(E9CampaignStats businessObject)
        {
	        if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Insert(businessObject);
        }

        public bool Update(E9CampaignStats businessObject)
        {
	        if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Update(businessObject);
        }
		public E9CampaignStats GetByPrimaryKey(E9CampaignStatsKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }
		public List<E9CampaignStats> GetAll()
        {
            return _dataObject.SelectAll();
        }

        /// <summary>
        /// The enum member's name, from ToString, is sent as the column name, so
        /// E9CampaignStatsFields members must be spelled as the column names SelectByField accepts.
        /// </summary>
        public List<E9CampaignStats> GetAllBy(E9CampaignStats.E9CampaignStatsFields fieldName, object value)
        {
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        public bool Delete(E9CampaignStatsKeys keys)
        {
            return _dataObject.Delete(keys);
        }
	    public bool Delete(E9CampaignStats.E9CampaignStatsFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }

    
    }
}
