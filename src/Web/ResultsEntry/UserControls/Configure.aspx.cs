/*
 * Localizes the page from session values and, on first load, fills the SampleFields control's grid
 * with condition fields read from the user's database. On Apply, SampleFields gathers the selected
 * criteria and a client script named SaveClickOccur is queued. Errors are logged through two
 * different paths.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;
using LWBusinessLayer;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;


public partial class Configure : System.Web.UI.Page
{
    /// <summary>
    /// This runs before controls are built, so the culture set here applies to the whole request.
    /// </summary>
    protected override void InitializeCulture()
    {
        // Read stored culture from Session

        string culture = (string)Session["CultureName"];
        // A missing or empty name leaves the thread cultures unchanged.
        if (!String.IsNullOrEmpty(culture))
        {
            // Set the culture
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
        }
        base.InitializeCulture();
    }
    /// <summary>
    /// Set only on first load, from Session["DtCriteria"] or a new empty table.
    /// </summary>
    DataTable DTFiledTemp;

    private void LogErrorToDB(Exception ex)
    {
        // If the user name is missing, only a message is written and nothing is logged.
        if (Session["UserName"] == null)
        {
            Response.Write("Session expired");
            return;
        }
        WebAuthentication objWebAuth = (WebAuthentication)Session["authenticateObject"];
        Database db = objWebAuth.CreateDatabase();

        // Constructing the handler is the logging step, and the instance is not kept.
        WebExceptionHandler objException = new WebExceptionHandler(ex, db, "LWWebTop", "", "", objWebAuth);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                // The folder is the upper-cased session language, so "en" gives
                // ../../images/EN/Apply_Reg.gif.
                btnOk.ImageUrl = "../../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/Apply_Reg.gif";
                btnOk.Attributes.Add("onmouseover", "this.src='../../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/Apply_Hov.gif';");
                btnOk.Attributes.Add("onmouseout", "this.src='../../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/Apply_Reg.gif';");

                btnCancel.ImageUrl = "../../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/Cancel1_Reg.gif";
                btnCancel.Attributes.Add("onmouseover", "this.src='../../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/Cancel1_Hov.gif';");
                btnCancel.Attributes.Add("onmouseout", "this.src='../../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/Cancel1_Reg.gif';");

                WebAuthentication objWebAuth = (WebAuthentication)Session["authenticateObject"];
                DTFiledTemp = Session["DtCriteria"] != null ? (DataTable)Session["DtCriteria"] : new DataTable();

                SampleDialogueClass objSD = new SampleDialogueClass();
                // The database name and type come from the session's authentication object.
                SampleFields.PopulateConfigGridView(objSD.PopulateConditionFldDatatable(Convert.ToString(objWebAuth.DatabaseName), Convert.ToString(objWebAuth.DatabaseType)));
            }
            // This sits outside the IsPostBack check, so the title is set on postbacks too.
            Title = UICommonFunctions.GetI18NString(11663, "Configure");
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }

    protected void btnOk_Click(object sender, EventArgs e)
    {
        try
        {
            SampleFields.GetSelectedCriteria();
            // The script runs in the browser after the response loads, and only if the previous
            // call did not throw.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "SaveClickOccur();", true);
        }
        catch (Exception ex)
        {
            // This handler logs through LWErrorHandler and skips the session check in
            // LogErrorToDB.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.AllUsers.ToString(), LWPlatform.Error.LOG_TYPE.OtherErrors.ToString());
        }
    }
}
