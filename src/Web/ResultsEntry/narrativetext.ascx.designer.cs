/// <summary>
/// Designer part of ResultsEntry_NarrativeText (~/ResultsEntry/NarrativeText.ascx): the controls its markup declares.
/// </summary>
public partial class ResultsEntry_NarrativeText
{
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Label lblTitle;
    protected global::System.Web.UI.WebControls.TextBox NarrativeTextBox;
    protected global::System.Web.UI.WebControls.ImageButton ButtonSave, btnCancel;
}
