/*
 * Serializable shapes for a scan daemon service, using DataContractSerializer attributes: a status
 * snapshot, a security-token wrapper and the status values.
 */
using System.Runtime.Serialization;

namespace PRILETOR.LWScanDaemonServiceDataContract
{

    [DataContract]
    public class ScanDaemonServiceData
    {
        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public string TimeRemainingUntilProcessing { get; set; }

        [DataMember]
        public ScanDaemonServiceStatusEnum ServiceStatus { get; set; }

        [DataMember]
        public bool DebugMode { get; set; }
    }

    [DataContract]
    public class ScanDaemonServiceSecurityToken
    {
        [DataMember]
        public string SecurityToken { get; set; }
    }

    [DataContract]
    public enum ScanDaemonServiceStatusEnum
    {
        /// <summary>
        /// With no Value given, each member serializes by its name, so renaming one changes the
        /// wire format.
        /// </summary>
        [EnumMember]
        Paused,

        [EnumMember]
        Processing,

        [EnumMember]
        Waiting,

        [EnumMember]
        InvalidToken
    }
}
