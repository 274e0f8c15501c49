/*
 * Backs a results-history graph in a web app: it reads graph settings from SYSMGR, fetches past
 * results for an analysis code into session, looks up result specifications and sample header
 * status, and formats numbers to significant figures. State lives in static fields, most marked
 * ThreadStatic, so the connection, spec-type map and history row limit belong to the thread that
 * set them. ReadSYSMGRValues, GetLocAnalyteSpec and GetSampleHeader each open a connection from
 * the session's WebAuthentication object, while GetHistory and GetTestName reuse whatever
 * connection this thread last stored. HistoryDataExist drives the main path: settings, optional
 * test name, history queries, then session writes. Database failures are rethrown with the last
 * SQL text attached under the LASTSQL key of the exception's Data.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWBusinessLayer;
using System.Globalization;
using System.Web;
using LWPlatform;


/// <summary>
/// Summary description for GraphFunctions
/// </summary>
public static class GraphFunctions
{
    #region Instance Variables
    /// <summary>
    /// Per-thread connection. It keeps the last database any method here opened on this thread, and
    /// a later call served by the same thread sees that value until it is replaced.
    /// </summary>
    [ThreadStatic]
    private static Database theConn = null;
    /// <summary>
    /// Not ThreadStatic, unlike its neighbours, so one value is shared by every thread and request.
    /// Only the DatabaseName property reads or writes it.
    /// </summary>
    static string strDabaseName = "";
    /// <summary>
    /// Database type text read by GetHistory, which compares it upper-cased against SQLSERVER and
    /// ORACLE to pick the row-limiting syntax.
    /// </summary>
    [ThreadStatic]
    static string strDBType = "";
    /// <summary>
    /// Display name stored by HistoryDataExist for a method code given without an analyte, and read
    /// back through AnalyteTestName.
    /// </summary>
    [ThreadStatic]
    static string strAnalyteTestName = "";
    /// <summary>
    /// Map from SPECNAME to SPECTYPE, rebuilt from SPECMASTER by SetSpecInfo on each platform spec
    /// lookup.
    /// </summary>
    [ThreadStatic]
    static Hashtable htSpectInfo = new Hashtable();
    /// <summary>
    /// Row limit that GetHistory writes into TOP or rownum. HistoryDataExist fills it from the
    /// EXPLORER_GRAPH_POINTS setting by passing this field as an out argument.
    /// </summary>
    [ThreadStatic]
    static int m_iHistoryPoints = 10;
    #endregion

    public static string DatabaseName
    {
        get { return strDabaseName; }
        set { strDabaseName = value; }
    }

    /// <summary>
    /// GetHistory reads the per-thread value, so set it on the thread that runs the history query.
    /// </summary>
    public static string DatabaseType
    {
        get { return strDBType; }
        set { strDBType = value; }
    }

    public static string AnalyteTestName
    {
        // Returns an empty string when nothing has been stored on this thread.
        get { return strAnalyteTestName ?? ""; }
        set { strAnalyteTestName = value; }
    }

    /// <summary>
    /// Reads graph settings into out values, each first set to its default, so missing SYSMGR rows
    /// leave the defaults in place. Point counts are clamped to 3..100, the three flags become 1
    /// when their SYSMGRBVAL is -1, and SORTORD turns to A only for a LATE top setting. Any
    /// failure, including a non-numeric or out-of-Int16 value, is rethrown with the SQL attached.
    /// </summary>
    public static void ReadSYSMGRValues(out int m_iDefaultPoints, out int m_iHistoryPoints, out int HQUAL, out int HRLT2, out int canDisplayPQL, out string HISTSORT, out string SORTORD, out bool m_AutoScale)
    {
        string strSQL = string.Empty;
        const int MinCount = 3;
        const int MaxCount = 100;


        m_iDefaultPoints = 10;
        m_iHistoryPoints = 10;
        HQUAL = 0; HRLT2 = 0;
        canDisplayPQL = 0;
        HISTSORT = "COL";
        SORTORD = "D";
        m_AutoScale = false;

        try
        {
            int nPoints = 0;
            string Sortseq = string.Empty;

            DataTable dt = null;
            DataSet dtSet = new DataSet();

            // This method also opens and stores the per-thread static connection that GetHistory and
            // GetTestName use later, so it must run before either of them.
            WebAuthentication authenticateObject = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
            theConn = authenticateObject.CreateDatabase();

            // Get application settings from SYSMGR for application
            strSQL = "Select * from SYSMGR where SYSMGROPT like 'EXPLORER_GRAPH%'";

            using (DataSet dtTemp = theConn.ExecuteDataSet(CommandType.Text, strSQL))
            {
                dtSet = dtTemp;
                // dt keeps the first result table for the loop below.
                dt = dtSet.Tables[0];
            }

            for (int idx = 0; idx < dt.Rows.Count; idx++)
            {
                // Options are matched upper-cased, so their case in SYSMGR does not matter; any
                // option outside these seven is ignored.
                switch (dt.Rows[idx]["SYSMGROPT"].ToString().ToUpper())
                {
                    case "EXPLORER_GRAPH_DEFAULT":
                        nPoints = Convert.ToInt16(dt.Rows[idx]["SYSMGRLVAL"].ToString());
                        // Clamp to [3, 100]: a stored 2 gives MaxOfI(3, 2) = 3, then MinOfI(3,
                        // 100) = 3; a stored 250 gives MinOfI(250, 100) = 100.
                        m_iDefaultPoints = MinOfI(MaxOfI(MinCount, nPoints), MaxCount);
                        break;
                    case "EXPLORER_GRAPH_POINTS":
                        nPoints = Convert.ToInt16(dt.Rows[idx]["SYSMGRLVAL"].ToString());
                        m_iHistoryPoints = MinOfI(MaxOfI(MinCount, nPoints), MaxCount);
                        break;
                    case "EXPLORER_GRAPH_SORTDATE":
                        // Stored as read; GetHistory recognises SUB and ANL after trimming and
                        // upper-casing, and any other value sorts by collect date.
                        HISTSORT = dt.Rows[idx]["SYSMGRVAL"].ToString();
                        break;
                    case "EXPLORER_GRAPH_TOP":
                        Sortseq = dt.Rows[idx]["SYSMGRVAL"].ToString();
                        // Exact, case-sensitive match; any other value keeps the descending
                        // default.
                        if (Sortseq == "LATE")
                        {
                            SORTORD = "A";
                        }
                        break;
                    case "EXPLORER_GRAPH_RESULT2":
                        // -1 is the stored true value; any other number leaves the flag at 0.
                        if (Convert.ToInt16(dt.Rows[idx]["SYSMGRBVAL"].ToString()) == -1)
                        {
                            HRLT2 = 1;
                        }
                        break;
                    case "EXPLORER_GRAPH_QUALIFIER":
                        if (Convert.ToInt16(dt.Rows[idx]["SYSMGRBVAL"].ToString()) == -1)
                        {
                            HQUAL = 1;
                        }
                        break;
                    case "EXPLORER_GRAPH_PQL":
                        if (Convert.ToInt16(dt.Rows[idx]["SYSMGRBVAL"].ToString()) == -1)
                        {
                            canDisplayPQL = 1;
                        }
                        break;
                }
            }

            strSQL = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT = 'HISTORY_SCALE_TO_RESULTS_ONLY'";

            Object scaleToResults = null;
            scaleToResults = theConn.ExecuteScalar(CommandType.Text, strSQL);
            // A missing row gives null and a NULL column gives DBNull; both keep auto-scale off.
            if (scaleToResults != null && scaleToResults != DBNull.Value)
            {
                m_AutoScale = Convert.ToBoolean(scaleToResults);
            }
        }
        catch (Exception ex)
        {

            WebAuthentication authenticateObject = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
            // The SQL is attached only if no earlier handler did, so the innermost statement is
            // the one reported as the exception passes up through these methods.
            if (!ex.Data.Contains("LASTSQL"))
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, authenticateObject.DatabaseType));
            else if (ex.Data["LASTSQL"] == null)
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, authenticateObject.DatabaseType);
            throw ex;
        }
    }

    /// <summary>
    /// Checks for history and, on success, stores it in session. A localized no-results message, or
    /// a missing-analyte message for ! and $ codes, is returned with both session tables left null.
    /// An empty string means the tables were written under dtSampleInfo (configured sort) and
    /// dtSampleInfo_CollectDate (collect-date order).
    /// </summary>
    public static string HistoryDataExist(String lAcode, String lAnalyte, String lLocCode)
    {
        DataTable dtH = null;

        string sReturnMsg = string.Empty;
        string tname;
        int MAXPOINTS = 10;
        int HQUAL = 0;
        int HRLT2 = 0;
        int canDisplayPQL = 0;

        string HISTSORT = "COL";
        string SORTORD = "D";
        bool m_AutoScale = false;

        // Must run first: it opens the thread's connection and, through the out argument, writes
        // the static m_iHistoryPoints that GetHistory uses as its row limit. MAXPOINTS receives
        // the default point count and is not used further here.
        ReadSYSMGRValues(out MAXPOINTS, out m_iHistoryPoints, out HQUAL, out HRLT2, out canDisplayPQL, out HISTSORT, out SORTORD, out m_AutoScale);

        // Cleared up front so an early return never leaves tables from an earlier call in session.
        System.Web.HttpContext.Current.Session["dtSampleInfo"] = null;
        System.Web.HttpContext.Current.Session["dtSampleInfo_CollectDate"] = null;

        lAcode = lAcode.ToUpper().Trim();

        // An empty code skips every check; with no message the method goes on, GetHistory returns
        // null for the empty code, both session entries end up null, and the empty string is
        // returned.
        if (lAcode.Length != 0)
        {
            lAnalyte = lAnalyte.Trim();
            lLocCode = lLocCode.ToUpper().Trim();

            // Only the first character decides the branch: ! and $ codes need an analyte, and
            // everything else is treated as a method code.
            switch (lAcode.Substring(0, 1))
            {
                case "!":
                case "$":
                    //If Special Analysis
                    if (lAnalyte.Length != 0)
                    {
                        // For example, code $ABC with analyte LEAD gives the label '$ABC (LEAD)'.
                        tname = lAcode + " (" + lAnalyte + ")";
                        dtH = GetHistory(lAcode, lAnalyte, lLocCode, m_iHistoryPoints, HISTSORT, SORTORD);
                        if (dtH != null && dtH.Rows.Count == 0)
                        {
                            sReturnMsg = I18N.GetLocalText(1250, "No previous results were found:") + "  " +
                                I18N.GetLocalText(11484, "Analyte:") + " " + tname;
                            if (lLocCode.Length > 0)
                            {
                                // The location, when given, is appended to the message after the
                                // analyte label.
                                sReturnMsg += "  " + I18N.GetLocalText(12138, ":") + " " + lLocCode;
                            }
                        }
                    }
                    else
                    {
                        // No query runs, so dtH stays null and this message is returned before
                        // session is written.
                        sReturnMsg = I18N.GetLocalText(12156, "No analyte name was specified for history");
                    }
                    break;
                default:
                    //If Method Code
                    if (lAnalyte.Length == 0)
                    {
                        // For a method code with no analyte, the display name is kept in the
                        // static AnalyteTestName, which is kept per thread.
                        strAnalyteTestName = OTestName(lAcode);
                    }
                    // With no analyte the label reads like 'CODE ()'.
                    tname = lAcode + " (" + lAnalyte + ")";
                    // A method code's history is fetched with an empty analyte, since GetHistory
                    // filters on analyte only for $ codes.
                    dtH = GetHistory(lAcode, "", lLocCode, m_iHistoryPoints, HISTSORT, SORTORD);
                    if (dtH != null && dtH.Rows.Count == 0)
                    {
                        sReturnMsg = I18N.GetLocalText(1250, "No previous results were found:") + "  " +
                            I18N.GetLocalText(11484, "Analyte:") + " " + tname;
                        if (lLocCode.Length > 0)
                        {
                            sReturnMsg += "  " + I18N.GetLocalText(12138, ":") + " " + lLocCode;
                        }
                    }
                    break;
            }
        }
        if (sReturnMsg.Length > 0) return sReturnMsg;

        // A second query fetches the same history ordered by collect date whatever HISTSORT said,
        // still with the configured direction and row limit.
        System.Web.HttpContext.Current.Session["dtSampleInfo_CollectDate"] = GetHistory(lAcode, lAnalyte, lLocCode, m_iHistoryPoints, "COL", SORTORD);
        System.Web.HttpContext.Current.Session["dtSampleInfo"] = dtH;
        return sReturnMsg;
    }

    /// <summary>
    /// Looks up a code's display name through GetTestName, which uses the connection already stored
    /// on this thread. A found code with a blank name falls back to the code itself; an unknown
    /// code gives an empty string.
    /// </summary>
    private static string OTestName(string ACODE)
    {
        int result;
        string AName = string.Empty;

        ACODE = ACODE.ToUpper().Trim();

        result = GetTestName(ACODE, out AName);
        switch (result)
        {
            case 1:
                if (AName.Trim().Length != 0)
                {
                    return AName;
                }
                else
                {
                    return ACODE;
                }
        }
        return "";
    }

    /// <summary>
    /// Builds and runs a parameterized history query over RESULT, ANALYSIS and SAMPLE, keeping only
    /// MEAN_AVG result parts, with localized column headers as quoted aliases. Returns the first
    /// result table, or null for an empty code; errors are rethrown with the SQL attached. theConn
    /// and strDBType must already be set on this thread.
    /// </summary>
    private static DataTable GetHistory(String ACode, String Analyte, String LCode, int MAXPOINTS, String SORTOPT, String SORTORD)
    {
        string sqlCommand = "";
        try
        {

            string strSQLFIELDS = "";
            string strFMTTEST = "";
            string strWHERE = "";
            string strFROM = "";
            string strRTRN = "";
            string strORDER = "";
            string TOP = "";
            string strDIR = "DESC";

            DataTable dtResults;

            ACode = ACode.Trim().ToUpper();
            if (ACode.Length != 0)
            {
                LCode = LCode.Trim().ToUpper();
                Analyte = Analyte.Trim().ToUpper();
                SORTORD = SORTORD.Trim().ToUpper();
                SORTOPT = SORTOPT.Trim().ToUpper();
                // Only A gives ascending; any other value, including empty, sorts descending.
                if (SORTORD == "A")
                {
                    strDIR = "ASC";
                }

                // The join conditions live in the WHERE clause; the tables are listed
                // comma-separated in FROM.
                strRTRN = "(SAMPLE.SAMPNO = RESULT.SAMPNO) AND (ANALYSIS.SAMPNO = RESULT.SAMPNO) AND (ANALYSIS.ACODE = RESULT.ACODE)";
                strFROM = "FROM RESULT, ANALYSIS, SAMPLE ";

                // Each choice selects its date column twice, under a date header and a Time
                // header, and orders by that same column.
                switch (SORTOPT)
                {
                    case "SUB":
                        strSQLFIELDS = "SAMPLE.SUBDATE as \"" + I18N.GetLocalText(11842, "Submit Date") + "\", SAMPLE.SUBDATE as \"" + I18N.GetLocalText(6, "Time") + "\" ";
                        strFMTTEST = "\"" + I18N.GetLocalText(11842, "Submit Date") + "\", \"" + I18N.GetLocalText(6, "Time") + "\" ";
                        strORDER = " ORDER BY SAMPLE.SUBDATE " + strDIR;
                        break;
                    case "ANL":
                        strSQLFIELDS = "ANALYSIS.ASDATE as \"" + I18N.GetLocalText(1254, "Analysis Date") + "\", ANALYSIS.ASDATE as \"" + I18N.GetLocalText(6, "Time") + "\" ";
                        strFMTTEST = " \"" + I18N.GetLocalText(1254, "Analysis Date") + "\",\"" + I18N.GetLocalText(6, "Time") + "\" ";
                        strORDER = " ORDER BY ANALYSIS.ASDATE " + strDIR;
                        break;
                    default:
                        strSQLFIELDS = "SAMPLE.COLDATE as \"" + I18N.GetLocalText(11876, "Collect Date") + "\", SAMPLE.COLDATE as \"" + I18N.GetLocalText(6, "Time") + "\" ";
                        strFMTTEST = " \"" + I18N.GetLocalText(11876, "Collect Date") + "\",\"" + I18N.GetLocalText(6, "Time") + "\" ";
                        strORDER = " ORDER BY SAMPLE.COLDATE " + strDIR;
                        break;
                }

                // On SQL Server the limit goes into the SELECT as TOP n; for example 25 points
                // gives 'SELECT TOP 25 RESULT.SAMPNO ...'.
                if (strDBType.ToUpperInvariant() == "SQLSERVER") // TOP is only used for SQL Server
                {
                    TOP = "TOP " + m_iHistoryPoints.ToString();
                }
                strSQLFIELDS = "SELECT " + TOP + " RESULT.SAMPNO AS \"" + I18N.GetLocalText(11874, "Sample Id") + "\"," + strSQLFIELDS + ",RESULT.RESULT as \"" + I18N.GetLocalText(11733, "Result") + "\", RESULT.RESULT2 as \"" + I18N.GetLocalText(1256, "Sec Result") + "\", RESULT.QUALIFY as \"" + I18N.GetLocalText(1407, "Qualifier") + "\", RESULT.PQL as \"" + I18N.GetLocalText(8994, "PQL") + "\", RESULT.MDL as \"" + I18N.GetLocalText(1257, "Det Limit") + "\", ANALYSIS.ANALYST as \"" + I18N.GetLocalText(320, "Analyst") + "\" ";
                strFMTTEST = "\"" + I18N.GetLocalText(11874, "Sample Id") + "\", " + strFMTTEST + ", \"" + I18N.GetLocalText(11733, "Result") + "\",\"" + I18N.GetLocalText(1256, "Sec Result") + "\",\"" + I18N.GetLocalText(11862, "Qualifier") + "\",\"" + I18N.GetLocalText(8994, "PQL") + "\",\"" + I18N.GetLocalText(1257, "Det Limit") + "\",\"" + I18N.GetLocalText(320, "Analyst") + "\" ";

                // Only $ codes filter on analyte; ! codes and method codes match on the code
                // alone.
                switch (ACode.Trim().Substring(0, 1))
                {
                    case "$":
                        strWHERE = "(RESULT.ACODE = " + theConn.BuildParameterName("ACODE") + ") AND (RESULT.ANALYTE = " + theConn.BuildParameterName("ANALYTE") + ")";
                        break;
                    default:
                        strWHERE = "(RESULT.ACODE = " + theConn.BuildParameterName("ACODE") + ")";
                        break;
                }
                strWHERE = strWHERE + " AND (RESULT.RESULTPART='MEAN_AVG')";
                // With a location, rows are further limited to that location and to analyses with
                // ASTATUS above 0; without one, neither filter applies.
                if (LCode.Length != 0)
                {
                    strWHERE = strWHERE + " AND (SAMPLE.LOCCODE = " + theConn.BuildParameterName("LOCCODE") + ")AND (ANALYSIS.ASTATUS > 0)";
                }

                strWHERE = "WHERE (" + strRTRN + " AND " + strWHERE + ")";

                sqlCommand = strSQLFIELDS + strFROM + strWHERE + strORDER;

                // Oracle assigns rownum before ORDER BY, so the ordered query is wrapped and
                // limited in an outer select that lists the quoted aliases from strFMTTEST.
                // Database types other than SQL Server and Oracle get no row limit.
                if (strDBType.ToUpperInvariant() == "ORACLE") // Oracle uses rownum instead of TOP
                {
                    sqlCommand = "SELECT " + strFMTTEST + " FROM (" + sqlCommand + ") TmpGraphData where rownum<=" + m_iHistoryPoints.ToString();
                }

                sqlCommand = CommonFunctions.GetCommandString(sqlCommand, strDBType);

                using (DbCommand cmdHistory = theConn.GetSqlStringCommand(sqlCommand))
                {
                    // Parameters are added under the same conditions that put their placeholders
                    // into the text, so each placeholder gets a value.
                    theConn.AddInParameter(cmdHistory, "ACODE", DbType.String, ACode);
                    if (ACode.Trim().Substring(0, 1) == "$")
                    {
                        theConn.AddInParameter(cmdHistory, "ANALYTE", DbType.String, Analyte);
                    }
                    if (LCode.Length != 0)
                    {
                        theConn.AddInParameter(cmdHistory, "LOCCODE", DbType.String, LCode);
                    }

                    DataSet dtGData = theConn.ExecuteDataSet(cmdHistory);

                    using (dtGData)
                    {
                        dtResults = dtGData.Tables[0];
                    }
                }

                return dtResults;

            }
        }
        catch (Exception ex)
        {
            WebAuthentication authenticateObject = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
            if (!ex.Data.Contains("LASTSQL"))
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sqlCommand, authenticateObject.DatabaseType));
            else if (ex.Data["LASTSQL"] == null)
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sqlCommand, authenticateObject.DatabaseType);
            throw ex;
        }
        // Reached only when the code is empty after trimming.
        return null;
    }

    /// <summary>
    /// Public entry for spec lookup. Returns -1 without querying when the location is blank, or
    /// when a $ code has no analyte, and dtSpec is then an empty table. lAcode must be non-empty,
    /// since its first character is read.
    /// </summary>
    public static int OGetLocAnalyteSpec(String lLocCode, String lAcode, String lAnalyte, String SpecMode, out DataTable dtSpec)
    {
        // Get Location/Analyte Specs
        int result = -1;

        DataTable dtResults = new DataTable();

        lLocCode = lLocCode.Trim();
        if (lLocCode.Length != 0)
        {
            lAnalyte = lAnalyte.Trim();
            if ((lAnalyte.Length > 0) || (lAcode.Substring(0, 1) != "$"))
            {
                result = GetLocAnalyteSpec(lLocCode, lAcode, lAnalyte, SpecMode, out dtResults);
            }
        }

        dtSpec = dtResults;
        return result;
    }

    /// <summary>
    /// Returns 0 when nothing is found, 1 when one source has specs, and 2 when both the general
    /// and the location queries return rows in combined mode; dtSpecInfo holds the table of the
    /// last query that found rows. When the session flag USE_62_PLATFORM is true, specs come from
    /// RESULTSPECS instead and are pivoted into one row.
    /// </summary>
    private static int GetLocAnalyteSpec(String LCode, String ACode, String Analyte, String SPECMODE, out DataTable dtSpecInfo)
    {
        int result = -1;
        int sr = 0;

        string strSQL = string.Empty;
        string sWHERE = string.Empty;
        string sOR = string.Empty;

        DataSet dtResults = new DataSet();
        DataTable dtHold = new DataTable();

        WebAuthentication authenticateObject = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
        // Opens a fresh connection and stores it in the thread's static field, replacing any
        // earlier one.
        theConn = authenticateObject.CreateDatabase();

        try
        {
            // A missing session entry converts to false, which selects the RLTSPECS path.
            bool bUseRSPECS = Convert.ToBoolean(System.Web.HttpContext.Current.Session["USE_62_PLATFORM"]);

            DataTable dtSpecs = null;

            LCode = LCode.ToUpper().Trim();

            if (LCode.Length != 0)
            {
                if (!bUseRSPECS)
                {
                    bool bWhereAnalyte = false;
                    // Codes starting with #, !, space or $ are matched together with the analyte
                    // name and need one; when it is empty, sWHERE stays empty, neither query runs,
                    // and the result is 0 with an empty table.
                    switch (ACode.Substring(0, 1))
                    {
                        case "#":
                        case "!":
                        case " ":
                        case "":
                        case "$":
                            if (Analyte.Length == 0)
                            {
                                break;
                            }
                            sWHERE = "WHERE ((LOCCODE = " + theConn.BuildParameterName("LOCCODE") + ") AND (ACODE = " +
                                theConn.BuildParameterName("ACODE") + ") AND (ANLNAME = " + theConn.BuildParameterName("ANLNAME") + "))";
                            bWhereAnalyte = true;
                            break;
                        default:
                            sWHERE = "WHERE ((LOCCODE = " + theConn.BuildParameterName("LOCCODE") + ") AND (ACODE = " +
                                theConn.BuildParameterName("ACODE") + "))";
                            break;
                    }
                    if (sWHERE.Length != 0)
                    {
                        SPECMODE = SPECMODE.ToUpper().Trim();
                        // L: location rows only. G: general rows only. Anything else becomes C:
                        // general rows first, then location rows, which replace them in dtHold
                        // when found.
                        switch (SPECMODE)
                        {
                            case "L":
                                SPECMODE = "L";
                                break;
                            case "G":
                                SPECMODE = "G";
                                if (bWhereAnalyte)
                                {
                                    // General specs are the rows stored under the location code
                                    // &GENERAL, so these queries bind no LOCCODE parameter.
                                    sOR = "WHERE ((LOCCODE = '&GENERAL') AND (ACODE = " + theConn.BuildParameterName("ACODE") +
                                        ") AND (ANLNAME = " + theConn.BuildParameterName("ANLNAME") + "))";
                                }
                                else
                                {
                                    sOR = "WHERE ((LOCCODE = '&GENERAL') AND (ACODE = " + theConn.BuildParameterName("ACODE") + "))";
                                }
                                break;
                            default:
                                SPECMODE = "C";
                                if (bWhereAnalyte)
                                {
                                    sOR = "WHERE ((LOCCODE = '&GENERAL') AND (ACODE = " + theConn.BuildParameterName("ACODE") +
                                        ") AND (ANLNAME = " + theConn.BuildParameterName("ANLNAME") + "))";
                                }
                                else
                                {
                                    sOR = "WHERE ((LOCCODE = '&GENERAL') AND (ACODE = " + theConn.BuildParameterName("ACODE") + "))";
                                }
                                break;
                        }

                        if (sOR.Length != 0)
                        {
                            strSQL = "SELECT ANLNAME, LSPEC, LWARN, TARGET, UWARN, USPEC, MODDATE, MODUSER FROM RLTSPECS " + sOR;

                            using (DbCommand cmdGeneral = theConn.GetSqlStringCommand(strSQL))
                            {
                                theConn.AddInParameter(cmdGeneral, "ACODE", DbType.String, ACode);
                                if (bWhereAnalyte)
                                {
                                    theConn.AddInParameter(cmdGeneral, "ANLNAME", DbType.String, Analyte);
                                }

                                using (DataSet dtTemp = theConn.ExecuteDataSet(cmdGeneral))
                                {
                                    dtResults = dtTemp;

                                    //if specs are found - we have found our specs
                                    if (dtResults != null)
                                    {
                                        if (dtResults.Tables[0].Rows.Count != 0)
                                        {
                                            // Set rather than added, since the general query
                                            // always runs before the location query.
                                            sr = 1;
                                            dtHold = dtResults.Tables[0];
                                        }
                                    }
                                }
                            }
                        }

                        // Skipped only in G mode. In C mode, when both queries find rows, sr
                        // becomes 2 and the location table overrides the general one.
                        if ((SPECMODE != "G") && (sWHERE.Length != 0))
                        {
                            strSQL = "SELECT ANLNAME, LSPEC, LWARN, TARGET, UWARN, USPEC, MODDATE, MODUSER FROM RLTSPECS " + sWHERE;

                            using (DbCommand cmdLocation = theConn.GetSqlStringCommand(strSQL))
                            {
                                theConn.AddInParameter(cmdLocation, "LOCCODE", DbType.String, LCode);
                                theConn.AddInParameter(cmdLocation, "ACODE", DbType.String, ACode);
                                if (bWhereAnalyte)
                                {
                                    theConn.AddInParameter(cmdLocation, "ANLNAME", DbType.String, Analyte);
                                }

                                using (DataSet dtTemp = theConn.ExecuteDataSet(cmdLocation))
                                {
                                    dtResults = dtTemp;

                                    //if specs are found - we have found our specs
                                    if (dtResults != null)
                                    {
                                        if (dtResults.Tables[0].Rows.Count != 0)
                                        {
                                            sr++;
                                            dtHold = dtResults.Tables[0];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Use LWPlatform result specs
                    if (ACode.Substring(0, 1) == "$")
                    {
                        // The location code does not appear in this query; it only gates entry
                        // through the LCode check above.
                        sWHERE = "WHERE OBJECTTYPE = 'ANALYSIS' AND OBJECTID = 'ANALYSIS' AND ANALYSISCODE = " + theConn.BuildParameterName("ANALYSISCODE") + " AND ANALYTENAME = " +
                     theConn.BuildParameterName("ANALYTENAME");
                    }
                    else
                    {
                        sWHERE = "WHERE OBJECTTYPE = 'ANALYSIS' AND OBJECTID = 'ANALYSIS' AND ANALYSISCODE = " + theConn.BuildParameterName("ANALYSISCODE");

                    }
                    // Only the five spec names that have output columns are fetched.
                    sWHERE += " AND SPECNAME IN ('LSPEC','LWARN','USPEC','UWARN','TARGET')";

                    strSQL = "SELECT * FROM RESULTSPECS " + sWHERE;
                    using (DbCommand cmdSpecs = theConn.GetSqlStringCommand(strSQL))
                    {
                        theConn.AddInParameter(cmdSpecs, "ANALYSISCODE", DbType.String, ACode);
                        if (ACode.Substring(0, 1) == "$")
                        {
                            theConn.AddInParameter(cmdSpecs, "ANALYTENAME", DbType.String, Analyte);
                        }
                        dtResults = theConn.ExecuteDataSet(cmdSpecs);
                    }
                    dtSpecs = dtResults.Tables[0];

                    if (dtSpecs != null)
                    {
                        // The SPECMASTER type map is reloaded into a per-thread static Hashtable.
                        // A SPECNAME missing from it makes the lookup below throw
                        // a null reference.
                        SetSpecInfo(theConn);

                        bool fIsNumberType;
                        bool fUsed;
                        // Columns added by name only are string typed, so numeric values are
                        // stored as their text. The names match the RLTSPECS columns.
                        DataTable dtOutput = new DataTable();
                        dtOutput.Columns.Add("LSPEC");
                        dtOutput.Columns.Add("LWARN");
                        dtOutput.Columns.Add("TARGET");
                        dtOutput.Columns.Add("UWARN");
                        dtOutput.Columns.Add("USPEC");
                        dtOutput.Rows.Add();

                        for (int idx = 0; idx < dtSpecs.Rows.Count; idx++)
                        {
                            fUsed = false;
                            fIsNumberType = false; // determine which spec type is being processed
                            // Spec types in this list are numeric and take NUMVALUE1; any other
                            // type takes TEXTVALUE.
                            switch (htSpectInfo[dtSpecs.Rows[idx]["SPECNAME"].ToString()].ToString().ToUpper())
                            {
                                case "LTE":
                                case "GTE":
                                case "EQ":
                                case "NEQ":
                                case "LT":
                                case "GT":
                                case "RANGE":
                                case "RANGEI":
                                case "WINDOW":
                                case "WINDOWI":
                                    fIsNumberType = true;
                                    break;
                            }

                            // if the specification is present, return the numeric value to the calling
                            // routine, otherwise the text value
                            switch (dtSpecs.Rows[idx]["SPECNAME"].ToString())
                            {
                                case "LSPEC":
                                    if (fIsNumberType == true)
                                    {
                                        dtOutput.Rows[0]["LSPEC"] = dtSpecs.Rows[idx]["NUMVALUE1"];
                                    }
                                    else
                                    {
                                        dtOutput.Rows[0]["LSPEC"] = dtSpecs.Rows[idx]["TEXTVALUE"];
                                    }
                                    fUsed = true;
                                    break;
                                case "LWARN":
                                    if (fIsNumberType == true)
                                    {
                                        dtOutput.Rows[0]["LWARN"] = dtSpecs.Rows[idx]["NUMVALUE1"];
                                    }
                                    else
                                    {
                                        dtOutput.Rows[0]["LWARN"] = dtSpecs.Rows[idx]["TEXTVALUE"];
                                    }
                                    fUsed = true;
                                    break;
                                case "TARGET":
                                    if (fIsNumberType == true)
                                    {
                                        dtOutput.Rows[0]["TARGET"] = dtSpecs.Rows[idx]["NUMVALUE1"];
                                    }
                                    else
                                    {
                                        dtOutput.Rows[0]["TARGET"] = dtSpecs.Rows[idx]["TEXTVALUE"];
                                    }
                                    fUsed = true;
                                    break;
                                case "UWARN":
                                    if (fIsNumberType == true)
                                    {
                                        dtOutput.Rows[0]["UWARN"] = dtSpecs.Rows[idx]["NUMVALUE1"];
                                    }
                                    else
                                    {
                                        dtOutput.Rows[0]["UWARN"] = dtSpecs.Rows[idx]["TEXTVALUE"];
                                    }
                                    fUsed = true;
                                    break;
                                case "USPEC":
                                    if (fIsNumberType == true)
                                    {
                                        dtOutput.Rows[0]["USPEC"] = dtSpecs.Rows[idx]["NUMVALUE1"];
                                    }
                                    else
                                    {
                                        dtOutput.Rows[0]["USPEC"] = dtSpecs.Rows[idx]["TEXTVALUE"];
                                    }
                                    fUsed = true;
                                    break;
                            }
                            // ignore specs that are not used in this routine
                            if (fUsed == false)
                            {
                                dtOutput.Rows[0][dtSpecs.Rows[idx]["SPECNAME"].ToString()] = "";
                            }
                        }
                        // Any row at all counts as found; with none, the method returns 0 and
                        // dtSpecInfo is null rather than an empty table.
                        if (dtSpecs.Rows.Count > 0)
                        {
                            sr = 1;
                        }
                        else
                        {
                            sr = 0;
                            dtOutput = null;
                        }
                        dtHold = dtOutput;
                    }
                }

            }
            dtSpecInfo = dtHold;
            result = sr;
        }
        catch (Exception ex)
        {
            WebAuthentication authenticateObject2 = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
            if (!ex.Data.Contains("LASTSQL"))
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, authenticateObject2.DatabaseType));
            else if (ex.Data["LASTSQL"] == null)
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, authenticateObject2.DatabaseType);
            throw ex;
        }
        return result;
    }

    /// <summary>
    /// Rebuilds the SPECNAME to SPECTYPE map from SPECMASTER on the given connection. The map is
    /// replaced first, so after a failure it stays empty or partial. Hashtable.Add throws on a
    /// repeated SPECNAME.
    /// </summary>
    private static void SetSpecInfo(Database theConn)
    {
        string strSQL = string.Empty;

        htSpectInfo = new Hashtable();

        try
        {
            strSQL = "SELECT SPECNAME,SPECTYPE FROM SPECMASTER ORDER BY SPECNAME";
            DataSet dsTemp = theConn.ExecuteDataSet(CommandType.Text, strSQL);

            if (dsTemp != null)
            {
                for (int j = 0; j < dsTemp.Tables[0].Rows.Count; j++)
                {
                    htSpectInfo.Add(dsTemp.Tables[0].Rows[j]["SPECNAME"].ToString(), dsTemp.Tables[0].Rows[j]["SPECTYPE"].ToString());
                }
            }
        }
        catch (Exception ex)
        {
            // Here the raw SQL is attached, without passing through GetCommandString.
            if (!ex.Data.Contains("LASTSQL"))
                ex.Data.Add("LASTSQL", strSQL);
            else if (ex.Data["LASTSQL"] == null)
                ex.Data["LASTSQL"] = strSQL;
            throw ex;
        }
    }

    /// <summary>
    /// Upper-cases and trims the sample number, then returns GetSampleHeader's status code: 0 when
    /// the sample is not found, otherwise 1 to 5 from SampleStatusEnumerator. dtSampleInfo gets the
    /// queried table in both cases.
    /// </summary>
    public static int OGetSampleHeader(String SAMPNO, out DataTable dtSampleInfo)
    {
        // Get Sample Header
        int result = -1, RTRN;

        DataTable dtResults = new DataTable();

        SAMPNO = SAMPNO.ToUpper().Trim();
        RTRN = GetSampleHeader(SAMPNO, out dtResults);
        if (RTRN > 0)
        {
            dtSampleInfo = dtResults;
        }
        result = RTRN;
        dtSampleInfo = dtResults;
        return result;
    }

    private static int GetSampleHeader(String strSampNo, out DataTable dtSInfo)
    {
        int result = 0;

        string sqlComm = string.Empty;

        try
        {
            WebAuthentication authenticateObject = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
            // Opens a fresh connection and stores it in the thread's static field for later calls.
            theConn = authenticateObject.CreateDatabase();

            sqlComm = "SELECT * FROM SAMPLE WHERE SAMPLE.SAMPNO = " + theConn.BuildParameterName("SAMPNO");

            using (DbCommand cmdSample = theConn.GetSqlStringCommand(sqlComm))
            {
                theConn.AddInParameter(cmdSample, "SAMPNO", DbType.String, strSampNo);
                using (DataSet dsTempSampInfo = theConn.ExecuteDataSet(cmdSample))
                {
                    dtSInfo = dsTempSampInfo.Tables[0];
                }
            }

            // Only the first row's SSTATUS is read. C, V, R and B map to their codes; any other
            // value, including empty, maps to O_STATUS (1).
            if (dtSInfo != null && dtSInfo.Rows.Count > 0)
            {
                switch (dtSInfo.Rows[0]["SSTATUS"].ToString())
                {
                    case "C":
                        result = (int)SampleStatusEnumerator.C_STATUS;
                        break;
                    case "V":
                        result = (int)SampleStatusEnumerator.V_STATUS;
                        break;
                    case "R":
                        result = (int)SampleStatusEnumerator.R_STATUS;
                        break;
                    case "B":
                        result = (int)SampleStatusEnumerator.B_STATUS;
                        break;
                    default:
                        result = (int)SampleStatusEnumerator.O_STATUS;
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            WebAuthentication authenticateObject = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
            if (!ex.Data.Contains("LASTSQL"))
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sqlComm, authenticateObject.DatabaseType));
            else if (ex.Data["LASTSQL"] == null)
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sqlComm, authenticateObject.DatabaseType);
            throw ex;

        }
        return result; // 0 = Record does not exist
    } // End of function:  GetSampleHeader

    /// <summary>
    /// Rounds a float to SIGS significant figures, with SIGS clamped to 1..6, and returns it as
    /// text padded with trailing zeros. The value is formatted in scientific form, its mantissa cut
    /// to SIGS+2 digits, rounded to SIGS digits, recombined with the exponent, and zero-padded
    /// until SIGS digits show. For example, 123.456 with 3 gives '123', and 0.05 with 3 gives
    /// '0.0500'.
    /// </summary>
    public static string SIGFIGS(float sngNUM, int SIGS)
    {
        string TSTR;

        string strNum;
        int LTH, DLOC, NLOC, INEED;
        float TNUM;
        int INUM, ITMP;

        SIGS = MaxOfI(1, MinOfI(SIGS, 6));

        // The format yields one leading digit, six decimals, a space and a signed exponent; for
        // example, 123.456 becomes '1.234560 E+02'.
        strNum = sngNUM.ToString("0.000000 E+00").ToString();
        string TMANT;

        if (sngNUM < 0) // input is negative
        {
            // The minus sign takes one more character, so the cut still keeps SIGS+2 mantissa
            // digits; for 3 figures, '1.234560 E+02' gives '1.2345'.
            TMANT = strNum.Substring(0, SIGS + 4);
        }
        else // not a negative
        {
            TMANT = strNum.Substring(0, SIGS + 3);
        }
        // The last four characters are the exponent, for example 'E+02'.
        string TEXPO = strNum.Substring(strNum.Length - 4, 4);

        switch (TMANT.Substring(TMANT.Length - 2, 2))
        {
            case "50":
                switch (TMANT.Substring(TMANT.Length - 2, 1))
                {
                    case "0":
                    case "2":
                    case "4":
                    case "6":
                    case "8":
                        TMANT.Replace(TMANT.Substring(TMANT.Length - 1), "49");
                        break;
                    case ".":
                        switch (TMANT.Substring(TMANT.Length - 3, 1))
                        {
                            case "0":
                            case "2":
                            case "4":
                            case "6":
                            case "8":
                                TMANT.Replace(TMANT.Substring(TMANT.Length - 1), "49");
                                break;
                            default:
                                TMANT.Replace(TMANT.Substring(TMANT.Length - 1), "51");
                                break;
                        }
                        break;
                    default:
                        TMANT.Replace(TMANT.Substring(TMANT.Length - 1), "51");
                        break;
                }
                break;
        }

        // With TMANT '1.2345' and 3 figures: 1.2345 times 100 is 123.45, Convert.ToInt32 rounds it
        // to 123, dividing by 100 gives 1.23, and '1.23E+02' parses back to 123.
        TNUM = Convert.ToSingle(TMANT.ToString());
        TNUM = TNUM * (int)Math.Pow(10, SIGS - 1);
        INUM = Convert.ToInt32(TNUM);
        TNUM = INUM / (float)Math.Pow(10, SIGS - 1);
        TNUM = Convert.ToSingle(TNUM.ToString() + TEXPO.ToString());
        TSTR = TNUM.ToString().Trim();
        // INEED counts the zeros still missing: SIGS minus the string length, plus one for a minus
        // sign and one for the point. For '123' with 3 figures it is 0, so nothing is appended.
        LTH = TSTR.Length;
        DLOC = TSTR.IndexOf(".") + 1;
        NLOC = TSTR.IndexOf("-") + 1;
        INEED = SIGS - LTH;

        if (NLOC > 0)
            INEED = INEED + 1;
        if (DLOC > 0)
        {
            INEED = INEED + 1;
            if (DLOC == 1)
            {
                for (ITMP = DLOC; ITMP <= LTH; ITMP++)
                {
                    if (TSTR.Substring(ITMP + 1, 1) != "0")
                        break;
                    INEED = INEED + 1;
                }
            }
            // A lone leading zero, as in "0.05", and the zeros after the point are not significant.
            else if (TSTR.IndexOf("0.") == NLOC)
            {
                INEED = INEED + 1;
                for (ITMP = DLOC; ITMP < LTH; ITMP++)
                {
                    if (TSTR.Substring(ITMP, 1) != "0")
                        break;
                    INEED = INEED + 1;
                }
            }
        }
        // For '0.05' with 3 figures: 3 - 4 = -1, plus 1 for the point, plus 1 for the leading
        // zero, plus 1 for the zero after the point gives 2, so '00' is appended to make '0.0500'.
        if (INEED > 0)
        {
            if (DLOC > 0)
                TSTR = TSTR + new string('0', INEED);
            else
                TSTR = TSTR + "." + new string('0', INEED);
        }
        // A result that begins with the point gets a leading zero.
        if (TSTR.Substring(0, 1) == ".")
            TSTR = "0" + TSTR;

        return TSTR;
    }

    /// <summary>
    /// Returns how many decimals to show: at least intSigFig, raised to the exponent magnitude plus
    /// one for scientific text, or to the count of digits after the point otherwise. For example,
    /// 1.5E-07 gives 8, and 0.125 with intSigFig 2 gives 3. Positive exponents count the same way,
    /// since the absolute value is taken.
    /// </summary>
    public static int GetCountAfterDecimal(float sngNum, int intSigFig)
    {
        int retVal = intSigFig;

        if (sngNum.ToString().Contains("E")) // check for scientific notation
        {
            string[] strArr = sngNum.ToString().Split('E');
            int exp = Math.Abs(Convert.ToInt32(strArr[1]));
            exp = exp + 1;
            if (exp > intSigFig)
            {
                retVal = exp;
            }
        }
        else if (sngNum.ToString().Contains(".")) // find the length
        {
            int posDecimal = sngNum.ToString().IndexOf('.');
            string numAfterDecimal = sngNum.ToString().Substring(posDecimal + 1);
            if (numAfterDecimal.Length > intSigFig)
            {
                retVal = numAfterDecimal.Length;
            }
        }
        return retVal;
    }

    /// <summary>
    /// Parses as a float with the given styles under the current culture's separators; only success
    /// is reported, and the parsed value is discarded.
    /// </summary>
    public static bool isNumeric(string val, NumberStyles NumberStyle)
    {
        Single result;
        return Single.TryParse(val, NumberStyle, System.Globalization.CultureInfo.CurrentCulture, out result);
    } // End of function:  IsNumeric

    /// <summary>
    /// Ties return the first argument. Paired with MaxOfI it clamps a value, as in
    /// ReadSYSMGRValues.
    /// </summary>
    public static int MinOfI(int XNum1, int XNum2)
    {
        // Return the smaller of the two numbers
        int result;

        if (XNum1 <= XNum2)
        {
            result = XNum1;
        }
        else
        {
            result = XNum2;
        }
        return result;
    }

    public static int MaxOfI(int XNum1, int XNum2)
    {
        // Return the larger of the two numbers
        int result;

        if (XNum1 >= XNum2)
        {
            result = XNum1;
        }
        else
        {
            result = XNum2;
        }
        return result;
    }

    /// <summary>
    /// Returns 1 with a name when ANL_LIST has the code, or when the code matches the IsSAPR3Test,
    /// IsSlimStabTest or IsDissStudyTest pattern, each of which gets a fixed description; otherwise
    /// it returns 0 with an empty name. It uses theConn as stored on this thread, so a method that
    /// opens the connection must run first.
    /// </summary>
    public static int GetTestName(String ACode, out string AName)
    {
        int result = 0;

        string sqlComm = string.Empty;
        string SAP_TYPE = "";
        AName = "";

        // Get Analysis Name
        ACode = ACode.TrimEnd().ToUpper();

        try
        {
            sqlComm = "SELECT ANAME FROM ANL_LIST WHERE ANL_LIST.ACODE = " + theConn.BuildParameterName("ACODE");

            Object theResult;
            using (DbCommand cmdTestName = theConn.GetSqlStringCommand(sqlComm))
            {
                theConn.AddInParameter(cmdTestName, "ACODE", DbType.String, ACode);
                theResult = theConn.ExecuteScalar(cmdTestName);
            }

            // ExecuteScalar gives null only when no row comes back; a row with a NULL name still
            // counts as found and its DBNull text is empty, so OTestName then falls back to the
            // code.
            if (theResult != null)
            {
                result = 1;
                AName = theResult.ToString();
            }

            // Not found, no verification is performed for SAP R/3 analysis
            if (result == 0)
            {
                // The pattern checks run only when ANL_LIST had no match, in this order, and the
                // first that matches wins.
                if (IsSAPR3Test(ACode, out SAP_TYPE) == true)
                {
                    switch (SAP_TYPE)
                    {
                        case "Q":
                            AName = "SAP R/3 quantitative analysis";
                            break;
                        case "C":
                            AName = "SAP R/3 catalog code analysis";
                            break;
                        case "V":
                            AName = "SAP R/3 valuation analysis";
                            break;
                        default:
                            AName = "SAP R/3 ad hoc analysis";
                            break;
                    }
                    result = 1;
                }
                else
                {
                    if (IsSlimStabTest(ACode) == true)
                    {
                        AName = "SLIM stability test";
                        result = 1;
                    }
                    else
                    {
                        // Check for Dissolution Study Component
                        if (IsDissStudyTest(ACode) == true)
                        {
                            AName = "Dissolution study components";
                            result = 1;
                        }
                    }
                }
            }
        } // Try
        catch (Exception ex)
        {
            WebAuthentication authenticateObject = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
            if (!ex.Data.Contains("LASTSQL"))
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sqlComm, authenticateObject.DatabaseType));
            else if (ex.Data["LASTSQL"] == null)
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sqlComm, authenticateObject.DatabaseType);
            throw ex;
        }
        return result;
    }

    /// <summary>
    /// True for codes of the form $SAP, then a letter A to R, then a number, for example $SAPD12.
    /// The letter picks the type in a cycle of three: A, D, G, J, M and P give Q; B, E, H, K, N and
    /// Q give C; C, F, I, L, O and R give V.
    /// </summary>
    private static bool IsSAPR3Test(String ACode, out string R3TYPE)
    {
        string TYPES = String.Empty;

        // Checks if the analysis code is SAP R/3 custom analysis.
        // There could be 18 types depending on application settings.

        R3TYPE = "";
        bool result = false;

        ACode = ACode.Trim().ToUpper();
        // A length above 4 ensures the letter at index 4 exists; the text after it must parse as a
        // number, so '$SAPA' alone fails.
        if (ACode.Length > 4 && ACode.Substring(0, 4) == "$SAP")
        {
            TYPES = "ABCDEFGHIJKLMNOPQR";
            if ((TYPES.IndexOf(ACode.Substring(4, 1)) >= 0) && (isNumeric(ACode.Substring(5), NumberStyles.Number)))
            {
                result = true;
                switch (ACode.Substring(4, 1))
                {
                    case "A":
                    case "D":
                    case "G":
                    case "J":
                    case "M":
                    case "P":
                        R3TYPE = "Q";
                        break;
                    case "B":
                    case "E":
                    case "H":
                    case "K":
                    case "N":
                    case "Q":
                        R3TYPE = "C";
                        break;
                    case "C":
                    case "F":
                    case "I":
                    case "L":
                    case "O":
                    case "R":
                        R3TYPE = "V";
                        break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// True for $STABTEST followed by a positive number. The code must be longer than 10
    /// characters, so at least two characters must follow the prefix: $STABTEST12 passes, while
    /// $STABTEST1 fails the length test.
    /// </summary>
    private static bool IsSlimStabTest(String ACode)
    {
        // SLIM CODE = STABTEST
        bool result = false;
        const int LEN_ACODE = 16;

        ACode = ACode.Trim().ToUpper();
        if (ACode.Length > (LEN_ACODE - 6))
        {
            if (ACode.Substring(0, 9) == "$STABTEST")
            {
                string sTestNo = ACode.Substring(9);
                if ((isNumeric(sTestNo, NumberStyles.Number) == true) && (Convert.ToInt32(sTestNo.ToString()) > 0))
                    result = true;
            }
        }

        return result;
    }

    private static bool IsDissStudyTest(String ACode)
    {
        // DISS STUDY Component code
        bool result = false;

        ACode = ACode.Trim().ToUpper();
        // Exact match after trimming and upper-casing.
        if (ACode == "$DISS_STUDY_COMPS") result = true;
        return result;
    }

    /// <summary>
    /// Header status codes returned by GetSampleHeader. Values start at 1 because 0 means the
    /// sample was not found.
    /// </summary>
    private enum SampleStatusEnumerator
    {
        O_STATUS = 1,
        C_STATUS = 2,
        V_STATUS = 3,
        R_STATUS = 4,
        B_STATUS = 5
    }
}
