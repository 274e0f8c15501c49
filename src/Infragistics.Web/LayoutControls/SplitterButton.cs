using System;
using System.Text;
using System.Web.UI;
using System.ComponentModel;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.LayoutControls
{
	#region SplitterButton

	/// <summary>
	/// Encapsulate properties for the button that will be used to collapse and expand the pane.
	/// </summary>
	public class SplitterButton : ObjectBase
	{
		/// <summary>
		/// View state keys for the button's values; changing them makes state saved under the old
		/// key unreadable.
		/// </summary>
		private const string ExpandImageUrlID = "E";
		private const string ExpandImageHoverUrlID = "EH";
		private const string CollapseImageUrlID = "C";
		private const string CollapseImageHoverUrlID = "CH";
		private const string ExpandAltTextID = "EA";
		private const string CollapseAltTextID = "CA";

		public SplitterButton(bool trackViewState) : base(trackViewState) { }

		#region Public Properties

		/// <summary>
		/// Returns or sets the alternate text for the expand button.
		/// </summary>
		[LocalizedDescription("LD_SplitterButton_P_ExpandAltText")]
		[DefaultValue("[Default]")]
		[NotifyParentProperty(true)]
		public string ExpandAltText
		{
			// "[Default]" marks alternate text the user has not set, and IsEmpty compares against
			// that exact string.
			get { return base.GetValue<string>(ExpandAltTextID, "[Default]"); }
			set { base.SetValue(ExpandAltTextID, value); }
		}

		/// <summary>
		/// Returns or sets the alternate text for the collapse button.
		/// </summary>
		[LocalizedDescription("LD_SplitterButton_P_CollapseAltText")]
		[DefaultValue("[Default]")]
		[NotifyParentProperty(true)]
		public string CollapseAltText
		{
			get { return base.GetValue<string>(CollapseAltTextID, "[Default]"); }
			set { base.SetValue(CollapseAltTextID, value); }
		}

		/// <summary>
		/// Returns or sets the path to the image that will be used for expanding the collapsed pane.
		/// </summary>
		[LocalizedDescription("LD_SplitterButton_P_ExpandImageUrl")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[UrlProperty]
		[System.ComponentModel.Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ExpandImageUrl
		{
			get { return base.GetValue<string>(ExpandImageUrlID, string.Empty); }
			set { base.SetValue(ExpandImageUrlID, value); }
		}

		/// <summary>
		/// Returns or sets the path to the image that will be used for expanding the collapsed pane, when the mouse
		/// cursor is hovering over the button.
		/// </summary>
		[LocalizedDescription("LD_SplitterButton_P_ExpandImageHoverUrl")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[UrlProperty]
		[System.ComponentModel.Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ExpandImageHoverUrl
		{
			get { return base.GetValue<string>(ExpandImageHoverUrlID, string.Empty); }
			set { base.SetValue(ExpandImageHoverUrlID, value); }
		}

		/// <summary>
		/// Returns or sets the path to the image that will be used for collapsing the pane.
		/// </summary>
		[LocalizedDescription("LD_SplitterButton_P_CollapseImageUrl")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[UrlProperty]
		[System.ComponentModel.Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string CollapseImageUrl
		{
			get { return base.GetValue<string>(CollapseImageUrlID, string.Empty); }
			set { base.SetValue(CollapseImageUrlID, value); }
		}

		/// <summary>
		/// Returns or sets the path to the image that will be used for collapsing the pane, when the mouse cursor is hovering
		/// over the button.
		/// </summary>
		[LocalizedDescription("LD_SplitterButton_P_CollapseImageHoverUrl")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[UrlProperty]
		[System.ComponentModel.Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string CollapseImageHoverUrl
		{
			get { return base.GetValue<string>(CollapseImageHoverUrlID, string.Empty); }
			set { base.SetValue(CollapseImageHoverUrlID, value); }
		}

		public override bool IsEmpty
		{
			get
			{
				// When the base reports that no data can be held, the button is empty and its
				// values are never read.
				if (!base.IsDataPossible)
					return true;

				// Empty means both alternate texts still hold "[Default]" and all four image URLs
				// are blank.
				return this.ExpandAltText.Equals("[Default]") && this.ExpandImageUrl.Length == 0 &&
					this.CollapseAltText.Equals("[Default]") && this.ExpandImageHoverUrl.Length == 0 && 
					this.CollapseImageUrl.Length == 0 && this.CollapseImageHoverUrl.Length == 0;
			}
		}
		
		public override string ToString()
		{
			string localValue;

			if (this.IsEmpty)
				return string.Empty;

			localValue = SR.GetString("LD_HasData");
			return localValue != null && localValue.Length != 0 ? localValue : "(Has Data)";
		}

		#endregion // Public Properties
	}
	#endregion // SplitterButton
}
