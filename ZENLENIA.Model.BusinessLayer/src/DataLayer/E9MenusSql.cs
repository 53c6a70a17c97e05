/*
 * Persists and reloads E9Menus objects, each with a group ID, name and alignment, through the
 * inherited DataLayerBase calls on the store named by _ObjectName. Writes build a one-row table
 * from GetSchemaTable and pass it to InsertRow or UpdateRow, and reads build one object per
 * DataRowView. Alignment crosses the boundary as a byte: it is written with Convert.ToByte and
 * read back by casting a byte to MenuAlignment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    #region E9Menus
    internal class E9MenusSql : DataLayerBase
    {
        private string _ObjectName;

        public E9MenusSql()
        {
            _ObjectName = "E9Menus"; //the name of the object in the selected adapter
        }
        #region METHODS

        /// <summary>
        /// Returns true or throws. The object's ID comes from InsertRow's result narrowed with
        /// Convert.ToInt32, which throws OverflowException outside the Int32 range.
        /// </summary>
        public bool Insert(E9Menus businessObject)
        {

            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow newRow = newTable.NewRow();
                newRow[E9Menus.E9MenusFields.ID.ToString()] = 0;
                newRow[E9Menus.E9MenusFields.GroupID.ToString()] = businessObject.GroupID;
                newRow[E9Menus.E9MenusFields.MenuName.ToString()] = businessObject.MenuName;
                // Convert.ToByte on the enum converts its underlying value, so a member whose
                // value exceeds 255 throws OverflowException here.
                newRow[E9Menus.E9MenusFields.Alignment.ToString()] = Convert.ToByte(businessObject.Alignment);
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
        /// Builds the same row as Insert except that ID carries businessObject.ID.
        /// </summary>
        public bool Update(E9Menus businessObject)
        {
            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow newRow = newTable.NewRow();
                newRow[E9Menus.E9MenusFields.ID.ToString()] = businessObject.ID;
                newRow[E9Menus.E9MenusFields.GroupID.ToString()] = businessObject.GroupID;
                newRow[E9Menus.E9MenusFields.MenuName.ToString()] = businessObject.MenuName;
                newRow[E9Menus.E9MenusFields.Alignment.ToString()] = Convert.ToByte(businessObject.Alignment);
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
        /// Returns an object from the first row only, or null when the view is empty.
        /// </summary>
        public E9Menus SelectByPrimaryKey(E9MenusKeys keys)
        {
			DataView dv =GetByKeys(_ObjectName, keys.ID);
            try
            {
                if(dv.Count>0)
                {
                    E9Menus businessObject = new E9Menus();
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
		/// An empty result gives an empty list.
		/// </summary>
		public List<E9Menus> SelectAll()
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

		public List<E9Menus> SelectByField(string fieldName, object value)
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
		public bool Delete (E9MenusKeys keys)
		{
			try
			{
				return DeleteByKeys(_ObjectName, E9Menus.E9MenusFields.ID.ToString(),keys.ID );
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
		/// ID narrows to Int32 while GroupID is read as Int64. The alignment byte is cast straight
		/// to MenuAlignment, which accepts any byte, so a value with no named member yields an
		/// unnamed enum value rather than an error.
		/// </summary>
		internal void PopulateBusinessObjectFromDataView(E9Menus businessObject, DataRowView row)
			{
			
            businessObject.ID = Convert.ToInt32(row[E9Menus.E9MenusFields.ID.ToString()]);
            businessObject.GroupID = Convert.ToInt64(row[E9Menus.E9MenusFields.GroupID.ToString()]);
            businessObject.MenuName = Convert.ToString(row[E9Menus.E9MenusFields.MenuName.ToString()]);
            businessObject.Alignment = (Common.Enums.MenuAlignment)Convert.ToByte(row[E9Menus.E9MenusFields.Alignment.ToString()]);
			}

		/// <summary>
		/// Keeps view order; a null view throws NullReferenceException at dv.Count.
		/// </summary>
		internal List<E9Menus> PopulateObjectsFromDataView(DataView dv)
			{
				List<E9Menus> objectsList = new List<E9Menus>();
				for(int i=0; i<dv.Count; i++)
				{
                    E9Menus businessObject = new E9Menus();
					PopulateBusinessObjectFromDataView(businessObject, dv[i]);
					objectsList.Add(businessObject);
				}
				return objectsList;
			}

        #endregion //METHODS
    }
    #endregion
}
