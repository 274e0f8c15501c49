using Infragistics.Web.UI.Framework.Client.Data;

namespace Infragistics.Web.UI.GridControls
{
	#region CellEditingClientEvents

    /// <summary>
    /// Client Events for the CellEditing behavior of the WebDataGrid
    /// </summary>
    public class CellEditingClientEvents : EditableClientEvents
    {
        /// <summary>
        /// Creates an instance of the client events class.
        /// </summary>
        /// <param name="owner">The owner object (so we can take care of setting/unsetting dirty flag).</param>
        /// <param name="trackViewState">Should we start with our state tracked or not.</param>
        public CellEditingClientEvents(WebDataGrid owner, bool trackViewState)
            : base(owner, trackViewState)
        {
        }
    } 
    #endregion // CellEditingClientEvents
}
