using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DisplayControls
{
	/// <summary>
	/// A special type collection to hold VideoPlayerLinkedSource items
	/// </summary>
	public class VideoPlayerLinkedSourceCollection : ClientObjectCollection
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the linked source collection
		/// </summary>
		public VideoPlayerLinkedSourceCollection()
			: base()
		{
		}
		/// <summary>
		/// Initializes a new instance of the linked source collection for the specified owner
		/// </summary>
		/// <param name="owner"></param>
		public VideoPlayerLinkedSourceCollection(WebVideoPlayer owner)
			: base(owner)
		{
		}

		#endregion //Constructor

		#region Strong-type collection methods

		/// <summary>
		/// Strongly typed wrappers over ClientObjectCollection for VideoPlayerLinkedSource items;
		/// the behaviour comes from the base class.
		/// </summary>
		public void Add(VideoPlayerLinkedSource item)
		{
			base.Add(item);
		}

		public int IndexOf(VideoPlayerLinkedSource item)
		{
			return base.IndexOf(item);
		}

		public void Insert(int index, VideoPlayerLinkedSource item)
		{
			base.Insert(index, item);
		}

		public bool Contains(VideoPlayerLinkedSource item)
		{
			return base.Contains(item);
		}

		public void Remove(VideoPlayerLinkedSource item)
		{
			base.Remove(item);			
		}

		/// <summary>
		/// strongly type this to VideoPlayerLinkedSource class
		/// </summary>
		public new VideoPlayerLinkedSource this[int index]
		{
			// The getter casts the stored item, so an element of another type throws
			// InvalidCastException.
			get { return (VideoPlayerLinkedSource)List[index]; }
			set
			{
				// The setter removes and then inserts, so the index must already exist, and the
				// new item keeps that position.
				RemoveAt(index);
				Insert(index, value);
			}
		}
		#endregion //Strong-type collection methods
		
	}
}
