/*
 * Gives callers create, read, update and delete operations for E9ComposeBodyEmailPoll records by
 * forwarding each call to a single E9ComposeBodyEmailPollSql object built in the constructor. Only
 * Insert and Update check the object's IsValid flag first. When it is false they throw
 * InvalidBusinessObjectException carrying BrokenRulesList as text, and nothing is written.
 */
using System.Collections.Generic;

using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9ComposeBodyEmailPollFactory
    {
	    E9ComposeBodyEmailPollSql _dataObject = null;
	
		public E9ComposeBodyEmailPollFactory()
        {
            _dataObject = new E9ComposeBodyEmailPollSql();
        }

        public bool Insert(E9ComposeBodyEmailPoll businessObject)
        {
	        if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Insert(businessObject);
        }

        public bool Update(E9ComposeBodyEmailPoll businessObject)
        {
	        if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Update(businessObject);
        }
		public E9ComposeBodyEmailPoll GetByPrimaryKey(E9ComposeBodyEmailPollKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }
		public List<E9ComposeBodyEmailPoll> GetAll()
        {
            return _dataObject.SelectAll();
        }

        /// <summary>
        /// The field enum member's name is passed as text, so filtering works only for columns
        /// whose names match an E9ComposeBodyEmailPollFields member.
        /// </summary>
        public List<E9ComposeBodyEmailPoll> GetAllBy(E9ComposeBodyEmailPoll.E9ComposeBodyEmailPollFields fieldName, object value)
        {
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        public bool Delete(E9ComposeBodyEmailPollKeys keys)
        {
            return _dataObject.Delete(keys);
        }
	    /// <summary>
	    /// Deletes by field name and value instead of by primary key; the field name is the enum
	    /// member's ToString.
	    /// </summary>
	    public bool Delete(E9ComposeBodyEmailPoll.E9ComposeBodyEmailPollFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }

    
    }
}
