using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// Kind of object an audit-log entry refers to.
    /// </summary>
    [DataContract]
    public enum LWAuditObjectType
    {
        [EnumMember]
        Sample,

        [EnumMember]
        CollectionGroup
    }
}
