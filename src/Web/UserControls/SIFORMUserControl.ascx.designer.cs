// Designer fields of SIFORMUserControl.ascx: the controls the code uses.
public partial class UserControls_SIFORMUserControl
{
    protected global::System.Web.UI.WebControls.Label SpecialInfoHeaderLabel;
    protected global::System.Web.UI.WebControls.Table SpecInfoTable;
}
