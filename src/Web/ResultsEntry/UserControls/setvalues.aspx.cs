/*
 * Walks the user through the criteria rows kept in Session["DtCriteria"], one step per postback,
 * so they can choose values for each row. For each step the page shows one of three panels: a grid
 * of distinct values, a date panel filled with the field's min and max, or a set of status
 * checkboxes. The panel depends on the row's code column and type column. FillValueGrid,
 * GetDateValues and AvailableSampleStatus build FROM and WHERE text from the clauses saved for
 * earlier rows and store it in Session["strAllTable"] and Session["strAllCriteria"].
 * UpdateCriteriaDataTable reads that text back, counts matches for the user's choice and, when
 * there are any, writes the new clause into the current row. Session["CriteriaSQL"] holds the
 * 1-based step, which btnExecute_Click advances and which turns the button text to "Execute" on
 * the last step.
 */
#region "Namespaces"

using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using LWPlatform;
using System.Globalization;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Data;
using CommonFunctions = LWBusinessLayer.CommonFunctions;


#endregion "Namespaces"

#region "Class"

public partial class SampleDialog_SetValues : System.Web.UI.Page
{

    #region "Variable Declaration"

    /// <summary>
    /// Holds the SQL most recently built by any method, so each catch block can attach it to the
    /// exception under the "LASTSQL" key before rethrowing.
    /// </summary>
    private string strSQL = "";
    /// <summary>
    /// Page_Load replaces this on every request with the table from Session["DtCriteria"]. Every
    /// method reads and writes that session table. By use, column 0 is a code, 1 a table name, 2 a
    /// caption, 3 a value count, 4 the saved clause, 5 a type, 6 a keyword clause and 7 the field
    /// expression.
    /// </summary>
    private DataTable DtCriteria = new DataTable();
    /// <summary>
    /// WHERE text for the current step; each builder method resets it before appending to it.
    /// </summary>
    private string strAllCriteria = "";
    /// <summary>
    /// Assigned only in Page_Load on the first request. The private methods each read a local of
    /// the same name from Session["authenticateObject"], and that local hides this field.
    /// </summary>
    private WebAuthentication theWebAuthentication;
    /// <summary>
    /// On postbacks only UpdateCriteriaDataTable sets this. That is why btnExecute_Click calls
    /// UpdateCriteriaDataTable before FillValueGrid, GetDateValues or AvailableSampleStatus, which
    /// all query through it.
    /// </summary>
    private Database theConn;

    #endregion "Variable Declaration"

    #region "Private Methods"

    /// <summary>
    /// Fills Value Grid with Distinct value listing
    /// </summary>
    /// <param name="intRowPos"></param>
    private void FillValueGrid(int intRowPos)
    {
        // strTableName ends up as FROM text ending in "where " (or "Where "). strCompareTable is
        // the first table other than SAMPLE among rows 0 to intRowPos.
        string strTableName = string.Empty;
        string strCompareTable = string.Empty;
        string strOwnerShipCriteria = string.Empty;

        //Authenticated User Object
        WebAuthentication theWebAuthentication = (WebAuthentication)Session["authenticateObject"];

        try
        {
            // Role/user ownership and active-state clause; it is appended below only when the FROM
            // text joins ANALYSIS and ANL_LIST.
            strOwnerShipCriteria = GetAnalysisOwnership();

            // This shows the row count of whatever the grid held before the new query; it is
            // written again after BindGrid.
            LblValueCount.Text = UICommonFunctions.GetI18NString(11911, "Available values") + ": " + gridSetValues.Rows.Count.ToString();

            // Joins column 4 of every earlier row with " and " and keeps a leading "and", so the
            // text can follow the "is not null" test. For example, with intRowPos 2 and saved
            // clauses "A in ('x')" and "B in ('y')", the loop gives "and A in ('x') and B in ('y')
            // and ". Cutting at the last "and" and trimming leaves "and A in ('x') and B in
            // ('y')".
            strAllCriteria = "and ";
            for (int i = 0; i < intRowPos; i++)
            {
                strAllCriteria = strAllCriteria + DtCriteria.Rows[i].ItemArray[4].ToString() + " and ";
            }

            // With intRowPos 0 the loop adds nothing, and the bare "and " becomes an empty string.
            if (strAllCriteria != "and ")
            {
                strAllCriteria = strAllCriteria.Substring(0, strAllCriteria.LastIndexOf("and")).Trim();
            }
            else
            {
                strAllCriteria = "";
            }

            // First pass: records the first table other than SAMPLE among rows up to and including
            // the current one.
            for (int i = 0; i <= intRowPos; i++)
            {
                if (DtCriteria.Rows[i].ItemArray[1].ToString() != "SAMPLE")
                {
                    strCompareTable = DtCriteria.Rows[i].ItemArray[1].ToString();
                    strTableName = strCompareTable;
                    break;
                }
            }

            // Second pass: a second table other than SAMPLE switches to the four-table join and
            // appends ownership. Until that happens, rows with ANALPEN or ANALPER codes add their
            // ASTATUS test. The break leaves the loop at the first mismatch.
            for (int i = 0; i <= intRowPos; i++)
            {
                if (DtCriteria.Rows[i].ItemArray[1].ToString() != "SAMPLE")
                {
                    if (DtCriteria.Rows[i].ItemArray[1].ToString() != strCompareTable)
                    {
                        // The join text ends with "Where " so the query below can append "(field
                        // is not null)" directly.
                        strTableName = "SAMPLE INNER JOIN ANALYSIS ON SAMPLE.SAMPNO=ANALYSIS.SAMPNO INNER JOIN ANL_LIST ON ANALYSIS.ACODE = ANL_LIST.ACODE LEFT OUTER JOIN SUSERFLDS ON SAMPLE.SAMPNO=SUSERFLDS.SAMPNO Where ";

                        if (string.IsNullOrEmpty(strAllCriteria))
                        {
                            strAllCriteria = strOwnerShipCriteria;
                        }
                        else
                        {
                            strAllCriteria = strAllCriteria + " AND " + strOwnerShipCriteria;
                        }

                        break;
                    }
                    else
                    {
                        strTableName = strCompareTable;
                    }
                }

                // ANALPEN adds ASTATUS < 1 and ANALPER adds ASTATUS > 0. A row with one of these
                // codes adds its test once for each call, including the current row.
                if (DtCriteria.Rows[i].ItemArray[0].ToString() == "ANALPEN")
                {
                    strAllCriteria = strAllCriteria + " and (ANALYSIS.ASTATUS < 1)";
                }
                else
                {
                    if (DtCriteria.Rows[i].ItemArray[0].ToString() == "ANALPER")
                    {
                        strAllCriteria = strAllCriteria + "  and (ANALYSIS.ASTATUS > 0)";
                    }
                }
            }


            // No row up to the current one names a table other than SAMPLE, so SAMPLE is queried
            // alone.
            if (strTableName == "")
            {
                strTableName = "SAMPLE where ";
            }
            else
            {
                // Exactly one table other than SAMPLE is in use. SUSERFLDS gets a left outer join
                // to SAMPLE. Any other table gets the SAMPLE-ANALYSIS-ANL_LIST inner join together
                // with the ownership clause.
                if (strCompareTable == strTableName)
                {
                    if (strCompareTable == "SUSERFLDS")
                    {
                        strTableName = "SAMPLE LEFT OUTER JOIN SUSERFLDS ON SAMPLE.SAMPNO=SUSERFLDS.SAMPNO where ";
                    }
                    else
                    {
                        strTableName = "SAMPLE INNER JOIN ANALYSIS ON SAMPLE.SAMPNO=ANALYSIS.SAMPNO INNER JOIN ANL_LIST ON ANALYSIS.ACODE = ANL_LIST.ACODE where ";

                        if (string.IsNullOrEmpty(strAllCriteria))
                        {
                            // Prefixed with " AND " so the clause can follow the not-null test; an
                            // empty ownership string leaves the criteria empty.
                            strAllCriteria = string.IsNullOrEmpty(strOwnerShipCriteria) ? "" : " AND " + strOwnerShipCriteria;
                        }
                        else
                        {
                            strAllCriteria = strAllCriteria + " AND " + strOwnerShipCriteria;
                        }
                    }
                }
            }

            // The sample ownership string saved in ViewState on first load is appended whenever it
            // is not empty, whichever FROM text was chosen.
            if (Convert.ToString(this.ViewState["strSampleOwnershipCriteria"]) != "")
            {
                strAllCriteria = strAllCriteria + " and " + Convert.ToString(this.ViewState["strSampleOwnershipCriteria"]);
            }


            SampleDialogueClass theSampDialog = new SampleDialogueClass(theConn);

            // The distinct values are aliased to the row's caption, and that alias becomes the
            // grid column key that UpdateCriteriaDataTable uses to read checked values. For
            // example, a field F with caption "Lab" and a SAMPLE-only row gives "Select distinct F
            // AS "Lab" from SAMPLE where  (F is not null) ... order by F".
            strSQL = "Select distinct " + DtCriteria.Rows[intRowPos].ItemArray[7].ToString() + " AS \"" + DtCriteria.Rows[intRowPos].ItemArray[2].ToString() + "\" from " + strTableName + " (" + DtCriteria.Rows[intRowPos].ItemArray[7].ToString() + " is not null) " + strAllCriteria + " order by " + DtCriteria.Rows[intRowPos].ItemArray[7].ToString();

            // The text is passed through CommonFunctions.GetCommandString with the user's database
            // type before it runs.
            DataSet DtValues = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));

            // Kept in session so Page_Load can rebind the grid on each postback. ClearSessionValue
            // and the date-panel completion path in btnExecute_Click set it back to null.
            Session["QueryValues"] = DtValues;
            //sample number field does not have a distinct name in which it may be bound to a keyfield hence , it gets bound 
            //to the row clicked event hence paint the unwanted odd looking listing on the screen so the fix in setting the key fields 
            //to null
            gridSetValues.DataKeyFields = string.Empty;
            BindGrid(DtValues);

            //This line needs to be placed after the BindGrid function - otherwise the total number of rows in the gridSetValue would not be correct
            LblValueCount.Text = UICommonFunctions.GetI18NString(11911, "Available values") + ": " + gridSetValues.Rows.Count.ToString();

            // These are read by UpdateCriteriaDataTable, which puts its IN test between this FROM
            // text and this WHERE text to count matches for the choice.
            Session["strAllCriteria"] = strAllCriteria;
            Session["strAllTable"] = strTableName;

            // Header text is translated for every column except the checkbox column keyed
            // "Select".
            foreach (Infragistics.Web.UI.GridControls.GridField f in gridSetValues.Columns)
            {
                if (f.Key != "Select")
                {
                    f.Header.Text = UICommonFunctions.GetI18NString(f.Header.Text);
                }
            }
        }
        catch (Exception ex)
        {

            // Adds the last SQL to the exception only when no non-null "LASTSQL" entry exists, so
            // a value set deeper in the call chain is kept, and then rethrows.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(this.strSQL, theWebAuthentication.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(this.strSQL, theWebAuthentication.DatabaseType);
                }
            }
            throw ex;

        }

    }

    /// <summary>
    /// Bind Values to Grid
    /// </summary>
    /// <param name="DtValues"></param>
    private void BindGrid(DataSet DtValues)
    {
        // Called from FillValueGrid with a fresh result and from Page_Load with whatever
        // Session["QueryValues"] holds, which may be null.
        try
        {

            //fix for the grid not closing when run two times.
            gridSetValues.DataKeyFields = string.Empty;
            //end of fix
            if (DtValues != null && DtValues.Tables.Count > 0 && DtValues.Tables[0].Columns.Count > 0)
            {

                //The value needs to be added to the field for one occurance.
                //To check if the table has cloumn for added row, if so, don't add again,
                //if not add it.  This is to correct the re-clicking problem.
                Infragistics.Web.UI.GridControls.BoundDataField dataColumn = new Infragistics.Web.UI.GridControls.BoundDataField(true);
                // The bound column takes its name, key and header from the first result column,
                // which is the caption alias set by FillValueGrid.
                dataColumn.DataFieldName = DtValues.Tables[0].Columns[0].ColumnName;
                dataColumn.Key = DtValues.Tables[0].Columns[0].ColumnName;
                dataColumn.Header.Text = DtValues.Tables[0].Columns[0].ColumnName;

                // A column is added only when the grid has no column with this key, so rebinding
                // the same result on a postback does not add it twice. Before the add, the loop
                // removes columns from index 1 on, leaving index 0, the checkbox column.
                if (gridSetValues.Columns.FromKey(DtValues.Tables[0].Columns[0].ColumnName) == null)
                {
                    for (int c = 1; c < gridSetValues.Columns.Count; c++)
                    {
                        gridSetValues.Columns.RemoveAt(c);
                    }
                    gridSetValues.Columns.Add(dataColumn);
                }

                // Makes the value column read-only in cell editing, so only the checkbox column
                // can be changed by the user.
                Infragistics.Web.UI.GridControls.EditingColumnSetting column =
                    new Infragistics.Web.UI.GridControls.EditingColumnSetting();

                column.ColumnKey = DtValues.Tables[0].Columns[0].ColumnName;
                column.ReadOnly = true;
                gridSetValues.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Add(column);
                //setting the keyfield on the grid so that it retains the ID of the current row for selection
                gridSetValues.DataKeyFields = DtValues.Tables[0].Columns[0].ColumnName;
            }

            // The data source is assigned and bound even when DtValues is null or has no columns,
            // which happens when Session["QueryValues"] is empty.
            gridSetValues.DataSource = DtValues;
            gridSetValues.DataBind();


        }
        catch
        {
            // Rethrows unchanged; callers attach the SQL or log the error.
            throw;
        }
    }

    /// <summary>
    /// Add Sample Status 
    /// </summary>
    private void AvailableSampleStatus(int intRowPos)
    {
        WebAuthentication theWebAuthentication = (WebAuthentication)Session["authenticateObject"];
        try
        {
            // Every status checkbox starts disabled and unchecked. Only the statuses found in the
            // data are turned back on below.
            ChkAnalysisPending.Enabled = false;
            ChkValidationqueue.Enabled = false;
            ChkReportingqueue.Enabled = false;
            ChkInvoicingqueue.Enabled = false;
            ChkInactive.Enabled = false;

            ChkAnalysisPending.Checked = false;
            ChkValidationqueue.Checked = false;
            ChkReportingqueue.Checked = false;
            ChkInvoicingqueue.Checked = false;
            ChkInactive.Checked = false;

            // Builds the WHERE text the same way as FillValueGrid: it joins the earlier rows'
            // column 4 clauses with a leading "and", or uses an empty string for the first row.
            strAllCriteria = "and ";
            for (int i = 0; i < intRowPos; i++)
            {
                strAllCriteria = strAllCriteria + DtCriteria.Rows[i].ItemArray[4].ToString() + " and ";
            }

            if (strAllCriteria != "and ")
            {
                strAllCriteria = strAllCriteria.Substring(0, strAllCriteria.LastIndexOf("and")).Trim();
            }
            else
            {
                strAllCriteria = "";
            }

            if (Convert.ToString(this.ViewState["strSampleOwnershipCriteria"]) != "")
            {
                strAllCriteria = strAllCriteria + " and " + Convert.ToString(this.ViewState["strSampleOwnershipCriteria"]);
            }


            SampleDialogueClass theSampDialog = new SampleDialogueClass(theConn);
            // Queries SAMPLE alone, with no join, for the distinct values of the status field
            // under the earlier rows' clauses.
            strSQL = "Select distinct " + DtCriteria.Rows[intRowPos].ItemArray[7].ToString() + " AS \"" + DtCriteria.Rows[intRowPos].ItemArray[2].ToString() + "\" from sample where (" + DtCriteria.Rows[intRowPos].ItemArray[7].ToString() + " is not null) " + strAllCriteria;

            DataSet DtValues = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));
            // Each distinct value enables and checks its matching box; values not listed are
            // ignored. For example, results "I" and "V" leave ChkAnalysisPending and
            // ChkReportingqueue on and the other three off.
            foreach (DataRow DR in DtValues.Tables[0].Rows)
            {
                if (Convert.ToString(DR.ItemArray[0]) == "I")
                {
                    ChkAnalysisPending.Enabled = true;
                    ChkAnalysisPending.Checked = true;
                }
                if (Convert.ToString(DR.ItemArray[0]) == "C")
                {
                    ChkValidationqueue.Enabled = true;
                    ChkValidationqueue.Checked = true;
                }
                if (Convert.ToString(DR.ItemArray[0]) == "V")
                {
                    ChkReportingqueue.Enabled = true;
                    ChkReportingqueue.Checked = true;
                }
                if (Convert.ToString(DR.ItemArray[0]) == "R")
                {
                    ChkInvoicingqueue.Enabled = true;
                    ChkInvoicingqueue.Checked = true;
                }
                if (Convert.ToString(DR.ItemArray[0]) == "B")
                {
                    ChkInactive.Enabled = true;
                    ChkInactive.Checked = true;
                }

            }


            // Only the WHERE text is saved. The status branch of UpdateCriteriaDataTable uses a
            // fixed "SAMPLE where" instead of Session["strAllTable"].
            Session["strAllCriteria"] = strAllCriteria;

        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(this.strSQL, theWebAuthentication.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(this.strSQL, theWebAuthentication.DatabaseType);
                }
            }
            throw ex;
        }
    }

    /// <summary>
    /// Get Date Values
    /// </summary>
    /// <param name="intCounterforDate"></param>
    private void GetDateValues(int intCounterforDate, string FieldName)
    {
       
        WebAuthentication theWebAuthentication = (WebAuthentication)Session["authenticateObject"];

        try
        {
            string strRegularTableName = "";
            string strCompareTableName = "";
            // Starts as a space rather than "and " because each clause appended below brings its
            // own leading " and ".
            strAllCriteria = " ";

            // Same first pass as FillValueGrid: finds the first table other than SAMPLE among rows
            // up to intCounterforDate.
            for (int i = 0; i <= intCounterforDate; i++)
            {
                if (DtCriteria.Rows[i].ItemArray[1].ToString() != "SAMPLE")
                {
                    strCompareTableName = DtCriteria.Rows[i].ItemArray[1].ToString();
                    strRegularTableName = strCompareTableName;
                    break;
                }
            }

            // The mixed-table join here omits ANL_LIST and adds no ownership clause, unlike
            // FillValueGrid.
            for (int i = 0; i <= intCounterforDate; i++)
            {
                if (DtCriteria.Rows[i].ItemArray[1].ToString() != "SAMPLE")
                {
                    if (DtCriteria.Rows[i].ItemArray[1].ToString() != strCompareTableName)
                    {
                        strRegularTableName = "SAMPLE INNER JOIN ANALYSIS ON SAMPLE.SAMPNO=ANALYSIS.SAMPNO LEFT OUTER JOIN SUSERFLDS ON SAMPLE.SAMPNO=SUSERFLDS.SAMPNO Where ";
                        break;
                    }
                    else
                    {
                        strRegularTableName = strCompareTableName;
                    }
                }

                // Status tests for ANALPEN and ANALPER rows are added before the earlier rows'
                // clauses are appended.
                if (DtCriteria.Rows[i].ItemArray[0].ToString() == "ANALPEN")
                {
                    strAllCriteria = strAllCriteria + " and (ANALYSIS.ASTATUS < 1) ";
                }
                else
                {
                    if (DtCriteria.Rows[i].ItemArray[0].ToString() == "ANALPER")
                    {
                        strAllCriteria = strAllCriteria + " and (ANALYSIS.ASTATUS > 0) ";
                    }
                }
            }

            // No table other than SAMPLE gives a SAMPLE-only FROM. A single SUSERFLDS gives a left
            // join, and any other single table gives the SAMPLE-ANALYSIS inner join.
            if (strRegularTableName == "")
            {
                strRegularTableName = "SAMPLE where ";
            }
            else
            {
                if (strCompareTableName == strRegularTableName)
                {
                    if (strCompareTableName == "SUSERFLDS")
                    {
                        strRegularTableName = "SAMPLE LEFT OUTER JOIN SUSERFLDS ON SAMPLE.SAMPNO=SUSERFLDS.SAMPNO where ";
                    }
                    else
                    {
                        strRegularTableName = "SAMPLE INNER JOIN ANALYSIS ON SAMPLE.SAMPNO=ANALYSIS.SAMPNO where ";
                    }
                }
            }

            // Saved for UpdateCriteriaDataTable's count query once the date clause is chosen.
            Session["strAllTable"] = strRegularTableName;

            // Appends each earlier row's clause. For example, intCounterforDate 2 with clauses c0
            // and c1 adds " and c0 and c1" after any status tests.
            for (int i = 0; i < intCounterforDate; i++)
            {
                strAllCriteria = strAllCriteria + " and " + DtCriteria.Rows[i].ItemArray[4].ToString();
            }

            // Saved before the sample ownership clause is appended, so only the min and max
            // queries below include that clause.
            Session["strAllCriteria"] = strAllCriteria;

            if (Convert.ToString(this.ViewState["strSampleOwnershipCriteria"]) != "")
            {
                strAllCriteria = strAllCriteria + " and " + Convert.ToString(this.ViewState["strSampleOwnershipCriteria"]);
            }

            // The database type is compared without regard to case. Any type other than SQL Server
            // takes the to_date branch.
            if (theWebAuthentication.DatabaseType.ToUpper(CultureInfo.InvariantCulture) == "SQLSERVER")
            {
                //sample date to be shown only for the ones of later than 1st jan 1900 1:0 .0 am
                strSQL = " Select Min(" + FieldName + ") as DateValue from " + strRegularTableName + FieldName + " is not null and " + FieldName + " >= Convert(datetime,'01/01/1900 00:00:00') " + strAllCriteria;
                // MIN over no matching rows yields a single NULL, which arrives as DBNull and
                // leaves the text box empty. Otherwise the box gets the short date and short time
                // in the current culture.
                Object MinDate = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL));
                TxtFromDateTextBox.Text = (MinDate == DBNull.Value) ? "" : Convert.ToDateTime(MinDate).ToShortDateString() + " " + Convert.ToDateTime(MinDate).ToShortTimeString();

                // MAX uses the same FROM, lower bound and criteria as the MIN query, and fills the
                // end text box.
                strSQL = " Select Max(" + FieldName + ")  as DateValue from " + strRegularTableName + FieldName + " is not null and " + FieldName + " >= Convert(datetime,'01/01/1900 00:00:00') " + strAllCriteria;
                Object MaxDate = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL));
                TxtEndDateTextBox.Text = (MaxDate == DBNull.Value) ? "" : Convert.ToDateTime(MaxDate).ToShortDateString() + " " + Convert.ToDateTime(MaxDate).ToShortTimeString();
            }
            else
            {
                // Same pair of queries written with to_date for the 1900 lower bound.
                strSQL = " Select Min(" + FieldName + ") as DateValue from " + strRegularTableName + FieldName + " is not null and " + FieldName + " >= to_date('01/01/1900 00:00:00','mm/dd/yyyy:hh24:mi:ss') " + strAllCriteria;
                Object MinDate = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL));
                TxtFromDateTextBox.Text = (MinDate == DBNull.Value) ? "" : Convert.ToDateTime(MinDate).ToShortDateString() + " " + Convert.ToDateTime(MinDate).ToShortTimeString();

                strSQL = " Select Max(" + FieldName + ") as DateValue from " + strRegularTableName + FieldName + " is not null and " + FieldName + " >= to_date('01/01/1900 00:00:00','mm/dd/yyyy:hh24:mi:ss') " + strAllCriteria;
                Object MaxDate = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL));
                TxtEndDateTextBox.Text = (MaxDate == DBNull.Value) ? "" : Convert.ToDateTime(MaxDate).ToShortDateString() + " " + Convert.ToDateTime(MaxDate).ToShortTimeString();
            }

        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(this.strSQL, theWebAuthentication.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(this.strSQL, theWebAuthentication.DatabaseType);
                }
            }
            throw ex;
        }
    }

    /// <summary>
    /// Load Language specific captions from SLANG table
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
            LWPlatform.Localize theLocal = new LWPlatform.Localize();
            // The language id comes from session. Each GetLocalText call passes that id, a text
            // number and a fallback caption.
            int intLanguageId = Convert.ToInt32(Session["SelLanguageId"]);

            //Captions
            opteEnterValue.Text = theLocal.GetLocalText(intLanguageId, 12334, "Enter value");
            optSelectValue.Text = theLocal.GetLocalText(intLanguageId, 12335, "Select values");
            ChkSelectAll.Text = theLocal.GetLocalText(intLanguageId, 12328, "Select All");
            optSingleDate.Text = theLocal.GetLocalText(intLanguageId, 12127, "Select single date");
            optRangeDate.Text = theLocal.GetLocalText(intLanguageId, 12128, "Select range of dates");
            LblStartDate.Text = theLocal.GetLocalText(intLanguageId, 11974, "Start Date") + ":";
            LblEndDate.Text = theLocal.GetLocalText(intLanguageId, 12287, "End Date") + ":";
            Label1.Text = theLocal.GetLocalText(intLanguageId, 12336, "Enter date in literal or special format");
            Label2.Text = theLocal.GetLocalText(intLanguageId, 12337, "Literal") + ":";
            Label3.Text = theLocal.GetLocalText(intLanguageId, 12338, "Special") + ":";


            //Error messages
            RFVValues.ErrorMessage = theLocal.GetLocalText(intLanguageId, 12339, "Please enter values");
        }
        catch (Exception ex)
        {
            // Failures are logged and swallowed, so a lookup problem does not stop the page; the
            // controls keep the text they had.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.L1.ToString(), LWPlatform.Error.LOG_TYPE.DATABASE.ToString());
        }
    }

    /// <summary>
    /// Runs before controls are built, so every DateTime.Parse and ShortDatePattern use in this
    /// page follows the culture named in Session["CultureName"]. A null or empty name leaves the
    /// thread's existing culture in place.
    /// </summary>
    protected override void InitializeCulture()
    {
        string sUserCulture;
        sUserCulture = (string)Session["CultureName"];
        if (!String.IsNullOrEmpty(sUserCulture))
        {
            // CreateSpecificCulture also accepts a neutral name and returns a specific culture for
            // it, so formatting has a full culture. The UI culture takes the name as given.
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(sUserCulture);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(sUserCulture);
        }

        base.InitializeCulture();
    }


    /// <summary>
    /// Record the error into database
    /// </summary>
    /// <param name="ex"></param>
    private void LogErrorToDB(Exception ex)
    {
        // With no UserName in session, only "Session expired" is written to the response and
        // nothing is logged.
        if (Session["UserName"] == null)
        {
            Response.Write("Session expired");
            return;
        }
        WebAuthentication theWebAuthentication = (WebAuthentication)Session["authenticateObject"];
        Database database = theWebAuthentication.CreateDatabase();

        // The handler is constructed only for its effect; the instance is not kept.
        new LWBusinessLayer.WebExceptionHandler(ex, database, "LWWebTop", "", "", theWebAuthentication);
    }

    /// <summary>
    /// A page method that client script can call. Because it is static, it reaches session through
    /// HttpContext.Current. Once it clears QueryValues, the next Page_Load binds the grid to null.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static void ClearSessionValue()
    {
        try
        {
            //To clear the query values if the user clicks the Save button otherwise it breaks started the  second time
            System.Web.HttpContext.Current.Session["QueryValues"] = null;

        }

        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.L1.ToString(), LWPlatform.Error.LOG_TYPE.DATABASE.ToString());
        }

    }

    /// <summary>
    /// Returns " ( role OR user ) AND (ANL_LIST.active) " when both role and active-state queries
    /// exist, and " ( role OR user ) " when only the role query exists. It returns "
    /// ANL_LIST.active " when only the active-state query exists, and an empty string otherwise.
    /// The user query is dropped whenever the role query is empty.
    /// </summary>
    private string GetAnalysisOwnership()
    {
        //Authenticated User Object
        WebAuthentication theWebAuthentication = (WebAuthentication)Session["authenticateObject"];
        string strOwnerCriteria = string.Empty;

        LWBusinessLayer.CommonFunctions theComFn = new LWBusinessLayer.CommonFunctions(theConn);
        string strRoleOwner = theComFn.BuildOwnerQuery4User(theWebAuthentication.UserID, LWBusinessLayer.CommonFunctions.QueryType.ROLE);
        string strUserOwner = theComFn.BuildOwnerQuery4User(theWebAuthentication.UserID, LWBusinessLayer.CommonFunctions.QueryType.USER);
        // The active-state text for ANALYSIS is trimmed and prefixed with "ANL_LIST." when it is
        // used.
        string strInactiveQuery = LWBusinessLayer.BusinessStateMgmt.GetActiveStateQuery("ANALYSIS", theConn);

        if (!string.IsNullOrEmpty(strRoleOwner))
        {
            if (!string.IsNullOrEmpty(strInactiveQuery))
            {
                strOwnerCriteria = string.Format(" ( {0} OR {1} ) AND (ANL_LIST.{2}) ", strRoleOwner, strUserOwner, strInactiveQuery.Trim());
            }
            else
            {
                strOwnerCriteria = string.Format(" ( {0} OR {1} ) ", strRoleOwner, strUserOwner);
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(strInactiveQuery))
            {
                strOwnerCriteria = string.Format(" ANL_LIST.{0} ", strInactiveQuery.Trim());
            }
        }

        return strOwnerCriteria;
    }

    /// <summary>
    /// Validates the user's choice for the current row, at index CriteriaSQL - 1, by counting
    /// matching records. When the count is above zero it writes the row's count column and clause
    /// and returns true; otherwise it returns false and leaves the row unchanged. The value panel
    /// is checked first, then the date panel, and otherwise the status checkboxes are used.
    /// </summary>
    private bool UpdateCriteriaDataTable()
    {
        //Authenticated User Object
        WebAuthentication theWebAuthentication = (WebAuthentication)Session["authenticateObject"];
        // Assigns the shared connection field, which the query methods that btnExecute_Click calls
        // afterwards in this request rely on.
        theConn = theWebAuthentication.CreateDatabase();

        try
        {
            SampleDialogueClass theSampDialog = new SampleDialogueClass(theConn);
            string strValues = "";
            // Counts the chosen values and is stored in column 3: one per selected or typed value,
            // 1 for a single date and 2 for a date range.
            int intDBType = 0;

            //Grid Panel is Visible
            if (ValuePanel.Visible == true)
            {
                // In select mode, each checked row's value is read from the column keyed by the
                // row's caption. Single quotes are doubled and the quoted values are joined with
                // commas; for example, O'Neil and Smith give "'O''Neil','Smith'".
                if (optSelectValue.Checked == true)
                {
                    foreach (Infragistics.Web.UI.GridControls.GridRecord r in gridSetValues.Rows)
                    {
                        if (r.Items.FindItemByKey("Select").Value.ToString().ToUpper() == "TRUE")
                        {
                            strValues = strValues + "'" + Convert.ToString(r.Items.FindItemByKey(DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString()).Value).Replace("'", "''") + "',";
                            intDBType++;
                        }
                    }
                    // Drops the trailing comma. btnExecute_Click calls this branch only after
                    // finding at least one checked row, so a comma is present.
                    strValues = strValues.Substring(0, strValues.LastIndexOf(",")).Trim();
                }
                else
                {
                    // In enter mode the trimmed text box value becomes a single quoted value.
                    strValues = "'" + Txtvalues.Text.ToString().Trim().Replace("'", "''") + "'";
                    intDBType++;
                }

                // Reuses the FROM and WHERE text that FillValueGrid saved for this step, placing
                // the IN test in between.
                strSQL = "Select Count(" + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + ") as TotalCount from " + Session["strAllTable"].ToString() + " (" + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " in (" + strValues + "))" + Session["strAllCriteria"].ToString();
                Object objResults = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));

                if (Convert.ToInt32(objResults) > 0)
                {
                    // The saved clause keeps an ANALPEN or ANALPER row's ASTATUS test, so the
                    // later steps that join these clauses still include it.
                    DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1][3] = intDBType;

                    if (DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[0].ToString() == "ANALPEN")
                    {
                        DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1][4] = DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " in (" + strValues + ") and (ANALYSIS.ASTATUS < 1)";
                    }
                    else
                    {
                        if (DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[0].ToString() == "ANALPER")
                        {
                            DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1][4] = DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " in (" + strValues + ") and (ANALYSIS.ASTATUS > 0)";
                        }
                        else
                        {
                            DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1][4] = DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " in (" + strValues + ")";
                        }
                    }

                    return true;
                }
                else
                {
                    return false;
                }

            }
            // Date Panel is Visible - Checks in order Single Date -- >> Extract Single Date -- >> Extract Keyword
            if (DatePanel.Visible == true)
            {
                // strFDate and strLDate hold dates resolved from keywords or text boxes, and
                // strKdate holds a clause that keeps the keyword text itself. strKdate is stored
                // in column 6.
                string strFDate = "";
                string strLDate = "";
                string strKdate = "";

                if (optSingleDate.Checked == true)
                {
                    if (optStartDate.Checked)
                    {
                        // The time is dropped, and the range runs from midnight to 23.9999 hours
                        // later. That is 86399.64 seconds, and because QueryDateTime formats whole
                        // seconds, a day D becomes D 00:00:00 to D 23:59:59.
                        strFDate = System.DateTime.Parse(TxtFromDateTextBox.Text, CultureInfo.CurrentCulture).ToShortDateString();
                        strValues = DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " >= " + QueryDateTime(DateTime.Parse(strFDate, CultureInfo.CurrentCulture), theWebAuthentication.DatabaseType) + " and " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " <=" + QueryDateTime(DateTime.Parse(strFDate, CultureInfo.CurrentCulture).AddHours(23.9999), theWebAuthentication.DatabaseType);

                    }
                    else
                    {
                        // An empty result from GetDateFromKeyword means the keyword was not
                        // recognized. The user is alerted, focus returns to the box and false is
                        // returned without touching the row.
                        strFDate = theSampDialog.GetDateFromKeyword(TxtStartDateKeyword.Text);
                        if (strFDate == "")
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12536, "Invalid date keyword") + "')", true);
                            TxtStartDateKeyword.Focus();
                            return false;
                        }
                        strValues = DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " >= " + QueryDateTime(DateTime.Parse(strFDate, CultureInfo.CurrentCulture), theWebAuthentication.DatabaseType) + " and " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " <=" + QueryDateTime(DateTime.Parse(strFDate, CultureInfo.CurrentCulture).AddHours(23.9999), theWebAuthentication.DatabaseType);
                        // Same bounds written with the keyword text in place of dates, stored in
                        // column 6 next to the resolved clause.
                        strKdate = DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " >= " + Convert.ToString(TxtStartDateKeyword.Text) + " and " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " <=" + Convert.ToString(TxtStartDateKeyword.Text);
                    }

                    intDBType = intDBType + 1;
                }
                else
                {
                    // Each keyword option in use is resolved first; an unrecognized keyword stops
                    // with an alert before any clause is built.
                    if (optStartDateKeyword.Checked)
                    {
                        strFDate = theSampDialog.GetDateFromKeyword(TxtStartDateKeyword.Text);
                        if (strFDate == "")
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(11906, "Invalid start date keyword") + "')", true);
                            TxtStartDateKeyword.Focus();
                            return false;
                        }
                    }

                    if (optEndDateKeyword.Checked)
                    {
                        strLDate = theSampDialog.GetDateFromKeyword(TxtEndDateKeyword.Text);
                        if (strLDate == "")
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(11907, "Invalid end date keyword") + "')", true);
                            TxtEndDateKeyword.Focus();
                            return false;
                        }
                    }

                    // When both bounds come from the text boxes, their full date and time values
                    // are used as is and strKdate stays empty.
                    if (optStartDate.Checked && optEndDate.Checked)
                    {
                        strValues = DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " >= " + QueryDateTime(DateTime.Parse(TxtFromDateTextBox.Text, CultureInfo.CurrentCulture), theWebAuthentication.DatabaseType) + " and " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " <=" + QueryDateTime(DateTime.Parse(TxtEndDateTextBox.Text, CultureInfo.CurrentCulture), theWebAuthentication.DatabaseType);
                    }
                    else
                    {
                        // An explicit start with a keyword end: the end keyword's date is
                        // stretched to the end of that day.
                        if (optStartDate.Checked)
                        {
                            strValues = DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " >= " + QueryDateTime(DateTime.Parse(TxtFromDateTextBox.Text, CultureInfo.CurrentCulture), theWebAuthentication.DatabaseType) + " and " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " <=" + QueryDateTime(DateTime.Parse(strLDate, CultureInfo.CurrentCulture).AddHours(23.9999), theWebAuthentication.DatabaseType);
                            strKdate = DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " >= " + QueryDateTime(DateTime.Parse(TxtFromDateTextBox.Text, CultureInfo.CurrentCulture), theWebAuthentication.DatabaseType) + " and " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " <=" + Convert.ToString(TxtEndDateKeyword.Text);
                        }
                        else
                        {
                            // A keyword start with an explicit end: the start keyword's date is
                            // used from midnight.
                            if (optEndDate.Checked)
                            {
                                strValues = DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " >= " + QueryDateTime(DateTime.Parse(strFDate, CultureInfo.CurrentCulture), theWebAuthentication.DatabaseType) + " and " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " <=" + QueryDateTime(DateTime.Parse(TxtEndDateTextBox.Text, CultureInfo.CurrentCulture), theWebAuthentication.DatabaseType);
                                strKdate = DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " >= " + Convert.ToString(TxtStartDateKeyword.Text) + " and " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " <=" + QueryDateTime(DateTime.Parse(TxtEndDateTextBox.Text, CultureInfo.CurrentCulture), theWebAuthentication.DatabaseType);
                            }
                            else
                            {
                                // With both bounds as keywords, both keyword texts are kept in
                                // strKdate.
                                strValues = DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " >= " + QueryDateTime(DateTime.Parse(strFDate, CultureInfo.CurrentCulture), theWebAuthentication.DatabaseType) + " and " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " <=" + QueryDateTime(DateTime.Parse(strLDate, CultureInfo.CurrentCulture).AddHours(23.9999), theWebAuthentication.DatabaseType);
                                strKdate = DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " >= " + Convert.ToString(TxtStartDateKeyword.Text) + " and " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " <=" + Convert.ToString(TxtEndDateKeyword.Text);
                            }
                        }
                    }
                    intDBType = intDBType + 2;
                }
                // The same count check as the value branch, with the date clause between the saved
                // FROM and WHERE text.
                strSQL = "Select Count(" + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + ") as TotalCount from " + Session["strAllTable"].ToString() + " (" + strValues + ")" + Session["strAllCriteria"].ToString();
                Object objResults = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));

                if (Convert.ToInt32(objResults) > 0)
                {
                    // Column 6 gets an empty string when no keyword was used.
                    DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1][3] = intDBType;
                    DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1][4] = strValues;
                    DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1][6] = strKdate;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // Status Panel is Visible
            if (ChkAnalysisPending.Checked == true) {strValues = strValues + "'I',"; intDBType++;}
            if (ChkValidationqueue.Checked == true) { strValues = strValues + "'C',"; intDBType++; }
            if (ChkReportingqueue.Checked == true) { strValues = strValues + "'V',"; intDBType++; }
            if (ChkInvoicingqueue.Checked == true) { strValues = strValues + "'R',"; intDBType++; }
            if (ChkInactive.Checked == true) { strValues = strValues + "'B',"; intDBType++; }

            // Each checked status box has added its letter; for example, pending and inactive
            // checked give "'I','B'" and intDBType 2. btnExecute_Click enters this branch only
            // with a box checked, so a comma is present to cut.
            strValues = strValues.Substring(0, strValues.LastIndexOf(",")).Trim();

            // Uses a fixed SAMPLE-only FROM to match AvailableSampleStatus, together with the
            // WHERE text that method saved.
            strSQL = "Select Count(" + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + ") as TotalCount from SAMPLE where (" + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " in (" + strValues + "))" + Session["strAllCriteria"].ToString();
            Object objResult = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));

            if (Convert.ToInt32(objResult) > 0)
            {
                DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1][3] = intDBType;
                DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1][4] = DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString() + " in (" + strValues + ")";
                return true;
            }
            else
            {
                return false;
            }



        }
        catch (Exception ex)
        {
            // Attaches the last SQL under "LASTSQL" unless a non-null entry already exists, then
            // rethrows to btnExecute_Click, which logs it.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(this.strSQL, theWebAuthentication.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(this.strSQL, theWebAuthentication.DatabaseType);
                }
            }
            throw ex;
        }

    }

   
    /// <summary>
    /// Formats a DateTime as a SQL literal for the exact, case-sensitive names "MSAccess",
    /// "SQLServer" or "Oracle"; any other name gives an empty string.
    /// </summary>
    public string QueryDateTime(DateTime dateTime, string databaseType)
    {
        try
        {
            string sqlDateTime = "";
            if (databaseType == "MSAccess")
            {
                // Access literals are wrapped in # signs.
                sqlDateTime = "#" + dateTime.ToString("MM/dd/yyyy HH:mm:ss") + "#";
            }
            if (databaseType == "SQLServer")
            {
                // With the invariant culture, ToString() gives MM/dd/yyyy HH:mm:ss whatever the
                // user's culture is.
                sqlDateTime = "'" + dateTime.ToString(CultureInfo.InvariantCulture) + "'";
            }
            if (databaseType == "Oracle")
            {
                // Oracle receives the text inside TO_DATE with a matching month/day/year 24-hour
                // mask.
                sqlDateTime = "TO_DATE('" + string.Format("{0:MM/dd/yyyy HH:mm:ss}", dateTime) + "','mm/dd/yyyy hh24:mi:ss')";
            }
            return sqlDateTime;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #endregion "Private Methods"

    #region "Events"

    /// <summary>
    /// Every request reloads the criteria table and rebinds the grid from session, because page
    /// fields do not survive postbacks. Only the first request sets up the step counter, the
    /// ownership string and the first panel.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        try
        {
            // The remaining code in this method indexes rows of this table, so
            // Session["DtCriteria"] must hold at least one row before the page opens.
            DtCriteria = (DataTable)Session["DtCriteria"];

            //Need to set some properties even on postback
            calendarButtonExtender.DefaultTime = "00:00:00";
            // Set on every request so the range end picker defaults to the end of the day and the
            // start picker to midnight.
            CalendarExtender1.DefaultTime = "23:59:59";
            if (!(IsPostBack))
            {
                // Button images come from a folder named after the upper-cased
                // Session["SelLanguage"], with separate normal and hover images.
                btnExecute1.ImageUrl = "../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Next_Reg.gif";
                btnExecute1.Attributes.Add("onmouseover", "this.src='../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Next_Hov.gif';");
                btnExecute1.Attributes.Add("onmouseout", "this.src='../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Next_Reg.gif';");

                btnCancel.ImageUrl = "../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                btnCancel.Attributes.Add("onmouseover", "this.src='../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
                btnCancel.Attributes.Add("onmouseout", "this.src='../../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");


                theWebAuthentication = (WebAuthentication)Session["authenticateObject"];
                theConn = theWebAuthentication.CreateDatabase();

                SampleDialogueClass theSampleDialogueClass = new SampleDialogueClass(theConn);
                // Kept in ViewState so later postbacks, which have no connection until
                // UpdateCriteriaDataTable runs, can still append the sample ownership clause.
                this.ViewState["strSampleOwnershipCriteria"] = theSampleDialogueClass.GetSampleOwnershipString(theWebAuthentication.UserID);

                Title = UICommonFunctions.GetI18NString(12122, "Stepped Query") + " (1): " + DtCriteria.Rows[0].ItemArray[2].ToString();

                // The step counter is 1-based, so row index CriteriaSQL - 1 is always the current
                // criteria row.
                Session["CriteriaSQL"] = 1;
                // With more than one row the button reads "Next". btnExecute_Click changes it to
                // "Execute" once the counter reaches the row count.
                if (DtCriteria.Rows.Count > 1)
                {
                    btnExecute.Text = "Next";
                }

                // An SSTA code shows the status panel. Otherwise a DATE type in column 5 shows the
                // date panel, and anything else shows the value grid.
                if (DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[0].ToString().ToUpper().Trim() != "SSTA")
                {
                    if (DtCriteria.Rows[0].ItemArray[5].ToString().ToUpper().Trim() == "DATE")
                    {
                        ValuePanel.Visible = false;
                        StatusPanel.Visible = false;
                        DatePanel.Visible = true;
                        GetDateValues(0, DtCriteria.Rows[0].ItemArray[7].ToString());
                    }
                    else
                    {
                        ValuePanel.Visible = true;
                        DatePanel.Visible = false;
                        StatusPanel.Visible = false;
                        FillValueGrid(0);
                    }
                }
                else
                {
                    StatusPanel.Visible = true;
                    DatePanel.Visible = false;
                    ValuePanel.Visible = false;
                    AvailableSampleStatus(0);
                }

                LoadI18NStrings();
            }
            
            // The date pickers' formats are set on every request from the culture that
            // InitializeCulture applied.
            LblDateFormat.Text = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            calendarButtonExtenderSingleDate.Format = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
            calendarButtonExtender.Format = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
            calendarButtonExtender.Timeformat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;
            CalendarExtender1.Format = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
            CalendarExtender1.Timeformat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;

            // The title is rebuilt on each request with the current step number and the current
            // row's caption.
            Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();

            //Keep the Grid Dataset till the FilQueryBox is loaded other wize you lose out;
            BindGrid(Session["QueryValues"] as DataSet);
        }
        catch (Exception ex)
        {
            // Any failure in loading is logged through LogErrorToDB instead of surfacing.
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// Switches to typed entry. The text box and its validator are enabled, and the checkbox column
    /// at index 0 is hidden and made read-only, so UpdateCriteriaDataTable reads Txtvalues instead.
    /// </summary>
    protected void opteEnterValue_CheckedChanged(object sender, System.EventArgs e)
    {

        try
        {
            Txtvalues.Text = "";
            Txtvalues.Enabled = true;
            Txtvalues.Focus();
            ScriptManager1.SetFocus(Txtvalues.ClientID);
            RFVValues.Visible = true;
            Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();

            ((Infragistics.Web.UI.GridControls.UnboundCheckBoxField)gridSetValues.Columns[0]).HeaderChecked = false;
            // Hiding the column does not clear checks already made; the header check was cleared
            // above.
            gridSetValues.Columns[0].Hidden = true;
            ((Infragistics.Web.UI.GridControls.ColumnEditSetting)gridSetValues.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings[0]).ReadOnly =true;
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.L1.ToString(), LWPlatform.Error.LOG_TYPE.DATABASE.ToString());
        }


    }

    /// <summary>
    /// Switches to selecting from the grid: the text box is cleared and disabled, and the checkbox
    /// column is shown and made editable again.
    /// </summary>
    protected void optSelectValue_CheckedChanged(object sender, System.EventArgs e)
    {

        try
        {
            Txtvalues.Text = "";
            Txtvalues.Enabled = false;
            RFVValues.Visible = false;
            Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();
            ChkSelectAll.Enabled = true;
            //To make the header checkbox unchecked ie the ThreeStateCheckBox
            Infragistics.Web.UI.GridControls.UnboundCheckBoxField fieldChkBox = gridSetValues.Columns[0] as Infragistics.Web.UI.GridControls.UnboundCheckBoxField;
            // Throws if column 0 is not a checkbox field, because the as cast then gives null; the
            // catch logs it.
            fieldChkBox.HeaderChecked = false;
            gridSetValues.Columns[0].Hidden = false;
            ((Infragistics.Web.UI.GridControls.ColumnEditSetting)gridSetValues.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings[0]).ReadOnly = false;
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.L1.ToString(), LWPlatform.Error.LOG_TYPE.DATABASE.ToString());
        }
        
    }

    /// <summary>
    /// Validates the current step's choice and, on success, either moves to the next criteria row
    /// or, on the last step, tells the parent window that selection is complete. Each panel branch
    /// calls UpdateCriteriaDataTable first, which also opens the connection the later query methods
    /// use.
    /// </summary>
    protected void btnExecute_Click(object sender, System.EventArgs e)
    {
        try
        {
            try
            {
                bool blnUpdate = false;

                // Select mode needs at least one checked row. Enter mode proceeds at once and
                // relies on the required-field validator for the text.
                if (ValuePanel.Visible == true)
                {
                    if (optSelectValue.Checked == true)
                    {
                        foreach (Infragistics.Web.UI.GridControls.GridRecord r in gridSetValues.Rows)
                        {
                            if (r.Items.FindItemByKey("Select").Value.ToString().ToUpper() == "TRUE")
                            {
                                blnUpdate = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        blnUpdate = true;
                    }

                    if (blnUpdate == true)
                    {
                        if (UpdateCriteriaDataTable() == true)
                        {

                            // The button text tells a middle step from the last one. On a middle
                            // step the old value column at index 1 is removed, the grid is emptied
                            // and the next row's values are loaded.
                            if (btnExecute.Text != "Execute")
                            {
                                gridSetValues.Behaviors.Paging.Enabled = false;

                                if (gridSetValues.Columns.Count > 1)
                                {
                                    gridSetValues.Columns.RemoveAt(1);
                                }

                                gridSetValues.Behaviors.Paging.Enabled = true;

                                gridSetValues.DataSource = null;
                                gridSetValues.DataBind();
                                // CriteriaSQL, used here as a 0-based index, is the next row. For
                                // example, at step 1 of 3 the title shows (2) with row 1's
                                // caption, FillValueGrid(1) runs and the counter becomes 2.
                                Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + (Convert.ToInt32(Session["CriteriaSQL"]) + 1) + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"])].ItemArray[2].ToString();
                                FillValueGrid(Convert.ToInt32(Session["CriteriaSQL"]));
                                Session["CriteriaSQL"] = Convert.ToInt32(Session["CriteriaSQL"]) + 1;

                                // Once the counter equals the row count the button becomes
                                // "Execute", so the next click takes the completion path.
                                if (DtCriteria.Rows.Count == Convert.ToInt32(Session["CriteriaSQL"]) && btnExecute.Text == "Next")
                                {
                                    btnExecute.Text = "Execute";
                                }
                                Txtvalues.Text = "";
                                ChkSelectAll.Checked = false;
                            }
                            else
                            {
                                Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();
                                // On completion, the client function SaveClickOccur is called with
                                // the localized message.
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "SaveClickOccur('" + UICommonFunctions.GetI18NString(12376, "Value selection completed.") + "')", true);
                            }

                            // Runs after the increment, so index CriteriaSQL - 1 is now the row
                            // being shown. On the completion path it is still the current row.
                            if (DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[0].ToString().ToUpper().Trim() != "SSTA")
                            {
                                SampleDialogueClass theSampDialog = new SampleDialogueClass(theConn);

                                if (DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[5].ToString().ToUpper().Trim() == "DATE")
                                {
                                    ValuePanel.Visible = false;
                                    StatusPanel.Visible = false;
                                    DatePanel.Visible = true;
                                    GetDateValues(Convert.ToInt32(Session["CriteriaSQL"]) - 1, DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[7].ToString());
                                }
                                else
                                {
                                    ValuePanel.Visible = true;
                                    DatePanel.Visible = false;
                                    StatusPanel.Visible = false;
                                }
                            }
                            else
                            {
                                ValuePanel.Visible = false;
                                DatePanel.Visible = false;
                                StatusPanel.Visible = true;
                                AvailableSampleStatus(Convert.ToInt32(Session["CriteriaSQL"]) - 1);
                            }


                        }
                        else
                        {
                            // A zero count keeps the same step and alerts the user with the row's
                            // caption.
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12538, "No samples were found") + " " + UICommonFunctions.GetI18NString(12539, "Please specify another date/keyword for") + " " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString() + "')", true);
                            Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();
                        }

                    }
                    else
                    {
                        // No row was checked in select mode; the step is not advanced.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12540, "Please select minimum one") + " " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString() + "')", true);
                        Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();
                    }

                }
                else if (DatePanel.Visible == true)
                {
                    // Unlike the value branch, the next row's panel is chosen and filled before
                    // the counter is incremented, so CriteriaSQL is the next row's 0-based index
                    // inside this block.
                    if (UpdateCriteriaDataTable() == true)
                    {
                        if (btnExecute.Text != "Execute")
                        {
                            // Removing the old value column here means a later value step starts
                            // with only the checkbox column plus its own column.
                            gridSetValues.Behaviors.Paging.Enabled = false;

                            if (gridSetValues.Columns.Count > 1)
                            {
                                gridSetValues.Columns.RemoveAt(1);
                            }

                            gridSetValues.Behaviors.Paging.Enabled = true;

                            Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + (Convert.ToInt32(Session["CriteriaSQL"]) + 1) + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"])].ItemArray[2].ToString();

                            if (DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"])].ItemArray[0].ToString().ToUpper().Trim() != "SSTA")
                            {
                                SampleDialogueClass theSampDialog = new SampleDialogueClass(theConn);

                                if (DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"])].ItemArray[5].ToString().ToUpper().Trim() == "DATE")
                                {
                                    ValuePanel.Visible = false;
                                    StatusPanel.Visible = false;
                                    DatePanel.Visible = true;
                                    GetDateValues(Convert.ToInt32(Session["CriteriaSQL"]), DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"])].ItemArray[7].ToString());
                                }
                                else
                                {
                                    ValuePanel.Visible = true;
                                    DatePanel.Visible = false;
                                    StatusPanel.Visible = false;
                                    FillValueGrid(Convert.ToInt32(Session["CriteriaSQL"]));
                                    Txtvalues.Text = "";
                                    ChkSelectAll.Checked = false;
                                }
                            }
                            else
                            {
                                ValuePanel.Visible = false;
                                DatePanel.Visible = false;
                                StatusPanel.Visible = true;
                                AvailableSampleStatus(Convert.ToInt32(Session["CriteriaSQL"]));
                            }

                            // The counter moves forward only after the next panel has been filled.
                            Session["CriteriaSQL"] = Convert.ToInt32(Session["CriteriaSQL"]) + 1;

                            if (DtCriteria.Rows.Count == Convert.ToInt32(Session["CriteriaSQL"]) && btnExecute.Text == "Next")
                            {
                                btnExecute.Text = "Execute";
                            }

                        }
                        else
                        {
                            // On completion Session["QueryValues"] is also cleared, so a later
                            // opening of the page does not rebind old values.
                            Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "SaveClickOccur('" + UICommonFunctions.GetI18NString(12376, "Value selection completed.") + "')", true);
                            //To clear the query values if the user clicks the Save button ont the Queryform - because the Setvalues 
                            //form was not opening the second time
                            Session["QueryValues"] = null;
                        }
                    }
                    else
                    {
                        // A zero count or an unrecognized keyword leaves the step unchanged. For
                        // an unrecognized keyword, UpdateCriteriaDataTable has already shown its
                        // own alert.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12538, "No samples were found") + " " + UICommonFunctions.GetI18NString(12539, "Please specify another date/keyword for") + " " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString() + "')", true);
                        Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();
                    }
                }
                else
                {

                    // In the status panel, at least one checkbox must be checked before
                    // UpdateCriteriaDataTable builds its IN list.
                    if (ChkAnalysisPending.Checked == true || ChkValidationqueue.Checked == true || ChkReportingqueue.Checked == true || ChkInvoicingqueue.Checked == true || ChkInactive.Checked == true)
                    {
                        blnUpdate = true;
                    }

                    if (blnUpdate == true)
                    {
                        if (UpdateCriteriaDataTable() == true)
                        {
                            if (btnExecute.Text != "Execute")
                            {
                                // As in the date branch, the next row is CriteriaSQL used as a
                                // 0-based index until the increment below.
                                Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + (Convert.ToInt32(Session["CriteriaSQL"]) + 1) + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"])].ItemArray[2].ToString();

                                if (DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"])].ItemArray[0].ToString().ToUpper().Trim() != "SSTA")
                                {
                                    SampleDialogueClass theSampDialog = new SampleDialogueClass(theConn);

                                    if (DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"])].ItemArray[5].ToString().ToUpper().Trim() == "DATE")
                                    {
                                        ValuePanel.Visible = false;
                                        StatusPanel.Visible = false;

                                        DatePanel.Visible = true;
                                        GetDateValues(Convert.ToInt32(Session["CriteriaSQL"]), DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"])].ItemArray[7].ToString());
                                    }
                                    else
                                    {
                                        ValuePanel.Visible = true;
                                        DatePanel.Visible = false;
                                        StatusPanel.Visible = false;
                                        FillValueGrid(Convert.ToInt32(Session["CriteriaSQL"]));
                                        Txtvalues.Text = "";
                                        ChkSelectAll.Checked = false;
                                    }
                                }
                                else
                                {
                                    // All three panels are hidden before the status panel is shown
                                    // again for another status row.
                                    ValuePanel.Visible = false;
                                    StatusPanel.Visible = false;
                                    DatePanel.Visible = false;
                                    StatusPanel.Visible = true;
                                    AvailableSampleStatus(Convert.ToInt32(Session["CriteriaSQL"]));
                                }

                                // The counter moves forward after the next panel is filled, and
                                // the button flips to "Execute" when it reaches the row count.
                                Session["CriteriaSQL"] = Convert.ToInt32(Session["CriteriaSQL"]) + 1;

                                if (DtCriteria.Rows.Count == Convert.ToInt32(Session["CriteriaSQL"]) && btnExecute.Text == "Next")
                                {
                                    btnExecute.Text = "Execute";
                                }

                            }
                            else
                            {
                                Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "SaveClickOccur('" + UICommonFunctions.GetI18NString(12376, "Value selection completed.") + "')", true);
                            }
                        }
                        else
                        {

                            // A zero count keeps the current status step and alerts the user.
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12538, "No samples were found") + " " + UICommonFunctions.GetI18NString(12539, "Please specify another date/keyword for") + " " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString() + "')", true);
                            Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12540, "Please select minimum one") + " " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString() + "')", true);
                        Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();
                    }
                }

                //To make the header checkbox unchecked
                Infragistics.Web.UI.GridControls.UnboundCheckBoxField fieldChkBox = gridSetValues.Columns[0] as Infragistics.Web.UI.GridControls.UnboundCheckBoxField;
                // After every click the header checkbox is cleared and paging is turned back on,
                // whichever branch ran.
                fieldChkBox.HeaderChecked = false;
                gridSetValues.Behaviors.Paging.Enabled = true;

            }
            catch (Exception ex)
            {
                // Errors from any branch, including those rethrown with "LASTSQL" attached, are
                // logged here; the finally block still sends the title.
                LogErrorToDB(ex);
            }

        }
        finally
        {
            //setTitle must be kept last to set the title AFTER the parent title is set to complete this popup.
            //Otherwise, it fails to change and stays the same.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "setTitle('" + Title +"');", true);
        }



    }

    /// <summary>
    /// Sets the "Select" cell of every row in the grid's Rows collection to the state of the Select
    /// All box.
    /// </summary>
    protected void ChkSelectAll_CheckedChanged(object sender, System.EventArgs e)
    {
        try
        {
            foreach (Infragistics.Web.UI.GridControls.GridRecord r in gridSetValues.Rows)
            {
                r.Items.FindItemByKey("Select").Value = ChkSelectAll.Checked;
            }
            Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.L1.ToString(), LWPlatform.Error.LOG_TYPE.DATABASE.ToString());
        }

    }

    /// <summary>
    /// Switches the date panel to a single date: the end-date controls are hidden and the
    /// single-date calendar replaces the range start calendar.
    /// </summary>
    protected void optSingleDate_CheckedChanged(object sender, System.EventArgs e)
    {
        try
        {
            Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();

            TxtEndDateTextBox.Visible = false;
            LblEndDate.Visible = false;
            ImageButtonEndDate.Visible = false;
            LblStartDate.Text = UICommonFunctions.GetI18NString(12043, "Date value") + ":";

            optEndDate.Visible = false;
            optEndDateKeyword.Visible = false;
            TxtEndDateKeyword.Visible = false;

            calendarButtonExtenderSingleDate.Enabled = true;
            calendarButtonExtender.Enabled = false;

            // The full start text, with its time, goes into the application Cache under a fixed
            // key, and optRangeDate_CheckedChanged reads it back.
            Cache["FromDate"] = TxtFromDateTextBox.Text;


            if (TxtFromDateTextBox.Text != "")
            {
                // Parsing with the thread culture and keeping only the short date drops the time
                // part.
                TxtFromDateTextBox.Text = System.DateTime.Parse(TxtFromDateTextBox.Text).ToShortDateString();
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.L1.ToString(), LWPlatform.Error.LOG_TYPE.DATABASE.ToString());
        }
    }

    /// <summary>
    /// Switches back to a date range: the end controls are shown and the range calendar replaces
    /// the single-date calendar.
    /// </summary>
    protected void optRangeDate_CheckedChanged(object sender, System.EventArgs e)
    {
        try
        {
            Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();

            TxtEndDateTextBox.Visible = true;
            LblEndDate.Visible = true;
            ImageButtonEndDate.Visible = true;
            LblStartDate.Text = UICommonFunctions.GetI18NString(12285, "Start Date") + ":";

            optEndDate.Visible = true;
            optEndDateKeyword.Visible = true;
            TxtEndDateKeyword.Visible = true;

            calendarButtonExtenderSingleDate.Enabled = false;
            calendarButtonExtender.Enabled = true;

            // Restores the start date and time saved by optSingleDate_CheckedChanged. If nothing
            // was saved, Convert.ToString gives an empty string, DateTime.Parse throws, and the
            // catch logs the error.
            TxtFromDateTextBox.Text = System.DateTime.Parse(Convert.ToString(Cache["FromDate"])).ToShortDateString() + " " + System.DateTime.Parse(Convert.ToString(Cache["FromDate"])).ToShortTimeString();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.L1.ToString(), LWPlatform.Error.LOG_TYPE.DATABASE.ToString());
        }
    }

    protected void optStartDateKeyword_CheckedChanged(object sender, System.EventArgs e)
    {
        try
        {
            // Using a keyword for the start disables the start calendar button and enables the
            // keyword box.
            ImageButtonFromDate.Enabled = false;
            TxtStartDateKeyword.Enabled = true;
            TxtStartDateKeyword.Focus();
            Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.L1.ToString(), LWPlatform.Error.LOG_TYPE.DATABASE.ToString());
        }
    }

    protected void optEndDateKeyword_CheckedChanged(object sender, System.EventArgs e)
    {
        try
        {
            // Using a keyword for the end disables the end calendar button and enables the end
            // keyword box.
            ImageButtonEndDate.Enabled = false;
            TxtEndDateKeyword.Enabled = true;
            TxtEndDateKeyword.Focus();
            Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.L1.ToString(), LWPlatform.Error.LOG_TYPE.DATABASE.ToString());
        }
    }

    protected void optStartDate_CheckedChanged(object sender, System.EventArgs e)
    {
        try
        {
            // Going back to a calendar start clears and disables the start keyword.
            ImageButtonFromDate.Enabled = true;
            TxtStartDateKeyword.Text = "";
            TxtStartDateKeyword.Enabled = false;
            Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.L1.ToString(), LWPlatform.Error.LOG_TYPE.DATABASE.ToString());
        }
    }

    protected void optEndDate_CheckedChanged(object sender, System.EventArgs e)
    {
        try
        {
            // Going back to a calendar end clears and disables the end keyword.
            ImageButtonEndDate.Enabled = true;
            TxtEndDateKeyword.Text = "";
            TxtEndDateKeyword.Enabled = false;
            Title = UICommonFunctions.GetI18NString(11908, "Stepped Query") + " (" + Session["CriteriaSQL"] + "): " + DtCriteria.Rows[Convert.ToInt32(Session["CriteriaSQL"]) - 1].ItemArray[2].ToString();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.L1.ToString(), LWPlatform.Error.LOG_TYPE.DATABASE.ToString());
        }
    }

    protected void btnExecute1_Click(object sender, System.EventArgs e)
    {
        try
        {
            // Delegates to btnExecute_Click, which catches and logs its own errors, so this catch
            // only sees errors raised outside that handler's try.
            btnExecute_Click(sender,e);
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.L1.ToString(), LWPlatform.Error.LOG_TYPE.DATABASE.ToString());
        }
    }

    #endregion "Events"

}
#endregion "Class"
