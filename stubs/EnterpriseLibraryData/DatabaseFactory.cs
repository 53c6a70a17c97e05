// Stands in for DatabaseFactory and GenericDatabase of the Enterprise Library data block
// (Microsoft.Practices.EnterpriseLibrary.Data), which no registry serves; only what QuaveVio.SqlEngine calls.
using System.Configuration;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        // The application config's connectionStrings entry of that name, over its providerName's factory.
        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
                throw new ConfigurationErrorsException("No connectionStrings entry named '" + name + "' in the application's config.");
            return new GenericDatabase(settings.ConnectionString, DbProviderFactories.GetFactory(settings.ProviderName));
        }
    }

    public class GenericDatabase : Database
    {
        public GenericDatabase(string connectionString, DbProviderFactory dbProviderFactory) : base(connectionString, dbProviderFactory) { }
    }
}
