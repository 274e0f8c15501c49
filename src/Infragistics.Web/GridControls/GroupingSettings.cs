using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using Infragistics.Web.UI.ListControls;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel.Design;
using Infragistics.Documents.Report;
namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Represents the settings for performing grouping within the grid/at the grid level
	/// </summary>
	public partial class GroupingSettings : ObjectBase, IColumnSettings {
		/// <summary>
		/// The default indent factor used when a <see cref="GroupingSettings"/> has not be configured or
		/// a <see cref="GroupingSettings.IndentationFactor"/>
		/// </summary>
		internal const int DefaultIndentFactor = 20;

		#region Constants
		/// <summary>
		/// These short strings are the ViewState keys for the properties and must stay unique
		/// within this class. The resolved properties test ViewState[key] == null to decide whether
		/// to inherit, so renaming a key both loses previously saved state and changes what
		/// inherits.
		/// </summary>
		private const string ENABLE_COLUMN_GROUPING			= "P0";
		private const string ENABLE_INHERITANCE				= "P1";
		private const string GROUPED_ROW_CSS_CLASS			= "P2";
		private const string GROUPED_COLUMN_CSS_CLASS		= "P3";
		private const string GROUPED_BAND_CSS_CLASS			= "P4";
		private const string SHOW_REMOVE_BUTTON				= "P5";
		private const string GROUPED_ROW_TEXT_MASK			= "P6";
		private const string TOP_DRAG_INDICATOR_CSS_CLASS	= "P7";
		private const string MIDDLE_DRAG_INDICATOR_CSS_CLASS = "P8";
		private const string BOTTOM_DRAG_INDICATOR_CSS_CLASS = "P9";
		private const string DRAG_MARKUP_CSS_CLASS			= "P10";
		private const string INDENTATION_FACTOR				= "P11";
		private const string ASCENDING_IMAGE_URL_PROP		= "P12";
		private const string DESCENDING_IMAGE_URL_PROP		= "P13";
		private const string ASCENDING_IMAGE_ALT_PROP		= "P14";
		private const string DESCENDING_IMAGE_ALT_PROP		= "P15";
		private const string INITIAL_EXPAND_STATE			= "P16";
		private const string SHOW_BAND_IN_GROUP_BY_AREA		= "P17";
		private const string ENABLE_CELL_MERGING			= "P18";
	
		#endregion Constants

		#region Member Variables

		#region Private Members

		/// <summary>
		/// The image URL used for the remove button when it is in its normal state.
		/// </summary>
		public const string RemoveBtnImageUrl = "ighg_Remove.gif";
		/// <summary>
		/// The image URL used for the remove button when it is in hovered.
		/// </summary>
		public const string RemoveBtnImageUrlHovered = "ighg_RemoveHover.gif";
		/// <summary>
		/// The image URL used for the remove button when it is in pressedstate.
		/// </summary>
		public const string RemoveBtnImageUrlPressed = "ighg_RemovePressed.gif";

		private GroupedColumns				_groupedColumns;
		private GridBehaviorsImageButton	_removeButton;
		private ColumnGroupingSettings		_settings;

		private IBand _band;

		/// <summary>
		/// One comparer instance is shared by every GroupingSettings. It is returned whenever a
		/// column has no comparer of its own.
		/// </summary>
		private static DefaultGroupComparer _defaultGroupComparer = new DefaultGroupComparer();

		#endregion Private Members

		#endregion Member Variables
		#region Constructor

		/// <summary>
		/// Initializes new instance of the <see cref="GroupingSettings"/> class.
		/// </summary>
		public GroupingSettings(IBand band)
		{
			// The band may be null. A WebHierarchicalDataGrid is the root. Any other band is
			// expected to be a Band, whose OwnerCollection.Owner is the parent used for
			// inheritance.
			_band = band;
		}

		#endregion Constructor

		#region Public Properties

		#region EnableColumnGrouping

		/// <summary>
		/// Gets or sets a flag indicating if the user can group by columns at runtime by dragging the column header to
		/// the Group By Area. 
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// By default, this property is not set (<see cref="Infragistics.Web.UI.DefaultableBoolean.NotSet"/>) which 
		/// means that a child band takes the setting of its parent band and the top level grid allows grouping.
		/// </para>
		/// <para class="body">
		/// If set to true (<see cref="Infragistics.Web.UI.DefaultableBoolean.True"/>), the user can 
		/// group by a column by dragging the column header to the Group By Area and display a hierarchical view
		/// of the grid records, grouped by the specified column. The user can collapse/expand the groups or change
		/// the sort direction at runtime by clicking in the grouped column header.
		/// </para>
		/// </remarks>
		/// <identification id="m_bln_ARC_ColumnGrouping"/>
		[DefaultValue(DefaultableBoolean.NotSet)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_GS_P_EnableColumnGrouping")]
		public virtual DefaultableBoolean EnableColumnGrouping
		{
			get
			{
				return this.GetValue(ENABLE_COLUMN_GROUPING, DefaultableBoolean.NotSet);
			}
			set
			{
				SetValue(ENABLE_COLUMN_GROUPING, value);
			}
		}

		#endregion EnableColumnGrouping

		#region InitialRowExpandState

		/// <summary>
		/// Gets or sets a value indicating the initial grouped row expansion state on first load of grouped data.
		/// </summary>
		/// <value>Possible values are 
		/// <see cref="ExpandState.Expanded"/> or <see cref="ExpandState.Collapsed"/>.</value>
		/// <identification id="m_enm_ARC_InitialRowExpandState"/>
		[DefaultValue(ExpandState.Expanded)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_GS_P_InitialRowExpandState")]
		public ExpandState InitialRowExpandState
		{
			get
			{
				return (ExpandState)GetValue(INITIAL_EXPAND_STATE, ExpandState.Expanded);
			}
			set
			{
				SetValue(INITIAL_EXPAND_STATE, value);
			}
		}

		internal ExpandState InitialRowExpandStateResolved
		{
			get
			{
				// A band inherits this setting from its parent only while its own ViewState has no
				// entry under the key. Once the value is set, even to the default, the local value
				// wins. The walk climbs through OwnerCollection.Owner and stops at the root
				// WebHierarchicalDataGrid or at a null band, where the local getter and its
				// default apply. Any band that is not the root must be a Band, or the cast throws.
				// The other resolved properties below follow this same rule.
				if (_band != null && 
					!(_band is WebHierarchicalDataGrid) && 
					ViewState[GroupingSettings.INITIAL_EXPAND_STATE] == null
					)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.InitialRowExpandStateResolved;	
				return this.InitialRowExpandState;
			}

		}

		#endregion InitialRowExpandState


		#region ShowBandInGroupByArea

		/// <summary>
		/// Gets or sets a value indicating whether to show the Band Name together with ColumnHeader in the
		/// GroupBy area of a band in hierarchical grid.
		/// </summary>
		/// <identification id="m_enm_ARC_ShowBandInGroupByArea"/>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_GS_P_ShowBandInGroupByArea")]
		public bool ShowBandInGroupByArea
		{
			get
			{
				return GetValue<bool>(SHOW_BAND_IN_GROUP_BY_AREA, true);
			}
			set
			{
				SetValue(SHOW_BAND_IN_GROUP_BY_AREA, value);
			}
		}

		internal bool ShowBandInGroupByAreaResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid) && ViewState[SHOW_BAND_IN_GROUP_BY_AREA] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.ShowBandInGroupByAreaResolved;
				return this.ShowBandInGroupByArea;
			}

		}

		#endregion ShowBandInGroupByArea

		#region ColumnSettings

		/// <summary>
		/// Determines if the state of the property value requires it to be serialized.
		/// </summary>
		/// <returns>False if the property value is defaulted and does not require serialization, otherwise true.</returns>
		protected bool ShouldSerializeColumnSettings()
		{
			// Returns true unconditionally, so the designer always persists this collection.
			return true;
		}

		/// <summary>
		/// A <see cref="ColumnGroupingSetting"/> instance that 
		/// specifies the column settings for when this grid is alive.
		/// </summary>
		/// <identification id="m_clt_ARC_ColumnSettings"/>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_GS_P_ColumnSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor("Infragistics.Web.UI.Design.GroupedColumnSettingCollectionTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		public ColumnGroupingSettings ColumnSettings
		{
			get 
			{
				// This is always a ColumnGroupingSettings, because the explicit interface getter
				// is the only place the instance is created.
				return ((IColumnSettings)this).ColumnSettings as ColumnGroupingSettings;
			}

		}

		#endregion ColumnSettings

		#region GroupedColumns

		/// <summary>
		/// Determines if the state of the property value requires it to be serialized.
		/// </summary>
		/// <returns>False if the property value is defaulted and does not require serialization, otherwise true.</returns>
		protected bool ShouldSerializeGroupedColumns()
		{
			// Returns true unconditionally, so the designer always persists this collection.
			return true;
		}

		/// <summary>
		/// A <see cref="GroupedColumns"/> collection that specifies the grouped columns.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// By default, the GroupedColumns collection will be empty. The collection identifies the
		/// grouped columns as well as their sort direction (ascending or descending). The collection contains
		/// <see cref="GroupedColumn"/> objects.
		/// </para>
		/// <para class="body">
		/// At run time, adding columns to the GroupedColumns collection is the equivalent of dragging
		/// the column headers into the Group By area of the grid. Removing columns from the GroupedColumns
		/// collection is the equivalent of dragging the column header back to its original location. 
		/// </para>
		/// </remarks>
		/// <identification id="m_clt_ARC_GroupedColumns"/>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor( "Infragistics.Web.UI.Design.GroupedColumnsItemCollectionTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof( UITypeEditor ) )]
		[LocalizedDescription("LD_GS_P_GroupedColumns")]
		public GroupedColumns GroupedColumns
		{
			get
			{
				if (null == _groupedColumns) 
				{					
					_groupedColumns = new GroupedColumns(this);
					// A collection created after tracking has begun must start tracking itself, or
					// changes made to it in this request would not be saved in view state.
					if (((IStateManager)this).IsTrackingViewState)
						((IStateManager)_groupedColumns).TrackViewState();
				}
				return _groupedColumns;
			}
		}

		#endregion GroupedColumns

		#region GroupedRowCssClass

		/// <summary>
		/// Gets or sets a value indicating the CssClass applied to the grouped rows.
		/// </summary>
    	/// <remarks>
		/// <para class="body">
		/// If defined, this cascading style sheet (CSS) class will be used for the appearance of all
		/// grouped rows in the grid. If this property is set to an empty string, default styles are
		/// applied to the rows.
		/// </para>
		/// </remarks>
		/// <identification id="m_str_ARC_GroupedRowCssClass"/>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_GS_P_GroupedRowCssClass")]
		public string GroupedRowCssClass
		{
			get
			{
				return this.GetValue(GROUPED_ROW_CSS_CLASS, string.Empty);
			}
			set
			{
				SetValue(GROUPED_ROW_CSS_CLASS, value);
			}
		}

		internal string GroupedRowCssClassResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid) && ViewState[GroupingSettings.GROUPED_ROW_CSS_CLASS] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.GroupedRowCssClassResolved;	
				return this.GroupedRowCssClass;
			}
			
		}
		#endregion Grouped RowCssClass

		#region GroupedColumnLabelCssClass

		/// <summary>
		/// Gets or sets a value indicating the CSS class for how to style the grouped column label portion of the grouped rows.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If defined, this cascading style sheet (CSS) class will specify the appearance of the portion
		/// of the grouped rows containing the grouped column label.
		/// </para>
		/// </remarks>
		/// <identification id="m_str_ARC_GroupedColumnLabelCssClass"/>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_GS_P_GroupedColumnLabelCssClass")]
		public string GroupedColumnLabelCssClass
		{
			get
			{
				return this.GetValue(GROUPED_COLUMN_CSS_CLASS, string.Empty);
			}
			set
			{
				SetValue(GROUPED_COLUMN_CSS_CLASS, value);
			}
		}

		internal string GroupedColumnLabelCssClassResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid) && ViewState[GroupingSettings.GROUPED_COLUMN_CSS_CLASS] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.GroupedColumnLabelCssClassResolved;
				return this.GroupedColumnLabelCssClass;
			}
			
		}
		#endregion GroupedColumnLabelCssClass

		#region GroupedBandCssClass

		/// <summary>
		/// Gets or sets a value indicating the CSS class for how to style the band name portion of the grouped rows.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If defined, this cascading style sheet (CSS) class will specify the appearance of the portion
		/// of the grouped rows containing the band name.
		/// </para>
		/// </remarks>
		/// <identification id="m_str_ARC_GroupedBandCssClass"/>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_GS_P_GroupedBandCssClass")]
		public string GroupedBandCssClass
		{
			get
			{
				return this.GetValue(GROUPED_BAND_CSS_CLASS, string.Empty);
			}
			set
			{
				SetValue(GROUPED_BAND_CSS_CLASS, value);
			}
		}

		internal string GroupedBandCssClassResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid)
					&& ViewState[GroupingSettings.GROUPED_BAND_CSS_CLASS] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.GroupedBandCssClassResolved;
				return this.GroupedBandCssClass;
			}
			
		}
		#endregion GroupedBandCssClass

		#region ShowRemoveButton

		/// <summary>
		/// Gets or sets a flag indicating if the Remove button is displayed at the right end of the grouped rows.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If set to true, an image button will be present at the right end of the grouped rows.
		/// Clicking the image button will drop the grouped column back into its original
		/// position in the grid, effectively ungrouping the rows. You can customize the appearance
		/// of the image button using the <see cref="RemoveButton"/> property. You can also
		/// provide your own remove button if desired - simply place a control on top of
		/// the grid with its position property set to Absolute and remove the column from
		/// <see cref="GroupingSettings.GroupedColumns"/> when your button is 
		/// clicked.
		/// </para>
		/// <para class="body">
		/// If false, only a thin border will be displayed at the right end of the grouped rows.
		/// </para>
		/// </remarks>
		/// <identification id="m_str_ARC_ShowRemoveButton"/>
		[DefaultValue(true), NotifyParentProperty(true)]
		[LocalizedDescription("LD_GS_P_ShowRemoveButton")]
		public bool ShowRemoveButton
		{
			get
			{
				return GetValue(SHOW_REMOVE_BUTTON, true);
			}
			set
			{
				SetValue(SHOW_REMOVE_BUTTON, value);
			}
		}

		internal bool ShowRemoveButtonResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid) && ViewState[GroupingSettings.SHOW_REMOVE_BUTTON] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.ShowRemoveButtonResolved;
				return this.ShowRemoveButton;
			}
			
		}
		#endregion ShowRemoveButton

		#region RemoveButton

		/// <summary>
		/// Gets a <see cref="GridBehaviorsImageButton"/> object that defines the appearance of the remove button.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property returns a <see cref="GridBehaviorsImageButton"/> object that defines the appearance of the
		/// remove button.
		/// </para>
		/// <para class="note">
		/// <label>Note:</label> Button properties are only used when the <see cref="ShowRemoveButton"/> property
		/// is set to true.
		/// </para>
		/// </remarks>
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GS_P_RemoveButton")]
		public GridBehaviorsImageButton RemoveButton
		{
			get
			{
				if (null == _removeButton)
					this.InitializeRemoveButton();
				return _removeButton;
			}
		}
		
		/// <summary>
		/// This builds a new button on every call and replaces any existing instance. Values are
		/// copied from this object's current button first, or else from the root grid's button.
		/// Bands without a button of their own therefore pick up the grid's alt text and images.
		/// </summary>
		internal GridBehaviorsImageButton InitializeRemoveButton()
		{
            WebHierarchicalDataGrid grid = null;
			
			if (_band != null)
			{
				if (_band is WebHierarchicalDataGrid)
					grid = (WebHierarchicalDataGrid)_band;
				else
				{
					// For a child band, the grid is the band's Owner. A null owner falls through
					// to the branch below.
					grid = ((Infragistics.Web.UI.GridControls.Band)_band).Owner;
				}
			}

			if (grid == null)
			{
				// Reached when there is no band or the band has no owner grid. The button then
				// gets a RunBot built over a null control, and nothing is copied.
				this._removeButton = new GridBehaviorsImageButton(new RunBot((IControlMain)grid),
					string.Empty, SR.GetString("LD_WHDG_RemoveBtnToolTip"));
			}
			else
			{
				GridBehaviorsImageButton removeBtn = new GridBehaviorsImageButton(grid.RunBot, string.Empty, SR.GetString("LD_WHDG_RemoveBtnToolTip"));
            
				// When the bands are in templates, the values are read from the root level.
				// Let's read from the core grid and instance initialize a GridBehaviorsImageButton if possible.
				if (this.HasRemoveButton)
				{
					removeBtn.AltText = this._removeButton.AltText;
					removeBtn.ImageUrl = this._removeButton.ImageUrl;
					removeBtn.HoverImageUrl = this._removeButton.HoverImageUrl;
					removeBtn.PressedImageUrl = this._removeButton.PressedImageUrl;
				}
				else if (grid.GroupingSettings.HasRemoveButton)
				{
					removeBtn.AltText = grid.GroupingSettings.RemoveButton.AltText;
					removeBtn.ImageUrl = grid.GroupingSettings.RemoveButton.ImageUrl;
					removeBtn.HoverImageUrl = grid.GroupingSettings.RemoveButton.HoverImageUrl;
					removeBtn.PressedImageUrl = grid.GroupingSettings.RemoveButton.PressedImageUrl;
				}

				this._removeButton = removeBtn;
			}
			// Default image names are applied only after any copied values have been set.
			this._removeButton.SetupDefaultImages(RemoveBtnImageUrl, RemoveBtnImageUrlHovered, RemoveBtnImageUrlPressed);

			return this._removeButton;
		}
		internal bool HasRemoveButton
		{
			get
			{
				// True once the button exists by any path, including the RemoveButton getter and
				// view state loading.
				return null != _removeButton;
			}
		}

		#endregion RemoveButton

		#region GroupedRowTextMask

		/// <summary>
		/// Gets or sets a string defining the mask for how grouped rows will be rendered.
		/// </summary>
		/// <identification id="m_str_ARC_GroupedRowTextMask"/>
		/// <remarks>
		/// <para class="body">
		/// The mask may contain the following tokens:
		/// <list type="number">
		/// <item>
		/// <p class="body">
		/// The first token refers to the name of the group (e.g. column label).
		/// </p>
		/// </item>
		/// <item>
		/// <p class="body">
		/// The second token refers to the value of the column.
		/// </p>
		/// </item>
		/// <item>
		/// <p class="body">
		/// The third token refers to the number of rows that have this value.
		/// </p>
		/// </item>
		/// </list>
		/// </para>
		/// <para class="body">
		/// The default value for this property is {0}: {1} ({2}).
		/// </para>
		/// </remarks>
		[DefaultValue("{0}: {1} ({2})"), NotifyParentProperty(true)]
		[LocalizedDescription("LD_GS_P_GroupedRowTextMask")]
		public string GroupedRowTextMask
		{
			get
			{
				// The tokens are {0} the group name, {1} the value and {2} the row count. With
				// Country, Spain and 12, the default mask gives "Country: Spain (12)".
				return this.GetValue(GROUPED_ROW_TEXT_MASK, "{0}: {1} ({2})");
			}
			set
			{
				SetValue(GROUPED_ROW_TEXT_MASK, value);
			}
		}

		internal string GroupedRowTextMaskResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid)
					&& ViewState[GroupingSettings.GROUPED_ROW_TEXT_MASK] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.GroupedRowTextMaskResolved;
				return this.GroupedRowTextMask;
			}
			
		}
		#endregion GroupedRowTextMask

		#region IndentationFactor
		
		/// <summary>
		/// Gets or sets a value indicating the number of pixels to indent child rows when hierarchical grouping is used.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If hierarchical grouping has been enabled, the child rows will be indented relative to the parent rows.
		/// This property controls the number of pixels for each level of indentation.
		/// </para>
		/// </remarks>
		/// <identification id="m_int_ARC_IndentationFactor"/>
		[DefaultValue(DefaultIndentFactor), NotifyParentProperty(true)]
		[LocalizedDescription("LD_GS_P_IndentationFactor")]
		public int IndentationFactor
		{
			get
			{
				return this.GetValue(GroupingSettings.INDENTATION_FACTOR, DefaultIndentFactor);
			}
			set
			{
				SetValue(GroupingSettings.INDENTATION_FACTOR, value);
			}
		}

		internal int IndentationFactorResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid)
					&& ViewState[GroupingSettings.INDENTATION_FACTOR] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.IndentationFactorResolved;
				return this.IndentationFactor;
			}
		}
		#endregion IndentationFactor

		#region TopDragIndicatorCssClass
		
		/// <summary>
		/// Gets or sets the CSS class for top drag indication.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <para class="body">
		/// <para class="note">
		/// <B>Note:</B> On drag and drop different visual indicator will be rendered on top
		/// of the current and destination header depending on it’s position. This CSS class
		/// defines the appearance of the visual indicator.
		/// </para>
		/// 
		/// </para>
		/// </remarks>
		/// <identification id="m_prp_ARC_TopDragIndicatorCssClass"/>
		[NotifyParentProperty(true), DefaultValue("")]
		[LocalizedDescription("LD_P_TopDragIndicatorCssClass")]
		public string TopDragIndicatorCssClass 
		{
			get
			{
				return this.GetValue(GroupingSettings.TOP_DRAG_INDICATOR_CSS_CLASS, "");
			}
			set 
			{
				SetValue(GroupingSettings.TOP_DRAG_INDICATOR_CSS_CLASS, value);
			}
		}

		internal string TopDragIndicatorCssClassResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid)
					&& ViewState[GroupingSettings.TOP_DRAG_INDICATOR_CSS_CLASS] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.TopDragIndicatorCssClassResolved;
				return this.TopDragIndicatorCssClass;
			}
		}

		#endregion TopDragIndicatorCssClass

		#region MiddleDragIndicatorCssClass
		
		/// <summary>
		/// Gets or sets the CSS class for middle drag indication.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <para class="body">
		/// <para class="note">
		/// <B>Note:</B> On drag and drop different visual indicator will be rendered on top
		/// of the current and destination header depending on it’s position. This CSS class
		/// defines the appearance of the visual indicator.
		/// </para>
		/// 
		/// </para>
		/// </remarks>
		/// <identification id="m_prp_ARC_MiddleDragIndicatorCssClass"/>
		[NotifyParentProperty(true), DefaultValue("")]
		[LocalizedDescription("LD_P_MiddleDragIndicatorCssClass")]
		public string MiddleDragIndicatorCssClass
		{
			get
			{
				return GetValue(GroupingSettings.MIDDLE_DRAG_INDICATOR_CSS_CLASS, "");
			}
			set 
			{
				SetValue(GroupingSettings.MIDDLE_DRAG_INDICATOR_CSS_CLASS, value);
			}
		}

		internal string MiddleDragIndicatorCssClassResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid)
					&& ViewState[GroupingSettings.MIDDLE_DRAG_INDICATOR_CSS_CLASS] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.MiddleDragIndicatorCssClassResolved;
				return this.MiddleDragIndicatorCssClass;
			}
		}
		#endregion MiddleDragIndicatorCssClass

		#region BottomDragIndicatorCssClass

		/// <summary>
		/// Gets or sets the bottom CSS Drag Indicator class.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <para class="body">
		/// <para class="note">
		/// <B>Note:</B> On drag and drop different visual indicator will be rendered on top
		/// of the current and destination header depending on it’s position. This CSS class
		/// defines the appearance of the visual indicator.
		/// </para>
		/// 
		/// </para>
		/// </remarks>
		/// <identification id="m_prp_ARC_BottomDragIndicatorCssClass"/>
		[NotifyParentProperty(true), DefaultValue("")]
		[LocalizedDescription("LD_P_BottomDragIndicatorCssClass")]
		public string BottomDragIndicatorCssClass 
		{
			get 
			{
				return GetValue(GroupingSettings.BOTTOM_DRAG_INDICATOR_CSS_CLASS, "");
			}
			set 
			{
				SetValue(GroupingSettings.BOTTOM_DRAG_INDICATOR_CSS_CLASS, value);
			}
		}

		internal string BottomDragIndicatorCssClassResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid)
					&& ViewState[GroupingSettings.BOTTOM_DRAG_INDICATOR_CSS_CLASS] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.BottomDragIndicatorCssClassResolved;
				return this.BottomDragIndicatorCssClass;
			}
		}
		#endregion BottomDragIndicatorCssClass
		
		#region DragMarkupCssClass

		/// <summary>
		/// Gets or sets the CSS class for how to style the drag markup (the region that follows the cursor while the user is dragging a column header).
		/// </summary>
		/// <identification id="m_str_ARC_DragMarkupCssClass"/>
		[NotifyParentProperty(true), DefaultValue("")]
		[LocalizedDescription("LD_P_DragMarkupCssClass")]
		public string DragMarkupCssClass
		{
			get
			{
				return GetValue(GroupingSettings.DRAG_MARKUP_CSS_CLASS, "");
			}
			set
			{
				SetValue(GroupingSettings.DRAG_MARKUP_CSS_CLASS, value);
			}
		}

		internal string DragMarkupCssClassResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid)
					&& ViewState[GroupingSettings.DRAG_MARKUP_CSS_CLASS] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.DragMarkupCssClassResolved;
				return this.DragMarkupCssClass;
			}
		}
		#endregion DragMarkupCssClass

		#region AscendingImageUrl
		
		/// <summary>
		/// Gets or sets the URL of the image used to indicate an ascending sort direction.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue("")]
		[LocalizedCategory("LC_Appearance"), UrlProperty()]
		[Editor("Infragistics.Web.UI.Design.GridBehaviorImageBtnUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		[LocalizedDescription("LD_GS_P_AscendingImageUrl")]
		public string AscendingImageUrl 
		{
			get
			{
				return this.GetValue(GroupingSettings.ASCENDING_IMAGE_URL_PROP, string.Empty);
			}
			set
			{
				SetValue(GroupingSettings.ASCENDING_IMAGE_URL_PROP, value);
			}
		}

		internal string AscendingImageUrlResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid)
					&& ViewState[GroupingSettings.ASCENDING_IMAGE_URL_PROP] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.AscendingImageUrlResolved;
				return this.AscendingImageUrl;
			}
		}
		#endregion AscendingImageUrl

		#region DescendingImageUrl

		/// <summary>
		/// Gets or sets the URL of the image used to indicate a descending sort direction.
		/// </summary>
		/// <identification id="m_prp_ARC_DescendingImageUrl"/>
		[NotifyParentProperty(true), DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		[UrlProperty()]
		[Editor("Infragistics.Web.UI.Design.GridBehaviorImageBtnUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedDescription("LD_GS_P_DescendingImageUrl")]
		public string DescendingImageUrl
		{
			get 
			{
				return this.GetValue(GroupingSettings.DESCENDING_IMAGE_URL_PROP, string.Empty);
			}
			set 
			{
				SetValue(GroupingSettings.DESCENDING_IMAGE_URL_PROP, value);
			}
		}

		internal string DescendingImageUrlResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid)
					&& ViewState[GroupingSettings.DESCENDING_IMAGE_URL_PROP] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.DescendingImageUrlResolved;
				return this.DescendingImageUrl;
			}
		}
		#endregion DescendingImageUrl

		#region AscendingImageAltText

		/// <summary>
		/// Gets or sets the text that is displayed when the mouse is paused over an image that is used to indicate an ascending sort direction.
		/// </summary>
		/// <identification id="m_prp_ARC_AscendingImageAltText"/>
		[NotifyParentProperty(true)]
		[DefaultValue("Ascending")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_WDG_S_P_AscendingImageAltText")]
		public string AscendingImageAltText
		{
			get
			{
				// When unset, the text comes from the localized resource, not from the literal in
				// the DefaultValue attribute.
				return this.GetValue(GroupingSettings.ASCENDING_IMAGE_ALT_PROP, SR.GetString("LD_WDG_S_P_AscendingImageToolTip"));
			}
			set
			{
				SetValue(GroupingSettings.ASCENDING_IMAGE_ALT_PROP, value);
			}
		}

		internal string AscendingImageAltTextResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid)
					&& ViewState[GroupingSettings.ASCENDING_IMAGE_ALT_PROP] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.AscendingImageAltTextResolved;
				return this.AscendingImageAltText;
			}
		}
		#endregion AscendingImageAltText

		#region DescendingImageAltText

		/// <summary>
		/// Gets or sets the text that is displayed when the mouse is paused over an image that is used to indicate a descending sort direction.
		/// </summary>
		/// <identification id="m_prp_ARC_DescendingImageAltText"/>
		[NotifyParentProperty(true)]
		[DefaultValue("Descending")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_WDG_S_P_DescendingImageAltText")]
		public string DescendingImageAltText
		{
			get
			{
				// When unset, the text comes from the localized resource, not from the literal in
				// the DefaultValue attribute.
				return this.GetValue(GroupingSettings.DESCENDING_IMAGE_ALT_PROP, SR.GetString("LD_WDG_S_P_DescendingImageToolTip"));
			}
			set
			{
				SetValue(GroupingSettings.DESCENDING_IMAGE_ALT_PROP, value);
			}
		}

		internal string DescendingImageAltTextResolved
		{
			get
			{
				if (_band != null && !(_band is WebHierarchicalDataGrid)
					&& ViewState[GroupingSettings.DESCENDING_IMAGE_ALT_PROP] == null)
					return ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.DescendingImageAltTextResolved;
				return this.DescendingImageAltText;
			}
		}
		#endregion DescendingImageAltText

		#region EnableCellMerging

		/// <summary>
		/// Enables CellMergeing in Groupings
		/// </summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		[LocalizedDescription("LD_GS_P_EnableCellMerging")]
		public virtual bool EnableCellMerging
		{
			get
			{
				return this.GetValue(GroupingSettings.ENABLE_CELL_MERGING, false);
			}
			set
			{
				SetValue(GroupingSettings.ENABLE_CELL_MERGING, value);
			}
		}
		#endregion EnableCellMerging

		#endregion Public Properties

		#region Methods

		/// <summary>
		/// Returns the group equality comparer to use for the specified column key.
		/// </summary>
		/// <param name="columnKey">The column to resolve a comparer for.</param>
		/// <returns>An <see cref="IGroupEqualityComparer"/> instance to use for resolving group equality when 
		/// grouping by the specified column.</returns>
		public IGroupEqualityComparer ResolveGroupComparer(string columnKey)
		{
			// if there is group comparer for this grouping setting's column, return it 
			var columnSetting = ColumnSettings[columnKey];
			if (null != columnSetting && null != columnSetting.GroupComparer)
				return columnSetting.GroupComparer;
			// otherwise return default one
			return _defaultGroupComparer;
		}

		#endregion //Methods

		#region IColumnSettings implementation
		/// <summary>
		/// Gets the settings to apply to the columns used for grouping.
		/// </summary>
		ColumnSettingCollection IColumnSettings.ColumnSettings
		{
			get
			{
				if (null == _settings)
				{
					_settings = new ColumnGroupingSettings();
					// A collection created late joins tracking for the same reason as
					// GroupedColumns, so its changes are saved.
					if (((IStateManager)this).IsTrackingViewState)
						((IStateManager)_settings).TrackViewState();
				}
				return _settings;
			}
		}

		string IColumnSettings.ItemName
		{
			get
			{
				return SR.GetString("ColumnGroupingSettingName");
			}
		}
		#endregion IColumnSettings implementation

		#region ClientObject overrides

		/// <summary>
		/// Save the client properties for this setting instance.
		/// </summary>
		protected override void SaveClientProperties()
		{
			// The keys are names that the client script reads. The numbers passed to
			// ResolveCssClass are role ids looked up by the grid's StyleBot. The same label class
			// is combined with three different roles for the right edge, the middle and the left
			// edge.
			this.WriteClientOnlyProperty("csEnbl", this.EnableColumnGroupingResolved);
			this.WriteClientOnlyProperty("gsTopDrgCss", ResolveCssClass(this.TopDragIndicatorCssClassResolved, 17));
			this.WriteClientOnlyProperty("gsMddlDrgCss", ResolveCssClass(this.MiddleDragIndicatorCssClassResolved, 18));
			this.WriteClientOnlyProperty("gsBtmDrgCss", ResolveCssClass(this.BottomDragIndicatorCssClassResolved, 19));
			this.WriteClientOnlyProperty("gsDrgMarkCss", this.DragMarkupCssClassResolved);
			this.WriteClientOnlyProperty("gsShowRemvBtn", this.ShowRemoveButtonResolved);
			this.WriteClientOnlyProperty("rghtEdgeCss", ResolveCssClass(this.GroupedColumnLabelCssClassResolved, 14));
			this.WriteClientOnlyProperty("midCss", ResolveCssClass(this.GroupedColumnLabelCssClassResolved, 12));
			this.WriteClientOnlyProperty("lftEdgeCss", ResolveCssClass(this.GroupedColumnLabelCssClassResolved, 20));

			// Cell merging
			this.WriteClientOnlyProperty("ecm", this.EnableCellMerging);
			// Cell merging has no user-set class, so only each role's built-in style class is
			// sent.
			this.WriteClientOnlyProperty("mcc", ResolveCssClass(string.Empty, 21));
			this.WriteClientOnlyProperty("mce", ResolveCssClass(string.Empty, 24));


			base.SaveClientProperties();
		}
		
		/// <summary>
		/// Save the Grouping settings control state.
		/// </summary>
		/// <returns></returns>
		protected override object SaveViewState()
		{
			// The slot order is fixed: 0 base state, 1 grouped columns, 2 remove button, 3 column
			// settings. LoadViewState reads the same indexes, so both must change together. A
			// child that was never created saves null, which keeps LoadViewState from creating it.
			return new ArrayList { 
				base.SaveViewState(), 
				_groupedColumns != null ? ((IStateManager)GroupedColumns).SaveViewState() : null,
				_removeButton != null ? ((IStateManager)RemoveButton).SaveViewState() : null,
				_settings != null ? ((IStateManager)ColumnSettings).SaveViewState() : null
			};
		}
		
		/// <summary>
		/// Load saved view state of this object.
		/// </summary>
		/// <param name="state"></param>
		protected override void LoadViewState(object state)
		{
			// Slots are read by index, not in saved order. The getters create each child object on
			// demand before its state is loaded into it. The remove button is loaded last, after
			// the base state, so a button built by InitializeRemoveButton gets its saved values
			// applied over anything it copied.
			ArrayList viewState = (ArrayList)state;
			if (viewState[1] != null)
				((IStateManager)this.GroupedColumns).LoadViewState(viewState[1]);
			if (viewState[3] != null)
				((IStateManager)ColumnSettings).LoadViewState(viewState[3]);
			base.LoadViewState(viewState[0]);
			if (viewState[2] != null)
				((IStateManager)RemoveButton).LoadViewState(viewState[2]);
		}
		
		/// <summary>
		/// Start tracking for changes in view state.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			// Children that already exist start tracking here. Ones created later start tracking
			// in their getters, which check IsTrackingViewState at creation.
			if (((IStateManager)this).IsTrackingViewState)
			{
				if (this._groupedColumns != null) ((IStateManager)this._groupedColumns).TrackViewState();
				if (this._removeButton != null) ((IStateManager)this._removeButton).TrackViewState();
				if (this._settings != null) ((IStateManager)this._settings).TrackViewState();
			}
		}

		/// <summary>
		/// Add grouped columns collection.
		/// </summary>
		/// <param name="collectionList"></param>
		protected override void SaveClientCollections(ArrayList collectionList)
		{
			// The order must match GroupingSettingsClientCollectionIndexes, which
			// LoadClientCollections and LoadClientCollectionsTransactionList use to find the
			// grouped columns and column settings in the posted array.
			base.SaveClientCollections(collectionList);
			collectionList.Add(GroupedColumns);
			collectionList.Add(ColumnSettings);
		}

		/// <summary>
		/// Add removeButton.
		/// </summary>
		/// <param name="propertyObjectList"></param>
		protected override void SaveClientObjects(System.Collections.ArrayList propertyObjectList)
		{
			base.SaveClientObjects(propertyObjectList);
			// LoadClientObjects expects the remove button right after the objects the base class
			// writes, so it must be added after the base call.
			propertyObjectList.Add(this.RemoveButton);
		}

		/// <summary>
		/// Load removeButton.
		/// </summary>
		/// <param name="objects"></param>
		protected override int LoadClientObjects(object[] objects)
		{
			// The base returns the index of the first entry it did not consume. The remove button
			// takes exactly that entry, and the next free index is returned to the caller.
			int retValue = base.LoadClientObjects(objects);
			((IClientState)this.RemoveButton).LoadClientState(objects[retValue] as object[]);
			return retValue + 1;
		}

		/// <summary>
		/// Load grouped columns.
		/// </summary>
		/// <param name="collections"></param>
		protected override void LoadClientCollections(object[] collections)
		{
			//		loop through the collections, match the object to the collections of this instance
			//		if a collection is found, call LoadClientState on it passing in the data, otherwise
			//		create a new instance based on the ItemName for the expected collection and call LoadClientState
			if (collections.Length > 0)
			{
				// Keys are positions in GroupedColumns written as strings, and non-numeric keys
				// are skipped. A position that is negative or past the end does not insert at that
				// position; a new column is appended instead. With 2 columns, key "5" therefore
				// becomes index 2.
				foreach (KeyValuePair<string, object> collectionItem in
					collections[(int)GroupingSettingsClientCollectionIndexes.GroupedColumns] as Dictionary<string, object>)
				{
					
					int ordinal;
					if (int.TryParse(collectionItem.Key, out ordinal))
					{
						GroupedColumn column =
							ordinal >= 0 && ordinal < this.GroupedColumns.Count ? GroupedColumns[ordinal] : null;
						if (null == column)
						{
							column = new GroupedColumn();
							this.GroupedColumns.Add(column);
						}
						if (null != column)
							((IClientState)column).LoadClientProperties(collectionItem.Value as object[]);
					}
					
				}
				foreach (KeyValuePair<string, object> collectionItem in
					collections[(int)GroupingSettingsClientCollectionIndexes.ColumnSettings] as  Dictionary<string, object>)
				{
					// Column settings are matched by column key. An unknown key creates a setting
					// with that key before its properties are loaded.
					ColumnGroupingSetting setting = ColumnSettings[collectionItem.Key];
					if (null == setting)
					{
						setting = new ColumnGroupingSetting();
						setting.ColumnKey = collectionItem.Key;
						ColumnSettings.Add(setting);
					}
					if (null != setting)
						((IClientState)setting).LoadClientProperties(collectionItem.Value as object[]);
				}
			}
		}

		/// <summary>
		/// Loads the client data when a transaction is executed.
		/// </summary>
		/// <param name="collections">GroupedColumns collection.</param>
		protected override void LoadClientCollectionsTransactionList(object[] collections)
		{
			base.LoadClientCollectionsTransactionList(collections);
			
			// In a transaction, only the existence of each grouped column is restored. A missing
			// key adds a new column with that key, and no other posted properties are applied
			// here. Each value must be an object[] that holds the key at its ColumnKey index, or
			// the cast throws.
			if (collections[(int)GroupingSettingsClientCollectionIndexes.GroupedColumns] is Dictionary<string, object> 
				&& ((Dictionary<string, object>)collections[(int)GroupingSettingsClientCollectionIndexes.GroupedColumns]).Count > 0)
			{
				Dictionary<string, object> cols = (Dictionary<string, object>)collections[(int)GroupingSettingsClientCollectionIndexes.GroupedColumns];
				
				foreach (KeyValuePair<string, object> key in cols)
				{
					object[] changes = (object[])key.Value;
					GroupedColumn column = GroupedColumns[(string)changes[(int)GroupedColumnClientPropertyIndexes.ColumnKey]];
					if (null == column)
					{
						column = new GroupedColumn((string)changes[(int)GroupedColumnClientPropertyIndexes.ColumnKey]);
						this.GroupedColumns.Add(column);
					}
				}
			}

			if (collections[(int)GroupingSettingsClientCollectionIndexes.ColumnSettings] is Dictionary<string, object> 
				&& ((Dictionary<string, object>)collections[(int)GroupingSettingsClientCollectionIndexes.ColumnSettings]).Count > 0)
			{
				Dictionary<string, object> cols = (Dictionary<string, object>)collections[(int)GroupingSettingsClientCollectionIndexes.ColumnSettings];

				foreach (KeyValuePair<string, object> key in cols)
				{
					object[] changes = (object[])key.Value;
					// Each column-setting change carries one positional property: a property index
					// and its new value. They are applied to the setting for the given key, and
					// the setting is created first if it is absent.
					ColumnGroupingSetting setting = ColumnSettings[(string)changes[(int)ColumnGroupingSettingClientPropertyIndexes.ColumnKey]];
					if (null == setting)
					{
						setting = new ColumnGroupingSetting();
						setting.ColumnKey = (string)changes[(int)ColumnGroupingSettingClientPropertyIndexes.ColumnKey];
						ColumnSettings.Add(setting);
					}
					if (null != setting)
						((IClientState)setting).LoadPositionalProperty((int)changes[(int)ColumnGroupingSettingClientPropertyIndexes.ClassProperty], changes[(int)ColumnGroupingSettingClientPropertyIndexes.Value]);
				}
			}
		}
		#endregion ClientObject overrides

		#region Private Methods

		#region ResolveCssClass

		/// <summary>
		/// Resolves the CSS class for a property.
		/// </summary>
		/// <param name="propertyClass">Property class defined through a property.</param>
		/// <returns>Property class and needed created classes.</returns>
		private string ResolveCssClass(string propertyClass, int role)
		{
			// Needs a non-null band. A child band is cast to Band to reach its owning grid.
			WebHierarchicalDataGrid grid = null;
			if (_band is WebHierarchicalDataGrid)
				grid = (WebHierarchicalDataGrid)_band;
			else
			{
				grid = ((Infragistics.Web.UI.GridControls.Band)_band).Owner;
			}

			// The grid's built-in style class for the role always comes first. A non-empty
			// property class is appended after a space, so "A" plus "B" gives "A B". Null or empty
			// adds nothing.
			string styleClass = grid.RunBot.StyleBot.GetStyleClassString(role);

			if (null != propertyClass && propertyClass.Length > 0)
				styleClass = styleClass + " " + propertyClass;

			return styleClass;
		}

		#endregion ResolveCssClass

		#region Band

		/// <summary>
		/// Gets the <see cref="Band"/> instance that owns this type of settings.
		/// </summary>
		internal IBand Band
		{
			get
			{
				return this._band;
			}
		}
		#endregion Band

		#region EnableColumnGroupingResolved

		internal bool EnableColumnGroupingResolved
		{
			get
			{
				// Unlike the other resolved settings, this one inherits when the value is NotSet
				// rather than when the ViewState key is missing, so explicitly setting NotSet
				// still inherits. With no band, or at the root grid, NotSet means grouping is
				// allowed.
				if (DefaultableBoolean.NotSet == this.EnableColumnGrouping)
				{
					return _band == null || _band is WebHierarchicalDataGrid || ((Infragistics.Web.UI.IBand)((Infragistics.Web.UI.GridControls.Band)_band).OwnerCollection.Owner).GroupingSettings.EnableColumnGroupingResolved;
				}
				else
				{
					if (DefaultableBoolean.True == this.EnableColumnGrouping)
						return true;
					return false;
				}
			}
		}
		#endregion EnableColumnGroupingResolved

		#region GetBandFromAddress

		/// <summary>
		/// Gets the band instance from the band address specified.
		/// </summary>
		/// <param name="whdg"><see cref="WebHierarchicalDataGrid"/> instance.</param>
		/// <param name="bandAdr">Band address.</param>
		/// <returns><see cref="IBand"/> interface.</returns>
		private IBand GetBandFromStringAddress(WebHierarchicalDataGrid whdg, string bandAdr)
		{
			// The address is a list of indexes joined by '_'. The first segment is ignored and
			// always stands for the root grid; each later segment indexes the Bands of the band
			// before it, so "0_2_1" resolves to whdg.Bands[2].Bands[1]. A string with no '_'
			// returns the grid itself. A non-numeric later segment makes Int32.Parse throw, and a
			// null address fails at Split.
			string[] bands = bandAdr.Split('_');
			IBand ret = null;
			for (int i=0; i < bands.Length; i++)
			{
				if (i == 0)
					ret = whdg;
				else
					ret = ret.Bands[Int32.Parse(bands[i])];
			}
			return ret;
		}
		#endregion GetBandFromAddress

		#region ResetForGrouping

		/// <summary>
		/// Resets the grid downward starting at the GridView to prepare for a band header and footer arrangement.
		/// </summary>
		/// <param name="whdg">The <see cref="WebHierarchicalDataGrid"/> to reset.</param>
		private void ResetGridViewForGrouping(WebHierarchicalDataGrid whdg)
		{
			// If this is a virtual page, we need to reset only as far as the GridView.
			// Once this was done and we need to beforce a SqlDataSource databind because the data
			// has to be resorted, we need to clear the records. I dtried to put this code inside the Select()
			// method, it didn't work as well as clearing the records here.

			whdg.GridView.PartialResetToDefault();
			// Clearing the records makes the next bind fetch and re-sort the data instead of
			// reusing the current records. ProcessCallBack calls this after every accepted
			// grouping change and before raising the changed event.
			whdg.GridView.RequireRecordsClear = true;

			// We have this call here so that when paging events are hooked up,
			// the grid can navigate correctly over either of the fixed headers tables by
			// performing a data bind.
			whdg.GridView.RequireDataBinding(true);
		}
		#endregion ResetForGrouping

		#endregion Private Methods


        public override string ToString() { return string.Empty; }
}
}
