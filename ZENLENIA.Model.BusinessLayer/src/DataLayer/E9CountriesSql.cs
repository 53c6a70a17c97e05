/*
 * Maps rows of the E9Countries table, which hold an ID, a name and an order value, to and from
 * E9Countries objects through the DataLayerBase helpers. Writes copy the three properties into one
 * row on the table schema and hand it to InsertRow or UpdateRow. Reads fetch a DataView and fill
 * one object per row through PopulateBusinessObjectFromDataView. Every failure inside a try is
 * rethrown as an Exception tagged with the table name and the operation.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENLENIA.Model.BusinessLayer.Validation;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    /// <summary>
    /// This is a DataSql class for the table E9Countries.
    /// </summary>
    class E9CountriesSql : DataLayerBase
    {
        /// <summary>
        /// Table name passed to each base call and used as the prefix of every wrapped error
        /// message.
        /// </summary>
        private string _ObjectName;

        public E9CountriesSql()
        {
            _ObjectName = "E9Countries";
        }

        public bool Insert(E9Countries businessObject)
        {
            // This call runs before the try, so a failure here is not wrapped.
            DataTable dataTable = GetSchemaTable(_ObjectName);

            try
            {
                DataRow newRow = dataTable.NewRow();

                // ID goes in as 0; the stored ID is read from InsertRow's result below.
                newRow["ID"] = 0;
                newRow["Name"] = businessObject.Name;
                newRow["OrderID"] = businessObject.OrderID;

                dataTable.Rows.Add(newRow);

                // InsertRow's result is narrowed to int. A value above Int32.MaxValue, for example
                // 2,147,483,648, makes Convert.ToInt32 throw OverflowException, which the catch
                // wraps, and the object's ID is left unchanged.
                businessObject.ID = Convert.ToInt32(InsertRow(ref dataTable));

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::Insert::Error occured.", ex);
            }
            finally
            {
                dataTable.Dispose();
            }
        }

        public bool Update(E9Countries businessObject)
        {
            DataTable dataTable = GetSchemaTable(_ObjectName);

            try
            {
                DataRow newRow = dataTable.NewRow();

                // The object's existing ID goes into the row, so UpdateRow receives the key of the
                // record to change.
                newRow["ID"] = businessObject.ID;
                newRow["Name"] = businessObject.Name;
                newRow["OrderID"] = businessObject.OrderID;

                dataTable.Rows.Add(newRow);

                return UpdateRow(ref dataTable);
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::Update::Error occured.", ex);
            }
            finally
            {
                dataTable.Dispose();
            }
        }

        public E9Countries SelectByPrimaryKey(E9CountriesKeys keys)
        {
            DataView dataView = GetByKeys(_ObjectName, keys.ID);

            try
            {
                // No row gives null; with several rows, only the first is read.
                if (dataView.Count > 0)
                {
                    E9Countries returnValue = new E9Countries();

                    PopulateBusinessObjectFromDataView(returnValue,
                        dataView[0]);

                    return returnValue;
                }

                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::SelectByPrimaryKey::Error occured.", ex);
            }
            finally
            {
                dataView.Dispose();
            }
        }

        public List<E9Countries> SelectAll()
        {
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

        public List<E9Countries> SelectByField(string fieldName, object value)
        {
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

        public bool Delete(E9CountriesKeys keys)
        {
            try
            {
                // The column is fixed as "ID", and DeleteByKeys' result is returned unchanged.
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
        /// Column names come from the E9CountriesFields member names. ID and Name are always read,
        /// and DBNull in Name becomes an empty string through Convert.ToString.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9Countries businessObject, DataRowView row)
        {
            businessObject.ID = Convert.ToInt32(row[E9Countries.E9CountriesFields.ID.ToString()]);
            businessObject.Name = Convert.ToString(row[E9Countries.E9CountriesFields.Name.ToString()]);
            
            // OrderID may be DBNull. In that case it is skipped instead of making Convert.ToInt32
            // throw, and the property keeps whatever value the object already had.
            if (row[E9Countries.E9CountriesFields.OrderID.ToString()] != DBNull.Value)
            {
                businessObject.OrderID = Convert.ToInt32(row[E9Countries.E9CountriesFields.OrderID.ToString()]);
            }
        }

        /// <summary>
        /// One object per row, in view order; an empty view gives an empty list.
        /// </summary>
        internal List<E9Countries> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9Countries> resultList = new List<E9Countries>();

            for (int i = 0; i < dv.Count; i++)
            {
                E9Countries returnValue = new E9Countries();

                PopulateBusinessObjectFromDataView(returnValue,
                    dv[i]);

                resultList.Add(returnValue);
            }

            return resultList;
        }
    }
}
