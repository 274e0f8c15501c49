namespace ASP
{
    /// <summary>
    /// ~/WebExplorer/UserControl/SaveAsDialog.ascx, as the precompiled site had it (024 declares its
    /// field with this type): the control builds its own tree (SaveAsDialog.FrameworkInitialize).
    /// </summary>
    public class webexplorer_usercontrol_saveasdialog_ascx : global::SaveAsDialog
    {
        public webexplorer_usercontrol_saveasdialog_ascx()
        {
            this.AppRelativeVirtualPath = "~/WebExplorer/UserControl/SaveAsDialog.ascx";
        }
    }
}
