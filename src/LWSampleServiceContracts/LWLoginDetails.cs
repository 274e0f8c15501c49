using System;
using System.Runtime.Serialization;

namespace LWSampleServiceContracts
{
    /// <summary>
    /// Container class to hold LW Login Details 
    /// </summary>
    [DataContract]
    public class LWLoginDetails
    {
        string userName;
        /// <summary>
        /// Serialized and sent as a plain string like every other DataMember. Protection depends on
        /// the binding's security.
        /// </summary>
        string password;
        string databaseName;
        string databaseType;
        string userInitials;
        /// <summary>
        /// Part of the contract, so it is serialized along with the other members.
        /// </summary>
        string connectionString;
        int userID;
        /// <summary>
        /// HSec
        /// </summary>
        int hSec;

        /// <summary>
        /// Gets or sets the User Name
        /// </summary>
        [DataMember]
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// Get or sets the Password 
        /// </summary>
        [DataMember]
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Get or sets the Database Name
        /// </summary>
        [DataMember]
        public string DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; }
        }

        /// <summary>
        /// Get or sets the Database Type
        /// </summary>
        [DataMember]
        public string DatabaseType
        {
            get { return databaseType; }
            set { databaseType = value; }
        }

        /// <summary>
        /// Get or sets the Connection string
        /// </summary>
        [DataMember]
        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        /// <summary>
        /// Get or sets user initials
        /// </summary>
        [DataMember]
        public string UserInitials
        {
            get { return userInitials; }
            set { userInitials = value; }
        }

        /// <summary>
        /// Get or sets user ID
        /// </summary>
        [DataMember]
        public int UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        /// <summary>
        /// Gets or sets HSec
        /// </summary>
        [DataMember]
        public int HSec
        {
            get { return hSec; }
            set { hSec = value; }
        }
    }
}
