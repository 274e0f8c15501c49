/*
 * Implements an electronic-signature modal dialog. On each load it sends users with no session to
 * the login page. Otherwise it reads the signed-in user's details from the WebAuthentication
 * object in session, localizes its labels, and uses two SYSMGR settings to choose between a
 * drop-down of saved reasons and a free-text comment box. OK signs only when the typed initials
 * match the session user's initials and the MD5 hash of the typed password matches USERHEAD. On
 * success it fills ESignComments, sets Session["DialogResult"] to "OK", raises ButtonClicked and
 * hides the popup. Failures are counted in Session["ErrorCount"], and the third one turns into
 * "CANCEL", so the host should read the session result inside its ButtonClicked handler.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml;
using System.Xml.XPath;
using LWPlatform;
using System.Data.Common;

public partial class ResultsEntry_ESignatureDoalog : System.Web.UI.UserControl
{
    private const string MSG_TITLE = "ESIGNATURE";
    /// <summary>
    /// Holds the reason text captured on a successful signature, taken from whichever comment input
    /// is visible. It is a plain field on a control that is rebuilt on every request, so the host
    /// must read it while handling ButtonClicked in the same postback.
    /// </summary>
    public string ESignComments
    {
        get
        {
            return mstrESignComments;
        }
        set
        {
            mstrESignComments = value;
        }
    }


    /// <summary>
    /// Page_Load builds a new Database from the session's WebAuthentication on each request that
    /// has a signed-in user, replacing any value assigned earlier.
    /// </summary>
    public Database TheConnection { 
        get { return theConnection; }
        set { theConnection = value; }
    }

    #region Page_Load
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect(string) ends the response by default, so none of the setup below runs
        // for a request with no session user.
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
            return;
        }
        else
        {
            // Page_Load assumes authenticateObject is present whenever UserName is. This line and
            // the next sit outside the try block, so a missing object would fail before any
            // logging.
            WebAuthentication webAuth = (WebAuthentication)Session["authenticateObject"];            
            theConnection = webAuth.CreateDatabase();
            try
            {
                // The URLs are set only on the first load and are carried in view state across
                // postbacks. For example, SelLanguage "en" gives the image
                // ".../images/EN/option_ok_hov.gif".
                if (!IsPostBack)
                {
               btnOk.ImageUrl = "../../images/" + System.Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif";
                    btnOk.Attributes.Add("onmouseover", "this.src='../images/" + System.Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok.gif';");
                    btnOk.Attributes.Add("onmouseout", "this.src='../images/" + System.Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif';");

                    CancelButton.ImageUrl = "../../images/" + System.Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                    CancelButton.Attributes.Add("onmouseover", "this.src='../images/" + System.Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
                    CancelButton.Attributes.Add("onmouseout", "this.src='../images/" + System.Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");

                }
                // Fields do not survive between requests, so these user and database details are
                // reloaded on every postback. OkButton_Click compares against strUserInitial, and
                // SaveComments uses strDbType for its timestamp.
                strDbName = webAuth.DatabaseName.ToString();
                strUserInitial = webAuth.UserInitials.ToString();
                strDbType = webAuth.DatabaseType.ToString();
                intUserNo = webAuth.UserID;
                LoadI18NStrings();

                // GetEsignReasonSetting returns 0 for a missing row or a NULL value, so only an
                // explicit -1 changes the layout below.
                mintAllowPreviousComments = GetEsignReasonSetting("ALLOW_PREVIOUS_REASON");
                mintAllowCustomComments = GetEsignReasonSetting("ALLOW_CUSTOM_REASON");

                // Both -1 shows the text box, only previous -1 shows the drop-down, and only
                // custom -1 shows the text box. For example, ALLOW_PREVIOUS_REASON 0 with
                // ALLOW_CUSTOM_REASON -1 gives the text box. With neither at -1, nothing is called
                // and the markup's visibility stays.
                if (mintAllowPreviousComments == -1 && mintAllowCustomComments == -1)
                {
                    ShowCustomCommentsText(true);
                }
                else if (mintAllowPreviousComments == -1)
                {
                    ShowCustomCommentsText(false);
                }
                else if (mintAllowCustomComments == -1)
                {
                    ShowCustomCommentsText(true);
                }
                // The drop-down is refilled on every load, even while hidden, and FillComments
                // keeps the earlier selection when it still exists.
                FillComments();
                // Hiding the label on each load means it shows only in a response where OK fails.
                lblErrorMessage.Visible = false; 
            }
            catch (Exception err)
            {
                // Any setup failure is logged and the page still renders, so the dialog may appear
                // with default labels or settings.
                LogErrorToDB(err);
            }
        }
        txtUser.Focus();
    }

    #endregion Page_Load

    /// <summary>
    /// The password box is not touched here. The failure paths in OkButton_Click clear it on their
    /// own.
    /// </summary>
    public void ClearControls()
    {
        this.txtUser.Text = string.Empty;
        this.txtComments.Text = string.Empty;
    }

    #region Events
    /// <summary>
    /// Raised after a successful OK, after the third failed attempt and on Cancel. Handlers tell
    /// these apart by Session["DialogResult"], which is "OK" or "CANCEL".
    /// </summary>
    public event EventHandler ButtonClicked;
    /// <summary>
    /// sender is the clicked button, passed on unchanged. With no subscribers nothing happens.
    /// </summary>
    protected virtual void OnClick(Object sender)
    {
        try
        {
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

    protected void OkButton_Click(object sender, System.EventArgs e)
    {
        DataSet objDS = new DataSet();
        XmlDocument xmlDoc = new XmlDocument();
        XmlNode xmlNode;
        XmlAttribute attr;
        try
        {
            xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, "ESignComment", "");
            attr = xmlDoc.CreateAttribute("ApplicationID");
            //Have to hardcode as 1 since this page is available only for old qc like webspresult entry etc
            attr.Value = "1";
            xmlNode.Attributes.SetNamedItem(attr);
            attr = xmlDoc.CreateAttribute("PrivID");
            attr.Value = "1";
            xmlNode.Attributes.SetNamedItem(attr);
            attr = xmlDoc.CreateAttribute("CommentDesc");
            attr.Value = this.cmbComments.Text.Replace("'", "''");
            xmlNode.Attributes.SetNamedItem(attr);

            attr = xmlDoc.CreateAttribute("UseTimeStamp");
            attr.Value = System.DateTime.Now.ToString();
            xmlNode.Attributes.SetNamedItem(attr);

            attr = xmlDoc.CreateAttribute("UserID");
            attr.Value = LWPlatform.LogonInfo.UserID.ToString();
            xmlNode.Attributes.SetNamedItem(attr);
            string strErrXML = xmlNode.OuterXml;

            // The check ignores case and surrounding spaces, so " ab " matches "AB". Initials of
            // any other user skip the database check and go straight to the failure branch, so
            // only the signed-in user can sign.
            if (this.txtUser.Text.ToUpper().Trim().CompareTo(strUserInitial.ToUpper().Trim()) == 0)
            {
                if (ValidateUser() == false)
                {
                    Session["DialogResult"] = "Error";
                    // Convert.ToInt16(null) is 0, so the first failure stores 1. The count lives
                    // in session so it spans postbacks. Failures 1 and 2 clear the password for a
                    // retry, and failure 3 ends the dialog as a cancel.
                    Session["ErrorCount"] = Convert.ToInt16(Session["ErrorCount"]) + 1;
                    lblErrorMessage.Visible = true;
                    if (Convert.ToInt16(Session["ErrorCount"]) < 3)
                    {
                        mintRetryCount++;
                        txtPassword.Text = "";
                    }
                    else
                    {
                        // On the third failure the result becomes "CANCEL" and the count resets
                        // before the event fires, so the host sees a cancel and the next dialog
                        // starts from zero.
                        Session["DialogResult"] = "CANCEL";
                        Session["ErrorCount"] = null;
                        this.OnClick(sender);
                        ESignModalPopup.Hide();
                    }
                    // Each failed attempt is logged, including the one that turns into a cancel.
                    LWPlatform.LWErrorHandler.LogErrorToDB("Error while authenticating user in ESignature dialog!", LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM_ERROR.ToString(), "LWWebTop", "", "", "ESignDialog", "OkButton_Click");
                }
                else
                {
                    // Page_Load set which input is visible, so the comment comes from the
                    // drop-down or the free text, never both.
                    if (cmbComments.Visible == true)
                    {
                        this.ESignComments = this.cmbComments.Text;
                    }
                    else 
                    {
                        // Only free-text comments are offered to SaveComments. Drop-down choices
                        // already come from REASONMASTER.
                        this.ESignComments = this.txtComments.Text;
                        // Saving the custom comment for later reuse
                        SaveComments(this.txtComments.Text, theConnection);
                    }
                    Session["DialogResult"] = "OK";
                    // A successful signature clears the failure count, so earlier misses do not
                    // carry into the next signature.
                    Session["ErrorCount"] = null;
                    this.OnClick(sender);
                    ESignModalPopup.Hide();
                }
            }
            else
            {
                // This branch handles mismatched initials and follows the same counting rules as a
                // failed password check.
                Session["DialogResult"] = "Error";
                Session["ErrorCount"] = Convert.ToInt16(Session["ErrorCount"]) + 1;
                lblErrorMessage.Visible = true;
                if (Convert.ToInt16(Session["ErrorCount"]) < 3)
                {
                    mintRetryCount++;
                    txtPassword.Text = "";
                }
                else
                {
                    Session["DialogResult"] = "CANCEL";
                    Session["ErrorCount"] = null;
                    this.OnClick(sender);
                    ESignModalPopup.Hide();
                }
                LWPlatform.LWErrorHandler.LogErrorToDB("Error while authenticating user in ESignature dialog!", LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM_ERROR.ToString(), "LWWebTop", "", "", "ESignDialog", "OkButton_Click");

            }

            // The result is still "Error" only for failures 1 and 2. A postback closes the modal
            // popup, so Display reopens it with cleared fields and an alert.
            if (Convert.ToString(Session["DialogResult"]) == "Error")
            {
                ClearControls();
                Display();
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12315, "Authentication failed. Please try again!") + "');", true);
            }
        }
        catch (Exception err)
        {
            // An exception is logged and the method returns without raising ButtonClicked or
            // changing the popup.
            LogErrorToDB(err);
            return;
        }
    }

    protected void CancelButton_Click(object sender, System.EventArgs e)
    {
        try
        {
            // Session["ErrorCount"] is left as it is here, so failures made before a cancel still
            // count toward the limit of three in a later attempt.
            Session["DialogResult"] = "CANCEL";
            this.OnClick(sender);
            ESignModalPopup.Hide();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM_ERROR.ToString());
        }
    }

    /// <summary>
    /// This function returns the system setting value of the given
    /// electronic signature reason option
    /// </summary>
    public int GetEsignReasonSetting(string strEsignReason)
    {
        WebAuthentication webAuth = (WebAuthentication)Session["authenticateObject"];
        string strSQL = string.Empty;
        int intReasonFlag = 0;
        try
        {

            // BuildParameterName yields the provider's placeholder for the option name, and the
            // text is passed through GetCommandString with the session database type before
            // execution.
            strSQL = "SELECT SYSMGRBVAL FROM SYSMGR WHERE  SYSMGROPT = " + theConnection.BuildParameterName("SYSMGROPT");

            DbCommand objCommand = theConnection.GetSqlStringCommand(LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType));
            theConnection.AddInParameter(objCommand, "SYSMGROPT", DbType.String, strEsignReason);
            Object objflag = theConnection.ExecuteScalar(objCommand);

            // ExecuteScalar gives null when no row matches and DBNull when the column is NULL.
            // Both cases leave the result at 0.
            if (objflag != DBNull.Value && objflag != null)
            {
                intReasonFlag = Convert.ToInt32(objflag);
            }
        }
        catch (Exception err)
        {
            // The failing SQL is attached only if no earlier non-null value exists. When
            // SaveComments calls this method and it throws, the inner query stays recorded as
            // LASTSQL.
            if (!err.Data.Contains("LASTSQL"))
            {
                err.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType));
            }
            else if (err.Data["LASTSQL"] == null)
            {
                err.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType);
            }
            throw err;
        }
        return intReasonFlag;
    }

    public void Display()
    {
        try
        {
            // Show() asks the toolkit's popup to open on the returned page. It is used here after
            // a failed attempt, because the postback closed the popup.
            ESignModalPopup.Show();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    // Loads the label strings from the database
    private void LoadI18NStrings()
    {
        LWPlatform.Localize localize = new LWPlatform.Localize();
        // A missing SelLanguageId converts to 0, which is passed to GetLocalText along with each
        // string id and its default text.
        int SelLanguageId = Convert.ToInt32(Session["SelLanguageId"]);
        ////To change the display string which are stored in the DB as  according to Session dbname and session con.
        this.lblReasonForEsign.Text = localize.GetLocalText(SelLanguageId, 12316, "ESignDialog");  //  12316
        lblComments.Text = localize.GetLocalText(SelLanguageId, 12318, "ESignature required for :");  //  12318
        lblUser.Text = localize.GetLocalText(SelLanguageId, 12319, "User");  //  12319
        lblPassword.Text = localize.GetLocalText(SelLanguageId, 12217, "Password");  //  12217
        lblComments.Text = localize.GetLocalText(SelLanguageId, 10981, "Comments");  //  10981
        // The failure message is reset on every load, so it follows the user's language. Page_Load
        // then hides the label until a failure shows it.
        lblErrorMessage.Text = localize.GetLocalText(SelLanguageId, 12315, "Authentication failed. Please try again!");  //  12315
    }
    #endregion Events
    #region Private Methods

    /// <summary>
    /// This function loads all saved comments 
    /// </summary>
    private void FillComments()
    {
        DataSet lwReasonDS = new DataSet();
        DataSet lwReasonIdDS = new DataSet();
        string strSQL = string.Empty;
        string strReasonsql = string.Empty;
        int intReasonFlag = 0;
        WebAuthentication webAuth = (WebAuthentication)Session["authenticateObject"];
        try
        {
            string strUserno = intUserNo.ToString();
            // The current selection is saved before clearing. After the reload the first item is
            // selected, and the saved value replaces it if it still exists. For example, a
            // selected "Review" stays selected while REASONMASTER still has that row.
            string strSelected = cmbComments.SelectedValue;
            cmbComments.Items.Clear();
            strSQL = "SELECT REASONDESC FROM REASONMASTER";

            lwReasonIdDS = theConnection.ExecuteDataSet(System.Data.CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType));

            // The using block disposes the DataSet once its rows have been copied into the
            // drop-down.
            using(lwReasonIdDS){
                    foreach (DataRow row in lwReasonIdDS.Tables[0].Rows)
                    {
                        // Each description is added as both text and value, so FindByValue above
                        // and SelectedValue match on the description itself.
                        cmbComments.Items.Add(row.ItemArray[0].ToString());
                    }
            }
            if (cmbComments.Items.Count > 0)
            {
                cmbComments.SelectedIndex = 0;
                if (cmbComments.Items.FindByValue(strSelected) != null)
                {
                    cmbComments.SelectedValue = strSelected;
                }
            }
        }
        catch (Exception err)
        {
            if (!err.Data.Contains("LASTSQL"))
            {
                err.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType));
            }
            else if (err.Data["LASTSQL"] == null)
            {
                err.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType);
            }
            throw err;
        }
    }

    private void ShowCustomCommentsText(bool blnShowTextBox)
    {
        // Exactly one comment input is visible at a time. The validator is shown and hidden with
        // the text box, so a hidden text box never blocks the OK postback.
        this.txtComments.Visible = blnShowTextBox;
        RFCommentsValidator.Visible = blnShowTextBox;
        this.cmbComments.Visible = !blnShowTextBox;
    }

    /// <summary>
    /// This function validates user entered username and password for ESign 
    /// </summary>
    private bool ValidateUser()
    {
        string strSQL = string.Empty;
        WebAuthentication webAuth = (WebAuthentication)Session["authenticateObject"];
       
        try
        {            
                // The initials are compared upper-cased. The password is trimmed but keeps its
                // case, and then EncryptPW.GetMd5Hash turns it into the value compared with
                // ENCRYPT_PWD.
                strSQL = "SELECT UNUMBER FROM USERHEAD WHERE UPPER(INITIALS) = " + theConnection.BuildParameterName("INITIALS") + " AND ENCRYPT_PWD =" + theConnection.BuildParameterName("PASSWORD");
               DbCommand objCommand = theConnection.GetSqlStringCommand(LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType));
               theConnection.AddInParameter(objCommand, "INITIALS", DbType.String, this.txtUser.Text.Trim().ToUpper());
               theConnection.AddInParameter(objCommand, "PASSWORD", DbType.String, EncryptPW.GetMd5Hash(this.txtPassword.Text.Trim()));
               Object objUser = theConnection.ExecuteScalar(objCommand);
               // Any matching row counts as valid. No row gives null, and the method falls through
               // to false.
               if (objUser != null)
                   return true;
        }
        catch (Exception err)
        {
            if (!err.Data.Contains("LASTSQL"))
            {
                err.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType));
            }
            else if (err.Data["LASTSQL"] == null)
            {
                err.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType);
            }
            throw err;
        }
        return false;
    }

    /// <summary>
    /// This function returns name of registry group for current DB 
    /// </summary>
    private string GetLWRegGroupname()
    {
        string strSQL = string.Empty;
        Database theSysConfigDB = null;
        WebAuthentication webAuth = (WebAuthentication)Session["authenticateObject"];
        try
        {
            // The lookup runs against a separate database built from the SYSCONFIGCS connection
            // string. If no row matches, ExecuteScalar returns null and ToString throws, which the
            // catch below rethrows with LASTSQL attached.
            theSysConfigDB = webAuth.CreateDatabase(webAuth.GetConnectionString("SYSCONFIGCS"));
            strSQL = "SELECT AuthenticationGroup FROM LWRegistry WHERE DatabaseName=" + theSysConfigDB.BuildParameterName("DatabaseName");
            DbCommand objCommand = theSysConfigDB.GetSqlStringCommand(strSQL);
            theSysConfigDB.AddInParameter(objCommand, "DatabaseName", DbType.String, strDbName.Trim());
            return theSysConfigDB.ExecuteScalar(objCommand).ToString();
        }
        catch (Exception err)
        {
            if (!err.Data.Contains("LASTSQL"))
            {
                err.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType));
            }
            else if (err.Data["LASTSQL"] == null)
            {
                err.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType);
            }
            throw err;
        }
    }

    private bool IsCommentExist(string strComment, Database theConnection)
    {
        WebAuthentication webAuth = (WebAuthentication)Session["authenticateObject"];
        string strSQL = string.Empty;
        try
        {
            // The match is exact on REASONDESC, so a reason differing only in case or spacing
            // counts as new. The parameter theConnection hides the field of the same name inside
            // this method.
            strSQL = "SELECT REASONID FROM REASONMASTER WHERE REASONDESC = " + theConnection.BuildParameterName("REASONDESC");
            DbCommand objCommand = theConnection.GetSqlStringCommand(LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType));
            theConnection.AddInParameter(objCommand, "REASONDESC", DbType.String, strComment);
            Object objCommentID = theConnection.ExecuteScalar(objCommand);
            if (objCommentID != null && objCommentID != DBNull.Value)
            {
                return true;
            }
        }
        catch (Exception err)
        {
            if (!err.Data.Contains("LASTSQL"))
            {
                err.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType));
            }
            else if (err.Data["LASTSQL"] == null)
            {
                err.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType);
            }
            throw err;
        }
        return false;
    }

    private void SaveComments(string strComment, Database theConnection)
    {
        WebAuthentication webAuth = (WebAuthentication)Session["authenticateObject"];
        string strSQL = string.Empty;
        try
        {
            // Any non-zero SAVE_CUSTOM_REASON enables saving, and a missing or NULL setting reads
            // as 0 and disables it.
            if (GetEsignReasonSetting("SAVE_CUSTOM_REASON") != 0)
            {
                // Skipping existing descriptions keeps REASONMASTER free of exact duplicates, and
                // so keeps the drop-down free of them too.
                if (!IsCommentExist(strComment, theConnection))
                {

                    // The timestamp is written into the SQL text by QueryDateTime in the form
                    // strDbType needs, while the description goes in as a parameter.
                    strSQL = "INSERT INTO REASONMASTER (ReasonDesc,UseTimeStamp) VALUES (" + theConnection.BuildParameterName("ReasonDesc") + "," + LWPlatform.LWAuthenticateUtility.QueryDateTime(DateTime.Now, strDbType) + ")";
                    DbCommand objCommand = theConnection.GetSqlStringCommand(LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType));
                    theConnection.AddInParameter(objCommand, "ReasonDesc", DbType.String, this.txtComments.Text);
                    theConnection.ExecuteNonQuery(objCommand);
                }
            }
        }
        catch (Exception err)
        {
            if (!err.Data.Contains("LASTSQL"))
            {
                err.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType));
            }
            else if (err.Data["LASTSQL"] == null)
            {
                err.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, webAuth.DatabaseType);
            }
            throw err;
        }
    }

    private void LogErrorToDB(Exception ex)
    {
        // Without a session the user is sent to login and nothing is logged.
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
            return;
        }
        WebAuthentication webAuth = (WebAuthentication)Session["authenticateObject"];
        Database theErrorDB = webAuth.CreateDatabase();
        // The handler receives the exception together with a fresh Database from the session's
        // WebAuthentication, separate from theConnection.
        LWBusinessLayer.WebExceptionHandler theErrorLogger = new LWBusinessLayer.WebExceptionHandler(ex, theErrorDB, "LWWebTop", "", "", webAuth);
    }
    #endregion Private Methods

    #region Class Level Variables
    private string mstrESignComments = ""; 
    /// <summary>
    /// Set at the start of each request by Page_Load and shared by every query method in the
    /// control, except GetLWRegGroupname and LogErrorToDB.
    /// </summary>
    private Database theConnection;
    int mintAllowPreviousComments;
    int mintAllowCustomComments;
    int mintRetryCount = 1;

    string strUserInitial = string.Empty;
    string strDbName = string.Empty;
    string strDbType = string.Empty;
    int intUserNo;
    #endregion Class Level Variables
}
