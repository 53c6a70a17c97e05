/*
 * Maps E9ComposeBodyEmailEvent objects, each pairing a MessageID with an EventID under an integer
 * ID, to and from rows of the table named by _ObjectName. It does so through the DataLayerBase
 * helpers GetSchemaTable, InsertRow, UpdateRow, GetByKeys, GetAll and DeleteByKeys. Writes build a
 * one-row DataTable from the schema and hand it to the base class. Reads turn each DataRowView
 * into a new object through PopulateBusinessObjectFromDataView. Every public method wraps a
 * failure in an Exception that names the object and the method, and keeps the original as
 * InnerException.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    internal class E9ComposeBodyEmailEventSql:DataLayerBase
    {
        /// <summary>
        /// Table name passed to every base-class call; set once in the constructor.
        /// </summary>
        private string _ObjectName;
        public E9ComposeBodyEmailEventSql()
        {
            _ObjectName = "E9ComposeBodyEmailEvent";
        }

        #region Public Methods
        public bool Insert(E9ComposeBodyEmailEvent businessObject)
        {
            DataTable dt = GetSchemaTable(_ObjectName);
            try
            {
                DataRow row = dt.NewRow();
                 // ID is written as 0 because the key is not taken from the business object; after
                 // the insert, the object's ID is replaced by whatever InsertRow returns,
                 // converted to Int32.
                 row[@"ID"]=0;
                row[@"MessageID"] = businessObject.MessageID;
                row[@"EventID"] = businessObject.EventID;
            
                dt.Rows.Add(row);
                // If InsertRow returns a value that Convert.ToInt32 cannot turn into an int, the
                // catch rethrows it as an Insert error.
                businessObject.ID = System.Convert.ToInt32(InsertRow(ref dt));
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::Insert::Error occured.", ex);
            }
            finally
            {
                // The schema table is disposed whether the insert succeeds or throws.
                dt.Dispose();
            }
        }

        public bool Update(E9ComposeBodyEmailEvent businessObject)
        {
            DataTable dt = GetSchemaTable(_ObjectName);
            try
            {
                DataRow row = dt.NewRow();
                // Unlike Insert, the row carries the object's existing ID so UpdateRow can match
                // the record; UpdateRow's result is returned unchanged.
                row[@"ID"] = businessObject.ID;
                row[@"MessageID"] = businessObject.MessageID;
                row[@"EventID"] = businessObject.EventID;
            
                dt.Rows.Add(row);
                return UpdateRow(ref dt);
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

        public E9ComposeBodyEmailEvent SelectByPrimaryKey(E9ComposeBodyEmailEventKeys keys)
        {
            DataView dvw = GetByKeys(_ObjectName, keys.ID);
            try
            {
                // No matching row gives null rather than an exception, so callers must check; if
                // several rows match, only the first is used.
                if (dvw.Count > 0)
                {
                    E9ComposeBodyEmailEvent objBusinessObject = new E9ComposeBodyEmailEvent();
                    PopulateBusinessObjectFromDataView(objBusinessObject, dvw[0]);
                    return objBusinessObject;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", ex);
            }
            finally
            {
                dvw.Dispose();
            }
        }

        public List<E9ComposeBodyEmailEvent> SelectAll()
        {
            DataView dvw = GetAll(_ObjectName).DefaultView;
            try
            {
                return PopulateObjectsFromDataView(dvw);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectAll::Error occured.", ex);
            }
            finally
            {
                dvw.Dispose();
            }
        }

        /// <summary>
        /// fieldName is used as a column name exactly as given; each matching row becomes a new
        /// object, in view order, and no match gives an empty list.
        /// </summary>
        public List<E9ComposeBodyEmailEvent> SelectByField(string fieldName, object value)
        {
            DataView dvw = GetByKeys(_ObjectName, fieldName, value);
            try
            {
                return PopulateObjectsFromDataView(dvw);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectByField::Error occured.", ex);
            }
            finally
            {
                dvw.Dispose();
            }
        }

        public bool Delete(E9ComposeBodyEmailEventKeys keys)
        {
            try
            {
                // Deletes by the ID column only; the result comes straight from DeleteByKeys.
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


#endregion //Public Methods
        #region Internal Methods
        internal void PopulateBusinessObjectFromDataView(E9ComposeBodyEmailEvent businessObject, DataRowView row)
        {
           // Column names come from the enum member names, so each member must be spelled like its
           // column; ID converts to Int32 and the other two to Int64, and a DBNull in any of them
           // makes Convert throw.
           businessObject.ID = System.Convert.ToInt32(row[E9ComposeBodyEmailEvent.E9ComposeBodyEmailEventFields.ID.ToString()]);
           businessObject.MessageID = System.Convert.ToInt64(row[E9ComposeBodyEmailEvent.E9ComposeBodyEmailEventFields.MessageID.ToString()]);
           businessObject.EventID = System.Convert.ToInt64(row[E9ComposeBodyEmailEvent.E9ComposeBodyEmailEventFields.EventID.ToString()]);

        }

        internal List<E9ComposeBodyEmailEvent> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9ComposeBodyEmailEvent> objBusinessObject = new List<E9ComposeBodyEmailEvent>();
            for (int i = 0; i < dv.Count; i++)
            {
                E9ComposeBodyEmailEvent obj = new E9ComposeBodyEmailEvent();
                PopulateBusinessObjectFromDataView(obj, dv[i]);
                objBusinessObject.Add(obj);
            }
            return objBusinessObject;
        }
#endregion  //Internal Methods
    }
}
