using System;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Util;
using Infragistics.Web.UI.Framework.JSON;
using System.Drawing.Design;
using System.ComponentModel;
using Infragistics.Web.UI.NavigationControls;

namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// Defines a collection of client - side events for <see cref="Infragistics.Web.UI.LayoutControls.WebTab"/> control.
	/// </summary>
	public class TabClientEvents:ClientEventsBase
	{
		#region Events IDs

		/// <summary>
		/// Cached flags object read from the owning WebTab on first use by AutoPostBackFlags. It
		/// stays null until PostBackAction needs it.
		/// </summary>
		private TabAutoPostBackFlags _autoPostBack;
		
		/// <summary>
		/// Event IDs run from 3 through 35 with no gaps, in the same order as the names in
		/// _namesLocal. IDs 0 to 2 are left to the base class, which is why NumberOfProperties adds
		/// 3. When inserting an event, give it the next free ID and put its name at the matching
		/// position in _namesLocal, then raise NumberOfPropertiesLocal. Otherwise a handler is
		/// stored under one event and emitted under another name.
		/// </summary>
		private const int MouseOverID = 3;
		private const int MouseOutID = 4;
		private const int MouseDownID = 5;
		private const int ScrollingID = 6;
		private const int ScrolledID = 7;
		private const int SelectedIndexChangingID = 8;
		private const int SelectedIndexChangedID = 9;
		private const int LoadedID = 10;
		private const int TabClosingID = 11;
		private const int TabClosedID = 12;
		private const int AjaxSubmittingID = 13;
		private const int AjaxSubmittedID = 14;
		private const int AjaxLoadedID = 15;
		private const int UrlSubmittingID = 16;
		private const int UrlSubmittedID = 17;
		private const int UrlLoadRequestID = 18;
		private const int UrlLoadedID = 19;
		private const int IndicatorShowID = 20;
		private const int IndicatorHideID = 21;
		private const int FocusID = 22;
		private const int BlurID = 23;
		private const int KeyDownID = 24;
		private const int ActiveTabChangeID = 25;
		private const int TabMovingStartID = 26;
		private const int TabMovingID = 27;
		private const int TabMovedID = 28;
		private const int TabMovingEndID = 29;
		/// <summary>
		/// PostBackAction ties this ID, not TabMovedID, to the TabMoved postback flag, so the
		/// server round trip happens only after the move animation has fully ended.
		/// </summary>
		private const int TabMovedEndID = 30;
		private const int TabAddingID = 31;
		private const int TabAddedID = 32;
		private const int TabAddAnimationEndedID = 33;
		private const int StartEditingID = 34;
		private const int EndEditingID = 35;

		/// <summary>
		/// Number of Client events. Used to calcuate number when ClientEvent is postback.
		/// </summary>
		private const int NumberOfPropertiesLocal = 33;

		/// <summary>
		/// Defines number of properties available which exposes tab client events.
		/// </summary>
		protected new const int NumberOfProperties = NumberOfPropertiesLocal + 3;

		#endregion //Events IDs

		#region Constructor

		/// <summary>
		/// The owner must be a WebTab because AutoPostBackFlags casts Owner to WebTab. The local
		/// names are registered after base construction, so the base names come first in the
		/// combined list.
		/// </summary>
		protected internal TabClientEvents( WebTab owner, bool trackViewState )
			: base( owner, trackViewState )
		{
            // The names are appended in array order, and each position must line up with its ID
            // constant above. A missing or reordered entry shifts every later event onto the wrong
            // client-side name.
            AddNames( _namesLocal );
		}

		#endregion //Constructor

		#region Client-Side Events

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the mouse enters the Tab.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_MouseOver")]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		[Editor( "Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof( UITypeEditor ) )]
		[ClientSideEventArguments( "sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabMouseEventArgs" )]
		[ SwitchToDesignView( true ) ]
		public String MouseOver
		{
			get
			{
				// Every getter and setter passes its ID constant to the base store. Copying a
				// property block without changing the constant makes two properties share one
				// slot.
				return GetProperty( MouseOverID );
			}
			set
			{
				SetProperty( MouseOverID, value );
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the mouse leaves the Tab.
		/// </summary>
		[LocalizedDescription( "LD_TabClientEvents_P_MouseOut" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		[Editor( "Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof( UITypeEditor ) )]
		[ClientSideEventArguments( "sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabMouseEventArgs" )]
		[ SwitchToDesignView( true ) ]
		public String MouseOut
		{
			get
			{
				return GetProperty( MouseOutID );
			}
			set
			{
				SetProperty( MouseOutID, value );
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when a mouse button is pressed over the Tab.
		/// </summary>
		[LocalizedDescription( "LD_TabClientEvents_P_MouseDown" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		[Editor( "Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof( UITypeEditor ) )]
		[ClientSideEventArguments( "sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabMouseEventArgs" )]
		[ SwitchToDesignView( true ) ]
		public String MouseDown
		{
			get
			{
				return GetProperty( MouseDownID );
			}
			set
			{
				SetProperty( MouseDownID, value );
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the <see cref="WebTab" /> scrolls in any direction.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_Scrolling")]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		[Editor( "Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof( UITypeEditor ) )]
		[ ClientSideEventArguments( "sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabScrollingEventArgs" ) ]
		[ SwitchToDesignView( true ) ]
		public String Scrolling
		{
			get
			{
				return GetProperty( ScrollingID );
			}
			set
			{
				SetProperty( ScrollingID, value );
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed after the <see cref="WebTab" /> has scrolled.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_Scrolled")]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		[Editor( "Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof( UITypeEditor ) )]
		[ ClientSideEventArguments( "sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabScrolledEventArgs" ) ]
		[ SwitchToDesignView( true ) ]
		public String Scrolled
		{
			get
			{
				return GetProperty( ScrolledID );
			}
			set
			{
				SetProperty( ScrolledID, value );
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed before the selected tab changes.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_SelectedIndexChanging")]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		[Editor( "Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof( UITypeEditor ) )]
		[ClientSideEventArguments( "sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabSelectedIndexChangingEventArgs" )]
		[ SwitchToDesignView( true ) ]
		public String SelectedIndexChanging
		{
			get
			{
				return GetProperty( SelectedIndexChangingID );
			}
			set
			{
				SetProperty( SelectedIndexChangingID, value );
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the tab is selected.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_SelectedIndexChanged")]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		[Editor( "Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof( UITypeEditor ) )]
		[ClientSideEventArguments( "sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemPostBackEventArgs" )]
		[ SwitchToDesignView( true ) ]
		public String SelectedIndexChanged
		{
			get
			{
				return GetProperty( SelectedIndexChangedID );
			}
			set
			{
				SetProperty( SelectedIndexChangedID, value );
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed after the Tab has been loaded and ready for manipulations through API.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_Loaded")]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		[Editor( "Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof( UITypeEditor ) )]
		[ClientSideEventArguments( "sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.EventArgs" )]
		[ SwitchToDesignView( true ) ]
		public String Loaded
		{
			get
			{
				return GetProperty( LoadedID );
			}
			set
			{
				SetProperty( LoadedID, value );
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the tab will be closed.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_TabClosing")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemCancelEventArgs")]
		[SwitchToDesignView(true)]
		public String TabClosing
		{
			get
			{
				return GetProperty(TabClosingID);
			}
			set
			{
				SetProperty(TabClosingID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the tab has been closed.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_TabClosed")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemPostBackEventArgs")]
		[SwitchToDesignView(true)]
		public String TabClosed
		{
			get
			{
				return GetProperty(TabClosedID);
			}
			set
			{
				SetProperty(TabClosedID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the Tab is AJAX submitting.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_AjaxSubmitting")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemCancelEventArgs")]
		[SwitchToDesignView(true)]
		public String AjaxSubmitting
		{
			get
			{
				return GetProperty(AjaxSubmittingID);
			}
			set
			{
				SetProperty(AjaxSubmittingID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the Tab is AJAX submitted.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_AjaxSubmitted")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab", 
			"eventArgs", "Infragistics.Web.UI.TabItemEventArgs")]
		[SwitchToDesignView(true)]
		public String AjaxSubmitted
		{
			get
			{
				return GetProperty(AjaxSubmittedID);
			}
			set
			{
				SetProperty(AjaxSubmittedID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the Tab loaded with AJAX.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_AjaxLoaded")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemEventArgs")]
		[SwitchToDesignView(true)]
		public String AjaxLoaded
		{
			get
			{
				return GetProperty(AjaxLoadedID);
			}
			set
			{
				SetProperty(AjaxLoadedID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the Tab loaded with the Url before the fectching of the new information.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_UrlSubmitting")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemCancelEventArgs")]
		[SwitchToDesignView(true)]
		public String UrlSubmitting
		{
			get
			{
				return GetProperty(UrlSubmittingID);
			}
			set
			{
				SetProperty(UrlSubmittingID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the Tab loaded with the Url after the fectching of the new information.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_UrlSubmitted")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemEventArgs")]
		[SwitchToDesignView(true)]
		public String UrlSubmitted
		{
			get
			{
				return GetProperty(UrlSubmittedID);
			}
			set
			{
				SetProperty(UrlSubmittedID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the Tab is about to load with Url when its already loaded.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_UrlLoadRequest")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemEventArgs")]
		[SwitchToDesignView(true)]
		public String UrlLoadRequest
		{
			get
			{
				return GetProperty(UrlLoadRequestID);
			}
			set
			{
				SetProperty(UrlLoadRequestID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the Tab loaded with the Url.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_UrlLoaded")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemEventArgs")]
		[SwitchToDesignView(true)]
		public String UrlLoaded
		{
			get
			{
				return GetProperty(UrlLoadedID);
			}
			set
			{
				SetProperty(UrlLoadedID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the Processing Indicator goes from hidden to visible. Default behavior can be cancelled.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_IndicatorShow")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemCancelEventArgs")]
		[SwitchToDesignView(true)]
		public String IndicatorShow
		{
			get
			{
				return GetProperty(IndicatorShowID);
			}
			set
			{
				SetProperty(IndicatorShowID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the Processing Indicator goes from visible to hidden. Default behavior can be cancelled.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_IndicatorHide")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemCancelEventArgs")]
		[SwitchToDesignView(true)]
		public String IndicatorHide
		{
			get
			{
				return GetProperty(IndicatorHideID);
			}
			set
			{
				SetProperty(IndicatorHideID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the WebTab gets the focus.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_Focus")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.EventArgs")]
		[SwitchToDesignView(true)]
		public String Focus
		{
			get
			{
				return GetProperty(FocusID);
			}
			set
			{
				SetProperty(FocusID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the WebTab lost the focus.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_Blur")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.EventArgs")]
		[SwitchToDesignView(true)]
		public String Blur
		{
			get
			{
				return GetProperty(BlurID);
			}
			set
			{
				SetProperty(BlurID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the keydown is happend when the tab has focus.
		/// </summary>
		[LocalizedDescription( "LD_TabClientEvents_P_KeyDown" )]
		[DefaultValue( "" )]
		[NotifyParentProperty( true )]
		[Editor( "Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof( UITypeEditor ) )]
		[ClientSideEventArguments( "sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemCancelEventArgs" )]
		[SwitchToDesignView( true )]
		public String KeyDown
		{
			get
			{
				return GetProperty( KeyDownID );
			}
			set
			{
				SetProperty( KeyDownID, value );
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the active tab is changing and the new active tab is about to be selected.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_ActiveTabChange")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemCancelEventArgs")]
		[SwitchToDesignView(true)]
		public String ActiveTabChange
		{
			get
			{
				return GetProperty(ActiveTabChangeID);
			}
			set
			{
				SetProperty(ActiveTabChangeID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the tab is in the process of moving to a new location.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_TabMovingStart")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabMovingEventArgs")]
		[SwitchToDesignView(true)]
		public String TabMovingStart
		{
			get
			{
				return GetProperty(TabMovingStartID);
			}
			set
			{
				SetProperty(TabMovingStartID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed before the tab to be moved, when the WebTab AllowTabMoving property is enabled and the tab could be moved with the drag and drop.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_TabMoving")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabMovingEventArgs")]
		[SwitchToDesignView(true)]
		public String TabMoving
		{
			get
			{
				return GetProperty(TabMovingID);
			}
			set
			{
				SetProperty(TabMovingID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the tab is already moved to a new location.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_TabMoved")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabMovedEventArgs")]
		[SwitchToDesignView(true)]
		public String TabMoved
		{
			get
			{
				return GetProperty(TabMovedID);
			}
			set
			{
				SetProperty(TabMovedID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed if the tab move animation is done, and the tab is about to reach its new destination location.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_TabMovingEnd")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabMovingEventArgs")]
		[SwitchToDesignView(true)]
		public String TabMovingEnd
		{
			get
			{
				return GetProperty(TabMovingEndID);
			}
			set
			{
				SetProperty(TabMovingEndID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the tab move animation has ended, and the old tab structure is completely changed by the new one, shown after the movement.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_TabMovedEnd")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemPostBackEventArgs")]
		[SwitchToDesignView(true)]
		public String TabMovedEnd
		{
			get
			{
				return GetProperty(TabMovedEndID);
			}
			set
			{
				SetProperty(TabMovedEndID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed right before the new tab is added and visible.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_TabAdding")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemCancelEventArgs")]
		[SwitchToDesignView(true)]
		public String TabAdding
		{
			get
			{
				return GetProperty(TabAddingID);
			}
			set
			{
				SetProperty(TabAddingID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be raised when new tab is added and visible.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_TabAdded")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemPostBackEventArgs")]
		[SwitchToDesignView(true)]
		public String TabAdded
		{
			get
			{
				return GetProperty(TabAddedID);
			}
			set
			{
				SetProperty(TabAddedID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed when the animation after the adding is completed.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_TabAddAnimationEnded")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemEventArgs")]
		[SwitchToDesignView(true)]
		public String TabAddAnimationEnded
		{
			get
			{
				return GetProperty( TabAddAnimationEndedID );
			}
			set
			{
				SetProperty( TabAddAnimationEndedID, value );
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed before the header edit control gets into edit mode.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_StartEditing")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemCancelEventArgs")]
		[SwitchToDesignView(true)]
		public String StartEditing
		{
			get
			{
				return GetProperty(StartEditingID);
			}
			set
			{
				SetProperty(StartEditingID, value);
			}
		}

		/// <summary>
		/// Specifies the JavaScript function that will be executed before the header edit control gets out of edit mode.
		/// </summary>
		[LocalizedDescription("LD_TabClientEvents_P_EndEditing")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ClientSideEventEditor, Infragistics4.Web.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(UITypeEditor))]
		[ClientSideEventArguments("sender", "Infragistics.Web.UI.WebTab",
			"eventArgs", "Infragistics.Web.UI.TabItemEndEditingEventArgs")]
		[SwitchToDesignView(true)]
		public String EndEditing
		{
			get
			{
				return GetProperty(EndEditingID);
			}
			set
			{
				SetProperty(EndEditingID, value);
			}
		}

		#endregion //Client-Side Events

		#region Private Properties

		/// <summary>
		/// Gets AutoPostBack flags for client-side events.
		/// </summary>
		private TabAutoPostBackFlags AutoPostBackFlags
		{
			get
			{
				// The owner's flags are read only once, here. If the owner later assigns a
				// different flags object, this instance keeps the one cached first.
				if( _autoPostBack == null )
				{
					// The hard cast throws InvalidCastException if Owner is not a WebTab. The
					// constructor's parameter type makes that case unreachable through this class.
					_autoPostBack = ((WebTab)Owner).AutoPostBackFlags;
				}
				return _autoPostBack;
			}
		}

		#endregion //Private Properties

		#region Private Methods
		/// <summary>
		/// Returns the AutoPostBack flag for the client event with the given index.
		/// </summary>
		/// <param name="indexOfClientEventName">Index of the client event.</param>
		/// <returns>The AutoPostBack flag of the event, or Off when the event does not post back.</returns>
		protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
		{
			// Only four events can cause a postback: SelectedIndexChanged, TabAdded, TabMovedEnd
			// and TabClosed. Every other ID, including the "-ing" events and the base IDs 0 to 2,
			// returns Off, so the client never posts back for them whatever their handlers do. The
			// flags object is touched only for these four IDs, so the lazy read in
			// AutoPostBackFlags is triggered only when one of them is asked about.
			switch(indexOfClientEventName)
			{
				case SelectedIndexChangedID:
					return AutoPostBackFlags.SelectedIndexChanged;
				case TabAddedID:
					return AutoPostBackFlags.TabAdded;
				// TabMovedEnd rather than TabMoved drives the TabMoved flag. TabMoved fires while
				// the tab structure is still changing, and TabMovedEnd fires once the new layout
				// is shown.
				case TabMovedEndID:
					return AutoPostBackFlags.TabMoved;
				case TabClosedID:
					return AutoPostBackFlags.TabClosed;
				// Off means the client-side handler, if any, runs without a round trip to the
				// server.
				default: return AutoPostBackFlag.Off;
			}
		}
		#endregion //Private Methods

		#region Internal Members

		/// <summary>
		/// Exactly 33 entries, equal to NumberOfPropertiesLocal and to the count of IDs 3 through
		/// 35. The first name pairs with ID 3 and the last with ID 35. Each string must match the
		/// public property name it stands for, because the same text names the event on the client.
		/// </summary>
		private static string[] _namesLocal = new string[] {
			 "MouseOver", "MouseOut", "MouseDown", "Scrolling",
			"Scrolled", "SelectedIndexChanging", "SelectedIndexChanged",
			"Loaded", "TabClosing", "TabClosed", "AjaxSubmitting",
			"AjaxSubmitted", "AjaxLoaded", "UrlSubmitting", "UrlSubmitted",
			"UrlLoadRequest", "UrlLoaded", "IndicatorShow", "IndicatorHide",
			"Focus", "Blur", "KeyDown", "ActiveTabChange",
			"TabMovingStart", "TabMoving", "TabMoved", "TabMovingEnd",
			"TabMovedEnd", "TabAdding", "TabAdded", "TabAddAnimationEnded",
			"StartEditing", "EndEditing"};
		#endregion //Internal Members
	}
}
