using System;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DisplayControls
{
	/// <summary>
	/// Represents a collection of <see cref="DisplayControls.VideoPlayerRelatedVideo"/>
	/// </summary>
	public class VideoPlayerRelatedVideoCollection : ClientObjectCollection
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="VideoPlayerRelatedVideoCollection"/> class.
		/// </summary>
		public VideoPlayerRelatedVideoCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VideoPlayerRelatedVideoCollection"/> class.
		/// </summary>
		public VideoPlayerRelatedVideoCollection(WebVideoPlayer owner)
			: base(owner)
		{
		}
		#endregion // Constructors

		#region Methods

		#region Public Methods

		#region Add

		/// <summary>
		/// Adds a <see cref="DisplayControls.VideoPlayerRelatedVideo"/> to the collection.
		/// </summary>
		/// <param name="item">The <see cref="DisplayControls.VideoPlayerRelatedVideo"/> to add to the collection</param>
		public void Add(VideoPlayerRelatedVideo item)
		{
			// Forwarding through typed members keeps only VideoPlayerRelatedVideo items in the
			// list.
			base.Add(item);
		}
		#endregion // Add

		#region IndexOf

		/// <summary>
		/// Gets the index of the item in the collection.
		/// </summary>
		/// <param name="item">The item to find in the collection.</param>
		public int IndexOf(VideoPlayerRelatedVideo item)
		{
			// Returns the base result for an item not present, as the other wrappers do.
			return base.IndexOf(item);
		}
		#endregion // IndexOf

		#region Insert

		/// <summary>
		/// Inserts a <see cref="DisplayControls.VideoPlayerRelatedVideo"/> in the specified position.
		/// </summary>
		/// <param name="index">The index, within the collection, where the item is to be inserted.</param>
		/// <param name="item">The <see cref="DisplayControls.VideoPlayerRelatedVideo"/> to add to the collection</param>
		public void Insert(int index, VideoPlayerRelatedVideo item)
		{
			// The index must lie within the base list's range.
			base.Insert(index, item);
		}
		#endregion // Insert

		#region Contains

		/// <summary>
		/// Determines if the collection contains the given <see cref="DisplayControls.VideoPlayerRelatedVideo"/> object.
		/// </summary>
		/// <param name="item">The <see cref="DisplayControls.VideoPlayerRelatedVideo"/> to find.</param>
		/// <returns>True if the <see cref="DisplayControls.VideoPlayerRelatedVideo"/> is found in the collection; False otherwise.</returns>
		public bool Contains(VideoPlayerRelatedVideo item)
		{
			return base.Contains(item);
		}
		#endregion // Contains

		#region Remove

		/// <summary>
		/// Removes a <see cref="DisplayControls.VideoPlayerRelatedVideo"/> from the collection.
		/// </summary>
		/// <param name="item">The <see cref="DisplayControls.VideoPlayerRelatedVideo"/> to remove from the collection</param>
		public void Remove(VideoPlayerRelatedVideo item)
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
		/// The <see cref="VideoPlayerRelatedVideo"/> at the specified <paramref name="index"/>.
		/// </value>
		public new VideoPlayerRelatedVideo this[int index]
		{
			get
			{
				// The cast relies on every stored item being a VideoPlayerRelatedVideo.
				return (VideoPlayerRelatedVideo)this.List[index];
			}
			set
			{
				// Replace is done as remove then insert, so the index must already exist; this
				// setter cannot append.
				base.RemoveAt(index);
				base.Insert(index, value);
			}
		}
		#endregion // Indexer
		#endregion // Base Class Overrides

		
	}
}
