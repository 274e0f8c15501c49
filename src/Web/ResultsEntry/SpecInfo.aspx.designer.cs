/// <summary>
/// Designer part of ResultsEntry_SpecInfo (~/ResultsEntry/SpecInfo.aspx): the controls that
/// ASP.resultsentry_specinfo_aspx builds.
/// </summary>
public partial class ResultsEntry_SpecInfo
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Label SpecialInfoHeaderLabel;
    protected global::System.Web.UI.WebControls.Table SpecInfoTable;
    protected global::System.Web.UI.WebControls.Panel SpecInfoPanel;
    protected global::System.Web.UI.WebControls.Button ButtonStoreSpecInfo;
    protected global::System.Web.UI.WebControls.ImageButton btnCancel;
}
