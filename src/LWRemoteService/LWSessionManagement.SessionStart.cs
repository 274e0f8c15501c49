/*
 * Tracks which workstations have sessions open against which databases. It keeps a local
 * credentials table (dtLWCurrentInfo), a session table (dtSession) and an application-process
 * table (dtSessionProcess), and forwards new sessions, activity updates, deletions and site
 * bookkeeping to remote session and license services through a ChannelFactory built and closed
 * inside each call. Callers are expected to store credentials with AddSessionToLWCurrentInfo
 * before AddSession, because AddNewSession reads them back by upper-cased workstation and database
 * name. AddSession also starts the dangling-session and message timers the first time it finds
 * them stopped. Almost every failure is logged and swallowed, so callers see only false, 0, an
 * empty string or no effect.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Timers;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PRILETOR.LWALSContract;
using System.ServiceModel;
using PRILETOR.LWServiceDataContracts;
using LWPlatform;

namespace LWRemoteService {
    public partial class LWSessionManagement : MarshalByRefObject, IDisposable {

        #region Public Methods

        /// <summary>
        /// Appends one credentials row to dtLWCurrentInfo for a workstation/database pair. Nothing
        /// checks for an existing row first. If the table carries a unique constraint, a repeat
        /// pair makes Rows.Add throw, and the method then returns false. A null WorkStationID or
        /// strDatabaseName fails at ToUpper and also returns false.
        /// </summary>
        public bool AddSessionToLWCurrentInfo(string WorkStationID, string strDatabaseName, string strUserInitials, string strUserPassword, int SelectedLanguageID, string SelectedLanguage)
        {
            try
            {
                DataRow newRow = dtLWCurrentInfo.NewRow();
                // Workstation and database names are upper-cased here because AddNewSession builds
                // its Select filter from upper-cased values. A row stored in mixed case would
                // never match, and the remote AddSession call would then get empty credentials.
                newRow["WorkStationID"] = WorkStationID.ToUpper();
                newRow["DatabaseName"] = strDatabaseName.ToUpper();
                newRow["UserInitials"] = strUserInitials;
                newRow["UserPassword"] = strUserPassword;
                newRow["SelectedLanguageID"] = SelectedLanguageID;
                newRow["SelectedLanguage"] = SelectedLanguage;
                dtLWCurrentInfo.Rows.Add(newRow);
                // AcceptChanges marks the new row Unchanged, so the table holds no pending Added
                // state.
                dtLWCurrentInfo.AcceptChanges();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is written to both file and database under the tag "AddSess2Current"
                // and reported to the caller only as false.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.NORMAL.ToString(), Error.LOG_TYPE.FILE_AND_DATABASE.ToString() + "|AddSess2Current");
                return false;
            }
        }

        /// <summary>
        /// Returns true when the refreshed session table has an active row for this workstation and
        /// database. Both names are matched upper-cased. Any exception is logged and counts as not
        /// started.
        /// </summary>
        public bool IsSessionAlreadyStarted(string WorkStationID, string databaseName)
        {
            try
            {
                // Overwrites the shared dtSession field. Every later reader in this class then
                // sees the refreshed table, not a table private to this call.
                dtSession = GetSessionsTable();

                if (dtSession.Rows.Count > 0)
                {

                    // Convert.ToInt32(true) is 1, so the filter ends in "IsActive=1". For
                    // workstation "ws1" and database "db" it reads WorkStationID='WS1' And
                    // DatabaseName='DB' and IsActive=1.
                    DataRow[] rows = dtSession.Select(@"WorkStationID='" + WorkStationID.ToUpper() + "' And DatabaseName='" + databaseName.ToUpper() + "' and IsActive=" + Convert.ToInt32(true));
                    if (rows.Length > 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.NORMAL.ToString(), Error.LOG_TYPE.FILE_AND_DATABASE.ToString() + "|IsSessStarted");
            }
            // Reached when the session table is empty or an exception was caught, so both cases
            // report false.
            return false;
        }

        /// <summary>
        /// Checks only the workstation, across all databases. It returns true if that workstation
        /// has any active session whose type is DESKTOP or ENTERPRISE.
        /// </summary>
        public bool IsDesktopSessionAllReadyStarted(string WorkStationID)
        {
            try
            {
                dtSession = GetSessionsTable();

                if (dtSession.Rows.Count > 0)
                {
                    // The type comparison uses the literal upper-case values. It matches because
                    // both AddSession overloads upper-case SessionType when they update a row.
                    DataRow[] rows = dtSession.Select(@"WorkStationID='" + WorkStationID.ToUpper() + "' AND (SessionType='DESKTOP' OR SessionType='ENTERPRISE') AND IsActive=" + Convert.ToInt32(true));
                    if (rows.Length > 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.NORMAL.ToString(), Error.LOG_TYPE.FILE_AND_DATABASE.ToString() + "|IsDeskSessStarted");
            }
            return false;
        }

        /// <summary>
        /// Either reactivates an existing local session row for the workstation/database pair, or
        /// has the remote session service create one. It then makes sure the background timers are
        /// running. This overload passes no site and never calls AddSiteDetails.
        /// </summary>
        public void AddSession(string WorkStationID, DateTime OpenDateTime, DateTime ActivityNotifyDateTime, int UserId, string databaseName, string strSessionType)
        {
            DataRow row = null;
            int activeNotifyTimeInterval = 0;
            try
            {
                // The key values must be given in the same order as the session table's primary
                // key columns, workstation first and database second, for Rows.Find to match.
                object[] keyString = { WorkStationID.ToUpper(), databaseName.ToUpper() };
                // Integer division by 60000 converts milliseconds to whole minutes and drops any
                // remainder. For example, 300000 gives 5 and 90000 gives 1.
                activeNotifyTimeInterval = GetActiveNotifyTimeInterval(databaseName) / 60000; //activeNotifyTimeInterval is in minutes.
                dtSession = GetSessionsTable();
                if (dtSession.Rows.Count > 0)
                {
                    // Rows.Find needs a primary key on dtSession. Without one it throws, and the
                    // exception is logged by the outer catch, so no session is added and no timer
                    // is started.
                    row = dtSession.Rows.Find(keyString);

                    if (row != null)
                    {
                        // ItemArray.Length is the table's column count, so for a found row this
                        // holds whenever the table has any columns.
                        if (row.ItemArray.Length > 0)
                        {
                            // This branch only edits and commits the local table. It makes no call
                            // to the session service, unlike the branches that go through
                            // AddNewSession.
                            int i = dtSession.Rows.IndexOf(row);
                            dtSession.Rows[i]["WorkStationID"] = WorkStationID.ToUpper();
                            dtSession.Rows[i]["SessionType"] = strSessionType.ToUpper(); 
                            dtSession.Rows[i]["OpenDateTime"] = OpenDateTime;
                            dtSession.Rows[i]["ActivityNotifyDateTime"] = ActivityNotifyDateTime;
                            // UserId is written as its decimal text. AddSiteDetails and
                            // DeleteSiteSession later read it back through Convert.ToString and
                            // Convert.ToInt32.
                            dtSession.Rows[i]["UserId"] = UserId.ToString();
                            dtSession.Rows[i]["DatabaseName"] = databaseName.ToUpper();
                            dtSession.Rows[i]["IsActive"] = 1;
                            dtSession.Rows[i]["ActivityNotifyTimeInterval"] = activeNotifyTimeInterval;
                            dtSession.AcceptChanges();

                        }
                        else
                        {
                            // There are three ways to reach AddNewSession: no row found, a found
                            // row with no columns, or an empty session table. In each case the new
                            // session is created remotely with an empty site.
                            AddNewSession(WorkStationID, OpenDateTime, ActivityNotifyDateTime, UserId, databaseName, activeNotifyTimeInterval, strSessionType, string.Empty);
                        }
                    }
                    else
                    {
                        AddNewSession(WorkStationID, OpenDateTime, ActivityNotifyDateTime, UserId, databaseName, activeNotifyTimeInterval, strSessionType, string.Empty);
                    }

                }
                else
                {
                    AddNewSession(WorkStationID, OpenDateTime, ActivityNotifyDateTime, UserId, databaseName, activeNotifyTimeInterval, strSessionType, string.Empty);
                }

                // Both timers are configured and started only while the dangling-session timer is
                // stopped. Later calls do not change its interval, even if a different database
                // has a different notify interval.
                if (!_TimerForDanglingSession.Enabled)
                {
                    // The timer fires one minute after the notify interval. With a 5-minute
                    // interval it gets (5 + 1) * 60000 = 360000 ms, which is 6 minutes.
                    _TimerForDanglingSession.Interval = ((activeNotifyTimeInterval + 1) * 60000);
                    LWSessionManagement.StartTimer();

                    // 10 * 60 * 1000 = 600000 ms, so the message timer ticks every ten minutes.
                    _TimerForMessage.Interval = 10 * 60 * 1000;
                    LWSessionManagement.StartMessageTimer();
                }

            }
            catch (Exception ex)
            {
                // Failures are logged under the tag "AddSession" and not rethrown, so the caller
                // cannot tell whether the session was added.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.NORMAL.ToString(), Error.LOG_TYPE.FILE_AND_DATABASE.ToString() + "|AddSession");
            }

        }

        /// <summary>
        /// This overload is site-aware and does the same work as the first. It also registers site
        /// details with the license service when a session is created, or when an inactive local
        /// row is reactivated. It does nothing at all if any of the four strings is null or empty.
        /// </summary>
        public void AddSession(string WorkStationID, DateTime OpenDateTime, DateTime ActivityNotifyDateTime, int UserId, string databaseName, string strSessionType, string strSite)
        {
            DataRow row = null;
            int activeNotifyTimeInterval = 0;//in minute
            try
            {
                // This guard also keeps the ToUpper calls below from failing on a null
                // WorkStationID or databaseName.
                if (string.IsNullOrEmpty(WorkStationID) || string.IsNullOrEmpty(databaseName) || string.IsNullOrEmpty(strSessionType) || string.IsNullOrEmpty(strSite))
                {
                    return;
                }

                object[] keyString = { WorkStationID.ToUpper(), databaseName.ToUpper() };
                dtSession = GetSessionsTable();
                activeNotifyTimeInterval = GetActiveNotifyTimeInterval(databaseName) / 60000; //activeNotifyTimeInterval is in minutes.
                if (dtSession.Rows.Count > 0)
                {
                    row = dtSession.Rows.Find(keyString);

                    if (row != null)
                    {
                        if (row.ItemArray.Length > 0)
                        {
                            int i = dtSession.Rows.IndexOf(row);
                            dtSession.Rows[i]["WorkStationID"] = WorkStationID.ToUpper();
                            dtSession.Rows[i]["SessionType"] = strSessionType.ToUpper();  
                            dtSession.Rows[i]["OpenDateTime"] = OpenDateTime;
                            dtSession.Rows[i]["ActivityNotifyDateTime"] = ActivityNotifyDateTime;
                            dtSession.Rows[i]["UserId"] = UserId;
                            dtSession.Rows[i]["DatabaseName"] = databaseName.ToUpper();

                            // IsActive is read before it is overwritten with 1 below. Reversing
                            // these steps would stop a reactivated session from re-registering its
                            // site. Only a transition from 0 to 1 registers the site, so
                            // refreshing an already active session does not repeat it.
                            if (Convert.ToInt32(dtSession.Rows[i]["IsActive"]) == 0)
                            {
                                AddSiteDetails(WorkStationID, databaseName, strSessionType, strSite);
                            }

                            dtSession.Rows[i]["IsActive"] = 1;
                            dtSession.Rows[i]["ActivityNotifyTimeInterval"] = activeNotifyTimeInterval;
                            // Commits the edits to the local table only. The session service is
                            // not called on this path.
                            dtSession.AcceptChanges();

                        }
                        else
                        {
                            // The remote session is created before its site details.
                            // AddSiteDetails re-reads the session table for the active row's
                            // UserId, and it falls back to user 1 if that row is not yet visible.
                            AddNewSession(WorkStationID, OpenDateTime, ActivityNotifyDateTime, UserId, databaseName, activeNotifyTimeInterval, strSessionType, strSite);
                            AddSiteDetails(WorkStationID, databaseName, strSessionType, strSite);
                        }
                    }
                    else
                    {
                        AddNewSession(WorkStationID, OpenDateTime, ActivityNotifyDateTime, UserId, databaseName, activeNotifyTimeInterval, strSessionType, strSite);
                        AddSiteDetails(WorkStationID, databaseName, strSessionType, strSite);
                    }


                }
                else
                {
                    AddNewSession(WorkStationID, OpenDateTime, ActivityNotifyDateTime, UserId, databaseName, activeNotifyTimeInterval, strSessionType, strSite);
                    AddSiteDetails(WorkStationID, databaseName, strSessionType, strSite);
                }

                // The timer start-up here matches the first overload: it runs only while the
                // dangling-session timer is stopped, and it uses the same interval arithmetic.
                if (!_TimerForDanglingSession.Enabled)
                {
                    _TimerForDanglingSession.Interval = ((activeNotifyTimeInterval + 1) * 60000);
                    LWSessionManagement.StartTimer();

                    _TimerForMessage.Interval = 10 * 60 * 1000;
                    LWSessionManagement.StartMessageTimer();
                }

            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.NORMAL.ToString(), Error.LOG_TYPE.FILE_AND_DATABASE.ToString() + "|AddSession2");
            }

        }

        /// <summary>
        /// Creates one session on the remote session service. It attaches the credentials and
        /// language that AddSessionToLWCurrentInfo cached for the same workstation and database.
        /// Every exception is logged and swallowed, so the caller gets no signal of failure.
        /// </summary>
        private void AddNewSession(string WorkStationID, DateTime OpenDateTime, DateTime ActivityNotifyDateTime, int UserId, string databaseName, int activeNotifyTimeInterval, string strSessionType, string strSite)
        {
            ChannelFactory<ILWSession> sessionFactory = null;

            string strUserInitials = string.Empty;
            string strPassword = string.Empty;
            int selectedLanguageID = 0;
            string selectedLanguage = string.Empty;
            try
            {
                // A new factory is opened per call and closed in the finally block, so no channel
                // outlives this method.
                sessionFactory = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                ILWSession sessionProxy = sessionFactory.CreateChannel();


                // Only the first matching credentials row is used. When none matches, empty
                // initials and password, language ID 0 and an empty language name are sent.
                DataRow[] rows = dtLWCurrentInfo.Select("WorkStationID='" + WorkStationID.ToUpper() + "' And DatabaseName='" + databaseName.ToUpper() + "'");
                if (rows.Length > 0)
                {
                    strUserInitials = Convert.ToString(rows[0]["UserInitials"]);
                    strPassword = Convert.ToString(rows[0]["UserPassword"]);

                    // The language ID is parsed only when its text is not blank. A blank or DBNull
                    // cell therefore leaves it at 0 instead of making Convert.ToInt32 throw.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(rows[0]["SelectedLanguageID"])))
                    {
                        selectedLanguageID = Convert.ToInt32(Convert.ToString(rows[0]["SelectedLanguageID"]));
                    }

                    selectedLanguage = Convert.ToString(rows[0]["SelectedLanguage"]);
                }

                // WorkStationID and databaseName are passed in the case the caller gave, while the
                // local lookup above used upper-cased copies.
                sessionProxy.AddSession(WorkStationID, OpenDateTime, ActivityNotifyDateTime, UserId, databaseName, strSessionType, strUserInitials, strPassword, selectedLanguageID, selectedLanguage, strSite);                    
            }
            catch (FaultException<LWError> lwException)
            {
                // The catch clauses run from most to least specific. FaultException<LWError>
                // derives from FaultException, and FaultException and
                // CommunicationObjectFaultedException both derive from CommunicationException, so
                // putting a base type earlier would make a later clause unreachable and fail to
                // compile.
                LWError error = lwException.Detail;
                LWSessionManagement.LogException(error);
            }
            catch (FaultException fe)
            {
                LWSessionManagement.LogException(fe);
            }
            catch (CommunicationObjectFaultedException comOEx)
            {
                LWSessionManagement.LogException(comOEx);
            }
            catch (CommunicationException comEx)
            {
                LWSessionManagement.LogException(comEx);
            }
            catch (Exception ex)
            {
                LWSessionManagement.LogException(ex);
            }
            finally
            {
                // The factory is null here only if its constructor threw, so Close runs on every
                // factory that was created.
                if (sessionFactory != null)
                {
                    sessionFactory.Close();
                }
                sessionFactory = null;
            }
        }

        /// <summary>
        /// Registers the workstation's site for this session type with the license service. It
        /// sends the UserId of the active session row for the pair, read from a freshly loaded
        /// session table.
        /// </summary>
        public void AddSiteDetails(string WorkStationID, string databaseName, string strSessionType, string strSite)
        {
            ChannelFactory<ILWLicense> licenseFactory = null;
            // User 1 is sent when no active session row exists for the workstation and database.
            int userID = 1;
            try
            {


                dtSession = GetSessionsTable();

                DataRow[] rows = dtSession.Select(@"WorkStationID='" + WorkStationID.ToUpper() + "' And DatabaseName='" + databaseName.ToUpper() + "' and IsActive=" + Convert.ToInt32(true));
                if (rows.Length > 0)
                {
                    // Convert.ToString turns DBNull into an empty string, and Convert.ToInt32
                    // throws on that. In that case the generic catch logs the error and the
                    // license service is never called.
                    userID = Convert.ToInt32(Convert.ToString(rows[0]["UserId"]));
                }

                licenseFactory = new ChannelFactory<ILWLicense>(licenseServiceEndPoint);
                ILWLicense licenseProxy = licenseFactory.CreateChannel();
                licenseProxy.AddSiteDetails(WorkStationID, databaseName, strSessionType, userID, strSite);
            }
            catch (FaultException<LWError> lwException)
            {
                LWError error = lwException.Detail;
                LWSessionManagement.LogException(error);
            }
            catch (FaultException fe)
            {
                LWSessionManagement.LogException(fe);
            }
            catch (CommunicationObjectFaultedException comOEx)
            {
                LWSessionManagement.LogException(comOEx);
            }
            catch (CommunicationException comEx)
            {
                LWSessionManagement.LogException(comEx);
            }
            catch (Exception ex)
            {
                LWSessionManagement.LogException(ex);
            }
            finally
            {                
                if (licenseFactory != null)
                {
                    licenseFactory.Close();
                }

                licenseFactory = null;
            }
        }

        /// <summary>
        /// Asks the license service how many sessions are allocated to a site. It returns 0 without
        /// any remote call when strSite is null or empty, and also returns 0 after any logged
        /// failure.
        /// </summary>
        public int GetSiteSessionAllocatedCount(string WorkStationID, string databaseName, string strSessionType, string strSite)
        {
            int retCount = 0;
            if (!string.IsNullOrEmpty(strSite))
            {
                ChannelFactory<ILWLicense> licenseFactory = null;
                try
                {
                    licenseFactory = new ChannelFactory<ILWLicense>(licenseServiceEndPoint);
                    ILWLicense licenseProxy = licenseFactory.CreateChannel();
                    retCount = licenseProxy.GetSiteSessionAllocatedCount(WorkStationID, databaseName, strSessionType, strSite);
                }
                catch (FaultException<LWError> lwException)
                {
                    LWError error = lwException.Detail;
                    LWSessionManagement.LogException(error);
                }
                catch (FaultException fe)
                {
                    LWSessionManagement.LogException(fe);
                }
                catch (CommunicationObjectFaultedException comOEx)
                {
                    LWSessionManagement.LogException(comOEx);
                }
                catch (CommunicationException comEx)
                {
                    LWSessionManagement.LogException(comEx);
                }
                catch (Exception ex)
                {
                    LWSessionManagement.LogException(ex);
                }
                finally
                {                   
                    if (licenseFactory != null)
                    {
                        licenseFactory.Close();
                    }

                    licenseFactory = null;
                }
            }
            // retCount keeps its initial 0 unless the remote call completed.
            return retCount;
        }


        /// <summary>
        /// Mirrors AddSiteDetails but removes the site session. It takes its UserId from the active
        /// local session row for the pair, or uses 1 when none is found.
        /// </summary>
        public void DeleteSiteSession(string WorkStationID, string databaseName, string strSessionType, string strSite)
        {
            ChannelFactory<ILWLicense> licenseFactory = null;
            int userID = 1;
            try
            {


                dtSession = GetSessionsTable();

                DataRow[] rows = dtSession.Select(@"WorkStationID='" + WorkStationID.ToUpper() + "' And DatabaseName='" + databaseName.ToUpper() + "' and IsActive=" + Convert.ToInt32(true));
                if (rows.Length > 0)
                {
                    userID = Convert.ToInt32(Convert.ToString(rows[0]["UserId"]));
                }

                licenseFactory = new ChannelFactory<ILWLicense>(licenseServiceEndPoint);
                ILWLicense licenseProxy = licenseFactory.CreateChannel();
                // The caller's strSite is sent unchanged. The static overload below has to look
                // the site up itself.
                licenseProxy.DeleteSiteSession(WorkStationID, databaseName, strSessionType, userID, strSite);
            }
            catch (FaultException<LWError> lwException)
            {
                LWError error = lwException.Detail;
                LWSessionManagement.LogException(error);
            }
            catch (FaultException fe)
            {
                LWSessionManagement.LogException(fe);
            }
            catch (CommunicationObjectFaultedException comOEx)
            {
                LWSessionManagement.LogException(comOEx);
            }
            catch (CommunicationException comEx)
            {
                LWSessionManagement.LogException(comEx);
            }
            catch (Exception ex)
            {
                LWSessionManagement.LogException(ex);
            }
            finally
            {             
                if (licenseFactory != null)
                {
                    licenseFactory.Close();
                }

                licenseFactory = null;
            }
        }

        /// <summary>
        /// This static variant does not take a site. It fetches the whole site-info table from the
        /// license service and uses the site recorded there for the workstation, database and
        /// session type.
        /// </summary>
        private static void DeleteSiteSession(string WorkStationID, string databaseName, string strSessionType, int userID)
        {
            string strSite = string.Empty;


            ChannelFactory<ILWLicense> licenseFactory = null;
            try
            {
                licenseFactory = new ChannelFactory<ILWLicense>(licenseServiceEndPoint);
                ILWLicense licenseProxy = licenseFactory.CreateChannel();

                // The result is stored in the static dtSiteInfo field, which replaces whatever
                // table an earlier call left there.
                dtSiteInfo = licenseProxy.GetSiteInfoTable();
                if (dtSiteInfo != null)
                {
                    // All three filter values are upper-cased, so stored rows must hold upper-case
                    // values to match. Only the first matching row's Site is used.
                    DataRow[] rows = dtSiteInfo.Select(@"WorkStationID='" + WorkStationID.ToUpper() + "' And DatabaseName='" + databaseName.ToUpper() + "' And SessionType='" + strSessionType.ToUpper() + "'");
                    if (rows.Length > 0)
                    {
                        strSite = Convert.ToString(rows[0]["Site"]);
                    }

                }
                // The delete request is sent even when no site was found, and strSite is then
                // empty.
                licenseProxy.DeleteSiteSession(WorkStationID, databaseName, strSessionType, userID,strSite);
            }

            catch (FaultException<LWError> lwException)
            {
                LWError error = lwException.Detail;
                LWSessionManagement.LogException(error);
            }
            catch (FaultException fe)
            {
                LWSessionManagement.LogException(fe);
            }
            catch (CommunicationObjectFaultedException comOEx)
            {
                LWSessionManagement.LogException(comOEx);
            }
            catch (CommunicationException comEx)
            {
                LWSessionManagement.LogException(comEx);
            }
            catch (Exception ex)
            {
                LWSessionManagement.LogException(ex);
            }
            finally
            {               
                if (licenseFactory != null)
                {
                    licenseFactory.Close();
                }

                licenseFactory = null;
            }
        }

        /// <summary>
        /// Reads the site of an active user from the USERHEAD table in the named database. It
        /// returns "FLOATING" when the query yields no row or a null value. It returns an empty
        /// string when no Database object is created or an error occurs.
        /// </summary>
        private static string GetUserSite(int userNumber,string strDatabaseName)
        {
            string strUserSite = string.Empty;
            Database db = null;
            string Query = string.Empty;
            try
            {
                // userNumber is an int, so the number is written into the SQL text directly. For
                // user 42 the WHERE clause reads UNUMBER = 42 AND CURRENT_STATE='ACTIVE'.
                Query = "SELECT USER_SITE FROM USERHEAD WHERE UNUMBER = " + userNumber + " AND CURRENT_STATE='ACTIVE'";
                db = LWSessionManagement.CreateDatabaseForStaticMethod(strDatabaseName);

                if (db != null)
                {
                    // ExecuteScalar returns the first column of the first row. It gives null when
                    // there are no rows and DBNull when the column value is NULL, and both of
                    // those cases become "FLOATING".
                    object retObj = db.ExecuteScalar(CommandType.Text, Query);
                    if (retObj != null && retObj != DBNull.Value)
                    {
                        strUserSite = Convert.ToString(retObj);
                    } else {
                        strUserSite = "FLOATING";
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here go to the file log only, not to the database, and the method then
                // returns whatever strUserSite held, normally empty.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.FILE.ToString() + "|GetUserSite");
            }
            return strUserSite;
        }

        /// <summary>
        /// Forwards an activity heartbeat to the session service, with the workstation and session
        /// type upper-cased. Nothing in the local session table is changed.
        /// </summary>
        public void UpdateSession(string WorkStationID, DateTime ActivityNotifyDateTime, string strSessionType)
        {
            ChannelFactory<ILWSession> sessionFactory = null;
            try
            {
                sessionFactory = new ChannelFactory<ILWSession>(LWSessionManagement.sessionServiceEndPoint);
                ILWSession sessionChannel = sessionFactory.CreateChannel();
                sessionChannel.UpdateSession(WorkStationID.ToUpper(), ActivityNotifyDateTime,strSessionType.ToUpper()); 
            }
            catch (FaultException<LWError> lwException)
            {
                LWError error = lwException.Detail;
                LWSessionManagement.LogException(error);
            }
            catch (FaultException fe)
            {
                LWSessionManagement.LogException(fe);
            }
            catch (CommunicationObjectFaultedException comOEx)
            {
                LWSessionManagement.LogException(comOEx);
            }
            catch (CommunicationException comEx)
            {
                LWSessionManagement.LogException(comEx);
            }
            catch (Exception ex)
            {
                LWSessionManagement.LogException(ex);
            }
            finally
            {
                if (sessionFactory != null)
                {
                    sessionFactory.Close();
                }
                sessionFactory = null;
            }
        }

        /// <summary>
        /// Asks the session service whether any application session is running on the workstation.
        /// Only the workstation is sent. Any failure is logged and reported as false.
        /// </summary>
        public bool IsApplicationSessionAllreadyStarted(string WorkStationID, string databaseName)
        {
            ChannelFactory<ILWSession> sessionFactory = null;
            try
            {
                sessionFactory = new ChannelFactory<ILWSession>(LWSessionManagement.sessionServiceEndPoint);
                ILWSession sessionProxy = sessionFactory.CreateChannel();

                return sessionProxy.IsAnyApplicationSessionRunningOnWorkstation(WorkStationID.ToUpper());
            }
            catch (FaultException<LWError> lwException)
            {
                LWError error = lwException.Detail;
                LWSessionManagement.LogException(error);
            }
            catch (FaultException fe)
            {
                LWSessionManagement.LogException(fe);
            }
            catch (CommunicationObjectFaultedException comOEx)
            {
                LWSessionManagement.LogException(comOEx);
            }
            catch (CommunicationException comEx)
            {
                LWSessionManagement.LogException(comEx);
            }
            catch (Exception ex)
            {
                LWSessionManagement.LogException(ex);
            }
            finally
            {

                if (sessionFactory != null)
                {
                    sessionFactory.Close();
                }
                sessionFactory = null;
            }
            return false;
        }


        /// <summary>
        /// The service check takes the workstation, application and database, all upper-cased. Any
        /// failure, including one from RemoveDanglingSession, is logged and answered with false.
        /// </summary>
        public bool IsApplicationSessionAllreadyStarted(string WorkStationID, string strApplicationName, string databaseName)
        {

            ChannelFactory<ILWSession> sessionFactory = null;
            try
            {
                //Perform a pre-check before any insert/update and remove dangling application sessions
                LWSessionManagement.RemoveDanglingSession();
                sessionFactory = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                ILWSession sessionProxy = sessionFactory.CreateChannel();

                return sessionProxy.IsApplicationSessionAllreadyStarted(WorkStationID.ToUpper(), strApplicationName.ToUpper(), databaseName.ToUpper());
            }
            catch (FaultException<LWError> lwException)
            {
                LWError error = lwException.Detail;
                LWSessionManagement.LogException(error);
            }
            catch (FaultException fe)
            {
                LWSessionManagement.LogException(fe);
            }
            catch (CommunicationObjectFaultedException comOEx)
            {
                LWSessionManagement.LogException(comOEx);
            }
            catch (CommunicationException comEx)
            {
                LWSessionManagement.LogException(comEx);
            }
            catch (Exception ex)
            {
                LWSessionManagement.LogException(ex);
            }
            finally
            {
                if (sessionFactory != null)
                {
                    sessionFactory.Close();
                }
                sessionFactory = null;
            }
            return false;
        }

        /// <summary>
        /// Answers from a local table rather than the service. It returns true only when the
        /// workstation/application/database row exists, records exactly this ProcessStartTime and
        /// has IsActive equal to "1". Otherwise, or on error, it returns false.
        /// </summary>
        public bool IsApplicationSessionAllreadyStarted(string WorkStationID, string strApplicationName, DateTime ProcessStartTime, string databaseName)
        {
            ChannelFactory<ILWSession> sessionFactory = null;
            DataRow row = null;
            try
            {
                sessionFactory = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                ILWSession sessionProxy = sessionFactory.CreateChannel();
                object[] keyString = { WorkStationID.ToUpper(), strApplicationName.ToUpper(), databaseName.ToUpper() };
                // The three-part key must follow the primary key column order of the table
                // returned here. Rows.Contains and Rows.Find both throw when the table has no
                // primary key.
                dtSessionProcess = GetSessionsTableForWorkstation(WorkStationID);
                // The count test runs first, so an empty table skips the key lookup and ends in
                // false.
                if (dtSessionProcess.Rows.Count > 0 && dtSessionProcess.Rows.Contains(keyString))
                {
                    row = dtSessionProcess.Rows.Find(keyString);
                    if (row != null && row.ItemArray.Length > 0)
                    {
                        // Equals on a boxed DateTime is true only for another DateTime with the
                        // same tick count, so the stored time must match to the tick. IsActive is
                        // compared as text, so a stored 1 becomes "1".
                        if (row["ProcessStartTime"].Equals(ProcessStartTime) && row["IsActive"].ToString() == "1")
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    }
                }
            }
            catch (FaultException<LWError> lwException)
            {
                LWError error = lwException.Detail;
                LWSessionManagement.LogException(error);
            }
            catch (FaultException fe)
            {
                LWSessionManagement.LogException(fe);
            }
            catch (CommunicationObjectFaultedException comOEx)
            {
                LWSessionManagement.LogException(comOEx);
            }
            catch (CommunicationException comEx)
            {
                LWSessionManagement.LogException(comEx);
            }
            catch (Exception ex)
            {
                LWSessionManagement.LogException(ex);
            }
            finally
            {
                if (sessionFactory != null)
                {
                    sessionFactory.Close();
                }
                sessionFactory = null;
            }
            return false;
        }

        /// <summary>
        /// Returns the service's count of applications running on the upper-cased workstation. It
        /// returns 0 after any logged failure, which is indistinguishable from a real count of
        /// zero.
        /// </summary>
        public int NumberOfWorkStationSessionIsRuning(string WorkStationID)
        {
            int NoOfApplicationIsRunningInTheWorkstation = 0;
            ChannelFactory<ILWSession> sessionFactory = null;
            try
            {
                sessionFactory = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                ILWSession sessionProxy = sessionFactory.CreateChannel();

                NoOfApplicationIsRunningInTheWorkstation = sessionProxy.GetNoOfApplicationRunningOnWorkstation(WorkStationID.ToUpper());
            }
            catch (FaultException<LWError> lwException)
            {
                LWError error = lwException.Detail;
                LWSessionManagement.LogException(error);
            }
            catch (FaultException fe)
            {
                LWSessionManagement.LogException(fe);
            }
            catch (CommunicationObjectFaultedException comOEx)
            {
                LWSessionManagement.LogException(comOEx);
            }
            catch (CommunicationException comEx)
            {
                LWSessionManagement.LogException(comEx);
            }
            catch (Exception ex)
            {
                LWSessionManagement.LogException(ex);
            }
            finally
            {
                if (sessionFactory != null)
                {
                    sessionFactory.Close();
                }
                sessionFactory = null;
            }
            return NoOfApplicationIsRunningInTheWorkstation;

        }

        /// <summary>
        /// Upserts a process row keyed by workstation, application and database. An existing row is
        /// updated and reactivated only in the local table. A missing row, or an empty table, is
        /// created through the session service instead.
        /// </summary>
        public void AddApplicationSession(string WorkStationID, string strApplicationName, string ProcessName, DateTime ProcessStartTime, int IsLoggedIn, string databaseName)
        {
            DataRow row = null;
            try
            {
                // The key order must follow the primary key of the process table, or Rows.Find
                // will not match.
                object[] keyString = { WorkStationID.ToUpper(), strApplicationName.ToUpper(), databaseName.ToUpper() };

                dtSessionProcess = GetSessionProcessesTableForWorkstation(WorkStationID);


                if (dtSessionProcess.Rows.Count > 0)
                {
                    row = dtSessionProcess.Rows.Find(keyString);
                    if (row != null)
                    {
                        if (row.ItemArray.Length > 0)
                        {
                            // Editing by index and then calling AcceptChanges leaves the row
                            // Unchanged. Nothing from this branch reaches the service.
                            int i = dtSessionProcess.Rows.IndexOf(row);
                            dtSessionProcess.Rows[i]["WorkStationID"] = WorkStationID.ToUpper();
                            dtSessionProcess.Rows[i]["ApplicationName"] = strApplicationName.ToUpper();
                            dtSessionProcess.Rows[i]["ProcessName"] = ProcessName.ToUpper();
                            dtSessionProcess.Rows[i]["ProcessStartTime"] = ProcessStartTime;
                            dtSessionProcess.Rows[i]["IsLoggedIn"] = IsLoggedIn;
                            dtSessionProcess.Rows[i]["DatabaseName"] = databaseName.ToUpper();
                            dtSessionProcess.Rows[i]["IsActive"] = 1;
                            dtSessionProcess.AcceptChanges();
                        }
                        else
                        {
                            AddNewAppSession(WorkStationID, strApplicationName, ProcessName, ProcessStartTime, IsLoggedIn, databaseName);
                        }
                    }
                    else
                    {
                        AddNewAppSession(WorkStationID, strApplicationName, ProcessName, ProcessStartTime, IsLoggedIn, databaseName);
                    }
                }
                else
                {
                    AddNewAppSession(WorkStationID, strApplicationName, ProcessName, ProcessStartTime, IsLoggedIn, databaseName);
                }
            }
            catch (Exception ex)
            {
                // Only a generic catch exists here. Remote faults are already handled inside
                // AddNewAppSession, so this mainly logs local errors such as a missing primary key
                // or a null argument.
                LWSessionManagement.LogException(ex);
            }
        }

        /// <summary>
        /// Sends the new application session to the service, upper-casing every string argument so
        /// later upper-case key lookups can find it. All failures are logged and swallowed.
        /// </summary>
        private void AddNewAppSession(string WorkStationID, string strApplicationName, string ProcessName, DateTime ProcessStartTime, int IsLoggedIn, string databaseName)
        {
            ChannelFactory<ILWSession> sessionFactory = null;
            try
            {
                sessionFactory = new ChannelFactory<ILWSession>(LWSessionManagement.sessionServiceEndPoint);
                ILWSession sessionProxy = sessionFactory.CreateChannel();

                sessionProxy.AddApplicationSession(WorkStationID.ToUpper(), strApplicationName.ToUpper(), ProcessName.ToUpper(), ProcessStartTime, IsLoggedIn, databaseName.ToUpper());
            }
            catch (FaultException<LWError> lwException)
            {
                LWError error = lwException.Detail;
                LWSessionManagement.LogException(error);
            }
            catch (FaultException fe)
            {
                LWSessionManagement.LogException(fe);
            }
            catch (CommunicationObjectFaultedException comOEx)
            {
                LWSessionManagement.LogException(comOEx);
            }
            catch (CommunicationException comEx)
            {
                LWSessionManagement.LogException(comEx);
            }
            catch (Exception ex)
            {
                LWSessionManagement.LogException(ex);
            }
            finally
            {
                if (sessionFactory != null)
                {
                    sessionFactory.Close();
                }
                sessionFactory = null;
            }
        }

        /// <summary>
        /// Deletes the application session that matches a specific process name and start time,
        /// which are upper-cased as sent. It returns the service's answer, or false after any
        /// logged failure.
        /// </summary>
        public bool DeleteSession(string WorkStationID, string ApplicationName, string ProcessName, DateTime ProcessStartTime, string databaseName)
        {
            ChannelFactory<ILWSession> sessionFactory = null;
            try
            {
                sessionFactory = new ChannelFactory<ILWSession>(LWSessionManagement.sessionServiceEndPoint);
                ILWSession sessionProxy = sessionFactory.CreateChannel();

                return sessionProxy.DeleteApplicationSessionByProcess(WorkStationID.ToUpper(), ApplicationName.ToUpper(), ProcessName.ToUpper(), ProcessStartTime, databaseName.ToUpper());
            }
            catch (FaultException<LWError> lwException)
            {
                LWError error = lwException.Detail;
                LWSessionManagement.LogException(error);
            }
            catch (FaultException fe)
            {
                LWSessionManagement.LogException(fe);
            }
            catch (CommunicationObjectFaultedException comOEx)
            {
                LWSessionManagement.LogException(comOEx);
            }
            catch (CommunicationException comEx)
            {
                LWSessionManagement.LogException(comEx);
            }
            catch (Exception ex)
            {
                LWSessionManagement.LogException(ex);
            }
            finally
            {
                if (sessionFactory != null)
                {
                    sessionFactory.Close();
                }
                sessionFactory = null;
            }
            return false;
        }


        /// <summary>
        /// Deletes the application session for the workstation, application and database, without
        /// regard to process. It returns the service's answer, or false after any logged failure.
        /// </summary>
        public bool DeleteSession(string WorkStationID, string ApplicationName, string databaseName)
        {
            ChannelFactory<ILWSession> sessionFactory = null;
            try
            {
                sessionFactory = new ChannelFactory<ILWSession>(LWSessionManagement.sessionServiceEndPoint);
                ILWSession sessionProxy = sessionFactory.CreateChannel();

                return sessionProxy.DeleteApplicationSession(WorkStationID.ToUpper(), ApplicationName.ToUpper(), databaseName.ToUpper());
            }
            catch (FaultException<LWError> lwException)
            {
                LWError error = lwException.Detail;
                LWSessionManagement.LogException(error);
            }
            catch (FaultException fe)
            {
                LWSessionManagement.LogException(fe);
            }
            catch (CommunicationObjectFaultedException comOEx)
            {
                LWSessionManagement.LogException(comOEx);
            }
            catch (CommunicationException comEx)
            {
                LWSessionManagement.LogException(comEx);
            }
            catch (Exception ex)
            {
                LWSessionManagement.LogException(ex);
            }
            finally
            {
                if (sessionFactory != null)
                {
                    sessionFactory.Close();
                }
                sessionFactory = null;
            }
            return false;
        }

        #endregion
    }
}
