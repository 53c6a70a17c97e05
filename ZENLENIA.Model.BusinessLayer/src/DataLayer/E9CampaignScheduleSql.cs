/*
 * Maps E9CampaignSchedule objects to and from rows of the table named by _ObjectName, using the
 * DataLayerBase helpers for schema, insert, update, lookup and delete. A write builds one row in a
 * schema-shaped DataTable, copies every business property into it, and hands the table to
 * InsertRow or UpdateRow. A read fetches a DataView and turns each row into a new object through
 * PopulateBusinessObjectFromDataView. Each public method wraps any failure inside its try block in
 * an Exception whose message names the object and the method, keeping the original as
 * InnerException.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Common;
using Common.Enums;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    class E9CampaignScheduleSql : DataLayerBase
    {
        /// <summary>
        /// Table name passed to every base-class call; set once in the constructor and also used as
        /// the prefix of every error message, e.g. "E9CampaignSchedule::Insert::Error occured."
        /// </summary>
        private string _ObjectName;
        public E9CampaignScheduleSql()
            : base()
        {
            _ObjectName = "E9CampaignSchedule";
        }
        //---------------------------------------------------------------------------------------
        public bool Insert(E9CampaignSchedule businessObject)
        {
            // The schema table is fetched before the try block, so a failure here propagates
            // unwrapped and the finally block does not run.
            DataTable dt = GetSchemaTable(_ObjectName);
            try
            {
                DataRow drNew = dt.NewRow();
                drNew["ID"] = 0; //Specify 0 so that DBMS allocates automatically

drNew["CampaignID"] =businessObject.CampaignID;
drNew["AttemptID"] =businessObject.AttemptID;
drNew["MessageID"] =businessObject.MessageID;
drNew["StartDate"] =businessObject.StartDate;
drNew["ActualStartDate"] =businessObject.ActualStartDate;
// Status is stored as one byte; Convert.ToByte takes the enum's underlying value, so a Status
// whose value is 3 is written as 3, and a value outside 0 to 255 throws OverflowException, which
// the catch below wraps.
drNew["Status"] =Convert.ToByte(businessObject.Status);

                dt.Rows.Add(drNew);

                // The value InsertRow returns is written back into businessObject.ID, so after a
                // successful call the caller's object carries the key the database allocated
                // instead of 0.
                businessObject.ID = InsertRow(ref dt);
                return true;
            }
            catch (Exception err)
            {
                throw new Exception(_ObjectName + "::Insert::Error occured.", err);
            }
            finally
            {
                // Disposes the temporary table whether InsertRow succeeded or threw.
                dt.Dispose();
            }
        }
        //---------------------------------------------------------------------------------------
        public bool Update(E9CampaignSchedule businessObject)
        {
            DataTable dt = GetSchemaTable(_ObjectName);
            try
            {
                DataRow drNew = dt.NewRow();
                // Unlike Insert, the existing ID is written so UpdateRow can find the row; every
                // other column is overwritten with the object's current values, not only the ones
                // that changed.
                drNew["ID"] = businessObject.ID; //Specify primary key

drNew["CampaignID"] =businessObject.CampaignID;
drNew["AttemptID"] =businessObject.AttemptID;
drNew["MessageID"] =businessObject.MessageID;
drNew["StartDate"] =businessObject.StartDate;
drNew["ActualStartDate"] =businessObject.ActualStartDate;
drNew["Status"] =Convert.ToByte(businessObject.Status);

                dt.Rows.Add(drNew);

                // The result of UpdateRow is passed back as is; this method adds no check of its
                // own on it.
                return UpdateRow(ref dt);
            }
            catch (Exception err)
            {
                throw new Exception(_ObjectName + "::Update::Error occured.", err);
            }
            finally
            {
                dt.Dispose();
            }
        }
        //---------------------------------------------------------------------------------------
        public E9CampaignSchedule SelectByPrimaryKey(E9CampaignScheduleKeys  keys)
        {
            DataView dv = GetByKeys(_ObjectName, keys.ID);

            try
            {
                // No matching row yields null rather than an exception; if several rows match,
                // only the first in view order is used.
                if (dv.Count > 0)
                {
                    E9CampaignSchedule businessObject = new E9CampaignSchedule();
                    PopulateBusinessObjectFromDataView(businessObject, dv[0]);
                    return businessObject;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception err)
            {
                throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", err);
            }
            finally
            {
            }
        }
        //---------------------------------------------------------------------------------------
        public List<E9CampaignSchedule> SelectAll()
        {
            // An empty table gives an empty list, because PopulateObjectsFromDataView returns its
            // new list even when the view has no rows.
            DataView dv = GetAll(_ObjectName).DefaultView;
            try
            {
                return PopulateObjectsFromDataView(dv);
            }
            catch (Exception err)
            {
                throw new Exception(_ObjectName + "::SelectAll::Error occured.", err);
            }
            finally
            {
                dv.Dispose();
            }
        }
        //---------------------------------------------------------------------------------------
        public List<E9CampaignSchedule> SelectByField(string fieldName, object value)
        {
            // fieldName is handed to GetByKeys unchanged as the column to match against value.
            DataView dv = GetByKeys(_ObjectName, fieldName, value);
            try
            {
                return PopulateObjectsFromDataView(dv);
            }
            catch (Exception err)
            {
                throw new Exception(_ObjectName + "::SelectByField::Error occured.", err);
            }
            finally
            {
                dv.Dispose();
            }
        }
        //---------------------------------------------------------------------------------------
        public bool Delete(E9CampaignScheduleKeys keys)
        {
            try
            {
                // Deletes by the fixed ID column with the key object's ID; the bool comes straight
                // from DeleteByKeys.
                return DeleteByKeys(_ObjectName, "ID", keys.ID);
            }
            catch (Exception err)
            {
                throw new Exception(_ObjectName + "::DeleteByKey::Error occured.", err);
            }
        }
        //---------------------------------------------------------------------------------------
        public bool DeleteByField(string fieldName, object value)
        {
            try
            {
                return DeleteByKeys(_ObjectName, fieldName, value);
            }
            catch (Exception err)
            {
                throw new Exception(_ObjectName + "::DeleteByField::Error occured.", err);
            }
        }
        //---------------------------------------------------------------------------------------
        internal void PopulateBusinessObjectFromDataView(E9CampaignSchedule businessObject, DataRowView row)
        {
            // Each column is looked up by the ToString of an E9CampaignScheduleFields member, e.g.
            // CampaignID becomes "CampaignID", matching the names Insert and Update write; a
            // DBNull in any column makes Convert throw InvalidCastException, which the calling
            // Select method wraps.
            businessObject.ID=Convert.ToInt64(row[E9CampaignSchedule.E9CampaignScheduleFields.ID.ToString()]);
businessObject.CampaignID=Convert.ToInt64(row[E9CampaignSchedule.E9CampaignScheduleFields.CampaignID.ToString()]);
businessObject.AttemptID=Convert.ToInt64(row[E9CampaignSchedule.E9CampaignScheduleFields.AttemptID.ToString()]);
businessObject.MessageID=Convert.ToInt64(row[E9CampaignSchedule.E9CampaignScheduleFields.MessageID.ToString()]);
businessObject.StartDate=Convert.ToDateTime(row[E9CampaignSchedule.E9CampaignScheduleFields.StartDate.ToString()]);
businessObject.ActualStartDate=Convert.ToDateTime(row[E9CampaignSchedule.E9CampaignScheduleFields.ActualStartDate.ToString()]);
// The stored byte is cast back to AutoCampaignStatus, the reverse of Convert.ToByte in Insert and
// Update; a byte with no named member still casts without error.
businessObject.Status=(AutoCampaignStatus)Convert.ToByte(row[E9CampaignSchedule.E9CampaignScheduleFields.Status.ToString()]);
// Cleared after every property has been assigned, so a just-loaded object reports IsModified as
// false.
businessObject.IsModified = false;
        }
        //---------------------------------------------------------------------------------------
        internal List<E9CampaignSchedule> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9CampaignSchedule> businessObjects = new List<E9CampaignSchedule>();
            // One new object per row, added in the view's order, so the list holds exactly
            // dv.Count items.
            for (int recordIndex = 0; recordIndex < dv.Count; recordIndex++)
            {
                E9CampaignSchedule businessObject = new E9CampaignSchedule();
                PopulateBusinessObjectFromDataView(businessObject, dv[recordIndex]);

                businessObjects.Add(businessObject);
            }
            return businessObjects;
        }
        //---------------------------------------------------------------------------------------
    }
}
