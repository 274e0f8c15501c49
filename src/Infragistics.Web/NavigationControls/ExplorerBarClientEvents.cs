/*
 * Holds the names of client-side JavaScript handlers for a WebExplorerBar's item events, one
 * string property per event. The constructor registers eleven event names with the base class, and
 * each property reads and writes its handler through the base GetProperty/SetProperty using a
 * fixed integer ID. The IDs run from 3 to 13 in the same order as the name array, so the two must
 * be kept in step when events are added or moved. PostBackAction adds one special case: for
 * ItemClick, the postback behavior comes from the owning WebExplorerBar instead of the base class.
 */
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// This class is used to define the events that are fired on the client.
	/// To specify client side event handlers, declaratively or in code, use this class.
	/// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class ExplorerBarClientEvents : ClientEventsBase
	{
		/// <summary>
		/// The order here matters: position 0 (ItemClick) pairs with ID 3 and position 10
		/// (ItemPopulating) pairs with ID 13. Inserting a name in the middle shifts every later
		/// pairing unless the ID constants below are shifted too.
		/// </summary>
		private static string[] _namesLocal = { "ItemClick", "ItemCollapsed", "ItemCollapsing", "ItemExpanded", "ItemExpanding", "ItemHovered", "ItemUnhovered", "ItemSelected", "ItemSelecting", "ItemPopulated", "ItemPopulating"};


        #region Base Class overrides



        /// <summary>
        /// Internal. Use to add properties.
        /// </summary>
        /// <param name="owner">Namecontainer of this client events</param>
        /// <param name="trackViewState">Set true to track</param>
        protected internal ExplorerBarClientEvents ( WebExplorerBar owner, bool trackViewState )
            : base( owner, trackViewState )
		{
            // Runs once per instance, right after the base constructor has been given the owner
            // and the view-state tracking flag, so the local names are registered before any
            // property is read or written.
            AddNames( _namesLocal );
		}

        /// <summary>
        /// The IDs start at 3 rather than 0. NumberOfProperties below is 14, which is the 11 local
        /// names plus the 3 slots before ItemClickID.
        /// </summary>
        private const int ItemClickID = 3;
        private const int ItemCollapsedID = 4;
        private const int ItemCollapsingID = 5;
        private const int ItemExpandedID = 6;
        private const int ItemExpandingID = 7;
        private const int ItemHoveredID = 8;
        private const int ItemUnhoveredID = 9;
        private const int ItemSelectedID = 10;
        private const int ItemSelectingID = 11;
        private const int ItemPopulatedID = 12;
        private const int ItemPopulatingID = 13;

        /// <summary>
        /// Equals the length of _namesLocal (11 entries). Change it whenever an event name is added
        /// or removed.
        /// </summary>
        private const int NumberOfPropertiesLocal = 11;

        /// <summary>
        /// Overridden.
        /// </summary>
        protected const int NumberOfProperties = 14;

        #endregion //Base Class overrides

		#region Client-side event properties

        /// <summary>
		/// This event occurs when an item has been clicked.
		/// </summary>
        [LocalizedDescription( "LD_WEB_CE_ItemClick" )]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebExplorerBar", "eventArgs", "Infragistics.Web.UI.ExplorerBarCancelEventArgs")]
		[SwitchToDesignView( true  )]	
        [NotifyParentProperty( true )]
		[DefaultValue("")]
		public string ItemClick
		{
			get
			{
				// Returns the handler text stored under slot 3. With no handler set it is expected
				// to match the declared DefaultValue of an empty string.
				return this.GetProperty(ItemClickID);
			}
			set
			{
				// Writes into slot 3, the same slot that PostBackAction checks with ItemClickID,
				// so the handler and its postback setting stay tied to one index.
				this.SetProperty(ItemClickID, value);
			}
		}

        /// <summary>
		/// This event occurs when an item has been collapsed.
		/// </summary>
        [LocalizedDescription( "LD_WEB_CE_ItemCollapsed" )]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebExplorerBar", "eventArgs", "Infragistics.Web.UI.ExplorerBarEventArgs")]
		[SwitchToDesignView( true  )]	
        [NotifyParentProperty( true )]
		[DefaultValue("")]
		public string ItemCollapsed
		{
			get
			{
				// The ItemCollapsed attribute declares ExplorerBarEventArgs, while ItemCollapsing
				// uses ExplorerBarCancelEventArgs. This matches the after/before split of the two
				// events.
				return this.GetProperty(ItemCollapsedID);
			}
			set
			{
				this.SetProperty(ItemCollapsedID, value);
			}
		}

        /// <summary>
		/// This event occurs when an item is about to collapse. 
		/// </summary>
        [LocalizedDescription( "LD_WEB_CE_ItemCollapsing" )]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebExplorerBar", "eventArgs", "Infragistics.Web.UI.ExplorerBarCancelEventArgs")]
		[SwitchToDesignView( true  )]	
        [NotifyParentProperty( true )]
		[DefaultValue("")]
		public string ItemCollapsing
		{
			get
			{
				// Slot 5 holds the before-collapse handler, whose declared arguments are the
				// cancelable ExplorerBarCancelEventArgs.
				return this.GetProperty(ItemCollapsingID);
			}
			set
			{
				this.SetProperty(ItemCollapsingID, value);
			}
		}

        /// <summary>
		/// This event occurs when an item has been expanded.
		/// </summary>
        [LocalizedDescription( "LD_WEB_CE_ItemExpanded" )]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebExplorerBar", "eventArgs", "Infragistics.Web.UI.ExplorerBarEventArgs")]
		[SwitchToDesignView( true  )]	
        [NotifyParentProperty( true )]
		[DefaultValue("")]
		public string ItemExpanded
		{
			get
			{
				return this.GetProperty(ItemExpandedID);
			}
			set
			{
				this.SetProperty(ItemExpandedID, value);
			}
		}

        /// <summary>
		/// This event occurs when an item is about to expand.
		/// </summary>
        [LocalizedDescription( "LD_WEB_CE_ItemExpanding" )]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebExplorerBar", "eventArgs", "Infragistics.Web.UI.ExplorerBarCancelEventArgs")]
		[SwitchToDesignView( true  )]	
        [NotifyParentProperty( true )]
		[DefaultValue("")]
		public string ItemExpanding
		{
			get
			{
				// Slot 7 is the before-expand counterpart of slot 6 (ItemExpanded) and, like
				// ItemCollapsing, declares cancelable event arguments.
				return this.GetProperty(ItemExpandingID);
			}
			set
			{
				this.SetProperty(ItemExpandingID, value);
			}
		}

        /// <summary>
		/// This event occurs when an item is hovered.
		/// </summary>
        [LocalizedDescription( "LD_WEB_CE_ItemHovered" )]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebExplorerBar", "eventArgs", "Infragistics.Web.UI.ExplorerBarEventArgs")]
		[SwitchToDesignView( true  )]	
        [NotifyParentProperty( true )]
		[DefaultValue("")]
		public string ItemHovered
		{
			get
			{
				// Hover (slot 8) and unhover (slot 9) sit next to each other, and both declare
				// plain ExplorerBarEventArgs.
				return this.GetProperty(ItemHoveredID);
			}
			set
			{
				this.SetProperty(ItemHoveredID, value);
			}
		}

        /// <summary>
		/// This event occurs when an item has been unhovered.
		/// </summary>
        [LocalizedDescription( "LD_WEB_CE_ItemUnHovered" )]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebExplorerBar", "eventArgs", "Infragistics.Web.UI.ExplorerBarEventArgs")]
		[SwitchToDesignView( true  )]	
        [NotifyParentProperty( true )]
		[DefaultValue("")]
		public string ItemUnhovered
		{
			get
			{
				return this.GetProperty(ItemUnhoveredID);
			}
			set
			{
				this.SetProperty(ItemUnhoveredID, value);
			}
		}

        /// <summary>
		/// This event occurs after an item is selected.
		/// </summary>
        [LocalizedDescription( "LD_WEB_CE_ItemSelected" )]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebExplorerBar", "eventArgs", "Infragistics.Web.UI.ExplorerBarItemSelectedEventArgs")]
		[SwitchToDesignView( true  )]	
        [NotifyParentProperty( true )]
		[DefaultValue("")]
        public string ItemSelected
		{
			get
			{
				// ItemSelected (slot 10) and ItemSelecting (slot 11) both declare
				// ExplorerBarItemSelectedEventArgs instead of the cancel or plain argument types.
				return this.GetProperty(ItemSelectedID);
			}
			set
			{
				this.SetProperty(ItemSelectedID, value);
			}
		}

        /// <summary>
		/// This event occurs before an item is selected.
		/// </summary>
        [LocalizedDescription( "LD_WEB_CE_ItemSelecting" )]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebExplorerBar", "eventArgs", "Infragistics.Web.UI.ExplorerBarItemSelectedEventArgs")]
		[SwitchToDesignView( true  )]	
        [NotifyParentProperty( true )]
		[DefaultValue("")]
        public string ItemSelecting
		{
			get
			{
				return this.GetProperty(ItemSelectingID);
			}
			set
			{
				this.SetProperty(ItemSelectingID, value);
			}
		}

        /// <summary>
		/// This event occurs after an item has been populated.
		/// </summary>
        [LocalizedDescription( "LD_WEB_CE_ItemPopulated" )]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebExplorerBar", "eventArgs", "Infragistics.Web.UI.ExplorerBarEventArgs")]
		[SwitchToDesignView( true  )]	
        [NotifyParentProperty( true )]
		[DefaultValue("")]
        public string ItemPopulated
		{
			get
			{
				return this.GetProperty(ItemPopulatedID);
			}
			set
			{
				this.SetProperty(ItemPopulatedID, value);
			}
		}

        /// <summary>
		/// This event occurs before an item is populated.
		/// </summary>
        [LocalizedDescription( "LD_WEB_CE_ItemPopulating" )]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.WebExplorerBar", "eventArgs", "Infragistics.Web.UI.ExplorerBarCancelEventArgs")]
		[SwitchToDesignView( true  )]	
        [NotifyParentProperty( true )]
		[DefaultValue("")]
        public string ItemPopulating
		{
			get
			{
				// Slot 13 is the last local ID and must stay one below NumberOfProperties (14).
				return this.GetProperty(ItemPopulatingID);
			}
			set
			{
				this.SetProperty(ItemPopulatingID, value);
			}
		}
		#endregion Client-side event properties
		
        #region Private Methods


        /// <summary>
        /// Overridden. Returns the autopostback status for the client event being saved.
        /// </summary>
        /// <param name="indexOfClientEventName">Index of Client Event in the names collection</param>
        /// <returns></returns>
        protected override AutoPostBackFlag PostBackAction ( int indexOfClientEventName )
        {
            // The && evaluates HasItemClick only when the index is 3. For example, index 3 with
            // HasItemClick true returns the owner's AutoPostBackFlags.ItemClick. Index 3 with
            // HasItemClick false, or index 5 (ItemCollapsing), falls through to the base class.
            if ( indexOfClientEventName == ItemClickID && ((WebExplorerBar)Owner).HasItemClick  )
            {
                // The ItemClick postback setting is read from the owning control's
                // AutoPostBackFlags rather than from this object. Changing that owner setting
                // therefore changes what is saved for the click event.
                return ((WebExplorerBar)Owner).AutoPostBackFlags.ItemClick;
            } 
                

            // Every index other than ItemClickID, and ItemClick when the owner reports no
            // item-click handler, uses the base class's default postback decision.
            return   base.PostBackAction ( indexOfClientEventName );
        }


        #endregion // Private Methods
	}
}
