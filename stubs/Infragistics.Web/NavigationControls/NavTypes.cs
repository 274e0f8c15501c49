// Stand-in (stubs/Infragistics.Web): what the navigation controls' shared files (NavItem,
// NavItemBinding, NavBot) use and 063 does not hold: the positional slots of a NavItem, and the
// WebDataTree control itself (only the node snapshot NavBot reads; the DataTree family, whose
// main class is missing from 063, is Step H2's).
using System.Collections.Generic;
using Infragistics.Web.UI.NavigationControls;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// Positional slots of a NavItem; slot 0 holds the item's ClientUIFlags. The slots up to
    /// NavItem's PropCount (9) are sent to the client.
    /// </summary>
    internal enum NavItemProps
    {
        Text = 1,
        Value = 2,
        Key = 3,
        NavigateUrl = 4,
        Target = 5
    }
}

namespace Infragistics.Web.UI.NavigationControls
{
    /// <summary>
    /// The tree control. Only the part the shared navigation code uses is here: the nodes by key,
    /// as last rendered, which NavBot looks up posted node transactions in.
    /// </summary>
    public class WebDataTree : NavControl
    {
        private Dictionary<string, NavItem> _allNodesSnapshot = new Dictionary<string, NavItem>();

        internal Dictionary<string, NavItem> AllNodesSnapshot
        {
            get
            {
                if (_allNodesSnapshot == null)
                    _allNodesSnapshot = new Dictionary<string, NavItem>();
                return _allNodesSnapshot;
            }
            set { _allNodesSnapshot = value; }
        }
    }
}
