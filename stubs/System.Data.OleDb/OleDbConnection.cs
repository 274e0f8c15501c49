// Stand-in for System.Data.OleDb.OleDbConnection, which Mono does not implement. It maps the OLE DB
// connection strings the code builds onto databases of the MariaDB server named by the appSettings
// key "OleDbServer" and hands the work on to MySqlConnector; a Jet connection to an Excel file
// (Extended Properties "Excel ...") opens the file itself (OleDbExcel, through NPOI).
using System.Configuration;
using System.Data.Common;
using MySqlConnector;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private string connectionString;

        internal MySqlConnection Inner;

        /// <summary>True, once opened, on a Jet / ACE file (the SYSCFG database), whose SQL writes dates as #...#.</summary>
        internal bool Jet { get; private set; }

        /// <summary>The open Excel file of a Jet connection whose Extended Properties name Excel.</summary>
        internal OleDbExcel Excel { get; private set; }

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; Inner = null; }
        }

        public override string Database => Inner?.Database ?? "";

        public override string DataSource => Inner?.DataSource ?? "";

        public override string ServerVersion => Inner?.ServerVersion;

        public override ConnectionState State => Excel != null ? ConnectionState.Open : Inner?.State ?? ConnectionState.Closed;

        public override void Open()
        {
            if (Inner == null)
            {
                DbConnectionStringBuilder given = new DbConnectionStringBuilder { ConnectionString = connectionString };
                Jet = IsJet(Value(given, "Provider"));
                if (Jet && Value(given, "Extended Properties").StartsWith("Excel", StringComparison.OrdinalIgnoreCase))
                {
                    Excel = Excel ?? new OleDbExcel(Value(given, "Data Source"));
                    return;
                }
                Inner = new MySqlConnection(MapConnectionString(connectionString));
            }
            OleDbException.Run(() => { Inner.Open(); return 0; });
        }

        /// <summary>An Excel file is written as it closes.</summary>
        public override void Close()
        {
            Excel?.Close();
            Excel = null;
            Inner?.Close();
        }

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);

        public new OleDbTransaction BeginTransaction() => (OleDbTransaction)BeginDbTransaction(IsolationLevel.Unspecified);

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) =>
            new OleDbTransaction(this, OleDbException.Run(() => Inner.BeginTransaction(isolationLevel)));

        public new OleDbCommand CreateCommand() => new OleDbCommand(null, this);

        protected override DbCommand CreateDbCommand() => CreateCommand();

        /// <summary>
        /// The Tables (restrictions: -, -, TABLE_NAME, TABLE_TYPE) and Columns (-, -, TABLE_NAME,
        /// COLUMN_NAME) schema rowsets of the connected database, read from information_schema.
        /// DATA_TYPE of a column is its OLE DB type code; MariaDB lists "no default" as NULL or 'NULL'.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            string[] restricted;
            string query;
            if (schema == OleDbSchemaGuid.Tables)
            {
                restricted = new[] { null, null, "TABLE_NAME", "TABLE_TYPE" };
                query = "SELECT TABLE_NAME, CASE TABLE_TYPE WHEN 'BASE TABLE' THEN 'TABLE' ELSE TABLE_TYPE END AS TABLE_TYPE FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()";
            }
            else if (schema == OleDbSchemaGuid.Columns)
            {
                restricted = new[] { null, null, "TABLE_NAME", "COLUMN_NAME" };
                query = "SELECT TABLE_NAME, COLUMN_NAME, NVL(COLUMN_DEFAULT, 'NULL') <> 'NULL' AS COLUMN_HASDEFAULT, IS_NULLABLE = 'YES' AS IS_NULLABLE, "
                    + "CASE WHEN DATA_TYPE IN ('char', 'varchar', 'text', 'mediumtext', 'longtext') THEN 130 WHEN DATA_TYPE IN ('date', 'datetime', 'timestamp') THEN 135 "
                    + "WHEN DATA_TYPE LIKE '%binary' OR DATA_TYPE LIKE '%blob' THEN 128 ELSE 131 END AS DATA_TYPE, "
                    + "CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE, DATETIME_PRECISION FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE()";
            }
            else
            {
                throw new ArgumentException("The OLE DB stand-in has no schema rowset " + schema + ".");
            }
            OleDbCommand command = CreateCommand();
            command.CommandText = "SELECT * FROM (" + query + ") SCHEMA_ROWSET WHERE 1 = 1";
            for (int index = 0; restrictions != null && index < restrictions.Length; index++)
            {
                if (restrictions[index] != null)
                {
                    command.CommandText += " AND " + restricted[index] + " = ?";
                    command.Parameters.AddWithValue(restricted[index], restrictions[index]);
                }
            }
            DataTable table = new DataTable(schema.ToString());
            new OleDbDataAdapter(command).Fill(table);
            return table;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
                Inner?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// MSDAORA / OraOLEDB: database = Data Source; SQLOLEDB: database = Initial Catalog, else
        /// Data Source; Jet / ACE: database = the file name without extension, user Admin. The server
        /// is the appSettings value "OleDbServer" (host or host:port).
        /// </summary>
        internal static string MapConnectionString(string oleDbConnectionString)
        {
            DbConnectionStringBuilder given = new DbConnectionStringBuilder { ConnectionString = oleDbConnectionString };
            string provider = Value(given, "Provider");
            string dataSource = Value(given, "Data Source");
            MySqlConnectionStringBuilder mapped = new MySqlConnectionStringBuilder
            {
                UserID = Value(given, "User ID"),
                Password = Value(given, "Password"),
                // The code takes part in no System.Transactions transaction; under Mono a WCF call
                // leaves a completed one on its thread, which enlisting would trip over.
                AutoEnlist = false,
                // A zero date (one the code wrote as text MariaDB does not parse) reads as DateTime.MinValue.
                ConvertZeroDateTime = true,
            };
            if (provider.StartsWith("MSDAORA", StringComparison.OrdinalIgnoreCase) || provider.StartsWith("OraOLEDB", StringComparison.OrdinalIgnoreCase))
            {
                mapped.Database = dataSource;
            }
            else if (provider.StartsWith("SQLOLEDB", StringComparison.OrdinalIgnoreCase))
            {
                string catalog = Value(given, "Initial Catalog");
                mapped.Database = catalog.Length > 0 ? catalog : dataSource;
            }
            else if (IsJet(provider))
            {
                mapped.Database = IO.Path.GetFileNameWithoutExtension(dataSource.Replace('\\', '/'));
                if (mapped.UserID.Length == 0)
                {
                    mapped.UserID = "Admin";
                }
            }
            else
            {
                throw new ArgumentException("The OLE DB provider '" + provider + "' has no MariaDB mapping (known: MSDAORA, OraOLEDB.Oracle, SQLOLEDB, Microsoft.Jet.OLEDB, Microsoft.ACE.OLEDB).");
            }
            string server = ConfigurationManager.AppSettings["OleDbServer"];
            if (string.IsNullOrEmpty(server))
            {
                throw new ConfigurationErrorsException("The appSettings key 'OleDbServer' (host or host:port of the MariaDB server) is missing from "
                    + AppDomain.CurrentDomain.SetupInformation.ConfigurationFile + ".");
            }
            string[] hostAndPort = server.Split(':');
            mapped.Server = hostAndPort[0];
            if (hostAndPort.Length > 1)
            {
                mapped.Port = uint.Parse(hostAndPort[1]);
            }
            // LW_DB_PORT, the port db/start serves on when it is set, wins over the setting's port.
            string port = Environment.GetEnvironmentVariable("LW_DB_PORT");
            if (!string.IsNullOrEmpty(port))
            {
                mapped.Port = uint.Parse(port);
            }
            return mapped.ConnectionString;
        }

        private static bool IsJet(string provider) =>
            provider.StartsWith("Microsoft.Jet.OLEDB", StringComparison.OrdinalIgnoreCase) || provider.StartsWith("Microsoft.ACE.OLEDB", StringComparison.OrdinalIgnoreCase);

        private static string Value(DbConnectionStringBuilder builder, string keyword) =>
            builder.TryGetValue(keyword, out object value) ? Convert.ToString(value).Trim() : "";
    }
}
