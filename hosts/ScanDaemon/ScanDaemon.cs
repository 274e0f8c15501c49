// Start program of the scan daemon (part 106): creates LWScanDaemonService, which signs in with
// LWServiceConfig.xml (beside Platform.dll) through the authentication service and starts its scan
// timer, opens it on the endpoint of ScanDaemon.exe.config and runs until stopped. Where WPF is not
// found (Mono), its run-time stand-ins in wpf/ are loaded instead.
using System;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using PRILETOR.LWScanDaemonService;

namespace ScanDaemon
{
    public static class Program
    {
        public static void Main()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string standIn = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wpf"), new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(standIn) ? Assembly.LoadFrom(standIn) : null;
            };
            ServiceHost host = new ServiceHost(new LWScanDaemonService());
            host.Open();
            Console.WriteLine("LWScanDaemonService at " + host.Description.Endpoints[0].Address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
