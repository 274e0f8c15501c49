using Microsoft.Practices.EnterpriseLibrary.Data;

namespace PRILETOR.LWPSServiceConfiguration
{
    /// <summary>
    /// The signed-in user and the open database the configuration is read from and saved to.
    /// </summary>
    public class PSUserInfo
    {
        public string UserInitial { get; set; }
        public int UserID { get; set; }
        public string Database { get; set; }
        public string DatabaseType { get; set; }
        public Database TheConnection { get; set; }
    }
}
