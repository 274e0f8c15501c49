/*
 * Writes one uploaded file either to a randomly named temporary file in the upload directory or to
 * a memory stream, then moves the temporary file to the client's file name. The expected order is
 * StartFile, any number of Write calls, Dispose, then SaveFile or DeleteTemporaryFile. Each
 * failure is traced and reported to UploadProgressManager under the key given at construction, not
 * thrown. Callers learn of a failure from Write's false result or from the error stored for that
 * key.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace Infragistics.Web.UI.EditorControls
{
    internal class FileWriter: IDisposable
    {
        private string  _fileName;
        internal string FileName
        {
            get
            {
                return this._fileName;
            }
            set
            {
                this._fileName = value;
            }
        }

        /// <summary>
        /// Resolved upload directory with a trailing separator, filled lazily by DirectoryPath.
        /// While it stays null or empty, the resolution is retried on every access.
        /// </summary>
        private string  _directoryPath;
        
        /// <summary>
        /// Directory plus random name. It is also computed in MemoryStream mode, where no file is
        /// ever created at that path.
        /// </summary>
        private string _fullTemporaryFileName;
        private Stream _stream;
        /// <summary>
        /// Stream of the temporary file that is saved on the disk
        /// </summary>
        internal Stream FileStream
        {
            get
            {
                return this._stream;
            }
            set
            {
                this._stream = value;
            }
        }

        private FileSaveType _fileTypeSaveStream = FileSaveType.FileStream;
        /// <summary>
        /// Set the type of saving the file stream. Set it with UploadSettings.FileSaveType
        /// </summary>
        internal FileSaveType SaveTypeStream
        {
            get { return _fileTypeSaveStream; }
            set { _fileTypeSaveStream = value; }
        }

        /// <summary>
        /// Client's file name, used by SaveFile as the final name inside DirectoryPath.
        /// </summary>
        private string _originalFileName;

        /// <summary>
        /// Makes Dispose run its flush and close only once.
        /// </summary>
        private bool _isDisposed = false;

        internal FileWriter(string key)
        {
            this._key = key;
        }

        internal string DirectoryPath
        {
            get
            {
                if (string.IsNullOrEmpty(_directoryPath))
                {
                    string value = UploadSettings.GetUploadPath;
                    string lastChar = Path.DirectorySeparatorChar.ToString();

                    // An existing directory is taken as a physical path; otherwise the setting is
                    // mapped as a virtual path, which needs an HttpContext. With neither, the path
                    // stays unset and string.Format in StartFile renders it as empty, leaving a
                    // bare file name.
                    if (Directory.Exists(value))
                    {
                        _directoryPath = value;
                    }
                    else if (System.Web.HttpContext.Current != null)
                    {
                        _directoryPath = System.Web.HttpContext.Current.Server.MapPath(value);
                    }

                    //ensure the path is "...\\"
                    if (!string.IsNullOrEmpty(_directoryPath) && !_directoryPath.EndsWith(lastChar.ToString()))
                    {
                        // For example C:\Uploads becomes C:\Uploads\ so a file name can be
                        // appended directly.
                        _directoryPath = string.Format("{0}{1}", _directoryPath, lastChar);
                    }
                }

                return _directoryPath;
            }
        }

        /// <summary>
        /// Create a temporary file and start writing chunks
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>The temporary file name that was used</returns>
        internal string StartFile(string fileName)
        {
            string result = string.Empty;

            _originalFileName = fileName;

            // The random name keeps uploads that share a client file name from colliding in the
            // upload directory until SaveFile renames them.
            _fileName = Path.GetRandomFileName();
            result = _fileName;

            _fullTemporaryFileName = string.Format("{0}{1}", DirectoryPath, _fileName);

            // The mode is re-read from UploadSettings on every start, overriding any value set
            // through SaveTypeStream.
            _fileTypeSaveStream = UploadSettings.FileSaveTypeStream;
            try
            {
                if (_fileTypeSaveStream == FileSaveType.FileStream)
                {
                    _stream = new FileStream(_fullTemporaryFileName, FileMode.Create);
                }
                else if (_fileTypeSaveStream == FileSaveType.MemoryStream)
                {
                    _stream = new MemoryStream();
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Could not start writing file. Thrown exception: {0}", ex.Message);

                // On failure no stream is opened, but the random name is still returned; the error
                // is filed under this writer's key.
                this.SetError(FileError.InternalExceptionFileStarting);
            }
            return result;
        }

        internal bool Write(byte[] array, int offset, int count)
        {
            bool result = true;
            try
            {
                _stream.Write(array, offset, count);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Could not write file. Thrown exception: {0}", ex.Message);
                // A failed write closes the stream so the partial temporary file is released, then
                // reports the error; the caller treats false as a cancelled upload.
                result = false;
                //close the stream
                this.Dispose();

                SetError(FileError.InternalExceptionFileWriting);
            }

            return result;
        }

       
        internal void DeleteTemporaryFile()
        {
            this.DeleteFile(this._fullTemporaryFileName);
        }

        internal void DeleteFile(string fileName)
        {
            try
            {
                // A missing file is not an error. Delete failures are traced and reported rather
                // than thrown.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Could not delete file {0}. Thrown exception: {1}", fileName, ex.Message);

                SetError(FileError.InternalExceptionFileDeleting);
            }
        }

        /// <summary>
        /// Must run after Dispose so the temporary FileStream is closed before it is moved.
        /// </summary>
        internal void SaveFile()
        {
           
            
            string destFileName = string.Format("{0}{1}", this.DirectoryPath, this._originalFileName);

            // In MemoryStream mode no temporary file exists, so nothing is saved.
            if (!File.Exists(this._fullTemporaryFileName))
            {
                return;
            }
            // An existing file with the client's name is overwritten.
            if (File.Exists(destFileName))
            {
                this.DeleteFile(destFileName);
            }

            try
            {
                File.Move(this._fullTemporaryFileName, destFileName);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Could not rename file from temporary to original filename. Thrown exception: {0}", ex.Message);

                SetError(FileError.InternalExceptionFileWriting);
                // After a failed move the temporary file is left in place.
                return;
            }

            this.DeleteFile(this._fullTemporaryFileName);
        }

        /// <summary>
        /// A second call, or a call before StartFile opened a stream, does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_stream != null && !_isDisposed)
            {
                _isDisposed = true;
                _stream.Flush();
                _stream.Close();
                _stream.Dispose();
            }
        }

        /// <summary>
        /// Upload key from the constructor; errors are filed under it in UploadProgressManager.
        /// </summary>
        private string _key;
        /// <summary>
        /// Set the error after requesting it from UploadProgressManager
        /// </summary>
        /// <param name="error"></param>
        private void SetError(FileError error)
        {
            UploadProgressManager.Instance.SetError(error, _key);        
        }
    }
}
