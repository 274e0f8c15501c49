using System;
using System.Linq;
using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;
using Xunit;

/// <summary>
/// Results entry (043) in Chromium, clicked through as a person does: the sample dialogue (047)
/// entered by the sample's number, a stored result typed over in the grid with the reason for the
/// change (004), the grid's menu opening detail entry (009), whose change asks for one too and
/// which takes a comment (045), then Save; the database keeps the result, reason and comment.
/// </summary>
public partial class WebSiteTests
{
    [Fact]
    public void InChromiumResultsAreTypedIntoTheGridAndDetailEntryWithTheirReasonAndSaved()
    {
        RestoringSample("AC00001", () =>
        {
            using (Chromium chromium = Chromium.LogIn("ADMIN", "admin"))
            {
                IWebDriver driver = chromium.Driver;
                Func<string, IWebElement> element = id => driver.FindElement(By.Id("ctl00_ContentPlaceHolder3_" + id));
                // Shown or gone once the page's asynchronous postback, if any, has drawn it again.
                Func<string, bool?> displayed = id => (bool)((IJavaScriptExecutor)driver).ExecuteScript("return Sys.WebForms.PageRequestManager.getInstance().get_isInAsyncPostBack();")
                    ? (bool?)null : driver.FindElements(By.Id("ctl00_ContentPlaceHolder3_" + id)).Any(found => found.Displayed);
                Func<string, bool> shown = id => displayed(id) == true;
                Func<string, bool> gone = id => displayed(id) == false;
                // Clicked once shown (an asynchronous postback may have just drawn it again).
                Action<string> click = id => chromium.WaitFor(() =>
                {
                    try
                    {
                        element(id).Click();
                        return true;
                    }
                    catch (StaleElementReferenceException)
                    {
                        return false;
                    }
                });
                OpenMenuPage(chromium, "Results Entry", "../RESULTSENTRY/RESULTENTRY.ASPX");
                string dialogue = "SampleDialogueForResult1_WebSplitterMain_";
                chromium.WaitFor(() => shown(dialogue + "ctl01_optEnterSampleNo"));
                click(dialogue + "ctl01_optEnterSampleNo");
                chromium.WaitFor(() => element(dialogue + "ctl01_TxtSampleNo").Enabled);
                element(dialogue + "ctl01_TxtSampleNo").SendKeys("AC00001" + Keys.Enter);
                chromium.WaitFor(() => driver.FindElements(By.XPath("//td[normalize-space(.)='AC00001']")).Count > 0);
                click(dialogue + "ctl02_WebSplitterRightPen_ctl01_btnEnterSelection");

                // The seeded results carry no checksum: the list of changed rows is acknowledged first.
                chromium.WaitFor(() => shown("ResultCheckSumWindow_btnOk"));
                click("ResultCheckSumWindow_btnOk");
                Func<string, IWebElement> cell = key => chromium.WaitFor(() => gone("ResultCheckSumWindow_btnOk") && shown("gridSampleRes")
                    ? driver.FindElement(By.XPath("//*[@id='ctl00_ContentPlaceHolder3_gridSampleRes']//tbody/tr[1]/td[count(//*[@id='ctl00_ContentPlaceHolder3_gridSampleRes']//th[@key='" + key + "']/preceding-sibling::th) + 1]")) : null);
                // A stored result typed over in the grid asks for the reason of the change.
                cell("PH").Click();
                driver.SwitchTo().ActiveElement().SendKeys(Keys.Control + "a");
                driver.SwitchTo().ActiveElement().SendKeys("7.3" + Keys.Enter);
                chromium.WaitFor(() => shown("AuditTrailDialogWindow_txtReason"));
                element("AuditTrailDialogWindow_txtReason").Clear(); // the seeded reason chosen first
                element("AuditTrailDialogWindow_txtReason").SendKeys("Instrument recalibrated");
                click("AuditTrailDialogWindow_btnOk");
                chromium.WaitFor(() => cell("PH").Text == "7.3");

                // The grid's menu on the pH (right button): detail entry, whose change asks for a reason too.
                new Actions(driver).ContextClick(cell("PH")).Perform();
                driver.FindElement(By.XPath("//a[normalize-space(.)='Enter or Load Results']")).Click();
                string detail = "DetailResultEntryWindow_";
                chromium.WaitFor(() => shown(detail + "TxtResult"));
                click(detail + "btnAnalComment");
                chromium.WaitFor(() => shown(detail + "AnalysisComments_AnalysisCommentsTextBox"));
                element(detail + "AnalysisComments_AnalysisCommentsTextBox").SendKeys("Meter rinsed");
                click(detail + "AnalysisComments_ButtonStoreComments");
                chromium.WaitFor(() => gone(detail + "AnalysisComments_AnalysisCommentsTextBox"));
                element(detail + "TxtResult").Clear();
                element(detail + "TxtResult").SendKeys("7.4");
                click(detail + "btnSave");
                chromium.WaitFor(() => shown(detail + "AuditTrailResultDialogWindow_txtReason"));
                element(detail + "AuditTrailResultDialogWindow_txtReason").Clear(); // the seeded reason chosen first
                element(detail + "AuditTrailResultDialogWindow_txtReason").SendKeys("Rechecked");
                click(detail + "AuditTrailResultDialogWindow_btnOk");
                chromium.WaitFor(() => cell("PH").Text == "7.4");

                click("btnSave");
                Assert.Equal("Record saved successfully", chromium.AcceptedAlertText());

                // Another sample chosen by its number (the option chosen again empties the list) and entered:
                // the grid has the template's PH and COND and that sample's own tests, not AC00001's PHX2.
                click("LblSelection");
                click(dialogue + "ctl01_optSampleByQuery");
                chromium.WaitFor(() => !element(dialogue + "ctl01_TxtSampleNo").Enabled);
                click(dialogue + "ctl01_optEnterSampleNo");
                chromium.WaitFor(() => element(dialogue + "ctl01_TxtSampleNo").Enabled);
                element(dialogue + "ctl01_TxtSampleNo").SendKeys("AN00001" + Keys.Enter);
                chromium.WaitFor(() => driver.FindElements(By.XPath("//td[normalize-space(.)='AN00001']")).Count > 0);
                // A second sample added and unticked again: only the ticked one is entered.
                element(dialogue + "ctl01_TxtSampleNo").SendKeys("AA00001" + Keys.Enter);
                chromium.WaitFor(() => driver.FindElements(By.XPath("//td[normalize-space(.)='AA00001']")).Count > 0);
                driver.FindElement(By.XPath("//tr[td[normalize-space(.)='AA00001']]//input[@type='checkbox']")).Click();
                click(dialogue + "ctl02_WebSplitterRightPen_ctl01_btnEnterSelection");
                chromium.WaitFor(() => cell("UserInfo").Text == "AN00001");
                Assert.Single(element("gridSampleRes").FindElements(By.XPath(".//tbody/tr")));
                Assert.Equal(new[] { "UserInfo", "AnlCode", "PH", "COND", "!NOTE", "$METALS" },
                    element("gridSampleRes").FindElements(By.TagName("th")).Select(heading => heading.Text));
                Assert.Equal("-Pending-", cell("!NOTE").Text);
                Assert.Empty(chromium.ScriptErrors());
            }
            Assert.Equal("7.4", LimsScalar("SELECT RESULT FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AC00001", "PH"));
            Assert.Equal("Rechecked", LimsScalar("SELECT REASON FROM AUDITTRAIL WHERE OBJECTID = ? AND NEWVALUETEXT = ?", "AC00001|PH", "7.4"));
            Assert.Equal("Meter rinsed", LimsScalar("SELECT COMMENTTEXT FROM LABOBJCOMMENTS WHERE OBJID = ? AND OBJTYPE = ?", "AC00001_|_PH", "SAMP_ANALYSIS"));
        });
    }
}
