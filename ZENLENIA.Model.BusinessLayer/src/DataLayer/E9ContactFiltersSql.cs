/*
 * Maps rows of the E9ContactFilters table to and from E9ContactFilters objects through the helpers
 * inherited from DataLayerBase. Insert and Update each build one row on the table's schema, copy
 * every property into it, and pass it to InsertRow or UpdateRow. Reads go through GetByKeys or
 * GetAll and return objects filled by PopulateBusinessObjectFromDataView. The table name in
 * _ObjectName is the only state, and every base call receives it. Each public method rethrows any
 * failure inside its try as a plain Exception whose message names the table and the operation,
 * with the original as the inner exception.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENLENIA.Model.BusinessLayer.Validation;
using Common;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    /// <summary>
    /// This is a DataSql class for the table E9ContactFilters.
    /// </summary>
    class E9ContactFiltersSql : DataLayerBase
    {
        /// <summary>
        /// Table name passed to every DataLayerBase call and used as the prefix of each wrapped
        /// error message; it is set once, in the constructor.
        /// </summary>
        private string _ObjectName;

        public E9ContactFiltersSql()
        {
            _ObjectName = "E9ContactFilters";
        }

        public bool Insert(E9ContactFilters businessObject)
        {
            // This call is made before the try, so a failure here reaches the caller unwrapped and
            // the finally block has nothing to dispose.
            DataTable dataTable = GetSchemaTable(_ObjectName);

            try
            {
                DataRow newRow = dataTable.NewRow();

                // ID is written as 0 here; the object's real ID is taken afterwards from
                // InsertRow's return value.
                newRow["ID"] = 0;
                newRow["AttemptID"] = businessObject.AttemptID    ;
                newRow["DataSourceID"] = businessObject.DataSourceID;
                newRow["EventID"] = businessObject.EventID        ;
                // The two enums are stored as bytes, so an enum whose underlying value lies
                // outside 0 to 255 makes Convert.ToByte throw OverflowException, which the catch
                // below wraps.
                newRow["ContentType"] = Convert.ToByte(businessObject.ContentType);
                newRow["ClauseType"] = Convert.ToByte(businessObject.ClauseType);
                newRow["LogicalOperator"] = businessObject.LogicalOperator  ;
                newRow["TargetTableName"] = businessObject.TargetTableName  ;
                newRow["TargetFieldName"] = businessObject.TargetFieldName  ;
                newRow["TargetFieldType"] = businessObject.TargetFieldType  ;
                newRow["ComparisonOperator"] = businessObject.ComparisonOperator  ;
                newRow["ComparisonOperatorName"] = businessObject.ComparisonOperatorName  ;
                newRow["PreValueText"] = businessObject.PreValueText   ;
                newRow["FilterValue"] = businessObject.FilterValue    ;
                newRow["PostValueText"] = businessObject.PostValueText  ;
                newRow["OrderDirection"] = businessObject.OrderDirection  ;
                dataTable.Rows.Add(newRow);

                // The new ID is written back only after InsertRow returns, so if it throws,
                // businessObject.ID keeps its previous value.
                businessObject.ID = InsertRow(ref dataTable);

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

        public bool Update(E9ContactFilters businessObject)
        {
            DataTable dataTable = GetSchemaTable(_ObjectName);

            try
            {
                DataRow newRow = dataTable.NewRow();

                // Unlike Insert, the object's current ID is copied, so the row handed to UpdateRow
                // carries the key of the record being changed.
                newRow["ID"] = businessObject.ID;
                newRow["AttemptID"] = businessObject.AttemptID;
                newRow["DataSourceID"] = businessObject.DataSourceID;
                newRow["EventID"] = businessObject.EventID;
                newRow["ContentType"] = Convert.ToByte(businessObject.ContentType);
                newRow["ClauseType"] = Convert.ToByte(businessObject.ClauseType);
                newRow["LogicalOperator"] = businessObject.LogicalOperator;
                newRow["TargetTableName"] = businessObject.TargetTableName;
                newRow["TargetFieldName"] = businessObject.TargetFieldName;
                newRow["TargetFieldType"] = businessObject.TargetFieldType;
                newRow["ComparisonOperator"] = businessObject.ComparisonOperator;
                newRow["ComparisonOperatorName"] = businessObject.ComparisonOperatorName;
                newRow["PreValueText"] = businessObject.PreValueText;
                newRow["FilterValue"] = businessObject.FilterValue;
                newRow["PostValueText"] = businessObject.PostValueText;
                newRow["OrderDirection"] = businessObject.OrderDirection;

                dataTable.Rows.Add(newRow);

                // UpdateRow's boolean is returned unchanged, and any exception it throws is
                // wrapped by the catch.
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

        public E9ContactFilters SelectByPrimaryKey(E9ContactFiltersKeys keys)
        {
            // The lookup uses the ID alone. Like GetSchemaTable above, it runs outside the try, so
            // its failures are not wrapped.
            DataView dataView = GetByKeys(_ObjectName, keys.ID);

            try
            {
                // An empty view yields null rather than an exception; if several rows come back,
                // only the first is read.
                if (dataView.Count > 0)
                {
                    E9ContactFilters returnValue = new E9ContactFilters();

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

        public List<E9ContactFilters> SelectAll()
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

        /// <summary>
        /// fieldName goes straight to GetByKeys, so it must name a column of the table.
        /// </summary>
        public List<E9ContactFilters> SelectByField(string fieldName, object value)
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

        public bool Delete(E9ContactFiltersKeys keys)
        {
            try
            {
                // The column name is fixed as "ID", and DeleteByKeys' result is returned as is.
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
        /// Each column is read by the name of the matching E9ContactFiltersFields member, so those
        /// member names must match the table's column names exactly. Convert.ToInt64 throws on
        /// DBNull, so the four ID columns must hold values, while Convert.ToString turns DBNull
        /// into an empty string for the text columns.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9ContactFilters businessObject, DataRowView row)
        {
            businessObject.ID = Convert.ToInt64(row[E9ContactFilters.E9ContactFiltersFields.ID.ToString()]);
            businessObject.DataSourceID = Convert.ToInt64(row[E9ContactFilters.E9ContactFiltersFields.DataSourceID.ToString()]);
            businessObject.AttemptID = Convert.ToInt64(row[E9ContactFilters.E9ContactFiltersFields.AttemptID.ToString()]);
            businessObject.EventID = Convert.ToInt64(row[E9ContactFilters.E9ContactFiltersFields.EventID.ToString()]);
            // The byte columns are cast back to their enums without a range check, so a stored
            // byte with no named member still gives an enum value; for example, 9 becomes
            // (FilterContentType)9.
            businessObject.ContentType = (Common.Enums.FilterContentType)Convert.ToByte(row[E9ContactFilters.E9ContactFiltersFields.ContentType.ToString()]);
            businessObject.ClauseType = (Common.Enums.FilterClauseType)Convert.ToByte(row[E9ContactFilters.E9ContactFiltersFields.ClauseType.ToString()]);
            businessObject.LogicalOperator = Convert.ToString(row[E9ContactFilters.E9ContactFiltersFields.LogicalOperator.ToString()]);
            businessObject.TargetTableName = Convert.ToString(row[E9ContactFilters.E9ContactFiltersFields.TargetTableName.ToString()]);
            businessObject.TargetFieldName = Convert.ToString(row[E9ContactFilters.E9ContactFiltersFields.TargetFieldName.ToString()]);
            businessObject.TargetFieldType = Convert.ToString(row[E9ContactFilters.E9ContactFiltersFields.TargetFieldType.ToString()]);
            businessObject.ComparisonOperator = Convert.ToString(row[E9ContactFilters.E9ContactFiltersFields.ComparisonOperator.ToString()]);
            businessObject.ComparisonOperatorName = Convert.ToString(row[E9ContactFilters.E9ContactFiltersFields.ComparisonOperatorName.ToString()]);
            businessObject.PreValueText = Convert.ToString(row[E9ContactFilters.E9ContactFiltersFields.PreValueText.ToString()]);
            businessObject.FilterValue = Convert.ToString(row[E9ContactFilters.E9ContactFiltersFields.FilterValue.ToString()]);
            businessObject.PostValueText = Convert.ToString(row[E9ContactFilters.E9ContactFiltersFields.PostValueText.ToString()]);
            businessObject.OrderDirection = Convert.ToString(row[E9ContactFilters.E9ContactFiltersFields.OrderDirection.ToString()]);

        }

        /// <summary>
        /// One object is built per row, in view order; an empty view gives an empty list, never
        /// null.
        /// </summary>
        internal List<E9ContactFilters> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9ContactFilters> resultList = new List<E9ContactFilters>();

            for (int i = 0; i < dv.Count; i++)
            {
                E9ContactFilters returnValue = new E9ContactFilters();

                PopulateBusinessObjectFromDataView(returnValue,
                    dv[i]);

                resultList.Add(returnValue);
            }

            return resultList;
        }
    }
}
