using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Shared;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Shared.Util;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.WebControls.Buttons;
using Style = Infragistics.WebUI.Shared.Style;

#pragma warning disable 1591
namespace Infragistics.WebUI.WebDataInput
{
    using System;
	using System.Web.UI.Design;



	#region WebImageButton class

	/// <summary>
	/// A Windows XP like Image Button
	/// <p></p>
	/// <p class="body">The <b>WebImageButton</b> object is an extension to <see cref="WebButton"/>.
	/// Designed to look like a standard button from Windows XP, but you can also 
	/// change its appearance using the standard <b>RoundedCorners</b> design.
	/// </p>
	/// <p class="body">The design has several builtin styles:
	/// <see cref="ButtonStylePreset"/>.WindowsXP(Blue or default), 
	/// <see cref="ButtonStylePreset"/>.Windows2000, <see cref="ButtonStylePreset"/>.Mac, 
	/// <see cref="ButtonStylePreset"/>
	/// .Netscape, <see cref="ButtonStylePreset"/>.Focus3DBorders, 
	/// <see cref="ButtonStylePreset"/>
	/// .Thin3DBorders, and the pop up and toolbar variants of <see cref="ButtonStylePreset"/>. 
	/// You change the appearance by the <see cref="StylePreset"/> 
	/// property. The combination with <see cref="RoundedCorners"/> completes the customization of the button's appearance
	/// by using the design's <see cref="ButtonRoundedCornersType"/>.FileImages type 
	/// of rounded corners and images offered by the styles of rounded corners.
	/// </p>
	/// <p class="body">You can use <b>WebImageButton</b> control wherever you need a button which 
	/// exposes the image property for an arbitrary image. The most appropriate use for
	/// this control would be for rounded buttons and quite simple graphics without any 
	/// texts. 
	/// </p>
	/// <p class="note"><b>Tip: </b>There is a very good source of information about the usability for windows 
	/// interface building in the MSDN library, which actual version can be found at <a href="http://msdn.microsoft.com/library/en-us/dnwue/html/welcome.asp">
	/// http://msdn.microsoft.com/library/en-us/dnwue/html/welcome.asp</a>. 
	/// </p>
	/// <seealso cref="RoundedCorners"/>
	/// <seealso cref="WebButton"/>
	/// <seealso cref="StylePreset"/>
	/// <seealso cref="Click"/>
	[DefaultProperty("Text")]
	[DefaultEvent("Click")]
	[System.Web.UI.ToolboxData("<{0}:WebImageButton runat=server></{0}:WebImageButton>")]
	[ToolboxBitmap(typeof(WebImageButton), "WebImageButton.png")]
	[UltraLicense("WebImageButton")]
	[System.ComponentModel.LicenseProviderAttribute(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider))]
	[Designer("Infragistics.WebUI.WebDataInput.Design.WebImageButtonDesigner, Infragistics4.WebUI.WebDataInput.v16.1.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[IntellisenseTargetNamespace("http://schemas.controls.example/ASPNET/WebControls/WebDataInput")]
	public class WebImageButton : WebButtonBase, IButtonControl
	{
		#region Constants and Member Variables

		// Set constants for rounded XP corners
		internal const string	DefRoundedXPUrl = "[ig_butXP1.gif]";
		internal const string	DefRoundedXPUrlHover = "[ig_butXP2.gif]";
		internal const string	DefRoundedXPUrlFocus = "[ig_butXP3.gif]";
		internal const string	DefRoundedXPUrlPressed = "[ig_butXP4.gif]";
		internal const string	DefRoundedXPUrlDisabled = "[ig_butXP5.gif]";

		internal const string	DefRoundedXPWUrl = "[ig_butXP1w.gif]";
		internal const string	DefRoundedXPWUrlHover = "[ig_butXP2w.gif]";
		internal const string	DefRoundedXPWUrlFocus = "[ig_butXP3w.gif]";
		internal const string	DefRoundedXPWUrlPressed = "[ig_butXP4w.gif]";
		internal const string	DefRoundedXPWUrlDisabled = "[ig_butXP5w.gif]";

		internal const string	DefRoundedXPHUrl = "[ig_butXP1h.gif]";
		internal const string	DefRoundedXPHUrlHover = "[ig_butXP2h.gif]";
		internal const string	DefRoundedXPHUrlFocus = "[ig_butXP3h.gif]";
		internal const string	DefRoundedXPHUrlPressed = "[ig_butXP4h.gif]";
		internal const string	DefRoundedXPHUrlDisabled = "[ig_butXP5h.gif]";

		internal const string	DefRoundedXPWHUrl = "[ig_butXP1wh.gif]";
		internal const string	DefRoundedXPWHUrlHover = "[ig_butXP2wh.gif]";
		internal const string	DefRoundedXPWHUrlFocus = "[ig_butXP3wh.gif]";
		internal const string	DefRoundedXPWHUrlPressed = "[ig_butXP4wh.gif]";
		internal const string	DefRoundedXPWHUrlDisabled = "[ig_butXP5wh.gif]";

		// Set constants for rounded mac corners
		internal const string	DefRoundedMacUrl = "[ig_butMac1.gif]";
		internal const string	DefRoundedMacUrlHover = "[ig_butMac2.gif]";
		internal const string	DefRoundedMacUrlPressed = "[ig_butMac4.gif]";

		#region ViewState Keys

		/// <summary>
		/// The ViewState keys must stay unique within this control and stable, or values stored by
		/// earlier requests will not be read back.
		/// </summary>
		private const string CommandNameID       = "IB1";
		private const string CommandArgumentID   = "IB2";
		private const string CausesValidationID  = "IB3";
		private const string PostbackUrlID       = "IB4";
		private const string ValidationGroupID   = "IB5";

		#endregion //ViewState Keys

		internal const string ResImagePath = "Infragistics.WebUI.WebDataInput.Res.";
		/// <summary>
		/// This key combined with UniqueID marks in HttpContext.Items that this button asked for
		/// validation during the current request.
		/// </summary>
		private const string ValidationRequestKey = "_IG_BUT_VALIDATE_";
		private ButtonRoundedCorners roundedCorners;
		private bool _validated = false;
		#endregion // Constants and Member Variables

		#region Events

		#region Click

		/// <summary>
		/// <p class="body">Occurs when a user clicks a Button control.</p>
        /// 
        /// <p class="body">Handle this event to perform an operation each time the specified ASP.NET Button control is clicked.
        /// For example, when a Button server control's OnClick attribute is set
        /// to the name of a callback function, that callback function is invoked
        /// each time the button is clicked by a user.</p>
        /// 
        /// <p class="note">It is important to note that the Click event is raised on the server after the Button object posts back to the server. 
        /// Therefore, there might be some delay before the Click event is raised, which can lead to some probable confusions
        /// about the control's behavior. For example, Button controls with CausesValidation set to true cause page validation 
        /// to occur on the server before the Click event is raised.</p>
        /// <p class="body">Note that commands are different from ordinary buttons as buttons are bound to
        /// a particular event that is raised when the button is pressed, 
        /// whereas a command is bound to two properties that provide additional information which is used in the Command event eventhandler, 
        /// namely CommandName and CommandArgument.</p>
        /// <seealso cref="Command"/>
		/// </summary>
		[LocalizedDescription("LD_Button_Click")]
		[LocalizedCategory("LC_Action")]
		public event ClickHandler	Click;

		#endregion //Click	

		#region Command

		/// <summary>
		/// <p class="body">Occurs when a user clicks a Button control.</p>
        /// <p class="body">You can use this event to perform particular operations when a specified 
        /// button command type is clicked. If you set the CommandName property on a Button control, when it 
        /// is clicked, the button will cause a Command event to be raised on the server. 
        /// A common application of the Command event is to provide sorting functionality for some bound list control.</p>
        /// <p class="note">It is important to note that the Command event is raised on the server after the ImageButton object
        /// posts back to the server. Therefore, there might be some delay before the Command event is raised, which can
        /// lead to some probable confusions about the control's behavior. For example, Button controls with CausesValidation
        /// set to true cause page validation to occur on the server before the Command event is raised.</p>
        /// <seealso cref="Click"/>
		/// </summary>
		[LocalizedDescription("LD_Button_Command")]
		[LocalizedCategory("LC_Action")]
		public event CommandHandler	Command;

		#endregion //Command	
	
		#endregion //Events
		
        #region Constructor

        /// <summary>
		/// Instantiates a new instance of the WebImageButton class.
		/// </summary>
		public WebImageButton( )
		{
		}	
  
        #endregion // Constructor

		#region Properties

		#region Public Properties

		#region CommandName

		/// <summary>
		/// Gets or sets the command name associated with the Command event.
		/// </summary>
        /// <value>The command name associated with the Command event.</value>
        /// <remarks>
        /// <p class="body">This property is most often used when a row of command buttons exist in a single server control, 
        /// such as a DataGrid or a TabStrip, with each command button associated with a different command name. When a 
        /// command control with a particular command name is clicked, a Command event is raised on the server. 
        /// For example, a button control within a data-bound list control such as a DataGrid might be assigned 
        /// the "Edit" command name. Doing so identifies for the event handler which button was clicked.</p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Button_CommandName")]
		[DefaultValue("")]
		public string CommandName 
		{
			get
			{
				// A missing or non-string ViewState value reads as an empty string.
				object stored = ViewState [CommandNameID];
				return stored is string ? (string)stored : string.Empty;
			}
			set
			{
				ViewState [CommandNameID] = value;
			}
		}
		#endregion // CommandName

		#region CommandArgument

		/// <summary>
		/// Gets or sets information about a command to perform, passed to the command event.
		/// </summary>
        /// <value>Additional information about a command to perform, passed to the Command event.</value>
        /// <remarks>
        /// <p class="body">The <b>CommandArgument</b> property is a string value
        /// that is assigned to the <see cref="WebImageButton"/> object.</p> 
        /// <p class="body">The value of this property is made available to the Command event-handler through the CommandEventArgs class
        /// when the button is clicked and the Command event is raised. This value is most commonly used to identify
        /// a specific button object among a group of button objects. It is only available when the 
        /// event handler is raised on the server, so the page has to be posted back to the server.
        /// </p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Button_CommandArgument")]
		[DefaultValue("")]
		public string CommandArgument 
		{
			get
			{
				object stored = ViewState [CommandArgumentID];
				return stored is string ? (string)stored : string.Empty;
			}
			set
			{
				ViewState [CommandArgumentID] = value;
			}
		}

		#endregion // CommandArgument

		#region CausesValidation

		/// <summary>
		/// Gets or sets a value indicating whether validation is performed when the button is clicked.
		/// </summary>
        /// <value>true if the button causes validation to occur when it is clicked. The default is true.</value>
        /// <remarks>
        /// <p class="body">The <see cref="CausesValidation"/> property makes it possible to specify whether 
        /// the button object causes validation to occur whenever it is clicked. If CausesValidation is true, 
        /// the page is validated on the server before the “Click” or “Command” events are raised.</p>
        /// 
        /// <p class="body">You should also consider to set the <see cref="ValidationGroup"/> property to tie a button to 
        /// validation controls in a given group. Grouping validation controls lets you check validity for a group of controls 
        /// in the page. The <b>Page.IsValid</b> property lets you test for validity.</p> 
        /// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_Button_CausesValidation")]
		[DefaultValue(true)]
		public bool CausesValidation 
		{
			get
			{
				object stored = ViewState [CausesValidationID];
				// Defaults to true when nothing of type bool is stored in ViewState.
				return stored is bool ? (bool)stored : true;
			}
			set
			{
				ViewState [CausesValidationID] = value;
			}
		}
		#endregion // CausesValidation

		#region RoundedCorners
		/// <summary>
		/// <p class="body">Gets the <see cref="ButtonRoundedCorners" /> object that define the rounded corners. </p>
		/// </summary>
		[LocalizedDescription("LD_Button_RoundedCorners"), LocalizedCategory("LC_Appearance"), PersistenceMode(PersistenceMode.InnerProperty), TypeConverter(typeof(ExpandableObjectConverter))]
		public virtual ButtonRoundedCorners RoundedCorners
		{
			get
			{
				// Created lazily. Checks elsewhere read the field directly so they do not create
				// an object just by asking.
				if ( null == this.roundedCorners )
					this.roundedCorners = new ButtonRoundedCorners(this);
				return this.roundedCorners;
			}
		}

		/// <summary>
		/// <p class="body">Determines if the “RoundedCorners” property has non-default values.</p>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRoundedCorners()
		{
			// Serialized only when the object exists and holds data.
			return null != this.roundedCorners && this.roundedCorners.HasData();
		}

		/// <summary>Resets the “RoundedCorners” to its default values</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetRoundedCorners()
		{
			// Nothing is reset and the designer is not notified when the object was never created.
			if ( null != this.roundedCorners )
			{
				this.roundedCorners.Reset();
				this.UpdateDesigner("RoundedCorners");
			}
		}
		#endregion //RoundedCorners
		
		#region StylePreset 

		internal ButtonStylePreset stylePreset = ButtonStylePreset.NotSet;

		/// <summary>
		/// Gets or sets the button image appearance.
		/// </summary>
        /// <value>A value of type <see cref="ButtonStylePreset"/> that indicates
        /// the button's appearance.</value>
		/// <remarks>
		/// <p class="body">The style preset simplifies the control's appearance configuration.
		/// The available presets are exposed through the <see cref="ButtonStylePreset"/> enumeration.</p>
		/// <p class="body">For example, setting the stylepreset property to a value of ButtonStylePreset.Mac renders a Web button that looks like a 
		/// Macintosh button.</p>
		/// </remarks>
		[LocalizedDescription("LD_Button_StylePreset")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.DefaultValue(ButtonStylePreset.NotSet)]
		public ButtonStylePreset StylePreset
		{
			set
			{
				// The field is assigned before DoPreset runs, and the style argument is null, so
				// the preset is applied to the control's own appearances and the designer is
				// refreshed.
				DoPreset(this.stylePreset = value, null);
			}
			get
			{
				return this.stylePreset;
			}
		}

		#endregion //StylePreset

		#endregion //Public Properties
		
		#region internal Properties

		internal static Color XPBackColor = Color.FromArgb(241,241,239);
		internal static Color XPBorderColor = Color.FromArgb(20,64,110);
		internal static Color XPDisabledBackColor = Color.FromArgb(236,235,230);
		internal static Color XPDisabledBorderColor = Color.FromArgb(194,192,182);

		#endregion //internal Properties

		#endregion //Properties			

		#region Methods

		#region Public Methods

		#region CreateRenderer

		/// <summary>
		/// Overriden. Creates the renderer of the button.
		/// </summary>
		/// <param name="renderUp">True to create the up-level image button renderer.</param>
		protected override RendererBase CreateRenderer(bool renderUp)
		{
			// Only up-level rendering uses the image-button renderer; down-level rendering uses
			// the base renderer.
			return renderUp ? new RenderUpLevelImageButton(this) : base.CreateRenderer(renderUp);
		}

		#endregion //CreateRenderer

		#region IsValidationEnabled

		/// <summary>
		/// Returns true if the CausesValidation property is set to true.
		/// </summary>
		/// <returns></returns>
		public override bool IsValidationEnabled()
		{
			return this.CausesValidation;
		}
	
		#endregion //IsValidationEnabled

		#region GetValidationGroup

		/// <summary>
		/// Gets the ValidationGroup associated with the button control.
		/// </summary>
		/// <returns></returns>
		public override string GetValidationGroup()
		{
			return this.ValidationGroup;
		}

		#endregion //GetValidationGroup

		#region GetPostbackUrl

		/// <summary>
		/// Gets the Postback Url of the button control.
		/// </summary>
		/// <returns></returns>
		public override string GetPostBackUrl()
		{
			return this.PostBackUrl;
		}

		#endregion //GetPostbackUrl
		
		#region GetCausesValidation

		/// <summary>
		/// Gets a value indicating whether the button control causes validation to occur when it is clicked.
		/// </summary>
		/// <returns>
		/// True if the control causes validation, false otherwise.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool GetCausesValidation()
		{
			return this.CausesValidation;
		}

		#endregion //GetCausesValidation

		#region OnPreRender

		/// <summary>
		/// Overriden. Performs validation for causes validation buttons.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			// Validation can run here as well as in OnClick. OnClick records a per-request marker
			// in HttpContext.Items under ValidationRequestKey plus UniqueID. If that marker is
			// present on a postback but this instance's _validated flag is still false, the page
			// is validated for ValidationGroup before rendering. The flag stops a second Validate
			// call on the same instance that already validated in OnClick.
			Page page = this.Page;
			if (page != null && page.IsPostBack && !this._validated)
			{
				HttpContext context = HttpContext.Current;
				// The marker value must equal ValidationRequestKey itself. Any other value or a
				// missing entry skips validation here.
				if ( null != context && ValidationRequestKey.Equals(context.Items[ValidationRequestKey + this.UniqueID] as string) )
				{
					page.Validate(this.ValidationGroup);
				}
			}

			// The base pre-render runs after validation, so anything it renders can already see
			// the validation results.
			base.OnPreRender(e);
		}
	
		#endregion //OnPreRender

		#region OnClick

		/// <summary>
		/// Fires the Click event.
		/// </summary>
		protected override void OnClick(int action)
		{
			// Only actions 0 through 4 are handled; they are cast to ButtonPostBackAction below.
			// Anything outside that range raises no event at all, not even validation.
			if (action < 0 || action > 4)  return;
			
			// Validation runs before any handler, so Click and Command handlers can read
			// Page.IsValid. Setting _validated and the context marker first lets OnPreRender skip
			// a repeat validation for this instance.
			if( this.IsValidationEnabled() )
			{
				this._validated = true;
				HttpContext context = HttpContext.Current;
				if ( null != context )
				{
					context.Items[ValidationRequestKey + this.UniqueID] = ValidationRequestKey;
				}
				this.Page.Validate(this.ValidationGroup);
			}

			// Events are raised in a fixed order: Click, then IButtonControl.Click, then Command,
			// then IButtonControl.Command, then the bubbled command. Handlers that depend on each
			// other rely on this order.
			if (null != this.Click)
			{
				ButtonEventArgs be = new ButtonEventArgs((ButtonPostBackAction) action);
				this.Click(this, be);
			}

			if (null != this.IButtonControlClick)
			{
				this.IButtonControlClick(this, new EventArgs( ));
			}

			// Command arguments are built only when a CommandName is set or a Command handler is
			// attached. Otherwise ce stays null and nothing is bubbled.
			CommandEventArgs ce = null;
			if (this.CommandName.Length > 0 || this.Command != null)
				ce = new CommandEventArgs(this.CommandName, this.CommandArgument);

			if (null != this.Command)
			{
				this.Command(this, ce);
			}

			if (null != this.IButtonControlCommand)
			{
				this.IButtonControlCommand(this, ce);
			}

			// Bubble the command up to the parent controls
			if (ce != null)
				base.RaiseBubbleEvent(this, ce);
		}

		#endregion //OnClick
			
		#region DoPreset

		/// <summary>
		/// Sets the style of the button.
		/// </summary>
		/// <param name="s">The style used when generating the presets.</param>
		public override void DoPreset(Style s)
		{
			// Picks a preset from the client detection. The checks run in this order: XP first,
			// then Netscape, then Mac. A client matching several flags gets the first match, and
			// anything unmatched falls back to Windows2000.
			if( this.Client.IsXP )
				DoPreset(ButtonStylePreset.WindowsXPBlue, s );
			else if( this.Client.IsNetscape )
				DoPreset(ButtonStylePreset.Netscape, s );
			else if( this.Client.IsMac )
				DoPreset(ButtonStylePreset.Mac, s );
			else
				DoPreset(ButtonStylePreset.Windows2000, s);
		}

		/// <summary>
		/// Sets the style of the button.
		/// </summary>
		/// <param name="preset">The preset</param>
		/// <param name="s">The style used when generating the presets.</param>
		public virtual void DoPreset(ButtonStylePreset preset, Style s)
		{
			// With a null style the preset rewrites the control's own appearances and then
			// notifies the designer. With a non-null style only that style is filled in, and the
			// method returns before UseBrowserDefaults and the designer are touched.
			switch (preset)
			{
				// NotSet returns at once, so it neither resets appearances nor changes
				// UseBrowserDefaults.
				case ButtonStylePreset.NotSet:
					return;
				case ButtonStylePreset.Default:
					this.ResetAppearances();
					break;
				case ButtonStylePreset.WindowsXPBlue:
					this.DoPresetXPBlue(s);
					break;
				case ButtonStylePreset.Windows2000:
					this.DoPresetDefault(s);
					break;
				case ButtonStylePreset.Mac:
					this.DoPresetMac(s);
					break;
				case ButtonStylePreset.Netscape:
					this.DoPresetNetscape(s);
					break;
				case ButtonStylePreset.Focus3DBorders:
					this.DoPresetBlack3D();
					break;
				case ButtonStylePreset.Thin3DBorders:
					this.DoThin3DBorders();
					break;
				case ButtonStylePreset.VisualStudioToolbarButton:
					this.DoPopUpFlatBorders(false, false);
					break;
				case ButtonStylePreset.VisualStudioPopUpToolbarButton:
					this.DoPopUpFlatBorders(true, false);
					break;
				case ButtonStylePreset.Office2003ToolbarButton:
					this.DoPopUpFlatBorders(false, true);
					break;
				case ButtonStylePreset.PopUp3DBorders:
					this.DoPopUp3DBorders();
					break;
			}

			if ( null != s)
				return;

			// Only the Default preset turns on browser defaults. Every other preset applied
			// without a style turns them off.
			this.UseBrowserDefaults = preset == ButtonStylePreset.Default;

			this.UpdateDesigner("Appearance");
			this.UpdateDesigner("FocusAppearance");
			this.UpdateDesigner("HoverAppearance");
			this.UpdateDesigner("PressedAppearance");
			this.UpdateDesigner("DisabledAppearance");
			this.UpdateDesigner("UseBrowserDefaults");
			this.UpdateDesigner("RoundedCorners");
		}

		private void DoPresetNetscape(Style s)
		{
			// A null style means the preset is applied to the control itself, which starts from
			// reset appearances.
			bool fNormal = null == s;

			// When a rounded-corner image is in use, no border or colour defaults are applied.
			if ( null != this.GetRoundedImage() )
				return;

			if (fNormal)
			{
				this.ResetAppearances();
				s = this.Appearance.Style;
			}
			else if (this.RoundedCorners.RenderingType == ButtonRoundedCornersType.BordersByTableCells)
			{
				this.DoPresetRoundedTable(s, false);
				return;
			}

			// Every default below fills in only values that are empty, so user settings are kept.
			Color c = s.BackColor; 
			if (c.IsEmpty)
				s.BackColor = SystemColors.Control;
			
			BorderDetails d = this.Appearance.InnerBorder;
			c = s.BorderColor;
			
			if (c.IsEmpty)
			{
				Unit unit = s.BorderWidth;
				if (unit.IsEmpty && d.IsEmpty())
				{
					d.ColorBottom = d.ColorRight = Color.FromArgb(128, 128, 128);
					d.ColorTop = d.ColorLeft = Color.FromArgb(248, 248, 248);
					d.WidthBottom = d.WidthLeft = d.WidthRight = d.WidthTop = Unit.Pixel(2);
					d.StyleBottom = d.StyleLeft = d.StyleRight = d.StyleTop = BorderStyle.Solid;
				}
			}

			s = this.PressedAppearance.Style;

			// A pressed style with its own CSS class is left unchanged.
			if (s.CssClass.Length > 0)
				return;
			
			d = this.PressedAppearance.InnerBorder;
			c = s.BorderColor;
			
			if (c.IsEmpty)
			{
				Unit unit = s.BorderWidth;
				if (unit.IsEmpty && d.IsEmpty())
				{
					d.ColorBottom = d.ColorRight = Color.FromArgb(248, 248, 248);
					d.ColorTop = d.ColorLeft = Color.FromArgb(128, 128, 128);
				}
			}
		}
		
		/// <summary>
		/// Turns the button into XP rounded-image rendering unless the user already styled it. In
		/// that case it falls back to the Windows2000 look.
		/// </summary>
		private void DoPresetXPBlue(Style s)
		{
			bool fNormal = null == s;

			if ( fNormal )
			{
				this.ResetAppearances();

				s = this.Appearance.Style;
			}

			ButtonRoundedCorners rc = this.RoundedCorners;
			
			// Plain style-property rendering is switched to file images only when no back colour,
			// border width or inner border is set. The same must hold for the disabled appearance
			// if it is serialized.
			if ( ButtonRoundedCornersType.Auto == rc.RenderingType )
			{
				Style ds;
				if (s.BackColor.IsEmpty && s.BorderWidth.IsEmpty && this.Appearance.InnerBorder.IsEmpty()
					&& (!this.ShouldSerializeDisabledAppearance() || 
						(ds = this.DisabledAppearance.Style).CssClass.Length == 0 && 
						 ds.BackColor.IsEmpty && ds.BorderWidth.IsEmpty && 
						 this.DisabledAppearance.InnerBorder.IsEmpty()))
					rc.RenderingType = ButtonRoundedCornersType.FileImages;
				else
				{
					// Ok, customers has specified their own appearance
					this.DoPresetDefault(s);
					return;
				}
			}

			// An ImageUrl shorter than two characters counts as unset. A user-supplied image is
			// kept, and no default images or size limits are applied.
			if ( rc.ImageUrl.Length < 2)
			{
				if ( ButtonRoundedCornersType.FileImages == rc.RenderingType )
				{
					// With no style passed, the control's own size decides the image set;
					// otherwise the passed style does.
					System.Web.UI.WebControls.Style cs = fNormal ? this.ControlStyle : s;
					// Bit 1 selects the wide images, bit 2 the high images
					int b = 0;

					// Size default
					if (fNormal)
					{
						// Without a style the wide and high set (b = 3) is always used, so the
						// button fits any size.
						b = 3;
					}
					else
					{
						// Are we wider than the default images by width
						if (cs.Width.Type == UnitType.Pixel && cs.Width.Value > 180 )
						{
							b |= 1;
						}
						// Are we wider than the default images based on max width
						else if ( rc.MaxWidth > 180 || rc.MaxWidth == 180 && this.Text.Length > 25)
						{
							b |= 1;
						}

						// Are we higher than the default images by height?
						if (cs.Height.Type == UnitType.Pixel && cs.Height.Value > 26 )
						{
							b |= 2;
						}
						// Are we higher than the default images based on max height
						else if ( rc.MaxHeight > 30 || rc.MaxHeight == 30 && ( this.Alignments.TextImage == ButtonTextImageAlign.ImageAbove || this.Alignments.TextImage == ButtonTextImageAlign.ImageBelow))
						{
							b |= 2;
						}
					}
					// The limits are raised to match the larger image sets: 400 wide, 80 high.
					if ((b & 1) != 0)
						rc.MaxWidth = 400;
					if ((b & 2) != 0)
						rc.MaxHeight = 80;
					
					// The main image is always replaced. The hover, focus, pressed and disabled
					// images below are filled only when empty, so user images for those states
					// survive.
					switch (b)
					{
						case 0 :
							rc.ImageUrl = DefRoundedXPUrl;
							break;
						case 1 :
							rc.ImageUrl = DefRoundedXPWUrl;
							break;
						case 2 :
							rc.ImageUrl = DefRoundedXPHUrl;
							break;
						case 3 :
							rc.ImageUrl = DefRoundedXPWHUrl;
							break;
					}
					if (rc.HoverImageUrl.Length == 0)
					{
						switch (b)
						{
							case 0 :
								rc.HoverImageUrl = DefRoundedXPUrlHover;
								break;
							case 1 :
								rc.HoverImageUrl = DefRoundedXPWUrlHover;
								break;
							case 2 :
								rc.HoverImageUrl = DefRoundedXPHUrlHover;
								break;
							case 3 :
								rc.HoverImageUrl = DefRoundedXPWHUrlHover;
								break;
						}
					}
					if (rc.FocusImageUrl.Length == 0)
					{
						switch (b)
						{
							case 0 :
								rc.FocusImageUrl = DefRoundedXPUrlFocus;
								break;
							case 1 :
								rc.FocusImageUrl = DefRoundedXPWUrlFocus;
								break;
							case 2 :
								rc.FocusImageUrl = DefRoundedXPHUrlFocus;
								break;
							case 3 :
								rc.FocusImageUrl = DefRoundedXPWHUrlFocus;
								break;
						}
					}
					if (rc.PressedImageUrl.Length == 0)
					{
						switch (b)
						{
							case 0 :
								rc.PressedImageUrl = DefRoundedXPUrlPressed;
								break;
							case 1 :
								rc.PressedImageUrl = DefRoundedXPWUrlPressed;
								break;
							case 2 :
								rc.PressedImageUrl = DefRoundedXPHUrlPressed;
								break;
							case 3 :
								rc.PressedImageUrl = DefRoundedXPWHUrlPressed;
								break;
						}
					}
					if (rc.DisabledImageUrl.Length == 0)
					{
						switch (b)
						{
							case 0 :
								rc.DisabledImageUrl = DefRoundedXPUrlDisabled;
								break;
							case 1 :
								rc.DisabledImageUrl = DefRoundedXPWUrlDisabled;
								break;
							case 2 :
								rc.DisabledImageUrl = DefRoundedXPHUrlDisabled;
								break;
							case 3 :
								rc.DisabledImageUrl = DefRoundedXPWHUrlDisabled;
								break;
						}
					}
				}
			}

			// Table-cell rendering uses no images. It gets XP colours through DoPresetRoundedTable
			// instead.
			if (rc.RenderingType == ButtonRoundedCornersType.BordersByTableCells)
				this.DoPresetRoundedTable(s, true);
		}

		/// <summary>
		/// Fills empty colours for table-cell rounded corners. The xp flag picks XP colours over
		/// system colours. Pressed back colour is set for both looks, while disabled, hover and
		/// focus colours are set only for XP.
		/// </summary>
		private void DoPresetRoundedTable(Style s, bool xp)
		{
			if (s.BackColor.IsEmpty)
				s.BackColor = xp ? XPBackColor : SystemColors.Control;

			if (s.BorderColor.IsEmpty)
				s.BorderColor = xp ? XPBorderColor : Color.FromArgb(63,63,63);

			s = this.PressedAppearance.Style;
			
			if (s.BackColor.IsEmpty)
				s.BackColor = xp ? Color.FromArgb(228, 228,220 ): Color.FromArgb(192,192,192);

			s = this.DisabledAppearance.Style;

			// The non-XP look stops here, leaving disabled, hover and focus unset.
			if (!xp)
				return;

			if (s.BackColor.IsEmpty)
				s.BackColor = XPDisabledBackColor;

			if (s.BorderColor.IsEmpty)
				s.BorderColor = XPDisabledBorderColor;

			BorderDetails d = this.DisabledAppearance.InnerBorder;

			if (d.ColorBottom.IsEmpty)
				d.ColorBottom = XPDisabledBackColor;

			if (d.ColorTop.IsEmpty)
				d.ColorTop = XPDisabledBackColor;

			if (d.ColorLeft.IsEmpty)
				d.ColorLeft = XPDisabledBackColor;

			if (d.ColorRight.IsEmpty)
				d.ColorRight = XPDisabledBackColor;

			d = this.HoverAppearance.InnerBorder;

			if (d.ColorBottom.IsEmpty)
				d.ColorBottom = Color.FromArgb(252,185,40);

			if (d.ColorTop.IsEmpty)
				d.ColorTop = Color.FromArgb(253,207,112);

			if (d.ColorLeft.IsEmpty)
				d.ColorLeft = Color.FromArgb(252,195,94);

			if (d.ColorRight.IsEmpty)
				d.ColorRight = Color.FromArgb(252,195,94);

			d = this.FocusAppearance.InnerBorder;

			if (d.ColorBottom.IsEmpty)
				d.ColorBottom = Color.FromArgb(133,175,222);

			if (d.ColorTop.IsEmpty)
				d.ColorTop = Color.FromArgb(146,184,226);

			if (d.ColorLeft.IsEmpty)
				d.ColorLeft = Color.FromArgb(168,199,232);

			if (d.ColorRight.IsEmpty)
				d.ColorRight = Color.FromArgb(168,199,232);

		}

		private void DoPresetMac(Style s)
		{
			bool fNormal = null == s;

			if (fNormal)
			{
				this.ResetAppearances();
				s = this.Appearance.Style;
			}

			// Same rule as the XP preset. An unstyled button switches to file images, and a styled
			// one falls back to the Windows2000 look.
			ButtonRoundedCorners rc = this.RoundedCorners;
			
			if ( ButtonRoundedCornersType.Auto == rc.RenderingType )
			{
				Style ds;
				if (s.BackColor.IsEmpty && s.BorderWidth.IsEmpty && this.Appearance.InnerBorder.IsEmpty()
					&& (!this.ShouldSerializeDisabledAppearance() || 
					(ds = this.DisabledAppearance.Style).CssClass.Length == 0 && 
					ds.BackColor.IsEmpty && ds.BorderWidth.IsEmpty && 
					this.DisabledAppearance.InnerBorder.IsEmpty()))
					rc.RenderingType = ButtonRoundedCornersType.FileImages;
				else
				{
					// Ok, customers has specified their own appearance
					this.DoPresetDefault(s);
					return;
				}
			}
			else if (rc.RenderingType == ButtonRoundedCornersType.BordersByTableCells)
			{
				this.DoPresetRoundedTable(s, false);
				return;
			}

			// Mac images come in one size only. Default images and fixed edges and limits are set
			// only when no user image exists. Other image URLs are filled only when empty, and the
			// Mac set has no focus or disabled image.
			if ( rc.ImageUrl.Length < 2)
			{
				rc.ImageUrl = DefRoundedMacUrl;
				if (rc.HoverImageUrl.Length == 0)
					rc.HoverImageUrl = DefRoundedMacUrlHover;
				if (rc.PressedImageUrl.Length == 0)
					rc.PressedImageUrl = DefRoundedMacUrlPressed;
				// A bottom edge of 0 with a right edge of 13 means only the right side of the
				// image is sliced; the height is capped at 23.
				rc.HeightOfBottomEdge = 0;
				rc.WidthOfRightEdge = 13;
				
				rc.MaxWidth = 300;
				rc.MaxHeight = 23;
			}
		}

		/// <summary>
		/// The Windows2000 look, built from two border layers: the outer BorderDetails and an inner
		/// border. Both use light top-left and dark bottom-right colours for a raised look, and the
		/// colours are reversed when pressed.
		/// </summary>
		private void DoPresetDefault(Style s)
		{
			bool fNormal = null == s;
			
			// If we are using a rounder corner image don't bother with other settings
			if ( null != this.GetRoundedImage() )
				return;

			if (fNormal)
			{
				this.ResetAppearances();
				s = this.Appearance.Style;
			}
			else
			{
				if (this.RoundedCorners.RenderingType == ButtonRoundedCornersType.BordersByTableCells)
				{
					this.DoPresetRoundedTable(s, false);
					return;
				}
			}
			
			Color color = s.BackColor; 

			if (color.IsEmpty)
				s.BackColor = SystemColors.Control;

			Unit unit = s.BorderWidth;

			if (unit.IsEmpty)
				s.BorderWidth = Unit.Pixel(1);

			BorderDetails d = s.BorderDetails;

			color = s.BorderColor;
			
			// Per-side border colours are added only when no single border colour is set and the
			// detail object is empty, so partial user settings are never mixed with defaults.
			if (color.IsEmpty)
			{
				if (d.IsEmpty())
				{
					d.ColorBottom = d.ColorRight = Color.FromArgb(112, 112, 112);
					d.ColorTop = d.ColorLeft = Color.FromArgb(240, 240, 240);
				}
				
				d = this.Appearance.InnerBorder;
					
				if (d.IsEmpty())
				{
					d.ColorBottom = d.ColorRight = Color.FromArgb(160, 160, 160);
					d.ColorTop = d.ColorLeft = Color.White;
					
					d.StyleBottom = d.StyleRight = d.StyleTop = d.StyleLeft = BorderStyle.Solid;
					d.WidthBottom = d.WidthRight = d.WidthTop = d.WidthLeft = Unit.Pixel(1);
				}
			}

			if (s.BorderStyle == BorderStyle.NotSet)
				s.BorderStyle = BorderStyle.Solid;

			s = this.PressedAppearance.Style;
			
			color = s.BorderColor;
			
			// A pressed style with a CSS class or a border colour keeps its own look.
			if (color.IsEmpty && s.CssClass.Length == 0)
			{
				d = s.BorderDetails;
				
				if (d.IsEmpty())
				{
					d.ColorBottom = d.ColorRight = Color.FromArgb(208, 208, 208);
					d.ColorTop = d.ColorLeft = Color.FromArgb(112, 112, 112);
				}

				d = this.PressedAppearance.InnerBorder;
				
				if (d.IsEmpty())
				{
					d.ColorBottom = d.ColorRight = Color.FromArgb(240, 240, 240);
					d.ColorTop = d.ColorLeft = Color.FromArgb(160, 160, 160);
					
					d.StyleBottom = d.StyleRight = d.StyleTop = d.StyleLeft = BorderStyle.Solid;
					d.WidthBottom = d.WidthRight = d.WidthTop = d.WidthLeft = Unit.Pixel(1);
				}
			}
		}

		/// <summary>
		/// Focus3DBorders preset. It resets everything first, so user appearance settings and
		/// rounded images are discarded, and then writes all values unconditionally.
		/// </summary>
		private void DoPresetBlack3D()
		{
			this.ResetAppearances();

			Style s = this.Appearance.Style;
			s.BackColor = SystemColors.Control;
			s.BorderWidth = Unit.Pixel(1);
			s.BorderStyle = BorderStyle.Solid;

			BorderDetails d = s.BorderDetails;
			d.ColorBottom = d.ColorRight = Color.FromArgb(112, 112, 112);
			d.ColorTop = d.ColorLeft = Color.FromArgb(240, 240, 240);
			
			d = this.Appearance.InnerBorder;
			d.ColorBottom = d.ColorRight = Color.FromArgb(160, 160, 160);
			d.ColorTop = d.ColorLeft = Color.White;
					
			d.StyleBottom = d.StyleRight = d.StyleTop = d.StyleLeft = BorderStyle.Solid;
			d.WidthTop = d.WidthLeft = d.WidthBottom = d.WidthRight = Unit.Pixel(1);
			
			s = this.PressedAppearance.Style;

			d = s.BorderDetails;
			d.ColorBottom = d.ColorRight = Color.Black;
			d.ColorTop = d.ColorLeft = Color.Black;

			d = this.PressedAppearance.InnerBorder;
			d.WidthTop = d.WidthLeft = d.WidthBottom = d.WidthRight = Unit.Pixel(2);
			d.StyleBottom = d.StyleRight = d.StyleTop = d.StyleLeft = BorderStyle.Solid;
			d.ColorBottom = d.ColorRight = Color.FromArgb(246, 246, 246);
			d.ColorTop = d.ColorLeft = Color.FromArgb(112, 112, 112);
			

			s = this.FocusAppearance.Style;

			d = s.BorderDetails;
			d.ColorBottom = d.ColorRight = Color.Black;
			d.ColorTop = d.ColorLeft = Color.Black;

			d = this.FocusAppearance.InnerBorder;
			d.WidthTop = d.WidthLeft = d.WidthBottom = d.WidthRight = Unit.Pixel(2);
			d.StyleBottom = d.StyleRight = BorderStyle.Ridge;
			d.StyleTop = d.StyleLeft = BorderStyle.Solid;
			d.ColorBottom = d.ColorRight = Color.FromArgb(224, 224, 224);
			d.ColorTop = d.ColorLeft = Color.FromArgb(246, 246, 246);
		}

		/// <summary>
		/// Flat toolbar look. popUp shifts hover content low and pressed content raised. The orange
		/// flag selects the alternate colour set. Hover, pressed and focus get a one-pixel border
		/// in the same colour g on all sides.
		/// </summary>
		private void DoPopUpFlatBorders(bool popUp, bool orange)
		{
			this.ResetAppearances();

			Color g = Color.FromArgb(orange ? 0x211B60 : 0x256CB4);
			Style s = this.HoverAppearance.Style;
			BorderDetails d;
			s.BackColor = Color.FromArgb(orange ? 0xF9DA9B : 0xBCD7F1);
			d = this.HoverAppearance.InnerBorder;
			d.ColorBottom = d.ColorRight = d.ColorLeft = d.ColorTop = g;
			d.WidthBottom = d.WidthLeft = d.WidthTop = d.WidthRight = Unit.Pixel(1);
			d.StyleBottom = d.StyleRight = d.StyleTop = d.StyleLeft = BorderStyle.Solid;
			this.HoverAppearance.ContentShift = popUp ? ButtonContentShiftType.Low : ButtonContentShiftType.High;

			s = this.PressedAppearance.Style;
			s.BackColor = Color.FromArgb(orange ? 0xF79646 : 0x92B8E7);
			d = this.PressedAppearance.InnerBorder;
			d.ColorBottom = d.ColorRight = d.ColorLeft = d.ColorTop = g;
			d.WidthBottom = d.WidthLeft = d.WidthTop = d.WidthRight = Unit.Pixel(1);
			d.StyleBottom = d.StyleRight = d.StyleTop = d.StyleLeft = BorderStyle.Solid;
			this.PressedAppearance.ContentShift = popUp ? ButtonContentShiftType.Raised : ButtonContentShiftType.NotSet;

			s = this.FocusAppearance.Style;
			s.BackColor = Color.FromArgb(orange ? 0xFCE6AB : 0xDEEAF3);
			d = this.FocusAppearance.InnerBorder;
			d.ColorBottom = d.ColorRight = d.ColorLeft = d.ColorTop = g;
			d.WidthBottom = d.WidthLeft = d.WidthTop = d.WidthRight = Unit.Pixel(1);
			d.StyleBottom = d.StyleRight = d.StyleTop = d.StyleLeft = BorderStyle.Solid;
		}

		/// <summary>
		/// A transparent one-pixel border in the normal state keeps the button's size fixed when
		/// hover and pressed show visible borders.
		/// </summary>
		private void DoPopUp3DBorders()
		{
			this.ResetAppearances();

			Style s = this.Appearance.Style;
			s.BackColor = SystemColors.Control;
			s.BorderColor = Color.Transparent;
			s.BorderWidth = Unit.Pixel(1);
			s.BorderStyle = BorderStyle.Solid;

			s = this.HoverAppearance.Style;
			this.HoverAppearance.ContentShift = ButtonContentShiftType.Low;
			BorderDetails d = s.BorderDetails;

			d.ColorBottom = d.ColorRight = Color.FromArgb(104, 104, 104);
			d.ColorTop = d.ColorLeft = Color.FromArgb(248, 248, 248);
			
			s = this.PressedAppearance.Style;
			d = s.BorderDetails;
			d.ColorBottom = d.ColorRight = Color.FromArgb(248, 248, 248);
			d.ColorTop = d.ColorLeft = Color.FromArgb(104, 104, 104);

			s = this.FocusAppearance.Style;
			this.FocusAppearance.ContentShift = ButtonContentShiftType.NotSet;
			s.BorderColor = Color.FromArgb(144, 144, 144);
		}

		/// <summary>
		/// The one-pixel border is light by default. Only the bottom and right sides are darkened
		/// at rest, and only the top and left when pressed, which produces the raised and sunken
		/// effect.
		/// </summary>
		private void DoThin3DBorders()
		{
			this.ResetAppearances();
			
			Style s = this.Appearance.Style;
			s.BackColor = SystemColors.Control;
			s.BorderColor = Color.FromArgb(248, 248, 248);
			s.BorderWidth = Unit.Pixel(1);
			s.BorderStyle = BorderStyle.Solid;

			BorderDetails d = s.BorderDetails;
			d.ColorBottom = d.ColorRight = Color.FromArgb(104, 104, 104);

			s = this.PressedAppearance.Style;
			s.BorderColor = Color.FromArgb(248, 248, 248);
			d = s.BorderDetails;
			d.ColorTop = d.ColorLeft = Color.FromArgb(104, 104, 104);
		}
		
		#endregion //DoPreset

		#region GetRoundedImage
		/// <summary>
		/// Returns the image used for the rounded corners of the button.
		/// If it returns null, no rounded image will be drawn.
		/// </summary>
		/// <returns>string</returns>
		public override string GetRoundedImage()
		{
			// If we do not have rounded corners, we should not return any image.
			if ( null == this.roundedCorners || 
				this.roundedCorners.RenderingType != ButtonRoundedCornersType.FileImages )
			{
				return null;
			}

			// A disabled button uses DisabledImageUrl and falls back to the normal ImageUrl when
			// none is set. Null is returned when neither exists.
			string url = this.Enabled0 ? this.RoundedCorners.ImageUrl : this.RoundedCorners.DisabledImageUrl;
			if (url.Length == 0)
				url = this.RoundedCorners.ImageUrl;

			return url.Length != 0 ? this.ImagePath(url) : null;
		}


		/// <summary>
		/// Gets the RoundedImageAt.
		/// </summary>
		/// <param name="state"></param>
		/// <returns>string</returns>
		public override string GetRoundedImageAt(int state)
		{
			return this.RoundedCorners.ImageAt(state);
		}
		#endregion //GetRoundedImage

		#region GetRoundedWidthHeight

		/// <summary>
		/// Gets the RoundedWidthHeight.
		/// </summary>
		/// <param name="width"></param>
		/// <param name="max"></param>
		/// <returns>int</returns>
		public override int GetRoundedWidthHeight(bool width, bool max)
		{
			// With max set, this returns the slicing limits; otherwise it returns the right and
			// bottom edge sizes of the rounded image.
			if (max)
				return width ? this.RoundedCorners.MaxWidth : this.RoundedCorners.MaxHeight;

			return width ? this.RoundedCorners.WidthOfRightEdge : this.RoundedCorners.HeightOfBottomEdge;
		}

		#endregion // GetRoundedWidthHeight

		#region IsRoundedTable

		/// <summary>
		/// Gets the IsRoundedTable.
		/// </summary>
		/// <returns>bool</returns>
		public override bool IsRoundedTable()
		{
			// This checks the field, so asking never creates a RoundedCorners object.
			return null != this.roundedCorners && this.roundedCorners.RenderingType == ButtonRoundedCornersType.BordersByTableCells;
		}

		#endregion //IsRoundedTable

		#region ResetAppearances

		/// <summary>
		/// Resets the appearance to its default values
		/// </summary>
		public override void ResetAppearances()
		{
			// Every preset that calls this also clears the rounded-corner images and rendering
			// type.
			base.ResetAppearances();
			if ( null != this.roundedCorners )
			{
				this.roundedCorners.Reset();
			}
		}
		#endregion //ResetAppearances
	
		#region GetEmbeddedImage

		/// <summary>
		/// Called by derived appearance classes for resolving image urls.
		/// </summary>
		/// <returns>string</returns>
		/// <param name="str"></param>
		protected override string GetEmbeddedImage(StringBuilder str) 
		{
			// Expects a non-empty builder, because the first character is read directly.
			int x = str.Length;
			
			// A name in square brackets marks an embedded resource. For example, "[ig_butXP1.gif]"
			// becomes "Infragistics.WebUI.WebDataInput.Res.ig_butXP1.gif", which is 49 characters
			// long.
			if (str[0] == '[' && str[x-1] == ']')
			{
				str.Remove(x - 1, 1).Remove(0, 1);
				str.Insert(0, ResImagePath);
			}
			
			// Only names longer than 40 characters that start with the resource prefix are
			// resolved to a web resource URL. Without a Page the result is an empty string. All
			// other names give null, so the caller resolves them itself.
			if (str.Length > 40)
			{
				string s1 = str.ToString();
				if (s1.StartsWith(ResImagePath))
					if (this.Page != null)
						return ClientScript.GetWebResourceUrl(this.Page, typeof(WebImageButton), s1);

					else
						return string.Empty;
			}
			return null;
		}
		#endregion // GetEmbeddedImage
	
		#endregion //Public Methods

		#endregion //Methods

		#region IButtonControl

		/// <summary>
		/// Handlers attached through the IButtonControl interface are kept apart from the public
		/// Click event. They are raised after the Click event.
		/// </summary>
		event EventHandler IButtonControlClick;
		event EventHandler IButtonControl.Click
		{
			add
			{
				this.IButtonControlClick += value;
			}
			remove
			{
				this.IButtonControlClick -= value;
			}
		}
		/// <summary>
		/// Raised after the Command event with the same arguments, which may be null when no
		/// command was built.
		/// </summary>
		event CommandEventHandler IButtonControlCommand;
		event CommandEventHandler IButtonControl.Command
		{
			add
			{
				this.IButtonControlCommand += value;
			}
			remove
			{
				this.IButtonControlCommand -= value;
			}
		}

		#region PostBackUrl

		/// <summary>
		/// Gets or sets the URL of a Web page to post to from the current page when a button control is clicked.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_WIB_P_PostBackUrl")]
		[DefaultValue("")]
		[UrlProperty( )]
		[Editor(typeof(UrlEditor), typeof(UITypeEditor))]
		public string PostBackUrl 
		{
			get
			{
				object stored = ViewState [PostbackUrlID];
				return stored is string ? (string)stored : string.Empty;
			}
			set
			{
				ViewState [PostbackUrlID] = value;
			}
		}
		#endregion // PostBackUrl

		#region ValidationGroup

		/// <summary>
		/// Gets or sets a value that controls which validation controls are tied to this button control.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_WIB_P_ValidationGroup")]
		[DefaultValue("")]
		public string ValidationGroup 
		{
			get
			{
				object stored = ViewState [ValidationGroupID];
				return stored is string ? (string)stored : string.Empty;
			}
			set
			{
				ViewState [ValidationGroupID] = value;
			}
		}

		#endregion // ValidationGroup

		#region Text

		/// <summary>
		/// Gets or sets the text of the button.
		/// </summary>
		string IButtonControl.Text 
		{
			set
			{
				this.Text = value;
			}
			get
			{
				return this.Text;
			}
		}

		#endregion // Text
		
		#endregion	//IButtonControl
	}
	#endregion //WebImageButton class
}
#pragma warning restore 1591
