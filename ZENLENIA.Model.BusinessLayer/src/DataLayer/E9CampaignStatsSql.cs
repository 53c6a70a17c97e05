/*
 * Maps E9CampaignStats objects to and from rows of the table named in _ObjectName, using
 * DataLayerBase helpers for schema lookup, insert, update, keyed and field-filtered reads, and
 * deletes. Writes build one row in a fresh schema table, hand that table to the base class by ref,
 * and dispose it afterwards. Reads turn each DataRowView into a new object through
 * PopulateBusinessObjectFromDataView, and PopulateObjectsFromDataView loops it for list results.
 * Column names are always the ToString of an E9CampaignStatsFields member, so each member name has
 * to match a column.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    /// <summary>
    /// Data access for the E9CampaignStats table. Every public method wraps any failure in an Exception
    /// tagged with the table and method name, with the original as the inner exception.
    /// </summary>
    internal class E9CampaignStatsSql : DataLayerBase
    {
        /// <summary>
        /// Table name passed to every base call and used as the prefix of every wrapped error
        /// message, for example "E9CampaignStats::Insert::Error occured.".
        /// </summary>
        private string _ObjectName;
        
        public E9CampaignStatsSql()
        {
            _ObjectName = "E9CampaignStats";
        }

        #region Methods

        /// <summary>
        /// Stores a new row and writes the value returned by InsertRow back onto businessObject.ID,
        /// so the caller's object is changed in place. It returns true on success and has no false
        /// path, because every failure inside the try is rethrown.
        /// </summary>
        public Boolean Insert(E9CampaignStats businessObject)
        {
            // The schema table is fetched before the try, so an error here reaches the caller
            // without the table-and-method wrapper.
            DataTable dt = base.GetSchemaTable(_ObjectName);

            try
            {
                
                DataRow dr = dt.NewRow();
                // ID is filled with 0 only so the column has a value; the ID kept on the object is
                // whatever InsertRow returns below.
                dr[E9CampaignStats.E9CampaignStatsFields.ID.ToString()] = 0; 
                dr[E9CampaignStats.E9CampaignStatsFields.CampaignID.ToString()] = businessObject.CampaignID; 
                dr[E9CampaignStats.E9CampaignStatsFields.AttemptID.ToString()] = businessObject.AttemptID; 
                dr[E9CampaignStats.E9CampaignStatsFields.DataSourceID.ToString()] = businessObject.DataSourceID; 
                dr[E9CampaignStats.E9CampaignStatsFields.Date.ToString()] = businessObject.Date; 
                dr[E9CampaignStats.E9CampaignStatsFields.Sent.ToString()] = businessObject.Sent; 
                dr[E9CampaignStats.E9CampaignStatsFields.Failed.ToString()] = businessObject.Failed; 
                dr[E9CampaignStats.E9CampaignStatsFields.Duplicate.ToString()] = businessObject.Duplicate; 
                dr[E9CampaignStats.E9CampaignStatsFields.Rejected.ToString()] = businessObject.Rejected; 
                dr[E9CampaignStats.E9CampaignStatsFields.Success.ToString()] = businessObject.Success; 
                dr[E9CampaignStats.E9CampaignStatsFields.Browsed.ToString()] = businessObject.Browsed; 
                dr[E9CampaignStats.E9CampaignStatsFields.Read.ToString()] = businessObject.Read; 
                dr[E9CampaignStats.E9CampaignStatsFields.Deleted.ToString()] = businessObject.Deleted; 
                dr[E9CampaignStats.E9CampaignStatsFields.NotExists.ToString()] = businessObject.NotExists; 
                dr[E9CampaignStats.E9CampaignStatsFields.Unsubscribe.ToString()] = businessObject.Unsubscribe; 
                
                // The row has to be in dt.Rows before the base call, because InsertRow receives
                // the whole table rather than the row.
                dt.Rows.Add(dr);

                // dt is passed by ref, so the finally block disposes whichever table dt refers to
                // after this call.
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
        /// Builds a full row from every property and returns UpdateRow's result. Unlike Insert, the
        /// ID column carries businessObject.ID instead of 0.
        /// </summary>
        public Boolean Update(E9CampaignStats businessObject)
        {
            DataTable dt = base.GetSchemaTable(_ObjectName);

            try
            {
                DataRow dr = dt.NewRow();
                dr[E9CampaignStats.E9CampaignStatsFields.ID.ToString()] = businessObject.ID; 
                dr[E9CampaignStats.E9CampaignStatsFields.CampaignID.ToString()] = businessObject.CampaignID; 
                dr[E9CampaignStats.E9CampaignStatsFields.AttemptID.ToString()] = businessObject.AttemptID; 
                dr[E9CampaignStats.E9CampaignStatsFields.DataSourceID.ToString()] = businessObject.DataSourceID; 
                dr[E9CampaignStats.E9CampaignStatsFields.Date.ToString()] = businessObject.Date; 
                dr[E9CampaignStats.E9CampaignStatsFields.Sent.ToString()] = businessObject.Sent; 
                dr[E9CampaignStats.E9CampaignStatsFields.Failed.ToString()] = businessObject.Failed; 
                dr[E9CampaignStats.E9CampaignStatsFields.Duplicate.ToString()] = businessObject.Duplicate; 
                dr[E9CampaignStats.E9CampaignStatsFields.Rejected.ToString()] = businessObject.Rejected; 
                dr[E9CampaignStats.E9CampaignStatsFields.Success.ToString()] = businessObject.Success; 
                dr[E9CampaignStats.E9CampaignStatsFields.Browsed.ToString()] = businessObject.Browsed; 
                dr[E9CampaignStats.E9CampaignStatsFields.Read.ToString()] = businessObject.Read; 
                dr[E9CampaignStats.E9CampaignStatsFields.Deleted.ToString()] = businessObject.Deleted; 
                dr[E9CampaignStats.E9CampaignStatsFields.NotExists.ToString()] = businessObject.NotExists; 
                dr[E9CampaignStats.E9CampaignStatsFields.Unsubscribe.ToString()] = businessObject.Unsubscribe; 
                
                dt.Rows.Add(dr);

                // The Boolean comes straight from UpdateRow; this method adds no check of its own.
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
        /// Looks up by keys.ID alone. It returns null when no row matches, and when the view holds
        /// several rows only dv[0] is mapped.
        /// </summary>
        public E9CampaignStats SelectByPrimaryKey(E9CampaignStatsKeys keys)
        {
            DataView dv = base.GetByKeys(_ObjectName, keys.ID);

            try
            {
                // With Count 0 the result is null rather than an empty object, so callers must
                // check for null.
                if (dv.Count > 0)
                {
                    E9CampaignStats businessObject = new E9CampaignStats();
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
        /// Returns every row as a new list; an empty table gives an empty list, not null.
        /// </summary>
        public List<E9CampaignStats> SelectAll()
        {
            // GetAll runs before the try, so its errors are not wrapped.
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
        /// fieldName goes unchanged to GetByKeys as the column to filter on, and value is its
        /// match. No matching rows yields an empty list.
        /// </summary>
        public List<E9CampaignStats> SelectByField(string fieldName, object value)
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
        /// Deletes by the ID column only, naming it through E9CampaignStatsFields.ID, and returns
        /// DeleteByKeys' result.
        /// </summary>
        public Boolean Delete(E9CampaignStatsKeys keys)
        {
            try
            {
                return base.DeleteByKeys(_ObjectName, E9CampaignStats.E9CampaignStatsFields.ID.ToString(), keys.ID);
            }
            catch (Exception ex)
            {
                // The tag reads DeleteByKey rather than the method name Delete, so searching logs
                // for "::Delete::" will not find these errors.
                throw new Exception(_ObjectName + "::DeleteByKey::Error occured.", ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same base call as Delete, but the column name and value come from the caller instead of
        /// ID.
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
        /// Fills every property with Convert. A DBNull in any numeric or Date column makes Convert
        /// throw InvalidCastException, which the public callers wrap with their own message.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9CampaignStats businessObject, DataRowView row)
        {
                businessObject.ID = Convert.ToInt64(row[E9CampaignStats.E9CampaignStatsFields.ID.ToString()]); 
                businessObject.CampaignID = Convert.ToInt64(row[E9CampaignStats.E9CampaignStatsFields.CampaignID.ToString()]); 
                businessObject.AttemptID = Convert.ToInt64(row[E9CampaignStats.E9CampaignStatsFields.AttemptID.ToString()]); 
                businessObject.DataSourceID = Convert.ToInt64(row[E9CampaignStats.E9CampaignStatsFields.DataSourceID.ToString()]); 
                // Convert.ToDateTime takes a DateTime column value directly; a string value would
                // be parsed using the current culture.
                businessObject.Date = Convert.ToDateTime(row[E9CampaignStats.E9CampaignStatsFields.Date.ToString()]); 
                businessObject.Sent = Convert.ToInt64(row[E9CampaignStats.E9CampaignStatsFields.Sent.ToString()]); 
                businessObject.Failed = Convert.ToInt64(row[E9CampaignStats.E9CampaignStatsFields.Failed.ToString()]); 
                businessObject.Duplicate = Convert.ToInt64(row[E9CampaignStats.E9CampaignStatsFields.Duplicate.ToString()]); 
                businessObject.Rejected = Convert.ToInt64(row[E9CampaignStats.E9CampaignStatsFields.Rejected.ToString()]); 
                businessObject.Success = Convert.ToInt64(row[E9CampaignStats.E9CampaignStatsFields.Success.ToString()]); 
                businessObject.Browsed = Convert.ToInt64(row[E9CampaignStats.E9CampaignStatsFields.Browsed.ToString()]); 
                businessObject.Read = Convert.ToInt64(row[E9CampaignStats.E9CampaignStatsFields.Read.ToString()]); 
                businessObject.Deleted = Convert.ToInt64(row[E9CampaignStats.E9CampaignStatsFields.Deleted.ToString()]); 
                businessObject.NotExists = Convert.ToInt64(row[E9CampaignStats.E9CampaignStatsFields.NotExists.ToString()]); 
                businessObject.Unsubscribe = Convert.ToInt64(row[E9CampaignStats.E9CampaignStatsFields.Unsubscribe.ToString()]); 
        }

        /// <summary>
        /// Builds one new object per row in view order, from dv[0] to dv[Count - 1]. For Count 0
        /// the loop does not run and an empty list is returned.
        /// </summary>
        internal List<E9CampaignStats> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9CampaignStats> E9CampaignStatss = new List<E9CampaignStats>();
            for (int i = 0; i < dv.Count; i++)
            {
                E9CampaignStats businessObject = new E9CampaignStats();
                this.PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                E9CampaignStatss.Add(businessObject);
            }
            return E9CampaignStatss;
        }
        #endregion
    }
}
