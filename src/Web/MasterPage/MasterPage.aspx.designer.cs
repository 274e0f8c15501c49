/// <summary>
/// The master page's control fields, which ASP.masterpage_masterpage_master fills as it builds the
/// page. The two user controls are held as UserControl; the code-behind casts them to their classes.
/// </summary>
public partial class MasterPage_MasterPage
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::AjaxProgressControl.ModalUpdateProgress ModalUpdateProgress1;
    protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
    protected global::System.Web.UI.WebControls.Label LblUserName;
    protected global::System.Web.UI.WebControls.Label LblLicensedto;
    protected global::System.Web.UI.WebControls.Label LblDatabase;
    protected global::System.Web.UI.WebControls.ImageButton BtnLogout;
    protected global::System.Web.UI.WebControls.HyperLink Contact_Us;
    protected global::System.Web.UI.WebControls.Literal LiteralHelp;
    protected global::System.Web.UI.UserControl VerticalHeader1;
    protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder3;
    protected global::System.Web.UI.UserControl SessionMessageBox;
    protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder2;
}
