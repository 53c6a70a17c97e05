/*
 * Checks E9DataSyncOptions objects before writes: Insert and Update reject any object whose
 * IsValid is false. Every other call is forwarded unchanged to the single E9DataSyncOptionsSql
 * object created in the constructor.
 */
#region

using System.Collections.Generic;
using ZENLENIA.Model.BusinessLayer.DataLayer;
using ZENLENIA.Model.BusinessLayer;

#endregion

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9DataSyncOptionsFactory
    {
        private ZENLENIA.Model.BusinessLayer.DataLayer.E9DataSyncOptionsSql _dataObject = null;

        public E9DataSyncOptionsFactory()
        {
            _dataObject = new ZENLENIA.Model.BusinessLayer.DataLayer.E9DataSyncOptionsSql();
        }

        public bool Insert(E9DataSyncOptions businessObject)
        {
            // check for object validity
            if (businessObject.IsValid == false)
            {
                // BrokenRulesList.ToString() becomes the message, and the data layer is never
                // reached for an invalid object.
                throw new BusinessLayer.InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            // call the insert method
            return _dataObject.Insert(businessObject);
        }

        public bool Update(E9DataSyncOptions businessObject)
        {
            // check for object validity
            if (businessObject.IsValid == false)
            {
                // Same check as Insert, so an invalid object is never updated.
                throw new BusinessLayer.InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            // call the update method
            return _dataObject.Update(businessObject);
        }
        /// <summary>
        /// Reads and deletes skip validation, and their results come straight from the data layer.
        /// </summary>
        public E9DataSyncOptions GetByPrimaryKey(E9DataSyncOptionsKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }

        public List<E9DataSyncOptions> GetAll()
        {
            return _dataObject.SelectAll();
        }

        public List<E9DataSyncOptions> GetAllBy(E9DataSyncOptions.E9DataSyncOptionsFields fieldName, object value)
        {
            // The enum member is passed by its name, through ToString(), as the column to match.
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        public bool Delete(E9DataSyncOptionsKeys keys)
        {
            return _dataObject.Delete(keys);
        }

        public bool Delete(E9DataSyncOptions.E9DataSyncOptionsFields fieldName, object value)
        {
            // Deletes by an enum-named column with the given value, returning the data layer's
            // boolean unchanged.
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }
    }
}
