using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;

using ParsedStyleCollection=Infragistics.WebUI.Shared.ParsedStyleCollection;

namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// WebPageStyler control
	/// </summary>
	[ToolboxBitmap(typeof(WebPageStyler), "WebPage.WebPageStyler.png"), 
	ToolboxData("<{0}:WebPageStyler runat=\"server\"></{0}:WebPageStyler>"), 
	NonVisualControl(true), 
	DefaultProperty("EnableAppStyling"), 
	LicenseProvider(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider)),
	UltraLicense("WebPageStyler")]
	public class WebPageStyler : System.Web.UI.WebControls.WebControl, IProvideAppStyling, IUltraLicensedComponent
	{
		Infragistics.WebUI.Design.IProvideDesignTimeHtml htmlDesigner;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public WebPageStyler()
		{	
			// Validation runs on every construction; LicenseManager throws if the component has no
			// valid license.
			this.license = System.ComponentModel.LicenseManager.Validate(typeof(WebPageStyler), this) as Infragistics.WebUI.Shared.UltraLicense;
		}

		#region  OnInit and RefreshPage
		/// <summary>
		/// Overrides OnInit.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// App styling must be set up before the page control is registered and the page
			// refreshed, since both rely on the agent's style state.
			this.WebAgent.HandleAppStylingOnInit(this);

			this.WebAgent.RegisterPageControl(this);

			this.RefreshPage();
		}


		private void RefreshPage()
		{
			// Applies the current style set to the other controls on the page, so each property
			// change below takes effect at once.
			this.WebAgent.RefreshDesignTimeControls(this.Page);
		}
		#endregion  //OnInit and RefreshPage

		#region WebAgent
		/// <summary>
		/// WebAgent
		/// </summary>
		protected internal Infragistics.WebUI.Shared.WebAgent WebAgent
		{
			get
			{
				if (this.agent == null)
					this.agent = new Infragistics.WebUI.Shared.WebAgent(this);
				return this.agent;
			}
		}
		private Infragistics.WebUI.Shared.WebAgent agent;
		#endregion //WebAgent

		#region StyleSetName
		/// <summary>
		/// The named style set for this instance of the WebPageStyler, use StyleSetNameEditor to set.
		/// </summary>
		[LocalizedCategory("LC_AppStyling")]
		[LocalizedDescription("LD_StyleSetName")]
		[Editor("Infragistics.WebUI.Design.StyleSetNameEditor, " + AssemblyRef.Design, typeof(System.Drawing.Design.UITypeEditor))]
		public string StyleSetName
		{
			get
			{
				object val = this.ViewState["StyleName"];
				return val is string ? (string)val : string.Empty;
			}
			set
			{
				// Returning early on an unchanged value avoids a page refresh; an empty string set
				// while nothing is stored also returns here.
				if (this.StyleSetName == value) return;

				this.ViewState["StyleName"] = value;

                this.RefreshPage();
			}
		}
		#endregion //StyleSetName

		#region EnableAppStyling
		/// <summary>
		/// A member with 3 valid settings: NotSet, True, False
		/// The settings are used to determine whether or not a control should use
		/// the app styling.  The NotSet setting indicates that the control 
		/// should use the app styling if it is available, but if it isn't, then nothing 
		/// should be done.  If the setting is set to True, then the control will either
		/// use the app styling, or it will throw an exception.
		/// </summary>
		[LocalizedCategory("LC_AppStyling"), DefaultValue(DefaultableBoolean.NotSet)]
		[LocalizedDescription("LD_EnableAppStyling")]
		public DefaultableBoolean EnableAppStyling
		{
			get
			{
				object val = this.ViewState["EnableAppStyling"];
				// Stored boxed in ViewState; missing means the control never set it, which reads
				// as NotSet.
				return val != null ? (DefaultableBoolean)val : DefaultableBoolean.NotSet;
			}
			set
			{
				// Unlike the other properties this setter always stores the value and refreshes,
				// even when unchanged.
				this.ViewState["EnableAppStyling"] = value;
				
				this.RefreshPage();						
			}
		}
		#endregion //EnableAppStyling

		#region StyleSetPath
		/// <summary>
		/// Used to indicate the virtual directory that contains the Styles.xml file.
		/// It is invalid to use any physical path, this is because the path must be
		/// the same for local apps and on any web app.
		/// </summary>
		[LocalizedCategory("LC_AppStyling"), DefaultValue("")]
		[LocalizedDescription("LD_StyleSetPath")]
		public string StyleSetPath
		{
			get
			{
				object val = this.ViewState["StyleSetPath"];
				return val is string ? (string)val : string.Empty;
			}
			set
			{
				if (this.StyleSetPath == value) return;

				this.ViewState["StyleSetPath"] = value;

                this.RefreshPage();			
			}
		}
		#endregion //StyleSetPath

		#region Implementation of IProvideAppStyling
        /// <summary>
        /// The setter is ignored; the file name always comes from the agent's current style info.
        /// </summary>
        string IProvideAppStyling.StyleSheetFileName { get { return WebAgent.StyleInfo.CssFileName; } set { } }
        ParsedStyleCollection IProvideAppStyling.ParsedStyles { get { return this.parsedStyles; } set { this.parsedStyles = value; } }
		private ParsedStyleCollection parsedStyles = null;

        string IProvideAppStyling.StylePrefix { get { return string.Empty; } set { } }
        void IProvideAppStyling.DesignRefresh(bool enableAppStyling, string styleSetName, string styleSetPath)
		{
			// Goes through WebAgent, which creates the agent lazily if it does not exist yet.
			this.WebAgent.HandleDesignRefresh(enableAppStyling, styleSetName, styleSetPath);
		}

		string IProvideAppStyling.ResolveImageUrl(string url)
		{
			// Without an agent the URL is returned unresolved.
			if (null != this.agent)
				return this.agent.ResolveImageUrl(url);
			return url;
		}

		void IProvideAppStyling.InitializeStyles()
		{
			// No style for this one
		}

		string IProvideAppStyling.StyleSetPathResolved  {get{return this.WebAgent.StyleSetPathResolved;}}
        string IProvideAppStyling.ImageDirectory { get { return null; } set { } }
		#endregion
		#region Implementation of IUltralicensedComponent
		private UltraLicense license;
        UltraLicense IUltraLicensedComponent.License { get { return this.license; } }
        #endregion

		#region  Designer Support

		/// <summary>
		/// Method used to display the "About" dialog in the Designer
		/// </summary>
		[DesignOnly(true), 
		LocalizedDescription("LD_Control_P_About"), 
		LocalizedCategory("LC_Design"), 
		Editor("Infragistics.WebUI.Shared.AboutDialogEditor, " + AssemblyRef.Design, typeof(System.Drawing.Design.UITypeEditor)), 
		ParenthesizePropertyName(true), 
		EditorBrowsable(EditorBrowsableState.Never), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object About
		{
			get {return null;}
		}

		/// <summary>
		/// Overrides Render
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			// Outside design mode nothing is rendered, as the control is non-visual.
			if (null != this.agent && this.agent.IsDesignMode)
			{
				if (null == this.htmlDesigner)
				{
					// The designer placeholder is built once and reused across renders, sized 46
					// by 10 pixels.
					this.htmlDesigner = new Infragistics.WebUI.Design.NonVisualDesignTimeRenderer(AssemblyRef.WebPageResImage, this, System.Web.UI.WebControls.Unit.Pixel(46), System.Web.UI.WebControls.Unit.Pixel(10), this.Attributes.CssStyle);
				}

				string designHtml = this.htmlDesigner.GetDesignTimeHtml();
				output.Write(designHtml);
			}
		}
		#endregion //  Designer Support

		#region Inhibit Properties
		/// <summary>
		/// Overridden. Always returns an empty string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override string AccessKey
		{
			// The inherited appearance and behavior properties below are pinned to fixed values
			// and hidden, since a non-visual control has nothing to show.
			get {return string.Empty;}
		}

		/// <summary>
		/// Overridden. Always returns -1.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override short TabIndex
		{
			get {return -1; }
		}

		/// <summary>
		/// Overridden. Always returns Unit.Empty
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override Unit Height
		{
			get {return Unit.Empty;}
		}

		/// <summary>
		/// Overridden. Always returns Unit.Empty
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override Unit Width
		{
			get {return Unit.Empty;}
		}

		/// <summary>
		/// Overridden. Always returns true.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override bool Enabled
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Overridden. Always returns true.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override bool Visible
		{
			get {return true;}
		}

		/// <summary>
		/// Overridden. Always returns BorderStyle.NotSet
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override BorderStyle BorderStyle
		{
			get {return BorderStyle.NotSet;}
		}

		/// <summary>
		/// Overridden. Always returns Color.Empty
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override System.Drawing.Color BorderColor
		{
			get {return System.Drawing.Color.Empty;}
		}

		/// <summary>
		/// Overridden. Always returns Unit.Empty
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override Unit BorderWidth
		{
			get {return Unit.Empty;}
		}

		/// <summary>
		/// Overridden. Always returns Color.Empty
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override System.Drawing.Color BackColor
		{
			get {return System.Drawing.Color.Empty;}
		}

		/// <summary>
		/// Overridden. Always returns Color.Empty
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override System.Drawing.Color ForeColor
		{
			get {return System.Drawing.Color.Empty;}
		}

		/// <summary>
		/// Overridden. Always returns String.Empty
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override string CssClass
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Overridden. Hidden from the designer; returns the base font.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override System.Web.UI.WebControls.FontInfo	Font
		{
			get
			{				
				return base.Font;
			}
		}

		/// <summary>
		/// Overridden. Always returns an empty string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)]
		public override string ToolTip
		{
			get {return string.Empty;}
		}
		#endregion //Inhibit Properties
	}
}
