using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;

namespace ZENLENIA.Model.BusinessLayer.DataLayer
{
    abstract class DataLayerBase : IDisposable
    {
        #region Field Region
        private SQLiteConnection _mainConnection;
        private SQLiteCommand _mainCommand;
        private SQLiteDataAdapter _mainDataAdapter;
        private bool _isDisposed;

        #endregion Field Region

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public DataLayerBase()
        {
            InitClass();
        }

        #endregion Constructor

        #region Property Region
        protected SQLiteConnection MainConnection
        {
            get { return this._mainConnection; }
        }

        #endregion Property Region

        #region Method Region
        private void InitClass()
        {
            InitClass("MMDB.db");
        }
        public void InitClass(string dbName)
        {
            _mainConnection = new SQLiteConnection();

            SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder();
            sb.JournalMode = SQLiteJournalModeEnum.Persist;
            string dbPath = Common.MMParams.AppUserDataPath + dbName;
            if (File.Exists(dbPath))
                sb.DataSource = dbPath;
            else
            {
                if (Path.GetExtension(dbName) == ".db")
                {
                    try
                    {
                        File.Copy(Common.MMParams.AppUserDataPath + "DataSources\\DSDB.db", Common.MMParams.AppUserDataPath + dbName, false);
                    }
                    catch (Exception ex)
                    {
                        Common.Logs.ErrorLog(ex);
                    }
                }
                else
                {
                    if (!File.Exists(dbPath))
                        File.Copy(Common.MMParams.AppUserDataPath + "DataSources\\DSDB.db", dbPath, false);
                }
                sb.DataSource = dbPath;
            }
            sb.Password = "<database-password>";
            _mainConnection.ConnectionString = sb.ConnectionString;
            _isDisposed = false;

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool bIsDisposing)
        {
            if (!_isDisposed)
                if (bIsDisposing)
                {
                    _mainConnection.Dispose();
                    _mainConnection = null;
                }
            _isDisposed = true;
        }
        /// <summary>
        /// Delete all table records and set the auto increment field to 0
        /// </summary>
        public void CleanDatabase()
        {
            DataTable dtAllTables = ExecuteDataset("SELECT * FROM sqlite_master").Tables[0];
            for (int i = 0; i < dtAllTables.Rows.Count; i++)
            {
                if (dtAllTables.Rows[i]["type"].ToString() == "table" && dtAllTables.Rows[i]["tbl_name"].ToString() != "sqlite_sequence")
                    DeleteAll(dtAllTables.Rows[i]["tbl_name"].ToString());

            }
        }
        /// <summary>
        /// Insert every DataTable record into its Table.
        /// Returns the number of inserted records.
        /// </summary>
        /// <returns></returns>
        public long InsertTable(ref DataTable dt)
        {
            int result = 0;
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                bool hasIdentityField = false;
                string commandText = "INSERT INTO " + dt.TableName;
                string strValues = " VALUES(";
                string strFields = " (";
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (dt.Columns[i].ColumnName != "ID") //skip the AutoIndex Field
                    {
                        if (dt.Rows[j][i] != System.DBNull.Value)
                        {
                            if (dt.Rows[j][i].GetType() == typeof(string))
                                strValues += "'" + dt.Rows[j][i].ToString().Replace("'", "''") + "',";
                            else
                                if (dt.Rows[j][i].GetType() == typeof(DateTime))
                                    strValues += "'" + Convert.ToDateTime(dt.Rows[j][i]).ToString("yyyy-MM-dd HH:mm:ss.fffffff") + "',";
                                else if (dt.Rows[j][i].GetType() == typeof(bool))
                                {
                                    string bval = (dt.Rows[j][i].ToString() == "False" ? "0" : "1");
                                    strValues += bval + ",";
                                }
                                else
                                    strValues += Convert.ToString(dt.Rows[j][i], CultureInfo.InvariantCulture) + ",";
                            strFields += dt.Columns[i].ColumnName + ",";
                        }
                    }
                    else
                        hasIdentityField = true;
                }
                //Remove the last char from the strings
                if (strValues != string.Empty)
                    strValues = strValues.Substring(0, strValues.Length - 1);
                strValues += ") ";
                if (strFields != string.Empty)
                    strFields = strFields.Substring(0, strFields.Length - 1);
                strFields += ") ";
                //End Remove the last char from the strings
                commandText += strFields + strValues;
                if (ExecuteNonQuery(commandText))
                {
                    result++;
                }
            }
            return result;
        }
        /// <summary>
        /// Inserts a DataTable into a Table in the database,
        /// skipping the field with the auto-increment feature.
        /// Returns the newly inserted record ID (0 if none).
        /// </summary>
        /// <param name="dt">DataTable with only one Row to be inserted</param>
        /// <returns></returns>
        public long InsertRow(ref DataTable dt)
        {
            bool hasIdentityField = false;
            string commandText = "INSERT INTO " + dt.TableName;
            string strValues = " VALUES(";
            string strFields = " (";
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                if (dt.Columns[i].ColumnName != "ID") //skip the AutoIndex Field
                {
                    if (dt.Rows[0][i] != System.DBNull.Value)
                    {
                        if (dt.Rows[0][i].GetType() == typeof(string))
                            strValues += "'" + dt.Rows[0][i].ToString().Replace("'", "''") + "',";
                        else
                            if (dt.Rows[0][i].GetType() == typeof(DateTime))
                                strValues += "'" + Convert.ToDateTime(dt.Rows[0][i]).ToString("yyyy-MM-dd HH:mm:ss.fffffff") + "',";
                            else if (dt.Rows[0][i].GetType() == typeof(bool))
                            {
                                string bval = (dt.Rows[0][i].ToString() == "False" ? "0" : "1");
                                strValues += bval + ",";
                            }
                            else
                                strValues += Convert.ToString(dt.Rows[0][i], CultureInfo.InvariantCulture) + ",";
                        strFields += dt.Columns[i].ColumnName + ",";
                    }
                }
                else
                    hasIdentityField = true;
            }
            //Remove the last char from the strings
            if (strValues != string.Empty)
                strValues = strValues.Substring(0, strValues.Length - 1);
            strValues += ") ";
            if (strFields != string.Empty)
                strFields = strFields.Substring(0, strFields.Length - 1);
            strFields += ") ";
            //End Remove the last char from the strings
            commandText += strFields + strValues;
            if (ExecuteNonQuery(commandText))
            {
                return (hasIdentityField ? GetIdentity("SELECT MAX(ID) FROM " + dt.TableName) : 0);
            }
            else
                return 0;
        }
        /// <summary>
        /// Update the DataTable Row into the Table
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool UpdateRow(ref DataTable dt)
        {
            string commandText = "UPDATE " + dt.TableName + " SET ";
            string strCondition = " WHERE ID=";
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                if (dt.Columns[i].ColumnName != "ID") //skip the AutoIndex Field
                {
                    if (dt.Rows[0][i] != System.DBNull.Value)
                    {
                        if (dt.Rows[0][i].GetType() == typeof(string))
                            commandText += dt.Columns[i].ColumnName + " = '" + dt.Rows[0][i].ToString().Replace("'", "''") + "',";
                        else
                            if (dt.Rows[0][i].GetType() == typeof(DateTime))
                                commandText += dt.Columns[i].ColumnName + " = '" + Convert.ToDateTime(dt.Rows[0][i]).ToString("yyyy-MM-dd HH:mm:ss.fffffff") + "',";
                            else if (dt.Rows[0][i].GetType() == typeof(bool))
                            {
                                string bval = (dt.Rows[0][i].ToString() == "False" ? "0" : "1");
                                commandText += dt.Columns[i].ColumnName + " = " + bval + ",";
                            }
                            else
                                commandText += dt.Columns[i].ColumnName + " = " + Convert.ToString(dt.Rows[0][i], CultureInfo.InvariantCulture) + ",";
                    }
                }
                else
                {
                    strCondition += dt.Rows[0][i].ToString(); //e.g. ...WHERE ID=15
                }
            }
            //Remove the last char from the string
            if (commandText != string.Empty)
                commandText = commandText.Substring(0, commandText.Length - 1);

            commandText += strCondition;
            return ExecuteNonQuery(commandText);
        }
        /// <summary>
        /// Select object in table _TableName using the PK passed as argument.
        /// </summary>
        /// <param name="_TableName"></param>
        /// <param name="_FieldValue"></param>
        /// <returns></returns>
        public DataView GetByKeys(string _TableName, object _FieldValue)
        {
            return GetByKeys(_TableName, "ID", _FieldValue);
        }
        /// <summary>
        /// Select object in table _TableName where _FieldName=_FieldValue.
        /// </summary>
        /// <param name="_TableName"></param>
        /// <param name="_FieldName"></param>
        /// <param name="_FieldValue"></param>
        /// <returns></returns>
        public DataView GetByKeys(string _TableName, string _FieldName, object _FieldValue)
        {
            _FieldValue = QuoteStringValue(_FieldValue);

            string commandText = "SELECT * FROM " + _TableName + " WHERE " + _FieldName + "=" + _FieldValue.ToString();
            DataTable dt = ExecuteDataTable(commandText, _TableName);
            if (dt != null)
                return dt.DefaultView;
            else
                return null;
        }
        /// <summary>
        /// Select object in table _TableName where _FieldName=_FieldValue.
        /// </summary>
        /// <param name="_TableName"></param>
        /// <param name="_FieldName"></param>
        /// <param name="_FieldValue"></param>
        /// <returns></returns>
        public DataTable GetDataTableByKeys(string _TableName, string _FieldName, object _FieldValue)
        {
            _FieldValue = QuoteStringValue(_FieldValue);

            string commandText = "SELECT * FROM " + _TableName + " WHERE " + _FieldName + "=" + _FieldValue.ToString();
            DataTable dt = ExecuteDataTable(commandText, _TableName);
            if (dt != null)
                return dt;
            else
                return null;
        }
        /// <summary>
        /// Deletes the table row with the index PK = value.
        /// </summary>
        /// <param name="_TableName"></param>
        /// <param name="_FieldName"></param>
        /// <param name="_FieldValue"></param>
        /// <returns></returns>
        public bool DeleteByKeys(string _TableName, string _FieldName, object _FieldValue)
        {
            _FieldValue = QuoteStringValue(_FieldValue);
            string commandText = "DELETE FROM " + _TableName + " WHERE " + _FieldName + "=" + _FieldValue.ToString();
            return ExecuteNonQuery(commandText);
        }
        /// <summary>
        /// Wraps a string value in quotes and escapes every quote inside it.
        /// A value already wrapped in quotes is unwrapped first.
        /// </summary>
        /// <param name="_FieldValue"></param>
        /// <returns></returns>
        private static object QuoteStringValue(object _FieldValue)
        {
            if (_FieldValue.GetType().Name == "String")
            {
                string value = _FieldValue.ToString();
                if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
                    value = value.Substring(1, value.Length - 2).Replace("''", "'");
                return "'" + value.Replace("'", "''") + "'";
            }
            return _FieldValue;
        }
        /// <summary>
        /// Delete every record from _TableName.
        /// </summary>
        /// <param name="_TableName"></param>
        /// <returns></returns>
        public bool DeleteAll(string _TableName)
        {
            string commandText = "DELETE FROM " + _TableName;
            return ExecuteNonQuery(commandText);
        }

        /// <summary>
        /// Returns only the Datatable Schema and Structure.
        /// </summary>
        /// <param name="_TableName"></param>
        /// <returns></returns>
        public DataTable GetSchemaTable(string _TableName)
        {
            return ExecuteDataTable("SELECT * FROM " + _TableName + " WHERE 1=0", _TableName);
        }

        /// <summary>
        /// Return a DataTable containing every entry from a table.
        /// </summary>
        /// <param name="_TableName"></param>
        /// <returns></returns>
        public DataTable GetAll(string _TableName)
        {
            return ExecuteDataTable("SELECT * FROM " + _TableName, _TableName);
        }
        /// <summary>
        /// Display a DataTable containing every entry from a table, filtered by _TableName and Where conditions
        /// </summary>
        /// <param name="_TableName"></param>
        /// <param name="condition"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public DataTable GetAllByFilters(string _TableName, string condition, string orderBy)
        {
            return ExecuteDataTable("SELECT * FROM " + _TableName + " " + condition + " " + orderBy, _TableName);
        }
        /// <summary>
        /// Returns the count of the total number of Records in a Table with a specific condition.
        /// </summary>
        /// <param name="_TableName"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public long CountRecords(string _TableName, string condition)
        {
            DataTable dt = ExecuteDataTable("SELECT  COUNT(*) AS TotalRecords FROM " + _TableName + " " + condition, _TableName);
            if (dt.Rows.Count > 0) return Convert.ToInt64(dt.Rows[0][0]);
            else return 0;

        }
        /// <summary>
        /// Return select result into a DataTable.
        /// </summary>
        /// <param name="CommandText"></param>
        /// <returns></returns>
        private DataTable ExecuteDataTable(string CommandText, string _TableName)
        {
            DataSet ds = ExecuteDataset(CommandText);
            if (ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = _TableName;
                return ds.Tables[0];
            }
            else
                return new DataTable();
        }
        /// <summary>
        /// Return select result into a DataSet.
        /// </summary>
        /// <param name="CommandText"></param>
        /// <returns></returns>
        public DataSet ExecuteDataset(string CommandText)
        {
            try
            {
                _mainConnection.Open();
                _mainCommand = _mainConnection.CreateCommand();
                _mainDataAdapter = new SQLiteDataAdapter(CommandText, _mainConnection);
                DataSet ds = new DataSet();
                _mainDataAdapter.Fill(ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _mainConnection.Close();
                _mainCommand.Dispose();
            }
        }
        /// <summary>
        /// Run and INSERT/UPDATE/DELETE query against the database.
        /// </summary>
        /// <param name="CommandText"></param>
        /// <returns></returns>
        private bool ExecuteNonQuery(string CommandText)
        {
            try
            {
                _mainConnection.Open();
                _mainCommand = _mainConnection.CreateCommand();
                _mainCommand.CommandText = CommandText;
                return Convert.ToBoolean(_mainCommand.ExecuteNonQuery());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _mainConnection.Close();
                _mainCommand.Dispose();
            }
        }
        /// <summary>
        /// Return a integer value from the CommandText.
        /// </summary>
        /// <param name="CommandText"></param>
        /// <returns></returns>
        private int GetIdentity(string CommandText)
        {
            try
            {
                _mainConnection.Open();
                _mainCommand = _mainConnection.CreateCommand();
                _mainCommand.CommandText = CommandText;
                SQLiteDataReader dr = _mainCommand.ExecuteReader();
                int Id = 0;
                if (dr.Read())
                    Id = Convert.ToInt32(dr[0]);
                dr.Close();
                return Id;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _mainConnection.Close();
                _mainCommand.Dispose();
            }
        }
        #endregion Method Region

    }
}
