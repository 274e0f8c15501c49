/*
 * Keeps an in-memory record of workstation sessions, per-application process entries, timeout
 * flags, last-activity times and purged sessions, and exposes it as a single-instance WCF service
 * so every client call works on the same lists. The constructor reads the application spec and
 * license expiry, loads database registry rows and per-workstation path overrides, and prepares a
 * sweep timer. Clients add sessions and application processes, refresh their notify time, and
 * query, purge or delete them, mostly under one shared lock object. The timer is started by the
 * first AddSession. On each tick it removes sessions whose last notify time is older than their
 * interval and tells a license service to drop the matching site sessions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PRILETOR.LWALSContract;
using PRILETOR.LWServiceDataContracts;
using LWPlatform;
using LWPlatformServiceHelper;
using System.Net.Sockets;

namespace PRILETOR.LWALSService
{
    /// <summary>
    /// InstanceContextMode.Single makes WCF create one LWSession for the host and route every call
    /// to it, so the lists below are shared by all clients and calls can arrive on several threads
    /// at once; sessionLock guards them.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class LWSession : ILWSession, IDisposable
    {
        /// <summary>
        /// Joins the machine name and the CLIENTNAME environment variable. When the variable is
        /// unset the lookup returns null and string concatenation adds nothing. For example,
        /// machine "SRV1" with no CLIENTNAME yields "SRV1", and with CLIENTNAME "PC7" yields
        /// "SRV1PC7".
        /// </summary>
        internal static string WorkStationID
        {
            get
            {
                return Environment.MachineName + Environment.GetEnvironmentVariable("CLIENTNAME");
            }
        }


        #region Private Fields
        /// <summary>
        /// Per-workstation path overrides, read once from the WorkstationExceptions table during
        /// construction; SetUserInformation searches it by workstation, database and override code.
        /// </summary>
        private List<LWWorkstationException> theLWWorkstationExceptionList = new List<LWWorkstationException>();
        private string controlFilePath;
        #endregion
        /// <summary>
        /// LWSession Constructor
        /// </summary>
        public LWSession()
        {
            try
            {
                // The lists are created before anything that can fail, so the instance still has
                // empty collections for the session methods even if the spec file cannot be read.
                registryList = new List<LWRegistry>();
                sessionList = new List<Session>();
                sessionProcessList = new List<SessionProcess>();
                systemTimeOutList = new List<SystemTimeOut>();
                systemActivityTimeList = new List<SystemActivityTime>();
                purgeSessionList = new List<Session>();

                // When the application spec cannot be read, only a file log entry is written.
                // Registry rows and workstation overrides are then never loaded, so CreateDatabase
                // returns null and GetConnectionString returns an empty string for every name.
                if (!AppSpec.ReadAppSpec())
                {
                    LWErrorHandler.LogErrorToFile("License file path does not exist", Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.CS.ToString(), "LWPlatformService", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "AuthenticationService.cs", "AuthenticationService");
                }
                else
                {
                    // Reads license serial information from the control file and writes a log
                    // entry when the expiry date has already passed.
                    TimeBomb(AppSpec.ControlFilePath);
                    LWPlatformServiceHelper.BuildConnecionStrings buildConnectStrings = new LWPlatformServiceHelper.BuildConnecionStrings();
                    // Registry rows must be loaded before SetWorkstationExceptionInfo runs,
                    // because that method opens the SYSCONFIGCS database through CreateDatabase,
                    // which looks the name up in registryList.
                    DataTable dtRegistry = buildConnectStrings.GetRegistryInfo();
                    SetRegistryInfo(dtRegistry);
                    SetWorkstationExceptionInfo();
                    ControlFilePath = AppSpec.ControlFilePath;
                }

                // The timer is created whether or not the spec was read, but it is left disabled;
                // AddSession starts it.
                InitializeTimer();
            }
            catch (Exception ex)
            {
                // Any exception during construction is turned into a FaultException carrying an
                // LWError, so WCF reports a typed fault whose reason text is the original message.
                LWError theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Creates the license proxy.
        /// </summary>
        private void CreateLicenseProxy()
        {
            // Builds a client channel to the license service from the endpoint configuration named
            // netTcpLWLicenseServiceEndpoint and stores it in licenseProxy, the same field that
            // RemoveDanglingSession assigns.
            using (var channelFactory = new ChannelFactory<ILWLicense>("netTcpLWLicenseServiceEndpoint"))
            {
                licenseProxy = channelFactory.CreateChannel();
            }
        }

        /// <summary>
        /// Returns false when serial information cannot be read from the given file, or when the
        /// expiry date is earlier than today. DateTime.MinValue as the expiry means no expiry date,
        /// so that case passes. For example, an expiry of yesterday logs "License has expired" and
        /// returns false, while an expiry of today returns true because the test is strictly
        /// "earlier than".
        /// </summary>
        private static bool TimeBomb(string FileName)
        {
            if (LWPlatform.LWLicense.LWSerialInfoEx(FileName, false) == false)
            {
                return false;
            }
            if (LWPlatform.LWLicense.TimeBomb < System.DateTime.Today &&
                    LWPlatform.LWLicense.TimeBomb != System.DateTime.MinValue)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile("License has expired", Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.CS.ToString(), "LWPlatformService", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "AuthenticationService.cs", "AuthenticationService");
                return false;
            }
            return true;
        }

        private void InitializeTimer()
        {
            try
            {
                // System.Timers.Timer raises Elapsed on a thread-pool thread and repeats by
                // default, so the sweep runs alongside WCF calls. The 60000 ms interval applies
                // only until AddSession sets one from the database setting.
                _TimerForDanglingSession = new System.Timers.Timer();
                _TimerForDanglingSession.Elapsed += new System.Timers.ElapsedEventHandler(_TimerForDanglingSession_Elapsed);
                _TimerForDanglingSession.Enabled = false;
                _TimerForDanglingSession.Interval = 60000;
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.CS.ToString());
            }
        }

        /// <summary>
        /// AddSession tests Enabled before calling this, so the timer is started at most once per
        /// instance.
        /// </summary>
        private void StartTimer()
        {
            _TimerForDanglingSession.Enabled = true;
            _TimerForDanglingSession.Start();
        }

        /// <summary>
        /// Creates the database.
        /// </summary>
        /// <param name="strDatabase">The STR database.</param>
        /// <returns></returns>
        private Microsoft.Practices.EnterpriseLibrary.Data.Database CreateDatabase(string strDatabase)
        {
            // Looks up the registry entry by database name, ignoring case, and wraps its
            // connection string in an Enterprise Library GenericDatabase on the OleDb provider, so
            // queries through it use positional ? parameters. The result is null for a null or
            // empty name, for an unknown name, or after any exception, which is logged. Callers
            // must check for null.
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = null;
            try
            {
                if (!string.IsNullOrEmpty(strDatabase))
                {
                    var registry = registryList.FirstOrDefault(r => r.DatabaseName.Equals(strDatabase, StringComparison.OrdinalIgnoreCase));
                    if (registry != null)
                    {
                        db = new GenericDatabase(registry.ConnectionString, System.Data.OleDb.OleDbFactory.Instance);
                    }
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.CS.ToString());
            }

            return db;
        }

        /// <summary>
        /// Handles the Elapsed event of the _TimerForDanglingSession control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Timers.ElapsedEventArgs"/> instance containing the event data.</param>
        void _TimerForDanglingSession_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Errors from the sweep are logged to the database and swallowed, so one failed
                // pass does not stop later timer ticks.
                RemoveDanglingSession();
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.CS.ToString());
            }
        }

        /// <summary>
        /// Finds sessions whose notify time is too old, deletes each one locally and on the license
        /// service, and clears all remote site sessions once nothing remains locally.
        /// </summary>
        private void RemoveDanglingSession()
        {
            try
            {
                // Dangling sessions are first copied to a separate list because DeleteSession
                // removes entries from sessionList, and a List cannot be changed while a foreach
                // is enumerating it.
                List<Session> danglingSessions = new List<Session>();
                // Without braces, this lock covers only the foreach statement that follows. The
                // deletions further down take the lock again inside DeleteSession.
                lock (sessionLock)
                foreach (var item in this.sessionList)
                {
                    // Compares the whole minutes since the session's last notify time with the
                    // interval, in minutes, stored by AddSession. For example, with an interval of
                    // 10, a notify 10.4 minutes ago rounds to 10, which is not greater, so the
                    // session is kept. A notify 11 minutes ago gives 11, and the session is marked
                    // dangling.
                    if (GetDiffBetweenActiveNotifyDateTimeAndCurrentDateTime(item.WorkstationID, item.DatabaseName) > item.ActivityNotifyTimeInterval)
                    {
                        danglingSessions.Add(item);
                    }
                }

                // A new channel to the license service is created for each sweep and used only
                // inside this block.
                using (var channelFactory = new ChannelFactory<ILWLicense>("netTcpLWLicenseServiceEndpoint"))
                {
                    licenseProxy = channelFactory.CreateChannel();
                    foreach (Session item in danglingSessions)
                    {
                        // The local entry is removed before the license service is told. If a
                        // remote call throws, the rest of this pass is skipped and the catch below
                        // logs the exception; the remaining sessions are still dangling on the
                        // next tick.
                        DeleteSession(item.WorkstationID, item.DatabaseName, item.SessionType);
                        licenseProxy.DeleteSiteSession(item.WorkstationID, item.DatabaseName, item.SessionType, item.UserId, item.SiteName);
                    }
                    // When no sessions and no application processes remain, all site sessions are
                    // also cleared on the license service.
                    lock (sessionLock)
                    if (sessionList.Count == 0 && sessionProcessList.Count == 0)
                    {
                        licenseProxy.DeleteAllSiteSession();
                    }
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.CS.ToString());
            }
        }

        /// <summary>
        /// Returns the activity notify interval for a database in milliseconds.
        /// ACTIVITY_NOTIFY_TIME in SYSMGR holds minutes; null, DBNull or 0 fall back to
        /// GetIntervalFromSystemShutdownTime. For example, a stored 10 gives 600000, and a missing
        /// value with SYSTEMSHUTDOWN 30 gives 1800000. The result is 0 when the database is unknown
        /// or an error is logged.
        /// </summary>
        private int GetActiveNotifyTimeInterval(string DBName)
        {
            int ActivityNotifyIntervalInMin = 0;
            String SQLString = "";
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = null;
            try
            {
                db = CreateDatabase(DBName);
                if (db != null)
                {
                    SQLString = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='ACTIVITY_NOTIFY_TIME'";
                    Object NotifyTimeIntervalInMin = db.ExecuteScalar(CommandType.Text, SQLString);
                    if (NotifyTimeIntervalInMin == DBNull.Value || NotifyTimeIntervalInMin == null)
                    {
                        ActivityNotifyIntervalInMin = (GetIntervalFromSystemShutdownTime(db)) * 60000;
                    }
                    else
                    {
                        // The stored text must parse as an integer. Otherwise Convert throws
                        // FormatException, the catch logs it, and 0 is returned.
                        if (Convert.ToInt32(NotifyTimeIntervalInMin.ToString(), CultureInfo.InvariantCulture) == 0)
                        {
                            ActivityNotifyIntervalInMin = (GetIntervalFromSystemShutdownTime(db)) * 60000;
                        }
                        else
                        {
                            ActivityNotifyIntervalInMin = Convert.ToInt32(NotifyTimeIntervalInMin.ToString(), CultureInfo.InvariantCulture);
                            ActivityNotifyIntervalInMin = ActivityNotifyIntervalInMin * 60000;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.VB.ToString());
            }
            finally
            {
                db = null;
            }

            return ActivityNotifyIntervalInMin;
        }

        /// <summary>
        /// Returns minutes by a fallback chain: the SYSTEMSHUTDOWN value, else SYSTEMTIMEOUT, else
        /// 5. Convert.ToInt32 maps a null scalar (no row) to 0, which moves on to the next step. A
        /// DBNull value throws InvalidCastException instead, and the value reached so far is
        /// returned after logging. Example: SYSTEMSHUTDOWN 0 and SYSTEMTIMEOUT 0 give 5.
        /// </summary>
        private static int GetIntervalFromSystemShutdownTime(Microsoft.Practices.EnterpriseLibrary.Data.Database db)
        {
            int ActivityNotifyIntervalInMin = 0;
            String SQLString = "";
            try
            {
                if (db != null)
                {
                    SQLString = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='SYSTEMSHUTDOWN'";

                    ActivityNotifyIntervalInMin = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, SQLString), CultureInfo.InvariantCulture);

                    if (ActivityNotifyIntervalInMin == 0)
                    {
                        SQLString = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='SYSTEMTIMEOUT'";

                        ActivityNotifyIntervalInMin = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, SQLString), CultureInfo.InvariantCulture);
                        // 0 + 5, so a last-resort interval of 5 minutes.
                        if (ActivityNotifyIntervalInMin == 0)
                            ActivityNotifyIntervalInMin = ActivityNotifyIntervalInMin + 5;
                    }
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.VB.ToString());
            }

            return ActivityNotifyIntervalInMin;
        }

        /// <summary>
        /// Returns the stored notify time for the workstation and database, or default(DateTime),
        /// which equals DateTime.MinValue, when no session matches. Unlike the public
        /// GetActiveNotifyTime, it reads sessionList without taking sessionLock.
        /// </summary>
        private DateTime GetActiveNotifyDateTime(string WorkStationID, string databaseName)
        {
            DateTime ActivityNotifyDateTime = new DateTime();

            try
            {
                var session = sessionList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));
                if (session != null)
                {
                    ActivityNotifyDateTime = session.ActivityNotifyDateTime;
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.CS.ToString());
            }

            return ActivityNotifyDateTime;
        }

        /// <summary>
        /// Writes a SECURITYLOG row for the USER_LOGON or LOGOFF flag (compared ignoring case); any
        /// other flag writes nothing. ACTIVESESSIONS is the current sessionList count, plus one for
        /// a logon so that the new session is counted. For example, 3 existing sessions log 4.
        /// PurgeSession calls this with LOGOFF after removing the session, so its count leaves the
        /// session out.
        /// </summary>
        private void UpdateSecurityLogTable(String strFlag, string WorkStationID, string databaseName, string strUserInitial)
        {
            // variables
            string strInsertQuery = null;
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = null;
            int noOfLicenseAllocated = 0;

            try
            {
                db = CreateDatabase(databaseName);
                noOfLicenseAllocated = GetTotalNoOfLicenseAllocated();
                // Sets the static LogonInfo.DatabaseType, which is state shared with other code,
                // before it is used to format the date literal below. It becomes an empty string
                // when the database is not in the registry.
                LWPlatform.LogonInfo.DatabaseType = GetDatabaseType(databaseName);

                if (strFlag.Equals("USER_LOGON", StringComparison.OrdinalIgnoreCase))
                {
                    noOfLicenseAllocated = noOfLicenseAllocated + 1;

                    // The event date is placed in the SQL as a literal formatted for the database
                    // type, while MACHINE_ID and USERID are bound to the two ? placeholders.
                    strInsertQuery = "INSERT INTO SECURITYLOG (EVENT_TYPE,EVENT_DATE,MACHINE_ID,PROGRAM_ID,USERID,DETAIL1,DETAIL2,ACTIVESESSIONS) " +
                                    "values ('USER_LOGON'," + LWAuthenticateUtility.QueryDateTime(System.DateTime.Now, LogonInfo.DatabaseType) +
                                    ",?,'ENTERPRISE',?,'StartingSession','PROMPT_PW_USERID'," +
                                    noOfLicenseAllocated + ")";

                    ExecuteSecurityLogInsert(db, strInsertQuery, WorkStationID, strUserInitial);
                }

                else if (strFlag.Equals("LOGOFF", StringComparison.OrdinalIgnoreCase))
                {
                    strInsertQuery = "INSERT INTO SECURITYLOG (EVENT_TYPE,EVENT_DATE,MACHINE_ID,PROGRAM_ID,USERID,DETAIL1,DETAIL2,ACTIVESESSIONS) " +
                                     "values ('LOGOFF'," + LWAuthenticateUtility.QueryDateTime(System.DateTime.Now, LogonInfo.DatabaseType) +
                                     ",?,'ENTERPRISE',?,'EndingSession',' '," +
                                     noOfLicenseAllocated + ")";

                    ExecuteSecurityLogInsert(db, strInsertQuery, WorkStationID, strUserInitial);
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.CS.ToString());
            }
            finally
            {
                db = null;
            }
        }

        /// <summary>
        /// OleDb binds ? placeholders by position, not by name, so parameters must be added in the
        /// order the placeholders appear: machine id first, then user. A null db, as for an unknown
        /// database, makes GetSqlStringCommand throw, and the caller's catch logs it.
        /// </summary>
        private static void ExecuteSecurityLogInsert(Microsoft.Practices.EnterpriseLibrary.Data.Database db, string strInsertQuery, string WorkStationID, string strUserInitial)
        {
            using (DbCommand insertCommand = db.GetSqlStringCommand(strInsertQuery))
            {
                db.AddInParameter(insertCommand, "MACHINE_ID", DbType.String, WorkStationID);
                db.AddInParameter(insertCommand, "USERID", DbType.String, strUserInitial);
                db.ExecuteScalar(insertCommand);
            }
        }

        /// <summary>
        /// Returns the registry database type as text, SQLSERVER or ORACLE, or an empty string when
        /// the name is not registered or an error is logged.
        /// </summary>
        private string GetDatabaseType(string strDatabase)
        {
            //variables
            String dbType = string.Empty;

            try
            {
                var registry = registryList.FirstOrDefault(r => r.DatabaseName.Equals(strDatabase, StringComparison.OrdinalIgnoreCase));
                if (registry != null)
                {
                    dbType = registry.DatabaseType.ToString();
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.CS.ToString());
            }

            return dbType;
        }

        /// <summary>
        /// Removes the first activity-time entry that matches workstation and database, ignoring
        /// case; finding no entry is not an error.
        /// </summary>
        private void DeleteSystemActivityTime(string WorkStationID, string databaseName)
        {
            try
            {
                var systemavtivitytime = systemActivityTimeList.FirstOrDefault(t => t.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && t.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));
                if (systemavtivitytime != null)
                {
                    systemActivityTimeList.RemoveAt(systemActivityTimeList.IndexOf(systemavtivitytime));
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.CS.ToString());
            }
        }

        /// <summary>
        /// Removes the first timeout flag that matches workstation and database, ignoring case;
        /// finding no flag is not an error.
        /// </summary>
        private void DeleteSystemTimeOutRecord(string WorkStationID, string databaseName)
        {
            try
            {
                var systemtimeout = systemTimeOutList.FirstOrDefault(t => t.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && t.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));
                if (systemtimeout != null)
                {
                    systemTimeOutList.RemoveAt(systemTimeOutList.IndexOf(systemtimeout));
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.CS.ToString());
            }
        }

        /// <summary>
        /// Builds one LWRegistry per row, skipping rows whose DatabaseName is empty or exactly
        /// "_SYSTEM_". DatabaseType becomes SQLSERVER only when the text matches that name ignoring
        /// case; any other value, including empty, becomes ORACLE. Integer columns are converted
        /// only when non-empty, so empty cells keep the LWRegistry defaults.
        /// </summary>
        private void SetRegistryInfo(DataTable dtRegistry)
        {
            // local variables
            LWRegistry theLWRegistry = null;

            try
            {
                foreach (DataRow row in dtRegistry.Rows)
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(row["DatabaseName"], CultureInfo.InvariantCulture)) && Convert.ToString(row["DatabaseName"], CultureInfo.InvariantCulture) != "_SYSTEM_")
                    {
                        theLWRegistry = new LWRegistry();
                        theLWRegistry.DatabaseName = Convert.ToString(row["DatabaseName"], CultureInfo.InvariantCulture);
                        theLWRegistry.DatabaseType = (Convert.ToString(row["DatabaseType"], CultureInfo.InvariantCulture).ToUpperInvariant()).Equals(LWDatabaseType.SQLSERVER.ToString(), StringComparison.OrdinalIgnoreCase) ? LWDatabaseType.SQLSERVER : LWDatabaseType.ORACLE;
                        theLWRegistry.ConnectionString = Convert.ToString(row["ConnectionString"], CultureInfo.InvariantCulture);
                        theLWRegistry.DataPath = Convert.ToString(row["DataPath"], CultureInfo.InvariantCulture);
                        theLWRegistry.ExePath = Convert.ToString(row["ExePath"], CultureInfo.InvariantCulture);
                        theLWRegistry.UserPath = Convert.ToString(row["UserPath"], CultureInfo.InvariantCulture);
                        theLWRegistry.TempPath = Convert.ToString(row["TempPath"], CultureInfo.InvariantCulture);
                        theLWRegistry.SQCPath = Convert.ToString(row["SQCPath"], CultureInfo.InvariantCulture);

                        if (!string.IsNullOrEmpty(Convert.ToString(row["DefaultLanguage"], CultureInfo.InvariantCulture)))
                        {
                            theLWRegistry.DefaultLanguage = Convert.ToInt32(row["DefaultLanguage"], CultureInfo.InvariantCulture);
                        }

                        if (!string.IsNullOrEmpty(Convert.ToString(row["HideLanguage"], CultureInfo.InvariantCulture)))
                        {
                            // -1 means true and any other number means false; for example, 1 gives
                            // false.
                            theLWRegistry.HideLanguage = Convert.ToInt32(row["HideLanguage"], CultureInfo.InvariantCulture) == -1 ? true : false;
                        }

                        if (!string.IsNullOrEmpty(Convert.ToString(row["UniqueUserPathByID"], CultureInfo.InvariantCulture)))
                        {
                            theLWRegistry.UniqueUserPathByID = Convert.ToInt32(row["UniqueUserPathByID"], CultureInfo.InvariantCulture);
                        }

                        theLWRegistry.SysmgrPassword = Convert.ToString(row["SysmgrPassword"], CultureInfo.InvariantCulture);
                        theLWRegistry.DbUserName = Convert.ToString(row["DbUserName"], CultureInfo.InvariantCulture);
                        theLWRegistry.DbUserPassword = Convert.ToString(row["DbUserPassword"], CultureInfo.InvariantCulture);
                        theLWRegistry.AuthenticationType = Convert.ToString(row["AuthenticationType"], CultureInfo.InvariantCulture);
                        theLWRegistry.AuthenticationGroup = Convert.ToString(row["AuthenticationGroup"], CultureInfo.InvariantCulture);

                        if (!string.IsNullOrEmpty(Convert.ToString(row["AuthenticationSingleSignOn"], CultureInfo.InvariantCulture)))
                        {
                            theLWRegistry.AuthenticationSingleSignOn = Convert.ToInt32(row["AuthenticationSingleSignOn"], CultureInfo.InvariantCulture) == -1 ? true : false;
                        }
                        theLWRegistry.DBIdentification = Convert.ToString(row["DBIdentification"], CultureInfo.InvariantCulture);


                        // An exception on any row ends the loop. Entries already added stay in
                        // registryList, and the error is only logged.
                        registryList.Add(theLWRegistry);
                    }
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.CS.ToString());
            }
        }

        /// <summary>
        /// Loads WorkstationExceptions rows by column position: workstation id, override code,
        /// database name, override value. If SYSCONFIGCS is not in the registry, CreateDatabase
        /// returns null, the query call throws and is logged, and the override list stays empty.
        /// </summary>
        private void SetWorkstationExceptionInfo()
        {
            // LOCAL variables
            LWWorkstationException theLWWorkstationException;
            try
            {
                Microsoft.Practices.EnterpriseLibrary.Data.Database db = CreateDatabase("SYSCONFIGCS");
                DataSet dsExcepion = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM WorkstationExceptions");
                using (dsExcepion)
                {
                    if (dsExcepion.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dsExcepion.Tables[0].Rows)
                        {
                            theLWWorkstationException = new LWWorkstationException();
                            theLWWorkstationException.WorkstationID = Convert.ToString(dr[0], CultureInfo.InvariantCulture);
                            theLWWorkstationException.WSExceptionCode = Convert.ToString(dr[1], CultureInfo.InvariantCulture);
                            theLWWorkstationException.DatabaseName = Convert.ToString(dr[2], CultureInfo.InvariantCulture);
                            theLWWorkstationException.WSRegistryValue = Convert.ToString(dr[3], CultureInfo.InvariantCulture);

                            theLWWorkstationExceptionList.Add(theLWWorkstationException);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.CS.ToString());
            }
        }

        /// <summary>
        /// Finds the override with the given code for the user's workstation and database.
        /// Workstation and database compare ignoring case, but the code must match exactly, so
        /// "datapath" does not find a "DataPath" row.
        /// </summary>
        private LWWorkstationException FindWorkstationException(LWUser theLWUser, string code)
        {
            return theLWWorkstationExceptionList.FirstOrDefault(w => w.WorkstationID.Equals(theLWUser.WorkstationID, StringComparison.OrdinalIgnoreCase) && w.DatabaseName.Equals(theLWUser.DatabaseName, StringComparison.OrdinalIgnoreCase) && w.WSExceptionCode == code);
        }

        /// <summary>
        /// Fills the user's paths, system-manager password, database type and display name. Each
        /// path takes the workstation's override for that code when one exists, else the registry
        /// value. When the workstation has no overrides for this database, registry values are used
        /// directly. Exceptions reach the caller unchanged.
        /// </summary>
        private void SetUserInformation(LWUser theLWUser)
        {
            // local variables
            string strTemp = string.Empty;
            string strUserPath = string.Empty;
            int RegUniqueUserPathByID = 0;
            int RegUniquePathByID = 0;

            LWWorkstationException wsException;
            LWRegistry theLWRegistry;

            try
            {

                using (UserInfo usrInfo = new UserInfo())
                {
                    // The decryption handlers are attached before any value is set on usrInfo.
                    usrInfo.DecryptUserName += new EventHandler<DecryptEventArgs>(usrInfo_DecryptUserName);
                    usrInfo.DecryptPassword += new EventHandler<DecryptEventArgs>(usrInfo_DecryptPassword);
                    usrInfo.DecryptSysMgrPwd += new EventHandler<DecryptEventArgs>(usrInfo_DecryptSysMgrPassword);

                    // This first lookup only decides whether the workstation has any override for
                    // this database; the per-code lookups below reassign wsException.
                    wsException = theLWWorkstationExceptionList.FirstOrDefault(w => w.WorkstationID.Equals(theLWUser.WorkstationID, StringComparison.OrdinalIgnoreCase) && w.DatabaseName.Equals(theLWUser.DatabaseName, StringComparison.OrdinalIgnoreCase));
                    theLWRegistry = registryList.FirstOrDefault(r => r.DatabaseName.Equals(theLWUser.DatabaseName, StringComparison.OrdinalIgnoreCase));

                    if (wsException != null)
                    {
                        // Example: a workstation with only a TempPath override gets TempPath from
                        // it, and DataPath, ExePath, UserPath and SQCPath from the registry.
                        if ((wsException = FindWorkstationException(theLWUser, "DataPath")) != null)
                        {
                            theLWUser.DataPath = wsException.WSRegistryValue;
                        }
                        else
                        {
                            if (theLWRegistry != null)
                            {
                                theLWUser.DataPath = theLWRegistry.DataPath;
                            }
                        }

                        if ((wsException = FindWorkstationException(theLWUser, "ExePath")) != null)
                        {
                            theLWUser.ExePath = wsException.WSRegistryValue;
                        }
                        else
                        {
                            if (theLWRegistry != null)
                            {
                                theLWUser.ExePath = theLWRegistry.ExePath;
                            }
                        }

                        if ((wsException = FindWorkstationException(theLWUser, "UserPath")) != null)
                        {
                            strUserPath = wsException.WSRegistryValue;
                        }
                        else
                        {
                            if (theLWRegistry != null)
                            {
                                strUserPath = theLWRegistry.UserPath;
                            }
                        }

                        if ((wsException = FindWorkstationException(theLWUser, "TempPath")) != null)
                        {
                            strTemp = wsException.WSRegistryValue;
                        }
                        else
                        {
                            if (theLWRegistry != null)
                            {
                                strTemp = theLWRegistry.TempPath;
                            }
                        }

                        if ((wsException = FindWorkstationException(theLWUser, "SQCPath")) != null)
                        {
                            theLWUser.SQCPath = wsException.WSRegistryValue;
                        }
                        else
                        {
                            if (theLWRegistry != null)
                            {
                                theLWUser.SQCPath = theLWRegistry.SQCPath;
                            }
                        }
                    }
                    else
                    {
                        if (theLWRegistry != null)
                        {
                            theLWUser.DataPath = theLWRegistry.DataPath;
                            theLWUser.ExePath = theLWRegistry.ExePath;
                            strUserPath = theLWRegistry.UserPath;
                            strTemp = theLWRegistry.TempPath;
                            theLWUser.SQCPath = theLWRegistry.SQCPath;
                        }
                    }

                    // TempPath, UserPath, the two unique-path settings, the password and the
                    // database type are assigned only when the database is in the registry;
                    // otherwise the user keeps its prior values.
                    if (theLWRegistry != null)
                    {
                        RegUniqueUserPathByID = theLWRegistry.UniqueUserPathByID;
                        RegUniquePathByID = theLWRegistry.UniqueTempPathByID;

                        theLWUser.TempPath = strTemp;
                        theLWUser.UserPath = strUserPath;
                        theLWUser.UniqueTempPathByID = RegUniquePathByID;
                        theLWUser.UniqueUserPathByID = RegUniqueUserPathByID;

                        // The password passes through usrInfo, which has the DecryptSysMgrPwd
                        // handler attached, and the value read back from it is stored on the user.
                        usrInfo.DBSysMgrpwd = theLWRegistry.SysmgrPassword;
                        theLWUser.SysmgrPassword = usrInfo.DBSysMgrpwd;
                        theLWUser.DatabaseType = theLWRegistry.DatabaseType;
                    }
                    string usrNameQueryString = string.Empty;

                    // The name query joins title, first name and last name with the operator each
                    // database uses: || for Oracle and + for SQL Server. For any other type the
                    // query text stays empty.
                    if (Convert.ToString(theLWUser.DatabaseType, CultureInfo.InvariantCulture).ToUpperInvariant() == "ORACLE")
                    {
                        usrNameQueryString = "SELECT TITLE||' '||FIRSTNAME||' '||LASTNAME as UserName FROM USERHEAD WHERE UNUMBER = ?";
                    }
                    if (theLWUser.DatabaseType.ToString().ToUpperInvariant() == "SQLSERVER")
                    {
                        usrNameQueryString = "SELECT TITLE+' '+FIRSTNAME+' '+LASTNAME as UserName FROM USERHEAD WHERE UNUMBER = ?";
                    }

                    // The name lookup runs against the user's own connection string rather than
                    // the registry entry, with the user id bound as the single positional
                    // parameter.
                    Microsoft.Practices.EnterpriseLibrary.Data.Database userDB = LWPlatform.LogonInfo.CreateDatabase(theLWUser.ConnectionString);
                    object objQueryResult;
                    using (DbCommand userNameCommand = userDB.GetSqlStringCommand(usrNameQueryString))
                    {
                        userDB.AddInParameter(userNameCommand, "UNUMBER", DbType.String, Convert.ToString(theLWUser.UserID, CultureInfo.InvariantCulture));
                        objQueryResult = userDB.ExecuteScalar(userNameCommand);
                    }
                    // A null scalar, as when USERHEAD has no row for the user, makes ToString
                    // throw NullReferenceException, which reaches the caller.
                    theLWUser.UserName = objQueryResult.ToString().Trim();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// All three decryption handlers forward to the same shared decryption routine.
        /// </summary>
        void usrInfo_DecryptUserName(object sender, DecryptEventArgs e)
        {
            LWAuthenticateUtility.Decryption(sender, e);
        }

        void usrInfo_DecryptPassword(object sender, DecryptEventArgs e)
        {
            LWAuthenticateUtility.Decryption(sender, e);
        }

        void usrInfo_DecryptSysMgrPassword(object sender, DecryptEventArgs e)
        {
            LWAuthenticateUtility.Decryption(sender, e);
        }

        /// <summary>
        /// Appends a per-user folder to a path by mode: 0 leaves the path unchanged, 1 adds the
        /// Windows user name, 2 the logged-on user initials, and 3 the machine name. Any other
        /// value also leaves the path unchanged. Example: mode 3 with "C:\Temp" on machine "WS1"
        /// gives "C:\Temp\WS1".
        /// </summary>
        private static string SetpathByID(int UniquePathByID, string Path)
        {
            switch (UniquePathByID)
            {
                case 0:
                    break;
                case 1:
                    Path = Path + @"\" + Environment.UserName.ToString();
                    break;
                case 2:
                    Path = Path + @"\" + LogonInfo.UserInitials;
                    break;
                case 3:
                    Path = Path + @"\" + Environment.MachineName.ToString();
                    break;
            }
            return Path;
        }

        /// <summary>
        /// Converts values whose Kind is Utc to local time. Local and Unspecified values come back
        /// unchanged, so clients must send UTC-kind values to get a conversion. An
        /// ArgumentException from the conversion returns the input as is; other exceptions are
        /// rethrown.
        /// </summary>
        private static System.DateTime ConvertUTCDateTimeToLocal(System.DateTime utcDateTime)
        {
            try
            {
                if (utcDateTime.Kind == DateTimeKind.Utc)
                {
                    return System.TimeZoneInfo.ConvertTimeFromUtc(utcDateTime, TimeZoneInfo.Local);
                }

                return utcDateTime;
            }
            catch (ArgumentException)
            {
                return utcDateTime;
            }
            catch
            {
                throw;
            }
        }

        #region ILWSession Members

        /// <summary>
        /// Counts sessions, not application processes, whether or not IsActive is 1. It reads
        /// sessionList without taking sessionLock.
        /// </summary>
        public int GetTotalNoOfLicenseAllocated()
        {
            return sessionList.Count;
        }

        /// <summary>
        /// Upserts a session keyed by workstation and database, ignoring case: an existing entry is
        /// overwritten in place, otherwise a new one is added. Times are converted from UTC first,
        /// the interval is stored in minutes, and the first call also starts the sweep timer.
        /// </summary>
        public void AddSession(string WorkStationID, DateTime OpenDateTime, DateTime ActivityNotifyDateTime, int UserId, string databaseName, string strSessionType,
            string UserInitials, string UserPassword, int SelectedLanguageID, string SelectedLanguage, string siteName)
        {
            int ActivityNotifyTimeIntervalInMins = 0;
            Session theSession = null;
            // A lock without braces covers the whole try/catch that follows, so the lock is
            // released even when the fault is thrown.
            lock (sessionLock)
            try
            {
                OpenDateTime = ConvertUTCDateTimeToLocal(OpenDateTime);
                ActivityNotifyDateTime = ConvertUTCDateTimeToLocal(ActivityNotifyDateTime);

                // The database query runs while the lock is held, so other session calls wait for
                // it. Example: a stored 10 minutes comes back as 600000 ms and is divided back to
                // 10.
                ActivityNotifyTimeIntervalInMins = (GetActiveNotifyTimeInterval(databaseName) / 60000); // convert into minutes

                theSession = sessionList.FirstOrDefault(s=> s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));

                if(theSession != null)
                {
                    // For an existing session the key fields are also reassigned, so the entry
                    // takes the casing of the latest caller's workstation and database names.
                    theSession.WorkstationID = WorkStationID;
                    theSession.SessionType = strSessionType;
                    theSession.OpenDateTime = OpenDateTime;
                    theSession.ActivityNotifyDateTime = ActivityNotifyDateTime;
                    theSession.UserId = UserId;
                    theSession.DatabaseName = databaseName;
                    theSession.IsActive = 1;
                    theSession.ActivityNotifyTimeInterval = ActivityNotifyTimeIntervalInMins;
                    theSession.UserInitials = UserInitials;
                    theSession.UserPassword = UserPassword;
                    theSession.SelectedLanguageID = SelectedLanguageID;
                    theSession.SelectedLanguage = SelectedLanguage;
                    theSession.SiteName = siteName;
                }
                else
                {
                    theSession = new Session();
                    theSession.WorkstationID = WorkStationID;
                    theSession.SessionType = strSessionType;
                    theSession.OpenDateTime = OpenDateTime;
                    theSession.ActivityNotifyDateTime = ActivityNotifyDateTime;
                    theSession.UserId = UserId;
                    theSession.DatabaseName = databaseName;
                    theSession.IsActive = 1;
                    theSession.ActivityNotifyTimeInterval = ActivityNotifyTimeIntervalInMins;
                    theSession.UserInitials = UserInitials;
                    theSession.UserPassword = UserPassword;
                    theSession.SelectedLanguageID = SelectedLanguageID;
                    theSession.SelectedLanguage = SelectedLanguage;
                    theSession.SiteName = siteName;

                    sessionList.Add(theSession);
                }
                // Only the first start sets the interval; later sessions with other intervals do
                // not change it. Example: a first interval of 10 minutes gives (10 + 1) * 60000 =
                // 660000 ms between sweeps, one minute beyond the interval. An interval of 0 gives
                // a sweep every 60000 ms.
                if (_TimerForDanglingSession.Enabled == false)
                {
                    _TimerForDanglingSession.Interval = (ActivityNotifyTimeIntervalInMins + 1) * 60000;
                    StartTimer();

                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
            
        }

        /// <summary>
        /// Upserts an application-process entry keyed by workstation, application name and
        /// database, ignoring case. Process name and start time are overwritten, so this method
        /// keeps at most one entry per key.
        /// </summary>
        public void AddApplicationSession(string WorkStationID, string strApplicationName, string ProcessName,
            DateTime ProcessStartTime, int IsLoggedIn, string databaseName)
        {
            SessionProcess theSessionProcess = null;
            lock (sessionLock)
            try
            {
                ProcessStartTime = ConvertUTCDateTimeToLocal(ProcessStartTime);

                theSessionProcess = sessionProcessList.FirstOrDefault(s =>s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase)
                    && s.ApplicationName.Equals(strApplicationName, StringComparison.OrdinalIgnoreCase)
                    &&  s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));

                if(theSessionProcess != null)
                {
                    theSessionProcess.WorkstationID = WorkStationID;
                    theSessionProcess.ApplicationName = strApplicationName;
                    theSessionProcess.ProcessName = ProcessName;
                    theSessionProcess.ProcessStartTime = ProcessStartTime;
                    theSessionProcess.IsLoggedIn = IsLoggedIn;
                    theSessionProcess.DatabaseName = databaseName;
                    theSessionProcess.IsActive = 1;
                }
                else
                {
                    theSessionProcess = new SessionProcess();
                    theSessionProcess.WorkstationID = WorkStationID;
                    theSessionProcess.ApplicationName = strApplicationName;
                    theSessionProcess.ProcessName = ProcessName;
                    theSessionProcess.ProcessStartTime = ProcessStartTime;
                    theSessionProcess.IsLoggedIn = IsLoggedIn;
                    theSessionProcess.DatabaseName = databaseName;
                    theSessionProcess.IsActive = 1;

                    sessionProcessList.Add(theSessionProcess);
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

        }

        /// <summary>
        /// True when any session on the workstation, in any database, has IsActive equal to 1.
        /// AddSession always sets 1.
        /// </summary>
        public bool IsWorkstationSessionRunning(string WorkStationID)
        {
            Session theSession = null;
            lock (sessionLock)
            try
            {
                theSession = sessionList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.IsActive.Equals(1));
                if(theSession != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// True when any process entry on the workstation, in any database or application, has
        /// IsActive equal to 1.
        /// </summary>
        public bool IsAnyApplicationSessionRunningOnWorkstation(string WorkStationID)
        {
            SessionProcess theSessionProcess = null;
            lock (sessionLock)
            try
            {
                theSessionProcess = sessionProcessList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.IsActive.Equals(1));
                if (theSessionProcess != null)
                {
                    return true;
                }
                else
                {
                    return false; 
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Matches workstation, application and database ignoring case, plus the exact start time
        /// after UTC conversion. The result is true only when that entry is active, so a start time
        /// that differs by a single tick gives false.
        /// </summary>
        public bool IsApplicationSessionAllreadyStarted_StartTime(string WorkStationID, string strApplicationName,
            System.DateTime ProcessStartTime, string databaseName)
        {
            SessionProcess theSessionProcess = null;
            lock (sessionLock)
            try
            {
                ProcessStartTime = ConvertUTCDateTimeToLocal(ProcessStartTime);

                theSessionProcess = sessionProcessList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.ApplicationName.Equals(strApplicationName, StringComparison.OrdinalIgnoreCase) && s.ProcessStartTime.Equals(ProcessStartTime) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));
                if(theSessionProcess != null)
                {
                    if(theSessionProcess.IsActive.Equals(1))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return false;
        }

        /// <summary>
        /// Any null or empty argument returns false before the list is searched. Unlike the
        /// start-time variant, IsActive is not checked.
        /// </summary>
        public bool IsApplicationSessionAllreadyStarted(string WorkStationID, string strApplicationName, string databaseName)
        {
            SessionProcess theSessionProcess = null;
            lock (sessionLock)
            try
            {
                if (string.IsNullOrEmpty(WorkStationID) || string.IsNullOrEmpty(strApplicationName) || string.IsNullOrEmpty(databaseName))
                {
                    return false;
                }

                theSessionProcess = sessionProcessList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.ApplicationName.Equals(strApplicationName, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));
                if(theSessionProcess != null)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return false;
        }

        /// <summary>
        /// Returns the whole minutes elapsed since the session's last notify time, rounded to the
        /// nearest value with ties to even: 10.5 gives 10 and 11.5 gives 12. With no matching
        /// session the notify time is DateTime.MinValue, and the result is the minutes since year
        /// 1, about a billion, which still fits in an int.
        /// </summary>
        public int GetDiffBetweenActiveNotifyDateTimeAndCurrentDateTime(string WorkStationID, string databaseName)
        {
            int TimeIntervalDiffInMinssec = 0;
            try
            {
                DateTime dtActNotifyTime = GetActiveNotifyTime(WorkStationID, databaseName);
                TimeSpan tsActNotifyTime = System.DateTime.Now.Subtract(dtActNotifyTime);
                TimeIntervalDiffInMinssec = Convert.ToInt32(tsActNotifyTime.TotalMinutes);
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return TimeIntervalDiffInMinssec;
        }

        /// <summary>
        /// Updates only an existing session; an unknown workstation and database pair is ignored
        /// without error. Refreshing this time is what keeps a session from being swept.
        /// </summary>
        public void UpdateActiveNotifyTime(string WorkStationID, DateTime ActivityNotifyDateTime, string databaseName)
        {
            Session theSession = null;

            lock (sessionLock)
            try
            {
                ActivityNotifyDateTime = ConvertUTCDateTimeToLocal(ActivityNotifyDateTime);

                theSession = sessionList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));
                if(theSession!= null)
                {
                    theSession.ActivityNotifyDateTime = ActivityNotifyDateTime;
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
            
        }

        /// <summary>
        /// Returns DateTime.MinValue when no session matches. It takes sessionLock, so a call from
        /// the sweep while another call holds the lock waits.
        /// </summary>
        public DateTime GetActiveNotifyTime(string WorkStationID, string databaseName)
        {
            DateTime ActivityNotifyDateTime = new DateTime();
            Session theSession = null;
            lock (sessionLock)
            try
            {
                theSession = sessionList.FirstOrDefault(s =>s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));

                if(theSession != null)
                {
                    ActivityNotifyDateTime = theSession.ActivityNotifyDateTime;
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return ActivityNotifyDateTime;
        }

        /// <summary>
        /// Matches on workstation only. When a workstation has sessions in several databases, only
        /// the earliest one in list order is updated.
        /// </summary>
        public void UpdateSession(string WorkStationID, DateTime ActivityNotifyDateTime, string strSessionType)
        {
            Session theSession = null;

            lock (sessionLock)
            try
            {
                ActivityNotifyDateTime = ConvertUTCDateTimeToLocal(ActivityNotifyDateTime);

                theSession = sessionList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase));
                if(theSession != null)
                {
                    theSession.SessionType = strSessionType;
                    theSession.ActivityNotifyDateTime = ActivityNotifyDateTime;
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Changes only the session type; an unknown pair is ignored without error.
        /// </summary>
        public void UpdateSessionType(string WorkStationID, string databaseName, string sessionType)
        {
            Session theSession = null;

            lock (sessionLock)
            try
            {
                theSession = sessionList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));
                if(theSession != null)
                {
                    theSession.SessionType = sessionType;
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Removes every process entry for the workstation and database, the session itself, its
        /// activity and timeout entries, and finally its purge record. Both clients and the sweep
        /// call it.
        /// </summary>
        public void DeleteSession(string WorkStationID, string databaseName, string strSessionType)
        {
            List<int> itemsInList = new List<int>();

            lock (sessionLock)
            try
            {

                var sessionProcesses = from s in sessionProcessList
                                        where s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase)
                                        select s;

                // Indexes are collected in ascending list order and removed from the highest down,
                // because each RemoveAt shifts later items left. Example: entries at 1 and 3 are
                // removed as 3 then 1; removing 1 first would move the item at 3 to index 2.
                foreach (var grp in sessionProcesses)
                {
                    itemsInList.Add(sessionProcessList.IndexOf(grp));
                }

                itemsInList.Reverse();
                foreach (int i in itemsInList)
                {
                    sessionProcessList.RemoveAt(i);
                }
                itemsInList.Clear();

                // At most one session matches because AddSession upserts on this key, so
                // itemsInList holds zero or one index here.
                var theSession = sessionList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));

                if (theSession != null)
                {
                    itemsInList.Add(sessionList.IndexOf(theSession));
                }


                itemsInList.Reverse();
                foreach (int i in itemsInList)
                {
                    sessionList.RemoveAt(i);
                }
                itemsInList.Clear();

                DeleteSystemActivityTime(WorkStationID, databaseName);
                DeleteSystemTimeOutRecord(WorkStationID, databaseName);

                // This runs after the session is removed, so DeletePurgeSession's requirement that
                // no live session remains is met and any purge record is dropped.
                DeletePurgeSession(WorkStationID, databaseName);
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Removes the process entry matching workstation, application and database; returns true
        /// if one was removed.
        /// </summary>
        public bool DeleteApplicationSession(string WorkStationID, string ApplicationName, string databaseName)
        {
            SessionProcess theSessionProcess = null;

            lock (sessionLock)
            try
            {
                theSessionProcess = sessionProcessList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.ApplicationName.Equals(ApplicationName, StringComparison.OrdinalIgnoreCase)
                                                   && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));

                if(theSessionProcess != null)
                {
                    sessionProcessList.RemoveAt(sessionProcessList.IndexOf(theSessionProcess));
                    return true;
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return false;
        }

        /// <summary>
        /// All five fields must match, including the exact converted start time; returns false when
        /// nothing matched.
        /// </summary>
        public bool DeleteApplicationSessionByProcess(string WorkStationID, string ApplicationName, string ProcessName,
            DateTime ProcessStartTime, string databaseName)
        {
            SessionProcess theSessionProcess = null;

            lock (sessionLock)
            try
            {
                ProcessStartTime = ConvertUTCDateTimeToLocal(ProcessStartTime);

                theSessionProcess = sessionProcessList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.ApplicationName.Equals(ApplicationName, StringComparison.OrdinalIgnoreCase) && s.ProcessName.Equals(ProcessName, StringComparison.OrdinalIgnoreCase) && s.ProcessStartTime.Equals(ProcessStartTime) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));

                if(theSessionProcess != null)
                {
                    sessionProcessList.RemoveAt(sessionProcessList.IndexOf(theSessionProcess));
                    return true;
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return false;
        }

        /// <summary>
        /// Returns an empty string for an unknown database. It takes no lock; registryList is
        /// filled only by SetRegistryInfo during construction.
        /// </summary>
        public string GetConnectionString(string strDataBase)
        {
            string strConnectionString = string.Empty;

            try
            {
                var registry = registryList.FirstOrDefault(r => r.DatabaseName.Equals(strDataBase, StringComparison.OrdinalIgnoreCase));
                if (registry != null)
                {
                    strConnectionString = registry.ConnectionString;
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return strConnectionString;
        }

        /// <summary>
        /// Takes the first session for the workstation, in any database, and copies its database,
        /// language, password and initials into the supplied user. The user is then validated with
        /// the session's user id and the registry connection string, and paths and name are filled
        /// by SetUserInformation. An exception from those steps becomes a fault.
        /// </summary>
        public bool IsSessionRunning(string WorkStationID, ref LWUser theLWUser)
        {
            Session theSession = null;
            lock (sessionLock)
            try
            {
                theSession = sessionList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase));
                if(theSession != null)
                {
                    theLWUser.DatabaseName = theSession.DatabaseName;
                    theLWUser.LanguageID = theSession.SelectedLanguageID;
                    theLWUser.Password = theSession.UserPassword;
                    theLWUser.UserInitials = theSession.UserInitials;

                    theLWUser.ValidatedUserData(true, string.Empty, theSession.UserId, GetConnectionString(theSession.DatabaseName));
                    SetUserInformation(theLWUser);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Upserts the timeout flag for the workstation and database, creating the entry on first
        /// use.
        /// </summary>
        public void UpdateSystemTimeOut(string WorkStationID, string databaseName, bool value)
        {
            SystemTimeOut theSystemTimeOut = null;
            lock (sessionLock)
            try
            {
                theSystemTimeOut = systemTimeOutList.FirstOrDefault(s =>s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));
                if(theSystemTimeOut != null)
                {
                    theSystemTimeOut.IsSystemTimeOut = value;
                }
                else
                {
                    theSystemTimeOut = new SystemTimeOut();
                    theSystemTimeOut.WorkstationID = WorkStationID;
                    theSystemTimeOut.DatabaseName = databaseName;
                    theSystemTimeOut.IsSystemTimeOut = value;
                    systemTimeOutList.Add(theSystemTimeOut);

                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Returns false when no flag has been recorded for the pair.
        /// </summary>
        public bool IsSystemTimeOut(string WorkStationID, string databaseName)
        {
            SystemTimeOut theTime = null;

            lock (sessionLock)
            try
            {
                theTime = systemTimeOutList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));
                if(theTime != null)
                {
                    return theTime.IsSystemTimeOut;
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return false;
        }

        /// <summary>
        /// Stamps the local current time, creating the entry on first call; DeleteSession and
        /// PurgeSession remove it.
        /// </summary>
        public void UpdateLastActivityTime(string WorkStationID, string databaseName)
        {
            SystemActivityTime theActivityTime = null;
            lock (sessionLock)
            try
            {
                theActivityTime = systemActivityTimeList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));

                if(theActivityTime != null)
                {
                    theActivityTime.SystemActivityDateTime = System.DateTime.Now;
                }
                else
                {
                    theActivityTime = new SystemActivityTime();
                    theActivityTime.WorkstationID = WorkStationID;
                    theActivityTime.DatabaseName = databaseName;
                    theActivityTime.SystemActivityDateTime = System.DateTime.Now;

                    systemActivityTimeList.Add(theActivityTime);
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Returns whole seconds since the last recorded activity, rounded to nearest, or 0 when
        /// none is recorded. Example: 90.4 seconds gives 90.
        /// </summary>
        public int GetActivityIdleTime(string WorkStationID, string databaseName)
        {
            int TimeSpent = 0;
            SystemActivityTime theActivityTime = null;

            lock (sessionLock)
            try
            {
                theActivityTime = systemActivityTimeList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));

                if(theActivityTime != null)
                {
                    TimeSpan ts = DateTime.Now.Subtract(theActivityTime.SystemActivityDateTime);
                    TimeSpent = Convert.ToInt32(ts.TotalSeconds);
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return TimeSpent;

        }

        /// <summary>
        /// Counts every process entry with this application name across all workstations and
        /// databases, active or not.
        /// </summary>
        public int GetNoOfApplicationInstanceRunning(string strApplicationName)
        {
            int NoOfInstancesRunning = 0;

            lock (sessionLock)
            try
            {
                var sessionProcesses = sessionProcessList.Where(s => s.ApplicationName.Equals(strApplicationName, StringComparison.OrdinalIgnoreCase));

                NoOfInstancesRunning = sessionProcesses != null ? sessionProcesses.Count() : 0;
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return NoOfInstancesRunning;
        }

        /// <summary>
        /// Counts every process entry on the workstation across all applications and databases,
        /// active or not.
        /// </summary>
        public int GetNoOfApplicationRunningOnWorkstation(string WorkStationID)
        {
            int NoOfInstancesRunning = 0;

            lock (sessionLock)
            try
            {
                var sessionProcesses = sessionProcessList.Where(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase));

                NoOfInstancesRunning = sessionProcesses != null ? sessionProcesses.Count() : 0;
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return NoOfInstancesRunning;
        }

        /// <summary>
        /// Builds a single-table DataSet of the active process entries for the workstation and
        /// database, with process name, application name and start time columns.
        /// </summary>
        public DataSet GetSessionProcessDataset(string WorkStationID, string databaseName)
        {
            DataSet theSessionProcessDataSet = null;
            DataRow theRow;
            lock (sessionLock)
            try
            {
                using (DataTable theSessionProcessTable = new DataTable("SESSIONPROCESSES"))
                {
                    theSessionProcessTable.Locale = CultureInfo.InvariantCulture;
                    DataColumn theDataColumn = new DataColumn("ProcessName", Type.GetType("System.String"));
                    theSessionProcessTable.Columns.Add(theDataColumn);

                    theDataColumn = new DataColumn("ApplicationName", Type.GetType("System.String"));
                    theSessionProcessTable.Columns.Add(theDataColumn);

                    theDataColumn = new DataColumn("ProcessStartTime", Type.GetType("System.DateTime"));
                    theSessionProcessTable.Columns.Add(theDataColumn);

                    var sessionProcesses = sessionProcessList.Where(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase) && s.IsActive.Equals(1));

                    foreach (var sp in sessionProcesses)
                    {
                        theRow = theSessionProcessTable.NewRow();
                        theRow["ProcessName"] = sp.ProcessName;
                        theRow["ApplicationName"] = sp.ApplicationName;
                        theRow["ProcessStartTime"] = sp.ProcessStartTime;
                        theSessionProcessTable.Rows.Add(theRow);
                    }

                    using (theSessionProcessDataSet = new DataSet())
                    {
                        theSessionProcessDataSet.Locale = CultureInfo.InvariantCulture;
                        theSessionProcessDataSet.Tables.Add(theSessionProcessTable);
                    }
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return theSessionProcessDataSet;
        }

        /// <summary>
        /// Copies every session into a SESSIONS table keyed on WorkStationID plus DatabaseName.
        /// Because AddSession upserts on that pair, rows do not collide on the key. The credential
        /// columns are left out here, unlike in GetSessionTableForWorkstation.
        /// </summary>
        public DataTable GetSessionTable()
        {
            DataTable sessionDataTable = null;
            DataColumn[] keys;
            DataColumn dataColumn;
            DataRow dataRow;
            lock (sessionLock)
            try
            {
                using (var theSessionTable = new DataTable("SESSIONS"))
                {
                    theSessionTable.Locale = CultureInfo.InvariantCulture;
                    keys = new DataColumn[2];
                    dataColumn = new DataColumn("WorkStationID", Type.GetType("System.String"));
                    theSessionTable.Columns.Add(dataColumn);
                    
                    keys[0] = dataColumn;

                    dataColumn = new DataColumn("SessionType", Type.GetType("System.String"));
                    theSessionTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("OpenDateTime", Type.GetType("System.DateTime"));
                    theSessionTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("ActivityNotifyDateTime", Type.GetType("System.DateTime"));
                    theSessionTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("UserId", Type.GetType("System.Int32"));
                    theSessionTable.Columns.Add(dataColumn);


                    dataColumn = new DataColumn("DatabaseName", Type.GetType("System.String"));
                    theSessionTable.Columns.Add(dataColumn);
                    keys[1] = dataColumn;

                    dataColumn = new DataColumn("IsActive", Type.GetType("System.Int32"));
                    theSessionTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("ActivityNotifyTimeInterval", Type.GetType("System.Int32"));
                    theSessionTable.Columns.Add(dataColumn);

                    // Adding a row with a duplicate key would throw ConstraintException, which the
                    // catch turns into a fault.
                    theSessionTable.PrimaryKey = keys;

                    foreach (var session in sessionList)
                    {
                        dataRow = theSessionTable.NewRow();
                        dataRow["WorkStationID"] = session.WorkstationID;
                        dataRow["SessionType"] = session.SessionType;
                        dataRow["OpenDateTime"] = session.OpenDateTime;
                        dataRow["ActivityNotifyDateTime"] = session.ActivityNotifyDateTime;
                        dataRow["UserId"] = session.UserId;
                        dataRow["DatabaseName"] = session.DatabaseName;
                        dataRow["IsActive"] = session.IsActive;
                        dataRow["ActivityNotifyTimeInterval"] = session.ActivityNotifyTimeInterval;
                        theSessionTable.Rows.Add(dataRow);
                    }

                    sessionDataTable = theSessionTable;
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return sessionDataTable;
        }

        /// <summary>
        /// Copies every process entry into a SESSIONPROCESSES table keyed on workstation,
        /// application and database, the same triple AddApplicationSession upserts on.
        /// </summary>
        public DataTable GetSessionProcessTable()
        {
            DataTable sessionProcessDataTable = null;
            DataColumn[] keys;
            DataColumn dataColumn;
            DataRow dataRow;
            lock (sessionLock)
            try
            {
                using (var theSessionProcessTable = new DataTable("SESSIONPROCESSES"))
                {
                    theSessionProcessTable.Locale = CultureInfo.InvariantCulture;

                    keys = new DataColumn[3];

                    dataColumn = new DataColumn("WorkstationID", Type.GetType("System.String"));
                    theSessionProcessTable.Columns.Add(dataColumn);
                    keys[0] = dataColumn;

                    dataColumn = new DataColumn("ApplicationName", Type.GetType("System.String"));
                    theSessionProcessTable.Columns.Add(dataColumn);
                    keys[1] = dataColumn;

                    dataColumn = new DataColumn("ProcessName", Type.GetType("System.String"));
                    theSessionProcessTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("IsLoggedIn", Type.GetType("System.Int32"));
                    theSessionProcessTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("ProcessStartTime", Type.GetType("System.DateTime"));
                    theSessionProcessTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("DatabaseName", Type.GetType("System.String"));
                    theSessionProcessTable.Columns.Add(dataColumn);
                    keys[2] = dataColumn;

                    dataColumn = new DataColumn("IsActive", Type.GetType("System.Int32"));
                    theSessionProcessTable.Columns.Add(dataColumn);

                    theSessionProcessTable.PrimaryKey = keys;


                    foreach (var theSessionProcess in sessionProcessList)
                    {
                        dataRow = theSessionProcessTable.NewRow();
                        // The column was created as "WorkstationID". DataRow lookup by name falls
                        // back to a case-insensitive match, so "WorkStationID" finds it.
                        dataRow["WorkStationID"] = theSessionProcess.WorkstationID;
                        dataRow["ApplicationName"] = theSessionProcess.ApplicationName;
                        dataRow["ProcessName"] = theSessionProcess.ProcessName;
                        dataRow["IsLoggedIn"] = theSessionProcess.IsLoggedIn;
                        dataRow["ProcessStartTime"] = theSessionProcess.ProcessStartTime;
                        dataRow["DatabaseName"] = theSessionProcess.DatabaseName;
                        dataRow["IsActive"] = theSessionProcess.IsActive;

                        theSessionProcessTable.Rows.Add(dataRow);
                    }

                    sessionProcessDataTable = theSessionProcessTable;
                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return sessionProcessDataTable;
        }

        /// <summary>
        /// Works like DeleteSession, with three differences. The session is recorded in
        /// purgeSessionList before removal so that IsSessionPurge reports it. Its user initials are
        /// kept for a LOGOFF row in SECURITYLOG. The purge record is not cleared. Returns true even
        /// when nothing matched.
        /// </summary>
        public bool PurgeSession(string WorkStationID, string databaseName)
        {
            List<int> itemsInList = new List<int>();

            string userInitial = string.Empty;
            lock (sessionLock)
            try
            {
                var sessionProcesses = sessionProcessList.Where(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));

                foreach (var sp in sessionProcesses)
                {
                    itemsInList.Add(sessionProcessList.IndexOf(sp));
                }

                itemsInList.Reverse();
                foreach (int i in itemsInList)
                {
                    sessionProcessList.RemoveAt(i);
                }
                itemsInList.Clear();

                var theSession = sessionList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));

                if (theSession != null)
                {
                    itemsInList.Add(sessionList.IndexOf(theSession));
                    // A session already recorded is not added a second time.
                    if (purgeSessionList.Contains(theSession) == false)
                    {
                        purgeSessionList.Add(theSession);
                    }
                }

                itemsInList.Reverse();
                foreach (int i in itemsInList)
                {
                    // Initials are read before RemoveAt. When no session matched they stay empty,
                    // and the LOGOFF row then has an empty user.
                    userInitial = sessionList[i].UserInitials;
                    sessionList.RemoveAt(i);
                }
                itemsInList.Clear();

                DeleteSystemActivityTime(WorkStationID, databaseName);
                DeleteSystemTimeOutRecord(WorkStationID, databaseName);

                // The row is written after the removal, so its ACTIVESESSIONS count leaves out the
                // purged session. Failures inside the logging are only written to the error file
                // and do not change the true result.
                UpdateSecurityLogTable("LOGOFF", WorkStationID, databaseName, userInitial);
                return true;

            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            
        }

        /// <summary>
        /// Returns the first session on the workstation, from any database, as a single-row table
        /// that also carries initials, password, language and site name. An unknown workstation
        /// gives the table with no rows.
        /// </summary>
        public DataTable GetSessionTableForWorkstation(string workstationID)
        {
            DataTable sessionDataTable = null;
            lock (sessionLock)
            try
            {
                using (DataTable theSessionTable = new DataTable("SESSIONS"))
                {
                    theSessionTable.Locale = CultureInfo.InvariantCulture;

                    DataColumn[] keys = new DataColumn[2];

                    DataColumn dataColumn = new DataColumn("WorkStationID", Type.GetType("System.String"));
                    theSessionTable.Columns.Add(dataColumn);
                    
                    keys[0] = dataColumn;

                    dataColumn = new DataColumn("SessionType", Type.GetType("System.String"));
                    theSessionTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("OpenDateTime", Type.GetType("System.DateTime"));
                    theSessionTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("ActivityNotifyDateTime", Type.GetType("System.DateTime"));
                    theSessionTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("UserId", Type.GetType("System.Int32"));
                    theSessionTable.Columns.Add(dataColumn);


                    dataColumn = new DataColumn("DatabaseName", Type.GetType("System.String"));
                    theSessionTable.Columns.Add(dataColumn);
                    keys[1] = dataColumn;

                    dataColumn = new DataColumn("IsActive", Type.GetType("System.Int32"));
                    theSessionTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("ActivityNotifyTimeInterval", Type.GetType("System.Int32"));
                    theSessionTable.Columns.Add(dataColumn);

                    //user credentials
                    dataColumn = new DataColumn("UserInitials", Type.GetType("System.String"));
                    theSessionTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("UserPassword", Type.GetType("System.String"));
                    theSessionTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("SelectedLanguageID", Type.GetType("System.Int32"));
                    theSessionTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("SelectedLanguage", Type.GetType("System.String"));
                    theSessionTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("SiteName", Type.GetType("System.String"));
                    theSessionTable.Columns.Add(dataColumn);
                    theSessionTable.PrimaryKey = keys;

                    var theSession = sessionList.FirstOrDefault(s => s.WorkstationID.Equals(workstationID, StringComparison.OrdinalIgnoreCase));

                    if(theSession != null)
                    {
                        DataRow theRow = theSessionTable.NewRow();
                        theRow["WorkStationID"] = theSession.WorkstationID;
                        theRow["SessionType"] = theSession.SessionType;
                        theRow["OpenDateTime"] = theSession.OpenDateTime;
                        theRow["ActivityNotifyDateTime"] = theSession.ActivityNotifyDateTime;
                        theRow["UserId"] = theSession.UserId;
                        theRow["DatabaseName"] = theSession.DatabaseName;
                        theRow["IsActive"] = theSession.IsActive;
                        theRow["ActivityNotifyTimeInterval"] = theSession.ActivityNotifyTimeInterval;
                        //user credentials
                        theRow["UserInitials"] = theSession.UserInitials;
                        theRow["UserPassword"] = theSession.UserPassword;
                        theRow["SelectedLanguageID"] = theSession.SelectedLanguageID;
                        theRow["SelectedLanguage"] = theSession.SelectedLanguage;
                        theRow["SiteName"] = theSession.SiteName;
                        theSessionTable.Rows.Add(theRow);

                    }

                    sessionDataTable = theSessionTable;
                }
            }
            catch (Exception ex)
            {
                LWError theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return sessionDataTable;
        }

        /// <summary>
        /// Returns only the first process entry for the workstation as one row, even when the
        /// workstation runs several applications.
        /// </summary>
        public DataTable GetSessionProcessTableForWorkstation(string workstationID)
        {
            DataTable sessionProcessDataTable = null;
            lock (sessionLock)
            try
            {
                using (DataTable theSessionProcessTable = new DataTable("SESSIONPROCESSES"))
                {
                    theSessionProcessTable.Locale = CultureInfo.InvariantCulture;

                    DataColumn[] keys = new DataColumn[3];

                    DataColumn dataColumn = new DataColumn("WorkstationID", Type.GetType("System.String"));
                    theSessionProcessTable.Columns.Add(dataColumn);
                    keys[0] = dataColumn;

                    dataColumn = new DataColumn("ApplicationName", Type.GetType("System.String"));
                    theSessionProcessTable.Columns.Add(dataColumn);
                    keys[1] = dataColumn;

                    dataColumn = new DataColumn("ProcessName", Type.GetType("System.String"));
                    theSessionProcessTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("IsLoggedIn", Type.GetType("System.Int32"));
                    theSessionProcessTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("ProcessStartTime", Type.GetType("System.DateTime"));
                    theSessionProcessTable.Columns.Add(dataColumn);

                    dataColumn = new DataColumn("DatabaseName", Type.GetType("System.String"));
                    theSessionProcessTable.Columns.Add(dataColumn);
                    keys[2] = dataColumn;

                    dataColumn = new DataColumn("IsActive", Type.GetType("System.Int32"));
                    theSessionProcessTable.Columns.Add(dataColumn);

                    theSessionProcessTable.PrimaryKey = keys;

                    var theSessionProcess = sessionProcessList.FirstOrDefault(s => s.WorkstationID.Equals(workstationID, StringComparison.OrdinalIgnoreCase));

                    if(theSessionProcess != null)
                    {
                        DataRow theRow = theSessionProcessTable.NewRow();
                        theRow["WorkStationID"] = theSessionProcess.WorkstationID;
                        theRow["ApplicationName"] = theSessionProcess.ApplicationName;
                        theRow["ProcessName"] = theSessionProcess.ProcessName;
                        theRow["IsLoggedIn"] = theSessionProcess.IsLoggedIn;
                        theRow["ProcessStartTime"] = theSessionProcess.ProcessStartTime;
                        theRow["DatabaseName"] = theSessionProcess.DatabaseName;
                        theRow["IsActive"] = theSessionProcess.IsActive;

                        theSessionProcessTable.Rows.Add(theRow);

                    }

                    sessionProcessDataTable = theSessionProcessTable;


                }
            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));

            }

            return sessionProcessDataTable;
        }


        /// <summary>
        /// True when the session was purged, or when no live session exists for the pair; false
        /// only for a live session that was not purged. Example: after DeleteSession removes a
        /// session the answer is true, since the session is in neither list.
        /// </summary>
        public bool IsSessionPurge(string WorkStationID, string databaseName)
        {
            lock (sessionLock)
            try
            {
                var sppEntrySession = purgeSessionList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase)); 
                

                if (sppEntrySession != null)
                {
                    return true;
                }
                else
                {
                    var theSession = sessionList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));
                    if (theSession == null)
                    {
                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return false;
        }

        /// <summary>
        /// Drops the purge record only once the live session is gone. Returns true when a record
        /// was removed, and false when the session still exists or no record was kept.
        /// </summary>
        public bool DeletePurgeSession(string WorkStationID, string databaseName)
        {
            lock (sessionLock)
            try
            {
                var theSession = sessionList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));

                if (theSession == null)
                {
                    var sppSessions = purgeSessionList.FirstOrDefault(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase) && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));
                    if (sppSessions != null)
                    {
                       return purgeSessionList.Remove(sppSessions);
                        
                    }
                }

            }
            catch (Exception ex)
            {
                var theLWError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(theLWError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return false;
        }
        #endregion

        #region Private fields
        /// <summary>
        /// Live sessions, kept to at most one per workstation and database pair by AddSession.
        /// </summary>
        private List<Session> sessionList;
        /// <summary>
        /// Application process entries, kept to one per workstation, application and database by
        /// AddApplicationSession.
        /// </summary>
        private List<SessionProcess> sessionProcessList;
        /// <summary>
        /// Timeout flags per workstation and database, created by UpdateSystemTimeOut.
        /// </summary>
        private List<SystemTimeOut> systemTimeOutList;
        /// <summary>
        /// Last-activity timestamps per workstation and database, used for idle-time answers.
        /// </summary>
        private List<SystemActivityTime> systemActivityTimeList;
        /// <summary>
        /// Repeating sweep timer: created disabled in the constructor, started by the first
        /// AddSession and released in Dispose.
        /// </summary>
        private System.Timers.Timer _TimerForDanglingSession;
        /// <summary>
        /// Database registry entries loaded at construction and looked up by name, ignoring case.
        /// </summary>
        private List<LWRegistry> registryList;
        /// <summary>
        /// Channel to the license service, reassigned on each sweep.
        /// </summary>
        private ILWLicense licenseProxy;
        /// <summary>
        /// Sessions removed by PurgeSession, kept until DeletePurgeSession finds no live session
        /// for the pair.
        /// </summary>
        private List<Session> purgeSessionList;
        /// <summary>
        /// The single monitor used for the session lists. Monitor locks are reentrant, so a method
        /// holding it can call another that locks again, as DeleteSession does with
        /// DeletePurgeSession.
        /// </summary>
        private readonly object sessionLock = new object();
        #endregion
        #region Internal Members
        /// <summary>
        /// Set from the spec's control file path in the constructor only when the spec was read;
        /// otherwise it stays null.
        /// </summary>
        internal string ControlFilePath
        {
            get
            {
                return controlFilePath;
            }
            set
            {
                controlFilePath = value;
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the sweep timer when called with true; with false nothing is released.
        /// </summary>
        protected virtual void Dispose(bool managedResource)
        {
            if (managedResource)
            {
                this._TimerForDanglingSession.Dispose();
            }
        }
        /// <summary>
        /// Disposes the timer and tells the runtime that no finalizer work remains for this
        /// instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
