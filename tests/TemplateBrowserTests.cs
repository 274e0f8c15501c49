/*
 * Signs in to the site in Chromium as ADMIN, then takes the login template editor and the result
 * template page through add, modify and delete by clicking links, grid check boxes and buttons.
 * After each save it reads the template's DATASTORE row and checks the stored markup, and after
 * each delete it checks that the row is gone. A click that posts back is followed by a wait for
 * the asynchronous postback to end, and each outcome is read from the alert the page raises. The
 * finally block deletes both rows, so a run that fails part way leaves no template behind.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using OpenQA.Selenium;
using Xunit;

/// <summary>
/// The template pages in Chromium: the login template editor (016 with 019) and the result
/// template page (018), from Home as a person clicks them.
/// </summary>
public partial class WebSiteTests
{
    [Fact]
    public void InChromiumLoginAndResultTemplatesAreAddedModifiedAndDeletedByTickingTheirGrids()
    {
        Database database = Lims.Connect();
        // Both queries key on the template names typed in below, CHECKED and QCTEST, so they read
        // only this test's rows.
        const string LoginTemplates = "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WSLTEST' AND KEY2 = 'USERFLDS' AND KEY3 = 'CHECKED'";
        const string ResultTemplates = "SELECT DATA FROM DATASTORE WHERE KEY1 = 'RESULT_TEMPLATE' AND KEY3 = 'QCTEST'";
        try
        {
            using (Chromium chromium = Chromium.LogIn("ADMIN", "admin"))
            {
                IWebDriver driver = chromium.Driver;
                // Waits for the asynchronous postback a click started.
                Action settle = () => chromium.WaitFor(() => (bool)((IJavaScriptExecutor)driver).ExecuteScript("return !Sys.WebForms.PageRequestManager.getInstance().get_isInAsyncPostBack();"));
                // Finds the row whose cell text equals the row name, counts the th cells before
                // the header whose key attribute is the column to get a one-based position, and
                // clicks the input in that cell; a Select header with two th before it gives
                // td[3].
                Action<string, string, string> tick = (grid, row, column) => driver.FindElement(By.XPath("//*[@id='" + grid + "']//tr[td[normalize-space()='" + row
                    + "']]/td[count(//*[@id='" + grid + "']//th[@key='" + column + "']/preceding-sibling::th)+1]//input")).Click();
                // The as cast gives null both for no row and for a DBNull value, which the
                // Assert.Null checks after each delete rely on.
                Func<string, string> data = sql => database.ExecuteScalar(CommandType.Text, sql) as string;

                driver.FindElement(By.Id("LoginLMMainLinkName")).Click();
                driver.FindElement(By.CssSelector("a[href='../SAMPLELOGIN/GENERATELOGINTEMPLATE.ASPX']")).Click();
                // The editor's controls sit inside LoginTemplate in ContentPlaceHolder3, so their
                // client ids all start with this prefix.
                const string Editor = "ctl00_ContentPlaceHolder3_LoginTemplate_";
                // A field's Select box hands the field to the server (btnSelect); its Mandatory box is an edit of the grid.
                tick(Editor + "TemplateGrid", "SAMPCOL", "Select");
                settle();
                tick(Editor + "TemplateGrid", "SAMPCOL", "IsMandatory");
                driver.FindElement(By.Id(Editor + "TemplateTextbox")).SendKeys("CHECKED");
                driver.FindElement(By.Id(Editor + "AddButton")).Click();
                Assert.Equal("Template saved successfully", chromium.AcceptedAlertText());
                settle();
                // The row is read only after settle, so the save's postback has finished;
                // Mandatory is true because of the IsMandatory tick above.
                Assert.Contains("FieldName=\"SAMPCOL\" Alias=\"\" PickList=\"\" ReadOnly=\"false\" Mandatory=\"true\"", data(LoginTemplates));

                driver.FindElement(By.Id(Editor + "ModifyButton")).Click();
                settle();
                // The option is picked by its text, so it must match the name saved with
                // AddButton.
                driver.FindElement(By.XPath("//select[@id='" + Editor + "TemplateDropDown']/option[.='CHECKED']")).Click();
                settle();
                // The template's fields come first in the grid, ticked (the grid reads its rows when it renders).
                IWebElement first = driver.FindElement(By.CssSelector("#" + Editor + "TemplateGrid tbody tr"));
                Assert.Contains("SAMPCOL", first.Text);
                Assert.True(first.FindElement(By.TagName("input")).Selected);
                // Ticking COLDATE adds a second field, and the check after the update shows that
                // SAMPCOL's Mandatory flag survived it.
                tick(Editor + "TemplateGrid", "COLDATE", "Select");
                settle();
                driver.FindElement(By.Id(Editor + "UpdateButton")).Click();
                Assert.Equal("Template updated successfully", chromium.AcceptedAlertText());
                settle();
                Assert.Contains("FieldName=\"COLDATE\"", data(LoginTemplates));
                Assert.Contains("Mandatory=\"true\"", data(LoginTemplates));
                driver.FindElement(By.Id(Editor + "DeleteButton")).Click();
                // Delete raises two alerts in turn, the confirmation and then the result, and each
                // must be handled before the next appears.
                Assert.Equal("Do you want to delete a Sample login template \"CHECKED\" ?", chromium.AcceptedAlertText());
                Assert.Equal("Template deleted successfully", chromium.AcceptedAlertText());
                settle();
                Assert.Null(data(LoginTemplates));
                Assert.Empty(chromium.ScriptErrors());

                driver.FindElement(By.Id("Results EntryLMMainLinkName")).Click();
                driver.FindElement(By.CssSelector("a[href='../RESULTSENTRY/GENERATERESULTTEMPLATE.ASPX']")).Click();
                // Unlike the editor, this page's controls sit directly in ContentPlaceHolder3.
                const string Page = "ctl00_ContentPlaceHolder3_";
                // The Samples tab names SAMPLE's columns whole (DISABLED, not ABLED).
                Assert.NotEmpty(driver.FindElements(By.XPath("//*[@id='" + Page + "SampleGridView']//td[normalize-space()='DISABLED']")));
                driver.FindElement(By.Id("TestDiv")).Click();
                tick(Page + "ACodeGridView", "PH", "Select");
                driver.FindElement(By.Id(Page + "TemplateNameTextbox")).SendKeys("QCTEST");
                driver.FindElement(By.Id(Page + "AddButton")).Click();
                Assert.Equal("Record saved successfully", chromium.AcceptedAlertText());
                settle();
                // Only PH was ticked, so the stored template has PH with TestNumb 1 and no COND
                // entry; COND appears only after Select All.
                Assert.Contains("<TemplateTest TestCode=\"PH\" TestNumb=\"1\" />", data(ResultTemplates));
                Assert.DoesNotContain("COND", data(ResultTemplates));

                driver.FindElement(By.Id(Page + "ModifyButton")).Click();
                settle();
                driver.FindElement(By.XPath("//select[@id='" + Page + "TemplateNameDropDownList']/option[.='QCTEST']")).Click();
                settle();
                // Select All posts back from a panel inside the page's panel: every analysis comes back ticked.
                driver.FindElement(By.Id("TestDiv")).Click();
                IJavaScriptExecutor script = (IJavaScriptExecutor)driver;
                // Checking only isInAsyncPostBack could pass before the Select All postback even
                // starts. This handler sets a flag when a request ends, and it is registered
                // before the click, so the wait at 154 returns only after a postback has finished.
                script.ExecuteScript("Sys.WebForms.PageRequestManager.getInstance().add_endRequest(function () { window.selectedAll = true; });");
                driver.FindElement(By.Id(Page + "ACodeChkSelectAll")).Click();
                chromium.WaitFor(() => (bool)script.ExecuteScript("return window.selectedAll === true;"));
                // Every check box in the grid body must be checked after Select All.
                Assert.Empty(driver.FindElements(By.CssSelector("#" + Page + "ACodeGridView tbody input:not(:checked)")));
                driver.FindElement(By.Id(Page + "UpdateButton")).Click();
                Assert.Equal("Record updated successfully", chromium.AcceptedAlertText());
                settle();
                Assert.Contains("<TemplateTest TestCode=\"COND\"", data(ResultTemplates));
                driver.FindElement(By.Id(Page + "DeleteButton")).Click();
                Assert.Equal("Do you want to delete a Result entry template \"QCTEST\" ?", chromium.AcceptedAlertText());
                Assert.Equal("Template deleted successfully", chromium.AcceptedAlertText());
                settle();
                Assert.Null(data(ResultTemplates));
                Assert.Empty(chromium.ScriptErrors());
            }
        }
        finally
        {
            // These use the same criteria as the two queries and run even when a browser step
            // throws.
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM DATASTORE WHERE KEY1 = 'WSLTEST' AND KEY2 = 'USERFLDS' AND KEY3 = 'CHECKED'");
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM DATASTORE WHERE KEY1 = 'RESULT_TEMPLATE' AND KEY3 = 'QCTEST'");
        }
    }
}
