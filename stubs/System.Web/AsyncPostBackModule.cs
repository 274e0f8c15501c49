// Stand-in for what Mono's System.Web.Extensions lacks of .NET's in an asynchronous postback
// (results entry, whose UpdatePanels hold its sample dialogue's panels):
// - An UpdatePanel refreshed inside one that is not, itself inside a refreshed one: Mono's inner
//   panel looks for the response writer in the panel just above it only, finds none there and fails
//   ("Internal error. Invalid writer object"); .NET renders it within the refreshed outer panel.
//   Here a panel that is not refreshed hands the writer of the refreshed panel above it on. A panel
//   refreshed within a refreshed one is not listed again among the panels to refresh (Mono lists it,
//   and the browser's script then looks for it before the outer panel has brought it). A panel
//   refreshed within panels none of which is refreshed sends its content on its own (Mono wrote it
//   into its parent's, whose output is dropped).
// - Scripts registered under one key for two types (a page and its user control both register
//   "aaaa"): Mono keeps the first of a key only, .NET one of each type and key. Here each key is
//   told apart by its type before the response is written.
// - A script registered with its own script tags: Mono reads it as XML and fails on text such as
//   "&SampNo=" ("The script tag registered ... has invalid characters"); .NET takes it as it is.
//   Here the script within the tags is handed on as a script registered without them.
// Compiled into hosts/WebHost (WebHost.exe, in the site's bin/) and registered in the site's web.config.
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

public class AsyncPostBackModule : IHttpModule
{
    // UpdatePanel's writer of the refreshed panel being rendered (Mono's RenderChildrenWriter).
    private static readonly PropertyInfo RenderChildrenWriter = typeof(UpdatePanel).GetProperty("RenderChildrenWriter", BindingFlags.Instance | BindingFlags.NonPublic);
    private static readonly FieldInfo PanelsToRefresh = typeof(ScriptManager).GetField("_panelsToRefresh", BindingFlags.Instance | BindingFlags.NonPublic);
    private static readonly FieldInfo ScriptKey = typeof(RegisteredScript).GetField("_key", BindingFlags.Instance | BindingFlags.NonPublic);
    private static readonly FieldInfo ScriptText = typeof(RegisteredScript).GetField("_script", BindingFlags.Instance | BindingFlags.NonPublic);
    private static readonly FieldInfo AddScriptTags = typeof(RegisteredScript).GetField("_addScriptTags", BindingFlags.Instance | BindingFlags.NonPublic);
    private static readonly Regex ScriptTags = new Regex(@"^\s*<script[^>]*>(.*)</script>\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

    public void Init(HttpApplication application)
    {
        application.PreRequestHandlerExecute += (sender, e) =>
        {
            Page page = application.Context.Handler as Page;
            if (page != null && RenderChildrenWriter != null && PanelsToRefresh != null && ScriptKey != null && ScriptText != null && AddScriptTags != null)
            {
                page.PreRenderComplete += (rendering, args) =>
                {
                    ScriptManager manager = ScriptManager.GetCurrent(page);
                    if (manager != null && manager.IsInAsyncPostBack)
                    {
                        HandOnWriters(page);
                    }
                };
                page.SaveStateComplete += (rendering, args) => PrepareScripts(ScriptManager.GetCurrent(page));
            }
        };
    }

    public void Dispose()
    {
    }

    private static void HandOnWriters(Control control)
    {
        foreach (Control child in control.Controls)
        {
            UpdatePanel panel = child as UpdatePanel;
            if (panel != null)
            {
                panel.SetRenderMethodDelegate(RenderPanelChildren);
            }
            HandOnWriters(child);
        }
    }

    // Renders the panel's children as Control.RenderChildren does, the panel holding the writer of
    // the nearest refreshed panel above it while it is not refreshed itself. A panel whose output
    // goes nowhere (neither it nor a panel above it is refreshed) has the refreshed panels within it
    // send their content on their own (018's UpdatePanel01 in UpdatePanel1), as .NET does.
    private static void RenderPanelChildren(HtmlTextWriter writer, Control container)
    {
        UpdatePanel panel = (UpdatePanel)container;
        bool borrowed = RenderChildrenWriter.GetValue(panel) == null;
        bool sent = !borrowed;
        Control refreshedAbove = panel.Parent;
        while (refreshedAbove != null && !(refreshedAbove is UpdatePanel && RenderChildrenWriter.GetValue(refreshedAbove) != null))
        {
            refreshedAbove = refreshedAbove.Parent;
        }
        if (refreshedAbove != null && borrowed)
        {
            RenderChildrenWriter.SetValue(panel, RenderChildrenWriter.GetValue(refreshedAbove));
        }
        else if (refreshedAbove != null)
        {
            ((System.Collections.Generic.List<UpdatePanel>)PanelsToRefresh.GetValue(ScriptManager.GetCurrent(panel.Page))).Remove(panel);
        }
        bool childrenAsTriggers = panel.ChildrenAsTriggers;
        panel.ChildrenAsTriggers = childrenAsTriggers && (sent || refreshedAbove != null);
        foreach (Control child in panel.Controls)
        {
            child.RenderControl(writer);
        }
        panel.ChildrenAsTriggers = childrenAsTriggers;
        if (borrowed)
        {
            RenderChildrenWriter.SetValue(panel, null);
        }
    }

    private static void PrepareScripts(ScriptManager manager)
    {
        if (manager == null || !manager.IsInAsyncPostBack)
        {
            return;
        }
        foreach (RegisteredScript script in manager.GetRegisteredStartupScripts())
        {
            PrepareScript(script);
        }
        foreach (RegisteredScript script in manager.GetRegisteredClientScriptBlocks())
        {
            PrepareScript(script);
        }
    }

    private static void PrepareScript(RegisteredScript script)
    {
        ScriptKey.SetValue(script, script.Type.AssemblyQualifiedName + "|" + script.Key);
        Match tags = script.AddScriptTags || script.Script == null ? Match.Empty : ScriptTags.Match(script.Script);
        if (tags.Success)
        {
            ScriptText.SetValue(script, tags.Groups[1].Value);
            AddScriptTags.SetValue(script, true);
        }
    }
}
