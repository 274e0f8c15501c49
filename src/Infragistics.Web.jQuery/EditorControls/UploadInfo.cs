using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Defines additional information about the current upload.
    /// </summary>
    [Serializable]
    public class UploadInfo
    {
        /// <summary>
        /// Gets the additional data fields that have been uploaded with the file.
        /// </summary>
        /// <value>The additional data fields.</value>
        public List<AdditionalDataField> AdditionalDataFields { get; internal set; }

        /// <summary>
        /// Has an internal setter, so only code inside this assembly can mark the upload as
        /// cancelled.
        /// </summary>
        private bool _isServerSideCancelled;
        /// <summary>
        /// Gets a value indicating if the upload has been cancelled from the server. You can cancel the upload from the client - using one of the ajax methods provided from the class XamUploadManager.
        /// </summary>
        /// <value>true, if this upload has been cancelled. Otherwise false.</value>
        public bool IsServerSideCancelled
        {
            get { return _isServerSideCancelled; }
            internal set { _isServerSideCancelled = value; }
        }

        private long _uploadedBytes;

        internal string ControlId
        {
            get { return _controlId; }
        }

        private string _serverMessage = string.Empty;
        /// <summary>
        /// Gets or sets the server message.
        /// </summary>
        /// <value>The server message.</value>
        public string ServerMessage
        {
            get { return _serverMessage; }
            internal set { _serverMessage = value; }
        }

        private string _MimeType = string.Empty;
        /// <summary>
        /// Gets the type of the mime.
        /// </summary>
        /// <value>The type of the mime.</value>
        public string MimeType
        {
            get { return _MimeType; }
            internal set { _MimeType = value; }
        }

        /// <summary>
        /// Gets the temporary name of the file. NOTE THAT: this string is valid only during a successfull upload, when the temporary file is still not deleted.
        /// </summary>
        /// <value>The name of the temporary file.</value>
        private string _tmpFileName = string.Empty;
        /// <summary>
        /// Gets or sets the name of the temporary file.
        /// </summary>
        /// <value>The name of the temporary file. This file has a unique identifier as name and no file extension.</value>
        public string TemporaryFileName
        {
            get { return _tmpFileName; }
            internal set { _tmpFileName = value; }
        }

        /// <summary>
        /// Gets the path to the folder where the file should have been saved.
        /// </summary>
        /// <value>The folder path.</value>
        private string _folderPath = string.Empty;
        /// <summary>
        /// Gets or sets the folder path.
        /// </summary>
        /// <value>The folder path to the folder where the file should be saved.</value>
        public string FolderPath
        {
            get { return _folderPath; }
            internal set { _folderPath = value; }
        }

        /// <summary>
        /// Gets or sets the uploaded bytes.
        /// </summary>
        /// <value>The count of the uploaded bytes.</value>
        public long UploadedBytes
        {
            get { return _uploadedBytes; }
            internal set { _uploadedBytes = value; }
        }

        private UploadStatus _status;
        /// <summary>
        /// Gets the file's current status for the upload.
        /// </summary>
        /// <value>The status of the file upload.</value>
        public UploadStatus FileStatus
        {
            get { return _status; }
            internal set { _status = value; }
        }

        private string _fileName = string.Empty;
        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName
        {
            get { return _fileName; }
        }
        private FileError _error = FileError.None;

        /// <summary>
        /// Gets the file error. This property contains information about the possible error reason
        /// </summary>
        /// <value>The file error if available, otherwise FileError.None.</value>
        public FileError Error
        {
            get { return _error; }
            // Any value other than None also flags the attached request processor as errored.
            // Setting None later does not clear that flag.
            internal set
            {
                _error = value;
                // Before a processor is attached the error is stored but nothing is flagged.
                if (_error != FileError.None && _rp != null)
                {
                    _rp.IsError = true;
                }
            }
        }

        private long _fileSize;
        /// <summary>
        /// Gets the file size in bytes.
        /// </summary>
        public long FileSize
        {
            get { return _fileSize; }
        }

        /// <summary>
        /// Once the upload has finished (<see cref="XamUploadManager.Uploaded"/> event has been fired), this file stream contains the input stream from the uploaded file.
        /// Make sure to copy the information from the input stream if you are NOT performing your operations in the <see cref="XamUploadManager.Uploaded"/> event.
        /// </summary>
        /// <value>The input stream from the file.</value>
        public Stream FileStream
        {
            // The processor field is not null-checked here, so this throws when no processor has
            // been attached.
            get { return _rp.FileStream; }
        }

        /// <summary>
        /// The processor is not serialized, so after deserialization FileStream throws and
        /// CancelUpload does nothing.
        /// </summary>
        [NonSerialized]
        private RequestProcessor _rp;

        private string _controlId;

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadInfo"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="fileSize">Size of the file.</param>
        /// <param name="uploadedBytes">The uploaded bytes.</param>
        /// <param name="controlId">The control id.</param>
        public UploadInfo(string fileName, long fileSize, long uploadedBytes, string controlId)
        {
            _uploadedBytes = uploadedBytes;
            _controlId = controlId;
            _fileSize = fileSize;
            _fileName = fileName;
        }

        internal void SetRequestProcessor(RequestProcessor rp)
        {
            // Only the first processor is kept; later calls are ignored.
            if (_rp != null) return;
            _rp = rp;
        }

        /// <summary>
        /// Cancels the upload.
        /// </summary>
        public void CancelUpload()
        {
            // When no processor is attached the call does nothing.
            if (_rp != null)
                _rp.CancelUpload();
        }
    }
}
