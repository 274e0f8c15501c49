/*
 * A modal popup control that lets the user pick a standard result from a grid and write it into
 * the sample held in session. The host calls DisplayWindow, which reads user and database details
 * from Session["authenticateObject"], loads the standard results into the grid and shows the
 * popup. On save, btnSave_Click reloads the sample from Session["SIMCOBJ"], writes the selected
 * value into either the named analysis or every eligible analysis, and stores the SIMC object back
 * in session. It then hides the popup and raises ButtonClicked. Both methods need the session keys
 * SampNo, CompName, SIMCOBJ and authenticateObject to be set first.
 */
using System;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Infragistics.Web.UI.GridControls;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// Delegate for firing an event when OK button on the control is clicked.
/// </summary>
/// <param name="okClick">flag whether Ok button or Cancel button was clicked.</param>
public delegate void StandardResultClicked(Boolean okClick);

public class ResultsEntry_StandardResults : System.Web.UI.UserControl
{
    protected Button hiddenTargetControlForModalPopup;
    protected Label lblTitle;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid StdRltsGridView;
    protected ImageButton btnSave;
    protected ImageButton btnCancel;
    protected Panel StandardResult;
    protected global::AjaxControlToolkit.ModalPopupExtender StandardResultPopUp;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;

    /// <summary>
    /// Typed view of the request profile; the "as" cast yields null when the profile is not a
    /// DefaultProfile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return this.Context.Profile as System.Web.Profile.DefaultProfile;
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance as ASP.global_asax;
        }
    }

    /// <summary>
    /// These fields are refilled at the start of each method, because a new instance of the control
    /// is built for every request and field values do not survive a postback.
    /// </summary>
    private string strSampleNo;
    private string ComponentName;
    private string DBName;
    private string DBType;
    private string strUserInitial;
    private string strPassword;
    private string strDataFolderPath;
    private int intUserNo;
    LWSIMCServer.SIMC theSIMC;
    Database theConnection;
    private LWSIMCServer.Sample theCurrentSample;
    LWSIMCServer.AssignedAnalysis theAssignedAnalysis;
    LWSIMCServer.UserInfo theUserInfo;

    /// <summary>
    /// Raised only by btnSave_Click, and only with true, after the popup has been hidden.
    /// </summary>
    public event StandardResultClicked ButtonClicked;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // The button images are set only on first load and keep their URLs through later
            // postbacks. If SelLanguage is missing, Convert.ToString gives "", so the save image
            // becomes "../images//Btn_save_Reg.gif".
            if (!IsPostBack)
            {
                btnSave.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif";
                // The mouse handlers swap the image on the client between the regular and hover
                // versions.
                btnSave.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_hove.gif';");
                btnSave.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif';");


                btnCancel.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                btnCancel.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
                btnCancel.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");
            }
        }
        catch (Exception ex)
        {
            // Errors are logged and swallowed, so the page still renders with default images.
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.High.ToString(), LWPlatform.Error.LOG_TYPE.FILE.ToString());
        }
    }

    /// <summary>
    /// There is no try/catch here, so a missing session entry throws straight to the calling page.
    /// </summary>
    public void DisplayWindow()
    {
        LWPlatform.WebAuthentication webauthenticate;
        ResultTemplateClass TheTemplateClass;
        DataSet dsStandardResults;
        webauthenticate = (LWPlatform.WebAuthentication)Session["authenticateObject"];
        theConnection = webauthenticate.CreateDatabase();
        DBName = webauthenticate.DatabaseName.ToString();
        DBType = webauthenticate.DatabaseType.ToString();
        strUserInitial = webauthenticate.UserInitials.ToString();
        strPassword = webauthenticate.Password.ToString();
        strDataFolderPath = webauthenticate.DataPath;
        intUserNo = webauthenticate.UserID;
        theUserInfo = new LWSIMCServer.UserInfo(strUserInitial, DBName, DBType, webauthenticate.CreateDatabase());
        theUserInfo.DataFolderPath = webauthenticate.DataPath;
        strSampleNo = Session["SampNo"].ToString();
        ComponentName = Session["CompName"].ToString();
        theSIMC = (LWSIMCServer.SIMC)Session["SIMCOBJ"];

        theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);

        lblTitle.Text = UICommonFunctions.GetI18NString(12492, "Standard Results for") + " :" + ComponentName;

        // "_SAMPLE_" means the whole sample, so no single analysis is looked up. Only the analysis
        // code is upper-cased, so ComponentName must already be upper case to match.
        // FirstOrDefault leaves the field null when nothing matches.
        if (ComponentName != "_SAMPLE_")
        {
            theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == ComponentName);
        }

        TheTemplateClass = new ResultTemplateClass();
        dsStandardResults = TheTemplateClass.PopulateStandradResults(DBName, DBType);
        if (dsStandardResults != null)
        {
            // The grid is bound only when the first table has at least one row; otherwise it keeps
            // whatever it held before.
            if (dsStandardResults.Tables[0].Rows.Count >= 1)
            {
                StdRltsGridView.DataSource = dsStandardResults;
                StdRltsGridView.DataBind();
                foreach (GridField gridf in StdRltsGridView.Columns)
                {
                    // Column headers are translated using each column's key.
                    gridf.Header.Text = UICommonFunctions.GetI18NString(gridf.Key);
                }
            }
        }
        // The popup is shown even when nothing was bound.
        StandardResultPopUp.Show();
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        // This local shadows the field of the same name and comes from the SIMC object in session,
        // not from a freshly built UserInfo.
        LWSIMCServer.UserInfo theUserInfo;
        LWPlatform.WebAuthentication webauthenticate;
        LWSIMCServer.ResultSpecs specs;
        LWSIMCServer.ResultSpec T1; ;

        try
        {
            strSampleNo = Session["SampNo"].ToString();
            ComponentName = Session["CompName"].ToString();
            theSIMC = (LWSIMCServer.SIMC)Session["SIMCOBJ"];
            theUserInfo = theSIMC.TheUserInfo;

            webauthenticate = (LWPlatform.WebAuthentication)Session["authenticateObject"];
            strUserInitial = webauthenticate.UserInitials.ToString();
            theConnection = webauthenticate.CreateDatabase();
            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);
            specs = new LWSIMCServer.ResultSpecs(theUserInfo, theConnection);
            T1 = new LWSIMCServer.ResultSpec(theUserInfo, theConnection);

            T1.NumValue1 = 0;
            T1.NumValue2 = 0;
            T1.SpecName = "";
            T1.SpecType = "";
            T1.TextValue = "";

            // The value comes from the second cell of the first selected row. If no row is
            // selected, the indexer throws and the catch below runs. A null cell value becomes "".
            string theResult = Convert.ToString((StdRltsGridView.Behaviors.Selection.SelectedRows)[0].Items[1].Value);

            // "UserInfo" also takes the bulk path below, just like "_SAMPLE_".
            if (ComponentName != "_SAMPLE_" && ComponentName != "UserInfo")
            {
                theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == ComponentName);

                if (theAssignedAnalysis != null && theAssignedAnalysis.Analytes.Count > 0)
                {
                    // An existing first result is overwritten even when the new value is empty. A
                    // new result is added only for a non-empty value, and that case also records
                    // the analyst.
                    if (theAssignedAnalysis.Analytes[0].Results.Count > 0)
                    {
                        theAssignedAnalysis.Analytes[0].Results[0].Result = theResult;

                    }
                    else if (theResult != "")
                    {
                        // The new result carries the current user's initials and the current time
                        // in its date slots.
                        theAssignedAnalysis.Analytes[0].Results.Add(theResult, "", "", "", 0, "", DateTime.Now, "",
                                      0, DateTime.Now, "", 0, "", DateTime.Now, DateTime.Now, strUserInitial, "", "", "", "", "",
                                      "REPL_001", specs, theUserInfo);
                        theAssignedAnalysis.Analyst = strUserInitial;
                    }
                }
            }
            else
            {
                // Bulk path: analyses whose code starts with "$", "!" or "@" are skipped. An
                // existing first result is filled only if it is empty, so values already entered
                // are never overwritten.
                for (int icount = 0; icount < theCurrentSample.Analyses.Count; icount++)
                {
                    if (!theCurrentSample.Analyses[icount].AnalysisCode.StartsWith("$") && !theCurrentSample.Analyses[icount].AnalysisCode.StartsWith("!") && !theCurrentSample.Analyses[icount].AnalysisCode.StartsWith("@"))
                    {
                        if (theCurrentSample.Analyses[icount].Analytes.Count > 0)
                        {
                            if (theCurrentSample.Analyses[icount].Analytes[0].Results.Count > 0)
                            {
                                if (string.IsNullOrEmpty(theCurrentSample.Analyses[icount].Analytes[0].Results[0].Result))
                                {
                                    theCurrentSample.Analyses[icount].Analytes[0].Results[0].Result = theResult;
                                }
                            }
                            else
                            {
                                // Unlike the single-analysis path, a result is added here even
                                // when theResult is empty, and no user initials are passed.
                                theCurrentSample.Analyses[icount].Analytes[0].Results.Add(theResult, "", "", "", 0, "", DateTime.Now, "",
                                0, DateTime.Now, "", 0, "", DateTime.Now, DateTime.Now, "", "", "", "", "", "",
                                "REPL_001", specs, theUserInfo);
                                // A newly added result marks the analysis as started, with its
                                // start and end dates both set to now.
                                theCurrentSample.Analyses[icount].Status = LWSIMCServer.AnalysisStatus.AN_STARTED;
                                theCurrentSample.Analyses[icount].ASDate = DateTime.Now;
                                theCurrentSample.Analyses[icount].AEDate = DateTime.Now;
                            }
                        }
                    }
                }
            }

            // Storing the object back means later requests read the updated sample.
            Session["SIMCOBJ"] = theSIMC;
            StandardResultPopUp.Hide();
            if (ButtonClicked != null)
                ButtonClicked(true);
        }
        catch (Exception ex)
        {
            // On failure, the popup stays open and ButtonClicked is not raised.
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.High.ToString(), LWPlatform.Error.LOG_TYPE.FILE.ToString());
        }
    }
}
