/*
 * Maps E9ComposeBodyAttachments objects to and from rows of the table named in _ObjectName, using
 * the DataTable helpers inherited from DataLayerBase. Writes build one new row on a schema-shaped
 * table, copy the seven fields into it, and hand the table to InsertRow or UpdateRow. Reads take a
 * DataView from GetByKeys or GetAll and turn each row into a new object through
 * PopulateBusinessObjectFromDataView. Every public method wraps a failure inside its try in a new
 * Exception that names the table and the method and keeps the original as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZENLENIA.Model.Application;
using Common.Enums;
using ZENLENIA.Model.BusinessLayer;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    internal class E9ComposeBodyAttachmentsSql :DataLayerBase
    {
        /// <summary>
        /// Set only by the constructor. It is both the table name passed to every DataLayerBase
        /// call and the prefix of every error message, for example
        /// "E9ComposeBodyAttachments::Insert::Error occured.".
        /// </summary>
        private string _ObjectName;

        # region Constructors
        public E9ComposeBodyAttachmentsSql()
        {
            _ObjectName = "E9ComposeBodyAttachments";
        }
        #endregion

        #region Insert Method

        public bool Insert(E9ComposeBodyAttachments businessObject)
        {
            // This call comes before the try, so if GetSchemaTable throws, the error reaches the
            // caller unwrapped and the finally block does not run.
            DataTable objectTable = GetSchemaTable(_ObjectName);
            try
            {
                //Create a new DataRow.
                DataRow dr = objectTable.NewRow();
				// The 0 only fills the column; the object's ID is replaced below by whatever
				// InsertRow returns.
				dr["ID"] = 0;
                dr["MessageID"] = businessObject.MessageID;
                dr["Name"] = businessObject.Name;
                dr["Extension"] = businessObject.Extension;
                dr["Size"] = businessObject.Size;
                dr["Path"] = businessObject.Path;
                dr["OriginalPath"] = businessObject.OriginalPath;

                //Add the row containing the new values and update the database.
                objectTable.Rows.Add(dr);
                // After this, the caller's object carries the ID that InsertRow returned. The
                // method returns true whenever no exception occurs; a failure surfaces as the
                // wrapping exception, never as false.
                businessObject.ID = base.InsertRow(ref objectTable);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::Insert::Error occured.", ex);
            }
            finally
            {
                objectTable.Dispose();
            }
        }
        #endregion

        #region Update Method

        public bool Update(E9ComposeBodyAttachments businessObject)
        {
            DataTable objectTable = GetSchemaTable(_ObjectName);
            try
            {
                //Create a new DataRow.
                DataRow dr = objectTable.NewRow();
                // Unlike Insert, the row carries the object's current ID. Every column is filled
                // from the object, including unchanged ones.
                dr["ID"] = businessObject.ID;
                dr["MessageID"] = businessObject.MessageID;
                dr["Name"] = businessObject.Name;
                dr["Extension"] = businessObject.Extension;
                dr["Size"] = businessObject.Size;
                dr["Path"] = businessObject.Path;
                dr["OriginalPath"] = businessObject.OriginalPath;

                //Add the row containing the new values and update the database.
                objectTable.Rows.Add(dr);
                // The boolean from UpdateRow is passed through as is.
                return base.UpdateRow(ref objectTable);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::Update::Error occured.", ex);
            }
            finally
            {
                objectTable.Dispose();
            }
        }
        #endregion

        #region SelectByPrimaryKey Method

        public E9ComposeBodyAttachments SelectByPrimaryKey(E9ComposeBodyAttachmentsKeys keys)
        {
            // Only keys.ID is used for the lookup. It is read before the try, so a null keys
            // throws unwrapped.
            DataView dv = GetByKeys(_ObjectName, keys.ID);
            try
            {
                // If several rows come back, only the first in view order is mapped. No rows gives
                // null rather than an exception, so callers must check for null.
                if (dv.Count > 0)
                {
                    E9ComposeBodyAttachments E9ComposeBodyAttachments = new E9ComposeBodyAttachments();
                    PopulateBusinessObjectFromDataView(E9ComposeBodyAttachments, dv[0]);
                    return E9ComposeBodyAttachments;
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
                dv.Dispose();
            }
        }
        #endregion

        #region SelectAll Method
        public List<E9ComposeBodyAttachments> SelectAll()
        {
            DataView dv = GetAll(_ObjectName).DefaultView;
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

        #endregion

        #region SelectByField Method
        /// <summary>
        /// fieldName and value go to GetByKeys as given, and the matching is decided there. The
        /// result is in view order and is an empty list when nothing matches.
        /// </summary>
        public List<E9ComposeBodyAttachments> SelectByField(string fieldName, object value)
        {
            DataView dv = GetByKeys(_ObjectName, fieldName, value);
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

        #endregion

        #region Delete Method
        public bool Delete(E9ComposeBodyAttachmentsKeys keys)
        {
            try
            {
                // The column name comes from the enum member: ID.ToString() yields "ID". keys is
                // read inside the try, so a null keys arrives as the wrapped DeleteByKey
                // exception.
                return DeleteByKeys(_ObjectName, E9ComposeBodyAttachments.E9ComposeBodyAttachmentsFields.ID.ToString(), keys.ID);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::DeleteByKey::Error occured.", ex);
            }
            finally
            { 
            }
        }
        #endregion

        #region DeleteByField Method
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

        #region PopulateBusinessObjectFromDataView Method

        /// <summary>
        /// Reads each column by the name its enum member spells, so these names must match the
        /// literal column names that Insert and Update write. Convert.ToString turns a DBNull cell
        /// into an empty string, but Convert.ToInt64 on DBNull throws InvalidCastException, so a
        /// null ID, MessageID or Size fails the whole read. A Size cell holding the int 2048
        /// becomes the long 2048.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9ComposeBodyAttachments businessObject, DataRowView row)
        {
            businessObject.ID = Convert.ToInt64(row[E9ComposeBodyAttachments.E9ComposeBodyAttachmentsFields.ID.ToString()]);
            businessObject.MessageID = Convert.ToInt64(row[E9ComposeBodyAttachments.E9ComposeBodyAttachmentsFields.MessageID.ToString()]);
            businessObject.Name = Convert.ToString(row[E9ComposeBodyAttachments.E9ComposeBodyAttachmentsFields.Name.ToString()]);
            businessObject.Extension = Convert.ToString(row[E9ComposeBodyAttachments.E9ComposeBodyAttachmentsFields.Extension.ToString()]);
            businessObject.Size = Convert.ToInt64(row[E9ComposeBodyAttachments.E9ComposeBodyAttachmentsFields.Size.ToString()]);
            businessObject.Path = Convert.ToString(row[E9ComposeBodyAttachments.E9ComposeBodyAttachmentsFields.Path.ToString()]);
            businessObject.OriginalPath = Convert.ToString(row[E9ComposeBodyAttachments.E9ComposeBodyAttachmentsFields.OriginalPath.ToString()]);
       }

        #endregion

        #region PopulateObjectsFromDataView Method

        /// <summary>
        /// Creates one new object per row, in view order. An empty view yields an empty list, never
        /// null. Callers run this inside their try, so a conversion failure here surfaces as their
        /// wrapped exception.
        /// </summary>
        internal List<E9ComposeBodyAttachments> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9ComposeBodyAttachments> Collection = new List<E9ComposeBodyAttachments>();
            for (int i = 0; i < dv.Count; ++i)
            {
                E9ComposeBodyAttachments businessObject = new E9ComposeBodyAttachments();
                PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                Collection.Add(businessObject);
            }
            return Collection;
        }

        #endregion

    }
}
