namespace Infragistics.Web.UI.DisplayControls
{
	using System;
	using System.ComponentModel.Design;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Infragistics.Web.UI;
	using Infragistics.Web.UI.Framework;

	/// <summary>
	/// Strongly typed wrappers over ClientObjectCollection for VideoPlayerBanner items; storage,
	/// ownership and change tracking come from the base class.
	/// </summary>
	public class VideoPlayerBannerCollection : ClientObjectCollection
	{
		#region VideoPlayerBannerCollection
		/// <summary>
		/// Initializes a new instance of the banner collection
		/// </summary>
		public VideoPlayerBannerCollection()
		: base()
		{
		}
		/// <summary>
		/// Initializes a new instance of the banner collection for the specified owner
		/// </summary>
		/// <param name="owner"></param>
		public VideoPlayerBannerCollection(WebVideoPlayer owner)
		: base(owner)
		{
		}
		#endregion //VideoPlayerBannerCollection

		#region new collection methods
		/// <summary>
		/// Appends specific item to the collection
		/// </summary>
		/// <param name="item"></param>
		public void Add(VideoPlayerBanner item)
		{
			base.Add(item);
		}

		/// <summary>
		/// Position of the item in the list as reported by the base collection.
		/// </summary>
		public int IndexOf(VideoPlayerBanner item)
		{
			return base.IndexOf(item);
		}

		/// <summary>
		/// Places the item at the given position in the base collection.
		/// </summary>
		public void Insert(int index, VideoPlayerBanner item)
		{
			base.Insert(index, item);
		}

		/// <summary>
		/// whether the collection contains the specified item
		/// </summary>
		/// <param name="item"></param>
		public bool Contains(VideoPlayerBanner item)
		{
			return base.Contains(item);
		}

		/// <summary>
		/// Removes specified item from the collection
		/// </summary>
		/// <param name="item"></param>
		public void Remove(VideoPlayerBanner item)
		{
			base.Remove(item);			
		}

		/// <summary>
		/// strongly type this to VideoPlayerBanner class
		/// </summary>
		public new VideoPlayerBanner this[int index]
		{
			// The getter casts the stored item, so an element of another type throws
			// InvalidCastException.
			get { return (VideoPlayerBanner)List[index]; }
			set
			{
				// The setter removes and then inserts, so the index must already exist, and the
				// new item takes the same position.
				RemoveAt(index);
				Insert(index, value);
			}
		}
		#endregion //new collection methods

	}
}
