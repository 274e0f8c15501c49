using System.Drawing;

namespace LWPlatform.Properties
{
    /// <summary>
    /// Window icons of the platform dialogs. The icon files are not in the tree, so the system's
    /// application icon stands for both.
    /// </summary>
    internal static class Resources
    {
        internal static Icon LW_Small_Icon
        {
            get { return SystemIcons.Application; }
        }

        internal static Icon LW_Big_Icon
        {
            get { return SystemIcons.Application; }
        }
    }
}
