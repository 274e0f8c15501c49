using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DisplayControls
{
	/// <summary>
	/// Represents a collection of <see cref="VideoPlayerSource"/>
	/// </summary>
	public class VideoPlayerSourceCollection : ClientObjectCollection
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="VideoPlayerSourceCollection"/> class.
		/// </summary>
		public VideoPlayerSourceCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VideoPlayerSourceCollection"/> class owned by the specified <see cref="WebVideoPlayer"/>
		/// </summary>
		/// <param name="owner">The owner of this collection</param>
		public VideoPlayerSourceCollection(WebVideoPlayer owner)
			: base(owner)
		{
		}
		#endregion ///Constructors

		#region Methods

		#region Public Methods

		#region Add

		/// <summary>
		/// Adds a <see cref="VideoPlayerSource"/> to the collection.
		/// </summary>
		/// <param name="item">The <see cref="VideoPlayerSource"/> to add to the collection</param>
		public void Add(VideoPlayerSource item)
		{
			// Typed forwarding keeps only VideoPlayerSource items in the list.
			base.Add(item);
		}
		#endregion // Add

		#region IndexOf

		/// <summary>
		/// Gets the index of the item in the collection.
		/// </summary>
		/// <param name="item">The item to find in the collection.</param>
		public int IndexOf(VideoPlayerSource item)
		{
			// Returns the base result for an item not present.
			return base.IndexOf(item);
		}
		#endregion // IndexOf

		#region Insert

		/// <summary>
		/// Inserts a <see cref="VideoPlayerSource"/> in the specified position.
		/// </summary>
		/// <param name="index">The index, within the collection, where the item is to be inserted.</param>
		/// <param name="item">The <see cref="VideoPlayerSource"/> to add to the collection</param>
		public void Insert(int index, VideoPlayerSource item)
		{
			// The index must lie within the base list's range.
			base.Insert(index, item);
		}
		#endregion // Insert

		#region Contains

		/// <summary>
		/// Determines if the collection contains the given <see cref="VideoPlayerSource"/> object.
		/// </summary>
		/// <param name="item">The <see cref="VideoPlayerSource"/> to find.</param>
		/// <returns>True if the <see cref="VideoPlayerSource"/> is found in the collection; False otherwise.</returns>
		public bool Contains(VideoPlayerSource item)
		{
			return base.Contains(item);
		}
		#endregion // Contains

		#region Remove

		/// <summary>
		/// Removes a <see cref="VideoPlayerSource"/> from the collection.
		/// </summary>
		/// <param name="item">The <see cref="VideoPlayerSource"/> to remove from the collection</param>
		public void Remove(VideoPlayerSource item)
		{
			base.Remove(item);
		}
		#endregion // Remove
		#endregion // Public Methods
		#endregion // Methods	

		#region Base Class Overrides

		#region Indexer
		/// <summary>
		/// Accesses an element in the collection at the given <paramref name="index"/>.
		/// </summary>
		/// <value>
		/// The <see cref="VideoPlayerSource"/> at the specified <paramref name="index"/>.
		/// </value>
		public new VideoPlayerSource this[int index]
		{
			get
			{
				// The cast relies on every stored item being a VideoPlayerSource.
				return (VideoPlayerSource)this.List[index];
			}
			set
			{
				// Replace is remove then insert, so the index must already exist; it cannot
				// append.
				base.RemoveAt(index);
				base.Insert(index, value);
			}
		}
		#endregion // Indexer
		#endregion // Base Class Overrides
	}
}
