/*
 * Turns queued sample schedules into sample records. DoLogin takes schedules one by one from the
 * shared TaskScheduleQueue and runs three steps on each, in a fixed order. First it creates
 * disabled PS sample rows and moves the schedule's next run time forward. Next it logs the
 * matching samples in through the SIMC server objects, optionally adding container rows and
 * printing labels. Last it activates the PS samples. The label path writes a quoted,
 * comma-separated data file whose header line is written first and then read back to define the
 * columns of the data lines. The id counters for PS samples and containers live in SYSMGR and are
 * read and written back by separate statements. One instance shares a single StringBuilder for SQL
 * text, plus a login batch id and two SYSMGR flags that last across the schedules of one DoLogin
 * run, so calls on one instance must not overlap.
 */
namespace PRILETOR.LWPSService
{
    using PRILETOR.LWPSServiceConfiguration;
    using PRILETOR.LWServiceDataContracts;
    using LWBatchNumberGenerator;
    using LWBusinessLayer;
    using LWPlatform;
    using static LWPlatform.Error;
    using LWSIMCServer;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    ///<summary>
    ///To log in the sample to database
    ///</summary>
    public class PSSampleLogger
    {
        #region Private Fields

        /// <summary>
        /// Holds the command string
        /// </summary>
        private StringBuilder cmdString = new StringBuilder();

        /// <summary>
        /// Login Batch ID
        /// </summary>
        private string loginBatchID = string.Empty;

        /// <summary>
        /// Use Container
        /// </summary>
        private bool Use_Conatiner;

        /// <summary>
        /// Force AT Code Complete
        /// </summary>
        private bool ForceATCodeComplete = true;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets/ Sets Login Batch ID
        /// </summary>
        public string LoginBatchID
        {
            get
            {
                return loginBatchID;
            }

            // A value set here does not survive a DoLogin call that finds schedules in the queue,
            // because DoLogin clears the field before it processes them.
            set
            {
                loginBatchID = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///Do Login to SDMS
        /// </summary>
        public void DoLogin()
        {
            // Drains the shared schedule queue. The three steps must run in this order for each
            // schedule. The LW login and the activation both read the PSSampleID values that the
            // PS login writes into the schedule details.
            try
            {
                // The settings are read only when the queue has work, so an empty queue costs no
                // database reads.
                if (TaskScheduleQueue.Instance().PSTaskScheduleQueue.Count > 0)
                {
                    // Clearing the batch id here gives the samples logged in by this call a fresh
                    // batch, which is created on first need.
                    loginBatchID = string.Empty;
                    ForceATCodeComplete = GetForacAtCodeComplete();
                    Use_Conatiner = GetUseContainer();

                    // Count is read again before each schedule, so the loop ends once
                    // GetTaskFromQueue has taken the last entry.
                    while (TaskScheduleQueue.Instance().PSTaskScheduleQueue.Count > 0)
                    {
                        PSSchedule psschedule = TaskScheduleQueue.Instance().GetTaskFromQueue();
                        // TheScheduleInExecution exposes the schedule being worked on. It is
                        // cleared after the three steps and again in the finally block, so a
                        // schedule that throws does not stay marked as in execution.
                        TaskScheduleQueue.Instance().TheScheduleInExecution = psschedule;
                        PerformPSSampleLogin(psschedule);
                        PerformLWSampleLogin(psschedule);
                        ActivateInPSSchedule(psschedule);
                        TaskScheduleQueue.Instance().TheScheduleInExecution = null;
                    }
                }
            }
            catch
            {
                // Exceptions reach the caller and stop the run, and the schedules not yet taken
                // stay queued. This method opens no transaction, so rows already written for
                // earlier schedules, or for earlier steps of the failing one, remain in the
                // database.
                throw;
            }
            finally
            {
                TaskScheduleQueue.Instance().TheScheduleInExecution = null;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Escapes single quotes in a value placed inside a SQL string literal
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>Escaped value</returns>
        private static string SqlQuote(string value)
        {
            // Doubles each single quote so that the value stays inside a quoted SQL literal:
            // O'Neil becomes O''Neil. A null input returns null, and string concatenation then
            // writes it as nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Perform PS Sample Login
        /// </summary>
        /// <param name="psSchedule">PSSchedule</param>
        /// <returns>Status</returns>
        private bool PerformPSSampleLogin(PSSchedule psSchedule)
        {
            // The method returns true once every detail has been handled. A failure throws instead
            // of returning false, so a caller never receives false. DoLogin ignores the result.
            bool blnStatus = false;
            LWPSServiceConfiguration.SystemSetting theSystemSetting = null;
            try
            {
                // Details whose PSSampleID is already above zero have a PS sample and are skipped.
                // The new id is written back to the detail after Add, which is what stops a
                // repeated run from creating the same sample twice.
                foreach (PSScheduleDetail psScheduleDetail in psSchedule.PSScheduleDetailList)
                {
                    if (psScheduleDetail.PSSampleID <= 0)
                    {
                        PSSample psSample = new PSSample();
                        // Fills Anlyses1 and Anlyses2 from the detail's analysis list. For PROGRAM
                        // locations, Anlyses2 is replaced further down.
                        CreateAnalysisStringFromList(psSample, psScheduleDetail.AnlysisList);
                        psSample.Comments = psScheduleDetail.Comments;
                        psSample.Customer = psScheduleDetail.Customer;
                        psSample.hSec = 0;
                        psSample.InitialStatus = psScheduleDetail.InitialStatus;
                        // The sample is stored disabled. ActivateInPSSchedule later calls
                        // UpdateToActive on the same ids, but only after the LW login step has
                        // run.
                        psSample.IsDisabled = true;
                        psSample.IsPaused = false;
                        psSample.LocCode = psScheduleDetail.LocCode;
                        psSample.LocDescr = psScheduleDetail.LocDescr;
                        psSample.LocOwner = psScheduleDetail.LocOwner;
                        psSample.PSUserFields = psScheduleDetail.PSUserFields;
                        psSample.PreLogBatch = psScheduleDetail.PreLogBatch;
                        psSample.Priority = psScheduleDetail.Priority;
                        // The id comes from the SYSMGR PSID counter, which is advanced in the
                        // database before the value is used here.
                        psSample.PSSampleID = GenerateNextPSSampleID();
                        // SampNo stays empty until the LW save returns a sample number.
                        // UpdateSampleNoInPSSchedule then stores that number against this
                        // PSSampleID.
                        psSample.PSScheduleDetailID = string.Empty;
                        psSample.SampNo = string.Empty;
                        psSample.No_Of_Labels = psScheduleDetail.No_Of_Labels;
                        psSample.Owner = psScheduleDetail.Owner;
                        psSample.ParentID = psScheduleDetail.ParentID;
                        // RequireTime and OriginalTime both take the scheduled time. RequireTime
                        // is the base for the next-run calculation below.
                        psSample.RequireTime = psScheduleDetail.OriginalTime;
                        psSample.OriginalTime = psScheduleDetail.OriginalTime;

                        // The timestamps depend on the initial status. ReadyToCollect sets only
                        // ColOkTime to now. Collected and InTransit also set ColTime and SubTime
                        // to the minimum date from CommonFunctions. WaitingForAnalysis sets
                        // SubTime to the same now as ColOkTime and sets ColTime to the scheduled
                        // time. NotReady and any other value leave the times unset.
                        switch (psScheduleDetail.InitialStatus)
                        {
                            case PSIntialStatusEnum.ReadyToCollect:
                                psSample.ColOkTime = System.DateTime.Now;
                                break;
                            case PSIntialStatusEnum.Collected:
                            case PSIntialStatusEnum.InTransit:
                                psSample.ColOkTime = System.DateTime.Now;
                                psSample.ColTime = CommonFunctions.GetMinDateTime();
                                psSample.SubTime = CommonFunctions.GetMinDateTime();
                                break;
                            case PSIntialStatusEnum.WaitingForAnalysis:
                                psSample.ColOkTime = System.DateTime.Now;
                                psSample.SubTime = psSample.ColOkTime;
                                psSample.ColTime = psScheduleDetail.OriginalTime;
                                break;
                            case PSIntialStatusEnum.NotReady:
                                break;
                            default:
                                break;
                        }

                        // The key must match exactly, while the value is upper-cased first, so
                        // "yes" or "Yes" also switches it on. When it is on, ColTime and SubTime
                        // take the scheduled time for any status, NotReady included, and override
                        // the values from the switch above.
                        theSystemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("COLLECTED_EQUALS_SCHEDULED"));

                        if (theSystemSetting != null && theSystemSetting.KeyValue.ToUpperInvariant().Equals("YES"))
                        {
                            psSample.ColTime = psScheduleDetail.OriginalTime;
                            psSample.SubTime = psScheduleDetail.OriginalTime;
                        }

                        // Add Post Program execution
                        if (psSample.LocCode == "PROGRAM")
                        {
                            // A PROGRAM location is finished at once. All its times are set,
                            // Anlyses2 is replaced, and the detail itself is switched to
                            // Completed. Because the detail object is changed, SetPSSampleStatus
                            // gives it status "99", and PerformLWSampleLogin later skips it.
                            psSample.ColOkTime = System.DateTime.Now;
                            psSample.SubTime = psScheduleDetail.OriginalTime;
                            psSample.ColTime = psScheduleDetail.OriginalTime;

                            // Anlyses2 now holds AnlysisList2 and is passed as the parameter
                            // string to RunPostProgram. The space-joined first analysis list in
                            // Anlyses1 is passed as the program path.
                            psSample.Anlyses2 = psScheduleDetail.AnlysisList2;

                            psSample.LabReleaseTime = System.DateTime.Now;
                            psSample.ProdOkTime = System.DateTime.Now;

                            psScheduleDetail.InitialStatus = PSIntialStatusEnum.Completed;
                        }

                        // The status is taken from InitialStatus after the PROGRAM branch may have
                        // rewritten it.
                        SetPSSampleStatus(psScheduleDetail.InitialStatus, psSample);
                        psSample.UserNumber1 = psScheduleDetail.UserNumber1;
                        psSample.UserNumber2 = psScheduleDetail.UserNumber2;

                        psSample.Add();

                        // Writing the id back lets the LW login, the audit rows and
                        // ActivateInPSSchedule find this sample, and it marks the detail as done
                        // for later runs.
                        psScheduleDetail.PSSampleID = psSample.PSSampleID;

                        // For "X HOURS" schedules, the next run is RequireTime plus Interval
                        // hours: a scheduled time of 08:00 with Interval 4 gives 12:00. The
                        // PSTIMEMAIN and PSTIMEHEAD rows with the schedule's current time, name
                        // and interval type are moved to that value. Once PSTIME has moved, a
                        // later new detail of the same schedule no longer matches those rows.
                        // Other interval types do not advance the schedule here.
                        if (psSchedule.IntervalType == "X HOURS")
                        {
                            System.DateTime tempNextScheduleDateTime = psSample.RequireTime.AddHours(System.Convert.ToInt32(psSchedule.Interval));
                            cmdString.Length = 0;
                            cmdString.Append("UPDATE PSTIMEMAIN SET PSTIME = " + CommonFunctions.QueryDateTime(tempNextScheduleDateTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + " WHERE PSTIME =" + CommonFunctions.QueryDateTime(psSchedule.Time, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + " AND PSID = '" + SqlQuote(psSchedule.Name) + "' AND PSINTERVALTYPE = '" + psSchedule.IntervalType + "'");
                            PSServiceHelper.Instance().TheConnection.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(cmdString.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                            cmdString.Length = 0;
                            cmdString.Append("UPDATE PSTIMEHEAD SET PSTIME = " + CommonFunctions.QueryDateTime(tempNextScheduleDateTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + " WHERE PSTIME =" + CommonFunctions.QueryDateTime(psSchedule.Time, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + " AND PSID = '" + SqlQuote(psSchedule.Name) + "' AND PSINTERVALTYPE = '" + psSchedule.IntervalType + "'");
                            PSServiceHelper.Instance().TheConnection.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(cmdString.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                        }

                        // For "X DAYS" schedules, Interval days are added: 06:00 on the 3rd with
                        // Interval 2 gives 06:00 on the 5th. PSTIMEMAIN also gets PSSTARTTIME set
                        // to the new time, while PSTIMEHEAD gets only PSTIME.
                        if (psSchedule.IntervalType == "X DAYS")
                        {
                            System.DateTime tempNextScheduleDateTime = psSample.RequireTime.AddDays(System.Convert.ToInt32(psSchedule.Interval));
                            cmdString.Length = 0;
                            cmdString.Append("UPDATE PSTIMEMAIN SET PSTIME = " + CommonFunctions.QueryDateTime(tempNextScheduleDateTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ", PSSTARTTIME = " + CommonFunctions.QueryDateTime(tempNextScheduleDateTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + " WHERE PSTIME =" + CommonFunctions.QueryDateTime(psSchedule.Time, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + " AND PSID = '" + SqlQuote(psSchedule.Name) + "' AND PSINTERVALTYPE = '" + psSchedule.IntervalType + "'");
                            PSServiceHelper.Instance().TheConnection.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(cmdString.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                            cmdString.Length = 0;
                            cmdString.Append("UPDATE PSTIMEHEAD SET PSTIME = " + CommonFunctions.QueryDateTime(tempNextScheduleDateTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + " WHERE PSTIME =" + CommonFunctions.QueryDateTime(psSchedule.Time, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + " AND PSID = '" + SqlQuote(psSchedule.Name) + "' AND PSINTERVALTYPE = '" + psSchedule.IntervalType + "'");
                            PSServiceHelper.Instance().TheConnection.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(cmdString.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                        }

                        // One audit row is written per newly created PS sample. MachineID uses the
                        // workstation id, or the machine name when that id is null or empty.
                        PSAudit psAudit = new PSAudit();
                        psAudit.PSSampleID = psSample.PSSampleID;
                        psAudit.Item = I18N.GetLocalText(0, "Added-Schedule");
                        psAudit.Time = System.DateTime.Now;
                        psAudit.UserID = PSServiceHelper.Instance().TheLWUser.UserInitials;
                        psAudit.hSec = PSServiceHelper.Instance().TheLWUser.HSec;
                        psAudit.MachineID = !string.IsNullOrEmpty(PSServiceHelper.Instance().TheLWUser.WorkstationID) ? PSServiceHelper.Instance().TheLWUser.WorkstationID : System.Environment.MachineName;
                        psAudit.Add();

                        // The post program runs after the creation audit. RunPostProgram logs and
                        // swallows its own failures, so a program that fails does not stop the
                        // remaining details or the later steps.
                        if (psSample.LocCode == "PROGRAM")
                        {
                            RunPostProgram(psSample.PSSampleID, psSample.Anlyses1, psSample.Anlyses2);
                        }
                    }
                }

                blnStatus = true;
            }
            catch
            {
                throw;
            }

            return blnStatus;
        }

        /// <summary>
        /// Run Post Program
        /// </summary>
        /// <param name="pPSSampleID">PS Sample ID</param>
        /// <param name="pProgramName">Program Name</param>
        /// <param name="pProgramParams">Program Parameters</param>
        private void RunPostProgram(int pPSSampleID, string pProgramName, string pProgramParams)
        {
            string strExecPath = string.Empty;
            try
            {
                string strFilePath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);

                if (strFilePath.Substring(0, 6).ToLower() == @"file:\")
                {
                    strFilePath = strFilePath.Substring(6);
                }

                // The program path must name an existing file. A relative path is resolved by
                // File.Exists against the working directory. When the file is missing, an error is
                // logged to the database and the method returns without launching anything or
                // writing an audit row.
                if (File.Exists(pProgramName))
                {
                    strExecPath = pProgramName;
                }
                else
                {
                    LWErrorHandler.LogErrorToDB("PSServicePostProgram", SECURITY_LEVEL.NONE.ToString(), LOG_TYPE.ERROR.ToString(), "PSService", "PSSampleLogger", "6.7", "PSSampleLogger", "RunPostProgram", "Not Found: Program:" + pProgramName, "");
                    return;
                }

                // The placeholders are replaced case-sensitively with the service user's password,
                // initials and database name. With initials ABC and database LAB, "-u %USER% -d
                // %DB%" becomes "-u ABC -d LAB", while "%user%" would stay unchanged.
                pProgramParams = pProgramParams.Replace("%PW%", PSServiceHelper.Instance().TheLWUser.Password);
                pProgramParams = pProgramParams.Replace("%USER%", PSServiceHelper.Instance().TheLWUser.UserInitials);
                pProgramParams = pProgramParams.Replace("%DB%", PSServiceHelper.Instance().TheLWUser.DatabaseName);

                // The launcher does not wait for the program. The audit row records that the
                // program was started, not that it finished.
                LaunchPostProcessingProgramNoWait(strExecPath, pProgramParams);

                PSAudit psAudit = new PSAudit();
                psAudit.PSSampleID = pPSSampleID;
                psAudit.Item = I18N.GetLocalText(0, "Ran " + pProgramName);
                psAudit.Time = System.DateTime.Now;
                psAudit.UserID = PSServiceHelper.Instance().TheLWUser.UserInitials;
                psAudit.hSec = PSServiceHelper.Instance().TheLWUser.HSec;
                psAudit.MachineID = !string.IsNullOrEmpty(PSServiceHelper.Instance().TheLWUser.WorkstationID) ? PSServiceHelper.Instance().TheLWUser.WorkstationID : System.Environment.MachineName;
                psAudit.Add();
            }
            catch (Exception)
            {
                // Any exception, including one from the audit insert, is only logged to the
                // database. The caller continues as if the program had run.
                LWErrorHandler.LogErrorToDB("PSServicePostProgram", SECURITY_LEVEL.NONE.ToString(), LOG_TYPE.ERROR.ToString(), "PSService", "PSSampleLogger", "6.7", "PSSampleLogger", "RunPostProgram", "Program:" + pProgramName, "");
            }
        }

        /// <summary>
        /// Launch Post Processing Program (NO WAIT)
        /// </summary>
        /// <param name="postProcessingProgram">Post Program</param>
        /// <param name="postCycleProgramParams">Post Program Arguments</param>
        public void LaunchPostProcessingProgramNoWait(string postProcessingProgram, string postCycleProgramParams)
        {
            // The path is checked again here because this method is public. An empty or missing
            // path is logged as an error instead of throwing.
            if (!string.IsNullOrEmpty(postProcessingProgram) && File.Exists(postProcessingProgram))
            {
                // Disposing the Process object right after Start releases only this process
                // handle; the started program keeps running. Stream redirection requires
                // UseShellExecute to be false.
                using (Process objProcess = new Process())
                {
                    objProcess.StartInfo = new ProcessStartInfo(postProcessingProgram);
                    objProcess.StartInfo.RedirectStandardError = true;
                    objProcess.StartInfo.RedirectStandardOutput = true;
                    objProcess.StartInfo.UseShellExecute = false;
                    objProcess.StartInfo.Arguments = postCycleProgramParams;
                    objProcess.Start();
                }
            }
            else
            {
                LWErrorHandler.LogErrorToDB(string.Format(CultureInfo.InvariantCulture, "The specified post processing program '{0}' does not exist", postProcessingProgram), SECURITY_LEVEL.LOW.ToString(), LOG_TYPE.ERROR.ToString(), "PSSampleLogginer", "PSSampleLogger.cs", "6.7", "PostProgramLauncher", "LaunchPostProcessingProgram");
            }
        }

        /// <summary>
        /// Set PS Sample Status
        /// </summary>
        /// <param name="initialStatus">PSIntialStatusEnum</param>
        /// <param name="psSample">PSSample</param>
        private void SetPSSampleStatus(PSIntialStatusEnum initialStatus, PSSample psSample)
        {
            try
            {
                // Maps the initial status to a Status string and a PSOkToCollect number. NotReady
                // gives "0"/0, ReadyToCollect "1"/10, Collected "1.5"/15, InTransit "1.8"/18,
                // WaitingForAnalysis "2"/20, and Completed "99"/1. Any other value leaves both
                // fields as they were.
                switch (initialStatus)
                {
                    case PSIntialStatusEnum.NotReady:
                        psSample.Status = "0";
                        psSample.PSOkToCollect = 0;
                        break;

                    case PSIntialStatusEnum.ReadyToCollect:
                        psSample.Status = "1";
                        psSample.PSOkToCollect = 10;
                        break;

                    case PSIntialStatusEnum.Collected:
                        psSample.Status = "1.5";
                        psSample.PSOkToCollect = 15;
                        break;

                    case PSIntialStatusEnum.InTransit:
                        psSample.Status = "1.8";
                        psSample.PSOkToCollect = 18;
                        break;

                    case PSIntialStatusEnum.WaitingForAnalysis:
                        psSample.Status = "2";
                        psSample.PSOkToCollect = 20;
                        break;

                    case PSIntialStatusEnum.Completed:
                        psSample.Status = "99";
                        psSample.PSOkToCollect = 1;
                        break;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Generate Next PSSample ID
        /// </summary>
        /// <returns>PSSampleID</returns>
        private int GenerateNextPSSampleID()
        {
            // Returns the value stored in SYSMGR PSID and stores that value plus one for the next
            // caller. A stored 500 returns 500 and writes 501. When the row is missing, null or
            // empty, nothing is written and 0 is returned, so every sample created in that state
            // gets PSSampleID 0.
            int intMax = 0;

            try
            {
                cmdString.Length = 0;
                cmdString.Append("SELECT SYSMGRLVAL FROM SYSMGR WHERE SYSMGROPT = 'PSID'");
                object strPsSampleId = PSServiceHelper.Instance().TheConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(cmdString.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                // ExecuteScalar returns null when no row matches. Convert.ToString turns that null
                // into an empty string, so the emptiness test covers a missing row as well as a
                // null or empty column.
                if (strPsSampleId != System.DBNull.Value && !string.IsNullOrEmpty(System.Convert.ToString(strPsSampleId)))
                {
                    intMax = System.Convert.ToInt32(strPsSampleId);
                    cmdString.Length = 0;
                    cmdString.Append("UPDATE SYSMGR SET SYSMGRLVAL = '" + (intMax + 1) + "' WHERE SYSMGROPT = 'PSID'");
                    PSServiceHelper.Instance().TheConnection.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(cmdString.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                }
            }
            catch
            {
                throw;
            }

            return intMax;
        }

        /// <summary>
        /// GetForacAtCodeComplete
        /// </summary>
        /// <returns>GetForacAtCodeComplete</returns>
        private bool GetForacAtCodeComplete()
        {
            // Defaults to true when CONTAINER_NO_RES is missing, null or empty. Otherwise the
            // stored boolean is inverted, so a stored true gives false. A numeric value converts
            // as true when it is nonzero. A string value must read True or False, or
            // Convert.ToBoolean throws.
            bool blnForceATCodeComplete = true;
            try
            {
                cmdString.Length = 0;
                cmdString.Append("SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT = 'CONTAINER_NO_RES'");
                object itemValue = PSServiceHelper.Instance().TheConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(cmdString.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                if (itemValue != System.DBNull.Value && !string.IsNullOrEmpty(System.Convert.ToString(itemValue)))
                {
                    blnForceATCodeComplete = !System.Convert.ToBoolean(itemValue);
                }
            }
            catch
            {
                throw;
            }

            return blnForceATCodeComplete;
        }

        /// <summary>
        /// Get Use Containers
        /// </summary>
        /// <returns>Container</returns>
        private bool GetUseContainer()
        {
            // Reads USE_CONTAINER with the same null and empty handling as the flag above, but
            // without inverting it. The default is false.
            bool blnUseContainer = false;
            try
            {
                cmdString.Length = 0;
                cmdString.Append("SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT = 'USE_CONTAINER'");
                object itemValue = PSServiceHelper.Instance().TheConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(cmdString.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                if (itemValue != System.DBNull.Value && !string.IsNullOrEmpty(System.Convert.ToString(itemValue)))
                {
                    blnUseContainer = System.Convert.ToBoolean(itemValue);
                }
            }
            catch
            {
                throw;
            }

            return blnUseContainer;
        }

        /// <summary>
        /// Create Analysis String From List
        /// </summary>
        /// <param name="psSample">PSSample</param>
        /// <param name="analysisList">List of Analyses</param>
        private void CreateAnalysisStringFromList(PSSample psSample, List<string> analysisList)
        {
            string strAnalyses = string.Empty;
            string strAnalyses2 = string.Empty;
            try
            {
                // Each code is tried against Anlyses1 first and is appended there while the
                // result, including the separating space, stays under 4096 characters. A code that
                // does not fit goes to Anlyses2, which is kept under 255 characters. The first
                // code that fits in neither stops the loop, and it and the rest are dropped.
                // "pH","Cl" gives " pH Cl", which is trimmed to "pH Cl".
                foreach (string analysis in analysisList)
                {
                    if ((strAnalyses + " " + analysis).Length < 4096)
                    {
                        strAnalyses = strAnalyses + " " + analysis;
                    }
                    else
                    {
                        if ((strAnalyses2 + " " + analysis).Length < 255)
                        {
                            strAnalyses2 = strAnalyses2 + " " + analysis;
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                psSample.Anlyses1 = strAnalyses.Trim();
                psSample.Anlyses2 = strAnalyses2.Trim();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Perform LW Sample Login
        /// </summary>
        /// <param name="psSchedule">PS Schedule</param>
        /// <returns>Status</returns>
        private bool PerformLWSampleLogin(PSSchedule psSchedule)
        {
            bool blnStatus = false;
            string[] retval = null;
            LWPSServiceConfiguration.SystemSetting theSystemSetting = null;
            string strEvent = string.Empty;
            try
            {
                // The user info and two SIMC objects are built once per schedule from the service
                // user and reused for every detail. The first logs in new samples. The second
                // reloads the saved samples for container results. Both have their sample
                // collections cleared before each use.
                LWSIMCServer.UserInfo aTempUserObject = new LWSIMCServer.UserInfo(PSServiceHelper.Instance().TheLWUser.UserInitials, PSServiceHelper.Instance().TheLWUser.DatabaseName, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString(), PSServiceHelper.Instance().TheLWUser.ConnectionString);
                LWSIMCServer.SIMC tableOperationObject = new LWSIMCServer.SIMC(PSServiceHelper.Instance().TheLWUser.UserInitials, PSServiceHelper.Instance().TheLWUser.Password, PSServiceHelper.Instance().TheLWUser.DatabaseName, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString(), aTempUserObject.UserNumber, PSServiceHelper.Instance().TheConnection.ConnectionString);
                LWSIMCServer.SIMC tableOperationObjectUpdateResults = new LWSIMCServer.SIMC(PSServiceHelper.Instance().TheLWUser.UserInitials, PSServiceHelper.Instance().TheLWUser.Password, PSServiceHelper.Instance().TheLWUser.DatabaseName, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString(), aTempUserObject.UserNumber, PSServiceHelper.Instance().TheConnection.ConnectionString);
                foreach (PSScheduleDetail psScheduleDetail in psSchedule.PSScheduleDetailList)
                {
                    // NotReady and Completed details are not logged in. This includes PROGRAM
                    // details, which the PS step switched to Completed.
                    if ((psScheduleDetail.InitialStatus != PSIntialStatusEnum.NotReady) && (psScheduleDetail.InitialStatus != PSIntialStatusEnum.Completed))
                    {
                        // ReadyToCollect details are logged in only when LOGIN_AT_READYTOCOLLECT
                        // exists and is not "NO" in any case. A missing setting skips them.
                        if (psScheduleDetail.InitialStatus == PSIntialStatusEnum.ReadyToCollect)
                        {
                            theSystemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("LOGIN_AT_READYTOCOLLECT"));
                            if (theSystemSetting == null || (theSystemSetting != null && theSystemSetting.KeyValue.ToUpperInvariant().Equals("NO")))
                            {
                                continue;
                            }
                        }

                        // The batch is created and saved by the first detail that reaches this
                        // point. Later details and later schedules in the same DoLogin call reuse
                        // it.
                        if (string.IsNullOrEmpty(loginBatchID))
                        {
                            loginBatchID = LoginBatchGenerator.GetLoginBatchID(PSServiceHelper.Instance().TheConnection);
                            LoginBatchGenerator.SaveLoginBatchID(PSServiceHelper.Instance().TheConnection, loginBatchID);
                        }

                        // Clearing Samps first makes the sample added next the one at index 0,
                        // which is the one every Samps[0] reference below edits and saves.
                        tableOperationObject.SampGroup.Samps.Clear();
                        tableOperationObject.AddNewSample(psScheduleDetail.LocCode, string.Empty);
                        tableOperationObject.SampGroup.Samps[0].LogBatch = loginBatchID;
                        tableOperationObject.SampGroup.Samps[0].IsAddToPS = false;

                        // When COLLECTED_IN_BACKLOG is "NO", WaitingForAnalysis details get
                        // SStatus "I" and ReadyToCollect, Collected and InTransit get "B". When
                        // the setting is missing or has any other value, every logged-in detail
                        // gets "I".
                        theSystemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("COLLECTED_IN_BACKLOG"));
                        if (theSystemSetting != null && theSystemSetting.KeyValue.ToUpperInvariant().Equals("NO"))
                        {
                            if (psScheduleDetail.InitialStatus == PSIntialStatusEnum.WaitingForAnalysis)
                            {
                                tableOperationObject.SampGroup.Samps[0].SStatus = "I";
                            }
                            else
                            {
                                tableOperationObject.SampGroup.Samps[0].SStatus = "B";
                            }
                        }
                        else
                        {
                            tableOperationObject.SampGroup.Samps[0].SStatus = "I";
                        }

                        // This is the same setting the PS step reads. Here it sets the LW sample's
                        // ColDate and SubDate to the scheduled time.
                        theSystemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("COLLECTED_EQUALS_SCHEDULED"));
                        if (theSystemSetting != null && theSystemSetting.KeyValue.ToUpperInvariant().Equals("YES"))
                        {
                            tableOperationObject.SampGroup.Samps[0].ColDate = psScheduleDetail.OriginalTime;
                            tableOperationObject.SampGroup.Samps[0].SubDate = psScheduleDetail.OriginalTime;
                        }

                        tableOperationObject.SampGroup.Samps[0].LocDescr = psScheduleDetail.LocDescr;
                        tableOperationObject.SampGroup.Samps[0].Owner = psScheduleDetail.LocOwner;

                        // Comments are trimmed on the detail object itself. A comment of only
                        // spaces becomes empty and adds no comment row.
                        if (!string.IsNullOrEmpty(psScheduleDetail.Comments))
                        {
                            psScheduleDetail.Comments = psScheduleDetail.Comments.Trim();
                        }

                        if (!string.IsNullOrEmpty(psScheduleDetail.Comments))
                        {
                            tableOperationObject.SampGroup.Samps[0].TheComments.Clear();
                            tableOperationObject.SampGroup.Samps[0].TheComments.Add(new Comment(tableOperationObject.TheUserInfo, tableOperationObject.TheConnection, psScheduleDetail.Comments, 1));
                        }

                        #region Assign Anlyses

                        // Analyses are rebuilt from AnlysisList. The FirstOrDefault check means a
                        // code listed twice yields a single AssignedAnalysis.
                        tableOperationObject.SampGroup.Samps[0].Analyses.Clear();
                        foreach (string analysis in psScheduleDetail.AnlysisList)
                        {
                            AssignedAnalysis objAssignedAnalysis = tableOperationObject.SampGroup.Samps[0].Analyses.FirstOrDefault(p => p.AnalysisCode.Equals(analysis));
                            if (objAssignedAnalysis == null)
                            {
                                objAssignedAnalysis = new AssignedAnalysis(analysis, tableOperationObject.TheUserInfo, tableOperationObject.TheConnection);
                                objAssignedAnalysis.PropModifiedFlag = true;
                                tableOperationObject.SampGroup.Samps[0].Analyses.Add(objAssignedAnalysis);
                            }
                        }

                        #endregion

                        // The analyses are deep-copied before the sample-level due-date pass and
                        // put back after it. Whatever that pass does to the Analyses collection is
                        // replaced by the copy taken before it.
                        LWSIMCServer.AssignedAnalyses anals = tableOperationObject.SampGroup.Samps[0].Analyses.DeepCopy();
                        LWSIMCServer.LWDueDateEngine.DueDateEngine theDueDateEngine = new LWSIMCServer.LWDueDateEngine.DueDateEngine(aTempUserObject, PSServiceHelper.Instance().TheConnection);

                        theDueDateEngine.RecomputeDueDatesForSample(tableOperationObject.SampGroup.Samps[0]);

                        tableOperationObject.SampGroup.Samps[0].Analyses = anals;

                        // After the sample-level pass, each analysis whose DueDate still equals
                        // SIMC.minDate gets a full due-date recompute. Every other analysis gets
                        // only the regulatory recompute.
                        for (int i = 0; i < tableOperationObject.SampGroup.Samps[0].Analyses.Count; i++)
                        {
                            if (tableOperationObject.SampGroup.Samps[0].Analyses[i].DueDate == LWSIMCServer.SIMC.minDate)
                            {
                                theDueDateEngine.RecomputeDueDatesForAnalysis(tableOperationObject.SampGroup, tableOperationObject.SampGroup.Samps[0].SampNo, tableOperationObject.SampGroup.Samps[0].Analyses[i].AnalysisCode);
                            }
                            else
                            {
                                theDueDateEngine.RecomputeRegulatoryDueDatesForAnalysis(tableOperationObject.SampGroup, tableOperationObject.SampGroup.Samps[0].SampNo, tableOperationObject.SampGroup.Samps[0].Analyses[i].AnalysisCode);
                            }
                        }

                        // User fields are mapped before the save so they are stored with the
                        // sample. A mapping to LOGBATCH would replace the batch id set above.
                        SetUserFieldFromPSUserFields(psScheduleDetail, tableOperationObject.SampGroup.Samps[0]);
                        // The save returns an array. An empty array ends the work for this detail:
                        // no sample number, containers, labels or audit row. Otherwise the first
                        // element is taken as the sample number and written both to the detail and
                        // to the PS sample row.
                        retval = tableOperationObject.SaveChangesToDatabase();

                        if (retval.Length != 0)
                        {
                            psScheduleDetail.SampNo = retval[0];
                            UpdateSampleNoInPSSchedule(psScheduleDetail);

                            // In container mode, the saved sample is reloaded into the second SIMC
                            // object so its results can be updated and saved a second time, and
                            // then AddContainers creates the container rows.
                            if (Use_Conatiner)
                            {
                                tableOperationObjectUpdateResults.SampGroup.Samps.Clear();
                                tableOperationObjectUpdateResults.LoadAnalysisResults(retval);

                                for (int i = 0; i < tableOperationObjectUpdateResults.SampGroup.Samps[0].Analyses.Count; i++)
                                {
                                    // '@' analyses get start, end, modification and validation
                                    // stamps of now, the service user's initials as modifier and
                                    // validator, Status 1, and a DONE result in place of the first
                                    // result of their first analyte. Each such analysis must
                                    // already have at least one analyte with one result, or the
                                    // indexing throws.
                                    if (tableOperationObjectUpdateResults.SampGroup.Samps[0].Analyses[i].AnalysisCode.StartsWith("@") && ForceATCodeComplete)
                                    {
                                        tableOperationObjectUpdateResults.SampGroup.Samps[0].Analyses[i].ASDate = System.DateTime.Now;
                                        tableOperationObjectUpdateResults.SampGroup.Samps[0].Analyses[i].AEDate = System.DateTime.Now;
                                        tableOperationObjectUpdateResults.SampGroup.Samps[0].Analyses[i].ModDate = System.DateTime.Now;
                                        tableOperationObjectUpdateResults.SampGroup.Samps[0].Analyses[i].ModUser = PSServiceHelper.Instance().TheLWUser.UserInitials;
                                        tableOperationObjectUpdateResults.SampGroup.Samps[0].Analyses[i].ValDate = System.DateTime.Now;
                                        tableOperationObjectUpdateResults.SampGroup.Samps[0].Analyses[i].Validator = PSServiceHelper.Instance().TheLWUser.UserInitials;
                                        tableOperationObjectUpdateResults.SampGroup.Samps[0].Analyses[i].Status = 1;
                                        LWSIMCServer.ComponentResult newresult = new LWSIMCServer.ComponentResult(tableOperationObjectUpdateResults.TheUserInfo, tableOperationObject.TheConnection);
                                        newresult.StartDate = System.DateTime.Now;
                                        newresult.EndDate = System.DateTime.Now;
                                        newresult.Result = "DONE";
                                        tableOperationObjectUpdateResults.SampGroup.Samps[0].Analyses[i].Analytes[0].Results[0] = newresult;
                                    }
                                }

                                retval = tableOperationObjectUpdateResults.SaveChangesToDatabase();
                                AddContainers(psScheduleDetail);
                            }

                            // Labels are printed only when the detail asks for at least one label
                            // and USE_BARTENDER is "YES" in any case. A print failure is logged
                            // inside PrintBarTenderLabel, and its false result is not checked
                            // here.
                            if (psScheduleDetail.No_Of_Labels > 0)
                            {
                                theSystemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("USE_BARTENDER"));
                                if (theSystemSetting != null && theSystemSetting.KeyValue.ToUpperInvariant().Equals("YES"))
                                {
                                    PrintBarTenderLabel(psScheduleDetail);
                                }
                            }

                            // The audit text follows the status. strEvent is declared outside the
                            // loop, so a status not listed here would reuse the previous detail's
                            // text, or stay empty for the first one.
                            if (psScheduleDetail.InitialStatus == PSIntialStatusEnum.ReadyToCollect)
                            {
                                strEvent = I18N.GetLocalText(5820, "Ready to Collect");
                            }
                            else if (psScheduleDetail.InitialStatus == PSIntialStatusEnum.Collected)
                            {
                                strEvent = I18N.GetLocalText(1098, "Collected");
                            }
                            else if (psScheduleDetail.InitialStatus == PSIntialStatusEnum.InTransit)
                            {
                                strEvent = I18N.GetLocalText(5824, "In Transit");
                            }
                            else if (psScheduleDetail.InitialStatus == PSIntialStatusEnum.WaitingForAnalysis)
                            {
                                strEvent = I18N.GetLocalText(6325, "Logged In");
                            }

                            // The audit row is keyed by the PS sample id, so it joins the rows
                            // written by the PS login step.
                            PSAudit psAudit = new PSAudit();
                            psAudit.PSSampleID = psScheduleDetail.PSSampleID;
                            psAudit.Item = strEvent;
                            psAudit.Time = System.DateTime.Now;
                            psAudit.UserID = PSServiceHelper.Instance().TheLWUser.UserInitials;
                            psAudit.hSec = PSServiceHelper.Instance().TheLWUser.HSec;
                            psAudit.MachineID = !string.IsNullOrEmpty(PSServiceHelper.Instance().TheLWUser.WorkstationID) ? PSServiceHelper.Instance().TheLWUser.WorkstationID : System.Environment.MachineName;
                            psAudit.Add();
                        }
                    }
                }

                blnStatus = true;
            }
            catch
            {
                throw;
            }

            return blnStatus;
        }

        /// <summary>
        /// Update Sample No in PS Schedule
        /// </summary>
        /// <param name="psScheduleDetail">PS Schedule Detail</param>
        /// <returns>Status</returns>
        private bool UpdateSampleNoInPSSchedule(PSScheduleDetail psScheduleDetail)
        {
            bool blnStatus = false;

            try
            {
                // A fresh PSSample carries only the PS id and the sample number returned by the LW
                // save before Update is called. The method returns true or throws.
                PSSample psSample = new PSSample();
                psSample.SampNo = psScheduleDetail.SampNo;
                psSample.PSSampleID = psScheduleDetail.PSSampleID;
                psSample.Update();

                blnStatus = true;
            }
            catch
            {
                throw;
            }

            return blnStatus;
        }

        /// <summary>
        /// Activate PS Schedule
        /// </summary>
        /// <param name="psSchedule">PS Schedule</param>
        /// <returns>Status</returns>
        private bool ActivateInPSSchedule(PSSchedule psSchedule)
        {
            bool blnStatus = false;

            try
            {
                // UpdateToActive is called for every detail of the schedule, including details
                // that both login steps skipped. With an empty detail list, the method returns
                // false.
                foreach (PSScheduleDetail psScheduleDetail in psSchedule.PSScheduleDetailList)
                {
                    PSSample psSample = new PSSample();
                    psSample.PSSampleID = psScheduleDetail.PSSampleID;
                    psSample.UpdateToActive();

                    blnStatus = true;
                }
            }
            catch
            {
                throw;
            }

            return blnStatus;
        }

        /// <summary>
        /// Print BarTender Label
        /// </summary>
        /// <param name="psScheduleDetail">PS Schedule Detail</param>
        /// <returns>Status</returns>
        private bool PrintBarTenderLabel(PSScheduleDetail psScheduleDetail)
        {
            bool blnStatus = false;
            string strPrinterName = string.Empty;
            string strLabelDataSourceFilePath = string.Empty;
            string strLabelName = string.Empty;
            string strLabelFormat = string.Empty;

            try
            {
                // PRINTER_NAME is required. Without it, nothing is generated or printed and the
                // method returns false.
                LWPSServiceConfiguration.SystemSetting theSystemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("PRINTER_NAME"));
                if (theSystemSetting != null)
                {
                    strPrinterName = theSystemSetting.KeyValue;
                }

                if (!string.IsNullOrEmpty(strPrinterName))
                {
                    // LABEL_NAME and LABEL_FORMAT are optional and stay empty when they are not
                    // configured.
                    theSystemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("LABEL_NAME"));
                    if (theSystemSetting != null)
                    {
                        strLabelName = theSystemSetting.KeyValue;
                    }

                    theSystemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("LABEL_FORMAT"));
                    if (theSystemSetting != null)
                    {
                        strLabelFormat = theSystemSetting.KeyValue;
                    }

                    // Generate Bartender file data contract file.
                    strLabelDataSourceFilePath = GenerateLabelDataSourceFile(psScheduleDetail.SampNo);
                    // The wrapper builds the data file that is printed from the sample number and
                    // LABEL_FORMAT, replacing the path held in strLabelDataSourceFilePath. It then
                    // prints using the configured label name and the detail's No_Of_Labels.
                    int printerCount = 0;
                    using (LWBartenderWrapper bartenderWrapper = new LWBartenderWrapper())
                    {
                        bartenderWrapper.IsShowBartenderPrintDialog = false;
                        bartenderWrapper.LablePrinterNameInSYSMGR = strPrinterName;
                        bartenderWrapper.DataPath = PSServiceHelper.Instance().TheLWUser.DataPath;
                        bartenderWrapper.UserPath = PSServiceHelper.Instance().TheLWUser.UserPath;
                        bartenderWrapper.TheConnection = PSServiceHelper.Instance().TheConnection;
                        strLabelDataSourceFilePath = bartenderWrapper.GenerateLabelDataSourceFile(new string[] { psScheduleDetail.SampNo }, strLabelFormat);
                        printerCount = bartenderWrapper.PrintBartenderLabels(strPrinterName, strLabelDataSourceFilePath, strLabelName, 1, psScheduleDetail.No_Of_Labels);
                    }

                    // After the wrapper is disposed, the static LogonInfo values are loaded again
                    // from the service user's settings.
                    LWPlatform.LogonInfo.ConnectionString = PSServiceHelper.Instance().TheLWUser.ConnectionString;
                    LWPlatform.LogonInfo.DatabaseName = PSServiceHelper.Instance().TheLWUser.DatabaseName;
                    LWPlatform.LogonInfo.DatabaseType = PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString();
                    LWPlatform.LogonInfo.DataPath = PSServiceHelper.Instance().TheLWUser.DataPath;
                    LWPlatform.LogonInfo.ExePath = PSServiceHelper.Instance().TheLWUser.ExePath;
                    LWPlatform.LogonInfo.IsUserValidated = PSServiceHelper.Instance().TheLWUser.IsUserValidated;
                    LWPlatform.LogonInfo.SelectedLanguageID = PSServiceHelper.Instance().TheLWUser.LanguageID;
                    LWPlatform.LogonInfo.Password = PSServiceHelper.Instance().TheLWUser.Password;
                    LWPlatform.LogonInfo.SQCPath = PSServiceHelper.Instance().TheLWUser.SQCPath;
                    LWPlatform.LogonInfo.TempPath = PSServiceHelper.Instance().TheLWUser.TempPath;
                    LWPlatform.LogonInfo.UserID = PSServiceHelper.Instance().TheLWUser.UserID;
                    LWPlatform.LogonInfo.UserInitials = PSServiceHelper.Instance().TheLWUser.UserInitials;
                    LWPlatform.LogonInfo.UserName = PSServiceHelper.Instance().TheLWUser.UserName;
                    LWPlatform.LogonInfo.UserPath = PSServiceHelper.Instance().TheLWUser.UserPath;
                    LWPlatform.LogonInfo.PlatformServerPath = PSServiceHelper.Instance().TheLWUser.PlatformServerPath;

                    // Negative print results are logged with their messages: -1 not installed, -2
                    // object not created, -3 label not found, -4 printer not found. Only 0 gives
                    // true. Any other non-zero value returns false without a log entry.
                    if (printerCount.Equals(-1))
                    {
                        LWErrorHandler.LogErrorToDB("The BarTender application is not installed.", SECURITY_LEVEL.MEDIUM.ToString(), LOG_TYPE.ERROR.ToString(), "LWDataServices", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "PSSampleLogger.cs", "PrintBarTenderLabel");
                    }
                    else if (printerCount.Equals(-2))
                    {
                        LWErrorHandler.LogErrorToDB("Could not create Bartender Object.", SECURITY_LEVEL.MEDIUM.ToString(), LOG_TYPE.ERROR.ToString(), "LWDataServices", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "PSSampleLogger.cs", "PrintBarTenderLabel");
                    }
                    else if (printerCount.Equals(-3))
                    {
                        LWErrorHandler.LogErrorToDB("\'SampleLabel.BTW\' Label not found", SECURITY_LEVEL.MEDIUM.ToString(), LOG_TYPE.ERROR.ToString(), "LWDataServices", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "PSSampleLogger.cs", "PrintBarTenderLabel");
                    }
                    else if (printerCount.Equals(-4))
                    {
                        LWErrorHandler.LogErrorToDB("Printer not found: " + strPrinterName, SECURITY_LEVEL.MEDIUM.ToString(), LOG_TYPE.ERROR.ToString(), "LWDataServices", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "PSSampleLogger.cs", "PrintBarTenderLabel");
                    }

                    blnStatus = printerCount.Equals(0) ? true : false;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // if the label context file exists delete it.
                if (File.Exists(strLabelDataSourceFilePath))
                {
                    // Runs even when printing throws. It deletes the data file named by the path
                    // last stored in the variable, if that file exists.
                    File.Delete(strLabelDataSourceFilePath);
                }
            }

            return blnStatus;
        }

        /// <summary>
        /// Generate Label Data Source File
        /// </summary>
        /// <param name="sampleNo">Sample Number</param>
        /// <returns>File Path</returns>
        private string GenerateLabelDataSourceFile(string sampleNo)
        {
            string strBarTenderFilePath = string.Empty;

            try
            {
                // The fixed "1 per Sample" format writes one data line for the sample.
                strBarTenderFilePath = WriteDataToBarTenderTextFile(sampleNo, "1 per Sample");
            }
            catch
            {
                throw;
            }

            return strBarTenderFilePath;
        }

        /// <summary>
        /// Create file path
        /// </summary>
        /// <returns>Path for the file</returns>
        private static string CreateBarTenderFilePath()
        {
            string strNewBarTenderfilepath = string.Empty;
            try
            {
                // Random.Next excludes its upper bound, so the number runs from 100000 to 999998,
                // for example UserPath\SAMPLE_123456.DAT. CreateHeaderInFile deletes any existing
                // file at the chosen path before writing to it.
                Random rnd = new Random();
                int fileNumber = rnd.Next(100000, 999999);
                strNewBarTenderfilepath = PSServiceHelper.Instance().TheLWUser.UserPath + "\\SAMPLE_" + fileNumber.ToString(CultureInfo.InvariantCulture) + ".DAT";
            }
            catch
            {
                throw;
            }

            return strNewBarTenderfilepath;
        }

        /// <summary>
        /// Create dataset from the database
        /// </summary>
        /// <param name="strSamplesLoggedIn">samples logged in seperated by ','</param>
        /// <returns>Bartender dataset</returns>
        private static DataSet CreateBartenderFieldsDataset(string strSamplesLoggedIn)
        {
            // The argument must already be a quoted list such as 'S1','S2', because it is inserted
            // into the IN clauses as it is. An empty argument returns a DataSet with no tables.
            StringBuilder strBuilder = new StringBuilder();
            using (DataSet tempDataSet = new DataSet())
            {
                tempDataSet.Locale = CultureInfo.InvariantCulture;
                if (!string.IsNullOrEmpty(strSamplesLoggedIn))
                {
                    strBuilder.Append("SELECT * FROM SAMPLE WHERE SAMPNO IN (" + strSamplesLoggedIn + ")");
                    DataSet dataSet = PSServiceHelper.Instance().TheConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strBuilder.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));

                    try
                    {
                        // The tables are named SAMPLE, ANALYSIS and SUSERFLDS because the writer
                        // code looks them up by those names. Copy is needed because a DataTable
                        // that belongs to one DataSet cannot be added to another.
                        dataSet.Tables[0].TableName = "SAMPLE";
                        tempDataSet.Tables.Add(dataSet.Tables[0].Copy());
                        dataSet = null;
                        strBuilder.Length = 0;

                        strBuilder.Append("SELECT * FROM ANALYSIS WHERE SAMPNO IN (" + strSamplesLoggedIn + ")");
                        dataSet = PSServiceHelper.Instance().TheConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strBuilder.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                        dataSet.Tables[0].TableName = "ANALYSIS";
                        tempDataSet.Tables.Add(dataSet.Tables[0].Copy());
                        dataSet = null;
                        strBuilder.Length = 0;

                        strBuilder.Append("SELECT * FROM SUSERFLDS WHERE SAMPNO IN (" + strSamplesLoggedIn + ")");
                        dataSet = PSServiceHelper.Instance().TheConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strBuilder.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                        dataSet.Tables[0].TableName = "SUSERFLDS";
                        tempDataSet.Tables.Add(dataSet.Tables[0].Copy());
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        if (dataSet != null)
                        {
                            dataSet.Dispose();
                        }
                    }
                }

                return tempDataSet;
            }
        }

        /// <summary>
        /// Write data to text file
        /// </summary>
        /// <param name="sampleNo">Sample Number</param>
        /// <param name="strLabelFormat">Label format</param>
        /// <returns>string with file path</returns>
        private string WriteDataToBarTenderTextFile(string sampleNo, string strLabelFormat)
        {
            // The path is chosen first. Then the header is written, read back to define the label
            // columns, and followed by the appended data lines.
            string strNewBarTenderFilePath = CreateBarTenderFilePath();
            int IRowCounter = 0;
            DataRow[] DrSampAnalysis = null;
            bool blnIsDept = false;
            char[] ChSeperator = new char[] { ' ' };

            try
            {
                using (DataSet suppliedDataSet = CreateBartenderFieldsDataset("'" + SqlQuote(sampleNo) + "'"))
                {
                    if (suppliedDataSet != null)
                    {
                        // The header is written without a line break. The WriteLine at the start
                        // of the append ends the header line, so the data starts on the next line.
                        CreateHeaderInFile(strNewBarTenderFilePath, suppliedDataSet);
                        // The column set comes from the header itself, with quotes stripped. A
                        // name that appears twice becomes one column.
                        using (DataSet dsLabelInfo = CreateLabelInfoDataset(strNewBarTenderFilePath))
                        {
                            using (StreamWriter barTenderReader = File.AppendText(strNewBarTenderFilePath))
                            {
                                barTenderReader.WriteLine();
                                foreach (DataRow dRow in suppliedDataSet.Tables["SAMPLE"].Rows)
                                {
                                    // "1 per Sample" writes one line whose analysis rows are all
                                    // of the sample's analyses. "1 per Department" writes one line
                                    // per distinct SAMPNO and ADEPT pair, so analyses in
                                    // departments LAB, LAB and METAL give two lines. "1 per ACODE"
                                    // writes one line per distinct code. An unknown format keeps
                                    // the counter and rows from the previous sample, or 0 and null
                                    // for the first sample, so nothing is written for it.
                                    switch (strLabelFormat)
                                    {
                                        case "1 per Sample":
                                            DrSampAnalysis = suppliedDataSet.Tables["ANALYSIS"].Select("SAMPNO ='" + SqlQuote(Convert.ToString(dRow["SAMPNO"], CultureInfo.InvariantCulture)) + "'");
                                            IRowCounter = 1;
                                            blnIsDept = false;
                                            break;

                                        case "1 per Department":
                                            DrSampAnalysis = suppliedDataSet.Tables["ANALYSIS"].DefaultView.ToTable(true, "SAMPNO", "ADEPT").Select("SAMPNO ='" + Convert.ToString(dRow["SAMPNO"], CultureInfo.InvariantCulture) + "'");
                                            IRowCounter = DrSampAnalysis.Length;
                                            blnIsDept = true;
                                            break;

                                        case "1 per ACODE":
                                            DrSampAnalysis = suppliedDataSet.Tables["ANALYSIS"].DefaultView.ToTable(true, "SAMPNO", "ACODE").Select("SAMPNO ='" + Convert.ToString(dRow["SAMPNO"], CultureInfo.InvariantCulture) + "'");
                                            IRowCounter = DrSampAnalysis.Length;
                                            blnIsDept = false;
                                            break;

                                        default:
                                            break;
                                    }

                                    WriteSampleDataInBartenderFile(IRowCounter, DrSampAnalysis, blnIsDept, ChSeperator, suppliedDataSet, dsLabelInfo, barTenderReader, dRow);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return strNewBarTenderFilePath;
        }

        /// <summary>
        /// Write Sample Data into Bartender File
        /// </summary>
        /// <param name="IRowCounter">Row Counter</param>
        /// <param name="DrSampAnalysis">Sample Analysis</param>
        /// <param name="blnIsDept">Is Dept</param>
        /// <param name="ChSeperator">Seperator</param>
        /// <param name="DsBarTender">DataSet</param>
        /// <param name="dsLabelInfo">LabelInfo Dataset</param>
        /// <param name="theStreamWriter">StreamWriter</param>
        /// <param name="DrSampleInfo">Sample Info Row</param>
        private void WriteSampleDataInBartenderFile(int IRowCounter, DataRow[] DrSampAnalysis, bool blnIsDept, char[] ChSeperator, System.Data.DataSet DsBarTender, System.Data.DataSet dsLabelInfo, StreamWriter theStreamWriter, DataRow DrSampleInfo)
        {
            try
            {
                // Writes IRowCounter lines. Each column is filled by the first matching rule: a
                // SAMPLE column, then ANALYSES or ANAMES, then another ANALYSIS column, then a
                // SUSERFLDS column, then NLABELS, and otherwise an empty field. A name present in
                // both SAMPLE and ANALYSIS, such as SAMPNO, therefore comes from SAMPLE.
                for (int i = 0; i < IRowCounter; i++)
                {
                    // Fields holds the values of one line. A slot that no rule fills stays null
                    // and is written as an empty quoted field.
                    string[] Fields = new string[dsLabelInfo.Tables["dtLabelInfo"].Columns.Count];
                    int intArrayColumnCounter = 0;
                    foreach (DataColumn dc in dsLabelInfo.Tables["dtLabelInfo"].Columns)
                    {
                        if (DsBarTender.Tables["SAMPLE"].Columns.Contains(dc.ColumnName))
                        {
                            Fields[intArrayColumnCounter] = Convert.ToString(DrSampleInfo[dc.ColumnName], CultureInfo.InvariantCulture);
                            theStreamWriter.Write("\"" + Fields[intArrayColumnCounter++] + "\",");
                        }
                        else if (dc.ColumnName.ToUpperInvariant() == "ANALYSES" || dc.ColumnName.ToUpperInvariant() == "ANAMES")
                        {
                            string strAnalyciNm = string.Empty;
                            if (blnIsDept)
                            {
                                foreach (DataRow analyisrow in DsBarTender.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture) + "' AND ADEPT ='" + Convert.ToString(DrSampAnalysis[i]["ADEPT"], CultureInfo.InvariantCulture) + "'"))
                                {
                                    strAnalyciNm = strAnalyciNm + Convert.ToString(analyisrow["ACODE"], CultureInfo.InvariantCulture) + " ";
                                    Fields[intArrayColumnCounter] = strAnalyciNm.TrimEnd(ChSeperator);
                                    if (dc.ColumnName.ToUpperInvariant() == "ANALYSES")
                                    {
                                        theStreamWriter.Write("\"" + Fields[intArrayColumnCounter] + "\",");
                                    }

                                    intArrayColumnCounter++;
                                }
                            }
                            else
                            {
                                // Outside department mode, the codes in DrSampAnalysis are joined.
                                // For pH and Cl, ANALYSES becomes "pH Cl", and the IN list
                                // ",'pH','Cl'" loses its leading comma to become "'pH','Cl'".
                                if (DrSampAnalysis.Length != 0)
                                {
                                    string newAnlyeses = "";
                                    string whereClause = "";
                                    for (int iAnalysisCounter = 0; iAnalysisCounter <= DrSampAnalysis.Length - 1; iAnalysisCounter++)
                                    {
                                        strAnalyciNm = Convert.ToString(DrSampAnalysis[iAnalysisCounter]["ACODE"], CultureInfo.InvariantCulture);
                                        newAnlyeses = newAnlyeses + " " + strAnalyciNm;
                                        whereClause = whereClause + "," + "'" + SqlQuote(strAnalyciNm) + "'";
                                    }

                                    if (dc.ColumnName.ToUpperInvariant() == "ANALYSES")
                                    {
                                        theStreamWriter.Write("\"" + newAnlyeses.Trim() + "\",");
                                        intArrayColumnCounter++;
                                    }

                                    whereClause = whereClause.Substring(1);
                                    StringBuilder strCommandText = new StringBuilder();
                                    string strAnValue = "";
                                    strCommandText.Length = 0;
                                    strCommandText.Append("SELECT ANAME FROM ANL_LIST WHERE ACODE IN (" + whereClause + ") ORDER BY ANAME");
                                    DataSet dsAnalayes = PSServiceHelper.Instance().TheConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strCommandText.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                                    foreach (DataRow Analayesrow in dsAnalayes.Tables[0].Rows)
                                    {
                                        strAnValue = strAnValue + ", " + Convert.ToString(Analayesrow[0], CultureInfo.InvariantCulture);
                                    }

                                    // The names from ANL_LIST are sorted and joined: Chloride and
                                    // pH give ", Chloride, pH", which Substring and Trim turn into
                                    // "Chloride, pH". When ANL_LIST returns no rows, strAnValue is
                                    // empty and Substring(1) throws ArgumentOutOfRangeException,
                                    // which propagates.
                                    strAnValue = strAnValue.Substring(1);
                                    if (dc.ColumnName.ToUpperInvariant() == "ANAMES")
                                    {
                                        theStreamWriter.Write("\"" + strAnValue.Trim() + "\",");

                                        intArrayColumnCounter++;
                                    }
                                }
                                else
                                {
                                    // A sample without analysis rows gets an empty quoted field
                                    // for ANALYSES or ANAMES.
                                    theStreamWriter.Write("\"\",");
                                    intArrayColumnCounter++;
                                }
                            }
                        }
                        else if (dc.ColumnName.ToUpperInvariant() != "ANALYSES" && DsBarTender.Tables["ANALYSIS"].Columns.Contains(dc.ColumnName))
                        {
                            if (blnIsDept)
                            {
                                DataRow[] drAnaylsisrows = DsBarTender.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture) + "' AND ADEPT ='" + Convert.ToString(DrSampAnalysis[i]["ADEPT"], CultureInfo.InvariantCulture) + "'");
                                if (drAnaylsisrows.Length != 0)
                                {
                                    Fields[intArrayColumnCounter] = Convert.ToString(drAnaylsisrows[0][dc.ColumnName], CultureInfo.InvariantCulture);
                                }
                            }
                            else
                            {
                                if (DsBarTender.Tables["ANALYSIS"].Rows.Count > 0 && DrSampAnalysis.Length != 0)
                                {
                                    DataRow[] drAnaylsisrows = DsBarTender.Tables["ANALYSIS"].Select("SAMPNO ='" + SqlQuote(Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture)) + "' AND ACODE ='" + Convert.ToString(DrSampAnalysis[i]["ACODE"], CultureInfo.InvariantCulture) + "'");
                                    if (drAnaylsisrows.Length != 0)
                                    {
                                        Fields[intArrayColumnCounter] = Convert.ToString(drAnaylsisrows[0][dc.ColumnName], CultureInfo.InvariantCulture);
                                    }
                                }
                            }

                            theStreamWriter.Write("\"" + Fields[intArrayColumnCounter++] + "\",");
                        }
                        else if (DsBarTender.Tables["SUSERFLDS"].Columns.Contains(dc.ColumnName))
                        {
                            // When several SUSERFLDS rows match the sample, the last one's value
                            // is written. With no match, the field is empty.
                            foreach (DataRow drSUSERFLDSrows in DsBarTender.Tables["SUSERFLDS"].Select("SAMPNO ='" + SqlQuote(Convert.ToString(DrSampleInfo["SAMPNO"], CultureInfo.InvariantCulture)) + "'"))
                            {
                                Fields[intArrayColumnCounter] = Convert.ToString(drSUSERFLDSrows[dc.ColumnName], CultureInfo.InvariantCulture);
                            }

                            theStreamWriter.Write("\"" + Fields[intArrayColumnCounter++] + "\",");
                        }
                        else if (dc.ColumnName == "NLABELS")
                        {
                            // NLABELS is written unquoted as 1 on each line, whatever label count
                            // the detail asked for.
                            theStreamWriter.Write("1,");
                            intArrayColumnCounter++;
                        }
                        else
                        {
                            theStreamWriter.Write("\"" + string.Empty + "\",");
                            intArrayColumnCounter++;
                        }
                    }

                    theStreamWriter.WriteLine();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Create Dataset for label
        /// </summary>
        /// <param name="strNewBarTenderfilepath">file path</param>
        /// <returns>Bartender dataset</returns>
        private static DataSet CreateLabelInfoDataset(string strNewBarTenderfilepath)
        {
            // Builds a single table of string columns named after the header fields of the file.
            // Only the first line of the file is read. An empty path returns a DataSet without
            // that table.
            using (DataSet dtLabelInfo = new DataSet())
            {
                dtLabelInfo.Locale = CultureInfo.InvariantCulture;
                try
                {
                    if (!string.IsNullOrEmpty(strNewBarTenderfilepath))
                    {
                        dtLabelInfo.Tables.Add("dtLabelInfo");
                        string colSeperator = ",";
                        using (StreamReader textReader = new StreamReader(strNewBarTenderfilepath))
                        {
                            // ReadLine returns the whole header, because at this point the file
                            // holds no line break yet.
                            string columnName = textReader.ReadLine();
                            foreach (string colName in columnName.Split(colSeperator.ToCharArray()))
                            {
                                if (!dtLabelInfo.Tables["dtLabelInfo"].Columns.Contains(colName.Replace("\"", "")))
                                {
                                    dtLabelInfo.Tables["dtLabelInfo"].Columns.Add(colName.Replace("\"", ""), typeof(string));
                                }
                            }
                        }
                    }
                }
                catch
                {
                    throw;
                }

                return dtLabelInfo;
            }
        }

        /// <summary>
        /// Create Header In File
        /// </summary>
        /// <param name="strFilePath">File Path</param>
        /// <param name="DsBarTender">DataSet</param>
        private static void CreateHeaderInFile(string strFilePath, DataSet DsBarTender)
        {
            try
            {
                // Deleting first makes AppendText start a new file instead of appending to an old
                // one.
                if (File.Exists(strFilePath))
                {
                    File.Delete(strFilePath);
                }

                // The column order is the standard list, then the SUSERFLDS columns that are not
                // already in the standard list, then the custom list. Every data line must follow
                // this order. HSEC is left out whatever its case, while the standard list check is
                // case-sensitive.
                string[] strStandardList = new string[] { "SAMPNO", "NLABELS", "SSTATUS", "OWNER", "LOCCODE", "LOCDESCR", "LOGBATCH", "LOGUSER", "SUBDATE", "SAMPCOL", "COLDATE", "DUEDATE", "DOVAL", "VALUSER", "VALDATE", "REPNAME", "REPCOPIES", "DCOPY", "REPDATE", "REPADD1", "REPADD2", "REPADD3", "REPADD4", "REPADD5", "DOINV", "INVNAME", "BILLRATE", "PRICELIST", "INVDATE", "INVNO", "INVADD1", "INVADD2", "INVADD3", "INVADD4", "INVADD5", "PONUMBER", "PROJECT", "DOSPEC", "COMTMASK", "EXPDATE", "BOTTLETYPE", "ANAMES" };
                string[] strCustomList = new string[] { "PSID", "PSREQTIME", "PSCOLOKTIME", "PSOWNER", "PSCOMMENT", "BOTTLEDESC", "PRELOGBATCH", "ADUEDATE", "ADEPT", "ANALYSES" };

                // Each name is written quoted with a trailing comma and without a line break. The
                // caller supplies the break.
                using (StreamWriter barCodeData = File.AppendText(strFilePath))
                {
                    foreach (string field in strStandardList)
                    {
                        barCodeData.Write("\"" + field + "\",");
                    }

                    foreach (DataColumn col in DsBarTender.Tables["SUSERFLDS"].Columns)
                    {
                        if (!strStandardList.Contains(col.ColumnName))
                        {
                            if (!col.ColumnName.ToUpperInvariant().Equals("HSEC"))
                            {
                                barCodeData.Write("\"" + col.ColumnName + "\",");
                            }
                        }
                    }

                    foreach (string s in strCustomList)
                    {
                        barCodeData.Write("\"" + s + "\",");
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set UserField From PS UserFields
        /// </summary>
        /// <param name="psScheduleDetail">PS Schedule Detail</param>
        /// <param name="sample">LW Sample</param>
        private void SetUserFieldFromPSUserFields(PSScheduleDetail psScheduleDetail, LWSIMCServer.Sample sample)
        {
            try
            {
                // For each configured user field, the PS value is found by the field's Name and
                // the sample user field by its MappedField. If the sample has that field, it
                // receives the value. Otherwise, if the upper-cased mapped name is a key in
                // SampleMappedFieldDictionary, its entry picks one of five sample properties, and
                // other entries are ignored. A null or empty PS value is not copied.
                foreach (LWPSServiceConfiguration.UserField theUserField in PSServiceHelper.Instance().TheServiceConfiguration.UserFieldList)
                {
                    PSUserField psUserField = psScheduleDetail.PSUserFields.FirstOrDefault(p => p.FieldName.Equals(theUserField.Name));
                    LWSIMCServer.UserField sampleUserField = sample.SampleUserFields.FirstOrDefault(p => p.Name.Equals(theUserField.MappedField));
                    if (sampleUserField != null && psUserField != null && !string.IsNullOrEmpty(psUserField.FieldValue))
                    {
                        sampleUserField.CurrentValue = psUserField.FieldValue;
                    }
                    else if (PSServiceHelper.Instance().SampleMappedFieldDictionary.ContainsKey(theUserField.MappedField.ToUpperInvariant()) && psUserField != null && !string.IsNullOrEmpty(psUserField.FieldValue))
                    {
                        switch (PSServiceHelper.Instance().SampleMappedFieldDictionary[theUserField.MappedField.ToUpperInvariant()])
                        {
                            case "LOCDESCR":
                                sample.LocDescr = psUserField.FieldValue;
                                break;

                            case "LOGBATCH":
                                sample.LogBatch = psUserField.FieldValue;
                                break;

                            case "PROJECT":
                                sample.Project = psUserField.FieldValue;
                                break;

                            case "PONUMBER":
                                sample.PONumber = psUserField.FieldValue;
                                break;

                            case "REPADD1":
                                sample.RepAdd1 = psUserField.FieldValue;
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Update Last Update Time In SysMgr
        /// </summary>
        /// <param name="lastUpdateTime">Last Update Time</param>
        public void UpdateLastUpdateTimeInSysMgr(System.DateTime lastUpdateTime)
        {
            try
            {
                cmdString.Length = 0;
                // The time is stored as text through DateTime.ToString(), so its format follows
                // the current thread culture.
                cmdString.Append("UPDATE SYSMGR SET SYSMGRVAL = '" + lastUpdateTime.ToString() + "' WHERE SYSMGROPT = 'PSUPDATETIME'");
                PSServiceHelper.Instance().TheConnection.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(cmdString.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Add containers
        /// </summary>
        /// <param name="lPSDetail">Details</param>
        public void AddContainers(PSScheduleDetail lPSDetail)
        {
            try
            {
                string strContainerAlg = string.Empty;
                string strContainerID = string.Empty;
                string strContainerStitus = "Created";
                string strContainerDesc = string.Empty;
                int intSegNo = 0;
                int intContNo = 0;

                // The algorithm and the initial location are read once per detail. The location is
                // "Created" when CONTAINER_INITIAL_LOCATION is not set.
                strContainerAlg = GetContainerAlg();
                strContainerStitus = GetStdFieldName("CONTAINER_INITIAL_LOCATION", "Created");

                foreach (string AnalysisItem in lPSDetail.AnlysisList)
                {
                    // Each '@' code makes one container. It gets the next counter number, a
                    // segment number counting this detail's containers from 1, an ID from the
                    // algorithm and the analysis name as description. The detail's codes that
                    // start with neither '@' nor '#' are attached to it. "@B1 pH @B2 Cl" gives
                    // segments 1 and 2, each holding pH and Cl.
                    if (AnalysisItem.StartsWith("@"))
                    {
                        intSegNo += 1;

                        intContNo = AssignNextContainerNumber();
                        strContainerID = GetContainerID(lPSDetail.SampNo, intSegNo, strContainerAlg, "");
                        strContainerDesc = GetAnlName(AnalysisItem);
                        CreateContainerHeader(intContNo, lPSDetail.SampNo, lPSDetail.PSSampleID, AnalysisItem, strContainerDesc, "", strContainerID, strContainerStitus);
                        CreateContainerHistory(intContNo, lPSDetail.SampNo, strContainerStitus, "Created", System.DateTime.Now, PSServiceHelper.Instance().TheLWUser.UserInitials);
                        foreach (string innerAnalysisItem in lPSDetail.AnlysisList)
                        {
                            if (!innerAnalysisItem.StartsWith("@") && !innerAnalysisItem.StartsWith("#"))
                            {
                                CreateContainerAnalysis(intContNo, innerAnalysisItem);
                            }
                        }
                    }

                    // A '#' code is expanded through its SGTESTS rows. Each '@' row there makes a
                    // container holding that group's plain codes, and the segment numbering
                    // continues from the '@' codes above.
                    if (AnalysisItem.StartsWith("#"))
                    {
                        cmdString.Length = 0;
                        cmdString.Append("SELECT SGACODE FROM SGTESTS WHERE ACODE = '" + SqlQuote(AnalysisItem) + "'");
                        DataSet tempDataSet = PSServiceHelper.Instance().TheConnection.ExecuteDataSet(CommandType.Text, cmdString.ToString());
                        if (tempDataSet != null)
                        {
                            foreach (DataRow dr in tempDataSet.Tables[0].Rows)
                            {
                                if (dr[0].ToString().StartsWith("@"))
                                {
                                    intSegNo += 1;

                                    intContNo = AssignNextContainerNumber();
                                    strContainerID = GetContainerID(lPSDetail.SampNo, intSegNo, strContainerAlg, "");
                                    strContainerDesc = GetAnlName(dr[0].ToString());
                                    CreateContainerHeader(intContNo, lPSDetail.SampNo, lPSDetail.PSSampleID, dr[0].ToString(), strContainerDesc, "", strContainerID, strContainerStitus);
                                    CreateContainerHistory(intContNo, lPSDetail.SampNo, strContainerStitus, "Created", System.DateTime.Now, PSServiceHelper.Instance().TheLWUser.UserInitials);
                                    foreach (DataRow drInner in tempDataSet.Tables[0].Rows)
                                    {
                                        if (!drInner[0].ToString().StartsWith("@") && !drInner[0].ToString().StartsWith("#"))
                                        {
                                            CreateContainerAnalysis(intContNo, drInner[0].ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Get Container Algorithm from the database
        /// </summary>
        /// <returns>The container algorithm</returns>
        public string GetContainerAlg()
        {
            // Returns the CONTAINER_FORMAT text, or an empty string when it is missing. An empty
            // algorithm makes GetContainerID return empty IDs.
            string strContainerAlg = string.Empty;

            try
            {
                cmdString.Length = 0;
                cmdString.Append("SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT = 'CONTAINER_FORMAT'");
                object itemValue = PSServiceHelper.Instance().TheConnection.ExecuteScalar(CommandType.Text, cmdString.ToString());
                if (itemValue != System.DBNull.Value && !string.IsNullOrEmpty(System.Convert.ToString(itemValue)))
                {
                    strContainerAlg = System.Convert.ToString(itemValue);
                }
            }
            catch
            {
                throw;
            }

            return strContainerAlg;
        }

        /// <summary>
        /// Get SysMgr Value
        /// </summary>
        /// <param name="pSysmgrOpt">SysMgrOpt</param>
        /// <returns>SysMgr Value of option</returns>
        public static string GetSysMgrVal(string pSysmgrOpt)
        {
            // Static lookup of any SYSMGR text option. A missing, null or empty value returns an
            // empty string.
            string strSysMgrVal = string.Empty;
            string strCommandText = string.Empty;

            try
            {
                strCommandText = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT = '" + SqlQuote(pSysmgrOpt) + "'";
                object itemValue = PSServiceHelper.Instance().TheConnection.ExecuteScalar(CommandType.Text, strCommandText);
                if (itemValue != System.DBNull.Value && !string.IsNullOrEmpty(System.Convert.ToString(itemValue)))
                {
                    strSysMgrVal = System.Convert.ToString(itemValue);
                }
            }
            catch
            {
                throw;
            }

            return strSysMgrVal;
        }

        /// <summary>
        /// Assign the next container number
        /// </summary>
        /// <returns>container ID</returns>
        public int AssignNextContainerNumber()
        {
            // Returns the stored CONTAINERID and stores that value plus one: a stored 40 returns
            // 40 and leaves 41. When no value is found, it returns 1 and inserts a row holding 2,
            // so the next call returns 2.
            int intContainerID = 0;
            int intNewContainerID = 0;
            try
            {
                cmdString.Length = 0;
                cmdString.Append("SELECT SYSMGRLVAL FROM SYSMGR WHERE SYSMGROPT = 'CONTAINERID'");
                object itemValue = PSServiceHelper.Instance().TheConnection.ExecuteScalar(CommandType.Text, cmdString.ToString());
                if (itemValue != System.DBNull.Value && !string.IsNullOrEmpty(System.Convert.ToString(itemValue)))
                {
                    intContainerID = System.Convert.ToInt32(itemValue);
                    intNewContainerID = intContainerID + 1;
                    cmdString.Length = 0;
                    cmdString.Append("UPDATE SYSMGR SET SYSMGRLVAL  =  " + intNewContainerID.ToString() + " WHERE SYSMGROPT = 'CONTAINERID'");
                    PSServiceHelper.Instance().TheConnection.ExecuteNonQuery(CommandType.Text, cmdString.ToString());
                }
                else
                {
                    intContainerID = 1;
                    cmdString.Length = 0;
                    cmdString.Append("INSERT INTO SYSMGR(SYSMGROPT, SYSMGRLVAL, SYSFIELDTYPE, hSEC) VALUES('CONTAINERID', 2,'IL',0)");
                    PSServiceHelper.Instance().TheConnection.ExecuteNonQuery(CommandType.Text, cmdString.ToString());
                }
            }
            catch
            {
                throw;
            }

            return intContainerID;
        }

        /// <summary>
        /// To Get ContainerID
        /// </summary>
        /// <param name="pSampNo">Sample Number</param>
        /// <param name="pInt">seg_no</param>
        /// <param name="pContainerAlg">Container algorithm</param>
        /// <param name="pDeptCode">dept code</param>
        /// <returns>container ID</returns>
        public string GetContainerID(string pSampNo, int pInt, string pContainerAlg, string pDeptCode)
        {
            // The algorithm name is matched case-insensitively. For "ABC", segment 2 of sample
            // S100 gives "S100-B", and a segment above 26 makes Substring throw. For "123" it
            // gives "S100-2". Any other algorithm gives an empty ID.
            string strContainerID = string.Empty;
            string strAlphabets = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            try
            {
                if (pContainerAlg.ToUpper().Equals("ABC"))
                {
                    strContainerID = pSampNo + "-" + strAlphabets.Substring(pInt - 1, 1);
                }
                else if (pContainerAlg.ToUpper().Equals("123"))
                {
                    strContainerID = pSampNo + "-" + pInt.ToString();
                }
            }
            catch
            {
                throw;
            }

            return strContainerID;
        }

        /// <summary>
        /// Create Container Header
        /// </summary>
        /// <param name="pContNo">Container Number</param>
        /// <param name="pSampNo">Sample Number</param>
        /// <param name="pPSSampleID">PS Sample ID</param>
        /// <param name="ContType">Container Type</param>
        /// <param name="ContDesc">Container Description</param>
        /// <param name="ContPreserve">Container Preserve</param>
        /// <param name="ContID">Container ID</param>
        /// <param name="ContLocation">Container Location</param>
        /// <returns>True if succssfully executed else exception</returns>
        public bool CreateContainerHeader(int pContNo, string pSampNo, int pPSSampleID, string ContType, string ContDesc, string ContPreserve, string ContID, string ContLocation)
        {
            try
            {
                // Numeric values are inserted unquoted and text values are escaped with SqlQuote.
                // CONT_PRESERVE is written as an empty string. The method returns true or throws.
                cmdString.Length = 0;
                cmdString.Append("INSERT INTO CONTAINER_HEADER(CONT_NO, SAMPNO, PSSAMPLEID, CONT_TYPE, CONT_DESC, CONT_PRESERVE, CONT_ID, CONT_LOCATION) ");
                cmdString.Append(" VALUES(" + pContNo + ",'" + SqlQuote(pSampNo) + "'," + pPSSampleID + ",'" + SqlQuote(ContType) + "','" + SqlQuote(ContDesc) + "','','" + SqlQuote(ContID) + "','" + SqlQuote(ContLocation) + "')");
                PSServiceHelper.Instance().TheConnection.ExecuteNonQuery(CommandType.Text, cmdString.ToString());
            }
            catch
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Create Container History
        /// </summary>
        /// <param name="pContNo">Container Number</param>
        /// <param name="pSampNo">Sample Number</param>
        /// <param name="ContLocation">Container Location</param>
        /// <param name="TransferReason">Transfer Reason</param>
        /// <param name="TransferDate">Transfer Date</param>
        /// <param name="ReceivedBy">Recieved By</param>
        /// <returns>True if succssfully executed else exception</returns>
        public bool CreateContainerHistory(int pContNo, string pSampNo, string ContLocation, string TransferReason, DateTime TransferDate, string ReceivedBy)
        {
            try
            {
                cmdString.Length = 0;
                // CONT_TRANSFER_REASON is stored as 'CREATED'. CONT_RECEIVED_BY takes the service
                // user's UserName, and CONT_MOD_USER takes its initials. Both date columns are set
                // to the current time.
                cmdString.Append("INSERT INTO CONTAINER_HISTORY(SAMPNO, CONT_NO, CONT_LOCATION, CONT_TRANSFER_REASON, CONT_TRANSFER_DATE, CONT_RECEIVED_BY, CONT_MOD_DATE, CONT_MOD_USER) ");
                cmdString.Append(" VALUES('" + SqlQuote(pSampNo) + "'," + pContNo + ",'" + SqlQuote(ContLocation) + "','CREATED'," + CommonFunctions.QueryDateTime(DateTime.Now, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ",'" + SqlQuote(PSServiceHelper.Instance().TheLWUser.UserName) + "'," + CommonFunctions.QueryDateTime(DateTime.Now, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ",'" + SqlQuote(PSServiceHelper.Instance().TheLWUser.UserInitials) + "')");
                PSServiceHelper.Instance().TheConnection.ExecuteNonQuery(CommandType.Text, cmdString.ToString());
            }
            catch
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Create Container Analysis
        /// </summary>
        /// <param name="pContNo">Container Number</param>
        /// <param name="ACode">Analysis Code</param>
        /// <returns>True if succssfully executed else exception</returns>
        public bool CreateContainerAnalysis(int pContNo, string ACode)
        {
            try
            {
                cmdString.Length = 0;
                // Inserts one row per call. AddContainers calls it once per plain code, so a code
                // listed twice gives two rows for the same container.
                cmdString.Append("INSERT INTO CONTAINER_ANALYSIS(CONT_NO, ACODE) VALUES(" + pContNo + ", '" + SqlQuote(ACode) + "')");
                PSServiceHelper.Instance().TheConnection.ExecuteNonQuery(CommandType.Text, cmdString.ToString());
            }
            catch
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Get Std Field Name
        /// </summary>
        /// <param name="pSysMgrOpt">SysMgrOpt</param>
        /// <param name="pDefault">Default Value</param>
        /// <returns>Field Name</returns>
        public string GetStdFieldName(string pSysMgrOpt, string pDefault)
        {
            string strFieldName = string.Empty;

            try
            {
                // Returns the SYSMGRVAL text, or pDefault when it is missing, null or empty.
                // AddContainers uses this to get "Created" as the default initial location.
                cmdString.Length = 0;
                cmdString.Append("SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT = '" + SqlQuote(pSysMgrOpt) + "'");
                object iFldName = PSServiceHelper.Instance().TheConnection.ExecuteScalar(CommandType.Text, cmdString.ToString());
                if (iFldName != System.DBNull.Value && !string.IsNullOrEmpty(System.Convert.ToString(iFldName)))
                {
                    strFieldName = System.Convert.ToString(iFldName);
                }
                else
                {
                    strFieldName = pDefault;
                }
            }
            catch
            {
                throw;
            }

            return strFieldName;
        }

        /// <summary>
        /// GetName of analysis
        /// </summary>
        /// <param name="pAcode">analysis code</param>
        /// <returns>AName</returns>
        public string GetAnlName(string pAcode)
        {
            string strAnlName = string.Empty;

            try
            {
                cmdString.Length = 0;
                // Returns the ANL_LIST name for the code, or an empty string when none is found.
                // AddContainers stores it as the container description.
                cmdString.Append("SELECT ANAME from ANL_LIST WHERE ACODE = '" + SqlQuote(pAcode) + "'");
                object itemValue = PSServiceHelper.Instance().TheConnection.ExecuteScalar(CommandType.Text, cmdString.ToString());
                if (itemValue != System.DBNull.Value && !string.IsNullOrEmpty(System.Convert.ToString(itemValue)))
                {
                    strAnlName = System.Convert.ToString(itemValue);
                }
            }
            catch
            {
                throw;
            }

            return strAnlName;
        }

        #endregion
    }
}
