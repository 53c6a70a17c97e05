/*
 * Maps E9CampaignProgress objects to and from rows of the E9CampaignProgress table through the
 * DataLayerBase helpers. Insert and Update each build a single DataRow in a schema table fetched
 * from the base class, copying every field, and hand that table to InsertRow or UpdateRow. The
 * select methods take a DataView from the base class and turn its rows into objects with
 * PopulateBusinessObjectFromDataView. Column names everywhere come from E9CampaignProgressFields
 * member names, so those names must match the table's columns. Any failure is rethrown as an
 * Exception whose message names the object and method, with the original as InnerException.
 */
using Common.Enums;
using System;
using System.Data;
using System.Collections.Generic;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    internal class E9CampaignProgressSql : DataLayerBase
    {
        /// <summary>
        /// Table name passed to every base-class call and put at the start of each wrapped error
        /// message; it is set once in the constructor.
        /// </summary>
        private string _ObjectName;
        
        public E9CampaignProgressSql()
        {
            _ObjectName = "E9CampaignProgress";
        }

        #region Methods

        /// <summary>
        /// Returns true whenever no exception occurs; a failure is never reported as false but is
        /// thrown, wrapped, from the catch below.
        /// </summary>
        public Boolean Insert(E9CampaignProgress businessObject)
        {
            // The schema table supplies the columns the new row needs; it is disposed in finally
            // whether the insert succeeds or not.
            DataTable dt = base.GetSchemaTable(_ObjectName);

            try
            {
                
                DataRow dr = dt.NewRow();
                // ID is written as 0 rather than taken from the object; the ID the object ends up
                // with is whatever InsertRow returns, assigned below.
                dr[E9CampaignProgress.E9CampaignProgressFields.ID.ToString()] = 0; 
                dr[E9CampaignProgress.E9CampaignProgressFields.CampaignID.ToString()] = businessObject.CampaignID; 
                dr[E9CampaignProgress.E9CampaignProgressFields.DataSourceID.ToString()] = businessObject.DataSourceID; 
                dr[E9CampaignProgress.E9CampaignProgressFields.AttemptID.ToString()] = businessObject.AttemptID; 
                dr[E9CampaignProgress.E9CampaignProgressFields.DataID.ToString()] = businessObject.DataID; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Total.ToString()] = businessObject.Total; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Sent.ToString()] = businessObject.Sent; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Failed.ToString()] = businessObject.Failed; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Rejected.ToString()] = businessObject.Rejected; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Success.ToString()] = businessObject.Success; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Read.ToString()] = businessObject.Read; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Deleted.ToString()] = businessObject.Deleted; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Browsed.ToString()] = businessObject.Browsed; 
                dr[E9CampaignProgress.E9CampaignProgressFields.NotExists.ToString()] = businessObject.NotExists; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Unsubscribe.ToString()] = businessObject.Unsubscribe; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Duplicate.ToString()] = businessObject.Duplicate; 
                // Status is stored as a byte, so a status whose underlying value is 3 is written
                // as 3; a value outside 0 to 255 makes Convert.ToByte throw OverflowException,
                // which the catch wraps.
                dr[E9CampaignProgress.E9CampaignProgressFields.Status.ToString()] = Convert.ToByte(businessObject.Status); 
                dr[E9CampaignProgress.E9CampaignProgressFields.TimeElapsed.ToString()] = businessObject.TimeElapsed; 
                
                // NewRow only creates a detached row, so it must be added to dt before the call
                // below, which receives only the table.
                dt.Rows.Add(dr);

                // The returned value overwrites businessObject.ID, so the caller's object carries
                // the ID after the call.
                businessObject.ID = base.InsertRow(ref dt);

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
        /// Unlike Insert, this copies the object's own ID into the row, so the object must already
        /// carry the ID of the row to change; the result is whatever UpdateRow returns.
        /// </summary>
        public Boolean Update(E9CampaignProgress businessObject)
        {
            DataTable dt = base.GetSchemaTable(_ObjectName);

            try
            {
                DataRow dr = dt.NewRow();
                dr[E9CampaignProgress.E9CampaignProgressFields.ID.ToString()] = businessObject.ID; 
                dr[E9CampaignProgress.E9CampaignProgressFields.CampaignID.ToString()] = businessObject.CampaignID; 
                dr[E9CampaignProgress.E9CampaignProgressFields.DataSourceID.ToString()] = businessObject.DataSourceID; 
                dr[E9CampaignProgress.E9CampaignProgressFields.AttemptID.ToString()] = businessObject.AttemptID; 
                dr[E9CampaignProgress.E9CampaignProgressFields.DataID.ToString()] = businessObject.DataID; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Total.ToString()] = businessObject.Total; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Sent.ToString()] = businessObject.Sent; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Failed.ToString()] = businessObject.Failed; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Rejected.ToString()] = businessObject.Rejected; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Success.ToString()] = businessObject.Success; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Read.ToString()] = businessObject.Read; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Deleted.ToString()] = businessObject.Deleted; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Browsed.ToString()] = businessObject.Browsed; 
                dr[E9CampaignProgress.E9CampaignProgressFields.NotExists.ToString()] = businessObject.NotExists; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Unsubscribe.ToString()] = businessObject.Unsubscribe; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Duplicate.ToString()] = businessObject.Duplicate; 
                dr[E9CampaignProgress.E9CampaignProgressFields.Status.ToString()] = Convert.ToByte(businessObject.Status); 
                dr[E9CampaignProgress.E9CampaignProgressFields.TimeElapsed.ToString()] = businessObject.TimeElapsed; 
                
                dt.Rows.Add(dr);

                return base.UpdateRow(ref dt);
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
        /// Looks up by keys.ID only. Returns null when the view is empty, and when it holds more
        /// than one row it builds the object from the first row alone.
        /// </summary>
        public E9CampaignProgress SelectByPrimaryKey(E9CampaignProgressKeys keys)
        {
            DataView dv = base.GetByKeys(_ObjectName, keys.ID);

            try
            {
                if (dv.Count > 0)
                {
                    E9CampaignProgress businessObject = new E9CampaignProgress();
                    this.PopulateBusinessObjectFromDataView(businessObject, dv[0]);
                    return businessObject;
                }
                else {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns an empty list, not null, when the view has no rows, because
        /// PopulateObjectsFromDataView starts from a new list.
        /// </summary>
        public List<E9CampaignProgress> SelectAll()
        {
            DataView dv = base.GetAll(_ObjectName).DefaultView;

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
        /// fieldName and value go to GetByKeys unchanged, so fieldName must name a column of the
        /// table; a view with no rows yields an empty list.
        /// </summary>
        public List<E9CampaignProgress> SelectByField(string fieldName, object value)
        {
            DataView dv = base.GetByKeys(_ObjectName, fieldName, value);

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
        /// Deletes using the ID column name taken from E9CampaignProgressFields and the value
        /// keys.ID; its error message says DeleteByKey rather than Delete.
        /// </summary>
        public Boolean Delete(E9CampaignProgressKeys keys)
        {
            try
            {
                return base.DeleteByKeys(_ObjectName, E9CampaignProgress.E9CampaignProgressFields.ID.ToString(), keys.ID);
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
        /// Passes the caller's column name and value straight to DeleteByKeys, the same helper
        /// Delete uses with the ID column.
        /// </summary>
        public Boolean DeleteByField(string fieldName, object value)
        {
            try
            {
                return base.DeleteByKeys(_ObjectName, fieldName, value);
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

        #region Methods - Internal

        /// <summary>
        /// There is no catch here, so an error reaches the catch of the select method that called
        /// it. Convert.ToInt64 throws InvalidCastException on a DBNull column, so every numeric
        /// column must hold a value.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9CampaignProgress businessObject, DataRowView row)
        {
            
                businessObject.ID = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.ID.ToString()]); 
                businessObject.CampaignID = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.CampaignID.ToString()]); 
                businessObject.DataSourceID = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.DataSourceID.ToString()]); 
                businessObject.AttemptID = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.AttemptID.ToString()]); 
                businessObject.DataID = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.DataID.ToString()]); 
                businessObject.Total = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.Total.ToString()]); 
                businessObject.Sent = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.Sent.ToString()]); 
                businessObject.Failed = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.Failed.ToString()]); 
                businessObject.Rejected = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.Rejected.ToString()]); 
                businessObject.Success = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.Success.ToString()]); 
                businessObject.Read = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.Read.ToString()]); 
                businessObject.Deleted = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.Deleted.ToString()]); 
                businessObject.Browsed = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.Browsed.ToString()]); 
                businessObject.NotExists = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.NotExists.ToString()]); 
                businessObject.Unsubscribe = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.Unsubscribe.ToString()]); 
                businessObject.Duplicate = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.Duplicate.ToString()]); 
                // The byte read back is cast to CampaignProgressStatus without a range check, so a
                // stored 3 becomes (CampaignProgressStatus)3 whether or not a member has that
                // value.
                businessObject.Status = (CampaignProgressStatus)Convert.ToByte(row[E9CampaignProgress.E9CampaignProgressFields.Status.ToString()]); 
                businessObject.TimeElapsed = Convert.ToInt64(row[E9CampaignProgress.E9CampaignProgressFields.TimeElapsed.ToString()]); 
        }

        /// <summary>
        /// Builds one new object per row, in the view's order; an empty view gives an empty list.
        /// </summary>
        internal List<E9CampaignProgress> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9CampaignProgress> E9CampaignProgresss = new List<E9CampaignProgress>();
            for (int i = 0; i < dv.Count; i++)
            {
                E9CampaignProgress businessObject = new E9CampaignProgress();
                this.PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                E9CampaignProgresss.Add(businessObject);
            }
            return E9CampaignProgresss;
        }
        #endregion
    }
}
