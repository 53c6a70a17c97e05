using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite; 

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    /// <summary>
    /// Maps RSS blocks of an e-mail body to the E9ComposeBodyEmailRSS table; every public method
    /// wraps failures in an exception that carries the table name.
    /// </summary>
    internal class E9ComposeBodyEmailRSSSql : DataLayerBase
    {
        private string _ObjectName;

        #region --> Constructor <--
        /// <summary>
        /// Initializes a new instance of the <seealso cref="E9.Model.BusinessLayer.DataLayer.E9ComposeBodyEmailRSSSql"/> class.
        /// </summary>         
        public E9ComposeBodyEmailRSSSql()
            : base()
        {
            // Used both as the table name for every base call and as the prefix of error messages,
            // so it must match the table exactly.
            _ObjectName = "E9ComposeBodyEmailRSS";
        }
        #endregion
            
        #region --> Insert <--
        #region --> Insert By object <--
        /// <summary>
        /// Inserts a database row.
        /// </summary>
        /// <param name="businessObject">An object of type <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/>.</param>
        /// <returns>Returns a value indicating whether an operation has resulted in database commit.</returns>
        public bool Insert(E9ComposeBodyEmailRSS businessObject)
        {           
            // Fetched before the try block, so a failure here is not wrapped and the table is not
            // disposed.
            DataTable dt = GetSchemaTable(_ObjectName);
            try
            {
                #region --> Insert DataRow <--     
                DataRow dr = dt.NewRow();
                // A placeholder ID of 0; the real ID is assigned by InsertRow below.
                dr["ID"] = 0 ;
                // MessageID links this block to its message; together with OrderID it sets where
                // the feed appears in the body.
                dr["MessageID"] = businessObject.MessageID ;
                dr["OrderID"] = businessObject.OrderID ;
                dr["RSSCaption"] = businessObject.RSSCaption ;
                dr["RSSURL"] = businessObject.RSSURL ;
                dr["TotalItems"] = businessObject.TotalItems ;
                dr["Duration"] = businessObject.Duration ;
                dr["ShowDate"] = businessObject.ShowDate ;
                dr["ShowDescription"] = businessObject.ShowDescription ;
                dr["Data"] = businessObject.Data ;
                // UpdateDate is set on insert as well, so a new row always has one and loading can
                // read it as required.
                dr["UpdateDate"] = DateTime.Now ;
                dt.Rows.Add(dr);          
                // The stored ID is written back into the object, so a later Update addresses the
                // right row.
                businessObject.ID = InsertRow(ref dt); 
                // Returns true whenever InsertRow does not throw; failures arrive as exceptions.
                return true;
                #endregion                  
            }
            catch(Exception ex)
            {
                throw new Exception(_ObjectName + "::Insert::Error occured.", ex);
            }
            finally
            {
                // Runs on success and failure alike, so the schema table is released either way.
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
        /// <param name="businessObject">An object of type <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/>.</param>
        /// <returns>Returns a value indicating whether an operation has resulted in database commit.</returns>
        public bool Update(E9ComposeBodyEmailRSS businessObject)
        {
            DataTable dt = GetSchemaTable(_ObjectName);
            try
            {
                #region -- Insert in a DataTable --
                // A fresh one-row table is built, so every column below overwrites the stored
                // value, including Data.
                DataRow dr = dt.NewRow();
                dr["ID"] = businessObject.ID ;
                dr["MessageID"] = businessObject.MessageID ;
                dr["OrderID"] = businessObject.OrderID ;
                dr["RSSCaption"] = businessObject.RSSCaption ;
                dr["RSSURL"] = businessObject.RSSURL ;
                dr["TotalItems"] = businessObject.TotalItems ;
                dr["Duration"] = businessObject.Duration ;
                dr["ShowDate"] = businessObject.ShowDate ;
                dr["ShowDescription"] = businessObject.ShowDescription ;
                dr["Data"] = businessObject.Data ;
                // Every update moves UpdateDate to now, even if nothing else changed.
                dr["UpdateDate"] = DateTime.Now ;
                dt.Rows.Add(dr);  
                // The result of UpdateRow is passed through, so false here means the base helper
                // reported no commit.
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
        /// Selects a <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/> object.
        /// </summary>
        /// <param name="keys">An object of type <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSSKeys"/> that holds the keys of <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/> object.</param>
        /// <returns>Returns a object of type <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/>.</returns>
        public E9ComposeBodyEmailRSS SelectByPrimaryKey(E9ComposeBodyEmailRSSKeys keys)
        {     
            // Looked up by ID before the try block, so a lookup failure is not wrapped with the
            // table name.
            DataView dvData = GetByKeys(_ObjectName, keys.ID);          
            try
            {
                // An empty view means no such row, and null is returned.
                if(dvData.Count > 0){
                    E9ComposeBodyEmailRSS businessObject = new E9ComposeBodyEmailRSS();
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
                dvData.Dispose();
            }
        }
        #endregion
       
        #region --> SelectAll <--
        /// <summary>
        /// Selects all <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/> object.
        /// </summary>
        /// <returns>Returns a filled list of <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/>.</returns>
        public List<E9ComposeBodyEmailRSS> SelectAll()
        {         
            // All RSS blocks of all messages are loaded; use SelectByField with MessageID to
            // narrow them.
            DataView dvData = GetAll(_ObjectName).DefaultView;
       
            try
            {
                // An empty table gives an empty list, never null.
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
        /// Selects all <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/> object by field names and field values.
        /// </summary>
        /// <param name="fieldName">The table field name.</param>
        /// <param name="value">The value of the filed.</param>        
        /// <returns>A collection of <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/>.</returns>         
        public List<E9ComposeBodyEmailRSS> SelectByField(string fieldName, object value)
        {

            // The field name goes to the base helper as a column name and must match a real
            // column.
            DataView dvData = GetByKeys(_ObjectName, fieldName, value);            
            try
            {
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
        /// Deletes a <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/> object.
        /// </summary>
        /// <param name="keys">An object of type <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSSKeys"/> that holds the keys of <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/> object.</param>
        /// <returns>Returns a value indicating whether an operation has resulted in database commit.</returns>
        public bool Delete(E9ComposeBodyEmailRSSKeys keys)
        {
            try
            {
                // Deletes by the ID column only.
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
        #endregion

        #region --> Delete By Field <--
        /// <summary>
        /// Deletes a <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/> object.
        /// </summary>
        /// <param name="fieldName">The field name of the <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/> object.</param>
        /// <param name="value">The field value of the <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/> object.</param>        
        /// <returns>Returns a value indicating whether an operation has resulted in database commit.</returns>
        public bool DeleteByField(string fieldName, object value)
        {            
            try
            {
                // Deleting by MessageID removes every RSS block of that message at once.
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
        /// Populates an instance of <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/> object
        /// with data from a data row.
        /// </summary>
        /// <param name="businessObject">The <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/> object.</param>
        /// <param name="row">The DataRowView that will be populated from.</param>
        internal void PopulateBusinessObjectFromDataView(E9ComposeBodyEmailRSS businessObject, System.Data.DataRowView row)
        {
            // Every column except Data is read without a DBNull check, so a null there makes the
            // conversion throw.
            businessObject.ID = Convert.ToInt64(row[E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields.ID.ToString()]) ;
            businessObject.MessageID = Convert.ToInt64(row[E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields.MessageID.ToString()]) ;
            // OrderID and the counts are read as 32-bit values, so a stored number beyond the
            // Int32 range throws an OverflowException.
            businessObject.OrderID = Convert.ToInt32(row[E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields.OrderID.ToString()]) ;
            businessObject.RSSURL = Convert.ToString(row[E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields.RSSURL.ToString()]) ;
            businessObject.RSSCaption = Convert.ToString(row[E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields.RSSCaption.ToString()]) ;
            businessObject.TotalItems = Convert.ToInt32(row[E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields.TotalItems.ToString()]) ;
            businessObject.Duration = Convert.ToInt32(row[E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields.Duration.ToString()]) ;
            businessObject.ShowDate = Convert.ToBoolean(row[E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields.ShowDate.ToString()]) ;
            businessObject.ShowDescription = Convert.ToBoolean(row[E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields.ShowDescription.ToString()]) ;
            // A null Data column becomes an empty string, so callers never see null here.
            if (!(row[E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields.Data.ToString()] == DBNull.Value)) businessObject.Data = Convert.ToString(row[E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields.Data.ToString()]) ; else businessObject.Data = string.Empty;
            // Read as required; the insert and update always set it, so rows written here always
            // have it.
            businessObject.UpdateDate = Convert.ToDateTime(row[E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields.UpdateDate.ToString()]) ;
        }
        #endregion

        #region --> PopulateObjectsFromDataView <--
        /// <summary>
        /// Populates all instance of <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/> object
        /// with data from a data view.
        /// </summary>        
        /// <param name="dv">The DataView that will be populated from.</param>
        /// <returns>Collection of <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailRSS"/>.</returns>
        internal List<ZENLENIA.Model.BusinessLayer.E9ComposeBodyEmailRSS> PopulateObjectsFromDataView(DataView dv)
        {
            // Rows are mapped in view order; no sorting by OrderID is done here.
            List<ZENLENIA.Model.BusinessLayer.E9ComposeBodyEmailRSS> listCollection = new List<ZENLENIA.Model.BusinessLayer.E9ComposeBodyEmailRSS>();
            for (int i = 0; i < dv.Count; i++)
            {
                ZENLENIA.Model.BusinessLayer.E9ComposeBodyEmailRSS businessObject = new ZENLENIA.Model.BusinessLayer.E9ComposeBodyEmailRSS();
                PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                listCollection.Add(businessObject);
            }
            return listCollection;
        }
        #endregion
		#endregion		
    }
}
