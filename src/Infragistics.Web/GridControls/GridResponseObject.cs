using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Support class for the GridControl
    /// </summary>
    public class GridResponseObject : CustomAJAXResponse
    {
        /// <summary>
        /// Adds no members of its own and only gives the grid a distinct response type derived from
        /// CustomAJAXResponse.
        /// </summary>
        public GridResponseObject() { }
    }
}
