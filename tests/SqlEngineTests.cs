using System.Data;
using System.Data.SqlClient;
using QuaveVio;
using Xunit;

namespace Tests
{
    /// <summary>
    /// SqlEngine over the SqlClient provider. SQL Server is not on these machines, so the error a call meets shows
    /// which database it went to.
    /// </summary>
    public class SqlEngineTests
    {
        [Fact]
        public void ACallGoesToTheConnectionStringItIsGiven()
        {
            // nothing listens on port 1, and the tests' config has no ConnStr entry
            Assert.Throws<SqlException>(() => SqlEngine.ExecuteScalar("Data Source=127.0.0.1,1;Connect Timeout=2", CommandType.Text, "SELECT 1"));
        }
    }
}
