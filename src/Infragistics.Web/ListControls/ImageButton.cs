using System.Text;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using System.Drawing.Design;
using System.ComponentModel;
using Infragistics.Web.UI;
using Infragistics.Web.Resources;

namespace Infragistics.Web.UI.ListControls
{
	/// <summary>
	/// Image set for the previous and next buttons: normal, pressed, hover and disabled URLs, plus
	/// alt text, tooltip and visibility, each stored under a string key.
	/// </summary>
	public class ImageButton : Infragistics.Web.UI.Framework.ObjectBase
	{
		#region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ImageButton"/> class.
        /// </summary>
		public ImageButton()
			: base(true)
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageButton"/> class.
        /// </summary>
        /// <param name="trackViewState">
        /// A bool value indicating whether trackViewState is to be enabled.
        /// </param>
		public ImageButton(bool trackViewState) : base(trackViewState){}


		#endregion //Constructors

		#region ImageUrl

        /// <summary>
        /// Gets/sets the url of image.
        /// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_ImageButtonUrl")]
		public string ImageUrl
		{
			get
			{
				// Each property keeps its value under a string key named after the property, with
				// an empty string as the default.
				return this.GetValue<string>("ImageUrl", "");
			}

			set
			{
				this.SetValue("ImageUrl", value);
			}
		}
		#endregion //ImageUrl

		#region PressedImageUrl

        /// <summary>
        /// Gets/sets the pressed image url.
        /// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_ImageButtonPressedUrl")]
		public string PressedImageUrl
		{
			get
			{
				return this.GetValue<string>("PressedImageUrl", "");
			}

			set
			{
				this.SetValue("PressedImageUrl", value);
			}
		}
		#endregion //PressedImageUrl


		#region HoverUrl

        /// <summary>
        /// Gets/sets the url for hover image.
        /// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_ImageButtonHoverUrl")]
		public string HoverImageUrl
		{
			get
			{
				return this.GetValue<string>("HoverImageUrl", "");
			}

			set
			{
				this.SetValue("HoverImageUrl", value);
			}
		}
		#endregion //HoverUrl

		#region DisabledUrl

        /// <summary>
        /// Gets/sets the url for the disabled image.
        /// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_ImageButtonDisabledImageUrl")]
		public virtual string DisabledImageUrl
		{
			get
			{
				return this.GetValue<string>("DisabledImageUrl", "");
			}

			set
			{
				this.SetValue("DisabledImageUrl", value);
			}
		}
		#endregion //DisabledUrl

		#region AltText

		/// <summary>
		/// Gets/sets the alt text for the image.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_ImageButtonAltText")]
		public virtual string AltText
		{
			get
			{
				return this.GetValue<string>("AltText", "");
			}
			set
			{
				this.SetValue("AltText", value);
			}
		}
		#endregion //AltText

		#region Tooltip

		/// <summary>
		/// Gets/sets the tooltip.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_ImageButtonTooltip")]
		public virtual string Tooltip
		{
			get
			{
				return this.GetValue<string>("Tooltip", "");
			}
			set
			{
				this.SetValue("Tooltip", value);
			}
		}
		#endregion //Tooltip

		#region Visible

		/// <summary>
		/// Gets/sets whether the ImageButton is visible.
		/// </summary>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_ImageButtonVisible")]
		public virtual bool Visible
		{
			get
			{
				// Visible defaults to true, so IsEmpty treats true as the empty state.
				return this.GetValue<bool>("Visible", true);
			}
			set
			{
				this.SetValue("Visible", value);
			}
		}
		#endregion //Visible

		#region IsEmpty
        /// <summary>
        /// Returns true when the object contains no data exist.
        /// </summary>
		public override bool IsEmpty
		{
			get
			{
				// When the object cannot hold data at all, it counts as empty whatever its values
				// are.
				if (!this.IsDataPossible)
				{
					return true;
				}

				// The object is empty only when every URL and text value is empty and Visible is
				// still at its default of true. Hiding the button counts as data.
				return this.ImageUrl.Length == 0
					&& this.Tooltip.Length == 0
					&& this.PressedImageUrl.Length == 0
					&& this.HoverImageUrl.Length == 0
					&& this.DisabledImageUrl.Length == 0
					&& this.IsAltEmpty
					&& this.Visible == true
					;
			}
		}

        /// <summary>
        /// Returns true when no alt data exist.
        /// </summary>
		protected internal virtual bool IsAltEmpty
		{
			get
			{
				// This is virtual so that a subclass can decide what counts as empty alt text.
				return this.AltText.Length == 0;
			}
		}
		#endregion // IsEmpty

		#region Internal Properties
		#endregion //Internal Properties

		#region ToString
        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns>A string-representation of the object.</returns>
		public override string ToString()
		{
			if (this.IsEmpty)
			{
				return string.Empty;
			}

			string s = SR.GetString("LD_HasData");
			// Falls back to the literal text when no localized "has data" string is found.
			if (s != null && s.Length > 0)
			{
				return s;
			}

			return "(Has Data)";
		}
		#endregion // ToString
	}
}
