/*
 * Tests the stepped query pages of results entry, mostly by posting forms through the WebSiteTests
 * browser helper, and once in headless Chromium where the grid's client script is needed. Most
 * tests sign in and select the first shared query with a tree-view postback of "sel|0_0". They
 * then open a popup page in the same session, post to it and check the script it answers with. The
 * popups work on the query kept in the session. So a test then puts back the saved URL and HTML of
 * the query page and posts that page's hidden button, as closing the popup does, before checking
 * the criteria and samples shown. EditCell builds the grid client state that the popups' grids
 * read, and ResultsEntryPopupTests uses it too.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using Xunit;

/// <summary>
/// The results entry query pages and popups on the started site (see WebSiteTests): stepped queries
/// (041 QueryConfiguration with 046 SampleDialogue, 052 SaveQuery, 056 SetValues, 008 Configure).
/// </summary>
public class ResultsEntryQueryTests
{
    /// <summary>
    /// ASP.NET joins naming-container ids with $ in posted field names, so every control of the
    /// sample dialogue is addressed by this prefix.
    /// </summary>
    private const string Dialogue = "ctl00$ContentPlaceHolder3$SampleDialogue1$WebSplitterMain$";

    [Fact]
    public void QueryConfigurationRunsTheSelectedSharedSteppedQuery()
    {
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("ResultsEntry/QueryConfiguration.aspx");
        Assert.Contains(">Pending samples</a>", browser.Html);

        // The first query under "Shared": seeded as the samples whose status is I (pending).
        browser.Post("__EVENTTARGET", Dialogue + "ctl01$SteppedTreeView", "__EVENTARGUMENT", "sel|0_0");

        // Criteria appear HTML-encoded: &#39; is the apostrophe, so the condition reads
        // SAMPLE.SSTATUS in ('I').
        Assert.Contains("SAMPLE.SSTATUS in (&#39;I&#39;)", browser.Html);
        Assert.Contains(">AA00001<", browser.Html);
        // AA00002 is the sample the status C query finds in a later test, so its absence shows the
        // criterion filters.
        Assert.DoesNotContain(">AA00002<", browser.Html);
        Assert.Contains("Number of samples found: ", browser.Html);
    }

    [Fact]
    public void SaveQueryStoresTheCriteriaAsAPrivateQueryThatRunsAndIsDeleted()
    {
        // In the tree, "sel|1_0" is the first node of the second branch, the private queries,
        // where the saved copy lands.
        WebSiteTests.Browser browser = SavedForMe("My pending");

        // The first query under "Private" runs as the one it was saved from; deleting it empties the branch.
        browser.Get("ResultsEntry/QueryConfiguration.aspx").Post("__EVENTTARGET", Dialogue + "ctl01$SteppedTreeView", "__EVENTARGUMENT", "sel|1_0");
        Assert.Contains(">My pending</a>", browser.Html);
        Assert.Contains(">AA00001<", browser.Html);
        // An image button posts its click point as name.x and name.y; the page reacts to the pair,
        // and the coordinates themselves do not matter.
        browser.Post(Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnDeleteQuery.x", "3", Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnDeleteQuery.y", "3");
        Assert.DoesNotContain(">My pending</a>", browser.Html);
        Assert.Contains(">Pending samples</a>", browser.Html);
    }

    [Fact]
    public void PrivateQueryNamedAsASharedOneIsSavedAndDeletedOnItsOwn()
    {
        // Saved privately under the shared query's own name, so the private branch and the shared
        // branch each hold a "Pending samples".
        WebSiteTests.Browser browser = SavedForMe("Pending samples");

        // Deleting the private copy leaves the shared query in place.
        browser.Get("ResultsEntry/QueryConfiguration.aspx").Post("__EVENTTARGET", Dialogue + "ctl01$SteppedTreeView", "__EVENTARGUMENT", "sel|1_0");
        browser.Post(Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnDeleteQuery.x", "3", Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnDeleteQuery.y", "3");
        // Only the shared entry needs to remain, which shows the delete removed the private row
        // alone.
        Assert.Contains(">Pending samples</a>", browser.Html);
    }

    /// <summary>
    /// Signed in, the first query under "Shared" selected and its criteria saved by the popup under the
    /// given name, for personal use.
    /// </summary>
    private static WebSiteTests.Browser SavedForMe(string name)
    {
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("ResultsEntry/QueryConfiguration.aspx");
        // The selected query's criteria go into the session, where the SaveQuery popup reads them.
        browser.Post("__EVENTTARGET", Dialogue + "ctl01$SteppedTreeView", "__EVENTARGUMENT", "sel|0_0");
        browser.Get("ResultsEntry/UserControls/SaveQuery.aspx").Post("TxtQueryName", name, "TxtDescription", "Mine",
            "SaveQuery", "optForMe", "btnSave.x", "5", "btnSave.y", "5");
        // The expected alert embeds the name between double quotes, as the page writes it.
        Assert.Contains("alert('Stepped query \"" + name + "\" saved successfully!')", browser.Html);
        return browser;
    }

    [Fact]
    public void ConfigureAddsTheTickedSampleFieldToTheQueryCriteria()
    {
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("ResultsEntry/QueryConfiguration.aspx");
        browser.Post("__EVENTTARGET", Dialogue + "ctl01$SteppedTreeView", "__EVENTARGUMENT", "sel|0_0");
        // Kept so the query page can be restored after the popup, because the later postback must
        // be made from the query page and not from the popup's HTML.
        string queryUrl = browser.Url, queryHtml = browser.Html;

        // The popup lists the sample fields (048 SampleFields) with the query's own criterion ticked.
        browser.Get("ResultsEntry/UserControls/Configure.aspx");
        // The query's own criterion, the sample status, is listed ticked.
        Assert.Matches("<td><input type=\"checkbox\" checked=\"checked\" /></td><td>Sample Status \\(SSTA\\)</td>", browser.Html);
        // Marks the Location Code row (index 5) as selected in the grid's editing state, as a tick
        // in the browser would.
        browser.Post("SampleFields_ConfigGridView_clientState", EditCell(browser.Html, "SampleFields_ConfigGridView", 1,
            "Location Code (LCOD)", 5, "Select", true), "btnOk.x", "3", "btnOk.y", "3");
        // SaveClickOccur() is the script by which the popup signals it has finished.
        Assert.Contains("SaveClickOccur();", browser.Html);

        // Closing the popup posts the query page back through its hidden configure button.
        browser.Url = queryUrl;
        browser.Html = queryHtml;
        browser.Post(Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnConfigure1.x", "1", Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnConfigure1.y", "1");
        // Both fields are now listed as criteria, each followed by a 0 cell and an empty cell.
        Assert.Matches("Sample Status \\(SSTA\\)</td><td>0</td><td></td>", browser.Html);
        Assert.Matches("Location Code \\(LCOD\\)</td><td>0</td><td></td>", browser.Html);
    }

    [Fact]
    public void FieldClickedInChromiumIsTheOneMoveDownMoves()
    {
        // The grid's client script (063's client side) posts the clicked row as the grid's selection, which Move Down moves.
        var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
        // The profile directory is a new random folder under the temp path, so no cookies or
        // settings carry over between runs.
        options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-quic", "--no-first-run", "--disable-background-networking",
            "--disable-component-update", "--disable-sync", "--user-data-dir=" + Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);
        using (var chromium = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), options))
        {
            chromium.Navigate().GoToUrl(WebSiteTests.Site + "Login.aspx");
            chromium.FindElement(By.Id("LoginNameTextBox")).SendKeys("ADMIN");
            chromium.FindElement(By.Id("PasswordTextBox")).SendKeys("admin");
            chromium.FindElement(By.Id("LoginButton")).Click();
            chromium.Navigate().GoToUrl(WebSiteTests.Site + "ResultsEntry/UserControls/Configure.aspx");
            // Only rows carrying an adr attribute are data rows. The row function re-reads the
            // text through script on each call, so a redrawn grid never leaves it holding a stale
            // element.
            string rows = "#SampleFields_ConfigGridView tbody tr[adr]";
            Func<int, string> row = index => (string)chromium.ExecuteScript("return document.querySelectorAll(arguments[0])[arguments[1]].textContent.trim()", rows, index);
            Assert.Equal("Sample Read Owner", row(1));
            // Clicks the second cell of the row at index 1 to make it the grid's selection.
            chromium.FindElements(By.CssSelector(rows))[1].FindElements(By.TagName("td"))[1].Click();
            chromium.FindElement(By.Id("SampleFields_BtnDownButton")).Click();
            // Polls at most 50 times with 200 ms between tries, about 10 seconds, until the moved
            // field shows at index 2.
            for (int i = 0; i < 50 && row(2) != "Sample Read Owner"; i++)
                System.Threading.Thread.Sleep(200);
            Assert.Equal("Sample Read Owner", row(2));
        }
    }

    [Fact]
    public void SetValuesStepsThroughTheCriteriaAndViewSelectionShowsTheirSamples()
    {
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("ResultsEntry/QueryConfiguration.aspx");
        browser.Post("__EVENTTARGET", Dialogue + "ctl01$SteppedTreeView", "__EVENTARGUMENT", "sel|0_0");
        string queryUrl = browser.Url, queryHtml = browser.Html;

        // The query's one criterion, the sample status, set to the validation queue (C) instead of pending.
        browser.Get("ResultsEntry/UserControls/SetValues.aspx");
        // "(1)" is the step number of the criterion being set.
        Assert.Contains("Stepped Query (1): Sample Status (SSTA)", browser.Html);
        // ChkAnalysisPending is left out of the post, and an unposted checkbox counts as unticked,
        // so C is the only status chosen.
        browser.Post("ChkValidationqueue", "on", "btnExecute1.x", "2", "btnExecute1.y", "2");
        Assert.Contains("SaveClickOccur('Value selection completed.')", browser.Html);

        // Closing the popup posts the query page back through its hidden view selection button.
        browser.Url = queryUrl;
        browser.Html = queryHtml;
        browser.Post(Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnViewSelection1.x", "1", Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnViewSelection1.y", "1");
        // The status condition is replaced, not added to: C takes the place of I.
        Assert.Contains("SAMPLE.SSTATUS in (&#39;C&#39;)", browser.Html);
        Assert.Contains(">AA00002<", browser.Html);
        Assert.DoesNotContain(">AA00001<", browser.Html);
    }

    [Fact]
    public void SetValuesOffersTheStatusesThatSamplesHaveAndRefusesAnEmptyChoice()
    {
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("ResultsEntry/QueryConfiguration.aspx");
        browser.Post("__EVENTTARGET", Dialogue + "ctl01$SteppedTreeView", "__EVENTARGUMENT", "sel|0_0");

        // The query's own value is ticked; no sample is inactive, so that status cannot be chosen.
        browser.Get("ResultsEntry/UserControls/SetValues.aspx");
        Assert.Contains("<input id=\"ChkAnalysisPending\" type=\"checkbox\" name=\"ChkAnalysisPending\" checked=\"checked\" />", browser.Html);
        // A status no sample has is rendered disabled, so it cannot be ticked.
        Assert.Contains("<input id=\"ChkInactive\" type=\"checkbox\" name=\"ChkInactive\" disabled=\"disabled\" />", browser.Html);

        // No status box is posted, so nothing is chosen; the page answers with an alert and stays
        // on step 1.
        browser.Post("btnExecute1.x", "2", "btnExecute1.y", "2");
        Assert.Contains("alert('Please select minimum one Sample Status (SSTA)')", browser.Html);
        Assert.Contains("Stepped Query (1): Sample Status (SSTA)", browser.Html);
    }

    [Fact]
    public void SetValuesStepsOnToTheValuesThatTheEarlierCriteriaLeave()
    {
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("ResultsEntry/QueryConfiguration.aspx");
        browser.Post("__EVENTTARGET", Dialogue + "ctl01$SteppedTreeView", "__EVENTARGUMENT", "sel|0_0");
        string queryUrl = browser.Url, queryHtml = browser.Html;
        // Adds the location code as a second criterion after the status.
        browser.Get("ResultsEntry/UserControls/Configure.aspx").Post("SampleFields_ConfigGridView_clientState",
            EditCell(browser.Html, "SampleFields_ConfigGridView", 1, "Location Code (LCOD)", 5, "Select", true), "btnOk.x", "3", "btnOk.y", "3");

        // Step 1 (status) leads to step 2, the location codes of the pending samples, all chosen.
        browser.Get("ResultsEntry/UserControls/SetValues.aspx").Post("ChkAnalysisPending", "on", "btnExecute1.x", "2", "btnExecute1.y", "2");
        Assert.Contains("Stepped Query (2): Location Code (LCOD)", browser.Html);
        Assert.Contains("<td><input type=\"checkbox\" /></td><td>LOC1</td>", browser.Html);
        // Posting ChkSelectAll as __EVENTTARGET runs its postback, which ticks every offered value
        // before the execute post.
        browser.Post("__EVENTTARGET", "ChkSelectAll", "ChkSelectAll", "on", "Value", "optSelectValue");
        browser.Post("Value", "optSelectValue", "ChkSelectAll", "on", "btnExecute1.x", "2", "btnExecute1.y", "2");
        Assert.Contains("SaveClickOccur('Value selection completed.')", browser.Html);

        browser.Url = queryUrl;
        browser.Html = queryHtml;
        browser.Post(Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnViewSelection1.x", "1", Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnViewSelection1.y", "1");
        // Step 2 leaves only LOC1, the location of the pending sample.
        Assert.Contains("SAMPLE.LOCCODE in (&#39;LOC1&#39;)", browser.Html);
        Assert.Contains(">AA00001<", browser.Html);
        Assert.DoesNotContain(">AA00002<", browser.Html);
    }

    [Fact]
    public void ViewSelectionFindsAChosenValueInItsOwnLetterCase()
    {
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("ResultsEntry/QueryConfiguration.aspx");
        browser.Post("__EVENTTARGET", Dialogue + "ctl01$SteppedTreeView", "__EVENTARGUMENT", "sel|0_0");
        string queryUrl = browser.Url, queryHtml = browser.Html;
        // Index 6 is the Location Description row, whose label repeats (DSCR) as the grid shows
        // it.
        browser.Get("ResultsEntry/UserControls/Configure.aspx").Post("SampleFields_ConfigGridView_clientState",
            EditCell(browser.Html, "SampleFields_ConfigGridView", 1, "Location Description (DSCR) (DSCR)", 6, "Select", true), "btnOk.x", "3", "btnOk.y", "3");

        // Step 2, the location description of the pending samples, "Laboratory tap water" chosen.
        browser.Get("ResultsEntry/UserControls/SetValues.aspx").Post("ChkAnalysisPending", "on", "btnExecute1.x", "2", "btnExecute1.y", "2");
        browser.Post("__EVENTTARGET", "ChkSelectAll", "ChkSelectAll", "on", "Value", "optSelectValue");
        browser.Post("Value", "optSelectValue", "ChkSelectAll", "on", "btnExecute1.x", "2", "btnExecute1.y", "2");

        browser.Url = queryUrl;
        browser.Html = queryHtml;
        browser.Post(Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnViewSelection1.x", "1", Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnViewSelection1.y", "1");
        // The value is kept in its stored mixed case in the condition, and the sample is still
        // found.
        Assert.Contains("SAMPLE.LOCDESCR in (&#39;Laboratory tap water&#39;)", browser.Html);
        Assert.Contains(">AA00001<", browser.Html);
    }

    /// <summary>
    /// The grid's client state (hidden field of the page) with one cell edited as the browser's grid
    /// posts it: in the entry of the behavior at behaviorIndex (EditingCore), slot 1.
    /// </summary>
    internal static string EditCell(string html, string grid, int behaviorIndex, string key, int index, string column, object value)
    {
        // The serializer yields object arrays for JSON arrays and string-keyed dictionaries for
        // objects, and the casts below rely on that.
        var json = new JavaScriptSerializer();
        // The hidden field's value is captured still HTML-encoded and is decoded before parsing.
        string field = Regex.Match(html, "name=\"" + grid + "_clientState\" value=\"([^\"]*)\"").Groups[1].Value;
        object[] state = (object[])json.DeserializeObject(WebUtility.HtmlDecode(field));
        var row = new Dictionary<string, object> { { "key", new object[] { key } }, { "index", index } };
        ((object[])((object[])state[1])[behaviorIndex])[4] = new Dictionary<string, object> { { "1", new object[] { new object[] { row, column, value } } } };
        // Serialized back without HTML encoding, since it is posted as a form value and not
        // written into markup.
        return json.Serialize(state);
    }
}
