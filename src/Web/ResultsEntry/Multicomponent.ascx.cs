/*
 * Shows and stores the results for each component (analyte) of one assigned analysis on one sample
 * held in the session's SIMC object. DisplayWindow builds a DataTable with one row per analyte,
 * keeps it in Session["MCResultDataTable"] and binds it to the grid. Page_Load rebinds that
 * session table on each request so the grid rows exist when later event handlers read them.
 * updateCellResult_Click checks one edited result against specs and writes the violation back into
 * the session table, while ButtonStoreResults_Click copies the grid into the analyte result
 * objects, runs pending calculations and puts the SIMC back in session. Save and cancel both end
 * by raising ButtonClicked, with true or false, so the host control can react.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;
using LWBusinessLayer;
using Infragistics.Web.UI;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using LWSIMCServer;
using ElroVel;
using LWCalculationEngine;
using Localize = LWPlatform.Localize;

public partial class ResultsEntry_MultiComponent : System.Web.UI.UserControl
{
    #region ResultsMainWindow Variables/Structures/Properties
    /// <summary>
    /// Page state is not kept in these fields between requests: each entry point (DisplayWindow,
    /// the store, cell-update and colouring handlers) refills what it needs from Session before
    /// using it.
    /// </summary>
    string strSampleNo;
    /// <summary>
    /// Filled from the WebAuthentication object and the session keys "SampNo" and "CompName";
    /// ComponentName is the analysis code used to pick the assigned analysis from the sample.
    /// </summary>
    string  ComponentName, DBName, DBType, strUserInitial, strPassword, strDataFolderPath ;
    int intUserNo ;
    SIMC theSIMC;

    string strXML ;

    /// <summary>
    /// A new Database object is created from the session's WebAuthentication in each handler, and
    /// SettingColorToGrid overwrites it as well, so it must not be relied on to hold state between
    /// calls.
    /// </summary>
    Database theConn;
    /// <summary>
    /// Looked up by sample number from the SIMC sample group; it is the object whose analyses and
    /// analyte results are read and changed here.
    /// </summary>
    Sample theCurrentSample;
    AssignedAnalysis theAssignedAnalysis;
    UserInfo theUserInfo;


    #endregion


    #region Page level Procedures


    /// <summary>
    /// The first-load block builds every button image path from Session["SelLanguage"] upper-cased,
    /// so "en" gives "../images/EN/AnlCommReg.gif", and swaps to the hover image with client-side
    /// onmouseover and onmouseout attributes. Any exception is logged to the database and
    /// swallowed, so the page still renders.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                AnalysisCommentsButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/AnlCommReg.gif";
                AnalysisCommentsButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/AnlCommHov.gif';");
                AnalysisCommentsButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/AnlCommReg.gif';");

                SampleCommentsButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpCommReg.gif";
                SampleCommentsButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpCommHov.gif';");
                SampleCommentsButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpCommReg.gif';");

                AnalysisSpecInfoButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/AnlSpecInfoReg.gif";
                AnalysisSpecInfoButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/AnlSpecInfoHov.gif';");
                AnalysisSpecInfoButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/AnlSpecInfoReg.gif';");

                SampleSpecInfoButton.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpSpecInfoReg.gif";
                SampleSpecInfoButton.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpSpecInfoHov.gif';");
                SampleSpecInfoButton.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/SmpSpecInfoReg.gif';");

            
                ButtonStoreResults.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif";
                ButtonStoreResults.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_hove.gif';");
                ButtonStoreResults.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif';");

                btnCancel.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                btnCancel.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
                btnCancel.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");
            }

            // This rebinding sits outside the IsPostBack check on purpose: on a postback the grid
            // rows are restored from the session table here, before the click handlers index into
            // multiCompResultGridView.Rows. A missing or empty table leaves the grid unbound.
            if (Session["MCResultDataTable"] != null)
            {
                if (((DataTable)Session["MCResultDataTable"]).Rows.Count > 0)
                {
                    multiCompResultGridView.DataSource = (DataTable)Session["MCResultDataTable"];
                    multiCompResultGridView.DataBind();
                    // Colours must be reapplied after every DataBind because the cell CSS classes
                    // are set on the bound rows, not stored in the table.
                    SettingColorToGrid();
                }
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString()); 
        }
    }


    /// <summary>
    /// Called by the hosting page to open the window. Requires the session keys
    /// "authenticateObject", "SampNo", "CompName" and "SIMCOBJ"; if any is missing the resulting
    /// exception is caught and logged, and the controls are left only partly filled.
    /// </summary>
    public void DisplayWindow()
    {
        WebAuthentication theWebAuthentication;
        DataTable dtMultiResult;
        DataColumn dtColComponentName, dtColViolation, dtColResult, dtColMDL, dtColViolationValue;
        DataColumn[] dcPK = new DataColumn[1];
        DataRow drI;
        String strResult;
        DataRow[] rows;
        DataTable dtResult;
        int i;

        try
        {
            // Both calendar extenders use the current culture's short date pattern, the same
            // pattern ToShortDateString uses when the date text boxes are filled below, so the
            // picker and the text agree.
            calendarButtonExtender.Format = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
            CalendarExtender1.Format = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
     
            theWebAuthentication = (WebAuthentication)Session["authenticateObject"];

            theConn = theWebAuthentication.CreateDatabase();
            DBName = theWebAuthentication.DatabaseName.ToString();
            DBType = theWebAuthentication.DatabaseType.ToString();
            strUserInitial = theWebAuthentication.UserInitials.ToString();
            strPassword = theWebAuthentication.Password.ToString();
            strDataFolderPath = theWebAuthentication.DataPath;
            intUserNo = theWebAuthentication.UserID;

            strSampleNo = Session["SampNo"].ToString();
            ComponentName = Session["CompName"].ToString();
            theSIMC = (SIMC)Session["SIMCOBJ"];
            theUserInfo = theSIMC.TheUserInfo;
            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);




            // Title text is built from two localized strings (ids 11973 and 11427) with the sample
            // number and analysis code in between.
            lblTitle.Text = UICommonFunctions.GetI18NString(11973, "Component Result entry for sample") + "  " + strSampleNo + " ," + UICommonFunctions.GetI18NString(11427, "Analysis") + " " + ComponentName;

            strXML = theSIMC.SaveAsXML();
             

            // Column order matters: the grid and the other methods address cells by index, 0 name,
            // 1 violation type, 2 result, 3 MDL and 4 violation value.
            dtMultiResult = new DataTable("ResultMC");
            dtColComponentName = new DataColumn("Component Name");
            dtColViolation = new DataColumn("Violation");
            dtColResult = new DataColumn("Result");
            dtColMDL = new DataColumn("MDL");
            dtColViolationValue = new DataColumn("ViolationValue");

            dtMultiResult.Columns.Add(dtColComponentName);
            dtMultiResult.Columns.Add(dtColViolation);
            dtMultiResult.Columns.Add(dtColResult);
            dtMultiResult.Columns.Add(dtColMDL);
            dtMultiResult.Columns.Add(dtColViolationValue);


            // The component name is the primary key so updateCellResult_Click can locate the
            // edited row with Rows.Find(analyteName). Two analytes with the same name would make
            // Rows.Add throw a ConstraintException, which the catch logs, and the table is then
            // never stored.
            dcPK[0] = dtColComponentName;
            dtMultiResult.PrimaryKey = dcPK;

            // The analysis code is upper-cased but ComponentName is compared as held in session,
            // so a match is found only when the session value is already upper case. With no match
            // the empty table is still stored and bound.
            theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == ComponentName);


            if (theAssignedAnalysis != null)
            {
                lblAnalysis.Text = theAssignedAnalysis.AnalysisName;
                lblLocationCode.Text = theCurrentSample.LocCode;


                // A null or empty Validator is shown as "No"; any other value as "Yes".
                if (string.IsNullOrEmpty(theAssignedAnalysis.Validator))
                {

                    lblValidated.Text = "No";
                }

                else
                {
                    lblValidated.Text = "Yes";
                }

                // Units come from the first analyte only; an analysis with no analytes throws here
                // and the rest of the setup is skipped through the catch.
                lblUnits.Text = theAssignedAnalysis.Analytes[0].AnlUnit;


                // SIMC.minDate marks a date that was never set, so the start date and time default
                // to now; the same rule applies to the end date below.
                if (theAssignedAnalysis.ASDate == SIMC.minDate)
                {
                    TxtStartDate.Text = DateTime.Now.ToShortDateString();
                    TxtStartTime.Text = DateTime.Now.ToShortTimeString();
                }
                else
                {
                    TxtStartDate.Text = theAssignedAnalysis.ASDate.ToShortDateString();
                    TxtStartTime.Text = theAssignedAnalysis.ASDate.ToShortTimeString();
                }


                if (theAssignedAnalysis.AEDate == SIMC.minDate)
                {
                    TxtEndDate.Text = DateTime.Now.ToShortDateString();
                    TxtEndTime.Text = DateTime.Now.ToShortTimeString();
                }
                else
                {
                    TxtEndDate.Text = theAssignedAnalysis.AEDate.ToShortDateString();
                    TxtEndTime.Text = theAssignedAnalysis.AEDate.ToShortTimeString();
                }


                // Only the first analyte's result count decides whether the stored analyst or the
                // signed-in user's initials are shown.
                if (theAssignedAnalysis.Analytes[0].Results.Count > 0)
                {
                    //To show the analyst name associated with the result.
                    TxtAnalyst.Text = theAssignedAnalysis.Analyst.ToUpper();
                }
                else
                {
                    TxtAnalyst.Text = strUserInitial.ToUpper();
                }

                rows = null;
                // The sample number is passed already wrapped in single quotes, e.g. S100 becomes
                // "'S100'", as the helper expects a quoted value list.
                dtResult = CommonFunctions.GetSampProjAnalytes("'" + theCurrentSample.SampNo + "'", theConn,DBType);

                // One grid row is built per analyte, but only the first result (index 0) of each
                // analyte is shown; analytes without results leave the violation, result and
                // violation value cells empty.
                for (i = 0; i < theAssignedAnalysis.Analytes.Count; i++)
                {
                    drI = dtMultiResult.NewRow();
                    drI[dtColComponentName] = theAssignedAnalysis.Analytes[i].AnalyteName;

                    if (theAssignedAnalysis.Analytes[i].Results.Count > 0)
                    {
                        drI[dtColViolation] = theAssignedAnalysis.Analytes[i].Results[0].VIOLType;
                        drI[dtColResult] = theAssignedAnalysis.Analytes[i].Results[0].Result;
                        drI[dtColViolationValue] = theAssignedAnalysis.Analytes[i].Results[0].VIOLValue;

                    }

                    drI[dtColMDL] = theAssignedAnalysis.Analytes[i].AnlMDL;

                    // When PAMLimits is set, an analyte is added only if the project analyte table
                    // has a row for this sample, analysis code and analyte; the analyte name goes
                    // through FixSingleQuotes4SQL because it is placed inside a quoted
                    // DataTable.Select filter expression. Without PAMLimits every analyte is
                    // listed.
                    if (theAssignedAnalysis.PAMLimits == true)
                    {
                        strResult = "SAMPNO ='" + theCurrentSample.SampNo + "' AND ACODE ='" + theAssignedAnalysis.AnalysisCode + "' AND ANALYTE ='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theAssignedAnalysis.Analytes[i].AnalyteName) + "'";
                        rows = dtResult.Select(strResult);
                        if (rows.Length > 0)
                        {
                            dtMultiResult.Rows.Add(drI);
                        }
                    }
                    else
                    {
                        dtMultiResult.Rows.Add(drI);
                    }

                }
            }


            // Stores the table under the key that Page_Load and updateCellResult_Click read,
            // replacing a table left from an earlier window.
            Session.Add("MCResultDataTable", dtMultiResult);

            // Each grid column header is localized through its Key, so the column keys must be
            // valid string ids.
            foreach (GridField fieldI in multiCompResultGridView.Columns)
            {
                fieldI.Header.Text = UICommonFunctions.GetI18NString(fieldI.Key);
            }

            if (Session["MCResultDataTable"] != null)
            {
                multiCompResultGridView.DataSource = (DataTable)Session["MCResultDataTable"];
                multiCompResultGridView.DataBind();
                SettingColorToGrid();
            }

     
            LoadI18NStrings();

            SampleDialogueClass objSampleDialogueClass = new SampleDialogueClass(theConn);
            // Result-entry and result-change privileges for the user are written to hidden fields
            // as the text of a bool, "True" or "False".
            hdnField_ResultEntryPriv.Value = objSampleDialogueClass.IsUserPrivileged("RESULTENTER", intUserNo).ToString();
            hdnField_ResultChangePriv.Value = objSampleDialogueClass.IsUserPrivileged("RESULTCHANGE", intUserNo).ToString();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString()); 
        }
    }
    #endregion

    #region Event Procedures

    /// <summary>
    /// Copies every grid row into the analyte result objects of the assigned analysis, sets its
    /// analyst and dates, runs pending calculations for the sample and stores the updated SIMC in
    /// session before raising ButtonClicked(true). Any exception is logged and stops the sequence,
    /// so the later steps, including the session write and the event, do not happen.
    /// </summary>
    protected void ButtonStoreResults_Click(object sender, EventArgs e)
    {
        WebAuthentication theWebAuthentication;
        string strEnterLimitResults;
        DataTable dtEnterLimitResults;
        ComponentAnalyte theCAnl;
        Dictionary<string, string> MSTDResults;
        decimal number;
        ComponentResult theCompRes;

        decimal result;
        string strResult;
        try
        {

            theWebAuthentication = (WebAuthentication)Session["authenticateObject"];
            theConn = theWebAuthentication.CreateDatabase();
            strDataFolderPath = theWebAuthentication.DataPath;
            strUserInitial = theWebAuthentication.UserInitials.ToString();

            strSampleNo = Session["SampNo"].ToString();
            ComponentName = Session["CompName"].ToString();

            theSIMC = (SIMC)Session["SIMCOBJ"];
            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);
            theUserInfo = theSIMC.TheUserInfo;



            strEnterLimitResults = string.Empty;
            // The "MCND" system manager setting supplies the text stored for a blank result cell.
            // A blank setting value becomes "Not detected"; if the setting has no row, blank cells
            // are saved as an empty string.
            dtEnterLimitResults = LWBusinessLayer.SysMgrSettings.GetSysMgrValueBySYSMGROPT(theConn, "MCND");

           

            if (dtEnterLimitResults != null && dtEnterLimitResults.Rows.Count > 0)
            {
                strEnterLimitResults = string.IsNullOrEmpty(dtEnterLimitResults.Rows[0]["SYSMGRVAL"].ToString()) ? "Not detected" : dtEnterLimitResults.Rows[0]["SYSMGRVAL"].ToString();


                dtEnterLimitResults = null;
            }

            theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == ComponentName);

            //Whether the grid is in paging state or not, save all the records
            multiCompResultGridView.Behaviors.Paging.Enabled = false;

            // Each grid row is matched to an analyte by name, ignoring case; a row whose name has
            // no matching analyte is skipped.
            for (int i = 0; i < multiCompResultGridView.Rows.Count; i++)
            {
                theCAnl = theAssignedAnalysis.Analytes.FirstOrDefault(theCAnl1 => theCAnl1.AnalyteName.ToUpper() == multiCompResultGridView.Rows[i].Items[0].Value.ToString().ToUpper());

                if (theCAnl != null)
                {
                    
             // Maps typed non-numeric entries to the text that is stored; it is only consulted
             // when the entry does not parse as a number.
             MSTDResults = (Dictionary<string, string>)Session["STDRESULTS"];


            //Enter the datagrid value into the ComponentResult Object
                    if (theCAnl.Results.Count > 0)
                    {
                // An analyte that already has a result is updated in place; the else branch
                // further down creates its first result instead.
                if (multiCompResultGridView.Rows[i].Items[2].Value != null && multiCompResultGridView.Rows[i].Items[2].Value.ToString().Trim() != "")
                {
                        strResult = multiCompResultGridView.Rows[i].Items[2].Value.ToString();


                    // The outer if has the inner if as its only body: a value that parses as a
                    // number in the current culture (e.g. "1,5" where comma is the decimal
                    // separator) is stored as typed, while a non-numeric value such as a code is
                    // replaced by its STDRESULTS mapping if one exists and otherwise kept as
                    // typed.
                    if(!decimal.TryParse(strResult, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out number))
                     if(MSTDResults.ContainsKey(strResult))
                        strResult =(MSTDResults[strResult]);

                    theCAnl.Results[0].Result = strResult;
                            theCAnl.Results[0].RModDate = DateTime.Now;
                            theCAnl.Results[0].RModUser = strUserInitial;  
                    // Column 1 holds the violation type set by updateCellResult_Click; a null
                    // value converts to 0.
                    theCAnl.Results[0].VIOLType = Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value); 
                    // A positive violation type records the violation value, user and time; zero
                    // or less resets VIOLDate to the minDate marker.
                    if (Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value) > 0)
                    {

                        theCAnl.Results[0].VIOLValue = Convert.ToString(multiCompResultGridView.Rows[i].Items[4].Value);
                        theCAnl.Results[0].VIOLUser = strUserInitial;
                        theCAnl.Results[0].VIOLDate = DateTime.Now;
                    }
                    else
                    {
                        theCAnl.Results[0].VIOLDate = SIMC.minDate;
                    }

                    theCAnl.Results[0].Analyst = TxtAnalyst.Text;
                }
                else
                {
                     // A blank result cell stores the MCND default text, with the same
                     // modification and violation bookkeeping as a typed value.
                     theCAnl.Results[0].Result = strEnterLimitResults;
                            theCAnl.Results[0].RModDate = DateTime.Now;
                            theCAnl.Results[0].RModUser = strUserInitial;  
                    theCAnl.Results[0].VIOLType = Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value); 
                    if (Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value) > 0)
                    {

                        theCAnl.Results[0].VIOLValue = Convert.ToString(multiCompResultGridView.Rows[i].Items[4].Value);
                        theCAnl.Results[0].VIOLUser = strUserInitial;
                        theCAnl.Results[0].VIOLDate = DateTime.Now;
                    }
                    else
                    {
                        theCAnl.Results[0].VIOLDate = SIMC.minDate;
                    }

                    theCAnl.Results[0].Analyst = TxtAnalyst.Text;
                }

                        // Any matched row, blank or filled, marks the whole analysis as started.
                        theAssignedAnalysis.Status = AnalysisStatus.AN_STARTED;
                    }
                    else
                    {
                        // No result exists yet, so a new one is built; after the Add below it sits
                        // at index 0 because the list was empty.
                        theCompRes = new ComponentResult(theUserInfo, theConn);
                        if (multiCompResultGridView.Rows[i].Items[2].Value != null && multiCompResultGridView.Rows[i].Items[2].Value.ToString().Trim() != "")
                        {
                        strResult = multiCompResultGridView.Rows[i].Items[2].Value.ToString();


                        if (!decimal.TryParse(strResult, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out result))
                            if (MSTDResults.ContainsKey(strResult))
                                strResult = (MSTDResults[strResult]);

                        theCompRes.Result = strResult;
                        
                        theCompRes.Analyst = TxtAnalyst.Text;
                        theAssignedAnalysis.Status = AnalysisStatus.AN_STARTED;
                    }
                            else
                            {
                        theCompRes.Result = strEnterLimitResults;
                        theAssignedAnalysis.Status = AnalysisStatus.AN_STARTED;
                    }
                        // The second result field is cleared on each new result.
                        theCompRes.Result2 = "";

                        theCAnl.Results.Add(theCompRes);
                        // A new result gets the minDate marker as its modification date, unlike
                        // the update branch above, which stamps the current time and user.
                        theCAnl.Results[0].RModDate = SIMC.minDate;
                        theCAnl.Results[0].VIOLType = Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value); ;
                
                
                        if(Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value)>0)
                        {

                            theCAnl.Results[0].VIOLValue = Convert.ToString(multiCompResultGridView.Rows[i].Items[4].Value);
                            theCAnl.Results[0].VIOLUser = strUserInitial;
                            theCAnl.Results[0].VIOLDate = DateTime.Now;
                        }
                        else
                        {
                            theCAnl.Results[0].VIOLDate = SIMC.minDate; 
                        }
                    }
                }
            }

            //Whether the grid is in paging state or not, save all the records
            multiCompResultGridView.Behaviors.Paging.Enabled = true;


            // The analyst from the text box is applied to the analysis as well as to each updated
            // result.
            theAssignedAnalysis.Analyst = TxtAnalyst.Text;

            string theStDateStr = TxtStartDate.Text + " " + TxtStartTime.Text;
            string theEDateStr = TxtEndDate.Text + " " + TxtEndTime.Text;
            DateTime theDate;

            // Dates are combined from the separate date and time boxes; if TryParse fails the
            // stored date is left unchanged instead of throwing.
            if (DateTime.TryParse(theStDateStr, out theDate))
            {
                theAssignedAnalysis.ASDate = Convert.ToDateTime(theStDateStr);
            }

            if (DateTime.TryParse(theEDateStr, out theDate))
            {
                theAssignedAnalysis.AEDate = Convert.ToDateTime(theEDateStr);
            }

            ResultSpec theRSpec = new ResultSpec(theUserInfo, theConn);

            //Load data into Repository for Calculation Engine
            LoadCalculationEngineDataInCache(theWebAuthentication, theConn, new List<string> { strSampleNo }, theSIMC.TheUserInfo);

            // The calculation engine is given the data folder and the user's path from the
            // authentication object.
            LWCalculation theLWCalc = new LWCalculation(theUserInfo, theConn, strDataFolderPath, theWebAuthentication.UserPath);

            // Each lookup table is copied from the SIMC data store into the round-off repository
            // only if the store has it and the repository lacks it, so repeated saves don't add it
            // twice. Copy is needed because a DataTable can belong to one DataSet only.
            if ((SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANL_LIST")
                                 && !theLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("ANL_LIST")))
            {
                theLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(LWSIMCServer.SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Copy());
            }

            if ((SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYTES")
                                 && !theLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("ANALYTES")))
            {
                theLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(LWSIMCServer.SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].Copy());
            }

            if ((SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SFRANGES")
                     && !theLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("SFRANGES")))
            {
                theLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(LWSIMCServer.SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SFRANGES"].Copy());
            }

            if ((SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR")
                         && !theLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("SYSMGR")))
            {
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR"))
                {
                    theLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(LWSIMCServer.SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
                }
            }

            // Loaded after the copied tables are in place.
            theLWCalc.TheRoundOffDataRepository.LoadRoundOffDataRepository(theConn, theWebAuthentication.DatabaseType);


            // PerformSamplePendingCalcs returns the recalculated sample for this analysis code,
            // which replaces the original at the same index in the sample group.
            theSIMC.SampGroup.Samps[theSIMC.SampGroup.Samps.IndexOf(theCurrentSample)] = theLWCalc.PerformSamplePendingCalcs(theCurrentSample, theAssignedAnalysis.AnalysisCode);

            // Writes the updated SIMC back so later requests and other controls see the stored
            // results.
            Session["SIMCOBJ"] = theSIMC;

            // Raises ButtonClicked(true) to tell the host the results were saved.
            OnClick(null);
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString()); 
        }
    }


    #region Load Calculation Engine Data Repository in Session
    /// <summary>
    /// Makes sure the calculation engine's shared repository holds the tables it needs for the
    /// given samples. If the SIMC data store lacks any of XLCALCHEAD, XLPARAMS, CALCDEFS,
    /// CALCPARAMS or SYSMGR, sample repository data is loaded first; then each table present in the
    /// store and absent from the calculation repository is copied across, and
    /// LoadCalculationDataRepository is called with the sample numbers on every call.
    /// </summary>
    private void LoadCalculationEngineDataInCache(WebAuthentication theWebAuthentication, Database theConnection, List<string> lstsampleNumbers, UserInfo theUserInfo)
    {
        if (SIMCDataRepository.Instance().TheSIMCDataStore != null)
        {
            // A null data store skips this load, and the copy checks below also fail, so only the
            // final LoadCalculationDataRepository call runs.
            if (!(SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLCALCHEAD")
                && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLPARAMS")
                && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCDEFS")
                && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS")
                && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR")))
            {
                SIMCDataRepository.Instance().LoadSampleRepositoryData(theConnection, theUserInfo, lstsampleNumbers.ToArray());
            }
        }

        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLCALCHEAD")
                 && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("XLCALCHEAD"))
        {
            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(LWSIMCServer.SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLCALCHEAD"].Copy());
        }

        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLPARAMS")
                 && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("XLPARAMS"))
        {
            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(LWSIMCServer.SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLPARAMS"].Copy());
        }

        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCDEFS")
                 && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCDEFS"))
        {
            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(LWSIMCServer.SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCDEFS"].Copy());
        }

        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS")
                 && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCPARAMS"))
        {
            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(LWSIMCServer.SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCPARAMS"].Copy());
        }

        // CALCPARAMS_ALL is copied when present but is not one of the five tables that trigger the
        // load above.
        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS_ALL")
                 && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCPARAMS_ALL"))
        {
            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(LWSIMCServer.SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCPARAMS_ALL"].Copy());
        }

        // The else branch is reached either when the store has no SYSMGR table, in which case the
        // system manager settings are loaded and then copied, or when the calculation repository
        // already has it, in which case both inner checks fail and nothing is done.
        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR")
                 && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("SYSMGR"))
        {
            CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(LWSIMCServer.SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
        }
        else
        {
            if (SIMCDataRepository.Instance().TheSIMCDataStore != null && !SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR"))
            {
                SIMCDataRepository.Instance().LoadSysMgrSettings(theConnection, theUserInfo);
            }

            if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR")
                     && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("SYSMGR"))
            {
                CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(LWSIMCServer.SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
            }
        }



        CalculationDataRepository.Instance().LoadCalculationDataRepository(theConnection, theWebAuthentication.DatabaseType, lstsampleNumbers.ToArray());

    }
    #endregion




    /// <summary>
    /// Opens the child sample comments control; a failure there is logged and does not affect this
    /// window.
    /// </summary>
    protected void SampleCommentsButton_Click(object sender, EventArgs e)
    {
        try
        {

            SampleComments.DisplayWindow();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString()); 
        }
    }


    /// <summary>
    /// Opens the child analysis comments control in the same way.
    /// </summary>
    protected void AnalysisCommentsButton_Click(object sender, EventArgs e)
    {
        try
        {
            AnalysisComments.DisplayWindow();
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString()); 
        }
    }


    protected void SampleSpecInfoButton_Click(object sender, EventArgs e)
    {
    }



    protected void AnalysisSpecInfoButton_Click(object sender, EventArgs e)
    {
    }

    protected void btnValidate_Click(object sender, EventArgs e)
    {
    }



    #endregion

    #region Utility Procedures

    /// <summary>
    /// Colours the result cell (index 2) of each grid row from the violation type in column 1:
    /// crimson, yellow or white. The session flag "USE_62_PLATFORM" selects between looking up the
    /// spec's severity letter and mapping the SpecViolationType enum directly.
    /// </summary>
    private void SettingColorToGrid()
    {
        SpecViolationType theSpecVType;

        try
        {
            WebAuthentication theWebAuthentication = (WebAuthentication)Session["authenticateObject"];
            theConn = theWebAuthentication.CreateDatabase();

            if (Convert.ToBoolean(Session["USE_62_PLATFORM"]) == true)
            {

                for (int i = 0; i < multiCompResultGridView.Rows.Count; i++)
                {
                    // The violation type number is resolved to a spec whose severity letter
                    // decides the colour, ignoring case: "H" crimson, "M" yellow, "L" or any other
                    // letter white.
                    ValidateSampleSpecs theVCompSpec = new ValidateSampleSpecs(theConn);
                    Spec theCSpec;
     
                    theCSpec = theVCompSpec.GetSpecNameAndSeverity(Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value));

                    switch (theCSpec.Severity.ToUpper())
                    {
                        case "H":
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_Crimson";
                            break;
                        case "M":
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_Yellow";
                            break;
                        case "L":
                        default:
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_White";
                            break;
                    }


                }


            }
            else
            {



                for (int i = 0; i < multiCompResultGridView.Rows.Count; i++)
                {

                    // A null cell value becomes 0, which falls to the default white case. For
                    // example a HighSecondary or LowSecondary type gives yellow, and HighPrimary
                    // or LowPrimary gives crimson.
                    theSpecVType = (multiCompResultGridView.Rows[i].Items[1].Value != null) ? (SpecViolationType)Convert.ToInt32(multiCompResultGridView.Rows[i].Items[1].Value) : 0;

                    switch (theSpecVType)
                    {

                        case SpecViolationType.HighPrimary:
                        case SpecViolationType.LowPrimary:
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_Crimson";
                            break;


                        case SpecViolationType.HighSecondary:
                        case SpecViolationType.LowSecondary:
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_Yellow";
                            break;

                        default:
                            multiCompResultGridView.Rows[i].Items[2].CssClass = "Grid_CellBackColor_White";
                            break;

                    }


                }
            }


            
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString()); 
        }

    }

    /// <summary>
    /// Sets the field labels from Session["SelLanguageId"]; each lookup uses a numeric string id
    /// with English text as the fallback.
    /// </summary>
    private void LoadI18NStrings()
    {
        int strLanguageCode;
        Localize theLocal;


        try
        {
            theLocal = new Localize();
            strLanguageCode = Convert.ToInt32(Session["SelLanguageId"]);


            LblAnal.Text = theLocal.GetLocalText(strLanguageCode, 11427, "Analysis");
            LblVal.Text = theLocal.GetLocalText(strLanguageCode, 12283, "Validated");
            LblLocCode.Text = theLocal.GetLocalText(strLanguageCode, 11589, "Location Code");
            LblUnit.Text = theLocal.GetLocalText(strLanguageCode, 10991, "Units");
            LblStartdate.Text = theLocal.GetLocalText(strLanguageCode, 11974, "Start date");
            LblStarttime.Text = theLocal.GetLocalText(strLanguageCode, 12286, "Start time");
            LblEnddate.Text = theLocal.GetLocalText(strLanguageCode, 12287, "End date");
            LblEndtime.Text = theLocal.GetLocalText(strLanguageCode, 12288, "End time");
            LblDilutionfactor.Text = theLocal.GetLocalText(strLanguageCode, 12211, "Dilution factor");
            LblAnalyst.Text = theLocal.GetLocalText(strLanguageCode, 11878, "Analyst");
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString()); 
        }
    }

    /// <summary>
    /// Used by updateCellResult_Click instead of LWErrorHandler so the SQL that was running is
    /// attached to the error. Without a "UserName" in session the user is sent to the login page
    /// and nothing is logged.
    /// </summary>
    private void LogErrorToDB(Exception ex, string strSQL)
    {
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
            return;

        }
        WebAuthentication theWebAuthentication = (WebAuthentication)Session["authenticateObject"];

        Database theConnectionInner = theWebAuthentication.CreateDatabase();

        // LASTSQL is added only when missing or null, so SQL already attached deeper in the call
        // chain is kept; an empty strSQL adds nothing.
        if (!string.IsNullOrEmpty(strSQL))
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType));
            }
            else
            {
                if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, theWebAuthentication.DatabaseType);
            }

        }
        // The exception is handed to WebExceptionHandler with a fresh database object and the
        // authentication object.
        new WebExceptionHandler(ex, theConnectionInner, "LWWebTop", "", "", theWebAuthentication);

    }



    #endregion

    /// <summary>
    /// Runs after one result cell is edited: re-checks that analyte's result against specs and
    /// writes the violation type and value into the session table. The row index comes from a
    /// hidden field; an empty field gives -1, the Rows lookup then throws and the error is logged.
    /// </summary>
    protected void updateCellResult_Click(object sender, EventArgs e)
    {
        string strSQL = string.Empty;
        int rowIndex;
        // Index 2 is the result column of the grid.
        int intRESULT = 2;
        string objAnalyte;
        string objACode;
        int intViolType = 0;
        string strViolationValue = "";
    
        try
        {
            rowIndex = !string.IsNullOrEmpty(hdnField_updateCellRowIndex.Value) ? Convert.ToInt32(hdnField_updateCellRowIndex.Value) : -1;

            objAnalyte = Convert.ToString(multiCompResultGridView.Rows[rowIndex].Items[0].Value);

            WebAuthentication theWebAuthentication = (WebAuthentication)Session["authenticateObject"];
            theConn = theWebAuthentication.CreateDatabase();

            strSampleNo = Session["SampNo"].ToString();
            ComponentName = Session["CompName"].ToString();

            objACode = ComponentName;

            theSIMC = (SIMC)Session["SIMCOBJ"];
            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);

            theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == ComponentName);
            if (theAssignedAnalysis != null)
            {
                Result theResult = null;

                string strAnalysisName = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theAssignedAnalysis.AnalysisName);
                // Despite its name this holds the sample's location code, with quotes escaped, and
                // becomes the SAMPNO of the location-spec check.
                string objSampNo = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theCurrentSample.LocCode);

                // The query is parameterized through BuildParameterName so the parameter prefix
                // suits the database provider. ExecuteScalar returns the first column of the first
                // row, so any matching row for this location, analysis and analyte selects the
                // location-spec path.
                strSQL = "SELECT * FROM RESULTSPECS WHERE OBJECTID=" + theConn.BuildParameterName("OBJECTID") + " AND ANALYSISCODE=" + theConn.BuildParameterName("ANALYSISCODE") + " AND ANALYTENAME = " + theConn.BuildParameterName("ANALYTENAME");
                DbCommand theCommand = theConn.GetSqlStringCommand(strSQL);
                theConn.AddInParameter(theCommand, "OBJECTID", DbType.String, theCurrentSample.LocCode);
                theConn.AddInParameter(theCommand, "ANALYSISCODE", DbType.String, theAssignedAnalysis.AnalysisCode);
                theConn.AddInParameter(theCommand, "ANALYTENAME", DbType.String, objAnalyte);

                object objResult = theConn.ExecuteScalar(theCommand);
                if (objResult != null)
                {
                    theResult = new Result();
                    LocationSpecs objLocationSpecs = new LocationSpecs(theConn);
                    theResult.ACODE = objACode;
                    theResult.ANALYTE = objAnalyte;
                    theResult.SAMPNO = objSampNo;
                    theResult.RESULT = Convert.ToString(multiCompResultGridView.Rows[rowIndex].Items[intRESULT].Value);
                    objLocationSpecs.TheResultList.Add(theResult);

                    // The violation type is reset to 0 and changed only when Validate returns
                    // true, so a passing or failing validation call leaves the row marked as no
                    // violation with an empty value.
                    intViolType = 0;

                    if (objLocationSpecs.Validate())
                    {
                        strViolationValue = objLocationSpecs.TheResultList[0].VIOLVALUE;
                        intViolType = objLocationSpecs.TheResultList[0].VIOLTYPE;
                        objLocationSpecs.TheResultList[0].EnumSeverity.ToString();
                    }
                }
                else
                {
                    // With no location-specific spec the result is checked against analysis-level
                    // specs, using "ANALYSIS" as the sample number.
                    theResult = new Result();
                    AnalysisSpecs objAnalysisSpecs = new AnalysisSpecs(theConn);
                    theResult.ACODE = objACode;
                    theResult.ANALYTE = objAnalyte;
                    theResult.SAMPNO = "ANALYSIS";
                    theResult.RESULT = Convert.ToString(multiCompResultGridView.Rows[rowIndex].Items[intRESULT].Value);
                    objAnalysisSpecs.TheResultList.Add(theResult);

                    intViolType = 0;

                    if (objAnalysisSpecs.Validate())
                    {
                        strViolationValue = objAnalysisSpecs.TheResultList[0].VIOLVALUE;
                        intViolType = objAnalysisSpecs.TheResultList[0].VIOLTYPE;
                        objAnalysisSpecs.TheResultList[0].EnumSeverity.ToString();
                    }

                }

                // Relies on Page_Load having bound the session table on this postback; the row is
                // found by its primary key (the analyte name), and a missing row makes Find return
                // null and the assignment throw.
                if (multiCompResultGridView.HasDataSource)
                {
                    DataTable objslData = multiCompResultGridView.DataSource as DataTable;
                    DataRow objEditedRow = objslData.Rows.Find(objAnalyte);
                    // Indices 1 and 4 are the violation type and violation value columns built in
                    // DisplayWindow.
                    objEditedRow[1] = intViolType;
                    objEditedRow[4] = strViolationValue;
                    // The changed table is stored back so the next Page_Load and the save handler
                    // read the new violation values.
                    Session["MCResultDataTable"] = objslData;
                    multiCompResultGridView.DataSource = objslData;
                    multiCompResultGridView.DataBind();
                    SettingColorToGrid();
                }
            }
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex, strSQL);
        }
    }
    /// <summary>
    /// Cell classes are set only on bound rows, so colours are reapplied whenever the grid changes
    /// page.
    /// </summary>
    protected void multiCompResultGridView_PageIndexChanged(object sender, PagingEventArgs e)
    {
        SettingColorToGrid();
    }

    /// <summary>
    /// Raises ButtonClicked(false) so the host can close the window; nothing is written to session.
    /// </summary>
    protected void btnCancel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            if (ButtonClicked != null)
                ButtonClicked(false);
        }

        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Raises ButtonClicked(true) after a successful save; the sender argument is not used and the
    /// event is skipped when no handler is attached.
    /// </summary>
    protected virtual void OnClick(Object sender)
    {
        try
        {
            if (ButtonClicked != null)
                ButtonClicked(true);
        }

        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Raised with true after results are stored and false on cancel.
    /// </summary>
    public event MultyComponentClicked ButtonClicked;
}
