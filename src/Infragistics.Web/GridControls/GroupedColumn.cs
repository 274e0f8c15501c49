/*
 * Names one column a band is grouped by, through its column key and a grouping sort direction.
 * When the object is added to a GroupedColumns collection, it records that collection as owner,
 * reaches the band through the collection's GroupingSettings, and reports itself to the
 * hierarchical grid's behavior events. Until a sort direction is set explicitly, it follows the
 * band's per-column grouping default for the same key.
 */
using System.ComponentModel;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.Shared;

namespace Infragistics.Web.UI.GridControls
{
	public class GroupedColumn : ObjectBase, ICollectionObject
	{
		private const string SORT_DIRECTION			= "P0";

		private IBand _band;
		private GroupedColumns _owner;

		public GroupedColumn()
			: base()
		{
		}

		public GroupedColumn( string columnKey )
			: base()
		{
			ColumnKey = columnKey;
		}

		public GroupedColumn( string columnKey, GroupingSortDirection sortDirection )
			: this( columnKey )
		{
			this.SortDirection = sortDirection;
		}

		[System.ComponentModel.DefaultValue( "" )]
		[NotifyParentProperty( true )]
		[Editor( "Infragistics.Web.UI.Design.GroupedColumnColumnKeyEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
        [LocalizedDescription("LD_GC_ColumnKey")]
		public string ColumnKey
		{
			get
			{
				return GetValue<string>( 0, string.Empty );
			}

			set
			{
				SetValue( 0, value );
			}
		}

		[System.ComponentModel.DefaultValue( GroupingSortDirection.Ascending )]
		[NotifyParentProperty( true )]
        [LocalizedDescription("LD_GC_P_SortDirection")]
		public GroupingSortDirection SortDirection
		{
			get
			{
				// With no stored direction, the band's ColumnSettings entry for this key supplies
				// the default. If there is no band or no entry, the stored value is used, or
				// Ascending.
				if ( Band != null && HasValue( SORT_DIRECTION ) == false )
				{
					ColumnGroupingSetting cgs = Band.GroupingSettings.ColumnSettings[ ColumnKey ];
					if ( cgs != null )
					{
						return cgs.DefaultSortDirection;
					}
				}

				return GetValue<GroupingSortDirection>( SORT_DIRECTION, GroupingSortDirection.Ascending );
			}

			set
			{
				SetValue( SORT_DIRECTION, value );
			}
		}

		public ControlDataField ResolveGroupColumn( ContainerGrid containerGrid )
		{
			// Returns null without a grid or its fields. Otherwise the field is looked up by
			// ColumnKey.
			if ( containerGrid == null || containerGrid.Fields == null )
				return null;

			return containerGrid.Fields.FromKey( ColumnKey );
		}

		protected override int  PropCount
		{
			get
			{
				return 1;
			}
		}

		protected internal IBand Band
		{
			get
			{
				// Resolved lazily from the owner collection's GroupingSettings and cached. Removal
				// from the collection clears the cache, so the next read resolves it again.
				if ( _band == null && _owner != null && _owner.Owner != null )
				{
					GroupingSettings gs = (GroupingSettings)_owner.Owner;
					_band = gs.Band;
				}
				return _band;
			}
			set
			{
				_band = value;
			}
		}

		protected internal GroupedColumns Owner
		{
			get
			{
				return _owner;
			}
		}

		#region ICollectionObject Members

		string ICollectionObject.GetObjectType()
		{
			// Example: type name "A.B.GroupedColumn" becomes "A~B~GroupedColumn".
			return this.GetType().FullName.Replace( '.', '~' );
		}

		void ICollectionObject.OnRemovedFromCollection( Infragistics.Web.UI.Framework.ObjectCollection owner )
		{
			_band = null;
		}

		void ICollectionObject.OnAddedToCollection( Infragistics.Web.UI.Framework.ObjectCollection owner )
		{
			// The owner is set first so Band can resolve through it. The grid notified is the band
			// itself when it is a WebHierarchicalDataGrid, otherwise the band's Owner.
			_owner = (GroupedColumns)owner;

			GroupingSettings gs = (GroupingSettings)(( GroupedColumns )owner).Owner;
			if ( gs != null )
			{
				_band = gs.Band;
				if ( Band != null )
				{
					WebHierarchicalDataGrid webGrid = null;
					if ( Band is WebHierarchicalDataGrid )
						webGrid = Band as WebHierarchicalDataGrid;
					else
						webGrid = ( (Band)Band ).Owner;

					if ( webGrid != null )
					{
						webGrid.BehaviorEvents.OnGroupedColumnAdded( this );
					}
				}
			}

			// If the collection is already tracking view state, this column starts tracking too,
			// so later changes are saved.
			if ( ( (System.Web.UI.IStateManager)_owner ).IsTrackingViewState )
			{
				TrackViewState();
			}
		}

		void ICollectionObject.SetDirty()
		{
			// Marks every stored key dirty so all values are saved next time.
			foreach ( string propKey in ViewState.Keys )
				ViewState.SetItemDirty( propKey, true );
		}

		int ICollectionObject.Index
		{
			get
			{
				// Returns -1 while the column belongs to no collection.
				if ( _owner != null )
					return _owner.IndexOf( this );

				return -1;
			}
		}

		#endregion

		protected override void SaveClientProperties()
		{
			// Sends the resolved direction, including the band's default when none was set.
			WriteClientOnlyProperty( "sortDir", SortDirection );
			base.SaveClientProperties();
		}
	}
}
