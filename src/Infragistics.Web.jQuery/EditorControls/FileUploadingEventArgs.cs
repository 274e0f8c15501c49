using System;
using System.IO;
using System.Web;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Event arguments for one chunk of an uploaded file. The chunk array is stored as passed, not
    /// copied.
    /// </summary>
    public class FileUploadingEventArgs : UploadCancellableBaseEventArgs
    {
        private byte[] _fileChunk;
        /// <summary>
        /// Array of bytes representing the chunk of the file currently
        /// passed for writing when using UploadSettings.FileSaveTypeStream == Framework.FileSaveType.MemoryStream
        /// </summary>
        public byte[] FileChunk
        {
            get
            {
                return this._fileChunk;
            }
        }

        public FileUploadingEventArgs(UploadInfo fi, byte[] fileChunk)
            : base(fi)
        {
            _fileChunk = fileChunk;
        }      
    }
}
