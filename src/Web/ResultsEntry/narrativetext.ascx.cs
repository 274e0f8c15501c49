/*
 * A web user control for viewing and editing the narrative text result of one analysis on a sample
 * held in session. DisplayWindow reads the user and database details from the session
 * authentication object, finds the sample by the session sample number and the analysis matching
 * the session component name, and fills the text box. ButtonSave_Click repeats the same lookup,
 * writes the text into the first analyte's results, stores the SIMC object back in session and
 * raises ButtonClicked with true. Cancel raises it with false. theConnection is assigned only in
 * DisplayWindow, and save passes whatever that field holds into the result objects.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using LWSIMCServer;
using LWPlatform;

/// <summary>
/// okClick is true when raised after a save and false when raised by cancel.
/// </summary>
public delegate void NarrativeClicked(bool okClick);

public partial class ResultsEntry_NarrativeText : System.Web.UI.UserControl
{
    #region NameSpace Declaration
    #region User Defined Variables

    string strSampleNo;
    string ComponentName;
    string DBName;
    string DBType;
    string strUserInitial;
    string strPassword;
    string strDataFolderPath;
    int intUserNo;

    /// <summary>
    /// Object graph shared through Session["SIMCOBJ"]; the sample and analysis below are looked up
    /// inside it on each display or save.
    /// </summary>
    LWSIMCServer.SIMC theSIMC;
    Microsoft.Practices.EnterpriseLibrary.Data.Database theConnection;
    LWSIMCServer.Sample theCurrentSample;
    LWSIMCServer.AssignedAnalysis theAssignedAnalysis;
    #endregion

    /// <summary>
    /// Lets the hosting page react, for example to close the popup; nothing is raised when no
    /// handler is attached.
    /// </summary>
    public event NarrativeClicked ButtonClicked;

    #endregion

    #region Display Configuration Functions

    public void DisplayWindow()
    {
        try
        {
            LWPlatform.WebAuthentication theAuthenticateObj = (LWPlatform.WebAuthentication)Session["authenticateObject"];
            theConnection = theAuthenticateObj.CreateDatabase();
            DBName = theAuthenticateObj.DatabaseName.ToString();
            DBType = theAuthenticateObj.DatabaseType.ToString();
            strUserInitial = theAuthenticateObj.UserInitials.ToString();
            strPassword = theAuthenticateObj.Password.ToString();
            strDataFolderPath = theAuthenticateObj.DataPath;
            intUserNo = theAuthenticateObj.UserID;

            strSampleNo = Session["SampNo"].ToString();
            ComponentName = Session["CompName"].ToString();

            theSIMC = (LWSIMCServer.SIMC)Session["SIMCOBJ"];

            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);

            lblTitle.Text = UICommonFunctions.GetI18NString(12501, "Comments for Component") + " :" + ComponentName;
            
            // Only the analysis code is upper-cased, so the session component name must already be
            // upper case to match: code "ph" becomes "PH" and matches "PH". The first match is
            // taken, and the result is null when none matches.
            theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => { return theAnl1.AnalysisCode.ToUpper() == ComponentName ? true : false; });

            if(theAssignedAnalysis != null)
            {

                // The stored result is shown only when the first analyte has at least one result
                // and the status is above zero; otherwise the analysis default narrative is shown.
                if (theAssignedAnalysis.Analytes[0].Results.Count > 0 && theAssignedAnalysis.Status > 0)
                {
                    NarrativeTextBox.Text = theAssignedAnalysis.Analytes[0].Results[0].Result;
                }
                else
                {
                    NarrativeTextBox.Text = theAssignedAnalysis.NarrativeDefaultText;
                }
            }

        }
        catch (Exception)
        {
            // A bare throw rethrows with the original stack trace.
            throw;
        }

    }

    #endregion

    #region Events Handling

    protected void Page_Load(object sender, EventArgs e)
    {
        // Image URLs and script attributes are set only on first load and are kept across
        // postbacks by view state. Session "en" gives "../images/EN/Btn_save_Reg.gif".
        if (!IsPostBack)
        {
            //Changed for Language Specific Image Display
            ButtonSave.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif";
            ButtonSave.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_hove.gif';");
            ButtonSave.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_save_Reg.gif';");

            btnCancel.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
            btnCancel.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
            btnCancel.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");


        }

    }

    protected void ButtonSave_Click(object sender, EventArgs e)
    {
        try
        {
            // Fields do not survive a postback, so the sample and analysis are looked up again
            // from session.
            strSampleNo = Session["SampNo"].ToString();
            ComponentName = Session["CompName"].ToString();

            theSIMC = (LWSIMCServer.SIMC)Session["SIMCOBJ"];
            theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);
            theAssignedAnalysis = theCurrentSample.Analyses.FirstOrDefault(theAnl1 => { return theAnl1.AnalysisCode.ToUpper() == ComponentName ? true : false; });
            LWSIMCServer.UserInfo theUser = theSIMC.TheUserInfo;

            // The spec collection is handed to Results.Add when a new result is created.
            LWSIMCServer.ResultSpecs theResultSpecs = new LWSIMCServer.ResultSpecs(theUser, theConnection);
            LWSIMCServer.ResultSpec theResSpec = new LWSIMCServer.ResultSpec(theUser, theConnection);
            theResSpec.NumValue1 = 0;
            theResSpec.NumValue2 = 0;
            theResSpec.SpecName = "";
            theResSpec.SpecType = "";
            theResSpec.TextValue = "";

            if (theAssignedAnalysis != null)
            {
                // An existing first result is overwritten, even with empty text.
                if (theAssignedAnalysis.Analytes[0].Results.Count > 0)
                {
                    theAssignedAnalysis.Analytes[0].Results[0].Result = NarrativeTextBox.Text;
                    theAssignedAnalysis.Status = (int)Status.INPROGRESS;
                    theAssignedAnalysis.ASDate = DateTime.Now;
                    theAssignedAnalysis.AEDate = DateTime.Now;
                }
                else
                {
                    // A new result is added only for non-empty text, so an empty box on an
                    // analysis with no results leaves it unchanged.
                    if (NarrativeTextBox.Text != "")
                    {
                        theAssignedAnalysis.Analytes[0].Results.Add(NarrativeTextBox.Text, "", "", "", 0, "", DateTime.Now, "", 0, DateTime.Now, "", 0, "", DateTime.Now, DateTime.Now, "", "", "", "", "", "", "REPL_001", theResultSpecs, theUser);

                        // Both branches mark the analysis in progress and set both dates to the
                        // current time.
                        theAssignedAnalysis.Status = (int)Status.INPROGRESS;
                        theAssignedAnalysis.ASDate = DateTime.Now;
                        theAssignedAnalysis.AEDate = DateTime.Now;

                    }
                }
            }

            // Puts the edited object graph back in session so later requests see the change.
            Session["SIMCOBJ"] = theSIMC;

            // Here we close the popup after saving the data into the collections.
            OnClick(null);

        }
        catch (Exception theError)
        {

            // On failure the error is logged as major, and OnClick is skipped, so the popup stays
            // open.
            LWPlatform.LWErrorHandler.LogErrorToDB(theError, LWPlatform.Error.SECURITY_LEVEL.MAJOR.ToString(), LWPlatform.Error.LOG_TYPE.GENERAL.ToString());
        }


    }

    protected void ButtonCancel_Click(object sender, EventArgs e)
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

    #region "Raising Events"


    /// <summary>
    /// The sender argument is ignored; this always reports a save by raising ButtonClicked with
    /// true.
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
    #endregion
}
