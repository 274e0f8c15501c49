/*
 * Lets a user create, edit and delete result-entry templates. A template is an ordered pick of
 * sample header fields, analyses and result fields, stored as XML built with LINQ to XML. Three
 * WebDataGrids, each with a Name and a Select column, hold the choices, and their DataTables are
 * kept in ViewState so that a privileged postback rebinds them in Page_Load before any click
 * handler reads the ticks. Ticks seen across pages and header clicks are also gathered into
 * per-grid ViewState name lists (SampleNames, ACodeNames, ResultNames), and GetSelectedItems
 * merges those lists with the current ticks. Add and Update turn the ticked names into codes
 * through ResultTemplateClass, number them after fixed first items and save the XML; choosing a
 * template in the drop-down does the reverse, mapping stored codes back to names, moving them to
 * the top of each grid and ticking them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using ExplorerBusiness;
using LWPlatform;
using Localize = LWPlatform.Localize;
using AjaxControlToolkit;
using LWBusinessLayer;
using Database = Microsoft.Practices.EnterpriseLibrary.Data.Database;
using Infragistics.Web.UI.GridControls;
using System.Collections;
using System.Data.SqlClient;
using System.Web.Services;

public partial class Result_GenerateResultTemplate : System.Web.UI.Page
{
    #region +++++++++++++++ Page Level All Objects Decleration..went to design view +++++++++++++

    /// <summary>
    /// Server controls wired to the markup by ID. Each of the three grids comes with up and down
    /// arrow buttons, a select-all checkbox and a hidden field, and the handlers below pick the
    /// matching set by comparing control IDs as strings, so renaming an ID in the markup also needs
    /// the string literals changed.
    /// </summary>
    protected Label TemplateNameLabel;
    protected TextBox TemplateNameTextbox;
    protected DropDownList TemplateNameDropDownList;
    protected FilteredTextBoxExtender FileTextboxFilterExtender;
    protected ImageButton AddButton;
    protected ImageButton ModifyButton;
    protected ImageButton UpdateButton;
    protected ImageButton DeleteButton;
    protected ImageButton CancelButton;
    protected Label LblSample;
    protected Label LblAnalysis;
    protected Label LblResult;
    protected WebDataGrid SampleGridView;
    protected ImageButton SampleUp;
    protected ImageButton SampleDown;
    protected CheckBox SampleChkSelectAll;
    protected HiddenField hdnSampleChkSelectAll;
    protected UpdatePanel UpdatePanel01;
    protected CheckBox ChkInclude;
    protected WebDataGrid ACodeGridView;
    protected ImageButton ACodeUp;
    protected ImageButton ACodeDown;
    protected CheckBox ACodeChkSelectAll;
    protected HiddenField hdnACodeChkSelectAll;
    protected UpdatePanel UpdatePanel2;
    protected WebDataGrid ResultGridView;
    protected ImageButton ResultUp;
    protected ImageButton ResultDown;
    protected CheckBox ResultChkSelectAll;
    protected HiddenField hdnResultChkSelectAll;
    protected UpdatePanel UpdatePanel3;
    protected Panel ResultTemplatePanel;
    protected UpdatePanel UpdatePanel1;
    #endregion
    #region ++++++++++++++++++++++ PAGE LEVEL VARIABLES +++++++++++++++++++
    /// <summary>
    /// Built in Page_Load only when the user holds the template-setup privilege, and read on first
    /// load for its DisplayColumns.
    /// </summary>
    LWWebExplorerService theLWWebExbService;
    /// <summary>
    /// Assigned on first load from the service's DisplayColumns. CancelButton_Click declares a
    /// local variable with the same name, so that handler does not touch this field.
    /// </summary>
    List<string> FieldsName;
    List<string> AnalysisFieldsName;
    /// <summary>
    /// Created fresh in Page_Load on every request; every template read, save, delete and
    /// name-to-code mapping on this page goes through this object.
    /// </summary>
    ResultTemplateClass theResultTemplateClass;
    /// <summary>
    /// These three strings are copied from the session's WebAuthentication object in Page_Load.
    /// Several calls (DeleteTemplate, PopulateTemplateDropDown, PopulateAnalysisData) read
    /// Session["DBName"] and the session object directly instead of these fields.
    /// </summary>
    string strDBName;
    string strDBType;
    string strUserInitial;
    WebAuthentication theAuthenticateObject;
    int intUserNo;
    /// <summary>
    /// Database handle from the authentication object; the privilege check in Page_Load uses it.
    /// </summary>
    Database theConn;
    /// <summary>
    /// Scratch list shared by the header-checkbox, paging and select-all handlers. Each handler
    /// replaces it with the grid's ViewState list when one exists, otherwise it starts from this
    /// empty list, and the result is written back to ViewState under the grid's key.
    /// </summary>
    List<string> displayColumns = new List<string>();
    #endregion

    #region ..............Protected Members................

    /// <summary>
    /// Typed access to the request's profile, cast to DefaultProfile.
    /// </summary>
    protected DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Typed access to the running application object, cast to the compiled global_asax class.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion
    
    #region->___________________Add New Session Changes_____________________
    /// <summary>
    /// This method will Load the Event for Page Load which checks wheter Session Expired or not
    /// If Expired it will Redirect to Login Page.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // With no UserName in session the request goes back to the login page and none of the
            // setup below runs.
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                // Page access is checked against the page path in upper-invariant form, so the
                // literal must match the key used by CheckPrivileges regardless of case.
                ConfigurationSettings AppConfig = ConfigurationSettings.getInstance();// getInstance is static method so accessing with class
                String strPageUrlComplete = "/ResultsEntry/GenerateResultTemplate.aspx".ToUpperInvariant();
                if (!AppConfig.CheckPrivileges(strPageUrlComplete))
                {
                      Response.Redirect("~/LWPages/Home.aspx"); 
            }
                
            // Button images and hover swaps are set only on first load; the controls keep their
            // ImageUrl and attributes across postbacks through view state.
            if (!IsPostBack)
            {
                //Add
                AddButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Add_Reg.gif";
                // The language folder is the session language in upper case, so SelLanguage "en"
                // gives "../images/EN/Btn_Add_Hov.gif" on hover.
                AddButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Add_Hov.gif';");
                AddButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Add_Reg.gif';");

                //Modify
                ModifyButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Modify_Reg.gif";
                ModifyButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Modify_Hov.gif';");
                ModifyButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Modify_Reg.gif';");

                //Cancel
                CancelButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Cancel_Reg.gif";
                CancelButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Cancel_Hov.gif';");
                CancelButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Cancel_Reg.gif';");
                
                //Update
                UpdateButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Update_Reg.gif";
                UpdateButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Update_Hov.gif';");
                UpdateButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Update_Reg.gif';");

                //Delete
                DeleteButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Delete_Reg.gif";
                DeleteButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Delete_Hov.gif';");
                DeleteButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Delete_Reg.gif';");
            }

            // SetSize is a client-side function on the page or its master; it is registered on
            // every request, postbacks included, so the layout is redone after each round trip.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "SetSize();", true);
            showHelp();

            Session["PageName"] = "Template Setup";
            Session["MainMenu"] = "Results Entry";

            // Everything below depends on the session holding a WebAuthentication object; if it is
            // missing, the property reads throw and the catch logs the error.
            theAuthenticateObject = (WebAuthentication)(Session["authenticateObject"]);
            strDBName = theAuthenticateObject.DatabaseName.ToString();
            strDBType = theAuthenticateObject.DatabaseType.ToString();
            strUserInitial = theAuthenticateObject.UserInitials.ToString();
            theResultTemplateClass = new ResultTemplateClass();
            intUserNo = theAuthenticateObject.UserID;
            theConn = theAuthenticateObject.CreateDatabase();

            SampleDialogueClass theSampleDialogueClass = new SampleDialogueClass(theConn);
            // A second, feature-level privilege check. It decides whether the panel is shown and
            // whether the grids are filled at all.
            Boolean blnPrivilige = theSampleDialogueClass.IsUserPrivileged("RLTTEMPLATESETUP", intUserNo);
            
                if (blnPrivilige == true)
                {
            
            theLWWebExbService = new LWWebExplorerService(theAuthenticateObject.UserID, theAuthenticateObject.UserInitials, theAuthenticateObject.DatabaseName, theAuthenticateObject.DatabaseType, theAuthenticateObject.HSec, theAuthenticateObject.ConnectionString);

            if (!this.Page.IsPostBack)
            {
                // First load only: labels are localized, then each grid gets its full source list
                // and a copy of its table goes into ViewState.
                LoadI18NStrings();
                FieldsName = theLWWebExbService.DisplayColumns;
                // Sample field names are sorted alphabetically before they become the single
                // "Name" column of the sample grid.
                List<string> SampleFieldsName = theResultTemplateClass.FieldsSamplesNSuserFlds(strDBName, strDBType);
                SampleFieldsName.Sort();
                DataTable tblSampleGridView = new DataTable();
                DataColumn DC = new DataColumn("Name");
                tblSampleGridView.Columns.Add(DC);
                DataRow dr;
                foreach (string strFieldsName in SampleFieldsName)
                {
                    dr = tblSampleGridView.NewRow();
                    dr[0] = strFieldsName;
                    tblSampleGridView.Rows.Add(dr);
                }
                // The table is kept in ViewState so that later postbacks can rebind the grid
                // without calling the database again.
                ViewState["SampleGridView"] = tblSampleGridView;
                PopulateWebDataGrid(SampleGridView, tblSampleGridView);
                DataTable dt = new DataTable();
                DataColumn dC = new DataColumn("Name");
                dt.Columns.Add(dC);

                // The analysis grid binds the first table of the DataSet from PopulateAnalysisData
                // as is, and its Name values are the analysis codes saved as TestCode.
                dt = theResultTemplateClass.PopulateAnalysisData(theAuthenticateObject.UserID, Convert.ToString(Session["DBName"]), ((WebAuthentication)(Session["authenticateObject"])).DatabaseType.ToString()).Tables[0];
                ViewState["ACodeGridView"] = dt;
                PopulateWebDataGrid(ACodeGridView, dt);
                // The result grid's rows come from the fixed label list in PopulateResults rather
                // than from the database.
                ViewState["ResultGridView"] = PopulateResults();
                PopulateWebDataGrid(ResultGridView, (DataTable)ViewState["ResultGridView"]);
                PopulateTemplateDropDown();
            }
            else
            {
                // On postback each grid is rebound from its ViewState table so that its Rows
                // exist, with their Select values, when the event handlers run later in the
                // lifecycle; a null entry leaves that grid unbound.
                if (ViewState["SampleGridView"] != null)
                    PopulateWebDataGrid(SampleGridView, (DataTable)ViewState["SampleGridView"]);
                if (ViewState["ACodeGridView"] != null)
                    PopulateWebDataGrid(ACodeGridView, (DataTable)ViewState["ACodeGridView"]);
                if (ViewState["ResultGridView"] != null)
                    PopulateWebDataGrid(ResultGridView, (DataTable)ViewState["ResultGridView"]);
            }
            }
                else
                {
                    // Without the privilege the whole template panel is hidden and a localized
                    // alert is queued instead.
                    ResultTemplatePanel.Visible = false;
               ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12436, "Insufficient privilege") + "');", true);
           }

            // The second column (index 1) of each grid is sized at 400 px for browsers reported as
            // "IE" and 410 px for all others. This runs whether or not the user holds the
            // privilege.
            if (Request.Browser.Browser == "IE")
            {
                SampleGridView.Columns[1].Width = Unit.Pixel(400);
                ACodeGridView.Columns[1].Width = Unit.Pixel(400);
                ResultGridView.Columns[1].Width = Unit.Pixel(400);
            }
            else
            {
                SampleGridView.Columns[1].Width = Unit.Pixel(410);
                ACodeGridView.Columns[1].Width = Unit.Pixel(410);
                ResultGridView.Columns[1].Width = Unit.Pixel(410);
            }
            }
        }
        catch (Exception ex)
        {
            // Errors go through the page's own LogErrorToDB, which sends the user to login if the
            // session has expired meanwhile.
            LogErrorToDB(ex);
        }
    }
    #endregion
    #region ++++++++++++++++++++++  PAGE SUB Methods ++++++++++++

    protected void DeleteButton_Click(object sender, EventArgs e)
    {
        try
        {
            // "--Select--" is the placeholder that PopulateTemplateDropDown inserts at index 0, so
            // it means no template is chosen.
            if (TemplateNameDropDownList.Text == "--Select--")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12516, "Select Template Name") + "')", true);
                TemplateNameDropDownList.Focus();
                return;
            }
            // The name is upper-cased, matching the upper-case form that Add and Update use when
            // saving.
            DeleteTemplate(TemplateNameDropDownList.Text.ToUpper());
            // Clearing the attributes also drops the onclick confirm added when a template was
            // chosen, so the prompt will not show a deleted name; the default image and the client
            // hover functions are then put back.
            DeleteButton.Attributes.Clear();
            DeleteButton.ImageUrl = "../images/Btn_Delete_Reg.gif";
            DeleteButton.Attributes.Add("onmouseout", "SetDeleteImageOff(this)");
            DeleteButton.Attributes.Add("onmouseover", "SetDeleteImageOn(this)");
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// No server-side work here; the checkbox state is read only when a template is saved.
    /// </summary>
    protected void ChkInclude_CheckedChanged(object sender, EventArgs e)
    {

    }

    protected void TemplateNameDropDownList_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Both an empty value and the placeholder fall through to the else branch, which only
            // unticks every grid.
            if (TemplateNameDropDownList.Text != "" && TemplateNameDropDownList.Text != "--Select--")
            {
                // The confirm text ends with the template name, JavaScript-encoded and wrapped in
                // double quotes (character 34). Returning false from confirm cancels the postback
                // when the user declines.
                DeleteButton.Attributes.Add("onclick", "return confirm('" + UICommonFunctions.GetI18NString(12030, "Do you want to delete a Result entry template") + " " + Convert.ToChar(34) + HttpUtility.JavaScriptStringEncode(TemplateNameDropDownList.SelectedItem.ToString()) + Convert.ToChar(34) + " ?')");

                #region
                List<string> SampleSelectedElements = new List<string>();
                // Sample codes are read from the stored XML's SampleHeaderItem elements and mapped
                // back to display names. Codes whose name lookup comes back null or empty get no
                // row, so they are not ticked.
                SampleSelectedElements = theResultTemplateClass.GetItemCodesFromXML(Convert.ToString(Session["DBName"]), ((WebAuthentication)(Session["authenticateObject"])).DatabaseType.ToString(), TemplateNameDropDownList.Text.ToUpper(), "SampleHeaderItem", "ItemCode");
                DataTable tblSampleGridView = new DataTable();
                DataColumn DC = new DataColumn("Name");
                tblSampleGridView.Columns.Add(DC);
                DataRow dr;
                for (int intSample = 0; intSample < SampleSelectedElements.Count; intSample++)
                {
                    dr = tblSampleGridView.NewRow();
                    string SampleFields = theResultTemplateClass.GetAlliaNameSampleNSusrFlds(strDBName, strDBType, (SampleSelectedElements[intSample]).ToString());
                    if (!String.IsNullOrEmpty(SampleFields))
                    {
                        dr[0] = SampleFields;
                        tblSampleGridView.Rows.Add(dr);
                    }



                }
                DataTable tblTemp = new DataTable();
                tblTemp = tblSampleGridView.Copy();
                DataRow[] SampleRows = tblTemp.Select("Name =''");
                // Moves the template's sample names to the top of the sample grid in stored order
                // and ticks them.
                SelectItemsInGridView(ref SampleGridView, tblSampleGridView);

                List<string> AnalysisSelectedElements = new List<string>();
                // Analysis codes need no mapping, because the analysis grid's Name values are the
                // same codes that Add and Update write as TestCode.
                AnalysisSelectedElements = theResultTemplateClass.GetItemCodesFromXML(Convert.ToString(Session["DBName"]), ((WebAuthentication)(Session["authenticateObject"])).DatabaseType.ToString(), TemplateNameDropDownList.Text.ToUpper(), "TemplateTest", "TestCode");
                DataTable tblAnalysisGridView = new DataTable();
                DataColumn AnalysisDC = new DataColumn("Name");
                tblAnalysisGridView.Columns.Add(AnalysisDC);
                DataRow AnalysisDr;
                foreach (string strValue in AnalysisSelectedElements)
                {
                    AnalysisDr = tblAnalysisGridView.NewRow();
                    AnalysisDr[0] = strValue;
                    tblAnalysisGridView.Rows.Add(AnalysisDr);
                }
                SelectItemsInGridView(ref ACodeGridView, tblAnalysisGridView);

                List<string> ResultSelectedElements = new List<string>();
                ResultSelectedElements = theResultTemplateClass.GetItemCodesFromXML(Convert.ToString(Session["DBName"]), ((WebAuthentication)(Session["authenticateObject"])).DatabaseType.ToString(), TemplateNameDropDownList.Text.ToUpper(), "SCResultItem", "ItemCode");
                ResultSelectedElements.Remove("ARLT"); // the fixed first item, which the save writes itself
                DataTable tblResultGridView = new DataTable();
                DataColumn ResultDC = new DataColumn("Name");
                tblResultGridView.Columns.Add(ResultDC);

                DataRow ResultDr;
                foreach (string strValue in ResultSelectedElements)
                {
                    ResultDr = tblResultGridView.NewRow();
                    // GetFieldNameResults turns each stored code back into a label. The label must
                    // match a row from PopulateResults (trimmed, case-insensitive) for
                    // SelectItemsInGridView to merge it instead of adding it as a new row.
                    ResultDr[0] = theResultTemplateClass.GetFieldNameResults(strValue);
                    tblResultGridView.Rows.Add(ResultDr);
                }
                SelectItemsInGridView(ref ResultGridView, tblResultGridView);

                List<string> ParentSelectedElements = new List<string>();
                // Reads the AddUnselectedTests attribute of the template root; if several values
                // come back, the last one sets the checkbox, and any value other than "Yes"
                // unchecks it.
                ParentSelectedElements = theResultTemplateClass.GetParentAttributesFromXML(Convert.ToString(Session["DBName"]), ((WebAuthentication)(Session["authenticateObject"])).DatabaseType.ToString(), TemplateNameDropDownList.Text.ToUpper(), "AddUnselectedTests");
                foreach (string strValue in ParentSelectedElements)
                {
                    if (strValue == "Yes")
                        ChkInclude.Checked = true;
                    else
                        ChkInclude.Checked = false;
                }
                #endregion
            }
            else
            {
                // With no template chosen every grid is unticked, but the row order and the
                // ViewState name lists are left as they are.
                UnselectAllGrid(SampleGridView);
                UnselectAllGrid(ACodeGridView);
                UnselectAllGrid(ResultGridView);
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected void AddButton_Click(object sender, EventArgs e)
    {
        try
        {
            // New templates need a non-empty name. All later checks and the save use the
            // upper-cased text.
            if (TemplateNameTextbox.Text != "")
            {
                // The name SAMPLE_DOWN is refused in any letter case, since the comparison is done
                // on the upper-cased text.
                if (TemplateNameTextbox.Text.ToUpper() == "SAMPLE_DOWN")
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12517, "Can not use default template name") + "')", true);
                    return;
                }
                // A duplicate name stops here with an alert, so Add never replaces an existing
                // template; changing one goes through Update.
                if (theResultTemplateClass.isExistTemplate(strDBName, strDBType, TemplateNameTextbox.Text.ToUpper()) == true)
                { ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12377, "Template name already exists") + "')", true); return; }
                List<string> SampleSelectedElements = new List<string>();
                // The list starts with the grid's ViewState name list, in the order names were
                // added there, followed by newly ticked names in grid row order; unticked names on
                // the bound rows are removed. This order sets the item numbers below.
                SampleSelectedElements = (List<string>)GetSelectedItems(SampleGridView);
                List<string> SampleListCodeValue = new List<string>();
                for (int intSample = 0; intSample < SampleSelectedElements.Count; intSample++)
                {
                    // Each sample display name is turned into its criteria code; the XML stores
                    // codes, not labels.
                    SampleListCodeValue.Add(theResultTemplateClass.GetCriteriaCodeSampleNSusrFlds(strDBName, strDBType, (SampleSelectedElements[intSample]).ToString()));
                }

                List<string> AnalysisList = new List<string>();
                // Analysis names are saved as they are, because they already are the test codes.
                AnalysisList = (List<string>)GetSelectedItems(ACodeGridView);

                List<string> ResultSelectedElements = new List<string>();
                ResultSelectedElements = (List<string>)GetSelectedItems(ResultGridView);
                List<string> ResultListCodeValue = new List<string>();
                for (int intResult = 0; intResult < ResultSelectedElements.Count; intResult++)
                {
                    // Each result label from PopulateResults is turned into its code through
                    // GetCriteriaCodeResults.
                    ResultListCodeValue.Add(theResultTemplateClass.GetCriteriaCodeResults((ResultSelectedElements[intResult]).ToString()));
                }

                // The checkbox is stored as the literal "Yes" or "No", the values read back when a
                // template is loaded.
                string AddUnselectedTests = "";
                if (ChkInclude.Checked == true)
                    AddUnselectedTests = "Yes";
                else
                    AddUnselectedTests = "No";
                // The root carries the name, creator and fixed flags, and each section opens with
                // a fixed item numbered 1: SIDN for samples, ACOD for test headers, ARLT for
                // single-column results. Chosen samples and results are numbered from 2 by list
                // position, so sample codes [X, Y] become ItemNumb 2 and 3, while tests start at
                // TestNumb 1. IndexOf returns the first match, so a code appearing twice gets the
                // number of its first occurrence. The two MCResultItem entries are always ARLT and
                // AMDL.
                XElement TemplateElement = new XElement("Result_Template",
                    new XAttribute("TemplateName", TemplateNameTextbox.Text.ToUpper()),
                    new XAttribute("CreatedBy", strUserInitial.ToString()),
                    new XAttribute("CreateDate", ""),
                    new XAttribute("ModifiedBy", ""),
                    new XAttribute("ModifyDate", ""),
                    new XAttribute("SamplesDown", "Yes"),
                    new XAttribute("DisplayTestStats", "No"),
                    new XAttribute("AddUnselectedTests", AddUnselectedTests),
                    new XElement("SampleHeaderItem",
                        new XAttribute("ItemCode", "SIDN"),
                        new XAttribute("ItemNumb", "1")),

                         from Sample in SampleListCodeValue
                         select new
                         XElement("SampleHeaderItem",
                            new XAttribute("ItemCode", Sample),
                            new XAttribute("ItemNumb", SampleListCodeValue.IndexOf(Sample) + 2)),


                        new XElement("TestHeaderItem",
                        new XAttribute("ItemCode", "ACOD"),
                        new XAttribute("ItemNumb", "1")),

                        from Analysis in AnalysisList
                        select new
                        XElement("TemplateTest",
                                new XAttribute("TestCode", Analysis),
                                new XAttribute("TestNumb", AnalysisList.IndexOf(Analysis) + 1)),

                        new XElement("SCResultItem",
                        new XAttribute("ItemCode", "ARLT"),
                        new XAttribute("ItemNumb", "1")),

                        from Result in ResultListCodeValue
                        select new
                        XElement("SCResultItem",
                            new XAttribute("ItemCode", Result),
                            new XAttribute("ItemNumb", ResultListCodeValue.IndexOf(Result) + 2)),

                        new XElement("MCResultItem",
                        new XAttribute("ItemCode", "ARLT"),
                        new XAttribute("ItemNumb", "1")),

                        new XElement("MCResultItem",
                        new XAttribute("ItemCode", "AMDL"),
                        new XAttribute("ItemNumb", "2"))
                    );
                // The XML is saved as text; the date columns are filled from the separate date
                // argument rather than from the empty CreateDate and ModifyDate attributes.
                string strTemplateXML = TemplateElement.ToString();
                string strTemplateName = TemplateNameTextbox.Text.ToUpper();
                // Only today's date (time part zero) is passed, formatted by QueryDateTime for the
                // session's database type.
                string strCurrentDateTime = CommonFunctions.QueryDateTime(DateTime.Now.Date, theAuthenticateObject.DatabaseType);

                // A success alert is shown only when SaveTemplate returns true; a false return
                // shows nothing.
                bool isSaved = theResultTemplateClass.SaveTemplate(strDBName, strDBType, strTemplateXML, strTemplateName, strUserInitial, strCurrentDateTime);
                if (isSaved == true)
                { ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12134, "Record saved successfully") + "')", true); }
            }
            else
            { ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12518, "Please enter template name") + "')", true); }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    /// <summary>
    /// Switches to edit mode: the drop-down is reloaded and shown in place of the name textbox, and
    /// Delete and Update replace Add and Modify.
    /// </summary>
    protected void ModifyButton_Click(object sender, EventArgs e)
    {
        try
        {
            PopulateTemplateDropDown();
            TemplateNameDropDownList.Visible = true;
            TemplateNameTextbox.Visible = false;
            ModifyButton.Visible = false;
            AddButton.Visible = false;
            DeleteButton.Visible = true;
            UpdateButton.Visible = true;
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    /// <summary>
    /// Switches back to add mode and rebinds the three grids with their full, unticked source
    /// lists.
    /// </summary>
    protected void CancelButton_Click(object sender, EventArgs e)
    {
        try
        {
            // ClearAll runs first, so the select-all checkboxes, hidden fields and ViewState name
            // lists are reset before the grids are rebound.
            ClearAll();
            TemplateNameTextbox.Text = "";
            TemplateNameTextbox.Visible = true;
            TemplateNameDropDownList.Visible = false;
            AddButton.Visible = true;
            ModifyButton.Visible = true;
            DeleteButton.Visible = false;
            UpdateButton.Visible = false;
            // This local list shadows the FieldsName field and is sorted the same way as on first
            // load.
            List<string> FieldsName = theResultTemplateClass.FieldsSamplesNSuserFlds(strDBName, strDBType);
            FieldsName.Sort();
            DataTable tblSampleGridView = new DataTable();
            DataColumn DC = new DataColumn("Name");
            tblSampleGridView.Columns.Add(DC);
            DataRow dr;
            for (int intSampleCount = 0; intSampleCount < FieldsName.Count; intSampleCount++)
            {
                dr = tblSampleGridView.NewRow();
                dr[0] = FieldsName[intSampleCount].ToString();
                tblSampleGridView.Rows.Add(dr);
            }
            // The grids are rebound from fresh data here; the ViewState tables used by later
            // postbacks are not replaced.
            PopulateWebDataGrid(SampleGridView, tblSampleGridView);

            DataTable theAnalysisdtb = new DataTable();
            DataColumn dC = new DataColumn("Name");
            theAnalysisdtb.Columns.Add(dC);
            AnalysisFieldsName = new List<string>();
            theAnalysisdtb = theResultTemplateClass.PopulateAnalysisData(theAuthenticateObject.UserID, Convert.ToString(Session["DBName"]), ((WebAuthentication)(Session["authenticateObject"])).DatabaseType.ToString()).Tables[0];
            PopulateWebDataGrid(ACodeGridView, theAnalysisdtb);

            PopulateWebDataGrid(ResultGridView, PopulateResults());
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected void UpdateButton_Click(object sender, EventArgs e)
    {
        try
        {
            // Same placeholder check as Delete; Update works only on a template chosen in the
            // drop-down.
            if (TemplateNameDropDownList.Text == "--Select--")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12516, "Select Template Name") + "')", true);
                TemplateNameDropDownList.Focus();
                return;
            }
            if (TemplateNameDropDownList.Text != "")
            {
                // Collects and maps the selections exactly as AddButton_Click does, so both paths
                // produce the same XML layout.
                List<string> SampleSelectedElements = new List<string>();
                SampleSelectedElements = (List<string>)GetSelectedItems(SampleGridView);
                List<string> SampleListCodeValue = new List<string>();
                for (int intSample = 0; intSample < SampleSelectedElements.Count; intSample++)
                {
                    SampleListCodeValue.Add(theResultTemplateClass.GetCriteriaCodeSampleNSusrFlds(strDBName, strDBType, (SampleSelectedElements[intSample]).ToString()));
                }

                List<string> AnalysisList = new List<string>();
                AnalysisList = (List<string>)GetSelectedItems(ACodeGridView);

                List<string> ResultSelectedElements = new List<string>();
                ResultSelectedElements = (List<string>)GetSelectedItems(ResultGridView);
                List<string> ResultListCodeValue = new List<string>();
                for (int intResult = 0; intResult < ResultSelectedElements.Count; intResult++)
                {
                    ResultListCodeValue.Add(theResultTemplateClass.GetCriteriaCodeResults((ResultSelectedElements[intResult]).ToString()));
                }

                string AddUnselectedTests = "";
                if (ChkInclude.Checked == true)
                    AddUnselectedTests = "Yes";
                else
                    AddUnselectedTests = "No";
                // Differs from the Add XML only in taking the name from the drop-down and filling
                // ModifiedBy with the current user's initials.
                XElement TemplateElement = new XElement("Result_Template",
                    new XAttribute("TemplateName", TemplateNameDropDownList.Text.ToUpper()),
                    new XAttribute("CreatedBy", strUserInitial.ToString()),
                    new XAttribute("CreateDate", ""),
                    new XAttribute("ModifiedBy", strUserInitial.ToString()),
                    new XAttribute("ModifyDate", ""),
                    new XAttribute("SamplesDown", "Yes"),
                    new XAttribute("DisplayTestStats", "No"),
                    new XAttribute("AddUnselectedTests", AddUnselectedTests),
                    new XElement("SampleHeaderItem",
                        new XAttribute("ItemCode", "SIDN"),
                        new XAttribute("ItemNumb", "1")),
                            from Sample in SampleListCodeValue
                            select new
                            XElement("SampleHeaderItem",
                                new XAttribute("ItemCode", Sample),
                                new XAttribute("ItemNumb", SampleListCodeValue.IndexOf(Sample) + 2)),
                        new XElement("TestHeaderItem",
                        new XAttribute("ItemCode", "ACOD"),
                        new XAttribute("ItemNumb", "1")),

                        from Analysis in AnalysisList
                        select new
                        XElement("TemplateTest",
                                new XAttribute("TestCode", Analysis),
                                new XAttribute("TestNumb", AnalysisList.IndexOf(Analysis) + 1)),

                        new XElement("SCResultItem",
                        new XAttribute("ItemCode", "ARLT"),
                        new XAttribute("ItemNumb", "1")),

                        from Result in ResultListCodeValue
                        select new
                        XElement("SCResultItem",
                            new XAttribute("ItemCode", Result),
                            new XAttribute("ItemNumb", ResultListCodeValue.IndexOf(Result) + 2)),

                        new XElement("MCResultItem",
                        new XAttribute("ItemCode", "ARLT"),
                        new XAttribute("ItemNumb", "1")),

                        new XElement("MCResultItem",
                        new XAttribute("ItemCode", "AMDL"),
                        new XAttribute("ItemNumb", "2"))
                    );
                string strTemplateXML = TemplateElement.ToString();
                string strTemplateName = TemplateNameDropDownList.Text.ToUpper();
                string strCurrentDateTime = CommonFunctions.QueryDateTime(DateTime.Now.Date, theAuthenticateObject.DatabaseType);

                // The template is saved under the chosen drop-down name through the same
                // SaveTemplate call as Add, with no existence check.
                bool isSaved = theResultTemplateClass.SaveTemplate(strDBName, strDBType, strTemplateXML, strTemplateName, strUserInitial, strCurrentDateTime);
                if (isSaved == true)
                { ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12519, "Record updated successfully") + "')", true); }
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected void SampleUp_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // Moves the grid's selected row one place up, then ShowTab queues the script that
            // reopens the tab remembered in the SelTab cookie. The other five arrow handlers
            // differ only in grid and direction.
            GridSwapping(SampleGridView, true, "Name");
            ShowTab();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected void SampleDown_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            GridSwapping(SampleGridView, false, "Name");
            ShowTab();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected void ACodeUp_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            GridSwapping(ACodeGridView, true, "Name");
            ShowTab();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected void ACodeDown_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            GridSwapping(ACodeGridView, false, "Name");
            ShowTab();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected void ResultUp_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            GridSwapping(ResultGridView, true, "Name");
            ShowTab();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected void ResultDown_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            GridSwapping(ResultGridView, false, "Name");
            ShowTab();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }


    protected void ClearAll()
    {
        try
        {
            // The hidden fields must be "none" before the handler calls below: with that value, an
            // unchecked header makes ChkHead_CheckedChanged untick every row and empty the name
            // list; with any other value it would only set the field to "false".
            hdnSampleChkSelectAll.Value = "none";
            hdnACodeChkSelectAll.Value = "none";
            hdnResultChkSelectAll.Value = "none";

            SampleChkSelectAll.Checked = false;
            ChkHead_CheckedChanged(SampleChkSelectAll, null);
            ACodeChkSelectAll.Checked = false;
            ChkHead_CheckedChanged(ACodeChkSelectAll, null);
            ResultChkSelectAll.Checked = false;
            ChkHead_CheckedChanged(ResultChkSelectAll, null);
            // Resets the include-unselected option so it does not carry over into the next
            // template.
            ChkInclude.Checked = false;
        }
        catch (Exception e)
        { throw e; }
    }
    #endregion

    #region+++++++++++++++++++ Common Methods ++++++++++++++++++++++

    private void DeleteTemplate(string strTemplateName)
    {
        string strCommand = string.Empty;
        string DBType = string.Empty;
        try
        {
            string strDBName = Convert.ToString(Session["DBName"]);
            DBType = ((WebAuthentication)(Session["authenticateObject"])).DatabaseType.ToString();
            // The template is deleted by its DATASTORE keys, with single quotes in the name
            // doubled so it stays inside the SQL string literal.
            strCommand = "DELETE FROM DATASTORE WHERE KEY1='RESULT_TEMPLATE' AND KEY3 = '" + strTemplateName.Replace("'", "''") + "'";
            theResultTemplateClass.DeleteTemplate(strDBName, DBType, strCommand);
            // After deleting, the drop-down is reloaded so the removed name disappears, and the
            // Delete and Update buttons are enabled or disabled by what remains.
            PopulateTemplateDropDown();
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12520, "Template deleted successfully") + "')", true);
            ClearAll();
        }
        catch (Exception ex)
        {
            // The failing command text is attached to the exception under LASTSQL, unless a
            // non-null value is already there, and the exception is rethrown for the click handler
            // to log.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strCommand, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strCommand, DBType);
            }
            throw ex;
        }
    }
    /// <summary>
    /// Loads template names into the drop-down with KEY3 as both text and value, then puts the
    /// "--Select--" placeholder first.
    /// </summary>
    private void PopulateTemplateDropDown()
    {
        try
        {
            TemplateNameDropDownList.DataSource = null;
            TemplateNameDropDownList.DataTextField = "KEY3";
            TemplateNameDropDownList.DataValueField = "KEY3";
            TemplateNameDropDownList.DataSource = theResultTemplateClass.PopulateTemplate(Convert.ToString(Session["DBName"]), ((WebAuthentication)(Session["authenticateObject"])).DatabaseType.ToString());
            TemplateNameDropDownList.DataBind();
            TemplateNameDropDownList.Items.Insert(0, "--Select--");
            // Count is more than 1 only when at least one real template sits after the
            // placeholder; otherwise Delete and Update are disabled.
            if (TemplateNameDropDownList.Items.Count > 1)
            {
                DeleteButton.Enabled = true;
                UpdateButton.Enabled = true;
            }
            else
            {
                DeleteButton.Enabled = false;
                UpdateButton.Enabled = false;
            }
        }
        catch (Exception e)
        { throw e; }

    }
    /// <summary>
    /// Page method that client script can call with session access. It ends the stored session for
    /// the workstation and database when an authentication object is present; if WorkStationId is
    /// missing, the ToString call throws and the error is logged.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static void DeleteSession()
    {
        try
        {
            WebAuthentication authenticateObject = (WebAuthentication)HttpContext.Current.Session["authenticateObject"];
            if (authenticateObject != null)
            {
                authenticateObject.DeleteSession(
               HttpContext.Current.Session["WorkStationId"].ToString(), authenticateObject.DatabaseName
               );
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
    private void showHelp()
    {
        try
        {
            // Puts the help link for this screen into the master page; a failure here is logged
            // and does not stop the page load.
            string strHelpLink = HelpMaps.GetHtmlHelpLink(HelpMaps.HelpMapIds.RESULTTEMPLATESETUP);
            ((MasterPage_MasterPage)this.Page.Master).LitHelpLinkText = strHelpLink;
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    private DataTable PopulateResults()
    {
        // Builds the fixed list of 16 result field labels shown in the result grid. Saving maps
        // these labels to codes and loading maps codes back to labels, so the text here has to
        // agree with both mapping calls.
        DataTable tblResultGridView = new DataTable();
        DataColumn DC = new DataColumn("Name");
        tblResultGridView.Columns.Add(DC);
        DataRow dr;
        dr = tblResultGridView.NewRow();
        dr[0] = "Analysis due date (RO)";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "Analysis end date";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "Analysis end time";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "Analysis MDL";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "Analysis start date";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "Analysis start time";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "Analyst assigned to (RO)";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "Analyst initials";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "Dilution factor";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "Instruments assigned to(RO)";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "Method PQL";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "PAM dilution factor";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "PAM reporting limit (RO)";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "Qualifier";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "Secondary result";
        tblResultGridView.Rows.Add(dr);
        dr = tblResultGridView.NewRow();
        dr[0] = "Validated indicator(RO)";
        tblResultGridView.Rows.Add(dr);
        return tblResultGridView;
    }
    /// <summary>
    /// Load All I18N Strings 
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
            Localize theI18NObject = new Localize();
            // The numeric language id from the session selects the translation; each call passes a
            // default text used as the fallback.
            int langId = Convert.ToInt32(Session["SelLanguageId"]);
            TemplateNameLabel.Text = theI18NObject.GetLocalText(langId, 12291, "Template Name");
            LblSample.Text = theI18NObject.GetLocalText(langId, 12292, "Samples");
            LblAnalysis.Text = theI18NObject.GetLocalText(langId, 11427, "Analysis");
            LblResult.Text = theI18NObject.GetLocalText(langId, 11515, "Results");
            LblSample.ToolTip = theI18NObject.GetLocalText(langId, 12292, "Samples");
            LblAnalysis.ToolTip = theI18NObject.GetLocalText(langId, 11427, "Analysis");
            LblResult.ToolTip = theI18NObject.GetLocalText(langId, 11515, "Results");
            ChkInclude.Text = theI18NObject.GetLocalText(langId, 12293, "Include unselected analysis");
            // The page title goes through UICommonFunctions rather than the Localize object used
            // for the labels.
            this.Title = UICommonFunctions.GetI18NString(12506, "Generate Result Template");

            // Stores the localized page name in session for other parts of the page to read.
            Session["CurrPageName"] = theI18NObject.GetLocalText(langId, 12294, "Template Setup");
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected override void InitializeCulture()
    {
        // ASP.NET calls this early in the page lifecycle, before Page_Load, so the session culture
        // applies to all formatting on the request; with no CultureName the thread keeps its
        // current cultures.
        string cultureName = (string)Session["CultureName"];

        if (!string.IsNullOrEmpty(cultureName))
        {
            // CreateSpecificCulture turns a neutral name such as "fr" into a specific culture,
            // which formatting needs, while the UI culture accepts the name as given.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(cultureName);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(cultureName);
        }
        base.InitializeCulture();
    }
    /// <summary>
    /// This common method is used to Populate Web Data Grid Control
    /// </summary>
    /// <param name="theWebDataGrid">WebDataGrid to Populate</param>
    /// <param name="DTable">The relevant information to populate to the Web Data Grid</param>
    private void PopulateWebDataGrid(WebDataGrid theWebDataGrid, DataTable DTable)
    {
        try
        {
            // Binds the table and then localizes the header of the second column by looking its
            // FieldKey up as a resource key.
            theWebDataGrid.DataSource = DTable;
            theWebDataGrid.DataBind();
            theWebDataGrid.Columns[1].Header.Text = UICommonFunctions.GetI18NString(theWebDataGrid.Columns[1].Header.FieldKey); //i18N purpose
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    private string SelectItemsInGridView(ref WebDataGrid theWebGrid, DataTable DtableList)
    {
        try
        {
            // Moves the names in DtableList to the top of the grid in their given order and ticks
            // them. This local list of row indices hides the page field of the same name.
            List<int> displayColumns = new List<int>();
            UnselectAllGrid(theWebGrid);
            // Paging is turned off while rows are walked and turned back on at the end, the same
            // bracket used by every grid walk on this page.
            if (theWebGrid.Behaviors.Paging != null)
                theWebGrid.Behaviors.Paging.Enabled = false;

            foreach (DataRow dtRow in DtableList.Rows)
            {
                foreach (GridRecord record in theWebGrid.Rows)
                {
                    // Names are compared trimmed and upper-cased with the invariant culture, so
                    // "analysis mdl " matches "Analysis MDL".
                    if (Convert.ToString(((ControlDataItem)record.Items.FindItemByKey("Name")).Value).Trim().ToUpper(System.Globalization.CultureInfo.InvariantCulture) == dtRow[0].ToString().Trim().ToUpper(System.Globalization.CultureInfo.InvariantCulture))
                    {
                        displayColumns.Add(record.Index);

                    }
                }
            }
            // The matching rows are blanked and filtered out, and then every wanted name is
            // inserted at the top. Going from the last wanted name to the first keeps the given
            // order: grid [A,B,C,D] with wanted [C,A] becomes [B,D], then [A,B,D], then [C,A,B,D].
            // A wanted name with no matching row is still inserted as a new row.
            DataTable tblGrid = ((WebDataGrid)theWebGrid).DataSource as DataTable;

            if (tblGrid.Rows != null)
            {
                foreach (int theColumnToDelete in displayColumns)
                    tblGrid.Rows[theColumnToDelete]["Name"] = string.Empty;
                tblGrid = tblGrid.Select("Name<>''").CopyToDataTable();
                for (int intRow = DtableList.Rows.Count - 1; intRow >= 0; intRow--)
                {
                    DataRow theRow = tblGrid.NewRow();
                    theRow["Name"] = Convert.ToString(DtableList.Rows[intRow]["Name"]);
                    tblGrid.Rows.InsertAt(theRow, 0);
                }
            }
            // The reordered table replaces the grid's ViewState copy, so postback rebinding in
            // Page_Load keeps the new order.
            if (theWebGrid == SampleGridView)
            {
                ViewState["SampleGridView"] = tblGrid;
                PopulateWebDataGrid(SampleGridView, (DataTable)ViewState["SampleGridView"]);
            }
            else if (theWebGrid == ACodeGridView)
            {
                ViewState["ACodeGridView"] = tblGrid;
                PopulateWebDataGrid(ACodeGridView, (DataTable)ViewState["ACodeGridView"]);
            }
            else
            {
                ViewState["ResultGridView"] = tblGrid;
                PopulateWebDataGrid(ResultGridView, (DataTable)ViewState["ResultGridView"]);
            }
            // After the rebind the wanted names occupy the first rows, so ticking the first
            // DtableList.Rows.Count rows ticks exactly those names.
            for (int intRow = 0; intRow < DtableList.Rows.Count; intRow++)
            {
                ((ControlDataItem)((WebDataGrid)theWebGrid).Rows[intRow].Items.FindItemByKey("Select")).Value = true;
            }

            if (theWebGrid.Behaviors.Paging != null)
                theWebGrid.Behaviors.Paging.Enabled = true;
            // Finds the grid's select-all checkbox. The handler is detached while Checked is set
            // and then reattached; the box is checked only when every grid row was wanted.
            CheckBox ChkBx = new CheckBox();
            if (theWebGrid.ID == "SampleGridView")
            {
                ChkBx = SampleChkSelectAll;
            }
            else if (theWebGrid.ID == "ACodeGridView")
            {
                ChkBx = ACodeChkSelectAll;
            }
            else if (theWebGrid.ID == "ResultGridView")
            {
                ChkBx = ResultChkSelectAll;
            }
            ChkBx.CheckedChanged -= new EventHandler(ChkHead_CheckedChanged);
            if (DtableList.Rows.Count == theWebGrid.Rows.Count)
            {
                ChkBx.Checked = true;
            }
            else
            {
                ChkBx.Checked = false;
            }
            ChkBx.CheckedChanged += new EventHandler(ChkHead_CheckedChanged);

            // Asks the grid to render completely on the async postback so the new row order and
            // ticks reach the browser.
            theWebGrid.RequestFullAsyncRender();


            return "";
        }
        catch (Exception e)
        { throw e; }
    }

    private void UnselectAllGrid(WebDataGrid theWebGrid)
    {
        try
        {
            if (theWebGrid.Behaviors.Paging != null)
                theWebGrid.Behaviors.Paging.Enabled = false;
            // Sets the Select cell of every bound row to false; ViewState name lists and row order
            // are left alone.
            foreach (GridRecord theGridRow in theWebGrid.Rows)
            {
                ((ControlDataItem)theGridRow.Items.FindItemByKey("Select")).Value = false;
            }

            if (theWebGrid.Behaviors.Paging != null)
                theWebGrid.Behaviors.Paging.Enabled = true;
        }
        catch (Exception e)
        { throw e; 
        }
    }
    private ICollection GetSelectedItems(WebDataGrid theWebGrid)
    {
        try
        {
            ArrayList theCGArrLst = new ArrayList();
            List<string> theCGSelList = new List<string>();
            // Starts from the grid's ViewState name list, which holds names gathered by earlier
            // header, paging and select-all events, and falls back to an empty list.
            if (theWebGrid.ID == "SampleGridView")
            {
                if (ViewState["SampleNames"] != null)
                    theCGSelList = ViewState["SampleNames"] as List<string>;
            }
            else if (theWebGrid.ID == "ACodeGridView")
            {
                if (ViewState["ACodeNames"] != null)
                    theCGSelList = ViewState["ACodeNames"] as List<string>;
            }
            else if (theWebGrid.ID == "ResultGridView")
            {
                if (ViewState["ResultNames"] != null)
                    theCGSelList = ViewState["ResultNames"] as List<string>;
            }
            
            if (theWebGrid.Behaviors.Paging != null)
                theWebGrid.Behaviors.Paging.Enabled = false;
            foreach (GridRecord theGridRow in theWebGrid.Rows)
            {
                // A Select value whose string form is "TRUE" in any case adds the row's name once;
                // any other value removes it, so the result has no duplicate names.
                if (Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Select")).Value).ToUpper() == "TRUE")
                {
                    if (!theCGSelList.Contains(Convert.ToString(((ControlDataItem)(theWebGrid).Rows[theGridRow.Index].Items.FindItemByKey("Name")).Value)))
                        theCGSelList.Add(Convert.ToString(((ControlDataItem)(theWebGrid).Rows[theGridRow.Index].Items.FindItemByKey("Name")).Value));
                }
                else
                {
                    if (theCGSelList.Contains(Convert.ToString(((ControlDataItem)(theWebGrid).Rows[theGridRow.Index].Items.FindItemByKey("Name")).Value)))
                        theCGSelList.Remove(Convert.ToString(((ControlDataItem)(theWebGrid).Rows[theGridRow.Index].Items.FindItemByKey("Name")).Value));
                }
            }
            if (theWebGrid.Behaviors.Paging != null)
                theWebGrid.Behaviors.Paging.Enabled = true;
            return theCGSelList;
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    private void ShowTab()
    {
        try
        {
            // Reopens the tab stored in the SelTab cookie by queuing a TabsDivClick script. No
            // cookie means the SampleDetails tab; a cookie value that matches none of the three
            // tabs queues nothing.
            if (Request.Cookies["SelTab"] != null)
            {
                if (Request.Cookies["SelTab"].Value == "SampleDetailsContentDiv")
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "TabsDivClick('SampleDetails');", true);
                }
                else if (Request.Cookies["SelTab"].Value == "TestContentDiv")
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "TabsDivClick('Test');", true);
                }
                else if (Request.Cookies["SelTab"].Value == "CommentContentDiv")
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "TabsDivClick('Comment');", true);
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "TabsDivClick('SampleDetails');", true);
            }
        }
        catch
        { throw; }
    }

    private void LogErrorToDB(Exception ex)
    {
        //**************Check Session Value*********
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
            return;
        }
        WebAuthentication authenticateObject = (WebAuthentication)(Session["authenticateObject"]);
        Database theDB = authenticateObject.CreateDatabase();
        // A WebExceptionHandler is constructed with the exception, the session's database and the
        // authentication object; the object itself is not kept.
        new WebExceptionHandler(ex, theDB, "LWWebTop", "", "", authenticateObject);
    }
    #endregion


    /// <summary>
    /// Method to handle Arrow Buttons Up and Down
    /// </summary>
    /// <param name="GridView"></param>
    /// <param name="MoveUp"></param>
    /// <param name="ColumnKey"></param>
    private void GridSwapping(WebDataGrid GridView, bool MoveUp, string ColumnKey)
    {
        try
        {
            // Works only when a row is selected, and only the first selected row moves, swapping
            // places with the row just above or below it in the bound DataTable.
            if (GridView.Behaviors.Selection.SelectedRows.Count > 0)
            {
                if (GridView.Behaviors.Paging != null)
                    GridView.Behaviors.Paging.Enabled = false;
                DataTable dt = GridView.DataSource as DataTable;
                DataView dtView = dt.DefaultView;
                //remove the sorting column if any
                if (GridView.Behaviors.Sorting.SortedColumns.Count > 0)
                    GridView.Behaviors.Sorting.SortedColumns.Clear();
                GridRecord Gr = GridView.Behaviors.Selection.SelectedRows[0];
                int Index = Gr.Index;
                // Moving up needs Index above 0 and moving down needs the neighbour to exist, so
                // at either end nothing is swapped.
                int SwapIndex = (MoveUp) ? Index - 1 : Index + 1;
                if ((MoveUp && Index > 0) || (!MoveUp && SwapIndex < GridView.Rows.Count))
                {
                    GridRecord Gr1 = GridView.Rows[SwapIndex];
                    GridRecord Gr2 = GridView.Rows[Index];

                    string SwapIndexValue = ((ControlDataItem)Gr1.Items.FindItemByKey(ColumnKey)).Value.ToString();
                    string IndexValue = ((ControlDataItem)Gr2.Items.FindItemByKey(ColumnKey)).Value.ToString();
                    // With a RowFilter on the default view, both positions are looked up in the
                    // table by their Name values; otherwise the view, in its own order, is copied
                    // into a new table with ToTable, so grid and table positions line up.
                    if (dtView.RowFilter != "")
                    {
                        Index = -1;
                        SwapIndex = -1;

                        for (int intRow = 0; intRow < dt.Rows.Count; intRow++)
                        {
                            if (dt.Rows[intRow][ColumnKey] == SwapIndexValue && SwapIndex == -1)
                            {
                                SwapIndex = intRow;
                            }
                            else if (dt.Rows[intRow][ColumnKey] == IndexValue && Index == -1)
                            {
                                Index = intRow;
                            }
                            else if (SwapIndex > -1 && Index > -1)
                            {
                                break;
                            }
                        }
                    }
                    else
                        dt = dtView.ToTable();
                    //Get the Data Rows to Swap
                    DataRow[] SwapDrr = dt.Select(ColumnKey + " = '" + SwapIndexValue.Replace("'", "''") + "'");
                    DataRow[] drr = dt.Select(ColumnKey + " = '" + IndexValue.Replace("'", "''") + "'");
                    if (drr.Length > 0 && SwapDrr.Length > 0)
                    {
                        // Each row is copied, removed and reinserted at the other position. For
                        // [A,B,C] with B moving up (Index 1, SwapIndex 0): A is copied and
                        // inserted at 1 giving [B,A,C] after its original is removed, then B is
                        // copied, its original removed and the copy inserted at 0, leaving
                        // [B,A,C].
                        DataRow drNew = dt.NewRow();
                        for (int Colindex = 0; Colindex < dt.Columns.Count; Colindex++)
                        {
                            drNew[Colindex] = SwapDrr[0].ItemArray[Colindex];
                        }
                        dt.Rows.RemoveAt(SwapIndex);
                        dt.Rows.InsertAt(drNew, Index);
                        drNew = dt.NewRow();
                        for (int Colindex = 0; Colindex < dt.Columns.Count; Colindex++)
                        {
                            drNew[Colindex] = drr[0].ItemArray[Colindex];
                        }
                        dt.Rows.RemoveAt(dt.Rows.IndexOf(drr[0]));
                        dt.Rows.InsertAt(drNew, SwapIndex);
                    }

                    // The grid is emptied first and then rebound from the updated table, which
                    // also replaces the grid's ViewState copy so the new order survives postbacks.
                    GridView.DataSource = null;
                    GridView.DataBind();
                    //Restore the Paging of the Grid
                    if (GridView.Behaviors.Paging != null)
                        GridView.Behaviors.Paging.Enabled = true;
                    if (GridView == SampleGridView)
                    {
                        ViewState["SampleGridView"] = dt;
                        PopulateWebDataGrid(SampleGridView, (DataTable)ViewState["SampleGridView"]);
                    }
                    else if (GridView == ACodeGridView)
                    {
                        ViewState["ACodeGridView"] = dt;
                        PopulateWebDataGrid(ACodeGridView, (DataTable)ViewState["ACodeGridView"]);
                    }
                    else
                    {
                        ViewState["ResultGridView"] = dt;
                        PopulateWebDataGrid(ResultGridView, (DataTable)ViewState["ResultGridView"]);
                    }

                    ((ControlDataItem)Gr2.Items.FindItemByKey("Select")).Value = true;
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            // Paging is switched back on even when the swap throws, so the grid is not left
            // unpaged.
            if (GridView.Behaviors.Paging != null)
                GridView.Behaviors.Paging.Enabled = true;
        }
    }

    #region +++++++++++++++++++++++Member FUNCTIONS+++++++++++++*******8888888888888888
    protected void SampleGridView_HeaderCheckBoxClicked(object sender, HeaderCheckBoxEventArgs e)
    {
        // Shared handler for the header checkbox of all three grids; the sender's ID selects which
        // ViewState name list is read and written back.
        if (((WebDataGrid)sender).ID == "SampleGridView")
        {
            if (ViewState["SampleNames"] != null)
                displayColumns = ViewState["SampleNames"] as List<string>;
        }
        else if (((WebDataGrid)sender).ID == "ACodeGridView")
        {
            if (ViewState["ACodeNames"] != null)
                displayColumns = ViewState["ACodeNames"] as List<string>;
        }
        else if (((WebDataGrid)sender).ID == "ResultGridView")
        {
            if (ViewState["ResultNames"] != null)
                displayColumns = ViewState["ResultNames"] as List<string>;
        }

        // A checked header adds every bound row's name to the list and records "true" under
        // HeaderChecked.
        if (e.Field.HeaderChecked == true)
        {
        ViewState["HeaderChecked"] = "true";
            foreach (GridRecord theGridRow in ((WebDataGrid)sender).Rows)
            {
                if (!displayColumns.Contains(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value)))
                {
                    displayColumns.Add(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value));
                }
            }
            
        }
        else
        {
            // An unchecked header clears HeaderChecked and brings the list in line with each row's
            // own Select value instead of unticking everything.
            ViewState["HeaderChecked"] = "";
            foreach (GridRecord theGridRow in ((WebDataGrid)sender).Rows)
            {

                if (((ControlDataItem)theGridRow.Items.FindItemByKey("Select")).Value.ToString().ToUpper().Equals("TRUE"))
                {


                    if (!displayColumns.Contains(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value)))
                    {
                        displayColumns.Add(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value));
                    }
                }
                else
                {
                    if (displayColumns.Contains(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value)))
                        displayColumns.Remove(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value));
                }
            }
        }
         
        //*******At the end
        if (((WebDataGrid)sender).ID == "SampleGridView")
        {
            ViewState["SampleNames"] = displayColumns;
        }
        else if (((WebDataGrid)sender).ID == "ACodeGridView")
        {
            ViewState["ACodeNames"] = displayColumns;
        }
        else if (((WebDataGrid)sender).ID == "ResultGridView")
        {
            ViewState["ResultNames"] = displayColumns;
        }
    }
    
    protected void SampleGridView_PageIndexChanged(object sender, PagingEventArgs e)
    {
        try
        {
            // Shared paging handler for all three grids: the Select values of the bound rows are
            // folded into the grid's ViewState name list, so ticks from other pages are kept when
            // the selection is read on save.
            if (((WebDataGrid)sender).ID == "SampleGridView")
            {
                if (ViewState["SampleNames"] != null)
                    displayColumns = ViewState["SampleNames"] as List<string>;
            }
            else if (((WebDataGrid)sender).ID == "ACodeGridView")
            {
                if (ViewState["ACodeNames"] != null)
                    displayColumns = ViewState["ACodeNames"] as List<string>;
            }
            else if (((WebDataGrid)sender).ID == "ResultGridView")
            {
                if (ViewState["ResultNames"] != null)
                    displayColumns = ViewState["ResultNames"] as List<string>;
            }
            foreach (GridRecord theGridRow in ((WebDataGrid)sender).Rows)
            {

                if (((ControlDataItem)theGridRow.Items.FindItemByKey("Select")).Value.ToString().ToUpper().Equals("TRUE"))
                {
                    if (!displayColumns.Contains(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value)))
                    {
                        displayColumns.Add(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value));
                    }
                }
                else
                {
                    if (displayColumns.Contains(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value)))
                        displayColumns.Remove(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value));
                }
            }
            if (((WebDataGrid)sender).ID == "SampleGridView")
            {
                ViewState["SampleNames"] = displayColumns;
            }
            else if (((WebDataGrid)sender).ID == "ACodeGridView")
            {
                ViewState["ACodeNames"] = displayColumns;
            }
            else if (((WebDataGrid)sender).ID == "ResultGridView")
            {
                ViewState["ResultNames"] = displayColumns;
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
    
    protected void ChkHead_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            CheckBox theCheckbox = (CheckBox)sender;
            WebDataGrid theGrid = new WebDataGrid();
            HiddenField theHiddenField = new HiddenField();
            // The select-all checkbox's ID picks the grid, its ViewState name list and the hidden
            // field that records the header state.
            if (theCheckbox.ID == "SampleChkSelectAll")
            {
                if (ViewState["SampleNames"] != null)
                    displayColumns = ViewState["SampleNames"] as List<string>;
                theGrid = SampleGridView;
                theHiddenField = hdnSampleChkSelectAll;
            }
            else if (theCheckbox.ID == "ACodeChkSelectAll")
            {
                if (ViewState["ACodeNames"] != null)
                    displayColumns = ViewState["ACodeNames"] as List<string>;
                theGrid = ACodeGridView;
                theHiddenField = hdnACodeChkSelectAll;
            }
            else if (theCheckbox.ID == "ResultChkSelectAll")
            {
                if (ViewState["ResultNames"] != null)
                    displayColumns = ViewState["ResultNames"] as List<string>;
                theGrid = ResultGridView;
                theHiddenField = hdnResultChkSelectAll;
            }
            if (theGrid.Behaviors.Paging != null)
                theGrid.Behaviors.Paging.Enabled = false;
            
            // Checking select-all empties the list, ticks every row and marks the hidden field
            // "true"; the loop below then rebuilds the list from all row names.
            if (theCheckbox.Checked == true)
            {
                theHiddenField.Value = "true";
                displayColumns.Clear();
                foreach (GridRecord theGridRow in theGrid.Rows)
                {
                    ((ControlDataItem)theGridRow.Items.FindItemByKey("Select")).Value = true;
                }
            }
            else
            {
                // Unchecking fully clears only when the hidden field holds "none", as ClearAll
                // sets it; otherwise the field becomes "false" and the existing ticks stay.
                if (theHiddenField.Value == "none")
                {
                    foreach (GridRecord theGridRow in theGrid.Rows)
                    {
                        ((ControlDataItem)theGridRow.Items.FindItemByKey("Select")).Value = false;
                    }
                    displayColumns.Clear();
                }
                else
                {
                    theHiddenField.Value = "false";
                }
            }
            if (theGrid.Behaviors.Paging != null)
                theGrid.Behaviors.Paging.Enabled = true;
            if (theCheckbox.Checked == true)
            {
                foreach (GridRecord theGridRow in theGrid.Rows)
                {
                    if (!displayColumns.Contains(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value)))
                    {
                        displayColumns.Add(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value));
                    }
                }
            }
            else
            {
                // When unchecked, the list is rebuilt from the row ticks: ticked names are added
                // once and unticked names removed.
                foreach (GridRecord theGridRow in theGrid.Rows)
                {
                    if (((ControlDataItem)theGridRow.Items.FindItemByKey("Select")).Value.ToString().ToUpper().Equals("TRUE"))
                    {
                        if (!displayColumns.Contains(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value)))
                        {
                            displayColumns.Add(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value));
                        }
                    }
                    else
                    {
                        if (displayColumns.Contains(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value)))
                            displayColumns.Remove(Convert.ToString(((ControlDataItem)theGridRow.Items.FindItemByKey("Name")).Value));
                    }
                }
            }
            //*******At the end
            if (theCheckbox.ID == "SampleChkSelectAll")
            {
                // The updated list is stored back under the grid's ViewState key, where
                // GetSelectedItems reads it on save.
                ViewState["SampleNames"] = displayColumns;
            }
            else if (theCheckbox.ID == "ACodeChkSelectAll")
            {
                ViewState["ACodeNames"] = displayColumns;
            }
            else if (theCheckbox.ID == "ResultChkSelectAll")
            {
                ViewState["ResultNames"] = displayColumns;
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    #endregion
}
