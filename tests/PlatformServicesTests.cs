/*
 * Tests of the platform's authentication, session and licence services, reached through proxies
 * from ConnectPlatformService and, in one test, through a .NET remoting proxy over TCP. xUnit
 * builds a new instance for each test, so every test runs only after the constructor has read the
 * application spec from the test's base directory. Tests that add sessions or write to the LIMS or
 * SYSCFG databases undo those writes in finally blocks. The LogonInfo collection keeps these tests
 * from running in parallel with other tests in that collection.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using LWPlatform;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PRILETOR.LWALSContract;
using PRILETOR.LWServiceDataContracts;
using Xunit;

/// <summary>
/// The authentication, session and licence services and the remote session object, started by
/// hosts/ALSService/start, reached as the product reaches them (ConnectPlatformService, remoting).
/// </summary>
[Collection("LogonInfo")]
public class PlatformServicesTests
{
    public PlatformServicesTests()
    {
        // The platform server named by ApplicationSpec.xml, as the login page reads it.
        Assert.True(AppSpec.ReadAppSpec(AppDomain.CurrentDomain.BaseDirectory));
    }

    private static ILWAuthentication Authentication()
    {
        ILWAuthentication proxy;
        // Asserting the connect result makes a refused connection fail here, rather than later on
        // a null proxy.
        Assert.True(ConnectPlatformService.CreateInstance().ConnectAuthenticationService(LogonInfo.PlatformServerPath, string.Empty, out proxy));
        return proxy;
    }

    [Fact]
    public void DatabasesOfADomainUserComeFromUserDomainAndAUserWithoutEntryGetsAll()
    {
        ILWAuthentication authentication = Authentication();

        // LABCHEMIST gets two databases in this order. NEWCOMER, with no entry, gets the full
        // list, which here equals GetDatabaseList's single LIMS.
        Assert.Equal(new[] { "LIMS", "LIMSARCH" }, authentication.GetDatabaseListForUser("LABCHEMIST"));
        Assert.Equal(new[] { "LIMS" }, authentication.GetDatabaseListForUser("NEWCOMER"));
        Assert.Equal(new[] { "LIMS" }, authentication.GetDatabaseList());
    }

    [Fact]
    public void UserSignsOnWithTheRightPasswordAndIsRefusedWithAWrongOne()
    {
        ILWAuthentication authentication = Authentication();

        // The initials are in lower case and still sign on as the user with ID 1, so the initials
        // are matched regardless of case.
        LWUser user = new LWUser { UserInitials = "admin", Password = "admin", DatabaseName = "LIMS" };
        Assert.True(authentication.AuthenticateUser(ref user));
        Assert.Equal(1, user.UserID);
        Assert.Equal("Mr System Administrator", user.UserName);
        Assert.Equal(LWDatabaseType.ORACLE, user.DatabaseType);

        // A wrong password is no fault: the service answers false and fills nothing in.
        LWUser intruder = new LWUser { UserInitials = "ADMIN", Password = "Admin", DatabaseName = "LIMS" };
        // The password differs from the right one only in case, so the password comparison is
        // case-sensitive while the initials comparison is not.
        Assert.False(authentication.AuthenticateUser(ref intruder));
        Assert.Equal(0, intruder.UserID);
        Assert.Null(intruder.UserName);
    }

    [Fact]
    public void FirstSignOnOfAUserRemembersTheDatabaseAndLanguageChosen()
    {
        ILWAuthentication authentication = Authentication();
        LWUser user = new LWUser { UserInitials = "ANALYST", Password = "analyst", DatabaseName = "LIMS" };
        Assert.True(authentication.AuthenticateUser(ref user));
        // This is the Jet file, relative to the working directory, where the service keeps each
        // user's last choices.
        GenericDatabase syscfg = new GenericDatabase(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=SYSCFG\SYSCFG.DAT", OleDbFactory.Instance);
        try
        {
            // As the desktop sign-on does once the user is in, with the account's name as typed: the choice is kept in
            // SYSCFG's UserExceptions under the name upper-cased, and a second choice updates it (Jet compares in any case).
            authentication.SetSelectedDatabaseAndLanguage("analyst", "LIMS", 3);
            authentication.SetSelectedDatabaseAndLanguage("analyst", "LIMS", 0);
            // The literal is upper case and still finds the rows written for "analyst", because
            // the name is stored upper-cased.
            Assert.Equal(2, Convert.ToInt32(syscfg.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM UserExceptions WHERE UserID = 'ANALYST'")));

            Assert.Equal("LIMS", authentication.GetLastSelectedDatabaseName("ANALYST"));
            // The value starts at -1, so a service that left it unset would fail the check for 0.
            // Seeing 0 shows that the second call's language replaced the first call's 3.
            int languageID = -1;
            Assert.Equal("English", authentication.GetLastSelectedLanguage("ANALYST", "LIMS", ref languageID));
            Assert.Equal(0, languageID);
        }
        finally
        {
            // Removing the rows lets the next run meet ANALYST as a first sign-on again.
            syscfg.ExecuteNonQuery(CommandType.Text, "DELETE FROM UserExceptions WHERE UserID = 'ANALYST'");
        }
    }

    [Fact]
    public void LanguagesOfferedAtSignOnComeFromTheResourceFile()
    {
        // Single also asserts that the resource file offers exactly one language.
        LWLanguage language = Authentication().GetLanguageList().Single();

        Assert.Equal(0, language.LanguageID);
        Assert.Equal("English", language.LanguageName);
    }

    [Fact]
    public void SessionAddedIsFoundRunningWithTheWorkstationsOwnPaths()
    {
        ILWSession session;
        Assert.True(ConnectPlatformService.CreateInstance().ConnectSessionService(LogonInfo.PlatformServerPath, string.Empty, out session));
        DateTime now = DateTime.UtcNow;
        // The session is added through the service itself, so the queries that follow read the
        // service's own record of it.
        session.AddSession("LABPC01", now, now, 1, "LIMS", "WEBSESSION", "ADMIN", "admin", 0, "English", "FLOATING");
        try
        {
            Assert.True(session.IsWorkstationSessionRunning("LABPC01"));
            LWUser user = new LWUser { WorkstationID = "LABPC01" };
            // Only WorkstationID is set beforehand. The service fills in the rest from the running
            // session, which is how the initials and paths come to be checked below.
            Assert.True(session.IsSessionRunning("LABPC01", ref user));
            Assert.Equal("ADMIN", user.UserInitials);
            // LABPC01's WorkstationExceptions entry overrides the registry's data path, not the others.
            Assert.Equal("run/lims/data/LABPC01", user.DataPath);
            Assert.Equal("run/lims/exe", user.ExePath);
        }
        finally
        {
            session.DeleteSession("LABPC01", "LIMS", "WEBSESSION");
        }
        // This check sits outside the try, so it runs only after the finally has deleted the
        // session. It shows that DeleteSession ends what AddSession started.
        Assert.False(session.IsWorkstationSessionRunning("LABPC01"));
    }

    [Fact]
    public void RemoteSessionManagementListsTheRegisteredDatabases()
    {
        // A channel named "tcp" can be registered only once per application domain, and
        // registering it again throws. Checking first lets this test run more than once in a
        // process.
        if (ChannelServices.GetChannel("tcp") == null)
        {
            ChannelServices.RegisterChannel(new TcpClientChannel(), false);
        }
        // Activator.GetObject returns a proxy without contacting the server. The first remote
        // call, GetDatabaseList, is where a connection failure would appear.
        LWRemoteService.LWSessionManagement remote = (LWRemoteService.LWSessionManagement)Activator.GetObject(typeof(LWRemoteService.LWSessionManagement),
            "tcp://" + LogonInfo.PlatformServerPath + ":" + LogonInfo.PlatformServerPort + "/LWSessionManagement");

        // xUnit compares the two lists element by element, so the remote list must hold exactly
        // "LIMS".
        Assert.Equal(new ArrayList { "LIMS" }, remote.GetDatabaseList());
    }

    [Fact]
    public void SessionManagementRestoresTheSessionsStoredInTheDatabase()
    {
        Database lims = new GenericDatabase(SignedOn.ConnectionString, OleDbFactory.Instance);
        // The row is written straight to SESSIONS, bypassing the session service, to model a
        // session left in the database.
        lims.ExecuteNonQuery(CommandType.Text, "INSERT INTO SESSIONS (WORKSTATIONID, SESSIONTYPE, OPENDATETIME, ACTIVITYNOTIFYDATETIME, USERID, DATABASENAME, ISACTIVE) VALUES ('LABPC02', 'WEBSESSION', SYSDATE, SYSDATE, 1, 'LIMS', 1)");
        ILWSession session;
        Assert.True(ConnectPlatformService.CreateInstance().ConnectSessionService(LogonInfo.PlatformServerPath, string.Empty, out session));
        // This is a local instance, not the remote object. Its setup loads the stored sessions
        // into what the session service answers from, as the assertion below shows.
        LWRemoteService.LWSessionManagement management = new LWRemoteService.LWSessionManagement();
        try
        {
            // The schema comes first, then the connections, and then the load for LIMS, which
            // needs both.
            management.InitializeDataTableSchema();
            management.SetDatabaseConnection(new LWPlatformServiceHelper.BuildConnecionStrings().GetConnectionStrings());
            management.InitializeTables("LIMS");
            Assert.True(session.IsWorkstationSessionRunning("LABPC02"));
        }
        finally
        {
            // The timers are static and are started by the setup above. Stopping them keeps them
            // from firing after the test has ended.
            LWRemoteService.LWSessionManagement.StopTimer();
            LWRemoteService.LWSessionManagement.StopMessageTimer();
            // Both the service's record and the database row are removed, so neither source brings
            // LABPC02 back in a later test.
            session.DeleteSession("LABPC02", "LIMS", "WEBSESSION");
            lims.ExecuteNonQuery(CommandType.Text, "DELETE FROM SESSIONS WHERE WORKSTATIONID = 'LABPC02'");
        }
    }
}
