/*
 * Tests the web site over plain HTTP with a small Browser that keeps its cookies and the last
 * page's address and HTML. Get loads a page. Post rebuilds the form from that page's hidden inputs
 * plus the given name/value pairs and sends it back to the same address, so each Post needs an
 * earlier Get or Post of the page holding the form. LogIn chains a Get of the login page with a
 * Post of the credentials. Some tests change database rows directly and restore them in finally
 * blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OleDb;
using Xunit;

/// <summary>
/// The web site as a browser uses it: requests to the site that hosts/WebSite/start serves (port
/// LW_SITE_PORT, default 8080; the database and the platform services started before it), posting
/// each form back with its hidden fields (__VIEWSTATE ...) and the control that was clicked.
/// </summary>
public partial class WebSiteTests
{
    internal static readonly string Site = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("LW_SITE_PORT") ?? "8080") + "/";

    /// <summary>A browser session: its cookies, the last page's address and text.</summary>
    internal partial class Browser
    {
        /// <summary>
        /// Each Browser has its own cookie container, so every instance is its own session and
        /// separate LogIn calls never share one.
        /// </summary>
        private readonly CookieContainer cookies = new CookieContainer();
        /// <summary>
        /// Url holds the response URI after any redirects are followed; the tests assert on it, and
        /// Post sends the form back to it.
        /// </summary>
        public string Url;
        public string Html;

        public Browser Get(string path)
        {
            return Send(WebRequest.CreateHttp(Site + path), null);
        }

        /// <summary>Posts the current page's form back with its hidden fields and the given fields.</summary>
        public Browser Post(params string[] fields)
        {
            var values = new Dictionary<string, string>();
            // Only hidden inputs written with double quotes and in the attribute order type, name,
            // id, value are matched. Values are HTML-decoded so the server receives them as they
            // were before the page encoded them.
            foreach (Match input in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                values[input.Groups[1].Value] = WebUtility.HtmlDecode(input.Groups[2].Value);
            // fields must come in name, value pairs; a given field overwrites a hidden field of
            // the same name.
            for (int i = 0; i < fields.Length; i += 2)
                values[fields[i]] = fields[i + 1];
            var body = new StringBuilder();
            foreach (var value in values)
                body.Append(body.Length == 0 ? "" : "&").Append(WebUtility.UrlEncode(value.Key)).Append('=').Append(WebUtility.UrlEncode(value.Value));
            // The form goes back to the page it came from, so Url must already be set by an
            // earlier Get or Post.
            HttpWebRequest request = WebRequest.CreateHttp(Url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            return Send(request, Encoding.UTF8.GetBytes(body.ToString()));
        }

        private Browser Send(HttpWebRequest request, byte[] body)
        {
            request.CookieContainer = cookies;
            // The timeout is in milliseconds: 300000 is five minutes.
            request.Timeout = 300000;
            // Get passes null, so no body is written and the request stays a GET.
            if (body != null)
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            // GetResponse throws WebException on an error status, so a failing page fails the test
            // instead of handing back its text.
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                Url = response.ResponseUri.ToString();
                Html = reader.ReadToEnd();
            }
            // Returning the same Browser lets calls chain, as LogIn does with Get and Post.
            return this;
        }
    }

    internal static Browser LogIn(string user, string password)
    {
        // The login button is an image input, so the click is posted as its .x and .y coordinates
        // alongside the database and language choices.
        return new Browser().Get("Login.aspx").Post("LoginNameTextBox", user, "PasswordTextBox", password,
            "DdlDataBaseList", "LIMS", "Ddllanguage", "0", "LoginButton.x", "10", "LoginButton.y", "10");
    }

    [Fact]
    public void LoginWithTheSeededUserReachesHomeWithTheMenuOfTheWebMenuRows()
    {
        Browser browser = LogIn("ADMIN", "admin");

        Assert.EndsWith("/LWPages/Home.aspx", browser.Url);
        Assert.Contains("System Administrator", browser.Html);
        // The sections and pages of DATASTORE CONFIG/WEBMENU that a full web session (USER_CLASS 8) may see.
        Assert.Contains("id=\"ExplorerMainTd\"", browser.Html);
        Assert.Contains("id=\"LoginMainTd\"", browser.Html);
        Assert.Contains("<a href=\"../WEBEXPLORER/LWEXPMAIN.ASPX\" class=\"LMMenuItemReg\" title=\"Browse samples\">Browse Data</a>", browser.Html);
        Assert.Contains("id=\"User MgmtMainTd\"", browser.Html);
    }

    [Fact]
    public void LoginsAtTheSameMomentAllReachHome()
    {
        // Four logins start together on the thread pool, each with its own Browser; Result waits
        // for each login and rethrows its failure.
        var logins = new System.Threading.Tasks.Task<Browser>[4];
        for (int i = 0; i < logins.Length; i++)
            logins[i] = System.Threading.Tasks.Task.Run(() => LogIn("ADMIN", "admin"));

        foreach (var login in logins)
            Assert.EndsWith("/LWPages/Home.aspx", login.Result.Url);
    }

    [Fact]
    public void AnotherUsersLoginLeavesThePagesOfTheFirstUserOpen()
    {
        Browser browser = LogIn("ADMIN", "admin");
        // ANALYST has no privileges, the result template page needs RLTTEMPLATESETUP.
        Assert.EndsWith("/LWPages/Home.aspx", LogIn("ANALYST", "analyst").Url);

        // The first session still opens a page ANALYST could not, so a later login does not
        // replace the user of an earlier session.
        Assert.EndsWith("/ResultsEntry/GenerateResultTemplate.aspx", browser.Get("ResultsEntry/GenerateResultTemplate.aspx").Url);
    }

    [Fact]
    public void AMenuSectionIsShownOnlyWithItsPrivilege()
    {
        // ANALYST's own web menu: Login needs SAMPLOGIN, which ANALYST lacks; Explorer needs none.
        var database = new GenericDatabase("Provider=MSDAORA;Data Source=LIMS;User ID=LIMS;Password=LIMS", OleDbFactory.Instance);
        // OLE DB binds ? parameters by position, so the name given to AddInParameter is not what
        // matches it to the placeholder.
        var command = database.GetSqlStringCommand("INSERT INTO URESOURCE (UNUMBER, URTYPE, URVALUE, UMODDATE, HSEC, URDATA) VALUES (2, 'WEBMENU', 'ENGLISH', SYSDATE, 0, ?)");
        database.AddInParameter(command, "URDATA", DbType.String, "<WEBMENU><ITEMS>"
            + "<ITEM NAME=\"Login\" TYPE=\"\" FILESPEC=\"\" COMMANDLINE=\"\" IMAGEINDEX=\"0\" TOOLTIPTEXT=\"\" PRIVS=\"SAMPLOGIN\" VISIBLE=\"true\" ITEMINDEX=\"1\" PARENT=\"MENU GROUP\"/>"
            + "<ITEM NAME=\"Explorer\" TYPE=\"\" FILESPEC=\"\" COMMANDLINE=\"\" IMAGEINDEX=\"0\" TOOLTIPTEXT=\"\" PRIVS=\"\" VISIBLE=\"true\" ITEMINDEX=\"8\" PARENT=\"MENU GROUP\"/>"
            + "</ITEMS></WEBMENU>");
        database.ExecuteNonQuery(command);
        try
        {
            Browser browser = LogIn("ANALYST", "analyst");

            Assert.Contains("id=\"ExplorerMainTd\"", browser.Html);
            // The Login item's PRIVS hides it from a user without SAMPLOGIN, while Explorer's
            // empty PRIVS lets it show.
            Assert.DoesNotContain("id=\"LoginMainTd\"", browser.Html);
        }
        finally
        {
            // Deleting the row in finally stops it from changing ANALYST's menu in later tests,
            // even when an assertion fails.
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM URESOURCE WHERE UNUMBER = 2 AND URTYPE = 'WEBMENU'");
        }
    }

    [Fact]
    public void AboutShowsTheDatabaseVersionAndTheBuild()
    {
        // The session cookie from LogIn carries over, so the About page is requested as the
        // logged-in user.
        Browser browser = LogIn("ADMIN", "admin").Get("LWPages/AboutHelp.aspx");

        // The build is the file version of the site's App_Code assembly.
        Assert.Contains(">Version:6.0.0.0   Build:6.0.0.0  Serial Number:</span>", browser.Html);
    }

    [Fact]
    public void LoginWithAWrongPasswordStaysOnTheLoginPageWithItsMessage()
    {
        Browser browser = LogIn("ADMIN", "wrong");

        Assert.EndsWith("/Login.aspx", browser.Url);
        Assert.Contains("alert('Invalid user id/password')", browser.Html);
    }

    [Fact]
    public void LoginWithoutAUserNameShowsTheRequiredUserIdMessage()
    {
        Browser browser = LogIn("", "admin");

        // The pattern allows any further inline style after display:inline-block, so it only
        // checks that the validator's message is shown.
        Assert.Matches("<span id=\"RFVLoginName\" style=\"display:inline-block;[^\"]*\">Please Enter User ID</span>", browser.Html);
    }

    [Fact]
    public void ChangePasswordStoresTheNewPasswordForTheNextLogin()
    {
        try
        {
            Browser browser = LogIn("ADMIN", "admin").Get("UserMgmt/ChangePassword.aspx");
            // The new and confirmation passwords differ, so nothing is stored; the form in this
            // response is the one the next Post sends.
            browser.Post("ctl00$ContentPlaceHolder3$CurrentPasswordTextBox", "admin",
                "ctl00$ContentPlaceHolder3$NewPasswordTextBox", "secret", "ctl00$ContentPlaceHolder3$ConfirmNewPasswordTextBox", "other",
                "ctl00$ContentPlaceHolder3$OKButton.x", "10", "ctl00$ContentPlaceHolder3$OKButton.y", "10");
            Assert.Contains("alert('Password does not match')", browser.Html);

            browser.Post("ctl00$ContentPlaceHolder3$CurrentPasswordTextBox", "admin",
                "ctl00$ContentPlaceHolder3$NewPasswordTextBox", "secret", "ctl00$ContentPlaceHolder3$ConfirmNewPasswordTextBox", "secret",
                "ctl00$ContentPlaceHolder3$OKButton.x", "10", "ctl00$ContentPlaceHolder3$OKButton.y", "10");
            Assert.Contains("alert('Your password has been changed')", browser.Html);

            // After the change the old password is refused and the new one is accepted.
            Assert.EndsWith("/Login.aspx", LogIn("ADMIN", "admin").Url);
            Assert.EndsWith("/LWPages/Home.aspx", LogIn("ADMIN", "secret").Url);
        }
        finally
        {
            // The seeded password back: admin.
            var database = new GenericDatabase("Provider=MSDAORA;Data Source=LIMS;User ID=LIMS;Password=LIMS", OleDbFactory.Instance);
            // Writing the stored value directly restores the password even if the change failed
            // partway; the two parameters bind in the order they are added.
            var command = database.GetSqlStringCommand("UPDATE USERHEAD SET ENCRYPT_PWD = ? WHERE INITIALS = ?");
            database.AddInParameter(command, "ENCRYPT_PWD", DbType.String, "21232f297a57a5a743894a0e4a801fc3");
            database.AddInParameter(command, "INITIALS", DbType.String, "ADMIN");
            database.ExecuteNonQuery(command);
        }
    }

    [Fact]
    public void LogOutEndsTheSession()
    {
        Browser browser = LogIn("ADMIN", "admin");
        // The logout button is an image input on the page's master layout, posted with the Home
        // page's hidden fields.
        browser.Post("ctl00$BtnLogout.x", "10", "ctl00$BtnLogout.y", "10");
        Assert.EndsWith("/Login.aspx", browser.Url);

        // The new session has no user: the change-password page sends it to the login page.
        Assert.EndsWith("/Login.aspx", browser.Get("UserMgmt/ChangePassword.aspx").Url);
    }
}
