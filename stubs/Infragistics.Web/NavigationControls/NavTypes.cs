// Stand-in (stubs/Infragistics.Web): what the navigation controls' shared files (NavItem,
// NavItemBinding, NavBot) use and 063 does not hold: the positional slots of a NavItem (the
// WebDataTree control is in DataTreeTypes.cs).

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// Positional slots of a NavItem; slot 0 holds the item's ClientUIFlags. The slots up to
    /// NavItem's PropCount (9) are sent to the client. Text is slot 4, as DataMenuItem's Text
    /// override uses it.
    /// </summary>
    internal enum NavItemProps
    {
        Value = 1,
        Key = 2,
        NavigateUrl = 3,
        Text = 4,
        Target = 5
    }
}
