using System.Runtime.Serialization;

namespace LWDataArchive.DataContract
{
    /// <summary>
    /// Whether archiving copies a sample's rows or moves them (deleting them from the source).
    /// </summary>
    [DataContract]
    public enum ArchiveOption
    {
        [EnumMember]
        Copy,

        [EnumMember]
        Move
    }
}
