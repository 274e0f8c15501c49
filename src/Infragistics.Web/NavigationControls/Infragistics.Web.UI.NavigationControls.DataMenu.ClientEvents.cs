using System;
using System.Linq;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;

namespace Infragistics.Web.UI.NavigationControls
{
    /// <summary>
    /// A class containing all client-side events available for <see cref="WebDataMenu"/>.
    /// </summary>
    public class DataMenuClientEvents : ClientEventsBase
    {
        #region Public Properties

        #region KeyPress
        /// <summary>
        /// Specifies the function that will be called when a key has been pressed while the <see cref="WebDataMenu"/> is active.
        /// </summary>
        #region Exclude From Docs

        [LocalizedDescription("LD_DM_CE_KeyPress")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataMenu", "eventArgs", "Infragistics.Web.UI.DataMenuItemCancelEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	    [SwitchToDesignView(true)]
        #endregion
        public string KeyDown
        {
            get
            {
                return GetProperty(KeyDownID);
            }
            set
            {
                SetProperty(KeyDownID, value);
            }
        }
        #endregion

        #region ItemClicked

        /// <summary>
        /// Specifies the function that will be called when clicking a menu item.
        /// </summary>
        #region Exclude From Docs
        
        [LocalizedDescription("LD_DM_CE_ItemClick")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataMenu", "eventArgs", "Infragistics.Web.UI.DataMenuItemCancelEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	    [SwitchToDesignView(true)]
        #endregion
        public string ItemClick
        {
            get
            {
                return GetProperty(ItemClickID);
            }
            set
            {
                SetProperty(ItemClickID, value);
            }
        }
        #endregion
        #region ItemCollapsed

        /// <summary>
        /// Specifies the function that will be called when a menu item has been collapsed.
        /// </summary>
        #region Exclude From Docs

        [LocalizedDescription("LD_MD_CE_ItemCollapsed")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataMenu", "eventArgs", "Infragistics.Web.UI.DataMenuItemCancelEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	    [SwitchToDesignView(true)]
        #endregion
        public string ItemCollapsed
        {
            get
            {
                return GetProperty(ItemCollapsedID);
            }
            set
            {
                SetProperty(ItemCollapsedID, value);
            }
        }
        #endregion
        #region ItemCollapsing

        /// <summary>
        /// Specifies the function that will be called when a menu item is about to be collapsed.
        /// </summary>
        #region Exclude From Docs
        [LocalizedDescription("LD_MD_CE_ItemCollapsing")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataMenu", "eventArgs", "Infragistics.Web.UI.DataMenuItemCancelEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	    [SwitchToDesignView(true)]
        #endregion
        public string ItemCollapsing
        {
            get
            {
                return GetProperty(ItemCollapsingID);
            }
            set
            {
                SetProperty(ItemCollapsingID, value);
            }
        }
        #endregion
        #region ItemExpanded

        /// <summary>
        /// Specifies the function that will be called when a menu item has been expanded.
        /// </summary>
        #region Exclude From Docs

        [LocalizedDescription("LD_DM_CE_ItemExpanded")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataMenu", "eventArgs", "Infragistics.Web.UI.DataMenuItemCancelEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	    [SwitchToDesignView(true)]
        #endregion
        public string ItemExpanded
        {
            get
            {
                return GetProperty(ItemExpandedID);
            }
            set
            {
                SetProperty(ItemExpandedID, value);
            }
        }
        #endregion
        #region ItemExpanding

        /// <summary>
        /// Specifies the function that will be called when a leaf menu item is about to be expanded.
        /// </summary>
        #region Exclude From Docs

        [LocalizedDescription("LD_DM_CE_ItemExpanding")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataMenu", "eventArgs", "Infragistics.Web.UI.DataMenuItemCancelEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	    [SwitchToDesignView(true)]
        #endregion
        public string ItemExpanding
        {
            get
            {
                return GetProperty(ItemExpandingID);
            }
            set
            {
                SetProperty(ItemExpandingID, value);
            }
        }
        #endregion
        #region ItemHovered
        /// <summary>
        /// Specifies the function that will be called when hovering a menu item.
        /// </summary>
        #region Exclude From Docs

        [LocalizedDescription("LD_DM_CE_ItemHovered")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataMenu", "eventArgs", "Infragistics.Web.UI.DataMenuItemCancelEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	    [SwitchToDesignView(true)]
        #endregion
        public string ItemHovered
        {
            get
            {
                return GetProperty(ItemHoveredID);
            }
            set
            {
                SetProperty(ItemHoveredID, value);
            }
        }
        #endregion
        #region ItemUnHovered

        /// <summary>
        /// Specifies the function that will be called when moving the mouse away from a menu item.
        /// </summary>
        #region Exclude From Docs

        [LocalizedDescription("LD_DM_CE_ItemUnHovered")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataMenu", "eventArgs", "Infragistics.Web.UI.DataMenuItemCancelEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	    [SwitchToDesignView(true)]
        #endregion
        public string ItemUnhovered
        {
            get
            {
                return GetProperty(ItemUnhoveredID);
            }
            set
            {
                SetProperty(ItemUnhoveredID, value);
            }
        }

        #endregion

        #region ItemSelected

        /// <summary>
        /// Specifies the function that will be called when the menu item has been selected.
        /// </summary>
        #region Exclude From Docs

        [LocalizedDescription("LD_DM_CE_ItemSelected")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataMenu", "eventArgs", "Infragistics.Web.UI.DataMenuItemCancelEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	    [SwitchToDesignView(true)]
        #endregion
        public string ItemSelected
        {
            get
            {
                return GetProperty(ItemSelectedID);
            }
            set
            {
                SetProperty(ItemSelectedID, value);
            }
        }
        #endregion
        #region ItemSelecting

        /// <summary>
        /// Specifies the function that will be called when the menu item is about to be selected.
        /// </summary>
        #region Exclude From Docs

        [LocalizedDescription("LD_DM_CE_ItemSelecting")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataMenu", "eventArgs", "Infragistics.Web.UI.DataMenuItemCancelEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	    [SwitchToDesignView(true)]
        #endregion
        public string ItemSelecting
        {
            get
            {
                return GetProperty(ItemSelectingID);
            }
            set
            {
                SetProperty(ItemSelectingID, value);
            }
        }
        #endregion
        #region CancelBrowserEventOverride
        /// <summary>
        /// Specifies the function that will be called when some other web element is hovered before leaving the viewable area of the browser.
        /// </summary>
        #region Exclude From Docs

        [LocalizedDescription("LD_DM_CE_CancelBrowserEventOverride")]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebDataMenu", "eventArgs", "Infragistics.Web.UI.CancelEventArgs")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	    [SwitchToDesignView(true)]
        #endregion
        public string CancelBrowserEventOverride
        {
            get
            {
                return GetProperty(CancelBrowserEventOverrideID);
            }
            set
            {
                SetProperty(CancelBrowserEventOverrideID, value);
            }
        }
        #endregion
        #endregion

        #region Internal and Protected

        #region Methods

        #region PostBackAction_Internal/Protected Method
        /// <summary>
        /// Decides whether a client event triggers a postback. ItemClick and ItemSelected use the
        /// menu's own flags; every other event follows the base rules.
        /// </summary>
        protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
        {
            WebDataMenu webDataMenu = Owner as WebDataMenu;

            if (webDataMenu != null)
            {
                //If we have ItemClicked, we should use the webDataMenu.AutoPostBackFlags.ItemClick
                if(indexOfClientEventName == ItemClickID && webDataMenu.HasItemClick)
                    return webDataMenu.AutoPostBackFlags.ItemClick;

                //If we have SelectedItem, we should use the webDataMenu.AutoPostBackFlags.ItemSelected
                if (indexOfClientEventName == ItemSelectedID)
                    return webDataMenu.AutoPostBackFlags.ItemSelected;
            }

            //otherwise, use the base logic
            return base.PostBackAction(indexOfClientEventName);
        }
        #endregion PostBackAction_Internal/Protected Method
        #endregion Methods
        #endregion Internal and Protected

        #region Methods
        #region private

        #region Constructor
        //Include this constructor in all client-side event classes that inherit from ClientEventsBase
        protected internal DataMenuClientEvents(WebDataMenu owner, bool trackViewState) :
            base(owner, trackViewState) { AddNames(_namesLocal); }
        #endregion Constructor

        #region Array of Event Names
        //Add all events associated with this class to the array below
        //Make sure the order of the events in the array corresponds with the order of the event IDs defined below
        private static string[] _namesLocal = new string[] {
                "KeyDown" ,
                "ItemClick" ,
                "ItemCollapsed" , 
                "ItemCollapsing" ,
                "ItemExpanded" ,
    			"ItemExpanding" ,
				"ItemHovered" ,
				"ItemUnhovered" ,
                "ItemSelected" ,
                "ItemSelecting" ,
				"CancelBrowserEventOverride"
										};
        #endregion Array of Event Names

        #endregion private
        #endregion Methods


        #region IDs
        /// <summary>
        /// Starts at 3 because slots 0 to 2 belong to the base class; every later ID counts up by
        /// one from here.
        /// </summary>
        private const int KeyDownID = 3; 
        private const int ItemClickID = KeyDownID + 1;
        private const int ItemCollapsedID = ItemClickID + 1;
        private const int ItemCollapsingID = ItemCollapsedID + 1;
        private const int ItemExpandedID = ItemCollapsingID + 1;
        private const int ItemExpandingID = ItemExpandedID + 1;
        private const int ItemHoveredID = ItemExpandingID + 1;
        private const int ItemUnhoveredID = ItemHoveredID + 1;
        private const int ItemSelectedID = ItemUnhoveredID + 1;
        private const int ItemSelectingID = ItemSelectedID + 1;
        private const int CancelBrowserEventOverrideID = ItemSelectingID + 1;
        #endregion IDs
        /// <summary>
        /// Gives 13 - 3 + 1 = 11, matching the 11 event names.
        /// </summary>
        private const int NumberOfPropertiesLocal = CancelBrowserEventOverrideID - KeyDownID + 1;
        /// <summary>
        /// Adds the 3 base slots back: 11 + 3 = 14, which a subclass would use as its own starting
        /// ID.
        /// </summary>
        protected const int NumberOfProperties = NumberOfPropertiesLocal + 3;
    }

}
