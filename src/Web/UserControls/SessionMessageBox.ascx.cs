/*
 * Shows a modal message box from server code. Callers use one of the Show overloads, which set the
 * label text, choose whether the OK button and grid are visible, and open the ModalPopupExtender.
 * Clicking OK posts back to OkButton_Click, which sets MessageReply, raises ButtonClicked and
 * hides the popup. Page_Load redirects users with no session user name to the login page, and on
 * the first load sets the OK button's images from the session language. The protected fields are
 * filled by the control's markup build, so Show works only after that build has run.
 */
using System;
using System.Data;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using Infragistics.Web.UI.GridControls;
using LWPlatform;

public class SessionMessageBox : UserControl
{
    protected Button SessionHiddenTargetControlForModalPopup;
    protected Label lblMessage;
    protected WebDataGrid MultiSampleGrid;
    protected ImageButton OkButton;
    protected Panel SessionProgrammaticPopupDragHandle;
    protected Panel SessionProgrammaticPopup;
    protected ModalPopupExtender SessionProgrammaticModalPopup;
    protected UpdatePanel UpdatePanel1;

    /// <summary>
    /// Starts false on each request and is not persisted, so it is true only during the postback in
    /// which OK was clicked.
    /// </summary>
    private bool messageReply;

    public event EventHandler ButtonClicked;

    public enum MessageType
    {
        OkMessage = 0,
        ConfirmMessage = 1
    }

    public bool MessageReply
    {
        get { return messageReply; }
    }

    /// <summary>
    /// Plain message: the OK button is shown, the grid is unbound and hidden, and the popup is set
    /// to 300 pixels wide.
    /// </summary>
    public void Show(string strMessage)
    {
        try
        {
            lblMessage.Text = strMessage;
            OkButton.Visible = true;
            MultiSampleGrid.DataSource = null;
            MultiSampleGrid.DataBind();
            MultiSampleGrid.Visible = false;
            SessionProgrammaticPopup.Width = Unit.Pixel(300);
            SessionProgrammaticModalPopup.Show();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Only the OK button and the label are changed; the grid's data and visibility and the popup
    /// width keep their current values. ConfirmMessage hides the OK button and OkMessage shows it.
    /// </summary>
    public void Show(string strMessage, MessageType messageType)
    {
        try
        {
            OkButton.Visible = true;
            if (messageType == MessageType.ConfirmMessage)
            {
                OkButton.Visible = false;
            }
            lblMessage.Text = strMessage;
            SessionProgrammaticModalPopup.Show();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Shows the message with the table bound to the grid. Setting the width after Show still takes
    /// effect because the panel renders later in the request.
    /// </summary>
    public void Show(DataTable theSampleLogIn, string strMessage)
    {
        try
        {
            lblMessage.Text = strMessage;
            OkButton.Visible = true;
            MultiSampleGrid.DataSource = theSampleLogIn;
            MultiSampleGrid.DataBind();
            MultiSampleGrid.Visible = true;
            SessionProgrammaticModalPopup.Show();
            // Exact match on the browser name "IE" gives 440 pixels; any other value gives 420
            // pixels.
            if (Request.Browser.Browser == "IE")
            {
                SessionProgrammaticPopup.Width = Unit.Pixel(440);
            }
            else
            {
                SessionProgrammaticPopup.Width = Unit.Pixel(420);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            if (!IsPostBack)
            {
                // The language is upper-cased into the folder name: a session value of en gives
                // ../images/EN/option_ok_hov.gif, and a null value becomes an empty string, giving
                // ../images//option_ok_hov.gif. The _hov image is the resting image and
                // option_ok.gif is the one shown on mouseover.
                OkButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif";
                OkButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok.gif';");
                OkButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif';");
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected void OkButton_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // Set before the event is raised, so ButtonClicked handlers read MessageReply as true.
            messageReply = true;
            OnClick(sender);
            SessionProgrammaticModalPopup.Hide();
        }
        catch (ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected void NoButton_Click(object sender, EventArgs e)
    {
        try
        {
            messageReply = false;
            SessionProgrammaticModalPopup.Hide();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected virtual void OnClick(object sender)
    {
        try
        {
            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot cause a null invocation.
            EventHandler handler = ButtonClicked;
            if (handler != null)
            {
                // Passes the original sender, which is the OK button, not this user control.
                handler(sender, new EventArgs());
            }
        }
        catch (ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
