using System.Web;
using System.IO;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Cancel and ServerMessage come from the base class. Setting Cancel in a handler stops the
    /// upload at its start.
    /// </summary>
    public class UploadStartingEventArgs : UploadCancellableBaseEventArgs
    {
        /// <summary>
        /// Gets the stream of the file which is starting to upload
        /// </summary>
        public Stream FileStream { get { return _fileInfo.FileStream; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadStartingEventArgs"/> class.
        /// </summary>
        /// <param name="fi">The FileInfo object of the file which is starting to upload</param>
        public UploadStartingEventArgs(UploadInfo fi) : base(fi)
        {
            
        }
    }
}
