using System.Web.UI;

namespace Infragistics.WebUI.WebDataInput
{
	/// <summary>
	/// Defines possible action post back actions. 
	/// </summary>
	public enum ButtonPostBackAction
	{
		/// <summary>Default value. Indicates that post-back occures on mouse click action.</summary>
		MouseClick = 0,
		/// <summary>Post-back occures on space button pressed when the button has focus.</summary>
		SpaceKey = 1, 
		/// <summary>Post-back occurs on enter pressed when the button has focus.</summary>
		EnterKey = 2,
		/// <summary>Post-back occures on accesskey pressed when form is focused.</summary>
		AccessKey = 3, 
		/// <summary>Post-back occurs on custom JavaScript condition.</summary>
		Custom = 4
	}

	/// <summary>
	/// Chooses how a button's rounded corners are produced; Auto is the zero default.
	/// </summary>
	public enum ButtonRoundedCornersType
	{
		/// <summary>Default value. Specifies that Automatic rounded corners (unless disabled) will be created when it is required.</summary>
		Auto = 0, 
		/// <summary>Rounded Corners are not being created.</summary>
		Disabled = 1,
		/// <summary>Rounded Corners are implementing with images.</summary>
		FileImages = 2, 
		/// <summary>Button faked corners.</summary>
		BordersByTableCells = 3
	}

	/// <summary>
	/// Named visual presets for the button; NotSet is -1, so it stays apart from the zero-based
	/// presets.
	/// </summary>
	public enum ButtonStylePreset
	{
		// Have to add this since some code reference it
		NotSet = -1,

		/// <summary>
		/// Zero, so an unset field defaults to this value and not to NotSet.
		/// </summary>
		Default = 0,
		Windows2000 = 1,
		WindowsXPBlue = 2,
		Netscape = 3,
		Mac = 4,
		Focus3DBorders = 5,
		Thin3DBorders = 6,

		// Added new values for new button UI
		Office2003ToolbarButton = 7,
		/// <summary>
		/// Values 7 to 10 follow the older presets, so existing numbers keep their meaning.
		/// </summary>
		VisualStudioToolbarButton = 8,
		VisualStudioPopUpToolbarButton = 9,
		PopUp3DBorders = 10,
	}
}
