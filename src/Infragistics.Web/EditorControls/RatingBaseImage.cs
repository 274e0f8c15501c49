using System;
using System.Text;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.Shared;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI;

namespace Infragistics.Web.UI.EditorControls
{
	/// <summary>
	/// The base class for the default rating images that come with the Rating control.
	/// </summary>
	public class RatingBaseImage : ObjectBase
	{
		#region Members

		/// <summary>
		/// String key kept apart from the integer slots 0 to 4 used by the CSS class properties.
		/// </summary>
		private const string ToolTipFormatID = "RI0";

		/// <summary>
		/// The standard abbreviated format that is used when displaying tool tips.
		/// </summary>
        private string DefaultToolTipFormat = SR.GetString("LD_WR_P_ToolTipFormatString");
		#endregion
		
		/// <summary>
		/// Initializes a new instance of the <see cref="RatingBaseImage"/> class.
		/// </summary>
		public RatingBaseImage()
			: base()
		{
		}

		#region ViewState Managed Properties
	
		/// <summary>
		/// Specifies the CSS class to render representing the default state of each item in a rating. 
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_WR_P_EmptyImageUrl")]
		public string ImageCssClass
		{
			get
			{
				return this.GetValue(0, string.Empty);
			}
			set
			{
				this.SetValue(0, value);
			}
		}

		/// <summary>
		/// Specifies the CSS class to render representing the selected state of each item in a rating. 
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_WR_P_SelectedImageUrl")]
		public string SelectedImageCssClass
		{
			get
			{
				return this.GetValue(1, string.Empty);
			}
			set
			{
				this.SetValue(1, value);
			}
		}

		/// <summary>
		/// Gets or sets the CSS class to use for a rating image when the control is disabled
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_WR_P_EmptyImageUrl")]
		public string DisabledImageCssClass
		{
			get
			{
				// Disabled classes use slots 3 and 4, after hovered at 2; the slot numbers, not
				// the declaration order, are persisted.
				return this.GetValue(3, string.Empty);
			}
			set
			{
				this.SetValue(3, value);
			}
		}

		/// <summary>
		/// Gets or sets the CSS class to use for a selected rating image when the control is disabled
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_WR_P_SelectedImageUrl")]
		public string DisabledSelectedImageCssClass
		{
			get
			{
				return this.GetValue(4, string.Empty);
			}
			set
			{
				this.SetValue(4, value);
			}
		}

		/// <summary>
		/// Specifies the CSS class to render representing the highlighted state of each item in a rating. 
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_WR_P_HoveredImageUrl")]
		public string HoveredImageCssClass
		{
			get
			{
				return this.GetValue(2, string.Empty);
			}
			set
			{
				this.SetValue(2, value);
			}
		}

		/// <summary>
		/// Specifies format string to use when displaying the value in the ToolTip
		///</summary>
		[LocalizedDefaultValue("LD_WR_P_ToolTipFormatString")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WR_P_ToolTipFormat")]
		public virtual string ToolTipFormat
		{
			get
			{
				return this.GetValue(ToolTipFormatID, this.DefaultToolTipFormat);
			}
			set
			{
				this.SetValue(ToolTipFormatID, value);
			}
		}
		#endregion
		
		#region Overrides / PropCount 

		/// <internal/>
		protected override int PropCount
		{
			// Covers integer slots 0 to 4; adding another numbered property requires raising this
			// count.
			get { return 5; }
		}

		#endregion

		#region System.Object override methods

		/// <internal/>
		public override string ToString()
		{
			// The two disabled classes are not checked, so setting only those still reports no
			// data.
			if (this.ImageCssClass.Length == 0 && this.SelectedImageCssClass.Length == 0 &&
				this.HoveredImageCssClass.Length == 0 && ToolTipFormat == this.DefaultToolTipFormat)
				return string.Empty;

			string hasData = SR.GetString("LD_HasData");
			if (hasData != null && hasData.Length != 0)
				return hasData;

			return "(Has Data)";
		}
		#endregion //ToString
	}
}
