using System;
using System.Configuration;
using System.Data;
using QuaveVio;

namespace SqlEngineExample {
    // Runs two SqlEngine calls through the configured ConnStr entry (SQL Server on 127.0.0.1) and prints what
    // comes back. SQL Server is not on these machines: each call reports its connection error.
    class Program {
        static void Main() {
            ConnectionStringSettings entry = ConfigurationManager.ConnectionStrings["ConnStr"];
            Console.WriteLine("ConnStr = \"" + entry.ConnectionString + "\" (" + entry.ProviderName + ")");
            Run("ExecuteScalar(\"SELECT @@VERSION\")", () => SqlEngine.ExecuteScalar(SqlEngine.ConnStr, CommandType.Text, "SELECT @@VERSION"));
            Run("ExecuteDataset(\"SELECT name FROM sys.databases\")", () => {
                DataTable table = SqlEngine.ExecuteDataset(SqlEngine.ConnStr, CommandType.Text, "SELECT name FROM sys.databases").Tables[0];
                return table.Rows.Count + " rows";
            });
        }

        static void Run(string call, Func<object> run) {
            try {
                Console.WriteLine("SqlEngine." + call + " = " + run());
            } catch (Exception ex) {
                Console.WriteLine("SqlEngine." + call + " failed: " + ex.GetType().FullName + ": " + ex.Message);
            }
        }
    }
}
