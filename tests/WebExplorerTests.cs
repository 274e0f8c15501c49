using Xunit;

/// <summary>
/// The web explorer pages (025 and the pages it opens) on the started site, signed in as the seeded user.
/// </summary>
public class WebExplorerTests
{
    private const string Main = "ctl00$ContentPlaceHolder3$WebSplitterExpMain$";
    private const string Samples = Main + "ctl02$WebSplitterExpRightPen$";

    [Fact]
    public void ExplorerListsTheSamplesOfTheSelectedLocationAndTheResultsOfTheSelectedSample()
    {
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("WebExplorer/LWExpMain.aspx");
        // The tree groups the samples of the last 30 days by location code (ADMIN's template).
        Assert.Contains(">LOC1</a>", browser.Html);

        browser.Post("__EVENTTARGET", Main + "ctl01$MasterTreeView", "__EVENTARGUMENT", "sel|0_0");
        Assert.Contains("<td>AE00001</td><td>Laboratory tap water</td><td>Report Queue</td>", browser.Html);
        Assert.DoesNotContain("<td>AA00001</td>", browser.Html); // pending, and older

        browser.Post(Samples + "ctl01$HiddenSampNo", "AE00001", Samples + "ctl02$btnTemp", "Button");
        Assert.Contains("<td>PH</td><td>pH</td><td>7.4</td><td>pH units</td>", browser.Html);
        Assert.Contains("<td>COND</td><td>Conductivity</td><td>430</td><td>uS/cm</td>", browser.Html);
    }
}
