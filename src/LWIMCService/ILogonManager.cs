/*
 * Contract for a logon component: authenticate from connection info, then expose the resulting
 * user and database.
 */
using PRILETOR.LWServiceContracts;
using PRILETOR.LWServiceDataContracts;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace LWIMCService
{
    public interface ILogonManager
    {
        LWUser TheLWUser { get; }
        Database TheConnection { get; }
        bool AuthenticateService(ServiceConnectionInfo serviceConnectionInfo);
    }
}
