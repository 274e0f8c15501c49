using LWPlatform;
using Xunit;

/// <summary>
/// The password check of the change-password page (UserMgmt/ChangePassword.aspx) and of the
/// re-authentication after a time-out, against the seeded user ADMIN / admin.
/// </summary>
[Collection("LogonInfo")]
public class UserManagementTests
{
    [Fact]
    public void PasswordIsCheckedAgainstTheStoredHash()
    {
        LogonInfo.ConnectionString = "Provider=MSDAORA;Data Source=LIMS;User ID=LIMS;Password=LIMS";
        LogonInfo.DatabaseType = "ORACLE";
        UserManagement users = new UserManagement();

        Assert.Equal(1, users.GetUserNumber("admin", "LIMS"));
        Assert.True(users.IsValidPassword(1, "admin", "LIMS"));
        Assert.False(users.IsValidPassword(1, "Admin", "LIMS"));
    }
}
