using System;
using System.ComponentModel;
using System.Data;
using LWPlatform;
using LWScanDaemonDataModel;
using PRILETOR.LWScanDaemonService;
using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.PostResults6Lib
{
    /// <summary>
    /// The scan daemon's (106) way into the result posting: a result file is posted as the daemon's
    /// signed-in user, with the scan target's choices for adding tests and changing results, as the
    /// POSTRESULTS6 program posts it without a display.
    /// </summary>
    internal abstract partial class PostResults
    {
        /// <summary>
        /// Signs the posting in as the logon manager's user (the posting reads the static LogonInfo
        /// and Parameters) and gives the poster of the input format (Parameters.INFORMAT).
        /// </summary>
        public static PostResults GetPostResults(ILogonManager logonManager)
        {
            LWUser theLWUser = logonManager.TheLWUser;
            LogonInfo.ConnectionString = theLWUser.ConnectionString;
            LogonInfo.DatabaseName = theLWUser.DatabaseName;
            LogonInfo.DatabaseType = theLWUser.DatabaseType.ToString();
            LogonInfo.DataPath = theLWUser.DataPath;
            LogonInfo.UserPath = theLWUser.UserPath;
            LogonInfo.IsUserValidated = theLWUser.IsUserValidated;
            LogonInfo.UserID = theLWUser.UserID;
            LogonInfo.UserInitials = theLWUser.UserInitials;
            LogonInfo.UserName = theLWUser.UserName;
            Parameters.User = theLWUser.UserInitials;
            Parameters.Password = theLWUser.Password;
            Parameters.DatabaseName = theLWUser.DatabaseName;
            Parameters.DatabaseType = LogonInfo.DatabaseType;
            Parameters.UserID = theLWUser.UserID;
            return PostResultsConcrete.GetPostResults(Parameters.INFORMAT);
        }

        /// <summary>
        /// Posts the file; errors are logged by the posting, which moves a file it cannot post to
        /// ".bad".
        /// </summary>
        public void PostResultsIntoDatabase(string fileName, ScanTarget scanTarget)
        {
            Parameters.INFILE = fileName;
            Parameters.ADDTEST = scanTarget.AddTests;
            Parameters.NOCHANGE = !scanTarget.ChangeResults;
            object maxSamples = TheConnection.ExecuteScalar(CommandType.Text, "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT = 'PR6_MAXSAMPLES'");
            Parameters.MaxSamplesToProcess = maxSamples == null || maxSamples == DBNull.Value ? "ALL" : Convert.ToString(maxSamples).ToUpperInvariant();

            using (BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true })
            {
                PostResultsToDatabase(worker, null, fileName);
            }

            ResetRoundingCache();
            ResetCalculationCache();
        }
    }
}
