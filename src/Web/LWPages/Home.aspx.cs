using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class LWPages_Home : System.Web.UI.Page
{
    protected System.Web.UI.UpdatePanel UpdatePanel1;

    [System.Web.Services.WebMethod]
    public static void DeleteSession()
    {
        LWPlatform.WebAuthentication tempAuthObj;
        // Session state is required here; a page method only reaches it when EnableSession is set,
        // otherwise Session is null and this line throws.
        tempAuthObj = (LWPlatform.WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
        if (null != tempAuthObj)
        {
            // Only runs when an auth object is in session, but WorkStationId must also be present
            // or ToString throws.
            tempAuthObj.DeleteSession(System.Web.HttpContext.Current.Session["WorkStationId"].ToString(), tempAuthObj.DatabaseName);
        }
    }
    /// <summary>
    /// Page Load event, defines event handlers for any page load specific calls.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {    
        Title = UICommonFunctions.GetI18NString(12503, "Home Page");
        
        // The script runs after the page loads and calls SetSizeHome, defined in the page head,
        // which records the page name in a cookie and resizes the layout.
        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "SetSizeHome();", true);

        //Instead of logging the user directly to Excplorer page, he is taken to Home page at first and then the user has to click on Explorer Tab.
        LWPlatform.WebAuthentication tempAuthObj = (LWPlatform.WebAuthentication)Session["authenticateObject"];
        if (tempAuthObj != null)
        {
            tempAuthObj.CreateDatabase();
            SampleDialogueClass dallocalObj = new SampleDialogueClass(tempAuthObj.CreateDatabase());
            dallocalObj.LoadMasterMenuList(Convert.ToInt32(tempAuthObj.UserID), Session["SelLanguage"].ToString());
            ConfigurationSettings sSetting = ConfigurationSettings.getInstance();
            if (sSetting.HideMenu == true)
            {
                //To navigate from home page to explorer page
                Response.Redirect("~/WebExplorer/LWExpMain.aspx", false);
            }
        }
    }

    public LWPages_Home()
    {
    }
}
