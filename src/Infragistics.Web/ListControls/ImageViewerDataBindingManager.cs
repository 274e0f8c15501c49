namespace Infragistics.Web.UI.ListControls
{
	#region Using directives

	using System.Collections;
	using System.Collections.Generic;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.Web.UI.Framework;
	using Infragistics.Web.UI.Framework.Data;
	using Infragistics.Web.UI.EditorControls;
	using Infragistics.Web.UI;

	#endregion // Using directives

	/// <summary>
	/// Used by controls that need to bind to a data source.
	/// </summary>
	public class ImageViewerDataBindingManager : DataBindingManager
	{
		/// <summary>
		/// This is null when the control passed to the constructor is not a WebImageViewer. Every
		/// override below dereferences it.
		/// </summary>
		WebImageViewer _imageViewer; 	
	 
		/// <summary>
		/// Initializes a new instance of the <see cref="ImageViewerDataBindingManager"/> class.
		/// </summary>
		/// <param name="control">The control.</param>
		public ImageViewerDataBindingManager(System.Web.UI.WebControls.WebControl control) : base(control)
		{
			// The "as" cast gives null instead of throwing, so passing the wrong control type only
			// fails later, during binding.
			this._imageViewer = control as WebImageViewer;
		}

		/// <summary>
		/// Creates the collection.
		/// </summary>
		/// <param name="parent">The parent.</param>
		/// <returns></returns>
		protected internal override IList CreateCollection(IDataObject parent)
		{
			// This returns the viewer's own Items list rather than a new one, so bound items go
			// straight into the viewer. The parent argument is not used.
			return this._imageViewer.Items;
		}

		/// <summary>
		/// Creates the web object.
		/// </summary>
		/// <param name="collection">The collection.</param>
		/// <returns></returns>
		protected internal override IDataObject CreateWebObject(IList collection)
		{
			// This expects the list from CreateCollection. If collection is not an
			// ImageItemCollection, itemCollection is null.
			ImageItemCollection itemCollection = collection as ImageItemCollection;
			var uiObject = this._imageViewer.CallCreateItem();
			// The new item is added to the collection before it is returned, so the caller
			// receives an item that is already in the list.
			itemCollection.Add(uiObject as ImageItem); 

			return uiObject;
		}

		/// <summary>
		/// Raises the OnItemBound event
		/// </summary>
		/// <param name="dataObject">The model object that has just been bound.</param>
		protected internal override void OnItemBound(IDataObject dataObject)
		{
			// If dataObject is not an ImageItem, the event args are built with a null item.
			this._imageViewer.CallOnItemBound(new ImageItemEventArgs(dataObject as ImageItem));
		}

		/// <summary>
		/// Returns the default Binding definition for the control.
		/// </summary>
		/// <returns>A DataBinding definition.</returns>
		public override DataBinding GetDefaultBinding()
		{
			// The viewer's ImageItemBinding is what this manager uses when no other binding is
			// given.
			return this._imageViewer.ImageItemBinding;
		}
	}
}
