/*
 * Connects the WebDataMenu server control to its client-side script in both directions. On render,
 * it registers the menu's script files, names the client type in the script descriptor, and
 * serializes the items, the group settings of the menu and of each item, the item settings, the
 * style class names and the behaviour options. On postback, it feeds client-sent item properties
 * back through ResolveItem. It turns click and selection changes into entries in the inherited
 * EventList, which RaisePostDataChangedEvent later reads to apply the selection and raise the
 * item-selected event. It also declares the app-style roles, stylesheet and class prefix for the
 * menu.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.LayoutEngine;
using Infragistics.Web.UI.Framework.AppStyling;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Web.UI.Design;
using Infragistics.Web.UI.LayoutControls;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Web.UI.NavigationControls;


namespace Infragistics.Web.UI.NavigationControls
{
    #region WebDataMenuAssemblyRef
	/// <summary>
	/// For internal use only.
	/// </summary>
	internal class WebDataMenuAssemblyRef
	{
		#region Assembly References used by the Bot.
        /// <summary>
        /// File name of the menu's client behaviour script, resolved by RegisterScripts against one
        /// of the two resource folders below.
        /// </summary>
        internal const string WebDataMenuBehavior = "igWebDataMenu.js";
        /// <summary>
        /// File name of the client script for individual menu items. RegisterScripts adds it after
        /// the menu behaviour script.
        /// </summary>
        internal const string DataMenuItemBehavior = "igDataMenuItem.js";
        /// <summary>
        /// Resource folder used for the scripts. It is passed to ResolveScriptReference together
        /// with the release variant on the next line, and that helper chooses between the two.
        /// </summary>
        internal const string WebDataMenuFolder = "Infragistics.Web.UI.NavigationControls.WebDataMenu.js";
        /// <summary>
        /// Release variant of the script folder, paired with the folder above in every
        /// ResolveScriptReference call in this class.
        /// </summary>
        internal const string WebDataMenuFolder_release = "Infragistics.Web.UI.NavigationControls.WebDataMenu.js_obf";
		#endregion
	}
    #endregion WebDataMenuAssemblyRef

   

	#region DataMenuBot

	/// <summary>
	/// For internal use only. The Bot class that serializes the Property Dictionary for the control and exchanges it with the client UI for the control. 
	/// </summary>
	public class DataMenuBot : NavBot
	{
		#region Member Variables
        /// <summary>
        /// The owning menu, captured once in the constructor. Nearly every override below reads it,
        /// so it must be set before any serialization or postback work runs.
        /// </summary>
        private WebDataMenu _dataMenu;
		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// For internal use only. Instantiates an instance of the Bot class.
		/// </summary>
		/// <param name="iControlMain">The control for which this bot will provide services. Typically a control will pass in a reference to itself in the IControlMain parameter.</param>
		public DataMenuBot(IControlMain iControlMain)
			: base(iControlMain)
		{
            // The `as` cast leaves the field null when the control is not a WebDataMenu. The later
            // calls dereference it without a check, so this bot only works with a WebDataMenu
            // owner.
            this._dataMenu = iControlMain as WebDataMenu;
		}
		#endregion //Constructor

        #region Private Properties

        /// <summary>
        /// Typed shortcut to the owning menu, used by SaveClientProperties. It returns the same
        /// reference as the field.
        /// </summary>
        private WebDataMenu DataMenu
        {
            get { return this._dataMenu; }
        }

        #endregion

        #region Properties

        #region Protected

        #region SupportsAjaxIndicator
        /// <summary>
        /// Returns a value indicating whether or not a control creates its own ajax loading indicator
        /// </summary>
        protected override bool SupportsAjaxIndicator
        {
            // Returning true tells the base bot that this control builds its own ajax loading
            // indicator.
            get
            {
                // Fixed for every menu instance; there is no per-control setting.
                return true;
            }
        }
        #endregion //SupportsAjaxIndicator
        #endregion //Protected
        #endregion //Properties

        #region Methods
        #region Public

        #region PopulateScriptDescriptor

        /// <summary>
        /// Called when the bot is creating the script descriptor for the owner control.
        /// </summary>
        /// <param name="descriptor"></param>
        protected internal override void PopulateScriptDescriptor( ScriptBehaviorDescriptor descriptor )
        {
            // The base runs first, so the Name and Type assigned below replace anything it put in
            // the descriptor.
            base.PopulateScriptDescriptor(descriptor);

            // The client component is named after the server control's ID rather than its
            // ClientID.
            descriptor.Name = this.Control.ID;
            // Fully qualified client class that the descriptor asks the page to instantiate. It
            // must match the type defined in the menu behaviour script registered in
            // RegisterScripts.
            descriptor.Type = "Infragistics.Web.UI.WebDataMenu";
        }
        #endregion //PopulateScriptDescriptor

        #endregion //Public

        #region Protected

        #region RegisterScripts
        /// <summary>
        /// For internal use only. Override this method if you need to register additional script references. 
        /// </summary>
        /// <param name="scriptReferences"></param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502")] 
        protected override void RegisterScripts(List<ScriptReference> scriptReferences)
        {
            // Base references go into the list first; the menu's own scripts are appended after
            // them in a fixed order.
            base.RegisterScripts(scriptReferences);
            // The shared animation script is added ahead of both menu scripts, so it comes earlier
            // in the reference list.
            scriptReferences.Add(this.ResolveScriptReference("Infragistics.Web.UI.SharedScripts", "Infragistics.Web.UI.SharedScripts_obf", "igAnimation.js"));
            // Adds the menu behaviour script, resolved from either the normal or the release
            // folder by the base helper.
            scriptReferences.Add(this.ResolveScriptReference(WebDataMenuAssemblyRef.WebDataMenuFolder, WebDataMenuAssemblyRef.WebDataMenuFolder_release, WebDataMenuAssemblyRef.WebDataMenuBehavior));
            // Adds the item script, which follows the menu behaviour script in the list.
            scriptReferences.Add(this.ResolveScriptReference(WebDataMenuAssemblyRef.WebDataMenuFolder, WebDataMenuAssemblyRef.WebDataMenuFolder_release, WebDataMenuAssemblyRef.DataMenuItemBehavior));
        }
        #endregion

        #region WriteClientProperties

        /// <summary>
        /// For internal use only. Called by the framework to serialize the client-side properties. This is called after the other SaveClient methods have been called.
        /// </summary>
        /// <param name="builder"></param>
        protected internal void WriteClientProperties( StringBuilder builder )
        {
            // Only forwards to the base serializer; the menu adds no extra text to the builder
            // here.
            base.WriteClientProperties(builder);
        }
        #endregion

        #region SaveClientCollections
        /// <summary>
        /// sets the data  for client calls
        /// </summary>
        /// <param name="collectionList"></param>
        protected override void SaveClientCollections(ArrayList collectionList)
        {
            // Base collections come first, so the items list and the group settings list take the
            // positions after whatever the base adds.
            base.SaveClientCollections(collectionList);

            // Every menu item is serialized as one flat list, in the order Allitems returns them.
            ArrayList rootItems = this._dataMenu.Allitems;
            // The items list goes into collectionList before the group settings list, so on the
            // client it sits at the earlier of the two positions.
            collectionList.Add(rootItems);

            // The capacity is one more than the item count to hold the menu's own root group
            // settings, which go in before any item's group settings.
            ArrayList serializedGroups = new ArrayList(rootItems.Count + 1);

            //first add the root items groupsettings
            this._dataMenu.GroupSettings.OwnerItemFullAddress = "-1";
            // The root group settings are always the first entry. Their owner address "-1" marks
            // them as belonging to the menu itself rather than to any item.
            serializedGroups.Add(this._dataMenu.GroupSettings);
            //add our groups settings for serialization
            foreach (DataMenuItem item in rootItems)
            {
                // Each item's group settings are stamped with that item's full address before
                // being added, so the client can pair each group with its owner item.
                item.GroupSettings.OwnerItemFullAddress = item.FullAddress;
                // The list order follows rootItems: with three items, the list holds the root
                // entry followed by the three item entries, four in all.
                serializedGroups.Add(item.GroupSettings);
            }
            // Appended last, after the items list, to complete this override's two collections.
            collectionList.Add(serializedGroups);

        }// end of SaveClientCollections

        #endregion //SaveClientCollections

        #region LoadClientCollections
        /// <summary>
        /// Loads the client-side properties of the items that were sent from the client.
        /// </summary>
        /// <param name="data"></param>
        protected override void LoadClientCollections(object[] data)
        {
            // Only data[0] is read, and it must be a dictionary from item address strings to
            // arrays of client property values. Any other element of data is ignored here.
            foreach (KeyValuePair<string, object> item in (Dictionary<string, object>)data[0])
            {
                // Each key is resolved back to a server-side item through the base lookup.
                DataMenuItem rootItem = (DataMenuItem)this.ResolveItem(item.Key);
                // Keys that do not resolve to an item are skipped silently, so stale client
                // addresses cause no exception here.
                if (rootItem != null)
                    rootItem.CallLoadClientProperties((object[])item.Value );

            }
        }
        #endregion

        #region SaveClientObjects

        /// <summary>
        /// Serializes a list of objects that may need to be saved upon the client postback. 
        /// </summary>
        /// <param name="propertyObjectList"></param>
        protected override void SaveClientObjects(ArrayList propertyObjectList)
        {
            // The item settings object is added before the base objects, so its position in the
            // list comes ahead of theirs.
            propertyObjectList.Add(this._dataMenu.ItemSettings);
            // The base then appends its own objects after the item settings.
            base.SaveClientObjects(propertyObjectList);
        }// end of SaveClientObjects

        #endregion //SaveClientObjects

        #region SaveClientProperties
        /// <summary>
        /// For internal use only. Called by the framework to serialize the client-side properties. This is called after the other SaveClient methods have been called.
        /// </summary>
        protected override void SaveClientProperties()
        {
            // Each property from here through the horizontal block sends one style class string,
            // produced by StyleBot for a StyleClassType, under a short client-side name. The
            // vertical orientation comes first.
            this.WriteClientOnlyProperty("mvDisabled", StyleBot.GetStyleClassString(StyleClassType.VerticalDisabled));
            this.WriteClientOnlyProperty("mvActive", StyleBot.GetStyleClassString(StyleClassType.VerticalActive));
            this.WriteClientOnlyProperty("mgvRoot", StyleBot.GetStyleClassString(StyleClassType.VerticalGroupRoot));
            this.WriteClientOnlyProperty("mivRoot", StyleBot.GetStyleClassString(StyleClassType.VerticalItemRoot));
            this.WriteClientOnlyProperty("mivIcon", StyleBot.GetStyleClassString(StyleClassType.VerticalItemRootIcon));
            this.WriteClientOnlyProperty("mivRootLink", StyleBot.GetStyleClassString(StyleClassType.VerticalItemRootLink));
            this.WriteClientOnlyProperty("mivRootHover", StyleBot.GetStyleClassString(StyleClassType.VerticalItemRootHover));
            this.WriteClientOnlyProperty("mivRootActive", StyleBot.GetStyleClassString(StyleClassType.VerticalItemRootActive));
            this.WriteClientOnlyProperty("mivRootSelected", StyleBot.GetStyleClassString(StyleClassType.VerticalItemRootSelected));
            this.WriteClientOnlyProperty("mivRootDisabled", StyleBot.GetStyleClassString(StyleClassType.VerticalItemRootDisabled));
            this.WriteClientOnlyProperty("mgv", StyleBot.GetStyleClassString(StyleClassType.VerticalGroup));
            this.WriteClientOnlyProperty("miv", StyleBot.GetStyleClassString(StyleClassType.VerticalItem));
            this.WriteClientOnlyProperty("mivLink", StyleBot.GetStyleClassString(StyleClassType.VerticalItemLink));
            this.WriteClientOnlyProperty("mivParent", StyleBot.GetStyleClassString(StyleClassType.VerticalItemParent));
            this.WriteClientOnlyProperty("mivParentLink", StyleBot.GetStyleClassString(StyleClassType.VerticalItemParentLink));
            this.WriteClientOnlyProperty("mivActive", StyleBot.GetStyleClassString(StyleClassType.VerticalItemActive));
            this.WriteClientOnlyProperty("mivHover", StyleBot.GetStyleClassString(StyleClassType.VerticalItemHover));
            this.WriteClientOnlyProperty("mivDisabled", StyleBot.GetStyleClassString(StyleClassType.VerticalItemDisabled));
            this.WriteClientOnlyProperty("mivSelected", StyleBot.GetStyleClassString(StyleClassType.VerticalItemSelected));
            // Horizontal counterparts of the vertical class names above, in the same order and
            // with the same names except that v becomes h.
            this.WriteClientOnlyProperty("mhDisabled", StyleBot.GetStyleClassString(StyleClassType.HorizontalDisabled));
            this.WriteClientOnlyProperty("mhActive", StyleBot.GetStyleClassString(StyleClassType.HorizontalActive));
            this.WriteClientOnlyProperty("mghRoot", StyleBot.GetStyleClassString(StyleClassType.HorizontalGroupRoot));
            this.WriteClientOnlyProperty("mihRoot", StyleBot.GetStyleClassString(StyleClassType.HorizontalItemRoot));
            this.WriteClientOnlyProperty("mihIcon", StyleBot.GetStyleClassString(StyleClassType.HorizontalItemRootIcon));
            this.WriteClientOnlyProperty("mihRootLink", StyleBot.GetStyleClassString(StyleClassType.HorizontalItemRootLink));
            this.WriteClientOnlyProperty("mihRootHover", StyleBot.GetStyleClassString(StyleClassType.HorizontalItemRootHover));
            this.WriteClientOnlyProperty("mihRootActive", StyleBot.GetStyleClassString(StyleClassType.HorizontalItemRootActive));
            this.WriteClientOnlyProperty("mihRootSelected", StyleBot.GetStyleClassString(StyleClassType.HorizontalItemRootSelected));
            this.WriteClientOnlyProperty("mihRootDisabled", StyleBot.GetStyleClassString(StyleClassType.HorizontalItemRootDisabled));
            this.WriteClientOnlyProperty("mgh", StyleBot.GetStyleClassString(StyleClassType.HorizontalGroup));
            this.WriteClientOnlyProperty("mih", StyleBot.GetStyleClassString(StyleClassType.HorizontalItem));
            this.WriteClientOnlyProperty("mihLink", StyleBot.GetStyleClassString(StyleClassType.HorizontalItemLink));
            this.WriteClientOnlyProperty("mihParent", StyleBot.GetStyleClassString(StyleClassType.HorizontalItemParent));
            this.WriteClientOnlyProperty("mihParentLink", StyleBot.GetStyleClassString(StyleClassType.HorizontalItemParentLink));
            this.WriteClientOnlyProperty("mihActive", StyleBot.GetStyleClassString(StyleClassType.HorizontalItemActive));
            this.WriteClientOnlyProperty("mihHover", StyleBot.GetStyleClassString(StyleClassType.HorizontalItemHover));
            this.WriteClientOnlyProperty("mihDisabled", StyleBot.GetStyleClassString(StyleClassType.HorizontalItemDisabled));
            this.WriteClientOnlyProperty("mihSelected", StyleBot.GetStyleClassString(StyleClassType.HorizontalItemSelected));
            // The behaviour options after the style classes are copied straight from the menu's
            // properties.
            this.WriteClientOnlyProperty("enableScrolling", this.DataMenu.EnableScrolling);
            // TabIndex of the menu is sent as a string
            this.WriteClientOnlyProperty("tabIndex", this.DataMenu.TabIndex.ToString());
            // Both the closing delay and the opening delay of submenus are passed to the client
            // unchanged.
            this.WriteClientOnlyProperty("subMenuClosingDelay", this.DataMenu.SubMenuClosingDelay);
            this.WriteClientOnlyProperty("subMenuOpeningDelay", this.DataMenu.SubMenuOpeningDelay);
            // Client name "aoh" carries ActivateOnHover.
            this.WriteClientOnlyProperty("aoh", this.DataMenu.ActivateOnHover);
            // Client name "cmonc" carries CloseMenuOnClick.
            this.WriteClientOnlyProperty("cmonc", this.DataMenu.CloseMenuOnClick);
            // The client receives the menu's Enabled state as a plain property.
            this.WriteClientOnlyProperty("enabled", this.DataMenu.Enabled);

            // The selected item's address is written only when an item is selected. When nothing
            // is selected, the client property is left out rather than sent empty.
            if (null != this.DataMenu.SelectedItem)
                this.WriteClientOnlyProperty("selectedItemAdr", this.DataMenu.SelectedItem.FullAddress);

            // Base properties are written after all the menu-specific ones.
            base.SaveClientProperties();
        }
        #endregion //SaveClientProperties

        #endregion //Protected
        #endregion //Methods     

        #region WebDataMenu specific overrides

        #region FormatCollectionEvent
        /// <summary>
        /// For internal use only. To be called by subclasses in order to track changes to properties that impact auto postback
        /// </summary>
        /// <param name="item">The item who collection was changed</param>
        /// <param name="propIndex">The index of the property</param>
        /// <param name="value">the new value</param>
        /// <param name="isAutoPostBack">Whether the change causes an auto postback</param>
        /// <returns>True if the events list was changed</returns>
        protected override bool FormatCollectionEvent(NavItem item, int propIndex, object value, bool isAutoPostBack)
        {
            // The cast yields null for items that are not DataMenuItem instances.
            DataMenuItem menuItem = item as DataMenuItem;

            // A click is always queued in EventList and the method returns true, whether or not a
            // server event will be raised.
            if (propIndex == (int)DataMenuItemProps.Clicked)
            {
                // The event arguments wrap the clicked item, or null when the item is not a
                // DataMenuItem.
                DataMenuItemEventArgs clickArgs = new DataMenuItemEventArgs(item as DataMenuItem);

                // The first part of the pair holds the Clicked enum value, while selection entries
                // store the raw int index. RaisePostDataChangedEvent reads both as int.
                EventList.Add(new Pair(DataMenuItemProps.Clicked, clickArgs));

                // "__EVENTTARGET" is the ASP.NET form field that names the control that caused the
                // postback. It is null when the request has no such field.
                string target = this.Control.Page.Request["__EVENTTARGET"];

                // A raise is considered only when the menu reports HasItemClick and the postback
                // names a target.
                if (((WebDataMenu)this.Control).HasItemClick && target != null)
                {
                    // The raise is registered if this menu itself caused the postback, or if the
                    // ItemClick flag is anything other than 0. For example, with the flag at 0, a
                    // postback started by another control queues the click but does not register
                    // it here.
                    if (target == this.Control.ClientID || (int)_dataMenu.AutoPostBackFlags.ItemClick != 0)
                    {
                        // Registering the control makes the page call its IPostBackEventHandler
                        // method later in the request lifecycle.
                        this.Control.Page.RegisterRequiresRaiseEvent(this.Control as System.Web.UI.IPostBackEventHandler);
                    }
                }


                // Returning true reports that the events list changed, and the base handler is not
                // called for clicks.
                return true;
            }
            else if (propIndex == (int)DataMenuItemProps.SelectedItem)
            {
                // An item that is already selected on the server is not queued again, so repeated
                // selection reports are ignored.
                if (!menuItem.Selected)
                {
                    // The value is a bit field of client UI flags; only the Selected bit decides
                    // whether a selection event is queued.
                    if (StateBot.CheckBoolFlag((int)value, ClientUIFlags.Selected))
                    {
                        // The event arguments wrap the newly selected item.
                        DataMenuItemEventArgs eventArgs = new DataMenuItemEventArgs(item as DataMenuItem);

                        // The int propIndex stored here is the key that RaisePostDataChangedEvent
                        // matches against SelectedItem.
                        EventList.Add(new Pair(propIndex, eventArgs));

                        // True signals that the event list was changed.
                        return true;
                    }
                }
            }
            // Every other property index, and selection reports that did not qualify, are handled
            // by the base logic.
            return base.FormatCollectionEvent(item, propIndex, value);
        } // FormatCollectionEvent
        #endregion // FormatCollectionEvent

        #region EventListInternal
        /// <summary>
        /// Gives code in the same assembly read access to the protected EventList that
        /// FormatCollectionEvent fills.
        /// </summary>
        internal List<Pair> EventListInternal
        {
            // Returns the live list itself, so changes through this accessor affect the bot's
            // pending events.
            get { return this.EventList; }
        }
        #endregion // EventListInternal

        #region TransactionListsInternal
        /// <summary>
        /// Assembly-internal view of the protected TransactionLists.
        /// </summary>
        internal object[] TransactionListsInternal
        {
            // Returns the base array directly.
            get { return this.TransactionLists; }
        }
        #endregion // TransactionListsInternal

        #region RaisePostDataChangedEvent

        /// <summary>
        /// For internal use only. Allows the control to process the client events that we sent over from the client
        /// </summary>
        protected override void RaisePostDataChangedEvent()
        {
            // The queued events are processed in the order FormatCollectionEvent added them.
            foreach (Pair pair in EventList)
            {
                // Entries of any other index, including clicks, are skipped by this loop.
                int index = (int)pair.First;

                // Only selection entries update the menu's state here.
                if (index == (int)DataMenuItemProps.SelectedItem)
                {
                    DataMenuItemEventArgs eventArgs = pair.Second as DataMenuItemEventArgs;

                    // The item becomes SelectedItem only when it exists and its full address does
                    // not contain "-1", the marker used for the root group in
                    // SaveClientCollections.
                    if (eventArgs.Item != null && !eventArgs.Item.FullAddress.Contains("-1"))
                    {
                        // Selection is updated before the event fires, so handlers see the new
                        // SelectedItem.
                        this._dataMenu.SelectedItem = eventArgs.Item;
                    }

                    // The item-selected event fires for every selection entry, including those
                    // whose item was not applied above.
                    this._dataMenu.OnItemSelected(eventArgs);
                }
            }
        } // RaisePostDataChangedEvent

        #endregion RaisePostDataChangedEvent

        #region DeferLoadPostDataProcessing
        /// <summary>
        /// Returns whether the post back data processing should be defferred until LoadViewState is called
        /// </summary>
        protected override bool DeferLoadPostDataProcessing
        {
            // Processing is deferred only when LoadViewState has not yet run and the menu has no
            // items. If either condition fails, post data is processed immediately.
            get
            {
                // we have to defer it if the collections were cleared in OnDataBinding
                if (!this.LoadViewStateCalled && this._dataMenu.Items.Count == 0)
                    return true;

                // When items exist or view state is already loaded, post data can be matched to
                // items right away.
                return false;
            }
        }
        #endregion DeferLoadPostDataProcessing

        #region HandleRaisePostDataChangedEvent
        /// <summary>
        /// Allows the control to handle the client events that were raised.
        /// </summary>
        protected internal override void HandleRaisePostDataChangedEvent()
        {
            // Adds nothing to the base handling; the menu-specific work happens in
            // RaisePostDataChangedEvent.
            base.HandleRaisePostDataChangedEvent();
        }
        #endregion HandleRaisePostDataChangedEvent

        #region PropCount
        /// <summary>
        /// For internal use only. Provides the number of properties supported by this control
        /// </summary>
        protected override int PropCount { get { return 6; } }

        #endregion // PropCount

       
        #region EnsureFlags
        /// <summary>
        /// Ensures that the appropriate flags have been set. Typically called when the control is loaded.
        /// </summary>
        protected override void EnsureFlags()
        {
            // The base flags are set first; the two calls below then make dragging and dropping
            // default to off for this menu.
            base.EnsureFlags();
            // Draggable defaults to False for the menu.
            EnsureFlag(ClientUIFlags.Draggable, DefaultableBoolean.False);
            // Droppable defaults to False for the menu.
            EnsureFlag(ClientUIFlags.Droppable, DefaultableBoolean.False);
        }
        #endregion // EnsureFlags

        #region AppStyleInfo
        /// <summary>
        /// Describes the menu to the app-styling system, listing each role name together with an
        /// integer setting.
        /// </summary>
        protected override AppStyleInfo AppStyleInfo()
        {
            // The vertical roles are listed first and the horizontal ones second, followed by the
            // shared scrolling roles. Only ControlVertical and ControlHorizontal use 0; every
            // other role uses -1.
            RoleInfo[] roles = new RoleInfo[] {
                                new RoleInfo("ControlVertical", 0),
                                new RoleInfo("ControlVerticalActive", -1),
                                new RoleInfo("ControlVerticalDisabled", -1),
                                new RoleInfo("MenuGroupVerticalRoot", -1),
                                new RoleInfo("MenuItemVerticalRoot", -1),
                                new RoleInfo("MenuItemVerticalIcon", -1),
                                new RoleInfo("MenuItemVerticalRootLink", -1),
                                new RoleInfo("MenuItemVerticalRootSelected", -1),
                                new RoleInfo("MenuItemVerticalRootActive", -1),
                                new RoleInfo("MenuItemVerticalRootHover", -1),
                                new RoleInfo("MenuItemVerticalRootDisabled", -1),
                                new RoleInfo("MenuGroupVertical", -1),
                                new RoleInfo("MenuItemVertical", -1),
                                new RoleInfo("MenuItemVerticalLink", -1),
                                new RoleInfo("MenuItemVerticalParent", -1),
                                new RoleInfo("MenuItemVerticalParentLink", -1),
                                new RoleInfo("MenuItemVerticalSelected", -1),
                                new RoleInfo("MenuItemVerticalActive", -1),
                                new RoleInfo("MenuItemVerticalHover", -1),
                                new RoleInfo("MenuItemVerticalDisabled", -1),
                                new RoleInfo("MenuItemVerticalSeparator", -1),
                                new RoleInfo("MenuScrollContainerVertical", -1),
                                new RoleInfo("MenuScrollerRootTop", -1),
                                new RoleInfo("MenuScrollerRootBottom", -1),
                                new RoleInfo("MenuScrollerTop", -1),
                                new RoleInfo("MenuScrollerBottom", -1),
                                new RoleInfo("ControlHorizontal", 0),
                                new RoleInfo("ControlHorizontalActive", -1),
                                new RoleInfo("ControlHorizontalDisabled", -1),
                                new RoleInfo("MenuGroupHorizontalRoot", -1),
                                new RoleInfo("MenuItemHorizontalRoot", -1),
                                new RoleInfo("MenuItemHorizontalIcon", -1),
                                new RoleInfo("MenuItemHorizontalRootLink", -1),
                                new RoleInfo("MenuItemHorizontalRootSelected", -1),
                                new RoleInfo("MenuItemHorizontalRootActive", -1),
                                new RoleInfo("MenuItemHorizontalRootHover", -1),
                                new RoleInfo("MenuItemHorizontalRootDisabled", -1),
                                new RoleInfo("MenuGroupHorizontal", -1),
                                new RoleInfo("MenuItemHorizontal", -1),
                                new RoleInfo("MenuItemHorizontalLink", -1),
                                new RoleInfo("MenuItemHorizontalParent", -1),
                                new RoleInfo("MenuItemHorizontalParentLink", -1),
                                new RoleInfo("MenuItemHorizontalSelected", -1),
                                new RoleInfo("MenuItemHorizontalActive", -1),
                                new RoleInfo("MenuItemHorizontalHover", -1),
                                new RoleInfo("MenuItemHorizontalDisabled", -1),
                                new RoleInfo("MenuItemHorizontalSeparator", -1),
                                new RoleInfo("MenuScrollContainerHorizontal", -1),
                                new RoleInfo("MenuScrollerRootLeft", -1),
                                new RoleInfo("MenuScrollerRootRight", -1),
                                new RoleInfo("MenuScrollerLeft", -1),
                                new RoleInfo("MenuScrollerRight", -1),
                                new RoleInfo("MenuScrollButton", -1),
                                new RoleInfo("MenuScrollIcon", -1),
                                new RoleInfo("MenuScrollIconTop", -1),
                                new RoleInfo("MenuScrollIconBottom", -1),
                                new RoleInfo("MenuScrollIconLeft", -1),
                                new RoleInfo("MenuScrollIconRight", -1),
                                new RoleInfo("MenuScrollContainer", -1),
                                new RoleInfo("MenuScrollContainerRootVertical", -1),
                                new RoleInfo("MenuScrollContainerRootHorizontal", -1),
                                new RoleInfo("MenuGroupScrollingVertical", -1),
                                new RoleInfo("MenuGroupScrollingHorizontal", -1)
                                    };

            // The style set is named WebDataMenu, uses the stylesheet ig_datamenu.css and the
            // class prefix igdm_, and takes the role list above.
            return new AppStyleInfo("WebDataMenu", "ig_datamenu.css", "igdm_", roles);
        }
        #endregion // AppStyleInfo
        #endregion // WebDataMenu specific overrides
    } // end of DataMenuBot class

	#endregion //DataMenuBot
}
