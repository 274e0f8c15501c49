using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DisplayControls
{
    /// <summary>
    /// Defines possible formats for the time label of the progress bar of the video player.
    /// </summary>
    public enum VideoPlayerProgressLabelCurrentFormat
    {
        /// <summary>
        /// Displays the progress label for current time in HH:MM:SS format.
        ///</summary>
        Long = 0,
        /// <summary>
        /// Displays the progress label for current time in MM:SS format.
        /// </summary>
        Short = 1
    }
}
