// Designer fields of LWExpComments.aspx: the controls the code uses.
public partial class WebExplorer_LWExpComments
{
    protected global::System.Web.UI.WebControls.TextBox CommentsTextBox;
    protected global::System.Web.UI.WebControls.ImageButton btnCancel;
}
