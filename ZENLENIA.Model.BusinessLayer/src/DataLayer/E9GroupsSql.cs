using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;


namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    /// <summary>
    /// This class maps business Object members to Database table columns of E9Groups.
    /// </summary>
    internal class E9GroupsSql : DataLayerBase
    {
        /// <summary>
        /// Table name used for every query and in error messages.
        /// </summary>
        string _ObjectName = String.Empty;

        //---------------------------------------
        //	Constructors.
        //---------------------------------------

        public E9GroupsSql()
        {
            _ObjectName = "E9Groups";
        }

        //---------------------------------------
        //	Methods.
        //---------------------------------------

        /// <summary>
        /// Use DataLayerBase cevelopped method GetSchemaTable to build a row
        /// Then use DataLayerBase method InsertRow to save the row
        /// </summary>
        /// <param name="businessObject">E9Groups</param>
        public bool Insert(E9Groups businessObject)
        {
            // A schema-only table supplies columns matching E9Groups so the new row has the right
            // shape.
            DataTable dt = GetSchemaTable(_ObjectName);

            try
            {
                DataRow dr = dt.NewRow();
                
                // 0 is a placeholder; InsertRow returns the real ID, which is written back to the
                // object.
                dr["ID"] = 0;
                dr["Name"] = businessObject.Name;
                dr["Description"] = businessObject.Description;
                // Type is stored as a byte, so enum values must fit 0 to 255.
                dr["Type"] = Convert.ToByte(businessObject.Type);
                dr["Active"] = businessObject.Active;
                // SubmitDate is always the local time of insert; the object's own value is
                // ignored.
                dr["SubmitDate"] = DateTime.Now;
                dr["Deleted"] = businessObject.Deleted;

                dt.Rows.Add(dr);
                // The object's ID is updated only if InsertRow succeeds.
                businessObject.ID = InsertRow(ref dt);

                return true;
            }
            catch (Exception error)
            {
                // Any failure is wrapped with the table and operation name; the original is kept
                // as inner exception.
                throw new Exception(_ObjectName + "::Insert::Error occured.", error);
            }
            finally
            {
                // The schema table is disposed whatever the outcome.
                dt.Dispose();
            }
        }
        /// <summary>
        /// Use DataLayerBase developped method GetSchemaTable to build a row
        /// Then use DataLayerBase method to update the row
        /// </summary>
        /// <param name="businessObject">E9Groups</param>
        public bool Update(E9Groups businessObject)
        {
            DataTable dt = GetSchemaTable(_ObjectName);
            try
            {
                DataRow dr = dt.NewRow();
                
                // UpdateRow matches on this ID; UpdateDate is set to now and SubmitDate is left
                // empty in this row.
                dr["ID"] = businessObject.ID;
                dr["Name"] = businessObject.Name;
                dr["Description"] = businessObject.Description;
                dr["Type"] = Convert.ToByte(businessObject.Type);
                dr["Active"] = businessObject.Active;
                dr["UpdateDate"] = DateTime.Now;
                dr["Deleted"] = businessObject.Deleted;

                dt.Rows.Add(dr);
                return UpdateRow(ref dt);
            }
            catch (Exception error)
            {
                throw new Exception(_ObjectName + "::Update::Error occured.", error);
            }
            finally
            {
                dt.Dispose();
            }
        }
        /// <summary>
        /// Select a record from a table by primary key.
        /// </summary>
        /// <param name="keys">E9Groups composed primary keys</param>
        /// <returns>E9Groups</returns>
        /// Description: Use DataLayerBase developped GetByKeys method to create and populate a dataView containing required records
        /// Then use PopulateBusinessObjectFromDataView method to populate the record and return it
        public E9Groups SelectByPrimaryKey(E9GroupsKeys keys)
        {
            DataView dataView = GetByKeys(_ObjectName, keys.ID);

            try
            {
                // No matching row returns null rather than throwing, so callers must check.
                if (dataView.Count > 0)
                {
                    E9Groups businessObject = new E9Groups();
                    PopulateBusinessObjectFromDataView(businessObject, dataView[0]);
                    return businessObject;
                }
                return null;
            }
            catch (Exception error)
            {
                throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", error);
            }
            finally
            {
                // The view is disposed after the object is populated, since populated values no
                // longer depend on it.
                dataView.Dispose();
            }
        }
        /// <summary>
        /// Select all records from a table.
        /// </summary>
        /// <returns>E9Groups collection</returns>
        /// Description: Use DataLayerBase developped GetAll method to create and populate a dataView containing required records
        /// Then use PopulateObjectsFromDataView method to populate the records and return it
        public List<E9Groups> SelectAll()
        {
            DataView dataView = GetAll(_ObjectName).DefaultView;

            try
            {
                return PopulateObjectsFromDataView(dataView);
            }
            catch (Exception error)
            {
                throw new Exception(_ObjectName + "::SelectAll::Error occured.", error);
            }
            finally
            {
                dataView.Dispose();
            }
        }
        /// <summary>
        /// Select records from a table by field.
        /// </summary>
        /// <param name="fieldName">Table field name</param>
        /// <param name="value">Field value</param>
        /// <returns>E9Groups collection</returns>
        /// Description: Use DataLayerBase developped GetByKeys method to create and populate a dataView containing required records
        /// Then use PopulateObjectsFromDataView method to populate the records and return it
        public List<E9Groups> SelectByField(string fieldName, Object value)
        {
            // An empty list is returned when nothing matches.
            DataView dataView = GetByKeys(_ObjectName, fieldName, value);

            try
            {
                return PopulateObjectsFromDataView(dataView);
            }
            catch (Exception error)
            {
                throw new Exception(_ObjectName + "::SelectByField::Error occured.", error);
            }
            finally
            {
                dataView.Dispose();
            }
        }
        /// <summary>
        /// Delete record from table by primary keys
        /// </summary>
        /// <param name="keys">E9Groups primary keys</param>
        /// Use DataLayerBase method DeleteByKeys passing it the table name and primary key names and values
        public bool Delete(E9GroupsKeys keys)
        {
            try
            {
                // Deletion by primary key always targets the ID column.
                return DeleteByKeys(_ObjectName, "ID", keys.ID);
            }
            catch (Exception error)
            {
                throw new Exception(_ObjectName + "::DeleteByKey::Error occured.", error);
            }
            finally
            {
            }
        }        
        /// <summary>
        /// Delete records from table by field
        /// </summary>
        /// <param name="fieldName">Table field name</param>
        /// <param name="value">Field value</param>
        /// Use DataLayerBase method DeleteByKeys passing it the table name, field name and value
        public bool DeleteByField(string fieldName, Object value)
        {
            try
            {
                return DeleteByKeys(_ObjectName, fieldName, value);
            }
            catch (Exception error)
            {
                throw new Exception(_ObjectName + "::DeleteByField::Error occured.", error);
            }
            finally
            {
            }
        }

        //---------------------------------------
        //	Population tools.
        //---------------------------------------

        /// <summary>
        /// Populates a E9Groups from DataRowView.
        /// </summary>
        /// <param name="businessObject">E9Groups to Populate</param>
        /// <param name="row">DataRowView contains field/value</param>
        internal void PopulateBusinessObjectFromDataView(E9Groups businessObject, DataRowView row)
        {            
            businessObject.ID = Convert.ToInt64(row[E9Groups.E9GroupsFields.ID.ToString()]);
            businessObject.Name = Convert.ToString(row[E9Groups.E9GroupsFields.Name.ToString()]);
            businessObject.Description = Convert.ToString(row[E9Groups.E9GroupsFields.Description.ToString()]);
            // Reverses the byte storage from Insert; a stored byte with no matching enum member
            // still casts without error.
            businessObject.Type = (Common.Enums.GroupType)Convert.ToByte((row[E9Groups.E9GroupsFields.Type.ToString()]));
            businessObject.Active = Convert.ToBoolean(row[E9Groups.E9GroupsFields.Active.ToString()]);
            businessObject.SubmitDate = Convert.ToDateTime(row[E9Groups.E9GroupsFields.SubmitDate.ToString()]);
            // UpdateDate and DeleteDate may be null in the table; the object keeps its default
            // when they are.
            if (row[E9Groups.E9GroupsFields.UpdateDate.ToString()] != DBNull.Value)
            {
                businessObject.UpdateDate = Convert.ToDateTime(row[E9Groups.E9GroupsFields.UpdateDate.ToString()]);
            }
            if (row[E9Groups.E9GroupsFields.DeleteDate.ToString()] != DBNull.Value)
            {
                businessObject.DeleteDate = Convert.ToDateTime(row[E9Groups.E9GroupsFields.DeleteDate.ToString()]);
            }
            businessObject.Deleted = Convert.ToBoolean(row[E9Groups.E9GroupsFields.Deleted.ToString()]);
        }
        /// <summary>
        /// Populates a E9Groups collection from DataView.
        /// </summary>
        /// <param name="dv">DataView contains fields/values</param>
        internal List<E9Groups> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9Groups> businessObjects = new List<E9Groups>();

            // One object per view row in view order; an empty view gives an empty list.
            for (int i = 0; i < dv.Count; i++)
            {
                E9Groups businessObject = new E9Groups();               
                
                PopulateBusinessObjectFromDataView(businessObject, dv[i]);

                businessObjects.Add(businessObject);
            }
            return businessObjects;
        }
    }
}
