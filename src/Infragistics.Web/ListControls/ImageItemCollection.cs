using System;
using System.Web.UI;

namespace Infragistics.Web.UI.ListControls
{
	/// <summary>
	/// Represents the collection of ImageItem objects of the WebImageViewer.
	/// </summary>
	public class ImageItemCollection : ListItemCollection
	{
		#region Add

        /// <summary>
        /// Adds an item to the ImageItemCollection.
        /// </summary>
        /// <param name="image">The item instance to add.</param>
		public void Add(ImageItem image)
		{
			// The item is marked dirty only while view state is tracked, so items added before
			// tracking starts are not saved as changes.
			this.InternalAdd(image);

			if (((IStateManager)this).IsTrackingViewState)
			{
				this.SetDirty();
			}
		}
		#endregion //Add

		#region IndexOf
        /// <summary>
        /// Returns the index for a given object.
        /// </summary>
        /// <param name="item">The object for returning its index.</param>
        /// <returns>The index of the specified object.</returns>
		public int IndexOf(ImageItem item)
		{
			return base.IndexOf(item);
		}
		#endregion //IndexOf

        #region Insert
        /// <summary>
        /// Inserts an item into the ImageItemCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which the item should be added.</param>
        /// <param name="item">The item instance to add.</param>
        public void Insert(int index, ImageItem item)
		{
			// Unlike Add, Insert and Remove do not call SetDirty here.
			base.InternalInsert(index, item);
		}
		#endregion //Insert

		#region Contains
        /// <summary>
        /// Determines if a given object is existed in the collection.
        /// </summary>
        /// <param name="item">The object for checking its existence.</param>
        /// <returns>A boolean value indicating if the item exists or not.</returns>
		public bool Contains(ImageItem item)
		{
			return base.Contains(item);
		}
		#endregion //Contains

		#region Remove
        /// <summary>
        /// Removes the item from the ImageItemCollection.
        /// </summary>
        /// <param name="item">The item instance to remove.</param>
		public void Remove(ImageItem item)
		{
			base.InternalRemove(item);
		}
		#endregion //Remove

        #region Indexer
        /// <summary>
        /// Gets/sets the item given an index in the ImageItemCollection.
        /// </summary>
        /// <param name="index">The index at which to access an item.</param>
        /// <returns>The item at the specified index.</returns>
		public new ImageItem this[int index]
		{
			get
			{
				// The cast throws if the underlying slot holds something other than an ImageItem.
				return ((ImageItem)(base[index]));
			}
			set
			{
				base[index] = value;
			}
		}

		#endregion //Indexer
	}
}
