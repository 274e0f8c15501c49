/*
 * Binds a hierarchical grid from hierarchical data. Rows are grouped into row islands by the Type
 * of each IHierarchyData, and each island's grid is bound. BindGrid and BindChildren call each
 * other, and the level grows by one at each step until the depth limits stop it. BindRowIsland and
 * BindRowChildren are the entry points: each fetches the data source, sets RootWebObject and gets
 * an enumerable from GetHierarchicalEnumerable before binding. GetHierarchicalEnumerable also
 * stores the bot in _dataBot, which the binding methods later use to build empty data, so it must
 * run first.
 */
using System;
using System.Web.UI;
using System.Collections;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using System.Collections.Generic;
using System.Reflection;

using Infragistics.Web.UI.Framework.Data;
using DataBinding = Infragistics.Web.UI.Framework.Data.DataBinding;
using DataBindingCollection = Infragistics.Web.UI.Framework.Data.DataBindingCollection;

namespace Infragistics.Web.UI.GridControls
{
	public class HierarchicalGridBindingManager : HierarchicalBindingManager
	{
		private WebHierarchicalDataGrid _hierarchicalGrid;
		private DataBindingCollection	_dataBindings;
		private bool					_designMode;
		private HierarchicalDataBot _dataBot;
        /// <summary>
        /// Shared empty list used by BindRowIsland to stand for an island with no rows, so that
        /// TotalRowCount becomes 0.
        /// </summary>
        List<IHierarchyData> _emptyData = new List<IHierarchyData>();
		public HierarchicalGridBindingManager( WebControl control )
			: base( control )
		{
			// The control must be a WebHierarchicalDataGrid, because the next line reads
			// DesignMode from the result of the as-cast.
			_hierarchicalGrid	= control as WebHierarchicalDataGrid;
			_designMode			= _hierarchicalGrid.DesignMode;
		}

		public override DataBindingCollection DataBindings
		{
			get
			{
				if ( _dataBindings == null )
				{
					// Always stays empty, because PopulateDataBindings adds nothing.
					_dataBindings = new DataBindingCollection( 0 );
				}
				return _dataBindings;
			}
		}

		public override DataBinding GetDefaultBinding()
		{
			return null;
		}

		protected internal override IList CreateCollection( IDataObject parent )
		{
			// Only the root (a null parent or a RootItem) maps to a collection, the grid's
			// top-level Rows; any other parent gets null.
			if ( parent == null || parent is RootItem )
				return _hierarchicalGrid.Rows;

			return null;
		}

		protected internal override IDataObject CreateWebObject( IList collection )
		{
			return null;
		}

		protected override DataBot CreateDataBindingBot( WebControl control, 
									object dataSource, 
									DataSourceType type )
		{
			// IEnumerable sources get the grid's own bot, with the key fields of every band keyed
			// by DataMember; other source types go to the base.
			if ( type == DataSourceType.IEnumerable )
				return new HierarchicalGridEnumDataBot( 
					control, 
					dataSource, 
					this.GetKeyFields(),
					this );

			return base.CreateDataBindingBot( control, dataSource, type );
		}

		private Dictionary<string, string> GetKeyFields()
		{
			Dictionary<string, string> keyFields = new Dictionary<string, string>();
			CreateKeyFields( _hierarchicalGrid, keyFields );
			return keyFields;
		}

		/// <summary>
		/// Walks the bands depth first from the grid itself, skipping bands with no DataKeyFields
		/// but still visiting their children; Add throws if two keyed bands share a DataMember.
		/// </summary>
		private void CreateKeyFields( IBand band, Dictionary<string, string> keyFields )
		{
			if ( !string.IsNullOrEmpty( band.DataKeyFields ) )
				keyFields.Add( band.DataMember, band.DataKeyFields );
			foreach ( IBand childBand in band.Bands )
				this.CreateKeyFields( childBand, keyFields );
		}

		protected override void PopulateDataBindings()
		{
			// nothing here because we rely on prepopulated DataBound controls and to 
			// select the appropriate data when the specific method is invoked
		}

		/// <summary>
		/// Groups rows into islands by Type, recomputing the split only when Type differs from the
		/// previous row. A comma-separated Type puts the row in every named island. For example,
		/// types A, A, "B,C", A give A three rows, while B and C get the third row each. An empty
		/// enumerable gives an empty dictionary.
		/// </summary>
		protected virtual Dictionary<string, List<IHierarchyData>> GetRowIslandsData( 
			IHierarchicalEnumerable hEnumerable )
		{
			string type = null;
			string[] rowIslands = new string[ 0 ];
			Dictionary<string, List<IHierarchyData>> rowIslandsData = new Dictionary<string, List<IHierarchyData>>();
			List<IHierarchyData> singleIslandData = null;
			foreach ( object o in hEnumerable )
			{
				IHierarchyData row = hEnumerable.GetHierarchyData( o );
				if( type != row.Type )
				{
					type = row.Type;
					rowIslands = type.Split( new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries );
					singleIslandData = new List<IHierarchyData>();
					string islandName = rowIslands.Length == 1 ? rowIslands[0] : type;
					if( rowIslands.Length > 1 )
					{
						foreach( string s in rowIslands)
							if( !rowIslandsData.ContainsKey( s ) )
								rowIslandsData.Add( s, new List<IHierarchyData>() );
					}
					else if ( !rowIslandsData.ContainsKey( islandName ) )
						rowIslandsData.Add( islandName, singleIslandData );
					else
						singleIslandData = rowIslandsData[islandName];
				}
				if( rowIslands.Length > 1 )
				{
					foreach( string s in rowIslands)
						rowIslandsData[ s ].Add( row );
				}
				else
					singleIslandData.Add( row );
				
			}
			return rowIslandsData;
		}

		protected virtual void BindChildren( ContainerGridRecord parentRow, IHierarchicalEnumerable hEnumerable, int level )
		{
			parentRow.Populated = true;
			Dictionary<string, List<IHierarchyData>> rowIslands = this.GetRowIslandsData( hEnumerable );
			
			if ( _hierarchicalGrid.AutoGenerateBands && _hierarchicalGrid.Bands.Count == 0 )
			{
				foreach ( KeyValuePair<string, List<IHierarchyData>> pair in rowIslands )
				{
					string rowIslandName = pair.Key;
					List<IHierarchyData> rowIslandData = pair.Value;
					if ( rowIslandData.Count == 0 )
						continue;

					ContainerGrid rowIsland = parentRow.GetRowIsland( rowIslandName );
					BindGrid( rowIsland, rowIslandData, level );
				}
				return;
			}

			if ( parentRow.Owner.ControlMain.IsSelfReference )
			{
				string dataMember = parentRow.Owner.ControlMain.DataMember;
				if (rowIslands.ContainsKey(dataMember) || 
					(parentRow.OwnerControl.Band != null && 
					 parentRow.OwnerControl.Band.HasEmptyRowIslandBands))
				{
					// Self-referencing data nests the main band under itself.
					parentRow.GetRowIsland( parentRow.Owner.ControlMain.Band );
				}
			}

			if ( parentRow.Owner.ControlMain.Bands != null )
			{
                foreach ( IBand childBand in parentRow.Owner.ControlMain.Bands )
                {
                    if (rowIslands.ContainsKey(childBand.DataMember) || 
                        childBand.EnableEmptyRowIslands || 
                        childBand.EnableChildlessRowsPopulation )
					{
						parentRow.GetRowIsland( childBand );
					}
					else if ( ! AppSettings.IsAjaxPostBack && parentRow.HasRowIslands )
					{
						ContainerGrid rowIsland = parentRow.RowIslands.FindByDataMember( childBand.DataMember );
						if ( rowIsland != null )
						{
							parentRow.RowIslands.Remove( rowIsland );
						}
					}
				}
			}

			foreach ( ContainerGrid grid in parentRow.RowIslands )
            {
                object rowIslandData;
                if (rowIslands.ContainsKey(grid.DataMember))
					rowIslandData = rowIslands[grid.DataMember];
				else
					rowIslandData = _dataBot.GetEmptyData( parentRow.DataPath + "/" + grid.DataMember );
                BindGrid(grid, rowIslandData, level);
            }
		}

		/// <summary>
		/// Design mode caps both depths at 1, and -1 means unlimited. The binding and bound events
		/// bracket all the work, including nested child binding.
		/// </summary>
		protected internal virtual void BindGrid( ContainerGrid grid, object dataSource, int level )
		{
			int initialDepth = _designMode ? 1 : _hierarchicalGrid.InitialDataBindDepth;
			int maxDepth = _designMode ? 1 : _hierarchicalGrid.MaxDataBindDepth;

			grid.DataSource = dataSource;
			_hierarchicalGrid.OnRowIslandDataBinding( new RowIslandEventArgs( grid ) );
			grid.DataBindInternal();
			// Decided once per grid. For example, InitialDataBindDepth 2 and MaxDataBindDepth -1
			// give true at levels 0 and 1 and false at level 2, where rows with children become
			// empty parents to be loaded later.
			bool shouldResolveChildren = ( maxDepth == -1 || level < maxDepth ) && ( initialDepth == -1 || level < initialDepth ) ;
			for ( int i = 0; i < grid.Rows.Count; i++ )
			{
				ContainerGridRecord containerRecord = grid.Rows[i];
				if ( containerRecord == null )
					continue;
				// Rows are expanded only on the first request, and only when the main grid handles
				// InitializeRow and this grid's level is below InitialExpandDepth (-1 expands
				// all).
				if ( grid.Page != null && ! grid.Page.IsPostBack && grid.MainGrid.HandlesInitializeRow )
				{
					if ( grid.MainGrid.InitialExpandDepth == -1 || grid.Level < grid.MainGrid.InitialExpandDepth )
					{
						containerRecord.Expanded = true;
					}
				}
				// DataItem must be an IHierarchyData. Its path is kept so that later on-demand and
				// empty-data lookups can locate this row.
				IHierarchyData hierarchyData = (IHierarchyData)containerRecord.DataItem;
                containerRecord.DataPath = hierarchyData.Path;
				if ( shouldResolveChildren &&
                    ( hierarchyData.HasChildren || ( grid.Band != null && grid.Band.HasEmptyRowIslandBands ) ) )
				{
					// In design mode only the first row gets real children.
					if ( _designMode && i > 0 )
					{
						// The design time indication should be created immediately
						containerRecord.IsEmptyParent = true;
						continue;
					}
					IHierarchicalEnumerable childView = hierarchyData.GetChildren();
					this.BindChildren( containerRecord, childView, level + 1 );
				}
				else if (hierarchyData.HasChildren || ( grid.Band != null && grid.Band.HasEmptyRowIslandBands ))
				{
					containerRecord.IsEmptyParent = true;
				}
				else if ( ! AppSettings.IsAjaxPostBack && containerRecord.HasRowIslands )
				{
					if (containerRecord.RowIslands.Count <= 0 ||
						!containerRecord.RowIslands[0].IsManualLoadOnDemand)
						containerRecord.RowIslands.Clear();
				}
			}
			
			_hierarchicalGrid.OnRowIslandDataBound( new RowIslandEventArgs( grid ) );
		}

        /// <summary>
        /// Throws InvalidOperationException when the bot is not hierarchical or the view is null.
        /// _dataBot is replaced before the null check.
        /// </summary>
        protected internal IHierarchicalEnumerable GetHierarchicalEnumerable(IHierarchicalDataObject rootObject, object dataSource, bool customBinding)
        {
            DataSourceType type = DataBot.AnalyzeDataSource(dataSource);
            HierarchicalDataBot dataBot = CreateDataBindingBot(Control, dataSource, type) as HierarchicalDataBot;
            if (dataBot == null)
            {
                throw new InvalidOperationException(SR.GetString("DataBot_UnknownDataSourceType",
                    Control.ID));
            }
            IHierarchicalEnumerable hEnumerable = dataBot.GetHierarchicalData(rootObject, customBinding);
			_dataBot = dataBot;
            if (hEnumerable == null)
            {
                throw new InvalidOperationException(SR.GetString("WHDG_DataSourceReturnedNullView",
                    Control.ID));
            }
            return hEnumerable;
        }

		/// <summary>
		/// Binds one row's children at the row's level plus one; does nothing without a data
		/// source.
		/// </summary>
		protected internal void BindRowChildren( ContainerGridRecord row )
		{
            object dataSource = _hierarchicalGrid.GetDataSource();
            if ( dataSource == null )
                return;
			this.RootWebObject = row;
			IHierarchicalEnumerable hEnumerable = this.GetHierarchicalEnumerable( row, dataSource, false );
			this.BindChildren( row, hEnumerable, row.Level + 1 );
		}

		/// <summary>
		/// The root is RootItem at level 0, otherwise the parent row, otherwise null. An island
		/// with no matching rows is still bound with empty data when its band allows empty or
		/// childless islands, it has an empty-rows template or columns, or it is top level.
		/// Otherwise it may be cleared and given TotalRowCount -1.
		/// </summary>
		protected internal void BindRowIsland( ContainerGrid rowIsland,  bool customBinding )
		{
            object dataSource = _hierarchicalGrid.GetDataSource();
            if ( dataSource == null )
                return;
			if ( rowIsland.Level == 0 )
			{
				this.RootWebObject = _hierarchicalGrid.RootItem;
			}
			else if ( rowIsland.ParentRow != null )
			{
				this.RootWebObject = rowIsland.ParentRow;
			}
			else
			{
				this.RootWebObject = null;
			}
			bool isEmpty = false;
			IHierarchicalEnumerable hEnumerable = this.GetHierarchicalEnumerable( RootWebObject, dataSource, customBinding );
			List<IHierarchyData> rowIslandSource = GetDataByDataMember( rowIsland.DataMember, hEnumerable );
			
            if (rowIslandSource == null)
            {
				if ((rowIsland.Band != null && (rowIsland.Band.EnableEmptyRowIslands || rowIsland.Band.EnableChildlessRowsPopulation))
					|| (rowIsland.HasEmptyRowsTemplate || rowIsland.Columns.Count > 0 || rowIsland.Level == 0 ))
				{
					rowIslandSource = _emptyData;
					isEmpty = true;
				}
            }
			if ( rowIslandSource != null )
			{
				// For an empty island the grid gets the bot's empty data for the island's path,
				// while TotalRowCount takes the count of _emptyData, 0.
				this.BindGrid( rowIsland, 
					(!isEmpty) ? rowIslandSource : _dataBot.GetEmptyData((rowIsland.ParentRow != null ? rowIsland.ParentRow.DataPath + "/" : "")+ rowIsland.DataMember) ,
					rowIsland.Level );
			}
			if ( rowIslandSource != null )
				rowIsland.TotalRowCount = rowIslandSource.Count;
			else if ( rowIsland != null && ( rowIsland.RequireRecordsClear || ! rowIsland.EnableDataViewState ) )
			{
				if ( !rowIsland.EnableDataViewState )
					rowIsland.DataSource = null;
				rowIsland.TotalRowCount = -1;
				rowIsland.Rows.Clear();
			}

        }

		/// <summary>
		/// A named member returns its group or null. An empty member returns the first group the
		/// dictionary enumerates, or null when there are no rows.
		/// </summary>
		private List<IHierarchyData> GetDataByDataMember(string dataMember, IHierarchicalEnumerable hEnumerable)
		{
			Dictionary<string, List<IHierarchyData>> rowIslandsData = this.GetRowIslandsData( hEnumerable );
			if ( !string.IsNullOrEmpty( dataMember ) )
			{
				if ( rowIslandsData.ContainsKey( dataMember ) )
				{
					return rowIslandsData[dataMember];
				}
				else 
					return null;
			}
			IEnumerator<List<IHierarchyData>> data = rowIslandsData.Values.GetEnumerator();
			if ( data.MoveNext() )
			{
				return data.Current;
			}
			return null;
		}

		/// <summary>
		/// Counts an island's rows by repeating BindRowIsland's lookup through the main grid's
		/// manager without binding; returns 0 with no data source or no matching group.
		/// </summary>
		internal int RowIslandRowsCount(ContainerGrid rowIsland)
		{
			IHierarchicalDataObject rootObject = null;
			if (rowIsland.Level == 0)
			{
				rootObject = rowIsland.MainGrid.RootItem;
			}
			else if (rowIsland.ParentRow != null)
			{
				rootObject = rowIsland.ParentRow;
			}
			object dataSource = rowIsland.MainGrid.GetDataSource();
			if (dataSource == null)
				return 0;
			IHierarchicalEnumerable hEnumerable = rowIsland.MainGrid.DataBindingManager.GetHierarchicalEnumerable(rootObject, dataSource, false);
			List<IHierarchyData> rowIslandSource = rowIsland.MainGrid.DataBindingManager.GetDataByDataMember(rowIsland.DataMember, hEnumerable);
			if (rowIslandSource == null)
				return 0;
			return rowIslandSource.Count;
		}
	}
}
