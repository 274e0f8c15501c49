/*
 * Serves the login page: on each request with no user in session it picks a layout flavor from
 * ApplicationSpec.xml and builds a WebAuthentication object that supplies the database list and
 * the language table. It then fills the two dropdowns and loads localized label text. The
 * authentication object is kept in session so the login click can reuse it to check credentials,
 * turn away read-only or duplicate sessions, and on success fill session state, set the forms
 * cookie and redirect. Language and database choices are stored in session (SelLang, SelDBName,
 * CultureName) and read back on the next request, where InitializeCulture applies the stored
 * culture before Page_Load runs. The event handlers log exceptions to the database instead of
 * letting them reach the user.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Xml;
using System.Data;
using System.Linq;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LWSIMCServer;
using LWPlatform;
using System.Web.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Globalization;
using System.Threading;
using LWBusinessLayer;

public partial class Login1 : System.Web.UI.Page, IRequiresSessionState
{
    #region Properties
    /// <summary>
    /// The database and language lists of this request, which Page_Load fills when no user name is in
    /// session (shared by all requests, logins at once emptied each other's database list).
    /// </summary>
    ArrayList databaseList = new ArrayList(); DataTable LanguageDataTable = new DataTable();
    /// <summary>
    /// Created anew in every Page_Load that has no user name in session and stored under
    /// "authenticateObject". LoginButton_Click reads it back from session rather than using this
    /// field's value from an earlier request.
    /// </summary>
    private LWPlatform.WebAuthentication theWebAuthentication;
    /// <summary>
    /// Typed accessor that casts the context's profile to the default profile type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile 
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    /// <summary>
    /// Typed accessor that casts the running application instance to the Global.asax class.
    /// </summary>
    protected ASP.global_asax  ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    #endregion

    #region Member Funtions

    /// <summary>
    /// Clears the user name and password controls.
    /// </summary>
    private void ResetControls()
    {
        try
        {
            LoginNameTextBox.Text = "";
            PasswordTextBox.Text = "";
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    /// <summary>
    /// Loads the I18N text to the page - every controls internationalization.
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
            // Cleared before localizing. Page_Load and the language handler set it again from the
            // selected database after this call returns.
            LWPlatform.LogonInfo.DatabaseName = string.Empty;
            LWPlatform.Localize ObjLocalize = new LWPlatform.Localize();
            // When the dropdown's value is the literal type name "System.Data.DataRowView",
            // language 1 is used for the connection and no culture is stored. Otherwise the
            // selected language id also picks the culture kept for InitializeCulture.
            if (Ddllanguage.SelectedValue.ToString() == "System.Data.DataRowView")
            {
                LWPlatform.Localize.LocalizeConn(1);                
            }
            else
            {
                LWPlatform.Localize.LocalizeConn(int.Parse(Ddllanguage.SelectedValue.ToString()));
                Session["CultureName"] = SetCurrentCulture(Ddllanguage.SelectedValue);
            }
            // Each label, the title and both validator messages are fetched with GetLocalText,
            // passing the selected language id parsed as an int.
            LblUserHeader.Text = ObjLocalize.GetLocalText(int.Parse(Ddllanguage.SelectedValue.ToString()), 12215, "USER LOGIN");
            LblUserId.Text = ObjLocalize.GetLocalText(int.Parse(Ddllanguage.SelectedValue.ToString()), 12216, "User ID");
            LblPassword.Text = ObjLocalize.GetLocalText(int.Parse(Ddllanguage.SelectedValue.ToString()), 12217, "Password");
            LblLanguage.Text = ObjLocalize.GetLocalText(int.Parse(Ddllanguage.SelectedValue.ToString()), 12218, "Select Language");
            lblAvailDatabase.Text = ObjLocalize.GetLocalText(int.Parse(Ddllanguage.SelectedValue.ToString()), 12219, "Available Databases");
            this.Title = ObjLocalize.GetLocalText(int.Parse(Ddllanguage.SelectedValue.ToString()), 12487, "Login Page");
            RFVLoginName.ErrorMessage = ObjLocalize.GetLocalText(int.Parse(Ddllanguage.SelectedValue.ToString()), 12220, "Please Enter User ID");
            RFPassword.ErrorMessage = ObjLocalize.GetLocalText(int.Parse(Ddllanguage.SelectedValue.ToString()), 12221, "Please Enter Password");
        }
        catch (Exception Ex)
        {
            // Failures are logged and swallowed, so the page still renders with whatever texts
            // were already set.
            LWPlatform.LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(), LWPlatform.Error.LOG_TYPE.PLATFORM.ToString());          
        }
    }

    protected override void InitializeCulture()
    {
        // CultureName is written by LoadI18NStrings and Page_Load during an earlier request; an
        // empty or missing value leaves the thread's default culture in place.
        string culture = (string)Session["CultureName"];
        if (!string.IsNullOrEmpty(culture))
        {
            // CreateSpecificCulture turns a neutral name into a specific one, so formatting gets a
            // full culture. For example, "en" becomes "en-US".
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(culture);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
        }
        base.InitializeCulture();
    }
    /// <summary>
    /// Returns the Flavor attribute of the Login_Page element when it is "Food" or "Water" in any
    /// case, keeping its original spelling. A missing file, an empty value or any other value gives
    /// "Process". Exceptions, such as a missing Login_Page element, are rethrown, and Page_Load's
    /// handler logs them.
    /// </summary>
    public string ReadAppSpec()
    {
        try
        {
            string strLoginDir = string.Empty; string strFilePath = string.Empty;
            strFilePath = Server.MapPath("ApplicationSpec.xml");
            if (File.Exists(strFilePath))
            {
                XmlDocument XMLDocument = new XmlDocument();
                XMLDocument.Load(strFilePath);
                strLoginDir = XMLDocument.SelectSingleNode("//Login_Page").Attributes["Flavor"].Value;
                if (Convert.ToString(strLoginDir) == string.Empty)
                    strLoginDir = "Process";
                else if (strLoginDir.ToUpper() != "FOOD" && strLoginDir.ToUpper() != "WATER")
                    strLoginDir = "Process";
            }
            else
                strLoginDir = "Process";
            return strLoginDir;
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }
    /// <summary>
    /// Looks up the culture name for a language id in the table that Page_Load filled. LANGID is
    /// compared as a string, and when several rows match, the last one wins. The result stays
    /// "en-US" when nothing matches or there is no CULTURE column. A DBNull culture becomes an
    /// empty string, which InitializeCulture ignores.
    /// </summary>
    private string SetCurrentCulture(string languageID)
    {
        string culture = "en-US";
        var resultdata = from p in LanguageDataTable.AsEnumerable()
                         where p.Field<string>("LANGID") == languageID
                         select p;

        foreach (DataRow row in resultdata)
        {
            if (LanguageDataTable.Columns.Contains("CULTURE"))
            {
                culture = row["CULTURE"] != null ? Convert.ToString(row["CULTURE"]) : "en-US";
            }
        }
        return culture;
    }
    #endregion

    #region EventHandling Funtions
    /// <summary>
    /// Page Load event handling function
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
           
            // A user already in session is sent to Home. Passing false does not end the response,
            // and the else branch keeps the rest of the page from being built.
            if (Session["UserName"] != null)
                Response.Redirect("LWPages/Home.aspx", false);
            else
            {
                // The flavor is uppercased here, so "water" from the XML is compared as "WATER".
                // Each flavor stores its own cell height and width in session.
                Session["LoginDir"] = ReadAppSpec().ToUpper();
                if (Convert.ToString(Session["LoginDir"]).ToUpper() == "PROCESS")
                {
                    Session["TdHeight"] = 256;
                    Session["TdWidth"] = 441;
                }
                else if (Convert.ToString(Session["LoginDir"]).ToUpper() == "FOOD")
                {
                    Session["TdHeight"] = 251;
                    Session["TdWidth"] = 441;
                }
                else if (Convert.ToString(Session["LoginDir"]).ToUpper() == "WATER")
                {
                    Session["TdHeight"] = 253;
                    Session["TdWidth"] = 439;
                }

                // The constructor returns the database list and language table through out
                // parameters, so both are rebuilt on every request, postbacks included. The later
                // event handlers depend on this.
                theWebAuthentication = new WebAuthentication(out databaseList, out LanguageDataTable);
                Session["authenticateObject"] = theWebAuthentication;
                if (!Page.IsPostBack)
                {
                    if (databaseList != null && databaseList.Count > 0)
                    {
                        for (int Counter = 0; Counter < databaseList.Count; Counter++)
                            DdlDataBaseList.Items.Add(databaseList[Counter].ToString());
                        // Reselects the database that the database dropdown's change handler saved
                        // in session.
                        if (Session["SelDBName"] != null)
                            DdlDataBaseList.Items.FindByText((string)Session["SelDBName"]).Selected = true;
                        // With exactly one database there is nothing to choose, so the dropdown
                        // and its label are hidden. That database is still selected and used for
                        // login.
                        if (DdlDataBaseList.Items.Count == 1)
                        {
                            DdlDataBaseList.Visible = false;
                            lblAvailDatabase.Visible = false;
                        }                        
                    }
                    else
                    {
                        // With no databases configured, an alert joining two localized messages is
                        // shown. The return skips language binding and button images.
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12512, "Database connection not configured.") + UICommonFunctions.GetI18NString(11072, "Please contact System Administrator") + "')", true);
                        return;
                    }
                }
                // Also rebinds on a postback when the culture stored in session no longer matches
                // the thread culture that InitializeCulture set for this request.
                if ((!Page.IsPostBack) || ((string)Session["CultureName"] != Thread.CurrentThread.CurrentCulture.Name))
                {
                    Ddllanguage.Items.Clear();
                    Ddllanguage.DataTextField = "LangName";
                    Ddllanguage.DataValueField = "LangID";
                    Ddllanguage.DataSource = LanguageDataTable;
                    // A single language hides its selection row through client script, which must
                    // be registered again on every response that needs it.
                    if (LanguageDataTable.Rows.Count == 1)
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "bbbb", "HideLanguageSelectionRow();", true);

                    Ddllanguage.DataBind();
                    // Clears the default first-item selection so the language saved by the
                    // language handler can be reselected by value.
                    Ddllanguage.ClearSelection();
                    if (Session["SelLang"] != null)
                        Ddllanguage.Items.FindByValue((string)Session["SelLang"]).Selected = true;

                    LoadI18NStrings();
                    // Stores the thread's culture name, so the check at the top of this block
                    // matches on later postbacks.
                    Session["CultureName"] = System.Threading.Thread.CurrentThread.CurrentCulture.Name;
                }
                if (DdlDataBaseList.Items.Count > 0)
                    LWPlatform.LogonInfo.DatabaseName = DdlDataBaseList.SelectedItem.Text.ToString();

                // Button images come from a folder named after the uppercased language display
                // name. For example, "English" gives images/ENGLISH/Btn_Logon_Reg.gif. Mouse over
                // and out swap between the _Hov and _Reg files.
                LoginButton.ImageUrl = "images/" + Convert.ToString(Ddllanguage.SelectedItem.Text).ToUpper() + "/Btn_Logon_Reg.gif";
                LoginButton.Attributes.Add("onmouseover", "this.src='images/" + Convert.ToString(Ddllanguage.SelectedItem.Text).ToUpper() + "/Btn_Logon_Hov.gif';");
                LoginButton.Attributes.Add("onmouseout", "this.src='images/" + Convert.ToString(Ddllanguage.SelectedItem.Text).ToUpper() + "/Btn_Logon_Reg.gif';");
                CancelButton.ImageUrl = "images/" + Convert.ToString(Ddllanguage.SelectedItem.Text).ToUpper() + "/Cancel2_Reg.gif";
                CancelButton.Attributes.Add("onmouseover", "this.src='images/" + Convert.ToString(Ddllanguage.SelectedItem.Text).ToUpper() + "/Cancel2_Hov.gif';");
                CancelButton.Attributes.Add("onmouseout", "this.src='images/" + Convert.ToString(Ddllanguage.SelectedItem.Text).ToUpper() + "/Cancel2_Reg.gif';");
            }
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(), LWPlatform.Error.LOG_TYPE.PLATFORM.ToString());
        }
    }
    /// <summary>
    /// OK button click event handling method.
    /// Asks WebAuthentication object to verify the user.
    /// Redirects to the Home page on successful login.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void LoginButton_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // A negative index means no database item is selected, as when the list is empty.
            if (DdlDataBaseList.SelectedIndex < 0)
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12513, "Please select a database") + "')", true);
                return;
            }

            // Both user id and password are trimmed before being checked, so surrounding spaces in
            // the password are ignored.
            string strUid = LoginNameTextBox.Text.Trim();
            string strPassword = PasswordTextBox.Text.Trim();
            string selectedDataBase = DdlDataBaseList.SelectedItem.Text.Trim();
            // Uses the object Page_Load stored for this request, since Page_Load runs before this
            // click handler.
            theWebAuthentication = Session["authenticateObject"] as LWPlatform.WebAuthentication;
            if (theWebAuthentication.WebLogin(strUid, strPassword, selectedDataBase, int.Parse(Ddllanguage.SelectedValue.ToString())))
            {
                // A read-only session is refused here even when the credentials are valid; the
                // branch at the end of this method handles it.
                if (theWebAuthentication.Session_Type != SessionType.READ_ONLY)
                {
                    // A user whose session is already running gets an alert, and the new session
                    // is abandoned.
                    if (theWebAuthentication.IsSessionAlreadyRunning == false)
                    {
                        // The placeholder paths %TEMP% and %APPDATA% are matched literally,
                        // without case, and replaced with real folders that end in a PRILETOR
                        // subfolder.
                        if (theWebAuthentication.TempPath.ToUpperInvariant().Equals(@"%TEMP%"))
                        {
                            // GetTempPath already ends with a separator, so the subfolder is
                            // appended directly. The ApplicationData path below has none, so a
                            // leading backslash is added.
                            theWebAuthentication.TempPath = System.IO.Path.GetTempPath() + "PRILETOR\\";
                        }

                        if (theWebAuthentication.UserPath.ToUpperInvariant().Equals(@"%APPDATA%"))
                        {
                            theWebAuthentication.UserPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\PRILETOR\\";
                        }
                        
                        // Must run after WebLogin, because it uses the database that the
                        // authentication object creates.
                        SetUse62PlatformSettingFromSYSMGR(selectedDataBase);

                        LWSIMCServer.UserInfo userinfo = new LWSIMCServer.UserInfo(theWebAuthentication.UserInitials, theWebAuthentication.Password, theWebAuthentication.DatabaseName, theWebAuthentication.DatabaseType, theWebAuthentication.UserID);
                        // The forms cookie is non-persistent, so it lasts only as long as the
                        // browser session.
                        System.Web.Security.FormsAuthentication.SetAuthCookie(strUid, false);
                        Session["DBName"] = selectedDataBase;
                        Session["authenticateObject"] = theWebAuthentication;
                        Session["UserName"] = theWebAuthentication.UserName;
                        Session["UserId"] = Convert.ToInt32(theWebAuthentication.UserID);
                        Session["SelLanguage"] = Ddllanguage.SelectedItem.Text.ToString();
                        Session["SelLanguageId"] = Ddllanguage.SelectedValue.ToString();
                        // The session id serves as the workstation id, so each browser session
                        // counts as a separate workstation.
                        Session["WorkStationId"] = Session.SessionID;
                        int SessionTimeoutTime = theWebAuthentication.GetSessionTimeoutTime(selectedDataBase);
                        // Session.Timeout is in minutes. A non-positive configured value falls
                        // back to 24 * 60 * 60 = 86400 minutes.
                        if (SessionTimeoutTime > 0)
                        {
                            this.Session.Timeout = theWebAuthentication.GetSessionTimeoutTime(selectedDataBase);
                        }
                        else
                        {
                            this.Session.Timeout = 24 * 60 * 60;
                        }
                        LWPlatform.Localize.LocalizeConn(int.Parse(Ddllanguage.SelectedValue.ToString()));
                        // Loads the master menu for this user and language before redirecting, so
                        // the landing page has it available.
                        SampleDialogueClass sampleDialogueObj = new SampleDialogueClass(theWebAuthentication.CreateDatabase());
                        sampleDialogueObj.LoadMasterMenuList(Convert.ToInt32(theWebAuthentication.UserID), Ddllanguage.SelectedValue.ToString());
                        ConfigurationSettings configurationSettingsObj = ConfigurationSettings.getInstance();

                        // The HideMenu setting chooses the landing page: the explorer page when it
                        // is set, Home otherwise.
                        if (configurationSettingsObj.HideMenu == true)
                        {
                            Response.Redirect("WebExplorer/LWExpMain.aspx", false);
                        }
                        else
                        {
                            Response.Redirect("LWPages/Home.aspx", false);
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12514, "One instance already running") + "')", true);
                        ResetControls();
                        try
                        {
                            Session.Abandon();
                        }
                        catch (System.Threading.ThreadAbortException Ex)
                        {
                        }
                    }
                }
                else
                {
                    // The read-only case removes this session's row from the session table before
                    // abandoning the session.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12371, "FULL/READ ONLY/LOGIN license required") + "')", true);
                    ResetControls();
                    try
                    {
                        //To de-register the logged in session from Session Table.
                        theWebAuthentication.DeleteSession(Session.SessionID, selectedDataBase);
                        Session.Abandon();
                    }
                    catch (System.Threading.ThreadAbortException Ex)
                    {
                    }
                }
            }
            else
            {
                // Wrong credentials only clear the inputs; the session and authentication object
                // stay for the next attempt.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12515, "Invalid user id/password") + "');", true);
                ResetControls();
            }
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(), LWPlatform.Error.LOG_TYPE.PLATFORM.ToString());
        }
    }

    /// <summary>
    /// This method is used to read the platform flag from SYSMGR and set Session variable.
    /// </summary>
    /// <param name="databaseName"></param>
    private void SetUse62PlatformSettingFromSYSMGR(string databaseName)
    {
        // Reads the USE_62_PLATFORM option for the chosen database and stores it in session as a
        // bool. When the query returns no row, no session value is set. Errors are logged, and
        // login goes on without the flag.
        string strQry = string.Empty;
        try
        {
            Database objLIMSDatabase = theWebAuthentication.CreateDatabase();
            if (objLIMSDatabase != null)
            {
                strQry = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT = 'USE_62_PLATFORM'";
                object result = objLIMSDatabase.ExecuteScalar(CommandType.Text, strQry);
                if (result != null)
                {
                    bool isUse62PlatFormVal = CommonFunctions.ConvertIntToBool(Convert.ToInt32(result));
                    Session.Add("USE_62_PLATFORM", isUse62PlatFormVal);
                }
            }
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(), LWPlatform.Error.LOG_TYPE.PLATFORM.ToString());
        }
    }

    /// <summary>
    /// Database selection changed event.
    /// </summary>
    protected void DdlDataBaseList_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            LWPlatform.LogonInfo.DatabaseName = DdlDataBaseList.SelectedItem.Text.ToString();
            // Saved so that Page_Load can reselect this database when the page is built again.
            Session["SelDBName"] = DdlDataBaseList.SelectedItem.Text;
            LoadI18NStrings();
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(), LWPlatform.Error.LOG_TYPE.PLATFORM.ToString());
        }
    }

     /// <summary>
    /// Clear button click event handling method.
    /// Clears all the control's value.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CancelButton_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // Clears only the inputs; the chosen database and language remain selected.
            ResetControls();
            LoadI18NStrings();
            // The hide script from Page_Load is not kept across responses, so it is registered
            // here again.
            if (LanguageDataTable.Rows.Count == 1)
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "bbbb", "HideLanguageSelectionRow();", true);
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(), LWPlatform.Error.LOG_TYPE.PLATFORM.ToString());
        }
    }

    protected void Ddllanguage_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Saved so that Page_Load reselects this language after the redirect below.
        Session["SelLang"] = Ddllanguage.SelectedValue;

        LoadI18NStrings();
        if (DdlDataBaseList.Items.Count > 0)
            LWPlatform.LogonInfo.DatabaseName = DdlDataBaseList.SelectedItem.Text.ToString();

        Uri referrer = Request.UrlReferrer;
        // The page is sent back to the referrer only when it has the same host and port; otherwise
        // it goes to the current URL. Passing true ends this response, and the next request
        // rebuilds the page under the new culture.
        if (referrer != null && Uri.Compare(referrer, Request.Url, UriComponents.HostAndPort, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0)
            Response.Redirect(referrer.ToString(), true);
        else
            Response.Redirect(Request.RawUrl, true);
    }

    #endregion
}
