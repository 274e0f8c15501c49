/*
 * Recalculates derived test results inside a sample. For each calculated target it collects the
 * current values of its trigger tests and runs either a spreadsheet workbook or a built-in
 * formula. It then writes the result, MDL, dates, analyst and status back onto the target. The
 * public PerformSamplePendingCalcs overloads choose which targets to run (all flagged targets, one
 * given analysis, the targets of one trigger code, or that last case from sample XML) and route
 * each target to the single- or multi-component path by its code prefix. Whenever a recalculated
 * target is itself a trigger, PerformCascadingCalculation recomputes that trigger's own targets
 * once. Instance fields carry state between these steps, such as the CommonClass configuration
 * reader, the rounding module, the lazily created workbook helper and the cell list that the
 * trigger-value check fills and the workbook writer consumes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using LWSIMCServer;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
using LWRoundOff;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;
namespace LWCalculationEngine
{
    /// <summary>
    /// One instance serves one connection and one user. The calculation methods share its fields
    /// without any locking, so within one instance they pass the rounding parameters, the
    /// spreadsheet cell list and the workbook flags to each other through those fields rather than
    /// through arguments.
    /// </summary>
    public class LWCalculation
    {

        #region Variables
        /// <summary>
        /// Holds the SQL text most recently built by IsCalcTrigger, IsCalcTarget, IsXLCalcTrigger
        /// or IsXLCalcTarget, so their catch blocks can attach it to the exception under the
        /// LASTSQL key. The two XLPARAMS cell helpers also attach it but never assign it, so there
        /// it carries whatever one of those four methods last built on this instance, or null if
        /// none has run.
        /// </summary>
        string strQuery;
        /// <summary>
        /// Reads calculation configuration: trigger and target lists, key tests, significant
        /// figures, the recalculation switch and the replacement value for blank components. It
        /// also converts query text before execution. A constructor must give it the database type
        /// and connection before any of those lookups run.
        /// </summary>
        CommonClass theCommonClass = new CommonClass();
        /// <summary>
        /// Stamped as analyst on results computed without a key test, and always stamped as ModUser
        /// and RModUser on every result a calculation writes.
        /// </summary>
        string UserID { get; set; }
        /// <summary>
        /// Connection used by the direct CALCPARAMS and XLPARAMS count queries and passed to the
        /// rounding module when defaults are reloaded; CommonClass receives the same object at
        /// construction.
        /// </summary>
        Database db;
        /// <summary>
        /// Used only by the XML overload, to parse the incoming sample group and serialize it back
        /// after calculation.
        /// </summary>
        SIMC theSIMC;
        /// <summary>
        /// Set only by the UserInfo constructor. The XML overload reads its user name, database
        /// name and database type when it has to create theSIMC itself.
        /// </summary>
        UserInfo theUserInfo;
        /// <summary>
        /// Becomes true after any workbook output read in either calculation path and is never set
        /// back to false by this class, so it records whether the workbook helper has been used at
        /// all.
        /// </summary>
        bool blnStartedExcel = false;
        /// <summary>
        /// One dictionary reused for every rounding call that takes extra parameters. Its RMDL and
        /// RPQL entries are overwritten with the target analyte's first-result MDL and PQL just
        /// before each such GetFormattedResult call, so each call sees the values of the target
        /// being rounded.
        /// </summary>
        System.Collections.Generic.Dictionary<string, string> moreParamtersForRounding = null;
        /// <summary>
        /// Read once through CommonClass at construction; SetAnalysisStatus writes it into blank
        /// first results of multi-component tests that report all components.
        /// </summary>
        string strMCNDReplaceValue = string.Empty;
        #region Rounding Module
        /// <summary>
        /// Supplies the ROUND_CALCULATED_RESULTS switch and formats calculated values. Its defaults
        /// are reloaded at the start of the sample-level and single-analysis overloads.
        /// </summary>
        LWRoundOffCalculation theLWRoundOff = null;
        #endregion
        #region Excel Module
        /// <summary>
        /// Created when the first spreadsheet target is met and then kept for the life of the
        /// instance, so every later spreadsheet calculation goes through this same helper until
        /// ShutDownExcel is called.
        /// </summary>
        ExcelCalculation objExcelCalculation = null;
        /// <summary>
        /// Callers read this to decide whether ShutDownExcel is needed. Setting it from outside
        /// changes only the flag; it starts or stops nothing here.
        /// </summary>
        public bool StartedExcel
        {
            set { blnStartedExcel = value; }
            get { return blnStartedExcel; }
        }
        /// <summary>
        /// Reset to false at the start of each spreadsheet attempt and set true once output has
        /// been read. The finally blocks close the worksheet only when it is true and a status was
        /// also set.
        /// </summary>
        bool blnWorkbookOpen = false;
        /// <summary>
        /// Cell-to-value entries for the current spreadsheet inputs.
        /// IsTargetAnalysisHasAssignAllTriggerResult clears and refills it, SetValuesToExcel
        /// receives it, and the single-component path may replace it with the winning candidate's
        /// saved copy.
        /// </summary>
        List<XLCalcAnalyte> XLCalcAnalytes = new List<XLCalcAnalyte>();
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// Replacing the connection here changes db for the direct count queries and for
        /// LoadDefaultSettings. CommonClass and the rounding module keep the connection they were
        /// given at construction.
        /// </summary>
        public Database TheConnection
        {
            get { return db; }
            set { db = value; }
        }
        /// <summary>
        /// Assigned only by the UserInfo constructor, from the repository's Instance accessor.
        /// </summary>
        public RoundOffDataRepository TheRoundOffDataRepository { get; set; }
        /// <summary>
        /// Replacing the module changes the rounding switch and formatting for every calculation
        /// path, since they all read theLWRoundOff directly.
        /// </summary>
        public LWRoundOffCalculation TheLWRoundOff
        {
            get { return theLWRoundOff; }
            set { theLWRoundOff = value; }
        }
        #endregion
        #region Methods
        #region Constructor
        /// <summary>
        /// Logs message and stack trace together as one text at medium severity. Every catch block
        /// in this class calls it and then rethrows, so an exception raised deep inside a
        /// calculation is logged again at each method it passes through, each entry naming that
        /// method.
        /// </summary>
        private void LogErrorToDB(Exception ex, string className, string methodName)
        {
            
                LWErrorHandler.LogErrorToDB(ex.Message + " => " + ex.StackTrace, Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.Error.ToString(), "LWCalculationEngine", "LWCalculationEngine", "6.6.0.1", className, methodName);
            
        }
        /// <summary>
        /// Builds the engine from an existing user session and an open connection; theSIMC stays
        /// null until the XML overload needs it.
        /// </summary>
        public LWCalculation(UserInfo theUserInfo, Database theConnection,
            string strDataFolderPath, string strUserFolderPath)
        {
            try
            {
                // Every direct query below, and the rounding module, use this connection.
                db = theConnection;
                moreParamtersForRounding = new System.Collections.Generic.Dictionary<string, string>();
                
                // Both rounding keys are added up front because they are later assigned by index
                // and read by the rounding module.
                moreParamtersForRounding.Add("RMDL", "");
                moreParamtersForRounding.Add("RPQL", "");

                // The user name is upper-cased here but not in the other constructor, so the
                // stamped analyst ID depends on which constructor was used.
                UserID = theUserInfo.UserName.ToUpper();
                this.theUserInfo = theUserInfo;
                // CommonClass must have its database type and connection before
                // GetMCNDReplaceValue below, which reads configuration through it; moving that
                // call above these assignments would run it unconfigured.
                theCommonClass.DatabaseType = theUserInfo.DatabaseType;
                theCommonClass.TheConnection = db;
                theCommonClass.DataFolderPath = strDataFolderPath;
                theCommonClass.UserFolderPath = strUserFolderPath;
                strMCNDReplaceValue = theCommonClass.GetMCNDReplaceValue();
                // The rounding module is bound to the same connection; its settings are loaded
                // later by the calculation overloads rather than here.
                theLWRoundOff = new LWRoundOffCalculation(theConnection);
                this.TheRoundOffDataRepository = RoundOffDataRepository.Instance();
            }
            catch (Exception ex)
            {
                // A failure is logged and rethrown, so the caller never receives a partly
                // configured object.
                LogErrorToDB(ex, "LWCalculation", "LWCalculation(UserInfo theUserInfo, Database theConnection, string strDataFolderPath, string strUserFolderPath)");
                throw ex;
            }
        }

        /// <summary>
        /// Builds the engine from a connection string and user name, opening its own connection and
        /// creating the sample container at once. theUserInfo and TheRoundOffDataRepository stay
        /// unset, and CommonClass gets no user folder path on this path.
        /// </summary>
        public LWCalculation(string userName, string password, string dbName, string dbType, int userNumber, string connString, string strDataFolderPath, string strUserFolderPath)
        {
            try
            {
                db = LWConnection.GetConnection(connString, true);
                moreParamtersForRounding = new System.Collections.Generic.Dictionary<string, string>();
                moreParamtersForRounding.Add("RMDL", "");
                moreParamtersForRounding.Add("RPQL", "");
                // The sample container takes the data folder path directly here, since there is no
                // UserInfo object to carry it.
                theSIMC = new SIMC(userName, dbName, dbType, connString);
                theSIMC.TheUserInfo.DataFolderPath = strDataFolderPath;
                UserID = userName;
                theCommonClass.DatabaseType = dbType;
                theCommonClass.TheConnection = db;
                theCommonClass.DataFolderPath = strDataFolderPath;
                // As in the other constructor, CommonClass is configured on the lines above before
                // this read.
                strMCNDReplaceValue = theCommonClass.GetMCNDReplaceValue();
                theLWRoundOff = new LWRoundOffCalculation(db);
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "LWCalculation(string userName, string password, string dbName, string dbType, int userNumber, string connString, string strDataFolderPath, string strUserFolderPath)");
                throw ex;
            }
        }
        #endregion
        #region Api method to for performing cascading calculations
        /// <summary>
        /// Recalculates every analysis in the sample flagged as a built-in or spreadsheet target,
        /// cascading one level from each one that is also a trigger. It returns the same sample
        /// object after changing it in place.
        /// </summary>
        public Sample PerformSamplePendingCalcs(Sample SIMCSample)
        {
            try
            {
                // Rounding defaults are reloaded on every call, so settings changed between calls
                // take effect.
                theLWRoundOff.LoadDefaultSettings(TheConnection);
                // Targets are calculated in the order they appear in the sample. A target whose
                // trigger is another target listed after it will see that trigger's value from
                // before its recalculation.
                List<AssignedAnalysis> lstCalcTargetAnalysis = SIMCSample.Analyses.Where(p => p.IsXLCalcTarget.Equals(true) || p.IsCalcTarget.Equals(true)).ToList();

                // The loop walks the snapshot list rather than SIMCSample.Analyses itself, so the
                // element assignments made by PerformCascadingCalculation do not disturb this
                // enumeration.
                foreach (AssignedAnalysis analysis in lstCalcTargetAnalysis)
                {
                    AssignedAnalysis objTargetAssignedAnalysis = analysis;

                    // Multi-component tests are routed by the code prefix checked in
                    // IsMultiComponent; everything else takes the single-component path.
                    if (IsMultiComponent(objTargetAssignedAnalysis.AnalysisCode))
                    {
                        // The calculation methods change and return the analysis object they are
                        // given, so IndexOf below finds this same instance in the sample.
                        objTargetAssignedAnalysis = PerformMultiComponentCalculation(SIMCSample, objTargetAssignedAnalysis);
                        // The cascade runs only when the target is also a trigger; for a plain
                        // target the calculation on the line above is all that happens.
                        if (objTargetAssignedAnalysis.IsCalcTrigger || objTargetAssignedAnalysis.IsXLCalcTrigger)
                            SIMCSample = PerformCascadingCalculation(SIMCSample, SIMCSample.Analyses.IndexOf(objTargetAssignedAnalysis));
                    }
                    else
                    {
                        objTargetAssignedAnalysis = PerformSingleComponentCalculation(SIMCSample, objTargetAssignedAnalysis);
                        if (objTargetAssignedAnalysis.IsCalcTrigger || objTargetAssignedAnalysis.IsXLCalcTrigger)
                            SIMCSample = PerformCascadingCalculation(SIMCSample, SIMCSample.Analyses.IndexOf(objTargetAssignedAnalysis));
                    }
                }
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "PerformSamplePendingCalcs(Sample SIMCSample)");
                throw ex;
            }
            return SIMCSample;
        }
        #endregion
        #region Api method to for performing calculations for given ACODE
        /// <summary>
        /// Recalculates one given analysis and cascades from it. It does not check the target flags
        /// itself, but the calculation methods write nothing unless the analysis is flagged as a
        /// built-in or spreadsheet target.
        /// </summary>
        public Sample PerformSamplePendingCalcs(Sample SIMCSample, AssignedAnalysis targetAnalysis)
        {
            try
            {
                theLWRoundOff.LoadDefaultSettings(TheConnection);
                // When this analysis is a trigger it must be an element of SIMCSample.Analyses.
                // Otherwise IndexOf gives -1 and PerformCascadingCalculation fails when indexing
                // with it.
                AssignedAnalysis objTargetAssignedAnalysis = targetAnalysis;
                if (IsMultiComponent(objTargetAssignedAnalysis.AnalysisCode))
                {
                    objTargetAssignedAnalysis = PerformMultiComponentCalculation(SIMCSample, objTargetAssignedAnalysis);
                    if (objTargetAssignedAnalysis.IsCalcTrigger || objTargetAssignedAnalysis.IsXLCalcTrigger)
                        SIMCSample = PerformCascadingCalculation(SIMCSample, SIMCSample.Analyses.IndexOf(objTargetAssignedAnalysis));
                }
                else
                {
                    objTargetAssignedAnalysis = PerformSingleComponentCalculation(SIMCSample, objTargetAssignedAnalysis);
                    if (objTargetAssignedAnalysis.IsCalcTrigger || objTargetAssignedAnalysis.IsXLCalcTrigger)
                        SIMCSample = PerformCascadingCalculation(SIMCSample, SIMCSample.Analyses.IndexOf(objTargetAssignedAnalysis));
                }

            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "PerformSamplePendingCalcs(Sample SIMCSample, AssignedAnalysis targetAnalysis)");
                throw ex;
            }
            return SIMCSample;
        }
        #endregion
        #region Api method to for performing calculations for given ACODE
        /// <summary>
        /// Recalculates the targets of the given trigger code, not the code itself. Unlike the
        /// other two sample overloads it does not reload rounding defaults first, so it uses
        /// whatever settings the rounding module last loaded.
        /// </summary>
        public Sample PerformSamplePendingCalcs(Sample SIMCSample, string strAnalCode)
        {
            // Holds the code being processed. The lambda below captures it, so it must be assigned
            // before FirstOrDefault runs on each pass.
            string ACODE = string.Empty;
            try
            {
                // Built-in targets of the code come first and spreadsheet-only targets are
                // appended after them; the loop below runs them in that order.
                List<string> calcTargetAnalysis = theCommonClass.GetTargetAnalysis(strAnalCode);
                /*
                 * We need to calculate all the XL targets as well
                 */ 
                List<string> xlCalcTargetAnalysis = theCommonClass.GetTargetAnalysisForExcel(strAnalCode);
                // Built-in and spreadsheet targets are merged without duplicates, so a test that
                // is both is calculated only once.
                foreach(string xlCalcCode in xlCalcTargetAnalysis)
                {
                    if (!calcTargetAnalysis.Contains(xlCalcCode))
                        calcTargetAnalysis.Add(xlCalcCode);
                }
                // Each listed code is looked up in the sample by upper-cased comparison, and only
                // its first match is used.
                for (int i = 0; i < calcTargetAnalysis.Count; i++)
                {
                    ACODE = calcTargetAnalysis[i];
                    AssignedAnalysis objTargetAssignedAnalysis = SIMCSample.Analyses.FirstOrDefault(theAnl1 => {
                            // The stored code is upper-cased before comparing, so ACODE must
                            // already be upper case as returned by GetTargetAnalysis.
                            if (theAnl1.AnalysisCode.ToUpper() == ACODE)
                            {
                                return true;
                            }
                            return false;
                        });

                    // A code that is configured as a target but not assigned to this sample is
                    // skipped silently.
                    if (objTargetAssignedAnalysis != null)
                    {
                        if (IsMultiComponent(objTargetAssignedAnalysis.AnalysisCode))
                        {
                            // The flags on the sample's own analysis decide. A code listed as a
                            // target in configuration is not calculated unless its assigned
                            // analysis is also flagged.
                            if (objTargetAssignedAnalysis.IsCalcTarget || objTargetAssignedAnalysis.IsXLCalcTarget)
                            {
                                objTargetAssignedAnalysis = PerformMultiComponentCalculation(SIMCSample, objTargetAssignedAnalysis);
                                if (objTargetAssignedAnalysis.IsCalcTrigger || objTargetAssignedAnalysis.IsXLCalcTrigger)
                                {
                                    SIMCSample = PerformCascadingCalculation(SIMCSample, SIMCSample.Analyses.IndexOf(objTargetAssignedAnalysis));
                                }
                            }
                        }
                        else
                        {
                            if (objTargetAssignedAnalysis.IsCalcTarget || objTargetAssignedAnalysis.IsXLCalcTarget)
                            {
                                objTargetAssignedAnalysis = PerformSingleComponentCalculation(SIMCSample, objTargetAssignedAnalysis);
                                if (objTargetAssignedAnalysis.IsCalcTrigger || objTargetAssignedAnalysis.IsXLCalcTrigger)
                                {
                                    SIMCSample = PerformCascadingCalculation(SIMCSample, SIMCSample.Analyses.IndexOf(objTargetAssignedAnalysis));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "PerformSamplePendingCalcs(Sample SIMCSample, string strAnalCode)");
                throw ex;
            }
            return SIMCSample;
        }
        #endregion
        #region Api method to for performing calcs for given ACODE and target XML
        /// <summary>
        /// Loads sample XML into theSIMC, recalculates the targets of the given trigger code in the
        /// first sample, and returns the whole group serialized again.
        /// </summary>
        public string PerformSamplePendingCalcs(string xmlSIMCSample, string strAnalCode)
        {
            string strSIMCSampleXML = string.Empty;
            try
            {
                // An object built from a UserInfo gets its SIMC at its first XML call, as the
                // other constructor makes one.
                if (theSIMC == null)
                {
                    theSIMC = new SIMC(theUserInfo.UserName, theUserInfo.DatabaseName, theUserInfo.DatabaseType, db);
                    theSIMC.TheUserInfo.DataFolderPath = theCommonClass.DataFolderPath;
                }
                // The loaded group must contain at least one sample, since Samps[0] is read on the
                // next line.
                theSIMC.LoadFromXML(xmlSIMCSample);
                // Only the first sample of the loaded group is calculated.
                theSIMC.SampGroup.Samps[0] = PerformSamplePendingCalcs(theSIMC.SampGroup.Samps[0], strAnalCode);
                // The whole group is serialized, so any other samples in the XML come back
                // unchanged.
                strSIMCSampleXML = theSIMC.SaveAsXML();
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "PerformSamplePendingCalcs(string xmlSIMCSample, string strAnalCode)");
                throw ex;
            }
            return strSIMCSampleXML;
        }
        #endregion
        #region Performs nest level calculations
        /// <summary>
        /// From this method virtually whole show starts. 
        /// Because this will perform one level calcs for all the targets of trigger analysis
        /// </summary>
        /// <param name="SIMCSample"></param>
        /// <param name="iAnalysis"></param>
        /// <returns></returns>
        private Sample PerformCascadingCalculation(Sample SIMCSample, int iAnalysis)
        {
            // This is only one level deep: each target is recalculated here, but targets that are
            // themselves triggers are not followed further from this method.
            List<string> TargetAnalysis = new List<string>();
            AssignedAnalysis objTargetAssignedAnalysis = null;
            // iAnalysis must be a valid index into SIMCSample.Analyses; both callers pass the
            // IndexOf of the analysis they just calculated.
            try
            {
                //is there any calculation interdependency ?
                if (SIMCSample.Analyses[iAnalysis].IsCalcTrigger || SIMCSample.Analyses[iAnalysis].IsXLCalcTrigger)
                {
                    //get all the dependent analyses
                    if (SIMCSample.Analyses[iAnalysis].IsCalcTrigger)
                    {
                        // If a test is both a built-in and a spreadsheet trigger, the spreadsheet
                        // target list replaces the built-in list, so only spreadsheet targets are
                        // recalculated.
                        TargetAnalysis = theCommonClass.GetTargetAnalysis(SIMCSample.Analyses[iAnalysis].AnalysisCode);
                    }
                    if (SIMCSample.Analyses[iAnalysis].IsXLCalcTrigger)
                    {
                        TargetAnalysis = theCommonClass.GetTargetAnalysisForExcel(SIMCSample.Analyses[iAnalysis].AnalysisCode);
                    }
                    //Now process all of them , but need to modify SIMC accordingly,
                    // each and every time it do the calc. Because if any target is
                    // trigger for another target then(Cascading Calc [Recursive Calc]) 
                    // values will not be consistent. So for this reason using SIMC objects 
                    // and setting values to/from SIMC object
                    for (int i = 0; i < TargetAnalysis.Count; i++)
                    {
                        //trap target analysis from SIMC object
                        objTargetAssignedAnalysis = GetAnalysis(SIMCSample, TargetAnalysis[i].ToString());
                        // A target not assigned to this sample (exact, case-sensitive match in
                        // GetAnalysis) is skipped. A found target at status 4 with a numeric
                        // result is returned unchanged by the calculation methods unless
                        // recalculation is switched on, so the cascade does not overwrite finished
                        // results by default.
                        if (objTargetAssignedAnalysis != null)
                        {
                            if (IsMultiComponent(objTargetAssignedAnalysis.AnalysisCode))
                            {
                                // The recalculated target is written back into the sample, so
                                // later targets in this loop read the updated value.
                                SIMCSample.Analyses[SIMCSample.Analyses.IndexOf(objTargetAssignedAnalysis)] = PerformMultiComponentCalculation(SIMCSample, objTargetAssignedAnalysis);
                            }
                            else
                            {
                                SIMCSample.Analyses[SIMCSample.Analyses.IndexOf(objTargetAssignedAnalysis)] = PerformSingleComponentCalculation(SIMCSample, objTargetAssignedAnalysis);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "PerformCascadingCalculation(Sample SIMCSample, int iAnalysis)");
                throw ex;
            }
            return SIMCSample;
        }
        #endregion
        #region Calculation for single components
        /// <summary>
        /// This method will perform calculation of single component analysis
        /// </summary>
        /// <param name="SIMCSample">SIMCSample Sample object</param>
        /// <param name="analysis">Assigned Analysis Object</param>
        /// <returns>AssignedAnalysis Object</returns>
        private AssignedAnalysis PerformSingleComponentCalculation(Sample SIMCSample, AssignedAnalysis analysis)
        {
            // Ends up holding the trigger list of whichever path produced the result;
            // SetSDate_EDate_AnalystID_To_TargetAnalysis uses it to locate the key test.
            List<string> triggerAnalysis = new List<string>();
            List<string> triggerAnalysisValue = new List<string>();
            // Output of the spreadsheet read or of the built-in formula, keyed by name. The
            // formula's UnformattedResult and CalculatedMDL are read, and from the spreadsheet
            // UnformattedResult, Result2, Qualify, MDL, PQL, DilFactor and ResultUnit.
            SortedList result = new SortedList();
            // Set only when the spreadsheet returned output. While it is false the built-in
            // formula runs as a fallback, if the analysis is also a built-in target.
            bool blnCalcSuccess = false;
            int resultIndex = 0;
            // True once either path wrote a result. It gates both SetAnalysisStatus and the
            // worksheet close in the finally block.
            bool blnSetAnalysisStatus = false;
            try
            {
                // An analysis with no analytes, or whose first analyte has no results, is returned
                // unchanged with no status change and no workbook opened.
                if (analysis.Analytes.Count > 0)
                {
                    // The workbook helper is created only when a spreadsheet target is met, then
                    // reused for later targets.
                    if (analysis.IsXLCalcTarget)
                    {
                        if (objExcelCalculation == null)
                            objExcelCalculation = new ExcelCalculation(theCommonClass);
                    }
                    // Single-component tests calculate only their first analyte; any further
                    // analytes are left as they are.
                    int analyteIndex = 0;
                    blnWorkbookOpen = false;
                    if (analysis.Analytes[analyteIndex].Results.Count > 0)
                    {
                        for (int i = 0; i < analysis.Analytes[analyteIndex].Results.Count; i++)
                        {
                            // Of the results, the last one whose part is empty or starts with
                            // MEAN_AVG is used. If there is none, index 0 is used.
                            if (analysis.Analytes[analyteIndex].Results[i].ResultPart.StartsWith("MEAN_AVG") || string.IsNullOrEmpty(analysis.Analytes[analyteIndex].Results[i].ResultPart))
                            {
                                // For example, parts "", "REP1" and "MEAN_AVG1" give index 2,
                                // while parts "REP1" and "REP2" leave the index at 0.
                                resultIndex = i;
                            }
                        }
                        // A target that already holds a numeric result and has status 4 is left
                        // alone unless recalculation is switched on. Otherwise it is put back to
                        // status 2 before being recomputed.
                        if (!string.IsNullOrEmpty(analysis.Analytes[analyteIndex].Results[resultIndex].Result) && theCommonClass.IsDigit(analysis.Analytes[analyteIndex].Results[resultIndex].Result))
                        {
                            // IsRecalc is asked for each target, so a change to the switch between
                            // targets takes effect at once.
                            if (analysis.Status == 4 && theCommonClass.IsRecalc() == false)
                                return analysis;
                            // Only the final assignment remains, so the analysis leaves this step
                            // at status 2.
                            analysis.Status = 0;
                            analysis.Status = 2;
                        }
                        
                            #region Excel Calculation Here
                            #region if target-level excel assoc
                            if (analysis.IsXLCalcTarget)
                            {
                                string strXLCalcCode = string.Empty;
                                List<string> AnalyticalTestCatalog = new List<string>();

                                DataSet AnalyticalTestCatalogDS = null;
                                DataRow[] targetAnalysisDSRows = null;
                                // Trigger tests are read from the cached XLPARAMS table, not from
                                // the database; rows with PARAMTYPE 1 name this test as a
                                // spreadsheet target, one row for each spreadsheet that can
                                // compute it.
                                targetAnalysisDSRows = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select("ACODE = '" + analysis.AnalysisCode.ToUpper() + "' AND PARAMTYPE = 1");

                                // CopyToDataTable throws when given no rows, so the catalog is
                                // built only when at least one row matched.
                                if (targetAnalysisDSRows != null && targetAnalysisDSRows.Length > 0)
                                {
                                    AnalyticalTestCatalogDS = new DataSet();
                                    AnalyticalTestCatalogDS.Tables.Add(targetAnalysisDSRows.CopyToDataTable().Copy());
                                }

                                // With no candidate spreadsheet, strXLCalcCode stays empty, the
                                // workbook is not touched, and the built-in fallback decides the
                                // result.
                                if (AnalyticalTestCatalogDS == null)
                                {
                                    strXLCalcCode = "";
                                }
                                else
                                {
                                    // Among the spreadsheets whose inputs are all present, the one
                                    // that supplies the most trigger values wins. For example, if
                                    // one spreadsheet gets 2 values and another gets 3, the second
                                    // is used. A tie keeps the earlier row, because the test is
                                    // strictly greater than.
                                    int kTestValue = 0;
                                    // Every candidate check appends to triggerAnalysisValue and
                                    // clears XLCalcAnalytes. So the inputs of the winning
                                    // spreadsheet are copied aside here and restored after the
                                    // loop.
                                    List<string> tmpAnalysisValue = triggerAnalysisValue.DeepCopy();
                                    List<XLCalcAnalyte> tmp_XLCalcAnalytes = new List<XLCalcAnalyte>();
                                    foreach (DataRow drACode in AnalyticalTestCatalogDS.Tables[0].Rows)
                                    {

                                        AnalyticalTestCatalog.Add(drACode["XLCALCCODE"].ToString());

                                        // Each candidate spreadsheet has its own trigger list,
                                        // read from configuration by the candidate's code.
                                        List<string> ListOfTriggerAnalysisCodes = theCommonClass.GetTriggerAnalysisAnalyteListForExcel(drACode["XLCALCCODE"].ToString());
                                        triggerAnalysisValue.Clear();
                                        // If SourceID values for all the trigger analysis exists. True or false.

                                        if (IsTargetAnalysisHasAssignAllTriggerResult(SIMCSample, ListOfTriggerAnalysisCodes, analysis, analyteIndex, resultIndex, "EXCELCALC", ref triggerAnalysisValue, drACode["XLCALCCODE"].ToString()))
                                        {
                                            // For example, a first candidate with 2 trigger tests
                                            // whose inputs fill 3 cells sets kTestValue to 3. A
                                            // second candidate with 3 trigger tests then fails the
                                            // 3 > 3 test, and the first candidate is kept.
                                            if (ListOfTriggerAnalysisCodes.Count > kTestValue)
                                            {
                                                strXLCalcCode = drACode["XLCALCCODE"].ToString();
                                                // The winner's trigger list is kept for the key-test
                                                // lookup in
                                                // SetSDate_EDate_AnalystID_To_TargetAnalysis.
                                                triggerAnalysis = ListOfTriggerAnalysisCodes;
                                                tmpAnalysisValue = triggerAnalysisValue.DeepCopy();
                                                tmp_XLCalcAnalytes.Clear();

                                                // Each entry is rebuilt as a new object in a
                                                // separate list, so the saved cells are unaffected
                                                // when the next candidate check clears
                                                // XLCalcAnalytes.
                                                foreach (XLCalcAnalyte analyte in XLCalcAnalytes)
                                                {
                                                    XLCalcAnalyte newAnalyte = new XLCalcAnalyte();
                                                    newAnalyte.wscell = analyte.wscell.DeepCopy();
                                                    newAnalyte.acode = analyte.acode.DeepCopy();
                                                    newAnalyte.analyte = analyte.analyte.DeepCopy();
                                                    newAnalyte.result = analyte.result.DeepCopy();
                                                    newAnalyte.resultItemType = analyte.resultItemType.DeepCopy();
                                                    tmp_XLCalcAnalytes.Add(newAnalyte);
                                                }
                                                
                                                // kTestValue is compared against
                                                // ListOfTriggerAnalysisCodes.Count but assigned from
                                                // the number of values. The two differ when a
                                                // trigger test feeds more than one cell.
                                                kTestValue = triggerAnalysisValue.Count;
                                            }

                                        }
                                    }
                                    // This restores the inputs of the winning spreadsheet,
                                    // overwriting whatever the last candidate appended.
                                    triggerAnalysisValue = tmpAnalysisValue.DeepCopy();
                                    // XLCalcAnalytes is only replaced when a winner copied at
                                    // least one cell entry. Otherwise it keeps whatever the last
                                    // IsTargetAnalysisHasAssignAllTriggerResult call left in it.
                                    if (tmp_XLCalcAnalytes.Count > 0)
                                        XLCalcAnalytes = tmp_XLCalcAnalytes;

                                }
                                // With no winner the whole spreadsheet block is skipped and
                                // blnCalcSuccess stays false.
                                if (!string.IsNullOrEmpty(strXLCalcCode))
                                {
                                    //Initializing the EXCEL calc objects 
                                    objExcelCalculation.SetValuesToExcel(analysis.AnalysisCode, triggerAnalysisValue, analysis.Analytes[analyteIndex].AnalyteName, XLCalcAnalytes, "EXCELCALC", strXLCalcCode);
                                    objExcelCalculation.SetSampleHeaderValuesToExcel(SIMCSample, strXLCalcCode);

                                    //reading back from excel
                                    result = objExcelCalculation.ReadOutputFromExcel(analysis.AnalysisCode, analysis.Analytes[analyteIndex].AnalyteName, strXLCalcCode);
                                    // blnWorkbookOpen is set here even when the read returns
                                    // nothing.
                                    blnStartedExcel = true;
                                    blnWorkbookOpen = true;
                                    //If no result no need to assign
                                    if (result.Count > 0)
                                    {
                                        //assigning some of the values (DB level data) 
                                        analysis = SetSDate_EDate_AnalystID_To_TargetAnalysis(SIMCSample, analysis, triggerAnalysis, analyteIndex, resultIndex, "EXCELCALC");
                                        // Each output cell mapped to the target writes one result
                                        // item. An item the spreadsheet reports as empty or NOT
                                        // READY keeps its previous value, except R1, which is
                                        // always written.
                                        List<XLCalcAnalyte> xlTargetAnalysisAnalytes = GetAnalytesWithCellAddressforXLCalcTest(strXLCalcCode, analysis.AnalysisCode.ToString(), analysis.Analytes[analyteIndex].AnalyteName);

                                        foreach (XLCalcAnalyte xlCalcAnalyte in xlTargetAnalysisAnalytes)
                                        {
                                            SetTargetAnalysisValueForExcel(ref analysis, analyteIndex, resultIndex, result, xlCalcAnalyte);
                                        }
                                        // Status 4 is given only when R1 at the chosen result
                                        // index ended up non-empty.
                                        if (!string.IsNullOrEmpty(analysis.Analytes[analyteIndex].Results[resultIndex].Result))
                                        {
                                            analysis.Status = 4;
                                        }
                                        blnCalcSuccess = true;
                                        blnSetAnalysisStatus = true;

                                    }
                                }
                            }
                            #endregion
                            #endregion
                            #region Builtin calculation
                            // The built-in formula runs only when the spreadsheet path produced no
                            // result. Shared state is cleared first so that spreadsheet inputs do
                            // not leak into the formula arguments.
                            if (blnCalcSuccess == false)
                            {
                                // Clearing result also discards any partial spreadsheet output, so
                                // only the formula's keys are read below.
                                result.Clear();
                                triggerAnalysisValue.Clear();
                                XLCalcAnalytes.Clear();

                                if (analysis.IsCalcTarget)
                                {
                                    // The built-in trigger list replaces any spreadsheet list
                                    // chosen above, so the key-test lookup follows the formula's
                                    // triggers.
                                    triggerAnalysis = theCommonClass.GetTriggerAnalysisList(analysis.AnalysisCode);
                                    // Get triggerAnalysisValues and if SourceID values for all the trigger analysis exists. True or false.
                                    if (IsTargetAnalysisHasAssignAllTriggerResult(SIMCSample, triggerAnalysis, analysis, analyteIndex, resultIndex, "BUILTINCALC", ref triggerAnalysisValue, ""))
                                    {
                                        // A new formula evaluator is made for each target, and the
                                        // trigger values reach it in trigger-list order, as
                                        // gathered by the check above.
                                        BuiltInCalculation objBuiltInCalculation = new BuiltInCalculation(theCommonClass);
                                        result = objBuiltInCalculation.CalculateExpression(analysis.AnalysisCode, triggerAnalysisValue, "BUILTINCALC");
                                        if (result.Count > 0 && analysis.Analytes[analyteIndex].Results.Count > 0)
                                        {
                                            //assigning some of the values this method assigns db sync stuffs..
                                            analysis = SetSDate_EDate_AnalystID_To_TargetAnalysis(SIMCSample, analysis, triggerAnalysis, analyteIndex, resultIndex, "BUILTINCALC");
                                            // now set cals results to t-lvl case analysis
                                            if (theLWRoundOff.TheRoundOffDefaults.ROUND_CALCULATED_RESULTS )
                                            {
                                                // The rounding rules take the MDL and PQL of the
                                                // first result, whichever result index is being
                                                // written.
                                                moreParamtersForRounding["RMDL"] = analysis.Analytes[analyteIndex].Results[0].MDL;
                                                moreParamtersForRounding["RPQL"] = analysis.Analytes[analyteIndex].Results[0].PQL;
                                                // Result is set to the formatted value in both
                                                // branches. RawResult changes only when the stored
                                                // text is empty or differs: if the stored result is
                                                // "1.20" and formatting again gives "1.20",
                                                // RawResult keeps its earlier value.
                                                if (string.IsNullOrEmpty(analysis.Analytes[analyteIndex].Results[resultIndex].Result))
                                                {
                                                    analysis.Analytes[analyteIndex].Results[resultIndex].Result = theLWRoundOff.GetFormattedResult(analysis.AnalysisCode, analysis.Analytes[analyteIndex].AnalyteName, result["UnformattedResult"].ToString(), moreParamtersForRounding);
                                                    analysis.Analytes[analyteIndex].Results[resultIndex].RawResult = result["UnformattedResult"].ToString();
                                                }
                                                else
                                                {
                                                    string strFormattedResults = theLWRoundOff.GetFormattedResult(analysis.AnalysisCode, analysis.Analytes[analyteIndex].AnalyteName, result["UnformattedResult"].ToString(), moreParamtersForRounding);
                                                    if (analysis.Analytes[analyteIndex].Results[resultIndex].Result != strFormattedResults)
                                                    {
                                                        analysis.Analytes[analyteIndex].Results[resultIndex].Result = strFormattedResults;
                                                        analysis.Analytes[analyteIndex].Results[resultIndex].RawResult = result["UnformattedResult"].ToString();
                                                    }
                                                }
                                                // The MDL is formatted with the same analysis code,
                                                // analyte and MDL/PQL parameters as the result, and
                                                // likewise it is replaced only when the formatted
                                                // text differs.
                                                if (string.IsNullOrEmpty(analysis.Analytes[analyteIndex].Results[resultIndex].MDL))
                                                {
                                                    analysis.Analytes[analyteIndex].Results[resultIndex].MDL = theLWRoundOff.GetFormattedResult(analysis.AnalysisCode, analysis.Analytes[analyteIndex].AnalyteName, result["CalculatedMDL"].ToString(), moreParamtersForRounding);
                                                }
                                                else
                                                {
                                                    string strFormattedMDL = theLWRoundOff.GetFormattedResult(analysis.AnalysisCode, analysis.Analytes[analyteIndex].AnalyteName, result["CalculatedMDL"].ToString(), moreParamtersForRounding);
                                                    if (analysis.Analytes[analyteIndex].Results[resultIndex].MDL != strFormattedMDL)
                                                    {
                                                        analysis.Analytes[analyteIndex].Results[resultIndex].MDL = strFormattedMDL;
                                                    }

                                                }
                                            }
                                            else
                                            {
                                                // Without rounding the raw formula output is stored
                                                // as it is, and Result and RawResult are rewritten
                                                // together whenever the stored text differs.
                                                if (string.IsNullOrEmpty(analysis.Analytes[analyteIndex].Results[resultIndex].Result) ||
                                                    analysis.Analytes[analyteIndex].Results[resultIndex].Result != Convert.ToString(result["UnformattedResult"]))
                                                {
                                                    analysis.Analytes[analyteIndex].Results[resultIndex].Result = result["UnformattedResult"].ToString();
                                                    analysis.Analytes[analyteIndex].Results[resultIndex].RawResult = result["UnformattedResult"].ToString();
                                                }


                                                // The MDL is overwritten only when it is empty or
                                                // differs from the formula's CalculatedMDL.
                                                if (string.IsNullOrEmpty(analysis.Analytes[analyteIndex].Results[resultIndex].MDL) ||
                                                    analysis.Analytes[analyteIndex].Results[resultIndex].MDL != Convert.ToString(result["CalculatedMDL"]))
                                                {
                                                    analysis.Analytes[analyteIndex].Results[resultIndex].MDL = result["CalculatedMDL"].ToString();
                                                }
                                            }
                                            if (!string.IsNullOrEmpty(analysis.Analytes[analyteIndex].Results[resultIndex].Result))
                                            {
                                                analysis.Status = 4;
                                            }
                                            blnSetAnalysisStatus = true;
                                        }
                                    }
                                }
                            }
                            #endregion
                      }
                }
                // SetAnalysisStatus may raise the status further to Processed when every analyte
                // has a first result.
                if (blnSetAnalysisStatus)
                {
                    SetAnalysisStatus(analysis);
                }
            }
            catch (Exception ex)
            {
                
                // The log entry appends the sample number and analysis code to the method name to
                // identify which target failed.
                LogErrorToDB(ex, "LWCalculation", "PerformSingleComponentCalculation(Sample SIMCSample, AssignedAnalysis analysis)" + SIMCSample.SampNo.ToString() +"|" + analysis.AnalysisCode);
                throw ex;
            }
            finally
            {
                // The workbook is closed only when a status was set. If the spreadsheet was opened
                // but returned nothing, it stays open for the next target.
                if (blnSetAnalysisStatus)
                {
                    if (analysis.IsXLCalcTarget && objExcelCalculation != null && blnWorkbookOpen)
                    {
                        objExcelCalculation.CloseWorksheet();
                    }
                }
            }
            return analysis;
        }
        #endregion
        #region Calculation for multi components
        /// <summary>
        /// This method handles multi component calculation
        /// </summary>
        /// <param name="SIMCSample">Sample object</param>
        /// <param name="analysis">AssignedAnalysis object</param>
        /// <returns>AssignedAnalysis object</returns>
        private AssignedAnalysis PerformMultiComponentCalculation(Sample SIMCSample, AssignedAnalysis analysis)
        {

            // Shared by every analyte in the loop below; the last analyte that reached a path
            // leaves its trigger list here.
            List<string> triggerAnalysis = new List<string>();
            List<string> triggerAnalysisValue = new List<string>();
            SortedList result = new SortedList();
            bool blnCalcSuccess = false;
            int resultIndex = 0;
            bool blnSetAnalysisStatus = false;
            // Limits the workbook input and sample header writes to once per analysis, however
            // many analytes pass the checks.
            bool blnXLInputsWritten = false;
            try
            {
                if (analysis.IsXLCalcTarget)
                {
                    if (objExcelCalculation == null)
                        objExcelCalculation = new ExcelCalculation(theCommonClass);
                }

                DataSet AnalyticalTestCatalogDS = null;
                DataRow[] targetAnalysisDSRows = null;
                // The spreadsheet rows are looked up once for the analysis, not once per analyte.
                targetAnalysisDSRows = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select("ACODE = '" + analysis.AnalysisCode.ToUpper() + "' AND PARAMTYPE = 1");

                if (targetAnalysisDSRows != null && targetAnalysisDSRows.Length > 0)
                {
                    DataTable tmpTable = new DataTable();
                    // As in the single-component path, CopyToDataTable is reached only when rows
                    // matched, since it throws on an empty source.
                    tmpTable = targetAnalysisDSRows.CopyToDataTable();

                    AnalyticalTestCatalogDS = new DataSet();
                    // In the multi-component case only distinct spreadsheet codes are kept, and
                    // only the first one is ever used (see strCurrentRunAnalyteCode).
                    AnalyticalTestCatalogDS.Tables.Add(tmpTable.DefaultView.ToTable(/*Distinct*/true, "XLCALCCODE"));

                }


                // Each analyte is calculated on its own: it may get a spreadsheet result, a
                // formula result or neither, and later analytes still run after one gets nothing.
                for (int analyteDitem = 0; analyteDitem < analysis.Analytes.Count; analyteDitem++)
                {
                    // Reset for each analyte, so the formula fallback is decided separately for
                    // each one.
                    blnCalcSuccess = false;
                    if (analysis.Analytes.Count > 0 && analysis.Analytes[analyteDitem].Results.Count > 0)
                    {
                        for (int i = 0; i < analysis.Analytes[analyteDitem].Results.Count; i++)
                        {
                            if (analysis.Analytes[analyteDitem].Results[i].ResultPart.StartsWith("MEAN_AVG") || string.IsNullOrEmpty(analysis.Analytes[analyteDitem].Results[i].ResultPart))
                            {
                                resultIndex = i;
                            }
                        }

                        // This early return leaves the whole analysis untouched, including later
                        // analytes, as soon as one analyte has a numeric result and the analysis
                        // is at status 4 without recalculation.
                        if (!string.IsNullOrEmpty(analysis.Analytes[analyteDitem].Results[resultIndex].Result) && theCommonClass.IsDigit(analysis.Analytes[analyteDitem].Results[resultIndex].Result))
                            if (analysis.Status == 4 && theCommonClass.IsRecalc() == false)
                                return analysis;

                        #region Target-level excel assoc
                        if (analysis.IsXLCalcTarget)
                        {
                            // Cleared for each analyte, so one analyte's gathered values and
                            // output do not feed the next.
                            triggerAnalysisValue.Clear();
                            result.Clear();

                            String strCurrentRunAnalyteCode = String.Empty;
                            if (AnalyticalTestCatalogDS != null && AnalyticalTestCatalogDS.Tables.Count > 0 && AnalyticalTestCatalogDS.Tables[0].Rows.Count > 0)
                            {
                                // Stays empty when the test has no spreadsheet rows; the trigger
                                // lookup and checks below then run with an empty code.
                                strCurrentRunAnalyteCode = AnalyticalTestCatalogDS.Tables[0].Rows[0]["XLCALCCODE"].ToString();
                            }

                            blnWorkbookOpen = false;
                            // The trigger list is tied to the chosen spreadsheet code. The three
                            // checks below stop at the first failure, so trigger values and cell
                            // entries are gathered only when a trigger is multi-component and this
                            // analyte is set up for the spreadsheet.
                            triggerAnalysis = theCommonClass.GetTriggerAnalysisListForExcel(analysis.AnalysisCode, strCurrentRunAnalyteCode);
                            // if all tests in triggerAnalysis are not multicomponent return false;
                            if (CheckAtleastOneTriggerAnalysisIsMultiComponent(SIMCSample, triggerAnalysis)
                                && theCommonClass.IsXLCalcSetForAnalyte(analysis.AnalysisCode, analysis.Analytes[analyteDitem].AnalyteName)
                                && IsTargetAnalysisHasAssignAllTriggerResult(SIMCSample, triggerAnalysis, analysis, analyteDitem, resultIndex, "EXCELCALC", ref triggerAnalysisValue, strCurrentRunAnalyteCode))
                            {
                                // Inputs and sample header values are written into the workbook
                                // only once, for the first analyte that passes the checks. Later
                                // analytes only read their own output cells from the same workbook.
                                if (!blnXLInputsWritten)
                                {
                                    objExcelCalculation.SetValuesToExcel(analysis.AnalysisCode, triggerAnalysisValue, analysis.Analytes[analyteDitem].AnalyteName, XLCalcAnalytes, "EXCELCALC", strCurrentRunAnalyteCode);
                                    objExcelCalculation.SetSampleHeaderValuesToExcel(SIMCSample, strCurrentRunAnalyteCode);
                                    blnXLInputsWritten = true;
                                }

                                //reading back from excel
                                result = objExcelCalculation.ReadOutputFromExcel(analysis.AnalysisCode, analysis.Analytes[analyteDitem].AnalyteName, strCurrentRunAnalyteCode);
                                blnStartedExcel = true;
                                blnWorkbookOpen = true;
                                //If no result no need to assign
                                if (result.Count > 0)
                                {

                                    //assigning some of the values (DB level data) 
                                    analysis = SetSDate_EDate_AnalystID_To_TargetAnalysis(SIMCSample, analysis, triggerAnalysis, analyteDitem, resultIndex, "EXCELCALC");
                                    // For a spreadsheet code starting with $, only cells mapped to
                                    // this analyte come back, so each analyte writes only its own
                                    // items.
                                    List<XLCalcAnalyte> xlTargetAnalysisAnalytes = GetAnalytesWithCellAddressforXLCalcTest(strCurrentRunAnalyteCode, analysis.AnalysisCode.ToString(), analysis.Analytes[analyteDitem].AnalyteName);

                                    foreach (XLCalcAnalyte xlCalcAnalyte in xlTargetAnalysisAnalytes)
                                    {
                                        SetTargetAnalysisValueForExcel(ref analysis, analyteDitem, resultIndex, result, xlCalcAnalyte);
                                    }
                                    if (!string.IsNullOrEmpty(analysis.Analytes[analyteDitem].Results[resultIndex].Result))
                                    {
                                        analysis.Status = 4;
                                    }
                                    blnCalcSuccess = true;
                                    blnSetAnalysisStatus = true;
                                }
                            }
                        }
                        #endregion
                        #region Builtin calculation
                        if (!blnCalcSuccess)
                        {
                            result.Clear();
                            triggerAnalysisValue.Clear();
                            if (analysis.IsCalcTarget)
                            {

                                // The formula's trigger list replaces the spreadsheet one for this
                                // analyte and is what the key-test lookup below uses.
                                triggerAnalysis = theCommonClass.GetTriggerAnalysisList(analysis.AnalysisCode);
                                // Get triggerAnalysisValues and if SourceID values for all the trigger analysis exists. True or false.
                                // if all tests in triggerAnalysis are not multicomponent return false;
                                if (CheckAtleastOneTriggerAnalysisIsMultiComponent(SIMCSample, triggerAnalysis) &&
                                    IsAnalytePresentInAllMultiComponentAnalysis(analysis.Analytes[analyteDitem].AnalyteName, SIMCSample, triggerAnalysis) &&
                                    IsTargetAnalysisHasAssignAllTriggerResult(SIMCSample, triggerAnalysis, analysis, analyteDitem, resultIndex, "BUILTINCALC", ref triggerAnalysisValue, "ZZZZZ"))
                                {
                                        // Reached only when some trigger is multi-component, every
                                        // multi-component trigger has this analyte, and every
                                        // trigger supplied a value; the code passed to the check
                                        // is not read on the built-in path.
                                        BuiltInCalculation objBuiltInCalculation = new BuiltInCalculation(theCommonClass);
                                        result = objBuiltInCalculation.CalculateExpression(analysis.AnalysisCode, triggerAnalysisValue, "BUILTINCALC");
                                        if (result.Count > 0 && analysis.Analytes[analyteDitem].Results.Count > 0)
                                        {
                                            //assigning some of the values this method assigns db sync stuffs..
                                            analysis = SetSDate_EDate_AnalystID_To_TargetAnalysis(SIMCSample, analysis, triggerAnalysis, analyteDitem, resultIndex, "BUILTINCALC");
                                            // now set cals results to t-lvl case analysis...
                                            if (theLWRoundOff.TheRoundOffDefaults.ROUND_CALCULATED_RESULTS )
                                            {
                                                // MDL and PQL for the rounding rules come from this
                                                // analyte's first result.
                                                moreParamtersForRounding["RMDL"] = analysis.Analytes[analyteDitem].Results[0].MDL;
                                                moreParamtersForRounding["RPQL"] = analysis.Analytes[analyteDitem].Results[0].PQL;
                                                // Unlike the single-component path, Result and
                                                // RawResult are always overwritten here, even when
                                                // the new text is the same as the stored one.
                                                analysis.Analytes[analyteDitem].Results[resultIndex].Result = theLWRoundOff.GetFormattedResult(analysis.AnalysisCode, analysis.Analytes[analyteDitem].AnalyteName, result["UnformattedResult"].ToString(), moreParamtersForRounding);
                                                analysis.Analytes[analyteDitem].Results[resultIndex].RawResult = result["UnformattedResult"].ToString();
                                                if (!string.IsNullOrEmpty(result["CalculatedMDL"].ToString()))
                                                {
                                                    // Unlike the single-component path, the MDL here is
                                                    // rounded without the MDL and PQL parameters. It is
                                                    // only written when the formula returned a non-empty
                                                    // MDL.
                                                    analysis.Analytes[analyteDitem].Results[resultIndex].MDL = theLWRoundOff.GetFormattedResult(analysis.AnalysisCode, analysis.Analytes[analyteDitem].AnalyteName, result["CalculatedMDL"].ToString());
                                                }

                                            }
                                            else
                                            {
                                                // Without rounding the raw output is stored, and an
                                                // empty CalculatedMDL leaves the existing MDL as it
                                                // was.
                                                analysis.Analytes[analyteDitem].Results[resultIndex].Result = result["UnformattedResult"].ToString();
                                                analysis.Analytes[analyteDitem].Results[resultIndex].RawResult = result["UnformattedResult"].ToString();
                                                if (!string.IsNullOrEmpty(result["CalculatedMDL"].ToString()))
                                                {
                                                    analysis.Analytes[analyteDitem].Results[resultIndex].MDL = result["CalculatedMDL"].ToString();
                                                }
                                            }
                                            // As in the single-component path, status 4 needs a
                                            // non-empty result at the chosen index; one analyte is
                                            // enough to set it for the whole analysis.
                                            if (!string.IsNullOrEmpty(analysis.Analytes[analyteDitem].Results[resultIndex].Result))
                                            {
                                                analysis.Status = 4;
                                            }
                                            blnSetAnalysisStatus = true;
                                        }
                                    }
                                }
                        }
                        #endregion
                    }
                    
                }
                // Called once after all analytes, so completion is judged on the analysis as a
                // whole.
                if (blnSetAnalysisStatus)
                {
                    SetAnalysisStatus(analysis);
                }
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "PerformMultiComponentCalculation(Sample SIMCSample, AssignedAnalysis analysis)");
                throw ex;
            }
            finally
            {
                if (blnSetAnalysisStatus)
                {
                    if (analysis.IsXLCalcTarget && objExcelCalculation != null && blnWorkbookOpen)
                    {
                        objExcelCalculation.CloseWorksheet();
                    }
                }
            }
            return analysis;
        }
        #endregion
        #region To determine number of 

        /// <summary>
        /// To first non zero occurance position of '.' and last zero occurance
        /// Limitation is not allowing to have more than one '.'
        /// If not found '.' in result then, it will return '0' as significant figure
        /// This will find the significant figure from MDL if defined
        /// or from ANALYTE_LCODE_DEFINITIONS key.
        /// If not found in the MDL and NCL then it will look in 
        /// If Sigfig is still zero -> 3
        /// </summary>
        /// <param name="ACODEValue"></param>
        /// <param name="unformattedResult"></param>
        /// <returns></returns>
        private int GetSigFigValue(AssignedAnalysis analysis, int analyteIndex, string unformattedResult)
        {
            // Returns the configured significant figures for the test or, when that is zero,
            // derives a count from the analyte's MDL text.
            int sigFigValue = 0;

            try
            {
                sigFigValue = theCommonClass.GetSigFigValue(analysis.AnalysisCode);
                // A sig-fig setting of zero falls back to the length of the MDL text. For example,
                // "0.05" gives 4 - 1 = 3, but an MDL of zero with a result such as "0.12" gives
                // the digits after the separator, 2. An MDL that does not parse gives 3.
                if (sigFigValue == 0  )
                {
                    string strMDLValue = theCommonClass.GetAnlMDLValue(analysis.AnalysisCode, analysis.Analytes[analyteIndex].AnalyteName);
                    decimal tempMDLValue;
                    string strAfterDotStr = "";
                    // Parsing and the separator check both use the current culture; a null or
                    // unparsable MDL gives 3.
                    if (decimal.TryParse(Convert.ToString(strMDLValue), out tempMDLValue))
                    {
                        if (strMDLValue.Trim().Contains(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator))
                        {
                            // The Contains check guarantees a part after the separator, and a
                            // parsable MDL holds at most one separator, so index 1 exists.
                            strAfterDotStr = strMDLValue.Trim().Split(new string[] { NumberFormatInfo.CurrentInfo.NumberDecimalSeparator }, StringSplitOptions.None)[1].ToString();
                            if (tempMDLValue == 0 && unformattedResult.Trim().StartsWith("0" + NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, StringComparison.OrdinalIgnoreCase))
                            {
                                // For example, an MDL of "0.000" with a result "0.12" returns 3,
                                // the number of digits after the MDL's separator.
                                sigFigValue = Convert.ToInt32(strAfterDotStr.Length);
                                return sigFigValue;
                            }
                            // For example, "12.5" gives 3 and "1.250" gives 4: the text length
                            // less one for the separator.
                            sigFigValue = Convert.ToInt32(strMDLValue.Length) - 1; 
                        }
                        else
                        {
                            // An MDL with no separator gives its text length; for example "20"
                            // gives 2.
                            sigFigValue = Convert.ToInt32(strMDLValue.Length);
                        }
                    }
                    else
                    {
                        sigFigValue = 3;
                    }
                }
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "GetSigFigValue(AssignedAnalysis analysis, int analyteIndex, string unformattedResult)");
                throw ex;
            }
            return sigFigValue;
        }
        #endregion
        #region To check is Builtin Calculation has AnalyteName
        /// <summary>
        /// This method return rather the anlayte name passed is available in all the Trigger Analysis for the Assigned Analysis.
        /// </summary>
        /// <param name="strAnalyteName"></param>
        /// <param name="SIMCSample"></param>
        /// <param name="triggerAnalysis"></param>
        /// <returns></returns>
        private bool IsAnalytePresentInAllMultiComponentAnalysis(string strAnalyteName, Sample SIMCSample, List<string> triggerAnalysis)
        {
            // Starts true, so an empty trigger list, or one with no multi-component trigger in the
            // sample, returns true.
            bool blnIsPresent = true;
            AssignedAnalysis objAssignedAnalysis = null;
            try
            {
                if (triggerAnalysis.Count > 0)
                {
                    for (int i = 0; i < triggerAnalysis.Count; i++)
                    {
                        objAssignedAnalysis = GetAnalysis(SIMCSample, triggerAnalysis[i].ToString());
                        if (objAssignedAnalysis != null && IsMultiComponent(objAssignedAnalysis.AnalysisCode))
                        {
                            // Names are compared upper-cased with the invariant culture;
                            // single-component or unassigned triggers are skipped.
                            ComponentAnalyte objComponentAnalyte = objAssignedAnalysis.Analytes.FirstOrDefault(p => p.AnalyteName.ToUpperInvariant().Equals(strAnalyteName.ToUpperInvariant()));
                            if (objComponentAnalyte != null)
                            {
                                blnIsPresent = true;
                            }
                            else
                            {
                                blnIsPresent = false;
                            }

                        }
                        if (blnIsPresent == false)
                        {
                            // Returns at the first multi-component trigger lacking the analyte,
                            // without checking the rest.
                            return blnIsPresent;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "IsAnalytePresentInAllMultiComponentAnalysis(string strAnalyteName, Sample SIMCSample, List<string> triggerAnalysis)");
                throw ex;
            }

            return blnIsPresent;
        }
        #endregion
        #region To check trigger analysis is multi component
        /// <summary>
        /// This method return true if trigger analysis is multi component. 
        /// </summary>
        /// <param name="SIMCSample"></param>
        /// <param name="triggerAnalysis"></param>
        /// <returns></returns>
        private bool CheckAtleastOneTriggerAnalysisIsMultiComponent(Sample SIMCSample, List<string> triggerAnalysis)
        {
            // Returns false for an empty list or when no listed trigger is both assigned to the
            // sample and multi-component; one match is enough.
            bool blnIsMultiComponent = false;
            try
            {
                AssignedAnalysis objAssignedAnalysis = null;
                foreach (string ACODE in triggerAnalysis)
                {
                    objAssignedAnalysis = GetAnalysis(SIMCSample, ACODE);
                    if (objAssignedAnalysis != null && IsMultiComponent(objAssignedAnalysis.AnalysisCode))
                    {
                        blnIsMultiComponent = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "CheckAtleastOneTriggerAnalysisIsMultiComponent(Sample SIMCSample, List<string> triggerAnalysis)");
                throw ex;
            }
            return blnIsMultiComponent;
        }
        #endregion
        #region To check is Target Analysis
        /// <summary>
        /// This method return true if ACODE is Target Analysis Code
        /// </summary>
        /// <param name="ACode"></param>
        /// <returns></returns>
        public bool IsCalcTrigger(string ACode)
        {
            // Counts CALCPARAMS rows that use the code as INVAR; any row makes it a trigger. These
            // checks query the database on each call, while the calculation paths read XLPARAMS
            // from the cached repository.
            try
            {
                // Single quotes are doubled so that the code can be embedded in the SQL literal. A
                // null code counts as empty.
                strQuery = "SELECT COUNT(INVAR) FROM CALCPARAMS WHERE INVAR='" + (ACode ?? string.Empty).Replace("'", "''") + "'";
                // The text goes through CommonClass.GetCommandString before execution, and the
                // catch block records the same converted text as LASTSQL.
                object keyValue = db.ExecuteScalar(CommandType.Text, theCommonClass.GetCommandString(strQuery));
                // A null or DBNull count is treated as not found and falls through to the final
                // false.
                if (keyValue != DBNull.Value && keyValue != null)
                {
                    if (Convert.ToInt32(keyValue.ToString(), CultureInfo.InvariantCulture) > 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                //Do not remove this as this is used to cross check
                //which time this was failed.
                if (!ex.Data.Contains("LASTSQL"))
                    ex.Data.Add("LASTSQL", theCommonClass.GetCommandString(strQuery));
                else
                    if (ex.Data["LASTSQL"] == null)
                        ex.Data["LASTSQL"] = theCommonClass.GetCommandString(strQuery);
                LogErrorToDB(ex, "LWCalculation", "IsCalcTrigger(string ACode)");
                throw ex;
            }
            return false;
        }
        #endregion
        #region To check is Builtin Calculation Target
        /// <summary>
        /// This method return true if ACODE is builtin calc Target Analysis Code
        /// </summary>
        /// <param name="ACode"></param>
        /// <returns></returns>
        public bool IsCalcTarget(string ACode)
        {
            // A code is a built-in target when it has at least one CALCPARAMS row under ACODE with
            // a non-null INVAR.
            try
            {
                strQuery = "SELECT COUNT(ACODE) FROM CALCPARAMS WHERE ACODE='" + (ACode ?? string.Empty).Replace("'", "''") + "' AND INVAR IS NOT NULL";
                object keyValue = db.ExecuteScalar(CommandType.Text, theCommonClass.GetCommandString(strQuery));
                if (keyValue != DBNull.Value && keyValue != null)
                {
                    if (Convert.ToInt32(keyValue.ToString(), CultureInfo.InvariantCulture) > 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                //Do not remove this as this is used to cross check
                //which time this was failed.
                if (!ex.Data.Contains("LASTSQL"))
                    ex.Data.Add("LASTSQL", theCommonClass.GetCommandString(strQuery));
                else
                    if (ex.Data["LASTSQL"] == null)
                        ex.Data["LASTSQL"] = theCommonClass.GetCommandString(strQuery);
                LogErrorToDB(ex, "LWCalculation", "IsCalcTarget(string ACode)");
                throw ex;
            }
            return false;
        }
        #endregion
        #region To check is Excel Calculation Trigger
        /// <summary>
        /// This method return true if ACODE is Excel Trigger Analysis Code
        /// </summary>
        /// <param name="ACode"></param>
        /// <returns></returns>
        public bool IsXLCalcTrigger(string ACode)
        {
            try
            {

                // PARAMTYPE 0 or -1 rows mark the code as a spreadsheet trigger, while PARAMTYPE 1
                // rows, counted by IsXLCalcTarget, mark it as a target.
                strQuery = "SELECT COUNT(ACODE) FROM XLPARAMS WHERE (PARAMTYPE = 0 OR PARAMTYPE = -1) AND ACODE ='" + (ACode ?? string.Empty).Replace("'", "''") + "'";
                object keyValue = db.ExecuteScalar(CommandType.Text, theCommonClass.GetCommandString(strQuery));
                if (keyValue != DBNull.Value && keyValue != null)
                {
                    if (Convert.ToInt32(keyValue.ToString(), CultureInfo.InvariantCulture) > 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                //Do not remove this as this is used to cross check
                //which time this was failed.
                if (!ex.Data.Contains("LASTSQL"))
                    ex.Data.Add("LASTSQL", theCommonClass.GetCommandString(strQuery));
                else
                    if (ex.Data["LASTSQL"] == null)
                        ex.Data["LASTSQL"] = theCommonClass.GetCommandString(strQuery);
                LogErrorToDB(ex, "LWCalculation", "IsXLCalcTrigger(string ACode)");
                throw ex;
            }
            return false;
        }
        #endregion
        #region To check is Excel Calculation Target
        /// <summary>
        /// This method return true if ACODE is excel calc Target Analysis Code
        /// </summary>
        /// <param name="ACode"></param>
        /// <returns></returns>
        public bool IsXLCalcTarget(string ACode)
        {
            try
            {
                // Uses the same PARAMTYPE 1 rule as the cached-table lookups in the calculation
                // paths, but reads the database.
                strQuery = "SELECT COUNT(ACODE) FROM XLPARAMS WHERE PARAMTYPE = 1 AND ACODE ='" + (ACode ?? string.Empty).Replace("'", "''") + "'";
                object keyValue = db.ExecuteScalar(CommandType.Text, theCommonClass.GetCommandString(strQuery));
                if (keyValue != DBNull.Value && keyValue != null)
                {
                    if (Convert.ToInt32(keyValue.ToString(), CultureInfo.InvariantCulture) > 0)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                //Do not remove this as this is used to cross check
                //which time this was failed.
                if (!ex.Data.Contains("LASTSQL"))
                    ex.Data.Add("LASTSQL", theCommonClass.GetCommandString(strQuery));
                else
                    if (ex.Data["LASTSQL"] == null)
                        ex.Data["LASTSQL"] = theCommonClass.GetCommandString(strQuery);
                LogErrorToDB(ex, "LWCalculation", "IsXLCalcTarget(string ACode)");
                throw ex;
            }
            return false;
        }
        #endregion
        #region To get excel calculation code
        /// <summary>
        /// This method returns Excel Calculation Code for the given ANALYTICAL_TEST_CODE
        /// </summary>
        /// <param name="anlCode"></param>
        /// <returns></returns>
        public string GetXLCalculationCode(string anlCode)/*ANALYTICAL_TEST_CODE*/
        {
            // The code is upper-cased before the lookup, so callers may pass any case; a null code
            // throws before CommonClass is reached.
            return theCommonClass.GetXLCalculationCode(anlCode.ToUpper());
        }
        /// <summary>
        /// This method returns Builtin Calculation function for the given ANALYTICAL_TEST_CODE
        /// </summary>
        /// <param name="anlCode"></param>
        /// <returns></returns>
        public string GetCalcFunction(string anlCode)/*ANALYTICAL_TEST_CODE*/
        {
            // Upper-cased the same way as the other lookups in this group.
            return theCommonClass.GetCalcFunction(anlCode.ToUpper());
        }
        /// <summary>
        /// This method returns number of key test value for the given analysis
        /// </summary>
        /// <param name="anlCode"></param>
        /// <returns></returns>
        public int GetKeyTestValue(string anlCode)/*ANALYTICAL_TEST_CODE*/
        {
            // Returns CommonClass's key-test value, which the date-stamping method treats as a
            // one-based position in the trigger list, with 0 meaning none.
            return theCommonClass.GetKeyTestValue(anlCode.ToUpper());
        }
        /// <summary>
        /// This method returns list of all the analysis for the given ANALYTICAL_TEST_CODE
        /// </summary>
        /// <param name="anlCode"></param>
        /// <returns></returns>
        public List<string> GetTriggerAnalysisList(string anlCode)/*ANALYTICAL_TEST_CODE*/
        {
            // Returns the built-in trigger list; the calculation paths call CommonClass for this
            // directly, without upper-casing.
            return theCommonClass.GetTriggerAnalysisList(anlCode.ToUpper());
        }
        #endregion
        #region Common Methods
        private bool IsMultiComponent(string ACode)
        {
            // Multi-component tests are identified only by a leading "$" in the code.
            if (ACode.StartsWith("$"))
                return true;
            else
                return false;
        }
        #region To Set SDate,EDate and Analyst
        /// <summary>
        /// Copies start and end dates and analyst onto the calculated result from the key trigger
        /// test, or stamps the current time and UserID when there is no key test, then stamps the
        /// modifying user and time. It changes and returns the same analysis object.
        /// </summary>
        private AssignedAnalysis SetSDate_EDate_AnalystID_To_TargetAnalysis(Sample SIMCSample, AssignedAnalysis analysis, List<string> triggerAnalysis, int analyteIndex, int resultIndex, string strCalcType)
        {
            string strAnalysisCode = string.Empty;
            try
            {
                int KeyTestAnalysis = 0;
                if (strCalcType.Equals("BUILTINCALC"))
                {
                    // For built-in calculations the key test value is already a one-based position
                    // in the trigger list, and 0 means no key test.
                    KeyTestAnalysis = theCommonClass.GetKeyTestValue(analysis.AnalysisCode);
                }
                else if (strCalcType.Equals("EXCELCALC"))
                {   
                    // For example, triggers A, B and C with key test B give IndexOf 1 and then 2,
                    // so triggerAnalysis[1], which is B, supplies the dates.
                    string strXLtarget = theCommonClass.GetKeyTestValueXL(analysis.AnalysisCode);

                    if (!string.IsNullOrEmpty(strXLtarget))
                    {
                        // For spreadsheet calculations the key test is located by its position in
                        // the trigger list. Shifting by one makes "not found" (-1) become 0, which
                        // falls through to the current time and user.
                        KeyTestAnalysis = triggerAnalysis.IndexOf(strXLtarget);
                        KeyTestAnalysis++;
                    }
                }
                // With a key test present, the dates and analyst come from that trigger's result.
                // With none, they are stamped with the current time and UserID.
                if (KeyTestAnalysis != 0)
                {
                    // The key test value must not exceed the trigger count, or this index throws.
                    strAnalysisCode = triggerAnalysis[KeyTestAnalysis - 1].ToString();
                    // A key test not assigned to the sample copies nothing, but the modification
                    // stamp below is still applied.
                    AssignedAnalysis objAssignedAnalysis = GetAnalysis(SIMCSample, strAnalysisCode);
                    if (objAssignedAnalysis != null)
                    {
                        if (IsMultiComponent(objAssignedAnalysis.AnalysisCode))
                        {
                            ComponentAnalyte objComponentAnalyte = objAssignedAnalysis.Analytes.FirstOrDefault(p => p.AnalyteName.ToUpperInvariant().Equals(analysis.Analytes[analyteIndex].AnalyteName.ToUpperInvariant()));
                            if (objComponentAnalyte != null && analysis.Analytes[analyteIndex].Results.Count > 0)
                            {
                                // The trigger's component must have at least resultIndex + 1
                                // results, since it is indexed with the target's result index.
                                analysis.Analytes[analyteIndex].Results[resultIndex].StartDate = objComponentAnalyte.Results[resultIndex].StartDate;
                                analysis.Analytes[analyteIndex].Results[resultIndex].EndDate = objComponentAnalyte.Results[resultIndex].EndDate;
                                analysis.Analytes[analyteIndex].Results[resultIndex].Analyst = objComponentAnalyte.Results[resultIndex].Analyst;
                                analysis.Analyst = objComponentAnalyte.Results[resultIndex].Analyst;
                            }
                            // This block runs after the matched-analyte copy and overwrites it
                            // with the trigger's first analyte, so the component match only ever
                            // decides analysis.Analyst when this block cannot run.
                            if (analysis.Analytes[analyteIndex].Results.Count > 0)
                            {
                                analysis.Analytes[analyteIndex].Results[resultIndex].StartDate = objAssignedAnalysis.Analytes[0].Results[resultIndex].StartDate;
                                analysis.Analytes[analyteIndex].Results[resultIndex].EndDate = objAssignedAnalysis.Analytes[0].Results[resultIndex].EndDate;
                                analysis.Analytes[analyteIndex].Results[resultIndex].Analyst = objAssignedAnalysis.Analytes[0].Results[resultIndex].Analyst;
                                analysis.ASDate = objAssignedAnalysis.Analytes[0].Results[resultIndex].StartDate;
                                analysis.AEDate = objAssignedAnalysis.Analytes[0].Results[resultIndex].EndDate;
                                analysis.Analyst = objAssignedAnalysis.Analytes[0].Results[resultIndex].Analyst;
                            }
                        }
                        else
                        {
                            // Single-component key tests supply values from their first analyte at
                            // the same result index as the target.
                            if (analysis.Analytes[analyteIndex].Results.Count > 0)
                            {
                                analysis.Analytes[analyteIndex].Results[resultIndex].StartDate = objAssignedAnalysis.Analytes[0].Results[resultIndex].StartDate;
                                analysis.Analytes[analyteIndex].Results[resultIndex].EndDate = objAssignedAnalysis.Analytes[0].Results[resultIndex].EndDate;
                                analysis.Analytes[analyteIndex].Results[resultIndex].Analyst = objAssignedAnalysis.Analytes[0].Results[resultIndex].Analyst;
                                analysis.ASDate = objAssignedAnalysis.Analytes[0].Results[resultIndex].StartDate;
                                analysis.AEDate = objAssignedAnalysis.Analytes[0].Results[resultIndex].EndDate;
                                analysis.Analyst = objAssignedAnalysis.Analytes[0].Results[resultIndex].Analyst;
                            }
                        }
                    }
                }
                else
                {
                    // Without a key test every date is the current time; DateTime.Now is read
                    // separately for each field, so the stamps may differ slightly.
                    if (analysis.Analytes[analyteIndex].Results.Count > 0)
                    {
                        analysis.Analytes[analyteIndex].Results[resultIndex].StartDate = System.DateTime.Now;
                        analysis.Analytes[analyteIndex].Results[resultIndex].EndDate = System.DateTime.Now;
                        analysis.Analytes[analyteIndex].Results[resultIndex].Analyst = UserID;
                        analysis.ASDate = System.DateTime.Now;
                        analysis.AEDate = System.DateTime.Now;
                        analysis.Analyst = UserID;
                    }
                }
                // Modification user and date are stamped on every calculated result, whatever the
                // source of the start and end dates.
                if (analysis.Analytes[analyteIndex].Results.Count > 0)
                {
                    analysis.ModUser = UserID;
                    analysis.ModDate = System.DateTime.Now;
                    analysis.Analytes[analyteIndex].Results[resultIndex].RModUser = UserID;
                    analysis.Analytes[analyteIndex].Results[resultIndex].RModDate = System.DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "SetSDate_EDate_AnalystID_To_TargetAnalysis");
                throw ex;
            }
            return analysis;
        }
        #endregion
        #region To check for trigger analysis result is not null
        /// <summary>
        /// This method return trigger value for the given trigger analysis based on type of calulation.
        /// </summary>
        /// <param name="SIMCSample"></param>
        /// <param name="triggerAnalysis"></param>
        /// <param name="objTargetAssignedAnalysis"></param>
        /// <param name="analyteIndex"></param>
        /// <param name="resultIndex"></param>
        /// <param name="strCalcType"></param>
        /// <param name="triggerAnalysisValue"></param>
        /// <returns></returns>
        private bool IsTargetAnalysisHasAssignAllTriggerResult(Sample SIMCSample, List<string> triggerAnalysis, AssignedAnalysis objTargetAssignedAnalysis, int analyteIndex, int resultIndex, string strCalcType, ref List<string> triggerAnalysisValue, string strXlCalcCode)
        {
            // Appends one value per supplied trigger item to triggerAnalysisValue in trigger-list
            // order and, for spreadsheet checks, one cell entry per value to XLCalcAnalytes, then
            // returns the outcome of the checks below.
            string strAnalysisCode = string.Empty;
            // Starts true and is cleared by a trigger that cannot supply its value; in the
            // built-in case the loop then keeps going through the remaining triggers.
            bool blnResult = true;
            int iItemIndex = 0;
            AssignedAnalysis objAssignedAnalysis = null;
            string ACODEResultValue = string.Empty;
            try
            {
                if (triggerAnalysis.Count > 0)
                {
                    // The shared cell list is cleared on every call. Callers that test several
                    // spreadsheets must copy it between calls.
                    XLCalcAnalytes.Clear();
                    // The target's code, not the trigger's, is what gets passed on to
                    // GetTriggerAnalysisValueForExcel.
                    strAnalysisCode = objTargetAssignedAnalysis.AnalysisCode;
                    for (int iAnalysis = 0; iAnalysis < triggerAnalysis.Count; iAnalysis++)
                    {
                        // Triggers are matched by exact code; one not assigned to the sample fails
                        // the check.
                        objAssignedAnalysis = GetAnalysis(SIMCSample, triggerAnalysis[iAnalysis].ToString());
                        if (objAssignedAnalysis != null)
                        {
                            #region StartDate validation
                            // A trigger that has not started (status 0 with a start date no later
                            // than 1900-01-01) stops the check, so no value is calculated from an
                            // unstarted test.
                            DateTime dtMinDate = new DateTime(1900, 1, 1, 0, 0, 0);
                            // A start date left at the default DateTime value also counts as not
                            // started, since it is earlier than this minimum.
                            if (objAssignedAnalysis.Status == 0 && DateTime.Compare(objAssignedAnalysis.ASDate, dtMinDate) <= 0)
                            {
                                blnResult = false;
                                break;
                            }
                            #endregion
                            if (IsMultiComponent(objAssignedAnalysis.AnalysisCode))
                            {
                                if (objAssignedAnalysis.Analytes.Count > 0)
                                {
                                    if (strCalcType.Equals("BUILTINCALC"))
                                    {
                                        // The trigger component is matched to the target analyte
                                        // by name, case-insensitively; the multi-component
                                        // built-in caller has already checked that each
                                        // multi-component trigger has this analyte.
                                        ComponentAnalyte objTriggerComponentAnalyte = objAssignedAnalysis.Analytes.FirstOrDefault(p => p.AnalyteName.ToUpperInvariant().Equals(objTargetAssignedAnalysis.Analytes[analyteIndex].AnalyteName.ToUpperInvariant()));
                                        if (objTriggerComponentAnalyte != null)
                                        {
                                            if (objTriggerComponentAnalyte.Results.Count > 0)
                                            {
                                                // The trigger component is read at the target's
                                                // result index, so its result list must be at least
                                                // that long.
                                                ACODEResultValue = objTriggerComponentAnalyte.Results[resultIndex].Result.ToString();
                                                if (!string.IsNullOrEmpty(ACODEResultValue))
                                                {
                                                    triggerAnalysisValue.Add(ACODEResultValue);
                                                }
                                                else
                                                {
                                                    blnResult = false;
                                                }
                                            }
                                        }
                                    }
                                    else if (strCalcType.Equals("EXCELCALC"))
                                    {
                                        blnResult = true;
                                        string strAnalyteValue = string.Empty;
                                        strAnalyteValue = strXlCalcCode;
                                        // Each cell mapped to this trigger in the spreadsheet
                                        // configuration names a component and a result item.
                                        List<XLCalcAnalyte> analytes = GetAnalytesforXLCalcTest(strAnalyteValue, objAssignedAnalysis.AnalysisCode.ToString());
                                        bool blnResultItemHasBeenAdded = false;
                                        foreach (XLCalcAnalyte Xlanalyte in analytes)
                                        {
                                            ComponentAnalyte objTriggerComponentAnalyte = objAssignedAnalysis.Analytes.FirstOrDefault(p => p.AnalyteName.ToUpperInvariant().Equals(Xlanalyte.analyte.ToUpperInvariant()));
                                            if (objTriggerComponentAnalyte != null)
                                            {
                                                iItemIndex = objAssignedAnalysis.Analytes.IndexOf(objTriggerComponentAnalyte);
                                                // The value is read from the matched component at
                                                // the target's result index, taking the item that
                                                // the cell maps.
                                                ACODEResultValue = GetTriggerAnalysisValueForExcel(objAssignedAnalysis, strAnalysisCode, iItemIndex, resultIndex, strXlCalcCode, Xlanalyte.resultItemType);
                                                if (!string.IsNullOrEmpty(ACODEResultValue))
                                                {
                                                    // Each value is added together with its cell entry,
                                                    // so for spreadsheet checks triggerAnalysisValue and
                                                    // XLCalcAnalytes grow in step.
                                                    triggerAnalysisValue.Add(ACODEResultValue);
                                                    XLCalcAnalyte theXLCalcAnalyte = new XLCalcAnalyte();
                                                    theXLCalcAnalyte.acode = objAssignedAnalysis.AnalysisCode.ToString();
                                                    theXLCalcAnalyte.analyte = objAssignedAnalysis.Analytes[iItemIndex].AnalyteName.ToString();
                                                    theXLCalcAnalyte.result = ACODEResultValue;
                                                    theXLCalcAnalyte.resultItemType = Xlanalyte.resultItemType;
                                                    theXLCalcAnalyte.wscell = Xlanalyte.wscell;
                                                    XLCalcAnalytes.Add(theXLCalcAnalyte);
                                                    blnResultItemHasBeenAdded = true;
                                                }
                                            }
                                        }
                                        // A multi-component trigger counts as supplied if at least
                                        // one of its mapped analytes has a value. Only when none
                                        // do does the whole check fail.
                                        if (blnResultItemHasBeenAdded)
                                            continue;
                                        blnResult = false;
                                        break;
                                    }
                                    else
                                    {
                                        // A calculation type other than BUILTINCALC or EXCELCALC
                                        // fails a multi-component trigger.
                                        blnResult = false;
                                    }
                                }
                            }
                            else
                            {
                                if (objAssignedAnalysis.Analytes.Count > 0)
                                {
                                    if (objAssignedAnalysis.Analytes[0].Results.Count > 0)
                                    {

                                        if (strCalcType.Equals("BUILTINCALC"))
                                        {
                                            ACODEResultValue = objAssignedAnalysis.Analytes[0].Results[resultIndex].Result.ToString();
                                            if (!string.IsNullOrEmpty(ACODEResultValue))
                                            {
                                                triggerAnalysisValue.Add(ACODEResultValue);
                                            }
                                            else
                                            {
                                                blnResult = false;
                                            }
                                        }
                                        else if (strCalcType.Equals("EXCELCALC"))
                                        {
                                            // For a single-component trigger every mapped cell
                                            // reads the first analyte, whatever analyte name the
                                            // cell row carries; one empty value fails the check,
                                            // but the remaining cells are still added.
                                            List<XLCalcAnalyte> analytes = GetAnalytesforXLCalcTest(strXlCalcCode, objAssignedAnalysis.AnalysisCode.ToString());
                                            foreach (XLCalcAnalyte theXLCalcAnalyte in analytes)
                                            {
                                                ComponentAnalyte objTriggerComponentAnalyte = objAssignedAnalysis.Analytes[0];
                                                if (objTriggerComponentAnalyte != null)
                                                {
                                                    ACODEResultValue = GetTriggerAnalysisValueForExcel(objAssignedAnalysis, strAnalysisCode, 0, resultIndex, strXlCalcCode, theXLCalcAnalyte.resultItemType);
                                                    if (!string.IsNullOrEmpty(ACODEResultValue))
                                                    {
                                                        triggerAnalysisValue.Add(ACODEResultValue);
                                                        XLCalcAnalyte newXLCalcAnalyte = new XLCalcAnalyte();
                                                        newXLCalcAnalyte.acode = objAssignedAnalysis.AnalysisCode.ToString();
                                                        newXLCalcAnalyte.analyte = objAssignedAnalysis.Analytes[0].AnalyteName.ToString();
                                                        newXLCalcAnalyte.result = ACODEResultValue;
                                                        newXLCalcAnalyte.resultItemType = theXLCalcAnalyte.resultItemType;
                                                        newXLCalcAnalyte.wscell = theXLCalcAnalyte.wscell;
                                                        XLCalcAnalytes.Add(newXLCalcAnalyte);
                                                    }
                                                    else
                                                    {
                                                        blnResult = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A single-component trigger whose first analyte has no
                                        // results fails the check.
                                        blnResult = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            blnResult = false;
                        }
                    }
                    // An empty trigger list falls through to the final false, so a target with no
                    // triggers is never calculated.
                    if (blnResult)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "IsTargetAnalysisHasAssignAllTriggerResult(Sample SIMCSample, List<string> triggerAnalysis, AssignedAnalysis objTargetAssignedAnalysis, int analyteIndex, int resultIndex, string strCalcType, ref List<string> triggerAnalysisValue, string strXlCalcCode)");
                throw ex;
            }
            return false;
        }
        #endregion
        #region To Get Trigger Analysis Value
        /// <summary>
        /// This method return trigger value for the given trigger analysis. 
        /// </summary>
        /// <param name="objAssignedAnalysis"></param>
        /// <param name="strTargetAnalysis"></param>
        /// <param name="analyteIndex"></param>
        /// <param name="resultIndex"></param>
        /// <param name="strXlCalcCode"></param>
        /// <param name="resultItemType"></param>
        /// <returns></returns>
        private string GetTriggerAnalysisValueForExcel(AssignedAnalysis objAssignedAnalysis, string strTargetAnalysis, int analyteIndex, int resultIndex, string strXlCalcCode, ResultItemType resultItemType)
        {
            // Returns the requested result item as text, or an empty string when the analyte has
            // no results, the spreadsheet code is empty or the item type is not one of the seven
            // handled; callers treat an empty value as missing.
            string strResultValue = string.Empty;
            string strAnalyteValue = string.Empty;
            try
            {
                if (objAssignedAnalysis.Analytes[analyteIndex].Results.Count > 0)
                {
                    #region from db
                    strAnalyteValue = strXlCalcCode;
                    if (!string.IsNullOrEmpty(strAnalyteValue))
                    {
                        switch (resultItemType)
                        {
                            case ResultItemType.R1:
                                strResultValue = objAssignedAnalysis.Analytes[analyteIndex].Results[resultIndex].Result;
                                break;
                            case ResultItemType.R2:
                                strResultValue = objAssignedAnalysis.Analytes[analyteIndex].Results[resultIndex].Result2;
                                break;
                            case ResultItemType.RQ:
                                strResultValue = objAssignedAnalysis.Analytes[analyteIndex].Results[resultIndex].Qualify;
                                break;
                            case ResultItemType.RM:
                                strResultValue = objAssignedAnalysis.Analytes[analyteIndex].Results[resultIndex].MDL;
                                break;
                            case ResultItemType.RP:
                                strResultValue = objAssignedAnalysis.Analytes[analyteIndex].Results[resultIndex].PQL;
                                break;
                            case ResultItemType.RD:
                                // The dilution factor is numeric and is turned into text with the
                                // current culture.
                                strResultValue = objAssignedAnalysis.Analytes[analyteIndex].Results[resultIndex].DILFactor.ToString();
                                break;
                            case ResultItemType.RU:
                                strResultValue = objAssignedAnalysis.Analytes[analyteIndex].Results[resultIndex].RLTUnit;
                                break;
                            default:
                                break;
                        }
                    }
                    #endregion

                }
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "GetTriggerAnalysisValueForExcel(AssignedAnalysis objAssignedAnalysis, string strTargetAnalysis, int analyteIndex, int resultIndex, string strXlCalcCode, ResultItemType resultItemType)");
                throw ex;
            }
            return strResultValue;
        }
        #endregion
        #region To set target analysis value for excel
        /// <summary>
        /// This method sets the Target Analysis value based on the type of calc.
        /// </summary>
        /// <param name="objAssignedAnalysis"></param>
        /// <param name="analyteIndex"></param>
        /// <param name="resultIndex"></param>
        /// <param name="result"></param>
        /// <param name="xlCalcAnalyte"></param>
        private void SetTargetAnalysisValueForExcel(ref AssignedAnalysis objAssignedAnalysis, int analyteIndex, int resultIndex, SortedList result, XLCalcAnalyte xlCalcAnalyte)
        {
            try
            {
                // The result list must contain UnformattedResult even when the cell maps another
                // item, because it is read first on every call.
                if (objAssignedAnalysis.Analytes[analyteIndex].Results.Count > 0)
                {
                    // With rounding on, the R1 value is rounded using the first result's MDL and
                    // PQL. The other items are copied as returned.
                    string unformattedResult = result["UnformattedResult"].ToString();
                    // Rounding is applied before the switch, so it runs even when this cell maps
                    // an item other than R1.
                    if (theLWRoundOff.TheRoundOffDefaults.ROUND_CALCULATED_RESULTS )
                    {
                        moreParamtersForRounding["RMDL"] = objAssignedAnalysis.Analytes[analyteIndex].Results[0].MDL;
                        moreParamtersForRounding["RPQL"] = objAssignedAnalysis.Analytes[analyteIndex].Results[0].PQL;
                        unformattedResult = theLWRoundOff.GetFormattedResult(objAssignedAnalysis.AnalysisCode, objAssignedAnalysis.Analytes[analyteIndex].AnalyteName, result["UnformattedResult"].ToString(), moreParamtersForRounding);

                    }
                    #region from db
                    switch (xlCalcAnalyte.resultItemType)
                    {
                        case ResultItemType.R1:
                            // R1 is always assigned, with no empty or NOT READY check, so empty
                            // spreadsheet output replaces the stored result with empty text.
                            objAssignedAnalysis.Analytes[analyteIndex].Results[resultIndex].Result = unformattedResult;
                            break;
                        case ResultItemType.R2:
                            string strR2 = Convert.ToString(result["Result2"]);
                            // Empty output or the text "NOT READY" leaves the existing value
                            // unchanged. The same rule applies to each item below.
                            if ((string.IsNullOrWhiteSpace(strR2)) || (strR2.ToUpperInvariant().Equals("NOT READY")))
                                break;
                            objAssignedAnalysis.Analytes[analyteIndex].Results[resultIndex].Result2 = strR2;
                            break;
                        case ResultItemType.RQ:
                            string strQual = Convert.ToString(result["Qualify"]);
                            if ((string.IsNullOrWhiteSpace(strQual)) || (strQual.ToUpperInvariant().Equals("NOT READY")))
                                break;
                            objAssignedAnalysis.Analytes[analyteIndex].Results[resultIndex].Qualify = strQual;
                            break;
                        case ResultItemType.RM:
                            string strMDL = Convert.ToString(result["MDL"]);
                            if ((string.IsNullOrWhiteSpace(strMDL)) || (strMDL.ToUpperInvariant().Equals("NOT READY")))
                                break;
                            objAssignedAnalysis.Analytes[analyteIndex].Results[resultIndex].MDL = strMDL;
                            break;
                        case ResultItemType.RP:
                            string strPQL = Convert.ToString(result["PQL"]);
                            if ((string.IsNullOrWhiteSpace(strPQL)) || (strPQL.ToUpperInvariant().Equals("NOT READY")))
                                break;
                            objAssignedAnalysis.Analytes[analyteIndex].Results[resultIndex].PQL = strPQL;
                            break;
                        case ResultItemType.RD:
                            string strDILFactor = Convert.ToString(result["DilFactor"]);
                            if ((string.IsNullOrWhiteSpace(strDILFactor)) || (strDILFactor.ToUpperInvariant().Equals("NOT READY")))
                                break;
                            // The dilution factor is parsed with the current culture; text that is
                            // not a number throws, and the exception is logged and rethrown.
                            objAssignedAnalysis.Analytes[analyteIndex].Results[resultIndex].DILFactor = Convert.ToDouble(strDILFactor);
                            break;
                        case ResultItemType.RU:
                            string strResultUnit = Convert.ToString(result["ResultUnit"]);
                            if ((string.IsNullOrWhiteSpace(strResultUnit)) || (strResultUnit.ToUpperInvariant().Equals("NOT READY")))
                                break;
                            objAssignedAnalysis.Analytes[analyteIndex].Results[resultIndex].RLTUnit = strResultUnit;
                            break;

                        default:
                            break;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "SetTargetAnalysisValueForExcel(ref AssignedAnalysis objAssignedAnalysis, int analyteIndex, int resultIndex, SortedList result, XLCalcAnalyte xlCalcAnalyte)");
                throw ex;
            }
        }
        #endregion
        #region To Fetch single analysis
        /// <summary>
        /// This method fetches AssignedAnalysis object for the given ACODE from given Sample object.
        /// </summary>
        /// <param name="SIMCSample"></param>
        /// <param name="ACODE"></param>
        /// <returns></returns>
        private AssignedAnalysis GetAnalysis(Sample SIMCSample, string ACODE)
        {
            // Returns the first analysis with the code, or null when none matches.
            AssignedAnalysis objAssignedAnalysis = null;
            try
            {
                // The match is exact and case-sensitive, unlike the upper-cased lookups elsewhere.
                objAssignedAnalysis = SIMCSample.Analyses.FirstOrDefault(p => p.AnalysisCode.Equals(ACODE));
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "GetAnalysis(Sample SIMCSample, string ACODE)");
                throw ex;
            }
            return objAssignedAnalysis;
        }
        #endregion
        #region To get XLCaclibles
        /// <summary>
        /// This method returns list of all XlAnalytes for the given XLCalcCode i.e. [ANALYTIC_TEST_CATALG].[XLCALCCODE] and ANALYTICAL_CODE
        /// </summary>
        /// <param name="XLCalcCode"></param>
        /// <param name="ACODE"></param>
        /// <returns></returns>
        private List<XLCalcAnalyte> GetAnalytesforXLCalcTest(string XLCalcCode, string ACODE)
        {
            // Returns one entry per distinct analyte, cell and item combination mapped for the
            // spreadsheet code and test, skipping rows with no cell; the list is empty when none
            // match.
            List<XLCalcAnalyte> XLCalcAnalyteList = new List<XLCalcAnalyte>();
            try
            {
                try
                {
                    DataSet ds = null;
                    DataRow[] targetAnalysisXLAnalyteRows = null;
                    // Both codes are upper-cased for the match, while acode on each entry keeps
                    // the caller's spelling.
                    targetAnalysisXLAnalyteRows = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select("XLCALCCODE='" + XLCalcCode.ToUpper() + "' AND ACODE = '" + ACODE.ToUpper() + "' AND LEN(WSCELL) > 0");

                    if (targetAnalysisXLAnalyteRows != null && targetAnalysisXLAnalyteRows.Length > 0)
                    {
                        DataTable tmpTable = new DataTable();
                        tmpTable = targetAnalysisXLAnalyteRows.CopyToDataTable();

                        ds = new DataSet();
                        tmpTable = tmpTable.DefaultView.ToTable(true, "ANALYTE", "WSCELL", "AITEM");
                        ds.Tables.Add(tmpTable.Copy());
                        
                    }
                    if (ds != null)
                    {
                        // AITEM must be a ResultItemType name or number; Enum.Parse is called
                        // case-sensitively here and throws on any other text.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            XLCalcAnalyteList.Add(new XLCalcAnalyte
                             {
                                 acode = ACODE,
                                 analyte = Convert.ToString(dr["ANALYTE"]),
                                 wscell = Convert.ToString(dr["WSCELL"]),
                                 resultItemType = (ResultItemType)Enum.Parse(typeof(ResultItemType), Convert.ToString(dr["AITEM"]))
                             });
                        }
                    }
                }
                catch (Exception ex)
                {

                    if (!ex.Data.Contains("LASTSQL"))
                        ex.Data.Add("LASTSQL", strQuery);
                    else
                        if (ex.Data["LASTSQL"] == null)
                            ex.Data["LASTSQL"] = strQuery;
                    LogErrorToDB(ex, "LWCalculation", "GetAnalytesforXLCalcTest(" + XLCalcCode + "," + ACODE + ")");
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "GetAnalytesforXLCalcTest(" + XLCalcCode + "," + ACODE + ")");
                throw ex;
            }

            return XLCalcAnalyteList;
        }
        /// <summary>
        /// Works like GetAnalytesforXLCalcTest, but narrows to one analyte when the spreadsheet
        /// code starts with $. Its entries decide which output items are written back to the
        /// target.
        /// </summary>
        private List<XLCalcAnalyte> GetAnalytesWithCellAddressforXLCalcTest(string XLCalcCode, string ACODE, string analyteName)
        {
            List<XLCalcAnalyte> XLCalcAnalyteList = new List<XLCalcAnalyte>();
            try
            {
                try
                {
                    DataSet ds = null;
                    DataRow[] targetAnalysisXLAnalyteRows = null;
                    // For multi-component spreadsheet codes, which start with "$", the cells are
                    // narrowed to the given analyte. Other codes return every mapped cell of the
                    // test.
                    if (XLCalcCode.StartsWith("$"))
                    {
                        // The analyte name goes through FixSingleQuotes4SQL before being placed in
                        // the filter text.
                        targetAnalysisXLAnalyteRows = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select("XLCALCCODE='" + XLCalcCode.ToUpper() + "' AND ACODE = '" + ACODE.ToUpper() + "' AND ANALYTE = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(analyteName) + "' AND LEN(WSCELL) > 0");

                        if (targetAnalysisXLAnalyteRows != null && targetAnalysisXLAnalyteRows.Length > 0)
                        {
                            DataTable tmpTable = new DataTable();
                            tmpTable = targetAnalysisXLAnalyteRows.CopyToDataTable();

                            ds = new DataSet();
                            ds.Tables.Add(tmpTable.DefaultView.ToTable(true, "ANALYTE", "WSCELL", "AITEM"));
                        }

                    }
                    else
                    {
                        targetAnalysisXLAnalyteRows = CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select("XLCALCCODE='" + XLCalcCode.ToUpper() + "' AND ACODE = '" + ACODE.ToUpper() + "' AND LEN(WSCELL) > 0");

                        if (targetAnalysisXLAnalyteRows != null && targetAnalysisXLAnalyteRows.Length > 0)
                        {
                            DataTable tmpTable = new DataTable();
                            tmpTable = targetAnalysisXLAnalyteRows.CopyToDataTable();

                            ds = new DataSet();
                            ds.Tables.Add(tmpTable.DefaultView.ToTable(true, "ANALYTE", "WSCELL", "AITEM"));
                        }
                    }
                    if (ds != null)
                    {
                        // Rows were made distinct on analyte, cell and item, so a combination
                        // repeated in configuration writes back only once.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            XLCalcAnalyteList.Add(new XLCalcAnalyte
                            {
                                acode = ACODE,
                                analyte = Convert.ToString(dr["ANALYTE"]),
                                wscell = Convert.ToString(dr["WSCELL"]),
                                resultItemType = (ResultItemType)Enum.Parse(typeof(ResultItemType), Convert.ToString(dr["AITEM"]))
                            });
                        }
                    }
                }
                catch (Exception ex)
                {

                    if (!ex.Data.Contains("LASTSQL"))
                        ex.Data.Add("LASTSQL", strQuery);
                    else
                        if (ex.Data["LASTSQL"] == null)
                            ex.Data["LASTSQL"] = strQuery;
                    LogErrorToDB(ex, "LWCalculation", "GetAnalytesWithCellAddressforXLCalcTest(string XLCalcCode, string ACODE, string analyteName)");
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "GetAnalytesWithCellAddressforXLCalcTest(string XLCalcCode, string ACODE, string analyteName)");
                throw ex;
            }

            return XLCalcAnalyteList;
        }
        #endregion
        #region To set analysis status
        /// <summary>
        /// This method sets overall anlaysis status
        /// </summary>
        /// <param name="theAssignedAnalysis"></param>
        private void SetAnalysisStatus(AssignedAnalysis theAssignedAnalysis)
        {
            try
            {
                // Starts as complete and is cleared by the first analyte that blocks completion.
                // Only the first result of each analyte is examined, whatever result index was
                // calculated.
                bool blnCalcCompletionStatus = true;
                // An analysis is marked Processed only when every analyte's first result is filled
                // in. A multi-component test that reports all components fills its blanks with the
                // configured replacement value instead of failing.
                for (int res_i = 0; res_i < theAssignedAnalysis.Analytes.Count; res_i++)
                {
                    if (theAssignedAnalysis.Analytes[res_i].Results.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(theAssignedAnalysis.Analytes[res_i].Results[0].Result))
                        {
                            continue;
                        }

                        else
                        {
                            // For example, first results "5" and "" on a $ test that reports all
                            // components leave the second set to the replacement value and the
                            // analysis Processed; without that flag the loop stops and the status
                            // is left as it was.
                            if (theAssignedAnalysis.AnalysisCode.StartsWith("$", StringComparison.OrdinalIgnoreCase) && theAssignedAnalysis.ReportAllComponents)
                            {
                                // Blanks filled before a later blocking analyte stay filled, even
                                // though the status is then left unchanged.
                                theAssignedAnalysis.Analytes[res_i].Results[0].Result = strMCNDReplaceValue;
                                continue;
                            }

                            blnCalcCompletionStatus = false;
                            break;
                        }
                    }
                    else
                    {
                        // An analyte with no result rows blocks completion.
                        blnCalcCompletionStatus = false;
                        break;
                    }
                }

                if (blnCalcCompletionStatus)
                {
                    // The status is only raised here; an incomplete analysis keeps the status the
                    // caller set.
                    theAssignedAnalysis.Status = (int)AssignedAnalysisResult_Status.Processed;
                }
                
            }
            catch (Exception ex)
            {
                LogErrorToDB(ex, "LWCalculation", "SetAnalysisStatus(AssignedAnalysis theAssignedAnalysis)");
                throw ex;
            }

        }
        #endregion
        #endregion
        #endregion
        #region XLCalcAnalyte class
        /// <summary>
        /// This class provides the information of excel calculation.
        /// </summary>
        public class XLCalcAnalyte
        {
            /// <summary>
            /// Worksheet cell address from the WSCELL column.
            /// </summary>
            public string wscell;
            /// <summary>
            /// Test code the cell belongs to.
            /// </summary>
            public string acode;
            /// <summary>
            /// Analyte name from the configuration row, or from the matched trigger component when
            /// built during the trigger check.
            /// </summary>
            public string analyte;
            /// <summary>
            /// Trigger value to write into the cell; entries read straight from configuration leave
            /// it unset.
            /// </summary>
            public string result;
            /// <summary>
            /// Which result item the cell maps: result, second result, qualifier, MDL, PQL,
            /// dilution factor or unit, as in the switches above.
            /// </summary>
            public ResultItemType resultItemType;
        }
        #endregion
        /// <summary>
        /// StartedExcel turns true only after a workbook read, which needs the helper, so callers
        /// can check it before calling this.
        /// </summary>
        public void ShutDownExcel()
        {
            // This assumes a spreadsheet target has been calculated; otherwise the Excel object
            // was never created.
            objExcelCalculation.ShutDownExcel();
        }
    }
}
