/*
 * Applies one edited cell of the results grid. It reads the row, column and value from session and
 * maps a non-numeric value through the STDRESULTS dictionary. It then checks the value against
 * location or analysis specs and writes it onto the first result of the matching analysis in the
 * session SIMC object. Next it reruns that sample's pending calculations and refreshes the grid.
 * LoadCalculationEngineDataInCache fills the shared CalculationDataRepository singleton with
 * copies of SIMCDataRepository tables, loading source data only when tables are absent. Any
 * exception is rethrown after being tagged with the last SQL text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web.UI;

using Infragistics.Web.UI.GridControls;
using LWSIMCServer;
using LWPlatform;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ElroVel;
using LWCalculationEngine;

public partial class Result_ResultEntry : System.Web.UI.Page
{
    /// <summary>
    /// this method Performs result status changes and populates datagrid.
    /// </summary>
    /// <param name="blnShowAuditDialog">show audit dialog </param>
    /// <param name="blnIsSingleComp">is single component or not</param>

    private void PerformResultOperations(bool blnShowAuditDialog, bool blnIsSingleComp)
    {
        // Declared outside the try block so the catch block can attach it to the exception. It
        // stays empty if the failure happens before the spec query is built.
        string strQuery = string.Empty;
        try
        {
            int intViolType = 0;
            string strViolMsg = "";
            // Convert.ToInt32 turns a missing session value into 0, so absent RowIndex or
            // ColumnIndex keys point at the first row or column.
            int rowIndex = Convert.ToInt32(Session["RowIndex"]);
            int colIndex = Convert.ToInt32(Session["ColumnIndex"]);
            // Kept as object so the lookup below can replace it with a standard result.
            // Convert.ToString turns a missing session value into an empty string.
            object objResultValue = (Convert.ToString(Session["ResultValue"]));
            decimal decimalValue;
            // Numbers parsed with the current culture and Float style, such as "-0.25" or "1.5E3",
            // are kept exactly as typed. Only text that fails to parse is looked up, and text with
            // no entry in the dictionary is also kept unchanged.
            if (!decimal.TryParse(Convert.ToString(objResultValue), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out decimalValue))
            {
                // STDRESULTS must be in session whenever a non-numeric value can be entered,
                // because ContainsKey is called on the cast result.
                standardResults = (Dictionary<string, string>)Session["STDRESULTS"];

                if (standardResults.ContainsKey(Convert.ToString(objResultValue)))
                {
                    objResultValue = standardResults[Convert.ToString(objResultValue)];
                }
            }
            // Grid column 0 holds the sample number and column 1 the location code. Column 0 must
            // be non-null because ToString is called on it directly.
            string strSampNumber = (gridSampleRes.Rows[rowIndex]).Items[0].Value.ToString();
            string strLocCode = Convert.ToString((gridSampleRes.Rows[rowIndex]).Items[1].Value);
            theSIMC = (LWSIMCServer.SIMC)Session["SIMCOBJ"];
            // The sample is resolved inside the session SIMC object, so the changes below land in
            // the object graph that is written back to session.
            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampNumber);

            LWSIMCServer.UserInfo objUser = theSIMC.TheUserInfo;
            // The spec collection is passed to Results.Add when a new result is created and to
            // PerformAnalysisOperations.
            LWSIMCServer.ResultSpecs theResultSpec = new LWSIMCServer.ResultSpecs(objUser, theConn);
            LWSIMCServer.ResultSpec theRes = new LWSIMCServer.ResultSpec(objUser, theConn);

            theRes.NumValue1 = 0;
            theRes.NumValue2 = 0;
            theRes.SpecName = "";
            theRes.SpecType = "";
            theRes.TextValue = "";
            // Only rows whose sample number equals their location code are edited and
            // recalculated. Other rows go straight to the session save, PerformAnalysisOperations
            // and the grid refresh.
            if (strSampNumber.Equals(strLocCode))
            {
                // Matches the analysis whose upper-cased code equals the key of the edited column.
                // If nothing matches, the row is skipped just like a non-matching location.
                this.theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => (theAnl1.AnalysisCode.ToUpper() == (gridSampleRes.Rows[rowIndex]).Items[colIndex].Column.Key) ? true : false);
                if (theAssignedAnalysis != null)
                {
                    ElroVel.Result theCurResult = null;
                    string strAnalysisCode = theAssignedAnalysis.AnalysisCode;
                    string strAnalysisName = theAssignedAnalysis.AnalysisName;
                    string strObjCode = theCurrentSample.LocCode;
                    // Parameter names come from BuildParameterName, so the placeholder syntax
                    // follows the configured database provider.
                    strQuery = "Select * from RESULTSPECS WHERE Objectid=" + theConn.BuildParameterName("OBJECTID") + " and analysiscode=" + theConn.BuildParameterName("ANALYSISCODE");
                    DbCommand specCommand = theConn.GetSqlStringCommand(strQuery);
                    theConn.AddInParameter(specCommand, "OBJECTID", DbType.String, strObjCode);
                    theConn.AddInParameter(specCommand, "ANALYSISCODE", DbType.String, strAnalysisCode);
                    // ExecuteScalar returns null when no RESULTSPECS row exists. A non-null value
                    // selects location-specific validation, and a null value selects analysis-wide
                    // validation below.
                    object count = theConn.ExecuteScalar(specCommand);

                    if (count != null)
                    {
                        theCurResult = new ElroVel.Result();
                        LocationSpecs theLocSpecs = new LocationSpecs(theConn);

                        theCurResult.ACODE = (gridSampleRes.Rows[rowIndex]).Items[colIndex].Column.Key;
                        theCurResult.ANALYTE = strAnalysisName;
                        theCurResult.SAMPNO = strObjCode;
                        theCurResult.RESULT = (objResultValue != null ? Convert.ToString(objResultValue) : "");
                        theLocSpecs.TheResultList.Add(theCurResult);

                        intViolType = 0;
                        // The violation message and type are read back from the single result only
                        // when Validate returns true. Otherwise intViolType stays 0, which the
                        // code below treats as no violation.
                        if (theLocSpecs.Validate())
                        {
                            strViolMsg = theLocSpecs.TheResultList[0].VIOLVALUE;
                            intViolType = theLocSpecs.TheResultList[0].VIOLTYPE;
                        }
                    }
                    else
                    {
                        theCurResult = new ElroVel.Result();
                        AnalysisSpecs theAnalysisSpecs = new AnalysisSpecs(theConn);

                        theCurResult.ACODE = (gridSampleRes.Rows[rowIndex]).Items[colIndex].Column.Key;
                        theCurResult.ANALYTE = strAnalysisName;
                        // The analysis-wide check passes the literal "ANALYSIS" where the location
                        // branch passes the location code.
                        theCurResult.SAMPNO = "ANALYSIS";
                        theCurResult.RESULT = (objResultValue != null ? Convert.ToString(objResultValue) : "");
                        theAnalysisSpecs.TheResultList.Add(theCurResult);

                        intViolType = 0;
                        if (theAnalysisSpecs.Validate())
                        {
                            strViolMsg = theAnalysisSpecs.TheResultList[0].VIOLVALUE;
                            intViolType = theAnalysisSpecs.TheResultList[0].VIOLTYPE;
                        }
                    }

                    // Audit reasons are stored only when both flags are true. Otherwise the value
                    // is still saved, but no reason is recorded.
                    if (blnShowAuditDialog == true)
                    {
                        if (blnIsSingleComp == true)
                        {
                            //Sorted list will contain auditreasons for single component
                            string strAuditKey = string.Empty;
                            // The key joins sample and analysis codes, for example "S100|PH", so
                            // each pair keeps exactly one reason.
                            strAuditKey = strSampNumber + "|" + theAssignedAnalysis.AnalysisCode;
                            if (Session["SingleCompAuditReasons"] == null)
                            {
                                lstSortedAuditReasonList = new SortedList();
                            }
                            else
                            {
                                lstSortedAuditReasonList = (SortedList)Session["SingleCompAuditReasons"];
                            }

                            // The SortedList indexer returns null for a missing key. A new pair is
                            // added, and an existing pair is overwritten, so the latest reason
                            // wins.
                            if (lstSortedAuditReasonList[strAuditKey] == null)
                            {
                                lstSortedAuditReasonList.Add(strAuditKey, Convert.ToString(Session["AuditReason"]));
                            }
                            else
                            {
                                lstSortedAuditReasonList[strAuditKey] = Convert.ToString(Session["AuditReason"]);
                            }
                            // Written back so a newly created list survives. For a list that came
                            // from session, this reassigns the same reference.
                            Session["SingleCompAuditReasons"] = lstSortedAuditReasonList;
                        }
                    }

                    // Only the first analyte's first result is written. An analysis with no
                    // analytes gets no stored value but is still recalculated below.
                    if (theAssignedAnalysis.Analytes.Count > 0)
                    {
                        if (theAssignedAnalysis.Analytes[0].Results.Count > 0)
                        {
                            // An existing result is overwritten and stamped with the current time
                            // and the user's initials.
                            theAssignedAnalysis.Analytes[0].Results[0].Result = Convert.ToString(objResultValue);
                            theAssignedAnalysis.Analytes[0].Results[0].RModDate = DateTime.Now;
                            theAssignedAnalysis.Analytes[0].Results[0].RModUser = strUserInitial;
                            theAssignedAnalysis.Analytes[0].Results[0].VIOLType = intViolType;
                            // A positive violation type stores the message, date and user.
                            // Otherwise the message is cleared and the date reset to SIMC.minDate,
                            // while VIOLUser is left unchanged.
                            if (intViolType > 0)
                            {
                                theAssignedAnalysis.Analytes[0].Results[0].VIOLValue = strViolMsg;
                                theAssignedAnalysis.Analytes[0].Results[0].VIOLDate = DateTime.Now;
                                theAssignedAnalysis.Analytes[0].Results[0].VIOLUser = strUserInitial;
                            }
                            else
                            {
                                theAssignedAnalysis.Analytes[0].Results[0].VIOLValue = string.Empty;
                                theAssignedAnalysis.Analytes[0].Results[0].VIOLDate = LWSIMCServer.SIMC.minDate;
                            }
                        }
                        else
                        {
                            // A new result is created from the value, with the initials
                            // upper-cased. Its RModDate is then reset to minDate, whereas an
                            // edited result gets the current time.
                            theAssignedAnalysis.Analytes[0].Results.Add(Convert.ToString(objResultValue), "", "", "", 0, "", DateTime.Now, "", 0, DateTime.Now, "", 0d, "", DateTime.Now, DateTime.Now, strUserInitial.ToUpper(), "", "", "", "", "", "", theResultSpec, objUser);
                            theAssignedAnalysis.Analyst = strUserInitial;
                            theAssignedAnalysis.Analytes[0].Results[0].RModDate = LWSIMCServer.SIMC.minDate;
                            theAssignedAnalysis.Analytes[0].Results[0].VIOLType = intViolType;
                            if (intViolType > 0)
                            {
                                theAssignedAnalysis.Analytes[0].Results[0].VIOLValue = strViolMsg;
                                theAssignedAnalysis.Analytes[0].Results[0].VIOLDate = DateTime.Now;
                                theAssignedAnalysis.Analytes[0].Results[0].VIOLUser = strUserInitial;
                            }
                            else
                            {
                                theAssignedAnalysis.Analytes[0].Results[0].VIOLValue = string.Empty;
                                theAssignedAnalysis.Analytes[0].Results[0].VIOLDate = LWSIMCServer.SIMC.minDate;
                            }
                        }
                    }

                    // The session authentication object supplies DatabaseType and UserPath to both
                    // the cache loader and the calculation, so it must be present.
                    WebAuthentication theWebAuthentication = (WebAuthentication)Session["authenticateObject"];
                    //Load Calculation Engine
                    LoadCalculationEngineDataInCache(theWebAuthentication, theConn, new List<string>() { theCurrentSample.SampNo }, theSIMC.TheUserInfo);

                    // The calculation is created only after LoadCalculationEngineDataInCache has
                    // filled the shared calculation repository.
                    LWCalculation theCalculation = new LWCalculation(objUser, theConn, strDataFolderPath, theWebAuthentication.UserPath);
                    // Each of the four round-off tables is copied only if the SIMC store has it
                    // and the round-off repository lacks it. Copy is needed because a DataTable
                    // can belong to only one DataSet, and adding the original would throw.
                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANL_LIST") && !theCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("ANL_LIST"))
                    {
                        theCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Copy());
                    }

                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYTES") && !theCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("ANALYTES"))
                    {
                        theCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].Copy());
                    }

                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SFRANGES") && !theCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("SFRANGES"))
                    {
                        theCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SFRANGES"].Copy());
                    }

                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR") && !theCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("SYSMGR"))
                    {
                        theCalculation.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
                    }

                    // Runs after the copies, so the round-off repository already holds whatever
                    // tables the SIMC store could provide.
                    theCalculation.TheRoundOffDataRepository.LoadRoundOffDataRepository(theConn, theWebAuthentication.DatabaseType);

                    // The recalculated sample replaces the old instance at the same index in the
                    // session sample list. The edited column key is passed along with it.
                    theSIMC.SampGroup.Samps[theSIMC.SampGroup.Samps.IndexOf(theCurrentSample)] = theCalculation.PerformSamplePendingCalcs(theCurrentSample, (gridSampleRes.Rows[rowIndex]).Items[colIndex].Column.Key);
                }
            }
            // Saved even when the row was skipped, so later requests see the same SIMC object.
            Session["SIMCOBJ"] = theSIMC;
            // Runs on every call, including rows that were skipped above.
            PerformAnalysisOperations(rowIndex, colIndex, theResultSpec, objUser);

            List<string> sampleList = (List<string>)Session["SampleList"];
            // SampleList and TemplateName must be in session, because the grid is rebuilt from
            // them and the updated SIMC object.
            PopulateResultGrid(Session["TemplateName"].ToString(), sampleList, theSIMC);
        }
        catch (Exception e)
        {
            // Adds LASTSQL if it is absent and fills it if it is null, but keeps a value already
            // set deeper in the call chain. The bare throw preserves the original stack trace.
            if (e.Data.Contains("LASTSQL") == false)
            {
                e.Data.Add("LASTSQL", strQuery);
            }
            else if (e.Data["LASTSQL"] == null)
            {
                e.Data["LASTSQL"] = strQuery;
            }
            throw;
        }
    }

    /// <summary>
    /// LoadCalculationEngineDataInCache
    /// </summary>
    /// <param name="theWebAuthentication">theWebAuthentication</param>
    /// <param name="theConnection" >theConnection</param>
    /// <param name="lstsampleNumbers">lstsampleNumbers</param>
    /// <param name="theUserInfo">theUserInfo</param>
    private void LoadCalculationEngineDataInCache(WebAuthentication theWebAuthentication, Database theConnection, List<string> lstsampleNumbers, LWSIMCServer.UserInfo theUserInfo)
    {
        // If any of the five listed tables is missing, sample repository data is loaded for the
        // given sample numbers. CALCPARAMS_ALL is not part of this check.
        if (SIMCDataRepository.Instance().TheSIMCDataStore != null)
        {
            if (!(SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLCALCHEAD") && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLPARAMS") && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCDEFS") && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS") && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR")))
            {
                SIMCDataRepository.Instance().LoadSampleRepositoryData(theConnection, theUserInfo, lstsampleNumbers.ToArray());
            }
        }

        // Each table is copied into the calculation repository only when the SIMC store has it and
        // the target lacks it. Repeated calls therefore add nothing twice, and Copy keeps the two
        // DataSets from sharing a table.
        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLCALCHEAD") && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("XLCALCHEAD"))
        {
            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLCALCHEAD"].Copy());
        }

        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLPARAMS") && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("XLPARAMS"))
        {
            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLPARAMS"].Copy());
        }

        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCDEFS") && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCDEFS"))
        {
            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCDEFS"].Copy());
        }

        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS") && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCPARAMS"))
        {
            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCPARAMS"].Copy());
        }

        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS_ALL") && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCPARAMS_ALL"))
        {
            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCPARAMS_ALL"].Copy());
        }

        // The else branch runs when SYSMGR could not be copied, either because the store lacks it
        // or because the target already has it. For example, if the store has no SYSMGR, the
        // settings are loaded and then copied. If the target already has it, nothing changes.
        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR") && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("SYSMGR"))
        {
            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
        }
        else
        {
            if (SIMCDataRepository.Instance().TheSIMCDataStore != null && !SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR"))
            {
                SIMCDataRepository.Instance().LoadSysMgrSettings(theConnection, theUserInfo);
            }

            if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR") && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("SYSMGR"))
            {
                CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
            }
        }

        // Final load for the same sample numbers, after the copies are in place.
        CalculationDataRepository.Instance().LoadCalculationDataRepository(theConnection, theWebAuthentication.DatabaseType, lstsampleNumbers.ToArray());
    }
}
