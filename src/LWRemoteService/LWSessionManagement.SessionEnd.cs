/*
 * Ends workstation sessions and answers session, process and license queries for the remote
 * service by calling a WCF session service (and, in one delete overload, a license service) and by
 * reading in-process DataTables. Each remote call builds its own ChannelFactory from a static
 * endpoint, makes one call, logs any failure and returns a default, and closes the factory in
 * finally. The delete methods work in a fixed order: the server session first, then the matching
 * dtLWCurrentInfo row, then the activity and timeout records, and finally DatabaseName is cleared
 * once that table is empty. Filter values are upper-cased and passed through FilterLiteral.
 */
using System;
using System.Data;
using System.ServiceModel;

using PRILETOR.LWServiceDataContracts;
using PRILETOR.LWALSContract;
using LWPlatform;
using System.ServiceProcess;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWRemoteService
{
    public partial class LWSessionManagement:MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// It deletes the sessions.
        /// </summary>
        /// <param name="WorkStationID">WorkStation ID as string.</param>
        /// <param name="databaseName">Database name as string.</param>
        public void DeleteSession(string WorkStationID, string databaseName)
        {
            // Declared outside the try so the finally block can close the factory whichever catch
            // runs, or if none runs.
            ChannelFactory<ILWSession> sessionServiceHttpClient = null;
            DataRow[] sessionRow = null;
            try
            {
                // A new factory is built on every call and is not reused between calls.
                sessionServiceHttpClient = new ChannelFactory<ILWSession>(LWSessionManagement.sessionServiceEndPoint);
                ILWSession sessionProxy = sessionServiceHttpClient.CreateChannel();
                // An empty session type is sent here, whereas the four-argument overload sends the
                // caller's type upper-cased.
                sessionProxy.DeleteSession(WorkStationID.ToUpper(), databaseName.ToUpper(), string.Empty);
                // Select is skipped when the cached table has no rows, so a session unknown to
                // this process only goes through the remote and record deletes.
                if (dtLWCurrentInfo.Rows.Count > 0)
                {
                    // FilterLiteral doubles single quotes, so a workstation O'HARA becomes
                    // WorkStationID='O''HARA' and stays one literal. A null WorkStationID throws
                    // at ToUpper and ends in the general catch below.
                    sessionRow = dtLWCurrentInfo.Select("WorkStationID='" + FilterLiteral(WorkStationID.ToUpper()) + "' And DatabaseName='" + FilterLiteral(databaseName.ToUpper()) + "'");
                    if (sessionRow.Length > 0)
                    {
                        // Only the first match is removed. Any further duplicate rows for the same
                        // pair stay in the table.
                        int rowIndex = dtLWCurrentInfo.Rows.IndexOf(sessionRow[0]);
                        dtLWCurrentInfo.Rows[rowIndex].Delete();
                        // AcceptChanges physically removes the row marked Deleted. Without it the
                        // row would stay in Rows in the Deleted state and the Rows.Count == 0 test
                        // below would never become true.
                        dtLWCurrentInfo.AcceptChanges();
                    }
                }
                // These run only if the remote delete did not throw. After a service fault the
                // activity and timeout records are left in place.
                DeleteSystemActivityTime(WorkStationID, databaseName);
                DeleteSystemTimeOutRecord(WorkStationID, databaseName);

                // Zero rows means no workstation or database pair is cached in this process any
                // more, so the shared DatabaseName is cleared.
                if (dtLWCurrentInfo.Rows.Count == 0)
                {
                    DatabaseName = null;
                    // The "." machine name means the local computer. Refresh re-reads the named
                    // service's properties and does not start or stop it.
                    ServiceController controller = new ServiceController("LWPlatformService64", ".");
                    controller.Refresh();
                }
            }
            catch (FaultException<LWError> ce)
            {
                // The catches run from most to least specific: FaultException<LWError> derives
                // from FaultException, and both FaultException and
                // CommunicationObjectFaultedException derive from CommunicationException. Putting
                // a base type earlier would not compile. For a typed fault, only its LWError
                // detail is logged.
                LWError lwError = ce.Detail;
                LogException(lwError);
            }
            catch (FaultException fe)
            {
                LogException(fe);
            }
            catch (CommunicationObjectFaultedException fe)
            {
                LogException(fe);
            }
            catch (CommunicationException ce)
            {
                LogException(ce);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            finally
            {
                // Close runs outside the try, so an exception it throws, for example on a factory
                // that has faulted, reaches the caller instead of being logged.
                if (sessionServiceHttpClient != null)
                {
                    sessionServiceHttpClient.Close();
                }
                sessionServiceHttpClient = null;
            }
        }

        /// <summary>
        /// It deletes the sessions.
        /// </summary>
        /// <param name="WorkStationID">WorkStation ID as string.</param>
        /// <param name="databaseName">Database name as string.</param>
        public void DeleteSession(string WorkStationID, string databaseName, string strSessionType, string strSite)
        {
            ChannelFactory<ILWSession> sessionServiceHttpClient = null;
            ChannelFactory<ILWLicense> licenseServiceHttpClient = null;
            DataRow[] sessionRow = null;
            // This is the value passed to DeleteSiteSession when no active session row is found
            // below.
            int UserId = 1;

            try
            {
                // Both factories are created up front, and the finally block closes each one that
                // was created.
                licenseServiceHttpClient = new ChannelFactory<ILWLicense>(LWSessionManagement.licenseServiceEndPoint);

                ILWLicense licenseProxy = licenseServiceHttpClient.CreateChannel();
                sessionServiceHttpClient = new ChannelFactory<ILWSession>(LWSessionManagement.sessionServiceEndPoint);
                ILWSession sessionProxy = sessionServiceHttpClient.CreateChannel();
                // The session type is upper-cased for the session service but is passed unchanged
                // to the license service below.
                sessionProxy.DeleteSession(WorkStationID.ToUpper(), databaseName.ToUpper(), strSessionType.ToUpper());
                if (dtLWCurrentInfo.Rows.Count > 0)
                {
                    sessionRow = dtLWCurrentInfo.Select("WorkStationID='" + FilterLiteral(WorkStationID.ToUpper()) + "' And DatabaseName='" + FilterLiteral(databaseName.ToUpper()) + "'");
                    if (sessionRow.Length > 0)
                    {
                        int rowIndex = dtLWCurrentInfo.Rows.IndexOf(sessionRow[0]);
                        dtLWCurrentInfo.Rows[rowIndex].Delete();
                        dtLWCurrentInfo.AcceptChanges();
                    }
                }

                // The session table is fetched after the remote delete, so it holds whatever the
                // service still reports for this pair. The result also replaces the shared
                // dtSession field.
                dtSession = sessionProxy.GetSessionTable();
                // Concatenating the char '1' produces ...and IsActive=1. Only active rows are used
                // to look up the user.
                sessionRow = dtSession.Select("WorkStationID='" + FilterLiteral(WorkStationID.ToUpper()) + "' And DatabaseName='" + FilterLiteral(databaseName.ToUpper()) + "' and IsActive=" + '1');

                if (sessionRow.Length > 0)
                {
                    // A DBNull UserId becomes an empty string, and Convert.ToInt32 rejects it with
                    // a FormatException. The general catch then logs it, and the license delete
                    // and record deletes below are skipped.
                    UserId = Convert.ToInt32(Convert.ToString(sessionRow[0]["UserId"]));
                }

                // WorkStationID, databaseName and strSessionType go to the license service exactly
                // as passed, not upper-cased.
                licenseProxy.DeleteSiteSession(WorkStationID, databaseName, strSessionType, UserId, strSite);

                DeleteSystemActivityTime(WorkStationID, databaseName);
                DeleteSystemTimeOutRecord(WorkStationID, databaseName);

                if (dtLWCurrentInfo.Rows.Count == 0)
                {
                    DatabaseName = null;
                    // Refreshes a differently named local service from the one used in the
                    // two-argument overload.
                    ServiceController controller = new ServiceController("LWPlatformService", ".");
                    controller.Refresh();
                }
            }
            catch (FaultException<LWError> ce)
            {
                LWError lwError = ce.Detail;
                LogException(lwError);
            }
            catch (FaultException fe)
            {
                LogException(fe);
            }
            catch (CommunicationObjectFaultedException fe)
            {
                LogException(fe);
            }
            catch (CommunicationException ce)
            {
                LogException(ce);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            finally
            {
                if (sessionServiceHttpClient != null)
                {
                    sessionServiceHttpClient.Close();
                }

                if (licenseServiceHttpClient != null)
                {
                    licenseServiceHttpClient.Close();
                }

                licenseServiceHttpClient = null;
                sessionServiceHttpClient = null;
            }
        }

        /// <summary>
        /// Wraps up the DeleteSession() method.
        /// </summary>
        /// <param name="WorkStationID">WorkStation ID as string.</param>
        /// <param name="databaseName">Database name as string.</param>
        public void DeleteWorkStationSession(string WorkStationID, string databaseName)
        {
            // Forwards the call as is, so all error handling and the cleanup order come from
            // DeleteSession.
            DeleteSession(WorkStationID, databaseName);
        }

        /// <summary>
        /// Wraps up the DeleteSession() method.
        /// </summary>
        /// <param name="WorkStationID">WorkStation ID as string.</param>
        /// <param name="databaseName">Database name as string.</param>
        public void DeleteWorkStationSession(string WorkStationID, string databaseName, string strSessionType, string strSite)
        {
            // Forwards the call as is to the four-argument DeleteSession, including its
            // license-service step.
            DeleteSession(WorkStationID, databaseName, strSessionType, strSite);
        }

        /// <summary>
        /// Deletes the dangling workstation record from "LWCURRENTINFO" table.
        /// </summary>
        /// <param name="WorkStationID">WorkStationID.</param>
        /// <param name="databaseName">Database name.</param>
        /// <returns>true/false</returns>
        public bool DeleteDanglingWorkStationFromLWCurrentInfo(string WorkStationID, string databaseName)
        {
            try
            {
                // Only local cleanup is done here. Unlike DeleteSession, no remote service is
                // called and no activity or timeout records are removed.
                if (dtLWCurrentInfo.Rows.Count > 0)
                {
                    DataRow[] sessionRow = dtLWCurrentInfo.Select("WorkStationID='" + FilterLiteral(WorkStationID.ToUpper()) + "' And DatabaseName='" + FilterLiteral(databaseName.ToUpper()) + "'");
                    if (sessionRow.Length > 0)
                    {
                        // Like DeleteSession, this removes only the first matching row and commits
                        // it with AcceptChanges.
                        int rowIndex = dtLWCurrentInfo.Rows.IndexOf(sessionRow[0]);
                        dtLWCurrentInfo.Rows[rowIndex].Delete();
                        dtLWCurrentInfo.AcceptChanges();
                        // True means one cached row was removed.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The text after '|' tags the log entry with this method.
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LEVEL_1.ToString(), 
                    LWPlatform.Error.LOG_TYPE.BUSINESS_LAYER.ToString()+"|DeleteDanglWrk");
            }
            // Reached when the table is empty, when no row matches, or after a logged exception.
            return false;
        }

        /// <summary>
        /// Check whether the workstationID is running a session or not.
        /// </summary>
        /// <param name="WorkStationID">Workstation ID.</param>
        /// <returns>True/False.</returns>
        private bool IsWorkStationIDPresentInSession(string WorkStationID)
        {
            ChannelFactory<ILWSession> sessionServiceHttpClient = null;
            try
            {
                // Unlike DeleteSession, this passes the endpoint field without the class
                // qualifier. It resolves to the same static member.
                sessionServiceHttpClient = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                ILWSession sessionProxy = sessionServiceHttpClient.CreateChannel();

                // The service checks by workstation only, with no database filter.
                return sessionProxy.IsWorkstationSessionRunning(WorkStationID.ToUpper());
            }
            catch (FaultException<LWError> ce)
            {
                LWError lwError = ce.Detail;
                LogException(lwError);
            }
            catch (FaultException fe)
            {
                LogException(fe);
            }
            catch (CommunicationObjectFaultedException fe)
            {
                LogException(fe);
            }
            catch (CommunicationException ce)
            {
                LogException(ce);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            finally
            {
                if (sessionServiceHttpClient != null)
                {
                    sessionServiceHttpClient.Close();
                }
                sessionServiceHttpClient = null;
            }

            // Reached only after an exception, so a failed call reads as "no session running".
            return false;
        }

        /// <summary>
        /// Gets the "CURRENTINFO" table as dataset.
        /// </summary>
        /// <param name="WorkStationID">WorkStation ID as string.</param>
        /// <returns>Dataset.</returns>
        public DataSet GetDanglingWorkStationSession(string WorkStationID, string databaseName)
        {
            DataSet curInfoDataSet = new DataSet();
            try
            {
                // The result always uses a fresh single-column table, so callers never get a
                // reference into the cached dtLWCurrentInfo.
                DataTable CloneCurrentInfoTable = new DataTable("LWCurrentInfo");
                DataColumn WorkStationIDColumn = new DataColumn("WorkStationID", Type.GetType("System.String"));
                CloneCurrentInfoTable.Columns.Add(WorkStationIDColumn);

                DataRow[] curInfoRowsFound = null;

                if (dtLWCurrentInfo.Rows.Count > 0)
                {
                    curInfoRowsFound = dtLWCurrentInfo.Select("WorkStationID='" + FilterLiteral(WorkStationID.ToUpper()) + "' And DatabaseName='" + FilterLiteral(databaseName.ToUpper()) + "'");
                    if (curInfoRowsFound.Length > 0)
                    {
                        for (int i = 0; i < curInfoRowsFound.Length; i++)
                        {
                            DataRow dr = CloneCurrentInfoTable.NewRow();
                            // ItemArray[0] relies on WorkStationID being the first column of
                            // dtLWCurrentInfo. Reordering that table's columns would copy the
                            // wrong value.
                            dr["WorkStationID"] = curInfoRowsFound[i].ItemArray[0];
                            CloneCurrentInfoTable.Rows.Add(dr);
                            CloneCurrentInfoTable.AcceptChanges();
                        }
                    }
                }
                // When nothing matches, the set holds an empty table. An exception thrown before
                // this line leaves the set with no tables at all.
                curInfoDataSet.Tables.Add(CloneCurrentInfoTable);
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LEVEL_1.ToString(),
                    LWPlatform.Error.LOG_TYPE.BUSINESS_LAYER.ToString()+"|GetDangWrkSession");
            }

            return curInfoDataSet;

        }

        /// <summary>
        /// Get's the Session Process Dataset.
        /// </summary>
        /// <param name="WorkStationID">Workstation ID.</param>
        /// <returns>Dataset.</returns>
        public DataSet GetSessionProcessDataset(string WorkStationID, string databaseName)
        {
            // An empty DataSet is what is returned if the remote call fails.
            DataSet sesssionProcessDataset = new DataSet();
            ChannelFactory<ILWSession> sessionServiceHttpClient = null;
            try
            {
                sessionServiceHttpClient = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                ILWSession sessionProxy = sessionServiceHttpClient.CreateChannel();

                // The service's DataSet replaces the empty one. If the service returns null, null
                // is returned.
                sesssionProcessDataset = sessionProxy.GetSessionProcessDataset(WorkStationID.ToUpper(), databaseName.ToUpper());
            }
            catch (FaultException<LWError> ce)
            {
                LWError lwError = ce.Detail;
                LogException(lwError);
            }
            catch (FaultException fe)
            {
                LogException(fe);
            }
            catch (CommunicationObjectFaultedException fe)
            {
                LogException(fe);
            }
            catch (CommunicationException ce)
            {
                LogException(ce);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            finally
            {
                if (sessionServiceHttpClient != null)
                {
                    sessionServiceHttpClient.Close();
                }
                sessionServiceHttpClient = null;
            }
            return sesssionProcessDataset;
        }

        /// <summary>
        /// Gets the CurrentInfo Dataset table.
        /// </summary>
        /// <param name="WorkStationID">WorkStation ID.</param>
        /// <returns></returns>
        public DataSet GetLWCurrentInfoDataset(string WorkStationID)
        {
            // If an exception is thrown before the table is added, the caller gets this DataSet
            // with no tables.
            DataSet CurrentInfoDataSet = new DataSet();
            string strUserInitials = string.Empty;
            string strPassword = string.Empty;
            bool blnForSession = false;
            try
            {
                DataTable CloneCurrentInfoTable = new DataTable("LWCurrentInfo");
                DataColumn databaseNameColumn = new DataColumn("DatabaseName", Type.GetType("System.String"));
                CloneCurrentInfoTable.Columns.Add(databaseNameColumn);
                databaseNameColumn = new DataColumn("UserInitials", Type.GetType("System.String"));
                CloneCurrentInfoTable.Columns.Add(databaseNameColumn);
                databaseNameColumn = new DataColumn("UserPassword", Type.GetType("System.String"));
                CloneCurrentInfoTable.Columns.Add(databaseNameColumn);
                databaseNameColumn = new DataColumn("SelectedLanguageID", Type.GetType("System.Int32"));
                CloneCurrentInfoTable.Columns.Add(databaseNameColumn);
                databaseNameColumn = new DataColumn("SelectedLanguage", Type.GetType("System.String"));
                CloneCurrentInfoTable.Columns.Add(databaseNameColumn);

                DataRow[] curInfoRowsFound = null;

                if (dtLWCurrentInfo.Rows.Count > 0)
                {
                    // Unlike the other lookups in this class, WorkStationID is matched exactly as
                    // passed, without ToUpper. The session fallback below does upper-case it.
                    curInfoRowsFound = dtLWCurrentInfo.Select("WorkStationID='" + FilterLiteral(WorkStationID) + "'");

                    if (curInfoRowsFound.Length > 0)
                    {

                        for (int i = 0; i < curInfoRowsFound.Length; i++)
                        {
                            DataRow dr = CloneCurrentInfoTable.NewRow();
                            // The copy relies on dtLWCurrentInfo's column positions, 1 to 5,
                            // holding database name, initials, password, language ID and language
                            // in that order. Values are copied exactly as cached.
                            dr["DatabaseName"] = curInfoRowsFound[i].ItemArray[1];
                            dr["UserInitials"] = curInfoRowsFound[i].ItemArray[2];
                            dr["UserPassword"] = curInfoRowsFound[i].ItemArray[3];
                            dr["SelectedLanguageID"] = curInfoRowsFound[i].ItemArray[4];
                            dr["SelectedLanguage"] = curInfoRowsFound[i].ItemArray[5];
                            CloneCurrentInfoTable.Rows.Add(dr);
                            CloneCurrentInfoTable.AcceptChanges();
                        }


                    }
                    else
                    {
                        // A cached table with rows, none of them for this workstation, also falls
                        // back to the session data.
                        blnForSession = true;
                    }
                }
                else
                {
                    // An empty cache, such as right after the last DeleteSession, rebuilds the
                    // info from the session service.
                    blnForSession = true;
                }

                //when the CurrentInfo databale of the workstation is cleared then 
                //create CurrentInfo from LWSession.
                if (blnForSession)
                {
                    // This replaces the shared dtSession field with the sessions for this
                    // workstation.
                    dtSession = GetSessionsTableForWorkstation(WorkStationID);

                    if (dtSession.Rows.Count > 0)
                    {
                        // Only the first active row is used, so this path yields at most one row
                        // even if sessions exist for several databases.
                        curInfoRowsFound = dtSession.Select("WorkStationID='" + FilterLiteral(WorkStationID.ToUpper()) + "' and IsActive=" + '1');

                        if (curInfoRowsFound.Length > 0)
                        {
                            DataRow dr = CloneCurrentInfoTable.NewRow();
                            strUserInitials = Convert.ToString(curInfoRowsFound[0]["UserInitials"]);
                            // The stored password is first turned back into plain text using the
                            // row's initials and database name.
                            strPassword = GetPlanPasswordFromEncrypted(Convert.ToString(curInfoRowsFound[0]["UserInitials"]),
                                Convert.ToString(curInfoRowsFound[0]["UserPassword"]), Convert.ToString(curInfoRowsFound[0]["DatabaseName"]));
                            // The plain initials and password are then encrypted again with
                            // EncryptNew, so this path returns newly encrypted values while the
                            // cached path returns the stored ones.
                            strUserInitials = LWAuthenticateUtility.EncryptNew(strUserInitials, "PRILETOR");
                            strPassword = LWAuthenticateUtility.EncryptNew(strPassword, "PRILETOR");
                            dr["DatabaseName"] = Convert.ToString(curInfoRowsFound[0]["DatabaseName"]);
                            dr["UserInitials"] = strUserInitials;
                            dr["UserPassword"] = strPassword;
                            dr["SelectedLanguageID"] = Convert.ToInt32(Convert.ToString(curInfoRowsFound[0]["SelectedLanguageID"]));
                            dr["SelectedLanguage"] = Convert.ToString(curInfoRowsFound[0]["SelectedLanguage"]);
                            CloneCurrentInfoTable.Rows.Add(dr);
                            CloneCurrentInfoTable.AcceptChanges();
                        }
                    }
                }
                // The table is added last, so callers see either a complete table (possibly empty)
                // or no table at all.
                CurrentInfoDataSet.Tables.Add(CloneCurrentInfoTable);
                CurrentInfoDataSet.AcceptChanges();

            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LEVEL_1.ToString(), 
                    LWPlatform.Error.LOG_TYPE.BUSINESS_LAYER.ToString()+"|GetCurrentInfo");
            }
            return CurrentInfoDataSet;
        }

        /// <summary>
        /// Get's the number of workstaion running by counting number of repeatation 
        /// of the workstation.
        /// </summary>
        /// <param name="WorkStationID">Workstation ID.</param>
        /// <returns></returns>
        public int GetNumberOfWorkstationIsExistInSessionprocesses(string WorkStationID)
        {
            int NoApp = 0;
            ChannelFactory<ILWSession> sessionServiceHttpClient = null;
            try
            {
                sessionServiceHttpClient = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                ILWSession sessionProxy = sessionServiceHttpClient.CreateChannel();

                // The count comes from the service and is not checked against the local tables. It
                // is 0 after a failure.
                NoApp = sessionProxy.GetNoOfApplicationRunningOnWorkstation(WorkStationID.ToUpper());
            }
            catch (FaultException<LWError> ce)
            {
                LWError lwError = ce.Detail;
                LogException(lwError);
            }
            catch (FaultException fe)
            {
                LogException(fe);
            }
            catch (CommunicationObjectFaultedException fe)
            {
                LogException(fe);
            }
            catch (CommunicationException ce)
            {
                LogException(ce);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            finally
            {
                if (sessionServiceHttpClient != null)
                {
                    sessionServiceHttpClient.Close();
                }
                sessionServiceHttpClient = null;
            }

            return NoApp;
        }

        /// <summary>
        /// Get's the number of workstaion running by counting number of repeatation 
        /// of the workstation.
        /// </summary>
        /// <param name="WorkStationID">Workstation ID.</param>
        /// <returns></returns>
        public int GetNumberOfWorkstationIsExistInSessionprocesses(string WorkStationID, string ApplicationName)
        {
            int NoApp = 0;
            try
            {
                // Refreshes the shared dtSessionProcess field before counting, so the count
                // reflects that fetch.
                dtSessionProcess = GetSessionProcessesTable();
                DataRow[] drYesRows = null;

                if (dtSessionProcess.Rows.Count > 0)
                {
                    // The resulting filter reads, for example, WorkStationID='WS1' and
                    // IsLoggedIn=1 and IsActive=1 and ApplicationName='APP'. All three conditions
                    // must hold.
                    drYesRows = dtSessionProcess.Select("WorkStationID='" + FilterLiteral(WorkStationID.ToUpper()) +
                        "' and IsLoggedIn=" + '1' + " and IsActive=" + '1' + " and ApplicationName='" + FilterLiteral(ApplicationName.ToUpper()) + "'");
                    // Each matching row counts once. Rows that are logged out or inactive are not
                    // counted.
                    NoApp = drYesRows.Length;

                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            return NoApp;
        }

        /// <summary>
        /// Updates the session process.
        /// </summary>
        /// <param name="WorkStationID">WorkStation ID as string.</param>
        /// <param name="ApplicationName">Application Name as string.</param>
        /// <param name="databaseName">Database name as string.</param>
        public void UpdateSessionProcess(string WorkStationID, string ApplicationName, string databaseName)
        {
        }

        /// <summary>
        /// Get's the process names in SESSIONPROCESSES
        /// </summary>
        /// <param name="WorkStationID">Workstation ID.</param>
        /// <returns>Datset.</returns>
        public DataSet GetProcessnameFromSessionProcess(string WorkStationID, string databaseName)
        {
            DataSet ProcessDataset = new DataSet();
            try
            {
                // The table is named SESSIONPROCESSES and has a single ApplicationName column.
                DataTable CloneProcessTable = new DataTable("SESSIONPROCESSES");
                DataColumn Col = new DataColumn("ApplicationName", Type.GetType("System.String"));
                CloneProcessTable.Columns.Add(Col);
                DataRow[] rowsFound = null;

                // Refreshes the shared dtSessionProcess before filtering, as the counting overload
                // does.
                dtSessionProcess = GetSessionProcessesTable();

                if (dtSessionProcess.Rows.Count > 0)
                {
                    rowsFound = dtSessionProcess.Select("WorkStationID='" + FilterLiteral(WorkStationID.ToUpper()) + "' And DatabaseName='" + FilterLiteral(databaseName.ToUpper()) + "'");

                    if (rowsFound.Length > 0)
                    {
                        for (int i = 0; i < rowsFound.Length; i++)
                        {
                            DataRow dr = CloneProcessTable.NewRow();
                            // ItemArray[1] relies on the process table's second column being the
                            // application name. Names are not de-duplicated, so one name can
                            // appear on several rows.
                            dr["ApplicationName"] = rowsFound[i].ItemArray[1];
                            CloneProcessTable.Rows.Add(dr);
                            CloneProcessTable.AcceptChanges();
                        }
                    }
                }

                // If nothing matches, the set holds an empty table.
                ProcessDataset.Tables.Add(CloneProcessTable);
                ProcessDataset.AcceptChanges();
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return ProcessDataset;

        }

        /// <summary>
        /// Get's the number of active sessions in LWSESSIONS.
        /// </summary>
        /// <returns>int.</returns>
        public int GetActiveSessions()
        {
            int NoApp = 0;
            try
            {
                // Counts every row that GetSessionsTable returns. No IsActive filter is applied
                // here.
                dtSession = GetSessionsTable();
                NoApp = dtSession.Rows.Count;

            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return NoApp;
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        private void DesposeObject()
        {
            // The static DeleteSessions reads dtLWCurrentInfo and DatabaseName, so both are
            // static. Clearing them affects every instance, and later methods that read
            // dtLWCurrentInfo.Rows then throw and log a NullReferenceException.
            dtLWCurrentInfo = null;
            dtSession = null;
            dtSessionProcess = null;
            DatabaseName = null;
        }

        /// <summary>
        /// Get's the number of license allocated by an application.
        /// </summary>
        /// <param name="strApplicationName">Application Name.</param>
        /// <returns>Integer.</returns>
        public int GetNoOfLicenseAllocatedByApplication(string strApplicationName, string databaseName)
        {
            int iRetVal = 0;
            DataRow[] rowsFound = null;
            try
            {
                // Reloads the shared session-process table so the count reflects that fetch.
                dtSessionProcess = GetSessionProcessesTable();

                if (dtSessionProcess.Rows.Count > 0)
                {
                    // Counts active process rows for the application in one database. For example,
                    // two active rows for APP in DB1 return 2.
                    rowsFound = dtSessionProcess.Select("ApplicationName='" + FilterLiteral(strApplicationName.ToUpper()) + "' And DatabaseName='" +
                        FilterLiteral(databaseName.ToUpper()) + "' and IsActive=" + '1');
                    iRetVal = rowsFound.Length;
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return iRetVal;
        }

        /// <summary>
        /// Get's the number of license allocated by an application.
        /// </summary>
        /// <param name="strApplicationName">Application Name.</param>
        /// <returns>Integer.</returns>
        public int GetNoOfLicenseAllocatedByApplication(string strApplicationName)
        {
            int iRetVal = 0;

            ChannelFactory<ILWSession> sessionServiceHttpClient = null;
            try
            {
                sessionServiceHttpClient = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                ILWSession sessionProxy = sessionServiceHttpClient.CreateChannel();

                // Unlike the two-argument overload, this counts across all databases and asks the
                // service rather than the local table.
                iRetVal = sessionProxy.GetNoOfApplicationInstanceRunning(strApplicationName.ToUpper());
            }
            catch (FaultException<LWError> ce)
            {
                LWError lwError = ce.Detail;
                LogException(lwError);
            }
            catch (FaultException fe)
            {
                LogException(fe);
            }
            catch (CommunicationObjectFaultedException fe)
            {
                LogException(fe);
            }
            catch (CommunicationException ce)
            {
                LogException(ce);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            finally
            {
                if (sessionServiceHttpClient != null)
                {
                    sessionServiceHttpClient.Close();
                }
                sessionServiceHttpClient = null;
            }
            return iRetVal;
        }

        /// <summary>
        /// Returns the toal number of license allocated.
        /// </summary>
        /// <returns></returns>
        public int GetTotalNoOfLicenseAllocated()
        {
            int iRetVal = 0;

            ChannelFactory<ILWSession> sessionServiceHttpClient = null;
            try
            {
                sessionServiceHttpClient = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                ILWSession sessionProxy = sessionServiceHttpClient.CreateChannel();

                // Returns 0 if the call fails, which callers cannot tell apart from a real count
                // of zero.
                iRetVal = sessionProxy.GetTotalNoOfLicenseAllocated();
            }
            catch (FaultException<LWError> ce)
            {
                LWError lwError = ce.Detail;
                LogException(lwError);
            }
            catch (FaultException fe)
            {
                LogException(fe);
            }
            catch (CommunicationObjectFaultedException fe)
            {
                LogException(fe);
            }
            catch (CommunicationException ce)
            {
                LogException(ce);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            finally
            {
                if (sessionServiceHttpClient != null)
                {
                    sessionServiceHttpClient.Close();
                }
                sessionServiceHttpClient = null;
            }

            return iRetVal;
        }

        /// <summary>
        /// Gets the active notification time.
        /// </summary>
        /// <param name="WorkStationID">WorkStationID as string.</param>
        /// <param name="databaseName">Database name as string</param>
        /// <returns>DateTime.</returns>
        public DateTime GetActiveNotifyTime(string WorkStationID, string databaseName)
        {
            // new DateTime() is DateTime.MinValue, and it is what callers receive after a failure.
            DateTime ActiveNotifyTime = new DateTime();

            ChannelFactory<ILWSession> sessionServiceHttpClient = null;
            try
            {
                sessionServiceHttpClient = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                ILWSession sessionProxy = sessionServiceHttpClient.CreateChannel();

                // Both keys are upper-cased to match the form the other session calls use.
                ActiveNotifyTime = sessionProxy.GetActiveNotifyTime(WorkStationID.ToUpper(), databaseName.ToUpper());
            }
            catch (FaultException<LWError> ce)
            {
                LWError lwError = ce.Detail;
                LogException(lwError);
            }
            catch (FaultException fe)
            {
                LogException(fe);
            }
            catch (CommunicationObjectFaultedException fe)
            {
                LogException(fe);
            }
            catch (CommunicationException ce)
            {
                LogException(ce);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            finally
            {
                if (sessionServiceHttpClient != null)
                {
                    sessionServiceHttpClient.Close();
                }
                sessionServiceHttpClient = null;
            }

            return ActiveNotifyTime;
        }

        /// <summary>
        /// UpdateActiveNotifyTime() - method for updating the active the ActivityNotifyTime 
        /// with the current sysdatetime
        /// </summary>
        /// <param name="WorkStationID">workstation id to be updated</param>
        /// <param name="ActivityNotifyDateTime">sysdatetime of the pc</param>
        public void UpdateActiveNotifyTime(string WorkStationID, DateTime ActivityNotifyDateTime, string databaseName)
        {
            ChannelFactory<ILWSession> sessionServiceHttpClient = null;
            try
            {
                sessionServiceHttpClient = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                ILWSession sessionProxy = sessionServiceHttpClient.CreateChannel();

                // The timestamp is sent as given. Only the workstation and database names are
                // upper-cased.
                sessionProxy.UpdateActiveNotifyTime(WorkStationID.ToUpper(), ActivityNotifyDateTime, databaseName.ToUpper());
            }
            catch (FaultException<LWError> ce)
            {
                LWError lwError = ce.Detail;
                LogException(lwError);
            }
            catch (FaultException fe)
            {
                LogException(fe);
            }
            catch (CommunicationObjectFaultedException fe)
            {
                LogException(fe);
            }
            catch (CommunicationException ce)
            {
                LogException(ce);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            finally
            {
                if (sessionServiceHttpClient != null)
                {
                    sessionServiceHttpClient.Close();
                }
                sessionServiceHttpClient = null;
            }
        }

        /// <summary>
        /// Gets the time differnce in minutes between active notification time
        /// in the workstation and the current time in the server.
        /// </summary>
        /// <param name="WorkStationID">Workstation ID.</param>
        /// <param name="databaseName">Database Name</param>
        /// <returns>Int.</returns>
        public int GetDiffBetweenActiveNotifyDateTimeAndCurrentDateTime(string WorkStationID, string databaseName)
        {
            int i;
            try
            {
                // A failed lookup returns DateTime.MinValue, so the difference becomes a very
                // large number of minutes rather than 0.
                DateTime ActiveNotifyTime = GetActiveNotifyTime(WorkStationID, databaseName);
                TimeSpan ts;

                // Uses this process's local clock. A notify time stamped by another clock can make
                // the difference negative.
                ts = DateTime.Now.Subtract(ActiveNotifyTime);

                // Convert.ToInt32 rounds half to even, so 12.5 minutes gives 12 and 13.5 gives 14.
                i = Convert.ToInt32(ts.TotalMinutes);
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, LWPlatform.Error.SECURITY_LEVEL.LEVEL_2.ToString(), 
                    LWPlatform.Error.LOG_TYPE.DATA_LAYER.ToString()+"|GetDiffActiveCurrent");
                // The result is 0 only when the subtraction or conversion throws. A failed remote
                // lookup does not reach this catch.
                i = 0;
            }

            return i;
        }

        /// <summary>
        /// Update the session type.
        /// </summary>
        /// <param name="WorkStationID">WorkStationID as string.</param>
        /// <param name="databaseName">Database name as string</param>
        public void UpdateSessionType(string WorkStationID, string databaseName)
        {
            ChannelFactory<ILWSession> sessionServiceHttpClient = null;
            try
            {

            }
            finally
            {
                if (sessionServiceHttpClient != null)
                {
                    sessionServiceHttpClient.Close();
                }
                sessionServiceHttpClient = null;
            }
        }

        #region Private Methods

        /// <summary>
        /// Quotes a value for use inside a string literal of a DataTable filter expression.
        /// </summary>
        /// <param name="value">Value as string.</param>
        /// <returns>Quoted value.</returns>
        private static string FilterLiteral(string value)
        {
            // Doubling each single quote keeps a value inside a quoted DataTable filter literal,
            // so AB'C becomes AB''C. Null is returned as null, and concatenation then treats it as
            // an empty string.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Gets the active notification time.
        /// </summary>
        /// <param name="WorkStationID">WorkStationID as string.</param>
        /// <param name="databaseName">Database name as string</param>
        /// <returns>DateTime.</returns>
        private static DateTime GetActiveNotifyDateTime(string WorkStationID, string databaseName)
        {
            // A static twin of GetActiveNotifyTime, usable from the static helpers. It also
            // returns DateTime.MinValue on failure.
            DateTime ActiveNotifyTime = new DateTime();
            ChannelFactory<ILWSession> sessionServiceHttpClient = null;
            try
            {
                sessionServiceHttpClient = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                ILWSession sessionProxy = sessionServiceHttpClient.CreateChannel();

                ActiveNotifyTime = sessionProxy.GetActiveNotifyTime(WorkStationID.ToUpper(), databaseName.ToUpper());
            }
            catch (FaultException<LWError> ce)
            {
                LWError lwError = ce.Detail;
                LogException(lwError);
            }
            catch (FaultException fe)
            {
                LogException(fe);
            }
            catch (CommunicationObjectFaultedException fe)
            {
                LogException(fe);
            }
            catch (CommunicationException ce)
            {
                LogException(ce);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            finally
            {
                if (sessionServiceHttpClient != null)
                {
                    sessionServiceHttpClient.Close();
                }
                sessionServiceHttpClient = null;
            }

            return ActiveNotifyTime;
        }

        /// <summary>
        /// Gets the time differnce in minutes between active notification time
        /// in the workstation and the current time in the server.
        /// </summary>
        /// <param name="WorkStationID">Workstation ID.</param>
        /// <param name="databaseName">Database Name</param>
        /// <returns>Int.</returns>
        private static int GetDiffBetActiveNotifyDateTimeAndCurrentDateTime(string WorkStationID, string databaseName)
        {
            int i;
            try
            {
                // The names are upper-cased here and again inside GetActiveNotifyDateTime. Doing
                // it twice does not change them.
                DateTime ActiveNotifyTime = GetActiveNotifyDateTime(WorkStationID.ToUpper(),
                    databaseName.ToUpper());
                TimeSpan ts = DateTime.Now.Subtract(ActiveNotifyTime);

                // Same half-to-even rounding as the instance version. The log tag ends in 2 to
                // tell the two versions apart.
                i = Convert.ToInt32(ts.TotalMinutes);
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, LWPlatform.Error.SECURITY_LEVEL.LEVEL_2.ToString(),
                    LWPlatform.Error.LOG_TYPE.DATA_LAYER.ToString()+"|GetDiffActiveCurrent2");
                i = 0;
            }

            return i;
        }

        /// <summary>
        /// Delete session process for the given WorkstationID.
        /// </summary>
        /// <param name="WorkStationID">Workstation ID.</param>
        private static void DeleteSessions(string WorkStationID, string databaseName)
        {
            // A static copy of the two-argument DeleteSession. Because it is static, every member
            // it touches, including dtLWCurrentInfo, DatabaseName, LogException and both Delete
            // record helpers, must be static too.
            ChannelFactory<ILWSession> sessionServiceHttpClient = null;
            DataRow[] sessionRow = null;

            try
            {
                // Uses the same static session endpoint as the instance methods.
                sessionServiceHttpClient = new ChannelFactory<ILWSession>(sessionServiceEndPoint);
                ILWSession sessionProxy = sessionServiceHttpClient.CreateChannel();
                sessionProxy.DeleteSession(WorkStationID.ToUpper(), databaseName.ToUpper(), string.Empty);
                if (dtLWCurrentInfo.Rows.Count > 0)
                {
                    sessionRow = dtLWCurrentInfo.Select("WorkStationID='" + FilterLiteral(WorkStationID.ToUpper()) + "' And DatabaseName='" + FilterLiteral(databaseName.ToUpper()) + "'");
                    if (sessionRow.Length > 0)
                    {
                        int rowIndex = dtLWCurrentInfo.Rows.IndexOf(sessionRow[0]);
                        dtLWCurrentInfo.Rows[rowIndex].Delete();
                        dtLWCurrentInfo.AcceptChanges();
                    }
                }
                DeleteSystemActivityTime(WorkStationID, databaseName);
                DeleteSystemTimeOutRecord(WorkStationID, databaseName);

                // Same rule as in DeleteSession: DatabaseName is cleared only when the shared
                // cache holds no rows.
                if (dtLWCurrentInfo.Rows.Count == 0)
                {
                    DatabaseName = null;
                    ServiceController controller = new ServiceController("LWPlatformService64", ".");
                    controller.Refresh();
                }
            }
            catch (FaultException<LWError> ce)
            {
                LWError lwError = ce.Detail;
                LogException(lwError);
            }
            catch (FaultException fe)
            {
                LogException(fe);
            }
            catch (CommunicationObjectFaultedException fe)
            {
                LogException(fe);
            }
            catch (CommunicationException ce)
            {
                LogException(ce);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            finally
            {
                if (sessionServiceHttpClient != null)
                {
                    sessionServiceHttpClient.Close();
                }
                sessionServiceHttpClient = null;
            }
        }

        /// <summary>
        /// Gets the Active notification interval number for determing time for allocating extra
        /// session if the work has been completed.
        /// </summary>
        /// <returns>Integer.</returns>
        private int GetActiveNotifyTimeInterval(string DBName)
        {
            int i = 0;
            string cmdText = "";
            Database db = null;

            try
            {
                // A value already in ActivityNotifyDict is converted and returned as stored. Only
                // values read from SYSMGR below are multiplied by 60000.
                if (ActivityNotifyDict.ContainsKey(DBName))
                {
                    i = Convert.ToInt32(ActivityNotifyDict[DBName]);
                }
                else
                {
                    // The database is only opened on a dictionary miss, and the value read is not
                    // stored in the dictionary here.
                    db = CreateDatabase(DBName);

                    // A null database leaves the result at 0.
                    if (db != null)
                    {
                        cmdText = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='ACTIVITY_NOTIFY_TIME'";

                        object objResult = db.ExecuteScalar(CommandType.Text, cmdText);

                        // The ExecuteScalar result is either null (no row) or DBNull (a NULL
                        // value). Both fall back to the shutdown or timeout setting.
                        if (objResult == DBNull.Value || objResult == null)
                        {
                            // The fallback is in minutes and is converted to milliseconds. For
                            // example, SYSTEMSHUTDOWN = 10 gives 600000.
                            i = GetIntervalFromSystemShutdownTime(db) * 60000;
                        }
                        else if (Convert.ToInt32(objResult.ToString()) == 0)
                        {
                            // A configured 0 is treated the same as a missing setting.
                            i = GetIntervalFromSystemShutdownTime(db) * 60000;
                        }
                        else
                        {
                            // A non-numeric setting throws a FormatException here, and the catch
                            // returns 0.
                            i = Convert.ToInt32(objResult.ToString());
                            // Minutes become milliseconds, so 3 gives 180000. Values above 35791
                            // minutes go past int.MaxValue when multiplied by 60000.
                            i = i * 60000;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, LWPlatform.Error.SECURITY_LEVEL.LEVEL_2.ToString(),
                    LWPlatform.Error.LOG_TYPE.DATA_LAYER.ToString()+"|GetActNotInterval");
            }
            finally
            {

                db = null;
            }

            // 0 means the interval could not be determined, either from a null database or a
            // logged exception.
            return i;
        }

        /// <summary>
        /// Gets the active notify time interval for determining the time that 
        /// if the workstation is not active for the time interval, then a session
        /// is allocated (if there is one free) for the ActivityNotifyTime field
        /// </summary>
        /// <param name="db">Database connection.</param>
        /// <returns>Minutes.</returns>
        private int GetIntervalFromSystemShutdownTime(Database db)
        {
            int i = 0;
            string cmdText = "";

            try
            {
                if (db != null)
                {
                    cmdText = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='SYSTEMSHUTDOWN'";
                    // ExecuteScalar returning null (no row) converts to 0. A DBNull value makes
                    // Convert.ToInt32 throw, and the catch then returns 0.
                    i = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, cmdText));
                    // SYSTEMSHUTDOWN takes precedence. SYSTEMTIMEOUT is read only when the
                    // shutdown value is 0 or missing.
                    if (i == 0)
                    {
                        cmdText = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT='SYSTEMTIMEOUT'";
                        i = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, cmdText));

                        if (i == 0)
                        {
                            // When both settings are 0, the default is 5 minutes, which the caller
                            // turns into 300000 milliseconds.
                            i = i + 5;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any query or conversion failure is logged to file rather than to the database,
                // and the method returns 0.
                LWErrorHandler.LogErrorToFile(ex, LWPlatform.Error.SECURITY_LEVEL.LEVEL_2.ToString(),
                    LWPlatform.Error.LOG_TYPE.DATA_LAYER.ToString()+"|GetIntFromShutDown");
            }

            return i;
        }
        #endregion

        #region Session Control Modifications

        /// <summary>
        /// Checks for the WorkStation session in LWSESSIONS.
        /// </summary>
        /// <param name="WorkStationID">Workstation ID as string.</param>
        /// <param name="databaseName">Database name as string.</param>
        /// <returns>true/false</returns>
        public bool IsSessionRunningForWorkstationID(string WorkStationID, string databaseName)
        {
            try
            {
                // Both keys are upper-cased before the check. A null argument throws here, and the
                // catch reports false.
                if (IsSessionAlreadyStarted(WorkStationID.ToUpper(), databaseName.ToUpper()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LEVEL_1.ToString(), 
                    LWPlatform.Error.LOG_TYPE.BUSINESS_LAYER.ToString()+"|IsSessRunning");
                // After an error the method reports that no session is running, rather than
                // passing the exception on.
                return false;
            }
        }
        #endregion        
    }
}
