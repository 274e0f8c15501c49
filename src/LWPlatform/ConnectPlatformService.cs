namespace LWPlatform
{
    using System;
    using System.Reflection;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Messaging;
    using System.Runtime.Remoting.Proxies;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Windows.Forms;
    using PRILETOR.LWALSContract;

    /// <summary>
    /// Class for connecting to various services dynamically
    /// </summary>    
    public class ConnectPlatformService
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

        /// <summary>
        /// The instance CreateInstance hands out.
        /// </summary>
        private static ConnectPlatformService instance;

        #endregion

        #region [Constructor]

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectPlatformService"/> class.        
        /// </summary>
        public ConnectPlatformService()
        {
            this.theServerName = string.Empty;
            this.theLicenseServicePort = "10003";
            this.theSessionServicePort = "10001";
            this.theAuthenticationServicePort = "10005";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectPlatformService" /> class.
        /// </summary>
        /// <param name="serverName">Name of the machine on which the service is running.</param>
        public ConnectPlatformService(string serverName)
            : this()
        {
            this.theServerName = serverName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectPlatformService" /> class.
        /// </summary>
        /// <param name="serverName">Name of the machine on which the platform is installed.</param>
        /// <param name="authenticationServicePort">Port number for authentication service.</param>
        /// <param name="licenseServicePort">Port number for license service.</param>
        /// <param name="sessionServicePort">Port number for session service.</param>
        public ConnectPlatformService(string serverName, string authenticationServicePort, string licenseServicePort, string sessionServicePort)
            : this(serverName)
        {
            this.theLicenseServicePort = licenseServicePort;
            this.theAuthenticationServicePort = authenticationServicePort;
            this.theSessionServicePort = sessionServicePort;
        }

        /// <summary>
        /// The one instance of the process, which keeps the server and ports of the last connection.
        /// </summary>
        /// <returns>The shared instance.</returns>
        public static ConnectPlatformService CreateInstance()
        {
            if (instance == null)
            {
                instance = new ConnectPlatformService();
            }

            return instance;
        }

        #endregion

        #region [ Methods ]

        #region [Public Methods ]

        /// <summary>
        /// Replaces a broken authentication proxy that LogonInfo still holds by a new connection.
        /// </summary>
        /// <param name="theAuthenticationProxy">The proxy whose call failed.</param>
        /// <returns>True when LogonInfo now holds a new proxy and the call can be retried.</returns>
        public bool ReConnectedAuthenticationServiceIfFaulted(ILWAuthentication theAuthenticationProxy)
        {
            ILWAuthentication newProxy;
            if (!IsBroken(theAuthenticationProxy, LogonInfo.TheAuthenticationProxy) || !this.ConnectAuthenticationService(out newProxy))
            {
                return false;
            }

            LogonInfo.TheAuthenticationProxy = newProxy;
            return true;
        }

        /// <summary>
        /// Replaces a broken session proxy that LogonInfo still holds by a new connection.
        /// </summary>
        /// <param name="theSessionProxy">The proxy whose call failed.</param>
        /// <returns>True when LogonInfo now holds a new proxy and the call can be retried.</returns>
        public bool ReConnectedSessionServiceIfFaulted(ILWSession theSessionProxy)
        {
            ILWSession newProxy;
            if (!IsBroken(theSessionProxy, LogonInfo.TheSessionProxy) || !this.ConnectSessionService(out newProxy))
            {
                return false;
            }

            LogonInfo.TheSessionProxy = newProxy;
            return true;
        }

        /// <summary>
        /// Replaces a broken license proxy that LogonInfo still holds by a new connection.
        /// </summary>
        /// <param name="theLicenseProxy">The proxy whose call failed.</param>
        /// <returns>True when LogonInfo now holds a new proxy and the call can be retried.</returns>
        public bool ReConnectedLicenseServiceIfFaulted(ILWLicense theLicenseProxy)
        {
            ILWLicense newProxy;
            if (!IsBroken(theLicenseProxy, LogonInfo.TheLicenseProxy) || !this.ConnectLicenseService(out newProxy))
            {
                return false;
            }

            LogonInfo.TheLicenseProxy = newProxy;
            return true;
        }

        /// <summary>
        /// Create Singleton Object for Authentication Service
        /// </summary>
        /// <param name="serverName">Server Name</param>
        /// <param name="portName">Port Number</param>
        /// <param name="theAuthenticationProxy">authentication proxy</param>
        /// <returns>If object is created sucessfully return true.</returns>
        public bool ConnectAuthenticationService(string serverName, string portName, out ILWAuthentication theAuthenticationProxy)
        {
            theAuthenticationProxy = null;
            this.theServerName = serverName;
            this.theAuthenticationServicePort = (string.IsNullOrEmpty(portName)) ? this.theAuthenticationServicePort : portName;

            try
            {
                if (!this.ConnectAuthenticationService(out theAuthenticationProxy))
                {
                    return false;
                }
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
        public bool ConnectSessionService(string serverName, string portName, out ILWSession theSessionProxy)
        {
            theSessionProxy = null;
            this.theServerName = serverName;
            this.theSessionServicePort = (string.IsNullOrEmpty(portName)) ? this.theSessionServicePort : portName;

            try
            {
                if (!this.ConnectSessionService(out theSessionProxy))
                {
                    return false;
                }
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
        public bool ConnectLicenseService(string serverName, string portName, out ILWLicense theLicenseProxy)
        {
            theLicenseProxy = null;
            this.theServerName = serverName;
            this.theLicenseServicePort = (string.IsNullOrEmpty(portName)) ? this.theLicenseServicePort : portName;

            try
            {
                if (!this.ConnectLicenseService(out theLicenseProxy))
                {
                    return false;
                }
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
        /// A proxy is replaced only while it is the published one and its channel is faulted or
        /// closed. A healthy channel (the service reported a fault) or a proxy already replaced gives
        /// false, so that a caller retrying with it cannot loop.
        /// </summary>
        private static bool IsBroken(object proxy, object publishedProxy)
        {
            ICommunicationObject channel = proxy as ICommunicationObject;
            return channel != null && ReferenceEquals(proxy, publishedProxy)
                && (channel.State == CommunicationState.Faulted || channel.State == CommunicationState.Closed);
        }

        /// <summary>
        /// The process's proxy of a service is handed to every caller while it is open: the site's users
        /// share it (see OneCallAtATime), rather than each page load opening sessions that the service
        /// holds a thread for until they time out (under Mono new threads came minutes apart: logins hung).
        /// </summary>
        private static bool IsOpen(object proxy)
        {
            ICommunicationObject channel = proxy as ICommunicationObject;
            return channel != null && channel.State == CommunicationState.Opened;
        }

        /// <summary>
        /// Create Singleton Object for Authentication Service
        /// </summary>
        /// <param name="theAuthenticationProxy">authentication proxy</param>
        /// <returns>If object is created sucessfully returns true.</returns>
        public bool ConnectAuthenticationService(out ILWAuthentication theAuthenticationProxy)
        {
            theAuthenticationProxy = null;

            try
            {
                if (!IsOpen(this.authenticationProxy))
                {
                    this.authenticationProxy = OneCallAtATime.Wrap<ILWAuthentication>(OpenChannel);
                }

                theAuthenticationProxy = this.authenticationProxy;
            }
            catch
            {
                LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "Unable to connect to the authentication service"), Error.SECURITY_LEVEL.PersonAdmin.ToString(), Error.LOG_TYPE.ALL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "ConnectPlatformService.cs", "CreateSingletonObject");
                return false;
            }

            return true;

            // Opens a channel to the service: the first, and one in place of a channel whose connection broke.
            ILWAuthentication OpenChannel()
            {
                NetTcpBinding tcp = new NetTcpBinding();
                tcp.MaxBufferPoolSize = int.MaxValue;
                tcp.MaxReceivedMessageSize = int.MaxValue;
                tcp.SendTimeout = TimeSpan.FromMinutes(20);
                tcp.ReceiveTimeout = TimeSpan.FromMinutes(20);
                tcp.Security.Mode = SecurityMode.None;

                ILWAuthentication proxy = ChannelFactory<ILWAuthentication>.CreateChannel(
                                                                                      tcp,
                                                                                      new EndpointAddress(new Uri("net.tcp://"
                                                                                  + this.theServerName + ":"
                                                                                  + this.theAuthenticationServicePort
                                                                                  + "/LWAuthenticationervice"), EndpointIdentity.CreateDnsIdentity("localhost"), new AddressHeader[0]));
                ((IClientChannel)proxy).Open();
                ((IClientChannel)proxy).Faulted += new EventHandler(this.AuthenticationProxy_Faulted);
                return proxy;
            }
        }

        /// <summary>
        /// Create Singleton Object for Session Service
        /// </summary>
        /// <param name="theSessionProxy">session proxy</param>
        /// <returns>If object is created sucessfully returns true.</returns>
        public bool ConnectSessionService(out ILWSession theSessionProxy)
        {
            theSessionProxy = null;

            try
            {
                if (!IsOpen(this.sessionProxy))
                {
                    this.sessionProxy = OneCallAtATime.Wrap<ILWSession>(OpenChannel);
                }

                theSessionProxy = this.sessionProxy;
            }
            catch
            {
                LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "Unable to connect to the session service"), Error.SECURITY_LEVEL.PersonAdmin.ToString(), Error.LOG_TYPE.ALL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "ConnectPlatformService.cs", "CreateSingletonObject");
                return false;
            }

            return true;

            // Opens a channel to the service: the first, and one in place of a channel whose connection broke.
            ILWSession OpenChannel()
            {
                NetTcpBinding tcp = new NetTcpBinding();
                tcp.MaxBufferPoolSize = int.MaxValue;
                tcp.MaxReceivedMessageSize = int.MaxValue;
                tcp.SendTimeout = TimeSpan.FromMinutes(20);
                tcp.ReceiveTimeout = TimeSpan.FromMinutes(20);
                tcp.Security.Mode = SecurityMode.None;

                ILWSession proxy = ChannelFactory<ILWSession>.CreateChannel(
                                                                        tcp,
                                                                        new EndpointAddress(new Uri("net.tcp://" + this.theServerName
                                                                        + ":" + this.theSessionServicePort + "/LWSessionService"), EndpointIdentity.CreateDnsIdentity("localhost"), new AddressHeader[0]));
                ((IClientChannel)proxy).Open();
                ((IClientChannel)proxy).Faulted += new EventHandler(this.SessionProxy_Faulted);
                return proxy;
            }
        }

        /// <summary>
        /// Create Singleton Object for License Service
        /// </summary>
        /// <param name="theLicenseProxy">license proxy</param>
        /// <returns>If object is created sucessfully return true.</returns>
        public bool ConnectLicenseService(out ILWLicense theLicenseProxy)
        {
            theLicenseProxy = null;

            try
            {
                if (!IsOpen(this.licenseProxy))
                {
                    this.licenseProxy = OneCallAtATime.Wrap<ILWLicense>(OpenChannel);
                }

                theLicenseProxy = this.licenseProxy;
            }
            catch
            {
                LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "Unable to connect to the license service"), Error.SECURITY_LEVEL.PersonAdmin.ToString(), Error.LOG_TYPE.ALL.ToString(), Application.ProductName, System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "ConnectPlatformService.cs", "CreateSingletonObject");
                return false;
            }

            return true;

            // Opens a channel to the service: the first, and one in place of a channel whose connection broke.
            ILWLicense OpenChannel()
            {
                NetTcpBinding tcp = new NetTcpBinding();
                tcp.MaxBufferPoolSize = int.MaxValue;
                tcp.MaxReceivedMessageSize = int.MaxValue;
                tcp.SendTimeout = TimeSpan.FromMinutes(20);
                tcp.ReceiveTimeout = TimeSpan.FromMinutes(20);
                tcp.Security.Mode = SecurityMode.None;

                ILWLicense proxy = ChannelFactory<ILWLicense>.CreateChannel(
                                                                        tcp,
                                                                        new EndpointAddress(new Uri("net.tcp://" + this.theServerName
                                                                        + ":" + this.theLicenseServicePort + "/LWLicenseService"), EndpointIdentity.CreateDnsIdentity("localhost"), new AddressHeader[0]));
                ((IClientChannel)proxy).Open();
                ((IClientChannel)proxy).Faulted += new System.EventHandler(this.LicenseProxy_Faulted);
                return proxy;
            }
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
            this.ConnectAuthenticationService(this.theServerName, this.theAuthenticationServicePort, out this.authenticationProxy);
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
            this.ConnectSessionService(this.theServerName, this.theSessionServicePort, out this.sessionProxy);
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
            this.ConnectLicenseService(this.theServerName, this.theLicenseServicePort, out this.licenseProxy);
        }

        #endregion

        #endregion

        /// <summary>
        /// The channel a service's proxy hands the calls of the process to, one at a time. Under Mono, a
        /// net.tcp client takes the next message of its session as the reply to its request, and a service
        /// writes the replies of all its sessions through one encoder, so calls made at once (the site's
        /// users share the proxies) took each other's replies or replies none could read. A call whose
        /// connection broke (the service restarted, or closed the session after its receive timeout) is
        /// made once more on a channel opened in its place, so every holder of the proxy goes on working.
        /// </summary>
        private sealed class OneCallAtATime : RealProxy, IRemotingTypeInfo
        {
            private static readonly object Calls = new object();

            private readonly Func<object> openChannel;

            private object channel;

            private OneCallAtATime(Func<object> openChannel, Type contract)
                : base(contract)
            {
                this.openChannel = openChannel;
                this.channel = openChannel();
            }

            public string TypeName { get; set; }

            public static T Wrap<T>(Func<T> openChannel)
            {
                return (T)new OneCallAtATime(() => openChannel(), typeof(T)).GetTransparentProxy();
            }

            public bool CanCastTo(Type fromType, object o)
            {
                return fromType.IsInstanceOfType(this.channel);
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                object[] args = call.Args;
                lock (Calls)
                {
                    for (int attempt = 0; ; attempt++)
                    {
                        try
                        {
                            return new ReturnMessage(call.MethodBase.Invoke(this.channel, args), args, args.Length, call.LogicalCallContext, call);
                        }
                        catch (TargetInvocationException ex)
                        {
                            if (attempt > 0 || ex.InnerException is FaultException)
                            {
                                return new ReturnMessage(ex.InnerException, call);
                            }

                            try
                            {
                                ((ICommunicationObject)this.channel).Abort();
                                this.channel = this.openChannel();
                            }
                            catch
                            {
                                return new ReturnMessage(ex.InnerException, call);
                            }
                        }
                    }
                }
            }
        }
    }
}
