using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;
using Xunit;

/// <summary>
/// Sample login (050) and multi sample login (039, with its test and comment popups 035 and 038) in
/// Chromium: the clicks that need the pages' scripts.
/// </summary>
public partial class WebSiteTests
{
    /// <summary>
    /// Does what starts an asynchronous postback of the page (or frame) the driver is in and waits
    /// until it has come back.
    /// </summary>
    private static void AwaitPostBack(Chromium chromium, Action action)
    {
        IJavaScriptExecutor script = (IJavaScriptExecutor)chromium.Driver;
        script.ExecuteScript("window.postBackEnded = false; Sys.WebForms.PageRequestManager.getInstance().add_endRequest(function () { window.postBackEnded = true; });");
        action();
        chromium.WaitFor(() => (bool)script.ExecuteScript("return window.postBackEnded;"));
    }

    /// <summary>
    /// Chooses a template in the page's list, a click on the list, then on the entry, unless the page
    /// opened with it (the template last used).
    /// </summary>
    private static void ChooseTemplate(Chromium chromium, string template)
    {
        if (chromium.Driver.FindElement(By.CssSelector("#" + ContentId + "TemplateDropDown option:checked")).Text == template)
            return;
        AwaitPostBack(chromium, () =>
        {
            chromium.Driver.FindElement(By.Id(ContentId + "TemplateDropDown")).Click();
            chromium.Driver.FindElement(By.CssSelector("#" + ContentId + "TemplateDropDown option[value='" + template + "']")).Click();
        });
    }

    /// <summary>Ticks the test's box in the tests available and moves it to the tests chosen.</summary>
    private static void AddTest(Chromium chromium, string grids, string moveButton, string test)
    {
        string box = "//div[@id='" + grids + "AvailTestGridView']//td[text()='" + test + "']/preceding-sibling::td/input";
        AwaitPostBack(chromium, () => chromium.Driver.FindElement(By.XPath(box)).Click());
        Assert.True(chromium.Driver.FindElement(By.XPath(box)).Selected);
        AwaitPostBack(chromium, () => chromium.Driver.FindElement(By.Id(moveButton)).Click());
        Assert.Single(chromium.Driver.FindElements(By.XPath("//div[@id='" + grids + "SelectTestGridView']//td[text()='" + test + "']")));
    }

    [Fact]
    public void InChromiumSamplesAreLoggedWithThePickedLocationTheTickedTestTheChosenDateAndTheirComments()
    {
        using (Chromium chromium = Chromium.LogIn("ADMIN", "admin"))
        {
            IWebDriver driver = chromium.Driver;
            driver.FindElement(By.Id("LoginLMMainLinkName")).Click();
            driver.FindElement(By.CssSelector("a[href='../SAMPLELOGIN/SAMPLELOGIN.ASPX']")).Click();
            ChooseTemplate(chromium, "STANDARD");

            // The location list the page method fills as the code is typed. Headless Chromium draws
            // no list: picking an entry puts it whole into the box and raises input, as done here.
            driver.FindElement(By.Id(ContentId + "LocCodeTextBox")).SendKeys("LOC");
            string entry = chromium.WaitFor(() => driver.FindElements(By.CssSelector("#" + ContentId + "AutoCompleteEx_list option")).Select(option => option.GetAttribute("value")).FirstOrDefault());
            Assert.Equal("LOC1 | Laboratory tap water", entry);
            AwaitPostBack(chromium, () => ((IJavaScriptExecutor)driver).ExecuteScript("arguments[0].value = arguments[1]; arguments[0].dispatchEvent(new Event('input'));",
                driver.FindElement(By.Id(ContentId + "LocCodeTextBox")), entry));
            Assert.Equal("LOC1", driver.FindElement(By.Id(ContentId + "LocCodeTextBox")).GetAttribute("value"));

            // The date is chosen with the calendar button of its box, which is not typed into.
            driver.FindElement(By.Id(ContentId + "DynamicUI_SAMPLE@COLDATEButton")).Click();
            driver.SwitchTo().Alert().SendKeys("01/02/2025 09:30");
            driver.SwitchTo().Alert().Accept();
            driver.FindElement(By.Id("TestDiv")).Click();
            AddTest(chromium, ContentId, ContentId + "AddButton1", "PHX2");
            driver.FindElement(By.Id("CommentDiv")).Click();
            driver.FindElement(By.Id(ContentId + "CommentTextBox")).SendKeys("Sampled after flushing");
            driver.FindElement(By.Id(ContentId + "LogInButton1")).Click();
            string message = chromium.AcceptedAlertText();
            string sampleNumber = Regex.Match(message, @"Sample No : (\w+)").Groups[1].Value;

            Database database = Lims.Connect();
            DbCommand sample = database.GetSqlStringCommand("SELECT LOCCODE, COLDATE FROM SAMPLE WHERE SAMPNO = ?");
            database.AddInParameter(sample, "SAMPNO", DbType.String, sampleNumber);
            DataRow row = database.ExecuteDataSet(sample).Tables[0].Rows[0];
            Assert.Equal("LOC1", row["LOCCODE"]);
            Assert.Equal(new DateTime(2025, 1, 2, 9, 30, 0), row["COLDATE"]);
            DbCommand analyses = database.GetSqlStringCommand("SELECT ACODE FROM ANALYSIS WHERE SAMPNO = ? ORDER BY ACODE");
            database.AddInParameter(analyses, "SAMPNO", DbType.String, sampleNumber);
            Assert.Equal(new object[] { "COND", "PH", "PHX2" }, database.ExecuteDataSet(analyses).Tables[0].Rows.Cast<DataRow>().Select(r => r[0]).ToArray());
            DbCommand comment = database.GetSqlStringCommand("SELECT COMMENTTEXT FROM LABOBJCOMMENTS WHERE OBJTYPE = 'SAMPLE' AND OBJID = ?");
            database.AddInParameter(comment, "OBJID", DbType.String, sampleNumber);
            Assert.Equal("Sampled after flushing", database.ExecuteScalar(comment));
            Assert.Empty(chromium.ScriptErrors());

            // Multi sample login: a row for each location entered.
            driver.FindElement(By.CssSelector("a[href='../SAMPLELOGIN/MULTISAMPLELOGIN.ASPX']")).Click();
            ChooseTemplate(chromium, "STANDARD");
            Func<int, int, IWebElement> cell = (gridRow, column) => driver.FindElement(By.XPath("//div[@id='" + ContentId + "MultiSampleGrid']//tr[@adr='" + gridRow + "']/td[" + column + "]"));
            for (int rows = 1; rows <= 3; rows++)
            {
                AwaitPostBack(chromium, () => driver.FindElement(By.Id(ContentId + "LocCodeTextBox")).SendKeys("LOC1" + Keys.Enter));
                Assert.Equal("LOC1", cell(rows - 1, 1).Text);
            }
            // The first row's Analysis cell opens its tests (035): PHX2 added to the location's.
            cell(0, 2).Click();
            driver.SwitchTo().Frame(driver.FindElement(By.CssSelector(".ui-dialog iframe")));
            chromium.WaitFor(() => driver.FindElements(By.Id("btnOk")).Count == 1);
            AddTest(chromium, "", "AddButton", "PHX2");
            Assert.Empty(chromium.ScriptErrors());
            driver.FindElement(By.Id("btnOk")).Click();
            driver.SwitchTo().DefaultContent();
            // Closing it posts the page back: the cell lists the row's tests.
            chromium.WaitFor(() => driver.FindElements(By.ClassName("ui-dialog")).Count == 0);
            chromium.WaitFor(() => (string)((IJavaScriptExecutor)driver).ExecuteScript("var c = document.querySelector('#" + ContentId + "MultiSampleGrid tr[adr=\"0\"] td:nth-child(2)'); return c ? c.title : null;") == "PH, COND, PHX2");
            // Its Comment cell opens its comment (038).
            cell(0, 3).Click();
            driver.SwitchTo().Frame(driver.FindElement(By.CssSelector(".ui-dialog iframe")));
            chromium.WaitFor(() => driver.FindElements(By.Id("SampleCommentsTextBox")).Count == 1);
            driver.FindElement(By.Id("SampleCommentsTextBox")).SendKeys("Taken at the north tap");
            driver.FindElement(By.Id("btnClose")).Click();
            driver.SwitchTo().DefaultContent();
            chromium.WaitFor(() => driver.FindElements(By.ClassName("ui-dialog")).Count == 0);
            // The last row goes through the grid's menu.
            new Actions(driver).ContextClick(cell(2, 1)).Perform();
            AwaitPostBack(chromium, () => driver.FindElement(By.XPath("//div[@id='" + ContentId + "MultiSampleContextMenu']//a[text()='Delete']")).Click());
            Assert.Equal("", cell(2, 1).Text);

            driver.FindElement(By.Id(ContentId + "LogInButton")).Click();
            message = chromium.AcceptedAlertText();
            string[] samples = Regex.Matches(message, @"\n(\w+) LOC1 ").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            Assert.StartsWith("Samples logged successfully: 2", message);
            // The first row's sample has the test added and the comment, the other the location's two tests.
            DbCommand tests = database.GetSqlStringCommand("SELECT ANALYSIS.SAMPNO, COUNT(*), MAX(COMMENTTEXT) FROM ANALYSIS LEFT JOIN LABOBJCOMMENTS ON OBJTYPE = 'SAMPLE' "
                + "AND OBJID = ANALYSIS.SAMPNO WHERE ANALYSIS.SAMPNO IN (?, ?) GROUP BY ANALYSIS.SAMPNO ORDER BY COUNT(*) DESC");
            database.AddInParameter(tests, "FIRST", DbType.String, samples[0]);
            database.AddInParameter(tests, "SECOND", DbType.String, samples[1]);
            DataRow[] logged = database.ExecuteDataSet(tests).Tables[0].Rows.Cast<DataRow>().ToArray();
            Assert.Equal(new object[] { 3, "Taken at the north tap", 2, DBNull.Value },
                new object[] { Convert.ToInt32(logged[0][1]), logged[0][2], Convert.ToInt32(logged[1][1]), logged[1][2] });
            Assert.Empty(chromium.ScriptErrors());
        }
    }
}
