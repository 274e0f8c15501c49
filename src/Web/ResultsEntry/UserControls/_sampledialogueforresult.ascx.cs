/*
 * Lets a user pick samples for results entry, either by typing sample ids or by running a stepped
 * query chosen from a Shared/Private tree. A query's criteria come from XML in DATASTORE rows and
 * fill a criteria table kept in Session["DtCriteria"]. Those criteria are combined into a WHERE
 * clause over SAMPLE joined to SUSERFLDS. Results live in Session["dsSampleResult"] and the chosen
 * ids in Session["SAMPLENOLIST"], so postbacks and grid paging keep them. Page_Load must run first
 * on each request because it creates theConnection. The host page reacts to EnterButtonClicked and
 * CancelButtonClicked and then reads GetSelectedSamples and GetSelectedResultTemplate.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;
using LWBusinessLayer;
using System.Xml;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.LayoutControls;
using System.Xml.Linq;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using Localize = LWPlatform.Localize;

public class SampleDialogueForResult : System.Web.UI.UserControl
{
    /// <summary>
    /// Server controls bound by ID from the control's markup. The code below looks up gridSample
    /// cells by the keys "Select" and "SampleID" and treats gridSample.Columns[3] as the user-field
    /// column, so those keys and that position must stay in step with the markup.
    /// </summary>
    protected System.Web.UI.WebControls.RadioButton optEnterSampleNo;
    protected System.Web.UI.WebControls.TextBox TxtSampleNo;
    protected System.Web.UI.WebControls.Button AddButton;
    protected System.Web.UI.WebControls.RadioButton optSampleByQuery;
    protected System.Web.UI.WebControls.TreeView SteppedTreeView;
    protected System.Web.UI.WebControls.Label LblAvailTemplate;
    protected System.Web.UI.WebControls.DropDownList DdlResTemplate;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label LblTotSample;
    protected System.Web.UI.WebControls.Label lblTotSamples;
    protected WebDataGrid gridCriteria;
    protected System.Web.UI.WebControls.ImageButton btnViewSelection;
    protected System.Web.UI.WebControls.ImageButton btnViewSelection1;
    protected System.Web.UI.WebControls.ImageButton btnEnterSelection;
    protected System.Web.UI.WebControls.ImageButton btnCancel;
    protected System.Web.UI.WebControls.ImageButton btnAsyncPostBackTrigger;
    protected System.Web.UI.UpdatePanel UpdatePanelCriteria;
    protected WebDataGrid gridSample;
    protected System.Web.UI.WebControls.CheckBox ChkSelectAll;
    protected System.Web.UI.WebControls.Button btnSelect;
    protected System.Web.UI.WebControls.HiddenField SelectedChkVal;
    protected System.Web.UI.WebControls.Label LblSampleFound;
    protected System.Web.UI.WebControls.HiddenField hdnSelectAll;
    protected System.Web.UI.UpdatePanel UpdatePanel2;
    protected WebSplitter WebSplitterRightPen;
    protected WebSplitter WebSplitterMain;
    protected System.Web.UI.UpdatePanel UpdatePanel1;

    /// <summary>
    /// Created from the session's WebAuthentication in Page_Load on every request. Every data
    /// method here uses it, so none of them can run before Page_Load has set it.
    /// </summary>
    private Database theConnection;
    /// <summary>
    /// Holds the statement most recently built by any method. The catch blocks copy it into the
    /// exception's Data under "LASTSQL". Because nested calls reuse this field, it reflects
    /// whichever statement was built last before a failure; for example, it holds the sample query
    /// when FillSampleBasedOnQuery fails inside FillUserDefaultSteppedQuery.
    /// </summary>
    private string strSQL;
    /// <summary>
    /// Set in Page_Load only to create theConnection; the other methods read the same
    /// authentication straight from Session["authenticateObject"].
    /// </summary>
    private WebAuthentication theWebAuthentication;

    /// <summary>
    /// A new table with no columns on each request. Page_Load replaces it with
    /// Session["DtCriteria"] in query mode, and the handlers that fill its rows by localized column
    /// name depend on that having happened. CreateDataTable adds columns to this instance only when
    /// the session has no table yet.
    /// </summary>
    private DataTable DtCriteria = new DataTable();
    /// <summary>
    /// Result of the last sample query. It is also kept in Session["dsSampleResult"], so Page_Load
    /// can rebind gridSample on postbacks without running the query again.
    /// </summary>
    private DataSet dsSampleResult = new DataSet();
    /// <summary>
    /// Selected sample ids. It starts empty on each request; most methods first replace it with the
    /// list in Session["SAMPLENOLIST"] and write it back after changing it.
    /// </summary>
    List<string> lstSampleNo = new List<string>();

    #region UIPERSONALIZATION
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    #endregion UIPERSONALIZATION

    /// <summary>
    /// Raised by OnClick after the selection list has been synced from the grid, sorted and stored,
    /// so a subscriber can then call GetSelectedSamples and GetSelectedResultTemplate.
    /// </summary>
    public event EventHandler EnterButtonClicked;
    /// <summary>
    /// Raised by OnCancelClick after btnCancel_Click has reset the buttons, grids and
    /// Session["SelSamples"].
    /// </summary>
    public event EventHandler CancelButtonClicked;

    #region Private Methods

    /// <summary>
    /// This method is used to fill in result template in ddl resultTemplate 
    /// </summary>
    private void FillResultTemplate()
    {
        try
        {
            WebAuthentication loginInfo = (WebAuthentication)Session["authenticateObject"];

            SampleDialogueClass theSampleDialogueClass = new SampleDialogueClass(theConnection);
            // Key3 serves as both text and value, so SetLastAccessResultTemplate and
            // GetSelectedResultTemplate work with the text alone. The list comes from
            // PopulateTemplateInResultEntry for the session's database name and type.
            DdlResTemplate.DataTextField = "Key3";
            DdlResTemplate.DataValueField = "Key3";
            DdlResTemplate.DataSource = theSampleDialogueClass.PopulateTemplateInResultEntry(loginInfo.DatabaseName, loginInfo.DatabaseType);
            DdlResTemplate.DataBind();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// This method is used to Fill In tree View with stepped query name
    /// </summary>
    private void FillSteppedQueryTreeView()
    {
        WebAuthentication loginInfo = (WebAuthentication)Session["authenticateObject"];
        try
        {
            TreeNode nParent = new TreeNode();
            TreeNode nChild = new TreeNode();
            SteppedTreeView.Nodes.Clear();

            //'Fill Shared Node
            strSQL = "Select Distinct Key3,'Y' as Shared from DATASTORE where Key1='STEPPED_QUERY' and Key2='ALL_USERS' " +
                    "Union " +
                    "Select Key3,'N' as Shared from DATASTORE where Key1='STEPPED_QUERY' and Key2='" + loginInfo.UserInitials.ToString().ToUpper() +
                    "' and Created_By='" + loginInfo.UserInitials.ToString().ToUpper() + "' order by Key3";


            // The union tags each Key3 with a Shared flag. Rows for STEPPED_QUERY under ALL_USERS
            // get 'Y'. Rows whose Key2 and Created_By both equal the user's upper-cased initials
            // get 'N'. Both lists come back in one table sorted by Key3 and are split by the two
            // Select calls.
            DataSet dsResult = theConnection.ExecuteDataSet(System.Data.CommandType.Text, CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));

            DataRow[] drResult = dsResult.Tables[0].Select(" Shared='Y'");
            nParent.Text = I18N.GetLocalText(12499,"Shared");
            // The group node's Text is localized, but its Value stays the fixed word "Shared" or
            // "Private". SteppedTreeView_SelectedNodeChanged compares against that fixed word to
            // tell a group node from a query and to pick the DATASTORE owner key.
            nParent.Value = "Shared";
            for (int k = 0; k < drResult.Length; k++)
            {
                nChild = new TreeNode();
                // Only Text is set. TreeNode.Value falls back to Text when no value was given, so
                // SelectedNode.Value later yields the query name that is used as Key3.
                nChild.Text = drResult[k].ItemArray[0].ToString();
                nParent.ChildNodes.Add(nChild);
            }
            SteppedTreeView.Nodes.Add(nParent);

            //'Fill Private Node
            drResult = dsResult.Tables[0].Select(" Shared='N'");
            nParent = new TreeNode();
            nParent.Text = I18N.GetLocalText(12500,"Private");
            nParent.Value = "Private";
            for (int k = 0; k < drResult.Length; k++)
            {
                nChild = new TreeNode();
                nChild.Text = drResult[k].ItemArray[0].ToString();
                nParent.ChildNodes.Add(nChild);
            }
            SteppedTreeView.Nodes.Add(nParent);
            // The Shared group is added first and the Private group second, each even when it has
            // no children, and both start collapsed.
            SteppedTreeView.CollapseAll();
        }
        catch (Exception ex)
        {
            // Attaches the failing SQL under "LASTSQL" only when no value is there yet, so a value
            // set by a deeper call's own catch is never overwritten. The same block recurs in each
            // data method below.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType);
            }
            throw ex;
        }
    }

    private void CreateDataTable()
    {
        try
        {
            // Builds the eight criteria columns once per session. If Session["DtCriteria"] already
            // exists nothing happens, and the field keeps its empty table with no columns; callers
            // then take the table from the session.
            if (Session["DtCriteria"] == null)
            {
                // Column order is relied on: SaveRecentAccessSteppedQuery reads ItemArray
                // positions 3 to 7 as No. Values, SQL Where, Criteria Type, Keyword and
                // ActFieldName. The names are localized, so every lookup elsewhere must use the
                // same I18N.GetLocalText call to reach the column.
                DataColumn col = new DataColumn(I18N.GetLocalText(12478,"Criteria Code"));
                DtCriteria.Columns.Add(col);
                col = new DataColumn(I18N.GetLocalText(12479,"Table Name"));
                DtCriteria.Columns.Add(col);
                col = new DataColumn(I18N.GetLocalText(12480,"Query Criteria"));
                DtCriteria.Columns.Add(col);
                col = new DataColumn(I18N.GetLocalText(12481,"No. Values"));
                DtCriteria.Columns.Add(col);
                col = new DataColumn(I18N.GetLocalText(12482,"SQL Where"));
                DtCriteria.Columns.Add(col);
                col = new DataColumn(I18N.GetLocalText(12483,"Criteria Type"));
                DtCriteria.Columns.Add(col);
                col = new DataColumn(I18N.GetLocalText(12484,"Keyword"));
                DtCriteria.Columns.Add(col);
                col = new DataColumn(I18N.GetLocalText(12485,"ActFieldName"));
                DtCriteria.Columns.Add(col);
                // A copy is stored, so later changes to this request's field do not reach the
                // session table until a method stores a new copy.
                Session["DtCriteria"] = DtCriteria.Copy();
                
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Filling Sample based on Defined Criteria
    /// </summary>
    private void FillSampleBasedOnQuery()
    {
        WebAuthentication loginInfo = (WebAuthentication)Session["authenticateObject"];
        try
        {
            // Cleared first, so a failure below leaves no stale result for Page_Load to rebind.
            Session["dsSampleResult"] = null;
            string strCombineSQL = "";
            string strColumns = "";
            string strJoin = "";
            string strArtFieldName = "";

            // Default join. It switches to an inner join on ANALYSIS as soon as any criterion's
            // Table Name is exactly "ANALYSIS", which limits results to samples that have an
            // ANALYSIS row.
            strJoin = " SAMPLE LEFT OUTER JOIN SUSERFLDS ON SAMPLE.SAMPNO=SUSERFLDS.SAMPNO ";
            SampleDialogueClass theParseXML = new SampleDialogueClass(theConnection);
            // Reads criteria from the bound gridCriteria rows, not from DtCriteria, so the grid
            // must be bound to the current criteria before this runs. Every non-empty SQL Where is
            // passed through ReverseParseXml and followed by " and ".
            foreach (GridRecord item in gridCriteria.Rows)
            {
                if (!string.IsNullOrEmpty(item.Items.FindItemByKey(I18N.GetLocalText(12482,"SQL Where")).Value.ToString()))
                {
                    strCombineSQL = strCombineSQL + theParseXML.ReverseParseXml(item.Items.FindItemByKey(I18N.GetLocalText(12482,"SQL Where")).Value.ToString()) + " and ";
                }
                strArtFieldName = item.Items.FindItemByKey(I18N.GetLocalText(12485,"ActFieldName")).Value.ToString().ToUpper();
                // The upper-cased field name is compared against this list. Status, location code,
                // location description and both dates already appear in the fixed SELECT list, and
                // USERFIELD1 and ANALYSIS.ACODE are skipped as well. Any other ActFieldName
                // becomes an extra column, in criteria order, aliased with GetDisplayColumnName.
                if ((strArtFieldName != "SAMPLE.SSTATUS") && (strArtFieldName != "SAMPLE.LOCCODE") && (strArtFieldName != "USERFIELD1") &&
                   (strArtFieldName != "SAMPLE.SUBDATE") && (strArtFieldName != "SAMPLE.COLDATE") && (strArtFieldName != "SAMPLE.LOCDESCR") && (strArtFieldName != "ANALYSIS.ACODE"))
                {
                    strColumns = strColumns + "," + item.Items.FindItemByKey(I18N.GetLocalText(12485,"ActFieldName")).Value.ToString() + " AS \"" +
                                                    theParseXML.GetDisplayColumnName(item.Items.FindItemByKey(I18N.GetLocalText(12485,"ActFieldName")).Value.ToString()) + "\"";
                }
                if (item.Items.FindItemByKey(I18N.GetLocalText(12479,"Table Name")).Value.ToString() == "ANALYSIS")
                {
                    strJoin = " SAMPLE INNER JOIN ANALYSIS ON SAMPLE.SAMPNO=ANALYSIS.SAMPNO LEFT OUTER JOIN SUSERFLDS ON SAMPLE.SAMPNO=SUSERFLDS.SAMPNO ";
                }

            }
            {
                {
                    //{72AF1BC0-997B-465e-889D-1EE9B33F1502} begin
                    {
                        // When no criterion has SQL Where text, the query is not run at all, and
                        // the sample grid is cleared instead of listing every sample.
                        if (strCombineSQL != "")
                        {
                            string strUserfields = theParseXML.GetFirstuserField(loginInfo.DatabaseName, loginInfo.DatabaseType);
                            // Cuts the trailing " and " at its last occurrence. For example, "A=1
                            // and B=2 and " becomes " WHERE A=1 and B=2". The last "and" is always
                            // the appended one, because every clause is followed by one.
                            strCombineSQL = " WHERE " + strCombineSQL.Substring(0, strCombineSQL.LastIndexOf("and")).Trim();

                            //'To Fill In Sample List by sample ownership
                            string strSampleOwnership = theParseXML.GetSampleOwnershipString(loginInfo.UserID);
                            // ANDed on when GetSampleOwnershipString returns text for the user's
                            // id; an empty string adds nothing.
                            if (strSampleOwnership != "")
                            {
                                strCombineSQL = strCombineSQL + " and " + strSampleOwnership;
                            }

                            //SQL Server
                            if (loginInfo.DatabaseType.ToUpper() == "SQLSERVER")
                            {
                                // The CASE maps SStatus codes I, C, V, R and B to queue names, and
                                // any other code yields NULL for Status because there is no ELSE.
                                // strUserfields is placed directly after FR_LOCCODE, so when it is
                                // not empty it must bring its own leading comma.
                                strSQL = "Select Distinct SAMPLE.SAMPNO as SAMPLEID,case when SStatus='I' then 'Pending' " +
                                "when SStatus='C' then 'Validation Queue' when SStatus='V' then 'Report Queue' " +
                                " when SStatus='R' then 'Invoice Queue' when SStatus='B' then 'Inactive' End as Status " +
                                ",loccode as FR_LOCCODE" + strUserfields + ", SUBDATE as Submitted, COLDATE as Collected,LOCDESCR AS \"LK Location Descript\" " + strColumns +
                                " from  " + strJoin + strCombineSQL;
                            }

                                //Oracle and Access
                            else
                            {

                                strSQL = "Select Distinct SAMPLE.SAMPNO as SAMPLEID,case when SStatus='I' then 'Pending' " +
                                         "when SStatus='C' then 'Validation Queue' when SStatus='V' then 'Report Queue' " +
                                         " when SStatus='R' then 'Invoice Queue' when SStatus='B' then 'Inactive' End as Status " +
                                         ",loccode as FR_LOCCODE" + strUserfields + ",SUBDATE as Submitted, COLDATE as Collected,LOCDESCR AS \"LK Location Descript\" " + strColumns +
                                         " from  " + strJoin + strCombineSQL;
                                // Same statement text as the SQL Server branch. The only
                                // difference is that for other database types the grid's
                                // DataKeyFields name is upper-cased.
                                gridSample.DataKeyFields = gridSample.DataKeyFields.ToUpper();
                            }

                            // The statement goes through GetCommandString for the session's
                            // database type. The result is kept in session so postbacks can rebind
                            // it without a new query.
                            dsSampleResult = theConnection.ExecuteDataSet(System.Data.CommandType.Text, CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
                            Session["dsSampleResult"] = dsSampleResult;
                            // Zero rows alerts the user and disables Enter Selection with the
                            // faded image. Otherwise Enter is enabled and the count is shown; for
                            // example, 42 rows gives "Number of samples found: 42".
                            if (dsSampleResult.Tables[0].Rows.Count == 0)
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12530,"No samples were found for specified query criteria") + "')", true);
                                // "No samples were found for specified query criteria" //{0298DA52-BC05-46ed-8706-97B2C45EC5CF}
                                btnEnterSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Enter_Selection_Fad.gif";
                                btnEnterSelection.Enabled = false;
                            }
                            else
                            {
                                btnEnterSelection.Enabled = true;
                                btnEnterSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Enter_Selection_Reg.gif";
                                LblSampleFound.Text = UICommonFunctions.GetI18NString(10213,"Number of samples found") + ": " + dsSampleResult.Tables[0].Rows.Count;
                                //Number of samples found:
                            }

                            //To add the Userfield column in grid(Last control is always Userfield)
                            string strField = string.Empty;

                            // Takes the part after the last dot; for example, ",SUSERFLDS.FIELDA"
                            // gives "FIELDA". Without a dot LastIndexOf returns -1, so the whole
                            // string is used. The column is inserted at index 3 only once per
                            // grid, and BindSampleGridData then makes that index read-only.
                            strField = strUserfields.Substring(strUserfields.LastIndexOf('.') + 1);
                            BoundDataField dfUserFld = new BoundDataField(true);
                            dfUserFld.DataFieldName = strField;
                            dfUserFld.Key = strField;
                            dfUserFld.Header.Text = strField;
                            dfUserFld.Width = Unit.Pixel(125);
                            if (gridSample.Columns.FromKey(strField) == null)
                            {
                                gridSample.Columns.Insert(3, dfUserFld);
                            }

                            // Binding runs before the selection reset below. BindSampleGridData's
                            // call to ShowSelectedSampleNos therefore first ticks rows from the
                            // old list, and the reset then replaces those ticks.
                            BindSampleGridData(dsSampleResult);

                            ChkSelectAll.Enabled = true;
                            // Starts a fresh selection and calls the select-all handler directly,
                            // so every displayed row is ticked and its id added to
                            // Session["SAMPLENOLIST"].
                            lstSampleNo.Clear();
                            Session["SAMPLENOLIST"] = null;
                            ChkSelectAll.Checked = true;
                            ChkSelectAll_CheckedChanged(null, null);
                        }
                        else
                        {
                            // Without criteria the previous result is removed from the session and
                            // the grid, so Page_Load has nothing to rebind.
                            Session["dsSampleResult"] = null;
                            gridSample.DataSource = null;
                            gridSample.DataBind();
                            LblSampleFound.Text = string.Empty;
                        }
                    }
                    //{72AF1BC0-997B-465e-889D-1EE9B33F1502} end
                }
            }
           
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// Bind the Sample Grid
    /// </summary>
    /// <param name="dsSampleResult"></param>
    private void BindSampleGridData(DataSet dsSampleResult)
    {
        try
        {
            // Null is bound when no result exists, which empties the grid.
            gridSample.DataSource = null;
            if (dsSampleResult != null)
            {
                if (dsSampleResult.Tables.Count > 0)
                {
                    //set PrimaryKey 
                    DataColumn[] PrimaryKeyColumns = new DataColumn[1];
                    // DataColumnCollection name lookup ignores case when there is no exact match,
                    // so "SampleId" finds the SAMPLEID alias produced by both query paths.
                    PrimaryKeyColumns[0] = dsSampleResult.Tables[0].Columns["SampleId"];
                    dsSampleResult.Tables[0].PrimaryKey = PrimaryKeyColumns;
                }
            }
            gridSample.DataSource = dsSampleResult;
            gridSample.DataBind();
            
            //Code to Disable Enter Functionality on Sample Grid
            EditingColumnSetting disableSampleEnterSetting = new EditingColumnSetting();
            // Column 3 is the user-field column that FillSampleBasedOnQuery inserts, and its cell
            // editing is switched off. The setting is added only when none exists for that key, so
            // repeated binds do not pile up settings. The grid must have at least four columns
            // here.
            disableSampleEnterSetting.ColumnKey = gridSample.Columns[3].Key;
            disableSampleEnterSetting.ReadOnly = true;
            if (!gridSample.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Contains(gridSample.Columns[3].Key))
            {
                gridSample.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Add(disableSampleEnterSetting);
            }

            //Binding I18N string
            LoadI18NStringsForGrid(gridSample);

            // After the headers are localized, the checkboxes are redrawn from the session list,
            // so ticks survive rebinding and paging.
            ShowSelectedSampleNos();
        }
        catch
        {
            throw;
        }
    }
    /// <summary>
    /// Save the recently accessed stepped query criteria for the user
    /// </summary>
    private void SaveRecentAccessSteppedQuery()
    {
        WebAuthentication loginInfo = (WebAuthentication)Session["authenticateObject"];
        try
        {
            // Nothing is saved unless the session holds criteria with at least one row, so an
            // empty criteria set never replaces the user's last saved query.
            if (Session["DtCriteria"] != null)
            {
                DataTable dtCriteria = (DataTable)Session["DtCriteria"];
                if (dtCriteria.Rows.Count > 0)
                {

                    SampleDialogueClass theParseXML = new SampleDialogueClass(theConnection);
                    // FillUserDefaultSteppedQuery reads back this exact shape: one
                    // StepQueryCriterion per row, with the attributes CritCode, CritTable,
                    // CritDescription, CritType, NoOfValues, CritValues, Keyword and ActFieldName.
                    // SQL Where is stored as CritValues after ParseXml. A criterion type of DATE
                    // gets SelectSingleDate="NO"; any other type gets EnterTextValue="NO". Values
                    // go through FixSingleQuotes4SQL before the XML text is placed inside a quoted
                    // SQL literal below.
                    XElement Xele = new XElement("AppCNFInfo",
                                         new XAttribute("IncludeSelfWithFamily", "YES"),
                                         new XElement("StepQueryInfo",
                                             new XAttribute("SaveToCrossReference", "YES"),
                                             from DataRow drTable in dtCriteria.Rows
                                             select new XElement("StepQueryCriterion",
                                                 new XAttribute("CritCode", CommonFunctions.FixSingleQuotes4SQL(drTable[I18N.GetLocalText(12478, "Criteria Code")].ToString())),
                                                 new XAttribute("CritTable", CommonFunctions.FixSingleQuotes4SQL(drTable[I18N.GetLocalText(12479,"Table Name")].ToString())),
                                                 new XAttribute("CritDescription", CommonFunctions.FixSingleQuotes4SQL(drTable[I18N.GetLocalText(12480,"Query Criteria")].ToString())),
                                                 new XAttribute("CritType", CommonFunctions.FixSingleQuotes4SQL(drTable[I18N.GetLocalText(12483,"Criteria Type")].ToString())),
                                                 drTable.ItemArray[5].ToString().ToUpper().Trim() == "DATE" ? new XAttribute("SelectSingleDate", "NO") : new XAttribute("EnterTextValue", "NO"),
                                                 new XAttribute("NoOfValues", CommonFunctions.FixSingleQuotes4SQL(drTable.ItemArray[3].ToString())),
                                                 new XAttribute("CritValues", CommonFunctions.FixSingleQuotes4SQL(theParseXML.ParseXml(drTable.ItemArray[4].ToString()))),
                                                 new XAttribute("Keyword", CommonFunctions.FixSingleQuotes4SQL(theParseXML.ParseXml(drTable.ItemArray[6].ToString()))),
                                                 new XAttribute("ActFieldName", CommonFunctions.FixSingleQuotes4SQL(theParseXML.ParseXml(drTable.ItemArray[7].ToString()))))
                                      )
                         );
                    // One row per user is kept under CNF/SAMPSELCOMP/initials. A count of zero or
                    // an empty result leads to an insert, and anything else to an update of that
                    // row. Both timestamps are set to today's date without the time.
                    strSQL = "Select Count(*) as TotalCount  from Datastore where key1='CNF' and key2='SAMPSELCOMP' and Key3 ='" + loginInfo.UserInitials.ToString().ToUpper() + "'";
                    object objSQL = theConnection.ExecuteScalar(System.Data.CommandType.Text, CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));

                    if ((Convert.ToString(objSQL) == "") || (Convert.ToString(objSQL) == "0"))
                    {
                        strSQL = "Insert into DATASTORE (Key1,Key2,Key3,Version,Data,DateTime_Created,Created_By,DateTime_Modified,Modified_By,hsec) values " +
                                " ('CNF','SAMPSELCOMP','" + loginInfo.UserInitials.ToString().ToUpper() + "','1','" + Xele.ToString() + "'," + CommonFunctions.QueryDateTime(DateTime.Now.Date, loginInfo.DatabaseType) + ",'" + loginInfo.UserInitials.ToString().ToUpper() + "'," + CommonFunctions.QueryDateTime(DateTime.Now.Date, loginInfo.DatabaseType) + ",'" + loginInfo.UserInitials.ToString().ToUpper() + "'," + loginInfo.HSec + ")";

                    }
                    else
                    {
                        strSQL = "Update DATASTORE set Data ='" + Xele.ToString() + "',DateTime_Created=" + CommonFunctions.QueryDateTime(DateTime.Now.Date, loginInfo.DatabaseType) + ",Created_By='" + loginInfo.UserInitials.ToString().ToUpper() + "',DateTime_Modified=" + CommonFunctions.QueryDateTime(DateTime.Now.Date, loginInfo.DatabaseType) + ",Modified_By='" + loginInfo.UserInitials.ToString().ToUpper() + "', hsec = " + loginInfo.HSec + " where  Key1='CNF' and Key2='SAMPSELCOMP' and Key3='" + loginInfo.UserInitials.ToString().ToUpper() + "'";

                    }

                    theConnection.ExecuteNonQuery(System.Data.CommandType.Text, CommonFunctions.GetCommandString(strSQL));
                }
            }
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL,  loginInfo.DatabaseType);
            }
            throw ex;
        }

    }

    /// <summary>
    /// Fill User default sample generation xml setting
    /// </summary>
    private void FillUserDefaultSteppedQuery()
    {
        WebAuthentication loginInfo = (WebAuthentication)Session["authenticateObject"];
        try
        {
            // Requires Session["DtCriteria"] to hold the table that CreateDataTable built. Its
            // rows are cleared and the sample grid is emptied before loading, so a user with no
            // saved row ends up with empty grids.
            DtCriteria = Session["DtCriteria"] as DataTable;
            strSQL = "";
            DtCriteria.Clear();
            gridSample.DataSource = null;
            gridSample.DataBind();
            LblSampleFound.Text = string.Empty;

            //If the User has his own entry in Datastore Table
            strSQL = "Select Data from DATASTORE where Key1='CNF' and Key2='SAMPSELCOMP' and Key3='" + loginInfo.UserInitials.ToString().ToUpper() + "'";
            // Reads the XML last written by SaveRecentAccessSteppedQuery for this user. With no
            // row nothing below runs, and no query is executed.
            object objSampleRange = theConnection.ExecuteScalar(System.Data.CommandType.Text, CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            XmlDocument xDoc = new XmlDocument();
            if (objSampleRange != null)
            {
                xDoc.LoadXml(objSampleRange.ToString());

                DataRow dr;
                XmlNodeList xSampleRange = xDoc.SelectNodes("//StepQueryCriterion");


                for (int i = 0; i < xSampleRange.Count; i++)
                {
                    if (xSampleRange[i] != null)
                    {
                        XmlAttributeCollection selectedNodeAttCollection = xSampleRange[i].Attributes;

                        // Each StepQueryCriterion becomes one criteria row, and a missing
                        // attribute becomes an empty string. A non-empty Keyword is turned into
                        // SQL by GetDateFromKeyword each time the query is loaded, and the raw
                        // keyword is kept in the Keyword column. Otherwise the stored CritValues
                        // becomes SQL Where.
                        dr = DtCriteria.NewRow();
                        dr[I18N.GetLocalText(12478,"Criteria Code")] = selectedNodeAttCollection["CritCode"] != null ? selectedNodeAttCollection["CritCode"].Value.ToString() : "";
                        dr[I18N.GetLocalText(12479,"Table Name")] = selectedNodeAttCollection["CritTable"] != null ? selectedNodeAttCollection["CritTable"].Value.ToString() : "";
                        dr[I18N.GetLocalText(12480,"Query Criteria")] = selectedNodeAttCollection["CritDescription"] != null ? selectedNodeAttCollection["CritDescription"].Value.ToString() : "";
                        dr[I18N.GetLocalText(12481,"No. Values")] = selectedNodeAttCollection["NoOfValues"] != null ? selectedNodeAttCollection["NoOfValues"].Value.ToString() : "";
                        if (selectedNodeAttCollection["Keyword"] != null)
                        {
                            if (Convert.ToString(selectedNodeAttCollection["Keyword"].Value) != "")
                            {
                                // The keyword is upper-cased first because GetDateFromKeyword
                                // searches for upper-case tokens and splits on "AND".
                                dr[I18N.GetLocalText(12482,"SQL Where")] = GetDateFromKeyword(selectedNodeAttCollection["Keyword"].Value.ToString().ToUpper());
                                dr[I18N.GetLocalText(12484,"Keyword")] = selectedNodeAttCollection["Keyword"].Value.ToString();
                            }
                            else
                            {
                                dr[I18N.GetLocalText(12482,"SQL Where")] = selectedNodeAttCollection["CritValues"] != null ? selectedNodeAttCollection["CritValues"].Value.ToString() : "";
                            }
                            
                        }
                        else
                        {
                            dr[I18N.GetLocalText(12482,"SQL Where")] = selectedNodeAttCollection["CritValues"] != null ? selectedNodeAttCollection["CritValues"].Value.ToString() : "";
                        }
                        dr[I18N.GetLocalText(12483,"Criteria Type")] = selectedNodeAttCollection["CritType"] != null ? selectedNodeAttCollection["CritType"].Value.ToString() : "";
                        dr[I18N.GetLocalText(12485,"ActFieldName")] = selectedNodeAttCollection["ActFieldName"] != null ? selectedNodeAttCollection["ActFieldName"].Value.ToString() : "";
                        DtCriteria.Rows.Add(dr);
                    }
                }
                // Bound before FillSampleBasedOnQuery runs, because that method reads the grid
                // rows rather than the table.
                gridCriteria.DataSource = DtCriteria;
                gridCriteria.DataBind();

                LoadI18NStringsForGrid(gridCriteria);
                Session["DtCriteria"] = DtCriteria.Copy();
                // Enter Selection is left disabled here. FillSampleBasedOnQuery enables it when
                // the query returns rows.
                if (DtCriteria.Rows.Count > 0)
                {
                    btnViewSelection.Enabled = true;
                    btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Reg.gif";
                    SetPrevillege();
                    btnEnterSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Enter_Selection_Fad.gif";
                    btnEnterSelection.Enabled = false;
                }
                // Cleared before the query runs; FillSampleBasedOnQuery sets it again and runs the
                // select-all handler when rows come back.
                ChkSelectAll.Checked = false;
                FillSampleBasedOnQuery();
            }
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// This method is used to check previllege for stepped query btn
    /// </summary>
    private void HasPrevillege()
    {
        try
        {
            // Both buttons start faded and disabled. Loading criteria or samples later turns them
            // back on.
            btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Fad.gif";
            btnEnterSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Enter_Selection_Fad.gif";
            btnViewSelection.Enabled = false;
            btnEnterSelection.Enabled = false;

            WebAuthentication loginInfo = (WebAuthentication)Session["authenticateObject"];

            SampleDialogueClass objSample = new SampleDialogueClass(theConnection);
            // The configure flag is kept in ViewState, so it follows this control across postbacks
            // and is what SetPrevillege reads. The private and public save flags go to Session
            // instead.
            ViewState["HasConfigurePrivs"] = objSample.IsUserPrivileged("SQ_CONFIGURE", loginInfo.UserID);
            Session["HasPrivatePrivs"] = objSample.IsUserPrivileged("SQ_SAVE_PRIVATE", loginInfo.UserID);
            Session["HasPublicPrivs"] = objSample.IsUserPrivileged("SQ_SAVE_PUBLIC", loginInfo.UserID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// This method is Used to set previllge after fill in stepped query
    /// </summary>
    private void SetPrevillege()
    {
        try
        {
            // Convert.ToBoolean of a missing ViewState entry gives false, so without a stored flag
            // Enter Selection stays disabled.
            if (Convert.ToBoolean(ViewState["HasConfigurePrivs"]) == true)
            {
                btnEnterSelection.Enabled = true;
                btnEnterSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Enter_Selection_Reg.gif";
            }
            else
            {
                btnEnterSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Enter_Selection_Fad.gif";
                btnEnterSelection.Enabled = false;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To save information like sample no. or Stepped Query in Datastore:CNF:RESULTSENTRY6
    /// </summary>
    /// <param name="strUserEnterSample"></param>
    private void SaveContext(string strUserEnterSample)
    {
        WebAuthentication loginInfo = (WebAuthentication)Session["authenticateObject"];
        try
        {
            // gLASTRET holds the selected template text, and SampleSelect holds the mode,
            // "EnterSample" or "SearchSample". SetLastAccessResultTemplate and SetLastSampleSelect
            // read these two back. The remaining elements are fixed values written unchanged on
            // every save.
            XElement Xele = new XElement("app",
                             new XAttribute("name", "ResultsEntry6"),
                             new XElement("form",
                             new XAttribute("name", "ResultsEntry6.bas"),
                             new XElement("gLASTRET", DdlResTemplate.SelectedItem.Text),
                             new XElement("SampleSelect", strUserEnterSample),
                             new XElement("AuditCols", "7"),
                             new XElement("AuditColWidth1", "20"),
                             new XElement("AuditColWidth2", "12"),
                             new XElement("AuditColWidth3", "12"),
                             new XElement("AuditColWidth4", "12"),
                             new XElement("AuditColWidth5", "6"),
                             new XElement("AuditColWidth6", "20"),
                             new XElement("AuditColWidth7", "20"),
                             new XElement("HistCols", "6"),
                             new XElement("HistColWidth1", "9"),
                             new XElement("HistColWidth2", "10.25"),
                             new XElement("HistColWidth3", "5.25"),
                             new XElement("HistColWidth4", "5.875"),
                             new XElement("HistColWidth5", "8.125"),
                             new XElement("HistColWidth6", "7.125"),
                             new XElement("SCEnterAction", "2"),
                             new XElement("MCEnterAction", "1"),
                             new XElement("mLastOpenNode", "SIDN_PROMPT"),
                             new XElement("LastPath", "C:\\Program Files\\GalleVan\\PRILETOR\\"),
                             new XElement("LastWC", "*.TXT"),
                             new XElement("WCCOUNT", "1"),
                             new XElement("EXTENSION1", "*.txt")
                             )
                             );

            // Same insert-or-update pattern as SaveRecentAccessSteppedQuery, under
            // CNF/RESULTSENTRY6 for the user's upper-cased initials. Here single quotes in the XML
            // are doubled before the text goes into the SQL literal, and the dates come from
            // LWAuthenticateUtility.QueryDateTime.
            strSQL = "Select Count(*) as TotalCount  from Datastore where key1='CNF' and key2='RESULTSENTRY6' and key3='" + loginInfo.UserInitials.ToString().ToUpper() + "'";
            object objSQL = theConnection.ExecuteScalar(System.Data.CommandType.Text, CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            if ((Convert.ToString(objSQL) == "") || (Convert.ToString(objSQL) == "0"))
            {
                strSQL = "Insert into DATASTORE (Key1,Key2,Key3,Version,Data,DateTime_Created,Created_By,DateTime_Modified,Modified_By,hsec) values " +
                " ('CNF','RESULTSENTRY6','" + loginInfo.UserInitials.ToString().ToUpper() + "','1','" + Xele.ToString().Replace("'", "''") + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now.Date, loginInfo.DatabaseType) + ",'" + loginInfo.UserInitials.ToString().ToUpper() + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now.Date, loginInfo.DatabaseType) + ",'" + loginInfo.UserInitials.ToString().ToUpper() + "'," + loginInfo.HSec + ")";
            }
            else
            {
                strSQL = "Update DATASTORE set Data ='" + Xele.ToString().Replace("'", "''") + "',DateTime_Created=" + LWAuthenticateUtility.QueryDateTime(DateTime.Now.Date, loginInfo.DatabaseType) + ",Created_By='" + loginInfo.UserInitials.ToString().ToUpper() + "',DateTime_Modified=" + LWAuthenticateUtility.QueryDateTime(DateTime.Now.Date, loginInfo.DatabaseType) + ",Modified_By='" + loginInfo.UserInitials.ToString().ToUpper() + "', hsec = " + loginInfo.HSec + " where  Key1='CNF' and Key2='RESULTSENTRY6' and key3='" + loginInfo.UserInitials.ToString().ToUpper() + "'";
            }
            theConnection.ExecuteNonQuery(System.Data.CommandType.Text, CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));

            // Re-runs the client tab script after the postback; the same call ends most of the
            // handlers below.
            ScriptManager.RegisterStartupScript(this, GetType(), "aaaa", "TabsDivClick3('A1');", true);
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL,  loginInfo.DatabaseType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// This method is used to Set Last Access Result template in ddl 
    /// </summary>
    private void SetLastAccessResultTemplate()
    {
        WebAuthentication loginInfo = (WebAuthentication)Session["authenticateObject"];
        try
        {
            // Reads the context that SaveContext stored. With no row the dropdown keeps its
            // default selection. With a row, the first item whose text equals the saved gLASTRET,
            // ignoring case and surrounding spaces, is selected.
            strSQL = "Select Data from DATASTORE where Key1='CNF' and Key2='RESULTSENTRY6' and key3='" + loginInfo.UserInitials.ToString().ToUpper() + "'";
            object objSampleRange = theConnection.ExecuteScalar(System.Data.CommandType.Text, CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            XmlDocument xDoc = new XmlDocument();
            if (objSampleRange != null)
            {
                xDoc.LoadXml(objSampleRange.ToString());

                XmlNodeList xSampleRange = xDoc.SelectNodes("//gLASTRET");
                // ClearSelection runs first, so at most one item ends up selected.
                DdlResTemplate.ClearSelection();
                for (int i = 0; i < DdlResTemplate.Items.Count; i++)
                {
                    if (DdlResTemplate.Items[i].Text.ToUpper() == xSampleRange[0].InnerText.ToString().Trim().ToUpper())
                    {
                        DdlResTemplate.Items[i].Selected = true;
                        break;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL,  loginInfo.DatabaseType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// to set last sample select
    /// </summary>
    private void SetLastSampleSelect()
    {
        WebAuthentication loginInfo = (WebAuthentication)Session["authenticateObject"];
        try
        {
            // With no saved row the radio buttons keep their markup state. Otherwise only a
            // SampleSelect value of exactly "EnterSample" after trimming chooses sample-id entry;
            // any other value, or a missing element, chooses query mode.
            strSQL = "Select Data from DATASTORE where Key1='CNF' and Key2='RESULTSENTRY6' and key3='" + loginInfo.UserInitials.ToString().ToUpper() + "'";
            object objSampleRange = theConnection.ExecuteScalar(System.Data.CommandType.Text, CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            XmlDocument xDoc = new XmlDocument();
            if (objSampleRange != null)
            {
                xDoc.LoadXml(objSampleRange.ToString());

                XmlNodeList xSampleRange = xDoc.SelectNodes("//SampleSelect");
                if (xSampleRange.Count > 0)
                {
                    if (Convert.ToString(xSampleRange[0].InnerText).Trim() == "EnterSample")
                    {
                        optEnterSampleNo.Checked = true;
                        optSampleByQuery.Checked = false;
                        // Calls the mode handler directly. That handler also clears the selection
                        // and results held in session and writes the context back through
                        // SaveContext.
                        optEnterSampleNo_CheckedChanged(null, null);
                    }
                    else
                    {
                        optSampleByQuery.Checked = true;
                        optEnterSampleNo.Checked = false;
                    }
                }
                else
                {
                    optSampleByQuery.Checked = true;
                    optEnterSampleNo.Checked = false;
                }
            }
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL,  loginInfo.DatabaseType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// Filling Sample based on Sample id
    /// </summary>
    private void FillSampleBasedOnSampleId()
    {
        WebAuthentication loginInfo = (WebAuthentication)Session["authenticateObject"];
        try
        {
            string strCombineSQL = "";
            string strColumns = "";
            string strJoin = "";


            // Uses the same base query and ownership filter as the query path. No criteria columns
            // are added and the ANALYSIS join is never used here.
            strJoin = " SAMPLE LEFT OUTER JOIN SUSERFLDS ON SAMPLE.SAMPNO=SUSERFLDS.SAMPNO ";
            SampleDialogueClass theParseXML = new SampleDialogueClass(theConnection);
            string strUserfields = theParseXML.GetFirstuserField(loginInfo.DatabaseName, loginInfo.DatabaseType);


            // Session["SelSamples"] holds the quoted, comma-separated ids built by
            // AddButton_Click. For example, "'S1','S2'" gives WHERE SAMPLE.SAMPNO in ('S1','S2').
            // strColumns stays empty, and this path does not insert the user-field grid column.
            strCombineSQL = " WHERE SAMPLE.SAMPNO in (" + Convert.ToString(Session["SelSamples"]) + ")";

            //'To Fill In Sample List by sample ownership
            string strSampleOwnership = theParseXML.GetSampleOwnershipString(loginInfo.UserID);
            if (strSampleOwnership != "")
            {
                strCombineSQL = strCombineSQL + " and " + strSampleOwnership;
            }

            //SQL srver
            if (loginInfo.DatabaseType.ToUpper(CultureInfo.InvariantCulture) == "SQLSERVER")
            {
                strSQL = "Select Distinct SAMPLE.SAMPNO as SAMPLEID,case when SStatus='I' then 'Pending' " +
                "when SStatus='C' then 'Validation Queue' when SStatus='V' then 'Report Queue' " +
                " when SStatus='R' then 'Invoice Queue' when SStatus='B' then 'Inactive' End as Status " +
                ",loccode as FR_LOCCODE" + strUserfields + ",SUBDATE as Submitted, COLDATE as Collected," +
                "LOCDESCR AS \"LK Location Descript\" " + strColumns +
                " from  " + strJoin + strCombineSQL;
            }
            //Access & Oracle
            else
            {
                strSQL = "Select Distinct SAMPLE.SAMPNO as SAMPLEID,case when SStatus='I' then 'Pending' " +
                "when SStatus='C' then 'Validation Queue' when SStatus='V' then 'Report Queue' " +
                " when SStatus='R' then 'Invoice Queue' when SStatus='B' then 'Inactive' End as Status " +
                ",loccode as FR_LOCCODE" + strUserfields + ",SUBDATE as Submitted, COLDATE as Collected," +
                "LOCDESCR AS \"LK Location Descript\" " + strColumns +
                " from  " + strJoin + strCombineSQL;

            }

            // Stored in session for postback rebinding, like the query path. When there are zero
            // rows, the alert is shown and the empty result is still bound.
            dsSampleResult = theConnection.ExecuteDataSet(System.Data.CommandType.Text, CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            Session["dsSampleResult"] = dsSampleResult;
            if (dsSampleResult.Tables[0].Rows.Count == 0 || dsSampleResult == null)
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12530, "No samples were found for specified query criteria") + "')", true);
            }
            BindSampleGridData(dsSampleResult);
            // The count shown here is gridSample.Rows.Count after binding, whereas the query path
            // counts the data table's rows.
            LblSampleFound.Text = UICommonFunctions.GetI18NString(10213, "Number of samples found") + ": " + gridSample.Rows.Count.ToString();
            ChkSelectAll.Enabled = true;
            // Enter Selection is enabled here without the privilege or row-count checks used in
            // query mode.
            btnEnterSelection.Enabled = true;
            btnEnterSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Enter_Selection_Reg.gif";
            // Adds the id just typed, upper-cased, with IsSelectAll set to true, so an id already
            // in the list is kept rather than toggled off. AddButton_Click clears TxtSampleNo only
            // after this method returns, and this line depends on that.
            AddSampleNoToList(Convert.ToString(TxtSampleNo.Text).ToUpper(), true);
            ShowSelectedSampleNos();

        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL,  loginInfo.DatabaseType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// This method is used to load Localized strings of the grid column headers
    /// </summary>
    /// <param name="theWebDataGrid"></param>
    private void LoadI18NStringsForGrid(WebDataGrid theWebDataGrid)
    {
        try
        {
            // Columns keep their Key and only Header.Text is localized, so lookups by "Select" and
            // "SampleID" still work afterwards. The "Select" column's header is left alone.
            foreach (GridField dataFieldColumn in theWebDataGrid.Columns)
            {
                if (!(dataFieldColumn.Key == "Select"))
                {
                    switch (dataFieldColumn.Key)
                    {
                        // The two location columns take their header from DataFieldLookup, which
                        // receives the localized key and a LOCATION or LOCATION_DESCRIPTION lookup
                        // type. Every other column uses the plain localized key.
                        case "Location code": 
                            dataFieldColumn.Header.Text = LWBusinessLayer.DataFieldLookup.GetLookUpString(UICommonFunctions.GetI18NString(dataFieldColumn.Key), DataFieldLookup.LookUpFieldType.LOCATION, theConnection);
                            break;

                        case "Location Description (DSCR)": 
                            dataFieldColumn.Header.Text = LWBusinessLayer.DataFieldLookup.GetLookUpString(UICommonFunctions.GetI18NString(dataFieldColumn.Key), DataFieldLookup.LookUpFieldType.LOCATION_DESCRIPTION, theConnection);
                            break;

                        default:
                            dataFieldColumn.Header.Text = UICommonFunctions.GetI18NString(dataFieldColumn.Key);
                            break;
                    }
                }
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// To Set I18N Strings
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
            Localize theLocalize = new Localize();
            // Convert.ToInt32 gives 0 when no language id is in session. Failures are logged
            // instead of rethrown, so a missing label does not stop the page load.
            int currLangId = Convert.ToInt32(Session["SelLanguageId"]);
            optEnterSampleNo.Text = theLocalize.GetLocalText(currLangId, 12325, "Enter Sample Id");
            optSampleByQuery.Text = theLocalize.GetLocalText(currLangId, 12326, "Search Samples by Query");
            Label1.Text = theLocalize.GetLocalText(currLangId, 12125, "Stepped query criteria") + ":";
            LblTotSample.Text = theLocalize.GetLocalText(currLangId, 12321, "Total Samples") + ":";
            LblAvailTemplate.Text = theLocalize.GetLocalText(currLangId, 12327, "Available Templates");
            ChkSelectAll.Text = theLocalize.GetLocalText(currLangId, 12328, "Select All");
           
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Enabled.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }

    /// <summary>
    /// This method is used to check checkboxes for selected rows accross pages
    /// </summary>
    public void ShowSelectedSampleNos()
    {
        try
        {
            // Uses the session list when present; otherwise the field's current list is used.
            if (Session["SAMPLENOLIST"] != null)
            {
                lstSampleNo = Session["SAMPLENOLIST"] as List<string>;
            }

            // Runs only when the grid has rows and a "Select" cell. All checkboxes are cleared
            // first, then a row is ticked when its SampleID text equals an id in the list, so the
            // ticks mirror the list exactly. Each row scans the whole list.
            if (gridSample.Rows.Count > 0 && gridSample.Rows[0].Items.FindItemByKey("Select") != null)
            {
                foreach (GridRecord samplerecord in gridSample.Rows)
                {
                    samplerecord.Items.FindItemByKey("Select").Value = false;
                }

                foreach (GridRecord samplerecord in gridSample.Rows)
                {
                    for (int i = 0; i < lstSampleNo.Count; i++)
                    {
                        if (Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value) == Convert.ToString(lstSampleNo[i]))
                        {
                            samplerecord.Items.FindItemByKey("Select").Value = true;
                            break;
                        }
                    }
                }
            }
        }
        catch
        {
            throw;
        }

    }

    private void AddSampleNoToList(string strSampNo, bool IsSelectAll)
    {
        try
        {
            if (Session["SAMPLENOLIST"] != null)
            {
                lstSampleNo = Session["SAMPLENOLIST"] as List<string>;
            }
            // Toggles the id unless IsSelectAll is true. With the list ["A"], ("A", false) removes
            // A, ("A", true) keeps it, and ("B", either value) adds B.
            if (!lstSampleNo.Contains(strSampNo))
            {
                lstSampleNo.Add(strSampNo);
            }
            else
            {
                if (!IsSelectAll)
                {
                    lstSampleNo.Remove(strSampNo);
                }
            }

            // The select-all handler is detached while Checked is set and reattached afterwards.
            // The box ends checked only when the grid's row count equals the list size, for
            // example 10 rows and 10 ids.
            ChkSelectAll.CheckedChanged -= new EventHandler(ChkSelectAll_CheckedChanged);
            if (gridSample.Rows.Count == lstSampleNo.Count)
            {
                ChkSelectAll.Checked = true;
            }
            else
            {
                ChkSelectAll.Checked = false;
            }
            ChkSelectAll.CheckedChanged += new EventHandler(ChkSelectAll_CheckedChanged);

            //Set Session 
            Session["SAMPLENOLIST"] = lstSampleNo;

        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// This method is used to log Application Exception to Database
    /// </summary>
    /// <param name="ex"></param>
    private void LogErrorToDB(Exception ex)
    {
        // When the session is lost, the user is sent to the login page instead. Otherwise a
        // WebExceptionHandler is constructed with the exception, a new Database from the session
        // credentials, the name "LWWebTop" and the session authentication; nothing further is done
        // with the object here.
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
        }
        else
        { 
            WebAuthentication theAuth = (WebAuthentication)Session["authenticateObject"];
            Database db = theAuth.CreateDatabase();
            WebExceptionHandler webExceptionHandler = new WebExceptionHandler(ex, db, "LWWebTop", "", "", theAuth);
        }
        
    }

    /// <summary>
    /// This method is used to display total sample inot label from sample table
    /// </summary>
    private int DisplayTotalSample()
    {
        WebAuthentication loginInfo = (WebAuthentication)Session["authenticateObject"];
        try
        {
            //Get Total Sample from Database
            strSQL = "Select Count(SAMPNO) as TotalSample from SAMPLE";
            // Counts every SAMPLE row without the ownership filter; Page_Load calls this on every
            // request to fill lblTotSamples. A null scalar converts to 0.
            object TotalSample = theConnection.ExecuteScalar(System.Data.CommandType.Text, CommonFunctions.GetCommandString(strSQL,  loginInfo.DatabaseType));

            return Convert.ToInt32(TotalSample);
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL,  loginInfo.DatabaseType);
            }
            throw ex;
        }
    }
    #endregion Pivate Methods

    #region Public Methods

    /// <summary>
    /// This method is used to convert Sample Collection into datatable
    /// </summary>
    /// <returns></returns>
    public DataTable GetSelectedSamples()
    {
        try
        {
            // One column named SAMPLEId, with rows in list order; OnClick sorts the list before
            // raising EnterButtonClicked. An empty list gives a table with no rows.
            DataTable dtSelSamples = new DataTable();
            DataColumn dtSampelColumn = new DataColumn("SAMPLEId");
            dtSelSamples.Columns.Add(dtSampelColumn);

            if (Session["SAMPLENOLIST"] != null)
            {
                lstSampleNo = Session["SAMPLENOLIST"] as List<string>;
            }

            DataRow drSample;
            for (int i = 0; i < lstSampleNo.Count; i++)
            {
                drSample = dtSelSamples.NewRow();
                drSample[0] = Convert.ToString(lstSampleNo[i]);

                dtSelSamples.Rows.Add(drSample);
            }
            return dtSelSamples;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// This method is used to pass selected resultTemplate to ResultEntry class
    /// </summary>
    /// <returns></returns>
    public string GetSelectedResultTemplate()
    {
        try
        {
            // The text equals the bound Key3, because FillResultTemplate uses Key3 for both text
            // and value.
            return DdlResTemplate.SelectedItem.Text.ToString();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    /// <summary>
    /// This methos is used  to convert Keyword string into sql 
    /// </summary>
    /// <param name="strKeyword"></param>
    /// <returns></returns>
    private string GetDateFromKeyword(string strKeyword)  
    {
        try
        {
            SampleDialogueClass theSampleDialogueClass = new SampleDialogueClass(theConnection);
            WebAuthentication loginInfo = (WebAuthentication)Session["authenticateObject"];

            // Splits the upper-cased keyword on "AND" into a lower-bound part and an upper-bound
            // part. Part 1 is read without a length check, so a keyword must contain "AND".
            string[] split = { "AND" };
            string[] strKeywords = strKeyword.Split(split, StringSplitOptions.None);
            string strVal = "";

            // In each part, the first token found, tried in the order D-, D+, YS, YE, MS, ME, QS,
            // QE, marks where the date expression starts. Everything from there to the end of the
            // part, trimmed, is replaced by a date literal. A token at index 0 is not matched. For
            // example, in "COLDATE >= MS" the token "MS" is found at index 11, giving "MS".
            if (strKeywords.Length > 0)
            {
                //First Keyword
                if (strKeywords[0].IndexOf("D-") > 0)
                {
                    strVal = strKeywords[0].Substring(strKeywords[0].IndexOf("D-"), strKeywords[0].Length - strKeywords[0].IndexOf("D-")).Trim();
                }
                else if (strKeywords[0].IndexOf("D+") > 0)
                {
                    strVal = strKeywords[0].Substring(strKeywords[0].IndexOf("D+"), strKeywords[0].Length - strKeywords[0].IndexOf("D+")).Trim();
                }
                else if (strKeywords[0].IndexOf("YS") > 0)
                {
                    strVal = strKeywords[0].Substring(strKeywords[0].IndexOf("YS"), strKeywords[0].Length - strKeywords[0].IndexOf("YS")).Trim();
                }
                else if (strKeywords[0].IndexOf("YE") > 0)
                {
                    strVal = strKeywords[0].Substring(strKeywords[0].IndexOf("YE"), strKeywords[0].Length - strKeywords[0].IndexOf("YE")).Trim();
                }
                else if (strKeywords[0].IndexOf("MS") > 0)
                {
                    strVal = strKeywords[0].Substring(strKeywords[0].IndexOf("MS"), strKeywords[0].Length - strKeywords[0].IndexOf("MS")).Trim();
                }
                else if (strKeywords[0].IndexOf("ME") > 0)
                {
                    strVal = strKeywords[0].Substring(strKeywords[0].IndexOf("ME"), strKeywords[0].Length - strKeywords[0].IndexOf("ME")).Trim();
                }
                else if (strKeywords[0].IndexOf("QS") > 0)
                {
                    strVal = strKeywords[0].Substring(strKeywords[0].IndexOf("QS"), strKeywords[0].Length - strKeywords[0].IndexOf("QS")).Trim();
                }
                else if (strKeywords[0].IndexOf("QE") > 0)
                {
                    strVal = strKeywords[0].Substring(strKeywords[0].IndexOf("QE"), strKeywords[0].Length - strKeywords[0].IndexOf("QE")).Trim();
                }

                if (strVal != "")
                {
                    // The token text goes to SampleDialogueClass.GetDateFromKeyword, and the
                    // returned string is parsed with the current culture. The lower bound is then
                    // formatted by this class's static QueryDateTime. Replace swaps every
                    // occurrence of that text within the part.
                    strKeywords[0] = strKeywords[0].Replace(strVal, QueryDateTime(DateTime.Parse(theSampleDialogueClass.GetDateFromKeyword(strVal), System.Globalization.CultureInfo.CurrentCulture), loginInfo.DatabaseType));
                }


                //Second Keyword
                strVal = "";
                if (strKeywords[1].IndexOf("D-") > 0)
                {
                    strVal = strKeywords[1].Substring(strKeywords[1].IndexOf("D-"), strKeywords[1].Length - strKeywords[1].IndexOf("D-")).Trim();
                }
                else if (strKeywords[1].IndexOf("D+") > 0)
                {
                    strVal = strKeywords[1].Substring(strKeywords[1].IndexOf("D+"), strKeywords[1].Length - strKeywords[1].IndexOf("D+")).Trim();
                }
                else if (strKeywords[1].IndexOf("YS") > 0)
                {
                    strVal = strKeywords[1].Substring(strKeywords[1].IndexOf("YS"), strKeywords[1].Length - strKeywords[1].IndexOf("YS")).Trim();
                }
                else if (strKeywords[1].IndexOf("YE") > 0)
                {
                    strVal = strKeywords[1].Substring(strKeywords[1].IndexOf("YE"), strKeywords[1].Length - strKeywords[1].IndexOf("YE")).Trim();
                }
                else if (strKeywords[1].IndexOf("MS") > 0)
                {
                    strVal = strKeywords[1].Substring(strKeywords[1].IndexOf("MS"), strKeywords[1].Length - strKeywords[1].IndexOf("MS")).Trim();
                }
                else if (strKeywords[1].IndexOf("ME") > 0)
                {
                    strVal = strKeywords[1].Substring(strKeywords[1].IndexOf("ME"), strKeywords[1].Length - strKeywords[1].IndexOf("ME")).Trim();
                }
                else if (strKeywords[1].IndexOf("QS") > 0)
                {
                    strVal = strKeywords[1].Substring(strKeywords[1].IndexOf("QS"), strKeywords[1].Length - strKeywords[1].IndexOf("QS")).Trim();
                }
                else if (strKeywords[1].IndexOf("QE") > 0)
                {
                    strVal = strKeywords[1].Substring(strKeywords[1].IndexOf("QE"), strKeywords[1].Length - strKeywords[1].IndexOf("QE")).Trim();
                }

                if (strVal != "")
                {
                    // The upper bound adds 23.9999 hours, which is 23 h 59 min 59.64 s, so a
                    // midnight date moves to the last second of that day. It is formatted by
                    // CommonFunctions.QueryDateTime rather than the local method.
                    strKeywords[1] = strKeywords[1].Replace(strVal, CommonFunctions.QueryDateTime(DateTime.Parse(theSampleDialogueClass
                        .GetDateFromKeyword(strVal), System.Globalization.CultureInfo.CurrentCulture).AddHours(23.9999), loginInfo.DatabaseType));
                }

            }
            // The parts are rejoined with a lower-case " and "; any spaces that were next to the
            // original AND stay in the parts.
            return strKeywords[0] + " and " + strKeywords[1];
        }
        catch (Exception ex)
        {
            throw ex;
        }



    }
    #endregion Public Methods
    /// <summary>
    /// Formats a date/time value as a literal for the given database type
    /// </summary>
    /// <param name="dateTime"></param>
    /// <param name="databaseType"></param>
    public static string QueryDateTime(DateTime dateTime, string databaseType)
    {
        try
        {
            string sqlDateTime = "";
            // Matching is exact and case-sensitive against "MSAccess", "SQLServer" and "Oracle",
            // and any other type returns an empty string. In the custom format, "/" and ":" are
            // the current culture's date and time separators. Access wraps the date in #, SQL
            // Server in quotes, and Oracle in TO_DATE with the mask mm/dd/yyyy hh24:mi:ss.
            if (databaseType == "MSAccess")
            {
                sqlDateTime = "#" + dateTime.ToString("MM/dd/yyyy HH:mm:ss") + "#";
            }
            if (databaseType == "SQLServer")
            {
                sqlDateTime = "'" + dateTime.ToString("MM/dd/yyyy HH:mm:ss") + "'";
            }
            if (databaseType == "Oracle")
            {
                sqlDateTime = "TO_DATE('" + string.Format("{0:MM/dd/yyyy HH:mm:ss}", dateTime) + "','mm/dd/yyyy hh24:mi:ss')";
            }
            return sqlDateTime;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            //'If Loginname/Sessions have been lost
            if (Session["UserName"] == null)
            {
                // A missing UserName means the session is gone; the user is redirected to the
                // login page and nothing else here runs.
                Response.Redirect("../Login.aspx");
            }
            else
            {
                // SetSize is emitted on every request, on the first load and on postbacks alike.
                ScriptManager.RegisterStartupScript(this, GetType(), "aaaa", "SetSize();", true);

                theWebAuthentication = (WebAuthentication)Session["authenticateObject"];
                // Must come before any data call below. lblTotSamples is refreshed from the
                // database on every request.
                theConnection = theWebAuthentication.CreateDatabase();
                lblTotSamples.Text = DisplayTotalSample().ToString();

                if (!IsPostBack)
                {
                    // First load only: the button images and their hover swaps use the image
                    // folder for the session language.
                    btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Reg.gif";
                    btnViewSelection.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Hov.gif';");
                    btnViewSelection.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Reg.gif';");
                    btnEnterSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Enter_Selection_Reg.gif";
                    btnEnterSelection.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Enter_Selection_Hov.gif';");
                    btnEnterSelection.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Enter_Selection_Reg.gif';");
                    btnCancel.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                    btnCancel.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
                    btnCancel.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");
		
                    // Order matters here. Privileges are stored before any criteria load, so
                    // SetPrevillege can read the ViewState flag. Templates are bound before
                    // SetLastAccessResultTemplate selects one. SetLastSampleSelect sets the radio
                    // buttons that decide below whether the saved query is loaded.
                    LoadI18NStrings();
                    HasPrevillege();
                    // A fresh load starts with an empty selection list in session and, a few lines
                    // down, an empty Session["SelSamples"].
                    lstSampleNo.Clear();
                    Session["SAMPLENOLIST"] = lstSampleNo;
                    FillSteppedQueryTreeView();
                    FillResultTemplate();
                    SetLastAccessResultTemplate();
                    SetLastSampleSelect();
                    Session["SelSamples"] = "";
                    // Query mode builds the criteria table if needed, then loads and runs the
                    // user's last saved query. Sample-id mode only drops any stored result.
                    if (optSampleByQuery.Checked == true)
                    {
                        CreateDataTable();
                        FillUserDefaultSteppedQuery();
                    }
                    else
                    {
                        Session["dsSampleResult"] = null;
                    }
                }
                // On every request in query mode, DtCriteria is replaced by the session table,
                // which gives event handlers a table with columns to add rows to. When the table
                // has rows, it is rebound to gridCriteria and saved again as the user's recent
                // query, so that DATASTORE row is rewritten on each such request.
                if (optSampleByQuery.Checked == true)
                {
                    CreateDataTable();
                    if (Session["DtCriteria"] != null)
                    {
                        DtCriteria = (DataTable)Session["DtCriteria"];
                        if (DtCriteria.Rows.Count > 0)
                        {
                            gridCriteria.DataSource = DtCriteria;
                            gridCriteria.DataBind();

                            LoadI18NStringsForGrid(gridCriteria);
                            SaveRecentAccessSteppedQuery();
                        }
                    }
                }
                // Postbacks rebind gridSample from the session result during Load, before the
                // control's event handlers run, so those handlers find the grid rows.
                if (IsPostBack)
                {
                    BindSampleGridData(Session["dsSampleResult"] as DataSet);
                }

                // In sample-id mode the criteria grid is emptied on every request.
                if (Convert.ToString(Session["EnterSampleNoChecked"]) == "TRUE")
                {
                    gridCriteria.DataSource = null;
                    gridCriteria.DataBind();
                    DtCriteria.Clear();
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure during load, including the first-load steps, goes to LogErrorToDB.
            LogErrorToDB(ex);
        }


    }

    protected void SteppedTreeView_SelectedNodeChanged(object sender, EventArgs e)
    {
        WebAuthentication loginInfo = (WebAuthentication)Session["authenticateObject"];
        try
        {
            // The previous criteria, results and View Selection state are reset before the new
            // node is examined.
            strSQL = "";
            DtCriteria.Clear();
            btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Fad.gif";
            btnViewSelection.Enabled = false;
            gridSample.DataSource = null;
            gridSample.DataBind();
            LblSampleFound.Text = string.Empty;
            // Selecting a group node itself only clears the dialog. The check is on Value, so a
            // query named exactly "Shared" or "Private" is handled the same way.
            if (SteppedTreeView.SelectedNode.Value.ToString() == "Shared")
            {
                Session["dsSampleResult"] = null;
                ChkSelectAll.Checked = false;
                ChkSelectAll.Enabled = false;
                gridCriteria.DataSource = null;
                gridCriteria.DataBind();
                return;
            }
            else if (SteppedTreeView.SelectedNode.Value.ToString() == "Private")
            {
                Session["dsSampleResult"] = null;
                ChkSelectAll.Checked = false;
                ChkSelectAll.Enabled = false;
                gridCriteria.DataSource = null;
                gridCriteria.DataBind();
                return;
            }



            // The parent's fixed Value picks the DATASTORE owner key: ALL_USERS for shared
            // queries, or the user's upper-cased initials for private ones. Single quotes in the
            // query name are doubled for the Key3 literal.
            if (SteppedTreeView.SelectedNode.Parent.Value.ToString().Trim() == "Shared")
            {
                strSQL = "Select Data from DATASTORE where Key1='STEPPED_QUERY' and Key2='ALL_USERS' and Key3='" + SteppedTreeView.SelectedNode.Value.ToString().Replace("'", "''") + "'";
            }
            if (SteppedTreeView.SelectedNode.Parent.Value.ToString().Trim() == "Private")
            {
                strSQL = "Select Data from DATASTORE where Key1='STEPPED_QUERY' and Key2='" + loginInfo.UserInitials.ToString().ToUpper() + "' and Key3='" + SteppedTreeView.SelectedNode.Value.ToString().Replace("'", "''") + "'";
            }
            object objSteppedData = theConnection.ExecuteScalar(System.Data.CommandType.Text, CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            XmlDocument xDoc = new XmlDocument();
            // objSteppedData is the Data column of the matching row. Its StepQueryCriterion
            // elements are parsed exactly as in FillUserDefaultSteppedQuery, so a change to the
            // attribute handling has to be made in both places.
            xDoc.LoadXml(objSteppedData.ToString());
            DataRow dr;
            XmlNodeList xAppCNFInfo = xDoc.SelectNodes("//StepQueryCriterion");
            for (int i = 0; i < xAppCNFInfo.Count; i++)
            {
                if (xAppCNFInfo[i] != null)
                {
                    XmlAttributeCollection selectedNodeAttCollection = xAppCNFInfo[i].Attributes;

                    // DtCriteria is the session table that Page_Load assigned in query mode, and
                    // NewRow needs its localized columns.
                    dr = DtCriteria.NewRow();
                    dr[I18N.GetLocalText(12478,"Criteria Code")] = selectedNodeAttCollection["CritCode"] != null ? selectedNodeAttCollection["CritCode"].Value.ToString() : "";
                    dr[I18N.GetLocalText(12479,"Table Name")] = selectedNodeAttCollection["CritTable"] != null ? selectedNodeAttCollection["CritTable"].Value.ToString() : "";
                    dr[I18N.GetLocalText(12480,"Query Criteria")] = selectedNodeAttCollection["CritDescription"] != null ? selectedNodeAttCollection["CritDescription"].Value.ToString() : "";
                    dr[I18N.GetLocalText(12481,"No. Values")] = selectedNodeAttCollection["NoOfValues"] != null ? selectedNodeAttCollection["NoOfValues"].Value.ToString() : "";
                    if (selectedNodeAttCollection["Keyword"] != null)
                    {
                        if (Convert.ToString(selectedNodeAttCollection["Keyword"].Value) != "")
                        {
                            dr[I18N.GetLocalText(12482, "SQL Where")] = GetDateFromKeyword(selectedNodeAttCollection["Keyword"].Value.ToString().ToUpper());
                            dr[I18N.GetLocalText(12484,"Keyword")] = selectedNodeAttCollection["Keyword"].Value.ToString();
                        }
                        else
                        {
                            dr[I18N.GetLocalText(12482,"SQL Where")] = selectedNodeAttCollection["CritValues"] != null ? selectedNodeAttCollection["CritValues"].Value.ToString() : "";
                        }

                    }
                    else
                    {
                        dr[I18N.GetLocalText(12482,"SQL Where")] = selectedNodeAttCollection["CritValues"] != null ? selectedNodeAttCollection["CritValues"].Value.ToString() : "";
                    }

                    dr[I18N.GetLocalText(12483,"Criteria Type")] = selectedNodeAttCollection["CritType"] != null ? selectedNodeAttCollection["CritType"].Value.ToString() : "";
                    dr[I18N.GetLocalText(12485,"ActFieldName")] = selectedNodeAttCollection["ActFieldName"] != null ? selectedNodeAttCollection["ActFieldName"].Value.ToString() : "";
                    DtCriteria.Rows.Add(dr);
                }
            }

            gridCriteria.DataSource = DtCriteria;
            gridCriteria.DataBind();
            LoadI18NStringsForGrid(gridCriteria);
            // A copy is stored, so the session keeps the loaded criteria independent of this
            // request's table.
            Session["DtCriteria"] = DtCriteria.Copy();


            if (DtCriteria.Rows.Count > 0)
            {
                btnViewSelection.Enabled = true;
                btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Reg.gif";
                SetPrevillege();
                btnEnterSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Enter_Selection_Fad.gif";
                btnEnterSelection.Enabled = false;
            }
            // The selected query name is kept under the session key "SelecetdQuery", spelled as
            // shown.
            Session["SelecetdQuery"] = SteppedTreeView.SelectedNode.Value.ToString();
            ChkSelectAll.Checked = false;
            // Saving comes before running the query, so the chosen criteria become the user's
            // default even if the query then fails.
            SaveRecentAccessSteppedQuery();
            FillSampleBasedOnQuery();
            ScriptManager.RegisterStartupScript(this, GetType(), "aaaa", "TabsDivClick3('A1');", true);
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }

    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {
            // Resets the buttons, tree selection, both grids and Session["SelSamples"], then
            // notifies the host through OnCancelClick. Session["SAMPLENOLIST"] and
            // Session["dsSampleResult"] are not changed here.
            Session["NewQueryFlag"] = false;
            btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Fad.gif";
            btnEnterSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Enter_Selection_Fad.gif";
            btnViewSelection.Enabled = false;
            btnEnterSelection.Enabled = false;

            if ((SteppedTreeView.SelectedNode != null))
            {
                SteppedTreeView.SelectedNode.Selected = false;
            }

            gridCriteria.DataSource = null;
            gridCriteria.DataBind();
            DtCriteria.Clear();
            SteppedTreeView.CollapseAll();

            gridSample.DataSource = null;
            gridSample.DataBind();
            LblSampleFound.Text = string.Empty;

            ChkSelectAll.Enabled = false;
            LblSampleFound.Text = "";
            ScriptManager.RegisterStartupScript(this, GetType(), "aaaa", "TabsDivClick3('A1');", true);
            Session["SelSamples"] = "";
        	OnCancelClick(sender);
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Enabled.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }

    protected virtual void OnCancelClick(object sender)
    {
        try
        {
        	// Raised only when a handler is attached, with a new empty EventArgs.
        	if (CancelButtonClicked != null)
            	CancelButtonClicked(sender, new EventArgs());
            
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    protected void btnViewSelection1_Click(object sender, EventArgs e)
    {
        try
        {
            // Re-runs the query from the criteria currently bound to gridCriteria, which Page_Load
            // rebinds from session on this postback in query mode.
            FillSampleBasedOnQuery();
            ScriptManager.RegisterStartupScript(this, GetType(), "aaaa", "TabsDivClick3('A1');", true);
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }

    protected void ChkSelectAll_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            if (Session["SAMPLENOLIST"] != null)
            {
                lstSampleNo = Session["SAMPLENOLIST"] as List<string>;
            }
            // Checking the box ticks every grid row and adds each row's id once. hdnSelectAll is
            // set to "true" here, and this handler writes no other value to it.
            if (ChkSelectAll.Checked == true)
            {
                hdnSelectAll.Value = "true";
                foreach (GridRecord samplerecord in gridSample.Rows)
                {
                    samplerecord.Items.FindItemByKey("Select").Value = true;
                }
            }
            else
            {
                foreach (GridRecord samplerecord in gridSample.Rows)
                {
                    samplerecord.Items.FindItemByKey("Select").Value = false;
                }
            }
            if (ChkSelectAll.Checked == true)
            {
                foreach (GridRecord samplerecord in gridSample.Rows)
                {
                    if (!lstSampleNo.Contains(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value)))
                    {
                        lstSampleNo.Add(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value));
                    }
                }
            }
            else
            {
                // When the box is unchecked, every Select cell has just been set to false, so this
                // loop removes each displayed row's id from the list. Ids of rows not shown in the
                // grid stay selected.
                foreach (GridRecord samplerecord in gridSample.Rows)
                {
                    if (samplerecord.Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("TRUE"))
                    {
                        if (!lstSampleNo.Contains(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value)))
                        {
                            lstSampleNo.Add(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value));
                        }
                    }
                    else
                    {
                        if (lstSampleNo.Contains(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value)))
                        {
                            lstSampleNo.Remove(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value));
                        }
                    }
                }
            }
            Session["SAMPLENOLIST"] = lstSampleNo;
            ScriptManager.RegisterStartupScript(this, GetType(), "aaaa", "TabsDivClick3('A1');", true);
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Enabled.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }

    protected virtual void OnClick(object sender)
    {
        try
        {
        	if (Session["SAMPLENOLIST"] != null)
            {
                lstSampleNo = Session["SAMPLENOLIST"] as List<string>;
            }

            foreach (GridRecord samplerecord in gridSample.Rows)
            {
                // Syncs the list with the grid: a row whose Select value reads TRUE in any case
                // adds its id once, and a null or any other value removes it.
                if ((samplerecord.Items.FindItemByKey("Select").Value != null) && (samplerecord.Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("TRUE")))
                {
                    if (!lstSampleNo.Contains(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value)))
                    {
                        lstSampleNo.Add(samplerecord.Items.FindItemByKey("SampleID").Value.ToString());
                    }
                }
                else
                {
                    if (lstSampleNo.Contains(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value)))
                    {
                        lstSampleNo.Remove(samplerecord.Items.FindItemByKey("SampleID").Value.ToString());
                    }
                }
            }


            //Sort the Sample No.
            lstSampleNo.Sort();
            // The list has just been sorted with the default string comparer, for example S10
            // before S2. The select-all box is then synced as in AddSampleNoToList: it is checked
            // only when the grid rows and the ids are equal in number.
            ChkSelectAll.CheckedChanged -= new EventHandler(ChkSelectAll_CheckedChanged);
            if (gridSample.Rows.Count == lstSampleNo.Count)
            {
                ChkSelectAll.Checked = true;
            }
            else
            {
                ChkSelectAll.Checked = false;
            }
            ChkSelectAll.CheckedChanged += new EventHandler(ChkSelectAll_CheckedChanged);

            //Set Session 
            Session["SAMPLENOLIST"] = lstSampleNo;
            // In sample-id mode the criteria grid is cleared before the host is notified.
            if (Session["EnterSampleNoChecked"] != null)
            {
                if (Convert.ToString(Session["EnterSampleNoChecked"]) == "TRUE")
                {
                    gridCriteria.DataSource = null;
                    gridCriteria.DataBind();
                    DtCriteria.Clear();
                }
            }
            // EnterButtonClicked fires last, after the session list is final, so the host reads
            // the complete selection.
            if (EnterButtonClicked != null)
                EnterButtonClicked(sender, new EventArgs());
            

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    protected void btnEnterSelection_Click(object sender, EventArgs e)
    {
        try
        {
            // Acts only when the button is enabled, and disables it while OnClick runs. The
            // finally block sets it enabled afterwards whatever the outcome.
            if (btnEnterSelection.Enabled == true)
            {
                btnEnterSelection.Enabled = false;
                OnClick(sender);
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Enabled.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
        finally
        {
            btnEnterSelection.Enabled = true;
        }

    }

    protected void DdlResTemplate_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Persists the new template together with the current mode, because SaveContext
            // rewrites the whole context row.
            if (optEnterSampleNo.Checked == true)
            {
                SaveContext("EnterSample");
            }
            else
            {
                SaveContext("SearchSample");
            }
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }

    }

    protected void optEnterSampleNo_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            // Marks sample-id mode in session. Page_Load and OnClick check for this "TRUE" value
            // and keep the criteria grid empty.
            Session["EnterSampleNoChecked"] = "TRUE";
            TxtSampleNo.Enabled = true;
            AddButton.Enabled = true;
            SteppedTreeView.CollapseAll();
            SteppedTreeView.Enabled = false;
            btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Fad.gif";
            btnViewSelection.Enabled = false;
            btnEnterSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Enter_Selection_Fad.gif";
            btnEnterSelection.Enabled = false;
            gridCriteria.DataSource = null;
            gridCriteria.DataBind();
            DtCriteria.Clear();
            LblSampleFound.Text = string.Empty;
            Session["SelSamples"] = "";
            ChkSelectAll.Checked = false;
            gridSample.DataSource = null;
            gridSample.DataBind();
            LblSampleFound.Text = string.Empty;
            TxtSampleNo.Focus();
            ScriptManager.RegisterStartupScript(this, GetType(), "aaaa", "TabsDivClick3('A1');", true);
            // Saves the mode, then clears the selection list, the stored result and the session
            // entry "ResultDataTable", so switching modes starts with no selection.
            SaveContext("EnterSample");
            lstSampleNo.Clear();
            Session["SAMPLENOLIST"] = lstSampleNo;
            Session["dsSampleResult"] = null;
            Session["ResultDataTable"] = null;
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }

    protected void optSampleByQuery_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            // Marks query mode and resets the typed ids, results and selection before loading and
            // running the user's saved query. FillUserDefaultSteppedQuery needs
            // Session["DtCriteria"], which Page_Load creates in query mode.
            Session["EnterSampleNoChecked"] = "FALSE";
            TxtSampleNo.Text = "";
            TxtSampleNo.Enabled = false;
            AddButton.Enabled = false;
            SteppedTreeView.Enabled = true;
            btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Fad.gif";
            btnViewSelection.Enabled = false;
            gridSample.DataSource = null;
            gridSample.DataBind();
            LblSampleFound.Text = string.Empty;
            Session["SelSamples"] = "";
            lstSampleNo.Clear();
            Session["SAMPLENOLIST"] = lstSampleNo;
            FillUserDefaultSteppedQuery();
            ScriptManager.RegisterStartupScript(this, GetType(), "aaaa", "TabsDivClick3('A1');", true);
            SaveContext("SearchSample");
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }

    protected void AddButton_Click(object sender, EventArgs e)
    {
        WebAuthentication loginInfo = (WebAuthentication)Session["authenticateObject"];
        try
        {
            // The typed id is upper-cased and its single quotes are doubled. Only an id that has
            // at least one SAMPLE row is added.
            strSQL = "Select Count(SAMPLE.SAMPNO) as TotCount from SAMPLE Where SAMPLE.SAMPNO='" + TxtSampleNo.Text.ToUpper().Replace("'", "''") + "'";
            DataSet dsResult = theConnection.ExecuteDataSet(System.Data.CommandType.Text, CommonFunctions.GetCommandString(strSQL, loginInfo.DatabaseType));
            if (Convert.ToInt32(dsResult.Tables[0].Rows[0].ItemArray[0]) > 0) //If it exist 
            {
                // Appends to the quoted list, then strips the trailing comma. Starting from "",
                // typing s1 gives "'S1'," and then "'S1'". Adding s2 gives "'S1','S2'," and then
                // "'S1','S2'". A repeated id is appended again.
                if ((Convert.ToString(Session["SelSamples"])) != "")
                {
                    Session["SelSamples"] = Convert.ToString(Session["SelSamples"]) + ",'" + TxtSampleNo.Text.ToUpper().Replace("'", "''") + "',";
                }
                else
                {
                    Session["SelSamples"] = Convert.ToString(Session["SelSamples"]) + "'" + TxtSampleNo.Text.ToUpper().Replace("'", "''") + "',";
                }

                Session["SelSamples"] = Convert.ToString(Session["SelSamples"]).Substring(0, Convert.ToString(Session["SelSamples"]).LastIndexOf(",")).Trim();


                // Reloads the grid for all ids entered so far. TxtSampleNo is cleared only
                // afterwards, because FillSampleBasedOnSampleId reads it.
                FillSampleBasedOnSampleId();
                TxtSampleNo.Text = "";
            }
            else
            {
                // An unknown id only raises an alert, with the typed text encoded for the script
                // string.
                ScriptManager.RegisterStartupScript(this, GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(7309,"Invalid entry") + ": " + HttpUtility.JavaScriptStringEncode(TxtSampleNo.Text) + "')", true);
                //Invalid entry
            }
            // The criteria are cleared whatever the outcome.
            gridCriteria.DataSource = null;
            gridCriteria.DataBind();
            DtCriteria.Clear();
            TxtSampleNo.Focus();
            ScriptManager.RegisterStartupScript(this, GetType(), "aaaa", "TabsDivClick3('A1');", true);
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }

    protected void gridSample_PageIndexChanged1(object sender, PagingEventArgs e)
    {
        try
        {
            if (Session["SAMPLENOLIST"] != null)
            {
                lstSampleNo = Session["SAMPLENOLIST"] as List<string>;
            }
            // intIncCount is the net change made from this page: +1 for each id added and -1 for
            // each id removed. The select-all box is checked only when that total equals the
            // page's row count. For example, 5 rows all newly ticked gives 5 and checks it. If 2
            // of the 5 ticked rows were already listed, the total is 3 and the box stays clear.
            int intIncCount = 0;

            foreach (GridRecord samplerecord in gridSample.Rows)
            {

                if (samplerecord.Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("TRUE"))
                {
                    if (!lstSampleNo.Contains(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value)))
                    {
                        lstSampleNo.Add(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value));
                        intIncCount = intIncCount + 1;
                    }
                }
                else
                {
                    if (lstSampleNo.Contains(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value)))
                    {
                        lstSampleNo.Remove(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value));
                        intIncCount = intIncCount - 1;
                    }
                }
            }
            ChkSelectAll.CheckedChanged -= new EventHandler(ChkSelectAll_CheckedChanged);
            if (intIncCount == gridSample.Rows.Count)
            {
                ChkSelectAll.Checked = true;
            }
            else
            {
                ChkSelectAll.Checked = false;
            }
            ChkSelectAll.CheckedChanged += new EventHandler(ChkSelectAll_CheckedChanged);

            //Set Session 
            Session["SAMPLENOLIST"] = lstSampleNo;


        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Enabled.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }





    }
    /// <summary>
    /// Event raised for row selction
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gridSample_RowSelectionChanged(object sender, SelectedRowEventArgs e)
    {
        try
        {
            // Only the first selected row is handled. AddSampleNoToList toggles the id and stores
            // the list, and the check after it restores what the Select value asks for. A ticked,
            // absent id is added, then kept. A ticked, present id is removed, then re-added. An
            // unticked, present id is removed. An unticked, absent id is added, then removed.
            if (e.CurrentSelectedRows.Count > 0)
            {
                if (e.CurrentSelectedRows[0].Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("TRUE"))
                {
                    AddSampleNoToList(Convert.ToString(e.CurrentSelectedRows[0].Items.FindItemByKey("SampleID").Value), false);
                    if (!lstSampleNo.Contains(Convert.ToString(e.CurrentSelectedRows[0].Items.FindItemByKey("SampleID").Value)))
                    {
                        lstSampleNo.Add(e.CurrentSelectedRows[0].Items.FindItemByKey("SampleID").Value.ToString());
                    }
                }
                else
                {
                    AddSampleNoToList(Convert.ToString(e.CurrentSelectedRows[0].Items.FindItemByKey("SampleID").Value), false);
                    if (lstSampleNo.Contains(Convert.ToString(e.CurrentSelectedRows[0].Items.FindItemByKey("SampleID").Value)))
                    {
                        lstSampleNo.Remove(e.CurrentSelectedRows[0].Items.FindItemByKey("SampleID").Value.ToString());
                    }
                }
                Session["SAMPLENOLIST"] = lstSampleNo;
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Enabled.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }

    }
    /// <summary>
    /// Event raised for header checkbox column
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gridSample_HeaderCheckBoxClicked(object sender, HeaderCheckBoxEventArgs e)
    {
        // Same add and sync rules as ChkSelectAll_CheckedChanged, but driven by the grid's header
        // checkbox. It has no try/catch, so an error reaches the page, and it does not assign
        // Session itself.
        if (Session["SAMPLENOLIST"] != null)
        {
            lstSampleNo = Session["SAMPLENOLIST"] as List<string>;
        }

        if (e.Field.HeaderChecked)
        {
            foreach (GridRecord samplerecord in gridSample.Rows)
            {
                if (!lstSampleNo.Contains(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value)))
                {
                    lstSampleNo.Add(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value));
                }
            }
        }
        else
        {
            foreach (GridRecord samplerecord in gridSample.Rows)
            {

                if (samplerecord.Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("TRUE"))
                {
                    if (!lstSampleNo.Contains(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value)))
                    {
                        lstSampleNo.Add(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value));
                    }
                }
                else
                {
                    if (lstSampleNo.Contains(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value)))
                    {
                        lstSampleNo.Remove(Convert.ToString(samplerecord.Items.FindItemByKey("SampleID").Value));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Does nothing itself. A click still posts back, so Page_Load runs and rebinds the sample grid
    /// from session.
    /// </summary>
    protected void btnAsyncPostBackTrigger_Click(object sender, EventArgs e)
    {
    }

    protected void btnSelect_Click(object sender, EventArgs e)
    {
        try
        {
            DataTable dtResultDataSource = new DataTable();
            // The data source is the session DataSet that Page_Load bound on this postback. If
            // none was bound, the as-cast gives null and the dereference throws into the catch,
            // which logs it.
            if (((gridSample.DataSource as DataSet).Tables.Count > 0))
            {
                dtResultDataSource = (gridSample.DataSource as DataSet).Tables[0];

            }
            lstSampleNo = Session["SAMPLENOLIST"] as List<string>;
            if (SelectedChkVal != null && !string.IsNullOrEmpty(SelectedChkVal.Value) && dtResultDataSource != null && lstSampleNo != null)
            {
                // SelectedChkVal carries "id|flag": for example, "S1|true" adds S1 once and
                // "S1|false" removes it. The change applies only when the id is a row of the bound
                // result. A flag that is not a boolean string makes Convert.ToBoolean throw into
                // the catch.
                string[] arrSelectedRow = SelectedChkVal.Value.Split('|');
                DataRow[] dataRows = dtResultDataSource.Select("SampleID ='" + Convert.ToString(arrSelectedRow[0]).Replace("'", "''") + "'");


                if (dataRows.Length > 0)
                {
                    if (Convert.ToBoolean(arrSelectedRow[1]))
                    {
                        if (!lstSampleNo.Contains(Convert.ToString(arrSelectedRow[0])))
                        {
                            lstSampleNo.Add(Convert.ToString(arrSelectedRow[0]));
                        }
                    }
                    else
                    {
                        lstSampleNo.Remove(Convert.ToString(arrSelectedRow[0]));
                    }
                }
                Session["SAMPLENOLIST"] = lstSampleNo;

                // The hidden value is cleared so the same change is not applied again on a later
                // postback.
                SelectedChkVal.Value = string.Empty;
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.Enabled.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }

    
}
