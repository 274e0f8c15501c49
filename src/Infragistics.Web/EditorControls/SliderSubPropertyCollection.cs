using System;
using System.Text;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.Web.UI;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using System.Drawing.Design;
using System.Security.Permissions;
using Infragistics.Web.UI.EditorControls;

namespace Infragistics.Web.UI.EditorControls
{
	#region SliderButton
	/// <summary>
	/// Class for properties describing buttons on the <see cref="WebSlider"/> .
	/// </summary>
	public class SliderButton : DisabledImageButton
	{
		#region Member Variables

		/// <summary>
		/// Short keys used to store values in state; changing them would break state saved under
		/// the old keys.
		/// </summary>
		private const string CssClassID = "A1";
		private const string FocusImageUrlID = "B1";

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// trackViewState is passed to the base so state changes are recorded from construction.
		/// </summary>
		internal SliderButton(bool trackViewState)
			: base(trackViewState)
		{
		}

		#endregion //Constructor

		#region Properties

		#region CssClass
		/// <summary>
		/// Specifies the CSS class to apply for all button states.
		/// </summary>
		[LocalizedDescription("LD_SliderButton_P_CssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public virtual string CssClass
		{
			get
			{
				// When nothing has been set, this returns an empty string rather than null, which
				// IsEmpty relies on.
				return this.GetValue<string>(SliderButton.CssClassID, String.Empty);
			}
			set
			{
				this.SetValue(SliderButton.CssClassID, value);
			}
		}

		#endregion CssClass
		#region ImageUrl
		/// <summary>
		/// Gets or sets the URL of the image to be displayed by the button.
		/// </summary>		
		[LocalizedDescription("LD_SliderButton_P_ImageUrl")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public override string ImageUrl
		{
			get
			{
				return base.ImageUrl;
			}
			set
			{
				base.ImageUrl = value;
			}
		}
		#endregion //ImageUrl

		#region HoverImageUrl
		/// <summary>
		/// Gets or sets the URL of the image to display for the <see cref="SliderButton"/> when it is in its active state .
		/// </summary>
		[LocalizedDescription("LD_SliderButton_P_HoverImageUrl")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public override string HoverImageUrl
		{
			get
			{
				return base.HoverImageUrl;
			}
			set
			{
				base.HoverImageUrl = value;
			}
		}
		#endregion //HoverImageUrl

		#region FocusImageUrl
		/// <summary>
		/// Gets or sets the location of the image to display when the user focused the <see cref="SliderButton"/> without to be hovering or pressed it.
		/// </summary>		
		[LocalizedDescription("LD_SliderButton_P_FocusImageUrl")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public virtual string FocusImageUrl
		{
			get
			{
				return this.GetValue<string>(SliderButton.FocusImageUrlID, String.Empty);
			}
			set
			{
				this.SetValue(SliderButton.FocusImageUrlID, value);
			}
		}
		#endregion //FocusImageUrl

		#region PressedImageUrl
		/// <summary>
		/// Gets or sets the location of the image to display when the user presses the <see cref="SliderButton"/> control.
		/// </summary>		
		[LocalizedDescription("LD_SliderButton_P_PressedImageUrl")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public override string PressedImageUrl
		{
			get
			{
				return base.PressedImageUrl;
			}
			set
			{
				base.PressedImageUrl = value;
			}
		}
		#endregion //PressedImageUrl

		#region DisabledImageUrl

		/// <summary>
		/// Gets or sets a value indicating the URL of the image to display for the <see cref="SliderButton"/> when it is in its disabled state .
		/// </summary>
		[LocalizedDescription("LD_SliderButton_P_DisabledImageUrl")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public override string DisabledImageUrl
		{
			get
			{
				return base.DisabledImageUrl;
			}
			set
			{
				base.DisabledImageUrl = value;
			}
		}

		#endregion DisabledImageUrl

		#region Visible
		/// <summary>
		/// Sets a value indicating if the button is displayed. This is here only for information and must be used through the <see cref="WebSlider"/>.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		#endregion Visible

		#region IsEmpty

		/// <summary>
		/// Returns true if the <see cref="SliderButton"/> contains no values.
		/// </summary>
		public override bool IsEmpty
		{
			get
			{
				// Without IsDataPossible the button reports empty regardless of any stored values.
				if (!this.IsDataPossible)
				{
					return true;
				}
				// The button counts as empty only when the base image settings and both values
				// added here are unset; a new stored property must be added here too or it may be
				// skipped as empty.
				return base.IsEmpty &&
					this.CssClass.Length == 0 && 
					this.FocusImageUrl.Length == 0;
			}
		}
		#endregion IsEmpty
		
		#endregion Properties
	}
	#endregion //SliderButton

	#region SliderAutoPostBackFlags
	/// <summary>
	/// Class for properties describing when the <see cref="WebSlider"/> should postback. Not setting the property just the corresponding property on the main control.
	/// </summary>
	public class SliderAutoPostBackFlags : ObjectBase
	{
		#region Members
		/// <summary>
		/// Key under which the flag is stored as an int.
		/// </summary>
		private const string ValueChangedID = "A";
		#endregion // Members

		#region Constructor

		public SliderAutoPostBackFlags(bool trackViewState)
			: base(trackViewState)
		{
		}

		#endregion // Constructor

		#region Public Properties

		/// <summary>
		/// Indicates whether the value changed (after Mouse up or dragging has ended) event automatically performs a page postback.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is used to determine whether the control will automatically do a postback or raise an event for ASP.Net when the client-side value changes.
		/// See also Related Topics for more information.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_SliderAutoPostBackFlags_P_ValueChanged")]
		[DefaultValue(typeof(AutoPostBackFlag), "Off")]
		[NotifyParentProperty(true)]
		public AutoPostBackFlag ValueChanged
		{
			// The flag is stored as an int with 0 as the default, and 0 is taken to be
			// AutoPostBackFlag.Off to match the DefaultValue attribute.
			get { return (AutoPostBackFlag)this.GetValue(SliderAutoPostBackFlags.ValueChangedID, 0); }
			set { this.SetValue(SliderAutoPostBackFlags.ValueChangedID, (int)value); }
		}

		#endregion // Public Properties

		#region Base Class Overrides

		#region IsEmpty

		/// <summary>
		/// Return true if the class is empty.
		/// </summary>		
		public override bool IsEmpty
		{
			// Off is the only value treated as empty, so any other flag marks the object as
			// holding data.
			get { return this.ValueChanged == AutoPostBackFlag.Off; }
		}

		#endregion // IsEmpty

		#region ToString

		/// <summary>
		/// Returns a string representation of this instance of SliderAutoPostBackFlags
		/// </summary>
		/// <returns>string representation of this instance of SliderAutoPostBackFlags</returns>
		public override string ToString()
		{
			// An empty object shows as an empty string, and one with data shows a short localized
			// marker.
			if (this.IsEmpty)
				return string.Empty;

			string ret = SR.GetString("LD_HasData");
			// Falls back to a fixed English text when the localized resource is missing or empty.
			if (ret != null && ret.Length != 0)
				return ret;
			else
				return "(Has Data)";
		}

		#endregion // ToString

		#endregion // Base Class Overrides
	}
	#endregion //SliderAutoPostBackFlags
}
