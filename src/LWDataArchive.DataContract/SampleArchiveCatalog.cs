using System;
using System.Runtime.Serialization;

namespace LWDataArchive.DataContract
{
    /// <summary>
    /// Catalogue entry of one archived sample. A new entry is dated when it is created.
    /// </summary>
    [DataContract]
    public class SampleArchiveCatalog
    {
        public SampleArchiveCatalog()
        {
            ArchiveDate = DateTime.Now;
        }

        [DataMember]
        public string SampNo { get; set; }

        [DataMember]
        public string SourceDataBase { get; set; }

        [DataMember]
        public string DestDatabase { get; set; }

        [DataMember]
        public string User { get; set; }

        [DataMember]
        public DateTime ArchiveDate { get; set; }
    }
}
