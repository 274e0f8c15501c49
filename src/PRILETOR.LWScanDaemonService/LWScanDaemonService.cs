/*
 * Runs a scan daemon as one shared WCF service instance. The constructor signs the service in and
 * starts a one-second timer, and each tick calls ProcessTime, which uses a tick-counted clock to
 * decide whether the selected scan group's wait period has passed; if so, StartScanningProcess
 * runs every enabled scan target. Client calls that carry the configured token start, pause or
 * immediately run a group, switch debug logging, or read the status object that the processing
 * code keeps up to date. Timer ticks and immediate runs share theScanProcessLock, and both the
 * timer handler and the target loop read the pause flag that clients set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using PRILETOR.LWScanDaemonServiceContract;
using PRILETOR.LWScanDaemonServiceDataContract;
using PRILETOR.LWServiceDataContracts;
using System.Timers;
using LWScanDaemonDataModel;
using System.Globalization;
using LWServiceConnector;
using System.IO;
using System.Reflection;
using LWBusinessLayer;
using LWIMCService;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// The known-type list lets these data and fault types be serialized across the contract.
    /// Single instance mode means every client shares the fields below. Reentrant concurrency makes
    /// WCF dispatch contract calls one at a time, but the timer's Elapsed handler runs on its own
    /// thread outside that rule.
    /// </summary>
    [ServiceKnownType(typeof(LWError))]
    [ServiceKnownType(typeof(LWUser))]
    [ServiceKnownType(typeof(ScanDaemonServiceData))]
    [ServiceKnownType(typeof(ScanDaemonServiceSecurityToken))]
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, InstanceContextMode=InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class LWScanDaemonService : ILWScanDaemonService
    {
        /// <summary>
        /// Set only when the config file exists. It supplies the database connection for every
        /// ServiceHelper and ScanGroupLoader, and the user whose ID and initials are stamped on
        /// faults.
        /// </summary>
        private ILogonManager theLogonManager;
        public ILogonManager TheLogonManager
        {
            get { return theLogonManager; }
        }

        /// <summary>
        /// Created only after AuthenticateService succeeds, so the timer handler can rely on it
        /// whenever the timer is running.
        /// </summary>
        private IErrorLogger theErrorLogger;
        public IErrorLogger TheErrorLogger
        {
            get { return theErrorLogger; }
        }

        #region Variable declaration
            // The security token the clients send, from the host's appSettings.
            private static readonly string TokenKey = System.Configuration.ConfigurationManager.AppSettings["ServiceSecurityToken"];
            /// <summary>
            /// Started by the constructor, stopped for the length of each processing pass, and left
            /// stopped while isPauseRequested is true.
            /// </summary>
            private Timer theScanProcessTimer = null;
            // Held while a timer tick or an immediate start processes, so ProcessTime never runs twice at once.
            private readonly object theScanProcessLock = new object();
            /// <summary>
            /// Empty means no group is known yet, and ProcessTime then asks the store for one; a
            /// client call that sets it skips that lookup.
            /// </summary>
            private string selectedScanGroup = string.Empty;
            private ScanGroup theScanGroup = null;
            private bool isPauseRequested = false;
            /// <summary>
            /// Stays 0 until a group's WaitDuration is parsed, so once a group is known the first
            /// tick starts a cycle at once.
            /// </summary>
            private double waitPeriodInSeconds = 0d;
            /// <summary>
            /// Together with serviceCurrentTime this forms a tick-counted clock: the gap between
            /// the two, not wall time, decides when the next cycle is due. Because this field is
            /// initialized first, the starting gap is never negative.
            /// </summary>
            private DateTime lastUpdateTime = DateTime.Now;
            /// <summary>
            /// Advanced by the timer interval on every ProcessTime call, however long processing or
            /// the one-second sleep took. A 300-second wait therefore means 300 calls, not 300
            /// seconds.
            /// </summary>
            private DateTime serviceCurrentTime = DateTime.Now;
            /// <summary>
            /// The single status object that GetServiceStatus hands to clients; its fields are
            /// rewritten on each pass.
            /// </summary>
            private ScanDaemonServiceData theScanDaemonServiceData = null;
            private bool debugMode = false;
            /// <summary>
            /// Set only by ImmediateStartScanningProcess. It makes ProcessTime run whatever the
            /// wait period, and keeps the target loop going when a pause is requested.
            /// </summary>
            private bool isImmediateScanGroup = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public LWScanDaemonService()
        {
            try
            {
                // Without LWServiceConfig.xml beside the assembly nothing is created and the timer
                // never starts, so the logon manager, status object and timer all stay unset.
                if (File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\LWServiceConfig.xml"))
                {
                    theLogonManager = new LogonManager();
                    theScanDaemonServiceData = new ScanDaemonServiceData();
                    ServiceConnectionInfo args = LWIMCServiceConfiguration.Instance().ReadServiceConnectionConfiguration();
                    // The timer and logger are set up only when the service signs in with the
                    // configured connection details.
                    if (theLogonManager.AuthenticateService(args))
                    {
                        // Copied onto the user so that GetServiceConnectionInformation returns it
                        // to clients.
                        theLogonManager.TheLWUser.PlatformServerPath = args.Platform_Server_Path;
                        //Initialize the error logger
                        theErrorLogger = new SDErrorLogger(theLogonManager.TheLWUser);

                        //Add an event handler for ScanProcess timer.
                        theScanProcessTimer = new Timer();
                        // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why
                        // the handler takes theScanProcessLock instead of relying on WCF's call
                        // ordering.
                        theScanProcessTimer.Elapsed += theScanProcessTimer_Elapsed;
                        //Default time to process is every 1 second
                        theScanProcessTimer.Interval = 1000; // in miliseconds
                        theScanProcessTimer.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                // The logger is made only once the service has signed in.
                (theErrorLogger ?? new SDErrorLogger(theLogonManager.TheLWUser)).LogError(ex.Message, ExceptionLogType.DataBase, "LWScanDaemonService", 
                    "LWScanDaemonService");
            }
        }

        /// <summary>
        /// Time process event for scanning targets
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void theScanProcessTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Holding the lock for the whole pass makes ImmediateStartScanningProcess wait for a
            // tick already in progress; a tick that fires during an immediate run waits its turn.
            lock (theScanProcessLock)
            {
            try
            {
                // Stopping first keeps further Elapsed events from queueing behind the lock while
                // a cycle runs, which can take far longer than one second.
                theScanProcessTimer.Stop();
                ProcessTime();
            }
            catch (Exception ex)
            {
                // Errors from a pass are logged, not rethrown, so a failing group or target does
                // not end the timer loop; the finally block still decides whether to restart.
                theErrorLogger.LogError(ex.Message, ExceptionLogType.DataBase, "LWScanDaemonService", 
                    "theScanProcessTimer_Elapsed");
            }
            finally
            {
                // A pause, whether requested by a client or set by ProcessTime when no group
                // exists, leaves the timer stopped until a client start call restarts it.
                if (!isPauseRequested)
                {
                    theScanProcessTimer.Start();
                }
            }
            }
        }

        /// <summary>
        /// Process time
        /// </summary>
        private void ProcessTime()
        {
            try
            {
                // Looked up only when no group is held in memory. Once a name is known it is
                // reused on every tick and refreshed inside StartScanningProcess.
                if (string.IsNullOrEmpty(selectedScanGroup))
                {
                    ServiceHelper serviceHelper = new ServiceHelper(theLogonManager.TheConnection);
                    selectedScanGroup = serviceHelper.GetSelectedScanGroupName();
                }

                if (!string.IsNullOrEmpty(selectedScanGroup))
                {
                    // Example: with waitPeriodInSeconds at 300 and the last run 299 ticks ago, 300
                    // - 299 = 1, so nothing runs; one tick later the difference is 0 and the cycle
                    // starts.
                    double timeGap = serviceCurrentTime.Subtract(lastUpdateTime).TotalSeconds;
                    if ((waitPeriodInSeconds - timeGap) <= 0 || isImmediateScanGroup)
                    {
                        if (debugMode)
                        {
                            theErrorLogger.LogError("Debug: Starting timed processing cycle", 
                                ExceptionLogType.EventLog, "LWScanDaemonService", "theScanProcessTimer_Elapsed");
                        }
                        
                        //Start the scanning process
                        theScanDaemonServiceData.ServiceStatus = ScanDaemonServiceStatusEnum.Processing;
                        // The "hh\:mm\:ss" custom format prints only the hours, minutes and
                        // seconds components of the TimeSpan, so days are dropped; for example,
                        // 90000 seconds shows as 01:00:00.
                        theScanDaemonServiceData.TimeRemainingUntilProcessing = TimeSpan.FromSeconds(waitPeriodInSeconds - timeGap).ToString("hh\\:mm\\:ss", CultureInfo.InvariantCulture);

                        // Runs on this thread, so the timer stays stopped for the whole cycle,
                        // including any post-processing programs it launches.
                        StartScanningProcess();
                        // Cleared after one cycle so that later ticks honour the wait period
                        // again.
                        isImmediateScanGroup = false;

                        System.Threading.Thread.Sleep(1000);
                        if (debugMode)
                        {
                            theErrorLogger.LogError("Debug: Returning from timed processing cycle",
                                ExceptionLogType.EventLog, "LWScanDaemonService", "theScanProcessTimer_Elapsed");
                        }

                        // Resetting the reference point restarts the countdown. Because
                        // serviceCurrentTime has not been advanced yet, the next cycle falls due
                        // exactly waitPeriodInSeconds calls later.
                        lastUpdateTime = serviceCurrentTime;
                    }

                    // These status writes run on every pass, so clients see the group and
                    // countdown refresh. The timeGap used here was measured before any cycle that
                    // just ran.
                    theScanDaemonServiceData.GroupName = selectedScanGroup;
                    theScanDaemonServiceData.ServiceStatus = ScanDaemonServiceStatusEnum.Processing;
                    theScanDaemonServiceData.DebugMode = debugMode;
                    theScanDaemonServiceData.TimeRemainingUntilProcessing = TimeSpan.FromSeconds(waitPeriodInSeconds - timeGap).ToString("hh\\:mm\\:ss", CultureInfo.InvariantCulture);
                }
                else
                {
                    //Pause the service, since there is not group is selected.
                    isPauseRequested = true;
                    // Setting isPauseRequested above stops the Elapsed handler from restarting the
                    // timer. With no group in memory or in the store, the service idles until a
                    // client supplies one.
                    theScanDaemonServiceData.GroupName = string.Empty;
                    theScanDaemonServiceData.ServiceStatus = ScanDaemonServiceStatusEnum.Paused;
                    theScanDaemonServiceData.DebugMode = debugMode;
                    theScanDaemonServiceData.TimeRemainingUntilProcessing = string.Empty;
                }
            }
            catch
            {
                // Rethrows the exception unchanged so the caller logs it or turns it into a fault;
                // the finally block still advances the clock first.
                throw;
            }
            finally
            {
                // Adds the timer interval of 1000 ms whether a cycle ran, was skipped or failed;
                // this is what drives the tick-counted clock.
                serviceCurrentTime = serviceCurrentTime.AddMilliseconds(theScanProcessTimer.Interval);
                MemoryOptimizer.ReleaseMemory();
            }
        }

        /// <summary>
        /// Start a scanning process
        /// </summary>
        private void StartScanningProcess()
        {
            try
            {
                ServiceHelper serviceHelper = new ServiceHelper(theLogonManager.TheConnection);
                // Re-read from the store at the start of each cycle, so a group selected there
                // replaces the one held in memory. An empty result skips the cycle and is only
                // logged in debug mode.
                selectedScanGroup = serviceHelper.GetSelectedScanGroupName();

                if (!string.IsNullOrEmpty(selectedScanGroup))
                {
                    ScanGroupLoader scanGroupLoader = new ScanGroupLoader(theLogonManager.TheConnection);
                    theScanGroup = scanGroupLoader.LoadSelectedScanGroup(selectedScanGroup);

                    // A missing group or target list ends the cycle without a log entry and leaves
                    // waitPeriodInSeconds unchanged.
                    if (theScanGroup != null && theScanGroup.TheScanTargets != null)
                    {
                        if (debugMode)
                        {
                            theErrorLogger.LogError(string.Format(CultureInfo.InvariantCulture, 
                                "Debug: Processing scan group: {0} Targets: {1}", 
                                theScanGroup.Name, theScanGroup.TheScanTargets.Count()), ExceptionLogType.EventLog, 
                                "LWScanDaemonService", "StartScanningProcess");
                        }

                        // One factory serves every target in this cycle.
                        ScanTargetProcessFactory scanFactory = new ScanTargetProcessFactory(theLogonManager, theErrorLogger);

                        // Collects the distinct samples from every target in this cycle for the
                        // group's post-cycle program.
                        IList<SampleData> allScannedSamples = new List<SampleData>();

                        SDProcessType selectedProcess;
                        foreach (ScanTarget scanTarget in theScanGroup.TheScanTargets)
                        {
                            // Checked before each target, so a client's pause stops the cycle
                            // between targets. The early return also skips the post-cycle program
                            // and the wait-period refresh, but ProcessTime still records the cycle
                            // as done. An immediate run ignores the pause and finishes every
                            // target.
                            if (isPauseRequested && !isImmediateScanGroup)
                            {
                                return;
                            }

                            // Spaces are removed before the case-sensitive enum parse, so a
                            // process named "Two Words" matches a member TwoWords. Disabled
                            // targets, and names that match no SDProcessType member, are skipped
                            // without a log entry.
                            if (scanTarget.Enabled && Enum.TryParse<SDProcessType>(scanTarget.Process.Replace(" ", ""), out selectedProcess))
                            {
                                if (debugMode)
                                {
                                    theErrorLogger.LogError(string.Format(CultureInfo.InvariantCulture, 
                                        "Debug: Scan Target: '{0}' is processing", 
                                        theScanGroup.TheScanTargets.IndexOf(scanTarget)), ExceptionLogType.EventLog, 
                                        "LWScanDaemonService", "StartScanningProcess");
                                }

                                IScanTargetProcess scanTargetProcess = scanFactory.GetProcess(selectedProcess);
                                // A null from the factory skips the target.
                                if (scanTargetProcess != null)
                                {
                                    IList<SampleData> scannedSamples = scanTargetProcess.DoProcessing(theScanGroup.Name, scanTarget, debugMode);
                                    // The target's own post-processing program receives only this
                                    // target's samples, and is launched only when the target
                                    // produced at least one.
                                    if(scannedSamples.Count > 0 && !string.IsNullOrEmpty(scanTarget.PostProcessingProgram))
                                    {
                                        if (debugMode)
                                        {
                                            theErrorLogger.LogError(string.Format(CultureInfo.InvariantCulture,
                                                "Debug: Launching scan target post processing program: '{0}'", 
                                                theScanGroup.PostCycleProgramParameters),
                                                ExceptionLogType.EventLog, "LWScanDaemonService", "StartScanningProcess");
                                        }

                                        PostProcessingProgramLauncher postProcessingProgramLauncher = new PostProcessingProgramLauncher(theLogonManager, theErrorLogger);
                                        postProcessingProgramLauncher.LaunchPostProcessingProgram(string.Empty, scanTarget.PostProcessingProgram, scanTarget.PostProcessingProgramParameters, scannedSamples);

                                        if (debugMode)
                                        {
                                            theErrorLogger.LogError("Debug: Scan target post processing program returned.", ExceptionLogType.EventLog, 
                                                "LWScanDaemonService", "StartScanningProcess");
                                        }
                                    }

                                    foreach (SampleData theSampleData in scannedSamples)
                                    {
                                        // Deduplicates on the pair of SampleNo and ACode, keeping
                                        // the first target's sample; the linear search makes this
                                        // quadratic in the total sample count. Example: samples
                                        // (S1, A), then (S1, A) and (S1, B) leave two entries.
                                        SampleData foundSampleData = allScannedSamples.FirstOrDefault(p => p.SampleNo.Equals(theSampleData.SampleNo) && p.ACode.Equals(theSampleData.ACode));
                                        if (foundSampleData == null)
                                        {
                                            allScannedSamples.Add(theSampleData);
                                        }
                                    }
                                }
                            }
                        }

                        // The post-cycle program runs once per completed cycle with the merged
                        // list, even when that list is empty.
                        if(!string.IsNullOrEmpty(theScanGroup.PostCycleProgram))
                        {
                            if (debugMode)
                            {
                                theErrorLogger.LogError(string.Format(CultureInfo.InvariantCulture, 
                                    "Debug: Launching post processing program: '{0}'", theScanGroup.PostCycleProgramParameters), 
                                    ExceptionLogType.EventLog, 
                                    "LWScanDaemonService", "StartScanningProcess");
                            }

                            PostProcessingProgramLauncher postProcessingProgramLauncher = new PostProcessingProgramLauncher(theLogonManager, theErrorLogger);
                            postProcessingProgramLauncher.LaunchPostProcessingProgram(string.Empty, theScanGroup.PostCycleProgram, theScanGroup.PostCycleProgramParameters, allScannedSamples);

                            if (debugMode)
                            {
                                theErrorLogger.LogError("Debug: post processing program returned.", ExceptionLogType.EventLog, "LWScanDaemonService", "StartScanningProcess");
                            }
                        }

                        // Refreshed after every completed cycle, so a changed WaitDuration applies
                        // to the next countdown. For example, "00:05:00" parses to 300 seconds. A
                        // string that TimeSpan.Parse rejects throws FormatException, which
                        // propagates to the caller of ProcessTime.
                        waitPeriodInSeconds = TimeSpan.Parse(theScanGroup.WaitDuration, CultureInfo.InvariantCulture).TotalSeconds;
                        if (debugMode)
                        {
                            theErrorLogger.LogError("Debug: Finished scanning process", ExceptionLogType.EventLog, "LWScanDaemonService", "StartScanningProcess");
                        }
                    }
                }
                else
                {
                    if (debugMode)
                    {
                        theErrorLogger.LogError("Debug: There is no scan group selected for scanning process", 
                            ExceptionLogType.EventLog, "LWScanDaemonService", "StartScanningProcess");
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Service contract methods
        /// <summary>
        /// Start scanning process
        /// </summary>
        /// <returns></returns>
        public bool StartScanningProcess(string groupName, ScanDaemonServiceSecurityToken securityToken)
        {
            // Returns false without a fault when the token is missing or does not match. A
            // changed, non-empty group name is switched in, persisted and loaded; the same or an
            // empty name simply resumes the current group.
            bool isStarted = false;
            try
            {
                if (securityToken != null && securityToken.SecurityToken.Equals(TokenKey))
                {
                    if (!selectedScanGroup.Equals(groupName) && !string.IsNullOrEmpty(groupName))
                    {
                        selectedScanGroup = groupName;
                        // Resetting the reference point makes the new group wait its full
                        // WaitDuration before its first timed cycle.
                        lastUpdateTime = serviceCurrentTime;
                        theScanDaemonServiceData.GroupName = groupName;

                        ServiceHelper serviceHelper = new ServiceHelper(theLogonManager.TheConnection);
                        // Persisting the name keeps the next cycle on this group, because
                        // StartScanningProcess re-reads the name from the store.
                        serviceHelper.UpdateSelectedScanGroupName(groupName);

                        ScanGroupLoader scanGroupLoader = new ScanGroupLoader(theLogonManager.TheConnection);
                        theScanGroup = scanGroupLoader.LoadSelectedScanGroup(selectedScanGroup);

                        if (theScanGroup != null && theScanGroup.TheScanTargets != null)
                        {
                            waitPeriodInSeconds = TimeSpan.Parse(theScanGroup.WaitDuration, CultureInfo.InvariantCulture).TotalSeconds;
                            // The raw WaitDuration string is shown as the countdown until the next
                            // tick replaces it with the formatted value.
                            theScanDaemonServiceData.TimeRemainingUntilProcessing = theScanGroup.WaitDuration;
                        }
                    }

                    // Clearing the flag before starting the timer lets the Elapsed handler's
                    // finally block keep restarting it.
                    isPauseRequested = false;
                    theScanDaemonServiceData.ServiceStatus = ScanDaemonServiceStatusEnum.Processing;
                    theScanProcessTimer.Start();

                    isStarted = true;

                    if (debugMode)
                    {
                        theErrorLogger.LogError("Debug: Start scanning process", ExceptionLogType.EventLog,
                            "LWScanDaemonService", "StartScanningProcess");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the store or from TimeSpan.Parse, becomes an
                // LWError fault stamped with the service user's ID and initials, so the client
                // receives the details.
                LWError error = LWError.GetLWError(ex);
                error.UserID = theLogonManager.TheLWUser.UserID;
                error.UserName = theLogonManager.TheLWUser.UserInitials;
                throw new FaultException<LWError>(error);
            }

            return isStarted;
        }

        /// <summary>
        /// Pause scanning process
        /// </summary>
        /// <returns></returns>
        public bool PauseScanningProcess(ScanDaemonServiceSecurityToken securityToken)
        {
            bool isPaused = false;
            try
            {
                if (securityToken != null && securityToken.SecurityToken.Equals(TokenKey))
                {
                    // No lock is taken, so a timer pass already under way keeps running. It stops
                    // before its next target when it sees this flag, and its finally block then
                    // leaves the timer stopped.
                    isPauseRequested = true;
                    theScanProcessTimer.Stop();
                    theScanDaemonServiceData.ServiceStatus = ScanDaemonServiceStatusEnum.Paused;

                    isPaused = true;
                    if (debugMode)
                    {
                        theErrorLogger.LogError("Debug: Paused scanning process", ExceptionLogType.EventLog,
                            "LWScanDaemonService", "PauseScanningProcess");
                    }
                }
            }
            catch (Exception ex)
            {
                LWError error = LWError.GetLWError(ex);
                error.UserID = theLogonManager.TheLWUser.UserID;
                error.UserName = theLogonManager.TheLWUser.UserInitials;
                throw new FaultException<LWError>(error);
            }

            return isPaused;
        }

        /// <summary>
        /// Get service status
        /// </summary>
        /// <param name="securityToken"></param>
        /// <returns></returns>
        public ScanDaemonServiceData GetServiceStatus(ScanDaemonServiceSecurityToken securityToken)
        {
            try
            {
                if (securityToken != null && securityToken.SecurityToken.Equals(TokenKey))
                {
                    // Returns the shared status instance itself, which WCF serializes for the
                    // reply; an invalid token yields null rather than a fault.
                    return theScanDaemonServiceData;
                }
            }
            catch (Exception ex)
            {
                LWError error = LWError.GetLWError(ex);
                error.UserID = theLogonManager.TheLWUser.UserID;
                error.UserName = theLogonManager.TheLWUser.UserInitials;
                throw new FaultException<LWError>(error);
            }

            return null;
        }

        /// <summary>
        /// Set debug mode option
        /// </summary>
        /// <param name="debugMode"></param>
        /// <param name="securityToken"></param>
        public void SetDebugModeOption(bool debugMode, ScanDaemonServiceSecurityToken securityToken)
        {
            try
            {
                if (securityToken != null && securityToken.SecurityToken.Equals(TokenKey))
                {
                    // The field is read at each debug-log check, so the change applies from the
                    // next check, even inside a cycle that is already running.
                    this.debugMode = debugMode;
                    theScanDaemonServiceData.DebugMode = debugMode;
                }
            }
            catch (Exception ex)
            {
                LWError error = LWError.GetLWError(ex);
                error.UserID = theLogonManager.TheLWUser.UserID;
                error.UserName = theLogonManager.TheLWUser.UserInitials;
                throw new FaultException<LWError>(error);
            }
        }

        /// <summary>
        /// Get service connection information
        /// </summary>
        /// <param name="securityToken"></param>
        /// <returns></returns>
        public LWUser GetServiceConnectionInformation(ScanDaemonServiceSecurityToken securityToken)
        {
            try
            {
                if (securityToken != null && securityToken.SecurityToken.Equals(TokenKey))
                {
                    // Includes the PlatformServerPath copied in by the constructor; an invalid
                    // token yields null.
                    return theLogonManager.TheLWUser;
                }
            }
            catch (Exception ex)
            {
                LWError error = LWError.GetLWError(ex);
                error.UserID = theLogonManager.TheLWUser.UserID;
                error.UserName = theLogonManager.TheLWUser.UserInitials;
                throw new FaultException<LWError>(error);
            }

            return null;
        }

        /// <summary>
        /// Start scanning process
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="securityToken"></param>
        public void ImmediateStartScanningProcess(string groupName, ScanDaemonServiceSecurityToken securityToken)
        {
            // An invalid token returns silently, because this method has no result to report it
            // through.
            if (securityToken == null || !securityToken.SecurityToken.Equals(TokenKey))
            {
                return;
            }

            // Taking the same lock as the Elapsed handler makes this call wait until any timer
            // pass in progress has finished.
            lock (theScanProcessLock)
            {
            // Before the lock is released, the Elapsed handler's finally block has either
            // restarted the timer or left isPauseRequested set, so the spin below usually ends at
            // once.
            try
            {
                //Wait the service to hit the timer event.
                while (theScanProcessTimer.Enabled == false && isPauseRequested == false)
                {;}

                //Stop the timer event
                theScanProcessTimer.Stop();
                // Set before ProcessTime so that it skips the wait check and runs a cycle now, and
                // so that the target loop finishes even if a pause is requested.
                isImmediateScanGroup = true;

                if (debugMode)
                {
                    theErrorLogger.LogError("Debug: Start group scan process in immediate mode ", ExceptionLogType.EventLog,
                                "LWScanDaemonService", "ImmediateStartScanningProcess");
                }

                // Switches groups the same way as StartScanningProcess: a new, non-empty name is
                // persisted and loaded, and its countdown reset; otherwise the current group runs.
                if (!selectedScanGroup.Equals(groupName) && !string.IsNullOrEmpty(groupName))
                {
                    selectedScanGroup = groupName;
                    lastUpdateTime = serviceCurrentTime;
                    theScanDaemonServiceData.GroupName = groupName;
                    ServiceHelper serviceHelper = new ServiceHelper(theLogonManager.TheConnection);
                    serviceHelper.UpdateSelectedScanGroupName(groupName);

                    ScanGroupLoader scanGroupLoader = new ScanGroupLoader(theLogonManager.TheConnection);
                    theScanGroup = scanGroupLoader.LoadSelectedScanGroup(selectedScanGroup);

                    if (theScanGroup != null && theScanGroup.TheScanTargets != null)
                    {
                        waitPeriodInSeconds = TimeSpan.Parse(theScanGroup.WaitDuration, CultureInfo.InvariantCulture).TotalSeconds;
                        theScanDaemonServiceData.TimeRemainingUntilProcessing = theScanGroup.WaitDuration;
                    }
                }

                //Start scanning process
                ProcessTime();
                // ProcessTime sets isPauseRequested when no group is found, and an earlier pause
                // also stays in force, so the timer is restarted only when the service was
                // running.
                if (isPauseRequested)
                {
                    theScanDaemonServiceData.ServiceStatus = ScanDaemonServiceStatusEnum.Paused;
                    theScanDaemonServiceData.DebugMode = debugMode;
                }
                else
                {
                    theScanProcessTimer.Start();
                }
            }
            catch (Exception ex)
            {
                LWError error = LWError.GetLWError(ex);
                error.UserID = theLogonManager.TheLWUser.UserID;
                error.UserName = theLogonManager.TheLWUser.UserInitials;
                throw new FaultException<LWError>(error);
            }
            finally
            {
                // Logged in the finally block so the end marker appears in debug mode even when
                // the call ends in a fault.
                if (debugMode)
                {
                    theErrorLogger.LogError("Debug: End group scan process in immediate mode ", ExceptionLogType.EventLog,
                                "LWScanDaemonService", "ImmediateStartScanningProcess");
                }
            }
            }
        }
        #endregion
    }
}
