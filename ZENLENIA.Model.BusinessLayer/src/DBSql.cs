/*
 * Wraps one SQLite database file and reads and writes its tables through DataTable objects. The
 * constructors choose, or copy into place, the database file and build a connection string. Each
 * query method then opens the shared connection, runs one command through the shared command field
 * and closes the connection in a finally block, so no connection stays open between calls. Insert
 * and update statements are built as SQL text from a DataTable's column names and cell values,
 * while key lookups and key deletes bind the value as a parameter. GetSchemaTable returns an empty
 * table with the right name, whose filled row can be passed to InsertRow or UpdateRow.
 */
using System;
using System.IO;
using System.Globalization;
using System.Data.SQLite;
using System.Data;  
namespace ZENLENIA.Model.BusinessLayer
{
    /// <summary>
    /// After Dispose the connection field is null, so queries on the same instance fail until
    /// InitClass runs again.
    /// </summary>
    public class DBSql :IDisposable
    {
        private SQLiteConnection _mainConnection;
        /// <summary>
        /// Replaced by a new command for every query and disposed in that query's finally block.
        /// </summary>
        private SQLiteCommand _mainCommand;
        private SQLiteDataAdapter _mainDataAdapter;

        /// <summary>
        /// Uses MMDB.db, which goes through the same file lookup as any other name.
        /// </summary>
        public DBSql()
        {
            InitClass();
        }

        public DBSql(string dbPath)
        {
            InitClass(dbPath);
        }
        /// <summary>
        /// Null after Dispose(true).
        /// </summary>
        protected SQLiteConnection MainConnection
        {
            get { return _mainConnection; }
        }

        private void InitClass()
        {
            InitClass("MMDB.db");
            
        }
        /// <summary>
        /// Public, so it can be called again to point the instance at another file; each call
        /// creates a new connection and clears the disposed flag. The order of checks decides the
        /// file: first an existing MMDB.db path as given, then dbName under AppUserDataPath, then a
        /// file copied into place.
        /// </summary>
        public void InitClass(string dbName)
        {
            bool isCopied = false; 
            _mainConnection = new SQLiteConnection();

            SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder();
            sb.JournalMode = SQLiteJournalModeEnum.Persist;
            // Path.Combine returns dbName unchanged when dbName is an absolute path, so rooted
            // names skip AppUserDataPath.
            string filename = Path.Combine(Common.MMParams.AppUserDataPath, dbName);

            // An existing path whose file name is MMDB.db, in any letter case, is used as given,
            // even outside AppUserDataPath.
            if (File.Exists(dbName) && Path.GetFileName(dbName).ToLower() == "mmdb.db")
                filename = dbName;

            if (File.Exists(filename))
            {
                sb.DataSource = filename;
            }
            else
            {

                // The extension compare is case-sensitive: "Name.db" takes this branch, "Name.DB"
                // takes the else branch. A missing .db file is created in AppUserDataPath from the
                // DataSources\DSDB.db template.
                if (Path.GetExtension(dbName) == ".db")
                {
                    try
                    {
                        File.Copy(Path.Combine(Common.MMParams.AppUserDataPath, "DataSources\\DSDB.db"),
                                    Path.Combine(Common.MMParams.AppUserDataPath, dbName));
                    }
                    catch (Exception ex)
                    {
                        // A failed copy is only logged, and DataSource is still set to filename.
                        Common.Logs.ErrorLog(ex);
                    }

                    sb.DataSource = filename;
                }

                else
                {
                    // Any other missing name is created at dbName itself by copying
                    // AppUserDataPath\MMDB.db; a relative dbName resolves against the current
                    // directory.
                    if (!File.Exists(dbName))
                    {
                        File.Copy(Path.Combine(Common.MMParams.AppUserDataPath, "MMDB.db"), dbName);
                        // Marks the copy so its rows are emptied once the connection string
                        // exists.
                        isCopied = true;
                    }
                    sb.DataSource = dbName;
                }
            }
            sb.Password = "<database-password>";

            // CleanDatabase must run after this assignment because it queries through this
            // connection.
            _mainConnection.ConnectionString = sb.ConnectionString;
            _isDisposed = false;
            if (isCopied)
                CleanDatabase();
        }

        #region IDisposable Members


        private bool _isDisposed = false;
        public  void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        protected virtual void Dispose(bool bIsDisposing)
        {
            // Guards against a second dispose; the connection is touched only on the Dispose(true)
            // path, and the flag is set on both paths.
            if (!(this._isDisposed))
            {
                if (bIsDisposing)
                {
                    this._mainConnection.Dispose();
                    this._mainConnection = null;
                }
            }
            _isDisposed = true;
        }

        public void CleanDatabase()
        {
            // Reads every schema entry. Only rows of type "table" are emptied, so indexes, views
            // and triggers are skipped. The sqlite_sequence table is kept, so AUTOINCREMENT
            // counters keep their old values and new IDs continue from them.
            DataTable dtTables = this.ExecuteDataset("SELECT * FROM sqlite_master").Tables[0];

            for (int i = 0; i < dtTables.Rows.Count; i++)
            {
                if (dtTables.Rows[i]["type"].ToString() == "table" && dtTables.Rows[i]["tbl_name"].ToString()!="sqlite_sequence")
                {
                    // Deletes rows only; each table's structure stays in place.
                    this.DeleteAll(dtTables.Rows[i]["tbl_name"].ToString());
                }
            }
        }

        /// <summary>
        /// Sends one INSERT per row and returns how many reported at least one affected row. An
        /// exception from any row propagates and ends the loop, so rows already inserted stay in
        /// the database.
        /// </summary>
        public long InsertTable(ref DataTable dt)
        {
            int numOfSuccess = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                bool auto = false;

                string sqlstr = "INSERT INTO " + dt.TableName;
                string records = " VALUES(";
                string fields = " (";
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // A column named exactly "ID" is never written; its value is left to the
                    // database.
                    if (dt.Columns[j].ColumnName != "ID")
                    {
                        // DBNull cells are left out of both the column list and the value list, so
                        // the database supplies that column's value.
                        if (dt.Rows[i][j] != DBNull.Value)
                        {
                            // Strings are quoted with embedded single quotes doubled. DateTime
                            // values become quoted "yyyy-MM-dd HH:mm:ss.fffffff" text, bools
                            // become 0 or 1, and other values use the invariant culture, so 1.5 is
                            // written with a dot.
                            if (dt.Rows[i][j].GetType() == typeof(string))
                                records += "'" + dt.Rows[i][j].ToString().Replace("'","''") + "',";
                            else
                            {
                                if (dt.Rows[i][j].GetType() == typeof(DateTime))
                                    records += "'" + Convert.ToDateTime(dt.Rows[i][j]).ToString("yyyy-MM-dd HH:mm:ss.fffffff") + "',";
                                else if (dt.Rows[i][j].GetType() == typeof(bool))
                                {
                                    string val = dt.Rows[i][j].ToString() == "False" ? "0" : "1";
                                    records += val + ",";
                                }
                                else
                                    records += Convert.ToString(dt.Rows[i][j], CultureInfo.InvariantCulture) + ",";
                            }
                            fields += dt.Columns[j].ColumnName + ",";
                        }
                    }
                    else
                        auto = true;
                }
                // The value list always starts with " VALUES(", so this drops exactly the trailing
                // comma after the last value.
                if (records != string.Empty)
                    records = records.Substring(0, records.Length - 1);                     
                records += ") ";

                if (fields != string.Empty)
                    fields = fields.Substring(0, fields.Length - 1);
                fields += ") ";

                // Example: table T, row {ID=5, Name="O'Neil", Active=true} gives "INSERT INTO T
                // (Name,Active)  VALUES('O''Neil',1) ".
                sqlstr += fields + records;
                // ExecuteNonQuery reports true when at least one row was affected.
                if (ExecuteNonQuery(sqlstr))
                {
                    numOfSuccess++;
                }
            }

            return numOfSuccess;
        }
        /// <summary>
        /// Builds the same INSERT as InsertTable for a single row, taking the table name and
        /// columns from the row's owning table.
        /// </summary>
        public long InsertRow(DataRow row)
        {
            bool auto = false;

            string sqlstr = "INSERT INTO " + row.Table.TableName;
            string records = " VALUES(";
            string fields = " (";
            for (int j = 0; j < row.Table.Columns.Count; j++)
            {
                if (row.Table.Columns[j].ColumnName != "ID")
                {
                    if (row[j] != DBNull.Value)
                    {
                        if (row[j].GetType() == typeof(string))
                            records += "'" + row[j].ToString().Replace("'", "''") + "',";
                        else
                        {
                            if (row[j].GetType() == typeof(DateTime))
                                records += "'" + Convert.ToDateTime(row[j]).ToString("yyyy-MM-dd HH:mm:ss.fffffff") + "',";
                            else if (row[j].GetType() == typeof(bool))
                            {
                                string val = row[j].ToString() == "False" ? "0" : "1";
                                records += val + ",";
                            }
                            else
                                records += Convert.ToString(row[j], CultureInfo.InvariantCulture) + ",";
                        }
                        fields += row.Table.Columns[j].ColumnName + ",";
                    }
                }
                else
                    auto = true;
            }
            if (records != string.Empty)
                records = records.Substring(0, records.Length - 1);
            records += ") ";

            if (fields != string.Empty)
                fields = fields.Substring(0, fields.Length - 1);
            fields += ") ";

            sqlstr += fields + records;

            // When the table has an ID column, the new key is read back as the largest ID in the
            // table. Otherwise, or when nothing was inserted, the result is 0.
            if (ExecuteNonQuery(sqlstr))
            {
                if (auto)
                    return GetIdentity("SELECT MAX(ID) FROM " + row.Table.TableName);
                else
                    return 0;
            }
            else
                return 0;

        }
        /// <summary>
        /// Inserts only Rows[0], and dt must hold at least one row; any further rows are ignored.
        /// Returns the largest ID after the insert, or 0, as the DataRow overload does.
        /// </summary>
        public long InsertRow(ref DataTable dt)
        {
            bool auto = false;

            string sqlstr = "INSERT INTO " + dt.TableName;
            string records = " VALUES(";
            string fields = " (";
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                if (dt.Columns[j].ColumnName != "ID")
                {
                    if (dt.Rows[0][j] != DBNull.Value)
                    {
                        if (dt.Rows[0][j].GetType() == typeof(string))
                            records += "'" + dt.Rows[0][j].ToString().Replace("'", "''") + "',";
                        else
                        {
                            if (dt.Rows[0][j].GetType() == typeof(DateTime))
                                records += "'" + Convert.ToDateTime(dt.Rows[0][j]).ToString("yyyy-MM-dd HH:mm:ss.fffffff") + "',";
                            else if (dt.Rows[0][j].GetType() == typeof(bool))
                            {
                                string val = dt.Rows[0][j].ToString() == "False" ? "0" : "1";
                                records += val + ",";
                            }
                            else
                                records += Convert.ToString(dt.Rows[0][j], CultureInfo.InvariantCulture) + ",";
                        }
                        fields += dt.Columns[j].ColumnName + ",";
                    }
                }
                else
                    auto = true;
            }
            if (records != string.Empty)
                records = records.Substring(0, records.Length - 1);
            records += ") ";

            if (fields != string.Empty)
                fields = fields.Substring(0, fields.Length - 1);
            fields += ") ";

            sqlstr += fields + records;

            if (ExecuteNonQuery(sqlstr))
            {
                if (auto)
                    return GetIdentity("SELECT MAX(ID) FROM " + dt.TableName);
                else
                    return 0;
            }
            else
                return 0;

        }
        /// <summary>
        /// Writes Rows[0] over the stored row whose ID matches its ID cell. Non-ID cells become
        /// "column = value" pairs, formatted as in the inserts.
        /// </summary>
        public bool UpdateRow(ref DataTable dt)
        {
            string sqlstr = "UPDATE " + dt.TableName + " SET ";
            string where = " WHERE ID=";
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                if (dt.Columns[j].ColumnName != "ID")
                {
                    // A DBNull cell is left out of SET, so that column keeps its stored value.
                    if (dt.Rows[0][j] != DBNull.Value)
                    {
                        if(dt.Rows[0][j].GetType()==typeof(string))
                            sqlstr += dt.Columns[j].ColumnName + " = '" + dt.Rows[0][j].ToString().Replace("'", "''") + "',";
                        else if (dt.Rows[0][j].GetType() == typeof(DateTime))
                            sqlstr += dt.Columns[j].ColumnName + " = '" + Convert.ToDateTime(dt.Rows[0][j]).ToString("yyyy-MM-dd HH:mm:ss.fffffff") + "',";
                        else if (dt.Rows[0][j].GetType() == typeof(bool))
                        {
                            string val = dt.Rows[0][j].ToString() == "False" ? "0" : "1";
                            sqlstr += dt.Columns[j].ColumnName + " = " + val + ",";
                        }
                        else

                            sqlstr += dt.Columns[j].ColumnName + " = " + Convert.ToString(dt.Rows[0][j], CultureInfo.InvariantCulture) + ",";
                    }
                }
                else
                {
                    where += dt.Rows[0][j].ToString();
                }
            }
            // Drops the trailing comma after the last assignment.
            if (sqlstr != string.Empty)
                sqlstr = sqlstr.Substring(0, sqlstr.Length - 1);
            // Example: table T, row {ID=7, Name="A", Count=3} gives "UPDATE T SET Name = 'A',Count
            // = 3 WHERE ID=7".
            sqlstr += where;
            // True only when a row with that ID existed and was changed.
            return this.ExecuteNonQuery(sqlstr); 
        }

        /// <summary>
        /// Looks up by the ID column.
        /// </summary>
        public DataView GetByKeys(string _TableName, object _FieldValue)
        {
            return GetByKeys(_TableName, "ID", _FieldValue);
        }
        public DataView GetByKeys(string _TableName, string _FieldName, object _FieldValue)
        {
            // The table and field names are placed into the SQL text, while the value is bound as
            // @FieldValue. The result is the table's default view, with no filter or sort.
            string sqlstr = "SELECT * FROM " + _TableName +  " WHERE " + _FieldName + "=@FieldValue";
            DataTable dt = ExecuteDataTable(sqlstr, _TableName, new SQLiteParameter("@FieldValue", KeyValue(_FieldValue)));
            if (dt != null)
            return dt.DefaultView;
        else
            return null;
        }

        public bool DeleteByKeys(string _TableName, string _FieldName, object _FieldValue)
        {
            string sqlstr = "DELETE FROM " + _TableName + " WHERE " + _FieldName + "=@FieldValue";
            return ExecuteNonQuery(sqlstr, new SQLiteParameter("@FieldValue", KeyValue(_FieldValue)));
        }

        /// <summary>
        /// Lets callers pass a value already written as an SQL string literal. Example: "'O''Neil'"
        /// is bound as O'Neil. A lone "'" or any unquoted value passes through unchanged.
        /// </summary>
        private static object KeyValue(object value)
        {
            string text = value as string;
            if (text != null && text.Length >= 2 && text.StartsWith("'") && text.EndsWith("'"))
                return text.Substring(1, text.Length - 2).Replace("''", "'");
            return value;
        }
        public bool DeleteAll(string _TableName)
        {
            string sqlstr = "DELETE FROM " + _TableName;
            return ExecuteNonQuery(sqlstr);
        }
        /// <summary>
        /// "WHERE 1=0" matches no rows, but the adapter still builds the result's columns. The
        /// caller gets an empty table with the real column names, renamed to the table name.
        /// </summary>
        public DataTable GetSchemaTable(string _TableName)
        {
            return ExecuteDataTable("SELECT * FROM " + _TableName + " WHERE 1=0", _TableName);
        }
        public DataTable GetAll(string _TableName)
        {
            return ExecuteDataTable("SELECT * FROM " + _TableName, _TableName);
        }
        /// <summary>
        /// condition and orderBy are placed into the SQL text as given, for example "WHERE
        /// Deleted=0" and "ORDER BY Name"; pass empty strings to omit them.
        /// </summary>
        public DataTable GetAllByFilters(string _TableName,string condition,string orderBy)
        {
            return ExecuteDataTable("SELECT * FROM " + _TableName + " " + condition + " " + orderBy , _TableName);
        }
        /// <summary>
        /// condition must include its own WHERE keyword. The count is read from the first cell of
        /// the result.
        /// </summary>
        public long CountRecords(string _TableName, string condition)
        {
            DataTable dt = ExecuteDataTable("SELECT  COUNT(*) AS TotalRecords FROM " + _TableName + " "
                                                        + condition, _TableName);
            if (dt.Rows.Count > 0)
                return Convert.ToInt64(dt.Rows[0][0]);
            else
                return 0;
        }

        private DataTable ExecuteDataTable(string CommandText, string _TableName)
        {
            return ExecuteDataTable(CommandText, _TableName, new SQLiteParameter[0]);
        }

        /// <summary>
        /// The adapter names its first result table "Table". Renaming it lets the insert and update
        /// methods, which take the table name from dt.TableName, target the right table. A
        /// statement that yields no result set gives an empty, unnamed table.
        /// </summary>
        private DataTable ExecuteDataTable(string CommandText, string _TableName, params SQLiteParameter[] parameters)
        {
            DataSet ds = ExecuteDataset(CommandText, parameters);
            if (ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = _TableName;
                return ds.Tables[0];
            }
            else
                return new DataTable();
        }
        
        public DataSet ExecuteDataset(string CommandText)
        {
            return ExecuteDataset(CommandText, new SQLiteParameter[0]);
        }

        private DataSet ExecuteDataset(string CommandText, params SQLiteParameter[] parameters)
        {
            try 
	        {	        
		        // The connection opens on each call and closes in finally, even when the command
		        // fails.
		        _mainConnection.Open();
                _mainCommand = _mainConnection.CreateCommand();
                _mainCommand.CommandText = CommandText;
                _mainCommand.Parameters.AddRange(parameters);
                _mainDataAdapter = new SQLiteDataAdapter(_mainCommand);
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
        private bool ExecuteNonQuery(string CommandText)
        {
            return ExecuteNonQuery(CommandText, new SQLiteParameter[0]);
        }

        private bool ExecuteNonQuery(string CommandText, params SQLiteParameter[] parameters)
        {
            try
            {
                _mainConnection.Open();
                _mainCommand = _mainConnection.CreateCommand();
                _mainCommand.CommandText = CommandText;
                _mainCommand.Parameters.AddRange(parameters);
                // The affected-row count converts to false for 0 and to true for any other number,
                // so a DELETE that matches nothing returns false.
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
        /// Returns the first column of the first result row as an int, or 0 when the query returns
        /// no row.
        /// </summary>
        private int GetIdentity(string CommandText)
        {
            try
            {
                _mainConnection.Open();
                _mainCommand = _mainConnection.CreateCommand();
                _mainCommand.CommandText = CommandText;
                SQLiteDataReader dr = _mainCommand.ExecuteReader();
                int identity = 0;
                if (dr.Read())
                     identity = Convert.ToInt32(dr[0]);
                dr.Close();
                return identity;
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
        /// Copies only the rows visible through the view, in the view's sort order, into a new
        /// table with the same schema.
        /// </summary>
        public  DataTable ConvertDataViewIntoDataTable(DataView dv)
        {

            DataTable dt = dv.Table.Clone();
            for (int i = 0; i < dv.Count; i++)
            {
                dt.ImportRow(dv[i].Row);
            }

            return dt;
        }


    }
        
}
