// Start program of the platform services that had no host: the authentication, session and licence
// WCF services of 070 (endpoints in ALSService.exe.config, on 127.0.0.1 where ConnectPlatformService
// looks for them) and 100's remoting object LWSessionManagement (tcp://127.0.0.1:<PLATFORM_SERVER_PORT_TCP>/LWSessionManagement).
// Settings: ApplicationSpec.xml beside the program (LICENSE_SERVER, PLATFORM_SERVER_PATH), run from the checkout root.
// Usage: mono ALSService.exe   (runs until stopped)
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.ServiceModel;
using System.Threading;
using LWPlatform;
using LWPlatformServiceHelper;
using PRILETOR.LWALSService;

namespace ALSService
{
    public static class Program
    {
        public static void Main()
        {
            object[] services = { new PRILETOR.LWALSService.LWLicense(), new LWSession(), new LWAuthentication() };
            // The web site keeps a session with each service per login page load; under Mono the open sessions hold the
            // pool's I/O threads (at most 200 by default), past which new connections were left unread: room for more.
            int workerThreads, ioThreads;
            ThreadPool.GetMaxThreads(out workerThreads, out ioThreads);
            ThreadPool.SetMaxThreads(workerThreads, 10000);

            // Before the services open: Mono's ServiceHost.Open leaves a transaction ambient on this thread,
            // which the database work below would join.
            LWRemoteService.LWSessionManagement sessionManagement = new SessionManagement();
            sessionManagement.InitializeDataTableSchema();
            sessionManagement.SetDatabaseConnection(new BuildConnecionStrings().GetConnectionStrings());
            LWRemoteService.LWSessionManagement.ControlFilePath = AppSpec.ControlFilePath;
            ChannelServices.RegisterChannel(new TcpServerChannel(new Hashtable { { "port", LogonInfo.PlatformServerPort }, { "bindTo", LogonInfo.PlatformServerPath } }, null), false);
            RemotingServices.Marshal(sessionManagement, "LWSessionManagement");
            Console.WriteLine("Serving LWSessionManagement at tcp://" + LogonInfo.PlatformServerPath + ":" + LogonInfo.PlatformServerPort + "/LWSessionManagement");

            foreach (object service in services)
            {
                ServiceHost host = new ServiceHost(service);
                host.Open();
                foreach (var endpoint in host.Description.Endpoints)
                {
                    Console.WriteLine("Serving " + endpoint.Contract.Name + " at " + endpoint.Address);
                }
            }

            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>The remote object of 100, served as long as the program runs (no lease that expires).</summary>
    public class SessionManagement : LWRemoteService.LWSessionManagement
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
