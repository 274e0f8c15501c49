/*
 * Shows the stored result text for one analysis of one sample. Page_Load reads the sample number
 * and analysis code from the request, finds the sample through the SIMC object held in session,
 * fills the text box with the matching analysis's result, and sets language-specific images on the
 * cancel button.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LWSIMCServer;
using LWPlatform;


public partial class WebExplorer_LWExpNarrativeResult : System.Web.UI.Page
{

    string strSampleNo;
    string strComponentName;
    LWSIMCServer.SIMC theSIMC;
    Sample theCurrentSample;
    AssignedAnalysis theAssignedAnl1;

    protected void Page_Load(object sender, EventArgs e)
    {
      try
      {

         // Both values are taken from the query or form as given, so later lookups depend on their
         // exact text.
         strSampleNo = Convert.ToString(Request["SampNo"]);
         strComponentName = Convert.ToString(Request["Acode"]);

        this.theSIMC = (LWSIMCServer.SIMC)Session["SIMCOBJ"];
        this.theCurrentSample = this.theSIMC.SampGroup.Samps.GetItem(strSampleNo);


        this.Title = "" + UICommonFunctions.GetI18NString(12387, "Result for Sample") + " : " + HttpUtility.HtmlEncode(strSampleNo) + " Analysis: " + HttpUtility.HtmlEncode(strComponentName);
        this.theAssignedAnl1 = this.theCurrentSample.Analyses.FirstOrDefault(delegate(AssignedAnalysis theAnl1)
        {
            // Only the stored code is uppercased, so an Acode sent in lower case finds no analysis
            // and the text box stays empty.
            if (theAnl1.AnalysisCode.ToUpper() == strComponentName)
            {
                return true;
            }
            return false;
        });

        if (this.theAssignedAnl1 != null)
        {
            // Reads the first result of the first analyte; an analysis with neither throws here.
            this.txtNarrativeResult.Text = this.theAssignedAnl1.Analytes[0].Results[0].Result;
        }

        // Builds paths such as ../images/EN/Cancel1_Reg.gif from the session language.
        this.btnCancel.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
        btnCancel.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
        btnCancel.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");

      }
      catch (Exception exp)
      {
        // Any failure above, such as a missing session object, is only logged, so the page still
        // renders with whatever was set before the error.
        LWPlatform.LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.ENTITY_AND_FIELD.ToString(), LWPlatform.Error.LOG_TYPE.UI.ToString());
      }
    }
}
