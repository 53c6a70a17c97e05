/*
 * Maps E9ComposeBodyEmail objects to and from rows of the table named in _ObjectName, using
 * DataLayerBase helpers for schema lookup, insert, update, keyed and field-filtered reads, and
 * deletes. Insert and Update each build one row in a fresh schema table, pass the table by ref to
 * the base class and dispose it. Reads turn each DataRowView into a new object through
 * PopulateBusinessObjectFromDataView, which PopulateObjectsFromDataView loops for list results.
 * Properties of the MessageOptions types are written as single bytes with Convert.ToByte and read
 * back by casting the byte to the type, so the write and read sides must stay in step.
 */
using ZENLENIA.Model.Application;
using System;
using System.Data;
using System.Collections.Generic;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    /// <summary>
    /// Data access for the E9ComposeBodyEmail table. Every public method wraps any failure in an Exception
    /// tagged with the table and method name, with the original as the inner exception.
    /// </summary>
    internal class E9ComposeBodyEmailSql : DataLayerBase
    {
        /// <summary>
        /// Table name passed to every base call and used as the prefix of every wrapped error
        /// message, for example "E9ComposeBodyEmail::Update::Error occured.".
        /// </summary>
        private string _ObjectName;
        
        public E9ComposeBodyEmailSql()
        {
            _ObjectName = "E9ComposeBodyEmail";
        }

        #region Methods

        /// <summary>
        /// Stores a new row and writes the value returned by InsertRow back onto businessObject.ID,
        /// changing the caller's object in place. It returns true on success and never false,
        /// because every failure inside the try is rethrown.
        /// </summary>
        public Boolean Insert(E9ComposeBodyEmail businessObject)
        {
            // Fetched before the try, so a schema lookup error reaches the caller without the
            // table-and-method wrapper.
            DataTable dt = base.GetSchemaTable(_ObjectName);

            try
            {
                
                DataRow dr = dt.NewRow();
                // ID is filled with 0 only so the column has a value; the ID kept on the object is
                // whatever InsertRow returns below.
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ID.ToString()] = 0; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.GroupID.ToString()] = businessObject.GroupID; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.TemplateID.ToString()] = businessObject.TemplateID; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.TemplateSize.ToString()] = businessObject.TemplateSize; 
                // Flag properties such as this one are written as they are and read back with
                // Convert.ToBoolean, which also accepts a numeric column value and treats any
                // non-zero number as true.
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.EmbedTemplate.ToString()] = businessObject.EmbedTemplate; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.FromEmailCaption.ToString()] = businessObject.FromEmailCaption; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Subject.ToString()] = businessObject.Subject; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Body.ToString()] = businessObject.Body; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.PlainTextBody.ToString()] = businessObject.PlainTextBody; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationRequired.ToString()] = businessObject.SalutationRequired; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationTitle.ToString()] = businessObject.SalutationTitle; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationName.ToString()] = businessObject.SalutationName; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationAltText.ToString()] = businessObject.SalutationAltText; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationStyle.ToString()] = businessObject.SalutationStyle; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Unsubscribe.ToString()] = businessObject.Unsubscribe; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.UpdateProfile.ToString()] = businessObject.UpdateProfile; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ForwardMessage.ToString()] = businessObject.ForwardMessage; 
                // Convert.ToByte on a MessageOptions value succeeds only when its underlying
                // number lies from 0 to 255. For example, 256 or -1 throws OverflowException,
                // which surfaces as the wrapped Insert error. The same holds for every
                // Convert.ToByte column below.
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Importance.ToString()] = Convert.ToByte(businessObject.Importance); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Sensitivity.ToString()] = Convert.ToByte(businessObject.Sensitivity); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ViewType.ToString()] = Convert.ToByte(businessObject.ViewType); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.EmailCaptioning.ToString()] = businessObject.EmailCaptioning; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SenderAddressOption.ToString()] = Convert.ToByte(businessObject.SenderAddressOption); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SenderAddressOther.ToString()] = businessObject.SenderAddressOther; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.FromAddressOption.ToString()] = Convert.ToByte(businessObject.FromAddressOption); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.FromAddressOther.ToString()] = businessObject.FromAddressOther; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ReplyToOption.ToString()] = Convert.ToByte(businessObject.ReplyToOption); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ReplyToOther.ToString()] = businessObject.ReplyToOther; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.AddressField.ToString()] = businessObject.AddressField; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Encoding.ToString()] = Convert.ToByte(businessObject.Encoding); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.DeliveryReciept.ToString()] = Convert.ToByte(businessObject.DeliveryReciept); 
                // RequestReadReciept is written as it is, unlike DeliveryReciept above, which goes
                // through Convert.ToByte; it is read back as a Boolean.
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.RequestReadReciept.ToString()] = businessObject.RequestReadReciept; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SendRecieptOption.ToString()] = Convert.ToByte(businessObject.SendRecieptOption); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SendRecieptOther.ToString()] = businessObject.SendRecieptOther; 
                // Version is read back with Convert.ToInt32, so the stored value has to fit in 32
                // bits.
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Version.ToString()] = businessObject.Version; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.RSSDisplayStyle.ToString()] = Convert.ToByte(businessObject.RSSDisplayStyle); 
                // Sent, Processed, Good and Bad are read back as Double, while Read,
                // NotReadDeleted and Browsed are read as Int64. The column types must accept those
                // conversions.
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Sent.ToString()] = businessObject.Sent; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Processed.ToString()] = businessObject.Processed; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Good.ToString()] = businessObject.Good; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Bad.ToString()] = businessObject.Bad; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Read.ToString()] = businessObject.Read; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.NotReadDeleted.ToString()] = businessObject.NotReadDeleted; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Browsed.ToString()] = businessObject.Browsed; 
                
                // The row must be in dt.Rows before the base call, because InsertRow works on the
                // whole table.
                dt.Rows.Add(dr);

                // dt is passed by ref, so the finally block disposes whichever table dt refers to
                // after the call.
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
        public Boolean Update(E9ComposeBodyEmail businessObject)
        {
            DataTable dt = base.GetSchemaTable(_ObjectName);

            try
            {
                DataRow dr = dt.NewRow();
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ID.ToString()] = businessObject.ID; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.GroupID.ToString()] = businessObject.GroupID; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.TemplateID.ToString()] = businessObject.TemplateID; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.TemplateSize.ToString()] = businessObject.TemplateSize; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.EmbedTemplate.ToString()] = businessObject.EmbedTemplate; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.FromEmailCaption.ToString()] = businessObject.FromEmailCaption; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Subject.ToString()] = businessObject.Subject; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Body.ToString()] = businessObject.Body; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.PlainTextBody.ToString()] = businessObject.PlainTextBody; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationRequired.ToString()] = businessObject.SalutationRequired; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationTitle.ToString()] = businessObject.SalutationTitle; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationName.ToString()] = businessObject.SalutationName; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationAltText.ToString()] = businessObject.SalutationAltText; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationStyle.ToString()] = businessObject.SalutationStyle; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Unsubscribe.ToString()] = businessObject.Unsubscribe; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.UpdateProfile.ToString()] = businessObject.UpdateProfile; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ForwardMessage.ToString()] = businessObject.ForwardMessage; 
                // The same Convert.ToByte range rule as in Insert applies: a MessageOptions value
                // outside 0 to 255 throws and surfaces as the wrapped Update error.
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Importance.ToString()] = Convert.ToByte(businessObject.Importance); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Sensitivity.ToString()] = Convert.ToByte(businessObject.Sensitivity); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ViewType.ToString()] = Convert.ToByte(businessObject.ViewType); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.EmailCaptioning.ToString()] = businessObject.EmailCaptioning; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SenderAddressOption.ToString()] = Convert.ToByte(businessObject.SenderAddressOption); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SenderAddressOther.ToString()] = businessObject.SenderAddressOther; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.FromAddressOption.ToString()] = Convert.ToByte(businessObject.FromAddressOption); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.FromAddressOther.ToString()] = businessObject.FromAddressOther; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ReplyToOption.ToString()] = Convert.ToByte(businessObject.ReplyToOption); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ReplyToOther.ToString()] = businessObject.ReplyToOther; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.AddressField.ToString()] = businessObject.AddressField; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Encoding.ToString()] = Convert.ToByte(businessObject.Encoding); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.DeliveryReciept.ToString()] = Convert.ToByte(businessObject.DeliveryReciept); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.RequestReadReciept.ToString()] = businessObject.RequestReadReciept; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SendRecieptOption.ToString()] = Convert.ToByte(businessObject.SendRecieptOption); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SendRecieptOther.ToString()] = businessObject.SendRecieptOther; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Version.ToString()] = businessObject.Version; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.RSSDisplayStyle.ToString()] = Convert.ToByte(businessObject.RSSDisplayStyle); 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Sent.ToString()] = businessObject.Sent; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Processed.ToString()] = businessObject.Processed; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Good.ToString()] = businessObject.Good; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Bad.ToString()] = businessObject.Bad; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Read.ToString()] = businessObject.Read; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.NotReadDeleted.ToString()] = businessObject.NotReadDeleted; 
                dr[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Browsed.ToString()] = businessObject.Browsed; 
                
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
        public E9ComposeBodyEmail SelectByPrimaryKey(E9ComposeBodyEmailKeys keys)
        {
            DataView dv = base.GetByKeys(_ObjectName, keys.ID);

            try
            {
                // With Count 0 the result is null rather than an empty object, so callers must
                // check for null.
                if (dv.Count > 0)
                {
                    E9ComposeBodyEmail businessObject = new E9ComposeBodyEmail();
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
        public List<E9ComposeBodyEmail> SelectAll()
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
        public List<E9ComposeBodyEmail> SelectByField(string fieldName, object value)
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
        /// Deletes by the ID column only, naming it through E9ComposeBodyEmailFields.ID, and
        /// returns DeleteByKeys' result.
        /// </summary>
        public Boolean Delete(E9ComposeBodyEmailKeys keys)
        {
            try
            {
                return base.DeleteByKeys(_ObjectName, E9ComposeBodyEmail.E9ComposeBodyEmailFields.ID.ToString(), keys.ID);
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
        /// Fills every property from the row using four kinds of conversion. Convert.ToInt64
        /// handles the IDs and three counters. Convert.ToString handles the text columns and turns
        /// DBNull into an empty string. Convert.ToBoolean handles the flags. Convert.ToByte
        /// followed by a cast handles the MessageOptions columns. A DBNull in any non-text column
        /// makes Convert throw InvalidCastException, which the public callers wrap.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9ComposeBodyEmail businessObject, DataRowView row)
        {
                businessObject.ID = Convert.ToInt64(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ID.ToString()]); 
                businessObject.GroupID = Convert.ToInt64(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.GroupID.ToString()]); 
                // TemplateID and TemplateSize are read as strings, while ID and GroupID above are
                // read as Int64.
                businessObject.TemplateID = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.TemplateID.ToString()]); 
                businessObject.TemplateSize = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.TemplateSize.ToString()]); 
                businessObject.EmbedTemplate = Convert.ToBoolean(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.EmbedTemplate.ToString()]); 
                businessObject.FromEmailCaption = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.FromEmailCaption.ToString()]); 
                businessObject.Subject = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Subject.ToString()]); 
                businessObject.Body = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Body.ToString()]); 
                businessObject.PlainTextBody = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.PlainTextBody.ToString()]); 
                businessObject.SalutationRequired = Convert.ToBoolean(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationRequired.ToString()]); 
                businessObject.SalutationTitle = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationTitle.ToString()]); 
                businessObject.SalutationName = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationName.ToString()]); 
                businessObject.SalutationAltText = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationAltText.ToString()]); 
                businessObject.SalutationStyle = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SalutationStyle.ToString()]); 
                businessObject.Unsubscribe = Convert.ToBoolean(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Unsubscribe.ToString()]); 
                businessObject.UpdateProfile = Convert.ToBoolean(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.UpdateProfile.ToString()]); 
                businessObject.ForwardMessage = Convert.ToBoolean(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ForwardMessage.ToString()]); 
                // The cast from byte does not check that the value is a defined member. For
                // example, a stored 7 with no member equal to 7 still becomes that number typed as
                // MessageOptions.Importance, and the same holds for the casts below.
                businessObject.Importance = (MessageOptions.Importance)Convert.ToByte(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Importance.ToString()]); 
                businessObject.Sensitivity = (MessageOptions.Sensitivity)Convert.ToByte(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Sensitivity.ToString()]); 
                businessObject.ViewType = (MessageOptions.MessageBodyType)Convert.ToByte(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ViewType.ToString()]); 
                businessObject.EmailCaptioning = Convert.ToBoolean(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.EmailCaptioning.ToString()]); 
                businessObject.SenderAddressOption = (MessageOptions.SenderAddressOptions)Convert.ToByte(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SenderAddressOption.ToString()]); 
                businessObject.SenderAddressOther = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SenderAddressOther.ToString()]); 
                businessObject.FromAddressOption = (MessageOptions.FromAddressOptions)Convert.ToByte(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.FromAddressOption.ToString()]); 
                businessObject.FromAddressOther = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.FromAddressOther.ToString()]); 
                businessObject.ReplyToOption = (MessageOptions.ReplyAddressOptions)Convert.ToByte(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ReplyToOption.ToString()]); 
                businessObject.ReplyToOther = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.ReplyToOther.ToString()]); 
                businessObject.AddressField = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.AddressField.ToString()]); 
                businessObject.Encoding = (MessageOptions.Encodings)Convert.ToByte(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Encoding.ToString()]); 
                businessObject.DeliveryReciept = (MessageOptions.DeliveryReciepts)Convert.ToByte(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.DeliveryReciept.ToString()]); 
                businessObject.RequestReadReciept = Convert.ToBoolean(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.RequestReadReciept.ToString()]); 
                businessObject.SendRecieptOption = (MessageOptions.RecieptAddressOptions)Convert.ToByte(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SendRecieptOption.ToString()]); 
                businessObject.SendRecieptOther = Convert.ToString(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.SendRecieptOther.ToString()]); 
                // Version is read with Convert.ToInt32, not Int64 like the ID columns.
                businessObject.Version = Convert.ToInt32(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Version.ToString()]); 
                businessObject.RSSDisplayStyle = (MessageOptions.RSSDisplayStyle)Convert.ToByte(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.RSSDisplayStyle.ToString()]); 
                // Sent through Bad are read as Double, so whole-number counts come back as
                // floating-point values, such as 42 becoming 42.0.
                businessObject.Sent = Convert.ToDouble(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Sent.ToString()]); 
                businessObject.Processed = Convert.ToDouble(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Processed.ToString()]); 
                businessObject.Good = Convert.ToDouble(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Good.ToString()]); 
                businessObject.Bad = Convert.ToDouble(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Bad.ToString()]); 
                // Read, NotReadDeleted and Browsed switch back to Int64, unlike the four counters
                // above them.
                businessObject.Read = Convert.ToInt64(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Read.ToString()]); 
                businessObject.NotReadDeleted = Convert.ToInt64(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.NotReadDeleted.ToString()]); 
                businessObject.Browsed = Convert.ToInt64(row[E9ComposeBodyEmail.E9ComposeBodyEmailFields.Browsed.ToString()]); 
        }

        /// <summary>
        /// Builds one new object per row in view order, from dv[0] to dv[Count - 1].
        /// </summary>
        internal List<E9ComposeBodyEmail> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9ComposeBodyEmail> E9ComposeBodyEmails = new List<E9ComposeBodyEmail>();
            // For Count 0 the loop does not run and an empty list is returned, never null.
            for (int i = 0; i < dv.Count; i++)
            {
                E9ComposeBodyEmail businessObject = new E9ComposeBodyEmail();
                this.PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                E9ComposeBodyEmails.Add(businessObject);
            }
            return E9ComposeBodyEmails;
        }
        #endregion
    }
}
