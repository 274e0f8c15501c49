using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// Processing state of a message in the message queue.
    /// </summary>
    [DataContract]
    public enum MessageStatus
    {
        [EnumMember]
        Unserviced,

        [EnumMember]
        Partial,

        [EnumMember]
        Serviced
    }
}
