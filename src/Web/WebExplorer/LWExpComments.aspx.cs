/*
 * On first load, reads a sample number and an analysis code from the request and sets the page
 * title. It then loads that sample through a SIMC object built from the session's authentication
 * data and shows one stored comment in the text box. The comment comes from the sample itself when
 * the code is "_SAMPLE_", otherwise from the matching analysis. Any exception is logged, and the
 * remaining steps are skipped.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using LWSIMCServer;


public partial class WebExplorer_LWExpComments : System.Web.UI.Page
{
    /// <summary>
    /// Set only on the first, non-postback request, so they are null during postbacks.
    /// </summary>
    string strSampleNo;
    string strAcode;
    protected void Page_Load(object sender, EventArgs e)    
    {
        try
        {
            if (!IsPostBack)
            {
                // The image folder is the session language in upper case, e.g. "en" gives
                // ../images/EN/Cancel1_Reg.gif.
                btnCancel.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                btnCancel.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
                btnCancel.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");
                // A missing query value makes ToString throw, which lands in the catch below.
                strSampleNo = Request["SampNo"].ToString();
                strAcode = Request["Acode"].ToString();

                if (strAcode == "_SAMPLE_")
                {
                    // Request values are HTML-encoded before they go into the title.
                    this.Title = UICommonFunctions.GetI18NString(12497, "Comments for Sample No") + " : " + HttpUtility.HtmlEncode(strSampleNo);
                }
                else
                {
                    this.Title = UICommonFunctions.GetI18NString(7744, "Comments for Analysis") + " : " + HttpUtility.HtmlEncode(strAcode);
                }
                // LoadFromDatabase takes an array of sample numbers; only this one is loaded.
                string[] Ids = new String[] { strSampleNo ?? "" };

                LWPlatform.WebAuthentication authenticateObject = (LWPlatform.WebAuthentication)Session["authenticateObject"];
                authenticateObject.CreateDatabase();

                string strDatabaseName = authenticateObject.DatabaseName.ToString();
                string strDatabaseType = authenticateObject.DatabaseType.ToString();
                string strUserInitials = authenticateObject.UserInitials.ToString();
                string strPassword = authenticateObject.Password.ToString();
                string strDataFolderPath = authenticateObject.DataPath;

                SIMC objSimc = new SIMC(strUserInitials, strDatabaseName, strDatabaseType, authenticateObject.CreateDatabase());
                objSimc.TheUserInfo.DataFolderPath = strDataFolderPath;
                objSimc.LoadFromDatabase(Ids);
                // A null result, when the sample is not found, leaves the text box empty.
                LWSIMCServer.Sample theSamp = ((LWSIMCServer.Sample)objSimc.SampGroup.Samps.GetItem(strSampleNo));
                if (theSamp != null)
                {
                    if (strAcode == "_SAMPLE_")
                    {
                        if (theSamp.TheComments.Count > 0)
                        {
                            CommentsTextBox.Text = theSamp.TheComments[0].TheComment;
                        }
                    }
                    else
                    {
                        // Only the stored code is upper-cased, so "ab1" in the request never
                        // matches an analysis stored as "AB1".
                        var theAA = theSamp.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == strAcode);
                        if (theAA != null)
                        {
                            // Only the first comment is shown.
                            CommentsTextBox.Text = theAA.TheComments.Count() > 0 ? theAA.TheComments[0].TheComment : string.Empty;
                        }
                    }
                }
            }
        }
        catch(Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ALL.ToString(), LWPlatform.Error.LOG_TYPE.APP.ToString());
        }
    }
}
