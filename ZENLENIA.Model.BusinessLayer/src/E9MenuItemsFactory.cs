using System.Collections.Generic;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Data handling entry point
    /// </summary>
    public class E9MenuItemsFactory
    {
        /// <summary>
        /// One data object per factory, created in the constructor and shared by all calls.
        /// </summary>
        E9MenuItemsSql _dataObject = null;

        public E9MenuItemsFactory()
        {
            _dataObject = new E9MenuItemsSql();
        }

        /// <summary>
        /// Inserts the specified business object.
        /// </summary>
        /// <param name="businessObject">The business object.</param>
        /// <returns>true/false</returns>
        public bool Insert(E9MenuItems businessObject)
        {
            // Validation comes before any database work: an invalid object throws
            // InvalidBusinessObjectException with the broken-rules text, and no row is written. A
            // null argument fails here before the data layer is reached.
            if (!businessObject.IsValid)
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            return _dataObject.Insert(businessObject);
        }

        /// <summary>
        /// Updates the specified business object.
        /// </summary>
        /// <param name="businessObject">The business object.</param>
        /// <returns>true/false</returns>
        public bool Update(E9MenuItems businessObject)
        {
            if (!businessObject.IsValid)
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            return _dataObject.Update(businessObject);
        }

        /// <summary>
        /// Gets a E9MenuItems by its primary key
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <returns>E9MenuItems</returns>
        public E9MenuItems GetByPrimaryKey(E9MenuItemsKeys keys)
        {
            // Reads and deletes go straight to the data object with no validation.
            return _dataObject.SelectByPrimaryKey(keys);
        }

        /// <summary>
        /// Gets all the menu items
        /// </summary>
        /// <returns>A collection</returns>
        public List<E9MenuItems> GetAll()
        {
            return _dataObject.SelectAll();
        }

        /// <summary>
        /// Gets all by.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public List<E9MenuItems> GetAllBy(E9MenuItems.E9MenuItemsFields fieldName, object value)
        {
            // The enum member name becomes the column name, so only declared fields can be
            // queried.
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        /// <summary>
        /// Deletes the specified keys.
        /// </summary>
        /// <param name="keys">The E9MenuItems keys.</param>
        /// <returns>true/false</returns>
        public bool Delete(E9MenuItemsKeys keys)
        {
            return _dataObject.Delete(keys);
        }

        /// <summary>
        /// Deletes the specified field name.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public bool Delete(E9MenuItems.E9MenuItemsFields fieldName, object value)
        {
            // Matches on the named column rather than on ID, so a single call may remove several
            // rows.
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }
    }


}
