using System;
using System.Data;
using System.Data.Common;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;

/// <summary>
/// A field of a sample login template (DATASTORE KEY1='WSLTEST', KEY2='USERFLDS', KEY3=template
/// name, DATA=the SampleLoginConfiguration XML that GenerateTemplate1 saves), and the reads of the
/// saved templates. The database is the signed-in user's, as for Location.
/// </summary>
[Serializable]
public class Template
{
    public string TableName = string.Empty;
    public string FieldName = string.Empty;
    public string Alias = string.Empty;
    public string PickList = string.Empty;
    public bool ReadOnly;
    public bool Mandatory;
    public bool Upper;
    public string FieldType = string.Empty;
    public int FieldSize;
    public string FieldValue = string.Empty;
    public string ReportTemplateName = string.Empty;
    public string ReportTemplateFileName = string.Empty;
    public string LabelName = string.Empty;
    public string LabelFormat = string.Empty;
    public bool AllowIntranetPrint;
    public string ControlName = string.Empty;
    public string ControlType = string.Empty;

    private const string LastAccessCookie = "LastAccessSampleTemplate";

    private static Database CreateDatabase()
    {
        return ((LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"]).CreateDatabase();
    }

    /// <summary>The saved template names, column KEY3.</summary>
    public DataTable GetTemplateNames(string dbName)
    {
        return CreateDatabase().ExecuteDataSet(CommandType.Text,
            "SELECT KEY3 FROM DATASTORE WHERE KEY1 = 'WSLTEST' AND KEY2 = 'USERFLDS' ORDER BY KEY3").Tables[0];
    }

    /// <summary>The XML of the named template, empty when there is none.</summary>
    public string GetXMLTemplate(string templateName, string dbName)
    {
        Database database = CreateDatabase();
        DbCommand command = database.GetSqlStringCommand("SELECT DATA FROM DATASTORE WHERE KEY1 = 'WSLTEST' AND KEY2 = 'USERFLDS' AND KEY3 = ?");
        database.AddInParameter(command, "KEY3", DbType.String, templateName.ToUpper());
        return Convert.ToString(database.ExecuteScalar(command));
    }

    /// <summary>Remembers the template last chosen in this browser.</summary>
    public void SaveLastAccessSampleTemplate(string templateName)
    {
        HttpCookie cookie = new HttpCookie(LastAccessCookie, templateName);
        cookie.Expires = DateTime.Now.AddYears(1);
        HttpContext.Current.Response.Cookies.Set(cookie);
    }

    /// <summary>The template last chosen in this browser, empty when none was.</summary>
    public string SetLastAccessSampleTemplate()
    {
        HttpCookie cookie = HttpContext.Current.Request.Cookies[LastAccessCookie];
        return cookie == null ? string.Empty : cookie.Value;
    }
}
