// Designer fields of LWHistoryDisplay.aspx: the controls the code uses.
using System.Web.UI.WebControls;

public partial class WebExplorer_LWHistoryDisplay
{
    protected Label lblTitle;
    protected DropDownList ddlXaxisValue;
    protected global::Infragistics.WebUI.UltraWebChart.UltraChart UltraChart1;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid ultraGridResult;
    protected Panel panelCalc;
    protected Label labelP1, labelP2, labelP3, labelP4, labelP5, labelP6, labelP7, labelP8, labelP9, labelP10, labelP11;
    protected Label lblMax, lblMin, lblMean, lblCount, lblStdDev, lblRelStdDev;
    protected Label lblUpperLimit, lblUpperWarning, lblTarget, lblLowerWarning, lblLowerLimit;
    protected ImageButton btnPrint;
    protected ImageButton btnCancel;
}
