/*
 * Drives the sample service through its configured WCF channel. Each test first gets a channel
 * from SignedIn, which signs ADMIN in with the authentication service and hands that user to
 * SetLoginDetails before any other call. The template tests save, rename, load and delete
 * templates by name, deleting them in finally blocks so a failed assertion still removes them. The
 * login test builds sample XML with SIMC, logs it in, and reads the new samples back.
 */
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using LWPlatform;
using LWSampleServiceContracts;
using LWSIMCServer;
using PRILETOR.LWALSContract;
using PRILETOR.LWServiceDataContracts;
using Xunit;

/// <summary>
/// The sample service as its clients reach it: hosts/SampleServices on endpoint
/// netTcpLWSampleServiceEndPoint, with the user signed in through the authentication service.
/// </summary>
[Collection("LIMS")]
public class SampleServiceTests
{
    /// <summary>The sample service with ADMIN signed in through the authentication service.</summary>
    private static ILWSampleService SignedIn()
    {
        ILWAuthentication authentication;
        // The authentication service is reached on the local machine; the test stops here if it
        // cannot be connected.
        Assert.True(ConnectPlatformService.CreateInstance().ConnectAuthenticationService("127.0.0.1", string.Empty, out authentication));
        LWUser user = new LWUser { UserInitials = "ADMIN", Password = "admin", DatabaseName = "LIMS" };
        // The user is passed by ref, so what the service sets on it is what goes to the sample
        // service below.
        Assert.True(authentication.AuthenticateUser(ref user));

        ILWSampleService service = new ChannelFactory<ILWSampleService>("netTcpLWSampleServiceEndPoint").CreateChannel();
        service.SetLoginDetails(user);
        return service;
    }

    [Fact]
    public void TemplateIsSavedWithItsOwnerAndLoadedByName()
    {
        ILWSampleService service = SignedIn();
        try
        {
            // A template with no content is refused, and the two saves that follow use the same
            // name, so the second one replaces the first.
            Assert.False(service.SaveTemplateWithOwner("<Template />", "Water run", "ADMIN"));
            Assert.True(service.SaveTemplateWithOwner("<Template><MaximumSamples Count=\"1\"/></Template>", "Water run", "ADMIN"));
            Assert.True(service.SaveTemplateWithOwner("<Template><MaximumSamples Count=\"2\"/></Template>", "Water run", "ADMIN"));

            // Lookups in other letter cases find the template saved as "Water run", and the load
            // returns the later save with Count 2.
            Assert.Equal("<Template><MaximumSamples Count=\"2\"/></Template>", service.LoadTemplateData("water run"));
            Assert.Equal("ADMIN", service.GetTemplateOwner("WATER RUN"));
        }
        finally
        {
            service.DeleteTemplate("Water run");
        }
        // Once the template is deleted, loading it gives an empty string and not an error.
        Assert.Equal(string.Empty, service.LoadTemplateData("Water run"));
    }

    [Fact]
    public void RenamedTemplateIsLoadedByItsNewName()
    {
        ILWSampleService service = SignedIn();
        Assert.True(service.SaveTemplateWithOwner("<Template><MaximumSamples Count=\"1\"/></Template>", "River run", "ADMIN"));
        try
        {
            Assert.True(service.RenameTemplateName("River run", "Lake run"));
            Assert.Equal("<Template><MaximumSamples Count=\"1\"/></Template>", service.LoadTemplateData("Lake run"));
        }
        finally
        {
            // Both names are deleted because a failed rename leaves the template under its old
            // name.
            service.DeleteTemplate("River run");
            service.DeleteTemplate("Lake run");
        }
    }

    [Fact]
    public void TwoSamplesAreLoggedInAndTheirInformationReadBackWhole()
    {
        ILWSampleService service = SignedIn();

        // The sample XML a client sends: two new samples at LOC1, past the 8,192 characters of a default string quota.
        SIMC login = new SIMC("ADMIN", "LIMS", "ORACLE", Lims.Connect());
        login.AddNewSample("LOC1", "SAMPLE_1");
        login.AddNewSample("LOC1", "SAMPLE_2");
        string sampleXml = login.SaveAsXML();
        // 8,192 characters is WCF's default string content quota, so the sent XML and the returned
        // XML both test the raised quota.
        Assert.True(sampleXml.Length > 8192);

        string[] sampleNumbers = service.LoginSample(sampleXml);
        string information = service.GetSampleInfo(sampleNumbers);

        Assert.Equal(2, sampleNumbers.Length);
        Assert.True(information.Length > 8192);
        // The comparison is by order: the SAMPLE elements must give the numbers in the order
        // LoginSample returned them.
        Assert.Equal(sampleNumbers, XDocument.Parse(information).Descendants("SAMPLE").Select(sample => (string)sample.Attribute("SAMPNO")));
    }
}
