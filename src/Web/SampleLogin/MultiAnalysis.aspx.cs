/*
 * Runs a page where the analyses for one sample number (SNo) at one location code are picked from
 * an available grid into a selected grid. Both values come from the query string. On first load
 * the available grid is filled from ANL_LIST. The analyses that the session table DTLocAnalysis
 * holds for that pair, seeded from LOCTESTS defaults, are then moved into the selected grid. Add,
 * Remove and the code text box move rows between two ViewState tables, and lists of ticked codes
 * keep check marks across postbacks. OK writes the selected grid back into DTLocAnalysis and
 * closes the window.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Data;

using LWPlatform ;
using LWBusinessLayer;
using Infragistics.Web.UI.GridControls;

public partial class SampleLogin_MultiAnalysis : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Codes ticked in the available grid. Each request starts with this empty list. Methods
    /// replace it with the copy kept under ViewState "AvailableTestList" and write it back after
    /// changing it.
    /// </summary>
    List<string> lstAvailableTest = new List<string>();
    /// <summary>
    /// Codes ticked in the selected grid. It is round-tripped the same way under ViewState
    /// "SelectedTestList".
    /// </summary>
    List<string> lstSelectedTest = new List<string>();

    /// <summary>
    /// Holds different tables depending on the caller. In BindDataSource it is the ViewState
    /// "AvailableTest" table. In CreateDataTable it is the "MultiAvailableTest" table, which
    /// FillAnalysisDataTable fills with ticked available rows and AddTests reads. Like every field
    /// here it lasts one request, since a new page object handles each request.
    /// </summary>
    private DataTable DtACode;
    /// <summary>
    /// Session list of assigned analyses, one row per SNo, LocCode and ACode. ShowColor is false
    /// for rows seeded from location defaults and true for rows added by the user or written back
    /// by OK.
    /// </summary>
    private DataTable DTLocAnalysis;
    /// <summary>
    /// Session table of comments per SNo and LocCode; FillDefaultComment only makes sure it exists.
    /// </summary>
    private DataTable DTLocAnalComments;
    /// <summary>
    /// Session table of SNo and LocCode pairs whose analyses were removed. FillAnalysis does not
    /// seed defaults for a pair listed here.
    /// </summary>
    private DataTable DTLocAnalysisRemoved;
    /// <summary>
    /// Selected-analysis table. The move methods load it from ViewState "SelectedTest";
    /// BindAssingTestGrid falls back to "MultiSelectedTest".
    /// </summary>
    private DataTable dtSelectedTest;
    /// <summary>
    /// Session table of LOCTESTS defaults per SNo and LocCode, with an IsRemoved flag. BindAnalysis
    /// never adds a flagged default back to DTLocAnalysis.
    /// </summary>
    private DataTable DTDefaultAnalysis;

    public DataColumn[] keys { get; set; }

    #region Page Controls

    /// <summary>
    /// Returns the login object the session holds under "authenticateObject", or null when there is
    /// none. Every database call on this page goes through CreateDatabase on an object read from
    /// that session key.
    /// </summary>
    public LWPlatform.WebAuthentication AuthenticateObject
    {
        get
        {
            if (Session["authenticateObject"] != null)
                return (LWPlatform.WebAuthentication)Session["authenticateObject"];
            else return null;
        }
    }
    /// <summary>
    /// Typed wrapper over ViewState "SelectedLocCode" that gives an empty string when unset. The
    /// methods below read and write that same key directly.
    /// </summary>
    private string SelectedLocCode
    {
        get
        {
            return (this.ViewState["SelectedLocCode"] == null) ? "" : this.ViewState["SelectedLocCode"].ToString();
        }
        set
        {
            this.ViewState["SelectedLocCode"] = value;
        }
    }

    /// <summary>
    /// Queries the analysis codes and names the current user may see. With an empty LocCode it
    /// reads all of ANL_LIST; otherwise it inner-joins LOCTESTS so that only analyses listed for
    /// that location come back. Both branches add the same filters: the ANALYSIS_CATEGORY and
    /// CUSTOM owner conditions joined by OR, then the active-state condition joined by AND. With no
    /// login object in the session it returns an empty DataSet that has no tables.
    /// </summary>
    public DataSet AvailableTest(string LocCode)
    {
        Database databaseWEBLIMS;
        DataSet dsAvailableTest = new DataSet();
        StringBuilder sbSQL = new StringBuilder();
        try
        {
            if (this.AuthenticateObject != null)
            {
               databaseWEBLIMS = this.AuthenticateObject.CreateDatabase();
               LWBusinessLayer.CommonFunctions CommFuncObj = new LWBusinessLayer.CommonFunctions(databaseWEBLIMS);
               // Owner condition for the user's analysis categories. When it is empty, the CUSTOM
               // condition below is dropped too, because every branch inserts CustomOwnerQuery
               // only alongside it.
               string ZalnoTiaOwnerQuery = CommFuncObj.BuildOwnerQuery4User(this.AuthenticateObject.UserID, CommonFunctions.QueryType.ANALYSIS_CATEGORY);
               string CustomOwnerQuery = CommFuncObj.BuildOwnerQuery4User(this.AuthenticateObject.UserID, CommonFunctions.QueryType.CUSTOM);
               // Active-state condition for ANALYSIS records. Whether this and the owner condition
               // are empty decides which of the four statements below is built.
               string ActiveAnalysisQuery = BusinessStateMgmt.GetActiveStateQuery("ANALYSIS", databaseWEBLIMS);
                if (string.IsNullOrEmpty(LocCode))
                {
                    sbSQL.Length = 0;
                    sbSQL.Append("SELECT ACODE, ANAME FROM ANL_LIST ");
                    if (!string.IsNullOrEmpty(ZalnoTiaOwnerQuery))
                    {
                        if (!string.IsNullOrEmpty(ActiveAnalysisQuery))
                        {
                            // Worked example: owner X, custom Y and active Z give "SELECT ACODE,
                            // ANAME FROM ANL_LIST  WHERE ( X OR Y ) AND (Z) ORDER BY ACODE ".
                            sbSQL.Append(string.Format(" WHERE ( {0} OR {1} ) AND ({2}) ORDER BY ACODE ", ZalnoTiaOwnerQuery, CustomOwnerQuery, ActiveAnalysisQuery));
                        }
                        else
                        {
                            sbSQL.Append(string.Format(" WHERE ( {0} OR {1} ) ORDER BY ACODE ", ZalnoTiaOwnerQuery, CustomOwnerQuery));
                        }
                    }
                    else if (!string.IsNullOrEmpty(ActiveAnalysisQuery))
                    {
                        // The owner condition is empty, so only the active-state filter applies.
                        sbSQL.Append(string.Format(" WHERE {0} ORDER BY ACODE ", ActiveAnalysisQuery));
                    }
                    else
                    {
                        // No filter at all, so every ANL_LIST row comes back in ACODE order.
                        sbSQL.Append(string.Format(" ORDER BY ACODE "));
                    }

                    // The statement is passed through GetCommandString together with the session's
                    // database type before it runs.
                    dsAvailableTest = databaseWEBLIMS.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(sbSQL.ToString(), this.AuthenticateObject.DatabaseType));
                }
                else
                {
                    sbSQL.Length = 0;
                    // The location code goes into the join with its single quotes doubled by
                    // EscapeSqlValue. The filters below are appended with AND, so they become part
                    // of the inner join's ON condition, which filters rows the same way a WHERE
                    // would.
                    sbSQL.Append("Select ANL_LIST.ACODE, ANL_LIST.ANAME from ANL_LIST inner join LOCTESTS on LOCTESTS.ACODE = ANL_LIST.ACODE and LOCTESTS.LOCCODE = '" + EscapeSqlValue(LocCode) + "' ");
                    if (!string.IsNullOrEmpty(ZalnoTiaOwnerQuery))
                    {
                        if (!string.IsNullOrEmpty(ActiveAnalysisQuery))
                        {
                            // Same filters as the first branch. The sort is qualified with
                            // ANL_LIST because LOCTESTS also has an ACODE column.
                            sbSQL.Append(string.Format(" AND ( {0} OR {1} ) AND ({2}) ORDER BY ANL_LIST.ACODE ", ZalnoTiaOwnerQuery,
                                                            CustomOwnerQuery, ActiveAnalysisQuery));
                        }
                        else
                        {
                            sbSQL.Append(string.Format(" AND ( {0} OR {1} ) ORDER BY ANL_LIST.ACODE ", ZalnoTiaOwnerQuery, CustomOwnerQuery));
                        }
                    }
                    else if (!string.IsNullOrEmpty(ActiveAnalysisQuery))
                    {
                        sbSQL.Append(string.Format(" AND {0} ORDER BY ANL_LIST.ACODE ", ActiveAnalysisQuery));
                    }
                    else
                    {
                        sbSQL.Append(string.Format(" ORDER BY ANL_LIST.ACODE "));
                    }
                    dsAvailableTest = databaseWEBLIMS.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(sbSQL.ToString(), this.AuthenticateObject.DatabaseType));
                }
            }
            return dsAvailableTest;
        }
        catch (Exception Ex)
        {
            // On failure, the SQL built so far is attached to the exception under "LASTSQL" and
            // the exception is rethrown. A non-null value already stored there by a deeper call is
            // kept.
            if (!Ex.Data.Contains("LASTSQL"))
                Ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sbSQL.ToString(), this.AuthenticateObject.DatabaseType));
            else
                if (Ex.Data["LASTSQL"] == null)
                    Ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sbSQL.ToString(), this.AuthenticateObject.DatabaseType);
            throw Ex;
        }
    }

    /// <summary>
    /// For the current SNo and location, adds to DTLocAnalysis each analysis in DtACode plus the
    /// code typed in TxtACode, skipping any the pair already holds. New rows get ShowColor true.
    /// The table is then saved to the session and rebuilt through BindAssingTestGrid. Nothing
    /// happens when the session has no login object.
    /// </summary>
    public void AddTests()
    {
        try
        {
            if (this.AuthenticateObject != null)
            {
                // Needs the session table created by BindAnalysis or FillAnalysis; if it is
                // missing, Select below is called on null.
                DTLocAnalysis = Session["DTLocAnalysis"] as DataTable;
                // DtACode is null unless FillAnalysisDataTable, CreateDataTable or BindDataSource
                // ran earlier in this same request.
                if (DtACode != null)
                {
                    foreach (DataRow DtRow in DtACode.Rows)
                    {
                        // The duplicate check uses the full SNo, LocCode and ACode triple, so the
                        // same code may still exist for another location or sample.
                        DataRow[] DR = DTLocAnalysis.Select(" SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" + Convert.ToString(ViewState["SelectedLocCode"]) +
                                                        "' AND ACode = '" + Convert.ToString(DtRow["ACODE"]) + "'");
                        if (DR.Length <= 0)
                        {
                            DataRow NewDR = DTLocAnalysis.NewRow();
                            NewDR["SNo"] = Convert.ToString(ViewState["SNo"]);
                            NewDR["LocCode"] = Convert.ToString(ViewState["SelectedLocCode"]);
                            NewDR["ACode"] = Convert.ToString(DtRow["ACODE"]);
                            NewDR["AName"] = Convert.ToString(DtRow["AName"]);
                            NewDR["ShowColor"] = true;
                            DTLocAnalysis.Rows.Add(NewDR);
                        }
                    }
                }
                // The typed code is trimmed and its name is read from ANL_LIST. An unknown code
                // gets an empty name, because Convert.ToString turns a null or DBNull scalar into
                // an empty string.
                if (!string.IsNullOrEmpty(TxtACode.Text.Trim()))
                {
                    DataRow[] DR = DTLocAnalysis.Select(" SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" + Convert.ToString(ViewState["SelectedLocCode"]) +
                                                    "' AND ACode = '" + Convert.ToString(TxtACode.Text).Trim() + "'");
                    if (DR.Length <= 0)
                    {
                        LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
                        Database databaseWEBLIMS = authenticateObject.CreateDatabase();
                        object ANAME = databaseWEBLIMS.ExecuteScalar(CommandType.Text,
                                        CommonFunctions.GetCommandString("SELECT ANAME FROM ANL_LIST WHERE ACODE = '" + EscapeSqlValue(Convert.ToString(TxtACode.Text).Trim()) +
                                                                        "'", authenticateObject.DatabaseType));
                        DataRow NewDR = DTLocAnalysis.NewRow();
                        NewDR["SNo"] = Convert.ToString(ViewState["SNo"]);
                        NewDR["LocCode"] = Convert.ToString(ViewState["SelectedLocCode"]);
                        NewDR["ACode"] = Convert.ToString(TxtACode.Text).Trim();
                        NewDR["AName"] = Convert.ToString(ANAME);
                        NewDR["ShowColor"] = true;
                        DTLocAnalysis.Rows.Add(NewDR);
                    }
                }
                Session["DTLocAnalysis"] = DTLocAnalysis;
                BindAssingTestGrid();
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Rebuilds data for the current SNo and location from DTLocAnalysis. It builds an Analysis
    /// table of codes and names, and an SAnalysis table of sub-group codes read from SGTESTS for
    /// each code, linked on AnalysisCode. It then refills dtSelectedTest with the pair's codes and
    /// names. One SGTESTS query runs per analysis, so a pair with ten analyses costs ten round
    /// trips.
    /// </summary>
    private void BindAssingTestGrid()
    {
        try
        {
            DTLocAnalysis = Session["DTLocAnalysis"] as DataTable;
            DataTable AnalysisTable = new DataTable();

            DataColumn AnalysisCode = new DataColumn("AnalysisCode");
            AnalysisTable.Columns.Add(AnalysisCode);

            DataColumn AnalysisName = new DataColumn("AnalysisName");
            AnalysisTable.Columns.Add(AnalysisName);
                            
            DataRow[] DRAnalist = DTLocAnalysis.Select(" SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" + Convert.ToString(ViewState["SelectedLocCode"]) + "'");
            foreach (DataRow DR in DRAnalist)
            {
                DataRow DRNew = AnalysisTable.NewRow();
                DRNew["AnalysisCode"] = Convert.ToString(DR["ACode"]);
                DRNew["AnalysisName"] = Convert.ToString(DR["AName"]);
                AnalysisTable.Rows.Add(DRNew);
            }            

            DataTable SanalysisTable = new DataTable();
            DataColumn SAnalysisCode = new DataColumn("AnalysisCode");
            SanalysisTable.Columns.Add(SAnalysisCode);

            DataColumn SAnalysisName = new DataColumn("AnalysisName");
            SanalysisTable.Columns.Add(SAnalysisName);

            DataColumn SGAnalysisCode = new DataColumn("SGAnalysisCode");
            SanalysisTable.Columns.Add(SGAnalysisCode);

            foreach (DataRow row in AnalysisTable.Rows)
            {
                LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
                Database databaseWEBLIMS = authenticateObject.CreateDatabase();
                DataSet dsSubGrp = databaseWEBLIMS.ExecuteDataSet(CommandType.Text,
                                       CommonFunctions.GetCommandString("SELECT SGTESTS.ACODE, SGTESTS.SGACODE, ANAME FROM SGTESTS, ANL_LIST WHERE SGTESTS.ACODE = ANL_LIST.ACODE AND SGTESTS.ACODE =" +
                                                        "'" + EscapeSqlValue(Convert.ToString(row["AnalysisCode"])) + "'", authenticateObject.DatabaseType));
                if (dsSubGrp != null)
                {
                    foreach (DataRow DR in dsSubGrp.Tables[0].Rows)
                    {
                        DataRow DRNew = SanalysisTable.NewRow();
                        DRNew["AnalysisCode"] = Convert.ToString(DR["ACODE"]);
                        DRNew["AnalysisName"] = Convert.ToString(DR["ANAME"]);
                        DRNew["SGAnalysisCode"] = Convert.ToString(DR["SGACODE"]);
                        SanalysisTable.Rows.Add(DRNew);
                    }
                }
            }
            DataSet ds = new DataSet();
            AnalysisTable.TableName = "Analysis";
            SanalysisTable.TableName = "SAnalysis";
            ds.Tables.Add(AnalysisTable);
            ds.Tables.Add(SanalysisTable);
            // The final true creates constraints. AnalysisCode must be unique in Analysis, so a
            // code held twice for the pair makes this call throw. Every SAnalysis row must carry
            // an AnalysisCode that exists in Analysis.
            ds.Relations.Add("Analysis", ds.Tables["Analysis"].Columns["AnalysisCode"], ds.Tables["SAnalysis"].Columns["AnalysisCode"],true);

            #region Sel All Tests
            if (DTLocAnalysis != null)
            {
                DataRow[] DR = DTLocAnalysis.Select(" SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" + Convert.ToString(ViewState["SelectedLocCode"]) + "'"); 
                // When this request has not set dtSelectedTest, the "MultiSelectedTest" table from
                // ViewState is used. CreateDataTable puts that table there; without it, Clear
                // below runs on null.
                if (dtSelectedTest == null)
                {
                    dtSelectedTest = this.ViewState["MultiSelectedTest"] as DataTable;
                }
                // Cleared first so the table holds exactly the pair's current rows, with nothing
                // left from earlier calls.
                dtSelectedTest.Clear();
                foreach (DataRow dr in DR)
                {
                    DataRow selectedRow = dtSelectedTest.NewRow();
                    selectedRow["ACode"] = Convert.ToString(dr["ACode"]);
                    selectedRow["AName"] = Convert.ToString(dr["AName"]);
                    dtSelectedTest.Rows.Add(selectedRow);
                    dtSelectedTest.AcceptChanges();
                }
            }
            #endregion
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Dispatches a move into the selected grid by source, compared without regard to case. "ACODE"
    /// moves the code typed in TxtACode, "GRIDOPERATION" moves the ticked rows of the available
    /// grid, and any other value moves nothing. A null or empty source skips everything, including
    /// the check below.
    /// </summary>
    private void AddToSelecedTest(string source)
    {
        try
        {
            if(!string.IsNullOrEmpty(source))
            {
                switch(source.ToUpperInvariant())
                {
                    case "ACODE":
                        UpdateAnalysisByAcode(new string[]{
                                                            TxtACode.Text
                                                            });
                        break;
                    case "GRIDOPERATION":
                        UpdateAnalysisGrids();
                        break;
                }
                                                                    
                // Once the available table has no rows left, its select-all box is cleared so it
                // does not stay ticked over an empty grid.
                if ((this.ViewState["AvailableTest"] as DataTable).Rows.Count.Equals(0))
                    chkAvailSelectAll.Checked = false;
            }

        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Moves each code in the ticked-available list whose available row has Select true and is not
    /// yet in the selected table. Moved rows take the selected grid's select-all state as their
    /// Select value. Both grids are then rebound and all four ViewState entries written back.
    /// AddToAvailableTestList then re-reads the ticks from the rebound available grid.
    /// </summary>
    private void UpdateAnalysisGrids()
    {
        try
        {
            List<string> removableRows = new List<string>();
            DataTable AvailableAnalysisTable = (DataTable)this.ViewState["AvailableTest"];
            dtSelectedTest = (DataTable)this.ViewState["SelectedTest"];

            if (this.ViewState["AvailableTestList"] != null)
            {
                lstAvailableTest = this.ViewState["AvailableTestList"] as List<string>;
            }
            if (this.ViewState["AvailableTestList"] != null)
            {
                lstSelectedTest = this.ViewState["SelectedTestList"] as List<string>;
            }

            // The list is not changed inside this loop, because altering a List during foreach
            // throws. Codes to drop are collected in removableRows and applied after the loop.
            foreach (string TestCode in lstAvailableTest)
            {
                // Example: the list holds A1 and A2, with A1's row Select true and A2's false.
                // Only A1 moves, and A2 stays listed as ticked.
                DataRow[] rowsToCopy = AvailableAnalysisTable.Select("ACODE='" + TestCode + "' And Select=" + true + "");
                DataRow[] SelectedTestRow = dtSelectedTest.Select("ACODE='" + TestCode + "'");
                if (rowsToCopy.Count() > 0 && SelectedTestRow.Length == 0)
                {
                    DataRow NewRowTemp = dtSelectedTest.NewRow();

                    // Columns are set by position: 0 is Select, 1 is ACODE and 2 is ANAME,
                    // matching the order in which BindDataSource creates them.
                    NewRowTemp[0] = chkSelectAll.Checked;
                    NewRowTemp[1] = Convert.ToString(rowsToCopy[0]["ACODE"]);
                    NewRowTemp[2] = Convert.ToString(rowsToCopy[0]["ANAME"]);
                    
                    dtSelectedTest.Rows.Add(NewRowTemp);
                    AvailableAnalysisTable.Rows.Remove(rowsToCopy[0]);
                    removableRows.Add(TestCode);
                }
            }

            foreach (string item in removableRows)
            {
                lstAvailableTest.Remove(item);
                if(!lstSelectedTest.Contains(item))
                    lstSelectedTest.Add(item);
            }

            SelectTestGridView.ClearDataSource();
            SelectTestGridView.DataSource = dtSelectedTest;
            SelectTestGridView.DataBind();

            AvailTestGridView.DataSource = AvailableAnalysisTable;
            AvailTestGridView.DataBind();

            this.ViewState["AvailableTest"] = AvailableAnalysisTable;
            this.ViewState["SelectedTest"] = dtSelectedTest;
            this.ViewState["AvailableTestList"] = lstAvailableTest;
            this.ViewState["SelectedTestList"] = lstSelectedTest;
            AddToAvailableTestList();
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Moves each given code from the available table to the selected table, whatever its Select
    /// value, and updates both ticked-code lists. Codes not found in the available table, including
    /// codes already moved, are skipped without a message. Grids are rebound and ViewState saved
    /// whenever at least one code is passed, even if none was found.
    /// </summary>
    private void UpdateAnalysisByAcode(string[] selectedAnalysis)
    {
        try
        {
            if (this.ViewState["SelectedTestList"] != null)
            {
                lstSelectedTest = this.ViewState["SelectedTestList"] as List<string>;
            }
            if (this.ViewState["AvailableTestList"] != null)
            {
                lstAvailableTest = this.ViewState["AvailableTestList"] as List<string>;
            }

            if (selectedAnalysis != null && selectedAnalysis.Count() > 0)
            {
                DataTable AvailableAnalysisTable = (DataTable)this.ViewState["AvailableTest"];
                dtSelectedTest = (DataTable)this.ViewState["SelectedTest"];
                foreach (string acode in selectedAnalysis)
                {
                    // A row is created for every code but added only when the code is found; an
                    // unused row is never attached to the table.
                    DataRow rowTemp = dtSelectedTest.NewRow();

                    // The code goes into the filter as given. DataTable string comparison ignores
                    // case by default, so "a1" finds "A1".
                    DataRow[] rowsToCopy = AvailableAnalysisTable.Select("ACODE ='" + acode + "'");
                    if (rowsToCopy.Count() > 0)
                    {
                        rowTemp[0] = chkSelectAll.Checked;
                        rowTemp[1] = Convert.ToString(rowsToCopy[0][1]);
                        rowTemp[2] = Convert.ToString(rowsToCopy[0][2]);
                        AvailableAnalysisTable.Rows.Remove(rowsToCopy[0]);
                        dtSelectedTest.Rows.Add(rowTemp);
                        lstSelectedTest.Add(Convert.ToString(acode));
                        lstAvailableTest.Remove(Convert.ToString(acode));
                    }
                }

                AvailTestGridView.DataSource = AvailableAnalysisTable;
                AvailTestGridView.DataBind();

                SelectTestGridView.DataSource = dtSelectedTest;
                SelectTestGridView.DataBind();

                this.ViewState["AvailableTest"] = AvailableAnalysisTable;
                this.ViewState["SelectedTest"] = dtSelectedTest;
                this.ViewState["AvailableTestList"] = lstAvailableTest;
                this.ViewState["SelectedTestList"] = lstSelectedTest;
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Moves in the other direction from UpdateAnalysisGrids. Each code in the ticked-selected list
    /// whose selected row has Select true and is absent from the available table goes back to the
    /// available table, taking the available select-all state as its Select value. A moved code
    /// that is one of the pair's LOCTESTS defaults is flagged IsRemoved in DTDefaultAnalysis, so
    /// BindAnalysis does not add it back later.
    /// </summary>
    private void RemoveFromSelectedTest()
    {
        try
        {
            List<string> removableRows = new List<string>();
            DataTable AvailableAnalysisTable = (DataTable)this.ViewState["AvailableTest"];
            dtSelectedTest = (DataTable)this.ViewState["SelectedTest"];

            if (this.ViewState["SelectedTestList"] != null)
            {
                lstSelectedTest = this.ViewState["SelectedTestList"] as List<string>;
            }
            if (this.ViewState["AvailableTestList"] != null)
            {
                lstAvailableTest = this.ViewState["AvailableTestList"] as List<string>;
            }

            //Get the default Analysis, so if the user required one analysis, then he will remove it and add it again 
            //we need the number to be same as it was before performing add and remove
            //To do this, We will be using the DTDefaultANalysis parameter, which is populated when the page loads and 
            //not loaded any time.

            DTDefaultAnalysis = Session["DTDefaultAnalysis"] as DataTable;

            foreach (string TestCode in lstSelectedTest)
            {
                // Select is a bool column; DataTable converts the text 'True' in the filter to
                // that type before comparing.
                DataRow[] rowsToCopy = dtSelectedTest.Select("ACODE='" + TestCode + "' And Select='True'");
                DataRow[] AvailableAnalyRow = AvailableAnalysisTable.Select("ACODE='" + TestCode + "'");
                if (rowsToCopy.Count() > 0 && AvailableAnalyRow.Length == 0)
                {
                    DataRow NewRowTemp = AvailableAnalysisTable.NewRow();
                    NewRowTemp[0] = chkAvailSelectAll.Checked;
                    NewRowTemp[1] = Convert.ToString(rowsToCopy[0]["ACODE"]);
                    NewRowTemp[2] = Convert.ToString(rowsToCopy[0]["ANAME"]);

                    AvailableAnalysisTable.Rows.Add(NewRowTemp);
                    dtSelectedTest.Rows.Remove(rowsToCopy[0]);
                    removableRows.Add(TestCode);

                    // Example: with SNo 5, location L1 and code A3 listed in DTDefaultAnalysis for
                    // that pair, A3's IsRemoved becomes true. If the user had added A3 instead, no
                    // default row matches and nothing is flagged.
                    if (DTDefaultAnalysis != null)
                    {
                        var DefaultRow = DTDefaultAnalysis.AsEnumerable().FirstOrDefault(row =>
                                        Convert.ToString(row["SNo"]).Equals(Convert.ToString(ViewState["SNo"])) &&
                                        Convert.ToString(row["LocCode"]).Equals(Convert.ToString(ViewState["SelectedLocCode"])) &&
                                        Convert.ToString(row["ACode"]).Equals(Convert.ToString(TestCode))
                                    );
                        if (DefaultRow != null)
                        {
                            DefaultRow["IsRemoved"] = true;
                            // Commits the flag on the table read from
                            // Session["DTDefaultAnalysis"]; this method does not assign that table
                            // back to the session.
                            DTDefaultAnalysis.AcceptChanges();
                        }
                    }
                }
            }
            foreach (string item in removableRows)
            {
                lstSelectedTest.Remove(item);
                if(!lstAvailableTest.Contains(item))
                    lstAvailableTest.Add(item);
            }

            // An empty selected grid gets its select-all box cleared.
            if (dtSelectedTest.Rows.Count.Equals(0))
                chkSelectAll.Checked = false;

            SelectTestGridView.DataSource = dtSelectedTest;
            SelectTestGridView.DataBind();

            AvailTestGridView.DataSource = AvailableAnalysisTable;
            AvailTestGridView.DataBind();

            this.ViewState["AvailableTest"] = AvailableAnalysisTable;
            this.ViewState["SelectedTest"] = dtSelectedTest;
            this.ViewState["AvailableTestList"] = lstAvailableTest;
            this.ViewState["SelectedTestList"] = lstSelectedTest;
            // After rebinding, the ticked-selected list is re-read from the selected grid rows.
            AddToSelectedTestList();
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Moves the ticked rows of the selected grid into the "MultiAvailableTest" table and deletes
    /// the matching DTLocAnalysis rows for the current SNo and location. It then saves the session
    /// table and rebuilds through BindAssingTestGrid. It needs "MultiAvailableTest" in ViewState,
    /// and because that table is keyed on ACode, adding a code it already holds throws.
    /// </summary>
    protected void RemoveTests()
    {
        try
        {
            DTLocAnalysis = Session["DTLocAnalysis"] as DataTable;
            // The grids fall back to the Multi tables only when nothing was bound to them earlier
            // in this request.
            if (SelectTestGridView.DataSource == null)
                SelectTestGridView.DataSource = this.ViewState["MultiSelectedTest"];
            if (AvailTestGridView.DataSource == null)
                AvailTestGridView.DataSource = this.ViewState["MultiAvailableTest"];

            DataTable dtMultiAvailable = this.ViewState["MultiAvailableTest"] as DataTable;
            foreach (GridRecord row in SelectTestGridView.Rows)
            {
                bool chkSelect = Convert.ToBoolean(row.Items.FindItemByKey("Select").Value);
                if (chkSelect)
                {
                    DataRow[] DR = DTLocAnalysis.Select(" SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" + Convert.ToString(ViewState["SelectedLocCode"]) +
                                                    "' AND ACode = '" + row.Items.FindItemByKey("ACODE").Value.ToString() + "'");
                    foreach (DataRow dr in DR)
                    {
                        DataRow NewDR = dtMultiAvailable.NewRow();
                        NewDR["ACode"] = Convert.ToString(dr["ACode"]);
                        NewDR["AName"] = Convert.ToString(dr["AName"]);
                        dtMultiAvailable.Rows.Add(NewDR);
                        dtMultiAvailable.AcceptChanges();
                        this.ViewState["MultiAvailableTest"] = dtMultiAvailable;
                        // Delete marks the row as deleted, or removes it at once if it was added
                        // and never accepted. Either way, later Select calls on the table no
                        // longer return it.
                        dr.Delete();
                    }
                }
            }
            AvailTestGridView.DataSource = this.ViewState["MultiAvailableTest"];
            Session["DTLocAnalysis"] = DTLocAnalysis;
            BindAssingTestGrid();
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    /// <summary>
    /// Static page method that returns "ACODE | ANAME" strings for ANL_LIST codes starting with the
    /// prefix, under the same owner and active filters as AvailableTest. The count only sets the
    /// list's initial capacity; the result is not cut to it. Example: the prefix " ab " becomes "
    /// ACODE LIKE 'AB%'".
    /// </summary>
    [WebMethod()] 
    [System.Web.Script.Services.ScriptMethod()]
    public static string[] GetACodeList(string prefixText, int count)
    {
        List<string> ACodeList = new List<string>(count);
        StringBuilder sbSQL = new StringBuilder();
        Database databaseWEBLIMS;
        // Read from HttpContext because the method is static. This read sits outside the try, so a
        // session without the login object raises an error the catch below never sees.
        LWPlatform.WebAuthentication AuthenticateObject = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
        databaseWEBLIMS = AuthenticateObject.CreateDatabase();
        try
        {
            LWBusinessLayer.CommonFunctions CommFuncObj = new LWBusinessLayer.CommonFunctions(databaseWEBLIMS);
            // The prefix is trimmed, upper-cased and has its single quotes doubled before it
            // enters the LIKE pattern. The trailing % makes it a starts-with match.
            string whereClause = " ACODE LIKE '" + EscapeSqlValue(prefixText.Trim().ToUpper()) + "%'";
            sbSQL.Length = 0;
            sbSQL.Append("SELECT ACODE, ANAME FROM ANL_LIST ");

            string ZalnoTiaOwnerQuery = CommFuncObj.BuildOwnerQuery4User(AuthenticateObject.UserID, CommonFunctions.QueryType.ANALYSIS_CATEGORY);
            string CustomOwnerQuery = CommFuncObj.BuildOwnerQuery4User(AuthenticateObject.UserID, CommonFunctions.QueryType.CUSTOM);
            string ActiveAnalysisQuery = BusinessStateMgmt.GetActiveStateQuery("ANALYSIS", databaseWEBLIMS);
            if (!string.IsNullOrEmpty(ZalnoTiaOwnerQuery))
            {
                if (!string.IsNullOrEmpty(ActiveAnalysisQuery))
                {
                    // Worked example: owner X, custom Y, active Z and prefix AB give " WHERE ( X
                    // OR Y ) AND (Z) AND ( ACODE LIKE 'AB%') ORDER BY ACODE ".
                    sbSQL.Append(string.Format(" WHERE ( {0} OR {1} ) AND ({2}) AND ({3}) ORDER BY ACODE ", ZalnoTiaOwnerQuery,
                                                    CustomOwnerQuery, ActiveAnalysisQuery, whereClause));
                }
                else
                {
                    sbSQL.Append(string.Format(" WHERE ( {0} OR {1} ) AND ({2}) ORDER BY ACODE ", ZalnoTiaOwnerQuery, CustomOwnerQuery, whereClause));
                }
            }
            else if (!string.IsNullOrEmpty(ActiveAnalysisQuery))
            {
                sbSQL.Append(string.Format(" WHERE {0} AND {1} ORDER BY ACODE ", ActiveAnalysisQuery, whereClause));
            }
            else
            {
                sbSQL.Append(string.Format(" WHERE {0} ORDER BY ACODE ", whereClause));
            }
            DataSet dsACode = databaseWEBLIMS.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(sbSQL.ToString(), AuthenticateObject.DatabaseType));
            
            if (dsACode != null)
            {
                foreach (DataRow DR in dsACode.Tables[0].Rows)
                {
                    ACodeList.Add(Convert.ToString(DR["ACODE"]) + " | " + Convert.ToString(DR["ANAME"]));
                }
            }
        }
        catch (Exception Ex)
        {
            // Errors are not rethrown. With no UserName in the session the browser is redirected
            // to the login page. Otherwise the SQL is attached as "LASTSQL", the exception is
            // handed to WebExceptionHandler, and the codes collected so far, possibly none, are
            // returned.
            if (HttpContext.Current.Session["UserName"] == null)
            {
                HttpContext.Current.Response.Redirect("../Login.aspx");
            }
            else 
            {
                if (!Ex.Data.Contains("LASTSQL"))
                    Ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sbSQL.ToString(), AuthenticateObject.DatabaseType));
                else
                    if (Ex.Data["LASTSQL"] == null)
                        Ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sbSQL.ToString(), AuthenticateObject.DatabaseType);             WebExceptionHandler objWbExceptionHandler=new WebExceptionHandler(Ex, databaseWEBLIMS, "LWWebTop", "",
                                                                                        "", AuthenticateObject);
            }
            
        }
        return ACodeList.ToArray();
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal: O'NEIL becomes
    /// O''NEIL. Null is returned unchanged.
    /// </summary>
    private static string EscapeSqlValue(string value)
    {
        return (value == null) ? value : value.Replace("'", "''");
    }

    /// <summary>
    /// Redirects to the login page when the session has no UserName. Otherwise it hands the
    /// exception, with a database from the session login object, to WebExceptionHandler.
    /// </summary>
    private void LogErrorToDB(Exception ex)
    {
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
        }
        else 
        {
            LWPlatform.WebAuthentication AuthenticateObject = (LWPlatform.WebAuthentication)Session["authenticateObject"];
            Database databaseWEBLIMS = AuthenticateObject.CreateDatabase();
            WebExceptionHandler objWbExceptionHandler = new WebExceptionHandler(ex, databaseWEBLIMS, "LWWebTop", "", "", AuthenticateObject);
        }
    }

    /// <summary>
    /// Builds two empty tables, each with Select, code and name columns and a primary key on the
    /// code. "MultiAvailableTest" is assigned to DtACode and "MultiSelectedTest" to dtSelectedTest,
    /// and both are stored in ViewState. Each call replaces whatever those ViewState entries and
    /// fields held before. The local keys array is separate from the public keys property.
    /// </summary>
    private void CreateDataTable()
    {
        try
        {
            #region AvailableTest Initialisation
            DataColumn[] keys = new DataColumn[1];
            DtACode = new DataTable("ANALYSIS");
            DtACode.Columns.Add(new DataColumn("Select", typeof(bool)));
            DataColumn sampleId = new DataColumn("ACode");
            DtACode.Columns.Add(sampleId);
            DataColumn description = new DataColumn("AName");
            DtACode.Columns.Add(description);
            keys[0] = DtACode.Columns["ACode"];
            DtACode.PrimaryKey = keys;
            this.ViewState["MultiAvailableTest"] = DtACode;
            #endregion

            #region SelectedTest Initialisation
            keys = new DataColumn[1];
            dtSelectedTest = new DataTable("SEELCTEDANALYSIS");
            dtSelectedTest.Columns.Add(new DataColumn("Select", typeof(bool)));
            DataColumn selectedSampleId = new DataColumn("ACODE");
            dtSelectedTest.Columns.Add(selectedSampleId);
            DataColumn selectedDescription = new DataColumn("ANAME");
            dtSelectedTest.Columns.Add(selectedDescription);
            keys[0] = dtSelectedTest.Columns["ACODE"];
            dtSelectedTest.PrimaryKey = keys;
            this.ViewState["MultiSelectedTest"] = dtSelectedTest;
            #endregion
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Refills DtACode with the rows ticked in the available grid, starting from an empty table, so
    /// it holds exactly what is ticked now. When this request has no DtACode, CreateDataTable runs
    /// first. That also replaces the "MultiSelectedTest" ViewState entry and dtSelectedTest with
    /// empty tables.
    /// </summary>
    private void FillAnalysisDataTable()
    {
        try
        {
            if (DtACode == null)
                CreateDataTable();
            DtACode.Rows.Clear();

            foreach (GridRecord row in AvailTestGridView.Rows)
            {
                // Convert.ToBoolean treats a null cell as false, so such a row is not taken.
                bool chkSelect = Convert.ToBoolean(row.Items.FindItemByKey("Select").Value);
                if (chkSelect)
                {
                    DataRow drNew = DtACode.NewRow();
                    drNew["ACode"] = row.Items.FindItemByKey("ACODE").Value.ToString();
                    drNew["AName"] = row.Items.FindItemByKey("ANAME").Value.ToString();
                    DtACode.Rows.Add(drNew);
                }
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Makes sure the session holds a comment table with SNo, LocCode and Comments columns. It
    /// creates an empty one on first use and otherwise keeps the existing table and its rows.
    /// </summary>
    private void FillDefaultComment()
    {
        try
        {
            if (Session["DTLocAnalComments"] == null)
            {
                //Create Data Table
                DTLocAnalComments = new DataTable();
                //CREATE THE COLUMNS
                DataColumn SNo = new DataColumn("SNo", System.Type.GetType("System.String"));
                DTLocAnalComments.Columns.Add(SNo);
                DataColumn LocCode = new DataColumn("LocCode", System.Type.GetType("System.String"));
                DTLocAnalComments.Columns.Add(LocCode);
                DataColumn Comments = new DataColumn("Comments", System.Type.GetType("System.String"));
                DTLocAnalComments.Columns.Add(Comments);              
            }
            else
            {
                DTLocAnalComments = Session["DTLocAnalComments"] as DataTable;
            }                
            Session["DTLocAnalComments"] = DTLocAnalComments;

        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Loads the selected grid on first display. It creates DTLocAnalysis and DTDefaultAnalysis in
    /// the session when absent and records the location's LOCTESTS analyses as defaults for the
    /// current pair. It adds to DTLocAnalysis each default not already there and not flagged
    /// IsRemoved, then moves each analysis the pair holds that is still in the available table into
    /// the selected table. BindDataSource must already have stored "AvailableTest" and
    /// "SelectedTest" in ViewState.
    /// </summary>
    private void BindAnalysis()
    {
        try
        {
            if (Session["DTLocAnalysis"] == null)
            {
                //Create Data Table
                DTLocAnalysis = new DataTable();
                //CREATE THE COLUMNS
                DataColumn SNo = new DataColumn("SNo", System.Type.GetType("System.String"));
                DTLocAnalysis.Columns.Add(SNo);
                DataColumn LocCode = new DataColumn("LocCode", System.Type.GetType("System.String"));
                DTLocAnalysis.Columns.Add(LocCode);
                DataColumn ACode = new DataColumn("ACode", System.Type.GetType("System.String"));
                DTLocAnalysis.Columns.Add(ACode);
                DataColumn AName = new DataColumn("AName", System.Type.GetType("System.String"));
                DTLocAnalysis.Columns.Add(AName);
                DataColumn ShowColor = new DataColumn("ShowColor", System.Type.GetType("System.Boolean"));
                DTLocAnalysis.Columns.Add(ShowColor);
                Session["DTLocAnalysis"] = DTLocAnalysis;
            }
            else
            {
                DTLocAnalysis = Session["DTLocAnalysis"] as DataTable;
            }

            if (Session["DTDefaultAnalysis"] == null)
            {
                //Create Data Table
                DTDefaultAnalysis = new DataTable();
                //CREATE THE COLUMNS
                DataColumn SNo = new DataColumn("SNo", System.Type.GetType("System.String"));
                DTDefaultAnalysis.Columns.Add(SNo);
                DataColumn LocCode = new DataColumn("LocCode", System.Type.GetType("System.String"));
                DTDefaultAnalysis.Columns.Add(LocCode);
                DataColumn ACode = new DataColumn("ACode", System.Type.GetType("System.String"));
                DTDefaultAnalysis.Columns.Add(ACode);
                DataColumn IsRemoved = new DataColumn("IsRemoved", System.Type.GetType("System.Boolean"));
                DTDefaultAnalysis.Columns.Add(IsRemoved);
                Session["DTDefaultAnalysis"] = DTDefaultAnalysis;
            }
            else
            {
                DTDefaultAnalysis = Session["DTDefaultAnalysis"] as DataTable;
            }

            LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
            Database databaseWEBLIMS = authenticateObject.CreateDatabase();
            // Defaults come back in LTESTNUM order. The location code is upper-cased for this
            // query, while the in-memory filters below use it as stored.
            DataSet dsAnalysis = databaseWEBLIMS.ExecuteDataSet(CommandType.Text,
                            CommonFunctions.GetCommandString("SELECT ANL_LIST.ACODE, ANAME FROM ANL_LIST, LOCTESTS WHERE ANL_LIST.ACODE = LOCTESTS.ACODE AND LOCTESTS.LOCCODE ='" +
                                                        EscapeSqlValue(Convert.ToString(ViewState["SelectedLocCode"]).ToUpper()) + "' ORDER BY LTESTNUM", authenticateObject.DatabaseType));

            if (this.ViewState["AvailableTestList"] != null)
            {
                lstAvailableTest = this.ViewState["AvailableTestList"] as List<string>;
            }
            if (this.ViewState["SelectedTestList"] != null)
            {
                lstSelectedTest = this.ViewState["SelectedTestList"] as List<string>;
            }
            DataTable AvailableAnalysisTable = (DataTable)this.ViewState["AvailableTest"];
            DataTable SelectedTestTable = (DataTable)this.ViewState["SelectedTest"];
            
            //Here we need to populate the default analysis identifiers deflag the analysis that already is present
            //This will ensures that on click of the Ok Button, the default analysis are not added and we will not have same set of analysis repeated twice
            if (dsAnalysis != null)
            {
                foreach (DataRow DR in dsAnalysis.Tables[0].Rows)
                {
                    // A default row is added only once per SNo, LocCode and code. An existing row
                    // keeps its IsRemoved flag, so a default removed earlier stays removed on
                    // later loads.
                    DataRow[] dr = DTDefaultAnalysis.Select(" SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" + 
                                            Convert.ToString(ViewState["SelectedLocCode"]) + "' AND ACODE = '" + Convert.ToString(DR["ACODE"]) + "'");
                    if (dr.Length == 0)
                    {
                        DataRow DtNewRow = DTDefaultAnalysis.NewRow();
                        DtNewRow["SNo"] = Convert.ToString(ViewState["SNo"]);
                        DtNewRow["LocCode"] = Convert.ToString(ViewState["SelectedLocCode"]);
                        DtNewRow["ACode"] = Convert.ToString(DR["ACODE"]);
                        DtNewRow["IsRemoved"] = false;
                        DTDefaultAnalysis.Rows.Add(DtNewRow);
                    }
                }
            }
            if (dsAnalysis != null)
            {
                foreach (DataRow DR in dsAnalysis.Tables[0].Rows)
                {
                    // Example: defaults A1 and A2, with A2 flagged IsRemoved and DTLocAnalysis
                    // holding nothing for the pair. Only A1 is added, with ShowColor false.
                    DataRow[] dr = DTLocAnalysis.Select(" SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" +
                                                    Convert.ToString(ViewState["SelectedLocCode"]) + "' AND ACode = '" + Convert.ToString(DR["ACODE"]) + "'");
                    DataRow[] drDef = DTDefaultAnalysis.Select(" SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" +
                                                    Convert.ToString(ViewState["SelectedLocCode"]) + "' AND ACODE = '" + Convert.ToString(DR["ACODE"]) + "'");
                    //IsRemoved is true indicates that the Analysis is removed from the list, hence the defaults are not be added to the list
                    if (dr.Length == 0 && drDef.Length > 0 && !Convert.ToBoolean(drDef[0]["IsRemoved"]))
                    {
                        DataRow DtNewRow = DTLocAnalysis.NewRow();
                        DtNewRow["SNo"] = Convert.ToString(ViewState["SNo"]);
                        DtNewRow["LocCode"] = Convert.ToString(ViewState["SelectedLocCode"]);
                        DtNewRow["ACode"] = Convert.ToString(DR["ACODE"]);
                        DtNewRow["AName"] = Convert.ToString(DR["ANAME"]);
                        DtNewRow["ShowColor"] = false;
                        DTLocAnalysis.Rows.Add(DtNewRow);
                    }
                }
            }
            //This section will enusre that the grid will bound the data available in DTLocAnalysis
            foreach (DataRow DR in DTLocAnalysis.Rows)
            {
                // SNo is compared as an integer here, so a stored "05" matches 5. A stored SNo
                // that is not a number makes Convert.ToInt32 throw.
                if ((Convert.ToString(DR["LocCode"]) == Convert.ToString(ViewState["SelectedLocCode"])) && (Convert.ToInt32(DR["SNo"]) == Convert.ToInt32(ViewState["SNo"])))
                {
                    DataRow[] rowsToCopy = AvailableAnalysisTable.Select("ACODE='" + Convert.ToString(DR["ACode"]) + "'");
                    DataRow[] SelectedTestRow = SelectedTestTable.Select("ACODE='" + Convert.ToString(DR["ACode"]) + "'");

                    // A code moves only when it is in the available table. An analysis outside the
                    // user's owner or active filters therefore never reaches the selected grid,
                    // although it stays in DTLocAnalysis.
                    if (rowsToCopy.Count() > 0 && SelectedTestRow.Length == 0)
                    {
                        DataRow NewRowTemp = SelectedTestTable.NewRow();
                        NewRowTemp[0] = chkSelectAll.Checked;
                        NewRowTemp[1] = Convert.ToString(rowsToCopy[0]["ACODE"]);
                        NewRowTemp[2] = Convert.ToString(rowsToCopy[0]["ANAME"]);

                        SelectedTestTable.Rows.Add(NewRowTemp);
                        AvailableAnalysisTable.Rows.Remove(rowsToCopy[0]);
                    }
                    if(!lstAvailableTest.Contains(Convert.ToString(DR["ACODE"])))
                        lstAvailableTest.Remove(Convert.ToString(DR["ACODE"]));
                    // The ticked-selected list gains every code the pair holds, whether or not its
                    // row moved.
                    if (!lstSelectedTest.Contains(Convert.ToString(DR["ACODE"])))
                        lstSelectedTest.Add(Convert.ToString(DR["ACODE"]));
                }
            }

            SelectTestGridView.DataSource = SelectedTestTable;
            SelectTestGridView.DataBind();

            AvailTestGridView.DataSource = AvailableAnalysisTable;
            AvailTestGridView.DataBind();

            this.ViewState["AvailableTest"] = AvailableAnalysisTable;
            this.ViewState["SelectedTest"] = SelectedTestTable;
            this.ViewState["AvailableTestList"] = lstAvailableTest;
            this.ViewState["SelectedTestList"] = lstSelectedTest;

            // Both session tables are stored again here, which also covers tables created in this
            // call.
            Session["DTLocAnalysis"] = DTLocAnalysis;
            Session["DTDefaultAnalysis"] = DTDefaultAnalysis;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Alternative loader that fills DTLocAnalysis for the current pair and rebuilds through
    /// BindAssingTestGrid. When the pair has no rows yet, the location's LOCTESTS defaults are
    /// added unless DTLocAnalysisRemoved lists the pair, so a pair emptied by Remove stays empty.
    /// Example: no rows for SNo 5 at L1 and no marker give one row per default with ShowColor
    /// false; with a marker, nothing is added.
    /// </summary>
    private void FillAnalysis()
    {
        try
        {
            if (Session["DTLocAnalysis"] == null)
            {
                //Create Data Table
                DTLocAnalysis = new DataTable();
                //CREATE THE COLUMNS
                DataColumn SNo = new DataColumn("SNo", System.Type.GetType("System.String"));
                DTLocAnalysis.Columns.Add(SNo);
                DataColumn LocCode = new DataColumn("LocCode", System.Type.GetType("System.String"));
                DTLocAnalysis.Columns.Add(LocCode);
                DataColumn ACode = new DataColumn("ACode", System.Type.GetType("System.String"));
                DTLocAnalysis.Columns.Add(ACode);
                DataColumn AName = new DataColumn("AName", System.Type.GetType("System.String"));
                DTLocAnalysis.Columns.Add(AName);
                DataColumn ShowColor = new DataColumn("ShowColor", System.Type.GetType("System.Boolean"));
                DTLocAnalysis.Columns.Add(ShowColor);
            }
            else
            {
                DTLocAnalysis = Session["DTLocAnalysis"] as DataTable;
            }

            DataTable dtCommentAnalysis = new DataTable();
            DataColumn AnalysisCode = new DataColumn("AnalysisCode");
            dtCommentAnalysis.Columns.Add(AnalysisCode);
            DataColumn AnalysisName = new DataColumn("AnalysisName");
            dtCommentAnalysis.Columns.Add(AnalysisName);
            
            LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
            Database databaseWEBLIMS = authenticateObject.CreateDatabase();
            DataSet dsAnalysis = databaseWEBLIMS.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(
                                "SELECT ANL_LIST.ACODE, ANAME FROM ANL_LIST, LOCTESTS WHERE ANL_LIST.ACODE = LOCTESTS.ACODE AND LOCTESTS.LOCCODE ='" +
                                        EscapeSqlValue(Convert.ToString(ViewState["SelectedLocCode"]).ToUpper()) + "' ORDER BY LTESTNUM", authenticateObject.DatabaseType));
            
            DataRow[] DR = DTLocAnalysis.Select(" SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" + Convert.ToString(ViewState["SelectedLocCode"]) + "'");
            // The two inner branches add the same rows. They differ only in whether the
            // removed-pair table exists in the session at all.
            if (DR.Length <= 0)
            {
                if (Session["DTLocAnalysisRemoved"] != null)
                {
                    DTLocAnalysisRemoved = Session["DTLocAnalysisRemoved"] as DataTable;
                    DataRow[] DR1 = DTLocAnalysisRemoved.Select(" SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" + Convert.ToString(ViewState["SelectedLocCode"]) + "'");
                    if (DR1.Length <= 0)
                    {
                        if (dsAnalysis != null)
                        {
                            foreach (DataRow DRMethod in dsAnalysis.Tables[0].Rows)
                            {
                                DataRow DtNewRow = DTLocAnalysis.NewRow();
                                DtNewRow["SNo"] = Convert.ToString(ViewState["SNo"]);
                                DtNewRow["LocCode"] = Convert.ToString(ViewState["SelectedLocCode"]);
                                DtNewRow["ACode"] = Convert.ToString(DRMethod["ACODE"]);
                                DtNewRow["AName"] = Convert.ToString(DRMethod["ANAME"]);
                                DtNewRow["ShowColor"] = false;
                                DTLocAnalysis.Rows.Add(DtNewRow);

                                DataRow analRow = dtCommentAnalysis.NewRow();
                                analRow["AnalysisCode"] = Convert.ToString(DtNewRow["ACode"]);
                                analRow["AnalysisName"] = Convert.ToString(DtNewRow["AName"]);
                                dtCommentAnalysis.Rows.Add(analRow);
                            }
                        }
                    }
                }
                else
                {
                    if (dsAnalysis != null)
                    {
                        foreach (DataRow DRMethod in dsAnalysis.Tables[0].Rows)
                        {
                            DataRow DtNewRow = DTLocAnalysis.NewRow();
                            DtNewRow["SNo"] = Convert.ToString(ViewState["SNo"]);
                            DtNewRow["LocCode"] = Convert.ToString(ViewState["SelectedLocCode"]);
                            DtNewRow["ACode"] = Convert.ToString(DRMethod["ACODE"]);
                            DtNewRow["AName"] = Convert.ToString(DRMethod["ANAME"]);
                            DtNewRow["ShowColor"] = false;
                            DTLocAnalysis.Rows.Add(DtNewRow);

                            DataRow analRow = dtCommentAnalysis.NewRow();
                            analRow["AnalysisCode"] = Convert.ToString(DtNewRow["ACode"]);
                            analRow["AnalysisName"] = Convert.ToString(DtNewRow["AName"]);
                            dtCommentAnalysis.Rows.Add(analRow);
                        }
                    }
                }
            }
            else
            {
                foreach (DataRow DRMethod in DR)
                {
                    DataRow analRow = dtCommentAnalysis.NewRow();
                    analRow["AnalysisCode"] = Convert.ToString(DRMethod["ACode"]);
                    analRow["AnalysisName"] = Convert.ToString(DRMethod["AName"]);
                    dtCommentAnalysis.Rows.Add(analRow);
                }
            }

            // Stored even when created in this call, because BindAssingTestGrid reads the table
            // back from the session.
            Session["DTLocAnalysis"] = DTLocAnalysis;

            BindAssingTestGrid();
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Maintains the session list of pairs whose analyses were removed. True adds a marker for the
    /// current SNo and location if absent; false deletes it. RemoveButton_Click passes true and
    /// AddButton_Click false, so FillAnalysis seeds defaults only for a pair with no marker.
    /// </summary>
    private void FillAnalysisAddOrRemoved(bool IsAnalRemoved)
    {
        try
        {
            if (Session["DTLocAnalysisRemoved"] == null)
            {
                //Create Data Table
                DTLocAnalysisRemoved = new DataTable();
                //CREATE THE COLUMNS
                DataColumn SNo = new DataColumn("SNo", System.Type.GetType("System.String"));
                DTLocAnalysisRemoved.Columns.Add(SNo);
                DataColumn LocCode = new DataColumn("LocCode", System.Type.GetType("System.String"));
                DTLocAnalysisRemoved.Columns.Add(LocCode);
            }
            else
            {
                DTLocAnalysisRemoved = Session["DTLocAnalysisRemoved"] as DataTable;
            }
            if (IsAnalRemoved)
            {
                DataRow[] DR = DTLocAnalysisRemoved.Select(" SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" + Convert.ToString(ViewState["SelectedLocCode"]) + "'");
                if (DR.Length <= 0)
                {
                    DataRow DtNewRow = DTLocAnalysisRemoved.NewRow();
                    DtNewRow["SNo"] = Convert.ToString(ViewState["SNo"]);
                    DtNewRow["LocCode"] = Convert.ToString(ViewState["SelectedLocCode"]);
                    DTLocAnalysisRemoved.Rows.Add(DtNewRow);
                }
            }
            else
            {
                DataRow[] DR = DTLocAnalysisRemoved.Select(" SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" + Convert.ToString(ViewState["SelectedLocCode"]) + "'");
                if (DR.Length > 0)
                {
                    // Only the first match is deleted; the add branch keeps at most one marker per
                    // pair.
                    DR[0].Delete();
                }
            }
            Session["DTLocAnalysisRemoved"] = DTLocAnalysisRemoved;
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Creates fresh ViewState "AvailableTest" and "SelectedTest" tables (Select, ACODE, ANAME,
    /// keyed on the code). It fills the available table from AvailableTest with no location and
    /// every row unticked. The grid is bound and the table also stored under "AvailableAnalysis"
    /// only when the query returned rows; otherwise the tables stay empty and the grid is not bound
    /// here.
    /// </summary>
    private void BindDataSource()
    {
        try
        {
            DataSet dsAvailableTest = new DataSet();
            #region Analysis
            DataColumn[] keys = new DataColumn[1];
            DtACode = new DataTable("ANALYSIS");
            DtACode.Columns.Add(new DataColumn("Select", typeof(bool)));
            DataColumn sampleId = new DataColumn("ACODE");
            DtACode.Columns.Add(sampleId);
            DataColumn description = new DataColumn("ANAME");
            DtACode.Columns.Add(description);
            // Looking up "ACode" finds the "ACODE" column, because DataTable column names fall
            // back to a case-insensitive match when no exact match exists.
            keys[0] = DtACode.Columns["ACode"];
            DtACode.PrimaryKey = keys;
            // Stored before any rows are added. ViewState is serialized at the end of the request,
            // so the rows added below are saved with it.
            this.ViewState["AvailableTest"] = DtACode;
            #endregion

            #region Selected Analysis
            keys = new DataColumn[1];
            dtSelectedTest = new DataTable("SEELCTEDANALYSIS");
            dtSelectedTest.Columns.Add(new DataColumn("Select", typeof(bool)));
            DataColumn selectedSampleId = new DataColumn("ACODE");
            dtSelectedTest.Columns.Add(selectedSampleId);
            DataColumn selectedDescription = new DataColumn("ANAME");
            dtSelectedTest.Columns.Add(selectedDescription);
            keys[0] = dtSelectedTest.Columns["ACODE"];
            dtSelectedTest.PrimaryKey = keys;
            this.ViewState["SelectedTest"] = dtSelectedTest;
            #endregion
            
            dsAvailableTest = AvailableTest(string.Empty);
            // The null and table-count checks also cover the empty DataSet that AvailableTest
            // returns when there is no login object.
            if (dsAvailableTest != null && dsAvailableTest.Tables.Count != 0 && dsAvailableTest.Tables[0].Rows.Count > 0)
            {
                for (int counter = 0; counter < dsAvailableTest.Tables[0].Rows.Count; counter++)
                {
                    DataRow dr = DtACode.NewRow();
                    dr[0] = false;
                    dr[1] = dsAvailableTest.Tables[0].Rows[counter][0];
                    dr[2] = dsAvailableTest.Tables[0].Rows[counter][1];
                    // The primary key rejects a code returned twice by the query, so such a row
                    // throws here.
                    DtACode.Rows.Add(dr);
                }

                AvailTestGridView.DataSource = DtACode;
                AvailTestGridView.DataBind();

                // The rows of the previous "AvailableAnalysis" table are cleared before the entry
                // is pointed at the new table.
                if (this.ViewState["AvailableAnalysis"] != null)
                {
                    (this.ViewState["AvailableAnalysis"] as DataTable).Rows.Clear();
                    this.ViewState["AvailableAnalysis"] = DtACode;
                }
                else
                {
                    this.ViewState["AvailableAnalysis"] = DtACode;
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Sets a select-all box from its grid. "SEELCTEDANALYSIS" checks every Select cell of the
    /// selected grid and "ANALYSIS" those of the available grid. The box ends ticked only if no
    /// cell reads false, so an empty grid ticks it; three rows with one false leave it clear. A
    /// null Select cell throws on ToString.
    /// </summary>
    private void SelectAllCheckBox(string source)
    {
        try
        {
            bool bVal = false;
            if (!string.IsNullOrEmpty(source))
            {
                switch (source.ToUpperInvariant())
                {
                    case "SEELCTEDANALYSIS":
                        bVal = true;
                        foreach (GridRecord row in SelectTestGridView.Rows)
                        {
                            if (row.Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("FALSE"))
                            {
                                bVal = false;
                            }
                        }
                        chkSelectAll.Checked = bVal;
                        break;

                    case "ANALYSIS":
                        bVal = true;
                        foreach (GridRecord row in AvailTestGridView.Rows)
                        {
                            if (row.Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("FALSE"))
                            {
                                bVal = false;
                            }
                        }
                        chkAvailSelectAll.Checked = bVal;
                        break;
                }
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }

    }

    /// <summary>
    /// Aligns the ticked-selected list with the selected grid rows. A row whose Select cell reads
    /// true adds its code if missing; any other value removes it. Codes of rows not among the
    /// grid's Rows are left unchanged, and the result is written back to ViewState.
    /// </summary>
    private void AddToSelectedTestList()
    {
        try
        {
            if (this.ViewState["SelectedTestList"] != null)
            {
                lstSelectedTest = this.ViewState["SelectedTestList"] as List<string>;
            }

            foreach (GridRecord row in SelectTestGridView.Rows)
            {
                if (row.Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("TRUE"))
                {
                    if (!lstSelectedTest.Contains(Convert.ToString(row.Items.FindItemByKey("ACODE").Value)))
                        lstSelectedTest.Add(Convert.ToString(row.Items.FindItemByKey("ACODE").Value));
                }
                else
                {
                    if (lstSelectedTest.Contains(Convert.ToString(row.Items.FindItemByKey("ACODE").Value)))
                        lstSelectedTest.Remove(Convert.ToString(row.Items.FindItemByKey("ACODE").Value));
                }
            }
            this.ViewState["SelectedTestList"] = lstSelectedTest;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Same as AddToSelectedTestList, but for the available grid and the ticked-available list.
    /// </summary>
    private void AddToAvailableTestList()
    {
        try
        {
            if (this.ViewState["AvailableTestList"] != null)
            {
                lstAvailableTest = this.ViewState["AvailableTestList"] as List<string>;
            }

            foreach (GridRecord row in AvailTestGridView.Rows)
            {
                
                if (row.Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("TRUE"))
                {
                    if (!lstAvailableTest.Contains(Convert.ToString(row.Items.FindItemByKey("ACODE").Value)))
                        lstAvailableTest.Add(Convert.ToString(row.Items.FindItemByKey("ACODE").Value));
                }
                else
                {
                    if (lstAvailableTest.Contains(Convert.ToString(row.Items.FindItemByKey("ACODE").Value)))
                        lstAvailableTest.Remove(Convert.ToString(row.Items.FindItemByKey("ACODE").Value));
                }
            }
            this.ViewState["AvailableTestList"] = lstAvailableTest;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion

    /// <summary>
    /// On the first request, it reads the location code and sample number from the query string
    /// into ViewState and starts empty ticked lists. It then runs BindDataSource and BindAnalysis
    /// in that order, since BindAnalysis needs the tables the first one creates. On postbacks both
    /// grids are rebound from ViewState before any click handler runs, which the handlers that read
    /// a grid's DataSource rely on. Errors are logged, not rethrown.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            form1.Attributes.Add("autocomplete", "off");
            if (!IsPostBack)
            {
                // Button images come from a folder named after the session's language,
                // upper-cased; the hover swap happens in the browser.
                btnOk.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif";
                btnOk.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok.gif';");
                btnOk.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif';");

               
                this.ViewState["SelectedLocCode"] = Convert.ToString(Request.QueryString["LocCode"]);
                // A missing SNo becomes 0. A non-numeric one throws and lands in the catch below
                // before the grids are loaded.
                this.ViewState["SNo"] = Convert.ToInt32(Request.QueryString["SNo"]);
                // ACODE_CLICK stays false except while btnAcode_Click is moving a code.
                Session["ACODE_CLICK"] = false;
                
                // Localized title with a fallback text, followed by the location code.
                this.Title = I18N.GetLocalText(12495, "Assign / Remove tests to location code :") + Convert.ToString(ViewState["SelectedLocCode"]);

                lstAvailableTest = new List<string>();
                lstSelectedTest = new List<string>();
                this.ViewState["AvailableTestList"] = lstAvailableTest;
                this.ViewState["SelectedTestList"] = lstSelectedTest;

                BindDataSource();
                BindAnalysis();

                // The details grid starts with its columns but no rows.
                AnlDetailsGridView.DataSource = CreateAnlDetailsDataTable();
                AnlDetailsGridView.DataBind();
            }
            else
            {
                if (this.ViewState["AvailableTest"] != null)
                {
                    AvailTestGridView.DataSource = this.ViewState["AvailableTest"] as DataTable;
                    AvailTestGridView.DataBind();
                }
                if (this.ViewState["SelectedTest"] != null)
                {
                    SelectTestGridView.DataSource = this.ViewState["SelectedTest"] as DataTable;
                    SelectTestGridView.DataBind();
                }
            }
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    /// <summary>
    /// When the hidden field value starts with "#", it shows the sub-group details panel and loads
    /// the SGTESTS rows for the whole value, "#" included. Any other value hides the panel and
    /// empties the details grid. While the panel is visible, the selected grid shrinks from 480 to
    /// 370 pixels.
    /// </summary>
    protected void btnTemp_Click(object sender, EventArgs e)
    {
        try
        {
            string sRow = HiddenFieldSelAcode.Value;
            if (sRow.StartsWith("#"))
            {
                AnlDetailsGridViewDiv.Style.Add("display", "block");
                SelectTestGridView.Height = new System.Web.UI.WebControls.Unit(370, System.Web.UI.WebControls.UnitType.Pixel);

                AnlDetailsGridView.DataSource = BindAnalysisDetailsDataTable(sRow);
                AnlDetailsGridView.DataBind();
            }
            else
            {
                AnlDetailsGridViewDiv.Style.Add("display", "none");
                SelectTestGridView.Height = new System.Web.UI.WebControls.Unit(480, System.Web.UI.WebControls.UnitType.Pixel);

                AnlDetailsGridView.DataSource = CreateAnlDetailsDataTable();
                AnlDetailsGridView.DataBind();
            }
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    /// <summary>
    /// Returns an empty table with ACODE and ANAME columns, keyed on ANAME, so adding a row whose
    /// ANAME repeats or is null throws.
    /// </summary>
    private DataTable CreateAnlDetailsDataTable()
    {
        DataTable AnlDetailsDataTable = new DataTable();
        try
        {
            DataColumn[] keys = new DataColumn[1];
            DataColumn analysisName = new DataColumn("ACODE");
            AnlDetailsDataTable.Columns.Add(analysisName);
            DataColumn analysisCode = new DataColumn("ANAME");
            AnlDetailsDataTable.Columns.Add(analysisCode);
            keys[0] = AnlDetailsDataTable.Columns["ANAME"];
            AnlDetailsDataTable.PrimaryKey = keys;
        }
        catch
        {
            throw;
        }
        return AnlDetailsDataTable;
    }

    /// <summary>
    /// Loads the sub-group rows for one code from SGTESTS joined to ANL_LIST. The columns are
    /// filled crosswise: ACODE receives the analysis name and ANAME the sub-group code. ANAME is
    /// the key, so a repeated sub-group code throws. When the query gives no DataSet, the empty
    /// table is returned.
    /// </summary>
    private DataTable BindAnalysisDetailsDataTable(string strAcode)
    {
        DataTable AnlDetailsDataTable = CreateAnlDetailsDataTable();
        try
        {
            LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
            Database databaseWEBLIMS = authenticateObject.CreateDatabase();

            DataSet dsSubGrp = databaseWEBLIMS.ExecuteDataSet(CommandType.Text,
                                        CommonFunctions.GetCommandString("SELECT SGTESTS.ACODE, SGTESTS.SGACODE, ANAME FROM SGTESTS, ANL_LIST WHERE SGTESTS.ACODE = ANL_LIST.ACODE AND SGTESTS.ACODE ='"
                                        + EscapeSqlValue(strAcode) + "'", authenticateObject.DatabaseType));

            if (dsSubGrp != null)
            {
                foreach (DataRow DR in dsSubGrp.Tables[0].Rows)
                { 
                    DataRow DtNewRow = AnlDetailsDataTable.NewRow();
                    DtNewRow["ACODE"] = Convert.ToString(DR["ANAME"]);
                    DtNewRow["ANAME"] = Convert.ToString(DR["SGACODE"]);
                    AnlDetailsDataTable.Rows.Add(DtNewRow);
                }
            }
            AnlDetailsDataTable.AcceptChanges();        
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return AnlDetailsDataTable;
    }

    /// <summary>
    /// Moves the code typed in TxtACode into the selected grid, with ACODE_CLICK true only during
    /// the move. The box's keydown handler is then set so that Enter clicks btnAcode, and the box
    /// is cleared and focused for the next code.
    /// </summary>
    protected void btnAcode_Click(object sender, EventArgs e)
    {
        try
        {
            Session["ACODE_CLICK"] = true;
            AddToSelecedTest("ACODE");
            Session["ACODE_CLICK"] = false;
            
            //Bug 8493: ACODE textbox doesnot get focus after entering AND PRESSING ENTER
            TxtACode.Attributes.Clear();
            // Clear above removes every attribute on the box, so this keydown handler is the only
            // one left.
            TxtACode.Attributes["onKeyDown"] = "javascript: if (IsEnterKeyFiredOnACodeTextBox(event)) document.all.btnAcode.click();";


            FillDefaultComment();
            TxtACode.Text = string.Empty;
            TxtACode.Focus();
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        } 
    }

    protected void ChkSelectSelAll_CheckedChanged(object sender, EventArgs e)
    {
     

    }

    
    /// <summary>
    /// FillAnalysisDataTable first captures the ticked available rows in DtACode, then the ticked
    /// codes move to the selected grid. The pair's removed marker is cleared, so FillAnalysis may
    /// seed defaults again. Errors are logged, not rethrown.
    /// </summary>
    protected void AddButton_Click(object sender, EventArgs e)
    {
        try
        {
            FillAnalysisDataTable();
            AddToSelecedTest("GRIDOPERATION");
            FillDefaultComment();
            FillAnalysisAddOrRemoved(false);
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    /// <summary>
    /// Ticked selected codes go back to the available grid, defaults among them are flagged
    /// IsRemoved, and the pair is marked as removed in DTLocAnalysisRemoved.
    /// </summary>
    protected void RemoveButton_Click(object sender, EventArgs e)
    {
        try
        {
            RemoveFromSelectedTest();
            FillDefaultComment();
            FillAnalysisAddOrRemoved(true);
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    /// <summary>
    /// Writes one DTLocAnalysis row per selected grid record for the current pair, all with
    /// ShowColor true, then registers a startup script that calls CloseWindow in the browser. When
    /// the session has no DTLocAnalysis, nothing is saved but the window still closes.
    /// </summary>
    protected void btnOk_Click(object sender, EventArgs e)
    {
        try
        {
            if(Session["DTLocAnalysis"] != null)
            {
                DTLocAnalysis = Session["DTLocAnalysis"] as DataTable;
                SelectTestGridView.Behaviors.Paging.Enabled = false;
                // Clears the rows of this sample number for the selected location code only, and
                // then rebuilds that location from the grid. Rows that other locations hold for
                // the same sample are kept.
                DataRow[] DRDeleted = DTLocAnalysis.Select("SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" + Convert.ToString(ViewState["SelectedLocCode"]) + "'");
                if(DRDeleted.Length > 0)
                {
                    foreach(DataRow DR in DRDeleted)
                    {
                        // Rows.Remove takes each row out of the table at once, unlike
                        // DataRow.Delete in RemoveTests.
                        DTLocAnalysis.Rows.Remove(DR);
                    }
                }
                
                // Every grid record is written regardless of its Select tick, so the pair ends up
                // holding exactly the codes the selected grid lists.
                foreach (GridRecord row in SelectTestGridView.Rows)
                {
                    DataRow DtNewRow = DTLocAnalysis.NewRow();
                    DtNewRow["ACode"] = Convert.ToString(row.Items.FindItemByKey("ACODE").Value.ToString());
                    DtNewRow["AName"] = Convert.ToString(row.Items.FindItemByKey("ANAME").Value.ToString());
                    DtNewRow["LocCode"] = Convert.ToString(ViewState["SelectedLocCode"]);
                    DtNewRow["ShowColor"] = true;
                    DtNewRow["SNo"] = Convert.ToString(ViewState["SNo"]);
                    DTLocAnalysis.Rows.Add(DtNewRow);
                }
                SelectTestGridView.Behaviors.Paging.Enabled = true;
                Session["DTLocAnalysis"] = DTLocAnalysis;
            }

        
            // The key "aaaa" only identifies this registration; true makes the framework wrap the
            // call in script tags.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "CloseWindow();", true);
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    /// <summary>
    /// Select-all on the available grid. It writes the box's state into the Select column of every
    /// row in the ViewState table and empties the ticked-available list. When ticking, it refills
    /// the list from the grid's Select cells through AddToAvailableTestList. With no rows the box
    /// is forced clear, and exceptions are rethrown rather than logged.
    /// </summary>
    protected void AvailTestCheckBoxClicked(object sender, EventArgs e)
    {
        try
        {
            DataTable DtAvilSelectAll = this.ViewState["AvailableTest"] as DataTable;
            if (sender != null && DtAvilSelectAll != null && DtAvilSelectAll.Rows.Count > 0)
            {
                for (int i = 0; i < DtAvilSelectAll.Rows.Count; i++)
                {
                    DtAvilSelectAll.Rows[i][0] = (sender as System.Web.UI.WebControls.CheckBox).Checked;
                }
                // The field list is cleared and then stored, so ViewState holds an empty list
                // before any refill.
                lstAvailableTest.Clear();
                this.ViewState["AvailableTestList"] = lstAvailableTest;
                if ((sender as System.Web.UI.WebControls.CheckBox).Checked)
                {
                    AddToAvailableTestList();
                }
            }
            else
            {
                chkAvailSelectAll.Checked = false;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Select-all on the selected grid; it works like AvailTestCheckBoxClicked, using the selected
    /// table and list.
    /// </summary>
    protected void SelectedTestCheckBoxClicked(object sender, EventArgs e)
    {
        try
        {
            DataTable dtSelectedAnalysis = this.ViewState["SelectedTest"] as DataTable;
            if (sender != null && dtSelectedAnalysis != null && dtSelectedAnalysis.Rows.Count > 0)
            {
                for (int i = 0; i < dtSelectedAnalysis.Rows.Count; i++)
                {
                    dtSelectedAnalysis.Rows[i][0] = (sender as System.Web.UI.WebControls.CheckBox).Checked;
                }
                lstSelectedTest.Clear();
                this.ViewState["SelectedTestList"] = lstSelectedTest;
                if ((sender as System.Web.UI.WebControls.CheckBox).Checked)
                {
                    AddToSelectedTestList();
                }
            }
            else
            {
                chkSelectAll.Checked = false;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Handles one tick change in the available grid, sent in SelectAvailChkVal as "code|bool", for
    /// example "A12|true". For a code present in the grid's table, a true flag on a code not yet
    /// listed adds it and recomputes the select-all box; any other case clears the box. The hidden
    /// field is then emptied so the same value is not handled again on the next postback.
    /// </summary>
    protected void btnSelectAvail_Click(object sender, EventArgs e)
    {
        try
        {
            // This DataSource is the ViewState table that Page_Load bound on this postback.
            DataTable AvailableTable = (DataTable)AvailTestGridView.DataSource;
            lstAvailableTest = this.ViewState["AvailableTestList"] as List<string>;
            if (SelectAvailChkVal != null && !string.IsNullOrEmpty(SelectAvailChkVal.Value) && AvailableTable != null && lstAvailableTest != null)
            {
                // A value without '|' leaves RowVal with one element, so RowVal[1] throws and the
                // catch logs it.
                string[] RowVal = SelectAvailChkVal.Value.Split('|');
                DataRow[] rows = AvailableTable.Select("ACODE ='" + Convert.ToString(RowVal[0]) + "'");
                if (rows.Length > 0)
                {
                    if (Convert.ToBoolean(RowVal[1]) && !lstAvailableTest.Contains(Convert.ToString(RowVal[0])))
                    {
                        lstAvailableTest.Add(Convert.ToString(RowVal[0]));
                        SelectAllCheckBox("ANALYSIS");
                    }
                    else
                    {
                        chkAvailSelectAll.Checked = false;
                    }
                }
                this.ViewState["AvailableTestList"] = lstAvailableTest;
                SelectAvailChkVal.Value = string.Empty;
            }
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }
    
    /// <summary>
    /// Works like btnSelectAvail_Click, using SelectTestChkVal, the selected grid and the
    /// ticked-selected list.
    /// </summary>
    protected void btnSelectTest_Click(object sender, EventArgs e)
    {
        try
        {
            DataTable SelectTestTable = (DataTable)SelectTestGridView.DataSource;
            lstSelectedTest = this.ViewState["SelectedTestList"] as List<string>;
            if (SelectTestChkVal != null && !string.IsNullOrEmpty(SelectTestChkVal.Value) && SelectTestTable != null && lstSelectedTest != null)
            {
                string[] RowVal = SelectTestChkVal.Value.Split('|');
                DataRow[] rows = SelectTestTable.Select("ACODE ='" + Convert.ToString(RowVal[0]) + "'");
                if (rows.Length > 0)
                {
                    if (Convert.ToBoolean(RowVal[1]) && !lstSelectedTest.Contains(Convert.ToString(RowVal[0])))
                    {
                        lstSelectedTest.Add(Convert.ToString(RowVal[0]));
                        SelectAllCheckBox("SEELCTEDANALYSIS");
                    }
                    else
                    {
                        chkSelectAll.Checked = false;
                    }
                }
                this.ViewState["SelectedTestList"] = lstSelectedTest;
                SelectTestChkVal.Value = string.Empty;
            }
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    /// <summary>
    /// When the available grid changes page, the Select cells of the rows it holds are merged into
    /// the ticked-available list, so ticks made on other pages stay recorded in ViewState.
    /// </summary>
    protected void AvailTestGridView_PageIndexChanged(object sender, PagingEventArgs e)
    {
        try
        {
            if (this.ViewState["AvailableTestList"] != null)
            {
                lstAvailableTest = this.ViewState["AvailableTestList"] as List<string>;
            }

            AddToAvailableTestList();
            this.ViewState["AvailableTestList"] = lstAvailableTest;
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }

    }

    /// <summary>
    /// Does the same for the selected grid and the ticked-selected list when that grid changes
    /// page.
    /// </summary>
    protected void SelectTestGridView_PageIndexChanged(object sender, PagingEventArgs e)
    {
        try
        {
            if (this.ViewState["SelectedTestList"] != null)
            {
                lstSelectedTest = this.ViewState["SelectedTestList"] as List<string>;
            }

            AddToSelectedTestList();
            this.ViewState["SelectedTestList"] = lstSelectedTest;
        }
        catch (Exception Ex)
        {
            LWErrorHandler.LogErrorToDB(Ex, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }

    }
}
