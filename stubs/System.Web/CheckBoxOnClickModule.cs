// Stand-in for what Mono's System.Web lacks of .NET's: a check box's onclick attribute written in
// any case (018's OnClick="ChkHeadClick(...)") runs before its auto-postback script, as on .NET.
// Mono looks the attribute up as "onclick" only, in a case-sensitive copy, and the input's own
// onclick then wins over it; here the attribute is named in lower case before the page renders.
// Compiled into hosts/WebHost (WebHost.exe, in the site's bin/) and registered in the site's web.config.
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class CheckBoxOnClickModule : IHttpModule
{
    public void Init(HttpApplication application)
    {
        application.PreRequestHandlerExecute += (sender, e) =>
        {
            Page page = application.Context.Handler as Page;
            if (page != null)
                page.PreRenderComplete += (rendering, args) => NameOnClick(page);
        };
    }

    public void Dispose()
    {
    }

    private static void NameOnClick(Control control)
    {
        foreach (Control child in control.Controls)
        {
            CheckBox box = child as CheckBox;
            string script = box == null ? null : box.Attributes["onclick"];
            if (script != null)
            {
                box.Attributes.Remove("onclick");
                box.Attributes["onclick"] = script;
            }
            NameOnClick(child);
        }
    }
}
