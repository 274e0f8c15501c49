/*
 * Sends visitors who have no UserName in session to the login page when the control loads, and
 * lets the host page set the text of Literal1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LWPlatform;

public partial class UserControls_VerticalHeader : System.Web.UI.UserControl
{
    public string LitHelpLinkText
    {
        // Write-only: the value replaces Literal1's text.
        set { Literal1.Text = value; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Only a missing UserName entry triggers the redirect.
            if ((Session["UserName"] == null))
            {
                Response.Redirect("../Login.aspx");
            }
        }
        catch (Exception err)
        {
            // Exceptions are logged as non-confidential system errors, not rethrown.
            LWPlatform.LWErrorHandler.LogErrorToDB(err, LWPlatform.Error.SECURITY_LEVEL.NONCONFIDENTIAL.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }
}
