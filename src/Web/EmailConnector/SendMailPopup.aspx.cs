/*
 * Code-behind for a popup page that sends an email with uploaded attachments. Each request checks
 * the login session and opens a database connection. The first load reads the sender, alias and
 * administrator addresses, keeps them and the mail server object in session state, and localizes
 * the labels. Uploads are saved under a per-session folder, and the list box keeps each saved path
 * as the item value. Sending passes those paths to the mail server, and DeleteSession later
 * removes the session's whole upload folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;
using System.Net.Mail;
using System.IO;
using LWBusinessLayer;
using System.Web.Services;

public partial class EmailConnector_SendMailPopup : System.Web.UI.Page
{
   /// <summary>
   /// A new page instance handles each request, so instance fields start over on every postback;
   /// values needed across postbacks are kept in session state.
   /// </summary>
   private String adminEmailAddress = string.Empty;
   private LWPlatform.EmailServer theEmailServer = null;
   Database theConn = null;
   WebAuthentication theWebAuthentication = null;
   String DBName = null;
   String DBType = null;
   int userID;

   /// <summary>
   /// Static, so it is shared by every request and user of this page and is overwritten on each
   /// load.
   /// </summary>
   private static string strServerFilePath = string.Empty;

   protected void Page_Load(object sender, EventArgs e)
   {
      try
      {
         // Without a logged-in user the page redirects to the login page and does no other work.
         if (HttpContext.Current.Session["UserName"] == null)
         {
            Response.Redirect("../Login.aspx");
            return;
         }
         else
         {
            userID = Convert.ToInt32(Session["UserId"]);

            HttpContext.Current.Session["PageName"] = "Send Email";
            HttpContext.Current.Session["MainMenu"] = "Email Connector";
            strServerFilePath = Server.MapPath("Attached_Files");

            theWebAuthentication = (WebAuthentication)HttpContext.Current.Session["authenticateObject"];
            // The connection and database type are rebuilt on every request because the SQL
            // helpers below use them on postbacks too.
            theConn = theWebAuthentication.CreateDatabase();
            DBName = theWebAuthentication.DatabaseName.ToString();
            DBType = theWebAuthentication.DatabaseType.ToString();

            if (!Page.IsPostBack)
            {
               // Image folders are chosen by the uppercased session language code; the send button
               // uses the same image for hover and normal states.
               SendMailButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Send.gif";
               SendMailButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Send.gif';");
               SendMailButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Send.gif';");

               CancelButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Cancel_Reg.gif";
               CancelButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Cancel_Hov.gif';");
               CancelButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Cancel_Reg.gif';");

               theEmailServer = new LWPlatform.EmailServer();
               // Stored before SetDefaultFromAddress, which reads the server back from the
               // session, and reused by SendMailButton_Click on later postbacks.
               HttpContext.Current.Session["EmailServer"] = theEmailServer;

               // If the configuration check fails, the fields and the send button are disabled,
               // but the address lookups below still run.
               if (theEmailServer.ChkServerConfigPriv() == false)
               {
                  ToTextBox.Enabled = false;
                  CCTextBox.Enabled = false;
                  BCCTextBox.Enabled = false;
                  SubjectTextBox.Enabled = false;
                  MessageTextBox.Enabled = false;
                  AttachListBox.Items.Clear();

                  SendMailButton.Enabled = false;
               }
               SetDefaultFromAddress();
               SetAdminEmailAddress();
               LoadI18NStrings();
            }
         }
      }
      catch (Exception ex)
      {
         LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.SEC_LEV1.ToString(), LWPlatform.Error.LOG_TYPE.LOG_ERROR.ToString());
      }
   }

   protected void SendMailButton_Click(object sender, System.EventArgs e)
   {
      try
      {
         String allAttachments = string.Empty;
         theEmailServer = (LWPlatform.EmailServer)HttpContext.Current.Session["EmailServer"];
         adminEmailAddress = Session["AdminEmailAddress"].ToString();

         // Joins attachment paths with semicolons; for items a and b this builds "a;b;", and the
         // next step trims it to "a;b". An empty list stays "".
         for (int i = 0; i < AttachListBox.Items.Count; i++)
         {
            allAttachments = allAttachments + AttachListBox.Items[i].Value.ToString() + ";";
         }
         if (allAttachments.Length != 0)
         {
            allAttachments = allAttachments.Substring(0, allAttachments.Length - 1);               
         }
         // An empty value here means SetAdminEmailAddress found no usable setting, so the user is
         // told to check it and nothing is sent.
         if (string.IsNullOrEmpty(adminEmailAddress))
         {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" +
            UICommonFunctions.GetI18NString(0, "Please check administrator email address") + "');", true);
         }
         else
         {     
            String fromEmailAddress = Session["FromEmailAddress"].ToString();
            
            // The first argument is the administrator address from the session; the To box's text
            // is not passed. A return value of -1 counts as success, and any other value counts as
            // failure.
            bool success = (theEmailServer.SendEMail(adminEmailAddress, CCTextBox.Text, BCCTextBox.Text, fromEmailAddress, SubjectTextBox.Text, MessageTextBox.Text, allAttachments, AliseFromTextBox.Text) == -1) ? true : false;
            if (success)
            {
               // Only the saved files are deleted after a successful send; their GUID folders
               // remain until DeleteSession runs.
               for (int i = 0; i < AttachListBox.Items.Count; i++)
               {
                  if (File.Exists(AttachListBox.Items[i].Value.ToString()))
                     File.Delete(AttachListBox.Items[i].Value.ToString());
               }
               ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" +
                                    UICommonFunctions.GetI18NString(12100, "Message has been sent successfully") + "');", true);
               // Clears subject, body and attachments but keeps the To, CC and BCC boxes, unlike
               // ResetControls.
               ClearAll();               
            }
            else
            {
               ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" +
                                    UICommonFunctions.GetI18NString(12101, "Failure in sending Message") + "');", true);
            }
         }
      }
      catch (Exception ex)
      {
         LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.SEC_LEV1.ToString(), LWPlatform.Error.LOG_TYPE.LOG_ERROR.ToString());
      }
   }

   private void ClearAll()
   {
      SubjectTextBox.Text = string.Empty;

      MessageTextBox.Text = string.Empty;

      AttachListBox.Items.Clear();
   }

   /// <summary>
   /// Clears the form only; uploaded files stay on disk until DeleteSession removes the session
   /// folder.
   /// </summary>
   protected void CancelButton_Click(object sender, System.EventArgs e)
   {
      try
      {
         ResetControls();         
      }
      catch (Exception ex)
      {
         LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.SEC_LEV1.ToString(), LWPlatform.Error.LOG_TYPE.LOG_ERROR.ToString());
      }
   }

   protected void AddAttachButton_Click(object sender, System.EventArgs e)
   {
      UploadThisFile();
   }

   protected void RemoveAttachButton_Click(object sender, EventArgs e)
   {
      // SelectedIndex is -1 when nothing is selected, so the click does nothing.
      if (AttachListBox.SelectedIndex != -1)
      {
         // Each item value is the full server path set in UploadThisFile, so the file is deleted
         // before the item is removed.
         if (File.Exists(AttachListBox.SelectedItem.Value.ToString()))
         {
            File.Delete(AttachListBox.SelectedItem.Value.ToString());
         }
         AttachListBox.Items.Remove(AttachListBox.SelectedItem);
      }
   }

   /// <summary>
   /// Most label text comes from the language id in session, while the page title goes through
   /// UICommonFunctions. Failures are logged at debug level and not rethrown.
   /// </summary>
   private void LoadI18NStrings()
   {

      try
      {
         LWPlatform.Localize theLocalize = new LWPlatform.Localize();
         int selectedLanguage = Convert.ToInt32(Session["SelLanguageId"]);

         Session["CurrPageName"] = theLocalize.GetLocalText(selectedLanguage, 12084, "Send Email");

         this.Title = UICommonFunctions.GetI18NString(12084, "Send Email");
         LblFromAddress.Text = theLocalize.GetLocalText(selectedLanguage, 11699, "From");
         LblToAddress.Text = theLocalize.GetLocalText(selectedLanguage, 11566, "To");
         LblCCAddress.Text = theLocalize.GetLocalText(selectedLanguage, 12085, "CC");
         LblBCCAddress.Text = theLocalize.GetLocalText(selectedLanguage, 12086, "BCC");
         LblSubject.Text = theLocalize.GetLocalText(selectedLanguage, 12087, "Subject");

         RFFromAddrValidator.Text = theLocalize.GetLocalText(selectedLanguage, 12082, "Invalid Email Address");
         REFromAddrValidator.Text = theLocalize.GetLocalText(selectedLanguage, 12082, "Invalid Email Address");

      }
      catch (Exception ex)
      {
         LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.SEC_LEV1.ToString(), LWPlatform.Error.LOG_TYPE.LOG_DEBUG.ToString());
      }
   }

   /// <summary>
   /// Exceptions are rethrown to CancelButton_Click, which logs them.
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
   /// The sender address comes from the mail server configuration; the user's own address goes into
   /// the alias box.
   /// </summary>
   private void SetDefaultFromAddress()
   {
      string defaultFromAddress = string.Empty;

      theEmailServer = (LWPlatform.EmailServer)HttpContext.Current.Session["EmailServer"];
      theEmailServer.GetServerConfig();
      Session["FromEmailAddress"] = theEmailServer.SenderAddress;

      getUserInformation(userID);
   }

   private string getUserInformation(int userID)
   {
      String defEmailAddress = string.Empty;
      string Initials = string.Empty;
      string Command_text = string.Empty;

      try
      {         
               // The lookup is keyed on the session user id stored as UNUMBER.
               Command_text = "Select EMAIL_ADDRESS,INITIALS from USERHEAD where UNUMBER = '" + Convert.ToString(userID) + "'";
               using (DataSet dsGetRecord = theConn.ExecuteDataSet(CommandType.Text, Command_text))
               {
                  if (dsGetRecord.Tables[0].Rows.Count > 0)
                  {
                     // With several matching rows, the last row's values are the ones kept.
                     for (int i = 0; i < dsGetRecord.Tables[0].Rows.Count; i++)
                     {
                        defEmailAddress = dsGetRecord.Tables[0].Rows[i]["EMAIL_ADDRESS"].ToString();
                        Initials = dsGetRecord.Tables[0].Rows[i]["INITIALS"].ToString();

                     }
                  }
               }
               AliseFromTextBox.Text = defEmailAddress;
      }
      catch (Exception ex)
      {
         // Attaches the failing SQL under LASTSQL unless an earlier handler already stored a
         // non-null value, then rethrows to Page_Load's handler.
         if (!ex.Data.Contains("LASTSQL"))
         {
            ex.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(Command_text, DBType));
         }
         else if (ex.Data["LASTSQL"] == null)
         {
            ex.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(Command_text, DBType);
         }
         throw ex;
      }
      return defEmailAddress;
   }

   protected void UploadThisFile()
   {
      if (FileUpload1 != null)
         if (FileUpload1.HasFile)
         {

            String fileName = string.Empty;
            String filePath = string.Empty;

            // Each upload gets its own folder, App_Data/EmailConnector/<session id>/<32 hex digit
            // GUID>, so two files with the same name never overwrite each other.
            String uploadFolder = Path.Combine(Path.Combine(Server.MapPath("~/App_Data/EmailConnector"), Session.SessionID), Guid.NewGuid().ToString("N"));
            if (!Directory.Exists(uploadFolder))
            {
               Directory.CreateDirectory(uploadFolder);
            }

            // GetFileName strips any client directory part, so only the bare name is joined to the
            // upload folder.
            fileName = Path.GetFileName(FileUpload1.FileName);
            filePath = Path.Combine(uploadFolder, fileName);

            FileUpload1.PostedFile.SaveAs(filePath);
            // The item shows the posted name, and its value holds the saved server path that
            // sending and removal use.
            AttachListBox.Items.Add(FileUpload1.PostedFile.FileName);
            AttachListBox.Items[AttachListBox.Items.Count - 1].Value = filePath;
         }
   }

   /// <summary>
   /// Static page method meant to be called from client script, so it uses HttpContext.Current
   /// rather than page instance state.
   /// </summary>
   [WebMethod]
   public static void DeleteSession()
   {
      try
      {
         WebAuthentication theWebAuthentication = (WebAuthentication)HttpContext.Current.Session["authenticateObject"];
         if (theWebAuthentication != null)
            theWebAuthentication.DeleteSession(HttpContext.Current.Session["WorkStationId"].ToString(), theWebAuthentication.DatabaseName);


         DirectoryInfo downloadedMessageInfo = new DirectoryInfo(Path.Combine(HttpContext.Current.Server.MapPath("~/App_Data/EmailConnector"), HttpContext.Current.Session.SessionID));
         if (downloadedMessageInfo.Exists)
         {
            // Deletes files in every GUID subfolder first, then removes the session folder and its
            // subfolders recursively.
            foreach (FileInfo file in downloadedMessageInfo.GetFiles("*.*", SearchOption.AllDirectories))
            {
               string fullName = file.FullName;
               File.Delete(fullName);
            }
            downloadedMessageInfo.Delete(true);
         }
      }
      catch (Exception ex)
      {
         LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.SEC_LEV1.ToString(), LWPlatform.Error.LOG_TYPE.LOG_DEBUG.ToString());
      }

   }
   protected void FileUpload1_Load(object sender, EventArgs e)
   {

   }

   private void SetAdminEmailAddress()
   {
      bool adminEmailValCheck = false;
      String Command_text = string.Empty;

      try
      {
         Command_text = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='ADMINISTRATOR_EMAIL'";
         // The SQL text goes through GetCommandString with the database type before it runs.
         Object objectEmailAddress = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(Command_text, DBType));
         // The value is used only if ConvertStringToBool accepts its text; a null result or a
         // rejected value leaves the address empty.
         adminEmailValCheck = objectEmailAddress != null ? LWBusinessLayer.CommonFunctions.ConvertStringToBool(Convert.ToString(objectEmailAddress)) : false;
         if (adminEmailValCheck)
         {
            adminEmailAddress = Convert.ToString(objectEmailAddress);
         }
            // Always written, so an empty address reaches the session, and SendMailButton_Click
            // then shows the administrator-address alert.
            Session["AdminEmailAddress"] = adminEmailAddress;
        }
      catch (Exception ex)
      {
         if (!ex.Data.Contains("LASTSQL"))
         {
            ex.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(Command_text, DBType));
         }
         else if (ex.Data["LASTSQL"] == null)
         {
            ex.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(Command_text, DBType);
         }
         throw ex;
      }
   }
}
