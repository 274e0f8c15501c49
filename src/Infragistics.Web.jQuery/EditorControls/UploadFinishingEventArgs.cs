using System.IO;
using System.Linq;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Provides additional information and cancellation options for the events: <see cref="XamUploadManager.Uploading"/>
    /// </summary>
    public class UploadFinishingEventArgs : UploadCancellableBaseEventArgs
    {
        /// <summary>
        /// Gets the file input stream that holds uploaded file.
        /// </summary>
        /// <value>The file input stream from the file.</value>
        public Stream FileStream
        {
            // There is no null check here: a null file info, or an UploadInfo whose request
            // processor was never set, makes this getter throw.
            get { return _fileInfo.FileStream; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadFinishingEventArgs"/> class.
        /// </summary>
        /// <param name="fi">Internal UploadInfo class.</param>
        public UploadFinishingEventArgs(UploadInfo fi)
            :base(fi) { }

    }
}
