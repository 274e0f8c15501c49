using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// Splitter control to split content zone into resizeable panes.
	/// </summary>
	[ParseChildren(true)]
	[PersistChildren(false)]
	[Designer("Infragistics.Web.UI.Design.SplitterDesigner,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[ToolboxData("<{0}:WebSplitter runat=server Width=\"300px\" Height=\"200px\"><Panes><{0}:SplitterPane runat=\"server\"></{0}:SplitterPane><{0}:SplitterPane runat=\"server\"></{0}:SplitterPane></Panes></{0}:WebSplitter>")]
	[ToolboxBitmap(typeof(WebSplitter), "WebSplitter.png")]
	[Infragistics.Web.UI.Framework.UltraLicense("WebSplitter")]
	[LicenseProvider(typeof(Infragistics.Web.UI.Framework.UltraLicenseProvider))]
	public class WebSplitter : LayoutControl
	{
		#region Private Variables

		private SplitterPaneCollection _panes;
		private SplitterBar _splitterBar;
		private SplitterAutoPostBackFlags _autoPostBackFlags;
		private bool _async;
		internal bool _appStylist;
		#endregion //Private Variables

		#region Constants

		private const string OrientationID = "O";
		/// <summary>
		/// The state keys of this control must stay distinct from one another, since each picks out
		/// one stored value.
		/// </summary>
		private const string ResizeWithBrowserID = "W";
		private const string UpdateChildControlsByAsyncPostBackID = "U";
		private const string CssClassID = "CC";
		private const string PaneCssClassID = "CP";
		/// <summary>
		/// This key is a number, unlike the string keys around it, so it is stored under a separate
		/// overload of the state methods.
		/// </summary>
		private const int DynamicResizeID = 1;
		
		private const string SplitBarCssClassID = "CB";
		private const string SplitBarHoverCssClassID = "CBH";
		private const string SplitBarPressedCssClassID = "CBP";
		private const string SplitBarShadowCssClassID = "CBS";
		private const string SplitBarShadowLimitCssClassID = "CBL";
		private const string CollapseSplitBarButtonCssClassID = "CBC";
		private const string SplitBarThicknessCssClassID = "CBT";

		// Server events
		internal const string ServerEvent_Collapsed = "Collapsed";
		internal const string ServerEvent_Expanded = "Expanded";
		internal const string ServerEvent_SplitterPaneSizeChanged = "SizeChanged";
		internal const string ServerEvent_SplitterBarPositionChanged = "BarPosition";


		#endregion //Constants

		#region Public properties

		#region Orientation

		/// <summary>
		/// Gets or sets the Orientation for the Web Splitter, left-right or up-down
		/// </summary>
		/// <returns>One of the <see cref="Orientation"/> values. The default is <strong>Vertical</strong>.</returns>
			/// <remarks>
			/// <para class="body">
			/// The <strong>Orientation</strong> property specifies if the <strong>WebSplitter</strong> control will display horizontally or vertically. 
			/// The default value is Vertical, which places the panes next to each other horizontally. So, with <strong>Orientation</strong> set to Vertical, if users want to resize panes, 
			/// they would drag only to the left and to the right. If <strong>Orientation</strong> is set to Horizontal, the panes are presented vertically and they can be dragged only up and down.
			/// </para> 
		/// </remarks>
		/// <example>
		/// This example shows how to change the <strong>WebSplitter</strong> orientation.
		/// <code lang="aspx">
		/// <%@ Page Language="C#" Debug=true %>
		/// <%@ Register TagPrefix="igsplit" Namespace="Infragistics.Web.UI.LayoutControls" Assembly="Infragistics.Web.UI.LayoutControls.v14.1, Version=14.1.20141.1000, Culture=neutral, PublicKeyToken=7DD5C3163F2CD0CB" %>
		/// <script runat="server">
		/// protected override void OnLoad(EventArgs e) {
		/// 	base.OnLoad(e); 
		/// 
		/// 	// set orientation only in the first execution
		/// 	if (!this.IsPostBack) {
		/// 		// set the splitter orientation as 'horizontal'
		/// 		SplitterOrientation.Orientation = Orientation.Horizontal;
		/// 	} // end if
		/// } // cs_Page_Load
		/// </script>
		/// <html>
		/// <head id="Head1" runat="server">
		///     <title>WebSplitter.Orientation Sample</title>
		/// </head>
		/// <body>
		///     <form id="Form1" runat="server">
		///         <div>
		///             <igsplit:WebSplitter ID="SplitterOrientation" 
		///                 runat="server" 
		///                 Width="300px" 
		///                 Height="400px" />
		///         </div>
		///     </form>
		/// </body>
		/// </html>
		/// </code>
		/// </example>
		[LocalizedDescription("LD_WebSplitter_P_Orientation")]
		[DefaultValue( Orientation.Vertical )]
		[LocalizedCategory("LC_Appearance")]
		public Orientation Orientation
		{
			get
			{
				// The enum is stored as its int value; Vertical is returned when nothing has been
				// set.
				return (Orientation)this.RunBot.GetValue( OrientationID, (int)Orientation.Vertical );
			}
			set
			{
				this.RunBot.SetValue( OrientationID, (int)value );
			}
		}

		#endregion //Orientation

		#region ResizeWithBrowser

		/// <summary>
		/// Gets or sets whether the Web Splitter should resize itself when the user resizes the browser
		/// </summary>
		/// <returns>Boolean value indicating whether the Web Splitter will change its size when the client changes the browser size. The default value is True.</returns>
		/// <remarks>
			/// <para class="body">
			/// The <strong>ResizeWithBrowser</strong> property specifies how <strong>WebSplitter</strong> panes will react on resizing the browser by the user. 
			/// The default value is true, which means the panes will change according to the browser size.</para>
			/// <para class="body">
			/// If <strong>ResizeWithBrowser</strong> property is set to false and the user resizes the browser window, the panes inside the splitter won't change and the rest of the page will react to the window change.</para>
			/// </remarks>
		/// <example>
		/// The following example shows how to set the <strong>WebSplitter</strong> to not be resizeable when the user changes the size of the browser.
		/// <code lang="aspx">
		/// <%@ Page Language="C#" Debug=true %>
		/// <%@ Register TagPrefix="igsplit" Namespace="Infragistics.Web.UI.LayoutControls" Assembly="Infragistics.Web.UI.LayoutControls.v14.1, Version=14.1.20141.1000, Culture=neutral, PublicKeyToken=7DD5C3163F2CD0CB" %>
		/// <script runat="server">
		/// protected override void OnLoad(EventArgs e) {
		/// 	base.OnLoad(e); 
		/// 
		/// 	// Execute this code only in the first page request
		/// 	if (!this.IsPostBack) {
		///         // Set the splitter not to resize when the browser window changes
		/// 		SplitterBrowserWindow.ResizeWithBrowser = false;
		/// 	} // end if
		/// } // cs_Page_Load
		/// </script>
		/// <html>
		/// <head id="Head2" runat="server">
		///     <title>WebSplitter.ResizeWithBrowser Sample</title>
		/// </head>
		/// <body>
		///     <form id="Form2" runat="server">
		///         <div>
		///             <igsplit:WebSplitter ID="SplitterBrowserWindow" 
		///                 runat="server" 
		///                 Width="300px" 
		///                 Height="400px" />
		///         </div>
		///     </form>
		/// </body>
		/// </html>
		/// </code>
		/// </example>
		[LocalizedDescription("LD_WebSplitter_P_ResizeWithBrowser")]
		[DefaultValue( true )]
		[LocalizedCategory("LC_Behavior")]
		public bool ResizeWithBrowser
		{
			get
			{
				return this.RunBot.GetValue( ResizeWithBrowserID, true );
			}
			set
			{
				this.RunBot.SetValue( ResizeWithBrowserID, value );
			}
		}

		#endregion //ResizeWithBrowser

		#region UpdateChildControlsByAsyncPostBack

		/// <summary>
		/// Indicates whether the splitter should update the child controls in its panes upon resize 
		/// using a callback instead of a postback.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Normally, the splitter will make a callback to get the content of its panes when resized.
		/// To make the contents of the panes able to update using callbacks, the contents of the panes have to be in a 
		/// <see cref="Infragistics.Web.UI.Framework.RefreshPanel"/>, 
		/// <see cref="Infragistics.Web.UI.Framework.AsyncRefreshPanel"/> or <see cref="Infragistics.Web.UI.Framework.CallbackPanel"/> 
		/// control. If the contents of a pane arenot in any of the controls listed above, said contents will NOT update correctly.
		/// In order to make the entire page update upon resize of the splitter, you have to disable this property. 
		/// This property will dictate whether or not the splitter should perform a postback or a callback when a resize is performed.
		/// </para>
		/// <para class="note">
		/// <b>Note:</b> This property is declared public so that it can be set to determine the behavior described above; 
		/// it is marked with <see cref="BrowsableAttribute"/> of false and <see cref="EditorBrowsableAttribute"/> of EditorBrowsableState.Never, 
		/// so it will not show up in the Visual Studio .NET designer.
		/// </para>
		/// </remarks>
		[DefaultValue(true)]
		[LocalizedCategory("LC_Behavior")]
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool UpdateChildControlsByAsyncPostBack
		{
			get
			{
				return this.RunBot.GetValue( UpdateChildControlsByAsyncPostBackID, true );
			}
			set
			{
				this.RunBot.SetValue( UpdateChildControlsByAsyncPostBackID, value );
			}
		}

		#endregion //UpdateChildControlsByAsyncPostBack
		
		#region PaneCssClass

		/// <summary>
		/// Returns or sets the CSS class used for the entire pane including region between pane content and its borders.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// You can control the aspect of a pane of the <strong>WebSplitter</strong> control at design time or at run time. 
		/// To set properties at design time, open Cascading Style Sheets Builder. Click on css class name to open style builder windows and properly set its properties.
		/// </para>
		/// </remarks>
		/// <value>Name of css class style defined in webResource.axd</value>
		[LocalizedDescription("LD_WebSplitter_P_PaneCssClass")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( "" )]
		public string PaneCssClass
		{
			get
			{
				return this.RunBot.GetValue( PaneCssClassID, string.Empty );
			}
			set
			{
				this.RunBot.SetValue( PaneCssClassID, value );
			}
		}

		#endregion //PaneCssClass

		#region Dynamic Resize

		/// <summary>
		/// Returns or sets a value indicating whether the splitter bar will be dragged dynamically when the user resizes the panes using the mouse.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// By default, the Web Splitter will resize panes with a static outline that shows the moving splitter bar. By setting the DynamicResize property 
		/// to True, the panes will be resized dynamically when the panes are being resized using the mouse by the end user. 
		/// When dragging the splitter bar, the panes content will be dynamically changed.</para>
		/// <para class="body">
		/// The unit that is used to store the width depends on the Orientation property of the splitter. 
		/// If the splitter will be displayed vertically then the unit is pixels. 
		/// If the splitter is displayed horizontally then the unit is percent.
		/// </para>
		/// </remarks>
		/// <value>Boolean value, false by default</value>
		/// <retval>Boolean True if dynamic resize is enabled, Boolean False if dynamic resize is disabled</retval>
		/// <example>
		/// The WebSplitter control allows two DIVs to be next to each other and to be resized horizontally or vertically, depending on the value of the Orientation property. <p />
		/// 
		/// This sample demonstrates how to set the DynamicResize property.
		/// 
		/// <code lang="aspx">
		/// <%@ Page Language="C#" Debug=true %>
		/// <%@ Register TagPrefix="igsplit" Namespace="Infragistics.Web.UI.LayoutControls" Assembly="Infragistics.Web.UI.LayoutControls.v14.1, Version=14.1.20141.1000, Culture=neutral, PublicKeyToken=7DD5C3163F2CD0CB" %>
		/// <script runat="server">
		/// protected override void OnLoad(EventArgs e) {
		///		base.OnLoad(e);
		///		
		///		// Set the value only in the first page request
		///		if(! this.IsPostBack) {
		///			this.SplitterDynamicResize.DynamicResize = true;
		///		} // end if
		/// } // cs_Page_Load
		/// </script>
		/// <html>
		/// <head id="Head" runat="server">
		///     <title>WebSplitter.DynamicResize Sample</title>
		/// </head>
		/// <body>
		///     <form id="DynamicResize" runat="server">
		///         <div>
		///             <igsplit:WebSplitter ID="SplitterDynamicResize" runat="server" 
		///                 Width="300px" 
		///                 Height="400px">
		///             </igsplit:WebSplitter>
		///         </div>
		///     </form>
		/// </body>
		/// </html>
		/// </code>
		/// </example>
		[LocalizedDescription("LD_WebSplitter_P_DynamicResize")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( false )]
		public bool DynamicResize
		{
			get
			{
				return this.RunBot.GetValue( DynamicResizeID, false );
			}
			set
			{
				this.RunBot.SetValue( DynamicResizeID, value );
			}
		}

		#endregion //DynamicResize

		#region AccessKey

		/// <summary>
		/// Returns or sets accesskey that allows you to quickly navigate to a splitter.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public override string AccessKey
		{
			get
			{
				return base.AccessKey;
			}
			set
			{
				base.AccessKey = value;
			}
		}

		#endregion //AccessKey

		#region CssClass
		
		/// <summary>
		/// Returns or sets the CSS class used to enable styling for entire splitter.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// You can control the aspect of the <strong>WebSplitter</strong> control at design time or at run time. To set properties at design time, open Cascading Style Sheets Builder.
		/// </para>
		/// </remarks>
		/// <value>Name of css class style defined in webResource.axd</value>
		[DefaultValue( "" )]
		[LocalizedDescription("LD_P_CssClass")]
		[LocalizedCategory("LC_Appearance")]
		public string CssClass
		{
			get
			{
				return this.RunBot.GetValue( CssClassID, string.Empty );
			}
			set
			{
				this.RunBot.SetValue( CssClassID, value );
			}
		}

		#endregion //CssClass

		#region ClientEvents

		/// <summary>
		/// Gets the object that contains the client-side events implemented for the Splitter control.
		/// </summary>
		[LocalizedDescription("LD_P_ClientEvents")]
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		TypeConverter( typeof( ExpandableObjectConverter ) ),
		LocalizedCategory("LC_Behavior"),
		PersistenceMode( PersistenceMode.InnerProperty )
		]
		public SplitterClientEvents ClientEvents
		{
			get
			{
				return (SplitterClientEvents)GetClientEventsObject();
			}
		}

		/// <summary>
		/// Creates a new SplitterClientEvents object, which stores all
		/// client side events
		/// </summary>
		protected override Framework.ClientEventsBase CreateClientEvents()
		{
			return new SplitterClientEvents( this, this.IsTrackingViewState );
		}

		#endregion //ClientEvents

		#region SplitterBar

		/// <summary>
		/// Gets the SplitterBar object that allows you to set properties as well as 
		/// event of the splitter bar of splitter.
		/// </summary>
		/// <value>
		/// An object of SplitterBar type that represents properties and events of the splitter
		/// bar.
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// The splitter bar is the space between the panes where the mouse cursor changes. 
		/// The splitter bar handles the required width/height adjustments to keep the other panes properly rendered.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_WebSplitter_P_SplitterBar")]
		[LocalizedCategory("LC_Appearance")]
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		NotifyParentProperty( true ),
		TypeConverter( typeof( ExpandableObjectConverter ) ),
		PersistenceMode( PersistenceMode.InnerProperty )
		]
		public SplitterBar SplitterBar
		{
			get
			{
				// The bar is created on first use, so a splitter whose bar is never touched saves
				// no bar state.
				if ( _splitterBar == null )
				{
					_splitterBar = new SplitterBar( this.IsTrackingViewState );
				}
				return _splitterBar;
			}
		}

		/// <summary>
		/// Indicates whether the splitter bar should be serialized.
		/// </summary>
		/// <returns>True if SplitterBar has been not its all its proeprties defaulted.
		/// Otherwise, false</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSplitterBar()
		{
			// Reading the SplitterBar property here would create the bar, so the field is checked
			// instead.
			return _splitterBar != null && !_splitterBar.IsEmpty;
		}

		/// <summary>
		/// This resets the SplitterBar to all default values.
		/// </summary>
		/// <seealso cref="SplitterBar"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSplitterBar()
		{
			// The check keeps a reset from creating a bar that was never used.
			if(this.ShouldSerializeSplitterBar())
				this.SplitterBar.Reset();
		}

		#endregion SplitterBar

		#region AutoPostBackFlags

		/// <summary>
		/// Returns or sets the values indicating the events that trigger ASP.NET postback.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// By default the AutoPostBackFlags property has the Collapsed, Expanded, and SizeChanged flags set to On by default.
		/// When these events are raised, the WebSplitter control automatically initiates an ASP.NET postback to give the server an opportunity to react by executing server-side code. The BarPositionChanged event has the AutoPostBack property set to Off by default because it should be triggered less often than the other events. The BarPositionChanged event will cause postback only when the user double-clicks the bar with the left mouse button.
		/// </para>
		/// </remarks>
		/// <value>
		/// A <see cref="SplitterAutoPostBackFlags"/> instance representing which events trigger ASP.NET postback automatically.
		/// </value>
		[LocalizedDescription("LD_WebSplitter_P_AutoPostBackFlags")]
		[LocalizedCategory("LC_Behavior")]
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		TypeConverter( typeof( ExpandableObjectConverter ) ),
		PersistenceMode( PersistenceMode.InnerProperty )
		]
		public SplitterAutoPostBackFlags AutoPostBackFlags
		{
			get
			{
				if ( _autoPostBackFlags == null )
				{
					_autoPostBackFlags = new SplitterAutoPostBackFlags( this.IsTrackingViewState );
				}
				return _autoPostBackFlags;
			}
		}

		/// <summary>
		/// Indicates whether the AutoPostBackFlags property should be serialized
		/// </summary>
		/// <returns>True if AutoPostBackFlags has been not its all its properties defaulted.
		/// Otherwise, false</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAutoPostBackFlags()
		{
			// The field is checked, not the property, so the flags object is not created just to
			// answer this.
			return _autoPostBackFlags != null && !_autoPostBackFlags.IsEmpty;
		}

		/// <summary>
		/// This resets the AutoPostBackFlags to all default values.
		/// </summary>
		/// <seealso cref="AutoPostBackFlags"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAutoPostBackFlags()
		{
			if(this.ShouldSerializeAutoPostBackFlags())
				this.AutoPostBackFlags.Reset();
		}
		#endregion AutoPostBackFlags

		#region Panes

		/// <summary>
		/// Gets the list of splitter panes hosted by the <strong>WebSplitter</strong> control.
		/// </summary>
		/// <value>Read only collection of </value>
		/// <remarks>
		/// <para class="body">
		/// The Panes collection supports programmatic addition and removal of the panes in the <strong>WebSplitter</strong>.
		/// In addition, the collection gives a client script the ability to iterate through the panes.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_WebSplitter_P_Panes")]
		[LocalizedCategory("LC_Behavior")]
		[Editor("Infragistics.Web.UI.Design.ItemCollectionTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore]
		public SplitterPaneCollection Panes
		{
			get
			{
				// The container control is added to Controls before the collection is created, and
				// the collection is handed a reference to it, so every pane ends up under the one
				// container however many times the panes are built.
				if ( _panes == null )
				{
					// Because of the possiblity of databinding mulitple times in which
					// the PaneTemplate will be instantiated multiple times. We need
					// to create a container control to hold them
					//
					Control containerControl = new Control( );
					this.Controls.Add( containerControl );
					_panes = this.CreateLayoutPaneCollection( );
					_panes.InitializeReferences( this, containerControl );
				}
				return _panes;
			}
		}

		/// <summary>
		/// Indicates whether the Panes collection should be serialized.
		/// </summary>
		/// <returns>True if the Panes collection is not empty.
		/// Otherwise, false</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializePanes()
		{
			// An empty collection is treated like an unused one and is not serialized.
			return _panes != null && _panes.Count > 0;
		}

		/// <summary>
		/// This resets the Panes collection.
		/// </summary>
		/// <seealso cref="Panes"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPanes()
		{
			if(this.ShouldSerializePanes())
				this.Panes.Clear( );
		}

		#endregion Panes

		#endregion Public properties

		#region Protected Methods

		#region CreateLayoutPane
		
		/// <summary>
		/// Creates a new instance of a splitter managed pane.
		/// </summary>
		/// <returns>A new instance of a <see cref="SplitterPane"/> object.</returns>
		protected internal override LayoutPane CreateLayoutPane( )
		{
			return new SplitterPane( );
		}
		#endregion CreateLayoutPane

		#region CreateLayoutPaneCollection

		/// <summary>
		/// Creates a new instance of a splitter managed collection of <see cref="SplitterPane"/> instances.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The derived classes can overwrite this method to provide alternate implementation of the collection,
		/// such as data driven automatically-populating collection. Also, the resulting collection can be
		/// more strictly-typed so easier to work within strongly-typed languages.
		/// </p>
		/// </remarks>
		/// <returns>A new instance of a <see cref="SplitterPaneCollection"/>.</returns>

		protected virtual SplitterPaneCollection CreateLayoutPaneCollection()
		{
			return new SplitterPaneCollection( );
		}
		#endregion CreateLayoutPaneCollection

		#region CreateRenderer

		/// <summary>
		/// Creates a new splitter renderer.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The derived classes can overwrite this method to provide alternate implementation of the renderer,
		/// such as for example apply alternate styling (influence all subordinate controls).
		/// </p>
		/// </remarks>
		/// <returns>Custom splitter renderer.</returns>
		protected override Infragistics.Web.UI.Framework.RendererBase CreateRenderer()
		{
			return new SplitterRenderer();
		}

		#endregion //CreateRenderer

		#region CreateRunBot

		/// <summary>
		/// Instantiates you own run bot. And provides you with all necessary state to work properly.
		/// </summary>
		/// <returns>Custom run bot.</returns>

		protected override Infragistics.Web.UI.Framework.RunBot CreateRunBot()
		{            
			// The stylist flag is read only at run time, and only when the attribute equals
			// exactly "xx".
			if ( !this.DesignMode )
			{
				string attg = Attributes["_ig_stylist"];
				if ( null != attg && "xx" == attg )
					_appStylist = true;
			}
			return new SplitterBot( this );
		}
		#endregion CreateRunBot

		#region EnsureTemplates

		public override void EnsureTemplates()
		{
			
			// A template is instantiated only for a pane that has one and has not already
			// instantiated it, so calling this again adds no duplicate content.
			foreach (SplitterPane pane in this.Panes)
			{
				if (false == pane.HasTemplate && null != pane.Template)
				{
					base.RunBot.InstantiateTemplate(pane, pane.Template);
				}

			}
		}

		#endregion //EnsureTemplates

		#region SaveAdditionalViewState

		/// <summary>
		/// Saves current states of the <see cref="SplitterBar"/> and the <see cref="Panes"/> of the control.
		/// </summary>
		/// <returns>An object that is a combination of hierarchy states used to get values of each state item back during the load method of the controls lifetime.</returns>
		/// <seealso cref="LoadAdditionalViewState"/>
		protected override object SaveAdditionalViewState()
		{
			// Each part that was never created stays null and saves nothing.
			object paneState = null;
			object barState = null;
			object autoPostBackFlagsState = null;

			if (_panes != null)
				paneState = ((IStateManager)_panes).SaveViewState();

			if (_splitterBar != null)
				barState = ((IStateManager)_splitterBar).SaveViewState();

			if (_autoPostBackFlags != null)
				autoPostBackFlagsState = ((IStateManager)_autoPostBackFlags).SaveViewState();

			// The array order (panes, bar, flags) is the contract with LoadAdditionalViewState;
			// changing it here means changing it there too. Null is returned when none of the
			// three has state.
			if (paneState != null || barState != null || autoPostBackFlagsState != null)
				return new object[] {paneState, barState, autoPostBackFlagsState };

			return null;
		}

		#endregion //SaveAdditionalViewState

		#region LoadAdditionalViewState

		/// <summary>
		/// Loads previously saved states of the <see cref="SplitterBar"/> and the <see cref="Panes"/> of the control.
		/// </summary>
		/// <param name="savedState">A combination of previously saved state of hierarchy.</param>
		/// <seealso cref="SaveAdditionalViewState"/>
		protected override void LoadAdditionalViewState(object savedState)
		{
			object[] states = savedState as object[];
			// Anything that is not an array of at least three items is ignored and no state is
			// restored.
			if (states == null || states.Length < 3)
				return;

			// The property getters are used here, so a part that had saved state is created if
			// needed before its state is loaded. Creating Panes also adds its container control.
			if (states[0] != null)
				((IStateManager)this.Panes).LoadViewState(states[0]);

			if (states[1] != null)
				((IStateManager)this.SplitterBar).LoadViewState(states[1]);

			if (states[2] != null)
				((IStateManager)this.AutoPostBackFlags).LoadViewState(states[2]);
		}
		#endregion LoadAdditionalViewState

		#region TrackViewState

		/// <summary>
		/// Tells controls to track its state. This is typically the _IStateManager_ interface <see cref="System.Web.UI.IStateManager.TrackViewState"/> method. 
		/// </summary>
		/// <seealso cref="System.Web.UI.IStateManager.TrackViewState"/>
		protected override void TrackViewState()
		{
			// All three parts are created here by their getters so that changes made from now on
			// are tracked and saved.
			base.TrackViewState( );
			((IStateManager)this.Panes).TrackViewState();
			((IStateManager)this.SplitterBar).TrackViewState();
			((IStateManager)this.AutoPostBackFlags).TrackViewState();
		}

		#endregion TrackViewState

		#endregion Protected Methods

		#region Events

		#region Collapsed

		/// <summary>
		/// Occurs right after the pane has been collapsed.
		/// </summary>
		/// <seealso cref="SplitterPaneCollapsedEventCallback"/>
		/// <seealso cref="SplitterPaneCollapsedEventArgs"/>
		[LocalizedDescription("LD_WebSplitter_E_Collapsed")]
		public event SplitterPaneCollapsedEventHandler Collapsed
		{
			// Handlers are stored in the shared Events list under a string key, so each event
			// needs its own key constant.
			add
			{
				this.Events.AddHandler( ServerEvent_Collapsed, value );
			}
			remove
			{
				this.Events.RemoveHandler( ServerEvent_Collapsed, value );
			}
		}

		/// <summary>
		/// Invokes all the handlers of the Collapsed event of the splitter.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnCollapsed( SplitterPaneCollapsedEventArgs e )
		{
			// The cast yields null when no handler is attached, and the event is then skipped.
			SplitterPaneCollapsedEventHandler handler = this.Events[ ServerEvent_Collapsed ] as SplitterPaneCollapsedEventHandler;
			if ( null != handler )
			{
				handler( this, e );
			}
		}
		#endregion Collapsed

		#region Expanded

		/// <summary>
		/// Occurs right after the pane has been expanded from its collapsed state.
		/// </summary>
		/// <seealso cref="SplitterPaneExpandedEventCallback"/>
		/// <seealso cref="SplitterPaneExpandedEventArgs"/>
		[LocalizedDescription("LD_WebSplitter_E_Expanded")]
		public event SplitterPaneExpandedEventHandler Expanded
		{
			add
			{
				this.Events.AddHandler( ServerEvent_Expanded, value );
			}
			remove
			{
				this.Events.RemoveHandler( ServerEvent_Expanded, value );
			}
		}

		/// <summary>
		/// Invokes all the handlers of the Expanded event of the splitter.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnExpanded( SplitterPaneExpandedEventArgs e )
		{
			SplitterPaneExpandedEventHandler handler = this.Events[ ServerEvent_Expanded ] as SplitterPaneExpandedEventHandler;
			if ( null != handler )
			{
				handler( this, e );
			}
		}

		#endregion Expanded

		#region SplitterPaneSizeChanged
		/// <summary>
		/// Raised when the size of a pane changes (that does not involve pane collapse and expand, 
		/// for which separate events can be used).
		/// </summary>
		/// <seealso cref="SplitterPaneSizeChangedEventCallback"/>
		/// <seealso cref="SplitterPaneSizeChangedEventArgs"/>
		[LocalizedDescription("LD_WebSplitter_E_SplitterPaneSizeChanged")]
		public event SplitterPaneSizeChangedEventHandler SplitterPaneSizeChanged
		{
			add
			{
				this.Events.AddHandler( ServerEvent_SplitterPaneSizeChanged, value );
			}
			remove
			{
				this.Events.RemoveHandler( ServerEvent_SplitterPaneSizeChanged, value );
			}
		}

		/// <summary>
		/// Invokes event handlers of the SizeChanged event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnSplitterPaneSizeChanged( SplitterPaneSizeChangedEventArgs e )
		{
			SplitterPaneSizeChangedEventHandler handler = this.Events[ ServerEvent_SplitterPaneSizeChanged ] as SplitterPaneSizeChangedEventHandler;
			if ( null != handler )
			{
				handler( this, e );
			}
		}

		#endregion SplitterPaneSizeChanged
		#region SplitterBarPositionChanged
		/// <summary>
		/// Raised when the position of the splitter bar changes.
		/// </summary>
		/// <seealso cref="SplitterBarPositionChangedEventCallback"/>
		/// <seealso cref="SplitterBarPositionChangedEventArgs"/>
		[LocalizedDescription("LD_WebSplitter_E_SplitterBarPositionChanged")]
		public event SplitterBarPositionChangedEventHandler SplitterBarPositionChanged
		{
			add
			{
				this.Events.AddHandler( ServerEvent_SplitterBarPositionChanged, value );
			}
			remove
			{
				this.Events.RemoveHandler( ServerEvent_SplitterBarPositionChanged, value );
			}
		}

		/// <summary>
		/// Invokes event handlers of the BarPositionChanged event.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnSplitterBarPositionChanged( SplitterBarPositionChangedEventArgs e )
		{
			SplitterBarPositionChangedEventHandler handler = this.Events[ ServerEvent_SplitterBarPositionChanged ] as SplitterBarPositionChangedEventHandler;
			if ( null != handler )
			{
				handler( this, e );
			}
		}

		#endregion SplitterBarPositionChanged

		#endregion Events

		/// <summary>
		/// Indicates whether the control will perform its callback rendering in asynchronous mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When this property is set it means that the application is likely to share its HTTP request context with
		/// its child request (<see cref="Infragistics.Web.UI.ControlPageExecutor"/>). In this case the control should
		/// try to avoid parent control intervation such as registering scripts, etc. since this likely to cause
		/// conflicts in page processing.
		/// </p>
		/// </remarks>
		/// <value>True if the callback rendering was called in asynchronous mode.</value>
		internal bool IsAsyncMode
		{
			// This flag is set by CallbackRender and is never cleared in this class.
			get { return _async; }
		}

		#region CallbackRender

		/// <summary>
		/// Processes a callback. This version is called by the manager to output the results of the callback into the ArrayList for proper formatting on the client.
		/// </summary>
		/// <remarks>Used internally. Do not use from your code.</remarks>
		protected override void CallbackRender( Framework.CallbackObject callbackObject )
		{
			// Async mode is switched on only when child controls are not updated by async
			// postback. It is never switched back off here.
			if ( !this.UpdateChildControlsByAsyncPostBack )
				_async = true;

			// The return list gets two entries in a fixed order: the client state first, then the
			// rendered HTML. The client reads them by position.
			StringBuilder sb = new StringBuilder();

			((Framework.IClientState)this.RunBot).WriteClientState( sb );

			// since the EnsureControlHierarchy does not have access to the ArrayList of
			// results, we collect the strings in the StringBuilder and then add it directly
			// to our result array
			callbackObject.ReturnList.Add( sb.ToString() );

			// Only the contents are rendered, without the outer element of the control.
			System.IO.StringWriter sw = new System.IO.StringWriter();
			HtmlTextWriter htmlWriter = new HtmlTextWriter( sw );
			this.RenderContents( htmlWriter );
			callbackObject.ReturnList.Add( sw.ToString() );
		}

		#endregion //CallbackRender
	}

	/// <summary>
	/// Reference to a client-side script file.
	/// </summary>
	internal class TabAssemblyRef
	{
		internal const string TabTypeName = "Infragistics.Web.UI.WebTab";
		internal const string TabBehavior = "igTab.js";

		internal const string TabFolder = "Infragistics.Web.UI.LayoutControls.WebTab.js";
		internal const string TabFolder_release = "Infragistics.Web.UI.LayoutControls.WebTab.js_obf";
	}

	/// <summary>
	/// Arguments to a selected index changed event.
	/// </summary>
	public class TabSelectedIndexChangedEventArgs : EventArgs
	{
		private int _oldIndex;
		private int _newIndex;

		internal TabSelectedIndexChangedEventArgs( int oldIndex, int newIndex )
		{
			_oldIndex = oldIndex;
			_newIndex = newIndex;
		}
		/// <summary>
		/// The old selected index.
		/// </summary>
		public int OldIndex
		{
			get
			{
				return _oldIndex;
			}
		}
		/// <summary>
		/// The new selected index.
		/// </summary>
		public int NewIndex
		{
			get
			{
				return _newIndex;
			}
		}
	}

	/// <summary>
	/// Arguments to an item changed event.
	/// </summary>
	public class TabItemEventArgs : EventArgs
	{
		private ContentTabItem _tabItem;
		internal TabItemEventArgs( ContentTabItem tabItem )
		{
			_tabItem = tabItem;
		}
		/// <summary>
		/// The related tab item.
		/// </summary>
		public ContentTabItem TabItem
		{
			get
			{
				return _tabItem;
			}
		}
	}

	/// <summary>
	/// WebTab AddNewItem class.
	/// </summary>
	public class TabAddNewItem
	{
		#region Constants
		/// <summary>
		/// Upper limit, in the same units as AnimationDuration, that the setter clamps to.
		/// </summary>
		private const int MaxAnimationDuration = 1500;
		/// <summary>
		/// Reset and IsEmpty build these keys as "ANT" + index for index 0 to NumberOfProps - 1. A
		/// new property must take the next number, and NumberOfProps must grow with it.
		/// </summary>
		private const string EnabledID = "ANT0";
		private const string AnimationDurationID = "ANT1";
		private const string ImageUrlID = "ANT2";
		private const string HoverImageUrlID = "ANT3";
		private const string TextID = "ANT4";
		private const string ImageAltTextID = "ANT5";
		private const string ToolTipID = "ANT6";
		private const string TextForNewTabID = "ANT7";
		private const string EnableTextEditingOnAddID = "ANT8";
		private const string EnableTextEditingOnDoubleClickID = "ANT9";
		private const string EnableSelectID = "ANT10";
		/// <summary>
		/// Equals the number of ANT keys above, ANT0 to ANT10.
		/// </summary>
		private const int NumberOfProps = 11;
		#endregion //Constants

		#region Private Variables

		private WebTab _owner;

		private TabAddNewItemCssClasses _cssClasses;

		private string _textForNewTab;
		#endregion //Private Variables

		internal TabAddNewItem( WebTab owner )
		{
			_owner = owner;
		}
		/// <summary>
		/// String representation of <see cref="Infragistics.Web.UI.LayoutControls.TabAddNewItem"/> object.
		/// </summary>
		public override string ToString()
		{
			// A fixed text is used when the localized resource is missing or empty.
			if (!IsEmpty)
			{
				string text = SR.GetString("LD_HasData");
				if (text != null && text.Length != 0)
					return text;
				else
					return "(Has Data)";
			}
			else 
				return string.Empty;
		}
		#region Enabled
		/// <summary>
		/// True to add the new item control.
		/// </summary>
		[LocalizedDescription("LD_TabAddNewItem_P_Enabled")]
		[DefaultValue( false )]
		[NotifyParentProperty( true )]
		public bool Enabled
		{
			get
			{
				// Stored as "1" when true and as an empty string when false, so the default false
				// takes no space.
				string val = this.GetValue( "ANT0" );
				return val.Length > 0;
			}
			set
			{
				this.SetValue( "ANT0", value ? "1" : string.Empty );
			}
		}
		#endregion Enabled
		#region ImageUrl
		/// <summary>
		/// Initial image for the new item control
		/// </summary>
		[LocalizedDescription("LD_TabAddNewItem_P_ImageUrl")]
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[
		Editor( typeof( System.Web.UI.Design.UrlEditor ),
		typeof( System.Drawing.Design.UITypeEditor ) ),
		UrlProperty()
		]
		public string ImageUrl
		{
			get
			{
				return this.GetValue( "ANT2" );
			}
			set
			{
				this.SetValue( "ANT2", value );
			}
		}
		#endregion ImageUrl
		#region HoverImageUrl
		/// <summary>
		/// Image to display when mouse is over the new item control.
		/// </summary>
		[LocalizedDescription("LD_TabAddNewItem_P_HoverImageUrl")]
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		[
		Editor( typeof( System.Web.UI.Design.UrlEditor ),
		typeof( System.Drawing.Design.UITypeEditor ) ),
		UrlProperty()
		]
		public string HoverImageUrl
		{
			get
			{
				return this.GetValue( "ANT3" );
			}
			set
			{
				this.SetValue( "ANT3", value );
			}
		}
		#endregion HoverImageUrl
		#region ImageAltText
		/// <summary>
		/// Alternative text to display for the initial image
		/// </summary>
		[LocalizedDescription("LD_TabAddNewItem_P_ImageAltText")]
		[DefaultValue("[Default]")]
		[NotifyParentProperty( true )]
		public string ImageAltText
		{
			get
			{
				// "[Default]" is a marker meaning no text was set. GetAltText turns it into the
				// localized text.
				return this.GetValue( "ANT5", "[Default]" );
			}
			set
			{
				this.SetValue( "ANT5", value );
			}
		}
		#endregion ImageAltText
		#region Text
		/// <summary>
		/// Text to appear for the new item control.
		/// </summary>
		[LocalizedDescription("LD_TabAddNewItem_P_Text")]
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		public string Text
		{
			get
			{
				return this.GetValue( "ANT4" );
			}
			set
			{
				this.SetValue( "ANT4", value );
			}
		}
		#endregion Text
		#region ToolTip
		/// <summary>
		/// Tooltip that appears when the user hovers the new item control.
		/// </summary>
		[LocalizedDescription("LD_TabAddNewItem_P_ToolTip")]
		[DefaultValue("")]
		[NotifyParentProperty( true )]
		public string ToolTip
		{
			get
			{
				return this.GetValue( "ANT6" );
			}
			set
			{
				this.SetValue( "ANT6", value );
			}
		}
		#endregion ToolTip
		#region TextForNewTab
		/// <summary>
		/// Default new tab text.
		/// </summary>
		[LocalizedDescription("LD_TabAddNewItem_P_TextForNewTab")]
		[NotifyParentProperty( true )]
		public string TextForNewTab
		{
			get
			{
				// Returns the cached default when no value has been stored.
				return this.GetValue( "ANT7", DefaultTextForNewTab );
			}
			set
			{
				this.SetValue( "ANT7", value );
			}
		}
		/// <summary>
		/// Indicates whether the property should be serialized
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTextForNewTab()
		{
			// A value the user sets that equals the default is not serialized.
			return !this.TextForNewTab.Equals(DefaultTextForNewTab);
		}

		/// <summary>
		/// Resets the default value of the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTextForNewTab()
		{
			if (this.ShouldSerializeTextForNewTab())
			{
				// Null clears the stored value, so the getter falls back to the default again.
				this.SetValue("ANT7", null);
			}
		}
		private string DefaultTextForNewTab
		{
			get
			{
				// The default is looked up once per instance and then cached. When the resource is
				// missing or empty it becomes "New Tab".
				string res = _textForNewTab;
				if (null == res)
				{
					res = SR.GetString("LD_TabAddNewItem_TextForNewTab");
					res = _textForNewTab = (null == res || res.Length == 0)
						? "New Tab" 
						: res;
				}
				return res;
			}
		}
		#endregion TextForNewTab
		#region AnimationDuration
		/// <summary>
		/// Duration of the fade animation.
		/// </summary>
		[LocalizedDescription("LD_TabAddNewItem_P_AnimationDuration")]
		[DefaultValue( 0 )]
		[NotifyParentProperty( true )]
		public int AnimationDuration
		{
			get
			{
				string val = this.GetValue( "ANT1" );
				if ( val.Length > 0 )
				{
					// A stored value that is not an invariant-culture integer makes int.Parse
					// throw here.
					return int.Parse( val, System.Globalization.CultureInfo.InvariantCulture );
				}
				else
				{
					return 0;
				}
			}
			set
			{
				string val = string.Empty; 
				// The value is clamped to 0..MaxAnimationDuration and 0 is stored as an empty
				// string. For example, -5 is stored as "", 2000 as "1500" and 300 as "300".
				if ( value < 0 )
				{
					value = 0;
				}
				if ( value > MaxAnimationDuration )
				{
					value = MaxAnimationDuration;
				}
				if ( value != 0 )
				{
					val = value.ToString( System.Globalization.CultureInfo.InvariantCulture );
				}
				this.SetValue( "ANT1", val );
			}
		}
		#endregion AnimationDuration
		#region EnableTextEditingOnAdd
		/// <summary>
		/// True to enable text editing of the new item control.
		/// </summary>
		[LocalizedDescription("LD_TabAddNewItem_P_EnableTextEditingOnAdd")]
		[DefaultValue(false)]
		[NotifyParentProperty( true )]
		public bool EnableTextEditingOnAdd
		{
			get
			{
				string val = this.GetValue( "ANT8" );
				return val.Length > 0;
			}
			set
			{
				this.SetValue( "ANT8", value ? "1" : string.Empty );
			}
		}
		#endregion EnableTextEditingOnAdd
		#region EnableTextEditingOnDoubleClick
		/// <summary>
		/// True to enable text editing of the new item control.
		/// </summary>
		[LocalizedDescription("LD_TabAddNewItem_P_EnableTextEditingOnDoubleClick")]
		[DefaultValue(false)]
		[NotifyParentProperty( true )]
		public bool EnableTextEditingOnDoubleClick
		{
			get
			{
				string val = this.GetValue( "ANT9" );
				return val.Length > 0;
			}
			set
			{
				this.SetValue( "ANT9", value ? "1" : string.Empty );
			}
		}
		#endregion EnableTextEditingOnDoubleClick
		#region EnableSelect
		/// <summary>
		/// True to enable the new item control to be clickable and selectable.
		/// </summary>
		[LocalizedDescription("LD_TabAddNewItem_P_EnableSelect")]
		[DefaultValue(true)]
		[NotifyParentProperty( true )]
		public bool EnableSelect
		{
			get
			{
				string val = this.GetValue( "ANT10" );
				// The storage is inverted: an empty value means true, so the default true takes no
				// space, and "1" means false.
				return val.Length == 0;
			}
			set
			{
				this.SetValue( "ANT10", value ? string.Empty : "1" );
			}
		}
		#endregion EnableSelect
		#region CssClasses
		/// <summary>
		/// Returns a collection of property name and CssClass name pairs allowing to set the CssClass on a per style property basis.
		/// </summary>
		[LocalizedDescription("LD_WebTab_P_CssClasses")]
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		NotifyParentProperty( true ),
		TypeConverter( typeof( ExpandableObjectConverter ) ),
		PersistenceMode( PersistenceMode.InnerProperty )
		]
		public TabAddNewItemCssClasses CssClasses
		{
			get
			{
				if ( _cssClasses == null )
					_cssClasses = new TabAddNewItemCssClasses( _owner, "AN" );
				return _cssClasses;
			}
		}
		/// <summary>
		/// Indicates whether the property should be serialized
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCssClasses()
		{
			return _cssClasses != null && !_cssClasses.IsEmpty;
		}

		/// <summary>
		/// Reset the default value of the property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCssClasses()
		{
			if (this.ShouldSerializeCssClasses())
			{
				CssClasses.Reset();
			}
		}
		#endregion CssClasses
		#region Value Helpers
		internal string GetValue( string id )
		{
			// Without an owner, reads give the default and writes are dropped.
			if ( _owner == null )
				return string.Empty;
			return _owner.GetSubValue( id, string.Empty );
		}
		internal string GetValue( string id, string def )
		{
			if ( _owner == null )
				return def;
			return _owner.GetSubValue( id, def );
		}
		internal void SetValue( string id, string val )
		{
			if ( _owner == null )
				return;
			_owner.SetSubValue( id, val );
		}
		#endregion Value Helpers
		#region AltText helper
		internal string GetAltText()
		{
			string altText = this.ImageAltText;
			// Only the "[Default]" marker falls back to the localized text, or "Add tab" when that
			// text is missing or empty. An empty string set by the user is returned as it is.
			if ( !altText.Equals( "[Default]" ) )
				return altText;
			altText = SR.GetString("LD_TabAddNewItem_AltText");
			if ( altText != null && altText.Length != 0 )
				return altText;
			else
				return "Add tab";
		}
		#endregion AltText helper
		#region Reset
		/// <summary>
		/// Resets properties to their default settings.
		/// </summary>
		public void Reset()
		{
			if ( _owner == null )
				return;
			for ( int i = 0; i < NumberOfProps; i++ )
			{
				// Index 5 (ImageAltText) and index 7 (TextForNewTab) have non-empty defaults, so
				// clearing them to an empty string would not restore the default. They are reset
				// through their own rules.
				if ( i == 5 )
				{
					if ( !this.ImageAltText.Equals( "[Default]" ) )
						this.ImageAltText = "[Default]";
				}
				else if (i == 7)
				{
					ResetTextForNewTab();
				}
				else
				{
					// A key is written only when it holds a value, so a reset marks nothing as
					// changed when nothing was set.
					if ( this.GetValue( "ANT" + i ).Length > 0 )
						this.SetValue( "ANT" + i, string.Empty );
				}
			}
			this.ResetCssClasses();
		}
		#endregion Reset
		#region IsEmpty helper

		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool IsEmpty
		{
			get
			{
				if ( _owner == null )
					return true;
				for ( int i = 0; i < NumberOfProps; i++ )
				{
					// The same special cases as in Reset: index 5 and index 7 count as set only
					// when they differ from their defaults.
					if ( i == 5 )
					{
						if ( !this.ImageAltText.Equals( "[Default]" ) )
							return false;
					}
					else if (i == 7)
					{
						if (ShouldSerializeTextForNewTab())
							return false;
					}
					else
					{
						if ( this.GetValue( "ANT" + i ).Length > 0 )
							return false;
					}
				}
				if (ShouldSerializeCssClasses())
					return false;
				return true;
			}
		}
		#endregion IsEmpty helper
	}

	#region CssClass object

	/// <summary>
	/// WebTab AddNew Item class.
	/// </summary>
	public class TabAddNewItemCssClasses : TabItemCssClasses
	{
		internal TabAddNewItemCssClasses( object owner, string id )
			: base( owner, id )
		{ }
		/// <summary>
		/// Not supported in this class.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		public override string SelectedCssClass
		{
			get
			{
				// The add-new item has no selected state, so these members always return an empty
				// string and ignore any value set.
				return string.Empty;
			}
			set
			{
				// do nothing, since the add new item does not have a selected state.
			}
		}
		/// <summary>
		/// Not supported in this class.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		public override string TailSelectedCssClass
		{
			get
			{
				return string.Empty;
			}
			set
			{
				// do nothing, since the add new item does not have a selected state.
			}
		}
		/// <summary>
		/// Not supported in this class.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		public override string CenterSelectedCssClass
		{
			get
			{
				return string.Empty;
			}
			set
			{
				// do nothing, since the add new item does not have a selected state.
			}
		}
		/// <summary>
		/// Not supported in this class.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		public override string TextSelectedCssClass
		{
			get
			{
				return string.Empty;
			}
			set
			{
				// do nothing, since the add new item does not have a selected state.
			}
		}
		/// <summary>
		/// Not supported in this class.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		public override string MirrorSelectedCssClass
		{
			get
			{
				return string.Empty;
			}
			set
			{
				// do nothing, since the add new item does not have a selected state.
			}
		}
		/// <summary>
		/// Not supported in this class.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		public override string MirrorCenterSelectedCssClass
		{
			get
			{
				return string.Empty;
			}
			set
			{
				// do nothing, since the add new item does not have a selected state.
			}
		}
		/// <summary>
		/// Not supported in this class.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		public override string DisabledCssClass
		{
			get
			{
				// The add-new item cannot be disabled, so the disabled classes always return an
				// empty string and ignore any value set.
				return string.Empty;
			}
			set
			{
				// do nothing, since the add new item cannot be disabled.
			}
		}
		/// <summary>
		/// Not supported in this class.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		public override string TailDisabledCssClass
		{
			get
			{
				return string.Empty;
			}
			set
			{
				// do nothing, since the add new item cannot be disabled.
			}
		}
		/// <summary>
		/// Not supported in this class.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		public override string CenterDisabledCssClass
		{
			get
			{
				return string.Empty;
			}
			set
			{
				// do nothing, since the add new item cannot be disabled.
			}
		}
		/// <summary>
		/// Not supported in this class.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		public override string TextDisabledCssClass
		{
			get
			{
				return string.Empty;
			}
			set
			{
				// do nothing, since the add new item cannot be disabled.
			}
		}
		/// <summary>
		/// Not supported in this class.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		public override string MirrorDisabledCssClass
		{
			get
			{
				return string.Empty;
			}
			set
			{
				// do nothing, since the add new item cannot be disabled.
			}
		}
		/// <summary>
		/// Not supported in this class.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		public override string MirrorCenterDisabledCssClass
		{
			get
			{
				return string.Empty;
			}
			set
			{
				// do nothing, since the add new item cannot be disabled.
			}
		}
	}

	#endregion CssClass object
} // namespace Infragistics.Web.UI.LayoutControls
