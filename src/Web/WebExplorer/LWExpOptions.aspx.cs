/*
 * Code-behind for a page where a signed-in user views and changes three explorer display options:
 * how many days of data to show, whether dates include the time, and whether non-reportable
 * analyses are listed. Page_Load sends away users with no session user name or without the page
 * privilege, then builds the explorer service from the session's authentication object and, on
 * first load only, fills the controls from it. Either OK button runs OKButton_Click, which reads
 * the controls back and saves them through the service instance Page_Load created earlier in the
 * same request. Every method except InitializeCulture catches exceptions and logs them to the
 * database instead of rethrowing.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ExplorerBusiness;
using System.Web.Services;
using LWPlatform;
using System.Threading;
using System.Globalization;


public partial class LWExpOptions : System.Web.UI.Page
{
    /// <summary>
    /// Created in every Page_Load, so click handlers that run later in the same request can use it.
    /// </summary>
    ExplorerBusiness.LWWebExplorerService theLWWebExbService;
    /// <summary>
    /// These three hold the values read from the controls in OKButton_Click just before they are
    /// saved.
    /// </summary>
    int NoOfDays = 0;
    bool isDisplayNonReportableAnal = false;
    bool isDisplayFullDateFormat = false;

    #region Web Methods
    
    /// <summary>
    /// Static page method that client script can call to end the current workstation session.
    /// </summary>
    [WebMethod]
    public static void DeleteSession()
    {
        try
        {
            // If the session has no authentication object, nothing is deleted and no error is
            // logged.
            LWPlatform.WebAuthentication theWebAuthenticationService = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
            if (theWebAuthenticationService != null)
            {
                // A missing WorkStationId makes ToString throw, and the catch below only logs it.
                theWebAuthenticationService.DeleteSession(HttpContext.Current.Session["WorkStationId"].ToString(), theWebAuthenticationService.DatabaseName);
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.MAJOR), Convert.ToString(LWPlatform.Error.LOG_TYPE.SYSTEM));
        }
    }
            
    #endregion

    private void LoadI18NStrings()
    {
        try
        {
            LWPlatform.Localize localize = new LWPlatform.Localize();
            // A missing SelLanguageId converts to 0. Each label gets localized text for that
            // language, with the English wording passed alongside.
            int languageId = Convert.ToInt32(Session["SelLanguageId"]);
            LblNoDays.Text = localize.GetLocalText(languageId, 12367, "No.of days data to display");
            LblReportable.Text = localize.GetLocalText(languageId, 12368, "Display non reportable analyses");
            LblDate.Text = localize.GetLocalText(languageId, 11667, "Date Options");
            LblOnlyDate.Text = localize.GetLocalText(languageId, 11668, "Show Date Only");
            LblDateTime.Text = localize.GetLocalText(languageId, 12369, "Show datetime");
            LblOptions.Text = localize.GetLocalText(languageId, 11604, "Options");

            Page.Title = UICommonFunctions.GetI18NString(11604, "Options");
            Session["CurrPageName"] = localize.GetLocalText(languageId, 11604, "Options");
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.MAJOR), Convert.ToString(LWPlatform.Error.LOG_TYPE.SYSTEM));
        }
    }

    /// <summary>
    /// Runs before Page_Load, so the session culture applies to the whole request's formatting and
    /// resources.
    /// </summary>
    protected override void InitializeCulture()
    {
        string selectedCulture = (string)Session["CultureName"];
        if (!string.IsNullOrEmpty(selectedCulture))
        {
            // CreateSpecificCulture turns a neutral name into a specific culture for formatting,
            // while the UI culture keeps the name as given.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(selectedCulture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(selectedCulture);
        }
        base.InitializeCulture();
       
    }




    protected void Page_Load(object sender, EventArgs e)
    {
        try
        { 
            // The user name in the session is the only check made here before any other work.
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                showHelp();
                Session["PageName"] = "Options";
                Session["MainMenu"] = "Explorer";

                ConfigurationSettings configSettings = ConfigurationSettings.getInstance();
                string pageName = "/WebExplorer/LWExpOptions.aspx".ToUpperInvariant();
                // The privilege check takes the page path in upper case.
                if (!configSettings.CheckPrivileges(pageName))
                {
                    Response.Redirect("~/LWPages/Home.aspx");
                }

                ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "SetSize();", true);
                // Client-side key filter on the days box. The server still parses the text when OK
                // is clicked.
                NoOfDaysTextBox.Attributes.Add("onKeypress", "IsNumber(event);");

                    LWPlatform.WebAuthentication webAuth = (LWPlatform.WebAuthentication)Session["authenticateObject"];
                    theLWWebExbService = new ExplorerBusiness.LWWebExplorerService(webAuth.UserID, webAuth.UserInitials, webAuth.DatabaseName, webAuth.DatabaseType, webAuth.HSec, webAuth.ConnectionString);
                
                
                // On postbacks the controls are not reloaded from the service, so the user's edits
                // survive to the click handler.
                if (!Page.IsPostBack)
                {
                    // The button images are picked per language from the session value, with a
                    // swap on hover.
                    OKButton1.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif";
                    OKButton1.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok.gif';");
                    OKButton1.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif';");

                    LoadI18NStrings();

                    NoOfDaysTextBox.Text = theLWWebExbService.NoOfDays().ToString();
                    // Exactly one of the two date radio buttons is set, so OKButton_Click always
                    // finds a choice.
                    if (theLWWebExbService.IsDisplayFullDate() == true)
                    {
                        DateNTimeRadioButton.Checked = true;
                    }
                    else { DateOnlyRadioButton.Checked = true; }
                    // When the service returns false, the checkbox keeps its default unchecked
                    // state.
                    if (theLWWebExbService.IsNonReportableAnalysis() == true)
                    {
                        NonRepAnalysisCheckBox.Checked = true;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.MAJOR), Convert.ToString(LWPlatform.Error.LOG_TYPE.SYSTEM));
        }
    }

    protected void OKButton_Click(object sender, EventArgs e)
    {
        try
        {

            // Only an empty box gets the warning. Text that is not a whole number makes
            // Convert.ToInt32 throw, which is logged, and nothing is saved.
            if (NoOfDaysTextBox.Text != "")
            {
                NoOfDays = Convert.ToInt32(NoOfDaysTextBox.Text);
                // The session keeps the raw text, so "07" is stored as "07" while the saved value
                // is 7.
                Session["NoOfDays"] = NoOfDaysTextBox.Text;
                if (DateNTimeRadioButton.Checked == true) { isDisplayFullDateFormat = true; }
                else { isDisplayFullDateFormat = false; }
                if (NonRepAnalysisCheckBox.Checked == true) { isDisplayNonReportableAnal = true; }
                else { isDisplayNonReportableAnal = false; }
                LWPlatform.WebAuthentication webAuth = (LWPlatform.WebAuthentication)Session["authenticateObject"];

                // The success alert appears only when the save returns true. A false result shows
                // no message.
                if (theLWWebExbService.SaveConfigSettings_Web(NoOfDays, isDisplayFullDateFormat, isDisplayNonReportableAnal, webAuth.UserInitials, webAuth.UserID, false, false, ""))
                {


                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" +
                            UICommonFunctions.GetI18NString(12134, "Record saved successfully") + "')", true);
                }


            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" +
                        UICommonFunctions.GetI18NString(12542, "Number of days cannot be empty") + "')", true);
            }
        } 
        
          catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.MAJOR), Convert.ToString(LWPlatform.Error.LOG_TYPE.SYSTEM));
        }
    }

    /// <summary>
    /// The second OK button shares the first one's logic.
    /// </summary>
    protected void OKButton1_Click(object sender, EventArgs e)
    {
        try
        {
            OKButton_Click(sender, e);
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.MAJOR), Convert.ToString(LWPlatform.Error.LOG_TYPE.SYSTEM));
        }
    }

    /// <summary>
    /// Puts this page's help link into the master page. It throws if the master is not
    /// MasterPage_MasterPage, and that error is logged.
    /// </summary>
    private void showHelp()
    {
        try
        {
            string htmlHelpLink = HelpMaps.GetHtmlHelpLink(HelpMaps.HelpMapIds.Explorer_LWExpOption_Options_Help);
            ((MasterPage_MasterPage)this.Page.Master).LitHelpLinkText = htmlHelpLink;
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.MAJOR), Convert.ToString(LWPlatform.Error.LOG_TYPE.SYSTEM));
        }
    }
}
