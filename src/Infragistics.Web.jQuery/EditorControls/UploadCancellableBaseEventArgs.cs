using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Provides additional information and cancellation options for the events: <see cref="XamUploadManager.BeforeUpload"/>
    /// </summary>
    public class UploadCancellableBaseEventArgs : CancelEventArgs, IUploadEventArgs
    {

        /// <summary>
        /// ServerMessage below goes through _baseEventArgs, so this field is never read or written
        /// by the shown members.
        /// </summary>
        protected string _serverMessage = string.Empty;
        /// <summary>
        /// Gets or sets the server message. This message will be send back to the clent-side.
        /// </summary>
        /// <value>The server message.</value>
        public string ServerMessage
        {
            // Reads and writes are passed to the wrapped base args, so a message set here is held
            // there and not in the UploadInfo.
            get { return _baseEventArgs.ServerMessage; }
            set { _baseEventArgs.ServerMessage = value; }
        }

        /// <summary>
        /// Gets the additional data fields that have been uploaded with the file.
        /// </summary>
        /// <value>The additional data fields.</value>
        public List<AdditionalDataField> AdditionalDataFields
        {
            get { return _baseEventArgs.AdditionalDataFields; }
        }

        /// <summary>
        /// Contains additional information about the uploaded file.
        /// </summary>
        /// <value>The file info.</value>
        public UploadInfo FileInfo
        {
            // This returns the UploadInfo passed in, which may be null, while the other properties
            // fall back through _baseEventArgs.
            get { return _fileInfo; }
        }

        /// <summary>
        /// Gets the size of the file in bytes.
        /// </summary>
        /// <value>The size of the file.</value>
        public long FileSize
        {
            get { return _baseEventArgs.FileSize; }
        }

        /// <summary>
        /// The server-side temporary destination path of the file. Note that the Tempoararyfilename is valid until XamUploadmanager.Uploaded event is fired.
        /// </summary>
        /// <value>Gets the name of the temporary file on the server.</value>
        public string TemporaryFileName
        {
            // Read straight from the file info with its own null check, because the base args do
            // not expose a temporary file name.
            get { return _fileInfo != null ? _fileInfo.TemporaryFileName : string.Empty; }
        }

        /// <summary>
        /// Gets the status of the file.
        /// </summary>
        /// <value>The file status.</value>
        public UploadStatus FileStatus
        {
            get { return _baseEventArgs.FileStatus; }
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName
        {
            get { return _baseEventArgs.FileName; }
        }

        /// <summary>
        /// Gets the numbers of uploaded bytes.
        /// </summary>
        /// <value>The uploaded bytes.</value>
        public long UploadedBytes
        {
            // Reads the file info directly; with a null file info it gives 0, the same value the
            // base args would give.
            get { return _fileInfo != null ? _fileInfo.UploadedBytes : 0; }
        }

        /// <summary>
        /// Gets the server side path to the folder where the file should be saved.
        /// </summary>
        /// <value>The folder path.</value>
        public string FolderPath
        {
            get { return _baseEventArgs.FolderPath; }
        }

        /// <summary>
        /// Gets the MIME type of the file.
        /// </summary>
        /// <value>The type of the MIME.</value>
        public string MimeType
        {
            get { return _baseEventArgs.MimeType; }
        }

        //internally used
        protected UploadInfo _fileInfo;
        /// <summary>
        /// Built once in the constructor around the same UploadInfo, so both paths see one file's
        /// state.
        /// </summary>
        protected UploadBaseEventArgs _baseEventArgs;

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadCancellableBaseEventArgs" /> class.
        /// </summary>
        /// <param name="fi">The UploadInfo.</param>
        public UploadCancellableBaseEventArgs(UploadInfo fi)
        {
            _fileInfo = fi;
            // This depends on the field above being set first; the wrapper is built from
            // _fileInfo.
            _baseEventArgs = new UploadBaseEventArgs(_fileInfo);
        }
    }
}
