/*
 * Names the embedded resources ImageViewerBot resolves: two cursor files sent to the client as web
 * resource URLs, and the viewer script with its debug and release folders.
 */
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using System.Drawing.Design;
using Infragistics.Web.UI;
using Infragistics.Web.Resources;
using Infragistics.Web.Shared;


namespace Infragistics.Web.UI.ListControls
{
	#region ImageViewerAssemblyRef
	internal class ImageViewerAssemblyRef
	{
		/// <summary>
		/// Passed to GetWebResourceUrl, so it must match the embedded resource name exactly.
		/// </summary>
		internal const string OpenHandCursor = "Infragistics.Web.UI.ListControls.WebImageViewer.cursors.openHand.cur";
		internal const string CloseHandCursor = "Infragistics.Web.UI.ListControls.WebImageViewer.cursors.closeHand.cur";
		internal const string ImageView =  "igImageViewer.js";
		internal const string ImageViewFolder = "Infragistics.Web.UI.ListControls.WebImageViewer.js";
		internal const string ImageViewFolder_release = "Infragistics.Web.UI.ListControls.WebImageViewer.js_obf";
	}
	#endregion //ImageViewerAssemblyRef
}
