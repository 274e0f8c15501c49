// Start program of the instrument maintenance and calibration service (087): creates LWIMCService,
// which signs in with LWServiceConfig.xml (beside Platform.dll) through the authentication service
// and starts its daily scan timer, opens it on the endpoint of IMCService.exe.config and runs until
// stopped.
using System;
using System.ServiceModel;
using System.Threading;

static class IMCService
{
    static void Main()
    {
        ServiceHost host = new ServiceHost(new LWIMCService.LWIMCService());
        host.Open();
        Console.WriteLine("LWIMCService listening on " + host.Description.Endpoints[0].Address);
        Thread.Sleep(Timeout.Infinite);
    }
}
