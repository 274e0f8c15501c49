using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using System.Security.Permissions;
using System.ComponentModel.Design;
using Infragistics.Web.UI.Framework.Persistence;

namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// Represents a tabbed container.
	/// </summary>
	[System.Drawing.ToolboxBitmap(typeof(WebTab), "WebTab.png")]
	[ToolboxData("<{0}:WebTab runat=server Width=\"300px\" Height=\"200px\"><Tabs><{0}:ContentTabItem runat=\"server\" Text=\"Tab 1\"></{0}:ContentTabItem><{0}:ContentTabItem runat=\"server\" Text=\"Tab 2\"></{0}:ContentTabItem></Tabs></{0}:WebTab>")]
	[Designer("Infragistics.Web.UI.Design.TabDesigner," + "Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[ParseChildren(true), PersistChildren(false)]
	[UltraLicense( "WebTab" )]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	public class WebTab : LayoutControl
	{
		#region Private Fields

		private const int		SelectedIndexDefault		= 0;
		private const TabsOverflow 	TabsOverflowDefault		= TabsOverflow.Reduce;
		private const bool EnableValidationDefault			= true;
		
		/// <summary>
		/// Short keys for values kept in the run bot's string-keyed store. They must stay unique
		/// and unchanged, since saved state uses them.
		/// </summary>
		private const string	TabLocationID			= "A";
		private const string	TabOrientationID		= "B";
		private const string	DisplayModeID			= "C";
		private const string	EnableOverlappingTabsID	= "D";
		private const string	VerticalTextModeID		= "E";
		private const string	EnableActivationID		= "F";
		private const string	CssClassID				= "CC";

		private TabItemCollection _tabs;
		private TabAutoPostBackFlags _autoPostBackFlags;
		private TabItemCssClasses _tabItemCssClasses;
		private TabCssClasses _cssClasses;
		private TabCloseButton _closeButton;
		private TabAddNewItem _addNewTabItem;
		private TabScrollButtons _scrollButtons;

		private TabContentPane _contentPane;

		private TabPostBackOptions _postBackOptions;
		private TabMoving _tabMoving;
		private TabItemStates _tabItemStates;
		
		private bool 	_async;
		internal bool	_appStylist;
		/// <summary>
		/// -2 means "not determined yet". -1 and up are real postback values.
		/// </summary>
		private int		_newSelectedIndex	= -2;
		private int		_oldSelectedIndex	= -2;
		private int[]	_loadedIndexes;
		private bool	_wasInstantiated	= false;

		internal ContentTabItem _itemToInstantiate;
		#endregion //Private Fields

		#region Events
		/// <summary>
		/// Occurs when tab selection changes.
		/// </summary>
		[LocalizedDescription("LD_WebTab_E_SelectedIndexChanged")]
		public event TabSelectedIndexChangedEventHandler SelectedIndexChanged
		{
			add { this.Events.AddHandler(ServerEvent_SelectedIndexChanged, value); }
			remove { this.Events.RemoveHandler(ServerEvent_SelectedIndexChanged, value); }
		}
		/// <summary>
		/// Occurs when a tab item is closed.
		/// </summary>
		[LocalizedDescription("LD_WebTab_E_TabItemClosed")]
		public event TabItemClosedEventHandler TabItemClosed
		{
			add { this.Events.AddHandler(ServerEvent_TabItemClosed, value); }
			remove { this.Events.RemoveHandler(ServerEvent_TabItemClosed, value); }
		}
		/// <summary>
		/// Occurs when an item is added.
		/// </summary>
		[LocalizedDescription("LD_WebTab_E_TabItemAdded")]
		public event TabItemAddedEventHandler TabItemAdded
		{
			add { this.Events.AddHandler(ServerEvent_TabItemAdded, value); }
			remove { this.Events.RemoveHandler(ServerEvent_TabItemAdded, value); }
		}
		/// <summary>
		/// Occurs when tab items are moved.
		/// </summary>
		[LocalizedDescription("LD_WebTab_E_TabItemsMoved")]
		public event TabItemsMovedEventHandler TabItemsMoved
		{
			add { this.Events.AddHandler(ServerEvent_TabItemsMoved, value); }
			remove { this.Events.RemoveHandler(ServerEvent_TabItemsMoved, value); }
		}
		#endregion //Events
		#region Properties

		#region Layout
		#region Public

		#region TabOrientation
		/// <summary>
		/// Gets or sets the alignment of the tabs.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_TabOrientation")]
		[DefaultValue( Orientation.Horizontal )]
		[LocalizedCategory("LC_Appearance")]
		public Orientation TabOrientation
		{
			get
			{
				return (Orientation)this.RunBot.GetValue(TabOrientationID, (int)Orientation.Horizontal);
			}
			set
			{
				// Location and orientation depend on each other, so changing either resets the
				// bot's derived layout.
				this.RunBot.SetValue(TabOrientationID, (int)value);
				((TabBot)this.RunBot).ResetLocationAndOrientation();
			}
		}
		#endregion //TabOrientation
		
		#region TabLocation
		/// <summary>
		/// Gets or sets the location of the tab relative to the content pane.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_TabLocation")]
        [DefaultValue(TabLocation.TopLeft)]
        [LocalizedCategory("LC_Appearance")]
        public TabLocation TabLocation
		{
			get
			{
				return (TabLocation)this.RunBot.GetValue(TabLocationID, (int)TabLocation.TopLeft);
			}
			set
			{
				this.RunBot.SetValue(TabLocationID, (int)value);
				((TabBot)this.RunBot).ResetLocationAndOrientation();
			}
		}
		#endregion //TabLocation

		#region DisplayMode
		/// <summary>
		/// Gets/sets a value indicating whether multiple rows of Tabs/Toolbars with overflow will be hidden or displayed
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_DisplayMode")]
		[DefaultValue(TabDisplayMode.SingleRow)]
		[LocalizedCategory("LC_Appearance")]
		public TabDisplayMode DisplayMode
		{
			get
			{
				return (TabDisplayMode)this.RunBot.GetValue(DisplayModeID, (int)TabDisplayMode.SingleRow);
			}
			set
			{
				this.RunBot.SetValue(DisplayModeID, (int)value);
			}
		}
		#endregion //DisplayMode
		
		#region EnableOverlappingTabs
		/// <summary>
		/// Gets/sets a value indicating whether the active tabs/toolbars can overlap each other
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_EnableOverlappingTabs")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		public bool EnableOverlappingTabs
		{
			get
			{
				return this.RunBot.GetValue(EnableOverlappingTabsID, false);
			}
			set
			{
				this.RunBot.SetValue(EnableOverlappingTabsID, value);
			}
		}
		#endregion //EnableOverlappingTabs
		
		#region VerticalTextMode
		/// <summary>
		/// Gets or sets the way text is rendered on a vertically-aligned tab
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_VerticalTextMode")]
		[DefaultValue(TabVerticalTextMode.LineBreaks)]
		[LocalizedCategory("LC_Appearance")]
		public TabVerticalTextMode VerticalTextMode
		{
			get
			{
				return (TabVerticalTextMode)this.RunBot.GetValue(VerticalTextModeID, (int)TabVerticalTextMode.LineBreaks);
			}
			set
			{
				this.RunBot.SetValue(VerticalTextModeID, (int)value);
			}
		}
		#endregion //VerticalTextMode
		#endregion //Public
		#endregion //Layout
		
		#region Behavior
		#region Public

		#region EnableActivation
		/// <summary>
		/// Gets/sets a value indicating whether the active tab/toolbar content is activated when location changes
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_EnableActivation")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		public bool EnableActivation
		{
			get
			{
				return this.RunBot.GetValue(EnableActivationID, false);
			}
			set
			{
				this.RunBot.SetValue(EnableActivationID, value);
			}
		}
		#endregion //EnableActivation

		#region TabItemSize
		/// <summary>
		/// Gets or sets a tab item size.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_TabItemSize")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(Unit), "")]
		public Unit TabItemSize
		{
			get
			{
				// Slot 1 holds the size as "Npx" or "N%". An empty string means no size.
				string sValue = this.RunBot.GetValue( 1, String.Empty );
				if ( sValue.Length == 0 )
					return Unit.Empty;

				return Unit.Parse( sValue, CultureInfo.InvariantCulture );
			}
			set
			{
				string sValue = String.Empty;

				// The value is truncated to an int. Zero, negative and units other than px or %
				// are all stored as empty, so for example 12.7px becomes "12px" and 2em is
				// dropped.
				if ( !value.IsEmpty )
				{
					int nValue = (int)value.Value;

					if ( nValue > 0 )
					{
						if ( value.Type.Equals( UnitType.Pixel ) )
						{
							sValue = string.Format( CultureInfo.InvariantCulture, "{0}px", nValue );
						}
						else if ( value.Type.Equals( UnitType.Percentage ) )
						{
							sValue = String.Format( CultureInfo.InvariantCulture, "{0}%", nValue );
						}
					}
				}

				this.RunBot.SetValue( 1, sValue );
			}
		}
		#endregion //TabItemSize

		#region TextOverflow
		/// <summary>
		/// Gets or sets the display option when the text is longer than can be fit within the tab item displayed on the client. 
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_TextOverflow")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabTextOverflow.Clip)]
		public TabTextOverflow TextOverflow
		{
			get { return (TabTextOverflow)this.RunBot.GetValue( 2, (int)TabTextOverflow.Clip ); }
			set
			{
				this.RunBot.SetValue( 2, (int)value );
			}
		}
		#endregion //TextOverflow

		#region SelectedIndex
		/// <summary>
		/// Gets or sets the index of the tab that is currently active. The default
		/// value is zero, meaning that the first tab is active.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_SelectedIndex")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(SelectedIndexDefault)]
		public int SelectedIndex 
		{ 
			get { return this.RunBot.GetValue( 3, SelectedIndexDefault ); }
			set
			{
				this.RunBot.SetValue( 3, value );

				bool check = false;
				// The previous value is read before overwriting, because the comparison below
				// needs it.
				int prev = this._newSelectedIndex;
				this._newSelectedIndex = value;
				// _newSelectedIndex starts at -2, so the first assignment never triggers a check.
				// A later change to a different non-negative index under load-on-demand
				// re-instantiates templates so the new tab's content exists.
				if ( prev > -2 && value >= 0 && value != prev && this.PostBackOptions.EnableLoadOnDemand )
					check = true;
				else if ( this._wasInstantiated && this._tabs != null && value >= 0 && value < this._tabs.Count && !this._tabs[ value ].WasInstantiated )
					check = true;

				if ( check )
					this.CheckTemplates();
			}
		}
		#endregion //SelectedIndex

		#region TabsOverflow
		/// <summary>
		/// Gets or sets how to link tabs in multi-rows mode.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_TabsOverflow")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabsOverflowDefault)]
		public TabsOverflow TabsOverflow
		{
			get 
			{
				return (TabsOverflow)this.RunBot.GetValue( 4, (int)TabsOverflowDefault ); 
			}
			set
			{
				this.RunBot.SetValue( 4, (int)value ); 
			}
		}
		#endregion //TabsOverlow

		#region EnabledValidation
		/// <summary>
		/// Gets or sets whether validation is performed on tab change. 
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_EnabledValidation")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(EnableValidationDefault)]
		public bool EnableValidation
		{
			get 
			{ 
				return this.RunBot.GetValue( 5, EnableValidationDefault ); 
			}
			set
			{
				this.RunBot.SetValue( 5, value ); 
			}
		}
		#endregion //EnableValidation

		#region VisibleHeader
		/// <summary>
		/// Gets or sets whether the header is visible.
		/// The header contains tabs at the location indicated by TabLocation property.
		/// </summary>
		/// <see cref="TabLocation"/>
		[LocalizedDescription("LD_WebTab_P_VisibleHeader")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool VisibleHeader
		{
			get
			{
				return this.RunBot.GetValue(7, true);
			}
			set
			{
				this.RunBot.SetValue(7, value);
			}
		}
		#endregion VisibleHeader
		
		#region VisibleContent
		/// <summary>
		/// Gets or sets whether the content is visible.
		/// The Content contains currently selected tab's content.
		/// </summary>
		/// <see cref="SelectedIndex"/>
		[LocalizedDescription("LD_WebTab_P_VisibleContent")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool VisibleContent
		{
			get
			{
				return this.RunBot.GetValue( 8, true );
			}
			set
			{
				this.RunBot.SetValue( 8, value );
			}
		}
		#endregion VisibleContent
		#endregion //Public
		#region Internal

		#region ScrollPosition
		internal int ScrollPosition
		{
			get
			{
				return this.RunBot.GetValue(6, 0);
			}
			set
			{
				// Negative scroll positions are clamped to 0.
				value = value < 0 ? 0 : value;
				this.RunBot.SetValue(6, value);
			}
		}
		#endregion

		#endregion ##Internal
		#endregion //Behavior

		#region Hidden
		#region AccessKey
		/// <summary>
		/// Gets or sets the accelerator key that is used to access the Web server control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string AccessKey
		{
			get
			{
				return base.AccessKey;
			}
			set
			{
				base.AccessKey = value;
			}
		}
		#endregion //AccessKey

		#region CssClass
		/// <summary>
		/// Gets or sets the CSS class rendered by the client.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string CssClass
		{
			// Always reports empty and ignores assignment. Styling goes through CssClasses
			// instead.
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}
		#endregion //CssClass
		#endregion //Hidden

		#region Subobjects

		#region Public

		#region ClientEvents
		/// <summary>
		/// Gets the object that contains all client-side events. Each events should be assigned a client function.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("LD_P_ClientEvents")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TabClientEvents ClientEvents
		{
			get { return (TabClientEvents)this.GetClientEventsObject(); }
		}

		/// <summary>
		/// Returns a new object for use with the <see cref="ClientEvents"/> property.
		/// </summary>
		/// <returns>A new  <see cref="ClientEventsBase"/> derived object.</returns>
		protected override ClientEventsBase CreateClientEvents()
		{
			// NOTE: We are exposing a property of this type without attributes for serialization visibility.
			// VS pulls serialization attributes from the exposing property and not the patterned property.
			// If we add attributes to this derived class to get at the ExpandableObjectConverter, VS
			// will be unable to do a new().Reset() for the object in memory to compare against for writing
			// changed properties to the designer.  So we're using an object factory here instead.
			return new TabClientEvents(this, base.IsTrackingViewState);
		} 
		#endregion ##ClientEvents

		#region AutoPostBackFlags
		/// <summary>
		/// Gets a <see cref="TabAutoPostBackFlags"/> object that contains properties that determine when a postback occurs.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_AutoPostBackFlags")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TabAutoPostBackFlags AutoPostBackFlags
		{
			get
			{
				if (this._autoPostBackFlags == null)
					this._autoPostBackFlags = new TabAutoPostBackFlags( base.IsTrackingViewState );
				return this._autoPostBackFlags;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		// For d/t
		protected bool ShouldSerializeAutoPostBackFlags()
		{
			return this._autoPostBackFlags != null && !this._autoPostBackFlags.IsEmpty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		// For d/t
		public void ResetAutoPostBackFlags()
		{
			if (this.ShouldSerializeAutoPostBackFlags())
				this.AutoPostBackFlags.Reset();
		} 
		#endregion AutoPostBackFlags

		#region Tabs
		/// <summary>
		/// Gets a collection of tab tems.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_Tabs")]
		[LocalizedCategory("LC_Behavior")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.Web.UI.Design.ItemCollectionTypeEditor," + "Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore]
		public TabItemCollection Tabs
		{
			get
			{
				// A placeholder child control is added to Controls before the collection is
				// created and passed to it, so tab content has an anchor inside this control's
				// child list.
				if ( this._tabs == null )
				{
					Control ctlDummy = new Control();
					this.Controls.Add( ctlDummy );

					this._tabs = this.CreateLayoutPaneCollection();
					this._tabs.InitializeReferences( this, ctlDummy );
				}

				return this._tabs;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		// For d/t
		protected bool ShouldSerializeTabs()
		{
			return this._tabs != null && this._tabs.Count > 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		// For d/t
		public void ResetTabs()
		{
			if ( this.ShouldSerializeTabs() )
				this.Tabs.Clear();
		}
		#endregion Tabs

		#region TabItemCssClasses
		/// <summary>
		/// Gets a <see cref="TabItemCssClasses"/> object that contains CSS styles for tab items.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_TabItemCssClasses")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public TabItemCssClasses TabItemCssClasses
		{
			get 
			{
				if ( this._tabItemCssClasses == null )
					this._tabItemCssClasses = new TabItemCssClasses( this, null );

				return this._tabItemCssClasses;
			}
		}

        [EditorBrowsable( EditorBrowsableState.Never )]
// For d/t
        protected bool ShouldSerializeTabItemCssClasses()
		{
			return this._tabItemCssClasses != null && !this._tabItemCssClasses.IsEmpty;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		// For d/t
		public void ResetTabItemCssClasses()
		{
			if ( this.ShouldSerializeTabItemCssClasses() )
				this.TabItemCssClasses.Reset();
		}
		#endregion //TabItemCssClasses

		#region CssClasses
		/// <summary>
		/// Gets a <see cref="TabCssClasses"/> object that contains CSS styles for content of the tab.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_CssClasses")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public TabCssClasses CssClasses
		{
			get 
			{
				if ( this._cssClasses == null )
					this._cssClasses = new TabCssClasses( this );

				return this._cssClasses;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		// For d/t
		protected bool ShouldSerializeCssClasses( )
		{
			return this._cssClasses != null && !this._cssClasses.IsEmpty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		// For d/t
		public void ResetCssClasses( )
		{
			if ( this.ShouldSerializeCssClasses() )
				this.CssClasses.Reset();
		}
		#endregion //TabContentCssClasses

		#region CloseButton
		[LocalizedDescription("LD_WebTab_P_CloseButton")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public TabCloseButton CloseButton
		{
			get 
			{
				if ( this._closeButton == null )
					this._closeButton = new TabCloseButton( this );

				return this._closeButton;
			}
		}

        [EditorBrowsable( EditorBrowsableState.Never )]
// For d/t
        protected bool ShouldSerializeCloseButton()
		{
			return this._closeButton != null && !this._closeButton.IsEmpty;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		// For d/t
		public void ResetCloseButton()
		{
			if ( this.ShouldSerializeCloseButton() )
				this.CloseButton.Reset();
		}
		#endregion //CloseButton

		#region AddNewTabItem
		/// <summary>
		/// Gets a <see cref="TabAddNewItem"/> object that contains UI element used for adding tabs.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_AddNewTabItem")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public TabAddNewItem AddNewTabItem
		{
			get 
			{
				if ( this._addNewTabItem == null )
					this._addNewTabItem = new TabAddNewItem( this );

				return this._addNewTabItem;
			}
		}

        [EditorBrowsable( EditorBrowsableState.Never )]
// For d/t
        protected bool ShouldSerializeAddNewTabItem()
		{
			return this._addNewTabItem != null && !this._addNewTabItem.IsEmpty;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		// For d/t
		public void ResetAddNewTabItem()
		{
			if ( this.ShouldSerializeAddNewTabItem() )
				this.AddNewTabItem.Reset();
		}
		#endregion //AddNewTabItem

		#region ScrollButtons
		/// <summary>
		/// Gets an object that contains UI elements for managing visibility of items in multi-row mode.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_ScrollButtons")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public TabScrollButtons ScrollButtons
		{
			get
			{
				if (this._scrollButtons == null)
					this._scrollButtons = new TabScrollButtons(this);

				return this._scrollButtons;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		// For d/t
		protected bool ShouldSerializeScrollButtons()
		{
			return this._scrollButtons != null && !this._scrollButtons.IsEmpty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		// For d/t
		public void ResetScrollButtons()
		{
			if (this.ShouldSerializeScrollButtons())
				this.ScrollButtons.Reset();
		}
		#endregion //ScrollButtons

		#region ContentPane
		/// <summary>
		/// Gets a <see cref="TabContentPane"/> object that contains properties for active tab content.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_ContentPane")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public TabContentPane ContentPane
		{
			get 
			{
				if ( this._contentPane == null )
					this._contentPane = new TabContentPane( this );

				return this._contentPane;
			}
		}

        [EditorBrowsable( EditorBrowsableState.Never )]
// For d/t
        protected bool ShouldSerializeContentPane()
		{
			return this._contentPane != null && !this._contentPane.IsEmpty;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		// For d/t
		public void ResetContentPane()
		{
			if ( this.ShouldSerializeContentPane() )
				this.ContentPane.Reset();
		}
		#endregion //ContentPane

		#region PostBackOptions
		/// <summary>
		/// Gets a <see cref="TabPostBackOptions"/> object that contains properties for active tab content.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_PostBackOptions")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public TabPostBackOptions PostBackOptions
		{
			get
			{
                if ( this._postBackOptions == null )
					this._postBackOptions = new TabPostBackOptions( this );

				return this._postBackOptions;
			}
		}

        [EditorBrowsable( EditorBrowsableState.Never )]
// For d/t
        protected bool ShouldSerializePostBackOptions()
		{
			return this._postBackOptions != null && !this._postBackOptions.IsEmpty;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		// For d/t
		public void ResetPostBackOptions()
		{
			if ( this.ShouldSerializePostBackOptions() )
				this.PostBackOptions.Reset();
		}
		#endregion //PostBackOptions

		#region TabMoving
		/// <summary>
		/// Gets a <see cref="TabMoving"/> object that contains options that control moving of tab items by the end user.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_TabMoving")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public TabMoving TabMoving
		{
			get 
			{
				if ( this._tabMoving == null )
					this._tabMoving = new TabMoving( this );

				return this._tabMoving;
			}
		}

        [EditorBrowsable( EditorBrowsableState.Never )]
// For d/t
        protected bool ShouldSerializeTabMoving()
		{
			return this._tabMoving != null && !this._tabMoving.IsEmpty;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		// For d/t
		public void ResetTabMoving()
		{
			if ( this.ShouldSerializeTabMoving() )
				this.TabMoving.Reset();
		}
		#endregion //TabMoving

		#region TabItemStates
		/// <summary>
		/// Gets a <see cref="TabItemStates"/> object that contains options for controling enabled mode and visibility of tab items.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_TabItemStates")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public TabItemStates TabItemStates
		{
			get 
			{
				if ( this._tabItemStates == null )
					this._tabItemStates = new TabItemStates( this );

				return this._tabItemStates;
			}
		}

        [EditorBrowsable( EditorBrowsableState.Never )]
// For d/t
        protected bool ShouldSerializeTabItemStates()
		{
			return this._tabItemStates != null && !this._tabItemStates.IsEmpty;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		// For d/t
		public void ResetTabItemStates()
		{
			if ( this.ShouldSerializeTabItemStates() )
				this.TabItemStates.Reset();
		}
		#endregion //TabItemStates

		#region AjaxIndicator
		/// <summary>
		/// Gets the <see cref="AjaxIndicator"/> object that represents the ajax indicator displayed
		/// when navigating between pages.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebTab_P_AjaxIndicator")]
		public virtual AjaxIndicator AjaxIndicator
		{
			get
			{
				return this.RunBot.AjaxIndicator;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		// For d/t
		protected bool ShouldSerializeAjaxIndicator()
		{
			// The indicator always comes from the run bot, so no null check is needed here.
			return !this.AjaxIndicator.IsEmpty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		// For d/t
		public void ResetAjaxIndicator()
		{
			this.AjaxIndicator.Reset();
		}
		#endregion // AjaxIndicator

		#endregion //Public

		#endregion //Subobjects
		#endregion //Properties

		#region Methods

		#region Protected
		#region CreateLayoutPane
		/// <summary>
		/// IFD. Create an instance of its specific type of LayoutPane.
		/// </summary>
		protected internal override LayoutPane CreateLayoutPane()
		{
			return new ContentTabItem();
		} 
		#endregion // CreateLayoutPane

		#region CreateLayoutPaneCollection
		/// <summary>
		/// IFD. Create an instance of its specific type of LayoutPaneCollection.
		/// </summary>
		protected virtual TabItemCollection CreateLayoutPaneCollection()
		{
			return new TabItemCollection();
		} 
		#endregion //CreateLayoutPaneCollection

		#region CreateRenderer
		/// <summary>
		/// Returns a <see cref="RendererBase" /> instance or null. If overridden, it must be called before executing other logic. 
		/// </summary>
		protected override RendererBase CreateRenderer()
		{
			return new TabRenderer();
		} 
		#endregion //CreateRenderer

		#region CreateRunBot
		/// <summary>
		/// Creates the RunBot class
		/// </summary>
		/// <returns>Subclass of RunBot</returns>
		protected override RunBot CreateRunBot()
		{
			// The stylist flag is read here because the run bot is created once. It is never set
			// in the designer.
			if (!this.DesignMode && Attributes["_ig_stylist"] == "xx")
				this._appStylist = true;

			return new TabBot(this);
		}
		#endregion CreateRunBot

		#region OnInit
		/// <summary>
		/// Ensures child controls are created on the first request before initialization.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// On the first request, children are built before base initialization. On postbacks
			// this waits until view state has restored the postback options.
			if ( !this._wasInstantiated && this.Page != null && !this.Page.IsPostBack )
				this.EnsureChildControls();

			base.OnInit( e );
		} 
		#endregion // OnInit

		#region OnLoad
		/// <summary>
		/// Ensures child controls are created before loading.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			// On postbacks this is where instantiation normally happens, after view state is
			// loaded.
			if ( !this._wasInstantiated )
				this.EnsureChildControls();

			base.OnLoad( e );
		} 
		#endregion // OnLoad

		#region LoadViewState
		/// <summary>
		/// Load controls state from the specified state.
		/// </summary>
		/// <param name="savedState">The state to use.</param>
		protected override void LoadViewState(object savedState)
		{
			// Option values are captured before view state is restored. If restoring changes any
			// of the four that affect template creation, templates are built again.
			TabPostBackOptions options = this.PostBackOptions;
			bool ajax = options.EnableAjax;
			bool load = options.EnableDynamicUpdatePanels;
			bool unsel = options.EnableReloadingUnselectedTab;
			bool demand = options.EnableLoadOnDemand;

			base.LoadViewState( savedState );

			if ( ajax != options.EnableAjax || load != options.EnableDynamicUpdatePanels || unsel != options.EnableReloadingUnselectedTab || demand != options.EnableLoadOnDemand )
				this.CheckTemplates();
		} 
		#endregion //LoadViewState

		#region CreateChildControls
		/// <summary>
		/// Creates all child controls for this control.
		/// </summary>
		protected override void CreateChildControls()
		{
			base.CreateChildControls();

			// In the designer, templates are left alone, and a second pass is skipped once they
			// exist.
			if ( !this.DesignMode && !this._wasInstantiated )
				this.InstantiateTemplates();
		} 
		#endregion //CreateChildControls

		#region EnsureTemplates
		/// <summary>
		/// Deliberately empty. Template creation is driven by InstantiateTemplates instead.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void EnsureTemplates()
		{
		}
		#endregion //EnsureTemplates

		#region InstantiateTemplates
		/// <summary>
		/// Creates the template content of each tab. With load-on-demand, only the selected tab and
		/// the tabs already loaded on the client are fully instantiated. Without it, every tab is.
		/// Index -2 is the marker for "instantiate all".
		/// </summary>
		public void InstantiateTemplates()
		{
			// While a single item is pending, nothing runs before the first full pass. That pass
			// then handles every tab, including this one.
			if ( this._itemToInstantiate != null && !this._wasInstantiated )
				return;

			TabPostBackOptions options = this.PostBackOptions;
			bool ajax = options.EnableAjax;
			bool load = options.EnableDynamicUpdatePanels || options.EnableLoadOnDemand;
			// The prefix is null when none of the reload or on-demand options are set. Otherwise
			// each item gets "ClientID:ajax.<index>", for example "WebTab1:ajax.3".
			string prefix = options.EnableReloadingUnselectedTab || options.EnableReloadingOnTabClick || options.EnableLoadOnDemand ? this.ClientID + ":ajax." : null; 
			int index = this.GetPostBackSelectedIndex( options.EnableLoadOnDemand );
			// -2 from the postback means no posted selection, so the stored SelectedIndex is used
			// instead.
			if ( index < -1 )
				index = this.SelectedIndex;
			index = options.EnableLoadOnDemand ? index : -2;
			int loadedCount = this._loadedIndexes == null ? 0 : this._loadedIndexes.Length; 

			foreach ( ContentTabItem item in this.Tabs )
			{
				if ( this._itemToInstantiate == null || this._itemToInstantiate == item )
				{
					int i = item.Index;
					bool inst = index < -1 || i == index;
					// Counts down over the loaded indexes and stops as soon as a match marks the
					// item for instantiation.
					for ( int x = loadedCount; !inst && x-- > 0; )
					{
						if ( this._loadedIndexes[ x ] == i )
							inst = true;
					}

					item.InstantiateTemplate( ajax, load, prefix == null ? null : prefix + i, inst );
				}
			}

			// Marks the pass as done. Later option or selection changes go through CheckTemplates
			// and re-instantiate from here.
			this._wasInstantiated = true;
		}

		/// <summary>
		/// Re-runs instantiation only after the first pass and never in the designer. This lets
		/// property setters call it before child controls exist.
		/// </summary>
		internal void CheckTemplates()
		{
			if ( this._wasInstantiated && !this.DesignMode )
				this.InstantiateTemplates();
		}

		internal string GetInputID()
		{
			return this.ClientID + ".i";
		}

		/// <summary>
		/// Produces the hidden-field value that GetPostBackSelectedIndex parses: the selected
		/// index, then ":"-joined loaded indexes. With no loaded list it is just the index, for
		/// example "1".
		/// </summary>
		internal string GetInputValue()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append( this.SelectedIndex );

			if ( this._loadedIndexes != null )
			{
				for ( int i = 0; i < this._loadedIndexes.Length; i++ )
					builder.Append( ':' ).Append( this._loadedIndexes[ i ] );
			}

			return builder.ToString();
		}
		#endregion //InstantiateTemplates

		#region GetPostBackSelectedIndex
		/// <summary>
		/// Resolves the selected index for this request from the hidden input posted back under
		/// GetInputID. The value is "selected[:old[:loaded...]]", as written by GetInputValue.
		/// Returns -2 when nothing is known yet. A cached index is returned only once
		/// _loadedIndexes exists, so the form is parsed at most once per request.
		/// </summary>
		internal int GetPostBackSelectedIndex( bool loadOnDemand )
		{
			if ( this._newSelectedIndex > -2 && this._loadedIndexes != null )
				return this._newSelectedIndex;

			Page page = this.Page;
			if ( this._loadedIndexes == null && page != null && page.IsPostBack )
			{
				string data = page.Request.Form[ this.GetInputID() ];

				if ( data != null && data.Length > 0 )
				{
					// A colon after the first character means the multi-part form. A value like
					// "2:0:1:3" gives new=2, old=0 and loaded indexes {2,0,1,3}.
					if ( data.IndexOf( ':' ) > 0 )
					{
						string[] indexes = data.Split( ':' );
						int count = indexes.Length;
						// The loaded-index array is kept only when load-on-demand state is
						// persisted, or during an ASP.NET AJAX async postback with load-on-demand.
						// Otherwise only the new and old indexes are taken.
						if ( this.PostBackOptions.EnableLoadOnDemandViewState )
							this._loadedIndexes = new int[ count ];
						else
						{
							ScriptManager manager = loadOnDemand ? ScriptManager.GetCurrent( page ) : null;
							if ( manager != null && manager.IsInAsyncPostBack )
								this._loadedIndexes = new int[ count ];
						}

						// Walks the parts from last to first, so the new index at position 0 is
						// assigned last and can be skipped if SelectedIndex was already set in
						// code (_newSelectedIndex != -2).
						while ( count-- > 0 )
						{
							string val = indexes[ count ];
							int index = -2;

							if ( this._loadedIndexes != null )
								this._loadedIndexes[ count ] = -2;

							if ( val.Length > 0 )
							{
								// A part that does not start with a digit, such as "-1" or junk,
								// stays -2. A part that starts with a digit but is not a full
								// integer makes int.Parse throw.
								if ( char.IsDigit( val[ 0 ] ) )
									index = int.Parse( val, CultureInfo.InvariantCulture );

								if ( this._loadedIndexes != null )
									this._loadedIndexes[ count ] = index;

								if ( count == 0 && this._newSelectedIndex == -2 )
									this._newSelectedIndex = index;

								// The second part is the previously selected index.
								if ( count == 1 )
									this._oldSelectedIndex = index;
							}
						}
					}
					else if ( this._newSelectedIndex == -2 && char.IsDigit( data[ 0 ] ) )
						this._newSelectedIndex = int.Parse( data, CultureInfo.InvariantCulture );
				}
			}

			return this._newSelectedIndex;
		}
		#endregion //GetPostBackSelectedIndex

		#region Persistence

		#region SaveAdditionalViewState
		/// <summary>
		/// Saves additional changes in the view state after <see cref="TabItem"/> objects are tracked.
		/// </summary>
		protected override object SaveAdditionalViewState()
		{
			object stateTabs = null;
			object stateFlags = null;

			if ( this._tabs != null )
				stateTabs = ((IStateManager)this._tabs).SaveViewState();

			if ( this._autoPostBackFlags != null )
				stateFlags = ((IStateManager)this._autoPostBackFlags).SaveViewState();

			// Returns null when neither part has state, so nothing extra goes into view state. The
			// two-slot array order must match LoadAdditionalViewState.
			if ( stateTabs != null || stateFlags != null )
				return new object[] { stateTabs, stateFlags };
			return null;
		}
		#endregion //SaveAdditionalViewState

		#region LoadAdditionalViewState
		/// <summary>
		///  Loads additional changes in the view state after SaveAdditionalViewState is saved if TrackViewState is happened.
		/// </summary>
		/// <param name="savedState">The view state state to be loaded.</param>
		protected override void LoadAdditionalViewState(object savedState)
		{
			object[] states = savedState as object[];
			// Anything other than the two-slot array written by SaveAdditionalViewState is
			// ignored.
			if ( states == null || states.Length < 2 )
				return;

			if ( states[ 0 ] != null )
				((IStateManager)this.Tabs).LoadViewState( states[ 0 ] );

			if ( states[ 1 ] != null )
				((IStateManager)this.AutoPostBackFlags).LoadViewState( states[ 1 ] );
		}
		#endregion //LoadAdditionalViewState

		#region TrackViewState
		/// <summary>
		/// After changes are made to the Change View State are tracked.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();

			((IStateManager)this.Tabs).TrackViewState();
			((IStateManager)this.AutoPostBackFlags).TrackViewState();
		}
		#endregion //TrackViewState

		#endregion //Persistence

		#region Server Side Events

		#region Private Constants
		internal const string ServerEvent_SelectedIndexChanged = "SelectedIndexChanged";
		internal const string ServerEvent_TabItemClosed = "TabItemClosed";
		internal const string ServerEvent_TabItemAdded = "TabItemAdded";
		internal const string ServerEvent_TabItemsMoved = "TabItemsMoved";
		#endregion //Private Constants

		#region OnSelectedIndexChanged
		/// <summary>
		/// Fires the SelectedIndexChanged event.
		/// </summary>
		/// <param name="e">A TabSelectedIndexChangedEventArgs object that contains the event args.</param>
		protected internal virtual void OnSelectedIndexChanged( TabSelectedIndexChangedEventArgs e )
		{
			TabSelectedIndexChangedEventHandler handler = (TabSelectedIndexChangedEventHandler)this.Events[ServerEvent_SelectedIndexChanged];

			if ( null != handler )
				handler( this, e );
		}
		#endregion //OnSelectedIndexChanged

		#region OnTabItemClosed
		/// <summary>
		/// Fires the TabItemClosed event.
		/// </summary>
		/// <param name="e">A TabItemEventArgs object that contains the event args.</param>
		protected internal virtual void OnTabItemClosed(TabItemEventArgs e)
		{
			TabItemClosedEventHandler handler = (TabItemClosedEventHandler)this.Events[ServerEvent_TabItemClosed];

			if (null != handler)
				handler(this, e);
		}
		#endregion //OnTabItemClosed
		
		#region OnTabItemAdded
		/// <summary>
		/// Fires the TabItemAdded event.
		/// </summary>
		/// <param name="e">A TabItemEventArgs object that contains the event args.</param>
		protected internal virtual void OnTabItemAdded( TabItemEventArgs e )
		{
			TabItemAddedEventHandler handler = (TabItemAddedEventHandler)this.Events[ServerEvent_TabItemAdded];

			if (null != handler)
				handler( this, e );
		}
		#endregion //OnSelectedIndexChanged
		
		#region OnTabItemsMoved
		/// <summary>
		/// Fires the TabItemsMoved event.
		/// </summary>
		/// <param name="e">An EventArgs object that contains the event args.</param>
		protected internal virtual void OnTabItemsMoved( EventArgs e )
		{
			TabItemsMovedEventHandler handler = (TabItemsMovedEventHandler)this.Events[ServerEvent_TabItemsMoved];

			if (null != handler)
				handler( this, e );
		}
		#endregion //OnTabItemMoved
		#endregion //Server Side Events
		#endregion //Protected

		#region Internal

		#region GetSubValue
		internal string GetSubValue(string id, string def)
		{
			return this.RunBot.GetValue(id, def);
		}
		#endregion //GetSubValue

		#region SetSubValue
		internal void SetSubValue(string id, string val)
		{
			this.RunBot.SetValue(id, val);
		}
		#endregion //SetSubValue
		
		#region GetRunBotInternal
		internal RunBot GetRunBotInternal()
		{
			return this.RunBot;
		}
		#endregion //GetRunBotInternal

		#region IsAsyncMode
		internal bool IsAsyncMode
		{
			get
			{
				return this._async;
			}
		}
		#endregion //IsAsyncMode

		#endregion //Internal

		#endregion //Methods

		#region GetTabFromKey

		public ContentTabItem FindTabFromKey(string key)
		{
			return this.Tabs.FindTabFromKey(key);
		}

		#endregion //GetTabFromKey

	}
}
