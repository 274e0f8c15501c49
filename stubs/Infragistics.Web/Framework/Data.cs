// Stand-in (stubs/Infragistics.Web): the data layer under 063's data-bound controls, written from
// its callers. DataSourceObject wraps what a control is bound to (a DataSet/DataTable/DataView, an
// IListSource, any IEnumerable or a data source control); its view selects the data into a
// DataSourceAdapter, which applies the control's sort, filter and paging and hands the records
// out as DataRecords. The DataBots walk a source and build a control's items from it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI
{
    /// <summary>
    /// An object built from a data item.
    /// </summary>
    public interface IDataObject
    {
        object DataItem { get; set; }
    }

    /// <summary>
    /// An object built from a hierarchical data item.
    /// </summary>
    public interface IHierarchicalDataObject : IDataObject
    {
        string DataPath { get; set; }
        bool Populated { get; set; }
        int Level { get; }
    }
}

namespace Infragistics.Web.UI.Framework.Data
{
    public interface IDataBinding
    {
        void PreBind(PropertyDescriptorCollection descriptors);
        void BindValue(IDataObject webObject, object value);
        bool ShouldBindToNextLevel(IHierarchicalDataObject webObject, IHierarchyData hierarchyData);
    }

    public interface IHierarchicalSchemaView
    {
    }

    /// <summary>A data source that describes its views' schema (WebHierarchicalDataSource).</summary>
    public interface IHierarchicalSchemaProvider
    {
    }

    /// <summary>
    /// An adapter whose source can run queries itself.
    /// </summary>
    public interface IQueryableDataSourceAdapter
    {
    }

    // The adapter kinds 063 tests for. The stand-in reads every source (DataView, DataTable,
    // DataSet member, enumerable) with the one DataSourceAdapter, so none of these is created and
    // 063's type tests for them come out false: filtering and sorting then go through the owner's
    // RowFilter and Sort, which DataSourceAdapter applies.

    /// <summary>An adapter over a DataView (not created by the stand-in).</summary>
    public abstract class DataViewDataSourceAdapter : DataSourceAdapter
    {
        protected DataViewDataSourceAdapter(DataSourceObjectView view)
            : base(view)
        {
        }

        public abstract void ClearPartOfRowFilter(string filterExpression);
    }

    /// <summary>An adapter over LINQ/Entity queries (not created by the stand-in).</summary>
    public abstract class DynamicDataSourceAdapter : DataSourceAdapter
    {
        protected DynamicDataSourceAdapter(DataSourceObjectView view)
            : base(view)
        {
        }
    }

    /// <summary>An adapter over a data reader (not created by the stand-in).</summary>
    public abstract class DataReaderDataSourceAdapter : DataSourceAdapter
    {
        protected DataReaderDataSourceAdapter(DataSourceObjectView view)
            : base(view)
        {
        }
    }

    #region DataSourceObject

    /// <summary>
    /// The data source a control is bound to, with the control's sort, filter and paging settings.
    /// </summary>
    public class DataSourceObject : IDataSource, IStateManager
    {
        private readonly Control _owner;
        private object _dataSource;
        private DataSourceObjectView _view;
        private bool _tracking;
        private string _sort = string.Empty;
        private string _rowFilter = string.Empty;
        private DataFieldCollection _unboundFields;

        public DataSourceObject(Control owner, object dataSource)
        {
            _owner = owner;
            _dataSource = dataSource;
        }

        /// <summary>A source read on its own (no owning control), e.g. a view of a WebHierarchicalDataSource.</summary>
        public DataSourceObject(object dataSource, string dataMember, string viewName)
            : this(null, dataSource)
        {
            this.DataMember = dataMember ?? string.Empty;
        }

        /// <summary>The table read from a DataSet source; the first table when empty or unknown.</summary>
        public string DataMember { get; set; } = string.Empty;

        public event EventHandler DataSourceChanged;

        public Control Owner
        {
            get { return _owner; }
        }

        /// <summary>
        /// The bound object, or the data source control named by DataSourceID.
        /// </summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                if (_view != null)
                    _view.Invalidate();
                this.OnDataSourceChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnDataSourceChanged(EventArgs e)
        {
            if (this.DataSourceChanged != null)
                this.DataSourceChanged(this, e);
        }

        public bool EnableDataSummarization { get; set; }
        public bool RequireSortableCollection { get; set; }
        public bool RequireFilterableCollection { get; set; }
        public bool CustomBinding { get; set; }
        public bool CaseSensitive { get; set; }
        public int StartRowIndex { get; set; }
        public int MaximumRows { get; set; }
        public Hashtable UnboundValues { get; set; }

        public DataFieldCollection UnboundFields
        {
            get
            {
                if (_unboundFields == null)
                    _unboundFields = new DataFieldCollection();
                return _unboundFields;
            }
            set { _unboundFields = value; }
        }

        /// <summary>
        /// Sort expression in DataView form, e.g. "[Name],[Date] DESC".
        /// </summary>
        public string Sort
        {
            get { return _sort; }
            set { _sort = value ?? string.Empty; }
        }

        /// <summary>
        /// Filter expression in DataView form, e.g. "[Name] LIKE 'a%'".
        /// </summary>
        public string RowFilter
        {
            get { return _rowFilter; }
            set { _rowFilter = value ?? string.Empty; }
        }

        public DataSourceView GetView()
        {
            return this.GetView(string.Empty);
        }

        public DataSourceView GetView(string viewName)
        {
            if (_view == null)
                _view = new DataSourceObjectView(this, viewName ?? string.Empty);
            return _view;
        }

        ICollection IDataSource.GetViewNames()
        {
            return new string[] { string.Empty };
        }

        event EventHandler IDataSource.DataSourceChanged
        {
            add { this.DataSourceChanged += value; }
            remove { this.DataSourceChanged -= value; }
        }

        #region View state

        bool IStateManager.IsTrackingViewState
        {
            get { return _tracking; }
        }

        void IStateManager.TrackViewState()
        {
            _tracking = true;
        }

        /// <summary>
        /// Saves the settings and the records read, so the control can show them again without
        /// its data source.
        /// </summary>
        object IStateManager.SaveViewState()
        {
            object adapterState = _view == null || !_view.HasData ? null : ((IStateManager)_view.DataAdapter).SaveViewState();
            return new object[] { _sort, _rowFilter, this.StartRowIndex, this.MaximumRows, adapterState };
        }

        void IStateManager.LoadViewState(object state)
        {
            object[] values = state as object[];
            if (values == null)
                return;
            _sort = (string)values[0];
            _rowFilter = (string)values[1];
            this.StartRowIndex = (int)values[2];
            this.MaximumRows = (int)values[3];
            if (values[4] != null)
            {
                DataSourceObjectView view = (DataSourceObjectView)this.GetView(string.Empty);
                view.LoadAdapterState(values[4]);
            }
        }

        #endregion
    }

    /// <summary>
    /// The single view of a DataSourceObject.
    /// </summary>
    public class DataSourceObjectView : DataSourceView
    {
        private readonly DataSourceObject _owner;
        private DataSourceAdapter _adapter;

        public DataSourceObjectView(DataSourceObject owner, string viewName)
            : base(owner, viewName)
        {
            _owner = owner;
        }

        public DataSourceObject OwnerDataSource
        {
            get { return _owner; }
        }

        /// <summary>
        /// The data read by the last select, or restored from view state.
        /// </summary>
        public DataSourceAdapter DataAdapter
        {
            get
            {
                // 063 reads the adapter as soon as it has the view (schema, records); before the
                // first select it is an empty one, which InitSchema or Select can fill.
                if (_adapter == null)
                    _adapter = new DataSourceAdapter(this);
                return _adapter;
            }
        }

        /// <summary>Whether the view holds read (or restored) data.</summary>
        internal bool HasData
        {
            get { return _adapter != null && _adapter.IsLoaded; }
        }

        public bool EnableDataSummarization
        {
            get { return _owner.EnableDataSummarization; }
            set { _owner.EnableDataSummarization = value; }
        }

        public bool RequireSortableCollection
        {
            get { return _owner.RequireSortableCollection; }
            set { _owner.RequireSortableCollection = value; }
        }

        public bool RequireFilterableCollection
        {
            get { return _owner.RequireFilterableCollection; }
            set { _owner.RequireFilterableCollection = value; }
        }

        public bool CustomBinding
        {
            get { return _owner.CustomBinding; }
            set { _owner.CustomBinding = value; }
        }

        public Hashtable UnboundValues
        {
            get { return _owner.UnboundValues; }
            set { _owner.UnboundValues = value; }
        }

        public DataFieldCollection UnboundFields
        {
            get { return _owner.UnboundFields; }
            set { _owner.UnboundFields = value; }
        }

        public override bool CanPage
        {
            get { return true; }
        }

        public override bool CanRetrieveTotalRowCount
        {
            get { return true; }
        }

        public override bool CanSort
        {
            get { return true; }
        }

        internal void Invalidate()
        {
            _adapter = null;
        }

        /// <summary>The source was replaced: the next select reads it afresh.</summary>
        public void Reanalyze()
        {
            this.Invalidate();
        }

        internal void LoadAdapterState(object state)
        {
            _adapter = new DataSourceAdapter(this);
            ((IStateManager)_adapter).LoadViewState(state);
            // As after a select: the restored records are saved again, for the next postback.
            if (((IStateManager)_owner).IsTrackingViewState)
                ((IStateManager)_adapter).TrackViewState();
        }

        /// <summary>
        /// Puts the owner's paging into the arguments of the next select.
        /// </summary>
        public void FillSelectArguments(DataSourceSelectArguments arguments)
        {
            arguments.StartRowIndex = _owner.StartRowIndex;
            arguments.MaximumRows = _owner.MaximumRows;
            arguments.SortExpression = _owner.Sort;
            arguments.RetrieveTotalRowCount = true;
        }

        /// <summary>
        /// Reads the owner's data source into a new adapter and returns its records.
        /// </summary>
        protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
        {
            DataSourceSelectArguments selectArguments = new DataSourceSelectArguments(arguments.SortExpression, arguments.StartRowIndex, arguments.MaximumRows);
            selectArguments.RetrieveTotalRowCount = true;
            _adapter = new DataSourceAdapter(this);
            if (((IStateManager)_owner).IsTrackingViewState)
                ((IStateManager)_adapter).TrackViewState();
            _adapter.Load(this.ReadSource(_owner.DataSource), selectArguments);
            arguments.TotalRowCount = selectArguments.TotalRowCount;
            return _adapter.Records;
        }

        /// <summary>
        /// Reads the owner's data source again, from the row at startRowIndex (maximumRows of them,
        /// all when 0); false when there is no source to read.
        /// </summary>
        internal bool SelectAgain(int startRowIndex, int maximumRows)
        {
            if (_owner.DataSource == null)
                return false;
            this.ExecuteSelect(new DataSourceSelectArguments(_owner.Sort, startRowIndex, maximumRows));
            return true;
        }

        /// <summary>
        /// Turns the bound object into the enumeration of its items.
        /// </summary>
        internal IEnumerable ReadSource(object source)
        {
            IDataSource dataSourceControl = source as IDataSource;
            if (dataSourceControl != null)
            {
                IEnumerable selected = null;
                DataSourceView view = dataSourceControl.GetView(string.Empty);
                view.Select(DataSourceSelectArguments.Empty, delegate(IEnumerable data) { selected = data; });
                return selected;
            }
            DataSet dataSet = source as DataSet;
            if (dataSet != null)
            {
                if (dataSet.Tables.Count == 0)
                    return null;
                DataTable member = string.IsNullOrEmpty(_owner.DataMember) ? null : dataSet.Tables[_owner.DataMember];
                return (member ?? dataSet.Tables[0]).DefaultView;
            }
            DataTable table = source as DataTable;
            if (table != null)
                return table.DefaultView;
            IListSource listSource = source as IListSource;
            if (listSource != null)
                return listSource.GetList();
            return source as IEnumerable;
        }

        /// <summary>
        /// Writes the record's values of the named fields as a JSON array.
        /// </summary>
        public void GetJSONDataForRecord(DataRecord record, StringBuilder stream, string[] fieldNames, bool addComma)
        {
            object[] values = record.GetValues(fieldNames);
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.MaxJsonLength = int.MaxValue;
            stream.Append(serializer.Serialize(values));
            if (addComma)
                stream.Append(',');
        }
    }

    #endregion

    #region DataSourceAdapter

    /// <summary>
    /// The records of one select, with their schema. Sorting and filtering are done by a
    /// System.Data.DataView for table sources and on the records otherwise; paging by the records
    /// collection.
    /// </summary>
    public class DataSourceAdapter : IStateManager
    {
        private readonly DataSourceObjectView _view;
        private SortableRecordsCollection _records;
        // The rows of the page restored from view state (as saved: one page, no paging applied again).
        private DataRecordCollection _restored;
        private DataFieldCollection _schema = new DataFieldCollection();
        private DataField[] _primaryKey;
        private Dictionary<string, List<object>> _uniqueDataValues;
        private bool _tracking;
        private int _recordCount;

        public DataSourceAdapter(DataSourceObjectView view)
        {
            _view = view;
            _records = new SortableRecordsCollection(this);
        }

        public DataSourceObjectView View
        {
            get { return _view; }
        }

        public DataRecordCollection Records
        {
            get { return _restored ?? (DataRecordCollection)_records; }
        }

        public DataFieldCollection Schema
        {
            get { return _schema; }
        }

        public DataFieldCollection UnboundFields
        {
            get { return _view.UnboundFields; }
        }

        /// <summary>
        /// The fields named in the owning control's DataKeyFields, or null.
        /// </summary>
        public DataField[] PrimaryKey
        {
            get { return _primaryKey; }
        }

        public bool EnableDataSummarization
        {
            get { return _view.EnableDataSummarization; }
        }

        public bool RequireSortableCollection
        {
            get { return _view.RequireSortableCollection; }
        }

        public bool RequireFilterableCollection
        {
            get { return _view.RequireFilterableCollection; }
        }

        /// <summary>
        /// True while the rows keep their order and a sort waits for the unbound values.
        /// </summary>
        public bool DelaySort { get; set; }

        /// <summary>
        /// The filter applied to records of a source that is not a table; null when none is.
        /// </summary>
        public Predicate<DataRecord> FilterRecord { get; set; }

        /// <summary>
        /// The distinct values of each field, filled by FilterableRecordsCollection.
        /// </summary>
        public Dictionary<string, List<object>> UniqueDataValues
        {
            get { return _uniqueDataValues; }
            set { _uniqueDataValues = value; }
        }

        /// <summary>Whether data was read into the adapter (or restored from view state).</summary>
        internal bool IsLoaded { get; private set; }

        internal void Load(IEnumerable source, DataSourceSelectArguments arguments)
        {
            this.IsLoaded = true;
            _restored = null;
            DataSourceObject owner = _view.OwnerDataSource;
            List<object> items = new List<object>();
            DataView dataView = source as DataView;
            if (dataView != null)
            {
                // The grid's filter is added to the view's own, its sort replaces the view's.
                string filter = dataView.RowFilter;
                if (owner.RowFilter.Length > 0)
                    filter = filter.Length > 0 ? "(" + filter + ") AND (" + owner.RowFilter + ")" : owner.RowFilter;
                string sort = owner.Sort.Length > 0 ? owner.Sort : dataView.Sort;
                DataView selected = new DataView(dataView.Table, filter, sort, dataView.RowStateFilter);
                selected.Table.CaseSensitive = owner.CaseSensitive;
                this.InitSchema((ITypedList)selected);
                foreach (object row in selected)
                    items.Add(row);
            }
            else
            {
                if (source != null)
                {
                    foreach (object item in source)
                        items.Add(item);
                }
                if (source is ITypedList)
                    this.InitSchema((ITypedList)source);
                else if (items.Count > 0)
                    this.InitSchema(TypeDescriptor.GetProperties(items[0]), items[0]);
                this.FilterItems(items);
                _records.SortItems(items, owner.Sort);
            }
            _recordCount = items.Count;
            arguments.TotalRowCount = items.Count;
            _records.SelectArguments = arguments;
            _records.TotalRecordCount = items.Count;
            _records.SetOriginalEnumerator(items.GetEnumerator());
            this.InitPrimaryKey();
        }

        /// <summary>
        /// Keeps the items the owner's filter accepts, read with System.Data's expressions over the
        /// item's values.
        /// </summary>
        private void FilterItems(List<object> items)
        {
            string filter = _view.OwnerDataSource.RowFilter;
            if (filter.Length == 0)
            {
                this.FilterRecord = null;
                return;
            }
            DataTable table = new DataTable();
            table.CaseSensitive = _view.OwnerDataSource.CaseSensitive;
            foreach (DataField field in _schema)
            {
                Type type = Nullable.GetUnderlyingType(field.Type ?? typeof(object)) ?? field.Type ?? typeof(object);
                table.Columns.Add(field.Name, type);
            }
            this.FilterRecord = delegate(DataRecord record)
            {
                table.Rows.Clear();
                DataRow row = table.NewRow();
                foreach (DataField field in _schema)
                    row[field.Name] = record.GetValue(field) ?? DBNull.Value;
                table.Rows.Add(row);
                return table.Select(filter).Length > 0;
            };
            items.RemoveAll(delegate(object item) { return !this.FilterRecord(new DataRecord(_records, item)); });
        }

        /// <summary>Reads the source with the given paging and returns the records.</summary>
        public DataRecordCollection Select(DataSourceSelectArguments arguments)
        {
            DataSourceSelectArguments selectArguments = new DataSourceSelectArguments(arguments.SortExpression, arguments.StartRowIndex, arguments.MaximumRows);
            this.Load(_view.ReadSource(_view.OwnerDataSource.DataSource), selectArguments);
            return this.Records;
        }

        /// <summary>
        /// Reads the source again when no schema has been read yet.
        /// </summary>
        public void InitSchema(DataSourceSelectArguments arguments)
        {
            if (_schema.Count == 0 && _view.OwnerDataSource.DataSource != null)
                this.Load(_view.ReadSource(_view.OwnerDataSource.DataSource), arguments);
        }

        private void InitSchema(ITypedList typedList)
        {
            this.InitSchema(typedList.GetItemProperties(null), null);
        }

        private void InitSchema(PropertyDescriptorCollection properties, object sample)
        {
            _schema = new DataFieldCollection(properties);
            if (_tracking)
                ((IStateManager)_schema).TrackViewState();
            foreach (PropertyDescriptor property in properties)
            {
                _schema.Add(new DataField(property.Name, property.PropertyType, property, _tracking));
            }
        }

        private void InitPrimaryKey()
        {
            FlatDataBoundControl control = _view.OwnerDataSource.Owner as FlatDataBoundControl;
            string keys = control == null ? null : control.DataKeyFields;
            if (string.IsNullOrEmpty(keys))
            {
                _primaryKey = null;
                return;
            }
            List<DataField> fields = new List<DataField>();
            foreach (string name in keys.Split(','))
            {
                DataField field = _schema.Find(name.Trim(), true);
                if (field != null)
                {
                    field.IsDataKeyField = true;
                    fields.Add(field);
                }
            }
            _primaryKey = fields.Count == 0 ? null : fields.ToArray();
        }

        /// <summary>
        /// Number of records after filtering.
        /// </summary>
        public int GetRecordCount()
        {
            return _recordCount;
        }

        /// <summary>
        /// Number of records on the current page.
        /// </summary>
        public int GetRecordViewCount()
        {
            if (_restored != null)
                return _restored.InnerList.Count;
            DataSourceSelectArguments arguments = _records.SelectArguments;
            if (arguments == null)
                return _recordCount;
            int remaining = Math.Max(0, _recordCount - arguments.StartRowIndex);
            return arguments.MaximumRows > 0 ? Math.Min(arguments.MaximumRows, remaining) : remaining;
        }

        /// <summary>
        /// Sorts the records again by the owner's sort, unbound values included.
        /// </summary>
        public void Sort()
        {
            List<object> items = new List<object>();
            DataRecord record = null;
            IEnumerator source = _records.GetOriginalEnumerator();
            if (source == null)
                return;
            source.Reset();
            while (source.MoveNext())
                items.Add(source.Current);
            _records.SortItems(items, _view.OwnerDataSource.Sort);
            _records.SetOriginalEnumerator(items.GetEnumerator());
            this.DelaySort = false;
        }

        internal static string UnboundRowKey(DataRecord record)
        {
            object[] key = record.DataKey ?? new object[] { record.DataSourceIndex };
            StringBuilder rowKey = new StringBuilder();
            foreach (object part in key)
                rowKey.Append("~$~").Append(Convert.ToString(part, CultureInfo.CurrentCulture));
            return rowKey.ToString();
        }

        public object GetValue(DataRecord record, string fieldName)
        {
            object item = record.DataItem;
            if (item != null)
            {
                DataRowView rowView = item as DataRowView;
                // A row deleted from its table after the binding has no values left.
                if (rowView != null && rowView.Row.RowState == DataRowState.Detached)
                    return null;
                if (rowView != null && rowView.Row.Table.Columns.Contains(fieldName))
                    return rowView[fieldName];
                PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(fieldName, true);
                if (property != null)
                    return property.GetValue(item);
            }
            Hashtable unbound = _view.UnboundValues;
            if (unbound != null && this.UnboundFields.Find(fieldName, false) != null)
            {
                Dictionary<string, object> values = unbound[UnboundRowKey(record)] as Dictionary<string, object>;
                object value;
                if (values != null && values.TryGetValue(fieldName, out value))
                    return value;
            }
            return null;
        }

        public void SetValue(DataRecord record, string fieldName, object value)
        {
            object item = record.DataItem;
            DataRowView rowView = item as DataRowView;
            if (rowView != null && rowView.Row.Table.Columns.Contains(fieldName))
            {
                DataColumn column = rowView.Row.Table.Columns[fieldName];
                rowView.Row[column] = value == null ? DBNull.Value : DataBot.ChangeType(value, column.DataType, CultureInfo.CurrentCulture);
                return;
            }
            PropertyDescriptor property = item == null ? null : TypeDescriptor.GetProperties(item).Find(fieldName, true);
            if (property != null && !property.IsReadOnly)
            {
                property.SetValue(item, value == null ? null : DataBot.ChangeType(value, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType, CultureInfo.CurrentCulture));
                return;
            }
            if (_view.UnboundValues == null)
                _view.UnboundValues = new Hashtable();
            string rowKey = UnboundRowKey(record);
            Dictionary<string, object> values = _view.UnboundValues[rowKey] as Dictionary<string, object>;
            if (values == null)
                _view.UnboundValues[rowKey] = values = new Dictionary<string, object>();
            values[fieldName] = value;
        }

        /// <summary>
        /// Adds what a restored record needs besides its field values (nothing for flat data).
        /// </summary>
        public virtual void SaveExtraViewStateForRecord(DataRecord record, StateBag viewState)
        {
        }

        bool IStateManager.IsTrackingViewState
        {
            get { return _tracking; }
        }

        void IStateManager.TrackViewState()
        {
            _tracking = true;
            ((IStateManager)_schema).TrackViewState();
        }

        object IStateManager.SaveViewState()
        {
            return new object[] { ((IStateManager)_schema).SaveViewState(), this.Records.SaveViewState(), _recordCount };
        }

        void IStateManager.LoadViewState(object state)
        {
            object[] values = (object[])state;
            this.IsLoaded = true;
            if (values[0] != null)
                ((IStateManager)_schema).LoadViewState(values[0]);
            _restored = new DataRecordCollection(this);
            _restored.LoadViewState(values[1]);
            _recordCount = (int)values[2];
            _records.TotalRecordCount = _recordCount;
            this.InitPrimaryKey();
        }
    }

    #endregion

    #region Record collections

    /// <summary>
    /// Records that a filter may have reduced; keeps the count before filtering and the distinct
    /// values of each field.
    /// </summary>
    public class FilterableRecordsCollection : PageableRecordsCollection
    {
        private int _totalRecordCount = -1;

        public FilterableRecordsCollection(DataSourceAdapter adapter)
            : base(adapter)
        {
        }

        public int TotalRecordCount
        {
            get { return _totalRecordCount < 0 ? this.Count : _totalRecordCount; }
            set { _totalRecordCount = value; }
        }

        public void ResetCount()
        {
            _totalRecordCount = -1;
        }

        /// <summary>
        /// Fills the adapter's distinct values of every schema field from all records.
        /// </summary>
        public void EnsureUniqueDataValues(bool includeUnbound)
        {
            Dictionary<string, List<object>> unique = new Dictionary<string, List<object>>();
            IEnumerator items = this.GetOriginalEnumerator();
            if (items == null)
                return;
            items.Reset();
            while (items.MoveNext())
            {
                DataRecord record = new DataRecord(this, items.Current);
                foreach (DataField field in this.OwnerAdapter.Schema)
                {
                    List<object> values;
                    if (!unique.TryGetValue(field.Name, out values))
                        unique[field.Name] = values = new List<object>();
                    object value = record.GetValue(field);
                    if (!values.Contains(value))
                        values.Add(value);
                }
            }
            this.OwnerAdapter.UniqueDataValues = unique;
        }
    }

    /// <summary>
    /// One part of a sort: a field and its direction.
    /// </summary>
    public class SortedRecord
    {
        public SortedRecord(string fieldName, SortDirection sortDirection)
        {
            this.FieldName = fieldName;
            this.SortDirection = sortDirection;
        }

        public string FieldName { get; private set; }

        public SortDirection SortDirection { get; private set; }
    }

    /// <summary>
    /// Records sorted by a DataView-style expression; DataRecord.CompareTo reads SortedRecords.
    /// </summary>
    public class SortableRecordsCollection : FilterableRecordsCollection
    {
        private SortedRecord[] _sortedRecords;

        public SortableRecordsCollection(DataSourceAdapter adapter)
            : base(adapter)
        {
        }

        public SortedRecord[] SortedRecords
        {
            get { return _sortedRecords; }
        }

        /// <summary>
        /// Parses "[A],[B] DESC" into its fields and sorts the items by them.
        /// </summary>
        internal void SortItems(List<object> items, string sort)
        {
            List<SortedRecord> fields = new List<SortedRecord>();
            foreach (string part in (sort ?? string.Empty).Split(','))
            {
                string field = part.Trim();
                if (field.Length == 0)
                    continue;
                SortDirection direction = SortDirection.Ascending;
                string upper = field.ToUpperInvariant();
                if (upper.EndsWith(" DESC"))
                {
                    direction = SortDirection.Descending;
                    field = field.Substring(0, field.Length - 5).Trim();
                }
                else if (upper.EndsWith(" ASC"))
                    field = field.Substring(0, field.Length - 4).Trim();
                fields.Add(new SortedRecord(field.Trim('[', ']'), direction));
            }
            _sortedRecords = fields.Count == 0 ? null : fields.ToArray();
            if (_sortedRecords == null)
                return;
            List<DataRecord> records = items.ConvertAll(delegate(object item) { return new DataRecord(this, item); });
            List<int> order = new List<int>();
            for (int i = 0; i < records.Count; i++)
                order.Add(i);
            // Equal records keep their order.
            order.Sort(delegate(int x, int y)
            {
                int result = records[x].CompareTo(records[y]);
                return result != 0 ? result : x.CompareTo(y);
            });
            List<object> sorted = order.ConvertAll(delegate(int i) { return items[i]; });
            items.Clear();
            items.AddRange(sorted);
        }
    }

    /// <summary>
    /// Saves simple objects such as the select arguments in view state.
    /// </summary>
    public static class ViewStateSerializer
    {
        public static object SerializeSimple(object value)
        {
            DataSourceSelectArguments arguments = value as DataSourceSelectArguments;
            if (arguments != null)
                return new object[] { arguments.SortExpression, arguments.StartRowIndex, arguments.MaximumRows, arguments.TotalRowCount };
            return value;
        }

        public static object DeserializeSimple(object state)
        {
            object[] values = state as object[];
            if (values != null && values.Length == 4)
            {
                DataSourceSelectArguments arguments = new DataSourceSelectArguments((string)values[0], (int)values[1], (int)values[2]);
                arguments.RetrieveTotalRowCount = true;
                arguments.TotalRowCount = (int)values[3];
                return arguments;
            }
            return state;
        }
    }

    #endregion

    #region DataBots

    /// <summary>
    /// Walks a data source and builds a control's objects from it through the control's
    /// DataBindingManager; also the type helpers 063 uses for data values.
    /// </summary>
    public abstract class DataBot
    {
        private readonly WebControl _control;
        private readonly DataBindingManager _dataBindingManager;

        protected DataBot(WebControl control, DataBindingManager dataBindingManager)
        {
            _control = control;
            _dataBindingManager = dataBindingManager;
        }

        protected WebControl Control
        {
            get { return _control; }
        }

        protected DataBindingManager DataBindingManager
        {
            get { return _dataBindingManager; }
        }

        protected string RootDataMember
        {
            get
            {
                DataBoundControl dataBound = _control as DataBoundControl;
                if (dataBound != null)
                    return dataBound.DataMember;
                HierarchicalDataBoundControlMain hierarchical = _control as HierarchicalDataBoundControlMain;
                return hierarchical == null ? string.Empty : hierarchical.DataMember;
            }
        }

        public void DataBind()
        {
            this.PerformDataBinding();
        }

        protected abstract void PerformDataBinding();

        /// <summary>
        /// Creates the object for one data item, binds the item's values to it and adds it.
        /// </summary>
        protected IDataObject BindItem(IList collection, object dataItem, DataBinding binding)
        {
            IDataObject webObject = this.DataBindingManager.CreateWebObject(collection);
            webObject.DataItem = dataItem;
            if (binding != null)
                ((IDataBinding)binding).BindValue(webObject, dataItem);
            if (!collection.Contains(webObject))
                collection.Add(webObject);
            this.DataBindingManager.OnItemBound(webObject);
            return webObject;
        }

        public static DataSourceType AnalyzeDataSource(object dataSource)
        {
            if (dataSource is DataSourceObject)
                return DataSourceType.DataSourceObject;
            if (dataSource is IHierarchicalDataSource)
                return DataSourceType.IHierarchicalDataSource;
            if (dataSource is IHierarchicalEnumerable)
                return DataSourceType.IHierarchicalEnumerable;
            if (dataSource is DataSet)
                return DataSourceType.DataSet;
            if (dataSource is IListSource)
                return DataSourceType.IListSource;
            if (dataSource is INavigateUIData)
                return DataSourceType.INavigateUIData;
            if (dataSource is IEnumerable)
                return DataSourceType.IEnumerable;
            return DataSourceType.Unknown;
        }

        public static Control FindDataSourceControl(Control control, string dataSourceID, bool designMode)
        {
            for (Control container = control.NamingContainer; container != null; container = container.NamingContainer)
            {
                Control found = container.FindControl(dataSourceID);
                if (found != null)
                    return found;
                if (container.NamingContainer == null && container != control.Page && control.Page != null)
                    return control.Page.FindControl(dataSourceID);
            }
            return null;
        }

        /// <summary>
        /// Orders two data values: nulls first, then by IComparable after bringing both to one
        /// type. Throws InvalidCastException when they cannot be compared.
        /// </summary>
        public static int Compare(object x, object y)
        {
            if (x == DBNull.Value)
                x = null;
            if (y == DBNull.Value)
                y = null;
            if (x == null)
                return y == null ? 0 : -1;
            if (y == null)
                return 1;
            if (x.GetType() != y.GetType())
            {
                if (x is string || y is string)
                {
                    x = Convert.ToString(x, CultureInfo.InvariantCulture);
                    y = Convert.ToString(y, CultureInfo.InvariantCulture);
                }
                else
                    y = ChangeType(y, x.GetType(), CultureInfo.InvariantCulture);
            }
            IComparable comparable = x as IComparable;
            if (comparable == null)
                throw new InvalidCastException();
            return comparable.CompareTo(y);
        }

        public static object ChangeType(object value, Type type)
        {
            return ChangeType(value, type, CultureInfo.CurrentCulture);
        }

        public static object ChangeType(object value, Type type, CultureInfo culture)
        {
            if (value == null || type == null || type.IsInstanceOfType(value))
                return value;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            string text = value as string;
            if (text != null)
            {
                if (text.Length == 0 && target != typeof(string))
                    return null;
                if (target == typeof(Guid))
                    return new Guid(text);
                if (target.IsEnum)
                    return Enum.Parse(target, text, true);
                TypeConverter converter = TypeDescriptor.GetConverter(target);
                if (converter.CanConvertFrom(typeof(string)))
                    return converter.ConvertFromString(null, culture, text);
            }
            if (target.IsEnum)
                return Enum.ToObject(target, value);
            if (target == typeof(string))
                return Convert.ToString(value, culture);
            return Convert.ChangeType(value, target, culture);
        }

        public static T ChangeType<T>(object value)
        {
            object converted = ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            return converted == null ? default(T) : (T)converted;
        }
    }

    /// <summary>
    /// Binds a flat enumeration: one object per item in the root collection.
    /// </summary>
    public class EnumDataBot : DataBot
    {
        private readonly object _data;

        public EnumDataBot(WebControl control, object data, DataBindingManager dataBindingManager)
            : base(control, dataBindingManager)
        {
            _data = data;
        }

        protected override void PerformDataBinding()
        {
            IEnumerable items = _data as IEnumerable;
            if (items == null)
                return;
            IDataObject root = this.DataBindingManager.CreateRootObject();
            IList collection = this.DataBindingManager.CreateCollection(root);
            if (collection == null)
                throw new InvalidOperationException(SR.GetString("DataBot_CollectionIsNull", this.Control.ID));
            DataBinding binding = this.DataBindingManager.GetDefaultBinding();
            bool prebound = false;
            foreach (object item in items)
            {
                if (!prebound && binding != null)
                {
                    ((IDataBinding)binding).PreBind(TypeDescriptor.GetProperties(item));
                    prebound = true;
                }
                this.BindItem(collection, item, binding);
            }
        }
    }

    /// <summary>
    /// Binds an IListSource (DataTable, DataSet ...) through its list.
    /// </summary>
    public class FlatDataBot : EnumDataBot
    {
        public FlatDataBot(WebControl control, object data, DataBindingManager dataBindingManager)
            : base(control, ((IListSource)data).GetList(), dataBindingManager)
        {
        }
    }

    /// <summary>
    /// Binds the records of a DataSourceObject.
    /// </summary>
    public class DSDataBot : EnumDataBot
    {
        public DSDataBot(WebControl control, object data, DataBindingManager dataBindingManager)
            : base(control, SelectAll((DataSourceObject)data), dataBindingManager)
        {
        }

        private static IEnumerable SelectAll(DataSourceObject dataSource)
        {
            IEnumerable selected = null;
            DataSourceView view = ((IDataSource)dataSource).GetView(string.Empty);
            view.Select(DataSourceSelectArguments.Empty, delegate(IEnumerable data) { selected = data; });
            return selected;
        }
    }

    #endregion
}
