/*
 * Disposes of one processed file by moving it, copying it, deleting it or leaving it in place,
 * according to a case-insensitive option string. DisposeFile builds the destination from the
 * target folder and the file's own name. A destination that resolves to the source path is treated
 * as already done. Any existing destination is cleared before a move or copy. A missing source, an
 * empty option, or a missing Move/Copy folder yields false, and every other completed path yields
 * true; file-system exceptions reach the caller.
 */
using System;
using System.IO;
using System.Reflection;
using PRILETOR.LWALSContract;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.LWScanDaemonService
{    
    public class FileDisposition
    {
        private ILogonManager logonManager;
        private IErrorLogger errorLogger;

        public FileDisposition(ILogonManager logonManager, IErrorLogger errorLogger)
        {
            this.logonManager = logonManager;
            this.errorLogger = errorLogger;        
        }
              
        /// <summary>
        /// This function will dispose the specified file.
        /// Consider that if the disposalOption is "NONE". this function
        /// will return "True" indicating the dispose is successfully.
        /// </summary>
        /// <param name="disposalOption">
        /// The valid value is "Move", "Copy", "Delete" or "None".
        /// </param>
        /// <param name="filePath"></param>
        /// <returns>
        /// True - The file is disposed properly.
        /// False - The file is NOT disposed proerlly.
        /// </returns>
        /// <throws>The caller must handle the thrown exception</throws>
        public bool DisposeFile(string disposalOption, string filePath, string moveCopyFolderPath, bool debugMode)
        {
            // Stays false when the source is missing, the option is null or empty, or the
            // Move/Copy folder does not exist.
            bool ret=false;

            try
            {
                if (File.Exists(filePath) && !string.IsNullOrEmpty(disposalOption))
                {
                    // This is computed before the option is examined, so moveCopyFolderPath is
                    // used even for Delete and None, and a null value makes Path.Combine throw
                    // ArgumentNullException. For example, C:\Scan\a.csv with folder D:\Done gives
                    // D:\Done\a.csv.
                    string destFilePath = Path.Combine(moveCopyFolderPath, Path.GetFileName(filePath));
                    // A file moved or copied into its own folder stays where it is.
                    bool samePath = string.Equals(Path.GetFullPath(filePath), Path.GetFullPath(destFilePath), StringComparison.OrdinalIgnoreCase);

                    // Upper-casing the option lets "move", "Move" and "MOVE" all select the same
                    // case.
                    switch (disposalOption.ToUpperInvariant())
                    {
                        case "MOVE":
                            if (Directory.Exists(moveCopyFolderPath))
                            {
                                // When the paths match, for example C:\Scan\a.csv against folder
                                // c:\scan, nothing is moved but ret is still set to true.
                                if (!samePath)
                                {
                                    if (File.Exists(destFilePath))
                                    {
                                        // File.Move does not overwrite, so an existing file of the
                                        // same name in the target folder is removed before the
                                        // move is attempted.
                                        File.Delete(destFilePath);
                                    }

                                    File.Move(filePath, destFilePath);
                                }
                                ret = true;

                                if (debugMode)
                                {
                                    errorLogger.LogError(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Debug: The file '{0}' move to the folder '{1}'",
                                                                filePath, moveCopyFolderPath), ExceptionLogType.DEBUG, this.GetType().Name, MethodInfo.GetCurrentMethod().Name);
                                }
                            }
                            else
                            {
                                // Nothing is thrown here; the caller sees false and the file stays
                                // in the scanned folder.
                                errorLogger.LogError("The specified 'Move/Copy Folder' does not exist.", 
                                    ExceptionLogType.WARN, this.GetType().Name, MethodInfo.GetCurrentMethod().Name);
                            }

                            break;

                        case "COPY":
                            if (Directory.Exists(moveCopyFolderPath))
                            {
                                if (!samePath)
                                {
                                    if (File.Exists(destFilePath))
                                    {
                                        // The existing target is deleted before File.Copy, which
                                        // also passes overwrite as true; the source stays in the
                                        // scanned folder.
                                        File.Delete(destFilePath);
                                    }

                                    File.Copy(filePath, destFilePath, true);
                                }
                                ret = true;

                                if (debugMode)
                                {
                                    errorLogger.LogError(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Debug: The file '{0}' copy to the folder '{1}'",
                                                                    filePath, moveCopyFolderPath), ExceptionLogType.DEBUG, this.GetType().Name, MethodInfo.GetCurrentMethod().Name);
                                }
                            }
                            else
                            {
                                errorLogger.LogError("The specified 'Move/Copy Folder' does not exist.", 
                                    ExceptionLogType.WARN, this.GetType().Name, MethodInfo.GetCurrentMethod().Name);
                            }

                            break;

                        case "DELETE":
                            File.Delete(filePath);

                            if (debugMode)
                            {
                                errorLogger.LogError(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Debug: The file '{0}' is deleted",
                                                                filePath), ExceptionLogType.DEBUG, this.GetType().Name, MethodInfo.GetCurrentMethod().Name);
                            }

                            ret = true;
                            break;

                        case "NONE":
                            ret = true;
                            break;

                        // Any unrecognised option, such as a misspelt "Mvoe", also returns true
                        // and leaves the file untouched, the same as None.
                        default:
                            ret = true;
                            break;
                    }
                }
            }
            catch
            {
                // Rethrows unchanged, so IO and permission errors from Move, Copy or Delete
                // surface to the caller with their original stack.
                throw;
            }

            return ret;
        }

    }
}
