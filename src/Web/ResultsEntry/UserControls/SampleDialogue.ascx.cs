/*
 * Lets a signed-in user pick a saved stepped query from a tree split into shared and private
 * entries. It loads that query's criteria from the DATASTORE table into a criteria grid, builds a
 * SELECT over SAMPLE (joined to SUSERFLDS, and to ANALYSIS when a criterion needs it), and shows
 * the matching samples in a second grid; GetSelectedSamples returns the ticked ones. State crosses
 * requests through the session: the authentication object, the criteria table ("DtCriteria"), the
 * last sample result ("dsSampleResult") and the private/public privilege flags, with the configure
 * privilege kept in ViewState. Page_Load must run first in every request because it creates
 * theConn, which the handlers and helpers use. Whenever criteria are shown,
 * SaveRecentAccessSteppedQuery writes them under CNF/SAMPSELCOMP, and FillUserDefaultSteppedQuery
 * reads them back on the next first load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;
using LWBusinessLayer;
using System.Xml;
using System.Xml.Linq;
using System.Globalization;
using Infragistics.Web.UI.GridControls;



public partial class SampleDialogue : System.Web.UI.UserControl
{
    /// <summary>
    /// Cast from Session["authenticateObject"] on each Page_Load; its UserInitials form the
    /// DATASTORE key of private queries when a tree node is selected.
    /// </summary>
    LWPlatform.WebAuthentication theWebAuthentication;
    /// <summary>
    /// Created in every Page_Load, so every helper that queries through it depends on Page_Load
    /// having run earlier in the same request; FillSampleBasedOnQuery replaces it with a fresh
    /// connection.
    /// </summary>
    private Database theConn;
    /// <summary>
    /// Starts each request as a table with no columns. The columns come from CreateDataTable on
    /// first load, or from the session copy that Page_Load assigns on postbacks.
    /// </summary>
    private DataTable DtCriteria = new DataTable();
    /// <summary>
    /// Shared by all query builders; the catch blocks attach it as "LASTSQL", so it holds the
    /// statement built most recently before a failure.
    /// </summary>
    private string strSQL;
    /// <summary>
    /// Last sample result; it is also stored in Session["dsSampleResult"] so Page_Load can rebind
    /// it on later postbacks.
    /// </summary>
    private DataSet dsSampleResult = new DataSet();
    
    
    
    

    #region "Event handlers"

    /// <summary>
    /// Without a session user name it redirects to the login page. Otherwise it rebuilds the
    /// connection and total count on every request, does one-time setup on first load, then rebinds
    /// both grids from session so their contents survive postbacks.
    /// </summary>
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
                // The client SetSize() call is registered on every load, including partial
                // postbacks; the fixed key keeps it from being registered twice in one request.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "SetSize();",true);

                theWebAuthentication = (LWPlatform.WebAuthentication)Session["authenticateObject"];
                // The connection must exist before DisplayTotalSample below and before any click
                // handler, since ASP.NET runs control events after Page_Load.
                theConn = theWebAuthentication.CreateDatabase();
                //Display Total Sample
                lblTotSamples.Text = DisplayTotalSample().ToString();

                // The button images, hover attributes, texts and privilege state set here are
                // carried by view state on postbacks, so they are only computed once.
                if (!Page.IsPostBack)
                {
                    //btnNewQuery image mouse over event
                    btnNewQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/New_query_Reg.gif";
                    // The hover swaps run in the browser, so they use a path relative to the page
                    // ("../images/") instead of the application-relative "~" used by ImageUrl.
                    btnNewQuery.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/New_query_Hov.gif';");
                    btnNewQuery.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/New_query_Reg.gif';");

                    //btnDeleteQuery  image mouse over event
                    btnDeleteQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Reg.gif";
                    btnDeleteQuery.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Hov.gif';");
                    btnDeleteQuery.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Reg.gif';");

                    //btnSaveQuery image mouse over event
                    btnSaveQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Save_query_Reg.gif";
                    btnSaveQuery.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Save_Hov.gif';");
                    btnSaveQuery.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Save_query_Reg.gif';");
                    ////btnViewSelection image mouse over event
                    btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Reg.gif";
                    btnViewSelection.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Hov.gif';");
                    btnViewSelection.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Reg.gif';");
                    //btnConfigure image mouse over event
                    btnConfigure.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Configure_Reg.gif";
                    btnConfigure.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Configure_Hov.gif';");
                    btnConfigure.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Configure_Reg.gif';");

                    ////btnCancel  image mouse over event
                    btnCancel.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                    btnCancel.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
                    btnCancel.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");


                    // Order matters: HasPrevillege stores the privilege flags that SetPrevillege
                    // reads inside FillUserDefaultSteppedQuery, and CreateDataTable must add the
                    // columns before rows are added by column name.
                    LoadI18NStrings();
                    HasPrevillege();
                    CreateDataTable();
                    FillSteppedQueryTreeView();
                    FillUserDefaultSteppedQuery();
                }

                // The confirm text is rebuilt each request because the selected node can change.
                // The node text is JavaScript-encoded and wrapped in double quotes (char 34)
                // inside the single-quoted confirm() argument.
                if (SteppedTreeView.SelectedNode != null)
                {
                    btnDeleteQuery.Attributes.Add("onclick", "return confirm('" + UICommonFunctions.GetI18NString(11921, "Do you want to delete a Stepped Query") + " " + (char)34 + HttpUtility.JavaScriptStringEncode(SteppedTreeView.SelectedNode.Text.ToString()) + (char)34 + " ?')");
                }

                // On postbacks this session copy replaces the column-less field table, so it
                // supplies both the rows and the schema of DtCriteria for the rest of the request.
                if (Session["DtCriteria"] != null)
                {
                    DtCriteria = (DataTable)Session["DtCriteria"];
                    if (DtCriteria.Rows.Count > 0)
                    {
                        gridCriteria.DataSource = DtCriteria;
                        gridCriteria.DataBind();
                        LoadI18NStringsForGrid(gridCriteria);
                        // Runs on every load that has criteria, so the user's last-used record
                        // stays in step with the grid.
                        SaveRecentAccessSteppedQuery();
                    }
                }

                // A null session entry is passed through, so the sample grid is bound empty when
                // no query has run.
                BindSampleGridData(Session["dsSampleResult"] as DataSet);
            }
        }
        catch (Exception ex)
        {
            // Failures are logged and not rethrown, so the control still renders with whatever
            // state was set before the error.
            LogErrorToDB(ex);
        }

    }


    /// <summary>
    /// Resets buttons and results, then does nothing more if a root node was picked. For a leaf it
    /// reads the query XML from DATASTORE, turns each StepQueryCriterion element into a criteria
    /// row, stores a copy in session, re-enables buttons according to privileges and runs the
    /// sample query at once.
    /// </summary>
    protected void SteppedTreeView_SelectedNodeChanged(object sender, EventArgs e)
    {
        try
        {
            strSQL = "";
            // Clear drops the rows but keeps the columns, so rows can be added below by column
            // name.
            DtCriteria.Clear();
            btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Fad.gif";
            btnDeleteQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Fad.gif";
            btnConfigure.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Configure_Fad.gif";
            btnSaveQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Save_query_Fad.gif";


            btnDeleteQuery.Enabled = false;
            btnConfigure.Enabled = false;
            btnSaveQuery.Enabled = false;
            btnViewSelection.Enabled = false;

            gridSample.DataSource = null;
            gridSample.DataBind();
            LblSampleFound.Text = string.Empty;
            Session["dsSampleResult"] = null;

            // The two roots carry no query. Their Values are set in FillSteppedQueryTreeView;
            // leaves only set Text, so a leaf's Value equals its displayed name.
            if (SteppedTreeView.SelectedNode.Value.ToString() == "Shared")
            {
                gridCriteria.DataSource = null;
                gridCriteria.DataBind();
                return;
            }
            if (SteppedTreeView.SelectedNode.Value.ToString() == "Private")
            {
                gridCriteria.DataSource = null;
                gridCriteria.DataBind();
                return;
            }
            // Shared queries are keyed by Key2 'ALL_USERS', private ones by the upper-cased user
            // initials, and both by the query name in Key3. Quotes are doubled so a name like Q'1
            // becomes 'Q''1' inside the literal.
            if (SteppedTreeView.SelectedNode.Parent.Value.ToString() == "Shared")
            {
                strSQL = "Select Data from DATASTORE where Key1='STEPPED_QUERY' and Key2='ALL_USERS' and Key3='" + SteppedTreeView.SelectedNode.Value.ToString().Replace("'", "''") + "'";
            }
            if (SteppedTreeView.SelectedNode.Parent.Value.ToString() == "Private")
            {
                strSQL = "Select Data from DATASTORE where Key1='STEPPED_QUERY' and Key2='" + theWebAuthentication.UserInitials.ToString().ToUpper().Replace("'", "''") + "' and Key3='" + SteppedTreeView.SelectedNode.Value.ToString().Replace("'", "''") + "'";
            }

            // ExecuteScalar returns the first column of the first row. With no matching row it
            // returns null, ToString then throws, and the catch logs it after the controls have
            // already been reset.
            object objSteppedQueryCriteria = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL));
            XmlDocument xmlDocSteppedQueryCriteria = new XmlDocument();
            xmlDocSteppedQueryCriteria.LoadXml(objSteppedQueryCriteria.ToString());

            DataRow datarow;
            // The "//" path matches StepQueryCriterion at any depth, so elements nested under
            // AppCNFInfo/StepQueryInfo, as SaveRecentAccessSteppedQuery writes them, are found.
            // Any missing attribute becomes an empty string.
            XmlNodeList xmlSteppedQueryCriterion = xmlDocSteppedQueryCriteria.SelectNodes("//StepQueryCriterion");
            for (int i = 0; i < xmlSteppedQueryCriterion.Count; i++)
            {
                if (xmlSteppedQueryCriterion[i] != null)
                {
                    XmlAttributeCollection attribs = xmlSteppedQueryCriterion[i].Attributes;
                    datarow = DtCriteria.NewRow();
                    datarow["Criteria Code"] = (attribs["CritCode"] != null) ? (attribs["CritCode"].Value.ToString()) : "";
                    datarow["Table Name"] = (attribs["CritTable"] != null) ? (attribs["CritTable"].Value.ToString()) : "";
                    datarow["Query Criteria"] = (attribs["CritDescription"] != null) ? (attribs["CritDescription"].Value.ToString()) : "";
                    datarow["No. Values"] = (attribs["NoOfValues"] != null) ? (attribs["NoOfValues"].Value.ToString()) : "";
                    // A non-empty Keyword takes precedence: SQL Where is rebuilt from it through
                    // GetDateFromKeyword at load time, and CritValues is ignored. The Keyword text
                    // is kept in its own column so it can be saved again.
                    if (attribs["Keyword"] != null)
                    {
                        if (Convert.ToString(attribs["Keyword"].Value) != "")
                        {
                            datarow["SQL Where"] = GetDateFromKeyword(attribs["Keyword"].Value.ToString().ToUpper());
                            datarow["Keyword"] = attribs["Keyword"].Value.ToString();
                        }
                        else
                        {
                            datarow["SQL Where"] = (attribs["CritValues"] != null) ? (attribs["CritValues"].Value.ToString()) : "";
                        }
                    }
                    else
                    {
                        datarow["SQL Where"] = (attribs["CritValues"] != null) ? (attribs["CritValues"].Value.ToString()) : "";
                    }
                    datarow["Criteria Type"] = (attribs["CritType"] != null) ? (attribs["CritType"].Value.ToString()) : "";
                    datarow["ActFieldName"] = (attribs["ActFieldName"] != null) ? (attribs["ActFieldName"].Value.ToString()) : "";

                    DtCriteria.Rows.Add(datarow);
                }
            }

            gridCriteria.DataSource = DtCriteria;
            gridCriteria.DataBind();
            LoadI18NStringsForGrid(gridCriteria);
            // A copy goes to the session, so later changes to this request's DtCriteria do not
            // alter the stored table.
            Session["DtCriteria"] = DtCriteria.Copy();

            // With criteria, all four query buttons are enabled first. SetPrevillege then turns
            // Configure and Save back off if privileges are lacking, and Delete is decided again
            // below.
            if (DtCriteria.Rows.Count > 0)
            {
                btnDeleteQuery.Enabled = true;
                btnConfigure.Enabled = true;
                btnViewSelection.Enabled = true;
                btnSaveQuery.Enabled = true;

                btnSaveQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Save_query_Reg.gif";
                btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Reg.gif";
                btnConfigure.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Configure_Reg.gif";
                btnDeleteQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Reg.gif";
                SetPrevillege();
            }

            // Records the chosen query name under the session key "SelecetdQuery", which
            // btnSaveQuery1_Click also writes.
            Session["SelecetdQuery"] = SteppedTreeView.SelectedNode.Value.ToString();
            ChkSelectAll.Checked = false;
            SaveRecentAccessSteppedQuery();
            //Delete img event
            if (SteppedTreeView.SelectedNode.Parent.Value.ToString() == "Shared")
            {
                // Deleting a shared query needs both the configure and the public-save privilege;
                // deleting a private one needs configure plus private-save.
                if (Convert.ToBoolean(ViewState["HasConfigurePrivs"]) && Convert.ToBoolean(Session["HasPublicPrivs"]))
                {
                    btnDeleteQuery.Enabled = true;
                    btnDeleteQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Reg.gif";
                }
                else
                {
                    btnDeleteQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Fad.gif";
                    btnDeleteQuery.Enabled = false;
                }
            }
            if (SteppedTreeView.SelectedNode.Parent.Value.ToString() == "Private")
            {
                if (Convert.ToBoolean(ViewState["HasConfigurePrivs"]) && Convert.ToBoolean(Session["HasPrivatePrivs"]))
                {
                    btnDeleteQuery.Enabled = true;
                    btnDeleteQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Reg.gif";
                }
                else
                {
                    btnDeleteQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Fad.gif";
                    btnDeleteQuery.Enabled = false;
                }
            }
            // The query runs on selection, so samples appear without pressing View Selection.
            FillSampleBasedOnQuery();
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// Starts an empty query. It sets NewQueryFlag, clears the tree selection and both grids, and
    /// stores a rows-free clone of the criteria table in session. On the next Page_Load that clone
    /// has zero rows, so the criteria grid is not rebound.
    /// </summary>
    protected void btnNewQuery_Click(object sender, EventArgs e)
    {
        try
        {
            Session["NewQueryFlag"] = true;
            btnConfigure.Enabled = true;
            btnConfigure.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Configure_Reg.gif";
            // SetPrevillege may turn Configure off again and may turn Save on, so Save is forced
            // off after it.
            SetPrevillege();

            btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Fad.gif";
            btnDeleteQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Fad.gif";

            btnSaveQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Save_query_Fad.gif";
            btnSaveQuery.Enabled = false;

            btnViewSelection.Enabled = false;
            btnDeleteQuery.Enabled = false;

            if (SteppedTreeView.SelectedNode != null)
            {
                SteppedTreeView.SelectedNode.Selected = false;
            }
            gridCriteria.DataSource = null;
            gridCriteria.DataBind();

            // Clone copies only the schema, so the session keeps the eight columns without any
            // criteria.
            DataTable dt = DtCriteria.Clone();
            Session["DtCriteria"] = dt;

            gridSample.DataSource = null;
            gridSample.DataBind();
            ChkSelectAll.Enabled = false;
            LblSampleFound.Text = string.Empty;
            Session["dsSampleResult"] = null;
        }
        catch (Exception ex)
        {
            // This handler logs directly through LWErrorHandler with MEDIUM/FILE instead of the
            // page's LogErrorToDB, so no login redirect happens here.
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.FILE.ToString());
        }
    }

    /// <summary>
    /// DtCriteria here is whatever Page_Load took from Session["DtCriteria"] earlier in this
    /// request, so the row count reflects the stored criteria. Any earlier sample result is cleared
    /// whichever branch runs.
    /// </summary>
    protected void btnConfigure1_Click(object sender, EventArgs e)
    {
        try
        {
            if (DtCriteria.Rows.Count > 0)
            {
                btnSaveQuery.Enabled = true;
                btnViewSelection.Enabled = true;

                btnSaveQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Save_query_Reg.gif";
                btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Reg.gif";
                SetPrevillege();
            }
            else
            {
                btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Fad.gif";
                btnSaveQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Save_query_Fad.gif";
                btnSaveQuery.Enabled = false;
                btnViewSelection.Enabled = false;

            }
            gridSample.DataSource = null;
            gridSample.DataBind();
            Session["dsSampleResult"] = null;
            LblSampleFound.Text = string.Empty;
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.FILE.ToString());
        }
    }
    /// <summary>
    /// Returns the control to its starting look: it clears NewQueryFlag, disables the query
    /// buttons, deselects and collapses the tree, and empties both grids. New and Cancel follow the
    /// configure privilege, as in HasPrevillege.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {
            Session["NewQueryFlag"] = false;
            btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Fad.gif";
            btnDeleteQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Fad.gif";
            btnConfigure.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Configure_Fad.gif";
            btnSaveQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Save_query_Fad.gif";

            btnViewSelection.Enabled = false;
            btnDeleteQuery.Enabled = false;
            btnConfigure.Enabled = false;
            btnSaveQuery.Enabled = false;

            if (SteppedTreeView.SelectedNode != null)
            {
                SteppedTreeView.SelectedNode.Selected = false;
            }
            gridCriteria.DataSource = null;
            gridCriteria.DataBind();
            SteppedTreeView.CollapseAll();
            gridSample.DataSource = null;
            gridSample.DataBind();
            ChkSelectAll.Enabled = false;
            LblSampleFound.Text = string.Empty;
            if (Convert.ToBoolean(ViewState["HasConfigurePrivs"]))
            {
                btnNewQuery.Enabled = true;
                btnCancel.Enabled = true;

                btnCancel.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                btnNewQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/New_query_Reg.gif";
            }
            else
            {
                btnCancel.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Fad.gif";
                btnNewQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/New_query_Fad.gif";
                btnNewQuery.Enabled = false;
                btnCancel.Enabled = false;
            }
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.FILE.ToString());
        }
    }

    /// <summary>
    /// The authentication object is read before the try, so its cast sits outside the handler's
    /// error logging. The delete uses the same Key1/Key2/Key3 scheme as loading, after which the
    /// tree is rebuilt without the removed name.
    /// </summary>
    protected void btnDeleteQuery_Click(object sender, EventArgs e)
    {
        LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)Session["authenticateObject"];
        try
        {
            // Shared selects 'ALL_USERS' as Key2 and anything else selects the upper-cased user
            // initials, matching the keys SteppedTreeView_SelectedNodeChanged reads with.
            strSQL = "Delete from DATASTORE where Key1='STEPPED_QUERY' and Key2='" + (SteppedTreeView.SelectedNode.Parent.Value.ToString() == "Shared" ? "ALL_USERS" : authenticateObject.UserInitials.ToString().ToUpper().Replace("'", "''")) + "' and Key3='" + SteppedTreeView.SelectedNode.Value.ToString().Replace("'", "''") + "'";
            theConn.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(strSQL,authenticateObject.DatabaseType));

            btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Fad.gif";
            btnDeleteQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Fad.gif";
            btnConfigure.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Configure_Fad.gif";
            btnSaveQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Save_query_Fad.gif";

            btnViewSelection.Enabled = false;
            btnDeleteQuery.Enabled = false;
            btnConfigure.Enabled = false;
            btnSaveQuery.Enabled = false;
            if (SteppedTreeView.SelectedNode != null)
            {
                SteppedTreeView.SelectedNode.Selected = false;
            }
            gridCriteria.DataSource = null;
            gridCriteria.DataBind();
            DtCriteria.Clear();
            // Rebuilding clears and re-reads all names, so the deleted entry is gone and the tree
            // is collapsed again.
            FillSteppedQueryTreeView();
            gridSample.DataSource = null;
            gridSample.DataBind();
            ChkSelectAll.Enabled = false;
            LblSampleFound.Text = string.Empty;
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// Reselects a query after it has been saved. If Session["TreeNode"] holds a name, it rebuilds
    /// the tree, marks the leaf with that text under each root, expands that root, and enables
    /// Delete with a confirm prompt for the selected node.
    /// </summary>
    protected void btnSaveQuery1_Click(object sender, EventArgs e)
    {
        try
        {
            if (Session["TreeNode"] != null)
            {
                // An empty string is treated the same as no entry, so nothing changes.
                if (!(Session["TreeNode"].ToString() == ""))
                {
                    FillSteppedQueryTreeView();
                    // Leaves are matched by display text; each loop stops at its first match.
                    foreach (TreeNode subTreeNode in ((SteppedTreeView.FindNode("Shared")).ChildNodes))
                    {
                        if (subTreeNode.Text == Session["TreeNode"].ToString())
                        {
                            subTreeNode.Selected = true;
                            (SteppedTreeView.FindNode("Shared")).Expand();
                            break;
                        }
                    }
                    foreach (TreeNode subTreeNode in ((SteppedTreeView.FindNode("Private")).ChildNodes))
                    {
                        if (subTreeNode.Text == Session["TreeNode"].ToString())
                        {
                            subTreeNode.Selected = true;
                            (SteppedTreeView.FindNode("Private")).Expand();
                            break;
                        }
                    }

                    // The name moves to "SelecetdQuery" and "TreeNode" is cleared, so a later
                    // click does not repeat the reselection.
                    Session["SelecetdQuery"] = (object)Session["TreeNode"].ToString();
                    Session["TreeNode"] = null;
                    btnDeleteQuery.Enabled = true;
                    btnDeleteQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Reg.gif";
                    btnDeleteQuery.Attributes.Add("onclick", "return confirm('" + UICommonFunctions.GetI18NString(11921, "Do you want to delete a Stepped Query") + " " + (char)34 + HttpUtility.JavaScriptStringEncode(SteppedTreeView.SelectedNode.Text.ToString()) + (char)34 + " ?')");
                }
            }
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// Reruns the query from the current criteria grid rows and enables Cancel.
    /// </summary>
    protected void btnViewSelection1_Click(object sender, EventArgs e)
    {
        try
        {
            FillSampleBasedOnQuery();
            btnCancel.Enabled = true;
            btnCancel.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
        }
        catch (Exception objErr)
        {
            LogErrorToDB(objErr);
        }
    }

    /// <summary>
    /// No server work happens here; the postback still runs Page_Load, which rebinds both grids
    /// from session.
    /// </summary>
    protected void btnAsyncPostBackTrigger_Click(object sender, ImageClickEventArgs e)
    {

    }

    /// <summary>
    /// No server work happens here; GetSelectedSamples reads each row's Select cell, not this
    /// checkbox.
    /// </summary>
    protected void ChkSelectAll_CheckedChanged(object sender, EventArgs e)
    {

    }

    #endregion

    #region "Other functions"
    /// <summary>
    /// One UNION query returns shared names tagged 'Y' and the user's own private names tagged 'N',
    /// ordered by Key3. Two roots are built with localized text and fixed Values "Shared" and
    /// "Private", which the handlers compare against. A name stored both ways gives two rows and
    /// appears under both roots.
    /// </summary>
    private void FillSteppedQueryTreeView()
    {

        // Read before the try so the catch block can use its DatabaseType.
        LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)Session["authenticateObject"];

        try
        {
            TreeNode tnodeShared = new TreeNode();
            TreeNode tnodeChild = new TreeNode();
            // Clearing first lets the method be called again after a delete or save without
            // duplicating nodes.
            SteppedTreeView.Nodes.Clear();

            strSQL = "Select Distinct Key3,'Y' as Shared from DATASTORE where Key1='STEPPED_QUERY' and Key2='ALL_USERS' " +
                     "Union Select Key3,'N' as Shared from DATASTORE where Key1='STEPPED_QUERY' and Key2='" + authenticateObject.UserInitials.ToString().ToUpper().Replace("'", "''") + "' and Created_By='" +
                     authenticateObject.UserInitials.ToString().ToUpper().Replace("'", "''") + "' order by Key3";
            DataSet dsSteppedQueryNames = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL));
 
            // DataTable.Select filters by the Shared tag; the returned rows keep the Key3 order of
            // the query.
            DataRow[] RowsShared = dsSteppedQueryNames.Tables[0].Select(" Shared='Y'");
            tnodeShared.Text = I18N.GetLocalText(12499, "Shared");
            tnodeShared.Value = "Shared";

            for (int i = 0; i < RowsShared.Length; i++)
            {
                tnodeChild = new TreeNode();
                tnodeChild.Text = RowsShared[i].ItemArray[0].ToString();
                tnodeShared.ChildNodes.Add(tnodeChild);

            }
            SteppedTreeView.Nodes.Add(tnodeShared);
            RowsShared = dsSteppedQueryNames.Tables[0].Select(" Shared='N'");
            tnodeShared = new TreeNode();
            tnodeShared.Text = I18N.GetLocalText(12500, "Private");
            tnodeShared.Value = "Private";
            for (int i = 0; i < RowsShared.Length; i++)
            {
                tnodeChild = new TreeNode();
                tnodeChild.Text = RowsShared[i].ItemArray[0].ToString();
                tnodeShared.ChildNodes.Add(tnodeChild);

            }
            SteppedTreeView.Nodes.Add(tnodeShared);
            SteppedTreeView.CollapseAll();
        }
        catch (Exception ex)
        {
            // The failing statement is attached under "LASTSQL" unless a non-null value is already
            // there, so the first recorded statement wins as the exception travels up.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, authenticateObject.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, authenticateObject.DatabaseType);
                }
            }
            throw ex;
        }
    }



    /// <summary>
    /// Defines eight string columns. Their order is a contract: SaveRecentAccessSteppedQuery reads
    /// positions 3 to 7 by index (3 No. Values, 4 SQL Where, 5 Criteria Type, 6 Keyword, 7
    /// ActFieldName). Adding an existing column name again throws, so this runs only on first load.
    /// </summary>
    private void CreateDataTable()
    {
        try
        {
            DataColumn dcol = new DataColumn("Criteria Code");
            DtCriteria.Columns.Add(dcol);
            dcol = new DataColumn("Table Name");
            DtCriteria.Columns.Add(dcol);
            dcol = new DataColumn("Query Criteria");
            DtCriteria.Columns.Add(dcol);
            dcol = new DataColumn("No. Values");
            DtCriteria.Columns.Add(dcol);
            dcol = new DataColumn("SQL Where");
            DtCriteria.Columns.Add(dcol);
            dcol = new DataColumn("Criteria Type");
            DtCriteria.Columns.Add(dcol);
            dcol = new DataColumn("Keyword");
            DtCriteria.Columns.Add(dcol);
            dcol = new DataColumn("ActFieldName");
            DtCriteria.Columns.Add(dcol);
            // The rows-free copy gives postback requests the schema through Page_Load.
            Session["DtCriteria"] = DtCriteria.Copy();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Reads gridCriteria.Rows, not DtCriteria, so callers bind the criteria grid first. Each
    /// non-empty SQL Where goes through ReverseParseXml and the results are joined with "and".
    /// Fields outside a fixed list become extra columns, and an ANALYSIS criterion switches the
    /// join. An ownership filter is appended, then the SQL runs, is stored and is bound.
    /// </summary>
    private void FillSampleBasedOnQuery()
    {
        LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)Session["authenticateObject"];
        try
        {
            Session["dsSampleResult"] = null;
            string strWhere = "";
            string strAdditionalCols = "";
            string strActField = "";
            // The left outer join keeps samples that have no SUSERFLDS row.
            string strTables = " SAMPLE LEFT OUTER JOIN SUSERFLDS ON SAMPLE.SAMPNO=SUSERFLDS.SAMPNO ";
            SampleDialogueClass theParseXML = new SampleDialogueClass(theConn);
            foreach (GridRecord record in gridCriteria.Rows)
            {
                if (!string.IsNullOrEmpty(record.Items.FindItemByKey("SQL Where").Value.ToString()))
                {
                    // Each condition gets a trailing " and ", so criteria A and B give "A and B
                    // and ", which is trimmed further down.
                    strWhere = strWhere + theParseXML.ReverseParseXml(record.Items.FindItemByKey("SQL Where").Value.ToString()) + " and ";
                }
                #region "Newly Added"
                strActField = record.Items.FindItemByKey("ActFieldName").Value.ToString().ToUpper();
                // The comparison is upper-cased, so case does not matter. Listed fields are never
                // added as extra columns; any other field is appended as ,FIELD AS "<display
                // name>" with the name from GetDisplayColumnName.
                if ((strActField != "SAMPLE.SSTATUS") && (strActField != "SAMPLE.LOCCODE") && (strActField != "USERFIELD1") && (strActField != "SAMPLE.SUBDATE") && (strActField != "SAMPLE.COLDATE") && (strActField != "SAMPLE.LOCDESCR") && (strActField != "ANALYSIS.ACODE"))
                {
                    strAdditionalCols = strAdditionalCols + "," + record.Items.FindItemByKey("ActFieldName").Value.ToString() + " AS " + (char)34 + theParseXML.GetDisplayColumnName(record.Items.FindItemByKey("ActFieldName").Value.ToString()) + (char)34;
                }
                // Any ANALYSIS criterion switches to an inner join, which drops samples with no
                // analysis rows. DISTINCT removes repeated rows that the join yields when all
                // selected columns are equal.
                if (record.Items.FindItemByKey("Table Name").Value.ToString() == "ANALYSIS")
                {
                    strTables = " SAMPLE INNER JOIN ANALYSIS ON SAMPLE.SAMPNO=ANALYSIS.SAMPNO LEFT OUTER JOIN SUSERFLDS ON SAMPLE.SAMPNO=SUSERFLDS.SAMPNO ";
                }
                #endregion "Newly Added"
            }

            // If no criterion has a value, no query runs and the results are cleared, so empty
            // criteria never list every sample.
            if (strWhere != "")
            {
                theConn = authenticateObject.CreateDatabase();

                #region "Newly Added"
                string strUserfield = "";
                // The returned text is spliced unchanged into the select list after FR_LOCCODE,
                // and its last dotted segment later names a grid column.
                strUserfield = theParseXML.GetFirstuserField(authenticateObject.DatabaseName, authenticateObject.DatabaseType);
                #endregion "Newly Added"
                // Cuts at the last "and": "A and B and " becomes "A and B ", and after trimming
                // the clause is " WHERE A and B".
                strWhere = " WHERE " + strWhere.Substring(0, strWhere.LastIndexOf("and")).Trim();
                // The ownership clause is added only when it is non-empty.
                string strSampOwnWhere = theParseXML.GetSampleOwnershipString(authenticateObject.UserID);
                if (strSampOwnWhere != "")
                {
                    strWhere = strWhere + " and " + strSampOwnWhere;
                }

                // Status codes I, C, V, R and B map to labels; under the CASE with no ELSE, any
                // other code yields NULL. Only the SQL Server branch adds LOCDESCR under a
                // double-quoted alias.
                if (authenticateObject.DatabaseType.ToUpper() == "SQLSERVER")
                {
                     strSQL = "Select Distinct SAMPLE.SAMPNO as SampleId," +
                        "case when SStatus='I' then 'Pending' " +
                        "when SStatus='C' then 'Validation Queue' " +
                        "when SStatus='V' then 'Report Queue' " +
                        " when SStatus='R' then 'Invoice Queue' " +
                        "when SStatus='B' then 'Inactive' End as Status " +
                        ",loccode as FR_LOCCODE" + strUserfield + ",SUBDATE as Submitted, COLDATE Collected,LOCDESCR AS " + (char)34 + "LK Location Descript" + (char)34 + " " + strAdditionalCols + " from  " +
                        strTables + strWhere;
                }
                else //other database then sqlserver
                {
                    strSQL = "Select Distinct SAMPLE.SAMPNO as SampleId," +
                      "case when SStatus='I' then 'Pending' " +
                      "when SStatus='C' then 'Validation Queue' " +
                      "when SStatus='V' then 'Report Queue' " +
                      " when SStatus='R' then 'Invoice Queue' " +
                      "when SStatus='B' then 'Inactive' End as Status " +
                      ",loccode as FR_LOCCODE" + strUserfield + ",SUBDATE as Submitted, COLDATE as Collected " + strAdditionalCols + " from  " +
                      strTables + strWhere;                
                }



                // The result is stored in session so that Page_Load rebinds it on later postbacks.
                dsSampleResult = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, authenticateObject.DatabaseType));
                Session["dsSampleResult"] = dsSampleResult;
                // With zero rows only an alert is registered; the count label is not set on that
                // path.
                if (dsSampleResult.Tables[0].Rows.Count == 0)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12530, "No samples were found for specified query criteria") + "')", true);
                }
                else
                {
                    LblSampleFound.Text = UICommonFunctions.GetI18NString(10213, "Number of samples found") + ": " + dsSampleResult.Tables[0].Rows.Count;
                }
                // Takes the text after the last '.', so ",T.COLX" gives "COLX". With no dot,
                // LastIndexOf returns -1 and the whole string is used.
                string strProjid = strUserfield.Substring(strUserfield.LastIndexOf('.') + 1);

                BoundDataField boundCol = new BoundDataField(true);
                boundCol.DataFieldName = strProjid;
                boundCol.Key = strProjid;
                boundCol.Header.Text = strProjid;
                boundCol.Width = Unit.Pixel(125);

                // The key check means repeated queries add the column only once; it is inserted at
                // index 3, the fourth position.
                if (gridSample.Columns.FromKey(strProjid) == null)
                {
                    gridSample.Columns.Insert(3, boundCol);
                }
                // Binding comes after the insertion so the new column receives data.
                BindSampleGridData(dsSampleResult);
                ChkSelectAll.Enabled = true;
                ChkSelectAll.Checked = true;

            }
            else
            {
                Session["dsSampleResult"] = null;
                gridSample.DataSource = null;
                gridSample.DataBind();
                LblSampleFound.Text = string.Empty;
            }
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, authenticateObject.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, authenticateObject.DatabaseType);
                }
            }
            throw ex;
        }
    }

    /// <summary>
    /// Binding null first drops the previous rows before the new data set is bound. Headers are
    /// then localized. The parameter hides the field of the same name.
    /// </summary>
    private void BindSampleGridData(DataSet dsSampleResult)
    {
        try
        {
            gridSample.DataSource = null;
            gridSample.DataBind();
            gridSample.DataSource = dsSampleResult;
            gridSample.DataBind();
            LoadI18NStringsForGrid(gridSample);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Serializes the session criteria as AppCNFInfo/StepQueryInfo/StepQueryCriterion, the element
    /// names that both loaders read back. It then inserts or updates the user's CNF/SAMPSELCOMP row
    /// in DATASTORE, chosen by a count query.
    /// </summary>
    private void SaveRecentAccessSteppedQuery()
    {
        LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)Session["authenticateObject"];

        try
        {

            // Nothing is written when there are no criteria rows, so the stored last-used criteria
            // are kept.
            if (Session["DtCriteria"] != null)
            {
                DataTable dtCriteria = (DataTable)Session["DtCriteria"];
                if (dtCriteria.Rows.Count > 0)
                {
                    SampleDialogueClass theParseXML = new SampleDialogueClass(theConn);
                    // The XML text is placed inside a single-quoted SQL literal, so the doubled
                    // quotes collapse when stored: a description a'b is written as a''b and saved
                    // as a'b. Date criteria (position 5 equal to "DATE" after trim and upper-case)
                    // get SelectSingleDate="NO"; all others get EnterTextValue="NO".
                    XElement xmlAppCNFInfo = new XElement("AppCNFInfo",
                        new XAttribute("IncludeSelfWithFamily", "YES"),
                        new XElement("StepQueryInfo",
                        new XAttribute("SaveToCrossReference", "YES"),
                            from DataRow drTable in dtCriteria.Rows
                            select new XElement("StepQueryCriterion",
                                new XAttribute("CritCode", drTable["Criteria Code"].ToString().Replace("'", "''")),
                                new XAttribute("CritTable", drTable["Table Name"].ToString().Replace("'", "''")),
                                new XAttribute("CritDescription", drTable["Query Criteria"].ToString().Replace("'", "''")),
                                new XAttribute("CritType", drTable["Criteria Type"].ToString()),
                                (drTable.ItemArray[5].ToString().ToUpper().Trim() == "DATE") ? new XAttribute("SelectSingleDate", "NO") : new XAttribute("EnterTextValue", "NO"),
                                new XAttribute("NoOfValues", drTable.ItemArray[3].ToString()),
                                new XAttribute("CritValues", CommonFunctions.FixSingleQuotes4SQL(theParseXML.ParseXml(drTable.ItemArray[4].ToString()))),
                                new XAttribute("Keyword", CommonFunctions.FixSingleQuotes4SQL(theParseXML.ParseXml(drTable.ItemArray[6].ToString()))),
                                new XAttribute("ActFieldName", CommonFunctions.FixSingleQuotes4SQL(theParseXML.ParseXml(drTable.ItemArray[7].ToString())))
                            )

                        )

                    );

                    strSQL = "Select Count(*) as TotalCount  from Datastore where key1='CNF' and key2='SAMPSELCOMP' and Key3 ='" + authenticateObject.UserInitials.ToString().ToUpper().Replace("'", "''") + "'";
                    // Convert.ToString of a null result gives "", so a missing count also leads to
                    // an insert.
                    object exCount = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL, authenticateObject.DatabaseType));
                    if (Convert.ToString(exCount) == "" || Convert.ToString(exCount) == "0")
                    {
                        // A new row gets Version '1', today's date at midnight for both created
                        // and modified, and the user's HSec value.
                        strSQL = "Insert into DATASTORE (Key1,Key2,Key3,Version,Data,DateTime_Created,Created_By,DateTime_Modified,Modified_By,hsec) " +
                           "values  ('CNF','SAMPSELCOMP','" + authenticateObject.UserInitials.ToString().Replace("'", "''") + "','1','" + xmlAppCNFInfo.ToString() + "'," + CommonFunctions.QueryDateTime(DateTime.Now.Date, authenticateObject.DatabaseType) + ",'" + authenticateObject.UserInitials.ToString().Replace("'", "''") + "'," + CommonFunctions.QueryDateTime(DateTime.Now.Date, authenticateObject.DatabaseType) + ",'" + authenticateObject.UserInitials.ToString().Replace("'", "''") + "'," + authenticateObject.HSec + ")";
                    }
                    else
                    {
                        // An existing row has its XML and both the created and modified fields
                        // overwritten with today's date and the current user.
                        strSQL = "Update DATASTORE set Data ='" + xmlAppCNFInfo.ToString() + "'" +
                            ",DateTime_Created=" + CommonFunctions.QueryDateTime(DateTime.Now.Date, authenticateObject.DatabaseType) + ",Created_By='" + authenticateObject.UserInitials.ToString().Replace("'", "''") + "'" +
                            ",DateTime_Modified=" + CommonFunctions.QueryDateTime(DateTime.Now.Date, authenticateObject.DatabaseType) + ",Modified_By='" + authenticateObject.UserInitials.ToString().Replace("'", "''") + "', hsec = " + authenticateObject.HSec + " where " +
                            " Key1='CNF' and Key2='SAMPSELCOMP' and Key3='" + authenticateObject.UserInitials.ToString().Replace("'", "''") + "'";
                    }

                    theConn.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(strSQL, authenticateObject.DatabaseType));
                }

            }

        }

        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, authenticateObject.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, authenticateObject.DatabaseType);
                }
            }
            throw ex;
        }
    }

    /// <summary>
    /// Restores the user's last-used criteria from CNF/SAMPSELCOMP, parsing each StepQueryCriterion
    /// as the tree-selection handler does. It binds them, stores a copy in session, sets buttons by
    /// privilege and runs the sample query. If no record exists, the criteria grid is left unbound.
    /// </summary>
    private void FillUserDefaultSteppedQuery()
    {
        LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)Session["authenticateObject"];
        try
        {
            strSQL = "";
            DtCriteria.Clear();
            gridSample.DataSource = null;
            gridSample.DataBind();
            LblSampleFound.Text = string.Empty;

            strSQL = "Select Data from DATASTORE where Key1='CNF' and Key2='SAMPSELCOMP' and Key3='" + authenticateObject.UserInitials.ToString().ToUpper().Replace("'", "''") + "'";
            object stsstepedQueryCriteria = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL, authenticateObject.DatabaseType));
            XmlDocument xmlDocstepedQueryCriteria = new XmlDocument();

            // ExecuteScalar gives null when no row matches, so the whole restore is skipped.
            if (stsstepedQueryCriteria != null)
            {
                XmlNodeList xmlStepQueryCriterion;
                xmlDocstepedQueryCriteria.LoadXml(stsstepedQueryCriteria.ToString());
                DataRow datarow;
                xmlStepQueryCriterion = xmlDocstepedQueryCriteria.SelectNodes("//StepQueryCriterion");
                for (int i = 0; i < xmlStepQueryCriterion.Count; i++)
                {
                    if (xmlStepQueryCriterion[i] != null)
                    {
                        XmlAttributeCollection attribs = xmlStepQueryCriterion[i].Attributes;
                        datarow = DtCriteria.NewRow();
                        datarow["Criteria Code"] = (attribs["CritCode"] != null) ? (attribs["CritCode"].Value.ToString()) : "";
                        datarow["Table Name"] = (attribs["CritTable"] != null) ? (attribs["CritTable"].Value.ToString()) : "";
                        datarow["Query Criteria"] = (attribs["CritDescription"] != null) ? (attribs["CritDescription"].Value.ToString()) : "";
                        datarow["No. Values"] = (attribs["NoOfValues"] != null) ? (attribs["NoOfValues"].Value.ToString()) : "";
                        if (attribs["Keyword"] != null)
                        {
                            if (Convert.ToString(attribs["Keyword"].Value) != "")
                            {
                                datarow["SQL Where"] = GetDateFromKeyword(attribs["Keyword"].Value.ToString().ToUpper());
                                datarow["Keyword"] = attribs["Keyword"].Value.ToString();
                            }
                            else
                            {
                                datarow["SQL Where"] = (attribs["CritValues"] != null) ? (attribs["CritValues"].Value.ToString()) : "";
                            }
                        }
                        else
                        {
                            datarow["SQL Where"] = (attribs["CritValues"] != null) ? (attribs["CritValues"].Value.ToString()) : "";
                        }
                        datarow["Criteria Type"] = (attribs["CritType"] != null) ? (attribs["CritType"].Value.ToString()) : "";
                        datarow["ActFieldName"] = (attribs["ActFieldName"] != null) ? (attribs["ActFieldName"].Value.ToString()) : "";
                        DtCriteria.Rows.Add(datarow);
                    }
                }
                gridCriteria.DataSource = DtCriteria;
                gridCriteria.DataBind();
                LoadI18NStringsForGrid(gridCriteria);

                Session["DtCriteria"] = DtCriteria.Copy();
                if (DtCriteria.Rows.Count > 0)
                {
                    btnConfigure.Enabled = true;
                    btnViewSelection.Enabled = true;
                    btnSaveQuery.Enabled = true;
                    btnSaveQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Save_query_Reg.gif";
                    btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Reg.gif";
                    btnConfigure.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Configure_Reg.gif";
                    SetPrevillege();

                    // Delete stays off because the restored criteria are not tied to a selected
                    // tree node.
                    btnDeleteQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Fad.gif";
                    btnDeleteQuery.Enabled = false;
                }
                ChkSelectAll.Checked = false;
                FillSampleBasedOnQuery();
            }
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, authenticateObject.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, authenticateObject.DatabaseType);
                }
            }
            throw ex;
        }
    }

    /// <summary>
    /// Runs on first load. It fades and disables the four query buttons, then asks IsUserPrivileged
    /// for the three privileges: configure goes into ViewState, private and public saving go into
    /// Session. New and Cancel are enabled only with the configure privilege.
    /// </summary>
    private void HasPrevillege()
    {
        try
        {
            btnSaveQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Save_query_Fad.gif";
            btnViewSelection.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/View_Selection_Fad.gif";
            btnConfigure.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Configure_Fad.gif";
            btnDeleteQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Delete_query_Fad.gif";

            btnConfigure.Enabled = false;
            btnViewSelection.Enabled = false;
            btnSaveQuery.Enabled = false;
            btnDeleteQuery.Enabled = false;

            LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)Session["authenticateObject"];
            SampleDialogueClass theParseXML = new SampleDialogueClass(theConn);
            ViewState["HasConfigurePrivs"] = theParseXML.IsUserPrivileged("SQ_CONFIGURE", authenticateObject.UserID);
            Session["HasPrivatePrivs"] = theParseXML.IsUserPrivileged("SQ_SAVE_PRIVATE", authenticateObject.UserID);
            Session["HasPublicPrivs"] = theParseXML.IsUserPrivileged("SQ_SAVE_PUBLIC", authenticateObject.UserID);
            if (Convert.ToBoolean(ViewState["HasConfigurePrivs"]))
            {
                btnNewQuery.Enabled = true;
                btnCancel.Enabled = true;
                btnCancel.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                btnNewQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/New_query_Reg.gif";

            }
            else
            {
                btnCancel.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Fad.gif";
                btnNewQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/New_query_Fad.gif";
                btnNewQuery.Enabled = false;
                btnCancel.Enabled = false;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

   

    /// <summary>
    /// With the configure privilege it enables Configure, New and Cancel; without it only Configure
    /// is turned off, and New and Cancel are left as they were. Save needs configure plus either
    /// save privilege; for example configure true, private false, public true enables Save. View
    /// Selection and Delete are not touched.
    /// </summary>
    private void SetPrevillege()
    {
        try
        {

            if (Convert.ToBoolean(ViewState["HasConfigurePrivs"]))
            {
                btnConfigure.Enabled = true;
                btnNewQuery.Enabled = true;
                btnCancel.Enabled = true;

                btnConfigure.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Configure_Reg.gif";
                btnNewQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/New_query_Reg.gif";
                btnCancel.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";

            }
            else
            {
                btnConfigure.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Configure_Fad.gif";
                btnConfigure.Enabled = false;
            }

            if (Convert.ToBoolean(ViewState["HasConfigurePrivs"]) && (Convert.ToBoolean(Session["HasPrivatePrivs"]) || Convert.ToBoolean(Session["HasPublicPrivs"])))
            {
                btnSaveQuery.Enabled = true;
                btnSaveQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Save_query_Reg.gif";

            }
            else
            {
                btnSaveQuery.ImageUrl = "~/images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Save_query_Fad.gif";
                btnSaveQuery.Enabled = false;
            }

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #endregion "Other functions"

    /// <summary>
    /// Each header's current text is used as the lookup key for its translation; every caller in
    /// this file runs it right after a DataBind.
    /// </summary>
    private void LoadI18NStringsForGrid(WebDataGrid theWebDataGrid)
    {
        try
        {
            foreach (GridField oGF in theWebDataGrid.Columns)
            {               
             oGF.Header.Text = UICommonFunctions.GetI18NString(oGF.Header.Text);
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// A missing SelLanguageId converts to 0. Failures are logged and not rethrown, so Page_Load
    /// continues with default texts.
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
            LWPlatform.Localize Localize = new LWPlatform.Localize();
            int intSpecLangID = Convert.ToInt32(Session["SelLanguageId"]);
            LblSearchby.Text = Localize.GetLocalText(intSpecLangID, 12320, "Search for Samples by") + ":";
            Label1.Text = Localize.GetLocalText(intSpecLangID, 12125, "Stepped query criteria") + ":";
            LblTotSample.Text = Localize.GetLocalText(intSpecLangID, 12321, "Total Samples") + ":";
            btnNewQuery.AlternateText = Localize.GetLocalText(intSpecLangID, 12322, "New Query");
            btnDeleteQuery.AlternateText = Localize.GetLocalText(intSpecLangID, 12323, "Delete Query");
            btnSaveQuery.AlternateText = Localize.GetLocalText(intSpecLangID, 12124, "Save Query");
            btnViewSelection.AlternateText = Localize.GetLocalText(intSpecLangID, 12324, "View Selection");
            btnConfigure.AlternateText = Localize.GetLocalText(intSpecLangID, 11663, "Configure");
            btnCancel.AlternateText = Localize.GetLocalText(intSpecLangID, 11400, "Cancel");


            
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.FILE.ToString());
        }
    }

    /// <summary>
    /// Without a session user it redirects to login. Otherwise it hands the exception, a new
    /// connection and the authentication object to WebExceptionHandler; the instance is not kept
    /// after construction.
    /// </summary>
    private void LogErrorToDB(Exception ex)
    {
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
            return;
        }
        else
        {
            LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)Session["authenticateObject"];
            Database theConn = authenticateObject.CreateDatabase();
            WebExceptionHandler ExHandler = new WebExceptionHandler(ex, theConn, "LWWebTop", "", "", authenticateObject);
        }
    }

    /// <summary>
    /// Counts non-null SAMPNO values across all of SAMPLE with no ownership filter, on every
    /// Page_Load; a null scalar converts to 0.
    /// </summary>
    private int DisplayTotalSample()
    {
        try
        {
            strSQL = "Select Count(SAMPNO) as TotalSample from SAMPLE";
            object objCount = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL));
            return (Convert.ToInt32(objCount));
        }
        catch (Exception ex)
        {

            throw ex;
        }

    }

    /// <summary>
    /// Builds a one-column "SAMPLEId" table from the SampleId of each grid row whose Select cell
    /// reads "TRUE" in any case. It returns an empty table when nothing is ticked.
    /// </summary>
    public DataTable GetSelectedSamples()
    {
        try
        {
            DataTable datatbBase = new DataTable();
            DataColumn dcolBase = new DataColumn("SAMPLEId");
            datatbBase.Columns.Add(dcolBase);
            DataRow drowBase;

            foreach (GridRecord record in gridSample.Rows)
            {
                if (record.Items.FindItemByKey("Select").Value.ToString().ToUpper() == "TRUE")
                {
                    drowBase = datatbBase.NewRow();
                    drowBase[0] = record.Items.FindItemByKey("SampleId").Value.ToString();
                    datatbBase.Rows.Add(drowBase);
                }
            }
            return (datatbBase);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// The upper-cased keyword must contain "AND": Split always yields at least one part, and with
    /// only one part, reading index 1 throws. The token in the first part becomes a start-of-day
    /// literal, and the token in the second part becomes that date plus 23.9999 hours
    /// (23:59:59.64), shown as 23:59:59.
    /// </summary>
    private string GetDateFromKeyword(string strKeyword)
    {
        try
        {
            SampleDialogueClass clsSampleDialogue = new SampleDialogueClass(theConn);
            LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)Session["authenticateObject"];
            string[] strKeyWordsArray = strKeyword.Split(new string[] { "AND" }, StringSplitOptions.None);
            if (strKeyWordsArray.Length > 0)
            {
                string strFrom = GetKeywordToken(strKeyWordsArray[0]);
                if (strFrom != "")
                {
                    // The start date is formatted by this class's QueryDateTime, while the end
                    // date below goes through CommonFunctions.QueryDateTime.
                    strKeyWordsArray[0] = strKeyWordsArray[0].Replace(strFrom, QueryDateTime(DateTime.Parse(clsSampleDialogue.GetDateFromKeyword(strFrom), CultureInfo.CurrentCulture), authenticateObject.DatabaseType));
                }

                // Each token's date string comes from SampleDialogueClass and is parsed with the
                // current culture.
                string strTo = GetKeywordToken(strKeyWordsArray[1]);
                if (strTo != "")
                {
                    strKeyWordsArray[1] = strKeyWordsArray[1].Replace(strTo, CommonFunctions.QueryDateTime(DateTime.Parse(clsSampleDialogue.GetDateFromKeyword(strTo), CultureInfo.CurrentCulture).AddHours(23.9999), authenticateObject.DatabaseType));
                }
            }
            return strKeyWordsArray[0] + " and " + strKeyWordsArray[1];
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Tokens are tried in list order, not by position in the text; the first one found at an index
    /// above 0 wins, and the text from there to the end is returned trimmed. For "A &gt;= YS " the
    /// result is "YS". A token at index 0 or no token gives "".
    /// </summary>
    private static string GetKeywordToken(string strPart)
    {
        string[] strTokens = new string[] { "D-", "D+", "YS", "YE", "MS", "ME", "QS", "QE" };
        foreach (string strToken in strTokens)
        {
            int intIndex = strPart.IndexOf(strToken);
            if (intIndex > 0)
            {
                return strPart.Substring(intIndex).Trim();
            }
        }
        return "";
    }

    /// <summary>
    /// Builds a date literal for the given database type using the invariant MM/dd/yyyy HH:mm:ss
    /// form: #...# for MSACCESS, quoted for SQLSERVER, and TO_DATE with a matching mask for ORACLE.
    /// Any other type returns an empty string.
    /// </summary>
    public static string QueryDateTime(DateTime dateTime, string databaseType)
    {
        try
        {
            string strDate = "";
            string strDatabaseType = databaseType.Trim().ToUpper();
            if (strDatabaseType == "MSACCESS")
            {
                strDate = "#" + dateTime.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            }
            if (strDatabaseType == "SQLSERVER")
            {
                strDate = "'" + dateTime.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            }
            if (strDatabaseType == "ORACLE")
            {
                strDate = "TO_DATE('" + string.Format(CultureInfo.InvariantCulture, "{0:MM/dd/yyyy HH:mm:ss}", dateTime) + "','mm/dd/yyyy hh24:mi:ss')";
            }
            return strDate;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

}
