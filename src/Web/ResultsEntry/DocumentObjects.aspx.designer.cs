/// <summary>
/// Designer part of ResultsEntry_DocumentObjects (~/ResultsEntry/DocumentObjects.aspx): the controls
/// that ASP.resultsentry_documentobjects_aspx builds.
/// </summary>
public partial class ResultsEntry_DocumentObjects
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Label LblObj;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.GridView ObjetsGridView;
}
