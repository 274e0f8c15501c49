/*
 * Code-behind for a compose-mail page. Culture and session setup run first, and Page_Load checks
 * the session and prefills the sender and signature. Upload handlers save files to configured
 * folders and record their names in two lists. The send handlers pass those lists, the form fields
 * and session values to a mail stub, optionally archive a replied-to mail, then close the window
 * or redirect when Session["IOS_FLAG"] is "Y". ASP.NET builds a new page object for every request,
 * so the fields start empty on each postback; only control state such as the list box items
 * carries over.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Net.Mail;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using LWIncept.ACCommon;
using LWIncept.StubFactory;
using LWIncept.CommLayer;
using DMSubSystem;
using DMSubSystem.DMBase;
using DMSubSystem.DMCommLayer;
using DMSubSystem.DMDBLayer.Traveler;
using DMSubSystem.DMReportLayer;

public partial class EmailConnector_SendEmail : System.Web.UI.Page
{
    #region Variables

    /// <summary>
    /// Bare file names saved through the excel add-in branch of AddAttachButton_Click; passed to
    /// sendEmail as the remote attachment array.
    /// </summary>
    List<string> remoteAttachNames = new List<string>();
    /// <summary>
    /// Bare file names saved into the JEDMSUserAttachment folder by the user branch of
    /// AddAttachButton_Click; passed to sendEmail as the local attachment array.
    /// </summary>
    List<string> localAttachNames = new List<string>();
    ArrayList alElements = new ArrayList();
    /// <summary>
    /// Rebuilt by RemoveAttachButton_Click with the text of every list box item, visited last to
    /// first.
    /// </summary>
    ArrayList alParameterValue = new ArrayList();
    /// <summary>
    /// Created in InitializeCulture, which runs before Page_Init, and then used by Page_Init.
    /// </summary>
    SessionExpire objSessionExpire = null;
    private string strActiveTabRootPath = "";
    #endregion

    #region Session Expire

    /// <summary>
    /// Chooses the SessionExpire constructor from the request. The test is a case-sensitive
    /// substring match on the raw URL. For "?fromsystem=true&amp;baseid=5&amp;instanceid=9", "5"
    /// and "9" go into Session["BASE_ID"] and Session["INSTANCE_ID"] and become the constructor
    /// arguments. Without instanceid, or without "fromsystem=true", the parameterless constructor
    /// is used.
    /// </summary>
    protected override void InitializeCulture()
    {
        if (Request.RawUrl.ToString().Contains("fromsystem=true"))
        {
            if (Request.QueryString["instanceid"] == null)
            {
                objSessionExpire = new SessionExpire();
            }
            else
            {
                // When instanceid is present, baseid must also be present; calling ToString on a
                // missing value throws NullReferenceException.
                string strBaseId = Request.QueryString["baseid"].ToString();
                string strInstanceId = Request.QueryString["instanceid"].ToString();
                Session["BASE_ID"] = strBaseId;
                Session["INSTANCE_ID"] = strInstanceId;
                objSessionExpire = new SessionExpire(strBaseId, strInstanceId);
            }
        }
        else
        {
            objSessionExpire = new SessionExpire();
        }
        if (objSessionExpire != null)
        {
            objSessionExpire.InitializeCulture(this);
        }
    }

    /// <summary>
    /// Component setup runs only when the SessionExpire object reports that the page should be
    /// initialized.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        if ((objSessionExpire != null) && (objSessionExpire.IsPageInitialize()))
        {
            objSessionExpire.InitializeComponent(this);
        }
    }

    #endregion

    #region Page_load

    protected void Page_Load(object sender, EventArgs e)
    {
        LWIncept.ACCommon.CommonMethods objCommVal = new LWIncept.ACCommon.CommonMethods();
        // When the session check fails, Page_Load returns early, so no cleanup, sender prefill or
        // signature happens.
        bool validateUser = objCommVal.ValidatePageSession(this);
     
        if (validateUser == false)
        {
            return;
        }

        #region Remove temporary created excel file

        //Deleting the temporary excel file created for use with the attachments
        string attachFolder1 = System.Configuration.ConfigurationManager.AppSettings["JEDMSUserAttachment"];
        // Page_Load runs before every click handler on a postback, so this cleanup under
        // JEDMSUserAttachment also runs before each attach, send or cancel.
        System.IO.DirectoryInfo di1 = new System.IO.DirectoryInfo(attachFolder1);
        LWIncept.ACCommon.LWCommonWeb.DeleteChildDirectories(di1);

        #endregion

        #region From System

        // Reads the session flag, not the "fromsystem" query string that the click handlers test.
        // Convert.ToString of a boxed true gives "True", so a stored bool matches.
        if (Convert.ToString(Session["fromsystem"]) == "True")
        {
            // This value is replaced at once by the address looked up for Session["USER_ID"], so
            // only the lookup result stays. USER_ID must be set, or ToString throws.
            FromTextBox.Text = Convert.ToString(Session["frommail"]);
            string EmailAddress = LWEmailServer.LWTouchPoint.GetEmailAddress(Session["USER_ID"].ToString());
            FromTextBox.Text = EmailAddress;
            // Locks the looked-up sender address against editing.
            FromTextBox.ReadOnly = true;
            // Puts the stored signature at the start of the message box; see LoadSignature.
            LoadSignature();
        }
        #endregion
    }

    #endregion

    #region Attach Button Events
    /// <summary>
    /// Two branches, chosen by whether the "fromsystem" query key is present at all, even if empty.
    /// Both allow a new file only while the list has fewer than 3 items, so at most 3 are attached.
    /// Both reject files over 6291456 bytes (6 × 1024 × 1024), which matches the 6MB in the alert.
    /// Example: with 2 items listed a third file is accepted; with 3 the user sees "Unable to
    /// attach files."
    /// </summary>
    protected void AddAttachButton_Click(object sender, EventArgs e)
    {
        // An empty FileName means no file was chosen, and the click does nothing.
        if (FileUpload1.FileName != "")
        {
            string attachmentpath = "";

            //Changes in attachment functionality when mail is sent from 
            //the send mail link in the excel sheet
            string invokefromsystem = Request.QueryString["fromsystem"];

            if (invokefromsystem != null)
            {
                // The add-in branch also needs both remote location text boxes filled in;
                // otherwise it shows the same alert as a full list.
                if ((AttachListBox.Items.Count < 3) && (RemoteServerUploadLocation.Text != "") && (RemoteServerDownLoadLocation.Text != ""))
                {
                    #region Code for attachments used with excel add in

                    //This is only for attachments added by users and not for the files generated using the add in.
                    if (FileUpload1.PostedFile.ContentLength > 6291456)
                    {
                        LWEmailServer.LWEmailServer.CreateCloseAlert("Uploaded File Size exceeds 6MB and Cannot be Attached.", "", this);
                        return;
                    }

                    attachmentpath = System.Configuration.ConfigurationManager.AppSettings["JEDMSAttachment"];
                    // FileInfo.Name keeps only the last path segment, so a client path such as
                    // "C:\docs\a.xls" becomes "a.xls".
                    FileInfo remoteFileInfo = new FileInfo(FileUpload1.FileName);
                    string strRemoteFileName = remoteFileInfo.Name;
                    string uploadpath = RemoteServerUploadLocation.Text + @"\" + strRemoteFileName;
                    // Built with "/" while the copy target uses "\". On Windows, File.Exists
                    // accepts either separator, so both name the same file.
                    string downloadpath = RemoteServerDownLoadLocation.Text + @"/" + strRemoteFileName;

                    string downloadinterimpath = RemoteServerDownLoadLocation.Text + @"\" + strRemoteFileName;
                    if (!Directory.Exists(attachmentpath))
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(attachmentpath);
                        dirInfo.Create();
                    }
                    // The upload is first saved under the JEDMSAttachment folder, and only then
                    // copied to the download location.
                    FileUpload1.PostedFile.SaveAs(attachmentpath + "\\" + strRemoteFileName);
                    string strLocal = attachmentpath + "\\" + strRemoteFileName;
                    if (System.IO.File.Exists(strLocal) == true)
                    {
                        // File.Copy without the overwrite flag throws IOException when a file of
                        // that name is already at the download location. Nothing here catches it,
                        // so attaching the same name twice ends the request with an error.
                        System.IO.File.Copy(strLocal, downloadinterimpath);
                        if (System.IO.File.Exists(downloadpath))
                        {
                            // The list box shows the file only when the copy can be seen at the
                            // download path. The name is recorded for sending whenever the local
                            // save exists.
                            AttachListBox.Items.Add(strRemoteFileName);
                        }
                        remoteAttachNames.Add(strRemoteFileName);
                    }

                    #endregion
                }
                else
                {
                    LWEmailServer.LWEmailServer.CreateCloseAlert("Unable to attach files.", "", this);
                    return;


                }
            }
            else
            {
                if (AttachListBox.Items.Count < 3)
                {
                    #region Code for attachments added by users

                    if (FileUpload1.PostedFile.ContentLength > 6291456)
                    {
                        LWEmailServer.LWEmailServer.CreateCloseAlert("Uploaded File Size exceeds 6MB and Cannot be Attached.", "", this);
                        return;
                    }
                    // User uploads go straight into the JEDMSUserAttachment root under their bare
                    // names.
                    attachmentpath = System.Configuration.ConfigurationManager.AppSettings["JEDMSUserAttachment"];


                    if (!Directory.Exists(attachmentpath))
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(attachmentpath);
                        dirInfo.Create();
                    }
                    FileInfo fileName = new FileInfo(FileUpload1.FileName);
                    string strFileName = fileName.Name;
                    FileUpload1.PostedFile.SaveAs(attachmentpath + "\\" + strFileName);

                    // The list box entry persists across postbacks; the name list holds it only
                    // for this request.
                    AttachListBox.Items.Add(strFileName);
                    localAttachNames.Add(strFileName);

                    #endregion
                }
                else
                {
                    LWEmailServer.LWEmailServer.CreateCloseAlert("Unable to attach files.", "", this);
                    return;
                }
            }
        }
    }
    #endregion
    #region Remove Attach Button Click

    /// <summary>
    /// Walks the list from the last index down to 0, so removing a selected item does not shift any
    /// index still to be visited. Each item's text is split on "SymeTroSeperator" and the non-empty
    /// pieces are joined back together. For example, "aSymeTroSeperatorb" is stored as "ab", and
    /// text made only of separators is stored as "". Every item is recorded, including the ones
    /// that are removed.
    /// </summary>
    protected void RemoveAttachButton_Click(object sender, EventArgs e)
    {
        if (AttachListBox.Items.Count > 0)
        {
            int intCount = AttachListBox.Items.Count - 1;

            // Cleared first so that only the items of this click are kept.
            alParameterValue.Clear();

            while (intCount >= 0)
            {
                #region Attachment Names

                StringBuilder sb = new StringBuilder();
                string temp = "";
                string tempElement = AttachListBox.Items[intCount].ToString();
                string[] elementsList = Regex.Split(tempElement, "SymeTroSeperator");
                foreach (string element in elementsList)
                {
                    if (element != "")
                        temp = sb.Append(element).ToString();
                }

                alParameterValue.Add(temp);
                #endregion

                if (AttachListBox.Items[intCount].Selected)
                {
                    // Removes by text, using the text read above rather than the index.
                    AttachListBox.Items.Remove(tempElement);
                }

                intCount -= 1;
            }

        }
    }
    #endregion

    #region SendMail

    #region Stub Based

    /// <summary>
    /// Sends through the shared stub object held by App_WebStart. Nothing is sent, and the window
    /// stays open, unless Session["USER_ID"] is set and non-empty. The message body is HTML-encoded
    /// before the tag rewrites below are tried.
    /// </summary>
    protected void SendMailButton_Click(object sender, EventArgs e)
    {
        string exchServer = System.Configuration.ConfigurationManager.AppSettings["ExchangeServer"];
        string fromAddress = FromTextBox.Text.ToString();
        string toAddress = ToTextBox.Text.ToString();
        string ccAddress = CCTextBox.Text.ToString();
        string bccAddress = BCCTextBox.Text.ToString();
        string subject = SubjectTextBox.Text.ToString();
        string message = Server.HtmlEncode(MessageTextBox.Text.ToString());
        string attachmentPath = System.Configuration.ConfigurationManager.AppSettings["JEDMSEmailAttachment"];
        string notification = LWEmailServer.LWEmailServer.MailStatus.ToString();
        string strsendfrom = "app";
        if (Request.QueryString["sendfrom"] != null)
            strsendfrom = Request.QueryString["sendfrom"];


        string sendFrom = System.Configuration.ConfigurationManager.AppSettings["EmailHostSendFrom"];

        if (Session["USER_ID"] != null && Session["USER_ID"].ToString() != "")
        {
            // Turns a leading bare STYLE tag into a style tag with type "text/css".
            if (message.StartsWith("<STYLE>") == true)
            {
                message = message.Replace("<STYLE>", "<style type=\"text/css\">");
            }
            // Rewrites MSTHEME-prefixed html, head, body and style tags into plain tags and puts a
            // space before every "/>".
            if (message.StartsWith("<MSTHEME:") == true)
            {
                message = message.Replace("/>", " />");
                message = message.Replace("<MSTHEME:HTML>", "<html>");
                message = message.Replace("</MSTHEME:HTML>", "</html>");
                message = message.Replace("<MSTHEME:HEAD>", "<head>");
                message = message.Replace("</MSTHEME:HEAD>", "</head>");
                message = message.Replace("<MSTHEME:BODY", "<body");
                message = message.Replace("</MSTHEME:BODY>", "</body>");
                message = message.Replace("<MSTHEME:STYLE>", "<style type=\"text/css\">");
            }
            int intprntwtkid;
            int intprntwtkactid;
            // A missing or empty value becomes 0. Any other value must be numeric, or
            // Convert.ToInt32 throws FormatException; for example "12" becomes 12. Both ids are
            // used only in the iOS redirect.
            if (Request.QueryString["prntwtkid"] == null || Request.QueryString["prntwtkid"] == string.Empty)
                intprntwtkid = 0;
            else
                intprntwtkid = Convert.ToInt32(Request.QueryString["prntwtkid"]);
            if (Request.QueryString["prntwtkactid"] == null || Request.QueryString["prntwtkactid"] == string.Empty)
                intprntwtkactid = 0;
            else
                intprntwtkactid = Convert.ToInt32(Request.QueryString["prntwtkactid"]);
            CommonStub();

            ((LWEmailServer.LWMailStubService)(App_WebStart.ValratorEmailStub)).sendEmail("", fromAddress, toAddress, ccAddress,
                                                                        bccAddress, subject, message, exchServer,
                                                                        attachmentPath, remoteAttachNames.ToArray(), localAttachNames.ToArray(),
                                                                        Convert.ToInt32(Session["USER_ID"]),
                                                                       "LWEmailServer", (LWIncept.ACCommon.UserMessage)Session["MESSAGE"],
                                                                       (LWErrorHandler.UserException)Session["EXCEPTION"], true);

            // Archiving runs only when the EmailId query value is present and non-empty. It passes
            // the user id and the server's default destination.
            if (Convert.ToString(Request.QueryString["EmailId"]) != "" && Convert.ToString(Request.QueryString["EmailId"]) != null)
            {
                //To archive the sent mail's flow if the mail is sent after reply
                LWEmailServer.LWEmailServer objEmailServer = new LWEmailServer.LWEmailServer();
                ((LWEmailServer.LWEmailArchive)(App_WebStart.ArchiveEmailStub)).archiveSentItemMail(Request.QueryString["EmailId"], Session["USER_ID"].ToString(),
                                objEmailServer.GetDefaultDestination());
            }

            // Session["IOS_FLAG"] must be set, because Equals is called on it and a null value
            // throws. Any value other than "Y" closes the window at once.
            if (!Session["IOS_FLAG"].Equals("Y"))
            {
                Response.Write("<script language='javascript'> { window.close() }</script>");
            }
            else
            {
                // The token from AuthenticateRequest.Validate goes into the redirect as "t".
                // Passing false to Redirect lets the response carry on instead of ending it.
                int intToken = LWIncept.CommLayer.AuthenticateRequest.Validate(this, System.Configuration.ConfigurationManager.AppSettings["SessionParam"].ToString());
                Response.Redirect("openjmeterscanning.aspx?t=" + intToken + "&wtkid=" + intprntwtkid
                    + "&wtkactid=" + intprntwtkactid + "&Method=MailCancel&NextAct=0&CurrStatusGID=0&CurrTActGID=0", false);
            }
        }
    }
    #endregion

    /// <summary>
    /// Sends through a new LWMailStub built from the MDS_ENGINE_URL setting, again only when
    /// USER_ID is set. The status handling, archiving and close or redirect steps below run even
    /// when nothing was sent.
    /// </summary>
    protected void SendMailButton1_Click(object sender, EventArgs e)
   {
       string exchServer = System.Configuration.ConfigurationManager.AppSettings["ExchangeServer"];
       string fromAddress = FromTextBox.Text.ToString();
       string toAddress = ToTextBox.Text.ToString();
       string ccAddress = CCTextBox.Text.ToString();
       string bccAddress = BCCTextBox.Text.ToString(); 
       string subject= SubjectTextBox.Text.ToString();
       string message = Server.HtmlEncode(MessageTextBox.Text.ToString());
       string attachmentPath =  System.Configuration.ConfigurationManager.AppSettings["JEDMSEmailAttachment"];       
       string notification = LWEmailServer.LWEmailServer.MailStatus.ToString();
      
       string sendFrom = System.Configuration.ConfigurationManager.AppSettings["EmailHostSendFrom"];

        if (Session["USER_ID"] != null && Session["USER_ID"].ToString() != "")
        {
            if (message.StartsWith("<STYLE>") == true)
            {
                message = message.Replace("<STYLE>", "<style type=\"text/css\">");
            }
            if (message.StartsWith("<MSTHEME:") == true)
            {
                message = message.Replace("/>", " />");
                message = message.Replace("<MSTHEME:HTML>", "<html>");
                message = message.Replace("</MSTHEME:HTML>", "</html>");
                message = message.Replace("<MSTHEME:HEAD>", "<head>");
                message = message.Replace("</MSTHEME:HEAD>", "</head>");
                message = message.Replace("<MSTHEME:BODY", "<body");
                message = message.Replace("</MSTHEME:BODY>", "</body>");
                message = message.Replace("<MSTHEME:STYLE>", "<style type=\"text/css\">");
            }
            LWEmailServer.LWMailStub objTpClientStub = new LWEmailServer.LWMailStub(System.Configuration.ConfigurationManager.AppSettings["MDS_ENGINE_URL"].ToString());
            objTpClientStub.sendEmail("", fromAddress, toAddress, ccAddress, bccAddress, subject, message, exchServer, attachmentPath,
                                        remoteAttachNames.ToArray(), localAttachNames.ToArray(), Convert.ToInt32(Session["USER_ID"]), "LWEmailServer",
                                        (LWIncept.ACCommon.UserMessage)Session["MESSAGE"], (LWErrorHandler.UserException)Session["EXCEPTION"]);
        }

        // With a "sendfrom" query key the task status is updated from msg_header_gid and taskID.
        // Otherwise any pending email alert on the traveler is cleared.
        if (Request.QueryString["sendfrom"] != null)
        {
            try
            {
                // Convert.ToInt32 returns 0 for a missing key. Non-numeric text throws
                // FormatException, which is not an LWException, so the catch below does not take
                // it.
                int intMsgHeaderGID = Convert.ToInt32(Request.QueryString["msg_header_gid"]);
                int intTaskGID = Convert.ToInt32(Request.QueryString["taskID"]);

                if (intMsgHeaderGID != null && intTaskGID != null)
                {
                    UpdateStatus(intMsgHeaderGID, intTaskGID);
                }

                DataSet dsInformation = new DataSet();
                DMBLLTaskAction objTaskAct = new DMBLLTaskAction();
                // Task info is looked up by the header id converted back to text.
                dsInformation = objTaskAct.GetTaskInfoByMsgHeaderGID(Convert.ToString(intMsgHeaderGID));
                // Expects the result to have at least one table. The alert is shown only when no
                // task rows come back; when rows exist, TRAVELER_NAME is read and no alert is
                // shown.
                if (dsInformation.Tables[0].Rows.Count > 0)
                {
                    string TraveletName = Convert.ToString(dsInformation.Tables[0].Rows[0]["TRAVELER_NAME"]);
                }
                else
                {
                    LWEmailServer.LWEmailServer.CreateCloseAlert("Mail sent to the recipients", "Mail", this);
                }
            }
            catch (LWException exp)
            {
                // The exception is logged, and its CustomizeMessage is shown in an alert.
                LWIncept.ACCommon.LWLogException.ExceptionFile(exp);
                LWEmailServer.LWEmailServer.CreateCloseAlert(exp.CustomizeMessage, exp.Message, this);
            }
        }
        else
        {
            // When EmailCheck is "Y", the email alert is deleted for the session's base, instance
            // and traveler ids. Session["STATUSCREATEDDATE"] must hold a DateTime, or the unboxing
            // cast throws.
            if (Session["EmailCheck"] != null && Session["EmailCheck"].ToString() == "Y")
            {
                DMBLLTraveler objTraveler = new DMBLLTraveler();
                objTraveler.UpdateEmailAlertTraveler(Convert.ToInt32(Session["BASE_ID"]), Convert.ToInt32(Session["INSTANCE_ID"]), Convert.ToInt32(Session["TRAVELER_GID"]),
                                                  (DateTime)Session["STATUSCREATEDDATE"], LWIncept.ACCommon.CommonKeys.ACT_DELETE, Convert.ToInt32(Session["USER_ID"]));
            }
            LWEmailServer.LWEmailServer.CreateCloseAlert("Mail sent to the recipients.", "Mail", this);

        }
        //To archive the sent mail's flow if the mail is sent after reply
        if (Convert.ToString(Request.QueryString["EmailId"]) != "")
        {
            // A second stub is built from the same URL setting only for the archive call.
            LWEmailServer.LWEmailServer objEmailServer = new LWEmailServer.LWEmailServer();
            LWEmailServer.LWMailStub objTpClientStub = new LWEmailServer.LWMailStub(System.Configuration.ConfigurationManager.AppSettings["MDS_ENGINE_URL"].ToString());
            objTpClientStub.archiveSentItemMail(Request.QueryString["EmailId"], Session["USER_ID"].ToString(),
                objEmailServer.GetDefaultDestination());
        }
        if (!Session["IOS_FLAG"].Equals("Y"))
        {

            // The window closes after a delay of 750 ms, unlike the immediate close in
            // SendMailButton_Click.
            ClientScript.RegisterStartupScript(GetType(), "SendMailScript", "<script language='javascript'>{ window.setTimeout(\"window.close()\",750); }</script>");
        }
        else
        {
            int intToken = LWIncept.CommLayer.AuthenticateRequest.Validate(this, System.Configuration.ConfigurationManager.AppSettings["SessionParam"].ToString());
            // Goes back to the traveler page with Method=ActionBack and passes
            // Session["SIGN_STATUS"] as INFO.
            Response.Redirect("wt_open_traveler.aspx?t=" + intToken + "&wtkid=" + Session["TRAVELER_GID"] + "&Method=ActionBack" +
                              "&TRAVELER_GID=" + Session["TRAVELER_GID"] + "&targetdepartmentgid=0&txtAction=0&GET_NEXT_TASK=&INFO=" + Session["SIGN_STATUS"] + "&NEXT_TASK_STATUS=&NOTE_GID=0&IFormGID=0&PARENT_TRAVELER_GID=0&PARENT_ACT_T_ABS_GID=0&TEMPLATE_SIGNATURE_PATH=&IS_ALTERNATE=&NEXTACT=&ASCOPE=");
        }
    }

    #endregion

    /// <summary>
    /// Undoes the compose step in this order: delete the per-user upload folder, reset the task
    /// status, clear the email alert, empty Session["Attachment"], then close the window or
    /// redirect.
    /// </summary>
    protected void CancelButton_Click(object sender, EventArgs e)
    {
        if (Session["USER_ID"] != null && Session["USER_ID"].ToString() != "" &&
            (Request.QueryString["fromsystem"] == "" || Request.QueryString["fromsystem"] == null))
        {
            // The folder is JEDMSUserAttachment plus Session["UserName"], which must be set. This
            // runs only when the "fromsystem" query value is missing or empty.
            string attachmentPath = System.Configuration.ConfigurationManager.AppSettings["JEDMSUserAttachment"] + "\\" + Session["UserName"].ToString();
            if (System.IO.Directory.Exists(attachmentPath))
            {
                // Passing true deletes the folder together with all of its contents.
                System.IO.Directory.Delete(attachmentPath, true);
            }
        }
        //Hook to release the task if cancel is pressed

        if (Request.QueryString["sendfrom"] != null)
        {
            try
            {
                // Parsed the same way as in SendMailButton1_Click; a missing key gives 0.
                int intMsgHeaderGID = Convert.ToInt32(Request.QueryString["msg_header_gid"]);
                int intTaskGID = Convert.ToInt32(Request.QueryString["taskID"]);
                if (intMsgHeaderGID != null && intTaskGID != null)
                {
                    ResetStatus(intMsgHeaderGID, intTaskGID);
                }
            }
            catch (LWException exp)
            {
                // The error is only logged, and the cancel goes on to close or redirect.
                LWIncept.ACCommon.LWLogException.ExceptionFile(exp);
            }
        }
        if (Session["EmailCheck"] != null && Session["EmailCheck"].ToString() == "Y")
        {
            DMBLLTraveler objTraveler = new DMBLLTraveler();
            // Same alert deletion as in SendMailButton1_Click, with the same requirement that
            // STATUSCREATEDDATE holds a DateTime.
            objTraveler.UpdateEmailAlertTraveler(Convert.ToInt32(Session["BASE_ID"]), Convert.ToInt32(Session["INSTANCE_ID"]), Convert.ToInt32(Session["TRAVELER_GID"]),
                                              (DateTime)Session["STATUSCREATEDDATE"], LWIncept.ACCommon.CommonKeys.ACT_DELETE, Convert.ToInt32(Session["USER_ID"]));
        }

        Session["Attachment"] = "";

        if (!Session["IOS_FLAG"].Equals("Y"))
        {
            Response.Write("<script language='javascript'> { window.close() }</script>");
        }
        else
        {
            int intToken = LWIncept.CommLayer.AuthenticateRequest.Validate(this, System.Configuration.ConfigurationManager.AppSettings["SessionParam"].ToString());
            // The iOS return passes Method=ActionChange to the traveler page, with the other
            // fields as fixed values.
            Response.Redirect("wt_open_traveler.aspx?t=" + intToken + "&wtkid=" + Session["TRAVELER_GID"] + "&txtAction=0&wttid=0&Method=ActionChange" +
                              "&InitTab=0&NextAct=&CurrStatusGID=7&CurrTActGID=0&TGID=0");
        }
    }

    #region Mail Signature


    /// <summary>
    /// Looks up the signature by Session["SIGNATURE_GID"]. A WIZARD_STYLE of "N", in any case,
    /// selects the RICH_SIGNATURE_FORMAT column; any other value selects SIGNATURE_FORMAT. An "N"
    /// signature is put in front of the message text with "\n\n". For example, "Regards" with an
    /// empty box gives "Regards\n\n". Other signatures are styled by MailTemplateWizardAdvStyle and
    /// added only when the box already has text.
    /// </summary>
    private void LoadSignature()
    {
        try
        {
            if (Session["SIGNATURE_GID"] != null)
            {
                DataSet objMailTemplate = new DataSet();
                LWEmailServer.LWTouchPoint objTouchPoint = new LWEmailServer.LWTouchPoint();
                objMailTemplate = objTouchPoint.GetMailSignaturebyID(Session["SIGNATURE_GID"].ToString());

                if (objMailTemplate != null)
                {
                    if (objMailTemplate.Tables[0].Rows.Count > 0)
                    {
                        string strFlag = "SIGNATURE_FORMAT";
                        // DataRow values pass through ToString, so a DBNull column becomes "" and
                        // fails the check below.
                        if (objMailTemplate.Tables[0].Rows[0]["WIZARD_STYLE"].ToString().ToUpper() == "N")
                        {
                            strFlag = "RICH_SIGNATURE_FORMAT";
                        }
                        else
                        {
                            strFlag = "SIGNATURE_FORMAT";
                        }
                        if (!(objMailTemplate.Tables[0].Rows[0][strFlag].ToString() == null || objMailTemplate.Tables[0].Rows[0][strFlag].ToString() == ""))
                        {
                            if (objMailTemplate.Tables[0].Rows[0]["WIZARD_STYLE"].ToString().ToUpper() != "N")
                            {
                                if (MessageTextBox.Text != "")
                                {
                                    MessageTextBox.Text = LWEmailServer.LWTouchPoint.MailTemplateWizardAdvStyle(objMailTemplate.Tables[0].Rows[0][strFlag].ToString()) + MessageTextBox.Text;

                                    // Template attachment details are fetched only when
                                    // ETEMPLATE_GID is anything but "0".
                                    if (objMailTemplate.Tables[0].Rows[0]["ETEMPLATE_GID"].ToString() != "0")
                                    {
                                        DataSet objEmailAttach = new DataSet();
                                        LWEmailServer.LWEmailServer objEmail = new LWEmailServer.LWEmailServer();
                                        objEmailAttach = objEmail.GetEmailTemplateAttachmentDetails(strFlag, "", objMailTemplate.Tables[0].Rows[0]["ETEMPLATE_GID"].ToString(), "");
                                        if (objEmailAttach != null)
                                        {
                                            if (objEmailAttach.Tables[0].Rows.Count > 0)
                                            {
                                                if (strFlag == "RICH_SIGNATURE_FORMAT")
                                                    MessageTextBox.Text = LWEmailServer.LWTouchPoint.MailTemplateWizardStyle(objMailTemplate.Tables[0].Rows[0][strFlag].ToString()) + "<br />\n<br />" + MessageTextBox.Text;
                                            }
                                        }

                                    }
                                }
                            }
                            else
                            {
                                MessageTextBox.Text = objMailTemplate.Tables[0].Rows[0][strFlag].ToString() + "\n\n" + MessageTextBox.Text;
                                if (objMailTemplate.Tables[0].Rows[0]["ETEMPLATE_GID"].ToString() != "0")
                                {
                                    DataSet objEmailAttach = new DataSet();
                                    LWEmailServer.LWEmailServer objEmail = new LWEmailServer.LWEmailServer();
                                    objEmailAttach = objEmail.GetEmailTemplateAttachmentDetails(strFlag, "", objMailTemplate.Tables[0].Rows[0]["ETEMPLATE_GID"].ToString(), "");
                                    if (objEmailAttach != null)
                                    {
                                        if (objEmailAttach.Tables[0].Rows.Count > 0)
                                        {
                                            // When the template has attachment rows, two newlines
                                            // are added to the end of the message.
                                            MessageTextBox.Text = MessageTextBox.Text + "\n\n";
                                        }
                                    }


                                }
                            }
                            // The top padding is removed only when a signature column had text.
                            MessageTextBox.Style.Add("PADDING-TOP", "0px");
                        }
                    }
                }
            }
        }
        catch (LWException objLWException)
        {
            // Only LWException is caught and logged; any other exception propagates out of
            // Page_Load.
            LWIncept.ACCommon.LWLogException.ExceptionFile(objLWException);
        }
    }
    #endregion
}
