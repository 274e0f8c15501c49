/*
 * Builds the end-of-run reporting for a results post and moves samples through their status
 * letters once their analyses have results. SendMessageToDesktop turns the failure lists and the
 * posted sample ids into queue messages for the user. GenerateLogString turns the same lists into
 * the log text, with CreateLogMessage supplying the posted counts. The status and date helpers
 * rewrite sample and analysis objects in place. All of them read shared state filled during
 * posting: sampleArray, the input table dt, the failure, error and replicate-error lists, and
 * lstResultPostInformation, so they give meaningful output only after posting has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using LWBusinessLayer;
using PRILETOR.PostResults6Lib;

namespace PRILETOR.PostResults6Lib
{
    internal abstract partial class PostResults
    {
        #region "Helper methods"

        //To send alert / message to desktop (Called in Scan Daemon mode)
        private void SendMessageToDesktop()
        {
            // Any exception is written to the error log and swallowed, so a failure while building
            // or sending a message never stops the caller.
            try
            {
                // One builder is reused for each message in turn; setting Length to 0 between
                // messages empties it without allocating a new one.
                StringBuilder sbMessage = new StringBuilder();
                string tempFSampleIds = string.Empty;
                string tempFAnalysis = string.Empty;
                LWPlatform.MessageQueue.MESSAGE_TYPE eMessageType;
                //If scan daemon mode
                if (Parameters.MSGTYPE.ToUpperInvariant().Equals("SCANDAEMON"))
                {
                    //If there are failure samples, pass those on the message 
                    if (FailureSampleList.Count > 0)
                    {
                        // Each id is followed by ", ", and the Substring below cuts at the last
                        // comma, dropping the trailing separator; ["S1","S2"] gives "S1, S2, " and
                        // then "S1, S2".
                        foreach (string failureSample in FailureSampleList)
                        {
                            tempFSampleIds += failureSample;
                            tempFSampleIds += ", ";
                        }
                        tempFSampleIds = tempFSampleIds.Substring(0, tempFSampleIds.LastIndexOf(','));
                        sbMessage.Append("ERROR SAMPLE(S) NOT PRESENT - (" + tempFSampleIds + ")");
                        eMessageType = LWPlatform.MessageQueue.MESSAGE_TYPE.ERROR;
                        // The message goes to Parameters.User as both of the first two user
                        // arguments, with the numeric user id as text; the remaining arguments are
                        // left empty.
                        LWPlatform.MessageQueue.CreateNewMessage(eMessageType.ToString(), Parameters.User, Parameters.User, sbMessage.ToString(), string.Empty, string.Empty, string.Empty, Parameters.UserID.ToString(), "", "");
                    }
                    // Clears the builder and the id text so the analysis message that follows does
                    // not carry the sample list.
                    sbMessage.Length = 0;
                    tempFSampleIds = string.Empty;//resetting
                    //If there are failure analysis, pass those on the message 
                    if (FailureAnalysisList.Count > 0)
                    {
                        // Uses the same join-then-trim pattern as the sample list, here over
                        // FailureAnalysisList.
                        foreach (string failureAnalysis in FailureAnalysisList)
                        {
                            tempFAnalysis += failureAnalysis;
                            tempFAnalysis += ", ";
                        }
                        tempFAnalysis = tempFAnalysis.Substring(0, tempFAnalysis.LastIndexOf(','));
                        sbMessage.Append("ERROR ANALYSIS NOT PRESENT - (" + tempFAnalysis + ")");
                        eMessageType = LWPlatform.MessageQueue.MESSAGE_TYPE.ERROR;
                        LWPlatform.MessageQueue.CreateNewMessage(eMessageType.ToString(), Parameters.User, Parameters.User, sbMessage.ToString(), string.Empty, string.Empty, string.Empty, Parameters.UserID.ToString(), "", "");
                    }
                    sbMessage.Length = 0;
                    // tempFSampleIds is reused for the posted-sample list below, so it must be
                    // empty before that loop starts.
                    tempFSampleIds = string.Empty;//resetting
                    //If samples are updated, send the posted status for all samples
                    if (sampleArray.Length > 0)
                    {
                        // Collects only ids absent from FailureSampleList; for sampleArray {A,B,C}
                        // with failure {B}, the text becomes "A, C".
                        foreach (string sampleId in sampleArray)
                        {
                            //If sample id is not contained in failure samples list, process its status
                            if (!FailureSampleList.Contains(sampleId))
                            {
                                tempFSampleIds += sampleId;
                                tempFSampleIds += ", ";
                            }
                        }
                        // Cuts at the last comma, which is always the separator appended after the
                        // final kept id.
                        tempFSampleIds = tempFSampleIds.Substring(0, tempFSampleIds.LastIndexOf(','));
                        sbMessage.Append("SUCCESS SAMPLE(S) POSTED - (" + tempFSampleIds + ")");
                        //Added for Defect11844- While checking DELAYAUDIT parameter is true then add the filename details into message also.
                        if (Parameters.DELAYAUDIT)
                        {
                            // Only the file name of INFILE is kept, so the directory of the input
                            // file plays no part in the audit file path.
                            string auditFileName = Path.GetFileName(Parameters.INFILE);
                            // Strips the extension to build the audit file name, e.g. "run.csv"
                            // becomes "run" and then "<UserPath>\run_AuditTrail.xml", as
                            // AddAuditTrailInToFile names the file it writes.
                            auditFileName = Path.GetFileNameWithoutExtension(auditFileName);
                            auditFileName = LWPlatform.LogonInfo.UserPath + "\\" + auditFileName + "_AuditTrail.xml";
                            // AppendLine adds a line break after the audit path, which is the last
                            // text placed in this message.
                            sbMessage.AppendLine(" DELAYAUDIT: (" + auditFileName + ")");
                            // The 2000-character cap applies only when the audit path is added;
                            // longer text is cut at the end, and that can drop part of the path.
                            if (sbMessage.Length > 2000)
                            {
                                sbMessage.Length = 2000;
                            }
                        }
                        eMessageType = LWPlatform.MessageQueue.MESSAGE_TYPE.ERROR;
                        LWPlatform.MessageQueue.CreateNewMessage(eMessageType.ToString(), Parameters.User, Parameters.User, sbMessage.ToString(), string.Empty, string.Empty, string.Empty, Parameters.UserID.ToString(), "", "");
                    }
                }
                else if (!Parameters.MSGTYPE.ToUpperInvariant().Equals("NONE"))
                {
                    // Any MSGTYPE other than SCANDAEMON or NONE, in any letter case, sends a
                    // single localized NOTIFICATION summary here; NONE sends nothing at all.
                    sbMessage.Append(I18N.GetLocalText(0, "POSTRESULTS6") + ": ");
                    // Any entry in any of the four lists switches the summary to the error text,
                    // and no counts are added in that case.
                    if (failureSampleList.Count > 0 || failureAnalysisList.Count > 0 || failureColumnList.Count > 0 || errorList.Count > 0)
                    {
                        sbMessage.Append(I18N.GetLocalText(0, "Error occured while posting data.") + "\n");
                    }
                    else
                    {
                        sbMessage.Append(I18N.GetLocalText(0, "Data posted successfully.") + "\n");
                        // This branch is reached only when every failure list is empty, so the
                        // subtraction leaves the full total; 5 samples give "5 of 5".
                        sbMessage.AppendLine(I18N.GetLocalText(0, "Number of samples posted") + ": " + ((Convert.ToInt32(sampleArray.Length)) - (failureSampleList.Count)) + " " + I18N.GetLocalText(0, "of") + " " + Convert.ToString(sampleArray.Length));
                        // The row count of the input table is used as the total number of results,
                        // so each row is counted as one result.
                        sbMessage.AppendLine(I18N.GetLocalText(0, "Number of results posted") + ": " + ((Convert.ToInt32(dt.Rows.Count)) - (failureAnalysisList.Count)) + " " + I18N.GetLocalText(0, "of") + " " + Convert.ToString(dt.Rows.Count));
                    }
                    sbMessage.Append(I18N.GetLocalText(0, "For more details view log using PRILETOR Error log viewer."));
                    // Truncates the summary to 2000 characters before sending; the trailing
                    // log-viewer hint is the first text lost when this happens.
                    if (sbMessage.Length > 2000)
                    {
                        sbMessage.Length = 2000;
                    }
                    eMessageType = LWPlatform.MessageQueue.MESSAGE_TYPE.NOTIFICATION;
                    LWPlatform.MessageQueue.CreateNewMessage(eMessageType.ToString(), Parameters.User, Parameters.User, sbMessage.ToString(), string.Empty, string.Empty, string.Empty, Parameters.UserID.ToString(), "", "");
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Instance().LogError(ex);
            }
        }
        /// <summary>
        /// Works on the sample object in place and returns that same object. A sample listed in
        /// failureSampleList comes back unchanged. Otherwise, each analysis whose code is in
        /// distinctACodesArray may get status 2, and the sample letter can then advance through the
        /// chain at the end of the method. Exceptions go to the caller.
        /// </summary>
        private LWSIMCServer.Sample UpdateSampleStatus(LWSIMCServer.Sample theSample, List<string> distinctACodesArray)
        {
            bool bIsvalidationRequired = false;
            int iUpdatedAnalysisCount = 0;
            bool DoValChpSamples = false;

            PostResult theRow = new PostResult();
            bool bIsDistributionRequired = false;
            bool bIsPendInventoryRequired = false;
            bool bSetRelInventory = false;

            try
            {

                // Every status change below is skipped for a failed sample, including the chain of
                // letter changes at the end.
                if (!failureSampleList.Contains(theSample.SampNo))
                {
                    for (int j = 0; j < (theSample.Analyses).Count; j++)//Loop for AssignedAnalysis
                    {
                        // Only analyses named in the input can change status, but the counter
                        // further down looks at every analysis on the sample.
                        if (distinctACodesArray.Contains(theSample.Analyses[j].AnalysisCode))
                        {
                            // Set to true when an analyte lacks a usable first result or the
                            // analysis is in failureAnalysisList. When true, it blocks the status
                            // change below. An analysis with no analytes leaves it false and so
                            // can still be updated.
                            bool bAnalysisHasValues = false;
                            for (int k = 0; k < theSample.Analyses[j].Analytes.Count; k++)
                            {
                                
                                // The failure check sits inside the analyte loop, so a failed
                                // analysis exits on its first analyte. An analysis with no
                                // analytes never reaches this check.
                                if (!failureAnalysisList.Contains(theSample.Analyses[j].AnalysisCode))
                                {
                                    if (theSample.Analyses[j].Analytes[k].Results.Count > 0)
                                    {
                                        // An empty first result, or the text CALCFROMREP, counts
                                        // as missing. Only the first result of each analyte is
                                        // examined.
                                        if (string.IsNullOrEmpty(theSample.Analyses[j].Analytes[k].Results[0].Result) || theSample.Analyses[j].Analytes[k].Results[0].Result.Equals("CALCFROMREP"))
                                        {
                                            // For codes that start with "$", a missing result
                                            // never blocks the update. It is either replaced with
                                            // mcNDReplaceValue, or left as it is when
                                            // ReportAllComponents is off or NORESULTCOND is set.
                                            if (theSample.Analyses[j].AnalysisCode.StartsWith("$", StringComparison.OrdinalIgnoreCase))
                                            {
                                                if (theSample.Analyses[j].ReportAllComponents && !Parameters.NORESULTCOND) 
                                                {
                                                    theSample.Analyses[j].Analytes[k].Results[0].Result = mcNDReplaceValue;
                                                }
                                            }
                                            else
                                            {
                                                // For other codes, one missing result is enough to
                                                // stop the scan of this analysis, because a single
                                                // gap already decides the outcome.
                                                bAnalysisHasValues = true; break;// Found a missing result. break from inner loop
                                            }
                                        }
                                    }
                                    else
                                    {
                                        bAnalysisHasValues = true; break;// Found a missing result. break from inner loop
                                    }
                                }
                                else { bAnalysisHasValues = true; break; }// If analysis already has a failure break from inner loop
                            }
                            //If analysis itself doesn't have results, don't update the status
                            if (!bAnalysisHasValues && theSample.Analyses[j].Status != 4)
                            {
                                theSample.Analyses[j].Status = 2;
                                if (theSample.Analyses[j].PropModifiedFlag)
                                {
                                    // The validation date and user are cleared only when the input
                                    // lacks either the AVALDATE or the AVALUSER column, so values
                                    // posted from the file are kept.
                                    if (!dt.Columns.Contains("AVALDATE") || !dt.Columns.Contains("AVALUSER"))
                                    {
                                        theSample.Analyses[j].ValDate = LWSIMCServer.SIMC.minDate;
                                        theSample.Analyses[j].Validator = string.Empty;
                                    }
                                }
                            }
                            // A matched analysis that is still AN_NONSTARTED marks the sample as
                            // needing validation, which skips the sample-letter update below.
                            if (theSample.Analyses[j].Status == LWSIMCServer.AnalysisStatus.AN_NONSTARTED)
                            { bIsvalidationRequired = true; }
                        }
                        // Counts modified analyses past AN_NONSTARTED across the whole sample, not
                        // only the matched ones; this count drives the sample-letter decision.
                        if (theSample.Analyses[j].Status > LWSIMCServer.AnalysisStatus.AN_NONSTARTED && theSample.Analyses[j].PropModifiedFlag)
                        {
                            iUpdatedAnalysisCount += 1;
                        }
                    }
                    if (!bIsvalidationRequired)
                    {
                        // When the sample is "I" and every one of its analyses was counted, it
                        // moves directly to "C". For example, 3 analyses with all 3 counted
                        // qualify.
                        if (iUpdatedAnalysisCount > 0 && theSample.SStatus == "I" && iUpdatedAnalysisCount == theSample.Analyses.Count)
                        {
                            theSample.SStatus = "C";
                            bSetRelInventory = true;
                        }
                        else if (iUpdatedAnalysisCount > 0)
                        {
                            if (theSample.SStatus == "V" || theSample.SStatus == "R" || theSample.SStatus == "B" || theSample.SStatus == "I")
                            {
                                for (int iCounter = (0); iCounter <= (theSample.Analyses.Count - 1); iCounter++)
                                {
                                    if (theSample.Analyses[iCounter].Status == LWSIMCServer.AnalysisStatus.AN_NONSTARTED)
                                    {
                                        DoValChpSamples = true;
                                        break;
                                    }
                                }

                                if (DoValChpSamples)
                                {
                                    theSample.SStatus = "I";
                                    bSetRelInventory = false;
                                }
                                else
                                {
                                    theSample.SStatus = "C";
                                    bSetRelInventory = true;
                                }
                                theSample.ValUser = string.Empty;
                                // Every sample whose letter is reset here is also queued through
                                // ThePsScheduleUpdates under its sample number.
                                theSample.ValDate = LWSIMCServer.SIMC.minDate;
                                //PS UPDATE
                                ThePsScheduleUpdates.AddToPSUpdate(theSample.SampNo, "");
                            }
                        }
                    }

                    // This runs even when validation was required, so a sample that was already
                    // "C" on entry can still move along the chain below.
                    if (theSample.SStatus == "C")
                    {
                        bSetRelInventory = true;
                    }

                    // The chain runs in a fixed order: C becomes V when DoVal is off; V becomes R
                    // when DCopy is off and RepCopies is below 1; R becomes B when DoInv is off.
                    // For example, DoVal off, DCopy off, RepCopies 0 and DoInv on leaves the
                    // sample at "R".
                    if (!theSample.DoVal && bSetRelInventory)
                    {
                        theSample.SStatus = "V";
                        bIsDistributionRequired = true;
                    }

                    // This step runs only when the sample reached "V" in this same call. A sample
                    // that was already "V" on entry does not move to "R" here.
                    if ((!theSample.DCopy && theSample.RepCopies < 1) && bIsDistributionRequired)
                    {
                        theSample.SStatus = "R";
                        bIsPendInventoryRequired = true;
                    }

                    if (!theSample.DoInv && bIsPendInventoryRequired)
                    {
                        theSample.SStatus = "B";
                    }
                }
            }

            catch (Exception ex)
            {
                // The caught exception is passed on to the caller.
                throw ex;
            }
            return theSample;
        }

        /// <summary>
        /// To set Analysis Date for Multi Component Analysis
        /// </summary>
        /// <param name="theAssignedAnl1"></param>
        /// <param name="strOrder"></param>
        public void SetMultiComponentAnalysisDate(ref LWSIMCServer.AssignedAnalysis theAssignedAnl1, string strOrder)
        {
            // Gathers the start and end date of each analyte's first result into a temporary
            // table. An analyte is used only when both dates are later than minDate and the result
            // text is not empty. The earliest start or the latest end is then taken from that
            // table.
            DataTable dtMulAnl = new DataTable();
            try
            {
                DataColumn dcASTD = new DataColumn("StartDate", typeof(DateTime));
                DataColumn dcAEND = new DataColumn("EndDate", typeof(DateTime));
                dtMulAnl.Columns.Add(dcASTD);
                dtMulAnl.Columns.Add(dcAEND);

                for (int i = (0); i < (theAssignedAnl1.Analytes).Count; i++)
                {
                    if (theAssignedAnl1.Analytes[i].Results[0].StartDate > LWSIMCServer.SIMC.minDate && theAssignedAnl1.Analytes[i].Results[0].EndDate > LWSIMCServer.SIMC.minDate && !string.IsNullOrEmpty(theAssignedAnl1.Analytes[i].Results[0].Result))
                    {
                        DataRow dr = dtMulAnl.NewRow();
                        dr[0] = theAssignedAnl1.Analytes[i].Results[0].StartDate;
                        dr[1] = theAssignedAnl1.Analytes[i].Results[0].EndDate;
                        dtMulAnl.Rows.Add(dr);
                    }
                }
                DataRow[] foundRows = null;
                // The order text is trimmed and compared without regard to case. "ASC" sets only
                // ASDate to the earliest StartDate, and "DESC" sets only AEDate to the latest
                // EndDate; any other value leaves both unchanged.
                if (strOrder.ToUpper().Trim().Equals("ASC"))
                {
                    // Sorting by StartDate ascending puts the earliest start first; starts of
                    // 09:00 and 08:30 give 08:30.
                    foundRows = dtMulAnl.Select("StartDate <> '" + LWSIMCServer.SIMC.minDate + "'", "StartDate ASC");

                    // When no analyte qualified, the array is empty and ASDate keeps its previous
                    // value.
                    if (foundRows != null && foundRows.Length > 0)
                    {
                        theAssignedAnl1.ASDate = Convert.ToDateTime(foundRows[0]["StartDate"].ToString());
                    }
                }
                else if (strOrder.ToUpper().Trim().Equals("DESC"))
                {
                    // Sorting by EndDate descending puts the latest end first; ends of 10:00 and
                    // 11:15 give 11:15.
                    foundRows = dtMulAnl.Select("EndDate <> '" + LWSIMCServer.SIMC.minDate + "'", "EndDate DESC");
                    if (foundRows != null && foundRows.Length > 0)
                    {
                        theAssignedAnl1.AEDate = Convert.ToDateTime(foundRows[0]["EndDate"].ToString());
                    }
                }
            }
            catch
            {
                // The exception is rethrown unchanged, so the caller sees the original error.
                throw;
            }
        }

        public void SetSingleComponentAnalysisDate(ref LWSIMCServer.AssignedAnalysis theAssignedAnl1)
        {
            try
            {
                // Only the first analyte's first result is read, and minDate counts as unset; an
                // unset date leaves the analysis date as it was.
                if (theAssignedAnl1.Analytes[0].Results[0].StartDate != LWSIMCServer.SIMC.minDate)
                    theAssignedAnl1.ASDate = theAssignedAnl1.Analytes[0].Results[0].StartDate;
                if (theAssignedAnl1.Analytes[0].Results[0].EndDate != LWSIMCServer.SIMC.minDate)
                    theAssignedAnl1.AEDate = theAssignedAnl1.Analytes[0].Results[0].EndDate;

                //**************************************************************
                //If client wants the file date to reflect for StartDateTime then will add this condition else will layer on results to reflect in file
                if (Parameters.UseFileDateTimeStampForAnlDate)
                {
                    // When the input has neither the ASTD nor the AEND column, both analysis dates
                    // take the input file's time stamp.
                    if (!dt.Columns.Contains("ASTD") && !dt.Columns.Contains("AEND"))
                    {
                        theAssignedAnl1.ASDate = this.InputFileDateTimeStamp;
                        theAssignedAnl1.AEDate = this.InputFileDateTimeStamp;
                    }
                    else
                    {
                        // The file time stamp fills ASDate when the ASTD column is absent or the
                        // start date is still unset.
                        if (!dt.Columns.Contains("ASTD") || theAssignedAnl1.ASDate.Equals(LWSIMCServer.SIMC.minDate))
                        {
                            theAssignedAnl1.ASDate = this.InputFileDateTimeStamp;
                        }

                        // A missing or unset end copies ASDate rather than the file stamp. For
                        // example, an ASTD column value of 10:00 with no AEND column gives an end
                        // of 10:00.
                        if (!dt.Columns.Contains("AEND") || theAssignedAnl1.AEDate.Equals(LWSIMCServer.SIMC.minDate))
                        {
                            theAssignedAnl1.AEDate = theAssignedAnl1.ASDate;
                        }
                    }
                }
                //*****************************************************************
            }
            catch
            {
                throw;
            }
        }

        //To create a string variable for logging
        string GenerateLogString()
        {
            // Set only after the whole text is built, so an exception anywhere returns an empty
            // string once it has been logged.
            string functionReturnValue = string.Empty;
            try
            {
                //Prepare log message
                System.Text.StringBuilder logMessage = new System.Text.StringBuilder();
                string tmpSampleIds = string.Empty;
                string tmpAnalysis = string.Empty;
                string tmpInValidColumn = string.Empty;

                //File information in the log file
                logMessage.AppendLine("===============Processing information===============");
                logMessage.AppendLine(LWPlatform.Localize.GetLocalText(3267, "User") + ": " + Parameters.User);
                logMessage.AppendLine(LWPlatform.Localize.GetLocalText(0, "Database name") + ": " + Parameters.DatabaseName);
                // DateTime.Now gives local time, formatted with dashes throughout.
                logMessage.AppendLine(LWPlatform.Localize.GetLocalText(0, "Log datetime") + ": " + DateTime.Now.ToString("MM-dd-yyyy hh-mm-ss"));
                logMessage.AppendLine("====================================================");
                logMessage.AppendLine("");
                logMessage.AppendLine("==================File information==================");
                logMessage.AppendLine(LWPlatform.Localize.GetLocalText(0, "Result input file path") + ": " + Parameters.INFILE);
                logMessage.AppendLine(LWPlatform.Localize.GetLocalText(0, "Total Number of samples") + ": " + sampleArray.Length);
                logMessage.AppendLine(LWPlatform.Localize.GetLocalText(0, "Total Number of results") + ": " + dt.Rows.Count);
                logMessage.AppendLine("====================================================");
                logMessage.AppendLine("");
                logMessage.AppendLine("===============Success information==================");

                //If max sample to process is 1 and, where both sample id and analyte name are given to post the data and posted the sepcific sample and/or analysis's results (else part -- sampleid alone given so all analysis results posted)
                if ((Parameters.MaxSamplesToProcess != "ALL") && (dt.Columns.Contains("SIDN") && (dt.Columns.Contains("ACODE"))))
                {
                    CreateLogMessage(logMessage);
                }
                else if (failureSampleList.Count > 0 || failureAnalysisList.Count > 0 || failureColumnList.Count > 0 || errorList.Count > 0)
                {
                    if (lstResultPostInformation.Count > 0)
                    {
                        //To remove non existing results - if any results are not posted due to some issue it will remove from success results list 
                        foreach (ResultPostInformation item in lstResultPostInformation.ToList<ResultPostInformation>())
                        {
                            if (dt.Columns.Contains("ANLNAME"))
                            {
                                // A match needs equal SIDN, ACODE and ANLNAME as text, plus REPNO
                                // against ReplicateNum when that column exists.
                                if (dt.AsEnumerable().FirstOrDefault(x => (Convert.ToString(x["SIDN"]).Equals(item.SampNo) && Convert.ToString(x["ACODE"]).Equals(item.Acode) && Convert.ToString(x["ANLNAME"]).Equals(item.Analyte)) && (dt.Columns.Contains("REPNO") ? Convert.ToString(x["REPNO"]).Equals(item.ReplicateNum.ToString()) : true)) == null)
                                {
                                    lstResultPostInformation.Remove(item);
                                }
                            }
                            else
                            {
                                // Without ANLNAME, a match needs only SIDN and ACODE, plus REPNO
                                // when that column is present.
                                if (dt.AsEnumerable().FirstOrDefault(x => (Convert.ToString(x["SIDN"]).Equals(item.SampNo) && Convert.ToString(x["ACODE"]).Equals(item.Acode)) && (dt.Columns.Contains("REPNO") ? Convert.ToString(x["REPNO"]).Equals(item.ReplicateNum.ToString()) : true)) == null)
                                {
                                    lstResultPostInformation.Remove(item);
                                }
                            }
                        }
                    }
                    //If partial data posting is not occurred i.e. Object is zero, consider success samples and success analysis as zero
                    if (lstResultPostInformation.Count == 0)
                    {
                        // Reached when failures occurred and no success entry survived the pruning
                        // above.
                        logMessage.AppendLine("No partial data posted because either SIDN or ACODE column does not exist in input file or PostResult6 configured to post all samples data at a time.");
                    }
                    else
                    {
                        //Display log message with failure info if lstResultPostInformation is greater than 0.
                        CreateLogMessage(logMessage);
                    }

                }
                else if (dt.Columns.Contains("SIDN") && dt.Columns.Contains("ACODE"))
                {
                    CreateLogMessage(logMessage);
                }
                else
                {
                    // When no branch above applies, the text reports zero samples and zero results
                    // posted against the file totals.
                    logMessage.AppendLine(LWPlatform.Localize.GetLocalText(0, "Number of samples posted") + ": 0 " + LWBusinessLayer.I18N.GetLocalText(0, "of") + " " + sampleArray.Length);
                    logMessage.AppendLine(LWPlatform.Localize.GetLocalText(0, "Number of results posted") + ": 0 " + LWBusinessLayer.I18N.GetLocalText(0, "of") + " " + dt.Rows.Count);
                }
                logMessage.AppendLine("====================================================");
                //InValid column info in the log file
                CheckInvalidColumn();
                if (failureSampleList.Count > 0 || failureAnalysisList.Count > 0 || failureColumnList.Count > 0 || errorList.Count > 0)
                {
                    // The input file is renamed only when errorList has entries and the file still
                    // exists; for example, C:\in\run.csv becomes C:\in\run.bad.
                    if (File.Exists(Parameters.INFILE) && errorList.Count > 0)
                    {
                        FileInfo tmpInputFile = new FileInfo(Parameters.INFILE);
                        string badFilePath = (tmpInputFile.FullName).Replace(tmpInputFile.Extension, ".bad");
                        // A leftover .bad file is deleted first, because File.Move throws when the
                        // destination already exists.
                        if (File.Exists(badFilePath))
                        {
                            File.Delete(badFilePath);
                        }
                        File.Move(Parameters.INFILE, badFilePath);
                    }
                    logMessage.AppendLine("");
                    logMessage.AppendLine("=================Error details======================");
                    if (failureSampleList.Count > 0)
                    {
                        foreach (string failureSample in failureSampleList)
                        {
                            tmpSampleIds += failureSample;
                            tmpSampleIds += ", ";
                        }
                        // Same trailing-separator trim as in the desktop message.
                        tmpSampleIds = tmpSampleIds.Substring(0, tmpSampleIds.LastIndexOf(','));
                        logMessage.AppendLine(LWPlatform.Localize.GetLocalText(0, "Invalid Samples") + "(" + failureSampleList.Count + "): " + tmpSampleIds);
                    }
                    if (failureAnalysisList.Count > 0)
                    {
                        // This loop adds ", " between entries only, so no trim is needed
                        // afterwards.
                        for (int iCounter = 0; iCounter < failureAnalysisList.Count; iCounter++)
                        {
                            tmpAnalysis = tmpAnalysis + failureAnalysisList[iCounter];
                            if (iCounter != (failureAnalysisList.Count - 1))
                                tmpAnalysis = tmpAnalysis + ", ";
                        }
                        logMessage.AppendLine(LWPlatform.Localize.GetLocalText(0, "Invalid Analysis or analyte passed to valid samples") + "(" + failureAnalysisList.Count + "): " + tmpAnalysis);
                    }
                    if (failureColumnList.Count > 0)
                    {
                        for (int iCounter = 0; iCounter < failureColumnList.Count; iCounter++)
                        {
                            tmpInValidColumn = tmpInValidColumn + failureColumnList[iCounter];
                            if (iCounter != (failureColumnList.Count - 1))
                                tmpInValidColumn = tmpInValidColumn + ", ";
                        }
                        logMessage.AppendLine(LWPlatform.Localize.GetLocalText(0, "Invalid column name") + ": " + tmpInValidColumn);
                    }
                    if (errorList.Count > 0)
                    {
                        // Only the first entry in errorList is reported. Its file line number is
                        // included unless the input format is POSTMCRO.
                        if (Parameters.INFORMAT == "POSTMCRO")
                        {
                            logMessage.AppendLine("Error occured due to invalid data in file '" + Parameters.INFILE + "'. Refer below error message -");
                        }
                        else
                        {
                            logMessage.AppendLine("Error occured due to invalid data at line number " + errorList[0].FileLineNumber + " in file '" + Parameters.INFILE + "'. Refer below error message -");
                        }
                        logMessage.AppendLine("Error message - " + errorList[0].ErrorReason);
                    }
                    logMessage.AppendLine("====================================================");
                }
                
                // Numbers the information lines as "1) ", "2) " and so on; the post-increment
                // prints the current value and then advances it.
                int infoLineNumber = 1;
                CommonFunctions cmnFunc = new CommonFunctions(theConnection);

                // With a REPNO column and no ADD_REPLICATE privilege, the privilege note is
                // printed as item 1 and any replicate errors follow it.
                if (dt.Columns.Contains("REPNO") && !cmnFunc.IsPrivilegeAvailable(LWPlatform.LogonInfo.UserID, "ADD_REPLICATE"))
                {
                    logMessage.AppendLine("");
                    logMessage.AppendLine("=================Information======================");
                    logMessage.AppendLine(infoLineNumber++ + ") User does not have ADD_REPLICATE privilege assigned. Hence, could not post new replicates.");
                    if (replicateErrorList.Count > 0)
                    {
                        foreach (MessageInformation msg in replicateErrorList)
                        {
                            logMessage.AppendLine(infoLineNumber++ + ") " + msg.ErrorReason);
                        }
                    }
                    logMessage.AppendLine("====================================================");
                }
                else
                {
                    // With the privilege, or without a REPNO column, the Information section
                    // appears only when there are replicate errors.
                    if(replicateErrorList.Count > 0)
                    {
                        logMessage.AppendLine("");
                        logMessage.AppendLine("=================Information======================");
                        foreach (MessageInformation msg in replicateErrorList)
                        {
                            logMessage.AppendLine(infoLineNumber++ + ") " + msg.ErrorReason);
                        }
                        logMessage.AppendLine("====================================================");
                    }
                }

                functionReturnValue = logMessage.ToString();
            }
            catch (Exception ex)
            {
                ErrorLogger.Instance().LogError(ex);
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Appends the two "posted" lines to the given builder. It prunes lstResultPostInformation
        /// in place, so the list stays smaller after this call returns.
        /// </summary>
        void CreateLogMessage(System.Text.StringBuilder sb)
        {
            if (lstResultPostInformation.Count > 0)
            {
                //To remove non existing results - if any results are not posted due to some issue it will remove from success results list 
                foreach (ResultPostInformation item in lstResultPostInformation.ToList<ResultPostInformation>())
                {
                    // The match keys depend on which optional columns exist. When neither ANLNAME
                    // nor REPNO is present, no entry is removed.
                    if (dt.Columns.Contains("ANLNAME") && (dt.Columns.Contains("REPNO")))
                    {
                        if (dt.AsEnumerable().FirstOrDefault(x => (Convert.ToString(x["SIDN"]).Equals(item.SampNo) && Convert.ToString(x["ACODE"]).Equals(item.Acode) && Convert.ToString(x["ANLNAME"]).Equals(item.Analyte) && Convert.ToString(x["REPNO"]).Equals(item.ReplicateNum.ToString()))) == null)
                        {
                            lstResultPostInformation.Remove(item);
                        }
                    }
                    else if (dt.Columns.Contains("ANLNAME"))
                    {
                        if (dt.AsEnumerable().FirstOrDefault(x => (Convert.ToString(x["SIDN"]).Equals(item.SampNo) && Convert.ToString(x["ACODE"]).Equals(item.Acode) && Convert.ToString(x["ANLNAME"]).Equals(item.Analyte))) == null)
                        {
                            lstResultPostInformation.Remove(item);
                        }
                    }
                    else if (dt.Columns.Contains("REPNO"))
                    {
                        if (dt.AsEnumerable().FirstOrDefault(x => (Convert.ToString(x["SIDN"]).Equals(item.SampNo) && Convert.ToString(x["ACODE"]).Equals(item.Acode) && Convert.ToString(x["REPNO"]).Equals(item.ReplicateNum.ToString()))) == null)
                        {
                            lstResultPostInformation.Remove(item);
                        }
                    }
                }
                int totalSamplesInFile = sampleArray.Length;
                int successSamples = 0;
                int totalResults = dt.Rows.Count;
                int successSampleResults = 0;
                // Only entries with IsResultPosted set count as results, and their distinct sample
                // numbers count as samples. For example, (S1,posted), (S1,posted) and (S2,not
                // posted) give 2 results and 1 sample.
                IEnumerable<ResultPostInformation> lstSampleResult = lstResultPostInformation.Where(p => p.IsResultPosted.Equals(true));
                if (lstSampleResult != null && lstSampleResult.Count() > 0)
                {
                    successSampleResults = lstSampleResult.Count();
                    IEnumerable<string> lstSuccessSamples = lstSampleResult.Select(p => p.SampNo).Distinct();
                    if (lstSuccessSamples != null)
                    {
                        successSamples = lstSuccessSamples.Count();
                    }
                }
                
                // The totals come from the whole file, that is sampleArray and every input row,
                // not from the list.
                sb.AppendLine(I18N.GetLocalText(0, "Number of samples posted") + ": " + successSamples.ToString() + " " + I18N.GetLocalText(0, "of") + " " + totalSamplesInFile.ToString());
                sb.AppendLine(I18N.GetLocalText(0, "Number of results posted") + ": " + successSampleResults.ToString() + " " + I18N.GetLocalText(0, "of") + " " + totalResults.ToString());
            }            
            else
            {
                // With an empty list, both lines report zero against the file totals.
                sb.AppendLine(LWPlatform.Localize.GetLocalText(0, "Number of samples posted") + ": 0 " + I18N.GetLocalText(0, "of") + " " + sampleArray.Length.ToString());
                sb.AppendLine(LWPlatform.Localize.GetLocalText(0, "Number of results posted") + ": 0 " + I18N.GetLocalText(0, "of") + " " + dt.Rows.Count.ToString());
            }
        }

        #endregion

    }

}
