/*
 * Builds named field templates for a user control. The schema of each table in TableNames fills an
 * editable grid, where the user ticks, reorders and annotates fields, and the ticked fields are
 * saved as XML in a DATASTORE row keyed by the upper-cased template name. The working grid table
 * lives in Session["Data"], either as a DataTable or as a sorted DataView. Ticked field names live
 * in ViewState["SelectedFields"], the last loaded template in ViewState["templateList"] and the
 * default fields in Session["DefaultTemplateList"]. DataBind must have filled Session["Data"]
 * before DisplayTemplate or ClearDataFields can run. Add and Update turn the grid into Template
 * objects, save them with SaveXMLTemplate and reload them through DisplayTemplate.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web.Profile;
using System.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;
using LWBusinessLayer;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.GridControls;
using System.Linq;
using System.Xml.Linq;
using AjaxControlToolkit;
using System.IO;

#endregion Using

/// <summary>
/// Generate Template for Logsheet 
/// </summary>
public class SampleLogin_GenerateTemplate1 : System.Web.UI.UserControl
{
    #region Controls

    /// <summary>
    /// Filled with localized message text by LoadI18NStrings on each call, so the rendered page
    /// carries the current language's wording.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField HiddenFieldMsg1;
    protected System.Web.UI.WebControls.HiddenField HiddenFieldMsg2;
    protected System.Web.UI.WebControls.HiddenField HiddenFieldMsg3;
    /// <summary>
    /// A non-empty value makes CheckBoxClicked skip its select-all work; btnSelect_Click acts only
    /// when it is non-empty and always empties it afterwards.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField SelectHiddenField;
    /// <summary>
    /// Holds "FieldName|bool" pairs, for example "LOCCODE|true", which btnSelect_Click splits to
    /// add the field to, or drop it from, the selected list.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField IndexField;
    /// <summary>
    /// Holds "ColumnName|FieldName", which btnValidation_Click splits to set that boolean column to
    /// false on the first grid-table row with that field name.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hiddenValidation;
    protected System.Web.UI.WebControls.CheckBox chkSelectAll;
    protected System.Web.UI.WebControls.Button btnSelect;
    protected System.Web.UI.WebControls.Button btnValidation;
    /// <summary>
    /// Editor for the PickList column; GetPickListSource binds it to the pick list names on the
    /// first load only.
    /// </summary>
    protected DropDownProvider PickListProvider;
    protected TextBoxProvider TxtProvider;
    /// <summary>
    /// Bound to a table whose columns are Select, TableName, FieldName, FieldType, FieldSize,
    /// ReadOnly, IsMandatory, UpperCase, PickList, Alias and OrderNo; cells are read by those keys
    /// throughout.
    /// </summary>
    protected WebDataGrid TemplateGrid;
    protected UpdatePanel UpdPnl01;
    protected System.Web.UI.WebControls.ImageButton FieldUp;
    protected System.Web.UI.WebControls.ImageButton FieldDown;
    protected System.Web.UI.WebControls.Label TemplateNameLabel;
    protected System.Web.UI.WebControls.TextBox TemplateTextbox;
    protected System.Web.UI.WebControls.DropDownList TemplateDropDown;
    protected FilteredTextBoxExtender FileTextboxFilterExtender;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.DropDownList ReportTemplateDropDownList;
    protected System.Web.UI.WebControls.Label LbLabelTypeName;
    protected System.Web.UI.WebControls.DropDownList DrpLabelTypeName;
    protected System.Web.UI.WebControls.Label LblLabelFormat;
    protected System.Web.UI.WebControls.DropDownList DdlLabelFormat;
    protected System.Web.UI.WebControls.Label LblAllowIntranetPrint;
    protected System.Web.UI.WebControls.CheckBox IntranetPrintCheckBox;
    protected System.Web.UI.WebControls.ImageButton AddButton;
    protected System.Web.UI.WebControls.ImageButton ModifyButton;
    protected System.Web.UI.WebControls.ImageButton UpdateButton;
    protected System.Web.UI.WebControls.ImageButton DeleteButton;
    protected System.Web.UI.WebControls.ImageButton CancelButton;

    #endregion Controls

    #region Class Variables

    /// <summary>
    /// Reassigned from the session's authentication object by most database methods;
    /// GetPickListSource uses whatever value it already holds, so an earlier call in the same
    /// request must have set it.
    /// </summary>
    Database theConnection;
    /// <summary>
    /// Set by the hosting page before DataBind; each name is placed verbatim after SELECT * FROM,
    /// and the grid rows carry it as their TableName.
    /// </summary>
    public List<string> TableNames = new List<string>(); //Contains table names for which fields to be populated
    /// <summary>
    /// Compared against upper-cased column names, so only upper-case entries can hide a column.
    /// </summary>
    public List<string> HiddenFields = new List<string>(); //Poulate list of fields to be excluded on the page
    /// <summary>
    /// Compared against column names exactly as the schema returns them, case included; matching
    /// columns become the default fields written ahead of the user's fields on every save.
    /// </summary>
    public List<string> DefaultFields = new List<string>(); //Field list to be selected by default
    List<Template> defaultTemplateList = new List<Template>();
    /// <summary>
    /// Per-request copy of ViewState["SelectedFields"]; methods reload it from ViewState, change it
    /// and store it back, so an assignment to ViewState is what carries changes to the next
    /// postback.
    /// </summary>
    List<string> lstFields = new List<string>(); //For Selected Fields
    
    string oprFlag = null;
    DataTable dtPickList = new DataTable();

    #endregion Class Variables

    #region Properties

    /// <summary>
    /// Profile
    /// </summary>
    protected DefaultProfile Profile
    {
        // A direct cast, so an InvalidCastException follows if the request's profile is of another
        // type.
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    /// <summary>
    /// ApplicationInstance
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        // A direct cast of the running application object, with the same cast behaviour as
        // Profile.
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// To get Fields which are included by default for a Template
    /// </summary>
    private List<Template> DefaultTemplateList
    {
        get
        {
            // When the session holds nothing, it stores one empty list but returns a second,
            // separate empty list, so only the setter ever puts data into the session.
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

    /// To get and Set the flags A-Add,M-Modify,D-Delete
    private string OprFlag
    {
        // Kept in ViewState so the last operation survives postbacks; the handlers set "A", "M",
        // "U" or "D", and an unset value reads back as an empty string.
        get
        {
            if (ViewState["OprFlag"] != null)
                return ViewState["OprFlag"].ToString();
            else
                return "";
        }
        set
        {
            oprFlag = value;
            ViewState["OprFlag"] = oprFlag;
        }
    }

    #endregion Properties

    #region User Defined Methods

    /// <summary>
    /// To populate Template DropDown
    /// </summary>
    private void PopulateTemplateDropDown()
    {
        try
        {
            // Binds the saved template names for the session's database, using KEY3 as both text
            // and value, so the selected value is the stored upper-cased name.
            Template template = new Template();
            //Get Template Names
            TemplateDropDown.DataSource = template.GetTemplateNames(Session["DBName"].ToString());
            TemplateDropDown.DataValueField = "KEY3";
            TemplateDropDown.DataTextField = "KEY3";
            TemplateDropDown.DataBind();
            // The placeholder is inserted after DataBind so it always sits at index 0; the Update
            // and Delete handlers compare the selection against this exact text.
            TemplateDropDown.Items.Insert(0, "--Select--");

            if (TemplateDropDown.Items.Count > 1) //Items count is more than 1 since there is an item "--Select--"
            {
                // With only the placeholder present, there is no saved template to delete or
                // update, so both buttons stay disabled.
                DeleteButton.Enabled = true;
                UpdateButton.Enabled = true;
            }
            else
            {
                DeleteButton.Enabled = false;
                UpdateButton.Enabled = false;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Creates a command with the template name as parameter
    /// </summary>
    /// <param name="database"></param>
    /// <param name="sql"></param>
    /// <param name="templateName"></param>
    /// <returns></returns>
    private DbCommand CreateTemplateCommand(Database database, string sql, string templateName)
    {
        // Every template lookup, insert and delete uses this builder with a single positional '?'
        // marker and the name upper-cased, so "Soil" and "SOIL" address the same DATASTORE row.
        DbCommand command = database.GetSqlStringCommand(sql);
        System.Data.OleDb.OleDbParameter param = new System.Data.OleDb.OleDbParameter();
        param.Value = templateName.ToUpper();
        command.Parameters.Add(param);
        return command;
    }

    /// <summary>
    /// To delete a Template
    /// </summary>
    /// <param name="strTemplateName"></param>
    private void DeleteTemplate(string strTemplateName)
    {
        string sSQL = string.Empty;
        // The authentication object must already be in the session; a null there ends in a
        // NullReferenceException before any SQL runs.
        WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
        theConnection = authenticateObject.CreateDatabase();

        try
        {
            // KEY1 and KEY2 are fixed for every template row and only KEY3 varies, so this removes
            // exactly the rows stored under that upper-cased name.
            sSQL = "DELETE FROM DATASTORE WHERE KEY1 = 'WSLTEST' AND KEY2 = 'USERFLDS' AND KEY3 = ?";
            theConnection.ExecuteNonQuery(CreateTemplateCommand(theConnection, sSQL, strTemplateName));
            // After the delete, the dropdown is refilled and DataBind rebuilds the grid from the
            // table schemas, which also replaces Session["Data"].
            PopulateTemplateDropDown();
            DataBind();
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12520, "Template deleted successfully") + "')", true);
        }
        catch (Exception ex)
        {
            // The statement being run at the point of failure is attached as LASTSQL for the error
            // logger, but a non-null value already attached by an inner call is kept; the other
            // database methods use the same pattern.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sSQL, authenticateObject.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sSQL, authenticateObject.DatabaseType);
            }

            throw ex;
        }

    }

    /// <summary>
    /// To save full template details to List for Template Update
    /// </summary>
    /// <param name="TemplateList"></param>
    private void PopulateTemplateList(ref List<Template> TemplateList)
    {
        try
        {
            // With paging on, Rows holds only the current page; turning it off lets the loop see
            // every field before paging is turned back on.
            TemplateGrid.Behaviors.Paging.Enabled = false;//To get datas from all pages
            if (ViewState["SelectedFields"] != null)
            {
                // Only field names recorded in ViewState are saved, so ticks that were never
                // pushed into the selected list are ignored.
                lstFields = ViewState["SelectedFields"] as List<string>;
            }
            for (int i = 0; i < TemplateGrid.Rows.Count; i++)
            {
                // The test uses FieldName alone, so every grid row whose field name is in the list
                // is collected, whatever its table.
                if (lstFields.Contains(Convert.ToString(TemplateGrid.Rows[i].Items.FindItemByKey("FieldName").Value)))
                {
                    Template tmpObj = new Template();
                    tmpObj.TableName = Convert.ToString(TemplateGrid.Rows[i].Items.FindItemByKey("TableName").Value);
                    tmpObj.FieldName = Convert.ToString(TemplateGrid.Rows[i].Items.FindItemByKey("FieldName").Value);
                    tmpObj.FieldType = Convert.ToString(TemplateGrid.Rows[i].Items.FindItemByKey("FieldType").Value);
                    tmpObj.FieldSize = (Convert.ToInt32(TemplateGrid.Rows[i].Items.FindItemByKey("FieldSize").Value));
                    tmpObj.ReadOnly = Convert.ToBoolean(TemplateGrid.Rows[i].Items.FindItemByKey("ReadOnly").Value);
                    tmpObj.Mandatory = Convert.ToBoolean(TemplateGrid.Rows[i].Items.FindItemByKey("IsMandatory").Value);
                    tmpObj.Upper = Convert.ToBoolean(TemplateGrid.Rows[i].Items.FindItemByKey("UpperCase").Value);
                    tmpObj.Alias = Convert.ToString(TemplateGrid.Rows[i].Items.FindItemByKey("Alias").Value);

                    // Empty picks are skipped and others trimmed, so the single-space blank choice
                    // from GetPickListSource becomes an empty string rather than a space.
                    if (!string.IsNullOrEmpty(Convert.ToString(TemplateGrid.Rows[i].Items.FindItemByKey("PickList").Value)))
                    {
                        tmpObj.PickList = (Convert.ToString(TemplateGrid.Rows[i].Items.FindItemByKey("PickList").Value)).Trim();
                    }

                    // The report, label and intranet print settings are page-wide but copied onto
                    // every Template, so each saved CONTROL element carries the same values.
                    if (ReportTemplateDropDownList.SelectedItem.Text != "--Select--")
                    {
                        // The name comes from the item text and the file name from its value,
                        // matching ObjectDesc and ObjectFileSpec from
                        // PopulateReportTemplateDropDown.
                        tmpObj.ReportTemplateName = ReportTemplateDropDownList.SelectedItem.Text;
                        tmpObj.ReportTemplateFileName = ReportTemplateDropDownList.SelectedValue;
                    }

                    if (DrpLabelTypeName.SelectedItem.Text != "--Select--")
                    {
                        tmpObj.LabelName = DrpLabelTypeName.SelectedItem.Text;
                    }

                    if (DdlLabelFormat.SelectedItem.Text != "--Select--")
                    {
                        // The format items are inserted as plain strings, so their text equals
                        // their value and DisplayTemplate can find them again by value.
                        tmpObj.LabelFormat = DdlLabelFormat.SelectedItem.Text;
                    }

                    tmpObj.AllowIntranetPrint = IntranetPrintCheckBox.Checked;
                    TemplateList.Add(tmpObj);
                }
            }
            TemplateGrid.Behaviors.Paging.Enabled = true;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To bind Grid
    /// </summary>
    public void BindData()
    {
        try
        {
                // Session["Data"] holds a DataView after DataBind applies a template order and a
                // DataTable otherwise; in the view case the underlying table is bound.
                DataTable dtData = new DataTable();
                if (Session["Data"] != null)
                {
                    if (Session["Data"].GetType().Name.ToUpperInvariant().Equals("DATAVIEW"))
                    {
                        dtData = ((DataView) Session["Data"]).Table;
                    }
                    else
                    {
                        dtData = (DataTable)Session["Data"];
                    }
                }
                if (dtData != null)
                {
                    // TableName and FieldName are set as the primary key, as in DataBind.
                    dtData.PrimaryKey = new DataColumn[] { dtData.Columns["TableName"], dtData.Columns["FieldName"] };
                    TemplateGrid.DataSource = dtData;
                    TemplateGrid.DataBind();
                    TemplateGrid.OptimizeCollectionsState = true;
                }
            
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Get Field List
    /// </summary>

    public void DataBind()
    {
        // Declared without override or new, so it hides Control.DataBind: calls made inside this
        // class run this schema load, while calls through a Control reference reach the base
        // method.
        WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
        theConnection = authenticateObject.CreateDatabase();
        string sSQL = string.Empty;
        try
        {
           
            // Labels are localized before the grid is built so header text set below uses the same
            // session language.
            LoadI18NStrings();
            DataSet ds = new DataSet();
            DataRow dr;
            DataTable sPKDT = new DataTable();
            DataTable GridTable = new DataTable();
            // Created without a type, so OrderNo holds strings and the later "OrderNo asc" sort
            // compares them as text; '1', '2' and '3' all sort ahead of '90'.
            DataColumn dcSample = new DataColumn("OrderNo");

            // Select must stay the first column, since DisplayTemplate, CheckBoxClicked and
            // UpdateGrid reach it by index 0 rather than by name.
            GridTable.Columns.Add("Select", typeof(Boolean));
            GridTable.Columns.Add("TableName", typeof(String));
            GridTable.Columns.Add("FieldName", typeof(String));
            GridTable.Columns.Add("FieldType", typeof(String));
            GridTable.Columns.Add("FieldSize", typeof(String));
            GridTable.Columns.Add("ReadOnly", typeof(Boolean));
            GridTable.Columns.Add("IsMandatory", typeof(Boolean));
            GridTable.Columns.Add("UpperCase", typeof(Boolean));
            GridTable.Columns.Add("PickList", typeof(String));
            GridTable.Columns.Add("Alias", typeof(String));
            GridTable.Columns.Add(dcSample);
            // TableName and FieldName together form the primary key, so a column name may appear
            // in more than one table.
            GridTable.PrimaryKey = new DataColumn[] { GridTable.Columns["TableName"], GridTable.Columns["FieldName"] };

            // A single list collects the default fields from every scanned table.
            List<Template> lstDefaultTemplate = new List<Template>();
            for (int i = 0; i < TableNames.Count; i++)
            {
                // SELECT * is run only to obtain column metadata; no row data is read.
                sSQL  = "SELECT * FROM " + TableNames[i].ToString();

                //To get the field list
                using (IDataReader rdr = theConnection.ExecuteReader(CommandType.Text, sSQL))
                {
                    // The schema table has one row per column, with ColumnName, DataType,
                    // ColumnSize and NumericPrecision used below; the reader is closed straight
                    // after so the connection is free for the next table.
                    sPKDT = rdr.GetSchemaTable();
                    rdr.Close();

                    foreach (DataRow dRow in sPKDT.Rows)
                    {
                         if (!HiddenFields.Contains(dRow["ColumnName"].ToString().ToUpper()))
                        {
                            dr = GridTable.NewRow();
                            dr["Select"] = false;
                            dr["TableName"] = TableNames[i].ToString();
                            dr["FieldName"] = dRow["ColumnName"].ToString();
                            dr["FieldType"] = dRow["DataType"].ToString();
                            // Decimal columns report size as precision and others as ColumnSize; a
                            // decimal(10,2) column gives "10" and a 50-character text column gives
                            // "50".
                            dr["FieldSize"] = (Convert.ToString(dRow["DataType"]) == "System.Decimal") ? dRow["NumericPrecision"].ToString() : dRow["ColumnSize"].ToString();
                            dr["ReadOnly"] = false;
                            dr["IsMandatory"] = false;
                            dr["PickList"] = string.Empty;
                            dr["UpperCase"] = false;
                            dr["Alias"] = string.Empty;
                            // Every schema row starts at 90, so any field numbered from a loaded
                            // template sorts ahead of it.
                            dr["OrderNo"] = 90;
                            // The composite primary key rejects a second row with the same table
                            // and field, so a table listed twice in TableNames raises a
                            // ConstraintException here.
                            GridTable.Rows.Add(dr);
                        }

                      
                        // Each matching default field is added to the shared list, which is stored
                        // as DefaultTemplateList.
                        if (DefaultFields.Contains(dRow["ColumnName"].ToString()))
                        {
                            Template tmpObj = new Template();
                            tmpObj.TableName = TableNames[i].ToString();
                            tmpObj.FieldName = dRow["ColumnName"].ToString();
                            tmpObj.FieldType = dRow["DataType"].ToString();
                            // Unlike the grid row, the default field's size always comes from
                            // ColumnSize, even for decimals.
                            tmpObj.FieldSize = Convert.ToInt32(dRow["ColumnSize"].ToString());
                            lstDefaultTemplate.Add(tmpObj);
                            // The setter runs on each match with the same growing list; when no
                            // column matches in this call, the session keeps whatever list it held
                            // before.
                            DefaultTemplateList = lstDefaultTemplate;
                            
                        }
                    }
                }
            }

            // ViewState["templateList"] is set by DisplayTemplate, so after a template has been
            // shown, a rebuild lists its fields first in their saved order.
            if (ViewState["templateList"] != null)//If customization of template is done
            {

                List<Template> tmpList = ViewState["templateList"] as List<Template>;
                // Numbers advance only when a grid row is found, so a template field missing from
                // the schema takes no number; for fields A, B and C that are all present, A gets
                // 1, B 2 and C 3.
                int Order = 1;
                foreach (Template tMObj in tmpList)
                {
                    DataRow[] drOrderNo = GridTable.Select(" TableName = '" + tMObj.TableName + "' AND FieldName ='" + tMObj.FieldName + "'");
                    if (drOrderNo.Length > 0)
                    {
                        drOrderNo[0]["OrderNo"] = Order++;
                    }
                }

                // The sorted view becomes the data source and is stored in Session["Data"], which
                // is why readers test the type name for "DATAVIEW".
                DataView dview = new DataView(GridTable);
                dview.Sort = "OrderNo asc";
                TemplateGrid.DataSource = dview;
                TemplateGrid.DataBind();
            }
            else
            {
                TemplateGrid.DataSource = GridTable;
                TemplateGrid.DataBind();

            }

            Session["Data"] = TemplateGrid.DataSource;
            // Headers are set by column position rather than key, so a change in the grid's column
            // order moves each caption; the grid is bound again after the captions change.
            if (TemplateGrid.Rows.Count > 0)
            {
                TemplateGrid.Columns[2].Header.Text = (UICommonFunctions.GetI18NString(2863, "Field Name").ToString());
                TemplateGrid.Columns[3].Header.Text = (UICommonFunctions.GetI18NString(12468, "Read Only").ToString());
                TemplateGrid.Columns[4].Header.Text = (UICommonFunctions.GetI18NString(12469, "Is Mandatory").ToString());
                TemplateGrid.Columns[5].Header.Text = (UICommonFunctions.GetI18NString(10898, "Upper Case").ToString());
                TemplateGrid.Columns[6].Header.Text = (UICommonFunctions.GetI18NString(12132, "Alias").ToString());
                TemplateGrid.Columns[7].Header.Text = (UICommonFunctions.GetI18NString(4216, "Pick List").ToString());
                TemplateGrid.DataBind();
            }
        }
        catch (Exception ex)
        {
            // sSQL still holds the SELECT for the table being read at the failure, which tells the
            // logger which table broke.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sSQL, authenticateObject.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sSQL, authenticateObject.DatabaseType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// To display template details
    /// </summary>
    /// <param name="templateName"></param>
    private void DisplayTemplate(string templateName)
    {
        DataTable dtData = new DataTable();
        WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
        // A local connection shadows the class field for this method.
        Database theConnection = authenticateObject.CreateDatabase();
        string sSQL = string.Empty;
        // The existing selection is loaded first, and the template's field names are then appended
        // to it without duplicates.
        if (ViewState["SelectedFields"] != null)
        {
            lstFields = ViewState["SelectedFields"] as List<string>;
        }
        try
        {
            List<Template> templateList = new List<Template>();
            sSQL = "SELECT DATA FROM DATASTORE WHERE KEY1= 'WSLTEST' AND KEY2 = 'USERFLDS' AND KEY3 = ? ";
            // When no row matches, ExecuteScalar gives null and XElement.Parse throws; a DBNull
            // DATA value fails the string cast instead; both reach the catch below.
            string xmlDoc = (string)theConnection.ExecuteScalar(CreateTemplateCommand(theConnection, sSQL, templateName));
            // The root is the Template element written by SaveXMLTemplate, and the CONTROL
            // children of its SampleLoginConfiguration element are the saved fields; Elements
            // yields an empty sequence when there are none.
            var list = XElement.Parse(xmlDoc).Element("SampleLoginConfiguration").Elements("CONTROL");

            DataTable dt = new DataTable();

            if (list != null)
            {
                foreach (var ctrl in list)
                {
                    // Add rows to in-memory table
                    Template dr = new Template();
                    // Each attribute is optional; a missing one leaves the Template property at
                    // its default.
                    if (ctrl.Attributes("TableName").Any())
                    {
                         dr.TableName = (string)ctrl.Attribute("TableName");
                    }
                    if (ctrl.Attributes("FieldName").Any())
                    {
                        dr.FieldName = (string)ctrl.Attribute("FieldName");
                    }
                    if (ctrl.Attributes("FieldType").Any())
                    {
                        dr.FieldType = (string)ctrl.Attribute("FieldType");
                    }
                    if (ctrl.Attributes("FieldSize").Any())
                    {
                        // The explicit int conversion throws a FormatException if the attribute
                        // text is not an integer.
                        dr.FieldSize = (int)ctrl.Attribute("FieldSize");
                    }
                    if (ctrl.Attributes("Alias").Any())
                    {
                        dr.Alias = (string)ctrl.Attribute("Alias");
                    }
                    if (ctrl.Attributes("PickList").Any())
                    {
                        dr.PickList = (string)ctrl.Attribute("PickList");
                    }
                    if (ctrl.Attributes("ReadOnly").Any())
                    {
                        // The text must equal "true" exactly; SaveXMLTemplate writes booleans
                        // through XAttribute, which gives lowercase "true" or "false", so saved
                        // values read back correctly.
                        dr.ReadOnly = ((string)ctrl.Attribute("ReadOnly") == "true") ? true : false;
                    }
                    if (ctrl.Attributes("Mandatory").Any())
                    {
                        dr.Mandatory = ((string)ctrl.Attribute("Mandatory") == "true") ? true : false; ;
                    }
                    if (ctrl.Attributes("Upper").Any())
                    {
                        dr.Upper = ((string)ctrl.Attribute("Upper") == "true") ? true : false; ;
                    }
                    if (ctrl.Attributes("ReportTemplateName").Any())
                    {
                        dr.ReportTemplateName = (string)ctrl.Attribute("ReportTemplateName");
                    }
                    if (ctrl.Attributes("ReportTemplateFileName").Any())
                    {
                        dr.ReportTemplateFileName = (string)ctrl.Attribute("ReportTemplateFileName");
                    }
                    if (ctrl.Attributes("LabelName").Any())
                    {
                        dr.LabelName = (string)ctrl.Attribute("LabelName");
                    }
                    if (ctrl.Attributes("LabelFormat").Any())
                    {
                        dr.LabelFormat = (string)ctrl.Attribute("LabelFormat");
                    }
                    if (ctrl.Attributes("AllowIntranetPrint").Any())
                    {
                        // Converted with the XML boolean rules, so text that is not an XML boolean
                        // throws a FormatException.
                        dr.AllowIntranetPrint = (bool)ctrl.Attribute("AllowIntranetPrint");
                    }

                    templateList.Add(dr);

                    // Each field of the loaded template is marked as selected, so a later save
                    // keeps it unless the user unticks it.
                    if (!lstFields.Contains(dr.FieldName))
                    {
                        lstFields.Add(dr.FieldName);
                    }
                }
            }

            // Stored for DataBind, which uses it to number and order these fields first on the
            // next rebuild.
            ViewState["templateList"] = templateList;

            // Both branches reach the grid table behind Session["Data"], untick every row and bind
            // it; a null Session["Data"] fails in the else branch, so DataBind must have run
            // first.
            if (Session["Data"] != null && Session["Data"].GetType().Name.ToUpperInvariant().Equals("DATAVIEW"))
            {
                dt = ((DataView) Session["Data"]).Table;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i][0] = false; // set it unchecked then bind
                }
                TemplateGrid.DataSource = dt;
                TemplateGrid.DataBind();
            }
            else
            {
                dt = (DataTable)Session["Data"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i][0] = false; // set it unchecked then bind
                }
                TemplateGrid.DataSource = dt;
                TemplateGrid.DataBind();
            }

            templateList = ViewState["templateList"] as List<Template>;
            // Paging is turned off so the matching below covers the rows of every page.
            TemplateGrid.Behaviors.Paging.Enabled = false;
            for (int i = 0; i < TemplateGrid.Rows.Count; i++)
            {
                foreach (Template tmpObj in templateList)
                {
                    if (tmpObj.TableName == Convert.ToString(TemplateGrid.Rows[i].Items.FindItemByKey("TableName").Value) &&
                        tmpObj.FieldName == Convert.ToString(TemplateGrid.Rows[i].Items.FindItemByKey("FieldName").Value))
                    {
                        // The schema copy of each template field is removed so the template's own
                        // row, with its flags, alias and pick list, can be inserted without
                        // clashing with the primary key.
                        DataRow[] drexisting = dt.Select("TableName = '" + tmpObj.TableName + "' AND FieldName ='" + tmpObj.FieldName + "'");
                        if (drexisting.Length > 0) // also exist in the other array so remove
                        {
                            drexisting[0].Delete();
                        }
                    }
                }
            }

            // Walking the list backwards while inserting at position 0 leaves the rows in template
            // order: for A, B and C, C is inserted, then B before it, then A, giving A, B, C at
            // the top.
            for (int i = templateList.Count - 1; i >= 0; i--)
            {
                Template tmpObj = templateList[i];
                DataRow dr = dt.NewRow();
                // Template rows are inserted ticked, while every other row was unticked above.
                dr["Select"] = true;
                dr["TableName"] = tmpObj.TableName;
                dr["FieldName"] = tmpObj.FieldName;
                dr["FieldType"] = tmpObj.FieldType;
                dr["FieldSize"] = tmpObj.FieldSize;
                dr["ReadOnly"] = tmpObj.ReadOnly;
                dr["IsMandatory"] = tmpObj.Mandatory;
                dr["UpperCase"] = tmpObj.Upper;
                dr["PickList"] = tmpObj.PickList;
                dr["Alias"] = tmpObj.Alias;
                // Inserted rows take the default order value; their place now comes from position
                // in the table rather than from OrderNo.
                dr["OrderNo"] = 90;
                dt.Rows.InsertAt(dr, 0);

                //To update report Name 
                ReportTemplateDropDownList.ClearSelection();
                if ((Convert.ToString(tmpObj.ReportTemplateFileName)) != "")
                {
                    ReportTemplateDropDownList.ClearSelection();
                    // A value that is no longer in the list leaves no item selected, so the
                    // dropdown shows its first entry, the placeholder.
                    if (ReportTemplateDropDownList.Items.FindByValue(Convert.ToString(tmpObj.ReportTemplateFileName)) != null)
                    {
                        ReportTemplateDropDownList.Items.FindByValue(Convert.ToString(tmpObj.ReportTemplateFileName)).Selected = true;
                    }
                }

                //To update LabelName
                DrpLabelTypeName.ClearSelection();
                if ((Convert.ToString(tmpObj.LabelName)) != "")
                {
                    DrpLabelTypeName.ClearSelection();
                    if (DrpLabelTypeName.Items.FindByValue(Convert.ToString(tmpObj.LabelName)) != null)
                    {
                        DrpLabelTypeName.Items.FindByValue(Convert.ToString(tmpObj.LabelName)).Selected = true;
                    }
                }

                //To update LabelFormat
                DdlLabelFormat.ClearSelection();
                if ((Convert.ToString(tmpObj.LabelFormat)) != "")
                {
                    DdlLabelFormat.ClearSelection();
                    if (DdlLabelFormat.Items.FindByValue(Convert.ToString(tmpObj.LabelFormat)) != null)
                    {
                        DdlLabelFormat.Items.FindByValue(Convert.ToString(tmpObj.LabelFormat)).Selected = true;
                    }
                }

                // The checkbox takes this value on every pass, so it ends with the first CONTROL's
                // setting.
                IntranetPrintCheckBox.Checked = tmpObj.AllowIntranetPrint;
            }

            // The grid's source is the same table object that was just edited, so the session now
            // holds a DataTable with the template rows on top.
            Session["Data"] = TemplateGrid.DataSource;
            TemplateGrid.Behaviors.Paging.Enabled = true;

            dt = (DataTable)TemplateGrid.DataSource;

            if (dt != null)
            {
                // If any row is unticked, the select-all box is cleared; when every row is ticked
                // it keeps its earlier state.
                DataRow[] drFindCheck = dt.Select("Select='false'");
                if (drFindCheck.Length > 0)
                {
                    chkSelectAll.Checked = false;
                }
            }
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sSQL, authenticateObject.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sSQL, authenticateObject.DatabaseType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// To populate Report TemplateDropDown
    /// </summary>
    private void PopulateReportTemplateDropDown()
    {
        string sSQL = string.Empty;
        WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
        try
        {
            theConnection = authenticateObject.CreateDatabase();
            DataSet ds = new DataSet();
            //Get Template Names
            sSQL = "SELECT ObjectFileSpec, ObjectDesc FROM FileObjMgmt WHERE" +
                        " (FileObjectType = 'WEBSAMPLERECEIPTTEMPLATE') AND (ObjectType = 'CRYSTAL') AND (CURRENT_STATE = 'ACTIVE')";

            ds = theConnection.ExecuteDataSet(CommandType.Text, sSQL);
            ReportTemplateDropDownList.DataSource = ds;
            ReportTemplateDropDownList.DataValueField = "ObjectFileSpec";
            ReportTemplateDropDownList.DataTextField = "ObjectDesc";
            ReportTemplateDropDownList.DataBind();
            // The placeholder is added after binding and selected, so PopulateTemplateList treats
            // "no report" as an unset name and file name.
            ReportTemplateDropDownList.Items.Insert(0, "--Select--");
            this.ReportTemplateDropDownList.SelectedIndex = 0;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sSQL, authenticateObject.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sSQL, authenticateObject.DatabaseType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// To Load Form labels
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
            Localize localize = new Localize();
            // Convert.ToInt32 turns a missing session value into 0, and that id is passed on to
            // the text lookups.
            int _SelLanguageId = Convert.ToInt32(Session["SelLanguageId"]);
            TemplateNameLabel.Text = localize.GetLocalText(_SelLanguageId, 1298, "Template Name");
            Label1.Text = localize.GetLocalText(_SelLanguageId, 12344, "Report Template Name");
            LblAllowIntranetPrint.Text = localize.GetLocalText(_SelLanguageId, 12451, "Allow Label Intranet Printing");
            LblLabelFormat.Text = localize.GetLocalText(_SelLanguageId, 12452, "Label Format");
            LbLabelTypeName.Text = localize.GetLocalText(_SelLanguageId, 12453, "Label name");
            // The page title is stored in the session for other parts of the page to read.
            Session["CurrPageName"] = localize.GetLocalText(_SelLanguageId, 12294, "Template Setup");
            HiddenFieldMsg1.Value = UICommonFunctions.GetI18NString(12378, "Mandatory field can not be Read Only");
            HiddenFieldMsg2.Value = UICommonFunctions.GetI18NString(12378, "Read Only field can not be Mandatory");
            HiddenFieldMsg3.Value = UICommonFunctions.GetI18NString(0, "field is Read Only can not edit PickList");
        }
        catch (Exception ex)
        {
            // Failures are logged and not rethrown, so missing translations do not stop the page
            // from loading.
            LWErrorHandler.LogErrorToDB(ex, global::LWPlatform.Error.SECURITY_LEVEL.ERR_LEVEL_1.ToString(), global::LWPlatform.Error.LOG_TYPE.DB.ToString());
        }
    }

    /// <summary>
    /// To log the error to database
    /// </summary>
    /// <param name="ex"></param>
    private void LogErrorToDB(Exception ex)
    {
        // Without a logged-in user, the error is not recorded and the browser is sent to the login
        // page; the one-argument Redirect also ends the response.
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
            return;
        }
        WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
        Database errorConnection = authenticateObject.CreateDatabase();
        // The handler object is built with the exception, a fresh connection and the
        // authentication object, and is not kept afterwards.
        new WebExceptionHandler(ex, errorConnection, "LWWebTop", "", "", authenticateObject);
    }

    /// <summary>
    /// To populate Label Name DropDown
    /// </summary>
    private void PopulateLabelNameDropDown()
    {
        string sSql = string.Empty;
        WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];

        try
        {
            theConnection = authenticateObject.CreateDatabase();
            DataSet ds = new DataSet();
            // Only active label objects of this file and object type are listed, with the file
            // spec as value and the description as text.
            sSql = "SELECT ObjectFileSpec, ObjectDesc FROM FileObjMgmt WHERE (FileObjectType = 'SAMPLELABEL') AND (ObjectType = 'LABEL') AND (CURRENT_STATE = 'ACTIVE')";
            ds = theConnection.ExecuteDataSet(CommandType.Text, sSql);
            DrpLabelTypeName.DataSource = ds;
            DrpLabelTypeName.DataValueField = "ObjectFileSpec";
            DrpLabelTypeName.DataTextField = "ObjectDesc";
            DrpLabelTypeName.DataBind();
            // The placeholder is added after binding and selected, so a fresh form starts with no
            // label.
            DrpLabelTypeName.Items.Insert(0, "--Select--");
            DrpLabelTypeName.SelectedIndex = 0;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sSql, authenticateObject.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sSql, authenticateObject.DatabaseType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// To fill LabelFormat DropDown
    /// </summary>
    private void FillLabelFormat()
    {
        try
        {
            // The list is cleared before items are inserted, so repeated calls do not pile up
            // duplicates; each item's text doubles as its value.
            DdlLabelFormat.Items.Clear();
            DdlLabelFormat.Items.Insert(0, "--Select--");
            DdlLabelFormat.Items.Insert(1, "1 per Sample");
            DdlLabelFormat.Items.Insert(2, "1 per Department");
            DdlLabelFormat.Items.Insert(3, "1 per ACODE");
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Creats a template in XML 
    /// </summary>
    /// <returns></returns>
    private XElement CreatTemplateXml()
    {
        // Builds the fixed skeleton of a saved template: an empty SampleLoginConfiguration element
        // that SaveXMLTemplate replaces, plus default sections for location and analysis searches,
        // paperwork, user programs, grouping and a sample limit.
        XElement Template = new XElement("Template");
        try
        {
            Template.Add(new XElement("SampleLoginConfiguration"),
                         new XElement("LocationListSearchConfiguration",
                            new XElement("COLUMN",
                            new XAttribute("NAME", "LOCLIST.LOCCODE"),
                            new XAttribute("DATATYPE", "STRING"),
                            new XAttribute("COLUMNHEADER", "LOCATION CODE")),
                            new XElement("COLUMN",
                            new XAttribute("NAME", "LOCLIST.DESCR"),
                            new XAttribute("DATATYPE", "STRING"),
                            new XAttribute("COLUMNHEADER", "DESCRIPTION"))),
                         new XElement("AnalysisSearchConfiguration",
                            new XElement("COLUMN",
                            new XAttribute("NAME", "ACODE"),
                            new XAttribute("DATATYPE", "STRING"),
                            new XAttribute("COLUMNHEADER", "Analysis Code")),
                            new XElement("COLUMN",
                            new XAttribute("NAME", "ANAME"),
                            new XAttribute("DATATYPE", "STRING"),
                            new XAttribute("COLUMNHEADER", "Description"))),
                        new XElement("LoggedSampleStatusConfiguration"),
                        new XElement("PaperworkConfiguration",
                             new XAttribute("Receipt", "NONE"),
                             new XAttribute("RoutingSheet", "NONE"),
                             new XAttribute("Worksheet", "NONE"),
                             new XAttribute("ReportTemplate", string.Empty),
                             new XAttribute("NoLabelPrinting", "False"),
                             new XAttribute("StandardLabel", "False"),
                             new XAttribute("CustomLabelProgram", "False"),
                             new XAttribute("BartenderLabel", "False"),
                             new XAttribute("LabelName", string.Empty),
                             new XAttribute("LabelFormat", string.Empty),
                             new XAttribute("AllowLabelIntranetPrinting", "False"),
                             new XAttribute("CustomLabelProgramPath", string.Empty),
                             new XAttribute("PrintCopies", "0")),
                         new XElement("UserPrograms",
                         new XElement("UserProgram",
                             new XAttribute("Path", string.Empty),
                             new XAttribute("RunStyle", string.Empty),
                             new XAttribute("RunType", string.Empty),
                             new XAttribute("Password", string.Empty),
                             new XAttribute("CommandLine", string.Empty),
                             new XAttribute("AllowWaitToComplete", "false"),
                             new XAttribute("AllowSendDB", "false"),
                             new XAttribute("AllowSendSampleID", "false"),
                             new XAttribute("AllowSendSampleList", "false"),
                             new XAttribute("AllowSendLogBatch", "false"),
                             new XAttribute("AllowSendInitials", "false"))),
                         new XElement("GROUPCONFIGURATION",
                             new XAttribute("ALLOWGROUPCONFIGURATION", "False"),
                             new XAttribute("NEWCONFIGURATION", "False"),
                             new XAttribute("GROUPTYPE", string.Empty),
                             new XAttribute("GROUPNAME", string.Empty)),
                         new XElement("MaximumSamples",
                             new XAttribute("Count", "0")));


        }
        catch (Exception ex)
        {
            throw ex;
        }
        return Template;
    }

    /// <summary>
    /// To Save the template
    /// </summary>
    /// <param name="TemplateList"></param>
    /// <param name="strTemplateName"></param>
    /// <returns></returns>
    private bool SaveXMLTemplate(List<Template> TemplateList, string strTemplateName)
    {
        bool bSaveTemplate = false;
        string sSQL = string.Empty;
        WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
        theConnection = authenticateObject.CreateDatabase();

        try
        {
            // A fresh skeleton is built for each save, so every saved template gets the same fixed
            // non-field sections.
            XElement Template = CreatTemplateXml();
            // Default fields from the session become the first CONTROL elements; XAttribute
            // rejects a null value, so every property written here must be non-null.
            XElement DefTemplates = new XElement("SampleLoginConfiguration",
                               from ctrl in DefaultTemplateList
                               select new XElement("CONTROL",
                                  new XAttribute("TableName", ctrl.TableName),
                                  new XAttribute("FieldName", ctrl.FieldName),
                                  new XAttribute("Alias", ctrl.Alias),
                                  new XAttribute("PickList", ctrl.PickList),
                                  new XAttribute("ReadOnly", ctrl.ReadOnly),
                                  new XAttribute("Mandatory", ctrl.Mandatory),
                                  new XAttribute("Upper", ctrl.Upper),
                                  new XAttribute("FieldType", ctrl.FieldType),
                                  new XAttribute("FieldSize", ctrl.FieldSize),
                                  new XAttribute("ReportTemplateName", ctrl.ReportTemplateName),
                                  new XAttribute("ReportTemplateFileName", ctrl.ReportTemplateFileName),
                                  new XAttribute("LabelName", ctrl.LabelName),
                                  new XAttribute("LabelFormat", ctrl.LabelFormat),
                                  new XAttribute("AllowIntranetPrint", ctrl.AllowIntranetPrint)
                                  ));
            // The skeleton's empty element is swapped for the one holding the default fields, and
            // the user's fields are then appended to it.
            Template.Element("SampleLoginConfiguration").ReplaceWith(DefTemplates);

            // Selected fields follow the defaults in grid order, and that order becomes the
            // display order when DisplayTemplate reads them back.
            Template.Element("SampleLoginConfiguration").Add(
                            from ctrl in TemplateList
                            select new XElement("CONTROL",
                                    new XAttribute("TableName", ctrl.TableName),
                                    new XAttribute("FieldName", ctrl.FieldName),
                                    new XAttribute("Alias", ctrl.Alias),
                                    new XAttribute("PickList", ctrl.PickList),
                                    new XAttribute("ReadOnly", ctrl.ReadOnly),
                                    new XAttribute("Mandatory", ctrl.Mandatory),
                                    new XAttribute("Upper", ctrl.Upper),
                                    new XAttribute("FieldType", ctrl.FieldType),
                                    new XAttribute("FieldSize", ctrl.FieldSize),
                                    new XAttribute("ReportTemplateName", ctrl.ReportTemplateName),
                                    new XAttribute("ReportTemplateFileName", ctrl.ReportTemplateFileName),
                                    new XAttribute("LabelName", ctrl.LabelName),
                                    new XAttribute("LabelFormat", ctrl.LabelFormat),
                                    new XAttribute("AllowIntranetPrint", ctrl.AllowIntranetPrint)
                                    )
                       );

            string XmlDoc = Template.ToString();
            // The serialized text is parsed again to count the CONTROL elements; default fields
            // count too, so a save with no ticked field still goes through when any default field
            // exists.
            var list = XElement.Parse(XmlDoc).Element("SampleLoginConfiguration").Elements("CONTROL");

            // incase User is trying to save a empty template, ensure there is atleast a record.
            if(list != null && list.Count() > 0)   
            {
                // Insert-then-update: the keyed row is created if needed, and the XML is always
                // written by the UPDATE below.
                sSQL = "SELECT COUNT(*) FROM DATASTORE WHERE KEY1= 'WSLTEST' AND KEY2 = 'USERFLDS' AND KEY3 = ? ";
                object value = theConnection.ExecuteScalar(CreateTemplateCommand(theConnection, sSQL, strTemplateName));
                if (value != null)//To handle the null value
                {
                    // A new name counts 0, so a row with VERSION 0 and the session's HSec value,
                    // but no DATA, is inserted first.
                    if (Convert.ToInt32(value.ToString()) != 1)
                    {
                        sSQL = "INSERT INTO DATASTORE (KEY1,KEY2,KEY3,VERSION,HSEC) VALUES ('WSLTEST','USERFLDS', ? ,0 ," + authenticateObject.HSec + " )";
                        theConnection.ExecuteNonQuery(CreateTemplateCommand(theConnection, sSQL, strTemplateName));

                    }
                }
                else
                {
                    sSQL = "INSERT INTO DATASTORE (KEY1,KEY2,KEY3,VERSION,HSEC) VALUES ('WSLTEST','USERFLDS', ? ,0 ," + authenticateObject.HSec + " )";
                    theConnection.ExecuteNonQuery(CreateTemplateCommand(theConnection, sSQL, strTemplateName));

                }
                // The two positional markers are bound in the order the parameters are added, so
                // the XML must be added before the name; swapping the two Add calls would write
                // the name into DATA.
                sSQL = "UPDATE DATASTORE SET DATA = ? , hSec = " + authenticateObject.HSec + " WHERE KEY1 = 'WSLTEST' AND KEY2 = 'USERFLDS' AND KEY3 = ?";
                DbCommand updCommand = theConnection.GetSqlStringCommand(sSQL);
                System.Data.OleDb.OleDbParameter param = new System.Data.OleDb.OleDbParameter();
                param.Value = XmlDoc;
                updCommand.Parameters.Add(param);
                System.Data.OleDb.OleDbParameter keyParam = new System.Data.OleDb.OleDbParameter();
                // The key is upper-cased here too, matching the form CreateTemplateCommand uses
                // for inserts and lookups.
                keyParam.Value = strTemplateName.ToUpper();
                updCommand.Parameters.Add(keyParam);
                theConnection.ExecuteNonQuery(updCommand);
                bSaveTemplate = true;
            }
            else
            {
                // An alert is registered and false is returned when no CONTROL exists, and no
                // database write takes place.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12541, "Please select minimum one field name") + "')", true);
                bSaveTemplate = false;
            }
        }
        catch (Exception ex)
        {
            // The result is cleared before the rethrow; callers see only the exception.
            bSaveTemplate = false;
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sSQL, authenticateObject.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sSQL, authenticateObject.DatabaseType);
            }
            throw ex;
        }
        return bSaveTemplate;
    }

    /// <summary>
    /// Checks if a template exists to avoid duplication
    /// </summary>
    /// <returns></returns>
    private bool IsValidate()
    {
        bool bStatus = true;
        WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
        theConnection = authenticateObject.CreateDatabase();
        string sSQL = string.Empty;
        try
        {
            // Returns false when any row already exists under the upper-cased text box name, and
            // true otherwise, including when the count comes back null.
            sSQL = "SELECT COUNT(*) FROM DATASTORE WHERE KEY1= 'WSLTEST' AND KEY2 = 'USERFLDS' AND KEY3 = ? ";
            // The SQL is first rewritten by GetCommandString for the session's database type, and
            // the resulting text is what goes into the command.
            Object value = theConnection.ExecuteScalar(CreateTemplateCommand(theConnection, CommonFunctions.GetCommandString(sSQL, authenticateObject.DatabaseType), TemplateTextbox.Text));
            if (value != null && Convert.ToInt32(value) > 0)
            {
                bStatus = false;
            }
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sSQL, authenticateObject.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sSQL, authenticateObject.DatabaseType);
            }
            throw ex;
        }
        return bStatus;
    }

    #endregion User Defined Methods

    #region Event Handlers

    /// <summary>
    /// Page Load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Without a logged-in user the request stops here with a redirect to the login page.
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx"); return;
            }

            // The setup below runs only on the first load; dropdown contents and the selected list
            // then persist through view state.
            if (!this.Page.IsPostBack)
            {
                //To Highlight the add,update,cancel,delete buttons
                AddButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Add_Reg.gif";
                AddButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Add_Hov.gif';");
                AddButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Add_Reg.gif';");
                ModifyButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Modify_Reg.gif";
                ModifyButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Modify_Hov.gif';");
                ModifyButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Modify_Reg.gif';");
                CancelButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Cancel_Reg.gif";
                CancelButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Cancel_Hov.gif';");
                CancelButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Cancel_Reg.gif';");
                UpdateButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Update_Reg.gif";
                UpdateButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Update_Hov.gif';");
                UpdateButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Update_Reg.gif';");
                DeleteButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Delete_Reg.gif";
                DeleteButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Delete_Hov.gif';");
                DeleteButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Delete_Reg.gif';");
                
                LoadI18NStrings();
                // PopulateReportTemplateDropDown assigns the class connection, which
                // GetPickListSource then uses, so these calls must stay in this order.
                PopulateReportTemplateDropDown();
                PopulateLabelNameDropDown();
                FillLabelFormat();
                GetPickListSource();

                // Seeds ViewState with an empty list so later handlers find a list to load.
                ViewState["SelectedFields"] = lstFields;
                SelectHiddenField.Value = string.Empty;
                IndexField.Value = string.Empty;
            }

            // A client-side call to SetPanelSize is registered on every request.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "SetPanelSize();", true);
            string browserName = Request.Browser.Browser;

            if (browserName != "IE")
            {
                // Every request rebinds the grid from Session["Data"] before any button or grid
                // event handler in this control runs.
                BindData();
            }
            else
            {
                BindData();
            }

            
        }
        catch (Exception ex)
        {
            // Errors are logged at level 1 and swallowed, so the page still renders.
            LWErrorHandler.LogErrorToDB(ex, global::LWPlatform.Error.SECURITY_LEVEL.ERR_LEVEL_1.ToString(), global::LWPlatform.Error.LOG_TYPE.DB.ToString());
        }
    }

    /// <summary>
    /// Click on DropDown
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void TemplateDropDown_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // The grid and selection are reset before the chosen template is applied on top of
            // them.
            ClearDataFields();
            DisplayTemplate(TemplateDropDown.SelectedItem.ToString()); //Display the template selected
            // The confirm text embeds the template name in double quotes (character 34) and is
            // encoded for a JavaScript string literal.
            DeleteButton.Attributes.Add("onclick", "return confirm('" + System.Web.HttpUtility.JavaScriptStringEncode(UICommonFunctions.GetI18NString(12027, "Do you want to delete a Sample login template ") + Convert.ToChar(34) + TemplateDropDown.SelectedItem.ToString() + Convert.ToChar(34) + " ?") + "')");
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// To clear datafields
    /// </summary>
    private void ClearDataFields()
    {
        try
        {
            chkSelectAll.Checked = false;
            SelectHiddenField.Value = string.Empty;
            IndexField.Value = string.Empty;
          
            // The shared list is emptied and written back, so any field selection from earlier
            // postbacks is dropped.
            lstFields.Clear();
            ViewState["SelectedFields"] = lstFields;
            DataTable dtData = new DataTable();
            // Every row's Select, ReadOnly, IsMandatory and UpperCase flags, pick list and alias
            // are reset, while the table, field, type, size and order values stay; a null
            // Session["Data"] fails in the else branch.
            if (Session["Data"] != null && Session["Data"].GetType().Name.ToUpperInvariant().Equals("DATAVIEW"))
            {
                dtData = ((DataView) Session["Data"]).Table;

                for (int i = 0; i < dtData.Rows.Count; i++)
                {
                    dtData.Rows[i]["Select"] = false;
                    dtData.Rows[i]["ReadOnly"] = false;
                    dtData.Rows[i]["IsMandatory"] = false;
                    dtData.Rows[i]["UpperCase"] = false;
                    dtData.Rows[i]["PickList"] = string.Empty;
                    dtData.Rows[i]["Alias"] = string.Empty;
                }
            }
            else
            {
                dtData = (DataTable)Session["Data"];
                for (int i = 0; i < dtData.Rows.Count; i++)
                {
                    dtData.Rows[i]["Select"] = false;
                    dtData.Rows[i]["ReadOnly"] = false;
                    dtData.Rows[i]["IsMandatory"] = false;
                    dtData.Rows[i]["UpperCase"] = false;
                    dtData.Rows[i]["PickList"] = string.Empty;
                    dtData.Rows[i]["Alias"] = string.Empty;
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// TO add a template
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void AddButton_Click(object sender, EventArgs e)
    {
        try
        {
            OprFlag = "A";
            // An empty name stops the add with an alert; the flag was already set to "A".
            if (TemplateTextbox.Text == "")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12518, "Please enter template name") + "')", true);
                TemplateTextbox.Focus();
                return;
            }

            // A name already saved stops the add with a "name already exists" alert instead of
            // overwriting.
            if (IsValidate())
            {
                List<Template> tmpList = new List<Template>();
                // The name is captured before saving so the same template can be reloaded
                // afterwards.
                string strControlId = Convert.ToString(TemplateTextbox.Text);
                PopulateTemplateList(ref tmpList);

                if (SaveXMLTemplate(tmpList, TemplateTextbox.Text))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(2575, "Template saved successfully") + "')", true);
                }
                // Clearing and then loading the saved template makes the grid show exactly what
                // was stored, with the saved fields ticked at the top.
                ClearDataFields();
                if (!String.IsNullOrEmpty(strControlId))
                {
                    DisplayTemplate(strControlId);
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12377, "Template name already exists") + "')", true);
            }

            if (IntranetPrintCheckBox.Checked)
            {
                IntranetPrintCheckBox.Checked = false;
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, global::LWPlatform.Error.SECURITY_LEVEL.ERR_LEVEL_1.ToString(), global::LWPlatform.Error.LOG_TYPE.DB.ToString());
        }
    }

    /// <summary>
    ///  Adds a controls seleted to an global list
    /// </summary>
    private void AddToList()
    {
        try
        {
            // Unlike AddToSelectedFields, the list is rebuilt from scratch from every ticked row,
            // with paging off so all pages count.
            TemplateGrid.Behaviors.Paging.Enabled = false;
            if (ViewState["SelectedFields"] != null)
            {
                lstFields = ViewState["SelectedFields"] as List<string>;
            }
            lstFields.Clear();
            foreach (GridRecord row in TemplateGrid.Rows)
            {
                // The cell value is compared as text, so only values whose string form is "true"
                // in any case count as ticked.
                if (row.Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("TRUE") &&
                      !lstFields.Contains(Convert.ToString(row.Items.FindItemByKey("FieldName").Value)))
                {
                    lstFields.Add(Convert.ToString(row.Items.FindItemByKey("FieldName").Value));
                }
            }

            ViewState["SelectedFields"] = lstFields;
            TemplateGrid.Behaviors.Paging.Enabled = true;
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// To modify the template
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ModifyButton_Click(object sender, EventArgs e)
    {
        try
        {
            UpdateGrid();
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// To update the grid
    /// </summary>
    private void UpdateGrid()
    {
        try
        {
            // Switches the form to modify mode: the selection is cleared, the schema reloaded and
            // the saved names offered.
            lstFields.Clear();
            ViewState["SelectedFields"] = lstFields;
            OprFlag = "M";
            // DataBind still applies ViewState["templateList"] when a template was shown earlier,
            // so that order carries into modify mode.
            DataBind(); //Get FieldNames not loaded till now.
            PopulateTemplateDropDown();//Populate Existing Template
            TemplateDropDown.Visible = true;
            TemplateTextbox.Visible = false;
            ModifyButton.Visible = false;
            AddButton.Visible = false;
            DeleteButton.Visible = true;
            UpdateButton.Visible = true;
            // The report and label choices go back to their placeholders; the format dropdown is
            // left as it is.
            ReportTemplateDropDownList.SelectedIndex = 0;
            DrpLabelTypeName.SelectedIndex = 0;
            IntranetPrintCheckBox.Checked = false;

            if (IntranetPrintCheckBox.Checked)
            {
                IntranetPrintCheckBox.Checked = false;
            }

            // The first cell of every grid row is the Select column, so all grid ticks are
            // cleared.
            foreach (GridRecord gRow in TemplateGrid.Rows)
            {
                gRow.Items[0].Value = false;
            }
         
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    /// <summary>
    /// To cancel the operation
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CancelButton_Click(object sender, EventArgs e)
    {
        try
        {
            // DataBind runs first so ClearDataFields below works on a freshly built
            // Session["Data"].
            DataBind();
            TemplateTextbox.Text = "";
            // The form returns to add mode, with the name text box and the Add and Modify buttons
            // shown.
            TemplateTextbox.Visible = true;
            TemplateDropDown.Visible = false;
            AddButton.Visible = true;
            ModifyButton.Visible = true;
            DeleteButton.Visible = false;
            UpdateButton.Visible = false;
            ReportTemplateDropDownList.SelectedIndex = 0;
            DrpLabelTypeName.SelectedIndex = 0;
            DdlLabelFormat.SelectedIndex = 0;

            if (IntranetPrintCheckBox.Checked)
            {
                IntranetPrintCheckBox.Checked = false;
            }

            ClearDataFields();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, global::LWPlatform.Error.SECURITY_LEVEL.ERR_LEVEL_1.ToString(), global::LWPlatform.Error.LOG_TYPE.DB.ToString());
        }
    }

    /// <summary>
    /// To update the template
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void UpdateButton_Click(object sender, EventArgs e)
    {
        try
        {
            OprFlag = "U";
            // For a list control, Text is the selected value; the placeholder is inserted as a
            // plain string, so its value equals "--Select--".
            if (TemplateDropDown.Text == "--Select--")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12003, "Please select template") + "')", true);
                TemplateDropDown.Focus();
                return;
            }

            List<Template> tmpList = new List<Template>();
            // No existence check runs before the save, since SaveXMLTemplate overwrites the DATA
            // of the existing row.
            PopulateTemplateList(ref tmpList);
            if (SaveXMLTemplate(tmpList, TemplateDropDown.Text))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12545, "Template updated successfully") + "')", true);
            }
            ClearDataFields();
            if (!String.IsNullOrEmpty(TemplateDropDown.Text))
            {
                // The template is loaded again from the database so the grid matches what was just
                // saved.
                DisplayTemplate(TemplateDropDown.Text);
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, global::LWPlatform.Error.SECURITY_LEVEL.ERR_LEVEL_1.ToString(), global::LWPlatform.Error.LOG_TYPE.DB.ToString());
        }
    }

    /// <summary>
    /// To delete the template
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void DeleteButton_Click(object sender, EventArgs e)
    {
        try
        {
            OprFlag = "D";
            if (TemplateDropDown.Text == "--Select--")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12516, "Please select template name") + "')", true);
                TemplateDropDown.Focus();
                return;
            }

            // DeleteTemplate also refills the dropdown and rebuilds the grid.
            DeleteTemplate(TemplateDropDown.Text);//Deletes the template
            // Clearing the attributes removes the confirm prompt added when a template was
            // selected, and the hover handlers are replaced with client functions.
            DeleteButton.Attributes.Clear();
            DeleteButton.ImageUrl = "../images/Btn_Delete_Reg.gif";
            DeleteButton.Attributes.Add("onmouseout", "SetDeleteImageOff(this)");
            DeleteButton.Attributes.Add("onmouseover", "SetDeleteImageOn(this)");

            if (IntranetPrintCheckBox.Checked)
            {
                IntranetPrintCheckBox.Checked = false;
            }
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// To change the field position to up
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void FieldUp_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // Moves the selected grid row one place up by swapping it with the row above.
            GridSwapping(TemplateGrid, true, "FieldName");
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, global::LWPlatform.Error.SECURITY_LEVEL.ERR_LEVEL_1.ToString(), global::LWPlatform.Error.LOG_TYPE.DB.ToString());
        }
    }

    /// <summary>
    /// To swap grid
    /// </summary>
    /// <param name="GridView"></param>
    /// <param name="MoveUp"></param>
    /// <param name="ColumnKey"></param>
    private void GridSwapping(WebDataGrid GridView, bool MoveUp, string ColumnKey)
    {
        try
        {
            // Nothing changes unless a grid row is selected; only the first selected row is moved.
            if (GridView.Behaviors.Selection.SelectedRows.Count > 0)
            {
                //////////Swapping///////start

                if (GridView.Behaviors.Paging != null)
                {
                    // Paging is turned off so row indices count across every page, not within the
                    // current page.
                    GridView.Behaviors.Paging.Enabled = false;
                }

                // The grid's source must be a DataTable, which BindData provides when Page_Load
                // runs earlier in the request.
                DataTable dtFields = GridView.DataSource as DataTable;
                DataView dView = dtFields.DefaultView;
                if (GridView.Behaviors.Sorting.SortedColumns.Count > 0)
                    GridView.Behaviors.Sorting.SortedColumns.Clear();
                // For moving up from index 5, the neighbour is 4; for moving down from the last
                // index, the neighbour would equal Rows.Count, so the guard skips the move.
                int selectedRowIndA = GridView.Behaviors.Selection.SelectedRows[0].Index;
                int selectedRowIndB = MoveUp ? selectedRowIndA - 1 : selectedRowIndA + 1;
                if (MoveUp ? selectedRowIndA > 0 : selectedRowIndB < GridView.Rows.Count)
                {
                    // rowA is the neighbour and rowB the selected row, so valueA holds the
                    // neighbour's field name and valueB the selected field's name.
                    GridRecord rowA = GridView.Rows[selectedRowIndB];
                    GridRecord rowB = GridView.Rows[selectedRowIndA];
                    string valueA = rowA.Items.FindItemByKey(ColumnKey).Value.ToString();
                    string valueB = rowB.Items.FindItemByKey(ColumnKey).Value.ToString();
                    if (dView.RowFilter != "")
                    {
                        selectedRowIndA = -1;
                        selectedRowIndB = -1;

                        for (int i = 0; i < dtFields.Rows.Count; i++)
                        {
                            if (dtFields.Rows[i][ColumnKey] == valueA && selectedRowIndB == -1)
                                selectedRowIndB = i;
                            else if (dtFields.Rows[i][ColumnKey] == valueB && selectedRowIndA == -1)
                                selectedRowIndA = i;
                            else if (selectedRowIndB > -1 && selectedRowIndA > -1)
                                break;
                        }
                    }
                    else
                    {
                        // Without a filter, the view is copied into a new table in view order; the
                        // edits below go to that copy, which then replaces Session["Data"].
                        dtFields = dView.ToTable();
                    }

                    // Both rows are found by table and field name, so the swap acts only when each
                    // grid row still exists in the table.
                    DataRow[] drA = dtFields.Select("TableName = '" + rowA.Items.FindItemByKey("TableName").Value + "' AND " + ColumnKey + " = '" + valueA + "'");
                    DataRow[] drB = dtFields.Select("TableName = '" + rowB.Items.FindItemByKey("TableName").Value + "' AND " + ColumnKey + " = '" + valueB + "'");
                    if (drB.Length > 0 && drA.Length > 0)
                    {
                        // Swapping R up in P, Q, R: Q is copied and removed, giving P, R; the copy
                        // is inserted at 2, giving P, R, Q; then R is copied, removed and its copy
                        // inserted at 1, giving P, R, Q.
                        DataRow newRow = dtFields.NewRow();

                        for (int i = 0; i < dtFields.Columns.Count; i++)
                        {
                            newRow[i] = drA[0].ItemArray[i];
                        }
                        dtFields.Rows.RemoveAt(selectedRowIndB);
                        dtFields.Rows.InsertAt(newRow, selectedRowIndA);

                        newRow = dtFields.NewRow();

                        for (int i = 0; i < dtFields.Columns.Count; i++)
                        {
                            newRow[i] = drB[0].ItemArray[i];
                        }
                        dtFields.Rows.RemoveAt(dtFields.Rows.IndexOf(drB[0]));
                        dtFields.Rows.InsertAt(newRow, selectedRowIndB);
                    }

                    // The grid is cleared before the reordered table is stored in the session, and
                    // BindData then shows it.
                    GridView.DataSource = null;
                    GridView.DataBind();
                    if (GridView.Behaviors.Paging != null)
                    {
                        GridView.Behaviors.Paging.Enabled = true;
                    }
                    Session["Data"] = dtFields;
                    BindData();

                    (rowB.Items.FindItemByKey("Select")).Value = true;
                    
                }
            }
            //////////Swapping///////end
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To change the field position to down
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void FieldDown_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // Moves the selected grid row one place down by swapping it with the row below.
            GridSwapping(TemplateGrid, false, "FieldName");
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, global::LWPlatform.Error.SECURITY_LEVEL.ERR_LEVEL_1.ToString(), global::LWPlatform.Error.LOG_TYPE.DB.ToString());
        }
    }

    /// <summary>
    /// To select all fields
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void SampleChkSelectAll_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Select Picklist Dropdown
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void PickListDropDown_OnSelectedIndexChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// To initialize Grid Row
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void TemplateGrid_InitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
    }

    /// <summary>
    /// Get pick list
    /// </summary>
    private void GetPickListSource()
    {
        DataSet dsPickList = new DataSet();
        try
        {
            string sSQL = string.Empty;
            // The UNION adds a single-space name to the distinct names of the rows with PLITEMNO
            // 0, so the editor offers a blank choice.
            sSQL = "SELECT ' ' AS PLNAME FROM PICKLISTS WHERE PLITEMNO=0 UNION " +
                       "SELECT PLNAME FROM PICKLISTS WHERE PLITEMNO=0";
            // Uses the class connection as already assigned; on the first load that is the one set
            // by PopulateReportTemplateDropDown.
            dsPickList = theConnection.ExecuteDataSet(CommandType.Text, sSQL);
           
        }
        catch
        {
            throw;
        }
        // The editor is bound only when the query returns at least one row.
        if (dsPickList != null && dsPickList.Tables.Count > 0 && dsPickList.Tables[0].Rows.Count > 0)
        {
            PickListProvider.EditorControl.DataSource = dsPickList.Tables[0];
            PickListProvider.EditorControl.TextField = "PLNAME";
            PickListProvider.EditorControl.ValueField = "PLNAME";
            PickListProvider.EditorControl.EnableViewState = true;
            PickListProvider.EditorControl.DataKeyFields = "PLNAME";
            // The item at index 1 is preselected.
            PickListProvider.EditorControl.SelectedItemIndex = 1;
            PickListProvider.EditorControl.DisplayMode = DropDownDisplayMode.DropDown;
            PickListProvider.EditorControl.DataBind();
        }
    }
    
    /// <summary>
    /// To control pagination
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void TemplateGrid_PageIndexChanged(object sender, PagingEventArgs e)
    {
        try
        {
            if (ViewState["SelectedFields"] != null)
            {
                lstFields = ViewState["SelectedFields"] as List<string>;
            }

            // Ticks on the page being left are recorded before rebinding, so selections on several
            // pages accumulate in ViewState.
            AddToSelectedFields();
            ViewState["SelectedFields"] = lstFields;
            BindData();
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Adds a controls selected to an global list
    /// </summary>
    private void AddToSelectedFields()
    {
        try
        {
            if (ViewState["SelectedFields"] != null)
            {
                lstFields = ViewState["SelectedFields"] as List<string>;
            }
            // Only the rows the grid holds now are checked: ticked ones are added and unticked
            // ones removed, while fields on other pages stay as recorded.
            foreach (GridRecord row in TemplateGrid.Rows)
            {
                if (row.Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("TRUE"))
                {
                    if (!lstFields.Contains(Convert.ToString(row.Items.FindItemByKey("FieldName").Value)))
                    {
                        lstFields.Add(Convert.ToString(row.Items.FindItemByKey("FieldName").Value));
                    }
                }
                else
                {
                    if (lstFields.Contains(Convert.ToString(row.Items.FindItemByKey("FieldName").Value)))
                    {
                        lstFields.Remove(Convert.ToString(row.Items.FindItemByKey("FieldName").Value));
                    }
                }
            }
            ViewState["SelectedFields"] = lstFields; // save it back to viewstate
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Select all rows
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void TemplateGrid_HeaderCheckBoxClicked(object sender, HeaderCheckBoxEventArgs e)
    {

    }

    /// <summary>
    /// Handles the activity if checkbox is clicked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CheckBoxClicked(object sender, EventArgs e)
    {
        try
        {
            DataTable dtData = new DataTable();
            dtData = (DataTable)TemplateGrid.DataSource;
            // Any value in the hidden field counts as a header click, and the handler then changes
            // nothing.
            bool bHeaderChecked = (string.IsNullOrEmpty(SelectHiddenField.Value)) ? false : true;
            if (!bHeaderChecked)
            {
                if (sender != null && dtData != null)
                {
                    for (int i = 0; i < dtData.Rows.Count; i++)
                    {
                        // Column 0 is Select, so every row in the table takes the select-all
                        // checkbox's state.
                        dtData.Rows[i][0] = ((System.Web.UI.WebControls.CheckBox)sender).Checked;
                    }
                    lstFields.Clear();//remove all items.
                    ViewState["SelectedFields"] = lstFields;
                    // The list is emptied in both cases; when the box is ticked, it is refilled
                    // from the ticks the grid's current rows show.
                    if (((System.Web.UI.WebControls.CheckBox)sender).Checked)
                    {
                        lstFields.Clear();
                        ViewState["SelectedFields"] = lstFields; // save it back to viewstate

                        AddToSelectedFields();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To initialize Grid row1
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void TemplateGrid_InitializeRow1(object sender, RowEventArgs e)
    {
        try
        {
            // Every row's first cell, the Select column, is set to false as the row is
            // initialized.
            e.Row.Items[0].Value = false;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To select a row
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSelect_Click(object sender, EventArgs e)
    {
        try
        {
            DataTable dtSelection = new DataTable();
            dtSelection = (DataTable)TemplateGrid.DataSource;
            if (SelectHiddenField != null && !string.IsNullOrEmpty(SelectHiddenField.Value) &&
                IndexField != null && !string.IsNullOrEmpty(IndexField.Value) &&
                dtSelection != null)
            {
                // "LOCCODE|true" gives the field name and the new tick state; the state is parsed
                // with Convert.ToBoolean, which ignores letter case.
                string[] strSelects = Convert.ToString(IndexField.Value).Split('|');
                // The update runs only when the field name exists in the grid table.
                DataRow[] drFindSelected = dtSelection.Select("FieldName ='" + Convert.ToString(strSelects[0]) + "'");
                if (drFindSelected.Length > 0)
                {
                    // A missing ViewState list leaves nothing to update, and null is written back.
                    lstFields = ViewState["SelectedFields"] as List<string>;
                    if (lstFields != null)//check for null
                    {
                        if (Convert.ToBoolean(strSelects[1]).Equals(true))
                        {
                            lstFields.Add(Convert.ToString(strSelects[0]));
                        }
                        else
                        {
                            lstFields.Remove(Convert.ToString(strSelects[0]));
                        }
                    }
                    ViewState["SelectedFields"] = lstFields; // save it back to viewstate
                }
                // The pair is cleared only when it was processed, while the select flag below is
                // cleared on every call.
                IndexField.Value = string.Empty;
            }
            SelectHiddenField.Value = string.Empty;

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To Read Validation
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnValidation_Click(object sender, EventArgs e)
    {
        try
        {
            DataTable dtValidation = (DataTable)TemplateGrid.DataSource;
            if (!string.IsNullOrEmpty(hiddenValidation.Value) && dtValidation != null)
            {

                // "ReadOnly|LOCCODE" sets the ReadOnly column to false on the first row whose
                // field name is LOCCODE; the first part must name a boolean column in the grid
                // table.
                string[] strvalidation = Convert.ToString(hiddenValidation.Value).Split('|');
                DataRow[] drFindvalidation = dtValidation.Select("FieldName='" + Convert.ToString(strvalidation[1]) + "'");
                if (drFindvalidation.Length > 0)
                {
                    drFindvalidation[0][Convert.ToString(strvalidation[0])] = false;
                }

            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #endregion Event Handlers
}
