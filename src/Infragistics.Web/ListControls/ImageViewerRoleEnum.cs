using Infragistics.Web.UI.Framework.AppStyling;
using System.Drawing;


namespace Infragistics.Web.UI.ListControls
{
	// !!!! NOTE: Do not reorder the items in this enumeration. 
	// Doing so will cause the web application to be out of sync with the applied themes.
	// It is very important to create the enumeration in the same order as
	// the RoleInfo[] cl array object is defined in the AppStyleInfo method of the ImageViewerBot.
	/// <summary>
	/// Enumeration containing all the roles for the WebImageViewer.
	/// </summary>
	public enum ImageViewerRoleEnum
	{
		/// <summary>
		/// Control (horizontal orientation)
		/// </summary>
		Control,
		/// <summary>
		/// HeaderPadding (horizontal orientation)
		/// </summary>
		HeaderPadding,
		/// <summary>
		/// HeaderContentArea (horizontal orientation)
		/// </summary>
		HeaderContentArea,
		/// <summary>
		/// HeaderContentLeft (horizontal orientation)
		/// </summary>
		HeaderContentLeft,
		/// <summary>
		/// HeaderContent (horizontal orientation)
		/// </summary>
		HeaderContent,
		/// <summary>
		/// HeaderContentRight (horizontal orientation)
		/// </summary>
		HeaderContentRight,
		/// <summary>
		/// HeaderArea (horizontal orientation)
		/// </summary>
		HeaderArea,
		/// <summary>
		/// FooterPadding (horizontal orientation)
		/// </summary>
		FooterPadding,
		/// <summary>
		/// FooterContentArea (horizontal orientation)
		/// </summary>
		FooterContentArea,
		/// <summary>
		/// FooterContentLeft (horizontal orientation)
		/// </summary>
		FooterContentLeft,
		/// <summary>
		/// FooterContent (horizontal orientation)
		/// </summary>
		FooterContent,
		/// <summary>
		/// FooterContentRight (horizontal orientation)
		/// </summary>
		FooterContentRight,
		/// <summary>
		/// FooterArea (horizontal orientation)
		/// </summary>
		FooterArea,
		/// <summary>
		/// EdgeTop (horizontal orientation)
		/// </summary>
		EdgeTop,
		/// <summary>
		/// EdgeLeft (horizontal orientation)
		/// </summary>
		EdgeLeft,
		/// <summary>
		/// EdgeBottom (horizontal orientation)
		/// </summary>
		EdgeBottom,
		/// <summary>
		/// EdgeRight (horizontal orientation)
		/// </summary>
		EdgeRight,
		/// <summary>
		/// CornerTopLeft (horizontal orientation)
		/// </summary>
		CornerTopLeft,
		/// <summary>
		/// CornerTopRight (horizontal orientation)
		/// </summary>
		CornerTopRight,
		/// <summary>
		/// CornerBottomLeft (horizontal orientation)
		/// </summary>
		CornerBottomLeft,
		/// <summary>
		/// CornerBottomRight (horizontal orientation)
		/// </summary>
		CornerBottomRight,
		/// <summary>
		/// PrevButtonArea (horizontal orientation)
		/// </summary>
		PrevButtonArea,
		/// <summary>
		/// PrevButton (horizontal orientation)
		/// </summary>
		PrevButton,
		/// <summary>
		/// NextButtonArea (horizontal orientation)
		/// </summary>
		NextButtonArea,
		/// <summary>
		/// NextButton (horizontal orientation)
		/// </summary>
		NextButton,
		/// <summary>
		/// ImageAreaContainer (horizontal orientation)
		/// </summary>
		ImageAreaContainer,
		/// <summary>
		/// ImageArea (horizontal orientation)
		/// </summary>
		ImageArea,
		/// <summary>
		/// Image (horizontal orientation)
		/// </summary>
		Image,
		/// <summary>
		/// ImageSelected (horizontal orientation)
		/// </summary>
		ImageSelected,
		/// <summary>
		/// ImageHover (horizontal orientation)
		/// </summary>
		ImageHover,
		/// <summary>
		/// OtherImageHover (horizontal orientation)
		/// </summary>
		OtherImageHover,
		/// <summary>
		/// ImageDisabled (horizontal orientation)
		/// </summary>
		ImageDisabled,


		/// <summary>
		/// Control (vertical orientation)
		/// </summary>
		Control_Vert,
		/// <summary>
		/// HeaderPadding (vertical orientation)
		/// </summary>
		HeaderPadding_Vert,
		/// <summary>
		/// HeaderContentArea (vertical orientation)
		/// </summary>
		HeaderContentArea_Vert,
		/// <summary>
		/// HeaderContentLeft (vertical orientation)
		/// </summary>
		HeaderContentLeft_Vert,
		/// <summary>
		/// HeaderContent (vertical orientation)
		/// </summary>
		HeaderContent_Vert,
		/// <summary>
		/// HeaderContentRight (vertical orientation)
		/// </summary>
		HeaderContentRight_Vert,
		/// <summary>
		/// HeaderArea (vertical orientation)
		/// </summary>
		HeaderArea_Vert,
		/// <summary>
		/// FooterPadding (vertical orientation)
		/// </summary>
		FooterPadding_Vert,
		/// <summary>
		/// FooterContentArea (vertical orientation)
		/// </summary>
		FooterContentArea_Vert,
		/// <summary>
		/// FooterContentLeft (vertical orientation)
		/// </summary>
		FooterContentLeft_Vert,
		/// <summary>
		/// FooterContent (vertical orientation)
		/// </summary>
		FooterContent_Vert,
		/// <summary>
		/// FooterContentRight (vertical orientation)
		/// </summary>
		FooterContentRight_Vert,
		/// <summary>
		/// FooterArea (vertical orientation)
		/// </summary>
		FooterArea_Vert,
		/// <summary>
		/// EdgeTop (vertical orientation)
		/// </summary>
		EdgeTop_Vert,
		/// <summary>
		/// EdgeLeft (vertical orientation)
		/// </summary>
		EdgeLeft_Vert,
		/// <summary>
		/// EdgeBottom (vertical orientation)
		/// </summary>
		EdgeBottom_Vert,
		/// <summary>
		/// EdgeRight (vertical orientation)
		/// </summary>
		EdgeRight_Vert,
		/// <summary>
		/// CornerTopLeft (vertical orientation)
		/// </summary>
		CornerTopLeft_Vert,
		/// <summary>
		/// CornerTopRight (vertical orientation)
		/// </summary>
		CornerTopRight_Vert,
		/// <summary>
		/// CornerBottomLeft (vertical orientation)
		/// </summary>
		CornerBottomLeft_Vert,
		/// <summary>
		/// CornerBottomRight (vertical orientation)
		/// </summary>
		CornerBottomRight_Vert,
		/// <summary>
		/// PrevButtonArea (vertical orientation)
		/// </summary>
		PrevButtonArea_Vert,
		/// <summary>
		/// PrevButton (vertical orientation)
		/// </summary>
		PrevButton_Vert,
		/// <summary>
		/// NextButtonArea (vertical orientation)
		/// </summary>
		NextButtonArea_Vert,
		/// <summary>
		/// NextButton (vertical orientation)
		/// </summary>
		NextButton_Vert,
		/// <summary>
		/// ImageAreaContainer (vertical orientation)
		/// </summary>
		ImageAreaContainer_Vert,
		/// <summary>
		/// ImageArea (vertical orientation)
		/// </summary>
		ImageArea_Vert,
		/// <summary>
		/// Image (vertical orientation)
		/// </summary>
		Image_Vert,
		/// <summary>
		/// ImageSelected (vertical orientation)
		/// </summary>
		ImageSelected_Vert,
		/// <summary>
		/// ImageHover (vertical orientation)
		/// </summary>
		ImageHover_Vert,
		/// <summary>
		/// OtherImageHover (vertical orientation)
		/// </summary>
		OtherImageHover_Vert,
		/// <summary>
		/// ImageDisabled (vertical orientation)
		/// </summary>
		ImageDisabled_Vert
	}
}
