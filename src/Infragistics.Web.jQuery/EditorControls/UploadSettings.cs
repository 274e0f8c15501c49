using System;
using System.Configuration;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Class used to store all the settings used during the upload process
    /// </summary>
    internal static class UploadSettings
    {
        /// <summary>
        /// These values are matched exactly against the "command" request parameter in
        /// UploadStatusHandler. The match is case-sensitive.
        /// </summary>
        public struct Commands
        {
            public const string Status = "status";
            public const string Cancel = "cancel";
            public const string FileSize = "fileSize";
        }

        //This is max filesize limit without any tweaks
        public const int MAX_FILESIZE_LIMIT = 4 * 1024 * 1024; // 4 MB

        public const string FILE_UPLOAD_PATH = "~/Uploads";
        /// <summary>
        /// The default number of bytes per read is 16384, which is 16 KB.
        /// </summary>
        public const int BUFFER_SIZE = 16384;
        public const string ALLOWED_MIME_TYPE = "*";
        // a hidden way to pass in accept verb values (or extensions like .exe which correspond to application/x-msdownload MIME type) into the handler
        public const string ALLOWED_MIME_TYPE_SEPARATOR = "|";
        // New route for accessing requests, since the fine-tuned JS route isn't as functional as first thought because of existing dictionary lock contention and potential to write more complex code for key functionality which is hard to modify later
        public const string FILE_REQUEST_PATH = "ig_fua34sf345sdf13sdf3454erdsf2345asd3425df5235d54df345.aspx";
        public const string RESPONSE_CONTENT_TYPE = "application/json";

        public const FileSaveType FILE_SAVE_TYPE = FileSaveType.FileStream;

        public static string GetUploadPath
        {
            get
            {
                string path;
                // A key that is present but empty is returned as it is and does not fall back to
                // ~/Uploads.
                if (ConfigurationManager.AppSettings["FileUploadPath"] != null)
                {
                    path = ConfigurationManager.AppSettings["FileUploadPath"];
                }
                else
                {
                    path = FILE_UPLOAD_PATH;
                }
                return path;
            }
        }

        /// <summary>
        /// Represents a custom dictionary provider that can be used to override the default ISafeDictionary class. The referenced class must implement the default interface ISafeDictionary or all operations will default back to the original default types.
        /// </summary>
        public static string CustomDictionaryProvider
        {
            get
            {
                String customDictionary = String.Empty;
                if (ConfigurationManager.AppSettings["CustomDictionaryProvider"] != null)
                {
                    customDictionary = ConfigurationManager.AppSettings["CustomDictionaryProvider"];
                }

                return customDictionary;
            }
        }

        public static FileSaveType FileSaveTypeStream
        {
            get
            {
                FileSaveType fileSaveType = FileSaveType.FileStream;
                if (ConfigurationManager.AppSettings["FileSaveType"] != null)
                {
                    // Matching ignores case. Any value other than memorystream or filestream falls
                    // back to FileStream.
                    var tempType = ConfigurationManager.AppSettings["FileSaveType"].ToLower();
                    if (tempType == "memorystream")
                    {
                        fileSaveType = FileSaveType.MemoryStream;

                    }
                    else if (tempType == "filestream")
                    {
                        fileSaveType = FileSaveType.FileStream;
                    }
                }
                return fileSaveType;
            }
        }

        public static int GetMaxFileSizeLimit
        {
            get
            {
                int maxFileSizeLimit = MAX_FILESIZE_LIMIT;
                //http://stackoverflow.com/questions/1440901/return-0-instead-of-error-in-int-tryparse -
                //For some reason a zero is returned if input in invalid, but still returns boolean
                if (ConfigurationManager.AppSettings["maxFileSizeLimit"] != null && !Int32.TryParse(ConfigurationManager.AppSettings["maxFileSizeLimit"], out maxFileSizeLimit))
                {
                    maxFileSizeLimit = MAX_FILESIZE_LIMIT;
                }

                return maxFileSizeLimit;
            }
        }

        public static int GetBufferSize
        {
            get
            {
                int bufferSize = BUFFER_SIZE;
                // Like the size limit, an unparsable value falls back to 16384. A parsed 0 or a
                // negative number is accepted as it is.
                if (ConfigurationManager.AppSettings["bufferSize"] != null && !Int32.TryParse(ConfigurationManager.AppSettings["bufferSize"], out bufferSize))
                {
                    bufferSize = BUFFER_SIZE;
                }

                return bufferSize;
            }
        }

        public static string AllowedMimeTypes
        {
            get
            {
                string key = ALLOWED_MIME_TYPE;
                // The value "*" is the default when the key is absent. A configured value may list
                // several types joined by "|".
                if (ConfigurationManager.AppSettings["allowedMIMEType"] != null)
                {
                    key = ConfigurationManager.AppSettings["allowedMIMEType"];

                }
                return key;

            }
        }
    }
}
