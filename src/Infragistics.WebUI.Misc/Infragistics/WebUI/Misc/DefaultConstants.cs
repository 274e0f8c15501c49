using System.Web.UI.WebControls;


namespace Infragistics.WebUI.Misc
{
	//
	//########################################################
	// Part: General Constants
	//########################################################
	//

	/// <summary>
	/// Default system-wide constants
	/// </summary>
	internal class DefaultConstants
	{
		//# Code

		/// <summary>
		/// Default border style for the panel
		/// </summary>
		internal const BorderStyle	DefaultBorderStyle = BorderStyle.Groove;

		/// <summary>
		/// Default padnning width (in pixels) for the panel
		/// </summary>
		internal const int			DefaultPadding = 5;

		//# End Code
	}
}
