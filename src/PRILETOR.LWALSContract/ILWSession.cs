/*
 * WCF contract for user sessions on workstations and the application processes started under them,
 * mostly keyed by workstation ID and database name. Its operations add, query, update, delete and
 * purge these records, track activity times and time-outs, and read the connection string for a
 * database. Every one declares LWError as its fault detail.
 */
using System;
using System.Data;
using System.ServiceModel;
using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.LWALSContract
{
    /// <summary>
    /// Session service: the sessions and application processes running on each workstation.
    /// </summary>
    [ServiceContract]
    public interface ILWSession
    {
        [OperationContract]
        [FaultContract(typeof(LWError))]
        int GetTotalNoOfLicenseAllocated();

        /// <summary>
        /// A session record carries the user's ID, initials, password, chosen language and site,
        /// together with its open and activity-notify times.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        void AddSession(string WorkStationID, DateTime OpenDateTime, DateTime ActivityNotifyDateTime, int UserId, string databaseName, string strSessionType,
            string UserInitials, string UserPassword, int SelectedLanguageID, string SelectedLanguage, string siteName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        void AddApplicationSession(string WorkStationID, string strApplicationName, string ProcessName, DateTime ProcessStartTime, int IsLoggedIn, string databaseName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool IsWorkstationSessionRunning(string WorkStationID);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool IsAnyApplicationSessionRunningOnWorkstation(string WorkStationID);

        /// <summary>
        /// Unlike IsApplicationSessionAllreadyStarted, this also takes the process start time.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool IsApplicationSessionAllreadyStarted_StartTime(string WorkStationID, string strApplicationName, DateTime ProcessStartTime, string databaseName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool IsApplicationSessionAllreadyStarted(string WorkStationID, string strApplicationName, string databaseName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        int GetDiffBetweenActiveNotifyDateTimeAndCurrentDateTime(string WorkStationID, string databaseName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        void UpdateActiveNotifyTime(string WorkStationID, DateTime ActivityNotifyDateTime, string databaseName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        DateTime GetActiveNotifyTime(string WorkStationID, string databaseName);

        /// <summary>
        /// Takes the workstation and session type but no database name, unlike
        /// UpdateActiveNotifyTime.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        void UpdateSession(string WorkStationID, DateTime ActivityNotifyDateTime, string strSessionType);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        void UpdateSessionType(string WorkStationID, string databaseName, string sessionType);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        void DeleteSession(string WorkStationID, string databaseName, string strSessionType);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool DeleteApplicationSession(string WorkStationID, string ApplicationName, string databaseName);

        /// <summary>
        /// Takes the process name and start time besides the application, like
        /// IsApplicationSessionAllreadyStarted_StartTime.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool DeleteApplicationSessionByProcess(string WorkStationID, string ApplicationName, string ProcessName, DateTime ProcessStartTime, string databaseName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        string GetConnectionString(string strDataBase);

        /// <summary>
        /// theLWUser is passed by ref, so the service's copy of the user comes back to the caller
        /// along with the bool.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool IsSessionRunning(string WorkStationID, ref LWUser theLWUser);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        void UpdateSystemTimeOut(string WorkStationID, string databaseName, bool value);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool IsSystemTimeOut(string WorkStationID, string databaseName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        void UpdateLastActivityTime(string WorkStationID, string databaseName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        int GetActivityIdleTime(string WorkStationID, string databaseName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        int GetNoOfApplicationInstanceRunning(string strApplicationName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        int GetNoOfApplicationRunningOnWorkstation(string WorkStationID);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        DataSet GetSessionProcessDataset(string WorkStationID, string databaseName);

        /// <summary>
        /// DataSet and DataTable results travel as serialized ADO.NET objects, and WCF can
        /// serialize a DataTable only if it has a table name.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        DataTable GetSessionTable();

        [OperationContract]
        [FaultContract(typeof(LWError))]
        DataTable GetSessionProcessTable();

        /// <summary>
        /// PurgeSession, IsSessionPurge and DeletePurgeSession take the same workstation and
        /// database key.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool PurgeSession(string WorkStationID, string databaseName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        DataTable GetSessionTableForWorkstation(string workstationID);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        DataTable GetSessionProcessTableForWorkstation(string workstationID);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool IsSessionPurge(string WorkStationID, string databaseName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool DeletePurgeSession(string WorkStationID, string databaseName);
    }
}
