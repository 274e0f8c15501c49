/*
 * Scans a target folder for instrument result files and handles each one in turn: it renames the
 * file, converts it to a PR6-format CSV through an NGII SIMC generator, posts that CSV into the
 * database and deletes it, then optionally runs a post-processing program and applies the
 * configured file disposition. ScanFiles drives this loop. GeneratePR6FormatFile derives the NGII
 * configuration name from the target's instrument type and calls the generator with the argument
 * list that GetArguments builds. The logon manager's connection, user and option codes are shared
 * by all of these steps. The method returns sample data collected from the post-processing step,
 * with no two entries sharing the same SampleNo and ACode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using PRILETOR.LWServiceDataContracts;
using LWScanDaemonDataModel;
using LWBusinessLayer;
using PRILETOR.PostResults6Lib;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// Instrument handler for NGII result files that is plugged in through ISDInstrument; it holds
    /// no per-scan state, so every helper it needs is created inside ScanFiles.
    /// </summary>
    public class NGII_Instrument : ISDInstrument
    {
        /// <summary>
        /// Supplies the database connection, the logged-on user (user path, initials, password,
        /// database name) and the option code list used during generation and posting.
        /// </summary>
        private ILogonManager logonManager;
        private IErrorLogger errorLogger;

        public NGII_Instrument(ILogonManager logonManager, IErrorLogger errorLogger)
        {
            this.logonManager = logonManager;
            this.errorLogger = errorLogger;
        }

        #region Public methods
        /// <summary>
        /// Scan files
        /// </summary>
        public IList<SampleData> ScanFiles(string groupName, ScanTarget scanTarget, bool debugMode)
        {
            // Filled only from post-processing sample data, so it stays empty when the target is
            // null, the folder is missing, or no post-processing program is configured.
            IList<SampleData> scannedSamplesData = new List<SampleData>();
            string tmpFilePath = string.Empty;

            try
            {
                // A null target or a missing folder is not an error here; the method simply
                // returns the empty list.
                if (scanTarget != null && Directory.Exists(scanTarget.ScannedFolder))
                {
                    //Get files
                    DirectoryInfo targetDirInfo = new DirectoryInfo(scanTarget.ScannedFolder);
                    // Files are sorted oldest first by last write time so results are handled in
                    // arrival order; only the names are kept, and the full path is rebuilt inside
                    // the loop.
                    string [] files = targetDirInfo.GetFiles().OrderBy(p => p.LastWriteTime).ToArray().ToArray().Select(p => p.Name).ToArray();

                    if (debugMode)
                    {
                        errorLogger.LogError(string.Format(CultureInfo.InvariantCulture, "Debug: The files found '{0}' from scanned folder: '{1}'", files.Count(), scanTarget.ScannedFolder), ExceptionLogType.EventLog, "NGII_Instrument", "ScanFiles");
                    }

                    // Both helpers are created once per scan and reused for every file in the
                    // folder.
                    RenameRules renameRules = new RenameRules(logonManager, errorLogger);
                    FileDisposition fileDisposition = new FileDisposition(logonManager, errorLogger);
                    string tmpPr6FilePath = string.Empty;

                    //Process files
                    foreach (string file in files.ToList())
                    {
                        string tmpInsFilePath = scanTarget.ScannedFolder + "\\" + file;

                        if (debugMode)
                        {
                            errorLogger.LogError(string.Format(CultureInfo.InvariantCulture, 
                                "Debug: Processing result file: '{0}'", tmpInsFilePath), ExceptionLogType.EventLog, 
                                "NGII_Instrument", "ScanFiles");
                        }
                        
                        //Rename the file
                        tmpFilePath = renameRules.RenameFile(scanTarget.RenameRule, tmpInsFilePath, groupName, debugMode);
                        if (debugMode)
                        {
                            errorLogger.LogError(string.Format(CultureInfo.InvariantCulture, 
                                "Debug: Generating PR6 format file from file '{0}'", tmpFilePath), ExceptionLogType.EventLog, "NGII_Instrument", "ScanFiles");
                        }

                        // tmpFilePath now holds the renamed file. An empty return means the file
                        // was missing, the NGII configuration did not exist, or generation failed,
                        // and control goes to the else branch.
                        tmpPr6FilePath = GeneratePR6FormatFile(tmpFilePath, scanTarget);
                        if (!string.IsNullOrEmpty(tmpPr6FilePath))
                        {
                            if (debugMode)
                            {
                                errorLogger.LogError(string.Format(CultureInfo.InvariantCulture, "Debug: Generated PR6 format file at '{0}'", tmpPr6FilePath), ExceptionLogType.EventLog, "NGII_Instrument", "ScanFiles");
                            }

                            // The CSV is posted and then deleted, so generated files do not pile
                            // up in the user path from one scan to the next.
                            if (File.Exists(tmpPr6FilePath))
                            {
                                if (debugMode)
                                {
                                    errorLogger.LogError(string.Format(CultureInfo.InvariantCulture, "Debug: Launching result posting program: {0}", "POSTRESULTS6.EXE"), ExceptionLogType.EventLog, "NGII_Instrument", "ScanFiles");
                                }

                                //Post the file
                                PostResults postResults = PostResults.GetPostResults(logonManager);
                                postResults.PostResultsIntoDatabase(tmpPr6FilePath, scanTarget);

                                if (debugMode)
                                {
                                    errorLogger.LogError("Debug: Result posting program returned: {0}", ExceptionLogType.EventLog, "NGII_Instrument", "ScanFiles");
                                }

                                File.Delete(tmpPr6FilePath);
                            }

                            // Post-processing reads sample data from the renamed instrument file
                            // and not from the CSV, which has already been deleted at this point.
                            if(!string.IsNullOrEmpty(scanTarget.PostProcessingProgram))
                            {
                                PostProcessingProgramLauncher postProcessingProgramLauncher = new PostProcessingProgramLauncher(logonManager, errorLogger);
                                IList<SampleData> tempSamplesData = postProcessingProgramLauncher.GetSamplesData(tmpFilePath);
                                
                                foreach (SampleData theSampleData in tempSamplesData)
                                {
                                    // Deduplicates across all files in this scan: if two files
                                    // both hold sample S1 with the same ACode, only the first one
                                    // met in last-write order is returned.
                                    SampleData foundSampleData = scannedSamplesData.FirstOrDefault(p => p.SampleNo.Equals(theSampleData.SampleNo) && p.ACode.Equals(theSampleData.ACode));
                                    if (foundSampleData == null)
                                    {
                                        scannedSamplesData.Add(theSampleData);
                                    }
                                }

                                if (debugMode)
                                {
                                    errorLogger.LogError(string.Format(CultureInfo.InvariantCulture, 
                                        "Debug: Launching post processing program: '{0}'", scanTarget.PostProcessingProgram), 
                                        ExceptionLogType.EventLog, "NGII_Instrument", "ScanFiles");
                                }

                                // The launcher receives this file's complete sample list,
                                // including entries that were left out of the returned list as
                                // duplicates.
                                postProcessingProgramLauncher.LaunchPostProcessingProgram(tmpFilePath, scanTarget.PostProcessingProgram, scanTarget.PostProcessingProgramParameters, tempSamplesData);

                                if (debugMode)
                                {
                                    errorLogger.LogError("Debug: post processing program returned.", ExceptionLogType.EventLog, "NGII_Instrument", "ScanFiles");
                                }
                            }

                            // With no rename rule, a file still present at tmpFilePath is moved
                            // back to its original name before disposition.
                            if (string.IsNullOrEmpty(scanTarget.RenameRule) && File.Exists(tmpFilePath))
                            {
                                File.Move(tmpFilePath, tmpInsFilePath);
                                // Disposition must act on the restored path, because the renamed
                                // path no longer exists after the move.
                                tmpFilePath = tmpInsFilePath;
                            }

                            //Execute file disposition
                            fileDisposition.DisposeFile(scanTarget.FileDisposition, tmpFilePath, scanTarget.MoveOrCopyFolder, debugMode);
                        }
                        else
                        {
                            // When conversion fails, the file is not posted, post-processed or
                            // disposed; at most it is restored to its original name, so it is left
                            // in place rather than handled by the disposition rule.
                            if (string.IsNullOrEmpty(scanTarget.RenameRule) && File.Exists(tmpFilePath))
                            {
                                File.Move(tmpFilePath, tmpInsFilePath);
                                tmpFilePath = tmpInsFilePath;
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return scannedSamplesData;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Generate PR6 format file
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="scanTarget"></param>
        /// <returns></returns>
        private string GeneratePR6FormatFile(string filePath, ScanTarget scanTarget)
        {
            string tmpResult = string.Empty;
            string ngiiConfigName = string.Empty;
            string tempFilePath = string.Empty;

            try
            {
                if(File.Exists(filePath) && scanTarget != null && !string.IsNullOrEmpty(scanTarget.InstrumentType))
                {
                    // Strips the configuration prefix after upper-casing, so an instrument type of
                    // "ngii_cfg_abc" gives the configuration name "ABC".
                    ngiiConfigName = scanTarget.InstrumentType.ToUpperInvariant().Replace("NGII_CFG_", "");
                    ServiceHelper serviceHelper = new ServiceHelper(logonManager.TheConnection);
                    // The configuration is checked in the database first; a missing one is logged
                    // and leaves the result empty without running the generator.
                    if (serviceHelper.IsNGIIConfigExist(ngiiConfigName))
                    {
                        // The output CSV goes into the user's path and keeps the input's base
                        // name, for example C:\Scan\run1.txt becomes <UserPath>\run1.CSV.
                        tempFilePath = Path.Combine(logonManager.TheLWUser.UserPath, Path.GetFileNameWithoutExtension(filePath) + ".CSV");
                        
                        LWNGIISIMCGenerator.NGIISIMCGenerator ngiiSIMCGenerator = new LWNGIISIMCGenerator.NGIISIMCGenerator();
                        ngiiSIMCGenerator.CallingFromScanDaemon = true;
                        // The generator receives the argument strings as an array, together with
                        // the logged-on user and option codes, and reports success as a bool.
                        bool generationResult = ngiiSIMCGenerator.CreateXML(GetArguments(filePath, ngiiConfigName, tempFilePath).ToArray(), logonManager.TheLWUser, logonManager.TheOptionCodeList);
                        
                        if (generationResult)
                        {
                            // The CSV path is returned only on success; the caller treats any
                            // non-empty result as ready to post.
                            tmpResult = tempFilePath;
                        }
                        else
                        {
                            // Generation failures are logged to the database log and not thrown,
                            // so the scan continues with the next file.
                            errorLogger.LogError("The NGII create SIMC xml failed.", ExceptionLogType.DataBase, 
                                "NGII_Instrument", "GeneratePR6FormatFile");
                        }
                    }
                    else
                    {
                        errorLogger.LogError(string.Format(CultureInfo.InvariantCulture, "The '{0}' NGII configuration does not exist.", ngiiConfigName), ExceptionLogType.DataBase, "NGII_Instrument", "GeneratePR6FormatFile");
                    }
                }
            }
            catch
            {
                throw;
            }

            return tmpResult;
        }

        /// <summary>
        /// Get arguments
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="ngiiConfigName"></param>
        /// <param name="outFilePath"></param>
        /// <returns></returns>
        private IList<string> GetArguments(string filePath, string ngiiConfigName, string outFilePath)
        {
            // Builds KEY:value arguments in a fixed order: credentials and database from the
            // logged-on user, then the configuration, input and output files, then the output type
            // fixed to PR6_CSV_FILE, and finally the bare NODISPLAY flag.
            IList<string> theItems = new List<string>();
            theItems.Add(string.Format(CultureInfo.InvariantCulture, "USER:{0}", logonManager.TheLWUser.UserInitials));
            theItems.Add(string.Format(CultureInfo.InvariantCulture, "PW:{0}", logonManager.TheLWUser.Password));
            theItems.Add(string.Format(CultureInfo.InvariantCulture, "DB:{0}", logonManager.TheLWUser.DatabaseName));
            theItems.Add(string.Format(CultureInfo.InvariantCulture, "NGIICONFIG:{0}", ngiiConfigName));
            theItems.Add(string.Format(CultureInfo.InvariantCulture, "INSTRFILE:{0}", filePath));
            theItems.Add(string.Format(CultureInfo.InvariantCulture, "OUTFILE:{0}", outFilePath));
            theItems.Add(string.Format(CultureInfo.InvariantCulture, "OUTFILETYPE:{0}", "PR6_CSV_FILE"));
            theItems.Add("NODISPLAY");

            return theItems;
        }
        #endregion
    }
}
