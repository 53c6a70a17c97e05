/*
 * Maps rows of the E9DataSyncOptions table to E9DataSyncOptions objects and back, through the
 * DataLayerBase helpers. Each record holds a data source ID, the ID of the last processed record,
 * a cycle time and four action flags. Insert and Update copy every property into a fresh row of
 * the schema table and stamp UpdateDate with the current local time. Selects map view rows through
 * PopulateBusinessObjectFromDataView, which reads every column with no NULL handling. Failures
 * inside the try blocks are rethrown wrapped with the table name and the method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    internal  class E9DataSyncOptionsSql : DataLayerBase
    {

        /// <summary>
        /// The table name passed to every helper, and the prefix of the wrapped error messages.
        /// </summary>
        private string _ObjectName;

        /// <summary>
        /// Unlike the per-data-source class, this constructor does not call InitClass, so no
        /// database file is chosen here.
        /// </summary>
        public E9DataSyncOptionsSql()
        {
   
           
            _ObjectName = "E9DataSyncOptions";
        }

        public bool Insert(E9DataSyncOptions businessObject)
        {

            DataTable table = GetSchemaTable(_ObjectName);

            try
            {
                DataRow workRow;
                workRow = table.NewRow();

                // A placeholder. The real key is assigned by InsertRow and written back below.
                workRow["ID"] = 0;



                workRow["DataSourceID"] = businessObject.DataSourceID;



                // Copied as it is. Nothing here checks it against the IDs that exist in the data
                // source.
                workRow["LastProcessedRecordID"] = businessObject.LastProcessedRecordID;



                workRow["CycleTime"] = businessObject.CycleTime;



                workRow["InsertRecord"] = businessObject.InsertRecord;



                workRow["UpdateRecord"] = businessObject.UpdateRecord;



                workRow["DeleteRecord"] = businessObject.DeleteRecord;



                workRow["UnsubscribeRecord"] = businessObject.UnsubscribeRecord;



                // The object's own UpdateDate is ignored. The stored value is always the insert
                // time.
                workRow["UpdateDate"] = DateTime.Now;


                // The row must be attached to the table, because InsertRow receives the table.
                table.Rows.Add(workRow);

                // Returns the new key by writing it into the caller's object, so the object can be
                // updated or deleted at once.
                businessObject.ID = InsertRow(ref table);

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::Insert::Error occured.", ex);
            }
            finally
            {
                // Disposes the one-row schema table whether the insert succeeded or failed.
                table.Dispose();
            }
        }

        public bool Update(E9DataSyncOptions businessObject)
        {

            DataTable table = GetSchemaTable(_ObjectName);

            try
            {
                DataRow workRow;
                // A fresh row built only from the object, so every column is overwritten with the
                // object's values.
                workRow = table.NewRow();

                // The object's existing key, which tells UpdateRow which record this row
                // describes.
                workRow["ID"] = businessObject.ID;



                workRow["DataSourceID"] = businessObject.DataSourceID;



                workRow["LastProcessedRecordID"] = businessObject.LastProcessedRecordID;



                workRow["CycleTime"] = businessObject.CycleTime;



                workRow["InsertRecord"] = businessObject.InsertRecord;



                workRow["UpdateRecord"] = businessObject.UpdateRecord;



                workRow["DeleteRecord"] = businessObject.DeleteRecord;



                workRow["UnsubscribeRecord"] = businessObject.UnsubscribeRecord;



                workRow["UpdateDate"] = DateTime.Now;


                table.Rows.Add(workRow);

                // Returns UpdateRow's result unchanged. Exceptions are wrapped rather than turned
                // into false.
                return UpdateRow(ref table);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::Update::Error occured.", ex);
            }
            finally
            {
                table.Dispose();
            }
        }

        public E9DataSyncOptions SelectByPrimaryKey(E9DataSyncOptionsKeys keys)
        {

            // Looks up by keys.ID only. It is called before the try block, so a failure here is
            // not wrapped.
            DataView dataView = GetByKeys(_ObjectName, keys.ID);

            try
            {
                // No match returns null. With several matches only the first row is mapped.
                if (dataView.Count > 0)
                {
                    E9DataSyncOptions businessObject = new E9DataSyncOptions();

                    PopulateBusinessObjectFromDataView(businessObject, dataView[0]);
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
                dataView.Dispose();
            }
        }

        public List<E9DataSyncOptions> SelectAll()
        {

            // The whole table, read through its unfiltered DefaultView.
            DataView dataView = GetAll(_ObjectName).DefaultView;

            try
            {
                return PopulateObjectsFromDataView(dataView);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectAll::Error occured.", ex);
            }
            finally
            {
                dataView.Dispose();
            }
        }



        public List<E9DataSyncOptions> SelectByField(string fieldName, object value)
        {
            // fieldName is taken as a column name as it stands.
            DataView dataView = GetByKeys(_ObjectName, fieldName, value);

            try
            {
                return PopulateObjectsFromDataView(dataView);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectByField::Error occured.", ex);
            }
            finally
            {
                dataView.Dispose();
            }
        }

        public bool Delete(E9DataSyncOptionsKeys keys)
        {
            try
            {
                // Deletes by the ID column and returns DeleteByKeys' result.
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

        public bool DeleteByField(string fieldName, object value)
        {
            try
            {
                // Deletes every row whose named column equals value.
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
        /// Column names come from the E9DataSyncOptionsFields enum member names. No column is
        /// checked for DBNull, so a NULL anywhere makes the matching Convert call throw and stops
        /// the whole mapping.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9DataSyncOptions businessObject, DataRowView row)
        {



            businessObject.ID = Convert.ToInt64(row[E9DataSyncOptions.E9DataSyncOptionsFields.ID.ToString()]);



            businessObject.DataSourceID = Convert.ToInt64(row[E9DataSyncOptions.E9DataSyncOptionsFields.DataSourceID.ToString()]);



            businessObject.LastProcessedRecordID = Convert.ToInt64(row[E9DataSyncOptions.E9DataSyncOptionsFields.LastProcessedRecordID.ToString()]);



            // Convert.ToInt32 throws OverflowException when the stored value is outside the int
            // range.
            businessObject.CycleTime = Convert.ToInt32(row[E9DataSyncOptions.E9DataSyncOptionsFields.CycleTime.ToString()]);



            // The four flags become true for any nonzero numeric value and false for zero.
            businessObject.InsertRecord =Convert.ToBoolean( row[E9DataSyncOptions.E9DataSyncOptionsFields.InsertRecord.ToString()]);



            businessObject.UpdateRecord = Convert.ToBoolean(row[E9DataSyncOptions.E9DataSyncOptionsFields.UpdateRecord.ToString()]);



            businessObject.DeleteRecord = Convert.ToBoolean(row[E9DataSyncOptions.E9DataSyncOptionsFields.DeleteRecord.ToString()]);



            businessObject.UnsubscribeRecord =Convert.ToBoolean( row[E9DataSyncOptions.E9DataSyncOptionsFields.UnsubscribeRecord.ToString()]);



            businessObject.UpdateDate = Convert.ToDateTime(row[E9DataSyncOptions.E9DataSyncOptionsFields.UpdateDate.ToString()]);


        }

        /// <summary>
        /// One new object per view row, in view order. An empty view returns an empty list.
        /// </summary>
        internal List<E9DataSyncOptions> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9DataSyncOptions> objects = new List<E9DataSyncOptions>();

            for (int f = 0; f < dv.Count; f++)
            {
                E9DataSyncOptions businessObject = new E9DataSyncOptions();

                PopulateBusinessObjectFromDataView(businessObject, dv[f]);

                objects.Add(businessObject);
            }

            return objects;
        }

    }
}
