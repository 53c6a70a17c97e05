using System.Collections.Generic;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// This class is the facade for E9PollOptions CRUD class.
    /// Contains passthrough methods for CRUD.
    /// All data access to the E9PollOptions is performed through this class.
    /// </summary>
    public class E9PollOptionsFactory
    {
        //Use DAO class (wrapper) for basic data access
        private E9PollOptionsSql _dataObject = null;

        /// <summary>
        /// Constructor for E9PollOptionsFactory
        /// Creates the E9PollOptionsSql data access object
        /// </summary>
        public E9PollOptionsFactory()
        {
            _dataObject = new E9PollOptionsSql();
        }


        /// <summary>
        /// Passthrough method for E9PollOptionsSql.Insert
        /// </summary>
        /// <param name="businessObject">A valid E9PollOptions instance </param>
        /// <returns>True, if insert successful, else false </returns>
        public bool Insert(E9PollOptions businessObject)
        {
            // Only writes are validated. The broken rules go into the exception message, and
            // nothing reaches the database.
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }
            return _dataObject.Insert(businessObject);
        }

        /// <summary>
        /// Passthrough method for E9PollOptionsSql.Update
        /// </summary>
        /// <param name="businessObject">A valid E9PollOptions instance </param>
        /// <returns>True, if update successful, else false </returns>
        public bool Update(E9PollOptions businessObject)
        {
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }
            return _dataObject.Update(businessObject);
        }

        /// <summary>
        /// Passthrough method for E9PollOptionsSql.SelectByPrimaryKey
        /// </summary>
        public E9PollOptions GetByPrimaryKey(E9PollOptionsKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }

        /// <summary>
        /// Passthrough method for E9PollOptionsSql.SelectAll
        /// </summary>
        public List<E9PollOptions> GetAll()
        {
            return _dataObject.SelectAll();
        }

        /// <summary>
        /// Passthrough method for E9PollOptionsSql.SelectByField
        /// </summary>
        public List<E9PollOptions> GetAllBy(E9PollOptions.E9PollOptionsFields fieldName, object value)
        {
            // The enum member's name is used as the column name, so the enum must stay in step
            // with the table's columns.
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        /// <summary>
        /// Passthrough method for E9PollOptionsSql.Delete
        /// </summary>
        public bool Delete(E9PollOptionsKeys keys)
        {
            return _dataObject.Delete(keys);
        }
        /// <summary>
        /// Passthrough method for E9PollOptionsSql.DeleteByField
        /// </summary>
        public bool Delete(E9PollOptions.E9PollOptionsFields fieldName, object value)
        {
            // Deletes every row whose field equals the value, not only a single row.
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }
        
    }
}
