#region Using Statements
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using SR = Infragistics.Web.UI.SR;

#endregion // Using Statements

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Represents a band of a <see cref="WebHierarchicalDataGrid"/>. 
	/// </summary>
	public class Band : ObjectBase, IBand, ICollectionObject
	{
		#region Events

        /// <summary>
        /// Handlers live in BehaviorEvents, keyed by these objects. Only reference identity
        /// matters, so each event needs its own instance, and code raising an event must use the
        /// same field.
        /// </summary>
        internal static readonly object EventColumnMovedID = new object();
        internal static readonly object EventColumnResizedID = new object();
        
        internal static readonly object EventRowUpdatingID = new object();
        internal static readonly object EventRowUpdatedID = new object();
        internal static readonly object EventRowDeletingID = new object();
        internal static readonly object EventRowDeletedID = new object();
        internal static readonly object EventRowAddingID = new object();
        internal static readonly object EventRowAddedID = new object();

        internal static readonly object EventCalculateCustomSummaryID = new object();
        internal static readonly object EventCalculateSummaryID = new object();
        internal static readonly object EventSummaryCalculatedID = new object();

        internal static readonly object EventDataFilteringID = new object();
        internal static readonly object EventDataFilteredID = new object();
        internal static readonly object EventPopulateUniqueFilterValuesID = new object();

        internal static readonly object EventPageChangedID = new object();

        internal static readonly object EventColumnSortedID = new object();

        /// <summary>
		/// Fires when one of the columns of a <see cref="WebHierarchicalDataGrid"/> band has been moved.
		/// </summary>
        [GridBehavior(typeof(ColumnMoving))]
        [DisplayName("ColumnMoving.ColumnMoved")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_E_ColumnMoved")]
        public event ColumnMovedEventHandler ColumnMoved
        {
            add { BehaviorEvents.AddHandler(EventColumnMovedID, value); }
            remove { BehaviorEvents.RemoveHandler(EventColumnMovedID, value); }
        }

        /// <summary>
        /// Fires when one of the columns of a <see cref="WebHierarchicalDataGrid"/> band has been resized.
        /// </summary>
        [GridBehavior(typeof(ColumnResizing))]
        [DisplayName("ColumnResizing.ColumnResized")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_E_ColumnResized")]
        public event ColumnResizedEventHandler ColumnResized
        {
            add { BehaviorEvents.AddHandler(EventColumnResizedID, value); }
            remove { BehaviorEvents.RemoveHandler(EventColumnResizedID, value); }
        }

        #region Editing Events

        /// <summary>
        /// Occurs before a row is updated.
        /// </summary>
        [GridBehavior(typeof(EditingCore))]
        [DisplayName("EditingCore.RowUpdating")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_Updating_E_RowUpdating")]
        public event RowUpdatingHandler RowUpdating
        {
            add { BehaviorEvents.AddHandler(EventRowUpdatingID, value); }
            remove { BehaviorEvents.RemoveHandler(EventRowUpdatingID, value); }
        }

        /// <summary>
        /// Occurs after a row is updated.
        /// </summary>
        [GridBehavior(typeof(EditingCore))]
        [DisplayName("EditingCore.RowUpdated")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_Updating_E_RowUpdated")]
        public event RowUpdatedHandler RowUpdated
        {
            add { BehaviorEvents.AddHandler(EventRowUpdatedID, value); }
            remove { BehaviorEvents.RemoveHandler(EventRowUpdatedID, value); }
        }

        /// <summary>
        /// Occurs before a row is deleted.
        /// </summary>
        [GridBehavior(typeof(EditingCore))]
        [DisplayName("EditingCore.RowsDeleting")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_Deleting_E_RowDeleting")]
        public event RowDeletingHandler RowsDeleting
        {
            add { BehaviorEvents.AddHandler(EventRowDeletingID, value); }
            remove { BehaviorEvents.RemoveHandler(EventRowDeletingID, value); }
        }

        /// <summary>
        /// Occurs after a row is deleted.
        /// </summary>
        [GridBehavior(typeof(EditingCore))]
        [DisplayName("EditingCore.RowDeleted")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_Deleting_E_RowDeleted")]
        public event RowDeletedHandler RowDeleted
        {
            add { BehaviorEvents.AddHandler(EventRowDeletedID, value); }
            remove { BehaviorEvents.RemoveHandler(EventRowDeletedID, value); }
        }

        /// <summary>
        /// Occurs before a row is added.
        /// </summary>
        [GridBehavior(typeof(EditingCore))]
        [DisplayName("EditingCore.RowAdding")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_AddNewRow_E_RowAdding")]
        public event RowAddingHandler RowAdding
        {
            add { BehaviorEvents.AddHandler(EventRowAddingID, value); }
            remove { BehaviorEvents.RemoveHandler(EventRowAddingID, value); }
        }

        /// <summary>
        /// Occurs after a row is added.
        /// </summary>
        [GridBehavior(typeof(EditingCore))]
        [DisplayName("EditingCore.RowAdded")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_AddNewRow_E_RowAdded")]
        public event RowAddedHandler RowAdded
        {
            add { BehaviorEvents.AddHandler(EventRowAddedID, value); }
            remove { BehaviorEvents.RemoveHandler(EventRowAddedID, value); }
        }

        /// <summary>
        /// Occurs when a custom summary has to be calculated.
        /// </summary>
        [GridBehavior(typeof(SummaryRow))]
        [DisplayName("SummaryRow.CalculateCustomSummary")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_E_CalculateCustomSummary")]
        public event CalculateCustomSummaryHandler CalculateCustomSummary
        {
            add { BehaviorEvents.AddHandler(EventCalculateCustomSummaryID, value); }
            remove { BehaviorEvents.RemoveHandler(EventCalculateCustomSummaryID, value); }
        }

        /// <summary>
        /// Occurs when a standard summary has to be calculated.
        /// </summary>
        [GridBehavior(typeof(SummaryRow))]
        [DisplayName("SummaryRow.CalculateSummary")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_E_CalculateSummary")]
        public event CalculateCustomSummaryHandler CalculateSummary
        {
            add { BehaviorEvents.AddHandler(EventCalculateSummaryID, value); }
            remove { BehaviorEvents.RemoveHandler(EventCalculateSummaryID, value); }
        }

        /// <summary>
        /// Occurs after summary has been calculated.
        /// </summary>
        [GridBehavior(typeof(SummaryRow))]
        [DisplayName("SummaryRow.SummaryCalculated")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_E_SummaryCalculated")]
        public event SummaryCalculatedHandler SummaryCalculated
        {
            add { BehaviorEvents.AddHandler(EventSummaryCalculatedID, value); }
            remove { BehaviorEvents.RemoveHandler(EventSummaryCalculatedID, value); }
        }

        /// <summary>
        /// Occurs when data filtering has to be executed.
        /// </summary>
        [GridBehavior(typeof(Filtering))]
        [DisplayName("Filtering.DataFiltering")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_E_DataFiltering")]
        public event DataFilteringHandler DataFiltering
        {
            add { BehaviorEvents.AddHandler(Band.EventDataFilteringID, value); }
            remove { BehaviorEvents.RemoveHandler(Band.EventDataFilteringID, value); }
        }

        /// <summary>
        /// Occurs after data is filtered.
        /// </summary>
        [GridBehavior(typeof(Filtering))]
        [DisplayName("Filtering.DataFiltered")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_E_DataFiltered")]
        public event DataFilteredHandler DataFiltered
        {
            add { BehaviorEvents.AddHandler(Band.EventDataFilteredID, value); }
            remove { BehaviorEvents.RemoveHandler(Band.EventDataFilteredID, value); }
        }

        /// <summary>
        /// Occurs when unique filter values must be populated.
        /// </summary>
        [GridBehavior(typeof(Filtering))]
        [DisplayName("Filtering.PopulateUniqueFilterValues")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_E_PopulateUniqueFilterValues")]
        public event PopulateUniqueFilterValuesHandler PopulateUniqueFilterValues
        {
            add { BehaviorEvents.AddHandler(Band.EventPopulateUniqueFilterValuesID, value); }
            remove { BehaviorEvents.RemoveHandler(Band.EventPopulateUniqueFilterValuesID, value); }
        }

        /// <summary>
        /// Fires when page is switched to an other.
        /// </summary>
        [GridBehavior(typeof(Paging))]
        [DisplayName("Paging.PageIndexChanged")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_E_PageIndexChanged")]
        public event PageIndexChangedHandler PageIndexChanged
        {
            add { BehaviorEvents.AddHandler(Band.EventPageChangedID, value); }
            remove { BehaviorEvents.RemoveHandler(Band.EventPageChangedID, value); }
        }

        #endregion //Editing Events

        /// <summary>
        /// Fires when one or more of the columns is sorted either by the end-user or programmatically
        /// </summary>
        [GridBehavior(typeof(Sorting))]
        [DisplayName("Sorting.ColumnSorted")]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WDG_E_ColumnSorted")]
        public event ColumnSortedHandler ColumnSorted
        {
            add { BehaviorEvents.AddHandler(Band.EventColumnSortedID, value); }
            remove { BehaviorEvents.RemoveHandler(Band.EventColumnSortedID, value); }
        }

		#endregion // Events

		#region Private Members

		private BandCollection _ownerCollection;
		private BandCollection _bands;
		private BandBehaviors _behaviors;
		private GridFieldCollection _columnsCollection;
		private WebHierarchicalDataGrid _owner;
        private GridBehaviorsImageButton _expandButton;
		private GridBehaviorsImageButton _collapseButton;
		private bool _isSelfReference;
		private GroupingSettings _groupingSettings;
		private DataGridAutoPostBackFlags _autoPostBackFlags;
		private EventHandlerList _events;
		private bool? _enableEmptyRowIslands;
		private bool? _enableChildlessRowsPopulation;
		private GridBehaviorEvents.RegisterScriptsHandler _registerScripts;

		internal WebHierarchicalDataGrid Owner { get { return OwnerInternal; } }

		private WebHierarchicalDataGrid OwnerInternal
		{
			get
			{
				// Resolves lazily from the owning collection's main control. It stays null until
				// the band is in a collection whose main control is a WebHierarchicalDataGrid.
				if (_owner == null && _ownerCollection != null)
				{
					_owner = _ownerCollection.ControlMain as WebHierarchicalDataGrid;
				}
				return _owner;
			}
			set
			{
				// Only the first change from no owner to an owner rebuilds the buttons, so they
				// pick up the owner's RunBot and image settings. Later assignments just replace
				// the reference.
				bool needReInitializeButtons = false;
				if (_owner == null && value != null)
				{
					needReInitializeButtons = true;
				}
				_owner = value;
				if (needReInitializeButtons)
				{
					// Checks the field so that a band without child bands does not get an empty
					// collection created here.
					if (_bands != null && Bands.ControlMain == null)
					{
						Bands.ControlMain = Owner;
					}
					ReInitializeBehaviorButtons();
				}
			}
		}

		/// <summary>
		/// Rebuilds only buttons that were already created. Buttons created later read the owner on
		/// first access.
		/// </summary>
		internal void ReInitializeBehaviorButtons()
		{
			if (_expandButton != null)
			{
				InitializeExpandButton();
			}
			if (_collapseButton != null)
			{
				InitializeCollapseButton();
			}
			// Reading GroupingSettings creates the settings object if it does not exist yet.
			if (this.GroupingSettings.HasRemoveButton)
			{
				this.GroupingSettings.InitializeRemoveButton();
			}
		}

		#endregion // Private Members

		#region Internal Properties

		/// <summary>
		/// Created on first use, so bands without handlers carry no list.
		/// </summary>
		internal EventHandlerList BehaviorEvents
		{
			get
			{
				if (_events == null)
				{
					_events = new EventHandlerList();
				}
				return _events;
			}
		}

		#endregion // Internal Properties

		#region Public Methods

		#region Property Methods

		#region Basic configuration

        /// <summary>
        /// These state-bag keys identify saved values. Each must stay unique within the band and
        /// keep its value; otherwise state saved on one request is read into the wrong property on
        /// the next.
        /// </summary>
        internal const string KEY_KEY = "B0";

		/// <summary>
        /// Gets or Sets a unique key identifier of the band.
        /// </summary>
        /// <seealso cref="WebHierarchicalDataGrid"/>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_WHDG_P_Key")]
        [DefaultValue("")]
        public string Key
        {
            get { return GetValue<string>(KEY_KEY, string.Empty); }
            set { SetValue(KEY_KEY, value); }
        }

        internal const string DATA_MEMBER_KEY = "B8";

		/// <summary>
		/// Gets a value indicating which data source the control will be bound to.
		/// </summary>
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
		[LocalizedDescription("LD_HDBCM_P_DataMember")]
		public string DataMember 
		{ 
			get { return GetValue<string>(DATA_MEMBER_KEY, string.Empty); }
			set { SetValue(DATA_MEMBER_KEY, value); } 
		}

        internal const string DATA_KEY_FIELDS_KEY = "B13";

        /// <summary>
        /// Gets or sets a semicolon separated list of field names that uniquely identify rows in the <see cref="HierarchicalDataGridView.Rows"/> collection. For example, a primary key field name or names from a database record.
        /// </summary>
        /// <remarks>
        /// <p class="body">The primary use of the <b>DataKeyFields</b> property is to provide access to primary key field names in the <see cref="Infragistics.Web.UI.Framework.EditPanelManager"/> when editing and updating rows. 
        /// Any properties that have been set on the Band or WebHierarchicalDataGrid can be accessed in the <see cref="Infragistics.Web.UI.Framework.EditPanelManager.FieldSchema"/> using the expression "<b>Band.<i>PropertyName</i></b>" or "<b>Control.<i>PropertyName</i></b>" respectively.</p>
        /// <p class="body">The DataKeyFields property allows you to specify the field values to store for each row in the <see cref="HierarchicalDataGridView.Rows"/> collection. This property, when set, causes the control to internally copy the items in the data source into a client array for rapid retrieval when client code requires access to a specific record in the underlying data source.</p>
        /// <p class="body">The DataKeyFields property is typically used to store the primary key for each row of the data source. The primary key is a value that can be used as a unique identifier for both paging and editing and is often prefered over other columns that are displayed in the grid. Although the control does not limit you to entering only one field name in this property (multiple names can be separated by commas). If the control is bound to a data source that represent a database, the DataKeyFields property should be set to its primary key field. For example, in XML file in which each record in the Customers file is identified by a unique value in its Cust_ID element, the appropriate value for the DataKeyFields property of the control is Cust_ID.</p>
        /// <note type="note">If you use the <see cref="GridField.DataFieldName"/> property to rename GridField columns or to repeat the same data field in different GridField columns, you must also explicitly set the DataKeyFields property to reference the original data source field name. The important point here is that you should not change the value of the GridField's DataField property if it is used as a primary key. Instead use the <b>HeaderText</b> and the <b>DataFieldName</b> properties of the GridField for that purpose.</note>
        /// </remarks>
        /// <seealso cref="GridField.DataField"/> <seealso cref="GridField.HeaderText"/>
        /// <seealso cref="WebHierarchicalDataGrid.AutoGenerateColumns"/> <seealso cref="WebHierarchicalDataGrid"/> <seealso cref="Infragistics.Web.UI.Framework.EditPanelManager"/> <seealso cref="Infragistics.Web.UI.Framework.EditPanelManager.FieldSchema"/>
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        [Editor("Infragistics.Web.UI.Design.BandSchemaDropDownUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_WDG_P_DataKeyFields")]
        public virtual string DataKeyFields
        {
            get { return GetValue<string>(DATA_KEY_FIELDS_KEY, string.Empty); }
            set { SetValue(DATA_KEY_FIELDS_KEY, value); }
        }

        
		/// <summary>
        /// Gets or sets a value indicating if the band is a self referencing band.
        /// </summary>
        /// <remarks>
        /// To define a self referencing band set its IsSelfReference property to True 
        /// and bind its parent band to its Data field.
        /// </remarks>
        [DefaultValue(false)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_WHDG_P_IsSelfReference")]
        public virtual bool IsSelfReference
        {
            // Kept in a plain field, not the state bag, so this value is not part of the view
            // state saved by this class.
            get { return _isSelfReference; }
            set
            {
                _isSelfReference = value;
            }
        }

        internal const string AUTOGENERATECOLUMNS_KEY = "B15";

        /// <summary>
        /// Applies to child bands only. 
        /// When set to <b>false</b>, it controls the autogeneration of columns for the band. See 
        /// <see cref="WebHierarchicalDataGrid.AutoGenerateColumns"/>. By default, this 
        /// property is set to <b>true</b>.
        /// </summary>
        [LocalizedCategory("LC_Data")]        
        [LocalizedDescription("LD_WDG_P_AutoGenerateColumns")]
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public virtual bool AutoGenerateColumns
        {
            get { return GetValue<bool>(AUTOGENERATECOLUMNS_KEY, true); }
            set { SetValue(AUTOGENERATECOLUMNS_KEY, value); }
        }


		/// <summary>
		/// Gets the owning band collection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BandCollection OwnerCollection { get { return _ownerCollection; } }

		#endregion // Basic configuration

		#region LayoutSettings

		#endregion // LayoutSettings

        #region DataSettings

        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BandCollection Bands
        {
            get
            {
                // Created on first use with this band as parent. If the band is already tracking,
                // the new collection tracks too, so changes made after creation are saved. The
                // Columns, Behaviors and GroupingSettings getters follow the same pattern.
                if (_bands == null)
                {
                    _bands = new BandCollection();
                    _bands.InitializeReferences(this.Owner, this);
                    if (IsTrackingViewState)
                    {
                        ((IStateManager)_bands).TrackViewState();
                    }
                }
                return _bands;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasBands
        {
            // Tells whether child bands exist without creating the collection, as the Bands getter
            // would.
            get { return _bands != null; }
        }
        #endregion // DataSettings       

        #region GridBehaviorSettings

        /// <summary>
        /// Gets the <see cref="GridBehaviorsImageButton"/> instance for the <b>Expand</b> button, 
        /// if the control is hierarchical. 
        /// </summary>
        [NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WHDG_P_ExpandButton")]
        public GridBehaviorsImageButton ExpandButton
        {
            get
            {
                if (_expandButton == null)
                {
                    InitializeExpandButton();
                }
                return _expandButton;
            }
        }

        /// <summary>
        /// Without an owner, the button gets a RunBot built from a null owner; it is rebuilt once
        /// an owner is assigned (see OwnerInternal). With an owner, this band's own alt text and
        /// image URLs take precedence over the owner's, which apply only when the band has no
        /// button yet.
        /// </summary>
        private void InitializeExpandButton()
        {
            if (this.Owner == null)
            {
                _expandButton = new GridBehaviorsImageButton(new RunBot(Owner), PersistedPropertyNames.ExpansionColumnButtonID, SR.GetString("LD_WHDG_ExpandBtnToolTip"));
            }
            else
            {
                GridBehaviorsImageButton newButton = new GridBehaviorsImageButton(this.Owner.RunBot, PersistedPropertyNames.ExpansionColumnButtonID, SR.GetString("LD_WHDG_ExpandBtnToolTip"));
                if (_expandButton != null)
                {
                    newButton.AltText = _expandButton.AltText;
                    newButton.ImageUrl = _expandButton.ImageUrl;
                    newButton.HoverImageUrl = _expandButton.HoverImageUrl;
                    newButton.PressedImageUrl = _expandButton.PressedImageUrl;
                }
                else if (Owner.HasExpandButton)
                {
                    newButton.AltText = Owner.ExpandButton.AltText;
                    newButton.ImageUrl = Owner.ExpandButton.ImageUrl;
                    newButton.HoverImageUrl = Owner.ExpandButton.HoverImageUrl;
                    newButton.PressedImageUrl = Owner.ExpandButton.PressedImageUrl;
                }
                _expandButton = newButton;
            }
            // Default image names are applied last, after any copied values.
            _expandButton.SetupDefaultImages("ighg_Expand.gif", "ighg_ExpandHover.gif", "ighg_ExpandPressed.gif");
        }


		/// <summary>
		/// Gets the <see cref="GridBehaviorsImageButton"/> instance for the <b>Collapse</b> button, 
		/// if the control is hierarchical. 
		/// </summary>
		/// <seealso cref="ExpandButton"/>
        [NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WHDG_P_CollapseButton")]
        public GridBehaviorsImageButton CollapseButton
        {
            get 
            {
                if (_collapseButton == null)
                {
					InitializeCollapseButton();
                }
                return _collapseButton; 
            }
        }

		/// <summary>
		/// Same rules as InitializeExpandButton, applied to the collapse button.
		/// </summary>
		private void InitializeCollapseButton()
		{
			if (this.Owner == null)
			{
				_collapseButton = new GridBehaviorsImageButton(new RunBot((IControlMain)this.Owner), PersistedPropertyNames.CollapseColumnButtonID, SR.GetString("LD_WHDG_CollapseBtnToolTip"));
			}
			else
			{
				GridBehaviorsImageButton newButton = new GridBehaviorsImageButton(this.Owner.RunBot, PersistedPropertyNames.CollapseColumnButtonID, SR.GetString("LD_WHDG_CollapseBtnToolTip"));
				if (_collapseButton != null)
				{
					newButton.AltText = _collapseButton.AltText;
					newButton.ImageUrl = _collapseButton.ImageUrl;
					newButton.HoverImageUrl = _collapseButton.HoverImageUrl;
					newButton.PressedImageUrl = _collapseButton.PressedImageUrl;
				}
				else if (Owner.HasCollapseButton)
				{
					newButton.AltText = Owner.CollapseButton.AltText;
					newButton.ImageUrl = Owner.CollapseButton.ImageUrl;
					newButton.HoverImageUrl = Owner.CollapseButton.HoverImageUrl;
					newButton.PressedImageUrl = Owner.CollapseButton.PressedImageUrl;
				}
				_collapseButton = newButton;
			}
			_collapseButton.SetupDefaultImages("ighg_Collapse.gif", "ighg_CollapseHover.gif", "ighg_CollapsePressed.gif");
		}

		/// <summary>
		/// Gets the settings related to grouping and the actions performed when a group is beying moved/expanded/collapsed
		/// </summary>
        /// <seealso cref="GroupingSettings"/>
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
		public GroupingSettings GroupingSettings
		{
			get
			{
				if (_groupingSettings == null)
				{
					_groupingSettings = new GroupingSettings(this);
					if (IsTrackingViewState)
					{
						((IStateManager)_groupingSettings).TrackViewState();
					}
				}
				return _groupingSettings;
			}
		}

		#endregion // GridBehaviorSettings

		#region Appearance

        internal const string ALT_ITEM_CSS_KEY = "B1";

		/// <summary>
		/// CustomizeGets or Sets the alt row CSS class that is being applied to the alternating rows
		/// </summary>
		/// <remarks>
		/// <p class="body">CSS class should exist and should be defined either the inline StyleSheet 
		/// providing an existing classname, otherwise ignored.</p>
		/// </remarks>
        [LocalizedCategory("LC_Appearance")]        
        [LocalizedDescription("LD_WDG_P_AltItemCssClass")]
		[DefaultValue("")]
		public string AltItemCssClass
		{ 
			get
			{ 
                // Until a value is stored for this key, the grid-level setting is returned. With
                // no owner, the stored value or an empty string is returned. The CSS, CellSpacing,
                // ShowFooter and ShowHeader getters below follow the same fallback.
                if (!HasValue(ALT_ITEM_CSS_KEY) && Owner != null)
				{
					return this.Owner.AltItemCssClass;
				}
				return GetValue<string>(ALT_ITEM_CSS_KEY, string.Empty);  
			}
			set { SetValue(ALT_ITEM_CSS_KEY, value); } 
		}

        internal const string FOOTER_CAPTION_CSS_KEY = "B2";

		/// <summary>
		/// CustomizeGets or Sets the Footer text CSS class that is being applied to the footer text
		/// </summary>
		/// <remarks>
		/// <p class="body">CSS class should exist and should be defined either the inline StyleSheet 
		/// providing an existing classname, otherwise ignored.</p>
		/// </remarks>
        [LocalizedCategory("LC_Appearance")]        
        [LocalizedDescription("LD_WDG_P_FooterCssClass")]
        [DefaultValue("")]
        public string FooterCaptionCssClass
        {
            get
            { 
                if (!HasValue(FOOTER_CAPTION_CSS_KEY) && Owner != null)
				{
					return this.Owner.FooterCaptionCssClass;
				}
				return GetValue<string>(FOOTER_CAPTION_CSS_KEY, string.Empty);  
			}
			set { SetValue(FOOTER_CAPTION_CSS_KEY, value); } 
		}

        internal const string HEADER_CAPTION_CSS_KEY = "B3";

		/// <summary>
		/// CustomizeGets or Sets the Header text CSS class that is being applied to the header text
		/// </summary>
		/// <remarks>
		/// <p class="body">CSS class should exist and should be defined either the inline StyleSheet 
		/// providing an existing classname, otherwise ignored.</p>
		/// </remarks>
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]        
        [LocalizedDescription("LD_WDG_P_HeaderCssClass")]
        public string HeaderCaptionCssClass
		{ 
			get
			{ 
                if (!HasValue(HEADER_CAPTION_CSS_KEY) && Owner != null)
				{
					return this.Owner.HeaderCaptionCssClass;
				}
				return GetValue<string>(HEADER_CAPTION_CSS_KEY, string.Empty);  
			}
			set { SetValue(HEADER_CAPTION_CSS_KEY, value); } 
		}

        internal const string ITEM_CSS_KEY = "B4";

		/// <summary>
		/// CustomizeGets or Sets the item CSS class that is being applied to the rows
		/// </summary>
		/// <remarks>
		/// <p class="body">CSS class should exist and should be defined either the inline StyleSheet 
		/// providing an existing classname, otherwise ignored.</p>
		/// </remarks>
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]        
        [LocalizedDescription("LD_WDG_P_ItemCssClass")]
        public string ItemCssClass
		{ 
			get
			{ 
                if (!HasValue(ITEM_CSS_KEY) && Owner != null)
				{
					return this.Owner.ItemCssClass;
				}
				return GetValue<string>(ITEM_CSS_KEY, string.Empty);  
			}
			set { SetValue(ITEM_CSS_KEY, value); } 
		}

        internal const string EXPANDABLE_AREA_CSS_KEY = "B9";

		/// <summary>
		/// Customizes appearance of the expanded rows (Owner.ExpandableAreaCssClass).
		/// </summary>
		/// <remarks>
		/// <p class="body">CSS class should exist and should be defined either the inline StyleSheet 
		/// providing an existing classname, otherwise ignored.</p>
		/// </remarks>
		/// <seealso cref="WebDataGrid.ExpandableAreaCssClass"/>
        [DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WHDG_P_ExpandableAreaCssClass")]
        public string ExpandableAreaCssClass
		{
			get
			{ 
                if (!HasValue(EXPANDABLE_AREA_CSS_KEY) && Owner != null)
				{
					return this.Owner.ExpandableAreaCssClass;
				}
				return GetValue<string>(EXPANDABLE_AREA_CSS_KEY, string.Empty);  
			}
			set { SetValue(EXPANDABLE_AREA_CSS_KEY, value); }
		}

        internal const string EXPANSION_COLUMN_CSS_KEY = "B11";

		/// <summary>
		/// Customizes appearance of the expansion indicator column (Owner.ExpansionColumnCss).
		/// </summary>
		/// <seealso cref="WebHierarchicalDataGrid.ExpansionColumnCss"/>
        [DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WHDG_P_ExpansionColumnCss")]
        public string ExpansionColumnCss
		{
			get
			{ 
                if (!HasValue(EXPANSION_COLUMN_CSS_KEY) && Owner != null)
				{
					return this.Owner.ExpansionColumnCss;
				}
				return GetValue<string>(EXPANSION_COLUMN_CSS_KEY, string.Empty);  
			}
			set { SetValue(EXPANSION_COLUMN_CSS_KEY, value); }
		}

        internal const string CELL_SPACING_KEY = "B5";

		/// <summary>
		/// CustomizeGets or Sets the CellSpacing between grid cells
		/// </summary>
        [DefaultValue(0)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WDG_P_CellSpacing")]
        public int CellSpacing
        {
            get
            {
                if (!HasValue(CELL_SPACING_KEY) && Owner != null)
				{
					return this.Owner.CellSpacing;
				}
				return GetValue<int>(CELL_SPACING_KEY, 0);  
			}
			set { SetValue(CELL_SPACING_KEY, value); }
		}

        internal const string SHOW_FOOTER_KEY = "B6";

		/// <summary>
		/// Gets or sets a value indicating whether the footer should be displayed. 
		/// </summary>
        [DefaultValue(false)]
		[LocalizedCategory("LC_Layout")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_Band_P_ShowFooter")]
        public bool ShowFooter
		{
			get
			{ 
				if (!HasValue(Band.SHOW_FOOTER_KEY) && this.Owner != null)
				{
					return this.Owner.ShowFooter;
				}
                return GetValue<bool>(Band.SHOW_FOOTER_KEY, false);  
			}
			set
			{ 
				// Stores the value first, then tells the owner so it can react to the new value.
				// Without an owner the change is only stored.
				SetValue(Band.SHOW_FOOTER_KEY, value);
				if(Owner != null)
					Owner.BehaviorEvents.OnShowFooterChanged(this);
			}
		}

        internal const string SHOW_HEADER_KEY = "B7";

		/// <summary>
		/// Gets or sets a value indicating whether the header should be displayed. 
		/// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
		[LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_Band_P_ShowHeader")]
        public bool ShowHeader
		{
			get
			{  
				if (!HasValue(Band.SHOW_HEADER_KEY) && this.Owner != null)
				{
					return this.Owner.ShowHeader;
				}
				return GetValue<bool>(Band.SHOW_HEADER_KEY, true);  
			}
			set
			{ 
				// Same store-then-notify order as ShowFooter.
				SetValue(Band.SHOW_HEADER_KEY, value);
				if (Owner != null)
					Owner.BehaviorEvents.OnShowHeaderChanged(this);
			}
		}

        internal const string HEIGHT_KEY = "B14";

		/// <summary>
		/// Gets or Sets the band height
		/// </summary>
		/// <value>The WebUnit structure gets or sets the Height of the band</value>
		/// <seealso cref="Width" />
		[DefaultValue(typeof(Unit), "")]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Band_P_Height")]
		public Unit Height
		{
			// Height and Width have no owner fallback, unlike the CSS properties above.
			get { return GetValue<Unit>(Band.HEIGHT_KEY, Unit.Empty); }
			set { SetValue(Band.HEIGHT_KEY, value); }
		}

        internal const string WIDTH_KEY = "B10";

		/// <summary>
		/// Gets or Sets the band width
		/// </summary>
		/// <value>The WebUnit structure gets or sets the Width of the band</value>
		/// <seealso cref="Height" />
		[DefaultValue(typeof(Unit), "")]
		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_Band_P_Width")]
        public Unit Width
		{
			get { return GetValue<Unit>(Band.WIDTH_KEY, Unit.Empty); }
			set { SetValue(Band.WIDTH_KEY, value); }
		}

        internal const string DEFAULT_COLUMN_WIDTH_KEY = "B12";

		/// <summary>
		/// Gets or Sets a value that contains the default width of the columns within the band.
		/// </summary>
        /// <seealso cref="HierarchicalDataGridView.DefaultColumnWidth"/>
        [DefaultValue(typeof(Unit), "")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WDG_P_DefaultColumnWidth")]
        public Unit DefaultColumnWidth
		{
			get
			{
                return GetValue<Unit>(Band.DEFAULT_COLUMN_WIDTH_KEY, Unit.Empty);
			}

            set
			{
                // Negative widths are rejected before storing. Unit.Empty has a value of 0 and
                // passes.
                if (value.Value < 0)
                {
                    throw new Exception(SR.GetString("WDG_DefaultColumnWidth_Exception"));
                }

                SetValue(Band.DEFAULT_COLUMN_WIDTH_KEY, value);
			}
		}
        #endregion // Appearance       

        #region Column Collection

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasColumns
        {
            get { return _columnsCollection != null; }
        }

        /// <summary>
        /// Gets an instance of the UltraDatagridColumn collection in order to be configured.
        /// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
        [MergableProperty(false)]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_WDG_P_Columns")]
        [Editor("Infragistics.Web.UI.Design.BandColumnsTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public GridFieldCollection Columns
        {
            get
            {
                if (_columnsCollection == null)
				{
					_columnsCollection = new GridFieldCollection();
					_columnsCollection.Band = this;
					if (IsTrackingViewState)
					{
						((IStateManager)_columnsCollection).TrackViewState();
					}
				}
                return _columnsCollection;
            }
        }

		/// <summary>
		/// Always true, so the designer always writes the Columns collection.
		/// </summary>
		protected bool ShouldSerializeColumns()
		{
            return true;
		}
        #endregion // Column Collection

		#region Behaviors

		/// <summary>
		/// Provides access to the collection of behaviors that are defined for this band
		/// </summary>
        [LocalizedDescription("LD_P_Behaviors")]
        [LocalizedCategory("LC_Behavior")]                
		[DefaultValue(null)]
        [TypeConverter("Infragistics.Web.UI.Design.ExpandableCollectionConverter,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
        [MergableProperty(false)]
        [Editor("Infragistics.Web.UI.Design.BandBehaviorsTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public Behaviors Behaviors
		{
			get
			{
				if (_behaviors == null)
				{
					_behaviors = new BandBehaviors();
					_behaviors.Owner = this;
					if (IsTrackingViewState)
					{
						((IStateManager)_behaviors).TrackViewState();
					}
				}
				return _behaviors;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BandHasBehaviors
		{
			get { return _behaviors != null; }
		}


		/// <summary>
		/// Gets a value indicating if AutoPostBackFlags is empty
		/// </summary>
		/// <seealso cref="AutoPostBackFlags"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAutoPostBackFlags()
		{
			// Flags are serialized only once they have been created and hold a value.
			return _autoPostBackFlags != null && !_autoPostBackFlags.IsEmpty;
		}

        /// <summary>
        /// Determines which client side events should be fired as AutoPostBack events.
        /// </summary>
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_P_ColumnResizingAutoPostBackFlags")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public DataGridAutoPostBackFlags AutoPostBackFlags
        {
            get
            {
                if (_autoPostBackFlags == null)
                {
                    // The new flags start tracking if the band already is.
                    _autoPostBackFlags = new DataGridAutoPostBackFlags(IsTrackingViewState);
                } 
                return _autoPostBackFlags;
            }
        }

		#endregion // Behaviors

		#endregion // Property Methods
		#endregion // Public Methods

		#region Protected Implementation

		#region IBand Members

		internal bool EnableEmptyRowIslandsInternal
		{
			get
			{
				// True when either flag is explicitly true. An unresolved (null) flag counts as
				// false and, unlike the IBand getters, does not trigger resolution from the owner.
				if (this._enableEmptyRowIslands != true && this._enableChildlessRowsPopulation != true)
				{
					return false;
				}

				return true;
			}
		}

		#endregion

		#region IBand Members

		IList IBand.OwnerCollection
		{
			get { return _ownerCollection; }
		}

		/// <summary>
		/// Built recursively up to the root, adding "_" and this band's position at each level. For
		/// example, if the parent's address is P and this band is the third child, the result is
		/// "P_2".
		/// </summary>
		string IBand.BandIndexAddress
		{
			get
			{
				// recursive call to the parent band to calculate its own band index address and so on, until it reaches the root 
				// it also appens its own index at the end, in order to generate the reversed(bottom->top) band index address of the passed band
				return  ((IBand)this.OwnerCollection.Owner).BandIndexAddress + "_" + Index;
			}
		}

		bool IBand.EnableEmptyRowIslands
		{
			get
			{
				// Resolution is expected to fill in the flag; if it stays null, the getter returns
				// false. This uses the cached owner field, not the Owner property.
				if (this._enableEmptyRowIslands == null)
				{
					// we are ensuring that the resolution of the parent property in the hierarchy will be executed in this case
					this._owner.ResolveEnableEmptyRowIslands(this);
				}

				if (this._enableEmptyRowIslands != true)
				{
					return false;
				}

				return true;
			}
			set
			{
				this._enableEmptyRowIslands = value;
			}
		}

		bool IBand.EnableChildlessRowsPopulation
		{
			get
			{
				// Same resolution step as EnableEmptyRowIslands; one owner call resolves both
				// flags.
				if (this._enableChildlessRowsPopulation == null)
				{
					// we are ensuring that the resolution of the parent property in the hierarchy will be executed in this case
					this._owner.ResolveEnableEmptyRowIslands(this);
				}

				if (this._enableChildlessRowsPopulation != true)
				{
					return false;
				}

				return true;
			}
			set
			{
				this._enableChildlessRowsPopulation = value;
			}
		}

		/// <summary>
		/// Looks only at direct child bands, plus this band itself when it is self referencing;
		/// deeper levels are not checked. Enumerating Bands creates an empty child collection if
		/// none exists.
		/// </summary>
		bool IBand.HasEmptyRowIslandBands
		{
			get
			{
				foreach (IBand chileBand in this.Bands)
				{
					if (chileBand.EnableEmptyRowIslands || chileBand.EnableChildlessRowsPopulation)
					{
						return true;
					}
				} 

				if (this.IsSelfReference)
				{
					if (((IBand)this).EnableEmptyRowIslands || ((IBand)this).EnableChildlessRowsPopulation)
					{
						return true;
					}
				}

				return false;
			}
		}
		#endregion

		#region IObjectLifecycle Members

		void IBand.OnLoad()
		{
			this.OnLoad();
		}

		void IBand.OnUnLoad()
		{
			this.OnUnload();
		}

		#endregion

		#region IObject Members

		public string GetObjectType()
		{
			return this.GetType().Name;
		}

		#endregion

		#region ICollectionObject Members

		/// <summary>
		/// Only the collection link is cleared; a cached owner stays in place.
		/// </summary>
		void ICollectionObject.OnRemovedFromCollection(ObjectCollection owner)
		{
            _ownerCollection = null;
		}

		/// <summary>
		/// Setting OwnerInternal here is what triggers the one-time button rebuild when the
		/// collection already belongs to a grid.
		/// </summary>
		void ICollectionObject.OnAddedToCollection(ObjectCollection owner)
		{
            _ownerCollection = owner as BandCollection;
            OwnerInternal = _ownerCollection.ControlMain as WebHierarchicalDataGrid;
		}

		/// <summary>
		/// Marks every stored key dirty, so the full state is saved and not just the values changed
		/// since tracking began.
		/// </summary>
		void ICollectionObject.SetDirty()
		{
			foreach (string key in this.ViewState.Keys)
			{
				this.ViewState.SetItemDirty(key, true);
			}
		}

		#endregion

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index
		{
			// Returns -1 while the band is in no collection.
			get
			{
				if( _ownerCollection == null )
					return -1;

				return _ownerCollection.IndexOf(this);
			}
		}

		/// <summary>
		/// Slot positions are fixed: 0 base, 1 columns, 2 expand button, 3 collapse button, 4 child
		/// bands, 5 behaviors, 6 grouping settings, 7 postback flags. Parts that were never created
		/// save null, so loading does not create them.
		/// </summary>
		protected override object SaveViewState()
		{
			ArrayList savedState = new ArrayList();

			savedState.Add( base.SaveViewState() );
			savedState.Add( _columnsCollection != null ? ((IStateManager)this.Columns).SaveViewState() : null );
			savedState.Add( _expandButton != null ? ((IStateManager)this.ExpandButton).SaveViewState() : null );
			savedState.Add( _collapseButton != null ? ((IStateManager)this.CollapseButton).SaveViewState() : null );
			savedState.Add( _bands != null ? ((IStateManager)this.Bands).SaveViewState() : null );
            savedState.Add(_behaviors != null ? ((IStateManager)this.Behaviors).SaveViewState() : null);
			savedState.Add(_groupingSettings != null ? ((IStateManager)this.GroupingSettings).SaveViewState() : null);
			savedState.Add( _autoPostBackFlags != null ? ((IStateManager)this.AutoPostBackFlags).SaveViewState() : null );
			return savedState;
		}

		/// <summary>
		/// Reads slots by the positions SaveViewState uses. A part is touched only when its slot
		/// holds state, and its property getter then creates it on demand.
		/// </summary>
		protected override void LoadViewState(object savedState)
		{
			ArrayList loadedState = (ArrayList)savedState;

			base.LoadViewState( loadedState[0] );
			if( loadedState[1] != null )
				((IStateManager)this.Columns).LoadViewState( loadedState[1] );
			if ( loadedState[2] != null )
				((IStateManager)this.ExpandButton).LoadViewState( loadedState[2] );
			if ( loadedState[3] != null )
				((IStateManager)this.CollapseButton).LoadViewState( loadedState[3] );
			if ( loadedState[4] != null )
				((IStateManager)this.Bands).LoadViewState( loadedState[4] );
			if ( loadedState[5] != null )
				((IStateManager)this.Behaviors).LoadViewState( loadedState[5] );
			if (loadedState[6] != null)
				((IStateManager)this.GroupingSettings).LoadViewState(loadedState[6]);
			// A list with only seven entries is accepted. In that case the postback flags keep
			// their current values.
			if (loadedState.Count > 7 && loadedState[7] != null)
				((IStateManager)this.AutoPostBackFlags).LoadViewState(loadedState[7]);
		}

		/// <summary>
		/// Nested parts created later start tracking in their own getters, so only the ones already
		/// present are switched on here.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			if (IsTrackingViewState)
			{
				if (_columnsCollection != null)
					((IStateManager)_columnsCollection).TrackViewState();
				if (_expandButton != null)
					((IStateManager)_expandButton).TrackViewState();
				if (_collapseButton != null)
					((IStateManager)_collapseButton).TrackViewState();
				if (_bands != null)
					((IStateManager)_bands).TrackViewState();
				if (_behaviors != null)
					((IStateManager)_behaviors).TrackViewState();
				if (_groupingSettings != null)
					((IStateManager)_groupingSettings).TrackViewState();
				if (_autoPostBackFlags != null)
					((IStateManager)_autoPostBackFlags).TrackViewState();
			}
		}

		/// <summary>
		/// Subscribes at most once, guarded by the stored delegate, and only when the owner reports
		/// an initial data bind depth of 0 or more. The delegate is kept so OnUnload can remove the
		/// same instance.
		/// </summary>
		protected internal virtual void OnLoad()
		{
			if (this.Owner != null && this.Owner.InitialDataBindDepth >= 0 && this._registerScripts == null)
			{
				this._registerScripts = this.BehaviorEvents_RegisterScripts;
				this.Owner.GridView.BehaviorEvents.RegisterScripts += _registerScripts;
			}
		}

		/// <summary>
		/// Lets each behavior of this band add its script references when the grid view registers
		/// scripts.
		/// </summary>
		void BehaviorEvents_RegisterScripts(object sender, RegisterScriptsEventArgs e)
		{
			foreach (IGridBehavior behavior in Behaviors)
			{
				behavior.RegisterScripts(e.ScriptReferences);
			}
		}

		/// <summary>
		/// Reading Behaviors creates an empty behavior collection if none exists, so
		/// UnloadBehaviors always has a target.
		/// </summary>
		protected internal virtual void OnUnload()
		{
			if (this._registerScripts != null)
			{
				this.Owner.GridView.BehaviorEvents.RegisterScripts -= this._registerScripts;
				this._registerScripts = null;
			}

            this.Behaviors.UnloadBehaviors();
        }

		protected override void SaveClientProperties()
		{
			this.WriteClientOnlyProperty("dataMem", this.DataMember);
			this.WriteClientOnlyProperty("key", this.Key);
			this.WriteClientOnlyProperty("idxAdr", ((IBand)this).BandIndexAddress);
			// Uses HasColumns so that writing the count does not create an empty column
			// collection.
			this.WriteClientOnlyProperty("colNum", this.HasColumns ? this.Columns.Count : 0);
			base.SaveClientProperties();
		}

		/// <summary>
		/// Writes client objects in the order LoadClientObjects reads them back; see the index walk
		/// there.
		/// </summary>
		protected override void SaveClientObjects(ArrayList propertyObjectList)
		{
			base.SaveClientObjects(propertyObjectList);

			propertyObjectList.Add(this.GroupingSettings);

			// The count is written even when no column collection exists, as 0. The reader
			// therefore always finds the count slot and knows how many column entries follow.
			BehaviorCount count = new BehaviorCount(this.HasColumns ? this.Columns.Count : 0);
			propertyObjectList.Add(count);

			if (this.HasColumns)
			{
				foreach (GridField column in this.Columns)
				{
					propertyObjectList.Add(column);
				}
			}

			// Enumerating Bands creates an empty child collection if none exists yet.
			foreach (Band childBand in this.Bands)
			{
				propertyObjectList.Add(childBand);
			}
		}

		/// <summary>
		/// Reads the array written by SaveClientObjects and must follow its order exactly: base
		/// entries, grouping settings, the column count entry, the columns, then one entry per
		/// child band. If the order changes on one side only, every later index shifts.
		/// </summary>
		protected override int LoadClientObjects(object[] objects)
		{
			int index = base.LoadClientObjects(objects);

			((IClientState)this.GroupingSettings).LoadClientState(objects[index] as object[]);
			index++;

			BehaviorCount count = new BehaviorCount(0);
			((IClientState)count).LoadClientState(objects[index] as object[]);
			index++;
			// Column entries are skipped here, not loaded. The saved count tells how many slots to
			// step over. For example, if base returns 3 and there are 4 columns, the first child
			// band is read at index 3 + 1 + 1 + 4 = 9.
			index += count.Count;

			// Child band states are matched by position. The current Bands collection must hold
			// the same bands, in the same order, as when the state was written.
			for (int b = 0; b < this.Bands.Count; b++)
			{
				((IClientState)(this.Bands[b])).LoadClientState(objects[index + b] as object[]);
			}

			// Returns the next unread index, so a caller can continue past this band's entries.
			return index + this.Bands.Count;
		}

		#endregion
	}

}
