// Start program of the sample services (part 104): opens LWSampleService (one instance per client
// session) and LWDocumentObjectService (one per call) on the endpoints of SampleServices.exe.config
// and runs until stopped. Each client hands its signed-in LWUser (with its connection string) over.
using System;
using System.ServiceModel;
using System.Threading;
using LWSampleServices;

namespace SampleServices
{
    public static class Program
    {
        public static void Main()
        {
            foreach (Type service in new[] { typeof(LWSampleService), typeof(LWDocumentObjectService) })
            {
                ServiceHost host = new ServiceHost(service);
                host.Open();
                Console.WriteLine(service.Name + " at " + host.Description.Endpoints[0].Address);
            }

            Thread.Sleep(Timeout.Infinite);
        }
    }
}
