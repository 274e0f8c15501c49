using System;
using System.Linq;
using LWPlatform;
using LWSIMCServer;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class UserControls_SIFORMUserControl : System.Web.UI.UserControl
{
    /// <summary>
    /// Holds the analysis that PopulateSIFORM found for Analysis_Code. It is set on each load and
    /// read only within that method.
    /// </summary>
    private LWSIMCServer.AssignedAnalysis theAssignedAnalysis;
    /// <summary>
    /// Gives the profile of the current request as the typed DefaultProfile by casting
    /// Context.Profile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    /// <summary>
    /// Gives the running application object as the site's global_asax type by casting
    /// Context.ApplicationInstance.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    /// <summary>
    /// Sample_Number, Analysis_Code and TheCurrentSample must be set by the host before Page_Load
    /// runs, because PopulateSIFORM reads the last two to pick the form.
    /// </summary>
    public string Sample_Number { get; set; }
    public string Analysis_Code { get; set; }
    public LWSIMCServer.Sample TheCurrentSample { get; set; }
    /// <summary>
    /// Picks one special-info form and hands its fields to ReDrawSIFORMControls. The marker
    /// "_SAMPLE_" selects the sample's own form. Any other code selects the form of the matching
    /// analysis. Only the first form of either list is drawn, and nothing is drawn when that form
    /// has no fields.
    /// </summary>
    private void PopulateSIFORM()
    {
        try
        {
            if (Analysis_Code == "_SAMPLE_")
            {
                // The checks run left to right, so a null sample or an empty form list stops the
                // test before index 0 is read.
                if (TheCurrentSample != null && TheCurrentSample.SampleSIForms.Count > 0 && TheCurrentSample.SampleSIForms[0].TheSIFields.Count > 0)
                {
                    //RE-DRAW THE SIFORM CONTROLS
                    this.ReDrawSIFORMControls(TheCurrentSample.SampleSIForms[0].TheSIFields);
                }
            }
            else
            {
                // The analysis code is upper-cased but Analysis_Code is not, so a match needs
                // Analysis_Code in upper case. For example, "ph" is upper-cased to "PH" and
                // matches only Analysis_Code "PH". TheCurrentSample is not null-checked on this
                // path, so a null sample throws here and Page_Load logs the exception.
                this.theAssignedAnalysis = TheCurrentSample.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == this.Analysis_Code);
                if (theAssignedAnalysis != null && theAssignedAnalysis.AnlSIForms.Count > 0 && theAssignedAnalysis.AnlSIForms[0].TheSIFields.Count > 0)
                {
                    //RE-DRAW THE SIFORM CONTROLS
                    this.ReDrawSIFORMControls(theAssignedAnalysis.AnlSIForms[0].TheSIFields);
                }
            }
        }
        catch
        {
            // Rethrows the exception unchanged, so Page_Load is the only place that handles
            // failures from drawing.
            throw;
        }
    }
    /// <summary>
    /// Walks the fields in list order and appends one table row per recognised DataType, so rows
    /// appear in the same order as the fields. Fields with a DataType not tested below add no row.
    /// Every input control is disabled, so the form is display only.
    /// </summary>
    private void ReDrawSIFORMControls(LWSIMCServer.SIFields TheSIFields)
    {
        try
        {
            for (int SIFieldCounter = 0; SIFieldCounter < TheSIFields.Count; SIFieldCounter++)
            {
                // An LC field with FieldNo 0 fills the fixed header label rather than a row. If
                // several such fields exist, the last one wins.
                if (TheSIFields[SIFieldCounter].DataType == "LC" && TheSIFields[SIFieldCounter].FieldNo == 0)
                {
                    SpecialInfoHeaderLabel.ToolTip = TheSIFields[SIFieldCounter].DataType;
                    SpecialInfoHeaderLabel.Text = TheSIFields[SIFieldCounter].Label;
                    SpecialInfoHeaderLabel.CssClass = "DefaultFont";
                }
                else if (TheSIFields[SIFieldCounter].DataType == "LC" && TheSIFields[SIFieldCounter].FieldNo != 0)
                {
                    Label lblDisplayLabel = new Label();
                    lblDisplayLabel.ToolTip = TheSIFields[SIFieldCounter].DataType;
                    lblDisplayLabel.Text = TheSIFields[SIFieldCounter].Label;

                    TextBox txtReturnValue = new TextBox();
                    // IDs are built from the loop index, so they stay unique within this control
                    // even when FieldNo repeats. For example, index 3 gives "txt_3".
                    txtReturnValue.ID = "txt_" + SIFieldCounter.ToString();
                    txtReturnValue.ToolTip = TheSIFields[SIFieldCounter].Label;
                    // Integer division turns FieldLength into pixels. For example, 3000 gives 200
                    // px, and any value under 15 gives 0 px.
                    txtReturnValue.Width = Unit.Pixel(TheSIFields[SIFieldCounter].FieldLength / 15);
                    txtReturnValue.MaxLength = TheSIFields[SIFieldCounter].Width;
                    // FieldNo becomes the tab order. The cast to short keeps only values up to
                    // 32767.
                    txtReturnValue.TabIndex = (short)TheSIFields[SIFieldCounter].FieldNo;
                    txtReturnValue.Text = TheSIFields[SIFieldCounter].CurrentValue;
                    txtReturnValue.Enabled = false;

                    txtReturnValue.CssClass = "DefaultFont";

                    this.AddTableRow(lblDisplayLabel, txtReturnValue);
                }
                else if (TheSIFields[SIFieldCounter].DataType == "FT")
                {
                    // An FT field is text only: the label is added and the right cell stays empty
                    // because AddTableRow gets null.
                    Label lblDisplayLabel = new Label();
                    lblDisplayLabel.ToolTip = TheSIFields[SIFieldCounter].DataType;
                    lblDisplayLabel.Text = TheSIFields[SIFieldCounter].Label;
                    lblDisplayLabel.CssClass = "DefaultFont";
                    this.AddTableRow(lblDisplayLabel, null);
                }
                else if (TheSIFields[SIFieldCounter].DataType == "UC")
                {
                    Label lblDisplayLabel = new Label();
                    lblDisplayLabel.ToolTip = TheSIFields[SIFieldCounter].DataType;
                    lblDisplayLabel.Text = TheSIFields[SIFieldCounter].Label;


                    TextBox txtReturnValue = new TextBox();
                    txtReturnValue.ID = "txt_" + SIFieldCounter.ToString();
                    txtReturnValue.ToolTip = TheSIFields[SIFieldCounter].Label;
                    txtReturnValue.Width = Unit.Pixel(TheSIFields[SIFieldCounter].FieldLength / 15);
                    txtReturnValue.MaxLength = TheSIFields[SIFieldCounter].Width;
                    txtReturnValue.TabIndex = (short)TheSIFields[SIFieldCounter].FieldNo;
                    txtReturnValue.Text = TheSIFields[SIFieldCounter].CurrentValue;
                    txtReturnValue.Enabled = false;

                    lblDisplayLabel.CssClass = "DefaultFont";
                    txtReturnValue.CssClass = "DefaultFont";
                    AddTableRow(lblDisplayLabel, txtReturnValue);
                }
                else if (TheSIFields[SIFieldCounter].DataType == "LO")
                {
                    Label lblDisplayLabel = new Label();
                    lblDisplayLabel.ToolTip = TheSIFields[SIFieldCounter].DataType;
                    lblDisplayLabel.Text = TheSIFields[SIFieldCounter].Label;


                    TextBox txtReturnValue = new TextBox();
                    txtReturnValue.ID = "txt_" + SIFieldCounter.ToString();
                    txtReturnValue.ToolTip = TheSIFields[SIFieldCounter].Label;
                    txtReturnValue.Width = Unit.Pixel(TheSIFields[SIFieldCounter].FieldLength / 15);
                    txtReturnValue.MaxLength = TheSIFields[SIFieldCounter].Width;
                    txtReturnValue.TabIndex = (short)TheSIFields[SIFieldCounter].FieldNo;
                    txtReturnValue.Text = TheSIFields[SIFieldCounter].CurrentValue;
                    txtReturnValue.Enabled = false;

                    lblDisplayLabel.CssClass = "DefaultFont";
                    txtReturnValue.CssClass = "DefaultFont";
                    AddTableRow(lblDisplayLabel, txtReturnValue);
                }
                else if (TheSIFields[SIFieldCounter].DataType == "SI")
                {
                    Label lblDisplayLabel = new Label();
                    lblDisplayLabel.ToolTip = TheSIFields[SIFieldCounter].DataType;
                    lblDisplayLabel.Text = TheSIFields[SIFieldCounter].Label;


                    TextBox txtReturnValue = new TextBox();
                    txtReturnValue.ID = "txt_" + SIFieldCounter.ToString();
                    txtReturnValue.ToolTip = TheSIFields[SIFieldCounter].Label;
                    txtReturnValue.Width = Unit.Pixel(TheSIFields[SIFieldCounter].FieldLength / 15);
                    txtReturnValue.MaxLength = TheSIFields[SIFieldCounter].Width;
                    txtReturnValue.TabIndex = (short)TheSIFields[SIFieldCounter].FieldNo;
                    txtReturnValue.Text = TheSIFields[SIFieldCounter].CurrentValue;
                    txtReturnValue.Enabled = false;

                    lblDisplayLabel.CssClass = "DefaultFont";
                    txtReturnValue.CssClass = "DefaultFont";
                    AddTableRow(lblDisplayLabel, txtReturnValue);
                }
                else if (TheSIFields[SIFieldCounter].DataType == "DA")
                {
                    Label lblDisplayLabel = new Label();
                    lblDisplayLabel.ToolTip = TheSIFields[SIFieldCounter].DataType;
                    lblDisplayLabel.Text = TheSIFields[SIFieldCounter].Label;

                    // DA and DT fields get no Width or MaxLength, unlike the other text fields, so
                    // the box keeps its default size.
                    TextBox txtReturnValue = new TextBox(); if (TheSIFields[SIFieldCounter].DataType == "DA")
                    {
                        txtReturnValue.ID = "txt_" + SIFieldCounter.ToString();
                        // The calendar extender is tied to the text box by TargetControlID, so the
                        // box's ID must be set before the extender's target is assigned.
                        AjaxControlToolkit.CalendarExtender CalExt = new AjaxControlToolkit.CalendarExtender();
                        CalExt.ID = "ccl1" + SIFieldCounter.ToString();
                        CalExt.TargetControlID = txtReturnValue.ID;
                    }
                    txtReturnValue.ToolTip = TheSIFields[SIFieldCounter].Label;
                    txtReturnValue.TabIndex = (short)TheSIFields[SIFieldCounter].FieldNo;
                    txtReturnValue.Text = TheSIFields[SIFieldCounter].CurrentValue;
                    txtReturnValue.Enabled = false;

                    lblDisplayLabel.CssClass = "DefaultFont";
                    txtReturnValue.CssClass = "DefaultFont";
                    AddTableRow(lblDisplayLabel, txtReturnValue);
                }
                else if (TheSIFields[SIFieldCounter].DataType == "DT")
                {
                    Label lblDisplayLabel = new Label();
                    lblDisplayLabel.ToolTip = TheSIFields[SIFieldCounter].DataType;
                    lblDisplayLabel.Text = TheSIFields[SIFieldCounter].Label;

                    TextBox txtReturnValue = new TextBox();
                    if (TheSIFields[SIFieldCounter].DataType == "DT")
                    {
                        txtReturnValue.ID = "txt_" + SIFieldCounter.ToString();
                        AjaxControlToolkit.CalendarExtender CalExt = new AjaxControlToolkit.CalendarExtender();
                        CalExt.ID = "ccl1" + SIFieldCounter.ToString();
                        CalExt.TargetControlID = txtReturnValue.ID;
                    }


                    txtReturnValue.ToolTip = TheSIFields[SIFieldCounter].Label;                    
                    txtReturnValue.TabIndex = (short)TheSIFields[SIFieldCounter].FieldNo;
                    txtReturnValue.Text = TheSIFields[SIFieldCounter].CurrentValue;
                    txtReturnValue.Enabled = false;

                    lblDisplayLabel.CssClass = "DefaultFont";
                    txtReturnValue.CssClass = "DefaultFont";
                    AddTableRow(lblDisplayLabel, txtReturnValue);
                }
                else if (TheSIFields[SIFieldCounter].DataType == "PT")
                {
                    Label lblDisplayLabel = new Label();
                    lblDisplayLabel.ToolTip = TheSIFields[SIFieldCounter].DataType;
                    lblDisplayLabel.Text = TheSIFields[SIFieldCounter].Label;

                    // The drop-down holds only the stored value as its one item, so setting Text
                    // selects that item. For example, CurrentValue "High" yields a one-entry list
                    // showing "High".
                    DropDownList ddlReturnValue = new DropDownList();
                    // Concatenating the int index gives IDs like "DDL3". These cannot clash with
                    // the "txt_" IDs used by the text fields.
                    ddlReturnValue.ID = "DDL" + SIFieldCounter;
                    ddlReturnValue.ToolTip = TheSIFields[SIFieldCounter].Label;
                    ddlReturnValue.TabIndex = (short)TheSIFields[SIFieldCounter].FieldNo;
                    ddlReturnValue.Width = Unit.Pixel(TheSIFields[SIFieldCounter].FieldLength / 15);
                    ddlReturnValue.Items.Add(TheSIFields[SIFieldCounter].CurrentValue);
                    ddlReturnValue.Text = TheSIFields[SIFieldCounter].CurrentValue;
                    ddlReturnValue.Enabled = false;

                    lblDisplayLabel.CssClass = "DefaultFont";
                    ddlReturnValue.CssClass = "DefaultFont";
                    AddTableRow(lblDisplayLabel, ddlReturnValue);
                }
                else if (TheSIFields[SIFieldCounter].DataType == "CT")
                {
                    // A CT field renders as a checkbox whose Text carries the label, so no
                    // separate label sits beside it.
                    CheckBox cbxReturnValue = new CheckBox();
                    cbxReturnValue.ToolTip = TheSIFields[SIFieldCounter].DataType;
                    cbxReturnValue.Text = TheSIFields[SIFieldCounter].Label;
                    cbxReturnValue.ID = "Chk" + SIFieldCounter;
                    cbxReturnValue.Enabled = false;
                    cbxReturnValue.CssClass = "DefaultFont";
                    // Only the exact string "-1" ticks the box. "1", "true", an empty string or
                    // null all leave it unchecked.
                    cbxReturnValue.Checked = (TheSIFields[SIFieldCounter].CurrentValue == "-1" ? true : false);
                    // An empty Label fills the left cell so the checkbox lines up in the same
                    // right-hand column as the other inputs.
                    this.AddTableRow(new Label(), cbxReturnValue);
                }
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Builds a two-cell row: the label goes in the right-aligned, non-wrapping left cell and the
    /// input in the left-aligned right cell. The row is appended to SpecInfoTable, so rows appear
    /// in call order.
    /// </summary>
    private void AddTableRow(System.Web.UI.WebControls.Label lblDisplayLabel, System.Web.UI.Control theControl)
    {
        try
        {
            TableRow tmp_TableRow = new TableRow();
            tmp_TableRow.Cells.Add(new TableCell());
            tmp_TableRow.Cells.Add(new TableCell());
            tmp_TableRow.Cells[0].HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
            tmp_TableRow.Cells[1].HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            tmp_TableRow.Cells[0].Controls.Add(lblDisplayLabel);
            tmp_TableRow.Cells[0].Wrap = false;
            // A null control leaves the right cell empty but still present, which keeps every row
            // at two cells.
            if (theControl != null)
            {
                tmp_TableRow.Cells[1].Controls.Add(theControl);
            }
            // The row is added only after both cells are filled, so a failure above leaves the
            // table without a half-built row.
            SpecInfoTable.Rows.Add(tmp_TableRow);
        }
        catch
        {
            throw;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // The rows are added in code, which the view state does not keep, so they are built on
            // every request, a postback too.
            PopulateSIFORM();
        }
        catch (Exception ex)
        {
            // The exception is logged as a warning and not rethrown. The page still renders,
            // showing any rows added before the failure and none after it.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(),
                LWPlatform.Error.LOG_TYPE.SYSTEM.ToString());
        }
    }


}
