using Xunit;

/// <summary>
/// The results entry query pages and popups on the started site (see WebSiteTests): stepped queries
/// (041 QueryConfiguration with 046 SampleDialogue, 052 SaveQuery, 056 SetValues, 008 Configure).
/// </summary>
public class ResultsEntryQueryTests
{
    private const string Dialogue = "ctl00$ContentPlaceHolder3$SampleDialogue1$WebSplitterMain$";

    [Fact]
    public void QueryConfigurationRunsTheSelectedSharedSteppedQuery()
    {
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("ResultsEntry/QueryConfiguration.aspx");
        Assert.Contains(">Pending samples</a>", browser.Html);

        // The first query under "Shared": seeded as the samples whose status is I (pending).
        browser.Post("__EVENTTARGET", Dialogue + "ctl01$SteppedTreeView", "__EVENTARGUMENT", "sel|0_0");

        Assert.Contains("SAMPLE.SSTATUS in (&#39;I&#39;)", browser.Html);
        Assert.Contains(">AA00001<", browser.Html);
        Assert.DoesNotContain(">AA00002<", browser.Html);
        Assert.Contains("Number of samples found: ", browser.Html);
    }

    [Fact]
    public void SaveQueryStoresTheCriteriaAsAPrivateQueryThatRunsAndIsDeleted()
    {
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("ResultsEntry/QueryConfiguration.aspx");
        browser.Post("__EVENTTARGET", Dialogue + "ctl01$SteppedTreeView", "__EVENTARGUMENT", "sel|0_0");

        // The popup saves the criteria of the selected query under a new name, for personal use.
        browser.Get("ResultsEntry/UserControls/SaveQuery.aspx").Post("TxtQueryName", "My pending", "TxtDescription", "Mine",
            "SaveQuery", "optForMe", "btnSave.x", "5", "btnSave.y", "5");
        Assert.Contains("alert('Stepped query \"My pending\" saved successfully!')", browser.Html);

        // The first query under "Private" runs as the one it was saved from; deleting it empties the branch.
        browser.Get("ResultsEntry/QueryConfiguration.aspx").Post("__EVENTTARGET", Dialogue + "ctl01$SteppedTreeView", "__EVENTARGUMENT", "sel|1_0");
        Assert.Contains(">My pending</a>", browser.Html);
        Assert.Contains(">AA00001<", browser.Html);
        browser.Post(Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnDeleteQuery.x", "3", Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnDeleteQuery.y", "3");
        Assert.DoesNotContain(">My pending</a>", browser.Html);
        Assert.Contains(">Pending samples</a>", browser.Html);
    }
}
