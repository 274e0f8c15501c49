/*
 * Shows the documents stored against a sample or one of its analyses, and streams one of them to
 * the browser as a file download. Page_Load reads the sample number and analysis code from the
 * query string and stores them in fields. It then calls PopulateObjectGrid, which runs a
 * parameterised query and binds the rows to ObjetsGridView. RowDataBound formats each bound row.
 * When a row command fires, RowCommand reuses those same fields to fetch that row's stored spec
 * and data and writes them out as an attachment.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.IO;
using LWBusinessLayer;

/// <summary>
/// To export Sample, Analysis Objects
/// </summary>
public class LWExpObjects : System.Web.UI.Page
{
    protected Label LblObj;
    /// <summary>
    /// Grid that every Populate method binds; RowDataBound and RowCommand both handle its events.
    /// </summary>
    protected GridView ObjetsGridView;
    protected Panel Panel1;
    protected HtmlForm form1;

    /// <summary>
    /// Result of the last PopulateObjectGrid query; its first table is what the grid is bound to.
    /// </summary>
    private DataSet dsObjects;
    /// <summary>
    /// Set in Page_Load, and again in LogErrorToDB, from the session's authentication object;
    /// PopulateObjectGrid uses it, so it must run after Page_Load has assigned it.
    /// </summary>
    private Database theConnection;
    /// <summary>
    /// Trimmed SampNo query value. RowCommand may rewrite it in place, so it is only meaningful for
    /// the current request.
    /// </summary>
    private String strSampleNo;
    /// <summary>
    /// Raw acode query value, or "_SAMPLE_" for sample-level objects. RowCommand may rewrite it,
    /// and PopulateAnalysisObjectGrid matches analyses against it.
    /// </summary>
    private String ComponentName;
    private String DBName;
    private String DBType;
    private String strUserInitial;
    private String strPassword;
    private int intUserNo;

    /// <summary>
    /// Source for PopulateSampleObjectGrid and PopulateAnalysisObjectGrid; both methods do nothing
    /// while this is null.
    /// </summary>
    private LWSIMCServer.Sample theCurrentSample;
    private LWSIMCServer.AssignedAnalysis theAssignedAnl1;
    private LWSIMCServer.UserInfo theUserInfo;
    private LWPlatform.WebAuthentication theWebAuthentication;

    /// <summary>
    /// Builds an in-memory table from the sample's DocObjects and binds it. The table has the same
    /// four column names the grid shows, so RowDataBound's cell positions still apply.
    /// </summary>
    public void PopulateSampleObjectGrid(string SampNo, string Acode)
    {
        try
        {
            if (theCurrentSample != null)
            {
                // The grid is unbound before rebuilding, so a sample whose DocObjects is null or
                // empty ends up with an empty grid rather than the previous rows.
                ObjetsGridView.DataSource = null;
                ObjetsGridView.DataBind();

                DataTable dt = new DataTable();
                DataColumn dcAnalyte = new DataColumn("Analyte");
                DataColumn dcObjectDescription = new DataColumn("ObjectDescription");
                DataColumn dcObjSpecification = new DataColumn("ObjSpecification");
                DataColumn dcSampleNo = new DataColumn("SampleNo");


                dt.Columns.Add(dcAnalyte);
                dt.Columns.Add(dcObjectDescription);
                dt.Columns.Add(dcObjSpecification);
                dt.Columns.Add(dcSampleNo);

                if (theCurrentSample.DocObjects != null && theCurrentSample.DocObjects.Count > 0)
                {
                    DataRow dr;

                    for (int iCount = 0; iCount < theCurrentSample.DocObjects.Count; iCount++)
                    {
                        dr = dt.NewRow();
                        // Analyte reads as code, space-colon-space, then document number. For
                        // example "CHEM" and 3 give "CHEM : 3"; RowCommand later takes the number
                        // after the last colon and trims it.
                        dr["Analyte"] = theCurrentSample.DocObjects[iCount].ACode + " : " + theCurrentSample.DocObjects[iCount].DocumentNumber.ToString();
                        dr["ObjectDescription"] = theCurrentSample.DocObjects[iCount].DocumentDescription;
                        dr["ObjSpecification"] = theCurrentSample.DocObjects[iCount].OriginalFileSpecification;
                        dr["SampleNo"] = theCurrentSample.DocObjects[iCount].SampleNo;
                        dt.Rows.Add(dr);
                    }
                }
                ObjetsGridView.DataSource = dt;
                ObjetsGridView.DataBind();
                // Header text is replaced only when rows were bound. Each cell gets the I18N
                // string for its id, with the current header text as the second argument.
                if (ObjetsGridView.Rows.Count > 0)
                {
                    ObjetsGridView.HeaderRow.Cells[0].Text = UICommonFunctions.GetI18NString(11738, ObjetsGridView.HeaderRow.Cells[0].Text);
                    ObjetsGridView.HeaderRow.Cells[1].Text = UICommonFunctions.GetI18NString(1482, ObjetsGridView.HeaderRow.Cells[1].Text);
                    ObjetsGridView.HeaderRow.Cells[2].Text = UICommonFunctions.GetI18NString(11738, ObjetsGridView.HeaderRow.Cells[2].Text);
                }
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    /// <summary>
    /// Same table-building as PopulateSampleObjectGrid, but over the DocObjects of one assigned
    /// analysis of theCurrentSample.
    /// </summary>
    public void PopulateAnalysisObjectGrid(string SampNo, string Acode)
    {
        try
        {
            if (theCurrentSample != null)
            {
                // The analysis code is upper-cased and compared exactly with the ComponentName
                // field, not the Acode argument. So "chem" in the data matches only when
                // ComponentName is "CHEM". The first match wins, and no match leaves the grid
                // untouched.
                theAssignedAnl1 = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == ComponentName);

                if (theAssignedAnl1 != null)
                {
                    ObjetsGridView.DataSource = null;
                    ObjetsGridView.DataBind();

                    DataTable dt = new DataTable();
                    DataColumn dcAnalyte = new DataColumn("Analyte");
                    DataColumn dcObjectDescription = new DataColumn("ObjectDescription");
                    DataColumn dcObjSpecification = new DataColumn("ObjSpecification");
                    DataColumn dcSampleNo = new DataColumn("SampleNo");

                    dt.Columns.Add(dcAnalyte);
                    dt.Columns.Add(dcObjectDescription);
                    dt.Columns.Add(dcObjSpecification);
                    dt.Columns.Add(dcSampleNo);

                    if (theAssignedAnl1.DocObjects != null && theAssignedAnl1.DocObjects.Count > 0)
                    {
                        DataRow dr;

                        for (int iCount = 0; iCount < theAssignedAnl1.DocObjects.Count; iCount++)
                        {
                            dr = dt.NewRow();
                            dr["Analyte"] = theAssignedAnl1.DocObjects[iCount].ACode + " : " + theAssignedAnl1.DocObjects[iCount].DocumentNumber.ToString();
                            dr["ObjectDescription"] = theAssignedAnl1.DocObjects[iCount].DocumentDescription;
                            dr["ObjSpecification"] = theAssignedAnl1.DocObjects[iCount].OriginalFileSpecification;
                            dr["SampleNo"] = theAssignedAnl1.DocObjects[iCount].SampleNo;
                            dt.Rows.Add(dr);
                        }
                    }
                    ObjetsGridView.DataSource = dt;
                    ObjetsGridView.DataBind();
                    if (ObjetsGridView.Rows.Count > 0)
                    {
                        ObjetsGridView.HeaderRow.Cells[0].Text = UICommonFunctions.GetI18NString(11738, ObjetsGridView.HeaderRow.Cells[0].Text);
                        ObjetsGridView.HeaderRow.Cells[1].Text = UICommonFunctions.GetI18NString(1482, ObjetsGridView.HeaderRow.Cells[1].Text);
                        ObjetsGridView.HeaderRow.Cells[2].Text = UICommonFunctions.GetI18NString(11738, ObjetsGridView.HeaderRow.Cells[2].Text);
                    }
                }
            }
        }
        catch (Exception Ex)
        {
            throw Ex;
        }
    }

    /// <summary>
    /// Queries the object table for one sample and code and binds the result to the grid. SampNo
    /// and Acode are local copies, so the key rewriting below does not reach the caller.
    /// </summary>
    public void PopulateObjectGrid(string SampNo, string Acode)
    {
        string strSQLCmd = string.Empty;
        LWPlatform.WebAuthentication theAuthenticate = (LWPlatform.WebAuthentication)Session["authenticateObject"];
        bool bUse_62_Platform = Convert.ToBoolean(Session["USE_62_PLATFORM"]);
        // Both flags hold the same session value. When USE_62_PLATFORM is true the LABOBJOBJECTS
        // query is built; otherwise the ANLOBJECT query is.
        bool bWithout_62_Objects = (bUse_62_Platform == true);
        try
        {
            ObjetsGridView.DataSource = null;
            ObjetsGridView.DataBind();
            dsObjects = new DataSet();
            string strSampParam = theConnection.BuildParameterName("SampNo");
            string strCodeParam = theConnection.BuildParameterName("ACode");

            // LABOBJOBJECTS keys objects by an id and a type. "_SAMPLE_" becomes type "SAMPLE".
            // Any other code is folded into the id: sample "S1" with code "CHEM" gives id
            // "S1_|_CHEM" and type "SAMP_ANALYSIS".
            if (bWithout_62_Objects)
            {
                if (Acode == "_SAMPLE_")
                {
                    Acode = "SAMPLE";
                }
                else
                {
                    SampNo = SampNo + "_|_" + Acode;
                    Acode = "SAMP_ANALYSIS";
                }
                // Only the string concatenation and number-to-text functions differ between Oracle
                // and the other database type. Both produce Analyte text like "CHEM:12", which
                // RowCommand parses back.
                if (theAuthenticate.DatabaseType.ToUpperInvariant().Equals("ORACLE"))
                {
                    strSQLCmd = "SELECT  OBJTYPE || ':' || LTRIM(TO_CHAR(OBJNUMB)) AS Analyte,OBJSPEC AS Object, OBJID AS SAMPNO FROM LABOBJOBJECTS WHERE OBJID=" + strSampParam + " AND OBJTYPE=" + strCodeParam;
                }
                else
                {
                    strSQLCmd = "SELECT  OBJTYPE + ':' + LTRIM(STR(OBJNUMB)) AS Analyte,OBJSPEC AS Object, OBJID AS SAMPNO FROM LABOBJOBJECTS WHERE OBJID=" + strSampParam + " AND OBJTYPE=" + strCodeParam;
                }
            }
            else if (bUse_62_Platform)
            {
                if (theAuthenticate.DatabaseType.ToUpperInvariant().Equals("ORACLE"))
                {
                    strSQLCmd = "SELECT  ACODE || ':' || LTRIM(TO_CHAR(OBJNUMB)) AS Analyte,OBJSPEC AS Object, OBJDATA AS ObjValue,SampNo AS SAMPNO FROM ANLOBJECT WHERE SAMPNO=" + strSampParam + " AND ACODE=" + strCodeParam;
                }
                else
                {
                    strSQLCmd = "SELECT  ACODE + ':' + LTRIM(STR(OBJNUMB)) AS Analyte,OBJSPEC AS Object, OBJDATA AS ObjValue,SampNo AS SAMPNO FROM ANLOBJECT WHERE SAMPNO=" + strSampParam + " AND ACODE=" + strCodeParam;
                }
            }
            else
            {
                if (theAuthenticate.DatabaseType.ToUpperInvariant().Equals("ORACLE"))
                {
                    strSQLCmd = "SELECT  ACODE || ':' || LTRIM(TO_CHAR(OBJNUMB)) AS Analyte,OBJSPEC AS Object, OBJDATA AS ObjValue,SampNo AS SAMPNO FROM ANLOBJECT WHERE SAMPNO=" + strSampParam + " AND ACODE=" + strCodeParam;
                }
                else
                {
                    strSQLCmd = "SELECT  ACODE + ':' + LTRIM(STR(OBJNUMB)) AS Analyte,OBJSPEC AS Object, OBJDATA AS ObjValue,SampNo AS SAMPNO FROM ANLOBJECT WHERE SAMPNO=" + strSampParam + " AND ACODE=" + strCodeParam;
                }
            }
            // Values are passed as named parameters built by BuildParameterName, so the sample
            // number and code never become part of the SQL text.
            DbCommand theCommand = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(strSQLCmd));
            theConnection.AddInParameter(theCommand, "SampNo", DbType.String, SampNo);
            theConnection.AddInParameter(theCommand, "ACode", DbType.String, Acode);
            dsObjects = theConnection.ExecuteDataSet(theCommand);
            // With no rows the grid stays in the cleared state set at the start of the try block.
            if (dsObjects != null && dsObjects.Tables[0].Rows.Count > 0)
            {
                ObjetsGridView.DataSource = dsObjects.Tables[0];
                ObjetsGridView.DataBind();
                if (ObjetsGridView.Rows.Count > 0)
                {
                    ObjetsGridView.HeaderRow.Cells[0].Text = UICommonFunctions.GetI18NString(11738, ObjetsGridView.HeaderRow.Cells[0].Text);
                    ObjetsGridView.HeaderRow.Cells[1].Text = UICommonFunctions.GetI18NString(1482, ObjetsGridView.HeaderRow.Cells[1].Text);
                    ObjetsGridView.HeaderRow.Cells[2].Text = UICommonFunctions.GetI18NString(11738, ObjetsGridView.HeaderRow.Cells[2].Text);
                }
            }
        }
        catch (Exception ex)
        {
            #region Exception
            // The SQL text is attached to the exception for the error logger. A LASTSQL value
            // already present and non-null is kept, so a value set by deeper code wins.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQLCmd, theAuthenticate.DatabaseType));
            }
            //If Key exists and if is null ; update it with the current sql cmd
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQLCmd, theAuthenticate.DatabaseType);
            }
            // The exception returns to Page_Load, whose catch passes it to LogErrorToDB.
            throw ex;
            #endregion
        }
    }

    /// <summary>
    /// With no session user, the method redirects to the login page instead of logging. Otherwise
    /// it rebuilds the database from the session and creates a WebExceptionHandler; the object is
    /// not kept, so constructing it is the whole call.
    /// </summary>
    private void LogErrorToDB(Exception ex)
    {
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
        }
        else
        {
            theWebAuthentication = (LWPlatform.WebAuthentication)Session["authenticateObject"];
            theConnection = theWebAuthentication.CreateDatabase();

            new WebExceptionHandler(ex, theConnection, "LWWebTop", "", "", theWebAuthentication);
        }
    }

    /// <summary>
    /// Runs on every request, postbacks included. The grid is therefore rebound before RowCommand
    /// runs, and the fields RowCommand relies on are set here. Without a session user nothing is
    /// loaded and the page renders empty.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            //If the Session is handling a valid User
            if (Session["UserName"] != null)
            {
                theWebAuthentication = (LWPlatform.WebAuthentication)Session["authenticateObject"];
                theConnection = theWebAuthentication.CreateDatabase();
                DBName = theWebAuthentication.DatabaseName.ToString();
                DBType = theWebAuthentication.DatabaseType.ToString();
                strUserInitial = theWebAuthentication.UserInitials.ToString();
                strPassword = theWebAuthentication.Password.ToString();
                intUserNo = theWebAuthentication.UserID;
                theUserInfo = new LWSIMCServer.UserInfo(strUserInitial, strPassword, DBName, DBType, intUserNo);

                // Both query values are stored in fields because RowCommand reads them again on
                // the postback.
                strSampleNo = Convert.ToString(Request["SampNo"]);
                strSampleNo = strSampleNo.Trim();
                ComponentName = Convert.ToString(Request["acode"]);

                if (ComponentName == "_SAMPLE_")
                {
                    // The query-string value is HTML-encoded so it is displayed as text rather
                    // than markup. Both branches load the grid the same way; only the label
                    // differs.
                    LblObj.Text = UICommonFunctions.GetI18NString(11724, "Sample No") + " '" + HttpUtility.HtmlEncode(strSampleNo) + "'";
                    this.PopulateObjectGrid(strSampleNo, ComponentName);
                }
                else
                {
                    LblObj.Text = UICommonFunctions.GetI18NString(2827, "Analysis Code") + " '" + HttpUtility.HtmlEncode(ComponentName) + "'";
                    this.PopulateObjectGrid(strSampleNo, ComponentName);
                }
                this.Title = UICommonFunctions.GetI18NString(11738, "Objects");
            }
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// Runs for every row type, including the header. Hiding cell 3 for all of them keeps header
    /// and data columns aligned. A row with fewer than four cells throws, and the catch below logs
    /// it.
    /// </summary>
    protected void ObjetsGridView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                e.Row.Cells[i].Wrap = true;
            }

            // Only data rows get the tooltip and centring on the first cell.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Cells[0].ToolTip = "Click to Open or Save Object";
                e.Row.Cells[0].HorizontalAlign = HorizontalAlign.Center;
            }
            //hiding the sample no
            e.Row.Cells[3].Visible = false;

        }
        catch (Exception ex)
        {
            // Formatting errors are logged at moderate level and swallowed, so one bad row does
            // not stop the grid from rendering.
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MODERATE.ToString(), LWPlatform.Error.LOG_TYPE.SERVER.ToString());
        }
    }

    /// <summary>
    /// Streams the chosen row's stored object as an attachment. The row is identified by the
    /// command argument and the object number parsed from cell 1. Sample and code come from the
    /// fields Page_Load set on this postback.
    /// </summary>
    protected void ObjetsGridView_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        string strSQLCmd = string.Empty;
        LWPlatform.WebAuthentication theAuthenticate = (LWPlatform.WebAuthentication)Session["authenticateObject"];
        Database theDatabase = theAuthenticate.CreateDatabase();
        bool bUse_62_Platform = Convert.ToBoolean(Session["USE_62_PLATFORM"]);
        bool bWithout_62_Objects = (bUse_62_Platform == true);
        try
        {
            // The command argument is the row index into the freshly rebound grid; anything that
            // is not an integer throws and is logged.
            int row = int.Parse(e.CommandArgument.ToString());
            String OrigFile = Convert.ToString(ObjetsGridView.Rows[row].Cells[1].Text);
            // The object number is the text after the last colon, trimmed. For example "CHEM:12"
            // gives i = 5 and 12, and "CHEM : 3" gives 3. A cell with no colon is parsed whole.
            int i = OrigFile.LastIndexOf(":") + 1;
            int iObjectNumber = int.Parse(OrigFile.Substring(i, (OrigFile.Length - i)).Trim());
            string strSampParam = theDatabase.BuildParameterName("SampNo");
            string strCodeParam = theDatabase.BuildParameterName("ACode");
            string strNumbParam = theDatabase.BuildParameterName("ObjNumb");

            // Same key rewriting as PopulateObjectGrid, but applied to the fields themselves, so
            // they keep the rewritten values for the rest of this request.
            if (bWithout_62_Objects)
            {
                if (ComponentName == "_SAMPLE_")
                {
                    ComponentName = "SAMPLE";
                }
                else
                {
                    strSampleNo = strSampleNo + "_|_" + ComponentName;
                    ComponentName = "SAMP_ANALYSIS";
                }

                strSQLCmd = "SELECT OBJSPEC,OBJDATA FROM LABOBJOBJECTS WHERE OBJID=" + strSampParam + " AND OBJTYPE=" + strCodeParam + " AND OBJNUMB=" + strNumbParam;
            }
            else if (bUse_62_Platform)
            {
                strSQLCmd = "SELECT OBJSPEC, OBJDATA FROM ANLOBJECT WHERE SAMPNO=" + strSampParam + " AND ACODE=" + strCodeParam + " AND OBJNUMB=" + strNumbParam;
            }
            else
            {
                strSQLCmd = "SELECT OBJSPEC, OBJDATA FROM ANLOBJECT WHERE SAMPNO=" + strSampParam + " AND ACODE=" + strCodeParam + " AND OBJNUMB=" + strNumbParam;
            }
            
            DataSet dsObjectBlob = new DataSet();

            // Here the database type is passed to GetCommandString, and the object number is bound
            // as an Int32 parameter.
            DbCommand theCommand = theDatabase.GetSqlStringCommand(CommonFunctions.GetCommandString(strSQLCmd, theAuthenticate.DatabaseType));
            theDatabase.AddInParameter(theCommand, "SampNo", DbType.String, strSampleNo);
            theDatabase.AddInParameter(theCommand, "ACode", DbType.String, ComponentName);
            theDatabase.AddInParameter(theCommand, "ObjNumb", DbType.Int32, iObjectNumber);
            dsObjectBlob = theDatabase.ExecuteDataSet(theCommand);

            // Only the first returned row is used; an empty result throws on Rows[0] and is
            // logged.
            string strOriginalFileSpecification = (string)dsObjectBlob.Tables[0].Rows[0].ItemArray[0];
            // The download name is the text after the last backslash, lower-cased, and the
            // extension runs from the last dot. For example "C:\Docs\Report.PDF" gives
            // "report.pdf" and ".pdf". A name with no dot gives an empty extension.
            int fileNameStart = strOriginalFileSpecification.LastIndexOf(@"\") + 1;
            String strOriginalFileName = strOriginalFileSpecification.Substring(fileNameStart, (strOriginalFileSpecification.Length - fileNameStart)).ToLower();
            int extensionStart = strOriginalFileName.LastIndexOf(".");
            if (extensionStart < 0) extensionStart = strOriginalFileName.Length;
            String strOriginalExtension = strOriginalFileName.Substring(extensionStart, (strOriginalFileName.Length - extensionStart)).ToLower();

            // Column 1 is cast straight to a byte array, so a null OBJDATA throws here and is
            // logged.
            byte[] bytParmData = (byte[])dsObjectBlob.Tables[0].Rows[0].ItemArray[1];

            // The length test runs first, so the Base64 comparison happens only for short blobs.
            // On a match the download content is read from the server path held in OBJSPEC, not
            // from the blob.
            if (bytParmData.Length < 20 && Convert.ToBase64String(bytParmData) == "TABJAE4ASwAyAEYASQBMAEUA")
            {
                //if the Object_data is "TABJAE4ASwAyAEYASQBMAEUA" then it is Lims link type data 
                //so directly download the actual file there is no need to create the file by modifying object Blob data
                byte[] bytFileContent = File.ReadAllBytes(strOriginalFileSpecification);
                Response.Clear();
                Response.Buffer = true;
                // The MIME type is "application/" plus the extension without its dot; ".pdf" gives
                // "application/pdf", and a name with no extension gives
                // "application/octet-stream".
                Response.ContentType = strOriginalExtension.Length > 0 ? "application/" + strOriginalExtension.Substring(1, (strOriginalExtension.Length - 1)).ToLower() : "application/octet-stream";
                Response.AddHeader("content-disposition", "attachment;filename=" + strOriginalFileName);
                Response.BinaryWrite(bytFileContent);
                // Response.End stops the page by raising ThreadAbortException. The empty catch
                // below keeps that from being logged as an error.
                Response.End();                
            }
            else
            {
                Response.Clear();
                Response.Buffer = true;
                Response.ContentType = strOriginalExtension.Length > 0 ? "application/" + strOriginalExtension.Substring(1, (strOriginalExtension.Length - 1)).ToLower() : "application/octet-stream";
                Response.AddHeader("content-disposition", "attachment;filename=" + strOriginalFileName);
                Response.BinaryWrite(bytParmData);
                Response.End();
            }
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception Ex)
        {
            #region Exception
            // The SQL text is attached exactly as in PopulateObjectGrid. Here the exception is
            // logged and not rethrown, so a failed download leaves the page as it is.
            if (!Ex.Data.Contains("LASTSQL"))
            {
                Ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQLCmd, theAuthenticate.DatabaseType));
            }
            //If Key exists and if is null ; update it with the current sql cmd
            else if (Ex.Data["LASTSQL"] == null)
            {
                Ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQLCmd, theAuthenticate.DatabaseType);
            }
            // LogErrorToDB redirects to login instead of logging when the session user has gone.
            LogErrorToDB(Ex);
            #endregion
        }
    }
}
