using System.Runtime.Serialization;

namespace LWDataArchive.DataContract
{
    /// <summary>
    /// The samples to archive, as a zipped XML data table (see ArchiveSupport).
    /// </summary>
    [DataContract]
    public class ZipArchiveData
    {
        [DataMember]
        public byte[] ZipData { get; set; }
    }
}
