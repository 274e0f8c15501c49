using System.Net;
using System.Net.Sockets;
using LWPlatform;
using PRILETOR.LWALSContract;
using Xunit;

/// <summary>
/// Connecting to the platform services, as the web and desktop sign-on do before anything else.
/// </summary>
public class ConnectPlatformServiceTests
{
    [Fact]
    public void ServiceThatIsNotRunningGivesNoProxy()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
        listener.Stop();

        ILWSession proxy;
        Assert.False(new ConnectPlatformService().ConnectSessionService("127.0.0.1", port, out proxy));
        Assert.Null(proxy);
    }
}
