using System;

using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    ///	Defines an object that passes arguments to the virtual scrolling events
    /// </summary>
    public class VirtualScrollingEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// The starting row index.
        /// </summary>
        private int _startRowIndex;
        /// <summary>
        /// The number of rows.
        /// </summary>
        private int _numberOfRows;
        #endregion
        
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the VirtualScrollingEventArgs class.
        /// </summary>
        /// <param name="startRowIndex">The starting row index.</param>
        /// <param name="numberOfRows">The number of rows.</param>
        public VirtualScrollingEventArgs(int startRowIndex, int numberOfRows)
        {
            // The values are stored as given and are not checked; a negative or out-of-range start
            // index is passed on unchanged.
            this._startRowIndex = startRowIndex;
            this._numberOfRows = numberOfRows;
        }
        #endregion
        #region Public
        /// <summary>
        /// Gets the starting row index.
        /// </summary>
        public int StartRowIndex
        {
            get
            {
                // This is the index of the first row requested; for example, a StartRowIndex of
                // 100 with NumberOfRows of 50 covers rows 100 through 149.
                return this._startRowIndex;
            }
        }
        /// <summary>
        /// Gets the number of rows.
        /// </summary>
        public int NumberOfRows
        {
            get
            {
                // This is the count of rows requested, not an index; zero means an empty range.
                return this._numberOfRows;
            }
        }

        #endregion
    }


}
