// Stand-in for what Mono's System.Web lacks of .NET's: the image button of a grid's button field
// posts back through its grid (__doPostBack(grid, 'Command$row'), the grid being the button's
// post-back container), so that the grid raises its row command even when the page binds the grid
// afresh on every load. Mono's button posts back under its own name, and that button is gone once
// the grid is bound again. Compiled into hosts/WebHost (WebHost.exe, in the site's bin/) and
// registered in the site's web.config.
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class GridButtonFieldModule : IHttpModule
{
    public void Init(HttpApplication application)
    {
        application.PreRequestHandlerExecute += (sender, e) =>
        {
            Page page = application.Context.Handler as Page;
            if (page != null)
            {
                page.PreRenderComplete += (rendering, args) => PostThroughGrids(page, page);
            }
        };
    }

    public void Dispose()
    {
    }

    private static void PostThroughGrids(Page page, Control control)
    {
        foreach (Control child in control.Controls)
        {
            // The button a ButtonField makes (DataControlImageButton) sits in a row of its grid.
            ImageButton button = child as ImageButton;
            Control grid = child.NamingContainer?.NamingContainer;
            if (button != null && button.GetType().Name == "DataControlImageButton" && grid is IPostBackContainer && !button.CausesValidation)
            {
                button.OnClientClick = page.ClientScript.GetPostBackEventReference(grid, button.CommandName + "$" + button.CommandArgument) + ";return false;";
            }
            PostThroughGrids(page, child);
        }
    }
}
