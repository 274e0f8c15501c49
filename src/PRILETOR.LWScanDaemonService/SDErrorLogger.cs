using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// Logs the scan daemon's messages into the ERRORLOG table of the service user's database (into
    /// the error file when that fails), with the log type as the LOGTYPE.
    /// </summary>
    public class SDErrorLogger : IErrorLogger
    {
        private LWUser theLWUser;

        public SDErrorLogger(LWUser theLWUser)
        {
            this.theLWUser = theLWUser;
        }

        public void LogError(string message, ExceptionLogType logType, string className, string methodName)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(message, LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), logType.ToString(),
                "LWScanDaemonService", "LWScanDaemonService", "6.8", className, methodName, theLWUser.ConnectionString);
        }
    }
}
