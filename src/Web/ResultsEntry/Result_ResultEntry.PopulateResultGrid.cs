/*
 * Builds the result-entry grid for a set of samples on the result entry page. The grid is a
 * DataTable with one block of rows per sample and one column per analysis code. The template's
 * header item codes and result item codes set how many rows each block has and label those rows.
 * Cell values come from the sample objects in the SIMC argument. The method reads the analysis
 * list from Session["AllAnalysis"], writes the block height to Session["MaxValue"] and the
 * intMaxValue field, and passes the finished table to AddingFrozenColumns.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

public partial class Result_ResultEntry : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

    /// <summary>
    /// Samples are matched by index: SamplesArray[j] is paired with theSIMC.SampGroup.Samps[j], so
    /// both lists must hold the same samples in the same order, and Samps needs at least as many
    /// entries as SamplesArray.
    /// </summary>
    private void PopulateResultGrid(string strTemplateName, System.Collections.Generic.List<string> SamplesArray, LWSIMCServer.SIMC theSIMC) {
        try {
            // Carries "a result was found" from one analyte to the next within one analysis, so a
            // later analyte with an empty result still reports "-Done-". It is reset after every
            // analysis checked.
            bool IsDone = false;
            // If the session holds no analysis list, this cast yields null and the Count check
            // below throws.
            System.Collections.Generic.List<string> AllAnalysis = ((System.Collections.Generic.List<string>)(Session["AllAnalysis"]));
            ResultTemplateClass objResultTemplateClass = new ResultTemplateClass();
            System.Collections.Generic.List<string> ItemCodeArray = new System.Collections.Generic.List<string>();
            // Header item codes supply the UserInfo text for rows 1 and onward of each sample
            // block.
            ItemCodeArray = objResultTemplateClass.GetItemCodesFromXML(DBName, DBType, strTemplateName, "SampleHeaderItem", "ItemCode");
            System.Collections.Generic.List<string> AnlCodeArray = new System.Collections.Generic.List<string>();
            // Result item codes supply the AnlCode labels for rows 1 and onward, and those labels
            // choose which value each analysis cell shows.
            AnlCodeArray = objResultTemplateClass.GetItemCodesFromXML(DBName, DBType, strTemplateName, "SCResultItem", "ItemCode");
            System.Data.DataTable dt = new System.Data.DataTable("Result");
            // Single-element key array; it receives the SrNo column once that column exists.
            System.Data.DataColumn[] cols = new System.Data.DataColumn[1];//For creating Primary key Column
            System.Data.DataColumn custNo = new System.Data.DataColumn("SAMPNO");
            dt.Columns.Add(custNo);
            System.Data.DataColumn fieldNameColumn = new System.Data.DataColumn("UserInfo");
            System.Data.DataColumn fieldCodeColumn = new System.Data.DataColumn("AnlCode");
            dt.Columns.Add(fieldNameColumn);
            dt.Columns.Add(fieldCodeColumn);
            // With no analyses there are no data columns, so the method only shows an alert and
            // never builds or binds the table.
            if ((AllAnalysis.Count > 0)) {
                int i;
                for (i = 0; (i < AllAnalysis.Count); i = (i + 1)) {
                    // Analysis codes starting with "@" get a column only when
                    // ShowContainerTestAvailable accepts them. Every other code always gets a
                    // column.
                    if (AllAnalysis[i].StartsWith("@", StringComparison.OrdinalIgnoreCase)) {
                        if (ShowContainerTestAvailable(AllAnalysis[i])) {
                            System.Data.DataColumn TestContainerColumn = new System.Data.DataColumn(AllAnalysis[i].ToString());
                            dt.Columns.Add(TestContainerColumn);
                        }
                    }
                    else {
                        System.Data.DataColumn column = new System.Data.DataColumn(AllAnalysis[i].ToString());
                        dt.Columns.Add(column);
                    }
                }
                // SrNo is added after all analysis columns and serves as the primary key, because
                // SAMPNO repeats on every row of a block.
                System.Data.DataColumn srNoColumn = new System.Data.DataColumn("SrNo");
                cols[0] = srNoColumn;
                dt.Columns.Add(srNoColumn);
                dt.PrimaryKey = cols;
                // Block height is the longer of the two template lists. For example, 3 header
                // items and 5 result items give 5 rows per sample.
                intMaxValue = Math.Max(ItemCodeArray.Count, AnlCodeArray.Count);
                Session["MaxValue"] = intMaxValue;
                // Counts across all samples, not per block, so keys stay unique. With 2 samples
                // and blocks of 4, SrNo runs 1 to 8, and the second sample's first row gets 5.
                int srNoColumnValue = 1;
                for (int j = 0; (j < SamplesArray.Count); j = (j + 1)) {
                    //Adding rows
                    for (int p = 0; (p < intMaxValue); p = (p + 1)) {
                        System.Data.DataRow row = dt.NewRow();
                        // Columns are visited in the order they were added, so AnlCode is filled
                        // before any analysis column. The switch on the label further down depends
                        // on that order.
                        foreach (System.Data.DataColumn col in dt.Columns) {
                            if ((col.ColumnName.ToString() == "SAMPNO")) {
                                // Every row of the block carries the sample number, whatever its
                                // position.
                                row[col.ColumnName] = SamplesArray[j].ToString();
                            }
                            // Row 0 of each block is the summary row: it shows the sample number,
                            // a localized "Result" label and each analysis's status or main
                            // result.
                            if ((p == 0)) {
                                if ((col.ColumnName.ToString() == "UserInfo")) {
                                    row[col.ColumnName] = SamplesArray[j].ToString();
                                }
                                else {
                                    if ((col.ColumnName.ToString() == "AnlCode")) {
                                        row[col.ColumnName] = LWBusinessLayer.I18N.GetLocalText(11733, "Result");
                                    }
                                    else {
                                        int k;
                                        // Looks for the sample's analysis whose code equals the
                                        // column name. If none matches, the cell stays DBNull.
                                        for (k = 0; (k < theSIMC.SampGroup.Samps[j].Analyses.Count); k = (k + 1)) {
                                            if ((theSIMC.SampGroup.Samps[j].Analyses[k].AnalysisCode.ToString() == col.ColumnName.ToString())) {
                                                // Prefixed columns show no raw result on the summary
                                                // row. "$" and "!" get a Done/Pending status and "#"
                                                // stays blank.
                                                if ((col.ColumnName.ToString().StartsWith("#") || col.ColumnName.ToString().StartsWith("$") || col.ColumnName.ToString().StartsWith("!"))) {
                                                    if ((col.ColumnName.ToString().StartsWith("$") || col.ColumnName.ToString().StartsWith("!"))) {
                                                        int l;
                                                        // Each analyte overwrites the same cell, so the
                                                        // value left is the one set by the last analyte. An
                                                        // analyte with no results at all sets "-Pending-"
                                                        // even after an earlier analyte was done.
                                                        for (l = 0; (l < theSIMC.SampGroup.Samps[j].Analyses[k].Analytes.Count); l = (l + 1)) {
                                                            if ((theSIMC.SampGroup.Samps[j].Analyses[k].Analytes[l].Results.Count > 0)) {
                                                                if ((string.IsNullOrEmpty(theSIMC.SampGroup.Samps[j].Analyses[k].Analytes[l].Results[0].Result) == false)) {
                                                                    row[col.ColumnName] = "-Done-";
                                                                    IsDone = true;
                                                                }
                                                                else {
                                                                    // An empty result still counts as done if an earlier
                                                                    // analyte of this analysis had one. For example,
                                                                    // analytes "5.2" then "" give "-Done-".
                                                                    if ((IsDone == true)) {
                                                                        row[col.ColumnName] = "-Done-";
                                                                    }
                                                                    else {
                                                                        row[col.ColumnName] = "-Pending-";
                                                                    }
                                                                }
                                                            }
                                                            else {
                                                                row[col.ColumnName] = "-Pending-";
                                                            }
                                                        }
                                                    }
                                                    else {
                                                        row[col.ColumnName] = string.Empty;
                                                    }
                                                }
                                                else {
                                                    // Plain analysis codes show the first analyte's
                                                    // first result. If there is no analyte or no result,
                                                    // the cell is left DBNull.
                                                    if (((theSIMC.SampGroup.Samps[j].Analyses[k].Analytes.Count > 0) 
                                                                && (theSIMC.SampGroup.Samps[j].Analyses[k].Analytes[0].Results.Count > 0))) {
                                                        row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].Analytes[0].Results[0].Result;
                                                    }
                                                }
                                            }
                                            // Clearing the flag after each analysis keeps a done
                                            // status from carrying into the next analysis.
                                            IsDone = false;
                                        }
                                    }
                                }
                            }
                            else {
                                // Rows 1 and onward are detail rows, driven by the template item
                                // at position p.
                                if ((col.ColumnName.ToString() == "UserInfo")) {
                                    // The shorter template list leaves its cells empty in the
                                    // extra rows. With 3 header items and 5 rows, UserInfo is
                                    // DBNull in rows 3 and 4.
                                    if ((ItemCodeArray.Count > p)) {
                                        row[fieldNameColumn] = FieldNameWithResult(SamplesArray[j].ToString(), ItemCodeArray[p].ToString(), DBType, theSIMC);
                                    }
                                }
                                else {
                                    if ((col.ColumnName.ToString() == "AnlCode")) {
                                        if ((AnlCodeArray.Count > p)) {
                                            // This label is read back by the switch below to
                                            // decide what each analysis cell in the row holds.
                                            row[fieldCodeColumn] = objResultTemplateClass.GetFieldNameResults(AnlCodeArray[p].ToString());
                                        }
                                    }
                                    else {
                                        int k;
                                        for (k = 0; (k < theSIMC.SampGroup.Samps[j].Analyses.Count); k = (k + 1)) {
                                            if ((theSIMC.SampGroup.Samps[j].Analyses[k].AnalysisCode.ToString() == col.ColumnName.ToString())) {
                                                // On detail rows only "#" columns are forced blank.
                                                // "$" and "!" columns fall through to the label
                                                // switch like plain codes.
                                                if ((col.ColumnName.ToString().StartsWith("#"))) {
                                                    row[col.ColumnName] = string.Empty;
                                                }
                                                else {
                                                    // Without an analyte that has a result, the cell
                                                    // stays DBNull, even for labels that only use the
                                                    // analysis dates.
                                                    if (((theSIMC.SampGroup.Samps[j].Analyses[k].Analytes.Count > 0) 
                                                                && (theSIMC.SampGroup.Samps[j].Analyses[k].Analytes[0].Results.Count > 0))) {
                                                        // When AnlCodeArray has no entry for this row, the
                                                        // label cell is DBNull, which reads as an empty
                                                        // string and lands in the default (blank) case.
                                                        switch (row[fieldCodeColumn].ToString()) {
                                                            case "Analysis start date":
                                                                // A start date equal to SIMC.minDate counts as unset
                                                                // and is shown blank. The time and end-date cases
                                                                // below follow the same rule.
                                                                if (theSIMC.SampGroup.Samps[j].Analyses[k].ASDate.ToShortDateString() == LWSIMCServer.SIMC.minDate.ToShortDateString())
                                                                    row[col.ColumnName] = string.Empty;
                                                                else
                                                                    row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].ASDate.ToShortDateString();
                                                                break;
                                                            case "Analysis start time":
                                                                if (theSIMC.SampGroup.Samps[j].Analyses[k].ASDate.ToShortTimeString() == LWSIMCServer.SIMC.minDate.ToShortTimeString())
                                                                    row[col.ColumnName] = string.Empty;
                                                                else
                                                                    row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].ASDate.ToShortTimeString();
                                                                break;
                                                            case "Analysis end date":
                                                                if (theSIMC.SampGroup.Samps[j].Analyses[k].AEDate.ToShortDateString() == LWSIMCServer.SIMC.minDate.ToShortDateString())
                                                                    row[col.ColumnName] = string.Empty;
                                                                else
                                                                    row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].AEDate.ToShortDateString();
                                                                break;
                                                            case "Analysis end time":
                                                                if (theSIMC.SampGroup.Samps[j].Analyses[k].AEDate.ToShortTimeString() == LWSIMCServer.SIMC.minDate.ToShortTimeString())
                                                                    row[col.ColumnName] = string.Empty;
                                                                else
                                                                    row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].AEDate.ToShortTimeString();
                                                                break;
                                                            // MDL, PQL, analyst, dilution factor, qualifier and
                                                            // secondary result all come from the first analyte's
                                                            // first result, whatever other analytes hold.
                                                            case "Analysis MDL":
                                                                row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].Analytes[0].Results[0].MDL;
                                                                break;
                                                            case "Analysis due date (RO)":
                                                                // The due date is shown through DateTime.ToString
                                                                // with no minDate check, so an unset value still
                                                                // prints as a date.
                                                                row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].DueDate.ToString();
                                                                break;
                                                            case "Analyst assigned to (RO)":
                                                                row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].AssignedAnalyst;
                                                                break;
                                                            case "Instruments assigned to(RO)":
                                                                row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].AssignedInstr;
                                                                break;
                                                            case "PAM reporting limit (RO)":
                                                                row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].PAMLimits.ToString();
                                                                break;
                                                            case "Validated indicator(RO)":
                                                                row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].Validator;
                                                                break;
                                                            case "Analyst initials":
                                                                // Analyst initials are shown in upper case.
                                                                row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].Analytes[0].Results[0].Analyst.ToUpper();
                                                                break;
                                                            case "Dilution factor":
                                                                row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].Analytes[0].Results[0].DILFactor.ToString();
                                                                break;
                                                            case "Method PQL":
                                                                row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].Analytes[0].Results[0].PQL;
                                                                break;
                                                            case "PAM dilution factor":
                                                                // PAM dilution factor is always shown blank.
                                                                row[col.ColumnName] = string.Empty;
                                                                break;
                                                            case "Qualifier":
                                                                row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].Analytes[0].Results[0].Qualify;
                                                                break;
                                                            case "Secondary result":
                                                                row[col.ColumnName] = theSIMC.SampGroup.Samps[j].Analyses[k].Analytes[0].Results[0].Result2;
                                                                break;
                                                            default:
                                                                // Any label not listed here shows a blank cell for
                                                                // every analysis column.
                                                                row[col.ColumnName] = string.Empty;
                                                                break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The key is set after all columns are filled, and the counter only moves
                        // on once the row has been added.
                        row["SrNo"] = srNoColumnValue;
                        dt.Rows.Add(row);
                        srNoColumnValue++;
                    }
                }
                // Runs once, after every sample block is in the table. If there are no samples or
                // zero template items, it gets an empty table.
                AddingFrozenColumns(dt);
            }
            else {
                // The message text is built into a script literal and shown to the user as a
                // browser alert when the page loads.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12374, "No analyses were loaded for result entry") + "');", true);
            }
        }
        catch (Exception ex) {
            // All exceptions are passed back to the caller unchanged in type. The method itself
            // does no recovery.
            throw ex;
        }
    }
}
