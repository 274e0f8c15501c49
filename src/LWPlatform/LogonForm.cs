/*
 * Provides a logon window whose three constructors can also sign a user in without showing it.
 * Each constructor first passes the same gates in order: AppSpec, control file, serial check and
 * service proxies. It then hooks keyboard and mouse input on the UI thread and sets up the timer.
 * After that it resolves a user name, checks the licence, fetches a connection string from the
 * session proxy and calls AthenticateWithoutLogonform, in an order that differs per overload.
 * Outcomes are published through the static LogonInfo, which callers read after construction, and
 * every session service call uses one pattern: on a communication failure, reconnect through
 * theConnectPlatformService and repeat the call once.
 */
using System;
using System.Data;
using System.Linq;
using System.Timers;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ServiceModel;
using System.Web;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using PRILETOR.LWServiceDataContracts;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PRILETOR.LWALSContract;
using System.Net.NetworkInformation;


namespace LWPlatform
{
    public partial class LogonForm : Form
    {
        #region Native methods
        /// <summary>
        /// Win32 call that writes the Remote Desktop session ID of the given process into
        /// pSessionId. It returns false on failure, and the out value then has no meaning.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern bool ProcessIdToSessionId(uint dwProcessId, out uint pSessionId);
        /// <summary>
        /// Returns the native ID of the calling thread, which is not the same number as the managed
        /// thread ID. Each constructor passes it to HookManager.SubscribeToEvents.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern int GetCurrentThreadId();
        /// <summary>
        /// Win32 call that fills plii with the tick count of the last keyboard or mouse input. The
        /// structure's size member has to be set before the call, or the call returns false.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
        #endregion

        private LWSessionManagement Session;
        /// <summary>
        /// A Windows Forms timer raises Tick on the thread that runs the form's message loop, so
        /// its handler can update controls directly without Invoke.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private int tick;
        ILWAuthentication theAuthenticationProxy;
        /// <summary>
        /// Every GetConnectionString and UpdateLastActivityTime call goes through this proxy, and
        /// the same reference is handed to ReConnectedSessionServiceIfFaulted before each retry.
        /// </summary>
        ILWSession theSessionProxy;
        ILWLicense theLicenseProxy;

        public event SystemTimeOutForClient RaiseSystemTimeOutForClient;
        /// <summary>
        /// Replaced with a new LWUser in each constructor right after InitializeComponent, before
        /// any gate can return.
        /// </summary>
        LWUser theLWUser = null;
        /// <summary>
        /// Its ReConnectedSessionServiceIfFaulted result decides what happens to each failed
        /// session call. True repeats the call once, and false sends the error to the log instead.
        /// </summary>
        ConnectPlatformService theConnectPlatformService;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox LogoPictureBox;
        private System.Windows.Forms.GroupBox UserGroupBox;
        private System.Windows.Forms.TextBox UserTextBox;
        private System.Windows.Forms.Label UserLabel;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.TextBox PasswordTextBox;
        private System.Windows.Forms.GroupBox LanguageGroupBox;
        private System.Windows.Forms.ListBox LanguageListBox;
        private System.Windows.Forms.GroupBox DatabaseGroupBox;
        private System.Windows.Forms.ListBox DataBaseListBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnCancelButton;
        private System.Windows.Forms.Button btnLoginButton;

        /// <summary>
        /// These static settings are shared by every LogonForm instance, so a value set through one
        /// form applies to all of them.
        /// </summary>
        public static int ShutDownTime
        {
            // Reads and writes the static backing field directly, with no range check, so zero or
            // a negative value is stored exactly as given.
            get { return LogonForm.nShutDownTime; }
            set { LogonForm.nShutDownTime = value; }
        }

        public static int LockTime
        {
            get { return LogonForm.nLockTime; }
            set { LogonForm.nLockTime = value; }
        }

        /// <summary>
        /// The public name is ActivityTimeOut, but the backing field is nActivityLockTime, which is
        /// separate from the nLockTime that LockTime uses.
        /// </summary>
        public static int ActivityTimeOut
        {
            get { return LogonForm.nActivityLockTime; }
            set { LogonForm.nActivityLockTime = value; }
        }

        /// <summary>
        /// Like the other static settings, this raises no change notification. Forms that already
        /// exist see a new value only when they next read the property.
        /// </summary>
        public static bool SingleSignOn
        {
            get { return bSingleSignOn; }
            set { bSingleSignOn = value; }
        }

        public static bool HideLanguageListBox
        {
            get { return bHideLanguageListBox; }
            set { bHideLanguageListBox = value; }
        }

        public static bool HideDatabaseListBox
        {
            get { return bHideDatabaseListBox; }
            set { bHideDatabaseListBox = value; }
        }

        /// <summary>
        /// Unlike the static timeout settings above, this flag belongs to each instance.
        /// </summary>
        public bool ActivityNotifyAndShutdownEnable
        {
            get { return activityNotifyShutdownEnable; }
            set { activityNotifyShutdownEnable = value; }
        }

        /// <summary>
        /// Starts as an empty DataSet with no tables, so code that reads it must check Tables.Count
        /// before indexing into it.
        /// </summary>
        DataSet dsDBInfo = new DataSet();
        /// <summary>
        /// These start as empty strings rather than null, so string methods can be called on them
        /// before they are filled.
        /// </summary>
        string UserInitials = "";
        string UserPassword = "";
        string DatabaseName = "";
        /// <summary>
        /// Copied from LWSessionManagement.WorkStationID near the start of each constructor and
        /// sent with every UpdateLastActivityTime call, so each activity report names this
        /// workstation.
        /// </summary>
        string WorkStationName = string.Empty;

        /// <summary>
        /// Both timestamps start when the form is created, so idle time is measured from
        /// construction until the first recorded input.
        /// </summary>
        DateTime mLastUpdateTime = DateTime.Now;
        DateTime serviceCallTime = DateTime.Now;
        private LWRegistry theLWRegistry = null;
        private LWWorkstationException theLWWorkstationException = null;
        /// <summary>
        /// Null until something assigns it, unlike lstMode and modeDictionary, which are created
        /// along with the form.
        /// </summary>
        private List<LWUserException> theLWUserExceptionList;
        /// <summary>
        /// Starts as true, so the behaviour stays on unless a caller clears it through
        /// ActivityNotifyAndShutdownEnable.
        /// </summary>
        bool activityNotifyShutdownEnable = true;
        private ReAuthenticationForm theReAuthenticationForm;

        string strSQL = string.Empty;
        string strSec_Resume_Proc_Value = string.Empty;

        /// <summary>
        /// The constructors pass their lstMode string list to SetModes. Inside them, the parameter
        /// shadows this List&lt;SessionType&gt; field, so lstMode there means the strings, not this
        /// field.
        /// </summary>
        List<SessionType> lstMode = new List<SessionType>();
        /// <summary>
        /// Holds the optionCode argument. It is stored before any gate, so it is set even when
        /// sign-in stops early.
        /// </summary>
        string strOptionCode = string.Empty;
        Dictionary<string, string> modeDictionary = new Dictionary<string, string>();


        /// <summary>
        /// The second argument, false, keeps use of this constructor a compiler warning rather than
        /// an error.
        /// </summary>
        [Obsolete("This constructor is obsolete from version 6.4", false)]
        public LogonForm(string LogonPassword, string LogonDatabaseName, int LogonLangID, string optionCode, List<string> lstMode)
        {
            // Starts empty because this overload receives no user name. GetUserFromPassword fills
            // it later, and an empty result ends the constructor.
            string LogonUserName = string.Empty;

            // An exception that escapes the inner handlers is logged by the outer catch instead of
            // reaching the caller. In that case, LogonInfo.IsUserValidated keeps whatever value it
            // already had.
            try
            {
                InitializeComponent();
                Application.EnableVisualStyles();

                // Read before any gate, so it is available to every later last-activity report.
                WorkStationName = LWSessionManagement.WorkStationID;

                theLWUser = new LWUser();

                strOptionCode = optionCode;

                // SetModes runs before ReadAppSpec and the gates, so the modes are recorded even
                // when a gate later returns.
                SetModes(lstMode);
                // These constructors sign in without showing the interactive form, so LogonInfo
                // records that the logon form is not in use.
                LogonInfo.IsLogonForm = false;

                // AppSpec must be read first, because the control file check and the serial check
                // both use AppSpec.ControlFilePath.
                ReadAppSpec();
                // Each failed gate returns from the constructor. The form still exists, but
                // LogonInfo.IsUserValidated is never set here, so callers must check it rather
                // than rely on an exception.
                if (!CheckControlFileExist())
                    return;
                // The serial check runs before InitializeSingletonObject, so no service proxy is
                // created when the control file is not licensed.
                if (!LWLicense.LWSerialInfoEx(AppSpec.ControlFilePath, true))
                    return;
                // Stored only after both the control file check and the serial check have passed.
                LogonInfo.StrControlFilePath = AppSpec.ControlFilePath;
                // This sets up theSessionProxy and theConnectPlatformService, which every service
                // call below depends on. If it fails, nothing after this point may run.
                if (!InitializeSingletonObject())
                    return;
                // The keyboard and mouse hooks are tied to the current thread's ID, so only input
                // on this UI thread counts as activity for the session timeout.
                int nCurThreadId = GetCurrentThreadId();
                // Subscribe before attaching the handlers below, so MouseClickExt and KeyPress
                // have a hook source once the form is live.
                HookManager.SubscribeToEvents(nCurThreadId);
                // These events are reached through the HookManager type, so they are static. Each
                // constructed form adds another pair of handlers to the same events.
                HookManager.MouseClickExt += new EventHandler<MouseEventExtArgs>(HookManager_MouseClickExt);
                HookManager.KeyPress += new KeyPressEventHandler(HookManager_KeyPress);

                // Set up after the hooks and before the first service call, so the timer exists
                // even if fetching the connection string or signing in fails later.
                InitializeTimer();

                // Connection String is needed before authentication
                try
                {
                    // This is the retry pattern used for every service call in this file. If the
                    // session service faults, try to reconnect once and repeat the call. If that
                    // second call throws, it is not caught here, so it reaches the outer catch and
                    // is logged to file.
                    LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                }
                catch (FaultException<LWError> theFaultException)
                {
                    // True means the reconnection succeeded, so the call is repeated once. False
                    // falls through to logging and leaves ConnectionString as it was.
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        // If this repeat throws, the exception goes to the outer catch, so the
                        // user lookup, licence check and authentication below never run.
                        LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                    }
                    else
                    {

                        // Detail carries the server-side error context. When it is null, nothing
                        // is logged for this fault.
                        LWError theLWError = theFaultException.Detail;

                        // The logged fields come from the fault's LWError detail, so the
                        // application, assembly and class names recorded are the server's, not
                        // this client's.
                        if (theLWError != null)
                            LWErrorHandler.LogErrorToDB(
                                            theLWError.ErrorMessage
                                            , Error.SECURITY_LEVEL.ERROR.ToString()
                                            , Error.LOG_TYPE.DATABASE.ToString()
                                            , theLWError.ApplicationName
                                            , theLWError.AssemblyName
                                            , theLWError.AssemblyVersion
                                            , theLWError.ClassName
                                            , "Method:" + theLWError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>"
                                            );

                    }
                }
                catch (FaultException e)
                {
                    // This catch gets faults whose detail is not LWError. The typed catch above
                    // must stay first, because FaultException<LWError> derives from FaultException
                    // and C# rejects a catch already covered by an earlier one.
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                    }
                    else
                    {
                        // The last two arguments name this class and constructor by hand, because
                        // a plain FaultException carries no LWError detail to take them from.
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException e)
                {
                    // Thrown when the proxy's channel is already in the Faulted state. It derives
                    // from CommunicationException, so it must stay above the next catch.
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException e)
                {
                    // Transport errors, such as an unreachable endpoint, derive from
                    // CommunicationException and land here after the more specific catches above.
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationException");
                    }
                }
                catch (Exception e)
                {
                    // Anything else, including a TimeoutException from the channel, is logged
                    // without a reconnect attempt. ConnectionString then keeps its earlier value,
                    // and GetUserFromPassword runs with it.
                    LWErrorHandler.LogErrorToDB(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }

                // This overload has no user name argument, so the user is looked up from the
                // password. The lookup needs the connection string fetched above.
                LogonUserName = GetUserFromPassword(LogonPassword);
                // An empty result stops sign-in before the licence check. The failure is logged to
                // file, because the user is unknown.
                if (String.IsNullOrEmpty(LogonUserName))
                {
                    // Both assembly arguments are the executing assembly's FullName, which already
                    // contains its name, version, culture and public key token.
                    LWErrorHandler.LogErrorToFile("Error while authenticating user!", Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), System.Windows.Forms.Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, this.Name, "LogonForm");
                    // Returning here leaves theLWUser created, the hooks attached and the timer
                    // set up, while IsUserValidated is not set by this constructor.
                    return;
                }

                // The licence is checked per user and database before any credentials are
                // validated.
                if (!CheckLicense(LogonUserName, LogonDatabaseName))
                    return;


                // Its outcome is read back from LogonInfo.IsUserValidated in the two checks below,
                // not from a return value.
                AthenticateWithoutLogonform(LogonUserName, LogonPassword, LogonDatabaseName, LogonLangID);

                // On a failed validation, clear the identity fields so that no earlier user's
                // details remain in the shared LogonInfo.
                if (!LogonInfo.IsUserValidated)
                {
                    // SelectedLanguageID, ConnectionString and StrControlFilePath are not cleared
                    // here, so they keep the values set during this attempt.
                    LogonInfo.UserInitials = "";
                    LogonInfo.UserName = "";
                    LogonInfo.DatabaseName = null;
                    LogonInfo.DatabaseType = null;
                    LogonInfo.LDAPUserID = string.Empty;
                }

                // In this overload, localisation and the last-activity report happen only after a
                // successful validation.
                if (LogonInfo.IsUserValidated)
                {
                    // Localisation uses the language chosen during authentication, not necessarily
                    // LogonLangID.
                    Localize.LocalizeConn(LogonInfo.SelectedLanguageID);

                    try
                    {
                        // Sends the caller's LogonDatabaseName, the same text used for
                        // GetConnectionString, together with the workstation ID read at the start.
                        theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                    }
                    catch (FaultException<LWError> theFaultException)
                    {
                        if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                        {
                            theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                        }
                        else
                        {

                            LWError theLWError = theFaultException.Detail;

                            if (theLWError != null)
                                LWErrorHandler.LogErrorToDB(
                                                theLWError.ErrorMessage
                                                , Error.SECURITY_LEVEL.ERROR.ToString()
                                                , Error.LOG_TYPE.DATABASE.ToString()
                                                , theLWError.ApplicationName
                                                , theLWError.AssemblyName
                                                , theLWError.AssemblyVersion
                                                , theLWError.ClassName
                                                , "Method:" + theLWError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>"
                                                );

                        }
                    }
                    catch (FaultException e)
                    {
                        if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                        {
                            theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                        }
                        else
                        {
                            Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:FaultException");
                        }
                    }
                    catch (CommunicationObjectFaultedException e)
                    {
                        if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                        {
                            theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                        }
                        else
                        {
                            Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                        }
                    }
                    catch (CommunicationException e)
                    {
                        if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                        {
                            theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                        }
                        else
                        {
                            Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationException");
                        }
                    }
                    catch (Exception e)
                    {
                        LWErrorHandler.LogErrorToDB(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                    }
                }

            }
            catch (Exception e)
            {
                // Logged with LOG_TYPE.FILE, so a failure that happens before the service proxies
                // exist is still recorded.
                LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString());
            }
        }

        /// <summary>
        /// Signs in a named user with no language argument. The language comes from
        /// GetLastSelectedLanguage, and the connection string is fetched twice: once without retry,
        /// stopping on an empty result, and again with retry after the licence check. Last activity
        /// is reported whatever the validation result.
        /// </summary>
        public LogonForm(string LogonUserName, string LogonPassword, string LogonDatabaseName, string optionCode, List<string> lstMode)
        {

            try
            {
                InitializeComponent();
                Application.EnableVisualStyles();

                WorkStationName = LWSessionManagement.WorkStationID;

                theLWUser = new LWUser();

                strOptionCode = optionCode;

                SetModes(lstMode);
                // Marked as a non-interactive sign-in before any gate, so LogonInfo reflects that
                // even when a gate stops the constructor.
                LogonInfo.IsLogonForm = false;

                // The same gate order as the other constructors. Any false result returns before
                // the hooks and the timer are set up.
                ReadAppSpec();
                if (!CheckControlFileExist())
                    return;
                if (!LWLicense.LWSerialInfoEx(AppSpec.ControlFilePath, true))
                    return;
                LogonInfo.StrControlFilePath = AppSpec.ControlFilePath;
                if (!InitializeSingletonObject())
                    return;
                int nCurThreadId = GetCurrentThreadId();
                HookManager.SubscribeToEvents(nCurThreadId);
                HookManager.MouseClickExt += new EventHandler<MouseEventExtArgs>(HookManager_MouseClickExt);
                HookManager.KeyPress += new KeyPressEventHandler(HookManager_KeyPress);

                InitializeTimer();

                try
                {
                    // The database name is trimmed before it is stored, but the untrimmed
                    // LogonDatabaseName is still what goes to the session service below.
                    LogonInfo.DatabaseName = LogonDatabaseName.Trim();

                    // The last selected language may not exist. A value of -1 means none was
                    // found, and it falls back to language ID 0.
                    GetLastSelectedLanguage();

                    // Only -1 is replaced. Any other value, including one left in the shared
                    // LogonInfo by an earlier sign-in, is kept as it is.
                    if (LogonInfo.SelectedLanguageID == -1)
                        LogonInfo.SelectedLanguageID = 0;
                }

                catch (Exception e)
                {
                    // If GetLastSelectedLanguage throws, the -1 check is skipped.
                    // SelectedLanguageID then keeps whatever value it held, and that value is
                    // later passed to authentication.
                    LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                // Connection String is needed before authentication
                try
                {
                    LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                    // An empty connection string ends sign-in here, since authentication cannot
                    // query the database without it. An exception, however, is only logged, and
                    // execution continues.
                    if (string.IsNullOrEmpty(LogonInfo.ConnectionString))
                        return;
                }
                catch (Exception e)
                {
                    // An exception from this first fetch is only logged to file, with no
                    // reconnect. The retrying fetch after the licence check gives the service a
                    // second chance.
                    LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }


                // With non-directory authentication, the supplied name is used unchanged as the
                // user's initials for the licence check.
                string userInitialIndNtlogin = LogonUserName;
                
                // The authentication type is looked up only once. After that, the cached value is
                // reused.
                if (string.IsNullOrEmpty(strAuthenticationType))
                    strAuthenticationType = GetAuthenticationType();

                // For directory ("AD") logins, only the licence check uses the initials mapped
                // from the directory ID. Authentication further down still receives the original
                // LogonUserName.
                if (strAuthenticationType == "AD")
                {

                    // The comparison with "AD" is exact and case-sensitive, so any other spelling
                    // of the type takes the path that uses the plain name.
                    userInitialIndNtlogin = GetUserInitialFromLDAPUserID(LogonUserName);
                }

                // CheckLicense gets the mapped initials but the database name exactly as passed,
                // untrimmed.
                if (!CheckLicense(userInitialIndNtlogin, LogonDatabaseName))
                    return;

                // The connection string is fetched again here, this time with the
                // reconnect-and-retry handling, so a session service fault during the first fetch
                // can still recover.
                try
                {
                    // Overwrites the value from the first fetch. On a failure the earlier value
                    // stays in place, because the assignment never completes.
                    LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                }
                catch (FaultException<LWError> theFaultException)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        // If this repeat fails, the exception goes to the outer catch, so
                        // AthenticateWithoutLogonform and the activity report are both skipped.
                        LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                    }
                    else
                    {

                        LWError theLWError = theFaultException.Detail;

                        if (theLWError != null)
                            LWErrorHandler.LogErrorToDB(
                                            theLWError.ErrorMessage
                                            , Error.SECURITY_LEVEL.ERROR.ToString()
                                            , Error.LOG_TYPE.DATABASE.ToString()
                                            , theLWError.ApplicationName
                                            , theLWError.AssemblyName
                                            , theLWError.AssemblyVersion
                                            , theLWError.ClassName
                                            , "Method:" + theLWError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>"
                                            );

                    }
                }
                catch (FaultException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationException");
                    }
                }
                catch (Exception e)
                {
                    LWErrorHandler.LogErrorToDB(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }

                // No language ID is passed in, so the one resolved by GetLastSelectedLanguage (or
                // the default 0) is used.
                AthenticateWithoutLogonform(LogonUserName, LogonPassword, LogonDatabaseName, LogonInfo.SelectedLanguageID);

                // DatabaseName was set to the trimmed name earlier in this constructor. A failed
                // validation resets it to null along with the identity fields.
                if (!LogonInfo.IsUserValidated)
                {
                    LogonInfo.UserInitials = "";
                    LogonInfo.UserName = "";
                    LogonInfo.DatabaseName = null;
                    LogonInfo.DatabaseType = null;
                    LogonInfo.LDAPUserID = string.Empty;
                }

                if (LogonInfo.IsUserValidated)
                {
                    Localize.LocalizeConn(LogonInfo.SelectedLanguageID);
                }

                // Unlike the obsolete constructor, this overload reports last activity whether or
                // not validation succeeded.
                try
                {
                    theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                }
                catch (FaultException<LWError> theFaultException)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                    }
                    else
                    {

                        LWError theLWError = theFaultException.Detail;

                        if (theLWError != null)
                            LWErrorHandler.LogErrorToDB(
                                            theLWError.ErrorMessage
                                            , Error.SECURITY_LEVEL.ERROR.ToString()
                                            , Error.LOG_TYPE.DATABASE.ToString()
                                            , theLWError.ApplicationName
                                            , theLWError.AssemblyName
                                            , theLWError.AssemblyVersion
                                            , theLWError.ClassName
                                            , "Method:" + theLWError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>"
                                            );

                    }
                }
                catch (FaultException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationException");
                    }
                }
                catch (Exception e)
                {
                    LWErrorHandler.LogErrorToDB(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }

            }
            catch (Exception e)
            {
                // The same file log as in the other overloads. A failure anywhere above, including
                // a failed retry, ends here.
                LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString());
            }
        }

        /// <summary>
        /// Signs in with an explicit language ID. This constructor checks the licence before it
        /// fetches any connection string, and, like the overload above, it reports last activity
        /// even after a failed validation.
        /// </summary>
        public LogonForm(string LogonUserName, string LogonPassword, string LogonDatabaseName, int LogonLangID, string optionCode, List<string> lstMode)
        {

            try
            {
                InitializeComponent();
                Application.EnableVisualStyles();

                WorkStationName = LWSessionManagement.WorkStationID;

                theLWUser = new LWUser();

                strOptionCode = optionCode;

                SetModes(lstMode);
                LogonInfo.IsLogonForm = false;

                ReadAppSpec();
                if (!CheckControlFileExist())
                    return;
                if (!LWLicense.LWSerialInfoEx(AppSpec.ControlFilePath, true))
                    return;
                LogonInfo.StrControlFilePath = AppSpec.ControlFilePath;
                if (!InitializeSingletonObject())
                    return;
                int nCurThreadId = GetCurrentThreadId();
                HookManager.SubscribeToEvents(nCurThreadId);
                HookManager.MouseClickExt += new EventHandler<MouseEventExtArgs>(HookManager_MouseClickExt);
                HookManager.KeyPress += new KeyPressEventHandler(HookManager_KeyPress);

                InitializeTimer();

                // This overload does the licence check before fetching the connection string. If
                // the directory lookup needs the database, it depends on connection state set up
                // earlier.
                string userInitialIndNtlogin = LogonUserName;
                
                if (string.IsNullOrEmpty(strAuthenticationType))
                    strAuthenticationType = GetAuthenticationType();

                if (strAuthenticationType == "AD")
                {
                    userInitialIndNtlogin = GetUserInitialFromLDAPUserID(LogonUserName);
                }

                // A false result returns before this constructor fetches any connection string, so
                // LogonInfo.ConnectionString still holds whatever an earlier sign-in left there.
                if (!CheckLicense(userInitialIndNtlogin, LogonDatabaseName))
                    return;

                // Connection String is needed before authentication
                try
                {
                    // This is the only connection-string fetch in this overload. Unlike the
                    // user/password overload, there is no early return when the result is empty.
                    LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                }
                catch (FaultException<LWError> theFaultException)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        // If this repeat fails, the exception goes to the outer catch, so
                        // authentication and the activity report are skipped entirely.
                        LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                    }
                    else
                    {

                        LWError theLWError = theFaultException.Detail;

                        if (theLWError != null)
                            LWErrorHandler.LogErrorToDB(
                                            theLWError.ErrorMessage
                                            , Error.SECURITY_LEVEL.ERROR.ToString()
                                            , Error.LOG_TYPE.DATABASE.ToString()
                                            , theLWError.ApplicationName
                                            , theLWError.AssemblyName
                                            , theLWError.AssemblyVersion
                                            , theLWError.ClassName
                                            , "Method:" + theLWError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>"
                                            );

                    }
                }
                catch (FaultException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(LogonDatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationException");
                    }
                }
                catch (Exception e)
                {
                    // A non-communication exception is logged without a retry. Authentication
                    // still runs, using whatever connection string LogonInfo held before.
                    LWErrorHandler.LogErrorToDB(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }


                // The caller's LogonLangID is passed straight through. Nothing here checks it
                // against stored languages.
                AthenticateWithoutLogonform(LogonUserName, LogonPassword, LogonDatabaseName, LogonLangID);


                if (!LogonInfo.IsUserValidated)
                {
                    LogonInfo.UserInitials = "";
                    LogonInfo.UserName = "";
                    LogonInfo.DatabaseName = null;
                    LogonInfo.DatabaseType = null;
                    LogonInfo.LDAPUserID = string.Empty;
                }

                if (LogonInfo.IsUserValidated)
                {
                    Localize.LocalizeConn(LogonInfo.SelectedLanguageID);
                }

                // The last-activity time is reported even when validation failed, the same as in
                // the user/password overload.
                try
                {
                    theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                }
                catch (FaultException<LWError> theFaultException)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                    }
                    else
                    {

                        LWError theLWError = theFaultException.Detail;

                        if (theLWError != null)
                            LWErrorHandler.LogErrorToDB(
                                            theLWError.ErrorMessage
                                            , Error.SECURITY_LEVEL.ERROR.ToString()
                                            , Error.LOG_TYPE.DATABASE.ToString()
                                            , theLWError.ApplicationName
                                            , theLWError.AssemblyName
                                            , theLWError.AssemblyVersion
                                            , theLWError.ClassName
                                            , "Method:" + theLWError.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>"
                                            );

                    }
                }
                catch (FaultException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException e)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.UpdateLastActivityTime(WorkStationName, LogonDatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "LogonForm", "Method:LogonForm(), ServiceName:Session, ExceptionType:CommunicationException");
                    }
                }
                catch (Exception e)
                {
                    LWErrorHandler.LogErrorToDB(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }

            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.FILE.ToString());
            }
        }
    }
}
