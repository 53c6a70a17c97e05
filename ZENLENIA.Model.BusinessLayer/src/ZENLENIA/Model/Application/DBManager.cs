/*
 * Wraps one SQLite database file and builds SQL for reading, inserting, updating and deleting rows
 * of named tables. The public row methods assemble statement text from table and column names and
 * pass values as parameters, then hand off to the private ExecuteDataset, ExecuteNonQuery or
 * GetIdentity helpers. Those helpers share one connection and one command field. Each of them
 * opens the connection and closes it in a finally block, so the connection is only open during a
 * single statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using Common;

namespace ZENLENIA.Model.Application
{
	/// <summary>
	/// Provides the means for connecting and performing CRUD operations on a database.
	/// </summary>
	public class DBManager : IDisposable
	{
		/// <summary>
		/// Created and configured once in InitClass; reused by every query and released by Dispose.
		/// </summary>
		private SQLiteConnection _mainConnection;
		private SQLiteCommand _mainCommand;
		private SQLiteDataAdapter _mainDataAdapter;
		private bool _isDisposed;

		public DBManager()
		{
			InitClass();
		}

		protected SQLiteConnection MainConnection
		{
			get
			{
				return _mainConnection;
			}
		}

		private void InitClass()
		{
			try
			{
				// Errors while building the connection are logged and swallowed, so the
				// constructor does not throw on a bad data path.
				this._mainConnection = new SQLiteConnection();
				SQLiteConnectionStringBuilder connectionString = new SQLiteConnectionStringBuilder();
				// The database file is MMDB.db under MMParams.AppUserDataPath, with Persist
				// journal mode and a password on the connection string.
				connectionString.JournalMode = SQLiteJournalModeEnum.Persist;
				connectionString.DataSource = Path.Combine(MMParams.AppUserDataPath, "MMDB.db");
				connectionString.Password = "<database-password>";
				this._mainConnection.ConnectionString = connectionString.ConnectionString;
				this._isDisposed = false;
			}
			catch (Exception ex)
			{
				Logs.ErrorLog(ex);
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// After disposal the connection field is null, so later calls to the query methods fail.
		/// </summary>
		protected virtual void Dispose(bool bIsDisposing)
		{
			if (!this._isDisposed)
			{
				if (bIsDisposing)
				{
					this._mainConnection.Dispose();
					this._mainConnection = null;
				}
			}
			this._isDisposed = true;
		}

		public long InsertRow(ref System.Data.DataTable dt)
		{
			bool isAutoIncrement = false;
			List<SQLiteParameter> parameters = new List<SQLiteParameter>();
			string query = "INSERT INTO " + dt.TableName;
			string values = " VALUES(";
			string cols = " (";
			for (int c = 0; c < dt.Columns.Count; c++)
			{
				if (dt.Columns[c].ColumnName != "ID")
				{
					if (dt.Rows[0][c] != System.DBNull.Value)
					{
						string parameterName = "@p" + c;
						if (dt.Rows[0][c].GetType() == typeof(string))
							parameters.Add(new SQLiteParameter(parameterName, dt.Rows[0][c].ToString()));
						else if (dt.Rows[0][c].GetType() == typeof(DateTime))
							parameters.Add(new SQLiteParameter(parameterName, Convert.ToDateTime(dt.Rows[0][c]).ToString("yyyy-MM-dd HH:mm:ss.fffffff")));
						else if (dt.Rows[0][c].GetType() == typeof(bool))
						{
							int bitValue = dt.Rows[0][c].ToString() == "False" ? 0 : 1;
							parameters.Add(new SQLiteParameter(parameterName, (object)bitValue));
						}
						else
							parameters.Add(new SQLiteParameter(parameterName, dt.Rows[0][c]));
						values += parameterName + ",";
						cols += dt.Columns[c].ColumnName + ",";
					}
				}
				else
					isAutoIncrement = true;
			}
			if (values != string.Empty)
				values = values.Substring(0, values.Length - 1);
			values += ") ";
			if (cols != string.Empty)
				cols = cols.Substring(0, cols.Length - 1);
			cols += ") ";
			query = query + cols + values;

			// An ID column marks the table as auto-increment. After a successful insert the
			// largest ID in the table is returned. The method returns 0 when there is no ID column
			// or when no row was affected.
			if (ExecuteNonQuery(query, parameters))
			{
				if (isAutoIncrement)
					return GetIdentity("SELECT MAX(ID) FROM " + dt.TableName);
				else
					return 0;
			}
			return 0;
		}

		public bool UpdateRow(ref DataTable dt)
		{
			List<SQLiteParameter> parameters = new List<SQLiteParameter>();
			string query = "UPDATE " + dt.TableName + " SET ";
			string qc = " WHERE ID=";
			for (int c = 0; c < dt.Columns.Count; c++)
			{
				if (dt.Columns[c].ColumnName != "ID")
				{
					if (dt.Rows[0][c] != System.DBNull.Value)
					{
						string parameterName = "@p" + c;
						if (dt.Rows[0][c].GetType() == typeof(string))
							parameters.Add(new SQLiteParameter(parameterName, dt.Rows[0][c].ToString()));
						else if (dt.Rows[0][c].GetType() == typeof(DateTime))
							parameters.Add(new SQLiteParameter(parameterName, Convert.ToDateTime(dt.Rows[0][c]).ToString("yyyy-MM-dd HH:mm:ss.fffffff")));
						else if (dt.Rows[0][c].GetType() == typeof(bool))
						{
							int bitValue = dt.Rows[0][c].ToString() == "False" ? 0 : 1;
							parameters.Add(new SQLiteParameter(parameterName, (object)bitValue));
						}
						else
							parameters.Add(new SQLiteParameter(parameterName, dt.Rows[0][c]));
						query += dt.Columns[c].ColumnName + " = " + parameterName + ",";
					}
				}
				else
				{
					qc += "@ID";
					parameters.Add(new SQLiteParameter("@ID", dt.Rows[0][c]));
				}
			}
			// Drops the trailing comma after the last SET assignment.
			if (query != string.Empty)
				query = query.Substring(0, query.Length - 1);
			query += qc;
			return ExecuteNonQuery(query, parameters);
		}

		/// <summary>
		/// Returns the specified record.
		/// </summary>
		/// <param name="_TableName">Name of the table.</param>
		/// <param name="_FieldValue">Desired ID value.</param>
		/// <returns></returns>
		public DataView GetByKeys(string _TableName, object _FieldValue)
		{
			return GetByKeys(_TableName, "ID", _FieldValue);
		}

		/// <summary>
		/// The table and field names are concatenated into the SQL text, and only the value is sent
		/// as a parameter.
		/// </summary>
		public DataView GetByKeys(string _TableName, string _FieldName, object _FieldValue)
		{
			List<SQLiteParameter> parameters = new List<SQLiteParameter>();
			parameters.Add(new SQLiteParameter("@FieldValue", GetParameterValue(_FieldValue)));
			string query = "SELECT * FROM " + _TableName + " WHERE " + _FieldName + "=@FieldValue";
			DataTable dt = this.ExecuteDataTable(query, _TableName, parameters);
			if (dt != null)
				return dt.DefaultView;
			else
				return null;
		}

		public bool DeleteByKeys(string _TableName, string _FieldName, object _FieldValue)
		{
			List<SQLiteParameter> parameters = new List<SQLiteParameter>();
			parameters.Add(new SQLiteParameter("@FieldValue", GetParameterValue(_FieldValue)));
			string query = "DELETE FROM " + _TableName + " WHERE " + _FieldName + "=@FieldValue";
			return ExecuteNonQuery(query, parameters);
		}

		public DataTable GetSchemaTable(string _TableName)
		{
			// The condition matches no rows, so the result carries just the table's columns.
			return ExecuteDataTable("SELECT * FROM " + _TableName + " WHERE 1=0", _TableName);
		}

		public DataTable GetAll(string _TableName)
		{
			return ExecuteDataTable("SELECT * FROM " + _TableName, _TableName);
		}

		#region Database utility methods...

		/// <summary>
		/// Strips one layer of SQL quoting from a value that is already quoted. For example,
		/// 'O''Brien' becomes O'Brien. A lone quote character and non-string values pass through
		/// unchanged.
		/// </summary>
		private static object GetParameterValue(object _FieldValue)
		{
			string text = _FieldValue as string;
			if (text != null && text.Length > 1 && text.StartsWith("'") && text.EndsWith("'"))
				return text.Substring(1, text.Length - 2).Replace("''", "'");
			return _FieldValue;
		}

		public DataTable ExecuteDataTable(string CommandText)
		{
			return ExecuteDataTable(CommandText, "DataTable");
		}

		public DataTable ExecuteDataTable(string CommandText, string _TableName)
		{
			return ExecuteDataTable(CommandText, _TableName, null);
		}

		/// <summary>
		/// Renames the first result table to the given name, which InsertRow and UpdateRow later
		/// use as the target table. Returns an empty table when no result set comes back.
		/// </summary>
		private DataTable ExecuteDataTable(string CommandText, string _TableName, List<SQLiteParameter> parameters)
		{
			DataSet _ds = ExecuteDataset(CommandText, parameters);
			if (_ds.Tables.Count > 0)
			{
				_ds.Tables[0].TableName = _TableName;
				return _ds.Tables[0];
			}
			else
				return new DataTable();
		}

		public DataSet ExecuteDataset(string CommandText)
		{
			return ExecuteDataset(CommandText, null);
		}

		private DataSet ExecuteDataset(string CommandText, List<SQLiteParameter> parameters)
		{
			try
			{
				_mainConnection.Open();
				_mainCommand = _mainConnection.CreateCommand();
				_mainDataAdapter = new System.Data.SQLite.SQLiteDataAdapter(CommandText, _mainConnection);
				if (parameters != null)
					foreach (SQLiteParameter parameter in parameters)
						_mainDataAdapter.SelectCommand.Parameters.Add(parameter);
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

		public bool ExecuteNonQuery(string CommandText)
		{
			return ExecuteNonQuery(CommandText, null);
		}

		/// <summary>
		/// The affected-row count is turned into a bool, so zero rows gives false and any other
		/// count gives true.
		/// </summary>
		private bool ExecuteNonQuery(string CommandText, List<SQLiteParameter> parameters)
		{
			try
			{
				_mainConnection.Open();
				_mainCommand = _mainConnection.CreateCommand();
				_mainCommand.CommandText = CommandText;
				if (parameters != null)
					foreach (SQLiteParameter parameter in parameters)
						_mainCommand.Parameters.Add(parameter);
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
		/// Reads the first column of the first row, or returns 0 when the query yields no row.
		/// </summary>
		private int GetIdentity(string CommandText)
		{
			try
			{
				_mainConnection.Open();
				_mainCommand = _mainConnection.CreateCommand();
				_mainCommand.CommandText = CommandText;
				SQLiteDataReader reader = _mainCommand.ExecuteReader();
				int val = 0;
				if (reader.Read())
					val = Convert.ToInt32(reader[0]);
				reader.Close();
				return val;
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
		#endregion
	}
}
