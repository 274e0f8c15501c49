using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// Logs a message of the scan daemon, with the class and method it comes from.
    /// </summary>
    public interface IErrorLogger
    {
        void LogError(string message, ExceptionLogType logType, string className, string methodName);
    }
}
