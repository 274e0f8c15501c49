/*
 * Builds a sample-login form at run time from an XML template: each CONTROL element becomes a
 * Template, and each Template becomes a caption cell plus an input cell (text box, check box,
 * drop-down, or date box with a calendar popup) in ControlsTable. The parsed Template list is kept
 * in ViewState under "lstTemplate" and read again by PopulateControls, Validate and
 * UpdateTemplateList, which find controls by the TableName@FieldName IDs that GenerateUI assigns
 * and records in ControlName. Sample data comes from a SIMC object that PopulateLogSamples builds
 * and keeps in Session. Its first sample supplies initial field values, and its due-date option
 * decides whether the submission date or the collection date drives due-date recomputation.
 * LoadControls has to run on each request before the other public methods, because controls
 * created in code are not rebuilt by the page framework and must exist again before their values
 * or events can be read.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using LWPlatform;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Data;
using AjaxControlToolkit;
using System.Threading;
using System.Globalization;
using System.Web.UI.WebControls.WebParts;
using LWSIMCServer;
using WSLService;
using LWBusinessLayer;
using LWSIMCServer.LWDueDateEngine;

public partial class DynamicUI : System.Web.UI.UserControl
{
    /// <summary>
    /// Working list of templates. LoadControls fills it either from the XML or from ViewState, and
    /// ClearUI replaces it with an empty list.
    /// </summary>
    private List<Template> lstTemplate = new List<Template>();
    /// <summary>
    /// this function loads the controls 
    /// if loctemp is new then there will be no dynamic controls 
    /// this loads controls based on xmltemplate only for existed users
    /// </summary>  
    /// <param name="locCode"></param>
    /// <param name="xmlTemplate"></param> 
    public void LoadControls(string locCode, string xmlTemplate)
    {
        try
        {
            // The sample group is fetched through the web service only once per session and cached
            // under "logSamps". Later calls reuse it even when a different locCode is passed, for
            // as long as that key holds a value.
            SampleGroup thelogSamps = null;
            if (Session["logSamps"] == null)
            {
                thelogSamps = PopulateLogSamples(locCode);
                Session["logSamps"] = thelogSamps;
            }
            else
            {
                thelogSamps = (SampleGroup)Session["logSamps"];
            }


            // The XML is parsed only when ViewState holds no list yet. On postbacks the saved
            // list, with ControlType and ControlName already set, is reused and xmlTemplate is
            // ignored. The explicit bool and int casts of XAttribute throw when ReadOnly,
            // Mandatory, Upper or FieldSize is absent, while absent string attributes become null.
            if (ViewState["lstTemplate"] == null && xmlTemplate != null)
            {
                var xEle = from ele in XElement.Parse(xmlTemplate).Element("SampleLoginConfiguration").Elements("CONTROL")
                           select new Template
                           {
                               // The query is deferred and runs as the foreach below enumerates
                               // it. At that point GetFieldValue is called once per CONTROL
                               // element, seeding FieldValue from the first cached sample.
                               TableName = (string)ele.Attribute("TableName"),
                               FieldName = (string)ele.Attribute("FieldName"),
                               Alias = (string)ele.Attribute("Alias"),
                               PickList = (string)ele.Attribute("PickList"),
                               ReadOnly = (bool)ele.Attribute("ReadOnly"),
                               Mandatory = (bool)ele.Attribute("Mandatory"),
                               Upper = (bool)ele.Attribute("Upper"),
                               FieldType = (string)ele.Attribute("FieldType"),
                               FieldSize = (int)ele.Attribute("FieldSize"),
                               FieldValue = GetFieldValue(thelogSamps, ele),
                               ReportTemplateName = (string)ele.Attribute("ReportTemplateName"),
                               ReportTemplateFileName = (string)ele.Attribute("ReportTemplateFileName"),
                               LabelName = (string)ele.Attribute("LabelName"),
                               LabelFormat = (string)ele.Attribute("LabelFormat")
                           };

                foreach (var item in xEle)
                {
                    lstTemplate.Add(item);
                }
            }
            else
            {
                    lstTemplate = (List<Template>)ViewState["lstTemplate"];
            }
            // GenerateUI sets ControlType and ControlName on each template. Saving the list after
            // it keeps those values for PopulateControls, Validate and UpdateTemplateList.
            GenerateUI(lstTemplate);
            ViewState["lstTemplate"] = lstTemplate;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// generates controls dynamically based on the tempate file or database
    /// </summary>
    /// <param name="lstTemplate"></param>

    public void GenerateUI(List<Template> lstTemplate)
    {
        try
        {
            // Fields are laid out two per row. sameRow is true while the current row still has
            // room for a second field. A row is added to the table only after its second field, or
            // after the last field. For example, with 3 templates: the first starts a row, the
            // second completes it and the row is added, and the third starts a new row that is
            // added alone because templateNumber equals Count.
            bool sameRow = false;
            int templateNumber = 1;
            TableRow tableRow = null;
            // Sets ViewState["COMPUTE"] to COLDATE or SUBDATE before any date box is built,
            // because the date case below reads it to decide which box gets a change handler and a
            // client script.
            GetBasedDate();
            foreach (Template template in lstTemplate)
            {
                if (!sameRow)
                {
                    tableRow = new TableRow();
                    if (templateNumber != lstTemplate.Count)
                    {
                        sameRow = true;
                    }
                }
                else
                    sameRow = false;
                TableCell headerCell = new TableCell();
                Label fieldLabel = new Label();
                // An empty Alias falls back to FieldName as the caption.
                fieldLabel.Text = (template.Alias != "" ? template.Alias : template.FieldName);
                fieldLabel.CssClass = "DefaultFont";
                fieldLabel.Font.Bold = false;
                headerCell.Controls.Add(fieldLabel);
                // The asterisk is left off when FieldValue is "True" or "False", since those
                // fields are rendered as check boxes further down.
                if (template.Mandatory && template.FieldValue != "True" && template.FieldValue != "False")
                {
                    Label MLabel = new Label();
                    // The check-box branches look up this ID, TableName@FieldName plus "Label", to
                    // blank the marker.
                    MLabel.ID = template.TableName + "@" + template.FieldName + "Label";
                    MLabel.Text = "*";
                    MLabel.CssClass = "mandatoryLabelStyle";
                    headerCell.Controls.Add(MLabel);
                }
                headerCell.CssClass = "cellStyle";
                tableRow.Cells.Add(headerCell);


                switch (template.FieldType)
                {
                    case "System.DateTime":
                        TextBox dateTime = new TextBox();
                        // The box is disabled, so its text comes from the calendar popup,
                        // PopulateControls or the due-date handlers. The handlers look for the IDs
                        // SAMPLE@SUBDATE, SAMPLE@COLDATE, SAMPLE@DUEDATE and SAMPLE@RDUEDATE. Any
                        // date field whose ID matches one of these is updated by them.
                        dateTime.ID = template.TableName + "@" + template.FieldName;
                        dateTime.EnableViewState = true;
                        dateTime.Enabled = false;
                        dateTime.CssClass = "TextBoxes02";
                        dateTime.MaxLength = template.FieldSize;

                        // Only the date field named in ViewState["COMPUTE"] gets a server change
                        // handler. For example, with COMPUTE set to "COLDATE", COLDATE is wired to
                        // ColTextChanged and SUBDATE gets no handler.
                        if (template.FieldName == "SUBDATE" &&
                            template.FieldName == Convert.ToString(ViewState["COMPUTE"]) &&
                            Convert.ToString(ViewState["COMPUTE"]) == "SUBDATE")
                        {
                            dateTime.TextChanged += new EventHandler(SubTextChanged);
                        }
                        if (template.FieldName == "COLDATE" &&
                            template.FieldName == Convert.ToString(ViewState["COMPUTE"]) &&
                            Convert.ToString(ViewState["COMPUTE"]) == "COLDATE")
                        {
                            dateTime.TextChanged += new EventHandler(ColTextChanged);
                        }
                        TableCell dateTimeCell = new TableCell();
                        dateTimeCell.CssClass = "cellStyle";
                        dateTimeCell.Controls.Add(dateTime);
                        if (!template.ReadOnly)
                        {
                            // Read-only dates get no calendar button or extender, so only
                            // PopulateControls or the due-date handlers can fill them.
                            ImageButton cultureCalenderButton = new ImageButton();
                            cultureCalenderButton.Height = dateTime.Height;
                            cultureCalenderButton.ID = template.TableName + "@" + template.FieldName + "Button";
                            cultureCalenderButton.ImageUrl = "../Images/Calendar.gif";
                            DateTimeCalendarExtender calender = new DateTimeCalendarExtender();
                            calender.ID = template.TableName + "@" + template.FieldName + "Extender";
                            calender.TargetControlID = dateTime.ID;
                            calender.PopupButtonID = cultureCalenderButton.ID;
                            calender.PopupPosition = DateTimeCalendarPosition.Right;
                            // Both patterns come from the thread culture. The popup therefore
                            // writes dates in the same format that PopulateControls, Validate and
                            // the handlers parse with CultureInfo.CurrentCulture.
                            calender.Timeformat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;
                            calender.Format = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

                            if (ViewState["COMPUTE"] != null)
                            {
                                if (template.FieldName == "SUBDATE" && template.FieldName == Convert.ToString(ViewState["COMPUTE"]) &&
                                          Convert.ToString(ViewState["COMPUTE"]) == "SUBDATE")
                                {
                                    // Names a client-side script function to run when a date is
                                    // picked. It is set only on the field that drives due-date
                                    // computation.
                                    calender.OnClientDateSelectionChanged = "CalDueDateOnSubDate";
                                }
                                if (template.FieldName == "COLDATE" && template.FieldName == Convert.ToString(ViewState["COMPUTE"]) &&
                                         Convert.ToString(ViewState["COMPUTE"]) == "COLDATE")
                                {
                                    calender.OnClientDateSelectionChanged = "CalDueDateOnColDate";
                                }
                            }
                            dateTimeCell.Controls.Add(cultureCalenderButton);
                            dateTimeCell.Controls.Add(calender);
                        }
                        tableRow.Cells.Add(dateTimeCell);
                        // ControlType tells the later methods which control class to cast to, and
                        // ControlName tells them which ID to find.
                        template.ControlType = "TextBox";
                        template.ControlName = dateTime.ID;
                        break;
                    case "System.String":
                        // An empty PickList gives a free-text box. Any other value is the PLNAME
                        // of a pick list that is loaded into a drop-down.
                        if (template.PickList == "")
                        {

                            TextBox cTextBox = new TextBox();
                            cTextBox.ID = template.TableName + "@" + template.FieldName;
                            cTextBox.Enabled = (!template.ReadOnly);
                            cTextBox.CssClass = "TextBoxes02";
                            cTextBox.MaxLength = template.FieldSize;
                            // Upper replaces the usual TextBoxes02 class with UpperCase rather
                            // than adding to it.
                            if (template.Upper)
                                cTextBox.CssClass = "UpperCase";
                            TableCell cDataCell = new TableCell();
                            cDataCell.CssClass = "cellStyle";
                            cDataCell.Controls.Add(cTextBox);
                            tableRow.Cells.Add(cDataCell);
                            template.ControlType = "TextBox";
                            template.ControlName = cTextBox.ID;
                        }
                        else
                        {
                            DropDownList dd = new DropDownList();
                            dd.ID = template.TableName + "@" + template.FieldName;
                            dd.CssClass = "select_list_2";
                            if (template.Upper)
                                dd.CssClass = "UpperCase";
                            // A null table means the query failed. The drop-down is then left with
                            // no items, not even the "--Select--" entry.
                            DataTable dtPick = GetPickupList(template.PickList);
                            if (dtPick != null)
                            {
                                dd.DataSource = dtPick;
                                dd.DataValueField = "PLDESCR";
                                dd.DataTextField = "PLDESCR";
                                dd.DataBind();
                                // Validate treats this placeholder at index 0 as no selection when
                                // the field is mandatory.
                                dd.Items.Insert(0, "--Select--");
                            }
                            TableCell ddCell = new TableCell();

                            ddCell.CssClass = "cellStyle";
                            ddCell.Controls.Add(dd);
                            tableRow.Cells.Add(ddCell);
                            template.ControlType = "DropDownList";
                            template.ControlName = dd.ID;
                        }
                        break;
                    case "System.Int16":
                    case "System.Int32":
                    case "System.Int64":
                    case "System.Byte":
                    case "System.Boolean":
                        // Integer and boolean fields become check boxes only when their seeded
                        // value is exactly "True" or "False". Any other value, including empty,
                        // gives a numeric text box.
                        if (template.FieldValue == "True" || template.FieldValue == "False")
                        {
                            // Clears the asterisk label if one is found for this field, so the
                            // check box shows no mandatory marker.
                            Label cLabel = (Label)tableRow.FindControl(template.TableName + "@" + template.FieldName + "Label");
                            if (cLabel != null) { cLabel.Text = ""; }
                            CheckBox cCheckBox = new CheckBox();
                            cCheckBox.ID = template.TableName + "@" + template.FieldName;
                            cCheckBox.Enabled = (!template.ReadOnly);
                            cCheckBox.CssClass = "InputControl";
                            TableCell cCell = new TableCell();
                            cCell.CssClass = "cellStyle";
                            cCell.Controls.Add(cCheckBox);
                            tableRow.Cells.Add(cCell);
                            template.ControlType = "CheckBox";
                            template.ControlName = cCheckBox.ID;
                        }
                        else
                        {
                            TextBox textBox = new TextBox();
                            textBox.ID = template.TableName + "@" + template.FieldName;
                            textBox.CssClass = "TextBoxes02";
                            textBox.MaxLength = template.FieldSize;


                            TableCell tableCell = new TableCell();
                            tableCell.CssClass = "cellStyle";
                            tableCell.Controls.Add(textBox);


                            if (!template.ReadOnly)
                            {
                                FilteredTextBoxExtender numeric = new FilteredTextBoxExtender();
                                numeric.ID = template.TableName + "@" + template.FieldName + "Extender";
                                // FilterTypes.Numbers allows only digits to be typed, so a minus
                                // sign or separator cannot be entered in this box.
                                numeric.FilterType = FilterTypes.Numbers;
                                numeric.TargetControlID = template.TableName + "@" + template.FieldName;
                                tableCell.Controls.Add(numeric);

                            }
                            else
                                textBox.Enabled = false;

                            tableRow.Cells.Add(tableCell);
                            template.ControlType = "TextBox";
                            template.ControlName = textBox.ID;
                        }
                        break;
                    case "System.Single":
                    case "System.Double":
                    case "System.Decimal":
                        // These four field names are shown as check boxes whatever their seeded
                        // value. All other Single, Double and Decimal fields get a filtered text
                        // box.
                        if (template.FieldName == "DOVAL" || template.FieldName == "DCOPY" ||
                             template.FieldName == "DOINV" || template.FieldName == "DOSPEC")
                        {
                            Label cLabel = (Label)tableRow.FindControl(template.TableName + "@" + template.FieldName + "Label");
                            if (cLabel != null) { cLabel.Text = ""; }
                            CheckBox cCheckBox = new CheckBox();
                            cCheckBox.ID = template.TableName + "@" + template.FieldName;
                            cCheckBox.Enabled = (!template.ReadOnly);
                            cCheckBox.CssClass = "InputControl";
                            TableCell cCell = new TableCell();
                            cCell.CssClass = "cellStyle";
                            cCell.Controls.Add(cCheckBox);
                            tableRow.Cells.Add(cCell);
                            template.ControlType = "CheckBox";
                            template.ControlName = cCheckBox.ID;
                        }
                        else
                        {
                            TextBox textBox = new TextBox();
                            textBox.ID = template.TableName + "@" + template.FieldName;
                            textBox.CssClass = "TextBoxes02";
                            if (template.Upper) textBox.CssClass = "UpperCase";
                            textBox.MaxLength = template.FieldSize;


                            TableCell tableCell = new TableCell();
                            tableCell.CssClass = "cellStyle";
                            tableCell.Controls.Add(textBox);

                            if (!template.ReadOnly)
                            {
                                FilteredTextBoxExtender FTBE = new FilteredTextBoxExtender();
                                FTBE.ID = template.TableName + "@" + template.FieldName + "Extender";
                                FTBE.FilterType = FilterTypes.Custom | FilterTypes.Numbers;
                                // Adds the current culture's decimal and group separators to the
                                // allowed digits. For example, under en-US a user may type
                                // 1,234.5.
                                FTBE.ValidChars = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + NumberFormatInfo.CurrentInfo.NumberGroupSeparator;
                                FTBE.TargetControlID = template.TableName + "@" + template.FieldName;
                                tableCell.Controls.Add(FTBE);
                            }
                            else
                                textBox.Enabled = false;

                            tableRow.Cells.Add(tableCell);
                            template.ControlType = "TextBox";
                            template.ControlName = textBox.ID;
                        }
                        break;
                }
                // The counter must advance for every template, including one whose FieldType
                // matched no case and so added only a caption cell. Otherwise the comparison with
                // Count that closes the last row would be off.
                templateNumber++;

                // A row is added to the table only once it is closed. A template with an unmatched
                // FieldType still takes up its slot in the row.
                if (!sameRow)
                    ControlsTable.Rows.Add(tableRow);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
    /// <summary>
    /// clears the user interface and remove all from control table
    /// </summary>

    public void ClearUI()
    {
        try
        {
            // With the ViewState list removed, the next LoadControls call parses the XML template
            // again instead of reusing the old list.
            lstTemplate = new List<Template>();
            ViewState["lstTemplate"] = null;
            ControlsTable.Rows.Clear();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// populate all controls using data coming from different methods
    /// based on data
    /// </summary>
    /// <param name="locCode"></param>
    /// <param name="logSamp"></param>

    public void PopulateControls(string locCode, Sample logSamp)
    {
        try
        {



            // Depends on LoadControls having already stored the list, with its ControlName values,
            // in ViewState.
            lstTemplate = (List<Template>)ViewState["lstTemplate"];

            foreach (Template template in lstTemplate)
            {
                if (template.TableName != "SUSERFLDS")
                {
                    List<PropertyInfo> sampleProps = new List<PropertyInfo>();
                    sampleProps.AddRange(typeof(Sample).GetProperties());
                    // Template field names are matched to Sample properties ignoring case, so
                    // FieldName SUBDATE matches the property SubDate. A name with no matching
                    // property leaves FieldValue unchanged.
                    PropertyInfo aProp = sampleProps.Find(p => template.FieldName.ToUpper().Equals(p.Name.ToUpper()));
                    if (aProp != null)
                    {
                        // A null property value becomes an empty string. Other values use their
                        // ToString form, which gives "True" or "False" for bool and a
                        // culture-formatted string for DateTime.
                        template.FieldValue = aProp.GetValue(logSamp, null) == null ? "" : aProp.GetValue(logSamp, null).ToString();
                    }
                }
                else
                {
                    // Fields from the SUSERFLDS table are looked up among the sample's user fields
                    // by name, again ignoring case, and take that field's CurrentValue.
                    List<UserField> sampleProps = new List<UserField>();
                    sampleProps.AddRange(logSamp.SampleUserFields);
                    UserField aProp = sampleProps.Find(uField => template.FieldName.ToUpper().Equals(uField.Name.ToUpper()));
                    if (aProp != null)
                    {
                        template.FieldValue = (aProp as UserField).CurrentValue;
                    }
                }
                switch (template.ControlType)
                {
                    case "TextBox":
                        TextBox cTextBox = (TextBox)ControlsTable.FindControl(template.ControlName);
                        if (template.FieldType == "System.DateTime")
                        {
                            // Dates are parsed in the current culture and shown as short date, a
                            // space, then short time. This is the same layout the due-date
                            // handlers write.
                            cTextBox.Text = (string.IsNullOrEmpty(template.FieldValue) ? "" : DateTime.Parse(template.FieldValue, CultureInfo.CurrentCulture).ToShortDateString()
                                               + " " + DateTime.Parse(template.FieldValue, CultureInfo.CurrentCulture).ToShortTimeString());
                        }
                        else
                        {
                            cTextBox.Text = template.FieldValue;
                        }
                        break;
                    case "CheckBox":
                        CheckBox cCheckBox = (CheckBox)ControlsTable.FindControl(template.ControlName);
                        // Only the exact string "True" checks the box. Values such as "true", "1"
                        // or an empty string leave it unchecked.
                        cCheckBox.Checked = (template.FieldValue == "True" ? true : false);
                        break;
                    case "DropDownList":
                        DropDownList cDropDownList = (DropDownList)ControlsTable.FindControl(template.ControlName);
                        // Setting Text on a drop-down selects the item whose value equals
                        // FieldValue. Items use PLDESCR as their value, so the stored text has to
                        // be one of the pick-list descriptions.
                        cDropDownList.Text = template.FieldValue;
                        break;
                }

            }
            // Saves the list back so the FieldValues just read from logSamp are available on the
            // next postback.
            ViewState["lstTemplate"] = lstTemplate;

        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    /// <summary>
    /// if set in xml  for computing duedate based on create and sampled then will check for the same 
    /// in this method.
    /// </summary>

    private void GetBasedDate()
    {
        try
        {
            // Does nothing when no location is selected, leaving any earlier ViewState["COMPUTE"]
            // in place.
            if (Session["SelLocCode"] != null && Convert.ToString(Session["SelLocCode"]) != "")
            {
                // Called for its side effect: it builds a new SIMC and stores it in
                // Session["SampleLoginSIMC"], which the next line reads. The returned group is not
                // used.
                PopulateLogSamples(Convert.ToString(Session["SelLocCode"]));
                SIMC aSimc = (SIMC)Session["SampleLoginSIMC"];
                // Samples in the group are keyed as SAMPLE_ plus the location code, for example
                // SAMPLE_LAB1 for location LAB1. If no sample has that key, COMPUTE is not set.
                if (aSimc.SampGroup.Samps.GetItem("SAMPLE_" + Convert.ToString(Session["SelLocCode"])) != null)
                {
                    // A DueOpt of "C" makes the collection date drive due dates. Any other value,
                    // including null (which Convert.ToString turns into an empty string), selects
                    // the submission date.
                    if (Convert.ToString(aSimc.SampGroup.Samps.GetItem("SAMPLE_" + Convert.ToString(Session["SelLocCode"])).DueOpt) == "C")
                    {
                        ViewState["COMPUTE"] = "COLDATE";
                    }
                    else
                    {
                        ViewState["COMPUTE"] = "SUBDATE";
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
    /// gets the fieldvalue from sample group 
    /// </summary>
    /// <param name="thelogSamps"></param>
    /// <param name="ele"></param>
    /// <returns></returns>

    private string GetFieldValue(SampleGroup thelogSamps, XElement ele)
    {
        try
        {
            string table_Name = (string)ele.Attribute("TableName");
            string fieldName = (string)ele.Attribute("FieldName");
            string templateValue = "";
            // Only the first sample of the group is consulted. With no sample group, no samples,
            // or no matching property or user field, the returned value stays an empty string.
            if (thelogSamps != null)
            {
                if (table_Name != "SUSERFLDS")
                {
                    List<PropertyInfo> sampleProps = new List<PropertyInfo>();
                    if (thelogSamps.Samps.Count > 0)
                    {
                        sampleProps.AddRange(typeof(Sample).GetProperties());
                        PropertyInfo aProp = sampleProps.Find(p => fieldName.ToUpper().Equals(p.Name.ToUpper()));
                        if (aProp != null)
                        {
                            templateValue = aProp.GetValue(thelogSamps.Samps[0], null) == null ? "" : aProp.GetValue(thelogSamps.Samps[0], null).ToString();
                        }
                    }
                }
                else
                {
                    List<UserField> sampleProps = new List<UserField>();
                    if (thelogSamps.Samps.Count > 0)
                    {
                        sampleProps.AddRange(thelogSamps.Samps[0].SampleUserFields);
                        UserField aProp = sampleProps.Find(uField => fieldName.ToUpper().Equals(uField.Name.ToUpper()));
                        if (aProp != null)
                        {
                            templateValue = (aProp as UserField).CurrentValue;
                        }
                    }
                }
            }
            return templateValue;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// gets the picklist based on the plname 
    /// </summary>
    /// <param name="plName"></param>
    /// <returns></returns>
    private DataTable GetPickupList(string plName)
    {
        string sqlPickup = string.Empty;
        // The session's authentication object supplies the database connection. On the error path
        // it also supplies the database type used to format the logged SQL.
        WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
        try
        {
            Database aDatabase = authenticateObject.CreateDatabase();
            DataSet dsPickup = new DataSet();
            // PLNAME is passed as a bound parameter, with its placeholder syntax taken from
            // BuildParameterName for the active database. Rows with PLITEMNO 0 are left out of the
            // result.
            sqlPickup = "SELECT PLDESCR FROM  PICKLISTS " +
                        "WHERE PLITEMNO != 0 " +
                        "AND PLNAME=" + aDatabase.BuildParameterName("PLNAME");

            DbCommand pickupCommand = aDatabase.GetSqlStringCommand(sqlPickup);
            aDatabase.AddInParameter(pickupCommand, "PLNAME", DbType.String, plName);
            dsPickup = aDatabase.ExecuteDataSet(pickupCommand);
            // Only the PLDESCR column is selected, and GenerateUI binds that column as both the
            // value and the text of each item.
            return dsPickup.Tables[0];

        }
        catch (Exception ex)
        {
            // Attaches the SQL text to the exception under the key LASTSQL unless a non-null entry
            // is already there. The exception then stops here and null is returned, which
            // GenerateUI handles by leaving the drop-down unbound.
            if (!ex.Data.Contains("LASTSQL")) ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sqlPickup, authenticateObject.DatabaseType));
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sqlPickup, authenticateObject.DatabaseType);
            }

            return null;
        }
    }
    /// <summary>
    /// validates the dynamic ui controls for valid data  
    /// </summary>
    /// <returns></returns>
    public string Validate()
    {
        // Reads the list saved in ViewState, not the lstTemplate field. It returns the first
        // failure message, or an empty string when every editable field passes, and never checks
        // read-only fields.
        List<Template> lstTemplate = (List<Template>)ViewState["lstTemplate"];
        string alias, controlValue;
        try
        {
            foreach (Template template in lstTemplate)
            {
                if (!template.ReadOnly)
                {
                    alias = (template.Alias != "" ? template.Alias : template.FieldName);
                    controlValue = "";
                    switch (template.FieldType)
                    {
                        case "System.String":
                        case "System.Int16":
                        case "System.Int32":
                        case "System.Int64":
                        case "System.Byte":
                        case "System.DateTime":
                        case "System.Single":
                        case "System.Double":
                        case "System.Decimal":

                            // Fields shown as check boxes are skipped here, so their controlValue
                            // stays empty for the parse checks below.
                            if (template.FieldValue != "True" && template.FieldValue != "False" && template.ControlType != "CheckBox")
                            {
                                // The text box branch runs when the control found is a TextBox or
                                // when the field has no pick list. An empty box fails only when
                                // the field is mandatory.
                                if (ControlsTable.FindControl(template.TableName + "@" + template.FieldName).GetType().Name.Equals("TextBox") || template.PickList == "")
                                {
                                    TextBox cTextBox = (TextBox)ControlsTable.FindControl(template.TableName + "@" + template.FieldName);
                                    if (cTextBox != null) { controlValue = cTextBox.Text; }
                                    if (controlValue == "" && template.Mandatory)
                                    {
                                        return "Please enter value for " + alias;
                                    }
                                }
                                else if (ControlsTable.FindControl(template.TableName + "@" + template.FieldName).GetType().Name.Equals("DropDownList") ||
                                         template.PickList != "")
                                {
                                    // A drop-down's Text is its selected value, so "--Select--"
                                    // means the placeholder is still chosen.
                                    DropDownList cDropDownList = (DropDownList)ControlsTable.FindControl(template.TableName + "@" + template.FieldName);
                                    controlValue = cDropDownList.Text;
                                    if (controlValue == "--Select--" && template.Mandatory)
                                    {
                                        return "Please select value for " + alias;
                                    }
                                }
                            }
                            break;
                    }
                    int intR;
                    short shortR;
                    byte byteR;
                    long longR;
                    float floatR;
                    DateTime dateR;

                    // A parse failure counts only for mandatory fields, so an optional field
                    // holding text that does not parse still passes. For example, a mandatory Byte
                    // field holding 300 fails because byte accepts only 0 to 255.
                    switch (template.FieldType)
                    {
                        case "System.Int32":
                            if (!int.TryParse(controlValue, out intR) && template.Mandatory)
                            {
                                return "Please enter valid value for " + alias;
                            }
                            break;
                        case "System.Int16":
                            // Int16 fields shown as check boxes skip the parse, since their
                            // controlValue was left empty above.
                            if (template.ControlType != "CheckBox" && !short.TryParse(controlValue, out shortR) && template.Mandatory)
                            {
                                return "Please enter valid value for " + alias;
                            }
                            break;
                        case "System.Byte":
                            if (!byte.TryParse(controlValue, out byteR) && template.Mandatory)
                            {
                                return "Please enter valid value for " + alias;
                            }
                            break;
                        case "System.Int64":
                            if (!long.TryParse(controlValue, out longR) && template.Mandatory)
                            {
                                return "Please enter valid value for " + alias;
                            }
                            break;
                        case "System.Decimal":
                        case "System.Single":
                        case "System.Double":
                            if (template.FieldName == "DOVAL" || template.FieldName == "DCOPY" ||
                                 template.FieldName == "DOINV" || template.FieldName == "DOSPEC")
                            {
                                // The four flag fields skip the parse when their ControlType is
                                // CheckBox, which GenerateUI sets for these names.
                                if (template.ControlType != "CheckBox" && !short.TryParse(controlValue, out shortR) && template.Mandatory)
                                {
                                    return "Please enter valid value for " + alias;
                                }
                            }
                            else
                            {
                                // Single, Double and Decimal values are all checked with
                                // float.TryParse, which uses the current culture's separators.
                                if (!float.TryParse(controlValue, out floatR) && template.Mandatory)
                                {
                                    return "Please enter valid value for " + alias;
                                }
                            }
                            break;
                        case "System.DateTime":
                            // Dates have to parse in the current culture. The short date plus
                            // short time text written by PopulateControls and the handlers meets
                            // this.
                            if (!DateTime.TryParse(controlValue, CultureInfo.CurrentCulture, DateTimeStyles.None, out dateR) && template.Mandatory)
                            {
                                return "Please enter valid value for " + alias;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            return "";
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Update template
    ///this  updates the local xml with control  values
    /// </summary>
    /// <returns></returns>
    public List<Template> UpdateTemplateList()
    {
        try
        {
            // Copies each control's current value into its template's FieldValue. A template whose
            // control is not found keeps its old value.
            lstTemplate = (List<Template>)ViewState["lstTemplate"];
            foreach (Template template in lstTemplate)
            {
                switch (template.ControlType)
                {
                    case "TextBox":
                        TextBox cTextBox = (TextBox)ControlsTable.FindControl(template.ControlName);
                        if (cTextBox != null)
                        {
                            template.FieldValue = cTextBox.Text;
                        }
                        break;
                    case "CheckBox":
                        CheckBox cCheckBox = (CheckBox)ControlsTable.FindControl(template.ControlName);
                        if (cCheckBox != null)
                        {
                            // bool.ToString gives "True" or "False", the same strings that
                            // GenerateUI and PopulateControls test for.
                            template.FieldValue = cCheckBox.Checked.ToString();
                        }
                        break;
                    case "DropDownList":
                        DropDownList cDropDownList = (DropDownList)ControlsTable.FindControl(template.ControlName);
                        if (cDropDownList != null)
                        {
                            template.FieldValue = cDropDownList.Text;
                        }
                        break;
                }
            }
            return lstTemplate;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// this method gets all the simcgroup with data 
    /// by passing the locationcode of user control 
    /// </summary>
    /// <param name="locCode"></param>
    /// <returns></returns>
    public SampleGroup PopulateLogSamples(string locCode)
    {
        try
        {
            SampleGroup aSampleGroup = null;
            // An empty or null location code returns null without calling the service.
            if (!string.IsNullOrEmpty(locCode))
            {
                SampleLoginService WSL = new SampleLoginService();
                WebAuthentication aWebAuthentication = (WebAuthentication)Session["authenticateObject"];
                // The SIMC is built from the session user's credentials and a database object of
                // its own. GetBasedDate and the date change handlers later reuse it through the
                // session.
                SIMC sampleLoginSimc = new SIMC(aWebAuthentication.UserInitials, aWebAuthentication.DatabaseName,
                    aWebAuthentication.DatabaseType, aWebAuthentication.CreateDatabase());

                {
                    sampleLoginSimc.TheUserInfo.DataFolderPath = aWebAuthentication.DataPath;
                }
                // The service is given the upper-cased location code and returns that location's
                // sample group as XML, which is loaded into the SIMC's group.
                string sampleXML = WSL.CreateSampleXML(locCode.ToUpper(), aWebAuthentication.UserInitials, aWebAuthentication.Password,
                    aWebAuthentication.DatabaseName, aWebAuthentication.DatabaseType, aWebAuthentication.UserID, aWebAuthentication.ConnectionString);

                sampleLoginSimc.SampGroup.LoadFromXML(sampleXML);
                aSampleGroup = sampleLoginSimc.SampGroup;
                // Replaces any SIMC already stored under this session key.
                Session["SampleLoginSIMC"] = sampleLoginSimc;
            }
            return aSampleGroup;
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
            if (Session["UserName"] == null)
            {
                // A request whose session has no UserName is sent back to the login page. Errors
                // here are logged rather than rethrown.
                Response.Redirect("../Login.aspx");
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ERROR_WITH_DATA.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    protected void SubTextChanged(object sender, EventArgs e)
    {
        try
        {
            // The new date is read from HiddenField1, not from the text box; the text box only has
            // to be non-empty. Nothing happens when there is no hidden value or no SIMC in the
            // session.
            if (!string.IsNullOrEmpty(HiddenField1.Value) && Session["SampleLoginSIMC"] != null)
            {
                SIMC aSimc = (SIMC)Session["SampleLoginSIMC"];
                UserInfo theUInfo = aSimc.TheUserInfo;
                Database theConnection = aSimc.TheConnection;

                TextBox tbAccDate = (TextBox)ControlsTable.FindControl("SAMPLE@SUBDATE");
                if (tbAccDate != null)
                {
                    if (Convert.ToString(tbAccDate.Text) != "")
                    {
                        // Sets the sample's submission date and recomputes due dates for that one
                        // sample. It then writes DueDate and RDueDate into their boxes as short
                        // date, a space, then short time.
                        aSimc.SampGroup.Samps.GetItem("SAMPLE_" + Convert.ToString(Session["SelLocCode"])).SubDate =
                                        DateTime.Parse(Convert.ToString(HiddenField1.Value), CultureInfo.CurrentCulture);
                        DueDateEngine dueDateEngine = new DueDateEngine(theUInfo, theConnection);
                        // The group returned by RecomputeDueDatesForSample is stored back on the
                        // SIMC, and the updated dates below are read from that returned group.
                        aSimc.SampGroup = dueDateEngine.RecomputeDueDatesForSample(aSimc.SampGroup,
                            "SAMPLE_" + Convert.ToString(Session["SelLocCode"]));
                        DateTime dueDate = aSimc.SampGroup.Samps.GetItem("SAMPLE_" + Convert.ToString(Session["SelLocCode"])).DueDate;
                        TextBox tbDueDate = (TextBox)ControlsTable.FindControl("SAMPLE@DUEDATE");
                        if (tbDueDate != null) { tbDueDate.Text = dueDate.ToShortDateString() + " " + dueDate.ToShortTimeString(); }

                        DateTime rDueDate = aSimc.SampGroup.Samps.GetItem("SAMPLE_" + Convert.ToString(Session["SelLocCode"])).RDueDate;
                        TextBox tbRDueDate = (TextBox)ControlsTable.FindControl("SAMPLE@RDUEDATE");
                        if (tbRDueDate != null) { tbRDueDate.Text = rDueDate.ToShortDateString() + " " + rDueDate.ToShortTimeString(); }

                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Failures, such as a hidden value that does not parse or a sample missing under its
            // key, are logged to the database and not rethrown. The due-date boxes then keep their
            // old text.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ERROR_WITH_DATA.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }


    protected void ColTextChanged(object sender, EventArgs e)
    {
        try
        {
            // Same flow as SubTextChanged, but it reads the collection date box and sets ColDate.
            // It is wired only when ViewState["COMPUTE"] is COLDATE.
            if (!string.IsNullOrEmpty(HiddenField1.Value) && Session["SampleLoginSIMC"] != null)
            {
                SIMC aSimc = (SIMC)Session["SampleLoginSIMC"];
                UserInfo theUInfo = aSimc.TheUserInfo;
                Database theConnection = aSimc.TheConnection;

                TextBox tbAccDate = (TextBox)ControlsTable.FindControl("SAMPLE@COLDATE");
                if (tbAccDate != null)
                {
                    if (Convert.ToString(tbAccDate.Text) != "")
                    {
                        // The hidden value is parsed in the current culture, the same culture the
                        // calendar popup formats dates with.
                        aSimc.SampGroup.Samps.GetItem("SAMPLE_" + Convert.ToString(Session["SelLocCode"])).ColDate =
                                        DateTime.Parse(Convert.ToString(HiddenField1.Value), CultureInfo.CurrentCulture);

                        DueDateEngine dueDateEngine = new DueDateEngine(theUInfo, theConnection);
                        aSimc.SampGroup = dueDateEngine.RecomputeDueDatesForSample(aSimc.SampGroup,
                            "SAMPLE_" + Convert.ToString(Session["SelLocCode"]));

                        DateTime dueDate = aSimc.SampGroup.Samps.GetItem("SAMPLE_" + Convert.ToString(Session["SelLocCode"])).DueDate;
                        TextBox tbDueDate = (TextBox)ControlsTable.FindControl("SAMPLE@DUEDATE");
                        if (tbDueDate != null) { tbDueDate.Text = dueDate.ToShortDateString() + " " + dueDate.ToShortTimeString(); }

                        DateTime rDueDate = aSimc.SampGroup.Samps.GetItem("SAMPLE_" + Convert.ToString(Session["SelLocCode"])).RDueDate;
                        TextBox tbRDueDate = (TextBox)ControlsTable.FindControl("SAMPLE@RDUEDATE");
                        if (tbRDueDate != null) { tbRDueDate.Text = rDueDate.ToShortDateString() + " " + rDueDate.ToShortTimeString(); }

                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Errors are logged rather than rethrown, so the page still renders with the previous
            // due dates.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ERROR_WITH_DATA.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
}
