namespace ASP
{
    /// <summary>
    /// The control class of ~/UserControls/MessageBox.ascx, which the sample login pages (050, 039)
    /// and the explorer pages (025, 026) create; MessageBox builds no child controls.
    /// </summary>
    public class usercontrols_messagebox_ascx : global::MessageBox
    {
        public usercontrols_messagebox_ascx()
        {
            this.AppRelativeVirtualPath = "~/UserControls/MessageBox.ascx";
        }
    }
}
