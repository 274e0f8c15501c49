using System.ServiceModel;
using PRILETOR.LWServiceContracts;
using PRILETOR.LWServiceDataContracts;

namespace LWPlatform
{
    /// <summary>
    /// The error handler service the platform services log through (endpoint
    /// netTcpLWIErrorHandlerServiceEndPoint): each client session connects its user, whose errors
    /// LWErrorHandler stores in that user's database.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    public class LWErrorHandlerService : ILWErrorHandler
    {
        private LWUser theLWUser;

        public void ConnectToLWService(LWUser theLWUser)
        {
            this.theLWUser = theLWUser;
        }

        public void LogError(string errorMessage, ExceptionSeverity severity, ExceptionLogType logType, string applicationName, string assemblyName,
            string assemblyVersion, string className, string methodName, string errorDetail, string lastSQL, string workstationID)
        {
            LWErrorHandler.LogErrorToDB(errorMessage, severity.ToString(), logType.ToString(), applicationName, assemblyName, assemblyVersion,
                className, methodName, errorDetail, lastSQL, theLWUser, workstationID);
        }
    }
}
