/*
 * Carries the data for a server resize event: the column the user dragged, the columns whose
 * widths changed, and their widths before the change, matched by index with ColumnsResized.
 */
using System;
using Infragistics.Web.UI.Framework;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.GridControls
{
    #region ColumnResizingEventArgs Class

    /// <summary>
    /// This class provides the data for the <see cref="ColumnResizing.ColumnResized"/> event.
    /// </summary>
    public class ColumnResizingEventArgs : EventArgs
    {
        #region Private Members

        private Unit[] _originalWidths;
        private GridField _column;
        private GridField[] _columnsResized;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="ColumnResizingEventArgs"/>.
        /// </summary>
        public ColumnResizingEventArgs(GridField column, GridField[] columnsResized, Unit[] originalWidths)
        {
            // The arrays are stored as passed, not copied, so later changes by the caller show
            // through the properties.
            _originalWidths = originalWidths;
            _column = column;
            _columnsResized = columnsResized;
        }

        #endregion //Constructor

        #region Public Properties

        public GridField Column
        {
            get
            {
                return _column;
            }
        }

        public GridField[] ColumnsResized
        {
            get
            {
                return _columnsResized;
            }
        }

        /// <summary>
        /// Parallel to ColumnsResized; OnAction builds both from the client payload in the same
        /// order.
        /// </summary>
        public Unit[] OriginalWidths
        {
            get
            {
                return _originalWidths;
            }
        }
        #endregion //Public Properties
    }

    #endregion // ColumnResizingEventArgs Class
}
