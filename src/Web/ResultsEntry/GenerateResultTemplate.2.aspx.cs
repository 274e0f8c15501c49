/*
 * Drives a page that creates, shows, changes and deletes result templates, each made of chosen
 * sample types, analysis types and comment rows held in three Infragistics grids. Page_Load
 * applies role-based button rights. On first load it picks a new, modify or view layout from
 * Session["ResultTemplateId"] and the TemplateMode query value, then fills the grids through
 * FillSampleGrid, FillAnalysisGrid and FillCommentGrid. Add and Update first run GetNotInString,
 * then a chain of validations, then turn grid selections into DataTables for
 * ResultTemplateProcedures, ending with cCommon.ResetGridSort in a finally block. Grid tables,
 * sequence counters and name lists pass between methods through ViewState and Session keys, and
 * Delete and Cancel finish in CheckMode, which redirects.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.GridControls;
using FenreMexWeb;
using System.Data;
using System.Data.OleDb;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Resources;

public partial class Result_GenerateResultTemplate : System.Web.UI.Page
{
  #region Properties
    /// <summary>
    /// Shared provider factory: each data method calls CreateDefault on it to get the configured
    /// default database for that one query, so no connection object is held on the page between
    /// calls.
    /// </summary>
    public DatabaseProviderFactory factory = new DatabaseProviderFactory();

    public recordCount TemplateNametotalRecordCount
    {
        // When ViewState has no entry the getter hands back a fresh recordCount without storing
        // it, so changes made to that instance are kept only if it is assigned back through the
        // setter.
        get { return (ViewState["TemplateNametotalRecordCount"] == null) ? new recordCount() : (recordCount)ViewState["TemplateNametotalRecordCount"]; }
        set { ViewState["TemplateNametotalRecordCount"] = value; }
    }

    public DataSet TotalRecordsDataSet
    {
        get
        {
            // On first read an empty DataSet is stored through the setter and then read back, so
            // every later read on the same request returns that stored instance instead of null.
            if (ViewState["TotalRecordsDataSet"] == null)
            {
                TotalRecordsDataSet = new DataSet();
            }
            return (DataSet)ViewState["TotalRecordsDataSet"];
        }
        set { ViewState["TotalRecordsDataSet"] = value; }
    }

    public Int64 intRoleID
    {
        // Set on every Page_Load from the validated user id; until then, or when nothing is
        // stored, it reads as 0, which matches none of the role checks.
        get { return (ViewState["RoleID"] == null) ? 0 : (Int64)ViewState["RoleID"]; }
        set { ViewState["RoleID"] = value; }
    }

    public DataTable SampleDownTable
    {
        set { ViewState["SampleDownTable"] = value; }
        // These three tables hold a single Name column copied from grid rows at the last fill;
        // each getter returns null while nothing has been stored under its key.
        get { return (ViewState["SampleDownTable"] == null) ? null : (DataTable)ViewState["SampleDownTable"]; }
    }
    public DataTable ACodeDownTable
    {
        set { ViewState["ACodeDownTable"] = value; }
        get { return (ViewState["ACodeDownTable"] == null) ? null : (DataTable)ViewState["ACodeDownTable"]; }
    }
    public DataTable ResultDownTable
    {
        set { ViewState["ResultDownTable"] = value; }
        get { return (ViewState["ResultDownTable"] == null) ? null : (DataTable)ViewState["ResultDownTable"]; }
    }

    public DataTable SampleTable
    {
        get
        {
            // With no stored table the getter calls SampleDataTable() on every read and does not
            // keep the result; GetSampleTable assigns this property before it adds the selected
            // rows.
            return (ViewState["SampleTable"] == null) ? this.SampleDataTable() : (DataTable)ViewState["SampleTable"];
        }
        set
        {
            ViewState["SampleTable"] = value;
        }
    }

    public DataTable ACodeTable
    {
        get
        {
            // Same fallback as SampleTable: ACodeDataTable() is called on each read while
            // ViewState is empty; Add and Update pass this value as the unselected analysis table.
            return (ViewState["ACodeTable"] == null) ? this.ACodeDataTable() : (DataTable)ViewState["ACodeTable"];
        }
        set
        {
            ViewState["ACodeTable"] = value;
        }
    }
    public DataTable ResultTable
    {
        get
        {
            // Falls back to ResultDataTable() on each read while ViewState holds no table, again
            // without storing the fallback.
            return (ViewState["ResultTable"] == null) ? this.ResultDataTable() : (DataTable)ViewState["ResultTable"];
        }
        set
        {
            ViewState["ResultTable"] = value;
        }
    }

    public DataTable _SelectedRecordDataTable
    {
        get
        {
            // Without a stored value each read rebuilds the table from the current ResultGridView
            // selection via GetSelectedRecordDataTable, which can return null; all three
            // PageIndexChanged handlers read this property.
            return (ViewState["_SelectedRecordDataTable"] == null) ? this.GetSelectedRecordDataTable() : (DataTable)ViewState["_SelectedRecordDataTable"];
        }
        set
        {
            ViewState["_SelectedRecordDataTable"] = value;
        }
    }
   
   #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        PageAccessRights PA = new PageAccessRights();
        // The user is validated on every request, postbacks included, so the role lookup and the
        // logout redirect are re-checked on each round trip.
        Int32 intUserID = PA.ValidateUser(Request.Url.AbsolutePath);
        intRoleID = new cCommon().getRoleID(intUserID);

        // A zero id means validation failed; Response.Redirect ends the request here, so no layout
        // or permission code below runs. getRoleID has already been called with that zero id
        // above.
        if (intUserID == 0)
        {
            Response.Redirect("~/UI/LogOut.aspx");
        }

        // Only role 4 reads per-control rights from the database, and only on first load; other
        // roles keep the enabled state set in the markup.
        if (intRoleID == 4)
        {
            if (!Page.IsPostBack)
            {
                DataTable dtTatus = new DataTable();

                try
                {
                    dtTatus = PA.CheckPageAccessRights(Request.Url.AbsolutePath, intUserID);

                    // Permission rows are read by position: row 0 Add, 1 template dropdown, 2
                    // Update, 3 Delete, 4 Modify, each through its boolean status column; a
                    // disabled button also gets its greyed image.
                    if (dtTatus.Rows.Count > 0)
                    {
                        AddButton.Enabled = Convert.ToBoolean(dtTatus.Rows[0]["status"]);
                        if (AddButton.Enabled == false)
                        {
                            AddButton.ImageUrl = "../images/Btn_Add_Disable.png";
                        }
                        TemplateNameDropDownList.Enabled = Convert.ToBoolean(dtTatus.Rows[1]["status"]);
                        // View state of the dropdown follows the same flag, so when it is disabled
                        // its state is not kept across postbacks.
                        TemplateNameDropDownList.EnableViewState = Convert.ToBoolean(dtTatus.Rows[1]["status"]);
                        if (TemplateNameDropDownList.Enabled == false)
                        {
                            TemplateNameDropDownList.Attributes.Add("class", "DisabledTextboxForDropdownList_Perc");
                        }
                        UpdateButton.Enabled = Convert.ToBoolean(dtTatus.Rows[2]["status"]);
                        DeleteButton.Enabled = Convert.ToBoolean(dtTatus.Rows[3]["status"]);
                        if (UpdateButton.Enabled == false)
                        {
                            UpdateButton.ImageUrl = "../images/Btn_Update_Disable.gif";
                        }
                        if (DeleteButton.Enabled == false)
                        {
                            DeleteButton.ImageUrl = "../images/Btn_Delete_Disable.gif";
                        }
                        ModifyButton.Enabled = Convert.ToBoolean(dtTatus.Rows[4]["status"]);
                        if (ModifyButton.Enabled == false)
                        {
                            ModifyButton.ImageUrl = "../images/Btn_Modify_Disable.gif";
                        }
                    }
                    else
                    {
                        // With no permission rows at all every editing control is disabled and
                        // given its disabled image or style.
                        AddButton.Enabled = false;
                        TemplateNameDropDownList.Enabled = false;
                        UpdateButton.Enabled = false;
                        DeleteButton.Enabled = false;
                        ModifyButton.Enabled = false;

                        AddButton.ImageUrl = "../images/Btn_Add_Disable.png";
                        TemplateNameDropDownList.Attributes.Add("class", "DisabledTextboxForDropdownList_Perc");
                        UpdateButton.ImageUrl = "../images/Btn_Update_Disable.gif";
                        DeleteButton.ImageUrl = "../images/Btn_Delete_Disable.gif";
                        ModifyButton.ImageUrl = "../images/Btn_Modify_Disable.gif";
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }
        // At most one of the three layouts below applies on first load, chosen by the session
        // template id and the TemplateMode query value; any other combination leaves the markup
        // defaults.
        if (!Page.IsPostBack)
        {
            #region "For New Loading"
            // Convert.ToString turns a missing session value into an empty string, so the
            // new-template layout needs the session to hold exactly "-1" and TemplateMode to be
            // neither modify nor view.
            if (Convert.ToString(Session["ResultTemplateId"]) == "-1" && Request.QueryString["TemplateMode"] != modifyMode.ToString() && Request.QueryString["TemplateMode"] != viewMode.ToString())
            {
                TemplateNameDropDownList.Visible = false;
                TemplateNameTextbox.Visible = true;
                AddButton.Visible = true;
                UpdateButton.Visible = false;
                DeleteButton.Visible = false;
                ModifyButton.Visible = false;
                TemplateNameDropDownList.SelectedValue = "-1";
                FileTextboxFilterExtender.Enabled = true;
                // With "-1" no template rows exist, so the sample and analysis grids list only
                // candidate rows and the comment grid stays empty.
                FillSampleGrid("-1");
                SampleChkSelectAll.Checked = false;
                FillAnalysisGrid("-1");
                ChkInclude.Checked = false;
                ACodeChkSelectAll.Checked = true;
                FillCommentGrid("-1");
                ResultChkSelectAll.Checked = false;
            }
            #endregion

            #region "For Modify Loading"
            // Modify layout: the dropdown shows the stored template and only Update is visible;
            // the name textbox filter is switched off because the name comes from the dropdown.
            if (Convert.ToString(Session["ResultTemplateId"]) != "-1" && Request.QueryString["TemplateMode"] == modifyMode.ToString())
            {
                TemplateNameDropDownList.Visible = true;
                TemplateNameTextbox.Visible = false;
                AddButton.Visible = false;
                UpdateButton.Visible = true;
                DeleteButton.Visible = false;
                ModifyButton.Visible = false;
                TemplateNameDropDownList.SelectedValue = Session["ResultTemplateId"].ToString();
                FileTextboxFilterExtender.Enabled = false;
                FillSampleGrid(Session["ResultTemplateId"].ToString());
                SampleChkSelectAll.Checked = false;
                FillAnalysisGrid(Session["ResultTemplateId"].ToString());
                ChkInclude.Checked = false;
                ACodeChkSelectAll.Checked = true;
                FillCommentGrid(Session["ResultTemplateId"].ToString());
                ResultChkSelectAll.Checked = false;
            }
            #endregion

            #region "For View Loading"
            // View layout shows Delete and Modify, fills the grids, and last calls
            // DisableControlsForViewModeLoading to make grids, select-all boxes and the dropdown
            // read-only.
            if (Convert.ToString(Session["ResultTemplateId"]) != "-1" && Request.QueryString["TemplateMode"] == viewMode.ToString())
            {
                TemplateNameDropDownList.Visible = true;
                TemplateNameTextbox.Visible = false;
                AddButton.Visible = false;
                UpdateButton.Visible = false;
                DeleteButton.Visible = true;
                ModifyButton.Visible = true;
                TemplateNameDropDownList.SelectedValue = Session["ResultTemplateId"].ToString();
                FileTextboxFilterExtender.Enabled = false;
                FillSampleGrid(Session["ResultTemplateId"].ToString());
                FillAnalysisGrid(Session["ResultTemplateId"].ToString());
                ChkInclude.Checked = false;
                ACodeChkSelectAll.Checked = true;
                FillCommentGrid(Session["ResultTemplateId"].ToString());
                ResultChkSelectAll.Checked = false;
                DisableControlsForViewModeLoading();
            }
            #endregion
        }
    }

    #region Active User
    /// <summary>
    /// Maps the authenticated identity name to USERMASTER.USERID; returns 0 when no row matches or
    /// the id is null, and when several rows match the last one read wins.
    /// </summary>
    public Int32 GetActiveUser()
    {
        Int32 intActiveUserId = 0;
        var database = factory.CreateDefault();
        // The ? placeholder is bound by position, so the name passed to AddInParameter below only
        // labels the value; the user name is upper-cased in C# and again by UPPER in SQL.
        string sqlCmd = "SELECT UM.USERID FROM USERMASTER UM WHERE " +
                    "UM.USERNAME=UPPER(?)";
        using (var dbCommand = database.GetSqlStringCommand(sqlCmd))
        {
            database.AddInParameter(dbCommand, "UM.USERNAME", DbType.String, Context.User.Identity.Name.ToString().ToUpper());

            using (var reader = database.ExecuteReader(dbCommand))
            {
                // Each row overwrites the result; a null USERID is skipped and leaves the previous
                // value in place.
                while (reader.Read())
                {
                    if (!reader.IsDBNull(0)) intActiveUserId = Convert.ToInt32(reader.GetValue(0));
                }
            }
        }

        return intActiveUserId;
    }
    #endregion

    #region "Control Event Handlers"
    #region TemplateNameDropDownList_SelectedIndexChanged
    /// <summary>
    /// Reloads all three grids for the chosen template, or for "-1" (candidate rows only) when the
    /// placeholder item is picked; the select-all boxes are reset identically in both branches.
    /// </summary>
    protected void TemplateNameDropDownList_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (TemplateNameDropDownList.SelectedValue != "-1")
        {
            FillSampleGrid(TemplateNameDropDownList.SelectedValue);
            SampleChkSelectAll.Checked = false;
            FillAnalysisGrid(TemplateNameDropDownList.SelectedValue);
            ChkInclude.Checked = false;
            ACodeChkSelectAll.Checked = true;
            FillCommentGrid(TemplateNameDropDownList.SelectedValue);
            ResultChkSelectAll.Checked = false;
        }
        else 
        {
            FillSampleGrid("-1");
            SampleChkSelectAll.Checked = false;
            FillAnalysisGrid("-1");
            ChkInclude.Checked = false;
            ACodeChkSelectAll.Checked = true;
            FillCommentGrid("-1");
            ResultChkSelectAll.Checked = false;
        }
    }
    #endregion

    #region AddButton_Click
    /// <summary>
    /// Creates a template from the name textbox and the current grid selections; the first failing
    /// check in the chain below shows its message and nothing is saved.
    /// </summary>
    protected void AddButton_Click(object sender, ImageClickEventArgs e)
    {
        resultTemplate _resultTemplate = new resultTemplate();
        _resultTemplate.templateName = TemplateNameTextbox.Text.Trim();
        ResultTemplateProcedures _resultTemplateProc = new ResultTemplateProcedures();
        // Computed before any validation, so the ViewState and Session sequence keys are refreshed
        // from the grids even when a check fails; the string is later passed to ResetGridSort.
        String dtNotInString = GetNotInString();

        // A true result from CheckDuplication blocks the save with the name-exists message.
        if (CheckDuplication() == true)
        {
            Message(Resources.ExceptionMessages.ResultTemplateNameExists);
        }
        else if (ResultChkSelectAll.Checked == false)
        {
            Message(Resources.ExceptionMessages.ResultTemplateAnalysisTypeEntryMsg);
        }
        else if (SamplesChecked() == false)
        {
            Message(Resources.ExceptionMessages.ResultTemplateSampleTypeEntryMsg);
        }
        else if (SamplesChecked() == true && RequiredSamplesSelected() == false)
        {
            Message(ExceptionMessages.ResultTemplateRequiredSampleTypes);
        }
        else if (ValidateDuplicateSampleTypes() == false)
        {
            Message(Resources.ExceptionMessages.ResultTemplateSampleTypeDuplicateNotAllowedMsg);
        }
        else if (ValidateCalculatedAnalysisTypes() == false)
        {
            Message(Resources.ExceptionMessages.ResultTemplateCalculatedAnalysisMsg);
        }

        else
        {
            try
            {
                _resultTemplate.userId = GetActiveUser();
                // GetSampleTable also overwrites ViewState["SampleTable"] with the table it
                // builds, which ValidateDuplicateSampleTypes reads on later checks.
                _resultTemplate.sampleTable = GetSampleTable();
                _resultTemplate.analysisTable = GetAnalysisTable();
                _resultTemplate.commentTable = GetCommentTable();
                // GetCommentTable has already shown the blank-comment message when it returns
                // null; returning inside the try still runs the finally block with ResetGridSort.
                if (_resultTemplate.commentTable == null)
                {
                    return;
                }
                // ACodeTable comes from ViewState or ACodeDataTable(); the selected comment table
                // holds one row only when exactly one ResultGridView row is selected.
                _resultTemplate.unSelectedAnalysisTable = this.ACodeTable;
                _resultTemplate.selectedCommentTable = this.GetSelectedRecordDataTable();

                String TemplateId = _resultTemplateProc.InsertResultTemplateDetails(_resultTemplate);
                // The returned string is parsed as the new template id: a positive id counts as
                // success, zero or less shows the database error, and a non-numeric value throws
                // into the catch.
                if (Convert.ToInt32(TemplateId) > 0)
                {
                    Message(ExceptionMessages.ResultTemplateSuccessMsg);

                    // The dropdown is rebound and refilled so the new id exists in it before being
                    // selected; the grids are then reloaded from the saved data and the name
                    // textbox cleared.
                    TemplateNameDropDownList.DataBind();
                    FillTemplateNameDropDownList();
                    TemplateNameDropDownList.SelectedValue = TemplateId.ToString();
                    FillSampleGrid(TemplateId);
                    FillAnalysisGrid(TemplateId);
                    FillCommentGrid(TemplateId);
                    TemplateNameTextbox.Text = "";
                }
                else
                {
                    Message(ExceptionMessages.DataBaseException);
                }
            }
            catch (Exception ex)
            {
                Message(ExceptionMessages.DataBaseException);
            }
            finally
            {
                // Runs after success, after failure and after the early return above.
                cCommon.ResetGridSort(dtNotInString);
            }
        }
    }

    #endregion

    #region ModifyButton_Click
    /// <summary>
    /// Turns the view layout into the edit layout in place, without reloading grids or redirecting;
    /// ViewState["Mode"] records that modify mode is active.
    /// </summary>
    protected void ModifyButton_Click(object sender, ImageClickEventArgs e)
    {
        ViewState["Mode"] = modifyMode.ToString();
        TemplateNameDropDownList.Visible = true;
        TemplateNameTextbox.Visible = false;
        AddButton.Visible = false;
        UpdateButton.Visible = true;
        DeleteButton.Visible = false;
        ModifyButton.Visible = false;        
        FileTextboxFilterExtender.Enabled = false;

    }
    #endregion   
  
    #region UpdateButton_Click
    /// <summary>
    /// Saves changes to the template chosen in the dropdown through the same validation chain and
    /// table building as AddButton_Click, without the name duplication check.
    /// </summary>
    protected void UpdateButton_Click(object sender, ImageClickEventArgs e)
    {
        resultTemplate _resultTemplate = new resultTemplate();
        // Converting "-1" succeeds, so the placeholder test below still runs and rejects it before
        // anything is saved.
        _resultTemplate.templateId = Convert.ToInt32(TemplateNameDropDownList.SelectedValue);
        _resultTemplate.templateName = TemplateNameDropDownList.SelectedItem.Text.ToString().Trim();
        ResultTemplateProcedures _resultTemplateProc = new ResultTemplateProcedures();
        String dtNotInString = GetNotInString();

        if (TemplateNameDropDownList.SelectedValue == "-1")
        {
            Message(ExceptionMessages.ResultTemplateTemplateNATextMsg);
        }
        else if (ResultChkSelectAll.Checked == false)
        {
            Message(Resources.ExceptionMessages.ResultTemplateAnalysisTypeEntryMsg);
        }
        else if (SamplesChecked() == false)
        {
            Message(Resources.ExceptionMessages.ResultTemplateSampleTypeEntryMsg);
        }
        else if (SamplesChecked() == true && RequiredSamplesSelected() == false)
        {
            Message(ExceptionMessages.ResultTemplateRequiredSampleTypes);
        }
        else if (ValidateDuplicateSampleTypes() == false)
        {
            Message(Resources.ExceptionMessages.ResultTemplateSampleTypeDuplicateNotAllowedMsg);
        }
        else if (ValidateCalculatedAnalysisTypes() == false)
        {
            Message(Resources.ExceptionMessages.ResultTemplateCalculatedAnalysisMsg);
        }
        else
        {
            try
            {
                _resultTemplate.userId = GetActiveUser();
                _resultTemplate.sampleTable = GetSampleTable();
                _resultTemplate.analysisTable = GetAnalysisTable();
                _resultTemplate.commentTable = GetCommentTable();
                if (_resultTemplate.commentTable == null)
                {
                    return;
                }
                _resultTemplate.unSelectedAnalysisTable = this.ACodeTable;
                _resultTemplate.selectedCommentTable = this.GetSelectedRecordDataTable();

                // A true result means the update succeeded; false shows the database error message
                // and leaves the grids as they are.
                if (_resultTemplateProc.UpdateResultTemplateDetails(_resultTemplate))
                {
                    Message(ExceptionMessages.ResultTemplateModifySuccessMsg);

                    // Refilling the list selects the placeholder, so the saved template id is
                    // selected again before the grids are reloaded from the database.
                    TemplateNameDropDownList.DataBind();
                    FillTemplateNameDropDownList();
                    TemplateNameDropDownList.SelectedValue = _resultTemplate.templateId.ToString();
                    FillSampleGrid(TemplateNameDropDownList.SelectedValue.ToString());
                    FillAnalysisGrid(TemplateNameDropDownList.SelectedValue.ToString());
                    FillCommentGrid(TemplateNameDropDownList.SelectedValue.ToString());
                }
                else
                {
                    Message(ExceptionMessages.DataBaseException);
                }
            }
            catch (Exception ex)
            {
                Message(ExceptionMessages.DataBaseException);
            }
            finally
            {
                cCommon.ResetGridSort(dtNotInString);
            }
        }
    }
    #endregion    

    #region DeleteButton_Click
    /// <summary>
    /// Deletes the template chosen in the dropdown, resets the grids to the "-1" state and then
    /// redirects through CheckMode(2).
    /// </summary>
    protected void DeleteButton_Click(object sender, ImageClickEventArgs e)
    {        
        Int32 i = 0;
        ResultTemplateProcedures _resultTemplateProc = new ResultTemplateProcedures();
        
        if (TemplateNameDropDownList.SelectedValue == "-1")
        {
            Message(ExceptionMessages.ResultTemplateTemplateNATextMsg);
        }
        else
        {
            try
            {
                // Result codes: 1 deleted, 2 template in use and kept, other positive values show
                // no message, zero or negative shows the database error.
                i = _resultTemplateProc.DeleteResultTemplateDetails(Convert.ToInt32(TemplateNameDropDownList.SelectedValue));
                if (Convert.ToInt32(i) > 0)
                {
                    TemplateNameTextbox.Text = "";
                    TemplateNameDropDownList.Visible = true;
                    TemplateNameTextbox.Visible = false;
                    AddButton.Visible = false;
                    UpdateButton.Visible = false;
                    DeleteButton.Visible = false;
                    ModifyButton.Visible = false;                    
                    TemplateNameDropDownList.DataBind();
                    FileTextboxFilterExtender.Enabled = false;
                    ChkInclude.Checked = false;

                    if (i == 1)
                        Message(Resources.ExceptionMessages.ResultTemplateDeleteSuccessMsg);
                    else if (i == 2)
                        Message(Resources.ExceptionMessages.ResultTemplateInUseMsg);
                }
                else
                {
                    Message(ExceptionMessages.DataBaseException);
                }
                
                // Runs for every result code: the list is refilled and set to "-1", and
                // ValidateStatus becomes an empty but non-null value, which is the condition
                // ValidateDuplicateSampleTypes tests.
                TemplateNameDropDownList.DataBind();
                FillTemplateNameDropDownList();
                TemplateNameDropDownList.SelectedValue = "-1";
                ViewState["ValidateStatus"] = "";
                FillSampleGrid("-1");
                SampleChkSelectAll.Checked = false;
                FillAnalysisGrid("-1");
                ChkInclude.Checked = false;
                ACodeChkSelectAll.Checked = true;
                FillCommentGrid("-1");
                ResultChkSelectAll.Checked = false;

                // The dropdown now holds "-1", so CheckMode(2) redirects to the page without a
                // TemplateMode value.
                CheckMode(2);                
            }
            catch (Exception ex)
            {
                Message(ExceptionMessages.DataBaseException);
            }
        }
    }
    #endregion
   
    #region CancelButton_Click
    /// <summary>
    /// Abandons edits by redirecting: to view mode when a template is selected, otherwise to the
    /// bare page.
    /// </summary>
    protected void CancelButton_Click(object sender, ImageClickEventArgs e)
    {
        CheckMode(2);        
    }
    #endregion
   
    #region SampleUp_Click
    /// <summary>
    /// Moves the active sample row up one place; PerformGridMove gets the active cell from the
    /// posted form field named after the grid's UniqueID plus "_activeCell".
    /// </summary>
    protected void SampleUp_Click(object sender, EventArgs e)
    {
        int index = 0;

        if (SampleGridView.ActiveCell != null)
        {
            try
            {
                index = SampleGridView.ActiveCell.Row.Index;
                ViewState["moveSampleUpRecord"] = index;//Setting Current Index for Sample up
                ViewState["moveSampleDownRecord"] = null;//Removing Current Index for Sample Down
                // Direction code 1 moves up and 2 moves down, as used by the paired handlers of
                // all three grids.
                cCommon.PerformGridMove(SampleGridView, Server.HtmlDecode(Request.Form[SampleGridView.UniqueID + "_activeCell"]), 1);
                // Both button states use the index from before the move: with 5 rows, index 0
                // disables Up, index 4 disables Down, and any index in between leaves both
                // enabled.
                SampleUp.Enabled = ((index - 1) < 0) ? false : true;
                SampleDown.Enabled = ((index + 1) == SampleGridView.Rows.Count) ? false : true;
            }
            catch (Exception ex)
            {
                // Any exception during the move is reported to the user as no row being selected.
                Message(Resources.ExceptionMessages.ResultsNoRowSelected);
            }
        }
        else
        {
            // Without an active cell both move buttons are disabled until a later successful move
            // sets them again.
            SampleUp.Enabled = false;
            SampleDown.Enabled = false;
            Message(Resources.ExceptionMessages.ResultsNoRowSelected);
        }
    }
    #endregion

    #region SampleDown_Click
    /// <summary>
    /// Mirror of SampleUp_Click with direction 2; the up and down ViewState keys are kept exclusive
    /// so only the last move direction is recorded.
    /// </summary>
    protected void SampleDown_Click(object sender, EventArgs e)
    {
        int index = 0;

        if (SampleGridView.ActiveCell != null)
        {
            try
            {
                index = SampleGridView.ActiveCell.Row.Index;
                ViewState["moveSampleDownRecord"] = index;//Setting Current Index for Sample Down 
                ViewState["moveSampleUpRecord"] = null;//Removing Current Index for Sample Up
                cCommon.PerformGridMove(SampleGridView, Server.HtmlDecode(Request.Form[SampleGridView.UniqueID + "_activeCell"]), 2);
                SampleUp.Enabled = ((index - 1) < 0) ? false : true;
                SampleDown.Enabled = ((index + 1) == SampleGridView.Rows.Count) ? false : true;
            }
            catch (Exception ex)
            {
                Message(Resources.ExceptionMessages.ResultsNoRowSelected);
            }
        }
        else
        {
            SampleUp.Enabled = false;
            SampleDown.Enabled = false;
            Message(Resources.ExceptionMessages.ResultsNoRowSelected);
        }
    }
    #endregion
   
    #region SampleGridView_PageIndexChanged
    protected void SampleGridView_PageIndexChanged(object sender, Infragistics.Web.UI.GridControls.PageIndexChangedEventArgs e)
    {
        // A PageSize of -1 with several pages and select-all checked rebinds this grid to
        // _SelectedRecordDataTable, which is built from ResultGridView's selection; in both
        // page-size cases select-all is locked and Update enabled.
        if ((Int32.Parse(SampleGridView.Behaviors.Paging.PageSize.ToString().Trim()) == -1) && Convert.ToInt32(SampleGridView.PageCount) > 1 && SampleChkSelectAll.Checked == true)
        {
            ViewState["SampleSelected"] = _SelectedRecordDataTable;
            SampleGridView.DataSource = _SelectedRecordDataTable;
            SampleGridView.ActiveCell = null;
            SampleGridView.DataBind();
            SampleChkSelectAll.Enabled = false;
            UpdateButton.Enabled = true;
        }
        else if ((Int32.Parse(SampleGridView.Behaviors.Paging.PageSize.ToString().Trim()) != -1) && Convert.ToInt32(SampleGridView.PageCount) > 1 && SampleChkSelectAll.Checked == true)
        {
            SampleChkSelectAll.Enabled = false;
            UpdateButton.Enabled = true;
        }
    }
    #endregion
   
    #region SampleGridView_HeaderCheckBoxClicked
    /// <summary>
    /// Any header checkbox click re-enables Update, even when permissions disabled it on first
    /// load.
    /// </summary>
    protected void SampleGridView_HeaderCheckBoxClicked(object sender, HeaderCheckBoxClickedEventArgs e)
    {
        UpdateButton.Enabled = true;
    }
    #endregion
   
    #region ACodeUp_Click
    /// <summary>
    /// Same move logic as the sample handlers, applied to the analysis grid and its own pair of
    /// ViewState keys.
    /// </summary>
    protected void ACodeUp_Click(object sender, EventArgs e)
    {
        int index = 0;

        if (ACodeGridView.ActiveCell != null)
        {
            try
            {
                index = ACodeGridView.ActiveCell.Row.Index;
                ViewState["moveACodeUpRecord"] = index;//Setting Current Index for ACodeup
                ViewState["moveACodeDownRecord"] = null;//Removing Current Index for ACode Down
                cCommon.PerformGridMove(ACodeGridView, Server.HtmlDecode(Request.Form[ACodeGridView.UniqueID + "_activeCell"]), 1);
                ACodeUp.Enabled = ((index - 1) < 0) ? false : true;
                ACodeDown.Enabled = ((index + 1) == ACodeGridView.Rows.Count) ? false : true;
            }
            catch (Exception ex)
            {
                Message(Resources.ExceptionMessages.ResultsNoRowSelected);
            }
        }
        else
        {
            ACodeUp.Enabled = false;
            ACodeDown.Enabled = false;
            Message(Resources.ExceptionMessages.ResultsNoRowSelected);
        }
    }
    #endregion
   
    #region ACodeDown_Click
    protected void ACodeDown_Click(object sender, EventArgs e)
    {
        int index = 0;

        if (ACodeGridView.ActiveCell != null)
        {
            try
            {
                index = ACodeGridView.ActiveCell.Row.Index;
                ViewState["moveACodeDownRecord"] = index;//Setting Current Index for ACode Down
                ViewState["moveACodeUpRecord"] = null;//Removing Current Index for ACode up
                cCommon.PerformGridMove(ACodeGridView, Server.HtmlDecode(Request.Form[ACodeGridView.UniqueID + "_activeCell"]), 2);
                ACodeUp.Enabled = ((index - 1) < 0) ? false : true;
                ACodeDown.Enabled = ((index + 1) == ACodeGridView.Rows.Count) ? false : true;
            }
            catch (Exception ex)
            {
                Message(Resources.ExceptionMessages.ResultsNoRowSelected);
            }
        }
        else
        {
            ACodeUp.Enabled = false;
            ACodeDown.Enabled = false;
            Message(Resources.ExceptionMessages.ResultsNoRowSelected);
        }        
    }
    #endregion
   
    #region ACodeGridView_PageIndexChanged
    protected void ACodeGridView_PageIndexChanged(object sender, Infragistics.Web.UI.GridControls.PageIndexChangedEventArgs e)
    {
        // Only the PageSize -1 case is handled, and it is gated by ChkInclude rather than a
        // select-all box; the select-all and Update states are left untouched.
        if ((Int32.Parse(ACodeGridView.Behaviors.Paging.PageSize.ToString().Trim()) == -1) && Convert.ToInt32(ACodeGridView.PageCount) > 1 && ChkInclude.Checked == true)
        {
            ViewState["ACodeSelected"] = _SelectedRecordDataTable;
            ACodeGridView.DataSource = _SelectedRecordDataTable;
            ACodeGridView.ActiveCell = null;
            ACodeGridView.DataBind();
        }        
    }

    #endregion

    #region ResultUp_Click
    /// <summary>
    /// Same move logic again, for the comment grid and its ViewState keys.
    /// </summary>
    protected void ResultUp_Click(object sender, EventArgs e)
    {
        int index = 0;

        if (ResultGridView.ActiveCell != null)
        {
            try
            {
                index = ResultGridView.ActiveCell.Row.Index;
                ViewState["moveResultUpRecord"] = index;//setting the CurrentIndex for Result Up
                ViewState["moveResultDownRecord"] = null;//removing the CurrentIndex for Result Down 
                cCommon.PerformGridMove(ResultGridView, Server.HtmlDecode(Request.Form[ResultGridView.UniqueID + "_activeCell"]), 1);
                ResultUp.Enabled = ((index - 1) < 0) ? false : true;
                ResultDown.Enabled = ((index + 1) == ResultGridView.Rows.Count) ? false : true;
            }
            catch (Exception ex)
            {
                Message(Resources.ExceptionMessages.ResultsNoRowSelected);
            }
        }
        else
        {
            ResultUp.Enabled = false;
            ResultDown.Enabled = false;
            Message(Resources.ExceptionMessages.ResultsNoRowSelected);
        }
    }
    #endregion

    #region ResultDown_Click
    protected void ResultDown_Click(object sender, EventArgs e)
    {
        int index = 0;

        if (ResultGridView.ActiveCell != null)
        {
            try
            {
                index = ResultGridView.ActiveCell.Row.Index;
                ViewState["moveResultDownRecord"] = index;//setting the CurrentIndex for Result Down
                ViewState["moveResultUpRecord"] = null;//removing the CurrentIndex for Result Up
                cCommon.PerformGridMove(ResultGridView, Server.HtmlDecode(Request.Form[ResultGridView.UniqueID + "_activeCell"]), 2);
                ResultUp.Enabled = ((index - 1) < 0) ? false : true;
                ResultDown.Enabled = ((index + 1) == ResultGridView.Rows.Count) ? false : true;
            }
            catch (Exception ex)
            {
                Message(Resources.ExceptionMessages.ResultsNoRowSelected);
            }
        }
        else
        {
            ResultUp.Enabled = false;
            ResultDown.Enabled = false;
            Message(Resources.ExceptionMessages.ResultsNoRowSelected);
        }
    }
    #endregion

    #region ResultGridView_PageIndexChanged
    protected void ResultGridView_PageIndexChanged(object sender, Infragistics.Web.UI.GridControls.PageIndexChangedEventArgs e)
    {
        // Same as SampleGridView_PageIndexChanged, storing the table under
        // ViewState["CommentSelected"] and gated by ResultChkSelectAll.
        if ((Int32.Parse(ResultGridView.Behaviors.Paging.PageSize.ToString().Trim()) == -1) && Convert.ToInt32(ResultGridView.PageCount) > 1 && ResultChkSelectAll.Checked == true)
        {
            ViewState["CommentSelected"] = _SelectedRecordDataTable;
            ResultGridView.DataSource = _SelectedRecordDataTable;
            ResultGridView.ActiveCell = null;
            ResultGridView.DataBind();
            ResultChkSelectAll.Enabled = false;
            UpdateButton.Enabled = true;
        }
        else if ((Int32.Parse(ResultGridView.Behaviors.Paging.PageSize.ToString().Trim()) != -1) && Convert.ToInt32(ResultGridView.PageCount) > 1 && ResultChkSelectAll.Checked == true)
        {
            ResultChkSelectAll.Enabled = false;
            UpdateButton.Enabled = true;
        }
    }
    #endregion

    #region ChkHead_CheckedChanged
    /// <summary>
    /// A change on the header checkbox re-enables Update, whatever it was set to on load.
    /// </summary>
    protected void ChkHead_CheckedChanged(object sender, EventArgs e)
    {
        UpdateButton.Enabled = true;
    }
    #endregion
    #endregion

    #region Methods

    #region Generate Delete VIA SP To Avoid Same / Incorrect Sequence Number On Different Session

    #region GetNotinString - To Generate Delete Via SP
    /// <summary>
    /// Builds a SQL fragment "NOT IN (...)" from the names in all three grids and records each
    /// grid's count and quoted name list in ViewState and Session; yields an empty string when no
    /// name qualifies.
    /// </summary>
    private String GetNotInString()
    {
        String _statement = "NOT IN (";
        String pSampleSessionVal = "";
        String pAnalysisSessionVal = "";
        String pCommentSessionVal = "";
        Int32 pSampleCount = 0;
        Int32 pACodeCount = 0;
        Int32 pResultCount = 0;
        
        if (ResultGridView.Rows.Count > 0)
        {
            foreach (GridRecord item in ResultGridView.Rows)
            {
                // Comment and analysis rows whose name upper-cases to MISCELLANEOUS are left out
                // of both the statement and that grid's list and count.
                if (item.Cells.FromKey("Name").Value.ToString() != null && cCommon.ToUpper(item.Cells.FromKey("Name").Value.ToString()) != "MISCELLANEOUS")
                {
                    // Single quotes inside a name are doubled so each name forms one quoted SQL
                    // string literal; every entry ends with a comma that is trimmed later.
                    _statement = _statement + "'" + Convert.ToString(item.Cells.FromKey("Name").Value).Replace("'", "''") + "'" + ",";
                    pCommentSessionVal = pCommentSessionVal + "'" + Convert.ToString(item.Cells.FromKey("Name").Value).Replace("'", "''") + "'" + ",";
                    pResultCount = pResultCount + 1;
                }
            }
        }
        else
        {
            pCommentSessionVal = "";
        }

        if (ACodeGridView.Rows.Count > 0)
        {
            foreach (GridRecord item in ACodeGridView.Rows)
            {
                if (item.Cells.FromKey("Name").Value.ToString() != null && cCommon.ToUpper(item.Cells.FromKey("Name").Value.ToString()) != "MISCELLANEOUS")
                {
                    _statement = _statement + "'" + Convert.ToString(item.Cells.FromKey("Name").Value).Replace("'", "''") + "'" + ",";
                    pAnalysisSessionVal = pAnalysisSessionVal + "'" + Convert.ToString(item.Cells.FromKey("Name").Value).Replace("'", "''") + "'" + ",";
                    pACodeCount = pACodeCount + 1;
                }
            }
        }
        else
        {
            pAnalysisSessionVal = "";
        }

        if (SampleGridView.Rows.Count > 0)
        {
            foreach (GridRecord item in SampleGridView.Rows)
            {
                // Every sample row goes into the statement, MISCELLANEOUS included; in the sample
                // list MISCELLANEOUS is appended bare, without quotes or comma, while other names
                // are quoted.
                if (item.Cells.FromKey("Name").Value.ToString() != null)
                {
                    _statement = _statement + "'" + Convert.ToString(item.Cells.FromKey("Name").Value).Replace("'", "''") + "'" + ",";


                    if (cCommon.ToUpper(item.Cells.FromKey("Name").Value.ToString()).Equals("MISCELLANEOUS"))
                    {
                        pSampleSessionVal = pSampleSessionVal + "" + Convert.ToString(item.Cells.FromKey("Name").Value) + "";
                    }
                    else
                    {
                        pSampleSessionVal = pSampleSessionVal + "'" + Convert.ToString(item.Cells.FromKey("Name").Value).Replace("'", "''") + "'" + ",";
                    }
                    // The sample count includes MISCELLANEOUS, unlike the comment and analysis
                    // counts.
                    pSampleCount = pSampleCount + 1;
                }                
            }
        }
        else
        {
            pSampleSessionVal = "";
        }

        // Example: names A and B give "NOT IN ('A','B'," then cutting at the last comma gives "NOT
        // IN ('A','B'" and the closing parenthesis is added to give "NOT IN ('A','B')".
        if (_statement.Equals("NOT IN ("))
        {
            _statement = "";
        }
        else
        {
            _statement = _statement.Remove(_statement.LastIndexOf(","));
            // Adds the closing parenthesis only when the trimmed text does not already end with
            // one, so it is never doubled.
            if (cCommon.ToUpper(_statement.Substring(_statement.Length - 1)) != ")")
            {
                _statement = _statement + ")";
            }
        }

        // Counts and lists go to ViewState for this page and to Session GI_ keys, overwriting the
        // SETSEQ values the Fill methods loaded from the sequence procedures.
        ViewState["SAMPLESETSEQ"] = pSampleCount;
        ViewState["ANALYSISSETSEQ"] = pACodeCount;
        ViewState["COMMENTSETSEQ"] = pResultCount;

        ViewState["SAMPLESESSIONID"] = pSampleSessionVal;
        ViewState["ANALYSISSESSIONID"] = pAnalysisSessionVal;
        ViewState["COMMENTSESSIONID"] = pCommentSessionVal;

        Session["GI_SAMPLESESSIONID"] = pSampleSessionVal;
        Session["GI_ANALYSISSESSIONID"] = pAnalysisSessionVal;
        Session["GI_COMMENTSESSIONID"] = pCommentSessionVal;

        Session["GI_SAMPLESETSEQ"] = pSampleCount;
        Session["GI_ANALYSISSETSEQ"] = pACodeCount;
        Session["GI_COMMENTSETSEQ"] = pResultCount;

        return _statement;
    }
    #endregion

    #region GetMaxNoSequence - To Generate Sample Set Sequence

    /// <summary>
    /// To Get SampleSetSequence - To Generate Delete Via SP
    /// </summary>
    /// <param name="iTemplateId"></param>
    public void GetMaxNoSequence(Int32 iTemplateId, string strMaxNoCount)
    {
        string maxNoSeq;
        ResultTemplateProcedures _resultTemplateProcedures = new ResultTemplateProcedures();
        DataTable dtMaxNo = _resultTemplateProcedures.GetTestsForTemplate(iTemplateId);

        foreach (DataRow dr in dtMaxNo.Rows)
        {
            if (strMaxNoCount == "SETSEQ")
            {
                maxNoSeq = dr[1].ToString();
            }
            else if (strMaxNoCount == "GROUP5")
            {
                maxNoSeq = dr[2].ToString();
            }
            else if (strMaxNoCount == "GROUP7")
            {
                maxNoSeq = dr[3].ToString();
            }
            else if (strMaxNoCount == "GROUP3")
            {
                maxNoSeq = dr[4].ToString();
            }
        }
    }
    #endregion

    #region CheckMode
    /// <summary>
    /// Both modes clear ViewState["Mode"] and redirect to view mode when a template is selected;
    /// otherwise mode 2 redirects to the bare page, mode 1 stays on the page, and other values do
    /// nothing.
    /// </summary>
    private void CheckMode(Int32 modeIndex)
    {
        switch (modeIndex)
        {
            case 1:
                ViewState["Mode"] = null;
                if (TemplateNameDropDownList.SelectedValue != "-1")
                {
                    Response.Redirect("GenerateResultTemplate.aspx?TemplateMode=" + viewMode.ToString() + "");
                }
                break;
            case 2:
                ViewState["Mode"] = null;
                if (TemplateNameDropDownList.SelectedValue != "-1")
                {
                    Response.Redirect("GenerateResultTemplate.aspx?TemplateMode=" + viewMode.ToString() + "");
                }
                else
                {
                    Response.Redirect("GenerateResultTemplate.aspx");
                }
                break;
        }
    }
    #endregion
    #endregion

    #region FillTemplateNameDropDownList
    /// <summary>
    /// Rebinds the template list from SLTBL_RESULTTEMPLATE sorted by name; the "--Select--" item
    /// with value "-1" is added after DataBind, so it sits last, and it is selected.
    /// </summary>
    public void FillTemplateNameDropDownList()
    {
        var database = factory.CreateDefault();        
        String sqlCmd = "SELECT ROWNUM SNo, RESULTTEMPLATEID ID, NAME Description FROM SLTBL_RESULTTEMPLATE ORDER BY Description";
        using (var dbCommand = database.GetSqlStringCommand(sqlCmd))
        {
            var dataTable = database.ExecuteDataSet(dbCommand).Tables[0];
            TemplateNameDropDownList.DataSource = dataTable;
            TemplateNameDropDownList.DataTextField = "Description";
            TemplateNameDropDownList.DataValueField = "ID";
            // Items are cleared before binding so entries from an earlier bind are not kept
            // alongside the new ones.
            TemplateNameDropDownList.Items.Clear();
            TemplateNameDropDownList.DataBind();
            TemplateNameDropDownList.Items.Add(new ListItem("--Select--", "-1"));
            TemplateNameDropDownList.SelectedValue = "-1";
        }
    }
    #endregion
   
    #region GetDataSetResultTemplate()
    /// <summary>
    /// Returns distinct comment-type names that have at least one sample result; the WHERE test on
    /// SR.SAMPLERESULTID drops names without a joined result, so the left join filters like an
    /// inner join.
    /// </summary>
    public DataSet GetDataSetResultTemplate()
    {
        DataSet dataSetResultTemplate = new DataSet();

        String sqlCmd = " SELECT DISTINCT "
                           + " DTS.NAME NAME "
                           + " FROM SLVIEW_DATATYPESUBTYPE DTS "
                           + " LEFT JOIN SLVIEW_SAMPLERESULT SR ON SR.RESULTVALUEDATATYPESUBTYPEID = DTS.ID "
                           + " WHERE SR.SAMPLERESULTID IS NOT NULL AND DTS.GROUP2 = 'COMMENT' ";

        sqlCmd = sqlCmd + " ORDER BY NAME ";
        
        var database = factory.CreateDefault();
        using (var dbCommand = database.GetSqlStringCommand(sqlCmd))
        {
            dataSetResultTemplate = database.ExecuteDataSet(dbCommand);
        }

        return dataSetResultTemplate;
    }
    #endregion
    
    #region FillSampleGrid()
    /// <summary>
    /// Binds SampleGridView to enabled sample types not yet in the template plus the template's own
    /// sample rows, keeps their names in SampleDownTable, and loads the sample set sequence into
    /// Session.
    /// </summary>
    private void FillSampleGrid(string strTemplateId)
    {
        DataSet dsTemplateGridView = new DataSet();

        DataTable dt = new DataTable("dtTestNameData");
        DataColumn dc = new DataColumn("Name");
        DataRow dr;
        dt.Columns.Add(dc);

        var database = factory.CreateDefault();
        // First branch numbers unused types: the outer join keeps only types without a row for
        // this template, so their MAX(CREATEDON) is null and ordering falls back to STC.ID. Second
        // branch uses stored SEQUENCENUMBER and TEMPLATEDESCRIPTION; both exclude the listed
        // GSCNAME codes and disabled types.
        string sqlCmd = "SELECT ROW_NUMBER() OVER (ORDER BY (SELECT MAX(ST.CREATEDON) FROM SAMPLETEMPLATE ST WHERE ST.SAMPLETYPEID = STC.ID AND ST.RESULTTEMPLATEID = ?) DESC NULLS LAST,STC.ID) AS SN, STC.ID, STC.Name, STC.CONTAINERTYPEID, STC.DONOTSCHEDULE FROM " +
                        "(SELECT SMP.SPECTYPESAMPLEID ID, SMP.GSCNAME Name, SMP.CONTAINERTYPEID, SMP.DONOTSCHEDULE FROM SLTBL_SAMPLETYPE SMP WHERE " +
                        "SMP.GSCNAME NOT IN ('CQC','SPL','STD','QCLOT','INST','CL','CQCLOT','QC','MISC') AND SMP.ENABLE = 1) STC LEFT OUTER JOIN " +
						"(SELECT ST.SAMPLETYPEID FROM SAMPLETEMPLATE ST WHERE ST.RESULTTEMPLATEID = ?) SMPL ON " +
                        "STC.ID=SMPL.SAMPLETYPEID WHERE SMPL.SAMPLETYPEID IS NULL UNION ALL " +

                        "SELECT ST.SEQUENCENUMBER SN, ST.SAMPLETYPEID, ST.TEMPLATEDESCRIPTION Name, SMP.CONTAINERTYPEID, SMP.DONOTSCHEDULE FROM SAMPLETEMPLATE ST INNER JOIN " +
                        "(SELECT SMP.SPECTYPESAMPLEID, SMP.CONTAINERTYPEID, SMP.DONOTSCHEDULE FROM SLTBL_SAMPLETYPE SMP WHERE " +
                        "SMP.GSCNAME NOT IN ('CQC','SPL','STD','QCLOT','INST','CL','CQCLOT','QC','MISC') AND SMP.ENABLE = 1) SMP ON " +
                        "ST.SAMPLETYPEID = SMP.SPECTYPESAMPLEID " +
                        "WHERE ST.RESULTTEMPLATEID = ? ORDER BY SN DESC";
        using (var dbCommand = database.GetSqlStringCommand(sqlCmd))
        {
            // The three ? marks are filled in order, each with the template id, so the parameter
            // names only label the values.
            database.AddInParameter(dbCommand, "@ST.RESULTTEMPLATEID", DbType.Int32, strTemplateId);
            database.AddInParameter(dbCommand, "@RESULTTEMPLATEID", DbType.Int32, strTemplateId);
            database.AddInParameter(dbCommand, "@ST.RESULTTEMPLATEID", DbType.Int32, strTemplateId);

            dsTemplateGridView = database.ExecuteDataSet(dbCommand);

            for (int i = 0; i < dsTemplateGridView.Tables[0].Rows.Count; i++)
            {
                dr = dt.NewRow();
                // Index 2 is the Name column of the union, STC.Name in the first branch and
                // TEMPLATEDESCRIPTION in the second.
                dr[0] = dsTemplateGridView.Tables[0].Rows[i][2];

                dt.Rows.Add(dr);
            }

            this.SampleDownTable = dt;

            SampleGridView.DataSource = dsTemplateGridView;
            SampleGridView.DataBind();

            DataSet dsDelete = null;
            // Block to get Max No and Set No for Sample Type
            {
                ResultTemplateProcedures _resultTemplateProcedures = new ResultTemplateProcedures();
                // When a sequence row exists its SAMPLESETSEQUENCE goes into
                // Session["GI_SAMPLESETSEQ"], with 1 used for an empty result; a null DataSet
                // leaves the session value as it was.
                dsDelete = _resultTemplateProcedures.GetSampleTypeSequence(strTemplateId.ToString());
                if (dsDelete != null)
                {
                    Int64 MaxNo;
                    if (dsDelete.Tables[0].Rows.Count > 0)
                    {
                        MaxNo = Convert.ToInt64(dsDelete.Tables[0].Rows[0]["SAMPLESETSEQUENCE"]);
                        Session["GI_SAMPLESETSEQ"] = MaxNo;
                    }
                    else
                    {
                        Session["GI_SAMPLESETSEQ"] = 1;
                    }
                }
            }
        }
    }
    #endregion
   
    #region FillAnalysisGrid()
    /// <summary>
    /// Same pattern for analysis types: unused method tests from SLTBL_LIMSMETHODTEST joined to
    /// SLTBL_LIMSMETHOD, plus the tests saved in ANALYSISTEMPLATE, with NAME formed as upper method
    /// name, '-', upper linked table name.
    /// </summary>
    private void FillAnalysisGrid(string strTemplateId)
    {
        DataSet dsTemplateGridView = new DataSet();

        DataTable dt = new DataTable("dtTestNameData");
        DataColumn dc = new DataColumn("Name");
        DataRow dr;
        dt.Columns.Add(dc);


        var database = factory.CreateDefault();
        // Saved rows take ROWNUM from their SEQUENCENUMBER and keep their stored group values;
        // unused rows get empty groups and a numbering by LIMSMETHODTESTID. The whole union is
        // sorted by Seq1 (LM.SEQ) descending, nulls last.
        var sqlCmd = "SELECT r1.SEQ ROWNUM, r1.LIMSMETHODID, r1.UNIQUENAME NAME, r1.GROUP5, r1.GROUP3, r1.GROUP7, r1.REPORTABLE, r1.DEFAULTSIGNIFICANTFIGURES, " +
                    "r1.Seq1, r1.LIMSMETHODTESTID FROM " +
                    "(SELECT ROW_NUMBER() OVER (ORDER BY (SELECT MAX(ST.CREATEDON) FROM ANALYSISTEMPLATE ST " +
                    "WHERE ST.ANALYSISTYPEID = TN.LIMSMETHODTESTID AND ST.RESULTTEMPLATEID = ?) DESC NULLS LAST,TN.LIMSMETHODTESTID) AS Seq, " +
                    "TN.LIMSMETHODID, TN.UNIQUENAME, TN.GROUP5, TN.GROUP3, TN.GROUP7, TN.REPORTABLE, " +
                    "TN.DEFAULTSIGNIFICANTFIGURES,TN.SEQ Seq1, TN.LIMSMETHODTESTID FROM " +
                    "(SELECT M.LIMSMETHODID, UPPER(M.NAME) ||'-'|| UPPER(LINKEDTABLENAME) UNIQUENAME, '' AS GROUP3, '' AS GROUP7, '' AS GROUP5, M.REPORTABLE, " +
                    "M.DEFAULTSIGNIFICANTFIGURES, LM.SEQ,LM.LIMSMETHODTESTID FROM SLTBL_LIMSMETHODTEST LM INNER JOIN SLTBL_LIMSMETHOD M " +
                    "ON LM.LIMSMETHODID = M.LIMSMETHODID ORDER BY UNIQUENAME) TN LEFT OUTER JOIN " +
                    "(SELECT AT.ANALYSISTYPEID, NVL(AT.LINKEDTABLENAME, '') LINKEDTABLENAME FROM ANALYSISTEMPLATE AT WHERE " +
                    "AT.RESULTTEMPLATEID = ?) ANA ON TN.LIMSMETHODTESTID = ANA.ANALYSISTYPEID WHERE " +
                    "ANA.ANALYSISTYPEID IS NULL) r1 UNION ALL " +
                    "SELECT r2.SEQUENCENUMBER ROWNUM, r2.LIMSMETHODID, r2.UNIQUENAME NAME, r2.GROUP5, " +
                    "r2.GROUP3, r2.GROUP7, r2.REPORTABLE, r2.DEFAULTSIGNIFICANTFIGURES, r2.Seq1, r2.LIMSMETHODTESTID FROM " +
                    "(SELECT TN.SEQUENCENUMBER, TN.LIMSMETHODID, TN.UNIQUENAME, " +
                    "TN.GROUP5, TN.GROUP3, TN.GROUP7, TN.REPORTABLE, TN.DEFAULTSIGNIFICANTFIGURES, TN.SEQ Seq1, TN.LIMSMETHODTESTID " +
                    "FROM (SELECT ANAL.SEQUENCENUMBER, M.LIMSMETHODID, M.GROUP2, LM.GROUP5, LM.GROUP3, LM.GROUP7, UPPER(M.NAME) ||'-'|| " +
                    "UPPER(ANAL.LINKEDTABLENAME) UNIQUENAME, M.REPORTABLE, M.DEFAULTSIGNIFICANTFIGURES, " +
                    "LM.SEQ,LM.LIMSMETHODTESTID FROM SLTBL_LIMSMETHODTEST LM INNER JOIN SLTBL_LIMSMETHOD M ON " +
                    "LM.LIMSMETHODID = M.LIMSMETHODID INNER JOIN " +
                    "(SELECT AT.SEQUENCENUMBER, AT.ANALYSISTYPEID, NVL(AT.LINKEDTABLENAME, '') LINKEDTABLENAME " +
                    "FROM ANALYSISTEMPLATE AT WHERE AT.RESULTTEMPLATEID = ?) ANAL ON LM.LIMSMETHODTESTID = ANAL.ANALYSISTYPEID) TN) r2 ORDER BY Seq1 DESC NULLS LAST";
        using (var dbCommand = database.GetSqlStringCommand(sqlCmd))
        {
            // As in FillSampleGrid, the three ? marks are filled in order with the same template
            // id.
            database.AddInParameter(dbCommand, "@AT.RESULTTEMPLATEID", DbType.Int32, strTemplateId);
            database.AddInParameter(dbCommand, "@RESULTTEMPLATEID", DbType.Int32, strTemplateId);
            database.AddInParameter(dbCommand, "@AT.RESULTTEMPLATEID", DbType.Int32, strTemplateId);

            dsTemplateGridView = database.ExecuteDataSet(dbCommand);

            // Seq1 is needed only for the ORDER BY and is dropped before binding so it does not
            // appear as a grid column.
            if (dsTemplateGridView.Tables[0].Columns.Contains("SEQ1"))
            {
                dsTemplateGridView.Tables[0].Columns.Remove("SEQ1");
            }

            for (int i = 0; i < dsTemplateGridView.Tables[0].Rows.Count; i++)
            {
                dr = dt.NewRow();
                dr[0] = dsTemplateGridView.Tables[0].Rows[i]["NAME"];
                dt.Rows.Add(dr);
            }

            ACodeGridView.DataSource = dsTemplateGridView;
            ACodeGridView.DataBind();

            DataSet dsDelete = null;
            // Block to get Max No and Set No for A Code
            {
                ResultTemplateProcedures _resultTemplateProcedures = new ResultTemplateProcedures();
                // ANALYSISSETSEQUENCE from the first row goes into Session["GI_ANALYSISSETSEQ"],
                // or 1 when no row exists; a null DataSet leaves it unchanged.
                dsDelete = _resultTemplateProcedures.GetAnalysisTypeSequence(strTemplateId.ToString());
                if (dsDelete != null)
                {
                    Int64 MaxNo;
                    if (dsDelete.Tables[0].Rows.Count > 0)
                    {
                        MaxNo = Convert.ToInt64(dsDelete.Tables[0].Rows[0]["ANALYSISSETSEQUENCE"]);
                        Session["GI_ANALYSISSETSEQ"] = MaxNo;
                    }
                    else
                    {
                        Session["GI_ANALYSISSETSEQ"] = 1;
                    }
                }
            }
        }
    }
    #endregion
   
    #region FillCommentGrid()
    /// <summary>
    /// Binds ResultGridView to the template's RESULTTEMPLATE comment rows, newest RESULTID first,
    /// keeps their names in ResultDownTable, and loads the comment set sequence into Session.
    /// </summary>
    private void FillCommentGrid(string strTemplateId)
    {
        DataSet dsTemplateGridView = new DataSet();

        DataTable dt = new DataTable("dtTestNameData");
        DataColumn dc = new DataColumn("Name");
        DataRow dr;
        dt.Columns.Add(dc);


        var database = factory.CreateDefault();
        // For "-1" no row matches, so the comment grid starts empty, unlike the sample and
        // analysis grids which still list candidates.
        string sqlCmd = "SELECT RT.SEQUENCENUMBER SN, RT.RESULTID ID, RT.COMMENTS NAME FROM RESULTTEMPLATE RT WHERE RT.RESULTTEMPLATEID = ? ORDER BY RT.RESULTID DESC";
        using (var dbCommand = database.GetSqlStringCommand(sqlCmd))
        {
            database.AddInParameter(dbCommand, "@RT.RESULTTEMPLATEID", DbType.Int32, strTemplateId);

            dsTemplateGridView = database.ExecuteDataSet(dbCommand);

            for (int i = 0; i < dsTemplateGridView.Tables[0].Rows.Count; i++)
            {
                dr = dt.NewRow();
                dr[0] = dsTemplateGridView.Tables[0].Rows[i][2];
                dt.Rows.Add(dr);
            }

            this.ResultDownTable = dt;

            ResultGridView.DataSource = dsTemplateGridView;
            ResultGridView.DataBind();

            DataSet dsDelete = null;
            // Block to get Max No and Set No For Result
            {
                ResultTemplateProcedures _resultTemplateProcedures = new ResultTemplateProcedures();
                // COMMENTSETSEQUENCE from the first row goes into Session["GI_COMMENTSETSEQ"], or
                // 1 when no row exists; a null DataSet leaves it unchanged.
                dsDelete = _resultTemplateProcedures.GetResultTemplateSequence(strTemplateId.ToString());
                if (dsDelete != null)
                {
                    Int64 MaxNo;
                    if (dsDelete.Tables[0].Rows.Count > 0)
                    {
                        MaxNo = Convert.ToInt64(dsDelete.Tables[0].Rows[0]["COMMENTSETSEQUENCE"]);
                        Session["GI_COMMENTSETSEQ"] = MaxNo;
                    }
                    else
                    {
                        Session["GI_COMMENTSETSEQ"] = 1;
                    }
                }
            }
        }
    }
    #endregion
   
    #region GetNewRecordDataTable
    /// <summary>
    /// Two string columns, ID and Name, matching the keys copied by GetSelectedRecordDataTable.
    /// </summary>
    private DataTable GetNewRecordDataTable()
    {
        DataTable dataTable = new DataTable();
        dataTable.Columns.Add("ID");
        dataTable.Columns.Add("Name");

        return dataTable;
    }
    #endregion
   
    #region GetSelectedRecordDataTable
    /// <summary>
    /// To Get Selected Unknowns
    /// </summary>
    /// <returns></returns>
    private DataTable GetSelectedRecordDataTable()
    {
        // Copies the selected ResultGridView row only when exactly one row is selected; with none
        // or several the table has columns but no rows. Any exception yields null.
        try
        {
            GridRecordCollection records = (GridRecordCollection)ResultGridView.Behaviors.Selection.SelectedRows;
            DataTable _dt = this.GetNewRecordDataTable();
            if (records.Count == 1)
            {
                // Only visible columns keyed ID or Name are copied, so if the ID column is hidden
                // that cell stays DBNull.
                var uniqueColumns = ResultGridView.VisibleColumns;

                // Iterrows with index     
                foreach (GridRecord record in records)
                {
                    DataRow dr = _dt.NewRow();
                    foreach (GridField column in uniqueColumns)
                    {
                        switch (column.Key)
                        {
                            case "ID":
                                dr[column.Key] = record.Cells[column.Index].Value;
                                break;
                            case "Name":
                                dr[column.Key] = record.Cells[column.Index].Value;
                                break;
                        }
                    }
                    _dt.Rows.Add(dr);
                }
            }
            return _dt;
        }
        catch (Exception)
        {
            return null;
        }
    }
    #endregion

    #region Samples Entered
    /// <summary>
    /// Runs the given SQL text unchanged against the default database and returns true when it
    /// yields no rows, false otherwise.
    /// </summary>
    public Boolean SamplesEntered(String strSql)
    {
        Boolean emptyString = false;
        var database = factory.CreateDefault();
        DataTable dataTable = new DataTable();

        dataTable = database.ExecuteDataSet(CommandType.Text, strSql).Tables[0];
        if (dataTable.Rows.Count == 0)
        {
            emptyString = true;
        }
        return emptyString;
    }
    #endregion
   
    #region SampleTable
    /// <summary>
    /// To Get Sample Table
    /// </summary>
    /// <returns></returns>
    private DataTable GetSampleTable()
    {
        // Column "Id" is later written as dr["ID"]; DataRow name lookup falls back to a
        // case-insensitive match, so both refer to the same column.
        DataTable dt = new DataTable();
        dt.Columns.Add("SNo");
        dt.Columns.Add("Id");
        dt.Columns.Add("Name");
        dt.Columns.Add("ContainerTypeId");
        dt.Columns.Add("Donotschedule");

        // The table is assigned to SampleTable before any rows are added;
        // ValidateDuplicateSampleTypes rebinds the sample grid from ViewState["SampleTable"].
        this.SampleTable = dt;

        if (SampleGridView.Rows.Count != 0)
        {
            // Only selected rows are saved, in the order of the selection collection, with every
            // cell value converted to a string.
            GridRecordCollection records = (GridRecordCollection)SampleGridView.Behaviors.Selection.SelectedRows;

            if (records.Count > 0)
            {
                foreach (GridRecord record in records)
                {
                    DataRow dr = dt.NewRow();

                    dr["SNo"] = Convert.ToString(record.Cells.FromKey("SN").Value);
                    dr["ID"] = Convert.ToString(record.Cells.FromKey("ID").Value);
                    dr["Name"] = Convert.ToString(record.Cells.FromKey("Name").Value);
                    dr["ContainerTypeId"] = Convert.ToString(record.Cells.FromKey("CONTAINERTYPEID").Value);
                    dr["Donotschedule"] = Convert.ToString(record.Cells.FromKey("Donotschedule").Value);

                    dt.Rows.Add(dr);
                }
            }
        }

        return dt;
    }
    #endregion
   
    #region Analysis Table
    /// <summary>
    /// To Get Analysis Table
    /// </summary>
    /// <returns></returns>
    private DataTable GetAnalysisTable()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("SNo");
        dt.Columns.Add("Id");
        dt.Columns.Add("Name");
        dt.Columns.Add("Group5");
        dt.Columns.Add("Group3");
        dt.Columns.Add("Group7");
        dt.Columns.Add("Reportable");
        dt.Columns.Add("DefaultSignificantFigures");
        dt.Columns.Add("LimsMethodTestId");

        if (ACodeGridView.Rows.Count != 0)
        {
            // Taken from the analysis grid's selected rows only; SNo comes from the ROWNUM cell
            // and Id from the LIMSMETHODID cell.
            GridRecordCollection records = (GridRecordCollection)ACodeGridView.Behaviors.Selection.SelectedRows;

            if (records.Count > 0)
            {
                foreach (GridRecord record in records)
                {
                    DataRow dr = dt.NewRow();

                    dr["SNo"] = Convert.ToString(record.Cells.FromKey("ROWNUM").Value);
                    dr["Id"] = Convert.ToString(record.Cells.FromKey("LIMSMETHODID").Value);
                    dr["Name"] = Convert.ToString(record.Cells.FromKey("Name").Value);
                    dr["Group5"] = Convert.ToString(record.Cells.FromKey("Group5").Value);
                    dr["Group3"] = Convert.ToString(record.Cells.FromKey("Group3").Value);
                    dr["Group7"] = Convert.ToString(record.Cells.FromKey("Group7").Value);
                    dr["Reportable"] = Convert.ToString(record.Cells.FromKey("Reportable").Value);
                    dr["DefaultSignificantFigures"] = Convert.ToString(record.Cells.FromKey("DefaultSignificantFigures").Value);
                    dr["LimsMethodTestId"] = Convert.ToString(record.Cells.FromKey("LIMSMETHODTESTID").Value);

                    dt.Rows.Add(dr);
                }
            }
        }

        return dt;
    }
    #endregion
   
    #region Result Table
    /// <summary>
    /// To Get Result Table
    /// </summary>
    /// <returns></returns>
    private DataTable GetCommentTable()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("SNo");
        dt.Columns.Add("Id");
        dt.Columns.Add("Name");

        // Unlike the sample and analysis tables, every ResultGridView row is taken, selected or
        // not.
        foreach (GridRecord item in ResultGridView.Rows)
        {
            // A blank Name stops the build: the message is shown and null returned, which Add and
            // Update take as the cue to return without saving.
            if (item.Cells.FromKey("Name").Value.ToString() != "" && item.Cells.FromKey("Name").Value.ToString() != null)
            {
                DataRow dr = dt.NewRow();

                dr["SNo"] = Convert.ToString(item.Cells.FromKey("SN").Value);
                dr["Id"] = Convert.ToString(item.Cells.FromKey("ID").Value);
                dr["Name"] = Convert.ToString(item.Cells.FromKey("Name").Value);                

                dt.Rows.Add(dr);
            }
            else
            {
                Message(ExceptionMessages.ResultTemplateCommentNameBlank);
                return null;
            }
        };

        return dt;
    }
    #endregion
   
    #region Disable Controls
    /// <summary>
    /// Called from the view layout: makes the selection and sequence columns read-only, turns off
    /// cell activation in all three grids, disables the select-all boxes, hides their hdn controls
    /// and greys out the template dropdown.
    /// </summary>
    private void DisableControlsForViewModeLoading()
    {
        ACodeGridView.Columns.FromKey("Select").ReadOnly = true;
        SampleGridView.Columns.FromKey("Schedulable").ReadOnly = true;
        SampleGridView.Columns.FromKey("SortingSequence").ReadOnly = true;
        SampleGridView.Behaviors.Activation.Enabled = false;
        SampleChkSelectAll.Enabled = false;
        hdnSampleChkSelectAll.Visible = false;
        ACodeGridView.Behaviors.Activation.Enabled = false;
        ACodeChkSelectAll.Enabled = false;
        hdnACodeChkSelectAll.Visible = false;
        ResultGridView.Columns.FromKey("Select").ReadOnly = true;
        ResultGridView.Behaviors.Activation.Enabled = false;
        ResultChkSelectAll.Enabled = false;
        hdnResultChkSelectAll.Visible = false;
        TemplateNameDropDownList.Enabled = false;
        FileTextboxFilterExtender.Enabled = false;
        TemplateNameTextbox.Enabled = false;
        TemplateNameDropDownList.Attributes.Add("class", "DisabledTextboxForDropdownList_Perc");
    }
    #endregion
   
    #region Validations
    // To check whether any sample types have been selected. Called on Add and Update
    public Boolean SamplesChecked()
    {
        // Returns true when ValidateSample reports a count below 1, and false for any count of 1
        // or more.
        Int32 pSampleCount = ValidateSample();
        Boolean emptyString = false;
        if (pSampleCount < 1)
        {
            emptyString = true;
        }
        return emptyString;
    }

    // To check whether a required sample type has been selected. Called on Add and Update
    public Boolean RequiredSamplesSelected()
    {
        // True only when at least one selected sample row upper-cases to PROPRIETARY,
        // REAGENTWATER, SOIL or URINE; no selection, or no such name among the selection, gives
        // false.
        Boolean result = true;
        int i = 0;
        GridRecordCollection records = (GridRecordCollection)SampleGridView.Behaviors.Selection.SelectedRows;
        if (records.Count > 0)
        {
            foreach (GridRecord record in records)
            {
                if (cCommon.ToUpper((record.Cells.FromKey("Name").Value.ToString())) == "PROPRIETARY")
                {
                    i = i + 1;
                }
                else if (cCommon.ToUpper(record.Cells.FromKey("Name").Value.ToString()) == "REAGENTWATER")
                {
                    i = i + 1;
                }
                else if (cCommon.ToUpper(record.Cells.FromKey("Name").Value.ToString()) == "SOIL")
                {
                    i = i + 1;
                }
                else if (cCommon.ToUpper(record.Cells.FromKey("Name").Value.ToString()) == "URINE")
                {
                    i = i + 1;
                }
            }
        }
        else
        {
            result = false;
        }
        if (i == 0)
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Does its work only once ViewState["ValidateStatus"] is non-null; otherwise it returns true
    /// straight away.
    /// </summary>
    private Boolean ValidateDuplicateSampleTypes()
    {
        Boolean emptyString = true;
        IList lstPASS = new ArrayList();
        GridRecord rDuplicates = null;
        GridRecordCollection records = (GridRecordCollection)SampleGridView.Behaviors.Selection.SelectedRows;
        DataTable dataTable = new DataTable();
        if (ViewState["ValidateStatus"] != null)
        {
            // Rebinds the grid from the table GetSampleTable stored, while the names checked below
            // come from the selection collection read before this rebind.
            dataTable = (DataTable)ViewState["SampleTable"];
            SampleGridView.DataSource = dataTable;
            SampleGridView.DataBind();

            var ids = from GridRecord row in records select row.Cells.FromKey("Name").Value.ToString();
            foreach (var row in ids)
            {
                // A name already in lstPASS makes the result false; otherwise the first grid row
                // with that name becomes the active cell and the loop stops, and only names
                // matching no grid row are added to lstPASS.
                if (lstPASS.Contains(row.ToString()))
                {
                    emptyString = false;
                }
                else
                {
                    SampleGridView.ActiveCell = null;
                    rDuplicates = SampleGridView.Rows.Cast<GridRecord>().Where(sample => Convert.ToString(sample.Cells.FromKey("Name").Value) == row).FirstOrDefault();
                    if (rDuplicates != null)
                    {
                        SampleGridView.ActiveCell = rDuplicates.Cells.FromKey("Name");
                        break;
                    }
                    else
                    {
                        lstPASS.Add(row.ToString());
                    }
                }
            }
        }
        return emptyString;
    }

    /// <summary>
    /// Example: a selected analysis named "X@SOIL" passes only if a sample grid row has Name
    /// exactly "SOIL"; the text after the first '@' is compared case-sensitively, and names without
    /// '@' are not checked.
    /// </summary>
    private Boolean ValidateCalculatedAnalysisTypes()
    {
        Boolean emptyString = true;
        if (ACodeGridView.Rows.Count != 0)
        {
            GridRecordCollection records = (GridRecordCollection)ACodeGridView.Behaviors.Selection.SelectedRows;
            if (records.Count > 0)
            {
                var ids = from GridRecord row in records select row.Cells.FromKey("Name").Value.ToString();

                foreach (var row in ids)
                {
                    if (row.Contains("@"))
                    {
                        // Equals(..., null) is true when no sample row matches, which sets the
                        // result to false; checking continues through the remaining names.
                        if (Equals(SampleGridView.Rows.Cast<GridRecord>().Where(sample => Convert.ToString(sample.Cells.FromKey("Name").Value) == row.Substring(row.IndexOf("@") + 1)).FirstOrDefault(), null))
                        {
                            emptyString = false;
                        }
                    }
                }
            }
        }
        return emptyString;
    }
    #endregion
   #endregion

}
