/*
 * Contract of a session-based archive service whose clients must implement ISampleArchiveCallBack.
 * Every operation declares LWFaultException as its fault.
 */
using System.Collections.Generic;
using System.ServiceModel;
using LWDataArchive.DataContract;
using LWFaultDataContract;

namespace LWDataArchive.Interface
{
    /// <summary>
    /// Sample archive service: selects samples and copies or moves them between two databases,
    /// reporting through the callback channel.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(ISampleArchiveCallBack))]
    public interface ISampleArchiveService
    {
        /// <summary>
        /// Returns nothing, so the matching rows can reach the client only through
        /// NotifySamplesReceived.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWFaultException))]
        void GetSamples(string query, ConnectionManager connection);

        [OperationContract]
        [FaultContract(typeof(LWFaultException))]
        bool SetSourceDatabase(ConnectionManager sourceConnection);

        [OperationContract]
        [FaultContract(typeof(LWFaultException))]
        bool SetDestinationDatabase(ConnectionManager sourceConnection);

        [OperationContract]
        [FaultContract(typeof(LWFaultException))]
        bool TestConnection(ConnectionManager connectionManager);

        [OperationContract]
        [FaultContract(typeof(LWFaultException))]
        void CompareDbSchema();

        /// <summary>
        /// The samples arrive as a ZipArchiveData table; the option chooses between copying and
        /// moving them.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWFaultException))]
        void ArchiveData(ZipArchiveData zipArchiveData, ArchiveOption option);

        [OperationContract]
        [FaultContract(typeof(LWFaultException))]
        void CancelArchiveOperation();

        [OperationContract]
        [FaultContract(typeof(LWFaultException))]
        bool CompareDatabaseSchema();

        /// <summary>
        /// Writes catalogue entries to the database given by the connection string and database
        /// type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWFaultException))]
        void SaveSampleArchiveCataLog(IList<SampleArchiveCatalog> sampleArchiveCatalogList, string configurationName, string connectionString, ArchiveDatabaseType databaseType);

        /// <summary>
        /// Also returns nothing; the catalogue rows come back through NotifySampleCataLogReceived.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWFaultException))]
        void GetSampleCatalog(string query, string connectionString);
    }
}
