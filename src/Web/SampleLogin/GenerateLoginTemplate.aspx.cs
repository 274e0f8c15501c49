/*
 * Sets up a login template for the SAMPLE and SUSERFLDS tables on a page that only signed-in users
 * with the matching menu privilege may open. Page_Load first checks the session user and the
 * privilege for this page's path. It then configures the LoginTemplate control's tables and hidden
 * fields, and binds it. A static web method lets client script delete the workstation session held
 * in the session's authentication object. Failures are logged through LWErrorHandler or
 * WebExceptionHandler.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.VisualBasic;
using LWPlatform;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.Services;

public partial class GenerateLoginTemplate : System.Web.UI.Page
{
    #region WebMethods

    [WebMethod]
    public static void DeleteSession()
    {
        try
        {
            // With no authentication object in session, nothing is deleted. A missing
            // WorkStationId makes ToString throw, and the catch logs it at low security level.
            WebAuthentication authenticateObject = (WebAuthentication)HttpContext.Current.Session["authenticateObject"];
            if (authenticateObject != null)
                authenticateObject.DeleteSession(HttpContext.Current.Session["WorkStationId"].ToString(), authenticateObject.DatabaseName);
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(), LWPlatform.Error.LOG_TYPE.GUI.ToString());
        }
    }
    #endregion

    #region Private Methods
    private void showHelp()
    {

        try
        {
            // Help failures are logged and swallowed, so a missing help link never stops the page
            // loading.
            string helpHtml = HelpMaps.GetHtmlHelpLink(HelpMaps.HelpMapIds.LOGINTEMPLATE);
            ((MasterPage_MasterPage)(this.Page.Master)).LitHelpLinkText = helpHtml;
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(), LWPlatform.Error.LOG_TYPE.GUI.ToString());
        }
    }

    protected override void InitializeCulture()
    {
        var UserCulture = (string)Session["CultureName"];
        if (!string.IsNullOrEmpty(UserCulture))
        {
            // A specific culture is needed for number and date formatting, while the UI culture
            // may stay neutral. An empty or missing CultureName keeps the thread defaults.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(UserCulture);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(UserCulture);
        }
        base.InitializeCulture();
    }

    private void LogErrorToDB(Exception ex)
    {
        // Without a user in session the error cannot be tied to an authenticated database, so the
        // user is sent back to login instead.
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
        }
        else
        {
            WebAuthentication Authenticate = (WebAuthentication)Session["authenticateObject"];
            Database wcfDb = Authenticate.CreateDatabase();
            // Constructing the handler with the session's authentication object and database is
            // the whole logging step. The instance itself is not kept.
            WebExceptionHandler webEx = new WebExceptionHandler(ex, wcfDb, "LWWebTop", "", "", Authenticate);
        }
    }
    #endregion

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                showHelp();

                ConfigurationSettings webconfig = ConfigurationSettings.getInstance();
                // Privileges are looked up by the upper-cased page path, so the key matches
                // regardless of URL casing.
                string SelectedMenu = "/SampleLogin/GenerateLoginTemplate.aspx".ToUpperInvariant();

                if (webconfig.CheckPrivileges(SelectedMenu) == false)
                {
                    Response.Redirect("~/LWPages/Home.aspx");
                }
                // Tables and hidden fields are set on every request, before either bind call, so
                // both first load and postback see the same configuration.
                LoginTemplate.TableNames.Add("SAMPLE");
                LoginTemplate.TableNames.Add("SUSERFLDS");
                LoginTemplate.HiddenFields.AddRange(new string[] { "HSEC", "HSEC1", "LOCCODE", "MODUSER", "MODDATE", "SAMPNO", 
                "SAMPNO1", "SSTATUS", "VALDATE", "VALUSER", "INVDATE", "INVNO", "EXPDATE", "CURRENT_STATE" });
                // First load does a full DataBind. Postbacks only rebind data so control state is
                // kept.
                if (!IsPostBack)
                {
                    this.Title = UICommonFunctions.GetI18NString(12504, "Generate Login Template");
                    LoginTemplate.DataBind();
                }
                else
                    LoginTemplate.BindData();

                Session["PageName"] = "Template Setup";
                Session["MainMenu"] = "Login";
            }
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }
    #endregion
}
