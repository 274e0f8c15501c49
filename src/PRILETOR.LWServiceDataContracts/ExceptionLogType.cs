using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// Where, or at what level, an error is logged.
    /// </summary>
    [DataContract]
    public enum ExceptionLogType
    {
        [EnumMember]
        ErrorLog,

        [EnumMember]
        EventLog,

        [EnumMember]
        DataBase,

        [EnumMember]
        WARN,

        [EnumMember]
        DEBUG
    }
}
