/*
 * Creates the object that does a scan target's process, handing it the logon manager and error
 * logger given here.
 */
namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// Maps a scan target's process to the object that does it.
    /// </summary>
    public class ScanTargetProcessFactory
    {
        private ILogonManager logonManager;
        private IErrorLogger errorLogger;

        public ScanTargetProcessFactory(ILogonManager logonManager, IErrorLogger errorLogger)
        {
            this.logonManager = logonManager;
            this.errorLogger = errorLogger;
        }

        public IScanTargetProcess GetProcess(SDProcessType processType)
        {
            // Stays null for any process type the switch has no case for, so a caller must check
            // the result before calling DoProcessing.
            IScanTargetProcess process = null;

            switch (processType)
            {
                case SDProcessType.LoadResults:
                    process = new LoadResults(logonManager, errorLogger);
                    break;
            }

            return process;
        }
    }
}
