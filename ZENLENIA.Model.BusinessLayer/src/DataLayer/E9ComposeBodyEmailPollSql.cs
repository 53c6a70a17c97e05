/*
 * Maps E9ComposeBodyEmailPoll objects (an ID, a MessageID and a PollID) to and from rows of the
 * table named by _ObjectName, using helpers inherited from DataLayerBase. Writes build a one-row
 * DataTable from the schema, fill it from the object and pass it to InsertRow or UpdateRow. Reads
 * fetch a DataView and turn each row into a new object through PopulateBusinessObjectFromDataView.
 * Each public method catches failures inside its try block and rethrows them as an Exception whose
 * message names the table and the operation, with the original kept as the inner exception.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

#endregion

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    internal class E9ComposeBodyEmailPollSql : DataLayerBase
    {
        /// <summary>
        /// Table name passed to every base-class call; it is set once in the constructor and not
        /// changed afterwards.
        /// </summary>
        private string _ObjectName;

        public E9ComposeBodyEmailPollSql()
        {
            _ObjectName = "E9ComposeBodyEmailPoll";
        }

        public bool Insert(E9ComposeBodyEmailPoll businessObject)
        {
            // creating and populating table with one row from businessobject

            DataTable tbl = GetSchemaTable(_ObjectName);

            // GetSchemaTable runs before this try, so if it throws, the exception escapes
            // unwrapped and there is no table to dispose.
            try
            {
                DataRow row = tbl.NewRow();

                row["ID"] = 0; // must not insert, updated by InsertRow method
                row["MessageID"] = businessObject.MessageID;
                row["PollID"] = businessObject.PollID;

                // The row has to be in tbl.Rows before InsertRow runs, because only the table is
                // passed on.
                tbl.Rows.Add(row);

                // calling insert method
                businessObject.ID = this.InsertRow(ref tbl);

                // This line runs only when InsertRow did not throw, so the method either returns
                // true or throws; by now businessObject.ID already holds the value InsertRow
                // returned.
                return true;
            }
            catch (Exception exc)
            {
                // Example message: "E9ComposeBodyEmailPoll::Insert::Error occured.", with the
                // caught exception kept as InnerException.
                throw new Exception("" + _ObjectName + "::Insert::Error occured.", exc);
            }
            finally
            {
                tbl.Dispose();
            }
        }

        public bool Update(E9ComposeBodyEmailPoll businessObject)
        {
            // creating and populating table with one row from businessobject
            DataTable tbl = GetSchemaTable(_ObjectName);

            try
            {
                DataRow row = tbl.NewRow();

                // Unlike Insert, the existing ID goes into the row, so UpdateRow receives the key
                // of the record being changed.
                row["ID"] = businessObject.ID;
                row["MessageID"] = businessObject.MessageID;
                row["PollID"] = businessObject.PollID;

                tbl.Rows.Add(row);

                // calling update method
                return this.UpdateRow(ref tbl);
            }
            catch (Exception exc)
            {
                throw new Exception("" + _ObjectName + "::Update::Error occured.", exc);
            }
            finally
            {
                tbl.Dispose();
            }
        }

        public E9ComposeBodyEmailPoll SelectByPrimaryKey(E9ComposeBodyEmailPollKeys keys)
        {
            // executing GetByKeys method of base class
            DataView dv = GetByKeys(_ObjectName, keys.ID);

            try
            {
                // When no row matches, the method returns null rather than throwing; when several
                // rows come back, only dv[0] is used.
                if (dv.Count > 0)
                {
                    E9ComposeBodyEmailPoll objClass = new E9ComposeBodyEmailPoll();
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

        public List<E9ComposeBodyEmailPoll> SelectAll()
        {
            DataView dv = GetAll(_ObjectName).DefaultView;
            try
            {
                // An empty view gives an empty list, never null.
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

        public List<E9ComposeBodyEmailPoll> SelectByField(string fieldName, object value)
        {
            // fieldName is passed through unchecked as the column that GetByKeys matches against
            // value.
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

        public bool Delete(E9ComposeBodyEmailPollKeys keys)
        {
            try
            {
                return DeleteByKeys(_ObjectName, "ID", keys.ID);
            }
            catch (Exception exc)
            {
                // The message tag reads DeleteByKey, not Delete, which matters when searching logs
                // for failures from this method.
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

        internal void PopulateBusinessObjectFromDataView(E9ComposeBodyEmailPoll businessObject, DataRowView row)
        {
            // Convert.ToInt64 throws on DBNull, so a null in any of these columns fails the read;
            // the calling Select method then wraps the error.
            businessObject.ID = Convert.ToInt64(row[E9ComposeBodyEmailPoll.E9ComposeBodyEmailPollFields.ID.ToString()]);
            businessObject.MessageID = Convert.ToInt64(row[E9ComposeBodyEmailPoll.E9ComposeBodyEmailPollFields.MessageID.ToString()]);
            businessObject.PollID = Convert.ToInt64(row[E9ComposeBodyEmailPoll.E9ComposeBodyEmailPollFields.PollID.ToString()]);
        }

        internal List<E9ComposeBodyEmailPoll> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9ComposeBodyEmailPoll> objList = new List<E9ComposeBodyEmailPoll>();
            // One new instance is built per row, and objects are added in the view's order.
            for (int i = 0; i < dv.Count; i++)
            {
                E9ComposeBodyEmailPoll objClass = new E9ComposeBodyEmailPoll();
                PopulateBusinessObjectFromDataView(objClass, dv[i]);
                objList.Add(objClass);
            }
            return objList;
        }
    }
}
