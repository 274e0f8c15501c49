/*
 * Holds a logon's user name, database name and database type, and is marked serializable. The type
 * passed to the constructor is only kept if the steps that follow throw; once they run, it is
 * replaced by a value derived from the connection string of the session's authentication object.
 */
using System;
using LWPlatform;

using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Common;
using System.Web;



    [Serializable]
    public class LogonInfo
    {
        private string userName = "";
        public string UserName { get { return userName; } }

        private string databaseName = "";
        public string DatabaseName { get { return databaseName; } }

        private string databaseType = "";
        public string DatabaseType { get { return databaseType; } }

        public LogonInfo(string userName, string databaseName, string databaseType)
        {
            try
            {
                this.userName = userName;
                this.databaseName = databaseName;
                this.databaseType = databaseType;
                // Needs a WebAuthentication stored under "authenticateObject" in the current
                // session, or the cast or the call that follows throws.
                WebAuthentication objAuthenticate = (WebAuthentication)HttpContext.Current.Session["authenticateObject"];
                Database objDatabase = objAuthenticate.CreateDatabase();
                String[] dConnection = objDatabase.ConnectionStringWithoutCredentials.Split(';');
                // Takes the first segment of the credential-free connection string, trims it,
                // drops its first nine characters and uppercases the rest; for example,
                // "Provider=SQLOLEDB" becomes "SQLOLEDB". A segment shorter than nine characters
                // makes Remove throw.
                String strDatabaseType = dConnection[0].Trim().Remove(0, 9).ToUpper();
                switch (strDatabaseType)
                {
                    case "SQLOLEDB":
                        this.databaseType = "SQLServer";
                        break;
                    case "MSDAORA":
                        this.databaseType = "Oracle";
                        break;
                    // Any provider other than MSDAORA, including an unrecognised one, is treated
                    // as SQL Server.
                    default:
                        this.databaseType = "SQLServer";
                        break;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
