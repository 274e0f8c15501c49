using System.Data;
using System.Windows.Forms;
using LWPlatform;
using Xunit;

/// <summary>
/// The privilege list (PRIVS) as PrivilegeMaster's buttons keep it.
/// </summary>
[Collection("LogonInfo")]
public class PrivilegeMasterTests
{
    [Fact]
    public void PrivilegeIsAddedAndDeletedThroughTheDialogButDuplicateCodesAreRefused()
    {
        SignedOn.Admin();
        using (PrivilegeMaster dialog = new PrivilegeMaster())
        {
            dialog.Show();
            Add(dialog, "APPROVE_INVOICE", "Approve invoices");
            Assert.Equal("Approve invoices", Description("APPROVE_INVOICE"));

            // The saved privilege stays selected; Delete removes it once confirmed.
            Dialogs.Click(dialog, "btnDeletePrivilege_Click");
            Assert.Null(Description("APPROVE_INVOICE"));

            Add(dialog, "SEND_EMAIL", "Another meaning");
            Assert.Equal("Send e-mail", Description("SEND_EMAIL"));
        }
    }

    private static void Add(PrivilegeMaster dialog, string code, string description)
    {
        Dialogs.Click(dialog, "btnAdd_Click");
        Dialogs.Field<TextBox>(dialog, "txtURValue").Text = code;
        Dialogs.Field<TextBox>(dialog, "txtPrivDesc").Text = description;
        Dialogs.Click(dialog, "btnSave_Click");
    }

    private static object Description(string code)
    {
        return LogonInfo.CreateDatabase().ExecuteScalar(CommandType.Text, "SELECT PRIVDESCR FROM PRIVS WHERE URVALUE = '" + code + "'");
    }
}
