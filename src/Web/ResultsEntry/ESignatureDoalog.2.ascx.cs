/*
 * Runs an e-signature dialog hosted in a modal popup. On OK it checks the password length,
 * validates the credentials through LWAuthenticate, and then either closes the popup and clears
 * the fields or keeps the popup open with an error. On Cancel it clears the fields. When the
 * session's ES_ACTION is TESTCHANGE, Cancel also resets a test checkbox, panel and textbox that
 * were stored in Session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Xml.XPath;
using AjaxControlToolkit;
using LW.Data;

public partial class ResultsEntry_ESignatureDoalog : System.Web.UI.UserControl
{
    //Global variables
    string pageName="";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Both branches hide the label, so an error appears only on the request that set it.
        if (!IsPostBack)
        {
            lblErrorMessage.Visible=false;
           
        }
        else
        {
            lblErrorMessage.Visible=false;
        }
        
    }
    /// <summary>
    /// This function clears all txt boxes in control
    /// </summary>
    public void ClearAllText()
    {
        txtUser.Text=Convert.ToString("");
        txtPassword.Text=Convert.ToString("");
        txtComments.Text=Convert.ToString("");
    }
    /// <summary>
    /// Invoked when OK Button is clicked on the Esignature dialog box
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void OkButton_Click(Object sender, EventArgs e)
    {

        string userName = txtUser.Text.ToUpper().Trim();
        // The password is upper-cased and trimmed before any check, so " abcdefg " becomes
        // "ABCDEFG", only 7 characters, and is rejected.
        string userPassword = txtPassword.Text.ToUpper().Trim();
        string userComments = txtComments.Text.Trim();

        if(userPassword.Length < 8)
        {
            // Re-showing the popup keeps the dialog open so the message can be read.
            ESignModalPopup.Show();
            lblErrorMessage.Text = "Password must be a minimum of 8 characters.";
            lblErrorMessage.Visible=true;
            return;
        }

        
        LWAuthenticate obj=new LWAuthenticate();
        if (obj.ValidateESignatureCredentials(userName, userPassword))
        {
            pageName = Request.CurrentExecutionFilePath;
            
            ESignModalPopup.Hide();
            // The path is lower-cased first, so matching the host page name ignores case.
            if (pageName.ToLower().Contains("worklist.aspx"))
            {
                ResultListing ResultListingObj = (ResultListing)this.Parent;
               
            }
            else if (pageName.ToLower().Contains("transmitpage.aspx"))
            {
                TransmitPage lTransmitPageObj = (TransmitPage)this.Parent;
                
            }
            ClearAllText();
        } // end if first password (of the user) is correct
        else
        {
            ESignModalPopup.Show();
            lblErrorMessage.Text = "Authentication failed. Please try again!";
            lblErrorMessage.Visible=true;
        }
    }

    /// <summary>
    /// Invoked when Cancel Button is clicked on the Esignature dialog box
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CancelButton_Click(Object sender, EventArgs e)
    {
        ClearAllText();
        // The null check comes first, so a missing ES_ACTION skips the reset.
        if (Session["ES_ACTION"] != null && Session["ES_ACTION"].ToString().ToUpper().Trim().Equals("TESTCHANGE"))
        {
            ResultDisplay objResultDisplay = (ResultDisplay)this.Parent;
            // Each Session entry must hold a Control whose UniqueID resolves on this page, or the
            // cast or the later assignments will throw.
            Panel panelResult = (Panel)Page.FindControl(((Control)Session["panelResult"]).UniqueID);
            CheckBox CheckBoxTest = (CheckBox)Page.FindControl(((Control)Session["CheckBoxTest"]).UniqueID);
            TextBox TextBoxTestId = (TextBox)Page.FindControl(((Control)Session["TextBoxTestId"]).UniqueID);
            CheckBoxTest.Checked = false;
            panelResult.Visible=false;
            TextBoxTestId.Text="";
                
        }
    }
   
}
