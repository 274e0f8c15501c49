/*
 * Exposes two session-enabled web methods that each build a new SIMC from the caller's credentials
 * and the session's stored connection string. CreateSampleXML adds one sample and returns it as
 * XML, and DoLogin loads such XML back and returns the status strings from saving it to the
 * database.
 */
using System;
using System.Web;
using System.Web.Services;
using LWSIMCServer;

namespace WSLService
{
[WebService(Namespace = "http://LWSampleLoginService.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]

public class SampleLoginService : System.Web.Services.WebService
{
	/// <summary>
	/// Reassigned at the start of each web method.
	/// </summary>
	private SIMC theSimcServer;

    public SampleLoginService()
    {
        
    }

    [WebMethod(EnableSession = true)]
    public string CreateSampleXML(string locCode, string uName, string pwd, string dbName, string dbType, int userNumber, string connectionString)
    {
		// The connection string comes from the session's authenticateObject, so one must be stored
		// in the session first.
		theSimcServer = new SIMC(uName, pwd, dbName, dbType, userNumber, ((LWPlatform.WebAuthentication)Session["authenticateObject"]).ConnectionString);
		string str = "";

		try
		{
			if (theSimcServer != null)
			{
				// For example, locCode "ab" names the sample "SAMPLE_AB".
				theSimcServer.AddNewSample(locCode, "SAMPLE_" + locCode.ToUpper());
				str = theSimcServer.SaveAsXML();
			}
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return str;
    }

    [WebMethod(EnableSession = true)]
	public String[] DoLogin(string inputXML, string uName, string pwd, string dbName, string dbType, int userNumber, int hSec, string connectionString)
    {
		theSimcServer = new SIMC(uName, pwd, dbName, dbType, userNumber, ((LWPlatform.WebAuthentication)Session["authenticateObject"]).ConnectionString);
		string[] statusArray = new String[1];

		try
		{
			if (theSimcServer != null)
			{
				// HSec is set before the XML is loaded and saved.
				theSimcServer.TheUserInfo.HSec = hSec;
				theSimcServer.LoadFromXML(inputXML);
				statusArray = theSimcServer.SaveChangesToDatabase();
			}
		}
        catch (Exception ex)
        {
            throw ex;
        }

		return statusArray;
    }
}
}
