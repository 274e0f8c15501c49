using System;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.ServiceModel;
using LWIMCServiceContracts;
using Xunit;

/// <summary>
/// The instrument maintenance and calibration service (087) through a client of the started host
/// (hosts/IMCService/start, which signs in through hosts/ALSService and mails through
/// hosts/DataServices), over the seeded instruments.
/// </summary>
public class IMCServiceTests
{
    private static object Scalar(string sql, string instrument)
    {
        using (OleDbConnection connection = new OleDbConnection("Provider=MSDAORA;Data Source=LIMS;User ID=LIMS;Password=LIMS"))
        using (OleDbCommand command = new OleDbCommand(sql, connection))
        {
            command.Parameters.AddWithValue("INSTCODE", instrument);
            connection.Open();
            return command.ExecuteScalar();
        }
    }

    [Fact]
    public void ScanWarnsOfTheDueCalibrationAndMaintenanceAndTakesTheOverdueInstrumentOutOfService()
    {
        // As seeded: no warning sent yet, both instruments available (the host's own scan at its start may have run).
        foreach (string instrument in new[] { "BAL01", "BAL02", "BAL03", "BAL04", "BAL05", "PHM01", "CEN01" })
        {
            Scalar("UPDATE IMCINSTCALI SET CALIB_EMAIL_WARN_DATETIME = NULL WHERE INSTCODE = ?", instrument);
            Scalar("UPDATE INSTLIST SET INSTSTATUS = '1' WHERE INSTCODE = ?", instrument);
        }
        Scalar("UPDATE IMCINSTMAINT SET MAINT_EMAIL_WARN_DATETIME = NULL WHERE INSTCODE = ?", "CEN01");

        DateTime started = DateTime.UtcNow;
        using (ChannelFactory<ILWIMCService> factory = new ChannelFactory<ILWIMCService>("LWIMCService"))
        {
            factory.CreateChannel().StartInstrumentMaintenanceScanningProcess();
        }

        // The balances, due in two days, are warned of once their mails are sent (a new e-mail session each:
        // with the host's own scan at its start, more than Mono's default of 10 at a time); the overdue pH meter is
        // marked unavailable and gets no warning; the centrifuge, due in a month, is left alone.
        Assert.IsType<DateTime>(Scalar("SELECT CALIB_EMAIL_WARN_DATETIME FROM IMCINSTCALI WHERE INSTCODE = ?", "BAL01"));
        string[] mails = Directory.GetFiles(Path.Combine(SignedOn.Root(), "run", "mail", "new"))
            .Where(file => File.GetLastWriteTimeUtc(file) >= started).Select(File.ReadAllText).ToArray();
        Assert.Equal(5, mails.Count(text => text.Contains("X-RcptTo: lab@example.com")));
        Assert.Contains("X-RcptTo: lab@example.com", Assert.Single(mails, text => text.Contains("BAL01 is due for calibration")));
        Assert.Equal("1", Scalar("SELECT INSTSTATUS FROM INSTLIST WHERE INSTCODE = ?", "BAL01"));
        Assert.Equal("0", Scalar("SELECT INSTSTATUS FROM INSTLIST WHERE INSTCODE = ?", "PHM01"));
        Assert.Equal(DBNull.Value, Scalar("SELECT CALIB_EMAIL_WARN_DATETIME FROM IMCINSTCALI WHERE INSTCODE = ?", "PHM01"));
        Assert.Equal(DBNull.Value, Scalar("SELECT CALIB_EMAIL_WARN_DATETIME FROM IMCINSTCALI WHERE INSTCODE = ?", "CEN01"));
        Assert.Equal("1", Scalar("SELECT INSTSTATUS FROM INSTLIST WHERE INSTCODE = ?", "CEN01"));
        // The centrifuge's maintenance, due in three days, is warned of to its own recipients.
        Assert.IsType<DateTime>(Scalar("SELECT MAINT_EMAIL_WARN_DATETIME FROM IMCINSTMAINT WHERE INSTCODE = ?", "CEN01"));
        Assert.Contains("CEN01 is due for maintenance", Assert.Single(mails, text => text.Contains("X-RcptTo: service@example.com")));
    }
}
