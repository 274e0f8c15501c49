/*
 * Processes each file in a scanned folder, oldest first. Each file is renamed by the target's
 * rule, its results are posted into the database and its samples are read back. An optional
 * post-processing program is then launched, and the file is disposed of as the target's options
 * say. ScanFiles gathers the samples from all files into one list, keeping only the first entry
 * for each SampleNo and ACode pair. Files are handled one after another in a single pass, and any
 * exception from a step ends the pass and propagates to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using PRILETOR.LWServiceDataContracts;
using LWScanDaemonDataModel;
using LWBusinessLayer;
using PRILETOR.PostResults6Lib;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// InstrumentFactory creates this class for the LWKS_XL_CSV instrument type; its result files
    /// are posted through PostResults.
    /// </summary>
    public class LWKS_XL_CSV_Instrument:  ISDInstrument
    {
        private ILogonManager logonManager;
        private IErrorLogger errorLogger;
        
        public LWKS_XL_CSV_Instrument(ILogonManager logonManager, IErrorLogger errorLogger)
        {
            this.logonManager = logonManager;
            this.errorLogger = errorLogger;            
        }

        /// <summary>
        /// This method will scan the target folder and return a list of SampleData
        /// to its caller.
        /// </summary>
        /// <param name="scanTarget"></param>
        /// <param name="debugMode"></param>
        /// <returns></returns>
        public IList<SampleData> ScanFiles(string groupName, ScanTarget scanTarget, bool debugMode)
        {
            // Returned empty when scanTarget is null, the scanned folder is missing, or the folder
            // has no files.
            List<SampleData> samplesList = new List<SampleData>();
            string tmpFilePath = string.Empty;
            
            try
            {
                if (scanTarget != null)
                {
                    if (Directory.Exists(scanTarget.ScannedFolder))
                    {
                        DirectoryInfo dir = new DirectoryInfo(scanTarget.ScannedFolder);

                        // Takes only files directly in the folder, sorted by ascending last write
                        // time so older results are posted before newer ones. Only the names are
                        // kept, and full paths are rebuilt below.
                        IEnumerable <string> filesList = dir.GetFiles().OrderBy(p => p.LastWriteTime).ToArray().Select(p => p.Name).ToArray();

                        if (debugMode)
                        {
                            errorLogger.LogError(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Debug: The files found '{0}' from scanned folder: '{1}'",
                                                filesList.Count(), scanTarget.ScannedFolder),
                                            ExceptionLogType.DEBUG, this.GetType().Name, MethodInfo.GetCurrentMethod().Name);
                        }

                        RenameRules renameRules = new RenameRules(logonManager, errorLogger);

                        FileDisposition fileDisposition = new FileDisposition(logonManager, errorLogger);

                        /// ToList() will generate a new copy and release the resource of original filesList,
                        /// in case if the files are added to the target folder.
                        foreach (string nextFileName in filesList.ToList())
                        {
                            string nextFilePath = scanTarget.ScannedFolder + "\\" + nextFileName;

                            if (debugMode)
                            {
                                errorLogger.LogError(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Debug: Processing result file: '{0}'", nextFilePath), 
                                                        ExceptionLogType.DEBUG, this.GetType().Name, MethodInfo.GetCurrentMethod().Name);
                            }

                            // All later steps, including posting, sample reading and disposal, use
                            // the path returned here instead of nextFilePath.
                            tmpFilePath = renameRules.RenameFile(scanTarget.RenameRule, nextFilePath, groupName, debugMode);

                            if (debugMode)
                            {
                                errorLogger.LogError(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Debug: Launching result posting program: '{0}'",
                                                    "POSTRESULTS6.EXE"), ExceptionLogType.DEBUG, this.GetType().Name, MethodInfo.GetCurrentMethod().Name);
                            }

                            // A PostResults object is fetched for each file with the current
                            // logon, then given the renamed file and the whole scan target.
                            PostResults postResults = PostResults.GetPostResults(logonManager);
                            postResults.PostResultsIntoDatabase(tmpFilePath, scanTarget);

                            if (debugMode)
                            {
                                errorLogger.LogError("Debug: Result posting program returned.", 
                                                        ExceptionLogType.DEBUG, this.GetType().Name, MethodInfo.GetCurrentMethod().Name);
                            }

                            PostProcessingProgramLauncher postProcessingProgramLauncher = new PostProcessingProgramLauncher(logonManager, errorLogger);

                            // Samples are read from the same renamed file after posting, giving
                            // this file's own list before merging.
                            IList<SampleData> tempList = postProcessingProgramLauncher.GetSamplesData(tmpFilePath);

                            foreach (SampleData theSampleData in tempList)
                            {
                                // Keeps the first occurrence across all files. If a.csv and a
                                // later b.csv both hold sample 100 with code Cu, only a.csv's
                                // entry is kept.
                                if (samplesList.FirstOrDefault(p => p.SampleNo.Equals(theSampleData.SampleNo)
                                                                    && p.ACode.Equals(theSampleData.ACode)) == null)
                                {
                                    samplesList.Add(theSampleData);
                                }
                            }

                            // The test is on the accumulated list. Once any earlier file has
                            // produced samples, the program is launched for every later file too,
                            // even one whose own list is empty.
                            if (samplesList.Count > 0 && !string.IsNullOrEmpty(scanTarget.PostProcessingProgram))
                            {
                                if (debugMode)
                                {
                                    errorLogger.LogError(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Debug: Launching post processing program: '{0}'",
                                                        scanTarget.PostProcessingProgram), ExceptionLogType.DEBUG, this.GetType().Name, MethodInfo.GetCurrentMethod().Name);
                                }

                                // Receives tempList, this file's unfiltered samples, rather than
                                // the merged list.
                                postProcessingProgramLauncher.LaunchPostProcessingProgram(tmpFilePath,
                                                                                        scanTarget.PostProcessingProgram, scanTarget.PostProcessingProgramParameters, tempList);

                                if (debugMode)
                                {
                                    errorLogger.LogError("Debug: post processing program returned.",
                                                        ExceptionLogType.DEBUG, this.GetType().Name, MethodInfo.GetCurrentMethod().Name);
                                }
                            }

                            // With no rename rule, the file is moved back to its original name, so
                            // disposal works on the name that was found in the folder.
                            if (string.IsNullOrEmpty(scanTarget.RenameRule) && File.Exists(tmpFilePath))
                            {
                                File.Move(tmpFilePath, nextFilePath);
                                tmpFilePath = nextFilePath;
                            }

                            // The true or false result is not checked, so a missing Move/Copy
                            // folder shows up only as the warning that FileDisposition logs.
                            fileDisposition.DisposeFile(scanTarget.FileDisposition, tmpFilePath, scanTarget.MoveOrCopyFolder, debugMode);
                        }
                        
                        return samplesList;
                    }
                    else
                    {
                        // A missing folder is logged as a warning rather than thrown, and the
                        // empty list is returned.
                        errorLogger.LogError(string.Format(System.Globalization.CultureInfo.InvariantCulture, "The specified ScannedFolder '{0}' does not exist",
                                                          scanTarget.ScannedFolder), ExceptionLogType.WARN, this.GetType().Name, MethodInfo.GetCurrentMethod().Name);
                    }
                }
            }
            catch
            {
                // Rethrows unchanged. The samples merged for earlier files are lost with the list,
                // even though those files have already been posted and disposed.
                throw;
            }

            return samplesList;
        }
    }
}
