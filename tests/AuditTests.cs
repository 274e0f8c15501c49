/*
 * Writes an audit row through LWAuditFactory, reads it back from AUDITTRAIL by a unique marker,
 * and checks its checksum against what AuditChecksumViewer reports, both before and after the row
 * is changed by plain SQL. A second test fills in and confirms ESignDialog while no authentication
 * proxy is set. RowsFailingTheChecksum opens the viewer, clicks its view handler and pumps events
 * until the background work and progress bar are done. Each test signs on as admin first, because
 * the audit and dialog code read LogonInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LWPlatform;
using PRILETOR.LWALSContract;
using Xunit;

/// <summary>
/// The audit trail: rows written by LWAuditFactory carry an MD5 checksum (077) that
/// AuditChecksumViewer checks, and whose fixing it lets through after an e-signature (ESignDialog).
/// </summary>
[Collection("LogonInfo")]
[Trait("Category", "Dialog")]
public class AuditTests
{
    [Fact]
    public void AuditRowKeepsItsChecksumUntilItIsChangedOutsideTheProgram()
    {
        SignedOn.Admin();
        // The GUID makes NEWVALUETEXT unique, so rows left by earlier runs cannot match the query
        // below.
        string marker = "Received " + Guid.NewGuid().ToString("N");
        LWAuditFactory audit = new LWAuditFactory();
        audit.Add(new List<AuditProperty> { new AuditProperty { PropertyName = "SampleComment", DataType = LWAuditFactory.PropertyDataTypeEnum.STRING, OriginalValue = "Logged", NewValue = marker } },
            false, "SAMPLE", false, "AA00001", "ADMIN");
        Assert.True(audit.AuditTrailSuccess);

        // Single throws unless exactly one row carries the marker, so the row written just now is
        // the one checked.
        DataRow row = LogonInfo.CreateDatabase().ExecuteDataSet(CommandType.Text, "SELECT KEYCOUNTER, AUDITCHECKSUM, REASON FROM AUDITTRAIL WHERE NEWVALUETEXT = '" + marker + "'").Tables[0].Rows.Cast<DataRow>().Single();
        Assert.Matches("^[0-9a-f]{32}$", row["AUDITCHECKSUM"].ToString());
        Assert.Equal("Audited in Silent mode", row["REASON"]);
        int key = Convert.ToInt32(row["KEYCOUNTER"]);
        // Before any change, the new row must pass its checksum.
        Assert.DoesNotContain(key, RowsFailingTheChecksum());

        // The text is changed without recomputing AUDITCHECKSUM, so the viewer must now list this
        // KEYCOUNTER.
        LogonInfo.CreateDatabase().ExecuteNonQuery(CommandType.Text, "UPDATE AUDITTRAIL SET NEWVALUETEXT = 'Rejected' WHERE KEYCOUNTER = " + key);
        Assert.Contains(key, RowsFailingTheChecksum());
    }

    [Fact]
    public void SignedOnUserSignsWithTheirPasswordWhereNoAuthenticationTypeIsKnown()
    {
        SignedOn.Admin();
        LogonInfo.Password = "admin";
        ILWAuthentication proxy = LogonInfo.TheAuthenticationProxy;
        LogonInfo.TheAuthenticationProxy = null;   // no registry or workstation exception to read
        try
        {
            using (ESignDialog dialog = new ESignDialog())
            {
                dialog.Show();
                Dialogs.Field<TextBox>(dialog, "txtUser").Text = "ADMIN";
                Dialogs.Field<TextBox>(dialog, "txtPassword").Text = "admin";
                Dialogs.Field<ComboBox>(dialog, "cmbComments").Text = "Data entry error";
                Dialogs.Click(dialog, "btnOk_Click");
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("Data entry error", dialog.ESignComments);
            }
        }
        finally
        {
            // Restores the proxy even when an assertion fails, because later tests in the
            // LogonInfo collection read it.
            LogonInfo.TheAuthenticationProxy = proxy;
        }
    }

    /// <summary>
    /// The rows up to today that AuditChecksumViewer's View lists as failing their checksum.
    /// </summary>
    private static List<int> RowsFailingTheChecksum()
    {
        using (AuditChecksumViewer viewer = new AuditChecksumViewer())
        {
            viewer.Show();
            Dialogs.Click(viewer, "viewBtn_Click");
            // The worker field is read anew on each pass, and the null check lets the wait
            // continue until the field has been set.
            Dialogs.Pump(() => Dialogs.Field<BackgroundWorker>(viewer, "bg") != null && !Dialogs.Field<BackgroundWorker>(viewer, "bg").IsBusy);
            // Pump gives up after 30 seconds without failing, so a slow viewer shows up as a wrong
            // list, not as a timeout.
            Dialogs.Pump(() => !Dialogs.Field<System.Windows.Forms.ProgressBar>(viewer, "progressBar1").Visible);
            // Each failing row's KEYCOUNTER, taken from the viewer's dtInvalidChecksum table.
            return Dialogs.Field<DataTable>(viewer, "dtInvalidChecksum").Rows.Cast<DataRow>().Select(failing => Convert.ToInt32(failing["KEYCOUNTER"])).ToList();
        }
    }
}
