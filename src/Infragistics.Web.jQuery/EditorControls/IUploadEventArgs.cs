using System.Collections.Generic;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Defines the interface for the 'UploadControlFile' event argument objects.
    /// </summary>
    public interface IUploadEventArgs
    {
        /// <summary>
        /// Gets the file size.
        /// </summary>
        long FileSize
        {
            get;
        }

        /// <summary>
        /// Gets the uploaded bytes count.
        /// </summary>
        long UploadedBytes
        {
            // UploadedBytes counts the bytes received so far, so it stays at or below FileSize
            // while the upload is in progress.
            get;
        }

        /// <summary>
        /// Gets the file status.
        /// </summary>
        /// <value>The file status.</value>
        UploadStatus FileStatus
        {
            get;
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        string FileName
        {
            get;
        }

        /// <summary>
        /// Gets the path of the folder where the file is stored.
        /// </summary>
        /// <value>The path of the folder where the file is stored.</value>
        string FolderPath
        {
            get;
        }

        /// <summary>
        /// Gets/sets the additional post back data.
        /// </summary>
        string ServerMessage
        {
            get;
            // ServerMessage is the only member here with a setter, so event handlers can pass
            // extra text back with the upload result.
            set;
        }

        /// <summary>
        /// Gets the additional data fields.
        /// </summary>
        List<AdditionalDataField> AdditionalDataFields
        {
            // The returned list is shared by reference, so callers can add fields to it but cannot
            // swap it for another list.
            get;
        }
    }
}
