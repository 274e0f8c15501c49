/*
 * Shows a read-only summary of one analysis assigned to a sample held in the session. Page_Load
 * reads the sample number and component name from the request and finds that sample in the
 * session's SIMC object. It picks the first analysis whose upper-cased code equals the component
 * name, then fills the value labels from that analysis and from five spec lookups made through
 * SpecValue. SpecValue uses the database connection that Page_Load creates, and LoadI18NStrings
 * then sets the caption labels and title. InitializeCulture runs earlier in the page life cycle
 * and sets the thread cultures that the later ToString calls format with.
 */
using System;
using System.Data;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LWSIMCServer;
using System.Globalization;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;
using ElroVel;

/// <summary>
/// Implementing IRequiresSessionState gives the page read-write session access, which it needs for
/// the authentication object, the SIMC object and the language and culture keys.
/// </summary>
public class ResultsEntry_AnalysisInfo : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region Controls
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected Label LblAnalCode;
    protected Label AnalysisCodeLabel;
    protected Label LblName;
    protected Label AnalysisNameLabel;
    protected Label LblUnit;
    protected Label UnitLabel;
    protected Label LblDepartment;
    protected Label DepartmentLabel;
    protected Label LblDefaultMDL;
    protected Label MDLLabel;
    protected Label LblSpecInfo;
    protected Label SpecInfoLabel;
    protected Label LblMethodRef;
    protected Label MethodRefLabel;
    protected Label Lblholddays;
    protected Label HoldDaysLabel;
    protected Label LblCalculation;
    protected Label CalculationLabel;
    protected Label LblCalcTrigger;
    protected Label CalculationTriggerLabel;
    protected Label LblExcelCustCalc;
    protected Label ExcelCalLabel;
    protected Label LblExcelCustCalcTrig;
    protected Label ExcelCalTriggerLabel;
    protected Label LblUpSpecLimit;
    protected Label USpecLabel;
    protected Label LblReportable;
    protected Label ReportableLabel;
    protected Label LblUpWarnLimit;
    protected Label UWarnLabel;
    protected Label LblInvoicable;
    protected Label InvoiceLabel;
    protected Label LblTargetValue;
    protected Label TargetLabel;
    protected Label LblListPrice;
    protected Label ListPriceLabel;
    protected Label LblLwWarnLimit;
    protected Label LWarnLabel;
    protected Label LblWorkUnit;
    protected Label WorkUnitLabel;
    protected Label LblLwSpecLimit;
    protected Label LSpecLabel;
    protected Label LblSigFigures;
    protected Label SigFigLabel;
    protected Label lblAnalName;
    protected Label FormulaLabel;
    protected ImageButton btnCancel;
    protected HtmlForm form1;
    #endregion

    #region Member Variables
    /// <summary>
    /// These fields are filled afresh by Page_Load on every request, because ASP.NET builds a new
    /// page instance per request; only Session carries data between requests.
    /// </summary>
    private string strSampleNo;
    private string strComponentName;
    private string strDBName;
    private string strDBType;
    private string strUserInitial;
    private string strPassword;
    private int intUserNo;
    SIMC ObjSIMC;
    string strXML;
    /// <summary>
    /// Created in Page_Load before any SpecValue call; SpecValue depends on it being set.
    /// </summary>
    Database theConn;
    Sample theCurrentSample;
    AssignedAnalysis theAssignedAnl1;
    UserInfo theUserInfo;
    #endregion

    /// <summary>
    /// Typed accessor that casts the context's profile object.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    /// <summary>
    /// Typed accessor that casts the running application object to the site's global class.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
    

    /// <summary>
    /// Page load event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Any exception from the steps below is logged and swallowed, so the page still renders,
        // with every label not yet set left at its markup value.
        try
        {
            // Button image URL and rollover attributes live in view state, so setting them on the
            // first load carries them through postbacks. For example, SelLanguage "en" gives
            // ../images/EN/Cancel1_Reg.gif.
            if (!IsPostBack)
            {
                btnCancel.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                btnCancel.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
                btnCancel.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");
            
            }
            //Get Auth Object
            LWPlatform.WebAuthentication authenticate = (LWPlatform.WebAuthentication)Session["authenticateObject"];

            // The rest of the work runs on every request, postbacks included, so the labels are
            // rebuilt from session data each time.
            theConn = authenticate.CreateDatabase();
            //get the object from auth object
            strDBName = authenticate.DatabaseName.ToString();
            strDBType = authenticate.DatabaseType.ToString();
            strUserInitial = authenticate.UserInitials.ToString();
            strPassword = authenticate.Password.ToString();
            intUserNo = authenticate.UserID;
            
            theUserInfo = new UserInfo(strUserInitial,strPassword, strDBName, strDBType, intUserNo);

            // Request's indexer searches the query string, form, cookies and server variables in
            // turn; a missing key yields null and makes ToString throw into the catch below.
            strSampleNo = Request["SampNo"].ToString();
            strComponentName = Request["CompName"].ToString();
            ObjSIMC = (SIMC)Session["SIMCOBJ"];

            theCurrentSample = ObjSIMC.SampGroup.Samps.GetItem(strSampleNo);
            strXML = ObjSIMC.SaveAsXML();
            // The component name comes from the request, so it is HTML-encoded before going into
            // the title.
            Title = UICommonFunctions.GetI18NString(11957, "Analysis Information") + " : " + HttpUtility.HtmlEncode(strComponentName) + " ";
            string calcStatus="";
            string calcTrigger="";
            string xlCalc="";
            string xlCalcTrigger="";

            // Only the analysis code is upper-cased, so CompName must already be upper case: a
            // code "ph" matches CompName "PH" but not "ph". If no analysis matches, nothing below
            // runs, so captions stay unlocalized too.
            theAssignedAnl1 = theCurrentSample.Analyses.Where(theAnl1 => { if (theAnl1.AnalysisCode.ToUpper() == strComponentName)return true; return false; }).FirstOrDefault();
            if (theAssignedAnl1 != null)
            {

                // Three outcomes: IsCalcTarget true with IsXLCalcTarget true gives " Defined -
                // disabled ", IsCalcTarget true alone gives " Defined ", and anything else gives "
                // NotDefined ".
                if (theAssignedAnl1.IsCalcTarget == true)
                {

                    if (theAssignedAnl1.IsXLCalcTarget == true)
                    {
                        calcStatus = " Defined - disabled ";
                    }
                    else
                    {
                        calcStatus = " Defined ";
                    }
                }
                else
                    calcStatus = " NotDefined ";

                if (theAssignedAnl1.IsCalcTrigger == true)
                    calcTrigger = " Yes  ";
                else
                    calcTrigger = " No  ";

                // When an Excel calculation is defined, its code is shown instead of a status
                // word.
                if (theAssignedAnl1.IsXLCalcTarget == true)
                    xlCalc = theAssignedAnl1.XLCalculationCode;
                else
                    xlCalc = " Not Defined ";

                if (theAssignedAnl1.IsXLCalcTrigger == true)

                    xlCalcTrigger = " Yes  ";
                else
                    xlCalcTrigger = " No  ";



                AnalysisCodeLabel.Text = theAssignedAnl1.AnalysisCode;
                AnalysisNameLabel.Text = theAssignedAnl1.AnalysisName;
                // Shows the unit of the first analyte only; an empty analyte list throws here and
                // leaves all later labels unset.
                UnitLabel.Text = theAssignedAnl1.Analytes[0].AnlUnit;
                DepartmentLabel.Text = theAssignedAnl1.Dept;
                MDLLabel.Text = theAssignedAnl1.AMDL;
                SpecInfoLabel.Text = theAssignedAnl1.SIForm;
                MethodRefLabel.Text = theAssignedAnl1.ARef;
                // HoldDays, Price, WorkUnit and SigFigs are formatted through ToString, so their
                // text follows the thread culture set in InitializeCulture.
                HoldDaysLabel.Text = theAssignedAnl1.HoldDays.ToString();
                CalculationLabel.Text = calcStatus;
                CalculationTriggerLabel.Text = calcTrigger;
                ExcelCalLabel.Text = xlCalc;
                ExcelCalTriggerLabel.Text = xlCalcTrigger;
                string strAnlCode;
                string strAnlName;
                strAnlCode = theAssignedAnl1.AnalysisCode;
                strAnlName = theAssignedAnl1.AnalysisName;
                // Each of the five spec lookups is a separate SpecValue call, keyed by analysis
                // code, analysis name and spec name.
                USpecLabel.Text = SpecValue(strAnlCode, strAnlName, "USPEC"); 

                // Reportable is the opposite of the IsNonReportable flag (ANL_LIST.NONREP).
                if (theAssignedAnl1.IsNonReportable == true)
                    ReportableLabel.Text = "No";
                else
                    ReportableLabel.Text = "Yes";
                UWarnLabel.Text = SpecValue(strAnlCode, strAnlName, "UWARN");
                // Invoicable is the opposite of the IsNonInvoiceable flag (ANL_LIST.NONINV).
                if (theAssignedAnl1.IsNonInvoiceable ==true)
                    InvoiceLabel.Text = "No";
                else
                    InvoiceLabel.Text = "Yes";
                TargetLabel.Text = SpecValue(strAnlCode,strAnlName,"TARGET");
                ListPriceLabel.Text = theAssignedAnl1.Price.ToString();
                LWarnLabel.Text = SpecValue(strAnlCode, strAnlName, "LWARN");
                WorkUnitLabel.Text = theAssignedAnl1.WorkUnit.ToString();
                LSpecLabel.Text = SpecValue(strAnlCode, strAnlName, "LSPEC");
                SigFigLabel.Text = theAssignedAnl1.SigFigs.ToString();
                FormulaLabel.Text = theAssignedAnl1.CalculationFunction;
                // Runs only when a matching analysis was found, after all value labels are set.
                LoadI18NStrings();
            }
        }
        catch (Exception ex)
        {

            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());

        }
    }

    /// <summary>
    /// Returns the named spec value for one analysis by building a ValidateSampleSpecs over theConn
    /// and asking for scope "ANALYSIS". Exceptions go back to Page_Load's catch.
    /// </summary>
    private string SpecValue(string strAnlCode, string strAnlName, string strSpecName)
    {
        try
        {
            string strSpecValue = "";
            // A new instance per call, so the five lookups in Page_Load create five instances.
            ElroVel.ValidateSampleSpecs theVSPec = new ValidateSampleSpecs(theConn);
            strSpecValue=theVSPec.GetSpecValueBy("ANALYSIS", strAnlCode, strAnlName, strSpecName);

            return strSpecValue;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #region Load I18NStrings
    /// <summary>
    /// Initialize all the label controls
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {

            LWPlatform.Localize Localize = new LWPlatform.Localize();
            // Convert.ToInt32 turns a missing session value into 0.
            int intLanguageID = Convert.ToInt32(Session["SelLanguageId"]);
            // Each caption is looked up by the language id plus a numeric text id, with a literal
            // text passed alongside.
            LblAnalCode.Text = Localize.GetLocalText(intLanguageID, 2827, "Analysis Code");
            LblName.Text = Localize.GetLocalText(intLanguageID, 11700, "Name");
            LblUnit.Text = Localize.GetLocalText(intLanguageID, 11702, "Unit");
            LblDepartment.Text = Localize.GetLocalText(intLanguageID, 12208, "Department");
            LblDefaultMDL.Text = Localize.GetLocalText(intLanguageID, 12262, "Default MDL");
            LblSpecInfo.Text = Localize.GetLocalText(intLanguageID, 12263, "Special Info Frm");
            LblMethodRef.Text = Localize.GetLocalText(intLanguageID, 12264, "Method Reference");
            Lblholddays.Text = Localize.GetLocalText(intLanguageID, 12265, "Default hold days");
            LblCalculation.Text = Localize.GetLocalText(intLanguageID, 11432, "Calculation");
            LblCalcTrigger.Text = Localize.GetLocalText(intLanguageID, 12266, "Calculation Trigger");
            LblExcelCustCalc.Text = Localize.GetLocalText(intLanguageID, 12267, "Excel Custom Calculation");
            LblExcelCustCalcTrig.Text = Localize.GetLocalText(intLanguageID, 12268, "Excel Calculation Trigger");
            LblUpSpecLimit.Text = Localize.GetLocalText(intLanguageID, 12269, "Upper Specifiction Limit");
            LblReportable.Text = Localize.GetLocalText(intLanguageID, 11448, "Reportable");
            LblUpWarnLimit.Text = Localize.GetLocalText(intLanguageID, 12270, "Upper Warning Limit");
            LblInvoicable.Text = Localize.GetLocalText(intLanguageID, 11449, "Invoicable");
            LblTargetValue.Text = Localize.GetLocalText(intLanguageID, 12271, "Target Value");
            LblListPrice.Text = Localize.GetLocalText(intLanguageID, 12272, "List Price");
            LblLwWarnLimit.Text = Localize.GetLocalText(intLanguageID, 12273, "Lower Warning Limit");
            LblWorkUnit.Text = Localize.GetLocalText(intLanguageID, 12274, "Work Unit");
            LblLwSpecLimit.Text = Localize.GetLocalText(intLanguageID, 12275, "Lower Specifiction Limit");
            LblSigFigures.Text = Localize.GetLocalText(intLanguageID, 11464, "Significant Figures");
            lblAnalName.Text = Localize.GetLocalText(intLanguageID, 12276, "Calculation Definition");
            // Assigning Title here replaces the title built in Page_Load, so the component name no
            // longer appears in the final title.
            Title = Localize.GetLocalText(intLanguageID, 12458, "Analysis Information");

        }
        catch (Exception ex)
        {

            // A lookup failure is logged and swallowed, leaving the remaining captions at their
            // markup values.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.LOW.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());

        }

    }
    #endregion
    #region InitializeCulture
    /// <summary>
    /// ASP.NET calls this before Page_Load, so the cultures set here apply to all formatting in the
    /// page's events.
    /// </summary>
    protected override void InitializeCulture()
    {
        String selectedLanguage = (string)Session["CultureName"];

        // With no culture name in session, the thread keeps whatever culture it already had.
        if (!string.IsNullOrEmpty(selectedLanguage))
        {
            // CreateSpecificCulture turns a neutral name into a specific one, for example "fr"
            // into "fr-FR", because formatting needs a specific culture; the UI culture may stay
            // neutral.
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(selectedLanguage);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(selectedLanguage);

        }

        base.InitializeCulture();
    }
    #endregion

    
}
