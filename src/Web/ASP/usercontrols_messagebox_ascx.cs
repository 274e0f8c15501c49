namespace ASP
{
    /// <summary>
    /// The control class of ~/UserControls/MessageBox.ascx, which the sample login pages (SampleLogin.aspx, MultiSampleLogin.aspx)
    /// and the explorer pages (LWExpMain.aspx, LWExpMainSampleView.aspx) create; MessageBox builds no child controls.
    /// </summary>
    public class usercontrols_messagebox_ascx : global::MessageBox
    {
        public usercontrols_messagebox_ascx()
        {
            this.AppRelativeVirtualPath = "~/UserControls/MessageBox.ascx";
        }
    }
}
