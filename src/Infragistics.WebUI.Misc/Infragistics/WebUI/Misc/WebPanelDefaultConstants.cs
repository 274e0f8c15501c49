/*
 * Holds default values for a collapsible panel: whether expanding and collapsing post back to the
 * server, the names for its up and down expansion indicator images, and the effect used while it
 * expands or collapses.
 */
namespace Infragistics.WebUI.Misc
{
	public class WebPanelDefaultConstants
	{
		internal const bool AutoPostBack_ExpandedStateChanged = true;
		internal const bool AutoPostBack_ExpandedStateChanging = true;
		
		internal const string ExpansionIndicator_Image_Down = "";
		internal const string ExpansionIndicator_Image_Up = "";
		/// <summary>
		/// The down and up images are each named twice, once as a dotted resource-style path and
		/// once as a bare file name below.
		/// </summary>
		internal const string RES_ExpansionIndicator_Image_Down = "Infragistics.WebUI.Misc.WebPanel.img.igpnl_dwn.gif";
		internal const string RES_ExpansionIndicator_Image_Up = "Infragistics.WebUI.Misc.WebPanel.img.igpnl_up.gif";
		internal const string Actual_ExpansionIndicator_Image_Down = "igpnl_dwn.gif";
		internal const string Actual_ExpansionIndicator_Image_Up = "igpnl_up.gif";
		
		internal const ExpandEffect ExpandEffectDefault = ExpandEffect.Slide; 
	}
}
