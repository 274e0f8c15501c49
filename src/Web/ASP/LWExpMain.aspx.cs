/*
 * Serves a sample-browsing page. A user picks a node in a tree, sees the matching samples in one
 * grid and the analysis results of one sample in a second grid. From there the user can open
 * history graphs, narrative results or reports in popups. On every request, Page_Load checks the
 * session and the page privilege and builds the explorer service from the session's
 * WebAuthentication. SetLastAccessNode then rebuilds the tree from the user's saved settings and
 * runs MasterTreeView_SelectedNodeChanged, which queries the samples into Session["dtSamples"].
 * BindGrid rebuilds SampleGridView from that session table on postbacks. btnTemp_Click loads one
 * sample through SIMC, has PopulateAnalysisDataTable fill a result table, keeps it in
 * ViewState["DsResult"] and calls BindResultGrid. Instance fields live for one request only;
 * anything that must survive a postback is kept in Session or ViewState.
 */
namespace ASP
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.UI;

    using System.Web.Services;
    using System.Web.UI.WebControls;
    using System.Xml;
    using ExplorerBusiness;
    using Infragistics.Web.UI.GridControls;
    using Infragistics.Web.UI.LayoutControls;
    using LWPlatform;
    using LWBusinessLayer;
    using LWSIMCServer;
    using ElroVel;
    using System.Xml.Linq;
    using System.Threading;
    using System.Globalization;
    using System.Data.Common;
    using AjaxControlToolkit;
    
    public partial class LWExpMain : System.Web.UI.Page
    {
        /// <summary>
        /// Rebuilt in every Page_Load from the session's WebAuthentication, so it never carries
        /// state from one request to the next; only the date range set on it changes per request.
        /// </summary>
        LWWebExplorerService theLWWebExbService;
        internal string height;
        /// <summary>
        /// Filled by ExplorerTreeNodes_Web through its ref parameter whenever the tree is rebuilt.
        /// </summary>
        int noOfItemsFound;
        string strSelectedFldName;
        string strNoChild;
        /// <summary>
        /// Set only by RefreshButton_Click. It makes MasterTreeView_SelectedNodeChanged map
        /// strSelectedTreeNode by text, instead of reading the tree's selected node.
        /// </summary>
        bool boolRefreshClick;
        /// <summary>
        /// Tree node text (or a column name) captured by RefreshButton_Click for the refresh path
        /// of MasterTreeView_SelectedNodeChanged.
        /// </summary>
        string strSelectedTreeNode;
        Microsoft.Practices.EnterpriseLibrary.Data.Database theConn;
        WebAuthentication theWebAuthentication;
        string strSQL;
        string strImageUrl = string.Empty;
        string strSelSampNo;
        SIMC theSIMC;
        string DBName;
        string DBType;
        string strUserInitial;
        string strPassword;
        string strDataFolderPath;
        int intUserNo;
        Sample theCurrentSample;
        /// <summary>
        /// Shared input of PopulateAnalysisDataTable: btnTemp_Click assigns the current analysis
        /// here before each call, and the method reads it instead of taking a parameter.
        /// </summary>
        AssignedAnalysis theAssignedAnl1;
        private List<string> lstSampleNo = new List<string>();
        string strAnalysisComment;
        GridRecord ResultGridCurrentSelectedRow;
        /// <summary>
        /// Column header to width text (header length times 10). It is loaded from and saved back
        /// to Session["COLUMNWIDTHS"] by BindGrid, so it builds up across postbacks.
        /// </summary>
        private SortedList<string, string> lstColumnWidth = new SortedList<string, string>();

        /// <summary>
        /// True only while MasterTreeView_SelectedNodeChanged runs. It tells BindGrid to record
        /// default widths for the columns it adds during that call.
        /// </summary>
        bool IsNewNode = false;
        /// <summary>
        /// Sample group name read from the user's saved XML in SetLastAccessNode; passed to
        /// GetColumnName to choose the tree's grouping column.
        /// </summary>
        string strSelectedNode;

        /// <summary>
        /// Empty when no quick web report path is configured. Otherwise it holds the path with its
        /// backslashes doubled. BindGrid and SampleGridView_InitializeRow use it to choose between
        /// the REPORT and iReports columns.
        /// </summary>
        internal string strWebReportPath;
        bool IsSelectAll = true;

        public global::LogonInfo LogonInfoObject
        {
            // Returns the LogonInfo object kept in the session, or null when the session has none.
            get { if (Session["LogonInfo"] != null) { return (global::LogonInfo)Session["LogonInfo"]; } return null; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // A missing UserName means no logged-in session, so nothing else on the page is
                // built for this request.
                if (Session["UserName"] == null)
                {
                    Response.Redirect("../Login.aspx");
                }
                else
                {
                    Session["PageName"] = "Browse Data";
                    Session["MainMenu"] = "Explorer";
                    Session["ReportDocument"] = null;
                    ConfigurationSettings appconfigSettings = ConfigurationSettings.getInstance();
                    string PageNameURL = "/WebExplorer/LWExpMain.aspx".ToUpperInvariant(); ;
                    // The page URL is upper-cased before the privilege lookup; users without the
                    // privilege are sent to the home page.
                    if (!appconfigSettings.CheckPrivileges(PageNameURL))
                    {
                        Response.Redirect("~/LWPages/Home.aspx");
                    }
                    SetVisibilitySettings();
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "SetSize(); ", true);
                    ShowHelp();

                    // The session's authentication object supplies the database connection and
                    // user identity that every later step and query on this page uses.
                    theWebAuthentication = ((WebAuthentication)(Session["authenticateObject"]));
                    theConn = theWebAuthentication.CreateDatabase();
                    DBName = theWebAuthentication.DatabaseName.ToString();
                    DBType = theWebAuthentication.DatabaseType.ToString();
                    strUserInitial = theWebAuthentication.UserInitials.ToString();
                    strPassword = theWebAuthentication.Password.ToString();
                    strDataFolderPath = theWebAuthentication.DataPath;
                    intUserNo = theWebAuthentication.UserID;

                    theLWWebExbService = new LWWebExplorerService(
                        theWebAuthentication.UserID,
                        theWebAuthentication.UserInitials,
                        theWebAuthentication.DatabaseName,
                        theWebAuthentication.DatabaseType,
                        theWebAuthentication.HSec,
                        theWebAuthentication.ConnectionString);
                    theLWWebExbService.IsUse62Platform = true; // 62 Platform

                    // First visit: set the date formats, button images, labels and the default
                    // date range, clear sample state left in the session, and cache the internal
                    // privilege in ViewState.
                    if (!IsPostBack)
                    {
                        CalendarExtender calendarButtonExtender = this.calendarButtonExtender;
                        // The calendar pickers use the current culture's short date pattern, the
                        // same culture DateTime.Parse uses on postback. Text picked in the
                        // calendar therefore parses back without error.
                        calendarButtonExtender.Format = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
                        CalendarExtender CalendarExtender1 = this.CalendarExtender1;
                        CalendarExtender1.Format = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
                        Session["IsDisplayFullDate"] = theLWWebExbService.IsDisplayFullDate();

                        // Button images come from a folder named after the upper-cased session
                        // language, with separate images for normal and hover states.
                        RefreshButton1.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Refresh_Reg.gif";
                        RefreshButton1.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Refresh_Hov.gif';");
                        RefreshButton1.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Refresh_Reg.gif';");

                        LoadI18NStrings();
                        this.FromDateTextBox.Text = theLWWebExbService.StartDate.ToShortDateString();
                        this.ToDateTextBox.Text = theLWWebExbService.EndDate.ToShortDateString();

                        // Session["dtSamples"] is dropped only when HiddenField2 is empty, so a
                        // non-empty value keeps the previous sample list for BindGrid.
                        if (this.HiddenField2.Value == "")
                        {
                            Session["dtSamples"] = null;
                        }
                        Session["SampleNo"] = null; 
                        
                        
                        ViewState["DsResult"] = null;
                        this.ResultGridView.Visible = false;

                        CommonFunctions theCmnFunction = new CommonFunctions(theConn);
                        if (theCmnFunction.IsPrivilegeAvailable(intUserNo, "LWEXP_INTERNAL"))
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
                        // Postback: the date range comes from the text boxes, parsed with the
                        // culture that InitializeCulture set for this request.
                        theLWWebExbService.StartDate = DateTime.Parse(FromDateTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                        theLWWebExbService.EndDate = DateTime.Parse(ToDateTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);

                        // The end date is moved to 23:59:59 of the chosen day, so samples from any
                        // time on the last day fall inside the range; a To Date read as midnight
                        // becomes 23:59:59 of that same day.
                        DateTime dtEndDAte = new DateTime(theLWWebExbService.EndDate.Year, theLWWebExbService.EndDate.Month,
               theLWWebExbService.EndDate.Day,23,59,59);
                        theLWWebExbService.EndDate = DateTime.Parse(dtEndDAte.ToString(), System.Globalization.CultureInfo.CurrentCulture);

         
                    }
                    
                    

                    // Runs on every request, before the control event handlers that ASP.NET raises
                    // after Page_Load. Those handlers therefore work on the tree this call
                    // rebuilds.
                    SetLastAccessNode();




                    // Read on every request, because the REPORT/iReports column choice in BindGrid
                    // and SampleGridView_InitializeRow depends on it.
                    strWebReportPath = getWebReportPath();

                    if (!IsPostBack)
                    {
                       
                        LoadReport();
                    }

                   
                    // On postbacks the sample grid is rebound from Session["dtSamples"], so its
                    // rows come back even when no handler on this request queried again.
                    if (Page.IsPostBack)
                    {
                       BindGrid();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in loading is handed to the page's own logger, which also sends an
                // expired session back to the login page.
                LogErrorToDB(ex);
            }
        }

        private void SampleGridView_CellSelectionChanged(object sender, SelectedCellEventArgs e)
        {


        }

        /// <summary>
        /// Applies the application-wide hide settings. When results are hidden, the user goes to
        /// the sample-only view; when the menu is hidden, a client script also collapses the
        /// sidebar.
        /// </summary>
        private void SetVisibilitySettings()
        {
            ConfigurationSettings appconfigSettings = ConfigurationSettings.getInstance();

            // do not show page at all if Result hidden
            if (appconfigSettings.HideResult)
            {
                Response.Redirect("~/WebExplorer/LWExpMainSampleView.aspx");
            }
            
            // The contact-us link on the master page appears as soon as any one of the three hide
            // settings is on.
            if (appconfigSettings.HideMenu || appconfigSettings.HideReportCreation ||
                        appconfigSettings.HideResult)
            {
                ((MasterPage_MasterPage)Page.Master).LitContactUsVisibility = true;
            }

            if (appconfigSettings.HideReportCreation)
            {
                btnReport.Visible = false;
                SelectReportDropDown.Visible = false;
            }

            if (appconfigSettings.HideMenu)
            {
                // Both branches register under the same key "bbbb", so only one of the two scripts
                // is emitted per page.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "bbbb", "SetSize();SetBlock();togglesidebar('false');HideSwitchbar();", true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "bbbb", "SetSize();", true);
            }
        }

        [WebMethod]
        public static void LaunchReport(string Report_path)
        {

        }

        public void ServerValidation(object source, ServerValidateEventArgs args)
        {
            try
            {
                // Valid when From Date is earlier than or equal to To Date. Otherwise an alert is
                // raised and the validator fails. A text that will not parse jumps to the catch
                // block, where it is only logged.
                if (DateTime.Compare(DateTime.Parse(FromDateTextBox.Text, System.Globalization.CultureInfo.CurrentCulture),
                    DateTime.Parse(ToDateTextBox.Text, System.Globalization.CultureInfo.CurrentCulture)) == -1 ||
                    DateTime.Compare(DateTime.Parse(FromDateTextBox.Text, System.Globalization.CultureInfo.CurrentCulture),
                    DateTime.Parse(ToDateTextBox.Text, System.Globalization.CultureInfo.CurrentCulture)) == 0)
                {
                    args.IsValid = true;
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "Information", "alert('" +
                        UICommonFunctions.GetI18NString(11881, "From Date can not be greater than To Date") + "')", true);
                    args.IsValid = false;
                }

                // Validate To Date
                if (!(DateTime.Compare(DateTime.Parse(ToDateTextBox.Text, System.Globalization.CultureInfo.CurrentCulture),
                    DateTime.Now) == -1 || DateTime.Compare(DateTime.Parse(FromDateTextBox.Text, System.Globalization.CultureInfo.CurrentCulture),
                    DateTime.Now) == 0))
                {
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "Information", "alert('" +
                        UICommonFunctions.GetI18NString(11882, "To Date can not be greater than Current Date") + "')", true);
                    args.IsValid = false;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.DEBUG.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }

        }

        /// <summary>
        /// Full reload used by the refresh button. It empties both grids, rebuilds the tree for the
        /// saved grouping column and then runs the node-changed logic with no sender.
        /// </summary>
        protected void LoadData()
        {
            try
            {
                MasterTreeView.Nodes.Clear();
                SampleGridView.DataSource = null;
                SampleGridView.DataBind();
                ResultGridView.DataSource = null;
                ResultGridView.DataBind();

                strSelectedFldName = theLWWebExbService.GetColumnName(strSelectedNode);
                List<TreeNode> TreeNodeList = theLWWebExbService.ExplorerTreeNodes_Web(strSelectedFldName, ref noOfItemsFound);
                // The service returns a node list. Element 0 is always shown; element 1 is added
                // only for users holding the internal privilege cached in ViewState.
                this.MasterTreeView.Nodes.Add(TreeNodeList[0]);
                if (ViewState["LWEXP_INTERNAL_PRIV"] != null && (bool)ViewState["LWEXP_INTERNAL_PRIV"])
                {
                    this.MasterTreeView.Nodes.Add(TreeNodeList[1]);
                }

                this.MasterTreeView.ExpandAll();
                // Called directly with null arguments; the handler reads only the tree and the
                // page fields, not its parameters.
                MasterTreeView_SelectedNodeChanged(null, null);

                // A second root node exists only when the privilege added it; its text is then
                // replaced with the localized Status label.
                if (MasterTreeView.Nodes.Count > 1)
                {
                    LWPlatform.Localize i18nLocalize = new LWPlatform.Localize();
                    int languageId = Convert.ToInt32(Session["SelLanguageId"]);
                    MasterTreeView.Nodes[1].Text = i18nLocalize.GetLocalText(languageId, 11730, "Status");

                }
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex);
            }
        }

        /// <summary>
        /// Works out a filter from the chosen node or from the refresh state, queries the samples
        /// into Session["dtSamples"] and rebinds the sample grid. It also resets the result grid
        /// and the hidden selection fields.
        /// </summary>
        protected void MasterTreeView_SelectedNodeChanged(object sender, EventArgs e)
        {
            try
            {
                Session["SAMPLENOLIST"] = null; 
                SampleGridView.DataSource = null;
                SampleGridView.DataBind();
                // Grouping and previous results are cleared because they belonged to the old
                // sample list.
                hdnGroupedColumns.Value = "";
                ResultGridView.ClearTemplates();
                ResultGridView.Rows.Clear();
                ResultGridView.DataSource = null;
                ResultGridView.DataBind();
                ResultGridView.Visible = false;
                lblSampleStatus.Visible = false;

                string theStrSQLAdd = "";
                strSelectedFldName = theLWWebExbService.GetColumnName(strSelectedNode);
                DataTable dtSamples = new DataTable();
                // Refresh path: strSelectedTreeNode holds node text, and the known queue names map
                // to single letters passed to GetSampleDataTable.
                if (boolRefreshClick)
                {
                    switch (strSelectedTreeNode)
                    {
                        case "Pending":
                            theStrSQLAdd = "I";
                            break;
                        case "Validation Queue":
                            theStrSQLAdd = "C";
                            break;
                        case "Report Queue":
                            theStrSQLAdd = "V";
                            break;
                        case "Invoice Queue":
                            theStrSQLAdd = "R";
                            break;
                        case "Inactive":
                            theStrSQLAdd = "B";
                            break;
                        default:
                            // Other nodes use the saved grouping column when RefreshButton_Click
                            // found a selected node (strNoChild "yes"), and no filter when it did
                            // not.
                            if (strNoChild != "") { theStrSQLAdd = strSelectedFldName; }
                            else { theStrSQLAdd = ""; }
                            break;
                    }
                    dtSamples = theLWWebExbService.GetSampleDataTable("", theStrSQLAdd, strSelectedTreeNode);
                }
                else
                {
                    // With nothing selected, only the result grid is rebound; without a DsResult
                    // in ViewState this hides it.
                    if (MasterTreeView.SelectedNode == null)
                    {
                        BindResultGrid();
                        return;
                    }

                    

                   IsNewNode = true; // check for new node

                    // The root "Samples" node means no filter. Its direct children filter by the
                    // grouping column, and the named queue nodes map to the same letters as the
                    // refresh path. Any other node keeps the empty filter.
                    if (MasterTreeView.SelectedNode.Value.ToString() == "Samples")
                    {
                        theStrSQLAdd = "";
                    }
                    else if (MasterTreeView.SelectedNode.Depth == 1
                        && MasterTreeView.SelectedNode.Parent.Value.ToString() == "Samples")
                    {
                        theStrSQLAdd = strSelectedFldName;
                    }
                    else if (MasterTreeView.SelectedNode.Value.ToString() == "Pending")
                    {
                        theStrSQLAdd = "I";
                    }
                    else if (MasterTreeView.SelectedNode.Value.ToString() == "Validation Queue")
                    {
                        theStrSQLAdd = "C";
                    }
                    else if (MasterTreeView.SelectedNode.Value.ToString() == "Report Queue")
                    {
                        theStrSQLAdd = "V";
                    }
                    else if (MasterTreeView.SelectedNode.Value.ToString() == "Invoice Queue")
                    {
                        theStrSQLAdd = "R";
                    }
                    else if (MasterTreeView.SelectedNode.Value.ToString() == "Inactive")
                    {
                        theStrSQLAdd = "B";

                    }
                    dtSamples = theLWWebExbService.GetSampleDataTable("", theStrSQLAdd, MasterTreeView.SelectedNode.Text);
                }

                DataSet dsSamples = new DataSet();

                if (dtSamples != null)
                {
                    // More than 500 rows: the user is warned and nothing is kept or bound, so the
                    // sample grid stays empty from the reset above. For example, 501 rows shows
                    // the alert, while exactly 500 rows is bound.
                    if (dtSamples.Rows.Count > 500)
                    {
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Information", "alert('Your search returned > 500 samples. Limiting your search to less samples will allow the page to load faster.')", true);
                        Session["dtSamples"] = null;
                        BindResultGrid();
                        return;
                    }
                    else
                    {
                        // An empty result also leaves Session["dtSamples"] null, which makes
                        // BindGrid hide the sample grid.
                        Session["dtSamples"] = null;

                        if (dtSamples.Rows.Count > 0)
                        {
                            dsSamples.Tables.Add(dtSamples.Copy());
                            Session["dtSamples"] = dtSamples;
                        }

                    }
                }

                // The old result table and selected sample number are dropped, so the result grid
                // cannot show data for a sample that is no longer listed.
                ViewState["DsResult"] = null;
                this.HiddenSampNo.Value = null;

                BindGrid();
                
                

                // Headers are localized by their field key, except the four keys listed, whose
                // headers are left as they are.
                foreach(GridField currentField in SampleGridView.Columns)
                {
                    if (!(currentField.Header.FieldKey.ToUpper() == "SELECT") && 
                        !(currentField.Header.FieldKey.ToUpper() == "COMMENTS") &&
                        !(currentField.Header.FieldKey.ToUpper() == "SPECINFO") &&
                        !(currentField.Header.FieldKey.ToUpper() == "OBJECTS"))
                    {
                        currentField.Header.Text = UICommonFunctions.GetI18NString(currentField.Header.FieldKey);
                    }                    
                }



                IsNewNode = false; // reset the new node check
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex);
            }
        }

        /// <summary>
        /// Builds SampleGridView from a copy of Session["dtSamples"]. It adds a bound column for
        /// each data column the grid does not yet have, then binds and hides the helper columns.
        /// When there is no data the grid is hidden. On failure the grid is hidden and the
        /// exception is passed on.
        /// </summary>
        private void BindGrid()
        {
            try
            {
                DataSet dsSamples = new DataSet();

                if(this.Session["COLUMNWIDTHS"] != null)
                {
                    lstColumnWidth = (SortedList<string, string>) this.Session["COLUMNWIDTHS"];
                }

                if (Session["dtSamples"] != null && ((DataTable)Session["dtSamples"]).Rows.Count > 0)
                {
                    // A copy is bound so that renaming the table and setting its primary key do
                    // not change the table kept in the session. "Sample No" must hold unique
                    // values, or setting the key throws.
                    dsSamples.Tables.Add(((DataTable)Session["dtSamples"]).Copy());
                    dsSamples.Tables[0].TableName = "Sample Data";
                    dsSamples.Tables[0].PrimaryKey = new DataColumn[] { dsSamples.Tables[0].Columns["Sample No"] };

                    SampleGridView.Visible = true;
                    foreach (DataColumn currentColumn in dsSamples.Tables[0].Columns)
                    {
                        BoundDataField BoundDatafield = new BoundDataField();

                        BoundDatafield.DataType = currentColumn.DataType.ToString();
                        BoundDatafield.Key = currentColumn.ColumnName;
                        BoundDatafield.DataFieldName = currentColumn.ColumnName;
                        BoundDatafield.Header.Text = currentColumn.ColumnName;
                        // Default width is ten units per header character; "Sample No" (9
                        // characters) gets 90.
                        BoundDatafield.Width = new Unit(currentColumn.ColumnName.Length * 10);
                        
                        if (currentColumn.DataType == typeof(System.DateTime))
                        {
                            // Date columns use the general format with width 180 when full dates
                            // are on. Otherwise they use the short date format with width 90.
                            if (theLWWebExbService.IsDisplayFullDate())
                            {
                                BoundDatafield.DataFormatString = "{0:g}";
                                BoundDatafield.Width = new Unit(180);
                            }
                            else
                            {
                                BoundDatafield.DataFormatString = "{0:d}";
                                BoundDatafield.Width = new Unit(90);
                            }
                        }
                        
                       
                        Boolean IsGridField = false;
                        // The grid keeps its columns across postbacks, so a column whose key
                        // already exists is not added a second time.
                        for (int i = 0; i < SampleGridView.Columns.Count; i++)
                        {
                            if (SampleGridView.Columns[i].Key == BoundDatafield.Key)
                                IsGridField = true;
                        }

                        if (!IsGridField)
                        {
                            SampleGridView.Columns.Add(BoundDatafield);
                            
                            // Widths are recorded only for columns added while a node change is in
                            // progress, as header length times 10; an existing entry is
                            // overwritten.
                            if (IsNewNode)
                            {
                                int curColWidth = 0;
                                string curColHeader = string.Empty;

                                curColWidth = currentColumn.ColumnName.Length;
                                curColHeader = currentColumn.ColumnName;

                                if (lstColumnWidth.ContainsKey(curColHeader))
                                {
                                    lstColumnWidth[curColHeader] = (curColWidth * 10).ToString();
                                }
                                else
                                {
                                    lstColumnWidth.Add(curColHeader, (curColWidth * 10).ToString()); 
                                }
                            }
                        }
                    }

                    SampleGridView.Rows.Clear();
                    SampleGridView.DataKeyFields = "Sample No";
                    SampleGridView.DataSource = dsSamples;

                    // Position 3 is taken as the report column, so this hiding depends on the
                    // grid's column order. SampleGridView_InitializeRow also reads the report
                    // image from cell 3.
                    if (!this.theLWWebExbService.DisplayColumns.Contains("SUSERFLDS.REPORT"))
                    {
                        //hide the report column
                        SampleGridView.Columns[3].Hidden = true;
                    }
                    SampleGridView.DataBind();

                    // These three columns carry only the flags that decide which icons
                    // SampleGridView_InitializeRow shows. A missing one makes the indexer return
                    // null, and the outer catch then hides the grid and rethrows.
                    SampleGridView.Columns["ActComments"].Hidden = true;
                    SampleGridView.Columns["ActSpecInfo"].Hidden = true;
                    SampleGridView.Columns["ActObjectInfo"].Hidden = true;

                    // New HTML report column
                    try
                    {
                        // When a web report path exists, the older REPORT column is hidden; when
                        // it does not, the iReports column is hidden.
                        if (strWebReportPath != string.Empty)
                        {
                            if(SampleGridView.Columns["REPORT"] != null)
                            {
                                SampleGridView.Columns["REPORT"].Hidden = true;
                            }
                        }
                        else
                        {
                            SampleGridView.Columns["iReports"].Hidden = true;
                        }
                    }
                    catch (Exception)
                    {
                        //the column is not needed in the sample view, so do nothing here
                    }


                }
                else
                {
                    SampleGridView.Visible = false;
                }
                // Saved even when there is no data, so the widths gathered so far carry over to
                // later requests.
                Session["COLUMNWIDTHS"] = lstColumnWidth;
            }
            catch (Exception)
            {
                SampleGridView.Visible = false;
                throw;
            }
        }

        /// <summary>
        /// Adds one row to dtResult for each analyte of theAssignedAnl1, which the caller must set
        /// first. The column objects are passed in so that cells are set by reference whatever
        /// their localized names are. Rows are kept only when non-reportable analyses are enabled
        /// or the analysis is reportable, and, when PAM limits apply, only if a matching project
        /// analyte exists.
        /// </summary>
        private void PopulateAnalysisDataTable(DataTable dtResult, DataColumn dcComments, DataColumn dcSpecInfo, DataColumn dcObjects, DataColumn dcAnlCode, DataColumn dcAnalyte, DataColumn dcResult, DataColumn dcUnit, DataColumn dcVioType, DataColumn dcVioValue, Sample theSample, DataTable dtSampProjAnalytes)
        {
            string strComment;
            DataRow[] analyteRows = null;
            for (int j = 0; j < theAssignedAnl1.Analytes.Count; j++)
            {
                if (theLWWebExbService.IsNonReportableAnalysis() || !theAssignedAnl1.IsNonReportable)
                {
                    DataRow dr = dtResult.NewRow();

                    // Only the first comment is shown. It is also written to
                    // Session["AnalysisComment"], so after the loop the session holds the comment
                    // of the last analysis that had one.
                    if (theAssignedAnl1.TheComments.Count > 0)
                    {
                        dr[dcComments] = theAssignedAnl1.TheComments[0].TheComment;
                        Session["AnalysisComment"] = theAssignedAnl1.TheComments[0].TheComment;
                    }
                    else
                    {
                        dr[dcComments] = "";
                    }

                    // "0" marks that spec info or document objects exist, and "" marks none.
                    // ResultGridView_InitializeRow shows the matching icon only for "0".
                    if (theAssignedAnl1.AnlSIForms.Count > 0)
                    {
                        dr[dcSpecInfo] = "0";
                    }
                    else
                    {
                        dr[dcSpecInfo] = "";
                    }

                    if (theAssignedAnl1.DocObjects.Count > 0)
                    {
                        dr[dcObjects] = "0";
                    }
                    else
                    {
                        dr[dcObjects] = "";
                    }

                    dr[dcAnlCode] = theAssignedAnl1.AnalysisCode;
                    dr[dcAnalyte] = theAssignedAnl1.Analytes[j].AnalyteName;

                    //Display Result base on Priveleges
                    if (!IsPrivsLWExpShowRaw())
                    {
                        if (theSample.SStatus == "I" || theSample.SStatus == "C")
                        {
                            if (theAssignedAnl1.Status == 0)
                            {
                                dr[dcResult] = "PENDING";
                            }
                            else if (string.IsNullOrEmpty(theAssignedAnl1.Validator))
                            {
                                dr[dcResult] = "AWAITING VALIDATION";
                            }
                            else
                            {
                                dr[dcResult] = theAssignedAnl1.Analytes[j].Results[0].Result;
                            }
                        }
                        else
                        {
                            // Analysis codes starting with "!" show "--Done--" instead of a value.
                            // For the same codes, btnHistory_Click opens the narrative popup
                            // rather than the history graph.
                            if (!theAssignedAnl1.AnalysisCode.StartsWith("!"))
                            {
                                dr[dcResult] = theAssignedAnl1.Analytes[j].Results[0].Result;
                            }
                            else
                            {
                                dr[dcResult] = "--Done--";
                            }
                        }
                    }
                    else
                    {
                        if (!theAssignedAnl1.AnalysisCode.StartsWith("!"))
                        {
                            dr[dcResult] = theAssignedAnl1.Analytes[j].Results[0].Result;
                        }
                        else
                        {
                            dr[dcResult] = "--Done--";
                        }
                    }

                    dr[dcUnit] = theAssignedAnl1.Analytes[j].AnlUnit;

                    if (theAssignedAnl1.Analytes[j].Results.Count > 0)
                    {
                        // Violation types 1 to 5 become labels. Any other value leaves the cell
                        // empty. ResultGridView_InitializeRow maps the labels back to 1 to 5 to
                        // colour the row.
                        switch (theAssignedAnl1.Analytes[j].Results[0].VIOLType)
                        {
                            case 1:
                                dr[dcVioType] = "Lower Spec";
                                break;

                            case 2:
                                dr[dcVioType] = "Lower Warn";
                                break;

                            case 3:
                                dr[dcVioType] = "Target";
                                break;

                            case 4:
                                dr[dcVioType] = "Upper Warn";
                                break;

                            case 5:
                                dr[dcVioType] = "Upper Spec";
                                break;
                        }

                        dr[dcVioValue] = theAssignedAnl1.Analytes[j].Results[0].VIOLValue;
                    }

                    if (theAssignedAnl1.PAMLimits)
                    {
                        // Single quotes in the analyte name are doubled, because DataTable.Select
                        // filters use single-quoted string literals.
                        strComment = "SAMPNO ='" + theSample.SampNo + "' AND ACODE ='" + theAssignedAnl1.AnalysisCode + "' AND ANALYTE ='" + 
                            CommonFunctions.FixSingleQuotes4SQL(theAssignedAnl1.Analytes[j].AnalyteName) + "'";
                        analyteRows = dtSampProjAnalytes.Select(strComment);
                        if (analyteRows.Length > 0)
                        {
                            dtResult.Rows.Add(dr);
                        }
                    }
                    else
                    {
                        dtResult.Rows.Add(dr);
                    }
                } // Non Reportable If
            }
        }

        /// <summary>
        /// HiddenField1 carries the selected result row as code, analyte and label joined by "#,#".
        /// A code starting with "!" opens the narrative result; any other code opens the history
        /// graph.
        /// </summary>
        protected void btnHistory_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.HiddenField1.Value == null || ResultGridView.Behaviors.Selection.SelectedRows == null)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(11883, "No item selected") + "')", true);
                }
                else
                {
                    if(this.HiddenField1.Value.StartsWith("!"))
                    {
                        DisplayNarrativeResult();
                    }
                    else
                    {
                        DisplayHistory();
                    }

                    // The result grid is rebuilt afterwards for the sample in HiddenSampNo, so it
                    // still shows after this postback.
                    this.btnTemp_Click(this, System.EventArgs.Empty); 
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.DEBUG.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Loads the sample named in HiddenSampNo through a fresh SIMC and builds a nine-column
        /// result table, one row per shown analyte. The table is stored in ViewState["DsResult"]
        /// and BindResultGrid binds it.
        /// </summary>
        protected void btnTemp_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet dsResult = new DataSet();
                if (!string.IsNullOrEmpty(HiddenSampNo.Value))
                {
                    // it returns sampNo,analysiscode which was selected for sampno in ResultGridView.
                    string strSampNo = "";
                    // With a comma, the first seven characters are taken as the sample number; for
                    // "ABC1234,XYZ" that gives "ABC1234".
                    if (HiddenSampNo.Value.Contains(","))
                        strSampNo = HiddenSampNo.Value.Substring(0, 7);
                    else
                        strSampNo = HiddenSampNo.Value;

                    Session["SampleNo"] = strSampNo;
                    // SIMCOBJ is cleared just before the null check, so the sample is loaded from
                    // the database again on every call.
                    Session["SIMCOBJ"] = null;

                    ViewState["DsResult"] = null;

                    if (Session["SIMCOBJ"] == null)
                    {
                        string[] Samples = new string[] { strSampNo };
                        theSIMC = new SIMC(strUserInitial, DBName, DBType, theWebAuthentication.CreateDatabase());
                        theSIMC.TheUserInfo.DataFolderPath = strDataFolderPath;
                        theSIMC.LoadFromDatabase(Samples);
                        Session["SIMCOBJ"] = theSIMC;
                    }

                    DataTable dtResult = new DataTable();
                    
                    // Column order matters. ResultGridView_InitializeRow reads the violation type
                    // from cell 7 and the icons from cells 0 to 2: Comments, SpecInfo, Objects,
                    // AnlCode, Analyte, Result, Unit, ViolType, ViolValue.
                    DataColumn dcComments = new DataColumn(I18N.GetLocalText(10981, "Comments"));
                    DataColumn dcSpecInfo = new DataColumn(I18N.GetLocalText(8240, "SpecInfo"));
                    DataColumn dcObjects = new DataColumn(I18N.GetLocalText(11738, "Objects"));
                    DataColumn dcAnlCode = new DataColumn(I18N.GetLocalText(12475, "AnlCode"));
                    DataColumn dcAnalyte = new DataColumn(I18N.GetLocalText(11536, "Analyte"));
                    DataColumn dcResult = new DataColumn(I18N.GetLocalText(11733, "Result"));
                    DataColumn dcUnit = new DataColumn(I18N.GetLocalText(11702, "Unit"));
                    DataColumn dcVioType = new DataColumn(I18N.GetLocalText(12476, "ViolType"));
                    DataColumn dcVioValue = new DataColumn(I18N.GetLocalText(12477, "ViolValue"));

                    dtResult.Columns.Add(dcComments);
                    dtResult.Columns.Add(dcSpecInfo);
                    dtResult.Columns.Add(dcObjects);
                    dtResult.Columns.Add(dcAnlCode);
                    dtResult.Columns.Add(dcAnalyte);
                    dtResult.Columns.Add(dcResult);
                    dtResult.Columns.Add(dcUnit);
                    dtResult.Columns.Add(dcVioType);
                    dtResult.Columns.Add(dcVioValue);

                    theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampNo);
                    if (theCurrentSample != null)
                    {
                        bool IsUseTool62Platform = false;
                        if (ViewState["LWEXP_INTERNAL_PRIV"] != null)
                        {
                            IsUseTool62Platform = Convert.ToBoolean(ViewState["LWEXP_INTERNAL_PRIV"]);
                        }

                        if (!IsUseTool62Platform)
                        {
                            if (theCurrentSample.SStatus == "I" || theCurrentSample.SStatus == "C")
                            {
                                ResultGridView.Visible = false;
                                lblSampleStatus.Visible = true;
                                return;
                            }
                        }

                        lblSampleStatus.Visible = false;
                        ResultGridView.Visible = true;
                    }

                    if (theSIMC.SampGroup.Samps[0].Analyses.Count > 0)
                    {
                        // Project analytes are fetched once for the sample, with the sample number
                        // quoted for the query. PopulateAnalysisDataTable uses them to filter
                        // PAM-limited analytes.
                        DataTable dtSampProjAnalyte = CommonFunctions.GetSampProjAnalytes("'" + theSIMC.SampGroup.Samps[0].SampNo + "'", theConn, DBType);
                        for (int i = 0; i < theSIMC.SampGroup.Samps[0].Analyses.Count; i++)
                        {
                            string strAnalCode = theSIMC.SampGroup.Samps[0].Analyses[i].AnalysisCode;
                            // The loaded analysis code is matched against the upper-cased codes of
                            // the current sample; the first match becomes theAssignedAnl1.
                            theAssignedAnl1 = theCurrentSample.Analyses.Where(theAnl1 =>
                            {
                                if (theAnl1.AnalysisCode.ToUpper() == strAnalCode)
                                    return true;

                                return false;
                            }
                                ).FirstOrDefault();

                            if (theAssignedAnl1 != null)
                            {
                                // Codes starting with "@" are included only when the
                                // @CODE_IN_RESULTS system setting is on. That setting is read from
                                // the database once per analysis.
                                if (this.IsDisplayContainerTest())
                                {
                                    PopulateAnalysisDataTable(dtResult, dcComments, dcSpecInfo, dcObjects, dcAnlCode, dcAnalyte, dcResult, dcUnit, dcVioType, dcVioValue, theCurrentSample, dtSampProjAnalyte);
                                }
                                else if (!theAssignedAnl1.AnalysisCode.StartsWith("@"))
                                {
                                    PopulateAnalysisDataTable(dtResult, dcComments, dcSpecInfo, dcObjects, dcAnlCode, dcAnalyte, dcResult, dcUnit, dcVioType, dcVioValue, theCurrentSample, dtSampProjAnalyte);
                                }
                            }
                        }
                    }

                    dsResult.Tables.Add(dtResult.Copy());
                    ViewState["DsResult"] = dsResult;

                    BindResultGrid();
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.DEBUG.ToString(), LWPlatform.Error.LOG_TYPE.TRACE.ToString());
            }
        }

        #region History function
        /// <summary>
        /// Works out the location and specs for the selected analyte, puts them in the session for
        /// the history popup page, and opens that popup. It returns true only when the sample info
        /// table has between 3 and 100 rows.
        /// </summary>
        private bool DisplayHistory()
        {
            bool blnResult = false;
                        
            string strSampNo, strAcode, strAnalyte, strLocCode, strLabel;

            int retValue = -1;
            int retSpecValue = -1;
            string strScript = string.Empty;

            DataTable samples = new DataTable();
            DataTable specs = new DataTable();
            string[] strProperties = new string[4];

            #region Temp
            int intMinPoint = 3;
            int intMaxPoint = 100;
          
          #endregion Temp

            // The graph helper is given this request's database name and type before any of its
            // lookups run.
            GraphFunctions.DatabaseName = DBName;
            GraphFunctions.DatabaseType = DBType;

            strSampNo = Convert.ToString(Session["SampleNo"]);
            string[] seledAnalysis = this.HiddenField1.Value.Split(new string[] {"#,#"}, StringSplitOptions.None);
            strAcode = seledAnalysis[0];
            strAnalyte = seledAnalysis[1];
            strLabel = seledAnalysis[2];

            // A negative return means no sample header, which leads to the "No History" alert
            // below; otherwise the location code is read from the first header row.
            retValue = GraphFunctions.OGetSampleHeader(strSampNo, out samples);

            if (retValue >= 0)
            {
                strLocCode = samples.Rows[0]["LOCCODE"].ToString();

                // Specs count as available only when the lookup returns a positive count;
                // otherwise the spec table is cleared from the session.
                retSpecValue = GraphFunctions.OGetLocAnalyteSpec(strLocCode, strAcode, strAnalyte, "C", out specs);

                strProperties[0] = strAcode; 
                strProperties[1] = strAnalyte;
                strProperties[2] = strLabel;
                strProperties[3] = strLocCode;
                Session["Properties"] = strProperties;
                
                if (retSpecValue > 0)
                {
                    Session["blnSpecsAvailable"] = true;
                    Session["dtSpec"] = specs;
                }
                else
                {
                    Session["blnSpecsAvailable"] = false;
                    Session["dtSpec"] = null;
                }

                // A non-empty message from HistoryDataExist is shown, JavaScript-encoded, and the
                // popup is not opened.
                string strMsg = GraphFunctions.HistoryDataExist(strAcode, strAnalyte, strLocCode);
                if (strMsg.Length != 0)
                {
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "Information", "alert('" + HttpUtility.JavaScriptStringEncode(strMsg) + "')", true);
                    return blnResult;
                }

                DataTable dtSampleInfo = null;

                if (Session["dtSampleInfo"] != null)
                {
                    dtSampleInfo = ((DataTable)Session["dtSampleInfo"]);
                }

                // The popup opens only when Session["dtSampleInfo"] holds a table. Fewer than 3 or
                // more than 100 rows still open it but return false; for example 2 rows gives
                // false and 50 rows gives true.
                if (dtSampleInfo != null)
                {
                   if ( (dtSampleInfo.Rows.Count < intMinPoint) || (dtSampleInfo.Rows.Count > intMaxPoint) )
                   //there is not enough points to draw a graph or there is too many points 
                   {                        
                        blnResult = false;
                        //RegScript
                        strScript = "OpenPopup('LWHistoryDisplay.aspx?'+ (new Date()).getTime(), 770, 930, false, null, false);";
                         ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", strScript, true);                        
                   }
                   //get history graph.
                   else
                   {
                        //RegScript
                        strScript = "OpenPopup('LWHistoryDisplay.aspx?'+ (new Date()).getTime(), 770, 930, false, null, false);";
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", strScript, true);   
                        blnResult = true;
                   }
                }

            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12386, "No History to display.") + "')", true); 
            }

            return blnResult;
        }

        /// <summary>
        /// Opens the narrative result popup for the selected analysis code and the session's sample
        /// number. Each value is URL-encoded and then JavaScript-encoded because it sits inside a
        /// script string.
        /// </summary>
        private void DisplayNarrativeResult()
        {
            string strSampNo, strAcode;

            try
            {
                strSampNo = Convert.ToString(Session["SampleNo"]);
                string[] seledAnalysis = this.HiddenField1.Value.Split(new string[] { "#,#" }, StringSplitOptions.None);

                strAcode = seledAnalysis[0];

                // The current time is appended to the URL so each popup request has a different
                // address.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "MyScript",
                "OpenPopup('../WebExplorer/LWExpNarrativeResult.aspx?Acode=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(strAcode)) + "&SampNo=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(strSampNo)) + "&Test= RS' + (new Date()).getTime(), 400, 480, false, null, false);", true);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// For each sample row, hides the helper flag columns and shows each icon in cells 0 to 3
        /// only when its backing value is present. Here a flag of "0" hides the icon, unlike the
        /// result grid where "0" shows it.
        /// </summary>
        protected void SampleGridView_InitializeRow(object sender, RowEventArgs e)
        {
            try
            {
                if (e.Row.Items.FindItemByKey("ActComments").Column != null)
                {
                    e.Row.Items.FindItemByKey("ActComments").Column.Hidden = true;
                }

                if (e.Row.Items.FindItemByKey("ActSpecInfo").Column != null)
                {
                    e.Row.Items.FindItemByKey("ActSpecInfo").Column.Hidden = true;
                }

                if (e.Row.Items.FindItemByKey("ActObjectInfo").Column != null)
                {
                    e.Row.Items.FindItemByKey("ActObjectInfo").Column.Hidden = true;
                }

                try
                {
                    // The same REPORT/iReports choice as in BindGrid is applied per row. Failures
                    // are ignored because iReports may be absent.
                    if (e.Row.Items.FindItemByKey("REPORT") != null && e.Row.Items.FindItemByKey("REPORT").Column != null)
                    {
                        if (strWebReportPath != string.Empty)
                        {
                            e.Row.Items.FindItemByKey("REPORT").Column.Hidden = true;
                        }
                        else
                        {
                            e.Row.Items.FindItemByKey("iReports").Column.Hidden = true;
                        }
                    }
                }
                catch
                {

                }
                
                // Cells 0 to 3 are assumed to be template cells holding the comment, spec info,
                // objects and report images, in that order.
                System.Web.UI.WebControls.Image MyImage = (Image)((ControlDataItem)e.Row.Items[0]).FindControl("imgComment");
                if (MyImage != null)
                {
                    if (e.Row.Items.FindItemByKey("ActComments") == null || e.Row.Items.FindItemByKey("ActComments").Value == DBNull.Value || Convert.ToString(e.Row.Items.FindItemByKey("ActComments").Value) == "0")
                    {

                        MyImage.Visible = false;
                    }

                } 
                Image imgSpecInfo = (Image)((ControlDataItem)e.Row.Items[1]).FindControl("imgSpecInfo"); ;
                if (imgSpecInfo != null)
                {
                    if (e.Row.Items.FindItemByKey("ActSpecInfo") == null || e.Row.Items.FindItemByKey("ActSpecInfo").Value == DBNull.Value || Convert.ToString(e.Row.Items.FindItemByKey("ActSpecInfo").Value) == "0")
                    {

                        imgSpecInfo.Visible = false;
                    }
                }
                
                Image MyImageObject = (Image)((ControlDataItem)e.Row.Items[2]).FindControl("imgObjects");
                if (MyImageObject != null)
                {
                    if (e.Row.Items.FindItemByKey("ActObjectInfo") == null || e.Row.Items.FindItemByKey("ActObjectInfo").Value == DBNull.Value || Convert.ToString(e.Row.Items.FindItemByKey("ActObjectInfo").Value) == "0")
                    {
                        MyImageObject.Visible = false;
                    }
                }
                
                Image imgReports = (Image)((ControlDataItem)e.Row.Items[3]).FindControl("imgReports");
                if (imgReports != null)
                {
                    if (e.Row.Items.FindItemByKey("REPORT") == null || e.Row.Items.FindItemByKey("REPORT").Value == DBNull.Value || e.Row.Items.FindItemByKey("REPORT").Value.ToString() == "")
                    {

                        imgReports.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.DEBUG.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Binds ViewState["DsResult"] to the result grid when it has at least one row, and hides
        /// the grid otherwise.
        /// </summary>
        private void BindResultGrid()
        {
           
            ResultGridView.DataSource = null;
            ResultGridView.Rows.Clear();

            DataSet dsResult = new DataSet();
            if (ViewState["DsResult"] != null && ((DataSet)ViewState["DsResult"]).Tables.Count > 0 && ((DataSet)ViewState["DsResult"]).Tables[0].Rows.Count > 0)
            {
                dsResult = (DataSet)ViewState["DsResult"];
                ResultGridView.Visible = true;
                dsResult.Tables[0].TableName = "Analysis Data";

                ResultGridView.DataSource = dsResult;
                ResultGridView.DataBind();

                if (ResultGridView.Rows.Count > 0) // there may not have any result record exist if no analysis is assigned.
                {
                    return;
                }
            }
            else
            {
                ResultGridView.Visible = false;
            }
        }


        /// <summary>
        /// Sets each result row's icons from its cells and its background colour from the severity
        /// of its violation type. A row without a violation label asks for spec id 0.
        /// </summary>
        protected void ResultGridView_InitializeRow(object sender, RowEventArgs e)
        {
            try
            {
                System.Web.UI.WebControls.Image MyImage;

                // The comment icon shows for any non-empty comment, while the spec info and
                // objects icons show only for the "0" marker written by PopulateAnalysisDataTable.
                if (!string.IsNullOrEmpty(Convert.ToString(e.Row.Items.FindItemByKey("Comments").Value)))
                {
                    MyImage = (Image)((ControlDataItem)e.Row.Items[0]).FindControl("imgResComment");
                    if (MyImage != null)
                    {
                        MyImage.Visible = true;
                    }
                }
                else
                {
                    MyImage = (Image)((ControlDataItem)e.Row.Items[0]).FindControl("imgResComment");
                    if (MyImage != null)
                    {
                        MyImage.Visible = false;
                    }
                }
                

                if (!string.IsNullOrEmpty(Convert.ToString(e.Row.Items.FindItemByKey("SpecInfo").Value))
                    && Convert.ToString(e.Row.Items.FindItemByKey("SpecInfo").Value) == "0")
                {
                    MyImage = (Image)((ControlDataItem)e.Row.Items[1]).FindControl("imgResSpecInfo");
                    if (MyImage != null)
                    {
                        MyImage.Visible = true;
                    }
                }
                else
                {
                    MyImage = (Image)((ControlDataItem)e.Row.Items[1]).FindControl("imgResSpecInfo");
                    if (MyImage != null)
                    {
                        MyImage.Visible = false;
                    }
                }



                if (!string.IsNullOrEmpty(Convert.ToString(e.Row.Items.FindItemByKey("Objects").Value))
                    && Convert.ToString(e.Row.Items.FindItemByKey("Objects").Value) == "0")
                {
                    MyImage = (Image)((ControlDataItem)e.Row.Items[2]).FindControl("imgResObjects");
                    if (MyImage != null)
                    {
                        MyImage.Visible = true;

                    }
                }
                else
                {
                    MyImage = (Image)((ControlDataItem)e.Row.Items[2]).FindControl("imgResObjects");
                    if (MyImage != null)
                    {
                        MyImage.Visible = false;

                    }
                }

                // Cell 7 is ViolType in the column order built by btnTemp_Click.
                string strNarrativeRed = Convert.ToString(e.Row.Items[7].Value);
                int specId = 0;
                switch (strNarrativeRed)
                {
                    case "Lower Spec":
                        specId = 1;
                        break;
                    case "Lower Warn":
                        specId = 2;
                        break;
                    case "Target":
                        specId = 3;
                        break;
                    case "Upper Warn":
                        specId = 4;
                        break;
                    case "Upper Spec":
                        specId = 5;
                        break;
                    default:
                        break;
                }

                ValidateSampleSpecs theValidateStatus = new ValidateSampleSpecs(theConn);
                
                Spec theSpec = theValidateStatus.GetSpecNameAndSeverity(specId);
                // L and any unknown severity give purple, H gives red and M gives yellow.
                switch (theSpec.Severity.ToUpper())
                {
                    case "L":     //Its a low
                        e.Row.CssClass = "Grid_BackColor_Purple";
                        break;
                    case "H":     //Its a High
                        e.Row.CssClass = "Grid_BackColor_Red";
                        break;
                    case "M": // Its a Medium
                        e.Row.CssClass = "Grid_BackColor_Yellow";
                        break;
                    default:
                        e.Row.CssClass = "Grid_BackColor_Purple";
                        break;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.DEBUG.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }

        #region Report builder
        /// <summary>
        /// Fills the report drop-down with the file names of active report templates. The list is
        /// replaced only when at least one template is found. Errors get the SQL attached and are
        /// rethrown.
        /// </summary>
        private void LoadReport()
        {
            string szSQL = string.Empty; ;
            WebAuthentication theWebAuthentication = (WebAuthentication)(HttpContext.Current.Session["authenticateObject"]);
            
            try
            {
                DataSet dsReport = new DataSet();
                theConn = theWebAuthentication.CreateDatabase();
                szSQL = "SELECT OBJECTFILESPEC FROM FILEOBJMGMT WHERE OBJECTTYPE='CRYSTAL' AND CURRENT_STATE='ACTIVE' AND FILEOBJECTTYPE='WEBEXPREPORTTEMPLATE'";
                dsReport = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(szSQL, theWebAuthentication.DatabaseType));
                if (dsReport != null && dsReport.Tables[0].Rows.Count > 0)
                {
                    this.SelectReportDropDown.Items.Clear();
                    foreach (DataRow theDataRow in dsReport.Tables[0].Rows)
                    {
                        this.SelectReportDropDown.Items.Add(theDataRow[0].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                // LASTSQL is added when absent and filled when null. A value already set deeper in
                // the call chain is kept.
                if (!e.Data.Contains("LASTSQL"))
                {
                    e.Data.Add("LASTSQL", CommonFunctions.GetCommandString(szSQL, theWebAuthentication.DatabaseType));
                }
                else if (e.Data["LASTSQL"] == null)
                {
                    e.Data["LASTSQL"] = CommonFunctions.GetCommandString(szSQL, theWebAuthentication.DatabaseType);
                }

                throw e;
            }
        }

        /// <summary>
        /// Puts the comma-separated sample numbers from HiddenSampleList in the session and opens
        /// the report viewer for the chosen report.
        /// </summary>
        private bool ShowReportForSelSample(string rptName)
        {
            bool blnRtn = false;
            string lstSampNo = HiddenSampleList.Value;
            // Split returns at least one element, so an empty list still passes the check below as
            // one empty sample number.
            lstSampleNo = lstSampNo.Split(',').ToList();
            if (lstSampleNo.Count > 0)
            {
                String[] arrSampleNo = lstSampleNo.ToArray();
                Session["SelSampNo"] = arrSampleNo;
                Session["ReportType"] = "Explorer";
                string strpopupOpen = "OpenPopup('../Reports/RptViewer.aspx?ReportName=" + rptName + "&Test= RS' + (new Date()).getTime(), 690, 900, false, null, false, true);";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", strpopupOpen, true);
                blnRtn = true;
            }
            return blnRtn;
        }

        /// <summary>
        /// Returns the WEB_REPORT_PATH setting when it converts to true through
        /// ConvertStringToBool; otherwise it returns an empty string. The same stored value serves
        /// as both the switch and the path.
        /// </summary>
        internal string getWebReportPath()
        {
            string strReportPath = string.Empty;
            bool IsDisplayQuickWebReport = false;
            string szSQL = string.Empty;

            try
            {
                szSQL = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='WEB_REPORT_PATH'";
                object retVal = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(szSQL, DBType));
                IsDisplayQuickWebReport = retVal != null ? CommonFunctions.ConvertStringToBool(Convert.ToString(retVal)) : false;
                if (IsDisplayQuickWebReport)
                {
                    strReportPath = Convert.ToString(retVal);
                }
            }
            catch (Exception e)
            {
                if (!e.Data.Contains("LASTSQL"))
                {
                    e.Data.Add("LASTSQL", CommonFunctions.GetCommandString(szSQL, DBType));
                }
                else if (e.Data["LASTSQL"] == null)
                {
                    e.Data["LASTSQL"] = CommonFunctions.GetCommandString(szSQL, DBType);
                }

                throw e;
            }
            if (strReportPath != string.Empty && strReportPath.Contains(@"\"))
            {
                // Backslashes are doubled; a value of a\b comes back as a\\b.
                strReportPath = strReportPath.Replace(@"\", @"\\");
            }
            return strReportPath;
        }

        private bool IsDisplayContainerTest()
        {
            bool bRetVal = false;
            string szSQL = string.Empty;

            try
            {
                szSQL = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT='@CODE_IN_RESULTS'";
                object retVal = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(szSQL, DBType));
                bRetVal = retVal != null ? CommonFunctions.ConvertIntToBool(Convert.ToInt32(retVal)) : false;
            }
            catch (Exception e)
            {
                if (!e.Data.Contains("LASTSQL"))
                {
                    e.Data.Add("LASTSQL", CommonFunctions.GetCommandString(szSQL, DBType));
                }
                else if (e.Data["LASTSQL"] == null)
                {
                    e.Data["LASTSQL"] = CommonFunctions.GetCommandString(szSQL, DBType);
                }

                throw e;
            }
            return bRetVal;
        }
        #endregion

        /// <summary>
        /// Restores the user's saved explorer state. It reads the saved XML, takes the sample group
        /// as the grouping column, rebuilds the tree with the text box dates, runs the node-change
        /// logic, and reselects a saved root node. Nothing changes when the user has no saved row.
        /// </summary>
        private void SetLastAccessNode()
        {
            WebAuthentication theWebAuthentication = (WebAuthentication)(HttpContext.Current.Session["authenticateObject"]);
            theConn = theWebAuthentication.CreateDatabase();


            try
            {
                strSQL = "";
                // Either saved template type matches; ExecuteScalar returns the first column of
                // the first row found.
                strSQL = "SELECT URDATA FROM URESOURCE WHERE ((URTYPE = 'WBEXPTMP') OR(URTYPE = 'EXP_WEB' AND URVALUE = 'WEBEXPLORER')) AND UNUMBER = " + theWebAuthentication.UserID;
                object resValue = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL));
                XmlDocument TempDataDoc = new XmlDocument();
                if (resValue != null)
                {
                    XElement theTempData = XElement.Parse(resValue.ToString());
                    // A missing SampleGroup element gives an empty grouping name.
                    string strTempData = theTempData.Element("SampleGroup") != null ? Convert.ToString(theTempData.Element("SampleGroup").Value) : "";
                    strSelectedNode = strTempData;
                    // The rebuilt tree has no selected node: Mono's Nodes.Clear keeps the selection that .NET's drops.
                    if (MasterTreeView.SelectedNode != null) { MasterTreeView.SelectedNode.Selected = false; }
                    MasterTreeView.Nodes.Clear();
                    SampleGridView.DataSource = null;
                    ResultGridView.DataSource = null;
                   
                   // The date range is read again here because this method runs before the later
                   // BindGrid and on first loads as well.
                   theLWWebExbService.StartDate = DateTime.Parse(FromDateTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    theLWWebExbService.EndDate = DateTime.Parse(ToDateTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);

                   DateTime dtEndDAte = new DateTime(theLWWebExbService.EndDate.Year, theLWWebExbService.EndDate.Month,
                        theLWWebExbService.EndDate.Day, 23, 59, 59);
                   theLWWebExbService.EndDate = DateTime.Parse(dtEndDAte.ToString(), System.Globalization.CultureInfo.CurrentCulture);

                   
                    strSelectedFldName = theLWWebExbService.GetColumnName(strSelectedNode);
                    List<TreeNode> TreeNodeList = theLWWebExbService.ExplorerTreeNodes_Web(strSelectedFldName, ref noOfItemsFound);
                    this.MasterTreeView.Nodes.Add(TreeNodeList[0]);
                    if (ViewState["LWEXP_INTERNAL_PRIV"] != null && (bool)ViewState["LWEXP_INTERNAL_PRIV"])
                    {
                        this.MasterTreeView.Nodes.Add(TreeNodeList[1]);
                    }

                    //Add the Sample Status node
                    if (MasterTreeView.Nodes.Count > 1)
                    {
                        LWPlatform.Localize i18nLocalize = new LWPlatform.Localize();
                        int languageId = Convert.ToInt32(Session["SelLanguageId"]);
                        MasterTreeView.Nodes[1].Text = i18nLocalize.GetLocalText(languageId, 11730, "Status");
                    }




                    if ((boolRefreshClick) || (MasterTreeView.Nodes.Count > 0))
                    {
                        this.MasterTreeView.ExpandAll();
                        MasterTreeView_SelectedNodeChanged(null, null);
                    }

                    // TNODENAME looks like "TreeNode:Name". The 9-character prefix is cut, so
                    // "TreeNode:Status" gives "Status". The remaining name is then matched,
                    // ignoring case, against root nodes only.
                    if (TempDataDoc != null)
                    {
                        // Expand Node saved in XML
                        string strNodeSelect = theTempData.Attribute("TNODENAME") != null ? theTempData.Attribute("TNODENAME").Value : "";
                        if (strNodeSelect.StartsWith("TreeNode:"))
                        {
                            strNodeSelect = strNodeSelect.Substring(9, strNodeSelect.Length - 9);
                            foreach (TreeNode currentTreeNode1 in (MasterTreeView.Nodes))
                            {
                                if (currentTreeNode1.Text.ToUpper() == strNodeSelect.ToUpper())
                                {
                                    currentTreeNode1.Selected = true;
                                    this.MasterTreeView.ExpandAll();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType);
                }

                throw ex;
            }
        }

        /// <summary>
        /// Sets the page's fixed labels and title from the localization tables, using the session
        /// language id.
        /// </summary>
        private void LoadI18NStrings()
        {
            try
            {
                LWPlatform.Localize I18NLocalize = new LWPlatform.Localize();
                int iLanguageId = Convert.ToInt32(Session["SelLanguageId"]);

                this.LblFromDate.Text = I18NLocalize.GetLocalText(iLanguageId, 11342, "From Date");
                this.LblToDate.Text = I18NLocalize.GetLocalText(iLanguageId, 11341, "To Date");
                this.Title = UICommonFunctions.GetI18NString(12505, "Web Explorer");
                this.lblSampleStatus.Text = I18NLocalize.GetLocalText(iLanguageId, 0, "Sample Validation Pending");
                Session["CurrPageName"] = I18NLocalize.GetLocalText(iLanguageId, 12363, "Browse Data");
                this.SampleGridView.GroupingSettings.EmptyGroupAreaText = I18NLocalize.GetLocalText(iLanguageId, 12364, "Drag a column header here to group by that column");
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.DEBUG.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Runs before Page_Load. It sets the thread culture from the session, which drives the
        /// date patterns and DateTime.Parse on this page. CreateSpecificCulture is used because
        /// neutral cultures cannot format dates.
        /// </summary>
        protected override void InitializeCulture()
        {
            string webSiteCurrentCulture = (string)Session["CultureName"];

            if (!String.IsNullOrEmpty(webSiteCurrentCulture))
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(webSiteCurrentCulture);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(webSiteCurrentCulture);
            }
            base.InitializeCulture();
        }

        /// <summary>
        /// Looks up the LWEXPSHOWRAW privilege for the current user on every call. Errors pass to
        /// the caller.
        /// </summary>
        private bool IsPrivsLWExpShowRaw()
        {
            bool IsPrivsLWExpShowRaw = false;
            try
            {
                CommonFunctions theCmnFunction = new CommonFunctions(theConn);
                if (theCmnFunction.IsPrivilegeAvailable(intUserNo, "LWEXPSHOWRAW"))
                {
                    IsPrivsLWExpShowRaw = true;
                }
            }
            catch
            {
                throw;
            }
            return IsPrivsLWExpShowRaw;
        }

        /// <summary>
        /// An expired session goes to the login page. Otherwise a WebExceptionHandler is created
        /// with the exception and a fresh connection, and the object itself is not kept.
        /// </summary>
        private void LogErrorToDB(Exception ex)
        {
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                theWebAuthentication = ((WebAuthentication)(Session["authenticateObject"]));
                theConn = theWebAuthentication.CreateDatabase();

                new WebExceptionHandler(ex, theConn, "LWWebTop", "", "", theWebAuthentication);
            }
        }

    	protected void DoReport_Click(object sender, EventArgs e)
        {
            try
            {
                // The drop-down text is the report name passed in the viewer URL.
                ShowReportForSelSample(this.SelectReportDropDown.Text);

            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.DEBUG.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }

        protected void RefreshButton1_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshButton_Click(sender, e);
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.DEBUG.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Records what to refresh before reloading. With a selected node, its text is used and
        /// strNoChild is "yes"; with none, the saved grouping column is used and strNoChild is "".
        /// </summary>
        protected void RefreshButton_Click(object sender, EventArgs e)
        {
            try
            {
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
                boolRefreshClick = true;
                LoadData();
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.DEBUG.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }

        private void ShowHelp()
        {
            try
            {
                string strHelpLink = HelpMaps.GetHtmlHelpLink(HelpMaps.HelpMapIds.WEBEXP_PRODEXP_SAMPRESULTS);
                ((MasterPage_MasterPage)Page.Master).LitHelpLinkText = strHelpLink;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.DEBUG.ToString(), LWPlatform.Error.LOG_TYPE.TRACE.ToString());
            }
        }

        [WebMethod]
        public static void DeleteSession()
        {
            try
            {
                WebAuthentication TheWebAuthentication = (WebAuthentication)HttpContext.Current.Session["authenticateObject"];
                if (TheWebAuthentication != null)
                {
                    TheWebAuthentication.DeleteSession(HttpContext.Current.Session["WorkStationId"].ToString(), TheWebAuthentication.DatabaseName);
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.DEBUG.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }

        protected void btnUpdatePanel_Click(object sender, EventArgs e)
        {
            
        }

        protected void btnAsyncPostBackTrigger_Click(object sender, ImageClickEventArgs e)
        {
            // The async trigger rebuilds the result grid for the sample in HiddenSampNo.
            btnTemp_Click(this, EventArgs.Empty);
        }

    }
}
