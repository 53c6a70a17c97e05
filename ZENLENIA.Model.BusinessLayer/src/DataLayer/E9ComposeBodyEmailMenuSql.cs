using System;
using System.Collections.Generic;
using System.Data;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    /// <summary>
    /// Maps menu blocks of an e-mail body to the E9ComposeBodyEmailMenu table; every public method
    /// wraps failures in an exception that carries the table name.
    /// </summary>
    internal class E9ComposeBodyEmailMenuSql : DataLayerBase
    {
        private string _ObjectName;

        #region --> Constructor <--
        /// <summary>
        /// Initializes a new instance of the <seealso cref="E9.Model.BusinessLayer.DataLayer.E9ComposeBodyEmailMenuSql"/> class.
        /// </summary>         
        public E9ComposeBodyEmailMenuSql()
            : base()
        {
            // Used both as the table name for every base call and as the prefix of error messages,
            // so it must match the table exactly.
            _ObjectName = "E9ComposeBodyEmailMenu";
        }
        #endregion
            
        #region --> Insert <--
        #region --> Insert By object <--
        /// <summary>
        /// Inserts a database row.
        /// </summary>
        /// <param name="businessObject">An object of type <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/>.</param>
        /// <returns>Returns a value indicating whether an operation has resulted in database commit.</returns>
        public bool Insert(E9ComposeBodyEmailMenu businessObject)
        {           
            // Fetched before the try block, so a failure here is not wrapped and the table is not
            // disposed.
            DataTable dt = GetSchemaTable(_ObjectName);
            try
            {
                #region --> Insert DataRow <--     
                DataRow dr = dt.NewRow();
                // A placeholder ID of 0; the real ID is assigned by InsertRow below.
                dr["ID"] = 0;
                dr["ComposeEmailID"] = businessObject.ComposeEmailID;
                dr["MenuID"] = businessObject.MenuID;
                // Alignment and Position are stored as bytes; an enum value above 255 would make
                // Convert.ToByte throw.
                dr["Alignment"] = Convert.ToByte(businessObject.Alignment);
                dr["StyleName"] = businessObject.StyleName;
                dr["Position"] = Convert.ToByte(businessObject.Position);
                dt.Rows.Add(dr);          
                // The stored ID is written back into the object so a later Update addresses the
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
        /// <param name="businessObject">An object of type <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/>.</param>
        /// <returns>Returns a value indicating whether an operation has resulted in database commit.</returns>
        public bool Update(E9ComposeBodyEmailMenu businessObject)
        {
            DataTable dt = GetSchemaTable(_ObjectName);
            try
            {
                #region -- Insert in a DataTable --
                // A fresh one-row table is built, so every column below overwrites the stored
                // value.
                DataRow dr = dt.NewRow();
                dr["ID"] = businessObject.ID;
                dr["ComposeEmailID"] = businessObject.ComposeEmailID;
                dr["MenuID"] = businessObject.MenuID;
                dr["Alignment"] = Convert.ToByte(businessObject.Alignment);
                dr["StyleName"] = businessObject.StyleName;
                dr["Position"] = Convert.ToByte(businessObject.Position);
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
        /// Selects a <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/> object.
        /// </summary>
        /// <param name="keys">An object of type <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenuKeys"/> that holds the keys of <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/> object.</param>
        /// <returns>Returns a object of type <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/>.</returns>
        public E9ComposeBodyEmailMenu SelectByPrimaryKey(E9ComposeBodyEmailMenuKeys keys)
        {     
            // Looked up by ID before the try block, so a lookup failure is not wrapped with the
            // table name.
            DataView dvData = GetByKeys(_ObjectName, keys.ID);          
            try
            {
                // An empty view means no such row, and null is returned.
                if(dvData.Count > 0){
                    E9ComposeBodyEmailMenu businessObject = new E9ComposeBodyEmailMenu();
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
        /// Selects all <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/> object.
        /// </summary>
        /// <returns>Returns a filled list of <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/>.</returns>
        public List<E9ComposeBodyEmailMenu> SelectAll()
        {         
            // All menu blocks of all e-mails are loaded; use SelectByField with ComposeEmailID to
            // narrow them.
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
        /// Selects all <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/> object by field names and field values.
        /// </summary>
        /// <param name="fieldName">The table field name.</param>
        /// <param name="value">The value of the filed.</param>        
        /// <returns>A collection of <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/>.</returns>         
        public List<E9ComposeBodyEmailMenu> SelectByField(string fieldName, object value)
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
        /// Deletes a <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/> object.
        /// </summary>
        /// <param name="keys">An object of type <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenuKeys"/> that holds the keys of <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/> object.</param>
        /// <returns>Returns a value indicating whether an operation has resulted in database commit.</returns>
        public bool Delete(E9ComposeBodyEmailMenuKeys keys)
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
        /// Deletes a <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/> object.
        /// </summary>
        /// <param name="fieldName">The field name of the <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/> object.</param>
        /// <param name="value">The field value of the <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/> object.</param>        
        /// <returns>Returns a value indicating whether an operation has resulted in database commit.</returns>
        public bool DeleteByField(string fieldName, object value)
        {            
            try
            {
                // Deleting by ComposeEmailID removes every menu block of that e-mail at once.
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
        /// Populates an instance of <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/> object
        /// with data from a data row.
        /// </summary>
        /// <param name="businessObject">The <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/> object.</param>
        /// <param name="row">The DataRowView that will be populated from.</param>
        internal void PopulateBusinessObjectFromDataView(E9ComposeBodyEmailMenu businessObject, System.Data.DataRowView row)
        {
            // No column is checked for DBNull, so a null in any of them makes the conversion
            // throw.
            businessObject.ID = Convert.ToInt64(row[E9ComposeBodyEmailMenu.E9ComposeBodyEmailMenuFields.ID.ToString()]);
            businessObject.ComposeEmailID = Convert.ToInt64(row[E9ComposeBodyEmailMenu.E9ComposeBodyEmailMenuFields.ComposeEmailID.ToString()]);
            businessObject.MenuID = Convert.ToInt32(row[E9ComposeBodyEmailMenu.E9ComposeBodyEmailMenuFields.MenuID.ToString()]);
            // The stored byte is cast to the enum without a range check, so an unknown byte gives
            // an undefined enum value.
            businessObject.Alignment = (Common.Enums.MenuAlignment)Convert.ToByte(row[E9ComposeBodyEmailMenu.E9ComposeBodyEmailMenuFields.Alignment.ToString()]);
            businessObject.StyleName = Convert.ToString(row[E9ComposeBodyEmailMenu.E9ComposeBodyEmailMenuFields.StyleName.ToString()]);
            businessObject.Position = (Common.Enums.MenuPosition)Convert.ToByte(row[E9ComposeBodyEmailMenu.E9ComposeBodyEmailMenuFields.Position.ToString()]);
            
        }
        #endregion

        #region --> PopulateObjectsFromDataView <--
        /// <summary>
        /// Populates all instance of <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/> object
        /// with data from a data view.
        /// </summary>        
        /// <param name="dv">The DataView that will be populated from.</param>
        /// <returns>Collection of <seealso cref="E9.Model.BusinessLayer.E9ComposeBodyEmailMenu"/>.</returns>
        internal List<ZENLENIA.Model.BusinessLayer.E9ComposeBodyEmailMenu> PopulateObjectsFromDataView(DataView dv)
        {
            // Rows are mapped in the order the view returns them.
            List<ZENLENIA.Model.BusinessLayer.E9ComposeBodyEmailMenu> listCollection = new List<ZENLENIA.Model.BusinessLayer.E9ComposeBodyEmailMenu>();
            for (int i = 0; i < dv.Count; i++)
            {
                ZENLENIA.Model.BusinessLayer.E9ComposeBodyEmailMenu businessObject = new ZENLENIA.Model.BusinessLayer.E9ComposeBodyEmailMenu();
                PopulateBusinessObjectFromDataView(businessObject, dv[i]);
                listCollection.Add(businessObject);
            }
            return listCollection;
        }
        #endregion
		#endregion		
    }
}
