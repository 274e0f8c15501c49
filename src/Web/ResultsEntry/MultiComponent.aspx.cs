/*
 * Runs a results-entry page for one analysis with several components on one sample. The SampNo and
 * CompName request values pick the sample and analysis, and the sample comes from the SIMC object
 * kept in session. On the first request Page_Load copies each analyte's first result into a
 * DataTable keyed by component name, keeps that table in session and binds the grid to it. Every
 * request rebinds from that session table and recolours the result cells. The update-cell postback
 * checks one row against location or analysis specs and writes the violation back into the table,
 * while the save handler copies every grid row into the analytes' results, runs the sample pending
 * calculations and puts SIMC back in session.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Implements IRequiresSessionState so the page can both read and write session state. It reads the
/// authentication and SIMC objects from session and writes the result table and the SIMC object
/// back.
/// </summary>
public class MultiComponent : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected System.Web.UI.ScriptManager ScriptManager1;
    
    /// <summary>
    /// Labels come in pairs. The capitalised Lbl* labels get localised captions in LoadI18NStrings,
    /// and the lower-case lbl* labels get values from the assigned analysis and sample on the first
    /// request.
    /// </summary>
    protected System.Web.UI.WebControls.Label LblAnal;
    
    protected System.Web.UI.WebControls.Label lblAnalysis;
    
    protected System.Web.UI.WebControls.Label LblVal;
    
    protected System.Web.UI.WebControls.Label lblValidated;
    
    protected System.Web.UI.WebControls.Label LblLocCode;
    
    protected System.Web.UI.WebControls.Label lblLocationCode;
    
    protected System.Web.UI.WebControls.Label LblUnit;
    
    protected System.Web.UI.WebControls.Label lblUnits;
    
    protected System.Web.UI.WebControls.Label LblStartdate;
    
    /// <summary>
    /// On save each date box is joined to its time box with a space and parsed in the current
    /// culture. For that reason the calendar extenders are given that culture's short date pattern.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox TxtStartDate;
    
    protected System.Web.UI.WebControls.ImageButton ImageButtonStartDate;
    
    protected AjaxControlToolkit.CalendarExtender calendarButtonExtender;
    
    protected System.Web.UI.WebControls.Label LblStarttime;
    
    protected System.Web.UI.WebControls.TextBox TxtStartTime;
    
    protected System.Web.UI.WebControls.Label LblEnddate;
    
    protected System.Web.UI.WebControls.TextBox TxtEndDate;
    
    protected System.Web.UI.WebControls.ImageButton ImageButtonEndDate;
    
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    
    protected System.Web.UI.WebControls.Label LblEndtime;
    
    protected System.Web.UI.WebControls.TextBox TxtEndTime;
    
    protected System.Web.UI.WebControls.Label LblDilutionfactor;
    
    protected System.Web.UI.WebControls.TextBox TxtDilution;
    
    protected System.Web.UI.WebControls.Label LblAnalyst;
    
    protected System.Web.UI.WebControls.TextBox TxtAnalyst;
    
    /// <summary>
    /// The code reads grid cells by position: Items[0] is the component name, Items[1] the
    /// violation type, Items[2] the result and Items[4] the violation value. This matches the
    /// column order of the DataTable built in Page_Load.
    /// </summary>
    protected Infragistics.Web.UI.GridControls.WebDataGrid multiCompResultGridView;
    
    protected System.Web.UI.WebControls.HiddenField hdnField_ResultEntryPriv;
    
    protected System.Web.UI.WebControls.HiddenField hdnField_ResultChangePriv;
    
    /// <summary>
    /// Holds the row index posted with the updateCellResult click. When it is empty the handler
    /// uses -1, so the row lookup throws and the error is logged.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdnField_updateCellRowIndex;
    
    protected System.Web.UI.WebControls.Button updateCellResult;
    
    protected System.Web.UI.WebControls.Button btnLoadResult;
    
    protected System.Web.UI.WebControls.Button btnClearResults;
    
    protected System.Web.UI.WebControls.Button btnDisplaySOP;

    protected System.Web.UI.WebControls.ImageButton SampleCommentsButton;
    
    protected System.Web.UI.WebControls.ImageButton AnalysisCommentsButton;
    
    protected System.Web.UI.WebControls.ImageButton AnalysisSpecInfoButton;
    
    protected System.Web.UI.WebControls.ImageButton SampleSpecInfoButton;
    
    protected System.Web.UI.WebControls.ImageButton btnValidate;
    
    protected System.Web.UI.WebControls.Button btnPrint;
    
    protected System.Web.UI.WebControls.ImageButton ButtonStoreResults;
    
    protected System.Web.UI.WebControls.ImageButton btnCancel;
    
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// These fields last for one request only, because each request creates a new page instance.
    /// Page_Load refills them from session and the request values before any event handler reads
    /// them.
    /// </summary>
    private string strSampleNo;
    
    private string ComponentName;
    
    private string DBName;
    
    private string DBType;
    
    private string strUserInitial;
    
    private string strPassword;
    
    private string strDataFolderPath;
    
    private int intUserNo;
    
    private LWSIMCServer.SIMC theSIMC;
    
    private string strXML;
    
    private Microsoft.Practices.EnterpriseLibrary.Data.Database theConn;
    
    private LWSIMCServer.Sample theCurrentSample;
    
    /// <summary>
    /// Page_Load sets this only on the first request, so each postback handler looks it up again
    /// from theCurrentSample.
    /// </summary>
    private LWSIMCServer.AssignedAnalysis theAssignedAnalysis;
    
    private LWSIMCServer.UserInfo theUserInfo;
    
    /// <summary>
    /// Typed accessor that casts the context's profile to DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Typed accessor that casts the context's application instance to the site's global_asax
    /// class.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        try {
            // Only on the first request, each image button gets its image from a folder named
            // after Session["SelLanguage"] in upper case. It also gets onmouseover and onmouseout
            // script that swaps between the regular and hover images. A missing language gives an
            // empty folder segment, because Convert.ToString turns null into an empty string.
            if ((this.IsPostBack == false)) {
                // Allocate the value for each image button
                this.AnalysisCommentsButton.ImageUrl = ("../images/" 
                            + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/AnlCommReg.gif"));
                this.AnalysisCommentsButton.Attributes.Add("onmouseover", ("this.src=\'../images/" 
                                + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/AnlCommHov.gif\';")));
                this.AnalysisCommentsButton.Attributes.Add("onmouseout", ("this.src=\'../images/" 
                                + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/AnlCommReg.gif\';")));
                this.SampleCommentsButton.ImageUrl = ("../images/" 
                            + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/SmpCommReg.gif"));
                this.SampleCommentsButton.Attributes.Add("onmouseover", ("this.src=\'../images/" 
                                + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/SmpCommHov.gif\';")));
                this.SampleCommentsButton.Attributes.Add("onmouseout", ("this.src=\'../images/" 
                                + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/SmpCommReg.gif\';")));
                this.AnalysisSpecInfoButton.ImageUrl = ("../images/" 
                            + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/AnlSpecInfoReg.gif"));
                this.AnalysisSpecInfoButton.Attributes.Add("onmouseover", ("this.src=\'../images/" 
                                + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/AnlSpecInfoHov.gif\';")));
                this.AnalysisSpecInfoButton.Attributes.Add("onmouseout", ("this.src=\'../images/" 
                                + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/AnlSpecInfoReg.gif\';")));
                this.SampleSpecInfoButton.ImageUrl = ("../images/" 
                            + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/SmpSpecInfoReg.gif"));
                this.SampleSpecInfoButton.Attributes.Add("onmouseover", ("this.src=\'../images/" 
                                + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/SmpSpecInfoHov.gif\';")));
                this.SampleSpecInfoButton.Attributes.Add("onmouseout", ("this.src=\'../images/" 
                                + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/SmpSpecInfoReg.gif\';")));
                this.ButtonStoreResults.ImageUrl = ("../images/" 
                            + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif"));
                this.ButtonStoreResults.Attributes.Add("onmouseover", ("this.src=\'../images/" 
                                + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/Btn_save_hove.gif\';")));
                this.ButtonStoreResults.Attributes.Add("onmouseout", ("this.src=\'../images/" 
                                + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif\';")));
                this.btnCancel.ImageUrl = ("../images/" 
                            + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif"));
                this.btnCancel.Attributes.Add("onmouseover", ("this.src=\'../images/" 
                                + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif\';")));
                this.btnCancel.Attributes.Add("onmouseout", ("this.src=\'../images/" 
                                + (System.Convert.ToString(this.Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif\';")));
            }
            // Writes the correct format of date and time for null values to the calendar extender
            calendarButtonExtender.Format = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
            // This runs on every request, after InitializeCulture has set the thread culture. The
            // picker then writes dates in the pattern that DateTime.TryParse reads on save.
            CalendarExtender1.Format = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

            LWPlatform.WebAuthentication objWebAuthentication;
            // The authentication object in session supplies the database connection and the user
            // identity. If it is missing, the next line throws, the catch logs the error, and none
            // of the later loading happens.
            objWebAuthentication = ((LWPlatform.WebAuthentication)(this.Session["authenticateObject"]));
            theConn = objWebAuthentication.CreateDatabase();
            DBName = objWebAuthentication.DatabaseName.ToString();
            DBType = objWebAuthentication.DatabaseType.ToString();
            strUserInitial = objWebAuthentication.UserInitials.ToString();
            strPassword = objWebAuthentication.Password.ToString();
            strDataFolderPath = objWebAuthentication.DataPath;
            intUserNo = objWebAuthentication.UserID;
            
            // Catch the session information
            strSampleNo = Request["SampNo"].ToString();
            // Request[...] searches the query string, form, cookies and server variables. If
            // SampNo or CompName is missing, ToString throws before anything is loaded.
            ComponentName = Request["CompName"].ToString();
            theSIMC = ((LWSIMCServer.SIMC)(this.Session["SIMCOBJ"]));
            theUserInfo = theSIMC.TheUserInfo;
            // Every handler works on this sample instance, which is part of the SIMC object kept
            // in session.
            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);
            strXML = theSIMC.SaveAsXML();
            
            // Create data table as data source if it is new post back
            if ((IsPostBack == false)) {
                // Load data
                System.Data.DataTable dtResult = new System.Data.DataTable("ResultMC");

                // Column order matters: other code reads and writes these columns by position,
                // using 1 for Violation and 4 for ViolationValue.
                System.Data.DataColumn ComponentNameColumn = new System.Data.DataColumn("Component Name");
                System.Data.DataColumn ViolationColumn = new System.Data.DataColumn("Violation");
                System.Data.DataColumn ResultColumn = new System.Data.DataColumn("Result");
                System.Data.DataColumn MDLColumn = new System.Data.DataColumn("MDL");
                System.Data.DataColumn ViolationValueColumn = new System.Data.DataColumn("ViolationValue");

                dtResult.Columns.Add(ComponentNameColumn);
                dtResult.Columns.Add(ViolationColumn);
                dtResult.Columns.Add(ResultColumn);
                dtResult.Columns.Add(MDLColumn);
                dtResult.Columns.Add(ViolationValueColumn);

                System.Data.DataColumn[] pk = { ComponentNameColumn };

                // The primary key on component name lets updateCellResult find a row with
                // Rows.Find. A duplicate analyte name makes Rows.Add throw a ConstraintException,
                // which is caught below, so Session.Add is skipped.
                dtResult.PrimaryKey = pk;

                // Only the analysis code is upper-cased, so a match needs CompName to arrive in
                // upper case. If nothing matches, the labels stay empty and an empty table is
                // still stored.
                theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => (theAnl1.AnalysisCode.ToUpper() == ComponentName));

                if (theAssignedAnalysis != null) {
                    lblAnalysis.Text = theAssignedAnalysis.AnalysisName;
                    lblLocationCode.Text = theCurrentSample.LocCode;
                    // Validated shows Yes for any non-empty Validator. Units are then taken from
                    // the first analyte, so an analysis with no analytes throws here and the catch
                    // logs it.
                    if (string.IsNullOrEmpty(theAssignedAnalysis.Validator)) {
                        lblValidated.Text = "No";
                    }
                    else {
                        lblValidated.Text = "Yes";
                    }

                    //Load units for analysis
                    lblUnits.Text = theAssignedAnalysis.Analytes[0].AnlUnit;

                    //Load start date and start time         
                    if (theAssignedAnalysis.ASDate == LWSIMCServer.SIMC.minDate) {
                        // A stored date equal to SIMC.minDate counts as no date, so the current
                        // date and time are shown instead. Saving later writes whatever the boxes
                        // hold to the analysis.
                        TxtStartDate.Text = System.DateTime.Now.ToShortDateString();
                        TxtStartTime.Text = System.DateTime.Now.ToShortTimeString();
                    }
                    else {
                        TxtStartDate.Text = theAssignedAnalysis.ASDate.ToShortDateString();
                        TxtStartTime.Text = theAssignedAnalysis.ASDate.ToShortTimeString();
                    }

                    //Load end date and end time
                    if (theAssignedAnalysis.AEDate == LWSIMCServer.SIMC.minDate) {
                        // End date and time follow the same minDate rule as the start pair.
                        TxtEndDate.Text = System.DateTime.Now.ToShortDateString();
                        TxtEndTime.Text = System.DateTime.Now.ToShortTimeString();
                    }
                    else {
                        TxtEndDate.Text = theAssignedAnalysis.AEDate.ToShortDateString();
                        TxtEndTime.Text = theAssignedAnalysis.AEDate.ToShortTimeString();
                    }

                    //Load analysts for analysis
                    if (theAssignedAnalysis.Analytes[0].Results.Count > 0)
                        TxtAnalyst.Text = theAssignedAnalysis.Analyst.ToUpper();
                    else
                        TxtAnalyst.Text = strUserInitial.ToUpper();

                    // The analyst box shows the stored analyst when the first analyte has any
                    // result, and otherwise the signed-in user's initials. Each analyte then
                    // becomes one row. Name and MDL are always filled; violation type, result and
                    // violation value come from its first result only when it has one, so analytes
                    // without results show blank cells.
                    for (int i = 0; (i <= (theAssignedAnalysis.Analytes.Count - 1)); i++) {
                        System.Data.DataRow newAnalyteResult = dtResult.NewRow();

                        newAnalyteResult[ComponentNameColumn] = theAssignedAnalysis.Analytes[i].AnalyteName;
                        if (theAssignedAnalysis.Analytes[i].Results.Count > 0) {
                            newAnalyteResult[ViolationColumn] = theAssignedAnalysis.Analytes[i].Results[0].VIOLType;
                            newAnalyteResult[ResultColumn] = theAssignedAnalysis.Analytes[i].Results[0].Result;
                            newAnalyteResult[ViolationValueColumn] = theAssignedAnalysis.Analytes[i].Results[0].VIOLValue;
                        }
                        newAnalyteResult[MDLColumn] = theAssignedAnalysis.Analytes[i].AnlMDL;

                        //Add analyte's result to result table
                        dtResult.Rows.Add(newAnalyteResult);
                    }
                }

                // Session keeps the table across postbacks. The grid is rebound from it on every
                // request, and updateCellResult writes its changes back to it.
                Session.Add("MCResultDataTable", dtResult);

                //Display I18N
                foreach (Infragistics.Web.UI.GridControls.GridField col in multiCompResultGridView.Columns) {
                    // Each grid header is localised using the column's key.
                    col.Header.Text = UICommonFunctions.GetI18NString(col.Key);
                }
            }

            if (Session["MCResultDataTable"] != null) {
                // This runs on every request, postbacks included. The grid is therefore bound from
                // the session table before any click handler runs in the same request.
                multiCompResultGridView.DataSource = ((System.Data.DataTable)(Session["MCResultDataTable"]));
                multiCompResultGridView.DataBind();

                // Colouring is applied after each bind, so the result cells carry classes that
                // match the bound violation types.
                SettingColorToGrid();
            }
            
            LoadI18NStrings();

            //Load User Privilege
            if (!IsPostBack) {
                // Privileges are checked once and stored as text in hidden fields on the page.
                SampleDialogueClass objPrivilege = new SampleDialogueClass(theConn);

                this.hdnField_ResultEntryPriv.Value = objPrivilege.IsUserPrivileged("RESULTENTER", intUserNo).ToString();
                this.hdnField_ResultChangePriv.Value = objPrivilege.IsUserPrivileged("RESULTCHANGE", intUserNo).ToString();
            }
        }
        catch (System.Exception ex) {
        // Every failure in Page_Load is logged through LWErrorHandler and then swallowed. The page
        // still renders with whatever was filled in before the throw.
        LWPlatform.Error.SECURITY_LEVEL level;
        level = LWPlatform.Error.SECURITY_LEVEL.ANONYMOUS;
        LWPlatform.Error.LOG_TYPE type;
        type = LWPlatform.Error.LOG_TYPE.SYSTEM;
        LWPlatform.LWErrorHandler.LogErrorToDB(ex, level.ToString(), type.ToString());
        }
    }

    protected void ButtonStoreResults_Click(object sender, System.EventArgs e) {
        try {
            // This is the text saved for blank result cells. It stays empty when the MCND setting
            // has no row, becomes "Not detected" when that row's SYSMGRVAL is empty, and otherwise
            // takes that value.
            string strLLOQConstant = "";
            System.Data.DataTable dtSysMgrSettings = LWBusinessLayer.SysMgrSettings.GetSysMgrValueBySYSMGROPT(this.theConn, "MCND");

            if (dtSysMgrSettings != null && dtSysMgrSettings.Rows.Count > 0) {
                strLLOQConstant = string.IsNullOrEmpty(dtSysMgrSettings.Rows[0]["SYSMGRVAL"].ToString()) ? "Not detected" : dtSysMgrSettings.Rows[0]["SYSMGRVAL"].ToString();
                dtSysMgrSettings = null;
            }

            // Looked up again because the field is only set on the first request.
            theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => (theAnl1.AnalysisCode.ToUpper() == ComponentName));

            // Paging is turned off while the grid rows are walked and turned back on after the
            // loop.
            multiCompResultGridView.Behaviors.Paging.Enabled = false;

            //update result data for analytes
            LWSIMCServer.ComponentAnalyte theCAnl;
            for (int i = 0; i < multiCompResultGridView.Rows.Count; i++) {
                // Grid rows are matched to analytes by name, with both sides upper-cased. A row
                // with no matching analyte is skipped.
                theCAnl = theAssignedAnalysis.Analytes.FirstOrDefault(theCAnl1 => (theCAnl1.AnalyteName.ToUpper() == multiCompResultGridView.Rows[i].Items[0].Value.ToString().ToUpper()));
                if (theCAnl != null) {
                    // Session["STDRESULTS"] maps entered text to the text that is stored. It is
                    // only consulted for non-numeric entries, so if it is missing, only a
                    // non-numeric result makes this throw.
                    Dictionary<string, string> stdResultsFromActiveStdCmpCode = (Dictionary<string, string>)Session["STDRESULTS"];

                    // There are results reported for the component
                    if (theCAnl.Results.Count > 0) {
                        if (multiCompResultGridView.Rows[i].Items[2].Value != null && multiCompResultGridView.Rows[i].Items[2].Value.ToString().Trim() != "") {
                            string resultExact = multiCompResultGridView.Rows[i].Items[2].Value.ToString();
                            decimal val;
                            // In an en-US culture, "0.25" and "1E-3" parse as decimals and are
                            // stored as typed. A word that is a key in the dictionary does not
                            // parse and is replaced by its mapped value. Text that neither parses
                            // nor is a key is stored unchanged.
                            if (Decimal.TryParse(resultExact, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out val) == false
                                 && stdResultsFromActiveStdCmpCode.ContainsKey(resultExact)) {
                                resultExact = stdResultsFromActiveStdCmpCode[resultExact];
                            }

                            // Only the analyte's first result is overwritten; any further results
                            // are left as they are.
                            theCAnl.Results[0].Result = resultExact;
                            theCAnl.Results[0].RModDate = DateTime.Now;
                            theCAnl.Results[0].RModUser = strUserInitial;
                            // Convert.ToInt32 turns a null violation cell into 0, and 0 takes the
                            // else branch below.
                            theCAnl.Results[0].VIOLType = System.Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value);

                            // With a violation, the value, user and date are recorded. Without
                            // one, only VIOLDate is reset to minDate, so the earlier VIOLValue and
                            // VIOLUser stay in place.
                            if (System.Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value) > 0) {
                                theCAnl.Results[0].VIOLValue = System.Convert.ToString(multiCompResultGridView.Rows[i].Items[4].Value);
                                theCAnl.Results[0].VIOLUser = strUserInitial;
                                theCAnl.Results[0].VIOLDate = System.DateTime.Now;
                            }
                            else {
                                theCAnl.Results[0].VIOLDate = LWSIMCServer.SIMC.minDate;
                            }

                            theCAnl.Results[0].Analyst = TxtAnalyst.Text;
                        }
                        else {
                            // A blank result cell stores the MCND text and gets the same violation
                            // handling as a filled cell.
                            theCAnl.Results[0].Result = strLLOQConstant;
                            theCAnl.Results[0].RModDate = DateTime.Now;
                            theCAnl.Results[0].RModUser = strUserInitial;
                            theCAnl.Results[0].VIOLType = System.Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value);

                            if (System.Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value) > 0) {
                                theCAnl.Results[0].VIOLValue = System.Convert.ToString(multiCompResultGridView.Rows[i].Items[4].Value);
                                theCAnl.Results[0].VIOLUser = strUserInitial;
                                theCAnl.Results[0].VIOLDate = System.DateTime.Now;
                            }
                            else {
                                theCAnl.Results[0].VIOLDate = LWSIMCServer.SIMC.minDate;
                            }

                            theCAnl.Results[0].Analyst = TxtAnalyst.Text;
                        }
                        // Any stored edit marks the analysis as started.
                        theAssignedAnalysis.Status = LWSIMCServer.AnalysisStatus.AN_STARTED;
                    }
                    else {
                        // The analyte has no result yet, so a new ComponentResult is built. Its
                        // Analyst is set only when the cell holds a value.
                        LWSIMCServer.ComponentResult newCResult = new LWSIMCServer.ComponentResult(theUserInfo, theConn);

                        if (multiCompResultGridView.Rows[i].Items[2].Value != null && multiCompResultGridView.Rows[i].Items[2].Value.ToString().Trim() != "") {
                            string resultExact = multiCompResultGridView.Rows[i].Items[2].Value.ToString();
                            decimal val;
                            if (Decimal.TryParse(resultExact, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out val) == false
                                 && stdResultsFromActiveStdCmpCode.ContainsKey(resultExact)) {
                                resultExact = stdResultsFromActiveStdCmpCode[resultExact];
                            }

                            newCResult.Result = resultExact;
                            newCResult.Analyst = TxtAnalyst.Text;
                            theAssignedAnalysis.Status = LWSIMCServer.AnalysisStatus.AN_STARTED;
                        }
                        else {
                            newCResult.Result = strLLOQConstant;
                            theAssignedAnalysis.Status = LWSIMCServer.AnalysisStatus.AN_STARTED;
                        }
                        newCResult.Result2 = "";

                        // Add new result

                        theCAnl.Results.Add(newCResult);

                        // This branch runs only when Results was empty, so the result just added
                        // is Results[0]. Unlike the update branch, its RModDate is set to minDate
                        // rather than to the current time.
                        theCAnl.Results[0].RModDate = LWSIMCServer.SIMC.minDate;
                        theCAnl.Results[0].VIOLType = System.Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value);

                        if (System.Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value) > 0) {
                            theCAnl.Results[0].VIOLValue = System.Convert.ToString(multiCompResultGridView.Rows[i].Items[4].Value);
                            theCAnl.Results[0].VIOLUser = strUserInitial;
                            theCAnl.Results[0].VIOLDate = System.DateTime.Now;
                        }
                        else {
                            theCAnl.Results[0].VIOLDate = LWSIMCServer.SIMC.minDate;
                        }
                    }
                }
            }

            multiCompResultGridView.Behaviors.Paging.Enabled = true;

            // The analyst typed in the box applies to the whole analysis as well as to each
            // updated result.
            theAssignedAnalysis.Analyst = TxtAnalyst.Text;

            // update start date and start time         
            string sSDate = TxtStartDate.Text + " " + TxtStartTime.Text;
            string sEDate = TxtEndDate.Text + " " + TxtEndTime.Text;
            DateTime dtCheckResult;
            // Both pairs are parsed with the current culture. If a pair does not parse, the stored
            // date is kept as it was, not cleared.
            if (DateTime.TryParse(sSDate, out dtCheckResult))
                theAssignedAnalysis.ASDate = System.Convert.ToDateTime(sSDate);
            if (DateTime.TryParse(sEDate, out dtCheckResult))
                theAssignedAnalysis.AEDate = System.Convert.ToDateTime(sEDate);
            
            LWSIMCServer.ResultSpec theResultSpec = new LWSIMCServer.ResultSpec(theUserInfo, theConn);

            LWCalculationEngine.LWCalculation mycalculation;
            // PerformSamplePendingCalcs returns a sample, which replaces theCurrentSample at the
            // same index in the sample group. The group kept in session then holds the returned
            // sample.
            mycalculation = new LWCalculationEngine.LWCalculation(theUserInfo, theConn, strDataFolderPath, theUserInfo.UserFolderPath);

            //Perform Sample Pending specs
            theSIMC.SampGroup.Samps[theSIMC.SampGroup.Samps.IndexOf(theCurrentSample)] = mycalculation.PerformSamplePendingCalcs(theCurrentSample, theAssignedAnalysis.AnalysisCode);

            // Writing SIMC back to session is what lets later requests see the saved results. A
            // startup call to the client function SaveClickOccur is then registered.
            Session["SIMCOBJ"] = theSIMC;
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "SaveClickOccur();", true);
        }
        catch (System.Exception ex) {
            LWPlatform.Error.SECURITY_LEVEL level;
            level = LWPlatform.Error.SECURITY_LEVEL.ANONYMOUS;
            LWPlatform.Error.LOG_TYPE type;
            type = LWPlatform.Error.LOG_TYPE.SYSTEM;
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, level.ToString(), type.ToString());
        }
    }
    
    protected void SampleCommentsButton_Click(object sender, System.EventArgs e) {
        try {
            // Opens the sample comments dialog with the encoded sample number. The Test value ends
            // with the browser's current time in milliseconds, so each opening uses a different
            // URL.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", ("openModalDialog(\'SampleComments.aspx?SampNo=" 
                            + (EncodeQueryValueForScript(strSampleNo) + ("&Test= RS\' + (new Date()).getTime() ,\'RS\',\'dialogHeight: 180px; dialogWidth: 370px; edge: Raised" +
                            "; center: Yes; resizable: No; status: No;dialogLeft:300;dialogTop:250\')"))), true);
        }
        catch (System.Exception ex) {
            LWPlatform.Error.SECURITY_LEVEL level;
            level = LWPlatform.Error.SECURITY_LEVEL.ANONYMOUS;
            LWPlatform.Error.LOG_TYPE type;
            type = LWPlatform.Error.LOG_TYPE.SYSTEM;
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, level.ToString(), type.ToString());
        }
    }
    
    protected void AnalysisCommentsButton_Click(object sender, System.EventArgs e) {
        try {
            // Same pattern as the sample comments button, passing both CompName and SampNo, each
            // encoded.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", ("openModalDialog(\'AnalysisComments.aspx?CompName=" 
                            + (EncodeQueryValueForScript(ComponentName) 
                            + ("&SampNo=" 
                            + (EncodeQueryValueForScript(strSampleNo) + ("&Test= RS\' + (new Date()).getTime() ,\'RS\',\'dialogHeight: 201px; dialogWidth: 38" +
                            "0px; edge: Raised; center: Yes; resizable: No; status: No;dialogLeft:300;dialogTo" +
                            "p:250\')"))))), true);
        }
        catch (System.Exception ex) {
            LWPlatform.Error.SECURITY_LEVEL level;
            level = LWPlatform.Error.SECURITY_LEVEL.ANONYMOUS;
            LWPlatform.Error.LOG_TYPE type;
            type = LWPlatform.Error.LOG_TYPE.SYSTEM;
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, level.ToString(), type.ToString());
        }
    }
    
    protected void SampleSpecInfoButton_Click(object sender, System.EventArgs e) {
        try {
            string strAnl = "_SAMPLE_";
            // The acode value is the fixed text _SAMPLE_, so only the sample number needs
            // encoding. This dialog is larger and is given no position.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", ("openModalDialog(\'../WebExplorer/LWSpecInfo.aspx?acode=" + (strAnl + (("&SampNo=" + (EncodeQueryValueForScript(strSampleNo) + ("&Test= RS\' + (new Date()).getTime() ,\'RS\',\'dialogHeight: 640px; dialogWidth: 900px; edge:" +
                            " Raised; center: Yes; resizable: No; status: No\')")))))), true);
            }
        catch (System.Exception ex) {
            LWPlatform.Error.SECURITY_LEVEL level;
            level = LWPlatform.Error.SECURITY_LEVEL.ANONYMOUS;
            LWPlatform.Error.LOG_TYPE type;
            type = LWPlatform.Error.LOG_TYPE.SYSTEM;
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, level.ToString(), type.ToString());
            }
    }
    
    private static string EncodeQueryValueForScript(string value) {
        // URL-encodes first, so the value cannot add query parameters ("A&B" becomes "A%26B"). It
        // then JavaScript-string-encodes the result, so the value cannot close the single-quoted
        // literal it is placed in.
        return System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpUtility.UrlEncode(value));
    }
    
    protected void AnalysisSpecInfoButton_Click(object sender, System.EventArgs e) {}
    
    protected void btnValidate_Click(object sender, System.EventArgs e) {}
    
    private void SettingColorToGrid() {
        try {
            // For using status severity
            if (System.Convert.ToBoolean(Session["USE_62_PLATFORM"])) {
                for (int i = 0; (i < multiCompResultGridView.Rows.Count); i++) {
                    // Each row's violation type is looked up as a spec, and its Severity letter
                    // picks the class of the result cell: H is crimson, M is yellow, and L or
                    // anything else is white. A new ValidateSampleSpecs is created for each row.
                    ElroVel.ValidateSampleSpecs theSpec = new ElroVel.ValidateSampleSpecs(theConn);
                    ElroVel.Spec specNameandSeverity =
                            theSpec.GetSpecNameAndSeverity(System.Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value));

                    switch (specNameandSeverity.Severity.ToUpper()) {
                        case "L":
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_White";
                            break;
                        case "H":
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_Crimson";
                            break;
                        case "M":
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_Yellow";
                            break;
                        default:
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_White";
                            break;
                    }
                }
            }
            else {
                for (int i = 0; (i < multiCompResultGridView.Rows.Count); i++) {
                    // Without the flag, the violation number itself picks the colour: 1 and 5 are
                    // crimson, 2 and 4 are yellow, and 0, an empty cell or any other number is
                    // white.
                    int iVIOLTYPE = multiCompResultGridView.Rows[i].Items[1].Value != null
                                            ? System.Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value)
                                            : 0;
                    switch (iVIOLTYPE) {
                        case 0:
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_White";
                            break;
                        case 1:
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_Crimson";
                            break;
                        case 5:
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_Crimson";
                            break;
                        case 2:
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_Yellow";
                            break;
                        case 4:
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_Yellow";
                            break;
                        default:
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_White";
                            break;
                    }
                }
            }
        }
        catch (System.Exception ex) {
            // An exception stops colouring at the row that failed. It is logged, and the rows
            // after it keep the classes they were bound with.
            LWPlatform.Error.SECURITY_LEVEL level;
            level = LWPlatform.Error.SECURITY_LEVEL.ANONYMOUS;
            LWPlatform.Error.LOG_TYPE type;
            type = LWPlatform.Error.LOG_TYPE.SYSTEM;
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, level.ToString(), type.ToString());
        }
    }
    
    private void LoadI18NStrings() {
        try
        {
            LWPlatform.Localize locSys = new LWPlatform.Localize();
            // A missing SelLanguageId becomes 0. Each caption comes from GetLocalText, called with
            // that id, a numeric text key and an English text.
            int userLangId = Convert.ToInt32(Session["SelLanguageId"]);
            LblAnal.Text = locSys.GetLocalText(userLangId, 11427, "Analysis");
            LblVal.Text = locSys.GetLocalText(userLangId, 12283, "Validated");
            LblLocCode.Text = locSys.GetLocalText(userLangId, 11589, "Location Code");
            LblUnit.Text = locSys.GetLocalText(userLangId, 10991, "Units");
            LblStartdate.Text = locSys.GetLocalText(userLangId, 11974, "Start date");
            LblStarttime.Text = locSys.GetLocalText(userLangId, 12286, "Start time");
            LblEnddate.Text = locSys.GetLocalText(userLangId, 12287, "End date");
            LblEndtime.Text = locSys.GetLocalText(userLangId, 12288, "End time");
            LblDilutionfactor.Text = locSys.GetLocalText(userLangId, 12211, "Dilution factor");
            LblAnalyst.Text = locSys.GetLocalText(userLangId, 11878, "Analyst");
        }
        catch (System.Exception ex)
        {
            LWPlatform.Error.SECURITY_LEVEL level;
            level = LWPlatform.Error.SECURITY_LEVEL.ANONYMOUS;
            LWPlatform.Error.LOG_TYPE type;
            type = LWPlatform.Error.LOG_TYPE.SYSTEM;
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, level.ToString(), type.ToString());
        }
    }
    
    protected override void InitializeCulture() {
        // ASP.NET calls this before Page_Load. The session culture name sets the thread culture
        // used on this page for date patterns, date display and number parsing. With no name set,
        // the thread keeps its default culture.
        string cultureName = ((string)(this.Session["CultureName"]));

        if (!string.IsNullOrEmpty(cultureName)) {
            // CreateSpecificCulture accepts a neutral name and returns a specific culture for
            // formatting, while the UI culture takes the name exactly as given.
            System.Threading.Thread.CurrentThread.CurrentCulture =
                System.Globalization.CultureInfo.CreateSpecificCulture(cultureName);
            System.Threading.Thread.CurrentThread.CurrentUICulture =
                new System.Globalization.CultureInfo(cultureName);
        }

        base.InitializeCulture();
    }
    private void LogErrorToDB(System.Exception ex, string strSQL) {
        // Without a signed-in user name the user is sent to the login page. Response.Redirect ends
        // the response by throwing ThreadAbortException.
        if ((this.Session["UserName"] == null)) {
            this.Response.Redirect("../Login.aspx");
            return;
        }
        LWPlatform.WebAuthentication objWebAuthentication;
        objWebAuthentication = ((LWPlatform.WebAuthentication)(this.Session["authenticateObject"]));
        Microsoft.Practices.EnterpriseLibrary.Data.Database theConn;
        // This local connection hides the field of the same name and serves only the error
        // hand-off.
        theConn = objWebAuthentication.CreateDatabase();

        // The command text is attached to the exception under LASTSQL. An existing non-null
        // LASTSQL value is kept, not replaced.
        if (!string.IsNullOrEmpty(strSQL)) {
            if (ex.Data.Contains("LASTSQL") == false) {
                ex.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, objWebAuthentication.DatabaseType));
            }
            else {
                if (ex.Data["LASTSQL"] == null) {
                    ex.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, objWebAuthentication.DatabaseType);
                }
            }
        }

        LWBusinessLayer.WebExceptionHandler newException;
        // The hand-off is building a WebExceptionHandler from the exception, the connection, the
        // LWWebTop name and the authentication object. Nothing else is done with the instance
        // here.
        newException = new LWBusinessLayer.WebExceptionHandler(ex, theConn, "LWWebTop", "", "", objWebAuthentication);
    }
    protected void updateCellResult_Click(object sender, System.EventArgs e) {
        string strSQL = string.Empty;
        try {
            // An empty hidden field gives -1, and Rows[-1] then throws into the catch below.
            int irow = !string.IsNullOrEmpty(hdnField_updateCellRowIndex.Value) ? System.Convert.ToInt32(hdnField_updateCellRowIndex.Value) : -1;
            // The result column is fixed at position 2.
            int icol = 2;

            string analyteName = System.Convert.ToString(multiCompResultGridView.Rows[irow].Items[0].Value);                       
            string AnalysisName = ComponentName;

            int iViolation = 0;

            string ViolationValue = "";
            
            // If no analysis matches CompName, the handler does nothing.
            theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => (theAnl1.AnalysisCode.ToUpper() == ComponentName));

            if (theAssignedAnalysis != null) {
                ElroVel.Result newResult = null;

                string sANALYSISCODE = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theAssignedAnalysis.AnalysisCode);
                string sANALYSISNAME = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theAssignedAnalysis.AnalysisName);

                string sLocCode = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theCurrentSample.LocCode);

                // BuildParameterName gives each placeholder the prefix the database type expects,
                // and the values are bound as parameters below.
                strSQL = " SELECT * FROM RESULTSPECS "
                       + " WHERE OBJECTID=" + theConn.BuildParameterName("OBJECTID") +
                             " AND ANALYSISCODE=" + theConn.BuildParameterName("ANALYSISCODE") +
                             " AND ANALYTENAME = " + theConn.BuildParameterName("ANALYTENAME");

                System.Data.Common.DbCommand specCommand = theConn.GetSqlStringCommand(strSQL);
                theConn.AddInParameter(specCommand, "OBJECTID", System.Data.DbType.String, theCurrentSample.LocCode);
                theConn.AddInParameter(specCommand, "ANALYSISCODE", System.Data.DbType.String, theAssignedAnalysis.AnalysisCode);
                theConn.AddInParameter(specCommand, "ANALYTENAME", System.Data.DbType.String, analyteName);

                // ExecuteScalar returns the first column of the first matching row, or null when
                // no row matches. A RESULTSPECS row for this location, analysis and analyte
                // selects LocationSpecs with the location code as SAMPNO. Otherwise AnalysisSpecs
                // is used with SAMPNO set to ANALYSIS.
                object objID = theConn.ExecuteScalar(specCommand);
                if (objID != null) {
                    newResult = new ElroVel.Result();
                    ElroVel.LocationSpecs theLocationSpec = new ElroVel.LocationSpecs(this.theConn);

                    // ACODE takes the CompName request value, and RESULT takes the grid cell's
                    // text, which is empty when the cell is null.
                    newResult.ACODE = AnalysisName;
                    newResult.ANALYTE = analyteName;
                    newResult.SAMPNO = sLocCode;
                    newResult.RESULT = System.Convert.ToString(multiCompResultGridView.Rows[irow].Items[icol].Value);
                    theLocationSpec.TheResultList.Add(newResult);

                    iViolation = 0;
                    // Violation data is taken only when Validate returns true. Otherwise the row
                    // is written back with type 0 and an empty value.
                    if (theLocationSpec.Validate()) {
                        ViolationValue = theLocationSpec.TheResultList[0].VIOLVALUE;
                        iViolation = theLocationSpec.TheResultList[0].VIOLTYPE;
                        string strSeverity = theLocationSpec.TheResultList[0].EnumSeverity.ToString();
                    }
                }
                else {
                    newResult = new ElroVel.Result();
                    ElroVel.AnalysisSpecs theLocationSpec = new ElroVel.AnalysisSpecs(this.theConn);

                    newResult.ACODE = AnalysisName;
                    newResult.ANALYTE = analyteName;
                    newResult.SAMPNO = "ANALYSIS";
                    newResult.RESULT = System.Convert.ToString(multiCompResultGridView.Rows[irow].Items[icol].Value);
                    theLocationSpec.TheResultList.Add(newResult);

                    iViolation = 0;
                    // Same rule for analysis-level specs: a false Validate leaves type 0 and an
                    // empty violation value.
                    if (theLocationSpec.Validate()) {
                        ViolationValue = theLocationSpec.TheResultList[0].VIOLVALUE;
                        iViolation = theLocationSpec.TheResultList[0].VIOLTYPE;
                        string strSeverity = theLocationSpec.TheResultList[0].EnumSeverity.ToString();
                    }
                }

                // HasDataSource is true here because Page_Load bound the grid from the session
                // table earlier in this request. Only the Violation and ViolationValue columns
                // change before the table is stored, rebound and recoloured. Rows.Find returns
                // null for an unknown name, which throws and is logged.
                if (multiCompResultGridView.HasDataSource) {
                    System.Data.DataTable table = (multiCompResultGridView.DataSource as System.Data.DataTable);

                    System.Data.DataRow editedRow = table.Rows.Find(analyteName);
                    editedRow[1] = iViolation;
                    editedRow[4] = ViolationValue;

                    this.Session["MCResultDataTable"] = table;

                    multiCompResultGridView.DataSource = table;                    
                    multiCompResultGridView.DataBind();

                    SettingColorToGrid();
                }
            }
        }
        catch (System.Exception ex) {
            // The logged error carries the spec query text under LASTSQL when the failure came
            // after it was built.
            LogErrorToDB(ex, strSQL);
        }
    }
    protected void multiCompResultGridView_PageIndexChanged(object sender, Infragistics.Web.UI.GridControls.PagingEventArgs e) {
        // Recolours after a page change so the result cells of the rows now shown get their
        // classes.
        SettingColorToGrid();
    }
}
