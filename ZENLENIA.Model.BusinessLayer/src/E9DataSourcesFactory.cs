using System.Collections.Generic;
using ZENLENIA.Model.BusinessLayer.Validation;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// This is a factory class for E9DataSources.
    /// </summary>
    public class E9DataSourcesFactory
    {
        /// <summary>
        /// Every factory creates its own data object, so factories share no state.
        /// </summary>
        private E9DataSourcesSql _dataObject = null;

        public E9DataSourcesFactory()
        {
            _dataObject = new E9DataSourcesSql();
        }

        /// <summary>
        /// Inserts a new business object instance into database.
        /// </summary>
        /// <param name="businessObject">An E9DataSources instance to the datastore.</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Insert(E9DataSources businessObject)
        {
            // Validation runs first; an invalid object throws with the list of broken rules
            // instead of being written.
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(
                    businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Insert(businessObject);
        }

        /// <summary>
        /// Updates a new business object instance into database.
        /// </summary>
        /// <param name="businessObject">An E9DataSources instance to the datastore.</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Update(E9DataSources businessObject)
        {
            // Same guard as Insert; an invalid update never reaches the database.
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(
                    businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Update(businessObject);
        }

        /// <summary>
        /// Selects a business object instance by its primary key(s).
        /// </summary>
        /// <param name="keys">An instance of E9DataSourcesKeys.</param>
        /// <returns>An instance of E9DataSources, corresponding to the supplied key or null.</returns>
        public E9DataSources GetByPrimaryKey(E9DataSourcesKeys keys)
        {
            // Returns null when no row has this key.
            return _dataObject.SelectByPrimaryKey(keys);
        }

        /// <summary>
        /// Selects all business object instance.
        /// </summary>
        /// <returns>A List of E9DataSources instances.</returns>
        public List<E9DataSources> GetAll()
        {
            return _dataObject.SelectAll();
        }

        /// <summary>
        /// Selects all business object instance based on specified field and value.
        /// </summary>
        /// <param name="fieldName">A string, containing field name to get records for.</param>
        /// <param name="value">An object, containing field value to get records for.</param>
        /// <returns>A List of E9DataSources instances.</returns>
        public List<E9DataSources> GetAllBy(E9DataSources.E9DataSourcesFields fieldName, object value)
        {
            // The enum name is passed as the column name, so enum members must match the column
            // names exactly.
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        /// <summary>
        /// Deletes an instance from the datastore by using its primary key.
        /// </summary>
        /// <param name="keys">An instance of E9DataSourcesKeys.</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Delete(E9DataSourcesKeys keys)
        {
            return _dataObject.Delete(keys);
        }

        /// <summary>
        /// Deletes an instance from the datastore by using its field.
        /// </summary>
        /// <param name="fieldName">A string, containing field name to delete records for.</param>
        /// <param name="value">An object, containing field value to delete records for.</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Delete(E9DataSources.E9DataSourcesFields fieldName, object value)
        {
            // Removes every row whose column equals the value, not only one.
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }
    }
}
