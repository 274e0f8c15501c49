using System;
using System.Data.SqlClient;




namespace PRILETOR.LWALSService
{
    /// <summary>
    /// This class is used for storing the information of the user session.
    /// </summary>
    internal class LWSiteInfo
    {
        /// <summary>
        /// Setters store whatever is passed, so null can still be assigned later and replace the
        /// empty default.
        /// </summary>
        private string workstationID;
        private string sessionType;
        private int userId;
        private string databaseName;
        private string siteName;
        /// <summary>
        /// Count is a plain value with no bounds check; any int, including negative, is stored as
        /// given.
        /// </summary>
        private int count;
        #region Public Properties

        /// <summary>
        /// Gets or sets the workstationID
        /// </summary>
        public string WorkstationID
        {
            get { return workstationID; }
            set { workstationID = value; }
        }

        /// <summary>
        /// Gets or sets the sessionType
        /// </summary>
        public string SessionType
        {
            get { return sessionType; }
            set { sessionType = value; }
        }

        /// <summary>
        /// Gets or sets the userId
        /// </summary>
        public int UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// Gets or sets the databaseName
        /// </summary>
        public string DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; }
        }

        /// <summary>
        /// Gets or sets the count
        /// </summary>
        public int Count
        {
            get { return count; }
            set { count = value; }
        }

         /// <summary>
        /// Gets or sets the sitename
        /// </summary>
        public string SiteName
        {
            get { return siteName; }
            set { siteName = value; }
        }
        #endregion

        #region Constructor
        //Constructor
        public LWSiteInfo()
        {
            // String fields start as String.Empty rather than null, so callers can read or compare
            // them on a new instance without a null check.
            workstationID = String.Empty;
            sessionType = String.Empty;
            // The user number and count start at zero; on a new instance zero means no value has
            // been set yet.
            userId = 0;
            databaseName = String.Empty;
            siteName = string.Empty;
            count = 0;
        }
        #endregion
    }
}
