/*
 * Carries one exported grid row to export event handlers, with flags for whether it is a header,
 * footer or summary row. GridRow is fixed at construction, while handlers can change the three
 * flags.
 */
using System;

namespace Infragistics.Web.UI.GridControls
{
    public class BaseExportRowEventArgs : EventArgs
    {
        private GridRecord gridRow;
        private bool isHeaderRow;
        private bool isFooterRow;
        private bool isSummaryRow;

        /// <summary>
        /// Protected, so a derived class may start with a null row and all three flags false.
        /// </summary>
        protected BaseExportRowEventArgs() { }

        public BaseExportRowEventArgs(GridRecord gridRow, bool isHeaderRow, bool isFooterRow, bool isSummaryRow)
        {
            this.gridRow = gridRow;
            this.isHeaderRow = isHeaderRow;
            this.isFooterRow = isFooterRow;
            this.isSummaryRow = isSummaryRow;
        }

        public GridRecord GridRow
        {
            get { return gridRow; }
        }

        public bool IsHeaderRow
        {
            get { return isHeaderRow; }
            set { isHeaderRow = value; }
        }

        public bool IsFooterRow
        {
            get { return isFooterRow; }
            set { isFooterRow = value; }
        }

        public bool IsSummaryRow
        {
            get { return isSummaryRow; }
            set { isSummaryRow = value; }
        }
    }
}
