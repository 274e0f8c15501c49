public partial class Login1
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.Label LblUserHeader;
    protected System.Web.UI.WebControls.Label LblUserId;
    protected System.Web.UI.WebControls.TextBox LoginNameTextBox;
    protected System.Web.UI.WebControls.RequiredFieldValidator RFVLoginName;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorLoginName;
    protected System.Web.UI.WebControls.Label LblPassword;
    protected System.Web.UI.WebControls.TextBox PasswordTextBox;
    protected System.Web.UI.WebControls.RequiredFieldValidator RFPassword;
    protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorPassword;
    protected System.Web.UI.WebControls.Label lblAvailDatabase;
    protected System.Web.UI.WebControls.DropDownList DdlDataBaseList;
    protected System.Web.UI.WebControls.Label LblLanguage;
    protected System.Web.UI.WebControls.DropDownList Ddllanguage;
    protected System.Web.UI.WebControls.ImageButton LoginButton;
    protected System.Web.UI.WebControls.ImageButton CancelButton;
    protected System.Web.UI.WebControls.ImageButton ImageButton1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
