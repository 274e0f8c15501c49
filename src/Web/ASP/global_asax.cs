namespace ASP
{
    /// <summary>
    /// The application class ASP.NET builds from the site's Global.asax, as the pages' typed
    /// ApplicationInstance properties name it. The site handles no application events, so it is a
    /// plain HttpApplication; bin/App_global.asax.compiled makes ASP.NET create it for the site.
    /// </summary>
    public class global_asax : System.Web.HttpApplication
    {
    }
}
