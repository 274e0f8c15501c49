/*
 * Keeps a list of sorted columns for a grid, turns it into a comma-separated sort expression for
 * the grid's data source, and restores that list from client state and view state. OnLoad attaches
 * handlers to the grid's behavior events and OnUnload detaches them. The DataBinding handler
 * writes the expression into the data view before records are fetched. After that, the DataBound
 * handler (or the GroupingWalkRow handler for grouped container grids) marks runs of equal values
 * in sorted columns, and the GeneratingCellAttributes handler turns those marks into merged-cell
 * CSS classes. Client "Sort" and "Clear" actions rebuild SortedColumns, store the expression in
 * ViewState and force a rebind, while header captions receive ascending or descending images
 * during rendering.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Text;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Web.UI.Framework.Data;
using System.Web.UI.Design;

#endregion

namespace Infragistics.Web.UI.GridControls
{
	// A Sorting behavior to properly sort a ContainerGrid, Band, or WebHierarchicalDataGrid using the 
	// specified SortingMode and SortedColumns. 
	[LocalizedDisplayName("BHVR_Sorting"), LocalizedDescription("BHVRD_Sorting")]
	public class Sorting : GridBehavior, ISorting, IBehaviorInterface, IColumnSettings, IInheritableBehavior, IHierarchicalBehavior
	{
		#region Member variables

		/// <summary>
		/// Keys under which the configurable properties below are stored and read through GetValue
		/// and SetValue.
		/// </summary>
		private const string ASCENDING_IMAGE_URL_PROP = "GS0";
		private const string DESCENDING_IMAGE_URL_PROP = "GS1";
		private const string SORTINGMODE_PROP = "GS2";
		private const string ENABLE_AJAX_SORTING = "GS3";
		private const string ASCENDING_IMAGE_ALT_PROP = "GS4";
		private const string DESCENDING_IMAGE_ALT_PROP = "GS5";
		private const string ENABLE_INHERITANCE = "GS6";
		private const string CELLMERGING_PROP = "GS7";

		/// <summary>
		/// Client-state slot used by LoadClientPropsTransactionList and SaveClientProperties for
		/// the array of sorted columns; PropCount reports two slots.
		/// </summary>
		private const int SORTEDCOLUMNS_PROP = 1;

		/// <summary>
		/// Indexes into _roleInfos that are passed to ResolveCssClass when building merged-cell
		/// classes; entries 0, 2 and 4 are also the ones OnLoad rewrites.
		/// </summary>
		private const int MergedCellRoleIndex = 0;
		private const int MergedCellTopRoleIndex = 2;
		private const int MergedCellBottomRoleIndex = 4;
		/// <summary>
		/// Style index given to the main grid's StyleBot for the extra class on merged cells that
		/// border an expanded row.
		/// </summary>
		private const int ExpandedMergeCellStyleIndex = 24;
		
		/// <summary>
		/// _isColumnSorted and _lastSortedColumnKey are set by OnColumnSorted and sent to the
		/// client by SaveClientProperties as "ics" and "lsck".
		/// </summary>
		private bool _isColumnSorted;
		private string _lastSortedColumnKey;
		/// <summary>
		/// _alreadyMerged is set by the grouping walk so the DataBound pass does not mark cells a
		/// second time, and it is cleared only when a band loses all grouped columns. _needsMerging
		/// records whether any sorted column allows merging and is sent to the client as "hmc".
		/// </summary>
		private bool _alreadyMerged;
		private bool _needsMerging;
		
		/// <summary>
		/// Cached delegates so that OnLoad subscribes each handler at most once and OnUnload can
		/// remove the same instance.
		/// </summary>
		private GridBehaviorEvents.RenderingContentHandler _gridPreRender;
		private GridBehaviorEvents.DataBindingHandler _dataBinding;
		private GridBehaviorEvents.DataBoundHandler _dataBound;
		private GridBehaviorEvents.DataSourceSortResetHandler _dataSourceSortReset;
		private GridHierarchicalBehaviorEvents.GroupedColumnAddedHandler _groupedColumnAdded;
		private GridBehaviorEvents.ResetToDefaultHandler _resetToDefault;
		private GridBehaviorEvents.DataSourceAssigningHandler _dataSourceAssigningHandler;
		private GridBehaviorEvents.RowUpdatedHandler _rowUpdatedHandler;
		private GridBehaviorEvents.GeneratingCellAttributesHandler _generatingCellAttributesHandler;
		private GridBehaviorEvents.GroupingWalkRowHandler _groupingWalkRowHandler;
		private GridBehaviorEvents.ContainerGridRecordExpandedChangedHandler _containerGridRecordExpandedChangedHandler;
		private GridHierarchicalBehaviorEvents.GroupedColumnsChangingHandler _groupedColumnsChanging;
		/// <summary>
		/// Set by the ResetToDefault event; while it is true, LoadClientPropsTransactionList
		/// ignores the sorted columns posted by the client.
		/// </summary>
		private	bool							_skipLoadStates = false;
		/// <summary>
		/// Set after a row update on a data adapter that requires a sortable collection, so that
		/// the next Sort action invalidates the data source even when data view state is off.
		/// </summary>
		private bool _rowUpdatedNeedInvalidate = false;

		#region Sorting State

		/// <summary>
		/// Filled lazily from Grid.GetDataView() by the DataView property.
		/// </summary>
		private DataSourceObjectView _dataView = null;
		private SortedColumnInfoCollection _sortedColumns = null;
		private bool _oldSortExpressionSet;   // Set once and not updated again until it has been used. 
		private bool _oldSortExpressionUsed;  // Allows us to clear _oldSortExpressionSet before databinding initiates recalculation of Sort.
		/// <summary>
		/// Text that DataBinding and DataSourceSortReset strip from the data source's Sort; it is
		/// assigned only through the OldSortExpression setter.
		/// </summary>
		private string _oldSortExpression = "";
		/// <summary>
		/// Becomes true once client properties have been loaded; exposed as IsClientStateLoaded.
		/// </summary>
		private bool _clientStateLoaded = false;
		private ColumnSettingCollection _columnSettings = null;

		#endregion
		/// <summary>
		/// Seven style roles for merged cells, matching GetRoleCount. Each selector targets body
		/// cells whose class is "igg_" plus the style-set placeholder plus the role name; plain,
		/// top and bottom variants each have an alternate-row twin, and there is one visible
		/// variant.
		/// </summary>
		private readonly RoleInfo[] _roleInfos = new RoleInfo[] {		
				new RoleInfo("MergedCell", -1, string.Format("TBODY>TR>TD.{0}MergedCell", "igg_"+ StyleInfoCatalog.SelectorStyleSetNamePlaceHolder), 0),
				new RoleInfo("MergedCellAlt", -1, string.Format("TBODY>TR>TD.{0}MergedCellAlt", "igg_"+ StyleInfoCatalog.SelectorStyleSetNamePlaceHolder), 0),
				new RoleInfo("MergedCellTop", -1, string.Format("TBODY>TR>TD.{0}MergedCellTop", "igg_"+ StyleInfoCatalog.SelectorStyleSetNamePlaceHolder), 0),
				new RoleInfo("MergedCellAltTop", -1, string.Format("TBODY>TR>TD.{0}MergedCellAltTop", "igg_"+ StyleInfoCatalog.SelectorStyleSetNamePlaceHolder), 0),
				new RoleInfo("MergedCellBottom", -1, string.Format("TBODY>TR>TD.{0}MergedCellBottom", "igg_"+ StyleInfoCatalog.SelectorStyleSetNamePlaceHolder), 0),
				new RoleInfo("MergedCellAltBottom", -1, string.Format("TBODY>TR>TD.{0}MergedCellAltBottom", "igg_"+ StyleInfoCatalog.SelectorStyleSetNamePlaceHolder), 0),
				new RoleInfo("MergedCellVisible", -1, string.Format("TBODY>TR>TD.{0}MergedCellVisible", "igg_"+ StyleInfoCatalog.SelectorStyleSetNamePlaceHolder), 0),		
				};

		#region Sorting Defaults and Constants

		/// <summary>
		/// Image file names used when AscendingImageUrl or DescendingImageUrl is empty; they are
		/// resolved through the StyleBot.
		/// </summary>
		internal const string AscendingImageUrlDefault = "igg_sortAsc.gif";
		internal const string DescendingImageUrlDefault = "igg_sortDesc.gif";
		internal const string AscendingImageAltDefault = "Ascending";
		internal const string DescendingImageAltDefault = "Descending";
		/// <summary>
		/// {0} is extra attribute text from RunBot, {1} the image URL, {2} extra inline style
		/// (AddHeaderImgToCaption passes an empty string) and {3} the text used for both alt and
		/// title.
		/// </summary>
		internal const string ImageElementFormat = "<img {0} src=\"{1}\" style=\"margin-left:5px;{2}\" alt=\"{3}\" title=\"{3}\" />";

		#endregion

		/// <summary>
		/// Returned by the Name property.
		/// </summary>
		internal const string BehaviorName = "Sorting";
		#endregion

		#region Constructor

		public Sorting()
		{
		}

		#endregion

		#region Base class overrides

		/// <summary>
		/// Client-state property slots for this behavior; SORTEDCOLUMNS_PROP is slot 1.
		/// </summary>
		protected override int PropCount
		{
			get
			{
				return 2;
			}
		}
		protected override bool RequiresDataBinding
		{
			get { return true; }
		}
		/// <summary>
		/// Each handler is attached only when its cached delegate is null. The grouping,
		/// sort-reset, grouping-walk and row-expansion hooks apply only to container grids, and the
		/// grouped-column events are taken from MainGrid rather than this grid.
		/// </summary>
		protected override void OnLoad()
		{
			// Prerender to add images.
			if (_gridPreRender == null)
			{
				_gridPreRender = new GridBehaviorEvents.RenderingContentHandler(this.BehaviorEvents_PreRender);
				Grid.BehaviorEvents.RenderingContent += _gridPreRender;
			}
			if (_dataBinding == null)
			{
				_dataBinding = new GridBehaviorEvents.DataBindingHandler(this.DataBinding);
				Grid.BehaviorEvents.DataBinding += _dataBinding;
			}
			if (_dataBound == null)
			{
				_dataBound = new GridBehaviorEvents.DataBoundHandler(this.BehaviorEvents_DataBound);
				Grid.BehaviorEvents.DataBound += _dataBound;
			}
			// Reset to default
			if (_resetToDefault == null)
			{
				_resetToDefault = new GridBehaviorEvents.ResetToDefaultHandler(this.BehaviorEvents_ResetToDefault);
				Grid.BehaviorEvents.ResetToDefault += _resetToDefault;
			}
			// DataSource assigning handler
			if (_dataSourceAssigningHandler == null)
			{
				_dataSourceAssigningHandler = new GridBehaviorEvents.DataSourceAssigningHandler(this.BehaviorEvents_DataSourceAssigning);
				Grid.BehaviorEvents.DataSourceAssigning += _dataSourceAssigningHandler;
			}
			if (Grid is ContainerGrid)
			{
				// Band behaviour events
				if (_groupedColumnAdded == null)
				{
					_groupedColumnAdded = new GridHierarchicalBehaviorEvents.GroupedColumnAddedHandler(this.BehaviorEvents_GroupedColumnAdded);
					((ContainerGrid)Grid).MainGrid.BehaviorEvents.GroupedColumnAdded += _groupedColumnAdded;
				}
				if (_dataSourceSortReset == null)
				{
					_dataSourceSortReset = new GridBehaviorEvents.DataSourceSortResetHandler(this.BehaviorEvents_DataSourceSortReset);
					Grid.BehaviorEvents.DataSourceSortReset += _dataSourceSortReset;
				}
				if (_groupingWalkRowHandler == null)
				{
					_groupingWalkRowHandler = new GridBehaviorEvents.GroupingWalkRowHandler(this.BehaviorEvents_GroupingWalkRow);
					((ContainerGrid)Grid).BehaviorEvents.GroupingWalkRow += _groupingWalkRowHandler;
				}
				if (_containerGridRecordExpandedChangedHandler == null)
				{
					_containerGridRecordExpandedChangedHandler = new GridBehaviorEvents.ContainerGridRecordExpandedChangedHandler(this.BehaviorEvents_ContainerGridRecordExpandedChanged);
					((ContainerGrid)Grid).BehaviorEvents.ContainerGridRecordExpandedChanged += _containerGridRecordExpandedChangedHandler;
				}
				if (_groupedColumnsChanging == null)
				{
					_groupedColumnsChanging = new GridHierarchicalBehaviorEvents.GroupedColumnsChangingHandler(this.BehaviorEvents_GroupedColumnsChanging);
					((ContainerGrid)Grid).MainGrid.BehaviorEvents.GroupedColumnsChanging += _groupedColumnsChanging;
				}
			}
			if (_rowUpdatedHandler == null)
			{
				_rowUpdatedHandler = new GridBehaviorEvents.RowUpdatedHandler(this.BehaviorEvents_RowUpdatedHandler);
				Grid.BehaviorEvents.RowUpdated += _rowUpdatedHandler;
			}
			if (_generatingCellAttributesHandler == null)
			{
				_generatingCellAttributesHandler = new GridBehaviorEvents.GeneratingCellAttributesHandler(this.BehaviorEvents_GeneratingCellAttributesHandler);
				Grid.BehaviorEvents.GeneratingCellAttributes += _generatingCellAttributesHandler;
			}	
			// For IE6 user agents, the plain, top and bottom roles get an "IE6" name suffix and
			// their selectors use spaces instead of the child combinator. For example, other
			// browsers get "TBODY>TR>TD.igg_{set}MergedCell", while IE6 gets "TBODY TR
			// TD.igg_{set}MergedCellIE6".
			string opt = Grid.RunBot.UserAgent.IsIE6 ? "IE6" : string.Empty;
			string versionExtra = Grid.RunBot.UserAgent.IsIE6 ? " " : ">";

			string selectorFormat = "TBODY{2}TR{2}TD.{0}MergedCell{1}";
			_roleInfos[0].RoleName += opt;
			_roleInfos[0].Selector = string.Format(selectorFormat, "igg_" + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder, opt, versionExtra);		
			selectorFormat = "TBODY{2}TR{2}TD.{0}MergedCellTop{1}";
			_roleInfos[2].RoleName += opt;
			_roleInfos[2].Selector = string.Format(selectorFormat, "igg_" + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder, opt, versionExtra);
			selectorFormat = "TBODY{2}TR{2}TD.{0}MergedCellBottom{1}";
			_roleInfos[4].RoleName += opt;
			_roleInfos[4].Selector = string.Format(selectorFormat, "igg_" + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder, opt, versionExtra);
		}

		/// <summary>
		/// Prevents posted sorting state from overwriting a reset.
		/// </summary>
		private void BehaviorEvents_ResetToDefault(object sender, EventArgs e)
		{
			_skipLoadStates = true;
		}

		/// <summary>
		/// When a container grid resets its data-source sort and the current Sort differs from
		/// _oldSortExpression, the old text is cut out and a trailing comma is dropped. For
		/// example, "[A],[B] DESC" with old text "[B] DESC" becomes "[A]," and then "[A]". In every
		/// case the bookkeeping is cleared, so OldSortExpression accepts a new value.
		/// </summary>
		private void BehaviorEvents_DataSourceSortReset(object sender, EventArgs e)
		{
			if (sender is ContainerGrid && !string.IsNullOrEmpty(_oldSortExpression) && 
				DataView.OwnerDataSource.Sort != _oldSortExpression)
			{
				DataView.OwnerDataSource.Sort = DataView.OwnerDataSource.Sort.Replace(_oldSortExpression, "");
				if (DataView.OwnerDataSource.Sort.EndsWith(","))
					DataView.OwnerDataSource.Sort = 
						DataView.OwnerDataSource.Sort.Remove(DataView.OwnerDataSource.Sort.Length-1);
			}

			_oldSortExpression = "";
			_oldSortExpressionSet = false;
			_oldSortExpressionUsed = false;
		}

		/// <summary>
		/// A column cannot stay sorted once it is grouped in this grid's band: when MainGrid
		/// reports the grouped column, it is removed from SortedColumns.
		/// </summary>
		private void BehaviorEvents_GroupedColumnAdded(object sender,
		GridHierarchicalBehaviorEvents.GroupedColumnAddedEventArgs e)
		{
			if (((ContainerGrid)Grid).Band == e.GroupedColumn.Band && SortedColumns.Contains(e.GroupedColumn.ColumnKey))
				SortedColumns.Remove(SortedColumns[e.GroupedColumn.ColumnKey]);
		}

		/// <summary>
		/// Runs while content renders. It adds an indicator image to the header of each sorted
		/// column, then, for container grids with grouping enabled, to each grouped column that is
		/// present in Fields and has no setting or a groupable setting.
		/// </summary>
		private void BehaviorEvents_PreRender(object sender)
		{
			foreach (SortedColumnInfo sortedColumn in SortedColumns)
				AddHeaderImgToCaption(sortedColumn.Column, sortedColumn.SortDirection);

			#region Add header img for Grouping
			// Add header img for Grouping
			if (sender is ContainerGrid)
			{
				ContainerGrid grid = sender as ContainerGrid;
				if (grid.Band != null && grid.Band.GroupingSettings.EnableColumnGroupingResolved)
				{
					foreach (GroupedColumn groupedColumn in grid.Band.GroupingSettings.GroupedColumns)
					{
                        GridField column = grid.Fields.FromKey(groupedColumn.ColumnKey) as GridField;
						ColumnGroupingSetting columnsetting = grid.Band.GroupingSettings.ColumnSettings[groupedColumn.ColumnKey];
						if (column != null)
						{
							if (columnsetting == null || columnsetting.Groupable)
							{
								// A grouped column's SortDirection of 0 maps to ascending, and any
								// other value maps to descending.
								AddHeaderImgToCaption(column, groupedColumn.SortDirection == 0 ? SortDirection.Ascending : SortDirection.Descending);
							}
						}
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Puts the image markup into the caption's "postText" XML attribute and, when the grid has
		/// a header layout, into the layout caption with the same key. A null column or
		/// SortDirection.None adds nothing. Empty postText is replaced, and existing text gets the
		/// image appended after it.
		/// </summary>
		private void AddHeaderImgToCaption(GridField column, SortDirection direction)
		{
			if (column == null) return;

			if (direction != SortDirection.None)
			{
				string runat = Grid.RunBot.GetXAttributeString("img", "1");
				string imgUrl, ttip;
				if (direction == SortDirection.Ascending)
				{
					imgUrl = AscendingImageResolved;
					ttip = AscendingImageAltText;
				}
				else
				{
					imgUrl = DescendingImageResolved;
					ttip = DescendingImageAltText;
				}
				string imgAttr = String.Format(ImageElementFormat, runat, imgUrl, "", ttip);
				if (column.HeaderCaption.XmlAttributes["postText"] == null
					|| (string)column.HeaderCaption.XmlAttributes["postText"] == string.Empty)
				{
					column.HeaderCaption.XmlAttributes["postText"] = imgAttr;
					if (Grid.HasHeaderLayout)
					{
						FieldCaption caption = Grid.HeaderLayout.GetHeaderCaption(column.Key);
						if (caption != null)
						{
							caption.XmlAttributes["postText"] = imgAttr;
						}
					}
				}
				else
				{
					// In the append branch, the header-layout caption's postText is extended from
					// its own current value, not from the column caption's value.
					Hashtable captionXmlAttribs = column.HeaderCaption.XmlAttributes;
					captionXmlAttribs["postText"] = captionXmlAttribs["postText"] + imgAttr;
					if (Grid.HasHeaderLayout)
					{
						FieldCaption caption = Grid.HeaderLayout.GetHeaderCaption(column.Key);
						if (caption != null)
						{
							captionXmlAttribs = caption.XmlAttributes;
							captionXmlAttribs["postText"] = captionXmlAttribs["postText"] + imgAttr;
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds the client script for sorting after the base references.
		/// </summary>
		protected override void RegisterScripts(List<System.Web.UI.ScriptReference> scriptReferences)
		{
			base.RegisterScripts(scriptReferences);
			scriptReferences.Add(ControlRunBot.ResolveScriptReference(
						"Infragistics.Web.UI.GridControls.WebDataGrid.js",
						"Infragistics.Web.UI.GridControls.WebDataGrid.js_obf", "igWebDataGridSorting.js"));
		}

		/// <summary>
		/// Tells the data source whether it must provide a sortable collection, by running
		/// RequireSortableCollectionValidator over the grid columns.
		/// </summary>
		private void BehaviorEvents_DataSourceAssigning(object sender, DataSourceEventArgs e)
		{
			// Traverses the grid column collection validating using the specified delegate method.
			e.RequireSortableCollection = 
				Grid.IsSortableCollectionRequired(Grid.Columns, RequireSortableCollectionValidator);
		}

		/// <summary>
		/// A column counts as sortable unless it has a setting whose Sortable is false; columns
		/// without a setting return true.
		/// </summary>
		internal bool RequireSortableCollectionValidator(ControlDataField field)
		{
			string columnkey = field.Key;
			SortingColumnSetting colsetting = ColumnSettings[columnkey];

			return colsetting == null || colsetting.Sortable ? true : false;
		}

		/// <summary>
		/// Pushes the current Sort into the owning data source before records are fetched. It
		/// throws when the grid's exact type is ContainerGrid, paging is enabled and DataKeyFields
		/// is empty. Container grids keep the existing sort and replace only the text this behavior
		/// stripped or added, while other grids have Sort overwritten outright.
		/// </summary>
		private void DataBinding(Object sender, EventArgs e)
		{
			// Validate Paging has keys
			if (Grid != null && Grid.GetType() == typeof(ContainerGrid) 
				&& string.IsNullOrEmpty(Grid.DataKeyFields) 
				&& Grid.Behaviors.Paging != null && Grid.Behaviors.Paging.Enabled)
			{
				throw new Exception(SR.GetString("LD_WHDG_SortingPagingKeysException"));
			}

			// This is where we change the underlying datasource's sort expression
			if (sender is ContainerGrid)
			{
				// Marking the old expression as used lets the next OldSortExpression assignment
				// replace it.
				_oldSortExpressionUsed = true;

				// Get rid of any existing sort expression that we generated too.
				if (!string.IsNullOrEmpty(_oldSortExpression))
				{
					DataView.OwnerDataSource.Sort =
						DataView.OwnerDataSource.Sort.Replace(_oldSortExpression, "");
					if (DataView.OwnerDataSource.Sort.EndsWith(","))
						DataView.OwnerDataSource.Sort =
							DataView.OwnerDataSource.Sort.Remove(DataView.OwnerDataSource.Sort.Length-1);
				}

				// Add our sort expression to the DataSource.
				string extraSort = Sort;
				// The comma is added only when both sides are non-empty. For example, an existing
				// "[Region]" plus "[Name] DESC" becomes "[Region],[Name] DESC".
				DataView.OwnerDataSource.Sort += (DataView.OwnerDataSource.Sort.Length > 0 &&
					extraSort.Length > 0 ? "," : "") + extraSort;
			}
			else
			{
					DataView.OwnerDataSource.Sort = Sort;
			}
	}

		/// <summary>
		/// Marks merged cells after an ungrouped bind, unless the grouping walk already did so. The
		/// first loop only decides whether any sorted column has merging enabled and is not a
		/// checkbox field. The method returns when no column qualifies or when the grid renders on
		/// the client.
		/// </summary>
		void BehaviorEvents_DataBound(object sender, EventArgs e)
		{
			if (_alreadyMerged) return;
			_needsMerging = false;
			#region check if merging is needed
			// check if merging is needed at all.
			foreach (SortedColumnInfo info in SortedColumns)
			{
				string columnKey = info.ColumnKey;
				SortingColumnSetting colSetting = ColumnSettings[columnKey];
				// && binds tighter than ||, so a column setting's MergeCells decides when the
				// setting exists, and EnableCellMerging applies only to columns without a setting.
				bool sortingColMergeEnabled = (EnableCellMerging && colSetting == null || colSetting != null && colSetting.MergeCells);
                ControlDataField cf = Grid.Fields.FromKey(columnKey);
				if (sortingColMergeEnabled && !(cf is ICheckBoxField)) { _needsMerging = true; break; }
			}

			if (!_needsMerging || Grid.EnableClientRendering) return;
			#endregion check if merging is needed
			#region do merging
			// For each column key, a Hashtable tracks the current run of equal values: firstCell,
			// lastCell, prevCell and mergedCount.
			Dictionary<string, Hashtable> columnData =
			new Dictionary<string, Hashtable>();
			int mergedCount = 0;
			GridRecordItem firstCell = null, lastCell = null, prevCell = null;
			bool previousRowExpanded = false;
			int mergingColumns = 0;

			// Compares each qualifying cell with the first cell of its run using DataBot.Compare.
			// A different value closes the run (Top and Bottom for two or more cells, None for one
			// cell) and starts a new run. An equal value marks the cell Middle and extends the
			// run. For example, A, A, A, B gives Top, Middle, Bottom, and B's run is closed after
			// the loop.
			foreach (GridRecord row in Grid.Rows)
			{
				foreach (SortedColumnInfo info in SortedColumns)
				{
					string columnKey = info.ColumnKey;
					SortingColumnSetting colSetting = ColumnSettings[columnKey];
					bool sortingColMergeEnabled = (EnableCellMerging && colSetting == null || colSetting != null && colSetting.MergeCells);
                    ControlDataField cf = Grid.Fields.FromKey(columnKey);
					if (sortingColMergeEnabled && !(cf is ICheckBoxField))
					{
						// Uses the cached column index when it is known (greater than -1) and
						// otherwise looks the cell up by key.
						GridRecordItem item = info.ColumnIndex > -1 ? row.Items[info.ColumnIndex] : row.Items.FindItemByKey(columnKey);
						if (columnData.ContainsKey(columnKey))
						{
							firstCell = columnData[columnKey]["firstCell"] as GridRecordItem;
							lastCell = columnData[columnKey]["lastCell"] as GridRecordItem;
							prevCell = columnData[columnKey]["prevCell"] as GridRecordItem;
							mergedCount = (int)columnData[columnKey]["mergedCount"];
							if (DataBot.Compare(firstCell.Value, item.Value) != 0)
							{
								if (mergedCount > 1)
								{
									firstCell.ExtraInternalProps["IsMerged"] = Merged.Top;
									lastCell.ExtraInternalProps["IsMerged"] = Merged.Bottom;
								}
								else
								{
									firstCell.ExtraInternalProps["IsMerged"] = Merged.None;
								}

								Hashtable ht = new Hashtable();
								ht["firstCell"] = item;
								ht["lastCell"] = item;
								ht["prevCell"] = item;
								ht["mergedCount"] = 1;
								columnData[columnKey] = ht;
							}
							else
							{
								columnData[columnKey]["lastCell"] = item;
								// If the row before this one was an expanded container row with
								// row islands, this cell and the previous cell of the run both get
								// the expanded-merge flag.
								if (previousRowExpanded)
								{
									item.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
									if (prevCell != null) prevCell.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
								}
								item.ExtraInternalProps["IsMerged"] = Merged.Middle;
								columnData[columnKey]["mergedCount"] = (int)columnData[columnKey]["mergedCount"] + 1;
							}
						}
						else
						{
							Hashtable ht = new Hashtable();
							ht["firstCell"] = item;
							ht["lastCell"] = item;
							ht["prevCell"] = item;
							ht["mergedCount"] = 1;
							columnData[columnKey] = ht;
							// mergingColumns counts columns that have opened a run. Runs open on
							// the first row, so if it is still zero after that row, no sorted
							// column qualifies and the loop stops at the next check.
							mergingColumns++;
						}
						columnData[columnKey]["prevCell"] = item;
						previousRowExpanded = row is ContainerGridRecord && (row as ContainerGridRecord).Expanded && (row as ContainerGridRecord).HasRowIslands && (row as ContainerGridRecord).RowIslands.Count > 0;
					}
				}
				if (mergingColumns == 0) break;
			}

			// Closes the runs still open after the last row. Runs of two or more become Top and
			// Bottom, and single cells become None; the bottom cell also gets the expanded flag
			// when the last processed row was expanded.
			foreach (string columnKey in columnData.Keys)
			{
					firstCell = columnData[columnKey]["firstCell"] as GridRecordItem;
					lastCell = columnData[columnKey]["lastCell"] as GridRecordItem;
					prevCell = columnData[columnKey]["prevCell"] as GridRecordItem;
				if ((int)columnData[columnKey]["mergedCount"] > 1)
				{
					firstCell.ExtraInternalProps["IsMerged"] = Merged.Top;
					lastCell.ExtraInternalProps["IsMerged"] = Merged.Bottom;
					if (previousRowExpanded)
					{						
						lastCell.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
					}
				}
				else
				{
					firstCell.ExtraInternalProps["IsMerged"] = Merged.None;
				}
			}
			#endregion do merging
			
		}

		/// <summary>
		/// Called by a container grid for each row while grouping walks its records. columnData
		/// comes from the event args, so runs persist between calls, and _alreadyMerged stops the
		/// DataBound pass. A group-ending row closes every run and removes the column's entry so
		/// the next group starts fresh. Rows that do not end a group follow the same rules as
		/// DataBound.
		/// </summary>
		private void BehaviorEvents_GroupingWalkRow(object sender, GroupingWalkRowInternalEventArgs e)
		{
			Dictionary<string, Hashtable> columnData = e.ColumnData;
			int mergedCount = 0;
			ContainerGridRecord row = e.Row;
			GridRecordItem firstCell = null, lastCell = null, prevCell = null;
			bool previousRowExpanded = e.PreviousRowExpanded;

			_alreadyMerged = true;

			// Example: X, X and then a group-ending X gives Top, Middle, Bottom. A group-ending
			// row with a different value closes the earlier run and is itself None, and a
			// group-ending row with no open run is None.
			if (e.EndsCurrentGroup)
			{
				foreach (SortedColumnInfo info in SortedColumns)
				{
					string columnKey = info.ColumnKey;
					SortingColumnSetting colSetting = ColumnSettings[columnKey];
					bool sortingColMergeEnabled = (EnableCellMerging && colSetting == null || colSetting != null && colSetting.MergeCells);
                    ControlDataField cf = Grid.Fields.FromKey(columnKey);
					if (sortingColMergeEnabled && !(cf is ICheckBoxField))
					{
						GridRecordItem item = row.Items.FindItemByKey(columnKey);
						if (columnData.ContainsKey(columnKey))
						{
							firstCell = columnData[columnKey]["firstCell"] as GridRecordItem;
							lastCell = columnData[columnKey]["lastCell"] as GridRecordItem;
							prevCell = columnData[columnKey]["prevCell"] as GridRecordItem;
							mergedCount = (int)columnData[columnKey]["mergedCount"];
							if (DataBot.Compare(firstCell.Value, item.Value) != 0)
							{
								if (mergedCount > 1)
								{
									firstCell.ExtraInternalProps["IsMerged"] = Merged.Top;
									lastCell.ExtraInternalProps["IsMerged"] = Merged.Bottom;
									item.ExtraInternalProps["IsMerged"] = Merged.None;
								}
								else
								{
									firstCell.ExtraInternalProps["IsMerged"] = Merged.None;
									item.ExtraInternalProps["IsMerged"] = Merged.None;
								}
							}
							else
							{
								if (previousRowExpanded)
								{
									item.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
									if (prevCell != null) prevCell.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
								}
								firstCell.ExtraInternalProps["IsMerged"] = Merged.Top;
								item.ExtraInternalProps["IsMerged"] = Merged.Bottom;
							}
							columnData.Remove(columnKey);
						}
						else
						{
							GridRecordItem singleItem = row.Items.FindItemByKey(columnKey);
							singleItem.ExtraInternalProps["IsMerged"] = Merged.None;
						}
					}
				}
			}
			else
			{
				foreach (SortedColumnInfo info in SortedColumns)
				{
					string columnKey = info.ColumnKey;
					SortingColumnSetting colSetting = ColumnSettings[columnKey];
					bool sortingColMergeEnabled = (EnableCellMerging && colSetting == null || colSetting != null && colSetting.MergeCells);
                    ControlDataField cf = Grid.Fields.FromKey(columnKey);
					if (sortingColMergeEnabled && !(cf is ICheckBoxField))
					{
						GridRecordItem item = row.Items.FindItemByKey(columnKey);
						if (columnData.ContainsKey(columnKey))
						{
							firstCell = columnData[columnKey]["firstCell"] as GridRecordItem;
							lastCell = columnData[columnKey]["lastCell"] as GridRecordItem;
							prevCell = columnData[columnKey]["prevCell"] as GridRecordItem;
							mergedCount = (int)columnData[columnKey]["mergedCount"];
							if (DataBot.Compare(firstCell.Value, item.Value) != 0)
							{
								if (mergedCount > 1)
								{
									firstCell.ExtraInternalProps["IsMerged"] = Merged.Top;
									lastCell.ExtraInternalProps["IsMerged"] = Merged.Bottom;
								}
								else
								{
									firstCell.ExtraInternalProps["IsMerged"] = Merged.None;
								}
								Hashtable ht = new Hashtable();
								ht["firstCell"] = item;
								ht["lastCell"] = item;
								ht["prevCell"] = item;
								ht["mergedCount"] = 1;
								columnData[columnKey] = ht;
							}
							else
							{
								columnData[columnKey]["lastCell"] = item;
								if (previousRowExpanded)
								{
									item.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
									if (prevCell != null) prevCell.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
								}
								item.ExtraInternalProps["IsMerged"] = Merged.Middle;
								columnData[columnKey]["mergedCount"] = (int)columnData[columnKey]["mergedCount"] + 1;
							}
						}
						else
						{
							Hashtable ht = new Hashtable();
							ht["firstCell"] = item;
							ht["lastCell"] = item;
							ht["prevCell"] = item;
							ht["mergedCount"] = 1;
							columnData[columnKey] = ht;
						}
						columnData[columnKey]["prevCell"] = item;
					}
				}
			}
		}

		/// <summary>
		/// The flag stays set and is read by the next Sort action in OnAction.
		/// </summary>
		private void BehaviorEvents_RowUpdatedHandler(object sender, RecordUpdatedEventArgs args)
		{
			if (Grid != null && Grid.GetDataView() != null && Grid.GetDataView().DataAdapter != null &&
							Grid.GetDataView().DataAdapter.RequireSortableCollection)
				_rowUpdatedNeedInvalidate = true;
		}
		/// <summary>
		/// Appends classes only for cells whose column is in SortedColumns, with a leading space
		/// when classes are already present. Top gets the top and merged classes, Middle gets only
		/// the merged class, Bottom gets the bottom and merged classes, and None or a missing mark
		/// falls to the default case, which appends the same classes as Top. Cells flagged as next
		/// to an expanded row also get the main grid's expanded-merge style class.
		/// </summary>
		private void BehaviorEvents_GeneratingCellAttributesHandler(object sender, GeneratingCellAttributesEventArgs e)
		{
			if (e.Cell != null && e.Cell.Column != null && SortedColumns.Contains(e.Cell.Column.Key))
			{
				Merged merged = e.Cell.ExtraInternalProps.ContainsKey("IsMerged") ? (Merged)e.Cell.ExtraInternalProps["IsMerged"] : Merged.None;

				if (e.StrBuilder.Length > 0) e.StrBuilder.Append(" ");
				switch (merged)
				{
					#region Merged.Top
					case Merged.Top:
						e.StrBuilder.Append(ResolveCssClass("", MergedCellTopRoleIndex));
						e.StrBuilder.Append(" ");
						e.StrBuilder.Append(ResolveCssClass("", MergedCellRoleIndex));
						break;
					#endregion Merged.Top
					#region Merged.Middle
					case Merged.Middle:
						e.StrBuilder.Append(ResolveCssClass("", MergedCellRoleIndex));
						break;
					#endregion Merged.Middle
					#region Merged.Bottom
					case Merged.Bottom:
						e.StrBuilder.Append(ResolveCssClass("", MergedCellBottomRoleIndex));
						e.StrBuilder.Append(" ");
						e.StrBuilder.Append(ResolveCssClass("", MergedCellRoleIndex));
						break;
					#endregion Merged.Bottom
					default:
						{
							// Merged.None
							e.StrBuilder.Append(ResolveCssClass("", MergedCellTopRoleIndex));
							e.StrBuilder.Append(" ");
							e.StrBuilder.Append(ResolveCssClass("", MergedCellRoleIndex));
							break;
						}
				}
				if (e.Cell.ExtraInternalProps.ContainsKey("NeedsExpandedMergeClass") &&
					(bool)e.Cell.ExtraInternalProps["NeedsExpandedMergeClass"])
				{
					e.StrBuilder.Append(" ");
					e.StrBuilder.Append((this.Grid as ContainerGrid).MainGrid.RunBot.StyleBot.GetStyleClassString(
						ExpandedMergeCellStyleIndex));
				}
			}
		}

		/// <summary>
		/// Keeps the expanded-merge flag in step when a container row expands or collapses. An
		/// expanded row with row islands flags its own cell and the next row's cell for each
		/// merging column. Otherwise both flags are removed, except that the next row keeps its
		/// flag when that row is expanded itself. The last row has no next row.
		/// </summary>
		private void BehaviorEvents_ContainerGridRecordExpandedChanged(object sender, 
			ContainerRowEventArgs e)
		{
			ContainerGridRecord row = e.Row;
			ContainerGridRecord nextrow = row != null && row.Index < Grid.Rows.Count - 1
				? Grid.Rows[row.Index + 1] as ContainerGridRecord : null;
			if (row != null)
			{
				foreach (SortedColumnInfo info in SortedColumns)
				{
					string columnKey = info.ColumnKey;
					SortingColumnSetting colSetting = ColumnSettings[columnKey];
					bool sortingColMergeEnabled = (EnableCellMerging && colSetting == null || colSetting != null && colSetting.MergeCells);
                    ControlDataField cf = Grid.Fields.FromKey(columnKey);
					if (sortingColMergeEnabled && !(cf is ICheckBoxField))
					{
						GridRecordItem item = row.Items.FindItemByKey(columnKey);
						if (row.Expanded && row.HasRowIslands && row.RowIslands.Count > 0)
						{
							item.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
							if (nextrow != null) nextrow.Items.FindItemByKey(columnKey).ExtraInternalProps["NeedsExpandedMergeClass"] = true;
						}
						else
						{
							item.ExtraInternalProps.Remove("NeedsExpandedMergeClass");
							if (nextrow != null && !nextrow.Expanded) 
								nextrow.Items.FindItemByKey(columnKey).ExtraInternalProps.Remove("NeedsExpandedMergeClass");
						}
					}
				}
			}
		}

		/// <summary>
		/// When this grid's band ends up with no grouped columns, the DataBound merge pass is
		/// allowed to run again.
		/// </summary>
		private void BehaviorEvents_GroupedColumnsChanging(object sender, GridHierarchicalBehaviorEvents.GroupedColumnsChangingInternalEventArgs e)
		{
			if (((ContainerGrid)Grid).Band == e.Band && e.Band.GroupingSettings.GroupedColumns.Count == 0)
			{
				_alreadyMerged = false;
			}
		}
		/// <summary>
		/// Detaches each attached handler and nulls its cached delegate, so a later OnLoad
		/// subscribes again.
		/// </summary>
		protected override void OnUnload()
		{
			if (_gridPreRender != null)
			{
				Grid.BehaviorEvents.RenderingContent -= _gridPreRender;
				_gridPreRender = null;
			}
			if (_dataBinding != null)
			{
				Grid.BehaviorEvents.DataBinding -= _dataBinding;
				_dataBinding = null;
			}
			if (_resetToDefault != null)
			{
				Grid.BehaviorEvents.ResetToDefault -= _resetToDefault;
				_resetToDefault = null;
			}
			// DataSource assigning handler
			if (_dataSourceAssigningHandler != null)
			{
				Grid.BehaviorEvents.DataSourceAssigning -= _dataSourceAssigningHandler;
				_dataSourceAssigningHandler = null;
			}
			if (Grid != null && Grid is ContainerGrid)
			{
				// Band behaviour events
				if (_groupedColumnAdded != null)
				{
					((ContainerGrid)Grid).MainGrid.BehaviorEvents.GroupedColumnAdded -= _groupedColumnAdded;
					_groupedColumnAdded = null;
				}
				if (_dataSourceSortReset != null)
				{
					Grid.BehaviorEvents.DataSourceSortReset -= _dataSourceSortReset;
					_dataSourceSortReset = null;
				}
				if (_groupingWalkRowHandler != null)
				{
					Grid.BehaviorEvents.GroupingWalkRow -= _groupingWalkRowHandler;
					_groupingWalkRowHandler = null;
				}
				if (_containerGridRecordExpandedChangedHandler != null)
				{
					((ContainerGrid)Grid).BehaviorEvents.ContainerGridRecordExpandedChanged -= _containerGridRecordExpandedChangedHandler;
					_containerGridRecordExpandedChangedHandler = null;
				}
				if (_groupedColumnsChanging != null)
				{
					((ContainerGrid)Grid).MainGrid.BehaviorEvents.GroupedColumnsChanging -= _groupedColumnsChanging;
					_groupedColumnsChanging = null;
				}
			}
			if (_rowUpdatedHandler != null)
			{
				Grid.BehaviorEvents.RowUpdated -= _rowUpdatedHandler;
				_rowUpdatedHandler = null;
			}
			if (_generatingCellAttributesHandler != null)
			{
				Grid.BehaviorEvents.GeneratingCellAttributes -= _generatingCellAttributesHandler;
				_generatingCellAttributesHandler = null;
			}
		}

		#endregion

		#region Actions
		/// <summary>
		/// For "Sort", the value is an array of dictionaries, each holding an "id" dictionary for
		/// an IDPair and a "sortDirection". SortedColumns is always cleared first; a null or empty
		/// array returns right after that without a rebind. Entries without an id dictionary are
		/// skipped. The data source is invalidated when data view state is on or a row update
		/// flagged it, Sort is stored in ViewState, and the grid is reset and rebound before
		/// ColumnSorted fires.
		/// </summary>
		protected override void OnAction(string actionType, object id, object value, object tag)
		{
			base.OnAction(actionType, id, value, tag);
			if ( actionType == "Sort" )
			{
				object[] parms = value as object[];
                SortedColumns.Clear();
				if( ( parms == null ) || ( parms.Length == 0 ) ) return;
				for ( int i = 0; i < parms.Length; i++ )
				{
					Dictionary<string, object> ht = parms[i] as Dictionary<string, object>;
					Dictionary<string, object> jValue = ht["id"] as Dictionary<string, object>;
					if (jValue != null)
					{
						IDPair pair = new IDPair(jValue);
						SortDirection sd = (SortDirection)ht["sortDirection"];
						SortedColumns.Add(new SortedColumnInfo(Grid.Fields, pair,sd));
					}
				}
				if (Grid.EnableDataViewState || _rowUpdatedNeedInvalidate)
				{
					Grid.InvalidateDataSource();
				}
				ViewState["SortExpression"] = Sort;
				// We just do partial resets here, because none of the other behaviors need full resets.
				Grid.PartialResetToDefault();
				Grid.RequireRecordsClear = true;
				Grid.RequireDataBinding( true );

				#region Used to fire the ColumnSorted event
				// Can fire server ColumnSorted event:
				ControlDataField sortedColumn = null;
				// tag identifies the column the client sorted. Its key is matched against each
				// SortedColumnInfo, resolving through Grid.Columns when the info has no Column.
				// Without a tag or a match, the last sorted column is used, and no event fires
				// when that column is null.
				if ( SortedColumns.Count > 0 )
				{
					if ( tag != null )
					{
						IDPair pair = new IDPair( tag as Dictionary<string, object> );
						string clientColumnKey = pair.Key[0] as string;

						foreach ( SortedColumnInfo info in SortedColumns )
						{
							// Fire the ColumnSorted event for the column whose key matches
							if ((info.Column != null) && (info.Column.Key == clientColumnKey))
							{
								sortedColumn = info.Column;
								 break;
							} else if (info.Column == null && info.ColumnKey == clientColumnKey)
							{
								sortedColumn = Grid.Columns[info.ColumnKey];
								break;
							}
						}
					}

					// if sortedColumn is null we didn't find its match above
					if ( sortedColumn == null )
						sortedColumn = SortedColumns[SortedColumns.Count-1].Column;
				}

				if (sortedColumn != null)
				{
					OnColumnSorted(sortedColumn);
				}
				#endregion

			}
			else if ( actionType == "Clear")
			{
				// Removes every sorted column and rebinds like "Sort", but fires no ColumnSorted
				// event and ignores the row-update flag; ViewState receives the now empty
				// expression.
				SortedColumns.Clear();
				if (Grid.EnableDataViewState) Grid.InvalidateDataSource();
				ViewState["SortExpression"] = Sort;
				Grid.PartialResetToDefault();
				Grid.RequireRecordsClear = true;
				Grid.RequireDataBinding(true);
			}
		}
		
		/// <summary>
		/// Clears selected cells and rows in every behavior that implements ISelectionBehavior.
		/// </summary>
		protected void ClearSelection()
		{
            foreach (IGridBehavior behav in Grid.Behaviors)
            {
                if (behav is ISelectionBehavior)
                {
					((ISelectionBehavior)behav).SelectedCells.Clear();
					((ISelectionBehavior)behav).SelectedRows.Clear();
                }
            }
		}

		/// <summary>
		/// Every callback created by this behavior asks the grid for a full asynchronous render.
		/// </summary>
		protected override void OnCallbackCreated(Infragistics.Web.UI.Framework.CallbackObject callbackObject)
        {
            base.OnCallbackCreated(callbackObject);
            Grid.RequestFullAsyncRender();
        }

		public override string Name
		{
			get { return BehaviorName; }
		}
		#endregion

		#region Properties

		/// <summary>
		/// Returns null without caching while Grid is null, so a later access tries again.
		/// </summary>
		private DataSourceObjectView DataView
		{
			get
			{
				if (_dataView == null)
				{
					if (Grid == null)
						return null;

					_dataView = Grid.GetDataView();
				}
				return _dataView;
			}
		}

		#region Dataview Sorting

		protected bool ShouldSerializeColumnSettings()
		{
			return true;
		}

		[LocalizedDescription("LD_P_SortingColumnSettings")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ColumnSettingCollectionTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public SortingColumnSettings ColumnSettings
		{
			// Typed view of the explicit IColumnSettings collection, which creates the settings on
			// first use.
			get { return ((IColumnSettings)this).ColumnSettings as SortingColumnSettings; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SortedColumnInfoCollection SortedColumns
		{
			// Created on first access for the current Grid, so callers never receive null.
			get {
				if (_sortedColumns == null)
					_sortedColumns = new SortedColumnInfoCollection(Grid);
				return _sortedColumns;
			}
		}

		/// <summary>
		/// Acts as a latch. A new value is accepted only when none has been set or the stored one
		/// was consumed by DataBinding, and accepting it resets the used flag. DataSourceSortReset
		/// clears both flags.
		/// </summary>
		internal string OldSortExpression
		{
			get { return _oldSortExpression; }
			set
			{
				if (!_oldSortExpressionSet || _oldSortExpressionUsed)
				{
					_oldSortExpression = value;
					_oldSortExpressionSet = true;
					_oldSortExpressionUsed = false;
				}
			}
		}

		protected bool ShouldSerializeSort()
		{
			return true;
		}

		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Sort
		{
			// Builds the expression in SortedColumns order and skips columns whose direction is
			// None. A key that resolves to a BoundDataField contributes its DataFieldName; other
			// keys are used as they are. The name is encoded by EncodeColumnName, and descending
			// columns get " DESC". For example, key "Name" bound to "FullName" descending plus key
			// "Age" ascending, with bracket encoding, gives "[FullName] DESC,[Age]".
			get
			{
				StringBuilder sb = new StringBuilder(128);
				for (int i = 0; i < SortedColumns.Count; i++)
				{
					if ( SortedColumns[i].SortDirection != SortDirection.None )
					{
						if ( sb.Length > 0 ) sb.Append(",");
                        ControlDataField cf;
						// Fields is used when it has entries; otherwise the grid's column lookup
						// resolves the key.
						if (Grid.Fields != null && Grid.Fields.Count > 0)
						{
							cf = Grid.Fields.FromKey(SortedColumns[i].ColumnKey);
						}
						else
						{
							cf = Grid.FindColumn(SortedColumns[i].ColumnKey);
						}
                        if (cf != null && cf is BoundDataField)
                        {
                            sb.Append(EncodeColumnName(((BoundDataField)cf).DataFieldName));
                        } else
                        {
                            sb.Append(EncodeColumnName(SortedColumns[i].ColumnKey));
                        }
						if ( SortedColumns[i].SortDirection == SortDirection.Descending )
							sb.Append(" DESC");
					}
				}
				return sb.ToString();
			}
			// Assigning parses the text back into SortedColumns and replaces the current list.
			set
			{
				ParseSortExpression(value);
			}
		}

		/// <summary>
		/// Quoting depends on the data adapter. With no grid or data view, or with a queryable
		/// adapter that needs no sortable collection, the name is returned unchanged. A dynamic
		/// adapter that needs no sortable collection gets "it.[name]", and every other case gets
		/// "[name]".
		/// </summary>
		public string EncodeColumnName(string columnName)
		{
			if (Grid == null || Grid.GetDataView() == null ||
				(!Grid.GetDataView().DataAdapter.RequireSortableCollection &&
				Grid.GetDataView().DataAdapter is IQueryableDataSourceAdapter))
			{
				return columnName;
			}
			if (!Grid.GetDataView().DataAdapter.RequireSortableCollection &&
				Grid.GetDataView().DataAdapter is DynamicDataSourceAdapter)
			{
				return EntityEncodeColumnName(columnName);
			}
			return SQLEncodeColumnName(columnName);
		}

		/// <summary>
		/// A closing bracket inside the name is escaped with a backslash, so "a]b" becomes
		/// "[a\]b]".
		/// </summary>
		private string SQLEncodeColumnName(string column)
		{
			column = column.Replace("]", "\\]");
			return string.Format("[{0}]", column);
		}

		private string EntityEncodeColumnName(string column)
		{
			column = column.Replace("]", "\\]");
			return string.Format("it.[{0}]", column);
		}

		/// <summary>
		/// Reverses both encodings by stripping the outer brackets or the "it.[" prefix and final
		/// "]", then unescaping "\]". For example, "it.[Total]" becomes "Total", and "[a\]b]"
		/// becomes "a]b".
		/// </summary>
		private string DecodeColumnName(string column)
		{
			if (column.StartsWith("[") && column.EndsWith("]"))
			{
				column = column.Substring(1, column.Length - 2);
			}
			//Decode for DynamicDataSourceAdapter
			if (column.StartsWith("it.[") && column.EndsWith("]"))
			{
				column = column.Substring("it.[".Length, column.Length - "it.[".Length - 1);
			}
			column = column.Replace("\\]", "]");
			return column;
		}

		/// <summary>
		/// Clears SortedColumns and, for a null or empty expression, leaves it empty. Otherwise
		/// each comma-separated part is trimmed. A case-insensitive trailing " DESC" makes it
		/// descending, and any other ending is ascending. The part is decoded, and the first
		/// BoundDataField whose DataFieldName matches supplies its Key. Each entry is added with an
		/// IDPair index of -1.
		/// </summary>
		private void ParseSortExpression(string sortExpression)
		{
            SortedColumns.Clear();

			if (string.IsNullOrEmpty(sortExpression)) return;

			string[] arr = sortExpression.Split(',');

			for (int i = 0; i < arr.Length; i++)
			{
				SortDirection direction = SortDirection.Ascending;
				string fieldName = arr[i].Trim();
				if (fieldName.EndsWith(" DESC", StringComparison.InvariantCultureIgnoreCase))
				{
					direction = SortDirection.Descending;
					// 5 is the length of " DESC".
					fieldName = fieldName.Substring(0, fieldName.Length - 5);
				}
				fieldName = DecodeColumnName(fieldName);

				// Find the column by its DataFieldName and replace the name with the field's Key
				if (Grid != null && Grid.Fields != null)
				{
					foreach (ControlDataField cf in Grid.Fields)
					{
						if (cf is BoundDataField && (cf as BoundDataField).DataFieldName == fieldName)
						{
							fieldName = cf.Key;
							break;
						}
					}
				}

				SortedColumns.Add(new SortedColumnInfo(Grid.Fields, new IDPair(new object[] { fieldName }, -1), direction));
			}
		}

		

		#endregion

		#region Sorting - The Styling Stuff

		#region Pro Styling Stuff

		/// <summary>
		/// An empty URL property falls back to the default file name before the StyleBot resolves
		/// it; DescendingImageResolved works the same way.
		/// </summary>
		private string AscendingImageResolved
		{
			get
			{
				string url = AscendingImageUrl;
				if (url.Length == 0) url = AscendingImageUrlDefault;
				return this.Grid.RunBot.StyleBot.ResolveImageUrl(url);
			}
		}

		private string DescendingImageResolved
		{
			get
			{
				string url = DescendingImageUrl;
				if (url.Length == 0) url = DescendingImageUrlDefault;
				return this.Grid.RunBot.StyleBot.ResolveImageUrl(url);
			}
		}

		#region Roles

		/// <summary>
		/// Must equal the length of _roleInfos.
		/// </summary>
		protected override int GetRoleCount()
		{
			return 7;

		}
		/// <summary>
		/// Indexes outside 0 to 6 return null instead of throwing.
		/// </summary>
		protected override RoleInfo GetRoleInfo(int index)
		{
			if (index < 0 || index >= GetRoleCount()) return null;
			return _roleInfos[index];
		}

		#endregion

		#endregion

		#endregion

		#endregion

		#region Sorting - Client State
		
		internal bool IsClientStateLoaded { get { return _clientStateLoaded; } }
		/// <summary>
		/// Unless a reset-to-default set the skip flag, the posted array of [key, direction] pairs
		/// (the shape SaveClientProperties writes) replaces SortedColumns. _clientStateLoaded
		/// becomes true even when no array was posted, but not when the method returns early.
		/// </summary>
		protected override void LoadClientPropsTransactionList(Dictionary<string, object> list)
		{
			base.LoadClientPropsTransactionList(list);
			if (_skipLoadStates)
			{
				return;
			}
			#region Sorting - ColumnSorted
			object value = null;
			

			object[] value1 = GetValue(SORTEDCOLUMNS_PROP, value) as object[];
			if (value1 != null)
			{
				SortedColumns.Clear();
				foreach (object[] sortindex in value1)
				{
					SortedColumnInfo sortedColumn = new SortedColumnInfo(Grid.Fields, new IDPair(new object[] { sortindex[0].ToString() }, -1), (SortDirection)sortindex[1]);
					SortedColumns.Add(sortedColumn);
				}
			}
			#endregion Sorting - ColumnSorted
			_clientStateLoaded = true;
		}
		/// <summary>
		/// Sends client-only values under short keys; image URLs and alt texts are sent only when
		/// the grid renders on the client. _needsMerging reflects the last DataBound pass. The
		/// sorted columns then go into their slot as [key, direction as int] pairs, or null when no
		/// column is sorted.
		/// </summary>
		protected override void SaveClientProperties()
		{
			WriteClientOnlyProperty("sm", SortingMode);
			WriteClientOnlyProperty("ics", _isColumnSorted);
			WriteClientOnlyProperty("lsck", _lastSortedColumnKey);
			WriteClientOnlyProperty("ecm", EnableCellMerging);
			if (Grid.EnableClientRendering)
			{
				WriteClientOnlyProperty("aiu", AscendingImageResolved);
				WriteClientOnlyProperty("diu", DescendingImageResolved);
				WriteClientOnlyProperty("asc", AscendingImageAltText);
				WriteClientOnlyProperty("des", DescendingImageAltText);
			}
			WriteClientOnlyProperty("hmc", _needsMerging);
			WriteClientOnlyProperty("cmc", ResolveCssClass(null, MergedCellRoleIndex));
			if (Grid is ContainerGrid) WriteClientOnlyProperty("mce", (Grid as ContainerGrid).MainGrid.RunBot.StyleBot.GetStyleClassString(ExpandedMergeCellStyleIndex));

			object[] sortingState = null;
			
			if (SortedColumns.Count > 0)
			{
				int sortedCount = SortedColumns.Count;

				sortingState = new object[sortedCount];

				for (int i = 0; i < sortedCount; i++)
				{
					SortedColumnInfo m = this.SortedColumns[i];
					sortingState[i] = new object[] { m.ColumnKey, (int)m.SortDirection };
				}
			}
			SetValue(SORTEDCOLUMNS_PROP, sortingState);
			base.SaveClientProperties();
		}
		/// <summary>
		/// The column settings collection is added after the base collections;
		/// LoadClientCollections reads it back from data[0].
		/// </summary>
		protected override void SaveClientCollections(ArrayList collectionList)
		{
			base.SaveClientCollections(collectionList);
			collectionList.Add(((IColumnSettings)this).ColumnSettings);
		}
		/// <summary>
		/// Each posted entry is keyed by column key. A missing setting is created and added to
		/// ColumnSettings before its client properties are loaded, so posted values for unknown
		/// columns are kept.
		/// </summary>
		protected override void LoadClientCollections(object[] data)
		{
			foreach (KeyValuePair<string, object> entry in (data[0] as Dictionary<string, object>))
			{
				SortingColumnSetting column = this.ColumnSettings[entry.Key];
				if (column == null)
				{
					column = new SortingColumnSetting();
					column.ColumnKey = entry.Key;
					this.ColumnSettings.Add(column);
				}
				if (column != null)
				{
					((IClientState)column).LoadClientProperties(entry.Value as object[]);
				}
			}

		}
		#endregion Sorting - Client State

		#region Sorting - Configurable Properties

		/// <summary>
		/// Empty by default, so AscendingImageResolved falls back to the default file;
		/// DescendingImageUrl below behaves the same way.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_WDG_S_P_AscendingImageUrl")]
        [UrlProperty()]
        [Editor("Infragistics.Web.UI.Design.GridBehaviorUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string AscendingImageUrl
		{
			get { return GetValue<string>(ASCENDING_IMAGE_URL_PROP, string.Empty); }
			set { this.SetValue(ASCENDING_IMAGE_URL_PROP, value); }
		}

		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_WDG_S_P_DescendingImageUrl")]
        [UrlProperty()]
        [Editor("Infragistics.Web.UI.Design.GridBehaviorUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string DescendingImageUrl
		{
			get { return GetValue<string>(DESCENDING_IMAGE_URL_PROP, string.Empty); }
			set { this.SetValue(DESCENDING_IMAGE_URL_PROP, value); }
		}

		/// <summary>
		/// When not set, the value comes from a localized resource string rather than the literal
		/// in the DefaultValue attribute; DescendingImageAltText works the same way.
		/// </summary>
		[DefaultValue("Ascending")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_WDG_S_P_AscendingImageAltText")]
		public string AscendingImageAltText
		{
			get { return GetValue(ASCENDING_IMAGE_ALT_PROP, SR.GetString("LD_WDG_S_P_AscendingImageToolTip")); }
			set { this.SetValue(ASCENDING_IMAGE_ALT_PROP, value); }
		}

		[DefaultValue("Descending")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_WDG_S_P_DescendingImageAltText")]
		public string DescendingImageAltText
		{
			get { return GetValue(DESCENDING_IMAGE_ALT_PROP, SR.GetString("LD_WDG_S_P_DescendingImageToolTip")); }
			set { this.SetValue(DESCENDING_IMAGE_ALT_PROP, value); }
		}

		/// <summary>
		/// Sent to the client as "sm".
		/// </summary>
		[DefaultValue(typeof(SortingMode), "Single")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_WDG_S_P_SortingMode")]
		public SortingMode SortingMode
		{
			get { return GetValue(SORTINGMODE_PROP, SortingMode.Single); }
			set { this.SetValue(SORTINGMODE_PROP, value); }
		}
		
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WHDG_HB_P_EnableInheritance")]
		public bool EnableInheritance
		{
			get { return GetValue(ENABLE_INHERITANCE, false); }
			set { this.SetValue(ENABLE_INHERITANCE, value); }
		}

		/// <summary>
		/// Grid-wide merge switch that applies only to sorted columns without a column setting; a
		/// column's MergeCells setting takes precedence.
		/// </summary>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_WDG_S_P_EnableCellMerging")]
		public bool EnableCellMerging
		{
			get { return GetValue(CELLMERGING_PROP, false); }
			set { this.SetValue(CELLMERGING_PROP, value); }
		}

		#endregion Sorting - Configurable Properties

		#region Sorting - Client Events

		[TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_ClientEvents")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SortingClientEvents SortingClientEvents
		{
            get { return this.ClientEvents as SortingClientEvents; }
        }

        /// <summary>
        /// Client events are bound to the grid, this behavior and the current view-state tracking
        /// state.
        /// </summary>
        protected override ClientEventsBase CreateClientEvents()
        {
            return new SortingClientEvents(this.Grid, this, IsTrackingViewState);
        }

		#endregion Sorting - Client Events

		#region Sorting - Server Events

		/// <summary>
		/// Subscriptions are forwarded to the grid, so handlers are stored in the grid's event list
		/// and not on the behavior.
		/// </summary>
		[Browsable(false)]
		[LocalizedDescription("LD_WDG_SORTING_E_ColumnSorted")]
		public event ColumnSortedHandler ColumnSorted
		{
			add { Grid.ColumnSorted += value; }
			remove { Grid.ColumnSorted -= value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasColumnSortedHandled
		{
			// With a grid attached, this checks the grid's event list. Otherwise it checks the
			// owner: a WebHierarchicalDataGrid's GridView events or a Band's behavior events. It
			// returns false when neither applies.
			get
			{
				if (Grid != null)
				{
					return Grid.GridEvents[WebDataGrid.EventColumnSortedID] != null;
				}
				if (OwnerCollection != null)
				{
					if (typeof(WebHierarchicalDataGrid).IsAssignableFrom(OwnerCollection.Owner.GetType()))
					{
						return ((WebHierarchicalDataGrid)OwnerCollection.Owner).GridView.GridEvents[WebDataGrid.EventColumnSortedID] != null;
					}
                    else if (OwnerCollection.Owner.GetType() == typeof(Band))
                    {
                        return ((Band)OwnerCollection.Owner).BehaviorEvents[Band.EventColumnSortedID] != null;
                    }
				}
				return false;
			}
		}

		/// <summary>
		/// Invokes the grid's handler with SortedColumns and the column when one is registered,
		/// then records the column key for the client; column must not be null because its Key is
		/// read.
		/// </summary>
		public void OnColumnSorted(ControlDataField column)
		{
			if (this.HasColumnSortedHandled)
			{
				SortingEventArgs args = new SortingEventArgs(SortedColumns, column);
				((ColumnSortedHandler)Grid.GridEvents[WebDataGrid.EventColumnSortedID]).Invoke(Grid, args);
			}

			_isColumnSorted = true;
			_lastSortedColumnKey = column.Key;
		}

		#endregion Sorting - Server Events
		#region Sorting - ViewState and Cloning and Inheritance

		/// <summary>
		/// savedState is the two-item list built by SaveViewState: base state, then column settings
		/// state or null. A stored non-empty "SortExpression" is parsed back into SortedColumns
		/// through the Sort setter, and an absent or empty one leaves the list untouched.
		/// </summary>
		protected override void LoadViewState(object savedState)
		{
			ArrayList list = (ArrayList)savedState;
			base.LoadViewState(list[0]);
			if (list[1] != null)
				((IStateManager)ColumnSettings).LoadViewState(list[1]);
			string sortExpression = ViewState["SortExpression"] as string;
			if (!string.IsNullOrEmpty(sortExpression))
				Sort = sortExpression;
		}

		/// <summary>
		/// The expression is kept only while at least one column gives a non-empty Sort; otherwise
		/// the key is removed so LoadViewState does not parse it. Settings state is null when the
		/// collection was never created.
		/// </summary>
		protected override object SaveViewState()
		{
			if (!string.IsNullOrEmpty(Sort) && SortedColumns.Count > 0)
				ViewState["SortExpression"] = Sort;
			else
				ViewState.Remove("SortExpression");
			return new ArrayList() { base.SaveViewState(), (_columnSettings == null ? null : ((IStateManager)ColumnSettings).SaveViewState()) };
		}


		#region IColumnSettings Members

		/// <summary>
		/// Created on first use for the current Grid; if the behavior is already tracking view
		/// state, the new collection starts tracking so later changes persist.
		/// </summary>
		ColumnSettingCollection IColumnSettings.ColumnSettings
		{
			get
			{
				if (_columnSettings == null)
				{
					_columnSettings = new SortingColumnSettings(Grid);
					if (((IStateManager)this).IsTrackingViewState)
						((IStateManager)_columnSettings).TrackViewState();
				}
				return _columnSettings;
			}
		}

		string IColumnSettings.ItemName
		{
			get { return "Sorting Column Setting"; }
		}

		/// <summary>
		/// Settings created before tracking began start tracking here.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			if (((IStateManager)this).IsTrackingViewState && _columnSettings != null)
				((IStateManager)_columnSettings).TrackViewState();
		}

		#endregion

		/// <summary>
		/// The copy starts without a stored sort expression, and each column setting is cloned into
		/// the copy's own collection.
		/// </summary>
		public override object Clone()
		{
			Sorting newBehavior = (Sorting)base.Clone();

			newBehavior.ViewState["SortExpression"] = null;

			if (_columnSettings != null && _columnSettings.Count > 0)
			{
				int settingCount = _columnSettings.Count;
				for (int i = 0; i < settingCount; i++)
				{
					((ColumnSettingCollection)newBehavior.ColumnSettings).Add((ColumnSetting)_columnSettings[i].Clone());
				}
			}
			return newBehavior;
		}

		/// <summary>
		/// Like Clone, this blanks the target's stored sort expression, but column settings are
		/// copied only for deep copies. When both behaviors have grids and this one has a
		/// ColumnSorted handler, that handler is added to the target grid.
		/// </summary>
		public override void CopyTo(Infragistics.Web.UI.Framework.ObjectBase obj, bool deep)
		{
			base.CopyTo(obj, deep);

			Sorting newBehavior = (Sorting)obj;
			newBehavior.ViewState["SortExpression"] = null;

			if (deep && _columnSettings != null && _columnSettings.Count > 0)
			{
				int settingCount = _columnSettings.Count;
				for (int i = 0; i < settingCount; i++)
				{
					((ColumnSettingCollection)newBehavior.ColumnSettings).Add((ColumnSetting)_columnSettings[i].Clone());
				}
			}

			// Events are not copied by the framework, but we do want to inherit the ColumnSorted event if it's handled
			if (newBehavior.Grid != null && Grid != null && HasColumnSortedHandled)
			{
				newBehavior.Grid.GridEvents.AddHandler(WebDataGrid.EventColumnSortedID, Grid.GridEvents[WebDataGrid.EventColumnSortedID]);
			}

		}

		
		#region IInheritableBehavior Members

		/// <summary>
		/// Adopts a ColumnSorted handler onto this grid, checking a Band's behavior events first
		/// and then a WebHierarchicalDataGrid's GridView; only the first match is added.
		/// </summary>
		void IInheritableBehavior.CopyBandEvents(IBand band)
		{
			if (Grid != null && (band as Band) != null && (band as Band).BehaviorEvents[Band.EventColumnSortedID] != null)
			{
				Grid.GridEvents.AddHandler(WebDataGrid.EventColumnSortedID, (band as Band).BehaviorEvents[Band.EventColumnSortedID]);
				return;
			}
			else if (Grid != null && (band as WebHierarchicalDataGrid) != null && (band as WebHierarchicalDataGrid).GridView.GridEvents[WebDataGrid.EventColumnSortedID] != null)
			{
				Grid.GridEvents.AddHandler(WebDataGrid.EventColumnSortedID, (band as WebHierarchicalDataGrid).GridView.GridEvents[WebDataGrid.EventColumnSortedID]);
				return;
			}
		}

		#endregion

		#endregion Sorting - ViewState and Cloning and Inheritance

		#region IHierarchicalBehavior members

        /// <summary>
        /// Sorted columns are emptied before base removal handling runs.
        /// </summary>
        public override void OnRemovedFromCollection(ObjectCollection owner)
        {
            SortedColumns.Clear();
            base.OnRemovedFromCollection(owner);
        }
		#endregion  
	}
}
