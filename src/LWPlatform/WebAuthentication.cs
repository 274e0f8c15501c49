/*
 * Signs a web user into the platform and keeps that user's settings. The constructors read the
 * application spec from the web root. They connect the authentication, session and license service
 * proxies and publish them on the static LogonInfo, and one of them also returns the database and
 * language lists for a sign-in page. WebLogin, under a lock, calls IsUserValid, which picks
 * domain, workstation or database-password checking by authentication type and copies the user
 * into LogonInfo. Unless a session already runs for this ASP.NET session, WebLogin then fills this
 * object's properties, site and session type. Most service calls log fault details, retry after a
 * reconnect on other WCF errors, and log anything else to file.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.ServiceModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PRILETOR.LWServiceDataContracts;
using PRILETOR.LWALSContract;
using LWPlatformServiceHelper;
using System.IO;

namespace LWPlatform
{
    /// <summary>
    /// Holds one web sign-in: instance fields mirror what is also written to the static LogonInfo,
    /// so the web page can read them from this object after WebLogin returns.
    /// </summary>
    public class WebAuthentication
    {
        #region Variable Declarations

        /// <summary>
        /// Reassigned on every GetUserName call from LogonInfo.CreateDatabase, so it points at
        /// whatever connection LogonInfo held at that moment.
        /// </summary>
        private Database db = null;
        /// <summary>
        /// Created only by WebLogin once a new session is accepted; DeleteSession logs the LOGOFF
        /// event through it, stops its timer and clears it.
        /// </summary>
        LWSessionManagement Session;
        /// <summary>
        /// Filled through out parameters in InitializeSyscfgValues' sibling
        /// InitializeSingletonObject; null when connecting failed, and most methods then skip their
        /// service call and return a default.
        /// </summary>
        private ILWAuthentication theAuthenticationProxy;
        /// <summary>
        /// Also cleared by DeleteSession in its finally block, so after a sign-out every method
        /// that checks it for null does nothing on this instance.
        /// </summary>
        private ILWSession theSessionProxy;
        private ILWLicense theLicenseProxy;

        /// <summary>
        /// Passed by ref to the authentication proxy, which replaces its fields with the stored
        /// user record; WebLogin reads the result from here after IsUserValid succeeds.
        /// </summary>
        private LWUser theLWUser;
        /// <summary>
        /// Static, so the lock is shared by every instance in the process, matching the
        /// process-wide LogonInfo it protects.
        /// </summary>
        private static readonly object webLoginLock = new object();

        private int intUserID;
        /// <summary>
        /// Backed by strUserName, which WebLogin fills from GetUserName as first and last name, not
        /// from the initials typed at sign-in; it is null when no Userhead row matches.
        /// </summary>
        public string UserName { get { return strUserName; } set { strUserName = value; } }
        public int UserID { get { return intUserID; } set { intUserID = value; } }

        private bool boolUserValidated;
        /// <summary>
        /// Copied from LogonInfo.IsUserValidated at the end of a successful new-session sign-in; it
        /// stays at its prior value when the session was already running.
        /// </summary>
        public bool IsUserValidated { get { return boolUserValidated; } set { boolUserValidated = value; } }

        private string strUserInitials;
        private string strDatabaseName;
        private string strPassword;
        private string strDatabaseType;
        private string strDataPath;
        private string strExePath;
        private string strTempPath;
        private string strUserPath;
        private string strSQCPath;

        /// <summary>
        /// Set from the user record's SysmgrPassword during WebLogin, alongside the copy written to
        /// LogonInfo by SetLogonInfoPropertyValues.
        /// </summary>
        public string SysMgrPassword { get { return strSysMgrPassword; } set { strSysMgrPassword = value; } }
        public string SQCPath { get { return strSQCPath; } set { strSQCPath = value; } }
        
        /// <summary>
        /// Selector read by SetpathByID: 0 leaves the user path as is, 1 to 3 append a further
        /// folder, other values behave like 0.
        /// </summary>
        private int intUniqueUserPathByID;
        private string strLanguage;
        private int intLanguageID;
        private string strSysMgrPassword;
        private string strUserName;
        /// <summary>
        /// Set to true only by WebLogin when the session service reports an existing session;
        /// nothing in this class resets it to false.
        /// </summary>
        private bool bIsSessionAlreadyRunning;
        private string strCtlSerialNumber;
        private string strI18NFilePath;
        public string UserInitials { get { return strUserInitials; } set { strUserInitials = value; } }
        public string DatabaseName { get { return strDatabaseName; } set { strDatabaseName = value; } }
        public string Password { get { return strPassword; } set { strPassword = value; } }
        public string DatabaseType { get { return strDatabaseType; } set { strDatabaseType = value; } }
        public string DataPath { get { return strDataPath; } set { strDataPath = value; } }
        public string ExePath { get { return strExePath; } set { strExePath = value; } }
        public string TempPath { get { return strTempPath; } set { strTempPath = value; } }
        public string UserPath { get { return strUserPath; } set { strUserPath = value; } }
        /// <summary>
        /// Mirrors intUniqueUserPathByID; the value comes from the authenticated user record.
        /// </summary>
        public int UniqueUserPathByID { get { return intUniqueUserPathByID; } set { intUniqueUserPathByID = value; } }
        public string SelectedLanguage { get { return strLanguage; } set { strLanguage = value; } }
        public int SelectedLanguageID { get { return intLanguageID; } set { intLanguageID = value; } }
        public bool IsSessionAlreadyRunning { get { return bIsSessionAlreadyRunning; } set { bIsSessionAlreadyRunning = value; } }
        public string CtlSerialNumber { get { return strCtlSerialNumber; } set { strCtlSerialNumber = value; } }
        public string I18NFilePath { get { return strI18NFilePath; } set { strI18NFilePath = value; } }
        DataSet dsDBInfo = new DataSet();
        private string strCompanyName;
        public string CompanyName { get { return strCompanyName; } set { strCompanyName = value; } }
        private string strConnectionString;

        /// <summary>
        /// Uses the ASP.NET session ID as the workstation identity, so each browser session counts
        /// as its own workstation; reading it needs a current request with session state.
        /// </summary>
        public string WorkStationID
        {
            get
            {
                return System.Web.HttpContext.Current.Session.SessionID; 
            }
        }

        /// <summary>
        /// Copied from LogonInfo.HSec in WebLogin after the session manager has been constructed.
        /// </summary>
        private int hSec;
        public int HSec { get { return hSec; } set { hSec = value; } }

        public string ConnectionString { get { return strConnectionString; } set { strConnectionString = value; } }

        /// <summary>
        /// Set by SetUserSiteDetails from the user's class; DeleteSession passes its name to the
        /// session service, so it should match the session that was registered.
        /// </summary>
        SessionType sessionType;
        public SessionType Session_Type { get { return sessionType; } set { sessionType = value; } }

        /// <summary>
        /// Same selector rules as UniqueUserPathByID, applied to the temp path.
        /// </summary>
        private int intUniqueTempPathByID;
        public int UniqueTempPathByID { get { return intUniqueTempPathByID; } set { intUniqueTempPathByID = value; } }
        #endregion Variable Declarations

        /// <summary>
        /// Last value from GetAuthenticationType: "AD" and "LOCALGROUP" select their own branches
        /// in IsUserValid, and any other value, including empty, selects the database password
        /// check.
        /// </summary>
        private string strAuthenticationType;
        /// <summary>
        /// Loaded once by InitializeSyscfgValues from the authentication service for the database
        /// being signed into; supplies the fallback authentication type and single sign-on flag.
        /// </summary>
        private LWRegistry theLWRegistry;
        /// <summary>
        /// Per-workstation override loaded together with theLWRegistry; when it is null after
        /// loading, GetAuthenticationType asks InitializeSyscfgValues to load again on the next
        /// call.
        /// </summary>
        private LWWorkstationException theLWWorkstationException;
        /// <summary>
        /// Set by InitializeSyscfgValues: "1" from the workstation entry gives true, other entry
        /// values false, and without an entry the registry flag is converted with
        /// Convert.ToBoolean.
        /// </summary>
        private bool bSingleSignOn;


        #region Methods Decalrations

        //claas library for user login functionality


        //Initializing some important information is done in the constructor.


        public WebAuthentication(out ArrayList databaseList, out DataTable dtLanguageList)
        {
            
            // Builds the object for a sign-in page and returns the choices it needs; theLWUser
            // must exist before any authentication call because the proxies fill it by ref.
            theLWUser = new LWUser();

            // Both outputs are assigned first so the caller gets an empty list and an empty table
            // if connecting to the services fails and the constructor returns early.
            databaseList = new ArrayList();
            dtLanguageList = new DataTable();
            // I18NFilePath is empty on a new instance, so this block runs on every construction
            // and reloads the spec and license details.
            if (string.IsNullOrEmpty(I18NFilePath))
            {
                // MapPath of the application path gives the physical root folder of the web
                // application, where ReadAppSpec looks for its settings.
                string webconfigPath = System.Web.HttpContext.Current.Request.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath);

                AppSpec.ReadAppSpec(webconfigPath);
                I18NFilePath = LogonInfo.I18NFilePath;
                // Reads the control file's serial information into LogonInfo; CompanyName is taken
                // from LogonInfo only after this call.
                LWLicense.LWSerialInfoEx(AppSpec.ControlFilePath, true);
                CompanyName = LogonInfo.CompanyName;
            }

            // Without all three proxies the lists cannot be fetched, so the constructor stops
            // here, leaving empty outputs and IsWebAuthentication untouched.
            if (!InitializeSingletonObject())
                return;
            
            // Each list call handles its own service errors and returns an empty result instead of
            // throwing.
            databaseList = this.GetDatabaseList();
            dtLanguageList = this.GetLanguageList();

            // Reached only when all three service connections succeeded.
            LogonInfo.IsWebAuthentication = true;
        }

        
        // default constructor
        public WebAuthentication()
        {

            // Used when no lists are needed; it ignores the result of InitializeSingletonObject,
            // so some proxies may be null and the methods below fall back to their defaults.
            theLWUser = new LWUser();

            // The spec is read before connecting because InitializeSingletonObject takes the
            // server path from LogonInfo.
            string webconfigPath = System.Web.HttpContext.Current.Request.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath);

            AppSpec.ReadAppSpec(webconfigPath);
            InitializeSingletonObject();
            LogonInfo.IsWebAuthentication = true;
        }

        // Sets credentials in Application layer
        // Authenticates user and initializes some session related variables
        public bool WebLogin(string Username, string Password, string Databasename, int LanguageId)
        {
            // A sign-in writes the process-wide LogonInfo and reads it back (here, in the session
            // manager and in the session it registers), so two users signing in at once take turns.
            lock (webLoginLock)
            try
            {
                // The language goes onto the user object before authentication so the services
                // receive it with the credentials.
                theLWUser.LanguageID = LanguageId;

                // Database name and language are published before validation, inside the lock, so
                // the shared settings match this sign-in while it runs.
                DataBaseProperties.DataBase = Databasename.ToString();
                // Localize turns the numeric language ID into a name; trimming removes padding so
                // later comparisons on the name match.
                LogonInfo.SelectedLanguage = Localize.GetLanguage(LanguageId).Trim();
                LogonInfo.SelectedLanguageID = LanguageId;
                //To get web configuration file path
                string webconfigPath = System.Web.HttpContext.Current.Request.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath);
                // Re-read on each sign-in so LogonInfo reflects the current web configuration
                // before any service or database call.
                AppSpec.ReadAppSpec(webconfigPath);
                // Set user details and authenticate database
                bool UserValid = this.IsUserValid(Username, Password, Databasename.ToString());
                // A false result leaves every property of this object unchanged; only theLWUser
                // has received the typed credentials.
                if (UserValid)
                {
                    // A "WebTop" session already registered for this ASP.NET session and database
                    // skips all setup; the method still returns true, so callers must also check
                    // IsSessionAlreadyRunning.
                    if (!theSessionProxy.IsApplicationSessionAllreadyStarted(this.WorkStationID, "WebTop", Databasename))
                    {
                        SelectedLanguage = LogonInfo.SelectedLanguage;
                        SelectedLanguageID = LogonInfo.SelectedLanguageID;
                        // These values come from theLWUser as replaced by the authentication
                        // service, not from the arguments passed in.
                        UserID = theLWUser.UserID;
                        UserInitials = theLWUser.UserInitials;
                        this.Password = theLWUser.Password;
                        DatabaseType = theLWUser.DatabaseType.ToString();
                        DatabaseName = theLWUser.DatabaseName;
                        DataPath = theLWUser.DataPath;
                        UniqueUserPathByID = theLWUser.UniqueUserPathByID;
                        UniqueTempPathByID = theLWUser.UniqueTempPathByID;
                        ExePath = theLWUser.ExePath;
                        // Placeholders and the selector are resolved here; for example a path
                        // "D:\Work\%COMPUTERNAME%" on machine WS01 with selector 3 becomes
                        // "D:\Work\WS01\WS01".
                        TempPath = SetpathByID(theLWUser.UniqueTempPathByID, theLWUser.TempPath);
                        UserPath = SetpathByID(theLWUser.UniqueUserPathByID, theLWUser.UserPath);
                        SQCPath = theLWUser.SQCPath;
                        SysMgrPassword = theLWUser.SysmgrPassword;
                        // Runs after IsUserValid has set LogonInfo's connection, which GetUserName
                        // uses; the result is "First Last" or null.
                        UserName = GetUserName(DatabaseName,UserID);
                        LogonInfo.UserName = UserName;
                        // Serial details are reloaded so CtlSerialNumber is read from LogonInfo
                        // right after the control file has been parsed.
                        LWLicense.LWSerialInfoEx(AppSpec.ControlFilePath, true);
                        CtlSerialNumber = LogonInfo.CtlSerialNumber;
                        // Looks the user up by the typed initials and sets LogonInfo.UserSite and
                        // the session type used when the session is later deleted.
                        SetUserSiteDetails(Username, Databasename);
                        // The site that consumes the session is the one just loaded; when the user
                        // has no site this is "FLOATING".
                        LogonInfo.SessionConsumedBySite = LogonInfo.UserSite;
                        // LogonInfo.DatabaseName was set by SetLogonInfoPropertyValues during
                        // IsUserValid, so the session manager opens for the authenticated
                        // database.
                        Session = new LWSessionManagement(LogonInfo.DatabaseName);
                        // Read only after the session manager exists, keeping the same order as
                        // the surrounding setup.
                        HSec = LogonInfo.HSec;
                        //Write error from C:\ProgramData\PRILETOR\Errors folder to DB
                        LWErrorHandler.WriteErrorFromFileToDB(AppDomain.CurrentDomain.BaseDirectory);
                        // this information is copied to logoninfo static class member of LWPlatform
                        // logonInfo initializations moved to IsUserValid function
                        IsUserValidated = LogonInfo.IsUserValidated;
                    }
                    else
                    {
                        // Nothing else is filled in this case; the existing session is left as it
                        // was.
                        IsSessionAlreadyRunning = true;
                    }
                }
                else
                {
                    // Invalid credentials, a missing authentication proxy, or errors handled
                    // inside IsUserValid all end here.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any other failure, such as a null database name or a missing HTTP context, is
                // logged as critical and reported as a failed sign-in.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return false;
            }
            // Reached both after a full setup and when a session was already running.
            return true;
        }

        //Customized To Get UserName
        private string GetUserName(string databaseName, int userID)
        {
            // Returns null when no Userhead row matches or when the query fails; the failure is
            // logged, not thrown.
            string strUserName = null;
            string strSql = null;
            try
            {
                // Uses the connection LogonInfo holds, which IsUserValid sets before WebLogin
                // calls this method.
                db = LogonInfo.CreateDatabase();
                // The numeric user ID is compared as quoted text against UNUMBER.
                strSql = "select FIRSTNAME,LASTNAME from Userhead where UNUMBER = '" + userID + "'";
                DataSet ds = db.ExecuteDataSet(CommandType.Text, strSql);
                if (ds.Tables[0].Rows.Count != 0)
                {
                    // Only the first row is used; for FIRSTNAME "Ann" and LASTNAME "Lee" the
                    // result is "Ann Lee", and empty name columns still produce the single space.
                    strUserName = ds.Tables[0].Rows[0][0].ToString() + " " + ds.Tables[0].Rows[0][1].ToString();
                }
            }
            catch (System.Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return strUserName;
            }
            return strUserName;
        }

        /// <summary>
        /// Puts the typed credentials on theLWUser, loads the connection string, picks the checking
        /// method by authentication type, and on success copies the user into LogonInfo; with no
        /// authentication proxy it returns false without doing anything else.
        /// </summary>
        public bool IsUserValid(string Username, string Password, string Databasename)
        {
            bool valid = false;
            try
            {
                theLWUser.UserInitials = Username;
                theLWUser.Password = Password;
                theLWUser.DatabaseName = Databasename;
                // With no authentication proxy nothing is contacted and valid stays false.
                if (theAuthenticationProxy != null)
                {
	                try
	                {
		                // Cached both here and on LogonInfo so CreateDatabase and GetUserName can
		                // connect without asking the service again.
		                ConnectionString = theSessionProxy.GetConnectionString(Databasename);
		                LogonInfo.ConnectionString = ConnectionString;
	                }
	                catch (System.ServiceModel.FaultException<LWError> e)
	                {
		                // The fault detail is logged and validation continues with whatever
		                // connection string was already held.
		                LWError fe = e.Detail;
		                if (fe != null)
		                {
			                LWErrorHandler.LogErrorToDB(fe.ErrorMessage, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), fe.ApplicationName, fe.AssemblyName, fe.AssemblyVersion, fe.ClassName, fe.MethodName);
		                }
	                }
	                catch (System.ServiceModel.FaultException ex)
	                {
		                // A reconnected proxy gets one more try; if that try throws, the error
		                // leaves this inner block and reaches the outer handlers below.
		                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(theSessionProxy))
		                {
			                ConnectionString = theSessionProxy.GetConnectionString(Databasename);
			                LogonInfo.ConnectionString = ConnectionString;
		                }
		                else
		                {
			                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
		                }
	                }
	                catch (System.ServiceModel.CommunicationObjectFaultedException ex)
	                {
		                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(theSessionProxy))
		                {
			                ConnectionString = theSessionProxy.GetConnectionString(Databasename);
			                LogonInfo.ConnectionString = ConnectionString;
		                }
		                else
		                {
			                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
		                }
	                }
	                catch (System.ServiceModel.CommunicationException ex)
	                {
		                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(theSessionProxy))
		                {
			                ConnectionString = theSessionProxy.GetConnectionString(Databasename);
			                LogonInfo.ConnectionString = ConnectionString;
		                }
		                else
		                {
			                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
		                }
	                }
	                catch (System.Exception ex)
	                {
		                // Any other error while fetching the connection string ends validation
		                // with false at once.
		                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
		                return false;
	                }

                    // Decides which of the three checks below runs; an empty result, for example
                    // after a logged error, falls through to the database password check.
                    strAuthenticationType = GetAuthenticationType(Databasename);
                    if (strAuthenticationType == "AD")
                    {
                        // Check whether LDAP UserID is valid or not
                        if (string.IsNullOrEmpty(theLWUser.LDAPUserID))
                        {
                            // Without a stored directory ID, the typed initials are used as the
                            // account name for the domain check.
                            theLWUser.LDAPUserID = theLWUser.UserInitials;
                        }

                        // Authenticate domain with passing workstation userid and password
                        // Stores and updates theLWUser object with the information retrieved from Authentication
                        if (this.theAuthenticationProxy.AuthenticateDomainUser(ref theLWUser))
                        {
                            // The domain check also replaces theLWUser with the stored record,
                            // which SetLogonInfoPropertyValues copies below.
                            valid = true;
                        }
                    }
                    else if (strAuthenticationType == "LOCALGROUP")
                    {                      
                        // Check whether LDAP UserID is valid or not
                        if (string.IsNullOrEmpty(theLWUser.LDAPUserID))
                        {
                            // The local workstation check uses the same fallback from initials to
                            // account name as the domain branch.
                            theLWUser.LDAPUserID = theLWUser.UserInitials;
                        }

                        // if AuthenticationType is LOCALGROUP, authenticate against workstation with valid username and password
                        using (Authentication authObj = new Authentication())
                        {
                            // If authentication is valid, proceed to retrieve user information stored in the database
                            if (authObj.AuthenticateWorkstationUser(theLWUser.LDAPUserID, theLWUser.Password))
                            {
                                // Stores and updates theLWUser object with the information retrieved from database without authenticating password
                                valid = this.theAuthenticationProxy.AuthenticateUserWithoutPassword(ref theLWUser);
                            }
                        }
                    }
                    else
                    {
                        // Stores and updates theLWUser object with the information retrieved from database, and compares with the
                        // actual password defined in the database
                        
                        if (this.theAuthenticationProxy.AuthenticateUser(ref theLWUser))
                        {
                            // Reached when the service's own check compares the typed password
                            // with the one stored for the user.
                            valid = true;
                        }
                    }

                    // Sets all the information stored in theLWUser object to logonInfo
                    if (valid)
                    {
                        // Runs only after a successful check, so a failed attempt never overwrites
                        // the user details already held in LogonInfo.
                        SetLogonInfoPropertyValues(theLWUser);
                    }
                }
            }
            catch (System.ServiceModel.FaultException<LWError> e)
            {
                // The fault detail is logged and valid keeps the value it had when the error
                // occurred.
                LWError fe = e.Detail;
                if (fe != null)
                {
                    LWErrorHandler.LogErrorToDB(fe.ErrorMessage, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), fe.ApplicationName, fe.AssemblyName, fe.AssemblyVersion, fe.ClassName, fe.MethodName);
                }
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // After a successful reconnect the whole validation runs again, including the
                // connection string lookup; this repeats for as long as errors occur and
                // reconnecting succeeds.
                if (ConnectPlatformService.CreateInstance().ReConnectedAuthenticationServiceIfFaulted(this.theAuthenticationProxy))
                {
                    valid = this.IsUserValid(Username, Password, Databasename);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedAuthenticationServiceIfFaulted(this.theAuthenticationProxy))
                {
                    valid = this.IsUserValid(Username, Password, Databasename);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedAuthenticationServiceIfFaulted(this.theAuthenticationProxy))
                {
                    valid = this.IsUserValid(Username, Password, Databasename);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.Exception ex)
            {
                // Logged to file; valid keeps whatever value it had before the exception.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
            // Every handled error ends in false unless valid was already set before the failure or the retry after a reconnect succeeds.
            return valid;
        }

        /// <summary>
        /// This function is used to write details into webconfig file 
        /// We are changing the entire webconfig , during logout and sign into web application
        /// If we didnt change this,during logout we will not get a clean webconfig and will block the subsequent user to sign in
        /// </summary>
        public void SetWebConfigFile()
        {
            //To get web configuration file path
            string webconfigPath = System.Web.HttpContext.Current.Request.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath);
            // Reads the spec from the web root so ControlFilePath is current before the license
            // check.
            AppSpec.ReadAppSpec(webconfigPath);

            
            // A failed TimeBomb check is only logged as a message; the configuration is written
            // afterwards either way.
            if (!LWSessionManagement.TimeBomb(AppSpec.ControlFilePath))
            {
                LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "License has expired"), Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.MESSAGE.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "Login");
            }

            // SetValue runs whether or not the license check passed.
            ConfigFile inifile = new ConfigFile();
            inifile.SetValue();


        }

        /// <summary>
        /// This function Gets the list of DataBases.
        /// </summary>
        /// <returns></returns>
        /// 
        private ArrayList GetDatabaseList()
        {
            // Stays empty when there is no authentication proxy or when an error is logged instead
            // of retried.
            ArrayList DBList = new ArrayList();
            try
            {
                if (this.theAuthenticationProxy != null)
                {
                    string[] databaseCollection = this.theAuthenticationProxy.GetDatabaseList();
                    // A null array from the service makes AddRange throw, which the general
                    // handler logs, returning the empty list.
                    DBList.AddRange(databaseCollection);
                }
            }
            catch (System.ServiceModel.FaultException<LWError> e)
            {
                LWError fe = e.Detail;
                if (fe != null)
                {
                    LWErrorHandler.LogErrorToDB(fe.ErrorMessage, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), fe.ApplicationName, fe.AssemblyName, fe.AssemblyVersion, fe.ClassName, fe.MethodName);
                }
            }
            catch (System.ServiceModel.FaultException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedAuthenticationServiceIfFaulted(this.theAuthenticationProxy))
                {
                    // After reconnecting, the whole list is fetched again and replaces the empty
                    // one.
                    DBList = this.GetDatabaseList();
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedAuthenticationServiceIfFaulted(this.theAuthenticationProxy))
                {
                    DBList = this.GetDatabaseList();
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedAuthenticationServiceIfFaulted(this.theAuthenticationProxy))
                {
                    DBList = this.GetDatabaseList();
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
            return DBList;
        }

        /// <summary>
        /// This function gets List Of supported Languages
        /// </summary>
        /// <returns></returns>
        /// 
        private DataTable GetLanguageList()
        {
            // Columns are added before the proxy check, so even an empty result has LANGNAME and
            // LANGID for binding.
            DataTable LanguageList = new DataTable();
            List<LWLanguage> LanguageCollection;
            DataRow dr = null;
            DataColumn dc;

            try
            {
                    dc = new DataColumn("LANGNAME");
                    LanguageList.Columns.Add(dc);
                    dc = new DataColumn("LANGID");
                    LanguageList.Columns.Add(dc);

                if (this.theAuthenticationProxy != null)
                {
                    LanguageCollection = new List<LWLanguage>();
                    // The service result is copied into a local list before rows are built from
                    // it.
                    LanguageCollection.AddRange(this.theAuthenticationProxy.GetLanguageList());

                    foreach (LWLanguage LWLanguage in LanguageCollection)
                    {
                       
                            dr = LanguageList.NewRow();
                            // Both values are stored in untyped columns, so the language ID ends
                            // up as the column's default type when read back.
                            dr["LANGID"] = LWLanguage.LanguageID;
                            dr["LANGNAME"] = LWLanguage.LanguageName;
                            LanguageList.Rows.Add(dr);
                        
                    }
                    
                }
            }
            catch (System.ServiceModel.FaultException<LWError> e)
            {
                LWError fe = e.Detail;
                if (fe != null)
                {
                    LWErrorHandler.LogErrorToDB(fe.ErrorMessage, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), fe.ApplicationName, fe.AssemblyName, fe.AssemblyVersion, fe.ClassName, fe.MethodName);
                }
            }
            catch (System.ServiceModel.FaultException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedAuthenticationServiceIfFaulted(this.theAuthenticationProxy))
                {
                    // A retry returns a freshly built table with the same two columns.
                    LanguageList = this.GetLanguageList();
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedAuthenticationServiceIfFaulted(this.theAuthenticationProxy))
                {
                    LanguageList = this.GetLanguageList();
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedAuthenticationServiceIfFaulted(this.theAuthenticationProxy))
                {
                    LanguageList = this.GetLanguageList();
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.Exception ex)
            {
                // Unlike the other methods, a general error here is logged at WARNING rather than
                // ERROR.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.WARNING.ToString());
            }
            return LanguageList;
        }

        /// <summary>
        ///  This function used to delete a session in logfile table
        /// </summary>
        /// <param name="WorkStationID"></param>

        public void DeleteSession(string WorkStationID, string databaseName)
        {
            // Order matters: the service record goes first, then the local session executable,
            // then the LOGOFF entry and the activity timer of the session manager.
            try
            {
                if (theSessionProxy != null)
                {
                    // Session_Type comes from SetUserSiteDetails during WebLogin and is sent as
                    // its enum name.
                    theSessionProxy.DeleteSession(WorkStationID, databaseName, Session_Type.ToString());
                    LWSessionManagement.DeleteLSessionExe();
                    if (Session != null)
                    {
                        // The LOGOFF event is written only when this instance created a session
                        // manager during WebLogin.
                        Session.UpdateSecurityLogTable(SessionEnum.EVENT_TYPE.LOGOFF.ToString());
                        Session.ActiveNotifyTimeTimerStop();
                        // Cleared so a second DeleteSession call does not log off twice.
                        Session = null;
                    }
                }
            }
            catch (System.ServiceModel.FaultException<LWError> e)
            {
                LWError fe = e.Detail;
                if (fe != null)
                {
                    LWErrorHandler.LogErrorToDB(fe.ErrorMessage, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), fe.ApplicationName, fe.AssemblyName, fe.AssemblyVersion, fe.ClassName, fe.MethodName);
                }
            }
            catch (System.ServiceModel.FaultException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    // Retried with the same arguments; the retry's own finally also clears the
                    // proxy.
                    this.DeleteSession(WorkStationID, databaseName);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    this.DeleteSession(WorkStationID, databaseName);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    this.DeleteSession(WorkStationID, databaseName);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
            finally
            {
                // Always cleared, even after a failure, so later calls on this instance find no
                // session proxy.
                this.theSessionProxy = null;
            }
        }

        /// <summary>
        /// gets the session time out time
        /// </summary>
        /// <param name="Database"></param>
        /// <returns></returns>
        public int GetSessionTimeoutTime(string Database)
        {
            // Reads the system timeout setting from the database named by the argument, returning
            // 0 on any failure.
            Database databaseConnection = null;
            string strSql = null;
            try
            {
                // The connection string is fetched from the session service for the given name,
                // not taken from this object's ConnectionString.
                databaseConnection = LogonInfo.CreateDatabase(this.theSessionProxy.GetConnectionString(Database));
                // Reads the single SYSMGR value stored under the SYSTEMTIMEOUT option.
                strSql = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='SYSTEMTIMEOUT'";
                // A stored "30" returns 30; a missing row or text that is not a whole number
                // throws, and the general handler returns 0.
                return int.Parse(databaseConnection.ExecuteScalar(CommandType.Text, strSql).ToString());

            }
            catch (System.ServiceModel.FaultException<LWError> e)
            {
                // A fault with detail is logged and the method falls through to return 0.
                LWError fe = e.Detail;
                if (fe != null)
                {
                    LWErrorHandler.LogErrorToDB(fe.ErrorMessage, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), fe.ApplicationName, fe.AssemblyName, fe.AssemblyVersion, fe.ClassName, fe.MethodName);
                }
            }
            catch (System.ServiceModel.FaultException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    // After a reconnect the query runs again and its result is returned directly.
                    return this.GetSessionTimeoutTime(Database);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    return this.GetSessionTimeoutTime(Database);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    return this.GetSessionTimeoutTime(Database);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Connects the authentication, session and license proxies in that order and stops at the
        /// first failure; proxies connected before that point stay assigned here and on LogonInfo.
        /// </summary>
        private bool InitializeSingletonObject()
        {
            try
            {
                // The server path comes from LogonInfo, so the spec must have been read before
                // this call.
                ConnectPlatformService platformService = ConnectPlatformService.CreateInstance();

                // Connect to Authentication Contract Service
                if (platformService.ConnectAuthenticationService(LogonInfo.PlatformServerPath, string.Empty, out this.theAuthenticationProxy))
                {
                    // Published on LogonInfo so code outside this class can use the same proxy.
                    LogonInfo.TheAuthenticationProxy = this.theAuthenticationProxy;
                }
                else
                    return false;

                // Connect to Session Contract Service
                if (platformService.ConnectSessionService(LogonInfo.PlatformServerPath, string.Empty, out this.theSessionProxy))
                {
                    LogonInfo.TheSessionProxy = this.theSessionProxy;
                }
                else
                    return false;

                // Connect to License Contract Service
                if (platformService.ConnectLicenseService(LogonInfo.PlatformServerPath, string.Empty, out this.theLicenseProxy))
                {
                    LogonInfo.TheLicenseProxy = this.theLicenseProxy;
                }
                else
                    return false;
            }
            catch (System.Exception ex)
            {
                // Only the message is logged, tagged with this file and method name, and false is
                // returned.
                LWErrorHandler.LogErrorToFile(ex.Message, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.WARNING.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "WebAuthentication.cs", "InitializeSingletonObject");
                return false;
            }
            return true;
        }

        /// <summary>
        /// This function creates database object for given connection string
        /// </summary>
        /// <param name="strConnectionString">Input connection string</param>
        /// <returns>Database</returns>
        public Database CreateDatabase(string strConnectionString)
        {
            // Builds an OleDb database from the given string, or from the session service for
            // DatabaseName when the string is blank; returns null when neither applies or after a
            // logged error.
            Database database = null;
            try
            {
                // A null argument makes Trim throw; the general handler logs it and null is
                // returned.
                if (!string.IsNullOrEmpty(strConnectionString.Trim()))
                {
                    // GenericDatabase with the OleDb factory, so commands use the provider's
                    // positional parameters.
                    GenericDatabase gdb = new GenericDatabase(strConnectionString, OleDbFactory.Instance);
                    database = gdb;
                }
                else if (this.theSessionProxy != null)
                {
                    // DatabaseName is empty until WebLogin has filled it, so before sign-in a
                    // blank string returns null.
                    if (!string.IsNullOrEmpty(DatabaseName))
                    {
                        GenericDatabase gdb = new GenericDatabase(theSessionProxy.GetConnectionString(DatabaseName), OleDbFactory.Instance);
                        database = gdb;
                    }
                }
            }
            catch (System.ServiceModel.FaultException<LWError> e)
            {
                LWError fe = e.Detail;
                if (fe != null)
                {
                    LWErrorHandler.LogErrorToDB(fe.ErrorMessage, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), fe.ApplicationName, fe.AssemblyName, fe.AssemblyVersion, fe.ClassName, fe.MethodName);
                }
            }
            catch (System.ServiceModel.FaultException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    // After a reconnect the same argument is tried again.
                    database = this.CreateDatabase(strConnectionString);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    database = this.CreateDatabase(strConnectionString);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    database = this.CreateDatabase(strConnectionString);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MAJOR.ToString(), Error.LOG_TYPE.WARNING.ToString());
            }
            return database;
        }

        /// <summary>
        /// Creates database object for session database
        /// </summary>
        /// <returns>Database</returns>
        public Database CreateDatabase()
        {
            // Same rules as the overload above, but the string is this object's ConnectionString,
            // which IsUserValid sets.
            Database database = null;
            try
            {
                // Before IsUserValid has run, ConnectionString is null, Trim throws, and the
                // general handler logs it and returns null.
                if (!string.IsNullOrEmpty(ConnectionString.Trim()))
                {
                    GenericDatabase gdb = new GenericDatabase(ConnectionString, OleDbFactory.Instance);
                    database = gdb;
                }
                else if (this.theSessionProxy != null)
                {
                    if (!string.IsNullOrEmpty(DatabaseName))
                    {
                        GenericDatabase gdb = new GenericDatabase(theSessionProxy.GetConnectionString(DatabaseName), OleDbFactory.Instance);
                        database = gdb;
                    }
                }
            }
            catch (System.ServiceModel.FaultException<LWError> e)
            {
                LWError fe = e.Detail;
                if (fe != null)
                {
                    LWErrorHandler.LogErrorToDB(fe.ErrorMessage, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), fe.ApplicationName, fe.AssemblyName, fe.AssemblyVersion, fe.ClassName, fe.MethodName);
                }
            }
            catch (System.ServiceModel.FaultException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    // Retried with no arguments, so it reads ConnectionString again.
                    database = this.CreateDatabase();
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    database = this.CreateDatabase();
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    database = this.CreateDatabase();
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MAJOR.ToString(), Error.LOG_TYPE.WARNING.ToString());
            }
            return database;
        }

        /// <summary>
        /// This function returns connection string based on database name
        /// </summary>
        /// <param name="strDatabaseName">Input Database Name</param>
        /// <returns></returns>
        public string GetConnectionString(string strDatabaseName)
        {
            // Empty when there is no session proxy or when an error is logged instead of retried.
            string connectionString = string.Empty;
            try
            {
                if (theSessionProxy != null)
                    connectionString = theSessionProxy.GetConnectionString(strDatabaseName);

            }
            catch (System.ServiceModel.FaultException<LWError> e)
            {
                LWError fe = e.Detail;
                if (fe != null)
                {
                    LWErrorHandler.LogErrorToDB(fe.ErrorMessage, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), fe.ApplicationName, fe.AssemblyName, fe.AssemblyVersion, fe.ClassName, fe.MethodName);
                }
            }
            catch (System.ServiceModel.FaultException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    // A successful retry replaces the empty result.
                    connectionString = this.GetConnectionString(strDatabaseName);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    connectionString = this.GetConnectionString(strDatabaseName);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    connectionString = this.GetConnectionString(strDatabaseName);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MAJOR.ToString(), Error.LOG_TYPE.WARNING.ToString());
            }
            return connectionString;
        }

        /// <summary>
        /// Loads the user's site and class into LogonInfo and Session_Type; with no active matching
        /// row both keep their previous values.
        /// </summary>
        private void SetUserSiteDetails(string strUser, string strDatabaseName)
        {
            string strSite = string.Empty;
            Database dbProcessor = null;
            string UserInfo = string.Empty;
            try
            {
                if (theSessionProxy != null)
                {
                    // This query is same as in PrileTor Application User.GetUserSiteDetails() method except that Type conversion is done here
                    UserInfo = "SELECT USER_SITE,USER_CLASS FROM USERHEAD WHERE UPPER(INITIALS) = ? AND CURRENT_STATE='ACTIVE'";
                    // The connection string for the named database comes from the session service,
                    // not from this object's cached one.
                    dbProcessor = CreateDatabase(theSessionProxy.GetConnectionString(strDatabaseName));
                    DbCommand userInfoCommand = dbProcessor.GetSqlStringCommand(UserInfo);
                    // The typed value is trimmed and upper-cased to match UPPER(INITIALS); OleDb
                    // binds the ? placeholder by position, so the parameter name does not matter.
                    dbProcessor.AddInParameter(userInfoCommand, "INITIALS", DbType.String, strUser.Trim().ToUpperInvariant());
                    using (IDataReader dr = dbProcessor.ExecuteReader(userInfoCommand))
                    {
                        if (dr != null)
                        {
                            // Every matching row overwrites the same LogonInfo fields, so when
                            // several active rows match, the last one read wins.
                            while (dr.Read())
                            {
                                LogonInfo.UserSite = Convert.ToString(dr["USER_SITE"]);
                                if (string.IsNullOrWhiteSpace(LogonInfo.UserSite))
                                {
                                    // A null, empty or blank site becomes "FLOATING".
                                    LogonInfo.UserSite = "FLOATING";
                                }

                                // In below code type conversion is done here but string comparison in PrileTor Application
                                int? intUserClass = -1;
                                // A null column reads as empty text, which keeps -1 and falls to
                                // the default case below.
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(dr["USER_CLASS"])))
                                {
                                    // Text that is not a whole number throws FormatException,
                                    // which the general handler logs, leaving earlier values in
                                    // place.
                                    intUserClass = Convert.ToInt32(dr["USER_CLASS"]);
                                }

                                // Each known class sets the same value on LogonInfo and on this
                                // object, so both agree for DeleteSession.
                                switch (intUserClass)
                                {
                                    case (int)SessionType.APP_SESSION:
                                        LogonInfo.Session_Type = SessionType.APP_SESSION;
                                        this.Session_Type = SessionType.APP_SESSION;
                                        break;
                                    case (int)SessionType.FLOATING_WEBSESSION:
                                        LogonInfo.Session_Type = SessionType.FLOATING_WEBSESSION;
                                        this.Session_Type = SessionType.FLOATING_WEBSESSION;
                                        break;
                                    case (int)SessionType.WEBSESSION:
                                        LogonInfo.Session_Type = SessionType.WEBSESSION;
                                        this.Session_Type = SessionType.WEBSESSION;
                                        break;
                                    case (int)SessionType.SUPER_WEBSESSION:
                                        LogonInfo.Session_Type = SessionType.SUPER_WEBSESSION;
                                        this.Session_Type = SessionType.SUPER_WEBSESSION;
                                        break;
                                    // Unrecognised classes, including -1 for a blank column, are
                                    // treated as a normal web session.
                                    default:
                                        LogonInfo.Session_Type = SessionType.WEBSESSION;
                                        this.Session_Type = SessionType.WEBSESSION;
                                        break;
                                }
                            }
                            // The reader is closed here as well as disposed by the using block.
                            dr.Close();
                        }
                    }
                }
            }
            catch (System.ServiceModel.FaultException<LWError> e)
            {
                LWError fe = e.Detail;
                if (fe != null)
                {
                    LWErrorHandler.LogErrorToDB(fe.ErrorMessage, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), fe.ApplicationName, fe.AssemblyName, fe.AssemblyVersion, fe.ClassName, fe.MethodName);
                }
            }
            catch (System.ServiceModel.FaultException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    // After a reconnect the whole lookup is repeated with the same arguments.
                    this.SetUserSiteDetails(strUser, strDatabaseName);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    this.SetUserSiteDetails(strUser, strDatabaseName);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    this.SetUserSiteDetails(strUser, strDatabaseName);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
            }
        }

        //To handle Page Close event
        public bool IsSessionReleased(string Databasename)
        {
            // Returns true when the session service reports no running session for this ASP.NET
            // session ID; false when there is no proxy or after a logged error.
            bool isRelease = false;
            try
            {
                if (this.theSessionProxy != null)
                {
                    // The check uses WorkStationID only; the database name does not take part in
                    // it.
                    isRelease = !this.theSessionProxy.IsWorkstationSessionRunning(this.WorkStationID);
                }
            }
            catch (System.ServiceModel.FaultException<LWError> e)
            {
                LWError fe = e.Detail;
                if (fe != null)
                {
                    LWErrorHandler.LogErrorToDB(fe.ErrorMessage, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), fe.ApplicationName, fe.AssemblyName, fe.AssemblyVersion, fe.ClassName, fe.MethodName);
                }
            }
            catch (System.ServiceModel.FaultException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    // Retries pass this object's DatabaseName to the repeated check.
                    isRelease = this.IsSessionReleased(DatabaseName);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    isRelease = this.IsSessionReleased(DatabaseName);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(this.theSessionProxy))
                {
                    isRelease = this.IsSessionReleased(DatabaseName);
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString());
                }
            }
            catch (System.Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MAJOR.ToString(), Error.LOG_TYPE.WARNING.ToString());
            }
            return isRelease;
        }

        /// <summary>
        /// Expands placeholders in a configured path and appends a folder chosen by the selector; a
        /// null path throws.
        /// </summary>
        private string SetpathByID(int UniquePathByID, string Path)
        {
            // Only an exact match of the whole path, in any letter case, is replaced; "%temp%"
            // matches but "%TEMP%\Logs" does not.
            if (Path.ToUpperInvariant().Equals("%TEMP%"))
            {
                Path = System.IO.Path.GetTempPath() + "PRILETOR\\";
            }
            // Same whole-path rule, mapping to a PRILETOR folder under the roaming application
            // data folder.
            if (Path.ToUpperInvariant().Equals("%APPDATA%"))
            {
                Path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\PRILETOR\\";
            }
            // Replace is case-sensitive, so only the upper-case placeholder is expanded.
            Path = Path.Replace("%COMPUTERNAME%", Environment.MachineName.ToString()); //ComputerName;
            // Reads LogonInfo.UserInitials, so those must already be set;
            // SetLogonInfoPropertyValues sets them before its path lines.
            Path = Path.Replace("%INITIALS%", LogonInfo.UserInitials);//UserInitials;
            // For a path "D:\Work" and initials "AB": 0 gives "D:\Work", 1 appends the Windows
            // login name, 2 gives "D:\Work\AB", 3 appends the machine name.
            switch (UniquePathByID)
            {
                case 0: return Path;

                case 1: return Path + @"\" + Environment.UserName.ToString(); // Prefix -Login name

                case 2: return Path + @"\" + LogonInfo.UserInitials; // Prefix UserInitials;

                case 3: return Path + @"\" + Environment.MachineName.ToString();// Prefix ComputerName;

                // Any other selector value leaves the expanded path unchanged.
                default: return Path;
            }

        }

        /// <summary>
        /// Copies the authenticated user record into the static LogonInfo, so this affects every
        /// user of the process and runs only inside WebLogin's lock when called from there.
        /// </summary>
        private void SetLogonInfoPropertyValues(LWUser theLWUser)
        {
            try
            {
                // this information is copied to logoninfo static class member of LWPlatform
                LogonInfo.UserID = theLWUser.UserID;
                // Taken from the user record returned by the service, not from the result of this
                // class's checks.
                LogonInfo.IsUserValidated = theLWUser.IsUserValidated;
                // Must stay ahead of the two path lines below, because SetpathByID reads
                // LogonInfo.UserInitials.
                LogonInfo.UserInitials = theLWUser.UserInitials;
                LogonInfo.Password = theLWUser.Password;
                LogonInfo.DatabaseType = theLWUser.DatabaseType.ToString();
                LogonInfo.DatabaseName = theLWUser.DatabaseName;
                LogonInfo.UniqueUserPathByID = theLWUser.UniqueUserPathByID;
                LogonInfo.UniqueTempPathByID = theLWUser.UniqueTempPathByID;
                LogonInfo.DataPath = theLWUser.DataPath;
                LogonInfo.ExePath = theLWUser.ExePath;
                // Resolved with the same rules WebLogin uses for this object's TempPath, so both
                // hold the same path.
                LogonInfo.TempPath = SetpathByID(theLWUser.UniqueTempPathByID, theLWUser.TempPath);
                LogonInfo.UserPath = SetpathByID(theLWUser.UniqueUserPathByID, theLWUser.UserPath);
                LogonInfo.SQCPath = theLWUser.SQCPath;
                LogonInfo.SysMgrPassword = theLWUser.SysmgrPassword;
                LogonInfo.LDAPUserID = theLWUser.LDAPUserID;
            }
            catch
            {
                // Rethrows with the original stack, so IsUserValid's general handler logs the
                // error and returns false.
                throw;
            }
        }

        #endregion Methods Decalrations

        #region  LDAP
        /// <summary>
        /// Retrieve AuthenticationType from REGISTRY or WSEXCEPTIONS table
        /// Returns Empty if no information stored in the table
        /// </summary>
        /// <param name="strDatabaseName">Database Name</param>
        /// <returns>Returns AuthenticationType</returns>
        private string GetAuthenticationType(string strDatabaseName)
        {
            // Returns an empty string when neither the workstation entry nor the registry supplies
            // a type, or after a logged error.
            string strAuthenticationType = string.Empty;
            try
            {
                /*Retrieve AuthenticationType value from WSEXCEPTIONS table
                 This will ALWAYS overpower the setting from REGISTRY table 
                 All other workstations that do not have WSEXCEPTION entries will use REGISTRY table*/
                if (this.theLWWorkstationException == null)
                {
                    // Loaded only while no workstation entry is held, so a workstation without an
                    // entry triggers a new load on each call.
                    this.InitializeSyscfgValues(strDatabaseName);
                }
                
                if (this.theLWWorkstationException != null)
                {
                    // The workstation entry wins only when it belongs to the same database and its
                    // code is AUTHENTICATIONSINGLESIGNON; otherwise the registry value is used.
                    if ((this.theLWWorkstationException.DatabaseName.Equals(strDatabaseName)) && (this.theLWWorkstationException.WSExceptionCode.Equals("AUTHENTICATIONSINGLESIGNON")))
                    {
                        strAuthenticationType = this.theLWWorkstationException.WSRegistryValue;
                    }
                }

                // If AuthenticationType value does not present in WSEXCEPTIONS table, retrieve value from REGISTRY
                if (string.IsNullOrEmpty(strAuthenticationType))
                {
                    // A null registry leaves the result empty, which selects the database password
                    // check in IsUserValid.
                    if (this.theLWRegistry != null)
                    {
                        strAuthenticationType = this.theLWRegistry.AuthenticationType;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors, including those rethrown by InitializeSyscfgValues, are logged here and
                // an empty type is returned.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.EXCEPTION.ToString());
            }
            return strAuthenticationType;
        }

        /// <summary>
        /// Initialize registry values from authentication service
        /// </summary>
        /// <param name="databaseName">Database Name</param>
        private void InitializeSyscfgValues(string databaseName)
        {
            // Holds the raw single sign-on value, from the workstation entry first and otherwise
            // from the registry.
            object singleSignOn = null;
            try
            {
                if (this.theAuthenticationProxy != null)
                {
                    // Registry details are per database, while the workstation entry below is
                    // looked up by the session management's WorkStationID.
                    this.theLWRegistry = this.theAuthenticationProxy.GetRegistryDetail(databaseName);
                    this.theLWWorkstationException = this.theAuthenticationProxy.GetWorkstationException(LWSessionManagement.WorkStationID);

                    if (this.theLWWorkstationException != null)
                    {
                        if ((this.theLWWorkstationException.DatabaseName.Equals(strDatabaseName)) && (this.theLWWorkstationException.WSExceptionCode.Equals("AUTHENTICATIONSINGLESIGNON")))
                        {
                            singleSignOn = this.theLWWorkstationException.WSRegistryValue;
                        }
                    }

                    // All other workstations that do not have WSEXCEPTION entries will use REGISTRY table
                    if (singleSignOn == null)
                    {
                        if (this.theLWRegistry != null)
                        {
                            singleSignOn = this.theLWRegistry.AuthenticationSingleSignOn;
                        }
                        // Convert.ToBoolean accepts "True" or "False" in any case; other text
                        // throws FormatException, which the bare catch rethrows to
                        // GetAuthenticationType.
                        this.bSingleSignOn = Convert.ToBoolean(singleSignOn.ToString());
                    }
                    else if (singleSignOn.ToString() == "1")
                    {
                        // A workstation entry value of "1" means true; any other entry value means
                        // false.
                        this.bSingleSignOn = true;
                    }
                    else
                    {
                        this.bSingleSignOn = false;
                    }
                }
            }
            catch (System.ServiceModel.FaultException<LWError> e)
            {
                // Here a reconnect is tried first and the fault detail is logged only when
                // reconnecting fails.
                if (ConnectPlatformService.CreateInstance().ReConnectedAuthenticationServiceIfFaulted(this.theAuthenticationProxy))
                {
                    this.InitializeSyscfgValues(databaseName);
                }
                else
                {
                    LWError fe = e.Detail;
                    if (fe != null)
                    {
                        LWErrorHandler.LogErrorToDB(fe.ErrorMessage, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), fe.ApplicationName, fe.AssemblyName, fe.AssemblyVersion, fe.ClassName, "Method:" + fe.MethodName + ", ServiceName:Authentication, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (System.ServiceModel.FaultException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedAuthenticationServiceIfFaulted(this.theAuthenticationProxy))
                {
                    this.InitializeSyscfgValues(databaseName);
                }
                else
                {
                    // Logged through Authentication.LogError with the method, service and
                    // exception type in one label.
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), "WebAuthentication", "Method:InitializeSyscfgValues, ServiceName:Authentication, ExceptionType:FaultException");
                }
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedAuthenticationServiceIfFaulted(this.theAuthenticationProxy))
                {
                    this.InitializeSyscfgValues(databaseName);
                }
                else
                {
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), "WebAuthentication", "Method:InitializeSyscfgValues, ServiceName:Authentication, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                if (ConnectPlatformService.CreateInstance().ReConnectedAuthenticationServiceIfFaulted(this.theAuthenticationProxy))
                {
                    this.InitializeSyscfgValues(databaseName);
                }
                else
                {
                    Authentication.LogError(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.ERROR.ToString(), "WebAuthentication", "Method:InitializeSyscfgValues, ServiceName:Authentication, ExceptionType:CommunicationException");
                }
            }
            catch
            {
                // Anything not matched above, such as a conversion error, is passed on unchanged
                // to the caller.
                throw;
            }
        }
        #endregion
    }
}
