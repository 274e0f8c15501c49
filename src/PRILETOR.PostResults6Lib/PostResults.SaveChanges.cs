/*
 * Posts one batch of imported results into the loaded sample group and reports progress through
 * the BackgroundWorker it is given. The imported rows in dt and TheDataTable drive a fixed order
 * of steps on TheSIMC: replicate handling, pending calculations, then either rounding or a plain
 * change check, then status update, specification checks, saving, and the optional audit, schedule
 * and post-program steps. Dirty flags come from comparing TheSIMC with TheOldSIMC, and the last
 * pass turns them into ResultPostInformation entries before each sample is saved. The ReplicateXML
 * flag switches saving from per-sample SaveAnalysisResult calls to a replicate XML plus a CSV of
 * the REPNO "0" rows.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using LWPlatform;
using LWSIMCServer;
using LWReplicateMgmtLibrary;
using LWCalculationEngine;
using ElroVel;
using LWRoundOff;
using LWBusinessLayer;

namespace PRILETOR.PostResults6Lib
{
    internal abstract partial class PostResults
    {
        /// <summary>
        /// Saves the changes to database.
        /// </summary>
        /// <param name="worker">The worker.</param>
        public void SaveChangesToDatabase(BackgroundWorker worker)
        {
            // Reset for every analyte and set only when the MEAN_AVG result reads CALCFROMREP. It
            // gates the whole block further down that computes a result from the replicates.
            Boolean isCalfromRep = false;
            // Filled once with each distinct import code in upper case. It is consumed by
            // UpdateSampleStatus for every sample, after rounding and change detection have
            // finished.
            List<string> lstAcode = new List<string>();
            // Holds the merged comment text of the analysis currently being walked. It is reset
            // for each analysis and written back as a single comment once all of that analysis's
            // analytes are done.
            string comments = string.Empty;

            try
            {
                // Rebuilt on every call with both keys present and empty. The rounding pass
                // overwrites the two values for each analyte just before each GetFormattedResult
                // call, so nothing from an earlier call is carried over.
                moreParamtersForRounding = new Dictionary<string, string>();
                moreParamtersForRounding.Add("RMDL", "");
                moreParamtersForRounding.Add("RPQL", "");
                // Keeps one row per ACODE, as MyComparer judges equality on that column. An import
                // with three rows for the same code contributes that code only once.
                IEnumerable<DataRow> distinctACode = dt.AsEnumerable().Distinct(new MyComparer("ACODE"));

                #region Calculated from Replicate

                // A failure while writing the date/time validation log is sent to the error log
                // and swallowed. A logging problem therefore never stops the posting that follows.
                try
                {
                    DateTimeValidationLog();
                }
                catch (Exception ex)
                {
                    ErrorLogger.Instance().LogError((Exception)ex);
                }

                foreach (DataRow item in distinctACode)
                {
                    // The invariant culture is used so that the codes compare the same way
                    // whatever the current culture is.
                    lstAcode.Add(item["ACODE"].ToString().ToUpperInvariant());
                }

                //Setting Overall Replicate Comment on Last Result Analyte
                if (dt.Columns.Contains("REPNO"))
                {
                    // With a REPNO column, each analyte's replicate results are processed and a
                    // MEAN_AVG result is found, created or computed. Without one, the else branch
                    // below only fills replicate MDLs and saves the replicate configuration.
                    foreach (Sample sample in TheSIMC.SampGroup.Samps)
                    {
                        foreach (AssignedAnalysis analysis in sample.Analyses)
                        {
                            // Only the first existing analysis comment is kept as the seed. The
                            // whole list is cleared, so any further entries are dropped, and the
                            // merged text is re-added as one entry after the analyte loop.
                            comments = string.Empty;
                            if (analysis.TheComments.Count > 0)
                            {
                                comments = analysis.TheComments[0].TheComment;
                                analysis.TheComments.Clear();
                            }
                            string[] delimiter = new string[] { "\r\n" };
                            // Splits the seed into lines and drops empty ones. For example, "pH
                            // high\r\n\r\nRetest" gives two entries, which the merge below uses to
                            // skip duplicates.
                            string[] commentArray = comments.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                            foreach (ComponentAnalyte analyte in analysis.Analytes)
                            {
                                Boolean isMeanAvgAViolation = false;
                                Boolean isReplicateMDLFailed = false;
                                Boolean isReplicatePostingFailed = false;
                                isCalfromRep = false;
                                // These positions are kept in fields and are the values passed to
                                // GenerateSampleSpecDataTable in the violation check below. They
                                // must be set before that check runs for this analyte.
                                sampleIndex = TheSIMC.SampGroup.Samps.IndexOf(sample);
                                analysisIndex = sample.Analyses.IndexOf(analysis);
                                analyteIndex = analysis.Analytes.IndexOf(analyte);

                                #region Result Replicate


                                // An analyte with no result list, or an empty one, skips all
                                // replicate work and goes to the CALCFROMREP raw-value clean-up at
                                // the end.
                                if (analyte.Results != null && analyte.Results.Count > 0)
                                {
                                    // Each result's first comment is merged into the analysis text
                                    // only once. If its trimmed text already matches one of the
                                    // lines it is skipped; otherwise it is appended on a new line
                                    // and the line array is rebuilt, so later results see it.
                                    foreach (ComponentResult itme in analyte.Results)
                                    {
                                        if (itme.TheComments.Count > 0)
                                        {
                                            if (commentArray.Length != 0)
                                            {
                                                // Example: with the text "Low recovery", a result
                                                // comment "Low recovery " matches after trimming and
                                                // nothing is added. A result comment "Diluted" turns
                                                // the text into "Low recovery\r\nDiluted".
                                                if (!commentArray.Contains(itme.TheComments.FirstOrDefault().TheComment.Trim()))
                                                {
                                                    comments = comments + "\r\n" + itme.TheComments.FirstOrDefault().TheComment;
                                                    commentArray = comments.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                                                }
                                            }
                                            else
                                            {
                                                // With no lines yet, the first result comment
                                                // becomes the whole text instead of being appended,
                                                // so the text never starts with a line break.
                                                comments = itme.TheComments.FirstOrDefault().TheComment;
                                                commentArray = comments.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                                            }
                                        }
                                    }

                                    // The ResultPart test upper-cases first, so "repl" and "Repl"
                                    // also count. The query is deferred, so every Count() or
                                    // Last() on it re-reads the current Results list, including
                                    // entries added later in this loop.
                                    var replicateResults = analyte.Results.Where(p => p.ResultPart.ToUpperInvariant().Equals("REPL"));

                                    #region Replicate XML

                                    if (replicateResults != null && replicateResults.Count() > 0)
                                    {
                                        // Collects only the replicates that carry a result. These
                                        // feed both the calculated result and the replicate XML
                                        // view model.
                                        Replicates theReplicates = new Replicates();
                                        foreach (ComponentResult replicateItem in replicateResults)
                                        {
                                            // The fallback MDL comes from the analyte when it has
                                            // one, otherwise from the analysis. Text that does not
                                            // parse leaves 0, so a replicate without its own MDL
                                            // then gets "0".
                                            String anlMdl = analysis.AMDL;
                                            if (!String.IsNullOrEmpty(analyte.AnlMDL))
                                            {
                                                anlMdl = analyte.AnlMDL;
                                            }
                                            double analMDLDouble = 0;
                                            Double.TryParse(anlMdl, out analMDLDouble);
                                            if (!String.IsNullOrEmpty(replicateItem.Result))
                                            {
                                                // A replicate's own MDL wins. Otherwise the MDL is
                                                // the fallback times the replicate's dilution
                                                // factor; for example, 0.5 at dilution 10 gives "5".
                                                theReplicates.TheReplicates.Add(new Replicate
                                                {
                                                    Result = replicateItem.Result,
                                                    MDL = !string.IsNullOrEmpty(replicateItem.MDL) ? replicateItem.MDL : Convert.ToString(analMDLDouble * replicateItem.DILFactor),
                                                    DilutionFactor = Convert.ToString(replicateItem.DILFactor),
                                                    Analyst = replicateItem.Analyst,
                                                    ReplicateDate = replicateItem.StartDate
                                                });
                                                // The same derived MDL is written back onto the
                                                // replicate result so it is saved with it.
                                                // Replicates with an empty result are not touched
                                                // here and keep their MDL.
                                                replicateItem.MDL = !string.IsNullOrEmpty(replicateItem.MDL) ? replicateItem.MDL : Convert.ToString(analMDLDouble * replicateItem.DILFactor);
                                            }
                                        }

                                        // isMeanAvg marks that no usable mean exists. That is the
                                        // case when MEAN_AVG has to be created just below, or when
                                        // the file has no non-empty REPNO "0" result for it.
                                        Boolean isMeanAvg = false;
                                        // The ResultPart match is case-insensitive, and if there
                                        // are several MEAN_AVG entries the first one wins.
                                        ComponentResult meanAvgResult = analyte.Results.FirstOrDefault(p => p.ResultPart.ToUpperInvariant().Equals("MEAN_AVG"));
                                        if (meanAvgResult == null)
                                        {
                                            meanAvgResult = new ComponentResult(theSIMC.TheUserInfo, theSIMC.TheUserInfo.TheConnection);
                                            meanAvgResult.ResultPart = "MEAN_AVG";
                                            meanAvgResult.ReplNum = 0;
                                            // The new entry goes to index 0 with ReplNum 0. The
                                            // later lookups for ReplNum 0 and for Results[0]
                                            // therefore find this entry.
                                            analyte.Results.Insert(0, meanAvgResult);
                                            isMeanAvg = true;
                                        }

                                        //Update or Add Minimum/Maximum/Average as Replicate
                                        if (ReplicateXML)
                                        {
                                            // In XML mode, one view model per sample, code and
                                            // analyte is built from the replicates gathered above.
                                            // It is kept only when the import has replicate rows
                                            // for it; it later receives the chosen output
                                            // replicate and is written out by CreateReplicateXml.
                                            ReplicateMgmtViewModel replicateMgmtViewModel = new ReplicateMgmtViewModel(sample.SampNo, analyte.ACode, false);
                                            replicateMgmtViewModel.TheReplicateInformation = new ReplicateInformation();
                                            replicateMgmtViewModel.TheReplicateInformation.Acode = analyte.ACode;
                                            replicateMgmtViewModel.TheReplicateInformation.SampNo = sample.SampNo;
                                            replicateMgmtViewModel.TheReplicateInformation.Analyte = analyte.AnalyteName;

                                            DataRow[] drs = null;
                                            // Rows whose REPNO is not "0" are the file's replicate
                                            // rows. The analyte name is added to the match only
                                            // when the file has an ANLNAME column; otherwise every
                                            // analyte of the code shares the same rows.
                                            if (dt.Columns.Contains("ANLNAME"))
                                            {
                                                drs = dt.AsEnumerable().Where(x => x.Field<string>("SIDN") == sample.SampNo && x.Field<string>("ACODE") == analyte.ACode && x.Field<string>("REPNO") != "0" && x.Field<string>("ANLNAME") == analyte.AnalyteName).ToArray();
                                            }
                                            else
                                            {
                                                drs = dt.AsEnumerable().Where(x => x.Field<string>("SIDN") == sample.SampNo && x.Field<string>("ACODE") == analyte.ACode && x.Field<string>("REPNO") != "0").ToArray();
                                            }

                                            if (drs.Count() > 0)
                                            {
                                                // Convert.ToInt32 needs every matched REPNO to be
                                                // numeric; a non-numeric value throws and ends the
                                                // posting through the outer catch. Rows numbered 1,
                                                // 2 and 3 give 3, so NextReplicateID becomes 4.
                                                var maxRep = drs.Max(x => Convert.ToInt32(x.Field<string>("REPNO")));
                                                foreach (var drReplicate in drs)
                                                {
                                                    // Each file row claims the first replicate with the
                                                    // same result text whose ID is still "0". Two
                                                    // replicates that both read "3.2" therefore take
                                                    // REPNO 1 and 2 in row order, instead of both taking
                                                    // the first. The comparison is exact text, so "3.2"
                                                    // and "3.20" do not match.
                                                    var matchingReplicate = theReplicates.TheReplicates.FirstOrDefault(x => x.Result == Convert.ToString(drReplicate[dt.Columns.Contains("RLT") ? "RLT" : "RESULT"]) && x.ID == "0");
                                                    if (matchingReplicate != null)
                                                    {
                                                        matchingReplicate.ID = Convert.ToString(drReplicate["REPNO"]);
                                                    }
                                                }
                                                replicateMgmtViewModel.TheReplicateInformation.TheReplicates = theReplicates;
                                                replicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID = maxRep = maxRep + 1;
                                                // The min, max and average rows are refreshed only
                                                // after the replicates and their IDs are attached,
                                                // so the refresh sees the final numbering.
                                                replicateMgmtViewModel.RefreshMinMaxAverageRows();
                                                // Only the first view model for a given sample, code
                                                // and analyte is kept. A later one for the same key
                                                // is dropped, and its replicates are not merged into
                                                // the first.
                                                if (theReplicateXmls.lstResultPostInformation.FirstOrDefault(X => X.TheReplicateInformation.SampNo.Equals(sample.SampNo)
                                                                                && X.TheReplicateInformation.Acode.Equals(analyte.ACode)
                                                                                && X.TheReplicateInformation.Analyte.Equals(analyte.AnalyteName)) == null
                                                    )
                                                {
                                                    theReplicateXmls.lstResultPostInformation.Add(replicateMgmtViewModel);
                                                }
                                            }
                                        }

                                        // When MEAN_AVG already existed, the file is checked for
                                        // its REPNO "0" row. If that row is missing, or its result
                                        // cell is empty, the analyte is handled as if no mean had
                                        // been supplied.
                                        if (!isMeanAvg)
                                        {
                                            DataRow[] drResult = null;
                                            string beforeResult = string.Empty;
                                            // The sample column is SIDN when present, otherwise
                                            // SAMPLE_ID. For codes starting with "$", the analyte
                                            // name is added to the filter only when the broader
                                            // query found rows, and the narrower query then
                                            // replaces those rows.
                                            if (TheDataTable.Columns.Contains("SIDN"))
                                            {
                                                if (analysis.AnalysisCode.StartsWith("$"))
                                                {
                                                    drResult = TheDataTable.Select("SIDN = '" + sample.SampNo + "' AND ACODE = '" + CommonFunctions.FixSingleQuotes4SQL(analysis.AnalysisCode) + "' AND REPNO = '0'");
                                                    if (drResult.Length != 0)
                                                    {
                                                        drResult = TheDataTable.Select("SIDN = '" + sample.SampNo + "' AND ACODE = '" + CommonFunctions.FixSingleQuotes4SQL(analysis.AnalysisCode) + "' AND ANLNAME = '" + CommonFunctions.FixSingleQuotes4SQL(analyte.AnalyteName) + "' AND REPNO = '0'");
                                                    }
                                                }
                                                else
                                                {
                                                    drResult = TheDataTable.Select("SIDN = '" + sample.SampNo + "' AND ACODE = '" + CommonFunctions.FixSingleQuotes4SQL(analysis.AnalysisCode) + "' AND REPNO = '0'");
                                                }
                                            }
                                            else
                                            {
                                                if (analysis.AnalysisCode.StartsWith("$"))
                                                {
                                                    drResult = TheDataTable.Select("SAMPLE_ID = '" + sample.SampNo + "' AND ACODE = '" + CommonFunctions.FixSingleQuotes4SQL(analysis.AnalysisCode) + "' AND REPNO = '0'");
                                                    if (drResult.Length != 0)
                                                    {
                                                        drResult = TheDataTable.Select("SAMPLE_ID = '" + sample.SampNo + "' AND ACODE = '" + CommonFunctions.FixSingleQuotes4SQL(analysis.AnalysisCode) + "' AND ANLNAME = '" + CommonFunctions.FixSingleQuotes4SQL(analyte.AnalyteName) + "' AND REPNO = '0'");
                                                    }
                                                }
                                                else
                                                {
                                                    drResult = TheDataTable.Select("SAMPLE_ID = '" + sample.SampNo + "' AND ACODE = '" + CommonFunctions.FixSingleQuotes4SQL(analysis.AnalysisCode) + "' AND REPNO = '0'");
                                                }
                                            }

                                            if (drResult != null && drResult.Length > 0)
                                            {
                                                // The result cell is read from RLT when dt has that
                                                // column, otherwise from RESULT. If neither column
                                                // exists, beforeResult stays empty and the mean is
                                                // treated as missing.
                                                if (dt.Columns.Contains("RLT"))
                                                {
                                                    beforeResult = Convert.ToString(drResult[0]["RLT"]);
                                                }
                                                else if (dt.Columns.Contains("RESULT"))
                                                {
                                                    beforeResult = Convert.ToString(drResult[0]["RESULT"]);
                                                }

                                                if (string.IsNullOrEmpty(beforeResult))
                                                {
                                                    isMeanAvg = true;
                                                }
                                            }
                                            else
                                            {
                                                // Having no REPNO "0" row at all for this sample and
                                                // code also counts as a missing mean.
                                                isMeanAvg = true;
                                            }
                                        }

                                        // The row used here follows replicateResults.Last(), which
                                        // is the last REPL entry in list order, not the highest
                                        // ReplNum. For example, with REPL entries numbered 2 and
                                        // then 1, the row with REPNO 1 is taken.
                                        if (isMeanAvg)
                                        {
                                            DataRow drData = null;
                                            if (analysis.AnalysisCode.StartsWith("$"))
                                            {
                                                // For "$" codes, the ANLNAME filter is applied only
                                                // after a match on sample, code and REPNO, and its
                                                // result replaces that match. With no ANLNAME match,
                                                // drData ends up null.
                                                drData = TheDataTable.AsEnumerable().FirstOrDefault(x => x.Field<string>("SIDN") == sample.SampNo && x.Field<string>("ACODE") == analysis.AnalysisCode && x.Field<string>("REPNO") == replicateResults.Last().ReplNum.ToString());
                                                if (drData != null)
                                                {
                                                    drData = TheDataTable.AsEnumerable().FirstOrDefault(x => x.Field<string>("SIDN") == sample.SampNo && x.Field<string>("ACODE") == analysis.AnalysisCode && x.Field<string>("ANLNAME") == analyte.AnalyteName && x.Field<string>("REPNO") == replicateResults.Last().ReplNum.ToString());
                                                }
                                            }
                                            else
                                            {
                                                drData = TheDataTable.AsEnumerable().FirstOrDefault(x => x.Field<string>("SIDN") == sample.SampNo && x.Field<string>("ACODE") == analysis.AnalysisCode && x.Field<string>("REPNO") == replicateResults.Last().ReplNum.ToString());
                                            }

                                            // With no matching row, nothing is renumbered and the
                                            // ReplNum 0 result keeps its current value.
                                            if (drData != null)
                                            {
                                                //if the values in the replicate are not found ... set Rep to 0 and set min, max, avg to mean_avg
                                                drData["REPNO"] = 0;
                                                // LoadDataFromFile receives index 0 and the row,
                                                // after the REPNO change, so the row already reads
                                                // as a zero row.
                                                LoadDataFromFile(0, drData);

                                                // When MEAN_AVG was created above, this finds that
                                                // entry at index 0. A new empty REPL entry with
                                                // ReplNum 0 is appended only if no ReplNum 0 entry
                                                // exists.
                                                ComponentResult computedResult = analyte.Results.FirstOrDefault(p => p.ReplNum.Equals(0));
                                                if (computedResult == null)
                                                {
                                                    computedResult = new ComponentResult(theSIMC.TheUserInfo, theSIMC.TheUserInfo.TheConnection);
                                                    computedResult.ResultPart = "REPL";
                                                    computedResult.ReplNum = 0;
                                                    analyte.Results.Add(computedResult);
                                                }
                                                int computedResultIndex = analyte.Results.IndexOf(computedResult);
                                                // Both the result and the raw result are emptied.
                                                // Because the CALCFROMREP branch is an else of this
                                                // block, isCalfromRep stays false and no result is
                                                // computed from the replicates for this analyte.
                                                analyte.Results[computedResultIndex].Result = string.Empty;
                                                analyte.Results[computedResultIndex].RawResult = string.Empty;
                                            }
                                        }

                                        else if (meanAvgResult.Result.ToUpperInvariant().Equals("CALCFROMREP"))
                                        {
                                            //Calculate from replicates from input
                                            isCalfromRep = true;
                                            // The CALCFROMREP marker is cleared before the
                                            // calculation. The raw result is cleared too, unless
                                            // the file has an RRAW column that supplies it.
                                            meanAvgResult.Result = string.Empty;
                                            if (!dt.Columns.Contains("RRAW"))
                                            {
                                                meanAvgResult.RawResult = string.Empty;
                                            }
                                            DataRow drData = null;
                                            // The file's REPNO "0" row is found the same way as
                                            // above, with "$" codes narrowed by ANLNAME only after
                                            // a broader match, and is passed to LoadDataFromFile.
                                            // Unlike the missing-mean branch, the REPNO is not
                                            // changed and no result is blanked.
                                            if (analysis.AnalysisCode.StartsWith("$"))
                                            {
                                                drData = TheDataTable.AsEnumerable().FirstOrDefault(x => x.Field<string>("SIDN") == sample.SampNo && x.Field<string>("ACODE") == analysis.AnalysisCode && x.Field<string>("REPNO") == "0");
                                                if (drData != null)
                                                {
                                                    drData = TheDataTable.AsEnumerable().FirstOrDefault(x => x.Field<string>("SIDN") == sample.SampNo && x.Field<string>("ACODE") == analysis.AnalysisCode && x.Field<string>("ANLNAME") == analyte.AnalyteName && x.Field<string>("REPNO") == "0");
                                                }
                                            }
                                            else
                                            {
                                                drData = TheDataTable.AsEnumerable().FirstOrDefault(x => x.Field<string>("SIDN") == sample.SampNo && x.Field<string>("ACODE") == analysis.AnalysisCode && x.Field<string>("REPNO") == "0");
                                            }
                                            if (drData != null)
                                            {
                                                LoadDataFromFile(0, drData);

                                                // Makes sure a ReplNum 0 entry exists, appending an
                                                // empty REPL entry if none does.
                                                ComponentResult computedResult = analyte.Results.FirstOrDefault(p => p.ReplNum.Equals(0));
                                                if (computedResult == null)
                                                {
                                                    computedResult = new ComponentResult(theSIMC.TheUserInfo, theSIMC.TheUserInfo.TheConnection);
                                                    computedResult.ResultPart = "REPL";
                                                    computedResult.ReplNum = 0;
                                                    analyte.Results.Add(computedResult);
                                                }
                                                int computedResultIndex = analyte.Results.IndexOf(computedResult);
                                            }
                                        }

                                        //Now the Min Max Avg,if set to caclulate from replicate, or "Custom" is processed, we will reach this place with necessary checks
                                        if (isCalfromRep)
                                        {
                                            // This prefix starts every warning below, for example
                                            // "S100|PH: ", or "S100|$MET|Lead: " for "$" codes,
                                            // where the analyte has to be named as well.
                                            string beforeText = sample.SampNo + "|" + analysis.AnalysisCode + ": ";
                                            if (analysis.AnalysisCode.StartsWith("$"))
                                            {
                                                beforeText = sample.SampNo + "|" + analysis.AnalysisCode + "|" + analyte.AnalyteName + ": ";
                                            }
                                            // The method, and the set of replicates it applies to,
                                            // start from the analysis settings. They are replaced
                                            // by the processing output stored in the replicate XML
                                            // when one exists.
                                            String selectedReplicateMethod = String.Empty;
                                            String selectedReplicateMethodOn = String.Empty;
                                            if (!String.IsNullOrEmpty(analysis.ReplicateMethod))
                                            {
                                                selectedReplicateMethod = analysis.ReplicateMethod;
                                            }
                                            if (!String.IsNullOrEmpty(analysis.SelectReplicateFrom))
                                            {
                                                selectedReplicateMethodOn = analysis.SelectReplicateFrom;
                                            }

                                            //If XML, load from XML
                                            ReplicateInformation repInfoFromXML = null;
                                            // An empty string means no stored XML exists.
                                            // repInfoFromXML then stays null, which turns off both
                                            // the null-replicate check and the custom-result
                                            // override below.
                                            string repXML = GetReplicateXML(sample.SampNo, analysis.AnalysisCode, analyte.AnalyteName);
                                            if (!String.IsNullOrEmpty(repXML))
                                            {
                                                repInfoFromXML = new ReplicateInformation();
                                                repInfoFromXML.LoadFromXml(repXML);
                                                // Both settings are overwritten together, even with
                                                // empty values, whenever the stored XML has an
                                                // output section.
                                                if (repInfoFromXML.TheProcessingInformation != null && repInfoFromXML.TheProcessingInformation.TheOutput != null)
                                                {
                                                    selectedReplicateMethod = repInfoFromXML.TheProcessingInformation.TheOutput.Method;
                                                    selectedReplicateMethodOn = repInfoFromXML.TheProcessingInformation.TheOutput.MethodAppliedOn;
                                                }
                                            }

                                            // When neither source gives a method, the default is
                                            // the minimum over all replicates. A method that is
                                            // set without an applied-on value keeps the empty
                                            // applied-on value.
                                            if (String.IsNullOrEmpty(selectedReplicateMethod))
                                            {
                                                selectedReplicateMethod = "MIN";     // minimum value
                                                selectedReplicateMethodOn = "ALL_REPLICATES";    // from all replicates
                                            }

                                            if (!String.IsNullOrEmpty(selectedReplicateMethod))
                                            {
                                                var replicateManagement = new ReplicateManagement(ReplicateDisplayMode.ResultPosting);
                                                // The value is computed only from the replicates
                                                // that had a result, as collected into theReplicates
                                                // above.
                                                var replicateResult = replicateManagement.GetReplicatesCalcultedResult(theReplicates, selectedReplicateMethod, selectedReplicateMethodOn);

                                                // The unrounded value is what the privileged path
                                                // stores and what identifies the source replicate by
                                                // exact text below. The rounded value is used for
                                                // the checks and for the unprivileged path.
                                                String unformattedReplicateResult = replicateResult;//To be saved in replicate XML file

                                                //Perform PRILETOR Rounding
                                                replicateResult = PerformPRILETORRounding(sample.SampNo, analysis.AnalysisCode, analyte.AnalyteName, replicateResult, analyte.AnlMDL, analyte.AnlPQL);

                                                //Replicate Is "CUSTOM" and result is null. MDL_RANGE
                                                if (selectedReplicateMethodOn.Equals("MDL_RANGE") && String.IsNullOrEmpty(replicateResult))
                                                {
                                                    // An empty rounded result under MDL_RANGE is logged
                                                    // as a warning and added to replicateErrorList. The
                                                    // flag later empties MEAN_AVG and stops the computed
                                                    // value from being copied onto it.
                                                    String error = beforeText + I18N.GetLocalText(0, "The result will not be calculated as the replicate configuration is set to ‘Replicates Inside MDL Range’ and results are below MDL range.");
                                                    LWPlatform.LWErrorHandler.LogErrorToDB( error, Error.SECURITY_LEVEL.HIGH.ToString(),
                                                                                                Error.LOG_TYPE.W.ToString(),
                                                                                                applicationName, applicationName,
                                                                                                "6.8", "PostResults", "SaveChangesToDatabase");
                                                    replicateErrorList.Add(new MessageInformation() { ErrorReason = error });
                                                    isReplicateMDLFailed = true;
                                                }

                                                //Check for privileges
                                                CommonFunctions commFunc = new CommonFunctions(theConnection);

                                                //Null Replicate Privilege check except for custom result processing
                                                if (!selectedReplicateMethod.Equals("Custom Result"))
                                                {
                                                    // This check runs only for a non-empty computed
                                                    // result and a user without the null-replicate
                                                    // privilege. An empty REPL result blocks posting
                                                    // only if the stored XML lists that replicate number
                                                    // as checked; for example, an empty replicate 2 with
                                                    // a checked XML entry whose ID is "2" sets the
                                                    // failure flag.
                                                    if ((!PrivilegeManager.Instance().HasAllowNullReplicateValuePriv) &&
                                                        !String.IsNullOrEmpty(replicateResult))
                                                    {
                                                        Boolean isReplicatewithNullResult = false;
                                                        foreach (ComponentResult nullReplicateResult in analyte.Results.Where(
                                                                        p => p.ResultPart.Equals("REPL")
                                                                            && String.IsNullOrEmpty(p.Result)))
                                                        {
                                                            // Without stored XML no replicate can be marked as
                                                            // checked, so the scan stops at once and posting is
                                                            // not blocked.
                                                            if (repInfoFromXML == null)
                                                                break;
                                                            if (repInfoFromXML.TheReplicates.TheReplicates.Count > 0)
                                                            {
                                                                isReplicatewithNullResult = repInfoFromXML.TheReplicates.TheReplicates
                                                                                                .FirstOrDefault(p => p.ID.Equals(nullReplicateResult.ReplNum.ToString())
                                                                                                                && p.IsChecked.Equals(true)) != null;
                                                                if (isReplicatewithNullResult)
                                                                    break;
                                                            }
                                                        }
                                                        if (isReplicatewithNullResult)
                                                        {
                                                            String error = beforeText + I18N.GetLocalText(0, "The calculated result will not be posted as it contains a replicate with NULL value and the logged-in user does not have 'NULL_REPL_VALUE' privilege.");
                                                            LWPlatform.LWErrorHandler.LogErrorToDB( error, Error.SECURITY_LEVEL.HIGH.ToString(),
                                                                                                        Error.LOG_TYPE.W.ToString(),
                                                                                                        applicationName, applicationName,
                                                                                                        "6.8", "PostResults", "SaveChangesToDatabase");
                                                            replicateErrorList.Add(new MessageInformation() { ErrorReason = error });
                                                            isReplicatePostingFailed = true;
                                                        }
                                                    }

                                                    //Check for Replicate with violation
                                                    if (sample.DoSpec &&
                                                        !PrivilegeManager.Instance().HasPostReplicateWithViolationPriv &&
                                                        !String.IsNullOrEmpty(replicateResult))
                                                    {
                                                        //Loading Specification
                                                        SpecificationEngineDataRepository.Instance().LoadSpecificationDataRepository(theConnection);
                                                        string msg = string.Empty;

                                                        // Runs only for samples with DoSpec set, users
                                                        // lacking the post-with-violation privilege, and a
                                                        // non-empty computed result. The rounded value is
                                                        // tested as a single result against the
                                                        // specification table built for this sample,
                                                        // analysis and analyte position.
                                                        Result theResult = new Result();
                                                        SampleSpecs theSampleSpec = new SampleSpecs(TheConnection);
                                                        theSampleSpec.Use_62_Platform = SIMC.use_62_platform;
                                                        theResult.ACODE = analysis.AnalysisCode;
                                                        theResult.ANALYTE = analyte.AnalyteName;
                                                        theResult.SAMPNO = sample.SampNo;
                                                        theResult.RESULT = replicateResult;
                                                        theSampleSpec.TheResultList.Add(theResult);

                                                        int vioiType = 0;
                                                        DataTable specDataTable = GenerateSampleSpecDataTable(sampleIndex, analysisIndex, analyteIndex);
                                                        // If Validate returns false, the violation type
                                                        // stays 0, so a failed validation is not counted as
                                                        // a violation.
                                                        if (theSampleSpec.Validate(specDataTable))
                                                        {
                                                            string violValue = theSampleSpec.TheResultList[0].VIOLVALUE;
                                                            vioiType = theSampleSpec.TheResultList[0].VIOLTYPE;
                                                        }

                                                        // Any positive violation type blocks the computed
                                                        // mean. The warning is logged and added to
                                                        // replicateErrorList.
                                                        if (vioiType > 0)
                                                        {
                                                            String violationReason = beforeText + I18N.GetLocalText(0, "The calculated result will not be posted as it contains a violation and the logged-in user does not have 'POST_REPL_VIOL' privilege.");
                                                            LWPlatform.LWErrorHandler.LogErrorToDB( violationReason, Error.SECURITY_LEVEL.HIGH.ToString(),
                                                                                                        Error.LOG_TYPE.W.ToString(),
                                                                                                        applicationName, applicationName,
                                                                                                        "6.8", "PostResults", "SaveChangesToDatabase");
                                                            replicateErrorList.Add(new MessageInformation() { ErrorReason = violationReason });
                                                            isMeanAvgAViolation = true;
                                                        }
                                                    }
                                                }

                                                // For "Custom Result", the computed value is
                                                // replaced by the first output replicate stored in
                                                // the XML. The privilege checks above are skipped
                                                // for this method as well, but the MDL range check
                                                // still applies.
                                                if (selectedReplicateMethod.Equals("Custom Result")
                                                    && repInfoFromXML != null
                                                    && repInfoFromXML.TheProcessingInformation.TheOutput != null
                                                    && repInfoFromXML.TheProcessingInformation.TheOutput.TheReplicates.Count > 0)
                                                {
                                                    replicateResult = repInfoFromXML.TheProcessingInformation.TheOutput.TheReplicates[0].Result;
                                                }

                                                // The temporary result starts with the current
                                                // MEAN_AVG value, so the branches below can tell
                                                // whether the file supplied one. It also collects
                                                // the analyst, date, MDL and dilution factor that
                                                // are later copied onto MEAN_AVG.
                                                ComponentResult tempReplicateResult = new ComponentResult(theSIMC.TheUserInfo, theSIMC.TheConnection);
                                                tempReplicateResult.Result = meanAvgResult.Result;

                                                //Set Analyst, MDL, DilutionFactor and StartDate when processing is from CalFromRep.
                                                if (isCalfromRep)
                                                {
                                                    // The source replicate is the first whose result
                                                    // text equals the unrounded value exactly. A MIN or
                                                    // MAX over "3.2" and "4.1" picks the replicate
                                                    // holding that value, while an average such as
                                                    // "3.65" matches only if some replicate has exactly
                                                    // that text.
                                                    var replicateFromReplicateManagement = theReplicates
                                                                                                .TheReplicates
                                                                                                .FirstOrDefault(p => p.Result.Equals(unformattedReplicateResult));
                                                    if (replicateFromReplicateManagement != null)
                                                    {
                                                        tempReplicateResult.Analyst = replicateFromReplicateManagement.Analyst;
                                                        tempReplicateResult.StartDate = replicateFromReplicateManagement.ReplicateDate;
                                                        tempReplicateResult.MDL = replicateFromReplicateManagement.MDL;
                                                        // Dilution factor text that does not parse leaves
                                                        // the temporary result's DILFactor as it was
                                                        // constructed.
                                                        double dilutionFactor = 0;
                                                        if (Double.TryParse(replicateFromReplicateManagement.DilutionFactor, out dilutionFactor))
                                                        {
                                                            tempReplicateResult.DILFactor = dilutionFactor;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // With no source replicate, the MDL falls back to
                                                        // the analyte's and then the analysis's, and the
                                                        // dilution factor is set to 1.
                                                        tempReplicateResult.MDL = !string.IsNullOrEmpty(analyte.AnlMDL) ? analyte.AnlMDL : analysis.AMDL;
                                                        tempReplicateResult.DILFactor = 1;
                                                    }

                                                }

                                                // A non-empty computed value decides between
                                                // overwriting and keeping. Without MODIFY_REPLICATE,
                                                // the rounded value replaces the file value. With
                                                // the privilege, the unrounded value is used only
                                                // when the file value is empty or CALCFROMREP.
                                                if (!String.IsNullOrEmpty(replicateResult))
                                                {
                                                    //If user doesn't have modify replicate priv, the rep processing is overwritten
                                                    if (!commFunc.IsPrivilegeAvailable(LogonInfo.UserID, "MODIFY_REPLICATE"))
                                                    {
                                                        // The rounded value is stored on this path, and the
                                                        // warning is logged to the database each time an
                                                        // analyte is overwritten.
                                                        tempReplicateResult.Result = replicateResult;
                                                        LWPlatform.LWErrorHandler.LogErrorToDB(  I18N.GetLocalText(0, "Modify replicate privilege is not granted hence result value is overwritten based on replicate configuration."), Error.SECURITY_LEVEL.HIGH.ToString(),
                                                                                                                Error.LOG_TYPE.W.ToString(),
                                                                                                                "POSTRESULT6", "POSTRESULT6",
                                                                                                                "6.8", "PostResults", "SaveChangesToDatabase");

                                                    }
                                                    else
                                                    {
                                                        /*If result in input file is null 
                                                            or result in input file is "CalcFromRep" 
                                                            and rep processing returns non empty result, the result will be overwritten by replicate result */
                                                        if (String.IsNullOrEmpty(tempReplicateResult.Result)
                                                            || tempReplicateResult.Result.ToUpperInvariant().Equals("CALCFROMREP")
                                                            )
                                                        {
                                                            tempReplicateResult.Result = unformattedReplicateResult;
                                                            tempReplicateResult.ARef = string.Empty;
                                                            if (!ReplicateXML)
                                                            {
                                                                // Outside XML mode, the configuration is saved with
                                                                // both the stored unrounded value and the rounded
                                                                // one. In XML mode, the view model updated below
                                                                // carries the outcome instead.
                                                                SaveReplicateConfiguration(sample, analysis, analyte, tempReplicateResult, replicateResult);
                                                            }

                                                        }
                                                        else if (!ReplicateXML)    //if result is not null and also not only CalcFromRep
                                                        {
                                                            // A file value other than CALCFROMREP is kept as it
                                                            // is, and the configuration is saved without a
                                                            // rounded value.
                                                            SaveReplicateConfiguration(sample, analysis, analyte, tempReplicateResult);
                                                        }
                                                    }
                                                }
                                                else if (!String.IsNullOrEmpty(tempReplicateResult.Result)
                                                    && !tempReplicateResult.Result.ToUpperInvariant().Equals(I18N.GetLocalText(1067, "Not detected").ToUpperInvariant())
                                                    && !meanAvgResult.Result.Equals("CALCFROMREP") && !ReplicateXML)
                                                {
                                                    // With no computed value, the configuration is still
                                                    // saved for a file value that is non-empty, is not
                                                    // the localized "Not detected" text, and is not the
                                                    // exact CALCFROMREP marker.
                                                    SaveReplicateConfiguration(sample, analysis, analyte, tempReplicateResult);
                                                }
                                                // The outcome flags apply in this order. An MDL
                                                // range failure empties MEAN_AVG; a null-replicate
                                                // failure or a violation also empties it; only when
                                                // none of them holds are the value and its analyst,
                                                // date, MDL and dilution factor copied from the
                                                // temporary result.
                                                if (isReplicateMDLFailed)
                                                {
                                                    meanAvgResult.Result = string.Empty;
                                                }
                                                // && binds tighter than ||, so this reads as
                                                // "posting failure, or violation with a non-empty
                                                // computed value". The violation flag is only ever
                                                // set together with a non-empty value.
                                                if (isReplicatePostingFailed || isMeanAvgAViolation && !String.IsNullOrEmpty(replicateResult))
                                                {
                                                    meanAvgResult.Result = string.Empty;
                                                }
                                                else if (!isReplicateMDLFailed)
                                                {
                                                    // Copying the metadata here gives a computed MIN or
                                                    // MAX the analyst, date, MDL and dilution factor of
                                                    // the replicate that supplied it.
                                                    meanAvgResult.Result = tempReplicateResult.Result;
                                                    meanAvgResult.Analyst = tempReplicateResult.Analyst;
                                                    meanAvgResult.StartDate = tempReplicateResult.StartDate;
                                                    meanAvgResult.MDL = tempReplicateResult.MDL;
                                                    meanAvgResult.DILFactor = tempReplicateResult.DILFactor;
                                                }
                                                //XML
                                                if (ReplicateXML)
                                                {
                                                    // The XML output records the final MEAN_AVG values,
                                                    // so a blocked or failed result appears there as a
                                                    // replicate with an empty result.
                                                    var replicateMgmtViewModel = theReplicateXmls.lstResultPostInformation.FirstOrDefault(X => X.TheReplicateInformation.SampNo.Equals(sample.SampNo)
                                                                                    && X.TheReplicateInformation.Acode.Equals(analyte.ACode)
                                                                                    && X.TheReplicateInformation.Analyte.Equals(analyte.AnalyteName));
                                                    Replicate tempReplicate = new Replicate()
                                                    {
                                                        Analyst = meanAvgResult.Analyst,
                                                        Result = meanAvgResult.Result,
                                                        MDL = meanAvgResult.MDL,
                                                        DilutionFactor = meanAvgResult.DILFactor.ToString(),
                                                        ReplicateDate = meanAvgResult.StartDate
                                                    };


                                                    // The null test governs only the switch. Methods
                                                    // other than MIN, MAX and AVERAGE, such as "Custom
                                                    // Result", leave the display text unchanged.
                                                    if (replicateMgmtViewModel != null)
                                                    switch (selectedReplicateMethod)
                                                    {
                                                        case "MIN":
                                                            replicateMgmtViewModel.SelectedReplicateMethod = "Minimum Replicate Captured";
                                                            break;
                                                        case "MAX":
                                                            replicateMgmtViewModel.SelectedReplicateMethod = "Maximum Replicate Captured";
                                                            break;
                                                        case "AVERAGE":
                                                            replicateMgmtViewModel.SelectedReplicateMethod = "Average Replicate Captured";
                                                            break;
                                                    }

                                                    // The output list is replaced by the single final
                                                    // replicate. For MIN or MAX, its ID is the REPNO of
                                                    // the first row in dt whose result text equals the
                                                    // final value; for AVERAGE it is "N/A"; other
                                                    // methods leave the ID as constructed.
                                                    if (replicateMgmtViewModel != null && replicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput != null)
                                                    {
                                                        replicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Clear();
                                                        replicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.Method = selectedReplicateMethod;
                                                        replicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.MethodAppliedOn = selectedReplicateMethodOn;
                                                        if (selectedReplicateMethod == "MIN" || selectedReplicateMethod == "MAX")
                                                        {
                                                            DataRow drMinMaxReplicate = dt.AsEnumerable().FirstOrDefault(x => x.Field<string>(dt.Columns.Contains("RLT") ? "RLT" : "RESULT") == tempReplicate.Result);
                                                            if (drMinMaxReplicate != null)
                                                            {
                                                                tempReplicate.ID = Convert.ToString(drMinMaxReplicate["REPNO"]);
                                                            }
                                                        }
                                                        else if (selectedReplicateMethod == "AVERAGE")
                                                        {
                                                            tempReplicate.ID = "N/A";
                                                        }
                                                        replicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Add(tempReplicate);
                                                    }
                                                }
                                            } 
                                        }
                                        else if (analysis.NumberOfReplicates > 0)
                                        {
                                            // Reached for analytes that have replicates configured
                                            // but no computed result. Without MODIFY_REPLICATE,
                                            // MEAN_AVG is reset to the previously posted value,
                                            // and the warning is logged even when no previous
                                            // value is found.
                                            if (!new CommonFunctions(theConnection).IsPrivilegeAvailable(LogonInfo.UserID, "MODIFY_REPLICATE"))
                                            {
                                                //Keep the previously posted mean result
                                                if (TheOldSIMC != null && TheOldSIMC.SampGroup.Samps.Count > 0)
                                                {
                                                    // A missing level (no old data, sample, analysis,
                                                    // analyte or MEAN_AVG entry) leaves the current
                                                    // MEAN_AVG value in place.
                                                    Sample previousSample = TheOldSIMC.SampGroup.Samps.FirstOrDefault(x => x.SampNo.Equals(sample.SampNo));
                                                    if (previousSample != null)
                                                    {
                                                        AssignedAnalysis previousAnalysis = previousSample.Analyses.FirstOrDefault(x => x.AnalysisCode.Equals(analysis.AnalysisCode));
                                                        if (previousAnalysis != null)
                                                        {
                                                            ComponentAnalyte previousAnalyte = previousAnalysis.Analytes.FirstOrDefault(x => x.AnalyteName.Equals(analyte.AnalyteName));
                                                            if (previousAnalyte != null && previousAnalyte.Results.Count > 0)
                                                            {
                                                                // This match is exact, unlike the upper-cased
                                                                // lookups above, so a previous entry stored as
                                                                // "mean_avg" is not found.
                                                                ComponentResult previousMeanAvgResult = previousAnalyte.Results.FirstOrDefault(x => x.ResultPart.Equals("MEAN_AVG"));
                                                                if (previousMeanAvgResult != null)
                                                                {
                                                                    meanAvgResult.Result = previousMeanAvgResult.Result;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                LWPlatform.LWErrorHandler.LogErrorToDB(  I18N.GetLocalText(0, "Modify replicate privilege is not granted hence result value is overwritten based on replicate configuration."), Error.SECURITY_LEVEL.HIGH.ToString(),
                                                                                                        Error.LOG_TYPE.W.ToString(),
                                                                                                        "POSTRESULT6", "POSTRESULT6",
                                                                                                        "6.8", "PostResults", "SaveChangesToDatabase");
                                            }
                                            else
                                            {
                                                // With the privilege, the MEAN_AVG entry found or
                                                // created above is looked up again and, outside XML
                                                // mode, saved with the replicate configuration.
                                                meanAvgResult = analyte.Results.FirstOrDefault(p => p.ResultPart.ToUpperInvariant().Equals("MEAN_AVG"));
                                                if (!ReplicateXML)
                                                {
                                                    SaveReplicateConfiguration(sample, analysis, analyte, meanAvgResult);
                                                }
                                            }
                                        }
                                    }
                                    else if (analysis.NumberOfReplicates > 0)
                                    {
                                        // This branch covers analytes with results but no REPL
                                        // entries. No MEAN_AVG was created for them, so the entry
                                        // saved below can be null.
                                        if (!new CommonFunctions(theConnection).IsPrivilegeAvailable(LogonInfo.UserID, "MODIFY_REPLICATE"))
                                        {
                                            LWPlatform.LWErrorHandler.LogErrorToDB(  I18N.GetLocalText(0, "Modify replicate privilege is not granted hence result value is overwritten based on replicate configuration."), Error.SECURITY_LEVEL.HIGH.ToString(),
                                                                                                    Error.LOG_TYPE.W.ToString(),
                                                                                                    "POSTRESULT6", "POSTRESULT6",
                                                                                                    "6.8", "PostResults", "SaveChangesToDatabase");
                                        }
                                        else
                                        {
                                            ComponentResult meanAvgResult = analyte.Results.FirstOrDefault(p => p.ResultPart.ToUpperInvariant().Equals("MEAN_AVG"));
                                            if (!ReplicateXML)
                                            {
                                                SaveReplicateConfiguration(sample, analysis, analyte, meanAvgResult);
                                            }
                                        }
                                    }

                                    #endregion
                                }
                                else //No Replicate Analyte found
                                {
                                    // Without replicates, a CALCFROMREP first result loses its raw
                                    // value unless the file supplies RRAW. This applies only when
                                    // Results holds at least one row.
                                    if (analyte.Results != null && analyte.Results.Count > 0
                                            && !String.IsNullOrEmpty(analyte.Results[0].Result)
                                            && analyte.Results[0].Result.ToUpperInvariant().Equals("CALCFROMREP")
                                            && !dt.Columns.Contains("RRAW"))
                                    {
                                        analyte.Results[0].RawResult = string.Empty;
                                    }
                                }

                                #endregion
                            }

                            // The merged text replaces the analysis comments as one entry numbered
                            // 0. When the text is empty, the list stays as it was cleared above,
                            // or untouched if it had no comments.
                            if (!String.IsNullOrEmpty(comments))
                            {
                                analysis.TheComments.Clear();
                                analysis.TheComments.Add(new Comment(TheSIMC.TheUserInfo, TheSIMC.TheConnection, comments, 0));
                            }
                        }
                    }
                }
                else
                {
                    // Without REPNO, each analyte of an analysis with replicates configured either
                    // logs the privilege warning, once per analyte, or has its replicate MDLs
                    // filled and its configuration saved.
                    foreach (Sample sample in TheSIMC.SampGroup.Samps)
                    {
                        foreach (AssignedAnalysis analysis in sample.Analyses)
                        {
                            foreach (ComponentAnalyte analyte in analysis.Analytes)
                            {
                                if (analysis.NumberOfReplicates > 0)
                                {
                                    if (!new CommonFunctions(theConnection).IsPrivilegeAvailable(LogonInfo.UserID, "MODIFY_REPLICATE"))
                                    {
                                        LWPlatform.LWErrorHandler.LogErrorToDB(  I18N.GetLocalText(0, "Modify replicate privilege is not granted hence result value is overwritten based on replicate configuration."), Error.SECURITY_LEVEL.HIGH.ToString(),
                                                                                                    Error.LOG_TYPE.W.ToString(),
                                                                                                    "POSTRESULT6", "POSTRESULT6",
                                                                                                    "6.8", "PostResults", "SaveChangesToDatabase");
                                    }
                                    else
                                    {
                                        var replicateResults = analyte.Results.Where(p => p.ResultPart.ToUpperInvariant().Equals("REPL"));
                                        if (replicateResults != null && replicateResults.Count() > 0)
                                        {

                                            foreach (ComponentResult replicateItem in replicateResults)
                                            {
                                                String anlMdl = analysis.AMDL;
                                                if (!String.IsNullOrEmpty(analyte.AnlMDL))
                                                {
                                                    anlMdl = analyte.AnlMDL;
                                                }
                                                double analMDLDouble = 0;
                                                Double.TryParse(anlMdl, out analMDLDouble);
                                                // Uses the same MDL default as the REPNO path: the
                                                // replicate's own MDL, otherwise the analyte or
                                                // analysis MDL times its dilution factor. Here it
                                                // applies to every REPL result, including those with
                                                // an empty result.
                                                replicateItem.MDL = !string.IsNullOrEmpty(replicateItem.MDL) ? replicateItem.MDL : Convert.ToString(analMDLDouble * replicateItem.DILFactor);
                                            }
                                        }
                                        ComponentResult meanAvgResult = analyte.Results.FirstOrDefault(p => p.ResultPart.ToUpperInvariant().Equals("MEAN_AVG"));
                                        // Unlike the REPNO path, this save also runs in XML mode,
                                        // and the entry passed is null when the analyte has no
                                        // MEAN_AVG result.
                                        SaveReplicateConfiguration(sample, analysis, analyte, meanAvgResult);
                                    }
                                }

                            }
                        }
                    }
                }

                #endregion
                #region Perform Calculation

                FilterPAMAnalysis();

                //if "/NOCALC" is not passed as an argument then perform calculations.
                if (!Parameters.NOCALC)
                {
                    // Declared outside the try so that the finally block can shut Excel down, even
                    // after an exception, when this object started it.
                    LWCalculation TheLWCalculation = null;
                    try
                    {
                        //loading calculation repository.
                        List<string> selectedSampleNumbers = new List<string>();
                        // Every sample number in the group is passed to the repository load, so
                        // calculation data is loaded for the whole batch at once.
                        for (int i = 0; i < TheSIMC.SampGroup.Samps.Count; i++)
                        {
                            selectedSampleNumbers.Add(TheSIMC.SampGroup.Samps[i].SampNo);
                        }

                        // Tables already held in the SIMC data store are copied into the
                        // calculation repository, skipping any name it already has. Copy() gives
                        // the repository its own table, since a DataTable cannot belong to two
                        // DataSets, and the Contains test avoids a duplicate-name error when the
                        // method runs again.
                        if (SIMCDataRepository.Instance().TheSIMCDataStore != null
                            && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLCALCHEAD")
                            && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("XLCALCHEAD"))
                        {
                            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLCALCHEAD"].Copy());
                        }
                        if (SIMCDataRepository.Instance().TheSIMCDataStore != null
                            && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLPARAMS")
                            && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("XLPARAMS"))
                        {
                            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLPARAMS"].Copy());
                        }
                        if (SIMCDataRepository.Instance().TheSIMCDataStore != null
                            && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCDEFS")
                            && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCDEFS"))
                        {
                            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCDEFS"].Copy());
                        }
                        if (SIMCDataRepository.Instance().TheSIMCDataStore != null
                            && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS")
                            && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCPARAMS"))
                        {
                            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCPARAMS"].Copy());
                        }
                        if (SIMCDataRepository.Instance().TheSIMCDataStore != null
                            && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS_ALL")
                            && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCPARAMS_ALL"))
                        {
                            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCPARAMS_ALL"].Copy());
                        }

                        if (SIMCDataRepository.Instance().TheSIMCDataStore != null
                            && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR")
                            && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("SYSMGR"))
                        {
                            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
                        }

                        // Loading runs after the copies, so the copied tables are already present
                        // when it starts.
                        CalculationDataRepository.Instance().LoadCalculationDataRepository(theConnection, LogonInfo.DatabaseType, selectedSampleNumbers.ToArray());

                        //initilaize LWCalculation
                        TheLWCalculation = new LWCalculation(TheSIMC.TheUserInfo, theConnection, LogonInfo.DataPath, LogonInfo.UserPath);

                        // The same copy-if-missing step is applied to the round-off repository
                        // held by this calculation object. That repository is reachable only after
                        // the object is constructed, which is why this step comes after
                        // construction.
                        if (SIMCDataRepository.Instance().TheSIMCDataStore != null
                            && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANL_LIST")
                            && !TheLWCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("ANL_LIST"))
                        {
                            TheLWCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Copy());
                        }
                        if (SIMCDataRepository.Instance().TheSIMCDataStore != null
                            && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYTES")
                            && !TheLWCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("ANALYTES"))
                        {
                            TheLWCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].Copy());
                        }
                        if (SIMCDataRepository.Instance().TheSIMCDataStore != null
                            && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SFRANGES")
                            && !TheLWCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("SFRANGES"))
                        {
                            TheLWCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SFRANGES"].Copy());
                        }
                        if (SIMCDataRepository.Instance().TheSIMCDataStore != null
                            && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR")
                            && !TheLWCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("SYSMGR"))
                        {
                            TheLWCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
                        }

                        // The round-off repository is loaded after its copies, in the same order
                        // as the calculation repository above.
                        TheLWCalculation.TheRoundOffDataRepository.LoadRoundOffDataRepository(theConnection, LogonInfo.DatabaseType);

                        //Perform Calculation
                        for (int i = 0; i < TheSIMC.SampGroup.Samps.Count; i++)
                        {
                            // The progress text carries the sample index, for example "Performing
                            // calculations...0" for the first sample, while the percentage stays
                            // at 20 for every sample.
                            worker.ReportProgress(20, new List<string>() { "Performing calculations..." + i.ToString() });
                            // Only calculation targets of either kind are considered. A sample is
                            // recalculated once for each target analysis whose triggers changed.
                            List<AssignedAnalysis> analyses = TheSIMC.SampGroup.Samps[i].Analyses.Where(p => p.IsXLCalcTarget.Equals(true) || p.IsCalcTarget.Equals(true)).ToList();
                            List<string> trigger = null;
                            foreach (AssignedAnalysis analysis in analyses)
                            {
                                int dirtyResultCount = 0;
                                trigger = analysis.AnalysisTriggerList;
                                // A trigger analysis counts as changed when any analyte's first
                                // result is dirty, or when its PropModifiedFlag is set and
                                // AlwaysUpdateOnUpload is on. The inner break stops at the first
                                // such analyte, because only a count above zero matters.
                                foreach (AssignedAnalysis anyAnalyis in TheSIMC.SampGroup.Samps[i].Analyses.Where(x => x.IsCalcTrigger.Equals(true) || x.IsXLCalcTrigger.Equals(true)))
                                {
                                    if (trigger.Contains(anyAnalyis.AnalysisCode))
                                    {
                                        foreach (ComponentAnalyte anyAnalyte in anyAnalyis.Analytes)
                                        {
                                            // Every analyte of a trigger analysis needs at least
                                            // one result here. An empty list throws and ends the
                                            // calculation step through the catch below.
                                            if (anyAnalyte.Results[0].IsDirty || (anyAnalyis.PropModifiedFlag && AlwaysUpdateOnUpload))
                                            {
                                                dirtyResultCount++;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (dirtyResultCount > 0)
                                {
                                    // The returned sample replaces the list entry, so the later
                                    // steps work on the recalculated sample.
                                    TheSIMC.SampGroup.Samps[i] = TheLWCalculation.PerformSamplePendingCalcs(TheSIMC.SampGroup.Samps[i], analysis);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A calculation failure is logged and swallowed, and posting continues
                        // with whatever results exist at that point.
                        ErrorLogger.Instance().LogError((Exception)ex);
                    }
                    finally
                    {
                        // Runs on success and failure alike, and shuts Excel down only when this
                        // calculation object reports that it started it.
                        if (TheLWCalculation != null && TheLWCalculation.StartedExcel)
                        {
                            TheLWCalculation.ShutDownExcel();
                        }
                    }
                }

                #endregion

                #region Perform Rounding

                // Rounding runs only when NORESULTCOND is off and the round-off defaults enable
                // rounding of imported results. With the same defaults, the change-check block
                // below has the opposite condition, so exactly one of the two runs.
                if (!Parameters.NORESULTCOND)
                {
                    //LWRoundOff
                    LWRoundOffCalculation theLWRoundOffCalculation = new LWRoundOffCalculation();

                    theLWRoundOffCalculation.TheConnection = theConnection;
                    theLWRoundOffCalculation.LoadDefaultSettings(theConnection);

                    if (theLWRoundOffCalculation.TheRoundOffDefaults.ROUND_IMPORTED_RESULTS)
                    {
                        worker.ReportProgress(30, new List<string>() { "Applying rounding..." });
                        // The shared round-off repository is loaded once before the loop, and is
                        // not loaded at all when rounding is off.
                        RoundOffDataRepository.Instance().LoadRoundOffDataRepository(theConnection, LogonInfo.DatabaseType);

                        for (int i = 0; i < TheSIMC.SampGroup.Samps.Count; i++)
                        {
                            for (int j = 0; j < TheSIMC.SampGroup.Samps[i].Analyses.Count; j++)
                            {
                                for (int k = 0; k < TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes.Count; k++)
                                {
                                    // Import rows are matched by ACODE only, not by sample. For
                                    // "$" codes with an ANLNAME column the analyte name is added
                                    // to the filter, and if that finds nothing the analyte
                                    // abbreviation is tried instead.
                                    DataRow[] rows;
                                    if (TheSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode.StartsWith("$") && dt.Columns.Contains("ANLNAME"))
                                    {
                                        rows =
                                            dt.Select("ACODE = '" + TheSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode + "' AND ANLNAME = '" + CommonFunctions.FixSingleQuotes4SQL(TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].AnalyteName) + "'");
                                    }
                                    else
                                    {
                                        rows =
                                            dt.Select("ACODE = '" + TheSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode + "'");
                                    }
                                    if (rows.Length == 0 && TheSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode.StartsWith("$") && dt.Columns.Contains("ANLNAME"))
                                    {
                                        rows =
                                            dt.Select("ACODE = '" + TheSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode + "' AND ANLNAME = '" + CommonFunctions.FixSingleQuotes4SQL(TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].AnlAbbr) + "'");
                                    }
                                    // Only the first result of each analyte is handled. An
                                    // analysis with status 4 keeps its value without formatting
                                    // but still goes through the dirty check.
                                    if (rows.Length > 0)
                                    {
                                        string updatedValue = TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].Result;
                                        if (TheSIMC.SampGroup.Samps[i].Analyses[j].Status != 4)
                                        {
                                            // These entries pass this result's MDL and PQL to the
                                            // formatter, replacing the values left from the
                                            // previous analyte.
                                            moreParamtersForRounding["RMDL"] = TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].MDL;
                                            moreParamtersForRounding["RPQL"] = TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].PQL;
                                            updatedValue = theLWRoundOffCalculation.GetFormattedResult(
                                                                    TheSIMC.SampGroup.Samps[i].SampNo,
                                                                    TheSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode,
                                                                    TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].AnalyteName,
                                                                    TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].Result,
                                                                    moreParamtersForRounding);
                                        }

                                        // The flag captured before the assignment is restored
                                        // afterwards, so dirtiness is decided only by the
                                        // comparison with the old data below.
                                        bool prevDirtyStatus = TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].IsDirty;
                                        TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].Result = updatedValue;
                                        TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].IsDirty = prevDirtyStatus;

                                        // Old and new data are compared by position (sample i,
                                        // analysis j, analyte k), not by code. A position missing
                                        // from TheOldSIMC marks the result dirty. TheOldSIMC must
                                        // have at least as many samples as TheSIMC, because index
                                        // i is not checked.
                                        if ((TheOldSIMC.SampGroup.Samps[i].Analyses.Count > j) && (TheOldSIMC.SampGroup.Samps[i].Analyses[j].Analytes.Count > k))
                                        {
                                            // AlwaysUpdateOnUpload marks the result dirty even
                                            // when the rounded value equals the old one.
                                            if ((TheOldSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].Result != TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].Result) || AlwaysUpdateOnUpload)
                                            {
                                                TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].IsDirty = true;
                                            }
                                        }
                                        else
                                        {
                                            TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].IsDirty = true;
                                        }
                                    }
                                    else
                                    {
                                        // Analytes with no import row are not rounded. They still
                                        // become dirty when their first result differs from the
                                        // old one at the same position, when AlwaysUpdateOnUpload
                                        // is on, or when no old position exists.
                                        bool prevDirtyStatus = TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].IsDirty;
                                        TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].IsDirty = prevDirtyStatus;
                                        if ((TheOldSIMC.SampGroup.Samps[i].Analyses.Count > j) && (TheOldSIMC.SampGroup.Samps[i].Analyses[j].Analytes.Count > k))
                                        {
                                            if ((TheOldSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].Result != TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].Result) || AlwaysUpdateOnUpload)
                                            {
                                                TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].IsDirty = true;
                                            }
                                        }
                                        else
                                        {
                                            TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].IsDirty = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                #region Check For Changes

                // A second round-off object is created only to read the defaults again. The block
                // runs whenever the rounding block above did not.
                LWRoundOffCalculation theLWRoundOffCalculation1 = new LWRoundOffCalculation();
                theLWRoundOffCalculation1.TheConnection = theConnection;

                theLWRoundOffCalculation1.LoadDefaultSettings(theConnection);

                if (Parameters.NORESULTCOND || (!theLWRoundOffCalculation1.TheRoundOffDefaults.ROUND_IMPORTED_RESULTS))
                {
                    // Uses the same positional comparison as the rounding pass, without
                    // formatting. For analytes with no import row, AlwaysUpdateOnUpload is ignored
                    // here, so they become dirty only when the value differs or no old position
                    // exists.
                    worker.ReportProgress(30, new List<string>() { "Checking for changes..." });
                    for (int i = 0; i < TheSIMC.SampGroup.Samps.Count; i++)
                    {
                        for (int j = 0; j < TheSIMC.SampGroup.Samps[i].Analyses.Count; j++)
                        {
                            for (int k = 0; k < TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes.Count; k++)
                            {
                                DataRow[] rows;
                                if (TheSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode.StartsWith("$") && dt.Columns.Contains("ANLNAME"))
                                {
                                    rows = dt.Select("ACODE = '" + TheSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode + "' AND ANLNAME = '" + CommonFunctions.FixSingleQuotes4SQL(TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].AnalyteName) + "'");
                                }
                                else
                                {
                                    rows = dt.Select("ACODE = '" + TheSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode + "'");
                                }

                                if (rows.Length > 0)
                                {
                                    if ((TheOldSIMC.SampGroup.Samps[i].Analyses.Count > j) && (TheOldSIMC.SampGroup.Samps[i].Analyses[j].Analytes.Count > k))
                                    {
                                        if ((TheOldSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].Result != TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].Result) || AlwaysUpdateOnUpload)
                                        {
                                            TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].IsDirty = true;
                                        }
                                    }
                                    else
                                    {
                                        TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].IsDirty = true;
                                    }
                                }
                                else
                                {
                                    if ((TheOldSIMC.SampGroup.Samps[i].Analyses.Count > j) && (TheOldSIMC.SampGroup.Samps[i].Analyses[j].Analytes.Count > k))
                                    {
                                        // Example: an old value "5" and a new value "5" leave the
                                        // flag as it is, while "5" against "5.0" marks the result
                                        // dirty, because the comparison is on text.
                                        if (TheOldSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].Result != TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].Result)
                                        {
                                            TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].IsDirty = true;
                                        }
                                    }
                                    else
                                    {
                                        TheSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].IsDirty = true;
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Validate Status

                // Status is updated only after all result values and dirty flags are final, using
                // the distinct upper-case import codes. The returned sample replaces the list
                // entry.
                for (int i = 0; i < TheSIMC.SampGroup.Samps.Count; i++)
                {
                    TheSIMC.SampGroup.Samps[i] = UpdateSampleStatus(TheSIMC.SampGroup.Samps[i], lstAcode);
                }

                #endregion

                #region CheckSpecifications

                // Specification checks run on the final values after the status update, and before
                // the audit and saving steps.
                worker.ReportProgress(40, new List<string>() { "Validating specifications..." });
                CheckSpecifications(worker);

                #endregion

                #region Perform Delay Audit Trail

                // With DELAYAUDIT, the old and new sample groups are handed to
                // AddAuditTrailInToFile before saving. The immediate audit under AUDIT runs only
                // after saving.
                if (Parameters.DELAYAUDIT)
                {
                    worker.ReportProgress(50, new List<string>() { "Performing delay audittrail..." });
                    PostResult theDelayAuditTrailPost = new PostResult();
                    theDelayAuditTrailPost.AddAuditTrailInToFile(TheOldSIMC, TheSIMC);
                }

                #endregion

                #region SetMultiComponentAnalysisDate

                // Only analyses with status above 1 and a code starting with "$" get their date
                // set, with the "ASC" call always made before the "DESC" call.
                for (int i = 0; i < TheSIMC.SampGroup.Samps.Count; i++)
                {
                    for (int j = 0; j < TheSIMC.SampGroup.Samps[i].Analyses.Count; j++)
                    {
                        AssignedAnalysis analysis = TheSIMC.SampGroup.Samps[i].Analyses[j];
                        if (analysis.Status > 1 && TheSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode.StartsWith("$", StringComparison.OrdinalIgnoreCase))
                        {
                            SetMultiComponentAnalysisDate(ref analysis, "ASC");
                            SetMultiComponentAnalysisDate(ref analysis, "DESC");
                        }
                    }
                }

                #endregion

                #region Save Changes to database

                worker.ReportProgress(60, new List<string>() { "Saving sample information..." });
                // Collects one SampleData per sample and distinct upper-case import code. It is
                // used only by the post-program step at the end.
                List<LWBusinessLayer.SampleData> sampleInformation = new List<LWBusinessLayer.SampleData>();

                foreach (Sample sample in theSIMC.SampGroup.Samps)
                {
                    string filter = string.Empty;
                    if (TheDataTable.Columns.Contains("SIDN"))
                    {
                        // LIKE with a trailing % selects every row whose sample id starts with
                        // this sample number, so sample "S1" also picks up the rows of "S10".
                        filter = " SIDN LIKE '" + sample.SampNo + "%'";
                    }
                    else
                    {
                        filter = " SAMPLE_ID LIKE '" + sample.SampNo + "%'";
                    }
                    DataRow[] drFile = TheDataTable.Select(filter);
                    List<string> acodeList = new List<string>();

                    foreach (DataRow row in drFile)
                    {
                        // acodeList is what gets passed to SaveAnalysisResult for this sample.
                        // sampleInformation receives the same codes, each once per sample.
                        if (!acodeList.Contains(row["ACODE"].ToString().ToUpperInvariant()))
                        {
                            acodeList.Add(row["ACODE"].ToString().ToUpperInvariant());
                            sampleInformation.Add(new LWBusinessLayer.SampleData() { SampleNo = sample.SampNo, ACode = row["ACODE"].ToString().ToUpperInvariant() });
                        }
                    }

                    // Calculation targets (IsCalcTarget or IsXLCalcTarget) whose code is not among
                    // the file's codes are added when their status is 4.
                    foreach (AssignedAnalysis analysis in sample.Analyses)
                    {
                        if (!acodeList.Contains(analysis.AnalysisCode))
                        {
                            if (analysis.IsCalcTarget || analysis.IsXLCalcTarget)
                            {
                                if (analysis.Status == 4)
                                {
                                    acodeList.Add(analysis.AnalysisCode);
                                }
                            }
                        }
                    }

                    // This pass walks every sample in the group, not only the current one. It
                    // builds one ResultPostInformation entry per sample, code, analyte and
                    // replicate number; the first entry for a key is kept and later ones are
                    // skipped.
                    for (int i = 0; i < TheSIMC.SampGroup.Samps.Count; i++)
                    {
                        for (int j = 0; j < TheSIMC.SampGroup.Samps[i].Analyses.Count; j++)
                        {
                            var theAssignedAnalysis = TheSIMC.SampGroup.Samps[i].Analyses[j];
                            foreach (var theComponentAnalyte in theAssignedAnalysis.Analytes)
                            {
                                int dirtyReplicates = 0;
                                foreach (var theComponentResult in theComponentAnalyte.Results)
                                {
                                    // A dirty replicate, meaning a ReplNum other than 0, is always
                                    // counted and recorded as posted.
                                    if (theComponentResult.ReplNum != 0 && theComponentResult.IsDirty)
                                    {
                                        dirtyReplicates++;
                                        if (lstResultPostInformation.FirstOrDefault(X => X.SampNo.Equals(TheSIMC.SampGroup.Samps[i].SampNo)
                                                        && X.Acode.Equals(theAssignedAnalysis.AnalysisCode)
                                                        && X.Analyte.Equals(theComponentAnalyte.AnalyteName)
                                                        && X.ReplicateNum.Equals(theComponentResult.ReplNum)) == null)
                                        {
                                            lstResultPostInformation.Add(new ResultPostInformation()
                                            {
                                                SampNo = TheSIMC.SampGroup.Samps[i].SampNo,
                                                Acode = theAssignedAnalysis.AnalysisCode,
                                                Analyte = theComponentAnalyte.AnalyteName,
                                                ReplicateNum = theComponentResult.ReplNum,
                                                IsResultPosted = true
                                            });
                                        }
                                    }
                                    else if (theComponentResult.ReplNum == 0 && theComponentResult.IsDirty)
                                    {
                                        // The previous version of a dirty zero entry is found by
                                        // sample number, analysis code and analyte name, then by
                                        // its ReplNum 0 result.
                                        var oldSample = TheOldSIMC.SampGroup.Samps.Where(x => x.SampNo == TheSIMC.SampGroup.Samps[i].SampNo).FirstOrDefault();
                                        var oldAnalysis = oldSample.Analyses.Where(x => x.AnalysisCode == theAssignedAnalysis.AnalysisCode).FirstOrDefault();
                                        if (oldAnalysis != null)
                                        {
                                            var oldAnalyte = oldAnalysis.Analytes.Where(x => x.AnalyteName == theComponentAnalyte.AnalyteName).FirstOrDefault();
                                            if (oldSample != null && oldAnalysis != null && oldAnalyte != null)
                                            {
                                                var oldResult = oldAnalyte.Results.Where(x => x.ReplNum == 0).FirstOrDefault();
                                                // A change, or AlwaysUpdateOnUpload, leads to the
                                                // three cases below. An unchanged value is recorded
                                                // as not posted and is not counted.
                                                if (theComponentResult.Result != oldResult.Result || AlwaysUpdateOnUpload)
                                                {
                                                    // The exact CALCFROMREP marker is never posted as
                                                    // text. With no old value it becomes empty;
                                                    // otherwise the old value is restored. Both cases
                                                    // are recorded as not posted and are not counted.
                                                    if (theComponentResult.Result.Equals("CALCFROMREP") && string.IsNullOrEmpty(oldResult.Result))
                                                    {
                                                        theComponentResult.Result = string.Empty;
                                                        if (lstResultPostInformation.FirstOrDefault(X => X.SampNo.Equals(TheSIMC.SampGroup.Samps[i].SampNo)
                                                                        && X.Acode.Equals(theAssignedAnalysis.AnalysisCode)
                                                                        && X.Analyte.Equals(theComponentAnalyte.AnalyteName)
                                                                        && X.ReplicateNum.Equals(theComponentResult.ReplNum)) == null)
                                                        {
                                                            lstResultPostInformation.Add(new ResultPostInformation()
                                                            {
                                                                SampNo = TheSIMC.SampGroup.Samps[i].SampNo,
                                                                Acode = theAssignedAnalysis.AnalysisCode,
                                                                Analyte = theComponentAnalyte.AnalyteName,
                                                                ReplicateNum = theComponentResult.ReplNum,
                                                                IsResultPosted = false
                                                            });
                                                        }
                                                    }
                                                    else if (theComponentResult.Result.Equals("CALCFROMREP") && !string.IsNullOrEmpty(oldResult.Result))
                                                    {
                                                        // Example: an old mean "4.2" and a new marker
                                                        // CALCFROMREP leave the result at "4.2", so the
                                                        // saved value does not change.
                                                        theComponentResult.Result = oldResult.Result;
                                                        if (lstResultPostInformation.FirstOrDefault(X => X.SampNo.Equals(TheSIMC.SampGroup.Samps[i].SampNo)
                                                                        && X.Acode.Equals(theAssignedAnalysis.AnalysisCode)
                                                                        && X.Analyte.Equals(theComponentAnalyte.AnalyteName)
                                                                        && X.ReplicateNum.Equals(theComponentResult.ReplNum)) == null)
                                                        {
                                                            lstResultPostInformation.Add(new ResultPostInformation()
                                                            {
                                                                SampNo = TheSIMC.SampGroup.Samps[i].SampNo,
                                                                Acode = theAssignedAnalysis.AnalysisCode,
                                                                Analyte = theComponentAnalyte.AnalyteName,
                                                                ReplicateNum = theComponentResult.ReplNum,
                                                                IsResultPosted = false
                                                            });
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Any other changed value counts as a dirty
                                                        // replicate and is recorded as posted.
                                                        dirtyReplicates++;
                                                        if (lstResultPostInformation.FirstOrDefault(X => X.SampNo.Equals(TheSIMC.SampGroup.Samps[i].SampNo)
                                                                        && X.Acode.Equals(theAssignedAnalysis.AnalysisCode)
                                                                        && X.Analyte.Equals(theComponentAnalyte.AnalyteName)
                                                                        && X.ReplicateNum.Equals(theComponentResult.ReplNum)) == null)
                                                        {
                                                            lstResultPostInformation.Add(new ResultPostInformation()
                                                            {
                                                                SampNo = TheSIMC.SampGroup.Samps[i].SampNo,
                                                                Acode = theAssignedAnalysis.AnalysisCode,
                                                                Analyte = theComponentAnalyte.AnalyteName,
                                                                ReplicateNum = theComponentResult.ReplNum,
                                                                IsResultPosted = true
                                                            });
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (lstResultPostInformation.FirstOrDefault(X => X.SampNo.Equals(TheSIMC.SampGroup.Samps[i].SampNo)
                                                                        && X.Acode.Equals(theAssignedAnalysis.AnalysisCode)
                                                                        && X.Analyte.Equals(theComponentAnalyte.AnalyteName)
                                                                        && X.ReplicateNum.Equals(theComponentResult.ReplNum)) == null)
                                                    {
                                                        lstResultPostInformation.Add(new ResultPostInformation()
                                                        {
                                                            SampNo = TheSIMC.SampGroup.Samps[i].SampNo,
                                                            Acode = theAssignedAnalysis.AnalysisCode,
                                                            Analyte = theComponentAnalyte.AnalyteName,
                                                            ReplicateNum = theComponentResult.ReplNum,
                                                            IsResultPosted = false
                                                        });
                                                    }
                                                }
                                            }
                                            else if (theComponentResult != null && !string.IsNullOrEmpty(theComponentResult.Result))
                                            {
                                                // With no old analyte, a non-empty value counts and
                                                // is recorded as posted. An empty one gets no entry
                                                // at all.
                                                dirtyReplicates++;
                                                if (lstResultPostInformation.FirstOrDefault(X => X.SampNo.Equals(TheSIMC.SampGroup.Samps[i].SampNo)
                                                                        && X.Acode.Equals(theAssignedAnalysis.AnalysisCode)
                                                                        && X.Analyte.Equals(theComponentAnalyte.AnalyteName)
                                                                        && X.ReplicateNum.Equals(theComponentResult.ReplNum)) == null)
                                                {
                                                    lstResultPostInformation.Add(new ResultPostInformation()
                                                    {
                                                        SampNo = TheSIMC.SampGroup.Samps[i].SampNo,
                                                        Acode = theAssignedAnalysis.AnalysisCode,
                                                        Analyte = theComponentAnalyte.AnalyteName,
                                                        ReplicateNum = theComponentResult.ReplNum,
                                                        IsResultPosted = true
                                                    });
                                                }
                                            }
                                        }
                                        else if (theComponentResult != null && !string.IsNullOrEmpty(theComponentResult.Result))
                                        {
                                            // The same rule applies when the old sample has no
                                            // analysis with this code.
                                            dirtyReplicates++;
                                            if (lstResultPostInformation.FirstOrDefault(X => X.SampNo.Equals(TheSIMC.SampGroup.Samps[i].SampNo)
                                                                        && X.Acode.Equals(theAssignedAnalysis.AnalysisCode)
                                                                        && X.Analyte.Equals(theComponentAnalyte.AnalyteName)
                                                                        && X.ReplicateNum.Equals(theComponentResult.ReplNum)) == null)
                                            {
                                                lstResultPostInformation.Add(new ResultPostInformation()
                                                {
                                                    SampNo = TheSIMC.SampGroup.Samps[i].SampNo,
                                                    Acode = theAssignedAnalysis.AnalysisCode,
                                                    Analyte = theComponentAnalyte.AnalyteName,
                                                    ReplicateNum = theComponentResult.ReplNum,
                                                    IsResultPosted = true
                                                });
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Results that are not dirty are recorded as not posted.
                                        if (lstResultPostInformation.FirstOrDefault(X => X.SampNo.Equals(TheSIMC.SampGroup.Samps[i].SampNo)
                                                                        && X.Acode.Equals(theAssignedAnalysis.AnalysisCode)
                                                                        && X.Analyte.Equals(theComponentAnalyte.AnalyteName)
                                                                        && X.ReplicateNum.Equals(theComponentResult.ReplNum)) == null)
                                        {
                                            lstResultPostInformation.Add(new ResultPostInformation()
                                            {
                                                SampNo = TheSIMC.SampGroup.Samps[i].SampNo,
                                                Acode = theAssignedAnalysis.AnalysisCode,
                                                Analyte = theComponentAnalyte.AnalyteName,
                                                ReplicateNum = theComponentResult.ReplNum,
                                                IsResultPosted = false
                                            });
                                        }
                                    }
                                }

                                // The zero entry's dirty flag is recomputed from the count: any
                                // counted replicate or changed zero value makes it dirty, and
                                // otherwise it is cleared even if it was dirty before. Example:
                                // replicate 2 changed and the mean unchanged give a count of 1, so
                                // the mean is saved as dirty.
                                ComponentResult meanResult = theComponentAnalyte.Results.Where(x => x.ReplNum == 0).FirstOrDefault();
                                if (meanResult != null)
                                {
                                    if (dirtyReplicates > 0)
                                    {
                                        meanResult.IsDirty = true;
                                    }
                                    else
                                    {
                                        meanResult.IsDirty = false;
                                    }
                                }
                            }
                            // The analysis becomes dirty when any of its analytes has at least one
                            // dirty result after the recount.
                            theAssignedAnalysis.IsDirty = false;
                            foreach (ComponentAnalyte compAnalyte in theAssignedAnalysis.Analytes)
                            {
                                if (compAnalyte.Results.Where(x => x.IsDirty) != null)
                                {
                                    if (compAnalyte.Results.Where(x => x.IsDirty).Count() > 0)
                                    {
                                        theAssignedAnalysis.IsDirty = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Outside XML mode, each sample is saved right after the dirty pass, with the
                    // codes collected for it. In XML mode, nothing is saved per sample.
                    if (!ReplicateXML)
                    {
                        sample.SaveAnalysisResult(acodeList.ToArray());
                    }
                }

                if (ReplicateXML)
                {
                    // In XML mode, the replicate XML is written from the collected view models,
                    // and then a CSV with only the REPNO "0" rows is produced.
                    theReplicateXmls.CreateReplicateXml();
                    if (dt.Columns.Contains("REPNO"))
                    {
                        try
                        {
                            // CopyToDataTable builds a new table, so the result cells set below
                            // change only the copy, not dt. With no REPNO "0" rows it throws, and
                            // the catch below reports that.
                            DataTable mean_AvgData = dt.AsEnumerable().Where(x => x.Field<string>("REPNO") == "0").CopyToDataTable<DataRow>();
                            foreach (DataRow drReplicateRow in mean_AvgData.Rows)
                            {
                                ReplicateMgmtViewModel tempReplicateInfo = null;

                                // Rows for "$" codes are matched on the analyte name as well;
                                // other rows take the first view model for the sample and code.
                                if (drReplicateRow["ACODE"].ToString().StartsWith("$"))
                                {
                                    tempReplicateInfo = theReplicateXmls.lstResultPostInformation.FirstOrDefault
                                                                            (x => x.TheReplicateInformation.SampNo == drReplicateRow["SIDN"].ToString() &&
                                                                                x.TheReplicateInformation.Acode == drReplicateRow["ACODE"].ToString() &&
                                                                                x.TheReplicateInformation.Analyte == drReplicateRow["ANLNAME"].ToString());
                                }
                                else
                                {
                                    tempReplicateInfo = theReplicateXmls.lstResultPostInformation.FirstOrDefault
                                                                            (x => x.TheReplicateInformation.SampNo == drReplicateRow["SIDN"].ToString() &&
                                                                                x.TheReplicateInformation.Acode == drReplicateRow["ACODE"].ToString());
                                }

                                if (tempReplicateInfo != null &&
                                    tempReplicateInfo.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Count > 0)
                                {
                                    // The cell is set only when the view model has an output
                                    // replicate. Otherwise the row keeps the value from the file.
                                    drReplicateRow[dt.Columns.Contains("RLT") ? "RLT" : "RESULT"] = tempReplicateInfo.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].Result;
                                }
                            }

                            try
                            {
                                // An existing CSV is deleted first, with any failure ignored, so
                                // that AppendText starts a new file instead of extending the old
                                // one.
                                if (File.Exists(Parameters.NonReplicateCSVFilePath))
                                {
                                    File.Delete(Parameters.NonReplicateCSVFilePath);
                                }
                            }
                            catch { }

                            using (StreamWriter csvFile = File.AppendText(Parameters.NonReplicateCSVFilePath))
                            {
                                // The copied table is written with a comma separator. The writer
                                // is disposed when the using block ends, which flushes the file.
                                csvFile.WriteLine(ConvertDataTableToCSV(mean_AvgData, ','));
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure in the XML/CSV step is reported as a SCANERROR message
                            // when MSGTYPE is SCANDAEMON, and as an ERROR message unless MSGTYPE
                            // is NONE, then logged. Posting then continues with the schedule
                            // update.
                            StringBuilder sb = new StringBuilder();
                            sb.Append("ERROR WHILE POSTING RESULTS");
                            if (Parameters.MSGTYPE.ToUpperInvariant().Equals("SCANDAEMON"))
                            {
                                MessageQueue.CreateNewMessage(MessageQueue.MESSAGE_TYPE.SCANERROR.ToString(),
                                                  Parameters.User, Parameters.User, sb.ToString(),
                                                  string.Empty, string.Empty, string.Empty, Parameters.UserID.ToString());
                            }
                            else if (!Parameters.MSGTYPE.ToUpperInvariant().Equals("NONE"))
                            {
                                MessageQueue.CreateNewMessage(MessageQueue.MESSAGE_TYPE.ERROR.ToString(),
                                                    Parameters.User, Parameters.User, sb.ToString(),
                                                    string.Empty, string.Empty, string.Empty, Parameters.UserID.ToString());
                            }
                            ErrorLogger.Instance().LogError((Exception)ex);
                        }
                    }
                }

                #endregion

                #region Update PS Schedule

                // The schedule update runs after saving in both modes.
                ThePsScheduleUpdates.UpdatePSScheduleForAddTest();

                #endregion

                #region Audit Trail

                // With AUDIT, the audit trail compares TheOldSIMC with the saved TheSIMC. It runs
                // after saving, unlike the delayed variant.
                if (Parameters.AUDIT)
                {
                    worker.ReportProgress(80, new List<string>() { "Performing audittrail..." });
                    PostResult thePost = new PostResult();
                    thePost.ApplyAuditTrial(TheOldSIMC, TheSIMC);
                }

                #endregion

                #region Run Post Program
                // The post program receives the sample and code pairs gathered during saving, and
                // is skipped when no program is configured.
                if (!String.IsNullOrEmpty(Parameters.POSTPROGRAM))
                {
                    RunPostProgram(sampleInformation);
                }
                #endregion

                // Reached whenever no exception escaped to the outer catch. Failures swallowed
                // inside the calculation and CSV steps still reach this point.
                worker.ReportProgress(95, new List<string>() { "Result posting completed..." });
            }
            catch (Exception ex)
            {
                // Any other failure skips the remaining steps, is reported under the same MSGTYPE
                // rules as the CSV step, and is logged. The method then returns normally, so the
                // caller receives no exception.
                StringBuilder sb = new StringBuilder();
                sb.Append("ERROR WHILE POSTING RESULTS");
                if (Parameters.MSGTYPE.ToUpperInvariant().Equals("SCANDAEMON"))
                {
                    MessageQueue.CreateNewMessage(MessageQueue.MESSAGE_TYPE.SCANERROR.ToString(),
                                      Parameters.User, Parameters.User, sb.ToString(),
                                      string.Empty, string.Empty, string.Empty, Parameters.UserID.ToString());
                }
                else if (!Parameters.MSGTYPE.ToUpperInvariant().Equals("NONE"))
                {
                    MessageQueue.CreateNewMessage(MessageQueue.MESSAGE_TYPE.ERROR.ToString(),
                                        Parameters.User, Parameters.User, sb.ToString(),
                                        string.Empty, string.Empty, string.Empty, Parameters.UserID.ToString());
                }
                ErrorLogger.Instance().LogError((Exception)ex);
            }
        }
    }
}
