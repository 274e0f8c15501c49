namespace PRILETOR.LWPSServiceConfiguration
{
    /// <summary>
    /// What LWServiceConfig.xml holds: the service's sign-in user, password and database, and the
    /// machine of the platform services.
    /// </summary>
    public class PSServiceConnectionInfo
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Database { get; set; }
        public string Platform_Server_Path { get; set; }
    }
}
