/*
 * Code-behind for the query configuration page in results entry. InitializeCulture sets the thread
 * cultures from the session first, then Page_Load sends users with no session user name to the
 * login page, sets the help link, checks privileges and writes the page and menu names and the
 * localized title into session. DeleteSession is a static web method that client script can call,
 * and it removes the stored authentication session for the current workstation. Each method logs
 * exceptions to the database and does not rethrow them.
 */
#region

using System;
using System.Globalization;
using System.Threading;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.UI;
using LWPlatform;

#endregion

public partial class ResultsEntry_QueryConfiguration : Page, IRequiresSessionState
{
    #region Methods

    [WebMethod]
    public static void DeleteSession()
    {
        try
        {
            // If the session holds no authentication object, nothing is deleted and no error is
            // logged.
            var authenticateObject = (WebAuthentication) HttpContext.Current.Session["authenticateObject"];

            if (authenticateObject != null)
            {
                // A missing WorkStationId session value makes ToString throw, and that exception
                // is logged by the catch below.
                authenticateObject.DeleteSession(HttpContext.Current.Session["WorkStationId"].ToString(), authenticateObject.DatabaseName);
            }
        }
        catch (Exception error)
        {
            LWErrorHandler.LogErrorToDB(error, LWPlatform.Error.SECURITY_LEVEL.Authorised.ToString(), LWPlatform.Error.LOG_TYPE.FATAL.ToString());
        }
    }

    #endregion
    
    #region EVENTS
    private void showHelp()
    {
        // If the master page is not a MasterPage_MasterPage, the cast throws and is logged, and
        // the page loads without a help link.
        try
        {
            //Display-Helplink
            string link = HelpMaps.GetHtmlHelpLink(HelpMaps.HelpMapIds.RS_ResultsEntryScreen);
            ((MasterPage_MasterPage) Page.Master).LitHelpLinkText = link;

        }
        catch (Exception error)
        {
            LWErrorHandler.LogErrorToDB(error, LWPlatform.Error.SECURITY_LEVEL.Authorised.ToString(),
              LWPlatform.Error.LOG_TYPE.FATAL.ToString());
        }
    }
    /// <summary>
    /// Loads the i18N strings.
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
            var localize = new Localize();
            // Convert.ToInt32 turns a missing session value into 0, and that 0 is passed to
            // GetLocalText as the language id.
            int sectionLanguageId = Convert.ToInt32(Session["SelLanguageId"]);

            //Title
            Title = UICommonFunctions.GetI18NString(12295, "Query Configuration");
            // The text id and fallback text match the title above, so the session copy and the
            // title differ only in how each is resolved.
            Session["CurrPageName"] = localize.GetLocalText(sectionLanguageId, 12295, "Query Configuration");
        }
        catch (Exception error)
        {
            LWErrorHandler.LogErrorToDB(error, LWPlatform.Error.SECURITY_LEVEL.Authorised.ToString(),
              LWPlatform.Error.LOG_TYPE.FATAL.ToString());
        }
    }
    #endregion

    #region ILWINTERFACE IMPLEMENTATION

    /// <summary>
    ///     Initialize Culture
    /// </summary>
    protected override void InitializeCulture()
    {
        String selectedLanguage = (String) Session["CultureName"];
        if (!String.IsNullOrEmpty(selectedLanguage))
        {
            //- Added to Support Floating Decimal
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(selectedLanguage);
            // CreateSpecificCulture maps a neutral name such as "fr" to a specific culture for
            // number and date formatting, while the UI culture keeps the name exactly as stored.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(selectedLanguage);
        }
        base.InitializeCulture();
    }

    /// <summary>
    ///     Page load
    /// </summary>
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
                var configurationSettings = ConfigurationSettings.getInstance();
                string jsRedirectionURI = "/ResultsEntry/QueryConfiguration.aspx".ToUpperInvariant();
                // The privilege check receives this page's path in upper case.
                if (!configurationSettings.CheckPrivileges(jsRedirectionURI))
                {
                    // Response.Redirect ends the response, so the session updates below do not run
                    // for users who lack the privilege.
                    Response.Redirect("~/LWPages/Home.aspx");
                }

                Session["PageName"] = "Query Configuration";
                Session["MainMenu"] = "Results Entry";
                LoadI18NStrings();
            }
        }
        catch (Exception error)
        {
            LWErrorHandler.LogErrorToDB(error, LWPlatform.Error.SECURITY_LEVEL.Authorised.ToString(),
                                        LWPlatform.Error.LOG_TYPE.FATAL.ToString());
        }
    }

    #endregion
}
