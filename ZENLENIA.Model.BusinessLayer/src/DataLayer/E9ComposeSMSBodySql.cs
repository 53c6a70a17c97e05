using System;
using System.Collections.Generic;
using System.Data;
using ZENLENIA.Model.BusinessLayer;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
	/// <summary>
    /// Data layer class for business object
    /// </summary>
	internal class E9ComposeSMSBodySql : DataLayerBase
	{
		#region Private data members
        private string _ObjectName;
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
		public E9ComposeSMSBodySql()
		{
			// Used both as the table name for every storage call and as the prefix of every
			// wrapped error message.
			_ObjectName = "E9ComposeSMSBody";
		}
		
        #region Data Access Methods

        /// <summary>
        /// Insert method, which maps the database insert
        /// procedure
        /// </summary>
        /// <param name="businessObject">Object to insert into database</param>
        /// <returns>True on success</returns>
		public bool Insert(E9ComposeSMSBody businessObject)
		{
			// The schema table gives a row with the right columns and types, so a column name
			// missing from the table throws here rather than on save.
			DataTable dbTable = GetSchemaTable(_ObjectName);
			try
			{
				DataRow row = dbTable.NewRow();
				
                // ID is set to 0 as a placeholder; the stored key comes back from InsertRow and is
                // written onto the object below.
                row["ID"] = 0;
                row["Caption"] = businessObject.Caption;
                row["Text"] = businessObject.Text;
                row["Sent"] = businessObject.Sent;
				dbTable.Rows.Add(row);
				// Order matters: the row must be added to the table before InsertRow, since it
				// saves the rows the table holds.
				businessObject.ID = InsertRow(ref dbTable);
				
				return true;
			}
			catch(Exception ex)
			{
				// Every failure, including a missing column or a bad value, surfaces as a plain
				// Exception with the original kept as the inner exception.
				throw new Exception(_ObjectName + "::Insert::Error occured.", ex);
			}
			finally
			{
				// The schema table is disposed on both success and failure; the row must not be
				// used after this method returns.
				dbTable.Dispose();
			}
		}

        /// <summary>
        /// Update a record in the database
        /// </summary>
        /// <param name="businessObject">Object to update to the database</param>
        /// <returns>True on success, false if fails</returns>
		public bool Update(E9ComposeSMSBody businessObject)
		{
			DataTable dbTable =GetSchemaTable(_ObjectName);
			
			try
			{
				DataRow row = dbTable.NewRow();
				
                // Unlike Insert, the existing ID is written so that UpdateRow can find the row to
                // change; an object with ID 0 has no saved row to match.
                row["ID"] = businessObject.ID;
                row["Caption"] = businessObject.Caption;
                row["Text"] = businessObject.Text;
                row["Sent"] = businessObject.Sent;
				dbTable.Rows.Add(row);
				// The result of UpdateRow is passed through unchanged, so false comes from the
				// storage layer rather than from an exception.
				return  UpdateRow(ref dbTable);
			}
			catch(Exception ex)
			{
				throw new Exception(_ObjectName + "::Update::Error occured.", ex);
			}
			finally
			{
				dbTable.Dispose();
			}
		}

        /// <summary>
        /// Select a record from the database by primary keys
        /// </summary>
        /// <param name="keys">Primary keys required to select an record</param>
        /// <returns>Single object if found, null otherwise</returns>
		public E9ComposeSMSBody SelectByPrimaryKey(E9ComposeSMSBodyKeys keys)
		{
			// Only the ID is used from the keys object, so keys must not be null.
			DataView dataView=GetByKeys(_ObjectName, keys.ID);
			
			try
			{
				// An empty view means no row has that ID, and the caller gets null instead of an
				// exception.
				if (dataView.Count > 0)
				{
                    E9ComposeSMSBody E9ComposeSMSBody = new E9ComposeSMSBody();
					// Only the first row is read; any further rows with the same ID would be
					// ignored.
					PopulateBusinessObjectFromDataView(E9ComposeSMSBody, dataView[0]);
					return E9ComposeSMSBody;
				}
				else
					return null;
			}
			catch(Exception ex)
			{
				throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", ex);
			}
			finally
			{
				dataView.Dispose();
			}
		}

        /// <summary>
        /// Select all records from a database table
        /// </summary>
        /// <returns>List of objects</returns>
		public List<E9ComposeSMSBody> SelectAll()
		{
			// An empty table gives an empty list, never null.
			DataView dataView=GetAll(_ObjectName).DefaultView;
			
			try
			{
				return PopulateObjectsFromDataView(dataView);
			}
			catch(Exception ex)
			{
				throw new Exception(_ObjectName + "::SelectAll::Error occured.", ex);
			}
			finally
			{
				dataView.Dispose();
			}			
		}

        /// <summary>
        /// Select all records from a database table filtered by a field
        /// </summary>
        /// <param name="fieldName">Database field name</param>
        /// <param name="value">Value to filter the database table by</param>
        /// <returns>List of objects</returns>
		public List<E9ComposeSMSBody> SelectByField(string fieldName, object value)
		{
			// fieldName is passed through as a column name, so it should be one of the enum member
			// names; the list is empty when nothing matches.
			DataView dataView=GetByKeys(_ObjectName, fieldName, value);
			
			try
			{
				return PopulateObjectsFromDataView(dataView);
			}
			catch(Exception ex)
			{
				throw new Exception(_ObjectName + "::SelectByField::Error occured.", ex);
			}
			finally
			{
				dataView.Dispose();
			}			
		}

        /// <summary>
        /// Delete a record from the database by primary keys
        /// </summary>
        /// <param name="keys">Primary keys required to delete a record</param>
        /// <returns>True on success, false on failure</returns>
		public bool Delete(E9ComposeSMSBodyKeys keys)
		{
			try
			{
				// The empty finally block has no effect; errors are still wrapped with the
				// DeleteByKey label.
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
        /// Delete a record from the database by filter
        /// </summary>
        /// <param name="fieldName">Database field name</param>
        /// <param name="value">Value to filter the database table by</param>
        /// <returns>True on success, false on failure</returns>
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

        #endregion

        #region Data Binding
        /// <summary>
        /// Columns are looked up by the field enum's names, so the enum and the table columns must
        /// stay in step. A DBNull in Caption or Text becomes an empty string through
        /// Convert.ToString, while a DBNull in ID or Sent throws.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9ComposeSMSBody businessObject, DataRowView row)
        {
            businessObject.ID = Convert.ToInt64(row[E9ComposeSMSBody.E9ComposeSMSBodyFields.ID.ToString()]);
            businessObject.Caption = Convert.ToString(row[E9ComposeSMSBody.E9ComposeSMSBodyFields.Caption.ToString()]);
            businessObject.Text = Convert.ToString(row[E9ComposeSMSBody.E9ComposeSMSBodyFields.Text.ToString()]);
            // Sent is read back as a long, so a stored value beyond the long range would fail
            // here.
            businessObject.Sent = Convert.ToInt64(row[E9ComposeSMSBody.E9ComposeSMSBodyFields.Sent.ToString()]);
        }

        /// <summary>
        /// Rows come back in the view's order, and each row becomes a new object.
        /// </summary>
        internal List<E9ComposeSMSBody> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9ComposeSMSBody> retList = new List<E9ComposeSMSBody>();

            for (int i = 0; i < dv.Count; i++)
            {
                E9ComposeSMSBody E9ComposeSMSBody = new E9ComposeSMSBody();
                PopulateBusinessObjectFromDataView(E9ComposeSMSBody, dv[i]);
                retList.Add(E9ComposeSMSBody);
            }

            return retList;
        }


        #endregion

	}
}
