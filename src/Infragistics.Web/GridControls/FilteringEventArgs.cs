using System;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Event arguments for a Filtering event.
    /// </summary>
    public class FilteringEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only, so handlers see the filters that are
        /// about to be applied.
        /// </summary>
        private ColumnFilters _columnFilters;
        /// <summary>
        /// Starts false, so filtering goes ahead unless a handler sets Cancel to true.
        /// </summary>
        private bool _cancel = false;

        /// <summary>
        /// Constructs a new Filtering event
        /// </summary>
        /// <param name="columnFilters"></param>
        public FilteringEventArgs(ColumnFilters columnFilters)
        {
            this._columnFilters = columnFilters;
        }

        /// <summary>
        /// A list of columnFilters that will be applied to a column
        /// </summary>
        public ColumnFilters ColumnFilters
        {
            get
            {
                return this._columnFilters;
            }

        }

        /// <summary>
        /// Specify whether the event should be cancelled
        /// </summary>
        public bool Cancel
        {
            get
            {
                return this._cancel;
            }
            set
            {
                // A handler may set this to stop the filters from being applied.
                this._cancel = value;
            }
        }
    }
}
