/*
 * Persists and reloads E9MenuItems objects, each with a menu ID, caption, URL, order value and
 * active flag, through the inherited DataLayerBase calls on the store named by _ObjectName. Insert
 * and Update fill a one-row table from GetSchemaTable whose columns are named after
 * E9MenuItemsFields members. Reads build one object per DataRowView through
 * PopulateBusinessObjectFromDataView. Failures inside each try are rethrown wrapped, with the
 * object name and the method label in the message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    #region E9MenuItems
    internal class E9MenuItemsSql : DataLayerBase
    {
        /// <summary>
        /// The object name handed to every base-class call and prefixed to every wrapped error
        /// message.
        /// </summary>
        private string _ObjectName;

        public E9MenuItemsSql()
        {
            _ObjectName = "E9MenuItems"; //the name of the object in the selected adapter
        }

        #region METHODS
        /// <summary>
        /// Returns true or throws. ID is written as 0, then the object's ID is replaced by
        /// InsertRow's result narrowed with Convert.ToInt32, which throws OverflowException if that
        /// result lies outside the Int32 range.
        /// </summary>
        public bool Insert(E9MenuItems businessObject)
        {

            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow newRow = newTable.NewRow();
                // Column names come from the enum member names via ToString, so renaming a member
                // changes which column is written.
                newRow[E9MenuItems.E9MenuItemsFields.ID.ToString()] = 0;
                newRow[E9MenuItems.E9MenuItemsFields.MenuID.ToString()] = businessObject.MenuID;
                newRow[E9MenuItems.E9MenuItemsFields.Caption.ToString()] = businessObject.Caption;
                newRow[E9MenuItems.E9MenuItemsFields.URL.ToString()] = businessObject.URL;
                newRow[E9MenuItems.E9MenuItemsFields.OrderID.ToString()] = businessObject.OrderID;
                newRow[E9MenuItems.E9MenuItemsFields.Active.ToString()] = businessObject.Active;
                newTable.Rows.Add(newRow);

                businessObject.ID = Convert.ToInt32(InsertRow(ref newTable));

                return true;
            }
            catch (Exception exc)
            {
                throw new Exception(_ObjectName + "::Insert::Error occured.", exc);
            }
            finally
            {
                newTable.Dispose();
            }
        }

        /// <summary>
        /// Builds the same row as Insert except that ID carries businessObject.ID, and returns
        /// UpdateRow's result unchanged.
        /// </summary>
        public bool Update(E9MenuItems businessObject)
        {
            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow newRow = newTable.NewRow();
                newRow[E9MenuItems.E9MenuItemsFields.ID.ToString()] = businessObject.ID;
                newRow[E9MenuItems.E9MenuItemsFields.MenuID.ToString()] = businessObject.MenuID;
                newRow[E9MenuItems.E9MenuItemsFields.Caption.ToString()] = businessObject.Caption;
                newRow[E9MenuItems.E9MenuItemsFields.URL.ToString()] = businessObject.URL;
                newRow[E9MenuItems.E9MenuItemsFields.OrderID.ToString()] = businessObject.OrderID;
                newRow[E9MenuItems.E9MenuItemsFields.Active.ToString()] = businessObject.Active;
                newTable.Rows.Add(newRow);

                return UpdateRow(ref newTable);
            }
            catch (Exception exc)
            {
                throw new Exception(_ObjectName + "::Update::Error occured.", exc);
            }
            finally
            {
                newTable.Dispose();
            }
        }

        /// <summary>
        /// Returns an object built from the first row only, or null for an empty view. The view is
        /// disposed in the finally block on both paths.
        /// </summary>
        public E9MenuItems SelectByPrimaryKey(E9MenuItemsKeys keys)
        {
			DataView dv =GetByKeys(_ObjectName, keys.ID);
            try
            {
                if(dv.Count>0)
                {
                    E9MenuItems businessObject = new E9MenuItems();
					PopulateBusinessObjectFromDataView(businessObject, dv[0]);
					return businessObject;
                }
				else return null;
            }
			catch (Exception exc)
			{
				throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", exc );
			}
			finally
			{
				dv.Dispose();
			}
		}

		/// <summary>
		/// An empty result gives an empty list, not null.
		/// </summary>
		public List<E9MenuItems> SelectAll()
		{
			DataView dv =GetAll(_ObjectName).DefaultView;
			try
			{
				return PopulateObjectsFromDataView(dv);
			}
			catch (Exception exc)
			{
				throw new Exception(_ObjectName + "::SelectAll::Error occured.", exc );
			}
			finally
			{
				dv.Dispose();
			}
		}

		/// <summary>
		/// fieldName and value pass through unchanged, and each returned row becomes one object.
		/// </summary>
		public List<E9MenuItems> SelectByField(string fieldName, object value)
		{
			DataView dv =GetByKeys(_ObjectName, fieldName, value);
			try
			{
                return PopulateObjectsFromDataView(dv);
			}
			catch (Exception exc)
			{
				throw new Exception(_ObjectName + "::SelectByField::Error occured.", exc );
			}
			finally
			{
				dv.Dispose();
			}
		}

		/// <summary>
		/// Wrapped errors carry the label DeleteByKey.
		/// </summary>
		public bool Delete (E9MenuItemsKeys keys)
		{
			try
			{
				return DeleteByKeys(_ObjectName, E9MenuItems.E9MenuItemsFields.ID.ToString(),keys.ID );
			}
			catch (Exception exc)
			{
				throw new Exception(_ObjectName + "::DeleteByKey::Error occured.", exc );
			}
			finally
			{
			}
		}

		public bool DeleteByField(string fieldName, object value) 
		{

			try
			{
				return DeleteByKeys(_ObjectName, fieldName,value );
			}
			catch (Exception exc)
			{
				throw new Exception(_ObjectName + "::DeleteByField::Error occured.", exc );
			}
			finally
			{
			}
		}

		/// <summary>
		/// ID, MenuID and OrderID go through Convert.ToInt32, so a DBNull cell throws
		/// InvalidCastException. Caption and URL go through Convert.ToString, which does not throw
		/// on DBNull.
		/// </summary>
		internal void PopulateBusinessObjectFromDataView(E9MenuItems businessObject, DataRowView row)
			{
			
            businessObject.ID = Convert.ToInt32(row[E9MenuItems.E9MenuItemsFields.ID.ToString()]);
            businessObject.MenuID = Convert.ToInt32(row[E9MenuItems.E9MenuItemsFields.MenuID.ToString()]);
            businessObject.Caption = Convert.ToString(row[E9MenuItems.E9MenuItemsFields.Caption.ToString()]);
            businessObject.URL = Convert.ToString(row[E9MenuItems.E9MenuItemsFields.URL.ToString()]);
            businessObject.OrderID = Convert.ToInt32(row[E9MenuItems.E9MenuItemsFields.OrderID.ToString()]);
            businessObject.Active = Convert.ToBoolean(row[E9MenuItems.E9MenuItemsFields.Active.ToString()]);
			}

		/// <summary>
		/// Keeps view order; a null view throws NullReferenceException at dv.Count.
		/// </summary>
		internal List<E9MenuItems> PopulateObjectsFromDataView(DataView dv)
			{
				List<E9MenuItems> objectsList = new List<E9MenuItems>();
				for(int i=0; i<dv.Count; i++)
				{
                    E9MenuItems businessObject = new E9MenuItems();
					PopulateBusinessObjectFromDataView(businessObject, dv[i]);
					objectsList.Add(businessObject);
				}
				return objectsList;
			}

        #endregion //METHODS
    }
    #endregion
}
