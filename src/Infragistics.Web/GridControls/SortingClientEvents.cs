using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// This class represents a column by which the grid data have been sorted. 
	/// </summary>
	public class SortedColumnInfo
	{
		private SortDirection _sortDirection;
		private FieldCollection _fields;
		private IDPair _columnID;
        /// <summary>
        /// Initializes a new instance of the <see cref="SortedColumnInfo"/> class.
        /// </summary>
        /// <param name="fieldCollection">The field collection.</param>
        /// <param name="columnID">The column ID.</param>
        /// <param name="direction">The sort direction.</param>
		public SortedColumnInfo( FieldCollection fieldCollection, IDPair columnID, SortDirection direction )
		{
			_fields = fieldCollection;
			_columnID = columnID;
			_sortDirection = direction;
        }

        /// <summary>
        /// Specifies the sort direction of the sorted column. 
        /// </summary>
        public SortDirection SortDirection
        {
            get { return _sortDirection; }
            set { _sortDirection = value; }
        }

		/// <summary>
		/// Specifies the column that is sorted. 
		/// </summary>
		public IDPair ColumnID
		{
			get 
			{ 
				return _columnID; 
			}
			set 
			{ 
				_columnID = value; 
			}
		}
	
		/// <summary>
		/// Specifies the column key that is sorted. 
		/// </summary>
		public string ColumnKey
		{
            get 
            {
                // ColumnKey reads only the first element of the key array; a non-string first
                // element yields null, not an empty string.
                if (_columnID != null)
                    return _columnID.Key[0] as string;
                return String.Empty;
            }
		}
	
		/// <summary>
		/// Specifies the column index that is sorted. 
		/// </summary>
		public int ColumnIndex
		{
			get 
			{
                if (_columnID != null)
				    return _columnID.Index;
                // -1 means no column is set; an IDPair built from a key alone also carries -1
                // here.
                return -1;
			}
		}

		/// <summary>
		/// Specifies the <see cref="GridField"/> that is sorted. 
		/// </summary>
		public GridField Column 
		{
			get 
			{
                // The column is resolved on every read, so it reflects the current field
                // collection and is null when the key no longer matches a field.
                if (_fields != null && _columnID != null)
					return _fields.FromIDPair(_columnID) as GridField;
                return null;
			}
		}
	}

    /// <summary>
	/// This class represents a collection of the sorted columns. 
	/// </summary>
	public class SortedColumnInfoCollection : CollectionBase
	{
		private WebDataGrid _grid;

        /// <summary>
		/// Initializes a new instance of the <see cref="SortedColumnInfoCollection"/> class. 
		/// </summary>
		/// <param name="grid">The grid.</param>
		public SortedColumnInfoCollection(WebDataGrid grid)
        {
            _grid = grid;
        }

        /// <summary>
        /// Sorting and grouping by the same column are mutually exclusive, so the public add and
        /// insert paths throw rather than accept a grouped column.
        /// </summary>
        private void ValidateColumnNotGrouped(string columnKey)
        {
            if (IsColumnGrouped(columnKey))
            {
                throw new Exception(string.Format(
                    SR.GetString("WHDG_GroupedSortedException"), columnKey));
            }
        }

        /// <summary>
        /// Only a container grid whose band has grouping enabled can have grouped columns; for any
        /// other grid this always returns false.
        /// </summary>
        private bool IsColumnGrouped(string columnKey)
        {
            if (_grid is ContainerGrid)
            {
                ContainerGrid containerGrid = _grid as ContainerGrid;

                if (containerGrid.Band != null &&
                    containerGrid.Band.GroupingSettings.EnableColumnGroupingResolved &&
                    containerGrid.Band.GroupingSettings.GroupedColumns[columnKey] != null)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Used internally where the caller must not throw: grouped columns, duplicate keys and
        /// null items are dropped silently, and no rebind is requested.
        /// </summary>
        internal void Add(SortedColumnInfo item)
        {
            if (item != null && !IsColumnGrouped(item.ColumnKey) &&
                !Contains(item.ColumnKey))
            {
                InnerList.Add(item);
            }
        }

        /// <summary>
        /// Adds a column and its sort direction to the WebDataGrid.Behaviors.Sorting.SortedColumns
        /// collection. If the columnKey is already in the SortedColumns collection the new
        /// sortDirection is applied on it.
        /// </summary>
        /// <param name="column">The column that will be added to the collection.</param>
        /// <param name="sortDirection">The sort direction of the column.</param>
		public void Add(GridField column, SortDirection sortDirection)
		{
			if (column != null)
            {
                // This throws before any change is made, so a grouped column leaves the collection
                // untouched.
                ValidateColumnNotGrouped(column.Key);

                // Keys stay unique: re-adding an existing column only changes its direction and
                // keeps its position in the sort order.
                if ( !Contains(column.Key) )
				    InnerList.Add( new SortedColumnInfo( column.OwnerCollection.Grid.Fields, column.IDPair, sortDirection ) );
                else
                    this[column.Key].SortDirection = sortDirection;

                RequestGridToDataBinding();
            }
		}

        /// <summary>
        /// Adds a column and its sort direction to the WebDataGrid.Behaviors.Sorting.SortedColumns
        /// collection. If the columnKey is already in the SortedColumns collection the new
        /// sortDirection is applied on it.
        /// </summary>
        /// <param name="columnKey">The key of the column.</param>
        /// <param name="sortDirection">The sort direction of the column.</param>
        public void Add(string columnKey, SortDirection sortDirection)
        {
            if (String.IsNullOrEmpty(columnKey))
                return;

            ValidateColumnNotGrouped(columnKey);

            // The IDPair carries only the key and index -1; Column resolves it later against the
            // grid's fields.
            if (!Contains(columnKey))
                InnerList.Add(new SortedColumnInfo(_grid.Fields, 
                    new IDPair(new object[] { columnKey }, -1), 
                    sortDirection));
            else
                this[columnKey].SortDirection = sortDirection;

            RequestGridToDataBinding();
        }
		
		/// <summary>
		/// Determines the index of a specific item in the collection.
		/// </summary>
		/// <param name="item">The object to locate in the collection.</param>
		/// <returns></returns>
		public int IndexOf(SortedColumnInfo item)
		{
			return InnerList.IndexOf(item);
		}
	
		/// <summary>
		/// Inserts an item at the specified position in the collection.
		/// </summary>
		/// <param name="index">The zero-based index at which value must be inserted.</param>
		/// <param name="item">The System.Object to insert.</param>
		public void Insert(int index, SortedColumnInfo item)
		{
            if (item != null)
            {
                // Unlike Add, Insert does not check for an existing key, so the same column can
                // appear twice through this path.
                ValidateColumnNotGrouped(item.ColumnKey);

			    InnerList.Insert(index, item);

                RequestGridToDataBinding();
            }
		}

		/// <summary>
		/// Determines whether an item is in the collection.
		/// </summary>
		/// <param name="item">The object to locate in the collection.</param>
		/// <returns></returns>
		public bool Contains(SortedColumnInfo item)
		{
			return InnerList.Contains(item);
        }

        /// <summary>
        /// Determines whether an column is in the collection.
        /// </summary>
        /// <param name="key">The key of the column.</param>
        /// <returns></returns>
        public bool Contains(string key)
        {
            bool ret = false;
            // Keys are compared with ordinal string equality, so lookups are case-sensitive.
            for( int i = 0; i < InnerList.Count; i++)
            {
                if ( ((SortedColumnInfo)InnerList[i]).ColumnKey == key )
                {
                    return true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Removes the column for the collection 
        /// </summary>
        /// <param name="item"></param>
		public void Remove(SortedColumnInfo item)
		{
            InnerList.Remove(item);
            RequestGridToDataBinding();
		}

        /// <summary>
        /// Removes all elements from the Collection. 
        /// </summary>
        /// <remarks>
        /// When the grid is Container grid it memorizes the expression 
        /// for const sort when all columns are removed
        /// </remarks>
		protected override void OnClear()
        {
            // The current sort expression is saved before the list is emptied, because after
            // clearing it can no longer be rebuilt from the columns.
            if (_grid is ContainerGrid)
            {
                _grid.Behaviors.Sorting.OldSortExpression = _grid.Behaviors.Sorting.Sort;
            }
 
            base.OnClear();
            RequestGridToDataBinding();
        }
        
        /// <summary>
        /// Indicates the level at which value among the items in the collection. 
        /// </summary>
        public SortedColumnInfo this[int index]
        {
            get { return (SortedColumnInfo)InnerList[index]; }
            set
            {
                InnerList[index] = value;
                RequestGridToDataBinding();
            }
        }

        /// <summary>
        /// Indicates the column at which value among the items in the collection. 
        /// </summary>
        public SortedColumnInfo this[string key]
        {
            get
            {
                for( int i = 0; i < InnerList.Count; i++)
                {
                    if (((SortedColumnInfo)InnerList[i]).ColumnKey == key)
                        return (SortedColumnInfo)InnerList[i];
                }

                return null;
            }

        }

        /// <summary>
        /// Every change to the sort order goes through here so that the grid rebinds and sorts
        /// again with the new columns.
        /// </summary>
        private void RequestGridToDataBinding()
        {
            ContainerGrid containerGrid = _grid as ContainerGrid;

            if (containerGrid != null)
            {
                // After post data has been processed, or during manual load on demand driven by
                // the parent, the rows already loaded are stale and must be cleared before
                // rebinding.
                if (containerGrid.IsPostDataChangedProccessed || 
                   (containerGrid.IsManualLoadOnDemand && containerGrid.IsParentProcessingPopulatingLogic))
                {
                    _grid.RequireRecordsClear = true;
                }
            }

            if (_grid != null)
            {
                // With data view state on, rebinding waits until the sorting client state has
                // loaded, so changes restored from the request do not start a bind too early.
                if (!_grid.EnableDataViewState || 
                    (_grid.EnableDataViewState && 
                    (_grid.Behaviors.Sorting.IsClientStateLoaded || 
                    (containerGrid != null &&
                    containerGrid.IsManualLoadOnDemand && 
                    containerGrid.IsParentProcessingPopulatingLogic))))
                {
                    _grid.RequireDataBinding(true);
                }
            }
        }
    }

    /// <summary>
    /// This object contains the Sorting events.
    /// </summary>
    public class SortingClientEvents : BehaviorClientEventsBase
    {
        /// <summary>
        /// Specifies the ordinal position of the ColumnSorting client event in the
        /// client events collection.
        /// </summary>
         private const int ColumnSortingID = 3;

        /// <summary>
        /// Specifies the ordinal position of the ColumnSorted client event in the
        /// client events collection.
        /// </summary>
         private const int ColumnSortedID = 4;

        /// <summary>
        /// The two local names are appended after the base names, which is why the event ordinals
        /// start at 3 and the total count is 5.
        /// </summary>
        private const int NumberOfPropertiesLocal = 2;

        /// <summary>
        /// The number of properties in the <see cref="SortingClientEvents"/>
        /// </summary>
        protected new const int NumberOfProperties = 5;
        private Sorting _sorting;
        private string[] _namesLocal = new string[] { "ColumnSorting", "ColumnSorted" };

        /// <summary>
        /// Initializes a new instance of the <see cref="SortingClientEvents"/> class.
        /// </summary>
        /// <param name="owner">The grid.</param>
        /// <param name="sorting">The sorting.</param>
        /// <param name="trackViewState">if set to <c>true</c> [track view state].</param>
        public SortingClientEvents(WebDataGrid owner, Sorting sorting, bool trackViewState) 
            : base(owner, trackViewState)
        {
            // The order of this array must match ColumnSortingID and ColumnSortedID, since the
            // names are looked up by position.
            AddNames(_namesLocal);
            _sorting = sorting;
        }

        /// <summary>
        /// Gets the sorting behavior this object belongs to.
        /// </summary>
        private Sorting Sorting
        {
            get { return _sorting; }
        }

        /// <summary>
        /// This property represents the client handler that will get invoked when the grid column sorting.
        /// </summary>
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.NotifyParentProperty( true )]
        [LocalizedDescription( "LE_Sorting_ColumnSorting" )]
        [System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [ Framework.SwitchToDesignView( true ) ]
        [ClientSideEventArguments(new string[] {
						 "sender", "Infragistics.Web.UI.WebDataGrid",
						 "eventArgs", "Infragistics.Web.UI.SortingEventArgs"
		}
	)]
        public string ColumnSorting
        {
            get
            {
                return this.GetProperty( ColumnSortingID );
            }
            set
            {
                this.SetProperty( ColumnSortingID, value );
            }
        }

        /// <summary>
        /// This property represents the client handler that will get invoked when the grid column sorted.
        /// </summary>
		[System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.NotifyParentProperty( true )]
        [LocalizedDescription( "LE_Sorting_ColumnSorted" )]
        [System.ComponentModel.Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [ Framework.SwitchToDesignView( true ) ]
        [ClientSideEventArguments(new string[] {
						 "sender", "Infragistics.Web.UI.WebDataGrid",
						 "eventArgs", "Infragistics.Web.UI.SortedEventArgs"
		}
	)]
        public string ColumnSorted
        {
            get
            {
                return this.GetProperty( ColumnSortedID );
            }
            set
            {
                this.SetProperty( ColumnSortedID, value );
            }
        }

        /// <summary>
        /// Indicates if the ClientEvent has to cause postback and how.
        /// </summary>
        /// <param name="indexOfClientEventName">Ordinal of the event in the events collection</param>
        /// <returns>Indicates the type of postback.</returns>
        protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
        {
            // Sorting client events always require postback regardless of the EnableAjax property.
            if (indexOfClientEventName == ColumnSortingID)
            {
                // Sorting is done on the server, so this event always posts back; EnableAjax only
                // chooses between an async and a full postback.
                if (Sorting.Grid.EnableAjax)
                {
                    return AutoPostBackFlag.Async;
                }
                return AutoPostBackFlag.On;
            }
            if (indexOfClientEventName == ColumnSortedID)
            {
                // The client wants to know if the column was sorted. We don't raise
                // an event on the server.
                return AutoPostBackFlag.Off;
            }
            return base.PostBackAction(indexOfClientEventName);
        }
    }

	/// <summary>
	/// This class serves as an EventArg class for the ColumnSorting event of the grid.
	/// </summary>
	public class SortingEventArgs: EventArgs
	{
        private SortedColumnInfoCollection _sortedColumns;
		private ControlDataField _column;

        /// <summary>
        /// Initializes a new instance of the <see cref="SortingEventArgs"/> class.
        /// </summary>
        /// <param name="sortedColumns">The sorted columns.</param>
        /// <param name="column">The column.</param>
		public SortingEventArgs(SortedColumnInfoCollection sortedColumns, ControlDataField column)
		{
			_sortedColumns = sortedColumns;
			_column = column;
		}

        /// <summary>
        /// Returns a <see cref="SortedColumnInfoCollection"/> containing the columns that will be sorted
        /// with a sorting logic that is about to be performed.
        /// </summary>
        public SortedColumnInfoCollection SortedColumns
        {
            get { return _sortedColumns; }
        }

        /// <summary>
        /// Returns the <see cref="ControlDataField"/> object which sorting will be performed on.
        /// </summary>
        public ControlDataField Column
        {
            get { return _column; }
		}
	}
}
