namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Provides additional information for the events such as: <see cref="XamUploadManager.Uploaded"/>
    /// </summary>
    public class UploadFinishedEventArgs : UploadBaseEventArgs
    {
        /// <summary>
        /// Gets a value indicating whether the upload was canceled by the server.
        /// </summary>
        /// <value><c>true</c> if this instance is server side canceled; otherwise, <c>false</c>.</value>
        public bool IsServerSideCancelled
        {
            // A null file info reads as not cancelled.
            get { return _fileInfo != null ? _fileInfo.IsServerSideCancelled : false; }
        }

        /// <summary>
        /// Gets the server-side temporary destination path of the file.
        /// </summary>
        /// <value>The name of the temporary file on the server.</value>
        public string TemporaryFileName
        {
            // Falls back to an empty string when there is no file info.
            get { return _fileInfo != null ? _fileInfo.TemporaryFileName : string.Empty; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadFinishedEventArgs"/> class.
        /// </summary>
        /// <param name="fi">Internal UploadInfo class.</param>
        public UploadFinishedEventArgs(UploadInfo fi)
            : base(fi)
        { }
    }
}
