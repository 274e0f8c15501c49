using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// Code-behind for the date-change postback markup; fields bind to ascx controls.
/// </summary>
public partial class DynamicUI : System.Web.UI.UserControl
{ 
    /// <summary>
    /// Script copies changed collection or submission date here before posting back.
    /// </summary>
    protected HiddenField HiddenField1;
    protected Table ControlsTable;
}
