/*
 * Compares an old and a new SIMC sample group position by position, queues audit entries for
 * entered results and analysis-level fields, then writes the queued entries. Samples, analyses and
 * analytes are matched by index, and only the first result of each analyte is read. Result entries
 * for codes with neither a "$" nor a "!" prefix go to a component audit object, which is written
 * with per-component reasons from session. Every other entry goes to a second object, which is
 * written with one session reason and only when blnDialogShow is true. ViewState flags decide
 * whether anything is audited at all and whether values that had no prior entry are recorded.
 */
#pragma warning disable 1591

using System;

public partial class Result_ResultEntry : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// theOldSIMC supplies the prior values passed to AddToAuditPropertyList, and theNewSIMC
    /// supplies the current ones. Where there is no prior value, null is passed instead. theNewSIMC
    /// must have at least as many samples as theOldSIMC, because both are indexed by the same j.
    /// </summary>
    public void ApplyAuditTrial(global::LWSIMCServer.SIMC theOldSIMC, global::LWSIMCServer.SIMC theNewSIMC, bool blnDialogShow) {
        // The try covers the whole method, so no exception from the walk or from either audit
        // write reaches the caller.
        try {
            // Perform no action if audit trail not required
            if (!Convert.ToBoolean(ViewState["Is_Audit_Trail_Required"]))
                return;

            // objAudit collects the prefixed result entries and all analysis-level field entries.
            // It is only written when blnDialogShow is true.
            LWBusinessLayer.BusinessAuditMgmt objAudit = new LWBusinessLayer.BusinessAuditMgmt();
            // objComponentAudit collects result entries for unprefixed analysis codes. It is only
            // written when session holds per-component reasons.
            LWBusinessLayer.BusinessAuditMgmt objComponentAudit = new LWBusinessLayer.BusinessAuditMgmt();

            // The loop is bounded by the old sample count. New samples past that count are never
            // visited.
            for (int i = theOldSIMC.SampGroup.Samps.Count, j = 0; j < i; j++) {
                // k is the old analysis count for this sample. Any position m at or beyond k is an
                // analysis with no prior data.
                int k = theOldSIMC.SampGroup.Samps[j].Analyses.Count;
                for (int l = theNewSIMC.SampGroup.Samps[j].Analyses.Count, m = 0; m < l; m++) {
                    // Analyses without analytes are skipped entirely. This also guarantees that
                    // the Analytes[0] reads further down have an element.
                    if (theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes.Count > 0) {
                        string strAnalysisCode = theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode;
                        // The flag sends unprefixed codes, for example "ABC", to
                        // objComponentAudit. Codes such as "$ABC" or "!ABC" go to objAudit.
                        bool blnLoginAudit = false;

                        // An empty code starts with neither prefix, so it goes to objComponentAudit.
                        if (!strAnalysisCode.StartsWith("$") && !strAnalysisCode.StartsWith("!")) {
                            blnLoginAudit = true;
                        }

                        // Analytes are paired with the old ones by index n, and each analyte
                        // contributes only its first result.
                        for (int n = 0; n < theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes.Count; n++) {
                            if (theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results.Count > 0) {
                                // This branch handles an analysis position that also exists in the
                                // old sample. The else branch at the bottom handles new positions.
                                if (m < k) {
                                    // The count test comes first so that Analytes[n] is never read
                                    // past the end of a shorter old list. Either a missing old
                                    // analyte or an empty old result list counts as "no prior
                                    // value".
                                    if (theOldSIMC.SampGroup.Samps[j].Analyses[m].Analytes.Count <= n || theOldSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results.Count == 0) {
                                        // Values appearing with no prior entry are recorded only
                                        // when Is_Audit_From_Null_Transaction is set.
                                        // Convert.ToBoolean of a missing ViewState entry yields
                                        // false.
                                        if (blnLoginAudit == true && Convert.ToBoolean(ViewState["Is_Audit_From_Null_Transaction"])) {
                                            objComponentAudit.AddToAuditPropertyList("Result", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results[0].Result, "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                        }
                                        else if (Convert.ToBoolean(ViewState["Is_Audit_From_Null_Transaction"])) {
                                            // For "$" codes the key includes the analyte. For
                                            // example, sample "S1", code "$X" and analyte "A" give
                                            // "S1|$X|A" under "SAMPLE|ANALYSIS|ANALYTE".
                                            if (strAnalysisCode.StartsWith("$")) {
                                                objAudit.AddToAuditPropertyList("Result", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results[0].Result, "SAMPLE|ANALYSIS|ANALYTE", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].AnalyteName, true);
                                            }
                                            else {
                                                // Codes starting with "!" reach here and are keyed
                                                // by sample and analysis only.
                                                objAudit.AddToAuditPropertyList("Result", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results[0].Result, "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                            }
                                        }
                                    }
                                    else {
                                        if (theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results.Count > 0) {
                                            if (blnLoginAudit) {
                                                // Both the old and the new first result are passed,
                                                // whether or not they differ.
                                                objComponentAudit.AddToAuditPropertyList("Result", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, theOldSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results[0].Result, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results[0].Result, "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                            }
                                            else {
                                                if (strAnalysisCode.StartsWith("$")) {
                                                    objAudit.AddToAuditPropertyList("Result", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, theOldSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results[0].Result, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results[0].Result, "SAMPLE|ANALYSIS|ANALYTE", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].AnalyteName, true);
                                                }
                                                else {
                                                    objAudit.AddToAuditPropertyList("Result", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, theOldSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results[0].Result, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results[0].Result, "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                                }
                                            }
                                        }
                                    }
                                }
                                else {
                                    // This is an analysis position that did not exist in the old
                                    // sample (m >= k). Its routing is the same as the
                                    // no-prior-value case above.
                                    if (blnLoginAudit && Convert.ToBoolean(ViewState["Is_Audit_From_Null_Transaction"])) {
                                        objComponentAudit.AddToAuditPropertyList("Result", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results[0].Result, "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                    }
                                    else if (Convert.ToBoolean(ViewState["Is_Audit_From_Null_Transaction"])) {
                                        if (strAnalysisCode.StartsWith("$")) {
                                            objAudit.AddToAuditPropertyList("Result", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results[0].Result, "SAMPLE|ANALYSIS|ANALYTE", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].AnalyteName, true);
                                        }
                                        else {
                                            objAudit.AddToAuditPropertyList("Result", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[n].Results[0].Result, "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                        }
                                    }
                                }
                            }
                        }

                        // The tests are ordered so that m >= k short-circuits before Analyses[m]
                        // is read from the old sample. The analyte count is also checked before
                        // Analytes[0] is read. Analysis-level fields come from the first analyte's
                        // first result, for example with k = 2 the new analysis at m = 2 takes
                        // this branch.
                        if (m >= k || theOldSIMC.SampGroup.Samps[j].Analyses[m].Analytes.Count == 0 || theOldSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results.Count == 0) {
                            // These field entries go to objAudit whatever the code prefix. They
                            // are added once per analysis, not once per analyte.
                            if (Convert.ToBoolean(ViewState["Is_Audit_From_Null_Transaction"]) && theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results.Count > 0) {
                                objAudit.AddToAuditPropertyList("SecondaryResult", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].Result2, "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                // The start date entry carries the full DateTime.ToString text,
                                // while the next entry carries only the short time text. Both are
                                // formatted with the current culture.
                                objAudit.AddToAuditPropertyList("AnalysisStartDate", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.DATETIME, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].ASDate.ToString(), "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                objAudit.AddToAuditPropertyList("AnalysisStartTime", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.DATETIME, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].ASDate.ToShortTimeString(), "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                objAudit.AddToAuditPropertyList("AnalysisEndDate", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.DATETIME, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].AEDate.ToString(), "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                objAudit.AddToAuditPropertyList("AnalysisEndTime", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.DATETIME, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].AEDate.ToShortTimeString(), "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                objAudit.AddToAuditPropertyList("MDL", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].MDL, "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                objAudit.AddToAuditPropertyList("PQL", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].PQL, "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                objAudit.AddToAuditPropertyList("Qualifier", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].Qualify, "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                // The dilution factor is sent as text but tagged NUMBER.
                                objAudit.AddToAuditPropertyList("DilutionFactor", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.NUMBER, null, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].DILFactor.ToString(), "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                            }
                        }
                        else {
                            // This branch is reached only when the old first analyte has a result.
                            // The old and new values of each field are then passed as a pair.
                            if (theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes.Count > 0 && theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results.Count > 0) {
                                // Old and new values are read from the same positions, the first
                                // analyte and its first result, on each side.
                                objAudit.AddToAuditPropertyList("SecondaryResult", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, theOldSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].Result2, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].Result2, "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                objAudit.AddToAuditPropertyList("AnalysisStartDate", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.DATETIME, theOldSIMC.SampGroup.Samps[j].Analyses[m].ASDate.ToString(), theNewSIMC.SampGroup.Samps[j].Analyses[m].ASDate.ToString(), "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                objAudit.AddToAuditPropertyList("AnalysisStartTime", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.DATETIME, theOldSIMC.SampGroup.Samps[j].Analyses[m].ASDate.ToShortTimeString(), theNewSIMC.SampGroup.Samps[j].Analyses[m].ASDate.ToShortTimeString(), "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                objAudit.AddToAuditPropertyList("AnalysisEndDate", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.DATETIME, theOldSIMC.SampGroup.Samps[j].Analyses[m].AEDate.ToString(), theNewSIMC.SampGroup.Samps[j].Analyses[m].AEDate.ToString(), "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                objAudit.AddToAuditPropertyList("AnalysisEndTime", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.DATETIME, theOldSIMC.SampGroup.Samps[j].Analyses[m].AEDate.ToShortTimeString(), theNewSIMC.SampGroup.Samps[j].Analyses[m].AEDate.ToShortTimeString(), "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                objAudit.AddToAuditPropertyList("MDL", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, theOldSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].MDL, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].MDL, "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                objAudit.AddToAuditPropertyList("PQL", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, theOldSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].PQL, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].PQL, "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                objAudit.AddToAuditPropertyList("Qualifier", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.STRING, theOldSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].Qualify, theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].Qualify, "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                                objAudit.AddToAuditPropertyList("DilutionFactor", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.NUMBER, theOldSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].DILFactor.ToString(), theNewSIMC.SampGroup.Samps[j].Analyses[m].Analytes[0].Results[0].DILFactor.ToString(), "SAMPLE|ANALYSIS", theNewSIMC.SampGroup.Samps[j].SampNo + "|" + theNewSIMC.SampGroup.Samps[j].Analyses[m].AnalysisCode, true);
                            }
                        }
                    }
                }
            }

            // When no per-component reasons are in session, an empty list is used, and the
            // objComponentAudit entries are not written.
            if (Session["SingleCompAuditReasons"] == null) {
                // A fresh empty list has Count 0, so the component write below is skipped.
                lstSortedAuditReasonList = new System.Collections.SortedList();
            }
            else {
                // The session value must be a SortedList. Any other type throws here, and the
                // exception is logged by the catch below, so neither audit is written.
                lstSortedAuditReasonList = (System.Collections.SortedList)Session["SingleCompAuditReasons"];
            }

            // objComponentAudit is written before objAudit. If the second write throws, the first has
            // already been recorded.
            if (lstSortedAuditReasonList.Count > 0) {
                // All objComponentAudit entries are written together with the whole reason list
                // under the "Attended" mode.
                objComponentAudit.PerformAuditForWeb(lstSortedAuditReasonList, "Attended");
            }

            if (blnDialogShow) {
                // When blnDialogShow is false, the entries queued in objAudit are discarded
                // without being written. The single reason is read from Session["AuditReason"].
                objAudit.PerformAuditForWeb(Convert.ToString(Session["AuditReason"]), "Attended", null);
            }
        }
        catch (Exception err) {
            // Errors are logged to the database at INFORMATION level as a PAGE_ERROR and are not
            // rethrown. A failed audit is therefore invisible to the page flow.
            LWPlatform.LWErrorHandler.LogErrorToDB(err, LWPlatform.Error.SECURITY_LEVEL.INFORMATION.ToString(), LWPlatform.Error.LOG_TYPE.PAGE_ERROR.ToString());
        }
    }
}

#pragma warning restore 1591
