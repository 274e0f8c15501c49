public partial class ResultsEntry_CalculationSingleComp
{
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.Label AutoRecalcLabel;
        protected System.Web.UI.WebControls.Label AutoRecalcLabelValue;
        protected System.Web.UI.WebControls.Label FormulaLabel;
        protected System.Web.UI.WebControls.Label FormulaLabelValue;
        protected Infragistics.Web.UI.GridControls.WebDataGrid FormulaUltraWebGrid;
        protected System.Web.UI.WebControls.ImageButton btnCancel;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
}
