/*
 * Answers session-management queries for a remote service. It reads user, workstation and registry
 * settings from the "SYSCONFIGCS" configuration database, and session, security-log and
 * system-manager data from each named database. SQL text is built by concatenation, and every
 * quoted value passes through EscapeSqlLiteral first. Instance methods share the dtSession field,
 * which is refreshed from GetSessionsTable before each use. dtSiteInfo is filled by
 * GetSiteInfoTable and read by PurgeSession, and GetConnectionString writes the LogonInfo paths. A
 * static message timer sweeps each database that has a session: it unlocks messages locked too
 * long, then deletes or archives serviced ones. Most methods log failures and return a default
 * value instead of throwing.
 */
namespace LWRemoteService
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Collections;
    using System.Data;
    using System.Globalization;
    using System.Timers;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using LWPlatform;
    using PRILETOR.LWServiceDataContracts;
    using PRILETOR.LWALSContract;
    #endregion

    /// <summary>
    /// Represents LWSessionManagement
    /// </summary>
    public partial class LWSessionManagement : MarshalByRefObject, IDisposable
    {
        #region Functions Used to Check Exceptions

        /// <summary>
        /// The DataSet is used to Check whether user Exceptuion exists or not.
        /// </summary>
        /// <param name="strUserID">represent user id</param>
        /// <param name="strLWRegistryException">represent Priletor registry exception</param>
        /// <param name="strDatabaseName">represent database name</param>
        /// <returns>DataSet</returns>
        public DataSet GetUserExceptions(string strUserID, string strLWRegistryException, string strDatabaseName)
        {
            Database database = null;
            DataSet dStUserException = null;
            string sqlStmt = string.Empty;
            StringBuilder strBuild = new StringBuilder();
            try
            {

                // Each non-empty argument adds one equality term, and the terms are joined with
                // AND. A null or empty argument adds no filter for that column. For example, user
                // "u1" with database "MAIN" and no registry exception gives "UserID = 'u1' AND
                // DatabaseName = 'MAIN'".
                if (!string.IsNullOrEmpty(strUserID))
                {
                    strBuild.Append("UserID = '" + EscapeSqlLiteral(strUserID) + "'");
                }

                if (!string.IsNullOrEmpty(strLWRegistryException))
                {
                    // The length check decides whether an AND separator is needed, because the
                    // user term may or may not have been written already.
                    if (strBuild.Length > 0)
                    {
                        strBuild.Append(" AND LWRegistryException = '" + EscapeSqlLiteral(strLWRegistryException) + "'");
                    }
                    else
                    {
                        strBuild.Append("LWRegistryException = '" + EscapeSqlLiteral(strLWRegistryException) + "'");
                    }
                }
                if (!string.IsNullOrEmpty(strDatabaseName))
                {
                    if (strBuild.Length > 0)
                    {
                        strBuild.Append(" AND DatabaseName = '" + EscapeSqlLiteral(strDatabaseName) + "'");
                    }
                    else
                    {
                        strBuild.Append("DatabaseName = '" + EscapeSqlLiteral(strDatabaseName) + "'");
                    }
                }
                // When all three arguments are empty, the query has no WHERE clause and returns
                // every row of UserExceptions.
                if (strBuild.Length > 0)
                {
                    sqlStmt = "SELECT * FROM UserExceptions WHERE " + strBuild.ToString() ;
                }
                else
                {
                    sqlStmt = "SELECT * FROM UserExceptions";
                }
               
                database = CreateDatabase("SYSCONFIGCS");
                dStUserException = database.ExecuteDataSet(CommandType.Text, sqlStmt);
            }
            catch (Exception ex)
            {
                // After a logged failure, the method returns null rather than an empty DataSet, so
                // callers must check for null.
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString() + "|GetUserExcept");
            }
            return dStUserException;
        }
        /// <summary>
        /// The DataSet is used to check the work station exceptions.
        /// </summary>
        /// <param name="WorkstationID">repesent Workstation ID</param>
        /// <param name="strDBName">represent database name</param>
        /// <returns>DataSet</returns>
        public DataSet GetWSException(string WorkstationID, string strDBName)
        {
            Database database = null;
            DataSet dSWsException = null;
            string strWSQuery = string.Empty;
            try
            {
                // Both conditions are always present. A null argument is passed on as null by
                // EscapeSqlLiteral, and concatenation turns it into an empty literal ''.
                strWSQuery = "SELECT WSExceptionCode,WSRegistryValue FROM WorkstationExceptions WHERE WorkstationID='" + EscapeSqlLiteral(WorkstationID) + "' AND DatabaseName='" + EscapeSqlLiteral(strDBName) + "'";
                database = CreateDatabase("SYSCONFIGCS");
                dSWsException = database.ExecuteDataSet(CommandType.Text, strWSQuery);

            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString() + "|GetWSExcept2");
            }
            return dSWsException;
        }
        /// <summary>
        /// To get the LW Registry group
        /// </summary>
        /// <param name="strDBName">represent database name</param>
        /// <returns>String</returns>
        public string GetLWRegGroupName(string strDBName)
        {
            Database database = null;
            string reSultStr = string.Empty;
            string sqlStmt = string.Empty;
            try
            {
                sqlStmt = "SELECT AuthenticationGroup FROM LWRegistry WHERE DatabaseName='" + EscapeSqlLiteral(strDBName) + "'";
                database = CreateDatabase("SYSCONFIGCS");
                // Convert.ToString turns a missing row (null) or a NULL column into an empty
                // string, so the caller gets "" both for no group and for a failed query.
                reSultStr = Convert.ToString(database.ExecuteScalar(CommandType.Text, sqlStmt));
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString() + "|GetLWRegGrp");
            }
            return reSultStr;
        }
        /// <summary>
        /// To get the registry value
        /// </summary>
        /// <param name="UserID">represent user id</param>
        /// <returns>object</returns>
        public object GetRegistryValue(string UserID)
        {
            Database database = null;
            object sqlResult = null;
            string SQLStmt = string.Empty;
            try
            {
                // Only the user's row with exception 'HideLanguage' is read. The result is null
                // when there is no such row or the query fails, and DBNull when the column is
                // NULL.
                SQLStmt = "SELECT RegistryValue FROM UserExceptions WHERE UserID='" + EscapeSqlLiteral(UserID) + "' AND LWRegistryException='HideLanguage'";
                database = CreateDatabase("SYSCONFIGCS");
                sqlResult = database.ExecuteScalar(CommandType.Text, SQLStmt);
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString() + "|GetRegVal");
            }
            return sqlResult;
        }

        #endregion

        #region Functions used to get connection string

        /// <summary>
        /// Function to get connection string
        /// </summary>
        /// <param name="strDataBase">represent database name</param>
        /// <returns>string</returns>
        public string GetConnectionString(string strDataBase)
        {
            // Reads the LWREGISTRY row for the database and turns its DBIdentification template
            // into an OLE DB style connection string. It fills in the credentials and records the
            // row's paths in LogonInfo. On failure, it returns whatever string had been built so
            // far.
            string strDbType = "";
            string strConnString = "";
            string strDPath = "";
            DataSet dsLWRegistry = new DataSet();
            Database database = null;
            string strExePath = "";
            string strUserPath = "";
            string strTempPath = "";
            string strQuery = string.Empty;
            string strDatabaseName = "";
            int iUniqueUserPathByID = 0;

            try
            {
                UserInfo usrInfo = new UserInfo();
                // Both decrypt events are routed to LWAuthenticateUtility.Decryption. The
                // credentials read back from usrInfo further down are therefore whatever UserInfo
                // yields with these handlers attached.
                usrInfo.DecryptUserName += new EventHandler<DecryptEventArgs>(usrInfo_DecryptUserName);
                usrInfo.DecryptPassword += new EventHandler<DecryptEventArgs>(usrInfo_DecryptPassword);

                strQuery = "SELECT * FROM LWREGISTRY WHERE DATABASENAME = '" + EscapeSqlLiteral(strDataBase) + "'";

                database = CreateDatabase("SYSCONFIGCS");
                dsLWRegistry = database.ExecuteDataSet(CommandType.Text, strQuery);
                // Every pass overwrites the results, so when several rows match, the last row's
                // values win. With no rows, the method returns "" and LogonInfo is left unchanged.
                foreach (DataRow currentRow in dsLWRegistry.Tables[0].Rows)
                {
                    strDbType = currentRow["DBType"].ToString();
                    usrInfo.DBUserName = currentRow["DBUserName"].ToString();
                    usrInfo.DBPassword = currentRow["DBUserPwd"].ToString();
                    strDPath = currentRow["DataPath"].ToString();
                    strConnString = currentRow["DBIdentification"].ToString();
                    strExePath = currentRow["ExePath"].ToString();
                    strUserPath = currentRow["UserPath"].ToString();
                    strTempPath = currentRow["TempPath"].ToString();
                    strDatabaseName = currentRow["DatabaseName"].ToString();
                    // The value must parse as a 16-bit integer. Anything else, including an empty
                    // column, throws and sends control to the catch block.
                    iUniqueUserPathByID = Convert.ToInt16(currentRow["UniqueUserPathByID"].ToString());

                    // For Access, DBIdentification is treated as a file name under DataPath, and
                    // each backslash of the path is doubled. A DataPath of C:\data gives
                    // "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\data\\" followed by the
                    // file name.
                    if (strDbType == "Access")
                    {
                        string escapedDataPath = strDPath.Replace("\\", "\\\\");
                        strConnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + escapedDataPath + "\\\\" + strConnString;
                    }
                    // The %UID% and %PWD% placeholders are replaced before the Oracle keyword
                    // rewrite below, which also matches "UID" and "PWD". In the other order,
                    // "%UID%" would become "%User Id%" and would no longer match. These Replace
                    // calls are case-sensitive and change every occurrence.
                    strConnString = strConnString.Replace("%UID%", usrInfo.DBUserName);
                    strConnString = strConnString.Replace("%PWD%", usrInfo.DBPassword);
                    strConnString = strConnString.Replace("DRIVER", "Provider");
                    strConnString = strConnString.Replace("SQL Server", "SQLOLEDB");
                    // Example: "DRIVER=X;SERVER=s;UID=%UID%;PWD=%PWD%" with user a and password b
                    // becomes "Provider=X;Data Source=s;User Id=a;Password=b". X is then replaced
                    // by OraOLEDB.Oracle, because it does not contain MICROSOFT.
                    if (strDbType.ToUpper() == "ORACLE")
                    {
                        strConnString = strConnString.Replace("UID", "User Id");
                        strConnString = strConnString.Replace("PWD", "Password");
                        strConnString = strConnString.Replace("SERVER", "Data Source");
                        int iValue = strConnString.IndexOf("Provider=");
                        if (iValue >= 0)
                        {
                            string providerInfo = "";
                            string sProvInfo = "";
                            // This takes everything after the first "Provider=". The text up to
                            // the next ';' is the provider name, which is trimmed and then swapped
                            // for an Oracle OLE DB provider name.
                            providerInfo = strConnString.Substring(iValue + ("Provider=").Length, strConnString.Length - (iValue + ("Provider=").Length));
                            // If there is no ';' after the provider name, IndexOf returns -1 and
                            // the provider name runs to the end of the string.
                            int iPosnOfColn = providerInfo.IndexOf(";");
                            sProvInfo = providerInfo.Substring(0, iPosnOfColn >= 0 ? iPosnOfColn : providerInfo.Length).Trim();
                            // The test is case-insensitive, so any provider name containing
                            // "microsoft" maps to MSDAORA and every other name maps to
                            // OraOLEDB.Oracle.
                            if (sProvInfo.ToUpper().Contains("MICROSOFT"))
                            {
                                strConnString = strConnString.Replace(sProvInfo, "MSDAORA");
                            }
                            else
                            {
                                strConnString = strConnString.Replace(sProvInfo, "OraOLEDB.Oracle");
                            }
                        }
                    } LogonInfo.DatabaseType = strDbType;
                    // These LogonInfo assignments run once for each row, after the connection
                    // string for that row is complete, so LogonInfo describes the same row as the
                    // returned string.
                    LogonInfo.DatabaseName = strDatabaseName;
                    LogonInfo.DataPath = strDPath;
                    LogonInfo.ExePath = strExePath;
                    LogonInfo.TempPath = strTempPath;
                    LogonInfo.UserPath = strUserPath;
                    LogonInfo.UniqueUserPathByID = iUniqueUserPathByID;

                }

                return strConnString;
            }
            catch (Exception ex)
            {
                // Returning strConnString here gives the caller a partly built string, or "",
                // instead of an exception.
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString() + "|GetConnStr");
                return strConnString;
            }
        }
        /// <summary>
        /// Event call when decrypting the user name
        /// </summary>
        /// <param name="sender">The object that triggered the event</param>
        /// <param name="e">The event argument</param>
        private void usrInfo_DecryptUserName(object sender, DecryptEventArgs e)
        {
            // Both handlers delegate to the same routine. What is decrypted is chosen by the event
            // that fires, not by the handler.
            LWAuthenticateUtility.Decryption(sender, e);
        }
        /// <summary>
        /// Event call when decrypting the user password
        /// </summary>
        /// <param name="sender">The ojbect that triggered the event</param>
        /// <param name="e">The event argument.</param>
        private void usrInfo_DecryptPassword(object sender, DecryptEventArgs e)
        {
            LWAuthenticateUtility.Decryption(sender, e);

        }
        #endregion

        #region Functions Used to Get Session Table
        /// <summary>
        /// Fuction used to Get Session Table
        /// </summary>
        /// <returns>Datatable</returns>
        public DataTable GetSessionTable()
        {
            DataTable resultTable = new DataTable();
            // The result always has the session schema, so callers get the expected columns even
            // when nothing is copied or the lookup fails.
            resultTable = CreateSessionTableSchema(true);

            DataRow[] foundRows = null;
            try
            {
                dtSession = GetSessionsTable();

                if (dtSession.Rows.Count > 0)
                {
                    // Only rows with IsActive = 1 are copied. The filter is a DataTable
                    // expression, not SQL.
                    foundRows = dtSession.Select("IsActive=" + 1);
                    for (int i = 0; i < foundRows.Length; i++)
                    {
                        DataRow newRow = resultTable.NewRow();
                        // The columns are copied by position. This relies on the session table
                        // holding WorkStationID, SessionType, OpenDateTime,
                        // ActivityNotifyDateTime, UserId, DatabaseName, IsActive and
                        // ActivityNotifyTimeInterval in that order.
                        newRow["WorkStationID"] = foundRows[i][0];
                        newRow["SessionType"] = foundRows[i][1];
                        newRow["OpenDateTime"] = foundRows[i][2];
                        newRow["ActivityNotifyDateTime"] = foundRows[i][3];
                        newRow["UserId"] = foundRows[i][4];
                        newRow["DatabaseName"] = foundRows[i][5];
                        newRow["IsActive"] = foundRows[i][6];
                        newRow["ActivityNotifyTimeInterval"] = foundRows[i][7];
                        resultTable.Rows.Add(newRow);
                        // Accepting changes after each add leaves every returned row in the
                        // Unchanged state.
                        resultTable.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString());
            }
            return resultTable;
        }

        #endregion

        #region Functions Used to Get Security Log

        /// <summary>
        /// Function to get the security log
        /// </summary>
        /// <param name="DBName">represent database name</param>
        /// <param name="fromDate">from date</param>
        /// <param name="toDate">to date</param>
        /// <returns>Datatable</returns>
        public DataTable GetSecurityLog(string DBName, DateTime fromDate, DateTime toDate)
        {

            Database dbSecure = null;
            try
            {
                // The named database supplies the SECURITYLOG table, and GetDatabaseType for the
                // same name chooses the date-literal syntax.
                dbSecure = CreateDatabase(DBName);
                if (dbSecure != null)
                {
                    string databaseType = GetDatabaseType(DBName);
                    // Only USER_LOGON events whose EVENT_DATE lies between the two bounds are
                    // returned. BETWEEN includes both endpoints.
                    string strSQL = "SELECT * FROM SECURITYLOG " +
                            "WHERE EVENT_TYPE = 'USER_LOGON' " +
                            "AND EVENT_DATE BETWEEN " + QueryDateTime(fromDate, databaseType) +
                            " AND " + QueryDateTime(toDate, databaseType);
                    using (DataSet dergs = dbSecure.ExecuteDataSet(CommandType.Text, strSQL))
                    {
                        // The first table of the result set is returned from inside the using
                        // block. The DataTable object stays usable after its DataSet is disposed.
                        return dergs.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString());
            }
            finally
            {
                dbSecure = null;
                GC.Collect();
            }

            // Reached when no Database object was created or the query threw, so the caller gets
            // an empty table with no columns.
            return new DataTable();
        }
        /// <summary>
        /// Function to Query date time
        /// </summary>
        /// <param name="dateTime">date time</param>
        /// <param name="databaseType">represent database name</param>
        /// <returns>string</returns>
        private string QueryDateTime(DateTime dateTime, string databaseType)
        {
            string str = "";
            // Each date is written in the invariant-culture general format ("MM/dd/yyyy HH:mm:ss")
            // and wrapped to suit the database type. MSACCESS uses #...#, SQLSERVER uses quotes,
            // and ORACLE uses to_date with the given mask. Any other type yields an empty string.
            if (databaseType.ToUpperInvariant() == "MSACCESS")
            {
                str = "#" + dateTime.ToString(CultureInfo.InvariantCulture) + "#";
            }
            if (databaseType.ToUpperInvariant() == "SQLSERVER")
            {
                str = "'" + dateTime.ToString(CultureInfo.InvariantCulture) + "'";
            }
            if (databaseType.ToUpperInvariant() == "ORACLE")
            {
                str = "to_date('" + dateTime.ToString(CultureInfo.InvariantCulture) + "','mm/dd/yyyy:hh24:mi:ss')";
            }
            return str;
        }
        #endregion

        #region Functions Used to Get Session Proccess

        /// <summary>
        /// The Function used Get Session Proccess Table
        /// </summary>
        /// <returns>Datatable</returns>
        public DataTable GetSessionProcessTable()
        {

            DataTable resultTable = new DataTable();
            // This schema table is what the method returns if GetSessionProcessesTable throws.
            // Otherwise it is replaced by that method's result.
            resultTable = CreateSessionProcessTableSchema(true);

            try
            {
                resultTable = GetSessionProcessesTable();
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString());
            }
            return resultTable;
        }
        #endregion

        #region Functions Used to get Time Out and Shutdown Information
        /// <summary>
        /// Function to get system time out and shut down information table
        /// </summary>
        /// <returns>Datatable</returns>
        public DataTable GetSystemTimeoutAndShutdownInfo()
        {
            // All four columns are strings. The shutdown and timeout numbers are converted to text
            // before they are stored.
            DataTable dtSystemInfo = new DataTable("SystemInfo");
            try
            {
                DataColumn column = new DataColumn("DatabaseName", Type.GetType("System.String"));
                dtSystemInfo.Columns.Add(column);
                column = new DataColumn("UserInitial", Type.GetType("System.String"));
                dtSystemInfo.Columns.Add(column);
                column = new DataColumn("SystemShutdown", Type.GetType("System.String"));
                dtSystemInfo.Columns.Add(column);
                column = new DataColumn("SystemTimeout", Type.GetType("System.String"));
                dtSystemInfo.Columns.Add(column);
                DataRow row = null;

                dtSession = GetSessionsTable();
                for (int index = 0; index < dtSession.Rows.Count; index++)
                {
                    // One row is added for each active session, not for each database, so two
                    // sessions on one database produce two rows that repeat the same shutdown and
                    // timeout values.
                    if (Convert.ToUInt32(dtSession.Rows[index]["IsActive"]).Equals(1))
                    {
                        row = dtSystemInfo.NewRow();
                        row["DatabaseName"] = dtSession.Rows[index]["DatabaseName"];
                        row["UserInitial"] = dtSession.Rows[index]["UserId"];
                        // The shutdown and timeout values are fetched from the session's own
                        // database on every row. A value that is missing or fails to load shows as
                        // "0".
                        row["SystemShutdown"] = Convert.ToString(GetSystemShutdownTime(Convert.ToString(dtSession.Rows[index]["DatabaseName"])));
                        row["SystemTimeout"] = Convert.ToString(GetSystemTimeoutTime(Convert.ToString(dtSession.Rows[index]["DatabaseName"])));
                        dtSystemInfo.Rows.Add(row);
                        dtSystemInfo.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString());
            }
            return dtSystemInfo;
        }

        /// <summary>
        /// The function is used to get information about the system shutdown time
        /// </summary>
        /// <param name="DBName">The Database name</param>
        /// <returns></returns>
        int GetSystemShutdownTime(string DBName)
        {
            // Returns the SYSMGRLVAL of the SYSTEMSHUTDOWN option. It is 0 when no database is
            // created or no row exists, because Convert.ToInt32(null) is 0. It is also 0 when the
            // query or the conversion throws.
            int inSystemShutdownTime = 0;
            string sQuery = "";
            Database dbSecure = null;
            try
            {
                dbSecure = CreateDatabase(DBName);
                if (dbSecure != null)
                {
                    sQuery = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='SYSTEMSHUTDOWN'";
                    inSystemShutdownTime = Convert.ToInt32(dbSecure.ExecuteScalar(CommandType.Text, sQuery));
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString());
            }
            return inSystemShutdownTime;
        }

        /// <summary>
        /// Fucntion to get the information about the system timeout time
        /// </summary>
        /// <param name="DBName">Database Name</param>
        /// <returns></returns>
        int GetSystemTimeoutTime(string DBName)
        {
            int inSystemTimeoutTime = 0;
            string sQuery = "";
            Database dbSecure = null;
            try
            {
                dbSecure = CreateDatabase(DBName);
                if (dbSecure != null)
                {
                    // This is the same lookup as GetSystemShutdownTime, for the SYSTEMTIMEOUT
                    // option, and it falls back to 0 in the same way.
                    sQuery = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='SYSTEMTIMEOUT'";
                    inSystemTimeoutTime = Convert.ToInt32(dbSecure.ExecuteScalar(CommandType.Text, sQuery));
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString());
            }
            return inSystemTimeoutTime;
        }

        #endregion

        #region Function to Purge Session


        /// <summary>
        /// Function to purge a session
        /// </summary>
        /// <param name="WorkStationID">represent WorkStationID</param>
        /// <param name="databaseName">represent database name</param>
        /// <returns>bool</returns>
        public bool PurgeSession(string WorkStationID, string databaseName)
        {
            string sessionType = string.Empty;
            int userId = 0;
            try
            {

                string userInitials = string.Empty;
                // The user initials are taken from the current-info table before the session is
                // deleted, so the LOGOFF entry can still name the user. If no row matches, an
                // empty string is logged.
                if (dtLWCurrentInfo.Rows.Count > 0)
                {
                    DataRow[] result = dtLWCurrentInfo.Select("WorkStationID='" + EscapeSqlLiteral(WorkStationID) + "' And DatabaseName='" + EscapeSqlLiteral(databaseName) + "'");
                    if (result.Length > 0)
                    {
                        userInitials = Convert.ToString(result[0]["UserInitials"]);
                    }
                }
                dtSession = GetSessionsTable();
                if (dtSession.Rows.Count > 0)
                {
                    // Session type and user id are read before DeleteSession removes the row. They
                    // default to "" and 0 when the session is not found.
                    DataRow[] result1 = dtSession.Select("WorkStationID='" + EscapeSqlLiteral(WorkStationID) + "' And DatabaseName='" + EscapeSqlLiteral(databaseName) + "'");
                    if (result1.Length > 0)
                    {
                        sessionType = Convert.ToString(result1[0]["SessionType"]);
                        userId = Convert.ToInt32(result1[0]["UserId"]);
                    }
                }
                // The deletes receive upper-cased ids, while the lookups above and the log call
                // below use the ids as passed.
                DeleteSession(WorkStationID.ToUpper(), databaseName.ToUpper());
                // Site sessions are removed only after GetSiteInfoTable has loaded at least one
                // site row into dtSiteInfo.
                if (dtSiteInfo != null)
                {
                    if (dtSiteInfo.Rows.Count > 0)
                    {
                        DeleteSiteSession(WorkStationID.ToUpper(), databaseName.ToUpper(), sessionType.ToUpper(), userId);
                    }

                }
                UpdateSecurityLogTable("LOGOFF", WorkStationID, databaseName, userInitials);
                // Returns true once every step has run, whether or not a matching session existed.
                // It returns false only when a step throws.
                return true;
            }
            catch (Exception exp)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(exp, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                return false;
            }
        }
        #endregion

        #region Function to get UserName
        /// <summary>
        /// Function to  get User Name
        /// </summary>
        /// <param name="uNumber">represent UserNumber</param>
        /// <param name="strDatabaseName">database name</param>
        /// <returns>string</returns>
        public string GetUserName(int uNumber, string strDatabaseName)
        {
            string strUserName = string.Empty;
            Database db = null;
            string strQuery = string.Empty;
            try
            {
                // uNumber is an int, so it goes into the SQL unquoted and needs no escaping.
                strQuery = "SELECT TITLE,FIRSTNAME,LASTNAME FROM USERHEAD WHERE UNUMBER ="+ uNumber;
                db = CreateDatabase(strDatabaseName);
                DataSet dsUsersInfo = db.ExecuteDataSet(CommandType.Text, strQuery);
                if (dsUsersInfo != null && dsUsersInfo.Tables.Count > 0 && dsUsersInfo.Tables[0].Rows.Count > 0)
                {
                    // The first row's TITLE, FIRSTNAME and LASTNAME are joined with single spaces.
                    // Null columns become empty strings, so a missing title leaves a leading
                    // space.
                    strUserName = Convert.ToString(dsUsersInfo.Tables[0].Rows[0][0]) + " " + Convert.ToString(dsUsersInfo.Tables[0].Rows[0][1]) + " " + Convert.ToString(dsUsersInfo.Tables[0].Rows[0][2]);
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString());
            }
            return strUserName;
        }
        #endregion

        #region Function to get Control File
        /// <summary>
        /// Function to get control file path
        /// </summary>
        /// <returns>string</returns>
        public string GetControlFilePath()
        {
            // Everything up to and including the first ':' is dropped, and the rest is placed
            // under this machine's name. On machine M, "C:\Prog\ctl.dat" becomes
            // "\\M\Prog\ctl.dat". A path without ':' is kept whole, because IndexOf returns -1 and
            // Remove(0, 0) removes nothing.
            string strPath = ControlFilePath.Remove(0, ControlFilePath.IndexOf(':')+1);
            return "\\\\" + Environment.MachineName + strPath;
                
        }

        #endregion

        #region Functions Used to Get Site Info Table

        /// <summary>
        /// The function is used to gt the site information table
        /// </summary>
        /// <returns>Datatable</returns>
        public DataTable GetSiteInfoTable()
        {
            ChannelFactory<ILWLicense> cf = null;

            try
            {
                // A new channel factory is created for each call and closed in finally. The proxy
                // returned by CreateChannel is not closed separately.
                cf = new ChannelFactory<ILWLicense>(licenseServiceEndPoint);
                ILWLicense licenseProxy = cf.CreateChannel();
                // The result is stored in the shared dtSiteInfo field, which PurgeSession later
                // checks to decide whether to delete site sessions.
                dtSiteInfo = licenseProxy.GetSiteInfoTable();                
            }
            catch (FaultException<LWError> ex)
            {
                // A typed fault carries an LWError detail, and only that detail is logged. The
                // more specific catch blocks come before their base types, as C# requires.
                LWError LW = ex.Detail;
                LogException(LW);
            }
            catch (FaultException ex)
            {
                LogException(ex);
            }
            catch (CommunicationObjectFaultedException ex)
            {
                LogException(ex);
            }
            catch (CommunicationException ex)
            {
                LogException(ex);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            finally
            {
                if (cf != null)
                {
                    cf.Close();
                }
            }
            // After a failure, the previous contents of dtSiteInfo are returned unchanged, which
            // is null if no call has succeeded yet.
            return dtSiteInfo;
        }
        #endregion 

        #region  Functions to Perform Messsage Operations

        /// <summary>
        /// The function to start mesage timer
        /// </summary>
        public static void StartMessageTimer()
        {
            // These methods act on the static _TimerForMessage, which is shared by all instances
            // of the class, so starting or stopping it affects every instance.
            _TimerForMessage.Enabled = true;
            _TimerForMessage.Start();
        }

        /// <summary>
        /// The function to stop message timer
        /// </summary>
        public static void StopMessageTimer()
        {
            _TimerForMessage.Enabled = false;
            _TimerForMessage.Stop();
        }

        /// <summary>
        /// Function gets executed after the Timeout interval of message timer has elapsed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void _TimerForMessage_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Exceptions are caught here because an unhandled exception in a System.Timers
                // handler would otherwise go unreported.
                DoMessageOperations();
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.WARNING.ToString(), Error.LOG_TYPE.DATABASE.ToString());
            }
        }

        /// <summary>
        /// Function to perform message operations.
        /// </summary>
        private static void DoMessageOperations()
        {
            bool bMsgStatus = false;
            try
            {
                if (bMsgStatus)
                {
                    return;
                }
                bMsgStatus = true;
                dtSession = GetSessionsTable();
                if (dtSession != null && dtSession.Rows.Count > 0)
                {
                    // The session table is reduced to distinct database names, so each database is
                    // swept once per tick no matter how many sessions it has.
                    DataTable dtDBName = dtSession.DefaultView.ToTable(true, new string[] { "DatabaseName" });
                    string strDBType = string.Empty;
                    for (int index = 0; index < dtDBName.Rows.Count; index++)
                    {
                        // Unlocking runs before removal, which makes dangling locked messages
                        // eligible in the same tick, because removal only considers unlocked
                        // messages.
                        UnlockDanglingMessages(dtDBName.Rows[index]["DatabaseName"].ToString());
                        strDBType = GetDatabaseType(dtDBName.Rows[index]["DatabaseName"].ToString());
                        // Removal is skipped for a database whose type is unknown, because
                        // archiving needs the type.
                        if (!string.IsNullOrEmpty(strDBType))
                        {
                            RemoveCompletedMessages(dtDBName.Rows[index]["DatabaseName"].ToString(), strDBType);
                        }
                    }
                }
                bMsgStatus = false;
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.WARNING.ToString(), Error.LOG_TYPE.DATABASE.ToString());
            }
        }

        /// <summary>
        /// Function to unlock dangling messages.
        /// </summary>
        /// <param name="strDatabase"></param>
        private static void UnlockDanglingMessages(string strDatabase)
        {
            Database database = null;
            new DataSet();
            string sqlStmt = "";
            int iMsgUnLockInterval = 0;
            int iMsgnumber = 1;
            DateTime dtLockDateTime = DateTime.Now;
            Hashtable htMsgQuery = new Hashtable();
            TimeSpan dur;
            DateTime dtCurrentTime = DateTime.Now;
            try
            {
                // The unlock interval is in minutes, as compared against TotalMinutes below. If
                // the setting is absent, it stays 0, and every locked message with a known lock
                // time is unlocked.
                sqlStmt = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT = 'UNLOCKMESSAGEINTERVAL'";
                database = CreateDatabaseForStaticMethod(strDatabase);
                object objValue = database.ExecuteScalar(CommandType.Text, sqlStmt);
                if (objValue != null)
                {
                    iMsgUnLockInterval = Convert.ToInt32(objValue.ToString());
                }
                // Walks the locked messages by offset. Each pass asks for a locked message
                // numbered at or above iMsgnumber, checks it, and continues from the number after
                // it. A result of 0 means no more matches.
                while (iMsgnumber != 0)
                {
                    // htMsgQuery is empty, so the only filters are the offset and the lock status.
                    iMsgnumber = GetMessageByQuery(strDatabase, iMsgnumber, htMsgQuery, "LOCKED");
                    if (iMsgnumber == 0)
                    {
                        break;
                    }
                    sqlStmt = "SELECT MsgLockDateTime FROM BMESSAGEQUEUE WHERE MsgNumber = " + iMsgnumber;
                    object sqlResult = database.ExecuteScalar(CommandType.Text, sqlStmt);
                    // If the lock time is NULL, dtLockDateTime keeps its value from the last
                    // message, or the start time on the first pass.
                    if (sqlResult != DBNull.Value)
                    {
                        dtLockDateTime = Convert.ToDateTime(sqlResult.ToString());
                    }
                    // The age is measured against a single timestamp taken before the loop. With
                    // an interval of 30, a message locked 45 minutes earlier is unlocked, and one
                    // locked 10 minutes earlier is left alone.
                    dur = new TimeSpan(dtCurrentTime.Ticks - dtLockDateTime.Ticks);
                    if (dur.TotalMinutes >= iMsgUnLockInterval)
                    {
                        UnlockMessage(strDatabase, Convert.ToString(iMsgnumber));
                    }
                    iMsgnumber++;
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.WARNING.ToString(), Error.LOG_TYPE.DATABASE.ToString());
            }
        }

        /// <summary>
        /// Function to get message by query
        /// </summary>
        /// <param name="strDatabase">Database name</param>
        /// <param name="MsgOffset">Message Offset value</param>
        /// <param name="MsgQuery">Message Query</param>
        /// <param name="LockStatus">Lock Status</param>
        /// <returns></returns>
        private static int GetMessageByQuery(string strDatabase, int MsgOffset, Hashtable MsgQuery, string LockStatus)
        {
            Database database = null;
            DataSet dsMessageCount = new DataSet();
            string sqlStmt = "";
            string strWhere = "";
            int iMsgNumber = 0;
            int LockStat = -1;
            try
            {
                // LOCKED maps to MsgLocked = -1 and UNLOCKED to 0. ANY or an empty string drops
                // the lock filter. Any other value keeps the -1 default and therefore behaves like
                // LOCKED.
                switch (LockStatus.ToUpper())
                {
                    case "LOCKED": LockStat = -1;
                        break;
                    case "UNLOCKED": LockStat = 0;
                        break;
                    case "ANY": LockStat = 1;
                        break;
                    case "": LockStat = 1;
                        break;
                }
                // Each recognised Hashtable key adds one AND condition. Unknown keys are ignored.
                // MsgType and Status are compared in upper case on both sides, so those two
                // matches are case-insensitive.
                IDictionaryEnumerator iEnum = MsgQuery.GetEnumerator();
                while (iEnum.MoveNext())
                {
                    switch (iEnum.Key.ToString())
                    {
                        case "MsgType":
                            strWhere = strWhere + " AND  UPPER(MsgType) = '" + EscapeSqlLiteral(iEnum.Value.ToString().ToUpper()) + "'";
                            break;
                        case "Sender":
                            strWhere = strWhere + " AND  Sender = '" + EscapeSqlLiteral(iEnum.Value.ToString()) + "'";
                            break;
                        case "Destination":
                            strWhere = strWhere + " AND  Destination = '" + EscapeSqlLiteral(iEnum.Value.ToString()) + "'";
                            break;
                        case "MessageBody":
                            strWhere = strWhere + " AND  MessageBody = '" + EscapeSqlLiteral(iEnum.Value.ToString()) + "'";
                            break;
                        case "Status":
                            strWhere = strWhere + " AND  UPPER(Status) = '" + EscapeSqlLiteral(iEnum.Value.ToString().ToUpper()) + "'";
                            break;
                        case "Detail1":
                            strWhere = strWhere + " AND  Detail1 = '" + EscapeSqlLiteral(iEnum.Value.ToString()) + "'";
                            break;
                        case "Detail2":
                            strWhere = strWhere + " AND  Detail2 = '" + EscapeSqlLiteral(iEnum.Value.ToString()) + "'";
                            break;
                        case "Detail3":
                            strWhere = strWhere + " AND  Detail3 = '" + EscapeSqlLiteral(iEnum.Value.ToString()) + "'";
                            break;
                        case "StatusUpdateDateTime":
                            strWhere = strWhere + " AND  StatusUpdateDateTime = '" + EscapeSqlLiteral(iEnum.Value.ToString()) + "'";
                            break;
                        case "MsgLocked":
                            // MsgLocked and MoveToArchive are added as numbers, without quotes or
                            // escaping.
                            strWhere = strWhere + " AND  MsgLocked = " + iEnum.Value.ToString();
                            break;
                        case "MsgLockDateTime":
                            strWhere = strWhere + " AND  MsgLockDateTime = '" + EscapeSqlLiteral(iEnum.Value.ToString()) + "'";
                            break;
                        case "CreateDateTime":
                            strWhere = strWhere + " AND  CreateDateTime = '" + EscapeSqlLiteral(iEnum.Value.ToString()) + "'";
                            break;
                        case "CreateUserID":
                            strWhere = strWhere + " AND  CreateUserID = '" + EscapeSqlLiteral(iEnum.Value.ToString()) + "'";
                            break;
                        case "ModDateTime":
                            strWhere = strWhere + " AND  ModDateTime = '" + EscapeSqlLiteral(iEnum.Value.ToString()) + "'";
                            break;
                        case "ModUserID":
                            strWhere = strWhere + " AND  ModUserID = '" + EscapeSqlLiteral(iEnum.Value.ToString()) + "'";
                            break;
                        case "MoveToArchive":
                            strWhere = strWhere + " AND  MoveToArchive = " + iEnum.Value.ToString();
                            break;
                    }
                }
                if (LockStat == 1)
                {
                    sqlStmt = "SELECT MsgNumber FROM BMESSAGEQUEUE Where MsgNumber >= " + MsgOffset + " " + strWhere;
                }
                else
                {
                    // Example: offset 5, status UNLOCKED and a Status entry of SERVICED give "...
                    // Where MsgNumber >= 5 AND MsgLocked = 0 AND UPPER(Status) = 'SERVICED'".
                    sqlStmt = "SELECT MsgNumber FROM BMESSAGEQUEUE Where MsgNumber >= " + MsgOffset + " AND MsgLocked =  " + LockStat + " " + strWhere;
                }
                database = CreateDatabaseForStaticMethod(strDatabase);
                using (dsMessageCount = database.ExecuteDataSet(CommandType.Text, sqlStmt))
                {
                    // No matching row yields 0. Callers treat 0 as the end of their scan, so
                    // message number 0 cannot be returned as a real match.
                    if (dsMessageCount.Tables[0].Rows.Count == 0)
                    {
                        return iMsgNumber;
                    }
                    if (dsMessageCount.Tables[0].Rows.Count > 0)
                    {
                        // The MsgNumber of the first row returned is used. The query has no ORDER
                        // BY.
                        iMsgNumber = Convert.ToInt32(dsMessageCount.Tables[0].Rows[0]["MsgNumber"]);
                    }
                }
                return iMsgNumber;
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.WARNING.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                // On error the method also returns 0, so a failing query ends the caller's loop
                // instead of repeating it.
                return 0;
            }

        }

        /// <summary>
        /// Function to unlock messages
        /// </summary>
        /// <param name="strDatabase">Database Name</param>
        /// <param name="MsgNumber">Message Number</param>
        private static void UnlockMessage(string strDatabase, string MsgNumber)
        {
            Database database = null;
            new DataSet();
            string sqlStmt = "";
            // MsgNumber is inserted unquoted. Callers pass the string form of an integer taken
            // from the queue.
            sqlStmt = "UPDATE BMESSAGEQUEUE SET MsgLocked = 0  WHERE MsgNumber = " + MsgNumber;

            try
            {
                database = CreateDatabaseForStaticMethod(strDatabase);
                database.ExecuteNonQuery(CommandType.Text, sqlStmt);
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.WARNING.ToString(), Error.LOG_TYPE.DATABASE.ToString());
            }
        }

        /// <summary>
        /// Function to remove competed messages
        /// </summary>
        /// <param name="strDatabase">Database Name</param>
        /// <param name="strDBType">Database Type</param>
        private static void RemoveCompletedMessages(string strDatabase, string strDBType)
        {
            Database database = null;
            DataSet dsMessages = new DataSet();
            string sqlStmt = "";
            int iCompleteInterval = 0;
            int iMsgnumber = 1;
            int imoveToArchive = -1;
            int iMoveToArchive = -1;
            int iCounter = 0;
            DateTime dtStatusUpdateTime = DateTime.Now;
            Hashtable htMsgQuery = new Hashtable();
            TimeSpan dur;
            DateTime dtCurrentTime = DateTime.Now;

            try
            {
                // REMOVEINTERVAL is the age in minutes a serviced message must reach. It defaults
                // to 0 when no row exists.
                database = CreateDatabaseForStaticMethod(strDatabase);
                sqlStmt = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT = 'REMOVEINTERVAL'";
                object objValue = database.ExecuteScalar(CommandType.Text, sqlStmt);
                if (objValue != null)
                {
                    iCompleteInterval = Convert.ToInt32(objValue.ToString());
                }

                // The global MOVETOARCHIVE flag comes from SYSMGRBVAL and is used for messages
                // whose own MoveToArchive is NULL. It stays -1 when no row exists.
                sqlStmt = "SELECT SYSMGRBVAL FROM SYSMGR WHERE  SYSMGROPT = 'MOVETOARCHIVE'";
                objValue = database.ExecuteScalar(CommandType.Text, sqlStmt);
                if (objValue != null)
                {
                    iMoveToArchive = Convert.ToInt32(objValue.ToString());
                }

                htMsgQuery.Add("Status", "SERVICED");
                // At most 100 messages are examined per call. The loop increment moves the offset
                // past the message just handled.
                for (; iMsgnumber != 0 && iCounter < 100; iMsgnumber++)
                {
                    iCounter++;
                    // Only unlocked messages with status SERVICED, matched case-insensitively, are
                    // candidates.
                    iMsgnumber = GetMessageByQuery(strDatabase, iMsgnumber, htMsgQuery, "UNLOCKED");
                    if (iMsgnumber == 0)
                    {
                        break;
                    }
                    sqlStmt = "SELECT MoveToArchive,StatusUpdateDateTime, CreateDateTime FROM BMESSAGEQUEUE WHERE MsgNumber = " + iMsgnumber;

                    using (dsMessages = database.ExecuteDataSet(CommandType.Text, sqlStmt))
                    {
                        if (dsMessages.Tables[0].Rows.Count != 0)
                        {
                            // The age is measured from StatusUpdateDateTime, or from
                            // CreateDateTime when that is NULL. If both are NULL, the value from
                            // the previous message, or the start time, is used.
                            if (dsMessages.Tables[0].Rows[0]["StatusUpdateDateTime"] != DBNull.Value)
                            {
                                dtStatusUpdateTime = Convert.ToDateTime(dsMessages.Tables[0].Rows[0]["StatusUpdateDateTime"]);
                            }
                            else if (dsMessages.Tables[0].Rows[0]["CreateDateTime"] != DBNull.Value)
                            {
                                dtStatusUpdateTime = Convert.ToDateTime(dsMessages.Tables[0].Rows[0]["CreateDateTime"]);
                            }
                            // A NULL per-message MoveToArchive is stored as -1 so that the global
                            // flag decides below.
                            imoveToArchive = (dsMessages.Tables[0].Rows[0]["MoveToArchive"] != System.DBNull.Value ? Convert.ToInt32(dsMessages.Tables[0].Rows[0]["MoveToArchive"]) : -1);
                        }
                    }
                    dur = new TimeSpan(dtCurrentTime.Ticks - dtStatusUpdateTime.Ticks);
                    if (dur.TotalMinutes >= iCompleteInterval)
                    {
                        // The message is deleted when its own flag is 0, or when its flag is NULL
                        // and the global flag is 0.
                        if (((imoveToArchive == -1) && (iMoveToArchive == 0)) || (imoveToArchive == 0))
                        {
                            DeleteMessage(strDatabase, Convert.ToString(iMsgnumber));
                        }
                        // The message is archived when its own flag is 1, or when its flag is NULL
                        // and the global flag is -1. With a NULL message flag and any other global
                        // value, the message is neither deleted nor archived.
                        if (((imoveToArchive == -1) && (iMoveToArchive == -1)) || (imoveToArchive == 1))
                        {
                            MoveMessageToArchive(strDatabase, strDBType, iMsgnumber);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.WARNING.ToString(), Error.LOG_TYPE.DATABASE.ToString());
            }
        }

        #endregion

        #region SQL Helpers

        /// <summary>
        /// Escapes single quotes of a value placed inside a quoted SQL literal
        /// </summary>
        /// <param name="value">value to escape</param>
        /// <returns>escaped value</returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubling each single quote keeps the value inside its quoted literal, so a'b becomes
            // a''b. Null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }
}
