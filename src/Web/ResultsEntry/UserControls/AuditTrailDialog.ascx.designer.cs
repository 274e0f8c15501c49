/// <summary>
/// Designer part of ResultsEntry_UserControls_AuditTrailDialog (~/ResultsEntry/UserControls/AuditTrailDialog.ascx): the controls its
/// markup declares, as its generated class builds them; public, as the pages that host it set them.
/// </summary>
public partial class ResultsEntry_UserControls_AuditTrailDialog
{
    public global::System.Web.UI.WebControls.Button hiddenTargetControlForModalPopup;
    public global::System.Web.UI.WebControls.Panel AuditTrailDialogDragHandle;
    public global::System.Web.UI.WebControls.Label lblTitle;
    public global::System.Web.UI.WebControls.Label lblObjectType;
    public global::System.Web.UI.WebControls.Label lblObjectTypeValue;
    public global::System.Web.UI.WebControls.Label lblObjectID;
    public global::System.Web.UI.WebControls.Label lblObjectIDValue;
    public global::System.Web.UI.WebControls.Label lblOldValue;
    public global::System.Web.UI.WebControls.Label lblResultOldValue;
    public global::System.Web.UI.WebControls.Label lblNewValue;
    public global::System.Web.UI.WebControls.Label lblResultNewValue;
    public global::System.Web.UI.WebControls.Panel PnlSingleComponent;
    public global::System.Web.UI.WebControls.Panel PnlMultiComponent;
    public global::System.Web.UI.WebControls.Label lblReason;
    public global::System.Web.UI.WebControls.DropDownList cmbReason;
    public global::System.Web.UI.WebControls.TextBox txtReason;
    public global::System.Web.UI.WebControls.RequiredFieldValidator RFReasonValidator;
    public global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorReason;
    public global::System.Web.UI.WebControls.ImageButton btnOk;
    public global::System.Web.UI.WebControls.ImageButton CancelButton;
    public global::System.Web.UI.WebControls.Panel AuditTrailDialogPopup;
    public global::AjaxControlToolkit.ModalPopupExtender AuditTrailModalPopup;
    public global::System.Web.UI.UpdatePanel UpdatePanel1;
}
