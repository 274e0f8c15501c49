using System.Runtime.Serialization;

namespace LWDataArchive.DataContract
{
    /// <summary>
    /// Progress of an archive run: the sample and table being copied, or a status message.
    /// </summary>
    [DataContract]
    public class ArchiveProgress
    {
        [DataMember]
        public string SampNo { get; set; }

        [DataMember]
        public string TableName { get; set; }

        [DataMember]
        public int Percentage { get; set; }

        [DataMember]
        public string StatusMessage { get; set; }
    }
}
