/*
 * Shows and edits the comment for one location code and sample number in a popup page. On first
 * load it reads LocCode and SNo from the query string into ViewState. It then looks for a matching
 * row in the session DataTable "DTLocAnalComments". If there is no row, FillComment builds sample
 * XML through SampleLoginService, loads it into a SIMC object and shows the first comment. The
 * close button writes the text box back into that session table, creating the table or row when
 * missing, then registers a script that closes the window.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using WSLService;
using LWPlatform;
using LWSIMCServer;
using System.Threading;
using System.Globalization;

public partial class ResultsEntry_MultiSampleComments : System.Web.UI.Page
{
    #region variables

    private string strSampleComments;
    /// <summary>
    /// Holds the session table for this request, with string columns SNo, LocCode and Comments,
    /// keyed by the SNo and LocCode pair.
    /// </summary>
    private DataTable DTLocAnalComments;

    #endregion
    // setting selected culture to current thread
    protected override void InitializeCulture()
    {
        //Getting culture info from session
        string cultureName = (string)Session["CultureName"];
        // When the session has no culture name, the thread keeps its default culture.
        if (!String.IsNullOrEmpty(cultureName))
        {
            //Setting current culture info to thread               
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(cultureName);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureName);
        }
        //Initializing the page culture 
        base.InitializeCulture();
    }
    /// <summary>
    /// Loads the comments based on the loc cde 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                // Image paths come from the upper-cased session language; a missing value yields
                // an empty folder segment.
                btnClose.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif";
                btnClose.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok.gif';");
                btnClose.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif';");

                ViewState["SelectedLocCode"] = Convert.ToString(Request.QueryString["LocCode"]);
                // A missing SNo converts to 0, while a non-numeric one throws and is logged by the
                // catch below.
                ViewState["SNo"] = Convert.ToInt32(Request.QueryString["SNo"]);
                this.Title = UICommonFunctions.GetI18NString(12502, "Comments for location code ") + Convert.ToString(ViewState["SelectedLocCode"]); 

                if (Session["DTLocAnalComments"] != null)
                {
                    this.DTLocAnalComments = Session["DTLocAnalComments"] as DataTable;
                    // Single quotes in the location code are doubled so the filter expression
                    // parses, e.g. O'B becomes 'O''B'; SNo is compared as text.
                    DataRow[] Comments = this.DTLocAnalComments.Select(" SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" + Convert.ToString(ViewState["SelectedLocCode"]).Replace("'", "''") + "'");

                    // With no saved row for this pair, the comment is fetched from the server
                    // instead.
                    if ((Comments.Length <= 0))
                    {
                        this.FillComment();
                    }
                    else
                    {
                        SampleCommentsTextBox.Text = Convert.ToString( Comments[0]["Comments"]);
                    }
                }
                else
                {
                    this.FillComment();
                }
            }
            // Runs on postbacks as well as the first load, so the 1024-character limit is always
            // set on the text box.
            SampleCommentsTextBox.MaxLength = 1024;
        }

        catch (Exception ex)
        {
            // Errors are only logged, so the page still renders with whatever was set before the
            // failure.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(), LWPlatform.Error.LOG_TYPE.WEB.ToString());
        }
    }

    /// <summary>
    /// Create an xml structure for the selected sample
    /// Load the xml to SIMC
    /// Retrieve sample comments
    /// </summary>
    private void FillComment()
    {
        try
        {
            SampleLoginService sampService = new SampleLoginService();
            LWPlatform.WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
            //creating SIMC object from user info
            SIMC objSIMC = new SIMC(authenticateObject.UserInitials, 
                                    authenticateObject.DatabaseName, 
                                    authenticateObject.DatabaseType, 
                                    authenticateObject.CreateDatabase());
            objSIMC.TheUserInfo.DataFolderPath = authenticateObject.DataPath;

            // The location code is upper-cased for the XML request, while the session key keeps
            // its original case.
            string SampXML = sampService.CreateSampleXML(Convert.ToString(ViewState["SelectedLocCode"]).ToUpper(), 
                                                        authenticateObject.UserInitials, 
                                                        authenticateObject.Password,
                                                        authenticateObject.DatabaseName, 
                                                        authenticateObject.DatabaseType, 
                                                        authenticateObject.UserID, 
                                                        authenticateObject.ConnectionString);
            objSIMC.SampGroup.LoadFromXML(SampXML);

            // Only the first comment of the first sample is used, with an empty string when that
            // sample has no comments. An empty sample list would throw here.
            strSampleComments = objSIMC.SampGroup.Samps[0].TheComments.Count > 0 ? objSIMC.SampGroup.Samps[0].TheComments[0].TheComment : string.Empty;
            SampleCommentsTextBox.Text = strSampleComments;
        }
        catch
        {
            // Rethrows so that Page_Load's handler logs the error.
            throw;
        }
    }

    /// <summary>
    /// Close the popup page on clicking close button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnClose_Click(object sender, EventArgs e)
    {
        try
        {
            DataColumn dataCol;
            // The first save in a session creates the table with its three string columns.
            if (Session["DTLocAnalComments"] == null)
            {
                DTLocAnalComments = new DataTable();
                dataCol = new DataColumn("SNo", typeof(string));
                DTLocAnalComments.Columns.Add(dataCol);

                dataCol = new DataColumn("LocCode", typeof(string));
                DTLocAnalComments.Columns.Add(dataCol);

                dataCol = new DataColumn("Comments", typeof(string));
                DTLocAnalComments.Columns.Add(dataCol);

            }
            else
            {
                DTLocAnalComments = Session["DTLocAnalComments"] as DataTable;
            }

            // Uses the same filter as Page_Load, so the row that is read there is the row that
            // gets updated here.
            DataRow[] Srchrslt = DTLocAnalComments.Select(" SNo = '" + Convert.ToString(ViewState["SNo"]) + "' AND LocCode = '" + Convert.ToString(ViewState["SelectedLocCode"]).Replace("'", "''") + "'");
            DataRow dataRow;
            // Adds a row for a new pair; otherwise it overwrites the first match, so repeated
            // saves do not add duplicate rows.
            if (Srchrslt.Length <= 0)
            {
                dataRow = DTLocAnalComments.NewRow();
                dataRow["SNo"] = Convert.ToString(ViewState["SNo"]);
                dataRow["LocCode"] = Convert.ToString(ViewState["SelectedLocCode"]);
                dataRow["Comments"] = SampleCommentsTextBox.Text;
                DTLocAnalComments.Rows.Add(dataRow);
            }
            else
            {
                Srchrslt[0]["Comments"] = SampleCommentsTextBox.Text;
            }

            // Stores the table back, which is needed when it was newly created.
            Session["DTLocAnalComments"] = DTLocAnalComments;

            /* Close window */
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "CloseWindow();", true);
        }
        catch (Exception ex)
        {
            // If an exception reaches this handler, the close script is never registered and the
            // popup stays open.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(), LWPlatform.Error.LOG_TYPE.WEB.ToString());
        }
    }
}
