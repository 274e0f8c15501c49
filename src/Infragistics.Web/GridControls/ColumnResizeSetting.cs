/*
 * Holds per-column resize options, each kept against a column key, along with a typed collection
 * of them. The options are whether the column may be resized and its minimum and maximum width,
 * with widths at -1 until set. The three options are stored by position 0, 1 and 2, which is why
 * PropCount reports 3. On save, view state copies them under separate string keys, and after the
 * base load they are copied back. The collection builds a ColumnResizeSetting for every
 * client-created object, whatever type string it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;

namespace Infragistics.Web.UI.GridControls
{
    #region ColumnResizeSetting
    public class ColumnResizeSetting : ColumnSetting
    {
        #region Private Variables
        //Property Defaults
        private const int _minimumWidthDefault = -1;
        private const int _maximumWidthDefault = -1;

        //Property Keys
        private string ENABLE_RESIZE_PROP = "rs0";
        private string MIN_WIDTH_PROP = "rs1";
        private string MAX_WIDTH_PROP = "rs2";
        #endregion //Private Variables
        #region Constructor
        public ColumnResizeSetting(WebDataGrid grid) :
            base(grid)
        { 
        }

        public ColumnResizeSetting() : base()
        { 
        }
        #endregion //Constructor

        #region Public Properties
        [DefaultValue(true)]
        [LocalizedDescription("LD_P_EnableResize")]
        public bool EnableResize
        {
            // Position 0; reads true until a value has been set.
            get { return GetValue(0, true); }
            set { SetValue(0, value); }
        }
        [DefaultValue(_minimumWidthDefault)]
        [LocalizedDescription("LD_P_MinimumWidth")]
        public int MinimumWidth
        {
            get { return GetValue(1, _minimumWidthDefault); }
            set { SetValue(1, value); }
        }
        [DefaultValue(_maximumWidthDefault)]
        [LocalizedDescription("LD_P_MaximumWidth")]
        public int MaximumWidth
        {
            get { return GetValue(2, _maximumWidthDefault); }
            set { SetValue(2, value); }
        }
	    #endregion //Properties

        #region Semi-override Methods
        /// <summary>
        /// Addresses the setting by its column key alone, as the base ColumnSetting does.
        /// </summary>
        protected internal override string FullAddress
        {
            get
            {
                return ColumnKey;
            }
        }

        protected override int PropCount
        {
            get { return 3; }
        }



        /// <summary>
        /// Copies the current values, defaults included, into ViewState before the base saves, so
        /// all three entries exist in ViewState even when never set.
        /// </summary>
        protected override object SaveViewState()
        {
            ViewState[ENABLE_RESIZE_PROP] = EnableResize;
            ViewState[MIN_WIDTH_PROP] = MinimumWidth;
            ViewState[MAX_WIDTH_PROP] = MaximumWidth;
            return base.SaveViewState();
        }
        protected override void LoadViewState(object savedState)
        {
            // The base load runs first so ViewState is filled. Each option is then set back
            // through its property only when its key was restored, otherwise it keeps its
            // positional default.
            base.LoadViewState(savedState);
            if (ViewState[ENABLE_RESIZE_PROP] != null) { EnableResize = (bool)ViewState[ENABLE_RESIZE_PROP]; }
            if (ViewState[MIN_WIDTH_PROP] != null) { MinimumWidth = (int)ViewState[MIN_WIDTH_PROP]; }
            if (ViewState[MAX_WIDTH_PROP] != null) { MaximumWidth = (int)ViewState[MAX_WIDTH_PROP]; }
        }

        #endregion //Semi-override Methods
    }
    #endregion //ColumnResizeSetting

    #region ColumnResizeSettings
    public class ColumnResizeSettings : ColumnSettingCollection
    {
        #region Constructor
        public ColumnResizeSettings(WebDataGrid grid) : base(grid)
        {
        }
        
        public ColumnResizeSettings() : base() { }
        /// <summary>
        /// Ignores objectType and always returns a ColumnResizeSetting bound to this collection's
        /// grid.
        /// </summary>
        protected internal override ICollectionObject CreateCollectionObject(string objectType)
        {
            return new ColumnResizeSetting(this.Grid);
        }

        #endregion //Constructor

        #region Public Methods
        public void Add(ColumnResizeSetting columnResizeSetting)
        {
            base.InternalAdd(columnResizeSetting);
            // SetDirty is called only once tracking has started, so adds made before tracking do
            // not mark the collection dirty.
            if (((System.Web.UI.IStateManager)this).IsTrackingViewState)
            {
                base.SetDirty();
            }
        }

        public int IndexOf(ColumnResizeSetting item)
        {
            return base.IndexOf(item);
        }

        public void Insert(int index, ColumnResizeSetting item)
        {
            base.InternalInsert(index, item);
        }

        public bool Contains(ColumnResizeSetting item)
        {
            return base.Contains(item);
        }

        public void Remove(ColumnResizeSetting item)
        {
            base.InternalRemove(item);
        }
        public new ColumnResizeSetting this[int index]
        {
            get { return (ColumnResizeSetting)List[index]; }
            set { List[index] = value; }
        }

        public ColumnResizeSetting this[string columnKey]
        {
            // Uses the base linear lookup by key; gives null when no setting has that key, and the
            // first match wins if keys repeat.
            get { return base[columnKey] as ColumnResizeSetting; }
        }
        
        #endregion //Public Methods
    }
    #endregion //ColumnResizeSettings
}
