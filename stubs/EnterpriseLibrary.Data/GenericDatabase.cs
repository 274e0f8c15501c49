// Stand-in for Enterprise Library Data's GenericDatabase, DatabaseFactory, DatabaseProviderFactory
// and the dataConfiguration section (not served by any registry). Connection strings come from the
// config file's connectionStrings; providerName System.Data.OleDb means the OLE DB stand-in.
using System.Configuration;
using System.Data.Common;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public class GenericDatabase : Database
    {
        public GenericDatabase(string connectionString, DbProviderFactory dbProviderFactory)
            : base(connectionString, dbProviderFactory)
        {
        }
    }

    public static class DatabaseFactory
    {
        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
            {
                throw new ConfigurationErrorsException("The connection string '" + name + "' is missing from the config file's connectionStrings.");
            }
            DbProviderFactory factory = settings.ProviderName == "System.Data.OleDb" ? OleDbFactory.Instance : DbProviderFactories.GetFactory(settings.ProviderName);
            return new GenericDatabase(settings.ConnectionString, factory);
        }
    }

    public class DatabaseProviderFactory
    {
        /// <summary>The database named by defaultDatabase of the dataConfiguration section.</summary>
        public Database CreateDefault()
        {
            DatabaseSettings settings = (DatabaseSettings)ConfigurationManager.GetSection("dataConfiguration");
            if (settings == null)
            {
                throw new ConfigurationErrorsException("The config file has no dataConfiguration section naming the defaultDatabase.");
            }
            return DatabaseFactory.CreateDatabase(settings.DefaultDatabase);
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data.Configuration
{
    public class DatabaseSettings : ConfigurationSection
    {
        [ConfigurationProperty("defaultDatabase")]
        public string DefaultDatabase => (string)this["defaultDatabase"];
    }
}
