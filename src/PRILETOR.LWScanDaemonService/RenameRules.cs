using System;
using System.Globalization;
using System.IO;
using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// Renames a result file before it is processed, so that the instrument and the next scan leave
    /// it alone. A rule is a name pattern: {0} the file's name without extension, {1} the scan
    /// group, {2} the date and time (yyyyMMddHHmmss); the extension is kept. Without a rule the file
    /// gets the temporary extension ".tmp" added, which the caller takes off again.
    /// </summary>
    public class RenameRules
    {
        private ILogonManager logonManager;
        private IErrorLogger errorLogger;

        public RenameRules(ILogonManager logonManager, IErrorLogger errorLogger)
        {
            this.logonManager = logonManager;
            this.errorLogger = errorLogger;
        }

        /// <summary>
        /// Returns the file's new path.
        /// </summary>
        public string RenameFile(string renameRule, string filePath, string groupName, bool debugMode)
        {
            string newFilePath = filePath + ".tmp";
            if (!string.IsNullOrEmpty(renameRule))
            {
                string newName = string.Format(CultureInfo.InvariantCulture, renameRule, Path.GetFileNameWithoutExtension(filePath), groupName,
                    DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
                newFilePath = Path.Combine(Path.GetDirectoryName(filePath), newName + Path.GetExtension(filePath));
            }

            if (File.Exists(newFilePath))
            {
                File.Delete(newFilePath);
            }

            File.Move(filePath, newFilePath);

            if (debugMode)
            {
                errorLogger.LogError(string.Format(CultureInfo.InvariantCulture, "Debug: The file '{0}' is renamed to '{1}'", filePath, newFilePath),
                    ExceptionLogType.DEBUG, GetType().Name, "RenameFile");
            }

            return newFilePath;
        }
    }
}
