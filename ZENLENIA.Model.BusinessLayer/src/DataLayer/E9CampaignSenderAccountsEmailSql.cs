/*
 * Maps rows of the E9CampaignSenderAccountsEmail table to and from business objects holding four
 * 64-bit values: ID, CampaignID, AttemptID and SenderAccountsEmailID. Insert and Update each build
 * a single row on a schema table obtained from DataLayerBase and hand it to the base class. The
 * select methods fetch a DataView and send every row through PopulateBusinessObjectFromDataView.
 * Each public method catches any exception and rethrows a new Exception whose message starts with
 * the table name and a method tag, keeping the original as InnerException.
 */
namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Common;
    using Common.Enums;

    internal class E9CampaignSenderAccountsEmailSql : DataLayerBase
    {
        /// <summary>
        /// Table name passed to every DataLayerBase call; it is set once in the constructor.
        /// </summary>
        private string _ObjectName;

        public E9CampaignSenderAccountsEmailSql()
        {
            _ObjectName = "E9CampaignSenderAccountsEmail";
        }
        /// <summary>
        /// Returns true on success; a failure never returns false but surfaces as the wrapped
        /// exception. ID is written as 0, and the caller's object then receives the value InsertRow
        /// returns, so after a successful call businessObject.ID holds that value.
        /// </summary>
        public bool Insert(E9CampaignSenderAccountsEmail businessObject)
        {
            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow row = newTable.NewRow();
                row["ID"] = 0;
                row["CampaignID"] = businessObject.CampaignID;
                row["AttemptID"] = businessObject.AttemptID;
                row["SenderAccountsEmailID"] = businessObject.SenderAccountsEmailID;

                newTable.Rows.Add(row);

                // newTable is passed by ref, so the finally block disposes whatever table the base
                // class leaves in the variable.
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
        /// The object's own ID is sent with the row, so that value selects which record UpdateRow
        /// changes; its bool result is passed straight back.
        /// </summary>
        public bool Update(E9CampaignSenderAccountsEmail businessObject)
        {
            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow row = newTable.NewRow();
                row["ID"] = businessObject.ID;
                row["CampaignID"] = businessObject.CampaignID;
                row["AttemptID"] = businessObject.AttemptID;
                row["SenderAccountsEmailID"] = businessObject.SenderAccountsEmailID;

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
        /// Returns null when no row matches keys.ID; if several rows match, only the first in the
        /// view is used.
        /// </summary>
        public E9CampaignSenderAccountsEmail SelectByPrimaryKey(E9CampaignSenderAccountsEmailKeys keys)
        {
            DataView dvData = this.GetByKeys(_ObjectName, keys.ID);
            try
            {
                if (dvData.Count > 0)
                {
                    E9CampaignSenderAccountsEmail businessObject = new E9CampaignSenderAccountsEmail();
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
            }
        }
        public List<E9CampaignSenderAccountsEmail> SelectAll()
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
        /// fieldName goes to GetByKeys as a raw column name; an empty result yields an empty list,
        /// not null.
        /// </summary>
        public List<E9CampaignSenderAccountsEmail> SelectByField(string fieldName, object value)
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
        /// Deletes by the ID column; errors are rethrown with the tag DeleteByKey rather than
        /// Delete.
        /// </summary>
        public bool Delete(E9CampaignSenderAccountsEmailKeys keys)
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
        /// Every column is read with Convert.ToInt64, so a DBNull in any of them throws
        /// InvalidCastException; nothing here handles nulls.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9CampaignSenderAccountsEmail businessObject, DataRowView row)
        {
            businessObject.ID = Convert.ToInt64(row[E9CampaignSenderAccountsEmail.E9CampaignSenderAccountsEmailFields.ID.ToString()]);
            businessObject.CampaignID = Convert.ToInt64(row[E9CampaignSenderAccountsEmail.E9CampaignSenderAccountsEmailFields.CampaignID.ToString()]);
            businessObject.AttemptID = Convert.ToInt64(row[E9CampaignSenderAccountsEmail.E9CampaignSenderAccountsEmailFields.AttemptID.ToString()]);
            businessObject.SenderAccountsEmailID = Convert.ToInt64(row[E9CampaignSenderAccountsEmail.E9CampaignSenderAccountsEmailFields.SenderAccountsEmailID.ToString()]);
        }

        /// <summary>
        /// Builds one new object per view row, in view order; a view with zero rows gives an empty
        /// list.
        /// </summary>
        internal List<E9CampaignSenderAccountsEmail> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9CampaignSenderAccountsEmail> collection = new List<E9CampaignSenderAccountsEmail>();
            for (int i = 0; i < dv.Count; i++)
            {
                E9CampaignSenderAccountsEmail businessObject = new E9CampaignSenderAccountsEmail();
                PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                collection.Add(businessObject);
            }
            return collection;
        }
    }
}
