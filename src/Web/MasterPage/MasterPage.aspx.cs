/*
 * The master page checks the login session on every page that uses it. On each load it turns off
 * browser caching and form autocomplete, sends visitors with no session user name to the login
 * page, and fills the header labels from the session's WebAuthentication object. If that object
 * reports the session released for its database, a message box is shown, and its button handler
 * ends the session. The logout button deletes the workstation's session record first. Errors are
 * logged to the database, and the ThreadAbortException raised by Response.Redirect is swallowed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using LWPlatform;


public partial class MasterPage_MasterPage : System.Web.UI.MasterPage
{
    System.Web.UI.WebControls.Literal litHelp = new System.Web.UI.WebControls.Literal();


    public string LitHelpLinkText
    {

        set
        {
            ((UserControls_VerticalHeader)VerticalHeader1).LitHelpLinkText = value;

            // The vertical header gets the raw markup, while this literal swaps that exact span
            // for the localized Help text.
            LiteralHelp.Text = value.Replace
                ("<SPAN class='LMMenuItemReg'>Contents and Index</SPAN>", UICommonFunctions.GetI18NString(11392, "Help"));
        }
    }

    public bool LitContactUsVisibility
    {
        set
        {
            Contact_Us.Visible = value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // These three headers together stop the browser from showing a cached copy of the
            // page.
            Response.Expires = 0;
            Response.Cache.SetNoStore();
            Response.AppendHeader("Pragma", "no-cache");


            form1.Attributes.Add("autocomplete", "off");
            // The logout button is rendered disabled and enabled by the page's script; ASP.NET
            // registers only enabled image buttons for their click, so it is registered here.
            Page.RegisterRequiresPostBack(BtnLogout);

            // Response.Redirect ends the response by throwing ThreadAbortException, which the
            // first catch below absorbs.
            if (((this.Session["UserName"] == null)))
                Response.Redirect("../Login.aspx");
            else
            {
                // This assumes authenticateObject is set whenever UserName is. If it is missing,
                // the resulting exception is logged and the labels stay empty.
                WebAuthentication objAU = (WebAuthentication)this.Session["authenticateObject"];
                LblUserName.Text = objAU.UserName;
                LblDatabase.Text = objAU.DatabaseName;
                LblLicensedto.Text = objAU.CompanyName;
                // Only the message box is shown here. The user is logged out when its button
                // raises SessionMessageBox_ButtonClicked.
                if (objAU.IsSessionReleased(objAU.DatabaseName))
                {
                    ((SessionMessageBox)SessionMessageBox).Show(UICommonFunctions.GetI18NString(12389, "session is explictly released by Administrator ") +
                        UICommonFunctions.GetI18NString(12390, "You are being redirected to Login page"));
                }


            }



        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception l_objException)
        {
            LWErrorHandler.LogErrorToDB(l_objException, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.DBONLY.ToString());
        }

    }
    protected void SessionMessageBox_ButtonClicked(object sender, EventArgs e)
    {

        try
        {

            // The session is abandoned before redirecting, so the login page starts with no user
            // name.
            this.Session.Abandon();
            this.Response.Redirect("../Login.aspx", true);
        }

        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception l_objException)
        {
            LWErrorHandler.LogErrorToDB(l_objException, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.DBONLY.ToString());
        }

    }




    protected void BtnLogout_Click(object sender, EventArgs e)
    {
        try
        {

            WebAuthentication objAU = (WebAuthentication)this.Session["authenticateObject"];
            if (objAU != null)
            {
                // With this inner try, a failed delete, including a missing WorkStationId, is
                // logged and the logout still abandons the session and redirects.
                try
                {
                    objAU.DeleteSession(this.Session["WorkStationId"].ToString(), objAU.DatabaseName);
                }
                catch (Exception l_objException)
                {
                    LWErrorHandler.LogErrorToDB(l_objException, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.DBONLY.ToString());
                }
            }
            this.Session.Abandon();
            this.Response.Redirect("../Login.aspx");
        }

        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.DBONLY.ToString());
        }
    }

    protected void ScriptManager1_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
    {

    }

}
