using System;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Specifies the file error code.
    /// </summary>
    public enum FileError
    {
        /// <summary>
        /// No error has occured.
        /// </summary>
        None = -1,

        /// <summary>
        /// An error occured while establishing the file name.
        /// </summary>
        EstablishingFileName,

        /// <summary>
        /// MIME Type validation failed.
        /// </summary>
        MimeTypeValidation,

        /// <summary>
        /// Size of the file exceeds the limits on the server - it generally corresponds with MaxFileSizeExceeded attribute property value.
        /// </summary>
        FileSizeExceeded,

        /// <summary>
        /// No upload folder has been found - it generally corresponds with UploadFolder attribute property value.
        /// </summary>
        InternalErrorUploadFolderNotFound,

        /// <summary>
        /// No headers have been found within the posted message.
        /// </summary>
        InternalErrorHeaderParsing,

        /// <summary>
        /// No key file has been found - it generally corresponds with DefaultKeyFile attribute property value.
        /// </summary>
        KeyFileNotFound,

        /// <summary>
        /// File saving resulted into an internal error.
        /// </summary>
        InternalExceptionFileSaving,

        /// <summary>
        /// File has been only partially saved - it generally corresponds with fragmented or suddenly stopped upload.
        /// </summary>
        InternalExceptionFileWriting,

        /// <summary>
        /// During commencing file upload an internal server error has occured.
        /// </summary>
        InternalExceptionFileStarting,

        /// <summary>
        /// During file deletion an internal server error has occured.
        /// </summary>
        InternalExceptionFileDeleting,

        /// <summary>
        /// The upload has been cancelled on the server side.
        /// </summary>
        ServerSideCancel
    }

    /// <summary>
    /// Defines the type of the file save.
    /// </summary>
    public enum FileSaveType
    {
        /// <summary>
        /// Uploaded file is saved through a file stream.
        /// </summary>
        FileStream = 1,

        /// <summary>
        /// Uploaded file is saved through a memory stream.
        /// </summary>
        MemoryStream = 2
    }

    /// <summary>
    /// Specifies the mode of uploads.
    /// </summary>
    public enum FileUploadMode
    {
        /// <summary>
        /// Single file uploads.
        /// </summary>
        Single = 0,

        /// <summary>
        /// Multiple files upload.
        /// </summary>
        Multiple = 1
    }

    /// <summary>
    /// Specifies the allowed size metric.
    /// </summary>
    public enum SizeMetric
    {
        /// <summary>
        /// Sets the allowed file size in bytes.
        /// </summary>
        Bytes = 1,

        /// <summary>
        /// Sets the allowed file size in KB.
        /// </summary>
        KBytes = 2,

        /// <summary>
        /// Sets the allowed file size in MB.
        /// </summary>
        MBytes = 3,

        /// <summary>
        /// Sets the allowed file size in GB.
        /// </summary>
        GBytes = 4,

        /// <summary>
        /// Sets the allowed file size ammount automatically.
        /// </summary>
        Auto = 5
    }

    /// <summary>
    /// Specifies the file upload status.
    /// </summary>
    public enum UploadStatus
    {
        /// <summary>
        /// The file has not been uploaded.
        /// </summary>
        NotStarted = 0,

        /// <summary>
        /// The file is being uploaded.
        /// </summary>
        Started = 1,

        /// <summary>
        /// The file upload is finished.
        /// </summary>
        Finished = 2,

        /// <summary>
        /// The file to upload is missing.
        /// </summary>
        NoSuchFile = 3,

        /// <summary>
        /// The upload was cancelled.
        /// </summary>
        CancelledByClientCommand = 4,

        /// <summary>
        /// The upload has failed, because the size of the file is bigger than the maximum allowed.
        /// </summary>
        FileSizeExceeded = 5,

        /// <summary>
        /// The upload has failed due to some errors in the process.
        /// </summary>
        ErrorUploading = 6,

        /// <summary>
        /// The upload was cancelled, from an implementation in the server.
        /// </summary>
        CancelledByEvent = 7,

        /// <summary>
        /// The upload was cancelled due to a loss of connection.
        /// </summary>
        CancelledByClientConnection = 8,

        /// <summary>
        /// The file has finished uploading and move to the upload folder is in progress.
        /// </summary>
        UploadFinishing = 9
    }
}
