/*
 * Parses a multipart form-data request body incrementally: ProcessData receives successive chunks,
 * and bytes that cannot be classified yet are carried over in _buffer to the next call. The header
 * after each boundary is parsed into a dictionary. A part with filename and Content-Type starts a
 * FileWriter and registers an UploadInfo with the UploadProgressManager singleton, while a part
 * with only a name becomes an AdditionalDataField. SaveContent routes body bytes either to the
 * writer, updating progress, or to the last data field's text. When the delimiter ending a file
 * part is found, the writer is closed and the file is saved or its temporary copy deleted.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Web;

namespace Infragistics.Web.UI.EditorControls
{
    public class RequestProcessor: IDisposable
    {

       


        #region parser members


        /// <summary>
        /// Closing delimiter, the boundary followed by two dashes and CR LF. When the first
        /// boundary match in a chunk is this one, parsing stops.
        /// </summary>
        private byte[] EOF;
        private byte[] BOUNDARY;
        /// <summary>
        /// Blank line, CR LF CR LF, ending a part's header block.
        /// </summary>
        private byte[] EOH; 
        private byte[] CRLF;
        /// <summary>
        /// CR LF plus boundary, marking where a part's body ends.
        /// </summary>
        private byte[] ENDREQUEST; 
        /// <summary>
        /// Single carriage return, used to spot a delimiter split across two chunks.
        /// </summary>
        private byte[] CR;

      
        /// <summary>
        /// Offset just past the last parsed header within its chunk. StartFile subtracts it from
        /// the request length to estimate the file size.
        /// </summary>
        private long _sizeRequestHeader = 0;
        /// <summary>
        /// Running count of file bytes written, reported as UploadedBytes.
        /// </summary>
        private int _currentlyUploadedBytes = 0;



        #endregion

        #region Private members
        private UploadProgressManager _upm;

       
        /// <summary>
        /// Set by CancelUpload or when the writer fails to write.
        /// </summary>
        private bool _isCancelUpload;
        /// <summary>
        /// Copied from UploadProgressManager at construction. When true, every UploadInfo change is
        /// pushed back through UpdateUploadInfo.
        /// </summary>
        private bool _isCustomUpload;
        /// <summary>
        /// Parser state: _isInRequestBody means the position is inside a part body, _isInHeader
        /// means a header has started but its blank line has not been seen, and _isInFile means the
        /// current body belongs to a file part.
        /// </summary>
        private bool _isInRequestBody;
        private bool _isInHeader;
        private bool _isInFile;
        private bool _isError;
        #endregion


        /// <summary>
        /// Starts as the request length passed in; StartFile replaces it with an estimate of the
        /// file length.
        /// </summary>
        private long _fileLength;

        private string _key = string.Empty;
        
        private FileWriter _fw;

        private System.Text.Encoding _encoding;

        /// <summary>
        /// Unconsumed tail of the previous chunk, prepended to the next chunk in ProcessData; null
        /// when nothing is pending.
        /// </summary>
        private byte[] _buffer;

        /// <summary>
        /// Created on the first name-only part and shared with the UploadInfo.
        /// </summary>
        private List<AdditionalDataField> _additionalDataFields;
        internal List<AdditionalDataField> AdditionalDataFields
        {
            get
            {
                return _additionalDataFields;
            }
        }

        /// <summary>
        /// Info for the file part currently or last uploaded; null until a file part starts.
        /// </summary>
        private UploadInfo _uploadInfo;

        private bool _isFinished;
        internal bool IsError
        {
            get { return _isError; }
            set { _isError = value; }
        }

        /// <summary>
        /// ServerMessage and Error fall back to empty and FileError.None before any file part has
        /// started.
        /// </summary>
        internal string ServerMessage
        {

            get
            {
                if (_uploadInfo != null)
                {
                    return _uploadInfo.ServerMessage;
                }

                return string.Empty;
            }
        }
        internal FileError Error
        {
            get
            {
                if (this._uploadInfo != null)
                {
                    return this._uploadInfo.Error;
                }

                return FileError.None;
            }
        }

        private string _contentType;
        private string _controlId;

        /// <summary>
        /// Indicate if the file upload is started or finished
        /// </summary>
        internal UploadStatus FileUploadStatus
        {
            get
            {
                UploadStatus result = UploadStatus.NotStarted;

                if (this._uploadInfo != null)
                {
                    result = _uploadInfo.FileStatus;
                }

                return result;
            }
        }

        /// <summary>
        /// Flag indicating the upload has been cancelled.
        /// </summary>
        internal bool IsCancelUpload
        {
            get
            {
                return this._isCancelUpload;
            }
        }
        /// <summary>
        /// Flag indicating the upload has finished
        /// </summary>
        internal bool IsFinished
        {
            get
            {
                return this._isFinished;
            }
        }
        internal Stream FileStream
        {
            get
            {
                if (_fw != null)
                    return _fw.FileStream;

                return null;
            }
        }


        /// <summary>
        /// Consumes one chunk of count bytes and always returns true; failures are signalled
        /// through IsError and UploadProgressManager.SetError instead. Chunks must arrive in order,
        /// because the state flags and the carried-over _buffer link consecutive calls.
        /// </summary>
        internal bool ProcessData(byte[] bytes, int count)
        {

            byte[] theBytes;
            int current = 0;
            int endOfHeader = 0;
            int lookAhead = 0;
            bool redir = false;

            Dictionary<string, string> header = null;
            string fileName = string.Empty;

            // Pending bytes come first so a delimiter or header split across reads is seen whole.
            // For example, a 10-byte leftover and a 4096-byte read give a 4106-byte array.
            if (_buffer != null)
            {
                theBytes = new byte[_buffer.Length + count];

                Buffer.BlockCopy(_buffer, 0, theBytes, 0, _buffer.Length);
                Buffer.BlockCopy(bytes, current, theBytes, _buffer.Length, count);
            }
            else
            {
                theBytes = new byte[count];

                Buffer.BlockCopy(bytes, current, theBytes, 0, count);
            }

            int theBytesLen = theBytes.Length;

            int index = 0;
            // Position of the closing delimiter, searched from the start of the merged array and
            // compared below with each boundary match.
            int endOfFile = FirstIndexOf(theBytes, EOF);
            int headerEnd = -1;

            while (current < theBytesLen)
            {

                // save file content
                if (_isInRequestBody)
                {
                    // Inside a body, look for CR LF plus boundary; everything before it is body
                    // data of the current part.
                    int end = FirstIndexOf(theBytes, ENDREQUEST, current);

                    if (end != -1)
                    {
                        if (end >= 0)
                        {
                            index = end - current;
                            this.SaveContent(theBytes, current, index, _isInFile);
                        }

                        // finalize file
                        if (_isInFile)
                        {
                            // The FileStream is closed before SetFinishingFile and SaveFile so the
                            // temporary file can later be moved.
                            if (_fw.SaveTypeStream == FileSaveType.FileStream)
                                _fw.Dispose();

                            _isFinished = true;

                            if (_uploadInfo != null)
                            {

                                // A true result from SetFinishingFile makes the code below delete
                                // the temporary file instead of saving it under the client name.
                                redir = _upm.SetFinishingFile(this._uploadInfo);
                                _uploadInfo.FileStatus = UploadStatus.Finished;
                                this.NotifyChangingUploadInfo();
                            }

                            // In MemoryStream mode nothing was written to disk, so the writer is
                            // only disposed.
                            if (_fw.SaveTypeStream == FileSaveType.FileStream)
                            {
                                if (redir)
                                {
                                    _fw.DeleteTemporaryFile();
                                }
                                else
                                {
                                    _fw.SaveFile();
                                }
                            }
                            else
                            {
                                _fw.Dispose();
                            }
                            
                            _fw = null;
                        }

                        // Back to boundary search. current points at the CR LF before the
                        // boundary, so the next pass finds the next part's boundary from there.
                        _isInRequestBody = false;
                        _isInHeader = false;
                        _isInFile = false;
                        _buffer = null;
                        current = end;
                        continue;
                    }

                    _buffer = null;

                    // For the single-byte CR marker this is the last carriage return at or after
                    // current.
                    int indOfCR = LastIndexOf(theBytes, CR, current);

                    // If the chunk ends with a partial CR LF plus boundary starting at that CR,
                    // the bytes before the CR are saved and the tail is kept in _buffer. A
                    // delimiter split between reads is then matched on the next call. For example,
                    // a chunk ending in data, CR, LF and the first boundary bytes saves only the
                    // data.
                    if (indOfCR != -1 && CheckArrayContainsArray(theBytes, ENDREQUEST, current) != -1)
                    {
                        if (indOfCR - current > 0)
                        {
                            this.SaveContent(theBytes, current, indOfCR - current, _isInFile);
                        }
                        if (indOfCR > theBytesLen - 1)
                        {
                            // required bytes not in subarray; read from the stream
                            break;
                        }

                        _buffer = new byte[theBytesLen - indOfCR];
                        Buffer.BlockCopy(theBytes, indOfCR, _buffer, 0, theBytesLen - indOfCR);
                        break;
                    }
                    else
                    {
                        // No delimiter can start in this chunk, so all of it is body data.
                        this.SaveContent(theBytes, current, theBytesLen - current, _isInFile);
                        break;
                    }

                }
                else if (_isInHeader)
                {
                    // A header block is still open from an earlier chunk; wait until its
                    // terminating blank line has arrived.
                    headerEnd = FirstIndexOf(theBytes, EOH, current);
                    if (headerEnd == -1)
                    {
                        // unresolved headers still
                        _buffer = new byte[theBytesLen - current];
                        Buffer.BlockCopy(theBytes, current, _buffer, 0, theBytesLen - current);
                        _isInRequestBody = false;
                        _isInHeader = true;
                        // read from the stream
                        break;
                    }
                    else
                    {
                        // Header complete; fall through to the boundary search below, which now
                        // parses it in full.
                        _isInHeader = false;
                        _isInRequestBody = false;
                    }
                }

                // Find the next boundary. A header is parsed only when its blank line is already
                // in the array.
                lookAhead = FirstIndexOf(theBytes, BOUNDARY, current);
                if (lookAhead != -1)
                {
                    // Equality with endOfFile means this boundary is the closing one, so no part
                    // follows.
                    if (lookAhead == endOfFile)
                    {
                        // last lookAhead of the file
                        break;
                    }
                    endOfHeader = FirstIndexOf(theBytes, EOH, lookAhead);
                    if (endOfHeader != -1) // parse new header
                    {
                        _isInHeader = false;
                        _isInRequestBody = true;

                        try
                        {
                            // The header text runs from the boundary to just before the final LF
                            // of the blank line, the shape ParseHeader expects.
                            header = this.ParseHeader(theBytes, lookAhead, endOfHeader + EOH.Length - 1);
                            // Offset after the header within this chunk; for example, a blank line
                            // starting at 120 gives 124.
                            _sizeRequestHeader = endOfHeader + EOH.Length;
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceError("Could not parse header in request processor. Throw exception: {0}", ex.Message);
                        }

                        if (header != null)
                        {

                            // A part counts as a file only when both filename and Content-Type are
                            // present, with the exact key casing ParseHeader produces.
                            if (header.ContainsKey("filename") && header.ContainsKey("Content-Type"))
                            {
                                fileName = header["filename"];
                                // Quotes from filename="..." are removed, then GetFileName drops
                                // any client directory, so C:\docs\a.txt becomes a.txt. Invalid
                                // path characters make it throw and leave an empty name, which
                                // StartFile rejects.
                                fileName = fileName.Trim(new char[] { '\"', '\'' }).Trim();
                                try
                                {                                   
                                    fileName = System.IO.Path.GetFileName(fileName);
                                }
                                catch (ArgumentException ex)
                                {
                                    fileName = string.Empty;
                                    Trace.TraceError("Error processing filename while analyzing request header. Thrown exception: {0}", ex.Message);
                                }

                                _contentType = header["Content-Type"];

                                // The file is registered before MIME validation, so a rejected
                                // type already has an UploadInfo and an open writer.
                                if (!StartFile(fileName))
                                {
                                    this.IsError = true;
                                    break;
                                }
                                if (!this.ValidateMIMEType(_contentType))
                                {
                                    this.IsError = true;
                                    _upm.SetError(FileError.MimeTypeValidation, _key);
                                    break;
                                }
                            }
                            else if (header.ContainsKey("name"))
                            {
                                // The list is created lazily and handed to the UploadInfo if a
                                // file part has already started.
                                if (this._additionalDataFields == null)
                                {
                                    this._additionalDataFields = new List<AdditionalDataField>();
                                    if (this._uploadInfo != null)
                                    {
                                        this._uploadInfo.AdditionalDataFields = this._additionalDataFields;
                                    }
                                }

                                // Only the name is stored here; SaveContent fills Value from the
                                // part's body.
                                this._additionalDataFields.Add(new AdditionalDataField { Name = header["name"].Trim(new char[] { '\"' }) });
                            }

                            _buffer = null;
                            // Continue right after the blank line, now in body mode.
                            current = endOfHeader + EOH.Length;
                            continue;
                        }
                        else
                        {
                            // A null header means ParseHeader found no inner CR LF or blank line,
                            // or threw on the first header; the whole request is flagged as
                            // failed.
                            this.IsError = true;
                            _upm.SetError(FileError.InternalErrorHeaderParsing, _key);
                            break;
                        }
                    } // end if (endOfHeader != -1)

                    // unresolved headers still
                    _buffer = new byte[theBytesLen - lookAhead];
                    // The blank line has not been received yet: keep everything from the boundary
                    // on and wait for more data.
                    Buffer.BlockCopy(theBytes, lookAhead, _buffer, 0, theBytesLen - lookAhead);
                    _isInHeader = true;
                    _isInRequestBody = false;

                    // read from the stream
                    break;
                } // end if (lookAhead != -1)

                // unresolved headers still
                _buffer = new byte[theBytesLen - current];
                // No boundary in the rest of the chunk: keep all of it and treat what follows as
                // header data.
                Buffer.BlockCopy(theBytes, current, _buffer, 0, theBytesLen - current);
                _isInHeader = true;
                _isInRequestBody = false;
                _isInFile = false;

                // read from the stream
                break;
            } // end while

            

            // not closed
            return true;
        }

        internal void CancelUpload()
        {
            _isCancelUpload = true;
        }
        /// <summary>
        /// The writer is disposed before the delete so an open FileStream does not block removal of
        /// the temporary file.
        /// </summary>
        internal void RemoveFile(bool isClientDisconnected, bool isToRemoveWithoutDelay)
        {
            _upm.RemoveUploadInfo(this._key, isClientDisconnected, isToRemoveWithoutDelay);
            if (_fw != null)
            {
                _fw.Dispose();
                _fw.DeleteTemporaryFile();
            }
        }
        #region Private Methods

        /// <summary>
        /// All markers are encoded with the request's encoding so they can be matched byte for byte
        /// against the raw body.
        /// </summary>
        internal RequestProcessor(System.Text.Encoding encoding, string boundary, long fileLength, string key, string controlId)
        {
            _buffer = null;
            _encoding = encoding;

            BOUNDARY = _encoding.GetBytes(boundary);
            EOF = _encoding.GetBytes(boundary + "--\r\n");
            EOH = _encoding.GetBytes("\r\n\r\n");
            CR = _encoding.GetBytes("\r");
            ENDREQUEST = _encoding.GetBytes("\r\n" + boundary);
            CRLF = _encoding.GetBytes("\r\n");

            _key = key;
            _controlId = controlId;
            _fileLength = fileLength;

            _upm = UploadProgressManager.Instance;
            _isCustomUpload = _upm._isCustomUpload;

        }

       

        /// <summary>
        /// An empty name, from a missing filename value or an invalid path, records a
        /// header-parsing error and fails.
        /// </summary>
        private bool StartFile(string fileName)
        {
            string temporaryFileName = string.Empty;
            if (!String.IsNullOrEmpty(fileName))
            {

                _isInFile = true;

                _fw = new FileWriter(this._key);

                long fileLength = this._fileLength;
                // Estimates the file size by removing the header offset and the closing delimiter
                // with its CR LF from the request length. For example, 50000 - (180 + 40 + 2)
                // gives 49778; a negative result keeps the original length.
                this._fileLength = fileLength - (this._sizeRequestHeader + this.EOF.Length + this.CRLF.Length);
                if (this._fileLength < 0)
                {
                    this._fileLength = fileLength;
                }

                // The UploadInfo is registered before the writer opens its stream, so the
                // temporary name is still empty here and is set on the info afterwards.
                _uploadInfo = _upm.UploadNewFile(fileName, temporaryFileName, _fw.DirectoryPath, 
                                                _fileLength, _currentlyUploadedBytes, _key, 
                                                _controlId, _contentType, this);

                if (_uploadInfo == null)
                {
                    return false;
                }


                temporaryFileName = _fw.StartFile(fileName);

                _uploadInfo.TemporaryFileName = temporaryFileName;

                if (_uploadInfo.Error != FileError.None)
                {
                    return false;
                }

            }
            else
            {
                _upm.SetError(FileError.InternalErrorHeaderParsing, _key);
                _isInFile = false;
                this.IsError = true;
                return false;
            }

            return true;
        }
        /// <summary>
        /// Checks the Content-Type against UploadSettings.AllowedMimeTypes, a list separated by
        /// '|'. A value of "*" or an empty setting allows every type.
        /// </summary>
        private bool ValidateMIMEType(string contentType)
        {
            string allowedTypes = UploadSettings.AllowedMimeTypes;

            if (allowedTypes == "*" || string.IsNullOrEmpty(allowedTypes))
            {
                return true;
            }

            if (string.IsNullOrEmpty(allowedTypes))
            {
                return false;
            }

            // Wrapping both sides in '|' lets only whole entries match: |image/png|image/gif|
            // contains |image/png| but not |image/p|. The comparison is case-sensitive.
            allowedTypes = string.Format("{0}{1}{0}", "|", allowedTypes);
            contentType = string.Format("{0}{1}{0}", "|", contentType);

            if (allowedTypes.Contains(contentType))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Non-file bytes are decoded and appended to the last data field, so a value split over
        /// chunks is joined. When no field exists yet, they are dropped.
        /// </summary>
        private void SaveContent(byte[] arr, int offset, int count, bool inFile)
        {
            bool isFileWritingInterrupted = false;

            if (!inFile)
            {
                if (count > 0 && this._additionalDataFields != null)
                {
                    if (this._additionalDataFields.Count > 0)
                    {
                        AdditionalDataField lastAdditionalDataField = this._additionalDataFields[this._additionalDataFields.Count - 1];
                        if (lastAdditionalDataField.Value == null)
                            lastAdditionalDataField.Value = "";
                        lastAdditionalDataField.Value += _encoding.GetString(arr, offset, count);
                    }
                }                

                return;
            }
            
            if (count > 0 && _fw != null)
            {
                if (inFile)
                {
                    // In MemoryStream mode the FileUploading hook sees each chunk first. A true
                    // result skips writing that chunk, but the chunk still counts as uploaded.
                    if (_fw.SaveTypeStream == FileSaveType.MemoryStream)
                    {
                        if (_upm.FileUploading(_uploadInfo, arr, offset, count))
                            isFileWritingInterrupted = true;
                    }
                        
                    if (!isFileWritingInterrupted)
                    {
                        if (!_fw.Write(arr, offset, count))
                        {
                            // A write failure marks the upload cancelled and skips the progress
                            // update.
                            _isCancelUpload = true;
                            return;
                        }
                    }

                    // progress
                    _currentlyUploadedBytes += count;

                    if (_uploadInfo != null)
                    {
                        _uploadInfo.UploadedBytes = _currentlyUploadedBytes;
						this.NotifyChangingUploadInfo();
                    }
                    
                }
            }
        }
		/// <summary>
		/// Pushes the changed info back to the manager only in custom-upload mode.
		/// </summary>
		private void NotifyChangingUploadInfo()
        {

            if (this._isCustomUpload)
            {
                this._upm.UpdateUploadInfo(this._key, this._uploadInfo);
            }
        }
		
        /// <summary>
        /// Takes the text between the first CR LF and the following CR LF CR and splits it into
        /// lines. Each line is cut at semicolons outside double quotes; the first piece splits on
        /// ':' and the others on their first '='. For example, Content-Disposition: form-data;
        /// name="f"; filename="a.txt" yields Content-Disposition=form-data, name="f" and
        /// filename="a.txt", with the quotes kept.
        /// </summary>
        private Dictionary<string, string> ParseHeader(byte[] input, int startOfHeader, int endOfHeader)
        {
            string header = _encoding.GetString(input, startOfHeader, endOfHeader - startOfHeader);
            int startOfText = header.IndexOf("\r\n",0);
            if (startOfText < 0)
            {
                return null;
            }
            int endOfText = header.IndexOf("\r\n\r", startOfText);
            if (endOfText < 0)
            {
                return null;
            }

            header = header.Substring(startOfText, endOfText - startOfText);

            Dictionary<string, string> dict = new Dictionary<string, string>();
            string[] lines = Regex.Split(header, "\r\n");

            foreach (string line in lines)
            {
                // The lookahead accepts a semicolon only when an even number of quotes follow it,
                // so it lies outside any quoted value.
                string[] rawPairs = Regex.Split(line, ";(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
                for (int i = 0; i < rawPairs.Length; ++i)
                {
                    string[] pair;
                    if (i == 0)
                    {
                        pair = rawPairs[i].Split(':');
                    }
                    else
                    {
                        pair = rawPairs[i].Split(new char[] { '=' }, 2);
                    }

                    // Pieces that do not split into exactly two, such as the empty first line or a
                    // value containing ':', are skipped. A repeated key makes Add throw, and
                    // ProcessData catches and traces that exception.
                    if (pair.Length == 2)
                    {
                        dict.Add(pair[0].Trim(), pair[1].Trim());
                    }
                }
            }
            return dict;
        }
        
        /// <summary>
        /// Returns the position of the last search[0] byte when three things hold: it is at or
        /// after startIndex, the tail from it is shorter than search, and that tail equals the
        /// start of search. Otherwise it returns -1. This detects a delimiter cut off by the end of
        /// a chunk; for example, a chunk ending in CR LF and the first boundary byte returns that
        /// CR's index.
        /// </summary>
        private int CheckArrayContainsArray(byte[] source, byte[] search, int startIndex)
        {
            int sourceLen = source.Length;
            int searchLen = search.Length;
            int index;
            int i = 0;


            index = Array.LastIndexOf<byte>(source, search[0]);
            if (index == -1 || index < startIndex || sourceLen - index >= searchLen)
            {
                return -1;
            }

            for (int j = index; j < sourceLen; j++)
            {
                if (search[i++] != source[j])
                {
                    index = -1;
                    break;
                }
            }

            return index;
        }

     

        private int LastIndexOf(byte[] source, byte[] search)
        {
            return LastIndexOf(source, search, 0);
        }

        /// <summary>
        /// Used here with the single-byte CR marker, where it returns the last occurrence of that
        /// byte if it lies at or after startSearch, and -1 otherwise.
        /// </summary>
        private int LastIndexOf(byte[] source, byte[] search, int startSearch)
        {
            int sourceLen = source.Length;
            int searchLen = search.Length;
            int index;
            int index2;
            index = Array.LastIndexOf<byte>(source, search[0]);
            index2 = index;
            if (index == -1 || index < startSearch || searchLen > sourceLen - startSearch)
                return -1;
            if ((sourceLen - index) < searchLen)
            {
                index2 = sourceLen - searchLen;
            }
            while (index2 >= startSearch)
            {
                index = Array.LastIndexOf<byte>(source, search[0]);
                if (index != -1)
                {
                    if (index < startSearch)
                    {
                        return -1;
                    }
                    for (int i = 1; i < searchLen; i++)
                    {
                        if (search[i] != source[index + i])
                        {
                            index = -1;
                            break;
                        }
                    }

                    if (index != -1)
                    {
                        return index;           
                    }
                }               
            }

            return -1;
        }

        private int FirstIndexOf(byte[] source, byte[] search)
        {
            return FirstIndexOf(source, search, 0);
        }

      
        /// <summary>
        /// Returns the start of the first full match of search at or after srcOffset, or -1; a
        /// single-byte search returns the byte's first index directly. For example, CR LF CR LF in
        /// "ab" followed by CR LF CR LF gives 2. On a mismatch the scan restarts at the next
        /// search[0] from the mismatching byte.
        /// </summary>
        private int FirstIndexOf(byte[] source, byte[] search, int srcOffset)
        {
            int sourceLen = source.Length;
            int searchLen = search.Length;
            int index;
            int j = 1;
            index = Array.IndexOf<byte>(source, search[0], srcOffset);
            int origIndex = index;
            if (index == -1 || j == searchLen)
                return origIndex;
            for (int i = index + 1; i < sourceLen; i++)
            {
                if (search[j++] == source[i])
                {
                    if (j == searchLen)
                        return origIndex;
                }
                else
                {
                    index = Array.IndexOf<byte>(source, search[0], i);
                    if (index == -1)
                        return -1;
                    j = 1;
                    origIndex = index;
                    i = index; 
                }
            }

            return -1;
        }

        #endregion Private Methods
        #region IDisposable Members
        /// <summary>
        /// Only the writer is released; unlike RemoveFile, this leaves the UploadProgressManager
        /// entry in place.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (_fw != null)
            {
                _fw.Dispose();
            }
        }

        #endregion
    }
}
