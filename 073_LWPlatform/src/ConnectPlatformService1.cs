namespace LWPlatform
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Windows.Forms;
    using PRILETOR.LWALSContract;

    /// <summary>
    /// Class for connecting to various services dynamically
    /// </summary>    
    public class ConnectPlatformService1
    {
        #region [Fields]

        /// <summary>
        /// Proxy for authentication service.
        /// </summary>
        private ILWAuthentication authenticationProxy;

        /// <summary>
        /// Proxy for session service.
        /// </summary>
        private ILWSession sessionProxy;

        /// <summary>
        /// Proxy for license service.
        /// </summary>
        private ILWLicense licenseProxy;

        /// <summary>
        /// Contains name of the server, which hosts the services
        /// </summary>
        private string theServerName;

        /// <summary>
        /// Contains Port number of license service
        /// </summary>
        private string theLicenseServicePort;

        /// <summary>
        /// Contains Port number of session service
        /// </summary>
        private string theSessionServicePort;

        /// <summary>
        /// Contains Port number of authentication service
        /// </summary>
        private string theAuthenticationServicePort;

        #endregion

        #region [Constructor]

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectPlatformService1"/> class.        
        /// </summary>
        public ConnectPlatformService1()
        {
            this.theServerName = string.Empty;
            this.theLicenseServicePort = "10003";
            this.theSessionServicePort = "10001";
            this.theAuthenticationServicePort = "10005";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectPlatformService1" /> class.
        /// </summary>
        /// <param name="serverName">Name of the machine on which the service is running.</param>
        public ConnectPlatformService1(string serverName)
            : this()
        {
            this.theServerName = serverName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectPlatformService1" /> class.
        /// </summary>
        /// <param name="serverName">Name of the machine on which the platform is installed.</param>
        /// <param name="authenticationServicePort">Port number for authentication service.</param>
        /// <param name="licenseServicePort">Port number for license service.</param>
        /// <param name="sessionServicePort">Port number for session service.</param>
        public ConnectPlatformService1(string serverName, string authenticationServicePort, string licenseServicePort, string sessionServicePort)
            : this(serverName)
        {
            this.theLicenseServicePort = licenseServicePort;
            this.theAuthenticationServicePort = authenticationServicePort;
            this.theSessionServicePort = sessionServicePort;
        }

        #endregion

        #region [ Methods ]

        #region [Public Methods ]

        /// <summary>
        /// Create Singleton Object for Authentication Service
        /// </summary>
        /// <param name="serverName">Server Name</param>
        /// <param name="portName">Port Number</param>
        /// <param name="theAuthenticationProxy">authentication proxy</param>
        /// <returns>If object is created sucessfully return true.</returns>
        public bool CreateAuthenticationSingletonObject(string serverName, string portName, out ILWAuthentication theAuthenticationProxy)
        {
            theAuthenticationProxy = null;
            this.theServerName = serverName;
            this.theAuthenticationServicePort = (string.IsNullOrEmpty(portName)) ? this.theAuthenticationServicePort : portName;

            try
            {
                this.CreateAuthenticationSingletonObject(out theAuthenticationProxy);
            }
            catch
            {
                LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "Unable to connect to the authentication service"), Error.SECURITY_LEVEL.PersonAdmin.ToString(), Error.LOG_TYPE.ALL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "ConnectPlatformService.cs", "CreateSingletonObject");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create Singleton Object for Session Service
        /// </summary>
        /// <param name="serverName">Server Name</param>
        /// <param name="portName">Port Number</param>
        /// <param name="theSessionProxy">session proxy</param>
        /// <returns>If object is created sucessfully return true.</returns>
        public bool CreateSessionSingletonObject(string serverName, string portName, out ILWSession theSessionProxy)
        {
            theSessionProxy = null;
            this.theServerName = serverName;
            this.theSessionServicePort = (string.IsNullOrEmpty(portName)) ? this.theSessionServicePort : portName;

            try
            {
                this.CreateSessionSingletonObject(out theSessionProxy);
            }
            catch
            {
                LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "Unable to connect to the session service"), Error.SECURITY_LEVEL.PersonAdmin.ToString(), Error.LOG_TYPE.ALL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "ConnectPlatformService.cs", "CreateSingletonObject");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create Singleton Object for License Service
        /// </summary>
        /// <param name="serverName">Server Name</param>
        /// <param name="portName">Port Number</param>
        /// <param name="theLicenseProxy">license proxy</param>
        /// <returns>If object is created sucessfully return true.</returns>
        public bool CreateLicenseSingletonObject(string serverName, string portName, out ILWLicense theLicenseProxy)
        {
            theLicenseProxy = null;
            this.theServerName = serverName;
            this.theLicenseServicePort = (string.IsNullOrEmpty(portName)) ? this.theLicenseServicePort : portName;

            try
            {
                this.CreateLicenseSingletonObject(out theLicenseProxy);
            }
            catch
            {
                LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "Unable to connect to the license service"), Error.SECURITY_LEVEL.PersonAdmin.ToString(), Error.LOG_TYPE.ALL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "ConnectPlatformService.cs", "CreateSingletonObject");
                return false;
            }

            return true;
        }

        #endregion

        #region [Private Methods ]

        /// <summary>
        /// Create Singleton Object for Authentication Service
        /// </summary>
        /// <param name="theAuthenticationProxy">authentication proxy</param>
        /// <returns>If object is created sucessfully returns true.</returns>
        public bool CreateAuthenticationSingletonObject(out ILWAuthentication theAuthenticationProxy)
        {
            theAuthenticationProxy = null;

            try
            {
                NetTcpBinding tcp = new NetTcpBinding();
                tcp.MaxBufferPoolSize = 2147483647;
                tcp.MaxReceivedMessageSize = 2147483647;
                tcp.SendTimeout = TimeSpan.FromMinutes(20);
                tcp.ReceiveTimeout = TimeSpan.FromMinutes(20);
                tcp.Security.Mode = SecurityMode.None;

                this.authenticationProxy = ChannelFactory<ILWAuthentication>.CreateChannel(
                                                                                      tcp,
                                                                                      new EndpointAddress(new Uri("net.tcp://"
                                                                                  + this.theServerName + ":"
                                                                                  + this.theAuthenticationServicePort
                                                                                  + "/LWAuthenticationervice"), EndpointIdentity.CreateDnsIdentity("localhost"), new AddressHeader[0]));
                ((IClientChannel)this.authenticationProxy).Open();
                ((IClientChannel)this.authenticationProxy).Faulted += new EventHandler(this.AuthenticationProxy_Faulted);
                theAuthenticationProxy = this.authenticationProxy;
            }
            catch
            {
                LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "Unable to connect to the authentication service"), Error.SECURITY_LEVEL.PersonAdmin.ToString(), Error.LOG_TYPE.ALL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "ConnectPlatformService.cs", "CreateSingletonObject");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create Singleton Object for Session Service
        /// </summary>
        /// <param name="theSessionProxy">session proxy</param>
        /// <returns>If object is created sucessfully returns true.</returns>
        public bool CreateSessionSingletonObject(out ILWSession theSessionProxy)
        {
            theSessionProxy = null;

            try
            {
                NetTcpBinding tcp = new NetTcpBinding();
                tcp.MaxBufferPoolSize = 2147483647;
                tcp.MaxReceivedMessageSize = 2147483647;
                tcp.SendTimeout = TimeSpan.FromMinutes(20);
                tcp.ReceiveTimeout = TimeSpan.FromMinutes(20);
                tcp.Security.Mode = SecurityMode.None;

                this.sessionProxy = ChannelFactory<ILWSession>.CreateChannel(
                                                                        tcp,
                                                                        new EndpointAddress(new Uri("net.tcp://" + this.theServerName
                                                                        + ":" + this.theSessionServicePort + "/LWSessionService"), EndpointIdentity.CreateDnsIdentity("localhost"), new AddressHeader[0]));
                ((IClientChannel)this.sessionProxy).Open();
                ((IClientChannel)this.sessionProxy).Faulted += new EventHandler(this.SessionProxy_Faulted);
                theSessionProxy = this.sessionProxy;
            }
            catch
            {
                LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "Unable to connect to the session service"), Error.SECURITY_LEVEL.PersonAdmin.ToString(), Error.LOG_TYPE.ALL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "ConnectPlatformService.cs", "CreateSingletonObject");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create Singleton Object for License Service
        /// </summary>
        /// <param name="theLicenseProxy">license proxy</param>
        /// <returns>If object is created sucessfully return true.</returns>
        public bool CreateLicenseSingletonObject(out ILWLicense theLicenseProxy)
        {
            theLicenseProxy = null;

            try
            {
                NetTcpBinding tcp = new NetTcpBinding();
                tcp.MaxBufferPoolSize = 2147483647;
                tcp.MaxReceivedMessageSize = 2147483647;
                tcp.SendTimeout = TimeSpan.FromMinutes(20);
                tcp.ReceiveTimeout = TimeSpan.FromMinutes(20);
                tcp.Security.Mode = SecurityMode.None;

                this.licenseProxy = ChannelFactory<ILWLicense>.CreateChannel(
                                                                        tcp,
                                                                        new EndpointAddress(new Uri("net.tcp://" + this.theServerName
                                                                        + ":" + this.theLicenseServicePort + "/LWLicenseService"), EndpointIdentity.CreateDnsIdentity("localhost"), new AddressHeader[0]));
                ((IClientChannel)this.licenseProxy).Open();
                ((IClientChannel)this.licenseProxy).Faulted += new System.EventHandler(this.LicenseProxy_Faulted);
                theLicenseProxy = this.licenseProxy;
            }
            catch
            {
                LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "Unable to connect to the license service"), Error.SECURITY_LEVEL.PersonAdmin.ToString(), Error.LOG_TYPE.ALL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "ConnectPlatformService.cs", "CreateSingletonObject");
                return false;
            }

            return true;
        }

        /// <summary>
        /// create new proxy object if the current Service is detached or server is shutdown
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Event arguments</param>
        private void AuthenticationProxy_Faulted(object sender, EventArgs e)
        {
            this.authenticationProxy = sender as ILWAuthentication;
            ((IClientChannel)this.authenticationProxy).Abort();
            this.CreateAuthenticationSingletonObject(this.theServerName, this.theAuthenticationServicePort, out this.authenticationProxy);
        }

        /// <summary>
        /// create new proxy object if the current Service is detached or server is shutdown
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Event arguments</param>
        private void SessionProxy_Faulted(object sender, EventArgs e)
        {
            this.sessionProxy = sender as ILWSession;
            ((IClientChannel)this.sessionProxy).Abort();
            this.CreateSessionSingletonObject(this.theServerName, this.theSessionServicePort, out this.sessionProxy);
        }

        /// <summary>
        /// create new proxy object if the current Service is detached or server is shutdown
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Event arguments</param>
        private void LicenseProxy_Faulted(object sender, EventArgs e)
        {
            this.licenseProxy = sender as ILWLicense;
            ((IClientChannel)this.licenseProxy).Abort();
            this.CreateLicenseSingletonObject(this.theServerName, this.theLicenseServicePort, out this.licenseProxy);
        }

        #endregion

        #endregion
    }
}
