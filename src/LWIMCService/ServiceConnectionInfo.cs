/*
 * Plain holder for the config file values: user name, decrypted password, database name and
 * platform server path.
 */
using PRILETOR.LWServiceDataContracts;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWIMCService
{
    public class ServiceConnectionInfo
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Database { get; set; }
        public string Platform_Server_Path { get; set; }
    }
}
