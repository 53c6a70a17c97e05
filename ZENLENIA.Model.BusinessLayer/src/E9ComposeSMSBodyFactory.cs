/*
 * Forwards E9ComposeSMSBody inserts, updates, lookups and deletes to one E9ComposeSMSBodySql data
 * object created when the factory is constructed. Writes are guarded: Insert and Update throw
 * InvalidBusinessObjectException, with the text of BrokenRulesList, if IsValid is false. Reads and
 * deletes run without validation.
 */
using System.Collections.Generic;

using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9ComposeSMSBodyFactory
    {
	    E9ComposeSMSBodySql _dataObject = null;
	
		public E9ComposeSMSBodyFactory()
        {
            _dataObject = new E9ComposeSMSBodySql();
        }

        /// <summary>
        /// Validation runs before the data object is touched, so a failed rule leaves storage
        /// unchanged and the caller sees an exception instead of a false result.
        /// </summary>
        public bool Insert(E9ComposeSMSBody businessObject)
        {
	        if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Insert(businessObject);
        }

        public bool Update(E9ComposeSMSBody businessObject)
        {
	        if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Update(businessObject);
        }
		public E9ComposeSMSBody GetByPrimaryKey(E9ComposeSMSBodyKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }
		public List<E9ComposeSMSBody> GetAll()
        {
            return _dataObject.SelectAll();
        }

        public List<E9ComposeSMSBody> GetAllBy(E9ComposeSMSBody.E9ComposeSMSBodyFields fieldName, object value)
        {
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        public bool Delete(E9ComposeSMSBodyKeys keys)
        {
            return _dataObject.Delete(keys);
        }
	    /// <summary>
	    /// Field-based delete: the enum member name is sent as the column name.
	    /// </summary>
	    public bool Delete(E9ComposeSMSBody.E9ComposeSMSBodyFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }

    
    }
}
