/*
 * Registers, maintains and removes this workstation's login sessions through a remote session
 * service, a license service and direct SQL on SYSMGR, SECURITYLOG and SESSIONS. The constructor
 * drives startup: it builds a keep-alive timer from configured minutes, clears records whose
 * process no longer runs, then records a new workstation and application session or re-validates
 * one whose process is alive. AddSession must run before AddApplicationSession, because it sets
 * IsloggedIn, which the latter stores. Most service calls share one pattern: on a service or
 * communication fault, ask ConnectPlatformService to reconnect and, if it reports success, run the
 * step again.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ServiceModel;
using System.Web;



namespace LWPlatform
{
    /// <summary>
    /// Each instance registers the current process when it is constructed and keeps that
    /// registration alive with its timer; the public DeleteSession(string) is the entry point for
    /// removing it again. Static members (ShutDownTime, LockTime, the notify interval, the last
    /// started helper process and the authentication proxy) are shared by every instance and by the
    /// static methods.
    /// </summary>
    public class LWSessionManagement
    {
        /// <summary>
        /// Assigned in the constructor from LogonInfo.CreateDatabase; the helper methods below each
        /// create their own local Database and do not read this field.
        /// </summary>
        Microsoft.Practices.EnterpriseLibrary.Data.Database db;
        /// <summary>
        /// Set to true when the constructor's SessionDangling call deleted a stale record, or when
        /// CheckDanglingSession found no workstation session left; in both cases the constructor
        /// returns without adding sessions or subscribing to GetActiveSessions.
        /// </summary>
        public bool IsSessionDangling;
        /// <summary>
        /// 1 when AddSession created a new workstation session, 0 when it updated an existing one;
        /// AddApplicationSession sends this value with the application session, so AddSession has
        /// to run first. It stays at its default 0 if AddSession never ran.
        /// </summary>
        int IsloggedIn;
        /// <summary>
        /// Computed once from WorkStationID in the constructor and reused by every instance call;
        /// the static methods read WorkStationID again instead.
        /// </summary>
        string WorkStationName = null;
         /// <summary>
         /// Keep-alive timer whose Elapsed handler reports UTC activity to the session service;
         /// created and started in the constructor, stopped and disposed by
         /// ActiveNotifyTimeTimerStop.
         /// </summary>
         System.Timers.Timer activeNotifyTimeTimer;
        /// <summary>
        /// Static, so these values are shared by all instances; each construction overwrites
        /// activeNotifyTimeInterval with the interval it computed, in milliseconds.
        /// </summary>
        static int nShutDownTime = 0, nLockTime = 0, activeNotifyTimeInterval = 0;
        /// <summary>
        /// Holds the helper process most recently started by StartLSessionExe; being static, one
        /// reference is shared by all instances.
        /// </summary>
        static System.Diagnostics.Process ObjlSessionProcess;
       
        /// <summary>
        /// Static copy of LogonInfo.TheAuthenticationProxy, refreshed by every constructor call.
        /// </summary>
        static PRILETOR.LWALSContract.ILWAuthentication theAuthenticationProxy;
        /// <summary>
        /// Used by the catch blocks: its ReConnected...IfFaulted methods return whether the retry
        /// branch should run.
        /// </summary>
        private  ConnectPlatformService theConnectPlatformService;
        /// <summary>
        /// Replaced by the service's dataset in SessionDangling and DeleteSession(); the initial
        /// empty DataSet has no tables.
        /// </summary>
        private System.Data.DataSet dsConn = new System.Data.DataSet();

        #region SessionManagement

        //DLL import for getting session id of a process

        [DllImport("kernel32.dll")]
        private static extern bool ProcessIdToSessionId(uint dwProcessId, out uint pSessionId);

        /// <summary>
        /// Static and backed by nShutDownTime, so a value set here is seen through every instance
        /// and the class itself.
        /// </summary>
        public static int ShutDownTime
        {
            get
            {
                return nShutDownTime;
            }

            set
            {
                nShutDownTime = value;
            }
        }

        /// <summary>
        /// Static and backed by nLockTime, shared the same way as ShutDownTime.
        /// </summary>
        public static int LockTime
        {
            get
            {
                return nLockTime;
            }

            set
            {
                nLockTime = value;
            }
        }
       bool isInstanceAlreadyRunning =false;
       public bool IsInstanceAlreadyRunning
        {
            get
            {
                return isInstanceAlreadyRunning;
            }
        }
        #region Public Methods
        /// <summary>
        /// Every failure inside is logged rather than thrown, so the caller always gets an object
        /// even when registration stopped part way; IsSessionDangling tells whether a stale session
        /// ended construction.
        /// </summary>
        public LWSessionManagement(string DatabaseName)
        {
            try
            {
                // Created first because SessionDangling, AddSession, the timer handler and the
                // other service callers ask it to reconnect when a call fails.
                theConnectPlatformService = ConnectPlatformService.CreateInstance();

                theAuthenticationProxy = LogonInfo.TheAuthenticationProxy;
                // WorkStationName has to be set before the timer starts, since every Elapsed
                // update sends it to the service.
                WorkStationName = WorkStationID;

                // Minutes from SYSMGR converted to milliseconds: a configured 10 gives 600000.
                activeNotifyTimeInterval = GetActiveNotifyTimeInterval();
                activeNotifyTimeTimer = new System.Timers.Timer();
                // Ticks at half the configured interval, so the server's notify time is refreshed
                // twice per interval: 600000 ms gives a tick every 300000 ms. The division is
                // integer division. A zero interval makes the Interval setter throw
                // ArgumentException, which the final catch logs, so the constructor returns before
                // any session is recorded.
                activeNotifyTimeTimer.Interval = activeNotifyTimeInterval / 2;
                activeNotifyTimeTimer.Elapsed += new System.Timers.ElapsedEventHandler(activeNotifyTimeTimer_Tick);
                // The timer starts before the dangling check, so keep-alive updates go out even
                // when the constructor later returns early.
                ActiveNotifyTimeTimerStart();

                // Assigned only after the timer has started; GetActiveNotifyTimeInterval has
                // already run with its own Database by this point.
                db = LogonInfo.CreateDatabase();


           

                // Stale records for this workstation are cleared first; if any was removed,
                // construction stops here with IsSessionDangling set, and no new session is added.
                if (SessionDangling())
                {
                    IsSessionDangling = true;
                    return;
                }
                // With no application session recorded for this executable on this workstation,
                // the workstation session is created or refreshed first and the application
                // session second, because AddApplicationSession sends the IsloggedIn value that
                // AddSession sets.
                if (!LogonInfo.TheSessionProxy.IsApplicationSessionAllreadyStarted(WorkStationName, ApplicationName, LogonInfo.DatabaseName))
                {
                    AddSession();
                    AddApplicationSession();
                }
                else
                {
                    // Used only for its Windows session id, so that same-named processes run by
                    // other sessions on this machine are ignored.
                    System.Diagnostics.Process ObjCurrentProcess = System.Diagnostics.Process.GetCurrentProcess();
                    // Strips the extension: Tool.exe becomes Tool. A name without .EXE makes
                    // LastIndexOf return -1 and Remove throw, which the general catch logs.
                    string strAppName = ApplicationName.Remove(ApplicationName.ToUpper().LastIndexOf(".EXE"));
                    // The result includes this process itself, so the list is normally not empty;
                    // the loop below only acts on processes in the same Windows session as this
                    // one.
                    System.Diagnostics.Process[] ObjProcesses = System.Diagnostics.Process.GetProcessesByName(strAppName);
                    if (ObjProcesses.Length > 0)
                    {
                        for (int i = 0; i <= ObjProcesses.GetUpperBound(0); i++)
                        {
                            if (ObjProcesses[i].SessionId == ObjCurrentProcess.SessionId)
                            {
                                // Process.StartTime is local time; converting it lets the service
                                // compare it with the UTC start time that AddApplicationSession
                                // stored.
                                DateTime dtStart = ConvertLocalDateTimeToUTC(ObjProcesses[i].StartTime);


                                // True when the stored application session carries this process's
                                // start time, so the record belongs to a process that is running
                                // in this Windows session.
                                if (LogonInfo.TheSessionProxy.IsApplicationSessionAllreadyStarted_StartTime(WorkStationName, ApplicationName, dtStart, LogonInfo.DatabaseName))
                                {
                                    //Check for Active Notify Time
                                    int diffInMin = Convert.ToInt32(activeNotifyTimeInterval / 60000);
                                    // diffInMin turns the interval back into minutes: 600000 ms
                                    // gives 10, so a session counts as stale only when the service
                                    // reports a difference above 12. A stale one is passed to
                                    // CheckDanglingSession; a fresh one is accepted as valid.
                                    if (LogonInfo.TheSessionProxy.GetDiffBetweenActiveNotifyDateTimeAndCurrentDateTime(WorkStationName, LogonInfo.DatabaseName) > (diffInMin + 2))
                                    {
                                        // False means CheckDanglingSession removed and re-added
                                        // the records, and the loop continues with the next
                                        // process; true means no workstation session remained, so
                                        // construction ends.
                                        if(!CheckDanglingSession())
                                            continue;
                                        else
                                            return;
                                    }
                                    else
                                    {
                                        // The running session is accepted as it is; no records are
                                        // added on this path.
                                        LogonInfo.IsUserValidated = true;
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        // No process with this executable's name runs in any session, so the
                        // recorded application session is treated as dangling; construction stops
                        // only when no workstation session is left afterwards.
                        if (CheckDanglingSession())
                        {
                            return;
                        }
                    }
                }
                // Reached on every path that did not return early; from then on, raising
                // LogonInfo.GetActiveSessions refreshes LogonInfo.ActiveSessions through this
                // instance.
                LogonInfo.GetActiveSessions += new LogonInfo.Change(LogonInfo_GetActiveSessions);





            }
            catch (FaultException<PRILETOR.LWServiceDataContracts.LWError> fe)
            {
                // The catch order matters: FaultException<LWError> derives from FaultException,
                // and both FaultException and CommunicationObjectFaultedException derive from
                // CommunicationException, so the more specific handlers must come first. Unlike
                // the other methods, the constructor does not reconnect and retry; it only logs. A
                // fault without Detail is not logged at all.
                PRILETOR.LWServiceDataContracts.LWError leVal = fe.Detail;
                if (leVal != null)
                {
                    LWErrorHandler.LogErrorToDB(leVal.ErrorMessage, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), leVal.ApplicationName, leVal.AssemblyName, leVal.AssemblyVersion, leVal.ClassName, "Method:" + leVal.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                }
            }
            catch (FaultException fe)
            {
                // Fault without LWError detail: the message is logged under this class and method
                // name.
                LogError(fe, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:LWSessionManagement(), ServiceName:Session, ExceptionType:FaultException");
            }
            catch (CommunicationObjectFaultedException e)
            {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:LWSessionManagement(), ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
            }
            catch (CommunicationException e)
            {
                LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:LWSessionManagement(), ServiceName:Session, ExceptionType:CommunicationException");
            }
            catch (Exception ex)
            {
                // Any other exception, such as a failing timer setup or a name without .EXE, is
                // logged to file and ends construction.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return;
            }
        }

        /// <summary>
        /// Subtracts dtStart from local DateTime.Now, so dtStart has to be a local time: a start 90
        /// seconds ago returns 90.0, and a time in the future returns a negative value.
        /// </summary>
        private double GetTotalSeconds(DateTime dtStart)
        {
            DateTime dtCurrent = DateTime.Now;
            TimeSpan tsProcessTime;
            tsProcessTime = dtCurrent - dtStart;
            return tsProcessTime.TotalSeconds;
        }

        /// <summary>
        /// Removes this executable's application session and, through DeleteSession(string, bool),
        /// the workstation session when nothing else uses it, then re-registers if the workstation
        /// session still exists. Returns true only when no workstation session is left, after
        /// setting IsSessionDangling. Exceptions other than the four handled service types are
        /// rethrown to the caller.
        /// </summary>
        private bool CheckDanglingSession()
        {
            bool bRetVal = false;
            try
            {
                
                //Delete other ApplicationSessions for current workstation session
                DeleteSession(ApplicationName, true);
                // DeleteSession above may already have removed the workstation session, so this
                // check sees the state after that cleanup.
                if (LogonInfo.TheSessionProxy.IsWorkstationSessionRunning(WorkStationName))
                   
                {
                    //add a session and application session
                    AddSession();
                    // AddSession takes its update branch here because the workstation session
                    // exists, so IsloggedIn becomes 0 before the application session is added.
                    AddApplicationSession();
                }
                else
                {
                    IsSessionDangling = true;
                    bRetVal = true;
                }
            }
            catch (FaultException<PRILETOR.LWServiceDataContracts.LWError> fe)
            {
                // Reconnect-and-retry: when the platform service reports that the session proxy
                // was reconnected, the whole check runs again from the start; otherwise the fault
                // is logged.
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    CheckDanglingSession();
                }
                else
                {
                    PRILETOR.LWServiceDataContracts.LWError leVal = fe.Detail;
                    if (leVal != null)
                    {
                        LWErrorHandler.LogErrorToDB(leVal.ErrorMessage, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), leVal.ApplicationName, leVal.AssemblyName, leVal.AssemblyVersion, leVal.ClassName, "Method:" + leVal.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    CheckDanglingSession();
                }
                else
                {
                    LogError(fe, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:CheckDanglingSession, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    CheckDanglingSession();
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:CheckDanglingSession, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    CheckDanglingSession();
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:CheckDanglingSession, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch
            {
                // Non-service exceptions propagate, so the constructor's general handler logs them
                // and ends construction.
                throw;
            }
            return bRetVal;
        }
        #region PrivateMethods

        /// <summary>
        /// Handler for LogonInfo.GetActiveSessions: stores the service's allocated license count in
        /// LogonInfo.ActiveSessions. Service faults trigger a reconnect and a fresh call; when no
        /// reconnect happens, the fault is logged and ActiveSessions keeps its previous value.
        /// </summary>
        private void LogonInfo_GetActiveSessions()
        {
            try
            {
                // The same count that UpdateSecurityLogTable writes into the ACTIVESESSIONS column
                // of SECURITYLOG.
                LogonInfo.ActiveSessions = LogonInfo.TheSessionProxy.GetTotalNoOfLicenseAllocated();
             }
            catch (FaultException<PRILETOR.LWServiceDataContracts.LWError> fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    LogonInfo_GetActiveSessions();
                }
                else
                {
                    PRILETOR.LWServiceDataContracts.LWError leVal = fe.Detail;
                    if (leVal != null)
                    {
                        LWErrorHandler.LogErrorToDB(leVal.ErrorMessage, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), leVal.ApplicationName, leVal.AssemblyName, leVal.AssemblyVersion, leVal.ClassName, "Method:" + leVal.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    LogonInfo_GetActiveSessions();
                }
                else
                {
                    LogError(fe, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:LogonInfo_GetActiveSessions, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    LogonInfo_GetActiveSessions();
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:LogonInfo_GetActiveSessions, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    LogonInfo_GetActiveSessions();
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:LogonInfo_GetActiveSessions, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString());
                // After an unexpected error, callers read 0 instead of the previous count.
                LogonInfo.ActiveSessions = 0;
                return;
            }
        }
       
        #region Active notify time update
        /// <summary>
        /// Runs for each Elapsed event, which System.Timers.Timer raises on a thread-pool thread,
        /// so it can overlap other calls on this instance. It sends WorkStationName and the current
        /// UTC time to the session service as the workstation's latest activity.
        /// </summary>
        private void activeNotifyTimeTimer_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
         try
            {
                DateTime ActivityNotifyDateTime = DateTime.UtcNow;

                // The reconnect check runs first on every tick; either way the same update
                // follows, so the branches differ only in that reconnect attempt.
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    LogonInfo.TheSessionProxy.UpdateActiveNotifyTime(WorkStationName, ActivityNotifyDateTime, LogonInfo.DatabaseName);
                }
                else
                {
                    LogonInfo.TheSessionProxy.UpdateActiveNotifyTime(WorkStationName, ActivityNotifyDateTime, LogonInfo.DatabaseName);
                }
            }
            catch (FaultException<PRILETOR.LWServiceDataContracts.LWError> fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    // After a successful reconnect the whole tick runs again with the same
                    // arguments, taking a new UTC time.
                    activeNotifyTimeTimer_Tick(sender, e);
                }
                else
                {
                    PRILETOR.LWServiceDataContracts.LWError leVal = fe.Detail;
                    if (leVal != null)
                    {
                        LWErrorHandler.LogErrorToDB(leVal.ErrorMessage, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), leVal.ApplicationName, leVal.AssemblyName, leVal.AssemblyVersion, leVal.ClassName, "Method:" + leVal.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    activeNotifyTimeTimer_Tick(sender, e);
                }
                else
                {
                    LogError(fe, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:activeNotifyTimeTimer_Tick, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException CFault)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    activeNotifyTimeTimer_Tick(sender, e);
                }
                else
                {
                    LogError(CFault, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:activeNotifyTimeTimer_Tick, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException ce)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    activeNotifyTimeTimer_Tick(sender, e);
                }
                else
                {
                    LogError(ce, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:activeNotifyTimeTimer_Tick, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                // Other exceptions are logged to file and not rethrown.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
        }
        #endregion
        /// <summary>
        /// Starts Elapsed events at the interval set in the constructor, which already calls this
        /// once.
        /// </summary>
        public void ActiveNotifyTimeTimerStart()
        {
            activeNotifyTimeTimer.Start();
        }

        /// <summary>
        /// Stop comes first so no new Elapsed events are raised; Dispose then releases the timer.
        /// </summary>
        public void ActiveNotifyTimeTimerStop()
        {
            activeNotifyTimeTimer.Stop();
            activeNotifyTimeTimer.Dispose();
        }
        /// <summary>
        /// Returns the keep-alive interval in milliseconds. SYSMGR's ACTIVITY_NOTIFY_TIME is read
        /// as minutes: 4 gives 240000. No row, NULL or 0 falls back to the minutes from
        /// GetIntervalFromSystemShutdownTime, scaled the same way. A null database, a non-numeric
        /// value or any exception returns 0.
        /// </summary>
        private int GetActiveNotifyTimeInterval()
        {
            int nActiveNotifyTime = 0;
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = null;

            string sql = "";
            try
            {
                // Each call creates its own Database; the constructor's db field is not yet
                // assigned when this runs.
                db = LogonInfo.CreateDatabase();
                if (db != null)
                {
                    sql = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='ACTIVITY_NOTIFY_TIME'";
                    object activeNotifyTimeValue = db.ExecuteScalar(CommandType.Text, sql);
                    // DBNull covers a row whose value is NULL; null covers no matching row, since
                    // ExecuteScalar returns null when the query yields nothing.
                    if (activeNotifyTimeValue == DBNull.Value || activeNotifyTimeValue == null)
                    {
                        nActiveNotifyTime = (GetIntervalFromSystemShutdownTime() * 60000); ;
                        return nActiveNotifyTime;
                    }
                    else
                    {
                        // The value passes through ToString before Convert.ToInt32, so a
                        // non-numeric text throws FormatException and the catch returns 0.
                        if (Convert.ToInt32(activeNotifyTimeValue.ToString()) == 0)
                        {
                            nActiveNotifyTime = (GetIntervalFromSystemShutdownTime() * 60000);
                            return nActiveNotifyTime;
                        }
                        else
                        {
                            nActiveNotifyTime = Convert.ToInt32(activeNotifyTimeValue.ToString());
                            nActiveNotifyTime = (nActiveNotifyTime * 60000);
                            return nActiveNotifyTime;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return 0;
            }
            // Reached only when CreateDatabase returned null.
            return 0;
        }


        /// <summary>
        /// Returns minutes: SYSTEMSHUTDOWN when non-zero, else SYSTEMTIMEOUT when non-zero, else 5.
        /// For example SYSTEMSHUTDOWN 0 and SYSTEMTIMEOUT 15 give 15, which the caller turns into
        /// 900000 ms. Convert.ToInt32 turns a missing row (null) into 0, moving on to the next
        /// option, but a NULL value (DBNull) throws InvalidCastException, and the catch then
        /// returns 0.
        /// </summary>
        private int GetIntervalFromSystemShutdownTime()
        {
            int systemShutDownTime = 0;
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = null;
           
            string sql = "";
            try
            {
                db = LogonInfo.CreateDatabase();
                if (db != null)
                {
                    sql = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='SYSTEMSHUTDOWN'";
                    // The first setting decides whenever it is non-zero; the timeout setting is
                    // only read when it is 0.
                    systemShutDownTime = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, sql));

                    if (systemShutDownTime == 0)
                    { //Added for time out feature
                        sql = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='SYSTEMTIMEOUT'";
                        systemShutDownTime = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, sql));
                        // Both settings at 0 give 5 minutes, which GetActiveNotifyTimeInterval
                        // turns into 300000 ms and the timer into a tick every 150000 ms.
                        if (systemShutDownTime == 0)
                        {
                            //Added for not to create dangling sessions
                            systemShutDownTime += 5;
                        }

                      }

                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
            return systemShutDownTime;
        }



        /// <summary>
        /// This returns true when a recorded application session for this workstation belongs to a
        /// process that is no longer running, or to a different start of this executable, and that
        /// record was deleted. It reads the dataset once and inspects one row on each pass.
        /// </summary>
        private bool SessionDangling()
        {
            bool bretVal = false;
            try
            {
                //This will check the current workstation is already logged in or not
                //Check how many applications are currently running on current workstations
                int nApplicationCount =LogonInfo.TheSessionProxy.GetNoOfApplicationRunningOnWorkstation(WorkStationName);
                // Zero running applications skips the scan and ends at the final return false; the
                // count also bounds the loop and can differ from the number of rows returned next.
                if (nApplicationCount > 0)
                {
                    // Columns are read by position below: 0 is the name given to
                    // GetProcessesByName, 1 is the name given to DeleteSession, and 2 is the
                    // recorded start time.
                    dsConn = LogonInfo.TheSessionProxy.GetSessionProcessDataset(WorkStationName,LogonInfo.DatabaseName);
                    for (int i = 0; i < nApplicationCount; i++)
                    {
                        // A shorter result means another caller has already cleared the records, so
                        // the pass does nothing.
                        if (dsConn.Tables[0].Rows.Count > i)
                        {
                            //This will return the no of processes currently running by application name
                            System.Diagnostics.Process[] ObjProcesses = System.Diagnostics.Process.GetProcessesByName(dsConn.Tables[0].Rows[i].ItemArray[0].ToString());
                            // Used only to compare process names in the single-process case below.
                            System.Diagnostics.Process ObjCurrentProcess = System.Diagnostics.Process.GetCurrentProcess();
                            //Check how many processes are running for that application
                            if (ObjProcesses.Length == 0)
                            {
                                //No Process is Running, so we can say that the lsession was dang. 
                                //Now here we will simply delete that session and let the user aloow to login.
                                DeleteSession(dsConn.Tables[0].Rows[i].ItemArray[1].ToString(), true);
                                // One deleted record is enough for the whole call to return true,
                                // even if later rows are left alone.
                                bretVal = true;
                            }

                            else if (ObjProcesses.Length == 1)
                            {
                                // With exactly one process of that name, the row is checked only
                                // when that process has the same name as this one; two or more
                                // running processes leave the row untouched.
                                if (String.Compare(ObjCurrentProcess.ProcessName, ObjProcesses[0].ProcessName) == 0)
                                {
                                    // Both sides go through text and back to DateTime, which drops
                                    // fractions of a second, so start times are compared to the
                                    // whole second; a difference deletes the row. An empty or NULL
                                    // column 2 makes Convert.ToDateTime throw FormatException, and
                                    // the general catch logs it and returns false.
                                    if (Convert.ToDateTime(ObjProcesses[0].StartTime.ToString()) != Convert.ToDateTime(dsConn.Tables[0].Rows[i].ItemArray[2].ToString()))
                                    {
                                        DeleteSession(dsConn.Tables[0].Rows[i].ItemArray[1].ToString(), true);
                                        bretVal = true;
                                    }
                                }
                            }
                        }
                    }
                    // True when the loop deleted at least one record, false otherwise.
                    return bretVal;
                }
            }
            catch (FaultException<PRILETOR.LWServiceDataContracts.LWError> fe)
            {
                // After a reconnect the whole scan runs again, starting from the service query.
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    SessionDangling();
                }
                else
                {
                    PRILETOR.LWServiceDataContracts.LWError leVal = fe.Detail;
                    if (leVal != null)
                    {
                        LWErrorHandler.LogErrorToDB(leVal.ErrorMessage, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), leVal.ApplicationName, leVal.AssemblyName, leVal.AssemblyVersion, leVal.ClassName, "Method:" + leVal.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    SessionDangling();
                }
                else
                {
                    LogError(fe, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:SessionDangling, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    SessionDangling();
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:SessionDangling, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    SessionDangling();
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:SessionDangling, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
            // Reached when no application runs on the workstation, or after any handled exception.
            return false;
        }
        #endregion
        /// <summary>
        /// Calls LWSerialInfoEx with the file name, then reads LWLicense.TimeBomb. Returns true
        /// when that date is today or later, or equals DateTime.MinValue; an earlier date such as
        /// yesterday returns false. DateTime.Today has no time part, so a value of today at
        /// midnight still passes.
        /// </summary>
        public static bool TimeBomb(string FileName)
        {
            LWLicense.LWSerialInfoEx(FileName,true);
            if (LWLicense.TimeBomb >= DateTime.Today || LWLicense.TimeBomb == DateTime.MinValue)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the key under which every session record of this workstation is stored; the value
        /// is rebuilt on each read. Under web authentication it is the ASP.NET session ID.
        /// Otherwise it joins the machine name, the CLIENTNAME and SESSIONNAME values when
        /// CLIENTNAME is set, and the user's relative ID taken from the Windows SID, separated by
        /// '|'.
        /// </summary>
        public static string WorkStationID        
        {
            get
            {
                if (LogonInfo.IsWebAuthentication)
                {
                    // HttpContext.Current is null outside a request, so reading this property
                    // there throws NullReferenceException.
                    return HttpContext.Current.Session.SessionID;
                   
                }
                else
                {
                    string Workstation = string.Empty;
                    WindowsIdentity ObjWindows;
                    ObjWindows = WindowsIdentity.GetCurrent();
                    // Mono has no Windows account ids (WindowsIdentity.User is not implemented there):
                    // off Windows the machine name alone names the workstation.
                    if (ObjWindows != null && Environment.OSVersion.Platform == PlatformID.Win32NT && ObjWindows.User.AccountDomainSid != null)
                    {
                        // Removing the domain SID and then the dashes leaves the account's
                        // trailing number: for S-1-5-21-10-20-30-1001 with domain
                        // S-1-5-21-10-20-30, Replace leaves -1001 and removing the dash gives
                        // 1001.
                        Workstation = ObjWindows.User.Value.Replace(Convert.ToString(ObjWindows.User.AccountDomainSid), string.Empty).Replace("-", string.Empty).Trim();
                    }
                    if (!string.IsNullOrEmpty(Workstation))
                    {
                        // The separator is added only when an ID was found, so an empty ID adds
                        // nothing to the key.
                        Workstation = "|" + Workstation;
                    }

                    if (!string.IsNullOrEmpty(System.Environment.MachineName))
                    {
                        string preWorkstation = System.Environment.MachineName;
                        string postWorkstation = string.Empty;
                        // Example: machine HOST, CLIENTNAME PC7, SESSIONNAME ABC#2 and user part
                        // |1001 give HOST|PC7|ABC_2|1001; without CLIENTNAME the key is HOST|1001.
                        // When CLIENTNAME is set, SESSIONNAME must be set too, or the Replace call
                        // throws NullReferenceException.
                        if (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("CLIENTNAME")))
                        {
                            //Remove "#" with "_" in TS session id
                            postWorkstation = "|" + Environment.GetEnvironmentVariable("CLIENTNAME") + "|" + Environment.GetEnvironmentVariable("SESSIONNAME").Replace("#", "_") + Workstation;
                        }
                        else
                        {
                            postWorkstation = Workstation;
                        }
                        return preWorkstation + postWorkstation;
                    }
                    else
                    {
                        // Without a machine name the key is CLIENTNAME (empty when unset, since
                        // concatenating null adds nothing) followed by the user part.
                        return Environment.GetEnvironmentVariable("CLIENTNAME") + Workstation;
                    }
                }
            }
        }

        /// <summary>
        /// File name of the running executable, taken after the last backslash of
        /// Application.ExecutablePath: C:\Apps\Tool.exe gives Tool.exe. Case is kept as in the
        /// path; callers that strip .EXE uppercase a copy to find the extension.
        /// </summary>
        public static string ApplicationName
        {
            get
            {
                String strAppName;
                strAppName = System.Windows.Forms.Application.ExecutablePath;
                strAppName = strAppName.Substring(strAppName.LastIndexOf(@"\") + 1);
                return strAppName;
            }
        }

          /// <summary>
          /// Creates the workstation session when none runs, or refreshes its time when one does,
          /// then makes sure the helper executable runs for the two listed executable names. Only
          /// the new-session path records site details with the license service and writes a
          /// USER_LOGON row. A service fault reconnects and reruns the whole method, which asks
          /// IsWorkstationSessionRunning again and so picks its branch from the current server
          /// state.
          /// </summary>
          private void AddSession()
        {
            try
            {
                // Uppercased name without extension, compared below with the two executable names
                // that need the helper process.
                string sessionStartupPath = ApplicationName.Remove(ApplicationName.ToUpperInvariant().LastIndexOf(".EXE"));
                sessionStartupPath = sessionStartupPath.ToUpperInvariant();
                if (!LogonInfo.TheSessionProxy.IsWorkstationSessionRunning(WorkStationName))
                {
                    // Read later by AddApplicationSession, which stores it with the application
                    // session.
                    IsloggedIn = 1;
                    // UTC, like every time this class sends to the session service; only the SQL
                    // it writes directly to SECURITYLOG and SESSIONS uses local time.
                    DateTime dtStartTime =DateTime.UtcNow;
                    // The same UTC instant goes into both time arguments. SessionConsumedBySite is
                    // sent before the FLOATING default below is applied, so this call sees the
                    // value as it was.
                    LogonInfo.TheSessionProxy.AddSession(WorkStationName, dtStartTime, dtStartTime, LogonInfo.UserID, LogonInfo.DatabaseName
                                                       , LogonInfo.Session_Type.ToString(), LogonInfo.UserInitials, LogonInfo.Password, LogonInfo.SelectedLanguageID, LogonInfo.SelectedLanguage
                                                       , LogonInfo.SessionConsumedBySite);
                    try
                    {
                        if (String.IsNullOrWhiteSpace(LogonInfo.SessionConsumedBySite))
                        {
                            // A null, empty or whitespace site becomes FLOATING and stays in
                            // LogonInfo for later calls, including DeleteSiteSession at teardown.
                            LogonInfo.SessionConsumedBySite = "FLOATING";
                        }
                        LogonInfo.TheLicenseProxy.AddSiteDetails(WorkStationName, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserID, LogonInfo.SessionConsumedBySite);
                    }

                    catch (FaultException<PRILETOR.LWServiceDataContracts.LWError> fe)
                    {
                        // License faults reconnect the license proxy and retry AddSiteDetails
                        // once; if that retry throws, the exception leaves this inner catch and
                        // reaches the outer session-service handlers, which may rerun AddSession.
                        if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(LogonInfo.TheLicenseProxy))
                        {
                            LogonInfo.TheLicenseProxy.AddSiteDetails(WorkStationName, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserID, LogonInfo.SessionConsumedBySite);
                        }
                        else
                        {
                            PRILETOR.LWServiceDataContracts.LWError leVal = fe.Detail;
                            if (leVal != null)
                            {
                                LWErrorHandler.LogErrorToDB(leVal.ErrorMessage, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), leVal.ApplicationName, leVal.AssemblyName, leVal.AssemblyVersion, leVal.ClassName, "Method:" + leVal.MethodName + ", ServiceName:License, ExceptionType:FaultException<LWError>");
                            }
                        }
                    }
                    catch (FaultException fe)
                    {
                        if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(LogonInfo.TheLicenseProxy))
                        {
                            LogonInfo.TheLicenseProxy.AddSiteDetails(WorkStationName, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserID, LogonInfo.SessionConsumedBySite);
                        }
                        else
                        {
                            LogError(fe, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:AddSession, ServiceName:License, ExceptionType:FaultException");
                        }
                    }
                    catch (CommunicationObjectFaultedException e)
                    {
                        if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(LogonInfo.TheLicenseProxy))
                        {
                            LogonInfo.TheLicenseProxy.AddSiteDetails(WorkStationName, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserID, LogonInfo.SessionConsumedBySite);
                        }
                        else
                        {
                            LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:AddSession, ServiceName:License, ExceptionType:CommunicationObjectFaultedException");
                        }
                    }
                    catch (CommunicationException e)
                    {
                        if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(LogonInfo.TheLicenseProxy))
                        {
                            LogonInfo.TheLicenseProxy.AddSiteDetails(WorkStationName, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserID, LogonInfo.SessionConsumedBySite);
                        }
                        else
                        {
                            LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:AddSession, ServiceName:License, ExceptionType:CommunicationException");
                        }
                    }
                    // Written only on the new-session path, after site details, so each newly
                    // created workstation session gets one logon row.
                    UpdateSecurityLogTable(SessionEnum.EVENT_TYPE.USER_LOGON.ToString());

                    if (sessionStartupPath.Equals("LWEXP_DOTNET") || sessionStartupPath.Equals("LWDESKTOP_DOTNET"))
                    {
                        // StartLSessionExe launches the helper only when none already runs in this
                        // Windows session.
                        StartLSessionExe();
                    }
                }
                else
                {
                    // 0 marks that the workstation session already existed; AddApplicationSession
                    // sends this with the new application session.
                    IsloggedIn = 0;
                    // HSec is refreshed from SECURITYLOG for the current user before the session's
                    // time is updated.
                    LogonInfo.HSec = GetHSecValue(LogonInfo.UserName);
                    DateTime dtStartTime = DateTime.UtcNow;
                    // Sends the workstation key, a new UTC time and the session type; no logon row
                    // or site details are written on this path.
                    LogonInfo.TheSessionProxy.UpdateSession(WorkStationName, dtStartTime, LogonInfo.Session_Type.ToString());
                    if (sessionStartupPath.Equals("LWEXP_DOTNET") || sessionStartupPath.Equals("LWDESKTOP_DOTNET"))
                    {  //This is executed only when lsession.exe is not started
                        StartLSessionExe();
                    }
                }
            }
            catch (FaultException<PRILETOR.LWServiceDataContracts.LWError> fe)
            {
                // Same reconnect-and-rerun pattern as elsewhere; without a reconnect the fault's
                // Detail is logged when present.
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    AddSession();
                }
                else
                {
                    PRILETOR.LWServiceDataContracts.LWError leVal = fe.Detail;
                    if (leVal != null)
                    {
                        LWErrorHandler.LogErrorToDB(leVal.ErrorMessage, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), leVal.ApplicationName, leVal.AssemblyName, leVal.AssemblyVersion, leVal.ClassName, "Method:" + leVal.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    AddSession();
                }
                else
                {
                    LogError(fe, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:AddSession, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    AddSession();
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:AddSession, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    AddSession();
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:AddSession, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                // Other exceptions, such as an executable name without .EXE, are logged to file
                // and end the method.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return;
            }
        }



        /// <summary>
        /// Execute lsession.exe
        /// </summary>
        private static void StartLSessionExe()
        {
            try
            {
                // Finds the helper by process name across all Windows sessions; the session check
                // below narrows this to the current one.
                System.Diagnostics.Process[] ObjProcesses = System.Diagnostics.Process.GetProcessesByName("LSession6");
                System.Diagnostics.Process ObjCurrentProcess = System.Diagnostics.Process.GetCurrentProcess();
                uint currentSessionId;
                //current process id.
                uint currentProcessId = (uint)ObjCurrentProcess.Id;
                //get session id of a current process
                ProcessIdToSessionId(currentProcessId, out currentSessionId);

                // No helper anywhere: one is started from the application folder with the argument
                // LANG: followed by the selected language id, then the thread sleeps for
                // LogonInfo.LSession6LaunchDelayTime before returning. Nothing starts when the
                // file is missing.
                if (ObjProcesses.Length == 0)
                {
                    if (File.Exists(Application.StartupPath + @"\LSession6.exe"))
                    {
                        ObjlSessionProcess = new System.Diagnostics.Process();
                        ObjlSessionProcess = System.Diagnostics.Process.Start(Application.StartupPath + @"\LSession6.exe", @"LANG:"+LogonInfo.SelectedLanguageID);
                        Thread.Sleep(LogonInfo.LSession6LaunchDelayTime);
                    }

                }
                else
                {
                    bool is_lsession_exe_running = false;
                    for (int i = 0; i <= ObjProcesses.GetUpperBound(0); i++)
                    {
                        // Process.SessionId is an int, so the session id from the native call is
                        // cast for the comparison.
                        if (ObjProcesses[i].SessionId == (int) currentSessionId)
                        {
                            is_lsession_exe_running = true;
                            break;
                        }
                    }

                    // Helpers in other Windows sessions do not count; one is launched for this
                    // session the same way as above.
                    if (!is_lsession_exe_running)
                    {
                        if (File.Exists(Application.StartupPath + @"\LSession6.exe"))
                        {
                            ObjlSessionProcess = new System.Diagnostics.Process();
                            ObjlSessionProcess = System.Diagnostics.Process.Start(Application.StartupPath + @"\LSession6.exe", @"LANG:" + LogonInfo.SelectedLanguageID);
                            Thread.Sleep(LogonInfo.LSession6LaunchDelayTime);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Failures here are logged with log type DEBUG rather than ERROR.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.DEBUG.ToString());
            }
        }

        /// <summary>
        /// Records the application session for the current process unless the service already has
        /// one. Under web authentication a single entry with a fixed name covers the whole
        /// workstation key, so it is added only when no application session of any kind exists
        /// there. Otherwise the entry is per executable name and carries the process name, its UTC
        /// start time and IsloggedIn.
        /// </summary>
        private void AddApplicationSession()
        {
            try
            {
                string strAppName = Application.ExecutablePath;

                // Same result as ApplicationName: the executable's file name with its extension.
                strAppName = strAppName.Substring(strAppName.LastIndexOf(@"\") + 1);

                if (LogonInfo.IsWebAuthentication)
                {
                    if (!LogonInfo.TheSessionProxy.IsAnyApplicationSessionRunningOnWorkstation(WorkStationName))
                    {
                        // The Process object is disposed once its start time has been read.
                        using (System.Diagnostics.Process ObjCProcessInfo = System.Diagnostics.Process.GetCurrentProcess())
                        {
                            DateTime dtStart = ConvertLocalDateTimeToUTC(ObjCProcessInfo.StartTime);
                            // The fixed name is used for both the application and process names;
                            // the start time still comes from the hosting process.
                            LogonInfo.TheSessionProxy.AddApplicationSession(WorkStationName, "WebTop", "WebTop", dtStart, IsloggedIn, LogonInfo.DatabaseName);
                        }
                    }
                }
                else
                {

                    if (!LogonInfo.TheSessionProxy.IsApplicationSessionAllreadyStarted(WorkStationName, strAppName, LogonInfo.DatabaseName))
                    {
                        using (System.Diagnostics.Process ObjCProcessInfo = System.Diagnostics.Process.GetCurrentProcess())
                        {
                            string strProcessName = ObjCProcessInfo.ProcessName;
                            DateTime dtStart = ConvertLocalDateTimeToUTC(ObjCProcessInfo.StartTime);
                            // The UTC start time stored here is what the constructor later
                            // compares with a running process's converted StartTime.
                            LogonInfo.TheSessionProxy.AddApplicationSession(WorkStationName, strAppName, strProcessName, dtStart, IsloggedIn, LogonInfo.DatabaseName);

                        }
                    }
                }
            }
            catch (FaultException<PRILETOR.LWServiceDataContracts.LWError> fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    AddApplicationSession();
                }
                else
                {
                    PRILETOR.LWServiceDataContracts.LWError leVal = fe.Detail;
                    if (leVal != null)
                    {
                        LWErrorHandler.LogErrorToDB(leVal.ErrorMessage, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), leVal.ApplicationName, leVal.AssemblyName, leVal.AssemblyVersion, leVal.ClassName, "Method:" + leVal.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    AddApplicationSession();
                }
                else
                {
                    LogError(fe, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:AddApplicationSession, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    AddApplicationSession();
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:AddApplicationSession, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    AddApplicationSession();
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:AddApplicationSession, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return;
            }
        }

        /// <summary>
        /// Removes the application session matching this executable, this process's name and its
        /// UTC start time, and goes on to DeleteWorkStationSession only when the service confirms a
        /// deletion. The parameter hides the static ApplicationName property inside this method, so
        /// the caller's value is what is sent.
        /// </summary>
        public void DeleteSession(string ApplicationName)
        {
            try
            {
                
                    using (System.Diagnostics.Process ObjCProcessInfo = System.Diagnostics.Process.GetCurrentProcess())
                    {
                        string strProcessName = ObjCProcessInfo.ProcessName;
                        // isDeleted is the service's answer; false skips the workstation cleanup
                        // entirely.
                        bool isDeleted = LogonInfo.TheSessionProxy.DeleteApplicationSessionByProcess(WorkStationName, ApplicationName, strProcessName, ConvertLocalDateTimeToUTC(ObjCProcessInfo.StartTime), LogonInfo.DatabaseName);
                        if (isDeleted)
                        {
                            DeleteWorkStationSession();
                        }
                    }
                    
           }
            catch (FaultException<PRILETOR.LWServiceDataContracts.LWError> fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    // After a reconnect the whole deletion runs again with the same application
                    // name.
                    DeleteSession(ApplicationName);
                }
                else
                {
                    PRILETOR.LWServiceDataContracts.LWError leVal = fe.Detail;
                    if (leVal != null)
                    {
                        LWErrorHandler.LogErrorToDB(leVal.ErrorMessage, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), leVal.ApplicationName, leVal.AssemblyName, leVal.AssemblyVersion, leVal.ClassName, "Method:" + leVal.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }

            catch (FaultException fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    DeleteSession(ApplicationName);
                }
                else
                {
                    LogError(fe, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:DeleteSession, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    DeleteSession(ApplicationName);
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:DeleteSession, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    DeleteSession(ApplicationName);
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:DeleteSession, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                // The log entry's security level text carries the method name appended to it.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString()+" DeleteSession", Error.LOG_TYPE.ERROR.ToString());
                return;
            }
        }

        /// <summary>
        /// Ends the workstation session only when the service reports no application session left
        /// on it: deletes the session and its site session, closes the helper in this Windows
        /// session, then writes a LOGOFF row. The row is written last, so the license count it
        /// records is read after the session was deleted. There is no general catch here;
        /// non-service exceptions return to the caller's handler.
        /// </summary>
        private void DeleteWorkStationSession()
        {
            try
            {
                if (!LogonInfo.TheSessionProxy.IsAnyApplicationSessionRunningOnWorkstation(WorkStationName))
                {
                    LogonInfo.TheSessionProxy.DeleteSession(WorkStationName, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString());
                    LogonInfo.TheLicenseProxy.DeleteSiteSession(WorkStationName, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserID, LogonInfo.SessionConsumedBySite);
                    // The helper is closed only on this branch, so it keeps running while any
                    // application session remains.
                    DeleteLSessionExe();

                    UpdateSecurityLogTable(SessionEnum.EVENT_TYPE.LOGOFF.ToString());
                }
            }
            catch (FaultException<PRILETOR.LWServiceDataContracts.LWError> fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    DeleteWorkStationSession();
                }
                else
                {
                    PRILETOR.LWServiceDataContracts.LWError leVal = fe.Detail;
                    if (leVal != null)
                    {
                        LWErrorHandler.LogErrorToDB(leVal.ErrorMessage, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), leVal.ApplicationName, leVal.AssemblyName, leVal.AssemblyVersion, leVal.ClassName, "Method:" + leVal.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }

            catch (FaultException fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    DeleteWorkStationSession();
                }
                else
                {
                    LogError(fe, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:DeleteWorkStationSession, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    DeleteWorkStationSession();
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:DeleteWorkStationSession, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    DeleteWorkStationSession();
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:DeleteWorkStationSession, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
        }

        /// <summary>
        /// Update SECURITYLOG table
        /// </summary>
        public void UpdateSecurityLogTable(string strFlag)
        {
            string strsql = null;
            // Stays 0 when the license count cannot be read, and the row is then written with that
            // value.
            int Activesessions = 0;
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = null;

            try
            {
                try
                {
                    // A service fault reconnects and reads the count once more; if that second
                    // read throws, the exception reaches the outer catch, which logs it and writes
                    // no row.
                    Activesessions = LogonInfo.TheSessionProxy.GetTotalNoOfLicenseAllocated();
                }
                catch (FaultException<PRILETOR.LWServiceDataContracts.LWError> fe)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                    {
                        Activesessions = LogonInfo.TheSessionProxy.GetTotalNoOfLicenseAllocated();
                    }
                    else
                    {
                        PRILETOR.LWServiceDataContracts.LWError leVal = fe.Detail;
                        if (leVal != null)
                        {
                            LWErrorHandler.LogErrorToDB(leVal.ErrorMessage, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), leVal.ApplicationName, leVal.AssemblyName, leVal.AssemblyVersion, leVal.ClassName, "Method:" + leVal.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                        }
                    }
                }
                catch (FaultException fe)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                    {
                        Activesessions = LogonInfo.TheSessionProxy.GetTotalNoOfLicenseAllocated();
                    }
                    else
                    {
                        LogError(fe, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:UpdateSecurityLogTable, ServiceName:Session, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                    {
                        Activesessions = LogonInfo.TheSessionProxy.GetTotalNoOfLicenseAllocated();
                    }
                    else
                    {
                        LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:UpdateSecurityLogTable, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                    {
                        Activesessions = LogonInfo.TheSessionProxy.GetTotalNoOfLicenseAllocated();
                    }
                    else
                    {
                        LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:UpdateSecurityLogTable, ServiceName:Session, ExceptionType:CommunicationException");
                    }
                }

                db = LogonInfo.CreateDatabase();
                // Only the USER_LOGON and LOGOFF flags write anything; any other flag leaves
                // SECURITYLOG unchanged.
                if (strFlag.Equals(SessionEnum.EVENT_TYPE.USER_LOGON.ToString()))
                {
                    // The logon row records one more than the service count: a count of 3 is
                    // stored as 4. The logoff row below stores the count as read.
                    Activesessions++;
                    // Text values have single quotes doubled before they go into the SQL; the date
                    // literal comes from LWAuthenticateUtility.QueryDateTime for the configured
                    // database type, in local time.
                    strsql = "INSERT INTO SECURITYLOG (EVENT_TYPE,EVENT_DATE,MACHINE_ID,PROGRAM_ID,USERID,DETAIL1,DETAIL2,ACTIVESESSIONS) values ('" + SessionEnum.EVENT_TYPE.USER_LOGON.ToString() + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",'" + (WorkStationName ?? string.Empty).Replace("'", "''") + "','" + SessionEnum.PROGRAM_ID + "','" + LogonInfo.UserName.Replace("'", "''") + "','Starting Session','" + SessionEnum.DETAIL2.PROMPT_PW_USERID + "'," + Activesessions + ")";
                    db.ExecuteScalar(CommandType.Text, strsql);

                    // HSec is read again after the insert, as the highest HSECLOG among this
                    // user's rows.
                    LogonInfo.HSec = GetHSecValue(LogonInfo.UserName);
                }
                else if (strFlag.Equals(SessionEnum.EVENT_TYPE.LOGOFF.ToString()))
                {
                    // Logoff rows use Ending Session and a single space for DETAIL2, where logon
                    // rows use Starting Session and the prompt value.
                    strsql = "INSERT INTO SECURITYLOG (EVENT_TYPE,EVENT_DATE,MACHINE_ID,PROGRAM_ID,USERID,DETAIL1,DETAIL2,ACTIVESESSIONS) values ('" + SessionEnum.EVENT_TYPE.LOGOFF + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) +
                       ",'" + (WorkStationName ?? string.Empty).Replace("'", "''") + "','" + SessionEnum.PROGRAM_ID + "','" + LogonInfo.UserName.Replace("'", "''") + "','Ending Session',' '," + Activesessions + ")";
                    db.ExecuteScalar(CommandType.Text, strsql);
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a null flag or user name, is logged with type DEBUG and
                // not rethrown.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString() + " UpdateSecurityLog", Error.LOG_TYPE.DEBUG.ToString());
            }
            finally
            {
                db = null;
            }
        }

        /// <summary>
        /// get maximum no of High Security logged in user
        /// </summary>
        /// <returns></returns>
        private int GetHSecValue(string userName)
        {
            string strsql = null;
            int getHSecValue = 0;
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = null;
            try
            {
                db = LogonInfo.CreateDatabase();
                // Highest HSECLOG among this user's SECURITYLOG rows; doubling quotes keeps a name
                // containing an apostrophe valid inside the literal.
                strsql = "SELECT MAX(HSECLOG) FROM SECURITYLOG WHERE USERID='" + userName.Replace("'", "''") + "'";
                object val = db.ExecuteScalar(CommandType.Text, strsql);
                // No matching rows give NULL or null, and the result stays 0; a query error also
                // returns 0 after logging.
                if (val != DBNull.Value && val != null)
                {
                    getHSecValue = Convert.ToInt32(val);
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.DEBUG.ToString());
            }
            finally
            {
                db = null;
            }
            return getHSecValue;
        }

        /// <summary>
        /// lsession.exe will start when worksation session is created. here it will delete lsession.exe
        /// </summary>
        public static void DeleteLSessionExe()
        {
            try
            {
                // Every helper process by name; only those in this Windows session are acted on
                // below.
                System.Diagnostics.Process[] ObjProcesses = System.Diagnostics.Process.GetProcessesByName("LSession6");
                System.Diagnostics.Process ObjCurrentProcess = System.Diagnostics.Process.GetCurrentProcess();
                uint currentSessionId;
                //current process id.
                uint currentProcessId = (uint)ObjCurrentProcess.Id;
                //get session id of a current process
                ProcessIdToSessionId(currentProcessId, out currentSessionId);
                    //This is code for to kill only lsession.exe launched in client machine under a specific session.
                    for (int i = 0; i <= ObjProcesses.GetUpperBound(0); i++)
                    {
                        // Process.SessionId is an int, widened to long for the comparison with the
                        // native session id.
                        if (ObjProcesses[i].SessionId == (long)currentSessionId)
                        {
                            if (!ObjProcesses[i].HasExited)
                            {
                                // CloseMainWindow asks the helper to close through its main window
                                // and does not wait; a helper without a main window keeps running.
                                // Close then releases only this Process object's resources and
                                // does not end the process.
                                ObjProcesses[i].CloseMainWindow();
                                ObjProcesses[i].Close();
                            }
                        }
                    }
                    
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString() + " DeleteLSessionExe", Error.LOG_TYPE.DEBUG.ToString());
                return;
            }
        }

        /// <summary>
        /// Removes every application session of the given name on this workstation, without
        /// checking process or start time, then calls DeleteWorkStationSession, which ends the
        /// workstation session when none is left. A fault in the delete retries it once after a
        /// reconnect. The workstation step runs whether or not the delete succeeded, unless that
        /// retry throws, in which case the outer catch logs it and stops.
        /// </summary>
        private void DeleteSession(string AppName, bool IsDangling)
        {
            try
            {
                System.Diagnostics.Process ObjCurrentProcess = System.Diagnostics.Process.GetCurrentProcess();

                try
                {
                    // Deletes by workstation key and application name only, so every matching
                    // record goes, whichever process wrote it.
                    LogonInfo.TheSessionProxy.DeleteApplicationSession(WorkStationName, AppName, LogonInfo.DatabaseName);

                }
                catch (FaultException<PRILETOR.LWServiceDataContracts.LWError> fe)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                    {
                        LogonInfo.TheSessionProxy.DeleteApplicationSession(WorkStationName, AppName, LogonInfo.DatabaseName);
                    }
                    else
                    {
                        PRILETOR.LWServiceDataContracts.LWError leVal = fe.Detail;
                        if (leVal != null)
                        {
                            LWErrorHandler.LogErrorToDB(leVal.ErrorMessage, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), leVal.ApplicationName, leVal.AssemblyName, leVal.AssemblyVersion, leVal.ClassName, "Method:" + leVal.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                        }
                    }
                }
                catch (FaultException fe)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                    {
                        LogonInfo.TheSessionProxy.DeleteApplicationSession(WorkStationName, AppName, LogonInfo.DatabaseName);
                    }
                    else
                    {
                        LogError(fe, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:DeleteSession, ServiceName:Session, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                    {
                        LogonInfo.TheSessionProxy.DeleteApplicationSession(WorkStationName, AppName, LogonInfo.DatabaseName);
                    }
                    else
                    {
                        LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:DeleteSession, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                    {
                        LogonInfo.TheSessionProxy.DeleteApplicationSession(WorkStationName, AppName, LogonInfo.DatabaseName);
                    }
                    else
                    {
                        LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:DeleteSession, ServiceName:Session, ExceptionType:CommunicationException");
                    }
                }

                //Delete the worstation session if no application session is left
                DeleteWorkStationSession();

            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString() + " DeleteSession", Error.LOG_TYPE.ERROR.ToString());
                return;
            }
        }

        /// <summary>
        /// For each row the service returns for this workstation, kills the first running process
        /// whose name is in column 1, when that name differs from this process and the process is
        /// in this Windows session; then deletes the workstation and site sessions. Unlike
        /// DeleteWorkStationSession, it writes no LOGOFF row and does not close the helper.
        /// </summary>
        private void DeleteSession()
        {
            try
            {
                //This will return all processes currently running on that workstation based on session Id
                dsConn = LogonInfo.TheSessionProxy.GetSessionProcessDataset(WorkStationName, LogonInfo.DatabaseName);
                // Tables[0] must exist; a dataset without tables throws, and the general catch
                // logs it, skipping the deletes below.
                if (dsConn.Tables[0].Rows.Count > 0)
                {
                    System.Diagnostics.Process ObjCurrentProcess = System.Diagnostics.Process.GetCurrentProcess();
                    string strCurrentProcess = ObjCurrentProcess.ProcessName;
                    long nCurrentSessionId = ObjCurrentProcess.SessionId;
                    for (int i = 0; i < dsConn.Tables[0].Rows.Count; i++)
                    {
                            // Column 1 is read as a process name here and compared
                            // case-sensitively with this process's name; rows naming this process
                            // are skipped.
                            string strProcessName = dsConn.Tables[0].Rows[i].ItemArray[1].ToString();
                            //Check for same sessionId ID associated with logged in user, if any other process, better kill the program.
                            if (String.Compare(strCurrentProcess, strProcessName) != 0)
                            {
                                System.Diagnostics.Process[] ObjProcesses = System.Diagnostics.Process.GetProcessesByName(strProcessName);
                                // Only element 0 is checked: when several processes share the
                                // name, the one returned first decides, and if it belongs to
                                // another Windows session nothing is killed.
                                if (ObjProcesses.Length > 0 && ObjProcesses[0].SessionId == nCurrentSessionId)
                                {
                                    // Kill ends the process immediately, unlike the
                                    // CloseMainWindow request in DeleteLSessionExe.
                                    ObjProcesses[0].Kill();
                                }
                            }

                    }
                }
                // Runs even when the dataset had no rows.
                LogonInfo.TheSessionProxy.DeleteSession(WorkStationName, LogonInfo.DatabaseName , LogonInfo.Session_Type.ToString());
                LogonInfo.TheLicenseProxy.DeleteSiteSession(WorkStationName, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserID, LogonInfo.SessionConsumedBySite);
                
            }
            catch (FaultException<PRILETOR.LWServiceDataContracts.LWError> fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    DeleteSession();
                }
                else
                {
                    PRILETOR.LWServiceDataContracts.LWError leVal = fe.Detail;
                    if (leVal != null)
                    {
                        LWErrorHandler.LogErrorToDB(leVal.ErrorMessage, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), leVal.ApplicationName, leVal.AssemblyName, leVal.AssemblyVersion, leVal.ClassName, "Method:" + leVal.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException fe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    DeleteSession();
                }
                else
                {
                    LogError(fe, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:DeleteSession, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    DeleteSession();
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:DeleteSession, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException e)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    DeleteSession();
                }
                else
                {
                    LogError(e, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString(), "LWSessionManagement", "Method:DeleteSession, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return;
            }
        }

        /// <summary>
        /// Works on the database directly instead of the session service: counts SESSIONS rows for
        /// WorkStationID and, if any exist, sets their ActivityNotifyDateTime to the current local
        /// time. Returns true when rows were updated, false when none exist or on any error.
        /// WorkStationID is rebuilt for each query.
        /// </summary>
        public static bool NotifySession()
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = null;
            string strsql;
            bool blnSessionVal;
            try
            {
                db = LogonInfo.CreateDatabase();
                // Quotes in the key are doubled before it is placed in the SQL text.
                strsql = "SELECT COUNT(*) FROM SESSIONS  WHERE WorkstationID='" + WorkStationID.Replace("'", "''") + "'";

                // A null scalar would make ToString throw; the catch turns that into false.
                int no_of_session = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, strsql).ToString());

                if (no_of_session > 0)
                {
                    strsql = "UPDATE SESSIONS  SET ActivityNotifyDateTime=" + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + " WHERE WorkstationID='" + WorkStationID.Replace("'", "''") + "'";
                    db.ExecuteScalar(CommandType.Text, strsql);
                    blnSessionVal = true;
                }
                else
                {
                    blnSessionVal = false;
                }

            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return blnSessionVal = false;
            }
            return blnSessionVal;
        }


         /// <summary>
        /// don't use this function, this not not need to create dbconnection. this is for XMLBridge
        /// </summary>
        /// <returns></returns>
        public static bool NotifySession(string ConnectionString)
        {
            // The caller's connection string is used as given, but the date literal is still
            // formatted for LogonInfo.DatabaseType, so the connection has to reach that same kind
            // of database.
            OleDbConnection obConnection = new OleDbConnection(ConnectionString);
            string strsql;
            OleDbCommand obCommand;
            try
            {
                strsql = "SELECT COUNT(*) FROM SESSIONS  WHERE WorkstationID='" + WorkStationID.Replace("'", "''") + "'";

                // Opened inside the try so an open failure returns false; Close in finally runs on
                // every path and does nothing if the connection never opened.
                obConnection.Open();

                obCommand = new OleDbCommand(strsql, obConnection);
                obCommand.CommandType = CommandType.Text;
                // COUNT(*) yields one value, converted through text into the row count.
                int no_of_session = Convert.ToInt32(obCommand.ExecuteScalar().ToString());

                if (no_of_session > 0)
                {
                    strsql = "UPDATE SESSIONS  SET ActivityNotifyDateTime=" + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + " WHERE WorkstationID='" + WorkStationID.Replace("'", "''") + "'";
                    obCommand = new OleDbCommand(strsql, obConnection);
                    obCommand.CommandType = CommandType.Text;
                    obCommand.ExecuteScalar();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return false;
            }
            finally
            {
                obConnection.Close();
            }
        }

        private string GetSite(int userNumber)
        {
            string str = string.Empty;

            Microsoft.Practices.EnterpriseLibrary.Data.Database db = LogonInfo.CreateDatabase();

            return str;
        }


        /// <summary>
        /// Treats the input as local time and returns the matching UTC instant: 10:00 local at
        /// UTC+2 gives 08:00. ConvertTimeToUtc throws ArgumentException for a value whose Kind is
        /// Utc when the local zone is not UTC, or for a time skipped by a daylight-saving change;
        /// the catch rethrows either to the caller.
        /// </summary>
        private DateTime ConvertLocalDateTimeToUTC(DateTime localDateTime)
        {
            try
            {
                DateTime.SpecifyKind(localDateTime, DateTimeKind.Local);
                
                return TimeZoneInfo.ConvertTimeToUtc(localDateTime, TimeZoneInfo.Local);   // Converteer naar UTC    
                
                
            }
            catch 
            {
                throw;
            }
        }
        #endregion
        #region Exception Handler

        /// <summary>
        /// Writes a WARNING entry at security level 3 to the database log with the exception
        /// message, product name, this assembly's version and the caller's class and method text.
        /// The version is cut from the assembly's full name: Name, Version=a.b.c.d, Culture=...
        /// yields a.b.c.d. If building or writing the entry throws, the exception from that step is
        /// logged through the other LogErrorToDB overload.
        /// </summary>
        private static void LogError(Exception ex, string security_Level, string log_Type, string className, string methodName)
        {
            string version = "";
            int versionStart = 0;
            int versionEnd = 0;
            try
            {
                // Full name of the assembly containing this class, not of the calling application.
                version = System.Reflection.Assembly.GetExecutingAssembly().FullName;
                versionStart = version.IndexOf("Version");
                // Skips past Version= and keeps the rest; the next lines cut it at the first
                // comma.
                version = version.Substring(versionStart + ("Version=").Length, version.Length - versionStart - ("Version=").Length);
                versionEnd = version.IndexOf(",");
                version = version.Substring(0, versionEnd);
                LWErrorHandler.LogErrorToDB(ex.Message, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.WARNING.ToString(), Application.ProductName, "LWSessionManagement", version, className, methodName);
            }
            catch (Exception exp)
            {
                // Logs the exception raised while preparing the entry, not the one passed in.
                LWErrorHandler.LogErrorToDB(exp, Error.SECURITY_LEVEL.SEC_LEVEL_3.ToString(), Error.LOG_TYPE.WARNING.ToString());
            }

        }
        #endregion
    }
    #endregion
}
