using System.ComponentModel;
using System.ComponentModel.Design;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.LayoutControls
{
	#region DialogWindowRoundedCorners

	/// <summary>
	/// An object holding the css classes applied to the corners, edges, header and content area of a window with rounded corners.
	/// </summary>
	public class DialogWindowRoundedCorners : ObjectBase
	{
		/// <summary>
		/// Each property reads and writes its class under one of these keys through GetValue and
		/// SetValue. The keys must stay distinct. If two properties shared a key, they would read
		/// and overwrite the same value.
		/// </summary>
		private const string HeaderCornerLeftCssClassID  = "HL";
		private const string HeaderContentCssClassID     = "HC";
		private const string HeaderCornerRightCssClassID = "HR";
		private const string BodyCornerTopLeftCssClassID     = "TL";
		private const string BodyCornerTopRightCssClassID    = "TR";
		private const string BodyEdgeTopCssClassID           = "T";
		private const string BodyEdgeLeftCssClassID          = "L";
		private const string BodyEdgeRightCssClassID         = "R";
		private const string BodyCornerBottomLeftCssClassID  = "BL";
		private const string BodyContentAreaCssClassID       = "C";
		private const string BodyCornerBottomRightCssClassID = "BR";
		private const string BodyEdgeBottomCssClassID        = "B";

		#region CTor

		/// <summary>
		/// The flag is passed unchanged to ObjectBase. This class adds no setup of its own, so
		/// every property starts unset and reads back as an empty string.
		/// </summary>
		public DialogWindowRoundedCorners(bool trackViewState)
			: base(trackViewState)
		{
		}

		#endregion //CTor

		#region Properties

		#region HeaderCornerLeftCssClass

		/// <summary>
		/// CssClass for the window header left corner.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When provided, the <strong>effect</strong> of this property is that it will apply a css class to the Window header left corner.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_DialogWindowRoundedCorners_P_HeaderCornerLeftCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string HeaderCornerLeftCssClass
		{
			get
			{
				// Returns an empty string when nothing is stored, which matches the DefaultValue
				// attribute. IsEmpty reads Length on every property and relies on getting a string
				// back. The other getters use the same fallback for the same reason.
				return this.GetValue(HeaderCornerLeftCssClassID, string.Empty);
			}
			set
			{
				// An empty string still counts as unset, so IsEmpty and ToString treat this corner
				// as having no class.
				this.SetValue(HeaderCornerLeftCssClassID, value);
			}
		}

		#endregion //HeaderCornerLeftCssClass

		#region HeaderCornerRightCssClass

		/// <summary>
		/// CssClass for the window header right corner.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When provided, the <strong>effect</strong> of this property is that it will apply a css class to the Window header right corner.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_DialogWindowRoundedCorners_P_HeaderCornerRightCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string HeaderCornerRightCssClass
		{
			get
			{
				return this.GetValue(HeaderCornerRightCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(HeaderCornerRightCssClassID, value);
			}
		}

		#endregion //HeaderCornerRightCssClass

		#region HeaderContentCssClass

		/// <summary>
		/// CssClass for the window header content.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When provided, the <strong>effect</strong> of this property is that it will apply a css class to the Window header content.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_DialogWindowRoundedCorners_P_HeaderContentCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string HeaderContentCssClass
		{
			get
			{
				return this.GetValue(HeaderContentCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(HeaderContentCssClassID, value);
			}
		}

		#endregion //HeaderContentCssClass

		#region BodyCornerTopLeftCssClass

		/// <summary>
		/// CssClass for the window body content's left top corner.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When provided, the <strong>effect</strong> of this property is that it will apply a css class to the Window body content's left top corner.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_DialogWindowRoundedCorners_P_BodyCornerTopLeftCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string BodyCornerTopLeftCssClass
		{
			get
			{
				return this.GetValue(BodyCornerTopLeftCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(BodyCornerTopLeftCssClassID, value);
			}
		}

		#endregion //BodyCornerTopLeftCssClass

		#region BodyEdgeTopCssClass

		/// <summary>
		/// CssClass for the window body content's top edge.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When provided, the <strong>effect</strong> of this property is that it will apply a css class to the window body content's top edge.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_DialogWindowRoundedCorners_P_BodyEdgeTopCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string BodyEdgeTopCssClass
		{
			get
			{
				return this.GetValue(BodyEdgeTopCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(BodyEdgeTopCssClassID, value);
			}
		}

		#endregion //BodyEdgeTopCssClass

		#region BodyCornerTopRightCssClass

		/// <summary>
		/// CssClass for the window body content's right top corner.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When provided, the <strong>effect</strong> of this property is that it will apply a css class to the Window body content's right top corner.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_DialogWindowRoundedCorners_P_BodyCornerTopRightCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string BodyCornerTopRightCssClass
		{
			get
			{
				return this.GetValue(BodyCornerTopRightCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(BodyCornerTopRightCssClassID, value);
			}
		}

		#endregion //BodyCornerTopRightCssClass

		#region BodyEdgeLeftCssClass

		/// <summary>
		/// CssClass for the window body content's left edge.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When provided, the <strong>effect</strong> of this property is that it will apply a css class to the window body content's left edge.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_DialogWindowRoundedCorners_P_BodyEdgeLeftCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string BodyEdgeLeftCssClass
		{
			get
			{
				return this.GetValue(BodyEdgeLeftCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(BodyEdgeLeftCssClassID, value);
			}
		}

		#endregion //BodyEdgeLeftCssClass

		#region BodyEdgeRightCssClass

		/// <summary>
		/// CssClass for the window body content's right edge.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When provided, the <strong>effect</strong> of this property is that it will apply a css class to the window body content's right edge.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_DialogWindowRoundedCorners_P_BodyEdgeRightCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string BodyEdgeRightCssClass
		{
			get
			{
				return this.GetValue(BodyEdgeRightCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(BodyEdgeRightCssClassID, value);
			}
		}

		#endregion //BodyEdgeRightCssClass

		#region BodyCornerBottomLeftCssClass

		/// <summary>
		/// CssClass for the window body content's left bottom corner.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When provided, the <strong>effect</strong> of this property is that it will apply a css class to the Window body content's left bottom corner.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_DialogWindowRoundedCorners_P_BodyCornerBottomLeftCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string BodyCornerBottomLeftCssClass
		{
			get
			{
				return this.GetValue(BodyCornerBottomLeftCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(BodyCornerBottomLeftCssClassID, value);
			}
		}

		#endregion //BodyCornerBottomLeftCssClass

		#region BodyCornerBottomRightCssClass

		/// <summary>
		/// CssClass for the window body content's right bottom corner.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When provided, the <strong>effect</strong> of this property is that it will apply a css class to the Window body content's right bottom corner.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_DialogWindowRoundedCorners_P_BodyCornerBottomRightCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string BodyCornerBottomRightCssClass
		{
			get
			{
				return this.GetValue(BodyCornerBottomRightCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(BodyCornerBottomRightCssClassID, value);
			}
		}

		#endregion //BodyCornerBottomRightCssClass

		#region BodyContentAreaCssClass

		/// <summary>
		/// CssClass for the window body content area.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When provided, the <strong>effect</strong> of this property is that it will apply a css class to the window's content area.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_DialogWindowRoundedCorners_P_BodyContentAreaCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string BodyContentAreaCssClass
		{
			get
			{
				return this.GetValue(BodyContentAreaCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(BodyContentAreaCssClassID, value);
			}
		}

		#endregion //BodyContentAreaCssClass

		#region BodyEdgeBottomCssClass

		/// <summary>
		/// CssClass for the window body content's bottom edge.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When provided, the <strong>effect</strong> of this property is that it will apply a css class to the window body content's bottom edge.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_DialogWindowRoundedCorners_P_BodyEdgeBottomCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string BodyEdgeBottomCssClass
		{
			get
			{
				return this.GetValue(BodyEdgeBottomCssClassID, string.Empty);
			}
			set
			{
				this.SetValue(BodyEdgeBottomCssClassID, value);
			}
		}

		#endregion //BodyEdgeBottomCssClass

		#endregion //Properties

		#region Base class overrides

		/// <summary>
		/// Returns a boolean indicating if any property on this instance is set.
		/// </summary>
		public override bool IsEmpty
		{
			get
			{
				// When IsDataPossible is false, the instance is reported empty at once, and none
				// of the twelve properties is read.
				if (this.IsDataPossible == false)
					return true;

				// Every css class property must appear in this chain. If a new property were left
				// out, an instance holding only that class would report itself empty, and ToString
				// would then return an empty string for it. Since && stops at the first false
				// operand, checking ends at the first property that has a class set.
				return this.HeaderCornerLeftCssClass.Length == 0
					&& this.HeaderContentCssClass.Length == 0
					&& this.HeaderCornerRightCssClass.Length == 0
					&& this.BodyCornerTopLeftCssClass.Length == 0
					&& this.BodyEdgeTopCssClass.Length == 0
					&& this.BodyCornerTopRightCssClass.Length == 0
					&& this.BodyEdgeLeftCssClass.Length == 0
					&& this.BodyEdgeRightCssClass.Length == 0
					&& this.BodyCornerBottomLeftCssClass.Length == 0
					&& this.BodyContentAreaCssClass.Length == 0
					&& this.BodyCornerBottomRightCssClass.Length == 0
					&& this.BodyEdgeBottomCssClass.Length == 0;
			}
		}

		/// <summary>
		/// Returns the string representation of this object based on whether it has any data.
		/// </summary>
		public override string ToString()
		{
			// An instance with no class set shows as an empty string instead of the has-data text.
			if (this.IsEmpty == true)
				return string.Empty;

			// The localized text is used only when the resource lookup yields a non-empty string.
			// A null or empty result falls back to the fixed English text below.
			string localizedReturnValue = SR.GetString("LD_HasData");
			if (null != localizedReturnValue && 0 != localizedReturnValue.Length)
				return localizedReturnValue;
			else
				return "(Has Data)";
		}
		#endregion //Base class overrides
	}

	#endregion DialogWindowRoundedCorners

}
