/*
 * Maps the E9DataSources table to and from E9DataSources business objects on top of the
 * DataLayerBase helpers. Insert and Update build one row in a DataTable from GetSchemaTable, copy
 * every field into it (enums as bytes) and pass the table to InsertRow or UpdateRow. The select
 * methods get a DataView and turn each row into an object through
 * PopulateBusinessObjectFromDataView. Every public method wraps any exception in a new Exception
 * whose message starts with the object name and the method name, and disposes its table or view in
 * a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    internal class E9DataSourcesSql : DataLayerBase
    {
        /// <summary>
        /// Table name passed to every base-class helper; it is also the prefix of every wrapped
        /// error message.
        /// </summary>
        private string _ObjectName;

        #region --> Constructor <--
        /// <summary>
        /// Initializes a new instance of the <seealso cref="E9.Model.BusinessLayer.DataLayer.E9DataSourcesSql"/> class.
        /// </summary>         
        public E9DataSourcesSql()
            : base()
        {
            _ObjectName = "E9DataSources";
        }
        #endregion
            
        #region --> Insert <--
        #region --> Insert By object <--
        /// <summary>
        /// Inserts a database row.
        /// </summary>
        /// <param name="businessObject">An object of type <seealso cref="E9.Model.BusinessLayer.E9DataSources"/>.</param>
        /// <returns>Returns a value indicating whether an operation has resulted in database commit.</returns>
        public bool Insert(E9DataSources businessObject)
        {           
            DataTable dt = GetSchemaTable(_ObjectName);
            try
            {
                #region --> Insert DataRow <--     
                DataRow dr = dt.NewRow();
                // ID is set to 0 only to fill the column; the value InsertRow returns is written
                // back to businessObject.ID, so callers read the new key from the object after
                // Insert returns.
                dr["ID"] = 0;
                dr["GroupID"] = businessObject.GroupID;
                dr["Name"] = businessObject.Name;
                dr["Description"] = businessObject.Description;
                // Enums are stored as bytes; Convert.ToByte throws OverflowException for an
                // underlying value outside 0–255 (for example 300), which the catch below wraps.
                dr["Type"] = Convert.ToByte(businessObject.Type);
                dr["DataType"] = Convert.ToByte(businessObject.DataType);
                dr["DataFile"] = businessObject.DataFile;
                dr["UserName"] = businessObject.UserName;
                dr["Password"] = businessObject.Password;
                dr["Delimeter"] = businessObject.Delimeter;
                dr["DataFields"] = businessObject.DataFields;
                // When the value boxes to null, as a null Nullable does, the column gets
                // DBNull.Value, which the reader at 840 skips.
                dr["IsFirstRowHeader"] = (object)businessObject.IsFirstRowHeader ?? DBNull.Value;
                dr["RecordsFound"] = businessObject.RecordsFound;
                dr["ValidRecords"] = businessObject.ValidRecords;
                dr["Status"] = Convert.ToByte(businessObject.Status);
                // Insert stamps SubmitDate from the local clock, while Update stamps UpdateDate
                // instead; callers' date values for these columns are not used.
                dr["SubmitDate"] = DateTime.Now;
                dr["Deleted"] = businessObject.Deleted;
                // The row must be in dt.Rows before InsertRow, because the table passed by ref is
                // what carries it.
                dt.Rows.Add(dr);          
                businessObject.ID = InsertRow(ref dt); 
                // True is returned whenever no exception occurs; failures reach the caller only as
                // exceptions.
                return true;
                #endregion                  
            }
            catch(Exception ex)
            {
                // The original exception is kept as InnerException, with the table and method
                // named in the message.
                throw new Exception(_ObjectName + "::Insert::Error occured.", ex);
            }
            finally
            {
                // Runs on success and on failure, so the schema table is always released.
                dt.Dispose();
            }
        }
        #endregion
        #endregion


		#region --> Update <--
		#region --> Update By Object <--
        /// <summary>
        /// Updates an existing database row.
        /// </summary>
        /// <param name="businessObject">An object of type <seealso cref="E9.Model.BusinessLayer.E9DataSources"/>.</param>
        /// <returns>Returns a value indicating whether an operation has resulted in database commit.</returns>
        public bool Update(E9DataSources businessObject)
        {
            DataTable dt = GetSchemaTable(_ObjectName);
            try
            {
                #region -- Insert in a DataTable --
                // Update does not load the stored row; it builds a fresh row from the business
                // object, so every column listed here is overwritten with the object's current
                // values.
                DataRow dr = dt.NewRow();
                // The existing ID goes into the row so UpdateRow receives the key together with
                // the new values.
                dr["ID"] = businessObject.ID;
                dr["GroupID"] = businessObject.GroupID;
                dr["Name"] = businessObject.Name;
                dr["Description"] = businessObject.Description;
                dr["Type"] = Convert.ToByte(businessObject.Type);
                dr["DataType"] = Convert.ToByte(businessObject.DataType);
                dr["DataFile"] = businessObject.DataFile;
                dr["UserName"] = businessObject.UserName;
                dr["Password"] = businessObject.Password;
                dr["Delimeter"] = businessObject.Delimeter;
                dr["DataFields"] = businessObject.DataFields;
                dr["IsFirstRowHeader"] = (object)businessObject.IsFirstRowHeader ?? DBNull.Value;
                dr["RecordsFound"] = businessObject.RecordsFound;
                dr["ValidRecords"] = businessObject.ValidRecords;
                dr["Status"] = Convert.ToByte(businessObject.Status);
                // SubmitDate and DeleteDate are not set in this row; only UpdateDate is stamped
                // here.
                dr["UpdateDate"] = DateTime.Now;
                dr["Deleted"] = businessObject.Deleted;
                dt.Rows.Add(dr);  
                // Unlike Insert, the result of UpdateRow is returned as is.
                return UpdateRow(ref dt);
                #endregion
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
		#endregion	
		#endregion
            
		#region --> Select <--
        #region --> Select By Keys <--
        /// <summary>
        /// Selects a <seealso cref="E9.Model.BusinessLayer.E9DataSources"/> object.
        /// </summary>
        /// <param name="keys">An object of type <seealso cref="E9.Model.BusinessLayer.E9DataSourcesKeys"/> that holds the keys of <seealso cref="E9.Model.BusinessLayer.E9DataSources"/> object.</param>
        /// <returns>Returns a object of type <seealso cref="E9.Model.BusinessLayer.E9DataSources"/>.</returns>
        public E9DataSources SelectByPrimaryKey(E9DataSourcesKeys keys)
        {     
            // Looks the row up by the ID from the keys object alone.
            DataView dvData = GetByKeys(_ObjectName, keys.ID);          
            try
            {
                // An empty view returns null, so callers must check for null; if more than one row
                // came back, only the first is used.
                if(dvData.Count > 0){
                    E9DataSources businessObject = new E9DataSources();
                    PopulateBusinessObjectFromDataView(businessObject, dvData[0]);
                    return businessObject;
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
                // The view is disposed whether a row was found or not.
                dvData.Dispose();
            }
        }
        #endregion
       
        #region --> SelectAll <--
        /// <summary>
        /// Selects all <seealso cref="E9.Model.BusinessLayer.E9DataSources"/> object.
        /// </summary>
        /// <returns>Returns a filled list of <seealso cref="E9.Model.BusinessLayer.E9DataSources"/>.</returns>
        public List<E9DataSources> SelectAll()
        {         
            // GetAll returns a table and its DefaultView is read, so rows come in that view's
            // order.
            DataView dvData = GetAll(_ObjectName).DefaultView;
       
            try
            {
                return PopulateObjectsFromDataView(dvData);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectAll::Error occured.", ex);
            }
            finally
            {
                dvData.Dispose();
            }
        }
        #endregion
               
        #region --> SelectByField <--
        /// <summary>
        /// Selects all <seealso cref="E9.Model.BusinessLayer.E9DataSources"/> object by field names and field values.
        /// </summary>
        /// <param name="fieldName">The table field name.</param>
        /// <param name="value">The value of the filed.</param>        
        /// <returns>A collection of <seealso cref="E9.Model.BusinessLayer.E9DataSources"/>.</returns>         
        public List<E9DataSources> SelectByField(string fieldName, object value)
        {

            // The field name and value go straight to GetByKeys; the factory passes an enum name
            // here, so it matches a column name.
            DataView dvData = GetByKeys(_ObjectName, fieldName, value);            
            try
            {
                // No match gives an empty list, not null.
                return PopulateObjectsFromDataView(dvData);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectByField::Error occured.", ex);
            }
            finally
            {                                
                dvData.Dispose();
            }
        }        
        #endregion
		#endregion

        #region --> Delete <--        
        #region --> Delete By Keys <--
        /// <summary>
        /// Deletes a <seealso cref="E9.Model.BusinessLayer.E9DataSources"/> object.
        /// </summary>
        /// <param name="keys">An object of type <seealso cref="E9.Model.BusinessLayer.E9DataSourcesKeys"/> that holds the keys of <seealso cref="E9.Model.BusinessLayer.E9DataSources"/> object.</param>
        /// <returns>Returns a value indicating whether an operation has resulted in database commit.</returns>
        public bool Delete(E9DataSourcesKeys keys)
        {
            try
            {
                // Deletes by the fixed column name "ID" with the key's value.
                return DeleteByKeys(_ObjectName, "ID", keys.ID);
            }
            catch (Exception ex)
            {
                // The message says DeleteByKey although the method is Delete; searching logs needs
                // that text.
                throw new Exception(_ObjectName + "::DeleteByKey::Error occured.", ex);
            }
            finally
            {
            }
        }
        #endregion

        #region --> Delete By Field <--
        /// <summary>
        /// Deletes a <seealso cref="E9.Model.BusinessLayer.E9DataSources"/> object.
        /// </summary>
        /// <param name="fieldName">The field name of the <seealso cref="E9.Model.BusinessLayer.E9DataSources"/> object.</param>
        /// <param name="value">The field value of the <seealso cref="E9.Model.BusinessLayer.E9DataSources"/> object.</param>        
        /// <returns>Returns a value indicating whether an operation has resulted in database commit.</returns>
        public bool DeleteByField(string fieldName, object value)
        {            
            try
            {
                // Any column name given here is used as the delete filter, so one call can target
                // every row sharing that value.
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
        #endregion


		#region --> Private Methods <--
		#region --> PopulateBusinessObjectFromDataView <--
        /// <summary>
        /// Populates an instance of <seealso cref="E9.Model.BusinessLayer.E9DataSources"/> object
        /// with data from a data row.
        /// </summary>
        /// <param name="businessObject">The <seealso cref="E9.Model.BusinessLayer.E9DataSources"/> object.</param>
        /// <param name="row">The DataRowView that will be populated from.</param>
        internal void PopulateBusinessObjectFromDataView(E9DataSources businessObject, System.Data.DataRowView row)
        {
            // Columns are looked up by the enum member's name, so each E9DataSourcesFields name
            // must equal a column name in the view.
            businessObject.ID = Convert.ToInt64(row[E9DataSources.E9DataSourcesFields.ID.ToString()]);
            businessObject.GroupID = Convert.ToInt64(row[E9DataSources.E9DataSourcesFields.GroupID.ToString()]);
            // Name has no DBNull check; Convert.ToString turns DBNull.Value into an empty string.
            businessObject.Name = Convert.ToString(row[E9DataSources.E9DataSourcesFields.Name.ToString()]);
            // For nullable columns a DBNull value leaves the property untouched, so it keeps
            // whatever the new object already held.
            if (!(row[E9DataSources.E9DataSourcesFields.Description.ToString()] == DBNull.Value))
            {
                businessObject.Description = Convert.ToString(row[E9DataSources.E9DataSourcesFields.Description.ToString()]);
            }
            // The stored byte is cast straight to the enum; a byte with no matching member still
            // yields an enum holding that number.
            businessObject.Type = (Common.Enums.DataSourceType)Convert.ToByte(row[E9DataSources.E9DataSourcesFields.Type.ToString()]);
            businessObject.DataType = (Common.Enums.DataSourceDataType)Convert.ToByte(row[E9DataSources.E9DataSourcesFields.DataType.ToString()]);
            if (!(row[E9DataSources.E9DataSourcesFields.DataFile.ToString()] == DBNull.Value))
            {
                businessObject.DataFile = Convert.ToString(row[E9DataSources.E9DataSourcesFields.DataFile.ToString()]);
            }
            if (!(row[E9DataSources.E9DataSourcesFields.UserName.ToString()] == DBNull.Value))
            {
                businessObject.UserName = Convert.ToString(row[E9DataSources.E9DataSourcesFields.UserName.ToString()]);
            }
            if (!(row[E9DataSources.E9DataSourcesFields.Password.ToString()] == DBNull.Value))
            {
                businessObject.Password = Convert.ToString(row[E9DataSources.E9DataSourcesFields.Password.ToString()]);
            }
            if (!(row[E9DataSources.E9DataSourcesFields.Delimeter.ToString()] == DBNull.Value))
            {
                // If the column holds a string it must be exactly one character: "," gives ','; a
                // longer string makes Convert.ToChar throw FormatException.
                businessObject.Delimeter = Convert.ToChar(row[E9DataSources.E9DataSourcesFields.Delimeter.ToString()]);
            }
            if (!(row[E9DataSources.E9DataSourcesFields.DataFields.ToString()] == DBNull.Value))
            {
                businessObject.DataFields = Convert.ToString(row[E9DataSources.E9DataSourcesFields.DataFields.ToString()]);
            }
            if (!(row[E9DataSources.E9DataSourcesFields.IsFirstRowHeader.ToString()] == DBNull.Value))
            {
                businessObject.IsFirstRowHeader = Convert.ToBoolean(row[E9DataSources.E9DataSourcesFields.IsFirstRowHeader.ToString()]);
            }
            // RecordsFound, ValidRecords, Status, SubmitDate and Deleted are read without a DBNull
            // check; Convert.ToInt64, ToByte, ToDateTime or ToBoolean on DBNull.Value throws
            // InvalidCastException.
            businessObject.RecordsFound = Convert.ToInt64(row[E9DataSources.E9DataSourcesFields.RecordsFound.ToString()]);
            businessObject.ValidRecords = Convert.ToInt64(row[E9DataSources.E9DataSourcesFields.ValidRecords.ToString()]);
            businessObject.Status = (Common.Enums.DataSourceStatus)Convert.ToByte(row[E9DataSources.E9DataSourcesFields.Status.ToString()]);
            businessObject.SubmitDate = Convert.ToDateTime(row[E9DataSources.E9DataSourcesFields.SubmitDate.ToString()]);
            if (!(row[E9DataSources.E9DataSourcesFields.UpdateDate.ToString()] == DBNull.Value))
            {
                businessObject.UpdateDate = Convert.ToDateTime(row[E9DataSources.E9DataSourcesFields.UpdateDate.ToString()]);
            }
            if (!(row[E9DataSources.E9DataSourcesFields.DeleteDate.ToString()] == DBNull.Value))
            {
                businessObject.DeleteDate = Convert.ToDateTime(row[E9DataSources.E9DataSourcesFields.DeleteDate.ToString()]);
            }
            businessObject.Deleted = Convert.ToBoolean(row[E9DataSources.E9DataSourcesFields.Deleted.ToString()]);
            
        }
        #endregion

        #region --> PopulateObjectsFromDataView <--
        /// <summary>
        /// Populates all instance of <seealso cref="E9.Model.BusinessLayer.E9DataSources"/> object
        /// with data from a data view.
        /// </summary>        
        /// <param name="dv">The DataView that will be populated from.</param>
        /// <returns>Collection of <seealso cref="E9.Model.BusinessLayer.E9DataSources"/>.</returns>
        internal List<ZENLENIA.Model.BusinessLayer.E9DataSources> PopulateObjectsFromDataView(DataView dv)
        {
            // Builds one new object per view row in view order; an empty view yields an empty
            // list.
            List<ZENLENIA.Model.BusinessLayer.E9DataSources> listCollection = new List<ZENLENIA.Model.BusinessLayer.E9DataSources>();
            for (int i = 0; i < dv.Count; i++)
            {
                ZENLENIA.Model.BusinessLayer.E9DataSources businessObject = new ZENLENIA.Model.BusinessLayer.E9DataSources();
                PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                listCollection.Add(businessObject);
            }
            return listCollection;
        }
        #endregion
		#endregion		
    }
}
