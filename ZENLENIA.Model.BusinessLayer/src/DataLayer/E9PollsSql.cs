/*
 * Persists poll records in the E9Polls table: group ID, subject, question, closing rules, vote
 * limit, result-announcement flag, status and a last-update time. Insert and Update build one row
 * on a DataLayerBase schema table, convert the CloseType and Status enums to bytes and stamp
 * UpdateDate with the current local time. The readers convert each DataView row back, casting
 * those bytes to PollCloseType and PollStatus. Every public method rethrows failures as a new
 * Exception tagged with the table and method name, and each method that builds a table or view
 * disposes it in finally.
 */
namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Common;
    using Common.Enums;

    internal class E9PollsSql : DataLayerBase
    {
        /// <summary>
        /// Table name passed to every DataLayerBase call; it is set once in the constructor.
        /// </summary>
        private string _ObjectName;

        public E9PollsSql()
        {
            _ObjectName = "E9Polls";
        }

        /// <summary>
        /// Always returns true or throws. ID is written as 0, and the object's ID is then set from
        /// InsertRow's return value.
        /// </summary>
        public bool Insert(E9Polls businessObject)
        {
            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow row = newTable.NewRow();
                row["ID"] = 0;
                row["GroupID"] = businessObject.GroupID;
                row["Subject"] = businessObject.Subject;
                row["Question"] = businessObject.Question;
                row["AutoClose"] = businessObject.AutoClose;
                row["CloseType"] = Convert.ToByte(businessObject.CloseType);
                row["ExpiryDate"] = businessObject.ExpiryDate;
                row["MaxVote"] = businessObject.MaxVote;
                row["AnnounceResults"] = businessObject.AnnounceResults;
                row["Status"] = Convert.ToByte(businessObject.Status);
                // UpdateDate comes from DateTime.Now, not from the object, so any UpdateDate the
                // caller set is ignored, and the value is local time, not UTC.
                row["UpdateDate"] = DateTime.Now;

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
        /// Writes all columns for the record matching the object's ID and refreshes UpdateDate to
        /// now. The object's own UpdateDate property is not changed here, so it keeps its old value
        /// until the row is read again.
        /// </summary>
        public bool Update(E9Polls businessObject)
        {
            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow row = newTable.NewRow();
                row["ID"] = businessObject.ID;
                row["GroupID"] = businessObject.GroupID;
                row["Subject"] = businessObject.Subject;
                row["Question"] = businessObject.Question;
                row["AutoClose"] = businessObject.AutoClose;
                row["CloseType"] = Convert.ToByte(businessObject.CloseType);
                row["ExpiryDate"] = businessObject.ExpiryDate;
                row["MaxVote"] = businessObject.MaxVote;
                row["AnnounceResults"] = businessObject.AnnounceResults;
                row["Status"] = Convert.ToByte(businessObject.Status);
                row["UpdateDate"] = DateTime.Now;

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
        /// Returns null when no row has keys.ID; otherwise only the first row is mapped.
        /// </summary>
        public E9Polls SelectByPrimaryKey(E9PollsKeys keys)
        {
            DataView dvData = this.GetByKeys(_ObjectName, keys.ID);
            try
            {
                if (dvData.Count > 0)
                {
                    E9Polls businessObject = new E9Polls();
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
        /// Maps every row of the table, with no filter, through PopulateObjectsFromDataView.
        /// </summary>
        public List<E9Polls> SelectAll()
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
        /// fieldName is a raw column name passed to GetByKeys; no match gives an empty list.
        /// </summary>
        public List<E9Polls> SelectByField(string fieldName, object value)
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
        /// Deletes by ID; errors are tagged DeleteByKey.
        /// </summary>
        public bool Delete(E9PollsKeys keys)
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
        /// No column is checked for DBNull. A null in any of them makes Convert.ToInt64, ToBoolean
        /// or ToDateTime throw InvalidCastException, while a null Subject or Question would become
        /// an empty string.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9Polls businessObject, DataRowView row)
        {
            businessObject.ID = Convert.ToInt64(row[E9Polls.E9PollsFields.ID.ToString()]);
            businessObject.GroupID = Convert.ToInt64(row[E9Polls.E9PollsFields.GroupID.ToString()]);
            businessObject.Subject = Convert.ToString(row[E9Polls.E9PollsFields.Subject.ToString()]);
            businessObject.Question = Convert.ToString(row[E9Polls.E9PollsFields.Question.ToString()]);
            businessObject.AutoClose = Convert.ToBoolean(row[E9Polls.E9PollsFields.AutoClose.ToString()]);
            // The byte stored by Insert or Update is cast back to the enum. For example, a stored
            // 1 becomes (PollCloseType)1; the cast also accepts numbers that match no defined
            // member.
            businessObject.CloseType = (PollCloseType)Convert.ToByte(row[E9Polls.E9PollsFields.CloseType.ToString()]);
            businessObject.ExpiryDate = Convert.ToDateTime(row[E9Polls.E9PollsFields.ExpiryDate.ToString()]);
            businessObject.MaxVote = Convert.ToInt64(row[E9Polls.E9PollsFields.MaxVote.ToString()]);
            businessObject.AnnounceResults = Convert.ToBoolean(row[E9Polls.E9PollsFields.AnnounceResults.ToString()]);
            businessObject.Status = (PollStatus)Convert.ToByte(row[E9Polls.E9PollsFields.Status.ToString()]);
            businessObject.UpdateDate = Convert.ToDateTime(row[E9Polls.E9PollsFields.UpdateDate.ToString()]);
        }

        /// <summary>
        /// Builds one new object per view row, in view order; an empty view gives an empty list.
        /// </summary>
        internal List<E9Polls> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9Polls> collection = new List<E9Polls>();
            for (int i = 0; i < dv.Count; i++)
            {
                E9Polls businessObject = new E9Polls();
                PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                collection.Add(businessObject);
            }
            return collection;
        }
    }
}
