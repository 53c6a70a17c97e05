using System.Collections.Generic;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// Validates each settings record before writing it and passes reads and deletes straight to
    /// the SQL data object.
    /// </summary>
    public class E9MiscAppSettingsFactory
    {
        #region Private Fields
        private E9MiscAppSettingsSql _dataObject = null;
        #endregion

        #region Constructor(s)
        public E9MiscAppSettingsFactory()
        {
            _dataObject = new E9MiscAppSettingsSql();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Inserts a record into the datastore.
        /// </summary>
        /// <returns>True - if the insert succeeds.</returns>
        public bool Insert(E9MiscAppSettings businessObject)
        {
            // An invalid object throws instead of returning false, with the broken rules as the
            // message.
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Insert(businessObject);
        }

        /// <summary>
        /// Update a record in the datastore.
        /// </summary>
        /// <returns>True - if the update succeeds, false if there
        /// were no records to update (due to concurrency) violation.</returns>
        public bool Update(E9MiscAppSettings businessObject)
        {
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Update(businessObject);
        }

        /// <summary>
        /// Retrieves a record from the datastore.
        /// </summary>
        /// <returns>The business object.</returns>
        public E9MiscAppSettings GetByPrimaryKey(E9MiscAppSettingsKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }

        /// <summary>
        /// Retrieves multiple records from the datastore.
        /// </summary>
        /// <returns>A list of business objects.</returns>
        public List<E9MiscAppSettings> GetAll()
        {
            return _dataObject.SelectAll();
        }

        /// <summary>
        /// Retrieves multiple records from the datastore.
        /// </summary>
        /// <returns>A list of business objects.</returns>
        public List<E9MiscAppSettings> GetAllBy(E9MiscAppSettings.E9MiscAppSettingsFields fieldName, object value)
        {
            // Uses the enum name as the column name, so the members must match the table's
            // columns.
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        /// <summary>
        /// Delete a record from the datastore.
        /// </summary>
        /// <returns>True - if the delete succeeds, False if delete fails
        /// due to concurrency violation.</returns>
        public bool Delete(E9MiscAppSettingsKeys keys)
        {
            // Deletes run without validation.
            return _dataObject.Delete(keys);
        }

        /// <summary>
        /// Delete a record from the datastore.
        /// </summary>
        /// <returns>True - if the delete succeeds, False.</returns>
        public bool Delete(E9MiscAppSettings.E9MiscAppSettingsFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }
        #endregion
    }
}
