using System.Data;
using System.Linq;
using System.Data.Common;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;
using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;
using Xunit;

/// <summary>
/// The web explorer in Chromium, clicked as a person does: the pages' own client functions (025's and
/// 026's grid handlers, 024's check boxes) and what they hand the server.
/// </summary>
public partial class WebSiteTests
{
    [Fact]
    public void InChromiumTheExplorerShowsTheChosenSamplesResultsAndPopupsReportsThemTakesTheDatesSavesAColumnTemplateAndTheSampleViewReports()
    {
        var database = new GenericDatabase("Provider=MSDAORA;Data Source=LIMS;User ID=LIMS;Password=LIMS", OleDbFactory.Instance);
        DataRow seeded = database.ExecuteDataSet(CommandType.Text, "SELECT URVALUE, URDATA FROM URESOURCE WHERE UNUMBER = 1 AND URTYPE = 'WBEXPTMP'").Tables[0].Rows[0];
        // The pending sample AE00002 is listed too (LWEXP_INTERNAL), so that two samples can be chosen.
        database.ExecuteNonQuery(CommandType.Text, "INSERT INTO URESOURCE (UNUMBER, URTYPE, URVALUE, HSEC) VALUES (1, 'PRIV', 'LWEXP_INTERNAL', 0)");
        try
        {
            using (Chromium chromium = Chromium.LogIn("ADMIN", "admin"))
            {
                IWebDriver driver = chromium.Driver;
                driver.FindElement(By.Id("ExplorerLMMainLinkName")).Click();
                driver.FindElement(By.CssSelector("a[href='../WEBEXPLORER/LWEXPMAIN.ASPX']")).Click();
                driver.FindElement(By.LinkText("LOC1")).Click();

                // A sample clicked: its results are listed (HiddenSampNo, through the page's asynchronous postback).
                chromium.WaitFor(() => driver.FindElements(By.XPath("//td[text()='AE00001']")).Count > 0);
                // Its comment has an icon; AE00002, with neither comment nor object, shows no comment or object icon.
                Assert.NotEmpty(driver.FindElements(By.XPath("//tr[td[text()='AE00001']]//img[contains(@id, 'imgComment')]")));
                Assert.Empty(driver.FindElements(By.XPath("//tr[td[text()='AE00002']]//img[contains(@id, 'imgComment') or contains(@id, 'imgObjects')]")));
                driver.FindElement(By.XPath("//td[text()='AE00001']")).Click();
                chromium.WaitFor(() => driver.FindElements(By.XPath("//td[text()='pH']/following-sibling::td[text()='7.4']")).Count > 0);

                // The comment icon of the pH result opens the analysis' comment, the objects icon of the
                // conductivity its objects; the history icon of a narrative analysis, its text.
                driver.FindElement(By.CssSelector("img[id$='imgResComment']")).Click();
                Assert.Contains("Measured at 20 C", PopupText(chromium, "Comments for Analysis : PH"));
                driver.FindElement(By.CssSelector("img[id$='imgResObjects']")).Click();
                Assert.Contains("PROBE.TXT", PopupText(chromium, "Objects"));
                driver.FindElement(By.XPath("//td[text()='!NOTE']/preceding-sibling::td[1]/img")).Click();
                Assert.Contains("Clear, colourless, no odour", PopupText(chromium, "Result for Sample : AE00001 Analysis: !NOTE"));

                // A second sample chosen with Ctrl: the report shows both.
                new Actions(driver).KeyDown(Keys.Control).Click(driver.FindElement(By.XPath("//td[text()='AE00002']"))).KeyUp(Keys.Control).Perform();
                driver.FindElement(By.Id("ctl00_ContentPlaceHolder3_btnReport")).Click();
                string report = PopupText(chromium, "Report Viewer");
                Assert.Contains("AE00001", report);
                Assert.Contains("AE00002", report);

                // Dates chosen with the calendar buttons reach the server: January 2020 has no samples.
                foreach (string date in new[] { "FromDate", "ToDate" })
                {
                    driver.FindElement(By.Id("ctl00_ContentPlaceHolder3_ImageButton" + date)).Click();
                    driver.SwitchTo().Alert().SendKeys(date == "FromDate" ? "01/01/2020" : "01/31/2020");
                    driver.SwitchTo().Alert().Accept();
                }
                driver.FindElement(By.Id("ctl00_ContentPlaceHolder3_RefreshButton1")).Click();
                chromium.WaitFor(() => driver.FindElements(By.LinkText("LOC1")).Count == 0);
                Assert.Equal("01/31/2020", driver.FindElement(By.Id("ctl00_ContentPlaceHolder3_ToDateTextBox")).GetAttribute("value"));
                Assert.Empty(chromium.ScriptErrors());

                // Column configuration: Select All ticks every field and, unticked, clears them; the
                // location code ticked alone is saved under the name given in the save-as dialog.
                driver.FindElement(By.CssSelector("a[href='../WEBEXPLORER/LWEXPCONFIG.ASPX']")).Click();
                driver.FindElement(By.Id("ctl00_ContentPlaceHolder3_ChkHead")).Click();
                chromium.WaitFor(() => driver.FindElements(By.CssSelector("#ctl00_ContentPlaceHolder3_ConfigGridView input[type=checkbox]:not(:checked)")).Count == 0);
                driver.FindElement(By.Id("ctl00_ContentPlaceHolder3_ChkHead")).Click();
                chromium.WaitFor(() => driver.FindElements(By.CssSelector("#ctl00_ContentPlaceHolder3_ConfigGridView input[type=checkbox]:checked")).Count == 0);
                driver.FindElement(By.XPath("//td[text()='Location Code']/preceding-sibling::td/input")).Click();
                driver.FindElement(By.Id("ctl00_ContentPlaceHolder3_OKButton1")).Click();
                chromium.WaitFor(() => driver.FindElement(By.Id("ctl00_ContentPlaceHolder3_SaveAsDialog_TxtTemplateName")).Displayed);
                driver.FindElement(By.Id("ctl00_ContentPlaceHolder3_SaveAsDialog_TxtTemplateName")).SendKeys("Browsed");
                driver.FindElement(By.Id("ctl00_ContentPlaceHolder3_SaveAsDialog_OKButton")).Click();
                Assert.Equal("Configuration applied to current user successfully", chromium.AcceptedAlertText());
                string template = (string)database.ExecuteScalar(CommandType.Text,
                    "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WEBEXP_CONFIG_TEMPLATE' AND KEY2 = 'WEBEXPLORER' AND KEY3 = 'BROWSED'");
                Assert.Contains("<USERFIELDS>\n    <USERFIELD>SAMPLE.LOCCODE</USERFIELD>\n  </USERFIELDS>", template.Replace("\r", ""));
                Assert.Equal("BROWSED", database.ExecuteScalar(CommandType.Text, "SELECT URVALUE FROM URESOURCE WHERE UNUMBER = 1 AND URTYPE = 'WBEXPTMP'"));
                Assert.Empty(chromium.ScriptErrors());
            }

            // Where the web menu hides results, the explorer is the sample view (026): a sample chosen is reported.
            database.ExecuteNonQuery(CommandType.Text, "UPDATE DATASTORE SET DATA = REPLACE(DATA, 'HideResult=\"false\"', 'HideResult=\"true\"') WHERE KEY1 = 'CONFIG' AND KEY2 = 'WEBMENU'");
            using (Chromium chromium = Chromium.LogIn("ADMIN", "admin"))
            {
                IWebDriver driver = chromium.Driver;
                driver.FindElement(By.Id("ExplorerLMMainLinkName")).Click();
                driver.FindElement(By.CssSelector("a[href='../WEBEXPLORER/LWEXPMAIN.ASPX']")).Click();
                Assert.EndsWith("/WebExplorer/LWExpMainSampleView.aspx", driver.Url);
                driver.FindElement(By.LinkText("LOC1")).Click();
                chromium.WaitFor(() => driver.FindElements(By.XPath("//td[text()='AE00002']")).Count > 0);
                driver.FindElement(By.XPath("//td[text()='AE00002']")).Click();
                driver.FindElement(By.Id("ctl00_ContentPlaceHolder3_btnReport")).Click();
                string report = PopupText(chromium, "Report Viewer");
                Assert.Contains("AE00002", report);
                Assert.DoesNotContain("AE00001", report);
                Assert.Empty(chromium.ScriptErrors());
            }
        }
        finally
        {
            database.ExecuteNonQuery(CommandType.Text, "UPDATE DATASTORE SET DATA = REPLACE(DATA, 'HideResult=\"true\"', 'HideResult=\"false\"') WHERE KEY1 = 'CONFIG' AND KEY2 = 'WEBMENU'");
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM URESOURCE WHERE UNUMBER = 1 AND URTYPE = 'PRIV' AND URVALUE = 'LWEXP_INTERNAL'");
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM DATASTORE WHERE KEY1 = 'WEBEXP_CONFIG_TEMPLATE' AND KEY3 = 'BROWSED'");
            DbCommand command = database.GetSqlStringCommand("UPDATE URESOURCE SET URVALUE = ?, URDATA = ? WHERE UNUMBER = 1 AND URTYPE = 'WBEXPTMP'");
            database.AddInParameter(command, "URVALUE", DbType.String, seeded["URVALUE"]);
            database.AddInParameter(command, "URDATA", DbType.String, seeded["URDATA"]);
            database.ExecuteNonQuery(command);
        }
    }

    /// <summary>The text of the popup page that opened in a dialog, once the dialog has the page's title; the dialog is closed.</summary>
    private static string PopupText(Chromium chromium, string title)
    {
        IWebDriver driver = chromium.Driver;
        IWebElement popup = chromium.WaitFor(() => driver.FindElements(By.ClassName("ui-dialog")).Count > 0 ? driver.FindElement(By.ClassName("ui-dialog")) : null);
        IWebElement frame = popup.FindElement(By.TagName("iframe"));
        chromium.WaitFor(() => popup.FindElement(By.ClassName("ui-dialog-title")).Text.Contains(title));
        driver.SwitchTo().Frame(frame);
        string text = chromium.WaitFor(() =>
        {
            string shown = driver.FindElement(By.TagName("body")).Text + string.Join(" ", driver.FindElements(By.TagName("textarea")).Select(area => area.GetAttribute("value")));
            return shown.Trim().Length > 0 ? shown : null;
        });
        Assert.Empty(chromium.ScriptErrors());
        driver.SwitchTo().DefaultContent();
        popup.FindElement(By.ClassName("ui-dialog-titlebar-close")).Click();
        chromium.WaitFor(() => driver.FindElements(By.ClassName("ui-dialog")).Count == 0);
        return text;
    }
}
