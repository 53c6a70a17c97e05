using System;
using System.Collections.Generic;
using System.Data;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
	/// <summary>
	/// Maps E9PollOptions objects to and from the table of the same name, in the same way as the
	/// other data layer classes.
	/// </summary>
	internal class E9PollOptionsSql : DataLayerBase
	{
		private string _ObjectName;

		public E9PollOptionsSql()
		{
			
			_ObjectName = "E9PollOptions";
		}
		/// <summary>
		/// Inserts a new record. 
		/// ID is system generated field; hence it is not being set.
		/// </summary>
		/// <param name="businessObject"></param>
		/// <returns>true/false</returns>
		public bool Insert(E9PollOptions businessObject)
		{
			DataTable dt = GetSchemaTable(_ObjectName);
			try
			{
				DataRow dr = dt.NewRow();
				// Placeholder only; InsertRow supplies the real key, which is assigned back to ID.
				dr["ID"] = 0;
				dr["PollID"] = businessObject.PollID;
				dr["Text"] = businessObject.Text;
				// OrderID is stored as given; nothing here keeps it unique within a poll.
				dr["OrderID"] = businessObject.OrderID;
				dt.Rows.Add(dr);
				businessObject.ID = InsertRow(ref dt);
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
		public bool Update(E9PollOptions businessObject)
		{
			DataTable dt = GetSchemaTable(_ObjectName);
			try
			{
				DataRow dr = dt.NewRow();
				// ID chooses the row to update; an ID that matches no row changes nothing.
				dr["ID"] = businessObject.ID;
				dr["PollID"] = businessObject.PollID;
				dr["Text"] = businessObject.Text;
				dr["OrderID"] = businessObject.OrderID;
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
		public E9PollOptions SelectByPrimaryKey(E9PollOptionsKeys keys)
		{
			// Null is returned when no row has this ID.
			DataView dv = GetByKeys(_ObjectName, keys.ID);
			try
			{
				if (dv.Count > 0)
				{
					E9PollOptions businessObject = new E9PollOptions();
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
				dv.Dispose();
			}
		}

		/// <summary>
		/// Gets list of all the records.
		/// </summary>
		/// <returns></returns>
		public List<E9PollOptions> SelectAll()
		{
			DataView dv = GetAll(_ObjectName).DefaultView;
			try
			{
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
		public List<E9PollOptions> SelectByField(string fieldName, object value)
		{
			// The column name is given as a string and checked only by the database.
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
		public bool Delete(E9PollOptionsKeys keys)
		{
			try
			{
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
		internal void PopulateBusinessObjectFromDataView(E9PollOptions businessObject, DataRowView row)
		{
			// ID is read as long here, where the subject table reads it as int.
			businessObject.ID = Convert.ToInt64(row[E9PollOptions.E9PollOptionsFields.ID.ToString()]);
			businessObject.PollID = Convert.ToInt64(row[E9PollOptions.E9PollOptionsFields.PollID.ToString()]);
			businessObject.Text = Convert.ToString(row[E9PollOptions.E9PollOptionsFields.Text.ToString()]);
			// OrderID is read as int, so a stored value outside the int range throws an
			// OverflowException.
			businessObject.OrderID = Convert.ToInt32(row[E9PollOptions.E9PollOptionsFields.OrderID.ToString()]);
		}

		/// <summary>
		/// Populates list of business objects from dataview.
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		internal List<E9PollOptions> PopulateObjectsFromDataView(DataView dv)
		{
			List<E9PollOptions> list = new List<E9PollOptions>();
			for (int counter = 0; counter < dv.Count; counter++)
			{
				E9PollOptions businessObject = new E9PollOptions();
				PopulateBusinessObjectFromDataView(businessObject, dv[counter]);
				list.Add(businessObject);
			}
			return list;
		}

	}
}
