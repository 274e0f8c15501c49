using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// Kind of a message in the message queue.
    /// </summary>
    [DataContract]
    public enum MessageType
    {
        [EnumMember]
        Desktop,

        [EnumMember]
        Email,

        [EnumMember]
        ReportRequest,

        [EnumMember]
        ScanDaemon,

        [EnumMember]
        TransitionNotification
    }
}
