using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.ListControls
{
    /// <summary>
    /// Starting point for dropdown animation support.
    /// </summary>
    internal class DropDownAnimations : ObjectBase
    {
    }
}
