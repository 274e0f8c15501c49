using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using LWPlatform;
using Xunit;

/// <summary>
/// The web sign-on as the login page (022 login.aspx) does it, against the services of hosts/ALSService.
/// The site is the tests' folder: its web.config and ApplicationSpec.xml are the site's settings.
/// </summary>
public class WebAuthenticationTests
{
    private static readonly Lazy<LoginPage> Site = new Lazy<LoginPage>(() =>
    {
        // ASP.NET loads the site's assemblies from its bin folder.
        string site = AppDomain.CurrentDomain.BaseDirectory;
        Directory.CreateDirectory(Path.Combine(site, "bin"));
        foreach (string assembly in Directory.GetFiles(site, "*.dll"))
        {
            File.Copy(assembly, Path.Combine(site, "bin", Path.GetFileName(assembly)), true);
        }
        return (LoginPage)ApplicationHost.CreateApplicationHost(typeof(LoginPage), "/", site);
    });

    [Fact]
    public void LoginPageGetsTheDatabasesAndLanguages()
    {
        ArrayList databaseList;
        DataTable languageTable;
        Site.Value.Load("login-page", out databaseList, out languageTable);

        Assert.Equal(new ArrayList { "LIMS" }, databaseList);
        DataRow language = Assert.Single(languageTable.Rows.Cast<DataRow>());
        Assert.Equal("English", language["LANGNAME"]);
        Assert.Equal("0", language["LANGID"]);
    }

    [Fact]
    public void SeededUserSignsOnOncePerBrowserSessionAndAWrongPasswordIsRefused()
    {
        string browserSession = Guid.NewGuid().ToString("N");
        ArrayList databaseList;
        DataTable languageTable;
        Site.Value.Load(browserSession, out databaseList, out languageTable);

        Assert.Null(Site.Value.LogOn(browserSession, "ADMIN", "wrong"));
        // Session already running, user name, database type, control file serial number: there is no
        // licence control file, its serial number stays empty and nothing in the web sign-on refuses for it.
        Assert.Equal(new[] { "False", "System Administrator", "ORACLE", "" }, Site.Value.LogOn(browserSession, "ADMIN", "admin"));
        // A second sign-on in the same browser session finds the first one running (the page says so and stops).
        Assert.Equal("True", Site.Value.LogOn(browserSession, "ADMIN", "admin")[0]);
    }

    [Fact]
    public void UsersSigningOnAtOnceEachGetTheirOwnSession()
    {
        string[] browserSessions = Enumerable.Range(0, 6).Select(i => Guid.NewGuid().ToString("N")).ToArray();
        string[] users = browserSessions.Select((s, i) => i % 2 == 0 ? "ADMIN" : "ANALYST").ToArray();

        string[] registered = Site.Value.LogOnAtOnce(browserSessions, users);

        // The session service registered each browser session under the user who signed on in it.
        Assert.Equal(users.Select(u => u == "ADMIN" ? "ADMIN 1" : "ANALYST 2"), registered);
    }
}

/// <summary>The login page in the site's application domain, each call in a request of the given browser session.</summary>
public class LoginPage : MarshalByRefObject
{
    private WebAuthentication authentication;

    public override object InitializeLifetimeService() { return null; }

    private static void Request(string sessionId)
    {
        HttpContext context = new HttpContext(new SimpleWorkerRequest("login.aspx", string.Empty, new StringWriter()));
        SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(sessionId, new SessionStateItemCollection(),
            new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        HttpContext.Current = context;
    }

    /// <summary>Page_Load: the authentication object, with the database and language lists.</summary>
    public void Load(string sessionId, out ArrayList databaseList, out DataTable languageTable)
    {
        Request(sessionId);
        authentication = new WebAuthentication(out databaseList, out languageTable);
    }

    /// <summary>
    /// Page_Load of several browser sessions, then their LoginButton_Click at once (password: the user's name in
    /// lower case); for each, the user's initials and number the session service holds for it.
    /// </summary>
    public string[] LogOnAtOnce(string[] sessionIds, string[] users)
    {
        ArrayList databaseList;
        DataTable languageTable;
        WebAuthentication[] pages = sessionIds.Select(sessionId => { Request(sessionId); return new WebAuthentication(out databaseList, out languageTable); }).ToArray();
        return sessionIds.AsParallel().AsOrdered().WithDegreeOfParallelism(sessionIds.Length).Select((sessionId, i) =>
        {
            Request(sessionId);
            pages[i].WebLogin(users[i], users[i].ToLowerInvariant(), "LIMS", 0);
            PRILETOR.LWServiceDataContracts.LWUser held = new PRILETOR.LWServiceDataContracts.LWUser();
            LogonInfo.TheSessionProxy.IsSessionRunning(sessionId, ref held);
            return held.UserInitials + " " + held.UserID;
        }).ToArray();
    }

    /// <summary>LoginButton_Click: WebLogin into LIMS in language 0, then what the page reads; null when refused.</summary>
    public string[] LogOn(string sessionId, string user, string password)
    {
        Request(sessionId);
        if (!authentication.WebLogin(user, password, "LIMS", 0))
        {
            return null;
        }
        return new[] { authentication.IsSessionAlreadyRunning.ToString(), authentication.UserName, authentication.DatabaseType, authentication.CtlSerialNumber ?? string.Empty };
    }
}
