/*
 * Lets a user choose which sample and user-defined fields the web explorer shows, reorder them,
 * and save the choice for themselves or as a named template. On first load Page_Load localises
 * labels, fills the template list, builds the field table in Session["FieldList"], binds it to
 * ConfigGridView, ticks the selected template's fields and loads the sample groups. Every postback
 * rebinds the grid from that session table. The ticked field names live in the displayColumns
 * field and in ViewState["displayColumns"]; the template, header-checkbox and paging handlers
 * update them, and ShowSelectedColumns paints them back onto the grid. Saving goes through
 * LWWebExplorerService, either straight from the OK button or through SaveAsDialog's ButtonClicked
 * event. Most event handlers log exceptions to the database, while most private helpers rethrow to
 * them.
 */
using ExplorerBusiness;
using Infragistics.Web.UI.GridControls;
using LWBusinessLayer;
using LWPlatform;
using Localize = LWPlatform.Localize;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;

public partial class LWExpConfig : System.Web.UI.Page, IRequiresSessionState
{

    #region Properties

    /// <summary>
    /// Gives the page typed access to the request profile; the cast throws if the profile is not a
    /// DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)(Context.Profile); }
    }

    /// <summary>
    /// Typed view of the application object as the generated global_asax class; the cast throws for
    /// any other application type.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)(Context.ApplicationInstance); }
    }

    #endregion Properties

    #region Protected Controls Declarations ...

    protected System.Web.UI.WebControls.HiddenField hdnItemArray;
    /// <summary>
    /// Carries a select-all state between postbacks: ChkHead_CheckedChanged writes "true" or
    /// "false" into it and treats "none" as a full clear, and Page_Load runs that handler again on
    /// any postback where the value is "false".
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdnSelectAll;
    /// <summary>
    /// Shows the rows of Session["FieldList"] with a Select checkbox; the handlers read the Select,
    /// Name and AliasName items of each row through FindItemByKey.
    /// </summary>
    protected Infragistics.Web.UI.GridControls.WebDataGrid ConfigGridView;
    protected System.Web.UI.UpdatePanel updGrid;
    protected System.Web.UI.WebControls.ImageButton SampleUp;
    protected System.Web.UI.WebControls.ImageButton SampleDown;
    protected System.Web.UI.WebControls.CheckBox ChkHead;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.DropDownList SelectFieldDropDownList;
    protected System.Web.UI.WebControls.Label lblTemplate;
    /// <summary>
    /// Holds the template names behind a blank first entry, so an index of 0 or less means no
    /// template; CheckColumnRestPrivillege enables it only for users holding VIEW_SETUP.
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList DdlTemplateName;
    protected System.Web.UI.WebControls.ImageButton OKButton1;
    /// <summary>
    /// Asks for a template name when the user has the save-as privilege; its ButtonClicked event,
    /// hooked in Page_Load, starts the actual save.
    /// </summary>
    protected ASP.webexplorer_usercontrol_saveasdialog_ascx SaveAsDialog;
    protected System.Web.UI.UpdatePanel UpdatePanel6;
    
    #endregion Protected Controls Declarations ...

    #region Fields...

    /// <summary>
    /// Created anew in Page_Load on every request from the session's authentication object, so
    /// handlers that run after Page_Load can use it.
    /// </summary>
    private ExplorerBusiness.LWWebExplorerService theLWWebExbService;
    /// <summary>
    /// Working list of ticked field names. The page object is new on each request, so the list
    /// starts empty and is reloaded from ViewState["displayColumns"] by the handlers that need it.
    /// </summary>
    private List<string> displayColumns = new List<string>();
    private List<string> FieldsName;

    //Data Members
    private int intUserNo;

    /// <summary>
    /// Keeps the last SQL text built by SetLastAccessNode or saveNode so that their catch blocks
    /// can attach it to the exception under LASTSQL.
    /// </summary>
    private string strSQL;

    #endregion Fields...

    #region Web Method to delete user session...
    /// <summary>
    /// Its web method so that its call can be made at Java Script
    /// </summary>
    [System.Web.Services.WebMethod()]
    public static void DeleteSession()
    {
        // The method is static and has no page instance, so it reads the session through
        // HttpContext.Current.
        try
        {
            WebAuthentication authenticateObject = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
            if (authenticateObject != null)
            {
                // A missing WorkStationId entry makes ToString throw; the catch block then logs
                // the exception and the session is not deleted.
                authenticateObject.DeleteSession(System.Web.HttpContext.Current.Session["WorkStationId"].ToString(), authenticateObject.DatabaseName);
            }
        }
        catch (Exception ex)
        {
            // Failures are logged, not rethrown, so the caller of the web method gets no exception
            // back.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ENHIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
    #endregion Web Method to delete user session...

    #region All Function ...

    #region Procedure to display/Show HelpLink...

    /// <summary>
    /// Procedure to display/Show HelpLink.
    /// </summary>
    private void ShowHelp()
    {
        try
        {
            string strHelpLink;
            // Writes the link into the master page. If the master is not a MasterPage_MasterPage,
            // the cast throws, the error is only logged and the page gets no help link.
            strHelpLink = HelpMaps.GetHtmlHelpLink(HelpMaps.HelpMapIds.CONFIGURATION);
            ((MasterPage_MasterPage)Page.Master).LitHelpLinkText = strHelpLink;
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ENHIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    #endregion Procedure to display/Show HelpLink...

    #region Procedure to load I18N Strings ...

    /// <summary>
    /// Procedure to load I18N Strings.
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
            Localize objLocalizeText = new Localize();
            // Convert.ToInt32 turns a missing SelLanguageId entry into 0, so the lookups below run
            // with language 0 instead of throwing.
            Int32 languageId = Convert.ToInt32(Session["SelLanguageId"]);
            lblTemplate.Text = objLocalizeText.GetLocalText(languageId, 12291, "Template Name");
            // The title comes from UICommonFunctions, while the label and CurrPageName come from
            // the Localize object with the session language; both use the same string id for the
            // page name.
            Title = UICommonFunctions.GetI18NString(12362, "Configuration");
            Session["CurrPageName"] = objLocalizeText.GetLocalText(languageId, 12362, "Configuration");
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ENHIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
    #endregion Procedure to load I18N Strings ...

    #region To get the Language from Dictionary...
    /// <summary>
    /// To get the Language from Dictionary.
    /// </summary>
    protected override void InitializeCulture()
    {
        // ASP.NET calls this before the controls are created, so the culture set here governs
        // parsing and formatting for the whole request; with no CultureName in the session the
        // default culture stays.
        string languageCulture = (string)Session["CultureName"];

        if (!string.IsNullOrEmpty(languageCulture))
        {
            // CreateSpecificCulture turns a neutral name into a specific culture, which number and
            // date formatting require, while the UI culture may stay neutral for resource lookup.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(languageCulture);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(languageCulture);
        }
        base.InitializeCulture();
    }
    #endregion To get the Language from Dictionary...

    #region Function to Check the Column Settings Privillege...
    /// <summary>
    /// The Function CheckColumnRestPrivillege will check settings privillege
    /// </summary>
    private void CheckColumnRestPrivillege()
    {
        try
        {
            // Both flags and the template box start out denied and are switched on only by a
            // granted privilege, so an exception in the checks leaves them denied and reaches the
            // caller.
            Session["PrivResetAll"] = false;
            ViewState["PrivSaveAs"] = false;
            DdlTemplateName.Enabled = false;
            WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
            Database myDatabase = authenticateObject.CreateDatabase();
            CommonFunctions objBussCls = new CommonFunctions(myDatabase);
            //Check if Reset All privilege is Available for the current user...
            if (objBussCls.IsPrivilegeAvailable(authenticateObject.UserID, "PSRESET_COLUMN"))
            {
                // PrivResetAll goes into Session and so lasts for the whole user session, while
                // PrivSaveAs goes into this page's ViewState, where OKButton_Click reads it.
                Session["PrivResetAll"] = true;
            }
            //Check if SaveAs privilege is Available for the current user...
            if (objBussCls.IsPrivilegeAvailable(authenticateObject.UserID, "VIEW_SETUP"))
            {
                // VIEW_SETUP unlocks both the save-as path in OKButton_Click and the choice of a
                // template.
                ViewState["PrivSaveAs"] = true;
                DdlTemplateName.Enabled = true;
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    #endregion Function to Check the Column Settings Privillege...

    #region Function to create a new Table having All Fields From Database



    /// <summary>
    /// Function to add rows for available values in data Table
    /// </summary>
    /// <param name="DtAlias">DataTable Object</param>
    /// <param name="Name">Actual Field Name </param>
    /// <param name="AliasName">Displayed Column Name</param>
    private void AddRowsToDataTable(ref DataTable DtAlias, String Name, String AliasName)
    {
        try
        {
            // Name is the table's primary key, so adding a second row with the same Name makes
            // Rows.Add throw, and the exception reaches CreateDataTable's caller.
            DataRow drNew = DtAlias.NewRow();
            drNew["Name"] = Name;
            drNew["AliasName"] = AliasName;
            DtAlias.Rows.Add(drNew);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Function to create a DataTable having All Fields From Database....
    /// </summary>

    private void CreateDataTable()
    {
        try
        {
            //Create Database object using current connection string
            WebAuthentication authenticateObject = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
            Database myDatabase = authenticateObject.CreateDatabase();

            // Two string columns: Name holds the qualified TABLE.COLUMN id that is compared with
            // the saved column list, and AliasName holds the text shown in the grid, which is also
            // the key used when rows are moved.
            DataTable AllDataFields = new DataTable("FieldList");
            DataColumn[] dcPK = new DataColumn[1];

            DataColumn dcNew = new DataColumn("Name");
            dcPK[0] = dcNew;
            AllDataFields.Columns.Add(dcNew);
            // The primary key on Name makes every field id in the list unique.
            AllDataFields.PrimaryKey = dcPK;

            dcNew = new DataColumn("AliasName");
            AllDataFields.Columns.Add(dcNew);

            //Get Fields from SAMPLE Table of Database
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.OWNER", I18N.GetLocalText(11603, "Owner"));
                // Some aliases pass through DataFieldLookup together with the open database, so
                // their displayed text can depend on that database.
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.LOCCODE", DataFieldLookup.GetLookUpString(I18N.GetLocalText(402, "Location Code"), DataFieldLookup.LookUpFieldType.ByLOCCODE, myDatabase));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.LOGBATCH", DataFieldLookup.GetLookUpString(I18N.GetLocalText(11856, "Login Batch"), DataFieldLookup.LookUpFieldType.ByLOGBATCH, myDatabase));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.LOGUSER", I18N.GetLocalText(11841, "Log User"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.SAMPCOL", DataFieldLookup.GetLookUpString(I18N.GetLocalText(11843, "Sample Collection"), DataFieldLookup.LookUpFieldType.BySAMPCOL, myDatabase));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.RDUEDATE", I18N.GetLocalText(11844, "Report Due Date"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.DUEDATE", I18N.GetLocalText(11845, "Due Date"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.DOVAL", I18N.GetLocalText(11829, "Do validation"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.VALUSER", I18N.GetLocalText(11846, "Validation User"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.VALDATE", I18N.GetLocalText(11847, "Validation Date"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.REPNAME", I18N.GetLocalText(11606, "Report name"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.REPCOPIES", I18N.GetLocalText(11848, "Report Copies"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.DCOPY", I18N.GetLocalText(11849, "Disk Copy"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.REPDATE", I18N.GetLocalText(11850, "Report Date"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.REPADD1", I18N.GetLocalText(11784, "Report address line 1"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.REPADD2", I18N.GetLocalText(11785, "Report address line 2"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.REPADD3", I18N.GetLocalText(11786, "Report address line 3"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.REPADD4", I18N.GetLocalText(11787, "Report address line 4"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.REPADD5", I18N.GetLocalText(11788, "Report address line 5"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.DOINV", I18N.GetLocalText(11828, "Do invoicing"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.INVNAME", I18N.GetLocalText(11612, "Invoice name"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.BILLRATE", I18N.GetLocalText(11775, "Billing rate"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.PRICELIST", I18N.GetLocalText(11783, "Price list"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.INVDATE", I18N.GetLocalText(11851, "Invoice Date"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.INVNO", I18N.GetLocalText(11852, "Invoice Number"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.INVADD1", I18N.GetLocalText(11830, "Invoicing address Line 1 (BAD1)"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.INVADD2", I18N.GetLocalText(11831, "Invoicing address Line 2 (BAD2)"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.INVADD3", I18N.GetLocalText(11832, "Invoicing address Line 3 (BAD3)"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.INVADD4", I18N.GetLocalText(11833, "Invoicing address Line 4 (BAD4)"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.INVADD5", I18N.GetLocalText(11834, "Invoicing address Line 5 (BAD5)"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.PONUMBER", DataFieldLookup.GetLookUpString(I18N.GetLocalText(11853, "Purchase Number"), DataFieldLookup.LookUpFieldType.ByPONO, myDatabase));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.PROJECT", DataFieldLookup.GetLookUpString(I18N.GetLocalText(11792, "Project account code (PROJ)"), DataFieldLookup.LookUpFieldType.ByPROJECT, myDatabase));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.DOSPEC", I18N.GetLocalText(11595, "Check specifications"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.COMTMASK", I18N.GetLocalText(11790, "Special information form"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.EXPDATE", I18N.GetLocalText(11854, "Expected Date"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.MODDATE", I18N.GetLocalText(11826, "Modified on"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.MODUSER", I18N.GetLocalText(11827, "Modified by"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.CURRENT_STATE", I18N.GetLocalText(11409, "Current State"));
                AddRowsToDataTable(ref AllDataFields, "SAMPLE.SREADOWNER", I18N.GetLocalText(11855, "Sample Read Owner"));


            //Get Fields SUSERFLDS from Database...
            DataSet dsUSERFLDS = new DataSet();
            // The query is run for the shape of its result: the loop reads only the returned
            // columns, so the rows matching SAMPNO = '~' play no part.
            dsUSERFLDS = myDatabase.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString("SELECT * FROM SUSERFLDS WHERE SAMPNO = '~'", LWPlatform.LogonInfo.DatabaseType));
            foreach (DataColumn oItem in dsUSERFLDS.Tables[0].Columns)
            {
                // Caption defaults to the column name. HSEC and SAMPNO are skipped in any letter
                // case, and every other column is added with its raw name as both id and alias.
                if (oItem.Caption.ToUpper() != "HSEC" && oItem.Caption.ToUpper() != "SAMPNO")
                {
                    AddRowsToDataTable(ref AllDataFields, "SUSERFLDS." + oItem.ColumnName.ToString(), oItem.ColumnName.ToString());
                }
            }

            //Binding Current DataTable To Session...
            Session["FieldList"] = AllDataFields;
        }
        catch
        {
            throw;
        }

    }
    #endregion Function to create a new Table having All Fields From Database

    #region Function to Save the configuration ...

    /// <summary>
    /// The Function SaveConfiguration will save the Configurations for the selected columns.
    /// </summary>
    private void SaveConfiguration()
    {
        try
        {
            // This local list hides the displayColumns field, so the save works from ViewState
            // plus the grid and leaves the field untouched.
            List<string> displayColumns = new List<string>();
            if (ViewState["displayColumns"] != null)
            {
                displayColumns = ViewState["displayColumns"] as List<string>;
            }
            // Merges the grid into the stored list: a ticked row adds its Name if it is missing,
            // and an unticked row removes it. Names of rows not in the grid stay as they were.
            // Example: stored [A,B], the grid shows B unticked and C ticked, and the result is
            // [A,C].
            foreach (GridRecord rows in ConfigGridView.Rows)
            {
                if ((Convert.ToString(((ControlDataItem)rows.Items.FindItemByKey("Select")).Value).ToUpper()) == "TRUE")
                {
                    if (!displayColumns.Contains(Convert.ToString(((ControlDataItem)ConfigGridView.Rows[rows.Index].Items.FindItemByKey("Name")).Value)))
                    {
                        displayColumns.Add(Convert.ToString(((ControlDataItem)ConfigGridView.Rows[rows.Index].Items.FindItemByKey("Name")).Value));
                    }
                }
                else if (displayColumns.Contains(Convert.ToString(((ControlDataItem)ConfigGridView.Rows[rows.Index].Items.FindItemByKey("Name")).Value)))
                {
                    displayColumns.Remove(Convert.ToString(((ControlDataItem)ConfigGridView.Rows[rows.Index].Items.FindItemByKey("Name")).Value));
                }
            }
            WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
            // ResetAll, SetAsDefault and ConfigTemplateName are read from Session, and the sample
            // group comes from SelectFieldDropDownList; the alert below runs only when the service
            // reports success.
            if (theLWWebExbService.SaveDisplayColumns_Web(displayColumns, authenticateObject.UserInitials,
                authenticateObject.UserID, Convert.ToBoolean(Convert.ToString(Session["ResetAll"])),
                Convert.ToBoolean(Convert.ToString(Session["SetAsDefault"])), Convert.ToString(Session["ConfigTemplateName"]), SelectFieldDropDownList.SelectedItem.Text))
            {
                // The saved group is kept in Session["SampleGroup"], the same entry that
                // SetLastAccessNode fills on first load.
                Session["SampleGroup"] = SelectFieldDropDownList.SelectedItem.Text;
                // The message follows the reset flag: with reset-all it says the configuration
                // went to all users, otherwise only to the current user.
                if (Convert.ToBoolean(Convert.ToString(Session["ResetAll"])))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12383, "Configuration saved and applied to all users.") + "')", true);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12384, "Configuration applied to current user successfully") + "')", true);
                }
            }
        }
        catch
        {
            throw;
        }
    }
    #endregion Function to Save the configuration ...

    #region Function to fill the Template Name from which to copy...

    /// <summary>
    /// The Function to fill the Template Name from which to copy
    /// </summary>
    private void FillTemplateName()
    {
        try
        {
            WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
            Database myDatabase = authenticateObject.CreateDatabase();
            // Template names are the KEY3 values of both the normal and the default template rows
            // in DATASTORE.
            string strData = "SELECT KEY3 FROM DATASTORE WHERE KEY1 IN ('WEBEXP_CONFIG_TEMPLATE','WEBEXP_CONFIG_TEMPLATE_DEFAULT')";
            using (DataSet ds = myDatabase.ExecuteDataSet(CommandType.Text, strData))
            {
                // The list is rebuilt only when rows exist; with no rows the earlier items stay in
                // place.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DdlTemplateName.Items.Clear();
                    // The blank first item makes index 0 mean no template, which
                    // DdlTemplateName_SelectedIndexChanged relies on.
                    DdlTemplateName.Items.Add("");
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DdlTemplateName.Items.Add(ds.Tables[0].Rows[i][0].ToString());
                    }
                }
            }
            // Starts with no selection, which stays unless one of the lookups below finds a
            // matching entry.
            DdlTemplateName.SelectedIndex = -1;
            // The user's own template choice is the URESOURCE row of type WBEXPTMP; ExecuteScalar
            // returns the first column of the first row, or null when no row matches.
            strData = "SELECT URVALUE FROM URESOURCE WHERE UNUMBER = " + authenticateObject.UserID + " AND URTYPE = 'WBEXPTMP'";
            object objTemplate = myDatabase.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strData,authenticateObject.DatabaseType));
            if (objTemplate != null)
            {
                // FindByText matches case-sensitively and the stored value is upper-cased first,
                // so only an upper-case list entry can match; without a match the selection stays
                // empty.
                if (DdlTemplateName.Items.FindByText(Convert.ToString(objTemplate).ToUpper()) != null)
                {
                    DdlTemplateName.ClearSelection();
                    DdlTemplateName.Items.FindByText(Convert.ToString(objTemplate).ToUpper()).Selected = true;
                }
            }
            else
            {
                // Without a user choice, the default template registered for WEBEXPLORER is
                // selected, with the same upper-case matching.
                strData = "SELECT KEY3 FROM DATASTORE WHERE KEY1 = 'WEBEXP_CONFIG_TEMPLATE_DEFAULT' AND " +
                        "KEY2 = 'WEBEXPLORER'";
                objTemplate = myDatabase.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strData, authenticateObject.DatabaseType));
                if (objTemplate != null && DdlTemplateName.Items.FindByText(Convert.ToString(objTemplate).ToUpper()) != null)
                {
                    DdlTemplateName.ClearSelection();
                    DdlTemplateName.Items.FindByText(Convert.ToString(objTemplate).ToUpper()).Selected = true;
                }
            }
        }
        catch
        {
            throw;
        }
    }
    #endregion Function to fill the Template Name from which to copy...

    #region Function to bind all data with GridView...

    /// <summary>
    /// The function to bind all data with GridView
    /// </summary>
    private void BindDataGrid()
    {
        try
        {
            // Each request rebinds the grid from the session table, so the fields built by
            // CreateDataTable and the order set by GridSwapping persist across postbacks.
            DataTable AllDataFields = Session["FieldList"] as DataTable;
            ConfigGridView.DataSource = AllDataFields;
            ConfigGridView.DataBind();
            // The first-load steps need FillTemplateName to have run already, because the template
            // handler reads DdlTemplateName's selection to tick the grid.
            if (!(IsPostBack))
            {
                // Only the header of column index 2 gets a localised text here.
                ConfigGridView.Columns[2].Header.Text = UICommonFunctions.GetI18NString(11061, "Item");
                // Called directly with null arguments to tick the grid for the template that
                // FillTemplateName pre-selected.
                DdlTemplateName_SelectedIndexChanged(null, null);
                // Privileges are checked after the template has been applied, and this check can
                // then disable DdlTemplateName.
                CheckColumnRestPrivillege();
            }
        }
        catch
        {
            throw;
        }
    }
    #endregion Function to bind all data with GridView...

    #region Function to set Last Accessed Node...

    /// <summary>
    /// Function used to set last accessed node.
    /// </summary>
    private void SetLastAccessNode()
    {
        // These lines are outside the try, so a missing session object throws straight to
        // Page_Load without LASTSQL data.
        WebAuthentication oUser = (WebAuthentication)Session["authenticateObject"];
        Database myDatabase = oUser.CreateDatabase();

        try
        {
            strSQL = "";
            // Matches either the user's WBEXPTMP row or the EXP_WEB row with value WEBEXPLORER;
            // ExecuteScalar takes URDATA from whichever row comes first.
            strSQL = "SELECT URDATA FROM URESOURCE WHERE ((URTYPE = 'WBEXPTMP') OR(URTYPE = 'EXP_WEB' AND URVALUE = 'WEBEXPLORER')) AND UNUMBER = " + oUser.UserID;

            object oLastAccessedNode = myDatabase.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL));
            if (oLastAccessedNode != null)
            {
                XElement xElement;
                // URDATA must be well-formed XML; a parse failure reaches the catch block with the
                // query attached.
                xElement = XElement.Parse(oLastAccessedNode.ToString());
                SelectFieldDropDownList.ClearSelection();
                // A missing SampleGroup element gives an empty name, which is still stored in
                // Session and matches no item unless an item has empty text.
                string LastSelTreeNode = ((xElement.Element("SampleGroup") != null) ? (Convert.ToString(xElement.Element("SampleGroup").Value)) : "");
                Session["SampleGroup"] = LastSelTreeNode;
                // Items are compared case-insensitively; Page_Load calls this after filling the
                // list, since an empty list leaves nothing to select.
                for (int i = 0; i < SelectFieldDropDownList.Items.Count; i++)
                {
                    if (SelectFieldDropDownList.Items[i].Text.ToUpper() == LastSelTreeNode.ToUpper())
                    {
                        SelectFieldDropDownList.Items[i].Selected = true;
                    }
                }
                
            }
        }
        catch (Exception ex)
        {
            // Attaches the SQL under LASTSQL unless an earlier layer already set a non-null value,
            // then rethrows to Page_Load, which logs it.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, oUser.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, oUser.DatabaseType);
                }
            }
            throw ex;
        }
    }
    #endregion Function to set Last Accessed Node...

    #endregion All function ...

    #region Web Controls Events ...

    #region Procedure to handle Page Laod(Page Load is Common for all) ...

    /// <summary>
    /// Procedure to handle PageLoad(Page Load is Common for all)...
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Every request checks the login and hooks SaveAsDialog.ButtonClicked again, because
        // handlers added in code do not carry over between requests. It also sets the help link
        // and session page markers, checks page access and creates the service; first load and
        // postback then take different paths.
        try
        {
            // Without UserName in the session the user is sent to the login page, and the else
            // branch with all setup is skipped.
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                //Raising ButtonClicked Event of SaveAsDialog....
                SaveAsDialog.ButtonClicked += new EventHandler(SaveAsDialog_ButtonClicked);
                ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "SetSize();", true);
                ShowHelp();
                Session["PageName"] = "Configuration";
                Session["MainMenu"] = "Explorer";
                //Raising WEbExplorer setting Priviliges ...
                ConfigurationSettings configSettings = ConfigurationSettings.getInstance();
                // The page path is upper-cased with the invariant culture before the privilege
                // lookup, so the check always sees one fixed form of the name.
                string pageName = "/WebExplorer/LWExpConfig.aspx".ToUpperInvariant();
                // Users without access to this page are redirected to the home page.
                if (!(configSettings.CheckPrivileges(pageName)))
                {
                    Response.Redirect("~/LWPages/Home.aspx");
                }
                // Instantiate the authentication final object...
                WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
                intUserNo = authenticateObject.UserID;
                // The service receives the user's id, initials, database name and type, HSec value
                // and connection string, so the later save calls pass only the column data and
                // flags.
                theLWWebExbService = new ExplorerBusiness.LWWebExplorerService(authenticateObject.UserID, authenticateObject.UserInitials,
                   authenticateObject.DatabaseName, authenticateObject.DatabaseType, authenticateObject.HSec, authenticateObject.ConnectionString);

                if (!Page.IsPostBack)
                {
                    // The OK image comes from a folder named after the upper-cased session
                    // language; the mouse scripts swap between two images in that same folder.
                    OKButton1.ImageUrl = "../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/option_ok_hov.gif";
                    OKButton1.Attributes.Add("onmouseover", "this.src='../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/option_ok.gif';");
                    OKButton1.Attributes.Add("onmouseout", "this.src='../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/option_ok_hov.gif';");
                    // The order matters: CreateDataTable must fill Session["FieldList"] before
                    // BindDataGrid reads it, and FillTemplateName must set the template selection
                    // before BindDataGrid applies it.
                    LoadI18NStrings();
                    FillTemplateName();
                    CreateDataTable();
                    BindDataGrid();
                    // Clears any template name left in Session, because SaveConfiguration passes
                    // that value to the service.
                    Session["ConfigTemplateName"] = null;
                }
                else
                {
                    // On postback the grid is rebound before the control event handlers run, so
                    // they work on the rows of the session table.
                    BindDataGrid();
                    // A "false" left by ChkHead_CheckedChanged makes that handler run again here
                    // with ChkHead as sender, merging the grid's ticks into ViewState once more.
                    if (hdnSelectAll.Value == "false")
                    {
                        ChkHead_CheckedChanged(ChkHead, null);
                    }
                }

                if (!IsPostBack)
                {
                    List<string> SampleGroups = theLWWebExbService.FieldsSamplesNSuserFlds();
                    // The groups are sorted with the default string comparer before they fill the
                    // dropdown.
                    SampleGroups.Sort();

                    if (SampleGroups != null)
                        for (int i = 0; i < SampleGroups.Count; i++)
                            SelectFieldDropDownList.Items.Add(SampleGroups[i].ToString());

                    // Runs after the list is filled, so the stored sample group can be found and
                    // selected.
                    SetLastAccessNode();
                }

                
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ENHIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
    #endregion Procedure to handle Page Load(Page Load is Common for all) ...

    #region Procedure to handle the OK Button Click...

    /// <summary>
    /// Procedure to handle the OK Button Click
    /// </summary>
    protected void OKButton_Click(object sender, EventArgs e)
    {
        try
        {
            // With the save-as privilege the button only opens the dialog; the save runs in
            // SaveAsDialog_ButtonClicked when the dialog raises ButtonClicked.
            if (Convert.ToBoolean(ViewState["PrivSaveAs"]))
            {
                // The dialog is cleared and prefilled with the current template text before it is
                // shown.
                SaveAsDialog.ClearControls();
                SaveAsDialog.TemplateName = DdlTemplateName.Text;
                SaveAsDialog.Display();
            }
            else
            {
                List<string> displayColumns = new List<string>();
                // With the header box ticked, the list is built only from the ticked grid rows;
                // paging is switched off before those rows are read.
                if (ChkHead.Checked)
                {
                    ConfigGridView.Behaviors.Paging.Enabled = false;
                    foreach (GridRecord rows in ConfigGridView.Rows)
                    {
                        if ((Convert.ToString(((ControlDataItem)rows.Items.FindItemByKey("Select")).Value).ToUpper()) == "TRUE")
                        {
                            displayColumns.Add(Convert.ToString(((ControlDataItem)ConfigGridView.Rows[rows.Index].Items.FindItemByKey("Name")).Value));
                        }
                    }
                }
                else
                {
                    // Otherwise the stored ViewState list, or an empty one if none is stored, is
                    // merged with the grid using the same add and remove rule as
                    // SaveConfiguration.
                    displayColumns = ViewState["displayColumns"] as List<string> ?? new List<string>();
                    foreach (GridRecord rows in ConfigGridView.Rows)
                    {
                        if ((Convert.ToString(((ControlDataItem)rows.Items.FindItemByKey("Select")).Value).ToUpper()) == "TRUE")
                        {
                            if (!displayColumns.Contains(Convert.ToString(((ControlDataItem)ConfigGridView.Rows[rows.Index].Items.FindItemByKey("Name")).Value)))
                            {
                                displayColumns.Add(Convert.ToString(((ControlDataItem)ConfigGridView.Rows[rows.Index].Items.FindItemByKey("Name")).Value));
                            }
                        }
                        else if (displayColumns.Contains(Convert.ToString(((ControlDataItem)ConfigGridView.Rows[rows.Index].Items.FindItemByKey("Name")).Value)))
                        {
                            displayColumns.Remove(Convert.ToString(((ControlDataItem)ConfigGridView.Rows[rows.Index].Items.FindItemByKey("Name")).Value));
                        }
                    }
                }
                WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
                // This call saves for the current user only: the reset and default flags are
                // false, and no template name is passed.
                if (theLWWebExbService.SaveDisplayColumns_Web(displayColumns, authenticateObject.UserInitials,
                authenticateObject.UserID, false, false, ""))
                {

                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12384, "Configuration applied to current user successfully") + "')", true);
                }
            }

        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ENHIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
    #endregion Procedure to handle the OK Button Click...

    #region Procedure to handle the OK Button Click...

    /// <summary>
    /// Procedure to handle OKButton1 click
    /// </summary>
    protected void OKButton1_Click(object sender, EventArgs e)
    {
        try
        {
            // Delegates to OKButton_Click, which already logs its own errors.
            OKButton_Click(sender, e);
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ENHIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
    #endregion Procedure to handle the OK Button Click...

    #region Procedure to Save Node..

    /// <summary>
    /// Procedure to Save Node.
    /// </summary>
    private void saveNode()
    {
        // Session and database objects are fetched outside the try, so their failures reach the
        // caller without LASTSQL data.
        WebAuthentication oUser = (WebAuthentication)Session["authenticateObject"];
        Database myDatabase = oUser.CreateDatabase();
        try
        {
            SampleDialogueClass objSampleDialogClass = new SampleDialogueClass(myDatabase);

            // The XML holds fixed layout values plus the selected sample group, once with a
            // TreeNode: prefix and once as plain text.
            XElement xNode = new XElement("Context",
               new XAttribute("TREENGRIDDIST", "213"),
               new XAttribute("GRIDNGRIDDIST", "476"),
               new XAttribute("FORMSTATE", "True"),
               new XAttribute("FORMHT", "746"),
               new XAttribute("FORMWT", "1032"),
               new XAttribute("XLOC", "-4"),
               new XAttribute("YLOC", "-4"),
               new XAttribute("REPTYPE", ""),
               new XAttribute("TNODENAME", "TreeNode:" + Convert.ToString(SelectFieldDropDownList.SelectedItem.Text)),
               new XAttribute("TNODE1NAME", Convert.ToString(SelectFieldDropDownList.SelectedItem.Text)));

            // Counts the user's EXP_WEB rows with value CONTEXT to choose between INSERT and
            // UPDATE.
            strSQL = "SELECT COUNT(*) AS \"TOTALCOUNT\"  " +
                                   "FROM URESOURCE WHERE URTYPE='EXP_WEB' AND URVALUE='CONTEXT' AND UNUMBER =" + oUser.UserID;

            object Count = myDatabase.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL));

            // An empty or zero count leads to an insert; any other count updates every matching
            // row of the user.
            if (Convert.ToString(Count) == "" || Convert.ToString(Count) == "0")
            {
                // FixSingleQuotes4SQL is applied to the XML before it goes between quotes, and
                // UMODDATE gets today's date with the time dropped.
                strSQL = "INSERT INTO URESOURCE (UNUMBER,URTYPE,URVALUE,UMODDATE,hSec,URDATA) VALUES  " +
                         "(" + oUser.UserID + ",'EXP_WEB'," +
                         "'CONTEXT'," + CommonFunctions.QueryDateTime(DateTime.Now.Date, oUser.DatabaseType) + "," + oUser.HSec + ",'" + CommonFunctions.FixSingleQuotes4SQL(xNode.ToString()) + "')";
            }
            else
            {
                strSQL = "UPDATE URESOURCE SET URDATA ='" + CommonFunctions.FixSingleQuotes4SQL(xNode.ToString()) + "'" + ",UMODDATE=" + CommonFunctions.QueryDateTime(DateTime.Now.Date, oUser.DatabaseType) + ", hSec = " + oUser.HSec + " WHERE  URTYPE='EXP_WEB' AND URVALUE='CONTEXT' AND UNUMBER =" + oUser.UserID;
            }
            // The chosen statement passes through GetCommandString with the database type before
            // it runs.
            myDatabase.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(strSQL, oUser.DatabaseType));
        }
        catch (Exception ex)
        {
            // Same LASTSQL handling as SetLastAccessNode: whichever statement was built last, the
            // count, the insert or the update, is attached before the rethrow.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, oUser.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, oUser.DatabaseType);
                }
            }
            throw ex;
        }
    }
    #endregion Procedure to Save Node..
    #region Procedure to handle SampleUp Click...

    /// <summary>
    /// Procedure to handle SampleUp Click
    /// </summary>
    protected void SampleUp_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            //Swapping item to Upwards 
            GridSwapping(ConfigGridView, true, "AliasName");
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ENHIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }

    }
    #endregion Procedure to handle SampleUp Click  ...

    #region Swapping GridView Items...

    /// <summary>
    /// Grid view mainpulation to move rows upwards / downwards
    /// </summary>
    /// <param name="GridView">Gridview</param>
    /// <param name="MoveUp">bool value</param>
    /// <param name="ColumnKey"></param>
    private void GridSwapping(Infragistics.Web.UI.GridControls.WebDataGrid GridView, bool MoveUp, string ColumnKey)
    {
        // Moves the first selected row one place up or down in the session table and rebinds, so
        // the new order persists across postbacks.
        try
        {
            // Nothing happens when no row is selected.
            if (GridView.Behaviors.Selection.SelectedRows.Count > 0)
            {
                if ((GridView.Behaviors.Paging) != null)
                {
                    // Paging is turned off while rows are read by index; the finally block turns
                    // it back on for every path.
                    GridView.Behaviors.Paging.Enabled = false;
                }

                //Create the holding data table for displaying GridView data
                DataTable MyDataTable = GridView.DataSource as DataTable;
                // The data source is the session table that BindDataGrid bound on this request;
                // its default view shows whether a row filter is active.
                DataView MyDataView = MyDataTable.DefaultView;

                //Clear All Sorting Columns of GridView...
                if (GridView.Behaviors.Sorting.SortedColumns.Count > 0)
                {
                    // Sorting is cleared so that the order shown in the grid matches the table
                    // order being changed.
                    GridView.Behaviors.Sorting.SortedColumns.Clear();
                }

                //Get the selected row in GridView and Assume the selected row is first selected row...
                int iRowIndex = GridView.Behaviors.Selection.SelectedRows[0].Index;

                // Example: moving up from row 3 gives neighbour 2, and moving down from row 3
                // gives neighbour 4.
                int iNeighbourIndex = MoveUp ? iRowIndex - 1 : iRowIndex + 1;

                //Move the CHECKED and SELECTED items Upwards or Downwards ... but dont move greater than all index or less than 0 index
                if (((MoveUp && iRowIndex > 0) || (!MoveUp && iNeighbourIndex < GridView.Rows.Count)))
                {
                    // Runs only when the neighbour exists: up needs a selected row above index 0,
                    // and down needs a neighbour below the row count; otherwise the grid is left
                    // as it is.
                    GridRecord gridview2Row = GridView.Rows[iNeighbourIndex];
                    GridRecord gridview1Row = GridView.Rows[iRowIndex];
                    //get the IDENTIFY key for row
                    string SwapKey1 = ((ControlDataItem)gridview2Row.Items.FindItemByKey(ColumnKey)).Value.ToString();
                    // SwapKey1 is the neighbour's value and SwapKey2 is the selected row's value
                    // of ColumnKey, which both button handlers pass as AliasName.
                    string SwapKey2 = ((ControlDataItem)gridview1Row.Items.FindItemByKey(ColumnKey)).Value.ToString();

                    //Check if the data mani[pulated with any filter expression 
                    //if is there what will happend when the data is manipulated using filter expression
                    if (MyDataView.RowFilter != "")
                    {
                        //if data is manipulated using filter
                        iRowIndex = -1;
                        // Both indexes restart at -1 to mark a key not yet found, and the loop
                        // stops once both have been set.
                        iNeighbourIndex = -1;
                        for (int iLoopIndex = 0; iLoopIndex < MyDataTable.Rows.Count; iLoopIndex++)
                        {
                            if (MyDataTable.Rows[iLoopIndex][ColumnKey] == SwapKey1 && iNeighbourIndex == -1)
                            {
                                iNeighbourIndex = iLoopIndex;
                            }
                            else if (MyDataTable.Rows[iLoopIndex][ColumnKey] == SwapKey2 && iRowIndex == -1)
                            {
                                iRowIndex = iLoopIndex;
                            }

                            if (iNeighbourIndex > -1 && iRowIndex > -1)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        //if data is not manipulated, whole data table will be applicable for modification
                        MyDataTable = MyDataView.ToTable();
                    }

                    //get a pair of rows in which modification could be applied
                    DataRow[] dr1 = MyDataTable.Select(ColumnKey + " = '" + SwapKey1.Replace("'", "''") + "'");
                    // Single quotes are doubled for the DataTable filter syntax; if several rows
                    // share a key, only the first row returned is used.
                    DataRow[] dr2 = MyDataTable.Select(ColumnKey + " = '" + SwapKey2.Replace("'", "''") + "'");

                    //find both the rows wether the rows are available or not
                    if (dr2.Length > 0 && dr1.Length > 0)
                    {
                        //Creating a new row for holding data and items
                        DataRow TmpDataRow0 = MyDataTable.NewRow();
                        //items being added into newly created row
                        for (int i = 0; i < MyDataTable.Columns.Count; i++)
                        {
                            // Trace for moving D up in [A,B,C,D], with selected index 3 and
                            // neighbour 2: C is copied, removed at 2 and inserted at 3, giving
                            // [A,B,D,C']; then D is copied, removed and inserted at 2, giving
                            // [A,B,D',C'].
                            TmpDataRow0[i] = dr1[0].ItemArray[i];
                        }
                        //Existing rows being removed from the specified index positions
                        MyDataTable.Rows.RemoveAt(iNeighbourIndex);
                        //Newly created rows being added into the specified index positions
                        MyDataTable.Rows.InsertAt(TmpDataRow0, iRowIndex);

                        //Creating another new row for holding data and items
                        TmpDataRow0 = MyDataTable.NewRow();
                        for (int i = 0; i < MyDataTable.Columns.Count; i++)
                        {
                            TmpDataRow0[i] = dr2[0].ItemArray[i];
                        }
                        // dr2's position is looked up again because the first removal and
                        // insertion have shifted the rows.
                        MyDataTable.Rows.RemoveAt(MyDataTable.Rows.IndexOf(dr2[0]));
                        MyDataTable.Rows.InsertAt(TmpDataRow0, iNeighbourIndex);
                    }
                    //Refreshing the Grid View Back
                    GridView.DataSource = null;
                    // The grid is emptied first; then the reordered table goes into
                    // Session["FieldList"] and BindDataGrid binds it again.
                    GridView.DataBind();

                    if ((GridView.Behaviors.Paging) != null)
                    {
                        GridView.Behaviors.Paging.Enabled = true;
                    }

                    Session["FieldList"] = MyDataTable;
                    BindDataGrid();

                    ((ControlDataItem)gridview1Row.Items.FindItemByKey("Select")).Value = true;
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            // Runs on success, on exception and when no move was possible, so paging never stays
            // switched off.
            if ((GridView.Behaviors.Paging) != null)
            {
                GridView.Behaviors.Paging.Enabled = true;
            }
        }
    }
    #endregion Swapping GridView Items ...

    #region Procedure to handle SampleDown Click...

    /// <summary>
    /// Procedure to handle SampleDown Click...
    /// </summary>
    protected void SampleDown_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            //Swapping item to Downwards
            GridSwapping(ConfigGridView, false, "AliasName");
        }
        catch (Exception ex)
        {
            // SampleUp_Click and this handler differ only in the direction flag passed to
            // GridSwapping.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ENHIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
    #endregion Procedure to handle SampleDown Click...

    #region Function to Save Button Event Click...

    /// <summary>
    /// Function to Save Button Event Click...
    /// </summary>
    private void SaveAsDialog_ButtonClicked(object sender, EventArgs e)
    {
        try
        {
            // The order matters: save first, then refill the template list so a new name appears,
            // then clear the cached list so that the template handler reloads from the database
            // instead of reusing ViewState.
            SaveConfiguration();
            FillTemplateName();
            ViewState["displayColumns"] = null;
            // With ViewState cleared, this paints the list held in the displayColumns field and
            // leaves every other row unticked.
            ShowSelectedColumns();
            DdlTemplateName.ClearSelection();
            // The dialog's name is upper-cased to match the list entries; if no item has that
            // text, FindByText returns null and the resulting exception is logged by the catch
            // block.
            DdlTemplateName.Items.FindByText(SaveAsDialog.TemplateName.ToUpper()).Selected = true;
            // Reloads the columns of the template that was just selected and shows them in the
            // grid.
            DdlTemplateName_SelectedIndexChanged(null, null);
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ENHIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
    #endregion Function to Save Button Event Click...

    #region Procedure to handle the Template Name Selected Index Changed Event...

    /// <summary>
    /// Procedure to handle the Template Name Selected Index Changed Event
    /// </summary>
    protected void DdlTemplateName_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            string strData = string.Empty;
            //Show the current config setting for default item...
            if (DdlTemplateName.SelectedIndex <= 0)
            {
                // No template is chosen: the cached list is dropped, and the grid shows whatever
                // the displayColumns field holds, with all other rows unticked.
                ViewState["displayColumns"] = null;
                ShowSelectedColumns();
            }
            else
            {
                //Check if the page is the postback for more than once and yet the selected Index is not changed to restrict the fetching of the configuration
                //from the database.. it will facilitate a quick reload of the page.
                if (ViewState["displayColumns"] == null || ViewState["DdlTemplateName"] == null || Convert.ToInt16(ViewState["DdlTemplateName"]) != DdlTemplateName.SelectedIndex)
                {
                    // The database is read only when there is no cached list, no stored index, or
                    // the index has changed; otherwise the cached list is shown again without a
                    // query.
                    ViewState["DdlTemplateName"] = DdlTemplateName.SelectedIndex;
                    WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
                    Database myDatabase = authenticateObject.CreateDatabase();
                    // Looks up the template's XML under either key for WEBEXPLORER, matching the
                    // upper-cased name as it appears in the list.
                    strData = "SELECT DATA FROM DATASTORE WHERE KEY1 IN ('WEBEXP_CONFIG_TEMPLATE', 'WEBEXP_CONFIG_TEMPLATE_DEFAULT') AND KEY2 = 'WEBEXPLORER' AND " +
                                    "KEY3 ='" + CommonFunctions.FixSingleQuotes4SQL(DdlTemplateName.Text.ToUpper()) + "'";
                    object objData = myDatabase.ExecuteScalar(CommandType.Text, strData);
                    // Without stored data the handler returns before ShowSelectedColumns, so the
                    // grid keeps its current ticks while the new index is already remembered.
                    if (objData == null)
                    {
                        return;
                    }
                    XElement xElement;
                    xElement = XElement.Parse(objData.ToString());
                    // Every USERFIELD element anywhere in the XML contributes its text value, in
                    // document order.
                    IEnumerable<string> values = from item in xElement.Descendants("USERFIELD") select (string)item;
                    // The list is stored both in the field and in ViewState, for
                    // ShowSelectedColumns and for later postbacks.
                    ViewState["displayColumns"] = displayColumns = values.ToList();
                }
                ShowSelectedColumns();
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ENHIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
    #endregion Procedure to handle the Template Name Selected Index Changed Event...

    #region Function to Show Selected Colomn Settings in the gridView...
    /// <summary>
    /// The Function ShowSelectedColumns will quickly refresh the GridView with all columns unselected and show only the selected columns which are selected for the 
    /// the selected configuration template. The Templates names are populated in the DdlTemplateName with configurations available for that connection string.
    /// By default the Current configuration is selected ; all the existing configurations would have been loaded already when the page is loaded..
    /// </summary>
    private void ShowSelectedColumns()
    {
        try
        {
            // All ticks are cleared first, so only names in the list end up ticked.
            foreach (GridRecord row in ConfigGridView.Rows)
            {
                ((ControlDataItem)row.Items.FindItemByKey("Select")).Value = false;
            }
            // The ViewState list replaces the field when present; otherwise the field's current
            // content is used.
            if (ViewState["displayColumns"] != null)
            {
                displayColumns = ViewState["displayColumns"] as List<string>;
            }
            // A row is ticked when its Name equals one of the list entries exactly, letter case
            // included.
            foreach (GridRecord row in ConfigGridView.Rows)
            {
                foreach (string val in displayColumns)
                {
                    if (val == Convert.ToString(((ControlDataItem)row.Items.FindItemByKey("Name")).Value))
                    {
                        ((ControlDataItem)row.Items.FindItemByKey("Select")).Value = true;
                        break;
                    }
                }
            }
            // The header handler is detached while Checked is set and attached again afterwards.
            ChkHead.CheckedChanged -= new System.EventHandler(ChkHead_CheckedChanged);
            // The header box is ticked only when the list has as many entries as the grid has
            // rows: for example, 45 names for 45 rows tick it, and 44 names leave it clear.
            if (displayColumns.Count == ConfigGridView.Rows.Count)
            {
                ChkHead.Checked = true;
            }
            else
            {
                ChkHead.Checked = false;
            }
            ChkHead.CheckedChanged += new System.EventHandler(ChkHead_CheckedChanged);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion Function to Show Selected Colomn Settings in the gridView...

    #region Procedure to handle After Select Index Changed...
    /// <summary>
    /// Procedure to handle After Select Index Changed..
    /// </summary>
    protected void SelectFieldDropDownList_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    #endregion Procedure to handle After Select Index Changed...

    #region Procedure to handle After View State Index Changed Changed...

    /// <summary>
    /// Procedure to handle After View State Index Changed Changed...
    /// </summary>
    protected void ConfigGridView_PageIndexChanged(object sender, PagingEventArgs e)
    {
        try
        {
            // Keeps the stored list in step with the ticks of the rows now in the grid and saves
            // it back to ViewState; names of rows not shown stay in the list.
            if (ViewState["displayColumns"] != null)
            {
                displayColumns = ViewState["displayColumns"] as List<string>;
            }
            foreach (GridRecord rows in ConfigGridView.Rows)
            {
                if (((ControlDataItem)rows.Items.FindItemByKey("Select")).Value.ToString().ToUpper().Equals("TRUE"))
                {
                    if (!displayColumns.Contains(Convert.ToString(((ControlDataItem)rows.Items.FindItemByKey("Name")).Value)))
                    {
                        displayColumns.Add(Convert.ToString(((ControlDataItem)rows.Items.FindItemByKey("Name")).Value));
                    }
                }
                else
                {
                    if (displayColumns.Contains(Convert.ToString(((ControlDataItem)rows.Items.FindItemByKey("Name")).Value)))
                    {
                        displayColumns.Remove(Convert.ToString(((ControlDataItem)rows.Items.FindItemByKey("Name")).Value));
                    }
                }
            }
            ViewState["displayColumns"] = displayColumns;
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ENHIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
    #endregion Procedure to handle After View State Index Changed Changed...

    #region Function to check/UnCheck all existing columns...

    /// <summary>
    /// The Function ChkHead_CheckedChanged will help in checking checking and unchecking all existing columns.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ChkHead_CheckedChanged(object sender, EventArgs e)
    {
        // Expects a CheckBox as sender; Page_Load passes ChkHead when it calls this handler
        // directly.
        CheckBox chk = (CheckBox)sender;
        if (ViewState["displayColumns"] != null)
        {
            displayColumns = ViewState["displayColumns"] as List<string>;
        }
        if (chk.Checked)
        {
            // Ticking selects every field: the list is rebuilt from every Name in
            // Session["FieldList"], and then every grid row is ticked.
            hdnSelectAll.Value = "true";
            displayColumns.Clear();
            // A missing session table leaves the list empty here instead of throwing.
            DataTable allFields = Session["FieldList"] as DataTable;
            if (allFields != null)
            {
                foreach (DataRow dr in allFields.Rows)
                {
                    displayColumns.Add(Convert.ToString(dr["Name"]));
                }
            }
            foreach (GridRecord rows in ConfigGridView.Rows)
            {
                ((ControlDataItem)rows.Items.FindItemByKey("Select")).Value = true;
            }
        }
        else
        {
            // Unticking with hdnSelectAll at "none" clears every tick and the list. Any other
            // value only sets it to "false", which keeps the current ticks and makes Page_Load
            // call this handler again on the next postback.
            if (hdnSelectAll.Value == "none")
            {
                foreach (GridRecord rows in ConfigGridView.Rows)
                {
                    ((ControlDataItem)rows.Items.FindItemByKey("Select")).Value = false;
                }
                displayColumns.Clear();
            }
            else
            {
                hdnSelectAll.Value = "false";
            }
        }

        // The grid is merged in afterwards. When the box is ticked, any grid Name not yet listed
        // is added; otherwise ticked rows are added and unticked rows are removed, as in
        // SaveConfiguration.
        if (chk.Checked)
        {
            foreach (GridRecord rows in ConfigGridView.Rows)
            {
                if (!displayColumns.Contains(Convert.ToString(((ControlDataItem)rows.Items.FindItemByKey("Name")).Value)))
                {
                    displayColumns.Add(Convert.ToString(((ControlDataItem)rows.Items.FindItemByKey("Name")).Value));
                }

            }
        }
        else
        {
            foreach (GridRecord rows in ConfigGridView.Rows)
            {
                if (((ControlDataItem)rows.Items.FindItemByKey("Select")).Value.ToString().ToUpper().Equals("TRUE"))
                {
                    if (!displayColumns.Contains(Convert.ToString(((ControlDataItem)rows.Items.FindItemByKey("Name")).Value)))
                    {
                        displayColumns.Add(Convert.ToString(((ControlDataItem)rows.Items.FindItemByKey("Name")).Value));
                    }
                }
                else if (displayColumns.Contains(Convert.ToString(((ControlDataItem)rows.Items.FindItemByKey("Name")).Value)))
                {
                    displayColumns.Remove(Convert.ToString(((ControlDataItem)rows.Items.FindItemByKey("Name")).Value));
                }
            }
        }
        // The result goes into ViewState, where the template, paging, save and OK handlers read
        // it.
        ViewState["displayColumns"] = displayColumns;
    }
    #endregion Function to check/UnCheck all existing columns...

    #endregion Web Controls Events...

}
