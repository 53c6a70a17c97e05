/*
 * Maps E9Campaigns objects to and from rows of the E9Campaigns table. Writes get an empty schema
 * table from GetSchemaTable, fill one new row from the object and hand it to InsertRow or
 * UpdateRow. Reads take a DataView from GetByKeys or GetAll and turn each row into a new object
 * through PopulateBusinessObjectFromDataView. Failures inside each method's try block are rethrown
 * as an Exception whose message names the table and the operation, with the original kept as the
 * inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    internal class E9CampaignsSql : DataLayerBase
    {
        /// <summary>
        /// Table name used in every query and as the prefix of error messages.
        /// </summary>
        string _ObjectName;

        #region Constructors
        public E9CampaignsSql()
        {
            _ObjectName = "E9Campaigns";
        }

        #endregion

        #region Public Methods
        public bool Insert(E9Campaigns businessObject)
        {

            DataTable schema = GetSchemaTable(_ObjectName);

            try
            {

                DataRow row = schema.NewRow();

                // A placeholder only: InsertRow never writes the ID column, so the database
                // assigns the key.
                row["ID"] = 0;
                row["GroupID"] = businessObject.GroupID;
                row["Name"] = businessObject.Name;
                row["Description"] = businessObject.Description;
                // Enums are stored as their byte value. Convert.ToByte throws OverflowException
                // for an underlying value above 255, which surfaces as a wrapped Insert error.
                row["Type"] = Convert.ToByte(businessObject.Type);
                row["Auto"] = businessObject.Auto;
                row["AutoRepeat"] = businessObject.AutoRepeat;
                row["AutoDurationType"] = Convert.ToByte(businessObject.AutoDurationType);
                row["AutoDurationValues"] = businessObject.AutoDurationValues;
                row["AutoReminder"] = businessObject.AutoReminder;
                row["AutoShowProgress"] = businessObject.AutoShowProgress;
                row["AutoStartDate"] = businessObject.AutoStartDate;
                row["AutoLastDate"] = businessObject.AutoLastDate;
                row["Status"] = Convert.ToByte(businessObject.Status);
                
                // On insert, both timestamps get the current local time, whatever the object
                // holds.
                row["UpdateDate"] = DateTime.Now;
                row["SubmitDate"] = DateTime.Now;
                
                // DeleteDate stays DBNull and is therefore left out of the INSERT.
                row["Deleted"] = businessObject.Deleted;

                schema.Rows.Add(row);

                // Receives the largest ID in the table after the insert, or 0 when no row was
                // inserted. True is returned either way.
                businessObject.ID = InsertRow(ref schema);

                
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::Insert::Error occured.", ex);
            }
            finally
            {
                // The schema table is disposed even when filling or inserting throws.
                schema.Dispose();
            }
        }

        public bool Update(E9Campaigns businessObject)
        {
            DataTable schema = GetSchemaTable(_ObjectName);

            try
            {

                DataRow row = schema.NewRow();

                // This value becomes the WHERE key; every other column is optional in the SET
                // list.
                row["ID"] = businessObject.ID;
                row["GroupID"] = businessObject.GroupID;
                row["Name"] = businessObject.Name;
                row["Description"] = businessObject.Description;
                row["Type"] = Convert.ToByte(businessObject.Type);
                row["Auto"] = businessObject.Auto;
                row["AutoRepeat"] = businessObject.AutoRepeat;
                row["AutoDurationType"] = Convert.ToByte(businessObject.AutoDurationType);
                row["AutoDurationValues"] = businessObject.AutoDurationValues;
                row["AutoReminder"] = businessObject.AutoReminder;
                row["AutoShowProgress"] = businessObject.AutoShowProgress;
                row["AutoStartDate"] = businessObject.AutoStartDate;
                row["AutoLastDate"] = businessObject.AutoLastDate;
                row["Status"] = Convert.ToByte(businessObject.Status);
                
                // If reading or storing UpdateDate throws, the current time is stored instead.
                try 
	            { 
		            row["UpdateDate"] = businessObject.UpdateDate;
	            }
	            catch 
	            {
                    row["UpdateDate"] = DateTime.Now;
	            }



                // SubmitDate and DeleteDate stay DBNull here, so UpdateRow leaves their stored
                // values unchanged.
                row["Deleted"] = businessObject.Deleted;

                schema.Rows.Add(row);

                // False when no row with this ID exists.
                return UpdateRow(ref schema);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::Update::Error occured.", ex);
            }
            finally
            {
                schema.Dispose();
            }
        }

        public E9Campaigns SelectByPrimaryKey(E9CampaignsKeys keys)
        {
            // This lookup runs outside the try block, so its errors reach the caller unwrapped.
            DataView dv = GetByKeys(_ObjectName, keys.ID);
            try
            {
                // Only the first matching row is mapped; null means no row has this ID.
                if (dv.Count > 0)
                {
                    E9Campaigns businessObject = new E9Campaigns();
                    PopulateBusinessObjectFromDataView(businessObject, dv[0]);
                    return businessObject;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", ex);
            }
            finally {}
        }

        /// <summary>
        /// Returns every row, including those flagged Deleted.
        /// </summary>
        public List<E9Campaigns> SelectAll()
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

        /// <summary>
        /// fieldName is placed into the SQL as a column name, and value is bound as a parameter. A
        /// value wrapped in single quotes is unquoted first.
        /// </summary>
        public List<E9Campaigns> SelectByField(string fieldName, object value)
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

        /// <summary>
        /// Removes the row itself rather than setting the Deleted flag; returns false when no row
        /// matched.
        /// </summary>
        public bool Delete(E9CampaignsKeys keys)
        {
            try
            {

                return DeleteByKeys(_ObjectName, "ID", keys.ID);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::DeleteByKey::Error occured.", ex);
            }
            finally {}
        }

        /// <summary>
        /// Removes every matching row; true if at least one was deleted.
        /// </summary>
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
            finally {}
        }

            
        #endregion
       
        
    
      

        #region Private Methods
        /// <summary>
        /// Column names come from the E9CampaignsFields member names, so each name must match a
        /// column exactly. Columns read without a DBNull check must hold values: Convert.ToInt64,
        /// ToByte, ToBoolean and ToDateTime throw InvalidCastException on DBNull.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(
            E9Campaigns businessObject, DataRowView row)
        {
            businessObject.ID = Convert.ToInt64(row[E9Campaigns.E9CampaignsFields.ID.ToString()]);
            // ToString turns a DBNull name into an empty string instead of failing.
            businessObject.Name = row[E9Campaigns.E9CampaignsFields.Name.ToString()].ToString();
            businessObject.GroupID = Convert.ToInt64(row[E9Campaigns.E9CampaignsFields.GroupID.ToString()]);

            // Nullable columns are checked first; a DBNull leaves the object's current value in
            // place.
            if(row[E9Campaigns.E9CampaignsFields.Description.ToString()] != DBNull.Value)
                businessObject.Description = row[E9Campaigns.E9CampaignsFields.Description.ToString()].ToString();
            
            // The byte is cast without a range check, so an unknown number gives an enum value
            // with no named member.
            businessObject.Type = (Common.Enums.CampaignType)Convert.ToByte(row[E9Campaigns.E9CampaignsFields.Type.ToString()]);
            businessObject.Auto = Convert.ToBoolean(row[E9Campaigns.E9CampaignsFields.Auto.ToString()]);
            businessObject.AutoRepeat = Convert.ToBoolean(row[E9Campaigns.E9CampaignsFields.AutoRepeat.ToString()]);
            businessObject.AutoDurationType = (Common.Enums.AutoCampaignDurationType)Convert.ToByte(row[E9Campaigns.E9CampaignsFields.AutoDurationType.ToString()]);
            businessObject.AutoDurationValues = row[E9Campaigns.E9CampaignsFields.AutoDurationValues.ToString()].ToString();
            businessObject.AutoReminder = Convert.ToBoolean(row[E9Campaigns.E9CampaignsFields.AutoReminder.ToString()]);
            businessObject.AutoShowProgress = Convert.ToBoolean(row[E9Campaigns.E9CampaignsFields.AutoShowProgress.ToString()]);

            if (row[E9Campaigns.E9CampaignsFields.AutoStartDate.ToString()] != DBNull.Value)
                businessObject.AutoStartDate = Convert.ToDateTime(row[E9Campaigns.E9CampaignsFields.AutoStartDate.ToString()]);

            if (row[E9Campaigns.E9CampaignsFields.AutoLastDate.ToString()] != DBNull.Value)
                businessObject.AutoLastDate = Convert.ToDateTime(row[E9Campaigns.E9CampaignsFields.AutoLastDate.ToString()]);

            businessObject.Status = (Common.Enums.CampaignStatus)Convert.ToByte(row[E9Campaigns.E9CampaignsFields.Status.ToString()]);
            businessObject.SubmitDate = Convert.ToDateTime(row[E9Campaigns.E9CampaignsFields.SubmitDate.ToString()]);
            
            if (row[E9Campaigns.E9CampaignsFields.UpdateDate.ToString()] != DBNull.Value)
                businessObject.UpdateDate = Convert.ToDateTime(row[E9Campaigns.E9CampaignsFields.UpdateDate.ToString()]);

            if (row[E9Campaigns.E9CampaignsFields.DeleteDate.ToString()] != DBNull.Value)
                businessObject.DeleteDate = Convert.ToDateTime(row[E9Campaigns.E9CampaignsFields.DeleteDate.ToString()]);            
            
            businessObject.Deleted = Convert.ToBoolean(row[E9Campaigns.E9CampaignsFields.Deleted.ToString()]);

        }
        /// <summary>
        /// Keeps the view's row order; an empty view gives an empty list.
        /// </summary>
        internal List<E9Campaigns> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9Campaigns> objList = new List<E9Campaigns>();
            for (int i = 0; i < dv.Count; i++)
            {
                E9Campaigns businessObject = new E9Campaigns();
                PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                objList.Add(businessObject);
            }
            return objList;
        }

        #endregion

       
        
    }


}
