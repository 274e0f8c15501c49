// Stand-in for Enterprise Library Data's OracleDatabase and SqlDatabase (not served by any
// registry). Oracle is replaced by MariaDB here, so an Oracle connection string (Data Source,
// User ID, Password) is reached through the OLE DB stand-in as MSDAORA.
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Oracle
{
    public class OracleDatabase : Database
    {
        public OracleDatabase(string connectionString)
            : base("Provider=MSDAORA;" + connectionString, OleDbFactory.Instance)
        {
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    public class SqlDatabase : Database
    {
        public SqlDatabase(string connectionString)
            : base(connectionString, SqlClientFactory.Instance)
        {
        }
    }
}
