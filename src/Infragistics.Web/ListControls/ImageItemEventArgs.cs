using System;

namespace Infragistics.Web.UI.ListControls
{
	/// <summary>
	/// EventArgs class used for the a variety of WebImageViewer events.
	/// </summary>
	/// <remarks>
	/// 	<para class="body">
	/// 		<p>
	/// 			This class is used instead of the System.EventArgs class for WebImageViewer events. 
	/// For example, the events <see cref="WebImageViewer.ItemAdded"/> and <see cref="WebImageViewer.ItemRemoved"/> all
	/// use ImageItemEventArgs for the handler signatures. Specifically, the <see cref="ImageItem"/> instance 
	/// associated with the event is passed to the event handler. 
	/// 		</p>
	/// 	</para>
	/// </remarks>
	/// <seealso cref="WebImageViewer.ItemAdded"/>
	/// <seealso cref="WebImageViewer.ItemRemoved"/>
	public class ImageItemEventArgs : EventArgs
	{
		/// <summary>
		/// The item is stored as given; the event handler gets this same instance.
		/// </summary>
		private ImageItem _item;

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageItemEventArgs"/> class.
		/// </summary>
		/// <param name="item">A reference to the related ImageItem</param>
		public ImageItemEventArgs(ImageItem item)
		{
			// A null item is kept as null; it is not checked.
			this._item = item;
		}

		/// <summary>
		/// Returns the <see cref="ImageItem"/>
		/// </summary>
		public ImageItem Item
		{
			get
			{
				return this._item;
			}
		}
	}
}
