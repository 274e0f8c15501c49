// Designer fields of LWExpMainSampleView.aspx (Inherits="LWExpMain"): the controls the code uses.
public partial class LWExpMain
{
    protected global::System.Web.UI.WebControls.Label LblFromDate;
    protected global::System.Web.UI.WebControls.TextBox FromDateTextBox;
    protected global::System.Web.UI.WebControls.Label LblToDate;
    protected global::System.Web.UI.WebControls.TextBox ToDateTextBox;
    protected global::System.Web.UI.WebControls.DropDownList SelectReportDropDown;
    protected global::System.Web.UI.WebControls.Button btnReport;
    protected global::System.Web.UI.WebControls.HiddenField HiddenSampleList;
    protected global::System.Web.UI.WebControls.ImageButton RefreshButton1;
    protected global::AjaxControlToolkit.CalendarExtender calendarButtonExtender;
    protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected global::System.Web.UI.WebControls.TreeView MasterTreeView;
    protected global::Infragistics.Web.UI.GridControls.WebHierarchicalDataGrid SampleGridView;
    protected global::System.Web.UI.WebControls.HiddenField HiddenSampNo;
    protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
    protected global::System.Web.UI.WebControls.HiddenField HiddenField2;
    protected global::System.Web.UI.WebControls.HiddenField hdnGroupedColumns;
}
