// Stands in for Database of the Enterprise Library data block (Microsoft.Practices.EnterpriseLibrary.Data),
// which no registry serves; only the members QuaveVio.SqlEngine calls, over ADO.NET. Without a transaction each
// call opens its own connection; with one it runs on the transaction's connection.
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
        readonly string connectionString;
        readonly DbProviderFactory factory;

        /// <summary>
        /// Neither argument is checked here, so an empty connection string fails only when Open
        /// connects; Enterprise Library's Database constructor rejects a null or empty connection
        /// string and a null factory when it is built.
        /// </summary>
        protected Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            this.connectionString = connectionString;
            factory = dbProviderFactory;
        }

        public DbCommand GetSqlStringCommand(string query) => Command(CommandType.Text, query);
        public DbCommand GetStoredProcCommand(string storedProcedureName) => Command(CommandType.StoredProcedure, storedProcedureName);

        public int ExecuteNonQuery(DbCommand command) => ExecuteNonQuery(command, null);
        public int ExecuteNonQuery(DbCommand command, DbTransaction transaction) => Run(command, transaction, c => c.ExecuteNonQuery());

        public DataSet ExecuteDataSet(DbCommand command) => ExecuteDataSet(command, null);
        public DataSet ExecuteDataSet(DbCommand command, DbTransaction transaction) => Run(command, transaction, c =>
        {
            DataSet dataSet = new DataSet();
            using (DbDataAdapter adapter = factory.CreateDataAdapter())
            {
                adapter.SelectCommand = c;
                adapter.Fill(dataSet);   // tables "Table", "Table1", ... one per result set
            }
            return dataSet;
        });

        public IDataReader ExecuteReader(CommandType commandType, string commandText) => ExecuteReader(Command(commandType, commandText), null);
        public IDataReader ExecuteReader(DbTransaction transaction, CommandType commandType, string commandText) => ExecuteReader(Command(commandType, commandText), transaction);
        public IDataReader ExecuteReader(DbCommand command) => ExecuteReader(command, null);
        public IDataReader ExecuteReader(DbCommand command, DbTransaction transaction)
        {
            if (transaction != null)
                return Run(command, transaction, c => c.ExecuteReader());
            // The connection stays open for the reader and closes with it.
            DbConnection connection = Open();
            try
            {
                command.Connection = connection;
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        public object ExecuteScalar(CommandType commandType, string commandText) => ExecuteScalar(Command(commandType, commandText), null);
        public object ExecuteScalar(DbTransaction transaction, CommandType commandType, string commandText) => ExecuteScalar(Command(commandType, commandText), transaction);
        public object ExecuteScalar(DbCommand command) => ExecuteScalar(command, null);
        public object ExecuteScalar(DbCommand command, DbTransaction transaction) => Run(command, transaction, c => c.ExecuteScalar());

        DbCommand Command(CommandType commandType, string commandText)
        {
            DbCommand command = factory.CreateCommand();
            command.CommandType = commandType;
            command.CommandText = commandText;
            return command;
        }

        DbConnection Open()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            try
            {
                connection.Open();
            }
            catch
            {
                connection.Dispose();
                throw;
            }
            return connection;
        }

        /// <summary>
        /// A null command fails here with a NullReferenceException, whereas the library's Database
        /// checks for it first and throws ArgumentNullException.
        /// </summary>
        T Run<T>(DbCommand command, DbTransaction transaction, Func<DbCommand, T> run)
        {
            if (transaction != null)
            {
                command.Connection = transaction.Connection;
                command.Transaction = transaction;
                return run(command);
            }
            using (DbConnection connection = Open())
            {
                command.Connection = connection;
                return run(command);
            }
        }
    }
}
