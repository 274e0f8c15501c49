using System.Runtime.Serialization;

namespace LWDataArchive.DataContract
{
    /// <summary>
    /// Kind of an archive database; the names are compared as "SQL" and "ORACLE".
    /// </summary>
    [DataContract]
    public enum ArchiveDatabaseType
    {
        [EnumMember]
        SQL,

        [EnumMember]
        ORACLE
    }
}
