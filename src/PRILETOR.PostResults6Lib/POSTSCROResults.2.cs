/*
 * Posts result rows read from a file into sample records, either all at once or in batches of
 * sorted sample numbers. PostResultsToDatabase reads the file and builds the sample list and row
 * table. It then hands each batch's samples and matching rows to PostResultInBatchToDatabase,
 * which loads those samples, applies each row whose sample, analysis and analyte resolve through
 * GetIndexes, and saves. GetIndexes may also add a missing analysis, and it records unresolved
 * samples and sample-analysis pairs in failure lists. Progress runs from 0 to 5 during setup and
 * from 5 to 100 across the rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;
using LWBusinessLayer;
using LWCalculationEngine;
using LWCSVParser;
using LWPlatform;
using LWSIMCServer;
using System.Data.SqlClient;

namespace PRILETOR.PostResults6Lib
{
    internal class POSTSCROResults : PostResults
    {
        public override void PostResultsToDatabase(BackgroundWorker worker, DoWorkEventArgs workerArgs, string fileName)
        {
            try
            {
                worker.ReportProgress(0);
                ReadFile(fileName);
                SetDistinctSampleValues(TheDataTable, "SIDN");
                FillRLSMPANLTable();
                List<string> progressMessages = new List<string>();
                progressMessages.Add(SampArray.Length.ToString());
                progressMessages.Add(TheDataTable.Rows.Count.ToString());
                // Step 5 carries the sample count and then the row count, both as strings.
                worker.ReportProgress(5, progressMessages);
                int progressCounter = 0;
                // An empty file returns here; the finally block still runs LogPR6.
                if (TheDataTable.Rows.Count == 0)
                  return;
                // Each row adds an equal share of the remaining 95 points: with 200 rows each adds
                // 0.475, so the last row reaches 5 + 95 = 100.
                var counterAdd = (decimal)95 / (decimal)(TheDataTable.Rows.Count);
                if (Parameters.MaxSamplesToProcess != "ALL")
                {
                    // Sorting lets each batch be matched to its rows by one SIDN range, from its
                    // first sample to its last.
                    Array.Sort(SampArray);
                    int samplesPerBatch = Convert.ToInt32(Parameters.MaxSamplesToProcess);
                    // When there are fewer samples than the batch size, they are posted as one
                    // shorter batch.
                    if (SampArray.Length > 0)
                    {
                        int j = 0;
                        // i moves on by j, the number taken into the last batch: with 7 samples
                        // and a batch size of 3, the batches hold indexes 0-2, 3-5 and 6.
                        for (int i = 0; i < SampArray.Length; i += j)
                        {
                            List<string> theSampleCollection = new List<string>();
                            j = 0;
                            // The do-while always takes at least one sample, and j is already 1 at
                            // the first check, so a batch size of zero or less never stops it
                            // early and all samples form one batch.
                            do
                            {
                                theSampleCollection.Add(SampArray[i + j]);
                                j++;
                            } while (j != samplesPerBatch && (i + j) < SampArray.Length);

                            DataRow[] theDataRows = null;
                            if (TheDataTable.Columns.Contains("SIDN"))
                            {
                                // Quotes are doubled so that a quote inside a sample number cannot
                                // end the filter literal.
                                theDataRows = TheDataTable.Select("SIDN >= '" + EscapeFilterValue(theSampleCollection[0]) +
                                                                  "' AND SIDN <= '" + EscapeFilterValue(theSampleCollection[theSampleCollection.Count - 1]) + "'");
                            }

                            // Without an SIDN column no rows are selected, and every batch is
                            // skipped.
                            if (theDataRows != null)
                                PostResultInBatchToDatabase(worker, ref progressCounter, counterAdd, theSampleCollection.ToArray(), theDataRows);
                        }
                    }
                }
                else
                {
                    // With ALL, every row and every sample go through one call.
                    var theDataRows = TheDataTable.Select();
                    PostResultInBatchToDatabase(worker, ref progressCounter, counterAdd, SampArray, theDataRows);
                }
                
            }
            catch (Exception ex)
            {
                // A batch failure rethrown from PostResultInBatchToDatabase lands here, so batches
                // after the failing one are not posted.
                ErrorLogger.Instance().LogError(ex);
            }
            finally
            {
                LogPR6();
            }
        }

        private static string EscapeFilterValue(string value)
        {
            // Null becomes an empty string, and each single quote becomes two.
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Loads only the batch's samples, applies the rows that resolve and saves once at the end;
        /// progressCounter is passed by ref, so progress keeps climbing from one batch to the next.
        /// </summary>
        private void PostResultInBatchToDatabase(BackgroundWorker worker,ref int progressCounter,decimal counterAdd, string[] sampleCollection, DataRow[] theDataRows)
        {
            try
            {
                // Both sample groups are emptied so that samples from an earlier batch do not
                // remain.
                TheSIMC.SampGroup.Samps.Clear();
                TheOldSIMC.SampGroup.Samps.Clear();
                TheSIMC.LoadFromDatabase(sampleCollection);
                // TheOldSIMC gets a copy of the samples as loaded, taken before any row changes
                // TheSIMC.
                TheOldSIMC.LoadFromXML(TheSIMC.SaveAsXML());

                for (int i = 0; i < theDataRows.Length; i++)
                {
                    {
                        // The upper-cased values are kept in fields, and the catch block below
                        // uses them to find the row being handled.
                        StrSampleNo = theDataRows[i]["SIDN"].ToString().ToUpperInvariant();
                        StrAnalysisCode = theDataRows[i]["ACODE"].ToString().ToUpperInvariant();
                        
                        DataRow aRow = theDataRows[i];

                        int sampleIndex, analysisIndex, analyteIndex, analysisStatus;
                        GetIndexes(StrSampleNo, StrAnalysisCode, StrAnlName, out sampleIndex, out analysisIndex,
                                   out analyteIndex, out analysisStatus);

                        // A row is applied only when its sample, analysis and analyte all resolve;
                        // other rows are skipped but still counted for progress.
                        if (sampleIndex != -1 && analysisIndex != -1 && analyteIndex != -1)
                        {
                            SampleIndex = sampleIndex;
                            AnalysisIndex = analysisIndex;
                            AnalyteIndex = analyteIndex;
                            AnalysisStatus = analysisStatus;

                            LoadDataFromFile(i, aRow);
                            if (Parameters.INTERIM)
                                AddToInterimFile();
                        }

                        progressCounter++;
                        var progressValue = Convert.ToInt32(counterAdd * progressCounter);
                        worker.ReportProgress(5 + progressValue);
                    }
                }

                SaveChangesToDatabase(worker);
            }

            catch (Exception ex)
            {
                if (theDataRows != null && theDataRows.Length != 0 && 
                    theDataRows[0].Table.Columns.Contains("SIDN") && 
                    theDataRows[0].Table.Columns.Contains("ACODE") && 
                    theDataRows[0].Table.Columns.Contains("ANLNAME"))
                {
                    // Matches on the current sample, analysis code and analyte name fields, which
                    // hold the values of the last row handled when the failure happened.
                    var theDataRow = theDataRows.FirstOrDefault(p =>
                        Convert.ToString(p["SIDN"]).Equals(StrSampleNo)
                        && Convert.ToString(p["ACODE"]).Equals(StrAnalysisCode)
                        && Convert.ToString(p["ANLNAME"]).Equals(StrAnlName));

                    if (theDataRow != null)
                    {
                        int theLineNumber = TheDataTable.Rows.IndexOf(theDataRow);

                        var messageInformation =
                            ErrorList.FirstOrDefault(
                                p => p.SampNo.Equals(StrSampleNo) && p.ACode.Equals(StrAnalysisCode));

                        // Only the first error for each sample and analysis code is kept.
                        if (messageInformation == null)
                        {
                            ErrorList.Add(new MessageInformation
                                              {
                                                  SampNo = StrSampleNo,
                                                  ACode = StrAnalysisCode,
                                                  Analyte = "",
                                                  ErrorReason = ex.Message,
                                                  FileLineNumber = (theLineNumber + 2).ToString()
                                              });
                        }

                    }
                }
                // Rethrowing ends this batch without saving and passes the error to the caller's
                // handler.
                throw;
            }
        }

        private void GetIndexes(string strSampleNo, string strAnalysisCode, string strAnlName, out int sampleIndex, out int analysisIndex, out int analyteIndex, out int analysisStatus)
        {
            sampleIndex = analysisIndex = -1;
            // Without an ANLNAME column the analyte index defaults to 0, so rows in such files
            // need only a sample and an analysis to resolve.
            analyteIndex = TheDataTable.Columns.Contains("ANLNAME") ? -1 : 0;
            analysisStatus = 0;
            // An unknown sample gives -1 here and is recorded once in FailureSampleList.
            sampleIndex = TheSIMC.SampGroup.Samps.IndexOf(TheSIMC.SampGroup.Samps.GetItem(strSampleNo));

            if (sampleIndex > -1)
            {
                // The analysis is matched on its code with case-sensitive Equals, and its Status
                // is returned along with its index.
                AssignedAnalysis anAnalysis = TheSIMC.SampGroup.Samps[sampleIndex].Analyses.FirstOrDefault(theAnl =>
                     !theAnl.AnalysisCode.Equals(strAnalysisCode) ? false : true);

                analysisIndex = anAnalysis != null ? TheSIMC.SampGroup.Samps[sampleIndex].Analyses.IndexOf(anAnalysis) : -1;
                analysisStatus = anAnalysis != null ? anAnalysis.Status : 0;
            }
            else
            {
                if (FailureSampleList.Contains(strSampleNo) == false)
                    FailureSampleList.Add(strSampleNo);
            }

            if (sampleIndex > -1 && analysisIndex > -1)
            {
                // Once the analysis is found, the name matched against analytes is the analysis's
                // own AnalysisName, not a name from the file.
                strAnlName = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisName;
            }

            if (analysisIndex > -1 && !string.IsNullOrEmpty(strAnlName))
            {
                ComponentAnalyte theAnalyte = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.
                    FirstOrDefault(theComp => !theComp.AnalyteName.Equals(strAnlName) ? false : true);

                // A test's single analyte is the row's analyte even when it is named otherwise.
                analyteIndex = theAnalyte != null ? TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.IndexOf(theAnalyte) :
                    (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.Count == 1 ? 0 : -1);

            }
            else if (sampleIndex > -1 && IsSampleModifyprivilege && Parameters.ADDTEST && AddAnalysisCheck(strAnalysisCode))
            {
                // A missing analysis is added only for a known sample when the sample-modify
                // privilege, the ADDTEST parameter and AddAnalysisCheck all pass; the analyte
                // index keeps its default, so the row is posted only when the file has no ANLNAME
                // column.
                TheSIMC.SampGroup.Samps[sampleIndex].Analyses.Add(strAnalysisCode);
                var anAnalysis = TheSIMC.SampGroup.Samps[sampleIndex].Analyses.FirstOrDefault(p => p.AnalysisCode.Equals(strAnalysisCode));
                analysisIndex = TheSIMC.SampGroup.Samps[sampleIndex].Analyses.IndexOf(anAnalysis);
                // The added code is also queued as a schedule update, and sample specs are
                // assigned to it when SaveSampSpecs is set.
                ThePsScheduleUpdates.AddToPSUpdate(strSampleNo, strAnalysisCode);
                if (SaveSampSpecs)
                {
                    AssignSampSpecs(strSampleNo, anAnalysis);
                }
            }
            else if (sampleIndex != -1)
            {
                // Pairs are stored as the sample number, a bar and then the code, for example
                // S1|ABC, each at most once.
                if (FailureAnalysisList.Contains(TheSIMC.SampGroup.Samps[sampleIndex].SampNo + "|" + strAnalysisCode) == false)
                    FailureAnalysisList.Add(TheSIMC.SampGroup.Samps[sampleIndex].SampNo + "|" + strAnalysisCode);
            }
        }

    }
}
