/*
 * Carries one exported grid cell to export event handlers: the cell item, flags for whether it is
 * a header, footer or summary cell, and an optional summary object. The constructor sets all five
 * values. Afterwards GridCell is read-only, while handlers can change the three flags and Summary.
 */
using System;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.GridControls
{
    public class BaseExportCellEventArgs : EventArgs
    {
        protected GridRecordItem gridCell;
        protected bool isHeaderCell;
        protected bool isFooterCell;
        protected bool isSummaryCell;
        protected Summary summary;

        /// <summary>
        /// Private, so the class cannot be created without arguments, and any subclass must chain
        /// to the five-argument constructor.
        /// </summary>
        private BaseExportCellEventArgs() 
        {
        }

        public BaseExportCellEventArgs(GridRecordItem gridCell, 
            bool isHeaderCell, 
            bool isFooterCell, 
            bool isSummaryCell, 
            Summary summary)
        {
            this.gridCell = gridCell;
            this.isHeaderCell = isHeaderCell;
            this.isFooterCell = isFooterCell;
            this.isSummaryCell = isSummaryCell;
            this.summary = summary;
        }

        public GridRecordItem GridCell
        {
            get { return gridCell; }
        }

        public bool IsHeaderCell
        {
            get { return isHeaderCell; }
            set { isHeaderCell = value; }
        }

        public bool IsFooterCell
        {
            get { return isFooterCell; }
            set { isFooterCell = value; }
        }

        public bool IsSummaryCell
        {
            get { return isSummaryCell; }
            set { isSummaryCell = value; }
        }

        public Summary Summary
        {
            get { return summary; }
            set { summary = value; }
        }
    }
}
