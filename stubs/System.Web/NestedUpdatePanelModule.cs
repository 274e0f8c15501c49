// Stand-in for what Mono's System.Web lacks of .NET's: an asynchronous postback refreshes an
// UpdatePanel nested in another that is not refreshed, as .NET does (018's UpdatePanel01 in
// UpdatePanel1). Mono's inner panel writes its content into its parent's whenever the parent has
// ChildrenAsTriggers, refreshed or not, so the content of an inner panel under a parent that is
// not refreshed was lost; here such a parent renders its children with ChildrenAsTriggers off, and
// the inner panel sends its content back on its own. Compiled into hosts/WebHost (WebHost.exe, in
// the site's bin/) and registered in the site's web.config.
using System.Web;
using System.Web.UI;

public class NestedUpdatePanelModule : IHttpModule
{
    public void Init(HttpApplication application)
    {
        application.PreRequestHandlerExecute += (sender, e) =>
        {
            Page page = application.Context.Handler as Page;
            if (page != null)
            {
                page.PreRenderComplete += (rendering, args) =>
                {
                    ScriptManager manager = ScriptManager.GetCurrent(page);
                    if (manager != null && manager.IsInAsyncPostBack)
                        HoldsPanel(page);
                };
            }
        };
    }

    public void Dispose()
    {
    }

    // Whether the control holds an UpdatePanel; a panel holding one renders its children through
    // RenderChildren.
    private static bool HoldsPanel(Control control)
    {
        bool holds = false;
        foreach (Control child in control.Controls)
        {
            UpdatePanel panel = child as UpdatePanel;
            bool inner = HoldsPanel(child);
            if (panel != null && inner && panel.ChildrenAsTriggers)
                panel.SetRenderMethodDelegate(RenderChildren);
            holds |= panel != null || inner;
        }
        return holds;
    }

    private static void RenderChildren(HtmlTextWriter writer, Control container)
    {
        UpdatePanel panel = (UpdatePanel)container;
        panel.ChildrenAsTriggers = panel.IsInPartialRendering;
        foreach (Control child in panel.Controls)
            child.RenderControl(writer);
        panel.ChildrenAsTriggers = true;
    }
}
