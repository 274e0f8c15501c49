using System;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Resources;
using System.Text;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Web.UI.Design;
using System.Drawing.Design;
using System.ComponentModel.Design;
#region ASP.Net

using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data; 

#endregion
namespace Infragistics.Web.UI.NavigationControls 
{ 
	#region WebDataMenu


	/// <summary>
    /// Infragistics ASP.Net WebDataMenu control provides a vertical, tree like menu that is suitable for building navigation controls for hierarchical data. 
    /// When data binded, the control takes advantage of the nested structure of hierarchical data with parents, children, and grandchildren.
	/// </summary>	
	/// <summary>
	/// The control includes a rich client/server object model. Client object(igmenu) is part of ig_menu.js js file, and is inheriting the basic igmenu properties and functionality.
    /// igdatamenu uses framework on the server side and inherits several framework classes -&gt; 
    /// ModelDataControl -&gt; the basic class for hierarchical data-bound control, EditableControl -&gt; create ClientSideEvents object for the control, WebControl.
    /// When asp:WebDataMenu is rendered the result is the HTML markup with its client configuration script block. 
    /// <b>Document events</b> such as <b>onmouseover, onmouseout and onmousedown</b> are handled by the Infragistics document event manager script(<i>ig_webuimngr.css</i>).
    /// The document event manager provides API for transferring one client-side event to multiple event handlers.
    /// </summary>
	[ ParseChildren( true ) ]
	[PersistChildren( false )]
    [Designer("Infragistics.Web.UI.Design.DataMenuDesigner,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[ToolboxData("<{0}:WebDataMenu runat=\"server\" ></{0}:WebDataMenu>")]
    [ToolboxBitmap(typeof(WebDataMenu), "WebDataMenu.png")]
    [DefaultEvent("ItemClick")]
    [Infragistics.Web.UI.Framework.UltraLicense("WebDataMenu")]
    [LicenseProviderAttribute(typeof(Infragistics.Web.UI.Framework.UltraLicenseProvider))]

    public class WebDataMenu : NavControl, IPostBackEventHandler, INamingContainer
	{
		private DataMenuItemSettings _itemSettings;
		private DataMenuGroupSettings _groupSettings;

		private DataMenuItem _selectedItem;
		private DataMenuAutoPostBackFlags _autoPostBackFlags;
		private bool _isInsideCallback = false;
		private const string itemSelectedID = "itemSelected";
		private const string itemBoundID = "itemBound";
		private const string ItemClickID = "ItemClick";

		public WebDataMenu()
			: base()
		{
			// Reading Items forces the item collection to be created during construction, before
			// any parsing or view state loading touches it.
			DataMenuItemCollection collectionForInitOnly = Items;
			_selectedItem = null;
		}

		#region Base Class Overrides

		// Collection create and handling events
		#region Events and methods

		internal HierarchicalUIObject CallCreateItem()
		{
			return CreateItem();
		}

		#endregion //Events and methods
		#endregion //Base Class Overrides

		#region Overrides
		#region CreateItemCollection
		/// <summary>
		/// Required to create MenuItemCollection
		/// </summary>
		protected internal override HierarchicalObjectCollection CreateItemsCollection(HierarchicalUIObject item)
		{
			return new DataMenuItemCollection();
		}
		#endregion //CreateItemCollection

		#region CreateItem
		protected internal override HierarchicalUIObject CreateItem()
		{
			return new DataMenuItem(this);
		}
		#endregion //CreateItem

		#region CreateRenderer
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override RendererBase CreateRenderer()
		{
			return new DataMenuRenderer();
		}
		#endregion //CreateRenderer

		#region CreateRun
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override RunBot CreateRunBot()
		{
			return new DataMenuBot(this);
		}
		#endregion //CreateRun

		/// <summary>
		/// Overrides CreateDataBindingManager
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override DataBindingManager CreateDataBindingManager(WebControl control)
		{
			return new DataMenuBindingManager(control);
		}

		/// <summary>
		/// Used in DataBindingManager.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal DataMenuBindingManager DataBindingManager
		{
			get
			{
				return base.DataBindingManager as DataMenuBindingManager;
			}
		}

		/// <summary>
		/// Inside a callback the existing items are kept, because CallbackCreated adds to or
		/// removes from the live collection and CallbackRender renders from it.
		/// </summary>
		protected override void ClearDataItems()
		{
			if (!(_isInsideCallback))
			{
				Items.Clear();
			}
		}

		protected override DataSourceSelectArguments CreateDataSourceSelectArguments()
		{
			// An empty sort expression means data source selects carry no sort.
			return new DataSourceSelectArguments("");
		}

		#endregion //Overrides


		#region AutoPostBackFlags
		/// <summary>
		/// Determines whether to call ShouldSerializeAutoPostBackFlags default method
		/// based on wether the flags are default or not
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAutoPostBackFlags()
		{
			// Flags are serialized only when they were created and at least one differs from its
			// default, so a fresh menu persists no AutoPostBackFlags markup.
			return _autoPostBackFlags != null &&
				!_autoPostBackFlags.IsEmpty;
		}


		/// <summary>
		/// Returns an object, which stores info whether an event will cause a postback or not. 
		/// </summary>
		/// <remarks>
		/// <p>
		/// Each property of the object represents an event. Setting a property to AutoPostBackFlag.On indicates that the event will cause a postback.
		/// By default all events are off (AutoPostBackFlag.OFF).
		/// </p>
		/// <p class="keyword-definition">
		/// <b>Accessed from WebDataMenu:</b>
		/// <b>AutoPostBackFlags.ItemSelectionChanged</b> - specifies whether the itemChanged event should cause a postback.
		/// </p>
		/// </remarks>
		/// <seealso cref="DataMenuAutoPostBackFlags"/>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_DM_P_AutoPostBackFlags")]
		public DataMenuAutoPostBackFlags AutoPostBackFlags
		{
			get
			{
				if (_autoPostBackFlags == null)
				{
					// Created on first access so that view state tracking matches the control's
					// state at that moment.
					_autoPostBackFlags =
						new DataMenuAutoPostBackFlags(IsTrackingViewState);
				}

				return _autoPostBackFlags;
			}
			set
			{
				_autoPostBackFlags = value;
			}
		}
		#endregion //AutoPostBackFlags

		#region Public Properties

		#region EnableExpandOnClick
		/// <summary>
		/// Returns/sets a value specifying whether submenus are expanded on click.
		/// </summary>
		/// <remarks>
		/// <p class="keyword-definition">
		/// <b>Accessed from WebDataMenu:</b>
		/// <b>WebDataMenu.EnableExpandOnClick</b> 
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DM_P_EnableExpandOnClick")]
		[DefaultValue(false)]
		public bool EnableExpandOnClick
		{
			get
			{
				return (bool) RunBot.GetValue( (int)DataMenuItemProps.EnableExpandOnClick, false );
			}
			set
			{
				RunBot.SetValue( (int)DataMenuItemProps.EnableExpandOnClick, value );
			}
		}
		#endregion //EnableExpandOnClick
		#endregion //Public Properties

		/// <summary>
		/// Returns/sets a value specifying the opening time of the menu.
		/// The time will be taken into consideration by the client side object only when the SubMenuOpeningTime is greater than 0.
		/// </summary>
		[DefaultValue( 0 )]
		[LocalizedDescription("LD_DM_P_SubMenuOpeningDelay")]
		[LocalizedCategory("LC_Appearance")]
		public int SubMenuOpeningDelay
		{
			get
			{
                return RunBot.GetValue( "SubMenuOpeningDelay", 0 );
			}
			set
			{
				RunBot.SetValue( "SubMenuOpeningDelay", value );
			}
		}
		
		/// <summary>
		/// Returns/sets a value specifying the closing time of the menu.
		/// The time will be taken into consideration by the client side object only when the SubMenuClosingTime is greater than 0.
		/// </summary>
		[DefaultValue( 0 )]
		[LocalizedDescription("LD_DM_P_SubMenuClosingDelay")]
		[LocalizedCategory("LC_Appearance")]
		public int SubMenuClosingDelay
		{
			get
			{
				return RunBot.GetValue( "SubMenuClosingDelay", 0 );
			}
			set
			{
				RunBot.SetValue( "SubMenuClosingDelay", value );
			}
		}

		/// <summary>
		/// Returns/sets a value specifying the scrolling speed inside the menu.
		/// </summary>
		[DefaultValue( ScrollingSpeed.Normal )]
		[LocalizedDescription("LD_DM_P_ScrollingSpeed")]
		[LocalizedCategory("LC_Behavior")]
		public ScrollingSpeed ScrollingSpeed
		{
			get
			{
				return ( ScrollingSpeed ) RunBot.GetValue( (int)DataMenuItemProps.ScrollingSpeed, (object)ScrollingSpeed.Normal );
			}
			set
			{
				RunBot.SetValue( (int)DataMenuItemProps.ScrollingSpeed, value );
			}
		}

		/// <summary>
		/// Returns/sets a value specifying whether the control is going to be scrollable inside.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DM_P_EnableScrolling")]
		[DefaultValue( true )]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool EnableScrolling
		{
			get
			{
				return RunBot.GetValue( "EnableScrolling", true );
			}
			set
			{
				RunBot.SetValue( "EnableScrolling", value );
			}
		}		

		/// <summary>
		/// Returns/sets a value specifying whether the menu items can be activated by hovering them.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DM_P_ActivateOnHover")]
		[DefaultValue( true )]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ActivateOnHover
		{
			get
			{
				return RunBot.GetValue( "ActivateOnHover", true );
			}
			set
			{
				RunBot.SetValue( "ActivateOnHover", value );
			}
		}

		/// <summary>
		/// Returns/sets a value specifying whether the menu is going to be closed after a menu item is clicked.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DM_P_CloseMenuOnClick")]
		[DefaultValue( true )]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool CloseMenuOnClick
		{
			get
			{
				return RunBot.GetValue( "CloseMenuOnClick", true );
			}
			set
			{
				RunBot.SetValue( "CloseMenuOnClick", value );
			}
		}

		/// <summary>
		/// Returns/sets a value specifying whether the menu is going to behave like a context menu.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DM_P_IsContextMenu")]
		[DefaultValue( false )]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool IsContextMenu
		{
			get
			{
				return RunBot.GetValue( (int)DataMenuItemProps.IsContextMenu, false );
			}
			set
			{
				RunBot.SetValue( (int)DataMenuItemProps.IsContextMenu, value );
			}
		}

        /// <summary>
        /// Returns/sets a refference to the selected item.
        /// </summary>
        [Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public DataMenuItem SelectedItem
		{
			get
			{
				// The selection is cached lazily; when nothing is cached, the tree is searched
				// depth-first and null is returned if no item is selected.
				if ( _selectedItem == null )
				{
					_selectedItem = FindSelectedRecursively( Items );
				}

				return _selectedItem;
			}
			set
			{
				// Is this an item that is currently in the collection
				if ( value != null )
				{
					// A non-null item must belong to this menu and have a resolved address; an
					// address containing "-1" marks an item not yet placed in the tree, so
					// selecting it is rejected.
					if ( value.NavControl != this || value.FullAddress.Contains( "-1" ) )
					{

						throw new InvalidOperationException( SR.GetString( "Ex_selectedItemNotInTree" ) );
					}
				}

				// don't do anything if the selected item isn't changing
				if ( _selectedItem == value )
				{
					return;
				}
				
				// Turn off the selected state on the last selected item
				if ( _selectedItem != null && _selectedItem.Selected == true )
				{
					_selectedItem.Selected = false;
				}

				_selectedItem = value;

				// Selected is only set when it is still false, so an item that is already selected
				// is not assigned again.
				if ( _selectedItem != null && _selectedItem.Selected == false )
				{
					_selectedItem.Selected = true;
				}
			}
		}

		/// <summary>
		/// Depth-first search that returns the first selected item in document order, checking a
		/// parent before its children. An empty collection yields null.
		/// </summary>
		private DataMenuItem FindSelectedRecursively( DataMenuItemCollection collection )
		{
			DataMenuItem recursiveSelected = null;

			foreach ( DataMenuItem item in collection )
			{
				if ( item.Selected == true )
				{
					recursiveSelected = item;
					break;
				}

				// A child subtree's result overwrites recursiveSelected, so the check below is
				// what stops the loop once any descendant matches.
				if ( item.Items != null && item.Items.Count > 0 )
				{
					recursiveSelected = FindSelectedRecursively( item.Items );
				}

				if ( recursiveSelected != null )
				{
					break;
				}
			}

			return recursiveSelected;
		}

		/// <summary>
		/// This method is internal, soo that it can be called only internaly.
		/// This method is not public, because it can be used improperly and made the viewstate 
		/// of the control incorrect.
		/// </summary>
		internal void ClearSelectedItem()
		{
			if ( _selectedItem != null && _selectedItem.Selected == true )
			{
				_selectedItem.Selected = false;
			}
			_selectedItem = null;
		}


		#region ItemSettings Property
		/// <summary>
		/// Specifies settings of all items in the menu.
		/// </summary>
		/// <remarks>
		/// Specifies setting for all items in the menu. Such settings are, css classes, style, etc. If item in the menu are shown by this 
		/// settings. Only items on the root level beside their visual settings can have navigation settings such as, target, navigation url,
		/// scrolling speed. The root menu items always have parent menu used as subMenu so the will need such settings. Items on the second
		/// level and deeper can not have navigation settings as target, navigationUrl, etc.
		/// <p class="body">For more information about the settings <see cref="DataMenuItemSettings">DataMenuItemSettings</see>.</p>
		/// <p class="keyword-definition"><b>Accessed through:</b> WebDataMenu.ItemSettings Property</p>
		/// </remarks>
		/// <seealso cref="DataMenuItemSettings"/>
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_DM_P_itemSettings")]
		[LocalizedCategory("LC_Behavior")]
		public DataMenuItemSettings ItemSettings
		{
			get
			{
				if ( this._itemSettings == null )
				{
					this._itemSettings = new DataMenuItemSettings();
				}				
				return this._itemSettings;
			}
		}
		#endregion //ItemSettings Property

		#region GroupSettings Property
		/// <summary>
		/// Specifies the radio group settings.
		/// </summary>
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_DM_P_groupSettings")]
		[LocalizedCategory("LC_Behavior")]
		public DataMenuGroupSettings GroupSettings
		{
			get
			{
				if ( this._groupSettings == null )
				{
					this._groupSettings = new DataMenuGroupSettings( string.Empty );
				}
				return this._groupSettings;
			}
		} 
		#endregion //GroupSettings Property

		#region Items Property
		/// <summary>
		/// Returns a reference to a DataMenuItemCollection collection, which represents items in the menu.
		/// </summary>
		/// <remarks>
		/// <p class="keyword-definition">
		/// <b>Accessed from WebDataMenu:</b> 
		/// <b>WebDataMenu.Items</b>  
		/// </p>
		/// </remarks>
        [PersistenceMode( PersistenceMode.InnerProperty )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Editor("Infragistics.Web.UI.Design.HierarchicalCollectionTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DM_P_Items")]
		public DataMenuItemCollection Items
		{
			get
			{
				return base.Items as DataMenuItemCollection;
			}
		} 
		#endregion //Items Property
	   
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Collections.ArrayList Allitems
        {
            get
            {
                return this.AllItems;
            }
        }

		protected override void RaisePostDataChangedEvent()
		{
			// If view state is off anywhere up the parent chain, or a rebind is pending, the items
			// must be rebuilt before post data changes are applied to them.
			if ( EnableViewStateInternal == false || 
				 RequiresDataBinding )
			{
				DataBind();
			}

			RunBot.HandleRaisePostDataChangedEvent();
		}

		protected override bool OnBubbleEvent( object source, EventArgs e )
		{
			CommandEventArgs ce = e as CommandEventArgs;

			if ( ce != null )
			{
                // Walks up from the command source to the nearest TemplateContainer. Both branches
                // stop there, and the event is never marked handled, so it keeps bubbling.
                Control ctrl = source as Control;
				ctrl = ctrl.Parent;

				while ( ctrl != null )
				{
					if ( ctrl is TemplateContainer )
					{
						if ( ResolveItem( ctrl.ID ) == null )
						{
							break;
						}
						else
						{
							break;
						}
					}
					else
					{
						ctrl = ctrl.Parent;
					}
				}
			}

			return false;
		}

		#region Event Handling: ItemSelected, ItemBound, ItemClick

		/// <summary>
		/// ItemSelected event
		/// Fired when an item is selected in the menu.
		/// </summary>
		[LocalizedDescription("LD_DM_E_itemSelected")]
		public event DataMenuItemEventHandler ItemSelected
		{
			add
			{
				this.Events.AddHandler( itemSelectedID, value );
			}
			remove
			{
				this.Events.RemoveHandler( itemSelectedID, value );
			}
		}

		protected internal virtual void OnItemSelected( DataMenuItemEventArgs e )
		{
            DataMenuItemEventHandler eh = (DataMenuItemEventHandler)this.Events[itemSelectedID];

			if ( eh != null )
			{
				eh( this, e );
			}
		}

		/// <summary>
		/// ItemBound event.
		/// </summary>
		[LocalizedDescription("LD_DM_E_itemBound")]
		[LocalizedCategory("Data")]
		public event DataMenuItemEventHandler ItemBound
		{
			add
			{
				this.Events.AddHandler( itemBoundID, value );
			}
			remove
			{
				this.Events.RemoveHandler( itemBoundID, value );
			}
		}

		protected internal virtual void OnItemBound( DataMenuItemEventArgs e )
		{
			DataMenuItemEventHandler eh = (DataMenuItemEventHandler)this.Events[itemBoundID];

			if ( eh != null )
			{
				eh( this, e );
			}
		}


		/// <summary>
		/// ItemClick event.
		/// </summary>
		[LocalizedDescription("LD_DM_E_itemClick")]
		public event DataMenuItemEventHandler ItemClick
		{
			add
			{
				this.Events.AddHandler( ItemClickID, value );
			}
			remove
			{
				this.Events.RemoveHandler( ItemClickID, value );
			}
		}

		/// <summary>
		/// Lets callers skip building click arguments when no handler is attached.
		/// </summary>
		protected internal bool HasItemClick
		{
			get
			{
				return this.Events[ItemClickID] != null;
			}
		}

		protected internal virtual void OnItemClick( DataMenuItemEventArgs e )
		{
            DataMenuItemEventHandler eh = (DataMenuItemEventHandler)this.Events[ItemClickID];

			if ( eh != null )
			{
				eh( this, e );
			}
		}

		#endregion //Event Handling
		
		#region ClientEvents
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription( "LD_DM_P_ClientEvents" )]
		public virtual new DataMenuClientEvents ClientEvents
		{
			get
			{
				return (DataMenuClientEvents)GetClientEventsObject();	
			}
		}

		protected override ClientEventsBase CreateClientEvents()
		{
			return new DataMenuClientEvents( this, IsTrackingViewState );
		}
		
		/// <summary>
		/// Determines whether to call ShouldSerializeClientEvents default method
		/// based on wether the Client Event Properties are default or not
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeClientEvents()
		{
			return !( ClientEvents.IsEmpty );
		}


		#endregion //ClientEvents


		#region Overrided Callback Methods
		/// <summary>
		/// Indicates that the control is inside callback handling code.
		/// The property is set when:
		///        - inside ProcessCallbackObject
		///        - inside CallbackCreate or **one of its children**
		///        - inside CallbackRender or **one of its children**
		///</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool IsInsideCallback
		{
			get { return _isInsideCallback; }
		}
        private string _callbackType;
        protected internal string CallbackType
        {
            get { return _callbackType; }
        }

		#region EnableViewStateInternal Property
		/// <summary>
		/// True only when this control and every ancestor have EnableViewState set; one disabled
		/// ancestor is enough to make it false.
		/// </summary>
		internal bool EnableViewStateInternal
		{
			get
			{
				Control parent = this;
				while ( parent != null )
				{
					if ( parent.EnableViewState == false )
						return false;

					parent = parent.Parent;
				}

				return true;
			}
		}
		#endregion //EnableViewStateInternal Property

		/// <summary>
		/// Runs first in a callback and sets the callback flag, which stays set, so ClearDataItems
		/// keeps the items for the rest of the request.
		/// </summary>
		protected override void CallbackCreated( CallbackObject callbackObject )
		{

			_isInsideCallback = true;
			string address = string.Empty;
			string activeAddress = string.Empty;
			string selectedAddress = string.Empty;

			// store the CallbackType
			if ( callbackObject.Context.ContainsKey( "type" ) )
				this._callbackType = (string)callbackObject.Context["type"];
			else if ( callbackObject.Context.ContainsKey( "eventName" ) )
				this._callbackType = (string)callbackObject.Context["eventName"];

			DataMenuItem parent = null;

			string callbackType = CallbackType;
			switch ( callbackType )
			{
				case "add":
					// A data-bound menu ignores client adds, because the next bind would rebuild
					// the items from the data source.
					if ( this.IsBoundUsingDataSourceID || this.DataSource != null )
					{
						return;
					}

					string text = (string)callbackObject.Context["text"];
					if ( callbackObject.Context.ContainsKey( "address" ) )
					{
						string parentAddress = (string)callbackObject.Context["address"];
						// A missing or empty address adds the new item at the root level.
						if ( !String.IsNullOrEmpty( parentAddress ) )
						{
							parent = (DataMenuItem)ResolveItem( parentAddress );
						}
					}

					DataMenuItem serverAdd;

					if ( parent != null )
					{
						serverAdd = parent.Items.Add( text );
					}
					else
					{
						serverAdd = Items.Add( text );
					}

					// The new item and its parent are handed to CallbackRender through the
					// context, because the render step runs separately.
					callbackObject.Context["serverAdd"] = serverAdd;
					callbackObject.Context["parentItem"] = parent;
					break;
				case "remove":
					address = (string)callbackObject.Context["address"];
					// The active and selected items are resolved before the removal, because
					// removing an item can shift sibling addresses. Their new FullAddress values
					// are written back afterwards.
					DataMenuItem removeItem = (DataMenuItem)ResolveItem( address );
					DataMenuItem activeItem = null;
					DataMenuItem selectedItem = null;

					if ( callbackObject.Context.ContainsKey( "activeItemAddress" ) )
					{
						activeAddress = (string)callbackObject.Context["activeItemAddress"];
						activeItem = (DataMenuItem)ResolveItem( activeAddress );
					}
					if ( callbackObject.Context.ContainsKey( "selectedItemAddress" ) )
					{
						selectedAddress = (string)callbackObject.Context["selectedItemAddress"];
						selectedItem = (DataMenuItem)ResolveItem( selectedAddress );
					}
					// The parent is captured before Remove, which detaches the item. Without a
					// parent, the whole root container is re-rendered.
					parent = removeItem.ParentItem;
					removeItem.Remove();
					callbackObject.Context["serverRemove"] = removeItem;

					if ( activeItem != null )
						callbackObject.Context["activeItemAddress"] = activeItem.FullAddress;

					if ( selectedItem != null )
						callbackObject.Context["selectedItemAddress"] = selectedItem.FullAddress;

					if ( parent != null )
						callbackObject.Context["parentItem"] = parent;
					else
						callbackObject.Context["menu"] = this;

					break;
			}
		}

		/// <summary>
		/// The client state is always sent as the first return value; the rendered markup, when
		/// there is any, is sent second.
		/// </summary>
		protected override void CallbackRender( CallbackObject callbackObject )
		{
			DataMenuItem parent = null;

			StringWriter stringWriter = new StringWriter();
			HtmlTextWriter textWriter = new HtmlTextWriter( stringWriter );
			RunBot.InitializeXAttributes();
			((DataMenuRenderer)this.Renderer).Initialize(textWriter);

			// The 5000 is only the builder's starting capacity; it grows as needed.
			StringBuilder stateWriter = new StringBuilder( 5000 );
			((IClientState)RunBot).WriteClientState( stateWriter );

			callbackObject.ReturnList.Add( stateWriter.ToString() );

			string callbackType = CallbackType;
			switch ( callbackType )
			{
				case "add":
					DataMenuItem serverAdd = (DataMenuItem)callbackObject.Context["serverAdd"];
					parent = callbackObject.Context["parentItem"] as DataMenuItem;

					// When an item is added under a parent, the whole parent is re-rendered so its
					// child container appears; a root add renders only the new item.
					DataMenuItem renderItem = serverAdd;

					// Render the parent item if one was found
					if ( parent != null )
					{
						renderItem = parent;
					}

					if ( serverAdd != null )
					{
						// DataMenu - renders the enter item, including placeholder
						((DataMenuRenderer)Renderer).RenderItem( renderItem, null, textWriter, false );

						callbackObject.ReturnList.Add( stringWriter.ToString() );
					}
					break;
				case "remove":

					parent = callbackObject.Context.ContainsKey( "parentItem" )
                        ? callbackObject.Context["parentItem"] as DataMenuItem
						: null;

					WebDataMenu grid = callbackObject.Context.ContainsKey( "menu" )
						? callbackObject.Context["menu"] as WebDataMenu
						: null;


					if (parent != null)
					{
						// DataMenu - renders the enter item, including placeholder
						((DataMenuRenderer)Renderer).RenderItem( parent, null, textWriter, false );
					}
					else if ( grid != null )
					{
                        ((DataMenuRenderer)Renderer).RenderContainer(grid.Items, textWriter);
					}

					// The markup is added even when neither a parent nor the menu was found, so
					// the client still receives a second entry, which may be empty.
					callbackObject.ReturnList.Add( stringWriter.ToString() );
					break;
			}

		}
		#endregion //Overrided Callback Methods

		#region Web Data Tree

		protected internal object ControlState
		{
			get
			{
				return _controlState;
			}
		}

		private object _controlState;

		/// <summary>
		/// Control state holds only the selected item's full address as a string; an empty string
		/// means there is no selection.
		/// </summary>
		protected override void LoadControlState( object savedState )
		{
			_controlState = savedState;

			string selected = (string)_controlState;

			if ( !string.IsNullOrEmpty( selected ) )
			{
				this.SelectedItem = (DataMenuItem)this.ResolveItem( selected );
			}
		}

		protected override object SaveControlState()
		{
			// The default is an empty string rather than null, and unresolved "-1" addresses are
			// never saved, so LoadControlState always receives a string.
			_controlState = string.Empty;

			if ( SelectedItem != null && !SelectedItem.FullAddress.Contains( "-1" )  )
			{
				_controlState = SelectedItem.FullAddress;
			}

			return _controlState;
		}

		#endregion //Web Data Tree


		// Interface implementation
		#region IPostBackEventHandler Members

		void IPostBackEventHandler.RaisePostBackEvent( string s )
		{
			DataMenuItemEventArgs args = null;
			// A null argument means the click was queued by RunBot during post data handling; only
			// the first Clicked entry raises ItemClick.
			if ( s == null )
			{
				foreach ( Pair pair in RunBot.EventList )
				{
					if ( pair.First is DataMenuItemProps && (DataMenuItemProps)pair.First == DataMenuItemProps.Clicked )
					{
						args = pair.Second as DataMenuItemEventArgs;
						break;
					}
				}

				if ( args != null )
				{
					OnItemClick( args ); 
				}
            }
            else
            {
                // The expected argument form is "ItemClick:address". With no colon, nothing
                // happens. An address that does not resolve still raises the event, with a null
                // item.
                string[] idsSplit = s.Split( ':' );
                DataMenuItem item = null;

                if ( idsSplit.Length < 2 )
                    return;

                item = ResolveItem( idsSplit[1] ) as DataMenuItem;

                if ( s.StartsWith( ItemClickID ) )
                {
                    args = new DataMenuItemEventArgs( item );

                    OnItemClick( args );
                }

            }
		}

		#endregion

        /// <summary>
        /// The menu supports optimized storage of the collections state.
        /// </summary>
        protected internal override bool IsOptimizeCollectionsStateSupported
        {
            get
            {
                return true;
            }
        }
    }

	#endregion //WebDataMenu
	/// <summary>
	/// Script resource names for the tree control.
	/// </summary>
	internal class WebDataTreeAssemblyRef
	{
		#region Constants

		internal const string WebDataTree = "igWebDataTree.js";
		internal const string WebDataTreeNode = "igWebDataTreeNode.js";
		internal const string WebDataTreeFolder = "Infragistics.Web.UI.NavigationControls.WebDataTree.js";
		internal const string WebDataTreeFolder_release = "Infragistics.Web.UI.NavigationControls.WebDataTree.js_obf";

		#endregion //Constants

	}

	#region DataTreeAutoPostBackFlags Class

	/// <summary>
	/// Defines run-time properties on an object.
	/// </summary>
	public class DataTreeAutoPostBackFlags : ObjectBase
	{

		#region String Constants

		/// <summary>
		/// These single-letter keys are the storage keys in the underlying state bag. Changing one
		/// would make previously saved values unreadable.
		/// </summary>
		private const string NodeClickID = "A";
		private const string NodeEditingTextChangedID = "B";
		private const string SelectionChangedID = "C";
		private const string NodeExpandedID = "D";
		private const string NodeCollapsedID = "E";
		private const string CheckBoxSelectionChangedID = "F";
		private const string NodeAddedID = "G";
		private const string NodeRemovedID = "H";
		private const string NodeDroppedID = "I";

		#endregion //String Constants

		#region Constructor
		public DataTreeAutoPostBackFlags( bool trackViewState ) : base( trackViewState )
		{
		}

		public DataTreeAutoPostBackFlags()
		{
		}
		#endregion //Constructor

		/// <summary>
		/// Returns/Sets whether the NodeClicked event causes a post back.
		/// </summary>
		[DefaultValue( AutoPostBackFlag.Off )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_APF_P_NodeClick")]
		public AutoPostBackFlag NodeClick
		{
			get
			{
				return (AutoPostBackFlag)
					GetValue( NodeClickID, (int)AutoPostBackFlag.Off );
			}
			set
			{
				SetValue( NodeClickID, (int)value );
			}
		}

		/// <summary>
		/// Returns/Sets whether the NodeEditingTextChanged event causes a post back.
		/// </summary>
		[DefaultValue( AutoPostBackFlag.Off )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_APF_P_NodeEditingTextChanged")]
		public AutoPostBackFlag NodeEditingTextChanged
		{
			get
			{
				return (AutoPostBackFlag)
					GetValue( NodeEditingTextChangedID, (int)AutoPostBackFlag.Off );
			}
			set
			{
				SetValue( NodeEditingTextChangedID, (int)value );
			}
		}

		/// <summary>
		/// Returns/Sets whether the SelectionChanged event causes a post back.
		/// </summary>
		[DefaultValue( AutoPostBackFlag.Off )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_APF_P_SelectionChanged")]
		public AutoPostBackFlag SelectionChanged
		{
			get
			{
				return (AutoPostBackFlag)
					GetValue( SelectionChangedID, (int)AutoPostBackFlag.Off );
			}
			set
			{
				SetValue( SelectionChangedID, (int)value );
			}
		}

		/// <summary>
		/// Returns/Sets whether the CheckBoxSelectionChanged event causes a post back.
		/// </summary>
		[DefaultValue( AutoPostBackFlag.Off )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_APF_P_CheckBoxSelectionChanged")]
		public AutoPostBackFlag CheckBoxSelectionChanged
		{
			get
			{
				return (AutoPostBackFlag)
					GetValue( CheckBoxSelectionChangedID, (int)AutoPostBackFlag.Off );
			}
			set
			{
				SetValue( CheckBoxSelectionChangedID, (int)value );
			}
		}

		/// <summary>
		/// Returns/Sets whether the NodeExpanded event causes a post back.
		/// </summary>
		[DefaultValue( AutoPostBackFlag.Off )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_APF_P_NodeExpanded")]
		public AutoPostBackFlag NodeExpanded
		{
			get
			{
				return (AutoPostBackFlag)
					GetValue( NodeExpandedID, (int)AutoPostBackFlag.Off );
			}
			set
			{
				SetValue( NodeExpandedID, (int)value );
			}
		}

		/// <summary>
		/// Returns/Sets whether the NodeCollapsed event causes a post back.
		/// </summary>
		[DefaultValue( AutoPostBackFlag.Off )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_APF_P_NodeCollapsed")]
		public AutoPostBackFlag NodeCollapsed
		{
			get
			{
				return (AutoPostBackFlag)
					GetValue( NodeCollapsedID, (int)AutoPostBackFlag.Off );
			}
			set
			{
				SetValue( NodeCollapsedID, (int)value );
			}
		}

		/// <summary>
		/// Returns/Sets whether the NodeAdded event causes a post back.
		/// </summary>
		[DefaultValue( AutoPostBackFlag.Off )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_APF_P_NodeAdded")]
		public AutoPostBackFlag NodeAdded
		{
			get
			{
				return (AutoPostBackFlag)
					GetValue( NodeAddedID, (int)AutoPostBackFlag.Off );
			}
			set
			{
				SetValue( NodeAddedID, (int)value );
			}
		}

		/// <summary>
		/// Returns/Sets whether the NodeRemoved event causes a post back.
		/// </summary>
		[DefaultValue( AutoPostBackFlag.Off )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_APF_P_NodeRemoved")]
		public AutoPostBackFlag NodeRemoved
		{
			get
			{
				return (AutoPostBackFlag)
					GetValue( NodeRemovedID, (int)AutoPostBackFlag.Off );
			}
			set
			{
				SetValue( NodeRemovedID, (int)value );
			}
		}

		/// <summary>
		/// Returns/Sets whether the NodeDropped event causes a post back.
		/// </summary>
		[DefaultValue( AutoPostBackFlag.Off )]
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_DT_APF_P_DragDrop")]
		public AutoPostBackFlag NodeDropped
		{
			get
			{
				return (AutoPostBackFlag)
					GetValue( NodeDroppedID, (int)AutoPostBackFlag.Off );
			}
			set
			{
				SetValue( NodeDroppedID, (int)value );
			}
		}

		/// <summary>
		/// Returns whether this object has no properties with values that differ from the defaults. Returns true if all the properties are set to default values, false otherwise.
		/// </summary>
		public override bool IsEmpty
		{
			get
			{
				// True only when all nine flags are Off. Any flag added later must be added to
				// this check too, or it will not be serialized.
				return( NodeClick == AutoPostBackFlag.Off &&
					NodeEditingTextChanged == AutoPostBackFlag.Off &&
					SelectionChanged == AutoPostBackFlag.Off &&
					NodeExpanded == AutoPostBackFlag.Off &&
					NodeCollapsed == AutoPostBackFlag.Off &&
					CheckBoxSelectionChanged == AutoPostBackFlag.Off &&
					NodeAdded == AutoPostBackFlag.Off &&
					NodeRemoved == AutoPostBackFlag.Off &&
					NodeDropped == AutoPostBackFlag.Off );
			}
		}
	} 

	#endregion //DataTreeAutoPostBackFlags Class

	#region DataTreeBindingManager

	/// <summary>
	/// Represents a binding manager for the data tree
	/// </summary>
	public class DataTreeBindingManager : HierarchicalBindingManager
	{

		#region Constructor

		/// <summary>
		/// Public constructor for this class
		/// </summary>
		public DataTreeBindingManager( WebControl control) : base( control )
		{
			// The cast gives null for a control that is not a WebDataTree, and every member below
			// then dereferences _dataTree.
			_dataTree = control as WebDataTree;
		}

		#endregion //Constructor

		protected override NavItemBinding CreateNavItemBinding()
		{
			return new DataTreeNodeBinding( _dataTree );
		}

		#region DataBindings
		public override Infragistics.Web.UI.Framework.Data.DataBindingCollection DataBindings
		{
			get
			{
				return _dataTree.DataBindings;
			}
		}
		#endregion //DataBindings

		#region DataBind( dataSource )

		/// <summary>
		/// Initializes a data binding manager class instance, which is 
		/// used to control the data binding operation.
		/// </summary>
		public override void DataBind( object dataSource )
		{
			bool isSystemPostback = false;

			if (_dataTree.Page != null)
				isSystemPostback = _dataTree.Page.IsPostBack;

			// On an ordinary postback, an already bound tree that keeps view state and uses AJAX
			// skips rebinding. Binding then happens only during callbacks or when ForceDataBinding
			// is set.
			if ( _dataTree.IsDataBound && !_dataTree.ForceDataBinding && _dataTree.EnableAjax && _dataTree.EnableViewState && isSystemPostback && !_dataTree.IsInsideCallback )
			{
				// 2.0 bind only during callbacks
				return;
			}

			EnableAjax = _dataTree.EnableAjax;

			if ( RootWebObject == null )
			{
				// The root is assigned only once, so a root object set earlier is kept.
				RootWebObject = _dataTree.RootItem;
			}

			base.DataBind( dataSource );
		}

		#endregion //DataBind( dataSource )

		protected internal override IList CreateCollection( IDataObject parent )
		{
			// Both a null parent and the root item map to the top-level node collection.
			if ( parent == null || parent is RootItem )
			{
				return _dataTree.Nodes;
			}
			else
			{
				return ( parent as DataTreeNode ).Nodes;
			}
		}

		protected internal override IDataObject CreateWebObject( IList collection )
		{
			DataTreeNodeCollection dataTreeNodeCollection = collection as DataTreeNodeCollection;
			// Each new node is added to its collection as soon as it is created, before its fields
			// are bound, so it already has a place in the tree during binding.
			IDataObject item = _dataTree.CallCreateItem();
			dataTreeNodeCollection.Add( item as DataTreeNode );
			return item;
		}

		protected internal override void OnItemBound( IDataObject dataObject )
		{
			_dataTree.OnNodeBound( new DataTreeNodeEventArgs( dataObject as DataTreeNode ) );
		}

		// Fields
		private WebDataTree _dataTree;

	}

	#endregion //DataTreeBindingManager

}
