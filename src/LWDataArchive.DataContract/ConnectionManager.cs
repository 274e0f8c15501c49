using System.Runtime.Serialization;

namespace LWDataArchive.DataContract
{
    /// <summary>
    /// Connection details of a source or destination archive database.
    /// </summary>
    [DataContract]
    public class ConnectionManager
    {
        [DataMember]
        public string DataSource { get; set; }

        [DataMember]
        public string DatabaseName { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public ArchiveDatabaseType DatabaseType { get; set; }
    }
}
