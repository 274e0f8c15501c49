/*
 * A web user control that shows a modal popup asking for an audit reason for a change to one or
 * more result objects. The host sets ComponentType and either the single-object fields or
 * MultiComponentList, then calls Display. Display reads two SYSMGR settings to choose between a
 * free-text box, a drop-down of stored reasons from REASONMASTER, or both. OK writes the reason
 * and "OK" to session and Cancel writes "CANCEL"; both then raise ButtonClicked and hide the
 * popup. Typed reasons can be saved back to REASONMASTER, and database failures are rethrown with
 * the SQL attached under the LASTSQL key.
 */
using System;
using System.Data;
using System.Data.Common;
using LWBusinessLayer;
using LWPlatform;
using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class ResultsEntry_UserControls_AuditTrailDialog : System.Web.UI.UserControl
{
    /// <summary>
    /// Raised by both OK and Cancel through OnClick, so subscribers tell the two apart by reading
    /// Session["DialogResult"].
    /// </summary>
    public event EventHandler ButtonClicked;
    private const string MSG_TITLE = "Audit Trail";
    /// <summary>
    /// Assigned only in OkButton_Click, which also copies the same value into
    /// Session["AuditReason"].
    /// </summary>
    string mstrAuditReason = "";
    /// <summary>
    /// Replaced on every Page_Load with a new database from the session authenticator, so a value
    /// assigned through TheConnection before load does not last.
    /// </summary>
    Database theConnection;
    /// <summary>
    /// "S" selects the single-component panel and title; any other value, including the empty
    /// default, gives the multi-component layout.
    /// </summary>
    private string strComponentType = string.Empty;
    private string strObjectType = string.Empty;
    private string strObjectId = string.Empty;
    private string strOldValue = string.Empty;
    private string strNewValue = string.Empty;

    /// <summary>
    /// A value of -1 enables the option in Display's branches. Both fields are set only in Display,
    /// and FillComments reads them, so they must be assigned before FillComments runs.
    /// </summary>
    private int mintAllowPreviousComments;
    private int mintAllowCustomComments;
    public string AuditReason
    {
        get
        {
            return mstrAuditReason;
        }
        set
        {
            mstrAuditReason = value;
        }
    }
    public Database TheConnection
    {
        get
        {
            return theConnection;
        }
        set
        {
            this.theConnection = value;
        }
    }
    public string ComponentType
    {
        get
        {
            return strComponentType;
        }
        set
        {
            strComponentType = value;
        }
    }
    public string ObjectType
    {
        get
        {
            return strObjectType;
        }
        set
        {
            strObjectType = value;
        }
    }
    public string ObjectId
    {
        get
        {
            return strObjectId;
        }
        set
        {
            strObjectId = value;
        }
    }
    public string OldValue
    {
        get
        {
            return strOldValue;
        }
        set
        {
            strOldValue = value;
        }
    }
    public string NewValue
    {
        get
        {
            return strNewValue;
        }
        set
        {
            strNewValue = value;
        }
    }
    /// <summary>
    /// Only the values are used, one row per entry in Display; the SortedList keeps entries in key
    /// order.
    /// </summary>
    private System.Collections.SortedList lstMultiCompSortedList = new System.Collections.SortedList();
    public System.Collections.SortedList MultiComponentList
    {
        set
        {
            lstMultiCompSortedList = value;
        }
        get
        {
            return lstMultiCompSortedList;
        }
    }
    /// <summary>
    /// Sends the user to the login page when no user name is in session; otherwise it opens the
    /// connection that the query helpers use.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (this.Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
            return;
        }
        WebAuthentication theSystemAuthenticator = ((WebAuthentication)Session["authenticateObject"]);
        theConnection = theSystemAuthenticator.CreateDatabase();
        try
        {
            if (!IsPostBack)
            {
                // The upper-cased session language picks the image folder, so "en" gives
                // images/EN/option_ok_hov.gif.
                btnOk.ImageUrl = "../../images/" + Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif";
                btnOk.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/option_ok.gif';");
                btnOk.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif';");
                CancelButton.ImageUrl = "../../images/" + Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                CancelButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
                CancelButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");
            }
        }
        catch (Exception err)
        {
            // Failures while setting up the images are logged rather than thrown, and the finally
            // block still focuses the reason box on every load.
            LogErrorToDB(err);
        }
        finally
        {
            txtReason.Focus();
        }
    }
    /// <summary>
    /// When the text box is hidden, the drop-down text becomes the reason and nothing is saved.
    /// When it is visible, the trimmed text goes through SaveComments first, so a database error
    /// there throws before the session values are set or the popup is hidden.
    /// </summary>
    protected void OkButton_Click(object sender, EventArgs e)
    {
        if (!txtReason.Visible)
        {
            AuditReason = cmbReason.Text;
        }
        else
        {
            AuditReason = txtReason.Text.Trim();
            SaveComments(txtReason.Text.Trim(),theConnection);
        }
        Session["DialogResult"] = "OK";
        Session["AuditReason"] = AuditReason;
        // Runs after both session writes so that handlers see the new result and reason.
        OnClick(sender);
        AuditTrailModalPopup.Hide();
    }
    protected void CancelButton_Click(object sender, EventArgs e)
    {
        try
        {
            Session["DialogResult"] = "CANCEL";
            OnClick(sender);
            AuditTrailModalPopup.Hide();
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }
    /// <summary>
    /// Copies the chosen reason into the text box when the box is shown, so it can be edited, then
    /// shows the popup again after this postback.
    /// </summary>
    protected void cmbReason_SelectedIndexChanged(Object sender, EventArgs e)
    {
        try
        {
            if (txtReason.Visible)
            {
                txtReason.Text = cmbReason.SelectedItem.Text;
            }
            AuditTrailModalPopup.Show();
        }
        catch (Exception ex)
        {
           LogErrorToDB(ex);
        }
    }
    /// <summary>
    /// The order matters: labels first, then both settings, then control visibility, then the
    /// reason list, which depends on those settings.
    /// </summary>
    public void Display()
    {
        try
        {
            LoadI18NStrings();

            mintAllowPreviousComments = GetAuditReasonSetting("ALLOW_PREVIOUS_REASON");
            mintAllowCustomComments = GetAuditReasonSetting("ALLOW_CUSTOM_REASON");
            // Both -1 shows the box and the list and copies the first reason into the box. Only
            // previous-reasons -1 shows just the list. Only custom -1 shows just the box, and no
            // list query runs. Neither leaves visibility as the markup sets it.
            if (mintAllowPreviousComments == -1 && mintAllowCustomComments == -1)
            {
                ShowCustomCommentsText(true, true);
                FillComments();
            }
            else if (mintAllowPreviousComments == -1)
            {
                ShowCustomCommentsText(false, true);
                FillComments();
            }
            else if (mintAllowCustomComments == -1)
            {
                ShowCustomCommentsText(true, false);
            }
            if (strComponentType == "S")
            {
                lblObjectTypeValue.Text = strObjectType;
                lblObjectIDValue.Text = strObjectId;
                lblResultOldValue.Text = strOldValue;
                lblResultNewValue.Text = strNewValue;

                PnlSingleComponent.Visible = true;
                PnlMultiComponent.Visible = false;
            }
            else
            {
                PnlSingleComponent.Visible = false;
                PnlMultiComponent.Visible = true;

                // Each list entry becomes one row with the fixed type "SAMPLE|ANALYSIS" and its
                // value as the ID, so two entries give two rows.
                System.Data.DataTable dt = new DataTable();
                DataColumn dc = new DataColumn("Object Type");
                dt.Columns.Add(dc);
                dc = new DataColumn("Object ID");
                dt.Columns.Add(dc);
                foreach (System.Collections.DictionaryEntry myDE in lstMultiCompSortedList)
                {
                    DataRow dr = dt.NewRow();
                    dr["Object Type"] = "SAMPLE|ANALYSIS";
                    dr["Object ID"] = Convert.ToString(myDE.Value);
                    dt.Rows.Add(dr);
                }
            }
            AuditTrailModalPopup.Show();
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
    /// <summary>
    /// The null check lets the event fire safely with no subscribers; the clicked button is passed
    /// on as the sender.
    /// </summary>
    protected virtual void OnClick(object sender)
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
    /// <summary>
    /// The four field labels use the static lookup with no language id, while the reason label and
    /// title use the session language id. Each call gives a numeric text id and an English default.
    /// ComponentType must be set before Display for the correct title.
    /// </summary>
    private void LoadI18NStrings()
    {
       Localize localize = new Localize();
       int languageid = Convert.ToInt32(Session["SelLanguageId"]);
       this.lblObjectType.Text = Localize.GetLocalText(12305, "Object Type");
       this.lblObjectID.Text =  Localize.GetLocalText(12306,"Object ID");
       this.lblOldValue.Text = Localize.GetLocalText(12307, "Old Value");
       this.lblNewValue.Text = Localize.GetLocalText(12308, "New Value");
       this.lblReason.Text = localize.GetLocalText(languageid, 12309, "Reason");
       if (ComponentType == "S")
           this.lblTitle.Text = localize.GetLocalText(languageid, 12310, "Single component AuditTrail Dialog");
       else
           this.lblTitle.Text = localize.GetLocalText(languageid, 12311, "Multi component AuditTrail Dialog");
    }
    /// <summary>
    /// Returns true when REASONMASTER already has a reason whose text matches exactly, that is,
    /// when the scalar is neither null nor DBNull.
    /// </summary>
    private bool IsCommentExist(string strComment, Database theConnection)
    {
        WebAuthentication theSystemAuthenticator = (WebAuthentication)this.Session["authenticateObject"];
        string strCommand = string.Empty;
        try
        {
            // Single quotes are doubled so the text stays one literal; can't becomes 'can''t'.
            strCommand = "SELECT REASONID FROM REASONMASTER WHERE REASONDESC = '" + (strComment ?? "").Replace("'", "''") + "'";
            object result = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType));
            if (result != null && result != DBNull.Value)
                return true;
        }
        catch (Exception exp)
        {
            
                // LASTSQL is added only when absent or null, so SQL already recorded by an inner
                // call is kept.
                if (!exp.Data.Contains("LASTSQL"))
                    exp.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType));
                else if (exp.Data["LASTSQL"] == null)
                    exp.Data["LASTSQL"] = CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType);
                throw exp;
        }
        return false;
    }
    /// <summary>
    /// Returns the SYSMGRBVAL for the named option, converted to int, or 0 when the row or value is
    /// missing. It uses the connection field, so Page_Load must have run first.
    /// </summary>
    public int GetAuditReasonSetting(string strAuditTrailReason)
    {
        int intAllowComment = 0;
        WebAuthentication theSystemAuthenticator = (WebAuthentication)this.Session["authenticateObject"];
        string strCommand = string.Empty;
        try
        {
            strCommand = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT = '" + (strAuditTrailReason ?? "").Replace("'", "''") + "'";
            object objSetting = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType));
            if (objSetting != DBNull.Value && objSetting != null)
                intAllowComment = Convert.ToInt32(objSetting);
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType));
            else if (ex.Data["LASTSQL"] == null)
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType);
            throw ex;
        }
        return intAllowComment;
    }
    /// <summary>
    /// Clears the list, then adds every stored reason in REASONORDER order and selects the first
    /// one, if any.
    /// </summary>
    private void FillComments()
    {
        DataSet theDataSet = new DataSet();
        DataSet dsComment = new DataSet();
        string strCommand = string.Empty;
        WebAuthentication theSystemAuthenticator = (WebAuthentication)this.Session["authenticateObject"];
        try
        {
            this.cmbReason.Items.Clear();
            strCommand = "SELECT REASONDESC FROM REASONMASTER ORDER BY REASONORDER";
            using (theDataSet = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType)))
            {
                foreach (DataRow dr in theDataSet.Tables[0].Rows)
                {
                    this.cmbReason.Items.Add(dr.ItemArray[0].ToString());
                }
            }
            if (this.cmbReason.Items.Count > 0)
            {
                this.cmbReason.SelectedIndex = 0;
                // Only when both the box and the list are shown does the first reason also
                // pre-fill the editable text.
                if (mintAllowPreviousComments == -1 && mintAllowCustomComments == -1)
                    txtReason.Text = this.cmbReason.Text;
            }
        }
        catch (Exception ex)
        {

            if (!ex.Data.Contains("LASTSQL"))
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType));
            else if (ex.Data["LASTSQL"] == null)
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType);
            throw ex;
        }
    }
    /// <summary>
    /// The required-field validator is shown and hidden with the text box, so the required check
    /// applies only while the box is visible.
    /// </summary>
    private void ShowCustomCommentsText(bool blnShowTextBox, bool blnShowComboBox)
    {
        this.RFReasonValidator.Visible = blnShowTextBox;
        this.txtReason.Visible = blnShowTextBox;
        this.cmbReason.Visible = blnShowComboBox;
    }
    /// <summary>
    /// Clears only the typed reason; the list and labels keep their contents.
    /// </summary>
    public void ClearControls()
    {
        this.txtReason.Text = "";
    }
    /// <summary>
    /// Inserts the reason only when SAVE_CUSTOM_REASON is nonzero and the text is not already
    /// stored, so repeated reasons are not added twice.
    /// </summary>
    private void SaveComments(string strComment, Database theConnection)
    {
        WebAuthentication theSystemAuthenticator = (WebAuthentication)this.Session["authenticateObject"];
       string strCommand = string.Empty;
        try
        {
            if (GetAuditReasonSetting("SAVE_CUSTOM_REASON") != 0)
            {
                if (IsCommentExist(strComment,theConnection) == false)
                {
                    // The new row gets the current time and the next order number, so it appears
                    // last in the list; with a current maximum of 7 it is stored with 8.
                    strCommand = "INSERT INTO REASONMASTER (ReasonDesc,UseTimeStamp,REASONORDER) VALUES ('" +
                                     (strComment ?? "").Replace("'", "''") + "'," + LWPlatform.LWAuthenticateUtility.QueryDateTime(DateTime.Now, theSystemAuthenticator.DatabaseType) + "," + GetNextReasonOrderNo(strComment, theConnection) + ")";
                    theConnection.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType));
                }
            }
        }
        catch(Exception exp)
        {
            
                if (!exp.Data.Contains("LASTSQL"))
                    exp.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType));
                else if (exp.Data["LASTSQL"] == null)
                    exp.Data["LASTSQL"] = CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType);
                throw exp;
        }
    }
    /// <summary>
    /// Redirects to login when the session has no user. Otherwise it builds a WebExceptionHandler
    /// from the exception, a new connection and the authenticator, and does nothing more with it
    /// here.
    /// </summary>
    private void LogErrorToDB(Exception ex)
    {
        if (this.Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
            return;
        }
        WebAuthentication theSystemAuthenticator;
        theSystemAuthenticator = ((WebAuthentication)Session["authenticateObject"]);
        Database theConnection = theSystemAuthenticator.CreateDatabase();
        WebExceptionHandler theExpHandler = new WebExceptionHandler(ex, theConnection, "LWWebTop", "", "", theSystemAuthenticator);

    }
    /// <summary>
    /// Returns MAX(REASONORDER) + 1, or 1 when the table is empty: the NULL maximum converts to an
    /// empty string, so the default stays.
    /// </summary>
    private int GetNextReasonOrderNo(string strComment, Database theConnection)
    {
        int intNextCommentOrder = 1;
        WebAuthentication theSystemAuthenticator = (WebAuthentication)this.Session["authenticateObject"];
       string strCommand = string.Empty;

        try
        {
            strCommand = "SELECT MAX(REASONORDER) FROM REASONMASTER";
            object objSetting = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType));

            if (!string.IsNullOrEmpty(Convert.ToString(objSetting)))
                intNextCommentOrder = Convert.ToInt32(objSetting) + 1;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType));
            else if (ex.Data["LASTSQL"] == null)
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strCommand, theSystemAuthenticator.DatabaseType);
            throw ex;
        }
        return intNextCommentOrder;

    }
}
