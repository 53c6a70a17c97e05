using System.Collections.Generic;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Data handling entry point
    /// </summary>
    public class E9MenusFactory
    {
        /// <summary>
        /// One data object per factory, created in the constructor and reused for every call.
        /// </summary>
        E9MenusSql _dataObject = null;

        public E9MenusFactory()
        {
            _dataObject = new E9MenusSql();
        }

        /// <summary>
        /// Inserts the specified business object.
        /// </summary>
        /// <param name="businessObject">The business object.</param>
        /// <returns>true/false</returns>
        public bool Insert(E9Menus businessObject)
        {
            // Validation comes before any database work: an invalid object throws
            // InvalidBusinessObjectException carrying the broken-rules text, and nothing is
            // written. A null argument fails here before the data layer is reached.
            if (!businessObject.IsValid)
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            return _dataObject.Insert(businessObject);
        }

        /// <summary>
        /// Updates the specified business object.
        /// </summary>
        /// <param name="businessObject">The business object.</param>
        /// <returns>true/false</returns>
        public bool Update(E9Menus businessObject)
        {
            if (!businessObject.IsValid)
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            return _dataObject.Update(businessObject);
        }

        /// <summary>
        /// Gets a E9Menus by its primary key
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <returns>E9Menus</returns>
        public E9Menus GetByPrimaryKey(E9MenusKeys keys)
        {
            // Reads and deletes are passed straight through with no validation.
            return _dataObject.SelectByPrimaryKey(keys);
        }

        /// <summary>
        /// Gets all the menus
        /// </summary>
        /// <returns>A collection</returns>
        public List<E9Menus> GetAll()
        {
            return _dataObject.SelectAll();
        }

        /// <summary>
        /// Gets all by.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public List<E9Menus> GetAllBy(E9Menus.E9MenusFields fieldName, object value)
        {
            // The enum member name is used as the column name, which limits callers to declared
            // fields.
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        /// <summary>
        /// Deletes the specified keys.
        /// </summary>
        /// <param name="keys">The E9Menus keys.</param>
        /// <returns>true/false</returns>
        public bool Delete(E9MenusKeys keys)
        {
            return _dataObject.Delete(keys);
        }

        /// <summary>
        /// Deletes the specified field name.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public bool Delete(E9Menus.E9MenusFields fieldName, object value)
        {
            // Matches on the named column, not on ID, so a single call may remove more than one
            // row.
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }
    }


}
