using System.Data;
using PRILETOR.LWServiceDataContracts;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWIMCService;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// The signed-in service user, its database and its option codes, filled by AuthenticateService.
    /// </summary>
    public interface ILogonManager
    {
        LWUser TheLWUser { get; }
        Database TheConnection { get; }
        DataTable TheOptionCodeList { get; }
        bool AuthenticateService(ServiceConnectionInfo serviceConnectionInfo);
    }
}
