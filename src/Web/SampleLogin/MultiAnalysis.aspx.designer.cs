/// <summary>The controls of MultiAnalysis.aspx, which its generated class (ASP.samplelogin_multianalysis_aspx) builds.</summary>
public partial class SampleLogin_MultiAnalysis
{
    protected global::AjaxControlToolkit.AutoCompleteExtender ACodeAutoCompleteEx;
    protected global::System.Web.UI.WebControls.ImageButton AddButton;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid AnlDetailsGridView;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl AnlDetailsGridViewDiv;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid AvailTestGridView;
    protected global::System.Web.UI.WebControls.Label AvailTestsLabel;
    protected global::System.Web.UI.WebControls.Button btnAcode;
    protected global::System.Web.UI.WebControls.ImageButton btnOk;
    protected global::System.Web.UI.WebControls.ImageButton btnSave;
    protected global::System.Web.UI.WebControls.Button btnSelectAvail;
    protected global::System.Web.UI.WebControls.Button btnSelectTest;
    protected global::System.Web.UI.WebControls.Button btnTemp;
    protected global::System.Web.UI.WebControls.CheckBox chkAvailSelectAll;
    protected global::System.Web.UI.WebControls.CheckBox chkSelectAll;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.HiddenField HiddenFieldSelAcode;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::AjaxProgressControl.ModalUpdateProgress ModalUpdateProgress1;
    protected global::System.Web.UI.WebControls.ImageButton RemoveButton;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.HiddenField SelectAvailChkVal;
    protected global::System.Web.UI.WebControls.HiddenField SelectTestChkVal;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid SelectTestGridView;
    protected global::System.Web.UI.WebControls.TextBox TxtACode;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    protected global::System.Web.UI.UpdatePanel UpdatePanel3;
}
