/*
 * Handles part of the result-entry page: cancelling a sample selection, processing one edited grid
 * cell, and deciding when an audit reason must be collected. btnTemp_Click reads the edited cell's
 * row, column and value from hidden fields and keeps them in session. It looks up the sample and
 * analysis in the SIMC object stored in Session["SIMCOBJ"]. Depending on ViewState flags and the
 * configured reason settings, it either saves directly through PerformResultOperations or opens
 * AuditTrailDialogWindow, then rebuilds the grid. ChkAuditDialogShow compares stored and edited
 * SIMC objects for analyses whose codes start with "$". The cancel handlers clear grid and session
 * state and switch the client back to tab 'A1'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LWBusinessLayer;
using LWPlatform;
using LWSIMCServer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ElroVel;
using Infragistics.Web.UI.GridControls;
using ResultSpecs = LWSIMCServer.ResultSpecs;

public partial class Result_ResultEntry : System.Web.UI.Page
{
    /// <summary>
    /// Decides whether the audit-reason dialog must be shown by comparing the stored SIMC
    /// (theOldSIMC) with the edited one (theNewSIMC). Samples and analyses are matched by
    /// position, not by number or code, so both objects must list them in the same order.
    /// </summary>
    private bool ChkAuditDialogShow(SIMC theOldSIMC, SIMC theNewSIMC)
    {
        // IsShow starts false, and every branch that sets it true sits under an IsMultiComp or "$"
        // check, so analyses without a leading "$" never make this method return true.
        bool IsShow = false;
        try
        {
            BusinessAuditMgmt _theBusinessAuditMgmt = new BusinessAuditMgmt();
            // The loop bound is the old SIMC's sample count, but the new SIMC is indexed with the
            // same j, so the new SIMC must hold at least as many samples.
            for (int i = theOldSIMC.SampGroup.Samps.Count, j = 0; j < i; j++)
            {
                // Analyses at positions l >= DbAnlSize have no stored counterpart and are treated
                // as newly added by the branches below.
                int DbAnlSize = theOldSIMC.SampGroup.Samps[j].Analyses.Count;
                for (int k = theNewSIMC.SampGroup.Samps[j].Analyses.Count, l = 0; l < k; l++)
                {
                    // Analyses with no analytes are skipped entirely, including the "$" field
                    // comparison further down.
                    if (theNewSIMC.SampGroup.Samps[j].Analyses[l].Analytes.Count > 0)
                    {
                        string theAssignedAnalysisCode = theNewSIMC.SampGroup.Samps[j].Analyses[l].AnalysisCode;
                        bool IsMultiComp = false;
                        if (theAssignedAnalysisCode.StartsWith("$"))
                        {
                            IsMultiComp = true;
                        }
                        for (int m = 0; m < theNewSIMC.SampGroup.Samps[j].Analyses[l].Analytes.Count; m++)
                        {
                            // Only analytes that carry at least one result in the edited SIMC can
                            // trigger the dialog.
                            if (theNewSIMC.SampGroup.Samps[j].Analyses[l].Analytes[m].Results.Count > 0)
                            {
                                if (l < DbAnlSize)
                                {
                                    // The stored analyte is missing or had no result, so the value
                                    // went from empty to filled; this counts only while the
                                    // Is_Audit_From_Null_Transaction flag in ViewState is set.
                                    if (theOldSIMC.SampGroup.Samps[j].Analyses[l].Analytes.Count <= m || theOldSIMC.SampGroup.Samps[j].Analyses[l].Analytes[m].Results.Count == 0)
                                    {
                                        if (Convert.ToBoolean(this.ViewState["Is_Audit_From_Null_Transaction"]))
                                        {
                                            if (IsMultiComp)
                                            {
                                                // An entry is added only when looking up the code
                                                // yields null, so a code already present is not
                                                // added twice. For example, sample S1 with analysis
                                                // $MET is stored under key "$MET" with value
                                                // "S1|$MET".
                                                if (lstSortedMultiCompAuditResultList[theAssignedAnalysisCode] == null)
                                                {
                                                    lstSortedMultiCompAuditResultList.Add(theAssignedAnalysisCode, theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[l].AnalysisCode);
                                                }
                                                IsShow = true;
                                            }
                                        }
                                    }
                                    else if (theNewSIMC.SampGroup.Samps[j].Analyses[l].Analytes[m].Results.Count > 0
                                    && (theOldSIMC.SampGroup.Samps[j].Analyses[l].Analytes[m].Results[0].Result != theNewSIMC.SampGroup.Samps[j].Analyses[l].Analytes[m].Results[0].Result))
                                    {
                                        // Reached when a stored result exists and the first
                                        // result's Result differs; this change is audited whether
                                        // or not the null-transaction flag is set.
                                        if (IsMultiComp)
                                        {
                                            if (lstSortedMultiCompAuditResultList[theAssignedAnalysisCode] == null)
                                            {
                                                lstSortedMultiCompAuditResultList.Add(theAssignedAnalysisCode, theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[l].AnalysisCode);
                                            }
                                            IsShow = true;
                                        }
                                    }
                                }
                                else if (Convert.ToBoolean(this.ViewState["Is_Audit_From_Null_Transaction"]))
                                {
                                    // The analysis is new to the sample, so any result on it is
                                    // treated like an entry from empty and needs the
                                    // null-transaction flag.
                                    if (IsMultiComp)
                                    {
                                        if (lstSortedMultiCompAuditResultList[theAssignedAnalysisCode] == null)
                                        {
                                            lstSortedMultiCompAuditResultList.Add(theAssignedAnalysisCode, theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[l].AnalysisCode);
                                        }
                                        IsShow = true;
                                    }
                                }
                            }
                        }

                        // This second check for "$" analyses runs after the result loop and does
                        // not depend on the null-transaction flag.
                        if (theAssignedAnalysisCode.StartsWith("$"))
                        {
                            // A newly added "$" analysis always requires the dialog.
                            if (l >= DbAnlSize)
                            {
                                IsShow = true;
                            }
                            else if (theNewSIMC.SampGroup.Samps[j].Analyses[l].Analytes.Count > 0 && theNewSIMC.SampGroup.Samps[j].Analyses[l].Analytes[0].Results.Count > 0)
                            {
                                // Only the first result of the first analyte is compared, plus
                                // analysis-level dates and validation. If every field matches, the
                                // continue skips the IsShow assignment below; any mismatch falls
                                // through to it.
                                if (theOldSIMC.SampGroup.Samps[j].Analyses[l].Analytes[0].Results[0].Result2 == theNewSIMC.SampGroup.Samps[j].Analyses[l].Analytes[0].Results[0].Result2)
                                {
                                    // Start and end dates are compared both as full strings and as
                                    // short time strings.
                                    if (theOldSIMC.SampGroup.Samps[j].Analyses[l].ASDate.ToString() == theNewSIMC.SampGroup.Samps[j].Analyses[l].ASDate.ToString())
                                    {
                                        if (theOldSIMC.SampGroup.Samps[j].Analyses[l].ASDate.ToShortTimeString() == theNewSIMC.SampGroup.Samps[j].Analyses[l].ASDate.ToShortTimeString())
                                        {
                                            if (theOldSIMC.SampGroup.Samps[j].Analyses[l].AEDate.ToString() == theNewSIMC.SampGroup.Samps[j].Analyses[l].AEDate.ToString())
                                            {
                                                if (theOldSIMC.SampGroup.Samps[j].Analyses[l].AEDate.ToShortTimeString() == theNewSIMC.SampGroup.Samps[j].Analyses[l].AEDate.ToShortTimeString())
                                                {
                                                    if (theOldSIMC.SampGroup.Samps[j].Analyses[l].Analytes[0].Results[0].MDL == theNewSIMC.SampGroup.Samps[j].Analyses[l].Analytes[0].Results[0].MDL)
                                                    {
                                                        if (theOldSIMC.SampGroup.Samps[j].Analyses[l].Analytes[0].Results[0].PQL == theNewSIMC.SampGroup.Samps[j].Analyses[l].Analytes[0].Results[0].PQL)
                                                        {
                                                            if (theOldSIMC.SampGroup.Samps[j].Analyses[l].Analytes[0].Results[0].Qualify == theNewSIMC.SampGroup.Samps[j].Analyses[l].Analytes[0].Results[0].Qualify)
                                                            {
                                                                if (theOldSIMC.SampGroup.Samps[j].Analyses[l].Analytes[0].Results[0].DILFactor.ToString() == theNewSIMC.SampGroup.Samps[j].Analyses[l].Analytes[0].Results[0].DILFactor.ToString())
                                                                {
                                                                    if (theOldSIMC.SampGroup.Samps[j].Analyses[l].Validator == theNewSIMC.SampGroup.Samps[j].Analyses[l].Validator)
                                                                    {
                                                                        if (theOldSIMC.SampGroup.Samps[j].Analyses[l].ValDate == theNewSIMC.SampGroup.Samps[j].Analyses[l].ValDate)
                                                                        {
                                                                            // Moves on to the next analysis without marking this
                                                                            // one as changed.
                                                                            continue;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Reached when at least one compared field of a "$" analysis
                                // differs.
                                IsShow = true;
                            }
                        }
                    }
                }//End of ASSIGNED ANALYSIS FOR LOOP
            }//END OF SAMPLE FOR LOOP
        }
        catch (Exception ex)
        {
            // Any exception, such as indexing past the new SIMC's samples or an absent stored
            // result, is logged, and the IsShow value reached so far is returned.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(), LWPlatform.Error.LOG_TYPE.UNEXPECTED.ToString());
        }
        return IsShow;
    }

    protected void UltraWebMenuFRA_Init(object sender, EventArgs e)
    {
    }
    private void SampleDialogue1_CancelButtonClicked(object sender, EventArgs e)
    {
        try
        {
            // Dropping these session entries makes the next selection start without the previous
            // sample list or result data.
            Session["SAMPLENOLIST"] = null;
            Session["dsSampleResult"] = null;
            gridSampleRes.DataSource = null;
            gridSampleRes.DataBind();
            HiddenField3.Value = "";
            // With ScriptManager, a second registration using the same type and key "aaaa" in one
            // request is ignored, so only one tab switch runs.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "TabsDivClick3('A1');", true);
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(), LWPlatform.Error.LOG_TYPE.UNEXPECTED.ToString());
        }
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {
            gridSampleRes.DataSource = null;
            gridSampleRes.DataBind();
            // Resetting the sample count and disabling Save stops a later save from acting on the
            // grid that was just cleared.
            Session["NumberOfSamples"] = 0;
            this.btnSave.Enabled = false;
            this.SampleDialogueForResult1.ShowSelectedSampleNos();
            ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "TabsDivClick3('A1');", true);
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex, string.Empty);
        }
    }
    protected void btnTemp_Click(object sender, EventArgs e)
    {
        try
        {
            // Convert.ToInt32 throws on non-numeric hidden-field text. The catch below then logs
            // it, and nothing after this line runs.
            int rowIndex = Convert.ToInt32(rowIndexHiddenField.Value);
            int colIndex = Convert.ToInt32(colIndexHiddenField.Value);
            Session["RowIndex"] = rowIndex;
            Session["ColumnIndex"] = colIndex;
            // Empty text or the word NULL in any letter case is stored as a null result value
            // rather than as text.
            if (!string.IsNullOrEmpty(Convert.ToString(cellValueHiddenField.Value)) && !Convert.ToString(cellValueHiddenField.Value).ToUpper().Equals("NULL"))
            {
                Session["ResultValue"] = Convert.ToString(cellValueHiddenField.Value);
            }
            else
            {
                Session["ResultValue"] = null;
            }
            #region PerformReasonAudit
            // Column 0 holds the sample number, and it is compared with column 1 below to decide
            // whether the audit handling runs.
            string smpNum = gridSampleRes.Rows[rowIndex].Items[0].Value.ToString();
            string FirstCellGridSrNo = Convert.ToString(gridSampleRes.Rows[rowIndex].Items[1].Value);
            // The SIMC is taken from session, changed by the calls below, and written back before
            // the grid is rebuilt.
            theSIMC = (SIMC)Session["SIMCOBJ"];
            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(smpNum);
            UserInfo TheUInfo = theSIMC.TheUserInfo;
            ResultSpecs theRSpecs = new ResultSpecs(TheUInfo, theConn);
            ResultSpec theRSpec = new ResultSpec(TheUInfo, theConn);
            theRSpec.NumValue1 = new decimal(0);
            theRSpec.NumValue2 = new decimal(0);
            theRSpec.SpecName = string.Empty;
            theRSpec.SpecType = string.Empty;
            theRSpec.TextValue = string.Empty;
            // The audit and save handling runs only when the first two cells of the row hold the
            // same value; otherwise the flow goes straight to the analysis operations.
            if (smpNum.Equals(FirstCellGridSrNo))
            {
                // The analysis code is upper-cased but the column key is not, so a match needs the
                // column key to be in upper case.
                theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => (theAnl1.AnalysisCode.ToUpper() == (gridSampleRes.Rows[rowIndex].Items[colIndex].Column.Key)));
                // Codes starting with "$" or "!" bypass this per-cell audit; "$" analyses are
                // judged by ChkAuditDialogShow instead.
                if (theAssignedAnalysis!=null && !theAssignedAnalysis.AnalysisCode.StartsWith("$") && !theAssignedAnalysis.AnalysisCode.StartsWith("!"))
                {
                    if (Convert.ToBoolean(ViewState["Is_Audit_Trail_Required"]))
                    {
                        // Without the null-transaction flag, filling a previously empty result
                        // needs no reason and is saved at once.
                        if (!Convert.ToBoolean(ViewState["Is_Audit_From_Null_Transaction"]))
                        {
                            if (theAssignedAnalysis.Analytes[0].Results[0].Result == null || theAssignedAnalysis.Analytes[0].Results[0].Result.ToString().Trim().Length == 0)
                            {
                                PerformResultOperations(false, true);
                            }
                            else
                            {
                                int DIFF_REASON_COUNT = AuditTrailDialogWindow.GetAuditReasonSetting("ALLOW_PREVIOUS_REASON");
                                int USER_MAINTAINED = AuditTrailDialogWindow.GetAuditReasonSetting("ALLOW_CUSTOM_REASON");
                                // When both reason settings are zero, no reason can be given. The
                                // alert is shown and the method returns before the session write,
                                // analysis operations and grid refresh.
                                if (DIFF_REASON_COUNT==0 && USER_MAINTAINED==0)
                                {
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12372, "Results can not be saved.") + UICommonFunctions.GetI18NString(12391, "Please set Audit Trail reason configuration.") + "');", true);
                                    return;
                                }
                                else
                                {
                                    AuditTrailDialogWindow.ComponentType = "S";
                                    // The component type is also kept in ViewState, which persists
                                    // across postbacks of this page.
                                    ViewState["ComponentType"] = "S";
                                    AuditTrailDialogWindow.ObjectType = "SAMPLE|ANALYSIS";
                                    // ObjectId lists the sample number and analysis code in the
                                    // same order as ObjectType, separated by "|".
                                    AuditTrailDialogWindow.ObjectId = smpNum + "|" + theAssignedAnalysis.AnalysisCode;
                                    AuditTrailDialogWindow.OldValue = theAssignedAnalysis.Analytes[0].Results[0].Result.ToString();
                                    AuditTrailDialogWindow.NewValue = Convert.ToString(cellValueHiddenField.Value);
                                    AuditTrailDialogWindow.ClearControls();
                                    AuditTrailDialogWindow.Display();
                                }
                            }
                        }
                        else
                        {
                            // With the null-transaction flag set, a reason is requested even when
                            // the stored result is empty.
                            int DIFF_REASON_COUNT = AuditTrailDialogWindow.GetAuditReasonSetting("ALLOW_PREVIOUS_REASON");
                            int USER_MAINTAINED = AuditTrailDialogWindow.GetAuditReasonSetting("ALLOW_CUSTOM_REASON");
                            if (DIFF_REASON_COUNT == 0 && USER_MAINTAINED == 0)
                            {
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12372, "Results can not be saved.") + UICommonFunctions.GetI18NString(12391, "Please set Audit Trail reason configuration.") + "');", true);
                                return;
                            }
                            else
                            {
                                AuditTrailDialogWindow.ComponentType = "S";
                                ViewState["ComponentType"] = "S";
                                AuditTrailDialogWindow.ObjectType = "SAMPLE|ANALYSIS";
                                AuditTrailDialogWindow.ObjectId = smpNum + "|" + theAssignedAnalysis.AnalysisCode;
                                AuditTrailDialogWindow.OldValue = theAssignedAnalysis.Analytes[0].Results[0].Result.ToString();
                                AuditTrailDialogWindow.NewValue = Convert.ToString(cellValueHiddenField.Value);
                                AuditTrailDialogWindow.ClearControls();
                                AuditTrailDialogWindow.Display();
                            }
                        }
                    }
                    else
                    {
                        // When no audit trail is required, the result is saved directly without
                        // any dialog.
                        PerformResultOperations(false, true);
                    }
                }
            }
            #endregion
            // Showing the dialog does not end this handler, so this write-back, the analysis
            // operations and the grid rebuild still run afterwards.
            Session["SIMCOBJ"] = theSIMC;
            PerformAnalysisOperations(rowIndex, colIndex, theRSpecs, TheUInfo);
            List<string> SAMPLENOLIST = (List<string>)Session["SampleList"];
            // The grid is rebuilt from the template name and sample list kept in session, so both
            // keys must be set before a cell edit arrives.
            this.PopulateResultGrid(Session["TemplateName"].ToString(), SAMPLENOLIST, theSIMC);
            rowIndex = Convert.ToInt32(Session["RowIndex"]);
            colIndex = Convert.ToInt32(Session["ColumnIndex"]);
            // Returns the client to tab 'B2' after the rebuild, unlike the cancel handlers, which
            // switch to 'A1'.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "TabsDivClick3('B2');", true);
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(), LWPlatform.Error.LOG_TYPE.UNEXPECTED.ToString());
        }
    }
    protected void gridSampleRes_ActiveCellChanged(object sender, ActiveCellEventArgs e)
    {

    }
}
