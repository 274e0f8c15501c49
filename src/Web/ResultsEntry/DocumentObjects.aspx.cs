/*
 * Lists the document objects attached to one sample, or to one analysis of it, in a grid, and
 * sends a chosen object's bytes back as a file download. Page_Load reads the login details and the
 * SIMC object from session and looks up the sample by the SampNo request value. It then fills the
 * grid from the sample when CompName is "UserInfo", and from the matching analysis otherwise. Both
 * fill methods build the same four-column table, and the row-bound handler hides cells 3 and 4.
 * RowCommand uses one row index to read the grid row and to pick the DocObjects entry, so grid
 * rows must stay in list order.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWSIMCServer;
using System.Data.Common;
using LWPlatform;

public partial class ResultsEntry_DocumentObjects : System.Web.UI.Page
{
    private String strSampleNo;
    private String strComponentName;
    private String strDBName;
    private String strDBType;
    private String strUserInitial;
    private String strPassword;
    private Int32 intUserNo;
    private SIMC theSIMC;
    private Database theConn;
    private Sample theCurrentSample;
    /// <summary>
    /// Set only by PopulateAnalysisObjectGrid; a postback runs Page_Load before RowCommand, so it
    /// is looked up again before the download reads it.
    /// </summary>
    private AssignedAnalysis theAssignedAnl1;
    private LWSIMCServer.UserInfo theUserInfo;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // If the session entry is missing, the cast gives null and the next line throws; the
            // catch logs it and the page renders with an empty label and grid.
            LWPlatform.WebAuthentication objAuth = (LWPlatform.WebAuthentication)Session["authenticateObject"];
            theConn = objAuth.CreateDatabase();
            strDBName = objAuth.DatabaseName.ToString();
            strDBType = objAuth.DatabaseType.ToString();
            strUserInitial = objAuth.UserInitials.ToString();
            strPassword = objAuth.Password.ToString();
            intUserNo = objAuth.UserID;
            theUserInfo = new LWSIMCServer.UserInfo(strUserInitial, strPassword, strDBName, strDBType, intUserNo);

            // A missing SampNo or CompName makes ToString throw, which ends up in the same logging
            // catch.
            strSampleNo = Request["SampNo"].ToString();
            strComponentName = Request["CompName"].ToString();
            theSIMC = (SIMC)Session["SIMCOBJ"];
            // Runs on every request, postbacks included, so the grid is rebound before any row
            // command reads it; a null sample leaves the grid empty.
            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);
            // Any value other than "UserInfo" is treated as an analysis code.
            if (strComponentName == "UserInfo")
            {
                // The sample number comes from the request, so it is HTML-encoded before it goes
                // into the label.
                LblObj.Text = UICommonFunctions.GetI18NString(11724,"Sample No") + " '" + HttpUtility.HtmlEncode(strSampleNo) + "'";
                PopulateSampleObjectGrid(strSampleNo, strComponentName);
            }
            else
            {
                LblObj.Text = UICommonFunctions.GetI18NString(2827,"Analysis Code") + " '" + HttpUtility.HtmlEncode(strComponentName) + "'";
                PopulateAnalysisObjectGrid(strSampleNo, strComponentName);
            }

            Title = UICommonFunctions.GetI18NString(11738,"Objects");
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.One.ToString(), LWPlatform.Error.LOG_TYPE.FRAMEWORK.ToString());
        }
    }

    public void PopulateSampleObjectGrid(String SampNo, String Acode)
    {
        try
        {
            if (theCurrentSample != null)
            {
                // Binding a null source first drops any earlier rows, so an empty result shows an
                // empty grid.
                ObjetsGridView.DataSource = null;
                ObjetsGridView.DataBind();
                DataTable dtTblSampObjs = new DataTable();
                DataColumn Sampnocol = new DataColumn("Analyte");
                DataColumn Descol = new DataColumn("ObjectDescription");
                DataColumn ObjSpeCol = new DataColumn("ObjSpecification");
                DataColumn SampNoCol = new DataColumn("SampleNo");
                dtTblSampObjs.Columns.Add(Sampnocol);
                dtTblSampObjs.Columns.Add(Descol);
                dtTblSampObjs.Columns.Add(ObjSpeCol);
                dtTblSampObjs.Columns.Add(SampNoCol);

                if (theCurrentSample.DocObjects != null)
                {
                    if (theCurrentSample.DocObjects.Count > 0)
                    {
                        for (int intTest = 0; intTest < theCurrentSample.DocObjects.Count; intTest++)
                        {
                            DataRow dr = dtTblSampObjs.NewRow();
                            // Joins code and number, so ACode "PH" with DocumentNumber 3 shows "PH
                            // : 3".
                            dr["Analyte"] = theCurrentSample.DocObjects[intTest].ACode + " : " + theCurrentSample.DocObjects[intTest].DocumentNumber.ToString();
                            dr["ObjectDescription"] = theCurrentSample.DocObjects[intTest].DocumentDescription;
                            dr["ObjSpecification"] = theCurrentSample.DocObjects[intTest].OriginalFileSpecification;
                            dr["SampleNo"] = theCurrentSample.DocObjects[intTest].SampleNo;
                            dtTblSampObjs.Rows.Add(dr);
                        }
                    }
                }
                ObjetsGridView.DataSource = dtTblSampObjs;
                ObjetsGridView.DataBind();
                // Headers are relabelled only when rows were bound, because by default an empty
                // grid has no header row to change.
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
            // Unlike the event handlers, this method rethrows, so Page_Load's catch does the
            // logging.
            throw ex;
        }
    }
 
    public void PopulateAnalysisObjectGrid(String SampNo, String Acode)
    {
        try
        {
            if (theCurrentSample != null)
            {
                // The analysis code is upper-cased but CompName is compared as given, so only an
                // upper-case CompName can match; with duplicates, the first match wins.
                theAssignedAnl1 = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == strComponentName);
                if (theAssignedAnl1 != null)
                {
                    ObjetsGridView.DataSource = null;
                    ObjetsGridView.DataBind();

                    DataTable dtTblSampObjs = new DataTable();
                    DataColumn dccol = new DataColumn("Analyte");
                    DataColumn Descol = new DataColumn("ObjectDescription");
                    DataColumn ObjSpeCol = new DataColumn("ObjSpecification");
                    DataColumn SampNoCol = new DataColumn("SampleNo");
                    dtTblSampObjs.Columns.Add(dccol);
                    dtTblSampObjs.Columns.Add(Descol);
                    dtTblSampObjs.Columns.Add(ObjSpeCol);
                    dtTblSampObjs.Columns.Add(SampNoCol);

                    // A null or empty DocObjects list still binds the empty four-column table.
                    if (theAssignedAnl1.DocObjects != null)
                    {
                        if (theAssignedAnl1.DocObjects.Count > 0)
                        {
                            for (int intTest = 0; intTest < theAssignedAnl1.DocObjects.Count; intTest++)
                            {
                                DataRow dr = dtTblSampObjs.NewRow();
                                dr["Analyte"] = theAssignedAnl1.DocObjects[intTest].ACode + " : " + theAssignedAnl1.DocObjects[intTest].DocumentNumber.ToString();
                                dr["ObjectDescription"] = theAssignedAnl1.DocObjects[intTest].DocumentDescription;
                                dr["ObjSpecification"] = theAssignedAnl1.DocObjects[intTest].OriginalFileSpecification;
                                dr["SampleNo"] = theAssignedAnl1.DocObjects[intTest].SampleNo;
                                dtTblSampObjs.Rows.Add(dr);
                            }
                        }
                    }
                    ObjetsGridView.DataSource = dtTblSampObjs;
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

        catch (Exception ex)
        {
            throw ex;
        }
    }
    #region"GridView Events"
    protected void ObjetsGridView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            // Runs for header, data and footer rows alike.
            for (int i = 0; i < e.Row.Cells.Count; i++)
            {
                e.Row.Cells[i].Wrap = true;
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Cells[0].ToolTip = "Click to Open or Save Object";
                e.Row.Cells[0].HorizontalAlign = HorizontalAlign.Center;
            }
            // Cells 3 and 4 are hidden in every row type, header included; a grid with fewer than
            // five cells throws here and the error is logged.
            e.Row.Cells[3].Visible = false;
            e.Row.Cells[4].Visible = false;
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.One.ToString(), LWPlatform.Error.LOG_TYPE.FRAMEWORK.ToString());
        }
    }
    protected void ObjetsGridView_DataBinding(object sender, EventArgs e)
    {
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {        
    }   
    protected void ObjetsGridView_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            //Save the file to user machine
            byte[] data;
            // One parsed index picks both the grid row and the DocObjects entry at the same
            // position.
            int index = int.Parse(e.CommandArgument.ToString());
            string id = Convert.ToString(((GridView)ObjetsGridView).Rows[index].Cells[1].Text);
            int position = id.LastIndexOf(":") + 1;
            string filepath = ((GridView)ObjetsGridView).Rows[index].Cells[3].Text;
            // For "C:\docs\Report.PDF" the last backslash gives position 8, and the name becomes
            // "report.pdf"; with no backslash, position is 0 and the whole text is kept.
            position = filepath.LastIndexOf(@"\") + 1;
            string selectedFileName = filepath.Substring(position, filepath.Length - position).ToLower();
            // A file name with no dot gives an empty suffix.
            position = selectedFileName.LastIndexOf(".");
            if (position < 0) position = selectedFileName.Length;
            // With "report.pdf" the dot is at 6, so suffix is ".pdf".
            string suffix = selectedFileName.Substring(position, selectedFileName.Length - position).ToLower();
            // Reads the same list the grid was filled from, so the index matches the bound row.
            if (strComponentName == "UserInfo")
            {
                data = theCurrentSample.DocObjects[index].Data;  
            }
            else
            {
                data = theAssignedAnl1.DocObjects[index].Data;
            }
            // Clearing the buffered page output first keeps page markup out of the file body.
            Response.Clear();
            Response.Buffer = true;
            // Drops the dot, so ".pdf" gives "application/pdf"; an empty suffix falls back to
            // "application/octet-stream".
            Response.ContentType = suffix.Length > 0 ? "application/" + suffix.Substring(1, suffix.Length - 1).ToLower() : "application/octet-stream";
            // Sends the file as an attachment under the lower-cased name taken from the stored
            // path.
            Response.AddHeader("content-disposition", "attachment;filename=" + selectedFileName);
            Response.BinaryWrite(data);
            // Ends the response so no page markup is written after the file bytes.
            Response.End();     
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.One.ToString(), LWPlatform.Error.LOG_TYPE.FRAMEWORK.ToString());
        }
    }
    #endregion
    /// <summary>
    /// Runs before Page_Load, so the culture set here applies to the labels and grid text built
    /// later.
    /// </summary>
    protected override void InitializeCulture()
    {
        String langName = (String)Session["CultureName"];
        // A null or empty session value keeps the thread's current cultures.
        if (!String.IsNullOrEmpty(langName))
        {
            // CreateSpecificCulture turns a neutral name such as "fr" into a specific culture,
            // which formatting needs, while the UI culture takes the name as given.
            System.Threading.Thread.CurrentThread.CurrentCulture =
                    System.Globalization.CultureInfo.CreateSpecificCulture(langName);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(langName);
        }
        base.InitializeCulture();
    }
}
