/*
 * Stores and reads rows of the E9NonProcessedEmails table, whose objects carry campaign, attempt,
 * collection and data-source IDs, two values kept encrypted, name and address text, and a
 * byte-coded Type. Data1 and Data2 pass through Cryptography.Encrypt on every write and through
 * Cryptography.Decrypt when rows are mapped back. Filters on those two columns encrypt the search
 * value first, so callers work in plaintext. Insert and Update fill one row of a DataLayerBase
 * schema table, the select methods map each DataView row through
 * PopulateBusinessObjectFromDataView, and every public method rethrows failures as a new Exception
 * tagged with the table and method name.
 */
namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Common;
    using Common.Enums;

    internal class E9NonProcessedEmailsSql : DataLayerBase
    {
        /// <summary>
        /// Table name passed to every DataLayerBase call; it is set once in the constructor.
        /// </summary>
        private string _ObjectName;

        public E9NonProcessedEmailsSql()
        {
            _ObjectName = "E9NonProcessedEmails";
        }
        /// <summary>
        /// Always returns true or throws. ID goes in as 0, and the object's ID is replaced by
        /// InsertRow's return value. The text fields are copied as they are; Data1 and Data2 are
        /// the only encrypted columns.
        /// </summary>
        public bool Insert(E9NonProcessedEmails businessObject)
        {
            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow row = newTable.NewRow();
                row["ID"] = 0;
                row["CampaignID"] = businessObject.CampaignID;
                row["AttemptID"] = businessObject.AttemptID;
                row["CollectionID"] = businessObject.CollectionID;
                row["DataSourceID"] = businessObject.DataSourceID;
                // Encrypted here and decrypted in PopulateBusinessObjectFromDataView; anything
                // that reads this column without that step sees the encrypted text.
                row["Data1"] = Cryptography.Encrypt(businessObject.Data1);
                row["Data2"] = Cryptography.Encrypt(businessObject.Data2);
                row["Title"] = businessObject.Title;
                row["FirstName"] = businessObject.FirstName;
                row["LastName"] = businessObject.LastName;
                row["Address1"] = businessObject.Address1;
                row["Address2"] = businessObject.Address2;
                row["City"] = businessObject.City;
                row["State"] = businessObject.State;
                row["ZipCode"] = businessObject.ZipCode;
                row["Country"] = businessObject.Country;
                // Convert.ToByte on the enum stores its underlying number. For example, a Type
                // whose value is 2 is saved as byte 2 and read back as (NonProcessedEmailType)2. A
                // value outside 0 to 255 throws OverflowException, which the catch wraps.
                row["Type"] = Convert.ToByte(businessObject.Type);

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
        /// Rewrites every column of the record matching the object's ID and re-encrypts Data1 and
        /// Data2 from their current plaintext; UpdateRow's bool is returned unchanged.
        /// </summary>
        public bool Update(E9NonProcessedEmails businessObject)
        {
            DataTable newTable = GetSchemaTable(_ObjectName);
            try
            {
                DataRow row = newTable.NewRow();
                row["ID"] = businessObject.ID;
                row["CampaignID"] = businessObject.CampaignID;
                row["AttemptID"] = businessObject.AttemptID;
                row["CollectionID"] = businessObject.CollectionID;
                row["DataSourceID"] = businessObject.DataSourceID;
                row["Data1"] = Cryptography.Encrypt(businessObject.Data1);
                row["Data2"] = Cryptography.Encrypt(businessObject.Data2);
                row["Title"] = businessObject.Title;
                row["FirstName"] = businessObject.FirstName;
                row["LastName"] = businessObject.LastName;
                row["Address1"] = businessObject.Address1;
                row["Address2"] = businessObject.Address2;
                row["City"] = businessObject.City;
                row["State"] = businessObject.State;
                row["ZipCode"] = businessObject.ZipCode;
                row["Country"] = businessObject.Country;
                row["Type"] = Convert.ToByte(businessObject.Type);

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
        /// Returns null when nothing matches keys.ID; otherwise it maps the first row only, with
        /// Data1 and Data2 already decrypted.
        /// </summary>
        public E9NonProcessedEmails SelectByPrimaryKey(E9NonProcessedEmailsKeys keys)
        {
            DataView dvData = this.GetByKeys(_ObjectName, keys.ID);
            try
            {
                if (dvData.Count > 0)
                {
                    E9NonProcessedEmails businessObject = new E9NonProcessedEmails();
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
        /// <summary>
        /// Reads the whole table through GetAll's DefaultView and decrypts Data1 and Data2 for
        /// every row, so the work grows with the table's size.
        /// </summary>
        public List<E9NonProcessedEmails> SelectAll()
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
        /// Callers pass plaintext. For Data1 or Data2 the value is converted with ToString and
        /// encrypted the same way Insert stores it, so the filter is given in the stored form;
        /// other columns use the value unchanged.
        /// </summary>
        public List<E9NonProcessedEmails> SelectByField(string fieldName, object value)
        {
            // This step runs before the try, so a null value for Data1 or Data2 raises
            // NullReferenceException directly instead of the wrapped SelectByField exception.
            if (fieldName == E9NonProcessedEmails.E9NonProcessedEmailsFields.Data1.ToString() || fieldName == E9NonProcessedEmails.E9NonProcessedEmailsFields.Data2.ToString())
                value = Cryptography.Encrypt(value.ToString());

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
        /// Deletes by ID only; failures carry the tag DeleteByKey.
        /// </summary>
        public bool Delete(E9NonProcessedEmailsKeys keys)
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

        /// <summary>
        /// Uses the same plaintext-to-encrypted conversion as SelectByField, but inside the try, so
        /// a null value for Data1 or Data2 surfaces as the wrapped DeleteByField exception.
        /// </summary>
        public bool DeleteByField(string fieldName, object value)
        {
            try
            {
                if (fieldName == E9NonProcessedEmails.E9NonProcessedEmailsFields.Data1.ToString() || fieldName == E9NonProcessedEmails.E9NonProcessedEmailsFields.Data2.ToString())
                    value = Cryptography.Encrypt(value.ToString());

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
        /// The integer IDs and Type are read without DBNull checks and throw InvalidCastException
        /// on a null column. Data2 and the name and address fields are set only when the column is
        /// non-null, so a null there leaves the property at whatever the new object already held.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9NonProcessedEmails businessObject, DataRowView row)
        {
            businessObject.ID = Convert.ToInt64(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.ID.ToString()]);
            businessObject.CampaignID = Convert.ToInt64(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.CampaignID.ToString()]);
            businessObject.AttemptID = Convert.ToInt64(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.AttemptID.ToString()]);
            businessObject.CollectionID = Convert.ToInt64(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.CollectionID.ToString()]);
            businessObject.DataSourceID = Convert.ToInt64(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.DataSourceID.ToString()]);
            // Data1 has no DBNull check: a null column becomes an empty string through
            // Convert.ToString before it is passed to Decrypt.
            businessObject.Data1 = Cryptography.Decrypt(Convert.ToString(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.Data1.ToString()]));
            if (row[E9NonProcessedEmails.E9NonProcessedEmailsFields.Data2.ToString()] != DBNull.Value)
                businessObject.Data2 = Cryptography.Decrypt(Convert.ToString(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.Data2.ToString()]));
            if (row[E9NonProcessedEmails.E9NonProcessedEmailsFields.Title.ToString()] != DBNull.Value)
            {
                businessObject.Title = Convert.ToString(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.Title.ToString()]);
            }
            if (row[E9NonProcessedEmails.E9NonProcessedEmailsFields.FirstName.ToString()] != DBNull.Value)
            {
                businessObject.FirstName = Convert.ToString(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.FirstName.ToString()]);
            }
            if (row[E9NonProcessedEmails.E9NonProcessedEmailsFields.LastName.ToString()] != DBNull.Value)
            {
                businessObject.LastName = Convert.ToString(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.LastName.ToString()]);
            }
            if (row[E9NonProcessedEmails.E9NonProcessedEmailsFields.Address1.ToString()] != DBNull.Value)
            {
                businessObject.Address1 = Convert.ToString(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.Address1.ToString()]);
            }
            if (row[E9NonProcessedEmails.E9NonProcessedEmailsFields.Address2.ToString()] != DBNull.Value)
            {
                businessObject.Address2 = Convert.ToString(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.Address2.ToString()]);
            }
            if (row[E9NonProcessedEmails.E9NonProcessedEmailsFields.City.ToString()] != DBNull.Value)
            {
                businessObject.City = Convert.ToString(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.City.ToString()]);
            }
            if (row[E9NonProcessedEmails.E9NonProcessedEmailsFields.State.ToString()] != DBNull.Value)
            {
                businessObject.State = Convert.ToString(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.State.ToString()]);
            }
            if (row[E9NonProcessedEmails.E9NonProcessedEmailsFields.ZipCode.ToString()] != DBNull.Value)
            {
                businessObject.ZipCode = Convert.ToString(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.ZipCode.ToString()]);
            }
            if (row[E9NonProcessedEmails.E9NonProcessedEmailsFields.Country.ToString()] != DBNull.Value)
            {
                businessObject.Country = Convert.ToString(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.Country.ToString()]);
            }
            // Reverses the byte conversion done in Insert and Update; the cast does not check that
            // the number is a defined NonProcessedEmailType member.
            businessObject.Type = (NonProcessedEmailType)Convert.ToByte(row[E9NonProcessedEmails.E9NonProcessedEmailsFields.Type.ToString()]);
        }

        /// <summary>
        /// Builds one new object per row, in view order; zero rows give an empty list.
        /// </summary>
        internal List<E9NonProcessedEmails> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9NonProcessedEmails> collection = new List<E9NonProcessedEmails>();
            for (int i = 0; i < dv.Count; i++)
            {
                E9NonProcessedEmails businessObject = new E9NonProcessedEmails();
                PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                collection.Add(businessObject);
            }
            return collection;
        }
    }
}
