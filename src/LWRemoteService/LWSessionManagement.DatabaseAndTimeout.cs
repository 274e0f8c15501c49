/*
 * Manages the session-management service's database connections, security-log rows,
 * per-workstation timeout and idle tracking, session lookups and users' database lists.
 * SetDatabaseConnection fills the shared dtConnection table, and CreateDatabase or
 * CreateDatabaseForStaticMethod find an OLE DB connection string there by database name, so that
 * table must be filled before any query can run. The timeout and activity methods read and write
 * the shared dtSystemTimeOut and dtSystemActivityTime tables, keyed on upper-cased workstation ID
 * plus database name. Session and process tables come from a remote session service over a WCF
 * channel. Most methods catch exceptions, log them and return a default such as false, 0, null or
 * an empty value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;
using System.Data.OleDb;
using System.Data.Common;

using System.ServiceProcess;
using System.ServiceModel;
using System.ServiceModel.Channels;
using PRILETOR.LWALSContract;
using PRILETOR.LWServiceDataContracts;


namespace LWRemoteService
{
    public partial class LWSessionManagement : MarshalByRefObject, IDisposable
    {

        /// <summary>
        /// Reports whether an active process row exists for this workstation, application and
        /// database. Blank arguments, an empty process table, no matching row and any exception all
        /// give false.
        /// </summary>
        public bool IsApplicationSessionRunning(String WorkStationID, string strApplicationName, string databaseName)
        {

            DataRow[] drs = null;
            try
            {
                if (String.IsNullOrEmpty(WorkStationID) || String.IsNullOrEmpty(strApplicationName) || String.IsNullOrEmpty(databaseName))
                    return false;

                // Fetches a fresh process table from the session service on every call and stores
                // it in the shared dtSessionProcess field, so other members reading that field see
                // this latest copy.
                dtSessionProcess = LWSessionManagement.GetSessionProcessesTable();

                if (dtSessionProcess.Rows.Count > 0)
                {
                    // The three values are upper-cased and quote-escaped before they go into the
                    // DataTable filter expression, and only rows with IsActive equal to 1 count.
                    drs = dtSessionProcess.Select("WorkStationID='" + EscapeFilterValue(WorkStationID.ToUpper()) + "' And ApplicationName='" + EscapeFilterValue(strApplicationName.ToUpper()) + "' And DatabaseName='" + EscapeFilterValue(databaseName.ToUpper()) + "' and IsActive=" + "1");
                    if (drs.Length > 0)
                    {
                        return true;
                    }
                    else
                        return false;
                }

            }
            catch (Exception ex)
            {
               
                // A failure here is logged to the database as critical, tagged "IsAppRunning", and
                // the method falls through to return false.
                string strSeverity = LWPlatform.Error.SECURITY_LEVEL.CRITICAL.ToString();
                string sLogType = LWPlatform.Error.LOG_TYPE.APPLICATION.ToString() + "|" + "IsAppRunning";
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, strSeverity, sLogType);
            }
            return false;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted filter literal: O'NEIL
        /// becomes O''NEIL. A null value becomes an empty string instead of throwing.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }


        /// <summary>
        /// Writes one SECURITYLOG row for a "USER_LOGON" or "LOGOFF" flag and does nothing for any
        /// other flag. The flag must match exactly, including case. If CreateDatabase returns null,
        /// or strFlag or strUserInitial is null, the resulting exception is caught and only written
        /// to the log file.
        /// </summary>
        void UpdateSecurityLogTable(string strFlag, string WorkStationID, string databaseName, string strUserInitial)
        {
            string sqlToExecute = null;
            Database db = null;
            int Licenses = 0;

            try
            {
               
                db = CreateDatabase(databaseName);
                // The current allocated licence count goes into the ACTIVESESSIONS column of the
                // new row.
                Licenses = GetTotalNoOfLicenseAllocated();

                // Sets the shared LogonInfo.DatabaseType, which also controls how QueryDateTime
                // formats the EVENT_DATE literal below. Every later reader of
                // LogonInfo.DatabaseType sees this database's type.
                LWPlatform.LogonInfo.DatabaseType = GetDatabaseType(databaseName);

                if (strFlag.Equals("USER_LOGON"))
                {
                    // A logon records the count including the session that is starting. For
                    // example, 4 allocated licences are written as 5. A logoff records the count
                    // unchanged.
                    Licenses = Licenses + 1;
                    // Quotes in the workstation ID and user initials are doubled before they are
                    // placed in the SQL literal, and a null workstation ID is written as an empty
                    // string.
                    sqlToExecute = "INSERT INTO SECURITYLOG (EVENT_TYPE,EVENT_DATE,MACHINE_ID,PROGRAM_ID,USERID,DETAIL1,DETAIL2,ACTIVESESSIONS)" +
                    " values ('" + "USER_LOGON" + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LWPlatform.LogonInfo.DatabaseType) + ",'" + (WorkStationID ?? string.Empty).Replace("'", "''") + "'," + "'ENTERPRISE','" + strUserInitial.Replace("'", "''") + "','StartingSession','PROMPT_PW_USERID'," + Licenses + ")";
                    db.ExecuteScalar(CommandType.Text, sqlToExecute);
                }
                else if (strFlag.Equals("LOGOFF"))
                {
                    sqlToExecute = "INSERT INTO SECURITYLOG (EVENT_TYPE,EVENT_DATE,MACHINE_ID,PROGRAM_ID,USERID,DETAIL1,DETAIL2,ACTIVESESSIONS)" +
                    " values ('" + "LOGOFF'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LWPlatform.LogonInfo.DatabaseType) + ",'" + (WorkStationID ?? string.Empty).Replace("'", "''") + "'," + "'ENTERPRISE','" + strUserInitial.Replace("'", "''") + "','EndingSession',' '," + Licenses + ")";
                    db.ExecuteScalar(CommandType.Text, sqlToExecute);
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.APPLICATION.ToString() + "|" + "UpdateSecLog");
            }
            finally
            {
                db = null;
            }
            return;
        }

        /// <summary>
        /// Looks up the DBType column of LWRegistry for a database in the SYSCONFIGCS configuration
        /// database. If there is no row, the result is null and Convert.ToString gives an empty
        /// string; a DBNull value gives an empty string too. An exception is logged as critical and
        /// also returns an empty string.
        /// </summary>
        static string GetDatabaseType(string strDatabase)
        {
            string str = string.Empty;
            try
            {
                string sqlToExecute = string.Empty;

                Database db = LWSessionManagement.CreateDatabaseForStaticMethod("SYSCONFIGCS");
                
                object oDBValue = null;
                // The database name is matched as given, with its quotes doubled; it is not
                // upper-cased here.
                sqlToExecute = "SELECT DBType FROM " + "LWRegistry" + " WHERE DatabaseName ='" + (strDatabase ?? string.Empty).Replace("'", "''") + "'";

                oDBValue = db.ExecuteScalar(CommandType.Text, sqlToExecute);
                str = Convert.ToString(oDBValue);

            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString() + "|" + "GetDBType");
            }
            return str;
        }

        //With DataTable
        public void SetDatabaseConnection(DataTable dtDBConnection)
        {
            // Rebuilds the shared connection table from rows that carry name, connectionString and
            // providerName columns. Rows whose name is blank or equals "_SYSTEM_" are skipped. The
            // previous table is discarded first, so each call replaces the whole set of
            // connections rather than adding to it.
            try
            {
                dtConnection = CreateConnectionTableSchema();
                foreach (DataRow dr in dtDBConnection.Rows)
                {
                    if (!String.IsNullOrEmpty(Convert.ToString(dr["name"])) && Convert.ToString(dr["name"]) != "_SYSTEM_")
                    {
                        DataRow drConnection = dtConnection.NewRow();
                        drConnection["DatabaseName"] = dr["name"];
                        drConnection["ConnectionString"] = dr["connectionString"];
                        drConnection["ProviderName"] = dr["providerName"];
                        dtConnection.Rows.Add(drConnection);
                        // AcceptChanges runs after each added row, so the table never holds
                        // pending changes between rows.
                        dtConnection.AcceptChanges();
                    }
                }

            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString() + "|" + "SetDBConnection");
            }
        }

        //with DataTbale
        public Database CreateDatabase(string strDatabase)
        {
            // Returns a Database built from the connection string stored under this name in
            // dtConnection, or null if the name is blank, the table is empty or no row matches.
            // The stored ProviderName is not read: every connection is opened through the OLE DB
            // factory. Callers must check for null before they run a query.
            Database db = null;
            try
            {
                if (!String.IsNullOrEmpty(strDatabase))
                {
                    string connectionString = string.Empty;
                    if (dtConnection.Rows.Count > 0)
                    {
                        // The lookup name is upper-cased and escaped for the filter. When two rows
                        // share a name, only the first match is used.
                        DataRow[] drs = dtConnection.Select("DatabaseName='" + EscapeFilterValue(strDatabase.ToUpper()) + "'");
                        if (drs.Length > 0)
                        {
                            connectionString = Convert.ToString(drs[0]["ConnectionString"]);
                            Database dbConnection = new GenericDatabase(connectionString, OleDbFactory.Instance);
                            db = dbConnection;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString() + "|" + "CreateDB");
            }
            return db;
        }

        //with DataTable
        static public Database CreateDatabaseForStaticMethod(string strDatabase)
        {
            // Performs the same lookup as CreateDatabase against the same shared dtConnection
            // table, for use by static members; only the log tag differs.
            Database db = null;
            try
            {
                if (!String.IsNullOrEmpty(strDatabase))
                {
                    string connectionString = string.Empty;
                    if (dtConnection.Rows.Count > 0)
                    {
                        DataRow[] drs = dtConnection.Select("DatabaseName='" + EscapeFilterValue(strDatabase.ToUpper()) + "'");
                        if (drs.Length > 0)
                        {
                            connectionString = Convert.ToString(drs[0]["ConnectionString"]);
                            Database dbConnection = new GenericDatabase(connectionString, OleDbFactory.Instance);
                            db = dbConnection;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString() + "|" + "CreateDB4Static");
            }
            return db;
        }

        //With DataTable
        public void UpdateSystemTimeOut(string WorkStationID, string databaseName, bool value)
        {
            // Sets the SystemTimeOut flag for a workstation and database pair, adding a row if
            // none exists. A blank workstation ID or database name returns before any change is
            // made.
            DataRow drTimeOut = null;
            bool isNew = false;

            if (String.IsNullOrEmpty(databaseName))
                return;

            if (String.IsNullOrEmpty(WorkStationID))
                return;

            try
            {
                // The key order, workstation first and then database, must match the table's
                // two-column primary key. Without that key, Rows.Find throws, and the catch below
                // handles it.
                object[] Rows = { WorkStationID.ToUpper(), databaseName.ToUpper() };

                if (dtSystemTimeOut.Rows.Count > 0)
                {
                    // A found row has its flag overwritten in place. Any other case sets isNew and
                    // a row is added. For example, an empty table leads straight to a new row.
                    drTimeOut = dtSystemTimeOut.Rows.Find(Rows);
                    if (drTimeOut != null)
                    {
                        if (drTimeOut.ItemArray.Length > 0)
                        {
                            int indexTimeOut = dtSystemTimeOut.Rows.IndexOf(drTimeOut);
                            if (indexTimeOut > -1)
                            {
                                dtSystemTimeOut.Rows[indexTimeOut]["SystemTimeOut"] = value;
                                dtSystemTimeOut.AcceptChanges();
                            }
                        }
                        else
                        {
                            isNew = true;
                        }
                    }
                    else
                    {
                        isNew = true;
                    }
                }
                else
                {
                    isNew = true;
                }

                // The new row stores the workstation ID and database name as they were passed in,
                // not upper-cased.
                if (isNew)
                {
                    DataRow drNew = dtSystemTimeOut.NewRow();
                    drNew["WorkStationID"] = WorkStationID;
                    drNew["DatabaseName"] = databaseName;
                    drNew["SystemTimeOut"] = value;
                    dtSystemTimeOut.Rows.Add(drNew);
                    dtSystemTimeOut.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.APPLICATION.ToString() + "|" + "UpdSysTimeOut");
                // On failure, pending changes are rolled back and the rows are copied into a fresh
                // table built from the schema, which then replaces the shared dtSystemTimeOut
                // field.
                dtSystemTimeOut.RejectChanges();

                int i;
                DataTable dtAccept;
                dtAccept = CreateSystemTimeOutTableSchema();
                for (i = 0; i < dtSystemTimeOut.Rows.Count - 1; i++)
                {
                    dtAccept.ImportRow(dtSystemTimeOut.Rows[i]);
                }

                dtSystemTimeOut = dtAccept;
            }
        }

        //With DataTable
        static void DeleteSystemTimeOutRecord(string WorkStationID, string databaseName)
        {
            // Removes the timeout row for a workstation and database pair if one is found. Blank
            // arguments or a missing row leave the table untouched.
            DataRow drTimeOut = null;

            if (String.IsNullOrEmpty(databaseName))
                return;

            if (String.IsNullOrEmpty(WorkStationID))
                return;

            try
            {
                object[] Rows = { WorkStationID.ToUpper(), databaseName.ToUpper() };

                if (dtSystemTimeOut.Rows.Count > 0)
                {
                    drTimeOut = dtSystemTimeOut.Rows.Find(Rows);
                    if (drTimeOut != null && drTimeOut.ItemArray.Length > 0)
                    {
                        int indexTimeOut = dtSystemTimeOut.Rows.IndexOf(drTimeOut);
                        if (indexTimeOut > -1)
                        {
                            dtSystemTimeOut.Rows.RemoveAt(indexTimeOut);
                            dtSystemTimeOut.AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.APPLICATION.ToString() + "|" + "DeleteSysTimeOut");
            }
        }

        //With DataTable
        public bool IsSystemTimeOut(string WorkStationID, string databaseName)
        {
            // Returns the stored SystemTimeOut flag for the pair. A blank argument, an empty
            // table, a missing row or an exception returns false, so "no record" and "not timed
            // out" read the same to the caller.
            DataRow drTimeOut = null;

            if (String.IsNullOrEmpty(databaseName))
                return false;

            if (String.IsNullOrEmpty(WorkStationID))
                return false;

            try
            {
                object[] Rows = { WorkStationID.ToUpper(), databaseName.ToUpper() };

                if (dtSystemTimeOut.Rows.Count > 0)
                {
                    drTimeOut = dtSystemTimeOut.Rows.Find(Rows);
                    if (drTimeOut != null && drTimeOut.ItemArray.Length > 0)
                    {
                        int indexTimeOut = dtSystemTimeOut.Rows.IndexOf(drTimeOut);
                        return Convert.ToBoolean(dtSystemTimeOut.Rows[indexTimeOut]["SystemTimeOut"]);
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.APPLICATION.ToString() + "|" + "IsSysTimeOut");
            }
            return false;
        }

        //With DataTable
        public void UpdateLastActivityTime(string WorkStationID, string databaseName)
        {
            // Records the current time as the last activity for the pair, either updating the
            // existing row or adding a new one. Unlike the timeout methods, this one has no
            // blank-argument guard, so a null argument throws inside the try and is logged.
            DataRow drTime = null;
            bool isNew = false;

            try
            {
                object[] Rows = { WorkStationID.ToUpper(), databaseName.ToUpper() };

                if (dtSystemActivityTime.Rows.Count > 0)
                {
                    drTime = dtSystemActivityTime.Rows.Find(Rows);
                    if (drTime != null)
                    {
                        if (drTime.ItemArray.Length > 0)
                        {
                            int indexTime = dtSystemActivityTime.Rows.IndexOf(drTime);
                            // Only a newly added row is followed by AcceptChanges. An update to an
                            // existing row is left as a pending change in the table.
                            dtSystemActivityTime.Rows[indexTime]["SystemActivityDateTime"] = DateTime.Now;
                        }
                        else
                        {
                            isNew = true;
                        }
                    }
                    else
                    {
                        isNew = true;
                    }
                }
                else
                {
                    isNew = true;
                }

                if (isNew)
                {
                    DataRow drNew = dtSystemActivityTime.NewRow();
                    drNew["WorkStationID"] = WorkStationID;
                    drNew["DatabaseName"] = databaseName;
                    drNew["SystemActivityDateTime"] = DateTime.Now;
                    dtSystemActivityTime.Rows.Add(drNew);
                    dtSystemActivityTime.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.APPLICATION.ToString() + "|" + "UpdateLastAct");
            }
        }

        //With DataTable
        static void DeleteSystemActivityTime(string WorkStationID, string databaseName)
        {
            // Removes the activity row for the pair if one is found. A null argument throws from
            // ToUpper inside the try and is logged.
            DataRow drTime = null;
            try
            {
                object[] Rows = { WorkStationID.ToUpper(), databaseName.ToUpper() };

                if (dtSystemActivityTime.Rows.Count > 0)
                {
                    drTime = dtSystemActivityTime.Rows.Find(Rows);
                    if (drTime != null && drTime.ItemArray.Length > 0)
                    {
                        int indexTime = dtSystemActivityTime.Rows.IndexOf(drTime);
                        dtSystemActivityTime.Rows.RemoveAt(indexTime);
                        dtSystemActivityTime.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.APPLICATION.ToString() + "|" + "DeleteSysAct");
            }
        }

        //With DataTable
        public int GetActivityIdleTime(string WorkStationID, string databaseName)
        {
            // Returns the number of seconds since the last recorded activity for the pair. It
            // returns 0 for blank arguments, when no row exists or on any error, so 0 can also
            // mean "no activity recorded".
            int diff = 0;
            DataRow drActivityTime = null;

            try
            {
                if (String.IsNullOrEmpty(WorkStationID) || String.IsNullOrEmpty(databaseName))
                    return 0;

                object[] Rows = { WorkStationID.ToUpper(), databaseName.ToUpper() };

                if (dtSystemActivityTime.Rows.Count > 0)
                {
                    drActivityTime = dtSystemActivityTime.Rows.Find(Rows);
                    if (drActivityTime != null && drActivityTime.ItemArray.Length > 0)
                    {
                        int indexActivityTime = dtSystemActivityTime.Rows.IndexOf(drActivityTime);
                        DateTime lastActDateTime = Convert.ToDateTime(dtSystemActivityTime.Rows[indexActivityTime]["SystemActivityDateTime"]);
                        TimeSpan dur = DateTime.Now.Subtract(lastActDateTime);
                        // Convert.ToInt32 rounds TotalSeconds to the nearest whole number, with
                        // halves going to the even value. For example, 90.6 seconds gives 91 and
                        // 90.5 gives 90. A clock moved backward can give a negative result.
                        diff = Convert.ToInt32(dur.TotalSeconds);
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.NONE.ToString() + "|" + "GetActIdle");
            }

            return diff;
        }

        /// <summary>
        /// Computes the same elapsed value as GetActivityIdleTime from the same shared table, but
        /// without the blank-argument check.
        /// </summary>
        static public int GetActivityIdleTimeInMinute(string WorkStationID, string databaseName)
        {
            int diff = 0;
            DataRow drActivityTime = null;

            // The key is built outside the try block, so a null argument throws
            // NullReferenceException to the caller instead of being logged.
            Object[] Rows = { WorkStationID.ToUpper(), databaseName.ToUpper() };

            try
            {
                if (dtSystemActivityTime.Rows.Count > 0)
                {
                    drActivityTime = dtSystemActivityTime.Rows.Find(Rows);
                    if (drActivityTime != null && drActivityTime.ItemArray.Length > 0)
                    {
                        int indexActivityTime = dtSystemActivityTime.Rows.IndexOf(drActivityTime);
                        DateTime lastActDateTime = Convert.ToDateTime(dtSystemActivityTime.Rows[indexActivityTime]["SystemActivityDateTime"]);
                        TimeSpan dur = DateTime.Now.Subtract(lastActDateTime);
                        diff = Convert.ToInt32(dur.TotalSeconds);
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.NONE.ToString() + "|" + "GetActIdleMin");
            }
            return diff;
        }

        //With DBName
        public bool IsForceCheckIn(string strDatabase)
        {
            // Reads the FORCECHECKIN option from the SYSMGR table of the named database. A missing
            // database connection returns false.
            bool isForceCheckIn = false;
            string sqlToExecute = "";

            Database db = null;
            try
            {
                db = CreateDatabase(strDatabase);
                if (db != null)
                {
                    sqlToExecute = "SELECT SYSMGRBVAL FROM " + "SYSMGR" + " WHERE  SYSMGROPT='" + "FORCECHECKIN" + "'";
                    int value = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, sqlToExecute));
                    // Only a stored -1 counts as on. A value of 0 or 1, or no row at all, counts
                    // as off: Convert.ToInt32 turns a null result into 0. A DBNull value cannot be
                    // converted, so it throws and is logged, which also returns false.
                    isForceCheckIn = (value == -1) ? true : false;
                }
            }
            catch (Exception ex)
            {
               
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.NONE.ToString() + "|" + "IsForcCheckIn");
            }
            return isForceCheckIn;
        }

        //With DataTable
        public void DeleteExistingWebSession(string strApplicationName, string databaseName, Int32 userID)
        {

            // For one user in one database, finds each active session row and, where that
            // workstation also has an active process for the given application, deletes the
            // session. It also deletes the matching site session when site information has been
            // loaded.
            DataRow[] drs = null;
            DataRow[] drsSession = null;
            string strWorkStationID = string.Empty;
            string strSessionType = string.Empty;
            try
            {
                if (dtSession.Rows.Count > 0)
                {
                    // Both shared tables are refreshed from the session service here, so the
                    // filters below run against current data, and the dtSession and
                    // dtSessionProcess fields are replaced for other members as well.
                    dtSession = GetSessionsTable();
                    dtSessionProcess = GetSessionProcessesTable();
                    // The numeric user ID is written as a quoted literal in the filter expression.
                    drs = dtSession.Select("DatabaseName='" + EscapeFilterValue(databaseName.ToUpper()) + "' And UserId='" + userID + "' And IsActive=" + "1");
                    for (int i = 0; i < drs.Length; i++)
                    {
                        if (dtSessionProcess.Rows.Count > 0)
                        {
                            strWorkStationID = Convert.ToString(drs[i]["WorkStationID"]);
                            drsSession = dtSessionProcess.Select("WorkStationID='" + EscapeFilterValue(strWorkStationID.ToUpper()) + "' And ApplicationName='" + EscapeFilterValue(strApplicationName.ToUpper()) + "' And DatabaseName='" + EscapeFilterValue(databaseName.ToUpper()) + "' and IsActive=" + "1");

                            if (drsSession.Length > 0)
                            {
                                // SessionType is taken from the session row, not the process row,
                                // and is upper-cased before it is passed to DeleteSiteSession.
                                strSessionType = Convert.ToString(drs[i]["SessionType"]);

                                // DeleteSession runs first. DeleteSiteSession follows only when
                                // dtSiteInfo exists and has rows.
                                DeleteSession(strWorkStationID, databaseName);

                                if (dtSiteInfo != null)
                                {
                                    if (dtSiteInfo.Rows.Count > 0)
                                    {
                                        DeleteSiteSession(strWorkStationID.ToUpper(), databaseName.ToUpper(), strSessionType.ToUpper(), userID);
                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.APPLICATION.ToString() + "|" + "DeleteWebSession");
            }
        }


        //With DataTable
 
        private static DataTable GetSessionsTable()
        {
            // Fetches the full session table from the remote session service. On any failure it
            // logs the error and returns the empty table created here, named "SESSIONS", so
            // callers see zero rows rather than null.
            DataTable dtSessions = new DataTable("SESSIONS");

            ILWSession sessionService = null;
            ChannelFactory<ILWSession> sessionServicesChannelFactory = null;
            try
            {
                // A new channel factory is created from the shared endpoint on each call, and the
                // finally block closes it whether the call succeeds or fails.
                sessionServicesChannelFactory = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                sessionService = sessionServicesChannelFactory.CreateChannel();
                dtSessions = sessionService.GetSessionTable();

            }
            catch (FaultException<LWError> fex)
            {
                // A typed fault carries an LWError detail, so it is logged through the LWError
                // overload. The catch clauses run from most to least specific, as C# requires,
                // because FaultException and CommunicationObjectFaultedException both derive from
                // CommunicationException.
                LWError lerr = fex.Detail;
                LogException(lerr);
            }
            catch (FaultException fEx)
            {
                LogException(fEx);
            }
            catch (CommunicationObjectFaultedException comexp)
            {
                LogException(comexp);
            }
            catch (CommunicationException commException)
            {
                LogException(commException);
            }
            catch (Exception e)
            {
                LogException(e);
            }
            finally
            {
                if (sessionServicesChannelFactory != null) sessionServicesChannelFactory.Close();
            }


            return dtSessions;
        }



       
 
        /// <summary>
        /// Does the same as GetSessionsTable but asks the service only for the given workstation,
        /// with its ID upper-cased. A null workstation ID throws inside the try and is logged, and
        /// the empty "SESSIONS" table is returned.
        /// </summary>
        private static DataTable GetSessionsTableForWorkstation(string WorkstationID)
        {
            DataTable dtSessions = new DataTable("SESSIONS");

            ILWSession sessionService = null;
            ChannelFactory<ILWSession> sessionServicesChannelFactory = null;
            try
            {
                sessionServicesChannelFactory = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                sessionService = sessionServicesChannelFactory.CreateChannel();
                dtSessions = sessionService.GetSessionTableForWorkstation(WorkstationID.ToUpper());

            }
            catch (FaultException<LWError> fex)
            {
                LWError lerr = fex.Detail;
                LogException(lerr);
            }
            catch (FaultException fEx)
            {
                LogException(fEx);
            }
            catch (CommunicationObjectFaultedException comexp)
            {
                LogException(comexp);
            }
            catch (CommunicationException commException)
            {
                LogException(commException);
            }
            catch (Exception e)
            {
                LogException(e);
            }
            finally
            {
                if (sessionServicesChannelFactory != null) sessionServicesChannelFactory.Close();
            }


            return dtSessions;
        }


        // for all Workstations
 
        private static DataTable GetSessionProcessesTable()
        {
            // Fetches the session-process table for all workstations. The error handling matches
            // GetSessionsTable: failures are logged and an empty table named "SESSIONS" is
            // returned.
            DataTable dtSessions = new DataTable("SESSIONS");

            ILWSession sessionService = null;
            ChannelFactory<ILWSession> sessionServicesChannelFactory = null;
            try
            {
                sessionServicesChannelFactory = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                sessionService = sessionServicesChannelFactory.CreateChannel();
                dtSessions = sessionService.GetSessionProcessTable();

            }
            catch (FaultException<LWError> fex)
            {
                LWError lerr = fex.Detail;
                LogException(lerr);
            }
            catch (FaultException fEx)
            {
                LogException(fEx);
            }
            catch (CommunicationObjectFaultedException comexp)
            {
                LogException(comexp);
            }
            catch (CommunicationException commException)
            {
                LogException(commException);
            }
            catch (Exception e)
            {
                LogException(e);
            }
            finally
            {
                if (sessionServicesChannelFactory != null) sessionServicesChannelFactory.Close();
            }


            return dtSessions;
        }

 
        /// <summary>
        /// Fetches the session-process table for one upper-cased workstation ID. As with the other
        /// fetchers, a failure returns an empty table.
        /// </summary>
        private static DataTable GetSessionProcessesTableForWorkstation(string workstation)
        {
            DataTable dtSessions = new DataTable("SESSIONS");

            ILWSession sessionService = null;
            ChannelFactory<ILWSession> sessionServicesChannelFactory = null;
            try
            {
                sessionServicesChannelFactory = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                sessionService = sessionServicesChannelFactory.CreateChannel();
                dtSessions = sessionService.GetSessionProcessTableForWorkstation(workstation.ToUpper());

            }
            catch (FaultException<LWError> fex)
            {
                LWError lerr = fex.Detail;
                LogException(lerr);
            }
            catch (FaultException fEx)
            {
                LogException(fEx);
            }
            catch (CommunicationObjectFaultedException comexp)
            {
                LogException(comexp);
            }
            catch (CommunicationException commException)
            {
                LogException(commException);
            }
            catch (Exception e)
            {
                LogException(e);
            }
            finally
            {
                if (sessionServicesChannelFactory != null) sessionServicesChannelFactory.Close();
            }
            return dtSessions;
        }
        /// <summary>
        /// Writes the fields of a service-side LWError to the file log, keeping the severity and
        /// log type the service reported.
        /// </summary>
        internal static void LogException(LWError theLWError)
        {
            LWPlatform.LWErrorHandler.LogErrorToFile(theLWError.ErrorMessage, theLWError.TheExceptionSeverity.ToString(),
                theLWError.TheExceptionLogType.ToString(), theLWError.ApplicationName, theLWError.AssemblyName,
                theLWError.AssemblyVersion, theLWError.ClassName, theLWError.MethodName);
        }
        /// <summary>
        /// Logs a local exception to the file at LOW severity. When SQL text is passed, the first
        /// value is attached to the exception's Data under "LASTSQL", unless that key already holds
        /// a non-null value. For example, passing "SELECT 1" and "SELECT 2" stores only "SELECT 1".
        /// </summary>
        internal static void LogException(Exception ex, params string[] lastSQL)
        {
            if (lastSQL != null && lastSQL.Length>0)
            {
                if (!ex.Data.Contains("LASTSQL"))
                    ex.Data.Add("LASTSQL", lastSQL[0]);
                else if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = lastSQL[0];
            }
           LWPlatform.LWErrorHandler.LogErrorToFile(ex, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(), LWPlatform.Error.LOG_TYPE.NONE.ToString());
        }

        /// <summary>
        /// Returns the PASSWORD column from USERHEAD for the user whose initials and stored
        /// encrypted password both match. It returns an empty string when the database is not
        /// found, no row matches or the value is null. A null userID throws inside the try and is
        /// logged.
        /// </summary>
        string GetPlanPasswordFromEncrypted(string userID, string encryptedPassword, string DBName)
        {
            string str = string.Empty;
            string sqlToExecute = "";
            Database db = null;
            try
            {
                db = CreateDatabase(DBName);
                if (db != null)
                {
                    sqlToExecute = "SELECT PASSWORD FROM " + "USERHEAD" + " WHERE INITIALS = '" + userID.Replace("'", "''") + "' AND ENCRYPT_PWD='" + (encryptedPassword ?? string.Empty).Replace("'", "''") + "'";
                    object objValue = db.ExecuteScalar(CommandType.Text, sqlToExecute);
                    if (objValue != System.DBNull.Value && objValue != null)
                    {
                        str = Convert.ToString(objValue);
                    }
                }
            }
            catch (Exception ex)
            {
                
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.NONE.ToString() + "|" + "GetPlanPasswordFromEncrypted");
            }
            finally
            {
                db = null;
            }
            return str;
        }

        /// <summary>
        /// Builds the list of databases a user may open from that user's DBAccess entry in
        /// UserDomain, held in SYSCONFIGCS. The entry is either "ALL" or a pipe-separated list of
        /// names.
        /// </summary>
        public ArrayList GetDatabaseList(string strUserName)
        {
            string sqlToExecute = "";

            char[] delimiter = new char[] { '|' };
            ArrayList alDatabaseList = new ArrayList();
            Database db = null;
            DataSet ds = new DataSet();
            try
            {
                sqlToExecute = "SELECT DBAccess FROM " + "UserDomain" + " WHERE UserID='" + (strUserName ?? string.Empty).Replace("'", "''") + "'";
                object objValue = null;
                db = CreateDatabase("SYSCONFIGCS");
                try
                {
                    objValue = db.ExecuteScalar(CommandType.Text, sqlToExecute);
                    // When no UserDomain row exists for the user, one is inserted with "ALL", its
                    // date formatted for MSAccess, and the value is read again, so a first-time
                    // user gets access to all registered databases.
                    if (objValue == null)
                    {
                        sqlToExecute = "INSERT INTO " + "UserDomain" + "(UserID,DBAccess,ModDateTime)" +
                            " VALUES('" + (strUserName ?? string.Empty).Replace("'", "''") + "','ALL'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, "MSAccess") + ")";
                        db.ExecuteNonQuery(CommandType.Text, sqlToExecute);
                        sqlToExecute = "SELECT DBAccess FROM " + "UserDomain" + " WHERE UserID='" + (strUserName ?? string.Empty).Replace("'", "''") + "'";
                        objValue = db.ExecuteScalar(CommandType.Text, sqlToExecute);
                    }
                }
                catch (Exception ex)
                {
                   
                    // A failed read or insert is logged here and the method goes on with whatever
                    // objValue holds. If it is still null, the ToString call below throws into the
                    // outer catch and the result is an empty list.
                    LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.NONE.ToString() + "|" + "GetDBList");
                
                }

                // Split always returns at least one element. An empty DBAccess value therefore
                // yields one empty-string entry, and a value such as "B|A" yields two names.
                string[] strDBList = objValue.ToString().Split(delimiter);

                if (strDBList.Length > 0)
                {
                    // Only the first element is checked. For example, "ALL|SALES" is treated as
                    // full access and lists every registered database except "_SYSTEM_", ordered
                    // by the query.
                    if (strDBList[0] == "ALL")
                    {
                        sqlToExecute = "SELECT DATABASENAME FROM " + "LWREGISTRY" + " WHERE DATABASENAME <> '_SYSTEM_' ORDER BY DATABASENAME ASC";
                        db = CreateDatabase("SYSCONFIGCS");
                        // The DataSet is disposed once its rows have been copied into the list.
                        using (ds = db.ExecuteDataSet(CommandType.Text, sqlToExecute))
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                                {
                                    alDatabaseList.Add(ds.Tables[0].Rows[i][0].ToString());
                                }
                            }
                        }
                    }
                    else
                    {
                        // An explicit list is sorted in memory with the default comparer, so "B|A"
                        // comes back as A, B. Names are not checked against LWRegistry.
                        alDatabaseList.AddRange(strDBList);
                        alDatabaseList.Sort();
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.NONE.ToString() + "|" + "CreateTableSchema");
            }
            return alDatabaseList;
        }


        /// <summary>
        /// Lists every database name in LWREGISTRY except "_SYSTEM_", in ascending order,
        /// regardless of user. Any failure returns the list gathered so far, which may be empty.
        /// </summary>
        public ArrayList GetDatabaseList()
        {

            ArrayList alDatabaseList = new ArrayList();
            DataSet ds = new DataSet();
            string sqlToExecute = "";
            try
            {

                sqlToExecute = "SELECT DATABASENAME FROM " + "LWREGISTRY" + " WHERE DATABASENAME <> '_SYSTEM_' ORDER BY DATABASENAME";
                // This assigns the class-level db field rather than a local variable, so the
                // connection object stays reachable after the call. GetLastSelectedDatabaseName
                // does the same.
                db = CreateDatabase("SYSCONFIGCS");
                ds = db.ExecuteDataSet(CommandType.Text, sqlToExecute);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        alDatabaseList.Add(ds.Tables[0].Rows[i][0].ToString());
                    }
                }
  
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.NONE.ToString() + "|" + "GetDBList2");
            }
            return alDatabaseList;
        }
       
        /// <summary>
        /// Returns the database name stored in UserExceptions under the DatabaseName entry for this
        /// user. It returns an empty string when there is no such row, the value is null or the
        /// query fails.
        /// </summary>
        public string GetLastSelectedDatabaseName(string strUserName)
        {
            string sqlToExecute = "";
            try
            {
                sqlToExecute = "SELECT RegistryValue FROM " + "UserExceptions" + " WHERE UserID='" + (strUserName ?? string.Empty).Replace("'", "''") + "' AND LWRegistryException='DatabaseName'";
                db = CreateDatabase("SYSCONFIGCS");
                object objValue = db.ExecuteScalar(CommandType.Text, sqlToExecute);
                if (objValue != null && objValue != System.DBNull.Value)
                {
                    return Convert.ToString(objValue);
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.NONE.ToString() + "|" + "GetLastDb");
            }
            return string.Empty;
        }

    }
}
