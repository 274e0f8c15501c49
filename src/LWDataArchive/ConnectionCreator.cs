/*
 * Builds an OLE DB connection string from the database type, server, catalog and credentials
 * copied out of a ConnectionManager, then checks it by opening a connection and closing it again.
 * The constructor copies the manager's values into fields once. The setters may change those
 * fields afterwards, and each CreateConnection call rebuilds the string from the current fields.
 * ConnString and TheConnection stay null until CreateConnection has produced a string. Disposing
 * releases the OleDbConnection most recently created.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.ServiceModel;
using LWDataArchive.DataContract;

namespace LWDataArchive
{
    /// <summary>
    /// Implements IConnectionManager, so callers can hand connection details and the connection
    /// test around through that interface.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    class ConnectionCreator : IConnectionManager, IDisposable
    {
        #region Membervariables

        /// <summary>
        /// The manager whose values the constructor copies; nothing else in this class reads it
        /// again.
        /// </summary>
        private ConnectionManager theConnMgr;

        /// <summary>
        /// Replaced by CreateConnection each time a non-empty string is built, and left closed
        /// after the test open.
        /// </summary>
        private OleDbConnection theConnection;

        private ArchiveDatabaseType databaseType;

        private string dataSource;

        private string databaseName;

        private string password;

        private string userName;

        /// <summary>
        /// Null until CreateConnectionString produces a non-empty string; a database type that
        /// matches no case leaves any earlier value in place.
        /// </summary>
        private string connString;

        #endregion

        #region Constructor

        // Initializes a new instance of the ConnectionCreator class. 
        public ConnectionCreator(ConnectionManager connMgr)
        {
            // Values are copied once here, so later changes to the ConnectionManager are not seen
            // by this instance.
            this.theConnMgr = connMgr;
            this.databaseType = theConnMgr.DatabaseType;
            this.databaseName = theConnMgr.DatabaseName;
            this.dataSource = theConnMgr.DataSource;
            this.userName = theConnMgr.UserName;
            this.password = theConnMgr.Password;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the DatabaseType
        /// </summary>
        public ArchiveDatabaseType DatabaseType
        {
            get
            {
                return this.databaseType;
            }
            set
            {
                this.databaseType = value;
            }
        }
        /// <summary>
        /// Gets the ConnString
        /// </summary>
        public string ConnString
        {
            get
            {
                return this.connString;
            }
        }
        /// <summary>
        /// Gets or sets the DataSource
        /// </summary>
        public string DataSource
        {
            get
            {
                return this.dataSource;
            }
            set
            {
                this.dataSource = value;
            }
        }

        /// <summary>
        /// Gets or sets the DatabaseName
        /// </summary>
        public string DatabaseName
        {
            get
            {
                return this.databaseName;
            }
            set
            {
                this.databaseName = value;
            }
        }

        /// <summary>
        /// Gets or sets the UserName
        /// </summary>
        public string UserName
        {
            get
            {
                return this.userName;
            }
            set
            {
                this.userName = value;
            }
        }

        /// <summary>
        /// Gets or sets the Password
        /// </summary>
        public string Password
        {
            get
            {
                return this.password;
            }
            set
            {
                this.password = value;
            }
        }

        /// <summary>
        /// Gets the TheConnection
        /// </summary>
        public OleDbConnection TheConnection
        {
            get
            {
                return this.theConnection;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// To Create OleDbConnection
        /// </summary>
        /// <returns>Returns true on Connection Successful</returns>
        public bool CreateConnection()
        {
            bool retVal = false;
            try
            {
                this.CreateConnectionString();
                // If the database type matched neither SQL nor ORACLE, the string stays null and
                // the method returns false without opening anything.
                if (!string.IsNullOrEmpty(connString))
                {
                    theConnection = new OleDbConnection(connString);
                    try
                    {
                        // A failed Open is rethrown to the caller rather than turned into false,
                        // so false only means no connection string could be built.
                        this.theConnection.Open();
                        retVal = true;
                    }
                    catch
                    {
                        retVal = false;
                        throw;
                    }
                    finally
                    {
                        // The connection is closed whether Open succeeded or not, so true means
                        // the details worked, not that a live connection is held.
                        if (this.theConnection.State == System.Data.ConnectionState.Open)
                        {
                            this.theConnection.Close();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// To Create Connection String
        /// </summary>
        private void CreateConnectionString()
        {
            StringBuilder connStr = new StringBuilder();
            try
            {
                // SQL maps to the SQLOLEDB provider with server, catalog and login; ORACLE maps to
                // MSDAORA, where databaseName is used as the data source and dataSource is not
                // used.
                switch (databaseType)
                {
                    case ArchiveDatabaseType.SQL:
                        connStr.Append("Provider=SQLOLEDB;" + "SERVER=" + this.dataSource + ";"
                           + "INITIAL CATALOG=" + this.databaseName + ";"
                           + "UID=" + this.userName + ";" +
                           "PWD=" + this.password + ";");
                        break;
                    case ArchiveDatabaseType.ORACLE:
                        connStr.Append("Provider=MSDAORA;" + "Data Source=" + this.databaseName + ";"
                            + "User Id=" + this.userName + ";"
                            + "Password=" + this.password + ";");
                        break;
                }
                // Only a matched case writes the field, so an unmatched type keeps the previous
                // string.
                if (connStr.Length > 0)
                {
                    connString = connStr.ToString();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary> 
        /// Dispose Database Connection 
        /// </summary> 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary> 
        /// Dispose Database Connection 
        /// </summary> 
        /// <param name="disposing">Disposing</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the managed OleDbConnection is released, and only on the Dispose path; the
            // finalizer's call with false releases nothing.
            if (disposing)
            {
                if (this.theConnection != null)
                {
                    this.theConnection.Dispose();
                }
            }
        }

        // Uses C# destructors to dispose the class instance.
        ~ConnectionCreator()
        {
            Dispose(false);
        }

        #endregion
    }
}
