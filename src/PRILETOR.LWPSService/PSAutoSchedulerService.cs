/*
 * Runs a single-instance WCF service that periodically loads schedules and runs sample logins on a
 * timer. Clients can also pause, resume, force an immediate run, reload settings and read status
 * through token-checked operations. Both the timer path and the immediate-run path go through
 * ProcessTime, under a shared lock. ProcessTime decides whether the refresh interval has elapsed,
 * or whether a back-dated catch-up is needed, and writes progress into a shared PSServiceData that
 * GetNextUpdateTimeData hands back to clients. Pause and resume work by stopping or restarting the
 * timer, together with flags that the Elapsed handlers check before restarting it.
 */
using System;
using System.Linq;
using System.ServiceModel;
using PRILETOR.LWPSServiceContract;
using PRILETOR.LWPSServiceDataContract;
using PRILETOR.LWServiceDataContracts;
using PRILETOR.LWPSServiceConfiguration;
using System.Timers;
using LWBatchNumberGenerator;

namespace PRILETOR.LWPSService
{
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant,
                            IncludeExceptionDetailInFaults = true, InstanceContextMode = InstanceContextMode.Single)]
    [ServiceKnownType(typeof(PSScheduleSample))]
    [ServiceKnownType(typeof(PSServiceSecurityToken))]
    [ServiceKnownType(typeof(PSServiceStatusEnum))]
    [ServiceKnownType(typeof(LWError))]
    [ServiceKnownType(typeof(LWUser))]
    [ServiceKnownType(typeof(PSServiceData))]
    public partial class PSAutoSchedulerService : ILWPSAutoScheduler
    {
        // The security token the clients send, from the host's appSettings.
        private static readonly string TokenKey = System.Configuration.ConfigurationManager.AppSettings["ServiceSecurityToken"];
        /// <summary>
        /// Main polling timer; its first tick comes 10 s after construction, and ProcessTime then
        /// shortens the interval to 2 s for later ticks.
        /// </summary>
        private Timer theScheduleExecutorTimer;
        private PSScheduleLoader thePSTaskCreator;
        private PSSampleLogger thePSSampleLogger;
        /// <summary>
        /// Read only by GetServiceStatus to report Paused; it does not itself gate any schedule
        /// processing.
        /// </summary>
        bool scheduleExecutorTimerStatus = true;
        private ILWPSAutoSchedulerCallBack thePSAutoSchedulerCallBack;
        /// <summary>
        /// Minutes between full schedule runs, overridable by the REFRESH_INTERVAL system setting;
        /// 5 minutes means ProcessTime waits for 300 counted seconds.
        /// </summary>
        private int refreshInterval = 5;
        /// <summary>
        /// Checked in the Elapsed handlers' finally blocks so that a tick that is in progress does
        /// not restart the timer after PauseSchedule has stopped it.
        /// </summary>
        bool isPauseRequested = false;
        /// <summary>
        /// Time of the last full run; together with dtPSCurrentTime it gives the seconds elapsed
        /// since that run.
        /// </summary>
        DateTime lastUpdateTime = DateTime.Now;
        /// <summary>
        /// Counted clock that ProcessTime advances by the timer interval on each tick, so elapsed
        /// time is counted in ticks rather than read from the wall clock.
        /// </summary>
        DateTime dtPSCurrentTime = DateTime.Now;
        private PSServiceData thePSServiceData;
        /// <summary>
        /// Forces ProcessTime to run the schedules now, whatever the elapsed time; it is set by
        /// ImmediateScheduleExecution and cleared once processing ends.
        /// </summary>
        private bool isImmediateScheduleExecution = false;
        private Timer theImmediateScheduleExecutorTimer;
        /// <summary>
        /// Serializes ProcessTime between timer threads and the client call. Monitor locks are
        /// reentrant on the same thread, so the nested lock taken inside ProcessTime does not
        /// deadlock the immediate-run path.
        /// </summary>
        private readonly object processTimeLock = new object();

        private PSAudit thePSAudit;

        public ILWPSAutoSchedulerCallBack TheILWPSAutoSchedulerCallBack { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public PSAutoSchedulerService()
        {
            try
            {
                // Components and the timer are created only when LWServiceConfig.xml sits next to
                // the executing assembly; otherwise the instance keeps its default field values.
                if (System.IO.File.Exists(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\LWServiceConfig.xml"))
                {
                    // A missing REFRESH_INTERVAL keeps the default of 5, while a non-numeric value
                    // makes Convert.ToInt32 throw, and that ends up as a fault below.
                    SystemSetting theSystemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("REFRESH_INTERVAL"));
                    if (theSystemSetting != null)
                        refreshInterval = Convert.ToInt32(theSystemSetting.KeyValue);

                    //Core object declaration
                    thePSTaskCreator = new PSScheduleLoader();
                    thePSSampleLogger = new PSSampleLogger();
                    thePSServiceData = new PSServiceData();
                    thePSAudit = new PSAudit();

                    //Normal Schedule Execution Timer
                    theScheduleExecutorTimer = new Timer();
                    theScheduleExecutorTimer.Interval = 10000;
                    theScheduleExecutorTimer.Elapsed += new ElapsedEventHandler(theScheduleExecutorTimer_Elapsed);
                    theScheduleExecutorTimer.Start();
                }
            }
            catch (Exception ex)
            {
                LWError theLWError = LWError.GetLWError(ex);
                // Unlike the operation handlers, this copies user details into the error only when
                // a user with a positive ID is loaded.
                if (PSServiceHelper.Instance().TheLWUser.UserID > 0)
                {
                    theLWError.UserID = PSServiceHelper.Instance().TheLWUser.UserID;
                    theLWError.UserName = PSServiceHelper.Instance().TheLWUser.UserInitials;
                }
                throw new FaultException<LWError>(theLWError);
            }
        }

        /// <summary>
        /// Client call back registration
        /// </summary>
        /// <returns></returns>
        public bool StartClientNotification(PSServiceSecurityToken securityToken)
        {
            bool result = false;
            try
            {
                // Each operation compares the client's token with the appSettings value by
                // ordinal, case-sensitive equality. A mismatch leaves the default result (false
                // here), and a null token object or token string throws inside the try and becomes
                // a fault.
                if (securityToken.SecurityToken.Equals(TokenKey))
                {
                    thePSAutoSchedulerCallBack = null;
                    // With a single service instance only one callback channel is held, so a later
                    // registration replaces the earlier client's channel.
                    thePSAutoSchedulerCallBack = OperationContext.Current.GetCallbackChannel<ILWPSAutoSchedulerCallBack>();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                LWError theLWError = LWError.GetLWError(ex);
                theLWError.UserID = PSServiceHelper.Instance().TheLWUser.UserID;
                theLWError.UserName = PSServiceHelper.Instance().TheLWUser.UserInitials;
                throw new FaultException<LWError>(theLWError);
            }
            return result;
        }

        /// <summary>
        /// Client call back unregistration
        /// </summary>
        /// <returns></returns>
        public bool StopClientNotification(PSServiceSecurityToken securityToken)
        {
            bool result = false;
            try
            {
                if (securityToken.SecurityToken.Equals(TokenKey))
                {
                    // The timer is stopped while the callback is cleared and then started again;
                    // Start begins a fresh interval count.
                    theScheduleExecutorTimer.Stop();
                    thePSAutoSchedulerCallBack = null;
                    theScheduleExecutorTimer.Start();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                LWError theLWError = LWError.GetLWError(ex);
                theLWError.UserID = PSServiceHelper.Instance().TheLWUser.UserID;
                theLWError.UserName = PSServiceHelper.Instance().TheLWUser.UserInitials;
                throw new FaultException<LWError>(theLWError);
            }
            return result;
        }

        /// <summary>
        /// Pause the complete schedule auto logging
        /// </summary>
        /// <returns></returns>
        public bool PauseSchedule(PSServiceSecurityToken securityToken)
        {
            bool result = false;
            try
            {
                if (securityToken.SecurityToken.Equals(TokenKey))
                {
                    // The timer is stopped so no new ticks fire, and isPauseRequested stops a tick
                    // that is already running from restarting it in its finally block.
                    scheduleExecutorTimerStatus = false;
                    isPauseRequested = true;
                    theScheduleExecutorTimer.Stop();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                LWError theLWError = LWError.GetLWError(ex);
                theLWError.UserID = PSServiceHelper.Instance().TheLWUser.UserID;
                theLWError.UserName = PSServiceHelper.Instance().TheLWUser.UserInitials;
                throw new FaultException<LWError>(theLWError);
            }
            return result;
        }

        /// <summary>
        /// Resume the complete schedule auto login
        /// </summary>
        /// <returns></returns>
        public bool ResumeScheduler(PSServiceSecurityToken securityToken)
        {
            bool result = false;
            try
            {
                if (securityToken.SecurityToken.Equals(TokenKey))
                {
                    scheduleExecutorTimerStatus = true;
                    isPauseRequested = false;
                    // System settings are reloaded before the timer restarts so that the first
                    // tick after resuming uses current values.
                    thePSTaskCreator.LoadSystemSettings();
                    theScheduleExecutorTimer.Start();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                LWError theLWError = LWError.GetLWError(ex);
                theLWError.UserID = PSServiceHelper.Instance().TheLWUser.UserID;
                theLWError.UserName = PSServiceHelper.Instance().TheLWUser.UserInitials;
                throw new FaultException<LWError>(theLWError);
            }
            return result;
        }

        /// <summary>
        /// Get the current status of the service
        /// </summary>
        /// <returns></returns>
        public PSServiceStatusEnum GetServiceStatus(PSServiceSecurityToken securityToken)
        {
            PSServiceStatusEnum serviceStatus = PSServiceStatusEnum.InvalidToken;
            try
            {
                if (securityToken.SecurityToken.Equals(TokenKey))
                {
                    // The service counts as active if the timer is enabled or an immediate run is
                    // in progress. It is then ExecutingSchedule while queued tasks remain or
                    // back-date catch-up is pending, and Idle otherwise.
                    if (scheduleExecutorTimerStatus || isImmediateScheduleExecution)
                    {
                        if (TaskScheduleQueue.Instance().PSTaskScheduleQueue.Count > 0 || thePSTaskCreator.IsServiceStartDateTimeSetToBackDate)
                            serviceStatus = PSServiceStatusEnum.ExecutingSchedule;
                        else
                            serviceStatus = PSServiceStatusEnum.Idle;
                    }
                    else
                        serviceStatus = PSServiceStatusEnum.Paused;
                }
            }
            catch (Exception ex)
            {
                LWError theLWError = LWError.GetLWError(ex);
                theLWError.UserID = PSServiceHelper.Instance().TheLWUser.UserID;
                theLWError.UserName = PSServiceHelper.Instance().TheLWUser.UserInitials;
                throw new FaultException<LWError>(theLWError);

            }
            return serviceStatus;
        }

        /// <summary>
        /// Gets the service connection information
        /// </summary>
        /// <returns></returns>
        public LWUser GetServiceConnectionInformation(PSServiceSecurityToken securityToken)
        {
            LWUser theLWUser = new LWUser();
            try
            {
                if (securityToken.SecurityToken.Equals(TokenKey))
                {
                    theLWUser = PSServiceHelper.Instance().TheLWUser;
                }
            }
            catch (Exception ex)
            {
                LWError theLWError = LWError.GetLWError(ex);
                theLWError.UserID = PSServiceHelper.Instance().TheLWUser.UserID;
                theLWError.UserName = PSServiceHelper.Instance().TheLWUser.UserInitials;
                throw new FaultException<LWError>(theLWError);
            }
            return theLWUser;
        }

        /// <summary>
        /// Reload the service configuration
        /// </summary>
        /// <param name="securityToken"></param>
        public void ReloadServiceConfiguration(PSServiceSecurityToken securityToken)
        {
            try
            {
                if (securityToken.SecurityToken.Equals(TokenKey))
                {
                    // The configuration is reloaded first so that the REFRESH_INTERVAL lookup
                    // below sees the new list; the new interval takes effect at the next
                    // ProcessTime comparison.
                    PSServiceHelper.Instance().LoadServiceConfigurationSettings();
                    SystemSetting theSystemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("REFRESH_INTERVAL"));
                    if (theSystemSetting != null)
                        refreshInterval = Convert.ToInt32(theSystemSetting.KeyValue);
                    thePSTaskCreator.LoadSystemSettings();
                }
            }
            catch (Exception ex)
            {
                LWError theLWError = LWError.GetLWError(ex);
                theLWError.UserID = PSServiceHelper.Instance().TheLWUser.UserID;
                theLWError.UserName = PSServiceHelper.Instance().TheLWUser.UserInitials;
                throw new FaultException<LWError>(theLWError);
            }
        }

        /// <summary>
        /// Get the Next update time data
        /// </summary>
        /// <returns></returns>
        public PSServiceData GetNextUpdateTimeData(PSServiceSecurityToken securityToken)
        {
            PSServiceData thePSServiceData = new PSServiceData();
            try
            {
                if (securityToken.SecurityToken.Equals(TokenKey))
                {
                    // Returns the instance that ProcessTime keeps updating, not a copy, so the
                    // values reflect the latest tick at the moment WCF serializes the reply.
                    thePSServiceData = this.thePSServiceData;
                }
            }
            catch (Exception ex)
            {
                LWError theLWError = LWError.GetLWError(ex);
                theLWError.UserID = PSServiceHelper.Instance().TheLWUser.UserID;
                theLWError.UserName = PSServiceHelper.Instance().TheLWUser.UserInitials;
                throw new FaultException<LWError>(theLWError);
            }
            return thePSServiceData;

        }

        /// <summary>
        /// Executes the auto scheduler immediatly.
        /// </summary>
        /// <param name="securityToken"></param>
        public void ImmediateScheduleExecution(PSServiceSecurityToken securityToken)
        {
            // The token is checked before the lock is taken, so callers with a wrong token never
            // block behind a running tick.
            if (!securityToken.SecurityToken.Equals(TokenKey))
            {
                return;
            }

            lock (processTimeLock)
            {
            try
            {
                // The batch ID is cleared and the flag is set before ProcessTime so that it takes
                // the forced-run branch and starts a new login batch.
                thePSSampleLogger.LoginBatchID = string.Empty;
                theScheduleExecutorTimer.Stop();
                isImmediateScheduleExecution = true;
                ProcessTime();
            }
            catch (Exception LWException)
            {
                LogErrorToDB(LWException);
                LWError theLWError = LWError.GetLWError(LWException);
                theLWError.UserID = PSServiceHelper.Instance().TheLWUser.UserID;
                theLWError.UserName = PSServiceHelper.Instance().TheLWUser.UserInitials;
                throw new FaultException<LWError>(theLWError);
            }
            finally
            {
                // The flag is cleared and the main timer restarted even when processing throws, so
                // normal polling goes on after a failed immediate run.
                isImmediateScheduleExecution = false;
                theScheduleExecutorTimer.Start();
            }
            }
        }
        /// <summary>
        /// Logging failures are swallowed so that they cannot replace the original exception or
        /// break the timer handler that called this.
        /// </summary>
        private void LogErrorToDB(Exception ex)
        {
            try
            {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Auth_and_Enc.ToString(), LWPlatform.Error.LOG_TYPE.ApplicationAndEvent.ToString());
            }
            catch
            {
            }
        }
        private void ProcessTime()
        {
            lock (processTimeLock)
            {
            try
            {
                // From now on the timer ticks every 2 s, and this is also the step added to
                // dtPSCurrentTime when no run is due.
                theScheduleExecutorTimer.Interval = 2000;

                if (!thePSTaskCreator.IsServiceStartDateTimeSetToBackDate)
                {
                    // This uses the counted clock from the previous tick. For example, with
                    // lastUpdateTime at T and dtPSCurrentTime at T+130 s, the result is 130, and
                    // Convert.ToInt32 rounds any fractional seconds to the nearest whole number.
                    int totalSecondsFromLstRun = Convert.ToInt32(dtPSCurrentTime.Subtract(lastUpdateTime).TotalSeconds);
                    // A run happens once 300 s (for an interval of 5) have been counted, or when
                    // forced. At a 2 s step, that is about 150 ticks after the last run.
                    if (((refreshInterval * 60) - totalSecondsFromLstRun) <= 0 || isImmediateScheduleExecution)
                    {
                        thePSSampleLogger.LoginBatchID = string.Empty;
                        isImmediateScheduleExecution = false;
                        thePSTaskCreator.LoadSchedules();
                        thePSSampleLogger.DoLogin();
                        // Both clocks are reset to the real current time, so the next count starts
                        // from zero after the run completes.
                        dtPSCurrentTime = System.DateTime.Now;
                        lastUpdateTime = dtPSCurrentTime;
                        this.thePSAudit.Delete();
                        thePSSampleLogger.UpdateLastUpdateTimeInSysMgr(lastUpdateTime);
                    }
                    else
                    {
                        // No run is due, so the counted clock moves on by one tick interval toward
                        // the threshold.
                        dtPSCurrentTime = dtPSCurrentTime.AddMilliseconds(theScheduleExecutorTimer.Interval);
                    }
                    thePSServiceData.RefreshInterval = refreshInterval;
                    // These figures use the seconds measured before any reset. At 130 s, the
                    // minutes value is 5 - 130/60 = 5 - 2 = 3 (integer division) and the seconds
                    // value is 300 - 130 = 170; the values on the tick that triggers a run can be
                    // zero or negative.
                    thePSServiceData.NextupdateTimeInMinutes = refreshInterval - (totalSecondsFromLstRun / 60);
                    thePSServiceData.NextupdateTimeInSeconds = (refreshInterval * 60) - totalSecondsFromLstRun;
                    thePSServiceData.LastUpdateTime = lastUpdateTime;
                    thePSServiceData.IsBackDateScheduleExecutionOn = false;
                }
                else
                {
                    // Back-dated mode repeats load-and-login passes, re-checking PStartTime and
                    // the flag after each pass. The loop ends only once the task loader moves
                    // PStartTime past now or clears the flag, and LastUpdateTime follows
                    // PStartTime during catch-up.
                    while (thePSTaskCreator.PStartTime <= DateTime.Now && thePSTaskCreator.IsServiceStartDateTimeSetToBackDate)
                    {
                        thePSTaskCreator.LoadSchedules();
                        thePSSampleLogger.DoLogin();
                        thePSServiceData.LastUpdateTime = thePSTaskCreator.PStartTime;
                        thePSServiceData.IsBackDateScheduleExecutionOn = true;
                    };
                    // After catch-up, normal interval counting takes over on the next tick. The
                    // counted clocks were not reset here, so the next run depends on their
                    // previous values.
                    thePSTaskCreator.IsServiceStartDateTimeSetToBackDate = false;
                    isImmediateScheduleExecution = false;
                    this.thePSAudit.Delete();
                    thePSSampleLogger.UpdateLastUpdateTimeInSysMgr(DateTime.Now);
                }
            }
            catch
            {
                throw;
            }
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread. The timer is stopped first
        /// so that a slow ProcessTime does not overlap with later ticks.
        /// </summary>
        private void theScheduleExecutorTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (theImmediateScheduleExecutorTimer != null)
                    theImmediateScheduleExecutorTimer.Stop();
                theScheduleExecutorTimer.Stop();
                ProcessTime();
            }
            catch (Exception LWException)
            {
                // Exceptions are logged rather than rethrown so that a failed tick does not end
                // polling.
                LogErrorToDB(LWException);
            }
            finally
            {
                // The timer is restarted after every tick, successful or not, unless a pause was
                // requested.
                if (!isPauseRequested)
                    theScheduleExecutorTimer.Start();
            }
        }
        /// <summary>
        /// This handler skips processing while back-dated catch-up is marked as running, but it
        /// still restarts the main timer unless a pause was requested.
        /// </summary>
        private void theImmediateScheduleExecutorTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (!thePSServiceData.IsBackDateScheduleExecutionOn)
                {
                    theScheduleExecutorTimer.Stop();
                    theImmediateScheduleExecutorTimer.Stop();
                    ProcessTime();
                }
            }
            catch (Exception LWException)
            {
                LogErrorToDB(LWException);
            }
            finally
            {
                if (!isPauseRequested)
                    theScheduleExecutorTimer.Start();
            }
        }
    }
}
