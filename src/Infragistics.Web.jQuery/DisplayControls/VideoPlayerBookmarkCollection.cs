/*
 * Gives a list of VideoPlayerBookmark items on top of ClientObjectCollection, which can be built
 * with or without a WebVideoPlayer owner. Each typed method only forwards to the matching base
 * method, so callers work with bookmarks and not plain objects. The indexer reads straight from
 * List and replaces an item by removing it and then inserting the new one at that position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DisplayControls
{
    /// <summary>
    /// Represents a collection of bookmarks.
    /// </summary>
    public class VideoPlayerBookmarkCollection : ClientObjectCollection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VideoPlayerBookmarkCollection" /> class.
        /// </summary>
        public VideoPlayerBookmarkCollection()
            : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VideoPlayerBookmarkCollection" /> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public VideoPlayerBookmarkCollection(WebVideoPlayer owner)
            : base(owner)
        {
        }

        public void Add(Infragistics.Web.UI.DisplayControls.VideoPlayerBookmark item)
        {
            base.Add(item);
        }
        
        public int IndexOf(Infragistics.Web.UI.DisplayControls.VideoPlayerBookmark item)
        {
            return base.IndexOf(item);
        }
        
        public void Insert(int index, Infragistics.Web.UI.DisplayControls.VideoPlayerBookmark item)
        {
            base.Insert(index, item);
        }
        
        public bool Contains(Infragistics.Web.UI.DisplayControls.VideoPlayerBookmark item)
        {
            return base.Contains(item);
        }
        
        public void Remove(Infragistics.Web.UI.DisplayControls.VideoPlayerBookmark item)
        {
            base.Remove(item);
        }

        public new Infragistics.Web.UI.DisplayControls.VideoPlayerBookmark this[int index]
        {
            get
            {
                // The cast assumes every stored item is a VideoPlayerBookmark, so any other object
                // at this index fails here with InvalidCastException.
                return (Infragistics.Web.UI.DisplayControls.VideoPlayerBookmark)List[index];
            }
            set
            {
                // Removing first lets the insert land at the same index; with five items and index
                // 2, RemoveAt leaves four and Insert puts the new bookmark back at 2.
                base.RemoveAt(index);
                base.Insert(index, value);
            }
        }
    }
}
