// Start program of the sample archive service (080): creates the real SampleArchiveService, opens it
// with the endpoint of DataArchive.exe.config on 127.0.0.1 and runs until stopped.
using System;
using System.ServiceModel;
using System.Threading;
using LWDataArchive;

static class DataArchive
{
    static void Main()
    {
        ServiceHost host = new ServiceHost(typeof(SampleArchiveService));
        host.Open();
        Console.WriteLine("SampleArchiveService listening on " + host.Description.Endpoints[0].Address);
        Thread.Sleep(Timeout.Infinite);
    }
}
