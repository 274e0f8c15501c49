using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;

public partial class WebSiteTests
{
    /// <summary>
    /// The started site in Debian's Chromium (headless, a new empty profile), driven through its
    /// chromedriver as a person uses it. The script errors of each document, frames included, are
    /// gathered from its start: the master page's window.onerror keeps them off the console.
    /// Leave a page by clicking, as a person does: a page left with no key or mouse button pressed
    /// in it (an address typed, Back) is taken for a closing window (Scripts/BrowserClose.js).
    /// </summary>
    internal sealed class Chromium : IDisposable
    {
        public readonly ChromeDriver Driver;
        private readonly string profile = Path.Combine(Path.GetTempPath(), "chromium-" + Guid.NewGuid().ToString("N"));

        public Chromium()
        {
            var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
            options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-quic", "--no-first-run", "--disable-background-networking",
                "--disable-component-update", "--disable-sync", "--user-data-dir=" + profile, "--window-size=1280,1000");
            ChromeDriverService service = ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver");
            service.SuppressInitialDiagnosticInformation = true;
            Driver = new ChromeDriver(service, options, TimeSpan.FromMinutes(5));
            Driver.ExecuteCdpCommand("Page.addScriptToEvaluateOnNewDocument", new Dictionary<string, object>
            {
                { "source", "window.scriptErrors = []; window.addEventListener('error', function (e) { window.scriptErrors.push(e.message); });" }
            });
        }

        /// <summary>Logs in through the Login page's form, typing and clicking.</summary>
        public static Chromium LogIn(string user, string password)
        {
            var chromium = new Chromium();
            chromium.Driver.Navigate().GoToUrl(Site + "Login.aspx");
            chromium.Driver.FindElement(By.Id("LoginNameTextBox")).SendKeys(user);
            chromium.Driver.FindElement(By.Id("PasswordTextBox")).SendKeys(password);
            chromium.Driver.FindElement(By.Id("LoginButton")).Click();
            return chromium;
        }

        /// <summary>Waits until the condition holds (a page's first request compiles it: minutes under Mono), on whichever page is drawn.</summary>
        public T WaitFor<T>(Func<T> condition)
        {
            var wait = new WebDriverWait(Driver, TimeSpan.FromMinutes(5));
            wait.IgnoreExceptionTypes(typeof(StaleElementReferenceException)); // the page was drawn again meanwhile
            return wait.Until(driver => condition());
        }

        /// <summary>Waits for the page's message box (alert or confirm) and accepts it, giving its text.</summary>
        public string AcceptedAlertText()
        {
            IAlert alert = WaitFor(() => Driver.SwitchTo().Alert()); // NoAlertPresentException is a NotFoundException, which the wait ignores
            string text = alert.Text;
            alert.Accept();
            return text;
        }

        /// <summary>The script errors of the document (or frame) the driver is in.</summary>
        public List<string> ScriptErrors()
        {
            return ((IEnumerable<object>)Driver.ExecuteScript("return window.scriptErrors || [];")).Cast<string>().ToList();
        }

        public void Dispose()
        {
            Driver.Quit();
            Directory.Delete(profile, true);
        }
    }
}
