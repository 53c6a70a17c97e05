/*
 * Maps E9AppObjectSettings objects to and from rows of the table named by _ObjectName, using data
 * helpers inherited from DataLayerBase. Writes build one DataRow from a schema table, copy each
 * property into the column of the same name, and pass the table to InsertRow or UpdateRow. Reads
 * fetch a DataView and turn each row back into an object through
 * PopulateBusinessObjectFromDataView. Each public method wraps a failure in an Exception whose
 * message starts with the table name and a method tag, keeping the cause as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    /// <summary>
    /// The data object for E9AppObjectSettings
    /// </summary>
    internal class E9AppObjectSettingsSql : DataLayerBase
    {
        /// <summary>
        /// Table name passed to every base-class call and used as the prefix of every error
        /// message; it is set once, in the constructor.
        /// </summary>
        private string _ObjectName;

        /// <summary>
        /// Initializes a new instance of the <see cref="E9AppObjectSettingsSql"/> class.
        /// </summary>
        public E9AppObjectSettingsSql()
        {
            this._ObjectName = "E9AppObjectSettings";
        }

        /// <summary>
        /// Inserts the specified business object.
        /// </summary>
        /// <param name="businessObject">The business object.</param>
        /// <returns>true/false</returns>
        public bool Insert(E9AppObjectSettings businessObject)
        {
            // GetSchemaTable runs before the try, so if it throws, the error reaches the caller
            // without the Insert wrapper and the finally block does not run.
            DataTable businessTable = this.GetSchemaTable(this._ObjectName);
            try
            {
                DataRow workRow = businessTable.NewRow();
                // ID is written as 0 rather than the object's own value; once the row is saved,
                // the object's ID is overwritten with whatever InsertRow returns.
                workRow["ID"] = 0;
                workRow["ObjectName"] = businessObject.ObjectName;
                workRow["MaxRecords"] = businessObject.MaxRecords;
                workRow["HideFields"] = businessObject.HideFields;
                workRow["ShowFields"] = businessObject.ShowFields;
                workRow["SortBy"] = businessObject.SortBy;
                workRow["SortAscending"] = businessObject.SortAscending;
                workRow["ShowStatus"] = businessObject.ShowStatus;
                workRow["HideStatus"] = businessObject.HideStatus;
                workRow["ShowContextMenu"] = businessObject.ShowContextMenu;
                workRow["EnableCommands"] = businessObject.EnableCommands;
                workRow["DisableCommands"] = businessObject.DisableCommands;
                workRow["RecordsLimit"] = businessObject.RecordsLimit;
                workRow["EnableOtherOptions"] = businessObject.EnableOtherOptions;
                workRow["DisableOtherOptions"] = businessObject.DisableOtherOptions;
                // NewRow only creates a detached row with the table's columns, so the row must be
                // added to the table before the table is handed to InsertRow.
                businessTable.Rows.Add(workRow);
                businessObject.ID = this.InsertRow(ref businessTable);
                
                // True is returned whenever InsertRow completes; failures surface as exceptions,
                // not as false.
                return true;
            }
            catch (Exception e)
            {
                // Any failure while filling or saving the row, such as a value the column's type
                // rejects, is rethrown with the table name and "Insert" in the message and the
                // cause as the inner exception.
                throw new Exception(this._ObjectName + "::Insert::Error occured.", e);
            }
            finally
            {
                // Runs on success and on failure, so the schema table is released either way.
                businessTable.Dispose();
            }	
        }

        /// <summary>
        /// Updates the specified business object.
        /// </summary>
        /// <param name="businessObject">The business object.</param>
        /// <returns>true/false</returns>
        public bool Update(E9AppObjectSettings businessObject)
        {
            DataTable businessTable = this.GetSchemaTable(this._ObjectName);
            try
            {
                DataRow workRow = businessTable.NewRow();
                // Unlike Insert, the row carries the object's own ID; the row is still a new row
                // added to a fresh schema table before UpdateRow sees it.
                workRow["ID"] = businessObject.ID;
                workRow["ObjectName"] = businessObject.ObjectName;
                workRow["MaxRecords"] = businessObject.MaxRecords;
                workRow["HideFields"] = businessObject.HideFields;
                workRow["ShowFields"] = businessObject.ShowFields;
                workRow["SortBy"] = businessObject.SortBy;
                workRow["SortAscending"] = businessObject.SortAscending;
                workRow["ShowStatus"] = businessObject.ShowStatus;
                workRow["HideStatus"] = businessObject.HideStatus;
                workRow["ShowContextMenu"] = businessObject.ShowContextMenu;
                workRow["EnableCommands"] = businessObject.EnableCommands;
                workRow["DisableCommands"] = businessObject.DisableCommands;
                workRow["RecordsLimit"] = businessObject.RecordsLimit;
                workRow["EnableOtherOptions"] = businessObject.EnableOtherOptions;
                workRow["DisableOtherOptions"] = businessObject.DisableOtherOptions;
                businessTable.Rows.Add(workRow);

                // The bool from UpdateRow is returned unchanged, so a false result comes from the
                // base class.
                return this.UpdateRow(ref businessTable);
            }
            catch (Exception e)
            {
                throw new Exception(this._ObjectName + "::Update::Error occured.", e);
            }
            finally
            {
                businessTable.Dispose();
            }	
        }

        /// <summary>
        /// Selects a E9AppObjectSettings by its primary key
        /// </summary>
        /// <param name="keys">The E9AppObjectSettings keys.</param>
        /// <returns>E9AppObjectSettings</returns>
        public E9AppObjectSettings SelectByPrimaryKey(E9AppObjectSettingsKeys keys)
        {
            // This GetByKeys overload takes only the ID from keys; the overload with a field name
            // is the one SelectByField uses.
            DataView dataView = this.GetByKeys(this._ObjectName, keys.ID);
            
            try
            {
                // If several rows match, only the first is converted; no match gives null rather
                // than an exception.
                if (dataView.Count > 0)
                {
                    E9AppObjectSettings primaryInstance = new E9AppObjectSettings();
                    this.PopulateBusinessObjectFromDataView(primaryInstance, dataView[0]);                    

                    return primaryInstance;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new Exception(this._ObjectName + "::SelectByPrimaryKey::Error occured.", e);
            }
            finally
            {
                dataView.Dispose();
            }
        }	

        /// <summary>
        /// Selects all the records
        /// </summary>
        /// <returns>A collection</returns>
        public List<E9AppObjectSettings> SelectAll()
        {
            DataView dataView = this.GetAll(this._ObjectName).DefaultView;
            try
            {
                // An empty view yields an empty list, never null.
                return PopulateObjectsFromDataView(dataView);
            }
            catch (Exception e)
            {
                throw new Exception(this._ObjectName + "::SelectAll::Error occured.", e);
            }
            finally
            {
                dataView.Dispose();
            }
        }

        /// <summary>
        /// Selects the by field.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public List<E9AppObjectSettings> SelectByField(string fieldName, object value)
        {
            // fieldName must name a column of the table, and value is the value matched in that
            // column.
            DataView dataView = this.GetByKeys(this._ObjectName, fieldName, value);
            try
            {
                return PopulateObjectsFromDataView(dataView);
            }
            catch (Exception e)
            {
                throw new Exception(this._ObjectName + "::SelectByField::Error occured.", e);
            }
            finally
            {
                dataView.Dispose();
            }
        }

        /// <summary>
        /// Deletes the specified keys.
        /// </summary>
        /// <param name="keys">The E9AppObjectSettings keys.</param>
        /// <returns>true/false</returns>
        public bool Delete(E9AppObjectSettingsKeys keys)
        {
            try
            {
                // Same base call as DeleteByField, with the column fixed to "ID" and the value
                // taken from keys.
                return this.DeleteByKeys(this._ObjectName, "ID", keys.ID);
            }
            catch (Exception e)
            {
                throw new Exception(this._ObjectName + "::DeleteByKey::Error occured.", e);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Deletes by fields.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public bool DeleteByField(string fieldName, object value)
        {
            try
            {
                // The bool from DeleteByKeys is passed straight through.
                return this.DeleteByKeys(this._ObjectName, fieldName, value);
            }
            catch (Exception e)
            {
                throw new Exception(this._ObjectName + "::DeleteByField::Error occured.", e);
            }
            finally
            {
            }
        }

        #region "Private Members"
        /// <summary>
        /// Uses the data row to populate a business object
        /// </summary>
        /// <param name="businessObject">The business object.</param>
        /// <param name="row">The row.</param>
        internal void PopulateBusinessObjectFromDataView(E9AppObjectSettings businessObject, DataRowView row)
        {
            // Each column is looked up by the name of the matching E9AppObjectSettingsFields
            // member, so every member name must equal its column name. Convert then turns the
            // stored value into the property's type; for example a SortAscending value of 1 or
            // "True" becomes true.
            businessObject.ID = Convert.ToInt64(row[E9AppObjectSettings.E9AppObjectSettingsFields.ID.ToString()]);
            businessObject.ObjectName = Convert.ToString(row[E9AppObjectSettings.E9AppObjectSettingsFields.ObjectName.ToString()]);
            businessObject.MaxRecords = Convert.ToInt32(row[E9AppObjectSettings.E9AppObjectSettingsFields.MaxRecords.ToString()]);
            // For string properties Convert.ToString turns a DBNull column into an empty string,
            // whereas the Int64, Int32 and Boolean conversions throw on DBNull, and the calling
            // Select method wraps that exception.
            businessObject.HideFields = Convert.ToString(row[E9AppObjectSettings.E9AppObjectSettingsFields.HideFields.ToString()]);
            businessObject.ShowFields = Convert.ToString(row[E9AppObjectSettings.E9AppObjectSettingsFields.ShowFields.ToString()]);
            businessObject.SortBy = Convert.ToString(row[E9AppObjectSettings.E9AppObjectSettingsFields.SortBy.ToString()]);
            businessObject.SortAscending = Convert.ToBoolean(row[E9AppObjectSettings.E9AppObjectSettingsFields.SortAscending.ToString()]);
            businessObject.ShowStatus = Convert.ToString(row[E9AppObjectSettings.E9AppObjectSettingsFields.ShowStatus.ToString()]);
            businessObject.HideStatus = Convert.ToString(row[E9AppObjectSettings.E9AppObjectSettingsFields.HideStatus.ToString()]);
            businessObject.ShowContextMenu = Convert.ToBoolean(row[E9AppObjectSettings.E9AppObjectSettingsFields.ShowContextMenu.ToString()]);
            businessObject.EnableCommands = Convert.ToString(row[E9AppObjectSettings.E9AppObjectSettingsFields.EnableCommands.ToString()]);
            businessObject.DisableCommands = Convert.ToString(row[E9AppObjectSettings.E9AppObjectSettingsFields.DisableCommands.ToString()]);
            businessObject.RecordsLimit = Convert.ToInt32(row[E9AppObjectSettings.E9AppObjectSettingsFields.RecordsLimit.ToString()]);
            businessObject.EnableOtherOptions = Convert.ToString(row[E9AppObjectSettings.E9AppObjectSettingsFields.EnableOtherOptions.ToString()]);
            businessObject.DisableOtherOptions = Convert.ToString(row[E9AppObjectSettings.E9AppObjectSettingsFields.DisableOtherOptions.ToString()]);
        }

        /// <summary>
        /// Populates the business objects from data view.
        /// </summary>
        /// <param name="dv">The dv.</param>
        /// <returns></returns>
        internal List<E9AppObjectSettings> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9AppObjectSettings> list = new List<E9AppObjectSettings>();
            // Rows are read in the view's order, so the list keeps whatever order the view has.
            for (int i=0; i<dv.Count; i++)
            {
                E9AppObjectSettings settings = new E9AppObjectSettings();
                this.PopulateBusinessObjectFromDataView(settings, dv[i]);
                list.Add(settings);
            }
            return list;
        }
        #endregion
    }

}
