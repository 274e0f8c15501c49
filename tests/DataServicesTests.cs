/*
 * Tests the messaging, e-mail and error handler services as their desktop clients call them. Each
 * test first fills the static LogonInfo through SignedOn.Admin, and the services then act for user
 * 1 on the seeded LIMS database. Because LogonInfo is shared static state, these tests run in the
 * "LogonInfo" collection. Results are checked in the database tables or, for mail, in the files
 * the local mail receiver writes under the checkout.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using LWPlatform;
using PRILETOR.LWCommonLibrary;
using PRILETOR.LWServiceContracts;
using PRILETOR.LWServiceDataContracts;
using Xunit;

/// <summary>
/// The signed-in desktop user the platform code reads (LogonInfo), on the seeded LIMS database, with the
/// data services (hosts/DataServices/start) and the mail receiver (hosts/MailReceiver/start) on this machine.
/// </summary>
static class SignedOn
{
    public const string ConnectionString = "Provider=MSDAORA;Data Source=LIMS;User ID=LIMS;Password=LIMS";

    /// <summary>
    /// Every test calls this first, because the platform classes read these static values instead
    /// of taking them as arguments.
    /// </summary>
    public static void Admin()
    {
        LogonInfo.ConnectionString = ConnectionString;
        LogonInfo.DatabaseName = "LIMS";
        LogonInfo.DatabaseType = "ORACLE";
        LogonInfo.UserID = 1;
        LogonInfo.UserInitials = "ADMIN";
        LogonInfo.IsUserValidated = true;
        LogonInfo.PlatformServerPath = "127.0.0.1";
    }

    /// <summary>
    /// The checkout: mails arrive in its run/mail.
    /// </summary>
    public static string Root()
    {
        string folder = AppDomain.CurrentDomain.BaseDirectory;
        // Walks up from the base directory to the first folder holding LWWeb.sln. TrimEnd('/') is
        // needed because GetDirectoryName of a path ending in a slash gives back the same folder.
        while (!File.Exists(Path.Combine(folder, "LWWeb.sln")))
        {
            folder = Path.GetDirectoryName(folder.TrimEnd('/'));
        }

        return folder;
    }
}

/// <summary>
/// The e-mail, messaging and error handler services as their clients reach them.
/// </summary>
[Collection("LogonInfo")]
public class DataServicesTests
{
    [Fact]
    public void MessageIsQueuedListedServicedAndDeletedThroughTheMessagingService()
    {
        SignedOn.Admin();
        // A marker unique to this run lets the DETAIL1 criteria find only this test's message.
        string marker = Guid.NewGuid().ToString("N");
        // Starting one second back leaves slack below the creation time checked at the InRange
        // assertion.
        DateTime created = DateTime.Now.AddSeconds(-1);

        // A DESKTOP message is accepted and counts 1; the FAX type is refused with -1.
        Assert.Equal(1, MessageQueue.CreateNewMessage("DESKTOP", "ADMIN", "ADMIN", "Sample AA00001 is due", marker, "", "", "1"));
        Assert.Equal(-1, MessageQueue.CreateNewMessage("FAX", "ADMIN", "ADMIN", "refused type", marker, "", "", "1"));

        PRILETOR.LWServiceDataContracts.LWMessage listed = new MessageQueue().GetMessagesFromCriteria("DETAIL1 = '" + marker + "'").Single();
        Assert.Equal(MessageType.Desktop, listed.MsgType);
        Assert.Equal(MessageStatus.Unserviced, listed.Status);
        Assert.Equal("ADMIN", listed.Destination);
        Assert.Equal("Sample AA00001 is due", listed.MessageBody.Trim());
        Assert.InRange(listed.CreateDateTime, created, DateTime.Now);

        // The message number is looked up by its Detail1 among unlocked messages and then used for
        // the status, lock and delete calls.
        string number = MessageQueue.GetMessageByQuery(0, new Hashtable { { "Detail1", marker } }, "UNLOCKED").ToString();
        Assert.Equal(1, MessageQueue.UpdateMessageStatus(number, MessageQueue.STATUS.SERVICED));
        Assert.Equal(MessageStatus.Serviced, new MessageQueue().GetMessagesFromCriteria("DETAIL1 = '" + marker + "'").Single().Status);

        // A message being worked on (locked) stays in the queue.
        MessageQueue.LockMessage(number);
        // Deleting a locked message removes nothing (0) until it is unlocked.
        Assert.Equal(0, MessageQueue.DeleteMessage(number));
        MessageQueue.UnlockMessage(number);
        Assert.Equal(1, MessageQueue.DeleteMessage(number));
        Assert.Empty(new MessageQueue().GetMessagesFromCriteria("DETAIL1 = '" + marker + "'"));
    }

    [Fact]
    public void SmtpSettingsAreSavedAndTheMailReachesTheReceiver()
    {
        SignedOn.Admin();
        Assert.True(new EmailServer().SetServerConfig("127.0.0.1", "lims@localhost", "s3cret", "2525", false));
        // The stored password is not the plain text, yet the next step reads "s3cret" back through
        // the non-public SenderPassword property.
        Assert.NotEqual("s3cret", LogonInfo.CreateDatabase().ExecuteScalar(CommandType.Text, "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT = 'EMAIL_SENDER_PWD'"));

        EmailServer server = new EmailServer();
        server.GetServerConfig();
        Assert.Equal("127.0.0.1", server.ServerName);
        Assert.Equal(2525, server.ServerPort);
        Assert.False(server.IsUseSSL);
        Assert.Equal("s3cret", typeof(EmailServer).GetProperty("SenderPassword", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(server));

        string subject = "Calibration due " + Guid.NewGuid().ToString("N");
        // -1 is the expected return here, and the mail is then looked for among the receiver's
        // files.
        Assert.Equal(-1, server.SendEMail("analyst@localhost", "", "", "", subject, "Instrument PH1 is due.", null));

        // The unique subject picks the single stored file. Its X-MailFrom and X-RcptTo headers
        // give the SMTP envelope.
        string mail = Directory.GetFiles(Path.Combine(SignedOn.Root(), "run", "mail", "new")).Select(File.ReadAllText).Single(text => text.Contains(subject));
        Assert.Contains("X-MailFrom: lims@localhost", mail);
        Assert.Contains("X-RcptTo: analyst@localhost", mail);
    }

    [Fact]
    public void ErrorLoggedThroughTheErrorHandlerServiceIsStoredForTheConnectedUser()
    {
        SignedOn.Admin();
        string marker = "IMC scan failed " + Guid.NewGuid().ToString("N");
        LWUser user = new LWUser { UserInitials = "ADMIN" };
        // The user is validated against the LIMS connection before the error handler channel is
        // given it.
        user.ValidatedUserData(true, string.Empty, 1, SignedOn.ConnectionString);

        ILWErrorHandler errorHandler = LWClientChannelHelper.GetClientChannel<ILWErrorHandler>("netTcpLWIErrorHandlerServiceEndPoint");
        errorHandler.ConnectToLWService(user);
        errorHandler.LogError(marker, ExceptionSeverity.Maximum, ExceptionLogType.ErrorLog, "LWIMCService", "LWIMCService", "6.8", "LWIMCService", "theScanProcessTimer_Elapsed", "", "", "LABPC1");
        LWClientChannelHelper.CloseClientChannel(errorHandler);

        // SECURITYLEVEL holds the severity's name, and the user comes from the connected LWUser.
        DataRow row = LogonInfo.CreateDatabase().ExecuteDataSet(CommandType.Text, "SELECT * FROM ERRORLOG WHERE ERRORDESCRIPTION = '" + marker + "'").Tables[0].Rows.Cast<DataRow>().Single();
        Assert.Equal("ADMIN", row["USERINITIALS"]);
        Assert.Equal("LABPC1", row["WORKSTATIONID"]);
        Assert.Equal("Maximum", row["SECURITYLEVEL"]);
        Assert.Equal("theScanProcessTimer_Elapsed", row["METHODNAME"]);
    }
}
