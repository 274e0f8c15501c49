/// <summary>
/// Designer part of ResultsEntry_DetailResultEntry (~/ResultsEntry/DetailResultEntry.ascx): the controls its code
/// uses, which ASP.resultsentry_detailresultentry_ascx builds.
/// </summary>
public partial class ResultsEntry_DetailResultEntry
{
    protected global::System.Web.UI.WebControls.Label lblTitle, lblSampleId, lblSampleIdValue, lblLocCode,
        lblLocCodeValue, lblLocDesc, lblLocDescValue, lblAnalName, lblAnalysisData, LblMethodRef,
        LblMethodRefValue, lblUnits, lblUnitsValue, lblUserField1, lblUserField1Value, lblUserField2,
        lblUserField2Value, lblCurObjects, lblValidated, lblValidatedValue, lblDuedate, lblDueDateValue,
        lblResultSpec, lblLowerspecification, lblLowerSpec, lblLowerwarning, lblLowerWarn, lblTarget,
        lblTargetValue, lblUpperwarning, lblUpperWarn, lblUpperspecification, lblUpperSpec, lblResult,
        lblSecondaryResult, lblQualifier, lblMDL, lblPQL, lblDilutionfactor, lblAnalystinitials, lblStartdate,
        lblStarttime, lblEnddate, lblEndtime;
    protected global::System.Web.UI.WebControls.TextBox TxtResult, TxtSecondRes, TxtQualifier, TxtMDL, TxtPQL,
        TxtDilution, TxtInitial, TxtStartDate, TxtStartTime, TxtEndDate, TxtEndTime;
    protected global::System.Web.UI.WebControls.ImageButton btnAnalComment, btnSampleComment, btnAnalSpecInfo,
        btnAnalObjects, btnSave, btnCancel;
    protected global::AjaxControlToolkit.CalendarExtender calendarButtonExtender, CalendarExtender1;
    protected global::ASP.resultsentry_usercontrols_audittraildialog_ascx AuditTrailResultDialogWindow;
    protected global::ASP.resultsentry_analysiscomments_ascx AnalysisComments;
    protected global::ASP.resultsentry_samplecomments_ascx SampleComments;
}
