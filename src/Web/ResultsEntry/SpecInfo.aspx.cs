/*
 * Builds a read-only page that lists the special-info fields of either a whole sample or one of
 * its analyses. Page_Load takes the connection and user details from the authentication object in
 * session and reads SampNo and CompName from the request. It then looks up the sample in the SIMC
 * object held in session and, on the first request only, picks a path: "_SAMPLE_" renders the
 * sample's first SI form, and any other name renders the first SI form of the matching analysis.
 * Both populate methods walk the fields in order, map each DataType code to a label plus a
 * disabled control, and append the rows to SpecInfoTable through AddTableRow. The button handler
 * only asks the browser to run CloseWindow.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LWSIMCServer;
using Microsoft.Practices.EnterpriseLibrary.Data;

/// <summary>
/// Displays SampleInfo or AnalysisInfo depending on the ComponentName.
/// IF ComponentName = _SAMPLE_ then it displays SampleSpecInfo
/// Else it displays SpecInfo based on ComponentName.
/// </summary>
public partial class ResultsEntry_SpecInfo : System.Web.UI.Page
{
    /// <summary>
    /// Set from the "SampNo" request value on every load, then used both as the key for the sample
    /// lookup and in the page title.
    /// </summary>
    string strSampleNo;    
    /// <summary>
    /// Set from the "CompName" request value. It is compared case-sensitively with "_SAMPLE_" and
    /// with upper-cased analysis codes, so a lower-case name can never match an analysis.
    /// </summary>
    string ComponentName;

    /// <summary>
    /// These connection and user details are copied from the session's authentication object on
    /// every request, and are then passed together into the UserInfo constructor.
    /// </summary>
    string DBName;
    string DBType;
    string strUserInitial;
    string strPassword;
    /// <summary>
    /// User id taken from the authentication object. It is the last argument passed to UserInfo.
    /// </summary>
    int intUserNo;

    /// <summary>
    /// Not created here. It is cast from Session["SIMCOBJ"] on each request, so it must already be
    /// stored in session before this page loads, and the sample lookup depends on it.
    /// </summary>
    LWSIMCServer.SIMC theSIMC;
    /// <summary>
    /// Rebuilt on every request through CreateDatabase on the authentication object, so it lives no
    /// longer than one request.
    /// </summary>
    Database theConn;

    /// <summary>
    /// The sample found by number in Page_Load and read by both populate methods. PopulateSpecInfo
    /// renders nothing when it is null.
    /// </summary>
    LWSIMCServer.Sample theCurrentSample;
    /// <summary>
    /// Set inside PopulateAnalysisSpecInfo to the first analysis whose upper-cased code equals
    /// ComponentName. It stays null when none matches.
    /// </summary>
    LWSIMCServer.AssignedAnalysis theAssignedAnalysis;
    
    /// <summary>
    /// Built from the five credential fields in Page_Load on every request.
    /// </summary>
    LWSIMCServer.UserInfo theUserInfo;

    /// <summary>
    /// The setter to set the specified style for the control
    /// </summary>
    /// <param name="fInfo">Control for which the Font has to be decided</param>
    /// <param name="fontName">Font name</param>
    /// <param name="fontSize">Font Size</param>
    private void SetFontInfo(ref FontInfo fInfo, string fontName, double fontSize)
    {
        // FontInfo is passed by ref, so the name and size are written to the caller's FontInfo.
        // Any exception is rethrown to the caller.
        try
        {
            fInfo.Name = fontName;
            // The size is taken as points, so 10 becomes a 10pt font, not 10px.
            fInfo.Size = new FontUnit(fontSize, UnitType.Point);
        }
        catch (Exception Owin)
        {
            throw Owin;
        }
    }

    /// <summary>
    /// To dynamically create a Table row with a label and a control in a single cell.
    /// </summary>
    /// <param name="displayLabel">Data information</param>
    /// <param name="ctrl">Control to be added</param>
    private void AddTableRow(Label displayLabel, Control ctrl)
    {
        // Each call adds exactly one two-cell row to the end of SpecInfoTable. The label goes in
        // the left cell and the optional control in the right cell.
        try
        {

            // The row is built in full before it joins the table, so every cell's alignment and
            // contents are set first.
            TableRow specInfoRow = new TableRow();
            specInfoRow.Cells.Add(new TableCell()); 
            // The left cell is right-aligned so that labels line up against their controls in the
            // next column.
            specInfoRow.Cells[0].HorizontalAlign = HorizontalAlign.Right; 
            specInfoRow.Cells.Add(new TableCell());
            specInfoRow.Cells[1].HorizontalAlign = HorizontalAlign.Left;
            specInfoRow.Cells[0].Controls.Add(displayLabel);
            // Turning off wrap keeps long labels on one line. The column then widens to fit the
            // longest label.
            specInfoRow.Cells[0].Wrap = false;
            // With a null control the second cell stays empty. Header rows and free-text rows
            // depend on this to show only a label.
            if (ctrl != null)
            {
                specInfoRow.Cells[1].Controls.Add(ctrl); //Only LC type object is supplied as NULL
            }
            // Rows are appended in call order, so the table shows fields in the same order as
            // their SI form.
            SpecInfoTable.Rows.Add(specInfoRow); 

        }
        catch (Exception Owin)
        {
            throw Owin;
        }

    }

    /// <summary>
    /// To Populate SampleSpecInfo
    /// Information in the SI fields of the Sample is populated into the table
    /// </summary>
    /// <param name="sampNo">Sample No</param>
    /// <param name="aCode">Analysis code</param>
    private void PopulateSpecInfo(string sampNo, string aCode)
    {        
        // Builds the rows from theCurrentSample's first SI form. The method reads the sample
        // field, not its parameters, so the sample must be looked up before it is called.
        try
        {

            // With no sample found for the number, no rows are added and the table keeps only what
            // the markup defines.
            if (theCurrentSample != null)
            {
                // Only SampleSIForms[0] is read, and any further forms are ignored. A form with
                // zero fields adds no rows.
                if (theCurrentSample.SampleSIForms[0].TheSIFields.Count > 0)
                {
                    // The loop index also forms the control IDs, so a field at position 3 gives
                    // "txt_3" or "DDL3", which stay unique within one render.
                    for (int counter = 0; counter < theCurrentSample.SampleSIForms[0].TheSIFields.Count; counter++)
                    {

                        // The DataType code picks the control. Codes not matched by any branch
                        // below add no row at all, and an "LC" field is treated as the header only
                        // when its FieldNo is 0.
                        if (theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType == "LC" && theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldNo == 0)
                        {
                            //Special as opposed to other common SpecInfo types. 
                            //First row with information regarding SI field is displayed in this row
                            SpecialInfoHeaderLabel.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType;
                            // The header reuses the SpecialInfoHeaderLabel declared in the page
                            // markup rather than a new Label, so its text comes from the field's
                            // Label.
                            SpecialInfoHeaderLabel.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            SpecialInfoHeaderLabel.CssClass = "DefaultFont";
                            // A null control makes this a single-label header row.
                            AddTableRow(SpecialInfoHeaderLabel, null);

                        }
                        else if (theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType == "LC" && theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldNo != 0)
                        {
                            //Label field, Readonly textbox
                            Label fieldLabel = new Label();
                            // On these rows the label's tooltip shows the DataType code, while the
                            // textbox tooltip shows the label text.
                            fieldLabel.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            TextBox fieldTextBox = new TextBox();
                            // The ID comes from the field's position in the list, not from
                            // FieldNo, so it stays unique even when FieldNo values repeat.
                            fieldTextBox.ID = "txt_" + counter.ToString();
                            fieldTextBox.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            // The pixel width is FieldLength divided by 15 with integer division.
                            // For example, 300 gives 20px and 44 gives 2px, and any value below 15
                            // gives 0.
                            fieldTextBox.Width = System.Web.UI.WebControls.Unit.Pixel(theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldLength / 15); //set field length of the component
                            // The character limit comes from the field's Width property, which is
                            // separate from FieldLength, so the visible size and the allowed
                            // length can differ.
                            fieldTextBox.MaxLength = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Width;
                            // FieldNo is cast to short for the tab order. A value above 32767
                            // would wrap to a negative number in unchecked code.
                            fieldTextBox.TabIndex = (short)theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldNo;
                            // The stored value is shown as the box's text, unchanged.
                            fieldTextBox.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].CurrentValue;
                            // A disabled box cannot be edited, and browsers do not post its value
                            // back, so this page shows values without saving them.
                            fieldTextBox.Enabled = false;
                            fieldTextBox.CssClass = "DefaultFont";
                            AddTableRow(fieldLabel, fieldTextBox);

                        }
                        else if (theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType == "FT")
                        {
                            //Free Text field, displays information as a Label
                            Label fieldLabel = new Label();
                            // Free-text fields become a styled label with no control, so only the
                            // label text is shown.
                            fieldLabel.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            fieldLabel.CssClass = "DefaultFont";
                            AddTableRow(fieldLabel, null);

                        }
                        else if (theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType == "UC")
                        {
                            //Upper case field, Textbox with readonly = false, set maxlength from the SI field length.
                            Label fieldLabel = new Label();
                            // Upper-case fields are built like the LC field rows, but here the
                            // label also gets the DefaultFont class. The box is still disabled.
                            fieldLabel.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            TextBox fieldTextBox = new TextBox();
                            fieldTextBox.ID = "txt_" + counter.ToString();
                            fieldTextBox.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            fieldTextBox.Width = System.Web.UI.WebControls.Unit.Pixel(theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldLength / 15); //set field length of the component
                            fieldTextBox.MaxLength = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Width;
                            // The same short cast of FieldNo applies to the tab order here.
                            fieldTextBox.TabIndex = (short)theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldNo;
                            fieldTextBox.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].CurrentValue;
                            // Although this is a text-entry type, the box is disabled, so the
                            // value is display-only.
                            fieldTextBox.Enabled = false;
                            fieldLabel.CssClass = "DefaultFont";
                            fieldTextBox.CssClass = "DefaultFont";
                            AddTableRow(fieldLabel, fieldTextBox);
                       
                        }
                        else if (theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType == "LO")
                        {
                            //Yes/No, Textbox with readonly = false, set maxlength from the SI field length.
                            Label fieldLabel = new Label();
                            // Yes/No fields are shown in a plain disabled textbox holding the
                            // stored value, not in a checkbox.
                            fieldLabel.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            TextBox fieldTextBox = new TextBox();
                            fieldTextBox.ID = "txt_" + counter.ToString();
                            fieldTextBox.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            fieldTextBox.Width = System.Web.UI.WebControls.Unit.Pixel(theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldLength / 15); //set field length of the component
                            fieldTextBox.MaxLength = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Width;
                            fieldTextBox.TabIndex = (short)theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldNo;
                            fieldTextBox.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].CurrentValue;
                            // Disabled, as in the other branches, so the stored answer cannot be
                            // changed here.
                            fieldTextBox.Enabled = false;
                            fieldLabel.CssClass = "DefaultFont";
                            fieldTextBox.CssClass = "DefaultFont";
                            AddTableRow(fieldLabel, fieldTextBox);
                        }

                        else if (theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType == "SI")
                        {
                            //Signed Integer field, Textbox with readonly = false, set maxlength from the SI field length.

                            Label fieldLabel = new Label();
                            // Signed-integer fields get the same disabled textbox. No numeric
                            // check is done on CurrentValue before it is displayed.
                            fieldLabel.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            TextBox fieldTextBox = new TextBox();
                            fieldTextBox.ID = "txt_" + counter.ToString();
                            fieldTextBox.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            // The width uses the same integer rule of FieldLength / 15 pixels.
                            fieldTextBox.Width = System.Web.UI.WebControls.Unit.Pixel(theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldLength / 15);
                            fieldTextBox.MaxLength = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Width;
                            fieldTextBox.TabIndex = (short)theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldNo;
                            fieldTextBox.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].CurrentValue;
                            fieldTextBox.Enabled = false;
                            fieldLabel.CssClass = "DefaultFont";
                            fieldTextBox.CssClass = "DefaultFont";
                            AddTableRow(fieldLabel, fieldTextBox);

                        }
                        else if (theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType == "DA")
                        {
                            // Date fields ("DA") build the same disabled textbox as the other
                            // types, and a CalendarExtender is also created and set up against it.
                            Label fieldLabel = new Label();
                            fieldLabel.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            TextBox fieldTextBox = new TextBox();
                            fieldTextBox.ID = "txt_" + counter.ToString();
                            // The extender is linked to the textbox only by ID, so the textbox ID
                            // must be assigned before TargetControlID is copied from it.
                            AjaxControlToolkit.CalendarExtender calendarExtender = new AjaxControlToolkit.CalendarExtender();
                            // The extender ID joins "ccl1" and the index, so index 4 gives "ccl14"
                            // and index 14 gives "ccl114". These stay distinct.
                            calendarExtender.ID = "ccl1" + counter.ToString();
                            calendarExtender.TargetControlID = fieldTextBox.ID;
                            fieldTextBox.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            fieldTextBox.Width = System.Web.UI.WebControls.Unit.Pixel(theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldLength / 15);
                            fieldTextBox.MaxLength = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Width;
                            fieldTextBox.TabIndex = (short)theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldNo;
                            // The date is shown exactly as the stored string, with no parsing or
                            // culture formatting applied.
                            fieldTextBox.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].CurrentValue;
                            fieldTextBox.Enabled = false;
                            fieldLabel.CssClass = "DefaultFont";
                            fieldTextBox.CssClass = "DefaultFont";
                            AddTableRow(fieldLabel, fieldTextBox);
                        }
                        else if (theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType == "DT")
                        {
                            // "DT" fields are built the same way as "DA" fields: a disabled
                            // textbox with a CalendarExtender set to target it.
                            Label fieldLabel = new Label();
                            fieldLabel.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            TextBox fieldTextBox = new TextBox();
                            fieldTextBox.ID = "txt_" + counter.ToString();
                            AjaxControlToolkit.CalendarExtender calendarExtender = new AjaxControlToolkit.CalendarExtender();
                            // This uses the same "ccl1" plus index naming as the DA branch. Only
                            // one branch runs per field, so the IDs do not clash.
                            calendarExtender.ID = "ccl1" + counter.ToString();
                            calendarExtender.TargetControlID = fieldTextBox.ID;
                            fieldTextBox.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            fieldTextBox.Width = System.Web.UI.WebControls.Unit.Pixel(theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldLength / 15);
                            fieldTextBox.MaxLength = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Width;
                            fieldTextBox.TabIndex = (short)theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldNo;
                            fieldTextBox.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].CurrentValue;
                            fieldTextBox.Enabled = false;
                            fieldLabel.CssClass = "DefaultFont";
                            fieldTextBox.CssClass = "DefaultFont";
                            AddTableRow(fieldLabel, fieldTextBox);
                        
                        }
                        else if (theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType == "PT")
                        {
                            // Pick-list fields ("PT") become a disabled drop-down list instead of
                            // a textbox.
                            Label fieldLabel = new Label();
                            fieldLabel.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            DropDownList theDropDownList = new DropDownList();
                            // The ID joins "DDL" and the loop index, so index 7 gives "DDL7".
                            theDropDownList.ID = "DDL" + counter; 
                            theDropDownList.ToolTip = theCurrentSample.SampleSIForms[0].TheSIFields[counter].Label;
                            theDropDownList.TabIndex = (short)theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldNo;
                            // The list holds only one item, the stored value, so no other choices
                            // exist on this page.
                            theDropDownList.Items.Add(theCurrentSample.SampleSIForms[0].TheSIFields[counter].CurrentValue); 
                            // Setting Text picks the item whose value matches, which is the single
                            // item just added.
                            theDropDownList.Text= theCurrentSample.SampleSIForms[0].TheSIFields[counter].CurrentValue;
                            theDropDownList.Width = System.Web.UI.WebControls.Unit.Pixel(theCurrentSample.SampleSIForms[0].TheSIFields[counter].FieldLength / 15); //set field length of the component
                            // Disabled, so the one item is shown but cannot be changed or posted
                            // back.
                            theDropDownList.Enabled = false;
                            fieldLabel.CssClass = "DefaultFont";
                            theDropDownList.CssClass = "DefaultFont";
                            AddTableRow(fieldLabel, theDropDownList);
                        }
                    }
                }
            }
           
        }
        catch (Exception Owin)
        {
            // The caught exception is rethrown, so errors reach Page_Load's handler, where they
            // are logged.
            throw Owin; 
        }

    }

    /// <summary>
    /// To Populate SpecInfo of Analysis
    /// Information in the SI fields of the Analysis is populated into the table
    /// </summary>
    private void PopulateAnalysisSpecInfo()
    {
        
        // Mirrors PopulateSpecInfo for one analysis of the current sample, reading AnlSIForms[0]
        // with the same DataType-to-control mapping and ID scheme.
        try
        {
            // The first analysis whose upper-cased code equals ComponentName exactly is taken. For
            // example, code "ph" matches CompName "PH" but not "ph", and with duplicate codes the
            // earliest analysis wins.
            theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == ComponentName);
            // When no analysis matches, nothing is rendered and the table stays as the markup
            // defines it.
            if (theAssignedAnalysis != null)
            {
                // Only the first SI form of the analysis is read, and an empty field list adds no
                // rows.
                if (theAssignedAnalysis.AnlSIForms[0].TheSIFields.Count > 0)
                {
                    for (int counter = 0; counter < theAssignedAnalysis.AnlSIForms[0].TheSIFields.Count; counter++)
                    {
                        // A field is a header only when its type is "LC" and its FieldNo is 0. It
                        // then fills the markup header label instead of a new one.
                        if (theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType == "LC" && theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldNo == 0)
                        {
                            //Special as opposed to other common SpecInfo types. 
                            //First row with information regarding SI field is displayed in this row
                            SpecialInfoHeaderLabel.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType;
                            SpecialInfoHeaderLabel.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            SpecialInfoHeaderLabel.CssClass = "DefaultFont";
                            AddTableRow(SpecialInfoHeaderLabel, null);

                        }
                        else if (theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType == "LC" && theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldNo != 0)
                        {
                            //Label field, Readonly textbox
                            Label fieldLabel = new Label();
                            fieldLabel.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            TextBox fieldTextBox = new TextBox();
                            fieldTextBox.ID = "txt_" + counter.ToString();
                            fieldTextBox.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            // The width follows the same rule as before: FieldLength / 15 in whole
                            // pixels, so 150 gives 10px.
                            fieldTextBox.Width = System.Web.UI.WebControls.Unit.Pixel(theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldLength / 15); //set field length of the component
                            fieldTextBox.MaxLength = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Width;
                            fieldTextBox.TabIndex = (short)theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldNo;
                            fieldTextBox.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].CurrentValue;
                            fieldTextBox.Enabled = false;
                            fieldTextBox.CssClass = "DefaultFont";
                            AddTableRow(fieldLabel, fieldTextBox);

                        }
                        else if (theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType == "FT")
                        {
                            //Free Text field, displays information as a Label
                            Label fieldLabel = new Label();
                            fieldLabel.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            fieldLabel.CssClass = "DefaultFont";
                            // Free-text rows carry no control, only the styled label.
                            AddTableRow(fieldLabel, null);

                        }
                        else if (theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType == "UC")
                        {
                            //Upper case field, Textbox with readonly = false, set maxlength from the SI field length.
                            Label fieldLabel = new Label();
                            fieldLabel.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            TextBox fieldTextBox = new TextBox();
                            fieldTextBox.ID = "txt_" + counter.ToString();
                            fieldTextBox.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            fieldTextBox.Width = System.Web.UI.WebControls.Unit.Pixel(theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldLength / 15); //set field length of the component
                            fieldTextBox.MaxLength = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Width;
                            // FieldNo becomes the tab order through a short cast, as in the sample
                            // path.
                            fieldTextBox.TabIndex = (short)theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldNo;
                            fieldTextBox.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].CurrentValue;
                            fieldTextBox.Enabled = false;
                            fieldLabel.CssClass = "DefaultFont";
                            fieldTextBox.CssClass = "DefaultFont";
                            AddTableRow(fieldLabel, fieldTextBox);

                        }
                        else if (theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType == "LO")
                        {
                            //Yes/No, Textbox with readonly = false, set maxlength from the SI field length.
                            Label fieldLabel = new Label();
                            fieldLabel.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            TextBox fieldTextBox = new TextBox();
                            fieldTextBox.ID = "txt_" + counter.ToString();
                            fieldTextBox.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            fieldTextBox.Width = System.Web.UI.WebControls.Unit.Pixel(theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldLength / 15); //set field length of the component
                            fieldTextBox.MaxLength = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Width;
                            fieldTextBox.TabIndex = (short)theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldNo;
                            fieldTextBox.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].CurrentValue;
                            fieldTextBox.Enabled = false;
                            fieldLabel.CssClass = "DefaultFont";
                            fieldTextBox.CssClass = "DefaultFont";
                            // Yes/No values are shown as stored text in a disabled box.
                            AddTableRow(fieldLabel, fieldTextBox);
                        }

                        else if (theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType == "SI")
                        {
                            //Signed Integer field, Textbox with readonly = false, set maxlength from the SI field length.

                            Label fieldLabel = new Label();
                            fieldLabel.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            TextBox fieldTextBox = new TextBox();
                            fieldTextBox.ID = "txt_" + counter.ToString();
                            fieldTextBox.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            fieldTextBox.Width = System.Web.UI.WebControls.Unit.Pixel(theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldLength / 15);
                            fieldTextBox.MaxLength = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Width;
                            fieldTextBox.TabIndex = (short)theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldNo;
                            fieldTextBox.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].CurrentValue;
                            fieldTextBox.Enabled = false;
                            fieldLabel.CssClass = "DefaultFont";
                            fieldTextBox.CssClass = "DefaultFont";
                            // Signed-integer fields use the same disabled textbox layout as the
                            // sample path.
                            AddTableRow(fieldLabel, fieldTextBox);

                        }
                        else if (theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType == "DA")
                        {
                            Label fieldLabel = new Label();
                            fieldLabel.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            TextBox fieldTextBox = new TextBox();
                            fieldTextBox.ID = "txt_" + counter.ToString();
                            AjaxControlToolkit.CalendarExtender calendarExtender = new AjaxControlToolkit.CalendarExtender();
                            calendarExtender.ID = "ccl1" + counter.ToString();
                            // The extender targets the textbox by its "txt_" ID, so that ID must
                            // not change after this line.
                            calendarExtender.TargetControlID = fieldTextBox.ID;
                            fieldTextBox.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            fieldTextBox.Width = System.Web.UI.WebControls.Unit.Pixel(theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldLength / 15);
                            fieldTextBox.MaxLength = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Width;
                            fieldTextBox.TabIndex = (short)theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldNo;
                            fieldTextBox.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].CurrentValue;
                            fieldTextBox.Enabled = false;
                            fieldLabel.CssClass = "DefaultFont";
                            fieldTextBox.CssClass = "DefaultFont";
                            AddTableRow(fieldLabel, fieldTextBox);
                        }
                        else if (theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType == "DT")
                        {
                            Label fieldLabel = new Label();
                            fieldLabel.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            TextBox fieldTextBox = new TextBox();
                            fieldTextBox.ID = "txt_" + counter.ToString();
                            AjaxControlToolkit.CalendarExtender calendarExtender = new AjaxControlToolkit.CalendarExtender();
                            calendarExtender.ID = "ccl1" + counter.ToString();
                            // Same ID link as in the DA branch, using the index-based textbox ID.
                            calendarExtender.TargetControlID = fieldTextBox.ID;
                            fieldTextBox.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            fieldTextBox.Width = System.Web.UI.WebControls.Unit.Pixel(theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldLength / 15);
                            fieldTextBox.MaxLength = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Width;
                            fieldTextBox.TabIndex = (short)theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldNo;
                            fieldTextBox.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].CurrentValue;
                            fieldTextBox.Enabled = false;
                            fieldLabel.CssClass = "DefaultFont";
                            fieldTextBox.CssClass = "DefaultFont";
                            AddTableRow(fieldLabel, fieldTextBox);
                            // This takes effect even after AddTableRow, because the row holds a
                            // reference to the same textbox, which is rendered later in the page
                            // lifecycle.
                            fieldTextBox.ReadOnly = true; 
                        }
                        else if (theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType == "PT")
                        {
                            Label fieldLabel = new Label();
                            fieldLabel.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].DataType;
                            fieldLabel.Text = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            DropDownList theDropDownList = new DropDownList();
                            theDropDownList.ID = "DDL" + counter; 
                            theDropDownList.ToolTip = theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].Label;
                            theDropDownList.TabIndex = (short)theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldNo;
                            // As in the sample path, the list holds just the current value as its
                            // only item.
                            theDropDownList.Items.Add(theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].CurrentValue); 
                            theDropDownList.Text= theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].CurrentValue;
                            theDropDownList.Width = System.Web.UI.WebControls.Unit.Pixel(theAssignedAnalysis.AnlSIForms[0].TheSIFields[counter].FieldLength / 15); //set field length of the component
                            // The single-item list is disabled, so the analysis value is
                            // display-only.
                            theDropDownList.Enabled = false;
                            fieldLabel.CssClass = "DefaultFont";
                            theDropDownList.CssClass = "DefaultFont";
                            AddTableRow(fieldLabel, theDropDownList);
                        }
                    }
                }
            }
           
        }
        catch (Exception Owin)
        {
            // Rethrown to Page_Load, where the error is logged and the page still renders.
            throw Owin;
        }

    }

    /// <summary>
    /// Initializing Page Culture Information after retrieving from Session.
    /// </summary>
    protected override void InitializeCulture()
    {
        // Runs before Page_Load. It reads the culture name stored in session and leaves the
        // defaults alone when the name is missing or empty.
        string tempculturename = (string)Session["CultureName"];
        if (!string.IsNullOrEmpty(tempculturename))
        {
            // CreateSpecificCulture turns a neutral name such as "fr" into a specific culture for
            // number and date formatting. The UI culture below uses the name as given, for
            // resource lookup.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(tempculturename);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(tempculturename);
        }

        // The base call comes after the thread cultures are set, so the page uses the session
        // culture for this request.
        base.InitializeCulture();
    }

    /// <summary>
    /// Page_Load method
    /// </summary>    
    protected void Page_Load(object sender, EventArgs e)
    {       
        // Any failure while loading is logged to the database and swallowed. The page still
        // renders with whatever rows were added before the error.
        try
        {


            // The button images are set only on the first request. View state carries ImageUrl and
            // the attributes across postbacks.
            if (!IsPostBack)
            {

                // The image folder is the session language upper-cased, so "en" gives
                // "../images/EN/Cancel1_Reg.gif".
                btnCancel.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/" + "Cancel1_Reg.gif";                
                // The mouse-over and mouse-out scripts swap between the _Hov and _Reg images in
                // the same language folder.
                btnCancel.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/" + "Cancel1_Hov.gif';");
                btnCancel.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/" + "Cancel1_Reg.gif';");
            }
            // A title is set from an id and a default text on every request. On the first request
            // it is replaced below by the sample-specific title.
            Title = UICommonFunctions.GetI18NString(8240, "SpecInfo");
            // A missing authentication object in session leads to a NullReferenceException on the
            // next line, which the catch logs.
            LWPlatform.WebAuthentication theAuthenticateObject = ((LWPlatform.WebAuthentication)(Session["authenticateObject"]));
            
            // The connection and user details are refreshed from the authentication object each
            // time, so they follow the current session.
            theConn = theAuthenticateObject.CreateDatabase();
            DBName = theAuthenticateObject.DatabaseName.ToString();
            DBType = theAuthenticateObject.DatabaseType.ToString();
            strUserInitial = theAuthenticateObject.UserInitials.ToString();
            strPassword = theAuthenticateObject.Password.ToString();
            intUserNo = theAuthenticateObject.UserID;
            
            //Getting User Information object by passing UserInfo object with attributes
            theUserInfo = new LWSIMCServer.UserInfo(strUserInitial, strPassword, DBName, DBType, intUserNo);
           
            //Getting the query string sample no and  analysis code  
            strSampleNo = Request["SampNo"].ToString();
            // The Request indexer returns null for a missing key, so calling ToString on it
            // throws. The catch then logs the error and no rows are built.
            ComponentName = Request["CompName"].ToString();
            //Getting the object of SIMC and storing in a variable
            theSIMC = (LWSIMCServer.SIMC)(Session["SIMCOBJ"]);
            // The sample is found by its number in the session SIMC's sample group. The populate
            // methods read the result.
            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);

            // Rows are added to the table only on the first request. Dynamically added controls
            // are not rebuilt on postback, so after one the table holds only its markup rows.
            if (!Page.IsPostBack)
            {
                // Only the exact, case-sensitive value "_SAMPLE_" picks the sample path. Any other
                // value is treated as an analysis code.
                if (ComponentName == "_SAMPLE_")
                {
                    // The title adds the sample number after the translated text, for example
                    // "Special Info for Sample : S100".
                    Title = UICommonFunctions.GetI18NString(12375, "Special Info for Sample") + " : " + strSampleNo;
                    PopulateSpecInfo(strSampleNo, "_SAMPLE_");
                }
                else
                {
                    // The analysis title adds " Analysis: " and the requested component name to
                    // the sample title.
                    Title = UICommonFunctions.GetI18NString(12375, "Special Info for Sample") + " : " + strSampleNo + " Analysis: " + ComponentName;
                    PopulateAnalysisSpecInfo();
                }
                
            }
          
        }
        catch (Exception Owin)
        {
            // The error is logged with High severity and the System log type, and no message is
            // shown to the user.
            LWPlatform.LWErrorHandler.LogErrorToDB(Owin, LWPlatform.Error.SECURITY_LEVEL.High.ToString(), LWPlatform.Error.LOG_TYPE.System.ToString());

        }
    }
    /// <summary>
    /// Button Event Handler to close the window
    /// </summary>    
    protected void ButtonStoreSpecInfo_Click(object sender, EventArgs e)
    {

        try
        {
            // Registers a startup script under the key "Information", with script tags added, that
            // calls CloseWindow. That function must exist in the page's client script for the
            // window to close.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "CloseWindow();", true);   
           
           
           
        }
        catch (Exception Owin)
        {
            // A failure here is logged in the same way as in Page_Load, and the window stays open.
            LWPlatform.LWErrorHandler.LogErrorToDB(Owin, LWPlatform.Error.SECURITY_LEVEL.High.ToString(), LWPlatform.Error.LOG_TYPE.System.ToString());

        }

    }
}
