/*
 * Builds the logon form and supervises idle time for the running session. The constructor runs a
 * fixed chain of checks: session modes, application spec, control file, licence and shared service
 * objects. It then fills the database and language lists, sets up the timer and clears the
 * server-side system time-out flag for the selected database. Keyboard and mouse hooks report user
 * activity to the session service at most once every 30 seconds. timer_Tick reads the idle time
 * and time-out flag from that same service to lock the session behind a re-authentication dialog
 * or end it through KillProcess, which closes the listed session applications, clears the flag,
 * deletes the session and exits. On a WCF fault or communication error the session proxy is
 * reconnected: the constructor and KillProcess retry the call once, timer_Tick reruns itself, and
 * the hook handlers only reconnect.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PRILETOR.LWALSContract;
using PRILETOR.LWServiceDataContracts;
using System.Runtime.InteropServices;
using System.ServiceModel.Description;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Diagnostics.Contracts;


#endregion

namespace LWPlatform
{
    public partial class LogonForm : Form
    {
        #region Constructor

        /// <summary>
        /// Before each step the constructor stores a label in currentMethodName, so the outer catch
        /// and the generic catches can tag the log entry with the step that failed. The control
        /// file, licence and singleton checks return early on failure, which leaves the form
        /// without hooks, database list, timer and session updates. An exception that no step
        /// handles is written to the log file and the constructor still completes, so the caller
        /// gets the form in whatever state it had reached.
        /// </summary>
        public LogonForm(string optionCode, List<string> lstMode)
        {
            string currentMethodName = String.Empty;

            try
            {
                // Visual styles take effect only for controls created after this call, so it must
                // precede InitializeComponent.
                Application.EnableVisualStyles();
                currentMethodName = "InitialzeComponent";
                InitializeComponent();

                currentMethodName = "WorkstationID";
                // This workstation ID, paired with a database name, is the key passed to the
                // session-service calls in this form.
                WorkStationName = LWSessionManagement.WorkStationID;

                currentMethodName = "LWUser";
                theLWUser = new LWUser();
                
                // Counts failures of the list-filling loop below that carry one of the two
                // missing-database messages; it caps the number of retries.
                int count = 0;

                strOptionCode = optionCode;

                currentMethodName = "SetModes";
                //Get mode
                SetModes(lstMode);

                currentMethodName = "IsLoginForm";
                //Asign variable for logon form
                LogonInfo.IsLogonForm = true;

                // The licence check below passes AppSpec.ControlFilePath, which is filled by this
                // read, so ReadAppSpec must come first.
                currentMethodName = "ReadAppSpec";
                //Read Application spec from appsspec.xml file
                ReadAppSpec();

                //Check Control file exist
                currentMethodName = "CheckControlFIle";

                // When the control-file check fails the constructor stops here, before hooks,
                // lists, timer and session updates are set up.
                if (!CheckControlFileExist())
                {
                    return;

                }

                //Check License information

                
                currentMethodName = "LWSerialInfo";
                // A false licence result ends construction in the same way, and
                // LogonInfo.StrControlFilePath is then never set.
                if (!LWLicense.LWSerialInfoEx(AppSpec.ControlFilePath, true))
                {
                    return;
                }

                //Read Control File path.

                currentMethodName = "StrCtlFilePath";
                LogonInfo.StrControlFilePath = AppSpec.ControlFilePath;

                currentMethodName = "InitializeComponent";
                // A false result ends construction before the proxies used below are called.
                if (!InitializeSingletonObject())
                {
                    return;
                }  

                try
                {
                     currentMethodName = "GetCurrentThread";
                    // Passes the thread ID from GetCurrentThreadId to the hook manager, then
                    // attaches the two activity handlers. Any failure is swallowed: the form still
                    // opens, but keyboard and mouse activity is then not reported through these
                    // handlers.
                    Int32 currentThreadId = GetCurrentThreadId();

                    HookManager.SubscribeToEvents(currentThreadId);
                    HookManager.MouseClickExt += HookManager_MouseClickExt;
                    HookManager.KeyPress += HookManager_KeyPress;
                }
                catch
                {
                    // Exception Ignored
                }

                // Retries filling the lists while the failure carries one of two exact
                // missing-database messages, showing a message box on each failure. Any other
                // exception breaks out at once and construction goes on with whatever the lists
                // hold. Trace: matching failures raise count to 1, 2 and onward; on the 500th
                // failure count becomes 500, the count < 500 test fails and the loop ends, so at
                // most 500 attempts are made.
                while (true)
                {
                    try
                    {
                        currentMethodName = "FillDatabase";
                        //Fill DataBase List from configuration file.
                        FillDatabaseList();
                        FillLanguageList();
                        // A failure in the language fill or hide also repeats the database fill on
                        // the next pass, because each pass restarts from the top.
                        HideLanguageList();
                        break;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(Localize.GetLocalText(0, "In Exception"));
                        // The match is on the exact message text, so any other wording of the same
                        // error ends the loop at once.
                        if (ex.Message == "The requested database SYSCONFIGCS is not defined in configuration." || ex.Message == "The requested database LWI18NRES is not defined in configuration.")
                        {
                            count++;
                            if (count < 500)
                            {
                                continue;
                            }
                        }
                        break;
                    }
                }

                currentMethodName = "InitializeTimer";
                //Initialize timout with configuration file.
                  InitializeTimer();
                
                //UI flow depends upon whether user is alread H/W logged on or not.
                currentMethodName = "IsUserLoggedOn";
                ISUserLoggedOn();

                currentMethodName = "SetSecRes";
                // A failure inside Set_SEC_RESUME_PROC_Value is logged to file there and does not
                // stop construction.
                Set_SEC_RESUME_PROC_Value();

                try
                {
                    //UPDATE Sys Timeout for initial database.
                    currentMethodName = "UpdateSysTimeOut";
                    // Clears the system time-out flag (false) for the database selected in the
                    // list. Convert.ToString turns a null selection into an empty string. If the
                    // retry inside a catch below throws, the sibling catches do not handle it; it
                    // reaches the outer catch, which logs to file and skips the activity update
                    // further down.
                    theSessionProxy.UpdateSystemTimeOut(WorkStationName, Convert.ToString(DataBaseListBox.SelectedItem), false);
                }
                catch (FaultException<LWError> ex)
                {
                    // Catches run from specific to general: FaultException<LWError> derives from
                    // FaultException, and both FaultException and
                    // CommunicationObjectFaultedException derive from CommunicationException, so
                    // the general handlers must come after the specific ones.
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateSystemTimeOut(WorkStationName, Convert.ToString(DataBaseListBox.SelectedItem), false);
                    }
                    else
                    {
                        // When reconnection fails, the server's error detail is logged; a fault
                        // without detail leaves no log entry.
                        LWError lWError = ex.Detail;
                        if (lWError != null)
                        {
                            LWErrorHandler.LogErrorToDB(lWError.ErrorMessage, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), lWError.ApplicationName, lWError.AssemblyName, lWError.AssemblyVersion, lWError.ClassName, "Method:" + lWError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                        }
                    }
                }
                catch (FaultException ex)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateSystemTimeOut(WorkStationName, Convert.ToString(DataBaseListBox.SelectedItem), false);
                    }
                    else
                    {
                        Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException ex)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateSystemTimeOut(WorkStationName, Convert.ToString(DataBaseListBox.SelectedItem), false);
                    }
                    else
                    {
                        Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException ex)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateSystemTimeOut(WorkStationName, Convert.ToString(DataBaseListBox.SelectedItem), false);
                    }
                    else
                    {
                        Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationException");
                    }
                }
                catch (Exception ex)
                {
                    // Other exceptions are logged with the step label appended to the level text,
                    // for example SESSION followed by UpdateSysTimeOut.
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.SESSION.ToString() + currentMethodName, Error.LOG_TYPE.DBLOGTYPE.ToString());
                }
  
                // Skipped when nothing is selected, since a null item converts to an empty string.
                if (!string.IsNullOrEmpty(Convert.ToString(DataBaseListBox.SelectedItem)))
                {
                    try
                    {
                        // Records activity for the selected database at startup, using the same
                        // reconnect-and-retry-once handling as the time-out update above.
                        theSessionProxy.UpdateLastActivityTime(WorkStationName, Convert.ToString(DataBaseListBox.SelectedItem));
                    }
                    catch (FaultException<LWError> ex)
                    {
                        if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                        {
                            theSessionProxy.UpdateLastActivityTime(WorkStationName, Convert.ToString(DataBaseListBox.SelectedItem));
                        }
                        else
                        {
                            LWError lWError = ex.Detail;
                            if (lWError != null)
                            {
                                LWErrorHandler.LogErrorToDB(lWError.ErrorMessage, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), lWError.ApplicationName, lWError.AssemblyName, lWError.AssemblyVersion, lWError.ClassName, "Method:" + lWError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                            }
                        }
                    }
                    catch (FaultException ex)
                    {
                        if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                        {
                            theSessionProxy.UpdateLastActivityTime(WorkStationName, Convert.ToString(DataBaseListBox.SelectedItem));
                        }
                        else
                        {
                            Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:FaultException");
                        }
                    }
                    catch (CommunicationObjectFaultedException ex)
                    {
                        if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                        {
                            theSessionProxy.UpdateLastActivityTime(WorkStationName, Convert.ToString(DataBaseListBox.SelectedItem));
                        }
                        else
                        {
                            Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                        }
                    }
                    catch (CommunicationException ex)
                    {
                        if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                        {
                            theSessionProxy.UpdateLastActivityTime(WorkStationName, Convert.ToString(DataBaseListBox.SelectedItem));
                        }
                        else
                        {
                            Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationException");
                        }
                    }
                    catch (Exception ex)
                    {
                        LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.SESSION.ToString() + currentMethodName, Error.LOG_TYPE.DBLOGTYPE.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch logs to file rather than the database and tags the entry with the
                // label of the step that was running.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SESSION.ToString() + currentMethodName, Error.LOG_TYPE.FILELOGTYPE.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Turns each non-empty input into a SessionType through the mode-name map. The lookup
        /// ignores case through ToUpperInvariant: "Read Only" becomes "READ ONLY", maps to
        /// "EXPLORER" and parses to that SessionType member. An unknown name throws
        /// KeyNotFoundException, which is logged and ends the loop, so modes added before it stay
        /// and later ones are lost.
        /// </summary>
        private void SetModes(List<string> lstMode)
        {
            try
            {
                // Dictionary.Add throws on an existing key, so on a second call for the same
                // instance this line fails and no modes are added.
                modeDictionary.Add("FULL", "DESKTOP");
                modeDictionary.Add("LOGIN", "LOGIN");
                modeDictionary.Add("READ ONLY", "EXPLORER");
                modeDictionary.Add("AUTOMATION", "AUTOMATION");

                foreach (string modeValue in lstMode)
                {
                    if(!string.IsNullOrEmpty(modeValue))
                        this.lstMode.Add((SessionType) Enum.Parse(typeof (SessionType), modeDictionary[modeValue.ToUpperInvariant()]));
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.FILELOGTYPE.ToString());
            }
        }

        /// <summary>
        /// Reports keyboard activity to the session service at most once every 30 seconds.
        /// mLastUpdateTime moves forward before the call, so a failed call still opens a new
        /// 30-second window. Trace: a key at 10:00:00 sends an update, a key at 10:00:20 is
        /// ignored, and a key at 10:00:31 sends again. No update is sent until LogonInfo has a
        /// database name.
        /// </summary>
        private void HookManager_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                TimeSpan span = new TimeSpan(DateTime.Now.Ticks - this.mLastUpdateTime.Ticks);
                if (span.TotalSeconds > 30.0)
                {
                    this.mLastUpdateTime = DateTime.Now;
                    // Reconnects only when the proxy is missing or faulted; timer_Tick also
                    // reconnects a closed channel.
                    if (theSessionProxy == null || (theSessionProxy != null && ((IServiceChannel)theSessionProxy).State == CommunicationState.Faulted))
                    {
                        theConnectPlatformService.ConnectSessionService(out theSessionProxy);
                    }

                    if (theSessionProxy != null && !string.IsNullOrEmpty(LogonInfo.DatabaseName))
                    {
                        theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonInfo.DatabaseName);
                    }
                }
            }
            catch (FaultException<LWError> ex)
            {
                // These catches only reconnect; the missed update is not repeated and waits for
                // activity after the next 30-second window.
                if (!theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    LWError lWError = ex.Detail;
                    if (lWError != null)
                    {
                        LWErrorHandler.LogErrorToDB(lWError.ErrorMessage, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), lWError.ApplicationName, lWError.AssemblyName, lWError.AssemblyVersion, lWError.ClassName, "Method:" + lWError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException ex)
            {
                if (!theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:HookManager_KeyPress(), ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException ex)
            {
                if (!theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:HookManager_KeyPress(), ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException ex)
            {
                if (!theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:HookManager_KeyPress(), ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString());
            }
        }
        
        /// <summary>
        /// Same throttled report as HookManager_KeyPress, driven by mouse clicks. Both handlers
        /// share mLastUpdateTime, so a key press and a click within 30 seconds send a single
        /// update.
        /// </summary>
        private void HookManager_MouseClickExt(object sender, MouseEventExtArgs e)
        {
            try
            {
                TimeSpan span = new TimeSpan(DateTime.Now.Ticks - this.mLastUpdateTime.Ticks);
                if (span.TotalSeconds > 30.0)
                {
                    this.mLastUpdateTime = DateTime.Now;
                    if (theSessionProxy == null || (theSessionProxy != null && ((IServiceChannel)theSessionProxy).State == CommunicationState.Faulted))
                    {
                        theConnectPlatformService.ConnectSessionService(out theSessionProxy);
                    }

                    if (theSessionProxy != null && !string.IsNullOrEmpty(LogonInfo.DatabaseName))
                    {
                        theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonInfo.DatabaseName);
                    }
                }
            }
            catch (FaultException<LWError> ex)
            {
                if (!theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    LWError lWError = ex.Detail;
                    if (lWError != null)
                    {
                        LWErrorHandler.LogErrorToDB(lWError.ErrorMessage, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), lWError.ApplicationName, lWError.AssemblyName, lWError.AssemblyVersion, lWError.ClassName, "Method:" + lWError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException ex)
            {
                if (!theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:HookManager_MouseClickExt(), ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException ex)
            {
                if (!theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:HookManager_MouseClickExt(), ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException ex)
            {
                if (!theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:HookManager_MouseClickExt(), ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString());
            }
        }

        /// <summary>
        /// Checks for idle lock, idle shutdown and a server-set time-out. It refreshes the
        /// authentication, licence and session channels about every eight minutes. It then asks the
        /// session service whether a system time-out is set, decides through callBack whether to
        /// act, and then raises systemTimeOutHandlers, shows the re-authentication dialog or tells
        /// listeners no time-out applies.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            bool callBack = false;
            // Keeps the file name after the last backslash, so a path ending in \Client.exe gives
            // Client.exe. The name is compared with LSESSION6.EXE and passed to the session
            // service.
            string appName = Application.ExecutablePath;
            appName = appName.Substring(appName.LastIndexOf("\\") + 1);
            try
            {
                // Minutes is the minutes component of the elapsed span, so a last call 8 min 10 s
                // ago gives 8 and runs the refresh. The three calls' return values are not used;
                // each runs over a channel that is first reconnected when it is missing, faulted
                // or closed.
                if (DateTime.Now.Subtract(serviceCallTime).Minutes >= 8)
                {
                    // Reset before the calls, so a failing call still waits a full interval before
                    // the next refresh.
                    serviceCallTime = System.DateTime.Now;
                    if (theAuthenticationProxy == null || (theAuthenticationProxy != null && (((IServiceChannel)theAuthenticationProxy).State == CommunicationState.Faulted || ((IServiceChannel)theAuthenticationProxy).State == CommunicationState.Closed)))
                    {
                        theConnectPlatformService.ConnectAuthenticationService(out theAuthenticationProxy);
                    }
                    theAuthenticationProxy.GetLanguageList();

                    if (theLicenseProxy == null || (theLicenseProxy != null && (((IServiceChannel)theLicenseProxy).State == CommunicationState.Faulted || ((IServiceChannel)theLicenseProxy).State == CommunicationState.Closed)))
                    {
                        theConnectPlatformService.ConnectLicenseService(out theLicenseProxy);
                    }
                    theLicenseProxy.GetSiteSessionAllocatedCount(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserSite);


                    if (theSessionProxy == null || (theSessionProxy != null && (((IServiceChannel)theSessionProxy).State == CommunicationState.Faulted || ((IServiceChannel)theSessionProxy).State == CommunicationState.Closed)))
                    {
                        theConnectPlatformService.ConnectSessionService(out theSessionProxy);
                    }
                    theSessionProxy.GetActiveNotifyTime(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName);
                }

                // With activity notify/shutdown disabled or no session proxy, the tick ends here
                // and raises no lock, shutdown or time-out event.
                if (!activityNotifyShutdownEnable || theSessionProxy == null)
                {
                    return;
                }
                bool isSystemTimeOut = false;
                isSystemTimeOut = theSessionProxy.IsSystemTimeOut(WorkStationName, LogonInfo.DatabaseName);

                // Under LSESSION6.EXE callBack stays false, so idle shutdown below can still
                // happen, but no lock or time-out event is raised.
                if (appName.ToUpperInvariant().Equals("LSESSION6.EXE") == false)
                {
                    // With a database and no time-out, the tick acts only when this application's
                    // session is listed as started. Otherwise, if the server marks the session for
                    // purge and the local Session is not dangling, the purge record is deleted and
                    // the session's applications are ended.
                    if (!string.IsNullOrEmpty(LogonInfo.DatabaseName) && isSystemTimeOut == false)
                    {
                        if (theSessionProxy.IsApplicationSessionAllreadyStarted(WorkStationName, appName, LogonInfo.DatabaseName))
                        {
                            callBack = true;
                        }
                        else if ((theSessionProxy.IsSessionPurge(WorkStationName, LogonInfo.DatabaseName)) && Session != null && Session.IsSessionDangling == false)
                        {
                            theSessionProxy.DeletePurgeSession(WorkStationName, LogonInfo.DatabaseName);
                            KillProcess();
                        }
                    }
                    else if (isSystemTimeOut == true)
                    {
                        callBack = true;
                    }
                }

                // ShutDownTime takes precedence. When it is non-zero the idle time is read, and
                // past the limit the process is ended only while a re-authentication form is open:
                // with ShutDownTime 600 and an idle time of 650, the open dialog is closed and
                // KillProcess runs. When only LockTime is set, the idle time is just read for the
                // lock test below. When both are zero, tick keeps its value from an earlier tick.
                if (ShutDownTime != 0)
                {
                    tick = theSessionProxy.GetActivityIdleTime(WorkStationName, LogonInfo.DatabaseName);
                    if (tick > ShutDownTime && ShutDownTime != 0 && theReAuthenticationForm != null)
                    {
                        theReAuthenticationForm.Close();
                        theReAuthenticationForm = null;
                        KillProcess();
                    }
                }
                else if(LockTime != 0)
                {
                    tick = theSessionProxy.GetActivityIdleTime(WorkStationName, LogonInfo.DatabaseName);
                }

                // Without callBack the tick ends here, and neither the lock nor the time-out handlers
                // run.
                if (callBack == false)
                {
                   
                    return;
                }              
                else if (isSystemTimeOut == true)
                {
                    // A server-set time-out only notifies listeners with true; this path shows no
                    // dialog.
                    if (systemTimeOutHandlers != null)
                    {
                        systemTimeOutHandlers(true);
                    }
                    
                }
                else if (this.Visible == false && (tick > LockTime && LockTime != 0) && LogonForm.IsTimeOut == false)
                {
                    // Sets the server time-out flag for this workstation and database before the
                    // dialog opens. Successful re-authentication or KillProcess clears it again.
                    this.theSessionProxy.UpdateSystemTimeOut(this.WorkStationName, LogonInfo.DatabaseName, true);

                    LogonInfo.CreateDatabase();

                    // This check uses LWSessionManagement.WorkStationID and ApplicationName, not
                    // the executable name taken from the path earlier in the tick.
                    if (theSessionProxy.IsApplicationSessionAllreadyStarted(LWSessionManagement.WorkStationID, LWSessionManagement.ApplicationName, LogonInfo.DatabaseName))
                    {
                        if (systemTimeOutHandlers != null)
                        {
                            systemTimeOutHandlers(true);
                        }

                        // Set before the dialog so the lock branch cannot be entered again while
                        // the dialog is open.
                        IsTimeOut = true;

                        theReAuthenticationForm = new ReAuthenticationForm();
                        theReAuthenticationForm.TheAuthenticationMode = AuthenticationMode.SYSTEMTIMEOUT;

                        // ShowDialog blocks this tick until the user answers. Cancel closes the
                        // session's applications. Signing in again clears the server flag, calls
                        // systemTimeOutHandlers(false) and resets IsTimeOut.
                        if (theReAuthenticationForm.ShowDialog() == DialogResult.Cancel)
                        {
                            KillProcess();
                        }
                        else
                        {
                            theSessionProxy.UpdateSystemTimeOut(WorkStationName, LogonInfo.DatabaseName, false);
                            if (systemTimeOutHandlers != null)
                            {
                                systemTimeOutHandlers(false);
                            }

                            IsTimeOut = false;
                        }
                    }
                }
                else
                {
                    // With callBack set and neither a time-out nor a lock, listeners are told
                    // false on every such tick.
                    if (systemTimeOutHandlers != null)
                    {
                        systemTimeOutHandlers(false);
                    }
                }
            }
            catch (FaultException<LWError> ex)
            {
                // After a successful reconnect the whole tick runs again; a failure in that run is
                // handled by its own catches, so each further successful reconnect adds one more
                // nested call.
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    timer_Tick(sender, e);
                }
                else
                {
                    LWError lWError = ex.Detail;
                    if (lWError != null)
                    {
                        LWErrorHandler.LogErrorToDB(lWError.ErrorMessage, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), lWError.ApplicationName, lWError.AssemblyName, lWError.AssemblyVersion, lWError.ClassName, "Method:" + lWError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException ex)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    timer_Tick(sender, e);
                }
                else
                {
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:timer_Tick, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException ex)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    timer_Tick(sender, e);
                }
                else
                {
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:timer_Tick, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException ex)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    timer_Tick(sender, e);
                }
                else
                {
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:timer_Tick, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString());
            }
        }

        /// <summary>
        /// Stores the SEC_RESUME_PROC option from SYSMGR in strSec_Resume_Proc_Value. A missing row
        /// or a NULL value leaves the field as it was, and any error is logged to file.
        /// </summary>
        private void Set_SEC_RESUME_PROC_Value()
        {
            Database db = null;
            try
            {
                db = LogonInfo.CreateDatabase();
                if (db != null)
                {
                    string strQry = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT = 'SEC_RESUME_PROC'";
                    object oScalar = db.ExecuteScalar(CommandType.Text, strQry);
                    if (oScalar != null && oScalar != System.DBNull.Value)
                    {
                        strSec_Resume_Proc_Value = Convert.ToString(oScalar);
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString());
            }
        }
     
        /// <summary>
        /// Ends the applications listed for this workstation's session, clears the server time-out
        /// flag, deletes the session and then exits this program. If the list cannot be fetched and
        /// reconnection does not help, dtProcess stays an empty table and no process is ended, but
        /// the flag, session and exit steps still run.
        /// </summary>
        private void KillProcess()
        {
            try
            {
                string procName = string.Empty;
                DataTable dtProcess = new DataTable();
                try
                {
                    dtProcess = theSessionProxy.GetSessionProcessDataset(WorkStationName, LogonInfo.DatabaseName).Tables[0];
                }
                catch (FaultException<LWError> ex)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        dtProcess = theSessionProxy.GetSessionProcessDataset(WorkStationName, LogonInfo.DatabaseName).Tables[0];
                    }
                    else
                    {
                        LWError lWError = ex.Detail;
                        if (lWError != null)
                        {
                            LWErrorHandler.LogErrorToDB(lWError.ErrorMessage, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), lWError.ApplicationName, lWError.AssemblyName, lWError.AssemblyVersion, lWError.ClassName, "Method:" + lWError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                        }
                    }
                }
                catch (FaultException ex)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        dtProcess = theSessionProxy.GetSessionProcessDataset(WorkStationName, LogonInfo.DatabaseName).Tables[0];
                    }
                    else
                    {
                        Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:KillProcess, ServiceName:Session, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException ex)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        dtProcess = theSessionProxy.GetSessionProcessDataset(WorkStationName, LogonInfo.DatabaseName).Tables[0];
                    }
                    else
                    {
                        Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:KillProcess, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException ex)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        dtProcess = theSessionProxy.GetSessionProcessDataset(WorkStationName, LogonInfo.DatabaseName).Tables[0];
                    }
                    else
                    {
                        Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:KillProcess, ServiceName:Session, ExceptionType:CommunicationException");
                    }
                }
                catch (Exception ex)
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString());
                }

                bool isLWClientFound = false;
                string sSesClientName = "LWDesktop_DotNet";
                // Each name is upper-cased and cut at its last .EXE: LWDesktop_DotNet.exe becomes
                // LWDESKTOP_DOTNET, which matches sSesClientName ignoring case and is held back,
                // while other names go straight to DeleteProcess.
                foreach (DataRow drwProcess in dtProcess.Rows)
                {
                    procName = Convert.ToString(drwProcess["ApplicationName"]).ToUpper();
                    if (procName.Contains(".EXE"))
                    {
                        procName = procName.Remove(procName.LastIndexOf(".EXE", StringComparison.CurrentCultureIgnoreCase));
                    }
                    // When the running product is Visual Basic, no listed process is ended and the
                    // client is never marked found.
                    if (Application.ProductName.Equals("Visual Basic") == false)
                    {
                        if (procName.Equals(sSesClientName, StringComparison.OrdinalIgnoreCase) == true)
                        {
                            isLWClientFound = true;
                        }
                        else
                        {
                            DeleteProcess(procName);
                        }
                    }
                }

                // The desktop client is ended after all other listed applications, even when it
                // comes first in the table.
                if (isLWClientFound)
                {
                    DeleteProcess(sSesClientName);
                }

                try
                {
                    // Clears the server time-out flag set by the lock path in timer_Tick, with the
                    // same reconnect-and-retry-once handling as the constructor.
                    theSessionProxy.UpdateSystemTimeOut(WorkStationName, LogonInfo.DatabaseName, false);
                }
                catch (FaultException<LWError> ex)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateSystemTimeOut(WorkStationName, LogonInfo.DatabaseName, false);
                    }
                    else
                    {
                        LWError lWError = ex.Detail;
                        if (lWError != null)
                        {
                            LWErrorHandler.LogErrorToDB(lWError.ErrorMessage, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), lWError.ApplicationName, lWError.AssemblyName, lWError.AssemblyVersion, lWError.ClassName, "Method:" + lWError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                        }
                    }
                }
                catch (FaultException ex)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateSystemTimeOut(WorkStationName, LogonInfo.DatabaseName, false);
                    }
                    else
                    {
                        Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:KillProcess, ServiceName:Session, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException ex)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateSystemTimeOut(WorkStationName, LogonInfo.DatabaseName, false);
                    }
                    else
                    {
                        Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:KillProcess, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException ex)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateSystemTimeOut(WorkStationName, LogonInfo.DatabaseName, false);
                    }
                    else
                    {
                        Authentication.LogError(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString(), "LogonForm", "Method:KillProcess, ServiceName:Session, ExceptionType:CommunicationException");
                    }
                }
                catch (Exception ex)
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.SESSION.ToString(), Error.LOG_TYPE.DBLOGTYPE.ToString());
                }
                DeleteSession();
                // Derives this program's name the same way: last path segment, upper-cased and cut
                // at the last .EXE, so a path ending in \VB6.EXE gives VB6. Under that host the
                // timer is stopped and disposed and Application.Exit is not called.
                procName = Application.ExecutablePath;
                procName = procName.Substring(procName.LastIndexOf(@"\") + 1);
                procName = procName.ToUpperInvariant();
                if (procName.Contains(".EXE"))
                {
                    procName = procName.Remove(procName.LastIndexOf(".EXE", StringComparison.CurrentCultureIgnoreCase));
                }
                if (procName.Equals("VB6") == true)
                {
                    timer.Stop();
                    timer.Dispose();
                }
                else
                {
                    Application.Exit();
                }
            }
            catch
            {
                throw;
            }
        }
    }

}
