/*
 * A modal popup lets the user review and edit a login batch number. The host sets BatchNumber and
 * DatabaseCon, then calls Display, which fills the read-only label and the editable textbox, looks
 * up the title text and shows the popup. On every load, Page_Load redirects sessions with no user
 * name and localizes the captions. On the first load it also picks the image-button pictures for
 * the session's language. Saving writes the upper-cased entry and an "OK"/empty flag to the
 * session, raises ButtonClicked and hides the popup; the image buttons just forward to the plain
 * buttons' handlers.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LWPlatform;
using Localize = LWPlatform.Localize;

using LWI18N = LWBusinessLayer.I18N;
using LWBusinessLayer;

using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class BatchNumberModification : System.Web.UI.UserControl
{
    #region Constant and Variables
    /// <summary>
    /// Batch number shown in the popup
    /// </summary>
    ///
    private String m_strBatchNum = string.Empty;
    /// <summary>
    /// Supplied by the host through DatabaseCon and passed to the title lookup in Display, so it
    /// should be set before Display is called.
    /// </summary>
    private Database m_Database;
    #endregion

    #region Events
    /// <summary>
    /// Event Handler for btnSave
    /// </summary>
    public event EventHandler ButtonClicked;
    #endregion

    #region Properties
    /// <summary>
    /// Set and Get the BatchNumber value
    /// </summary>
    ///
    public string BatchNumber
    {
        set
        {
            m_strBatchNum = value;
          
        }
        get
        {
            return m_strBatchNum;
        }
    }

    public Database DatabaseCon
    {
        set
        {
            m_Database = value;

        }
        get
        {
            return m_Database;
        }
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Function to Initialize the following control
    /// </summary>
    public void Display()
    {
        try
        {
            // The label keeps the value as first shown, and SaveButton_Click compares the edited
            // textbox against it to decide the "Ans" flag.
            lblBatchNum.Text = m_strBatchNum;
            txtBatchNum.Text = m_strBatchNum;
            //Code for changing title from sample to login
            //Fetch the text from database to replace the word 'Sample' to 'Login'
            lblTitle.Text = DataFieldLookup.GetLookUpString(LWI18N.GetLocalText(11856, "Login Batch"), DataFieldLookup.LookUpFieldType.LB_NUM, m_Database);
            // The popup is opened from server code, so Display must run during a request whose
            // response re-renders this control.
            BatchNumModalPopup.Show();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Function to Localize the following control
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
            Localize localize = new Localize();
            // A missing "SelLanguageId" converts to 0, which is passed on as the language id.
            int languageId = Convert.ToInt32(Session["SelLanguageId"]);
            // Display assigns lblTitle again from the lookup, replacing this caption when it runs
            // after this method.
            lblTitle.Text = localize.GetLocalText(languageId, 12340, "Batch Number");
            LblInitialValue.Text = localize.GetLocalText(languageId, 12341, "Initial Value");            
            SaveButton.Text = localize.GetLocalText(languageId, 11097, "Save");
            CancelButton.Text = localize.GetLocalText(languageId, 11400, "Cancel");
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(), LWPlatform.Error.LOG_TYPE.USER.ToString());
        }
    }
    #endregion

    #region Page Events
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Without a logged-in user name the request is redirected and the captions are not
            // localized.
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                LoadI18NStrings();
            }
            if (!IsPostBack)
            {
                // The path is built from the upper-cased session language, so "en" gives
                // "../images/EN/Btn_save_Reg.gif". A missing language gives
                // "../images//Btn_save_Reg.gif".
                SaveButton1.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif";
                SaveButton1.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Hove.gif';");
                SaveButton1.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif';");

                CancelButton1.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                CancelButton1.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
                CancelButton1.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(), LWPlatform.Error.LOG_TYPE.USER.ToString());
        }
    }
    #endregion

    #region Events

    /// <summary>
    /// Function to Call the event handler from this section
    /// </summary>  
    /// 
    protected virtual void OnClick(object sender)
    {
        try
        {
            // The event is raised only when some handler is subscribed.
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

    /// <summary>
    /// Function to handle "OK" button click event
    /// Save the entered value to the session
    /// Call the event handler function
    /// Close ModalPopup
    /// </summary>
    protected void SaveButton_Click(object sender, EventArgs e)
    {
        try
        {
            // Only a truly empty box falls back to the original value; a box holding only spaces
            // is kept and then differs from the label.
            if (txtBatchNum.Text.Length == 0)
            {
                txtBatchNum.Text = m_strBatchNum;
            }
            // The stored value is upper-cased, but the comparison below uses the text as typed.
            // For example, with original "AB1" and entry "ab1", the session holds "AB1" yet "Ans"
            // is set to "".
            Session["ModifiedLoginBatch"] = txtBatchNum.Text.ToUpper();
            if (txtBatchNum.Text.Trim() != lblBatchNum.Text.Trim())
            {
                Session["Ans"] = "";
            }
            else
            {
                Session["Ans"] = "OK";
            }
            // Subscribers run before the popup is hidden and see the session values just written.
            // The sender is whichever button was clicked, including SaveButton1 when forwarded.
            OnClick(sender);
            BatchNumModalPopup.Hide();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(), LWPlatform.Error.LOG_TYPE.USER.ToString());
        }
    }

    protected void CancelButton_Click(object sender, EventArgs e)
    {
        try
        {
            BatchNumModalPopup.Hide();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(), LWPlatform.Error.LOG_TYPE.USER.ToString());
        }
    }

    /// <summary>
    /// The image button shares all save logic with SaveButton by calling its handler with its own
    /// sender.
    /// </summary>
    protected void SaveButton1_Click(object sender, EventArgs e)
    {
        try
        {
            SaveButton_Click(sender, e);
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(), LWPlatform.Error.LOG_TYPE.USER.ToString());
        }
    }

    /// <summary>
    /// The image button reuses the cancel handler, which only hides the popup and writes nothing to
    /// the session.
    /// </summary>
    protected void CancelButton1_Click(object sender, EventArgs e)
    {
        try
        {
            CancelButton_Click(sender, e);
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(), LWPlatform.Error.LOG_TYPE.USER.ToString());
        }


    }
    #endregion
}
