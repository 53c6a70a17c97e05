/*
 * Maps rows of the E9DataSourceCollection table, held in a SQLite database file per data source,
 * to E9DataSourceCollection objects and back, using the DataLayerBase helpers for schema, insert,
 * update, select, count and delete. Writes copy each business property into a fresh row of the
 * schema table, fix the case of some text, stamp UpdateDate, and pass that one-row table to
 * InsertRow or UpdateRow. Reads fetch a DataView and turn each row into an object through
 * PopulateBusinessObjectFromDataView. SelectFilterData and TotalValidRecords build a WHERE clause
 * from the contact filters saved for an attempt, and both also exclude rows whose Unsubscribe is
 * nonzero. Failures inside the try blocks are rethrown wrapped with the table name and the method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    internal class E9DataSourceCollectionSql : DataLayerBase
    {

        /// <summary>
        /// The table name passed to every base-class helper. It is also the prefix of every wrapped
        /// error message, for example "E9DataSourceCollection::Insert::Error occured.". It is set
        /// once in the constructor and never changed.
        /// </summary>
        private string _ObjectName;

        /// <summary>
        /// Binds this instance to one data source's database file. For example, dsID 42 calls
        /// InitClass with "DataSources\42.db", a path relative to the working directory. For zero
        /// or negative ids InitClass is not called at all.
        /// </summary>
        public E9DataSourceCollectionSql(long dsID)
        {
            if (dsID > 0)
                InitClass("DataSources\\" + dsID + ".db");


            _ObjectName = "E9DataSourceCollection";
        }

        public bool Insert(E9DataSourceCollection businessObject)
        {

            // The schema table is fetched before the try block, so a failure here reaches the
            // caller unwrapped and the finally block is not entered.
            DataTable table = GetSchemaTable(_ObjectName);

            try
            {
                DataRow workRow;
                workRow = table.NewRow();

                // A placeholder only. The stored record's real ID comes back from InsertRow below.
                workRow["ID"] = 0;



                workRow["DataSourceID"] = businessObject.DataSourceID;



                // Data1 is lowercased with the current culture, so "AbC" is stored as "abc". A
                // null Data1 throws NullReferenceException here, which the catch block wraps, so
                // Data1 is required for an insert.
                workRow["Data1"] = businessObject.Data1.ToLower();



                workRow["DataSourceID"] = businessObject.DataSourceID;



                workRow["Data1"] = businessObject.Data1.ToLower();



                // Data2 is optional. When it is null the column keeps whatever default NewRow gave
                // it.
                if (businessObject.Data2 != null)

                    workRow["Data2"] = businessObject.Data2.ToLower();



                workRow["Title"] = businessObject.Title;



                workRow["FirstName"] = businessObject.FirstName;



                workRow["LastName"] = businessObject.LastName;



                workRow["Address1"] = businessObject.Address1;



                workRow["Address2"] = businessObject.Address2;



                // City, State, ZipCode and Country are uppercased with the current culture, so
                // "abc" becomes "ABC". A null value skips the assignment and leaves the row
                // default.
                if (businessObject.City != null)

                    workRow["City"] = businessObject.City.ToUpper();



                if (businessObject.State != null)

                    workRow["State"] = businessObject.State.ToUpper();



                if (businessObject.ZipCode != null)

                    workRow["ZipCode"] = businessObject.ZipCode.ToUpper();



                if (businessObject.Country != null)

                    workRow["Country"] = businessObject.Country.ToUpper();



                workRow["Field1"] = businessObject.Field1;



                workRow["Field2"] = businessObject.Field2;



                workRow["Field3"] = businessObject.Field3;



                // The counters and flags are copied as they are, with no range checks.
                workRow["Sent"] = businessObject.Sent;



                workRow["Rejections"] = businessObject.Rejections;



                workRow["NotExist"] = businessObject.NotExist;



                workRow["InboxFull"] = businessObject.InboxFull;



                workRow["Success"] = businessObject.Success;



                workRow["Browsed"] = businessObject.Browsed;



                workRow["Read"] = businessObject.Read;



                workRow["DeletedNotRead"] = businessObject.DeletedNotRead;



                workRow["IPAddress"] = businessObject.IPAddress;



                workRow["IPAddressList"] = businessObject.IPAddressList;



                workRow["Verified"] = businessObject.Verified;



                workRow["Status"] = businessObject.Status;



                // The stored UpdateDate is always the local clock at insert time. Any UpdateDate
                // on the business object is ignored.
                workRow["UpdateDate"] = DateTime.Now;



                workRow["Unsubscribe"] = businessObject.Unsubscribe;


                // The row must be attached to the table, because InsertRow receives the whole
                // table, not the row.
                table.Rows.Add(workRow);

                // The generated key is written back into the caller's object, so the object can be
                // used right away for Update or Delete.
                businessObject.ID = InsertRow(ref table);

                return true;
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException, so the underlying SQLite or
                // conversion error is still visible.
                throw new Exception(_ObjectName + "::Insert::Error occured.", ex);
            }
            finally
            {
                // Disposes the schema table on success and on failure alike. The one-row table is
                // never returned to the caller.
                table.Dispose();
            }
        }

        public bool Update(E9DataSourceCollection businessObject)
        {

            DataTable table = GetSchemaTable(_ObjectName);

            try
            {
                DataRow workRow;
                // The row is built fresh rather than loaded from the database. Every column
                // therefore takes its value from the business object or, where a null is skipped
                // below, from the row default.
                workRow = table.NewRow();

                // Carries the object's existing key, which tells UpdateRow which record the row
                // describes. An object that was never inserted still has the ID it was constructed
                // with.
                workRow["ID"] = businessObject.ID;

                // ConnectionError is written on update but not in Insert, so a new record keeps
                // the column default until its first update.
                workRow["ConnectionError"] = businessObject.ConnectionError;



                workRow["DataSourceID"] = businessObject.DataSourceID;



                // The same precondition as in Insert applies: a null Data1 throws here and the
                // exception is wrapped.
                workRow["Data1"] = businessObject.Data1.ToLower();



                // Skipping null optional strings means the updated row carries the new row's
                // default for those columns, not the value already stored.
                if (businessObject.Data2 != null)

                    workRow["Data2"] = businessObject.Data2.ToLower();



                workRow["Title"] = businessObject.Title;



                workRow["FirstName"] = businessObject.FirstName;



                workRow["LastName"] = businessObject.LastName;



                workRow["Address1"] = businessObject.Address1;



                workRow["Address2"] = businessObject.Address2;



                if (businessObject.City != null)

                    workRow["City"] = businessObject.City.ToUpper();



                if (businessObject.State != null)

                    workRow["State"] = businessObject.State.ToUpper();



                if (businessObject.ZipCode != null)

                    workRow["ZipCode"] = businessObject.ZipCode.ToUpper();



                if (businessObject.Country != null)

                    workRow["Country"] = businessObject.Country.ToUpper();



                workRow["Field1"] = businessObject.Field1;



                workRow["Field2"] = businessObject.Field2;



                workRow["Field3"] = businessObject.Field3;



                workRow["Sent"] = businessObject.Sent;



                workRow["Rejections"] = businessObject.Rejections;



                workRow["NotExist"] = businessObject.NotExist;



                workRow["InboxFull"] = businessObject.InboxFull;



                workRow["Success"] = businessObject.Success;



                workRow["Browsed"] = businessObject.Browsed;



                workRow["Read"] = businessObject.Read;



                workRow["DeletedNotRead"] = businessObject.DeletedNotRead;



                workRow["IPAddress"] = businessObject.IPAddress;



                workRow["IPAddressList"] = businessObject.IPAddressList;



                workRow["Verified"] = businessObject.Verified;



                workRow["Status"] = businessObject.Status;



                // Every successful update refreshes UpdateDate to the local current time, whatever
                // the object holds.
                workRow["UpdateDate"] = DateTime.Now;



                workRow["Unsubscribe"] = businessObject.Unsubscribe;


                table.Rows.Add(workRow);

                // Returns UpdateRow's boolean unchanged. An exception from UpdateRow is wrapped
                // instead of being turned into false.
                return UpdateRow(ref table);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::Update::Error occured.", ex);
            }
            finally
            {
                table.Dispose();
            }
        }

        public E9DataSourceCollection SelectByPrimaryKey(E9DataSourceCollectionKeys keys)
        {

            // Looks up by keys.ID only. Any other member of the keys object plays no part.
            DataView dataView = GetByKeys(_ObjectName, keys.ID);

            try
            {
                // No match returns null, so callers must check for it. If several rows come back,
                // only the first is mapped.
                if (dataView.Count > 0)
                {
                    E9DataSourceCollection businessObject = new E9DataSourceCollection();

                    PopulateBusinessObjectFromDataView(businessObject, dataView[0]);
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
            }
        }

        public List<E9DataSourceCollection> SelectAll()
        {

            // Loads the whole table and reads it through its DefaultView, which applies no filter
            // or sort of its own.
            DataView dataView = GetAll(_ObjectName).DefaultView;

            try
            {
                return PopulateObjectsFromDataView(dataView);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectAll::Error occured.", ex);
            }
            finally
            {
                dataView.Dispose();
            }
        }

        /// <summary>
        /// Returns the contacts of one data source that pass the filters stored for an attempt,
        /// excluding unsubscribed rows, in the order the filters define. Filters for the same
        /// attempt but a different data source are dropped before the SQL is built.
        /// </summary>
        public List<E9DataSourceCollection> SelectFilterData(long attemptID, long dataSourceID )
        {
            List<E9ContactFilters> filters = new E9ContactFiltersFactory().GetAllBy(E9ContactFilters.E9ContactFiltersFields.AttemptID, attemptID);

            filters = filters.Where(obj => obj.DataSourceID == dataSourceID).ToList();

            string condition = new E9ContactFiltersFactory().MakeCondition(filters,"E9DataSourceCollection");
            // The "*" argument is passed unchanged to MakeOrderBy together with the table name.
            string orderBy = new E9ContactFiltersFactory().MakeOrderBy(filters,"E9DataSourceCollection","*");

            // For example, an empty condition becomes " WHERE Unsubscribe = 0", while " WHERE City
            // = 'X'" becomes " WHERE City = 'X' AND Unsubscribe = 0". A non-empty condition must
            // therefore already begin with its WHERE keyword.
            if (condition == string.Empty)
                condition = " WHERE Unsubscribe = 0";
            else
                condition += " AND Unsubscribe = 0";

            // The condition and ORDER BY text go to GetAllByFilters as strings, so their contents
            // come straight from the stored filters.
            DataView dataView = GetAllByFilters(_ObjectName, condition, orderBy).DefaultView;

            try
            {
                return PopulateObjectsFromDataView(dataView);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectAll::Error occured.", ex);
            }
            finally
            {
                dataView.Dispose();
            }
        }

        /// <summary>
        /// Counts the rows that SelectFilterData would return for the same attempt and data source,
        /// using the same filter narrowing and the same Unsubscribe clause but no ORDER BY. The two
        /// methods must keep their conditions alike, or the count will not match the list.
        /// </summary>
        public long TotalValidRecords(long attemptID, long dataSourceID)
        {
            List<E9ContactFilters> filters ;

            try
            {
                // Unlike in SelectFilterData, the filter loading happens inside the try block, so
                // its failures are wrapped as well.
                filters = new E9ContactFiltersFactory().GetAllBy(E9ContactFilters.E9ContactFiltersFields.AttemptID, attemptID);

                filters = filters.Where(obj => obj.DataSourceID == dataSourceID).ToList();

                string condition = new E9ContactFiltersFactory().MakeCondition(filters, "E9DataSourceCollection");

                if (condition == string.Empty)
                    condition = " WHERE Unsubscribe = 0";
                else
                    condition += " AND Unsubscribe = 0";

                // The count is done by CountRecords, so no rows are loaded into memory.
                return CountRecords(_ObjectName, condition);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectAll::Error occured.", ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns datatable
        /// </summary>
        public DataTable SelectDataTable()
        {
            try
            {
                // Returns the full table itself. It is not disposed here, so the caller owns it
                // and must dispose it.
                return GetAll(_ObjectName);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectDataTable::Error occured.", ex);
            }
            finally
            {
            }
        }

        public List<E9DataSourceCollection> SelectByField(string fieldName, object value)
        {
            // fieldName is used as a column name and value as the value to match. An unknown
            // column fails in GetByKeys, before the try block, so that failure is not wrapped.
            DataView dataView = GetByKeys(_ObjectName, fieldName, value);

            try
            {
                return PopulateObjectsFromDataView(dataView);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectByField::Error occured.", ex);
            }
            finally
            {
                dataView.Dispose();
            }
        }

        public bool Delete(E9DataSourceCollectionKeys keys)
        {
            try
            {
                // Deletes by the ID column only. The returned boolean comes from DeleteByKeys.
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

        public bool DeleteByField(string fieldName, object value)
        {
            try
            {
                // Deletes every row whose named column matches value. The column name is taken as
                // given.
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



        /// <summary>
        /// Fills the object from one view row. Column names come from the
        /// E9DataSourceCollectionFields enum member names, so each member must match its column
        /// exactly.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9DataSourceCollection businessObject, DataRowView row)
        {



            // ID and DataSourceID are read without a DBNull check. A NULL in either column makes
            // Convert.ToInt64 throw InvalidCastException.
            businessObject.ID = Convert.ToInt64(row[E9DataSourceCollection.E9DataSourceCollectionFields.ID.ToString()]);



            businessObject.DataSourceID = Convert.ToInt64(row[E9DataSourceCollection.E9DataSourceCollectionFields.DataSourceID.ToString()]);



            // Data1 has no DBNull check either, but Convert.ToString turns DBNull into an empty
            // string, so a NULL Data1 is read back as "".
            businessObject.Data1 =Convert.ToString( row[E9DataSourceCollection.E9DataSourceCollectionFields.Data1.ToString()]);



            // From here on each column is read only when it is not DBNull. A NULL leaves the
            // property at the value the object already had, which for a new object is its initial
            // value.
            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Data2.ToString()] != DBNull.Value)

                businessObject.Data2 = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.Data2.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Title.ToString()] != DBNull.Value)

                businessObject.Title = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.Title.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.FirstName.ToString()] != DBNull.Value)

                businessObject.FirstName = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.FirstName.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.LastName.ToString()] != DBNull.Value)

                businessObject.LastName = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.LastName.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Address1.ToString()] != DBNull.Value)

                businessObject.Address1 = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.Address1.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Address2.ToString()] != DBNull.Value)

                businessObject.Address2 = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.Address2.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.City.ToString()] != DBNull.Value)

                businessObject.City = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.City.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.State.ToString()] != DBNull.Value)

                businessObject.State = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.State.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.ZipCode.ToString()] != DBNull.Value)

                businessObject.ZipCode = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.ZipCode.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Country.ToString()] != DBNull.Value)

                businessObject.Country = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.Country.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Field1.ToString()] != DBNull.Value)

                businessObject.Field1 = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.Field1.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Field2.ToString()] != DBNull.Value)

                businessObject.Field2 = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.Field2.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Field3.ToString()] != DBNull.Value)

                businessObject.Field3 = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.Field3.ToString()]);



            // The counters are read with Convert.ToInt32, so a stored value outside the int range
            // throws OverflowException.
            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Sent.ToString()] != DBNull.Value)

                businessObject.Sent = Convert.ToInt32(row[E9DataSourceCollection.E9DataSourceCollectionFields.Sent.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Rejections.ToString()] != DBNull.Value)

                businessObject.Rejections = Convert.ToInt32(row[E9DataSourceCollection.E9DataSourceCollectionFields.Rejections.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.NotExist.ToString()] != DBNull.Value)

                businessObject.NotExist = Convert.ToInt32(row[E9DataSourceCollection.E9DataSourceCollectionFields.NotExist.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.InboxFull.ToString()] != DBNull.Value)

                businessObject.InboxFull = Convert.ToInt32(row[E9DataSourceCollection.E9DataSourceCollectionFields.InboxFull.ToString()]);



            // ConnectionError is read like the other counters, although Insert never writes it.
            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.ConnectionError.ToString()] != DBNull.Value)

                businessObject.ConnectionError = Convert.ToInt32(row[E9DataSourceCollection.E9DataSourceCollectionFields.ConnectionError.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Success.ToString()] != DBNull.Value)

                businessObject.Success = Convert.ToInt32(row[E9DataSourceCollection.E9DataSourceCollectionFields.Success.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Browsed.ToString()] != DBNull.Value)

                businessObject.Browsed = Convert.ToInt32(row[E9DataSourceCollection.E9DataSourceCollectionFields.Browsed.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Read.ToString()] != DBNull.Value)

                businessObject.Read = Convert.ToInt32(row[E9DataSourceCollection.E9DataSourceCollectionFields.Read.ToString()]);




            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.DeletedNotRead.ToString()] != DBNull.Value)

                businessObject.DeletedNotRead = Convert.ToInt32(row[E9DataSourceCollection.E9DataSourceCollectionFields.DeletedNotRead.ToString()]);

            

            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.IPAddress.ToString()] != DBNull.Value)

                businessObject.IPAddress = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.IPAddress.ToString()]);

            

            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.IPAddressList.ToString()] != DBNull.Value)

                businessObject.IPAddressList = Convert.ToString(row[E9DataSourceCollection.E9DataSourceCollectionFields.IPAddressList.ToString()]);




            // Verified, Status and Unsubscribe go through Convert.ToBoolean. A numeric value
            // becomes true when nonzero and false when zero.
            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Verified.ToString()] != DBNull.Value)

                businessObject.Verified = Convert.ToBoolean(row[E9DataSourceCollection.E9DataSourceCollectionFields.Verified.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Status.ToString()] != DBNull.Value)

                businessObject.Status = Convert.ToBoolean(row[E9DataSourceCollection.E9DataSourceCollectionFields.Status.ToString()]);



            // UpdateDate is converted with Convert.ToDateTime. A stored string it cannot parse
            // throws FormatException.
            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.UpdateDate.ToString()] != DBNull.Value)

                businessObject.UpdateDate = Convert.ToDateTime(row[E9DataSourceCollection.E9DataSourceCollectionFields.UpdateDate.ToString()]);



            if (row[E9DataSourceCollection.E9DataSourceCollectionFields.Unsubscribe.ToString()] != DBNull.Value)

                businessObject.Unsubscribe = Convert.ToBoolean(row[E9DataSourceCollection.E9DataSourceCollectionFields.Unsubscribe.ToString()]);


        }

        /// <summary>
        /// Builds one new object per row, in the view's order. An empty view gives an empty list,
        /// never null.
        /// </summary>
        internal List<E9DataSourceCollection> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9DataSourceCollection> objects = new List<E9DataSourceCollection>();

            for (int f = 0; f < dv.Count; f++)
            {
                E9DataSourceCollection businessObject = new E9DataSourceCollection();

                PopulateBusinessObjectFromDataView(businessObject, dv[f]);

                objects.Add(businessObject);
            }

            return objects;
        }

    }
}
