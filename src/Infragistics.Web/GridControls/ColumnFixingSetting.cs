/*
 * Holds per-column column-fixing options and tracks which columns are fixed to the left or right
 * edge of a grid. ColumnFixingSetting stores a column's options and writes three of them out as
 * client-only properties. ColumnFixingSettings is a typed collection of those settings.
 * FixedColumnInfo names a fixed column; it takes its side from an explicit value, else from that
 * column's setting, else from the behavior's default. FixedColumnInfoCollection keeps counts of
 * left- and right-fixed columns, and it moves each column's VisibleIndex as entries are added,
 * inserted or removed. Left columns are packed from index 0 and right columns toward the last
 * index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing.Design;

using System.Web.UI.WebControls;

using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI;
using Infragistics.Shared;

namespace Infragistics.Web.UI.GridControls
{
	public class ColumnFixingSetting : ColumnSetting
	{
        #region String IDs
        //Constants used for key names of collection items.
        private const string ENABLE = "P0";
        /// <summary>
        /// String keys for the option bag; FixLocation below uses integer slot 0 instead of a
        /// string key.
        /// </summary>
        private const string SHOWFIXBUTTON = "P1";
        private const string FIXBUTTONALIGNMENT = "P2";
        #endregion
        
       public ColumnFixingSetting(WebDataGrid grid)
			: base(grid)
		{
		}

        public ColumnFixingSetting(WebDataGrid grid, String columnKey): base(grid)
        {
            this.ColumnKey = columnKey;
        }

        public ColumnFixingSetting()
            : base()
        {
        }
        
        [DefaultValue(true)]
        [LocalizedDescription("LD_P_CFixS_Enabled")]
        public bool EnableFixing
        {
            // Fixing is enabled when no value has been stored for this key.
            get { return this.GetValue(ColumnFixingSetting.ENABLE, true); }
            set { this.SetValue(ColumnFixingSetting.ENABLE, value); }
        }

        [DefaultValue(FixLocation.Left)]
        [LocalizedDescription("LD_P_CFixS_FixLocation")]
        public FixLocation FixLocation
		{
			// Falls back to Left when slot 0 holds no value.
			get { return (FixLocation)this.GetValue(0, FixLocation.Left); }
			set { this.SetValue(0, value); }
		}

        [DefaultValue(true)]
        [LocalizedDescription("LD_P_CFixS_ShowFixButton")]
        public bool ShowFixButton
        {
            get { return this.GetValue(ColumnFixingSetting.SHOWFIXBUTTON, true); }
            set { this.SetValue(ColumnFixingSetting.SHOWFIXBUTTON, value); }
        }

        [DefaultValue(HeaderButtonAlignment.Right)]
        [LocalizedDescription("LD_P_CFixS_ButtonAlignment")]
        public HeaderButtonAlignment FixButtonAlignment
        {
            get { return (HeaderButtonAlignment)this.GetValue(ColumnFixingSetting.FIXBUTTONALIGNMENT, HeaderButtonAlignment.Right); }
            set { this.SetValue(ColumnFixingSetting.FIXBUTTONALIGNMENT, value); }
        }

        protected override int PropCount
		{
			get
			{
				return 1;
			}
		}

        /// <summary>
        /// Writes the three options under short client-only names before the base properties, so
        /// the client script sees enablement, button alignment and button visibility for this
        /// column.
        /// </summary>
        protected override void SaveClientProperties()
        {
            this.WriteClientOnlyProperty("cfse", this.EnableFixing);
            this.WriteClientOnlyProperty("cfsba", this.FixButtonAlignment );
            this.WriteClientOnlyProperty("cfssfb", this.ShowFixButton);  

            base.SaveClientProperties();
        }
	}

    /// <summary>
    /// Collection of ColumnFixingSetting objects
    /// </summary>
    public class ColumnFixingSettings : ColumnSettingCollection
    {
        #region Public Members
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public ColumnFixingSettings()
            : base()
        {
        }

        public ColumnFixingSettings(WebDataGrid grid)
            : base(grid)
        {
        }
        #endregion Constructors

        #endregion
        #region Internal Members

        #region Methods
        /// <summary>
        /// Called from ICollectionManager to create a new object
        /// </summary>
        /// <param name="objectType">The tag name of the object to create</param>
        /// <returns>Returns the created object</returns>
     
        protected internal override ICollectionObject CreateCollectionObject(string objectType)
        {
            // Ignores the tag name and always builds a ColumnFixingSetting bound to this
            // collection's grid, which may be null when the parameterless constructor was used.
            return new ColumnFixingSetting(this.Grid);
        }

        #endregion
        #endregion

        #region Public Members

        #region Methods

        public void Add(ColumnFixingSetting item)
        {
            this.InternalAdd(item);
            // Marks the collection dirty only once view-state tracking has begun, so additions
            // made before tracking are not saved as changes.
            if (((System.Web.UI.IStateManager)this).IsTrackingViewState)
                this.SetDirty();
        }

        public int IndexOf(ColumnFixingSetting item)
        {
            return base.IndexOf(item);
        }

        /// <summary>
        /// Linear scan that returns the first setting whose key matches ignoring case under the
        /// current culture, or null when none matches.
        /// </summary>
        public ColumnFixingSetting GetColumnFixingSetting(string key)
        {
            foreach (ColumnFixingSetting column in this.List)
            {
                if (string.Equals(column.ColumnKey, key, StringComparison.CurrentCultureIgnoreCase))
                {
                    return column;
                }
            }
            return null;
        }

        public void Insert(int index, ColumnFixingSetting item)
        {
            this.InternalInsert(index, item);
        }

        public bool Contains(ColumnFixingSetting item)
        {
            return base.Contains(item);
        }

        public void Remove(ColumnFixingSetting item)
        {
            this.InternalRemove(item);
        }

        #endregion

        #region Properties

        public ColumnFixingSetting this[String columnKey]
        {
            get { return base[columnKey] as ColumnFixingSetting; }
        }

        public new ColumnFixingSetting this[int index]
        {
            get { return (ColumnFixingSetting)this.List[index]; }
            set { this.List[index] = value; }
        }


        #endregion

        #endregion
    }
	
    public class FixedColumnInfo: ObjectBase
	{
        //Constants used for key names of collection items.
        private const int PI_COLUMNKEY = 0;

        /// <summary>
        /// -1 means no side was given explicitly, so the FixLocation getter falls back to the
        /// grid's settings.
        /// </summary>
        private int _direction = -1;

        private const int PropertiesPublic = 2;

        public FixedColumnInfo(string columnKey, FixLocation direction)
        {
            this.SetValue(PI_COLUMNKEY, columnKey);
            // Casting the enum to int replaces the -1 marker, so this side wins over any
            // per-column or behavior setting.
            this._direction = (int)direction;
        }

        public FixedColumnInfo(string columnKey)
		{
            this.SetValue(PI_COLUMNKEY, columnKey);
        }

		private WebDataGrid _grid = null;
		protected internal WebDataGrid Grid
		{
			get { return _grid; }
			set { _grid = value; }
		}

		protected override int PropCount
		{
			get { return PropertiesPublic; }
		}

		#region Public Members
		public string ColumnKey
        {
            get { return this.GetValue(PI_COLUMNKEY, ""); }
            set { this.SetValue(PI_COLUMNKEY, value); }
        }

        public FixLocation FixLocation
		{
            get { 

				// Resolution order: explicit direction, then this column's entry in the behavior's
				// ColumnSettings, then the behavior's own FixLocation, and finally Left when no
				// grid is attached yet. For example, an entry built from a key alone and added to
				// a grid whose column setting says Right reports Right.
				if (this._direction != -1)
				{
					return (Infragistics.Web.UI.GridControls.FixLocation) this._direction;
				}

				if (this.Grid != null)
				{
					ColumnFixing cf =
						this.Grid.Behaviors.ColumnFixing;

					if (cf.ColumnSettings.Contains(this.ColumnKey))
					{
						return cf.ColumnSettings[this.ColumnKey].FixLocation;
					}
					return cf.FixLocation;
				}
				return Infragistics.Web.UI.GridControls.FixLocation.Left; 
			}
            set { this._direction = (int) value; }
		}

		public GridField Column 
		{
			get {
				// Looks the key up among internal columns when the grid has them, otherwise among
				// Fields; it returns null without a grid or when both lookups miss.
				if (this.Grid != null)
				{
					if (this.Grid.HasColumnsInternal) 
						return this.Grid.FindInternalColumn(this.ColumnKey) as GridField;

					if (this.Grid.Fields != null)
						return this.Grid.Fields.FromKey(this.ColumnKey) as GridField;
				}
				return null;
			}
		}
		#endregion
	}

	public class FixedColumnInfoCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Number of entries counted on each side; Add, Insert and ReAdd increment these counts,
		/// Remove and RemoveAt decrement them, and OnClear zeroes them. The reorder methods use
		/// them as the number of slots to assign.
		/// </summary>
		private int _leftFixed;
		private int _rightFixed;

		/// <summary>
		/// Set and read from outside this collection; nothing here updates them.
		/// </summary>
		private int _leftFixedDataCols;
		private int _rightFixedDataCols;

		private WebDataGrid _grid = null;

		public FixedColumnInfoCollection(WebDataGrid grid)
		{
			this._grid = grid;
		}

		public int LeftFixedCount
		{
			get
			{
				return _leftFixed;
			}
		}

		public int RightFixedCount
		{
			get
			{
				return this._rightFixed;
			}
		}

		internal int LeftFixedDataCols
		{
			get
			{
				return this._leftFixedDataCols;
			}
			set
			{
				this._leftFixedDataCols = value;
			}
		}

		internal int RightFixedDataCols
		{
			get
			{
				return this._rightFixedDataCols;
			}
			set
			{
				this._rightFixedDataCols = value;
			}
		}

		/// <summary>
		/// Restores an entry without the validation, enablement check or VisibleIndex change that
		/// Add performs; it only attaches the grid, counts the side and appends.
		/// </summary>
		internal void ReAdd(FixedColumnInfo item)
		{
			item.Grid = this.Grid;
			if (item.FixLocation == Infragistics.Web.UI.GridControls.FixLocation.Left)
			{
				this._leftFixed++;
			}
			else
			{
				this._rightFixed++;
			}
			this.InnerList.Add(item);
		}

		public void Add(FixedColumnInfo item)
		{
			// Null items and keys already present are ignored without error.
			if (item != null && !this.Contains(item.ColumnKey))
			{
				item.Grid = this.Grid;

				// With a header layout and internal columns, the key must appear in the first
				// header-layout row, otherwise an exception is thrown before anything changes.
				if (this.Grid.HasHeaderLayout && this.Grid.HasColumnsInternal)
				{
					GridFieldNameCollection headerLayoutField = this.Grid.HeaderLayout[0];
					if (headerLayoutField.FromKey(item.ColumnKey) == null)
					{
						throw new Exception(String.Format(SR.GetString("WDG_ColFix_NoColumn_Exp"), item.ColumnKey));
					}
				}

				ColumnFixing cf = this.Grid.Behaviors.ColumnFixing;
				// The entry is added only when the grid has a ColumnFixing behavior and the column
				// either has no setting or has fixing enabled; otherwise the call does nothing.
				if (cf != null &&
					(!cf.ColumnSettings.Contains(item.ColumnKey) ||
					cf.ColumnSettings[item.ColumnKey].EnableFixing))
				{
					if (this.Grid.HasHeaderLayout && this.Grid.HasColumnsInternal)
						((IVisibleItemsEnumerable)this.Grid.ColumnsInternal).GetEnumerator().Invalidate();

					ControlDataField df;

					if (this.Grid.HasColumnsInternal)
						df = this.Grid.FindInternalColumn(item.ColumnKey);
					else
						df = this.Grid.Fields.FromKey(item.ColumnKey);

					// Falls back to a general column search when neither the internal columns nor
					// Fields contain the key.
					if (df == null)
						df = this.Grid.FindColumn(item.ColumnKey);

					if (item.FixLocation == Infragistics.Web.UI.GridControls.FixLocation.Left)
					{
						// Increment the visible index so that two or more columns are not fixed at the same column index.
						df.VisibleIndex = _leftFixed;
						this._leftFixed++;
					}
					else
					{
                        // Total column count: Fields when non-empty, otherwise Columns. The first
                        // header-layout row's count takes precedence when a header layout exists.
                        // With 10 fields the new right column gets VisibleIndex 9.
                        int colsCount = (this.Grid.Fields.Count != 0) ? this.Grid.Fields.Count : this.Grid.Columns.Count;
                        df.VisibleIndex = (this.Grid.HasHeaderLayout ? this.Grid.HeaderLayout[0].Count : colsCount) - 1;

						this._rightFixed++;
					}
					this.InnerList.Add(item);
				}
			}

		}

        public void Add(string columnKey)
        {
            this.Add(new FixedColumnInfo(columnKey));
        }

        public void Add(string columnKey, FixLocation direction)
        {
            this.Add(new FixedColumnInfo(columnKey, direction));
        }

		public void Add(GridField column)
		{
			this.Add(new FixedColumnInfo(column.Key));
		}

        public void Add(GridField column, FixLocation direction)
        {
            this.Add(new FixedColumnInfo(column.Key, direction));
        }

        public int IndexOf(FixedColumnInfo item)
		{
			return InnerList.IndexOf(item);
		}

        /// <summary>
        /// Unlike Add, this skips the null check and the EnableFixing check. It positions the
        /// column from its neighbours in this list before inserting the entry at index.
        /// </summary>
        public void Insert(int index, FixedColumnInfo item)
        {
            if (!this.Contains(item.ColumnKey))
            {
                item.Grid = this.Grid;

                if (this.Grid.HasHeaderLayout && this.Grid.HasColumnsInternal)
                {
                    GridFieldNameCollection headerLayoutField = this.Grid.HeaderLayout[0];
                    if (headerLayoutField.FromKey(item.ColumnKey) == null)
                    {
                        throw new Exception(String.Format(SR.GetString("WDG_ColFix_NoColumn_Exp"), item.ColumnKey));
                    }

                    ((IVisibleItemsEnumerable)this.Grid.ColumnsInternal).GetEnumerator().Invalidate();
                }

                ControlDataField df;
                if (this.Grid.HasColumnsInternal)
                    df = this.Grid.FindInternalColumn(item.ColumnKey);
                else
                    df = this.Grid.Fields.FromKey(item.ColumnKey);

                if (df == null)
                    df = this.Grid.FindColumn(item.ColumnKey);

                if (item.FixLocation == FixLocation.Left)
                {
                    // Takes the VisibleIndex of the nearest left-fixed entry at or before index.
                    // When index equals Count that search returns null, so the column goes after
                    // all left-fixed columns.
                    FixedColumnInfo foundColumn = this.FindPreviousLeftFixedColumn(index);
                    if (foundColumn != null)
                    {
                        df.VisibleIndex = foundColumn.Column.VisibleIndex;
                    }
                    else
                    {
                        df.VisibleIndex = _leftFixed;
                    }
                    this._leftFixed++;
                }
                else
                {
                    // Takes one less than the VisibleIndex of the nearest right-fixed entry at or
                    // after index, so the new column sits just before it.
                    FixedColumnInfo foundColumn = this.FindNextRightFixedColumn(index);
                    if (foundColumn != null)
                    {
                        df.VisibleIndex = foundColumn.Column.VisibleIndex - 1;
                    }
                    else
                    {
                        int colsCount = (this.Grid.Fields.Count != 0) ? this.Grid.Fields.Count : this.Grid.Columns.Count;
                        df.VisibleIndex = (this.Grid.HasHeaderLayout ? this.Grid.HeaderLayout[0].Count : colsCount) - 1;
                    }

                    this._rightFixed++;
                }
                this.InnerList.Insert(index, item);
            }
        }

		public bool Contains(FixedColumnInfo item)
		{
			return InnerList.Contains(item);
		}

		/// <summary>
		/// Compares keys with ordinal, case-sensitive equality, unlike the case-insensitive lookup
		/// in ColumnFixingSettings.
		/// </summary>
		public bool Contains(string key)
		{
			for (int i = 0; i < InnerList.Count; i++)
			{
				FixedColumnInfo info = (FixedColumnInfo) InnerList[i];
				if (info.ColumnKey == key)
				{
					return true;
				}
			}
			return false;
		}

		public void Remove(FixedColumnInfo item)
		{
			InnerList.Remove(item);

			// The side is read after removal; the reorder then reassigns VisibleIndex to the
			// remaining entries on that side.
			if (item.FixLocation == Infragistics.Web.UI.GridControls.FixLocation.Left)
			{
				this._leftFixed--;
				this.ReorderLeftFixed();
			}
			else
			{
				this._rightFixed--;
				this.ReorderRightFixed();
			}
		}

		public void RemoveAt(int index)
		{
			// The side is captured before removal because after RemoveAt the same index refers to
			// a different entry or is out of range.
			FixLocation location = this[index].FixLocation;
			InnerList.RemoveAt(index);

			if (location == Infragistics.Web.UI.GridControls.FixLocation.Left)
			{
				this._leftFixed--;
				this.ReorderLeftFixed();
			}
			else
			{
				this._rightFixed--;
				this.ReorderRightFixed();
			}
		}

		protected override void OnClear()
		{
			this._leftFixed = 0;
			this._rightFixed = 0;
			base.OnClear();
		}

		public FixedColumnInfo this[int index]
		{
			get
			{
				return (FixedColumnInfo) InnerList[index];
			}
			set
			{
				InnerList[index] = value;
			}
		}

		/// <summary>
		/// Linear, case-sensitive search returning the first matching entry, or null.
		/// </summary>
		public FixedColumnInfo this[string key]
		{
			get
			{
				for (int i = 0; i < InnerList.Count; i++)
				{
					FixedColumnInfo info = (FixedColumnInfo) InnerList[i];
					if (info.ColumnKey == key)
					{
						return (FixedColumnInfo) InnerList[i];
					}
				}
				return null;
			}
		}

		protected internal WebDataGrid Grid
		{
			get
			{
				return this._grid;
			}
		}

		/// <summary>
		/// Walks entries in list order and gives the left-fixed ones VisibleIndex 0, 1, 2 and so
		/// on. It stops once _leftFixed slots are filled.
		/// </summary>
		private void ReorderLeftFixed()
		{
			int visibleIndex = 0;
			for (int i = 0; (i < Count) && (visibleIndex < this._leftFixed); i++)
			{
				if (this[i].FixLocation == FixLocation.Left)
				{
					ControlDataField df;
					if (this.Grid.HasColumnsInternal)
						df = this.Grid.FindInternalColumn(this[i].ColumnKey);
					else
						df = this.Grid.Fields.FromKey(this[i].ColumnKey);

					if (df == null)
						df = this.Grid.FindColumn(this[i].ColumnKey);

					df.VisibleIndex = visibleIndex;
					visibleIndex++;
				}
			}
		}

		private void ReorderRightFixed()
		{
			int visibleIndex = 0;
			for (int i = 0; (i < Count) && (visibleIndex < this._rightFixed); i++)
			{
				if (this[i].FixLocation == FixLocation.Right)
				{	
					ControlDataField df;
					if (this.Grid.HasColumnsInternal)
						df = this.Grid.FindInternalColumn(this[i].ColumnKey);
					else
						df = this.Grid.Fields.FromKey(this[i].ColumnKey);

					if (df == null)
						df = this.Grid.FindColumn(this[i].ColumnKey);

                    // The k-th right entry in list order gets total minus _rightFixed plus k. With
                    // 10 columns and 2 right-fixed entries they get 8 and 9.
                    int colsCount = (this.Grid.Fields.Count != 0) ? this.Grid.Fields.Count : this.Grid.Columns.Count;
                    df.VisibleIndex = (this.Grid.HasHeaderLayout ? this.Grid.HeaderLayout[0].Count : colsCount) - this._rightFixed + visibleIndex;

					visibleIndex++;
				}
			}
		}

		/// <summary>
		/// Searches backward from index inclusive; an index outside the list returns null.
		/// </summary>
		private FixedColumnInfo FindPreviousLeftFixedColumn(int index)
		{
			if (index > -1 && index < this.InnerList.Count)
			{
				for (int i = index; i > -1; i--)
				{
					if (this[i].FixLocation == FixLocation.Left) return this[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Searches forward from index inclusive; an index outside the list returns null.
		/// </summary>
		private FixedColumnInfo FindNextRightFixedColumn(int index)
		{
			if (index > -1 && index < this.InnerList.Count)
			{
				for (int i = index; i < this.InnerList.Count; i++)
				{
					if (this[i].FixLocation == FixLocation.Right) return this[i];
				}
			}
			return null;
		}
	}
}
