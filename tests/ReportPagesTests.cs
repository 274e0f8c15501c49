using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Compilation;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;
using System.Data.OleDb;
using LWPlatform;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

/// <summary>
/// The report pages on the Crystal stand-in: the report menu's viewer (033) on the started site, and the
/// sample receipt (044), which shows the samples a login page puts into the session.
/// </summary>
public partial class WebSiteTests
{
    [Fact]
    public void MenuReportOpensFromTheReportsMenuAndAMissingReportIsLoggedWithAnEmptyViewer()
    {
        Browser browser = LogIn("ADMIN", "admin");
        Assert.Contains("href=\"../REPORTS/MENURPTVIEWER.ASPX?REPORTNAME=SAMPLESUMMARY.RPT\"", browser.Html);

        browser.Get("REPORTS/MENURPTVIEWER.ASPX?REPORTNAME=SAMPLESUMMARY.RPT");  // the link as the menu gives it
        Assert.Contains("<h3>SampleSummary</h3>", browser.Html);

        string missing = "Missing" + Guid.NewGuid().ToString("N") + ".rpt";
        browser.Get("Reports/MenuRptViewer.aspx?ReportName=" + missing);
        Assert.Matches("<div id=\"ctl00_ContentPlaceHolder3_CrystalReportViewer1\"[^>]*>\\s*</div>", browser.Html);
        var database = new GenericDatabase("Provider=MSDAORA;Data Source=LIMS;User ID=LIMS;Password=LIMS", OleDbFactory.Instance);
        var command = database.GetSqlStringCommand("SELECT ERRORDESCRIPTION FROM ERRORLOG WHERE APPLICATIONNAME = 'WebTop' AND ASSEMBLYNAME = 'MenuRptViewer' AND ERRORDESCRIPTION LIKE ?");
        database.AddInParameter(command, "ERRORDESCRIPTION", DbType.String, "%" + missing);
        Assert.EndsWith("/run/site/Reports/" + missing, Convert.ToString(database.ExecuteScalar(command)));
    }
}

public class ReceiptReportTests
{
    [Fact]
    public void ReceiptOfASeededSampleShowsTheSampleAndItsAnalyses()
    {
        string html = ReceiptPage.Site.Value.Open(SignedOn.Root(), "AA00002");

        Assert.Contains("<h3>Receipt</h3>", html);
        Assert.Contains("<caption>SAMPLE</caption>", html);
        Assert.Contains("<td>AA00002</td><td>LOC1</td>", html);
        Assert.Contains("<td>PH</td><td>pH</td>", html);
        Assert.Contains("<td>COND</td><td>Conductivity</td>", html);
    }
}

/// <summary>
/// The receipt page (044 markup and code) in an ASP.NET domain over the tests' folder, as a login page
/// leaves it: the user signed on, the sample numbers and report type in the session.
/// </summary>
public class ReceiptPage : MarshalByRefObject
{
    public static readonly Lazy<ReceiptPage> Site = new Lazy<ReceiptPage>(() =>
    {
        string site = AppDomain.CurrentDomain.BaseDirectory;
        Directory.CreateDirectory(Path.Combine(site, "bin"));
        foreach (string assembly in Directory.GetFiles(site, "*.dll"))
        {
            File.Copy(assembly, Path.Combine(site, "bin", Path.GetFileName(assembly)), true);
        }
        return (ReceiptPage)ApplicationHost.CreateApplicationHost(typeof(ReceiptPage), "/", site);
    });

    public override object InitializeLifetimeService() { return null; }

    /// <summary>Reports/RptViewer.aspx?ReportName=Receipt.rpt for the sample; the response text.</summary>
    public string Open(string root, string sampleNumber)
    {
        string markup = File.ReadAllText(Path.Combine(root, "044_part", "src", "RptViewer.aspx")).Replace(" CodeFile=\"RptViewer.aspx.cs\"", "");
        Directory.CreateDirectory(Path.Combine(HttpRuntime.AppDomainAppPath, "Reports"));
        File.WriteAllText(Path.Combine(HttpRuntime.AppDomainAppPath, "Reports", "RptViewer.aspx"), markup);

        StringWriter output = new StringWriter();
        HttpContext context = new HttpContext(new SimpleWorkerRequest("Reports/RptViewer.aspx", "ReportName=Receipt.rpt", output));
        SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(Guid.NewGuid().ToString("N"), new SessionStateItemCollection(),
            new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        HttpContext.Current = context;

        ArrayList databaseList;
        DataTable languageTable;
        WebAuthentication authentication = new WebAuthentication(out databaseList, out languageTable);
        authentication.WebLogin("ADMIN", "admin", "LIMS", 0);
        // The data path (LWREGISTRY, run/lims/data) as the site resolves it: the site runs in the checkout.
        authentication.DataPath = Path.Combine(root, authentication.DataPath);
        context.Session["authenticateObject"] = authentication;
        context.Session["SelSampNo"] = new[] { sampleNumber };
        context.Session["ReportType"] = "SampleReceipt";

        Page page = (Page)BuildManager.CreateInstanceFromVirtualPath("~/Reports/RptViewer.aspx", typeof(Page));
        page.ProcessRequest(context);
        context.Response.Flush();
        return output.ToString();
    }
}
