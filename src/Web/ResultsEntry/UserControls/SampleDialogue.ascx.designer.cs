#pragma warning disable 1591

/// <summary>
/// SampleDialogue controls and page properties.
/// </summary>
public partial class SampleDialogue {
    
    protected global::System.Web.UI.WebControls.Label LblSearchby;
    protected global::System.Web.UI.WebControls.TreeView SteppedTreeView;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label LblTotSample;
    protected global::System.Web.UI.WebControls.Label lblTotSamples;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid gridCriteria;
    protected global::System.Web.UI.WebControls.ImageButton btnNewQuery;
    protected global::System.Web.UI.WebControls.ImageButton btnDeleteQuery;
    protected global::System.Web.UI.WebControls.ImageButton btnSaveQuery;
    protected global::System.Web.UI.WebControls.ImageButton btnSaveQuery1;
    protected global::System.Web.UI.WebControls.ImageButton btnViewSelection;
    protected global::System.Web.UI.WebControls.ImageButton btnViewSelection1;
    protected global::System.Web.UI.WebControls.ImageButton btnConfigure;
    protected global::System.Web.UI.WebControls.ImageButton btnConfigure1;
    protected global::System.Web.UI.WebControls.ImageButton btnCancel;
    protected global::System.Web.UI.WebControls.ImageButton btnAsyncPostBackTrigger;
    protected global::System.Web.UI.UpdatePanel UpdatePanelCriteria;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid gridSample;
    protected global::System.Web.UI.WebControls.CheckBox ChkSelectAll;
    protected global::System.Web.UI.WebControls.Label lblScroll;
    protected global::System.Web.UI.WebControls.Label LblSampleFound;
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    protected global::Infragistics.Web.UI.LayoutControls.WebSplitter WebSplitterRightPen;
    protected global::Infragistics.Web.UI.LayoutControls.WebSplitter WebSplitterMain;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    
    /// <summary>
    /// Profile property.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
#pragma warning restore 1591
