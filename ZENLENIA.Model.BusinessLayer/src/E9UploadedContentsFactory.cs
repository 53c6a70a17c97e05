using ZENLENIA.Model.BusinessLayer.DataLayer;
using ZENLENIA.Model.BusinessLayer.Validation;
using System.Collections.Generic;
using System.Linq;

namespace ZENLENIA.Model.BusinessLayer
{
	/// <summary>
	/// Represents a <see cref="E9UploadedContentsFactory" />object.
	/// </summary>
	public class E9UploadedContentsFactory
	{
		#region Members needed to help derived classes...

		E9UploadedContentsSql _dataObject = null;
		#endregion

		/// <summary>
		/// Initializes a new instance of the E9UploadedContentsFactory class.
		/// </summary>
		public E9UploadedContentsFactory()
		{
			_dataObject = new ZENLENIA.Model.BusinessLayer.DataLayer.E9UploadedContentsSql();
		}

		/// <summary>
		/// Persists a <see cref="E9UploadedContents" /> object.
		/// </summary>
		/// <param name="businessObject">The <see cref="E9UploadedContents" />object to persist.</param>
		public bool Insert(E9UploadedContents businessObject)
		{
			if (!businessObject.IsValid)
			{
				throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
			}
			return _dataObject.Insert(businessObject);
		}

		/// <summary>
		/// Updates a <see cref="E9UploadedContents" /> object.
		/// </summary>
		/// <param name="businessObject">The <see cref="E9UploadedContents" />object to update.</param>
		public bool Update(E9UploadedContents businessObject)
		{
			if (!businessObject.IsValid)
			{
				throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
			}
			return _dataObject.Update(businessObject);
		}

		/// <summary>
		/// Returns a populated <see cref="E9UploadedContents" /> object.
		/// </summary>
		/// <param name="keys">The collection of primary keys for the object to populate.</param>
		/// <returns>A populated <see cref="E9UploadedContents" /> object.</returns>
		public E9UploadedContents GetByPrimaryKey(E9UploadedContentsKeys keys)
		{
			return _dataObject.SelectByPrimaryKey(keys);
		}

		/// <summary>
		/// Returns a collection of populated <see cref="E9UploadedContents" /> objects.
		/// </summary>
		/// <returns>A collection of populated <see cref="E9UploadedContents" /> objects.</returns>
		public List<E9UploadedContents> GetAll()
		{
			return _dataObject.SelectAll();
		}

		/// <summary>
		/// Returns a collection of <see cref="E9UploadedContents" /> objects selected by the specified field.
		/// </summary>
		/// <param name="fieldName">The name of the <see cref="E9UploadedContents" /> field to select by.</param>
		/// <param name="value">The value of the <see cref="E9UploadedContents" /> field to select by.</param>
		/// <returns>A collection of populated <see cref="E9UploadedContents" /> objects.</returns>
		public List<E9UploadedContents> GetAllBy(E9UploadedContents.E9UploadedContentsFields fieldName, object value)
		{
			return _dataObject.SelectByField(fieldName.ToString(), value);
		}


		/// <summary>
		/// Deletes the specified <see cref="E9UploadedContents" /> object from the database.
		/// </summary>
		/// <param name="keys">The primary keys of the object to delete.</param>
		public bool Delete(E9UploadedContentsKeys keys)
		{
			return _dataObject.Delete(keys);
		}

		/// <summary>
		/// Deletes all <see cref="E9UploadedContents" /> objects by the specified field and value
		/// from the database.
		/// </summary>
		/// <param name="fieldName">The name of the <see cref="E9UploadedContents" /> field by which to match the objects.</param>
		/// <param name="value">The value of the field on the <see cref="E9UploadedContents" /> by which to match the object.</param>
		public bool Delete(E9UploadedContents.E9UploadedContentsFields fieldName, object value)
		{
			return _dataObject.DeleteByField(fieldName.ToString(), value);
		}
	}
}
