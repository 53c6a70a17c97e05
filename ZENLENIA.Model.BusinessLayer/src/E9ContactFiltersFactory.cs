/*
 * Handles E9ContactFilters records through an E9ContactFiltersSql data object, using the same
 * validate-then-write pattern for Insert and Update. It also turns a list of saved filters into
 * SQL text. MakeCondition and MakeOrderBy each keep only the filters for a given table and clause
 * type. They map ERP display labels to column names through GetFieldDataSourceTableName and join
 * the rest into a WHERE or ORDER BY fragment. Each fragment begins with a space and is empty when
 * no filter applies, so callers can append it to a query unconditionally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using ZENLENIA.Model.BusinessLayer.DataLayer;

namespace ZENLENIA.Model.BusinessLayer
{
    public class E9ContactFiltersFactory
    {
        E9ContactFiltersSql _dataObject = null;

        public E9ContactFiltersFactory()
        {
            _dataObject = new E9ContactFiltersSql();
        }

        public bool Insert(E9ContactFilters businessObject)
        {
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Insert(businessObject);
        }

        public bool Update(E9ContactFilters businessObject)
        {
            if (!businessObject.IsValid)
            {
                throw new InvalidBusinessObjectException(businessObject.BrokenRulesList.ToString());
            }

            return _dataObject.Update(businessObject);
        }
        public E9ContactFilters GetByPrimaryKey(E9ContactFiltersKeys keys)
        {
            return _dataObject.SelectByPrimaryKey(keys);
        }
        public List<E9ContactFilters> GetAll()
        {
            return _dataObject.SelectAll();
        }

        public List<E9ContactFilters> GetAllBy(E9ContactFilters.E9ContactFiltersFields fieldName, object value)
        {
            return _dataObject.SelectByField(fieldName.ToString(), value);
        }

        public bool Delete(E9ContactFiltersKeys keys)
        {
            return _dataObject.Delete(keys);
        }
        public bool Delete(E9ContactFilters.E9ContactFiltersFields fieldName, object value)
        {
            return _dataObject.DeleteByField(fieldName.ToString(), value);
        }

        #region GetSqlSupportMethods

        /// <summary>
        /// Reading the list of filters and making the whole sql 'where' clause depending on user input
        /// </summary>
        /// <param name="objFiltersList"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public string MakeCondition(List<E9ContactFilters> objFiltersList, string tableName)
        {
            string result = string.Empty;

            #region Lambda Expressions

            // Table names compare case-insensitively through ToLower, and only Where-clause
            // filters are kept; the new list keeps the caller's order.
            objFiltersList = objFiltersList.Where(obj => obj.TargetTableName.ToLower() == tableName.ToLower() && obj.ClauseType == Common.Enums.FilterClauseType.Where).ToList();

            for (int i = 0; i < objFiltersList.Count; i++)
            {
                // The mapped column name is written back onto the filter object itself; mapping an
                // already-mapped name returns it unchanged.
                if (objFiltersList[i].ContentType == Common.Enums.FilterContentType.ERPField)
                    objFiltersList[i].TargetFieldName = GetFieldDataSourceTableName(objFiltersList[i].TargetFieldName);

                //append logical operator only... if it is not the first clause in where

                if (i > 0)
                    result += " " + objFiltersList[i].LogicalOperator + " ";

                // Each clause is field, operator, then the value with single quotes doubled as in
                // SQL string literals, wrapped unchanged in PreValueText and PostValueText. For
                // example, a First Name ERP filter with operator =, pre and post text ' and value
                // O'Neil, then an AND filter on City with LIKE around '%York%', gives [FirstName]
                // = 'O''Neil' AND [City] LIKE '%York%'.
                result +=
                    " [" + objFiltersList[i].TargetFieldName + "] " +
                    objFiltersList[i].ComparisonOperator +
                    " " + objFiltersList[i].PreValueText + objFiltersList[i].FilterValue.Replace("'", "''") + objFiltersList[i].PostValueText + " ";
            }

            // With no matching filters the result stays empty and no WHERE keyword is added.
            if (result != String.Empty) result = " WHERE " + result;


            #endregion


            return result;

        }


        /// <summary>
        /// Reading the list of filters and making the whole sql 'order by' clause depending on user input
        /// NOTES:
        /// - Only Return the list of filters whose targetfields are present in the given query fields
        /// - Also, if query fields is '*', it will return all the target fields
        /// </summary>
        /// <param name="objFiltersList"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public string MakeOrderBy(List<E9ContactFilters> objFiltersList, string tableName, string queryFields)
        {
            string result = string.Empty;
            // Brackets are stripped so that a field list such as [FirstName], [Data1] can be
            // matched against plain column names.
            queryFields = queryFields.Replace("[", string.Empty).Replace("]", string.Empty);

            #region Lambda Expressions

            // Same table filtering as MakeCondition, here keeping OrderBy filters.
            objFiltersList = objFiltersList.Where(obj => obj.TargetTableName.ToLower() == tableName.ToLower() && obj.ClauseType == Common.Enums.FilterClauseType.OrderBy).ToList();

            for (int i = 0; i < objFiltersList.Count; i++)
            {
                if (objFiltersList[i].ContentType == Common.Enums.FilterContentType.ERPField)
                    objFiltersList[i].TargetFieldName = GetFieldDataSourceTableName(objFiltersList[i].TargetFieldName);

                // Contains is a plain substring test on the field list, so a field whose name is
                // part of a longer listed name also matches; a * anywhere in the list admits every
                // filter.
                if (queryFields.Contains(objFiltersList[i].TargetFieldName) || queryFields.Contains("*"))
                    result += " [" + objFiltersList[i].TargetFieldName + "] " + objFiltersList[i].OrderDirection + ",";
            }

            if (result != String.Empty) result = " ORDER BY " + result;
            #endregion

            // Each kept field ends with a comma, so the last one is trimmed after the prefix is
            // added. With query fields [FirstName] and filters FirstName ASC and Field1 DESC, only
            // the first is kept, giving " ORDER BY [FirstName] ASC".
            return result.TrimEnd(',');
        }

        public string GetFieldDataSourceTableName(string targetFieldName)
        {
            // Maps display labels to contact column names by exact, case-sensitive comparison; any
            // other name is returned as given and so reaches the SQL text unchanged.
            if (targetFieldName == "Email") return "Data1";
            else if (targetFieldName == "Alternate Email") return "Data2";
            else if (targetFieldName == "First Name") return "FirstName";
            else if (targetFieldName == "Last Name") return "LastName";
            else if (targetFieldName == "Address Line 1") return "Address1";
            else if (targetFieldName == "Address Line 2") return "Address2";
            else if (targetFieldName == "Zip Code/Postal Code") return "ZipCode";
            else if (targetFieldName == "Custom Field 1") return "Field1";
            else if (targetFieldName == "Custom Field 2") return "Field2";
            else if (targetFieldName == "Custom Field 3") return "Field3";
            else return targetFieldName;
        }

        #endregion

    }
}
