using System.Collections.Generic;

namespace ZENLENIA.Model.BusinessLayer
{
	/// <summary>
	/// Checks each E9PollResults object before Insert and Update; reads and deletes go straight to
	/// the data layer.
	/// </summary>
	public class E9PollResultsFactory
	{
		private DataLayer.E9PollResultsSql _dataObject = null;

		public E9PollResultsFactory()
		{
			_dataObject = new DataLayer.E9PollResultsSql();
		}

		/// <summary>
		/// Inserts a new record. 
		/// ID is system generated field; hence it is not being set.
		/// </summary>
		/// <param name="businessObject"></param>
		/// <returns>true/false</returns>
		public bool Insert(E9PollResults businessObject)
		{
			// IsValid runs the rules from AddValidationRules. A broken rule throws, and the broken
			// rules list is used as the message.
			if (!businessObject.IsValid)
			{
				throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
			}
			return _dataObject.Insert(businessObject);
		}

		/// <summary>
		/// Updates a record.
		/// </summary>
		/// <param name="businessObject"></param>
		/// <returns></returns>
		public bool Update(E9PollResults businessObject)
		{
			// Updates are checked against the same rules as inserts.
			if (!businessObject.IsValid)
			{
				throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
			}
			return _dataObject.Update(businessObject);
		}

		/// <summary>
		/// Gets object from database by passing key(s)
		/// </summary>
		/// <param name="keys"></param>
		/// <returns></returns>
		public E9PollResults GetByPrimaryKey(E9PollResultsKeys keys)
		{
			return _dataObject.SelectByPrimaryKey(keys);
		}

		/// <summary>
		/// Gets list of all the records.
		/// </summary>
		/// <returns></returns>
		public List<E9PollResults> GetAll()
		{
			return _dataObject.SelectAll();
		}

		/// <summary>
		/// Gets list of records by filter.
		/// </summary>
		/// <param name="fieldName"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public List<E9PollResults> GetAllBy(E9PollResults.E9PollResultsFields fieldName, object value)
		{
			// Taking the enum instead of a string limits the filter to known column names.
			return _dataObject.SelectByField(fieldName.ToString(), value);
		}

		/// <summary>
		/// Deletes a single record.
		/// </summary>
		/// <param name="keys"></param>
		/// <returns></returns>
		public bool Delete(E9PollResultsKeys keys)
		{
			return _dataObject.Delete(keys);
		}

		/// <summary>
		/// Deletes records associated with the perticular key.
		/// </summary>
		/// <param name="fieldName"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Delete(E9PollResults.E9PollResultsFields fieldName, object value)
		{
			return _dataObject.DeleteByField(fieldName.ToString(), value);
		}
	}
}
