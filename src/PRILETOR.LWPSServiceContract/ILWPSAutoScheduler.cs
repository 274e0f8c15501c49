/*
 * Declares the WCF contract between process scheduler clients and the service: notification
 * sign-up and sign-off, pausing and resuming, status and next-update queries, a configuration
 * reload and an immediate run. Each operation declares an LWError fault, so a service failure can
 * reach the client as a typed FaultException<LWError>.
 */
using System.ServiceModel;
using PRILETOR.LWPSServiceDataContract;
using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.LWPSServiceContract
{
    /// <summary>
    /// Process scheduler service. Each operation checks the caller's security token; a client
    /// registers its callback channel with StartClientNotification.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ILWPSAutoSchedulerCallBack))]
    public interface ILWPSAutoScheduler
    {
        /// <summary>
        /// Because the contract names a callback contract, a client must open a duplex channel with
        /// an ILWPSAutoSchedulerCallBack instance to call this.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool StartClientNotification(PSServiceSecurityToken securityToken);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool StopClientNotification(PSServiceSecurityToken securityToken);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool PauseSchedule(PSServiceSecurityToken securityToken);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool ResumeScheduler(PSServiceSecurityToken securityToken);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        PSServiceStatusEnum GetServiceStatus(PSServiceSecurityToken securityToken);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        LWUser GetServiceConnectionInformation(PSServiceSecurityToken securityToken);

        /// <summary>
        /// Returns nothing, so a client learns of a failed reload only through the LWError fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        void ReloadServiceConfiguration(PSServiceSecurityToken securityToken);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        PSServiceData GetNextUpdateTimeData(PSServiceSecurityToken securityToken);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        void ImmediateScheduleExecution(PSServiceSecurityToken securityToken);
    }
}
