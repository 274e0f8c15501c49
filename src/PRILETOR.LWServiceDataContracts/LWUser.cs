using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// The signed-in user as the platform services hand it on: the client fills in the
    /// credentials, the authentication service fills in the validation, paths and connection.
    /// </summary>
    [DataContract]
    public class LWUser
    {
        [DataMember]
        public int UserID { get; private set; }

        [DataMember]
        public string UserInitials { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string LDAPUserID { get; set; }

        [DataMember]
        public string DatabaseName { get; set; }

        [DataMember]
        public LWDatabaseType DatabaseType { get; set; }

        [DataMember]
        public string ConnectionString { get; private set; }

        [DataMember]
        public bool IsUserValidated { get; private set; }

        [DataMember]
        public string DataPath { get; set; }

        [DataMember]
        public string ExePath { get; set; }

        [DataMember]
        public string TempPath { get; set; }

        [DataMember]
        public string UserPath { get; set; }

        [DataMember]
        public string SQCPath { get; set; }

        [DataMember]
        public int UniqueTempPathByID { get; set; }

        [DataMember]
        public int UniqueUserPathByID { get; set; }

        [DataMember]
        public string SysmgrPassword { get; set; }

        [DataMember]
        public int LanguageID { get; set; }

        [DataMember]
        public string WorkstationID { get; set; }

        [DataMember]
        public string PlatformServerPath { get; set; }

        [DataMember]
        public int HSec { get; set; }

        /// <summary>
        /// Records the outcome of a sign-in: whether the user is valid, the user number and the
        /// connection string of the user's database. The message is not kept.
        /// </summary>
        public void ValidatedUserData(bool isUserValidated, string message, int userID, string connectionString)
        {
            IsUserValidated = isUserValidated;
            UserID = userID;
            ConnectionString = connectionString;
        }
    }
}
