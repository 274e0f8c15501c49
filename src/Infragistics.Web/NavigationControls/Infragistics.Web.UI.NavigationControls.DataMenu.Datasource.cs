using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.Web.UI.Framework;
using System.Web.UI.Design;

namespace Infragistics.Web.UI.NavigationControls
{
    #region DataMenuItemCollection
    /// <summary>
    /// Represtents a collection of <see cref="DataMenuItem" />.
    /// </summary>
    /// 
    [WebOnly("LDP_DataMenu_WebOnly")]
    public class DataMenuItemCollection : NavItemCollection 
    {
        /// <summary>
        /// Null when the collection is not owned by a WebDataMenu, for example a child collection
        /// created before the item joins a menu.
        /// </summary>
        internal WebDataMenu DataMenu
        {
            get
            {
                return this.NavControl as WebDataMenu;
            }
        }
        #region public methods

        /// <summary>
        /// Adds a new <see cref="DataMenuItem" />.
        /// </summary>
        /// <param name="text">Sets the Text property for the newly added menu item.</param>
        public DataMenuItem Add(string text)
        {
            // The item is added before its text is set, so Add(DataMenuItem) runs with the item's
            // state still empty.
            DataMenuItem item = (DataMenuItem)CreateItem();
            this.Add(item);
            item.Text = text;
            // Set again after Add, which already assigned the same owner; this overload sets no
            // key.
            item.NavControl = this.DataMenu;
            return item;
        }

        /// <summary>
        /// Adds a new <see cref="DataMenuItem" />.
        /// </summary>
        /// <param name="text">Sets the Text property for the newly added menu item.</param>
        /// <param name="key">Sets the Key  property for the newly added menu item.</param>
        public DataMenuItem Add(string text, string key)
        {
            // Unlike Add(string), this overload does not reassign NavControl after adding; it
            // relies on Add(DataMenuItem) having done so.
            DataMenuItem item = (DataMenuItem)CreateItem();
            this.Add(item);
            item.Text = text;
            item.Key = key;
            return item;
        }

        /// <summary>
        /// Adds a new <see cref="DataMenuItem" />.
        /// </summary>
        /// <param name="item">Sets the Key  property for the newly added menu item.</param>

        public void Add(DataMenuItem item)
        {
            // A null item is silently ignored rather than raising an error, so AddRange tolerates
            // null entries.
            if (item == null)
                return;
            // The owner must be set before reassigning Selected, because the Selected setter only
            // updates the menu's selected item when NavControl is non-null.
            item.NavControl = this.DataMenu;
            // Self-assignment is deliberate: it reruns the setter so that an item added already
            // selected becomes the menu's SelectedItem.
            item.Selected = item.Selected;
            base.InternalAdd(item);
            // References are wired only while view state is tracked; earlier items are expected to
            // be wired when tracking begins.
            if (((IStateManager)this).IsTrackingViewState)
            {
                this.InitializeReferences(item);
            }
        }
        protected internal override Framework.HierarchicalUIObject CreateItem()
        {
            // Without a main control the base factory cannot be used, so a bare DataMenuItem is
            // created directly.
            if (ControlMain == null)
            {
                return new DataMenuItem();
            }
            return base.CreateItem();
        }
        /// <summary>
        /// Recursively points the item and all its descendants at this collection's main control,
        /// with this collection as the item's owner.
        /// </summary>
        internal void InitializeReferences( DataMenuItem item )
        {
            item.ControlMain = ControlMain;
            item.Owner = this;
            if ( item.HasChildren )
            {
                // The child collection's main control is set only when children exist, but the
                // loop below still walks Items, which may create an empty collection.
                item.Items.ControlMain = ControlMain;
            }
            foreach (DataMenuItem child in item.Items)
            {
                item.Items.InitializeReferences(child);
            }
        }
        /// <summary>
        /// Adds the supplied items to the collection.
        /// </summary>
        /// <param name="items">An array of items.</param>

        public void AddRange(DataMenuItem[] items)
        {
            // A null array is a no-op; each element goes through Add, so null elements are skipped
            // as well.
            if (items != null)
            {
                foreach (DataMenuItem item in items)
                    this.Add(item);
            }
        }


     
        /// <summary>
        /// Inserts the menu item at the index specified.
        /// </summary>
        /// <param name="index">An index to insert at.</param>
        /// <param name="item">An item to be added.</param>

        public void Insert(int index, DataMenuItem item)
        {
            // Unlike Add, this neither sets the owner nor touches selection, so an inserted item
            // keeps whatever NavControl it already had.
            base.InternalInsert(index, item);
        }

        /// <summary>
        /// Moves an item to the provided index.
        /// </summary>
        /// <param name="item">An item to be moved.</param>
        /// <param name="index">An index where the item should be moved.</param>

        public void Move(DataMenuItem item, int index)
        {
            base.InternalMove(item, index);
        }

        /// <summary>
        /// Returns the index of the provided item.
        /// </summary>
        /// <param name="item">An item whose index is to be found.</param>
        /// <returns>An integer representing the index of the item provided. -1 if the menu doesn't exist in the collection.</returns>

        public int IndexOf(DataMenuItem item)
        {
            return base.IndexOf(item);
        }

        /// <summary>
        /// Determines wether the menu exists in the collection / (is a member of the collection).
        /// </summary>
        /// <param name="item"></param>
        /// <returns>True if the menu exists in the collection, False otherwise.</returns>

        public bool Contains(DataMenuItem item)
        {
            return base.Contains(item);
        }

        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        /// <param name="item">An item to remove.</param>

        public void Remove(DataMenuItem item)
        {
            // The menu selection is cleared first so SelectedItem never points at an item no
            // longer in the collection. This step is skipped when DataMenu is null.
            if ( DataMenu != null && DataMenu.SelectedItem == item )
            {
                DataMenu.SelectedItem = null;
            }
            base.InternalRemove(item);
        }
        #endregion
        #region public properties
        public DataMenuItem this[int index]
        {
            get
            {
                // The cast throws if a non-DataMenuItem was stored through the base collection.
                return (DataMenuItem)base[index];
            }
            set 
            {
                base[index] = value;
            }
        }

        #endregion
        #region findby
            /// <summary>
            /// Finds a DataMenuItem by text.
            /// </summary>
            /// <param name="text"></param>
            /// <returns></returns>
            public DataMenuItem FindDataMenuItemByText(string text)
            {
                // Returns null when nothing matches or the match is not a DataMenuItem.
                return base.FindNavItemByText(text) as DataMenuItem;
            }

            /// <summary>
            /// Finds a DataMenuItem by value.
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            public DataMenuItem FindDataMenuItemByValue(string value)
            {
                return base.FindNavItemByValue(value) as DataMenuItem;
            }

            /// <summary>
            /// Finds a DataMenuItem by key.
            /// </summary>
            /// <param name="key"></param>
            /// <returns></returns>
            public DataMenuItem FindDataMenuItemByKey(string key)
            {
                return base.FindNavItemByKey(key) as DataMenuItem;
            }
        #endregion
    }
    #endregion
}
