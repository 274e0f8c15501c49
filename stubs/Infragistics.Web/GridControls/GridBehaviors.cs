// Stand-in (stubs/Infragistics.Web): the grid behaviors 063 names but does not hold, written from
// their callers and the pages' markup. Paging shows one page of rows and takes the page index the
// browser posts; EditingCore applies the cell values the browser posts and raises the row events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
    public enum AddNewRowAlignment
    {
        Top,
        Bottom
    }

    #region Paging

    /// <summary>
    /// Shows the grid's rows one page at a time. The page index is a client property (slot 1), so
    /// the browser posts the page it moved to; a change raises PageIndexChanged.
    /// </summary>
    public class Paging : GridBehavior, IPaging
    {
        protected override ClientEventsBase CreateClientEvents()
        {
            // This stub gives Paging an empty client event list, so no browser-side paging
            // handlers can be set. The library's Paging has its own client events for page
            // changes.
            return new BehaviorClientEvents(this.Grid, this.IsTrackingViewState);
        }

        internal new const string BehaviorName = "Paging";
        private const int PageIndexSlot = 1;
        private const string PageSizeProp = "PG0";
        private const string PagerModeProp = "PG1";
        private const string QuickPagesProp = "PG2";
        private const string PagerCssClassProp = "PG3";

        private GridBehaviorEvents.DataBindingHandler _dataBinding;

        public override string Name
        {
            get { return BehaviorName; }
        }

        protected override int PropCount
        {
            get { return 2; }
        }

        protected override bool RequiresDataBinding
        {
            get { return true; }
        }

        /// <summary>
        /// Rows per page; 0 or less shows all rows.
        /// </summary>
        [DefaultValue(10)]
        [NotifyParentProperty(true)]
        public int PageSize
        {
            get { return this.GetValue(PageSizeProp, 10); }
            set
            {
                this.SetValue(PageSizeProp, value);
                this.RequireRebind();
            }
        }

        [DefaultValue(0)]
        [NotifyParentProperty(true)]
        public int PageIndex
        {
            get { return this.GetValue(PageIndexSlot, 0); }
            set
            {
                if (value == this.PageIndex)
                    return;
                this.SetValue(PageIndexSlot, value);
                this.RequireRebind();
            }
        }

        [DefaultValue(PagerMode.Numeric)]
        [NotifyParentProperty(true)]
        public PagerMode PagerMode
        {
            get { return this.GetValue(PagerModeProp, PagerMode.Numeric); }
            set { this.SetValue(PagerModeProp, value); }
        }

        /// <summary>
        /// Number of page links shown around the current page; 0 shows all.
        /// </summary>
        [DefaultValue(0)]
        [NotifyParentProperty(true)]
        public int QuickPages
        {
            get { return this.GetValue(QuickPagesProp, 0); }
            set { this.SetValue(QuickPagesProp, value); }
        }

        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string PagerCssClass
        {
            get { return this.GetValue(PagerCssClassProp, string.Empty); }
            set { this.SetValue(PagerCssClassProp, value); }
        }

        /// <summary>The CSS class of the links to the other pages.</summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string PageLinkCssClass
        {
            get { return this.GetValue("PageLinkCss", string.Empty); }
            set { this.SetValue("PageLinkCss", value); }
        }

        /// <summary>
        /// Number of pages the grid's data fills.
        /// </summary>
        [Browsable(false)]
        public int PageCount
        {
            get
            {
                if (this.Grid == null || this.PageSize <= 0)
                    return 1;
                DataSourceObjectView view = this.Grid.GetDataView();
                int records = view == null || !view.HasData ? 0 : view.DataAdapter.GetRecordCount();
                return Math.Max(1, (records + this.PageSize - 1) / this.PageSize);
            }
        }

        /// <summary>
        /// Switched off after the binding, the grid's rows are all the source's (the pages switch
        /// paging off to reach every row); switched on again, the current page's.
        /// </summary>
        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                bool changed = value != base.Enabled;
                base.Enabled = value;
                DataSourceObjectView view = this.Grid == null ? null : this.Grid.GetDataView();
                if (changed && view != null && view.HasData && view.SelectAgain(value ? this.PageIndex * this.PageSize : 0, value ? this.PageSize : 0))
                    this.Grid.Rows.Clear();
            }
        }

        public event PageIndexChangedHandler PageIndexChanged;

        private void RequireRebind()
        {
            if (this.Grid != null && this.Grid.IsInitialized)
                this.Grid.RequireDataBinding(true);
        }

        protected override void OnLoad()
        {
            this.OnUnload();
            this.Grid.BehaviorEvents.DataBinding += _dataBinding = new GridBehaviorEvents.DataBindingHandler(this.BehaviorEvents_DataBinding);
        }

        protected override void OnUnload()
        {
            if (_dataBinding != null && this.Grid != null)
                this.Grid.BehaviorEvents.DataBinding -= _dataBinding;
            _dataBinding = null;
        }

        /// <summary>
        /// Asks the data source for the rows of the current page only.
        /// </summary>
        private void BehaviorEvents_DataBinding(object sender, EventArgs e)
        {
            DataSourceObjectView view = this.Grid.GetDataView();
            if (view == null || this.PageSize <= 0)
                return;
            view.OwnerDataSource.StartRowIndex = this.PageIndex * this.PageSize;
            view.OwnerDataSource.MaximumRows = this.PageSize;
        }

        protected override void LoadPositionalProperty(int index, object value)
        {
            if (index == PageIndexSlot && value != null)
            {
                int oldIndex = this.PageIndex;
                int newIndex = ObjectBase.ConvertValue(value, oldIndex);
                if (newIndex != oldIndex)
                {
                    this.PageIndex = newIndex;
                    this.EventList.Add(new Pair(oldIndex, newIndex));
                }
                return;
            }
            base.LoadPositionalProperty(index, value);
        }

        protected internal override void RaiseServerEvents()
        {
            base.RaiseServerEvents();
            foreach (Pair change in this.EventList)
                this.OnPageIndexChanged(new PagingEventArgs((int)change.First, (int)change.Second));
            this.EventList.Clear();
        }

        protected virtual void OnPageIndexChanged(PagingEventArgs e)
        {
            if (this.PageIndexChanged != null)
                this.PageIndexChanged(this.Grid, e);
            PageIndexChangedHandler handler = this.Grid.GridEvents[WebDataGrid.EventPageChangedID] as PageIndexChangedHandler;
            if (handler != null)
                handler(this.Grid, e);
        }

        protected override void SaveClientProperties()
        {
            this.WriteClientOnlyProperty("pageSize", this.PageSize);
            this.WriteClientOnlyProperty("pageCount", this.PageCount);
            base.SaveClientProperties();
        }
    }

    #endregion

    #region Editing

    /// <summary>
    /// Client-side handlers of the editing behaviors.
    /// </summary>
    public class EditingClientEvents : BehaviorClientEventsBase
    {
        private static readonly string[] _editingNames = { "CellValueChanged" };

        public EditingClientEvents(WebControl owner, bool trackViewState)
            : base(owner, trackViewState)
        {
            this.AddNames(_editingNames);
        }

        [DefaultValue("")]
        public string CellValueChanged
        {
            get { return this.GetProperty(NumberOfProperties); }
            set { this.SetProperty(NumberOfProperties, value); }
        }
    }

    /// <summary>
    /// Holds the editing behaviors (CellEditing, RowAdding, RowDeleting ...) and applies the edits
    /// the browser posts. Slot 1 carries the cell changes as a list of
    /// [row id pair, column key, new value]; each changed row is updated through RowUpdating /
    /// RowUpdated, and a handler may cancel it.
    /// </summary>
    public class EditingCore : GridBehaviorContainer
    {
        internal new const string BehaviorName = "EditingCore";
        private const int CellChangesSlot = 1;
        private const string AutoCrudProp = "EC0";
        private const string BatchUpdatingProp = "EC1";

        private List<object[]> _pendingChanges;

        public override string Name
        {
            get { return BehaviorName; }
        }

        protected override int PropCount
        {
            get { return 2; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public EditingBehaviorCollection Behaviors
        {
            get { return (EditingBehaviorCollection)((IGridBehaviorContainer)this).Behaviors; }
        }

        protected override GridBehaviorCollection CreateBehaviors()
        {
            return new EditingBehaviorCollection(this, this.Grid);
        }

        /// <summary>
        /// When true, changed values are written into the data source's records.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoCRUD
        {
            get { return this.GetValue(AutoCrudProp, true); }
            set { this.SetValue(AutoCrudProp, value); }
        }

        /// <summary>
        /// When true, the browser's grid script keeps the edits until the next postback; the
        /// posted changes are applied as without it.
        /// </summary>
        [DefaultValue(false)]
        public bool BatchUpdating
        {
            get { return this.GetValue(BatchUpdatingProp, false); }
            set { this.SetValue(BatchUpdatingProp, value); }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        public EditingClientEvents EditingClientEvents
        {
            get { return this.ClientEvents as EditingClientEvents; }
        }

        protected override ClientEventsBase CreateClientEvents()
        {
            return new EditingClientEvents(this.Grid, this.IsTrackingViewState);
        }

        public event RowUpdatingHandler RowUpdating
        {
            add { this.Grid.GridEvents.AddHandler(WebDataGrid.EventRowUpdatingID, value); }
            remove { this.Grid.GridEvents.RemoveHandler(WebDataGrid.EventRowUpdatingID, value); }
        }

        public event RowUpdatedHandler RowUpdated
        {
            add { this.Grid.GridEvents.AddHandler(WebDataGrid.EventRowUpdatedID, value); }
            remove { this.Grid.GridEvents.RemoveHandler(WebDataGrid.EventRowUpdatedID, value); }
        }

        public event RowDeletingHandler RowsDeleting
        {
            add { this.Grid.GridEvents.AddHandler(WebDataGrid.EventRowDeletingID, value); }
            remove { this.Grid.GridEvents.RemoveHandler(WebDataGrid.EventRowDeletingID, value); }
        }

        public event RowDeletedHandler RowDeleted
        {
            add { this.Grid.GridEvents.AddHandler(WebDataGrid.EventRowDeletedID, value); }
            remove { this.Grid.GridEvents.RemoveHandler(WebDataGrid.EventRowDeletedID, value); }
        }

        public event RowAddingHandler RowAdding
        {
            add { this.Grid.GridEvents.AddHandler(WebDataGrid.EventRowAddingID, value); }
            remove { this.Grid.GridEvents.RemoveHandler(WebDataGrid.EventRowAddingID, value); }
        }

        public event RowAddedHandler RowAdded
        {
            add { this.Grid.GridEvents.AddHandler(WebDataGrid.EventRowAddedID, value); }
            remove { this.Grid.GridEvents.RemoveHandler(WebDataGrid.EventRowAddedID, value); }
        }

        protected override void LoadPositionalProperty(int index, object value)
        {
            // Only the cell-change slot is read here. The library's EditingCore also applies the
            // rows the browser added or deleted and raises RowAdding, RowAdded, RowsDeleting and
            // RowDeleted for them. This stub's loading does neither, so handlers attached through
            // those events are stored but not called from here.
            if (index == CellChangesSlot)
            {
                object[] changes = value as object[];
                if (changes != null)
                {
                    _pendingChanges = new List<object[]>();
                    foreach (object change in changes)
                    {
                        object[] parts = change as object[];
                        if (parts != null && parts.Length == 3)
                            _pendingChanges.Add(parts);
                    }
                }
                return;
            }
            base.LoadPositionalProperty(index, value);
        }

        /// <summary>
        /// Applies the posted cell changes once the browser's changes are all read.
        /// </summary>
        protected override void LoadClientPropsTransactionList(Dictionary<string, object> list)
        {
            base.LoadClientPropsTransactionList(list);
            if (_pendingChanges == null)
                return;
            List<object[]> changes = _pendingChanges;
            _pendingChanges = null;
            this.ApplyChanges(changes);
        }

        private void ApplyChanges(List<object[]> changes)
        {
            // Changes are grouped by row, so each row raises its events once.
            List<GridRecord> rows = new List<GridRecord>();
            Dictionary<GridRecord, Hashtable> values = new Dictionary<GridRecord, Hashtable>();
            foreach (object[] change in changes)
            {
                Dictionary<string, object> rowPair = change[0] as Dictionary<string, object>;
                string key = change[1] as string;
                if (rowPair == null || key == null)
                    continue;
                IDPair idPair = new IDPair(rowPair);
                if (this.Grid.HasDateDataKey)
                    idPair = this.Grid.FixIdPairFromClient(idPair) as IDPair;
                GridRecord row = this.Grid.Rows.FromIDPair(idPair);
                if (row == null || this.Grid.Fields.FromKey(key) == null)
                    continue;
                if (!values.ContainsKey(row))
                {
                    rows.Add(row);
                    values[row] = new Hashtable();
                }
                values[row][key] = change[2];
            }
            foreach (GridRecord row in rows)
                this.UpdateRow(row, values[row]);
        }

        private void UpdateRow(GridRecord row, Hashtable values)
        {
            Hashtable oldValues = new Hashtable();
            foreach (string key in values.Keys)
                oldValues[key] = row.GetValue(this.Grid.Fields.FromKey(key));
            RowUpdatingEventArgs updating = new RowUpdatingEventArgs(row, values, oldValues);
            RowUpdatingHandler updatingHandler = this.Grid.GridEvents[WebDataGrid.EventRowUpdatingID] as RowUpdatingHandler;
            if (updatingHandler != null)
                updatingHandler(this.Grid, updating);
            if (updating.Cancel)
                return;
            Exception exception = null;
            if (this.AutoCRUD)
            {
                try
                {
                    foreach (DictionaryEntry entry in updating.Values)
                    {
                        ControlDataField field = this.Grid.Fields.FromKey((string)entry.Key);
                        // a field with no data field (an unbound or unbound check box field) keeps the
                        // value in its cell too, which stores it and counts it in the column's checked state
                        if (field is UnboundField)
                            row.Items.FindItemByKey(field.Key).Value = entry.Value;
                        BoundDataField bound = field as BoundDataField;
                        string fieldName = bound != null ? bound.DataFieldName : field == null ? null : field.Key;
                        if (fieldName != null && row.DataSourceRecord != null)
                            row.DataSourceRecord.SetValue(fieldName, entry.Value);
                    }
                }
                catch (FormatException ex)
                {
                    exception = ex;
                }
                catch (InvalidCastException ex)
                {
                    exception = ex;
                }
                catch (ArgumentException ex)
                {
                    exception = ex;
                }
            }
            row.Items.Reset();
            RowUpdatedEventArgs updated = new RowUpdatedEventArgs(row.IDPair, exception);
            RowUpdatedHandler updatedHandler = this.Grid.GridEvents[WebDataGrid.EventRowUpdatedID] as RowUpdatedHandler;
            if (updatedHandler != null)
                updatedHandler(this.Grid, updated);
            if (exception != null && !updated.ExceptionHandled)
                throw exception;
        }
    }

    /// <summary>
    /// The add-new row of the editing behaviors.
    /// </summary>
    [ParentObjectType(typeof(EditingCore))]
    public class RowAdding : GridBehavior
    {
        protected override ClientEventsBase CreateClientEvents()
        {
            return new BehaviorClientEvents(this.Grid, this.IsTrackingViewState);
        }

        internal new const string BehaviorName = "RowAdding";
        private const string AlignmentProp = "RA0";

        public override string Name
        {
            get { return BehaviorName; }
        }

        [DefaultValue(AddNewRowAlignment.Top)]
        public AddNewRowAlignment Alignment
        {
            get { return this.GetValue(AlignmentProp, AddNewRowAlignment.Top); }
            set { this.SetValue(AlignmentProp, value); }
        }
    }

    [ParentObjectType(typeof(EditingCore))]
    public class RowDeleting : GridBehavior
    {
        protected override ClientEventsBase CreateClientEvents()
        {
            return new BehaviorClientEvents(this.Grid, this.IsTrackingViewState);
        }

        internal new const string BehaviorName = "RowDeleting";

        public override string Name
        {
            get { return BehaviorName; }
        }
    }

    /// <summary>
    /// Editing of a whole row in a template.
    /// </summary>
    [ParentObjectType(typeof(EditingCore))]
    public class RowEditingTemplate : GridBehavior
    {
        protected override ClientEventsBase CreateClientEvents()
        {
            return new BehaviorClientEvents(this.Grid, this.IsTrackingViewState);
        }

        internal new const string BehaviorName = "RowEditingTemplate";
        private ITemplate _template;
        private TemplateContainer _container;
        private RowEditingClientBindingCollection _clientBindings;

        public override string Name
        {
            get { return BehaviorName; }
        }

        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(TemplateContainer))]
        public ITemplate Template
        {
            get { return _template; }
            set { _template = value; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RowEditingClientBindingCollection ClientBindings
        {
            get
            {
                if (_clientBindings == null)
                    _clientBindings = new RowEditingClientBindingCollection(this);
                return _clientBindings;
            }
        }

        /// <summary>
        /// Finds a control of the instantiated template.
        /// </summary>
        public Control FindControlInTemplate(string id)
        {
            if (_template == null || this.Grid == null)
                return null;
            if (_container == null)
            {
                _container = new TemplateContainer(this);
                _template.InstantiateIn(_container);
                this.Grid.Controls.Add(_container);
            }
            return _container.FindControl(id);
        }
    }

    /// <summary>
    /// Row editing in a template; its template and client bindings are those of RowEditingTemplate.
    /// </summary>
    [ParentObjectType(typeof(EditingCore))]
    public class RowEditing : RowEditingTemplate
    {
        internal new const string BehaviorName = "RowEditing";

        public override string Name
        {
            get { return BehaviorName; }
        }
    }

    /// <summary>
    /// The bindings between template controls and columns of a RowEditingTemplate.
    /// </summary>
    public class RowEditingClientBindingCollection : ObjectCollection
    {
        private readonly RowEditingTemplate _rowEditing;

        public RowEditingClientBindingCollection(RowEditingTemplate rowEditing)
        {
            _rowEditing = rowEditing;
        }

        public RowEditingTemplate RowEditing
        {
            get { return _rowEditing; }
        }

        public RowEditingClientBinding this[int index]
        {
            get { return (RowEditingClientBinding)this.InnerList[index]; }
        }

        public void Add(RowEditingClientBinding binding)
        {
            this.InternalAdd(binding);
        }

        protected internal override ICollectionObject CreateCollectionObject(string objectType)
        {
            return new RowEditingClientBinding();
        }
    }

    #endregion

    #region Other behaviors

    /// <summary>
    /// The column of row selectors left of the rows.
    /// </summary>
    public class RowSelectors : GridBehavior, IRecordOffsetIndex, IRowSelectorsBehavior
    {
        protected override ClientEventsBase CreateClientEvents()
        {
            return new BehaviorClientEvents(this.Grid, this.IsTrackingViewState);
        }

        internal new const string BehaviorName = "RowSelectors";

        public override string Name
        {
            get { return BehaviorName; }
        }

        // Activation and Selection mark the selector cell of the active and selected rows. The
        // stand-in's renderer draws no selector cells (no page uses RowSelectors), so the marks
        // have nowhere to go.
        public void AddSelectorClass(GridRecord row, string cssClass)
        {
        }

        public void AddSelectorImage(GridRecord row, string cssClass)
        {
        }

        int IRecordOffsetIndex.RecordOffsetIndex
        {
            get { return this.Enabled ? 1 : 0; }
        }
    }

    /// <summary>
    /// Loads rows as the grid scrolls; with rows rendered on the server, all rows of the page are
    /// there already.
    /// </summary>
    public class VirtualScrolling : GridBehavior
    {
        protected override ClientEventsBase CreateClientEvents()
        {
            return new BehaviorClientEvents(this.Grid, this.IsTrackingViewState);
        }

        internal new const string BehaviorName = "VirtualScrolling";

        public override string Name
        {
            get { return BehaviorName; }
        }
    }

    /// <summary>
    /// One summary of a column (sum, count ...).
    /// </summary>
    public class Summary : ObjectBase, ICollectionObject
    {
        private const string SummaryTypeProp = "SU0";
        private const string CustomNameProp = "SU1";
        private ObjectCollection _owner;

        public Summary()
        {
        }

        public Summary(SummaryType summaryType)
        {
            this.SummaryType = summaryType;
        }

        [DefaultValue(SummaryType.Count)]
        public SummaryType SummaryType
        {
            get { return this.GetValue(SummaryTypeProp, SummaryType.Count); }
            set { this.SetValue(SummaryTypeProp, value); }
        }

        [DefaultValue("")]
        public string CustomSummaryName
        {
            get { return this.GetValue(CustomNameProp, string.Empty); }
            set { this.SetValue(CustomNameProp, value); }
        }

        void ICollectionObject.SetDirty()
        {
            this.SetDirty();
        }

        void ICollectionObject.OnAddedToCollection(ObjectCollection owner)
        {
            _owner = owner;
        }

        void ICollectionObject.OnRemovedFromCollection(ObjectCollection owner)
        {
            _owner = null;
        }

        string ICollectionObject.GetObjectType()
        {
            return this.GetType().FullName.Replace('.', '~');
        }

        int ICollectionObject.Index
        {
            get { return _owner == null ? -1 : _owner.IndexOf(this); }
        }
    }

    /// <summary>
    /// The summary settings of one column of a SummaryRow.
    /// </summary>
    public class SummaryRowSetting : ColumnSetting
    {
        private Summaries _summaries;

        public SummaryRowSetting()
        {
        }

        public SummaryRowSetting(WebDataGrid grid)
            : base(grid)
        {
        }

        /// <summary>False leaves the column out of the summary row.</summary>
        [DefaultValue(true)]
        public bool Enabled
        {
            get { return this.GetValue("Enabled", true); }
            set { this.SetValue("Enabled", value); }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Summaries Summaries
        {
            get
            {
                if (_summaries == null)
                    _summaries = new Summaries();
                return _summaries;
            }
        }
    }

    /// <summary>
    /// A row of column summaries below the grid's rows.
    /// </summary>
    public class SummaryRow : GridBehavior, IColumnSettings
    {
        protected override ClientEventsBase CreateClientEvents()
        {
            return new BehaviorClientEvents(this.Grid, this.IsTrackingViewState);
        }

        internal new const string BehaviorName = "SummaryRow";
        private SummaryRowSettings _columnSettings;

        public override string Name
        {
            get { return BehaviorName; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SummaryRowSettings ColumnSettings
        {
            get
            {
                if (_columnSettings == null)
                    _columnSettings = new SummaryRowSettings(this.Grid);
                return _columnSettings;
            }
        }

        ColumnSettingCollection IColumnSettings.ColumnSettings
        {
            get { return this.ColumnSettings; }
        }

        string IColumnSettings.ItemName
        {
            get { return "SummaryRowSetting"; }
        }

        /// <summary>Each summary type gets a row of its own (no compact rendering).</summary>
        internal bool EnableCompactRenderingResolved
        {
            // This is fixed to false in this stub, and nothing can change it. The library's
            // SummaryRow has an EnableCompactRendering setting that can put the summaries of
            // several types into one row.
            get { return false; }
        }

        public event CalculateCustomSummaryHandler CalculateCustomSummary
        {
            add { this.Grid.GridEvents.AddHandler(WebDataGrid.EventCalculateCustomSummaryID, value); }
            remove { this.Grid.GridEvents.RemoveHandler(WebDataGrid.EventCalculateCustomSummaryID, value); }
        }

        public event CalculateCustomSummaryHandler CalculateSummary
        {
            add { this.Grid.GridEvents.AddHandler(WebDataGrid.EventCalculateSummaryID, value); }
            remove { this.Grid.GridEvents.RemoveHandler(WebDataGrid.EventCalculateSummaryID, value); }
        }

        public event SummaryCalculatedHandler SummaryCalculated
        {
            add { this.Grid.GridEvents.AddHandler(WebDataGrid.EventSummaryCalculatedID, value); }
            remove { this.Grid.GridEvents.RemoveHandler(WebDataGrid.EventSummaryCalculatedID, value); }
        }
    }

    #endregion

    /// <summary>
    /// The client events of a behavior that has none the stand-in knows of (there is no client
    /// script); it writes an empty list.
    /// </summary>
    internal class BehaviorClientEvents : BehaviorClientEventsBase
    {
        public BehaviorClientEvents(System.Web.UI.WebControls.WebControl owner, bool trackViewState)
            : base(owner, trackViewState)
        {
        }
    }
}
