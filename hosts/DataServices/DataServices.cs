// Start program of the data services that had no host: the e-mail, messaging and error handler
// services (LWPlatform.LWEmailService, LWMessagingService, LWErrorHandlerService), opened with the
// endpoints of DataServices.exe.config on 127.0.0.1, where ConnectLWDataService and the clients'
// endpoint names (netTcpLWEmailServiceEndPoint, netTcpLWIErrorHandlerServiceEndPoint) reach them.
// Usage: mono DataServices.exe   (runs until stopped)
using System;
using System.ServiceModel;
using System.Threading;
using LWPlatform;

namespace DataServices
{
    public static class Program
    {
        public static void Main()
        {
            // As hosts/ALSService: the web site's pages keep their sessions open; under Mono they hold the pool's
            // I/O threads (at most 200 by default), past which new connections were left unread: room for more.
            int workerThreads, ioThreads;
            ThreadPool.GetMaxThreads(out workerThreads, out ioThreads);
            ThreadPool.SetMaxThreads(workerThreads, 10000);
            foreach (Type service in new[] { typeof(LWEmailService), typeof(LWMessagingService), typeof(LWErrorHandlerService) })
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
}
