/*
 * Tests of the process scheduler, reached over a duplex WCF channel on the
 * netTcpLWPSServiceEndPoint endpoint, and of its configuration class, called directly against
 * LIMS. Every service call carries a security token. The Token field holds the one the service
 * accepts, and tests that pass a different string expect the call to be refused or ignored. Tests
 * that pause the service, add schedules or change settings restore what they changed in finally
 * blocks. The LIMS collection runs them one at a time with other tests that share that database.
 */
using System;
using System.Data;
using System.Data.Common;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PRILETOR.LWPSServiceConfiguration;
using PRILETOR.LWPSServiceContract;
using PRILETOR.LWPSServiceDataContract;
using Xunit;

/// <summary>
/// The process scheduler as its clients reach it: hosts/PSService (signed in through the platform
/// services) on endpoint netTcpLWPSServiceEndPoint, against the seeded daily schedule.
/// </summary>
[Collection("LIMS")]
public class ProcessSchedulerTests
{
    /// <summary>
    /// A duplex channel needs an object implementing the callback contract. This class compiles
    /// empty, so that contract declares no members that need implementing.
    /// </summary>
    class Client : ILWPSAutoSchedulerCallBack
    {
    }

    static readonly PSServiceSecurityToken Token = new PSServiceSecurityToken { SecurityToken = "LWKS" };

    static ILWPSAutoScheduler Connect()
    {
        // Each call builds a new factory and channel, so tests share no channel state.
        return new DuplexChannelFactory<ILWPSAutoScheduler>(new InstanceContext(new Client()), "netTcpLWPSServiceEndPoint").CreateChannel();
    }

    [Fact]
    public void StatusIsGivenForTheServiceTokenOnly()
    {
        ILWPSAutoScheduler scheduler = Connect();
        Assert.True(scheduler.StartClientNotification(Token));
        Assert.Equal("ADMIN", scheduler.GetServiceConnectionInformation(Token).UserInitials);
        Assert.NotEqual(PSServiceStatusEnum.Paused, scheduler.GetServiceStatus(Token));
        // A token differing from the service's one gets the status InvalidToken back rather than a
        // fault.
        Assert.Equal(PSServiceStatusEnum.InvalidToken, scheduler.GetServiceStatus(new PSServiceSecurityToken { SecurityToken = "LWK" }));
        try
        {
            Assert.True(scheduler.PauseSchedule(Token));
            Assert.Equal(PSServiceStatusEnum.Paused, scheduler.GetServiceStatus(Token));
        }
        finally
        {
            // Resuming in finally leaves the scheduler running for other tests even when an
            // assertion inside the try fails.
            Assert.True(scheduler.ResumeScheduler(Token));
        }
        Assert.NotEqual(PSServiceStatusEnum.Paused, scheduler.GetServiceStatus(Token));
    }

    [Fact]
    public void ImmediateRunLogsTheDueSampleOnce()
    {
        ILWPSAutoScheduler scheduler = Connect();
        scheduler.ImmediateScheduleExecution(Token);
        // The second run must not log the schedule again, which the single row checked below
        // proves.
        scheduler.ImmediateScheduleExecution(Token);

        // The daily 08:00 schedule is due within the day ahead (PREVIEW_DAYS_WEEKLY 1): one sample,
        // logged through SIMC with the schedule's analysis, its number kept in PSSCHEDULE.
        DataTable scheduled = Lims.Connect().ExecuteDataSet(CommandType.Text,
            "SELECT PSSAMPNO, PSORIGINALTIME FROM PSSCHEDULE WHERE PSLOCCODE = 'LOC1' AND PSPARENTID = '1'").Tables[0];
        Assert.Single(scheduled.Rows);
        Assert.Equal(new TimeSpan(8, 0, 0), Convert.ToDateTime(scheduled.Rows[0]["PSORIGINALTIME"]).TimeOfDay);
        string sampleNumber = Convert.ToString(scheduled.Rows[0]["PSSAMPNO"]);
        Assert.Equal("LOC1", Lims.Connect().ExecuteScalar(CommandType.Text, "SELECT LOCCODE FROM SAMPLE WHERE SAMPNO = '" + sampleNumber + "'"));
        Assert.Equal("PH", Lims.Connect().ExecuteScalar(CommandType.Text, "SELECT ACODE FROM ANALYSIS WHERE SAMPNO = '" + sampleNumber + "'"));
    }

    [Fact]
    public void ImmediateRunIsTurnedAwayWithoutTheServiceToken()
    {
        ILWPSAutoScheduler scheduler = Connect();
        // The last run time is read with the valid token, so it can be compared after the refused
        // request.
        DateTime lastRun = scheduler.GetNextUpdateTimeData(Token).LastUpdateTime;

        scheduler.ImmediateScheduleExecution(new PSServiceSecurityToken { SecurityToken = "LWK" });

        // An unchanged last update time shows that the request with the wrong token ran nothing.
        Assert.Equal(lastRun, scheduler.GetNextUpdateTimeData(Token).LastUpdateTime);
    }

    [Fact]
    public void HourlyScheduleWithoutStartTimeLogsItsSlotOfToday()
    {
        // Every hour from yesterday ten minutes after this time, with no start time: its slot ten minutes
        // ahead is due (preview 59 minutes by default) and logs the seeded schedule's LOC1 sample.
        DateTime anchor = DateTime.Now.AddDays(-1).AddMinutes(10);
        // This drops the fraction of a second: 10:15:30.123 becomes 10:15:30. The time read back
        // at the end can then equal the anchor exactly.
        anchor = anchor.AddTicks(-(anchor.Ticks % TimeSpan.TicksPerSecond));
        Database database = Lims.Connect();
        DbCommand main = database.GetSqlStringCommand("INSERT INTO PSTIMEMAIN (PSID, PSINTERVALTYPE, PSINTERVAL, PSTIME, PSENABLED) VALUES ('HOURLY', 'X HOURS', 1, ?, 1)");
        database.AddInParameter(main, "PSTIME", DbType.DateTime, anchor);
        // This copies the seeded head '1' under id '2' and the HOURLY schedule, so the logged
        // sample takes LOC1 and the seeded analyses.
        DbCommand head = database.GetSqlStringCommand("INSERT INTO PSTIMEHEAD (PSTIMEHEADID, PSID, PSINTERVALTYPE, PSTIME, PSLOCCODE, PSLOCDESCR, PSLOCOWNER, PSOWNER, PSPRIORITY, "
            + "PSNUMBEROFLABELS, PSOKTOCOLLECT, PSANALYSES, PSEVENT) SELECT '2', 'HOURLY', 'X HOURS', ?, PSLOCCODE, PSLOCDESCR, PSLOCOWNER, PSOWNER, PSPRIORITY, "
            + "PSNUMBEROFLABELS, PSOKTOCOLLECT, PSANALYSES, PSEVENT FROM PSTIMEHEAD WHERE PSTIMEHEADID = '1'");
        database.AddInParameter(head, "PSTIME", DbType.DateTime, anchor);
        try
        {
            database.ExecuteNonQuery(main);
            database.ExecuteNonQuery(head);
            Connect().ImmediateScheduleExecution(Token);

            DataTable scheduled = database.ExecuteDataSet(CommandType.Text, "SELECT PSORIGINALTIME FROM PSSCHEDULE WHERE PSPARENTID = '2'").Tables[0];
            Assert.Single(scheduled.Rows);
            // The anchor is yesterday at now plus 10 minutes. With hourly repeats, today's slot is
            // that time plus one day. At 14:00, for example, the anchor is 14:10 yesterday and the
            // expected slot is 14:10 today, which is inside the 59-minute preview.
            Assert.Equal(anchor.AddDays(1), Convert.ToDateTime(scheduled.Rows[0]["PSORIGINALTIME"]));
        }
        finally
        {
            // Samples and analyses are found through PSSCHEDULE, so they must be deleted before
            // PSSCHEDULE's rows, or the subquery would find nothing.
            foreach (string table in new[] { "ANALYSIS", "SAMPLE" })
                database.ExecuteNonQuery(CommandType.Text, "DELETE FROM " + table + " WHERE SAMPNO IN (SELECT PSSAMPNO FROM PSSCHEDULE WHERE PSPARENTID = '2')");
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM PSSCHEDULE WHERE PSPARENTID = '2'");
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM PSTIMEHEAD WHERE PSID = 'HOURLY'");
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM PSTIMEMAIN WHERE PSID = 'HOURLY'");
        }
    }

    [Fact]
    public void SettingsAreSavedAndReadBackWithDatesAsMilliseconds()
    {
        PSUserInfo user = new PSUserInfo { UserInitial = "ADMIN", UserID = 1, Database = "LIMS", DatabaseType = "ORACLE", TheConnection = Lims.Connect() };
        PSServiceConfiguration configuration = new PSServiceConfiguration();
        // These settings are read before any change, so the finally block can save them back.
        PSConfiguration saved = configuration.GetProcessSchedulerConfiguration(user);
        try
        {
            PSConfiguration changed = new PSConfiguration();
            changed.SystemSettingList.Add(new SystemSetting { Key = "PS_SERVICE_START_DATETIME", KeyValue = new DateTime(2001, 1, 2).ToString(), SettingDataType = "DATETIME", ToolTip = "" });
            changed.UserFieldList.Add(new UserField { Name = "PSUSER1", MappedField = "PROJECT", DisplayName = "Project", IsComboBox = false, IsRequired = true });
            configuration.SaveProcessSchedulerConfiguration(changed, user);

            PSConfiguration read = configuration.GetProcessSchedulerConfiguration(user);
            // The raw value is milliseconds since DateTime.MinValue. 2 January 2001 is 730,486
            // days after it, so the raw value is 730,486 × 86,400,000 = 63,113,990,400,000.
            Assert.Equal(new DateTime(2001, 1, 2).Subtract(DateTime.MinValue).TotalMilliseconds.ToString(), read.SystemSettingList[0].RawKeyValue);
            // KeyValue converts the stored milliseconds back to the same date.
            Assert.Equal(new DateTime(2001, 1, 2), Convert.ToDateTime(read.SystemSettingList[0].KeyValue));
            Assert.True(read.UserFieldList[0].IsRequired);
            Assert.Equal("PROJECT", read.UserFieldList[0].MappedField);
        }
        finally
        {
            configuration.SaveProcessSchedulerConfiguration(saved, user);
        }
    }
}
