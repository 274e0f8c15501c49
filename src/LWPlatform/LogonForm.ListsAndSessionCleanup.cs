/*
 * Manages the logon form's service proxies, list boxes and session teardown. The database and
 * language list boxes are filled from the authentication proxy, and the user's last saved database
 * is then restored. On exit, processes recorded for this workstation are killed, and the session
 * and site-session records are deleted through the session and license proxies. The three proxy
 * fields and the static LogonInfo values are shared by every method here, so the order of calls
 * matters: lists are filled before selections are restored, and CleanUpClient may null the license
 * proxy that DeleteSession later reconnects. Most service calls follow one pattern: on a fault or
 * communication error, theConnectPlatformService is asked to reconnect, the call is retried when
 * it reports success, and otherwise the error is logged. The Windows-session methods check Active
 * Directory group membership for the current user and return the single sign-on setting for the
 * chosen database.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Text;
using System.Data;
using System.DirectoryServices;
using System.Security.Cryptography;
using System.Collections.Generic;

using PRILETOR.LWServiceDataContracts;


using System.ServiceModel;
using System.ServiceModel.Channels;


namespace LWPlatform
{
    public partial class LogonForm : Form
    {

        #region CleanupClient

        /// <summary>
        /// Disposes the authentication, session and license proxies in that order. Each proxy has
        /// its own try block, so an exception while closing one is logged and the next one is still
        /// disposed. Errors are only logged and never rethrown, so callers cannot tell whether
        /// cleanup succeeded.
        /// </summary>
        private void CleanUpClient()
        {
            try
            {
                // A faulted channel is skipped, because disposing a WCF client calls Close, which
                // throws on a faulted channel. A skipped proxy keeps its non-null reference.
                if (theAuthenticationProxy != null && ((IClientChannel)theAuthenticationProxy).State != CommunicationState.Faulted)
                {
                    ((IDisposable)theAuthenticationProxy).Dispose();
                    // Clearing the field makes a second CleanUpClient call do nothing for this
                    // proxy.
                    theAuthenticationProxy = null;
                }
            }
            catch (FaultException<LWError> lwFaultException)
            {
                // The generic FaultException<LWError> catch must come before FaultException, and
                // CommunicationObjectFaultedException before CommunicationException, because each
                // later type is a base of the earlier one.
                LWError lwDetail = lwFaultException.Detail;
                // A fault without detail is swallowed without logging.
                if (lwDetail != null)
                {
                    // The log entry is built from the server-side detail (application, assembly,
                    // class and method names), not from the local stack, and the service name is
                    // added to the method text.
                    LWErrorHandler.LogErrorToDB(lwDetail.ErrorMessage, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                                                Error.LOG_TYPE.SYSTEM.ToString(),
                                                lwDetail.ApplicationName, lwDetail.AssemblyName, lwDetail.AssemblyVersion,
                                                lwDetail.ClassName, "Method:" + lwDetail.MethodName + ", ServiceName:Authentication, ExceptionType:FaultException<LWError>");
                }

            }
            catch (FaultException exf)
            {
                // Plain faults without LWError detail go through Authentication.LogError, tagged
                // with this form and the service name.
                Authentication.LogError(exf, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                        Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:CleanUpClient, ServiceName:Authentication, ExceptionType:FaultException");
            }
            catch (CommunicationObjectFaultedException comObj)
            {
                Authentication.LogError(comObj, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                    Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:CleanUpClient, ServiceName:Authentication, ExceptionType:CommunicationObjectFaultedException");
            }
            catch (CommunicationException comException)
            {
                Authentication.LogError(comException, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                    Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:CleanUpClient, ServiceName:Authentication, ExceptionType:CommunicationException");
            }
            catch (Exception ex)
            {
                // Any other exception is logged to the database, with the method tag appended to
                // the severity string.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.NONCRITICAL.ToString() + " CleanUpClient", Error.LOG_TYPE.SYSTEM.ToString());
            }

            // Same disposal and logging pattern as above, applied to the session proxy.
            try
            {
                if (theSessionProxy != null && ((IClientChannel)theSessionProxy).State != CommunicationState.Faulted)
                {
                    ((IDisposable)theSessionProxy).Dispose();
                    theSessionProxy = null;
                }
            }
            catch (FaultException<LWError> lwFaultException)
            {
                LWError lwDetail = lwFaultException.Detail;
                if (lwDetail != null)
                {
                    LWErrorHandler.LogErrorToDB(lwDetail.ErrorMessage, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                                                Error.LOG_TYPE.SYSTEM.ToString(),
                                                lwDetail.ApplicationName, lwDetail.AssemblyName, lwDetail.AssemblyVersion,
                                                lwDetail.ClassName, "Method:" + lwDetail.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                }
            }
            catch (FaultException exf)
            {
                Authentication.LogError(exf, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                        Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:CleanUpClient, ServiceName:Session, ExceptionType:FaultException");
            }
            catch (CommunicationObjectFaultedException comObj)
            {
                Authentication.LogError(comObj, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                    Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:CleanUpClient, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
            }
            catch (CommunicationException comException)
            {
                Authentication.LogError(comException, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                    Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:CleanUpClient, ServiceName:Session, ExceptionType:CommunicationException");
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.NONCRITICAL.ToString() + " Cleeanupclient2", Error.LOG_TYPE.SYSTEM.ToString());
            }

            // Same disposal and logging pattern, applied to the license proxy.
            try
            {
                if (theLicenseProxy != null && ((IClientChannel)theLicenseProxy).State != CommunicationState.Faulted)
                {
                    ((IDisposable)theLicenseProxy).Dispose();
                    // A null license proxy is what DeleteSession checks to decide whether to open
                    // a new license connection.
                    theLicenseProxy = null;
                }
            }
            catch (FaultException<LWError> lwFaultException)
            {
                LWError lwDetail = lwFaultException.Detail;
                if (lwDetail != null)
                {
                    LWErrorHandler.LogErrorToDB(lwDetail.ErrorMessage, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                                                Error.LOG_TYPE.SYSTEM.ToString(),
                                                lwDetail.ApplicationName, lwDetail.AssemblyName, lwDetail.AssemblyVersion,
                                                lwDetail.ClassName, "Method:" + lwDetail.MethodName + ", ServiceName:License, ExceptionType:FaultException<LWError>");
                }
            }
            catch (FaultException exf)
            {
                Authentication.LogError(exf, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                        Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:CleanUpClient, ServiceName:License, ExceptionType:FaultException");
            }
            catch (CommunicationObjectFaultedException comObj)
            {
                Authentication.LogError(comObj, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                    Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:CleanUpClient, ServiceName:License, ExceptionType:CommunicationObjectFaultedException");
            }
            catch (CommunicationException comException)
            {
                Authentication.LogError(comException, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                    Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:CleanUpClient, ServiceName:License, ExceptionType:CommunicationException");
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.NONCRITICAL.ToString() + " ClieanUpClient3", Error.LOG_TYPE.SYSTEM.ToString());
            }
        }

        #endregion
        

        #region FillDatabaseListBox

        //fill database names to databaselist
        private void FillDatabaseList()
        {
            try
            {
                // The list is requested for the current Windows user name.
                string[] sDatabaseNames = theAuthenticationProxy.GetDatabaseListForUser(Environment.UserName);
                
                // if scheme_user not exist, there is no collection to fill
                // no need to fill anything. remove the database related code. 
                // Else fill the value

                if (sDatabaseNames.Length != 0)
                {
                    // only one scheme available, no nned toshow the database listbox
                    if (sDatabaseNames.Length == 1)
                    {
                        // With exactly one database, the name is added and selected, and both the
                        // list box and its group box are hidden, so the user is never asked to
                        // choose.
                        DataBaseListBox.Items.Add(sDatabaseNames[0]);
                        DataBaseListBox.SelectedItem = sDatabaseNames[0];
                        DataBaseListBox.Visible = false;
                        DatabaseGroupBox.Visible = false;

                        // HideDatabaseListBox records for the rest of the form that the database
                        // choice is implicit.
                        HideDatabaseListBox = true;
                        // This return is inside the try, so the GetLastSelectedDatabaseName call
                        // at the end of the method is skipped and the single database stays
                        // selected. When two or more databases are returned they are added without
                        // a selection, and the saved choice is applied afterwards. An empty array
                        // adds nothing.
                        return;
                    }

                    // else add the databases to list box
                    DataBaseListBox.Items.AddRange(sDatabaseNames);
                }
            }
            catch (FaultException<LWError> lwFaultException)
            {
                // If the service reports a successful reconnect, the whole method runs again from
                // the start. Because the failing call is the first statement, no items were added
                // before the retry.
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    // After a successful retry, the last-selected lookup runs twice: once inside
                    // the retried call and once after this catch returns.
                    FillDatabaseList();
                }
                else
                {
                    // When reconnecting fails, only a fault that carries detail is logged.
                    LWError lwDetail = lwFaultException.Detail;
                    if (lwDetail != null)
                    {
                        LWErrorHandler.LogErrorToDB(lwDetail.ErrorMessage, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                                                    Error.LOG_TYPE.SYSTEM.ToString(),
                                                    lwDetail.ApplicationName, lwDetail.AssemblyName, lwDetail.AssemblyVersion,
                                                    lwDetail.ClassName, "Method:" + lwDetail.MethodName + ", ServiceName:Authentication, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException exf)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    FillDatabaseList();
                }
                else
                {
                    Authentication.LogError(exf, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                        Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:FillDatabaseList, ServiceName:Authentication, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException comObj)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    FillDatabaseList();
                }
                else
                {
                    Authentication.LogError(comObj, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                        Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:FillDatabaseList, ServiceName:Authentication, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException comException)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    FillDatabaseList();
                }
                else
                {
                    Authentication.LogError(comException, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                        Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:FillDatabaseList, ServiceName:Authentication, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                // Unlike CleanUpClient, unexpected errors here go to the file log. The method then
                // still continues to the last-selected lookup.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.NONCRITICAL.ToString() + " FillDatabaseList", Error.LOG_TYPE.SYSTEM.ToString());
            }

            // select the previously selected database

            GetLastSelectedDatabaseName();
        }
        /// <summary>
        /// Set the Last Selected Database
        /// </summary>
        private void GetLastSelectedDatabaseName()
        {
            // The name stays empty if the service call throws before assigning it.
            string lastDB = string.Empty;
            try
            {
                // Returns the database this Windows user last chose, as stored by the
                // authentication service.
                lastDB = theAuthenticationProxy.GetLastSelectedDatabaseName(Environment.UserName);

                // On the logon form the saved name selects a list entry. Otherwise there is no
                // list to use, so the name is copied straight into LogonInfo.DatabaseName.
                if (LogonInfo.IsLogonForm)
                {
                    // The list is scanned from the top and the first entry matching the saved name
                    // is selected.
                    for (int i = 0; i < DataBaseListBox.Items.Count; ++i)
                    {
                        // The comparison uses ToUpper on both sides, so a saved "sales" selects a
                        // list entry "SALES". A null name or no match leaves the current selection
                        // unchanged.
                        if (lastDB != null && DataBaseListBox.Items[i].ToString().ToUpper() == lastDB.ToUpper())
                        {
                            DataBaseListBox.SelectedIndex = i;
                            break;
                        }
                    }
                }
                else
                {
                    // A null result keeps whatever database name LogonInfo already holds.
                    if (lastDB != null)
                        LogonInfo.DatabaseName = lastDB;
                }
            }
            catch (FaultException<LWError> lwFaultException)
            {
                // On a successful reconnect the lookup is repeated recursively. Otherwise the
                // fault detail is logged.
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    GetLastSelectedDatabaseName();
                }
                else
                {
                    LWError lwDetail = lwFaultException.Detail;
                    if (lwDetail != null)
                    {
                        LWErrorHandler.LogErrorToDB(lwDetail.ErrorMessage, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                                                    Error.LOG_TYPE.SYSTEM.ToString(),
                                                    lwDetail.ApplicationName, lwDetail.AssemblyName, lwDetail.AssemblyVersion,
                                                    lwDetail.ClassName, "Method:" + lwDetail.MethodName + ", ServiceName:Authentication, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException exf)
            {

                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    GetLastSelectedDatabaseName();
                }
                else
                {
                    Authentication.LogError(exf, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                        Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:GetLastSelectedDatabaseName, ServiceName:Authentication, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException comObj)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    GetLastSelectedDatabaseName();
                }
                else
                {
                    Authentication.LogError(comObj, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                        Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:GetLastSelectedDatabaseName, ServiceName:Authentication, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException comException)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    GetLastSelectedDatabaseName();
                }
                else
                {
                    Authentication.LogError(comException, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                    Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:GetLastSelectedDatabaseName, ServiceName:Authentication, ExceptionType:CommunicationException");
                }

            }
            catch (Exception ex)
            {
                // Unexpected errors are written to the file log and leave the selection unchanged.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.NONCRITICAL.ToString() + " GetLastDB", Error.LOG_TYPE.SYSTEM.ToString());
            }

        }        

        #endregion

        #region FillLanguageListBox

        //fill language names to LanguageListBox
        private void FillLanguageList()
        {
            // Builds a two-column table (LANGNAME for display, LANGID as the value) as the list
            // box's data source.
            DataTable dataTable = new DataTable();
            DataColumn dataColumn = null;

            try
            {
                dataColumn = new DataColumn("LANGNAME");
                dataTable.Columns.Add(dataColumn);
                dataColumn = new DataColumn("LANGID");
                dataTable.Columns.Add(dataColumn);

                // Get the Language Data from the service
                List<LWLanguage> lwLanguageList = new List<LWLanguage>();
                // Service results are copied into a local list before rows are created from them.
                lwLanguageList.AddRange(theAuthenticationProxy.GetLanguageList());

                //Populate the Datatable with Language Details
                foreach (LWLanguage language in lwLanguageList)
                {
                    // One row per language, with the ID and name taken from the service object.
                    DataRow dataRow = dataTable.NewRow();

                    dataRow["LANGID"] = language.LanguageID;
                    dataRow["LANGNAME"] = language.LanguageName;

                    dataTable.Rows.Add(dataRow);
                }

                // set the data source to Language Name List
                if (dataTable.Rows.Count != 0)
                {
                    // The table is bound only when it has rows, so an empty result leaves any
                    // earlier data source in place.
                    LanguageListBox.DataSource = dataTable;
                    // DataColumn.ToString returns the column name when the column has no
                    // expression, so the display member is set to "LANGNAME" and the value member
                    // to "LANGID".
                    LanguageListBox.DisplayMember = dataTable.Columns["LANGNAME"].ToString();
                    LanguageListBox.ValueMember = dataTable.Columns["LANGID"].ToString();
                }
            }
            catch (FaultException<LWError> lwFaultException)
            {
                //If error occur reconnect to service and fill the database list

                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    FillDatabaseList();
                }
                else
                {
                    // When reconnecting fails, a fault that carries detail is logged to the
                    // database.
                    LWError lwDetail = lwFaultException.Detail;
                    if (lwDetail != null)
                    {
                        LWErrorHandler.LogErrorToDB(lwDetail.ErrorMessage, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                                                    Error.LOG_TYPE.SYSTEM.ToString(),
                                                    lwDetail.ApplicationName, lwDetail.AssemblyName, lwDetail.AssemblyVersion,
                                                    lwDetail.ClassName, "Method:" + lwDetail.MethodName + ", ServiceName:Authentication, ExceptionType:FaultException<LWError>");
                    }
                }
            }
            catch (FaultException exf)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    FillDatabaseList();
                }
                else
                {
                    // Faults, faulted channels and other communication errors are logged with this
                    // method's name when reconnecting fails.
                    Authentication.LogError(exf, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                        Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:FillLanguageList, ServiceName:Authentication, ExceptionType:FaultException");
                }
            }
            catch (CommunicationObjectFaultedException comObj)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    FillDatabaseList();
                }
                else
                {
                    Authentication.LogError(comObj, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                        Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:FillLanguageList, ServiceName:Authentication, ExceptionType:CommunicationObjectFaultedException");
                }
            }
            catch (CommunicationException comException)
            {
                if (theConnectPlatformService.ReConnectedAuthenticationServiceIfFaulted(theAuthenticationProxy))
                {
                    FillDatabaseList();
                }
                else
                {
                    Authentication.LogError(comException, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                        Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:FillLanguageList, ServiceName:Authentication, ExceptionType:CommunicationException");
                }
            }
            catch (Exception ex)
            {
                // Unexpected errors go to the file log. The event wiring and last-language lookup
                // below still run.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.NONCRITICAL.ToString()
                    + " FillLanguageList", Error.LOG_TYPE.SYSTEM.ToString());
            }

            // The handler is attached after the data source is bound, so filling the list does not
            // trigger it. It is attached whether or not filling succeeded, and each call of this
            // method adds another subscription.
            LanguageListBox.SelectedIndexChanged += new System.EventHandler(this.LanguageListBox_SelectedIndexChanged);

            // Runs with the selection handler already attached.
            GetLastSelectedLanguage();
        }

        #endregion
        

        #region Dispose
        /// <summary>
        /// The new modifier hides Form.Dispose, so this version runs only when called through a
        /// LogonForm reference. Calls through Component or IDisposable use the base method. It
        /// disposes the form, forces a full garbage collection and then suppresses finalization of
        /// this object.
        /// </summary>
        public new void Dispose()
        {
            base.Dispose();
            GC.Collect();
            GC.SuppressFinalize(this);
        }
        #endregion
        

        #region DeleteSession

        // Delete Session executable and session status for the Workstation Id and Database
        // Called while exiting the database
        private void DeleteSession()
        {
            // Ends this workstation's session for the current database in four steps: fetch the
            // recorded process list and kill matching processes, delete the session record, delete
            // the site-session record on the license service, and delete the local session
            // executable. The outer catch logs any escaping exception to file and skips the
            // remaining steps.
            try
            {
                // Starts as an empty DataSet with no tables. If the fetch below fails and no
                // reconnect succeeds, it stays empty, and the Tables[0] access at the row check
                // throws into the outer catch.
                DataSet dataSetProcessInfo = new DataSet();

                try
                {
                    // Processes are looked up by workstation ID and the database currently held in
                    // LogonInfo.
                    dataSetProcessInfo = theSessionProxy.GetSessionProcessDataset(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName);
                }
                catch (FaultException<LWError> lwFaultException)
                {
                    // After a successful reconnect the call is retried once. An exception from the
                    // retry is not caught here and goes to the outer catch.
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        dataSetProcessInfo = theSessionProxy.GetSessionProcessDataset(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName);
                    }
                    else
                    {
                        LWError lwDetail = lwFaultException.Detail;
                        if (lwDetail != null)
                        {
                            LWErrorHandler.LogErrorToDB(lwDetail.ErrorMessage, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                                                        Error.LOG_TYPE.SYSTEM.ToString(),
                                                        lwDetail.ApplicationName, lwDetail.AssemblyName, lwDetail.AssemblyVersion,
                                                        lwDetail.ClassName, "Method:" + lwDetail.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                        }
                    }
                }
                catch (FaultException exf)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        dataSetProcessInfo = theSessionProxy.GetSessionProcessDataset(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(exf, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                            Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:DeleteSession, ServiceName:Session, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException comObj)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        dataSetProcessInfo = theSessionProxy.GetSessionProcessDataset(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(comObj, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                            Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:DeleteSession, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException comException)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        dataSetProcessInfo = theSessionProxy.GetSessionProcessDataset(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName);
                    }
                    else
                    {
                        Authentication.LogError(comException, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                            Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:DeleteSession, ServiceName:Session, ExceptionType:CommunicationException");
                    }
                }


                // Each row's first column is read as a process name.
                if (dataSetProcessInfo.Tables[0].Rows.Count > 0)
                {
                    Process myProcess = Process.GetCurrentProcess();
                    // The Windows terminal-session ID of this process, used to limit killing to
                    // processes in the same user session.
                    Int64 myProcessSessionId = myProcess.SessionId;
                    String myProcessName = myProcess.ProcessName;
                    String explorerProcessName = "LWDesktop_DotNet";

                    for (int i = 0; i < dataSetProcessInfo.Tables[0].Rows.Count; i++)
                    {

                        String processName = dataSetProcessInfo.Tables[0].Rows[i].ItemArray[0].ToString();

                        // The current process's own name is never killed. string.Compare is
                        // case-sensitive here.
                        if (string.Compare(myProcessName, processName) != 0)
                        {
                            // GetProcessesByName expects the name without an extension and returns
                            // every running instance.
                            Process[] processByName = Process.GetProcessesByName(processName);

                            // A process is killed only when all of these hold: its name is not
                            // LWDesktop_DotNet (compared case-insensitively), at least one
                            // instance is running, this process is not named VB6, and the first
                            // instance found is in this terminal session. Only that first instance
                            // is killed, so with two running instances of a name, one survives.
                            if ((!processName.Equals(explorerProcessName, StringComparison.OrdinalIgnoreCase)) &&
                                processByName.Length > 0 && (!myProcessName.Equals("VB6")) &&
                                processByName[0].SessionId == myProcessSessionId)

                                processByName[0].Kill();
                        }
                    }
                }


                try
                {
                    // The session record is removed using the workstation ID, the database, and
                    // the session type's enum name.
                    theSessionProxy.DeleteSession(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString());
                }
                catch (FaultException<LWError> lwFaultException)
                {
                    // Same reconnect-and-retry-once handling as the process fetch. A failed retry
                    // escapes to the outer catch, skipping the license and executable steps.
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.DeleteSession(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString());
                    }
                    else
                    {
                        LWError lwDetail = lwFaultException.Detail;
                        if (lwDetail != null)
                        {
                            LWErrorHandler.LogErrorToDB(lwDetail.ErrorMessage, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                                                        Error.LOG_TYPE.SYSTEM.ToString(),
                                                        lwDetail.ApplicationName, lwDetail.AssemblyName, lwDetail.AssemblyVersion,
                                                        lwDetail.ClassName, "Method:" + lwDetail.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                        }
                    }
                }
                catch (FaultException exf)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.DeleteSession(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString());
                    }
                    else
                    {
                        Authentication.LogError(exf, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                            Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:DeleteSession, ServiceName:Session, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException comObj)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.DeleteSession(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString());
                    }
                    else
                    {
                        Authentication.LogError(comObj, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                            Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:DeleteSession, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException comException)
                {
                    if (theConnectPlatformService.ReConnectedSessionServiceIfFaulted(theSessionProxy))
                    {
                        theSessionProxy.DeleteSession(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString());
                    }
                    else
                    {
                        Authentication.LogError(comException, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                            Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:DeleteSession, ServiceName:Session, ExceptionType:CommunicationException");
                    }
                }
                
                try
                {
                
                    // Opens a new license connection when CleanUpClient or an earlier step left
                    // the field null.
                    if (theLicenseProxy == null) theConnectPlatformService.ConnectLicenseService(out theLicenseProxy);
                    // Releases the site-level session for this workstation, database, session type
                    // and user. SessionConsumedBySite is passed as stored in LogonInfo.
                    theLicenseProxy.DeleteSiteSession(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserID, LogonInfo.SessionConsumedBySite);

                }
                catch (FaultException<LWError> lwFaultException)
                {
                    // A successful reconnect of the license service is followed by one retried
                    // call. Otherwise the detail or exception is logged.
                    if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(theLicenseProxy))
                    {
                        theLicenseProxy.DeleteSiteSession(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserID, LogonInfo.SessionConsumedBySite);
                    }
                    else
                    {
                        LWError lwDetail = lwFaultException.Detail;
                        if (lwDetail != null)
                        {
                            LWErrorHandler.LogErrorToDB(lwDetail.ErrorMessage, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                                                        Error.LOG_TYPE.SYSTEM.ToString(),
                                                        lwDetail.ApplicationName, lwDetail.AssemblyName, lwDetail.AssemblyVersion,
                                                        lwDetail.ClassName, "Method:" + lwDetail.MethodName + ", ServiceName:License, ExceptionType:FaultException<LWError>");
                        }
                    }
                }
                catch (FaultException exf)
                {
                    if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(theLicenseProxy))
                    {
                        theLicenseProxy.DeleteSiteSession(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserID, LogonInfo.SessionConsumedBySite);
                    }
                    else
                    {
                        Authentication.LogError(exf, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                            Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:DeleteSession, ServiceName:License, ExceptionType:FaultException");
                    }
                }
                catch (CommunicationObjectFaultedException comObj)
                {
                    if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(theLicenseProxy))
                    {
                        theLicenseProxy.DeleteSiteSession(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserID, LogonInfo.SessionConsumedBySite);
                    }
                    else
                    {
                        Authentication.LogError(comObj, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                            Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:DeleteSession, ServiceName:License, ExceptionType:CommunicationObjectFaultedException");
                    }
                }
                catch (CommunicationException comException)
                {
                    if (theConnectPlatformService.ReConnectedLicenseServiceIfFaulted(theLicenseProxy))
                    {
                        theLicenseProxy.DeleteSiteSession(LWSessionManagement.WorkStationID, LogonInfo.DatabaseName, LogonInfo.Session_Type.ToString(), LogonInfo.UserID, LogonInfo.SessionConsumedBySite);
                    }
                    else
                    {
                        Authentication.LogError(comException, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                            Error.LOG_TYPE.SYSTEM.ToString(), "LogonForm", "Method:DeleteSession, ServiceName:License, ExceptionType:CommunicationException");
                    }
                }

                // Runs last, after both service records are deleted. It is reached only if no
                // exception escaped to the outer catch.
                LWSessionManagement.DeleteLSessionExe();
            }
            catch (Exception ex)
            {
                // Any failure in the steps above ends the method here with a file log entry and
                // nothing rethrown.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.NONCRITICAL.ToString()
                    + " DeleteSession", Error.LOG_TYPE.SYSTEM.ToString());
            }
        }

        #endregion
        

        #region GetAuthenticationMode
        
        /// <summary>
        /// Returns the single sign-on setting for the chosen database, not a database name. As a
        /// side effect on the logon form, it copies the trimmed list selection into
        /// LogonInfo.DatabaseName. The workstation-specific exception value wins over the registry
        /// value. An empty string is returned when neither supplies one or an error occurs.
        /// </summary>
        private string GetAuthenticationType()
        {
            // Despite its name, this variable holds the database name used for the lookups below.
            string authenticationType = "";
            string singleSignOn = string.Empty;
            try
            {
                if (LogonInfo.IsLogonForm)
                {
                    // With no selection the database name stays empty, and that empty name is
                    // passed to InitializeSyscfgValues.
                    if (DataBaseListBox.SelectedItem != null)
                    {
                        authenticationType = DataBaseListBox.SelectedItem.ToString();
                        authenticationType = authenticationType.Trim();
                        LogonInfo.DatabaseName = authenticationType;
                    }
                }
                else
                {
                    authenticationType = LogonInfo.DatabaseName;
                }

                // The system configuration is loaded only while no workstation exception is
                // cached. A cached value from another database is not reloaded, which is why the
                // database name is compared next.
                if (theLWWorkstationException == null)
                {
                    InitializeSyscfgValues(Environment.UserName, authenticationType);
                }

                // The override applies only when the cached exception belongs to this exact
                // database (case-sensitive comparison) and carries the AUTHENTICATIONSINGLESIGNON
                // code.
                if (theLWWorkstationException != null && theLWWorkstationException.DatabaseName.Equals(authenticationType)
                    && theLWWorkstationException.WSExceptionCode.Equals("AUTHENTICATIONSINGLESIGNON"))
                {
                    singleSignOn = theLWWorkstationException.WSRegistryValue;
                }

                // Falls back to the registry value when there is no override or the override is
                // empty. If theLWRegistry is also null, the result stays empty.
                if (String.IsNullOrEmpty(singleSignOn) && theLWRegistry != null)
                {
                    singleSignOn = theLWRegistry.AuthenticationType;
                }
            }
            catch (Exception ex)
            {
                // On error, whatever value was assigned before the exception is returned.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.NONCRITICAL.ToString(),
                                            Error.LOG_TYPE.USER.ToString());
            }
            return singleSignOn;
        }
        #endregion
        

        #region Windows Session
        /// <summary>
        /// Returns true only when the current Windows user is found in the domain and one of the
        /// groups in its memberOf attribute has a first name component equal to the registry group
        /// name. The default naming context is read from RootDSE, and the whole domain subtree is
        /// searched.
        /// </summary>
        private bool IsValidUser()
        {
            // The RootDSE read and searcher setup are outside the try, so a failure to reach a
            // domain controller here propagates to the caller instead of returning false.
            DirectoryEntry rootDSE = new DirectoryEntry("LDAP://RootDSE");

            string domainName = rootDSE.Properties["defaultNamingContext"].Value.ToString();

            rootDSE.Dispose();

            DirectoryEntry de = new DirectoryEntry("LDAP://" + domainName);

            DirectorySearcher deSearch = new DirectorySearcher(de);
            deSearch.SearchRoot = de;

            // The user name is escaped before it is placed in the filter, so characters such as
            // "*" or ")" are matched literally instead of changing the query.
            deSearch.Filter = String.Format("(samAccountName={0})", EscapeLdapFilterValue(Environment.UserName));
            deSearch.SearchScope = SearchScope.Subtree;

            try
            {
                // FindOne returns null when no account matches. The later Properties access then
                // throws, and the catch turns that into false.
                SearchResult results = deSearch.FindOne();

                string strLWRegGroupname = GetLWRegGroupname();
                // A missing or empty registry group name rejects the user before any membership is
                // examined.
                if (strLWRegGroupname.CompareTo("") == 0) return false;
                
                bool bGrpNameEquals = false;
                ResultPropertyValueCollection resultCollection = results.Properties["memberOf"];
                if (resultCollection.Count > 0)
                {
                    foreach (object groupCN in resultCollection)
                    {
                        // For a value like "CN=Sales Team,OU=Groups,DC=example,DC=com", splitting
                        // on '=' gives "Sales Team,OU" at index 1, and splitting that on ','
                        // leaves "Sales Team". That text is compared with the registry group name,
                        // trimmed and ignoring case.
                        string[] arrGroupnameCN = groupCN.ToString().Split('=');
                        string[] arrGroupnameSn = arrGroupnameCN[1].Split(',');

                        if (arrGroupnameSn[0].Trim().Equals(strLWRegGroupname.Trim().ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            bGrpNameEquals = true;
                            break;
                        }
                    }
                }

                // Both a found account and a matching group are required for true.
                if (results != null && bGrpNameEquals)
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
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.NONCRITICAL.ToString()
                            + " IsValidUser", Error.LOG_TYPE.SYSTEM.ToString());
                // Any exception during search or parsing is logged to file and the user is treated
                // as not valid.
                return false;
            }
            
        }

        /// <summary>
        /// Escapes the LDAP filter special characters backslash, asterisk, both parentheses and NUL
        /// as a backslash plus two hex digits. All other characters pass through unchanged. For
        /// example, "a*b(c)" becomes "a\2ab\28c\29".
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            // Null or empty input is returned as is, without allocating a builder.
            if (string.IsNullOrEmpty(value)) return value;

            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value)
            {
                // Each character is handled once, so the backslash produced by one escape is never
                // escaped again.
                switch (ch)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    case '\0': escaped.Append("\\00"); break;
                    default: escaped.Append(ch); break;
                }
            }
            return escaped.ToString();
        }
        #endregion

    }
}
