/*
 * Code-behind for a page that shows special info for one sample, or for one analysis of that
 * sample. On first load it sets the OK button images for the session's language. On every request
 * it builds a SIMC from the session's authentication object, loads the requested sample and passes
 * it to the user control. Errors are logged to the database instead of being thrown.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LWPlatform;
using LWSIMCServer;

public partial class LWSpecInfo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                // The folder is the upper-cased session language, so "en" gives
                // ../images/EN/option_ok_hov.gif, and the mouse handlers swap it to option_ok.gif
                // and back.
                OKButton1.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif";
                OKButton1.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok.gif';");
                OKButton1.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/option_ok_hov.gif';");
            }

            // A missing SampNo becomes an empty string so that Trim cannot throw.
            string theSampNo = Request["SampNo"] == null ? "" : Request["SampNo"];

            theSampNo = theSampNo.Trim();

            // LoadFromDatabase takes an array of sample numbers, so the single trimmed number is
            // wrapped in a one-element array.
            string[] theSampleArray = { theSampNo == null ? "" : theSampNo

            };
            // If the session holds no authentication object, the cast yields null, the next call
            // throws, and the catch below logs it.
            WebAuthentication webAuthentication = (WebAuthentication)this.Session["authenticateObject"];
            webAuthentication.CreateDatabase();
            string databaseName = webAuthentication.DatabaseName.ToString();
            string databaseType = webAuthentication.DatabaseType.ToString();
            string userInitials = webAuthentication.UserInitials.ToString();
            webAuthentication.Password.ToString();
            string datapath = webAuthentication.DataPath;

            LWSIMCServer.SIMC AnSIMC = new SIMC(userInitials.ToString(), databaseName, databaseType, webAuthentication.CreateDatabase());

            AnSIMC.TheUserInfo.DataFolderPath = datapath;


            //  Load the SIMC object from the database, passing in the sample numbers.
            AnSIMC.LoadFromDatabase(theSampleArray);
            SIFORMUserControl1.Sample_Number = theSampNo;
            SIFORMUserControl1.Analysis_Code = Convert.ToString(Request["acode"]);

            // The lookup uses the trimmed number, while the title below shows the raw query value.
            SIFORMUserControl1.TheCurrentSample = AnSIMC.SampGroup.Samps.GetItem(theSampNo);
            // The value "_SAMPLE_" marks sample-level info, so that title leaves out the analysis
            // code.
            if (SIFORMUserControl1.Analysis_Code == "_SAMPLE_")
            {
                Title = UICommonFunctions.GetI18NString(12375, "Special Info for Sample") + " : " + Convert.ToString(Request["SampNo"]);
            }
            else
            {
                Title = UICommonFunctions.GetI18NString(12375, "Special Info for Sample") + " : " + Convert.ToString(Request["SampNo"]) + " Analysis: "
                   + Convert.ToString(Request["acode"]);
            }
        }
        catch (Exception err)
        {
            // The exception is not rethrown, so the page still renders with whatever was set
            // before the failure.
            LWErrorHandler.LogErrorToDB(err, LWPlatform.Error.SECURITY_LEVEL.SECURITY.ToString(), LWPlatform.Error.LOG_TYPE.APPLICATION.ToString());
        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        try
        {
            // The button closes the browser window by writing a script into the response.
            Response.Write("<script language='javascript'> window.close()</script>");
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.SECURITY.ToString(), LWPlatform.Error.LOG_TYPE.APPLICATION.ToString());
        }
    }
}
