/*
 * Post-processing steps for calculated results: CSV export of a DataTable, optional rounding of
 * numeric results, rewriting the stored replicate XML, launching an external post program,
 * logging, cache resets, analyte filtering and specification checks. The replicate methods load
 * replicate XML for one sample, analysis and analyte, point the first processing-output replicate
 * at the source of the main result, and save the XML again. CheckSpecifications walks every
 * sample, analysis and analyte by index and writes a violation type, value, user and date onto
 * each analyte's first result. It shares the fields strAnalysisCode and strAnlName with
 * GenerateSampleSpecDataTable and CheckLocationSpecsPresent, so those two only see the right
 * values while that loop has just set them. RunPostProgram passes temporary SL and STL paths to
 * the external program and removes those files afterwards, even when the launch throws.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Linq;
using LWSIMCServer;
using ElroVel;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWCalculationEngine;
using LWReplicateMgmtLibrary;

#endregion

namespace PRILETOR.PostResults6Lib
{
    #region PostResults

    /// <summary>
    /// Abstract base class for the post results processing classes.
    /// </summary>
    abstract partial class PostResults
    {
        #region ConvertDataTableToCSV

        /// <summary>
        /// Converts DataTable to Comma delimited string
        /// </summary>
        /// <param name="datatable">Input Datatable</param>
        /// <returns>Comma Delimited String</returns>
        public string ConvertDataTableToCSV(DataTable datatable, char seperator)
        {
            // Produces a header line and then one line per row, joining fields with the given
            // separator, and leaves out any column named REPNO.
            var sb = new StringBuilder();

            // The header row is written from the DataColumn objects themselves, one per column in
            // table order.
            for (int i = 0; i < datatable.Columns.Count; i++)
            {
                // REPNO is skipped in the header and again in every data row, so the header and
                // the data keep the same columns.
                if (datatable.Columns[i].ColumnName == "REPNO")
                {
                    continue;
                }

                sb.Append(datatable.Columns[i]);
                if (i < datatable.Columns.Count - 1)
                {
                    sb.Append(seperator);
                }
            }
            
            // Ends the header line before any data is written; with no rows the result is the
            // header line alone.
            sb.AppendLine();
            foreach (DataRow dr in datatable.Rows)
            {
                for (int i = 0; i < datatable.Columns.Count; i++)
                {
                    if (datatable.Columns[i].ColumnName == "REPNO")
                    {
                        continue;
                    }

                    // Cell values are written through ToString as they stand, with no quoting, so
                    // a DBNull cell becomes an empty field.
                    sb.Append(dr[i].ToString());

                    if (i < datatable.Columns.Count - 1)
                    {
                        sb.Append(seperator);
                    }
                }
                // Each DataRow ends with a line break, including the last one.
                sb.AppendLine();
            }
            return sb.ToString();
        }

        #endregion

        #region PerformPRILETORRounding

        /// <summary>
        /// This function checks the rounding rules for the calculated results
        /// to decide the rounding 
        /// </summary>
        /// <param name="replicateResult">The result before rounding</param>        
        /// <param name="anlMDL">Analyte MDL</param>
        /// <param name="anlPQL">Analyte PQL</param>
        /// <returns>String with rounded or un-rounded result</returns>
        private string PerformPRILETORRounding(string sampNo, string analysisCode, string analyteName, string replicateResult, string anlMDL, string anlPQL)
        {
            // Defaults to the unchanged input, which is what comes back whenever the rounding
            // engine is not used.
            string returnString = replicateResult;
            Dictionary<string, string> dictResultColumnValuePair = new Dictionary<string, string>();

            // The rounding engine receives the MDL and PQL through this dictionary under the RMDL
            // and RPQL keys.
            dictResultColumnValuePair["RMDL"] = anlMDL;
            dictResultColumnValuePair["RPQL"] = anlPQL;

            decimal decDummyResult = 0;
            // The parsed value is discarded; the parse only decides whether the result is numeric.
            // Text such as "ND" or "<0.5" fails to parse and is returned untouched.
            bool isNumericResult = decimal.TryParse(replicateResult, out decDummyResult);

            //rounding is to be locally computed
            if (theRoundingEngine.TheRoundOffDefaults.ROUND_CALCULATED_RESULTS && isNumericResult)
            {
                // Formatting happens only when the engine's defaults turn on rounding of
                // calculated results and the text parsed as a decimal.
                returnString = theRoundingEngine.GetFormattedResult(sampNo, analysisCode, analyteName, replicateResult, dictResultColumnValuePair);
            }

            return returnString;
        }
        #endregion

        #region SaveReplicateConfiguration

        /// <summary>
        /// Save the replicate configuartion for sample analysis and analyte
        /// </summary>
        /// <param name="sample"></param>
        /// <param name="analysis"></param>
        /// <param name="analyte"></param>
        /// <param name="mainComponentResult"></param>
        /// <param name="formattedReplicateResult"></param>
        private void SaveReplicateConfiguration(Sample sample, AssignedAnalysis analysis, ComponentAnalyte analyte, ComponentResult mainComponentResult, string formattedReplicateResult)
        {
            // Nothing is changed or saved when no replicate XML is stored for this sample,
            // analysis and analyte.
            string replicateInfoXml = GetReplicateXML(sample.SampNo, analysis.AnalysisCode, analyte.AnalyteName);

            if (!string.IsNullOrEmpty(replicateInfoXml))
            {
                var theReplicateInformation = new ReplicateInformation();
                theReplicateInformation.LoadFromXml(replicateInfoXml);

                // The XML must have a processing section with an output replicate list, or the
                // method ends without saving.
                if (theReplicateInformation.TheProcessingInformation != null && theReplicateInformation.TheProcessingInformation.TheOutput != null &&
                    theReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates != null)
                {
                    //// Get the First Replicate from the Processing Information Output
                    var firstReplicate = theReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.FirstOrDefault();

                    //// Get the Component Result which has the same value as the Main Component Result
                    var sameComponentResultAsMainResult =
                        analyte.Results.FirstOrDefault(r => r.ResultPart.Equals("REPL") && r.Result.Equals(mainComponentResult.Result));

                    //// Get the Replicate which has the same value as the Main Component
                    var sameReplicateAsMainResult = theReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(x => x.Result == mainComponentResult.Result);

                    // The two lookups above match on the main result before it is replaced here,
                    // so they find the unformatted value. Every replicate written below then
                    // carries the formatted value when one is given.
                    if (!string.IsNullOrEmpty(formattedReplicateResult))
                    {
                        mainComponentResult.Result = formattedReplicateResult;
                    }

                    // A stored replicate whose result equals the main result takes priority as the
                    // source of the first output replicate. If the output list is empty, a new
                    // entry is created for it.
                    if (sameReplicateAsMainResult != null)
                    {
                        //// if Replicate having the same result value is fond then copy the Replication information of the Replicate to the first process output Replicate.
                        if (firstReplicate == null)
                        {
                            firstReplicate = new Replicate();
                            theReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Add(firstReplicate);
                        }
                        // ID, MDL, dilution factor, analyst and date come from the matched
                        // replicate, while Result takes the main result, which may by now be the
                        // formatted one.
                        firstReplicate.ID = sameReplicateAsMainResult.ID;
                        firstReplicate.Result = mainComponentResult.Result;
                        firstReplicate.MDL = sameReplicateAsMainResult.MDL;
                        firstReplicate.DilutionFactor = sameReplicateAsMainResult.DilutionFactor;
                        firstReplicate.Analyst = sameReplicateAsMainResult.Analyst;
                        firstReplicate.ReplicateDate = sameReplicateAsMainResult.ReplicateDate;
                    }
                    else
                    {
                        // Next choice: an analyte result of part REPL whose value equals the main
                        // result, with its replicate number used as the ID.
                        if (sameComponentResultAsMainResult != null)
                        {
                            //// if Component Result having the same result value is missing from the replicate list same as the main component result 
                            ////then copy the Replication information of the Component Result to the First process output replicate
                            firstReplicate.ID = Convert.ToString(sameComponentResultAsMainResult.ReplNum);
                            firstReplicate.Result = mainComponentResult.Result;
                            firstReplicate.MDL = sameComponentResultAsMainResult.MDL;
                            firstReplicate.DilutionFactor = Convert.ToString(sameComponentResultAsMainResult.DILFactor);
                            firstReplicate.Analyst = sameComponentResultAsMainResult.Analyst;
                            firstReplicate.ReplicateDate = sameComponentResultAsMainResult.StartDate;
                        }
                        else if (firstReplicate == null)
                        {
                            //// If the replicate is coming as NULL which is not currently in this scenario then create
                            //// new replicate record and copy the main component result to the new replicate record.
                            firstReplicate = new Replicate();

                            // With no matching source, the entry is built from the main result
                            // itself, marked "N/A" and stamped with the current user's initials
                            // and the present time.
                            firstReplicate.ID = "N/A";
                            firstReplicate.Result = mainComponentResult.Result;
                            firstReplicate.MDL = mainComponentResult.MDL;
                            firstReplicate.DilutionFactor = Convert.ToString(mainComponentResult.DILFactor);
                            firstReplicate.Comment = string.Empty;
                            firstReplicate.Analyst = LWPlatform.LogonInfo.UserInitials;
                            firstReplicate.ReplicateDate = DateTime.Now;
                            // Appended so the new entry becomes the first and only output
                            // replicate.
                            theReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Add(firstReplicate);
                        }
                        else
                        {
                            // Same values as the branch above, written over the existing first
                            // output replicate instead of a new one.
                            firstReplicate.ID = "N/A";
                            firstReplicate.Result = mainComponentResult.Result;
                            firstReplicate.MDL = mainComponentResult.MDL;
                            firstReplicate.DilutionFactor = Convert.ToString(mainComponentResult.DILFactor);
                            firstReplicate.Comment = string.Empty;
                            firstReplicate.Analyst = LWPlatform.LogonInfo.UserInitials;
                            firstReplicate.ReplicateDate = DateTime.Now;
                        }
                    }

                    // The changed object is serialized again and passed to the four-argument
                    // SaveReplicateConfiguration overload, which stores it under the same sample,
                    // analysis and analyte.
                    replicateInfoXml = theReplicateInformation.SaveAsXml();

                    this.SaveReplicateConfiguration(sample.SampNo, analysis.AnalysisCode, analyte.AnalyteName, replicateInfoXml);
                }
            }
        }

        /// <summary>
        /// Save the Replicate configuration for sample analysis and analyte
        /// </summary>
        /// <param name="sample"></param>
        /// <param name="analysis"></param>
        /// <param name="analyte"></param>
        /// <param name="mainComponentResult"></param>
        private void SaveReplicateConfiguration(Sample sample, AssignedAnalysis analysis, ComponentAnalyte analyte, ComponentResult mainComponentResult)
        {
            // Overload without a formatted result: it acts only when TheDataTable holds a row for
            // this sample and analysis, and it marks the output method as "Custom Result".
            string filterStr = string.Empty;

            // The sample column may be named SIDN or SAMPLE_ID; SIDN is tried first.
            if (this.TheDataTable.Columns.Contains("SIDN"))
            {
                filterStr = "SIDN='" + sample.SampNo + "' AND ACODE='" + analysis.AnalysisCode + "'";
            }
            else if (this.TheDataTable.Columns.Contains("SAMPLE_ID"))
            {
                filterStr = "SAMPLE_ID='" + sample.SampNo + "' AND ACODE='" + analysis.AnalysisCode + "'";
            }

            // The analyte name is added with single quotes escaped, so names containing an
            // apostrophe still give a valid filter expression.
            if (this.TheDataTable.Columns.Contains("ANLNAME"))
            {
                filterStr = filterStr + " AND ANLNAME='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(analyte.AnalyteName) + "'";
            }

            // DataTable.Select evaluates the filter against the in-memory rows only; no database
            // query is made here.
            DataRow[] rows = this.TheDataTable.Select(filterStr);

            if (rows != null && rows.Length > 0)
            {
                string replicateInfoXml = GetReplicateXML(sample.SampNo, analysis.AnalysisCode, analyte.AnalyteName);

                if (!string.IsNullOrEmpty(replicateInfoXml))
                {
                    var theReplicateInformation = new ReplicateInformation();
                    theReplicateInformation.LoadFromXml(replicateInfoXml);
                    if (theReplicateInformation.TheProcessingInformation != null && theReplicateInformation.TheProcessingInformation.TheOutput != null)
                    {
                        // The output method is set before the replicate check, but it is only
                        // stored if the save further down is reached.
                        theReplicateInformation.TheProcessingInformation.TheOutput.Method = "Custom Result";
                        if (theReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates != null)
                        {
                            var firstReplicate = theReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.FirstOrDefault();
                            // Matches a stored replicate by exact string equality with the main
                            // result's value.
                            var sameReplicateAsMainResult = theReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(x => x.Result == mainComponentResult.Result);

                            // When a stored replicate matches, its ID, result, MDL, dilution
                            // factor, analyst and date are copied whole into the first output
                            // replicate.
                            if (sameReplicateAsMainResult != null)
                            {
                                //// if Replicate having the same result value as the main a component result value is availbale then
                                //// copy the Replication information of of the Replication to the Process output.
                                if (firstReplicate == null)
                                {
                                    firstReplicate = new Replicate();
                                    theReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Add(firstReplicate);
                                }
                                firstReplicate.ID = sameReplicateAsMainResult.ID;
                                firstReplicate.Result = sameReplicateAsMainResult.Result;
                                firstReplicate.MDL = sameReplicateAsMainResult.MDL;
                                firstReplicate.DilutionFactor = sameReplicateAsMainResult.DilutionFactor;
                                firstReplicate.Analyst = sameReplicateAsMainResult.Analyst;
                                firstReplicate.ReplicateDate = sameReplicateAsMainResult.ReplicateDate;
                            }
                            else
                            {
                                // Without a match, the main result fills the first output
                                // replicate, either as a new entry or over the existing first one.
                                if (firstReplicate == null)
                                {
                                    //// If the replicate with the same result as the main component result is not avilable in the replciation configuration then
                                    //// create new replicate record and add it to the Replicate information object.
                                    firstReplicate = new Replicate();
                                    // "N/A" marks an entry that did not come from a stored
                                    // replicate; the analyst is the logged-on user and the date is
                                    // the present time.
                                    firstReplicate.ID = "N/A";
                                    firstReplicate.Result = mainComponentResult.Result;
                                    firstReplicate.MDL = mainComponentResult.MDL;
                                    firstReplicate.DilutionFactor = Convert.ToString(mainComponentResult.DILFactor);
                                    firstReplicate.Comment = string.Empty;
                                    firstReplicate.Analyst = LWPlatform.LogonInfo.UserInitials;
                                    firstReplicate.ReplicateDate = DateTime.Now;
                                    theReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Add(firstReplicate);
                                }
                                else
                                {
                                    firstReplicate.ID = "N/A";
                                    firstReplicate.Result = mainComponentResult.Result;
                                    firstReplicate.MDL = mainComponentResult.MDL;
                                    firstReplicate.DilutionFactor = Convert.ToString(mainComponentResult.DILFactor);
                                    firstReplicate.Comment = string.Empty;
                                    firstReplicate.Analyst = LWPlatform.LogonInfo.UserInitials;
                                    firstReplicate.ReplicateDate = DateTime.Now;
                                }
                            }

                            // Serialized and stored through the four-argument overload, as in the
                            // other overload.
                            replicateInfoXml = theReplicateInformation.SaveAsXml();
                            this.SaveReplicateConfiguration(sample.SampNo, analysis.AnalysisCode, analyte.AnalyteName, replicateInfoXml);
                        }
                    }
                }
            }
        }

        #endregion

        #region RunPostProgram
        
        /// <summary>
        /// this method launches the Post Processing Program
        /// </summary>
        private void RunPostProgram(IList<SampleData> sampleDataList)
        {
            // These start empty so the finally block can tell whether any temporary file paths
            // were obtained before a failure.
            string arguments = string.Empty;
            string tempFileSL = string.Empty;
            string tempFileSTL = string.Empty;
            string postProgramFileName = string.Empty;

            try
            {
                // Launching the PostProgram
                PostProgramLauncher postProgram = new PostProgramLauncher();

                #region PostProcessing Implementation: For Keeping SAMPLEDataTable => SL and STLDataTable => STL.

                // The program is looked for next to this assembly: the folder comes from the local
                // path of the assembly's CodeBase URI.
                string assemblyFolder = Path.GetDirectoryName(new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath);

                // Removes a leading "file:\" if one is still present after the URI conversion.
                if (assemblyFolder.Substring(0, 6).ToLower() == "file:\\")
                {
                    assemblyFolder = assemblyFolder.Substring(6);
                }

                // ".EXE" is appended only when POSTPROGRAM lacks it, checked without regard to
                // case: "POSTX" becomes "POSTX.EXE", while "postx.exe" is kept as given.
                postProgramFileName = assemblyFolder + @"\" + (Parameters.POSTPROGRAM.ToUpperInvariant().EndsWith(".EXE") ? Parameters.POSTPROGRAM : Parameters.POSTPROGRAM + ".EXE");

                // With no sample data, the program is still launched, but with an empty argument
                // string.
                if (sampleDataList != null && sampleDataList.Count > 0)
                {
                    //// Create the CSV file for Sample List DataTable.
                    tempFileSL = postProgram.GetEnvironmentalVariableReplacementValue("SL", sampleDataList);
                    // The value returned for each of the SL and STL keys is used as a path, both
                    // in the arguments and in the deletion below.
                    tempFileSTL = postProgram.GetEnvironmentalVariableReplacementValue("STL", sampleDataList);

                    //// set the SL and STL path in the arguments.
                    arguments = "SL:" + tempFileSL;
                    // The arguments take the form "SL:<path> STL:<path>", separated by one space,
                    // with paths that are not quoted.
                    arguments = arguments + " STL:" + tempFileSTL;
                }

                // Errors in resolving the path or launching the program are logged by the catch
                // below and not rethrown, so the caller carries on.
                postProgram.LaunchPostProcessingProgram(postProgramFileName, arguments);

                #endregion
            }
            catch (Exception ex)
            {
                ErrorLogger.Instance().LogError(ex);
            }
            finally
            {
                // The temporary SL and STL files are deleted whether or not the launch succeeded.
                // A failed delete is logged and not thrown out of the finally block.
                try
                {
                    //// Delete the File Created for SL - SampleDataList which stores the DataTable of the
                    //// Datatable created during Enviornment Variable replacement for [SL] . 
                    if (!string.IsNullOrEmpty(tempFileSL) && File.Exists(tempFileSL))
                    {
                        File.Delete(tempFileSL);
                    }
                    if (!string.IsNullOrEmpty(tempFileSTL) && File.Exists(tempFileSTL))
                    {
                        File.Delete(tempFileSTL);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.Instance().LogError(ex);
                }
            }
        }
        #endregion

        #region LogPR6

        /// <summary>
        /// This method logs the PR6 logging activity - when PR5 to PR6 is interfaced.
        /// </summary>
        public void LogPR6()
        {
            // Writes to the log file only when LOGACTIVE is set; the database log and the desktop
            // message below do not depend on it.
            if (Parameters.LOGACTIVE)
            {
                AddToLogFile();
            }

            // A database log entry is written only when GenerateLogString returns text.
            string logMessage = GenerateLogString();
            if (!String.IsNullOrEmpty(logMessage))
            {
                //// Log Message into command log.
                LWPlatform.LWErrorHandler.LogErrorToDBWithLineSeperation(logMessage, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(),
                                                                LWPlatform.Error.LOG_TYPE.WARNING.ToString(), "POSTRESULT6", "POSTRESULT6", "6.8",
                                                                "PostResults", "LogPr6");
            }
            // Called on every run, whatever the two logging steps above did.
            SendMessageToDesktop();
        }

        #endregion

        #region ResetRoundingCache

        /// <summary>
        /// To Reset the Results Rounding Cache of the Round Off Data
        /// and reload the round off data
        /// </summary>
        public void ResetRoundingCache()
        {
            // A calculation object is built from the current user info, connection and logon paths
            // only so that its round-off data repository can be reset.
            LWSIMCServer.UserInfo authenticationInfo = TheSIMC.TheUserInfo;
            LWCalculationEngine.LWCalculation calculationObject = new LWCalculationEngine.LWCalculation(authenticationInfo, theConnection, LWPlatform.LogonInfo.DataPath, LWPlatform.LogonInfo.UserPath);
            // Clears the repository so that round-off data is loaded again on later use.
            calculationObject.TheRoundOffDataRepository.ResetRoundOffDataRepository();
        }

        #endregion

        #region ResetCalculationCache

        /// <summary>
        /// To Reset the calculation cache
        /// </summary>
        public void ResetCalculationCache()
        {
            //// Get an instance of the Calculation DataRepository
            LWCalculationEngine.CalculationDataRepository calcDataRepository = CalculationDataRepository.Instance();
            //// Reset the Calculation DataRepository
            calcDataRepository.ResetCalculationDataRepository();
        }

        #endregion

        #region FilterPAMAnalysis

        /// <summary>
        /// Filter analysis and analytes based on RLSMPANL configured analysis and analytes
        /// </summary>
        private void FilterPAMAnalysis()
        {
            // Reused for each filter expression: per sample, per analysis, then per analyte.
            string sampleFilter = string.Empty;

            try
            {
                // Filtering happens only when dtRLSMPANL has rows; otherwise every analyte is
                // kept.
                if (this.dtRLSMPANL != null && this.dtRLSMPANL.Rows.Count > 0)
                {
                    foreach (LWSIMCServer.Sample theSample in TheSIMC.SampGroup.Samps)
                    {
                        // Samples with no RLSMPANL row are left untouched.
                        sampleFilter = "SAMPNO ='" + theSample.SampNo + "'";

                        if (this.dtRLSMPANL.Select(sampleFilter).Length > 0)
                        {
                            foreach (LWSIMCServer.AssignedAnalysis theAssAnal in theSample.Analyses)
                            {
                                // Only analyses whose code starts with "$" and which have RLSMPANL
                                // rows for this sample have their analytes filtered.
                                sampleFilter = "SAMPNO ='" + theSample.SampNo + "' AND ACODE ='" + theAssAnal.AnalysisCode + "'";

                                if (this.dtRLSMPANL.Select(sampleFilter).Length > 0 && theAssAnal.AnalysisCode.StartsWith("$", StringComparison.OrdinalIgnoreCase))
                                {
                                    //// Check whether the rows are present in the dataTable else remove the Analytes from the list.
                                    List<ComponentAnalyte> analyteRemove = new List<ComponentAnalyte>();
                                    foreach (LWSIMCServer.ComponentAnalyte theCompAnalyte in theAssAnal.Analytes)
                                    {
                                        // Each analyte is matched on the analyte's own ACode
                                        // rather than the enclosing analysis code. For example,
                                        // with a single row S1, $A, Lead, an analyte Zinc under $A
                                        // in sample S1 is marked for removal.
                                        sampleFilter = "SAMPNO ='" + theSample.SampNo + "' AND ACODE ='" + theCompAnalyte.ACode + "' AND ANALYTE ='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theCompAnalyte.AnalyteName) + "'";

                                        if (this.dtRLSMPANL.Select(sampleFilter).Length == 0)
                                        {
                                            analyteRemove.Add(theCompAnalyte);
                                        }
                                    }

                                    // Removal runs after the analyte loop, since changing the
                                    // collection during the foreach would break its enumeration.
                                    for (int analyteFilterIndex = 0; analyteFilterIndex < analyteRemove.Count; analyteFilterIndex++)
                                    {
                                        // Locates the same sample and analysis again by IndexOf in
                                        // the group and removes the marked analyte from there.
                                        TheSIMC.SampGroup.Samps[TheSIMC.SampGroup.Samps.IndexOf(theSample)].Analyses[theSample.Analyses.IndexOf(theAssAnal)].Analytes.Remove(analyteRemove[analyteFilterIndex]);
                                    }
                                }
                            }                            
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region CheckLocationSpecsPresent

        /// <summary>
        /// This method checks the number of records for a Location / AnalysisCode / Analytecombination
        /// </summary>
        private object CheckLocationSpecsPresent(string locCode)
        {
            // Counts specification rows for the location together with the strAnalysisCode field,
            // and with the strAnlName field when that is not empty.
            string strGetLocSpecs =string.Empty;
            //// Query to Find whether specification exists for the LocCode
            if (SIMC.use_62_platform)
            {
                // On the 6.2 platform the counts come from RESULTSPECS, keyed by OBJECTID,
                // ANALYSISCODE and ANALYTENAME.
                strGetLocSpecs = "SELECT COUNT(*) FROM RESULTSPECS WHERE OBJECTID='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(locCode) + "' AND ANALYSISCODE='" + strAnalysisCode + "'";
                // strAnalysisCode is not escaped here because CheckSpecifications stores it
                // already escaped, while strAnlName is stored raw and escaped at this point.
                strGetLocSpecs += (!string.IsNullOrEmpty(strAnlName)) ? " AND ANALYTENAME = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(strAnlName) + "'" : "";
            }
            else
            {
                // Otherwise the counts come from RLTSPECS, keyed by LOCCODE, ACODE and ANLNAME.
                strGetLocSpecs = "SELECT COUNT(*) FROM RLTSPECS WHERE LOCCODE='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(locCode) + "' AND ACODE='" + strAnalysisCode + "'";
                strGetLocSpecs += (!string.IsNullOrEmpty(strAnlName)) ? " AND ANLNAME = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(strAnlName) + "'" : "";
            }

            // The result is the raw scalar from ExecuteScalar, returned as an object for the
            // caller to convert.
            return this.TheConnection.ExecuteScalar(CommandType.Text, strGetLocSpecs);
        }

        #endregion

        #region CheckSpecifications

        /// <summary>
        /// To check specifications for available results
        /// </summary>
        private void CheckSpecifications(BackgroundWorker worker)
        {
            try
            {
                // Counts the analytes processed so far, for progress reporting against
                // intTotalCalcs.
                int reportingNumber = 0;
                
                if (intTotalCalcs > 0)
                {
                    // The first report is always 0, since reportingNumber is still zero. Progress
                    // is reported only when intTotalCalcs is positive, which also prevents
                    // division by zero.
                    worker.ReportProgress(reportingNumber / intTotalCalcs);
                }

                // The specification repository is loaded once, before any result is checked.
                ElroVel.SpecificationEngineDataRepository.Instance().LoadSpecificationDataRepository(theConnection);

                //// Process Specification
                for (sampleIndex = 0; sampleIndex < theSIMC.SampGroup.Samps.Count; ++sampleIndex)
                {
                    // Samples without DoSpec keep their results as they are, with no violation
                    // fields changed.
                    if (theSIMC.SampGroup.Samps[sampleIndex].DoSpec)
                    {
                        for (analysisIndex = 0; analysisIndex < theSIMC.SampGroup.Samps[sampleIndex].Analyses.Count; ++analysisIndex)
                        {
                            // Only analyses whose status is above the SPECS value are checked.
                            if (theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Status > (int)AssignedAnalysis.STATUS.SPECS)
                            {
                                for (analyteIndex = 0; analyteIndex < theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes.Count; ++analyteIndex)
                                {
                                    if (intTotalCalcs > 0)
                                    {
                                        reportingNumber++;
                                        // Integer percent, rounded down: with 12 calculations in
                                        // total, the third analyte gives 3 * 100 / 12 = 25, and 1
                                        // of 3 gives 33.
                                        worker.ReportProgress(reportingNumber * 100 / intTotalCalcs);
                                    }

                                    #region Process Specification

                                    // The three fields set here are read by
                                    // GenerateSampleSpecDataTable; the analysis code is escaped
                                    // for SQL when stored.
                                    string strLocCode = TheSIMC.SampGroup.Samps[sampleIndex].LocCode;
                                    strAnalysisCode = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode);
                                    strAnlName = theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].AnalyteName;
                                    // Analytes without results are skipped after progress has
                                    // advanced, so the reported percentage still moves for them.
                                    if (theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results.Count == 0)
                                    {
                                        continue;
                                    }
                                    // Only the first result of each analyte is checked against
                                    // specifications.
                                    strResult = theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].Result;


                                    ElroVel.Result theCurrResult = new ElroVel.Result();
                                    SampleSpecs theLocSpecs = new SampleSpecs(this.TheConnection);
                                    theLocSpecs.Use_62_Platform = SIMC.use_62_platform;
                                    theCurrResult.ACODE = strAnalysisCode;
                                    theCurrResult.ANALYTE = strAnlName;
                                    // The location code, not the sample number, goes into SAMPNO,
                                    // so the check is made against that location.
                                    theCurrResult.SAMPNO = strLocCode;

                                    if (theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results.Count > 0)
                                    {
                                        theCurrResult.RESULT = strResult;
                                    }

                                    // The single result entry at index 0 is where Validate leaves
                                    // the violation type and value that are read below.
                                    theLocSpecs.TheResultList.Add(theCurrResult);

                                    int viol_type = 0;
                                    string viol_value = string.Empty;
                                    // The specifications passed to Validate are built from the
                                    // result's own spec entries.
                                    DataTable dtSampleSpecs = GenerateSampleSpecDataTable(sampleIndex, analysisIndex, analyteIndex);

                                    // If Validate returns false, the violation type stays 0 and
                                    // the value stays empty, and the result is treated as having
                                    // no violation.
                                    if (theLocSpecs.Validate(dtSampleSpecs))
                                    {
                                        viol_value = theLocSpecs.TheResultList[0].VIOLVALUE;
                                        viol_type = theLocSpecs.TheResultList[0].VIOLTYPE;
                                    }

                                    if (theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results.Count > 0)
                                    {
                                        // The type and value from this check replace whatever was
                                        // stored on the result before.
                                        theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].VIOLType = viol_type;
                                        theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].VIOLValue = viol_value;

                                        // Any positive type counts as a violation and is stamped
                                        // with the current time and Parameters.User.
                                        if (viol_type > 0)
                                        {
                                            theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].VIOLDate = DateTime.Now;
                                            theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].VIOLUser = Parameters.User;
                                        }
                                        else
                                        {
                                            // With no violation, the user is cleared and the date
                                            // is set to SIMC.minDate, which marks an empty date.
                                            theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].VIOLUser = string.Empty;
                                            theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].VIOLDate = SIMC.minDate;
                                        }
                                    }
                                    else
                                    {
                                        theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].RModDate = SIMC.minDate;
                                        theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].VIOLType = viol_type;
                                        theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].VIOLValue = viol_value;
                                        if (viol_type > 0)
                                        {
                                            theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].VIOLDate = DateTime.Now;
                                            theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].VIOLUser = Parameters.User;
                                        }
                                        else
                                        {
                                            theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].VIOLUser = string.Empty;
                                            theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].VIOLDate = SIMC.minDate;
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To generate the Sample Specifications DataTable
        /// </summary>
        /// <returns>Sample Specifications DataTable</returns>
        private DataTable GenerateSampleSpecDataTable(int sampleIndex, int analysisIndex, int analyteIndex)
        {
            // Only spec entries with one of these five names are copied into the table.
            List<string> columnList = new List<string> { "LSPEC", "USPEC", "TARGET", "UWARN", "LWARN" };

            // The table always has these six untyped columns, even when no spec entry matches.
            DataTable dtSampSpecs = new DataTable("SAMPLESPECS");

            try
            {
                dtSampSpecs.Columns.Add("SPECNAME");
                dtSampSpecs.Columns.Add("ANALYSISCODE");
                dtSampSpecs.Columns.Add("ANALYTENAME");
                dtSampSpecs.Columns.Add("NUMVALUE1");
                dtSampSpecs.Columns.Add("NUMVALUE2");
                dtSampSpecs.Columns.Add("TEXTVALUE");

                // Reads the first result of the analyte at the given indexes; the strAnalysisCode
                // and strAnlName fields must already hold that analysis and analyte.
                foreach (LWSIMCServer.ResultSpec resultSpec in theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].TheResultSpecs)
                {
                    // The name is matched against the list with an exact, case-sensitive
                    // comparison.
                    if (columnList.Contains(resultSpec.SpecName))
                    {
                        DataRow dr = dtSampSpecs.NewRow();

                        dr["SPECNAME"] = resultSpec.SpecName;
                        // The analysis code and analyte name come from the shared fields, not from
                        // the spec entry.
                        dr["ANALYSISCODE"] = strAnalysisCode;
                        dr["ANALYTENAME"] = strAnlName;
                        dr["NUMVALUE1"] = resultSpec.NumValue1;
                        dr["NUMVALUE2"] = resultSpec.NumValue2;
                        dr["TEXTVALUE"] = resultSpec.TextValue;

                        dtSampSpecs.Rows.Add(dr);
                    }
                }                 
            }                        
            catch
            {
            }
            // Any exception inside the try is swallowed, and the table is returned with the rows
            // added up to that point.
            return dtSampSpecs;
        }
        #endregion
    }

    #endregion
}
