/*
 * Declares the WCF contract clients use to drive the scan daemon: start or pause scanning of a
 * named scan group, read its status, set the debug mode, get its connection user and run a group
 * at once. Unlike the process scheduler contract it has no callback channel, so status must be
 * fetched with GetServiceStatus.
 */
using System.ServiceModel;
using PRILETOR.LWScanDaemonServiceDataContract;
using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.LWScanDaemonServiceContract
{
    /// <summary>
    /// Scan daemon service. Each operation checks the caller's security token.
    /// </summary>
    [ServiceContract]
    public interface ILWScanDaemonService
    {
        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool StartScanningProcess(string groupName, ScanDaemonServiceSecurityToken securityToken);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool PauseScanningProcess(ScanDaemonServiceSecurityToken securityToken);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        ScanDaemonServiceData GetServiceStatus(ScanDaemonServiceSecurityToken securityToken);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        void SetDebugModeOption(bool debugMode, ScanDaemonServiceSecurityToken securityToken);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        LWUser GetServiceConnectionInformation(ScanDaemonServiceSecurityToken securityToken);

        /// <summary>
        /// Returns nothing, unlike StartScanningProcess, so a client sees a failure only as the
        /// declared LWError fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        void ImmediateStartScanningProcess(string groupName, ScanDaemonServiceSecurityToken securityToken);
    }
}
