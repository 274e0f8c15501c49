using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebDataInput
{
	
	/// <summary>
	/// This delegate represents the method that will handle the <b>Click</b> event of the WebImageButton.
	/// </summary>
	public delegate void ClickHandler(object sender, ButtonEventArgs e);
	/// <summary>
	/// Represents the method that will handle the <b>Command</b> event of the WebImageButton.
	/// </summary>
	public delegate void CommandHandler(object sender, CommandEventArgs e);

}
