/*
 * Runs SQL text or stored procedures against SQL Server through Enterprise Library with one static
 * call, returning a row count, a DataSet, an open SqlDataReader or a single value. Every method
 * first gets a Database from CreateDatabase. That is either for the connection string it is passed
 * or, in the SqlTransaction overloads, for whatever the shared ConnStr field holds at that moment.
 * It then builds a DbCommand, attaches any parameters, executes it and detaches the parameters
 * again. Most overloads set the command timeout to zero, so they wait as long as the server takes.
 */
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using QuaveVio;

namespace QuaveVio
{
    public static class SqlEngine
    {
        /// <summary>
        /// The value "ConnStr" acts as a marker. While it is unchanged, CreateDatabase uses the
        /// configured database entry of that name. Any other value is taken as a full SQL Server
        /// connection string. Assigning it changes the target database of every later call in the
        /// AppDomain that runs on a transaction or is passed ConnStr.
        /// </summary>
        public static string ConnStr = "ConnStr";
        public static int CommandTimeOut = 30;

        /// <summary>
        /// Parameterless form used by every SqlTransaction overload; it reads ConnStr at call time,
        /// so with ConnStr unchanged it yields the configured "ConnStr" entry.
        /// </summary>
        public static Database CreateDatabase()
        {
            return CreateDatabase(ConnStr);
        }

        /// <summary>
        /// A Database for the connection string a method is given; "ConnStr" names the configured
        /// entry.
        /// </summary>
        public static Database CreateDatabase(string connectionString)
        {
            Database db;
            // Exact, case-sensitive comparison: only the literal "ConnStr" goes to configuration,
            // while a value such as "connstr" falls to the else branch and is passed on as a
            // connection string.
            if (connectionString == "ConnStr")
                db = DatabaseFactory.CreateDatabase("ConnStr");
            else
            {
                // Resolving the provider by invariant name requires System.Data.SqlClient to be
                // registered with DbProviderFactories, otherwise GetFactory throws, so the else
                // branch always targets SQL Server.
                DbProviderFactory factory = DbProviderFactories.GetFactory("System.Data.SqlClient");
                // GenericDatabase pairs the raw string with the SqlClient factory, so any SQL
                // Server connection string can be used without a configuration entry.
                db = new GenericDatabase(connectionString, factory); 
            }

            return db;
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText)
        {
            Database db = CreateDatabase(connectionString);
            DbCommand cmd = db.GetSqlStringCommand(commandText);
            // A CommandTimeout of 0 means no limit in ADO.NET: a long statement blocks the caller
            // until the server finishes instead of failing after the provider's 30-second default.
            cmd.CommandTimeout = 0;
            // Assigned after GetSqlStringCommand, which creates a Text command, so passing
            // CommandType.StoredProcedure makes commandText be read as a procedure name.
            cmd.CommandType = commandType;

            // Without a transaction Enterprise Library opens a connection for this call and closes
            // it afterwards; the result is the rows-affected count, or -1 when the batch reports
            // no counts, as under SET NOCOUNT ON.
            return db.ExecuteNonQuery(cmd);
           
        }

        /// <summary>
        /// The params form lets callers pass parameters inline, as in ExecuteNonQuery(cs,
        /// "procName", p1, p2); with no extra arguments paramList is an empty array and the
        /// procedure runs without parameters.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, string spName, params object[] paramList)
        {
            Database db = CreateDatabase(connectionString);
            DbCommand cmd = db.GetStoredProcCommand(spName);
            cmd.CommandTimeout = 0;

            for (int i = 0; i < paramList.Length; i++)
            {
                // Parameters.Add takes object, and the SqlClient collection accepts only
                // SqlParameter instances, so any other element throws InvalidCastException before
                // the command runs.
                cmd.Parameters.Add(paramList[i]);
            }

            int result = db.ExecuteNonQuery(cmd);
            // A SqlParameter can belong to only one parameter collection at a time, so detaching
            // here lets a caller pass the same parameter objects to a later call without an
            // ArgumentException; output and return values stay readable on the caller's objects.
            cmd.Parameters.Clear();

            return result;
        }

        /// <summary>
        /// A null paramList throws NullReferenceException at paramList.Length; an empty array runs
        /// the text with no parameters.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] paramList)
        {
            Database db = CreateDatabase(connectionString);
            DbCommand cmd = db.GetSqlStringCommand(commandText);
            cmd.CommandTimeout = 0;
            cmd.CommandType = commandType;

            for (int i = 0; i < paramList.Length; i++)
                cmd.Parameters.Add(paramList[i]);

            int result = db.ExecuteNonQuery(cmd);
            cmd.Parameters.Clear();

            return result;
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, SqlParameter param)
        {
            Database db = CreateDatabase(connectionString);
            DbCommand cmd = db.GetSqlStringCommand(commandText);
            cmd.CommandTimeout = 0;
            cmd.CommandType = commandType;

            // Add throws ArgumentNullException for a null param, so this overload needs exactly
            // one real parameter.
            cmd.Parameters.Add(param);

            int result = db.ExecuteNonQuery(cmd);
            cmd.Parameters.Clear();

            return result;
        }

        /// <summary>
        /// The Database comes from ConnStr, but Enterprise Library binds the command to
        /// transaction.Connection and the transaction, so the statement runs inside it and no
        /// connection is opened or closed here; the caller commits or rolls back.
        /// </summary>
        public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] paramList)
        {
            Database db = CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(commandText);
            cmd.CommandTimeout = 0;
            cmd.CommandType = commandType;

            for (int i = 0; i < paramList.Length; i++)
                cmd.Parameters.Add(paramList[i]);

            int result = db.ExecuteNonQuery(cmd, transaction);
            cmd.Parameters.Clear();

            return result;
        }

        public static int ExecuteNonQuery(SqlTransaction transaction, string spName, SqlParameter[] paramList)
        {
            Database db = CreateDatabase();
            DbCommand cmd = db.GetStoredProcCommand(spName);
            cmd.CommandTimeout = 0;

            for (int i = 0; i < paramList.Length; i++)
                cmd.Parameters.Add(paramList[i]);

            int result = db.ExecuteNonQuery(cmd, transaction);
            cmd.Parameters.Clear();

            return result;
        }

        /// <summary>
        /// ExecuteDataSet opens a connection, fills a new DataSet with one table per result set
        /// (Table, Table1 and so on) and closes the connection, so the result holds no open
        /// resources.
        /// </summary>
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
        {
            Database db = CreateDatabase(connectionString);
            DataSet dataset = new DataSet();
            DbCommand cmd = db.GetSqlStringCommand(commandText);
            cmd.CommandTimeout = 0;

            dataset = db.ExecuteDataSet(cmd);
            return dataset;
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, SqlParameter[] paramList)
        {
            Database db = CreateDatabase(connectionString);
            DataSet dataset = new DataSet();
            DbCommand cmd = db.GetSqlStringCommand(commandText);
            cmd.CommandType = commandType;
            cmd.CommandTimeout = 0;

            for (int i = 0; i < paramList.Length; i++)
                cmd.Parameters.Add(paramList[i]);

            dataset = db.ExecuteDataSet(cmd);
            cmd.Parameters.Clear();

            return dataset;
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, SqlParameter param)
        {
            Database db = CreateDatabase(connectionString);
            DataSet dataset = new DataSet();
            DbCommand cmd = db.GetSqlStringCommand(commandText);
            cmd.CommandType = commandType;
            cmd.CommandTimeout = 0;

            cmd.Parameters.Add(param);

            dataset = db.ExecuteDataSet(cmd);
            cmd.Parameters.Clear();

            return dataset;
        }

        /// <summary>
        /// GetStoredProcCommand already sets CommandType.StoredProcedure, so spName is run as a
        /// procedure without setting the type.
        /// </summary>
        public static DataSet ExecuteDataset(string connectionString, string spName, SqlParameter[] paramList)
        {
            Database db = CreateDatabase(connectionString);
            DataSet dataset = new DataSet();
            DbCommand cmd = db.GetStoredProcCommand(spName);
            cmd.CommandTimeout = 0;

            for (int i = 0; i < paramList.Length; i++)
                cmd.Parameters.Add(paramList[i]);

            dataset = db.ExecuteDataSet(cmd);
            cmd.Parameters.Clear();

            return dataset;
        }

        /// <summary>
        /// Filled on the transaction's connection, which stays open afterwards for the caller's
        /// further work in the same transaction.
        /// </summary>
        public static DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText)
        {
            Database db = CreateDatabase();
            DataSet dataset = new DataSet();
            DbCommand cmd = db.GetSqlStringCommand(commandText);
            cmd.CommandTimeout = 0;

            dataset = db.ExecuteDataSet(cmd, transaction);
            return dataset;
        }

        public static DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] paramList)
        {
            Database db = CreateDatabase();
            DataSet dataset = new DataSet();
            DbCommand cmd = db.GetSqlStringCommand(commandText);
            cmd.CommandType = commandType;
            cmd.CommandTimeout = 0;

            for (int i = 0; i < paramList.Length; i++)
                cmd.Parameters.Add(paramList[i]);

            dataset = db.ExecuteDataSet(cmd, transaction);
            cmd.Parameters.Clear();

            return dataset;
        }

        /// <summary>
        /// Returns an open reader whose connection Enterprise Library closes when the reader is
        /// closed, so the caller must dispose it or the connection stays out of the pool; the cast
        /// throws InvalidCastException if another IDataReader type comes back.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText)
        {
            Database db = CreateDatabase(connectionString);         
            // No timeout is set here, so the provider default of 30 seconds applies, unlike the
            // overloads below that set 0.
            return (SqlDataReader)db.ExecuteReader(commandType, commandText);
        }

        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, SqlParameter[] paramList)
        {
            Database db = CreateDatabase(connectionString);
            DbCommand cmd = db.GetSqlStringCommand(commandText);
            cmd.CommandType = commandType;
            cmd.CommandTimeout = 0;
            for (int i = 0; i < paramList.Length; i++)
                cmd.Parameters.Add(paramList[i]);

            SqlDataReader result = (SqlDataReader)db.ExecuteReader(cmd);
            cmd.Parameters.Clear();

            return result;
        }

        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, SqlParameter param)
        {
            Database db = CreateDatabase(connectionString);
            DbCommand cmd = db.GetSqlStringCommand(commandText);
            cmd.CommandType = commandType;
            cmd.CommandTimeout = 0;

            cmd.Parameters.Add(param);

            SqlDataReader result = (SqlDataReader)db.ExecuteReader(cmd);
            cmd.Parameters.Clear();

            return result;
        }

        /// <summary>
        /// The returned reader streams rows from the procedure's result sets; callers advance with
        /// NextResult to reach the second and later sets.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, string spName, SqlParameter[] paramList)
        {
            Database db = CreateDatabase(connectionString);
            DbCommand cmd = db.GetStoredProcCommand(spName);
            cmd.CommandTimeout = 0;

            for (int i = 0; i < paramList.Length; i++)
                cmd.Parameters.Add(paramList[i]);

            SqlDataReader result = (SqlDataReader)db.ExecuteReader(cmd);
            cmd.Parameters.Clear();

            return result;
        }

        /// <summary>
        /// The reader runs on the transaction's connection and does not close it; dispose the
        /// reader before the next command on that transaction, since a SqlConnection without MARS
        /// allows one open reader at a time.
        /// </summary>
        public static SqlDataReader ExecuteReader(SqlTransaction transaction, CommandType commandType, string commandText)
        {
            Database db = CreateDatabase();
            return (SqlDataReader)db.ExecuteReader(transaction, commandType, commandText);
        }

        public static SqlDataReader ExecuteReader(SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] paramList)
        {
            Database db = CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(commandText);
            cmd.CommandType = commandType;
            cmd.CommandTimeout = 0;

            for (int i = 0; i < paramList.Length; i++)
                cmd.Parameters.Add(paramList[i]);

            SqlDataReader result = (SqlDataReader)db.ExecuteReader(cmd, transaction);
            cmd.Parameters.Clear();

            return result;
        }

        public static SqlDataReader ExecuteReader(SqlTransaction transaction, string spName, SqlParameter[] paramList)
        {
            Database db = CreateDatabase();
            DbCommand cmd = db.GetStoredProcCommand(spName);
            cmd.CommandTimeout = 0;

            for (int i = 0; i < paramList.Length; i++)
                cmd.Parameters.Add(paramList[i]);

            SqlDataReader result = (SqlDataReader)db.ExecuteReader(cmd, transaction);
            cmd.Parameters.Clear();

            return result;
        }

        /// <summary>
        /// ExecuteScalar returns the first column of the first row: null when the query yields no
        /// rows and DBNull.Value when that cell is SQL NULL, so callers should check both before
        /// casting.
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText)
        {
            object result = new object();

            Database db = CreateDatabase(connectionString);
            result = db.ExecuteScalar(commandType, commandText);

            return result;
        }

        /// <summary>
        /// No timeout is set on this command, so it keeps the provider default of 30 seconds.
        /// </summary>
        public static object ExecuteScalar(string connectionString, string spName, SqlParameter[] paramList)
        {
            object result = new object();
            Database db = CreateDatabase(connectionString);
            // The parameters in paramList are added to the stored procedure command as named
            // parameters.
            DbCommand cmd = db.GetStoredProcCommand(spName);
            for (int i = 0; i < paramList.Length; i++)
                cmd.Parameters.Add(paramList[i]);

            result = db.ExecuteScalar(cmd);
            cmd.Parameters.Clear();

            return result;
        }

        /// <summary>
        /// Passing the transaction straight to Enterprise Library runs the text on that
        /// transaction's connection; commandType chooses text or procedure and the default timeout
        /// applies.
        /// </summary>
        public static object ExecuteScalar(SqlTransaction transaction, CommandType commandType, string commandText)
        {
            object result = new object();

            Database db = CreateDatabase();
            result = db.ExecuteScalar(transaction, commandType, commandText);

            return result;
        }

        /// <summary>
        /// The value is read and the internal reader closed before returning, so nothing stays open
        /// on the transaction's connection for the next command.
        /// </summary>
        public static object ExecuteScalar(SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] paramList)
        {
            object result = new object();
            Database db = CreateDatabase();
            DbCommand cmd = db.GetSqlStringCommand(commandText);
            cmd.CommandType = commandType;
            cmd.CommandTimeout = 0;

            for (int i = 0; i < paramList.Length; i++)
                cmd.Parameters.Add(paramList[i]);

            result = db.ExecuteScalar(cmd, transaction);
            cmd.Parameters.Clear();

            return result;
        }

        /// <summary>
        /// Clearing afterwards lets the same SqlParameter array be passed again to the next call in
        /// the same transaction, for example when running one procedure once per row.
        /// </summary>
        public static object ExecuteScalar(SqlTransaction transaction, string spName, SqlParameter[] paramList)
        {
            object result = new object();
            Database db = CreateDatabase();
            DbCommand cmd = db.GetStoredProcCommand(spName);
            cmd.CommandTimeout = 0;

            for (int i = 0; i < paramList.Length; i++)
                cmd.Parameters.Add(paramList[i]);

            result = db.ExecuteScalar(cmd, transaction);
            cmd.Parameters.Clear();

            return result;
        }
    }
}
