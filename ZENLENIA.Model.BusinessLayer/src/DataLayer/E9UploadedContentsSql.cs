/*
 * Reads and writes the E9UploadedContents table, whose rows record a TableType, a table name, a
 * record ID, a total record count, an UploadStatus and a date. Insert and Update fill one row of a
 * DataLayerBase schema table, store TableType and Status as bytes and set Date to the current
 * local time. PopulateBusinessObjectFromDataView reverses those conversions for each DataView row
 * the select methods receive. Public methods rethrow any failure as a new Exception whose message
 * starts with the table name and a method tag.
 */
namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Common;
    using Common.Enums;

    internal class E9UploadedContentsSql : DataLayerBase
    {
        /// <summary>
        /// Table name passed to every DataLayerBase call; it is set once in the constructor.
        /// </summary>
        private string _ObjectName;

        public E9UploadedContentsSql()
        {
            _ObjectName = "E9UploadedContents";
        }

        /// <summary>
        /// Always returns true or throws. ID is written as 0, and the object's ID then takes
        /// InsertRow's return value.
        /// </summary>
        public bool Insert(E9UploadedContents businessObject)
        {
            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow row = newTable.NewRow();
                row["ID"] = 0;
                // The enum is stored as its underlying number; for example, a TableType of value 3
                // becomes byte 3. Values above 255 throw OverflowException.
                row["TableType"] = Convert.ToByte(businessObject.TableType);
                row["TableName"] = businessObject.TableName;
                row["RecordID"] = businessObject.RecordID;
                row["TotalRecords"] = businessObject.TotalRecords;
                row["Status"] = Convert.ToByte(businessObject.Status);
                // Date is always DateTime.Now; the object's Date property is not read.
                row["Date"] = DateTime.Now;

                newTable.Rows.Add(row);

                businessObject.ID = base.InsertRow(ref newTable);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(_ObjectName + "::Insert::Error occured.", e);
            }
            finally
            {
                newTable.Dispose();
            }
        }

        /// <summary>
        /// Updates the record matching the object's ID. Date is overwritten with the current time
        /// here too, so after any update the column shows the update time, not the original insert
        /// time.
        /// </summary>
        public bool Update(E9UploadedContents businessObject)
        {
            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow row = newTable.NewRow();
                row["ID"] = businessObject.ID;
                row["TableType"] = Convert.ToByte(businessObject.TableType);
                row["TableName"] = businessObject.TableName;
                row["RecordID"] = businessObject.RecordID;
                row["TotalRecords"] = businessObject.TotalRecords;
                row["Status"] = Convert.ToByte(businessObject.Status);
                row["Date"] = DateTime.Now;

                newTable.Rows.Add(row);

                return base.UpdateRow(ref newTable);
            }
            catch (Exception e)
            {
                throw new Exception(_ObjectName + "::Update::Error occured.", e);
            }
            finally
            {
                newTable.Dispose();
            }
        }
        /// <summary>
        /// Returns null when no row has keys.ID; otherwise it maps the first row only.
        /// </summary>
        public E9UploadedContents SelectByPrimaryKey(E9UploadedContentsKeys keys)
        {
            DataView dvData = this.GetByKeys(_ObjectName, keys.ID);
            try
            {
                if (dvData.Count > 0)
                {
                    E9UploadedContents businessObject = new E9UploadedContents();
                    PopulateBusinessObjectFromDataView(businessObject, dvData[0]);
                    return businessObject;
                }
                return null;
            }
            catch (Exception e)
            {
                throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", e);
            }
            finally
            {
                dvData.Dispose();
            }
        }
        /// <summary>
        /// An unfiltered read of the whole table through GetAll's DefaultView.
        /// </summary>
        public List<E9UploadedContents> SelectAll()
        {
            DataView dvData = this.GetAll(_ObjectName).DefaultView;
            try
            {
                return PopulateObjectsFromDataView(dvData);
            }
            catch (Exception e)
            {
                throw new Exception(_ObjectName + "::SelectAll::Error occured.", e);
            }
            finally
            {
                dvData.Dispose();
            }
        }
        /// <summary>
        /// The raw column name and value go to GetByKeys; no match gives an empty list.
        /// </summary>
        public List<E9UploadedContents> SelectByField(string fieldName, object value)
        {
            DataView dvData = this.GetByKeys(_ObjectName, fieldName, value);
            try
            {
                return PopulateObjectsFromDataView(dvData);
            }
            catch (Exception e)
            {
                throw new Exception(_ObjectName + "::SelectByField::Error occured.", e);
            }
            finally
            {
                dvData.Dispose();
            }
        }
        /// <summary>
        /// Deletes by ID; failures carry the DeleteByKey tag.
        /// </summary>
        public bool Delete(E9UploadedContentsKeys keys)
        {
            try
            {
                return this.DeleteByKeys(_ObjectName, "ID", keys.ID);
            }
            catch (Exception e)
            {
                throw new Exception(_ObjectName + "::DeleteByKey::Error occured.", e);
            }
            finally
            {
            }
        }

        public bool DeleteByField(string fieldName, object value)
        {
            try
            {
                return this.DeleteByKeys(_ObjectName, fieldName, value);
            }
            catch (Exception e)
            {
                throw new Exception(_ObjectName + "::DeleteByField::Error occured.", e);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Nothing is checked for DBNull, so a null in an integer, byte or date column throws
        /// InvalidCastException; a null TableName becomes an empty string.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9UploadedContents businessObject, DataRowView row)
        {
            businessObject.ID = Convert.ToInt64(row[E9UploadedContents.E9UploadedContentsFields.ID.ToString()]);
            businessObject.TableType = (TableType)Convert.ToByte(row[E9UploadedContents.E9UploadedContentsFields.TableType.ToString()]);
            businessObject.TableName = Convert.ToString(row[E9UploadedContents.E9UploadedContentsFields.TableName.ToString()]);
            businessObject.RecordID = Convert.ToInt64(row[E9UploadedContents.E9UploadedContentsFields.RecordID.ToString()]);
            businessObject.TotalRecords = Convert.ToInt64(row[E9UploadedContents.E9UploadedContentsFields.TotalRecords.ToString()]);
            // The byte is cast back to UploadStatus without checking that it is a defined member.
            businessObject.Status = (UploadStatus)Convert.ToByte(row[E9UploadedContents.E9UploadedContentsFields.Status.ToString()]);
            businessObject.Date = Convert.ToDateTime(row[E9UploadedContents.E9UploadedContentsFields.Date.ToString()]);
        }

        /// <summary>
        /// Builds one object per row, in view order; zero rows give an empty list.
        /// </summary>
        internal List<E9UploadedContents> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9UploadedContents> collection = new List<E9UploadedContents>();
            for (int i = 0; i < dv.Count; i++)
            {
                E9UploadedContents businessObject = new E9UploadedContents();
                PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                collection.Add(businessObject);
            }
            return collection;
        }
    }
}
