using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DisplayControls
{
	/// <summary>
	/// Represents a collection of <see cref="DisplayControls.VideoPlayerEmbeddedCommercial"/>
	/// </summary>
	public class VideoPlayerEmbeddedCommercialCollection : ClientObjectCollection
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="VideoPlayerEmbeddedCommercialCollection"/> class.
		/// </summary>
		public VideoPlayerEmbeddedCommercialCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VideoPlayerEmbeddedCommercialCollection"/> class.
		/// </summary>
		public VideoPlayerEmbeddedCommercialCollection(WebVideoPlayer owner)
			: base(owner)
		{
		}
		#endregion // Constructors

		#region Methods

		#region Public Methods

		#region Add

		/// <summary>
		/// Adds a <see cref="DisplayControls.VideoPlayerEmbeddedCommercial"/> to the collection.
		/// </summary>
		/// <param name="item">The <see cref="DisplayControls.VideoPlayerEmbeddedCommercial"/> to add to the collection</param>
		public void Add(VideoPlayerEmbeddedCommercial item)
		{
			// Each typed method forwards to the untyped base so only VideoPlayerEmbeddedCommercial
			// items can be added through this API.
			base.Add(item);
		}
		#endregion // Add

		#region IndexOf

		/// <summary>
		/// Gets the index of the item in the collection.
		/// </summary>
		/// <param name="item">The item to find in the collection.</param>
		public int IndexOf(VideoPlayerEmbeddedCommercial item)
		{
			// Returns the base result for items not in the collection, as the other typed wrappers
			// do.
			return base.IndexOf(item);
		}
		#endregion // IndexOf

		#region Insert

		/// <summary>
		/// Inserts a <see cref="DisplayControls.VideoPlayerEmbeddedCommercial"/> in the specified position.
		/// </summary>
		/// <param name="index">The index, within the collection, where the item is to be inserted.</param>
		/// <param name="item">The <see cref="DisplayControls.VideoPlayerEmbeddedCommercial"/> to add to the collection</param>
		public void Insert(int index, VideoPlayerEmbeddedCommercial item)
		{
			// The index must lie within the base list's range, as for Insert on a list.
			base.Insert(index, item);
		}
		#endregion // Insert

		#region Contains

		/// <summary>
		/// Determines if the collection contains the given <see cref="DisplayControls.VideoPlayerEmbeddedCommercial"/> object.
		/// </summary>
		/// <param name="item">The <see cref="DisplayControls.VideoPlayerEmbeddedCommercial"/> to find.</param>
		/// <returns>True if the <see cref="DisplayControls.VideoPlayerEmbeddedCommercial"/> is found in the collection; False otherwise.</returns>
		public bool Contains(VideoPlayerEmbeddedCommercial item)
		{
			return base.Contains(item);
		}
		#endregion // Contains

		#region Remove

		/// <summary>
		/// Removes a <see cref="DisplayControls.VideoPlayerEmbeddedCommercial"/> from the collection.
		/// </summary>
		/// <param name="item">The <see cref="DisplayControls.VideoPlayerEmbeddedCommercial"/> to remove from the collection</param>
		public void Remove(VideoPlayerEmbeddedCommercial item)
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
		/// The <see cref="VideoPlayerEmbeddedCommercial"/> at the specified <paramref name="index"/>.
		/// </value>
		public new VideoPlayerEmbeddedCommercial this[int index]
		{
			// The cast assumes every stored item is a VideoPlayerEmbeddedCommercial, which holds
			// while items enter only through the typed members.
			get
			{
				return (VideoPlayerEmbeddedCommercial)this.List[index];
			}
			set
			{
				// Replacing is done as remove then insert so the base list records the change; the
				// index must already exist, so this cannot append.
				base.RemoveAt(index);
				base.Insert(index, value);
			}
		}
		#endregion // Indexer
		#endregion // Base Class Overrides
	}
}
