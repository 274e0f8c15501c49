/*
 * Declares the WCF contract for logging errors through a service: a client passes its user with
 * ConnectToLWService, and LogError carries everything as plain parameters, from the source
 * application, assembly, class and method to the detail, last SQL and workstation.
 */
using System.ServiceModel;
using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.LWServiceContracts
{
    /// <summary>
    /// Error handler service: logs an error for the connected user.
    /// </summary>
    [ServiceContract]
    public interface ILWErrorHandler
    {
        [OperationContract]
        [FaultContract(typeof(LWError))]
        void ConnectToLWService(LWUser theLWUser);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        void LogError(string errorMessage, ExceptionSeverity severity, ExceptionLogType logType, string applicationName, string assemblyName,
            string assemblyVersion, string className, string methodName, string errorDetail, string lastSQL, string workstationID);
    }
}
