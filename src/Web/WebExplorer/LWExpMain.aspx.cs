/*
 * Runs a sample browser page: a tree of sample groups and status queues on one side and a grid of
 * matching samples on the other, limited to a date range. Each request, Page_Load reads the login
 * object from session, builds an LWWebExplorerService for that user and sets the date range.
 * SetLastAccessNode then restores the user's saved tree group from the database, rebuilds the tree
 * and loads the grid. The selected samples are kept in Session["dtSamples"], and BindGrid turns
 * that table into grid columns on every postback. The refresh and report buttons reuse this data,
 * and report and history popups get their inputs through session keys.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;
using Localize = LWPlatform.Localize;

using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.NavigationControls;

using LWBusinessLayer;
using LWSIMCServer;
using ElroVel;
using ExplorerBusiness;

using System.Xml.Linq;
using System.Globalization;


public partial class LWExpMain : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region Variable Declaration

    #region LocalVariables
    //For resizing the layout based on screen size
    internal String height;
    string strImageUrl = String.Empty;
    bool IsSelectAll = true;

    /// <summary>
    /// Passed by ref to ExplorerTreeNodes_Web, which fills it with the item count while building
    /// the tree.
    /// </summary>
    int noOfItemsFound = 0;//To count total no of items in result grid
    /// <summary>
    /// Field name for the restored sample group, obtained by passing strSelectedNode to
    /// GetColumnName. It is recomputed before each use in LoadData, the tree selection handler and
    /// SetLastAccessNode.
    /// </summary>
    string strSelectedFldName;//To get the selected tree fieldname
    /// <summary>
    /// Set only by RefreshButton_Click: "yes" when a tree node was selected and "" when not. The
    /// refresh branch of MasterTreeView_SelectedNodeChanged reads it to choose between the field
    /// name and no filter.
    /// </summary>
    string strNoChild;
    /// <summary>
    /// True only during the request whose refresh click handler ran, because each request gets a
    /// new page instance. It sends MasterTreeView_SelectedNodeChanged down its refresh branch.
    /// </summary>
    bool boolRefreshClick = false;
    /// <summary>
    /// Text the refresh branch maps to a status code: the selected node's text, or the group's
    /// column name when nothing was selected.
    /// </summary>
    string strSelectedTreeNode;
    /// <summary>
    /// Column name mapped to a pixel width as text. It is loaded from and saved back to
    /// Session["COLUMNWIDTHS"] in BindGrid, so widths persist between requests.
    /// </summary>
    SortedList<string, string> lstColumnWidth = new SortedList<string, string>();
    /// <summary>
    /// Database handle that Page_Load, LoadReport, SetLastAccessNode and LogErrorToDB each replace
    /// with a new one from the session's authentication object.
    /// </summary>
    Database theConn = null;
    WebAuthentication theWebAuthentication;
    string strSQL;
    string strSelSampNo = null;
    SIMC theSIMC;
    /// <summary>
    /// Copied from the session's WebAuthentication in Page_Load. DBType selects the SQL dialect
    /// passed to GetCommandString in the SYSMGR queries.
    /// </summary>
    string DBName, DBType, strUserInitial, strPassword, strDataFolderPath;
    int intUserNo = 0;
    Sample theCurrentSample;
    /// <summary>
    /// PopulateAnalysisDataTable reads the analysis from this field, not from a parameter, so the
    /// field must be assigned before that method runs.
    /// </summary>
    AssignedAnalysis theAssignedAnl1;
    String strAnalysisComment = null;
    GridRecord ResultGridCurrentSelectedRow;
    /// <summary>
    /// Filled by ShowReportForSelSample from the comma-separated sample list in the hidden field.
    /// </summary>
    List<string> lstSampleNo = new List<string>();
    /// <summary>
    /// Built again on every request in Page_Load. Its date range and flags last only for that
    /// request.
    /// </summary>
    ExplorerBusiness.LWWebExplorerService theLWWebExbService = null;
    /// <summary>
    /// True only while a tree selection (not a refresh) is rebinding the grid. During that time
    /// BindGrid records default widths for the columns it adds.
    /// </summary>
    bool IsNewNode = false; //Sample tree
    /// <summary>
    /// SampleGroup value read from the saved last-access XML. Every GetColumnName call on this page
    /// uses it as the key.
    /// </summary>
    string strSelectedNode;//Sample tree
    #endregion
    #region ConfigurationFileSettings
    /// <summary>
    /// Returns the LogonInfo stored in session, or null when there is none. Any other type stored
    /// under that key makes the cast throw.
    /// </summary>
    public LogonInfo LogonInfoObject
    {
        get
        {
            if (Session["LogonInfo"] != null)
            {
                LogonInfo loginfoObject = (LogonInfo)Session["LogonInfo"];
                return loginfoObject;
            }
            return null; 
        }
    }
    #endregion

    #endregion

    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // An expired or missing login sends the user to the login page, and nothing below
            // runs.
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                // These session keys are rewritten on every request and the report document is
                // cleared, so nothing from an earlier page carries over.
                Session["PageName"] = "Browse Data"; 
                Session["MainMenu"] = "Explorer";
                Session["ReportDocument"] = null;

                ConfigurationSettings mgr = ConfigurationSettings.getInstance ();


                //Access Privileages
                string PageName = "/WebExplorer/LWExpMain.aspx".ToUpperInvariant();
                // Privileges are looked up by the upper-cased page path. A user without rights to
                // it is sent to the home page.
                if (!mgr.CheckPrivileges(PageName))
                {
                    Response.Redirect("~/LWPages/Home.aspx");
                }


                // Registered on every request under the key "aaaa", so the size script is emitted
                // once per response.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "SetSize(); ", true);
                ShowHelp();

                // The session must hold the authentication object. Every value below is copied
                // from it, and a missing object throws here, which the outer catch logs.
                theWebAuthentication = (WebAuthentication)Session["authenticateObject"];
                theConn = theWebAuthentication.CreateDatabase();
                DBName = theWebAuthentication.DatabaseName.ToString();
                DBType = theWebAuthentication.DatabaseType.ToString();
                strUserInitial = theWebAuthentication.UserInitials.ToString();
                strPassword = theWebAuthentication.Password.ToString();
                strDataFolderPath = theWebAuthentication.DataPath;
                intUserNo = theWebAuthentication.UserID;
                theLWWebExbService = new ExplorerBusiness.LWWebExplorerService(theWebAuthentication.UserID, theWebAuthentication.UserInitials,
                    theWebAuthentication.DatabaseName, theWebAuthentication.DatabaseType, theWebAuthentication.HSec, theWebAuthentication.ConnectionString);

                theLWWebExbService.IsUse62Platform = true;

                // The first load sets up controls, defaults and privileges. Postbacks instead read
                // the date range back from the text boxes.
                if (!IsPostBack)
                {
                    // Both calendar pickers use the short date pattern of the culture set in
                    // InitializeCulture, so their text matches what DateTime.Parse with
                    // CurrentCulture reads back.
                    calendarButtonExtender.Format = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
                    CalendarExtender1.Format = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

                    // Stored so that other code can know whether dates include the time. BindGrid
                    // asks the service again directly.
                    Session["IsDisplayFullDate"] = theLWWebExbService.IsDisplayFullDate();

                    //mouse over event for refresh button
                    RefreshButton1.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Refresh_Reg.gif";
                    // Hover swaps the refresh image between files in the folder for the selected
                    // language, for example ../images/EN/Btn_Refresh_Hov.gif when SelLanguage is
                    // "en".
                    RefreshButton1.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Refresh_Hov.gif';");
                    RefreshButton1.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Refresh_Reg.gif';");
                    
                    //Set I18N strings
                    LoadI18NStrings(); 


                    // These defaults must be in the boxes before SetLastAccessNode runs below,
                    // because it parses both boxes with DateTime.Parse.
                    FromDateTextBox.Text = theLWWebExbService.StartDate.ToShortDateString();
                    ToDateTextBox.Text = theLWWebExbService.EndDate.ToShortDateString();

                    // An empty HiddenField2 clears any sample table left in session, so the first
                    // bind starts empty.
                    if (HiddenField2.Value == "")
                    { 
                        Session["dtSamples"] = null; 
                    }

                    Session["SampleNo"] = null;
                    ViewState["DsResult"] = null; 

                    CommonFunctions theCommonFunctions = new CommonFunctions(theConn);


                    // The internal privilege is cached in ViewState so that later postbacks decide
                    // whether to add the second tree root without querying again.
                    if (theCommonFunctions.IsPrivilegeAvailable(intUserNo, "LWEXP_INTERNAL"))
                    {
                        ViewState["LWEXP_INTERNAL_PRIV"] = true;
                    }
                    else
                    {
                        ViewState["LWEXP_INTERNAL_PRIV"] = false;
                    }
                }
                else
                {
                    // Text the user typed that the current culture cannot parse throws
                    // FormatException, which the outer catch logs. The grid is then not rebuilt
                    // for this request.
                    theLWWebExbService.StartDate = DateTime.Parse(FromDateTextBox.Text, CultureInfo.CurrentCulture);
                    theLWWebExbService.EndDate = DateTime.Parse(ToDateTextBox.Text, CultureInfo.CurrentCulture);
                    // Moves the end date to the last second of its day so the whole day is
                    // included. For example, a To date of 5 March becomes 5 March 23:59:59.
                    DateTime tmpEndDate = new DateTime(theLWWebExbService.EndDate.Year, theLWWebExbService.EndDate.Month, theLWWebExbService.EndDate.Day, 23, 59, 59);
                    theLWWebExbService.EndDate = DateTime.Parse(tmpEndDate.ToString(), CultureInfo.CurrentCulture);
                }

                // Runs on every request, before any click handler, and rebuilds the tree and grid
                // from the saved group.
                SetLastAccessNode();

                // An empty result means no web report path is configured. BindGrid and
                // SampleGridView_InitializeRow then hide "iReports" instead of "REPORT".
                strWebReportPath = getWebReportPath();

                // The report list and visibility settings are set only once, since the controls
                // keep them across postbacks.
                if (!IsPostBack)
                {
                    LoadReport();
                    SetVisibilitySettings();
                }

                // On postback the grid is rebuilt from Session["dtSamples"], so its dynamic
                // columns exist before any event handler uses them.
                if (this.Page.IsPostBack)
                {
                    BindGrid();
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure in the load sequence is logged and the page renders with whatever was
            // already set.
            LogErrorToDB(ex);
        }
    }

    #endregion
   

    #region Events

    private void SampleGridView_CellSelectionChanged(object sender, SelectedCellEventArgs e)
    {
    }

    #endregion

    #region Methods
    /// <summary>
    /// This method is used to set the setting for visibility sample tree and web explorer Results
    /// </summary>
    private void SetVisibilitySettings()
    {
        // When any of the three hide options is on, the master page shows its contact-us literal.
        ConfigurationSettings mgr = ConfigurationSettings.getInstance();
        if (mgr.HideMenu || mgr.HideReportCreation || mgr.HideResult)
        {
            ((MasterPage_MasterPage)Page.Master).LitContactUsVisibility = true;
        }
        // Hiding report creation removes both the report button and the dropdown that names the
        // report.
        if (mgr.HideReportCreation)
        {
            btnReport.Visible = false;
            SelectReportDropDown.Visible = false;
        }

        // Both branches use the key "bbbb", so exactly one of the two layout scripts is emitted.
        // The hide-menu script also collapses the sidebar.
        if (mgr.HideMenu)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "bbbb", "SetSize();SetBlock();togglesidebar('false');HideSwitchbar();", true);
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "bbbb", "SetSize();", true);
        }

    }
    /// <summary>
    /// This method is used to validate server validation of Date entries
    /// </summary>
    /// <param name="source"></param>
    /// <param name="args"></param>
    public void ServerValidation(object source, ServerValidateEventArgs args)
    {
        try
        {
            // The range is valid when From is earlier than or equal to To. For example, 1 March to
            // 1 March passes, and 2 March to 1 March shows the alert and fails.
            if ((DateTime.Compare(DateTime.Parse(FromDateTextBox.Text, CultureInfo.CurrentCulture), DateTime.Parse(ToDateTextBox.Text, CultureInfo.CurrentCulture)) == -1)
                || (DateTime.Compare(DateTime.Parse(FromDateTextBox.Text, CultureInfo.CurrentCulture), DateTime.Parse(ToDateTextBox.Text, CultureInfo.CurrentCulture)) == 0))
            {
                args.IsValid = true;
            }
            else
            {
                // The alert text comes from I18N string 11881, with the English text as fallback.
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(11881, "From Date can not be greater than To Date") + "')", true);
                args.IsValid = false;
            }

            if (!((DateTime.Compare(DateTime.Parse(ToDateTextBox.Text, CultureInfo.CurrentCulture), DateTime.Now) == -1)
                || (DateTime.Compare(DateTime.Parse(FromDateTextBox.Text, CultureInfo.CurrentCulture), DateTime.Now) == 0)))
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(11882, "To Date can not be greater than Current Date") + "')", true);
                args.IsValid = false;
            }
        }
        catch (Exception ex)
        {           
           // An unparsable date throws before IsValid is set. The exception is logged to file and
           // IsValid keeps the value it had when the handler was called.
           LWPlatform.LWErrorHandler.LogErrorToDB(ex,Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.USER), Convert.ToString(LWPlatform.Error.LOG_TYPE.FILE));
        }
    }
    /// <summary>
    /// This method is used to set the data to the Tree View.
    /// </summary>
    protected void LoadData()
    {
        try
        {
            // The tree and grid are cleared first, so a failure later in this method leaves both
            // empty and not stale.
            MasterTreeView.Nodes.Clear();
            SampleGridView.DataSource = null; 
            SampleGridView.DataBind();

            strSelectedFldName = theLWWebExbService.GetColumnName(strSelectedNode);
            List<TreeNode> TreeNodelist = theLWWebExbService.ExplorerTreeNodes_Web(strSelectedFldName, ref noOfItemsFound);

            // The service always returns the sample tree first. The second entry is shown only to
            // users with the LWEXP_INTERNAL privilege.
            MasterTreeView.Nodes.Add(TreeNodelist[0]);
            if (this.ViewState["LWEXP_INTERNAL_PRIV"] != null && Convert.ToBoolean(this.ViewState["LWEXP_INTERNAL_PRIV"]))
            {
                MasterTreeView.Nodes.Add(TreeNodelist[1]);
            }
            MasterTreeView.ExpandAll();
            // Called directly with null arguments to load the grid for the current selection or
            // refresh target. The handler ignores sender and e.
            MasterTreeView_SelectedNodeChanged(null,null);

            //Localize Section Tree Node Text
            if (MasterTreeView.Nodes.Count > 1)
            {
                Localize theLocalize = new Localize();
                int languageId = Convert.ToInt32(Session["SelLanguageId"]);
                // The second root is shown under the localized label for string 11730, whatever
                // text the service gave it.
                MasterTreeView.Nodes[1].Text = theLocalize.GetLocalText(languageId, 11730, "Status"); 
            }
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex); 
        }
    }
    /// <summary>
    /// This method is used to populate  result grid 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void MasterTreeView_SelectedNodeChanged(object sender, EventArgs e)
    {
        try
        {
            // Clears the previous sample list, grid rows and grouped columns before the new query,
            // so an early return leaves an empty grid.
            Session["SAMPLENOLIST"] = null;
            SampleGridView.DataSource = null;
            SampleGridView.DataBind();
            hdnGroupedColumns.Value = "";
            string selNode = "";           
            strSelectedFldName = theLWWebExbService.GetColumnName(strSelectedNode);

            System.Data.DataTable dtsample = new System.Data.DataTable();//DataSet to store sample details
            // A refresh maps the remembered node text to a one-letter status code. For example,
            // "Validation Queue" gives "C" and "Inactive" gives "B".
            if (boolRefreshClick)
            {
                switch (strSelectedTreeNode)
                {
                    case "Pending":
                        selNode = "I";
                        break;
                    case "Validation Queue":
                        selNode = "C";
                        break;
                    case "Report Queue":
                        selNode = "V";
                        break;
                    case "Invoice Queue":
                        selNode = "R";
                        break;
                    case "Inactive":
                        selNode = "B";
                        break;
                    default:
                        // Any other text filters by the group's field name only when a node was
                        // selected at refresh time (strNoChild "yes"). Otherwise an empty filter
                        // is sent.
                        if (strNoChild != "")
                        {
                            selNode = strSelectedFldName;
                        }
                        else
                        {
                            selNode = "";
                        }
                        break;
                }
             
                dtsample = theLWWebExbService.GetSampleDataTable("", selNode, strSelectedTreeNode);
            }
            else
            {
                // A normal selection with nothing selected returns early, leaving the grid cleared
                // above.
                if (MasterTreeView.SelectedNode == null)
                    return;
                IsNewNode = true;
                // The "Samples" root sends no filter. Its direct children filter by the group
                // field. Status nodes map to the same letters as the refresh branch, and an
                // unknown value leaves "".
                if (MasterTreeView.SelectedNode.Value.ToString() == "Samples")
                {
                    selNode = "";
                }
                else if (MasterTreeView.SelectedNode.Depth == 1 && MasterTreeView.SelectedNode.Parent.Value.ToString() == "Samples")
                {
                    selNode = strSelectedFldName;
                }
                else
                {
                    switch (MasterTreeView.SelectedNode.Value.ToString())
                    {
                        case "Pending":
                            selNode = "I";
                            break;
                        case "Validation Queue":
                            selNode = "C";
                            break;
                        case "Report Queue":
                            selNode = "V";
                            break;
                        case "Invoice Queue":
                            selNode = "R";
                            break;
                        case "Inactive":
                            selNode = "B";
                            break;
                    }
                }

                // The node's display text is passed as the third argument, while the refresh
                // branch passes the remembered text.
                dtsample = theLWWebExbService.GetSampleDataTable("", selNode, MasterTreeView.SelectedNode.Text);
            }

            DataSet dsSample = new DataSet();//DataSet to store sample details

            if (dtsample != null)
            {
                // More than 500 rows stops here without binding; the grid keeps the empty binding
                // done at the top of this method, and Session["dtSamples"] is cleared so the
                // previous result is not rebound.
                if (dtsample.Rows.Count > 500)//check for result count.............
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Information", "alert('Your search returned > 500 samples. Limiting your search to less samples will allow the page to load faster.')", true);
                    Session["dtSamples"] = null;
                    return;
                }

                // Cleared before it is stored, so an empty result leaves the key null and BindGrid
                // hides the grid.
                Session["dtSamples"] = null;
                if (dtsample.Rows.Count > 0)
                {
                    dsSample.Tables.Add(dtsample.Copy());
                    Session["dtSamples"] = dtsample;
                }
            }


            // Any previously held result set and selected sample number are dropped, because they
            // belonged to the old sample list.
            ViewState["DsResult"] = null;
            HiddenSampNo.Value = null;

            BindGrid();

            // Headers are replaced with their I18N strings, looked up by field key. The four icon
            // columns, whose keys are SELECT, COMMENTS, SPECINFO and OBJECTS, keep their markup
            // headers.
            foreach (GridField  gf in SampleGridView.Columns)
            {
                if (gf.Header.FieldKey.ToUpper() != "SELECT" && gf.Header.FieldKey.ToUpper() != "COMMENTS"
                   && gf.Header.FieldKey.ToUpper() != "SPECINFO" && gf.Header.FieldKey.ToUpper() != "OBJECTS")
                {
                    gf.Header.Text = UICommonFunctions.GetI18NString(gf.Header.FieldKey); 

                }
            }
            IsNewNode = false;

        }
        catch(Exception ex)
        {
            LogErrorToDB(ex); 
        }
    }
 
    /// <summary>
    /// This method is used to bind the data to result grid
    /// </summary>
    private void BindGrid()
    {
        try
        {
            DataSet ds = new DataSet();
            // Widths saved by an earlier request are loaded so that new entries are added to them
            // and not to an empty list.
            if (Session["COLUMNWIDTHS"] != null)
            {
                lstColumnWidth = (SortedList<string, string>)Session["COLUMNWIDTHS"];//To save the column width in Last Access
            }

            if (Session["dtSamples"] != null && ((DataTable)Session["dtSamples"]).Rows.Count > 0)
            {
                // A copy is bound so that setting the table name and primary key does not change
                // the table kept in session.
                ds.Tables.Add(((DataTable)Session["dtSamples"]).Copy());
                ds.Tables[0].TableName = "Sample Data";

                DataColumn[] dcPrimaryKeys = new DataColumn[1];//For setting primary key
                // "Sample No" is the row key for both the DataSet and the grid's DataKeyFields
                // below.
                dcPrimaryKeys[0] = ds.Tables[0].Columns["Sample No"];
                ds.Tables[0].PrimaryKey = dcPrimaryKeys;
                SampleGridView.Visible = true;
                foreach (DataColumn column in ds.Tables[0].Columns)
                {
                    BoundDataField bound = new BoundDataField();
                    bound.DataType = column.DataType.ToString();
                    bound.Key = column.ColumnName;
                    bound.DataFieldName = column.ColumnName;
                    bound.Header.Text = column.ColumnName;
                    // The default width is ten pixels per header character. For example, "Sample
                    // No" has 9 characters and gets 90 px.
                    bound.Width = new Unit((column.ColumnName.Length * 10), UnitType.Pixel);
                    // Date columns get a fixed width instead: 180 px with "{0:g}" (date and short
                    // time) when full dates are on, else 90 px with "{0:d}".
                    if (column.DataType == typeof(System.DateTime))
                    {
                        if (theLWWebExbService.IsDisplayFullDate())
                        {
                            bound.DataFormatString = "{0:g}";
                            bound.Width = new Unit(180, UnitType.Pixel);
                            
                        }
                        else
                        {
                            bound.DataFormatString = "{0:d}";
                            bound.Width = new Unit(90,UnitType.Pixel);
                        }
                    }

                    // Columns are matched by key, so columns that persist across postbacks are not
                    // added twice and only new columns are appended.
                    bool isExists = false;
                    for (int i = 0; i < SampleGridView.Columns.Count; i++)
                    {
                        if (SampleGridView.Columns[i].Key == bound.Key)
                        {
                            isExists = true;
                            break;
                        }
                    }
                    if (!isExists)
                    {
                        SampleGridView.Columns.Add(bound);

                        //To capture the column width for New Node
                        if (IsNewNode)
                        {
                            int columnWidth = 0;
                            string columnName = string.Empty;
                            columnWidth = column.ColumnName.Length;
                            columnName = column.ColumnName;
                            if (lstColumnWidth.ContainsKey(columnName))
                            {
                                lstColumnWidth[columnName] = (columnWidth * 10).ToString();
                            }
                            else
                            {
                                lstColumnWidth.Add(columnName, (columnWidth * 10).ToString());
                            }
                        }
                    }
                }

                // Rows are cleared before binding so that rows from the previous data source are
                // not kept.
                SampleGridView.Rows.Clear();

                SampleGridView.DataKeyFields = "Sample No";
                SampleGridView.DataSource = ds;
                // Column index 3 is the report icon column, which SampleGridView_InitializeRow
                // also reads as item 3. It is hidden unless SUSERFLDS.REPORT is among the
                // displayed columns.
                if (!theLWWebExbService.DisplayColumns.Contains("SUSERFLDS.REPORT"))
                {
                    SampleGridView.Columns[3].Hidden = true;
                }
                SampleGridView.DataBind();
                // These three helper columns hold the values that decide whether each row shows
                // its comment, spec-info and object icons. They stay bound but hidden.
                SampleGridView.Columns["ActComments"].Hidden = true;
                SampleGridView.Columns["ActSpecInfo"].Hidden = true;
                SampleGridView.Columns["ActObjectInfo"].Hidden = true;
                try
                {
                    // With a web report path, the "REPORT" column is hidden. Without one,
                    // "iReports" is hidden. Errors from either column missing are ignored.
                    if (strWebReportPath != string.Empty)
                    {
                        SampleGridView.Columns["REPORT"].Hidden = true;
                    }
                    else
                    {
                        SampleGridView.Columns["iReports"].Hidden = true;
                    }
                }
                catch (Exception)
                { }
            }
            else
            {
                // With no sample rows the grid is hidden and not bound empty.
                SampleGridView.Visible = false;
            }

           // Written back on every bind, so widths recorded for new columns carry over to the next
           // request.
           Session["COLUMNWIDTHS"] = lstColumnWidth; //To save the column width in Last Access
                                                      
        }
        catch (Exception)
        {
            // The grid is hidden before rethrowing, so a failed bind never shows partial columns.
            // The caller's catch logs the error.
            SampleGridView.Visible = false;
            throw;
        }

    }
    /// <summary>
    /// populates the Analysis Data to specific Row
    /// </summary>
    /// <param name="dtResult"></param>
    /// <param name="dcComments"></param>
    /// <param name="dcSpecInfo"></param>
    /// <param name="dcObjects"></param>
    /// <param name="dcAnlCode"></param>
    /// <param name="dcAnalyte"></param>
    /// <param name="dcResult"></param>
    /// <param name="dcUnit"></param>
    /// <param name="dcVioType"></param>
    /// <param name="dcVioValue"></param>
    private void PopulateAnalysisDataTable(DataTable dtResult, DataColumn dcComments, DataColumn dcSpecInfo, DataColumn dcObjects, DataColumn dcAnlCode,
                                            DataColumn dcAnalyte, DataColumn dcResult, DataColumn dcUnit, DataColumn dcVioType, DataColumn dcVioValue, Sample theSample)
    {
        // Adds one row per analyte of theAssignedAnl1. Analysis-level values such as comment,
        // flags and code repeat on each of those rows.
        for (int i = 0; i < theAssignedAnl1.Analytes.Count; i++)
        {
            // A non-reportable analysis adds no rows unless the service's non-reportable option is
            // on.
            if (theLWWebExbService.IsNonReportableAnalysis() || !theAssignedAnl1.IsNonReportable)
            {
                DataRow theDataRow = dtResult.NewRow();//create new row

                #region Analysis Data
                if (theAssignedAnl1.TheComments.Count > 0)
                {
                    // Only the first comment is shown. It is also written to session, so the last
                    // analysis processed decides Session["AnalysisComment"].
                    theDataRow[dcComments] = theAssignedAnl1.TheComments[0].TheComment;
                    //To maintain the analysis comment in session
                    Session["AnalysisComment"] = theAssignedAnl1.TheComments[0].TheComment;
                }
                else
                    theDataRow[dcComments] = "";

                if (theAssignedAnl1.AnlSIForms.Count > 0)
                {
                    // "0" marks that spec-info forms exist. ResultGridView_InitializeRow shows the
                    // icon only when the value is "0", and an empty value means none.
                    theDataRow[dcSpecInfo] = "0";
                }
                else
                    theDataRow[dcSpecInfo] = "";

                if (theAssignedAnl1.DocObjects.Count > 0)
                {
                    theDataRow[dcObjects] = "0";
                }
                else
                    theDataRow[dcObjects] = "";

                theDataRow[dcAnlCode] = theAssignedAnl1.AnalysisCode;
                theDataRow[dcAnalyte] = theAssignedAnl1.Analytes[i].AnalyteName;

                if (!IsPrivsLWExpShowRaw())
                {
                    if (theSample.SStatus == "I" || theSample.SStatus == "C")
                    {
                        if (theAssignedAnl1.Status == 0)
                        {
                            theDataRow[dcResult] = "PENDING";
                        }
                        else if (string.IsNullOrEmpty(theAssignedAnl1.Validator))
                        {
                            theDataRow[dcResult] = "AWAITING VALIDATION";
                        }
                        else
                        {
                            // The first result is used, so each analyte here must have at least
                            // one result.
                            theDataRow[dcResult] = theAssignedAnl1.Analytes[i].Results[0].Result;
                        }
                    }
                    else
                    {
                        // Analysis codes starting with "!" show "--Done--" instead of a value,
                        // both for other statuses and for users with the raw privilege.
                        if (!theAssignedAnl1.AnalysisCode.StartsWith("!"))
                        {
                            theDataRow[dcResult] = theAssignedAnl1.Analytes[i].Results[0].Result;
                        }
                        else
                        {
                            theDataRow[dcResult] = "--Done--";
                        }
                    }
                }
                else
                {
                    if (!theAssignedAnl1.AnalysisCode.StartsWith("!"))
                    {
                        theDataRow[dcResult] = theAssignedAnl1.Analytes[i].Results[0].Result;
                    }
                    else
                    {
                        theDataRow[dcResult] = "--Done--";
                    }
                }
                theDataRow[dcUnit] = theAssignedAnl1.Analytes[i].AnlUnit;
               
                // VIOLType values 1 to 5 become the text that ResultGridView_InitializeRow maps
                // back to numbers. Any other value leaves the column unset.
                switch (theAssignedAnl1.Analytes[i].Results[0].VIOLType)
                {
                    case 1:
                        theDataRow[dcVioType] = "Lower Spec";
                        break;
                    case 2:
                        theDataRow[dcVioType] = "Lower Warn";
                        break;
                    case 3:
                        theDataRow[dcVioType] = "Target";
                        break;
                    case 4:
                        theDataRow[dcVioType] = "Upper Warn";
                        break;
                    case 5:
                        theDataRow[dcVioType] = "Upper Spec";
                        break;
                }
                theDataRow[dcVioValue] = theAssignedAnl1.Analytes[i].Results[0].VIOLValue;
                dtResult.Rows.Add(theDataRow);
                #endregion
            }
        }
    }

    #region History

    /// <summary>
    /// Displays history
    /// </summary>
    /// <returns></returns>
    private bool DisplayHistory()
    {
        // Returns true only when the history popup is opened and the sample count is within the
        // accepted range. Every other path returns false.
        bool proceedOn = false;
        string connStr, format, strScript;
        int rc = -1;
        int retVal = -1;
        string sampleType = string.Empty;

        DataTable dtSampleInfo = new DataTable();
        DataTable dtLocAnlSpec = new DataTable();
        string[] Properties = new string[4];
        // The lower and upper bounds compared with the number of rows in Session["dtSampleInfo"].
        int dataSetCount = 3; //(sample info and analyte and loc analyte spec)
        int maxSampleCount = 100;



        // GraphFunctions is static, so these database settings are shared by all later
        // GraphFunctions calls.
        GraphFunctions.DatabaseName = DBName;
        GraphFunctions.DatabaseType = DBType;

        // The sample number comes from Session["SampleNo"]. Page_Load sets that key to null on the
        // first load.
        connStr = Convert.ToString(Session["SampleNo"]);

        // HiddenField1 holds format, analyte and analyte type joined by "#,#". For example,
        // "A#,#B#,#C" gives format A, analyte B and type C. Fewer than three parts throws
        // IndexOutOfRangeException.
        string[] splitString = HiddenField1.Value.Split(new string[] { "#,#" }, StringSplitOptions.None);
        format = splitString[0];
        string analyte = splitString[1];
        string anltype = splitString[2];

        // A negative return code means the sample header was not found. The else branch then shows
        // the "No History to display." alert.
        rc = GraphFunctions.OGetSampleHeader(connStr, out dtSampleInfo); //To get details of the selected sample
        if (rc >= 0)
        {
            // The location code from the first header row is used to fetch specs and passed to the
            // history popup through Session["Properties"].
            string strLocCode = dtSampleInfo.Rows[0]["LOCCODE"].ToString();
            retVal = GraphFunctions.OGetLocAnalyteSpec(strLocCode, format, analyte, "C", out dtLocAnlSpec);
            Properties[0] = format;
            Properties[1] = analyte;
            Properties[2] = anltype;
            Properties[3] = strLocCode;
            Session["Properties"] = Properties;

            // A positive return means location specs exist. The flag and table in session tell the
            // history page whether to use them.
            if (retVal > 0)
            {
                Session["blnSpecsAvailable"] = true;
                Session["dtSpec"] = dtLocAnlSpec;
            }
            else
            {
                Session["blnSpecsAvailable"] = false;
                Session["dtSpec"] = null;
            }
            string strMsg = GraphFunctions.HistoryDataExist(format, analyte, strLocCode);
            // A non-empty message from HistoryDataExist means no history can be shown. It is shown
            // as an alert and the method returns false.
            if (strMsg.Length != 0)
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Information", "alert('" + strMsg + "')", true);
                return proceedOn;
            }



            DataTable dtSamples = null;
            // The sample count is read from Session["dtSampleInfo"], not from the local header
            // table filled above. When that key is null, no popup opens.
            if (Session["dtSampleInfo"] != null)
            {
                dtSamples = ((DataTable)Session["dtSampleInfo"]);
            }

            if (dtSamples != null)
            {
                if (dtSamples.Rows.Count < dataSetCount || dtSamples.Rows.Count > maxSampleCount)
                {
                    proceedOn = false;
                    strScript = "OpenPopup('LWHistoryDisplay.aspx?'+ (new Date()).getTime(), 770, 930, false, null, false);"; 
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", strScript, true);
                }
                else
                {
                    strScript = "OpenPopup('LWHistoryDisplay.aspx?'+ (new Date()).getTime(), 770, 930, false, null, false);"; 
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", strScript, true);
                    proceedOn = true;
                }
            }
        }
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12386, "No History to display.") + "')", true);
        }




        return proceedOn;
    }
    /// <summary>
    /// Displays narrative result
    /// </summary>
    private void DisplayNarrativeResult()
    {
        try
        {
            // Only the first "#,#" part of HiddenField1 is used here, as the analysis code.
            string connStr = Convert.ToString(Session["SampleNo"]);

            string[] splitString = HiddenField1.Value.Split(new string[] { "#,#" }, StringSplitOptions.None);
            string analyte = splitString[0];

            // Both values are encoded before they go into the quoted script string. The appended
            // timestamp makes each popup URL different.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "MyScript", "OpenPopup('../WebExplorer/LWExpNarrativeResult.aspx?Acode="
                + EncodeQueryValueForScript(analyte) + "&SampNo=" + EncodeQueryValueForScript(connStr) + "&Test= RS' + (new Date()).getTime(), 400, 480, false, null, false);", true);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Encodes a value for use as a query string value inside a single-quoted script string
    /// </summary>
    private static string EncodeQueryValueForScript(string value)
    {
        // URL-encodes first, then escapes for a JavaScript string, and turns null into "". For
        // example, "A B&C" becomes "A+B%26C", which can sit inside a single-quoted script literal.
        return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(value ?? string.Empty));
    }

    #endregion

    #endregion

    #region Grid Control Events

    #region Analysis Grid Events

    protected void SampleGridView_InitializeRow(object sender, RowEventArgs e)
    {
        try
        {
             
            //Hide the helper columns if they exist in the grid
            if (e.Row.Items.FindItemByKey("ActComments").Column != null)
            {
                ((ControlDataField)e.Row.Items.FindItemByKey("ActComments").Column).Hidden = true;
            }
            // The helper columns are hidden again for each row as it is initialized, in addition
            // to the hiding done in BindGrid.
            if (e.Row.Items.FindItemByKey("ActSpecInfo").Column != null)
            {
                ((ControlDataField)e.Row.Items.FindItemByKey("ActSpecInfo").Column).Hidden = true;
            }
            if (e.Row.Items.FindItemByKey("ActObjectInfo").Column != null)
            {
                ((ControlDataField)e.Row.Items.FindItemByKey("ActObjectInfo").Column).Hidden = true;
            }
            // The same web-report rule as in BindGrid. Errors from a missing column are ignored so
            // the icon handling below still runs.
            try
            {
                if (e.Row.Items.FindItemByKey("REPORT").Column != null)
                {
                    if (strWebReportPath != string.Empty)
                    {
                        ((ControlDataField)e.Row.Items.FindItemByKey("REPORT").Column).Hidden = true;
                    }
                    else
                    {
                        ((ControlDataField)e.Row.Items.FindItemByKey("iReports").Column).Hidden = true;
                    }
                }
            }
            catch
            { }

            // Items 0 to 2 are template cells holding the comment, spec-info and object icons. An
            // icon is hidden when its helper value is missing, DBNull or "0".
            Image img = ((Image)((ControlDataItem)e.Row.Items[0]).FindControl("imgComment"));
            if (img != null)
            {

                if (e.Row.Items.FindItemByKey("ActComments") == null ||
                    e.Row.Items.FindItemByKey("ActComments").Value == DBNull.Value || Convert.ToString(((ControlDataItem)e.Row.Items.FindItemByKey("ActComments")).Value) == "0")
                {
                    img.Visible = false;
                }

            }

            Image img1 = ((Image)((ControlDataItem)e.Row.Items[1]).FindControl("imgSpecInfo"));
            if (img1 != null)
            {
                if (e.Row.Items.FindItemByKey("ActSpecInfo") == null ||
                    e.Row.Items.FindItemByKey("ActSpecInfo").Value == DBNull.Value || Convert.ToString(((ControlDataItem)e.Row.Items.FindItemByKey("ActSpecInfo")).Value) == "0")
                {
                    img1.Visible = false;
                }
            }
            Image img2 = ((Image)((ControlDataItem)e.Row.Items[2]).FindControl("imgObjects"));
            if (img2 != null)
            {
                if (e.Row.Items.FindItemByKey("ActObjectInfo") == null ||
                    e.Row.Items.FindItemByKey("ActObjectInfo").Value == DBNull.Value || Convert.ToString(((ControlDataItem)e.Row.Items.FindItemByKey("ActObjectInfo")).Value) == "0")
                {
                    img2.Visible = false;
                }
            }

            // img1 is reused for the report icon in item 3, which is hidden when the REPORT value
            // is DBNull or empty.
            img1 = ((Image)((ControlDataItem)e.Row.Items[3]).FindControl("imgReports"));
            if (img1 != null)
            {
                if (e.Row.Items.FindItemByKey("REPORT") == null ||
                    e.Row.Items.FindItemByKey("REPORT").Value == DBNull.Value ||
                    ((ControlDataItem)e.Row.Items.FindItemByKey("REPORT")).Value.ToString() == "")
                {
                    img1.Visible = false;
                }
            }

        }
        catch (Exception ex)
        {
            // Errors are logged to file per row, so one bad row does not stop the grid from
            // rendering.
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.USER), Convert.ToString(LWPlatform.Error.LOG_TYPE.FILE));
           
        }
    }
    protected void ResultGridView_InitializeRow(object sender, RowEventArgs e)
    {
        try
        {

            // The comment icon is shown only when the row's Comments value is not empty.
            if (!string.IsNullOrEmpty(Convert.ToString(((ControlDataItem)e.Row.Items.FindItemByKey("Comments")).Value)))
            {
                Image img = ((Image)((ControlDataItem)e.Row.Items[0]).FindControl("imgResComment"));
                if (img != null)
                {
                    img.Visible = true;
                }
            }
            else
            {
                Image img = ((Image)((ControlDataItem)e.Row.Items[0]).FindControl("imgResComment"));
                if (img != null)
                {
                    img.Visible = false;
                }

            }

            // The icon is shown only when the value is exactly "0", the presence marker written by
            // PopulateAnalysisDataTable. An empty value hides it.
            if (!string.IsNullOrEmpty(Convert.ToString(((ControlDataItem)e.Row.Items.FindItemByKey("SpecInfo")).Value)) && Convert.ToString(((ControlDataItem)e.Row.Items.FindItemByKey("SpecInfo")).Value) == "0")
            {
                Image img1 = ((Image)((ControlDataItem)e.Row.Items[1]).FindControl("imgResSpecInfo"));
                if (img1 != null)
                {
                    img1.Visible = true;
                }
            }
            else
            {
                Image img1 = ((Image)((ControlDataItem)e.Row.Items[1]).FindControl("imgResSpecInfo"));
                if (img1 != null)
                {
                    img1.Visible = false;
                }
            }

            if (!string.IsNullOrEmpty(Convert.ToString(((ControlDataItem)e.Row.Items.FindItemByKey("Objects")).Value)) && Convert.ToString(((ControlDataItem)e.Row.Items.FindItemByKey("Objects")).Value) == "0")
            {
                Image img2 = ((Image)((ControlDataItem)e.Row.Items[2]).FindControl("imgResObjects"));
                if (img2 != null)
                {
                    img2.Visible = true;
                }
            }
            else
            {
                Image img2 = ((Image)((ControlDataItem)e.Row.Items[2]).FindControl("imgResObjects"));
                if (img2 != null)
                {
                    img2.Visible = false;
                }
            }

            // Item 7 holds the violation text. It is mapped back to 1 to 5 in the same order
            // PopulateAnalysisDataTable uses, and anything else becomes 0.
            string vioLevelText = System.Convert.ToString(((ControlDataItem)e.Row.Items[7]).Value);

            int vioLevelNum = 0;

            switch (vioLevelText)
            {
                case "Lower Spec":
                    vioLevelNum = 1;
                    break;
                case "Lower Warn":
                    vioLevelNum = 2;
                    break;
                case "Target":
                    vioLevelNum = 3;
                    break;
                case "Upper Warn":
                    vioLevelNum = 4;
                    break;
                case "Upper Spec":
                    vioLevelNum = 5;
                    break;
                default:
                    vioLevelNum = 0;
                    break;
            }


            // The row's spec severity is looked up from its violation level number.
            ValidateSampleSpecs theValidateSampleSpecs = new ValidateSampleSpecs(theConn);

            Spec theTestSpec = theValidateSampleSpecs.GetSpecNameAndSeverity(vioLevelNum);



            // Severity "H" colors the row red and "M" yellow. "L" and any other value color it
            // purple.
            switch (theTestSpec.Severity.ToUpper())
            {
                case "L":
                    e.Row.CssClass = "Grid_BackColor_Purple";
                    break;
                case "H":
                    e.Row.CssClass = "Grid_BackColor_Red";
                    break;
                case "M":
                    e.Row.CssClass = "Grid_BackColor_Yellow";
                    break;
                default:
                    e.Row.CssClass = "Grid_BackColor_Purple";
                    break;

            }
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.USER), Convert.ToString(LWPlatform.Error.LOG_TYPE.FILE));
        }
    }
    #endregion
     
    #endregion
     
    #region LoadReport
    /// <summary>
    /// This method is used to load the report names to the Dropdown list
    /// </summary>
    private void LoadReport()
    {
        string strSQLString = string.Empty;
        // Takes the login object straight from HttpContext, so it does not depend on Page_Load
        // having set the page fields.
        WebAuthentication pTheWebAuthentication = (WebAuthentication)HttpContext.Current.Session["authenticateObject"];

        try
        {
            DataSet dsReport = new DataSet();

            theConn = pTheWebAuthentication.CreateDatabase();

            // Lists the file specs of active Crystal objects whose file object type is
            // WEBEXPREPORTTEMPLATE, one dropdown entry per row.
            strSQLString = "SELECT OBJECTFILESPEC FROM FILEOBJMGMT WHERE OBJECTTYPE='CRYSTAL' AND CURRENT_STATE='ACTIVE' AND FILEOBJECTTYPE='WEBEXPREPORTTEMPLATE'";
            dsReport = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQLString, pTheWebAuthentication.DatabaseType));

            // The dropdown is replaced only when rows are found. With no rows it keeps the items
            // defined in markup.
            if (dsReport != null && dsReport.Tables[0].Rows.Count > 0)
            {
                SelectReportDropDown.Items.Clear();
                foreach (DataRow row in dsReport.Tables[0].Rows)
                {
                    SelectReportDropDown.Items.Add(row[0].ToString());
                }
                
            }

        }
        catch (Exception ex)
        {

            // The SQL text is attached under "LASTSQL" unless the key already holds a value, so an
            // earlier SQL is not overwritten. The exception is then rethrown.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQLString, pTheWebAuthentication.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQLString, pTheWebAuthentication.DatabaseType);
            }

            throw ex;
        }

    }
    #endregion

    #region Show Report
    /// <summary>
    /// This method is used to show thr selected report for all selected the rows
    /// </summary>
    private bool ShowReportForSelSample(string rptName)
    {
        bool  DisplayContainerOn = false;
        // HiddenSampleList holds the checked sample numbers separated by commas, for example
        // "S1,S2". Split always returns at least one element, so an empty value gives a list with
        // one empty string.
        string SelSampNo = HiddenSampleList.Value; 

        #region selectedSampleNo
        lstSampleNo = SelSampNo.Split(',').ToList();
        #endregion

        if (lstSampleNo.Count > 0)
        {
            string[] strSelSampNo = lstSampleNo.ToArray();
            // The report viewer reads the sample numbers and report type from these session keys,
            // not from the URL.
            Session["SelSampNo"] = strSelSampNo;//For ReportName
            Session["ReportType"] = "Explorer";
            // Only the report name goes in the query string, encoded for the script, and a
            // timestamp makes the URL unique.
            string strScript = "OpenPopup('../Reports/RptViewer.aspx?ReportName=" + EncodeQueryValueForScript(rptName) + "&Test= RS' + (new Date()).getTime(), 690, 900, false, null, false, true);";
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", strScript, true);

            DisplayContainerOn = true;
        }

        return DisplayContainerOn;
    }
    #endregion

    #region getWebReportPath
    /// <summary>
    /// This method is used to get the Web Report path
    /// </summary>
    /// <returns>String</returns>
    internal string getWebReportPath()
    {
        String strWebReportPath = string.Empty;
        bool blnReportViewer = false;
        string strSQLString = string.Empty;

        try
        {
            // Reads the WEB_REPORT_PATH option. The same string is both tested with
            // ConvertStringToBool and returned as the path when that test is true.
            strSQLString = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='WEB_REPORT_PATH'";

            object objResult =
                theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQLString, DBType));

            // A missing row gives false, so the method returns an empty string.
            blnReportViewer = (objResult != null) ? CommonFunctions.ConvertStringToBool(Convert.ToString(objResult)) : false;

            if (blnReportViewer)
            {
                strWebReportPath = Convert.ToString(objResult);
            }
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQLString, DBType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQLString, DBType);
            }
            throw ex;
        }
        // Backslashes are doubled so the path can be written into a JavaScript string. For
        // example, C:\R becomes C:\\R.
        if (strWebReportPath != string.Empty && strWebReportPath.Contains("\\"))
        {
            strWebReportPath = strWebReportPath.Replace("\\", "\\\\");
        }

        return strWebReportPath;

    }
    #endregion
    #region  IsDisplayContainerTest
    /// <summary>
    /// This method is used to get the sysmanager option for result grid to disply container test
    /// </summary>
    /// <returns></returns>
    private bool IsDisplayContainerTest()
    {
        bool sysMgrValue = false;
        string strSQLstring = string.Empty;
        try
        {
            // Reads the integer SYSMGRBVAL for @CODE_IN_RESULTS and converts it to a bool. A
            // missing row gives false.
            strSQLstring = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT='@CODE_IN_RESULTS'";
            object objResult = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQLstring, DBType));

            sysMgrValue = (objResult != null) ? CommonFunctions.ConvertIntToBool(Convert.ToInt32(objResult)) : false;
        }
        catch (Exception ex)
        {
            // Attaches the SQL text under "LASTSQL" the same way as the other query helpers, then
            // rethrows.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQLstring, DBType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQLstring, DBType);
            }
            throw ex;
        }
        return sysMgrValue;

    }
    #endregion

    #region SetLastAccessNode
    /// <summary>
    /// This FUNCTION will set the last accessed node after  Navigating Different pages and clicking the Browser back button.
    /// </summary>
    private void SetLastAccessNode()
    {
        // Opens its own connection from session, so it works even though it runs before the later
        // page steps.
        WebAuthentication pTheWebAuthentication = (WebAuthentication)Session["authenticateObject"];
        theConn = pTheWebAuthentication.CreateDatabase();
        try
        {
            //fetching the XML data from the URESOURCE TABLE.   

            strSQL = "";
            // Fetches the saved XML for this user, from either a WBEXPTMP row or an EXP_WEB row
            // for WEBEXPLORER. ExecuteScalar returns only the first column of the first row.
            strSQL = "SELECT URDATA FROM URESOURCE WHERE ((URTYPE = 'WBEXPTMP') OR" +
                    "(URTYPE = 'EXP_WEB' AND URVALUE = 'WEBEXPLORER')) " +
                    "AND UNUMBER = " + pTheWebAuthentication.UserID;
            object xmlLastAccessResult =
            theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL));
           

            // With no saved row, nothing is rebuilt, and the tree and grid keep whatever state
            // they already have.
            if (xmlLastAccessResult != null)
            {
                // The SampleGroup element gives the group key. A missing element gives "", which
                // GetColumnName then receives.
                XElement LastAccessXEle = XElement.Parse(xmlLastAccessResult.ToString());
                //Fetching the value of SampleGroup node (should be string (numeric) as reported by existing XMLDataSource , LWExplorerGroups.xml)
                string strSampleGroup = LastAccessXEle.Element("SampleGroup") != null ? Convert.ToString(LastAccessXEle.Element("SampleGroup").Value) : "";

                // Stored in a field so that RefreshButton_Click can later look up the same group's
                // column name.
                strSelectedNode = strSampleGroup;
                MasterTreeView.Nodes.Clear();
                SampleGridView.DataSource = null;

                // Dates are parsed with the current culture here, as in Page_Load, matching the
                // culture the date boxes were formatted with.
                theLWWebExbService.StartDate = DateTime.Parse(FromDateTextBox.Text, CultureInfo.CurrentCulture);
                theLWWebExbService.EndDate = DateTime.Parse(ToDateTextBox.Text, CultureInfo.CurrentCulture);
                DateTime tmpEndDate = new DateTime(theLWWebExbService.EndDate.Year, theLWWebExbService.EndDate.Month, theLWWebExbService.EndDate.Day, 23, 59, 59);
                theLWWebExbService.EndDate = DateTime.Parse(tmpEndDate.ToString(), CultureInfo.CurrentCulture);
                //Get field name for particular node index
                strSelectedFldName = theLWWebExbService.GetColumnName(strSelectedNode);
                List<TreeNode> TreeNodelist = theLWWebExbService.ExplorerTreeNodes_Web(strSelectedFldName, ref noOfItemsFound);

               
                // The same rule as LoadData: the first tree is always added, and the second only
                // with the internal privilege.
                MasterTreeView.Nodes.Add(TreeNodelist[0]);
                if (this.ViewState["LWEXP_INTERNAL_PRIV"] != null && Convert.ToBoolean(this.ViewState["LWEXP_INTERNAL_PRIV"]))
                {
                    MasterTreeView.Nodes.Add(TreeNodelist[1]);
                }

                    //Localize Section Tree Node Text
                    if (MasterTreeView.Nodes.Count > 1)
                    {
                        Localize theLocalize = new Localize();
                        int languageId = Convert.ToInt32(Session["SelLanguageId"]);
                        MasterTreeView.Nodes[1].Text = theLocalize.GetLocalText(languageId, 11730, "Status");
                    }

                if (boolRefreshClick || MasterTreeView.Nodes.Count > 0)
                {
                    MasterTreeView.ExpandAll();
                    // Loads the grid through the selection handler. On a refresh request,
                    // boolRefreshClick is still false at this point because click handlers run
                    // after Page_Load.
                    MasterTreeView_SelectedNodeChanged(null,null);
                }
                //To go to the last accessed tree node.
                String strNode = LastAccessXEle.Attribute("TNODENAME") != null ? LastAccessXEle.Attribute("TNODENAME").Value : "";
                if (strNode.StartsWith("TreeNode:"))
                {
                    // Drops the "TreeNode:" prefix (9 characters) the value is saved with before matching.
                    strNode = strNode.Substring(9, strNode.Length - 9);
                    // Only top-level nodes are searched, comparing upper-cased text, and the first
                    // match is selected.
                    foreach (TreeNode node in MasterTreeView.Nodes)
                    {
                        if (node.Text.ToUpper() == strNode.ToUpper())
                        {
                            node.Selected = true;
                            MasterTreeView.ExpandAll();
                            break;
                        }
                    }
                }
            }

        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, pTheWebAuthentication.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, pTheWebAuthentication.DatabaseType);
            }

            throw ex;
        }
     }
    #endregion

    #region LoadI18NStrings
    private void LoadI18NStrings()
    {
        try
        {
            // Each label is looked up by language id and string number, with the English text as
            // fallback.
            Localize theLocalize = new Localize();
            int languageId = Convert.ToInt32(Session["SelLanguageId"]);

            //Localize the wLabel from Date and To entries
            LblFromDate.Text = theLocalize.GetLocalText(languageId, 11342, "From Date");
            LblToDate.Text = theLocalize.GetLocalText(languageId, 11341, "To Date");

            //Localize Title
            Title = UICommonFunctions.GetI18NString(12505, "Web Explorer");

            //Store Page Name in session
            Session["CurrPageName"] = theLocalize.GetLocalText(languageId, 12363, "Browse Data");

            //Set the message in Grouping area
            SampleGridView.GroupingSettings.EmptyGroupAreaText = theLocalize.GetLocalText(languageId, 12364, "Drag a column header here to group by that column");
        }
        catch (Exception ex)
        {
            // On failure the error is logged and the labels keep their markup text.
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.USER), Convert.ToString(LWPlatform.Error.LOG_TYPE.FILE));
            
        }
    }
    #endregion

    #region InitializeCulture
    protected override void InitializeCulture()
    {

        // Runs before Page_Load, so every DateTime.Parse and date format on this page uses this
        // culture. CreateSpecificCulture turns a neutral name like "en" into a specific one like
        // "en-US".
        string strCulturename = (string)Session["CultureName"];
        if (!string.IsNullOrEmpty(strCulturename))
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(strCulturename);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(strCulturename);
        }

        base.InitializeCulture();
    }
    #endregion

    #region IsPrivsLWExpShowRaw
    /// <summary>
    /// Checks whether the user is allowed to see raw results
    /// </summary>
    /// <returns></returns>
    private bool IsPrivsLWExpShowRaw()
    {
        // Queries the privilege on each call. PopulateAnalysisDataTable calls it once per analyte
        // row.
        bool hasPrivilege = false;
        try
        {
            CommonFunctions theCommonFunctions = new CommonFunctions(theConn);
            if (theCommonFunctions.IsPrivilegeAvailable(intUserNo, "LWEXPSHOWRAW"))
            {
                hasPrivilege = true;
            }
        }
        catch
        {
            throw;
        }
        return hasPrivilege;
    }
    #endregion

    /// <summary>
    /// This method is used to handle the Error while processing the sample
    /// </summary>
    private void LogErrorToDB(Exception ex)
    {
        // With an expired session the user is redirected instead of logging, because the
        // authentication object is needed for the database handle.
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
            return;
        }
        
        theWebAuthentication = (WebAuthentication)Session["authenticateObject"];
        theConn = theWebAuthentication.CreateDatabase();
        // The exception, connection, the name "LWWebTop" and the authentication object go to
        // WebExceptionHandler. The created object is not kept.
        WebExceptionHandler l_objExceptionHandler = new WebExceptionHandler(ex, theConn, "LWWebTop", "", "", theWebAuthentication);
        
    }

    #region Button Events

    protected void DoReport_Click(object sender, EventArgs e)
    {
        try
        {
            // The dropdown's text is used as the report name. The return value is not used.
            ShowReportForSelSample(SelectReportDropDown.Text);
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.USER), Convert.ToString(LWPlatform.Error.LOG_TYPE.FILE));
        }
    }

    protected void RefreshButton1_Click(object sender, EventArgs e)
    {
        try
        {
            // The image button shares the refresh logic. Errors are logged at this level as well.
            RefreshButton_Click(sender, e);
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.USER), Convert.ToString(LWPlatform.Error.LOG_TYPE.FILE));
        }
    }

    protected void RefreshButton_Click(object sender, EventArgs e)
    {
        try
        {
            // With a selected node, the refresh filters by its text. Otherwise it uses the column
            // name of the restored group with strNoChild "", which sends an empty field filter.
            if (MasterTreeView.SelectedNode != null)
            {
                strSelectedTreeNode = MasterTreeView.SelectedNode.Text;
                strNoChild = "yes";
            }
            else
            {
                strSelectedTreeNode = theLWWebExbService.GetColumnName(strSelectedNode);
                strNoChild = "";
            }
            // The flag must be set before LoadData, because LoadData calls
            // MasterTreeView_SelectedNodeChanged, which reads it. For example, a selected "Report
            // Queue" then queries status "V".
            boolRefreshClick = true;
            LoadData();
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.USER), Convert.ToString(LWPlatform.Error.LOG_TYPE.FILE));
        }
    }

    protected void btnUpdatePanel_Click(object sender, EventArgs e)
    {
    }

    protected void btnAsyncPostBackTrigger_Click(object sender, ImageClickEventArgs e)
    {
    }

    #endregion

    #region Help

    private void ShowHelp()
    {
        try
        { 
             // Puts the help link HTML for the explorer page into the master page. Failures are
             // logged with the SYSTEM log type.
             string html = HelpMaps.GetHtmlHelpLink(HelpMaps.HelpMapIds.WEBEXPLORER);
             ((MasterPage_MasterPage)Page.Master).LitHelpLinkText = html;
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.USER), Convert.ToString(LWPlatform.Error.LOG_TYPE.SYSTEM));
        }
    }
    #endregion

    
    #region WebMethods 
    /// <summary>
    /// A page method that client script can call. Because it is static, it reads the session
    /// through HttpContext and no page fields exist.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static void DeleteSession()
    {
        try    
        {
            LWPlatform.WebAuthentication theWebAuthentication = (LWPlatform.WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
 
            if (theWebAuthentication != null)
            {
                // Ends the stored session for this workstation and database. A missing
                // WorkStationId throws, and the catch below logs it.
                theWebAuthentication.DeleteSession(HttpContext.Current.Session["WorkStationId"].ToString(), theWebAuthentication.DatabaseName);   
            }
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.USER), Convert.ToString(LWPlatform.Error.LOG_TYPE.FILE));
        }
    }

    #endregion
}
