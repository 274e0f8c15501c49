/// <summary>
/// Designer part of SampleDialog_SetValues (~/ResultsEntry/UserControls/SetValues.aspx): the controls
/// of its markup (SetValues.aspx) that the code-behind uses.
/// </summary>
public partial class SampleDialog_SetValues
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Panel ValuePanel, StatusPanel, DatePanel;
    protected global::System.Web.UI.WebControls.RadioButton opteEnterValue, optSelectValue, optSingleDate, optRangeDate;
    protected global::System.Web.UI.WebControls.RadioButton optStartDate, optStartDateKeyword, optEndDate, optEndDateKeyword;
    protected global::System.Web.UI.WebControls.TextBox Txtvalues, TxtFromDateTextBox, TxtStartDateKeyword, TxtEndDateTextBox, TxtEndDateKeyword;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RFVValues;
    protected global::System.Web.UI.WebControls.CheckBox ChkSelectAll;
    protected global::System.Web.UI.WebControls.CheckBox ChkAnalysisPending, ChkValidationqueue, ChkReportingqueue, ChkInvoicingqueue, ChkInactive;
    protected global::System.Web.UI.WebControls.Label LblValueCount, Label1, Label2, Label3, LblDateFormat, LblStartDate, LblEndDate;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid gridSetValues;
    protected global::System.Web.UI.WebControls.ImageButton ImageButtonFromDate, ImageButtonEndDate, btnExecute1, btnCancel;
    protected global::AjaxControlToolkit.DateTimeCalendarExtender calendarButtonExtender, CalendarExtender1;
    protected global::AjaxControlToolkit.CalendarExtender calendarButtonExtenderSingleDate;
    protected global::System.Web.UI.WebControls.Button btnExecute;
}
