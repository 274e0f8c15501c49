/*
 * Builds the compiled receipt control class through a direct constructor call, giving the runtime
 * a factory for creating it.
 */
namespace __ASP {
    
    internal class FastObjectFactory_app_web_generatereceipttemplate_ascx_2827eee8 
    {
        private FastObjectFactory_app_web_generatereceipttemplate_ascx_2827eee8()
        {
        }

        private static object Create_ASP_samplelogin_generatereceipttemplate_ascx()
        {
            return new ASP.samplelogin_generatereceipttemplate_ascx();
        }
    }
}
