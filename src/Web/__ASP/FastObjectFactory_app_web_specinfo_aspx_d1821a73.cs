/*
 * Holds one static method that creates a new resultsentry_specinfo_aspx page instance. The private
 * constructor stops the holder class itself from being instantiated.
 */
#pragma warning disable 1591

namespace __ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    internal class FastObjectFactory_app_web_specinfo_aspx_d1821a73 {
        
        private FastObjectFactory_app_web_specinfo_aspx_d1821a73() {
        }
        
        private static object Create_ASP_resultsentry_specinfo_aspx() {
            return new ASP.resultsentry_specinfo_aspx();
        }
    }
}

#pragma warning restore 1591
