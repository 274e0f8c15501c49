// Stand-in for the Infragistics WPF data grid and chart types that 101 (replicate management)
// compiles against. No Infragistics package is served, and WPF does not run here: this is a plain
// Control that keeps a list of data items and the records and cells selected in it, raising
// SelectedItemsChanged when the selection changes; it draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;

namespace Infragistics.Windows.DataPresenter
{
    public abstract class Record
    {
    }

    /// <summary>
    /// The record of one data item.
    /// </summary>
    public class DataRecord : Record
    {
        public DataRecord(object dataItem)
        {
            DataItem = dataItem;
        }

        public object DataItem { get; private set; }
    }

    /// <summary>
    /// One cell of a record.
    /// </summary>
    public class Cell
    {
        public Cell(DataRecord record)
        {
            Record = record;
        }

        public DataRecord Record { get; private set; }
    }

    /// <summary>
    /// The selection: the selected records, then the selected cells.
    /// </summary>
    public class SelectedItemHolder : IEnumerable
    {
        private readonly ObservableCollection<Record> records = new ObservableCollection<Record>();
        private readonly ObservableCollection<Cell> cells = new ObservableCollection<Cell>();

        internal SelectedItemHolder(NotifyCollectionChangedEventHandler changed)
        {
            records.CollectionChanged += changed;
            cells.CollectionChanged += changed;
        }

        public ObservableCollection<Record> Records
        {
            get { return records; }
        }

        public ObservableCollection<Cell> Cells
        {
            get { return cells; }
        }

        public IEnumerator GetEnumerator()
        {
            return records.Cast<object>().Concat(cells).GetEnumerator();
        }
    }

    /// <summary>
    /// A grid over DataSource; each data item gets one DataRecord.
    /// </summary>
    public class XamDataGrid : Control
    {
        private readonly Dictionary<object, DataRecord> dataRecords = new Dictionary<object, DataRecord>();

        public XamDataGrid()
        {
            SelectedItems = new SelectedItemHolder((sender, e) => OnSelectedItemsChanged());
        }

        public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged;

        public IEnumerable DataSource { get; set; }

        public Record ActiveRecord { get; set; }

        public SelectedItemHolder SelectedItems { get; private set; }

        /// <summary>
        /// The record of a data item of DataSource; null for an item that is not in it.
        /// </summary>
        public DataRecord GetRecordFromDataItem(object dataItem, bool recursive)
        {
            if (DataSource == null || !DataSource.Cast<object>().Contains(dataItem))
            {
                return null;
            }

            DataRecord record;
            if (!dataRecords.TryGetValue(dataItem, out record))
            {
                record = new DataRecord(dataItem);
                dataRecords.Add(dataItem, record);
            }

            return record;
        }

        private void OnSelectedItemsChanged()
        {
            EventHandler<SelectedItemsChangedEventArgs> handler = SelectedItemsChanged;
            if (handler != null)
            {
                handler(this, new SelectedItemsChangedEventArgs());
            }
        }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public class SelectedItemsChangedEventArgs : EventArgs
    {
    }
}

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// The fit or moving average a chart's trend line follows.
    /// </summary>
    public enum TrendLineType
    {
        None,
        LinearFit,
        ExponentialFit,
        LogarithmicFit,
        PowerLawFit,
        QuadraticFit,
        CubicFit,
        QuarticFit,
        QuinticFit,
        SimpleAverage,
        ExponentialAverage,
        ModifiedAverage,
        CumulativeAverage,
        WeightedAverage
    }
}
