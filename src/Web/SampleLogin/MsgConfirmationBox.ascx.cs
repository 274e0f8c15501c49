/*
 * Shows a modal confirmation popup and reports the user's answer to the hosting page. Page_Load
 * sends visitors without a UserName session value to the login page and, on the first request,
 * sets the OK and Cancel image buttons to images for the SelLanguage session value, with hover
 * swaps. The host calls Show to set the message and open the popup. Clicking OK sets MessageReply,
 * raises ButtonClicked and then hides the popup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LWPlatform;

public partial class MsgConfirmationBox : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            // Runs only on the first request, so the image URLs and hover scripts persist through
            // postbacks by view state; SelLanguage "en" gives ../images/EN/option_ok_hov.gif.
            if (!(IsPostBack))
            {
                OkButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif";
                OkButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok.gif';");
                OkButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif';");
                CancelButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                CancelButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
                CancelButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");
            }
        }
        catch (Exception ex)
        {
            // Failures are logged to the database, not rethrown, so the page still renders.
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.CONTROLLER.ToString(), LWPlatform.Error.LOG_TYPE.USER.ToString());
        }
    }
    /// <summary>
    /// This procedure displays the Confirmation Message popup in web page
    /// </summary>
    /// <param name="strMessage">Confirmation Message</param>
    public void Show(string strMessage)
    {
        try
        {
            lblMessage.Text = strMessage;
            // The width is fixed at 300 pixels whatever the message length.
            MsgConfirmationPopup.Width = Unit.Pixel(300);
            MsgConfirmationModalPopup.Show();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    public event EventHandler ButtonClicked;
    public bool MessageReply
    {
        get { return messageReply; }
    }
    /// <summary>
    /// This is a plain field, so it starts false on every request and is true only during the OK
    /// postback.
    /// </summary>
    bool messageReply = false;

    protected void OkButton_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // Set before raising the event so subscribers read MessageReply as true.
            messageReply = true;
            OnClick(sender);
            MsgConfirmationModalPopup.Hide();
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.CONTROLLER.ToString(), LWPlatform.Error.LOG_TYPE.USER.ToString());
        }
    }
    /// <summary>
    /// This procedure Calls ButtonClicked Event procedure
    /// </summary>
    /// <param name="sender">OkButton</param>
    protected virtual void OnClick(object sender)
    {
        try
        {
            // With no subscribers, the click raises nothing.
            if (ButtonClicked != null)
            {
                ButtonClicked(sender, new EventArgs());
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
