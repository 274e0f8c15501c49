using System;
using System.Data;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PRILETOR.LWALSContract;

namespace LWPlatform
{
    /// <summary>
    /// Process-wide details of the signed-in user, the selected database, the platform services and
    /// the licence control file. WebAuthentication and LogonForm fill it at sign-in, AppSpec from
    /// ApplicationSpec.xml and LWLicense from the control file.
    /// </summary>
    public static class LogonInfo
    {
        /// <summary>
        /// Handler asked to refresh ActiveSessions.
        /// </summary>
        public delegate void Change();

        /// <summary>
        /// Raised each time ActiveSessions is read, so a subscriber can refresh it first.
        /// </summary>
        public static event Change GetActiveSessions;

        private static int activeSessions;

        #region Database

        /// <summary>
        /// OLE DB connection string of the selected database.
        /// </summary>
        public static string ConnectionString { get; set; }

        public static string SysconfigConnectionString { get; set; }

        public static string DatabaseName { get; set; }

        /// <summary>
        /// ORACLE, SQLSERVER or MSACCESS.
        /// </summary>
        public static string DatabaseType { get; set; }

        public static string SysMgrPassword { get; set; }

        #endregion

        #region User

        public static int UserID { get; set; }

        public static string UserInitials { get; set; }

        public static string UserName { get; set; }

        public static string Password { get; set; }

        public static string LDAPUserID { get; set; }

        public static string UserEmailAddress { get; set; }

        public static bool IsUserValidated { get; set; }

        public static int HSec { get; set; }

        public static string SelectedLanguage { get; set; }

        public static int SelectedLanguageID { get; set; }

        public static string DataPath { get; set; }

        public static string ExePath { get; set; }

        public static string TempPath { get; set; }

        public static string UserPath { get; set; }

        public static string SQCPath { get; set; }

        public static int UniqueUserPathByID { get; set; }

        public static int UniqueTempPathByID { get; set; }

        public static string I18NFilePath { get; set; }

        #endregion

        #region Session and platform services

        public static string PlatformServerPath { get; set; }

        public static string PlatformServerPort { get; set; }

        public static ILWAuthentication TheAuthenticationProxy { get; set; }

        public static ILWSession TheSessionProxy { get; set; }

        public static ILWLicense TheLicenseProxy { get; set; }

        public static SessionType Session_Type { get; set; }

        public static string UserSite { get; set; }

        public static string SessionConsumedBySite { get; set; }

        /// <summary>
        /// The workstation the session service knows this client by.
        /// </summary>
        public static string WorkStationName
        {
            get { return LWSessionManagement.WorkStationID; }
        }

        public static bool IsLogonForm { get; set; }

        public static bool IsWebAuthentication { get; set; }

        public static bool IsConfigFileRefresh { get; set; }

        public static int LSession6LaunchDelayTime { get; set; }

        public static int TotalChildRunningFromLWDesktop { get; set; }

        /// <summary>
        /// Idle time before the session locks (SYSMGR SYSTEMTIMEOUT), in seconds.
        /// </summary>
        public static int SystemTimeOut { get; set; }

        /// <summary>
        /// Idle time before the program shuts down (SYSMGR SYSTEMSHUTDOWN), in seconds.
        /// </summary>
        public static int SystemShutDownTime { get; set; }

        public static int ActiveSessions
        {
            get
            {
                if (GetActiveSessions != null)
                {
                    GetActiveSessions();
                }

                return activeSessions;
            }

            set
            {
                activeSessions = value;
            }
        }

        #endregion

        #region Licence control file

        /// <summary>
        /// Folder of the LE*.CTL control file.
        /// </summary>
        public static string StrControlFilePath { get; set; }

        public static string CtlSerialNumber { get; set; }

        public static string CtlExpiryDate { get; set; }

        public static string CtlOwnerName { get; set; }

        public static string CtlDbType { get; set; }

        public static string CtlNoLicensedOptions { get; set; }

        public static string CompanyName { get; set; }

        public static int TotalNoOfLicenses { get; set; }

        public static int TotalSiteLicense { get; set; }

        public static int TotalFloatingLicense { get; set; }

        /// <summary>
        /// Licensed option codes of the control file: Option Code, Expiry Date, Has License Count, License Count.
        /// </summary>
        public static DataTable GetOptionCodeInfo { get; set; }

        public static string[] GetSCInterfaceList { get; set; }

        public static string[] GetMCInterfaceList { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Opens the selected database: ConnectionString, else the connection string the session
        /// service gives for DatabaseName. Null when neither is known.
        /// </summary>
        public static Database CreateDatabase()
        {
            if (!string.IsNullOrEmpty(ConnectionString))
            {
                return CreateDatabase(ConnectionString);
            }

            if (TheSessionProxy != null && !string.IsNullOrEmpty(DatabaseName))
            {
                return CreateDatabase(TheSessionProxy.GetConnectionString(DatabaseName));
            }

            return null;
        }

        /// <summary>
        /// Opens the database an OLE DB connection string names.
        /// </summary>
        public static Database CreateDatabase(string connectionString)
        {
            return new GenericDatabase(connectionString, OleDbFactory.Instance);
        }

        /// <summary>
        /// The date literal of the given database type, as LWAuthenticateUtility.QueryDateTime.
        /// </summary>
        public static string QueryDateTime(DateTime dateTime, string databaseType)
        {
            return LWAuthenticateUtility.QueryDateTime(dateTime, databaseType);
        }

        /// <summary>
        /// Rewrites a statement for the selected database type.
        /// </summary>
        public static string GetCommandString(string sqlStatement)
        {
            return LWBusinessLayer.CommonFunctions.GetCommandString(sqlStatement, DatabaseType);
        }

        #endregion
    }
}
