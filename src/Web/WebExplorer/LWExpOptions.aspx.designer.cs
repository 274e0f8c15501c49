// Designer fields of LWExpOptions.aspx: the controls the code uses.
public partial class LWExpOptions
{
    protected global::System.Web.UI.WebControls.Label LblOptions;
    protected global::System.Web.UI.WebControls.Label LblNoDays;
    protected global::System.Web.UI.WebControls.TextBox NoOfDaysTextBox;
    protected global::System.Web.UI.WebControls.Label LblReportable;
    protected global::System.Web.UI.WebControls.CheckBox NonRepAnalysisCheckBox;
    protected global::System.Web.UI.WebControls.Label LblDate;
    protected global::System.Web.UI.WebControls.RadioButton DateOnlyRadioButton;
    protected global::System.Web.UI.WebControls.Label LblOnlyDate;
    protected global::System.Web.UI.WebControls.RadioButton DateNTimeRadioButton;
    protected global::System.Web.UI.WebControls.Label LblDateTime;
    protected global::System.Web.UI.WebControls.ImageButton OKButton1;
}
