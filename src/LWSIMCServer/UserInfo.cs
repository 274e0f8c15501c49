/*
 * Holds a user's identity, database name and type, connection, security value and folder paths.
 * String fields are stored with single quotes escaped for SQL by FixSingleQuotes4SQL, and the
 * getters undo that escaping through RemoveSingleQuotesReplace4SQL. The two constructors that take
 * a connection or a connection string look up the user number, password and name parts in USERHEAD
 * by initials. The constructor that takes a password and number does no lookup and leaves the
 * connection null.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    public class UserInfo
    {
        private readonly string userName;
        private string password;
        private readonly string databaseName;
        private readonly string databaseType;
        private int userNumber;
        /// <summary>
        /// Starts at 0 and can be set freely. UserFields.Save writes this value into the rows it
        /// inserts.
        /// </summary>
        private int hSec = 0;
        private string dataFolderPath;
        private string exeFolderPath;
        private string tempFolderPath;
        private string userFolderPath;
        private string title = string.Empty;
        private string lastname = string.Empty;
        private string firstname = string.Empty;
        private Database theConnection;
        /// <summary>
        /// The field holds the escaped form, and the getter returns it unescaped.
        /// </summary>
        public string UserName
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.userName);
            }
        }
        internal string Password
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.password);
            }
            // The setter escapes the value. It is used by the password constructor and by
            // SetUserInfo.
            private set
            {
                this.password = CommonFunctions.FixSingleQuotes4SQL(value);
            }
        }
        public string DatabaseName
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.databaseName);
            }
        }
        public string DatabaseType
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.databaseType);
            }
        }
        public int UserNumber
        {
            get { return this.userNumber; }
        }
        public string DataFolderPath
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.dataFolderPath);
            }
            set
            {
                // Folder paths are escaped and upper-cased in invariant culture, so c:\data is
                // read back as C:\DATA.
                this.dataFolderPath = CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant();
            }
        }
        public Database TheConnection
        {
            get { return this.theConnection; }
            private set { theConnection = value; }
        }
        public int HSec
        {
            get { return this.hSec; }
            set { hSec = value; }
        }
        public string ExeFolderPath
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.exeFolderPath);
            }
            set
            {
                this.exeFolderPath = CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant();
            }
        }
        public string TempFolderPath
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.tempFolderPath);
            }
            set
            {
                this.tempFolderPath = CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant();
            }
        }
        public string UserFolderPath
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.userFolderPath);
            }
            set
            {
                this.userFolderPath = CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant();
            }
        }
        /// <summary>
        /// Parts that were never loaded stay empty, which leaves extra spaces; an empty title with
        /// first name Ann and last name Lee gives " Ann Lee".
        /// </summary>
        public string FullUserName 
        { 
            get 
            {
                return string.Format("{0} {1} {2}", title, firstname, lastname);
            }
        }

        /// <summary>
        /// Gives every chained constructor non-null folder paths before its own body runs.
        /// </summary>
        private UserInfo() 
        {
            this.dataFolderPath = string.Empty;
            this.exeFolderPath = string.Empty;
            this.tempFolderPath = string.Empty;
            this.userFolderPath = string.Empty;
        }

        public UserInfo(string userName, string dbName, string dbType, Database theConnection)
            : this()
        {
            this.userName = CommonFunctions.FixSingleQuotes4SQL(userName);
            this.databaseName = CommonFunctions.FixSingleQuotes4SQL(dbName);
            this.databaseType = CommonFunctions.FixSingleQuotes4SQL(dbType);
            this.theConnection = theConnection;

            SetUserInfo();
        }

        /// <summary>
        /// Builds the connection from the connection string through LWConnection.GetConnection
        /// before the lookup runs.
        /// </summary>
        public UserInfo(string userName, string dbName, string dbType, string connString)
            : this()
        {
            this.userName = CommonFunctions.FixSingleQuotes4SQL(userName);
            this.databaseName = CommonFunctions.FixSingleQuotes4SQL(dbName);
            this.databaseType = CommonFunctions.FixSingleQuotes4SQL(dbType);
            this.theConnection = LWConnection.GetConnection(connString, true);

            SetUserInfo();
        }

        /// <summary>
        /// Runs no database lookup, so TheConnection stays null and the name parts stay empty.
        /// </summary>
        public UserInfo(string userName, string password, string dbName, string dbType, int userNumber)
            : this()
        {
            this.userName = CommonFunctions.FixSingleQuotes4SQL(userName);
            this.Password = password;
            this.databaseName = CommonFunctions.FixSingleQuotes4SQL(dbName);
            this.databaseType = CommonFunctions.FixSingleQuotes4SQL(dbType);
            this.userNumber = userNumber;
            this.dataFolderPath = string.Empty;
            this.userFolderPath = string.Empty;
        }
        /// <summary>
        /// Queries USERHEAD by the upper-cased initials, putting the already-escaped userName
        /// inside the quoted literal. If several rows match, the last row's values remain. If none
        /// match, userNumber keeps its prior value, the password is left unset and the names stay
        /// empty. A NULL UNUMBER converts to an empty string, which makes Convert.ToInt32 throw.
        /// </summary>
        private void SetUserInfo()
        {
            StringBuilder sbError = new StringBuilder();
            try
            {
                if (theConnection != null)
                {
                    sbError.Append(string.Format("SELECT UNUMBER, PASSWORD, TITLE, LASTNAME, FIRSTNAME FROM USERHEAD WHERE INITIALS='{0}'", userName.ToUpperInvariant()));
                    using (IDataReader dr = theConnection.ExecuteReader(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(sbError.ToString(), databaseType)))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                userNumber = Convert.ToInt32(dr["UNUMBER"].ToString());
                                Password = dr["PASSWORD"].ToString();
                                // NULL title and first name become empty; for the last name,
                                // DBNull.ToString() already yields an empty string.
                                title = dr["TITLE"] != DBNull.Value ? dr["TITLE"].ToString() : string.Empty;
                                firstname = dr["FIRSTNAME"] != DBNull.Value ? dr["FIRSTNAME"].ToString() : string.Empty;
                                lastname = dr["LASTNAME"].ToString();
                            }
                            dr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Records the SQL that was sent as the failure's cause, then rethrows the original
                // exception.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(sbError.ToString(), databaseType));
                throw;
            }
        }
    }
}
