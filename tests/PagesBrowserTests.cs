/*
 * Helpers and Chromium tests for the web pages. The helpers open side-menu pages, wait for
 * elements by ID, read SYSMGR values and flip WEBMENU flags in DATASTORE. The tests save the mail
 * server settings, send a mail and a Contact Us message, change ADMIN's password and log out, and
 * view, refresh and export a report. Any database change a test makes is undone in its finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using OpenQA.Selenium;
using Xunit;

/// <summary>
/// The e-mail pages, the change of password and the reports in Chromium, from Home through the side menu
/// as a person clicks them: the validators' client side (stubs/System.Web's ValidatorModule), the pages'
/// popups and the mails received (hosts/MailReceiver).
/// </summary>
public partial class WebSiteTests
{
    /// <summary>
    /// ASP.NET gives the content controls of the master page this prefix, so the tests join it to
    /// each server ID.
    /// </summary>
    private const string ContentId = "ctl00_ContentPlaceHolder3_";

    /// <summary>Opens a page of the side menu: its section first, when the section is closed.</summary>
    private static void OpenMenuPage(Chromium chromium, string section, string link)
    {
        // The link is found even while it is hidden; Displayed tells whether its section is open.
        // The header is clicked only when it is closed, so an open section is left as it is.
        IWebElement page = chromium.Driver.FindElement(By.CssSelector("a[href='" + link + "']"));
        if (!page.Displayed)
        {
            chromium.Driver.FindElement(By.Id(section + "LMMainLinkName")).Click();
        }
        page.Click();
    }

    private static IWebElement WaitForElement(Chromium chromium, string id)
    {
        // FindElements returns an empty list where FindElement would throw, so the lambda gives
        // null until the element exists.
        return chromium.WaitFor(() => chromium.Driver.FindElements(By.Id(id)).Count > 0 ? chromium.Driver.FindElement(By.Id(id)) : null);
    }

    private static object SysMgrValue(string option)
    {
        Database database = Lims.Connect();
        // OLE DB binds ? placeholders by position, so the parameter name is only a label.
        var command = database.GetSqlStringCommand("SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT = ?");
        database.AddInParameter(command, "SYSMGROPT", DbType.String, option);
        return database.ExecuteScalar(command);
    }

    private static void SetWebMenuFlag(string flag, string value)
    {
        Database database = Lims.Connect();
        var command = database.GetSqlStringCommand("UPDATE DATASTORE SET DATA = REPLACE(DATA, ?, ?) WHERE KEY1 = 'CONFIG' AND KEY2 = 'WEBMENU'");
        // The old text is the opposite value. For example, ("HideReportCreation", "true") replaces
        // HideReportCreation="false" with HideReportCreation="true"; data that already holds the
        // new value is left unchanged.
        database.AddInParameter(command, "OLD", DbType.String, flag + "=\"" + (value == "true" ? "false" : "true") + "\"");
        database.AddInParameter(command, "NEW", DbType.String, flag + "=\"" + value + "\"");
        database.ExecuteNonQuery(command);
    }

    [Fact]
    public void InChromiumTheServerSettingsAreSavedAMailGoesWithItsAttachmentAndContactUsReachesTheAdministrator()
    {
        // GUIDs make the subject and the question unique, so ReceivedMail can pick this run's
        // messages among earlier ones.
        string subject = "Results " + Guid.NewGuid().ToString("N");
        string question = "Question " + Guid.NewGuid().ToString("N");
        string attachment = Path.Combine(Path.GetTempPath(), "results.txt");
        File.WriteAllText(attachment, "pH 7.2");
        // With report creation hidden, the explorer shows Contact Us (the flags are read at sign-on).
        SetWebMenuFlag("HideReportCreation", "true");
        // The try starts right after the flag is changed, so finally always resets it.
        try
        {
            using (Chromium chromium = Chromium.LogIn("ADMIN", "admin"))
            {
                IWebDriver driver = chromium.Driver;
                OpenMenuPage(chromium, "Email Config", "../EMAILCONNECTOR/EMAILSERVERCONFIGURATION.ASPX");
                // Reset comes first, so the OK click that follows meets empty fields.
                WaitForElement(chromium, ContentId + "ResetButton").Click();
                // Nothing typed: the validators tell so and nothing is posted.
                WaitForElement(chromium, ContentId + "OKButton").Click();
                // The validator's message is shown on the client, without a post.
                Assert.True(driver.FindElement(By.Id(ContentId + "RFServerNameValidator")).Displayed);

                // The seeded settings (db/seed.sql) typed back, with a password: the page asks for one.
                driver.FindElement(By.Id(ContentId + "ServerNameTextBox")).SendKeys("127.0.0.1");
                driver.FindElement(By.Id(ContentId + "SenderAddressTextBox")).SendKeys("lims@lab.localhost");
                driver.FindElement(By.Id(ContentId + "SenderPasswordTextBox")).SendKeys("secret");
                driver.FindElement(By.Id(ContentId + "ServerPortText")).SendKeys("2525");
                driver.FindElement(By.Id(ContentId + "OKButton")).Click();
                Assert.Equal("Server Configuration saved", chromium.AcceptedAlertText());
                // The sender address typed on the page has reached SYSMGR.
                Assert.Equal("lims@lab.localhost", SysMgrValue("EMAIL_SENDER_ADDR"));
                Assert.Empty(chromium.ScriptErrors());

                OpenMenuPage(chromium, "Email Config", "../EMAILCONNECTOR/SENDEMAIL.ASPX");
                // SendKeys on a file input sets the file path; once added, the attachment is
                // listed as an option.
                WaitForElement(chromium, ContentId + "FileUpload1").SendKeys(attachment);
                driver.FindElement(By.Id(ContentId + "AddAttachButton")).Click();
                chromium.WaitFor(() => driver.FindElements(By.XPath("//option[.='results.txt']")).Count > 0);
                driver.FindElement(By.Id(ContentId + "ToTextBox")).SendKeys("chemist@lab.localhost");
                driver.FindElement(By.Id(ContentId + "SubjectTextBox")).SendKeys(subject);
                driver.FindElement(By.Id(ContentId + "MessageTextBox")).SendKeys("The results are attached.");
                driver.FindElement(By.Id(ContentId + "SendMailButton")).Click();
                Assert.Equal("Message has been sent successfully", chromium.AcceptedAlertText());
                Assert.Empty(chromium.ScriptErrors());
                string mail = ReceivedMail(subject);
                Assert.Contains("X-MailFrom: lims@lab.localhost", mail);
                Assert.Contains("X-RcptTo: chemist@lab.localhost", mail);
                Assert.Contains("filename=results.txt", mail);
                // The attachment body travels in base64, so the test compares it with the base64
                // of the same UTF-8 text.
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("pH 7.2")), mail);

                OpenMenuPage(chromium, "Explorer", "../WEBEXPLORER/LWEXPMAIN.ASPX");
                WaitForElement(chromium, "ctl00_Contact_Us").Click();
                // Contact Us opens inside the iframe of a dialog; its controls are reached by
                // switching into the frame, and their IDs carry no prefix.
                driver.SwitchTo().Frame(driver.FindElement(By.CssSelector(".ui-dialog iframe")));
                WaitForElement(chromium, "SubjectTextBox").SendKeys(question);
                driver.FindElement(By.Id("MessageTextBox")).SendKeys("How is a sample logged in?");
                driver.FindElement(By.Id("SendMailButton")).Click();
                Assert.Equal("Message has been sent successfully", chromium.AcceptedAlertText());
                WaitForElement(chromium, "CancelButton").Click();
                driver.SwitchTo().DefaultContent();
                // Cancel closes the dialog, so back in the main document no dialog element
                // remains.
                Assert.Empty(driver.FindElements(By.ClassName("ui-dialog")));
                mail = ReceivedMail(question);
                Assert.Contains("X-RcptTo: support@localhost", mail);
                Assert.Contains("Reply-To: admin@lab.localhost", mail);
            }
        }
        finally
        {
            SetWebMenuFlag("HideReportCreation", "false");
            File.Delete(attachment);
        }
    }

    [Fact]
    public void InChromiumChangePasswordAsksForItsFieldsThenChangesThePasswordOnceAndLogOutLeavesTheSite()
    {
        // The password is restored in finally even if the test stops after it was changed.
        try
        {
            using (Chromium chromium = Chromium.LogIn("ADMIN", "admin"))
            {
                IWebDriver driver = chromium.Driver;
                OpenMenuPage(chromium, "User Mgmt", "../USERMGMT/CHANGEPASSWORD.ASPX");
                IWebElement current = WaitForElement(chromium, ContentId + "CurrentPasswordTextBox");
                // The validator is hidden until OK is clicked with empty fields.
                Assert.False(driver.FindElement(By.Id(ContentId + "RFVCurrentPassword")).Displayed);
                driver.FindElement(By.Id(ContentId + "OKButton")).Click();
                Assert.True(driver.FindElement(By.Id(ContentId + "RFVCurrentPassword")).Displayed);
                Assert.True(driver.FindElement(By.Id(ContentId + "RFConfirmNewPassword")).Displayed);

                current.SendKeys("admin");
                driver.FindElement(By.Id(ContentId + "NewPasswordTextBox")).SendKeys("secret");
                driver.FindElement(By.Id(ContentId + "ConfirmNewPasswordTextBox")).SendKeys("secret");
                driver.FindElement(By.Id(ContentId + "OKButton")).Click();
                // Posted twice, the second post would find the old password gone ("Password does not match").
                Assert.Equal("Your password has been changed", chromium.AcceptedAlertText());
                Database database = Lims.Connect();
                // The stored ENCRYPT_PWD is compared with a fixed expected value for the new
                // password.
                Assert.Equal("5ebe2294ecd0e0f08eab7690d2a6ee69", database.ExecuteScalar(CommandType.Text, "SELECT ENCRYPT_PWD FROM USERHEAD WHERE INITIALS = 'ADMIN'"));
                Assert.Empty(chromium.ScriptErrors());

                driver.FindElement(By.Id("ctl00_BtnLogout")).Click();
                // Logging out ends on the login page.
                chromium.WaitFor(() => driver.Url.EndsWith("/Login.aspx"));
            }
        }
        finally
        {
            Database database = Lims.Connect();
            // Writes a fixed ENCRYPT_PWD back for ADMIN, because a run that got past the change
            // has altered it.
            database.ExecuteNonQuery(CommandType.Text, "UPDATE USERHEAD SET ENCRYPT_PWD = '21232f297a57a5a743894a0e4a801fc3' WHERE INITIALS = 'ADMIN'");
        }
    }

    [Fact]
    public void InChromiumTheReportsMenuShowsItsReportWhichRefreshesAndExports()
    {
        using (Chromium chromium = Chromium.LogIn("ADMIN", "admin"))
        {
            IWebDriver driver = chromium.Driver;
            OpenMenuPage(chromium, "Reports", "../REPORTS/MENURPTVIEWER.ASPX?REPORTNAME=SAMPLESUMMARY.RPT");
            IWebElement viewer = WaitForElement(chromium, ContentId + "CrystalReportViewer1");
            Assert.Equal("SAMPLESUMMARY", viewer.FindElement(By.TagName("h3")).Text);
            // The report's own query on its data link file's connection: each sample, its location and status.
            var rows = new List<string>();
            // Builds the HTML each row is expected to have. For example, a row with AA00001 and
            // LOC1 becomes "<tr><td>AA00001</td><td>LOC1</td><td>…</td><td>…</td></tr>".
            foreach (DataRow row in Lims.Connect().ExecuteDataSet(CommandType.Text, "SELECT SAMPNO, LOCCODE, LOCDESCR, SSTATUS FROM SAMPLE").Tables[0].Rows)
                rows.Add("<tr><td>" + string.Join("</td><td>", row.ItemArray) + "</td></tr>");
            // The seeded samples are checked in the query result first, so the check on the viewer
            // cannot pass on an empty table.
            foreach (string seeded in new[] { "AA00001", "AA00002", "AC00001", "AD00001", "AE00001", "AE00002", "AN00001", "AR00001" })
                Assert.Contains(rows, row => row.StartsWith("<tr><td>" + seeded + "</td><td>LOC1</td>"));
            string shown = viewer.GetAttribute("innerHTML");
            Assert.All(rows, row => Assert.Contains(row, shown));

            IWebElement refresh = viewer.FindElement(By.CssSelector("input[value='Refresh']"));
            refresh.Click();
            // After Refresh, the old button is either hidden or detached from the page; a stale
            // reference also counts as done.
            chromium.WaitFor(() =>
            {
                try { return !refresh.Displayed; }
                catch (StaleElementReferenceException) { return true; }
            });
            // The viewer is found again because the old reference belongs to the page that was
            // replaced.
            viewer = WaitForElement(chromium, ContentId + "CrystalReportViewer1");
            Assert.Equal("SAMPLESUMMARY", viewer.FindElement(By.TagName("h3")).Text);
            // SYSMGR SHOWCRYSTALEXPORT: the report saved as it is shown.
            IWebElement export = viewer.FindElement(By.LinkText("Export"));
            Assert.Equal("SAMPLESUMMARY.html", export.GetAttribute("download"));
            // The href is a data URI: its prefix is cut off and the rest is decoded from base64 as
            // UTF-8 HTML.
            string file = Encoding.UTF8.GetString(Convert.FromBase64String(export.GetAttribute("href").Substring("data:text/html;base64,".Length)));
            Assert.StartsWith("<html><body><h3>SAMPLESUMMARY</h3>", file);
            Assert.All(rows, row => Assert.Contains(row, file));
            Assert.Empty(chromium.ScriptErrors());

            // The menu's Help opens the page's topic (Help/Reports.htm) in a window of its own.
            string reports = driver.CurrentWindowHandle;
            driver.FindElement(By.LinkText("Help")).Click();
            // The handle of the reports window is kept so the new window is the first other
            // handle; the lambda gives null until one appears.
            driver.SwitchTo().Window(chromium.WaitFor(() => driver.WindowHandles.FirstOrDefault(handle => handle != reports)));
            Assert.Equal("Reports", chromium.WaitFor(() => driver.FindElement(By.TagName("h1")).Text));
        }
    }
}
