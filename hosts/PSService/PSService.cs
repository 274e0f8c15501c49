// Start program of the process scheduler (part 097): creates PSAutoSchedulerService, which signs in
// with LWServiceConfig.xml (beside Platform.dll) through the authentication service and starts its
// schedule timers, opens it on the endpoint of PSService.exe.config and runs until stopped.
using System;
using System.ServiceModel;
using System.Threading;
using PRILETOR.LWPSService;

namespace PSService
{
    public static class Program
    {
        public static void Main()
        {
            ServiceHost host = new ServiceHost(new PSAutoSchedulerService());
            host.Open();
            Console.WriteLine("PSAutoSchedulerService at " + host.Description.Endpoints[0].Address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
