/*
 * Wraps E9EventRegistrantsExportSettingsSql with a validation gate on writes. Insert and Update
 * check IsValid and throw InvalidBusinessObjectException carrying the BrokenRulesList text before
 * anything reaches the data layer, while reads and deletes pass straight through. Field-based
 * lookups and deletes take the Fields enum and pass its name on as the column string.
 */
namespace ZENLENIA.Model.BusinessLayer
{
	using System.Collections.Generic;
	using ZENLENIA.Model.BusinessLayer;
	using ZENLENIA.Model.BusinessLayer.DataLayer;
	using Common;

	public class E9EventRegistrantsExportSettingsFactory
	{
        /// <summary>
        /// Created once per factory in the constructor and reused by every call.
        /// </summary>
        private ZENLENIA.Model.BusinessLayer.DataLayer.E9EventRegistrantsExportSettingsSql _dataObject = null;

        public E9EventRegistrantsExportSettingsFactory()
        {
            _dataObject = new ZENLENIA.Model.BusinessLayer.DataLayer.E9EventRegistrantsExportSettingsSql();
        }

		/// <summary>
		/// An invalid object never reaches the data layer; the exception message is
		/// BrokenRulesList.ToString().
		/// </summary>
		public bool Insert(E9EventRegistrantsExportSettings businessObject)
		{
			if (!businessObject.IsValid)
			{
				throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
			}
			return _dataObject.Insert(businessObject);
		}
		public bool Update(E9EventRegistrantsExportSettings businessObject)
		{
			if (!businessObject.IsValid)
			{
				throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
			}
			return _dataObject.Update(businessObject);
		}
        public E9EventRegistrantsExportSettings GetByPrimaryKey(E9EventRegistrantsExportSettingsKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }
        public System.Collections.Generic.List<E9EventRegistrantsExportSettings> GetAll()
        {
            return _dataObject.SelectAll();
        }
        public System.Collections.Generic.List<E9EventRegistrantsExportSettings> GetAllBy(E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields fieldName, object value)
        {
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

		public bool Delete(E9EventRegistrantsExportSettingsKeys keys)
		{
			return _dataObject.Delete(keys);
		}
        /// <summary>
        /// fieldName is limited to members of the Fields enum, and the member's name becomes the
        /// column string given to DeleteByField.
        /// </summary>
        public bool Delete(E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }
	}
}
