/*
 * Copies edits from the sample results grid into the sample model kept in session, and remembers
 * per-session defaults for analysis dates, times and analyst. It also holds two lookup helpers.
 * PerformAnalysisOperations finds the analysis for the edited cell and walks that sample's grid
 * rows, copying each labelled detail row into the analysis and its first result. It then fills the
 * remaining Session "Detail_*" defaults from the first date, time or analyst row it handled, and
 * writes the model back to Session["SIMCOBJ"]. Those defaults fill blank cells on later calls, so
 * calls share state through Session and through the page fields theSIMC, theCurrentSample and
 * theAssignedAnalysis. ISExistsAnalysis tests whether a sample at an index holds an analysis code,
 * and FieldNameWithResult builds a "field : value" label from the sample's XML.
 */
using System;
using System.Linq;
using System.Web.Security;
using System.IO; 
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml;
using System.Xml.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Result_ResultEntry : System.Web.UI.Page
{
    #region "Functions"

    // Called to update properties of  analysis.
    private void PerformAnalysisOperations(int rowIndex, int colIndex, LWSIMCServer.ResultSpecs theResultSpecs, LWSIMCServer.UserInfo theUserInfo)
    {
        try
        {
            // Holds the label of the first start/end date, start/end time or analyst row met in
            // the loop; the switch after the loop uses it to choose which Session defaults to
            // refresh, and it stays empty when none of those rows is met.
            string stranalysisname = string.Empty;
            theSIMC = (LWSIMCServer.SIMC)Session["SIMCOBJ"];

            // Column 0 of every grid row holds the sample number; the loop below compares against
            // this value to know when it has left the edited sample's rows.
            string strSampNo = gridSampleRes.Rows[rowIndex].Items[0].Value.ToString();

            string strSampleNO;

            strSampleNO = gridSampleRes.Rows[rowIndex].Items[0].Value.ToString();

            LWSIMCServer.SIMC theSIMC_1 = (LWSIMCServer.SIMC)Session["SIMCOBJ"];

            LWSIMCServer.Sample theCurrentSample_1 = theSIMC_1.SampGroup.Samps.GetItem(strSampleNO);


            // Column keys are matched against the upper-cased analysis code, so a key only matches
            // when it is written in upper case; FirstOrDefault leaves the variable null when no
            // analysis of the sample matches.
            LWSIMCServer.AssignedAnalysis theAssignedAnalysis1 = theCurrentSample_1.Analyses.FirstOrDefault(theAnl1 => (theAnl1.AnalysisCode.ToUpper() == gridSampleRes.Rows[rowIndex].Items[colIndex].Column.Key));

            string strSampNo1 = gridSampleRes.Rows[rowIndex].Items[0].Value.ToString();

            theSIMC = (LWSIMCServer.SIMC)Session["SIMCOBJ"];

            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampNo1);

            // The same match is stored in the page field theAssignedAnalysis, which the loop
            // writes to; theAssignedAnalysis1 is read when an invalid value has to be restored
            // into the grid and is written once the loop leaves the sample's rows.
            theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => (theAnl1.AnalysisCode.ToUpper() == gridSampleRes.Rows[rowIndex].Items[colIndex].Column.Key));



            // With no matching analysis or no analytes, the grid edit is ignored, stranalysisname
            // stays empty, and only the model write-back at the end runs.
            if (!(theAssignedAnalysis == null) && theAssignedAnalysis.Analytes.Count > 0)
            {
                // When the first analyte already has results, the detail rows are applied to
                // Results[0]; otherwise the else branch creates the first result from the edited
                // cell.
                if (theAssignedAnalysis.Analytes[0].Results.Count > 0)
                {
                    // Captured once, so every date or time written in this call gets the same
                    // clock reading.
                    DateTime dtmCurTime = System.DateTime.Now;

                    // Rows are scanned from the edited row downward, and only the unbroken run of
                    // rows with the same sample number is handled; the first row of another sample
                    // ends the loop.
                    for (int i = rowIndex; i < gridSampleRes.Rows.Count; i++)
                    { 
                        string rowSampleNo = gridSampleRes.Rows[i].Items[0].Value.ToString();
                        if (rowSampleNo == strSampNo)
                        {
                            // Column 2 holds the row's label, compared in upper case, and selects
                            // which property of the analysis and its first result receives the
                            // value in column colIndex; labels not listed are skipped.
                            switch (Convert.ToString(gridSampleRes.Rows[i].Items[2].Value).ToUpperInvariant())
                            {
                                case "ANALYSIS START DATE":
                                    string strStartDate = Convert.ToString(gridSampleRes.Rows[i].Items[colIndex].Value);
                                    DateTime dtmStartDate;
                                    // An empty cell is not an error; it falls through to the
                                    // default handling below, and only non-empty text that
                                    // DateTime.TryParse rejects triggers the alert.
                                    if (!DateTime.TryParse(strStartDate, out dtmStartDate) && !string.IsNullOrEmpty(strStartDate))
                                    {
                                        // Startup scripts registered with the same type and key
                                        // "Information" are only emitted once per response, so
                                        // only the first invalid-value alert in a request reaches
                                        // the browser.
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12525, "Please enter valid Analysis start date") + "');", true);
                                        if (theAssignedAnalysis1 != null && theAssignedAnalysis1.Analytes[0].Results.Count > 0)
                                        {

                                            // The rejected text is overwritten with the stored
                                            // start date, so the Session write below records the
                                            // restored value rather than the bad input.
                                            gridSampleRes.Rows[i].Items[colIndex].Value = theAssignedAnalysis1.ASDate.ToShortDateString();
                                        }
                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(strStartDate))
                                        {
                                            // A blank cell takes the last start date remembered in
                                            // this session, or today's date when none has been
                                            // remembered yet.
                                            if (Session["Detail_StartDate"] == null)
                                                strStartDate = DateTime.Now.ToShortDateString();
                                            else
                                                strStartDate = Convert.ToString(Session["Detail_StartDate"]);
                                        }



                                        // The typed date gets the current clock time attached, so
                                        // a start date entry replaces any earlier time of day; the
                                        // analysis and its first result receive the same value.
                                        theAssignedAnalysis.ASDate = Convert.ToDateTime(strStartDate + " " + dtmCurTime.ToShortTimeString());

                                        theAssignedAnalysis.Analytes[0].Results[0].StartDate = Convert.ToDateTime(strStartDate + " " + dtmCurTime.ToShortTimeString());
                                    }

                                    // Remembers the cell text as the default for the next blank
                                    // start date cell.
                                    Session["Detail_StartDate"] = gridSampleRes.Rows[i].Items[colIndex].Value.ToString();
                                    if (stranalysisname == string.Empty)
                                        stranalysisname = "ANALYSIS START DATE";


                                    break;
                                case "ANALYSIS START TIME":
                                    string strStartTime = Convert.ToString(gridSampleRes.Rows[i].Items[colIndex].Value);
                                    DateTime dtmStartTime;
                                    if (!DateTime.TryParse(strStartTime, out dtmStartTime) && !string.IsNullOrEmpty(strStartTime))
                                    {

                                        ScriptManager.RegisterStartupScript(this, GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12527, "Please enter valid Analysis start time") + "');", true);
                                        if (theAssignedAnalysis1 != null && theAssignedAnalysis1.Analytes[0].Results.Count > 0)
                                        {

                                            gridSampleRes.Rows[i].Items[colIndex].Value = theAssignedAnalysis1.ASDate.ToShortTimeString();
                                        }
                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(strStartTime))
                                        {
                                            if (Session["Detail_StartTime"] == null)
                                                strStartTime = DateTime.Now.ToShortTimeString();
                                            else
                                                strStartTime = Convert.ToString(Session["Detail_StartTime"]);
                                        }

                                        // When ASDate still holds the SIMC.minDate sentinel, the
                                        // typed time is joined to today's date; otherwise it is
                                        // joined to the existing start date, keeping the day and
                                        // replacing the time.
                                        theAssignedAnalysis.ASDate = theAssignedAnalysis.ASDate.ToShortDateString() == LWSIMCServer.SIMC.minDate.ToShortDateString() ? Convert.ToDateTime(dtmCurTime.ToShortDateString() + " " + strStartTime) : Convert.ToDateTime(theAssignedAnalysis.ASDate.ToShortDateString() + " " + strStartTime);
                                        // ASDate has just been updated, so this second test sees
                                        // the new value; both branches produce the same date and
                                        // time that was just stored in ASDate.
                                        theAssignedAnalysis.Analytes[0].Results[0].StartDate = theAssignedAnalysis.ASDate.ToShortDateString() == LWSIMCServer.SIMC.minDate.ToShortDateString() ? Convert.ToDateTime(dtmCurTime.ToShortDateString() + " " + strStartTime) : Convert.ToDateTime(theAssignedAnalysis.ASDate.ToShortDateString() + " " + strStartTime);
                                    }
                                    Session["Detail_StartTime"] = gridSampleRes.Rows[i].Items[colIndex].Value.ToString();
                                    if (stranalysisname == string.Empty)
                                        stranalysisname = "ANALYSIS START TIME";
                                    break;
                                case "ANALYSIS END DATE":
                                    string strEndDate = Convert.ToString(gridSampleRes.Rows[i].Items[colIndex].Value);
                                    DateTime dtmEndDate;

                                    // Same rules as the start date row: empty input falls through
                                    // to defaults, unparsable non-empty input raises the alert and
                                    // restores the stored end date.
                                    if (!DateTime.TryParse(strEndDate, out dtmEndDate) && !string.IsNullOrEmpty(strEndDate))
                                    {
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12526, "Please enter valid Analysis end date") + "');", true);
                                        if (theAssignedAnalysis1 != null && theAssignedAnalysis1.Analytes[0].Results.Count > 0)
                                        {

                                            gridSampleRes.Rows[i].Items[colIndex].Value = theAssignedAnalysis1.AEDate.ToShortDateString();
                                        }
                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(strEndDate))
                                        {
                                            if (Session["Detail_EndDate"] == null)
                                                strEndDate = DateTime.Now.ToShortDateString();
                                            else
                                                strEndDate = Convert.ToString(Session["Detail_EndDate"]);

                                        }

                                        // Like the start date, the end date gets the current clock
                                        // time appended and is written to both the analysis and
                                        // its first result.
                                        theAssignedAnalysis.AEDate = Convert.ToDateTime(strEndDate + " " + dtmCurTime.ToShortTimeString());

                                        theAssignedAnalysis.Analytes[0].Results[0].EndDate = Convert.ToDateTime(strEndDate + " " + dtmCurTime.ToShortTimeString());
                                    }
                                    Session["Detail_EndDate"] = gridSampleRes.Rows[i].Items[colIndex].Value.ToString();
                                    if (stranalysisname == string.Empty)
                                        stranalysisname = "ANALYSIS END DATE";
                                    break;
                                case "ANALYSIS END TIME":
                                    string strEndTime = Convert.ToString(gridSampleRes.Rows[i].Items[colIndex].Value);
                                    DateTime dtmEndTime;

                                    // Same validation as the start time row, restoring the time
                                    // part of the stored end date on bad input.
                                    if (!DateTime.TryParse(strEndTime, out dtmEndTime) && !string.IsNullOrEmpty(strEndTime))
                                    {
                                        ScriptManager.RegisterStartupScript(this, GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12528, "Please enter valid Analysis end time") + "');", true);
                                        if (theAssignedAnalysis1 != null && theAssignedAnalysis1.Analytes[0].Results.Count > 0)
                                        {
                                            gridSampleRes.Rows[i].Items[colIndex].Value = theAssignedAnalysis1.AEDate.ToShortTimeString();
                                        }
                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(strEndTime))
                                        {
                                            if (Session["Detail_EndTime"] == null)
                                                strEndTime = DateTime.Now.ToShortTimeString();
                                            else
                                                strEndTime = Convert.ToString(Session["Detail_EndTime"]);
                                        }

                                        // Mirrors the start time logic: a sentinel end date is
                                        // replaced by today's date, otherwise the existing end
                                        // date keeps its day and takes the new time.
                                        theAssignedAnalysis.AEDate = theAssignedAnalysis.AEDate.ToShortDateString() == LWSIMCServer.SIMC.minDate.ToShortDateString() ? Convert.ToDateTime(dtmCurTime.ToShortDateString() + " " + strEndTime) : Convert.ToDateTime(theAssignedAnalysis.AEDate.ToShortDateString() + " " + strEndTime);
                                        theAssignedAnalysis.Analytes[0].Results[0].EndDate = theAssignedAnalysis.AEDate.ToShortDateString() == LWSIMCServer.SIMC.minDate.ToShortDateString() ? Convert.ToDateTime(dtmCurTime.ToShortDateString() + " " + strEndTime) : Convert.ToDateTime(theAssignedAnalysis.AEDate.ToShortDateString() + " " + strEndTime);
                                    }

                                    Session["Detail_EndTime"] = gridSampleRes.Rows[i].Items[colIndex].Value.ToString();

                                    if (stranalysisname == string.Empty)
                                        stranalysisname = "ANALYSIS END TIME";
                                    break;
                                case "ANALYST INITIALS":
                                    // A typed value wins; a blank cell falls back to the session's
                                    // last analyst, and then to the page's strUserInitial.
                                    if (!string.IsNullOrEmpty(gridSampleRes.Rows[i].Items[colIndex].Value.ToString()))
                                    {
                                        theAssignedAnalysis.Analyst = Convert.ToString(gridSampleRes.Rows[i].Items[colIndex].Value);
                                        theAssignedAnalysis.Analytes[0].Results[0].Analyst = Convert.ToString(gridSampleRes.Rows[i].Items[colIndex].Value);
                                    }
                                    else
                                    {
                                        if (Session["Detail_Analyst"] != null)
                                        {
                                            theAssignedAnalysis.Analyst = Convert.ToString(Session["Detail_Analyst"]);
                                            theAssignedAnalysis.Analytes[0].Results[0].Analyst = Convert.ToString(Session["Detail_Analyst"]);
                                        }
                                        else
                                        {
                                            theAssignedAnalysis.Analyst = strUserInitial;
                                            theAssignedAnalysis.Analytes[0].Results[0].Analyst = strUserInitial;
                                        }
                                    }

                                    // Stores the analyst actually applied, not the raw cell text,
                                    // so a blank cell does not clear the remembered default.
                                    Session["Detail_Analyst"] = theAssignedAnalysis.Analyst;

                                    if (stranalysisname == string.Empty)
                                        stranalysisname = "ANALYST INITIALS";
                                    break;
                                // These rows copy the cell straight into the first result with no
                                // validation or fallback, and they do not set stranalysisname.
                                case "SECONDARY RESULT":

                                    theAssignedAnalysis.Analytes[0].Results[0].Result2 = Convert.ToString(gridSampleRes.Rows[i].Items[colIndex].Value);
                                    break;
                                case "QUALIFIER":

                                    theAssignedAnalysis.Analytes[0].Results[0].Qualify = Convert.ToString(gridSampleRes.Rows[i].Items[colIndex].Value);
                                    break;
                                case "DILUTION FACTOR":

                                    theAssignedAnalysis.Analytes[0].Results[0].DILFactor = Convert.ToDouble(gridSampleRes.Rows[i].Items[colIndex].Value);
                                    break;
                                case "ANALYSIS MDL":

                                    theAssignedAnalysis.Analytes[0].Results[0].MDL = Convert.ToString(gridSampleRes.Rows[i].Items[colIndex].Value);
                                    break;
                                case "METHOD PQL":

                                    theAssignedAnalysis.Analytes[0].Results[0].PQL = Convert.ToString(gridSampleRes.Rows[i].Items[colIndex].Value);
                                    break;


                                case "RESULT":

                                    // Editing the result row only moves a not-started analysis to
                                    // started; any other status is left as it is.
                                    if (theAssignedAnalysis.Status.Equals(LWSIMCServer.AnalysisStatus.AN_NONSTARTED))
                                        theAssignedAnalysis.Status = LWSIMCServer.AnalysisStatus.AN_STARTED;
                                    break;

                            }

                        }
                        else
                        {
                            // On reaching the first row of another sample, the start and end dates
                            // are copied into theAssignedAnalysis1, with the current time used
                            // wherever the SIMC.minDate sentinel is still set. This step does not
                            // run when the sample's rows reach the end of the grid.
                            theAssignedAnalysis1.ASDate = theAssignedAnalysis.ASDate == LWSIMCServer.SIMC.minDate ? dtmCurTime : theAssignedAnalysis.ASDate;
                            theAssignedAnalysis1.AEDate = theAssignedAnalysis.AEDate == LWSIMCServer.SIMC.minDate ? dtmCurTime : theAssignedAnalysis.AEDate;
                            theAssignedAnalysis1.Analytes[0].Results[0].StartDate = theAssignedAnalysis.ASDate == LWSIMCServer.SIMC.minDate ? dtmCurTime : theAssignedAnalysis.ASDate;
                            theAssignedAnalysis1.Analytes[0].Results[0].EndDate = theAssignedAnalysis.AEDate == LWSIMCServer.SIMC.minDate ? dtmCurTime : theAssignedAnalysis.AEDate;
                            // Leaves the for loop, not only the switch, since the rows of the
                            // edited sample have ended.
                            break;
                        }

                    }
                }
                else
                 {
                     // The first result of the first analyte is created from the edited cell's
                     // value, with the analyst set to strUserInitial and the given result specs
                     // and user info. The analysis is then marked started, with start and end
                     // dates set to now.
                     theAssignedAnalysis.Analytes[0].Results.Add(gridSampleRes.Rows[rowIndex].Items[colIndex].Value.ToString(), "", "", "", 0, "", DateTime.Now, "", 0, DateTime.Now, "", 0, "", DateTime.Now, DateTime.Now, strUserInitial, "", "", "", "", "", "REPL_001", theResultSpecs, theUserInfo);
                    theAssignedAnalysis.Status = LWSIMCServer.AnalysisStatus.AN_STARTED;
                    theAssignedAnalysis.ASDate = DateTime.Now;
                    theAssignedAnalysis.AEDate = DateTime.Now;
                }
            }

            // Once the loop has stored the value of the row that was met first, this switch
            // refreshes the other Detail defaults from the updated analysis. Dates still at the
            // SIMC.minDate sentinel are replaced by the current date and time, so later blank
            // cells in this session get consistent values.
            switch (stranalysisname)
            {

                // The start date row already stored Detail_StartDate in the loop, so only the
                // analyst, the start time and both end values are refreshed here.
                case "ANALYSIS START DATE":
                    Session["Detail_Analyst"] = theAssignedAnalysis.Analyst;
                    Session["Detail_StartTime"] = theAssignedAnalysis.ASDate.ToShortTimeString();
                    if (theAssignedAnalysis.AEDate == LWSIMCServer.SIMC.minDate)
                    {
                        Session["Detail_EndDate"] = DateTime.Now.ToShortDateString();
                        Session["Detail_EndTime"] = DateTime.Now.ToShortTimeString();
                    }
                    else
                    {
                        Session["Detail_EndDate"] = theAssignedAnalysis.AEDate.ToShortDateString();
                        Session["Detail_EndTime"] = theAssignedAnalysis.AEDate.ToShortTimeString();
                    }
                    break;
                case "ANALYSIS START TIME":
                    Session["Detail_Analyst"] = theAssignedAnalysis.Analyst;
                    Session["Detail_StartDate"] = theAssignedAnalysis.ASDate.ToShortDateString();
                    if (theAssignedAnalysis.AEDate == LWSIMCServer.SIMC.minDate)
                    {
                        Session["Detail_EndDate"] = DateTime.Now.ToShortDateString();
                        Session["Detail_EndTime"] = DateTime.Now.ToShortTimeString();
                    }
                    else
                    {
                        Session["Detail_EndDate"] = theAssignedAnalysis.AEDate.ToShortDateString();
                        Session["Detail_EndTime"] = theAssignedAnalysis.AEDate.ToShortTimeString();
                    }
                    break;
                // Detail_EndDate was stored in the loop; the end time is taken from AEDate without
                // the sentinel check, because the end date row has just set AEDate to a real
                // value.
                case "ANALYSIS END DATE":
                    Session["Detail_Analyst"] = theAssignedAnalysis.Analyst;
                    if (theAssignedAnalysis.ASDate == LWSIMCServer.SIMC.minDate)
                    {
                        Session["Detail_StartDate"] = DateTime.Now.ToShortDateString();
                        Session["Detail_StartTime"] = DateTime.Now.ToShortTimeString();
                    }
                    else
                    {
                        Session["Detail_StartDate"] = theAssignedAnalysis.ASDate.ToShortDateString();
                        Session["Detail_StartTime"] = theAssignedAnalysis.ASDate.ToShortTimeString();
                    }
                    Session["Detail_EndTime"] = theAssignedAnalysis.AEDate.ToShortTimeString();
                    break;
                // Detail_EndTime was stored in the loop; the end date comes from AEDate, which the
                // end time row has just set.
                case "ANALYSIS END TIME":
                    Session["Detail_Analyst"] = theAssignedAnalysis.Analyst;
                    if (theAssignedAnalysis.ASDate == LWSIMCServer.SIMC.minDate)
                    {
                        Session["Detail_StartDate"] = DateTime.Now.ToShortDateString();
                        Session["Detail_StartTime"] = DateTime.Now.ToShortTimeString();
                    }
                    else
                    {
                        Session["Detail_StartDate"] = theAssignedAnalysis.ASDate.ToShortDateString();
                        Session["Detail_StartTime"] = theAssignedAnalysis.ASDate.ToShortTimeString();
                    }
                    Session["Detail_EndDate"] = theAssignedAnalysis.AEDate.ToShortDateString();
                    break;
                // Detail_Analyst was stored in the loop, so both start and end values are
                // refreshed here, each with its own sentinel check.
                case "ANALYST INITIALS":

                    if (theAssignedAnalysis.ASDate == LWSIMCServer.SIMC.minDate)
                    {
                        Session["Detail_StartDate"] = DateTime.Now.ToShortDateString();
                        Session["Detail_StartTime"] = DateTime.Now.ToShortTimeString();
                    }
                    else
                    {
                        Session["Detail_StartDate"] = theAssignedAnalysis.ASDate.ToShortDateString();
                        Session["Detail_StartTime"] = theAssignedAnalysis.ASDate.ToShortTimeString();
                    }
                    if (theAssignedAnalysis.AEDate == LWSIMCServer.SIMC.minDate)
                    {
                        Session["Detail_EndDate"] = DateTime.Now.ToShortDateString();
                        Session["Detail_EndTime"] = DateTime.Now.ToShortTimeString();
                    }
                    else
                    {
                        Session["Detail_EndDate"] = theAssignedAnalysis.AEDate.ToShortDateString();
                        Session["Detail_EndTime"] = theAssignedAnalysis.AEDate.ToShortTimeString();
                    }
                    break;
            }

            // Puts the model back into session so the next request sees these changes.
            Session["SIMCOBJ"] = theSIMC;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Returns true when the sample at position ind_SampNo in the page's theSIMC already has an
    /// analysis whose code equals Analysis. The index must be valid for SampGroup.Samps.
    /// </summary>
    private bool ISExistsAnalysis(int ind_SampNo, string Analysis)
    {
        try
        {
            for (var i = 0; i < theSIMC.SampGroup.Samps[ind_SampNo].Analyses.Count; i++)
            {
                // String.CompareTo uses a case-sensitive comparison under the current culture, so
                // only codes that match in case count; the scan stops at the first match.
                if (theSIMC.SampGroup.Samps[ind_SampNo].Analyses[i].AnalysisCode.CompareTo(Analysis) == 0)
                    return true;
            }


            return false;
        }

        catch (Exception ex)
        {
            throw ex;
        }
    }

    // This function is called to get the manual data entry information for sample no and user fields and concatinate the result.
    private string FieldNameWithResult(string SampleNo, string CriteriaCode,string DBType,LWSIMCServer.SIMC theSIMC)
    {
        try
        {
            string strMDResult;
            string strSampNo;
            strSampNo = SampleNo;
            ResultTemplateClass theResultTemplateClass = new ResultTemplateClass();
            string strFieldName;
            // The field name is looked up by ResultTemplateClass from the database type, the
            // page's DBName and the criteria code; the same name is used below as the XML
            // attribute name.
            strFieldName = theResultTemplateClass.GetFieldNameSampleNSuserFlds(DBType, DBName, CriteriaCode);
            strMDResult=strFieldName;

            // The theSIMC parameter, not the page field, is serialized to XML and parsed into an
            // XElement tree so that its samples can be queried with LINQ to XML.
            using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new System.IO.StringReader(theSIMC.SaveAsXML()),
                       new XmlReaderSettings()))
            {
                var xRoot = XElement.Load(reader);

                // A SAMPLE element without the SAMPNO attribute casts to null and never matches; a
                // matching element without the field attribute yields null, which appends " : "
                // with nothing after it.
                var value = from ele in xRoot.Descendants("SAMPLE")
                            where (string)ele.Attribute("SAMPNO") == strSampNo
                            select (string)ele.Attribute(strFieldName);

                foreach (var item in value)
                {
                    // Each matching sample adds its own " : value" segment, so duplicate sample
                    // numbers in the XML produce several segments.
                    strMDResult = strMDResult + " : " + item;
                }

                return strMDResult;
            }

        }
        catch (Exception ex)
        {

            throw ex;
        }
    }
    #endregion
}
