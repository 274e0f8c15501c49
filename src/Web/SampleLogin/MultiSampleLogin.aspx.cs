/*
 * Logs in up to 20 samples at once from an editable grid whose extra columns come from an XML
 * sample template. On each postback Page_Load calls BindGrid, which rebuilds the grid from the
 * template list in ViewState and the row table in Session["DtTemplateFields"]. Entering a location
 * code fills the first empty row from a default sample and adds that location's default analyses
 * to Session["DTLocAnalysis"], keyed by 1-based row number. LogInButton_Click checks the rows,
 * GenerateSample sets up the batch number, and SaveSampleInfo logs one sample per filled row
 * before printing labels, opening a receipt or listing the results.
 */
#region "NameSpaces"

using System;
using System.Data;
using System.Configuration;
using System.IO;
using System.Text;
using System.Web;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.EditorControls;
using LWPlatform;
using Localize = LWPlatform.Localize;
using LWBusinessLayer;
using Infragistics.Web.UI.ListControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Infragistics.Web.UI.NavigationControls;
using System.Web.Services;


#endregion

/// <summary>
/// Request state is kept in three places. Instance fields last for one request only, because a new
/// page object serves each request. ViewState holds the parsed template list and the report and
/// label choices. Session holds the grid table, the analyses and comments tables, the entered
/// location codes, the batch numbers and the print and report flags. Handlers therefore read their
/// inputs back from ViewState or Session rather than relying on fields set in an earlier request.
/// </summary>
public class SampleLogin_MultiSampleLogin : System.Web.UI.Page
{
    /// <summary>
    /// Fixed grid size and the cap on entered location codes. BindGrid creates this many rows, and
    /// button_Click refuses a code once Session["LstLocCOde"] holds this many. The delete branch of
    /// WebDataMenu_MenuItemClicked uses this value plus one as a temporary key offset while it
    /// renumbers keyField.
    /// </summary>
    private const int intFixedLocationCount = 20; 

    #region "Controls"

    protected System.Web.UI.WebControls.Label LblLocationCode;
    protected System.Web.UI.WebControls.Button button;
    protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteEx;
    protected System.Web.UI.WebControls.TextBox LocCodeTextBox;
    protected System.Web.UI.UpdatePanel UpdatePanel6;
    protected System.Web.UI.WebControls.Button Button1;
    /// <summary>
    /// Written in the browser with the column key of the cell the context menu was opened on.
    /// WebDataMenu_MenuItemClicked treats an empty value as no selection, and otherwise branches on
    /// LocCode, Analysis, Comment or any other column key.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField HiddenField2;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.DropDownList TemplateDropDown;
    protected System.Web.UI.UpdatePanel UpdatePanel12;
    protected System.Web.UI.HtmlControls.HtmlTable table2;
    protected System.Web.UI.WebControls.Label lblLocSelected;
    /// <summary>
    /// A single date editor provider declared in markup. BindGrid reuses it for every DateTime
    /// template column and sets its edit and display formats each time it rebuilds the grid.
    /// </summary>
    protected Infragistics.Web.UI.GridControls.DatePickerProvider datePickerProvider1;
    /// <summary>
    /// The columns are rebuilt by BindGrid on each bind. The markup columns captured on first load
    /// come first, followed by one column per template field.
    /// </summary>
    protected Infragistics.Web.UI.GridControls.WebDataGrid MultiSampleGrid;
    protected Infragistics.Web.UI.EditorControls.WebMonthCalendar WebMonthCalendar1;
    /// <summary>
    /// Made visible by AddColumnToGrid when a template field has the FieldType System.DateTime.
    /// </summary>
    protected Infragistics.Web.UI.EditorControls.WebDateTimeEditor WebDateTimeEdit1;
    protected System.Web.UI.UpdatePanel gridPanel;
    protected MessageBox MessageBox;
    /// <summary>
    /// Shown by LogInButton_Click when filled rows have no analyses. Its ButtonClicked event,
    /// attached in Page_Load, leads to MsgConfirmationBox_ButtonClicked, which starts
    /// GenerateSample.
    /// </summary>
    protected MsgConfirmationBox MsgConfirmationBox;
    /// <summary>
    /// Shown by GenerateSample when batch numbers may be edited. Its ButtonClicked event resumes
    /// the save in BatchNumberModification_ButtonClicked.
    /// </summary>
    protected BatchNumberModification BatchNumWindow;
    protected System.Web.UI.WebControls.Label LblLabel;
    /// <summary>
    /// LoadControls shows or hides this checkbox from the first template entry's LabelName.
    /// GenerateSample copies its checked state into Session["showLabel"], and only while the box is
    /// visible.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBox LabelCheckBox;
    protected System.Web.UI.WebControls.Label LblReport;
    /// <summary>
    /// LoadControls shows or hides this checkbox from the first template entry's
    /// ReportTemplateFileName. GenerateSample copies its checked state into Session["showRept"].
    /// </summary>
    protected System.Web.UI.WebControls.CheckBox ReceiptCheckBox;
    protected System.Web.UI.WebControls.ImageButton LogInButton;
    protected System.Web.UI.UpdatePanel UpdatePanel8;
    /// <summary>
    /// Holds the clicked cell's value for copy and paste. A location paste is skipped when it is
    /// empty. The field is cleared on first load and after each save.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField HiddenField1;
    /// <summary>
    /// The row the context menu was opened on. The copy, paste and delete branches use it as the
    /// source row, and the delete branch also uses it as the row to remove.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField HiddenField3;
    /// <summary>
    /// Read only by the paste branch. Each non-empty entry becomes a row index into both the grid
    /// rows and the session table.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField HiddenField4;
    protected System.Web.UI.WebControls.HiddenField HfAnalysis;
    /// <summary>
    /// Set on first load from localized text. This class does not read it back.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField HiddenFieldLocCodeMsg;
    protected System.Web.UI.WebControls.Button btnAnaComment;
    protected Infragistics.Web.UI.NavigationControls.WebDataMenu MultiSampleContextMenu;
    protected System.Web.UI.UpdatePanel UpdatePanel1;

    #endregion
    
    #region "Private Members"

    /// <summary>
    /// A copy of the grid columns defined in markup. Page_Load takes it on first load and stores it
    /// in Session["Columns"], and BindGrid adds these columns back before the template columns.
    /// </summary>
    List<GridField> theColumns = new List<GridField>();
    /// <summary>
    /// The last SQL text built by the page-level helpers. Their catch blocks copy it into the
    /// exception's Data under LASTSQL. Some methods declare a local with the same name, which hides
    /// this field inside them.
    /// </summary>
    String strSQL = String.Empty;
    /// <summary>
    /// The zero-based grid row that FillAnalysis files analyses under, as SNo = iGridRowIndex + 1.
    /// A value of -1 means no row was found. The field starts at -1 on every request because the
    /// page object is new each time.
    /// </summary>
    int iGridRowIndex = -1;
    /// <summary>
    /// The parsed template fields. Each method that uses the list reloads it from
    /// ViewState["lstTemplate"] first. The Template objects carry a mutable FieldValue, which the
    /// row-filling methods overwrite from the default sample.
    /// </summary>
    List<Template> lstTemplate = new List<Template>();
    /// <summary>
    /// The sample numbers returned by DoLogin during one SaveSampleInfo call. They drive the label
    /// data file, the receipt and the summary query.
    /// </summary>
    List<string> lstSampleLogIn = new List<string>();
    /// <summary>
    /// This request's copy of Session["LstLocCOde"], the location codes entered so far. Its count
    /// enforces the 20-code limit in button_Click.
    /// </summary>
    List<string> LstLocCOde = new List<string>();
    /// <summary>
    /// The domain, user name and password used to print labels under another account.
    /// ImpersonationEntry reads them from SYSMGR just before the impersonation in SaveSampleInfo. A
    /// field stays empty when its option is missing.
    /// </summary>
    string strDomainName=string.Empty;
    string strDomainUserName=string.Empty;
    string strDomainPassword=string.Empty;

    private EditingColumnSettings theEditingColumnSettings = new EditingColumnSettings();
    /// <summary>
    /// A shared database handle that each helper reassigns when it queries. At any point it holds
    /// whichever handle was set last. This matters in SaveSampleInfo, where SaveLoginBatchID uses
    /// the field after the row loop.
    /// </summary>
    private Database theConnection;
    /// <summary>
    /// A request-scoped reference to the session grid table. Methods that change the table store it
    /// back in Session["DtTemplateFields"].
    /// </summary>
    private DataTable DtTemplateFields;
    /// <summary>
    /// A reference to Session["DTLocAnalComments"], the per-row comments table. It is read here
    /// through its SNo, LocCode and Comments columns.
    /// </summary>
    private DataTable DTLocAnalComments;
    /// <summary>
    /// A reference to Session["DTLocAnalysis"]. FillAnalysis builds it with the columns SNo,
    /// LocCode, ACode, AName and ShowColor.
    /// </summary>
    private DataTable DTLocAnalysis;
    /// <summary>
    /// When true, BindGrid discards the session table and binds 20 new rows. It starts false on
    /// each request. It is set on first load, on a template change and at the end of a save.
    /// </summary>
    private bool isTemplateChange;
    
    #endregion

    #region "Properties"

    /// <summary>
    /// A list held in session. When the session entry is missing, an empty list is stored and an
    /// empty list is returned.
    /// </summary>
    private List<Template> DefaultTemplateList
    {
        get
        {
            if (Session["DefaultTemplateList"] != null)
            {
                return (List<Template>)Session["DefaultTemplateList"];
            }
            else
            {
                Session["DefaultTemplateList"] = new List<Template>();
                return new List<Template>();
            }
        }
        set
        {
            Session["DefaultTemplateList"] = value;
        }
    }

    #endregion

    /// <summary>
    /// The logged-in user's authentication object from session, or null when none is stored. It
    /// supplies the credentials, the database name and type, the paths and CreateDatabase for the
    /// server calls on this page.
    /// </summary>
    private WebAuthentication AuthenticateObject
    {
        get
        {
            if (Session["authenticateObject"] != null)
            {
                return (WebAuthentication)Session["authenticateObject"];
            }
            else
            {
                return null;
            }
        }
    }

    #region "Private Function"

    /// <summary>
    /// Sets the page title and the label captions through the localization helper, using the
    /// language ID from session. A missing ID converts to 0. Page_Load calls this only on the first
    /// load.
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
             Localize theLoc = new LWPlatform.Localize();

             int i = Convert.ToInt32(Session["SelLanguageId"]);

             // The title is localized through UICommonFunctions. The captions below use Localize
             // with the session language.
             this.Title = UICommonFunctions.GetI18NString(12345, "Multi Sample Login");
             this.LblLocationCode.Text = theLoc.GetLocalText(i, 11223, "Select Location Code");
             this.Label1.Text = theLoc.GetLocalText(i, 12350, "Select Template");
            
             this.LblReport.Text = theLoc.GetLocalText(i, 11605, "Report");
             this.LblLabel.Text = theLoc.GetLocalText(i, 9416, "Label");

          
             this.lblLocSelected.Text  = theLoc.GetLocalText(i, 12347, "Total number of location code selected :");
            
             // The localized page name is stored in session. This class does not read it back.
             Session["CurrPageName"] = theLoc.GetLocalText(i, 12345, "Multi Sample Login");

             // Uses the same text ID as the location caption but a different fallback text. The
             // value goes into a hidden field sent to the browser.
             this.HiddenFieldLocCodeMsg.Value = theLoc.GetLocalText(i, 11223, "First select location code");

        }
        catch
        {
            throw;
        }
  }


    ///<summary>
    /// WebMethod to Close Session
    /// <list type="bullet">
    ///<listheader>
    /// <description>Logic:</description></listheader>
    ///<item>
    /// <description>Call DeleteSession method of WebAuthentication class to close the session.</description></item></list>
    ///</summary>
    [WebMethod]
    public static void DeleteSession()
    {
        try
        {
            // Runs as a page method from the browser. A failure is logged rather than returned.
            WebAuthentication authenticateObj = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
            // Nothing is done when the session holds no authentication object.
            if (authenticateObj != null)
            {
                // WorkStationId must be in session. If it is missing, ToString throws, and the
                // catch below logs the error instead of returning it to the caller.
                authenticateObj.DeleteSession(System.Web.HttpContext.Current.Session["WorkStationId"].ToString(), authenticateObj.DatabaseName);
                
            }
           
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(),LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }
    
    /// <summary>
    /// Puts the help link for this page into the master page. The cast assumes the page uses
    /// MasterPage_MasterPage. Any failure is logged, so the rest of Page_Load still runs.
    /// </summary>
    private void showHelp()
    {
        try
        {
            
            String htmllink = HelpMaps.GetHtmlHelpLink(HelpMaps.HelpMapIds.MultiSampleLogin);
            ((MasterPage_MasterPage)this.Page.Master).LitHelpLinkText = htmllink;
        }
        catch (Exception ex)
        {
           LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }

    /// <summary>
    /// Returns the PLDESCR texts of a named pick list, which are used as drop-down editor items.
    /// Apostrophes in the name are doubled before it goes into the quoted SQL literal, so a'b
    /// becomes a''b.
    /// </summary>
    private DataTable GetPickupList(string plName)
    {
        string strSQL = string.Empty;
        // Read straight from session into a local with the same name as the page property.
        WebAuthentication AuthenticateObject = (WebAuthentication)Session["authenticateObject"];
        try
        { 
            DataSet dsPicklist = new DataSet();
            // Assigns the page-level connection field, so later users of theConnection in this
            // request see this handle.
            theConnection = AuthenticateObject.CreateDatabase();
           
            // Rows with item number 0 are left out. Returns null on failure, and callers treat
            // that as no pick list.
            strSQL = "SELECT PLDESCR FROM  PICKLISTS WHERE PLITEMNO != 0 AND PLNAME='" + (plName == null ? null : plName.Replace("'", "''")) + "'";
                
           dsPicklist=  theConnection.ExecuteDataSet(CommandType.Text, strSQL); 
               
            // Only the first result table is returned.
            return dsPicklist.Tables[0];
        }
        catch (Exception ex)
        {
            // The failing SQL is attached to the exception under LASTSQL. This method then returns
            // null, and the exception goes no further.
            if (ex.Data.Contains("LASTSQL") == false)
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
            else if (ex.Data["LASTSQL"] == null)
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType);

            return null;
        }


    }
    /// <summary>
    /// Maps one template field to a grid column type. The four fixed flag fields get a checkbox
    /// template. Strings get a bound column, or a drop-down template 100 pixels wide when they have
    /// a pick list. Integer or Boolean fields get a checkbox only when FieldValue is exactly "True"
    /// or "False". Any other type adds nothing.
    /// </summary>
    private void AddColumns(Template template)
    {
        try
        {
            if (template != null)
            {
                if (template.FieldName == "DOVAL" || template.FieldName == "DCOPY" || template.FieldName == "DOINV" || template.FieldName == "DOSPEC")
                {
                    TemplateDataField col = new TemplateDataField();
                    col.ItemTemplate = new CreateItemTemplateCheckBox();
                    col.Key = template.FieldName;
                    col.Header.Text = template.FieldName;
                    MultiSampleGrid.Columns.Add(col);

                }
                else if (template.FieldType.ToUpperInvariant().Equals("SYSTEM.STRING"))
                {
                    // PickList must be non-null here. Trim on a template parsed without a PickList
                    // attribute throws, and the catch rethrows it. The FieldType comparison above
                    // ignores case, so "system.string" also matches.
                    if (template.PickList.Trim().Equals(string.Empty))
                    {
                        BoundDataField col = new BoundDataField();
                        col.Key = template.FieldName;
                        col.DataFieldName = template.FieldName;
                        col.Header.Text = template.FieldName;
                        MultiSampleGrid.Columns.Add(col);
                    }
                    else
                    {
                        TemplateDataField col = new TemplateDataField();
                        col.ItemTemplate = new CreateItemTemplateDropDown();
                        col.Key = template.FieldName;
                        col.Header.Text = template.FieldName;
                        col.Width= Unit.Pixel(100);
                        MultiSampleGrid.Columns.Add(col);
                    }

                }
                else if (template.FieldType.ToUpperInvariant().Equals("SYSTEM.BOOLEAN") ||
                template.FieldType.ToUpperInvariant().Equals("SYSTEM.INT16") ||
                template.FieldType.ToUpperInvariant().Equals("SYSTEM.INT32") ||
                template.FieldType.ToUpperInvariant().Equals("SYSTEM.INT64") ||
                template.FieldType.ToUpperInvariant().Equals("SYSTEM.BYTE") ||
                template.FieldType.ToUpperInvariant().Equals("SYSTEM.INT64"))
                {
                    if (template.FieldValue == "True" || template.FieldValue == "False")
                    {
                        TemplateDataField col = new TemplateDataField();
                        col.ItemTemplate = new CreateItemTemplateCheckBox();
                        col.Key = template.FieldName;
                        col.Header.Text = template.FieldName;
                        col.Width = Unit.Pixel(80);
                        MultiSampleGrid.Columns.Add(col);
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
    /// Adds one bound column with no key or header text, whatever the template. Beyond that, it
    /// shows WebDateTimeEdit1 for DateTime fields and queries the pick list for string fields that
    /// name one.
    /// </summary>
    private void AddColumnToGrid(Template template)
    {
        
        try
        {
            BoundDataField col = new BoundDataField();
            if (template.Mandatory)
            { }
            if (template.FieldType == "System.DateTime")
            {
                this.WebDateTimeEdit1.Visible = true;
            }

            if (template.FieldName == "DOVAL" || template.FieldName == "DCOPY" || template.FieldName == "DOINV" || template.FieldName == "DOSPEC")
            {
            }else
            switch (template.FieldType)
            {
                case "System.DateTime":
                    break;
                case "System.String":
                    if (template.PickList != "")
                    {
                        DataTable dtPickList = GetPickupList(template.PickList);
                        if (dtPickList != null)
                        {
                       
                        }
                    }
                    break;
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                case "System.Byte":
                case "System.Boolean":
                    if (template.FieldValue == "True" || template.FieldValue == "False")
                    {

                    }
                    break;

            }
            MultiSampleGrid.Columns.Add(col);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Generate GridView for Login
    /// </summary>
    private void BindGrid()
    {

        try
        {
           
            string displayName = string.Empty;
            // ViewState["lstTemplate"] must hold a list, and LoadControls stores it before calling
            // here. When it is null, the foreach below throws and the exception goes to the
            // caller.
            lstTemplate = (List<Template>)this.ViewState["lstTemplate"];
            // The first four table columns are keyField, LocCode, Analysis and Comment, in that
            // order. The code below relies on keyField being at index 0, both for dr[0] and for
            // the primary key. Template columns follow in list order.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(new DataColumn("keyField"));
            dataTable.Columns.Add(new DataColumn("LocCode"));
            dataTable.Columns.Add(new DataColumn("Analysis"));
            dataTable.Columns.Add(new DataColumn("Comment"));
          
            // Columns, editor providers and per-column editor settings are cleared together. That
            // way a rebuild does not keep providers or settings from an earlier template or an
            // earlier bind.
            MultiSampleGrid.Columns.Clear();
            // Columns without their own width take 80 pixels.
            MultiSampleGrid.DefaultColumnWidth = Unit.Pixel(80);
            MultiSampleGrid.EditorProviders.Clear();            
            MultiSampleGrid.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Clear();

            // The base columns were captured from the markup on the first load. Template columns
            // are rebuilt after them on every request, because dynamically added grid columns are
            // not kept between postbacks.
            theColumns = (List<GridField>)Session["Columns"];

            foreach (GridField col in theColumns)
            {
                MultiSampleGrid.Columns.Add(col);
            }


            foreach (Template template in lstTemplate)
            {
                // Drops any column already holding this field's key so the template column is not
                // added twice.
                if (MultiSampleGrid.Columns.Contains(MultiSampleGrid.Columns[template.FieldName]))
                {
                    MultiSampleGrid.Columns.Remove(MultiSampleGrid.Columns[template.FieldName]);
                }
                // The Alias, when set, becomes the header text. The key is set to the field name
                // in every branch, so lookups by FieldName keep working.
                displayName = string.IsNullOrEmpty(template.Alias) ? template.FieldName : template.Alias;

                if (template != null)
                {
                    if (template.Mandatory)
                    {
                        // The trailing asterisk is the mandatory marker. LogInButton_Click finds
                        // mandatory columns by looking for "*" in the header text.
                        displayName = displayName + "  *";
                    }
                    // These four fields are always shown as checkboxes, whatever FieldType the
                    // template gives.
                    if (template.FieldName == "DOVAL" || template.FieldName == "DCOPY" || template.FieldName == "DOINV" || template.FieldName == "DOSPEC")
                    {

                        // A bound checkbox column that shows an image for each state. Its table
                        // column is Boolean, so the fresh-row loop below starts every cell as
                        // false.
                        BoundCheckBoxField col = new BoundCheckBoxField();
                        col.Key = template.FieldName;
                        col.Header.Text = displayName;
                        col.CheckBox.CheckedImageUrl = "../Images/Checked.png";
                        col.CheckBox.UncheckedImageUrl = "../Images/Unchecked.png";
                        this.MultiSampleGrid.Columns.Add(col);

                        System.Data.DataColumn dc = new System.Data.DataColumn(template.FieldName, typeof(System.Boolean));
                        dataTable.Columns.Add(dc);

                    }
                    else
                        if (template.FieldType.ToUpperInvariant().Equals("SYSTEM.STRING"))
                        {
                            if (template.PickList.Trim().Equals(string.Empty))
                            {
                                BoundDataField col = new BoundDataField();

                                if (template.Upper)
                                {
                                    // The CSS class only changes how text is shown. SaveSampleInfo
                                    // upper-cases string values itself when Upper is set.
                                    col.CssClass = "customUpperCase";
                                }
                                col.Width = Unit.Pixel(120);
                                col.DataType = template.FieldType;
                                col.Key = template.FieldName;
                                col.DataFieldName = template.FieldName;
                                col.Header.Text = displayName;
                                MultiSampleGrid.Columns.Add(col);

                                System.Data.DataColumn dc = new System.Data.DataColumn(template.FieldName, typeof(System.String));
                                dataTable.Columns.Add(dc);

                            }
                            else
                            {
                                // Each pick list field gets its own drop-down provider, with an ID
                                // built from the field name, so fields sharing one pick list still
                                // get distinct provider IDs.
                                DropDownProvider multiSampleDropdownProvider = new DropDownProvider();
                                multiSampleDropdownProvider.ID = template.FieldName + "PickListProvider";

                                EditingColumnSetting theSetting = new EditingColumnSetting();
                                theSetting.ColumnKey = template.FieldName;
                                theSetting.EditorID = multiSampleDropdownProvider.ID;
                                // Links this column's cell editing to the provider by ID. The
                                // provider is added to the grid after the column, further down.
                                MultiSampleGrid.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Add(theSetting);

                                DataTable dtPickList = GetPickupList(template.PickList);
                                // When the pick list query fails or returns no rows, the provider
                                // stays without a data source. The column is still added.
                                if (dtPickList != null && dtPickList.Rows.Count > 0)
                                {
                                    // The data source is cleared before it is reassigned. Text,
                                    // value and key all use PLDESCR, so the value stored in the
                                    // cell is the description itself.
                                    multiSampleDropdownProvider.EditorControl.DataSource = null;
                                    multiSampleDropdownProvider.EditorControl.DataSource = dtPickList;
                                    multiSampleDropdownProvider.EditorControl.DataKeyFields = "PLDESCR";
                                    multiSampleDropdownProvider.EditorControl.TextField = "PLDESCR";
                                    multiSampleDropdownProvider.EditorControl.ValueField = "PLDESCR";
                                    if (template.Upper)
                                    {
                                        multiSampleDropdownProvider.EditorControl.CssClass = "customUpperCase";
                                    }

                                }
                                // Pick-list columns use an unbound field, unlike the bound text
                                // columns. The table still gets a string column with the same
                                // name.
                                UnboundField col = new UnboundField();
                                col.DataType = template.FieldType;
                                col.Key = template.FieldName;
                                col.Header.Text = displayName;
                                col.Width = Unit.Pixel(100);
                                MultiSampleGrid.Columns.Add(col);
                                // One provider is added per pick-list field. Clearing
                                // EditorProviders at the top keeps their IDs from repeating across
                                // rebuilds.
                                MultiSampleGrid.EditorProviders.Add(multiSampleDropdownProvider);

                                System.Data.DataColumn dc = new System.Data.DataColumn(template.FieldName, typeof(System.String));
                                dataTable.Columns.Add(dc);

                            }

                        }
                        else
                        {

                            if (template.FieldType.ToUpperInvariant().Equals("SYSTEM.BOOLEAN") ||
                                template.FieldType.ToUpperInvariant().Equals("SYSTEM.INT16") ||
                                template.FieldType.ToUpperInvariant().Equals("SYSTEM.INT32") ||
                                template.FieldType.ToUpperInvariant().Equals("SYSTEM.INT64") ||
                                template.FieldType.ToUpperInvariant().Equals("SYSTEM.BYTE") ||
                                template.FieldType.ToUpperInvariant().Equals("SYSTEM.INT64") ||
                                template.FieldType.ToUpperInvariant().Equals("SYSTEM.SINGLE"))
                            {


                                // FieldValue is set to string.Empty when the template is parsed,
                                // so this checkbox branch only applies once a value of "True" or
                                // "False" has been written into it.
                                if (template.FieldValue == "True" || template.FieldValue == "False")
                                {
                                    BoundCheckBoxField col = new BoundCheckBoxField();
                                    col.Key = template.FieldName;
                                    col.DataType = "System.Boolean";
                                    col.Header.Text = displayName;
                                    col.CheckBox.CheckedImageUrl = "../Images/Checked.png";
                                    col.CheckBox.UncheckedImageUrl = "../Images/Unchecked.png";
                                    this.MultiSampleGrid.Columns.Add(col);

                                    System.Data.DataColumn dc = new System.Data.DataColumn(template.FieldName, typeof(System.Boolean));
                                    dataTable.Columns.Add(dc);

                                }
                                else
                                {
                                    BoundDataField col = new BoundDataField();

                                    if (template.Upper)
                                    {
                                        col.CssClass = "customUpperCase";
                                    }
                                    col.Width = Unit.Pixel(120);
                                    col.DataType = template.FieldType;
                                    col.Key = template.FieldName;
                                    col.DataFieldName = template.FieldName;
                                    col.Header.Text = displayName;
                                    this.MultiSampleGrid.Columns.Add(col);         

                                    // A DataColumn created without a type holds strings. Numeric
                                    // fields are therefore stored as text and converted back in
                                    // SaveSampleInfo.
                                    System.Data.DataColumn dc = new System.Data.DataColumn(template.FieldName);
                                    dataTable.Columns.Add(dc);

                                }

                            }
                            else if (template.FieldType.ToUpperInvariant().Equals("SYSTEM.DATETIME"))
                            {

                                // The single date picker provider from the markup is reused for
                                // every date column.
                                datePickerProvider1.EditorControl.AlwaysInEditMode = true;
                                datePickerProvider1.EditorControl.EnableEmbeddedJavaScript = true;
                                datePickerProvider1.EditorControl.OpenCalendarOnFocus = true;
                                datePickerProvider1.EditorControl.ClientIDMode = ClientIDMode.Inherit;
                                datePickerProvider1.EditorControl.DataMode = DateDataMode.EditModeText;
                       
                                BoundDataField col = new BoundDataField();
                                col.Width = Unit.Pixel(200);
                                col.DataType = template.FieldType;
                                col.Key = template.FieldName;
                                col.Header.Text = displayName;
                                col.DataFormatString = @"{0:M/dd/yyyy hh:mm:ss}";



                                EditingColumnSetting theSetting = new EditingColumnSetting();
                                theSetting.ColumnKey = template.FieldName;
                                theSetting.EditorID = datePickerProvider1.ID;
                                // The formats are set on the shared provider, so every date column
                                // uses the same edit and display patterns.
                                datePickerProvider1.EditorControl.EditModeFormat = "MM/dd/yyyy hh:mm:ss";
                                datePickerProvider1.EditorControl.DisplayModeFormat = "MM/dd/yyyy hh:mm:ss";
                                MultiSampleGrid.Columns.Add(col);

                                System.Data.DataColumn dc = new System.Data.DataColumn(template.FieldName);
                                // Type.GetType turns the FieldType text into the column type, for
                                // example System.DateTime. The other branches use fixed types.
                                dc.DataType = Type.GetType(template.FieldType);
                                dataTable.Columns.Add(dc);

                                // The shared provider is added once per date column, after the
                                // column itself.
                                MultiSampleGrid.EditorProviders.Add(datePickerProvider1);
                                MultiSampleGrid.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Add(theSetting);

                            }

                        }

                }
            }

            // On ordinary postbacks the session table is rebound so edits survive. A template
            // change or a finished login builds 20 fresh rows instead.
            if (Session["DtTemplateFields"] != null && !isTemplateChange)
            {
                // In this branch the freshly built table is not used. The session table keeps the
                // columns it was created with and the rows entered so far.
                MultiSampleGrid.ClearDataSource();
                MultiSampleGrid.DataSource = (DataTable)Session["DtTemplateFields"];
                MultiSampleGrid.DataBind();
            }
            else
            {
                // Always 20 rows, keyed 0 to 19. Boolean columns start as false rather than DBNull
                // so the checkbox columns have a value to bind.
                for (int i = 0; i < intFixedLocationCount; i++)
                {
                    // keyField is the row's zero-based position, for example 0 for the first row
                    // and 19 for the last.
                    DataRow dr = dataTable.NewRow();
                    dr[0] = i;
                    dataTable.Rows.Add(dr);

                    for (int j = 0; j < dataTable.Columns.Count; j++)
                    {
                        if (dataTable.Columns[j].DataType == typeof(Boolean))
                        {
                            dataTable.Rows[i][j] = false;
                        }
                    }

                }

               
                MultiSampleGrid.ClearDataSource();
                MultiSampleGrid.DataSource = dataTable;
                MultiSampleGrid.DataBind();

                // The fresh table replaces the session table, which drops any rows entered for an
                // earlier template.
                Session["DtTemplateFields"] = dataTable;
            }
            

           // keyField becomes the primary key of the session table on every bind. Any code that
           // renumbers it must keep the values unique.
           DataColumn[] pk = new DataColumn[1]; 
           // The primary key is set on the session table whichever branch ran. If any keyField
           // values are duplicated, this assignment throws.
           pk[0] = ((DataTable)Session["DtTemplateFields"]).Columns[0];
           ((DataTable)Session["DtTemplateFields"]).PrimaryKey = pk;

        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Load All the controls based on Tempate xml
    /// </summary>
    /// <param name="xmlTemplate"></param>
    private void LoadControls(string xmlTemplate)
    {
        try
        {
            // The parsed template is kept in ViewState, so later calls reuse it.
            // TemplateDropDown_SelectedIndexChanged clears it first to force a fresh parse.
            if (this.ViewState["lstTemplate"] == null && xmlTemplate != null)
            {
                // A new list is built only when nothing is cached. A cached list is reused even
                // when a different xmlTemplate is passed in.
                lstTemplate = new List<Template>();

                // The casts to bool and int throw when ReadOnly, Mandatory, Upper or FieldSize is
                // missing. Missing string attributes become null.
                var template = from ele in XElement.Parse(xmlTemplate).Element("SampleLoginConfiguration").Elements("CONTROL")
                               select new Template()
                               {
                                   // Each CONTROL element under SampleLoginConfiguration becomes
                                   // one Template. Element order sets the column order in
                                   // BindGrid.
                                   TableName = (string)ele.Attribute("TableName"),
                                   FieldName = (string)ele.Attribute("FieldName"),
                                   Alias = (string)ele.Attribute("Alias"),
                                   PickList = (string)ele.Attribute("PickList"),
                                   ReadOnly = (bool)ele.Attribute("ReadOnly"),
                                   Mandatory = (bool)ele.Attribute("Mandatory"),
                                   Upper = (bool)ele.Attribute("Upper"),
                                   FieldType = (string)ele.Attribute("FieldType"),
                                   FieldSize = (int)ele.Attribute("FieldSize"),
                                   FieldValue = string.Empty,
                                   ReportTemplateName = (string)ele.Attribute("ReportTemplateName"),
                                   ReportTemplateFileName = (string)ele.Attribute("ReportTemplateFileName"),
                                   LabelName = (string)ele.Attribute("LabelName"),
                                   LabelFormat = (string)ele.Attribute("LabelFormat")
                               };

                // The query runs lazily, so the attribute casts happen inside this loop. A missing
                // required attribute therefore throws here.
                foreach (Template item in template)
                {
                    lstTemplate.Add(item);
                }
            }
            else
            {
                lstTemplate = (List<Template>)this.ViewState["lstTemplate"];
            }

            // Only the first template entry is checked. Both branches break, so the report option
            // follows that entry alone.
            foreach (Template t in lstTemplate)
            {
                // Convert.ToString turns a null file name into an empty string, so a missing
                // ReportTemplateFileName also hides the report option.
                if (Convert.ToString(t.ReportTemplateFileName) == "")
                {
                    LblReport.Visible = false;
                    ReceiptCheckBox.Visible = false;
                    break;
                }
                else
                {
                    LblReport.Visible = true;
                    ReceiptCheckBox.Visible = true;
                    break;
                }                               
            }

            foreach (Template t in lstTemplate)
            {
                // The label option follows the first entry's LabelName in the same way. Both null
                // and empty hide it.
                if (string.IsNullOrEmpty(t.LabelName))
                {
                    LblLabel.Visible = false;
                    LabelCheckBox.Visible = false;
                    break;
                }
                else
                {
                    LblLabel.Visible = true;
                    LabelCheckBox.Visible = true;
                    break;
                }
            }

            // Template must be serializable for the list to be kept in ViewState. The list is
            // stored before BindGrid, which reads it back from ViewState.
            this.ViewState["lstTemplate"] = lstTemplate;
            BindGrid();
        }
        catch (Exception ex)
        {
            // Errors go to the caller. TemplateDropDown_SelectedIndexChanged and Page_Load both
            // log them.
            throw ex;
        }
    }

    /// <summary>
    /// Acts only when a cached template list exists and is empty. In that case every grid column
    /// except LocCode, Analysis and Comment, compared without case, is removed.
    /// </summary>
    private void UpdateMultiSampleGrid()
    {
        try
        {
            if (this.ViewState["lstTemplate"] != null)
            {
                List<Template> lstTempTemplate = (List<Template>)this.ViewState["lstTemplate"];


                if (lstTempTemplate.Count == 0)
                {
                    foreach (GridField col in MultiSampleGrid.Columns)
                    {
                        if (col.Key.ToUpperInvariant().Equals("LOCCODE") == false && 
                            col.Key.ToUpperInvariant().Equals("ANALYSIS") == false && 
                            col.Key.ToUpperInvariant().Equals("COMMENT") == false)
                        {
                            MultiSampleGrid.Columns.Remove(col);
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

    /// <summary>
    /// Fetches the XML for the selected template, by its display text and the user's database, and
    /// passes it to LoadControls. With no authentication object or empty XML, the grid is left as
    /// it is.
    /// </summary>
    private void FillFieldGrid()
    {
        try
        {
            Template template = new Template();
            string xmlTemplate = "";

            if (AuthenticateObject != null)
            {
                // An item must be selected. With no selection, SelectedItem is null and ToString
                // throws.
                xmlTemplate = template.GetXMLTemplate(TemplateDropDown.SelectedItem.ToString(), AuthenticateObject.DatabaseName);

                if (!string.IsNullOrEmpty(xmlTemplate))
                {
                    LoadControls(xmlTemplate);
                }
            }


        }
        catch
        {
            throw;
        }
    }
    #endregion

    #region "Auto Complete Extender Method"

    // Added autocomplete extender code to search LOCCODE from LOCLIST
    [System.Web.Script.Services.ScriptMethod]
    [System.Web.Services.WebMethod]
    public static string[] GetLocationCodeList(string prefixText, int count)
    {
        // The count passed by the autocomplete call only sets the list's starting capacity. Every
        // matching row is returned.
        List<string> lstLocationList = new List<string>(count);
        // A static page method has no page instance, so the authentication object is read from the
        // current HTTP session.
        WebAuthentication AuthenticateObject = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
        // Created before the try block so that the catch can pass it to WebExceptionHandler.
        Database theConnection = AuthenticateObject.CreateDatabase();
        string strSQL = string.Empty;
        
        try
        {
            // Location codes are matched by upper-cased prefix. Each suggestion is "CODE | DESCR".
            strSQL = "SELECT LOCCODE, DESCR FROM LOCLIST WHERE LOCCODE LIKE '" + (prefixText.Trim()).ToUpper().Replace("'", "''") + "%'";
            LWSIMCServer.SIMC objSimc = new LWSIMCServer.SIMC(AuthenticateObject.UserInitials, AuthenticateObject.Password, AuthenticateObject.DatabaseName, AuthenticateObject.DatabaseType, AuthenticateObject.UserID, AuthenticateObject.CreateDatabase());
            // GetCommandString adapts the text to the database type. The SIMC object built from
            // the user's credentials then runs the query and returns the location table.
            DataTable dtLocation = objSimc.GetLocationCodeTableByOwnership(CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));

            // A null table gives an empty array.
            if (dtLocation != null)
            {
                foreach (DataRow dr in dtLocation.Rows)
                {
                    lstLocationList.Add(Convert.ToString(dr["LOCCODE"]) + " "+"|" + " " + Convert.ToString(dr["DESCR"]));
                }
            }

            return lstLocationList.ToArray();
            
        }

        catch (Exception ex)
        {
            // A request without a session user name is sent to the login page. Other failures are
            // logged, and the codes gathered so far are returned.
            if (System.Web.HttpContext.Current.Session["UserName"] == null)
            {
                System.Web.HttpContext.Current.Response.Redirect("../Login.aspx");
            }
            else
            {
                if (ex.Data.Contains("LASTSQL") == false)
                    ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
                else if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType);

                // WebExceptionHandler is constructed with the exception, the connection, an
                // application name and the user. The object itself is not kept.
                new WebExceptionHandler(ex, theConnection, "LWWebTop", "", "", AuthenticateObject);
            }

            return lstLocationList.ToArray();

        }
    }

    #endregion

    /// <summary>
    /// Reads the grid's data source into a local and runs an empty loop. No table is changed.
    /// </summary>
    private void AddEmptyRowsToGrid()
    {
        DataTable dt = new DataTable();
        try
        {
            DataTable dataTable = (DataTable)MultiSampleGrid.DataSource;
            for (int i = 0; i < intFixedLocationCount; i++)
            {
            }


        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Appends intAddRows rows to the session table, each filled from its own default sample for
    /// the location in the text box.
    /// </summary>
    private void AddEmptyRowsToGrid(int intAddRows)
    {

        try
        {

            // Every added row uses the location code that is currently in the text box.
            string strLocCode = LocCodeTextBox.Text.Trim();

            // Builds a new default sample for each added row. Template values are cleared first so
            // fields the sample lacks stay empty.
            for (int i = 0; i < intAddRows; i++)
            {
                // The service and SIMC objects are rebuilt on each pass, so each row gets its own
                // default sample.
                WSLService.SampleLoginService objWSLSer = new WSLService.SampleLoginService();
                WebAuthentication AuthenticateObject = (WebAuthentication)Session["authenticateObject"];
                LWSIMCServer.SIMC objSIMC = new LWSIMCServer.SIMC(AuthenticateObject.UserInitials, AuthenticateObject.DatabaseName, AuthenticateObject.DatabaseType, AuthenticateObject.CreateDatabase());
                objSIMC.TheUserInfo.DataFolderPath = AuthenticateObject.DataPath;
                string sampleXML = objWSLSer.CreateSampleXML(strLocCode.Trim().ToUpper(), AuthenticateObject.UserInitials, AuthenticateObject.Password, AuthenticateObject.DatabaseName, AuthenticateObject.DatabaseType, AuthenticateObject.UserID, AuthenticateObject.ConnectionString);

                // The XML describes a sample group. Only its first sample is used.
                objSIMC.SampGroup.LoadFromXML(sampleXML);

                LWSIMCServer.Sample aSample = objSIMC.SampGroup.Samps[0];
                

                lstTemplate = (List<Template>)this.ViewState["lstTemplate"];
                foreach (Template t in lstTemplate)
                {
                    t.FieldValue = string.Empty;
                }

                // Rows are appended to the session table, which BindGrid binds on later postbacks.
                DtTemplateFields = Session["DtTemplateFields"] as DataTable;
                DataRow dr = DtTemplateFields.NewRow();
                dr["LocCode"] = strLocCode.Trim();
               

                foreach (Template Templistitem in lstTemplate)
                {
                    if (Templistitem.TableName != "SUSERFLDS")
                    {
                        List<PropertyInfo> lstPropInfo = new List<PropertyInfo>();
                        lstPropInfo.AddRange(typeof(LWSIMCServer.Sample).GetProperties());
                        // Fields are matched to Sample properties by name, ignoring case. For
                        // example, a field named COLDATE matches a property named ColDate.
                        PropertyInfo pi = lstPropInfo.Find(p => Templistitem.FieldName.ToUpper().Equals(p.Name.ToUpper()));

                        if (pi != null)
                        {

                            Templistitem.FieldValue = pi.GetValue(aSample, null) == null ? "" : pi.GetValue(aSample, null).ToString();
                        }
                    }
                    else
                    {
                        // SUSERFLDS fields come from the sample's user fields instead. They are
                        // matched by name, ignoring case, and take the field's CurrentValue.
                        List<LWSIMCServer.UserField> lStrUserFLd = new List<LWSIMCServer.UserField>();
                        lStrUserFLd.AddRange(aSample.SampleUserFields);

                        LWSIMCServer.UserField uField = lStrUserFLd.Find(f => Templistitem.FieldName.ToUpper().Equals(f.Name.ToUpper()));
                        if (uField != null)
                        {
                            Templistitem.FieldValue = uField.CurrentValue;
                        }


                    }

                    // The session table must have a column named after each template field. A
                    // missing column throws, and the exception lands in the catch below.
                    dr[Templistitem.FieldName] = Templistitem.FieldValue;
                                    
                }

                DtTemplateFields.Rows.Add(dr);
                Session["DtTemplateFields"] = DtTemplateFields;
            }

        }
        catch (Exception ex)
        {
            // Errors here are shown to the user rather than rethrown. Rows added before the
            // failure stay in the session table.
            MessageBox.Show(ex.Message);
        }
    }

   /// <summary>
   /// Does nothing unless a template list is cached. Otherwise it builds a default sample for the
   /// location, writes its values into one row of the session table, and loads default analyses for
   /// that row.
   /// </summary>
   private void AddRowsToGrid(string strLocCode, bool blnTemplateChange)
    {

        try
        {
            lstTemplate = (List<Template>)this.ViewState["lstTemplate"];
            if (lstTemplate != null)
            {
                // The login service builds the default sample XML for the upper-cased location
                // code, using the signed-in user's credentials. DataFolderPath is set on the SIMC
                // user info before that XML is loaded.
                WSLService.SampleLoginService objWSLSer = new WSLService.SampleLoginService();
                WebAuthentication AuthenticateObject = (WebAuthentication)Session["authenticateObject"];
                LWSIMCServer.SIMC objSIMC = new LWSIMCServer.SIMC(AuthenticateObject.UserInitials, AuthenticateObject.DatabaseName, AuthenticateObject.DatabaseType, AuthenticateObject.CreateDatabase());
                objSIMC.TheUserInfo.DataFolderPath = AuthenticateObject.DataPath;
                string sampleXML = objWSLSer.CreateSampleXML(strLocCode.Trim().ToUpper(), AuthenticateObject.UserInitials, AuthenticateObject.Password, AuthenticateObject.DatabaseName, AuthenticateObject.DatabaseType, AuthenticateObject.UserID, AuthenticateObject.ConnectionString);

                objSIMC.SampGroup.LoadFromXML(sampleXML);

                LWSIMCServer.Sample aSample = objSIMC.SampGroup.Samps[0];


                DtTemplateFields = Session["DtTemplateFields"] as DataTable;
                int index = 0;
                for (int i = 0; i < DtTemplateFields.Rows.Count; i++)
                {
                    // The location goes into the first row with an empty LocCode. If no row is
                    // empty, iGridRowIndex stays -1 and FillAnalysis is not called.
                    if (string.IsNullOrEmpty(Convert.ToString(DtTemplateFields.Rows[i]["LocCode"])))
                    {
                        index = i;
                        DtTemplateFields.Rows[i]["LocCode"] = strLocCode.Trim();
                        iGridRowIndex = i;
                        break;
                    }
                }

                // Template fields are resolved the same way as in AddEmptyRowsToGrid: Sample
                // properties by name, or user fields for SUSERFLDS.
                foreach (Template Templistitem in lstTemplate)
                {
                    if (Templistitem.TableName != "SUSERFLDS")
                    {
                        List<PropertyInfo> lstPropInfo = new List<PropertyInfo>();
                        lstPropInfo.AddRange(typeof(LWSIMCServer.Sample).GetProperties());
                        PropertyInfo pi = lstPropInfo.Find(p => Templistitem.FieldName.ToUpper().Equals(p.Name.ToUpper()));

                        if (pi != null)
                        {

                            Templistitem.FieldValue = pi.GetValue(aSample, null) == null ? "" : pi.GetValue(aSample, null).ToString();
                        }
                    }
                    else
                    {
                        List<LWSIMCServer.UserField> lStrUserFLd = new List<LWSIMCServer.UserField>();
                        lStrUserFLd.AddRange(aSample.SampleUserFields);

                        LWSIMCServer.UserField uField = lStrUserFLd.Find(f => Templistitem.FieldName.ToUpper().Equals(f.Name.ToUpper()));
                        if (uField != null)
                        {
                            Templistitem.FieldValue = uField.CurrentValue;
                        }


                    }

                         DtTemplateFields.Rows[index][Templistitem.FieldName] = Templistitem.FieldValue;
                                    
                }
           
                Session["DtTemplateFields"] = DtTemplateFields;

                // iGridRowIndex was set by the row search above during this request, so
                // FillAnalysis files the analyses under that row's SNo.
                if (iGridRowIndex > -1)
                {
                    //Fill Analyses for this Location code
                    FillAnalysis(strLocCode);
                }

            }

        }
        catch
        {
            throw;
        }
    }


    /// <summary>
    /// Adds the location's default analyses for the row iGridRowIndex to Session["DTLocAnalysis"],
    /// and creates the table if it does not exist yet.
    /// </summary>
    private void FillAnalysis(string strLocCode)
    {
        try
        {
            // The analyses table is created on first use. SNo and LocCode together identify the
            // grid row, and ShowColor is a Boolean flag. Later calls extend the copy kept in
            // session.
            if (Session["DTLocAnalysis"] == null)
            {
                DTLocAnalysis = new DataTable();

                DataColumn resultColumn = new DataColumn("SNo", typeof(System.String));
                DTLocAnalysis.Columns.Add(resultColumn);
                resultColumn = new DataColumn("LocCode", typeof(System.String));
                DTLocAnalysis.Columns.Add(resultColumn);
                resultColumn = new DataColumn("ACode", typeof(System.String));
                DTLocAnalysis.Columns.Add(resultColumn);
                resultColumn = new DataColumn("AName", typeof(System.String));
                DTLocAnalysis.Columns.Add(resultColumn);
                resultColumn = new DataColumn("ShowColor", typeof(System.Boolean));
                DTLocAnalysis.Columns.Add(resultColumn);
            }
            else
            {
                DTLocAnalysis = Session["DTLocAnalysis"] as DataTable;
            }

            string strAnySql = string.Empty;
            WebAuthentication AuthenticateObject = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
            // A local connection is used here, so the page-level theConnection is left unchanged.
            Database theConnection = AuthenticateObject.CreateDatabase();
            // Default analyses are loaded in LTESTNUM order for the location.
            strAnySql = "SELECT ANL_LIST.ACODE, ANAME FROM ANL_LIST, LOCTESTS WHERE ANL_LIST.ACODE = LOCTESTS.ACODE AND LOCTESTS.LOCCODE ='" + strLocCode.Trim().ToUpper().Replace("'", "''") + "' ORDER BY LTESTNUM";

            // The location code is upper-cased and its apostrophes doubled before it goes into the
            // literal.
            DataSet dsAnynums = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strAnySql, AuthenticateObject.DatabaseType));

            // SNo is stored as text, so the lookup compares strings. For iGridRowIndex 2 it looks
            // for SNo '3'.
            DataRow[] dr = DTLocAnalysis.Select(" SNo = '" + Convert.ToString(iGridRowIndex + 1) + "' AND LocCode = '" + strLocCode.Trim() + "'");
            // Default analyses are added only once per row and location, so repeated calls do not
            // duplicate them.
            if (dr.Length <= 0)
            {

                // Each analysis row from the query becomes one table row. An empty result adds
                // nothing.
                if (dsAnynums != null)
                {
                    foreach (DataRow DrRow in dsAnynums.Tables[0].Rows)
                    {
                        DataRow InstrRow = DTLocAnalysis.NewRow();
                        InstrRow["SNo"] = Convert.ToString(iGridRowIndex + 1);
                        InstrRow["LocCode"] = strLocCode.Trim();
                        InstrRow["ACode"] = Convert.ToString(DrRow["ACODE"]);
                        InstrRow["AName"] = Convert.ToString(DrRow["ANAME"]);
                        // ShowColor false marks default analyses. Only rows marked true, as pasted
                        // rows are, get the coloured tooltip in
                        // SetToolTipToAnalysisAndCommentCells.
                        InstrRow["ShowColor"] = false;
                        DTLocAnalysis.Rows.Add(InstrRow);
                    }
                }
            }

            Session["DTLocAnalysis"] = DTLocAnalysis;
            
        }
        catch
        {
            throw;
        }
    }



    /// <summary>
    /// Update Data into cached Data table used for Grid.
    /// </summary>
    /// <param name="strLocCode"></param>
    /// <param name="RowIndex"></param>
    private void UpdateRowsDataInGrid(string strLocCode, int RowIndex)
    {

        try
        {
            // Rebuilds one row of the session table from a fresh default sample for the location.
            // It overwrites LocCode and every template field in that row.
            WSLService.SampleLoginService objWSLSer = new WSLService.SampleLoginService();
            WebAuthentication AuthenticateObject = (WebAuthentication)Session["authenticateObject"];
            LWSIMCServer.SIMC objSIMC = new LWSIMCServer.SIMC(AuthenticateObject.UserInitials, AuthenticateObject.DatabaseName, AuthenticateObject.DatabaseType, AuthenticateObject.CreateDatabase());
            objSIMC.TheUserInfo.DataFolderPath = AuthenticateObject.DataPath;
            string sampleXML = objWSLSer.CreateSampleXML(strLocCode.Trim().ToUpper(), AuthenticateObject.UserInitials, AuthenticateObject.Password, AuthenticateObject.DatabaseName, AuthenticateObject.DatabaseType, AuthenticateObject.UserID, AuthenticateObject.ConnectionString);

            objSIMC.SampGroup.LoadFromXML(sampleXML);

            LWSIMCServer.Sample aSample = objSIMC.SampGroup.Samps[0];


            lstTemplate = (List<Template>)this.ViewState["lstTemplate"];
            DtTemplateFields = Session["DtTemplateFields"] as DataTable;
            // RowIndex addresses the session table directly, and the row's keyField is set to that
            // index.
            DataRow dr = DtTemplateFields.Rows[RowIndex];
            // If RowIndex equals a key already held by another row, the primary key set in
            // BindGrid is broken. RowIndex equals the row's own key when the keys run 0, 1, 2 in
            // row order, as ArrangeKeyFields leaves them.
            dr["keyField"] = RowIndex;
            dr["LocCode"] = strLocCode.Trim();


            foreach (Template Templistitem in lstTemplate)
            {
                if (Templistitem.TableName != "SUSERFLDS")
                {
                    List<PropertyInfo> lstPropInfo = new List<PropertyInfo>();
                    lstPropInfo.AddRange(typeof(LWSIMCServer.Sample).GetProperties());
                    PropertyInfo pi = lstPropInfo.Find(p => Templistitem.FieldName.ToUpper().Equals(p.Name.ToUpper()));

                    if (pi != null)
                    {

                        Templistitem.FieldValue = pi.GetValue(aSample, null) == null ? "" : pi.GetValue(aSample, null).ToString();
                    }
                }
                else
                {
                    List<LWSIMCServer.UserField> lStrUserFLd = new List<LWSIMCServer.UserField>();
                    lStrUserFLd.AddRange(aSample.SampleUserFields);

                    LWSIMCServer.UserField uField = lStrUserFLd.Find(f => Templistitem.FieldName.ToUpper().Equals(f.Name.ToUpper()));
                    if (uField != null)
                    {
                        Templistitem.FieldValue = uField.CurrentValue;
                    }


                }

                dr[Templistitem.FieldName] = Templistitem.FieldValue;

            }

            Session["DtTemplateFields"] = DtTemplateFields;
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Empties the location text box after a template change.
    /// </summary>
    private void ClearControls()
    {
        try
        {
            LocCodeTextBox.Text = string.Empty;
        }
        catch
        {
            throw;
        }
    }

   

    /// <summary>
    /// Method saves the sample info
    /// </summary>
    private void SaveSampleInfo()
    {
        string strPath = string.Empty;

        try
        {
            // For each grid row that has a location code, builds a default sample and overlays the
            // row's analyses, template values, comment and batch number on it. The sample is then
            // logged through the login service. Afterwards the method prints labels, opens a
            // receipt or shows a summary, then clears the batch numbers and rebuilds an empty
            // grid.
            string[] strRetVal = null;
            WSLService.SampleLoginService objWSLSer = new WSLService.SampleLoginService();
            WebAuthentication AuthenticateObject = (WebAuthentication)Session["authenticateObject"];
            theConnection = AuthenticateObject.CreateDatabase();
           
            lstTemplate = (List<Template>)this.ViewState["lstTemplate"];
            // On a postback, BindGrid in Page_Load has already bound the session table, so this
            // loop walks the rows kept in Session["DtTemplateFields"].
            foreach (DataRow rw in ((DataTable)MultiSampleGrid.DataSource).Rows)
            {
                if (!string.IsNullOrEmpty(Convert.ToString(rw["LocCode"])))
                {
                    
                                      // A new SIMC and a new default sample are created for each
                                      // row, so values set for one row cannot carry into the next
                                      // sample.
                                      LWSIMCServer.SIMC objSIMC = new LWSIMCServer.SIMC(AuthenticateObject.UserInitials, AuthenticateObject.DatabaseName, AuthenticateObject.DatabaseType, AuthenticateObject.CreateDatabase());
                    objSIMC.TheUserInfo.DataFolderPath = AuthenticateObject.DataPath;
                    string sampleXML = objWSLSer.CreateSampleXML(Convert.ToString(rw["LocCode"]).Trim().ToUpper(), AuthenticateObject.UserInitials, AuthenticateObject.Password, AuthenticateObject.DatabaseName, AuthenticateObject.DatabaseType, AuthenticateObject.UserID, AuthenticateObject.ConnectionString);

                    objSIMC.SampGroup.LoadFromXML(sampleXML);
                    
                    LWSIMCServer.SampleGroup aSampleGroup = objSIMC.SampGroup;
                    // These are the default analyses the new sample assigns. The block below
                    // replaces them with the session table's rows.
                    LWSIMCServer.AssignedAnalyses aAssignedAnalyses = aSampleGroup.Samps[0].Analyses;
                    if (Session["DTLocAnalysis"] != null)
                    {
                        DataTable dt = Session["DTLocAnalysis"] as DataTable;
                        // Analyses and comments are tied to a grid row by SNo, which is keyField +
                        // 1 as a string, together with the location code. Both must match for a
                        // row to be found.
                        DataRow[] dr = dt.Select(" SNo = '" + Convert.ToString(Convert.ToInt32(rw["keyField"])+1) + "' AND LocCode = '" + Convert.ToString(rw["LocCode"]) + "'");
                        // Length is never negative, so whenever the analysis table exists the
                        // default analyses from the new sample are replaced. This happens even
                        // when no rows match, which leaves the sample with no analyses.
                        if (dr.Length >= 0)
                        {
                            aAssignedAnalyses.Clear();     
                            foreach (DataRow DrRow in dr)
                            {
                                aAssignedAnalyses.Add(Convert.ToString(DrRow["ACode"]));
                            }
                        }
                        
                    }

                    // The report, label and label format values are rewritten for every template
                    // entry. The last entry in the list decides what the save uses. The named
                    // defaults apply only when that property is null.
                    foreach (Template t in lstTemplate)
                    {
                        if (t.ReportTemplateFileName != null)
                        {
                            ViewState["ReportTemplateFileName"] = t.ReportTemplateFileName;
                        }
                        else
                        {
                            ViewState["ReportTemplateFileName"] = "SampleReceipt.rpt";
                        }

                        if (t.LabelName != null)
                        {
                            ViewState["LabelName"] = t.LabelName;
                        }
                        else
                        {
                            ViewState["LabelName"] = "SampleLabel.btw";
                        }

                        if (t.LabelFormat != null)
                        {
                            ViewState["LabelFormat"] = t.LabelFormat;
                        }
                        else
                        {
                            ViewState["LabelFormat"] = "1 per Sample";
                        }


                        if (t.TableName != "SUSERFLDS")
                        {

                            List<System.Reflection.PropertyInfo> lstPropInfo = new List<System.Reflection.PropertyInfo>();
                            lstPropInfo.AddRange(typeof(LWSIMCServer.Sample).GetProperties());
                            // Properties are looked up by name, ignoring case, the same way as in
                            // the row-filling methods.
                            System.Reflection.PropertyInfo pi = lstPropInfo.Find(p => t.FieldName.ToUpper().Equals(p.Name.ToUpper()));

                            if (pi != null)
                            {
                                // Keeps the text after the last dot of the property type and
                                // prefixes it with "System.". For example, Int32 gives
                                // "System.Int32".
                                string vTypename = ("" + aSampleGroup.Samps[0] + "." + pi.PropertyType).ToString();
                                vTypename = "System." + vTypename.Substring(vTypename.LastIndexOf(".") + 1, vTypename.Length - (vTypename.LastIndexOf(".") + 1)).Trim();

                                if ((t.FieldType == "System.DateTime" || vTypename == "System.Int16" || vTypename == "System.Int32" || vTypename == "System.Int64") && string.IsNullOrEmpty(Convert.ToString(rw[t.FieldName])))
                                {
                                    // An empty optional value leaves the sample's default in place.
                                }
                                else if (t.FieldType == "System.DateTime")
                                {
                                    // The date text is parsed with the current culture, and
                                    // ToString on a string ignores the culture argument.
                                    pi.SetValue(aSampleGroup.Samps[0], DateTime.Parse(Convert.ToString(rw[t.FieldName]).ToString(CultureInfo.InvariantCulture)), null);
                                }
                                else if (t.ControlType == "CheckBox" || (vTypename == "System.Boolean"))
                                {
                                    // BindGrid fills Boolean columns with false, so these cells
                                    // normally hold a bool. A ControlType of "CheckBox" also
                                    // routes here.
                                    pi.SetValue(aSampleGroup.Samps[0], Convert.ToBoolean(rw[t.FieldName]), null);
                                }
                                else if (vTypename == "System.Int16" || vTypename == "System.Int32" || vTypename == "System.Int64")  
                                {
                                    // Only the part before the first dot is parsed. For example,
                                    // "12.0" is stored as 12.
                                    pi.SetValue(aSampleGroup.Samps[0], int.Parse(rw[t.FieldName].ToString().Split('.')[0].ToString()), null);
                                }
                                else if (vTypename == "System.Decimal")     
                                {
                                    // Decimal and floating-point values are parsed with the
                                    // invariant culture, so "2.5" reads as two and a half whatever
                                    // the server's culture is.
                                    pi.SetValue(aSampleGroup.Samps[0], Convert.ToDecimal(rw[t.FieldName], CultureInfo.InvariantCulture), null);
                                }
                                else if (vTypename == "System.Double")      
                                {
                                    pi.SetValue(aSampleGroup.Samps[0], Convert.ToDouble(rw[t.FieldName], CultureInfo.InvariantCulture), null);
                                }
                                else if (vTypename == "System.Single")
                                {
                                    pi.SetValue(aSampleGroup.Samps[0], Convert.ToSingle(rw[t.FieldName], CultureInfo.InvariantCulture), null);
                                }
                                else
                                {
                                    // Any other type is set as text, upper-cased when the
                                    // template's Upper flag is set. For example, "ab1" becomes
                                    // "AB1".
                                    pi.SetValue(aSampleGroup.Samps[0], t.Upper ? Convert.ToString(rw[t.FieldName]).ToUpper(): Convert.ToString(rw[t.FieldName]), null);
                                }
                            }




                        }
                        else
                        {

                            // A copy of the user field list is walked, and every field whose name
                            // matches, ignoring case, gets the cell's text.
                            List<LWSIMCServer.UserField> lStrUserFLd = new List<LWSIMCServer.UserField>();
                            lStrUserFLd.AddRange(aSampleGroup.Samps[0].SampleUserFields);

                            foreach (LWSIMCServer.UserField uField in lStrUserFLd)
                            {
                                if (uField.Name.ToUpper() == t.FieldName.ToUpper())
                                {
                                    // The Upper flag is applied here on save as well as through
                                    // the CSS class, so stored values are upper case even if the
                                    // browser shows otherwise.
                                    uField.CurrentValue = (t.Upper)? Convert.ToString(rw[t.FieldName]).ToUpper() : Convert.ToString(rw[t.FieldName]);
                                    
                                }
                            }
                           

                        }
                    }

                    // Update Comments
                    if (Session["DTLocAnalComments"] != null)
                    {
                        DTLocAnalComments = Session["DTLocAnalComments"] as DataTable;
                        // Comment rows are looked up with the same SNo and LocCode key as the
                        // analyses.
                        DataRow[] dr = DTLocAnalComments.Select(" SNo = '" + Convert.ToString(Convert.ToInt32(rw["keyField"])+1) + "' AND LocCode = '" + Convert.ToString(rw["LocCode"]) + "'");
                        // Only the first comment row for the grid row is used. A non-empty comment
                        // overwrites the sample's first comment or adds one. An empty comment
                        // removes all of them.
                        if (dr.Length > 0)
                        {
                            if (!string.IsNullOrEmpty(Convert.ToString(dr[0]["Comments"])))
                            {
                                if (aSampleGroup.Samps[0].TheComments.Count > 0)
                                {
                                    aSampleGroup.Samps[0].TheComments[0].TheComment = Convert.ToString(dr[0]["Comments"]);
                                }
                                else
                                {
                                    // The new comment is built from this row's SIMC user info and
                                    // connection. Assigning theConnection here also changes the
                                    // handle that SaveLoginBatchID uses after the loop.
                                    LWSIMCServer.UserInfo ui = objSIMC.TheUserInfo;
                                    theConnection = objSIMC.TheConnection;
                                    aSampleGroup.Samps[0].TheComments.Add(new LWSIMCServer.Comment(ui, theConnection, Convert.ToString(dr[0]["Comments"]), 0));

                                }
                            }
                            else
                            {
                                aSampleGroup.Samps[0].TheComments.Clear();
                            }

                        }
                    }

                    // A batch number edited in the batch window takes precedence over the
                    // generated one.
                    if (Session["ModifiedLoginBatch"] != null)
                    {
                        aSampleGroup.Samps[0].LogBatch = Convert.ToString(Session["ModifiedLoginBatch"]);

                    }
                    else
                    {
                        aSampleGroup.Samps[0].LogBatch = Convert.ToString(Session["GeneratedLoginBatch"]);
                    }

                    // The whole SIMC state is sent as XML along with the user's credentials. The
                    // first entry of the returned array is taken below as the sample number.
                    strRetVal = objWSLSer.DoLogin(objSIMC.SaveAsXML(), AuthenticateObject.UserInitials,
                        AuthenticateObject.Password, AuthenticateObject.DatabaseName, AuthenticateObject.DatabaseType, AuthenticateObject.UserID, AuthenticateObject.HSec, AuthenticateObject.ConnectionString);

                    // The first entry returned by DoLogin is treated as the new sample number. It
                    // feeds the label file, the receipt and the summary query.
                    lstSampleLogIn.Add(strRetVal[0]);

                    objSIMC = null;
                }
            }


            if (lstSampleLogIn.Count > 0)
            {
                // Ans is "OK" only when GenerateSample saved directly. It is reset to empty at the
                // end of this method.
                string strAns = (string)Session["Ans"];

                // "OK" is set by GenerateSample only when the batch window is skipped. Only in
                // that case is the generated batch ID recorded here.
                if (strAns == "OK")
                {

                    LWBatchNumberGenerator.LoginBatchGenerator.SaveLoginBatchID(theConnection, (string)Session["GeneratedLoginBatch"]);
                }

                // Convert.ToBoolean of a missing session value gives false, so labels are printed
                // only when GenerateSample set the flag.
                bool showLabel = Convert.ToBoolean(Session["showLabel"]);
                if (showLabel)
                {
                    // The impersonation credentials come from SYSMGR. Labels are written and
                    // printed only if the impersonation succeeds, and it is undone right after.
                    ImpersonationEntry();
                    if (NetworkIO.NetworkSecurity.ImpersonateUser(strDomainName, strDomainUserName, strDomainPassword, NetworkIO.LogonType.INTERACTIVE, NetworkIO.LogonProvider.DEFAULT))
                    {
                        try
                        {
                            // The data file path returned here goes to the printing step, which
                            // deletes the file afterwards.
                            strPath = WriteDataToBarTenderTextFile(lstSampleLogIn.ToArray());
                            PrintLabelBartender(strPath);
                        }
                        finally
                        {
                            // Because this runs in a finally block, the impersonation is undone
                            // even when writing the file or printing throws.
                            NetworkIO.NetworkSecurity.UndoImpersonation();
                        }
                    }
                }

                //Report Generation
                bool showRept = Convert.ToBoolean(Session["showRept"]);

                if (showRept)
                {
                    // The sample numbers and the report type are passed on in session before the
                    // popup opens.
                    string[] spNums = lstSampleLogIn.ToArray();
                    Session["SelSampNo"] = spNums;

                    
                    Session["ReportType"] = "SampleReceipt";

                    string path = "";
                    path = "../Reports/RptViewer.aspx?ReportName=" + this.ViewState["ReportTemplateFileName"].ToString();

                    // The script opens a popup of fixed size on the client. The appended time
                    // value makes each opened URL different.
                    String strScript = "OpenPopup('" + path + "&Test= RS' + (new Date()).getTime(), 700, 950, false, null, false, true);";

                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", strScript, true);

                    // Analyses, comments and entered codes are cleared once the receipt is queued,
                    // so the next batch starts with none.
                    Session["DTLocAnalysis"] = null;
                    Session["DTLocAnalComments"] = null;
                    Session["LstLocCOde"] = null;
                }


                else
                {
                    //Display Sample Login Details

                    string strSampNolst = string.Empty;

                    for (int i = 0; i < lstSampleLogIn.Count; i++)
                    {
                        // Each sample number is quoted, with its apostrophes doubled, and followed
                        // by a comma, for example 'A','B',.
                        strSampNolst = strSampNolst + "'" + (lstSampleLogIn[i] == null ? null : lstSampleLogIn[i].Replace("'", "''")) + "'" + ",";
                    }

                    // Drops the trailing comma. For example, 'A','B', becomes 'A','B'.
                    strSampNolst = strSampNolst.Substring(0, strSampNolst.LastIndexOf(","));

                    if (AuthenticateObject != null)
                    {
                        // The column aliases are localized captions in double quotes, so the
                        // summary table shows translated headers.
                        string strSQldata = "SELECT SAMPNO as \"" + I18N.GetLocalText(0, "Sample No") + "\", LOCCODE as \"" + I18N.GetLocalText(0, "Location Code") + "\", SUBDATE as \"" + I18N.GetLocalText(407, "Submit Date") + "\", COLDATE as \"" + I18N.GetLocalText(1255, "Collect Date") + "\" FROM SAMPLE WHERE SAMPNO IN (" + strSampNolst + ")";

                        theConnection = AuthenticateObject.CreateDatabase();
                        DataSet dsSampLoginDetails = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQldata, AuthenticateObject.DatabaseType));
                        // Shows the returned rows with the row count in the title, for example
                        // "Samples logged successfully: 3".
                        MessageBox.Show(dsSampLoginDetails.Tables[0], "Samples logged successfully: " + Convert.ToString(dsSampLoginDetails.Tables[0].Rows.Count));

                        Session["DTLocAnalysis"] = null;
                        Session["DTLocAnalComments"] = null;
                        Session["LstLocCOde"] = null;

                        DisplayTotalLocationCount();
                    }
                }
                // Cleared after both branches, so the location list restarts whichever result was
                // shown.
                Session["LstLocCOde"] = null;           
            }
            else
            {
                // Reached when no grid row had a location code, so nothing was added to
                // lstSampleLogIn.
                MessageBox.Show(UICommonFunctions.GetI18NString(12011, "Unable to login Sample"));
            }
            // Both batch numbers are cleared so the next save cannot reuse them.
            Session["ModifiedLoginBatch"] = null;
            Session["GeneratedLoginBatch"] = null;

            // Forces BindGrid to build 20 empty rows, so the next batch starts from a clean grid.
            isTemplateChange = true;
            BindGrid();
            Session["Ans"] = "";
            HiddenField1.Value = "";
            DisplayTotalLocationCount();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Print Label using bArtender web Control
    /// </summary>
    /// <returns></returns>
    private bool PrintLabelBartender(string strBarFilefullname)
    {
        // Prints the label data file with the layout named in ViewState on the printer chosen by
        // GetPrinterName, then deletes the file. Returns true only when the print call returns 0.
        bool blnRetVal = false;

        try
        {

            // SaveSampleInfo stores LabelName in ViewState before it calls this method.
            string labelName = Convert.ToString(ViewState["LabelName"], CultureInfo.InvariantCulture);

          
            // An empty name comes back when no installed printer matches. It is passed on
            // unchanged.
            string printerName = GetPrinterName();

            LWBartenderWrapper bartender = new LWBartenderWrapper();
      bartender.DataPath = AuthenticateObject.DataPath;
            // The print dialog is turned off, because printing runs on the server inside the
            // postback.
            bartender.IsShowBartenderPrintDialog = false;
            bartender.LablePrinterNameInSYSMGR = printerName;
           
            int rtnval = bartender.PrintBartenderLabels(printerName,strBarFilefullname, labelName);

            // The data file is deleted after printing whatever the print result.
            if (File.Exists(strBarFilefullname))
            {
                File.Delete(strBarFilefullname);
            }
            string returnString = string.Empty;

            // A return value of 0 means the print succeeded. The negative codes are logged with a
            // message. Any other value returns false without a log entry.
            switch (rtnval)
            {
                case 0:
                    blnRetVal = true;
                    break;
                case (-1):
                    returnString = "The BarTender application is not installed";
                    break;
                case (-2):
                    returnString = "Could not create Bartender object";
                    break;
                case (-3):
                    returnString = "Label file not found";
                    break;

            }

            if (!string.IsNullOrEmpty(returnString))
            {
                // Only the three known failure codes produce a log entry, and they are logged
                // under the compliance log type.
                LWErrorHandler.LogErrorToDB((returnString), LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.COMPLIANCE.ToString(), "LWWebTop", "LWWebTop", string.Empty, "MultiSampleLogin", "PrintLabelBartender");

            }
        }
        
        catch
        {
            throw;
        }
    
        return blnRetVal;
    }

    /// <summary>
    /// Backslash is escaped first so the backslashes added for quotes are not doubled. For example,
    /// a'b becomes a\'b.
    /// </summary>
    public string EscapeSpecialCharacters(string input)
{
   input = input.Replace(@"\", @"\\");
   input = input.Replace("'", @"\'");
   // Double quotes are escaped as well, so a"b becomes a\"b.
   input = input.Replace("\"", @"\""");
 
   return input;
}

    /// <summary>
    /// Get Printer Name
    /// </summary>
    /// <returns></returns>

    private string GetPrinterName()
    {
        string strRetVal;
        try
        {
            // Reads the LABELPRINTERSEARCH option from SYSMGR and returns the installed printer
            // whose name starts with that text, ignoring case.
            strRetVal = string.Empty;
            theConnection = AuthenticateObject.CreateDatabase();
            if (theConnection != null)
            {
                strSQL = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT = 'LABELPRINTERSEARCH'";

                object strValue = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));

                // If several installed printers start with the configured text, the last one
                // listed is used. No match returns an empty string.
                if (strValue != null && strValue != Convert.DBNull)
                {
                    // InstalledPrinters lists the printers known to the machine that runs this
                    // code, which is the web server.
                    foreach (String printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                    {
                        // For example, an option value of "lbl" matches both "LBL-Front" and
                        // "lbl-back", and whichever comes later in the list wins.
                        if (printer.StartsWith(Convert.ToString(strValue), StringComparison.OrdinalIgnoreCase))
                            {
                                strRetVal = printer;
                            }
                    }

                }
            }
        }
        catch (Exception ex)
        {
            if (ex.Data.Contains("LASTSQL") == false)
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
            else if (ex.Data["LASTSQL"] == null)
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType);


            // The exception is passed on with the SQL attached under LASTSQL.
            throw ex;
        }
        return strRetVal;
    }

    /// <summary>
    /// Creates a Data file to load the information into Bartender BTW file to print labels
    /// </summary>
    /// <param name="strSamples">List of the samples logged in </param>
    /// <returns>Output data file path</returns>
    private string WriteDataToBarTenderTextFile(string [] strSamples)
    {
        // One data file per session, in the user's folder. A second print in the same session
        // replaces it.
        string strBarFilefullname = AuthenticateObject.UserPath + "\\" + "SAMPLE" + "_" + System.Web.HttpContext.Current.Session.SessionID + ".DAT";


        // The number of labels for the current sample, set by the label format branches below.
        int labelCount = 0;
        // The analysis rows that drive the label loop. This is one distinct row per department or
        // per analysis code, or every row of the sample for the single-label format.
        DataRow[] drANALYSIS = null;
        // True only for the department format. It makes the ANALYSES column and the other analysis
        // columns collect every analysis in the label's department.
        bool blnDeptLabels = false;
        char[] charsToTrim = { ' ' };

        try
        {
            theConnection = AuthenticateObject.CreateDatabase();
            string strSamp = string.Empty;
            //strSamps contains the sample numbers which are passed to Bartender

            foreach (string strSam in strSamples)
            {
                // Builds the quoted IN list. Callers pass at least one number, because
                // SaveSampleInfo calls this only when lstSampleLogIn has entries. An empty array
                // would make the Substring below throw.
                strSamp = strSamp + "," + "'" + (strSam == null ? null : strSam.Replace("'", "''")) + "'";

            }
            // Drops the leading comma. For example, ,'A','B' becomes 'A','B'.
            strSamp = strSamp.Substring(1, strSamp.Length - 1);

            //If the file exists already, delete it

            if (File.Exists(strBarFilefullname))
            {
                // Deleting first matters because both the header and the data are appended. A
                // leftover file would put old lines before the new header.
                File.Delete(strBarFilefullname);
            }

            // The header is written without a line break. It is then read back as the first line
            // to fix the label columns, and WriteLine below ends that line before the data rows
            // start.
            this.CreateHeaderInFile(strBarFilefullname);

            DataSet dsSampleData = new DataSet();
            // Sample, analysis and user-field rows for all logged samples are loaded once, then
            // filtered per sample in memory.
            strSQL = "SELECT * FROM SAMPLE WHERE SAMPNO IN (" + strSamp + ")";
            
                        DataSet dsSample = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
          dsSample.Tables[0].TableName = "SAMPLE";
          // Copy is needed because a DataTable that already belongs to one DataSet cannot be added
          // to another.
          dsSampleData.Tables.Add(dsSample.Tables[0].Copy());

          
          strSQL = "SELECT * FROM ANALYSIS WHERE SAMPNO IN (" + strSamp + ")";
          dsSample = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
          dsSample.Tables[0].TableName = "ANALYSIS";
          dsSampleData.Tables.Add(dsSample.Tables[0].Copy());

          strSQL = "SELECT * FROM SUSERFLDS WHERE SAMPNO IN (" + strSamp + ")";
          dsSample = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
          dsSample.Tables[0].TableName = "SUSERFLDS";
          dsSampleData.Tables.Add(dsSample.Tables[0].Copy());

            DataSet dsLabelData = new DataSet();
            dsLabelData.Tables.Add("dtLabelInfo");

            const string delimeter = ",";
            // The header names are split on commas and stripped of quotes to become the label
            // table's columns, in file order. A duplicated name is added only once.
            using (StreamReader reader = new StreamReader(strBarFilefullname))
            {
                string[] columns;
                columns = reader.ReadLine().Split(delimeter.ToCharArray());
                foreach (string column in columns)
                {
                    if (!dsLabelData.Tables["dtLabelInfo"].Columns.Contains(column.Replace(@"""", string.Empty)))
                    {
                        dsLabelData.Tables["dtLabelInfo"].Columns.Add(column.Replace(@"""", string.Empty), typeof(string));
                    }
                }
            }

            // The data rows are appended after the header, in the same file.
            using (StreamWriter fileWriter = File.AppendText(strBarFilefullname))
            {
                fileWriter.WriteLine();
                StringBuilder concatText = new StringBuilder();
                
                foreach (DataRow drSampleInfo in dsSampleData.Tables["SAMPLE"].Rows)
                {
                        // The format decides the number of labels per sample. "1 per Sample" gives
                        // one. "1 per Department" gives one per distinct ADEPT. "1 per ACODE"
                        // gives one per distinct ACODE. Any other format leaves labelCount at its
                        // value from the previous sample, which starts at 0.
                        if (Convert.ToString(ViewState["LabelFormat"]) == "1 per Sample")
                        { 
                            // All of the sample's analysis rows are kept, but only one label is
                            // written. Because blnDeptLabels is false, the first analysis code
                            // fills the ANALYSES column.
                            drANALYSIS = dsSampleData.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(drSampleInfo["SAMPNO"]) + "'");
                            labelCount = 1;
                            blnDeptLabels = false;
                    }
                        else if (Convert.ToString(ViewState["LabelFormat"]) == "1 per Department")
                        { 
                            // ToTable(true, ...) keeps distinct SAMPNO/ADEPT pairs. For example,
                            // three analyses in two departments give two labels.
                            drANALYSIS = dsSampleData.Tables["ANALYSIS"].DefaultView.ToTable(true, new string[] { "SAMPNO", "ADEPT" }).Select("SAMPNO ='" + Convert.ToString(drSampleInfo["SAMPNO"]) + "'");
                            labelCount = drANALYSIS.Length; 
                        blnDeptLabels = true;
                    }
                        else if (Convert.ToString(ViewState["LabelFormat"]) == "1 per ACODE")
                        { 
                            drANALYSIS = dsSampleData.Tables["ANALYSIS"].DefaultView.ToTable(true, new string[] { "SAMPNO", "ACODE" }).Select("SAMPNO ='" + Convert.ToString(drSampleInfo["SAMPNO"]) + "'");
                            
                            // One label is made per distinct analysis code. For example, the
                            // ACODEs A1, A1 and B2 give two labels.
                            labelCount = drANALYSIS.Length;
                            blnDeptLabels = false;
                        }

                    concatText.Length = 0;

                    for (int j = 0; j < labelCount; j++)
                    {
                        // One value slot per label column, filled in column order through
                        // colindex.
                        string[] strLabelInfo = new string[dsLabelData.Tables["dtLabelInfo"].Columns.Count];
                            int colindex = 0;
                            // Values are matched by column name, checking SAMPLE first, then
                            // ANALYSES, then ANALYSIS, then SUSERFLDS. A name found in SAMPLE is
                            // never taken from the later tables.
                            foreach (DataColumn labelCol in dsLabelData.Tables["dtLabelInfo"].Columns)
                            {
                                if (dsSampleData.Tables["SAMPLE"].Columns.Contains(labelCol.ColumnName))
                                {
                                    strLabelInfo[colindex] = Convert.ToString(drSampleInfo[labelCol.ColumnName]);
                                    concatText.Append(@"""" + strLabelInfo[colindex] + @""",");
                                    colindex++;
                                }
                                else if (labelCol.ColumnName.ToUpperInvariant() == "ANALYSES")
                                {
                                    //ANALYSIS DESCRIPTION
                                    string strLabelValue = string.Empty;
                                    // A department label lists every analysis code of that
                                    // department, separated by spaces. For example, "A1 A2".
                                    if (blnDeptLabels)
                                    {
                                        //Get all analyses for same Dept
                                        DataRow[] drSampleANALYSIS = dsSampleData.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(drSampleInfo["SAMPNO"]) + "' AND ADEPT ='" + Convert.ToString(drANALYSIS[j]["ADEPT"]) + "'");
                                        foreach (DataRow drAnalysis in drSampleANALYSIS)
                                        {
                                            strLabelValue = strLabelValue + Convert.ToString(drAnalysis["ACODE"]) + " ";
                                        }
                                    }
                                    else if (drANALYSIS.Length > j)
                                    {
                                        // Outside department mode, each label shows the single
                                        // analysis code at position j.
                                        strLabelValue = strLabelValue + Convert.ToString(drANALYSIS[j]["ACODE"]) + " ";
                                    }

                                    strLabelInfo[colindex] = strLabelValue.TrimEnd(charsToTrim); 
                                    concatText.Append(@"""" + strLabelInfo[colindex] + @""",");
                                    colindex++;
                                }
                                else if (labelCol.ColumnName.ToUpperInvariant() != "ANALYSES" && dsSampleData.Tables["ANALYSIS"].Columns.Contains(labelCol.ColumnName))
                                {
                                    // Other analysis columns take their value from the first
                                    // analysis of the label's department, or from the analysis
                                    // with the label's code. A column with no match is written as
                                    // an empty quoted value.
                                    if (blnDeptLabels)
                                    {
                                        //Get all analyses for same Dept
                                        DataRow[] drSampleANALYSIS = dsSampleData.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(drSampleInfo["SAMPNO"]) + "' AND ADEPT ='" + Convert.ToString(drANALYSIS[j]["ADEPT"]) + "'");
                                        if (drSampleANALYSIS.Length > 0)
                                        {
                                            strLabelInfo[colindex] = Convert.ToString(drSampleANALYSIS[0][labelCol.ColumnName]);
                                        }
                                    }
                                    else if (drANALYSIS.Length > j)
                                    {
                                        DataRow[] drSampleANALYSIS = dsSampleData.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(drSampleInfo["SAMPNO"]) + "' AND ACODE ='" + Convert.ToString(drANALYSIS[j]["ACODE"]) + "'");
                                        if (drSampleANALYSIS.Length > 0)
                                        {
                                            strLabelInfo[colindex] = Convert.ToString(drSampleANALYSIS[0][labelCol.ColumnName]);
                                        }
                                    }


                                    concatText.Append(@"""" + strLabelInfo[colindex] + @""",");
                                    colindex++;
                                }
                                else if (dsSampleData.Tables["SUSERFLDS"].Columns.Contains(labelCol.ColumnName))
                                {
                                    DataRow[] drSampleSUSERFLDS = dsSampleData.Tables["SUSERFLDS"].Select("SAMPNO ='" + Convert.ToString(drSampleInfo["SAMPNO"]) + "'");
                                    // If several user-field rows exist for the sample, the last
                                    // one read wins.
                                    foreach (DataRow drFLDS in drSampleSUSERFLDS)
                                    {
                                        strLabelInfo[colindex] = Convert.ToString(drFLDS[labelCol.ColumnName]);
                                    }

                                    concatText.Append(@"""" + strLabelInfo[colindex] + @""",");
                                    colindex++;
                                }
                                else
                                {
                                    // NLABELS is always written as 1. The number of labels comes
                                    // from the number of data lines instead.
                                    if (labelCol.ColumnName == "NLABELS")
                                    {
                                        concatText.Append(@"""" + "1" + @""",");
                                    }
                                    else
                                    {
                                        concatText.Append(@"""" + string.Empty + @""",");
                                    }
                                    colindex++;
                                }

                            }

                            // Removes the trailing comma after the last quoted value.
                            concatText.Remove(concatText.ToString().LastIndexOf(",", StringComparison.OrdinalIgnoreCase), 1);
                            fileWriter.WriteLine(concatText);
                        
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // A half-written data file is removed before the error is passed on with the last SQL
            // attached.
            if (File.Exists(strBarFilefullname))
            {
                File.Delete(strBarFilefullname);
            }

            if (ex.Data.Contains("LASTSQL") == false)
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
            else if (ex.Data["LASTSQL"] == null)
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType);

            throw ex;
        }
        // The path is returned so that PrintLabelBartender can print the file and then delete it.
        return strBarFilefullname;
    }

    private void CreateHeaderInFile(string strFilePath)
    {
        try
        {
                // The order of this list is the column order of the data file. Label columns are
                // derived from it.
                String[] entries = new String[] { "SAMPNO", "NLABELS", "SSTATUS", "OWNER", "LOCCODE", "LOCDESCR", "LOGBATCH", "LOGUSER", 
                                                "SUBDATE", "SAMPCOL", "COLDATE", "DUEDATE", "DOVAL", "VALUSER", "VALDATE", "REPNAME", "REPCOPIES", "DCOPY", 
                                                "REPDATE", "REPADD1", "REPADD2", "REPADD3", "REPADD4", "REPADD5", "DOINV", "INVNAME", "BILLRATE", "PRICELIST", "INVDATE", "INVNO", 
                                                "INVADD1", "INVADD2", "INVADD3", "INVADD4", "INVADD5", "PONUMBER", "PROJECT", "DOSPEC", "COMTMASK", "EXPDATE", "BOTTLETYPE", "ANAMES", 
                                                "MYSAMPNO", "PAMCODE", "MAILLIST_REF", "DV_STATUS", "PSID", "PSREQTIME", "PSCOLOKTIME", "PSOWNER", "PSCOMMENT", "BOTTLEDESC", "PRELOGBATCH", 
                                                "ADUEDATE", "ADEPT","ANALYSES" };

                // AppendText creates the file when it is missing. WriteDataToBarTenderTextFile
                // deletes any old file first, so the header becomes the first line.
                using (StreamWriter fileWriter = File.AppendText(strFilePath))
                {
            StringBuilder concatText = new StringBuilder();
            foreach ( string item in entries)
                {
                // Each name is wrapped in double quotes, giving "SAMPNO","NLABELS" and so on once
                // the last comma is removed.
                concatText.Append(@"""" + item + @""",");
                }
  			 
			// Removes the comma after the last header name.
			concatText.Remove(concatText.ToString().LastIndexOf(",", StringComparison.OrdinalIgnoreCase),1);
                fileWriter.Write(concatText);
                }

        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Records a pasted or edited location code in Session["LstLocCOde"] and refreshes the count
    /// label. With blnAddNewRow true the code is appended. Otherwise it replaces the entry at
    /// RowIndex - 1.
    /// </summary>
    private void AddNewLocationRowToGrid(string strLocationCode, bool blnAddNewRow,int RowIndex)
    {
        try
        {
            if (blnAddNewRow)
            {
                // The append path is skipped when the grid has more than 20 rows.
                if (MultiSampleGrid.Rows.Count <= intFixedLocationCount)
                {
                    if (Session["LstLocCOde"] != null)
                    {
                        LstLocCOde = Session["LstLocCOde"] as List<string>;
                    }
                    else
                    {
                        LstLocCOde = new List<string>();
                    }

                    // The list is capped at 20 codes. Extra pastes are dropped from it silently.
                    if (LstLocCOde.Count < intFixedLocationCount)
                    {
                        LstLocCOde.Add(strLocationCode);
                        Session["LstLocCOde"] = LstLocCOde;

                    }

                }

            }
            else
            {
                if (Session["LstLocCOde"] != null)
                {
                    LstLocCOde = Session["LstLocCOde"] as List<string>;
                    // In this branch RowIndex is 1-based.
                    LstLocCOde[RowIndex-1] = strLocationCode;
                }
                else
                {
                    // Without a session list, the code starts a new list whatever RowIndex is.
                    LstLocCOde = new List<string>();
                    LstLocCOde.Add(strLocationCode);
                }

                Session["LstLocCOde"] = LstLocCOde;
            }
            
            DisplayTotalLocationCount();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    /// <summary>
    /// Counts the grid rows whose LocCode cell holds text and writes the number into
    /// lblLocSelected.
    /// </summary>
    private void DisplayTotalLocationCount()
    {
        try
        {
       Localize theLoc = new LWPlatform.Localize();

       int i = Convert.ToInt32(Session["SelLanguageId"]);



            // Counts grid rows with a location code. The result can differ from the session list
            // count.
            int intCellCountWithLocCode = 0;
            foreach (GridRecord record in MultiSampleGrid.Rows)
            {
                if (!string.IsNullOrEmpty(Convert.ToString(record.Items.FindItemByKey("LocCode").Value)))
                    intCellCountWithLocCode++;
            }
            // The count is appended to the default text passed to GetLocalText, for example "Total
            // number of location code selected : 3".
            lblLocSelected.Text = theLoc.GetLocalText(i, 12347, "Total number of location code selected : " + Convert.ToString(intCellCountWithLocCode)); 
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    /// <summary>
    /// For each grid row, colours and annotates the Analysis cell when the row has pasted analyses,
    /// and the Comment cell when it has a comment. Otherwise both are reset. Rows are matched by
    /// 1-based index and location code.
    /// </summary>
    private void SetToolTipToAnalysisAndCommentCells()
    {
        try
        {
            DataTable dtDTLocAnalysis = null;
            DataTable dtDTLocAnalComments = null;
            string strDTLocAnalysis = string.Empty;

            if (Session["DTLocAnalysis"] != null)
            {
                dtDTLocAnalysis = Session["DTLocAnalysis"] as DataTable;
            }
            if (Session["DTLocAnalComments"] != null)
            {
                dtDTLocAnalComments = Session["DTLocAnalComments"] as DataTable;
            }

            foreach (GridRecord record in MultiSampleGrid.Rows)
            {
                if (dtDTLocAnalysis != null)
                {
                    // The ShowColor = 'true' filter keeps only rows added by a paste, so default
                    // analyses from FillAnalysis do not colour the cell.
                    DataRow[] drAnalysis = dtDTLocAnalysis.Select(" SNo = '" + Convert.ToString(record.Index+1) + "' AND LocCode = '" + Convert.ToString(record.Items.FindItemByKey("LocCode").Value) + "' AND ShowColor = 'true'");
                    if (drAnalysis.Length > 0)
                    {
                        strDTLocAnalysis = string.Empty;
                        foreach (DataRow dr in drAnalysis)
                        {
                            strDTLocAnalysis = strDTLocAnalysis + ", " + Convert.ToString(dr["ACode"]);
                        }
                        // Removes the leading ", " from the joined codes. For example, ", A, B"
                        // becomes "A, B" after the trim.
                        strDTLocAnalysis = strDTLocAnalysis.Substring(strDTLocAnalysis.IndexOf(",") + 1, strDTLocAnalysis.Length - (strDTLocAnalysis.IndexOf(", ") + 1));

                        record.Items.FindItemByKey("Analysis").Tooltip = strDTLocAnalysis.Trim();
                        // The CSS class marks annotated cells. The else branches clear it so that
                        // an old mark does not stay after rows change.
                        record.Items.FindItemByKey("Analysis").CssClass = "Grid_CellBackColor_Purple";
                    }
                    else
                    {
                        record.Items.FindItemByKey("Analysis").Tooltip = string.Empty;
                        record.Items.FindItemByKey("Analysis").CssClass =  string.Empty;
                    }
                }
                else
                {
                    record.Items.FindItemByKey("Analysis").Tooltip = string.Empty;
                    record.Items.FindItemByKey("Analysis").CssClass = string.Empty;
                }


                if (dtDTLocAnalComments != null)
                {
                    DataRow[] drComments = dtDTLocAnalComments.Select(" SNo = '" + Convert.ToString(record.Index+1) + "' AND LocCode = '" + Convert.ToString(record.Items.FindItemByKey("LocCode").Value) + "'");
                    if (drComments.Length > 0)
                    {
                        // The tooltip shows only the first comment row for the grid row.
                        record.Items.FindItemByKey("Comment").Tooltip = Convert.ToString(drComments[0]["Comments"]).Trim();
            record.Items.FindItemByKey("Comment").CssClass = "Grid_CellBackColor_Purple";
                    }
                    else
                    {
                        record.Items.FindItemByKey("Comment").Tooltip = string.Empty;
                        record.Items.FindItemByKey("Comment").CssClass = string.Empty;
                    }
                }
                else
                {
                    record.Items.FindItemByKey("Comment").Tooltip = string.Empty;
                    record.Items.FindItemByKey("Comment").CssClass = string.Empty;
                }

            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Fills the three domain credential fields from SYSMGR rows. An absent option leaves its field
    /// empty, and a repeated option keeps the last value read.
    /// </summary>
    private void ImpersonationEntry()
    {
        try
        {
            IDataReader rdr = null;
            
            theConnection = AuthenticateObject.CreateDatabase();
            if (theConnection != null)
            {
                strSQL = "SELECT SYSMGROPT, SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT IN ('BARTENDER_DOMAIN', 'BARTENDER_USERNAME','BARTENDER_PASSWORD')";

                rdr = theConnection.ExecuteReader(CommandType.Text, CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));

                // The using block disposes the reader after the loop.
                using (rdr)
                while (rdr.Read())
                {

                    if (Convert.ToString(rdr["SYSMGROPT"]) == "BARTENDER_DOMAIN")
                    {
                        strDomainName = Convert.ToString(rdr["SYSMGRVAL"]);
                    }
                    else if (Convert.ToString(rdr["SYSMGROPT"]) == "BARTENDER_USERNAME")
                    {
                        strDomainUserName = Convert.ToString(rdr["SYSMGRVAL"]);
                    }
                    else if (Convert.ToString(rdr["SYSMGROPT"]) == "BARTENDER_PASSWORD")
                    {
                        strDomainPassword = Convert.ToString(rdr["SYSMGRVAL"]);
                    }
                }

            }
        }
        catch (Exception ex)
        {
            if (ex.Data.Contains("LASTSQL") == false)
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
            else if (ex.Data["LASTSQL"] == null)
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType);


            throw ex;
        }

    }

    /// <summary>
    /// Reads a fresh batch ID, records the receipt and label choices in session, then either shows
    /// the batch window or saves straight away.
    /// </summary>
    private void GenerateSample()
    {
        // A local handle, separate from the page field. It stays null when no authentication
        // object exists.
        Database theConneciton = null;

        try
        {
            if (AuthenticateObject != null)
            {
                theConneciton = AuthenticateObject.CreateDatabase();
            }

            // A batch ID is fetched each time this method runs and kept in
            // Session["GeneratedLoginBatch"]. SaveSampleInfo uses it unless a modified one is
            // present.
            string LoginBatchID = LWBatchNumberGenerator.LoginBatchGenerator.GetLoginBatchID(theConneciton);
            Session["GeneratedLoginBatch"] = LoginBatchID;

            //Check Login Batch Modification
            bool showBatchNumberWindow = LWBatchNumberGenerator.LoginBatchGenerator.CheckBatchNumModifySetting(theConneciton);

            // A hidden checkbox always counts as unchecked. Its visibility comes from the first
            // template entry in LoadControls.
            if (ReceiptCheckBox.Visible == true)
            {
                if (ReceiptCheckBox.Checked == true)
                {
                    Session["showRept"] = true;
                }
                else
                {
                    Session["showRept"] = false;
                }
            }
            else
            {
                Session["showRept"] = false;
            }



            if (LabelCheckBox.Visible == true)
            {
                if (LabelCheckBox.Checked == true)
                {
                    Session["showLabel"] = true;
                }
                else
                {
                    Session["showLabel"] = false;
                }
            }
            else
            {
                Session["showLabel"] = false;
            }

            // When batch modification is enabled, saving waits for the batch window.
            // BatchNumberModification_ButtonClicked saves only once both batch numbers are in
            // session.
            if (showBatchNumberWindow)
            {
                //Display up batch number modification window 
                
                BatchNumWindow.BatchNumber = LoginBatchID;
                // The window is given the generated ID and this connection. The save continues
                // only when the window raises ButtonClicked.
                BatchNumWindow.DatabaseCon = theConneciton;
                BatchNumWindow.Display();
            }
            else
            {
                Session["Ans"] = "OK";
                SaveSampleInfo();
            }

            
          
                
        }
        catch
        {
            throw;
        }
    }

    #region "Page Events"

    /// <summary>
    /// Sets navigation markers in session, checks the user's privilege for this page URL and wires
    /// the component events. It then either prepares the first view or rebuilds the grid for a
    /// postback, and finishes by refreshing tooltips and queuing a client sizing script.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {

            Session["PageName"] = "Multi Sample";
     
            Session["MainMenu"] = "Login";

            ConfigurationSettings objSettings = ConfigurationSettings.getInstance();
            string strPageURl = "/SampleLogin/MultiSampleLogin.aspx";
            // The URL is upper-cased before the privilege check.
            strPageURl = strPageURl.ToUpperInvariant();

            if (objSettings.CheckPrivileges(strPageURl) == false)
            {
                // Users without the privilege are sent to the home page.
                Response.Redirect("~/LWPages/Home.aspx");
            }


            // Event handlers are not kept between requests, so they are attached on every load.
            BatchNumWindow.ButtonClicked += new EventHandler(BatchNumberModification_ButtonClicked);
            MsgConfirmationBox.ButtonClicked += new EventHandler(MsgConfirmationBox_ButtonClicked);

            showHelp();
      this.MultiSampleGrid.Init += new EventHandler(MultiSampleGrid_Init);

            if (!IsPostBack)
            {
                // The button images are chosen by the session language code. A missing code
                // converts to an empty path segment.
                LogInButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Login_Reg.gif";
                this.LogInButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Login_Hov.gif';");
                this.LogInButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Login_Reg.gif';");
                // Makes BindGrid build fresh rows if a remembered template is loaded below.
                isTemplateChange = true;
                LoadI18NStrings();
                theColumns.Clear();
               
                // This snapshot is taken before any template columns are added, so it holds only
                // the markup columns.
                foreach (GridField col in MultiSampleGrid.Columns)
                {
                    theColumns.Add(col);
                }

                Session["Columns"] = theColumns;
        
                Template template = new Template();
                // The template names fill the drop-down, with KEY3 as both the text and the value.
                DataTable dtTemplates = template.GetTemplateNames(AuthenticateObject.DatabaseName);
                try
                {
                    if (dtTemplates != null)
                    {
                        TemplateDropDown.DataSource = dtTemplates;
                        TemplateDropDown.DataValueField = "KEY3";
                        TemplateDropDown.DataTextField = "KEY3";
                        TemplateDropDown.DataBind();
                    }
                    // The placeholder item "--Select--" is compared by text elsewhere to mean no
                    // template.
                    TemplateDropDown.Items.Insert(0, "--Select--");

                    Template objLastAccessedtemplate = new Template();
                    TemplateDropDown.ClearSelection();

                    // The remembered template name is selected and loaded only if the list
                    // contains it, compared after trimming.
                    string strtemplate = objLastAccessedtemplate.SetLastAccessSampleTemplate();

                    if (!string.IsNullOrEmpty(strtemplate) && TemplateDropDown.Items.FindByText(strtemplate.Trim()) != null)
                    {
                        TemplateDropDown.Items.FindByText(strtemplate.Trim()).Selected = true;
                        FillFieldGrid();
                    }
                }
                finally
                {
                    if (dtTemplates != null) dtTemplates.Dispose();
                }
                // A fresh page visit drops analyses, comments and location codes left from earlier
                // in the session.
                Session["DTLocAnalysis"] = null;
                Session["DTLocAnalComments"] = null;
                Session["LstLocCOde"] = null; 
                HiddenField1.Value = "";
            }
            else
            {
                // Postbacks rebuild the grid here, before the request's control events run. Those
                // handlers therefore see the session table as the grid's data source.
                BindGrid();
            }

            // Reloads the template list for the handlers that run after Page_Load.
            lstTemplate = (List<Template>)this.ViewState["lstTemplate"];
            // Tooltips are reapplied on each request because they depend on the rebound rows.
            SetToolTipToAnalysisAndCommentCells();

            ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "SetSizeMultiSampleLogin();", true);
        }
        catch (Exception ex)
        {
            // Errors are logged rather than shown, and the request goes on.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(),
                                                   LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());        
        }

    }

    private void MultiSampleGrid_Init(object sender, EventArgs e)
    {

    }
/// <summary>
/// TemplateDropDown_SelectedIndexChanged
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>

    protected void TemplateDropDown_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Clearing the cached template and location list makes LoadControls parse the new
            // template and start an empty list.
            this.ViewState["lstTemplate"] = null;
            Session["LstLocCOde"] = null;

            // The placeholder is checked by its text. A real template is saved as the last used
            // one and then loaded.
            if (TemplateDropDown.SelectedItem.ToString() != "--Select--")
            {
                // With this flag set, BindGrid, reached through FillFieldGrid and LoadControls,
                // replaces the session table with 20 fresh rows for the new template's columns.
                isTemplateChange = true;
                Template objTemplate = new Template();             
                objTemplate.SaveLastAccessSampleTemplate(TemplateDropDown.SelectedItem.ToString());

                FillFieldGrid();
                
                ClearControls();
            }
            else
            {
                // Choosing the placeholder empties the grid's rows and columns.
                MultiSampleGrid.Rows.Clear();
                MultiSampleGrid.Columns.Clear();
            }
            DisplayTotalLocationCount();
            // The flag applies only while handling the template change.
            isTemplateChange = false;
        }
        catch (Exception ex)
        {
             LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(),
                                                   LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());        
        }
    }
/// <summary>
/// LoginButton_Click
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
    
    protected void LogInButton_Click(object sender, EventArgs e)
    {
        // Checks that a template is chosen and validates each filled row. It then either asks for
        // confirmation about rows without analyses or starts GenerateSample. Rows without a
        // location code are ignored.
        try
        {
            bool blnLocCodeChk = false;

            if (TemplateDropDown.SelectedItem.ToString() == "--Select--")
            {
                MessageBox.Show(UICommonFunctions.GetI18NString(12009, "Please select a template")); 
                return;
            }

            string allrows = string.Empty;

            foreach (GridRecord record in MultiSampleGrid.Rows)
            {
                if (!string.IsNullOrEmpty(Convert.ToString(record.Items.FindItemByKey("LocCode").Value)))
                {
                //Validate for mandatory fields
                for (int i = 0; i < MultiSampleGrid.Columns.Count; i++)
                {
                        // A column is mandatory when its header contains "*", which BindGrid
                        // appends. A mandatory field left empty on any filled row stops the login
                        // and shows a message.
                        if (MultiSampleGrid.Columns[i].Header.Text.Contains('*'))
                        {

                 
                            // The cell is found by the column's key, and the header text is used
                            // only to spot the marker. Contains('*') above is the LINQ test over
                            // the header's characters.
                            string strFieldValue = Convert.ToString(record.Items.FindItemByKey(MultiSampleGrid.Columns[i].Key).Value);
                    if (string.IsNullOrEmpty(strFieldValue))
                    {

                                // The field name comes from the header with the asterisk removed,
                                // so "Project  *" becomes "Project" in the message.
                                MessageBox.Show(UICommonFunctions.GetI18NString(12380,"Please enter value for <b>' " + Convert.ToString(MultiSampleGrid.Columns[i].Header.Text)).Replace("*", "").Trim() + " '</b>");
                                    return;
                    }
                }
                    }

                // Rows with a location but no analysis rows are collected as 1-based row numbers.
                // Every filled row counts as well when no analysis table exists yet.
                if (Session["DTLocAnalysis"] != null)
                {
                    DataTable dtDTLocAnalysis = Session["DTLocAnalysis"] as DataTable;
                    // Rows are matched to analyses by 1-based index and location code. For the
                    // third row the key is SNo '3'.
                    DataRow[] drAnalyses = dtDTLocAnalysis.Select(" SNo = '" + Convert.ToString(record.Index+1) + "' AND LocCode = '" + Convert.ToString(record.Items.FindItemByKey("LocCode").Value) + "'");
                    if (drAnalyses.Length == 0)
                    {
                        allrows = allrows + ", " + Convert.ToString(record.Index + 1);
                    }
                }
                else
                {
                    allrows = allrows + ", " + Convert.ToString(record.Index + 1);
                }

                    blnLocCodeChk = true;
            }
            }


              if (!string.IsNullOrEmpty(allrows))
              {
                  // Drops the leading comma. For example, ", 2, 5" becomes "2, 5".
                  allrows = allrows.Remove(0, 1).Trim();
                  // Confirming this box reaches GenerateSample through
                  // MsgConfirmationBox_ButtonClicked.
                  MsgConfirmationBox.Show("The following samples have no tests assigned: Rows: " + allrows);
              }
              else
              {
                  // When no row is filled at all, the user is asked for a location code instead.
                  if (blnLocCodeChk)
                  {
                      GenerateSample();
                  }
                  else
                  {
                      Localize theLoc = new LWPlatform.Localize();
                      int i = Convert.ToInt32(Session["SelLanguageId"]);
                      MessageBox.Show(theLoc.GetLocalText(i, 12348, "Please enter Location code"));
                  }
              }
          }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(),
                                                   LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }

  


    /// <summary>
    /// button_Click
    /// Add row to grid on text box of location code enter
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void button_Click(object sender, EventArgs e)
    {
        try
        {
            // Adds the typed location code to the first empty grid row, records it in the session
            // list and refreshes the count. The limit check runs first.
            if (Session["LstLocCOde"] != null)
            {
                LstLocCOde = Session["LstLocCOde"] as List<string>;
            }
            else
            {
                LstLocCOde = new List<string>();
            }

            // The 20-row limit is enforced through the session list of entered codes, not through
            // the grid rows.
            if (LstLocCOde.Count == intFixedLocationCount)
            {
                MessageBox.Show(UICommonFunctions.GetI18NString(12381,"Maximum 20 location code can be selected.")); 
                LocCodeTextBox.Text = string.Empty;
                LocCodeTextBox.Focus();
                return;
            }

                   AddRowsToGrid(LocCodeTextBox.Text.Trim(), false);
                    
                    
                    // The code is added to the list only after AddRowsToGrid returns without
                    // throwing.
                    if (LstLocCOde.Count < intFixedLocationCount)
                    {
                        LstLocCOde.Add(LocCodeTextBox.Text.Trim());
                    }
                    Session["LstLocCOde"] = LstLocCOde;

             // The text box is cleared and focused for the next code.
             LocCodeTextBox.Text = string.Empty;
            LocCodeTextBox.Focus();
       
           
            DisplayTotalLocationCount();

        }
        catch (Exception ex)
        {
         LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }
/// <summary>
/// BatchNumberModification_ButtonClicked
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
    private void BatchNumberModification_ButtonClicked(object sender, EventArgs e)
    {
        
        try
        {
            // Saving goes ahead only when both the generated and the modified batch numbers are in
            // session. Otherwise the click does nothing.
            if (Session["GeneratedLoginBatch"] != null && Session["ModifiedLoginBatch"] != null)
            {
                SaveSampleInfo();
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(),
                                                  LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }

    /// <summary>
    /// Copies the values of row rowIndex into row RowIndexToPaste in the grid's data source, by
    /// column position.
    /// </summary>
    private void UpdateRowsInGrid(string strLocCode, int rowIndex, int RowIndexToPaste)
    {

        try
        {

            // Copies values by the grid's column positions into the same positions in the data
            // table. Both must keep the same column order.
            DataTable dataTable = (DataTable)MultiSampleGrid.DataSource;

            // For a paste from row 1 to row 4, each position i of row 4 takes row 1's value. The
            // exception is the position of the SNo grid column, which keeps row 4's own value
            // converted to an integer.
            for (int i = 0; i < MultiSampleGrid.Columns.Count; i++)
            {
                if (MultiSampleGrid.Columns[i].Key == "SNo")
                {
                    // When the SNo grid column lines up with keyField, keeping the target's own
                    // value stops two rows from sharing one primary key.
                    dataTable.Rows[RowIndexToPaste][i] = Convert.ToInt32(dataTable.Rows[RowIndexToPaste][i]);
                }
                else
                {
                    dataTable.Rows[RowIndexToPaste][i] = dataTable.Rows[rowIndex][i];
                }

            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Context Menu Events
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void WebDataMenu_MenuItemClicked(object sender, DataMenuItemEventArgs e)
    {
        // Handles delete, copy and paste from the grid's context menu, using the clicked column,
        // value and row that the browser put into hidden fields. Delete and paste keep the
        // analyses and comments tables lined up with the grid rows through their SNo keys, then
        // rebind the grid.
        try
        {
            string ColumnName = this.HiddenField2.Value;
            string strCellValue = this.HiddenField1.Value;

            // HiddenField3 holds the zero-based row of the clicked cell, or -1 when empty.
            int iRowIndex = (string.IsNullOrEmpty(this.HiddenField3.Value)) ? -1 : Convert.ToInt32(this.HiddenField3.Value);

            if (string.IsNullOrEmpty(ColumnName))
            {
                ScriptManager.RegisterStartupScript(this.Page, GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(527, "No item selected") + "');", true);
            }
            else
            {
                if (e.Item.Key == "mnu_Delete")
                {
                    // Editor column settings are cleared before the grid is rebound. BindGrid at
                    // the end of this branch adds them again.
                    MultiSampleGrid.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Clear();

                    LstLocCOde = Session["LstLocCOde"] as List<string>;

                    // Delete, copy and paste work on a single cell, so a multi-cell selection is
                    // refused.
                    if(MultiSampleGrid.Behaviors.Selection.SelectedCells.Count > 1)
                    {
                        Localize theLoc = new LWPlatform.Localize();
                        int i = Convert.ToInt32(Session["SelLanguageId"]);
                        MessageBox.Show(theLoc.GetLocalText(i, 12349, "Multiple cells are selected, Please select single cell"));
                        return;
                    }


                    // The deleted row's analyses and comments are removed. Rows with a greater SNo
                    // are then decremented to follow the shift of grid rows.
                    if (Session["DTLocAnalysis"] != null)
                    {
                        DataTable dtDTLocAnalysis = Session["DTLocAnalysis"] as DataTable;
                        // For iRowIndex 3, this removes the rows filed under SNo '4' with that
                        // row's location code.
                        DataRow[] drAnalyses = dtDTLocAnalysis.Select(" SNo = '" + Convert.ToString(iRowIndex+1) + "' AND LocCode = '" + Convert.ToString(MultiSampleGrid.Rows[iRowIndex].Items.FindItemByKey("LocCode").Value) + "'");
                        foreach (DataRow dr in drAnalyses)
                        {
                            dr.Delete();
                        }

                        // For updating all records after the selected record to change their Sno, by subtracting 1, which is the selected Sno
                        drAnalyses = dtDTLocAnalysis.Select(" CONVERT(SNo, 'System.Int32') > " + Convert.ToString(iRowIndex + 1));
                        foreach (DataRow dr in drAnalyses)
                        {
                            // For example, after SNo 4 is deleted, rows numbered 5 to 20 become 4
                            // to 19.
                            dr["SNo"] = Convert.ToString(Convert.ToInt32(dr["SNo"]) - 1);
                        }

                        

                        Session["DTLocAnalysis"] = dtDTLocAnalysis;
                    }

                    if (Session["DTLocAnalComments"] != null)
                    {
                        DataTable dtDTLocAnalComments = Session["DTLocAnalComments"] as DataTable;
                        // Comments are removed and renumbered the same way as the analyses.
                        DataRow[] drAnalComment = dtDTLocAnalComments.Select(" SNo = '" + Convert.ToString(iRowIndex+1) + "' AND LocCode = '" + Convert.ToString(MultiSampleGrid.Rows[iRowIndex].Items.FindItemByKey("LocCode").Value) + "'");
                        foreach (DataRow dr in drAnalComment)
                        {
                            dr.Delete();
                        }

                        // For updating all records after the selected record to change their Sno, by subtracting 1, which is the selected Sno
                        drAnalComment = dtDTLocAnalComments.Select(" CONVERT(SNo, 'System.Int32') > " + Convert.ToString(iRowIndex + 1));
                        foreach (DataRow dr in drAnalComment)
                        {
                            dr["SNo"] = Convert.ToString(Convert.ToInt32(dr["SNo"]) - 1);
                        }

                        Session["DTLocAnalComments"] = dtDTLocAnalComments;
                    }

                    if (!string.IsNullOrEmpty(Convert.ToString(MultiSampleGrid.Rows[iRowIndex].Items.FindItemByKey("LocCode").Value)) && Session["LstLocCOde"] != null)
                    {
                        LstLocCOde = Session["LstLocCOde"] as List<string>;
                        // The session list is ordered by entry, so the removed row's code is
                        // taken out by value.
                        LstLocCOde.Remove(Convert.ToString(MultiSampleGrid.Rows[iRowIndex].Items.FindItemByKey("LocCode").Value));
                    }

                    DataTable dataTable = MultiSampleGrid.DataSource as DataTable;

                    // RemoveAt takes the row out of the table, so later rows move up by one, which
                    // matches the SNo decrements above.
                    dataTable.Rows.RemoveAt(iRowIndex);

                    // The first pass lifts every key above the 0..20 range. That way the second
                    // pass never gives a row a key still held by another row while keyField is the
                    // primary key set in BindGrid.
                    ArrangeKeyFields(intFixedLocationCount+1);


                    //Arrange Keyfield values in Data Table
                    ArrangeKeyFields(0);
                    
                    // Tops the grid back up to its fixed size after the removal. With 19 rows
                    // left, this row gets keyField 19 (Rows.Count).
                    DataRow emptyRow = dataTable.NewRow();
                    emptyRow[0] = dataTable.Rows.Count;
                    dataTable.Rows.Add(emptyRow);


                    // Rebinding the edited table shows the removal. The location count is then
                    // recounted from the grid.
                    MultiSampleGrid.ClearDataSource();
                    MultiSampleGrid.DataSource = dataTable;
                    MultiSampleGrid.DataBind();
                    DisplayTotalLocationCount();
                    // Rebuilds the dynamic columns, because the delete branch cleared the editor
                    // column settings above.
                    BindGrid();
                }
                else if (e.Item.Key == "mnu_Copy")
                {

                    if (MultiSampleGrid.Behaviors.Selection.SelectedCells.Count > 1)
                    {
                        Localize theLoc = new LWPlatform.Localize();
                        int i = Convert.ToInt32(Session["SelLanguageId"]);
                        MessageBox.Show(theLoc.GetLocalText(i, 12349, "Multiple cells are selected, Please select single cell"));
                        return;
                    }


                    // For Analysis and Comment the source row index is copied. For other columns
                    // the cell value is copied.
                    if (ColumnName == "Analysis" || ColumnName == "Comment")
                    {
                        // For these two columns the copy holds a row reference, because their
                        // contents live in the session tables rather than in the cell.
                        this.ViewState["SelectedCell"] = iRowIndex;
                    }
                    else
                    {
                        this.ViewState["SelectedCell"] = strCellValue;
                    }
                    if (this.ViewState["SelectedCell"] != null)
                    {
                        // The second context menu item is enabled only while something has been
                        // copied.
                        this.MultiSampleContextMenu.Items[1].Enabled = true;
                    }
                    else
                    {
                        this.MultiSampleContextMenu.Items[1].Enabled = false;
                    }

                }
                else if (e.Item.Key == "mnu_Paste")
                {
                    // The same clearing as in delete. BindGrid restores the settings after the
                    // paste loop.
                    MultiSampleGrid.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Clear();

                    List<string> SelectedRow = new List<string>();
                    // HiddenField4 holds a comma-separated list of zero-based target row indexes.
                    // Empty entries are skipped.
                    for (int i = 0; i < HiddenField4.Value.Trim().Split(',').Count(); i++)
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(HiddenField4.Value.Trim().Split(',')[i])))
                        {
                            SelectedRow.Add(HiddenField4.Value.Trim().Split(',')[i]);
                        }
                    }


                    for (int i = 0; i < SelectedRow.Count; i++)
                    {
                        // Pasting a location copies the whole source row into the target row by
                        // column position, then records the code and loads default analyses for
                        // it.
                        if (ColumnName == "LocCode")
                        {
                            if (!string.IsNullOrEmpty(Convert.ToString(strCellValue)))
                            {
                                // The row is first copied by position. The code is then recorded
                                // with blnAddNewRow true, and defaults are loaded for the target
                                // row.
                                UpdateRowsInGrid(Convert.ToString(this.ViewState["SelectedCell"]), iRowIndex, Convert.ToInt32(SelectedRow[i]));
                                AddNewLocationRowToGrid(Convert.ToString(this.ViewState["SelectedCell"]), true, iRowIndex);
                                // FillAnalysis files under this index, so default analyses for the
                                // pasted code go to SNo target + 1. None are added if that row
                                // already has analyses for the code.
                                iGridRowIndex = Convert.ToInt32(SelectedRow[i]);
                                if (iGridRowIndex > -1)
                                {
                                    FillAnalysis(Convert.ToString(this.ViewState["SelectedCell"]));
                                }
                            }
                        }
                        else if (ColumnName == "Analysis" || ColumnName == "Comment")
                        {
                            // Analysis and comment pastes need a location on the source row. The
                            // copied rows are keyed by the target rows' own codes.
                            if (!string.IsNullOrEmpty(Convert.ToString(MultiSampleGrid.Rows[iRowIndex].Items.FindItemByKey("LocCode").Value)))
                            {
                                if (ColumnName == "Analysis")
                                {
                                    if (Session["DTLocAnalysis"] != null)
                                    {
                                        DataTable dtDTLocAnalysis = Session["DTLocAnalysis"] as DataTable;

                                        int InstructionRow = Convert.ToInt32(SelectedRow[i]);
                                        // The target's existing analyses are removed first, so the
                                        // paste replaces them rather than merging with them.
                                        DataRow[] drAnalyses = dtDTLocAnalysis.Select(" SNo = '" + Convert.ToString(InstructionRow + 1) + "' AND LocCode = '" + Convert.ToString(MultiSampleGrid.Rows[InstructionRow].Items.FindItemByKey("LocCode").Value) + "'");
                                        foreach (DataRow dr in drAnalyses)
                                        {
                                            dr.Delete();
                                        }

                                        // To update instructions
                                        drAnalyses = dtDTLocAnalysis.Select(" SNo = '" + Convert.ToString(Convert.ToInt32(iRowIndex + 1)) + "' AND LocCode = '" + Convert.ToString(MultiSampleGrid.Rows[iRowIndex].Items.FindItemByKey("LocCode").Value) + "'");
                                        foreach (DataRow dr in drAnalyses)
                                        {
                                            DataRow newRow = dtDTLocAnalysis.NewRow();
                                            newRow["SNo"] = Convert.ToString(InstructionRow+1);
                                            newRow["LocCode"] = Convert.ToString(MultiSampleGrid.Rows[InstructionRow].Items.FindItemByKey("LocCode").Value);
                                            newRow["ACode"] = Convert.ToString(dr["ACODE"]);
                                            newRow["AName"] = Convert.ToString(dr["AName"]);
                                            // Pasted analyses are marked ShowColor true, which
                                            // makes SetToolTipToAnalysisAndCommentCells colour the
                                            // target cell.
                                            newRow["ShowColor"] = true;
                                            dtDTLocAnalysis.Rows.Add(newRow);
                                        }


                                        Session["DTLocAnalysis"] = dtDTLocAnalysis;
                                    }
                                }
                                else
                                {
                                    if (Session["DTLocAnalComments"] != null)
                                    {
                                        DTLocAnalComments = Session["DTLocAnalComments"] as DataTable;
                                        int InstructionRow = Convert.ToInt32(SelectedRow[i]);
                                        DataRow[] drAnalyses = DTLocAnalComments.Select(" SNo = '" + Convert.ToString(InstructionRow + 1) + "' AND LocCode = '" + Convert.ToString(MultiSampleGrid.Rows[InstructionRow].Items.FindItemByKey("LocCode").Value) + "'");
                                        foreach (DataRow dr in drAnalyses)
                                        {
                                            dr.Delete();
                                        }

                                        // To update instructions
                                        drAnalyses = DTLocAnalComments.Select(" SNo = '" + Convert.ToString(Convert.ToInt32(iRowIndex + 1)) + "' AND LocCode = '" + Convert.ToString(MultiSampleGrid.Rows[iRowIndex].Items.FindItemByKey("LocCode").Value) + "'");
                                        // Only the source row's first comment is copied. A target
                                        // comment is removed even when the source has none.
                                        if (drAnalyses.Length > 0)
                                        {
                                            DataRow newRow = DTLocAnalComments.NewRow();
                                            newRow["SNo"] = Convert.ToString(InstructionRow+1);
                                            newRow["LocCode"] = Convert.ToString(MultiSampleGrid.Rows[InstructionRow].Items.FindItemByKey("LocCode").Value);
                                            newRow["Comments"] = Convert.ToString(drAnalyses[0]["Comments"]);
                                            DTLocAnalComments.Rows.Add(newRow);
                                        }

                                        Session["DTLocAnalComments"] = DTLocAnalComments;
                                    }
                                }
                            }
                            SetToolTipToAnalysisAndCommentCells();
                        }
                        else
                        {
                            // Other columns copy the stored cell value into the target row's
                            // column by name, then rebind the grid.
                            DataTable dataTable = (DataTable)MultiSampleGrid.DataSource;
                            int RowNumber = Convert.ToInt32(SelectedRow[i]);
                            dataTable.Rows[RowNumber][ColumnName] = this.ViewState["SelectedCell"];
                            MultiSampleGrid.ClearDataSource();

                            MultiSampleGrid.DataSource = dataTable;
                            MultiSampleGrid.DataBind();
                        }
                        DisplayTotalLocationCount();
                    }
                    // Rebuilds the columns and editor settings after every target has been pasted.
                    BindGrid();
                    
                }
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Renumbers the keyField column of the bound table in row order, starting at intValue. For
    /// example, intValue 0 over 20 rows gives keys 0 to 19.
    /// </summary>
    private void ArrangeKeyFields(int intValue)
    {
        try
        {
            // Works on the grid's current data source, which is the session table after BindGrid.
            // A null source leaves nothing to renumber.
            DataTable dataTable = (DataTable)MultiSampleGrid.DataSource;
            if (dataTable != null)
            {
                foreach (DataRow item in dataTable.Rows)
                {
                    item["keyField"] = intValue;
                    intValue++;
                }
            }

        }
        catch
        {
            throw;
        }
    }

    protected void MultiSampleGrid_InitializeRow(object sender, RowEventArgs e)
    {

      
    }

    protected void btnAnalysis_Click(object sender, EventArgs e)
    { }

    protected void btnAnaComment_Click(object sender, EventArgs e)
    {
        try
        {
            // Refreshes the Analysis and Comment cell marks after Page_Load has rebound the grid.
            SetToolTipToAnalysisAndCommentCells();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }

    #endregion
    /// <summary>
    /// Attached to MsgConfirmationBox.ButtonClicked in Page_Load on every request.
    /// </summary>
    private void MsgConfirmationBox_ButtonClicked(object sender, EventArgs e)
    {
        // Runs after the user confirms saving rows that have no tests.
        GenerateSample();
    }
}
