/*
 * Posts result rows from an input file to the database in batches of samples, reporting progress
 * through a BackgroundWorker. PostResultsToDatabase reads the file, picks the sample key column,
 * sorts the sample ids and hands each batch with its rows to PostResultInBatchToDatabase. That
 * method reloads the batch's samples, matches each row through GetIndexes to a sample, analysis
 * and analyte index, applies lock, status and replicate checks, then saves once per batch.
 * GetIndexes can add analyses or ad hoc analytes and records unmatched samples and analyses in
 * failure lists. The static Parameters class supplies the run settings these methods read.
 */
using LWCalculationEngine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LWBusinessLayer;
using LWPlatform;
using LWSIMCServer;
using System.Linq;
using System.ComponentModel;

namespace PRILETOR.PostResults6Lib
{
    class ExcelPostResults : PostResults
    {
        public ExcelPostResults()
        { }

        /// <summary>
        /// Any exception, including one rethrown from a batch, stops the remaining batches and is
        /// written to the error log rather than passed to the caller. LogPR6 runs in every case.
        /// </summary>
        public override void PostResultsToDatabase(BackgroundWorker worker, DoWorkEventArgs workerArgs, string fileName)
        {
            try
            {
                bool isBacklogFile = false;
                worker.ReportProgress(0);
                ReadFile(fileName);

                // A table with an SIDN column is a regular results file. Otherwise it is a backlog
                // file keyed by SAMPLE_ID, and the flag switches which column names are read for
                // each row.
                if (TheDataTable.Columns.Contains("SIDN"))
                {
                    SetDistinctSampleValues(TheDataTable, "SIDN");
                }
                else
                {
                    SetDistinctSampleValues(TheDataTable, "SAMPLE_ID");
                    isBacklogFile = true;
                }

                FillRLSMPANLTable();
                List<string> messages = new List<string>();
                // Progress 5 carries two counts as its user state: the number of ids in SampArray,
                // then the number of rows.
                messages.Add(SampArray.Length.ToString());
                messages.Add(TheDataTable.Rows.Count.ToString());
                worker.ReportProgress(5, messages);

                int counter = 0;
                decimal counterAdd = 0;

                if (TheDataTable.Rows.Count > 0)
                {
                    // Rows share the 95 points left after the initial 5, so the bar reaches 100
                    // once every row is counted; e.g. 200 rows give 0.475 per row. With no rows
                    // the division is skipped and the step stays 0.
                    counterAdd = 95 / (decimal)(TheDataTable.Rows.Count);
                }

                if (Parameters.MaxSamplesToProcess != "ALL")
                {
                    // Sorting lets each batch be fetched as one key range: the rows whose key lies
                    // between the batch's first and last id.
                    Array.Sort(SampArray);
                    // Any value other than "ALL" must parse as an integer here. A zero or negative
                    // value gives one batch of all samples.
                    int samplesInBatch = Convert.ToInt32(Parameters.MaxSamplesToProcess);
                    if (SampArray.Length > samplesInBatch)
                    {
                        int i = 0;
                        // i holds the size of the batch just built, so the start index jumps past
                        // it; e.g. 5 samples with a batch size of 2 give batches starting at 0, 2
                        // and 4, the last holding one id.
                        for (int startIndexOfSampleArray = 0; startIndexOfSampleArray < SampArray.Length; startIndexOfSampleArray += i)
                        {
                            List<string> sampCollection = new List<string>();
                            i = 0;
                            // The do-while always takes at least one id and stops at the batch
                            // size or at the end of the array.
                            do
                            {
                                sampCollection.Add(SampArray[startIndexOfSampleArray + i]);
                                i++;
                            } while (i != samplesInBatch && (startIndexOfSampleArray + i) < SampArray.Length);

                            DataRow[] theDataRows = null;
                            if (TheDataTable.Columns.Contains("SIDN"))
                            {
                                theDataRows = TheDataTable.Select("SIDN >= '" + sampCollection[0] + "' AND SIDN <= '" + sampCollection[sampCollection.Count - 1] + "'");
                            }
                            else
                            {
                                theDataRows = TheDataTable.Select("SAMPLE_ID >= '" + sampCollection[0] + "' AND SAMPLE_ID <= '" + sampCollection[sampCollection.Count - 1] + "'");
                            }

                            if (theDataRows != null)
                            {
                                // counter is passed by ref, so progress keeps climbing across
                                // batches instead of restarting at 5 for each one.
                                PostResultInBatchToDatabase(worker, isBacklogFile, counterAdd, sampCollection.ToArray(), theDataRows, ref counter);
                            }
                        }
                    }
                    else
                    {
                        // All samples fit in one batch, so every row goes in a single call.
                        DataRow[] theDataRows = TheDataTable.Select();
                        PostResultInBatchToDatabase(worker, isBacklogFile, counterAdd, SampArray, theDataRows, ref counter);
                    }
                }
                else
                {
                    DataRow[] theDataRows = TheDataTable.Select();
                    PostResultInBatchToDatabase(worker, isBacklogFile, counterAdd, SampArray, theDataRows, ref counter);
                }
            }
            catch (Exception er)
            {
                ErrorLogger.Instance().LogError(er);
            }
            finally
            {
                LogPR6();
            }
        }

        /// <summary>
        /// Handles one batch: it clears and reloads the in-memory samples for sampleCollection,
        /// applies each row in theDataRows to them, then saves once. Progress is reported on the
        /// caller's scale through progressCounter and counterAdd.
        /// </summary>
        private void PostResultInBatchToDatabase(BackgroundWorker worker, bool isBacklogFile, decimal counterAdd, string[] sampleCollection, DataRow[] theDataRows, ref int progressCounter)
        {
            try
            {
                // Both sample groups and the calculation repository are emptied first, so nothing
                // from a previous batch is saved with this one.
                TheSIMC.SampGroup.Samps.Clear();
                TheOldSIMC.SampGroup.Samps.Clear();
                CalculationDataRepository.Instance().ResetCalculationDataRepository();

                worker.ReportProgress(10, new List<string>() { "Loading Sample Information..." });
                Application.DoEvents();
                TheSIMC.LoadAnalysisResults(sampleCollection);
                worker.ReportProgress(15, new List<string>() { "Loaded Sample Information..." }); //to maintain the index of progress bar at a place compatible for main UI.
                Application.DoEvents();
                // TheOldSIMC is loaded from TheSIMC's XML before any row is applied, so it holds
                // the batch as loaded, before any row changes it.
                TheOldSIMC.LoadFromXML(TheSIMC.SaveAsXML());

                // Declared outside the loop. Each REPNO row overwrites it, and TryParse sets it to
                // 0 when the cell is not a number.
                int replicateNumber = 0;
                CommonFunctions cmnFunctions = new CommonFunctions(LogonInfo.CreateDatabase());

                int replicateNotSaveCount = 0;
                for (int i = 0; i < theDataRows.Length; i++)
                {
                    // The sample number, analysis code and analyte name are kept in fields, not
                    // locals, so the catch below can still see which row failed.
                    if (isBacklogFile)
                    {
                        StrSampleNo = theDataRows[i]["SAMPLE_ID"].ToString().ToUpperInvariant();
                        StrAnalysisCode = theDataRows[i]["ANALYTE"].ToString().ToUpperInvariant();
                    }
                    else
                    {
                        StrSampleNo = theDataRows[i]["SIDN"].ToString().ToUpperInvariant();
                        StrAnalysisCode = theDataRows[i]["ACODE"].ToString().ToUpperInvariant();
                        // ANLNAME is preferred. With only ANLABBR, the name is looked up in the
                        // loaded sample by exact, case-sensitive abbreviation, and it is set empty
                        // when the analysis exists but no analyte matches.
                        if (TheDataTable.Columns.Contains("ANLNAME"))
                        {
                            StrAnlName = theDataRows[i]["ANLNAME"].ToString();
                        }
                        else if (TheDataTable.Columns.Contains("ANLABBR"))
                        {
                            StrAnlAbbr = theDataRows[i]["ANLABBR"].ToString().ToUpperInvariant();
                            Sample theSample = TheSIMC.SampGroup.Samps.GetItem(StrSampleNo);
                            if (theSample != null)
                            {
                                AssignedAnalysis theAnalysis = theSample.Analyses.FirstOrDefault(theAnl => (theAnl.AnalysisCode.Equals(StrAnalysisCode) == true ? true : false));
                                int analysisIndex = (theAnalysis != null) ? theSample.Analyses.IndexOf(theAnalysis) : -1;
                                if (analysisIndex != -1)
                                {
                                    ComponentAnalyte theComponentAnalyte = theAnalysis.Analytes.FirstOrDefault(theComp => (theComp.AnlAbbr.Equals(StrAnlAbbr) == true ? true : false));
                                    StrAnlName = (theComponentAnalyte != null) ? theComponentAnalyte.AnalyteName : string.Empty;
                                }
                            }
                        }
                    }

                    DataRow theDataRow = theDataRows[i];
                    string strOutAnlName = string.Empty;
                    string sampleStatus = string.Empty;
                    int sampleIndex, analysisIdx, analyteIndex, analysisStatus;
                    // GetIndexes resolves the row to positions in TheSIMC and may add an analysis
                    // or analyte as a side effect. A -1 in any index means the row is not posted;
                    // it is only counted for progress.
                    GetIndexes(StrSampleNo, StrAnalysisCode, StrAnlName, StrAnlAbbr, out sampleIndex, out analysisIdx, out analyteIndex, out analysisStatus, out strOutAnlName, out sampleStatus);

                    if ((sampleIndex != -1) && (analysisIdx != -1) && (analyteIndex != -1))
                    {
                        // Stored in the shared properties before LoadDataFromFile runs for this
                        // row.
                        SampleIndex = sampleIndex;
                        AnalysisIndex = analysisIdx;
                        AnalyteIndex = analyteIndex;
                        AnalysisStatus = analysisStatus;
                        SampleStatus = sampleStatus;

                        // A sample is locked only when locking is on, a validating user is
                        // recorded, the status contains V, R or B, and the user lacks the override
                        // privilege; e.g. status "VR" with a ValUser set is skipped, but the same
                        // status with an empty ValUser is not.
                        bool isLockedSample = LockValidSamps == true
                            && string.IsNullOrEmpty(TheSIMC.SampGroup.Samps[sampleIndex].ValUser) == false && TheSIMC.SampGroup.Samps[sampleIndex].SStatus.IndexOfAny(new char[] { 'V', 'R', 'B' }) > -1 && IsSampleLockOverRideprivilege == false;

                        if (!isLockedSample)
                        {
                            if (!string.IsNullOrEmpty(strOutAnlName))
                                StrAnlName = strOutAnlName;

                            // With NOCHANGE set, only analyses whose status is 0 or below take new
                            // results; without it every matched row is posted.
                            if (!Parameters.NOCHANGE || AnalysisStatus <= 0)
                            {
                                if (theDataRow.Table.Columns.Contains("REPNO") == true)
                                {
                                    int.TryParse(Convert.ToString(theDataRow["REPNO"]), out replicateNumber);
                                    bool nextFreeNumberProblem = false;

                                    string theSampleXML = GetReplicateXML(StrSampleNo, StrAnalysisCode, StrAnlName);
                                    if (!String.IsNullOrEmpty(theSampleXML))
                                    {
                                        LWReplicateMgmtLibrary.ReplicateInformation theRepData = new LWReplicateMgmtLibrary.ReplicateInformation();
                                        theRepData.LoadFromXml(theSampleXML);
                                        // A REPNO at or past the next free replicate id needs a
                                        // new replicate; e.g. with NextReplicateID 3, REPNO 3 or 4
                                        // needs one and REPNO 2 does not.
                                        nextFreeNumberProblem = (theRepData.TheReplicates.NextReplicateID <= replicateNumber);
                                    }

                                    // Without the ADD_REPLICATE privilege such rows are skipped
                                    // and counted, so one log entry after the loop covers all of
                                    // them.
                                    if (nextFreeNumberProblem && !cmnFunctions.IsPrivilegeAvailable(LogonInfo.UserID, "ADD_REPLICATE"))
                                    {
                                        replicateNotSaveCount++;
                                        continue;
                                    }
                                }

                                // When INTERIM is set, the row is also recorded through
                                // AddToInterimFile after it is loaded.
                                LoadDataFromFile(i, theDataRow);
                                if (Parameters.INTERIM == true)
                                    AddToInterimFile();
                            }
                        }
                    }

                    progressCounter = progressCounter + 1;
                    // Convert.ToInt32 rounds half to even: at 0.475 per row, row 100 gives 47.5,
                    // reported as 5 + 48 = 53.
                    int perccount = Convert.ToInt32(counterAdd * progressCounter);
                    worker.ReportProgress(5 + perccount);
                }

                if (replicateNotSaveCount > 0)
                {
                    // Written once per batch, not once per skipped row.
                    LWErrorHandler.LogErrorToDB(I18N.GetLocalText(I18N.ResourceFiles.LWApplications, "Add replicate privilege is not granted hence replicate row(s) will not be saved."), Error.SECURITY_LEVEL.FATAL.ToString(), Error.LOG_TYPE.DATABASE.ToString(), "POSTRESULT6", "POSTRESULT6", "6.8", "ExcelPostResults", "PostResultInBatchToDatabase");
                }

                // Saving happens once per batch, after every row has been applied. A failure here
                // reaches the catch like any row failure.
                SaveChangesToDatabase(worker);
            }
            catch (Exception ex)
            {
                // Only files with SIDN, ACODE and ANLNAME columns get a per-row error entry. The
                // row is found through the fields, which still hold the failing row's values.
                if (theDataRows != null && theDataRows.Length > 0 && theDataRows[0].Table.Columns.Contains("SIDN") && theDataRows[0].Table.Columns.Contains("ACODE") && theDataRows[0].Table.Columns.Contains("ANLNAME"))
                {
                    DataRow dataRow = theDataRows.FirstOrDefault(p => (Convert.ToString(p["SIDN"]).Equals(StrSampleNo) && Convert.ToString(p["ACODE"]).Equals(StrAnalysisCode) && Convert.ToString(p["ANLNAME"]).Equals(StrAnlName) == true ? true : false));
                    if (dataRow != null)
                    {
                        // FileLineNumber is the zero-based table index plus two, so the first data
                        // row reports 2.
                        int rowNumber = TheDataTable.Rows.IndexOf(dataRow);
                        // One entry per sample, analysis code and analyte; a repeat keeps the
                        // first reason recorded.
                        MessageInformation rec = ErrorList.FirstOrDefault(p => (p.SampNo.Equals(StrSampleNo) && p.ACode.Equals(StrAnalysisCode) && p.Analyte.Equals(StrAnlName) ? true : false));
                        if (rec == null)
                        {
                            ErrorList.Add(new MessageInformation() { SampNo = StrSampleNo, ACode = StrAnalysisCode, Analyte = StrAnlName, ErrorReason = ex.Message, FileLineNumber = (rowNumber + 2).ToString() });
                        }
                    }
                }
                // Rethrown so PostResultsToDatabase logs it and stops the remaining batches.
                throw ex;
            }
        }

        /// <summary>
        /// Maps a row's sample number, analysis code and analyte name or abbreviation to indexes
        /// into TheSIMC, using -1 for anything not found. It also returns the sample status, the
        /// analysis status and the analyte name the row should use. It returns early once an
        /// existing analysis is matched with a name or abbreviation; otherwise it may add the
        /// analysis.
        /// </summary>
        private void GetIndexes(string strSampleNo, string strAnalysisCode, string strAnlName, string strAnlAbbr, out int sampleIndex, out int analysisIndex, out int analyteIndex, out int analysisStatus, out string strOutAnlName, out string sampleStatus)
        {
            strOutAnlName = string.Empty;
            sampleIndex = analysisIndex = -1;
            // Starts at -1 when the file names analytes, so a name must match. With neither an
            // ANLNAME nor an ANLABBR column, the analysis itself is the target and 0 stands.
            analyteIndex = (TheDataTable.Columns.Contains("ANLNAME") || TheDataTable.Columns.Contains("ANLABBR")) ? -1 : 0;
            analysisStatus = 0;
            sampleStatus = "";
            sampleIndex = TheSIMC.SampGroup.Samps.IndexOf(TheSIMC.SampGroup.Samps.GetItem(strSampleNo));
            if (sampleIndex > -1)
            {
                sampleStatus = TheSIMC.SampGroup.Samps[sampleIndex].SStatus;
                AssignedAnalysis theAnalysis = TheSIMC.SampGroup.Samps[sampleIndex].Analyses.FirstOrDefault(theAnl => (theAnl.AnalysisCode.Equals(strAnalysisCode) == true ? true : false));
                analysisIndex = (theAnalysis != null) ? TheSIMC.SampGroup.Samps[sampleIndex].Analyses.IndexOf(theAnalysis) : -1;
                analysisStatus = (theAnalysis != null) ? theAnalysis.Status : 0;
            }
            else
            {
                // A sample missing from the batch's loaded samples is listed once, however many
                // rows name it.
                if (!FailureSampleList.Contains(strSampleNo))
                {
                    FailureSampleList.Add(strSampleNo);
                }
            }

            // Codes without a leading $ are addressed at analyte index 0, whatever analyte the
            // file gives.
            if (!strAnalysisCode.StartsWith("$"))
                analyteIndex = 0;

            if (sampleIndex > -1 && analysisIndex > -1 && analyteIndex == 0)
            {
                // For those codes, the analysis name replaces the file's analyte name and is
                // passed back, so the caller posts under it.
                strAnlName = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisName;
                strOutAnlName = strAnlName;
            }

            if (analysisIndex > -1)
            {
                // Reached only with a name or abbreviation. With both empty, the analysis is
                // treated as unmatched and control falls through to the add-analysis step below.
                if (!string.IsNullOrEmpty(strAnlName) || !string.IsNullOrEmpty(strAnlAbbr))
                {
                    // Up to three tries, each case-insensitive: the name against analyte names,
                    // the abbreviation against abbreviations, then the name against abbreviations;
                    // e.g. a file name "pH" matches an analyte whose abbreviation is "PH" on the
                    // third try.
                    ComponentAnalyte theComponentAnalyte = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.FirstOrDefault(theComp => (theComp.AnalyteName.ToUpperInvariant().Equals(strAnlName.ToUpperInvariant()) == true ? true : false));
                    if (theComponentAnalyte == null)
                    {
                        if (!string.IsNullOrEmpty(strAnlAbbr))
                            theComponentAnalyte = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.FirstOrDefault(theComp => (theComp.AnlAbbr.ToUpperInvariant().Equals(strAnlAbbr.ToUpperInvariant()) == true ? true : false));

                        if (theComponentAnalyte == null && !string.IsNullOrEmpty(strAnlName))
                            theComponentAnalyte = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.FirstOrDefault(theComp => (theComp.AnlAbbr.ToUpperInvariant().Equals(strAnlName.ToUpperInvariant()) == true ? true : false));
                    }

                    analyteIndex = (theComponentAnalyte != null) ? TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.IndexOf(theComponentAnalyte) : -1;
                    if (analyteIndex == -1)
                    {
                        // Analyses that allow ad hoc analytes get a new one named from the row,
                        // with one result holding one replicate result. It is then found again by
                        // exact, case-sensitive name to get its index.
                        if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AddComponentAnalyte_AddHoc == true)
                        {
                            ComponentResults outResults = new ComponentResults(TheSIMC.TheUserInfo, TheSIMC.TheConnection);
                            ComponentResult theResult = new ComponentResult(TheSIMC.TheUserInfo, TheSIMC.TheConnection);

                            theResult.TheReplicateResults.Add(new ReplicateResult(TheSIMC.TheUserInfo, TheSIMC.TheConnection));
                            outResults.Add(theResult);

                            ComponentAnalyte myComponent = new ComponentAnalyte();
                            myComponent.ACode = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode;
                            myComponent.AnalyteName = strAnlName;
                            myComponent.Results = outResults;
                            myComponent.AnalyteName = strAnlName;
                            TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.Add(myComponent);

                            theComponentAnalyte = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.FirstOrDefault(theComp => (theComp.AnalyteName.Equals(strAnlName) == true ? true : false));
                            analyteIndex = (theComponentAnalyte != null) ? TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.IndexOf(theComponentAnalyte) : -1;
                        }
                        else
                        {
                            if (strAnalysisCode.StartsWith("$"))
                            {
                                // A $ code whose analyte can't be matched is recorded once as
                                // sample|code|analyte and keeps index -1.
                                if (!FailureAnalysisList.Contains(TheSIMC.SampGroup.Samps[sampleIndex].SampNo + "|" + TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode + "|" + strAnlName))
                                {
                                    FailureAnalysisList.Add(TheSIMC.SampGroup.Samps[sampleIndex].SampNo + "|" + TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode + "|" + strAnlName);
                                }
                            }
                            else
                            {
                                // Other codes fall back to the analysis itself at index 0.
                                strAnlName = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisName;
                                analyteIndex = 0;
                                if (theComponentAnalyte != null)
                                {
                                    strOutAnlName = theComponentAnalyte.AnalyteName;
                                    analyteIndex = 0;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Both the shared field and the out value take the analyte's stored
                        // spelling rather than the file's.
                        StrAnlName = theComponentAnalyte.AnalyteName;
                        strOutAnlName = theComponentAnalyte.AnalyteName;
                    }
                    return;
                }
            }

            // Adding the analysis needs a loaded sample, the sample modify privilege, the ADDTEST
            // setting and AddAnalysisCheck to agree. If any of these fails, a found sample gets a
            // failure entry below.
            if (sampleIndex > -1 && IsSampleModifyprivilege == true && Parameters.ADDTEST == true && AddAnalysisCheck(strAnalysisCode) == true)
            {
                TheSIMC.SampGroup.Samps[sampleIndex].Analyses.Add(strAnalysisCode);
                AssignedAnalysis theAssignedAnalysis = TheSIMC.SampGroup.Samps[sampleIndex].Analyses.FirstOrDefault(p => (p.AnalysisCode.Equals(strAnalysisCode) == true ? true : false));
                analysisIndex = TheSIMC.SampGroup.Samps[sampleIndex].Analyses.IndexOf(theAssignedAnalysis);
                // Analyte index after the add: with ANLNAME, $ codes look up the row's name
                // case-insensitively and other codes use 0; with ANLABBR the abbreviation decides;
                // with neither column the 0 set at the start stays.
                if (TheDataTable.Columns.Contains("ANLNAME"))
                {
                    if (strAnalysisCode.StartsWith("$"))
                    {
                        ComponentAnalyte compAnalyte = theAssignedAnalysis.Analytes.FirstOrDefault(p => (p.AnalyteName.ToUpperInvariant().Equals(strAnlName.ToUpperInvariant()) == true ? true : false));
                        analyteIndex = theAssignedAnalysis.Analytes.IndexOf(compAnalyte);
                    }
                    else
                    {
                        analyteIndex = 0;
                    }
                }
                else if (TheDataTable.Columns.Contains("ANLABBR"))
                {
                    ComponentAnalyte theComponentAnalyte = theAssignedAnalysis.Analytes.FirstOrDefault(p => (p.AnlAbbr.ToUpperInvariant().Equals(strAnlAbbr.ToUpperInvariant()) == true ? true : false));
                    analyteIndex = theAssignedAnalysis.Analytes.IndexOf(theComponentAnalyte);
                }

                // A newly added analysis gets its due dates computed and a schedule update queued,
                // and sample specs are assigned when SaveSampSpecs is set.
                LWSIMCServer.LWDueDateEngine.DueDateEngine theDueDateEngine = new LWSIMCServer.LWDueDateEngine.DueDateEngine(TheSIMC.TheUserInfo, TheConnection);
                theDueDateEngine.ComputeDueDatesForAnalysis(TheSIMC.SampGroup, TheSIMC.SampGroup.Samps[sampleIndex].SampNo, strAnalysisCode);

                ThePsScheduleUpdates.AddToPSUpdate(strSampleNo, strAnalysisCode);

                if (SaveSampSpecs)
                {
                    AssignSampSpecs(strSampleNo, theAssignedAnalysis);
                }
            }
            else
            {
                if (sampleIndex != -1)
                {
                    // This key has no analyte part, unlike the $ failures above, so the same list
                    // holds both formats.
                    if (!FailureAnalysisList.Contains(TheSIMC.SampGroup.Samps[sampleIndex].SampNo + "|" + strAnalysisCode))
                    {
                        FailureAnalysisList.Add(TheSIMC.SampGroup.Samps[sampleIndex].SampNo + "|" + strAnalysisCode);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Treats two DataRows as equal when one named column has the same text, for LINQ methods that
    /// accept an IEqualityComparer.
    /// </summary>
    class MyComparer : IEqualityComparer<DataRow>
    {
        private string columnName = string.Empty;

        public MyComparer(string colName)
        {
            this.columnName = colName;
        }

        /// <summary>
        /// The same row, or two null rows, are equal; a null against a row is not. DBNull cells
        /// compare as empty text.
        /// </summary>
        public bool Equals(DataRow x, DataRow y)
        {
            //Check whether the compared objects reference the same data.
            if (Object.ReferenceEquals(x, y))
            {
                return true;
            }

            //Check whether any of the compared objects is null.
            if (x == null || y == null)
            {
                return false;
            }

            //Check whether the datarow properties are equal.
            return x[columnName].ToString().Equals(y[columnName].ToString());
        }

        /// <summary>
        /// Hashes the cell value itself rather than its text; a null row gives 0.
        /// </summary>
        public int GetHashCode(DataRow obj)
        {
            //Check whether the object is null.
            if (obj == null)
            {
                return 0;
            }

            if (obj[columnName] != null)
            {
                return obj[columnName].GetHashCode();
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// One row-level failure for the error list, identified by sample number, analysis code and
    /// analyte.
    /// </summary>
    public class MessageInformation
    {
        public string SampNo { get; set; }

        public string ACode { get; set; }

        public string Analyte { get; set; }

        public string ErrorReason { get; set; }

        public string FileLineNumber { get; set; }

        /// <summary>
        /// Every property starts as an empty string, so lookups like the one in
        /// PostResultInBatchToDatabase can call Equals on them without a null check.
        /// </summary>
        public MessageInformation()
        { 
            SampNo = string.Empty;
            ACode = string.Empty;
            Analyte = string.Empty;
            ErrorReason = string.Empty;
            FileLineNumber = string.Empty;
        }
    }

    /// <summary>
    /// Run settings held in static fields and read by the posting code. Values persist for the life
    /// of the process until they are overwritten.
    /// </summary>
    public static class Parameters
    {
        static string strPwd = string.Empty;
        public static string Password { get { return strPwd; } set { strPwd = value; } }

        static string strUsr = string.Empty;
        public static string User { get { return strUsr; } set { strUsr = value; } }

        static string strDatabaseName = string.Empty;
        public static string DatabaseName { get { return strDatabaseName; } set { strDatabaseName = value; } }

        static string strDatabaseType = string.Empty;
        public static string DatabaseType { get { return strDatabaseType; } set { strDatabaseType = value; } }

        static string strInputFileSpec = string.Empty;
        public static string INFILE { get { return strInputFileSpec; } set { strInputFileSpec = value; } }

        static bool bAddtest = false;
        public static bool ADDTEST { get { return bAddtest; } set { bAddtest = value; } }

        static bool bNoChange = false;
        public static bool NOCHANGE { get { return bNoChange; } set { bNoChange = value; } }

        static bool bDelayAudit = false;
        public static bool DELAYAUDIT { get { return bDelayAudit; } set { bDelayAudit = value; } }

        static bool bNoCalc = false;
        public static bool NOCALC { get { return bNoCalc; } set { bNoCalc = value; } }

        static bool bAudit = true;
        public static bool AUDIT { get { return bAudit; } set { bAudit = value; } }

        static string strAuditReason = "Audited in Silent mode";
        public static string AuditReason { get { return strAuditReason; } set { strAuditReason = value; } }

        static bool bOwnership = false;
        public static bool OWNERSHIP { get { return bOwnership; } set { bOwnership = value; } }

        static string strInformat = "EXCEL";
        public static string INFORMAT { get { return strInformat; } set { strInformat = value; } }

        static int userID = 0;
        public static int UserID { get { return userID; } set { userID = value; } }

        static bool bInterim = false;
        public static bool INTERIM { get { return bInterim; } set { bInterim = value; } }

        static bool bDisplay = false;
        public static bool DISPLAY { get { return bDisplay; } set { bDisplay = value; } }

        static bool bLOGACTIVE = false;
        public static bool LOGACTIVE { get { return bLOGACTIVE; } set { bLOGACTIVE = value; } }

        static int iLanguageId = 1;
        public static int LanguageId { get { return iLanguageId; } set { iLanguageId = value; } }

        static bool bNORESULTCOND = false;
        public static bool NORESULTCOND { get { return bNORESULTCOND; } set { bNORESULTCOND = value; } }

        static string strMSGTYP = string.Empty;
        public static string MSGTYPE { get { return strMSGTYP; } set { strMSGTYP = value; } }

        static string maxSamplesToProcessInBatch = string.Empty;
        /// <summary>
        /// The empty default is not "ALL", so it reaches Convert.ToInt32 in PostResultsToDatabase.
        /// Set it to "ALL" or a whole number first, or the run ends in the error log.
        /// </summary>
        public static string MaxSamplesToProcess { get { return maxSamplesToProcessInBatch; } set { maxSamplesToProcessInBatch = value; } }

        static bool useFileDateTimeStampForAnlDate = true;
        public static bool UseFileDateTimeStampForAnlDate { get { return useFileDateTimeStampForAnlDate; } set { useFileDateTimeStampForAnlDate = value; } }

        static string postProgram = string.Empty;
        public static string POSTPROGRAM { get { return postProgram; } set { postProgram = value; } }

        static bool replicateXML = false;
        public static bool ReplicateXML { get { return replicateXML; } set { replicateXML = value; } }

        static string replicateXmlFileName = string.Empty;
        public static string ReplicateXMLFilePath { get { return replicateXmlFileName; } set { replicateXmlFileName = value; } }

        static string nonReplicateCSVFilePath = string.Empty;
        public static string NonReplicateCSVFilePath { get { return nonReplicateCSVFilePath; } set { nonReplicateCSVFilePath = value; } }
    }
}
