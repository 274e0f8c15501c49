#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.WebUI;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;

using Style = Infragistics.WebUI.Shared.Style;

#endregion

namespace Infragistics.WebUI.Misc
{
	#region WebGroupBox

	/// <summary>
	/// A simple server side class which generates html so that a WebGroupBox control can be displayed in a browser.
	/// </summary>
	[
	DefaultProperty("Text")
	,DefaultEvent("Init")
	,Infragistics.WebUI.Design.IntellisenseTargetNamespace("http://schemas.infragistics.com/ASPNET/WebControls/WebMisc")
	,LicenseProvider( typeof( UltraLicenseProvider ) )
	,UltraLicenseAttribute( "WebGroupBox" )
	,Designer("Infragistics.WebUI.Misc.Design.PanelDesigner, Infragistics4.WebUI.Misc.v16.1.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")
	,ToolboxBitmap( typeof( WebGroupBox ), "WebGroupBox.WebGroupBox.png" )
	]
	public class WebGroupBox : WebPanelBase, IUltraLicensedComponent, IProvideAppStyling, IProvideImageDirectoryResolution
	{
		#region Member Variables

		// license variable.
		private UltraLicense license = null;
		private MiscRenderBase renderer = null;
		private Style controlStyle = null;
        internal const string DefaultClassName = "";
        internal const string DefaultClassName_Borders = "";
		private Infragistics.WebUI.Shared.WebAgent agent = null;
		private ParsedStyleCollection parsedStyles = null;
		internal string controlClass;
		internal string panelclass;

		#endregion

		public WebGroupBox()
		{
			// create the license.
			this.license = LicenseManager.Validate( typeof( WebGroupBox ), this ) as UltraLicense;
		}

		#region Public Properties

					#region IUltraLicensedComponent

		UltraLicense IUltraLicensedComponent.License
		{
			get{ return this.license; }
		}

			#endregion


		protected override void OnInit(EventArgs e)
		{
			//additional handling for AppStyling - re-render using embedded AppStyling classes
			WebAgent.HandleAppStylingOnInit(this);

			base.OnInit(e);
		}


		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			// The style is created once and reused. It starts tracking if ViewState already
			// tracks, so changes made after creation are saved.
			if (null == this.controlStyle)
				this.controlStyle = new Style(((IStateManager)this.ViewState).IsTrackingViewState);

			return this.controlStyle;
		}

		/// <summary>
		/// String of text which is displayed as the title of the group box.
		/// </summary>
		[LocalizedDescription("LD_WebGroupBox_P_Text")]
		[LocalizedCategory("LC_Appearance")]
		public string Text
		{
			get
			{
				string text = this.ViewState["Text"] as string;
				// Null and empty both read as string.Empty, so callers never see null.
				return (text != null && text.Length > 0) ? text : string.Empty;
			}
			set
			{
				this.ViewState["Text"] = value;
			}
		}

		/// <summary>
		/// the text alignment of the header text 
		/// </summary>
		[LocalizedDescription("LD_WebGroupBox_P_TitleAlignment")]
		[LocalizedCategory("LC_Appearance")]
		public TextAlignment TitleAlignment
		{
			get
			{
				object state = this.ViewState["TitleAlignment"];
				return state != null ? (TextAlignment)state : TextAlignment.Left;
			}
			set
			{
				this.ViewState["TitleAlignment"] = value;
			}
		}

		#endregion Public Properties


		#region Renderer Stuff

		private MiscRenderBase Renderer
		{
			get
			{
				// The renderer is created once per instance from BrowserTarget. Changing
				// BrowserTarget afterwards does not swap the renderer. Automatic and other values
				// fall to the uplevel renderer.
				if ( null == this.renderer )
				{
					switch( this.BrowserTarget )
					{
						case BrowserTarget.Downlevel:
							renderer = new RenderDownLevelGroupBox( this, this.IsDesignMode );
							break;

						default:
						case BrowserTarget.Uplevel:
							renderer = new RenderUpLevelGroupBox( this, this.IsDesignMode );
							break;
					}
				}
				return renderer;
			}
		} 

		#endregion Renderer Stuff

		/// <summary>
		/// driving method for control. The control is rendered by the renderer chosen for the browser target.
		/// </summary>
		/// <param name="writer">HtmlTextWriter which is used for rendering our control</param>
		protected override void Render(HtmlTextWriter writer)
		{
			string controlClass = this.ControlStyle.CssClass;

			writer = this.WebAgent.HandleInitRender(writer);

            //additional handling for AppStyling - re-render using embedded AppStyling classes
            WebAgent.HandleAppStylingRender(writer);

			this.Renderer.VisitObjects(writer);
			// Design mode skips the class block, because the design-time renderers write border
			// styles inline instead of through registered classes.
			if (!this.IsDesignMode)
				writer.Write(this.renderer.RegisterAllCssClasses());

			this.WebAgent.HandlePostRender();

			this.ControlStyle.CssClass = controlClass;
		}

		/// <summary>
		/// Overridden. Lets the renderer prepare its style defaults before the control is rendered.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			
			this.Renderer.PrepareStyleDefaults();

			WebAgent.HandleAppStylingPreRender();			
		}


					#region Render Stuff

		// this just calls renderContents, and makes it visible internally..
		internal void RenderContentsInternal( HtmlTextWriter writer )
		{
			this.RenderContents( writer );
		}

        internal virtual void RenderBeginTag(HtmlTextWriter writer, string tagname)
        {
            AddAttributesToRender(writer);
            writer.RenderBeginTag(tagname);            
        }


        internal string UniqueIDWebSafe
        {
            get
            {
                // Underscores are removed from ClientID. If the result starts with a digit, it is
                // prefixed with "a", so "1_box" becomes "a1box". An empty ClientID would throw
                // inside the try block and fall back to the catch.
                string webSafeString = this.ClientID.Replace("_",string.Empty);
                try
                {
                    // int.Parse serves only as a digit test. A non-digit first character throws
                    // and is returned unprefixed.
                    int firstDigit = int.Parse( webSafeString[ 0 ].ToString() );
                    return "a" + webSafeString;
                }
                catch
                {
                    return webSafeString;
                }
            }
        }


			#endregion RenderStuff


		#region hiding browser target

		/// <summary>
		/// forcing not to be serialized.
		/// </summary>
		/// <returns></returns>
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrowserTarget()
		{
			return !( this.BrowserTarget == BrowserTarget.Automatic );
		}

		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBrowserTarget()
		{
			this.BrowserTarget = BrowserTarget.Automatic;
		}

		/// <summary>
		///		Indicates the browser version the control is rendered for (will also render smart output.)
		///		By default, the control automatically determines if the client browsers is Up-Level or Down-Level, and supplies output accordingly.
		///		If the client browser is Up-Level, it then determines the Up-Level version to see if it should supply DHTM/Scripting output.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override BrowserTarget BrowserTarget
		{
			get
			{
				return base.BrowserTarget;
			}
			set
			{
				base.BrowserTarget = value;
			}
		}


		#endregion hiding browser target




		#region ImageDirectory handling

		/// <summary>
		///  Returns/sets the path to the directory where images are located
		/// </summary>
		[LocalizedDescription("LD_WebControlBase_ImageDirectory")]
		[LocalizedCategory("LC_DirectoriesAndFiles")]
		[DefaultValue("")]
		public override string ImageDirectory
		{
			get
			{
				object state = this.ViewState["ImageDirectory"];
				return state is string ? (string)state : string.Empty;
			}
			set
			{
				// Null becomes empty, and an empty value clears the entry so the default applies.
				// Otherwise backslashes become forward slashes and a trailing slash is ensured, so
				// "img\\x" is stored as "img/x/".
				if ( null == value )
					value = string.Empty;
				else
					value = value.Trim();

				if ( value.Length == 0 )
				{
					this.ViewState.Remove("ImageDirectory");
				}
				else
				{
					value = value.Replace('\\', '/');
					if (!value.EndsWith("/"))
						value = value + "/";

					this.ViewState["ImageDirectory"] = value;
				}
			}
		}
		#region IProvideImageDirectoryResolution Members

		// implemented explicitly so it is 'internal' meaning it won't appear in intellisense
		// but our other derived controls can do this resolution.
		//
		string IProvideImageDirectoryResolution.ImageDirectory
		{
			get
			{
				return this.ImageDirectory;
			}
		}
		string IProvideImageDirectoryResolution.ImageDirectoryResolved
		{
			get
			{
				if (WebAgent.EnableAppStylingResolved) return WebAgent.ImageDirectoryResolved();

				// If the authored value is empty, fall back to the default image directory.
				//
				string defaultStyleSheetUrl = this.ImageDirectory;
				if (defaultStyleSheetUrl == null || defaultStyleSheetUrl.Length == 0)
					defaultStyleSheetUrl = "/ig_common/images/";
				
				return Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(defaultStyleSheetUrl, this);
			}
		}


		string IProvideImageDirectoryResolution.ResolveImageUrl(string url)
		{
			if (WebAgent.EnableAppStylingResolved) return WebAgent.ResolveImageUrl(url);

			// return early if there is no url
			if (url == null || url.Length == 0)
				return url;

			// save off the url. We will overwrite it only if source is an image embedded
			// in the js's in ig_lib and it's base64 encoded.
			//
			string result = url;

			// get the base location for images from client side properties if the control
			// doesn't have its own ImageDirectory.
			//
			string imgDir = ((IProvideImageDirectoryResolution)this).ImageDirectoryResolved;

			// Only relative urls are prefixed with the image directory; urls starting with '~' or '.'
			// are left to the application path resolution below.
			char ch = result[0];
			if (imgDir != null && imgDir.Length > 0 && ch != '~' && ch != '.')
			{
				// An embedded image, when found, takes precedence over any file under the image
				// directory.
				result = GetEmbeddedImage(url);
				if (result != null)
					return result;

				imgDir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(imgDir, this);
				result = url.Replace("\\", "/");
				
				// The image directory ends with a "/", so a leading slash on the image url
				// would cause a double slash when the two are joined.
				if (result[0] == '/')
					result = result.Substring(1);

				return imgDir + result;
			}
			
			// otherwise return the result of the ResolveUrl method which will take a relative url
			// and match with an application path as we do not know otherwise how to mess with this url.
			return Infragistics.WebUI.Shared.Util.ClientScript.ResolveUrl(url, this);
		}
		#endregion




		#endregion ImageDirectory handling


		#region AppStyling

		#region AppStylingAgent

		/// <summary>
		/// Returns the AppStylingAgent used by this Control. The agent is created on first access.
		/// </summary>
		protected internal Infragistics.WebUI.Shared.WebAgent WebAgent
		{
			get
			{
				if (agent == null)
					agent = new WebAgent(this, Infragistics.WebUI.Shared.AppStyling.StyleInfoNames.WebGroupBox);

				return agent;
			}
		}
		
		#endregion AppStylingAgent

		#region AppStylingProperties


		/// <summary>
		/// This property gets/sets logic that determines whether AppStyling feature is used or not depending on 
		/// EnableAppStyling and StyleSetName/DefaultStyleSheet properties
		/// </summary>
		[LocalizedCategory("LC_AppStyling")]
		[LocalizedDescription("LD_StyleSetName")]
		[Editor("Infragistics.WebUI.Design.StyleSetNameEditor, Infragistics4.WebUI.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]				
		public string StyleSetName
		{
			get
			{
                object obj = this.ViewState["StyleName"];
                return(obj is string) ? (string)obj : string.Empty;
			}
			set
			{
				// Setting the same name is a no-op, so parsed styles are kept. Any change drops
				// the cached parsed styles so they are rebuilt from the new set.
				if (this.StyleSetName == value) return;
				parsedStyles = null;
                this.ViewState["StyleName"] = value;

				//additional handling for AppStyling - re-render the controls during design time
				if (this.WebAgent.IsDesignMode)
				{
			        // This uses the agent field directly, which the WebAgent getter on the line
			        // above has already created.
			        agent.HandleDesignRefresh(agent.AppStylingManager.EnableAppStyling, agent.AppStylingManager.StyleSetName,
						agent.AppStylingManager.StyleSetPath);
				}
			}
		}

		/// <summary>
		/// for IProvideAppStyling
		/// </summary>
		string IProvideAppStyling.StyleSheetFileName
		{
			get 
			{
				return this.WebAgent.StyleInfo.CssFileName;
			}
			set 
			{
			}
		}

		/// <summary>
		/// for IProvideAppStyling
		/// </summary>
		ParsedStyleCollection IProvideAppStyling.ParsedStyles
		{
			get 
			{
				return parsedStyles;
			}
			set 
			{
				parsedStyles = value;
			}
		}

		/// <summary>
		/// This property provide easy to use switch (ON/OFF) on AppStyling section of the control
		/// </summary>
		[LocalizedCategory("LC_AppStyling")]
		[DefaultValue(typeof(DefaultableBoolean), "NotSet")]
		[LocalizedDescription("LD_EnableAppStyling")]
        public DefaultableBoolean EnableAppStyling
        {
            get { object stored = this.ViewState["EnableAppStyling"]; 
                return stored != null ? (DefaultableBoolean)stored : DefaultableBoolean.NotSet; }
            set { this.ViewState["EnableAppStyling"] = value; }
        }

		/// <summary>
		/// Server path to the StyleSets folder, where the control looks for the control specific StyleSet CSS file.
		/// </summary>
		[LocalizedCategory("LC_AppStyling")]
		[LocalizedDescription("LD_StyleSetPath")]
		[DefaultValue("")]
		public string StyleSetPath
		{
			get
			{
                object stored = this.ViewState["StyleSetPath"];
                return (stored is string) ? (string)stored : string.Empty;
			}
			set
			{
				if (this.StyleSetPath == value) return;

				// Changing the path invalidates the cached parsed styles, as StyleSetName does.
				parsedStyles = null;
                this.ViewState["StyleSetPath"] = value;
			}
		}


		/// <summary>
		/// for IProvideAppStyling
		/// </summary>
		string IProvideAppStyling.StylePrefix
		{
			get 
			{
				return this.WebAgent.StyleInfo.CssPrefix;
			}
			set 
			{
			}
		}

		/// <summary>
		/// for IProvideAppStyling. provided for design-time purposes
		/// </summary>
		void IProvideAppStyling.DesignRefresh(bool enableAppStyling, string styleSetName, string styleSetPath)
		{
			WebAgent.HandleDesignRefresh(enableAppStyling, styleSetName, styleSetPath);
		}
		
		/// <summary>
		/// for IProvideAppStyling. provided for design-time / designers purposes
		/// </summary>
		string IProvideAppStyling.ResolveImageUrl(string url)
		{
			return this.WebAgent != null ? this.WebAgent.ResolveImageUrl(url) : url;
		}

		/// <summary>
		/// for IProvideAppStyling. provided for initializing the control's styles from the resolved styleset
		/// </summary>
		void IProvideAppStyling.InitializeStyles()
		{
			Style control = this.ControlStyle as Style;
			this.WebAgent.InitializeStyleRole(control, StyleRole.Default);

			this.WebAgent.HandleAppStylingInitializeStyles();

			// The resolved class string is stored after style initialization, so it reflects the
			// style set roles just applied.
			this.controlClass = this.WebAgent.GetStyleClassString(control);
		}

		string IProvideAppStyling.StyleSetPathResolved
		{
			get { return this.WebAgent.StyleSetPathResolved; }
		}


		#endregion AppStylingProperties

		#endregion AppStyling


		#region ViewState Management

		/// <summary>
        /// Saves any server control state changes that have occurred since the time 
        /// the page was posted back to the server.
		/// </summary>
        /// <returns>
        /// Returns the server control's current view state. If there is no view state 
        /// associated with the control, returns a null reference (Nothing in Visual Basic).
        /// </returns>
        protected override object SaveViewState()
		{
			object baseState = base.SaveViewState();
			// Style state is saved in a one-element array beside the base state. LoadViewState
			// expects exactly this Pair and length-one layout and ignores anything else.
			object[] style = new object[1];

            style[0] = (this.ControlStyle == null ? null : ((IStateManager)this.ControlStyle).SaveViewState());

			return new Pair( baseState, style );
		}

		/// <summary>
		/// Restores view-state information from a previous page request that was saved 
		/// by the System.Web.UI.WebControls.Style.SaveViewState() method.
		/// </summary>
		/// <param name="state">An object that represents the style state to restore. </param>
        protected override void LoadViewState(object state)
		{
			Pair statePair = state as Pair;

			if(statePair != null)
			{
				base.LoadViewState(statePair.First);
				object[] style = statePair.Second as object[];
				// Accessing ControlStyle here creates the style if needed, so style state loads
				// even when no style existed yet.
				if ( style != null && style.Length == 1 )
                    ((IStateManager)this.ControlStyle).LoadViewState(style[0]);
			}
		}

		/// <summary>
        /// Instructs the server control to track changes made to its view state.
		/// </summary>
        protected override void TrackViewState()
		{
			base.TrackViewState();

            // Only an existing style is told to track. A style created later picks up tracking
            // through CreateControlStyle's IsTrackingViewState argument.
            if (null != this.controlStyle)
            {
                ((IStateManager)this.controlStyle).TrackViewState();
            }
        }

		#endregion ViewState Management


		#region Presets Stuff

        protected override string PresetMaskResourcePath { get { return "Infragistics.WebUI.Misc.WebGroupBox.WebGroupBoxPresetMask.xml"; } }


		#endregion Presets Stuff

    }
	#endregion WebGroupBox

	#region Abstract GroupBoxRenderBase

	/// <summary>
	/// Base class for the group box renderers.
	/// </summary>
	public abstract class GroupBoxRenderBase : MiscRenderBase
	{
		private string[] controlStylePropertyList	= new string[]{"BackColor","BackgroundImage","CssClass","Cursor","CustomRules","Font","ForeColor","Height","Margin","Padding","Width" };
		private string[] borderStylePropertyList     = new string[]{"BorderColor","BorderDetails","BorderStyle","BorderWidth" };

		public GroupBoxRenderBase(WebGroupBox owner, bool isDesignMode) : base(owner, isDesignMode)
		{ }

		public GroupBoxRenderBase(WebGroupBox owner) : this(owner, false)
		{ }

		protected WebGroupBox OwnerGroupBox
		{
			get { return owner as WebGroupBox; }
		}

		protected virtual void RenderBeginTag(HtmlTextWriter writer, string tagName)
		{
			Infragistics.WebUI.Shared.Style ctlStyle = this.owner.ControlStyle as Infragistics.WebUI.Shared.Style;
			// The control style is copied aside because the runtime branch resets it to hold only
			// class names. The full style is restored after the begin tag is written, so later
			// readers still see the authored values.
			Infragistics.WebUI.Shared.Style tmpCtlStyle = new Style();

			tmpCtlStyle.CopyFrom( ctlStyle );

			// reset the ctlstyle so that it doesn't get added as inline styles..
			if ( ! this.IsDesignMode )
			{
				string styleValue = GetResolvedClassNameString("ctl");
				styleValue = styleValue + " " + GetResolvedClassNameString("brdr");

				// Reset before assigning CssClass so that AddAttributesToRender emits only the
				// class attribute and no inline duplicates of the properties the ctl and brdr
				// classes already carry.
				ctlStyle.Reset();
				ctlStyle.CssClass = styleValue;
			}
			else
			{
				// get the width and height of the control if its not empty and put on the style..
				Unit wid = this.owner.ControlStyle.Width;	
				// Design surfaces get a fixed 250px width when none is set, so an empty group box
				// is still visible. Height is emitted only when it was authored.
				writer.AddStyleAttribute("width", wid.IsEmpty ? "250px" : wid.ToString() );

				Unit hgt = this.owner.ControlStyle.Height;	
				if ( ! hgt.IsEmpty )
					writer.AddStyleAttribute("height", hgt.ToString() );
			}

			this.OwnerGroupBox.RenderBeginTag( writer, tagName );

			//re-set styles after rendering
			if ( !this.IsDesignMode )
			{
				ctlStyle.Reset();
				ctlStyle.CopyFrom( tmpCtlStyle );
			}
		}

		protected override void CreateCssRegionMappings()
		{
            // Borders are kept in their own class.
            // 
            Infragistics.WebUI.Misc.RenderUtils.CssStyleClass ctlClass = new Infragistics.WebUI.Misc.RenderUtils.CssStyleClass( "ctl", false, this.owner.ControlStyle as Infragistics.WebUI.Shared.Style, controlStylePropertyList );
            Infragistics.WebUI.Misc.RenderUtils.CssStyleClass brdrClass = new Infragistics.WebUI.Misc.RenderUtils.CssStyleClass( "brdr", false, this.owner.ControlStyle as Infragistics.WebUI.Shared.Style, borderStylePropertyList );

			if( this.OwnerGroupBox.WebAgent.EnableAppStylingResolved )
			{
				// With AppStyling on, the payload role class is appended to the control's
				// CssClass. Render restores the original CssClass afterwards.
				string payloadClass = this.OwnerGroupBox.WebAgent.GetStyleClassString( StyleRole.Payload );
				this.owner.ControlStyle.CssClass = this.owner.ControlStyle.CssClass + " " + payloadClass;
			}

			this.Classes.Add( ctlClass );
			this.Classes.Add( brdrClass );
		}

		protected override void CreateDefaultCssRegionMappings()
		{
			// initialize the Style default properties..
			Style controlDefaults = new	Infragistics.WebUI.Shared.Style();
			// Defaults are 5px padding on each side and a 2px groove border, registered as
			// default_ctl and default_brdr. The uplevel renderer later clears the border part.
			controlDefaults.Padding.Top		= Unit.Pixel( 5 );
			controlDefaults.Padding.Left		= Unit.Pixel( 5 );
			controlDefaults.Padding.Bottom	= Unit.Pixel( 5 );
			controlDefaults.Padding.Right	= Unit.Pixel( 5 );
			controlDefaults.BorderStyle = BorderStyle.Groove;
			controlDefaults.BorderWidth = Unit.Pixel( 2 );
		

			// the class names are left empty, so the classes are named after the regions they are mapped to.
            Infragistics.WebUI.Misc.RenderUtils.CssStyleClass dControlClass = new Infragistics.WebUI.Misc.RenderUtils.CssStyleClass( WebGroupBox.DefaultClassName, "default_ctl", true, controlDefaults, controlStylePropertyList);

            Infragistics.WebUI.Misc.RenderUtils.CssStyleClass dborderClass = new Infragistics.WebUI.Misc.RenderUtils.CssStyleClass( WebGroupBox.DefaultClassName_Borders, "default_brdr", true, controlDefaults, borderStylePropertyList);
			
			Classes.Add( dControlClass );
			Classes.Add( dborderClass );
		}
	}
	#endregion Abstract GroupBoxRenderBase

	#region RenderDownLevelGroupBox 

	/// <summary>
	/// Renders the group box as a table for down-level browsers.
	/// </summary>
	public class RenderDownLevelGroupBox : GroupBoxRenderBase
	{
		internal RenderDownLevelGroupBox(WebGroupBox owner, bool isDesignMode) : base(owner, isDesignMode)
		{ }

		internal RenderDownLevelGroupBox(WebGroupBox owner) : this(owner, false)
		{ }

		public override void VisitObjects(HtmlTextWriter writer)
		{			
			CreateCssRegionMappings();

			RenderBeginTag( writer );
			RenderContents( writer );
			RenderEndTag( writer );
		}

		#region Overrides

		protected internal override void PrepareStyleDefaults()
		{
		}

		#endregion Overrides

		#region Render Stuff

		private void RenderBeginTag(HtmlTextWriter writer)
		{
			this.RenderBeginTag( writer, "span" );
		}

		private void RenderEndTag(HtmlTextWriter writer)
		{
			this.owner.RenderEndTag( writer );
		}


		internal void RenderContents(HtmlTextWriter writer)
		{
			string styleValue = GetResolvedClassNameString( "brdr" );

			Style borderStyle = null;
			// Design mode has no registered classes, so the brdr and default_brdr styles are
			// merged and written inline on each bordered cell.
			if ( this.IsDesignMode ) 
			{
				borderStyle	= this.Classes["brdr"].GetFilteredStyle();
				Style defaultBorderStyle = this.Classes["default_brdr"].GetFilteredStyle();
				if ( borderStyle != null && defaultBorderStyle != null )
					borderStyle.MergeWith( defaultBorderStyle );
			}

			// Collapsed borders with zero spacing and padding let the border segments of the
			// spacer cells and the body cell join into one continuous frame.
			writer.AddStyleAttribute("border-collapse", "collapse");
		
			// Legend floats on top of the borders with respect to the table border.
			writer.AddStyleAttribute("height", "100%");		
			writer.AddStyleAttribute("width", "100%");
		
			writer.AddAttribute("cellSpacing", "0");
			writer.AddAttribute("cellPadding", "0");
			writer.AddAttribute("border", "0");

			writer.RenderBeginTag(HtmlTextWriterTag.Table);

			this.RenderTableCols( writer );

			// Row 0

			// legend at row 0
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			
			// Render a TD on the left
			writer.AddStyleAttribute("font-size", "0");
			
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.Write("&nbsp;");
			writer.RenderEndTag();

			// Legend is in spanned rows
			writer.AddAttribute("rowspan", "2");
			
			// keep the legend off the left border
			writer.AddStyleAttribute("padding", "0 3");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.Write(this.OwnerGroupBox.Text);
			writer.RenderEndTag();

			// TD to the right of legend
			writer.AddStyleAttribute("font-size", "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.Write("&nbsp;");
			writer.RenderEndTag();

			// close the Row
			writer.RenderEndTag();


			// Row 1
			writer.AddStyleAttribute("font-size", "0");			
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			writer.AddAttribute( HtmlTextWriterAttribute.Class, styleValue );
			if ( IsDesignMode && borderStyle != null )									
				borderStyle.AddAttributesToRender( writer, null );

			// The left spacer shows only its top and left edges and the right spacer only its top
			// and right edges. Together with the body cell, which has no top border, they form the
			// frame around the title.
			writer.AddStyleAttribute("border-bottom", BorderStyle.None.ToString() );
			writer.AddStyleAttribute("border-right", BorderStyle.None.ToString() );
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.Write("&nbsp;");
			writer.RenderEndTag();

			if ( IsDesignMode && borderStyle != null )																		
				borderStyle.AddAttributesToRender( writer, null );
			writer.AddAttribute( HtmlTextWriterAttribute.Class, styleValue );

			writer.AddStyleAttribute( "border-left", "none" );
			writer.AddStyleAttribute( "border-bottom", "none" );
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.Write("&nbsp;");
			writer.RenderEndTag();

			// close the Row
			writer.RenderEndTag();

			// body row.
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			writer.AddStyleAttribute("height", "100%");

			if ( IsDesignMode && borderStyle != null )						
				borderStyle.AddAttributesToRender( writer, null );
			writer.AddAttribute( HtmlTextWriterAttribute.Class, styleValue );

			// Default top border to 0 to allow the legend to appear offset
			// from the top border.
			writer.AddStyleAttribute("border-top", "none");

			writer.AddStyleAttribute("padding", "0 5 5 5");

			// In Downlevel, we must embed the object inside another
			// so that the legend can appear in the top border area of
			// the group.
			//
			writer.AddAttribute("colspan", "3");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			
			// Render the GroupBox' contained controls.
			OwnerGroupBox.RenderContentsInternal(writer);

			// Close the TD
			writer.RenderEndTag();

			// Close the Row
			writer.RenderEndTag();

			// Close the outside table
			writer.RenderEndTag();
		}

		private void RenderTableCols( HtmlTextWriter writer )
		{
			string maxSize = "5px";

			string[] colWidths;

			// Column widths place the title cell. Left uses 5px, auto and 100%. Center splits 50%
			// and 50% around the title. Right pushes the title toward the right edge with 100% on
			// the left and 5px on the right.
			switch( this.OwnerGroupBox.TitleAlignment )
			{
				case TextAlignment.Center:
					colWidths = new string[] { "50%", string.Empty, "50%" };
					break;
				case TextAlignment.Right:
					colWidths = new string[] { "100%", "*", maxSize };
					break;
				case TextAlignment.Left:
				default:
					colWidths = new string[] { maxSize, string.Empty, "100%" };
					break;
			}

			foreach( string colWidth in colWidths )
				RenderTableCol( writer, colWidth );
		}

		private void RenderTableCol( HtmlTextWriter writer, string colWidth )
		{
			writer.AddAttribute( HtmlTextWriterAttribute.Width, colWidth );
			writer.RenderBeginTag( HtmlTextWriterTag.Col );
			writer.RenderEndTag();
		}

		#endregion Render Stuff
	}
	#endregion RenderDownLevelGroupBox
 
	#region RenderUpLevelGroupBox 

	/// <summary>
	/// Renders the group box as a fieldset for up-level browsers.
	/// </summary>
	public class RenderUpLevelGroupBox : GroupBoxRenderBase 
	{
		internal RenderUpLevelGroupBox(WebGroupBox owner, bool isDesignMode) : base(owner, isDesignMode)
		{ }

		internal RenderUpLevelGroupBox(WebGroupBox owner) : this(owner, false)
		{ }

		public override void VisitObjects(HtmlTextWriter writer)
		{			
			CreateCssRegionMappings();

			RenderBeginTag( writer );

			// The legend is omitted when the title is empty or whitespace, so no empty legend gap
			// is drawn in the top border.
			if ( this.OwnerGroupBox.Text != null && this.OwnerGroupBox.Text.Trim().Length > 0 )
				RenderLegendTag( writer );

			RenderContents( writer );

			RenderEndTag( writer );
		}

		#region Overrides

		protected internal override void PrepareStyleDefaults()
		{
			// remove the default border.   this is set in downlevel only.
			RenderUtils.CssStyleClass defaultCtrlClass = this.Classes[ "default_brdr" ];
			// The uplevel default border is cleared so the browser's own fieldset border is used
			// instead of the groove defaults meant for the table layout.
			if ( defaultCtrlClass != null && defaultCtrlClass.Style != null )
			{
				defaultCtrlClass.Style.BorderStyle = BorderStyle.NotSet;
				defaultCtrlClass.Style.BorderWidth = Unit.Empty;
			}


			// remove any attributes that were caused by the control being designed in VS .Net  UWG4925
			RenderUtils.CssStyleClass ctlClass = this.Classes["ctl"];
			if ( ctlClass != null )
				ctlClass.AttributeList = null;

			// don't render the brdr class on uplevel.   Strictly the fieldset IS the border.   all
			// border related properties are mapped to the fieldset.
			this.Classes.RemoveAt( "brdr" );
		}

		/// <summary>
		/// special rendering for uplevel.   the base renderBase uses the whole classame each time.   here
		/// we have to add a space for the second call only.   also if the class is empty, don't add a space.
		/// </summary>
		/// <param name="regionKey"></param>
		/// <returns></returns>
		protected override string GetResolvedClassNameString( string regionKey )
		{
			if ( regionKey == "ctl" )
			{
				// A leading space is added and then trimmed off, so an empty class name yields an
				// empty string rather than a lone space. Other region keys are passed through
				// unchanged.
				string classStr = " " + base.GetResolvedClassNameString( regionKey );
				return classStr.Trim();
			}

			return base.GetResolvedClassNameString( regionKey );
		}

		#endregion Overrides

		#region Render Methods

		private void RenderLegendTag(HtmlTextWriter writer)
		{
			WebGroupBox owner = this.OwnerGroupBox;
			// TextAlignment names are lowercased to match the legend align values, so Left becomes
			// "left".
			writer.AddAttribute( "align", owner.TitleAlignment.ToString().ToLower() );

			// IE8 in standards mode needs a margin between the legend and the border
			//
			if (owner.Client.IsIE8 && !owner.Client.IsIE7Compat)
			{
				if (owner.TitleAlignment == TextAlignment.Left)
				{
					writer.AddStyleAttribute( HtmlTextWriterStyle.MarginLeft, "6px" );
				}
				else if (owner.TitleAlignment == TextAlignment.Right)
				{
					writer.AddStyleAttribute( HtmlTextWriterStyle.MarginRight, "6px");
				}
			}

			// The legend does not inherit the control's ForeColor through the class, so it is
			// copied inline when set.
			if ( ! owner.ForeColor.IsEmpty )
				writer.AddStyleAttribute( HtmlTextWriterStyle.Color, ColorTranslator.ToHtml( owner.ForeColor) );

			writer.RenderBeginTag( HtmlTextWriterTag.Legend );
			writer.Write( owner.Text );
			writer.RenderEndTag();
		}

		private void RenderBeginTag(HtmlTextWriter writer)
		{
			RenderBeginTag( writer, "fieldset" );
		}

		private void RenderContents(HtmlTextWriter writer)
		{
			// Render the GroupBox' contained controls.
			OwnerGroupBox.RenderContentsInternal(writer);
		}

		private void RenderEndTag(HtmlTextWriter writer)
		{
			owner.RenderEndTag( writer );
		}

		#endregion Render Methods
	}
	#endregion RenderUpLevelGroupBox
}

namespace Infragistics.WebUI.Misc.RenderUtils
{
	#region CssClassCollection 

	/// <summary>
	/// This is a store for the named CssClasses.  Items are accessed by key or Int index<br/>  The items in the collection are <b>OBJECT</b> types, you must cast them to CssStyleClass objects to access the CssStyleClass methods and properties
	/// </summary>
	internal	class	CssClassCollection	:	Shared.KeyedObjectCollectionBase
	{
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}


		/// <summary>
		/// Style object accessed by an integer index or a name key for the Style.<br/>  Accessing by Int is typically 
		/// only done at runtime when enumerating all the Style objects.
		/// </summary>
		public CssStyleClass this[ object keyOrIndex ] 
		{
			get
			{
				if ( keyOrIndex is int )
				{
					int i = (int)keyOrIndex;

					// enforcing valid Index..   return null if index is out of bounds.
					if ( i < 0 || i > this.Count - 1 )
						return null;

					return this.GetItem(i) as CssStyleClass;
				}

				string key = keyOrIndex.ToString();

				// returning null, if class with key doesnt exist.
				if ( ! this.Exists(key) )
					return null;

				return this.GetItem( key ) as CssStyleClass;
			}		
		}


		/// <summary>
		/// Adds the overload to avoid cast exceptions.
		/// </summary>
		/// <param name="newClass"></param>
		/// <returns></returns>
		public CssStyleClass Add( CssStyleClass newClass )
		{
			base.InternalAdd( newClass );
			return newClass;
		}


		/// <summary>
		/// Removes the CssStyleClassObject <br/><b>This is the preferred method for removing a CssStyleClass</b>
		/// </summary>
		/// <param name="classToRemove"></param>
		/// <returns></returns>
		public CssStyleClass Remove( CssStyleClass classToRemove )
		{
			if ( this.Contains( classToRemove ) ) 
			{
				// delete it from the collection.
				this.RemoveAt( this.IndexOf( classToRemove ) );

				// return the removed class..
				return classToRemove;
			}
			// the class is not in the collection.
			else 
			{
				// return null to indicate no class matched
				return null;
			}
		}


		/// <summary>
		/// Method for removing a structure using the key value.
		/// </summary>
		/// <param name="key">key of the element you want removed.</param>
		/// <returns>the removed structure.</returns>
		public CssStyleClass RemoveAt( string key )
		{
			// Make sure this class exists
			if ( this.Exists(key) )
			{
				CssStyleClass ss = this[key];
				return this.Remove( ss );
			}
			else 
			{
				// return null to indicate no class matched
				return null;
			}
		}
	}
	#endregion CssClassCollection

	#region CssClassRender 

	/// <summary>
	/// internal class for rendering css Attributes
	/// </summary>
	internal class CssClassRender : Infragistics.WebUI.Shared.RendererBase
	{
		public override void VisitObjects(System.Web.UI.HtmlTextWriter writer)
		{ }

		internal CssClassRender()
		{ }

		#region public static GetClassAttributesString()

		/// <summary>
		/// Generates the class attribute string for the style.
		/// </summary>
		/// <param name="style"></param>
		/// <param name="newLine"></param>
		/// <param name="control"></param>
		/// <returns></returns>
		public string GetClassAttributesString( Style style, string newLine, System.Web.UI.WebControls.WebControl control )
		{
			return writeStyles( style, newLine, control );
		}

		#endregion public static GetClassAttributesString()
	}
	#endregion CssClassRender
}
