/*
 * Maps rows of the E9CampaignAttemptDataSourceSubject table to and from business objects through
 * DataLayerBase helpers. To write, a method builds one row on the schema table from
 * GetSchemaTable, fills every column from the object, and passes the table to InsertRow or
 * UpdateRow. To read, a method takes a DataView from GetByKeys or GetAll and turns each row into
 * an object with PopulateObjectsFromDataView, which calls PopulateBusinessObjectFromDataView for
 * each row. Every public method wraps any failure in an Exception that names the table and the
 * method, and keeps the original exception as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
	internal class E9CampaignAttemptDataSourceSubjectSql : DataLayerBase
	{
		/// <summary>
		/// Table name passed to every base-class call and used as the prefix of each wrapped error
		/// message.
		/// </summary>
		private string _ObjectName;

		public E9CampaignAttemptDataSourceSubjectSql()
		{
			
			_ObjectName = "E9CampaignAttemptDataSourceSubject";
		}
		/// <summary>
		/// Inserts a new record. 
		/// ID is system generated field; hence it is not being set.
		/// </summary>
		/// <param name="businessObject"></param>
		/// <returns>true/false</returns>
		public bool Insert(E9CampaignAttemptDataSourceSubject businessObject)
		{
			DataTable dt = GetSchemaTable(_ObjectName);
			try
			{
				DataRow dr = dt.NewRow();
				// Placeholder value; the object's own ID is ignored on insert.
				dr["ID"] = 0;
				dr["CampaignID"] = businessObject.CampaignID;
				dr["AttemptID"] = businessObject.AttemptID;
				dr["DataSourceID"] = businessObject.DataSourceID;
				dr["MessageID"] = businessObject.MessageID;
				dr["Subject"] = businessObject.Subject;
				// Date is stamped from the local clock, so any Date set on the business object is
				// never written; Update does the same.
				dr["Date"] = DateTime.Now;
				dt.Rows.Add(dr);
				// InsertRow's result is converted to int and stored on the object, so after a true
				// return the caller's object carries the value InsertRow returned.
				businessObject.ID = Convert.ToInt32(InsertRow(ref dt));
				return true;
			}
			catch (Exception ex)
			{
				throw new Exception(_ObjectName + "::Insert::Error occured.", ex);
			}
			finally
			{
				dt.Dispose();
			}
		}

		/// <summary>
		/// Updates a record.
		/// </summary>
		/// <param name="businessObject"></param>
		/// <returns></returns>
		public bool Update(E9CampaignAttemptDataSourceSubject businessObject)
		{
			DataTable dt = GetSchemaTable(_ObjectName);
			try
			{
				DataRow dr = dt.NewRow();
				// Unlike Insert, the row carries the object's existing ID rather than 0.
				dr["ID"] = businessObject.ID;
				dr["CampaignID"] = businessObject.CampaignID;
				dr["AttemptID"] = businessObject.AttemptID;
				dr["DataSourceID"] = businessObject.DataSourceID;
				dr["MessageID"] = businessObject.MessageID;
				dr["Subject"] = businessObject.Subject;
				dr["Date"] = DateTime.Now;
				dt.Rows.Add(dr);
				return UpdateRow(ref dt);
			}
			catch (Exception ex)
			{
				throw new Exception(_ObjectName + "::Update::Error occured.", ex);
			}
			finally
			{
				dt.Dispose();
			}
		}

		/// <summary>
		/// Gets object from database by passing key(s)
		/// </summary>
		/// <param name="keys"></param>
		/// <returns></returns>
		public E9CampaignAttemptDataSourceSubject SelectByPrimaryKey(E9CampaignAttemptDataSourceSubjectKeys keys)
		{
			// Looks up by keys.ID alone. If the view is empty the method returns null instead of
			// throwing, and if several rows match, only the first is mapped.
			DataView dv = GetByKeys(_ObjectName, keys.ID);
			try
			{
				if (dv.Count > 0)
				{
					E9CampaignAttemptDataSourceSubject businessObject = new E9CampaignAttemptDataSourceSubject();
					PopulateBusinessObjectFromDataView(businessObject, dv[0]);
					return businessObject;
				}
				else
					return null;
			}
			catch (Exception ex)
			{
				throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", ex);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Gets list of all the records.
		/// </summary>
		/// <returns></returns>
		public List<E9CampaignAttemptDataSourceSubject> SelectAll()
		{
			DataView dv = GetAll(_ObjectName).DefaultView;
			try
			{
				// An empty table yields an empty list, not null.
				return PopulateObjectsFromDataView(dv);
			}
			catch (Exception ex)
			{
				throw new Exception(_ObjectName + "::SelectAll::Error occured.", ex);
			}
			finally
			{
				dv.Dispose();
			}
		}

		/// <summary>
		/// Gets list of records by filter.
		/// </summary>
		/// <param name="fieldName"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public List<E9CampaignAttemptDataSourceSubject> SelectByField(string fieldName, object value)
		{
			// fieldName and value go to GetByKeys unchanged, so the filter uses whatever column
			// name the caller supplies.
			DataView dv = GetByKeys(_ObjectName, fieldName, value);
			try
			{
				return PopulateObjectsFromDataView(dv);
			}
			catch (Exception ex)
			{
				throw new Exception(_ObjectName + "::SelectByField::Error occured.", ex);
			}
			finally
			{
				dv.Dispose();
			}
		}

		/// <summary>
		/// Deletes a single record.
		/// </summary>
		/// <param name="keys"></param>
		/// <returns></returns>
		public bool Delete(E9CampaignAttemptDataSourceSubjectKeys keys)
		{
			try
			{
				// Deletes by the ID column only and returns DeleteByKeys' result as is.
				return DeleteByKeys(_ObjectName, "ID", keys.ID);
			}
			catch (Exception ex)
			{
				throw new Exception(_ObjectName + "::DeleteByKey::Error occured.", ex);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Deletes records associated with the perticular key.
		/// </summary>
		/// <param name="fieldName"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool DeleteByField(string fieldName, object value)
		{
			try
			{
				return DeleteByKeys(_ObjectName, fieldName, value);
			}
			catch (Exception ex)
			{
				throw new Exception(_ObjectName + "::DeleteByField::Error occured.", ex);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Populates business object from dataview.
		/// </summary>
		/// <param name="businessObject"></param>
		/// <param name="row"></param>
		internal void PopulateBusinessObjectFromDataView(E9CampaignAttemptDataSourceSubject businessObject, DataRowView row)
		{
			// Column names come from the fields enum's ToString, so each enum member name must
			// match a view column. ID is read as int while the other IDs are read as long. A
			// DBNull in a numeric or date column makes Convert throw, and the caller sees that
			// exception wrapped.
			businessObject.ID = Convert.ToInt32(row[E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields.ID.ToString()]);
			businessObject.CampaignID = Convert.ToInt64(row[E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields.CampaignID.ToString()]);
			businessObject.AttemptID = Convert.ToInt64(row[E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields.AttemptID.ToString()]);
			businessObject.DataSourceID = Convert.ToInt64(row[E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields.DataSourceID.ToString()]);
			businessObject.MessageID = Convert.ToInt64(row[E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields.MessageID.ToString()]);
			businessObject.Subject = Convert.ToString(row[E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields.Subject.ToString()]);
			businessObject.Date = Convert.ToDateTime(row[E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields.Date.ToString()]);
		}

		/// <summary>
		/// Populates list of business objects from dataview.
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		internal List<E9CampaignAttemptDataSourceSubject> PopulateObjectsFromDataView(DataView dv)
		{
			List<E9CampaignAttemptDataSourceSubject> list = new List<E9CampaignAttemptDataSourceSubject>();
			// Rows are mapped in the view's order, one new object per row.
			for (int counter = 0; counter < dv.Count; counter++)
			{
				E9CampaignAttemptDataSourceSubject businessObject = new E9CampaignAttemptDataSourceSubject();
				PopulateBusinessObjectFromDataView(businessObject, dv[counter]);
				list.Add(businessObject);
			}
			return list;
		}

	}
}
