/*
 * Code-behind for a modal "save as template" popup. On each load it sends a user with no session
 * user name to the login page; otherwise it fills in the caption text. It then points the OK and
 * Cancel images at language-specific files and enables the apply-to-all box only when the
 * session's PrivResetAll flag is true. Display opens the popup. OK checks that a name was entered,
 * writes the name and both checkbox states to session, raises ButtonClicked and closes the popup.
 * The event carries empty EventArgs, so the choices are handed over only through those session
 * keys.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using LWPlatform;
using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class SaveAsDialog : System.Web.UI.UserControl
{
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    private EventHandler ButtonClickEvent;

    /// <summary>
    /// Both accessors read the current delegate, build a combined or reduced copy and swap it in
    /// with CompareExchange. If another thread changed the field in between, the loop retries
    /// against the newer value, so no concurrent subscription is lost.
    /// </summary>
    public event System.EventHandler ButtonClicked
    {
        add
        {
            System.EventHandler handler = ButtonClickEvent;
            System.EventHandler prevHandler;
            do
            {
                prevHandler = handler;
                System.EventHandler newHandler = (System.EventHandler)System.Delegate.Combine(prevHandler, value);
                handler = System.Threading.Interlocked.CompareExchange(ref ButtonClickEvent, newHandler, prevHandler);
            }
            while ((handler != prevHandler));
        }
        remove
        {
            System.EventHandler handler = ButtonClickEvent;
            System.EventHandler prevHandler;
            do
            {
                prevHandler = handler;
                System.EventHandler newHandler = (System.EventHandler)System.Delegate.Remove(prevHandler, value);
                handler = System.Threading.Interlocked.CompareExchange(ref ButtonClickEvent, newHandler, prevHandler);
            }
            while ((handler != prevHandler));
        }
    }

    #region Class Property Declarations

    /// <summary>
    /// Holds the DatabaseConnection
    /// </summary>
    private Database m_Database = null;


    #region DatabaseCon

    /// <summary>
    /// Get/set the DatabaseConnection
    /// </summary>
    public Database DatabaseCon
    {
        get
        {
            return m_Database;
        }
        set
        {
            m_Database = value;
        }
    }

    #endregion DatabaseCon

    #endregion Class Property Declarations

    /// <summary>
    /// Reads and writes the textbox directly without trimming, unlike the OK handler, which stores
    /// a trimmed copy.
    /// </summary>
    public string TemplateName
    {
        get
        {
            return TxtTemplateName.Text;
        }
        set
        {
            TxtTemplateName.Text = value;
        }
    }

    /// <summary>
    /// Resets only the inputs; it does not hide or show the popup.
    /// </summary>
    public void ClearControls()
    {
        try
        {
            TxtTemplateName.Text = string.Empty;
            ChkMakeDefault.Checked = false;
            ChkApplyAll.Checked = false;
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Show makes the ModalPopupExtender render the panel visible in this response; the panel is
    /// otherwise styled display:none.
    /// </summary>
    public void Display()
    {
        try
        {
            SaveAsModalPopup.Show();
        }
        catch (Exception ErrorInUserControl)
        {
            throw ErrorInUserControl;
        }
    }
    private void LoadI18NStrings()
    {
        try
        {
            LWPlatform.Localize L = new LWPlatform.Localize();
            // Convert.ToInt32 of a missing session value yields 0, which is passed on as the
            // language id.
            int nSelLanguageId = Convert.ToInt32(Session["SelLanguageId"]);

            // Only the title goes through the text lookup (id 12370, with a fallback); the
            // checkbox captions are fixed English text.
            ChkApplyAll.Text = "Apply template to all users";
            ChkMakeDefault.Text = "Make it as a default template";
                        
            lblTitle.Text = L.GetLocalText(nSelLanguageId, 12370, "Configuration Save As Dialog");

        }
        catch (Exception oExp)
        {
            LWErrorHandler.LogErrorToDB(oExp, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.SECURITY_LEVEL_CURRENT_COLLECTION), Convert.ToString(LWPlatform.Error.LOG_TYPE.LOG_TYPE_ERROR));
        }

    }
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["UserName"] == null)
                Response.Redirect("../Login.aspx");
            else
                LoadI18NStrings();


            // For SelLanguage "en" this gives "../../images/EN/option_ok_hov.gif". A missing value
            // converts to an empty string, giving "../../images//option_ok_hov.gif".
            OKButton.ImageUrl = "../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif";
            OKButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok.gif';");
            OKButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif';");

            CancelButton.ImageUrl = "../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
            CancelButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
            CancelButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");

            // Convert.ToBoolean of a missing session value is false, so without the flag the box
            // is both cleared and locked.
            if (Convert.ToBoolean(Session["PrivResetAll"]) == false)
            {
                ChkApplyAll.Checked = false;
                ChkApplyAll.Enabled = false;
            }
            else
                ChkApplyAll.Enabled = true;

            TxtTemplateName.Focus();

        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.SECURITY_LEVEL_CURRENT_COLLECTION), Convert.ToString(LWPlatform.Error.LOG_TYPE.LOG_TYPE_ERROR));
        }
    }

    /// <summary>
    /// Copies the delegate into a local first, so a handler removed by another thread between the
    /// null check and the call cannot leave a null to invoke.
    /// </summary>
    protected virtual void OnClick(object sender)
    {
        try
        {
            EventHandler ButtonClickHandler = ButtonClickEvent;
            if ((ButtonClickHandler != null))
            {
                ButtonClickHandler(sender, new System.EventArgs());
            }
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    protected void CancelButton_Click(object sender, EventArgs e)
    {
        try
        {
            SaveAsModalPopup.Hide();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.SECURITY_LEVEL_CURRENT_COLLECTION), Convert.ToString(LWPlatform.Error.LOG_TYPE.LOG_TYPE_ERROR));
        }
    }

    /// <summary>
    /// The emptiness check runs on the untrimmed text. A name of only spaces passes and is stored
    /// as an empty string after Trim.
    /// </summary>
    protected void OKButton_Click(object sender, EventArgs e)
    {
        try
        {
            if (!string.IsNullOrEmpty(TxtTemplateName.Text))
            {
                Session["ConfigTemplateName"] = TxtTemplateName.Text.Trim();
                Session["ResetAll"] = ChkApplyAll.Checked;
                Session["SetAsDefault"] = ChkMakeDefault.Checked;
                // Session values are written before the event is raised, so handlers running
                // inside OnClick already see this submission's choices. The popup is hidden only
                // afterwards.
                OnClick(sender);
                SaveAsModalPopup.Hide();
            }
            else
            {
                // Registers a browser alert for this response, then Display keeps the popup open
                // so the user can type a name and resubmit.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12388, "Please, enter template name") + "')", true);
                Display();
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.SECURITY_LEVEL_CURRENT_COLLECTION), Convert.ToString(LWPlatform.Error.LOG_TYPE.LOG_TYPE_ERROR));
        }
    }

    /// <summary>
    /// Follows the same validation as OK but records ConfigYes as false and leaves ResetAll and
    /// SetAsDefault untouched.
    /// </summary>
    protected void NoButton_Click(object sender, EventArgs e)
    {
        try
        {
            if (!string.IsNullOrEmpty(TxtTemplateName.Text))
            {
                Session["ConfigTemplateName"] = TxtTemplateName.Text.Trim();
                Session["ConfigYes"] = false;
                OnClick(sender);
                SaveAsModalPopup.Hide();
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12388, "Please, enter template name") + "')", true);
                Display();
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.SECURITY_LEVEL_CURRENT_COLLECTION), Convert.ToString(LWPlatform.Error.LOG_TYPE.LOG_TYPE_ERROR));
        }
    }
}
