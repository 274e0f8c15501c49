using System;
using System.Data;
using System.Windows.Forms;
using LWPlatform;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

/// <summary>
/// The users' classes as the licence setup (088) saves them from its Users tab.
/// </summary>
[Collection("LogonInfo")]
[Trait("Category", "Dialog")]
public class LicenseSetupTests
{
    [Fact]
    public void ApplyOnTheUsersTabKeepsAClassTheListHasNoNameFor()
    {
        SignedOn.Admin();
        Database database = LogonInfo.CreateDatabase();
        // ANALYST as a floating web session (32), which the web sign-on knows and the class list does not name.
        database.ExecuteNonQuery(CommandType.Text, "UPDATE USERHEAD SET USER_CLASS = 32 WHERE INITIALS = 'ANALYST'");
        try
        {
            using (Form form = new Form())
            {
                LWLicenseSetupUserControl setup = new LWLicenseSetupUserControl();
                form.Controls.Add(setup);
                form.Show();
                Dialogs.Field<TabControl>(setup, "licenseSetupTab").SelectedIndex = 1;
                Dialogs.Click(setup, "btnApply_Click");
            }

            Assert.Equal("32", Convert.ToString(database.ExecuteScalar(CommandType.Text, "SELECT USER_CLASS FROM USERHEAD WHERE INITIALS = 'ANALYST'")));
            Assert.Equal("8", Convert.ToString(database.ExecuteScalar(CommandType.Text, "SELECT USER_CLASS FROM USERHEAD WHERE INITIALS = 'ADMIN'")));
        }
        finally
        {
            database.ExecuteNonQuery(CommandType.Text, "UPDATE USERHEAD SET USER_CLASS = NULL WHERE INITIALS = 'ANALYST'");
        }
    }
}
