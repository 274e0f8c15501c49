using System;
using System.ComponentModel;
using System.Web;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DisplayControls
{
	/// <summary>
	/// Holds the names of page script functions to call for player events. Each property stores its
	/// handler name under a fixed numeric slot.
	/// </summary>
	public class VideoPlayerClientEvents : ClientControlClientEventsBase
	{	
		#region Member Variables
			
		/// <summary>
		/// Each ID is the slot index of its handler. It must match the position of the same name in
		/// _namesLocal, which is passed to AddNames. Reordering one list without the other would
		/// connect handlers to the wrong events.
		/// </summary>
		private const int EndedID = 0; 
		private const int PlayingID = 1; 
		private const int PausedID = 2; 
		private const int BufferingID = 3; 
		private const int ProgressID = 4; 
		private const int WaitingID = 5; 
		private const int BookmarkHitID = 6; 
		private const int BookmarkClickID = 7; 
		private const int EnterFullScreenID = 8; 
		private const int ExitFullScreenID = 9;
        private const int RelatedVideoClickID = 10; 
        private const int BannerVisibleID = 11; 
        private const int BannerHiddenID = 12; 
        private const int BannerClickID = 13; 
		private const int BrowserNotSupportedID = 14; 
		/// <summary>
		/// The count of local event slots, one for each ID from 0 through 14 and one for each entry
		/// in _namesLocal.
		/// </summary>
		private const int NumberOfPropertiesLocal = 15;

		private WebVideoPlayer _videoPlayer;
		
		#endregion Member Variables


		#region Properties
			
		#region Public
			
		#region Events
			
		/// <summary>
		/// Event triggered when playback stops when end is reached.
		/// <para></para>
		/// This event exposes the following parameters:
		/// <para></para>
		/// <paramref name="eventArgs"/> of type <see cref="jQuery_Event"/>  
		/// <para></para>
		/// <paramref name="infoObject"/> of type <see cref="System.Object"/>  
		/// an object containing additional data.
		/// </summary>
		[LocalizedDescription("LD_E_VP_Ended")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
		public string Ended
		{ 
			get
			{ 
				return this.GetProperty(EndedID);
			} 
			set
			{ 
				this.SetProperty(EndedID, value);
			} 
		}

		/// <summary>
		/// Event triggered when playback starts or resumes.
		/// <para></para>
		/// This event exposes the following parameters:
		/// <para></para>
		/// <paramref name="eventArgs"/> of type <see cref="jQuery_Event"/>  
		/// <para></para>
		/// <paramref name="infoObject"/> of type <see cref="System.Object"/>  
		/// an object containing additional data.
		/// </summary>
		[LocalizedDescription("LD_E_VP_Playing")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
		public string Playing
		{ 
			get
			{ 
				return this.GetProperty(PlayingID);
			} 
			set
			{ 
				this.SetProperty(PlayingID, value);
			} 
		}

		/// <summary>
		/// Event triggered when playback is paused.
		/// <para></para>
		/// This event exposes the following parameters:
		/// <para></para>
		/// <paramref name="eventArgs"/> of type <see cref="jQuery_Event"/>  
		/// <para></para>
		/// <paramref name="infoObject"/> of type <see cref="System.Object"/>  
		/// an object containing additional data.
		/// </summary>
		[LocalizedDescription("LD_E_VP_Paused")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
		public string Paused
		{ 
			get
			{ 
				return this.GetProperty(PausedID);
			} 
			set
			{ 
				this.SetProperty(PausedID, value);
			} 
		}

		/// <summary>
		/// Event triggered when buffering of content occurs.
		/// <para></para>
		/// This event exposes the following parameters:
		/// <para></para>
		/// <paramref name="eventArgs"/> of type <see cref="jQuery_Event"/>  
		/// <para></para>
		/// <paramref name="infoObject"/> of type <see cref="System.Object"/>  
		/// an object containing additional data.
		/// </summary>
		[LocalizedDescription("LD_E_VP_Buffering")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
		public string Buffering
		{ 
			get
			{ 
				return this.GetProperty(BufferingID);
			} 
			set
			{ 
				this.SetProperty(BufferingID, value);
			} 
		}

		/// <summary>
		/// Event triggered at regular intervals while media gets loaded, no matter if pre-loaded or not.
		/// <para></para>
		/// This event exposes the following parameters:
		/// <para></para>
		/// <paramref name="eventArgs"/> of type <see cref="jQuery_Event"/>  
		/// <para></para>
		/// <paramref name="infoObject"/> of type <see cref="System.Object"/>  
		/// an object containing additional data.
		/// </summary>
		[LocalizedDescription("LD_E_VP_Progress")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
		public string Progress
		{ 
			get
			{ 
				return this.GetProperty(ProgressID);
			} 
			set
			{ 
				this.SetProperty(ProgressID, value);
			} 
		}

		/// <summary>
		/// Event is triggered if playback has to be stopped because the next frame is not ready yet.
		/// <para></para>
		/// This event exposes the following parameters:
		/// <para></para>
		/// <paramref name="eventArgs"/> of type <see cref="jQuery_Event"/>  
		/// <para></para>
		/// <paramref name="infoObject"/> of type <see cref="System.Object"/>  
		/// an object containing additional data.
		/// </summary>
		[LocalizedDescription("LD_E_VP_Waiting")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
		public string Waiting
		{ 
			get
			{ 
				return this.GetProperty(WaitingID);
			} 
			set
			{ 
				this.SetProperty(WaitingID, value);
			} 
		}

		/// <summary>
		/// Event triggered when a bookmark is hit the first time during the playback.
		/// <para></para>
		/// This event exposes the following parameters:
		/// <para></para>
		/// <paramref name="eventArgs"/> of type <see cref="jQuery_Event"/>  
		/// <para></para>
		/// <paramref name="infoObject"/> of type <see cref="System.Object"/>  
		/// an object containing additional data.
		/// </summary>
		[LocalizedDescription("LD_E_VP_BookmarkHit")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
		public string BookmarkHit
		{ 
			get
			{ 
				return this.GetProperty(BookmarkHitID);
			} 
			set
			{ 
				this.SetProperty(BookmarkHitID, value);
			} 
		}

		/// <summary>
		/// Event triggered on click of a bookmark.
		/// <para></para>
		/// This event exposes the following parameters:
		/// <para></para>
		/// <paramref name="eventArgs"/> of type <see cref="jQuery_Event"/>  
		/// <para></para>
		/// <paramref name="infoObject"/> of type <see cref="System.Object"/>  
		/// an object containing additional data.
		/// </summary>
		[LocalizedDescription("LD_E_VP_BookmarkClick")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
		public string BookmarkClick
		{ 
			get
			{ 
				return this.GetProperty(BookmarkClickID);
			} 
			set
			{ 
				this.SetProperty(BookmarkClickID, value);
			} 
		}

		/// <summary>
		/// Event triggered when the player activates the full screen playback mode.
		/// <para></para>
		/// This event exposes the following parameters:
		/// <para></para>
		/// <paramref name="eventArgs"/> of type <see cref="jQuery_Event"/>  
		/// <para></para>
		/// <paramref name="infoObject"/> of type <see cref="System.Object"/>  
		/// an object containing additional data.
		/// </summary>
		[LocalizedDescription("LD_E_VP_EnterFullScreen")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
		public string EnterFullScreen
		{ 
			get
			{ 
				return this.GetProperty(EnterFullScreenID);
			} 
			set
			{ 
				this.SetProperty(EnterFullScreenID, value);
			} 
		}

		/// <summary>
		/// Event triggered when the player exits the full screen playback mode.
		/// <para></para>
		/// This event exposes the following parameters:
		/// <para></para>
		/// <paramref name="eventArgs"/> of type <see cref="jQuery_Event"/>  
		/// <para></para>
		/// <paramref name="infoObject"/> of type <see cref="System.Object"/>  
		/// an object containing additional data.
		/// </summary>
		[LocalizedDescription("LD_E_VP_ExitFullScreen")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
		public string ExitFullScreen
		{ 
			get
			{ 
				return this.GetProperty(ExitFullScreenID);
			} 
			set
			{ 
				this.SetProperty(ExitFullScreenID, value);
			} 
		}

        /// <summary>
        /// Event triggered on click of a related video.
        /// <para></para>
        /// This event exposes the following parameters:
        /// <para></para>
        /// <paramref name="eventArgs"/> of type <see cref="jQuery_Event"/>  
        /// <para></para>
        /// <paramref name="infoObject"/> of type <see cref="System.Object"/>  
        /// an object containing additional data.
        /// </summary>
        [LocalizedDescription("LD_E_VP_RelatedVideoClick")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
        public string RelatedVideoClick
        {
            get
            {
                return this.GetProperty(RelatedVideoClickID);
            }
            set
            {
                this.SetProperty(RelatedVideoClickID, value);
            }
        }

        /// <summary>
        /// Event triggered when the banner becomes visible.
        /// <para></para>
        /// This event exposes the following parameters:
        /// <para></para>
        /// <paramref name="eventArgs"/> of type <see cref="jQuery_Event"/>  
        /// <para></para>
        /// <paramref name="infoObject"/> of type <see cref="System.Object"/>  
        /// an object containing additional data.
        /// </summary>
        [LocalizedDescription("LD_E_VP_BannerVisible")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
        public string BannerVisible
        {
            get
            {
                return this.GetProperty(BannerVisibleID);
            }
            set
            {
                this.SetProperty(BannerVisibleID, value);
            }
        }

        /// <summary>
        /// Event triggered when the banner becomes hidden.
        /// <para></para>
        /// This event exposes the following parameters:
        /// <para></para>
        /// <paramref name="eventArgs"/> of type <see cref="jQuery_Event"/>  
        /// <para></para>
        /// <paramref name="infoObject"/> of type <see cref="System.Object"/>  
        /// an object containing additional data.
        /// </summary>
        [LocalizedDescription("LD_E_VP_BannerHidden")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
        public string BannerHidden
        {
            get
            {
                return this.GetProperty(BannerHiddenID);
            }
            set
            {
                this.SetProperty(BannerHiddenID, value);
            }
        }

        /// <summary>
        /// Event triggered on banner click.
        /// <para></para>
        /// This event exposes the following parameters:
        /// <para></para>
        /// <paramref name="sender"/> of type <see cref="Infragistics.Web.UI.ControlMain"/>  
        /// <para></para>
        /// <paramref name="eventArgs"/> of type <see cref="Infragistics.Web.UI.EventArgs"/>  
        /// an object containing additional data.
        /// </summary>
        [LocalizedDescription("LD_E_VP_BannerClick")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [SwitchToDesignView(true)]
        [ClientSideEventArguments("sender", "Infragistics.Web.UI.ControlMain", "eventArgs", "Infragistics.Web.UI.EventArgs")]
        public string BannerClick
        {
            get
            {
                return this.GetProperty(BannerClickID);
            }
            set
            {
                this.SetProperty(BannerClickID, value);
            }
        }

		/// <summary>
		/// Event triggered on the player if the browser which is used on the client does not support video/audio HTML5 controls. One use case for it is at the same time to forward the end-user to a site
		/// which is supporting the used browser.
		/// <para></para>
		/// This event exposes the following parameters:
		/// <para></para>
		/// <paramref name="eventArgs"/> of type <see cref="jQuery_Event"/>  
		/// <para></para>
		/// <paramref name="infoObject"/> of type <see cref="System.Object"/>  
		/// an object containing additional data.
		/// </summary>
		[LocalizedDescription("LD_E_VP_BrowserNotSupported")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.jQuery.Design.ClientSideEventEditor, Infragistics4.Web.jQuery.Design.v16.1, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[SwitchToDesignView(true)]
		[ClientSideEventArguments("eventArgs", "jQuery.Event", "infoObject", "object")]
		public string BrowserNotSupported
		{ 
			get
			{ 
				return this.GetProperty(BrowserNotSupportedID);
			} 
			set
			{ 
				this.SetProperty(BrowserNotSupportedID, value);
			} 
		}
			
		#endregion //Events
			
		#endregion //Public
			
		#endregion //Properties
		
		#region Member Variables

		/// <summary>
		/// The order here must follow the ID constants above: index 0 is Ended, and so on through
		/// index 14, BrowserNotSupported.
		/// </summary>
		private static string[] _namesLocal = {
			"Ended", 
			"Playing", 
			"Paused", 
			"Buffering", 
			"Progress", 
			"Waiting", 
			"BookmarkHit", 
			"BookmarkClick", 
			"EnterFullScreen", 
			"ExitFullScreen",
            "RelatedVideoClick",
            "BannerVisible",
            "BannerHidden",
            "BannerClick",
			"BrowserNotSupported"
		};
		#endregion

		#region Constructor
			
		public VideoPlayerClientEvents(WebVideoPlayer owner, bool trackViewState) : base(owner, trackViewState)
		{
            // The names are registered before any property is read or written, so every slot ID
            // has a matching event name.
            AddNames(_namesLocal);
            _videoPlayer = owner;
		}
			
		#endregion
	}
}
