// Stand-in for what Mono's System.Web lacks of .NET's: the onclick script that a check box's markup
// gives (OnClick="...") runs on its input before the box's own postback script. Mono matches the
// attribute's name in the case it was written in against "onclick" and so drops it; the attribute is
// handed back under the lower-case name, which Mono runs. Compiled into hosts/WebHost (WebHost.exe,
// in the site's bin/) and registered in the site's web.config.
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class CheckBoxClickModule : IHttpModule
{
    public void Init(HttpApplication application)
    {
        application.PreRequestHandlerExecute += (sender, e) =>
        {
            Page page = application.Context.Handler as Page;
            if (page != null)
            {
                page.PreRenderComplete += (rendering, args) => LowerOnClick(page);
            }
        };
    }

    public void Dispose()
    {
    }

    private static void LowerOnClick(Control control)
    {
        foreach (Control child in control.Controls)
        {
            CheckBox box = child as CheckBox;
            string script = box == null ? null : box.Attributes["onclick"];
            if (script != null)
            {
                box.Attributes.Remove("onclick");
                box.Attributes.Add("onclick", script);
            }
            LowerOnClick(child);
        }
    }
}
