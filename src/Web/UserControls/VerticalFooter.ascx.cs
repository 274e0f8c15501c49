/*
 * Supplies the footer's behavior: on a first, non-postback load it copies the user and database
 * names from the session's authentication object into the labels, and the log-out link deletes the
 * stored session record, abandons the session and redirects to ../Login.aspx. A missing UserName
 * session entry also sends the request to the login page. Exceptions other than the abort raised
 * by a redirect are logged to the database and not rethrown.
 */
using System;
using System.Web.UI.WebControls;
using System.Web;
using LWPlatform;
using System.Threading;
public partial class UserControls_VerticalFooter : System.Web.UI.UserControl
{
    /// <summary>
    /// Hides the inherited Profile with a typed view of Context.Profile; the cast throws
    /// InvalidCastException if the profile is of another type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    /// <summary>
    /// Hides the inherited ApplicationInstance with a view cast to ASP.global_asax; the cast throws
    /// if the application instance is of another type.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["UserName"] == null)
            {
                // Response.Redirect with one argument ends the request by throwing
                // ThreadAbortException; the empty catch below keeps that from reaching the logging
                // catch.
                Response.Redirect("../Login.aspx");
                return;
            }
            else if (!IsPostBack)
            {
                if (Session["UserName"] == null)
                {
                    Response.Redirect("../Login.aspx");
                    return;
                }
                else
                {
                    // If the session lacks authenticateObject, the cast yields null, reading
                    // UserName throws, and the catch below logs it, leaving the placeholder text.
                    WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
                    LblUserName.Text = authenticateObject.UserName;
                    LblDatabase.Text = authenticateObject.DatabaseName;
                }
            }
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            // Logged with DEBUG level and SYSTEM type and swallowed, so the footer still renders
            // with whatever label text it had.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.DEBUG.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }

    protected void LinkLogout_Click(object sender, EventArgs e)
    {
        try
        {
            // A missing session entry casts to null and skips the stored-session deletion
            // entirely.
            WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
            if (authenticateObject != null)
            {
                try
                {
                    // A missing WorkStationId entry makes ToString throw here, which the inner
                    // catch logs.
                    authenticateObject.DeleteSession(Session["WorkStationId"].ToString(), authenticateObject.DatabaseName);
                }
                catch (Exception ex)
                {
                    LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.DEBUG.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
                }
            }

            // The stored session is deleted before Abandon. If that deletion throws, the exception
            // is logged and Abandon and the redirect still run.
            Session.Abandon();
            // The redirect comes after Abandon, so the login request no longer sees this session's
            // values; its ThreadAbortException lands in the empty catch below.
            Response.Redirect("../Login.aspx");

        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            // Any failure outside the stored-session deletion, such as from Abandon, is logged
            // with the same level and type and swallowed.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.DEBUG.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }
}
