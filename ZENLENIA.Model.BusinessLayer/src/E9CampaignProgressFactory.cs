using System;
using System.Collections.Generic;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// BusinessFacade object, saves, updates and deletes E9CamapaignProgress object instance.
    /// </summary>
    public class E9CampaignProgressFactory
    {        
        E9CampaignProgressSql _dataObject = null;
        /// <summary>
		/// Constructor
		/// </summary>
		public E9CampaignProgressFactory()
        {
            // Each factory owns its own SQL object.
            _dataObject = new E9CampaignProgressSql();
        }        

        //---------------------------------------
        //	Public Methods.
        //---------------------------------------

        /// <summary>
        /// Execute insert command to new record in DataBase.
        /// </summary>
        /// <param name="businessObject">
        /// An instance of the <see cref="E9CampaignProgress">E9CampaignProgress</see> class that 
        /// need to be saved to the DataBase.
        /// </param>
        public bool Insert(E9CampaignProgress businessObject)
        {
            // Validate BusinessObject object.
            if (!businessObject.IsValid)
            {
                // Validation runs before any database work, so an invalid object never causes a
                // partial write.
                throw new InvalidBusinessObjectException( businessObject.BrokenRulesList.ToString() );
            }

            return _dataObject.Insert(businessObject);
        }

        /// <summary>
        /// Updates existing record in DataBase, by primary key.
        /// </summary>
        /// <param name="businessObject">
        /// An instance of the <see cref="E9CampaignProgress">E9CampaignProgress</see> class that 
        /// need to be saved to the DataBase.
        /// </param>
        public bool Update(E9CampaignProgress businessObject)
        {
            // Validate BusinessObject object.
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            // Updates go by the object's primary key.
            return _dataObject.Update(businessObject);
        }

        /// <summary>
        /// Get E9CampaignProgress business object instance by primary key from database.
        /// </summary>
        public E9CampaignProgress GetByPrimaryKey(E9CampaignProgressKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }

        /// <summary>
        /// Get E9CampaignProgress collection from database.
        /// </summary>
        public List<E9CampaignProgress> GetAll()
        {
            return _dataObject.SelectAll();
        }

        /// <summary>
        /// Get E9CampaignProgress collection by field name from database.
        /// </summary>
        public List<E9CampaignProgress> GetAllBy(E9CampaignProgress.E9CampaignProgressFields fieldName, Object value)
        {
            // The enum name is passed as the column name, so enum members must match the table's
            // columns.
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }        

        /// <summary>
        /// Delete E9CampaignProgress business object from database.
        /// </summary>
        public bool Delete(E9CampaignProgressKeys keys)
        {
            return _dataObject.Delete(keys);
        }

        /// <summary>
        /// Delete BusinessObjects collection from database.
        /// </summary>
        public bool Delete(E9CampaignProgress.E9CampaignProgressFields fieldName, Object value)
        {
            // Removes every row whose field equals the value, not just one.
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }
    }
}
