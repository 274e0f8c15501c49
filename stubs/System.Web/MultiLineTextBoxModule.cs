// Stand-in for what Mono's System.Web lacks of .NET's: a multi-line text box renders its text right
// after the line break that follows <textarea>. Mono ends that line with WriteLine, so the writer's
// indentation (the tabs of the containers around the box) goes into the box's value: an empty
// comment box posts back a tab. Here every text box is rendered through an adapter that writes a
// multi-line box without indentation. Compiled into hosts/WebHost (WebHost.exe, in the site's bin/)
// and registered in the site's web.config.
using System.Web;
using System.Web.UI;
using System.Web.UI.Adapters;
using System.Web.UI.WebControls;

public class MultiLineTextBoxModule : IHttpModule
{
    public void Init(HttpApplication application)
    {
        // Mono looks a control's adapter up by its type, once the request's browser is known.
        application.PreRequestHandlerExecute += (sender, e) =>
            application.Context.Request.Browser.Adapters[typeof(TextBox)] = typeof(MultiLineTextBoxAdapter);
    }

    public void Dispose()
    {
    }

    public class MultiLineTextBoxAdapter : ControlAdapter
    {
        protected override void Render(HtmlTextWriter writer)
        {
            int indent = writer.Indent;
            if (((TextBox)Control).TextMode == TextBoxMode.MultiLine)
            {
                writer.Indent = 0;
            }
            base.Render(writer);
            writer.Indent = indent;
        }
    }
}
