using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

/// <summary>Sample login (~/SampleLogin/SampleLogin.aspx): template, location, log in.</summary>
public partial class WebSiteTests
{
    private const string Content = "ctl00$ContentPlaceHolder3$";

    /// <summary>Opens sample login, chooses the template and types the location (Enter posts the hidden load button).</summary>
    private static Browser OpenSampleLogin(string template, string location)
    {
        return LogIn("ADMIN", "admin").Get("SampleLogin/SampleLogin.aspx")
            .Post("__EVENTTARGET", Content + "TemplateDropDown", Content + "TemplateDropDown", template)
            .Post(Content + "LocCodeTextBox", location, Content + "button", "");
    }

    private static Database Lims()
    {
        return new GenericDatabase("Provider=MSDAORA;Data Source=LIMS;User ID=LIMS;Password=LIMS", OleDbFactory.Instance);
    }

    [Fact]
    public void SampleLoginStoresTheSampleWithTheLocationTestsAndABatchNumber()
    {
        Browser browser = OpenSampleLogin("STANDARD", "LOC1").Post(Content + "LogInButton", "Login");

        string sampleNumber = Regex.Match(browser.Html, @"alert\('Sample logged in successfully.\\nSample No : (\w+)'\)").Groups[1].Value;
        Assert.NotEqual("", sampleNumber);
        Database database = Lims();
        DbCommand sample = database.GetSqlStringCommand("SELECT LOCCODE, LOGBATCH, LOGUSER FROM SAMPLE WHERE SAMPNO = ?");
        database.AddInParameter(sample, "SAMPNO", DbType.String, sampleNumber);
        DataRow row = database.ExecuteDataSet(sample).Tables[0].Rows[0];
        Assert.Equal("LOC1", row["LOCCODE"]);
        Assert.Equal("ADMIN", row["LOGUSER"]);
        Assert.Matches(@"^\d{9}$", (string)row["LOGBATCH"]);
        DbCommand analyses = database.GetSqlStringCommand("SELECT ACODE FROM ANALYSIS WHERE SAMPNO = ? ORDER BY ACODE");
        database.AddInParameter(analyses, "SAMPNO", DbType.String, sampleNumber);
        DataTable codes = database.ExecuteDataSet(analyses).Tables[0];
        Assert.Equal(new object[] { "COND", "PH" }, new[] { codes.Rows[0][0], codes.Rows[1][0] });
    }

    [Fact]
    public void SampleLoginRefusesAnEmptyMandatoryTemplateField()
    {
        Database database = Lims();
        database.ExecuteNonQuery(CommandType.Text, "INSERT INTO DATASTORE (KEY1, KEY2, KEY3, VERSION, DATA, HSEC) VALUES ('WSLTEST', 'USERFLDS', 'REQUIRED', 0, "
            + "'<Template><SampleLoginConfiguration><CONTROL TableName=\"SAMPLE\" FieldName=\"SAMPCOL\" Alias=\"Collected By\" PickList=\"\" ReadOnly=\"false\" "
            + "Mandatory=\"true\" Upper=\"false\" FieldType=\"System.String\" FieldSize=\"40\"/></SampleLoginConfiguration></Template>', 0)");
        try
        {
            object before = database.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM SAMPLE");
            Browser browser = OpenSampleLogin("REQUIRED", "LOC1").Post(Content + "DynamicUI$SAMPLE@SAMPCOL", "", Content + "LogInButton", "Login");

            Assert.Contains("alert('Please enter value for Collected By')", browser.Html);
            Assert.Equal(before, database.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM SAMPLE"));
        }
        finally
        {
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM DATASTORE WHERE KEY1 = 'WSLTEST' AND KEY2 = 'USERFLDS' AND KEY3 = 'REQUIRED'");
        }
    }
}
