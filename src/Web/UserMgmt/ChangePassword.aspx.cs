/*
 * Lets a signed-in user change their own password. Page_Load sends anonymous users to the login
 * page and users without page rights to the home page. On the first request it localizes the
 * button images and labels, stores a UserManagement object in session state, and disables the form
 * if the user lacks the privilege. OKButton_Click later reads that session object back to check
 * the current password, compare the new and confirm fields, and apply the change.
 * CancelButton_Click clears the three boxes, and the static DeleteSession page method ends the
 * workstation session kept by the stored authentication object.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LWPlatform;



public partial class UserMgmt_ChangePassword : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Each password box has a label, a RequiredFieldValidator and an AJAX callout extender, and
    /// LoadI18NStrings localizes the label and validator texts.
    /// </summary>
    protected Label LblUserHeader;
    protected Label LblCurrentPassword;
    protected TextBox CurrentPasswordTextBox;
    protected RequiredFieldValidator RFVCurrentPassword;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCurrentPassword;
    protected Label LblNewPassword;
    protected TextBox NewPasswordTextBox;
    protected RequiredFieldValidator RFNewPassword;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorNewPassword;
    protected Label LblConfirmNewPassword;
    protected TextBox ConfirmNewPasswordTextBox;
    protected RequiredFieldValidator RFConfirmNewPassword;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorConfirmNewPassword;
    protected ImageButton OKButton;
    protected ImageButton CancelButton;
    protected UpdatePanel UpdatePanel1;

    /// <summary>
    /// Clears all three password boxes so the form starts empty again after Cancel.
    /// </summary>
    private void ResetControls()
    {
        try
        {
            this.CurrentPasswordTextBox.Text = "";
            this.NewPasswordTextBox.Text = "";
            this.ConfirmNewPasswordTextBox.Text = "";
        }
        catch (Exception exp)
        {
            // Rethrows to CancelButton_Click, which logs the error.
            throw exp;
        }
    }

    private void LoadI18NStrings()
    {
        try
        {
            LWPlatform.Localize lcl = new LWPlatform.Localize();
            // Convert.ToInt32 turns a missing SelLanguageId session value into 0.
            int nLangId = Convert.ToInt32(Session["SelLanguageId"]);

            // The lookup pairs a number with English default text, and the page title comes from
            // UICommonFunctions rather than this Localize instance.
            Session["CurrPageName"] = lcl.GetLocalText(nLangId, 12355, "Change Password");
            this.Title = UICommonFunctions.GetI18NString(12355, "Change Password");
            LblCurrentPassword.Text = lcl.GetLocalText(nLangId, 12356, "Current Password");
            LblNewPassword.Text = lcl.GetLocalText(nLangId, 12357, "New Password");
            LblConfirmNewPassword.Text = lcl.GetLocalText(nLangId, 12358, "Confirm New Password");

            RFVCurrentPassword.ErrorMessage = lcl.GetLocalText(nLangId, 12359, "Please Enter Current Password");
            RFNewPassword.ErrorMessage = lcl.GetLocalText(nLangId, 12360, "Please Enter New Password");
            RFConfirmNewPassword.ErrorMessage = lcl.GetLocalText(nLangId, 12361, "Please Enter Confirm New Password");
        }
        catch (Exception exp)
        {
            // Errors are logged and not rethrown, so the page still renders with whatever texts
            // were already set.
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(),LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }


    /// <summary>
    /// A static page method has no page instance, so it reaches session state through
    /// HttpContext.Current.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static void DeleteSession()
    {
        try
        {
            LWPlatform.WebAuthentication objWeb = (LWPlatform.WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
            if (objWeb != null)
            {
                // A missing WorkStationId makes ToString throw, and the catch below logs it.
                objWeb.DeleteSession(System.Web.HttpContext.Current.Session["WorkStationId"].ToString(), objWeb.DatabaseName); 
            }
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(),LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected void CancelButton_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // Only clears the inputs and leaves the UserManagement object in session untouched.
            ResetControls();                                            
        }
        catch (Exception exception)
        {
            LWErrorHandler.LogErrorToDB(exception, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(),LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Any request without UserName in session, postbacks included, is sent to the login
            // page.
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                Session["PageName"] = "Change Password";
                Session["MainMenu"] = "User Mgmt";
                // Registered on every request, so the client-side sizing script runs after each
                // postback too.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "SetSizeChangePassword();", true);
                ConfigurationSettings configSetting = ConfigurationSettings.getInstance();
                // The path is uppercased before the privilege lookup, so the check uses
                // "/USERMGMT/CHANGEPASSWORD.ASPX".
                string filePath = "/UserMgmt/ChangePassword.aspx".ToUpperInvariant();
                if (!configSetting.CheckPrivileges(filePath))
                {
                    Response.Redirect("~/LWPages/Home.aspx");
                }
                // Setup runs only on the first GET, which means the session UserManagement object
                // exists only once this branch has run.
                if (!IsPostBack)
                {
                    // With SelLanguage "en" the image becomes ../images/EN/option_ok_hov.gif, and
                    // the mouseover handler switches it to option_ok.gif.
                    this.OKButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif"; 
                    this.OKButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok.gif';");
                    this.OKButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif';");


                    this.CancelButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                    this.CancelButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
                    this.CancelButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");

                    // A new page instance serves each request, so the object is kept in session
                    // for OKButton_Click to reuse.
                    theUserManagement = new UserManagement();
                    Session["UserManagement"] = theUserManagement;

                    // Users without the privilege see the form with every input and the OK button
                    // disabled.
                    if (!theUserManagement.IsUserHasPrivileged(Convert.ToInt32(Session["UserId"]), Convert.ToString(Session["DBName"])))
                    {
                        this.NewPasswordTextBox.Enabled = false;
                        this.CurrentPasswordTextBox.Enabled = false;
                        this.ConfirmNewPasswordTextBox.Enabled = false;
                        this.OKButton.Enabled = false;
                    }

                    this.CurrentPasswordTextBox.Focus();


                    LoadI18NStrings();
                }

                // Runs on every request, postbacks included, and sets the help link on the master
                // page.
                ShowHelp();
            }
        }
        catch (Exception exception)
        {
            LWErrorHandler.LogErrorToDB(exception, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(),LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }
    #region ShowHelp

    private void ShowHelp()
    {
        try
        {
             string sHelpText = HelpMaps.GetHtmlHelpLink(HelpMaps.HelpMapIds.CHG_PWD);
            ((MasterPage_MasterPage)this.Page.Master).LitHelpLinkText = sHelpText;
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(),LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }


    #endregion

    /// <summary>
    /// Set in Page_Load on the first request and reloaded from session in OKButton_Click.
    /// </summary>
    UserManagement theUserManagement;
    
    protected void OKButton_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // If the session has no UserManagement, the cast gives null and the next call throws,
            // which is logged below.
            theUserManagement = (UserManagement)Session["UserManagement"];

            // The current password is verified before the new values are compared.
            if (theUserManagement.IsValidPassword(Convert.ToInt32(Session["UserId"]), CurrentPasswordTextBox.Text, Convert.ToString(Session["DBName"])))
            {
                // string.Equals compares ordinally and case-sensitively, so "Abc1" and "abc1"
                // count as a mismatch.
                if (!NewPasswordTextBox.Text.Equals(ConfirmNewPasswordTextBox.Text))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12382, "Password does not match") + "')", true);
                    NewPasswordTextBox.Focus();
                    return;
                }

                // The current password is passed again together with the new one.
                bool success = theUserManagement.ChangePassword(Convert.ToInt32(Session["UserId"]), CurrentPasswordTextBox.Text, NewPasswordTextBox.Text, Convert.ToString(Session["DBName"]));

                // A false result shows no message to the user.
                if (success)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12392, "Your password has been changed") + "')", true);
                }

            }
            else
            {
                // A wrong current password shows the same text, 12382, as a new and confirm
                // mismatch.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12382, "Password does not match") + "')", true);
                CurrentPasswordTextBox.Focus();
            }
        }
        catch (Exception exception)
        {
            // Errors are logged as SYSTEM entries and the user gets no alert.
            LWErrorHandler.LogErrorToDB(exception, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(),LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }
}
