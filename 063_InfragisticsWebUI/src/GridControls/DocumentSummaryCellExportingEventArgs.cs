using System.Web;
namespace Infragistics.Web.UI.GridControls
{
	public class DocumentSummaryCellExportingEventArgs : DocumentSummaryCellExportedEventArgs
	{
		private object _exportValue;
		private object _oldExportValue;

		public DocumentSummaryCellExportingEventArgs(ControlDataField column, Summary summary, object exportValue, Infragistics.Documents.Reports.Report.Grid.IGridCell cellElement)
			: base(column, summary, cellElement)
 		{
			this._exportValue = exportValue;
		}

		#region Public Properties

		/// <summary>
		/// Setting this skips exporting this summary cell.
		/// </summary>
		public bool Cancel { get; set; }

		public object ExportValue { 
            get { return this._exportValue; }
            set
            {
                // Compares object references, so an equal but separately boxed value still counts
                // as a change.
                if (this._exportValue != value)
                {
                    this._oldExportValue = this._exportValue;
                    this._exportValue = value;
                }
            }
        }

		protected internal bool HasExportValueChanged
		{
			// Reports a change only when the replaced value was non-null, so replacing an initial
			// null value still reads as unchanged.
			get { return this._oldExportValue != null; }
		}
		#endregion
	}
}
