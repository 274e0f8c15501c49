/*
 * Models one entry of a data menu: text, links, image, css class, separator state, selection and
 * child items. Most properties live in a keyed value store: integer slots (TextID, ClientLevelID,
 * IsSeparatorID) below PropCount, a string key for the css class, and client UI flags for
 * Selected. Each read supplies a default for when nothing was stored. The Selected setter keeps
 * the item's flag and the owning menu's SelectedItem in step, and EnsureFlags writes that flag out
 * explicitly. Clone copies properties one by one and gives the copy its own group settings;
 * Clone(true) also copies the child tree recursively.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.Framework;
using System.Security.Permissions;

namespace Infragistics.Web.UI.NavigationControls
{
    /// <summary>
    /// Represents an individual menu item of a <see cref="WebDataMenu" />.
    /// </summary>
    #region Exclude From Docs
    [TypeConverter( typeof(Design.MenuItemHierarchicalObjectConverter) )]
    #endregion
    [NonVisualData()]
    [DesignTimeReferencedDataType( typeof(DataMenuItemBinding), "MenuItemBinding", "Binding" )]
    [WebOnly("LDP_DataMenu_WebOnly")]
    public class DataMenuItem : NavItem, INamingContainer
    {
        /// <summary>
        /// Chains to the five-argument constructor, so every text, URL, target, image and tooltip
        /// value starts as an empty string.
        /// </summary>
        public DataMenuItem()
            : this( string.Empty, string.Empty, string.Empty, string.Empty, string.Empty )
        {

        }
        public DataMenuItem( string aText )
            : this( aText, string.Empty, string.Empty, string.Empty, string.Empty )
        {

        }          
        public DataMenuItem( string aText, string aNavigateUrl )
            : this( aText, aNavigateUrl, string.Empty, string.Empty, string.Empty )
        {

        }
        public DataMenuItem( string aText, string aNavigateUrl, string aTarget )
            : this( aText, aNavigateUrl, aTarget, string.Empty, string.Empty )
        {

        }
        public DataMenuItem( string aText, string aNavigateUrl, string aTarget, string aImageUrl )
            : this( aText, aNavigateUrl, aTarget, aImageUrl, string.Empty )
        {

        }    
        /// <summary>
        /// Sets the five values but leaves NavControl unset, so Selected only records the flag
        /// until the item is attached.
        /// </summary>
        public DataMenuItem( string aText, string aNavigateUrl, string aTarget, string aImageUrl, string aToolTip )
        {
            this.Text = aText;
            this.Target = aTarget;
            this.ToolTip = aToolTip;
            this.NavigateUrl = aNavigateUrl;
            this.ImageUrl = aImageUrl;
        }
        public DataMenuItem( bool isSeparator )
            : this(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty )
        {
            // The separator flag is set after the empty values, so its Text then reads as the
            // designer caption.
            this.IsSeparator = isSeparator;
        }
        /// <summary>
        /// Unlike the other constructors, this one stores no text or URL values; it only attaches
        /// the owning menu.
        /// </summary>
        public DataMenuItem( WebDataMenu menu )
        {
            this.NavControl = menu;
        }


        #region Public Properties
        /// <summary>
        /// Returns/Sets css class assigned to the current item.
        /// </summary>
        #region Exclude From Docs
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue("")]
        [LocalizedDescription("LD_DM_IP_CssClass")]
        #endregion
        public string CssClass
        {
            get
            {
                // An item with no css class returns an empty string.
                return GetValue(CssClassID, string.Empty);
            }
            set
            {
                SetValue(CssClassID, value);
            }
        }
        #region CssClass Members
        /// <summary>
        /// String key kept apart from the integer property slots.
        /// </summary>
        private const string CssClassID = "DI9";

        #endregion CssClass Members

        /// <summary>
        /// Returns the level.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ClientLevel
        {
            get
            {
                // With no explicit value, the item's own Level is returned, so setting ClientLevel
                // overrides the level sent to the client.
                return GetValue(ClientLevelID, Level);
            }
            set
            {
                SetValue(ClientLevelID, value);
            }


        }

        /// <summary>
        /// Returns True if the item is a separator. 
        /// </summary>
        [Browsable( true )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        #region Exclude From Docs
        [DefaultValue(false)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_DM_IP_IsSeparator")]
        #endregion
        public bool IsSeparator
        {
            get
            {
                return GetValue(IsSeparatorID, false);
            }
            set
            {
                SetValue(IsSeparatorID, value);
            }
        }
        /// <summary>
        /// Specifies if the item is selected.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public bool Selected
        {
            get
            {
                // Stored as a boolean client UI flag rather than a numbered slot.
                return GetValue(ClientUIFlags.Selected, false, ClientUIFlagType.Boolean);   
            }
            set
            {
                // The flag is stored before the control check, so a detached item still remembers
                // its selection. Assigning Selected to itself after attaching NavControl, as the
                // collection's Add does, pushes that stored state into the menu.
                SetValue(ClientUIFlags.Selected, value);   
                if (NavControl == null)
                {
                    return;
                }
                if ( value )
                {
                    // Selecting an item makes it the menu's SelectedItem.
                    Menu.SelectedItem = this;
                }
                else if (Menu.SelectedItem == this)
                {
                    // Deselecting the item that is the menu's selection clears that selection.
                    Menu.ClearSelectedItem();
                }
            }
        }

        /// <summary>
        /// Returns the menu to which the item belongs.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]        
        public WebDataMenu Menu
        {
            get
            {
                // Null when the item has no owning control or the owner is not a WebDataMenu.
                return NavControl as WebDataMenu;
            }
        }


        /// <summary>
        /// Returns the item that lies immediately before this one.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]        
        public DataMenuItem PreviousItem
        {
            get
            {
                // The sibling list is the parent's Items for nested items and the control's
                // top-level Items otherwise.
                int index = Index;
                DataMenuItemCollection items;
                if ( ParentItem != null )
                {
                    items = ParentItem.Items;
                }
                else
                {
                    items = this.NavControl.Items as DataMenuItemCollection;
                }
                // For example, an item at Index 2 returns items[1], and the first item at Index 0
                // returns null.
                if ( index > 0 )
                {
                    return items[ index - 1 ];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the item that lies immediately after this one.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]                
        public DataMenuItem NextItem
        {
            get
            {
                int index = Index;
                DataMenuItemCollection items;
                if (ParentItem != null)
                {
                    items = ParentItem.Items;
                }
                else
                {
                    items = this.NavControl.Items as DataMenuItemCollection;
                }
                // With 3 siblings, Index 1 returns items[2] and Index 2, the last, returns null.
                if ( index < items.Count - 1 )
                {
                    return items[ index + 1 ];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the parent item. 
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public DataMenuItem ParentItem
        {
            get
            {
                // Null for a top-level item or when the base parent is not a DataMenuItem.
                return base.ParentItem as DataMenuItem;
            }
        }

        /// <summary>
        /// Items that lie within the current menu item.
        /// </summary>
        #region Exclude From Docs
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Browsable(false)]
        [LocalizedDescription("LD_DM_IP_Items")]
        #endregion
        public DataMenuItemCollection Items
        {
            get
            {
                // A new collection is built only for an item not yet attached to a control and
                // whose inner items were never set up; otherwise the stored InnerItems are
                // returned as they are.
                if (NavControl == null && InnerItemsInitialized == false )
                {
                    DataMenuItemCollection items = new DataMenuItemCollection();
                    // Links the new collection to this item as its parent before storing it.
                    this.InitializeReferences(items, NavControl, this);
                    InnerItems = items;
                }
                return InnerItems as DataMenuItemCollection;
            }
        }

        #region GroupSettings

        /// <summary>
        /// Gets a reference to the DataMenuGroupSettings that provide appearance settings to the current item.
        /// </summary>
        [TypeConverter( typeof(ExpandableObjectConverter) )]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        #region Exclude From Docs
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [LocalizedDescription("LD_DM_P_groupSettings")]
        [LocalizedCategory("LC_Behavior")]
        #endregion
        public DataMenuGroupSettings GroupSettings
        {
            get
            {
                if ( _groupSettings == null )
                {
                    // Created on first access from the item's FullAddress at that moment.
                    _groupSettings = new DataMenuGroupSettings(this.FullAddress);
                }
                return _groupSettings;
            }
            private set
            {
                // Private so that only Clone can replace the settings, with a copy tied to the
                // clone's address.
                _groupSettings = value;
            }
        }
        #endregion

        /// <summary>
        /// Returns/Sets the text of the item. Separators return a designer caption.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Bindable(true)]
        [Category("Data")]
        public override string Text
        {
            get
            {
                // For separators the stored text is ignored, not erased, so it returns if
                // IsSeparator is later set to false.
                if ( !IsSeparator )
                {
                    return GetValue(TextID, string.Empty);
                }
                return SR.GetString("LD_DM_DMI_Separator_Designer");
            }
            set
            {
                SetValue(TextID, value);
            }
        }
        #endregion Public Properties



        #region Public Methods
        /// <summary>
        /// Removes the item.
        /// </summary>
        public void Remove()
        {
            // Nested items leave their parent's collection; top-level items leave the menu's
            // Items, whose Remove also clears the menu selection when this item is selected.
            if ( this.ParentItem != null )
            {
                this.ParentItem.Items.Remove(this);
            }
            else
            {
                ((WebDataMenu)this.ControlMain).Items.Remove( this );
            }
            
        }
        #endregion Public Methods
        protected internal override string FullAddress
        {
            get
            {
                // Only forwards to the base; GroupSettings and Clone use this address to key group
                // settings.
                return base.FullAddress;
            }
        }
        internal void CallLoadClientProperties(object[] values)
        {
            // Lets code in the same assembly reach the protected LoadClientProperties.
            base.LoadClientProperties(values);
        }
        public override object Clone()
        {
            // Built with the menu constructor, so no empty defaults are set before the copy
            // starts.
            DataMenuItem item = new DataMenuItem( this.Menu ) ;
            item.NavControl = this.NavControl;
            item.Value = this.Value;
            item.Text = Text;
            item.IsSeparator = IsSeparator;
            item.ToolTip = ToolTip;
            item.Enabled = Enabled;
            item.NavigateUrl = NavigateUrl;
            item.Target = Target;
            item.CssClass = CssClass;
            item.DataItem = DataItem;
            item.DataPath = DataPath;
            item.Enabled = Enabled;
            item.ImageUrl = ImageUrl;
            item.ImageToolTip = ImageToolTip;
            item.Key = Key;
            item.NavigateUrl = NavigateUrl;
            // The copy shares NavControl, so copying a true Selected value makes the copy the
            // menu's SelectedItem in place of the original.
            item.Selected = Selected;
            item.Target = Target;
            item.TemplateId = TemplateId;
            item.Text = Text;
            item.ToolTip = ToolTip;
            item.Value = Value;
            ((IStateManager)item).TrackViewState();
            item.NavControl = this.NavControl;
            // The copy gets its own group settings cloned for its own address, so changes to one
            // item's settings do not reach the other.
            item.GroupSettings = this.GroupSettings.Clone( item.FullAddress );
            return item;
        }


        public virtual DataMenuItem Clone( bool deepClone )
        {
            // Builds the shallow copy first; children are added only when a deep clone is asked
            // for and the item has children.
            DataMenuItem item = (DataMenuItem)this.Clone();
            if ( deepClone && this.HasChildren )
            {
                foreach ( DataMenuItem child in this.Items )
                {
                    // Each child recursion copies the whole subtree below it.
                    DataMenuItem childItem = child.Clone( deepClone );
                    
                    item.Items.Add( childItem );
                    // Owner and ControlMain are set explicitly, because the collection's Add only
                    // links references while it is tracking view state.
                    childItem.Owner = item.Items;
                    item.Items.ControlMain = item.ControlMain;
                }
            }
            return item;
        }
        protected override void EnsureFlags()
        {
            base.EnsureFlags();
            // The current Selected value is always written, false as well as true, so the client
            // gets an explicit flag either way.
            if (Selected)
            {
                EnsureFlag(ClientUIFlags.Selected, true);
            }
            else
            {
                EnsureFlag(ClientUIFlags.Selected, false);
            }
        }
        protected override int PropCount
        {
            get
            {
                // Size of the numbered property store; the slots 4, 10 and 12 used here must stay
                // below 14.
                return 14;
            }
        }
        /// <summary>
        /// Slot numbers in the value store, each below PropCount.
        /// </summary>
        private const int TextID = 4;
        private const int ClientLevelID = 10;
        private const int IsSeparatorID = 12;

        /// <summary>
        /// Created on demand by the GroupSettings getter and replaced only by Clone.
        /// </summary>
        private DataMenuGroupSettings _groupSettings;
    }
}
