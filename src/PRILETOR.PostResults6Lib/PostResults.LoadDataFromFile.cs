/*
 * Copies one parsed row of an imported results file onto the sample, analysis, analyte and result
 * objects held in TheSIMC. The target is chosen by the sampleIndex, analysisIndex and analyteIndex
 * fields, which must point at it before the call. The method first decides from the analysis
 * status, sample status and settings whether the user may write at all. It then may find or create
 * a replicate result, and walks every column of dt, mapping each known column name onto a
 * property. Finally it stamps modification data and rescales MDL, PQL and the filtered result when
 * a dilution factor other than 1 was read. Flags set in the column loop and the shared strResult
 * field carry values into that last step, and any exception is recorded once per sample, analysis
 * code and analyte in ErrorList and then rethrown.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using LWPlatform;
using ElroVel;
using LWSIMCServer;
using System.Windows.Forms;
using LWReplicateMgmtLibrary;
using System.Reflection;

namespace PRILETOR.PostResults6Lib
{
    abstract partial class PostResults
    {
        /// <summary>
        /// Writes lDataRow into the result chosen by the index fields and returns nothing. The
        /// early return for an empty result, with UploadNullResults off, happens before any write,
        /// and a missing privilege also leaves every object untouched.
        /// </summary>
        public void LoadDataFromFile(int i, DataRow lDataRow)
        {
            // Na2O holds the filtered result or qualifier and Na2O2 the MDL text passed to the
            // filter calls. Both are reused across the RLT, RESULT and RQUAL cases and by the
            // dilution step after the loop.
            string Na2O = string.Empty;
            string Na2O2 = string.Empty;
            // These flags are raised while columns are read and are consumed only after the loop.
            // A dilution factor other than 1 sets hasDilFact, an MDL or RMDL value from the file
            // sets noMDL, and an RPQL value sets noPQLAdjustmentMade. privileges gates the whole
            // update. IsRepRow is the index into Results that most column writes target, and it
            // stays 0 unless a replicate is chosen.
            bool hasDilFact = false;
            bool noMDL = false;
            bool noPQLAdjustmentMade = false;
            bool privileges = false;
            int IsRepRow = 0;

            try
            {
                // Status 0 needs the enter privilege. A positive status needs the modify
                // privilege, or the lock override privilege for locked sample statuses. A negative
                // status grants nothing.
                if (analysisStatus == 0)
                {
                    privileges = IsResultEnterprivilege;
                }
                else if (analysisStatus > 0)
                {
                    // When the NOCHANGE parameter is set, privileges stays false for every row
                    // with a positive status, so results already entered are not changed by the
                    // import.
                    if (!Parameters.NOCHANGE)
                    {
                        // With LockValidSamps on, samples in status V, R or B need the override
                        // privilege instead of the ordinary modify privilege. With it off, the
                        // modify privilege covers any sample status.
                        if (LockValidSamps)
                        {
                            if (samplestatus == "V" || samplestatus == "R" || samplestatus == "B")
                            {
                                privileges = IsSampleLockOverRideprivilege;
                            }
                            else
                            {
                                privileges = IsResultModifyprivilege;
                            }
                        }
                        else
                        {
                            privileges = IsResultModifyprivilege;
                        }
                    }
                    else
                    {
                        // noChangeHandled is a field that is set once and kept, so the denial is
                        // logged to the database only for the first row that hits it, and later
                        // rows skip the log.
                        if (!noChangeHandled)
                        {
                            LWErrorHandler.LogErrorToDB(Localize.GetLocalText(0, "Insufficient privilege") + " 'NOCHANGE'",
                                                           Error.SECURITY_LEVEL.Exception.ToString(),
                                                           Error.LOG_TYPE.AppError.ToString(),
                                                           "POSTRESULTS6",
                                                           Assembly.GetExecutingAssembly().FullName,
                                                           ((AssemblyFileVersionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true)[0]).Version,
                                                           "PostResults",
                                                           "LoadDataFromFile");
                        }
                        noChangeHandled = true;
                    }
                }
                else
                {
                    // A negative analysisStatus leaves privileges false, so the row is skipped
                    // after this message.
                    Console.WriteLine("No privileges available to enter or modify results");
                }

                // Everything below runs only with the privilege. Without it the method returns
                // with no change and no error.
                if (privileges)
                {
                    // An empty RLT skips the whole row unless UploadNullResults is set. This check
                    // reads the RLT column, or the RESULT column when RLT is absent.
                    if (string.IsNullOrEmpty((lDataRow.Table.Columns.Contains("RLT") ? lDataRow["RLT"] : lDataRow["RESULT"]).ToString()) && !UploadNullResults)
                        return;
                    // The start and end dates on the analysis, and on the first result when one
                    // exists, default to the input file's time stamp. The ASTD, ASTT, AEND, AENT
                    // and result date columns read later overwrite these defaults.
                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate = InputFileDateTimeStamp;
                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate = InputFileDateTimeStamp;
                    // Results[0] is touched here only when the analyte has results, while the
                    // column writes below use Results[IsRepRow] with no such check.
                    if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results.Count > 0)
                    {
                        TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].StartDate = InputFileDateTimeStamp;
                        TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].EndDate = InputFileDateTimeStamp;
                    }
                    // replNumber stays 0 when there is no REPNO column or its text is not an
                    // integer. A value of 0 later sends an ACMT comment to the analysis instead of
                    // to a single result.
                    int replNumber = 0;

                    if (dt.Columns.Contains("REPNO"))
                    {
                        int.TryParse(Convert.ToString(lDataRow["REPNO"]), out replNumber);
                        // A replicate is used when REPNO is a positive number and the analyte
                        // already has a result, or when REPNO is AUTO in any letter case. AUTO
                        // fails the integer parse, so replNumber is 0 in that case. Otherwise
                        // IsRepRow stays 0 and the row writes to the first result.
                        if ((replNumber > 0 && TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results.Count > 0) || Convert.ToString(lDataRow["REPNO"]).ToUpper().Equals("AUTO"))
                        {
                            // NextReplicateID is the ReplNum a new replicate would get. It is
                            // computed below from the stored replicate settings when they exist,
                            // and otherwise from the existing results alone.
                            int NextReplicateID = 1;
                            string replicateSettings = GetReplicateXML(TheSIMC.SampGroup.Samps[sampleIndex].SampNo, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].AnalyteName);
                            ReplicateInformation replicateInformation = null;
                            ComponentResult repResult;

                            // When replicate settings are stored for this sample, analysis code
                            // and analyte, they are parsed so their IDs take part in choosing the
                            // next number.
                            if (!string.IsNullOrEmpty(replicateSettings))
                            {
                                replicateInformation = new ReplicateInformation();
                                replicateInformation.LoadFromXml(replicateSettings);

                                // Each stored replicate ID must convert to an integer. Example:
                                // stored IDs 1 and 4 with a stored NextReplicateID of 3 give
                                // MaxReplicateID 4. Since 3 is not above 4, NextReplicateID
                                // becomes 5, while a stored value of 6 would be kept as 6.
                                int MaxReplicateID = replicateInformation.TheReplicates.TheReplicates.Count() > 0 ? replicateInformation.TheReplicates.TheReplicates.Max(x => Convert.ToInt32(x.ID)) : 0;

                                if (replicateInformation.TheReplicates.NextReplicateID > MaxReplicateID)
                                {
                                    NextReplicateID = replicateInformation.TheReplicates.NextReplicateID;
                                }
                                else
                                {
                                    NextReplicateID = MaxReplicateID + 1;
                                }

                                // An empty Results list, reached with "AUTO" on an analyte that
                                // has no results, counts as a highest ReplNum of 0.
                                int maxReplnum = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results.Select(p => p.ReplNum).DefaultIfEmpty(0).Max();

                                // Equality also moves past it. Example: stored next ID 3 with
                                // maxReplnum 3 gives 4.
                                if (NextReplicateID <= maxReplnum)
                                {
                                    NextReplicateID = maxReplnum + 1;
                                }
                            }
                            else
                            {
                                // Without settings, the next number is one past the highest
                                // ReplNum among the results, or 1 when none is above 0. Example:
                                // ReplNums 1 and 2 give 3.
                                int maxReplnum = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results.Select(p => p.ReplNum).DefaultIfEmpty(0).Max();
                                if (maxReplnum > 0)
                                {
                                    NextReplicateID = maxReplnum + 1;
                                }
                                else
                                {
                                    NextReplicateID = 1;
                                }
                            }

                            // An existing replicate is reused only when its ReplNum equals
                            // replNumber and its ResultPart is REPL. Example: REPNO 2 with a REPL
                            // result numbered 2 updates that result. REPNO 5 with no such result
                            // creates a new one numbered NextReplicateID, not 5.
                            repResult = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results.FirstOrDefault(p => p.ReplNum.Equals(replNumber) && p.ResultPart.Equals("REPL"));
                            if (repResult == null)
                            {
                                // A new replicate starts with the analyte's default MDL, the
                                // logged-on user's initials and the current time, and the column
                                // loop may overwrite any of these.
                                repResult = new ComponentResult(theSIMC.TheUserInfo, theSIMC.TheUserInfo.TheConnection);
                                repResult.ResultPart = "REPL";
                                repResult.ReplNum = NextReplicateID;
                                repResult.MDL = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].AnlMDL;
                                repResult.Analyst = LWPlatform.LogonInfo.UserInitials;
                                repResult.StartDate = DateTime.Now;

                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results.Add(repResult);
                                // replNumber takes the assigned number, so it is non-zero from
                                // here on and an ACMT comment goes to this replicate.
                                replNumber = NextReplicateID;

                                // The stored next ID is moved past the number just used and saved
                                // back, but only when settings were loaded. Example: using 5
                                // stores 6. Reusing an existing replicate saves nothing.
                                if (!string.IsNullOrEmpty(replicateSettings))
                                {
                                    replicateInformation.TheReplicates.NextReplicateID = ++NextReplicateID;
                                    string xml = replicateInformation.SaveAsXml();
                                    SaveReplicateConfiguration(TheSIMC.SampGroup.Samps[sampleIndex].SampNo, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].AnalyteName, xml);
                                }
                            }
                            // IsRepRow becomes the position of the reused or new replicate in
                            // Results, which every later Results[IsRepRow] write targets.
                            IsRepRow = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results.IndexOf(repResult);
                        }
                    }

                    // Columns are handled in table order. When two columns write the same property
                    // the later one wins, and the time columns combine with whatever date an
                    // earlier column set. Column names that match no case are ignored.
                    foreach (DataColumn dataColumn in dt.Columns)
                    {
                        // Names are trimmed and upper-cased with the invariant culture before
                        // matching, so a column named Rlt reaches the RLT case.
                        switch (dataColumn.ColumnName.Trim().ToUpperInvariant())
                        {
                            case "RLT":
                                // strResult is a field, not a local, and the value stored here is
                                // used again after the loop by the dilution filter.
                                strResult = lDataRow["RLT"].ToString();
                                Na2O = string.Empty;
                                // The MDL passed to the filter comes from the MDL column of
                                // TheDataTable when present, otherwise from the target result's
                                // current MDL.
                                Na2O2 = TheDataTable.Columns.Contains("MDL") ? lDataRow["MDL"].ToString() : TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].MDL;
                                // With PAMLimits on, FilterPAMResult turns the file value into the
                                // stored result, and an empty return falls back to the unfiltered
                                // text. With it off, the file text is stored as is. The same steps
                                // run for codes that start with $ and for all others.
                                if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode.StartsWith("$", StringComparison.OrdinalIgnoreCase))
                                {
                                    if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].PAMLimits)
                                    {
                                        Na2O = FilterPAMResult(TheSIMC.SampGroup.Samps[sampleIndex].SampNo, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].AnalyteName, strResult, Na2O2);

                                        if (string.IsNullOrEmpty(Na2O)) Na2O = strResult;
                                    }
                                    else
                                    {
                                        Na2O = strResult;
                                    }

                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].Result = Na2O;

                                    // RawResult takes the unfiltered text only when the file has
                                    // no RRAW column. With an RRAW column the RRAW case sets it,
                                    // and an empty RRAW cell leaves it unchanged.
                                    if (!dt.Columns.Contains("RRAW"))
                                        TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].RawResult = strResult;
                                }
                                else
                                {
                                    // Same filtering and storing as above, for analysis codes
                                    // without the $ prefix.
                                    if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].PAMLimits)
                                    {
                                        Na2O = FilterPAMResult(TheSIMC.SampGroup.Samps[sampleIndex].SampNo, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].AnalyteName, strResult, Na2O2);

                                        if (string.IsNullOrEmpty(Na2O)) Na2O = strResult;
                                    }
                                    else
                                    {
                                        Na2O = strResult;
                                    }

                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].Result = Na2O;

                                    if (!dt.Columns.Contains("RRAW"))
                                        TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].RawResult = strResult;
                                }
                                break;
                            // RESULT is handled exactly as RLT but reads the RESULT column. A file
                            // with both columns ends with whichever comes later in column order.
                            case "RESULT":

                                strResult = lDataRow["RESULT"].ToString();
                                Na2O = string.Empty;
                                Na2O2 = TheDataTable.Columns.Contains("MDL") ? lDataRow["MDL"].ToString() : TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].MDL;
                                if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode.StartsWith("$", StringComparison.OrdinalIgnoreCase))
                                {
                                    if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].PAMLimits)
                                    {
                                        Na2O = FilterPAMResult(TheSIMC.SampGroup.Samps[sampleIndex].SampNo, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].AnalyteName, strResult, Na2O2);

                                        if (string.IsNullOrEmpty(Na2O)) Na2O = strResult;
                                    }
                                    else
                                    {
                                        Na2O = strResult;
                                    }

                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].Result = Na2O;

                                    if (!dt.Columns.Contains("RRAW"))
                                        TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].RawResult = strResult;
                                }
                                else
                                {
                                    if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].PAMLimits)
                                    {
                                        Na2O = FilterPAMResult(TheSIMC.SampGroup.Samps[sampleIndex].SampNo, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].AnalyteName, strResult, Na2O2);

                                        if (string.IsNullOrEmpty(Na2O)) Na2O = strResult;
                                    }
                                    else
                                    {
                                        Na2O = strResult;
                                    }

                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].Result = Na2O;

                                    if (!dt.Columns.Contains("RRAW"))
                                        TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].RawResult = strResult;
                                }
                                break;
                            case "RLT2":
                                // RLT2 is copied even when empty, which clears any earlier
                                // Result2.
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].Result2 = lDataRow["RLT2"].ToString();
                                break;
                            case "ASTD":
                                // Most cases below skip an empty cell, so the earlier value is
                                // kept. The cases that instead fall back to ASDate or AEDate are
                                // noted where they occur.
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["ASTD"]))) break;

                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate = LWBusinessLayer.CommonFunctions.ConvertStringToDateTime(Convert.ToString(lDataRow["ASTD"]));
                                // ConvertStringToDateTime parses the text, and the
                                // ToShortDateString round trip through the current culture drops
                                // the time of day, leaving midnight. The result's StartDate then
                                // follows ASDate.
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate = Convert.ToDateTime((TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate).ToShortDateString() + " 00:00:00", CultureInfo.CurrentCulture);
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate
                                    = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate;
                                break;
                            case "ASTT":
                                // The time comes from ASTT and the day from ASDate as it stands
                                // when this column is reached. Example: an ASTT of 14:30 gives
                                // ASDate's day at 14:30:00. If ASTD comes later in column order,
                                // it resets the time to midnight.
                                if (!string.IsNullOrEmpty(Convert.ToString(lDataRow["ASTT"])))
                                {
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate = Convert.ToDateTime(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate.ToShortDateString() + " " + Convert.ToDateTime(lDataRow["ASTT"], CultureInfo.CurrentCulture).ToLongTimeString(), CultureInfo.CurrentCulture);
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate
                                        = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate;
                                }
                                else
                                {
                                    // An empty ASTT truncates ASDate to midnight, so the time of
                                    // day from the file stamp does not survive.
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate = Convert.ToDateTime(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate.ToShortDateString() + " 00:00:00", CultureInfo.CurrentCulture);
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate
                                        = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate;
                                }
                                break;
                            case "AEND":
                                // AEND and AENT mirror ASTD and ASTT for the end date. The day is
                                // set at midnight, the time is merged into it, and the result's
                                // EndDate follows AEDate.
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["AEND"]))) break;

                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate = LWBusinessLayer.CommonFunctions.ConvertStringToDateTime(Convert.ToString(lDataRow["AEND"]));
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate = Convert.ToDateTime((TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate).ToShortDateString() + " 00:00:00", CultureInfo.CurrentCulture);
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].EndDate
                                    = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate;
                                break;
                            case "AENT":
                                if (!string.IsNullOrEmpty(Convert.ToString(lDataRow["AENT"])))
                                {
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate = Convert.ToDateTime((TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate).ToShortDateString() + " " + Convert.ToDateTime(lDataRow["AENT"], CultureInfo.CurrentCulture).ToLongTimeString(), CultureInfo.CurrentCulture);
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].EndDate
                                        = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate;
                                }
                                else
                                {
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate = Convert.ToDateTime(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate.ToShortDateString() + " 00:00:00", CultureInfo.CurrentCulture);
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].EndDate
                                        = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate;
                                }
                                break;
                            case "APRC":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["APRC"]))) break;

                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Price = Convert.ToDouble(lDataRow["APRC"]);
                                break;
                            case "AANALYST":
                                // Analyst names are cut to 12 characters, upper-cased, and written
                                // to both the result and the analysis. Example: abcdefghijklmnop
                                // becomes ABCDEFGHIJKL.
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["AANALYST"]))) break;

                                string tempAnlyt = string.Empty;
                                tempAnlyt = Convert.ToString(lDataRow["AANALYST"]);
                                tempAnlyt = tempAnlyt.Length > 12 ? tempAnlyt.Substring(0, 12) : tempAnlyt;
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].Analyst = tempAnlyt.ToUpperInvariant();
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analyst = tempAnlyt.ToUpperInvariant();
                                break;
                            // ANALYST behaves exactly like AANALYST, and with both columns the
                            // later one wins.
                            case "ANALYST":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["ANALYST"]))) break;

                                string tmpAnlyt = string.Empty;
                                tmpAnlyt = Convert.ToString(lDataRow["ANALYST"]);
                                tmpAnlyt = tmpAnlyt.Length > 12 ? tmpAnlyt.Substring(0, 12) : tmpAnlyt;
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].Analyst = tmpAnlyt.ToUpperInvariant();
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analyst = tmpAnlyt.ToUpperInvariant();
                                break;
                            case "ACMT":
                                // Comments go to the target result when a replicate is in use, and
                                // are otherwise merged at analysis level.
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["ACMT"]))) break;

                                // For a replicate, the first existing comment is replaced, or a
                                // new comment is added when the result has none.
                                if (replNumber != 0)
                                {
                                    if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].TheComments.Count > 0)
                                        TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].TheComments[0].TheComment = Convert.ToString(lDataRow["ACMT"]);
                                    else
                                        TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].TheComments.Add(new Comment(TheSIMC.TheUserInfo, TheSIMC.TheConnection, Convert.ToString(lDataRow["ACMT"]), 0));
                                }
                                else
                                {
                                    // replIndex walks every analyte of the analysis, not only the
                                    // current one, so comments on other analytes' results are also
                                    // pulled into the analysis comment.
                                    for (int replIndex = 0; replIndex < TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.Count; replIndex++)
                                    {
                                        // For an analyte whose results carry comments, each
                                        // result's first comment is merged into the analysis
                                        // comment, and the ACMT text itself is not added in this
                                        // pass.
                                        if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[replIndex].Results.Any(x => x.TheComments.Count() > 0))
                                        {
                                            for (int i2 = 0; i2 < TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[replIndex].Results.Count; i2++)
                                            {
                                                if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[replIndex].Results[i2].TheComments.Count > 0)
                                                {
                                                    if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].TheComments.Count() == 0)
                                                    {
                                                        TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].TheComments.Add(new Comment(TheSIMC.TheUserInfo, TheSIMC.TheConnection, Convert.ToString(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[replIndex].Results[i2].TheComments.FirstOrDefault().TheComment), 0));
                                                    }
                                                    else
                                                    {
                                                        // The analysis comment is treated as lines separated
                                                        // by CRLF. A result comment is appended only when
                                                        // its trimmed text is not already one of those
                                                        // lines, by exact, case-sensitive match. Example:
                                                        // analysis comment A and result comment B give A
                                                        // CRLF B, and meeting B again changes nothing.
                                                        String[] comments = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].TheComments[0].TheComment.Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                                        if (!comments.Contains(Convert.ToString(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[replIndex].Results[i2].TheComments.FirstOrDefault().TheComment.Trim())))
                                                        {
                                                            TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].TheComments[0].TheComment = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].TheComments[0].TheComment + "\r\n" + Convert.ToString(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[replIndex].Results[i2].TheComments.FirstOrDefault().TheComment);
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // For an analyte with no commented results, the ACMT
                                            // text is written to the analysis. This runs once per
                                            // such analyte, and the duplicate check keeps later
                                            // passes from appending the same text again.
                                            if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].TheComments.Count > 0)
                                            {
                                                // For codes starting with $, the text is appended as
                                                // a new line unless already present. For other
                                                // codes, it replaces the whole analysis comment.
                                                if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode.StartsWith("$", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    String[] comments = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].TheComments[0].TheComment.Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                                    if (!comments.Contains(Convert.ToString(lDataRow["ACMT"]).Trim()))
                                                    {
                                                        TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].TheComments[0].TheComment = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].TheComments[0].TheComment + "\r\n" + Convert.ToString(lDataRow["ACMT"]);
                                                    }
                                                }
                                                else
                                                {
                                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].TheComments[0].TheComment = Convert.ToString(lDataRow["ACMT"]);
                                                }
                                            }
                                            else
                                            {
                                                // An analysis with no comment gets a new one holding
                                                // the ACMT text, and later passes of this loop then
                                                // take the branch above.
                                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].TheComments.Add(new Comment(TheSIMC.TheUserInfo, TheSIMC.TheConnection, Convert.ToString(lDataRow["ACMT"]), 0));
                                            }
                                        }
                                    }
                                }
                                break;
                            case "ANUM":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["ANUM"]))) break;

                                // Convert.ToInt32 throws on text that is not an integer, which
                                // reaches the catch block.
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnlNumber = Convert.ToInt32(lDataRow["ANUM"]);
                                break;
                            case "ANLNAME":
                                // ANLNAME changes nothing here. The catch block reads it to name
                                // the analyte in an error entry.
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["ANLNAME"]))) break;

                                break;
                            case "RQUAL":

                                // The qualifier is derived from the result, so this case reads RLT
                                // or RESULT directly from the row instead of depending on column
                                // order.
                                Na2O = string.Empty;
                                string Sign = string.Empty;
                                if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].PAMLimits)
                                {

                                    // With a SIDN column the result comes from RLT, otherwise from
                                    // RESULT, and when the chosen column is missing the stored
                                    // Result is used. The Na2O2 set here is also what the dilution
                                    // step after the loop passes on.
                                    if (TheDataTable.Columns.Contains("SIDN"))
                                    {
                                        Na2O = TheDataTable.Columns.Contains("RLT") ? lDataRow["RLT"].ToString() : TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].Result;
                                    }
                                    else
                                    {
                                        Na2O = TheDataTable.Columns.Contains("RESULT") ? lDataRow["RESULT"].ToString() : TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].Result;
                                    }
                                    Na2O2 = TheDataTable.Columns.Contains("MDL") ? lDataRow["MDL"].ToString() : TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].MDL;

                                    // FilterPAMQUAL derives the qualifier from the result and MDL.
                                    // When it returns nothing, a non-empty RQUAL from the file is
                                    // used instead. When both are empty, the filter's value is
                                    // stored.
                                    Sign = FilterPAMQUAL(TheSIMC.SampGroup.Samps[sampleIndex].SampNo, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].AnalyteName, Na2O, Na2O2);

                                    if (string.IsNullOrEmpty(Sign) && !string.IsNullOrEmpty(Convert.ToString(lDataRow["RQUAL"])))
                                        Sign = Convert.ToString(lDataRow["RQUAL"]);
                                }
                                else
                                {
                                    // Without PAMLimits, the file value is stored even when empty,
                                    // which clears an earlier qualifier.
                                    Sign = Convert.ToString(lDataRow["RQUAL"]);
                                }

                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].Qualify = Sign;
                                break;
                            case "RRAW":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["RRAW"]))) break;

                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].RawResult = Convert.ToString(lDataRow["RRAW"]);
                                break;
                            case "RDLF":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["RDLF"]))) break;

                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].DILFactor = Convert.ToDouble(lDataRow["RDLF"]);
                                if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].DILFactor != 1)
                                {
                                    hasDilFact = true;
                                }
                                break;
                            case "RMDL":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["RMDL"]))) break;

                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].MDL = Convert.ToString(lDataRow["RMDL"]);
                                // A file MDL on the result blocks the dilution MDL scaling, as
                                // the MDL column does.
                                noMDL = true;
                                break;
                            case "RPQL":
                                // A file PQL on the result blocks the PQL scaling after the loop.
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["RPQL"]))) break;

                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].PQL = Convert.ToString(lDataRow["RPQL"]);
                                noPQLAdjustmentMade = true;
                                break;
                            case "RUNT":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["RUNT"]))) break;

                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].RLTUnit = Convert.ToString(lDataRow["RUNT"]);
                                break;
                            case "RSTD":
                                // RSTD sets the result start date. An empty cell resets it to
                                // ASDate instead of keeping the earlier value.
                                if (!string.IsNullOrEmpty(Convert.ToString(lDataRow["RSTD"])))
                                {
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate = LWBusinessLayer.CommonFunctions.ConvertStringToDateTime(Convert.ToString(lDataRow["RSTD"]));
                                    // Passing the date through its string form and back keeps only
                                    // what the current culture's default date-time text shows, so
                                    // fractions of a second are dropped.
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate = LWBusinessLayer.CommonFunctions.ConvertStringToDateTime(Convert.ToString(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate));
                                }
                                else
                                {
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate;
                                }
                                break;
                            case "DATE":
                                // DATE sets the result start to midnight of the given day, and
                                // both of the following steps strip the time through
                                // ToShortDateString. An empty cell resets StartDate to ASDate.
                                if (!string.IsNullOrEmpty(Convert.ToString(lDataRow["DATE"])))
                                {
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate = Convert.ToDateTime(lDataRow["DATE"], CultureInfo.CurrentCulture);
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate
                                    = Convert.ToDateTime(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate.ToShortDateString(), CultureInfo.CurrentCulture);
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate
                                    = Convert.ToDateTime(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate.ToShortDateString()
                                                                            + " 00:00:00", CultureInfo.CurrentCulture);
                                }
                                else
                                {
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate;
                                }
                                break;
                            case "RSTT":
                                // The time is merged onto the day of the result's current
                                // StartDate, which a RSTD or DATE column earlier in the order may
                                // have set. Example: a RSTT of 09:15 keeps that day and sets
                                // 09:15:00.
                                if (!string.IsNullOrEmpty(Convert.ToString(lDataRow["RSTT"])))
                                {
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate = Convert.ToDateTime(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate.ToShortDateString() + " " + Convert.ToDateTime(lDataRow["RSTT"], CultureInfo.CurrentCulture).ToLongTimeString(), CultureInfo.CurrentCulture);
                                }
                                else
                                {
                                    // An empty RSTT or TIME replaces StartDate with ASDate,
                                    // undoing any earlier RSTD or DATE value for this row.
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate;
                                }
                                break;
                            case "TIME":
                                if (!string.IsNullOrEmpty(Convert.ToString(lDataRow["TIME"])))
                                {
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate = Convert.ToDateTime(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate.ToShortDateString() + " " + Convert.ToDateTime(lDataRow["TIME"], CultureInfo.CurrentCulture).ToLongTimeString(), CultureInfo.CurrentCulture);
                                }
                                else
                                {
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].StartDate = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate;
                                }
                                break;
                            case "REND":
                                // REND sets the result end date the way RSTD sets the start, and
                                // also copies it to the analysis AEDate. An empty cell copies
                                // AEDate to the result instead.
                                if (!string.IsNullOrEmpty(Convert.ToString(lDataRow["REND"])))
                                {
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].EndDate = LWBusinessLayer.CommonFunctions.ConvertStringToDateTime(Convert.ToString(lDataRow["REND"]));
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].EndDate = LWBusinessLayer.CommonFunctions.ConvertStringToDateTime(Convert.ToString(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].EndDate));
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].EndDate;
                                }
                                else
                                {
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].EndDate = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate;
                                }

                                break;
                            case "RENT":
                                // RENT merges its time onto the day of the result's EndDate and
                                // copies the outcome to AEDate. An empty cell takes AEDate, as
                                // with REND.
                                if (!string.IsNullOrEmpty(Convert.ToString(lDataRow["RENT"])))
                                {
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].EndDate = Convert.ToDateTime(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].EndDate.ToShortDateString() + " " + Convert.ToDateTime(lDataRow["RENT"], CultureInfo.CurrentCulture).ToLongTimeString(), CultureInfo.CurrentCulture);
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].EndDate;
                                }
                                else
                                {
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].EndDate = TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AEDate;
                                }
                                break;
                            case "RANALYST":
                                // Unlike AANALYST, RANALYST is only upper-cased, not cut to 12
                                // characters, and it writes the result only. It is also the only
                                // case here that checks that Results is non-empty.
                                if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results.Count <= 0 || String.IsNullOrEmpty(Convert.ToString(lDataRow["RANALYST"]))) break;
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].Analyst = Convert.ToString(lDataRow["RANALYST"]).ToUpperInvariant();
                                break;
                            case "RNUM":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["RNUM"]))) break;

                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].RLTNumber = Convert.ToInt32(lDataRow["RNUM"]);
                                break;
                            // RRLTSRC and RESULT SOURCE both set the result source on the result
                            // and on the analysis, and with both columns the later one wins.
                            case "RRLTSRC":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["RRLTSRC"]))) break;

                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].RLTSource = lDataRow["RRLTSRC"].ToString();
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].RLTSource = lDataRow["RRLTSRC"].ToString();
                                break;
                            case "RESULT SOURCE":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["RESULT SOURCE"]))) break;

                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].RLTSource = lDataRow["RESULT SOURCE"].ToString();
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].RLTSource = lDataRow["RESULT SOURCE"].ToString();
                                break;
                            case "MDL":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["MDL"]))) break;

                                // NUL characters are removed before the value is stored, and noMDL
                                // then blocks the dilution MDL scaling.
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].MDL = Convert.ToString(lDataRow["MDL"]).Replace("\0", "");
                                noMDL = true;
                                break;
                            case "AVALUSER":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["AVALUSER"]))) break;

                                string avaliduser = string.Empty;
                                avaliduser = Convert.ToString(lDataRow["AVALUSER"]);
                                // The validator name is cut to 12 characters but, unlike the
                                // analyst columns, keeps its letter case.
                                avaliduser = avaliduser.Length > 12 ? avaliduser.Substring(0, 12) : avaliduser;
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Validator = avaliduser;
                                break;
                            case "AVALDATE":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["AVALDATE"]))) break;

                                // The validation date is parsed with the current culture and keeps
                                // its time of day.
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ValDate = Convert.ToDateTime(lDataRow["AVALDATE"], CultureInfo.CurrentCulture);
                                break;
                            case "INSTRUMENT":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["INSTRUMENT"]))) break;

                                string insID = string.Empty;
                                insID = Convert.ToString(lDataRow["INSTRUMENT"]);
                                insID = insID.Length > 12 ? insID.Substring(0, 12) : insID;
                                // Instrument IDs are cut to 12 characters, like analyst names.
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AssignedInstr = insID;
                                break;
                            case "AREF":
                                if (string.IsNullOrEmpty(Convert.ToString(lDataRow["AREF"]))) break;

                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ARef = Convert.ToString(lDataRow["AREF"]);
                                break;
                            case "RREF":
                                // RREF sets the reference on the target result, while AREF above
                                // sets it on the analysis.
                                if (!string.IsNullOrEmpty(Convert.ToString(lDataRow["RREF"])))
                                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].ARef = Convert.ToString(lDataRow["RREF"]);
                                break;
                        }

                    }
                    // Modification time and user are stamped after all columns, on the analysis
                    // and on the target result, for every row that passed the privilege check.
                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ModDate = DateTime.Now;
                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ModUser = Parameters.User;
                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].RModDate = DateTime.Now;
                    TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].RModUser = Parameters.User;

                    // The steps below run only when RDLF held a factor other than 1, and they use
                    // the factor stored on the target result.
                    if (hasDilFact)
                    {
                        //if MDL not present in imported file then only adjust decimal value
                        if (!noMDL)
                        {
                            decimal mdl = 0;
                            // The base is the analyte's default AnlMDL, not the result's current
                            // MDL, and it is scaled only when it parses as a positive number.
                            // Example: AnlMDL 0.5 with factor 10 stores 5.0 as the result MDL.
                            if (decimal.TryParse(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].AnlMDL, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.CurrentCulture, out mdl) && mdl > 0)
                            {
                                decimal newMDL = mdl * Convert.ToDecimal(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].DILFactor);
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].MDL = newMDL.ToString();
                            }
                        }
                        // PQL scaling also needs gbAdjustPQLsByDilFact and no RPQL from the file,
                        // and otherwise works like the MDL step on AnlPQL. Example: AnlPQL 2 with
                        // factor 2.5 stores 5.0.
                        if (!noPQLAdjustmentMade && gbAdjustPQLsByDilFact)
                        {
                            decimal pql = 0;
                            if (decimal.TryParse(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].AnlPQL, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.CurrentCulture, out pql) && pql > 0)
                            {
                                decimal newPQL = pql * Convert.ToDecimal(TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].DILFactor);
                                TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].PQL = newPQL.ToString();
                            }
                        }
                        // The result is filtered again with the dilution factor. This step reads
                        // and writes Results[IsRepRow], and uses strResult and
                        // Na2O2 as last set by the RLT, RESULT or RQUAL columns.
                        if (TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].PAMLimits)
                        {
                            Na2O = FilterPAMResultWithDIL(TheSIMC.SampGroup.Samps[sampleIndex].SampNo, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].AnalyteName, strResult, Na2O2, TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].DILFactor);
                            // An empty return from FilterPAMResultWithDIL leaves the result from
                            // the column loop in place.
                            if (!string.IsNullOrEmpty(Na2O)) TheSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[IsRepRow].Result = Na2O;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error entry needs the SIDN and ACODE columns. Rows without them are not
                // recorded, but the exception is still rethrown.
                if (lDataRow != null && lDataRow.ItemArray.Length > 0 && lDataRow.Table.Columns.Contains("SIDN") && lDataRow.Table.Columns.Contains("ACODE"))
                {
                    int readLine = TheDataTable.Rows.IndexOf(lDataRow);
                    string analName = TheDataTable.Columns.Contains("ANLNAME") ? Convert.ToString(lDataRow["ANLNAME"]) : string.Empty;
                    // Only the first error for a given sample, analysis code and analyte is kept.
                    // Row values are trimmed before the compare, while stored entries hold them as
                    // read.
                    if (ErrorList.FirstOrDefault(p => p.SampNo.Equals(Convert.ToString(lDataRow["SIDN"]).Trim()) && p.ACode.Equals(Convert.ToString(lDataRow["ACODE"]).Trim()) && p.Analyte.Equals(analName.Trim())) == null)
                    {
                        ErrorList.Add(new MessageInformation()
                        {
                            SampNo = Convert.ToString(lDataRow["SIDN"])
                            ,
                            ACode = Convert.ToString(lDataRow["ACODE"])
                            ,
                            Analyte = analName
                            ,
                            ErrorReason = ex.Message
                            ,
                            FileLineNumber = (readLine + 2).ToString()
                        });
                    }
                }
                // The exception is rethrown after recording, so the caller still sees the failure
                // for this row.
                throw ex;
            }
        }
    }
}
