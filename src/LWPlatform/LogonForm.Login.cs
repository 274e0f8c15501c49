/*
 * Drives the logon dialog: choosing a database loads its settings and may pre-fill the boxes for
 * single sign-on, choosing a language re-localizes the captions, and the OK button (or Enter in
 * the password box) validates the input, checks the license and authenticates through a WCF
 * authentication service. A successful logon copies the returned LWUser into the static LogonInfo,
 * reads timeout settings from SYSMGR, registers the database and language with the service, opens
 * a session and closes the dialog with OK. WCF failures on a service proxy go to
 * theConnectPlatformService for a reconnect, and if that succeeds the same method is run again
 * from the start. Several lookups query USERHEAD directly through Enterprise Library Database
 * objects and share the form-level strSQL field. Most methods log their own errors instead of
 * rethrowing, so callers learn of failure from return values or LogonInfo state.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.DirectoryServices;
using System.ServiceModel;

using PRILETOR.LWALSContract;
using PRILETOR.LWServiceDataContracts;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWPlatform
{
    public partial class LogonForm : Form
    {
        #region public methods

        /// <summary>
        /// Asks every running process with the given name in the caller's own Windows session to
        /// close, leaving processes in other sessions alone. Any error is logged to file and
        /// swallowed.
        /// </summary>
        public void DeleteProcess(string strProcessName)
        {
            try
            {
                Process[] processes = Process.GetProcessesByName(strProcessName);
                Process currentProcess = Process.GetCurrentProcess();
                uint currentSessionId;
                uint ProcessId = (uint)currentProcess.Id;

                // ProcessIdToSessionId maps the current process id to its session id. Filtering on
                // it keeps other logged-on users' copies of the program from being touched.
                ProcessIdToSessionId(ProcessId, out currentSessionId);

                // GetUpperBound(0) is the last index, so the loop covers every element; when no
                // process matches, the bound is -1 and the loop does not run.
                for (int i = 0; i <= processes.GetUpperBound(0); i++)
                {
                    if (processes[i].SessionId == currentSessionId && processes[i].HasExited == false)
                    {
                        // CloseMainWindow only posts a close message to the process's main window.
                        // Close then releases this Process object's handle, so a process that
                        // ignores the message keeps running.
                        processes[i].CloseMainWindow();
                        processes[i].Close();
                    }
                }
            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.LOW.ToString() + " KillProcess: " + strProcessName,
                                                                            Error.LOG_TYPE.SAMPLE_ERROR.ToString());
            }
        }

        /// <summary>
        /// Loads the shutdown, lock and activity timeouts for the logged-on database and multiplies
        /// each by 60. It needs LogonInfo.DatabaseName to be set, so it is called only after
        /// SetLogonInfoPropertyValues.
        /// </summary>
        private void SetTime()
        {
            Database db = null;
            string strSQL = "";
            try
            {
                if (!string.IsNullOrEmpty(LogonInfo.DatabaseName))
                {
                    db = LogonInfo.CreateDatabase();
                    if (db != null)
                    {
                        strSQL = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='SYSTEMSHUTDOWN'";
                        // ExecuteScalar returns null when no SYSMGR row matches, and
                        // Convert.ToInt32 turns null into 0. A non-numeric value throws and lands
                        // in the catch below.
                        ShutDownTime = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, strSQL));
                        // A stored value of 15 becomes 900 here, and that product is what
                        // LogonInfo receives.
                        ShutDownTime = ShutDownTime * 60;
                        LogonInfo.SystemShutDownTime = ShutDownTime;

                        // The three queries run in order, so if a later one fails, the values set
                        // by the earlier ones stay in place.
                        strSQL = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='SYSTEMTIMEOUT'";
                        LockTime = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, strSQL));
                        LockTime = LockTime * 60;
                        LogonInfo.SystemTimeOut = LockTime;

                        strSQL = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='ACTIVITYTIMEOUT'";
                        ActivityTimeOut = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, strSQL));
                        ActivityTimeOut = ActivityTimeOut * 60;
                    }
                }
            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.SYS_ERROR.ToString()); 
            }
        }

        /// <summary>
        /// Returns the seconds since the last keyboard or mouse input in this session, or 0 if the
        /// Win32 call fails or throws.
        /// </summary>
        private static int GetLastInputTime()
        {
            int idleTime = 0;
            try
            {
                LASTINPUTINFO lastInputInfo = new LASTINPUTINFO();
                // GetLastInputInfo requires cbSize to hold the structure's size before the call.
                lastInputInfo.cbSize = Marshal.SizeOf(lastInputInfo);
                lastInputInfo.dwTime = Environment.TickCount;

                int envTickCount = Environment.TickCount;

                if (GetLastInputInfo(ref lastInputInfo))
                {
                    int lastInputTick = lastInputInfo.dwTime;

                    // Both values are Environment.TickCount milliseconds. For example, a tick
                    // count of 125000 with the last input at 118500 gives 6500 ms.
                    idleTime = Math.Abs(envTickCount - lastInputTick);
                }

                // Integer division truncates, so 6500 ms is reported as 6 seconds and anything
                // under a second as 0.
                return (idleTime > 0) ? (idleTime / 1000) : idleTime;
            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.LOW.ToString() + " GetLastInput", Error.LOG_TYPE.SYS_ERROR.ToString());
                return idleTime;
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Picks the localization language from the language list and then reloads the dialog
        /// captions. Errors are logged and the captions keep their previous text.
        /// </summary>
        private void RefreshGUI()
        {

            try
            {
                if (LanguageListBox.Items.Count > 0)
                {
                    // When the list's SelectedValue is still a whole DataRowView row rather than a
                    // language id, language 1 is used instead of parsing it.
                    if (LanguageListBox.SelectedValue.ToString() == "System.Data.DataRowView")
                    {
                        Localize.LocalizeConn(1);
                    }
                    else
                    {
                        Localize.LocalizeConn(int.Parse(LanguageListBox.SelectedValue.ToString()));
                    }
                }
                else
                {
                    // An empty language list also falls back to language 1.
                    Localize.LocalizeConn(1);
                }

                // LocalizeConn has already been called by this point, so every caption below is
                // read after the language switch.
                Text = Localize.GetLocalText(0, "PRILETOR") + " - " + Localize.GetLocalText(0, "User Login");
                btnLoginButton.Text = Localize.GetLocalText(3, "OK");
                btnCancelButton.Text = Localize.GetLocalText(2, "Cancel");
                UserLabel.Text = Localize.GetLocalText(3267, "User");
                PasswordLabel.Text = Localize.GetLocalText(3948, "Password");
                LanguageGroupBox.Text = Localize.GetLocalText(9463, "Select Language");
                UserGroupBox.Text = Localize.GetLocalText(21, "Login");
                DatabaseGroupBox.Text = Localize.GetLocalText(372, "Available Database");

            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.LOW.ToString() + " RefreshGUI", Error.LOG_TYPE.SYS_ERROR.ToString()); 
            }
        }

        /// <summary>
        /// The OK handler: it resolves the user's initials, checks the license, validates the
        /// fields, authenticates, and on success opens a session and closes the dialog with
        /// DialogResult.OK.
        /// </summary>
        private void LoginButton_Click(object sender, EventArgs e)
        {
            string logonUserinitial = UserTextBox.Text.ToUpperInvariant().Trim();

            // The authentication type is fetched lazily here in case no database selection has set
            // it yet.
            if (string.IsNullOrEmpty(strAuthenticationType))
            {
                strAuthenticationType = GetAuthenticationType();
            }

            if (strAuthenticationType == "AD")
            {
                // For AD authentication the typed text is an LDAP user id, which is mapped to
                // USERHEAD initials for the license check. It falls back to the typed text when
                // there is no mapping.
                logonUserinitial = GetUserInitialFromLDAPUserID(UserTextBox.Text.ToUpperInvariant().Trim());
            }

            // A failed license check ends the whole process, not just the dialog. The check runs
            // before the field validation below.
            if (!CheckLicense(logonUserinitial, Convert.ToString(DataBaseListBox.SelectedItem)))
            {
                Application.Exit();
                Environment.Exit(0);
                return;
            }

            string strErr = "";

            // All missing fields are collected into one message. Trim means a password of only
            // spaces counts as empty, although the untrimmed text is what gets sent.
            if (UserTextBox.Text.Trim().Length <= 0)
                strErr = Localize.GetLocalText(0, "Enter User Name") + "\n\r";

            if (PasswordTextBox.Text.Trim().Length <= 0)
                strErr = strErr + Localize.GetLocalText(0, "Enter Password") + "\n\r";

            if (DataBaseListBox.SelectedItem == null)
                strErr = strErr + Localize.GetLocalText(0, "Select Database") + "\n\r";

            if (LanguageListBox.SelectedItem == null)
                strErr = strErr + Localize.GetLocalText(9463, "Select Language") + "\n\r";

            if (strErr.Trim().Length > 0)
            {
                MessageBox.Show(strErr, Localize.GetLocalText(0, "PRILETOR User Login"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                int i = 0;
                // Retries authentication only while the error message matches the text built from
                // the selected database name. Any other error, or success, leaves the loop after
                // the first pass.
                while (true)
                {
                    try
                    {
                        LogonInfo.SelectedLanguage = LanguageListBox.SelectedItem.ToString();
                        LogonInfo.SelectedLanguageID = int.Parse(LanguageListBox.SelectedValue.ToString());
                        theLWUser.UserInitials = UserTextBox.Text.ToUpperInvariant().Trim();
                        theLWUser.Password = PasswordTextBox.Text;
                        theLWUser.DatabaseName = Convert.ToString(DataBaseListBox.SelectedItem);
                        theLWUser.LanguageID = int.Parse(LanguageListBox.SelectedValue.ToString());

                        // The bool result is not used; success is read from
                        // LogonInfo.IsUserValidated after the loop, because AuthenticateUser sets
                        // that through SetLogonInfoPropertyValues.
                        AuthenticateUser(ref theLWUser, strAuthenticationType);

                        break;
                    }
                    catch (Exception ex1)
                    {
                        if (ex1.Message == "The requested database" + DataBaseListBox.SelectedItem.ToString() + "is not defined in configuration.")
                        {
                            i++;
                            // Trace: each matching failure increments i, and the 500th one makes i
                            // equal 500, so there are at most 500 attempts before the error is
                            // logged.
                            if (i < 500) continue;
                        }
                        LWErrorHandler.LogErrorToFile(ex1, Error.SECURITY_LEVEL.LOW.ToString() + " LoginBuggonClick1", Error.LOG_TYPE.SYS_ERROR.ToString());
                        break;
                    }
                }

                if (LogonInfo.IsUserValidated)
                {
                    // The database and language are sent to the service before the session is
                    // created. The session is built from LogonInfo.DatabaseName, which
                    // authentication has just set.
                    SetSelectedDatabaseAndLanguage();
                    // If another instance is already running, the dialog stays open with only the
                    // cursor reset, so the user can cancel.
                    if (!AddSession())
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    // Setting DialogResult closes the modal dialog with OK. Errors that were
                    // logged to file are then moved into the database, and the chosen language is
                    // applied.
                    this.DialogResult = DialogResult.OK;
                    LWErrorHandler.WriteErrorFromFileToDB(AppDomain.CurrentDomain.BaseDirectory);  
                    Localize.LocalizeConn(LogonInfo.SelectedLanguageID);
                }
                else if (LogonInfo.IsLogonForm == true)
                {
                    PasswordTextBox.Text = "";
                    PasswordTextBox.Focus();
                    MessageBox.Show(Localize.GetLocalText(0, "Invalid User Name or Password"), Localize.GetLocalText(371, "PRILETOR User Logon"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                }
            }
            catch (FaultException<LWError> fe)
            {
                // If the session proxy can be reconnected, the whole click is repeated from the
                // start, including the license check. Otherwise the service's error detail is
                // logged to the database.
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    LoginButton_Click(sender, e);
                }
                else
                {
                    LWError error = fe.Detail;
                    if (error != null)
                    {
                        LWErrorHandler.LogErrorToDB(error.ErrorMessage, Error.SECURITY_LEVEL.LOW.ToString() + "LoginBuggonClick2",
                            Error.LOG_TYPE.SYS_ERROR.ToString(), error.ApplicationName, error.AssemblyName, error.AssemblyVersion,
                            error.ClassName, "Method:" + error.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");                    
                    }
                }
            }
            catch (FaultException fex)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    LoginButton_Click(sender, e);
                }
                else
                {
                    Authentication.LogError(fex, Error.SECURITY_LEVEL.LOW.ToString(),
                        Error.LOG_TYPE.SYS_ERROR.ToString(), "LogonForm", "Method:LoginButton_Click, ServiceName:Session, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException cofe)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    LoginButton_Click(sender, e);
                }
                else
                {
                    Authentication.LogError(cofe, Error.SECURITY_LEVEL.LOW.ToString(),
                                        Error.LOG_TYPE.SYS_ERROR.ToString(), "LogonForm", "Method:LoginButton_Click, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException ce)
            {
                if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                {
                    LoginButton_Click(sender, e);
                }
                else
                {
                    Authentication.LogError(ce, Error.SECURITY_LEVEL.LOW.ToString(),
                                        Error.LOG_TYPE.SYS_ERROR.ToString(), "LogonForm", "Method:LoginButton_Click, ServiceName:Session, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString() + " LoginButtonClick3", Error.LOG_TYPE.SYS_ERROR.ToString());
                MessageBox.Show(ex.Message, Localize.GetLocalText(0, "PRILETOR User Login"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a UserValidation with the form's timeout and single-sign-on flags and validates
        /// theLWUser; the ref lets validation fill in the user's id, paths and other fields. Only
        /// on success are they copied into LogonInfo and true returned.
        /// </summary>
        private bool AuthenticateUser(ref LWUser theLWUser, string strAuthenticationType)
        {
            bool blnVal = false;
            LWError error;

            try
            {
                UserValidation UserValidation = new UserValidation();
                UserValidation.IsTimeOut = IsTimeOut;
                UserValidation.SingleSignOn = SingleSignOn;

                blnVal = UserValidation.AuthenticateUser(ref theLWUser, strAuthenticationType, 0);
                if (blnVal)
                {
                    // The order matters: SetLogonInfoPropertyValues sets LogonInfo.DatabaseName
                    // and the language id, which the next two calls read.
                    SetLogonInfoPropertyValues(theLWUser);
                    Localize.LocalizeConn(LogonInfo.SelectedLanguageID);
                    SetTime();
                    return true;
                }
            }
            catch (FaultException<LWError> fe)
            {
                // When the authentication proxy can be reconnected, validation is run again with
                // the same arguments. Otherwise the fault detail is logged to the database.
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    AuthenticateUser(ref theLWUser, strAuthenticationType);
                }
                else
                {
                    error = fe.Detail;
                    if (error != null)
                    {
                        LWErrorHandler.LogErrorToDB(error.ErrorMessage, Error.SECURITY_LEVEL.LOW.ToString(),
                            Error.LOG_TYPE.SYS_ERROR.ToString(), error.ApplicationName, error.AssemblyName, error.AssemblyVersion,
                            error.ClassName, "Method:" + error.MethodName+", ServiceName:Authentication, ExceptionType:FaultException<LWError>");                    
                    }                    
                }
            }
            catch (FaultException)
            {
                // A plain FaultException is not logged when the reconnect fails.
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    AuthenticateUser(ref theLWUser, strAuthenticationType);
                }
            }
            catch (CommunicationObjectFaultedException cofe)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    AuthenticateUser(ref theLWUser, strAuthenticationType);
                }
                else
                {
                    Authentication.LogError(cofe, Error.SECURITY_LEVEL.LOW.ToString(),
                                        Error.LOG_TYPE.SYS_ERROR.ToString(), "LogonForm", "Method:AuthenticateUser, ServiceName:Authentication, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException ce)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    AuthenticateUser(ref theLWUser, strAuthenticationType);
                }
                else
                {
                    Authentication.LogError(ce, Error.SECURITY_LEVEL.LOW.ToString(),
                                        Error.LOG_TYPE.SYS_ERROR.ToString(), "LogonForm", "Method:AuthenticateUser, ServiceName:Authentication, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.SYS_ERROR.ToString());
            }

            return false;
        }

        /// <summary>
        /// Copies the validated user into the static LogonInfo. Any exception is rethrown to
        /// AuthenticateUser, so a partial copy can remain in LogonInfo.
        /// </summary>
        private void SetLogonInfoPropertyValues(LWUser theLWUser)
        {
            try
            {
                LogonInfo.UserID = theLWUser.UserID;
                LogonInfo.IsUserValidated = theLWUser.IsUserValidated;
                LogonInfo.UserInitials = theLWUser.UserInitials;
                // UserInitials is assigned before the path calls below because SetpathByID
                // substitutes %INITIALS% from LogonInfo.UserInitials.
                LogonInfo.Password = theLWUser.Password;
                LogonInfo.DatabaseType = theLWUser.DatabaseType.ToString();
                LogonInfo.DatabaseName = theLWUser.DatabaseName;
                LogonInfo.UniqueUserPathByID = theLWUser.UniqueUserPathByID;
                LogonInfo.UniqueTempPathByID = theLWUser.UniqueTempPathByID;
                LogonInfo.DataPath = theLWUser.DataPath;
                LogonInfo.ExePath = theLWUser.ExePath;
                LogonInfo.TempPath = SetpathByID(theLWUser.UniqueTempPathByID, theLWUser.TempPath);
                LogonInfo.UserPath = SetpathByID(theLWUser.UniqueUserPathByID, theLWUser.UserPath);
                LogonInfo.SQCPath = theLWUser.SQCPath;
                LogonInfo.UserName = theLWUser.UserName;
                LogonInfo.SysMgrPassword = theLWUser.SysmgrPassword;
                // The e-mail lookup receives the DatabaseName that was just stored above.
                LogonInfo.UserEmailAddress = GetUserEmailAddress(theLWUser.UserID, LogonInfo.DatabaseName);
                LogonInfo.LDAPUserID = theLWUser.LDAPUserID;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Expands a configured folder path. A value of exactly %TEMP% or %APPDATA% (in any case)
        /// becomes a fixed application subfolder and ignores the unique-path mode. Any other value
        /// has its placeholders substituted and a per-mode subfolder appended.
        /// </summary>
        private string SetpathByID(int UniquePathByID, string Path)
        {
            #region MyRegion
            // A null Path throws NullReferenceException here, which reaches
            // SetLogonInfoPropertyValues and is rethrown.
            if (Path.ToUpperInvariant().Equals("%TEMP%"))
            {
                Path = System.IO.Path.GetTempPath() + "PRILETOR" + "\\";
                return Path;
            }
            else if (Path.ToUpperInvariant().Equals("%APPDATA%"))
            {
                Path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "PRILETOR" + "\\";
                return Path;
            }

            // Unlike the checks above, Replace is case-sensitive, so only the upper-case
            // placeholders are substituted.
            Path = Path.Replace("%COMPUTERNAME%", Environment.MachineName.ToString());
            Path = Path.Replace("%INITIALS%", LogonInfo.UserInitials);

            // Example: "C:\Data\%INITIALS%" with initials ABC, mode 3 and machine PC01 gives
            // "C:\Data\ABC\PC01", with no trailing backslash. Unknown modes return the substituted
            // path unchanged.
            switch (UniquePathByID)
            {
                case 0:     // None Unique
                    return Path;

                case 1:     // By Domain Login ID
                    return Path + @"\" + Environment.UserName.ToString();

                case 2:     // By LIMS User ID
                    return Path + @"\" + LogonInfo.UserInitials;

                case 3:     // By Windows PC Name
                    return Path + @"\" + Environment.MachineName.ToString();

                default:
                    return Path;
            }
            #endregion
        }

        /// <summary>
        /// Returns the upper-cased initials of an active USERHEAD user whose ENCRYPT_PWD equals the
        /// given value. It returns an empty string when there is no match or when an error is
        /// logged.
        /// </summary>
        private string GetUserFromPassword(string LogonPassword)
        {
            string LogonUserName = string.Empty;
            try
            {
                Database db = LogonInfo.CreateDatabase(LogonInfo.ConnectionString);
                // This writes the form-level strSQL field rather than a local variable. Single
                // quotes are doubled so the value stays inside the SQL string literal.
                strSQL = "SELECT UPPER(INITIALS) FROM USERHEAD WHERE ENCRYPT_PWD = '" + LogonPassword.Trim().Replace("'", "''") + "' AND CURRENT_STATE = 'ACTIVE'";
                object val = db.ExecuteScalar(CommandType.Text, strSQL);
                // A missing row gives null and a NULL column gives DBNull; both leave the empty
                // result.
                if (val != DBNull.Value && val != null)
                    LogonUserName = Convert.ToString(val);
            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.SAMPLE_ERROR.ToString());    
            }

            return LogonUserName;
        }

        /// <summary>
        /// Maps an LDAP user id to USERHEAD initials. If the LDAPUSERID column is absent, no active
        /// user matches, or an error is logged, it returns the id it was given.
        /// </summary>
        private string GetUserInitialFromLDAPUserID(string LDAPUserID)
        {
            string userInitial = LDAPUserID;
            bool ldapUserIDExists = false;
            try
            {
                Database db = LogonInfo.CreateDatabase(LogonInfo.ConnectionString);

                // WHERE 1<>1 returns no rows but still returns the table's columns, which are used
                // only to test whether LDAPUSERID exists in this database.
                strSQL = "SELECT * FROM USERHEAD WHERE 1<>1";
                DataSet ds = db.ExecuteDataSet(CommandType.Text, strSQL);

                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Columns.Contains("LDAPUSERID"))
                {
                    ldapUserIDExists = true;
                }

                if (ldapUserIDExists)
                {
                    // Both sides are upper-cased, so the match ignores case. If several active
                    // users share the id, ExecuteScalar takes the first row the database returns.
                    strSQL = "SELECT UPPER(INITIALS) FROM USERHEAD WHERE UPPER(LDAPUSERID) = '" + LDAPUserID.ToUpperInvariant().Trim().Replace("'", "''") + "' AND CURRENT_STATE = 'ACTIVE'";
                    object val = db.ExecuteScalar(CommandType.Text, strSQL);

                    if (val != DBNull.Value && val != null)
                        userInitial = Convert.ToString(val);
                }
            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.SAMPLE_ERROR.ToString());
            }

            return userInitial;
        }

        /// <summary>
        /// The reverse of GetUserInitialFromLDAPUserID: it maps initials to an upper-cased LDAP id
        /// with the same column probe and the same fall-back to the input.
        /// </summary>
        private string GetLDAPUserIDFromUserInitial(string userInitial)
        {
            string ldapUserID = userInitial;
            bool ldapUserIDExists = false;
            try
            {
                Database db = LogonInfo.CreateDatabase(LogonInfo.ConnectionString);
                
                strSQL="SELECT * FROM USERHEAD WHERE 1<>1";
                DataSet ds = db.ExecuteDataSet(CommandType.Text, strSQL);
               
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Columns.Contains("LDAPUSERID"))
                {
                    ldapUserIDExists = true;
                }
                
                if (ldapUserIDExists)
                {
                    strSQL = "SELECT UPPER(LDAPUSERID) FROM USERHEAD WHERE UPPER(INITIALS) = '" + userInitial.ToUpperInvariant().Trim().Replace("'", "''") + "' AND CURRENT_STATE = 'ACTIVE'";
                    object val = db.ExecuteScalar(CommandType.Text, strSQL);

                    if (val != DBNull.Value && val != null)
                        ldapUserID = Convert.ToString(val);
                }
            }
            catch(Exception e)
            {
                LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.SAMPLE_ERROR.ToString());
            }

            return ldapUserID;
        }

        /// <summary>
        /// Returns true when an active USERHEAD row matches both the initials and the password,
        /// compared in upper case on both sides so case does not matter. Errors are logged and give
        /// false.
        /// </summary>
        private bool IsUserExistInUSERHEAD(string LogonUserName, string LogonPassword)
        {
            Database db = null;
            string strSQL = string.Empty;

            try
            {
                // The ? markers are positional, so the two parameters must be added in this order.
                // Their names are left empty, and only their position binds them.
                strSQL = "SELECT UNUMBER FROM USERHEAD WHERE UPPER(INITIALS)= ? AND UPPER(PASSWORD) = ? AND CURRENT_STATE='ACTIVE'";
                db = LogonInfo.CreateDatabase(LogonInfo.ConnectionString);
                DbCommand cmd = db.DbProviderFactory.CreateCommand();
                cmd = db.GetSqlStringCommand(strSQL);

                cmd.CommandType = CommandType.Text;
                cmd.Connection = db.CreateConnection();

                DbParameter param1 = cmd.CreateParameter();
                param1.ParameterName = "";
                param1.Value = LogonUserName.ToUpper();
                cmd.Parameters.Add(param1);

                DbParameter param2 = cmd.CreateParameter();
                param2.ParameterName = "";
                param2.Value = LogonPassword.ToUpper();
                cmd.Parameters.Add(param2);

                object val = db.ExecuteScalar(cmd);
                if (val != null && val != DBNull.Value)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.LOW.ToString() + " IsUserinUserHead", Error.LOG_TYPE.SYS_ERROR.ToString());
                return false;
            }

            return false;
        }

        /// <summary>
        /// Sets up session management unless the running executable is LSESSION6.EXE, which always
        /// gets true. It returns false only when another instance is already running.
        /// </summary>
        private bool AddSession()
        {
            if (!LWSessionManagement.ApplicationName.Trim().ToUpperInvariant().Equals("LSESSION6.EXE"))
            {
                CreateSessionObject();

                if (Session.IsInstanceAlreadyRunning)
                {
                    MessageBox.Show(Localize.GetLocalText(0, "One instance of application is already running"), Localize.GetLocalText(0, "Session Management"));
                    return false;
                }

                // A session reported as dangling is replaced by building a new session object once
                // more.
                if (Session.IsSessionDangling)
                    CreateSessionObject();
            }

            return true;
        }

        private void CreateSessionObject()
        {
            Session = new LWSessionManagement(LogonInfo.DatabaseName);
        }

        /// <summary>
        /// Tells the authentication service which database and language the Windows user chose.
        /// Failures are logged and never stop the logon.
        /// </summary>
        private void SetSelectedDatabaseAndLanguage() 
        {
            try
            {
                theAuthenticationProxy.SetSelectedDatabaseAndLanguage(Environment.UserName, LogonInfo.DatabaseName, LogonInfo.SelectedLanguageID);
            }
            catch (FaultException<LWError> fe)
            {
                LWError error = fe.Detail;
                if (error != null)
                {
                    LWErrorHandler.LogErrorToDB(error.ErrorMessage, Error.SECURITY_LEVEL.LOW.ToString(),
                        Error.LOG_TYPE.SYS_ERROR.ToString(), error.ApplicationName, error.AssemblyName, error.AssemblyVersion,
                        error.ClassName, "Method:" + error.MethodName + ", ServiceName:Authentication, ExceptionType:FaultException<LWError>");                    
                }
            }
            catch (FaultException fex)
            {
                // After a successful reconnect the call is repeated. Otherwise the error is
                // logged.
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    SetSelectedDatabaseAndLanguage();
                }
                else
                {
                    Authentication.LogError(fex, Error.SECURITY_LEVEL.LOW.ToString(),
                                            Error.LOG_TYPE.SYS_ERROR.ToString(), "LogonForm", "Method:SetSelectedDatabaseAndLanguage, ServiceName:Authentication, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException cofe)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    SetSelectedDatabaseAndLanguage();
                }
                else
                {
                    Authentication.LogError(cofe, Error.SECURITY_LEVEL.LOW.ToString(),
                                        Error.LOG_TYPE.SYS_ERROR.ToString(), "LogonForm", "Method:SetSelectedDatabaseAndLanguage, ServiceName:Authentication, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException ce)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    SetSelectedDatabaseAndLanguage();
                }
                else
                {
                    Authentication.LogError(ce, Error.SECURITY_LEVEL.LOW.ToString(),
                                        Error.LOG_TYPE.SYS_ERROR.ToString(), "LogonForm", "Method:SetSelectedDatabaseAndLanguage, ServiceName:Authentication, ExceptionType:CommunicationException");
                }
            }
            catch(Exception e)
            {
                LWErrorHandler.LogErrorToFile(e, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.SYS_ERROR.ToString());
            }  
        }

        /// <summary>
        /// With no child programs started from the desktop, only the logon state is cleared.
        /// Otherwise the session is deleted and the application is asked to exit. In both cases the
        /// dialog closes with Cancel.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (LogonInfo.TotalChildRunningFromLWDesktop == 0)
            {
                LogonInfo.IsUserValidated = false;
                LogonInfo.SelectedLanguage = "";
                LogonInfo.SelectedLanguageID = 0;
            }
            else
            {
                DeleteSession();
                Application.Exit();
            }

            DialogResult = DialogResult.Cancel;
        }

        private void PasswordTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys.Enter is character 13, so pressing Enter in the password box acts like the OK
            // button. Handled stops the key from being processed further.
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Enter)
            {
                LoginButton_Click(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// RefreshGUI catches its own exceptions, so the default cursor is always restored.
        /// </summary>
        private void LanguageListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            RefreshGUI();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// On each database change, the user and password boxes are cleared and made editable. The
        /// database's settings are loaded, and for non-local authentication types the boxes may be
        /// pre-filled and locked for single sign-on. The user's last language is then restored.
        /// </summary>
        private void DataBaseListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UserTextBox.ReadOnly = false;
            PasswordTextBox.ReadOnly = false;
            UserTextBox.Text = "";
            PasswordTextBox.Text = "";

            Cursor = Cursors.WaitCursor;
            string DatabaseName = "";
            object objValue = null;
            try
            {
                if (DataBaseListBox.SelectedItem != null)
                {
                    DatabaseName = DataBaseListBox.SelectedItem.ToString();
                    DatabaseName = DatabaseName.Trim();

                    // This must come first: the authentication type read next, and the workstation
                    // and registry objects checked below, depend on the settings loaded for this
                    // Windows user and database.
                    InitializeSyscfgValues(Environment.UserName, DatabaseName);

                    strAuthenticationType = GetAuthenticationType();
                    if (strAuthenticationType != "PRILETOR")
                    {
                        // A workstation exception for this same database with the single-sign-on
                        // code overrides the registry setting.
                        if (theLWWorkstationException != null &&
                             theLWWorkstationException.DatabaseName.Equals(DatabaseName) &&
                             theLWWorkstationException.WSExceptionCode.Equals("AUTHENTICATIONSINGLESIGNON"))
                        {
                            objValue = theLWWorkstationException.WSRegistryValue;
                        }

                        if (objValue == null)
                        {
                            if (theLWRegistry != null )
                            {
                                objValue = theLWRegistry.AuthenticationSingleSignOn;
                            }
                            
                            // The registry value goes through Convert.ToBoolean(string), which
                            // accepts only "True" or "False" in any case. Any other text throws
                            // FormatException and reaches the general catch below.
                            bSingleSignOn = objValue != null && Convert.ToBoolean(objValue.ToString());
                        }
                        else if (objValue.ToString() == "1")
                        {
                            bSingleSignOn = true;
                        }
                        else
                        {
                            bSingleSignOn = false;
                        }

                        // When neither source supplies a value, the boxes stay editable as they
                        // were reset at the top.
                        if (objValue != null)
                        {
                            if (bSingleSignOn)
                            {
                                theLWUser.UserInitials = System.Environment.UserName;
                                theLWUser.LDAPUserID = System.Environment.UserName;
                                theLWUser.DatabaseName = DatabaseName;
                                // The Windows account name is sent as both initials and LDAP id,
                                // and the service checks it without a password. On success the
                                // boxes are locked with the real user name and a placeholder
                                // password.
                                if (theAuthenticationProxy.AuthenticateDomainUserWithoutPassword(ref theLWUser))
                                {
                                    UserTextBox.Text = Environment.UserName.Trim();
                                    PasswordTextBox.Text = "XXXXXXXX";
                                    UserTextBox.ReadOnly = true;
                                    PasswordTextBox.ReadOnly = true;
                                }
                            }
                            else
                            {
                                UserTextBox.ReadOnly = false;
                                PasswordTextBox.ReadOnly = false;
                            }                            
                        }
                    }
                    GetLastSelectedLanguage();
                }
            }
            catch (FaultException<LWError> fe)
            {
                // After a successful reconnect the whole handler runs again for the same
                // selection, which clears the boxes again first.
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    DataBaseListBox_SelectedIndexChanged(sender, e);
                }
                else
                {
                    LWError error = fe.Detail;
                    if (error != null)
                    {
                        LWErrorHandler.LogErrorToDB(error.ErrorMessage, Error.SECURITY_LEVEL.LOW.ToString(),
                            Error.LOG_TYPE.SYS_ERROR.ToString(), error.ApplicationName, error.AssemblyName, error.AssemblyVersion,
                            error.ClassName, "Method:" + error.MethodName + ", ServiceName:Authentication, ExceptionType:FaultException<LWError>");                    
                    }
                }
            }
            catch (FaultException fex)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    DataBaseListBox_SelectedIndexChanged(sender, e);
                }
                else
                {
                    Authentication.LogError(fex, Error.SECURITY_LEVEL.LOW.ToString(),
                        Error.LOG_TYPE.SYS_ERROR.ToString(), "LogonForm", "Method:DataBaseListBox_SelectedIndexChanged, ServiceName:Authentication, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException cofe)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    DataBaseListBox_SelectedIndexChanged(sender, e);
                }
                else
                {
                    Authentication.LogError(cofe, Error.SECURITY_LEVEL.LOW.ToString(),
                                        Error.LOG_TYPE.SYS_ERROR.ToString(), "LogonForm", "Method:DataBaseListBox_SelectedIndexChanged, ServiceName:Authentication, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException ce)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    DataBaseListBox_SelectedIndexChanged(sender, e);
                }
                else
                {
                    Authentication.LogError(ce, Error.SECURITY_LEVEL.LOW.ToString(),
                                        Error.LOG_TYPE.SYS_ERROR.ToString(), "LogonForm", "Method:DataBaseListBox_SelectedIndexChanged, ServiceName:Authentication, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged as a user error with the assembly and method names,
                // and a no-databases message is shown. The cursor is still reset after the catch.
                LWErrorHandler.LogErrorToFile(Localize.GetLocalText(13055, "No Priletor databases available for user.") + " " + Localize.GetLocalText(0, "Exception") + ":" + ex.Message, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.USER_ERROR.ToString(),
                    Assembly.GetExecutingAssembly().GetName().Name, Assembly.GetExecutingAssembly().GetName().Name,
                    Assembly.GetEntryAssembly().GetName().Version.ToString(), GetType().Name, MethodBase.GetCurrentMethod().Name);
                MessageBox.Show(Localize.GetLocalText(13055, "No Priletor databases available for user."), Localize.GetLocalText(9391, "PRILETOR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Selects the whole text when a text box gains focus. A sender that is not a TextBox fails
        /// the cast, and the error is logged.
        /// </summary>
        private void TextBox_Enter(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;
                txt.SelectAll();
            }
            catch (Exception e1)
            {
                LWErrorHandler.LogErrorToFile(e1, Error.SECURITY_LEVEL.INFORMATION.ToString(), Error.LOG_TYPE.SAMPLE_ERROR.ToString());
            }
        }

        #endregion
    }
}
