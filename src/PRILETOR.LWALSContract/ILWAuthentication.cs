/*
 * WCF service contract for choosing a database and language before sign-in, checking a user by
 * password or by domain account, and reading registry details, workstation and user exceptions and
 * option codes. Every operation declares LWError as its fault detail, so a client can catch
 * FaultException<LWError> for errors raised by the service.
 */
using System.Collections.Generic;
using System.ServiceModel;
using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.LWALSContract
{
    /// <summary>
    /// Authentication service: databases, languages, registry and sign-in.
    /// </summary>
    [ServiceContract]
    public interface ILWAuthentication
    {
        [OperationContract]
        [FaultContract(typeof(LWError))]
        string[] GetDatabaseList();

        [OperationContract]
        [FaultContract(typeof(LWError))]
        string[] GetDatabaseListForUser(string domainUserName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        IList<LWLanguage> GetLanguageList();

        [OperationContract]
        [FaultContract(typeof(LWError))]
        string GetLastSelectedDatabaseName(string strUserName);

        /// <summary>
        /// langID is a ref parameter, so WCF sends the caller's value and writes the service's
        /// value back into the same variable, alongside the string result.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        string GetLastSelectedLanguage(string strUserName, string strDBName, ref int langID);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        string GetPreLoginLocalizedStrings(int languageId);

        /// <summary>
        /// The LWUser is passed by ref: the service's copy replaces the caller's, so fields filled
        /// in during authentication reach the client along with the bool.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool AuthenticateUser(ref LWUser theLWUser);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool AuthenticateUserWithoutPassword(ref LWUser theLWUser);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool AuthenticateDomainUser(ref LWUser theLWUser);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool AuthenticateDomainUserWithoutPassword(ref LWUser theLWUser);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        LWRegistry GetRegistryDetail(string databaseName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        LWWorkstationException GetWorkstationException(string workstationID);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        IList<LWUserException> GetUserException(string domainUserName);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool IsUserExistInUserDomain(string doaminUserID);

        /// <summary>
        /// Typed as object, so the service can only return types the WCF serializer already knows.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        object GetHideLanguageFromLWRegistry();

        [OperationContract]
        [FaultContract(typeof(LWError))]
        void SetSelectedDatabaseAndLanguage(string UserID, string DatabaseName, int selectedLanguageID);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        List<LWOptionCodes> GetOptionCodeList();
    }
}
