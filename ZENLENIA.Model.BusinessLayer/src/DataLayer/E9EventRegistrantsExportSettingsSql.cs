/*
 * Stores and loads E9EventRegistrantsExportSettings records in the table named by _ObjectName: an
 * ID plus twelve data columns. Insert and Update copy those twelve values column by column into a
 * one-row schema table and hand it to DataLayerBase's InsertRow or UpdateRow. The select methods
 * read a DataView and rebuild objects through PopulateBusinessObjectFromDataView. The write paths
 * use literal column strings, while the read path uses the names of the
 * E9EventRegistrantsExportSettingsFields enum, so both sets of names must match the table.
 * Failures inside each try are rethrown with the table and operation in the message.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;

#endregion

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    internal class E9EventRegistrantsExportSettingsSql : DataLayerBase
    {
        /// <summary>
        /// Table name given to every base-class call; it is assigned only in the constructor.
        /// </summary>
        private string _ObjectName;

        public E9EventRegistrantsExportSettingsSql()
        {
            _ObjectName = "E9EventRegistrantsExportSettings";
        }

        public bool Insert(E9EventRegistrantsExportSettings businessObject)
        {
            // creating and populating table with one row from businessobject

            DataTable tbl = GetSchemaTable(_ObjectName);

            // GetSchemaTable is called before this try, so its failures are not wrapped by the
            // catch below.
            try
            {
                DataRow row = tbl.NewRow();

                row["ID"] = 0; // must not insert, updated by InsertRow method
                row["EventID"] = businessObject.EventID;
                row["DSN"] = businessObject.DSN;
                row["Database"] = businessObject.Database;
                row["UserID"] = businessObject.UserID;
                row["Password"] = businessObject.Password;
                row["DataTable"] = businessObject.DataTable;
                row["RoundupTimeHr"] = businessObject.RoundupTimeHr;
                row["Fields"] = businessObject.Fields;
                row["LastExportedRowID"] = businessObject.LastExportedRowID;
                row["LastExportDate"] = businessObject.LastExportDate;
                row["FailedRecordID"] = businessObject.FailedRecordID;
                row["SuccessRecordID"] = businessObject.SuccessRecordID;

                // The row must be added to the table before InsertRow, because the table is the
                // only thing passed on.
                tbl.Rows.Add(row);

                // calling insert method
                businessObject.ID = this.InsertRow(ref tbl);

                // The method either returns true or throws; the key returned by InsertRow is
                // already stored in businessObject.ID.
                return true;
            }
            catch (Exception exc)
            {
                // Produces "E9EventRegistrantsExportSettings::Insert::Error occured." with the
                // original exception as InnerException.
                throw new Exception("" + _ObjectName + "::Insert::Error occured.", exc);
            }
            finally
            {
                tbl.Dispose();
            }
        }

        public bool Update(E9EventRegistrantsExportSettings businessObject)
        {
            // creating and populating table with one row from businessobject
            DataTable tbl = GetSchemaTable(_ObjectName);

            try
            {
                DataRow row = tbl.NewRow();

                // Update writes the object's existing ID into the row, which is how UpdateRow
                // receives the record's key.
                row["ID"] = businessObject.ID;
                row["EventID"] = businessObject.EventID;
                row["DSN"] = businessObject.DSN;
                row["Database"] = businessObject.Database;
                row["UserID"] = businessObject.UserID;
                row["Password"] = businessObject.Password;
                row["DataTable"] = businessObject.DataTable;
                row["RoundupTimeHr"] = businessObject.RoundupTimeHr;
                row["Fields"] = businessObject.Fields;
                row["LastExportedRowID"] = businessObject.LastExportedRowID;
                row["LastExportDate"] = businessObject.LastExportDate;
                row["FailedRecordID"] = businessObject.FailedRecordID;
                row["SuccessRecordID"] = businessObject.SuccessRecordID;

                tbl.Rows.Add(row);

                // calling update method
                return this.UpdateRow(ref tbl);
            }
            catch (Exception exc)
            {
                // Any failure from filling the row or from UpdateRow is rethrown here with the
                // Update tag.
                throw new Exception("" + _ObjectName + "::Update::Error occured.", exc);
            }
            finally
            {
                tbl.Dispose();
            }
        }

        public E9EventRegistrantsExportSettings SelectByPrimaryKey(E9EventRegistrantsExportSettingsKeys keys)
        {
            // executing GetByKeys method of base class
            DataView dv = GetByKeys(_ObjectName, keys.ID);

            try
            {
                // No matching row yields null; if more than one row is returned, only the first is
                // turned into an object.
                if (dv.Count > 0)
                {
                    E9EventRegistrantsExportSettings objClass = new E9EventRegistrantsExportSettings();
                    PopulateBusinessObjectFromDataView(objClass, dv[0]);
                    return objClass;
                }
                return null;
            }
            catch (Exception exc)
            {
                throw new Exception("" + _ObjectName + "::SelectByPrimaryKey::Error occured.", exc);
            }
            finally
            {
                dv.Dispose();
            }
        }

        public List<E9EventRegistrantsExportSettings> SelectAll()
        {
            // GetAll returns a table, and only its DefaultView is disposed in the finally below.
            DataView dv = GetAll(_ObjectName).DefaultView;
            try
            {
                // An empty view yields an empty list rather than null.
                return PopulateObjectsFromDataView(dv);
            }
            catch (Exception exc)
            {
                throw new Exception("" + _ObjectName + "::SelectAll::Error occured.", exc);
            }
            finally
            {
                dv.Dispose();
            }
        }

        public List<E9EventRegistrantsExportSettings> SelectByField(string fieldName, object value)
        {
            // fieldName goes to GetByKeys as given, as the column to compare against value.
            DataView dv = GetByKeys(_ObjectName, fieldName, value);

            try
            {
                return PopulateObjectsFromDataView(dv);
            }
            catch (Exception exc)
            {
                throw new Exception("" + _ObjectName + "::SelectByField::Error occured.", exc);
            }
            finally
            {
                dv.Dispose();
            }
        }

        public bool Delete(E9EventRegistrantsExportSettingsKeys keys)
        {
            try
            {
                // Deletes by the ID column using the key's value; the boolean comes straight from
                // DeleteByKeys.
                return DeleteByKeys(_ObjectName, "ID", keys.ID);
            }
            catch (Exception exc)
            {
                // The tag says DeleteByKey although the method is Delete.
                throw new Exception("" + _ObjectName + "::DeleteByKey::Error occured.", exc);
            }
            finally
            {
            }
        }

        public bool DeleteByField(string fieldName, object value)
        {
            try
            {
                // Deletes by whatever column name the caller passes, with no check against the
                // enum.
                return this.DeleteByKeys(_ObjectName, fieldName, value);
            }
            catch (Exception exc)
            {
                throw new Exception("" + _ObjectName + "::DeleteByField::Error occured.", exc);
            }
            finally
            {
            }
        }

        internal void PopulateBusinessObjectFromDataView(E9EventRegistrantsExportSettings businessObject, DataRowView row)
        {
            // Each column is converted with the Convert class. The Int64, Int32 and DateTime
            // conversions throw on DBNull, while Convert.ToString turns DBNull into an empty
            // string. So null text columns come back as empty strings, but null numeric or date
            // columns make the read fail.
            businessObject.ID = Convert.ToInt64(row[E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields.ID.ToString()]);
            businessObject.EventID = Convert.ToInt64(row[E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields.EventID.ToString()]);
            businessObject.DSN = Convert.ToString(row[E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields.DSN.ToString()]);
            businessObject.Database = Convert.ToString(row[E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields.Database.ToString()]);
            businessObject.UserID = Convert.ToString(row[E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields.UserID.ToString()]);
            businessObject.Password = Convert.ToString(row[E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields.Password.ToString()]);
            businessObject.DataTable = Convert.ToString(row[E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields.DataTable.ToString()]);
            // RoundupTimeHr is the only column read as Int32; the other numeric columns are read
            // as Int64.
            businessObject.RoundupTimeHr = Convert.ToInt32(row[E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields.RoundupTimeHr.ToString()]);
            businessObject.Fields = Convert.ToString(row[E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields.Fields.ToString()]);
            businessObject.LastExportedRowID = Convert.ToInt64(row[E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields.LastExportedRowID.ToString()]);
            // If LastExportDate is DBNull, Convert.ToDateTime throws and the whole row fails to
            // load.
            businessObject.LastExportDate = Convert.ToDateTime(row[E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields.LastExportDate.ToString()]);
            businessObject.FailedRecordID = Convert.ToString(row[E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields.FailedRecordID.ToString()]);
            businessObject.SuccessRecordID = Convert.ToString(row[E9EventRegistrantsExportSettings.E9EventRegistrantsExportSettingsFields.SuccessRecordID.ToString()]);
        }

        internal List<E9EventRegistrantsExportSettings> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9EventRegistrantsExportSettings> objList = new List<E9EventRegistrantsExportSettings>();
            // One new object is built per view row, and the list follows the view's order.
            for (int i = 0; i < dv.Count; i++)
            {
                E9EventRegistrantsExportSettings objClass = new E9EventRegistrantsExportSettings();
                PopulateBusinessObjectFromDataView(objClass, dv[i]);
                objList.Add(objClass);
            }
            return objList;
        }
    }
}
