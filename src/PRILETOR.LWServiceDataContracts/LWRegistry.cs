/*
 * Holds one database's entry as it crosses a service boundary: the database name, type and
 * connection, its file paths, language defaults, path-uniqueness numbers, credentials,
 * authentication settings and an identification string.
 */
using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// One database row of the LWREGISTRY table.
    /// </summary>
    [DataContract]
    public class LWRegistry
    {
        [DataMember]
        public string DatabaseName { get; set; }

        /// <summary>
        /// Serialized as the enum member name, ORACLE or SQLSERVER, so both ends must know the same
        /// members.
        /// </summary>
        [DataMember]
        public LWDatabaseType DatabaseType { get; set; }

        [DataMember]
        public string ConnectionString { get; set; }

        [DataMember]
        public string DataPath { get; set; }

        [DataMember]
        public string ExePath { get; set; }

        [DataMember]
        public string UserPath { get; set; }

        [DataMember]
        public string TempPath { get; set; }

        [DataMember]
        public string SQCPath { get; set; }

        [DataMember]
        public int DefaultLanguage { get; set; }

        [DataMember]
        public bool HideLanguage { get; set; }

        /// <summary>
        /// Kept as int, not bool like HideLanguage and AuthenticationSingleSignOn, so values other
        /// than 0 and 1 pass through unchanged.
        /// </summary>
        [DataMember]
        public int UniqueUserPathByID { get; set; }

        [DataMember]
        public int UniqueTempPathByID { get; set; }

        [DataMember]
        public string SysmgrPassword { get; set; }

        [DataMember]
        public string DbUserName { get; set; }

        [DataMember]
        public string DbUserPassword { get; set; }

        [DataMember]
        public string AuthenticationType { get; set; }

        [DataMember]
        public string AuthenticationGroup { get; set; }

        [DataMember]
        public bool AuthenticationSingleSignOn { get; set; }

        [DataMember]
        public string DBIdentification { get; set; }
    }
}
