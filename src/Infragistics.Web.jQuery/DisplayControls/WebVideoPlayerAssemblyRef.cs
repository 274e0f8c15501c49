namespace Infragistics.Web.UI.DisplayControls
{
    /// <summary>
    /// Used to keep string name references to images inside this assembly
    /// </summary>
    internal class WebVideoPlayerAssemblyRef
    {
        /// <summary>
        /// Manifest resource names. They must match the embedded image paths exactly, or the
        /// designer image lookup fails.
        /// </summary>
        internal const string WebVideoPlayerDesignImageUrl = "Infragistics.Web.UI.DisplayControls.WebVideoPlayer.WebVideoPlayer.gif";
        internal const string WebVideoPlayerDesignImageUrlJP =      "Infragistics.Web.UI.DisplayControls.WebVideoPlayer.WebVideoPlayer-jp.gif";
	}
}
