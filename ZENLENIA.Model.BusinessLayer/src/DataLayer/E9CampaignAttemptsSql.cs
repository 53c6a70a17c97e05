/*
 * Maps E9CampaignAttempts objects to and from rows of the table named in _ObjectName, using the
 * DataLayerBase helpers for schema, insert, update, select and delete. A write builds a one-row
 * DataTable from the schema, copies the object's fields into it and hands it to InsertRow or
 * UpdateRow. A read turns each DataRowView into a new object through
 * PopulateBusinessObjectFromDataView. Every public method wraps any failure in an Exception whose
 * message names the table and the method, and keeps the original as the inner exception.
 */
using System;
using System.Data;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
	/// <summary>
	/// Summary description for E9CampaignAttemptsSql
	/// </summary>
	internal class E9CampaignAttemptsSql : DataLayerBase
	{
        /// <summary>
        /// Table name passed to every DataLayerBase call and put at the front of every wrapped
        /// error message.
        /// </summary>
        private string _ObjectName;

        public E9CampaignAttemptsSql()
        {
            _ObjectName = "E9CampaignAttempts";
        }


        #region Commands for Stored Procedures
        public bool Insert(E9CampaignAttempts businessObject)
        {
            DataTable dataTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow row = dataTable.NewRow();
                // ID is written as 0, and StartDate and EndDate are not assigned, so those columns
                // keep whatever defaults the schema table's new row carries. The value InsertRow
                // returns is then written back to the object's ID.
                row["ID"] = 0;
                row["CampaignID"] = businessObject.CampaignID;
                row["AttemptNo"] = businessObject.AttemptNo;
                // The status enum is stored as a byte; Convert.ToByte throws OverflowException for
                // an underlying value outside 0 to 255.
                row["Status"] = Convert.ToByte(businessObject.Status);
                dataTable.Rows.Add(row);

                businessObject.ID = InsertRow(ref dataTable);
                return (true);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::Insert::Error occured.", ex);
            }
            finally
            {
                dataTable.Dispose();
                dataTable = null;
            }
        }

        public bool Update(E9CampaignAttempts businessObject)
        {
            DataTable dataTable = GetSchemaTable(_ObjectName);

            try
            {
                DataRow row = dataTable.NewRow();
                row["ID"] = businessObject.ID;
                row["CampaignID"] = businessObject.CampaignID;
                row["AttemptNo"] = businessObject.AttemptNo;
                row["StartDate"] = businessObject.StartDate;
                // A null EndDate leaves the column at the new row's default instead of writing a
                // value.
                if(businessObject.EndDate.HasValue)
                    row["EndDate"] = businessObject.EndDate;
                row["Status"] = Convert.ToByte(businessObject.Status);
                dataTable.Rows.Add(row);

                // The result of UpdateRow is returned unchanged as this method's result.
                return UpdateRow(ref dataTable);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::Update::Error occured.", ex);
            }
            finally
            {
                dataTable.Dispose();
                dataTable = null;
            }
        }

        public E9CampaignAttempts SelectByPrimaryKey(E9CampaignAttemptsKeys keys)
        {
            // Only the first matching row is used; an empty view gives null rather than an
            // exception.
            DataView dataView = GetByKeys(_ObjectName, keys.ID);
            try
            {
                if (dataView.Count > 0)
                {
                    E9CampaignAttempts businessObject = new E9CampaignAttempts();
                    PopulateBusinessObjectFromDataView(businessObject, dataView[0]);
                    return (businessObject);
                }
                else return null;
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", ex);
            }
            finally
            {
            }
        }

        public System.Collections.Generic.List<E9CampaignAttempts> SelectAll()
        {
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
                dataView = null;
            }
        }

        /// <summary>
        /// fieldName must be a column name of the table; the factory passes the name of an
        /// E9CampaignAttemptsFields member.
        /// </summary>
        public System.Collections.Generic.List<E9CampaignAttempts> SelectByField(string fieldName, object value)
        {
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
                dataView = null;
            }
        }

        public bool Delete(E9CampaignAttemptsKeys keys)
        {
            try
            {
                // Targets rows of this table by the ID column.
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

        #region Private worker methods to translate data into business objects

        /// <summary>
        /// Column names come from the E9CampaignAttemptsFields member names. ID, CampaignID,
        /// AttemptNo and Status are converted directly, so a DBNull in any of them throws
        /// InvalidCastException. A DBNull StartDate or EndDate is skipped and leaves the object's
        /// own value.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9CampaignAttempts businessObject, DataRowView row)
        {
            businessObject.ID = Convert.ToInt64(row[E9CampaignAttempts.E9CampaignAttemptsFields.ID.ToString()]);
            businessObject.CampaignID = Convert.ToInt64(row[E9CampaignAttempts.E9CampaignAttemptsFields.CampaignID.ToString()]);
            businessObject.AttemptNo = Convert.ToInt32(row[E9CampaignAttempts.E9CampaignAttemptsFields.AttemptNo.ToString()]);
            if (row[E9CampaignAttempts.E9CampaignAttemptsFields.StartDate.ToString()] != System.DBNull.Value)
            {
                businessObject.StartDate = Convert.ToDateTime(row[E9CampaignAttempts.E9CampaignAttemptsFields.StartDate.ToString()]);
            }
            if (row[E9CampaignAttempts.E9CampaignAttemptsFields.EndDate.ToString()] != System.DBNull.Value)
            {
                businessObject.EndDate = Convert.ToDateTime(row[E9CampaignAttempts.E9CampaignAttemptsFields.EndDate.ToString()]);
            }
            // The stored byte is cast back to CampaignStatus with no range check, so a byte with
            // no matching member still yields that numeric value.
            businessObject.Status = (Common.Enums.CampaignStatus)Convert.ToByte(row[E9CampaignAttempts.E9CampaignAttemptsFields.Status.ToString()]);
        }

        /// <summary>
        /// Builds one new object per row in view order; an empty view gives an empty list, never
        /// null.
        /// </summary>
        internal System.Collections.Generic.List<E9CampaignAttempts> PopulateObjectsFromDataView(DataView dv)
        {
            System.Collections.Generic.List<E9CampaignAttempts> items = new System.Collections.Generic.List<E9CampaignAttempts>();

            for (int i = 0; i < dv.Count; i++)
            {
                E9CampaignAttempts obj = new E9CampaignAttempts();
                PopulateBusinessObjectFromDataView(obj, dv[i]);
                items.Add(obj);
            }
            return items;
        }

        #endregion
    }
}
