// Designer fields of LWSpecInfo.aspx: the controls the code uses.
public partial class LWSpecInfo
{
    protected global::UserControls_SIFORMUserControl SIFORMUserControl1;
    protected global::System.Web.UI.WebControls.ImageButton OKButton1;
}
