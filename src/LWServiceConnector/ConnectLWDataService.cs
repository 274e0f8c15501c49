using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using PRILETOR.LWServiceContracts;

namespace LWServiceConnector
{
    /// <summary>
    /// Connects to the LW data services (e-mail, messaging) on the platform server over net.tcp,
    /// as ConnectPlatformService does for the platform services. An empty port means the
    /// service's default port.
    /// </summary>
    public class ConnectLWDataService
    {
        private const string EmailServicePort = "10007";
        private const string MessagingServicePort = "10009";

        /// <summary>
        /// Opens a channel to the e-mail service; false when it cannot be reached.
        /// </summary>
        public bool ConnectEmailService(string serverName, string portName, out ILWEmailService theEmailServiceProxy)
        {
            return Connect(serverName, string.IsNullOrEmpty(portName) ? EmailServicePort : portName, "LWEmailService", out theEmailServiceProxy);
        }

        /// <summary>
        /// Opens a channel to the messaging service; false when it cannot be reached.
        /// </summary>
        public bool ConnectMessageService(string serverName, string portName, out ILWMessaging theMessagingProxy)
        {
            return Connect(serverName, string.IsNullOrEmpty(portName) ? MessagingServicePort : portName, "LWMessagingService", out theMessagingProxy);
        }

        private static bool Connect<T>(string serverName, string port, string path, out T proxy) where T : class
        {
            proxy = null;
            try
            {
                NetTcpBinding tcp = new NetTcpBinding();
                tcp.MaxBufferPoolSize = int.MaxValue;
                tcp.MaxReceivedMessageSize = int.MaxValue;
                tcp.SendTimeout = TimeSpan.FromMinutes(20);
                tcp.ReceiveTimeout = TimeSpan.FromMinutes(20);
                tcp.Security.Mode = SecurityMode.None;

                T channel = ChannelFactory<T>.CreateChannel(tcp, new EndpointAddress(new Uri("net.tcp://" + serverName + ":" + port + "/" + path),
                    EndpointIdentity.CreateDnsIdentity("localhost"), new AddressHeader[0]));
                ((IClientChannel)channel).Open();
                proxy = channel;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
