/*
 * Lets a user view and edit the first result of one analysis on one sample in a pop-up user
 * control, then writes it back into the SIMC object held in Session["SIMCOBJ"] and reruns that
 * sample's pending calculations. DisplayWindow fills the form from Session["SampNo"],
 * Session["CompName"] and the SIMC object, stores the audit configuration in ViewState and shows
 * specification limits coloured by severity. btnSave_Click either calls SaveAnalysisInfo at once
 * or first opens AuditTrailResultDialogWindow, whose ButtonClicked event later calls
 * SaveAnalysisInfo(true) when the dialog result is "OK". SaveAnalysisInfo copies the form into the
 * result, checks it against location-level or analysis-level specs, keeps the analyst and dates in
 * Session as defaults for the next entry, fills the calculation caches and raises
 * ButtonClicked(true). Cancel raises ButtonClicked(false), and most handlers log exceptions
 * through LogErrorToDB instead of rethrowing them.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Globalization;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using LWPlatform;
using LWBusinessLayer;
using LWSIMCServer;
using System.Threading;


using ElroVel;
using LWCalculationEngine;
using Localize = LWPlatform.Localize;
using ResultSpecs = LWSIMCServer.ResultSpecs;

public partial class ResultsEntry_DetailResultEntry : UserControl
{
    #region variables
    /// <summary>
    /// Holds the text of the most recent SQL statement built here. LogErrorToDB attaches it to a
    /// logged exception, and because it starts empty, nothing is attached when no query has run
    /// yet.
    /// </summary>
    string strSQL = string.Empty;
    /// <summary>
    /// Sample number and analysis code are read again from Session["SampNo"] and
    /// Session["CompName"] at the start of each handler, because a user control's fields do not
    /// survive a postback.
    /// </summary>
    string strSampleNo;
    string strComponentName;

    /// <summary>
    /// These connection and user details are copied from the WebAuthentication object in
    /// DisplayWindow. strUserInitial also becomes the default analyst and the RModUser/VIOLUser
    /// stamp when saving.
    /// </summary>
    string strDBName;
    string strDBType;
    string strUserInitial;
    string strPassword;
    string strDataFolderPath;
    int intUserNo;
    /// <summary>
    /// These are per-request references into the session object graph. theCurrentSample is found by
    /// sample number, and theAssignedAnl1 is that sample's analysis whose upper-cased code equals
    /// the session analysis code.
    /// </summary>
    SIMC theSIMC;
    Database theConn;
    Sample theCurrentSample;
    AssignedAnalysis theAssignedAnl1;
    UserInfo theUserInfo;
    /// <summary>
    /// Audit reasons keyed by "sampleNo|analysisCode". SaveAnalysisInfo replaces this instance with
    /// Session["SingleCompAuditReasons"] or a new list before using it.
    /// </summary>
    SortedList lstSortedAuditReasonList = new SortedList();

    #endregion
    #region Page methods
    /// <summary>
    /// Localised button images are set only on the first load. The audit dialog handler below is
    /// attached on every request, because event subscriptions are not kept across postbacks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                // The image path is built from the upper-cased Session["SelLanguage"]: "en" gives
                // "../images/EN/AnlCommReg.gif". A missing session value becomes an empty string
                // through Convert.ToString, which gives "../images//AnlCommReg.gif".
                btnAnalComment.ImageUrl = "../images/"
              + Convert.ToString(Session["SelLanguage"]).ToUpper()
              + "/AnlCommReg.gif";
                // The mouse-over and mouse-out attributes swap the client-side src between the Hov
                // and Reg images. The attributes are kept in view state, so setting them once on
                // first load is enough.
                btnAnalComment.Attributes.Add("onmouseover", "this.src='../images/"
                  + Convert.ToString(Session["SelLanguage"]).ToUpper()
                  + "/AnlCommHov.gif';");
                btnAnalComment.Attributes.Add("onmouseout", "this.src='../images/"
                  + Convert.ToString(Session["SelLanguage"]).ToUpper()
                  + "/AnlCommReg.gif';");

                // The sample comment, spec info, objects, save and cancel buttons below follow the
                // same Reg/Hov pattern, each with its own file names.
                btnSampleComment.ImageUrl = "../images/"
                  + Convert.ToString(Session["SelLanguage"]).ToUpper()
                  + "/SmpCommReg.gif";
                btnSampleComment.Attributes.Add("onmouseover", "this.src='../images/"
                  + Convert.ToString(Session["SelLanguage"]).ToUpper()
                  + "/SmpCommHov.gif';");
                btnSampleComment.Attributes.Add("onmouseout", "this.src='../images/"
                  + Convert.ToString(Session["SelLanguage"]).ToUpper()
                  + "/SmpCommReg.gif';");

                btnAnalSpecInfo.ImageUrl = "../images/"
                    + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/AnlSpecInfoReg.gif";
                btnAnalSpecInfo.Attributes.Add("onmouseover", "this.src='../images/"
                    + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/AnlSpecInfoHov.gif';");
                btnAnalSpecInfo.Attributes.Add("onmouseout", "this.src='../images/"
                    + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/AnlSpecInfoReg.gif';");

                btnAnalObjects.ImageUrl = "../images/"
                    + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/AnlObjReg.gif";
                btnAnalObjects.Attributes.Add("onmouseover", "this.src='../images/"
                    + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/AnlObjHov.gif';");
                btnAnalObjects.Attributes.Add("onmouseout", "this.src='../images/"
                    + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/AnlObjReg.gif';");

                // The save button's hover image is named Btn_save_hove.gif, unlike the other
                // buttons' "Hov" suffix, so the names must match the files exactly.
                btnSave.ImageUrl = "../images/"
                    + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/Btn_save_Reg.gif";
                btnSave.Attributes.Add("onmouseover", "this.src='../images/"
                    + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/Btn_save_hove.gif';");
                btnSave.Attributes.Add("onmouseout", "this.src='../images/"
                    + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/Btn_save_Reg.gif';");

                btnCancel.ImageUrl = "../images/"
                    + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/Cancel1_Reg.gif";
                btnCancel.Attributes.Add("onmouseover", "this.src='../images/"
                    + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/Cancel1_Hov.gif';");
                btnCancel.Attributes.Add("onmouseout", "this.src='../images/"
                    + Convert.ToString(Session["SelLanguage"]).ToUpper()
                    + "/Cancel1_Reg.gif';");

            }

            // Without this subscription, closing the audit reason dialog would never reach
            // AuditResultDialogWindow_ButtonClicked, and an audited save would not complete.
            this.AuditTrailResultDialogWindow.ButtonClicked +=
                new System.EventHandler(AuditResultDialogWindow_ButtonClicked);
        }
        catch (Exception ex)
        {
            // LogErrorToDB redirects to the login page when Session["UserName"] is gone, and
            // otherwise records the exception with the last SQL text.
            LogErrorToDB(ex, strSQL);
        }
    }
    #endregion
    #region Events
    /// <summary>
    /// Opens the analysis comment child control. Any failure is logged at DEV security level as an
    /// ERROR and then swallowed.
    /// </summary>
    protected void btnAnalComment_Click(object sender, EventArgs e)
    {
        try
        {
            AnalysisComments.DisplayWindow();
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.DEV), Convert.ToString(LWPlatform.Error.LOG_TYPE.ERROR));
        }
    }
    /// <summary>
    /// Same as the analysis comment button, but it opens the sample comment child control.
    /// </summary>
    protected void btnSampleComment_Click(object sender, EventArgs e)
    {
        try
        {
            SampleComments.DisplayWindow();
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.DEV), Convert.ToString(LWPlatform.Error.LOG_TYPE.ERROR));
        }
    }
    /// <summary>
    /// Opens LWSpecInfo.aspx in a 690 by 900 popup for the current analysis and sample. The
    /// client-side getTime() is concatenated onto the Test parameter, so every request URL differs
    /// and the browser does not reuse a cached page.
    /// </summary>
    protected void btnAnalSpecInfo_Click(object sender, EventArgs e)
    {
        try
        {
            strSampleNo = Session["SampNo"].ToString();
            strComponentName = Session["CompName"].ToString();
            // RegisterStartupScript ignores a second script with the same type and key in one
            // response, so only one "Information" script runs per postback.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information",
                                                "OpenPopup('../WebExplorer/LWSpecInfo.aspx?acode=" + strComponentName + "&SampNo=" + strSampleNo + "&Test= RS' + (new Date()).getTime(), 690, 900, false, null, false);", true);
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.DEV), Convert.ToString(LWPlatform.Error.LOG_TYPE.ERROR));
        }
    }
    /// <summary>
    /// Button click event to show additional information in the screen
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAnalObjects_Click(object sender, EventArgs e)
    {
        try
        {
            // Same popup mechanism as the spec info button, but it opens DocumentObjects.aspx at
            // 690 by 700 and passes the analysis code as CompName.
            strSampleNo = Session["SampNo"].ToString();
            strComponentName = Session["CompName"].ToString();
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "OpenPopup('DocumentObjects.aspx?CompName=" + strComponentName + "&SampNo=" + strSampleNo + "&Test= RS' + (new Date()).getTime(), 690, 700, false, null, false);", true);
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.DEV), Convert.ToString(LWPlatform.Error.LOG_TYPE.ERROR));
        }
    }


    /// <summary>
    /// Validate Analysis.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnValidate_Click(object sender, EventArgs e)
    {

    }
    // Define the event.
    public event ButtonClicked ButtonClicked;
    /// <summary>
    /// Tells the host that the control finished with a save by raising ButtonClicked(true).
    /// SaveAnalysisInfo calls it as its last step, sender is not used, and nothing happens when no
    /// host has subscribed.
    /// </summary>
    protected virtual void OnClick(object sender)
    {
        try
        {
            if (ButtonClicked != null)
            {
                ButtonClicked(true);
            }

        }
        catch (Exception ex)
        {

            throw ex;
        }

    }
    /// <summary>
    /// Decides whether the save needs an audit reason. The save is immediate when the result box is
    /// blank, the value is unchanged, no audit is configured, or there is no prior value and audit
    /// does not cover null-to-value changes. Otherwise the reason dialog opens and the save is
    /// deferred.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            strSampleNo = Session["SampNo"].ToString();
            strComponentName = Session["CompName"].ToString();
            theSIMC = (SIMC)Session["SIMCOBJ"];
            // The analysis match upper-cases only AnalysisCode, so Session["CompName"] must
            // already be upper case: code "ph" matches CompName "PH" but not "ph".
            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);
            theAssignedAnl1 = theCurrentSample.Analyses.FirstOrDefault
                (theAnl1 => theAnl1.AnalysisCode.ToUpper() == strComponentName);


            // If the analysis is missing or has no analytes, nothing is saved and no event is
            // raised. Only the first analyte and its first result are ever handled.
            if (theAssignedAnl1 != null && theAssignedAnl1.Analytes.Count > 0)
            {

                // Blank result text goes straight to the save at the end of this if, with no audit
                // dialog.
                if (TxtResult.Text.Trim().Length > 0)
                {
                    // The comparison uses the trimmed text, so a stored "5.0" and an entered " 5.0
                    // " count as unchanged and are saved without a reason.
                    if (theAssignedAnl1.Analytes[0].Results.Count == 0
                        || theAssignedAnl1.Analytes[0].Results[0].Result == null
                        || theAssignedAnl1.Analytes[0].Results[0].Result.ToString() != TxtResult.Text.Trim())
                    {


                        // DisplayWindow sets this flag. Convert.ToBoolean of a missing ViewState
                        // entry returns false, so the audit path is skipped when DisplayWindow has
                        // not populated this view state.
                        if (Convert.ToBoolean(ViewState["Is_Audit_Trail_Required"])) //data item audit set
                        {
                            // Example: the null-transaction flag is false and no result exists
                            // yet, so the first value is saved directly. With the flag true, the
                            // same first entry opens the reason dialog.
                            if (!Convert.ToBoolean(ViewState["Is_Audit_From_Null_Transaction"])
                                && (theAssignedAnl1.Analytes[0].Results.Count == 0
                                    || theAssignedAnl1.Analytes[0].Results[0].Result == null
                                    || theAssignedAnl1.Analytes[0].Results[0].Result.ToString().Trim().Length == 0))
                            {
                                //The audit trail does not start from a null value and there is
                                //no previous result yet, hence no audit reason dialog is required
                                SaveAnalysisInfo(false);
                            }
                            else
                            {
                                // When neither a previous reason nor a custom reason is allowed,
                                // the user has no way to give a reason, so the save is refused
                                // with an alert and the method returns.
                                int intPrevisAndCustomisAllowed = this.AuditTrailResultDialogWindow.GetAuditReasonSetting("ALLOW_PREVIOUS_REASON");
                                int intCustomAllowed = this.AuditTrailResultDialogWindow.GetAuditReasonSetting("ALLOW_CUSTOM_REASON");
                                if (intPrevisAndCustomisAllowed == 0 && intCustomAllowed == 0)
                                {
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Information",
                            "alert('" + UICommonFunctions.GetI18NString(12372, "Results can not be saved. ")
                            + " " + UICommonFunctions.GetI18NString(12391, "Please set Audit Trail reason configuration.") + "');", true);
                                    return;
                                }
                                // The object type "SAMPLE|ANALYSIS" matches the type passed to
                                // BusinessAuditMgmt.CheckConfig. The object id uses the same
                                // "sampleNo|analysisCode" form as the key SaveAnalysisInfo uses
                                // for the reason list.
                                AuditTrailResultDialogWindow.ComponentType = "S";
                                ViewState["ComponentType"] = "S";
                                AuditTrailResultDialogWindow.ObjectType = "SAMPLE|ANALYSIS";
                                AuditTrailResultDialogWindow.ObjectId = strSampleNo + "|" + theAssignedAnl1.AnalysisCode;
                                // The old value is empty when there is no prior result or its
                                // value is null, which is the null-to-value case that reaches here
                                // only when that case is audited.
                                AuditTrailResultDialogWindow.OldValue = (theAssignedAnl1.Analytes[0].Results.Count > 0 && theAssignedAnl1.Analytes[0].Results[0].Result != null)
                                    ? theAssignedAnl1.Analytes[0].Results[0].Result.ToString() : string.Empty;
                                AuditTrailResultDialogWindow.NewValue = TxtResult.Text.Trim();
                                // Controls are cleared before display so a reason from an earlier
                                // save does not reappear. The actual save happens later, in
                                // AuditResultDialogWindow_ButtonClicked.
                                AuditTrailResultDialogWindow.ClearControls();
                                AuditTrailResultDialogWindow.Display();

                            }
                        }
                        else
                        {
                            //This object requires NO audit trail, hence no audit reason dialog
                            //is required, irrespective data is cleared or erased, hence put 
                            //the SaveAnalysisInfo() call here as well, as it is common
                            SaveAnalysisInfo(false);
                        }
                    }
                    else
                    {
                        // An unchanged result is still saved so that edits to dilution, MDL, PQL,
                        // qualifier, analyst and dates are kept.
                        SaveAnalysisInfo(false);
                    }
                }
                else
                {
                    SaveAnalysisInfo(false);
                }
            }
        }
        catch (Exception ex)
        {

            LogErrorToDB(ex, strSQL);
        }
    }
    /// <summary>
    /// Tells the host the user cancelled by raising ButtonClicked(false). No data is written.
    /// </summary>
    protected void btnCancel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {

            if (ButtonClicked != null)
            {
                ButtonClicked(false);
            }
        }
        catch (Exception ex)
        {

            throw ex;
        }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Fills the form for the sample and analysis named in Session and must run before a save,
    /// because it sets the audit flags in ViewState that btnSave_Click reads. Fields come from the
    /// first analyte's first result when one exists, and from analysis-level dates otherwise. Any
    /// exception is logged, and the form stays partly filled.
    /// </summary>
    public void DisplayWindow()
    {
        try
        {
            // Both calendar extenders use the current thread culture's short date pattern, the
            // same pattern ToShortDateString uses to fill the date boxes, so the picker and the
            // text agree.
            calendarButtonExtender.Format = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
            CalendarExtender1.Format = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
            WebAuthentication lwWebObj = (WebAuthentication)Session["authenticateObject"];
            theConn = lwWebObj.CreateDatabase();
            strDBName = lwWebObj.DatabaseName.ToString();
            strDBType = lwWebObj.DatabaseType.ToString();
            strUserInitial = lwWebObj.UserInitials.ToString();
            strPassword = lwWebObj.Password.ToString();
            intUserNo = lwWebObj.UserID;
            strDataFolderPath = lwWebObj.DataPath;

            strSampleNo = Session["SampNo"].ToString();
            strComponentName = Session["CompName"].ToString();
            theSIMC = (SIMC)Session["SIMCOBJ"];
            theUserInfo = theSIMC.TheUserInfo;
            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);
            // The title reads "Detail Result Entry : " followed by the analysis code, using the
            // localised text when one exists.
            lblTitle.Text = UICommonFunctions.GetI18NString(12491, "Detail Result Entry") + " : " + strComponentName;

            theAssignedAnl1 = theCurrentSample.Analyses.FirstOrDefault
                    (theAnl1 => theAnl1.AnalysisCode.ToUpper() == strComponentName);

            LoadI18NStrings();

            // The flags are cleared before CheckConfig runs. If it throws, they stay null and
            // btnSave_Click reads them as false.
            ViewState["ComponentType"] = null;//done; initialize it here; will get set for each save
            ViewState["Is_Audit_Trail_Required"] = null;//done; initialize it here; will get set for each save
            ViewState["Is_Audit_From_Null_Transaction"] = null;//done; initialize it here; will get set for each save

            //initialize the application audit objects
            bool blnAuditRequired = false;
            bool blnIsAuditReq_NullTransaction = false;
            // CheckConfig returns, through two out parameters, whether changes to
            // "SAMPLE|ANALYSIS" are audited and whether a change from an empty value is audited
            // too.
            BusinessAuditMgmt.CheckConfig("SAMPLE|ANALYSIS", theConn, out blnAuditRequired, out blnIsAuditReq_NullTransaction);
            ViewState["Is_Audit_Trail_Required"] = blnAuditRequired;
            ViewState["Is_Audit_From_Null_Transaction"] = blnIsAuditReq_NullTransaction;

            // This spec checker supplies the severity lookups used by the 62-platform colouring of
            // the result box and the limit labels.
            var theSpecChecker = new ValidateSampleSpecs(theConn);
            if (theAssignedAnl1 != null)
            {
                if (theAssignedAnl1.Analytes.Count > 0)
                {
                    lblUnitsValue.Text = theAssignedAnl1.Analytes[0].AnlUnit;
                    LblMethodRefValue.Text = theAssignedAnl1.ARef;
                    lblDueDateValue.Text = theAssignedAnl1.DueDate.ToShortDateString();
                    // With an existing result, the form shows its stored values. Without one, the
                    // else branch below takes start and end dates from the analysis itself.
                    if (theAssignedAnl1.Analytes[0].Results.Count > 0)
                    {
                        TxtResult.Text = theAssignedAnl1.Analytes[0].Results[0].Result;
                        //Code to use the background color based on the seveirty
                        if (System.Convert.ToBoolean(Session["USE_62_PLATFORM"]) == true)
                        {
                            // H gives crimson and M gives yellow. L or any other letter gives the
                            // FromArgb(192, 192, 255) default.
                            var sev = theSpecChecker.GetSpecNameAndSeverity(theAssignedAnl1.Analytes[0].Results[0].VIOLType);
                            switch (sev.Severity.ToUpper())
                            {
                                case "H":
                                    TxtResult.BackColor = System.Drawing.Color.Crimson;
                                    break;
                                case "M":
                                    TxtResult.BackColor = System.Drawing.Color.Yellow;
                                    break;
                                case "L":
                                default:
                                    TxtResult.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
                                    break;
                            }
                        }
                        else
                        {
                            // Codes 1 and 5 give crimson, and codes 2 and 4 give yellow. Any other
                            // code, including 0, gives the FromArgb(192, 192, 255) default.
                            int intVIOLType = theAssignedAnl1.Analytes[0].Results[0].VIOLType;
                            switch (intVIOLType)
                            {
                                case 1:
                                case 5:
                                    TxtResult.BackColor = System.Drawing.Color.Crimson;
                                    break;
                                case 2:
                                case 4:
                                    TxtResult.BackColor = System.Drawing.Color.Yellow;
                                    break;
                                default:
                                    TxtResult.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
                                    break;
                            }
                        }

                        TxtSecondRes.Text = theAssignedAnl1.Analytes[0].Results[0].Result2;
                        TxtMDL.Text = theAssignedAnl1.Analytes[0].Results[0].MDL;
                        TxtPQL.Text = theAssignedAnl1.Analytes[0].Results[0].PQL;
                        TxtQualifier.Text = theAssignedAnl1.Analytes[0].Results[0].Qualify;
                        // The dilution factor is shown through double.ToString, so its decimal
                        // separator follows the current culture, which is also the culture
                        // SaveAnalysisInfo parses it back with.
                        TxtDilution.Text = theAssignedAnl1.Analytes[0].Results[0].DILFactor.ToString();
                        // SIMC.minDate marks an unset date. The box then falls back to the value
                        // kept from the previous save in Session["Detail_StartDate"], and to the
                        // current time when there is none.
                        if (theAssignedAnl1.Analytes[0].Results[0].StartDate == SIMC.minDate)
                        {
                            if (Session["Detail_StartDate"] != null)
                            {
                                TxtStartDate.Text = Convert.ToString(Session["Detail_StartDate"]);
                            }
                            else
                            {
                                TxtStartDate.Text = DateTime.Now.ToShortDateString();
                            }
                            if (Session["Detail_StartTime"] != null)
                            {
                                TxtStartTime.Text = Convert.ToString(Session["Detail_StartTime"]);
                            }
                            else
                            {
                                TxtStartTime.Text = DateTime.Now.ToShortTimeString();
                            }

                        }
                        else
                        {
                            TxtStartDate.Text = theAssignedAnl1.Analytes[0].Results[0].StartDate.ToShortDateString();
                            TxtStartTime.Text = theAssignedAnl1.Analytes[0].Results[0].StartDate.ToShortTimeString();
                        }

                        // The end date and time use the same unset-date fallback, through
                        // Session["Detail_EndDate"] and Session["Detail_EndTime"].
                        if (theAssignedAnl1.Analytes[0].Results[0].EndDate == SIMC.minDate)
                        {
                            if (Session["Detail_EndDate"] != null)
                            {
                                TxtEndDate.Text = Convert.ToString(Session["Detail_EndDate"]);
                            }
                            else
                            {
                                TxtEndDate.Text = DateTime.Now.ToShortDateString();
                            }
                            if (Session["Detail_EndTime"] != null)
                            {
                                TxtEndTime.Text = Convert.ToString(Session["Detail_EndTime"]);
                            }
                            else
                            {
                                TxtEndTime.Text = DateTime.Now.ToShortTimeString();
                            }
                        }
                        else
                        {
                            TxtEndDate.Text = theAssignedAnl1.Analytes[0].Results[0].EndDate.ToShortDateString();
                            TxtEndTime.Text = theAssignedAnl1.Analytes[0].Results[0].EndDate.ToShortTimeString();
                        }

                        // An empty analyst falls back to the analyst from the previous save when
                        // it is non-blank, and otherwise to the logged-in user's initials in upper
                        // case.
                        if (String.IsNullOrEmpty(theAssignedAnl1.Analytes[0].Results[0].Analyst.ToUpper()))
                        {//analyst initial is empty then use DD-default
                            if (Session["Detail_Analyst"] != null && Convert.ToString(Session["Detail_Analyst"]).Trim().Length != 0)
                            {
                                TxtInitial.Text = Convert.ToString(Session["Detail_Analyst"]);
                            }
                            else
                            {
                                TxtInitial.Text = strUserInitial.ToUpper();
                            }
                        }
                        else
                        {//retain the analyst user
                            TxtInitial.Text = theAssignedAnl1.Analytes[0].Results[0].Analyst.ToUpper();
                        }
                    }
                    else
                    {
                        // With no result yet, the analysis-level ASDate and AEDate are used
                        // instead of result dates, with the same session and current-time
                        // fallbacks.
                        if (theAssignedAnl1.ASDate == SIMC.minDate)
                        {//if the analysis start date is not set then bind the entry/clicked date
                            if (Session["Detail_StartDate"] != null)
                            {
                                TxtStartDate.Text = Convert.ToString(Session["Detail_StartDate"]);
                            }
                            else
                            {
                                TxtStartDate.Text = DateTime.Now.ToShortDateString();
                            }
                            if (Session["Detail_StartTime"] != null)
                            {
                                TxtStartTime.Text = Convert.ToString(Session["Detail_StartTime"]);
                            }
                            else
                            {
                                TxtStartTime.Text = DateTime.Now.ToShortTimeString();
                            }
                        }
                        else
                        {
                            TxtStartDate.Text = theAssignedAnl1.ASDate.ToShortDateString();
                            TxtStartTime.Text = theAssignedAnl1.ASDate.ToShortTimeString();
                        }

                        if (theAssignedAnl1.AEDate == SIMC.minDate)
                        {//if the analysis end date is not set then bind the entry/clicked date
                            if (Session["Detail_EndDate"] != null)
                            {
                                TxtEndDate.Text = Convert.ToString(Session["Detail_EndDate"]);
                            }
                            else
                            {
                                TxtEndDate.Text = DateTime.Now.ToShortDateString();
                            }
                            if (Session["Detail_EndTime"] != null)
                            {
                                TxtEndTime.Text = Convert.ToString(Session["Detail_EndTime"]);
                            }
                            else
                            {
                                TxtEndTime.Text = DateTime.Now.ToShortTimeString();
                            }
                        }
                        else
                        {
                            TxtEndDate.Text = theAssignedAnl1.AEDate.ToShortDateString();
                            TxtEndTime.Text = theAssignedAnl1.AEDate.ToShortTimeString();
                        }
                        // This branch has no results, so Results[0] is read only when the results
                        // list holds an item.
                        if (theAssignedAnl1.Analytes[0].Results.Count == 0 || String.IsNullOrEmpty(theAssignedAnl1.Analytes[0].Results[0].Analyst.ToUpper()))
                        {//analyst initial is empty then use DD-default
                            if (Session["Detail_Analyst"] != null && Convert.ToString(Session["Detail_Analyst"]).Trim().Length != 0)
                            {
                                TxtInitial.Text = Convert.ToString(Session["Detail_Analyst"]);
                            }
                            else
                            {
                                TxtInitial.Text = strUserInitial.ToUpper();
                            }
                        }
                        else
                        {//retain the analyst user
                            TxtInitial.Text = theAssignedAnl1.Analytes[0].Results[0].Analyst.ToUpper();
                        }
                    }
                }
                //Code to retrieve the analysis validator
                if (theAssignedAnl1.Validator != "")
                {
                    lblValidatedValue.Text = theAssignedAnl1.Validator;
                }
                else
                {
                    lblValidatedValue.Text = "No";
                }
                // The location code decides whether location-specific limits exist. When they do
                // not, the analysis-wide limits are shown.
                string strAnalCode = theAssignedAnl1.AnalysisCode;
                string strAnalName = theAssignedAnl1.AnalysisName;
                string strLocCode = theCurrentSample.LocCode;

                if (System.Convert.ToBoolean(Session["USE_62_PLATFORM"]) == true)
                {
                    // ExecuteScalar returns the first column of the first row, or null when there
                    // are no rows. A non-null value therefore means at least one RESULTSPECS row
                    // exists for this location and analysis.
                    strSQL = "Select * from RESULTSPECS WHERE Objectid='" + EscapeSqlValue(strLocCode) + "' and analysiscode='" + EscapeSqlValue(strAnalCode) + "'";

                    object locationSpec = theConn.ExecuteScalar(CommandType.Text, strSQL);

                    if (locationSpec != null)
                    {
                        // Each limit is fetched separately through SpecValue. A non-empty limit is
                        // tinted by the severity configured for that spec name, and the target is
                        // never tinted.
                        lblUpperSpec.Text = SpecValue(strLocCode, strAnalCode, strAnalName, "USPEC");
                        if (lblUpperSpec.Text != "")
                            lblUpperSpec.BackColor = GetColorFromSeverity(theSpecChecker.GetSeverityFromSpec("USPEC"));
                        lblUpperWarn.Text = SpecValue(strLocCode, strAnalCode, strAnalName, "UWARN");
                        if (lblUpperWarn.Text != "")
                            lblUpperWarn.BackColor = GetColorFromSeverity(theSpecChecker.GetSeverityFromSpec("UWARN"));
                        lblTargetValue.Text = SpecValue(strLocCode, strAnalCode, strAnalName, "TARGET");
                        lblLowerWarn.Text = SpecValue(strLocCode, strAnalCode, strAnalName, "LWARN");
                        if (lblLowerWarn.Text != "")
                            lblLowerWarn.BackColor = GetColorFromSeverity(theSpecChecker.GetSeverityFromSpec("LWARN"));
                        lblLowerSpec.Text = SpecValue(strLocCode, strAnalCode, strAnalName, "LSPEC");
                        if (lblLowerSpec.Text != "")
                            lblLowerSpec.BackColor = GetColorFromSeverity(theSpecChecker.GetSeverityFromSpec("LSPEC"));
                    }


                    else
                    {
                        // With no location row, "ANALYSIS" is passed in the location position to
                        // fetch the analysis-wide limits.
                        lblUpperSpec.Text = SpecValue("ANALYSIS", strAnalCode, strAnalName, "USPEC");
                        if (lblUpperSpec.Text != "")
                            lblUpperSpec.BackColor = GetColorFromSeverity(theSpecChecker.GetSeverityFromSpec("USPEC"));
                        lblUpperWarn.Text = SpecValue("ANALYSIS", strAnalCode, strAnalName, "UWARN");
                        if (lblUpperWarn.Text != "")
                            lblUpperWarn.BackColor = GetColorFromSeverity(theSpecChecker.GetSeverityFromSpec("UWARN"));
                        lblTargetValue.Text = SpecValue("ANALYSIS", strAnalCode, strAnalName, "TARGET");
                        lblLowerWarn.Text = SpecValue("ANALYSIS", strAnalCode, strAnalName, "LWARN");
                        if (lblLowerWarn.Text != "")
                            lblLowerWarn.BackColor = GetColorFromSeverity(theSpecChecker.GetSeverityFromSpec("LWARN"));
                        lblLowerSpec.Text = SpecValue("ANALYSIS", strAnalCode, strAnalName, "LSPEC");
                        if (lblLowerSpec.Text != "")
                            lblLowerSpec.BackColor = GetColorFromSeverity(theSpecChecker.GetSeverityFromSpec("LSPEC"));
                    }
                }
                else
                {
                    // The non-62 path counts RLTSPECS rows for the location and analysis. Any
                    // count above zero selects location limits.
                    var specValidator = new ValidateSpecs60(theConn);
                    object locationSpecCount;

                    strSQL = "SELECT COUNT(*) FROM RLTSPECS WHERE LOCCODE = '" + EscapeSqlValue(strLocCode) + "' AND ACODE = '" + EscapeSqlValue(strAnalCode) + "'";
                    locationSpecCount = theConn.ExecuteScalar(CommandType.Text, strSQL);

                    if (locationSpecCount != null && Convert.ToInt32(locationSpecCount) > 0)
                    {

                        // Only the first row of the returned table is used. Colours are fixed
                        // here, red for the spec limits and yellow for the warnings, and are not
                        // taken from severity.
                        DataTable dtSpec = specValidator.GetSpecValuesBy("LOCATION", strLocCode, strAnalCode, strAnalName);
                        if (dtSpec.Rows.Count > 0)
                        {
                            lblUpperSpec.Text = dtSpec.Rows[0]["USPEC"].ToString();
                            if (lblUpperSpec.Text != "")
                                lblUpperSpec.BackColor = System.Drawing.Color.Red;
                            lblUpperWarn.Text = dtSpec.Rows[0]["UWARN"].ToString();
                            if (lblUpperWarn.Text != "")
                                lblUpperWarn.BackColor = System.Drawing.Color.Yellow;
                            lblTargetValue.Text = dtSpec.Rows[0]["TARGET"].ToString();
                            lblLowerWarn.Text = dtSpec.Rows[0]["LWARN"].ToString();
                            if (lblLowerWarn.Text != "")
                                lblLowerWarn.BackColor = System.Drawing.Color.Yellow;
                            lblLowerSpec.Text = dtSpec.Rows[0]["LSPEC"].ToString();
                            if (lblLowerSpec.Text != "")
                                lblLowerSpec.BackColor = System.Drawing.Color.Red;
                        }
                    }
                    else
                    {
                        // The analysis-wide lookup passes an empty location and fills the same
                        // labels with the same fixed colours.
                        DataTable dtSpec = specValidator.GetSpecValuesBy("ANALYSIS", string.Empty, strAnalCode, strAnalName);
                        if (dtSpec.Rows.Count > 0)
                        {
                            lblUpperSpec.Text = dtSpec.Rows[0]["USPEC"].ToString();
                            if (lblUpperSpec.Text != "")
                                lblUpperSpec.BackColor = System.Drawing.Color.Red;
                            lblUpperWarn.Text = dtSpec.Rows[0]["UWARN"].ToString();
                            if (lblUpperWarn.Text != "")
                                lblUpperWarn.BackColor = System.Drawing.Color.Yellow;
                            lblTargetValue.Text = dtSpec.Rows[0]["TARGET"].ToString();
                            lblLowerWarn.Text = dtSpec.Rows[0]["LWARN"].ToString();
                            if (lblLowerWarn.Text != "")
                                lblLowerWarn.BackColor = System.Drawing.Color.Yellow;
                            lblLowerSpec.Text = dtSpec.Rows[0]["LSPEC"].ToString();
                            if (lblLowerSpec.Text != "")
                                lblLowerSpec.BackColor = System.Drawing.Color.Red;
                        }
                    }
                }
            }
            // These header fields are filled even when the analysis was not found, because they
            // sit outside the analysis check.
            lblSampleIdValue.Text = strSampleNo;
            lblLocCodeValue.Text = theCurrentSample.LocCode;
            lblLocDescValue.Text = theCurrentSample.LocDescr;
            // Only the first two sample user fields are shown, using each CustomField's Name. Any
            // further fields are not displayed.
            for (int s = 0; s < theCurrentSample.SampleUserFields.Count; s++)
            {
                if (s == 0)
                    lblUserField1Value.Text = ((CustomField)(theCurrentSample.SampleUserFields[s])).Name;
                if (s == 1)
                    lblUserField2Value.Text = ((CustomField)(theCurrentSample.SampleUserFields[s])).Name;
            }
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex, strSQL);
        }
    }
    /// <summary>
    /// Runs when the audit reason dialog closes. The save goes ahead only when the dialog left "OK"
    /// in Session["DialogResult"], and passing true makes SaveAnalysisInfo record the reason.
    /// </summary>
    void AuditResultDialogWindow_ButtonClicked(object sender, EventArgs e)
    {
        try
        {

            if ((string)Session["DialogResult"] == "OK")
            {
                SaveAnalysisInfo(true);
            }
        }
        catch (Exception ex)
        {
            LogErrorToDB(ex, string.Empty);
        }
    }
    /// <summary>
    /// Writes the form into the first result, or adds a result when none exists and text was
    /// entered, and then sets the violation fields from a spec check. It also stores the session
    /// defaults and dates, optionally records the audit reason, refreshes the calculation caches,
    /// replaces the sample with its recalculated copy, and raises ButtonClicked(true). An exception
    /// at any step is logged, and the later steps are skipped.
    /// </summary>
    private void SaveAnalysisInfo(bool blnShowAuditDialog)
    {
        try
        {

            // Everything is reloaded from Session, because this can run on a postback from the
            // audit dialog, after DisplayWindow ran in an earlier request.
            WebAuthentication lwWebObj = (WebAuthentication)Session["authenticateObject"];
            theConn = lwWebObj.CreateDatabase();
            strUserInitial = Convert.ToString(lwWebObj.UserInitials);
            strDataFolderPath = lwWebObj.DataPath;
            strSampleNo = Session["SampNo"].ToString();
            strComponentName = Session["CompName"].ToString();
            theSIMC = (SIMC)Session["SIMCOBJ"];
            theUserInfo = theSIMC.TheUserInfo;
            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);
            lblTitle.Text = UICommonFunctions.GetI18NString(12491, "Detail Result Entry") + " : " + strComponentName;
            theAssignedAnl1 = theCurrentSample.Analyses.FirstOrDefault
                    (theAnl1 => theAnl1.AnalysisCode.ToUpper() == strComponentName);
            // theSIMCResultSpecs is passed to Results.Add when a new result is created below.
            var theSIMCResultSpecs = new ResultSpecs(theUserInfo, theConn);
            var theSIMCResultSpec = new ResultSpec(theUserInfo, theConn);
            theSIMCResultSpec.NumValue1 = 0;
            theSIMCResultSpec.NumValue2 = 0;
            theSIMCResultSpec.SpecName = "";
            theSIMCResultSpec.SpecType = "";
            theSIMCResultSpec.TextValue = "";
            // The dilution factor stays 0 for a new result when the dilution box is empty.
            double dilfactor = 0;
            if (theAssignedAnl1 != null)
            {
                string strResult = TxtResult.Text;

                decimal convertedToNum;
                // Text that does not parse as a decimal in the current culture is looked up in
                // Session["STDRESULTS"]. When found, the mapped value is stored, so typing key
                // "ABC" stores whatever value that key maps to. Numeric text is kept as typed.
                if (!Decimal.TryParse(strResult, NumberStyles.Float, CultureInfo.CurrentCulture, out convertedToNum))
                {
                    //CheckStdResults
                    Dictionary<string, string> dictTempResults = (Dictionary<string, string>)Session["STDRESULTS"];
                    if (dictTempResults.ContainsKey(strResult))
                    {
                        strResult = dictTempResults[strResult];
                    }
                }

                // An existing first result is updated in place. Otherwise a new result is added,
                // in the else-if branch below.
                if (theAssignedAnl1.Analytes[0].Results.Count > 0)
                {
                    theAssignedAnl1.Analytes[0].Results[0].Result = strResult;
                    theAssignedAnl1.Analytes[0].Results[0].Result2 = TxtSecondRes.Text;
                    theAssignedAnl1.Analytes[0].Results[0].MDL = TxtMDL.Text;
                    theAssignedAnl1.Analytes[0].Results[0].PQL = TxtPQL.Text;
                    theAssignedAnl1.Analytes[0].Results[0].Qualify = TxtQualifier.Text;
                    if (!string.IsNullOrEmpty(TxtDilution.Text))
                    {
                        theAssignedAnl1.Analytes[0].Results[0].DILFactor = Convert.ToDouble(TxtDilution.Text);
                    }
                    theAssignedAnl1.Analytes[0].Results[0].Analyst = TxtInitial.Text;

                    int intViolType = 0;
                    string strEnumSeverity = string.Empty;
                    string strViolValue = string.Empty;
                    ElroVel.Result objResult1 = null;
                    string strAnalCode = theAssignedAnl1.AnalysisCode;
                    string strAnalName = theAssignedAnl1.AnalysisName;
                    string strLocCode = theCurrentSample.LocCode;

                    // The location-versus-analysis choice here always queries RESULTSPECS,
                    // whatever the platform flag is, unlike DisplayWindow.
                    strSQL = "Select * from RESULTSPECS WHERE Objectid='" + EscapeSqlValue(strLocCode) + "' and analysiscode='" + EscapeSqlValue(strAnalCode) + "'";

                    object locationSpec = theConn.ExecuteScalar(CommandType.Text, strSQL);
                    if (locationSpec != null)
                    {
                        // One ElroVel.Result is validated against location specs, with SAMPNO
                        // carrying the location code. When Validate returns true, its violation
                        // value, type and severity are read back; otherwise the violation type
                        // stays 0.
                        objResult1 = new ElroVel.Result();
                        var theLocSpecs = new LocationSpecs(theConn);
                        //Moved from validate sample specs class
                        objResult1.ACODE = strComponentName;
                        objResult1.ANALYTE = strAnalName;
                        objResult1.SAMPNO = strLocCode;
                        // The spec check uses the raw text box value, not strResult after the
                        // standard-result mapping.
                        objResult1.RESULT = Convert.ToString(TxtResult.Text);

                        theLocSpecs.TheResultList.Add(objResult1);
                        intViolType = 0;
                        if (theLocSpecs.Validate())
                        {
                            strViolValue = theLocSpecs.TheResultList[0].VIOLVALUE;
                            intViolType = theLocSpecs.TheResultList[0].VIOLTYPE;
                            strEnumSeverity = theLocSpecs.TheResultList[0].EnumSeverity.ToString();
                        }
                    }
                    else
                    {
                        objResult1 = new ElroVel.Result();
                        var theAnalysisSpecs = new AnalysisSpecs(theConn);
                        //Moved from validate sample specs class
                        objResult1.ACODE = strComponentName;
                        objResult1.ANALYTE = strAnalName;
                        // In the analysis-wide check, SAMPNO carries the literal "ANALYSIS" in
                        // place of a location code.
                        objResult1.SAMPNO = "ANALYSIS";
                        objResult1.RESULT = Convert.ToString(TxtResult.Text);

                        theAnalysisSpecs.TheResultList.Add(objResult1);
                        intViolType = 0;
                        if (theAnalysisSpecs.Validate())
                        {
                            strViolValue = theAnalysisSpecs.TheResultList[0].VIOLVALUE;
                            intViolType = theAnalysisSpecs.TheResultList[0].VIOLTYPE;
                            strEnumSeverity = theAnalysisSpecs.TheResultList[0].EnumSeverity.ToString();
                        }
                    }
                    //Code to use the background color based on the seveirty for both versions.
                    if (System.Convert.ToBoolean(Session["USE_62_PLATFORM"]) == true)
                    {
                        switch (strEnumSeverity.ToUpper())
                        {
                            case "H":
                                TxtResult.BackColor = System.Drawing.Color.Crimson;
                                break;
                            case "M":
                                TxtResult.BackColor = System.Drawing.Color.Yellow;
                                break;
                            case "L":
                            default:
                                TxtResult.BackColor = System.Drawing.Color.White;
                                break;
                        }
                    }
                    else
                    {
                        switch (intViolType)
                        {
                            case 1:
                            case 5:
                                TxtResult.BackColor = System.Drawing.Color.Crimson;
                                break;
                            case 2:
                            case 4:
                                TxtResult.BackColor = System.Drawing.Color.Yellow;
                                break;
                            default:
                                TxtResult.BackColor = System.Drawing.Color.White;
                                break;
                        }
                    }
                    // Updating an existing result stamps the modification time and user.
                    theAssignedAnl1.Analytes[0].Results[0].RModDate = DateTime.Now;
                    theAssignedAnl1.Analytes[0].Results[0].RModUser = strUserInitial;

                    // A positive violation type records the value, time and user. Zero resets only
                    // VIOLDate to SIMC.minDate and leaves any earlier VIOLValue and VIOLUser as
                    // they were.
                    theAssignedAnl1.Analytes[0].Results[0].VIOLType = intViolType;
                    if (intViolType > 0)
                    {
                        theAssignedAnl1.Analytes[0].Results[0].VIOLValue = strViolValue;
                        theAssignedAnl1.Analytes[0].Results[0].VIOLDate = DateTime.Now;
                        theAssignedAnl1.Analytes[0].Results[0].VIOLUser = strUserInitial;
                    }
                    else
                    {
                        theAssignedAnl1.Analytes[0].Results[0].VIOLDate = SIMC.minDate;
                    }
                }
                else if (TxtResult.Text != "")
                {
                    if (!string.IsNullOrEmpty(TxtDilution.Text))
                    {
                        dilfactor = Convert.ToDouble(TxtDilution.Text);
                    }
                    // The form values go in by position, with the current time for the date
                    // arguments and the literal "REPL_001". The new result becomes Results[0],
                    // since the list was empty.
                    theAssignedAnl1.Analytes[0].Results.Add(strResult, TxtSecondRes.Text, TxtQualifier.Text, TxtMDL.Text, 0, "", DateTime.Now, "", 0, DateTime.Now, "", dilfactor, "", DateTime.Now, DateTime.Now, TxtInitial.Text, TxtPQL.Text, "", "", "", "", "REPL_001", theSIMCResultSpecs, theUserInfo);
                    // The analysis status becomes 1 once its first result is added. The new
                    // result's RModDate is then set to SIMC.minDate, so a fresh result carries no
                    // modification stamp, unlike an updated one.
                    theAssignedAnl1.Status = 1;
                    theAssignedAnl1.Analytes[0].Results[0].RModDate = SIMC.minDate;

                    int intViolType = 0;
                    string strEnumSeverity = string.Empty;
                    string strViolValue = string.Empty;
                    ElroVel.Result objResult1 = null;
                    string strAnalCode = theAssignedAnl1.AnalysisCode;
                    string strAnalName = theAssignedAnl1.AnalysisName;
                    string strLocCode = theCurrentSample.LocCode;

                    // This is the same location-versus-analysis spec check as in the update
                    // branch, run against the newly added result.
                    strSQL = "Select * from RESULTSPECS WHERE Objectid='" + EscapeSqlValue(strLocCode) + "' and analysiscode='" + EscapeSqlValue(strAnalCode) + "'";

                    object locationSpec = theConn.ExecuteScalar(CommandType.Text, strSQL);
                    if (locationSpec != null)
                    {
                        objResult1 = new ElroVel.Result();
                        var theLocSpecs = new LocationSpecs(theConn);
                        //Moved from validate sample specs class
                        objResult1.ACODE = strComponentName;
                        objResult1.ANALYTE = strAnalName;
                        objResult1.SAMPNO = strLocCode;
                        objResult1.RESULT = Convert.ToString(TxtResult.Text);

                        theLocSpecs.TheResultList.Add(objResult1);
                        intViolType = 0;
                        if (theLocSpecs.Validate())
                        {
                            strViolValue = theLocSpecs.TheResultList[0].VIOLVALUE;
                            intViolType = theLocSpecs.TheResultList[0].VIOLTYPE;
                            strEnumSeverity = theLocSpecs.TheResultList[0].EnumSeverity.ToString();
                        }
                    }
                    else
                    {
                        objResult1 = new ElroVel.Result();
                        var theAnalysisSpecs = new AnalysisSpecs(theConn);
                        //Moved from validate sample specs class
                        objResult1.ACODE = strComponentName;
                        objResult1.ANALYTE = strAnalName;
                        objResult1.SAMPNO = "ANALYSIS";
                        objResult1.RESULT = Convert.ToString(TxtResult.Text);

                        theAnalysisSpecs.TheResultList.Add(objResult1);
                        intViolType = 0;
                        if (theAnalysisSpecs.Validate())
                        {
                            strViolValue = theAnalysisSpecs.TheResultList[0].VIOLVALUE;
                            intViolType = theAnalysisSpecs.TheResultList[0].VIOLTYPE;
                            strEnumSeverity = theAnalysisSpecs.TheResultList[0].EnumSeverity.ToString();
                        }
                    }
                    //Code to use the background color based on the seveirty
                    switch (strEnumSeverity.ToUpper())
                    {
                        case "H":
                            TxtResult.BackColor = System.Drawing.Color.Crimson;
                            break;
                        case "M":
                            TxtResult.BackColor = System.Drawing.Color.Yellow;
                            break;
                        case "L":
                        default:
                            TxtResult.BackColor = System.Drawing.Color.White;
                            break;
                    }
                    theAssignedAnl1.Analytes[0].Results[0].VIOLType = intViolType;
                    if (intViolType > 0)
                    {
                        theAssignedAnl1.Analytes[0].Results[0].VIOLValue = strViolValue;
                        theAssignedAnl1.Analytes[0].Results[0].VIOLDate = DateTime.Now;
                        theAssignedAnl1.Analytes[0].Results[0].VIOLUser = strUserInitial;
                    }

                    else
                    {
                        theAssignedAnl1.Analytes[0].Results[0].VIOLDate = SIMC.minDate;
                    }
                }
                // The analyst is stored on the analysis whether or not a result exists.
                theAssignedAnl1.Analyst = TxtInitial.Text;
                //keep the analyst and date time in the session as defaults for the next entry
                Session["Detail_Analyst"] = TxtInitial.Text.Trim().ToUpper(); //global variable for default analyst entered with time
                Session["Detail_StartDate"] = TxtStartDate.Text.Trim(); ;
                Session["Detail_StartTime"] = TxtStartTime.Text.Trim();
                Session["Detail_EndDate"] = TxtEndDate.Text.Trim();
                Session["Detail_EndTime"] = TxtEndTime.Text.Trim();

                // This sets the result analyst again, which also covers a result just added
                // through Results.Add.
                if (theAssignedAnl1.Analytes[0].Results.Count > 0)
                {
                    theAssignedAnl1.Analytes[0].Results[0].Analyst = TxtInitial.Text; //result analyst initial
                }

                // Date and time text are joined with a space and parsed in the current culture.
                // When parsing fails, the existing ASDate or AEDate and the result dates are left
                // unchanged.
                String strStartDate = TxtStartDate.Text + ' ' + TxtStartTime.Text;
                DateTime dt;
                String strEndDate = TxtEndDate.Text + ' ' + TxtEndTime.Text;
                if (DateTime.TryParse(strStartDate, out dt))
                {
                    theAssignedAnl1.ASDate = Convert.ToDateTime(strStartDate);
                    if (theAssignedAnl1.Analytes[0].Results.Count > 0)
                    {
                        theAssignedAnl1.Analytes[0].Results[0].StartDate = Convert.ToDateTime(strStartDate);
                    }
                }

                if (DateTime.TryParse(strEndDate, out dt))
                {
                    theAssignedAnl1.AEDate = Convert.ToDateTime(strEndDate);
                    if (theAssignedAnl1.Analytes[0].Results.Count > 0)
                    {
                        theAssignedAnl1.Analytes[0].Results[0].EndDate = Convert.ToDateTime(strEndDate);
                    }
                }
            }

            // The reason is stored only on the path through the audit dialog. Direct saves record
            // no reason.
            if (blnShowAuditDialog)
            {
                //time to store the reason for update
                string strKey = string.Empty;
                // The key uses the same "sampleNo|analysisCode" form as the dialog's ObjectId, so
                // saving the same analysis again overwrites its earlier reason.
                strKey = strSampleNo + "|" + theAssignedAnl1.AnalysisCode;
                //key is already added or has old value

                if (Session["SingleCompAuditReasons"] == null)
                {
                    lstSortedAuditReasonList = new SortedList();
                }
                else
                {
                    lstSortedAuditReasonList = (SortedList)Session["SingleCompAuditReasons"];
                }
                // The SortedList indexer returns null for a missing key, which separates adding a
                // new entry from replacing an existing one. Add would throw on a duplicate key.
                if (lstSortedAuditReasonList[strKey] == null)
                {
                    //add the reason for this audit
                    lstSortedAuditReasonList.Add(strKey, Convert.ToString(Session["AuditReason"]));
                }
                else
                {
                    //update the reason for this audit
                    lstSortedAuditReasonList[strKey] = Convert.ToString(Session["AuditReason"]);
                }
                // The list is written back so the reasons gathered in this session stay available
                // across requests.
                Session["SingleCompAuditReasons"] = lstSortedAuditReasonList;
            }
            //Calculation engine code.
            WebAuthentication WebObj = lwWebObj;
            Database theConnection = theConn;
            // The calculation caches are loaded for the current sample only.
            List<String> lstsampleNumbers = new List<string>();
            lstsampleNumbers.Add(strSampleNo);
            LoadCalculationEngineDataInCache(WebObj, theConnection, lstsampleNumbers, theSIMC.TheUserInfo);
            // A new calculation object is built for each save, with the data folder path and the
            // user's folder path.
            LWCalculationEngine.LWCalculation theSimCalculation_DR = new LWCalculationEngine.LWCalculation(theUserInfo, theConn, strDataFolderPath, theUserInfo.UserFolderPath);

            // ANL_LIST, ANALYTES, SFRANGES and SYSMGR are copied from the shared
            // SIMCDataRepository into the round-off repository only when that repository lacks
            // them. Copy() is needed because a DataTable can belong to only one DataSet.
            if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANL_LIST") && !theSimCalculation_DR.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("ANL_LIST"))
            {
                theSimCalculation_DR.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Copy());
            }
            if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYTES") && !theSimCalculation_DR.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("ANALYTES"))
            {
                theSimCalculation_DR.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].Copy());
            }
            if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SFRANGES") && !theSimCalculation_DR.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("SFRANGES"))
            {
                theSimCalculation_DR.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SFRANGES"].Copy());
            }
            if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR") && !theSimCalculation_DR.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("SYSMGR"))
            {
                theSimCalculation_DR.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
            }

            // The round-off data is loaded after the copies, so the tables copied above are
            // already in place.
            theSimCalculation_DR.TheRoundOffDataRepository.LoadRoundOffDataRepository(theConn, theSIMC.TheUserInfo.DatabaseType);

            // The sample is replaced at its own index with the object PerformSamplePendingCalcs
            // returns for this analysis, so the recalculated values replace the edited sample in
            // the group.
            theSIMC.SampGroup.Samps[theSIMC.SampGroup.Samps.IndexOf(theCurrentSample)] = theSimCalculation_DR.PerformSamplePendingCalcs(theCurrentSample, theAssignedAnl1.AnalysisCode);

            // Writing the SIMC object back to Session and then raising ButtonClicked(true) lets
            // the host act on the saved and recalculated data.
            Session["SIMCOBJ"] = theSIMC;
            OnClick(null);
        }

        catch (Exception ex)
        {
            LogErrorToDB(ex, strSQL);
        }

    }
    //Load data for CALC  Cache
    private void LoadCalculationEngineDataInCache(WebAuthentication theWebAuthentication, Database theConnection, List<String> lstsampleNumbers, UserInfo theUserInfo)
    {
        // When any of XLCALCHEAD, XLPARAMS, CALCDEFS, CALCPARAMS or SYSMGR is missing from the
        // shared store, the sample repository data is reloaded for the given samples. Nothing is
        // loaded when the store itself is null.
        if (SIMCDataRepository.Instance().TheSIMCDataStore != null)
        {
            if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLCALCHEAD") == false ||
                SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLPARAMS") == false ||
                SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCDEFS") == false ||
                SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS") == false ||
                SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR") == false)
            {
                SIMCDataRepository.Instance().LoadSampleRepositoryData(theConnection, theUserInfo, lstsampleNumbers.ToArray());
            }
        }

        // Each table is copied from the shared store into the calculation repository singleton
        // only when the source has it and the target does not, so repeated saves add no
        // duplicates.
        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLCALCHEAD")
            && LWCalculationEngine.CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("XLCALCHEAD") == false)
        {
            LWCalculationEngine.CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLCALCHEAD"].Copy());
        }

        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLPARAMS")
            && LWCalculationEngine.CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("XLPARAMS") == false)
        {
            LWCalculationEngine.CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLPARAMS"].Copy());
        }

        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCDEFS")
            && LWCalculationEngine.CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCDEFS") == false)
        {
            LWCalculationEngine.CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCDEFS"].Copy());
        }
        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS")
            && LWCalculationEngine.CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCPARAMS") == false)
        {
            LWCalculationEngine.CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCPARAMS"].Copy());
        }
        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS_ALL")
            && LWCalculationEngine.CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCPARAMS_ALL") == false)
        {
            LWCalculationEngine.CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCPARAMS_ALL"].Copy());
        }
        // The else branch runs when SYSMGR was not copied. It loads the settings when the source
        // lacks them, then copies them when the target still lacks them. When the target already
        // holds SYSMGR, it does nothing.
        if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR")
            && LWCalculationEngine.CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("SYSMGR") == false)
        {
            LWCalculationEngine.CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
        }
        else
        {
            if (SIMCDataRepository.Instance().TheSIMCDataStore != null && !SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR"))
                SIMCDataRepository.Instance().LoadSysMgrSettings(theConnection, theUserInfo);
            if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR")
         && LWCalculationEngine.CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("SYSMGR") == false)
                LWCalculationEngine.CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
        }
        // The calculation repository is loaded for the sample numbers, using the database type
        // from the authentication object.
        LWCalculationEngine.CalculationDataRepository.Instance().LoadCalculationDataRepository(theConnection,
                        theWebAuthentication.DatabaseType, lstsampleNumbers.ToArray());
    }
    /// <summary>
    /// H gives red and M gives yellow. L, any other value and null give the FromArgb(192, 192, 255)
    /// default, because a null string in a switch falls to default.
    /// </summary>
    private System.Drawing.Color GetColorFromSeverity(string strSeverity)
    {
        System.Drawing.Color cl = System.Drawing.Color.FromArgb(192, 192, 255);
        try
        {
            switch (strSeverity)
            {
                case "H":
                    cl = System.Drawing.Color.Red;
                    break;
                case "M":
                    cl = System.Drawing.Color.Yellow;
                    break;
                case "L":
                default:
                    cl = System.Drawing.Color.FromArgb(192, 192, 255);
                    break;
            }
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.DEV), Convert.ToString(LWPlatform.Error.LOG_TYPE.WARNING));
        }
        return cl;

    }
    /// <summary>
    /// Each call creates a new ValidateSampleSpecs and returns the single limit named by
    /// strSpecName. Exceptions reach DisplayWindow's catch, which logs them.
    /// </summary>
    private string SpecValue(string strLocCode, string strAnlCode, string strAnlName, string strSpecName)
    {
        try
        {
            var sampleSpecs = new ValidateSampleSpecs(theConn);
            return sampleSpecs.GetSpecValueBy(strLocCode, strAnlCode, strAnlName, strSpecName);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Doubles every single quote so the value stays inside a quoted SQL literal, for example
    /// O'Neil becomes O''Neil. Null is returned unchanged.
    /// </summary>
    private static string EscapeSqlValue(string strValue)
    {
        return strValue == null ? null : strValue.Replace("'", "''");
    }
    /// <summary>
    /// Fills the field labels for the language id in Session["SelLanguageId"], and a missing value
    /// converts to 0. The third argument is the text used when no translation exists.
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
            LWPlatform.Localize theLocalize = new Localize();
            int selectedLanguageId = Convert.ToInt32(Session["SelLanguageId"]);
            lblSampleId.Text = theLocalize.GetLocalText(selectedLanguageId, 11874, "Sample ID");
            lblLocCode.Text = theLocalize.GetLocalText(selectedLanguageId, 11981, "FR_LOCCODE (LOCCODE)");
            lblLocDesc.Text = theLocalize.GetLocalText(selectedLanguageId, 11982, "LK Location Descript");
            LblMethodRef.Text = theLocalize.GetLocalText(selectedLanguageId, 12264, "Method Reference");
            lblUnits.Text = theLocalize.GetLocalText(selectedLanguageId, 10991, "Units");
            lblUserField1.Text = theLocalize.GetLocalText(selectedLanguageId, 12280, "UserField1");
            lblUserField2.Text = theLocalize.GetLocalText(selectedLanguageId, 12281, "UserField2");
            lblCurObjects.Text = theLocalize.GetLocalText(selectedLanguageId, 12282, "Current objects");
            lblValidated.Text = theLocalize.GetLocalText(selectedLanguageId, 12283, "Validated");
            lblResult.Text = theLocalize.GetLocalText(selectedLanguageId, 11733, "Result");
            lblQualifier.Text = theLocalize.GetLocalText(selectedLanguageId, 11862, "Qualifier");
            lblSecondaryResult.Text = theLocalize.GetLocalText(selectedLanguageId, 11522, "Secondary result");
            lblDilutionfactor.Text = theLocalize.GetLocalText(selectedLanguageId, 12211, "Dilution factor");
            lblMDL.Text = theLocalize.GetLocalText(selectedLanguageId, 11749, "MDL");
            lblPQL.Text = theLocalize.GetLocalText(selectedLanguageId, 11750, "PQL");
            lblLowerspecification.Text = theLocalize.GetLocalText(selectedLanguageId, 1486, "Lower specification");
            lblLowerwarning.Text = theLocalize.GetLocalText(selectedLanguageId, 3354, "Lower warning");
            lblTarget.Text = theLocalize.GetLocalText(selectedLanguageId, 11485, "Target");
            lblUpperwarning.Text = theLocalize.GetLocalText(selectedLanguageId, 3356, "Upper warning");
            lblUpperspecification.Text = theLocalize.GetLocalText(selectedLanguageId, 1487, "Upper specification");
            lblAnalystinitials.Text = theLocalize.GetLocalText(selectedLanguageId, 12284, "Analyst initials");
            lblDuedate.Text = theLocalize.GetLocalText(selectedLanguageId, 11845, "Due date");
            lblStartdate.Text = theLocalize.GetLocalText(selectedLanguageId, 12285, "Start date");
            lblStarttime.Text = theLocalize.GetLocalText(selectedLanguageId, 12286, "Start time");
            lblEnddate.Text = theLocalize.GetLocalText(selectedLanguageId, 12287, "End date");
            lblEndtime.Text = theLocalize.GetLocalText(selectedLanguageId, 12288, "End time");
            lblAnalName.Text = theLocalize.GetLocalText(selectedLanguageId, 11427, "Analysis");
            lblAnalysisData.Text = theLocalize.GetLocalText(selectedLanguageId, 12289, "Analysis data");
            lblResultSpec.Text = theLocalize.GetLocalText(selectedLanguageId, 12290, "Result Specification");

        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.DEV), Convert.ToString(LWPlatform.Error.LOG_TYPE.ERROR));
        }
    }
    /// <summary>
    /// A lost session, with no Session["UserName"], redirects to the login page, and
    /// Response.Redirect ends the current response. Otherwise the exception is handed to
    /// WebExceptionHandler with the source name "LWWebTop".
    /// </summary>
    private void LogErrorToDB(Exception ex, string strSQL)
    {
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
        }
        else
        {
            WebAuthentication lwWebObj = (WebAuthentication)Session["authenticateObject"];
            Database theLogConn = lwWebObj.CreateDatabase();
            //append the SQL statement with the exception here.
            if (!String.IsNullOrEmpty(strSQL))
            {
                // The SQL is attached under "LASTSQL" only when that key is absent or null, so a
                // statement recorded earlier on the exception is not overwritten.
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, lwWebObj.DatabaseType));
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(strSQL, lwWebObj.DatabaseType);
                }
            }

            LWBusinessLayer.WebExceptionHandler theErrorHandler = new LWBusinessLayer.WebExceptionHandler(ex, theLogConn, "LWWebTop", "", "", lwWebObj);

        }
    }

    #endregion
}
