/*
 * Posts analysis results read from a file into the sample data held by TheSIMC, either all at once
 * or in batches of sorted sample IDs. PostResultsToDatabase reads the file, builds the distinct
 * SIDN list and hands each batch's rows to PostResultInBatchToDatabase. That method reloads
 * TheSIMC with the batch's samples and fills TheOldSIMC from its XML. For each row it resolves
 * sample, analysis and analyte positions through GetIndexes, which may add analyses or ad hoc
 * analytes and records misses in the failure lists. The shared Str* fields and index properties
 * carry each row's identity into LoadDataFromFile and the error handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using LWSIMCServer;

namespace PRILETOR.PostResults6Lib
{
    class POSTMCROPostResults : PostResults
    {
        #region PostMCRO Post Results Method 

        public override void PostResultsToDatabase(BackgroundWorker worker, DoWorkEventArgs workerArgs, string fileName)
        {
            #region Post Results To Database

            try
            {
                worker.ReportProgress(0);
                ReadFile(fileName);
                SetDistinctSampleValues(TheDataTable, "SIDN");
                FillRLSMPANLTable();

                // The progress report at 5 carries two strings: the count of distinct samples,
                // then the count of file rows.
                List<string> statusMessage = new List<string>();
                statusMessage.Add(SampArray.Length.ToString());
                statusMessage.Add(TheDataTable.Rows.Count.ToString());
                worker.ReportProgress(5, statusMessage);

                worker.ReportProgress(10, new List<string> { "Loading samples..." });
                var campletedrecord = 0;
                // Spreads 95 progress points over all rows. For example, 200 rows give 0.475 per
                // row. An empty table makes this decimal division throw, so the catch below logs
                // it and nothing is posted.
                var addvalue = (decimal)95 / (decimal)TheDataTable.Rows.Count;

                // Any value other than "ALL" must parse as an integer, or Convert.ToInt32 throws
                // and the whole post is logged as failed.
                if (Parameters.MaxSamplesToProcess != "ALL")
                {
                    // Sorting makes each batch's first and last entries its lowest and highest
                    // IDs, which the range filter below depends on.
                    Array.Sort(SampArray);
                    var batch = Convert.ToInt32(Parameters.MaxSamplesToProcess);
                    // If there are no samples, no branch runs and nothing is posted. A last
                    // batch smaller than 'batch' is still posted.
                    if (SampArray.Length > 0)
                    {
                        var loopCount = 0;
                        while (loopCount < SampArray.Length)
                        {
                            var tempSampArray = new List<string>();
                            var count = 0;
                            // The do-while always takes at least one sample. For example, 7
                            // samples with a batch of 3 give batches of 3, 3 and 1. A batch size
                            // of 0 or less never equals count, so all samples go into one batch.
                            do
                            {
                                tempSampArray.Add(SampArray[loopCount + count]);
                                count = count + 1;
                            } while (count != batch && (loopCount + count) < SampArray.Length);

                            DataRow[] filterTable = null;
                            if (TheDataTable.Columns.Contains("SIDN"))
                            {
                                // Selects every row whose SIDN lies between the batch's first and
                                // last IDs.
                                filterTable = TheDataTable.Select("SIDN >= '" + tempSampArray[0] + "' AND SIDN <= '" + tempSampArray[tempSampArray.Count - 1] + "'");
                            }
                            // Without a SIDN column the batch is skipped, but loopCount still
                            // advances, so the loop ends.
                            if (filterTable != null)
                            {
                                // The counter is passed by ref so progress keeps rising across
                                // batches instead of restarting at each one.
                                PostResultInBatchToDatabase(worker, ref campletedrecord, addvalue, tempSampArray.ToArray(), filterTable);
                            }

                            loopCount = loopCount + count;
                        }
                    }
                }
                else
                {
                    // Select() with no filter returns every row, posted as a single batch against
                    // all samples.
                    DataRow[] filterTable = TheDataTable.Select();
                    PostResultInBatchToDatabase(worker, ref campletedrecord, addvalue, SampArray, filterTable);
                }
            }
            catch (Exception ex)
            {
                // Catches exceptions rethrown from a batch, so a failure stops any later batches
                // from being attempted.
                ErrorLogger.Instance().LogError(ex);
            }
            finally
            {
                // LogPR6 runs whether posting finished, stopped early or failed.
                LogPR6();
            }

            #endregion
        }

        /// <summary>
        /// Posts one batch: it loads the batch's samples, applies each matching row, then saves
        /// once. On failure it records the offending row in ErrorList and rethrows.
        /// </summary>
        private void PostResultInBatchToDatabase(BackgroundWorker worker, ref int progressCounter, decimal counterAdd, string[] sampleCollection, DataRow[] theDataRows)
        {
            string tempsamplestatus;
            try
            {
                // Both sample collections are cleared so that only this batch's samples can be
                // matched.
                TheSIMC.SampGroup.Samps.Clear();
                TheOldSIMC.SampGroup.Samps.Clear();

                TheSIMC.LoadAnalysisResults(sampleCollection);
                // TheOldSIMC is filled from TheSIMC's XML before any row changes TheSIMC, so it
                // reflects the state as loaded.
                TheOldSIMC.LoadFromXML(TheSIMC.SaveAsXML());

                for (int index = 0; index < theDataRows.Length; index++)
                {
                    // Sample number and analysis code are upper-cased for matching. The analyte
                    // name is kept as written.
                    StrSampleNo = theDataRows[index]["SIDN"].ToString().ToUpperInvariant();
                    StrAnalysisCode = theDataRows[index]["ACODE"].ToString().ToUpperInvariant();

                    // Without an ANLNAME column the name is empty, and GetIndexes then matches on
                    // the analysis name instead.
                    StrAnlName = TheDataTable.Columns.Contains("ANLNAME") ? theDataRows[index]["ANLNAME"].ToString() : string.Empty;

                    var tempRow = theDataRows[index];
                    int sampleIndex, analysisIndex, analyteIndex, analysisStatus;
                    // strAnlName is passed by value, so a name GetIndexes fills in does not change
                    // StrAnlName.
                    GetIndexes(StrSampleNo, StrAnalysisCode, StrAnlName, out sampleIndex, out analysisIndex, out analyteIndex, out analysisStatus, out tempsamplestatus);

                    // Rows that miss any index are not loaded, but they still count toward
                    // progress.
                    if (sampleIndex != -1 && analysisIndex != -1 && analyteIndex != -1)
                    {
                        // The shared index properties are set before LoadDataFromFile and
                        // AddToInterimFile run for this row.
                        SampleIndex = sampleIndex;
                        AnalysisIndex = analysisIndex;
                        AnalyteIndex = analyteIndex;
                        AnalysisStatus = analysisStatus;
                        LoadDataFromFile(index, tempRow);
                        if (Parameters.INTERIM)
                        {
                            AddToInterimFile();
                        }
                    }
                    progressCounter = progressCounter + 1;
                    // For example, with 0.475 per row, row 100 gives 47.5, which Convert.ToInt32
                    // rounds to the even 48. That reports 53.
                    var progressValue = Convert.ToInt32(counterAdd * progressCounter);
                    worker.ReportProgress(5 + progressValue, new List<string> { "Loading samples..." });
                }

                // One save per batch, after all its rows are applied.
                SaveChangesToDatabase(worker);
            }
            catch (Exception ex)
            {
                // An error entry is made only when the rows carry all three key columns, so a file
                // without ANLNAME gets no entry.
                if (theDataRows != null
                    && theDataRows.Length != 0
                    && theDataRows[0].Table.Columns.Contains("SIDN")
                    && theDataRows[0].Table.Columns.Contains("ACODE")
                    && theDataRows[0].Table.Columns.Contains("ANLNAME"))
                {

                    // Finds the row whose values equal the last Str* values. That is the row in
                    // progress, or the batch's final row if the save failed. SIDN and ACODE are
                    // compared against upper-cased fields, so lower-case values in the file find
                    // no row.
                    var dataRow = theDataRows.FirstOrDefault(p => Convert.ToString(p["SIDN"]).Equals(StrSampleNo)
                                                                && Convert.ToString(p["ACODE"]).Equals(StrAnalysisCode)
                                                                && Convert.ToString(p["ANLNAME"]).Equals(StrAnlName));

                    if (dataRow != null)
                    {
                        int rowID = TheDataTable.Rows.IndexOf(dataRow);
                        // Only one error entry is kept per sample, analysis and analyte
                        // combination.
                        if (ErrorList.FirstOrDefault(p => p.SampNo.Equals(StrSampleNo)
                                                       && p.ACode.Equals(StrAnalysisCode)
                                                       && p.Analyte.Equals(StrAnlName)) == null)
                        {
                            ErrorList.Add(new MessageInformation
                            {
                                SampNo = StrSampleNo,
                                ACode = StrAnalysisCode,
                                Analyte = StrAnlName,
                                ErrorReason = ex.Message,
                                FileLineNumber = (rowID + 2).ToString()
                            });
                        }
                    }
                }
                throw ex;
            }
        }

        /// <summary>
        /// Resolves a row to positions in TheSIMC. Each out index is -1 when not found. It may add
        /// a missing analysis or analyte when settings allow, and it records misses in
        /// FailureSampleList or FailureAnalysisList.
        /// </summary>
        private void GetIndexes(string strSampleNo, string strAnalysisCode, string strAnlName, out int sampleIndex, out int analysisIndex, out int analyteIndex, out int analysisStatus, out string sampleStatus)
        {
            sampleIndex = analysisIndex = -1;
            // The analyte index starts at 0 when the file has no ANLNAME column, and at -1 when it
            // does.
            analyteIndex = TheDataTable.Columns.Contains("ANLNAME") ? -1 : 0;
            analysisStatus = 0;

            #region Get Sample Index

            // The sample is looked up by number within the loaded batch. A negative result is
            // treated as not found.
            sampleIndex = TheSIMC.SampGroup.Samps.IndexOf(TheSIMC.SampGroup.Samps.GetItem(strSampleNo));
            sampleStatus = "";
            if (sampleIndex > -1)
            {
                sampleStatus = TheSIMC.SampGroup.Samps[sampleIndex].SStatus;
                var ana = TheSIMC.SampGroup.Samps[sampleIndex].Analyses.FirstOrDefault(theAnl => theAnl.AnalysisCode.Equals(strAnalysisCode) ? true : false);
                analysisIndex = ana != null ? TheSIMC.SampGroup.Samps[sampleIndex].Analyses.IndexOf(ana) : -1;
                analysisStatus = ana != null ? ana.Status : 0;
            }
            else
            {
                // An unmatched sample number is listed once, however many rows refer to it.
                if (FailureSampleList.Contains(strSampleNo) == false)
                    FailureSampleList.Add(strSampleNo);
            }

            #endregion

            // An empty analyte name falls back to the analysis name, so single-analyte analyses
            // match without ANLNAME.
            if (sampleIndex > -1 && analysisIndex > -1 && String.IsNullOrEmpty(strAnlName))
            {
                strAnlName = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisName;
            }

            if (analysisIndex > -1 && !String.IsNullOrEmpty(strAnlName))
            {
                var compA = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.FirstOrDefault(theComp => theComp.AnalyteName.Equals(strAnlName) ? true : false);
                analyteIndex = compA != null ? TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.IndexOf(compA) : -1;
                if (analyteIndex == -1)
                {
                    // If the analysis allows ad hoc analytes, a new one is built with one
                    // component result holding one replicate result, then appended.
                    if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AddComponentAnalyte_AddHoc)
                    {
                        var comRes = new ComponentResults(TheSIMC.TheUserInfo, TheSIMC.TheConnection);
                        var compRes = new ComponentResult(TheSIMC.TheUserInfo, TheSIMC.TheConnection);
                        compRes.TheReplicateResults.Add(new ReplicateResult(TheSIMC.TheUserInfo, TheSIMC.TheConnection));
                        comRes.Add(compRes);

                        var comp = new ComponentAnalyte();
                        comp.ACode = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode;
                        comp.AnalyteName = strAnlName;
                        comp.Results = comRes;
                        comp.AnalyteName = strAnlName;

                        TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.Add(comp);

                        // The new analyte is looked up again by name to get its index.
                        compA = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.FirstOrDefault(theComp => theComp.AnalyteName.Equals(strAnlName) ? true : false);
                        analyteIndex = compA != null ? TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.IndexOf(compA) : -1;
                    }
                    else
                    {
                        // A missing analyte is listed once, under the key
                        // "SampNo|ACode|AnalyteName".
                        if (FailureAnalysisList.Contains(TheSIMC.SampGroup.Samps[sampleIndex].SampNo + "|"
                                                        + TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode + "|"
                                                        + strAnlName) == false)
                        {
                            FailureAnalysisList.Add(TheSIMC.SampGroup.Samps[sampleIndex].SampNo + "|"
                                                  + TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode + "|"
                                                  + strAnlName);
                        }
                    }
                }
            }
            else if (sampleIndex > -1 && IsSampleModifyprivilege && Parameters.ADDTEST && AddAnalysisCheck(strAnalysisCode))
            {
                // This is reached only when the sample exists, the analysis is absent, the user
                // has modify privilege, ADDTEST is set and AddAnalysisCheck passes. The analysis
                // is added by code and then found again by code.
                TheSIMC.SampGroup.Samps[sampleIndex].Analyses.Add(strAnalysisCode);

                var anaTe = TheSIMC.SampGroup.Samps[sampleIndex].Analyses.FirstOrDefault(p => p.AnalysisCode.Equals(strAnalysisCode));

                analysisIndex = TheSIMC.SampGroup.Samps[sampleIndex].Analyses.IndexOf(anaTe);
                if (String.IsNullOrEmpty(strAnlName))
                {
                    strAnlName = anaTe.AnalysisName;
                }
                var comp = anaTe.Analytes.FirstOrDefault(p => p.AnalyteName.Equals(strAnlName));
                analyteIndex = anaTe.Analytes.IndexOf(comp);
                if (analyteIndex == -1)
                {
                    // The same ad hoc analyte creation as above, applied to the newly added
                    // analysis.
                    if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AddComponentAnalyte_AddHoc)
                    {
                        var comRes = new ComponentResults(TheSIMC.TheUserInfo, TheSIMC.TheConnection);
                        var compRes = new ComponentResult(TheSIMC.TheUserInfo, TheSIMC.TheConnection);
                        compRes.TheReplicateResults.Add(new ReplicateResult(TheSIMC.TheUserInfo, TheSIMC.TheConnection));
                        comRes.Add(compRes);

                        var comp2 = new ComponentAnalyte();
                        comp2.ACode = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode;
                        comp2.AnalyteName = strAnlName;
                        comp2.Results = comRes;
                        comp2.AnalyteName = strAnlName;

                        TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.Add(comp2);

                        comp = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.FirstOrDefault(theComp => theComp.AnalyteName.Equals(strAnlName) ? true : false);
                        analyteIndex = comp != null ? TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.IndexOf(comp) : -1;
                    }
                    else
                    {
                        if (FailureAnalysisList.Contains(TheSIMC.SampGroup.Samps[sampleIndex].SampNo + "|"
                                                        + TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode + "|"
                                                        + strAnlName) == false)
                        {
                            FailureAnalysisList.Add(TheSIMC.SampGroup.Samps[sampleIndex].SampNo + "|"
                                                  + TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode + "|"
                                                  + strAnlName);
                        }
                    }
                }
                // Records a schedule update for the sample and the newly added analysis code.
                ThePsScheduleUpdates.AddToPSUpdate(strSampleNo, strAnalysisCode);

                // When SaveSampSpecs is set, the new analysis gets sample specs assigned.
                if (SaveSampSpecs)
                {
                    AssignSampSpecs(strSampleNo, anaTe);
                }
            }
            else if (sampleIndex != -1)
            {
                // The analysis is missing and cannot be added. It is listed under a two-part
                // "SampNo|ACode" key, unlike the three-part analyte key.
                if (FailureAnalysisList.Contains(TheSIMC.SampGroup.Samps[sampleIndex].SampNo + "|" + strAnalysisCode) == false)
                    FailureAnalysisList.Add(TheSIMC.SampGroup.Samps[sampleIndex].SampNo + "|" + strAnalysisCode);
            }
        }
       
        #endregion
    }
}
