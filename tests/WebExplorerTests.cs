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

    [Fact]
    public void CommentsShowTheCommentOfTheSampleOrOfItsAnalysis()
    {
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("WebExplorer/LWExpComments.aspx?SampNo=AE00001&Acode=_SAMPLE_");
        Assert.Contains("Comments for Sample No : AE00001", browser.Html);
        Assert.Contains(">\r\nTap run for five minutes before sampling</textarea>", browser.Html);

        browser.Get("WebExplorer/LWExpComments.aspx?SampNo=AE00001&Acode=PH");
        Assert.Contains("Comments for Analysis : PH", browser.Html);
        Assert.Contains(">\r\nMeasured at 20 C</textarea>", browser.Html);
    }

    [Fact]
    public void SpecialInformationShowsTheFieldsOfTheSampleForm()
    {
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("WebExplorer/LWSpecInfo.aspx?SampNo=AE00001&acode=_SAMPLE_");

        Assert.Contains("Special Info for Sample : AE00001", browser.Html);
        Assert.Contains(">Water temperature</span></td><td align=\"left\"><input type=\"text\" value=\"18 C\"", browser.Html);
    }

    [Fact]
    public void OptionsAreSavedAndReadBackAnEmptyNumberOfDaysIsRefused()
    {
        const string Options = "ctl00$ContentPlaceHolder3$";
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("WebExplorer/LWExpOptions.aspx");
        Assert.Contains("value=\"30\" maxlength=\"3\" name=\"ctl00$ContentPlaceHolder3$NoOfDaysTextBox\"", browser.Html);
        try
        {
            browser.Post(Options + "NoOfDaysTextBox", "45", Options + "RS", "DateNTimeRadioButton", Options + "OKButton1.x", "5", Options + "OKButton1.y", "5");
            Assert.Contains("alert('Record saved successfully')", browser.Html);

            browser.Get("WebExplorer/LWExpOptions.aspx");
            Assert.Contains("value=\"45\" maxlength=\"3\" name=\"ctl00$ContentPlaceHolder3$NoOfDaysTextBox\"", browser.Html);
            Assert.Contains("value=\"DateNTimeRadioButton\" checked=\"checked\"", browser.Html);

            browser.Post(Options + "NoOfDaysTextBox", "", Options + "OKButton1.x", "5", Options + "OKButton1.y", "5");
            Assert.Contains("alert('Number of days cannot be empty')", browser.Html);
        }
        finally
        {
            // The seeded options back: 30 days, dates only.
            browser.Get("WebExplorer/LWExpOptions.aspx").Post(Options + "NoOfDaysTextBox", "30", Options + "RS", "DateOnlyRadioButton",
                Options + "OKButton1.x", "5", Options + "OKButton1.y", "5");
        }
    }
}
