using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using Infragistics.Shared;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.GridControls;
using System.Collections;
using System.Collections.Specialized;



namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// This exception carries the key values of the record that could not be found, exposed through
    /// Key.
    /// </summary>
    public class MissingRecordException : Exception
    {
        private object[] _key;
        public MissingRecordException(string message, object[] key)
            : base(message)
        {
            _key = key;
        }

        public object[] Key
        {
            get { return _key; }
        }
    }

    /// <summary>
    /// An object representing editing settings for a particular column.
    /// </summary>
    public class EditingColumnSetting : ColumnEditSetting
    {

        /// <summary>
        /// Initializes a new EditingColumnSetting object for the specified grid.
        /// </summary>
        public EditingColumnSetting(WebDataGrid grid)
            : base(grid)
        {

        }

        /// <summary>
        /// Initializes a new EditingColumnSetting object. Do not use (Used for serializing EditingColumnSetting object).
        /// </summary>
        public EditingColumnSetting()
        {

        }

    }

    /// <summary>
    /// A collection for editing settings per individual column. This property cannot be set at design time, and instead should be managed through the Edit Columns dialog.
    /// </summary>
    public class EditingColumnSettings : ColumnSettingCollection
    {

        public EditingColumnSettings(WebDataGrid grid)
            : base(grid)
        {
        }

        public EditingColumnSettings() : base()
        {
        }

        protected internal override ICollectionObject CreateCollectionObject(string objectType)
        {
            // Every serialized item is recreated as an EditingColumnSetting bound to this
            // collection's grid, whatever objectType says.
            return new EditingColumnSetting(this.Grid);
        }

        public void Add(EditingColumnSetting columnEditor)
        {
            this.InternalAdd(columnEditor);

            // SetDirty runs only while view state is being tracked. An item added before tracking
            // begins is not marked dirty here.
            if (((IStateManager)this).IsTrackingViewState)
            {
                SetDirty();
            }
        }

        public int IndexOf(EditingColumnSetting item)
        {
            return base.IndexOf(item);
        }

        public void Insert(int index, EditingColumnSetting item)
        {
            base.InternalInsert(index, item);
        }

        public bool Contains(EditingColumnSetting item)
        {
            return base.Contains(item);
        }

        public void Remove(EditingColumnSetting item)
        {
            this.InternalRemove(item);
        }

        public new EditingColumnSetting this[int index]
        {
            get { return (EditingColumnSetting)this.List[index]; }
            set
            {
                this.List[index] = value;
            }
        }


        public new EditingColumnSetting this[string columnKey]
        {
            get { return base[columnKey] as EditingColumnSetting; }
        }

    }

    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectConverter))]
    [PersistenceMode(PersistenceMode.InnerProperty)]
    public class EditModeActions : ObjectBase
    {

        #region Properties

        /// <summary>
        /// Specifies whether single or double click invokes Editing.
        /// </summary>
        [DefaultValue(EditMouseClickAction.Double)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_MouseClickAction")]
        public virtual EditMouseClickAction MouseClick
        {
            // The index passed to GetValue or SetValue is the property's slot. Slots 0 to 3 must
            // stay below PropCount.
            get { return (EditMouseClickAction)this.GetValue(0, (object)EditMouseClickAction.Double); }
            set { this.SetValue(0, value); }
        }

        /// <summary>
        /// Specifies whether F2 invokes Editing.
        /// </summary>
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_EnableF2")]
        public virtual bool EnableF2
        {
            get { return (bool)this.GetValue(1, true); }
            set { this.SetValue(1, value); }
        }

        /// <summary>
        /// Specifies whether arrow keys while a cell is Active invoke Editing.
        /// </summary>
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_EnableOnActive")]
        public virtual bool EnableOnActive
        {
            get { return (bool)this.GetValue(2, false); }
            set { this.SetValue(2, value); }
        }

        /// <summary>
        /// Specifies whether any key press invokes editing.
        /// </summary>
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_EnableOnKeyPress")]
        public virtual bool EnableOnKeyPress
        {
            get { return (bool)this.GetValue(3, false); }
            set { this.SetValue(3, value); }
        }

        #endregion Properties

        /// <summary>
        /// This must equal the number of property slots used above. Adding a property means raising
        /// it.
        /// </summary>
        protected override int PropCount
        {
            get { return 4; }
        }

        #region Methods

        public override string ToString()
        {
            return "";
        }

        #endregion Methods

    }

    /// <summary>
    /// Represents a node that manages a filtering operation rule on a column in a Web DataGrid.
    /// </summary>
    public abstract class FilteringNode : ObjectBase
    {
        /// <summary>
        /// Returns an operation rule based on the DBMS SQL filtering expression for the values of the specified column that satisfies the current condition.
        /// </summary>
        /// <param name="columnKey">The name of the column being evaluated.</param>
        /// <returns>A DBMS SQL filtering expression that returns the boolean value true if the column value satisfies the current condition; otherwise, the method returns false.</returns>
        public abstract string GetFilterRuleString(string columnKey);

        /// <summary>
        /// Returns an operation rule based on the DBMS SQL filtering expression for the values of the specified column that satisfies the current condition.
        /// </summary>
        /// <param name="columnKey">The name of the column being evaluated.</param>
        /// <returns>A DBMS SQL filtering expression that returns the boolean value true if the column value satisfies the current condition; otherwise, the method returns false.</returns>
        public abstract string GetFilterRuleString(string columnKey, bool isExcelStyleFiltering);

        /// <summary>
        /// Returns an operation rule based on the DBMS LINQ filtering expression for the values of the specified column that satisfies the current condition.
        /// </summary>
        /// <param name="columnKey">The name of the column being evaluated.</param>
        /// <returns>A DBMS LINQ filtering expression that returns the boolean value true if the column value satisfies the current condition; otherwise, the method returns false.</returns>
        public abstract string GetFilterRuleStringLQ(string columnKey);

        /// <summary>
        /// Returns an operation rule based on the DBMS LINQ filtering expression for the values of the specified column that satisfies the current condition.
        /// </summary>
        /// <param name="columnKey">The name of the column being evaluated.</param>
        /// <returns>A DBMS LINQ filtering expression that returns the boolean value true if the column value satisfies the current condition; otherwise, the method returns false.</returns>
        public abstract string GetFilterRuleStringLQ(string columnKey, bool caseSensitive);

        /// <summary>
        /// Returns an operation rule based on the DBMS Entity LINQ filtering expression for the values of the specified column that satisfies the current condition.
        /// </summary>
        /// <param name="columnKey">The name of the column being evaluated.</param>
        /// <returns>An Entity filtering expression that returns the boolean value true if the column value satisfies the current condition; otherwise, the method returns false.</returns>
        public abstract string GetFilterRuleStringEntity(string columnKey);

        /// <summary>
        /// Copies a string value and encodes special characters when building an SQL expression.
        /// </summary>
        /// <remarks><para>This method adds brackets around the column being accessed and escapes out brackets so there are no syntax issues.</para></remarks>
        /// <param name="column">The string value to copy and encode.</param>
        /// <returns>An encoded column name.</returns>
        public string SQLEncodeColumnName(string column)
        {
            // Closing brackets inside the name are backslash-escaped before the whole name is
            // wrapped in square brackets. For example, a]b becomes [a\]b].
            column = column.Replace("]", @"\]");
            return "[" + column + "]";
        }

        /// <summary>
        /// Copies a string value and encodes special characters when building an Entity SQL expression.
        /// </summary>
        /// <remarks><para>This method adds brackets around the column being accessed and escapes out brackets so there are no syntax issues.</para></remarks>
        /// <param name="column">The string value to copy and encode.</param>
        /// <returns>An encoded column name.</returns>
        public string EntityEncodeColumnName(string column)
        {
            column = column.Replace("]", @"\]");
            // This is the same escaping as the SQL form, but prefixed with "it." to refer to the
            // Entity SQL iteration variable. For example, Price becomes it.[Price].
            return "it.["+ column + "]";

        }

    }

    /// <summary>
    /// Represents a collection of column summaries (of type <see cref="ColumnSummaryInfo"/>).
    /// </summary>
    public class ColumnSummaryInfoCollection : ObjectCollection
    {
        WebDataGrid _grid;
        IBand _band;
        private OrderedDictionary _sumOrder;
        private OrderedDictionary _sumOrderVis;

        public ColumnSummaryInfoCollection(WebDataGrid grid) : base()
        {
            _grid = grid;
        }

        public void Add(string columnKey)
        {
            ColumnSummaryInfo summaryInfo = new ColumnSummaryInfo();
            summaryInfo.ColumnKey = columnKey;
            this.InternalAdd(summaryInfo);
        }

        public void Add(ColumnSummaryInfo summaryInfo)
        {
            this.InternalAdd(summaryInfo);
        }

        protected internal override Infragistics.Web.UI.Framework.ICollectionObject CreateCollectionObject(string objectType)
        {
            return new ColumnSummaryInfo();
        }

        public override string ToString()
        {
            return String.Empty;
        }

        public int IndexOf(ColumnSummaryInfo summaryInfo)
        {
            return this.InnerList.IndexOf(summaryInfo);
        }

        public void Insert(int index, ColumnSummaryInfo summaryInfo)
        {
            // Inserting is skipped silently when a summary for the same column key already exists.
            // Add does not make this check, so duplicates can still enter through Add.
            if (!this.Contains(summaryInfo.ColumnKey))
                this.InternalInsert(index, summaryInfo);
        }

        public bool Contains(ColumnSummaryInfo summaryInfo)
        {
            return this.InnerList.Contains(summaryInfo);
        }

        public bool Contains(string columnKey)
        {
            for (int i = 0; i < this.InnerList.Count; i++)
            {
                if (((ColumnSummaryInfo)this.InnerList[i]).ColumnKey == columnKey)
                    return true;
            }
            return false;
        }

        public new ColumnSummaryInfo this[int index]
        {
            get { return (ColumnSummaryInfo)this.InnerList[index]; }
            set { this.InnerList[index] = value; }
        }

        /// <summary>
        /// This is a linear search by column key. With duplicates, the first match wins, and an
        /// unknown key gives null.
        /// </summary>
        public new ColumnSummaryInfo this[String key]
        {
            get
            {
                for (int i = 0; i < this.InnerList.Count; i++)
                {
                    if (((ColumnSummaryInfo)this.InnerList[i]).ColumnKey == key)
                        return (ColumnSummaryInfo)this.InnerList[i];
                }
                return null;
            }
        }

        #region Protected members

        protected internal WebDataGrid Grid
        {
            get { return this._grid; }
            set { this._grid = value; }
        }

        protected internal IBand Band
        {
            get { return this._band; }
            set { this._band = value; }
        }

        #endregion //Protected members

        #region Internal members
        internal void InitSummariesOrder()
        {
            SummaryRow summaryRow = Grid != null ? Grid.Behaviors.GetBehavior<SummaryRow>() : null;
            // if the summaryRow is null then cells are not rendered so just return
            if (summaryRow == null)
                return;

            // The order is built once and cached. Summaries added or removed after the first call
            // are not reflected, because nothing shown here resets _sumOrder.
            if (this._sumOrder == null)
            {
                // The insertion order Count, Min, Max, Average, Sum fixes the vertical order of
                // the built-in summary rows. Custom names are appended after them in the order
                // they are first met.
                this._sumOrder = new OrderedDictionary();
                this._sumOrder[SummaryType.Count] = 0;
                this._sumOrder[SummaryType.Min] = 0;
                this._sumOrder[SummaryType.Max] = 0;
                this._sumOrder[SummaryType.Average] = 0;
                this._sumOrder[SummaryType.Sum] = 0;

                foreach (ColumnSummaryInfo cs in this.InnerList)
                {
                    SummaryRowSetting columnSetting = (summaryRow == null) ? null : summaryRow.ColumnSettings[cs.ColumnKey];
                    // A column with no SummaryRowSetting counts as enabled. Only an explicit
                    // Enabled = false excludes it.
                    if (columnSetting == null || columnSetting.Enabled)
                    {
                        foreach (Summary s in cs.Summaries)
                        {
                            if (s.SummaryType != SummaryType.Custom)
                                this._sumOrder[s.SummaryType] = (int)this._sumOrder[s.SummaryType] + 1;
                            else
                            {
                                // Custom summaries are keyed by name, not by type. This gives each
                                // distinct custom name its own row, while repeats of the same name
                                // share one.
                                if (this._sumOrder[s.CustomSummaryName] == null)
                                    this._sumOrder[s.CustomSummaryName] = 1;
                                else
                                    this._sumOrder[s.CustomSummaryName] = (int)this._sumOrder[s.CustomSummaryName] + 1;
                            }
                        }
                    }
                }

                // The five built-in types were inserted first, so they sit at indexes 0 to 4 ahead
                // of any custom names. This walks backwards so each RemoveAt leaves the lower
                // indexes unchanged. Built-in types with a zero count are dropped, which leaves
                // only rendered rows. Custom names always have a count of at least 1, so they are
                // kept.
                for (int i = 4; i >= 0 && this._sumOrder.Count > 0; i--)
                {
                    if ((int)this._sumOrder[i] == 0)
                        this._sumOrder.RemoveAt(i);
                }
            }
        }

        internal int GetMaxSummaryCount()
        {
            SummaryRow summaryRow = Grid != null ? Grid.Behaviors.GetBehavior<SummaryRow>() : null;

            int maxNum = 0;

            foreach (ColumnSummaryInfo summaryInfo in this.InnerList)
            {
                SummaryRowSetting columnSetting = (summaryRow == null) ? null : summaryRow.ColumnSettings[summaryInfo.ColumnKey];
                if (columnSetting != null && !columnSetting.Enabled)
                    continue;

                if (summaryInfo.Summaries.Count > maxNum)
                    maxNum = summaryInfo.Summaries.Count;
            }
            return maxNum;
        }

        internal int GetMaxSummaryRows()
        {
            // This call must come before the count below, because _sumOrder is filled here.
            InitSummariesOrder();

            SummaryRow summaryRow = Grid != null ? Grid.Behaviors.GetBehavior<SummaryRow>() : null;
            // When compact rendering is not resolved, each distinct summary key gets its own row,
            // so the row count is the number of keys left. With compact rendering, it is the
            // largest number of summaries any single enabled column holds. If no SummaryRow
            // behavior exists, InitSummariesOrder returned early, so _sumOrder may still be null.
            if (summaryRow != null && !summaryRow.EnableCompactRenderingResolved)
                return this._sumOrder.Count;

            int maxNum = 0;

            foreach (ColumnSummaryInfo summaryInfo in this.InnerList)
            {
                SummaryRowSetting columnSetting = (summaryRow == null) ? null : summaryRow.ColumnSettings[summaryInfo.ColumnKey];
                if (columnSetting != null && !columnSetting.Enabled)
                    continue;

                if (summaryInfo.Summaries.Count > maxNum)
                    maxNum = summaryInfo.Summaries.Count;
            }
            return maxNum;
        }

        internal void InitSummariesOrderVisible()
        {
            SummaryRow summaryRow = Grid != null ? Grid.Behaviors.GetBehavior<SummaryRow>() : null;
            // if the summaryRow is null then cells are not rendered so just return
            if (summaryRow == null)
                return;

            // This cached visible-only counterpart of _sumOrder uses the same key order. Because
            // the keys match, IsVisibleRow can look up a key taken from _sumOrder.
            if (this._sumOrderVis == null)
            {
                this._sumOrderVis = new OrderedDictionary();
                this._sumOrderVis[SummaryType.Count] = 0;
                this._sumOrderVis[SummaryType.Min] = 0;
                this._sumOrderVis[SummaryType.Max] = 0;
                this._sumOrderVis[SummaryType.Average] = 0;
                this._sumOrderVis[SummaryType.Sum] = 0;

                foreach (ColumnSummaryInfo cs in this.InnerList)
                {
                    SummaryRowSetting columnSetting = (summaryRow == null) ? null : summaryRow.ColumnSettings[cs.ColumnKey];
                    GridField field = Grid != null ? Grid.Fields.FromKey(cs.ColumnKey) as GridField : null;
                    if (columnSetting != null && !columnSetting.Enabled)
                        continue;
                    // A key that matches no grid field is treated like a hidden column and is left
                    // out of the visible counts.
                    if (field == null || field.Hidden)
                        continue;
                    foreach (Summary s in cs.Summaries)
                    {
                        if (s.SummaryType != SummaryType.Custom)
                            this._sumOrderVis[s.SummaryType] = (int)this._sumOrderVis[s.SummaryType] + 1;
                        else
                        {

                            if (this._sumOrderVis[s.CustomSummaryName] == null)
                                this._sumOrderVis[s.CustomSummaryName] = 1;
                            else
                                this._sumOrderVis[s.CustomSummaryName] = (int)this._sumOrderVis[s.CustomSummaryName] + 1;

                        }


                    }
                }

                for (int i = 4; i >= 0 && this._sumOrderVis.Count > 0; i--)
                {
                    if ((int)this._sumOrderVis[i] == 0)
                        this._sumOrderVis.RemoveAt(i);
                }
            }
        }

        internal int GetMaxSummaryNumberVisible()
        {
            InitSummariesOrderVisible();

            SummaryRow summaryRow = Grid != null ? Grid.Behaviors.GetBehavior<SummaryRow>() : null;
            // This follows the same rule as GetMaxSummaryRows, but it counts only columns whose
            // field exists and is not hidden.
            if (summaryRow != null && !summaryRow.EnableCompactRenderingResolved)
                return this._sumOrderVis.Count;

            int maxNum = 0;

            foreach (ColumnSummaryInfo summaryInfo in this.InnerList)
            {
                SummaryRowSetting columnSetting = (summaryRow == null) ? null : summaryRow.ColumnSettings[summaryInfo.ColumnKey];
                GridField field = Grid != null ? Grid.Fields.FromKey(summaryInfo.ColumnKey) as GridField : null;
                if (columnSetting != null && !columnSetting.Enabled)
                    continue;

                if (summaryInfo.Summaries.Count > maxNum && field != null && !field.Hidden)
                    maxNum = summaryInfo.Summaries.Count;
            }
            return maxNum;
        }


        /// <summary>
        /// This returns the summary of the given column that renders in the given summary row, or
        /// null. It also returns null when the grid has no SummaryRow behavior or the column has no
        /// summary info.
        /// </summary>
        internal Summary GetSummaryByOrder(string fieldKey, int order)
        {
            SummaryRow summaryRow = Grid != null ? Grid.Behaviors.GetBehavior<SummaryRow>() : null;
            if (summaryRow != null)
            {

                ColumnSummaryInfo summaryInfo = this[fieldKey];
                if (summaryInfo == null)
                    return null;

                InitSummariesOrder();

                // i tracks the position of the key and rowIndex tracks this column's own matched
                // summaries. Both start at -1 so the first match becomes 0.
                int i = -1;
                int rowIndex = -1;
                foreach (Object k in this._sumOrder.Keys)
                {
                    i++;

                    foreach (Summary s in summaryInfo.Summaries)
                    {
                        if (k is SummaryType)
                        {
                            if (s.SummaryType != (SummaryType)k)
                                continue;
                            rowIndex++;
                            // In compact rendering, a column's summaries stack one after another,
                            // so the row is this column's own running count. Otherwise, each key
                            // in _sumOrder is its own row, so the row is the key's position across
                            // all columns. For example, with keys Count, Max, Sum and a column
                            // holding only Sum: compact gives row 0, non-compact gives row 2.
                            int renderingIndex = summaryRow.EnableCompactRenderingResolved ? rowIndex : i;
                            if (order == renderingIndex)
                                return s;

                        }
                        else
                        {

                            // A key that is not a SummaryType is a custom summary name. It matches
                            // only a Custom summary with that exact name.
                            if (s.SummaryType != SummaryType.Custom || s.CustomSummaryName != (string)k)
                                continue;
                            rowIndex++;
                            int renderingIndex = summaryRow.EnableCompactRenderingResolved ? rowIndex : i;
                            if (order == renderingIndex)
                                return s;
                        }
                    }
                }
            }

            return null;
        }

        internal bool IsVisibleRow(int index)
        {
            InitSummariesOrder();
            InitSummariesOrderVisible();
            System.Collections.ICollection o = this._sumOrder.Keys;
            int i = 0;
            object summaryType = null;
            foreach (Object k in o)
            {
                if (i == index)
                {
                    summaryType = k;
                    break;
                }
                i++;
            }
            // Row positions come from _sumOrder, which counts every enabled column. Visibility
            // comes from _sumOrderVis, which also skips hidden or unknown fields. A row is visible
            // only when at least one shown column uses that key. An index past the last row gives
            // false.
            return summaryType == null ? false : (this._sumOrderVis[summaryType] != null && (int)this._sumOrderVis[summaryType] > 0);
        }
        #endregion //Internal members

    }

    /// <summary>
    /// An object representing summaries settings for a particular column.
    /// </summary>
    public class ColumnSummaryInfo : ObjectBase, ICollectionObject
    {

        #region Properties

        /// <summary>
        /// Gets/Sets the columnKey for this summary information.
        /// </summary>
        [DefaultValue("")]
        [Editor("Infragistics.Web.UI.Design.ColumnSummaryColumnKeyEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_P_ColumnKey")]
        public string ColumnKey
        {
            get { return (string)this.GetValue(0, String.Empty); }

            set { this.SetValue(0, value); }
        }

        protected bool ShouldSerializeSummaries()
        {
            return true;
        }

        /// <summary>
        /// Gets/Sets a Summaries Collection contained inside one summary column.
        /// </summary>
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor("Infragistics.Web.UI.Design.SummaryItemCollectionTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_P_Summaries")]
        public Summaries Summaries
        {
            get
            {
                if (_summaries == null)
                {
                    _summaries = new Summaries();

                    // A collection created lazily after tracking has begun must start tracking at
                    // once. Otherwise changes made to it would not be saved to view state.
                    if (((IStateManager)this).IsTrackingViewState)
                    {
                        ((IStateManager)_summaries).TrackViewState();
                    }
                }
                return _summaries;
            }
        }

        internal ColumnSummaryInfoCollection OwnerCollection
        {
            get { return _columnSummaries; }
        }

        #endregion //Properties

        #region ICollectionObject Interface Methods

        /// <summary>
        /// Returns a name identifying this object for serialization
        /// </summary>
        /// <returns></returns>
        string ICollectionObject.GetObjectType()
        {
            return "ColumnSummaryInfo";
        }

        void ICollectionObject.OnRemovedFromCollection(ObjectCollection owner)
        {
            _columnSummaries = null;
        }

        void ICollectionObject.OnAddedToCollection(ObjectCollection owner)
        {
            _columnSummaries = owner as ColumnSummaryInfoCollection;

            // An item added after tracking has started marks all its state dirty, so the whole
            // item is persisted rather than just later changes.
            if (((IStateManager)owner).IsTrackingViewState)
            {
                this.TrackViewState();
                ((ICollectionObject)this).SetDirty();
            }
        }

        void ICollectionObject.SetDirty()
        {
            foreach (string key in this.ViewState.Keys)
            {
                this.ViewState.SetItemDirty(key, true);
            }
        }

        int ICollectionObject.Index
        {
            get
            {
                if (_columnSummaries != null)
                    return _columnSummaries.IndexOf(this);

                return -1;
            }
        }

        #endregion //ICollectionObject Interface Methods

        #region Private Members

        private Summaries _summaries;
        private ColumnSummaryInfoCollection _columnSummaries;

        #endregion //Private Members

        #region Protected Members

        #region Private Propeties

        #region PropCount

        protected override int PropCount { get { return 1; } }

        #endregion //PropCount
        #endregion //Private Propeties

        #region Methods

        #region Client Methods
        protected override void SaveClientCollections(System.Collections.ArrayList collectionList)
        {
            base.SaveClientCollections(collectionList);
            collectionList.Add(this.Summaries);
        }

        protected override void LoadClientCollections(object[] data)
        {
            System.Collections.Generic.Dictionary<string, object> colSummaries =
                data[0] as System.Collections.Generic.Dictionary<string, object>;

            foreach (System.Collections.Generic.KeyValuePair<string, object> colSummary in colSummaries)
            {
                // Client data is keyed by the summary's index as a string. An index that is not an
                // integer throws, and an index out of range depends on the Summaries indexer.
                int index = int.Parse(colSummary.Key);
                Summary summary = this.Summaries[index];
                if (summary != null)
                {
                    ((IClientState)summary).LoadClientProperties(colSummary.Value as object[]);
                }
            }
        }
        #endregion //Client Methods

        #region ViewState Methods
        protected override object SaveViewState()
        {
            // The column key is copied into view state under "colKey" before the base state is
            // saved, so it travels inside state[0] and is read back in LoadViewState.
            ViewState["colKey"] = ColumnKey;
            // The layout is fixed: slot 0 is the base state and slot 1 is the summaries state, or
            // null when none was ever created. LoadViewState reads it in this same order.
            return new System.Collections.ArrayList{
											base.SaveViewState(),
											_summaries != null ? ((IStateManager)this.Summaries).SaveViewState() : null
										};
        }

        protected override void LoadViewState(object savedState)
        {
            System.Collections.ArrayList state = (System.Collections.ArrayList)savedState;
            base.LoadViewState(state[0]);
            this.ColumnKey = ViewState["colKey"] as string;
            // Summaries are created and loaded only when state was saved for them. A null slot
            // leaves _summaries unset.
            if (state[1] != null)
                ((IStateManager)this.Summaries).LoadViewState(state[1]);
        }

        protected override void TrackViewState()
        {
            base.TrackViewState();
            if (_summaries != null)
            {
                ((IStateManager)_summaries).TrackViewState();
                _summaries.SetDirty();
                if (_summaries.Count > 0)
                {
                    // It's just more expedient for me to just stuff the data I need into the array.. journaling is 
                    // only valuable if you expect a good number of changes to the summary such that you could
                    // juggle between the journal becoming more or less efficient than 'just saving it' because
                    // it's a small amount of data.  In this case the summaries aren't likely to be very large 
                    _summaries.WriteTrackingJournal();
                }
            }
        }

        #endregion //ViewState Methods

        #region Clone
        public override object Clone()
        {
            ColumnSummaryInfo info = (ColumnSummaryInfo)base.Clone();
            // Summaries are cloned one by one so the copy does not share Summary instances with
            // the source. The _summaries null check avoids creating an empty collection just to
            // clone.
            if (this._summaries != null && this.Summaries.Count > 0)
            {
                for (int i = 0, count = this.Summaries.Count; i < count; i++)
                    info.Summaries.Add((Summary)this.Summaries[i].Clone());
            }
            return info;
        }
        #endregion //Clone

        #endregion //Methods
        #endregion //Protected Members

    }
}
