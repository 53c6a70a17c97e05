/*
 * Maps E9SenderAccountsEmail objects to and from rows of the table named in _ObjectName, using the
 * DataLayerBase helpers. Insert and Update build a one-row DataTable from the table's schema and
 * copy every property into its column. They then hand that table to InsertRow or UpdateRow. The
 * select methods take a DataView from the base class and turn each row into a new object through
 * PopulateBusinessObjectFromDataView. The enum properties are stored as bytes and cast back on
 * read, so the write and read column lists must be kept in step.
 */
using Common.Enums;
using System;
using System.Data;
using System.Collections.Generic;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    /// <summary>
    /// Data access for the E9SenderAccountsEmail table. Every public method wraps any failure in an Exception
    /// tagged with the table and method name, with the original as the inner exception.
    /// </summary>
    internal class E9SenderAccountsEmailSql : DataLayerBase
    {
        /// <summary>
        /// Table name given to every base-class call and put at the front of each error message;
        /// set only in the constructor.
        /// </summary>
        private string _ObjectName;
        
        public E9SenderAccountsEmailSql()
        {
            _ObjectName = "E9SenderAccountsEmail";
        }

        #region Methods

        /// <summary>
        /// Returns true on success and throws on any failure, so callers never see false from it.
        /// </summary>
        public Boolean Insert(E9SenderAccountsEmail businessObject)
        {
            // This call sits outside the try, so a failure while fetching the schema reaches the
            // caller unwrapped and the finally block does not run.
            DataTable dt = base.GetSchemaTable(_ObjectName);

            try
            {
                
                // NewRow gives a row shaped like the schema, but it is not part of the table until
                // Rows.Add below.
                DataRow dr = dt.NewRow();
                // The ID column is written as 0 whatever the object holds; the object's ID is
                // reassigned from InsertRow's result after the insert.
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.ID.ToString()] = 0; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.GroupID.ToString()] = businessObject.GroupID; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Name.ToString()] = businessObject.Name; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Email.ToString()] = businessObject.Email; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.ApiID.ToString()] = businessObject.ApiID; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.ComPort.ToString()] = businessObject.ComPort; 
                // Convert.ToByte on an enum converts its underlying numeric value, so a member
                // with value 3 is stored as byte 3. A value below 0 or above 255 throws
                // OverflowException, which the catch below wraps.
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.SMSAccountType.ToString()] = Convert.ToByte(businessObject.SMSAccountType); 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.UserID.ToString()] = businessObject.UserID; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Password.ToString()] = businessObject.Password; 
                // Same byte conversion as SMSAccountType; PopulateBusinessObjectFromDataView casts
                // this column back to SenderAccountType.
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.AccountType.ToString()] = Convert.ToByte(businessObject.AccountType); 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.SMTP.ToString()] = businessObject.SMTP; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.SMTPPort.ToString()] = businessObject.SMTPPort; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.POP3.ToString()] = businessObject.POP3; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.POP3Port.ToString()] = businessObject.POP3Port; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Inbox.ToString()] = businessObject.Inbox; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Sent.ToString()] = businessObject.Sent; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Processed.ToString()] = businessObject.Processed; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Bad.ToString()] = businessObject.Bad; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Good.ToString()] = businessObject.Good; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Read.ToString()] = businessObject.Read; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.NotReadDeleted.ToString()] = businessObject.NotReadDeleted; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Browsed.ToString()] = businessObject.Browsed; 
                
                // The row must be in dt.Rows before InsertRow is called, since only the table is
                // passed on.
                dt.Rows.Add(dr);

                // The caller's object gets InsertRow's return value as its ID. dt is passed by
                // ref, so the finally block disposes whatever table dt refers to after the call.
                businessObject.ID = base.InsertRow(ref dt);

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::Insert::Error occured.", ex);
            }
            finally
            {
                // Runs on success and on failure, after the wrapped exception has been built.
                dt.Dispose();
            }
        }

        /// <summary>
        /// Uses the same column mapping as Insert, except that ID comes from the object, so the
        /// caller must set ID to the row it means to change. Returns UpdateRow's result rather than
        /// a fixed true.
        /// </summary>
        public Boolean Update(E9SenderAccountsEmail businessObject)
        {
            DataTable dt = base.GetSchemaTable(_ObjectName);

            try
            {
                DataRow dr = dt.NewRow();
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.ID.ToString()] = businessObject.ID; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.GroupID.ToString()] = businessObject.GroupID; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Name.ToString()] = businessObject.Name; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Email.ToString()] = businessObject.Email; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.ApiID.ToString()] = businessObject.ApiID; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.ComPort.ToString()] = businessObject.ComPort; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.SMSAccountType.ToString()] = Convert.ToByte(businessObject.SMSAccountType); 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.UserID.ToString()] = businessObject.UserID; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Password.ToString()] = businessObject.Password; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.AccountType.ToString()] = Convert.ToByte(businessObject.AccountType); 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.SMTP.ToString()] = businessObject.SMTP; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.SMTPPort.ToString()] = businessObject.SMTPPort; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.POP3.ToString()] = businessObject.POP3; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.POP3Port.ToString()] = businessObject.POP3Port; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Inbox.ToString()] = businessObject.Inbox; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Sent.ToString()] = businessObject.Sent; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Processed.ToString()] = businessObject.Processed; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Bad.ToString()] = businessObject.Bad; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Good.ToString()] = businessObject.Good; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Read.ToString()] = businessObject.Read; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.NotReadDeleted.ToString()] = businessObject.NotReadDeleted; 
                dr[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Browsed.ToString()] = businessObject.Browsed; 
                
                dt.Rows.Add(dr);

                // The Boolean reported by UpdateRow is passed back unchanged.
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
        /// Returns null when no row matches keys.ID; if the view holds more than one row, only the
        /// first is read.
        /// </summary>
        public E9SenderAccountsEmail SelectByPrimaryKey(E9SenderAccountsEmailKeys keys)
        {
            // Called outside the try, so a failure here is not wrapped with the table and method
            // tag.
            DataView dv = base.GetByKeys(_ObjectName, keys.ID);

            try
            {
                if (dv.Count > 0)
                {
                    E9SenderAccountsEmail businessObject = new E9SenderAccountsEmail();
                    // dv[0] is the first row in the view's order.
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
        /// Gives an empty list, not null, when the table has no rows.
        /// </summary>
        public List<E9SenderAccountsEmail> SelectAll()
        {
            // The rows come through the DefaultView of the table that GetAll returns, so the list
            // follows that view's order.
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
                // Only the view is disposed here, not the table returned by GetAll.
                dv.Dispose();
            }
        }

        /// <summary>
        /// fieldName is a column name string; E9CampaignScheduleFactory builds such names from its
        /// field enum with ToString. No match gives an empty list.
        /// </summary>
        public List<E9SenderAccountsEmail> SelectByField(string fieldName, object value)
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
        /// Deletes by the ID column and returns DeleteByKeys' result. The error tag reads
        /// "DeleteByKey", not "Delete".
        /// </summary>
        public Boolean Delete(E9SenderAccountsEmailKeys keys)
        {
            try
            {
                return base.DeleteByKeys(_ObjectName, E9SenderAccountsEmail.E9SenderAccountsEmailFields.ID.ToString(), keys.ID);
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
        /// Same base call as Delete, but with the caller's column name and value instead of ID.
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
        /// Fills an existing object from one row. Convert.ToString turns DBNull into an empty
        /// string, but the Int64, Int32 and Double conversions throw InvalidCastException on
        /// DBNull. For example, a null SMTPPort fails the whole read.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9SenderAccountsEmail businessObject, DataRowView row)
        {
                businessObject.ID = Convert.ToInt64(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.ID.ToString()]); 
                businessObject.GroupID = Convert.ToInt64(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.GroupID.ToString()]); 
                businessObject.Name = Convert.ToString(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Name.ToString()]); 
                businessObject.Email = Convert.ToString(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Email.ToString()]); 
                businessObject.ApiID = Convert.ToString(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.ApiID.ToString()]); 
                businessObject.ComPort = Convert.ToString(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.ComPort.ToString()]); 
                // Casting a byte to an enum does not check that the value is a defined member, so
                // byte 7 becomes SMSAccountType 7 even if no member has that value.
                businessObject.SMSAccountType = (SMSAccountType)Convert.ToByte(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.SMSAccountType.ToString()]); 
                businessObject.UserID = Convert.ToString(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.UserID.ToString()]); 
                businessObject.Password = Convert.ToString(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Password.ToString()]); 
                businessObject.AccountType = (SenderAccountType)Convert.ToByte(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.AccountType.ToString()]); 
                businessObject.SMTP = Convert.ToString(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.SMTP.ToString()]); 
                businessObject.SMTPPort = Convert.ToInt32(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.SMTPPort.ToString()]); 
                businessObject.POP3 = Convert.ToString(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.POP3.ToString()]); 
                businessObject.POP3Port = Convert.ToInt32(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.POP3Port.ToString()]); 
                // The counter columns from Inbox to Browsed are all read as Double.
                businessObject.Inbox = Convert.ToDouble(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Inbox.ToString()]); 
                businessObject.Sent = Convert.ToDouble(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Sent.ToString()]); 
                businessObject.Processed = Convert.ToDouble(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Processed.ToString()]); 
                businessObject.Bad = Convert.ToDouble(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Bad.ToString()]); 
                businessObject.Good = Convert.ToDouble(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Good.ToString()]); 
                businessObject.Read = Convert.ToDouble(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Read.ToString()]); 
                businessObject.NotReadDeleted = Convert.ToDouble(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.NotReadDeleted.ToString()]); 
                businessObject.Browsed = Convert.ToDouble(row[E9SenderAccountsEmail.E9SenderAccountsEmailFields.Browsed.ToString()]); 
        }

        /// <summary>
        /// Builds a new object for each row, in the view's order. An empty view gives an empty list
        /// rather than null.
        /// </summary>
        internal List<E9SenderAccountsEmail> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9SenderAccountsEmail> E9SenderAccountsEmails = new List<E9SenderAccountsEmail>();
            for (int i = 0; i < dv.Count; i++)
            {
                E9SenderAccountsEmail businessObject = new E9SenderAccountsEmail();
                this.PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                E9SenderAccountsEmails.Add(businessObject);
            }
            return E9SenderAccountsEmails;
        }
        #endregion
    }
}
