/// <summary>
/// The "Contact Us" page's control fields, which ASP.emailconnector_sendmailpopup_aspx fills as it builds
/// the page.
/// </summary>
public partial class EmailConnector_SendMailPopup
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Label LblFromAddress;
    protected global::System.Web.UI.WebControls.TextBox AliseFromTextBox;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RFFromAddrValidator;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator REFromAddrValidator;
    protected global::System.Web.UI.WebControls.Label LblToAddress;
    protected global::System.Web.UI.WebControls.TextBox ToTextBox;
    protected global::System.Web.UI.WebControls.Label LblCCAddress;
    protected global::System.Web.UI.WebControls.TextBox CCTextBox;
    protected global::System.Web.UI.WebControls.Label LblBCCAddress;
    protected global::System.Web.UI.WebControls.TextBox BCCTextBox;
    protected global::System.Web.UI.WebControls.Label LblSubject;
    protected global::System.Web.UI.WebControls.TextBox SubjectTextBox;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
    protected global::System.Web.UI.WebControls.Button AddAttachButton1;
    protected global::System.Web.UI.WebControls.Button RemoveAttachButton1;
    protected global::System.Web.UI.WebControls.ListBox AttachListBox;
    protected global::System.Web.UI.WebControls.TextBox MessageTextBox;
    protected global::System.Web.UI.WebControls.ImageButton SendMailButton;
    protected global::System.Web.UI.WebControls.ImageButton CancelButton;
}
