/*
 * WCF contract for adding, counting and removing sessions against a site's licences. They are
 * keyed by workstation, database, session type and site, and each operation declares an LWError
 * fault.
 */
using System.Data;
using System.ServiceModel;
using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.LWALSContract
{
    /// <summary>
    /// Licence service: the sessions counted against each site's licences.
    /// </summary>
    [ServiceContract]
    public interface ILWLicense
    {
        [OperationContract]
        [FaultContract(typeof(LWError))]
        void AddSiteDetails(string WorkStationID, string databaseName, string strSessionType, int userID, string strSite);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        void DeleteSiteSession(string WorkStationID, string databaseName, string strSessionType, int userID, string strSite);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        int GetSiteSessionAllocatedCount(string WorkStationID, string databaseName, string strSessionType, string strSite);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        DataTable GetSiteInfoTable();

        /// <summary>
        /// Takes no workstation, database or site, unlike DeleteSiteSession.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        void DeleteAllSiteSession();
    }
}
