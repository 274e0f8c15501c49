using System;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.EditorControls;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Exposes properties for column settings for the WebDataGrid.Columns collection.
    /// </summary>
    public class SortingColumnSetting : ColumnSetting
    {
        #region Props

        /// <summary>
        /// Each member's integer value is the slot used with GetValue and SetValue, so the order
        /// fixes where each property is stored; add new members before LAST and do not reorder
        /// existing ones.
        /// </summary>
        private enum Props
        {
            Sortable,
            MergeCells,
            /// <summary>
            /// LAST is not a property; its value equals the number of members before it, which
            /// PropCount reports.
            /// </summary>
            LAST
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an instance of the SortingColumnSetting class.
        /// </summary>
        /// <param name="grid">Grid associated with the grid settings.</param>
        public SortingColumnSetting(WebDataGrid grid)
            : base(grid)
        { }

        /// <summary>
        /// Creates an instance of the SortingColumnSetting class.
        /// </summary>
        public SortingColumnSetting()
            : base()
        { }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether the column is sortable using the sorting feature.
        /// </summary>
        [DefaultValue(true)]
        [LocalizedDescription("LD_P_Sortable")]
        public bool Sortable 
        {
            get  
            { 
                // The fallback of true must match the DefaultValue attribute, or the designer and
                // the runtime disagree about the unset state.
                return GetValue<bool>((int)Props.Sortable, true); 
            }
            set 
            { 
                SetValue<bool>((int)Props.Sortable, value); 
            }
        }

        /// <summary>
        /// Gets or sets whether cells of the column are merged.
        /// </summary>
        [DefaultValue(false)]
        [LocalizedDescription("LD_P_MergeCells")]
        public bool MergeCells 
        {
            get  
            { 
                // The fallback of false must match the DefaultValue attribute for the same reason
                // as Sortable.
                return GetValue<bool>((int)Props.MergeCells, false); 
            }
            set 
            { 
                SetValue<bool>((int)Props.MergeCells, value); 
            }
        }

        #endregion

        #region Protected

        /// <summary>
        /// Gets the number of properties this object implements
        /// </summary>
        protected override int PropCount
        {
            get
            {
                // Derived from the enum, so adding a member before LAST raises the count without
                // editing this line; here it is 2.
                return (int)Props.LAST;
            }
        }

        #endregion Protected
    }

    /// <summary>
    /// Collection of column settings for the Column.Settings collection.
    /// </summary>
    public class SortingColumnSettings : ColumnSettingCollection
    {
        #region Constructors

        /// <summary>
        /// Creates an instance of the SortingColumnSettings class.
        /// </summary>
        /// <param name="grid">Grid associated with the column settings.</param>
        public SortingColumnSettings(WebDataGrid grid)
            : base(grid)
        { }

        /// <summary>
        /// Creates an instance of the SortingColumnSettings class.
        /// </summary>
        public SortingColumnSettings()
            : base()
        { }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the item from the specified index.
        /// </summary>
        public SortingColumnSetting this[int index]
        {
            get
            {
                // The cast throws InvalidCastException if the slot holds a setting that is not a
                // SortingColumnSetting.
                return (SortingColumnSetting)List[index];
            }
            set
            {
                // Unlike Add, this setter does not mark the collection dirty.
                List[index] = value;
            }
        }

        /// <summary>
        /// Gets the column setting associated with the given columnKey.
        /// </summary>
        /// <param name="columnKey">The column key of the column setting to retrieve.</param>
        public SortingColumnSetting this[string columnKey]
        {
            get
            {
                // The as cast returns null both when no setting has the key and when the setting
                // found is of another type.
                return base[columnKey] as SortingColumnSetting;
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Adds the specified item to the collection.
        /// </summary>
        /// <param name="columnSetting">Column setting to add.</param>
        public void Add(SortingColumnSetting columnSetting)
        {
            // The item is stored first so that the dirty mark below covers the new contents.
            InternalAdd(columnSetting);

            // Changes are flagged only once view state tracking has begun; items added earlier,
            // such as during initialization, are not marked dirty.
            if (((IStateManager)this).IsTrackingViewState)
                SetDirty();
        }

        /// <summary>
        /// Determines the index of a specific ColumnSetting in the collection.
        /// </summary>
        /// <param name="item">Column setting to get index.</param>
        public int IndexOf(SortingColumnSetting item)
        {
            return base.IndexOf(item);
        }

        /// <summary>
        /// Inserts ColumnSetting at the specified index.
        /// </summary>
        /// <param name="index">Index to insert at.</param>
        /// <param name="item">Column setting to insert.</param>
        public void Insert(int index, SortingColumnSetting item)
        {
            // Unlike Add, Insert does not mark the collection dirty.
            base.InternalInsert(index, item);
        }

        /// <summary>
        /// Determines whether a ColumnSetting is in the collection.
        /// </summary>
        /// <param name="item">Column setting to retrieve.</param>
        public bool Contains(SortingColumnSetting item)
        {
            return base.Contains(item);
        }

        /// <summary>
        /// Removes the first occurrence of a specific ColumnSetting from the collection.
        /// </summary>
        /// <param name="item">Column setting to remove.</param>
        public void Remove(SortingColumnSetting item)
        {
            // Unlike Add, Remove does not mark the collection dirty.
            base.InternalRemove(item);
        }

        #endregion Methods

        #region Protected

        /// <summary>
        /// Creates an ColumnSetting object to be used internally by the collection. Overrides ICollectionObject.CreateCollectionObject.
        /// </summary>
        /// <param name="objectType">Specifies the item type of the collection.</param>
        protected internal override ICollectionObject CreateCollectionObject(string objectType)
        {
            // Every item is created as a SortingColumnSetting tied to this collection's grid,
            // whatever objectType is passed, which keeps the typed indexers' casts valid.
            return new SortingColumnSetting(this.Grid);
        }

        #endregion Protected
    }

}
