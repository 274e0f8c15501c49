/// <summary>
/// The send-mail page's control fields that the code uses, filled from the markup's controls of these IDs.
/// </summary>
public partial class EmailConnector_SendEmail
{
    protected global::System.Web.UI.WebControls.Label LblFromAddress;
    protected global::System.Web.UI.WebControls.TextBox FromTextBox;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RFFromAddrValidator;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator REFromAddrValidator;
    protected global::System.Web.UI.WebControls.Label LblToAddress;
    protected global::System.Web.UI.WebControls.TextBox ToTextBox;
    protected global::System.Web.UI.WebControls.RequiredFieldValidator RFToAddressValidator;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator REToAddrValidator;
    protected global::System.Web.UI.WebControls.Label LblCCAddress;
    protected global::System.Web.UI.WebControls.TextBox CCTextBox;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator RECCAddressValidator;
    protected global::System.Web.UI.WebControls.Label LblBCCAddress;
    protected global::System.Web.UI.WebControls.TextBox BCCTextBox;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator REBCCAddressValidator;
    protected global::System.Web.UI.WebControls.Label LblSubject;
    protected global::System.Web.UI.WebControls.TextBox SubjectTextBox;
    protected global::System.Web.UI.WebControls.ImageButton AddAttachButton;
    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
    protected global::System.Web.UI.WebControls.ImageButton RemoveAttachButton;
    protected global::System.Web.UI.WebControls.ListBox AttachListBox;
    protected global::System.Web.UI.WebControls.TextBox MessageTextBox;
    protected global::System.Web.UI.WebControls.ImageButton SendMailButton;
    protected global::System.Web.UI.WebControls.ImageButton CancelButton;
}
