using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using System.Text;
using Style = Infragistics.WebUI.Shared.Style;


namespace Infragistics.WebUI.Misc
{
	#region WebAsyncRefreshPanelClientSideEvents
	/// <summary>
	/// Client-Side Event Holder for the <see cref="WebAsyncRefreshPanel"/>
	/// </summary>
	/// <seealso cref="WebAsyncRefreshPanel"/>
	public class WebAsyncRefreshPanelClientSideEvents
	{
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics35.WebUI.Design.v11.1, Version=11.1.20111.2238, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		private WebAsyncRefreshPanel owner;

		internal WebAsyncRefreshPanelClientSideEvents(WebAsyncRefreshPanel owner )
		{
			this.owner = owner;
		}

		/// <summary>
		/// Client onInitializePanel function.
		/// </summary>
        /// <seealso cref="WebAsyncRefreshPanel.InitializePanel"/>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oPanel")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebAsyncRefreshPanelClientSideEvents_P_InitializePanel")]
		public string InitializePanel
		{
			// Every handler is stored on the owner, so this holder keeps no state itself; with no
			// owner, getters return an empty string and setters discard the value.
			get	{ return null != owner ? owner.InitializePanel : string.Empty;	}
			set	{ if (null != owner) owner.InitializePanel = value; }
		}
		/// <summary>
		/// Client onRefreshComplete function.
		/// </summary>
		/// <seealso cref="WebAsyncRefreshPanel.RefreshComplete"/>
		[LocalizedDescription("LD_WebAsyncRefreshPanelClientSideEvents_P_RefreshComplete")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oPanel")]
		[NotifyParentProperty(true)]
		public string RefreshComplete
		{
			get	{ return null != owner ? owner.RefreshComplete : string.Empty;	}
			set	{ if (null != owner) owner.RefreshComplete = value; }
		}
		/// <summary>
		/// Client onError function.
		/// </summary>
		/// <seealso cref="WebAsyncRefreshPanel.ClientError"/>
		[LocalizedDescription("LD_WebAsyncRefreshPanelClientSideEvents_P_Error")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oPanel,oEvent,flags")]
		[NotifyParentProperty(true)]
		public string Error
		{
			get	{ return null != owner ? owner.ClientError : string.Empty;	}
			set	{ if (null != owner) owner.ClientError = value; }
		}
		/// <summary>
		/// Client onRefreshRequest function.
		/// </summary>
		/// <seealso cref="WebAsyncRefreshPanel.RefreshRequest"/>
		[LocalizedDescription("LD_WebAsyncRefreshPanelClientSideEvents_P_RefreshRequest")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oPanel,oEvent,id")]
		[NotifyParentProperty(true)]
		public string RefreshRequest
		{
			get	{ return null != owner ? owner.RefreshRequest : string.Empty;	}
			set	{ if (null != owner) owner.RefreshRequest = value; }
		}
		/// <summary>
		/// Client onRefreshResponse function.
		/// </summary>
		/// <seealso cref="WebAsyncRefreshPanel.RefreshResponse"/>
		[LocalizedDescription("LD_WebAsyncRefreshPanelClientSideEvents_P_RefreshResponse")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oPanel,oEvent")]
		[NotifyParentProperty(true)]
		public string RefreshResponse
		{
			get	{ return null != owner ? owner.RefreshResponse : string.Empty;	}
			set	{ if (null != owner) owner.RefreshResponse = value; }
		}

		/// <summary>
		/// Indicates whether a client side callback function was specified for events or not.
		/// </summary>
		public bool IsEmpty()
		{
			// A holder with no owner always reports empty; otherwise emptiness is whatever the
			// owner decides for its client-side events.
			return (null == owner) || !owner.ShouldSerializeClientSideEvents();
		}

		/// <summary>
		/// Resets the custom client-side callbacks to their default values.
		/// </summary>
		public void Reset()
		{
			if (null != owner) 
				owner.ResetClientSideEvents();
		}

		/// <summary>
		/// Provides the textual representation of this clientSideEventHolder. If empty an empty string is returned, otherwise "(Has Data)" is returned.
		/// </summary>
		/// <returns>A <see cref="System.String"/> representing the underlying values of this client-side events.</returns>
		public override string ToString()
		{
			// When the localized text is missing, the fixed "(Has Data)" text is used so a holder
			// with events never shows as blank.
			return this.IsEmpty() ? string.Empty : SR.GetString("LS_HasData") ?? "(Has Data)";
		}
	}
	#endregion // WebAsyncRefreshPanelClientSideEvents

	#region WebPanelClientSideEvents
	/// <summary>
	/// Provides client-side event management for the <see cref="WebPanel"/>
	/// </summary>
	public class WebPanelClientSideEvents : WebComponentBase
	{
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics35.WebUI.Design.v11.1, Version=11.1.20111.2238, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		/// <summary>
		/// Initializes a new <see cref="WebPanelClientSideEvents"/>
		/// </summary>
		public WebPanelClientSideEvents() : this(false)
		{
		}

		/// <summary>
		/// Initializes a new <see cref="WebPanelClientSideEvents"/>
		/// </summary>
		/// <param name="trackViewState">Indicates whether the control should track viewState</param>
		public WebPanelClientSideEvents(bool trackViewState)
		{
			// Tracking must start before any value is set, otherwise values set now are not saved
			// to view state.
			if (trackViewState)
				this.TrackViewState();
		}

		/// <summary>
		/// This event is fired after the panel is expanded.
		/// </summary>
		[Editor(WebPanelClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oWebPanel, oEvent")]
		[DefaultValue(null)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebPanelClientSideEvents_P_ExpandedStateChanged")]
		public string ExpandedStateChanged
		{
			// The same "Expanded" key is used in WebPanelAutoPostBack for a bool, so each class
			// keeps its own ViewState; an unset handler reads as an empty string, not null.
			get	{ return (string)ViewState["Expanded"] ?? string.Empty;	}
			set	{ ViewState["Expanded"] = value; }
		}

		///	<summary>
		///	This event is fired before the panel is expanded
		///	</summary>
		[Editor(WebPanelClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oWebPanel, oEvent")]
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		[LocalizedDescription("LD_WebPanelClientSideEvents_P_ExpandedStateChanging")]
		public string ExpandedStateChanging
		{
			// Unset reads as an empty string although the declared default is null, so setting an
			// empty string still adds a ViewState entry and counts for ShouldSerialize.
			get	{ return (string)ViewState["Expanding"] ?? string.Empty;}
			set
			{ 
				ViewState["Expanding"] = value; 
			}
		}

		/// <summary>
		/// Used internally by the <see cref="WebControl"/> framework.
		/// </summary>
		/// <returns><b>false</b> if no event are defined; otherwise it returns <b>true</b></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ShouldSerialize()
		{
			if (null == ViewState)
				return false;

			// Any stored entry counts, even one set back to its default, so a value once assigned
			// keeps this holder marked as having data.
			return 0 < ViewState.Count;
		}

		/// <summary>
		/// Returns a string representation of the underlying object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// SR.GetString has no fallback here, so a missing resource gives null rather than the
			// placeholder text.
			return this.ShouldSerialize() ? SR.GetString("LS_HasData") : string.Empty;
		}
	}
	#endregion // WebPanelClientSideEvents

	#region WebPanelAutoPostBack

	/// <summary>
	/// Contains postback information for the panel.
	/// </summary>
	public class WebPanelAutoPostBack : WebComponentBase
	{
		/// <summary>
		/// Initializes a new <see cref="WebPanelAutoPostBack"/>
		/// </summary>
		public WebPanelAutoPostBack() : this(false)
		{
		}

		/// <summary>
		/// Initializes a new <see cref="WebPanelAutoPostBack"/>
		/// </summary>
		/// <param name="trackViewState">Indicates whether the control should track viewstate</param>
		public WebPanelAutoPostBack(bool trackViewState)
		{
			// Tracking is started only when asked, so values assigned before that are treated as
			// initial and not saved.
			if (trackViewState)
				this.TrackViewState();
		}

		/// <summary>
		/// Indicates whether to do an autopostback when the user clicks to expand a collapsed panel
		/// </summary>
		[LocalizedDescription("LD_WebPanelAutoPostBack_P_ExpandedStateChanged")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool ExpandedStateChanged
		{
			// An unset switch defaults to true, so post back on expand happens unless turned off.
			get	{ return (bool?)ViewState["Expanded"] ?? true;	}
			set	{ ViewState["Expanded"] = value;}
		}

		/// <summary>
		/// Indicates whether to do an autopostback when the user clicks to collapse an expanded panel
		/// </summary>
		[LocalizedDescription("LD_WebPanelAutoPostBack_P_ExpandedStateChanging")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool ExpandedStateChanging
		{
			// Also defaults to true when unset, so post back on collapse happens unless turned
			// off.
			get	{ return (bool?)ViewState["Expanding"] ?? true; }
			set	{ ViewState["Expanding"] = value; }
		}

		/// <summary>
		/// Used internally by the <see cref="WebControl"/> framework.
		/// </summary>
		/// <returns><b>false</b> is no properties are set, otherwise returns <b>true</b></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ShouldSerialize()
		{
			if (null == ViewState)
				return false;

			// As with the client events, a value stored equal to its default still counts as set.
			return 0 < ViewState.Count;
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> representation of this object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.ShouldSerialize() ? SR.GetString("LS_HasData") : string.Empty;
		}
	}
	#endregion // WebPanelAutoPostBack

	#region HeaderAppearance
	/// <include file='documentation/panel.xml' path='/WebUIControls/HeaderAppearance/Class/*' />
	public class HeaderAppearance : WebComponentBase
	{
		private WebControl parentControl;
		private Style style;

		/// <include file='documentation/panel.xml' path='/WebUIControls/HeaderAppearance/Constructors/Constructor[@name="Default"]/*' />
		public HeaderAppearance(WebControl parentControl) : this(parentControl, false){}
		
		/// <include file='documentation/panel.xml' path='/WebUIControls/HeaderAppearance/Constructors/Constructor[@name="TrackViewState"]/*' />
		public HeaderAppearance(WebControl parentControl, bool isTrackingViewState) 
		{
			// Tracking starts before the style exists; the lazy Style getter reads
			// IsTrackingViewState so the style follows this setting.
			if( isTrackingViewState ) base.TrackViewState();
			this.parentControl = parentControl;
		}

		/// <summary>
		/// Gets or sets the control that owns this appearance.
		/// </summary>
		private WebControl ParentControl
		{
			get { return this.parentControl; }
			set { this.parentControl = value; }
		}
		
		/// <include file='documentation/panel.xml' path='/WebUIControls/HeaderAppearance/Properties/Property[@name="Style"]/*' />
		[LocalizedDescription("LD_HeaderAppearance_P_Style")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public Style Style
		{
			get
			{
				if ( style == null )
				{
					// The style is created lazily and starts tracking only if this holder already
					// tracks, so changes made before tracking begins are not saved into view
					// state.
					style = new Style(this.IsTrackingViewState);
				}

				return style;
			}
		}

		/// <summary>
		/// Used internally by the <see cref="WebControl"/> framework.
		/// </summary>
		/// <returns>Always <b>false</b>.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ShouldSerializeStyle()
		{
			// Style is never persisted on its own; persistence goes through Styles, which returns
			// the same object, so the style is written once.
			return false;
		}

		/// <summary>
		/// Resets all style properties to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public void ResetStyle()
		{
			((System.Web.UI.WebControls.Style)this.Style).Reset();
		}

		/// <include file='documentation/panel.xml' path='/WebUIControls/HeaderAppearance/Properties/Property[@name="Styles"]/*' />
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("LD_HeaderAppearance_P_Style")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Style Styles
		{
			// Styles and Style return one shared instance; only Styles is shown in the designer
			// and persisted as an inner property.
			get { return this.Style; }
		}

		/// <summary>
		/// Returns true if there are any style properties in this instance that need to
		/// be persisted.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ShouldSerializeStyles()
		{
			// The field is checked first so that asking whether to persist never creates the style
			// as a side effect.
			return null != this.style && !this.Style.IsEmpty();
		}

		/// <summary>
		/// Resets all style properties to their default values.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStyles()
		{
			this.ResetStyle();
		}

		/// <summary>
		/// Used internally by the <see cref="WebControl"/> framework.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeStyles();
		}

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override void Reset()
		{
			// Base state is cleared first, then the style, so both the holder's own values and the
			// header style return to defaults.
			base.Reset();
			this.ResetStyle();			
		}

		/// <summary>
		/// Returns the view state for this object.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override object SaveViewState()
		{
            // The style slot is null when no style was created or it holds nothing, so an unused
            // header adds only the base state to the page; LoadViewState skips a null second slot.
            return new Pair( base.SaveViewState() ,style != null && !style.IsEmpty() ? ((IStateManager)style).SaveViewState() : null);
		}

		/// <summary>
		/// Loads the view state from a state object.
		/// </summary>
		/// <param name="state"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override void LoadViewState(object state)
		{
            // State that is not a Pair is ignored, including null, so nothing is restored and no
            // exception is raised.
            if ( state is System.Web.UI.Pair )
			{
                System.Web.UI.Pair vs = state as System.Web.UI.Pair;
				
				// The base state is restored before the style so the pair is read in the same
				// order SaveViewState built it.
				base.LoadViewState(vs.First);

				if ( vs.Second != null )
					((IStateManager)this.Style).LoadViewState(vs.Second);
			}
		}
		
		/// <summary>
		/// Tells the control to track the viewstate.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void TrackViewState()
		{
			base.TrackViewState();

			// The backing field is tested rather than Style so that tracking does not create an
			// empty style; a style created later picks up tracking from IsTrackingViewState in its
			// constructor.
			if ( this.style != null )
				((IStateManager)this.Style).TrackViewState();
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> representation of this appearance.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.ShouldSerialize() ? SR.GetString("LS_HasData") : string.Empty;
		}		
	}
	#endregion // HeaderAppearance
}
