using System;
using System.Data;
using System.Collections.Generic;
using ZENLENIA.Model.BusinessLayer.Validation;
using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// This is a factory class for E9DataSourceCollection.
    /// </summary>
    public class E9DataSourceCollectionFactory
    {
        private E9DataSourceCollectionSql _dataObject = null;

        /// <summary>
        /// Bound to one data source; every operation on this factory applies to that data source
        /// ID.
        /// </summary>
        public E9DataSourceCollectionFactory(long dsID)
        {
            _dataObject = new E9DataSourceCollectionSql(dsID);
        }

        /// <summary>
        /// Inserts a new business object instance into database.
        /// </summary>
        /// <param name="businessObject">An E9DataSourceCollection instance to the datastore.</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Insert(E9DataSourceCollection businessObject)
        {
            // An invalid record throws with the broken rules instead of being inserted.
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(
                    businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Insert(businessObject);
        }

        /// <summary>
        /// Updates a new business object instance into database.
        /// </summary>
        /// <param name="businessObject">An E9DataSourceCollection instance to the datastore.</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Update(E9DataSourceCollection businessObject)
        {
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(
                    businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Update(businessObject);
        }

        /// <summary>
        /// Selects a business object instance by its primary key(s).
        /// </summary>
        /// <param name="keys">An instance of E9DataSourceCollectionKeys.</param>
        /// <returns>An instance of E9DataSourceCollection, corresponding to the supplied key or null.</returns>
        public E9DataSourceCollection GetByPrimaryKey(E9DataSourceCollectionKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }

        /// <summary>
        /// Selects all business object instance.
        /// </summary>
        /// <returns>A List of E9DataSourceCollection instances.</returns>
        public List<E9DataSourceCollection> GetAll()
        {
            return _dataObject.SelectAll();
        }

        /// <summary>
        /// Selects all business object instance.
        /// </summary>
        /// <returns>A List of E9DataSourceCollection instances.</returns>
        public DataTable GetDataTable()
        {
            return _dataObject.SelectDataTable();
        }

        /// <summary>
        /// Selects all business object instance data based on applied contact filter's given attmept.
        /// </summary>
        /// <param name="attemptID">A long, containing the attempt.</param>
        /// <returns>A List of E9DataSourceCollection instances.</returns>
        public List<E9DataSourceCollection> GetFilterData(long attemptID, long dataSourceID)
        {
            // Returns the records left after the contact filters of the given attempt and data
            // source are applied.
            return _dataObject.SelectFilterData(attemptID, dataSourceID);
        }

        public long CountValidRecords(long attemptID, long dataSourceID)
        {
            return _dataObject.TotalValidRecords(attemptID, dataSourceID);
        }

        /// <summary>
        /// Passes zero for both the attempt and the data source.
        /// </summary>
        public long CountValidRecords()
        {
            return CountValidRecords(0,0);
        }
        public DataTable ConvertToDataTable(List<E9DataSourceCollection> list)
        {
            // An empty list yields a table with no columns as well as no rows, so callers cannot
            // rely on the column names being present.
            DataTable objDataTable = new DataTable("E9DataSourceCollection");

            // This instance is never read.
            E9DataSourceCollection objE9DataSourceCollection = new E9DataSourceCollection();

            if (list.Count > 0)
            {
                // Column order must match the value order in the row array below, because Rows.Add
                // assigns values by position.
                objDataTable.Columns.Add("ID", typeof(Int64));
                objDataTable.Columns.Add("DataSourceID", typeof(Int64));
                objDataTable.Columns.Add("Data1", typeof(string));
                objDataTable.Columns.Add("Data2", typeof(string));
                objDataTable.Columns.Add("Title", typeof(string));
                objDataTable.Columns.Add("FirstName", typeof(string));
                objDataTable.Columns.Add("LastName", typeof(string));
                objDataTable.Columns.Add("Address1", typeof(string));
                objDataTable.Columns.Add("Address2", typeof(string));
                objDataTable.Columns.Add("City", typeof(string));
                objDataTable.Columns.Add("State", typeof(string));
                objDataTable.Columns.Add("ZipCode", typeof(string));
                objDataTable.Columns.Add("Country", typeof(string));
                objDataTable.Columns.Add("Field1", typeof(string));
                objDataTable.Columns.Add("Field2", typeof(string));
                objDataTable.Columns.Add("Field3", typeof(string));
                objDataTable.Columns.Add("Sent", typeof(long));
                objDataTable.Columns.Add("Rejections", typeof(long));
                objDataTable.Columns.Add("NotExist", typeof(long));
                objDataTable.Columns.Add("InboxFull", typeof(long));
                objDataTable.Columns.Add("ConnectionError", typeof(long));
                objDataTable.Columns.Add("Success", typeof(long));
                objDataTable.Columns.Add("Browsed", typeof(long));
                objDataTable.Columns.Add("Read", typeof(long));
                objDataTable.Columns.Add("DeletedNotRead", typeof(long));
                objDataTable.Columns.Add("IPAddress", typeof(string));
                objDataTable.Columns.Add("IPAddressList", typeof(string));
                objDataTable.Columns.Add("Verified", typeof(bool));
                objDataTable.Columns.Add("Status", typeof(bool));
                objDataTable.Columns.Add("UpdateDate", typeof(DateTime));
                
                foreach (E9DataSourceCollection objContact in list)
                {
                    // Values are placed in the same order as the columns above; changing one order
                    // without the other puts data under the wrong column or fails on the type.
                    objDataTable.Rows.Add(new object[]
                    {
                        objContact.ID,
                        objContact.DataSourceID,
                        objContact.Data1,
                        objContact.Data2,
                        objContact.Title,
                        objContact.FirstName,
                        objContact.LastName,
                        objContact.Address1,
                        objContact.Address2,
                        objContact.City,
                        objContact.State,
                        objContact.ZipCode,
                        objContact.Country,
                        objContact.Field1,
                        objContact.Field2,
                        objContact.Field3,
                        objContact.Sent,
                        objContact.Rejections,
                        objContact.NotExist,
                        objContact.InboxFull,
                        objContact.ConnectionError,
                        objContact.Success,
                        objContact.Browsed,
                        objContact.Read,
                        objContact.DeletedNotRead,
                        objContact.IPAddress,
                        objContact.IPAddressList,
                        objContact.Verified,
                        objContact.Status,
                        objContact.UpdateDate
                    });
                }
            }

            return objDataTable;
        }

        /// <summary>
        /// Selects all business object instance based on specified field and value.
        /// </summary>
        /// <param name="fieldName">A string, containing field name to get records for.</param>
        /// <param name="value">An object, containing field value to get records for.</param>
        /// <returns>A List of E9DataSourceCollection instances.</returns>
        public List<E9DataSourceCollection> GetAllBy(E9DataSourceCollection.E9DataSourceCollectionFields fieldName, object value)
        {
            // The enum member name becomes the column name of the query.
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        /// <summary>
        /// Deletes an instance from the datastore by using its primary key.
        /// </summary>
        /// <param name="keys">An instance of E9DataSourceCollectionKeys.</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Delete(E9DataSourceCollectionKeys keys)
        {
            return _dataObject.Delete(keys);
        }

        /// <summary>
        /// Deletes an instance from the datastore by using its field.
        /// </summary>
        /// <param name="fieldName">A string, containing field name to delete records for.</param>
        /// <param name="value">An object, containing field value to delete records for.</param>
        /// <returns>true for success, false otherwise.</returns>
        public bool Delete(E9DataSourceCollection.E9DataSourceCollectionFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }
    }
}
