/*
 * Maps E9PollResults objects to and from the E9PollResults table through the inherited row
 * helpers, which build SQL text from DataTable rows and open and close the connection around each
 * statement. Writes start from an empty schema table, so the column names and types come from the
 * database, and then one row is filled from the object's properties. Reads go the other way: a
 * query returns a DataView, and each row is copied into a new object by looking up columns by the
 * names in the object's field enum. Every public method wraps any exception in a new one whose
 * message names the table and the method, keeping the original as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    class E9PollResultsSql : DataLayerBase
    {
        /// <summary>
        /// Table name used in every query and as the prefix of every error message.
        /// </summary>
        private string _ObjectName = string.Empty;

        /// <summary>
        /// The base constructor has already run before this body and set up the connection to
        /// MMDB.db under the user data path.
        /// </summary>
        public E9PollResultsSql()
        {
            _ObjectName = "E9PollResults";
        }

        public bool Insert(E9PollResults businessObject)
        {
            // The schema query ends in WHERE 1=0, so dt has the table's columns and no rows.
            DataTable dt = GetSchemaTable(_ObjectName);
            try
            {
                DataRow dr = dt.NewRow();
				// This 0 is never sent: InsertRow skips the column named ID, lets the database
				// assign it, and then reads SELECT MAX(ID) back.
				dr["ID"] = 0; // `Auto Generated
				dr["MessageID"] = businessObject.MessageID; // `Auto Generated
				dr["CampaignID"] = businessObject.CampaignID; // `Auto Generated
				dr["AttemptID"] = businessObject.AttemptID; // `Auto Generated
				dr["DataSourceID"] = businessObject.DataSourceID; // `Auto Generated
				dr["PollID"] = businessObject.PollID; // `Auto Generated
				dr["PollOptionID"] = businessObject.PollOptionID; // `Auto Generated
				dr["VoterID"] = businessObject.VoterID; // `Auto Generated
				dr["VoterIP"] = businessObject.VoterIP; // `Auto Generated
				dr["TotalVotes"] = businessObject.TotalVotes; // `Auto Generated
				// InsertRow writes DateTime values as text in the form yyyy-MM-dd
				// HH:mm:ss.fffffff.
				dr["UpdateDate"] = businessObject.UpdateDate; // `Auto Generated
                dt.Rows.Add(dr);
                // ID becomes the table's MAX(ID) after the insert, or 0 when the statement
                // reported no affected row; the method still returns true in that case, because it
                // returns true whenever no exception was thrown.
                businessObject.ID = InsertRow(ref dt);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(_ObjectName + "::Insert::Error occured.", ex);
            }
            finally
            {
                // Runs on success and on failure alike.
                dt.Dispose();
            }
        }

        public bool Update(E9PollResults businessObject)
        {
            DataTable dt = GetSchemaTable(_ObjectName);

            try
            {
                DataRow dr = dt.NewRow();
				// This ID is not written: UpdateRow turns it into the condition, so ID 15 gives
				// ...WHERE ID=15, and every other non-null column goes into the SET list.
				dr["ID"] = businessObject.ID; // `Auto Generated
				dr["MessageID"] = businessObject.MessageID; // `Auto Generated
				dr["CampaignID"] = businessObject.CampaignID; // `Auto Generated
				dr["AttemptID"] = businessObject.AttemptID; // `Auto Generated
				dr["DataSourceID"] = businessObject.DataSourceID; // `Auto Generated
				dr["PollID"] = businessObject.PollID; // `Auto Generated
				dr["PollOptionID"] = businessObject.PollOptionID; // `Auto Generated
				dr["VoterID"] = businessObject.VoterID; // `Auto Generated
				dr["VoterIP"] = businessObject.VoterIP; // `Auto Generated
				dr["TotalVotes"] = businessObject.TotalVotes; // `Auto Generated
				dr["UpdateDate"] = businessObject.UpdateDate; // `Auto Generated
                dt.Rows.Add(dr);

                // The affected-row count is converted to bool, so this is true when at least one
                // row changed and false when no row has this ID.
                return UpdateRow(ref dt);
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
        public E9PollResults SelectByPrimaryKey(E9PollResultsKeys keys)
        {
            // keys.ID is matched against the ID column; a string value is quoted before it enters
            // the WHERE text, and other types go in as their ToString gives them.
            DataView dv = GetByKeys(_ObjectName, keys.ID);

            try
            {
                // Only the first row is used, and no match returns null rather than throwing.
                if (dv.Count > 0)
                {
                    E9PollResults businessObject = new E9PollResults();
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
            finally
            {
                dv.Dispose();
            }
        }

        public List<E9PollResults> SelectAll()
        {
            // Whole table, in whatever order SQLite returns it, since there is no ORDER BY.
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
		public List<E9PollResults> SelectByField(string fieldName, object value)
		{
			// fieldName goes into the WHERE clause as written, so it must be a column of
			// E9PollResults; value is quoted as in SelectByPrimaryKey, and the list is empty when
			// nothing matches.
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

        public bool Delete(E9PollResultsKeys keys)
        {
            try
            {
                // True when at least one row was deleted, false when the ID was not found.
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
                // Removes every row whose fieldName equals value, so a non-unique column can
                // delete many rows in one call.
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
        /// Columns are read by the names of the E9PollResultsFields members, so those names must
        /// match the table columns. A DBNull in a numeric or date column makes Convert throw, while
        /// a DBNull in VoterID or VoterIP becomes an empty string.
        /// </summary>
        internal void PopulateBusinessObjectFromDataView(E9PollResults businessObject, DataRowView row)
        {
            businessObject.ID = Convert.ToInt64(row[E9PollResults.E9PollResultsFields.ID.ToString()]);
            businessObject.MessageID = Convert.ToInt64(row[E9PollResults.E9PollResultsFields.MessageID.ToString()]);
            businessObject.CampaignID = Convert.ToInt64(row[E9PollResults.E9PollResultsFields.CampaignID.ToString()]);
            businessObject.AttemptID = Convert.ToInt64(row[E9PollResults.E9PollResultsFields.AttemptID.ToString()]);
            businessObject.DataSourceID = Convert.ToInt64(row[E9PollResults.E9PollResultsFields.DataSourceID.ToString()]);
            businessObject.PollID = Convert.ToInt64(row[E9PollResults.E9PollResultsFields.PollID.ToString()]);
            businessObject.PollOptionID = Convert.ToInt64(row[E9PollResults.E9PollResultsFields.PollOptionID.ToString()]);
            businessObject.VoterID = Convert.ToString(row[E9PollResults.E9PollResultsFields.VoterID.ToString()]);
            businessObject.VoterIP = Convert.ToString(row[E9PollResults.E9PollResultsFields.VoterIP.ToString()]);
            businessObject.TotalVotes = Convert.ToInt64(row[E9PollResults.E9PollResultsFields.TotalVotes.ToString()]);
            businessObject.UpdateDate = Convert.ToDateTime(row[E9PollResults.E9PollResultsFields.UpdateDate.ToString()]);
        }
        /// <summary>
        /// Builds one new object per view row, in view order; an empty view gives an empty list,
        /// not null.
        /// </summary>
        internal List<E9PollResults> PopulateObjectsFromDataView(DataView dv)
        {
            List<E9PollResults> list = new List<E9PollResults>();

            for (int i = 0; i < dv.Count; i++)
            {
                E9PollResults businessObject = new E9PollResults();

                PopulateBusinessObjectFromDataView(businessObject, dv[i]);

                list.Add(businessObject);
            }

            return list;
        }
	}
}
