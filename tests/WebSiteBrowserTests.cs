/*
 * Drives a logged-in Chromium session through the side menu and a jQuery UI popup. It checks that
 * a menu section's link is hidden until its header is clicked, that the link opens its page, and
 * that the About popup opens and then closes. The driver must switch into and out of the popup's
 * iframe. ScriptErrors is checked after the menu opens and again after the popup closes.
 */
using OpenQA.Selenium;
using Xunit;

/// <summary>
/// The site in Chromium: the side menu and the popups (the client scripts under hosts/WebSite/Scripts,
/// jQuery and jQuery UI from Debian).
/// </summary>
public partial class WebSiteTests
{
    [Fact]
    public void InChromiumAMenuSectionOpensItsLinkLeadsToItsPageAndAPopupOpensAndCloses()
    {
        using (Chromium chromium = Chromium.LogIn("ADMIN", "admin"))
        {
            IWebDriver driver = chromium.Driver;
            Assert.EndsWith("/LWPages/Home.aspx", driver.Url);
            IWebElement options = driver.FindElement(By.CssSelector("a[href='../WEBEXPLORER/LWEXPOPTIONS.ASPX']"));
            // The Options link is already in the page, only hidden, so this element stays valid
            // after the section header is clicked.
            Assert.False(options.Displayed);

            driver.FindElement(By.Id("ExplorerLMMainLinkName")).Click();
            Assert.True(options.Displayed);
            Assert.Empty(chromium.ScriptErrors());
            options.Click();
            // The menu's links are upper-cased: the site answers them as a Windows server does.
            Assert.EndsWith("/WEBEXPLORER/LWEXPOPTIONS.ASPX", driver.Url);
            Assert.Equal("Options", driver.Title);

            driver.FindElement(By.XPath("//a[span='About PRILETOR']")).Click();
            IWebElement popup = driver.FindElement(By.ClassName("ui-dialog"));
            // The popup's content is inside an iframe, so the driver switches into it to find the
            // Close button and back to the default content to read the dialog title.
            driver.SwitchTo().Frame(popup.FindElement(By.TagName("iframe")));
            // The frame's content can load after the dialog appears, so WaitFor gets a lambda that
            // returns null until the Close input exists.
            IWebElement close = chromium.WaitFor(() => driver.FindElements(By.CssSelector("input[alt='Close']")).Count > 0 ? driver.FindElement(By.CssSelector("input[alt='Close']")) : null);
            Assert.Contains("Version:6.0.0.0", driver.FindElement(By.TagName("body")).Text);
            driver.SwitchTo().DefaultContent();
            Assert.Equal("About Page", popup.FindElement(By.ClassName("ui-dialog-title")).Text);

            // The Close input was found inside the frame, so the driver switches in again before
            // clicking it.
            driver.SwitchTo().Frame(popup.FindElement(By.TagName("iframe")));
            close.Click();
            driver.SwitchTo().DefaultContent();
            // No ui-dialog element may remain, so closing must remove the dialog from the page,
            // not just hide it.
            Assert.Empty(driver.FindElements(By.ClassName("ui-dialog")));
            Assert.Empty(chromium.ScriptErrors());
        }
    }
}
