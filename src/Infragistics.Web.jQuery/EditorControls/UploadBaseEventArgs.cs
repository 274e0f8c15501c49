using System;
using System.Collections.Generic;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Provides additional information for the events such as: <see cref="XamUploadManager.Uploaded"/>,<see cref="XamUploadManager.UploadAborted"/>
    /// </summary>
    public class UploadBaseEventArgs : EventArgs, IUploadEventArgs
    {

        private string _serverMessage = string.Empty;
        /// <summary>
        /// Gets or sets the server message. This message will be send back to the clent-side.
        /// You can use this message in XamUploadManager client-side <see cref="Uploaded"/> event.
        /// You can perform validation after the upload has finished and if an error occures, you can add it to the server message
        /// and show it to the users. Respectively, you can perform additional actions after the upload has been successfully completed.
        /// </summary>
        /// <value>The server message.</value>
        public string ServerMessage
        {
            get { return _serverMessage; }
            set { _serverMessage = value; }
        }

        /// <summary>
        /// Gets the additional data fields that have been uploaded with the file.
        /// </summary>
        /// <value>The additional data fields.</value>
        public List<AdditionalDataField> AdditionalDataFields
        {
            get
            {
                // Both a missing file info and a file info without data fields give null, so
                // callers must check for null rather than for an empty list.
                if (_fileInfo == null || _fileInfo.AdditionalDataFields == null)
                    return null;

                return _fileInfo.AdditionalDataFields;
            }
        }

        /// <summary>
        /// Gets the additional information about the uploaded file.
        /// </summary>
        /// <value>The file info.</value>
        public UploadInfo FileInfo
        {
            get { return _fileInfo; }
        }

        #region IUploadEventArgs Members

        /// <summary>
        /// Gets the size of the file in bytes.
        /// </summary>
        /// <value>The size of the file.</value>
        public long FileSize
        {
            // Every file property below falls back to a neutral value (0, empty string,
            // NoSuchFile, FileError.None) when the args were built with a null UploadInfo.
            get { return _fileInfo != null ? _fileInfo.FileSize : 0; }
        }

        /// <summary>
        /// Gets the status of the file.
        /// </summary>
        /// <value>The file status.</value>
        public UploadStatus FileStatus
        {
            get { return _fileInfo != null ? _fileInfo.FileStatus : UploadStatus.NoSuchFile; }
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName
        {
            get { return _fileInfo != null ? _fileInfo.FileName : string.Empty; }
        }

        /// <summary>
        /// Gets the numbers of uploaded bytes.
        /// </summary>
        /// <value>The uploaded bytes.</value>
        public long UploadedBytes
        {
            get { return _fileInfo != null ? _fileInfo.UploadedBytes : 0; }
        }

        /// <summary>
        /// Gets the server side path to the folder where the file should have been saved.
        /// </summary>
        /// <value>The folder path.</value>
        public string FolderPath
        {
            get { return _fileInfo != null ? _fileInfo.FolderPath : string.Empty; }
        }

        /// <summary>
        /// Contains error information about the uploaded file.
        /// </summary>
        /// <value>The file error.</value>
        public FileError FileError
        {
            get { return _fileInfo != null ? _fileInfo.Error : FileError.None; }
        }

        /// <summary>
        /// Gets the MIME type.
        /// </summary>
        /// <value>The type of the MIME.</value>
        public string MimeType
        {
            get { return _fileInfo != null ? _fileInfo.MimeType : string.Empty; }
        }

        #endregion

        //internally used
        protected UploadInfo _fileInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadBaseEventArgs"/> class.
        /// </summary>
        /// <param name="fi">The UploadInfo.</param>
        public UploadBaseEventArgs(UploadInfo fi)
        {
            // The file info is kept by reference, so these properties read its live state rather
            // than a copy taken at construction.
            _fileInfo = fi;

            // The message is copied from the file info only when it is non-empty; later sets on
            // ServerMessage change this args object alone, not the UploadInfo.
            if (fi != null && !string.IsNullOrEmpty(fi.ServerMessage))
                _serverMessage = fi.ServerMessage;
        }
    }
}
