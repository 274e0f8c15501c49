/*
 * Runs the page that shows and saves the SMTP settings used to send email: server name, sender
 * address, sender password, port and an SSL flag. On the first GET, Page_Load checks the session
 * login and page privilege, builds language-specific button images and labels, and stores a new
 * EmailServer in Session["EmailServer"]. Every later handler reads that session object back, so
 * the first-load step must run before any postback. SetDbValues loads the saved configuration and
 * switches the form between an editable mode and a read-only mode. The Reset, OK and Cancel
 * handlers move between those two modes.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using LWPlatform;

public class EmailConnector_EmailServerConfiguration : System.Web.UI.Page
{
    protected Label LblServerConfigHeader;
    protected Label LblServerName;
    protected TextBox ServerNameTextBox;
    protected RequiredFieldValidator RFServerNameValidator;
    protected ValidatorCalloutExtender ValidatorServerName;
    protected Label LblSenderAddress;
    protected TextBox SenderAddressTextBox;
    protected RequiredFieldValidator RFSenderAddrValidator;
    protected ValidatorCalloutExtender ValidatorSenderAddr;
    protected RegularExpressionValidator REEmailAddressValidator;
    protected ValidatorCalloutExtender ValidatorEmailAddress;
    protected Label LblSenderPassword;
    protected TextBox SenderPasswordTextBox;
    protected RequiredFieldValidator RFPasswordValidator;
    protected ValidatorCalloutExtender ValidatorSenderPassword;
    protected Label lblServerPort;
    protected TextBox ServerPortText;
    protected CompareValidator IntegerValidator;
    protected ValidatorCalloutExtender ValidateServerPortInteger;
    protected Label Label1;
    protected CheckBox chkUseSSL;
    protected ImageButton ResetButton;
    protected Button ResetButton1;
    protected ImageButton OKButton;
    protected ImageButton CancelButton;
    protected UpdatePanel UpdatePanel1;

    /// <summary>
    /// Holds no value between requests, because each request builds a new page instance. Each
    /// handler reloads it from Session["EmailServer"] before use.
    /// </summary>
    private EmailServer theEmailServer;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            // With no user name in the session, the request is sent to the login page and nothing
            // else runs.
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                Session["PageName"] = "Configure Server";
                Session["MainMenu"] = "Email Connector";
                ConfigurationSettings adminConfigObj = ConfigurationSettings.getInstance();
                // The privilege key is the page path in upper case,
                // "/EMAILCONNECTOR/EMAILSERVERCONFIGURATION.ASPX", matched against the user's
                // rights.
                string privilegePagePath = "/EmailConnector/EmailServerConfiguration.aspx".ToUpperInvariant();
                if (!adminConfigObj.CheckPrivileges(privilegePagePath))
                {
                    Response.Redirect("~/LWPages/Home.aspx");
                }
                // Registered on every request, postbacks included, so the client-side sizing
                // script runs after each render.
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "SetSizeEmailConnector();", true);
                if (!IsPostBack)
                {
                    // Image paths use the session language code in upper case. For example, "en"
                    // gives "../images/EN/Clear_Reg.gif", and the mouseover and mouseout
                    // attributes swap between the regular and hover images.
                    ResetButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/Clear_Reg.gif";
                    ResetButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/Clear_Hov.gif';");
                    ResetButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/Clear_Reg.gif';");
                    // The OK button starts with the option_ok_hov image and shows option_ok on
                    // mouseover, the reverse of the Reset and Cancel naming.
                    OKButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/option_ok_hov.gif";
                    OKButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/option_ok.gif';");
                    OKButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/option_ok_hov.gif';");
                    CancelButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/Cancel1_Reg.gif";
                    CancelButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/Cancel1_Hov.gif';");
                    CancelButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/Cancel1_Reg.gif';");
                    LoadI18NStrings();
                    theEmailServer = new EmailServer();
                    // Other handlers on later postbacks read this object back from the session, so
                    // it has to be stored before any of them run.
                    Session["EmailServer"] = theEmailServer;
                    if (!theEmailServer.ChkServerConfigPriv())
                    {
                        // disable textfield and save button if no privileges
                        ServerNameTextBox.Enabled = false;
                        SenderAddressTextBox.Enabled = false;
                        SenderPasswordTextBox.Enabled = false;
                        OKButton.Enabled = false;
                        ResetButton.Enabled = false;
                        // Without configuration rights, the OK button also gets the faded image so
                        // it looks disabled, and the saved values are not loaded.
                        OKButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper()
                        + "/option_ok_fad.gif";
                    }
                    else
                    {
                        SetDbValues();
                    }
                    ServerNameTextBox.Focus();
                    ShowHelp();
                }
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Level_7.ToString(),
                LWPlatform.Error.LOG_TYPE.SQL.ToString());
        }
    }

    private void ShowHelp()
    {
        try
        {
            // Looks up the help link for this page by its help map id.
            string htmlHelpLink = HelpMaps.GetHtmlHelpLink(HelpMaps.HelpMapIds.help_emailconnector_serverconfig_aspx);
            // updates the master page content for help links
            ((MasterPage_MasterPage)this.Page.Master).LitHelpLinkText = htmlHelpLink;
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Level_7.ToString(),
                LWPlatform.Error.LOG_TYPE.UI.ToString());
        }
    }

    protected void CancelButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        try
        {
            // Any exception from ResetControls is re-thrown there and logged here.
            ResetControls();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Level_7.ToString(),
                LWPlatform.Error.LOG_TYPE.SQL.ToString());
        }
    }

    protected void OKButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        try
        {
            // Relies on the EmailServer that Page_Load stored in the session on first load.
            theEmailServer = (EmailServer)Session["EmailServer"];
            // The port goes in as raw text, so the EmailServer call gets the string the user
            // typed.
            bool res = theEmailServer.SetServerConfig(ServerNameTextBox.Text, SenderAddressTextBox.Text,
                SenderPasswordTextBox.Text, ServerPortText.Text, chkUseSSL.Checked);
            // displaying message
            if (res == true)
            {
                // The localized text, or its English fallback, goes inside a single-quoted
                // JavaScript alert string.
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(),
                    "Information", "alert('" + UICommonFunctions.GetI18NString(12098,
                    "Server Configuration saved") + "')", true);
                // After a save, reloading the values normally switches the form to read-only mode,
                // since the name or address is no longer empty.
                SetDbValues();
            }
            else
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(),
                    "Information", "alert('" + UICommonFunctions.GetI18NString(12099,
                    "Error in saving Server Configuration") + "')", true);
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Level_7.ToString(),
                LWPlatform.Error.LOG_TYPE.SQL.ToString());
        }
    }

    protected void ResetButton_Click(object sender, System.EventArgs e)
    {
        // Puts the form into edit mode. It clears every field, re-enables the password box, and
        // shows OK in place of Reset, the reverse of SetDbValues' read-only branch.
        SenderPasswordTextBox.Enabled = true;
        // Clears the HTML value attribute that SetDbValues fills, so the password box renders
        // empty.
        SenderPasswordTextBox.Attributes.Add("value", "");
        SenderAddressTextBox.Text = "";
        ServerNameTextBox.Text = "";
        OKButton.Visible = true;
        ResetButton.Visible = false;
        ServerPortText.Text = "";
        chkUseSSL.Checked = false;
        SenderPasswordTextBox.Focus();
    }

    private void LoadI18NStrings()
    {
        try
        {
            LWPlatform.Localize lc = new LWPlatform.Localize();
            // The language id comes from the session; Convert.ToInt32 turns a missing value into
            // 0.
            int selLangId = Convert.ToInt32(Session["SelLanguageId"]);
            Session["CurrPageName"] = lc.GetLocalText(selLangId, 12077,
                "Configure Server");
            // The page title comes from UICommonFunctions, while the other strings use the
            // Localize instance with the session language id. The same numeric id and default text
            // are used in each case.
            Title = UICommonFunctions.GetI18NString(12077,
                "Configure Server");
            LblServerName.Text = lc.GetLocalText(selLangId, 12078,
                "SMTP Server Name");
            LblSenderAddress.Text = lc.GetLocalText(selLangId, 12096,
                "Sender Address");
            LblSenderPassword.Text = lc.GetLocalText(selLangId, 12097,
                "Sender Password");
            RFServerNameValidator.ErrorMessage = lc.GetLocalText(selLangId, 12079,
                "Please, Enter Server Name");
            RFSenderAddrValidator.ErrorMessage = lc.GetLocalText(selLangId, 12080,
                "Please, Enter Email Address");
            RFPasswordValidator.ErrorMessage = lc.GetLocalText(selLangId, 12081,
                "Please, Enter Password");
            REEmailAddressValidator.ErrorMessage = lc.GetLocalText(selLangId, 12082,
                "Invalid Email Address");
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Level_7.ToString(),
                LWPlatform.Error.LOG_TYPE.UI.ToString());
        }
    }

    /// <summary>
    /// Clears the name, address and password, then reloads whatever is saved. The form ends up
    /// showing the stored configuration again.
    /// </summary>
    private void ResetControls()
    {
        try
        {
            ServerNameTextBox.Text = "";
            SenderAddressTextBox.Text = "";
            SenderPasswordTextBox.Attributes.Add("value", "");
            SetDbValues();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    private void SetDbValues()
    {
        theEmailServer = (EmailServer)Session["EmailServer"];
        // Fills the EmailServer properties from the stored configuration before they are copied
        // into the controls.
        theEmailServer.GetServerConfig();
        ServerNameTextBox.Text = theEmailServer.ServerName;
        SenderAddressTextBox.Text = theEmailServer.SenderAddress;
        // A numeric port such as 25 is shown as "25".
        ServerPortText.Text = theEmailServer.ServerPort.ToString();
        chkUseSSL.Checked = theEmailServer.IsUseSSL;
        // The form counts as unconfigured only when both the server name and the sender address
        // are empty. If either is set, for example a name with no address, the else branch is
        // taken.
        if (String.IsNullOrEmpty(ServerNameTextBox.Text) && String.IsNullOrEmpty(SenderAddressTextBox.Text))
        {
            ResetButton.Visible = false;
            OKButton.Visible = true;
            SenderPasswordTextBox.Enabled = true;
            // In edit mode, the password box gets an empty value attribute so the user types a new
            // password.
            SenderPasswordTextBox.Attributes.Add("value", "");
        }
        else
        {
            ResetButton.Visible = true;
            OKButton.Visible = false;
            SenderPasswordTextBox.Enabled = false;
            // In read-only mode, the password box is disabled and given a fixed non-empty value
            // attribute, so it renders as filled without showing the stored password.
            SenderPasswordTextBox.Attributes.Add("value", "priletor12345");
        }
    }

    /// <summary>
    /// Static and marked as a web method, so client script can call it without a page instance.
    /// That is why it reads the session through HttpContext.Current.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static void DeleteSession()
    {
        try
        {
            WebAuthentication authenticateObj =
                (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
            // Does nothing when the session holds no authentication object. A missing
            // WorkStationId makes ToString throw, and that exception is logged.
            if (authenticateObj != null)
            {
                authenticateObj.DeleteSession(System.Web.HttpContext.Current.Session["WorkStationId"].ToString(),
                    authenticateObj.DatabaseName);
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Level_7.ToString(),
                LWPlatform.Error.LOG_TYPE.UI.ToString());
        }
    }
}
