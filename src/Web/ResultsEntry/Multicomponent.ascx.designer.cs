/// <summary>
/// Designer part of ResultsEntry_MultiComponent (~/ResultsEntry/MultiComponent.ascx): the controls its markup
/// declares, as its generated class builds them.
/// </summary>
public partial class ResultsEntry_MultiComponent
{
    protected global::System.Web.UI.WebControls.Label lblTitle;
    protected global::System.Web.UI.WebControls.Label LblAnal;
    protected global::System.Web.UI.WebControls.Label lblAnalysis;
    protected global::System.Web.UI.WebControls.Label LblVal;
    protected global::System.Web.UI.WebControls.Label lblValidated;
    protected global::System.Web.UI.WebControls.Label LblLocCode;
    protected global::System.Web.UI.WebControls.Label lblLocationCode;
    protected global::System.Web.UI.WebControls.Label LblUnit;
    protected global::System.Web.UI.WebControls.Label lblUnits;
    protected global::System.Web.UI.WebControls.Label LblStartdate;
    protected global::System.Web.UI.WebControls.TextBox TxtStartDate;
    protected global::System.Web.UI.WebControls.ImageButton ImageButtonStartDate;
    protected global::AjaxControlToolkit.CalendarExtender calendarButtonExtender;
    protected global::System.Web.UI.WebControls.Label LblStarttime;
    protected global::System.Web.UI.WebControls.TextBox TxtStartTime;
    protected global::System.Web.UI.WebControls.Label LblEnddate;
    protected global::System.Web.UI.WebControls.TextBox TxtEndDate;
    protected global::System.Web.UI.WebControls.ImageButton ImageButtonEndDate;
    protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected global::System.Web.UI.WebControls.Label LblEndtime;
    protected global::System.Web.UI.WebControls.TextBox TxtEndTime;
    protected global::System.Web.UI.WebControls.Label LblDilutionfactor;
    protected global::System.Web.UI.WebControls.TextBox TxtDilution;
    protected global::System.Web.UI.WebControls.Label LblAnalyst;
    protected global::System.Web.UI.WebControls.TextBox TxtAnalyst;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid multiCompResultGridView;
    protected global::System.Web.UI.WebControls.HiddenField hdnField_ResultEntryPriv;
    protected global::System.Web.UI.WebControls.HiddenField hdnField_ResultChangePriv;
    protected global::System.Web.UI.WebControls.HiddenField hdnField_updateCellRowIndex;
    protected global::System.Web.UI.WebControls.Button updateCellResult;
    protected global::System.Web.UI.WebControls.Button btnLoadResult;
    protected global::System.Web.UI.WebControls.Button btnClearResults;
    protected global::System.Web.UI.WebControls.Button btnDisplaySOP;
    protected global::System.Web.UI.WebControls.ImageButton SampleCommentsButton;
    protected global::System.Web.UI.WebControls.ImageButton AnalysisCommentsButton;
    protected global::System.Web.UI.WebControls.ImageButton AnalysisSpecInfoButton;
    protected global::System.Web.UI.WebControls.ImageButton SampleSpecInfoButton;
    protected global::System.Web.UI.WebControls.ImageButton btnValidate;
    protected global::System.Web.UI.WebControls.Button btnPrint;
    protected global::System.Web.UI.WebControls.ImageButton ButtonStoreResults;
    protected global::System.Web.UI.WebControls.ImageButton btnCancel;
    protected global::ASP.resultsentry_analysiscomments_ascx AnalysisComments;
    protected global::ASP.resultsentry_samplecomments_ascx SampleComments;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
}
