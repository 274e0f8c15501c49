/*
 * Builds and saves the result-entry grid for a set of samples on the result entry page. Page_Load
 * checks the session user and page privilege and wires the dialog and sub-window events on every
 * request. On first load it also resets the shared SIMC and calculation repositories, reads audit
 * configuration into ViewState, and caches the round-off engine and standard-result picklist in
 * Session. FinalAnlList merges a template's tests, expanding '#' study-group entries through
 * DistributeStudyGroupAnl, with the analyses already on the chosen samples. btnSave_Click copies
 * grid values into the SIMC held in Session, advances analysis and sample statuses and rounds
 * results, then either saves directly or opens the audit dialog, whose OK handler finishes the
 * save.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;


using LWSIMCServer;
using LWBusinessLayer;
using LWPlatform;
using LWCalculationEngine;
using ElroVel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWRoundOff;
using ResultSpecs = LWSIMCServer.ResultSpecs;


public partial class Result_ResultEntry : System.Web.UI.Page
{
    /// <summary>
    /// Fill the distinct final list of tests and analyses
    /// </summary>
    /// <param name="theSIMC"></param>
    /// <param name="sampleArray"></param>
    /// <param name="strTemplateName"></param>
    /// <returns></returns>
    private List<string> FinalAnlList(SIMC theSIMC, List<string> sampleArray, string strTemplateName)
    {
        // Defaults to true, so a template with no AddUnselectedTests attribute still appends the
        // samples' own analyses.
        bool AddUnselTest = true;

        try
        {
            // Check if Addunselect Analysis is spcified as yes in Template
            ResultTemplateClass objResultTemplateClass = new ResultTemplateClass();
            // SampleAnalysis is a page field rebuilt on each call; it ends up holding only the
            // analysis codes that came from the samples rather than from the template.
            SampleAnalysis = new List<string>();
            List<string> TemplateTestlist = new List<string>();
            // Test codes as listed in the template's XML under TemplateTest/TestCode, in template
            // order; that order becomes the start of the returned list.
            TemplateTestlist = objResultTemplateClass.GetItemCodesFromXML(DBName, DBType, strTemplateName, "TemplateTest", "TestCode");

            List<string> FinalList = new List<string>();
            List<string> parentAttributeList = new List<string>();
            parentAttributeList = objResultTemplateClass.GetParentAttributesFromXML(DBName, DBType, strTemplateName, "AddUnselectedTests");
            // Each attribute value overwrites the flag, so only the last entry counts: values Yes,
            // No give false, while No, Yes give true.
            for (int pa = 0; pa < parentAttributeList.Count; pa++)
            {
                if (parentAttributeList[pa].ToString() == "Yes")
                {
                    AddUnselTest = true;
                }
                else
                {
                    AddUnselTest = false;
                }
            }
            for (int i = 0; i < TemplateTestlist.Count; i++)
            {
                // Entries already in the list are skipped so each code appears once; codes are
                // compared exactly, including case.
                if (!FinalList.Contains(TemplateTestlist[i].ToString()))
                {
                    List<string> AnalysisList = new List<string>();
                    // A leading '#' marks a study group; it is replaced by its member analyses,
                    // and the group code itself never enters the list.
                    if (TemplateTestlist[i].ToString().Substring(0, 1) == "#")
                    {
                        AnalysisList = DistributeStudyGroupAnl(TemplateTestlist[i].ToString());
                        for (int j = 0; j < AnalysisList.Count; j++)
                        {
                            // Members are deduplicated one by one, so two groups that share
                            // analysis A contribute A only at its first position.
                            if (!FinalList.Contains(AnalysisList[j].ToString()))
                            {
                                FinalList.Add(AnalysisList[j].ToString());
                            }
                        }
                    }
                    else
                    {
                        FinalList.Add(TemplateTestlist[i].ToString());
                    }
                }
            }
            // Sample analyses are appended after every template entry, so with template T1, T2 and
            // a sample carrying T2 and X the result is T1, T2, X, and only X goes into
            // SampleAnalysis.
            if (AddUnselTest)
            {
                //Loop through All the samples
                for (int i = 0; i < theSIMC.SampGroup.Samps.Count; i++)
                {
                    // Only samples whose SampNo is in sampleArray contribute; the other samples in
                    // the SIMC sample group are ignored.
                    if (sampleArray.Contains(theSIMC.SampGroup.Samps[i].SampNo))
                    {
                        for (int j = 0; j < theSIMC.SampGroup.Samps[i].Analyses.Count; j++)
                        {
                            if (!FinalList.Contains(theSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode))
                            {
                                FinalList.Add(theSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode);
                                SampleAnalysis.Add(theSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode);
                            }
                        }
                    }
                }
            }
            return FinalList;
        }
        catch (Exception ex)
        {
            // Any failure is passed on to the caller; nothing is logged here.
            throw ex;
        }
    }

    /// <summary>
    /// Distribute Anslyses for SG
    /// </summary>
    /// <param name="SGName"></param>
    /// <returns></returns>
    private List<string> DistributeStudyGroupAnl(string SGName)
    {
        try
        {
            List<string> ListSG = new List<string>();
            ResultTemplateClass objResultTemplateClass = new ResultTemplateClass();
            // The first column of the first table holds the analysis codes belonging to the study
            // group name passed in, with the '#' prefix included.
            DataSet dsAnl = objResultTemplateClass.PopulateSGAnalysisData(DBName, DBType, SGName);
            // A null data set or an empty first table yields an empty list, so FinalAnlList adds
            // nothing for that group.
            if (dsAnl != null && dsAnl.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dsAnl.Tables[0].Rows.Count; i++)
                {
                    ListSG.Add(dsAnl.Tables[0].Rows[i][0].ToString());
                }
            }
            return ListSG;

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #region Page_Load
    /*
    *<summary>
    * To Load the page and populate the data in the corresponding contros when needed
    * Perform actions when Page load event get triggered
    * </summary>
    *<param name="sender"></param> - Represents which control triggered the event 
    *<param name="e"></param> - EventHandller for the selected control
     *<returns></returns> Null
    */
    protected void Page_Load(object sender, EventArgs e)
    {

        try
        {
            // Without a logged-in user name in Session, the request is redirected to the login
            // page and none of the setup below runs.
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                ConfigurationSettings objConfigurationSetting = ConfigurationSettings.getInstance();
                // The privilege check uses this fixed, upper-cased page path, not the request URL.
                String strCurPage = "/ResultsEntry/ResultEntry.aspx".ToUpperInvariant();
                bool check = objConfigurationSetting.CheckPrivileges(strCurPage);
                if (!check)
                {
                    Response.Redirect("~/LWPages/Home.aspx");
                }
                showHelp();
                // The authentication object stored in Session supplies the database connection and
                // the user fields read further down, and theConn is recreated on every request.
                // The sub-window events below are wired on every request because handlers added in
                // code do not persist across postbacks, and all five route to
                // DetailResultEntryWindow_ButtonClicked.
                theWebAuthentication = (WebAuthentication)this.Session["authenticateObject"];
                theConn =  theWebAuthentication.CreateDatabase();

                //UC_DetailResultEntry 
                DetailResultEntryWindow.ButtonClicked += new ButtonClicked(DetailResultEntryWindow_ButtonClicked); //Subscribing to the EnterResultButtonClicked Event of the Perform_Results UserControl
                //Naratives
                NarrativeTextWindow.ButtonClicked += new NarrativeClicked(DetailResultEntryWindow_ButtonClicked);
                //MultiComponent
                MultiComponentWindow.ButtonClicked += new MultyComponentClicked(DetailResultEntryWindow_ButtonClicked);
                //StandardResult
                    StandardResultsWindow.ButtonClicked += new StandardResultClicked(DetailResultEntryWindow_ButtonClicked);
                //sample info
                SampleInfoWindow.ButtonClicked += new SampleInfoClicked(DetailResultEntryWindow_ButtonClicked);

                // This block runs on first load only: shared repositories, localized button
                // images, session and ViewState keys, audit settings and cached engines are set
                // here and then reused on postbacks.
                if (!IsPostBack)
                {
                    // The singleton SIMC and calculation repositories are cleared on entry;
                    // btnSave_Click clears them again in its finally block.
                    SIMCDataRepository.Instance().ResetSIMCDataRepository();
                    CalculationDataRepository.Instance().ResetCalculationDataRepository();
                    // Button images are chosen per language by upper-casing Session SelLanguage
                    // into the folder name, so 'en' gives ../images/EN/Btn_save_Reg.gif, and the
                    // hover swaps are done client-side.
                    btnSave.ImageUrl = "../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/Btn_save_Reg.gif";
                    btnSave.Attributes.Add("onmouseover", "this.src='../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/Btn_save_hove.gif';");
                    btnSave.Attributes.Add("onmouseout", "this.src='../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/Btn_save_Reg.gif';");

                    btnCancel.ImageUrl = "../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/Cancel1_Reg.gif";
                    btnCancel.Attributes.Add("onmouseover", "this.src='../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/Cancel1_Hov.gif';");
                    btnCancel.Attributes.Add("onmouseout", "this.src='../images/" + (Convert.ToString(Session["SelLanguage"])).ToUpper() + "/Cancel1_Reg.gif';");
                    this.ViewState["ComponentType"] = null;

                    this.ViewState["Is_Audit_Trail_Required"] = null;
                    this.ViewState["Is_Audit_From_Null_Transaction"] = null;

                    // These Session keys carry detail-entry and audit state between requests;
                    // clearing them on first load starts the page without values left from a
                    // previous use.
                    Session["AuditReason"] = null;
                    Session["RowIndex"] = null;
                    Session["ColumnIndex"] = null;
                    Session["ResultValue"] = null;
                    Session["Detail_Analyst"] = null;
                    Session["Detail_StartDate"] = null;
                    Session["Detail_StartTime"] = null;
                    Session["Detail_EndDate"] = null;
                    Session["Detail_EndTime"] = null;


                    bool Is_Audit_Trail_Required = false;
                    bool Is_Audit_from_Null = false;

                    string objectName = "SAMPLE|ANALYSIS";

                    // Reads whether changes to SAMPLE|ANALYSIS objects need an audit trail, along
                    // with the null-transaction setting; btnSave_Click reads the first flag back
                    // from ViewState to decide whether to show the audit dialog.
                    LWBusinessLayer.BusinessAuditMgmt.CheckConfig(objectName, theConn, out Is_Audit_Trail_Required, out Is_Audit_from_Null);
                    this.ViewState["Is_Audit_Trail_Required"] = Is_Audit_Trail_Required;
                    this.ViewState["Is_Audit_From_Null_Transaction"] = Is_Audit_from_Null;

                    //RoundOff Calculation
                    theRoundOffCalculation = new LWRoundOffCalculation(theConn);
                    // Stored in Session so that later postbacks, including btnSave_Click, reuse
                    // this round-off engine.
                    Session["LWRoundOffEngine"] = theRoundOffCalculation;

                    //for StdResults
                    standardResults = new Dictionary<string, string>();
                    // standardResults must exist before this call, which fills it from the
                    // RLTCODES picklist; the dictionary is then shared through Session STDRESULTS.
                    FillStandardResultPicklist();
                    Session["STDRESULTS"] = standardResults;
                    // Save stays disabled until SampleDialogue1_EnterButtonClicked produces at
                    // least one grid row.
                    btnSave.Enabled = false;
                }
                // The sample dialog events are wired on every request, outside the first-load
                // block, so their handlers fire on postbacks too.
                SampleDialogueForResult1.EnterButtonClicked += new EventHandler(SampleDialogue1_EnterButtonClicked); //Subscribing to the EnterButtonClicked Event of the SampleDialogue UserControl
                SampleDialogueForResult1.CancelButtonClicked += new EventHandler(SampleDialogue1_CancelButtonClicked); //Subscribing to the CancelButtonClicked Event of the SampleDialogue UserControl
                Session["PageName"] = "Result Entry";
                Session["MainMenu"] = "Results Entry";
                //Get the DBName and DBType from the Session Object

                DBName = theWebAuthentication.DatabaseName.ToString();
                // These fields are refreshed from the authentication object on every request
                // because page fields do not survive postbacks; FinalAnlList and
                // DistributeStudyGroupAnl read DBName and DBType set here.
                DBType = theWebAuthentication.DatabaseType.ToString();
                strUserInitial = theWebAuthentication.UserInitials.ToString();
                strPassword = theWebAuthentication.Password.ToString();
                strDataFolderPath = theWebAuthentication.DataPath;
                intUserNo = theWebAuthentication.UserID;
                // A non-empty HiddenField3 (btnSave_Click sets it to 3 before opening the audit
                // dialog) makes the grid rebuild from the template name, sample list and SIMC kept
                // in Session.
                if (HiddenField3.Value != "")
                {
                    List<string> lstSamples = (List<string>)Session["SampleList"];

                    theSIMC = null;
                    // The working SIMC is reread from Session SIMCOBJ, the same object that
                    // btnSave_Click edits and stores back.
                    theSIMC = (SIMC)Session["SIMCOBJ"];
                    PopulateResultGrid(Convert.ToString(Session["TemplateName"]), lstSamples, theSIMC);
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "TabsDivClick3('B2');", true);
                    // When both position fields are set, they are emptied after the rebuild.
                    if (!String.IsNullOrEmpty(HRowPos.Value) && !String.IsNullOrEmpty(HColPos.Value))
                    {
                        HRowPos.Value = String.Empty;
                        HColPos.Value = String.Empty;
                    }
                }
                else
                {
                    // Otherwise, only the frozen columns are re-added, and only if a cached result
                    // table exists in Session.
                    if (Session["ResultDataTable"] != null)
                    {
                        AddingFrozenColumns(Session["ResultDataTable"] as DataTable);
                    }
                }

                // Wired on every request, like the other dialog events, so the audit dialog's
                // answer reaches AuditDialogWindow_ButtonClicked.
                AuditTrailDialogWindow.ButtonClicked += new EventHandler(AuditDialogWindow_ButtonClicked);

                if (!IsPostBack)
                {
                    // Loading first time the I18N strings related to this screen
                   
                    this.LoadI18NStrings();
                                        
                    // Each menu label is looked up by number with an English fallback; the array
                    // is kept in Session so the menu can be rebound on every request without new
                    // lookups.
                    string[] menus = { 
                                     I18N.GetLocalText(1197, "Enter or Load Results"),
                                     I18N.GetLocalText(1144, "Standard Results"),
                                     I18N.GetLocalText(1141, "Add Analysis to Sample"),
                                     I18N.GetLocalText(12507, "Load Objects"),
                                     I18N.GetLocalText(1032, "Sample Info"),
                                     I18N.GetLocalText(1157, "Fill pending single comp results for Sample"),
                                     I18N.GetLocalText(995, "Analysis Info"),
                                     I18N.GetLocalText(11776, "Validate"),
                                     I18N.GetLocalText(11432, "Calculation")
                                     };
                    this.Session["WebMenuItems"] = menus;
                    SampleDialogueClass objsample = new SampleDialogueClass(theConn);
                    
                    // The RESULTENTER and RESULTCHANGE privileges are written as 'true' or 'false'
                    // into hidden fields, together with a localized refusal message, for use in
                    // the browser.
                    HfRESULTENTER.Value = Convert.ToString(objsample.IsUserPrivileged("RESULTENTER", intUserNo)).ToLower();
                    HfRESULTCHANGE.Value = Convert.ToString(objsample.IsUserPrivileged("RESULTCHANGE", intUserNo)).ToLower();
                    HfMessage.Value = UICommonFunctions.GetI18NString(11891, "Insufficient privilege");
                    
                }

                // refresh the I18N values
                if (this.Session["WebMenuItems"] != null)
                {
                    // The menu is cleared and rebound from the Session array on every request.
                    WebDataMenuFRA.Items.Clear();
                    WebDataMenuFRA.DataSource = this.Session["WebMenuItems"] as String[];
                    WebDataMenuFRA.DataBind();
                } 

            }
        }
        catch (Exception ae)
        {
            // Any failure in page setup is logged to the database instead of being rethrown.
            LogErrorToDB(ae,"");
        }

    }
    #endregion Page_Load
    /// <summary>
    /// Loads the standard result codes into the standardResults field; in the shown code it is
    /// called only during first load.
    /// </summary>
    private void FillStandardResultPicklist()
    {
        StringBuilder strSQL = new StringBuilder();
        try
        {
            // Picklist item 0 is excluded; every other RLTCODES row maps its item code to its
            // description.
            strSQL.Append("SELECT PLITEM, PLDESCR FROM PICKLISTS WHERE PLNAME='RLTCODES' AND PLITEM != '0'");
            using (IDataReader dr = theConn.ExecuteReader(CommandType.Text, strSQL.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        // Dictionary.Add throws on a repeated item code, and the catch below
                        // rethrows that exception with the query attached.
                        standardResults.Add(Convert.ToString(dr[0]), Convert.ToString(dr[1]));
                    }
                    dr.Close();
                }
            }
        }
        catch (Exception ex)
        {
            // The SQL text is attached under LASTSQL unless a non-null value is already there, so
            // a query recorded deeper in the call keeps precedence; the exception is then
            // rethrown.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", strSQL.ToString());
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = strSQL.ToString();
                }
            }
            throw ex;
        }
    }
    private void AuditDialogWindow_ButtonClicked(object sender, EventArgs e)
    {
        try
        {
            // Session DialogResult OK resumes the save that opened the dialog, chosen by the
            // ViewState ComponentType: S goes through PerformResultOperations, and M (set by
            // btnSave_Click) goes through SaveResults with true; any other type does nothing.
            if ((string)this.Session["DialogResult"] == "OK")
            {
                switch (Convert.ToString(this.ViewState["ComponentType"]))
                {
                    case "S":
                        PerformResultOperations(true, true);
                        break;
                    case "M":
                        SaveResults(true);
                        break;
                }
            }
            else
            {
                // When the dialog is not confirmed, the grid is refilled with the edited data and
                // nothing is saved.
                fillresultgridWithEditedData();
            }
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "aaaa", "TabsDivClick3('B2');", true);
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex,"");
        }
    }

    private void SampleDialogue1_EnterButtonClicked(object sender, EventArgs e)
    {
        try
        {
            isEnter = true;
            // The save button is enabled only if filling the grid produced at least one row.
            fillresultgrid();
            if (gridSampleRes.Rows.Count > 0)
            {
                btnSave.Enabled = true;
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "aaaa", "TabsDivClick3('B2');", true);
            }
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex,"");
        }
    }
    /// <summary>
    /// Save results to DB
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // OldSIMC_New holds the SIMC as loaded and SIMCOBJ holds the copy being edited; both
            // are needed later so that ChkAuditDialogShow can compare them.
            SIMC origSIMC = (SIMC)Session["OldSIMC_New"];
            SIMC modSIMC = (SIMC)Session["SIMCOBJ"];
            // A missing NumberOfSamples or MaxValue session key makes this line throw, and the
            // catch below only logs the error.
            int noSamples = Convert.ToInt32(Session["NumberOfSamples"].ToString());
            int maxAnlsCount = Convert.ToInt32(Session["MaxValue"].ToString());
            // k is the grid row where the current sample's block of rows starts.
            int k = Convert.ToInt32(System.Convert.ToInt32(0));

            // With no samples nothing is written, though the finally block still resets the
            // repositories.
            if (noSamples < 1)
            {
                return;
            }
            // The grid has maxAnlsCount consecutive rows per sample, in sample order; with
            // maxAnlsCount 3, sample 0 uses rows 0-2 and sample 1 uses rows 3-5, so the row read
            // is var = k + j.
            for (int i = 0; i < noSamples; i++)
            {
                for (int j = 0; j < maxAnlsCount; j++)
                {
                    int var = k + j;
                    // Columns from index 3 are analysis columns keyed by analysis code; column 2
                    // holds the label of each non-first row.
                    for (int cell = 3; cell < gridSampleRes.Columns.Count; cell++)
                    {
                        //To set the status for Samples default
                        if (j == 0)
                        {
                            // Row 0 of each block holds the result values; columns whose key
                            // starts with #, $, ! or @ are not plain analyses and are skipped.
                            for (int y = 0; y < modSIMC.SampGroup.Samps[i].Analyses.Count; y++)
                            {
                                if (modSIMC.SampGroup.Samps[i].Analyses[y].AnalysisCode.ToString() == gridSampleRes.Columns[cell].Key && !gridSampleRes.Columns[cell].Key.StartsWith("#") && !gridSampleRes.Columns[cell].Key.StartsWith("$") && !gridSampleRes.Columns[cell].Key.StartsWith("!") && !gridSampleRes.Columns[cell].Key.StartsWith("@"))
                                {
                                    // Only the first analyte of the analysis takes the grid value;
                                    // analyses with no analytes are left alone.
                                    if (modSIMC.SampGroup.Samps[i].Analyses[y].Analytes.Count > 0)
                                    {
                                        UserInfo userInfo = modSIMC.TheUserInfo;
                                        ResultSpecs resultspecs = new ResultSpecs(userInfo, theConn);
                                        ResultSpec resultspec = new ResultSpec(userInfo, theConn);
                                        resultspec.NumValue1 = 0;
                                        resultspec.NumValue2 = 0;
                                        resultspec.SpecName = "";
                                        resultspec.SpecType = "";
                                        resultspec.TextValue = "";
                                        // If a result already exists and the cell is filled, only
                                        // the status moves to started; the existing result value
                                        // is not replaced here.
                                        if (modSIMC.SampGroup.Samps[i].Analyses[y].Analytes[0].Results.Count > 0 && !(string.IsNullOrEmpty(Convert.ToString(gridSampleRes.Rows[var].Items[cell].Value))))
                                        {
                                            // User-assigned analyses keep that status whatever is
                                            // typed.
                                            if (modSIMC.SampGroup.Samps[i].Analyses[y].Status != AnalysisStatus.AN_USERASSIGNED)
                                            {
                                                modSIMC.SampGroup.Samps[i].Analyses[y].Status = AnalysisStatus.AN_STARTED;
                                            }
                                        }
                                        else
                                        {
                                            // With no existing result, a non-empty cell creates
                                            // the first result with the current user's initials
                                            // and current timestamps; an empty or null cell adds
                                            // nothing.
                                            if (!(gridSampleRes.Rows[var].Items[cell].Value == null) && !(string.IsNullOrEmpty(Convert.ToString(gridSampleRes.Rows[var].Items[cell].Value))))
                                            {
                                                modSIMC.SampGroup.Samps[i].Analyses[y].Analytes[0].Results.Add((Convert.ToString(gridSampleRes.Rows[var].Items[cell].Value)), "", "", "", 0, "", DateTime.Now, "", 0, DateTime.Now, "", 0, "",
                                               DateTime.Now, DateTime.Now, strUserInitial, "", "", "", "", "", "REPL_001", resultspecs,
                                               userInfo);
                                                if (modSIMC.SampGroup.Samps[i].Analyses[y].Status != AnalysisStatus.AN_USERASSIGNED)
                                                {
                                                    modSIMC.SampGroup.Samps[i].Analyses[y].Status = AnalysisStatus.AN_STARTED;
                                                }
                                                // The start and end dates are both stamped with the
                                                // save time when the first result is created.
                                                modSIMC.SampGroup.Samps[i].Analyses[y].ASDate = DateTime.Now;
                                                modSIMC.SampGroup.Samps[i].Analyses[y].AEDate = DateTime.Now;
                                            }
                                        }
                                    }
                                }
                            } //For Loop
                        }
                        else
                        {
                            for (int y = 0; y < modSIMC.SampGroup.Samps[i].Analyses.Count; y++)
                            {
                                if (modSIMC.SampGroup.Samps[i].Analyses[y].AnalysisCode.ToString() == gridSampleRes.Columns[cell].Key && !gridSampleRes.Columns[cell].Key.StartsWith("#") && !gridSampleRes.Columns[cell].Key.StartsWith("@"))
                                {
                                    //Read Others Info
                                    if ((gridSampleRes.Rows[var].Items[2].Value) != null)
                                    {
                                        switch ((gridSampleRes.Rows[var].Items[2].Value).ToString())
                                        {

                                            case "Analysis start date":
                                                break;

                                            case "Analysis start time":
                                                break;

                                            case "Analysis end date":
                                                break;

                                            case "Analysis end time":
                                                break;

                                            case "Analysis MDL":
                                                break;

                                            case "Analysis due date (RO)":
                                                break;

                                            case "Analyst assigned to (RO)":
                                                break;

                                            case "Instruments assigned to(RO)":
                                                break;

                                            case "PAM reporting limit (RO)":
                                                break;

                                            case "Validated indicator(RO)":
                                                break;

                                            case "Analyst initials":
                                                break;

                                            case "Dilution factor":
                                                break;

                                            case "Method PQL":
                                                break;

                                            case "PAM dilution factor":
                                                break;

                                            case "Qualifier":
                                                break;

                                            case "Secondary result":
                                                break;
                                        }
                                    }
                                }
                            }//For Loop
                        }
                    }
                }
                // After all rows of this sample have been read, k moves to the start of the next
                // sample's block.
                k += maxAnlsCount;
                //Setting Status to all samples -Starts
                theCurrentSample = modSIMC.SampGroup.Samps[i];
                // A sample advances only when none of its analyses is still non-started and its
                // status is I.
                bool pendingFound = false;
                for (int y = 0; y < theCurrentSample.Analyses.Count; y++)
                {
                    if (theCurrentSample.Analyses[y].Status == AnalysisStatus.AN_NONSTARTED)
                    {
                        pendingFound = true;
                        break;
                    }
                }
                if (!pendingFound && theCurrentSample.SStatus == "I")
                {
                    theCurrentSample.SStatus = "C";
                    if (!theCurrentSample.DoVal)
                    {
                        theCurrentSample.SStatus = "V";
                        if (string.IsNullOrEmpty(theCurrentSample.RepName) && theCurrentSample.RepCopies < 1
                            && !theCurrentSample.DCopy)
                        {
                            theCurrentSample.SStatus = "R";
                            if (!theCurrentSample.DoInv)
                            {
                                theCurrentSample.SStatus = "B";
                            }
                        }
                    }
                }
                //Setting Status to all samples -Ends
                //Roundoff and formatting of results is placed here ..  this way need not execute on every keypress
                theRoundOffCalculation = (LWRoundOffCalculation)this.Session["LWRoundOffEngine"];
                // Rounding runs once per sample at save time, and only when the Session engine
                // exists and its defaults ask for manual results to be rounded.
                if ((theRoundOffCalculation != null) && theRoundOffCalculation.TheRoundOffDefaults.ROUND_MANUAL_RESULTS)
                {
                    for (int z = 0; z < theCurrentSample.Analyses.Count; z++)
                    {
                        for (int v = 0; v < theCurrentSample.Analyses[z].Analytes.Count; v++)
                        {
                            // Analytes without results are skipped, and only the first result of
                            // each analyte is formatted.
                            if (theCurrentSample.Analyses[z].Analytes[v].Results.Count == 0)
                            {
                                continue;
                            }
                            // The result's MDL and PQL are passed under the keys RMDL and RPQL as
                            // reference values for the formatting.
                            Dictionary<string, string> customRefDictArray = new Dictionary<string, string>();
                            customRefDictArray.Add("RMDL", theCurrentSample.Analyses[z].Analytes[v].Results[0].MDL);
                            customRefDictArray.Add("RPQL", theCurrentSample.Analyses[z].Analytes[v].Results[0].PQL);
                            string strFormattedResult = Convert.ToString(theCurrentSample.Analyses[z].Analytes[v].Results[0].Result); //This value will be overwritten after formatting
                            // User-assigned analyses keep the value as entered; that same value is
                            // written back unchanged.
                            if (theCurrentSample.Analyses[z].Status != AnalysisStatus.AN_USERASSIGNED)
                            {
                                strFormattedResult = theRoundOffCalculation.GetFormattedResult(theCurrentSample.Analyses[z].AnalysisCode, theCurrentSample.Analyses[z].Analytes[v].AnalyteName, strFormattedResult, customRefDictArray);
                            }
                            theCurrentSample.Analyses[z].Analytes[v].Results[0].Result = strFormattedResult;
                            customRefDictArray = null;
                        }
                    }
                }
            }//Sample Loop
            // Both SIMCs go back into Session so that the audit dialog handler and SaveResults
            // work on the updated copy.
            Session["OldSIMC_New"] = origSIMC;
            Session["SIMCOBJ"] = modSIMC;
            if (Convert.ToBoolean(this.ViewState["Is_Audit_Trail_Required"]))
            {
                // With audit trail on, ChkAuditDialogShow compares the loaded and edited SIMCs.
                // The dialog opens only when it returns true; otherwise the save runs at once and
                // a success alert is shown.
                if (ChkAuditDialogShow(origSIMC, modSIMC))
                {
                        //To get the Audit Reason Setting from Config
                        int Is_PreReason_Allow = AuditTrailDialogWindow.GetAuditReasonSetting("ALLOW_PREVIOUS_REASON");
                        int Is_CustomReason_Allow = AuditTrailDialogWindow.GetAuditReasonSetting("ALLOW_CUSTOM_REASON");
                        // If neither a previous nor a custom reason is allowed, no audit reason
                        // can be given, so the save stops here with an alert.
                        if (Is_PreReason_Allow == 0 && Is_CustomReason_Allow == 0)
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information",
                                  "alert('" + UICommonFunctions.GetI18NString(12372, "Results can not be saved.") +
                                  UICommonFunctions.GetI18NString(12391, "Please set Audit Trail reason configuration.") + "');",
                                   true);
                            return;
                        }

                        // HiddenField3 makes the next Page_Load rebuild the grid, and
                        // ComponentType M makes AuditDialogWindow_ButtonClicked finish with
                        // SaveResults(true) when the user confirms.
                        HiddenField3.Value = "3";
                        AuditTrailDialogWindow.ComponentType = "M";
                        this.ViewState["ComponentType"] = "M";
                        AuditTrailDialogWindow.ObjectType = "SAMPLE|ANALYSIS";
                        // The dialog is given lstSortedMultiCompAuditResultList as its
                        // multi-component list and is cleared before it is displayed.
                        AuditTrailDialogWindow.MultiComponentList = lstSortedMultiCompAuditResultList;
                        AuditTrailDialogWindow.ClearControls();
                        AuditTrailDialogWindow.Display();
                    }
                else
                {
                    SaveResults(false);
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information",
"alert('" + UICommonFunctions.GetI18NString(12134, "Record saved successfully") + "');",
true);
                }

            }
            else
            {
                // Without audit trail, the save runs at once with no confirmation alert.
                SaveResults(false);
            }
            ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "<script type='text/javascript'>TabsDivClick3('B2');</script>", true);
        }
        catch (Exception ex)
        {
            // Errors are logged at SIMC security level as technical errors and are not rethrown.
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.SIMC.ToString(), LWPlatform.Error.LOG_TYPE.TECHNICAL.ToString());
        }
        finally
        {
            // The shared repositories are cleared on every exit from the method, including the
            // early returns and after errors.
            SIMCDataRepository.Instance().ResetSIMCDataRepository();
            CalculationDataRepository.Instance().ResetCalculationDataRepository();
        }
    }
}
