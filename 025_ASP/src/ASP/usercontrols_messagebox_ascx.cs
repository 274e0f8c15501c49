namespace ASP
{
    /// <summary>
    /// ~/UserControls/MessageBox.ascx, which the explorer pages (025, 026) register and hold in their
    /// field Messagebox; they show nothing in it, and its markup and code are not in the tree: an
    /// empty user control.
    /// </summary>
    public class usercontrols_messagebox_ascx : System.Web.UI.UserControl
    {
        public usercontrols_messagebox_ascx()
        {
            this.AppRelativeVirtualPath = "~/UserControls/MessageBox.ascx";
        }
    }
}
