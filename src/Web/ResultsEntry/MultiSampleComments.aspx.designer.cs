/// <summary>The controls of MultiSampleComments.aspx that the code uses.</summary>
public partial class ResultsEntry_MultiSampleComments
{
    protected global::System.Web.UI.WebControls.TextBox SampleCommentsTextBox;
    protected global::System.Web.UI.WebControls.ImageButton btnClose;
}
