using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using LWScanDaemonDataModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PRILETOR.LWALSContract;
using PRILETOR.LWScanDaemonService;
using PRILETOR.LWScanDaemonServiceContract;
using PRILETOR.LWScanDaemonServiceDataContract;
using PRILETOR.LWServiceDataContracts;
using Xunit;

/// <summary>
/// The scan daemon (106): the started host (hosts/ScanDaemon/start) and, behind its licence check,
/// the loading of result files it does for a scan target of the seeded scan group RESULTS. The posting
/// runs WinForms code, so these tests run with the dialog tests, under a display.
/// </summary>
[Collection("ScanDaemon")]
[Trait("Category", "Dialog")]
public class ScanDaemonTests
{
    /// <summary>
    /// Result posting sets the static sign-in (LogonInfo) and reloads the SIMC and calculation
    /// repositories, so these tests run while no other test does.
    /// </summary>
    [CollectionDefinition("ScanDaemon", DisableParallelization = true)]
    public class Alone
    {
    }

    /// <summary>
    /// As the scan daemon's start program: where WPF is not found (Mono), its run-time stand-ins in
    /// wpf/ are loaded instead.
    /// </summary>
    static ScanDaemonTests()
    {
        AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
        {
            string standIn = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wpf"), new AssemblyName(e.Name).Name + ".dll");
            return File.Exists(standIn) ? Assembly.LoadFrom(standIn) : null;
        };
    }

    private static ScanDaemonServiceSecurityToken Token(string key)
    {
        return new ScanDaemonServiceSecurityToken { SecurityToken = key };
    }

    /// <summary>
    /// A result file dropped in the scan target's folder, named in the checkout as the daemon (which
    /// starts there) finds it; the folders are emptied first.
    /// </summary>
    private static ScanTarget DropResultFile(ScanTarget scanTarget, string content)
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "LWWeb.sln")))
        {
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        }

        scanTarget.ScannedFolder = Path.Combine(root, scanTarget.ScannedFolder);
        scanTarget.MoveOrCopyFolder = Path.Combine(root, scanTarget.MoveOrCopyFolder);
        foreach (string folder in new[] { scanTarget.ScannedFolder, scanTarget.MoveOrCopyFolder })
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }

            Directory.CreateDirectory(folder);
        }

        File.WriteAllText(Path.Combine(scanTarget.ScannedFolder, "AD00001.csv"), content);
        return scanTarget;
    }

    [Fact]
    public void StartedDaemonAnswersButDoesNotScanWithoutLicensedOptionCodes()
    {
        NetTcpBinding binding = new NetTcpBinding(SecurityMode.None) { SendTimeout = TimeSpan.FromMinutes(5) };
        ILWScanDaemonService daemon = ChannelFactory<ILWScanDaemonService>.CreateChannel(binding,
            new EndpointAddress("net.tcp://127.0.0.1:10025/LWScanDaemonService"));

        Assert.Null(daemon.GetServiceStatus(Token("WRONG")));
        // The daemon's user signed in, but with no licence control file the authentication service
        // has no option codes to give, so AuthenticateService stops there: no database, no scan
        // timer, and a scan cannot start.
        Assert.True(daemon.GetServiceConnectionInformation(Token("LWKS")).IsUserValidated);
        Assert.ThrowsAny<Exception>(() => daemon.StartScanningProcess("RESULTS", Token("LWKS")));
        Assert.ThrowsAny<Exception>(() => daemon.ImmediateStartScanningProcess("RESULTS", Token("LWKS")));
    }

    [Fact]
    public void ImmediateStartWithAWrongTokenIsTurnedAwayUntouched()
    {
        NetTcpBinding binding = new NetTcpBinding(SecurityMode.None) { SendTimeout = TimeSpan.FromMinutes(5) };
        ILWScanDaemonService daemon = ChannelFactory<ILWScanDaemonService>.CreateChannel(binding,
            new EndpointAddress("net.tcp://127.0.0.1:10025/LWScanDaemonService"));

        // With the service's token the call reaches the scan timer that the unlicensed daemon lacks
        // (see above) and fails; without it, it returns before it touches the group or the timer.
        daemon.ImmediateStartScanningProcess("RESULTS", Token("WRONG"));
        daemon.ImmediateStartScanningProcess("RESULTS", null);
    }

    [Theory]
    [InlineData("RLT")]
    [InlineData("RESULT")]
    public void LoadingResultsPostsTheDroppedFileIntoResultAndMovesIt(string resultColumn)
    {
        // Signed in through the started authentication service, as LogonManager does before it asks
        // for the option codes (which no licence gives here).
        SignedIn logon = new SignedIn();
        LWUser user = logon.TheLWUser;
        Database db = logon.TheConnection;
        try
        {
            ScanTarget scanTarget = new ScanGroupLoader(db).LoadSelectedScanGroup("RESULTS").TheScanTargets[0];
            DropResultFile(scanTarget, "SIDN,ACODE,ANLNAME," + resultColumn + "\r\nAD00001,COND,Conductivity,512\r\n");

            var samples = new LoadResults(logon, new SDErrorLogger(user)).DoProcessing("RESULTS", scanTarget, true);

            Assert.Equal("512", Convert.ToString(db.ExecuteScalar(CommandType.Text, "SELECT RESULT FROM RESULT WHERE SAMPNO = 'AD00001' AND ACODE = 'COND'")));
            Assert.Empty(Directory.GetFiles(scanTarget.ScannedFolder));
            Assert.True(File.Exists(Path.Combine(scanTarget.MoveOrCopyFolder, "AD00001.csv")));
            Assert.Equal("AD00001", Assert.Single(samples).SampleNo);
        }
        finally
        {
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM RESULT WHERE SAMPNO = 'AD00001'");
            db.ExecuteNonQuery(CommandType.Text, "UPDATE ANALYSIS SET ASTATUS = 0 WHERE SAMPNO = 'AD00001'");
        }
    }

    [Fact]
    public void FileMovedOrCopiedIntoItsOwnFolderStaysThere()
    {
        string folder = Path.Combine(Path.GetTempPath(), "scan-own-folder");
        Directory.CreateDirectory(folder);
        string file = Path.Combine(folder, "AD00001.csv");
        File.WriteAllText(file, "AD00001,COND,512\n");
        FileDisposition disposition = new FileDisposition(null, null);

        Assert.True(disposition.DisposeFile("MOVE", file, folder, false));
        Assert.True(disposition.DisposeFile("COPY", file, folder, false));
        Assert.Equal("AD00001,COND,512\n", File.ReadAllText(file));
    }

    [Fact]
    public void LoadingADilutedResultPostsItWhereTheSampleLimitsHaveNoReportingLimit()
    {
        SignedIn logon = new SignedIn();
        LWUser user = logon.TheLWUser;
        Database db = logon.TheConnection;
        // The analysis applies its sample limits (ANLLIMIT), whose row sets no reporting limit.
        db.ExecuteNonQuery(CommandType.Text, "UPDATE ANALYSIS SET ANLLIMIT = 1 WHERE SAMPNO = 'AD00001' AND ACODE = 'COND'");
        db.ExecuteNonQuery(CommandType.Text, "INSERT INTO RLSMPANL (SAMPNO, ACODE, ANALYTE, DILFACTOR, REPLIMIT) VALUES ('AD00001', 'COND', 'Conductivity', 1, NULL)");
        try
        {
            ScanTarget scanTarget = new ScanGroupLoader(db).LoadSelectedScanGroup("RESULTS").TheScanTargets[0];
            DropResultFile(scanTarget, "SIDN,ACODE,ANLNAME,RLT,RDLF\r\nAD00001,COND,Conductivity,512,2\r\n");

            new LoadResults(logon, new SDErrorLogger(user)).DoProcessing("RESULTS", scanTarget, true);

            Assert.Equal("512", Convert.ToString(db.ExecuteScalar(CommandType.Text, "SELECT RESULT FROM RESULT WHERE SAMPNO = 'AD00001' AND ACODE = 'COND'")));
        }
        finally
        {
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM RESULT WHERE SAMPNO = 'AD00001'");
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM RLSMPANL WHERE SAMPNO = 'AD00001'");
            db.ExecuteNonQuery(CommandType.Text, "UPDATE ANALYSIS SET ASTATUS = 0, ANLLIMIT = 0 WHERE SAMPNO = 'AD00001'");
        }
    }

    [Fact]
    public void LoadingADilutedResultKeepsTheDetectionLimitTheFileGives()
    {
        SignedIn logon = new SignedIn();
        Database db = logon.TheConnection;
        // An entered result, so the analyte has Conductivity's own detection limit, 1: diluted twice that is 2.
        db.ExecuteNonQuery(CommandType.Text, "INSERT INTO RESULT (SAMPNO, ACODE, ANALYTE, RESULT, MDL, PQL, VIOLTYPE, RLTNUM, RMODDATE, RMODUSER, DILFACTOR, RAWRESULT, "
            + "ANALYST, RLTUNIT, RESULTPART, REPLNUM, CHECKSUMVERSION, HSEC) VALUES ('AD00001', 'COND', 'Conductivity', '500', '1', '2', 0, 1, SYSDATE, 'ADMIN', 1, '500', "
            + "'ADMIN', 'uS/cm', 'MEAN_AVG', 0, 0, 0)");
        try
        {
            ScanTarget scanTarget = new ScanGroupLoader(db).LoadSelectedScanGroup("RESULTS").TheScanTargets[0];
            DropResultFile(scanTarget, "SIDN,ACODE,ANLNAME,RLT,RDLF,MDL\r\nAD00001,COND,Conductivity,512,2,5\r\n");

            new LoadResults(logon, new SDErrorLogger(logon.TheLWUser)).DoProcessing("RESULTS", scanTarget, true);

            Assert.Equal("5", Convert.ToString(db.ExecuteScalar(CommandType.Text, "SELECT MDL FROM RESULT WHERE SAMPNO = 'AD00001' AND ACODE = 'COND'")));
        }
        finally
        {
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM RESULT WHERE SAMPNO = 'AD00001'");
            db.ExecuteNonQuery(CommandType.Text, "UPDATE ANALYSIS SET ASTATUS = 0 WHERE SAMPNO = 'AD00001'");
        }
    }

    /// <summary>
    /// The daemon's user after the authentication service signed it in (ADMIN), with no option codes.
    /// </summary>
    private class SignedIn : ILogonManager
    {
        public SignedIn()
        {
            LWUser user = new LWUser { UserInitials = "ADMIN", Password = "admin", DatabaseName = "LIMS" };
            ILWAuthentication authentication;
            Assert.True(LWPlatform.ConnectPlatformService.CreateInstance().ConnectAuthenticationService("127.0.0.1", string.Empty, out authentication));
            Assert.True(authentication.AuthenticateUser(ref user));
            TheLWUser = user;
            TheConnection = new GenericDatabase(user.ConnectionString, OleDbFactory.Instance);
            TheOptionCodeList = new DataTable();
        }

        public LWUser TheLWUser { get; private set; }

        public Database TheConnection { get; private set; }

        public DataTable TheOptionCodeList { get; private set; }

        public bool AuthenticateService(LWIMCService.ServiceConnectionInfo serviceConnectionInfo)
        {
            return false;
        }
    }

    /// <summary>
    /// Without a PR6_MAXSAMPLES setting all samples are posted at once; with one (and no batch size
    /// given to the program), in batches of that size, the last (here the only) one shorter.
    /// </summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ResultPostFormPostsTheFileItIsStartedWithAndCloses(bool inBatches)
    {
        SignedOn.Admin();
        PRILETOR.PostResults6Lib.Parameters.INFORMAT = "POSTSCRO";
        PRILETOR.PostResults6Lib.Parameters.INFILE = Path.Combine(Path.GetTempPath(), "AD00001.csv");
        PRILETOR.PostResults6Lib.Parameters.User = "ADMIN";
        PRILETOR.PostResults6Lib.Parameters.Password = "admin";
        PRILETOR.PostResults6Lib.Parameters.DatabaseName = "LIMS";
        PRILETOR.PostResults6Lib.Parameters.DatabaseType = "ORACLE";
        PRILETOR.PostResults6Lib.Parameters.UserID = 1;
        PRILETOR.PostResults6Lib.Parameters.MaxSamplesToProcess = string.Empty;
        File.WriteAllText(PRILETOR.PostResults6Lib.Parameters.INFILE, "AD00001,COND,433,,01/19/2024,10:00,01/19/2024,ADMIN\n");
        Database db = LWPlatform.LogonInfo.CreateDatabase();
        if (inBatches)
        {
            db.ExecuteNonQuery(CommandType.Text, "INSERT INTO SYSMGR (SYSMGROPT, SYSMGRVAL) VALUES ('PR6_MAXSAMPLES', '10')");
        }

        try
        {
            using (PRILETOR.PostResults6Lib.ResultPostForm form = new PRILETOR.PostResults6Lib.ResultPostForm())
            {
                form.Show();
                Dialogs.Pump(() => form.IsDisposed || !form.Visible);
                Assert.False(form.Visible);
            }

            Assert.Equal("433", Convert.ToString(db.ExecuteScalar(CommandType.Text, "SELECT RESULT FROM RESULT WHERE SAMPNO = 'AD00001' AND ACODE = 'COND'")));
        }
        finally
        {
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM RESULT WHERE SAMPNO = 'AD00001'");
            db.ExecuteNonQuery(CommandType.Text, "UPDATE ANALYSIS SET ASTATUS = 0 WHERE SAMPNO = 'AD00001'");
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM SYSMGR WHERE SYSMGROPT = 'PR6_MAXSAMPLES'");
            // The format the scan daemon posts in, its default.
            PRILETOR.PostResults6Lib.Parameters.INFORMAT = "EXCEL";
        }
    }

    [Fact]
    public void PostingKeepsTheReplicateViolationsAndErrorBarValueItLoadsAndSavesAgain()
    {
        // Result posting (111) loads a result's replicate XML and saves it back; here on a machine
        // whose culture writes decimals with a comma.
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            string replicate = "<Replicate SeqNo='MINIMUM' Result='3' Comment='' Analyst='AD' Date='01/19/2024 10:00 AM' ViolType='1' ViolValue='HIGH'/>";
            LWReplicateMgmtLibrary.ProcessingInformation info = new LWReplicateMgmtLibrary.ProcessingInformation();
            info.LoadFromXml("<ProcessingInformation><Output Method='MIN' MethodAppliedOn='ALL_REPLICATES'>" + replicate + "</Output>"
                + "<GraphConfigurations><ErrorBarSettings ShowErrorBar='true' CalculationMethod='Percentage' Value='0.5'/></GraphConfigurations>"
                + "<StandardCalculations>" + replicate + "</StandardCalculations></ProcessingInformation>");
            System.Xml.Linq.XElement saved = System.Xml.Linq.XElement.Parse(info.SaveAsXml());
            Assert.Equal("1", (string)saved.Element("Output").Element("Replicate").Attribute("ViolType"));
            Assert.Equal("HIGH", (string)saved.Element("StandardCalculations").Element("Replicate").Attribute("ViolValue"));
            Assert.Equal("0.5", (string)saved.Element("GraphConfigurations").Element("ErrorBarSettings").Attribute("Value"));
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
