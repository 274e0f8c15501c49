using System;

using System.Web.UI;
using Infragistics.Web.UI.Framework;
using System.Web.UI.HtmlControls;

namespace Infragistics.Web.UI.ListControls
{
    /// <summary>
    /// Represents a collection of DropDownItem(s) that exists within the flyout region of a WebDropDown.
    /// </summary>
    public class DropDownItemCollection : ListItemCollection
    {
		#region Public Methods

        /// <summary>
        /// Adds a DropDownItem to the collection.
        /// </summary>
		public void Add(DropDownItem item)
		{
            // Marks the collection dirty only while view state is being tracked, so items added
            // before tracking starts are not flagged as changes.
            this.InternalAdd(item);
    		
			// if the ViewState is tracking then notify the owner to recognize any
			// view state changes
			if (((IStateManager)this).IsTrackingViewState)
				this.SetDirty();
		}

		/// <summary>
		/// Returns the index position for a given DropDownItem.
		/// </summary>
		public int IndexOf(DropDownItem item)
		{
			return base.IndexOf(item);
		}

		/// <summary>
		/// Inserts a DropDownItem into the collection at the specified index.
		/// </summary>
		public void Insert(int index, DropDownItem item)
		{
			this.InternalInsert(index, item);
		}

		/// <summary>
		/// Returns a bool if the collection contains a DropDownItem.
		/// </summary>
		public bool Contains(DropDownItem item)
		{
			return base.Contains(item);
		}

		/// <summary>
		/// Removes a DropDownItem from the collection.
		/// </summary>
		public void Remove(DropDownItem item)
		{
			this.InternalRemove(item);
		}

        /// <summary>
        /// Returns a ListItem from the collection who's "Value" property is equal to the value specified
        /// </summary>
        /// <param name="value">The value to search for</param>
        /// <returns>Returns the found item or null of the item was not found</returns>
        public DropDownItem FindItemByValue(string value)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // The comparison ignores case under the invariant culture, so "a" and "A" match
                // and the first such item wins. A null value matches nothing.
                if (this[i].Value.Equals(value, StringComparison.InvariantCultureIgnoreCase))
                    return this[i];
            }

            // Also returned for an empty collection.
            return null;
        }


		#endregion


		#region Public Properties
		/// <summary>
		/// Gets or sets a DropDownItem in the collection identified by its index value.
		/// </summary>
		public new DropDownItem this[int index]
		{
			// Throws InvalidCastException if the entry at this index is a ListItem that is not a
			// DropDownItem.
			get { return (DropDownItem)(base[index]); }
			set { base[index] = value; }
		}
		#endregion
	}
}
