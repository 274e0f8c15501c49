/*
 * Event data given to handlers before a summary cell is exported; handlers can set Cancel or
 * replace ExportValue, and the setter records whether a replacement happened.
 */
using System.Web;
namespace Infragistics.Web.UI.GridControls
{
	public class DocumentSummaryCellExportingEventArgs : DocumentSummaryCellExportedEventArgs
	{
		private object _exportValue;
		private object _oldExportValue;
		private bool _exportValueChanged;

		public DocumentSummaryCellExportingEventArgs(ControlDataField column, Summary summary, object exportValue, Infragistics.Documents.Reports.Report.Grid.IGridCell cellElement)
			: base(column, summary, cellElement)
 		{
			// Setting the field directly leaves HasExportValueChanged false, so the starting value
			// never counts as a change.
			this._exportValue = exportValue;
		}

		#region Public Properties

		public bool Cancel { get; set; }

		public object ExportValue { 
            get { return this._exportValue; }
            set
            {
                // This compares object references, so assigning the same instance is ignored, but
                // a separately boxed equal number counts as a change.
                if (this._exportValue != value)
                {
                    // The previous value is saved before it is overwritten.
                    this._oldExportValue = this._exportValue;
                    this._exportValue = value;
                    this._exportValueChanged = true;
                }
            }
        }

		protected internal bool HasExportValueChanged
		{
			// Reports a change whenever the setter replaced the value, including an initial
			// null value.
			get { return this._exportValueChanged; }
		}
		#endregion
	}
}
