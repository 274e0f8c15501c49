using System;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Event arguments for a Filtered event.
    /// </summary>
    public class FilteredEventArgs : EventArgs
    {
        /// <summary>
        /// Held as passed to the constructor; there is no setter, so handlers can only read the
        /// filters that were applied.
        /// </summary>
        private ColumnFilters _columnFilters;

        /// <summary>
        /// Constructs a new Filtered event
        /// </summary>
        /// <param name="columnFilters"></param>
        public FilteredEventArgs(ColumnFilters columnFilters)
        {
            // The value is kept as given, including null.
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
    }
}
