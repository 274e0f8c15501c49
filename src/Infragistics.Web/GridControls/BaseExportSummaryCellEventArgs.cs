/*
 * Pairs a summary value with the data field column it belongs to, for summary-cell export
 * handlers; the constructor sets both, and both are read-only.
 */
using System;

namespace Infragistics.Web.UI.GridControls
{
    public class BaseExportSummaryCellEventArgs : EventArgs
    {
        private Summary summaryCell;
        private ControlDataField column;
        private BaseExportSummaryCellEventArgs() { }

        public BaseExportSummaryCellEventArgs(ControlDataField column, Summary summaryCell)
        {
            this.column = column;
            this.summaryCell = summaryCell;
        }

        public Summary Summary
        {
            get { return summaryCell; }
        }

        public ControlDataField Column
        {
            get { return column; }
        }
    }
}
