/*
 * Implements the logon-time work of the partial LogonForm: a license check for an already-running
 * session, a lookup of the site for this workstation, logon without showing the form, detection of
 * an existing session, and session teardown. The methods talk to license, authentication and
 * session services through proxy fields. When a call fails with a communication fault, they ask
 * theConnectPlatformService to reconnect the proxy and then call themselves again with the same
 * arguments. State is shared through LogonInfo, DataBaseProperties, theLWUser,
 * strAuthenticationType and Session, so the order of calls decides what each step sees. Most
 * service failures are logged to file or database rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Data;
using System.Reflection;
using LWServiceConnector;
using PRILETOR.LWServiceDataContracts;





namespace LWPlatform
{
    public partial class LogonForm
    {
        /// <summary>
        /// Returns false only for the six license failure statuses below; each of them shows a
        /// message box and writes a critical file log entry. Any other status, including success,
        /// falls through to return true. The application name passed to the license check is the
        /// executable's file name, upper-cased and with its extension removed. For example,
        /// C:\PROGS\APP.EXE becomes APP.
        /// </summary>
        private bool CheckLicenseWhenSessionAlreadyRunning(string logonUser, string databaseName)
        {
            try
            {
                string appName = System.Windows.Forms.Application.ExecutablePath.ToUpper();
                // Runs before the site lookup and the license call, so whatever it records is
                // already in place when GetUserSite and CheckApplicationLicense run.
                SetUserSiteDetails(logonUser, databaseName);
                // Taking the text after the last backslash and cutting it at the last ".EXE" works
                // only because the path was upper-cased first, which makes ".exe" match as well.
                appName = appName.Substring(appName.LastIndexOf("\\") + 1);
                appName = appName.Remove(appName.LastIndexOf(".EXE"));

                // GetUserSite already defaults to "FLOATING", but it can still return an empty
                // string when the matching row's Site column is DBNull. Convert.ToString turns
                // DBNull into an empty string, and the check below maps that case back to
                // "FLOATING".
                LogonInfo.SessionConsumedBySite = GetUserSite(logonUser, databaseName);
                // strOptionCode is a form field. It is passed unchanged and also appears in the
                // messages for the two "ForOption" statuses.
                int loginStatus = LWLicense.CheckApplicationLicense(appName, databaseName,strOptionCode);

                if ((string.IsNullOrWhiteSpace(LogonInfo.SessionConsumedBySite)))
                {
                    LogonInfo.SessionConsumedBySite = "FLOATING";
                }
                // The "ForOption" cases use the "PRILETOR application" caption and log prefix. Two
                // of them append the option code to the text shown to the user, but not to the
                // logged text.
                switch (loginStatus)
                {
                    case (int)LoginStatus.LicenseNotAvailable:
                        MessageBox.Show(this, Localize.GetLocalText(0, "License not available"), Localize.GetLocalText(0, "PRILETOR"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "PRILETOR") + "-" + Localize.GetLocalText(0, "License not available"), Convert.ToString(Error.SECURITY_LEVEL.CRITICAL), Convert.ToString(Error.LOG_TYPE.FILE), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "CheckLicense");
                        return false;

                    case (int)LoginStatus.LicenseExpired:
                        MessageBox.Show(this, Localize.GetLocalText(0, "License has expired"), Localize.GetLocalText(0, "PRILETOR"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "PRILETOR") + "-" + Localize.GetLocalText(0, "License has expired"), Convert.ToString(Error.SECURITY_LEVEL.CRITICAL), Convert.ToString(Error.LOG_TYPE.FILE), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "CheckLicense");
                        return false;

                    case (int)LoginStatus.LicenseUsageExceeded:
                        MessageBox.Show(this, Localize.GetLocalText(0, "The maximum number of licenses are currently in use"), Localize.GetLocalText(0, "PRILETOR"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "PRILETOR") + "-" + Localize.GetLocalText(0, "The maximum number of licenses are currently in use"), Convert.ToString(Error.SECURITY_LEVEL.CRITICAL), Convert.ToString(Error.LOG_TYPE.FILE), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "CheckLicense");
                        return false;
                    case (int)LoginStatus.LicenseNotAvailableForOption:
                        MessageBox.Show(this, Localize.GetLocalText(0, "License not available") + ": " + strOptionCode, Localize.GetLocalText(0, "PRILETOR application"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "PRILETOR application") + "-" + Localize.GetLocalText(0, "License not available"), Convert.ToString(Error.SECURITY_LEVEL.CRITICAL), Convert.ToString(Error.LOG_TYPE.FILE), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "CheckLicense");
                        return false;

                    case (int)LoginStatus.LicenseExpiredForOption:
                        MessageBox.Show(this, Localize.GetLocalText(0, "License has expired") + ": " + strOptionCode, Localize.GetLocalText(0, "PRILETOR application"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "PRILETOR application") + "-" + Localize.GetLocalText(0, "License has expired"), Convert.ToString(Error.SECURITY_LEVEL.CRITICAL), Convert.ToString(Error.LOG_TYPE.FILE), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "CheckLicense");
                        return false;

                    case (int)LoginStatus.LicenseUsageExceededForOption:
                        MessageBox.Show(this, Localize.GetLocalText(0, "The maximum number of licenses are currently in use"), Localize.GetLocalText(0, "PRILETOR application"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "PRILETOR application") + "-" + Localize.GetLocalText(0, "The maximum number of licenses are currently in use"), Convert.ToString(Error.SECURITY_LEVEL.CRITICAL), Convert.ToString(Error.LOG_TYPE.FILE), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "CheckLicense");
                        return false;
                }
            }
            catch
            {
                // A bare rethrow keeps the original stack trace. Unlike the other methods here,
                // any failure in this method reaches the caller.
                throw;
            }
            return true;
        }

        /// <summary>
        /// Looks up the site assigned to this workstation and database in the license service's
        /// site table. It returns "FLOATING" when no row matches or when a typed fault is logged.
        /// For other communication failures it reconnects the license proxy and retries
        /// recursively, and the retry's result replaces the default. Catch order matters:
        /// FaultException&lt;LWError&gt; derives from FaultException, and both FaultException and
        /// CommunicationObjectFaultedException derive from CommunicationException. The more
        /// specific handlers must therefore come first.
        /// </summary>
        private string GetUserSite(string logonUser, string databaseName)
        {
            string userSite = "FLOATING";
            try
            {
                // A WCF proxy cannot be reused once it is Faulted or Closed, so a new one is
                // created through the out parameter before the table is requested. The cast works
                // because the proxy is also an IClientChannel.
                if (theLicenseProxy == null || ((theLicenseProxy != null) && (((IClientChannel)theLicenseProxy).State == CommunicationState.Faulted || ((IClientChannel)theLicenseProxy).State == CommunicationState.Closed)))
                {                    
                    theConnectPlatformService.ConnectLicenseService(out theLicenseProxy);
                }

                DataTable dt = theLicenseProxy.GetSiteInfoTable();
                // Single quotes are doubled because DataTable.Select filter strings use quoted
                // literals. A workstation name WS'01 becomes 'WS''01'. Null names become empty
                // strings so that Replace is never called on null.
                DataRow[] drs = dt.Select("WorkStationID = '" + (LogonInfo.WorkStationName ?? string.Empty).Replace("'", "''") + "' " +  "AND DatabaseName = '" + (databaseName ?? string.Empty).Replace("'", "''") + "'");
                // When several rows match, only the first one's Site value is used.
                if ((drs != null) && (drs.Length > 0))
                {
                    userSite = Convert.ToString(drs[0]["Site"]);
                }
            }
            catch (FaultException<LWError> fex)
            {
                // The typed fault carries server-side error details. These are logged to the
                // database as they stand, with no reconnect or retry, and the default site is
                // returned.
                var details = fex.Detail;

                if (details != null)
                {
                    LWErrorHandler.LogErrorToDB(details.ErrorMessage, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                           Convert.ToString(Error.LOG_TYPE.DATABASE), details.ApplicationName, details.AssemblyName,
                                           details.AssemblyVersion, details.ClassName, "Method:" + details.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                }

            }
            catch (FaultException fex)
            {
                // The reconnect result decides between a retry and logging. With no successful
                // reconnect, the method logs the error and returns "FLOATING".
                if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(theLicenseProxy))
                {
                    userSite = GetUserSite(logonUser, databaseName);
                }
                else
                {
                    Authentication.LogError(fex, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                        Convert.ToString(Error.LOG_TYPE.DATABASE), "LogonForm", "Method:GetUserSite, ServiceName:License, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException coFex)
            {
                if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(theLicenseProxy))
                {
                    userSite = GetUserSite(logonUser, databaseName);
                }
                else
                {
                    Authentication.LogError(coFex, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                        Convert.ToString(Error.LOG_TYPE.DATABASE), "LogonForm", "Method:GetUserSite, ServiceName:License, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException commEx)
            {
                if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(theLicenseProxy))
                {
                    userSite = GetUserSite(logonUser, databaseName);
                }
                else
                {
                    Authentication.LogError(commEx, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                        Convert.ToString(Error.LOG_TYPE.DATABASE), "LogonForm", "Method:GetUserSite, ServiceName:License, ExceptionType:CommunicationException");
                }
            }
            catch
            {
                throw;
            }
            return userSite;
        }

        private void InitializeTimer()
        {
            // Initialize timer
            this.timer = new Timer();
            // 20000 ms means timer_Tick runs every 20 seconds. As a Windows Forms timer, it raises
            // Tick on the UI thread.
            this.timer.Interval = 20000;
            this.timer.Tick += new EventHandler(timer_Tick);
            // Setting Enabled to true starts the timer at once.
            this.timer.Enabled = true;
        }

        /// <summary>
        /// Attempts logon without showing the form. It first resolves the database, then tries
        /// single sign-on for the current Windows user when the authentication type is not
        /// PRILETOR, then authenticates with the supplied credentials. Service faults trigger a
        /// reconnect followed by a full recursive retry with the same arguments.
        /// </summary>
        private void AthenticateWithoutLogonform(string LogonUserName, string LogonPassword, string LogonDatabaseName, int LogonLangID)
        {
            // Filled later from the supplied password and compared with the typed user name to
            // decide whether to switch to PRILETOR authentication.
            string strUserFromPassword = string.Empty;
            bool bUserExists = false;
            Cursor = Cursors.WaitCursor;
            string strDatabase = "";
            // Holds the single sign-on setting, taken first from a matching workstation exception
            // and otherwise from the registry object.
            object LWException = null;
            try  //try to authenticate Windows User without Password
            {

                // An explicit database name wins. Otherwise the last selected database is loaded,
                // and this call's LogonDatabaseName is replaced with it so that the later
                // authentication uses the same database.
                if (!string.IsNullOrEmpty(LogonDatabaseName))
                {
                    strDatabase = LogonDatabaseName.Trim();
                    LogonInfo.DatabaseName = strDatabase;
                    DataBaseProperties.DataBase = strDatabase;
                }
                else
                {
                    GetLastSelectedDatabaseName();
                    // The non-short-circuit & still works on null, because != and == compare
                    // references without dereferencing. A null name fails the second test and
                    // leads to the log branch.
                    if (LogonInfo.DatabaseName != "" & !(LogonInfo.DatabaseName == null))
                    {
                        strDatabase = LogonInfo.DatabaseName.Trim();
                        DataBaseProperties.DataBase = LogonInfo.DatabaseName.Trim();
                        LogonDatabaseName = LogonInfo.DatabaseName.Trim();
                    }
                    else
                    {
                        LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "Last selected database not found"), Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                            Convert.ToString(Error.LOG_TYPE.FILE), Application.ProductName, Assembly.GetExecutingAssembly().FullName,
                                            Assembly.GetExecutingAssembly().FullName, "LogonForm.cs", "AuthenticateWithoutLogonForm");
                        // The flow does not stop here. Single sign-on and the credential logon
                        // below still run with an empty database name.
                        LogonInfo.IsUserValidated = false;
                    }
                }
                strAuthenticationType = GetAuthenticationType();

                // Single sign-on is tried only for authentication types other than "PRILETOR".
                if (strAuthenticationType != "PRILETOR")
                {
                    if ((theLWWorkstationException != null))
                    {
                        // A workstation exception overrides the registry only when it is for the
                        // same database and carries the single sign-on code.
                        if (theLWWorkstationException.DatabaseName.Equals(strDatabase) && theLWWorkstationException.WSExceptionCode.Equals("AUTHENTICATIONSINGLESIGNON"))
                        {
                            LWException = theLWWorkstationException.WSRegistryValue;
                        }
                    }
                    if ((LWException == null))
                    {
                        if ((theLWRegistry != null))
                        {
                            LWException = theLWRegistry.AuthenticationSingleSignOn;
                        }
                        // The registry value goes through Convert.ToBoolean, which accepts only
                        // "True" or "False" text, in any case. Other text throws FormatException,
                        // which the general catch below logs before the second phase continues. A
                        // workstation value, by contrast, counts as on only when it is exactly
                        // "1".
                        bSingleSignOn = Convert.ToBoolean(LWException.ToString());
                    }
                    else if (LWException.ToString() == "1")
                    {
                        bSingleSignOn = true;
                    }
                    else
                    {
                        bSingleSignOn = false;
                    }

                    if (!(LWException == null) && bSingleSignOn)
                    {
                        // The Windows account name is used as both the user initials and the LDAP
                        // ID for the passwordless domain check.
                        theLWUser.UserInitials = Environment.UserName;
                        theLWUser.LDAPUserID = Environment.UserName;

                        theLWUser.DatabaseName = strDatabase;
                        // The proxy may update theLWUser through ref. On success, only the user
                        // text box is filled. The credential logon in the second phase still runs
                        // either way.
                        if (theAuthenticationProxy.AuthenticateDomainUserWithoutPassword(ref theLWUser))
                        {
                            UserTextBox.Text = (Environment.UserName).Trim();
                        }

                    }
                }
            }
            catch (FaultException<LWError> fex)
            {
                // After a successful reconnect, the whole method runs again with the same
                // arguments, including database resolution and single sign-on.
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    AthenticateWithoutLogonform(LogonUserName, LogonPassword, LogonDatabaseName, LogonLangID);
                }
                else
                {
                    var details = fex.Detail;

                    if (details != null)
                    {
                        LWErrorHandler.LogErrorToDB(details.ErrorMessage, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                               Convert.ToString(Error.LOG_TYPE.DATABASE), details.ApplicationName, details.AssemblyName,
                                               details.AssemblyVersion, details.ClassName, "Method:" + details.MethodName + ", ServiceName:Authentication, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException fex)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    AthenticateWithoutLogonform(LogonUserName, LogonPassword, LogonDatabaseName, LogonLangID);
                }
                else
                {
                    Authentication.LogError(fex, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                        Convert.ToString(Error.LOG_TYPE.DATABASE), "LogonForm", "Method:AthenticateWithoutLogonform, ServiceName:Authentication, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException coFex)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    AthenticateWithoutLogonform(LogonUserName, LogonPassword, LogonDatabaseName, LogonLangID);
                }
                else
                {
                    Authentication.LogError(coFex, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                        Convert.ToString(Error.LOG_TYPE.DATABASE), "LogonForm", "Method:AthenticateWithoutLogonform, ServiceName:Authentication, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException commEx)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    AthenticateWithoutLogonform(LogonUserName, LogonPassword, LogonDatabaseName, LogonLangID);
                }
                else
                {
                    Authentication.LogError(commEx, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                        Convert.ToString(Error.LOG_TYPE.DATABASE), "LogonForm", "Method:AthenticateWithoutLogonform, ServiceName:Authentication, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                // Any other failure in the first phase is logged to the event log. Execution then
                // continues into the credential logon.
                LWErrorHandler.LogErrorToFile(ex, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                       Convert.ToString(Error.LOG_TYPE.EVENTLOG));
            }
            Cursor = Cursors.Default;
            try
            {
                new Authentication();
                Cursor = Cursors.WaitCursor;
                try
                {
                    // The language is resolved from its ID before authentication, so LogonInfo
                    // carries both the name and the ID.
                    LogonInfo.SelectedLanguage = Localize.GetLanguage(LogonLangID).Trim();
                    LogonInfo.SelectedLanguageID = LogonLangID;

                    // When a session is already running, the authentication type is switched to
                    // PRILETOR only if the typed name, the name derived from the password and the
                    // session's user are all the same user, compared case-insensitively. With no
                    // running session, the typed name must match the name from the password.
                    // Either case also requires the user to exist in the user domain.
                    strUserFromPassword = GetUserFromPassword(LogonPassword);
                    bUserExists = theAuthenticationProxy.IsUserExistInUserDomain(LogonUserName);

                    // IsSessionRunning fills theLWUser through ref. The session's user initials
                    // are saved before theLWUser is overwritten below.
                    if (theSessionProxy.IsSessionRunning(LWSessionManagement.WorkStationID, ref theLWUser))
                    {
                        UserInitials = theLWUser.UserInitials;
                        // If any comparison fails, strAuthenticationType keeps the value
                        // GetAuthenticationType returned in the first phase.
                        if (bUserExists && LogonUserName.ToUpperInvariant().Equals(UserInitials.ToUpperInvariant()) && strUserFromPassword.ToUpperInvariant().Equals(UserInitials.ToUpperInvariant()))
                        {
                            strAuthenticationType = "PRILETOR";
                        }
                    }
                    else if (bUserExists && strUserFromPassword.ToUpperInvariant().Equals(LogonUserName.ToUpperInvariant()))
                    {
                        strAuthenticationType = "PRILETOR";
                    }

                    // Replaces whatever the session lookup or single sign-on put into theLWUser
                    // with the supplied credentials before AuthenticateUser runs.
                    theLWUser.UserInitials = LogonUserName;
                    theLWUser.Password = LogonPassword; 
                    theLWUser.DatabaseName = LogonDatabaseName;
                    theLWUser.LanguageID = LogonLangID;
                    AuthenticateUser(ref theLWUser, strAuthenticationType);


                }
                catch (Exception ex)
                {
                    LWErrorHandler.LogErrorToFile(ex, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL) + " AuthWithoutLogonForm",
                                           Convert.ToString(Error.LOG_TYPE.DATABASE));
                }
                // IsUserValidated is read after AuthenticateUser. It is also false when
                // authentication threw, because that exception was caught and logged just above.
                if (LogonInfo.IsUserValidated)
                {
                    DialogResult = DialogResult.OK;
                    // Session management is skipped for the LSESSION6.EXE application name. Every
                    // other application creates a session for the resolved database and refuses a
                    // second instance.
                    if (!(LWSessionManagement.ApplicationName.Trim().ToUpperInvariant().Equals("LSESSION6.EXE")))
                    {
                        Session = new LWSessionManagement(LogonInfo.DatabaseName);
                        if (Session.IsInstanceAlreadyRunning)
                        {
                            // Returning here skips WriteErrorFromFileToDB below.
                            MessageBox.Show(Localize.GetLocalText(0, "One instance of application is already running"), Localize.GetLocalText(0, "Session Management"));
                            return;
                        }
                        // Uses the application's base directory as the location of the file-logged
                        // errors that are written to the database.
                        LWErrorHandler.WriteErrorFromFileToDB(AppDomain.CurrentDomain.BaseDirectory);
                    }
                }
                else
                {
                    LWErrorHandler.LogErrorToFile("Error while authenticating user!", Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                            Convert.ToString(Error.LOG_TYPE.DATABASE), Application.ProductName, Assembly.GetExecutingAssembly().FullName,
                            Assembly.GetExecutingAssembly().FullName, this.Name, "AthenticateWithoutLogonform");
                }
            }
            catch (FaultException<LWError> fex)
            {
                // Faults from the second phase also trigger a reconnect and a full recursive run
                // of the method with the original arguments.
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    AthenticateWithoutLogonform(LogonUserName, LogonPassword, LogonDatabaseName, LogonLangID);
                }
                else
                {
                    var details = fex.Detail;

                    if (details != null)
                    {
                        LWErrorHandler.LogErrorToDB(details.ErrorMessage, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                               Convert.ToString(Error.LOG_TYPE.DATABASE), details.ApplicationName, details.AssemblyName,
                                               details.AssemblyVersion, details.ClassName, "Method:" + details.MethodName + ", ServiceName:Authentication, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException fex)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    AthenticateWithoutLogonform(LogonUserName, LogonPassword, LogonDatabaseName, LogonLangID);
                }
                else
                {
                    Authentication.LogError(fex, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                        Convert.ToString(Error.LOG_TYPE.DATABASE), "LogonForm", "Method:AthenticateWithoutLogonform, ServiceName:Authentication, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException coFex)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    AthenticateWithoutLogonform(LogonUserName, LogonPassword, LogonDatabaseName, LogonLangID);
                }
                else
                {
                    Authentication.LogError(coFex, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                        Convert.ToString(Error.LOG_TYPE.DATABASE), "LogonForm", "Method:AthenticateWithoutLogonform, ServiceName:Authentication, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException commEx)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    AthenticateWithoutLogonform(LogonUserName, LogonPassword, LogonDatabaseName, LogonLangID);
                }
                else
                {
                    Authentication.LogError(commEx, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                        Convert.ToString(Error.LOG_TYPE.DATABASE), "LogonForm", "Method:AthenticateWithoutLogonform, ServiceName:Authentication, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL) + " AuthWOForm",
                                       Convert.ToString(Error.LOG_TYPE.DATABASE));
            }
        }

        /// <summary>
        /// Decides whether an existing session on this workstation can be reused. When one is
        /// running, the method copies the session's database, user and password into the form,
        /// fills in the connection string and authentication type if they are missing, checks the
        /// license, sets the logon info and adds the session. It returns true when a running
        /// session was found and was not rejected by the license check, a failure to add the
        /// session, or a dangling session. In every other path, including when no session is
        /// running, it returns false.
        /// </summary>
        private bool ISUserLoggedOn()
        {
            try
            {
                if (theSessionProxy.IsSessionRunning(LWSessionManagement.WorkStationID, ref theLWUser))
                {
                    // Taking the database and credentials from the running session means the user
                    // does not have to retype them.
                    DatabaseName = theLWUser.DatabaseName;
                    UserInitials = theLWUser.UserInitials;
                    UserPassword = theLWUser.Password;

                    // An existing connection string is kept; the session service is asked for one
                    // only when it is empty.
                    if (string.IsNullOrEmpty(LogonInfo.ConnectionString))
                    {
                        LogonInfo.ConnectionString = theSessionProxy.GetConnectionString(DatabaseName);
                    }
                    DataBaseProperties.DataBase = DatabaseName;
                    LogonInfo.SelectedLanguageID = theLWUser.LanguageID;

                    if (string.IsNullOrEmpty(strAuthenticationType))
                    {
                        strAuthenticationType = GetAuthenticationType();
                    }

                    // Only "AD" authentication needs an LDAP user ID, which is derived from the
                    // session's user initials.
                    if (strAuthenticationType == "AD")
                    {
                        theLWUser.LDAPUserID = GetLDAPUserIDFromUserInitial(UserInitials);
                    }

                    if (!CheckLicense(UserInitials, DatabaseName))
                    {
                        // Application.Exit closes the message loop asynchronously, so false is
                        // still returned to the caller.
                        Application.Exit();
                        return false;
                    }

                    // Must run after the license check and before IsUserValidated is read below.
                    SetLogonInfoPropertyValues(theLWUser);

                    // Timming the application for logger the application timming
                    SetTime();

                    if (LogonInfo.IsUserValidated)
                    {
                        // A failure to add the session is logged and returns false. Success goes
                        // on to the dangling-session check.
                        bool isSessionAdded = AddSession();

                        if (!isSessionAdded)
                        {
                            LWErrorHandler.LogErrorToDB("ErrorAddingSession", Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                Convert.ToString(Error.LOG_TYPE.DATABASE), Environment.UserName, DatabaseName, LWSessionManagement.WorkStationID, "6.4", "IsUserLoggedOn", "Method:");
                            return false;
                        }
                        else
                        {
                            if (Session != null)
                            {
                                // A dangling session is handled like a missing one: the logon form
                                // is shown modally, or the login button's handler is invoked. The
                                // method returns false in both cases.
                                if (Session.IsSessionDangling)
                                {
                                    if (HideLanguageListBox)
                                    {
                                        LanguageGroupBox.Visible = false;
                                        LanguageListBox.Visible = false;
                                    }

                                    if (LogonInfo.IsLogonForm)
                                    {
                                        this.TopMost = true;
                                        // ShowDialog blocks until the form closes. The method then
                                        // returns false regardless of the dialog result.
                                        this.ShowDialog();
                                        return false;
                                    }
                                    // The click handler is called directly with null EventArgs to
                                    // log on without user input.
                                    LoginButton_Click(this, null);
                                    this.TopMost = true;
                                    LWErrorHandler.LogErrorToDB("ErrorAddingSession: Dangling Session", Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                Convert.ToString(Error.LOG_TYPE.DATABASE), Environment.UserName, DatabaseName, LWSessionManagement.WorkStationID, "6.4", "IsUserLoggedOn", "Method:");
                                    return false;
                                }
                            }
                        }


                    }
                    else
                    {
                        // When the user is not validated, this branch only logs, and the method
                        // still returns true below.
                        LWErrorHandler.LogErrorToDB("IsUserLoggedOn: IsUserValidated: False" + LWSessionManagement.WorkStationID + ":" + theLWUser.UserInitials, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                    Convert.ToString(Error.LOG_TYPE.DATABASE), Environment.UserName, DatabaseName, LWSessionManagement.WorkStationID, "6.4", "IsUserLoggedOn", "Method:");
                    }
                    return true;
                }
                else
                {
                    // With no running session, the language controls are hidden when
                    // HideLanguageListBox is set. Logon then goes through the form or the login
                    // handler, and false is returned.
                    if (HideLanguageListBox)
                    {
                        LanguageGroupBox.Visible = false;
                        LanguageListBox.Visible = false;
                    }

                    if (LogonInfo.IsLogonForm)
                    {
                        this.TopMost = true;
                        this.ShowDialog();
                        return false;
                    }
                    LoginButton_Click(this, null);
                    this.TopMost = true;
                    return false;
                }
            }
            catch (FaultException<LWError> fex)
            {
                // Typed faults are logged without a retry and end in the final return false.
                var details = fex.Detail;

                if (details != null)
                {
                    LWErrorHandler.LogErrorToDB(details.ErrorMessage, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                                           Convert.ToString(Error.LOG_TYPE.DATABASE), details.ApplicationName, details.AssemblyName,
                                           details.AssemblyVersion, details.ClassName, "Method:" + details.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                }

            }
            catch (FaultException fex)
            {
                // After a successful reconnect the check is retried recursively and the retry's
                // result is returned.
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    return ISUserLoggedOn();
                }
                else
                {
                    Authentication.LogError(fex, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                        Convert.ToString(Error.LOG_TYPE.DATABASE), "LogonForm", "Method:ISUserLoggedOn, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException coFex)
            {
                // As with FaultException, a successful reconnect returns the result of a recursive
                // retry. Otherwise the error is logged and false is returned.
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    return ISUserLoggedOn();
                }
                else
                {
                    Authentication.LogError(coFex, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                        Convert.ToString(Error.LOG_TYPE.DATABASE), "LogonForm", "Method:ISUserLoggedOn, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException commEx)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    return ISUserLoggedOn();
                }
                else
                {
                    Authentication.LogError(commEx, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL),
                        Convert.ToString(Error.LOG_TYPE.DATABASE), "LogonForm", "Method:ISUserLoggedOn, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Convert.ToString(Error.SECURITY_LEVEL.CRITICAL) + " IsUserLoggedOn",
                                       Convert.ToString(Error.LOG_TYPE.DATABASE));
                return false;
            }
            return false;
        }

        /// <summary>
        /// Does nothing when no Session exists, so the global mouse and keyboard hooks stay
        /// attached in that case.
        /// </summary>
        public void DeleteSession(string ApplicationName)
        {
            if (Session != null)
            {
                Session.DeleteSession(ApplicationName);
                // Removing with new delegate instances works because delegates compare equal when
                // they have the same target and method. These therefore detach the handlers that
                // were attached earlier.
                HookManager.MouseClickExt -= new EventHandler<MouseEventExtArgs>(HookManager_MouseClickExt);
                HookManager.KeyPress -= new KeyPressEventHandler(HookManager_KeyPress);
            }
        }
    }
}
