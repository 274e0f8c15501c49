/*
 * Lets a logged-in user compose and send an email with attachments through an EmailServer object
 * kept in session state. On the first load the page creates that object, stores it under
 * "EmailServer", fills the sender address from its configuration, and disables the form when the
 * privilege check fails. Postback handlers read the object back from session, so the first-load
 * branch of Page_Load must have run before any button is used. Uploads are saved to a per-session
 * folder under the system temp path, and each attachment list item keeps the saved file's full
 * path as its Value. Sending and removing attachments delete those files, and DeleteSession clears
 * the session folder's files.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using LWPlatform;
using System.Data.SqlClient;
using System.IO;


public partial class EmailConnector_SendEmail : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// Static, so one value is shared by every request to this page class; Page_Load overwrites it
    /// on each load.
    /// </summary>
    static string strServerFilePath = string.Empty;
    /// <summary>
    /// A new page instance is built for every request, so handlers reload this field from
    /// Session["EmailServer"] rather than relying on it.
    /// </summary>
    private EmailServer theEmailServer;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                Session["PageName"] = "Send Email";
                Session["MainMenu"] = "Email Connector";
                // Runs on every load, postbacks included; the fixed key keeps the script to one
                // registration per request.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "SetSizeSendEmail();", true);
                strServerFilePath = MapPath("Attached_Files");
                // The EmailServer is created only on the first request, so configuration loaded
                // into it here is reused by later postbacks through the session copy.
                if (!IsPostBack)
                {
                    CancelButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Cancel_Reg.gif";
                    CancelButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Cancel_Hov.gif';");
                    CancelButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Cancel_Reg.gif';");
                    theEmailServer = new EmailServer();
                    Session["EmailServer"] = theEmailServer;
                    // When the privilege check fails, every input, the attachment list and the
                    // add, remove and send buttons are disabled.
                    if (!(theEmailServer.ChkServerConfigPriv()))
                    {
                        FromTextBox.Enabled = false;
                        ToTextBox.Enabled = false;
                        CCTextBox.Enabled = false;
                        BCCTextBox.Enabled = false;
                        SubjectTextBox.Enabled = false;
                        MessageTextBox.Enabled = false;
                        AttachListBox.Items.Clear();

                        AddAttachButton.Enabled = false;
                        RemoveAttachButton.Enabled = false;
                        SendMailButton.Enabled = false;
                    }
                    // Reads the EmailServer back from session, so it depends on the session store
                    // done a few lines above.
                    SetDefaultFromAddress();
                    FromTextBox.Focus();
                    LoadI18NStrings();
                }
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(), LWPlatform.Error.LOG_TYPE.UI.ToString());
        }
    }

    protected void SendMailButton_Click(object sender, EventArgs e)
    {
        try
        {
            int i;
            string attachList = String.Empty;
            bool sendMail;

            // If the session no longer holds the server object, the send call below throws and the
            // catch only logs it.
            theEmailServer = (EmailServer)Session["EmailServer"];

            // Joins the saved paths with semicolons; values "C:\t\a.txt" and "C:\t\b.pdf" give
            // "C:\t\a.txt;C:\t\b.pdf;", and the trailing semicolon is then cut off. An empty list
            // leaves an empty string.
            for (i = 0; i < AttachListBox.Items.Count; i++)
            {
                attachList = attachList + AttachListBox.Items[i].Value.ToString() + ";";
            }
            if (attachList.Length != 0)
            {
                attachList = attachList.Substring(0, attachList.Length - 1);
            }
            // Only a return value of -1 counts as success; any other value takes the failure
            // branch.
            sendMail = theEmailServer.SendEMail(ToTextBox.Text, CCTextBox.Text, BCCTextBox.Text, FromTextBox.Text, SubjectTextBox.Text, MessageTextBox.Text, attachList, null) == -1;
            if (sendMail == true)
            {
                // Saved copies are deleted and the list cleared only after a successful send, so a
                // failed send keeps the attachments for another try.
                for (i = 0; i < AttachListBox.Items.Count; i++)
                {
                    if (System.IO.File.Exists(AttachListBox.Items[i].Value.ToString()))
                    {
                        System.IO.File.Delete(AttachListBox.Items[i].Value.ToString());
                    }
                }
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12100, "Message has been sent successfully") + "');", true);
                AttachListBox.Items.Clear();
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12101, "Failure in sending Message") + "');", true);
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(), LWPlatform.Error.LOG_TYPE.UI.ToString());
        }
    }

    /// <summary>
    /// Clears the recipients, subject, body and list but keeps the From address; saved attachment
    /// files are not deleted here.
    /// </summary>
    protected void CancelButton_Click(object sender, EventArgs e)
    {
        try
        {
            ResetControls();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(), LWPlatform.Error.LOG_TYPE.UI.ToString());
        }
    }

    protected void AddAttachButton_Click(object sender, EventArgs e)
    {
        UploadThisFile();
    }

    protected void RemoveAttachButton_Click(object sender, EventArgs e)
    {
        if (AttachListBox.SelectedIndex != -1)
        {//if no item is Seledcted then it will not delete. 
            //Or will not give an error
            if (System.IO.File.Exists(AttachListBox.SelectedItem.Value.ToString()))
            {
                // The item's Value holds the server-side path, so the saved copy is deleted before
                // the list entry goes.
                System.IO.File.Delete(AttachListBox.SelectedItem.Value.ToString());
            }
            AttachListBox.Items.Remove(AttachListBox.SelectedItem);
        }
    }

    /// <summary>
    /// Each text is looked up by a numeric id with an English fallback; a missing language id in
    /// session converts to 0.
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
            LWPlatform.Localize localization = new LWPlatform.Localize();

            int SelLanguage = Convert.ToInt32(Session["SelLanguageId"]);
            Session["CurrPageName"] = localization.GetLocalText(SelLanguage, 12084, "Send Email");
            this.Title = UICommonFunctions.GetI18NString(12084, "Send Email");
            LblFromAddress.Text = localization.GetLocalText(SelLanguage, 11699, "From");
            LblToAddress.Text = localization.GetLocalText(SelLanguage, 11566, "To");
            LblCCAddress.Text = localization.GetLocalText(SelLanguage, 12085, "CC");
            LblBCCAddress.Text = localization.GetLocalText(SelLanguage, 12086, "BCC");
            LblSubject.Text = localization.GetLocalText(SelLanguage, 12087, "Subject");
            RFFromAddrValidator.Text = localization.GetLocalText(SelLanguage, 0, "Please, Enter From Address");
            REFromAddrValidator.Text = localization.GetLocalText(SelLanguage, 12091, "Invalid From Address");
            RFToAddressValidator.Text = localization.GetLocalText(SelLanguage, 0, "Please, Enter To Address");
            REToAddrValidator.Text = localization.GetLocalText(SelLanguage, 12093, "Invalid To Address");
            RECCAddressValidator.Text = localization.GetLocalText(SelLanguage, 12094, "Invalid CC Address");
            REBCCAddressValidator.Text = localization.GetLocalText(SelLanguage, 12095, "Invalid BCC Address");

        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(), LWPlatform.Error.LOG_TYPE.DEBUG.ToString());
        }

    }

    /// <summary>
    /// Any exception is rethrown so the calling handler logs it.
    /// </summary>
    private void ResetControls()
    {
        try
        {
            ToTextBox.Text = "";
            CCTextBox.Text = "";
            BCCTextBox.Text = "";
            SubjectTextBox.Text = "";
            AttachListBox.Items.Clear();
            MessageTextBox.Text = "";
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// GetServerConfig must run before SenderAddress is read, or the address would not be loaded
    /// yet.
    /// </summary>
    private void SetDefaultFromAddress()
    {
        theEmailServer = (EmailServer)Session["EmailServer"];
        theEmailServer.GetServerConfig();
        FromTextBox.Text = theEmailServer.SenderAddress;
    }

    protected void UploadThisFile()
    {
        // Does nothing when no file was posted.
        if (FileUpload1 != null)
        {
            if (FileUpload1.HasFile == true)
            {
                string strfile = string.Empty;
                string strCompfile = string.Empty;
                string strAttachFolder = GetAttachFolder(Session.SessionID);
                Directory.CreateDirectory(strAttachFolder);
                // GetFileName keeps only the last path segment of the client's file name, so the
                // file always lands directly in the session folder; a later upload with the same
                // name replaces the earlier copy on disk.
                strfile = Path.GetFileName(FileUpload1.FileName);
                strCompfile = Path.Combine(strAttachFolder, strfile);
                FileUpload1.PostedFile.SaveAs(strCompfile);
                // The shown text is the client-supplied name, while the Value set on the next line
                // is the saved path that sending and removal use.
                AttachListBox.Items.Add(FileUpload1.PostedFile.FileName);
                AttachListBox.Items[AttachListBox.Items.Count - 1].Value = strCompfile;
            }
        }
    }

    /// <summary>
    /// Session id "abc" gives &lt;temp&gt;\Attached_Files\abc, the same folder for every upload and
    /// cleanup in that session.
    /// </summary>
    private static string GetAttachFolder(string sessionId)
    {
        return Path.Combine(Path.Combine(Path.GetTempPath(), "Attached_Files"), sessionId);
    }

    /// <summary>
    /// Static page method with no page instance, so it reaches session through HttpContext.Current.
    /// It first removes the workstation's session record when an authentication object exists, then
    /// deletes the files directly in the attachment folder, leaving the folder itself and any
    /// subfolders; it returns early when the folder was never created.
    /// </summary>
    [System.Web.Services.WebMethod]
        public static void DeleteSession()
    {
        try
        {

            WebAuthentication AuthenticateUser = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
            if (AuthenticateUser != null)
            {
                AuthenticateUser.DeleteSession(System.Web.HttpContext.Current.Session["WorkStationId"].ToString(), AuthenticateUser.DatabaseName);
            }
            DirectoryInfo downloadedMessageInfo = new DirectoryInfo(GetAttachFolder(System.Web.HttpContext.Current.Session.SessionID));
            if (!downloadedMessageInfo.Exists)
            {
                return;
            }
            FileInfo[] downloadedFilesInfo = downloadedMessageInfo.GetFiles("*.*");
            foreach (FileInfo file in downloadedFilesInfo)
            {
                String strFilePath = file.FullName;
                File.Delete(strFilePath);
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(), LWPlatform.Error.LOG_TYPE.DEBUG.ToString());
        }

    }




}
