/// <summary>The controls of MsgConfirmationBox.ascx that the code uses.</summary>
public partial class MsgConfirmationBox
{
    protected global::System.Web.UI.WebControls.Panel MsgConfirmationPopup;
    protected global::System.Web.UI.WebControls.Label lblMessage;
    protected global::System.Web.UI.WebControls.ImageButton OkButton;
    protected global::System.Web.UI.WebControls.ImageButton CancelButton;
    protected global::AjaxControlToolkit.ModalPopupExtender MsgConfirmationModalPopup;
}
