using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Collections;
using System.Diagnostics;
using System.Timers;



namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// The main class, which controls the entire upload process. This is a singleton class. 
    /// That means that only a single instance of this class can be created. If a call to the 
    /// UploadProgressManager instance is made, a new object of the class will be created and 
    /// returned. If an instance was already created, the call to the instance will just return a 
    /// reference to that instance
    /// 
    /// This class holds information about all the files uploaded. Information like the total number of 
    /// bytes uploaded along with the total size of the file and whether the file can be uploaded or not
    /// are all stored in this class. When a file is uploaded, a unique key enables the JavaScript to send 
    /// a Status request to check the status of the upload. These requests query this class to determine 
    /// the current file upload status after which it passes this information to the progress bar or which 
    /// ever progress indicator is in use
    /// </summary>
    [Serializable()]
    public class UploadProgressManager
    {
        // Name: PENDING_FILESIZE_CHECKERS_LIMIT
        // Constant used to check how many requests have been sent to check a file size before the request is allowed through. This initial size check may happen multiple times due to the HTML5 multi file select mechanism and this limit is having the File Select event be raised from the client side then triggering a file size request to the server before it actually adds the file client-side
        private const int PENDING_FILESIZE_CHECKERS_LIMIT = 1;
        // Name: TIMER_DELAY_REMOVING_FILESIZE
        //Constant used to call RemoveUnusedFileSizeInstances after a certain number of milliseconds
        //25000 is 25 seconds, a really conservative estimate of how long the file size check may remain in cache
        private const int TIMER_DELAY_REMOVING_FILESIZE = 25000;
        // Name: TIMER_DELAY_REMOVING_UPLOADINFO
        // Constant used to call RemoveFileFromDictionaryWithDelay after a certain number of milliseconds
        // 25000 is 25 seconds, a really conservative estimate of how long the upload info may remain in cache in order to check the status
        private const int TIMER_DELAY_REMOVING_UPLOADINFO = 25000;

        /// <summary>
        /// Each of these four maps a control id to its one registered handler. They are plain
        /// Dictionary instances, so every read and write of them is made while holding syncRoot.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, EventHandler<UploadStartingEventArgs>> _dictEventHandlersStartingUpload = new Dictionary<string, EventHandler<UploadStartingEventArgs>>();
        private System.Collections.Generic.Dictionary<string, EventHandler<UploadFinishingEventArgs>> _dictEventHandlersFinishingUpload = new Dictionary<string, EventHandler<UploadFinishingEventArgs>>();
        private System.Collections.Generic.Dictionary<string, EventHandler<FileUploadingEventArgs>> _dictEventHandlersFileUploading = new Dictionary<string, EventHandler<FileUploadingEventArgs>>();
        private System.Collections.Generic.Dictionary<string, EventHandler<UploadFinishedEventArgs>> _dictEventHandlersFinishedUpload = new Dictionary<string, EventHandler<UploadFinishedEventArgs>>();

        // Name: _dictFiles
        // Dictionary of Key -> UploadInfo for each uploaded file
        // Dictionary used to store and maintain the UploadInfo objects
        private ISafeDictionary<string, UploadInfo> _dictFiles;

        //These are used to cache a file's size before checking the file size in the RequestProcessor 
        // to validate the file can be uploaded. It will remove the associated cached size after 
        // TIMER_DELAY_REMOVING_FILESIZE milliseconds, since the same file will be sent separately after the initial file size check
        // This aims to solve the problem when a set of JQuery events fire in quick succession, there is a race
        // condition on the FileSize variable where one thread will update the field before the reference gets released
        // You can store the associativity of filesize:filesize checker using a hashtable or dictionary
        // you might be inclined to store it in a stack and pop until you find the reference but that causes
        // further synchronization problems. The timer disposes of the old reference after a certain delay

        // Name:_dictFileSizes
        // Dictionary of fileSizes for each uploaded file that needs to be validated, it will be removed after the check if passes or not
        // So one "take" and one "replace/add" operation
        private ISafeDictionary<string, long> _dictFileSizes;

        /// <summary>
        /// Determines if a custom storage provider is used. This information is used when trying to deserialize the session
        /// (or any state that is stored) because by default the UploadInfo has a "hook" which gets rehydrated to the 
        /// Session.UploadedFile dictionary if there are no custom providers used. This can save up to 30% of session size.
        /// The reason for this is that this is the least useful property to store, and if not handled correctly can cause problems because
        /// the data is stored on disk and could potentially end up accessing "deleted" or otherwise unavailable file information.
        /// If the user is using a custom storage, then he can choose whether he cannot perform Session operations on this dictionary or store it (at the expense of more resource and performance overhead)
        /// </summary>
        internal bool _isCustomUpload;


        /// <summary>
        /// This one shared instance holds every in-flight upload for the application domain. The
        /// volatile keyword only makes a written reference visible to other threads; it does not by
        /// itself stop two threads from each building an instance.
        /// </summary>
        private static volatile UploadProgressManager instance;

        #region Constructor
        /// <summary>
        /// Private constructor to prevent explicit construction of this object
        /// Called by the "Instance" getter when an instance of this object does not already exist
        /// Creates the required file and file size dictionaries
        /// </summary>
        private UploadProgressManager()
        {
            // File-size entries always use the default dictionary. Only _dictFiles can be replaced
            // by a configured provider.
            _dictFileSizes = new SafeDictionary<string, long>();

            /*
              Since the _dictFiles dictionary stores the actual Stream objects used for uploading the file (way too many I/O writes, too slow to store intermediately)*we will always have a default dictionary
             */
            Type foundType = null;
            try
            {
                // The configured name is resolved with Type.GetType, so a type outside this
                // assembly has to be given by its assembly-qualified name or it resolves to null.
                string customDictionaryProviderName = UploadSettings.CustomDictionaryProvider;
                if (!String.IsNullOrEmpty(customDictionaryProviderName))
                {
                    //http://stackoverflow.com/questions/323319/type-gettypestring-isnt-resolving-types
                    //Suggests fully qualifying names and that might be the safest route right now as we don't know where our Infragistics.Web.UI.EditorControls assembly will reside in
                    foundType = Type.GetType(customDictionaryProviderName);

                    // When Type.GetType returns null for an unknown name, the code falls through
                    // to the default dictionary instead of failing.
                    if (foundType != null)
                    {
                        // If the cast fails because the type does not implement ISafeDictionary,
                        // or the constructor throws, the catch below resets foundType. The default
                        // dictionary is then used, and _isCustomUpload may already be true at that
                        // point.
                        _dictFiles = (ISafeDictionary<string,UploadInfo>)Activator.CreateInstance(foundType);
                        _isCustomUpload = true;
                    }
                    
                }
            }
            catch (Exception)
            {
                // Resetting foundType here is what sends every failure path to the default
                // dictionary below. Without it, a type that loaded but could not be instantiated
                // would leave _dictFiles null.
                foundType = null;
            }

            if (foundType == null)
            {
                // This is reached when no provider is configured, the name does not resolve, or
                // creating the instance threw.
                _dictFiles = new SafeDictionary<string, UploadInfo>();
            }
       
        }
        #endregion

        #region Instance Properties

        /// <summary>
        /// Gets an instance of UploadProgressManager
        /// If an instance of this class already exists, then the existing object is returned to the caller
        /// Otherwise a new object of this class is created and returned to the caller
        /// </summary>
        public static UploadProgressManager Instance
        {
            get
            {
                // The check is repeated under syncRoot so that only one request runs the
                // constructor when several arrive at the same moment.
                if ((instance == null))
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new UploadProgressManager();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion

        #region Methods
        #region Internal Methods
        /// <summary>
        /// Creates a new UploadInfo if the file being uploaded is not already in the stored dictionary
        /// </summary>
        internal UploadInfo UploadNewFile(string fileName, string tmpFileName, string folderPath,
                                          long fileSize, long currentlyUploadedBytes,
                                          string key, string controlId, string mimeType, RequestProcessor rp)
        {

            // A key that is already present means the same file arrived again. Null is returned so
            // the caller can tell a duplicate from a new upload, and the existing entry is left
            // untouched.
            var upload = GetUploadedFileByKey(key);
            // If the object already exists this is a duplicate upload so just return
            if (upload != null)
            {
                return null; // Duplicate upload
            }
            upload = new UploadInfo(fileName, fileSize, currentlyUploadedBytes, controlId);

            // Name: _requestProcessor
            // Assign stored additional data fields to the new method
            if (rp.AdditionalDataFields != null)
            {
                // The fields are shared by reference with the request processor and are not
                // copied.
                upload.AdditionalDataFields = rp.AdditionalDataFields;
            }

            // Name: _folderPath
            // Assign the folder path to the uploaded file
            upload.FolderPath = folderPath;
            // Name: _status
            // Start the file upload status as "Started" since we are just beginning the upload right now
            upload.FileStatus = UploadStatus.Started;

            // Name: _temporaryFileName
            // Assign the temp file name to the uploaded file
            upload.TemporaryFileName = tmpFileName;

            //Set the mime type because it's not worth losing it
            upload.MimeType = mimeType;
            // The entry is stored before the starting handler runs, so a status request made
            // during that handler already finds the upload. If the handler cancels, the entry
            // stays with the status CancelledByEvent.
            AddDictFiles(key, upload);
            // The processor is attached before OnUploadStarted because a cancel from the handler
            // calls CancelUpload on this object.
            upload.SetRequestProcessor(rp);
            OnUploadStarted(upload);

            return upload;
        }

        /// <summary>
        /// Sets the error for the file
        /// </summary>
        /// <param name="error">FileError enum specifying the error that occurred</param>
        /// <param name="key">The file to set the error for</param>
        internal void SetError(FileError error, string key)
        {
            var upload = GetUploadedFileByKey(key);
            if (upload == null)
            {
                return;
            }

            upload.Error = error;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Responsible for setting the file as finishing
        /// </summary>
        /// <param name="upf"></param>
        /// <returns>Returns false if the file needs to be ignored</returns>
        public bool SetFinishingFile(UploadInfo upf)
        {
            return OnUploadFinishing(upf);
        }

        /// <summary>
        /// Returns true when a FileUploading handler asked to cancel. A null upload returns false,
        /// which means the upload continues.
        /// </summary>
        public bool FileUploading(UploadInfo upf, byte[] chunk, int offset, int count)
        {
            if (upf == null)
            {
                return false;
            }

            // The bytes are copied into an array of exactly count bytes so the handler never sees
            // the reused read buffer or data outside offset..offset+count. For example, offset 100
            // and count 16384 give a 16384-byte array.
            var buffer = new byte[count];
            Buffer.BlockCopy(chunk, offset, buffer, 0, count);

            return OnFileUploading(upf, buffer);
        }

        /// <summary>
        /// Returns the UploadInfo for the file with the specified key
        /// </summary>
        /// <param name="key">Key of the file to return the UploadInfo for </param>
        /// <returns>Returns the UploadInfo ojbect for the specified key</returns>
        public UploadInfo GetUploadedFileByKey(string key)
        {
            UploadInfo upf = null;
            // A null or empty key returns null without touching the dictionary. The _dictFiles
            // null check covers the constructor path where neither dictionary was created.
            if (!String.IsNullOrEmpty(key) && _dictFiles != null)
            {
                _dictFiles.TryGetValue(key, out upf);
            }
            return upf;
        }

        /// <summary>
        /// Stores the changed value back in the files dictionary.
        /// </summary>
        /// <param name="key">The key to find the object by</param>
        /// <param name="info">The updated value</param>
        internal void UpdateUploadInfo(string key,UploadInfo info)
        {
            // This only replaces an existing entry and never adds one. An unknown key is ignored
            // silently.
            if(!String.IsNullOrEmpty(key) && _dictFiles.ContainsKey(key))
            {
                ((IDictionary<string, UploadInfo>)_dictFiles)[key] = info;
            }
        }

        /// <summary>
        /// Removes the UploadInfo for the file with the specified key
        /// </summary>
        /// <param name="key">The key of the file for which to remove the UploadInfo object</param>
        /// <param name="IsCancelledByClient">Specifies whether an upload cancel was requested by the client
        /// </param>
        /// <param name="isToRemoveWithoutDelay"></param>
        public void RemoveUploadInfo(string key, bool IsCancelledByClient, bool isToRemoveWithoutDelay)
        {
            var upload = GetUploadedFileByKey(key);
            if (upload != null)
            {
                // A client-side cancel takes priority. The status is only set to FileSizeExceeded
                // when removal is immediate and not cancelled. Otherwise the status stays as it
                // is.
                if (IsCancelledByClient)
                {
                    upload.FileStatus = UploadStatus.CancelledByClientConnection;
                }
                else if (isToRemoveWithoutDelay)
                {
                    upload.FileStatus = UploadStatus.FileSizeExceeded;
                }

                // The finished handler runs before removal, so it can still see the entry and set
                // a server message.
                OnUploadFinished(upload);
                if (isToRemoveWithoutDelay)
                {
                    // Immediate removal means a later status query answers KeyFileNotFound.
                    DeleteDictFile(key);
                }
                else
                {
                    // The entry is kept for TIMER_DELAY_REMOVING_UPLOADINFO milliseconds (25
                    // seconds) so the client's final status poll can still read it. The timer is
                    // captured by the lambda so the callback can dispose it.
                    var timer = new Timer(UploadProgressManager.TIMER_DELAY_REMOVING_UPLOADINFO);
                    timer.Elapsed += ((d,e) => RemoveFileFromDictionaryWithDelay(timer, key));
                    // The timer fires only once. Without this line it would keep firing every 25
                    // seconds after the entry is gone.
                    timer.AutoReset = false;

                    timer.Start();
                }
            }

        }

        /// <summary>
        /// This runs on a thread-pool thread from System.Timers.Timer, not on the request thread.
        /// </summary>
        private void RemoveFileFromDictionaryWithDelay(Timer timer, string key)
        {
            DeleteDictFile(key);
            timer.Dispose();
        }

        /// <summary>
        /// Adds a single file to the files dictionary
        /// </summary>
        /// <param name="fileKey">the unique ID generated by the framework</param>
        /// <param name="uploadInfo">The object to add or overwrite in the collection</param>
        /// <returns></returns>
        private bool AddDictFiles(string fileKey, UploadInfo uploadInfo)
        {
            var successfulAdd = false;

            try
            {
                // CheckAndAdd returns false when the key already exists, and the existing value is
                // kept. Exceptions thrown by a custom provider are logged and reported as false.
                successfulAdd = _dictFiles.CheckAndAdd(fileKey, uploadInfo);
            }
            catch (Exception ex)
            {
                TrackError("Error thrown in AddDictFiles while trying to add file. ", ex);
            }

            return successfulAdd;
        }

        /// <summary>
        /// This method takes a unique Key as a parameter and
        /// returns false if the key was not found in the dictionary or if there was an error in deleting it
        /// </summary>
        /// <param name="key">file key which is the dictionary key</param>
        /// <returns>indicating whether the value was successfully deleted</returns>
        private bool DeleteDictFile(string key)
        {
            return ((IDictionary<string, UploadInfo>)_dictFiles).Remove(key);
        }

        /// <summary>
        /// Adds a file size key-value pair to the collection
        /// </summary>
        /// <param name="fileKey">the file size checking key generated by the framework</param>
        /// <param name="fileSize">The value to add or overwrite in the collection</param>
        /// <returns></returns>
        private bool AddDictFileSizes(string fileKey, long fileSize)
        {
            var successfulAdd = false;

            try
            {
                // A false result, either from a duplicate key or an error, makes AddFileSize skip
                // starting a removal timer. That way only the first add schedules the cleanup.
                successfulAdd = _dictFileSizes.CheckAndAdd(fileKey, fileSize);
            }
            catch (Exception ex)
            {
                TrackError("Error thrown in AddDictFileSizes while trying to add file. ", ex);
            }

            return successfulAdd;
        }

        /// <summary>
        /// This method takes a unique Key as a parameter and
        /// returns false if the key was not found in the dictionary or if there was an error in deleting it
        /// </summary>
        /// <param name="key">file key which is the dictionary key</param>
        /// <returns>indicating whether the value was successfully deleted</returns>
        private bool DeleteDictFileSizes(string key)
        {
            return ((IDictionary<string, long>)_dictFileSizes).Remove(key);
        }

        /// <summary>
        /// Command called from RequestProcessor to
        /// return a JSON string for Status command request
        /// This Status request is used to get the status of an 
        /// uploaded file using the unique id
        /// </summary>
        /// <param name="key">The key of the file for which to get the status</param>
        /// <returns>Returns a JSON string indicating the status of the file denoted by the key</returns>
        public string CommandGetStatus(string key)
        {
            // The capacity of 3 is only a hint. Five keys are added below.
            var collection = new Hashtable(3);
            int statusToEnum = 0;
            long bytesUploaded = 0;
            long totalBytes = 0;
            FileError error;

            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string responseData = String.Empty;

            var upload = GetUploadedFileByKey(key);
            if (upload == null)
            {
                // The number 3 is sent as the status for a key that is not found, together with
                // KeyFileNotFound. The client reads this pair as the not-found result.
                statusToEnum = 3;
                error = FileError.KeyFileNotFound;
            }
            else
            {
                totalBytes = upload.FileSize;
                statusToEnum = (int)(upload.FileStatus);
                bytesUploaded = upload.UploadedBytes;
                error = upload.Error;
                responseData = upload.ServerMessage;
            }

            // The message is an empty string when the key is unknown, so the client never receives
            // null.
            collection["serverMessage"] = responseData;
            collection["status"] = statusToEnum;
            collection["size"] = totalBytes;
            collection["bytesUploaded"] = bytesUploaded;
            collection["error"] = error;
            return serializer.Serialize(collection);
        }

        /// <summary>
        /// Command called from RequestProcessor to
        /// return a JSON string for FileSize command request
        /// This FileSize request is used to get the file size 
        /// of an uploaded file using the unique id
        /// </summary>
        /// <param name="key">The key of the file for which to get the filesize</param>
        /// <returns>Returns a JSON string with the filesize of the file denoted by the key</returns>
        public string CommandGetFileSize(string key)
        {
            long retFileSize = 0;

            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            var collection = new Hashtable(1);

            // This answers 0 for a key that is unknown, null, empty or already expired.
            retFileSize = GetFileSize(key);

            collection["fileSize"] = retFileSize;

            return serializer.Serialize(collection);
        }

        /// <summary>
        /// Command called from RequestProcessor to
        /// cancel an upload. This command returns nothing
        /// </summary>
        /// <param name="key">The key of the file for which to cancel the upload</param>
        public void CancelUpload(string key)
        {
            var uploadInfo = GetUploadedFileByKey(key);
            if (uploadInfo == null)
            {
                return;
            }

            // The status is set before CancelUpload so that a status poll made during or after the
            // cancel reports a client command.
            uploadInfo.FileStatus = UploadStatus.CancelledByClientCommand;
            uploadInfo.CancelUpload();
        }

        /// <summary>
        /// Adds a file size to the cached dictionary of file sizes temp. To check if it can be uploaded
        /// </summary>
        /// <param name="key">Key for the file</param>
        /// <param name="fileSize">File to cache</param>
        internal void AddFileSize(string key, long fileSize)
        {
            // A duplicate key returns early, so the first cached size and its 25-second expiry
            // stay in effect.
            if(!AddDictFileSizes(key,fileSize))
            {
                return;
            }

            var timer = new Timer(UploadProgressManager.TIMER_DELAY_REMOVING_FILESIZE);
            timer.Elapsed += ((d,e) => RemoveUnusedFileSizeInstances(timer, key));
            timer.AutoReset = false;

            // Start the task after a certain number of milliseconds
            timer.Start();
        }

        /// <summary>
        /// Builds the UploadInfo for a file size that cannot be uploaded (too big) - sets error as FileSizeExceeded
        /// This call is kept if the file exceeded size in 3.x, but the changes underlying file upload DB in 4.x
        /// means that the system will never access the file over multiple requests (initial go/ this never reaching)
        /// </summary>
        ///<param name="key">unique key for file</param>
        ///<param name="fileName">name</param>
        ///<param name="fileSize">size</param>
        /// <param name="controlId">control id for sanity check</param>
        internal void SetFileSizeExceeded(string key, string fileName, long fileSize, string controlId)
        {
            // An existing entry, whether it holds a real upload or an earlier exceeded marker, is
            // never replaced.
            if(GetUploadedFileByKey(key) != null)
            {
                return;
            }

            // Zero bytes uploaded and no request processor are set. This entry exists only so
            // status queries can report the size error.
            var upload = new UploadInfo(fileName, fileSize, 0, controlId);
            upload.FileStatus = UploadStatus.FileSizeExceeded;  
            upload.Error = FileError.FileSizeExceeded;

            // Hack for a framework bug, file may get passed to and fro multiple times  
            // so we cannot rely on _requestProcessor being null, its fine as a
            // file will not be added to the dictionary twice
            // You cannot have multiple file size checks because the same file gets rapidly passed to the server
            AddDictFiles(key, upload);
           
        }
        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// Returns a fileSize value in bytes for a cached fileSize (before file is even sent via REST/XHR) from the dictionary or 0
        /// </summary>
        /// <param name="key">File size key to fetch the cached value by</param>
        /// <returns>File size of the file specified by the key from storage</returns>
        private long GetFileSize(string key)
        {
            
            long fileSize = 0;

            if (!String.IsNullOrEmpty(key))
            {
                // TryGetValue sets fileSize to 0 on a miss, so an absent key yields 0.
                _dictFileSizes.TryGetValue(key, out fileSize);
            }
            
            return fileSize;
        }

        /// <summary>
        /// Removes the file size info for a file from the cached collection
        /// </summary>
        /// <param name="timer">Timer invoked to make sure the key gets deleted at a certain point in time</param>
        /// <param name="key">The key of the cached file size</param>
        private void RemoveUnusedFileSizeInstances(Timer timer, string key)
        {
            DeleteDictFileSizes(key);
            timer.Dispose();
        }
        #endregion Private Methods

        #region Events Invocation
        /// <summary>
        /// Called by UploadStarted handler registered.
        /// </summary>
        /// <param name="uploadInfo"></param>
        private void OnUploadStarted(UploadInfo uploadInfo)
        {
            var ush	= GetStartingUploadEventHandler(uploadInfo.ControlId);	

            if (ush != null)
            {
                UploadStartingEventArgs us = new UploadStartingEventArgs(uploadInfo);

                // An exception from the handler is logged and swallowed. The Cancel and
                // ServerMessage values it set before throwing still take effect.
                try
                {
                    ush(this, us);
                }
                catch(Exception ex)
                {
                    TrackError("Exception thrown in OnUploadStarted. ", ex);
                }

                // This always overwrites the server message, even with null or empty, unlike
                // OnUploadFinished.
                uploadInfo.ServerMessage = us.ServerMessage;
                if (us.Cancel)
                {
                    uploadInfo.Error = FileError.ServerSideCancel;
                    uploadInfo.IsServerSideCancelled = true;
                    uploadInfo.FileStatus = UploadStatus.CancelledByEvent;
                    // Cancelling here stops the upload at its start. The entry stays in the
                    // dictionary with the status CancelledByEvent.
                    uploadInfo.CancelUpload();
                }
            }
        }
        /// <summary>
        /// Called by UploadFinishing handler registered.
        /// </summary>
        /// <param name="uploadInfo"></param>
        private bool OnUploadFinishing(UploadInfo uploadInfo)
        {
            var ignoreFile = false;

            var uploadFinishingHandler = GetFinishingUploadEventHandler(uploadInfo.ControlId);
            if (uploadFinishingHandler != null)
            {
                var finishingArgs = new UploadFinishingEventArgs(uploadInfo);
                try
                {
                    uploadFinishingHandler(this, finishingArgs);
                }
                catch (Exception ex)
                {
                    TrackError("Exception thrown in OnUploadFinishing - calling event handler. ", ex);
                }

                uploadInfo.ServerMessage = finishingArgs.ServerMessage;
                if (finishingArgs.Cancel)
                {
                    // Unlike the starting event, CancelUpload is not called here. The caller acts
                    // on the returned true to drop the file.
                    ignoreFile = true;
                    uploadInfo.Error = FileError.ServerSideCancel;
                    uploadInfo.IsServerSideCancelled = true;
                    uploadInfo.FileStatus = UploadStatus.CancelledByEvent;                    
                }
            }
            return ignoreFile;
        }

        private bool OnFileUploading(UploadInfo uploadInfo, byte[] chunk)
        {
            var cancelFileUploading = false;

            var fileUploadingHandler = GetFileUploadingEventHandler(uploadInfo.ControlId);
            if (fileUploadingHandler != null)
            {
                var file = new FileUploadingEventArgs(uploadInfo, chunk);
                try
                {
                    fileUploadingHandler(this, file);
                }
                catch (Exception ex)
                {
                    // This message names OnUploadFinishing even though it comes from the
                    // FileUploading handler.
                    TrackError("Exception thrown in OnUploadFinishing - calling event handler. ", ex);
                }

                if (file.Cancel)
                {
                    cancelFileUploading = true;
                }
            }
            return cancelFileUploading;
        }

        /// <summary>
        /// Called by FileUploaded handler registered
        /// </summary>
        /// <param name="uploadInfo"></param>
        private void OnUploadFinished(UploadInfo uploadInfo)
        {
            var uploadFinishedHandler = GetFinishedUploadEventHandler(uploadInfo.ControlId);

            if (uploadFinishedHandler != null)
            {
                var finishedArgs = new UploadFinishedEventArgs(uploadInfo);
                try
                {
                    uploadFinishedHandler(this, finishedArgs);
                }
                catch (Exception ex)
                {
                    TrackError("Exception thrown in OnUploadFinished - calling event handler. ", ex);
                }

                // keep the server message set by the handler, if any
                if (!String.IsNullOrEmpty(finishedArgs.ServerMessage))
                {
                    uploadInfo.ServerMessage = finishedArgs.ServerMessage;
                }
            }
        }
        #endregion Events Invocation

        #region Event Handling Methods
        //Event handling get/set - no need to use anything other than Dictionaries, only one event handler
        //is supported per control instance
        public void AddStartingUploadEventHandler(string controlId, EventHandler<UploadStartingEventArgs> eventHandler)
        {
            // Any handler already registered for the control is dropped first, because
            // Dictionary.Add throws on a duplicate key. Only one handler per control id is kept.
            lock (syncRoot)
            {
                RemoveStartingUploadEventHandler(controlId, eventHandler);
                _dictEventHandlersStartingUpload.Add(controlId, eventHandler);
            }
        }

        public void RemoveStartingUploadEventHandler(string controlId, EventHandler<UploadStartingEventArgs> eventHandler)
        {
            lock (syncRoot)
            {
                if(_dictEventHandlersStartingUpload.ContainsKey(controlId))
                {

                    // Removing the key right after the subtraction discards the whole entry, even if
                    // other delegates were combined into it.
                    _dictEventHandlersStartingUpload[controlId] -= eventHandler;
                    _dictEventHandlersStartingUpload.Remove(controlId);
                }
            }

        }

        private EventHandler<UploadStartingEventArgs> GetStartingUploadEventHandler(string controlId)
        {
            lock (syncRoot)
            {
                if (_dictEventHandlersStartingUpload.ContainsKey(controlId))
                {
                    return _dictEventHandlersStartingUpload[controlId];
                }
            }

            return null;
        }

        public void AddFinishingUploadEventHandler(string controlId, EventHandler<UploadFinishingEventArgs> eventHandler)
        {
            lock (syncRoot)
            {
                RemoveFinishingUploadEventHandler(controlId, eventHandler);
                _dictEventHandlersFinishingUpload.Add(controlId, eventHandler);
            }
        }

        public void RemoveFinishingUploadEventHandler(string controlId, EventHandler<UploadFinishingEventArgs> eventHandler)
        {
            lock (syncRoot)
            {
                if (_dictEventHandlersFinishingUpload.ContainsKey(controlId))
                {
                    _dictEventHandlersFinishingUpload[controlId] -= eventHandler;
                    _dictEventHandlersFinishingUpload.Remove(controlId);

                }
            }
        }

        private EventHandler<UploadFinishingEventArgs> GetFinishingUploadEventHandler(string controlId)
        {
            lock (syncRoot)
            {
                if (_dictEventHandlersFinishingUpload.ContainsKey(controlId))
                {
                    return _dictEventHandlersFinishingUpload[controlId];
                }
            }

            return null;
        }

        public void AddFileUploadingEventHandler(string controlId, EventHandler<FileUploadingEventArgs> eventHandler)
        {
            lock (syncRoot)
            {
                RemoveFileUploadingEventHandler(controlId, eventHandler);
                _dictEventHandlersFileUploading.Add(controlId, eventHandler);
            }
        }

        public void RemoveFileUploadingEventHandler(string controlId, EventHandler<FileUploadingEventArgs> eventHandler)
        {
            lock (syncRoot)
            {
                if (_dictEventHandlersFileUploading.ContainsKey(controlId))
                {
                    _dictEventHandlersFileUploading[controlId] -= eventHandler;
                    _dictEventHandlersFileUploading.Remove(controlId);
                }
            }
        }

        private EventHandler<FileUploadingEventArgs> GetFileUploadingEventHandler(string controlId)
        {
            lock (syncRoot)
            {
                if (_dictEventHandlersFileUploading.ContainsKey(controlId))
                {
                    return _dictEventHandlersFileUploading[controlId];
                }
            }

            return null;
        }

        public void AddFinishedUploadEventHandler(string controlId, EventHandler<UploadFinishedEventArgs> eventHandler)
        {
            lock (syncRoot)
            {
                RemoveFinishedUploadEventHandler(controlId, eventHandler);
                _dictEventHandlersFinishedUpload.Add(controlId, eventHandler);
            }
        }

        public void RemoveFinishedUploadEventHandler(string controlId, EventHandler<UploadFinishedEventArgs> eventHandler)
        {
            lock (syncRoot)
            {
                if (_dictEventHandlersFinishedUpload.ContainsKey(controlId))
                {
                    _dictEventHandlersFinishedUpload[controlId] -= eventHandler;
                    _dictEventHandlersFinishedUpload.Remove(controlId);
                }
            }
        }

        private EventHandler<UploadFinishedEventArgs> GetFinishedUploadEventHandler(string controlId)
        {
            lock (syncRoot)
            {
                if (_dictEventHandlersFinishedUpload.ContainsKey(controlId))
                {
                    return _dictEventHandlersFinishedUpload[controlId];
                }
            }

            return null;
        }
        #endregion Event Handling Methods
        #endregion Methods

        #region Private Vars
        private void TrackError(string error, params object[] args)
        {
            // Only when the args array is non-empty does Trace.TraceError treat the error string
            // as a format string.
            System.Diagnostics.Trace.TraceError(error, args);
        }

        private void TrackError(string error, Exception ex)
        {
            // Only the exception message is logged. The stack trace and any inner exception are
            // not recorded.
            System.Diagnostics.Trace.TraceError(String.Format("{0}. Exception message: {1}. ", error, ex.Message));
        }

        /// <summary>
        /// Guards creation of the shared instance and access to the handler dictionaries.
        /// </summary>
        private static object syncRoot = new Object();
        #endregion Private Vars
    }    

    #region UploadProgressManager Helper Classes/Enums

    /// <summary>
    /// This class is used to store the name value data sent with the 
    /// file during the initial upload
    /// </summary>
    public class AdditionalDataField
    {
        public string Name;
        public string Value;
    }

    #endregion
}
