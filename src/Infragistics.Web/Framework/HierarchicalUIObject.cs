using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// Represents a class that provides everything a hierarchical object, such as
    /// a node within the WebTreeNode, needs.
    /// </summary>
    /// <remarks>
    /// Generally, designers do not have to work with instances of this class, but they can
    /// use the properties and methods defined by the HirerarchicalUIObject (from which the WebTreeNode derives
    /// from in order to efficientlly manipulate their data, selection, state,
    /// and other behaviours programatically.
    /// </remarks>
    public class HierarchicalUIObject : CollectionUIObject, IHierarchicalDataObject
    {
        #region Member Variables

        /// <summary>
        /// Ids start at 1 because id 0 is UIObject's Flags property, and _nextPropID is reported as
        /// PropCount.
        /// </summary>
        private const int _DATAPATH_PROP_ID = 1;
        private const int _POPULATED_PROP_ID = 2;
        private const int _ISEMPTYPARENT_PROP_ID = 3;
        private const int _nextPropID = 4;

        private HierarchicalObjectCollection _items = null;

        #endregion Member Variables
        #region Constructors
	
        #endregion Constructors

        /// <summary>
        /// Gets or sets an XPath string that indicates the current position in the
        /// data source.
        /// </summary>
        /// <value>An XPath string that indicates the current position in the data source. Default is String.Empty.</value>
        [DefaultValue(""), NotifyParentProperty(true), Browsable(false)]
        public string DataPath
        {
            get 
            { 
                return (string)GetValue(_DATAPATH_PROP_ID, string.Empty); 
            }
            set 
            { 
                SetValue(_DATAPATH_PROP_ID, value); 
            }
        }
        /// <summary>
        /// Gets a value indicating whether the item is populated.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Populated
        {
            get 
            { 
                return (bool)GetValue(_POPULATED_PROP_ID, false); 
            }
            set 
            { 
                SetValue(_POPULATED_PROP_ID, value); 
            }
        }
        /// <summary>
        /// Gets a value indicating if the item's parent's data source's returned no children.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public bool IsEmptyParent
        {
            get { return (bool)GetValue(_ISEMPTYPARENT_PROP_ID, false); }
            set { SetValue(_ISEMPTYPARENT_PROP_ID, value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal virtual HierarchicalDataBoundControlMain HierarchicalDataBoundControlMain
        {
            // Null when ControlMain is not hierarchical, and then InnerItems fails when it tries
            // to create the collection.
            get
            {
                return ControlMain as HierarchicalDataBoundControlMain;
            }
            // Assignments are ignored; the value always comes from ControlMain.
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int Index 
        {
            get
            {
                // Hides the base Index, which always returns -1, with the real position in the
                // owning collection.
                HierarchicalObjectCollection owner = Owner;
                if (owner != null)
                    return owner.IndexOf(this);
                else
                    return -1;
            }
        }

        /// <summary>
        /// Gets the level.
        /// </summary>
        /// <value>The level.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Level
        {
            get
            {
                HierarchicalUIObject parent = ParentItem;
                if (parent == null)
                    return 0;

                // Root items are level 0. Each ancestor adds one, so a grandchild of a root is
                // level 2.
                return parent.Level + 1;
            }
        }

        /// <summary>
        /// Gets the full address.
        /// </summary>
        /// <value>The full address.</value>
        protected override internal string FullAddress
        {
            // A root item's address is its index, and descendants join indexes with dots, so the
            // third child of the second root's second child is "1.1.2".
            get 
            {
                HierarchicalUIObject parent = this.ParentItem;

                string result = "";
                if (parent != null)
                {
                    result = parent.FullAddress;
                    if (result.Length > 0)
                        result += ".";
                }
                result += this.Index;

                return result;
            }
        }

        /// <summary>
        /// Checks to see if the current item is a descendant of the targetItem passed in.
        /// </summary>
        public bool IsAncestorOf(HierarchicalUIObject item)
        {
            return _isAncestorOf(this,item);
        }

        /// <summary>
        /// Depth-first search through InnerItems. Reading InnerItems creates empty child
        /// collections along the way.
        /// </summary>
        private bool _isAncestorOf(HierarchicalUIObject currentNode,HierarchicalUIObject targetItem)
        {
            if ( currentNode.InnerItems != null )
            {
                foreach( HierarchicalUIObject childObject in currentNode.InnerItems )
                {
                    if (childObject == targetItem ) return true;
                    if ( _isAncestorOf(childObject,targetItem)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks to see if the current item is a descendant of the targetItem passed in.
        /// </summary>
        public bool IsDescendantOf(HierarchicalUIObject targetItem)
        {   
            // The loop starts at this item, so an item counts as a descendant of itself.
            for (HierarchicalUIObject currentLevelItem=this; currentLevelItem !=null; currentLevelItem = currentLevelItem.ParentItem)
            {
                if (currentLevelItem == targetItem)
                    return true;
                
            }
            return false;
        }

        #region Public Hierarchy Properties

        /// <summary>
        /// Gets the parent item.
        /// </summary>
        /// <value>The parent item.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual HierarchicalUIObject ParentItem
        {
            get
            {
                // The parent is the owner of the owning collection, or null when the item has no
                // HierarchicalObjectCollection owner.
                if (Owner != null)
                    return Owner.Owner;
                return null;
            }
        }
        #endregion Public Hierarchy Properties

        #region Internal Hierarchy Properties
        // These should never be part of the ViewState, BUT need to be serialized as properties.

        /// <summary>
        /// The ObjectCollection object which this object belongs to. Internal.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new HierarchicalObjectCollection Owner
        {
            get
            {
                return base.Owner as HierarchicalObjectCollection;
            }
            set
            {
                base.Owner = value;
            }
        }
        #endregion Internal Hierarchy Properties

        //// List object housing child objects.
        [Browsable(false)]
        protected internal HierarchicalObjectCollection InnerItems
        {
            get
            {
                // The collection is created lazily on first read, so HasChildren and
                // InnerItemsInitialized are the ways to test without creating it.
                if (_items == null)
                {
                    _items = HierarchicalDataBoundControlMain.CreateItemsCollection(this);
                    // We've got to initialize the references right away so we know what 
                    // our control's ControlMain is so that we know if we're supposed to be tracking or not.
                    // Note we are not talking about the activity of the nodes themselves, just their ViewState.
                    _items.InitializeReferences(ControlMain, this);

                    // Since being tracked is indicated by the whole collection and not just the ControlMain
                    // who will then call ObjectCollection.InitializeReferences when the time comes, we need
                    // to check to see if we are tracking at all and then set both to be tracking. This is necessary
                    // for the deserialization to work properly. the ViewState of the nodes won't save
                    // and load properly if they aren't set to be tracking. Note, this is not the case for
                    // ObjectArrays and it is needed(!) for hierarchical collections because they can be dynamically
                    // created when they need to (for example when databinding or AJAX expanding nodes).
                    if (IsTrackingViewState)
                    {
                        ((IStateManager)_items).TrackViewState();
                    }

                }
                return _items;
            }
            set
            {
                _items = value;
            }
        }

        protected void InitializeReferences(ObjectCollection collection, WebControl control, object owner)
        {
            collection.InitializeReferences(control, owner);
        }
        /// <summary>
        /// Gets a value indicating whether this instance has child nodes.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has children; otherwise, <c>false</c>.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasChildren
        {
            get 
            {
                // Checks the field directly so that asking does not create an empty child
                // collection.
                return ((_items != null) && (_items.Count > 0)); 
            }
        }

        /// <summary>
        /// Returns true if the inner items have been created.
        /// </summary>
        protected bool InnerItemsInitialized
        {
            get
            {
                return (_items != null);
            }
        }

        protected override int PropCount
        {
            get { return _nextPropID; }
        }
    }
}
