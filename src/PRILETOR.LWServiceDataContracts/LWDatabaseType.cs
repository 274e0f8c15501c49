using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// Database kinds; callers compare the names with "ORACLE" and "SQLSERVER".
    /// </summary>
    [DataContract]
    public enum LWDatabaseType
    {
        [EnumMember]
        ORACLE,

        [EnumMember]
        SQLSERVER
    }
}
