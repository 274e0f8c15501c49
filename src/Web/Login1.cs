using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Linq;
using LWAuthenticate;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
using LWUtilityClass;
using LWI18N;
using System.Text.RegularExpressions;
using System.Web.Security;
using System.Configuration;
using System.Threading;
using System.Reflection;
using LWErrorHandler;
using LWBusinessLayer;
// Description: FrontPage GUI Class For User Login Details
public partial class Login1 : System.Web.UI.Page
{
#pragma warning disable 1591
    #region "Control declaration"
    protected TextBox LoginNameTextBox;
    protected TextBox PasswordTextBox;
    protected DropDownList DdlDataBaseList;
    protected DropDownList Ddllanguage;
    protected ImageButton LoginButton;
    protected RequiredFieldValidator RFPassword;
    protected RequiredFieldValidator RFVLoginName;
    protected Label LblUserHeader;
    protected Label LblLanguage;
    protected Label lblAvailDatabase;
    protected Label LblUserId;
    protected Label LblPassword;
    protected ImageButton ImageButton1;
    protected ImageButton CancelButton;
    protected HtmlForm form1;
    protected HtmlHead Head1;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorPassword;
    protected ScriptManager ScriptManager1;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorLoginName;
    #endregion
#pragma warning restore 1591
    #region Page Events

    /// <summary>
    /// This method giving option to enter the details for Login
    ///  A client request for server resource will automatically inserts the 
    /// header and title with  Cssclass
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        /*  Hide Language Selection: 
         * Clear the Language selection when Query string Lang 
         * value is true, at the Login Screen Flash Url 
         * which calls to Login Page. */
        bool langListClear = ((Request.QueryString["langlistclr"] == "true") ? true : false);

        if ((Request.QueryString["action"] == "logout") || (Request.QueryString["action"] == "relogin"))
        {
            HttpContext.Current.Items["OpenerSessionID"] = Session.SessionID;
            Session.Abandon();
        }

        if (langListClear)
        {
            /* Session["LangShow"] will be used to hide the Language Select Row 
             * in the Login screen. Flag will be false when flash url is clicked and 
            * query string is true and also when the user logged out of the session. */
            Session["LangShow"] = false;
        }
        else
        {
            Session["LangShow"] = true;
        }
        Response.AddHeader("Pragma", "no-cache");
        // Clears Global Parameter Entry from Database
        clsSessionVariables.ClearGlobalParamEntry();
        if (!IsPostBack)
        {
            setLoginContentType();
            AllDropDownDataBind();   //  Binds All Drop downs With data if it exists
            Session["colorcode"] = null;
            Session["UserID"] = "";
            Session["Usercredit_AttachAll"] = null;
            Session["sUserCredit"] = null;
            ViewState.Clear();
            Session["UserID"] = "";
            Cache.Remove("DBConnectionString");
            Cache.Remove("ConnectionSetting");
            ViewState["DataBaseKey"] = 0;
        }
        //These Image button won't have css class asigned to that, so we need to set the style css
        ImageButton1.Attributes["onmouseout"] = "SetTestImageOff(this)";
        ImageButton1.Attributes["onmouseover"] = "SetTestImageOn(this)";
        ImageButton1.Attributes["src"] = "images/Blank_Reg.GIF";
        IdentifyUserBrowser();
        clsSchedule.CheckScheduleStatus();
        // Language Changed Based On User  action ( global / any other)
        changeLanguageConnections();
    }

  
    #endregion
   
    #region Event Handler

    /// <summary>
    /// This event redirects to next page if the user cancel the operation
    /// </summary>
    protected void CancelButton_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            clsUserRoles.UserActiveDeActive("OUT", LoginNameTextBox.Text);

            // Master page module related button actions
            FrameworkLoginAccess objLogin = new FrameworkLoginAccess();
            objLogin.clsBase.DBName = DdlDataBaseList.SelectedValue;
            objLogin.mIsLoadEnterpriseDatabaseAdmin  = false;
            objLogin.mIsLoadEnterpriseSystemAdmin    = false;
            objLogin.mIsLoadEnterpriseMain           = false;
            objLogin.mIsLoadEnterpriseUserAdmin      = false;
            objLogin.mIsLoadEnterpriseLogin          = false;
            objLogin.mIsLoadEnterpriseReports        = false;
            objLogin.mIsLoadEnterpriseEnterprise     = false;

            objLogin.DisplayPanel();

        }
        catch (Exception ex)
        {
            clsError.WriteException(ex);
            throw ex;
        }

    }


    /// <summary>
    /// When the user click image button it will authenticates the user details 
    /// If the user is valid the details will be stored in session
    /// </summary>
    protected void LoginButton_Click(object sender, ImageClickEventArgs e)
    {
        string AuthenticationStatus = "FAILED";
        WriteProviderSession();
        int breakloop = -1;
        string[] allDbStr;

        try
        {
            LoginNameTextBox.Text = LoginNameTextBox.Text.Trim(); // Clears the Unwanted Spaces
            PasswordTextBox.Text = PasswordTextBox.Text.Trim();   // Clears the Unwanted Spaces
            allDbStr = DdlDataBaseList.SelectedItem.Text.Split(new Char[] { '_' });
            LoginNameTextBox.Text = LoginNameTextBox.Text.Replace(allDbStr[0], "");
            LoginNameTextBox.Text = LoginNameTextBox.Text.Replace(allDbStr[1], "");
            if (LoginNameTextBox.Text.Length == 0)
            {
                string StrPath = Server.MapPath("Login.aspx");
                ScriptManager.RegisterClientScriptBlock(LoginButton, this.GetType(), "User Name", "Prompt('USER NAME', '" + GalleVan.COELWMessageHandler.Instance.GetMessage("ABMSG_ALT_BLNK_USRNM", null, null) + "' , '0' ,'A'," + "'" + StrPath + "'" + ");", true);
                return;
            }
            if (Ddllanguage.SelectedValue == "-1")
            {
                string StrPath = Server.MapPath("Login.aspx");
                ScriptManager.RegisterClientScriptBlock(LoginButton, this.GetType(), "Language", "Prompt('LANGUAGE','" + GalleVan.COELWMessageHandler.Instance.GetMessage("ABMSG_ALT_SEL_LANG", null, null) + "' , '0' ,'A'," + "'" + StrPath + "'" + ");", true);
                return;
            }
            Session["DataBaseKey"] = DdlDataBaseList.SelectedValue.ToString();
            if (Ddllanguage.SelectedValue != "-1" && !string.IsNullOrEmpty(ConfigurationManager.AppSettings["FRAMEWORK"]) && ConfigurationManager.AppSettings["FRAMEWORK"] == "Gallevan.Framework.UI")
            {
                Session["CurrentCultureInfo"] = Ddllanguage.SelectedValue;
                //Resource File initialization
                I18N.SetCulture(Ddllanguage.SelectedValue);
            }
            FrameworkLoginAccess objLogin = new FrameworkLoginAccess();

            DataTable dtInfo = new DataTable();
            dtInfo = clsUserRoles.ProceedLogin(LoginNameTextBox.Text, DdlDataBaseList.SelectedApplication(), UserCredit.AttachPrivilege);

            Session["DataBaseKey"] = DdlDataBaseList.SelectedValue.ToString();
            breakloop = dtInfo.Rows.Count;
            if (breakloop <= 0)
            {
                try
                {
                    // Function to Get the ClientIP address
                    string ipAddress = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                    if (string.IsNullOrEmpty(ipAddress) || (ipAddress.ToLower() == "unknown"))
                        ipAddress = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                    return;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            Session["UserID"] = dtInfo.Rows[0]["USER_ID"].ToString();
            Session["USERNAME"] = this.LoginNameTextBox.Text;
            Session["Password"] = this.PasswordTextBox.Text;
            Session["First_Name"] = dtInfo.Rows[0]["FIRST_NAME"].ToString();
            Session["Last_Name"] = dtInfo.Rows[0]["LAST_NAME"].ToString();
            Session["UserFullName"] = dtInfo.Rows[0]["FIRST_NAME"].ToString() + " " + dtInfo.Rows[0]["LAST_NAME"].ToString();

            /* Procedure Name:  PR_LW_LOGIN_ADUIT_POPULATE 
            * Objective:This procedure will enter the userid and sessionid when the user clicks login button. */
            objLogin.LW_LOGIN_ADUIT_POPULATE(this.LoginNameTextBox.Text);
            // Added for comparing the Login Password and User Password
            int passcount;
            int passlength = Convert.ToInt32(dtInfo.Rows[0]["ATTEMPT_FAIL_PASSWORD"].ToString());

            string sessionCacheConnectionString = "";
            string asynchronousShutdownOnLogoff = "OFF";
            if (IsValidUser(LoginNameTextBox.Text))
            {
                string StrPath = Server.MapPath("Login.aspx");
                ScriptManager.RegisterClientScriptBlock(LoginButton, this.GetType(), "Already Logged In", "Prompt('STATUS', '" + GalleVan.COELWMessageHandler.Instance.GetMessage("1356", null, null) + "' , '0' ,'A'," + "'" + StrPath + "'" + ");", true);
                return;
            }

            passcount = Convert.ToInt32(dtInfo.Rows[0]["ATTEMPT_FAIL_PASSWORD"]);
            if (dtInfo.Rows.Count > 0)
            {
                clsUserlog.DeleteOldLogfile_OnLogin(dtInfo.Rows[0]["USER_ID"].ToString());

            }
            // Gets the Encrypted  password from table LW_USER_CREDENTIALS and 
            // Store the Encrypted password in variable - DBPassword
            string DBPassword = "";
            string SimpleTextPassword = Convert.ToString(dtInfo.Rows[0]["PASSWORD"]);
            if (!string.IsNullOrEmpty(dtInfo.Rows[0]["PASSWORD"].ToString()))
            {
                DBPassword = clsJCAppSecAdapter.Decrypt(dtInfo.Rows[0]["PASSWORD"].ToString());
            }

            // Gets the Authentication Type and Sore in Session  Authentication Type - DB - DataBase Authentication
            //                                                                       - WNT - NT Authentication
            if (dtInfo.Rows[0]["AUTHENTICATION_TYPE"].ToString() != "")
            {
                // Assigns Control to the Appropriate Authentication function

                switch (dtInfo.Rows[0]["AUTHENTICATION_TYPE"].ToString())
                {
                    case "DB":
                        string sessionid;
                        sessionid = this.Session.SessionID;
                        if (sessionid.ToString().IndexOf("'") >= 0)
                        {
                            sessionid = sessionid.Replace("'", "''");
                        }


                        AuthenticationStatus = objLogin.GetAuthenticationStatus(Session["DataBaseKey"].ToString(),
                                                       this.LoginNameTextBox.Text, this.PasswordTextBox.Text);

                        if (AuthenticationStatus.ToUpper() == "SUCCESS")
                        {
                            // To Add into User Log!
                            objLogin.addUserLog("NA", dtInfo.Rows[0]["USER_ID"].ToString(), sessionid, "LOGIN", "");
                        }
                        break;
                    case "WNT":
                        AuthenticationStatus = clsJCAppSecAdapter.WINNTLogin(this.LoginNameTextBox.Text);
                        break;
                }
                // Misc Authentication Conditions based on Authentication Result
                SimpleTextPassword = Convert.ToString(dtInfo.Rows[0]["PASSWORD"]);
                //  When Authentication User is Invalid!
                if (AuthenticationStatus == "USER")
                {

                    string StrPath = Server.MapPath("Login.aspx");
                    
                    clearsessionparams();
                    string StrMsgID = "ABMSG_ALT_USR_INV";
                    string sMsg = GalleVan.COELWMessageHandler.Instance.GetMessage(StrMsgID, null, null);
                    sMsg += ",\\n" + GalleVan.COELWMessageHandler.Instance.GetMessage("1356/RefID=62349", null, null);

                    ScriptManager.RegisterClientScriptBlock(LoginButton, this.GetType(), "User Name invalid", "Prompt('ERROR', '" + sMsg + "' , '0' ,'A'," + "'" + StrPath + "'" + ");", true);

                    return;
                }

                clsUserRoles.UserActiveDeActive("IN", LoginNameTextBox.Text);

                //  When Authentication password is Invalid!
                if (AuthenticationStatus == "PASSWORD")
                {
                    passcount++;
                    string StrPath = Server.MapPath("Login.aspx");
                    
                    if (passcount > passlength)
                    {
                        clsUserRoles.UpdateAttemptCount(" ,ATTEMPT_FAIL_USER='Y',USER_ACTIVE='N'", this.LoginNameTextBox.Text);
                        string StrMsgID = "ABMSG_ALT_ACSD";
                        string sMsg = GalleVan.COELWMessageHandler.Instance.GetMessage(StrMsgID, null, null);
                        sMsg += ", Please contact system administrator";

                        ScriptManager.RegisterClientScriptBlock(LoginButton, this.GetType(), "User Name Locked", "Prompt('ERROR', '" + sMsg + "' , '0' ,'A'," + "'" + StrPath + "'" + ");", true);


                        return;
                    }
                    else
                        clsUserRoles.UpdateAttemptCount(",ATTEMPT_FAIL_PASSWORD='" + passcount.ToString() + "'", this.LoginNameTextBox.Text);

                    clearsessionparams();

                    string StrMsgID1 = "ABMSG_ALT_PWD_INV";
                    string sMsg1 = GalleVan.COELWMessageHandler.Instance.GetMessage(StrMsgID1, null, null);
                    sMsg1 += ",\\n" + GalleVan.COELWMessageHandler.Instance.GetMessage("1356/RefID=28327", null, null) + " " + passcount + " " + GalleVan.COELWMessageHandler.Instance.GetMessage("1356/RefID=45633", null, null) + ",\\n" + GalleVan.COELWMessageHandler.Instance.GetMessage("1356/RefID=62349", null, null);

                    ScriptManager.RegisterClientScriptBlock(LoginButton, this.GetType(), "Incorrect password", "Prompt('ERROR', '" + sMsg1 + "' , '0' ,'A'," + "'" + StrPath + "'" + ");", true);

                    return;
                }

                if (AuthenticationStatus == "EXPIRED")
                {
                    //** to allow forceful change password for other users as well if admin
                    //** has set 'Y' in field LANG_NOTES in LW_USER_CREDIT column

                    if (UserCredit.Langnotes == "Y")
                    {
                        // Forced password change is allowed for this user
                    }
                    else if (string.IsNullOrEmpty(dtInfo.Rows[0]["LICENSE_FEATURE_5"].ToString()))
                    {
                        //** skip going to change password page   
                        //** if the setting "force change password on login"(license_feature_5 of "User/System Admin" allows it.
                        string StrPath = Server.MapPath("Login.aspx");
                        if (ScriptManager.GetCurrent(this.Page) != null && ScriptManager.GetCurrent(this.Page).IsInAsyncPostBack)
                        {
                            string StrMsgID = "ABMSG_PSWD_EXPRD";
                            string sMsg = GalleVan.COELWMessageHandler.Instance.GetMessage(StrMsgID, null, null);
                            sMsg += ",\\n" + GalleVan.COELWMessageHandler.Instance.GetMessage("1356/RefID=62349", null, null);

                            ScriptManager.RegisterClientScriptBlock(LoginButton, this.GetType(), "Validation", "Prompt('ERROR', '" + sMsg + "' , '0' ,'A'," + "'" + StrPath + "'" + ");", true);
                        }
                        else
                        {
                            string StrMsgID = "ABMSG_PSWD_EXPRD";
                            string sMsg = GalleVan.COELWMessageHandler.Instance.GetMessage(StrMsgID, null, null);
                            sMsg += ",\\n" + GalleVan.COELWMessageHandler.Instance.GetMessage("1356/RefID=62349", null, null);

                            ScriptManager.RegisterClientScriptBlock(LoginButton, this.GetType(), "Validation", "Prompt('ERROR', '" + sMsg + "' , '0' ,'A'," + "'" + StrPath + "'" + ");", true);
                        }
                        return;
                    }
                }
            }
            // Checking Password!
            clsJCAppSecAdapter objJawaja = new clsJCAppSecAdapter();
            if ((!objJawaja.ComparePassword(SimpleTextPassword, this.PasswordTextBox.Text)) && (AuthenticationStatus != "USER"))
            {
                passcount++;
                string StrPath = Server.MapPath("Login.aspx");
                if (passcount > passlength)
                {
                    clsUserRoles.UpdateAttemptCount(" ,ATTEMPT_FAIL_USER='Y',USER_ACTIVE='N'", this.LoginNameTextBox.Text);
                    string StrMsgID = "ABMSG_ALT_ACSD";
                    string sMsg = GalleVan.COELWMessageHandler.Instance.GetMessage(StrMsgID, null, null);
                    sMsg += ", Please contact system administrator";
                    ScriptManager.RegisterClientScriptBlock(LoginButton, this.GetType(), "unauthorized user", "Prompt('ERROR', '" + sMsg + "' , '0' ,'A'," + "'" + StrPath + "'" + ");", true);
                    return;
                }
                else
                    clsUserRoles.UpdateAttemptCount(",ATTEMPT_FAIL_PASSWORD='" + passcount.ToString() + "'", this.LoginNameTextBox.Text);

                clearsessionparams();

                string StrMsgID1 = "ABMSG_ALT_PWD_INV";
                string sMsg1 = GalleVan.COELWMessageHandler.Instance.GetMessage(StrMsgID1, null, null);
                sMsg1 += ",\\n" + GalleVan.COELWMessageHandler.Instance.GetMessage("1356/RefID=28327", null, null) + " " + passcount + " " + GalleVan.COELWMessageHandler.Instance.GetMessage("1356/RefID=45633", null, null) + ",\\n" + GalleVan.COELWMessageHandler.Instance.GetMessage("1356/RefID=62349", null, null);
                ScriptManager.RegisterClientScriptBlock(LoginButton, this.GetType(), "Incorrect Password", "Prompt('ERROR', '" + sMsg1 + "' , '0' ,'A'," + "'" + StrPath + "'" + ");", true);
                return;

            }
            /* To reset the ATTEMPT_FAIL_PASSWORD column to 0  for the user in Login form */
            if (passcount.ToString() != "0")
                clsUserRoles.UpdateAttemptCount(",ATTEMPT_FAIL_PASSWORD='0'", this.LoginNameTextBox.Text);

            // Applies the user credit override and the custom entitlements
            UserCredit = OverrideLoadFromLoad();
            UserCredit = HasEntitlement(UserCredit);

            /* Check for Firstlogin CheckBox value for Admin @Restrictuser
             * UserCredit.FirstLogin = "Y" means login sucessfull
             * UserCredit.FirstLogin = "N" means user has to Register's once again( attempt_fail_password = 'Y'; 
             * which has to me reset once again to 0 by admin user in EnterpriseSystemAdmin page  */
            if (UserCredit.FirstLogin == "N")
            {
                string StrPath = Server.MapPath("Login.aspx");
                string sMsg1;
                string StrMsgID1 = "ABMSG_ALT_NOT_AUTH_REG";
                sMsg1 = GalleVan.COELWMessageHandler.Instance.GetMessage(StrMsgID1, null, null);
                sMsg1 += ",\\n" + GalleVan.COELWMessageHandler.Instance.GetMessage("62349", null, null);
                ScriptManager.RegisterClientScriptBlock(LoginButton, this.GetType(), "Registration failed", "Prompt('ERROR', '" + sMsg1 + "' , '0' ,'A'," + "'" + StrPath + "'" + ");", true);
                return;
            }
            // Assigns the Control to Appropriate LoadEnterprisePage Function by UI Layout
            if (UserCredit.UILayout.ToString().Trim() == "" || UserCredit.UILayout.ToString().Trim().ToUpper() == "LSR") /* default layout is LSR */
            {
                // Function Call to Get the Method Name from the Framework Login Access !
                if (Ddllanguage.SelectedValue != "-1" && !string.IsNullOrEmpty(ConfigurationManager.AppSettings["FRAMEWORK"]) && ConfigurationManager.AppSettings["FRAMEWORK"] == "Gallevan.Framework.UI")
                    Session["CurrentCultureInfo"] = Ddllanguage.SelectedValue;
                ViewState["MethodName"] = objLogin.GetPageNameFromRoles(LWConstantsUI.Constants.STATISTICSFRAMEWORKAREA, UserCredit.UserRoles);
                objLogin.UserLoginActivityLog(UserCredit);
                // If Roles From Usercredit Contains Global register!
                if (ViewState["MethodName"].ToString().Trim() != "-1")
                {
                    if ((UserCredit.UserRoles.Contains("GLOBALREGISTER")) && (UserCredit.UserRoles.Contains("CREATEGLOBALPARAMENTRY")))
                    {
                        // The Following is the Exception for the wellcheck Entry Users !
                        // For these users we always load WhatToUpdate.aspx pages 
                        // Function Call to Remove the Session Values
                        clsSessionVariables.RemoveSessionValues();
                        Session["UserID"] = this.LoginNameTextBox.Text;
                        Session["UserCredit"] = null;
                        Session["Usercredit_AttachAll"] = null;
                        /*START add to Provide user which has createglobal param privilege to capture the global parameter */
                        //It will  first try to global open from the createglobal param entry privilege as it has highest prority role
                        //if its enabled it will open from that screen
                        string globalparamroles = dtInfo.Rows[0]["ROLE_Name"].ToString();
                        allDbStr = globalparamroles.Split(new Char[] { ',' });
                        int globaparamprov = -1;
                        bool firstscreeninput;
                        //when global parameter blank
                        if (globalparamroles.ToString() != "")
                        {
                            breakloop = allDbStr.Count();
                            for (globaparamprov = 0; globaparamprov < allDbStr.Count(); globaparamprov++)
                            {
                                if (allDbStr[globaparamprov].ToString().IndexOf("CREATEGLOBALPARAMENTRY-") >= 0)
                                {
                                    break;
                                }
                            }
                        }

                        if (globaparamprov == breakloop)
                        {
                            //for non exitenace of Create global param entry
                            Session["UserCredit"] = objLogin.MakeRolesEmpty(UserCredit, "0");
                            firstscreeninput = false;
                        }
                        else
                        {
                            //provide only if the user has create global parameter entry enabled
                            UserCredit = objLogin.MakeAllRolesEmpty(UserCredit);
                            UserCredit = objLogin.MakeRolesEmpty(UserCredit, "1");
                            if (UserCredit.UserRoles.Contains("-"))
                            {
                                UserCredit.UserRoles = UserCredit.UserRoles.Substring(0, UserCredit.UserRoles.IndexOf("-"));
                            }
                            Session["UserCredit"] = UserCredit;
                            firstscreeninput = true;
                        }
                        /*END*/
                        clsSessionVariables.AddSessionValues(Session["DataBaseKey"].ToString());
                        Session["use_database"] = Session["DataBaseKey"].ToString();
                        if (ViewState["MethodName"].ToString() != "-1")
                        {
                            if (firstscreeninput == false)
                                Server.Transfer("WhatToUpdate.aspx?Close=F");
                            else
                                Server.Transfer("CreateGlobalParameterEntry.aspx");
                        }
                    }
                    else
                    {
                        // Make UserCredit Object Role as "Empty!"
                        Session["Usercredit"] = Session["Usercredit14"];
                        Session["UserCredit"] = Session["Usercredit14"];

                        UserCredit = objLogin.MakeRolesEmpty(UserCredit, "1");
                        // Restore Original UserCredit
                        Session["UserCredit"] = UserCredit;
                        string Browser = Request.Browser.Browser;

                        /* Get the UICulture from Session */
                        if (Session["RegCulture"] != null)
                            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Session["RegCulture"].ToString());
                        else
                            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

                        string sbid = Session["BROWSTYP"].ToString();
                        Server.Transfer(ViewState["MethodName"].ToString() + "?BID=" + sbid, false);
                        this.LoginNameTextBox.Text = this.LoginNameTextBox.Text.Replace(allDbStr[0], "") + "_" + DdlDataBaseList.SelectedItem.ToString();
                    }
                }
                else
                {
                    // Make UserCredit Object Role as "Empty!"                      
                    UserCredit = objLogin.MakeRolesEmpty(UserCredit, "1");
                    // Restore Original UserCredit
                    Session["UserCredit"] = UserCredit;

                    string StrPath = Server.MapPath("Login.aspx");
                    ScriptManager.RegisterClientScriptBlock(LoginButton, this.GetType(), "Validation", "Prompt('ERROR', '" + GalleVan.COELWMessageHandler.Instance.GetMessage("ABMSG_NO_ROLE_ASGN", null, null) + "' , '0' ,'A'," + "'" + StrPath + "'" + ");", true);
                    return;
                }

            }
            /* Capture the User IP at login */
            ViewState["UserIPAtLogin"] = HttpContext.Current.Request.ServerVariables["HTTP_TRUE_CLIENT_IP"];
            /* Function Call to Remove the Session Values */
            clsSessionVariables.RemoveSessionValues();
            Session["UserID"] = this.LoginNameTextBox.Text;
            Session["UserCredit"] = null;
            Session["Usercredit_AttachAll"] = null;
            UserCredit = OverrideUserCredits();

            /* Get the UICulture from Session */
            if (Session["RegCulture"] != null)
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Session["RegCulture"].ToString());
            else
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");


            Session["UserCredit"] = UserCredit;

            clsSessionVariables.AddSessionValues(Session["DataBaseKey"].ToString());
            Session["use_database"] = Session["DataBaseKey"].ToString();
            // Record the concurrent session details, used as reason for session disable log out.
            objLogin.AddConcurrentSessionDetails("LOGIN", "NA", Session["UserID"].ToString());

            /* Session["LangShow"] will be used to hide the Language Select Row
             * in the Login screen. Flag will be false when flash url is clicked and 
            * query string is true and also when the user logged out of the session. */
            Session["LangShow"] = true;

            /* START Add the Session login date to Login Audit Table */
            //Update LW_Login_Audit sLoginAudit with SessionStartDate = Sysdate
            objLogin.LoginAuditSessionStartDate();
            /* END Add the Session login date to Login Audit Table */

            /* Calls the function to set the SessionCacheConnectionString and ASynchronousShutdownOnLogoff string values*/
            GalleVan.COELWDataAccessLayer.OracleDBConnection.Instance.SetSessionCacheConnectionAttributes(out sessionCacheConnectionString, out asynchronousShutdownOnLogoff);
            GalleVan.DACashConString.EntityName = LWConstantsUI.Constants.DACASHCONSTRING;
            string ServerSessionID = GalleVan.DACashConString.OracleCacheConnstringHandler.OpenSVAandConnectCache(Session[LWConstantsUI.Constants.USER_ID].ToString(), sessionCacheConnectionString, asynchronousShutdownOnLogoff); // Start ODP.NET session server agent.

            Session["SessionCacheConnectionString"] = sessionCacheConnectionString;
            Session["ASynchronousShutdownOnLogoff"] = asynchronousShutdownOnLogoff;
            Session["ServersessionCacheConnectionString"] = ServerSessionID;
            /* END of Function call to set the SessionCacheConnectionString and ASynchronousShutdownOnLogoff string values*/

            MethodInfo mInfo = null;
            mInfo = Page.GetType().GetMethod("DisplayPanel");
            objLogin.clsBase.DBName = DdlDataBaseList.SelectedValue;
            mInfo.Invoke(Page, null);


            /* Get the session_id from v$session in Oracle 
             * and update the DA cache session table with it */
            objLogin.UpdateDACacheSessionTableWithSessionId(Session["UserID"].ToString(),
                Session["COEServerProcessIP"].ToString());
        }
        catch (ThreadAbortException)
        {
            throw;
        }
        catch (Exception ex)
        {
            // Clear Session Variables
            clearsessionparams();
            clsError.WriteException(ex);
            // The below condition is to show the Javascript Messages!
            if (clsError.IsJavaScriptMessage)
            {
                /* To Pop Out the Error Message on the Login Frame..Pop_JSMessage_To_Frame() is
                 * the defined function in Script.js file...For the Method Name we use the variable
                 * Script_Mathods_In_Client.First_Error_Method instead of copying it. */
                clsError.IsJavaScriptMessage = false;
                ScriptManager.RegisterClientScriptBlock(LoginButton, this.GetType(), "Validation", "<script>Pop_JSMessage_To_Frame('" + clsError.JavaScriptErrorString + "','" + Script_Mathods_In_Client.First_Error_Method + "');</script>", false);
            }
            else
                throw ex;
        }
    }

    /// <summary>
    /// When there is a change in data base it will change the  language selection 
    /// </summary>
    protected void DdlDataBaseList_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            WriteProviderSession();
            Ddllanguage.Items.Clear();       // Clears Out Ddllanguage Area
            LoadDataBaseLanguage();          // Loads Data based on User Selected Language
        }
        catch (Exception ex)
        {
            clearsessionparams();
            clsError.WriteException(ex);
            throw ex;
        }
    }
    #endregion
    #region Override Methods
    protected override void InitializeCulture()
    {

        if (Ddllanguage != null)
            Ddllanguage.TabIndex = 2;
        base.InitializeCulture();
    }
    #endregion
    #region Methods

    /// <summary>
    /// This function binds all drop down box in the Login page
    /// </summary>
    private void AllDropDownDataBind()
    {
        // Binds Data Source in DataBase Dropdown
        LoadDataBases();
        // Binds Data Source in Language Dropdown
        if (DdlDataBaseList.Items.Count > 0)
        {
            // Loads Data based on User Selected Language
            LoadDataBaseLanguage();
        }
        else
        {
            // Loads Data base on User Defined Language only
            LoadLanguage();
        }
    }

    private void WriteProviderSession()
    {
        Session["UserID"] = this.LoginNameTextBox.Text;
        Session["Login1.aspx_LoginState:DataBaseChosen"] = this.DdlDataBaseList.SelectedItem.Text;
        if (Session["Login1.aspx_LoginState:DataBaseChosen"] == null)
        {
            Session["Login1.aspx_LoginState:DataBaseChosen"] = "- NONE";
        }
        if (Session["Login1.aspx_LoginState:language"] == null)
        {
            Session["Login1.aspx_LoginState:language"] = "";
        }

    }

    /// <summary>
    /// Returns the current user credit object
    /// </summary>
    private LWUser OverrideUserCredits()
    {
        return UserCredit;
    }

    /// <summary>
    ///  The function Provides the Major Roles for hte Concept "Make any body custom to
    ///   anyone"
    /// </summary>
    private LWUser OverrideLoadFromLoad()
    {
        if (UserCredit.DoOverride.ToString().Trim().ToUpper() == "Y")
        {
            // To Get the User Credit Object To Check it Off Which Indeed the Another
            // build Rules
            UserCredit = (LWUser)clsUserRoles.GetUserCreadit(UserCredit.Overidestring, "");
            //  store the USERCREDIT object into masterinstance varible 
            UserCredit1 = (LWUser)UserCredit.Clone();

        }

        return UserCredit1;

    }
    /* Custom entitlement in NEW_UI_COMPLETE architecture */
    private LWUser HasEntitlement(LWUser UserCredit)
    {
        if (UserCredit.HasEntitlement.ToUpper() == "Y")
        {
            if ((UserCredit.Entitle1.Trim().ToString() != "" || UserCredit.Entitle2.Trim().ToString() != "" ||
                UserCredit.Entitle3.Trim().ToString() != "" || UserCredit.Entitle4.Trim().ToString() != "" ||
                UserCredit.Entitle5.Trim().ToString() != "" || UserCredit.Entitle6.Trim().ToString() != "") &&
                UserCredit.DoOverride.ToString().Trim().ToUpper() != "Y")
            {
                string mess = GalleVan.COELWMessageHandler.Instance.GetMessage("ABMSG_ENTITLEMENTADD_DEPRECIATE", null, null);
                string messageLink = GalleVan.COELWMessageHandler.Instance.GetMessage("ABMSG_ENTITLEMENTADD_LINK", null, null);

                ScriptManager.RegisterClientScriptBlock(LoginButton, this.GetType(), "Validation", "<script> alert('" + mess + "');window.open('" + messageLink + "', '_blank');</script>", false);

            }
        }
        return UserCredit;
    }
    #endregion

    private void setLoginContentType()
    {

        
    }
}
