using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Security;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Shared;
using Infragistics.Web.UI.TreeNode;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// Gets, sets and returns property of expand button
	/// </summary>
	public class ExplorerBarExpandButton : ImageButton
	{
		/// <summary>
		/// Constructor for the class
		/// </summary>
		/// <param name="runbot">Represents a single instance of the run-time control</param>
		/// <param name="markerName">Sets the value for EmbeddedImageMarker</param>
		/// <param name="defaultAltText">Sets the value for the tooltip that appears when cursor hovers</param>
		public ExplorerBarExpandButton(RunBot runbot, string markerName, string defaultAltText) : base( runbot, markerName, defaultAltText ) {}

		/// <summary>
		/// Initializing the object
		/// </summary>
		/// <param name="trackViewState">bool indicating whether to persist changes to ViewState</param>
		protected ExplorerBarExpandButton(bool trackViewState) : base(trackViewState){}

		#region ImageButton members

		/// <summary>
		/// Only restores the specified property.
		/// </summary>
		[
			DefaultValue(""),
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			LocalizedDescription("LD_WEB_P_ImageButtonPressedUrl"),
			LocalizedCategory("LC_Appearance")
		]
		public override string PressedImageUrl
		{
			// The expand button has no pressed state, so reads always return an empty string,
			// matching DefaultValue("").
			get
			{
				return String.Empty;
			}
			set
			{
				// Any assignment throws, so PressedImageUrl must never be set on this button; it
				// is hidden from the designer and not serialized for this reason.
				throw new NotSupportedException( SR.GetString("LD_WEB_E_PressedImageNotSupported"));
			}
		}
		/// <summary>
		/// Only restores the specified property.
		/// </summary>
		[
		Browsable(true),
		LocalizedDescription("LD_WEB_EXPB_P_ImageUrl"),
		LocalizedCategory("LC_Appearance")
		]
		[System.ComponentModel.Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public override string ImageUrl
		{
			get
			{
				// This override only passes through to the base value; it exists so it can carry
				// its own description and the image URL editor in the designer.
				return base.ImageUrl;
			}
			set
			{
				base.ImageUrl = value;
			}
		}

		/// <summary>
		/// Only restores the specified property.
		/// </summary>
		[
		Browsable(true),
		LocalizedDescription("LD_WEB_EXPB_P_HoverImageUrl"),
		LocalizedCategory("LC_Appearance")
		]
		[System.ComponentModel.Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public override string HoverImageUrl
		{
			get
			{
				// Passes through to the base value, like ImageUrl, and adds its own designer
				// attributes.
				return  base.HoverImageUrl;
			}
			set
			{
				base.HoverImageUrl = value;
			}
		}
		/// <summary>
		/// Overwrite the base Visible property, due to the fact explorerbar needs to know when expand image is not visible
		/// </summary>
		[Browsable(false)]
		public override bool Visible
		{
			get
			{
				// Visible is kept as a plain pass-through but hidden from the property grid, so
				// the explorer bar sets it instead of the page author.
				return base.Visible;
			}
			set
			{
				base.Visible=value;
			}
		}
		#endregion
	}
}
