// Stand-in for what Mono's System.Web lacks of .NET's: a multi-line text box writes its text after
// the line break that opens the text area without the writer's indentation. Mono's writes the
// indentation of the tags around it first, so a comment or narrative text inside a panel comes back
// from the browser with tabs before it (and gains them again on each round trip). Here the text box
// is rendered through an adapter that writes the line break and the text as .NET does. Compiled into
// hosts/WebHost (WebHost.exe, in the site's bin/) and registered in the site's web.config.
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.Adapters;

public class TextAreaModule : IHttpModule
{
    public void Init(HttpApplication application)
    {
        application.PreRequestHandlerExecute += (sender, e) =>
        {
            IDictionary adapters = application.Context.Request.Browser.Adapters;
            lock (adapters)
            {
                if (!adapters.Contains(typeof(TextBox)))
                {
                    adapters[typeof(TextBox)] = typeof(TextAreaAdapter);
                }
            }
        };
    }

    public void Dispose()
    {
    }
}

public class TextAreaAdapter : WebControlAdapter
{
    protected override void RenderContents(HtmlTextWriter writer)
    {
        TextBox box = (TextBox)Control;
        if (box.TextMode == TextBoxMode.MultiLine)
        {
            int indent = writer.Indent;
            writer.Indent = 0;
            writer.WriteLine();
            writer.Write(HttpUtility.HtmlEncode(box.Text));
            writer.Indent = indent;
        }
    }
}
