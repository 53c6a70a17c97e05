/*
 * Persists and reloads E9CampaignsEmailSettings objects through the inherited DataLayerBase calls
 * on the store named by _ObjectName. Insert and Update fill all twenty-three columns of a one-row
 * table from GetSchemaTable and hand it to InsertRow or UpdateRow. The columns are addressed by
 * the names of E9CampaignsEmailSettingsFields members. Reads turn each DataRowView from GetByKeys
 * or GetAll into a new object through PopulateBusinessObjectFromDataView, converting each cell to
 * the property's type. Adding or renaming a column means changing Insert, Update and
 * PopulateBusinessObjectFromDataView together, because each of them lists every column separately.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Common.Enums;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    #region E9CampaignsEmailSettings
    internal class E9CampaignsEmailSettingsSql : DataLayerBase
    {
        /// <summary>
        /// The only field; it is set in the constructor, passed to every base-class call as the
        /// object name, and prefixed to every wrapped error message.
        /// </summary>
        private string _ObjectName;

        public E9CampaignsEmailSettingsSql()
        {
            _ObjectName = "E9CampaignsEmailSettings"; //the name of the object in the selected adapter
        }

        #region METHODS

        /// <summary>
        /// Returns true or throws, never false. ID is written as 0, and the result of InsertRow is
        /// then assigned to businessObject.ID, so the caller's instance holds the stored ID
        /// afterwards. GetSchemaTable runs before the try, so its exceptions are not wrapped.
        /// </summary>
        public bool Insert(E9CampaignsEmailSettings businessObject)
        {
            
            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow newRow = newTable.NewRow();
                // Each column is addressed by the enum member's name via ToString, so renaming a
                // member of E9CampaignsEmailSettingsFields changes which column the value is
                // written to.
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.ID.ToString()] = 0;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.CampaignID.ToString()] = businessObject.CampaignID;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.AttemptID.ToString()] = businessObject.AttemptID;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.ComposedEmailID.ToString()] = businessObject.ComposedEmailID;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.DoBatching.ToString()] = businessObject.DoBatching;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.MajorBatchSize.ToString()] = businessObject.MajorBatchSize;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.MinorBatchSize.ToString()] = businessObject.MinorBatchSize;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.MajBatchDelay.ToString()] = businessObject.MajBatchDelay;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.MinBatchDelay.ToString()] = businessObject.MinBatchDelay;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.SendingDelay.ToString()] = businessObject.SendingDelay;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.ResendFailedEmails.ToString()] = businessObject.ResendFailedEmails;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.SMTPTimeOut.ToString()] = businessObject.SMTPTimeOut;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.SMTPConnLimit.ToString()] = businessObject.SMTPConnLimit;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.DoAuthentication.ToString()] = businessObject.DoAuthentication;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.UseSSL.ToString()] = businessObject.UseSSL;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3DeleteAfterProcessing.ToString()] = businessObject.POP3DeleteAfterProcessing;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3DeleteUnrelatedEmails.ToString()] = businessObject.POP3DeleteUnrelatedEmails;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3DontStartWhenSendInprocess.ToString()] = businessObject.POP3DontStartWhenSendInprocess;
                // The enum value is assigned to the cell as is, and the column's DataType decides
                // how the DataRow stores it. PopulateBusinessObjectFromDataView reads it back
                // through Convert.ToByte.
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3ProcessingType.ToString()] = businessObject.POP3ProcessingType;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3DeletingBatchSize.ToString()] = businessObject.POP3DeletingBatchSize;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3InboxQueryDelay.ToString()] = businessObject.POP3InboxQueryDelay;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3ProcessingInboxLimit.ToString()] = businessObject.POP3ProcessingInboxLimit;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.SendToAltEmail.ToString()] = businessObject.SendToAltEmail;
                newTable.Rows.Add(newRow);

                // newTable is passed by ref, so the finally block disposes whichever table
                // InsertRow leaves in the variable.
                businessObject.ID = InsertRow(ref newTable);

                return true;
            }
            catch (Exception exc)
            {
                // Wraps any failure from building the row or from InsertRow; the original
                // exception stays available as InnerException.
                throw new Exception(_ObjectName + "::Insert::Error occured.", exc);
            }
            finally
            {
                newTable.Dispose();
            }
        }

        /// <summary>
        /// Builds the same row as Insert except that ID carries businessObject.ID, and returns
        /// UpdateRow's result unchanged. Failures inside the try come back as wrapped exceptions
        /// rather than as false.
        /// </summary>
        public bool Update(E9CampaignsEmailSettings businessObject)
        {
            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow newRow = newTable.NewRow();
                // This is the only column that differs from Insert, so the two column lists must
                // stay in step.
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.ID.ToString()] = businessObject.ID;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.CampaignID.ToString()] = businessObject.CampaignID;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.AttemptID.ToString()] = businessObject.AttemptID;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.ComposedEmailID.ToString()] = businessObject.ComposedEmailID;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.DoBatching.ToString()] = businessObject.DoBatching;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.MajorBatchSize.ToString()] = businessObject.MajorBatchSize;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.MinorBatchSize.ToString()] = businessObject.MinorBatchSize;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.MajBatchDelay.ToString()] = businessObject.MajBatchDelay;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.MinBatchDelay.ToString()] = businessObject.MinBatchDelay;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.SendingDelay.ToString()] = businessObject.SendingDelay;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.ResendFailedEmails.ToString()] = businessObject.ResendFailedEmails;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.SMTPTimeOut.ToString()] = businessObject.SMTPTimeOut;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.SMTPConnLimit.ToString()] = businessObject.SMTPConnLimit;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.DoAuthentication.ToString()] = businessObject.DoAuthentication;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.UseSSL.ToString()] = businessObject.UseSSL;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3DeleteAfterProcessing.ToString()] = businessObject.POP3DeleteAfterProcessing;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3DeleteUnrelatedEmails.ToString()] = businessObject.POP3DeleteUnrelatedEmails;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3DontStartWhenSendInprocess.ToString()] = businessObject.POP3DontStartWhenSendInprocess;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3ProcessingType.ToString()] = businessObject.POP3ProcessingType;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3DeletingBatchSize.ToString()] = businessObject.POP3DeletingBatchSize;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3InboxQueryDelay.ToString()] = businessObject.POP3InboxQueryDelay;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3ProcessingInboxLimit.ToString()] = businessObject.POP3ProcessingInboxLimit;
                newRow[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.SendToAltEmail.ToString()] = businessObject.SendToAltEmail;
                newTable.Rows.Add(newRow);

                return UpdateRow(ref newTable);
            }
            catch (Exception exc)
            {
                throw new Exception(_ObjectName + "::Update::Error occured.", exc);
            }
            finally
            {
                newTable.Dispose();
            }
        }

        /// <summary>
        /// Looks up keys.ID and builds an object from the first row of the view only, returning
        /// null when the view has no rows. GetByKeys runs before the try, so an exception from it
        /// is not wrapped.
        /// </summary>
        public E9CampaignsEmailSettings SelectByPrimaryKey(E9CampaignsEmailSettingsKeys keys)
        {
            DataView dv = GetByKeys(_ObjectName, keys.ID);
            try
            {
                if (dv.Count > 0)
                {
                    E9CampaignsEmailSettings businessObject = new E9CampaignsEmailSettings();
                    PopulateBusinessObjectFromDataView(businessObject, dv[0]);
                    return businessObject;
                }
                else return null;
            }
            catch (Exception exc)
            {
                throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", exc);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Builds the list from the default view of GetAll's result, and an empty table gives an
        /// empty list. The view is disposed after the objects are built, which leaves them intact
        /// because each property holds a converted copy.
        /// </summary>
        public List<E9CampaignsEmailSettings> SelectAll()
        {
            DataView dv = GetAll(_ObjectName).DefaultView;
            try
            {
                return PopulateObjectsFromDataView(dv);
            }
            catch (Exception exc)
            {
                throw new Exception(_ObjectName + "::SelectAll::Error occured.", exc);
            }
            finally
            {
                dv.Dispose();
            }
        }

        /// <summary>
        /// fieldName and value go to GetByKeys unchanged. The result can be empty or hold several
        /// objects, one per row, in view order.
        /// </summary>
        public List<E9CampaignsEmailSettings> SelectByField(string fieldName, object value)
        {
            DataView dv = GetByKeys(_ObjectName, fieldName, value);
            try
            {
                return PopulateObjectsFromDataView(dv);
            }
            catch (Exception exc)
            {
                throw new Exception(_ObjectName + "::SelectByField::Error occured.", exc);
            }
            finally
            {
                dv.Dispose();
            }
        }

        /// <summary>
        /// Deletes by the ID column name and keys.ID and returns whatever DeleteByKeys reports. The
        /// wrapped message uses the label DeleteByKey.
        /// </summary>
        public bool Delete(E9CampaignsEmailSettingsKeys keys)
        {
            try
            {
                return DeleteByKeys(_ObjectName, E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.ID.ToString(),
                    keys.ID);
            }
            catch (Exception exc)
            {
                throw new Exception(_ObjectName + "::DeleteByKey::Error occured.", exc);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Works like Delete, but the column name and value come from the caller unchanged.
        /// </summary>
        public bool DeleteByField(string fieldName, object value)
        {
            
            try
            {
                return DeleteByKeys(_ObjectName, fieldName, value);
            }
            catch (Exception exc)
            {
                throw new Exception(_ObjectName + "::DeleteByField::Error occured.", exc);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Overwrites every property of businessObject from the row. Each Convert call throws
        /// InvalidCastException on a DBNull cell. The narrowing calls throw OverflowException when
        /// the stored number lies outside the target type. Either way the copy stops part-way,
        /// leaving the object partly filled, and the exception propagates.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9CampaignsEmailSettings businessObject, DataRowView row)
        {

            businessObject.ID = Convert.ToInt64(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.ID.ToString()]);
            businessObject.CampaignID = Convert.ToInt64(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.CampaignID.ToString()]);
            businessObject.AttemptID = Convert.ToInt64(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.AttemptID.ToString()]);
            businessObject.ComposedEmailID = Convert.ToInt64(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.ComposedEmailID.ToString()]);
            // Convert.ToBoolean also accepts numeric cells, treating any non-zero number as true;
            // for example, 2 becomes true.
            businessObject.DoBatching = Convert.ToBoolean(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.DoBatching.ToString()]);
            businessObject.MajorBatchSize = Convert.ToInt64(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.MajorBatchSize.ToString()]);
            businessObject.MinorBatchSize = Convert.ToInt64(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.MinorBatchSize.ToString()]);
            // This and the other Int32 columns narrow the stored number, so a value above
            // 2147483647 throws OverflowException.
            businessObject.MajBatchDelay = Convert.ToInt32(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.MajBatchDelay.ToString()]);
            businessObject.MinBatchDelay = Convert.ToInt32(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.MinBatchDelay.ToString()]);
            businessObject.SendingDelay = Convert.ToInt32(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.SendingDelay.ToString()]);
            // The stored value must fit 0 to 255; for example, 256 or -1 throws OverflowException.
            businessObject.ResendFailedEmails = Convert.ToByte(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.ResendFailedEmails.ToString()]);
            businessObject.SMTPTimeOut = Convert.ToInt32(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.SMTPTimeOut.ToString()]);
            businessObject.SMTPConnLimit = Convert.ToInt32(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.SMTPConnLimit.ToString()]);
            businessObject.DoAuthentication = Convert.ToBoolean(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.DoAuthentication.ToString()]);
            businessObject.UseSSL = Convert.ToBoolean(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.UseSSL.ToString()]);
            businessObject.POP3DeleteAfterProcessing = Convert.ToBoolean(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3DeleteAfterProcessing.ToString()]);
            businessObject.POP3DeleteUnrelatedEmails = Convert.ToBoolean(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3DeleteUnrelatedEmails.ToString()]);
            businessObject.POP3DontStartWhenSendInprocess = Convert.ToBoolean(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3DontStartWhenSendInprocess.ToString()]);
            // A C# enum cast accepts any byte, so a stored value with no named Pop3Processing
            // member yields an unnamed enum value rather than an exception.
            businessObject.POP3ProcessingType = (Pop3Processing)Convert.ToByte(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3ProcessingType.ToString()]);
            businessObject.POP3DeletingBatchSize = Convert.ToInt32(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3DeletingBatchSize.ToString()]);
            businessObject.POP3InboxQueryDelay = Convert.ToInt32(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3InboxQueryDelay.ToString()]);
            businessObject.POP3ProcessingInboxLimit = Convert.ToInt32(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.POP3ProcessingInboxLimit.ToString()]);
            businessObject.SendToAltEmail = Convert.ToBoolean(row[E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.SendToAltEmail.ToString()]);
        }

        /// <summary>
        /// A null view gives an empty list, as an empty view does. Otherwise one new object is
        /// created per DataRowView, in index order.
        /// </summary>
        internal List<E9CampaignsEmailSettings> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9CampaignsEmailSettings> objectsList = new List<E9CampaignsEmailSettings>();
            if (dv != null)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    E9CampaignsEmailSettings businessObject = new E9CampaignsEmailSettings();
                    PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                    objectsList.Add(businessObject);
                }
            }
            return objectsList;
        }

        #endregion //METHODS
    }
    #endregion
}
