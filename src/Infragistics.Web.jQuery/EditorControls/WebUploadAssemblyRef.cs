/*
 * Holds two resource names of GIF images, a default one and one with a -jp suffix.
 */
namespace Infragistics.Web.UI.EditorControls
{
    internal class WebUploadAssemblyRef
    {
        internal const string WebUploadDesignImageUrl = "Infragistics.Web.UI.EditorControls.WebUpload.WebUpload.gif";
        internal const string WebUploadDesignImageUrlJP = "Infragistics.Web.UI.EditorControls.WebUpload.WebUpload-jp.gif";
    }
}
