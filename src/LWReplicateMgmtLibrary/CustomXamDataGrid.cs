/*
 * Keeps the grid's selection and a bindable list of selected Replicate items in step, in both
 * directions. Setting XAMSelectedItems runs a change callback that rebuilds the grid's selected
 * records from the list's data items. A user selection change runs a handler that gathers the
 * Replicate items behind selected cells and records, sorts them by numeric ID and writes them back
 * to XAMSelectedItems. The callback detaches that handler while it works, so its own edits do not
 * write the list back again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Infragistics.Windows.DataPresenter;
using System.Windows;
using Infragistics.Windows.DataPresenter.Events;

namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// Custom XAMDatagrid. Added Custom Selected Row Binding and custom sorting for Replicate Selection
    /// </summary>
    public class CustomXamDataGrid : XamDataGrid
    {
        /// <summary>
        /// Registered under the name XAMSelectedItems with a null default; the callback casts the
        /// owning object back to this grid before rebuilding.
        /// </summary>
        public static readonly DependencyProperty NewXDGSelectedItemsProperty =
            DependencyProperty.Register("XAMSelectedItems", typeof(IEnumerable), typeof(CustomXamDataGrid),
                new PropertyMetadata(null, (d, e) => ((CustomXamDataGrid)d).XAMSelectedItemsPropertyChanged(d, e)));

        /// <summary>
        /// Gets or sets the selected replicates.
        /// </summary>
        /// <value>
        /// The selected replicates.
        /// </value>
        public IEnumerable XAMSelectedItems
        {
            get { return (IEnumerable)GetValue(NewXDGSelectedItemsProperty); }
            set
            {
                SetValue(NewXDGSelectedItemsProperty, value);
            }
        }

        private void XAMSelectedItemsPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // Detached first so that clearing and adding records below does not raise the handler,
            // which would assign the property again inside its own callback.
            this.SelectedItemsChanged -= CustomXamDataGrid_SelectedItemsChanged;
            this.ActiveRecord = null;

            // While the pointer is over the grid, the current selection is kept and the bound
            // items are added to it; otherwise the selection is replaced.
            if (!this.IsMouseOver)
            {
                this.SelectedItems.Records.Clear();
            }

            if (args.NewValue != null)
            {
                foreach (object p in args.NewValue as IEnumerable)
                {
                    this.SelectedItems.Records.Add((Record)this.GetRecordFromDataItem(p, false));
                }
            }

            // Reattached last, so later user selection changes reach the bound list again.
            this.SelectedItemsChanged += CustomXamDataGrid_SelectedItemsChanged;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomXamDataGrid"/> class.
        /// </summary>
        public CustomXamDataGrid()
        {
            this.SelectedItemsChanged += CustomXamDataGrid_SelectedItemsChanged;
        }

        private void CustomXamDataGrid_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            var lstsel = new List<object>();

            foreach (object p in this.SelectedItems)
            {
                // A selected cell contributes the data item of its row; items that are not
                // Replicate objects are skipped.
                if (p is Cell)
                {
                    if ((p as Cell).Record.DataItem is Replicate)
                    {
                        lstsel.Add((p as Cell).Record.DataItem);
                    }
                }
                else if (p is DataRecord)
                {
                    if ((p as DataRecord).DataItem is Replicate)
                    {
                        lstsel.Add((p as DataRecord).DataItem);
                    }
                }
            }

            // Ordered by ID converted to an integer, so IDs 10, 2 and 7 come out as 2, 7, 10; an
            // ID that does not convert throws.
            lstsel = lstsel.OrderBy(p => Convert.ToInt32((p as Replicate).ID)).ToList();

            // Assigning fires the change callback, which rebuilds the grid's selection from this
            // sorted list with the handler detached.
            XAMSelectedItems = lstsel;
        }
    }
}
