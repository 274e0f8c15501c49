using System;
using System.ComponentModel;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Drawing;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DisplayControls
{
	/// <summary>
	/// 
	/// The igVideoPlayer control gives you a fully client side stylable skin-able video player that is interactive and responds to user events. 
	/// 
	/// The player can accept multiple sources but make use of only one at a time depending on the capability of the browser.
	/// 
	/// The client side rendering of the control can be accessed through JavaScript in order to set / modify any needed parameters.
	/// 
	/// In addition to the sources, the player can be given bookmarks, banners and a list of related videos.
	/// 
	/// Commercial advertisements can also be added to the player.
	/// </summary>
	[ParseChildren(true), PersistChildren(false)]
    [ToolboxBitmap(typeof(WebVideoPlayer), "WebVideoPlayer.png")]
    [System.ComponentModel.Designer("Infragistics.Web.UI.jQuery.Design.WebVideoPlayerDesigner,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [Infragistics.Web.UI.Framework.UltraLicenseAttribute( "WebVideoPlayer" )]
    [System.ComponentModel.LicenseProvider( typeof( Infragistics.Web.UI.Framework.UltraLicenseProvider ) )]
	public class WebVideoPlayer : Infragistics.Web.UI.Framework.ClientControlMain
	{
		#region Private Member Variables
		private VideoPlayerSourceCollection _sources;
		private VideoPlayerBookmarkCollection _bookmarks;
		private VideoPlayerBannerCollection _banners;
		private VideoPlayerCommercials _commercials;
		private VideoPlayerRelatedVideoCollection _relatedVideos;
		#endregion //Private Member Variables

		#region Constants
        /// <summary>
        /// These short keys name each property's stored value. Reusing a key across two properties
        /// would make them share one value.
        /// </summary>
        private string WIDTH_PROP = "vp0";
        private string HEIGHT_PROP = "vp1";
        private string POSTERURL_PROP = "vp2";
        private string PRELOAD_PROP = "vp3";
        private string AUTOPLAY_PROP = "vp4";
        private string AUTOHIDE_PROP = "vp5";		
        private string VOLUME_AUTO_HIDE_DELAY_PROP = "vp6";
        private string LOOP_PROP = "vp7";		
        private string FULLSCREEN_PROP = "vp9";
        private string PROGRESS_LABEL_FORMAT = "vp10";		
        private string BROWSERCONTROLS_PROP = "vpa";
        private string MUTED_PROP = "vpb";
        private string VOLUME_PROP = "vpc";
		private string SHOWSEEKTIME_PROP = "vpd";
		private string TITLE_PROP = "vpe";
		private readonly string PROGRESS_LABEL_DEFAULT = "${currentTime} / ${duration}";
		#endregion

		#region Public Properties
		#region Data Properties

		#region Height
		/// <summary>
		/// Height of the video.
		/// </summary>
		[DefaultValue(typeof(Unit), ""),
            LocalizedCategory("LC_Layout"),
            LocalizedDescription("LD_P_VP_VB_Height"),
		WidgetOption()]
		public override Unit Height
		{
			get
			{
				return GetValue<Unit>(this.HEIGHT_PROP, Unit.Empty);
			}
			set
			{
				SetValue(HEIGHT_PROP, value);
			}
		}
		#endregion //Height
		#region Width
		/// <summary>
		/// Width of the video being displayed.
		/// </summary>
		[DefaultValue(typeof(Unit), ""),
            LocalizedCategory("LC_Layout"),
            LocalizedDescription("LD_P_VP_VB_Width"),
		WidgetOption()]
		public override Unit Width
		{
			get
			{
				return GetValue<Unit>(this.WIDTH_PROP, Unit.Empty);
			}
			set
			{
				SetValue(WIDTH_PROP, value);
			}
		}
		#endregion //Width
		#region PosterUrl
		/// <summary>
		/// 
		/// The PosterURL is the image that is used to "cover" the video before users start playing it.
		/// 
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_P_VP_PosterUrl"),
		WidgetOption,
		Editor("Infragistics.Web.UI.jQuery.Design.LinkUrlEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string PosterUrl
		{
			get
			{
				return GetValue<string>(this.POSTERURL_PROP, "");
			}
			set
			{
				SetValue(POSTERURL_PROP, value);
			}
		}
		#endregion //PosterUrl
		#region Preload
		/// <summary>
		/// A flag that determines if the player preconnects and starts loads the video source into memory.
		/// This is set to false by default.
		/// </summary>
		[DefaultValue(false),
            LocalizedCategory("LC_Behavior"),
            LocalizedDescription("LD_P_VP_Preload"),
		WidgetOption()]
		public bool Preload
		{
			get
			{
				return GetValue<bool>(this.PRELOAD_PROP, false);
			}
			set
			{
				SetValue(PRELOAD_PROP, value);
			}
		}
		#endregion //Preload
		#region Autoplay
		/// <summary>
		/// when set to true, the control will start playing the first source immediately after the page is completely loaded.
		/// </summary>
		[DefaultValue(false),
            LocalizedCategory("LC_Behavior"),
            LocalizedDescription("LD_P_VP_AutoPlay"),
		WidgetOption("autoplay")]
		public bool AutoPlay
		{
			get
			{
				return GetValue<bool>(this.AUTOPLAY_PROP, false);
			}
			set
			{
				SetValue(AUTOPLAY_PROP, value);
			}
		}
		#endregion //Autoplay
		#region Autohide
		/// <summary>
		/// If set to true, the control will automatically hide the control bar if idle.
		/// </summary>
		[DefaultValue(true),
            LocalizedCategory("LC_Behavior"),
            LocalizedDescription("LD_P_VP_AutoHide"),
		WidgetOption("autohide")]
		public bool AutoHide
		{
			get
			{
				return GetValue<bool>(this.AUTOHIDE_PROP, true);
			}
			set
			{
				SetValue(AUTOHIDE_PROP, value);
			}
		}
		#endregion //Autohide
		#region Loop
		/// <summary>
		/// Determines if the video should loop back to the start and keep playing or stop after iterating over its source once.
		/// </summary>
		[DefaultValue(false),
            LocalizedCategory("LC_Behavior"),
            LocalizedDescription("LD_P_VP_Loop"),
		WidgetOption()]
		public bool Loop
		{
			get
			{
				return GetValue<bool>(this.LOOP_PROP, false);
			}
			set
			{
				SetValue(LOOP_PROP, value);
			}
		}
		#endregion // Loop
		#region FullScreen
		/// <summary>
		/// This is a flag used to determine if the control has the ability to go fullscreen by itself. By default the player is set for "inline" play.
		/// </summary>
		[DefaultValue(false),
            LocalizedCategory("LC_Behavior"),
            LocalizedDescription("LD_P_VP_FullScreen"),
		WidgetOption("fullscreen")]
		public bool FullScreen
		{
			get
			{
				return GetValue<bool>(this.FULLSCREEN_PROP, false);
			}
			set
			{
				SetValue(FULLSCREEN_PROP, value);
			}
		}
		#endregion //Fullscreen
		#region Browser Controls
		/// <summary>
		/// Determines whether the browser's built in player controls are used instead of the custom player controls.
		/// </summary>
		[DefaultValue(false),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_P_VP_BrowserControls"),
		WidgetOption()]
		public bool BrowserControls
		{
			get
			{
				return this.GetValue<bool>(this.BROWSERCONTROLS_PROP, false);
			}
			set
			{
				this.SetValue(BROWSERCONTROLS_PROP, value);
			}
		}
		#endregion //BrowserControls
		#region Muted and Volume
		/// <summary>
		/// Mute video's audio - false by default. Use this option to mute volume
		/// </summary>
		[DefaultValue(false),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_P_VP_Muted"),
		WidgetOption]
		public bool Muted
		{
			get
			{
				return GetValue<bool>(this.MUTED_PROP, false);
			}
			set
			{
				SetValue(MUTED_PROP, value);
			}
		}
		/// <summary>
		/// Gets or sets the player's volume
		/// </summary>
		[DefaultValue(.5),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_P_VP_Volume"),
		WidgetOption]
		public double Volume
		{
			get
			{
				return GetValue<double>(this.VOLUME_PROP, 0.5);
			}
			set
			{
				// Out-of-range values are clamped to 0..1 rather than rejected. For example, 1.5
				// is stored as 1 and -0.2 as 0. NaN passes both checks unchanged.
				double d = value;
				if(d < 0) d = 0;
				if(d > 1) d = 1;
				SetValue(VOLUME_PROP, d);
			}
		}
		[DefaultValue(true),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_P_VP_ShowSeekTime"),
		WidgetOption]
		public bool ShowSeekTime
		{
			get
			{
				return GetValue<bool>(this.SHOWSEEKTIME_PROP, true);
			}
			set
			{
				SetValue(this.SHOWSEEKTIME_PROP, value);
			}
		}
		[DefaultValue(""),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_P_VP_Title"),
		WidgetOption]
		public string Title
		{
			get
			{
				return GetValue<string>(this.TITLE_PROP, "");
			}
			set
			{
				SetValue(this.TITLE_PROP, value);
			}
		}
		#endregion //Muted and Volume
		#region VolumeAutohideDelay
		/// <summary>
		/// The delay for hiding the volume control.
		/// </summary>
		[DefaultValue(1000),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_P_VP_VolumeAutohideDelay"),
		WidgetOption]
		public int VolumeAutohideDelay
		{
			get
			{
				return GetValue<int>(this.VOLUME_AUTO_HIDE_DELAY_PROP, 1000);
			}
			set
			{
				SetValue(VOLUME_AUTO_HIDE_DELAY_PROP, value);
			}
		}
		#endregion //VolumeAutohideDelay
		#region Sources
        /// <summary>
        /// A collection of VideoPlayerSource objects. Each source consists of a url to the media as well as the mime type. 
        /// </summary>
        [LocalizedCategory("LC_Data"),
            LocalizedDescription("LD_P_VP_Sources"),
		PersistenceMode(PersistenceMode.InnerProperty),
		Editor("Infragistics.Web.UI.jQuery.Design.VideoSourcesItemCollectionEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public VideoPlayerSourceCollection Sources
		{
			get
			{
				if (_sources == null)
				{
					_sources = new VideoPlayerSourceCollection();
					// A collection created after tracking has begun must start tracking itself.
					// Otherwise changes made now would be missing from its saved view state.
					if (IsTrackingViewState)
					{
						((IStateManager)_sources).TrackViewState();
					}
				}
				return _sources;
			}
		}
		#endregion //Sources

		#region ProgressLabelFormat
		/// <summary>
		/// The format of the progress label shown by the player.
		/// </summary>
		[NotifyParentProperty(true),
		LocalizedDescription("LD_P_VP_PL_ProgressLabelFromat"),
		DefaultValue("${currentTime} / ${duration}")]
		public string ProgressLabelFormat
		{
			get
			{
				return GetValue<string>(this.PROGRESS_LABEL_FORMAT, this.PROGRESS_LABEL_DEFAULT);
			}
			set
			{
				SetValue(PROGRESS_LABEL_FORMAT, value);
			}
		} 
		#endregion // ProgressLabelFormat

		#region Bookmarks
        /// <summary>
        /// A collection of bookmark objects that point to a specific time reference in the movie.
        /// </summary>
		[LocalizedCategory("LC_Behavior"),
            LocalizedDescription("LD_P_VP_Bookmarks"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Editor("Infragistics.Web.UI.jQuery.Design.BookmarkItemCollectionEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public VideoPlayerBookmarkCollection Bookmarks
		{
			get
			{
				if (_bookmarks == null)
				{
					_bookmarks = new VideoPlayerBookmarkCollection();
					if (IsTrackingViewState)
					{
						((IStateManager)_bookmarks).TrackViewState();
					}
				}
				return _bookmarks;
			}
		}
		#endregion //Bookmarks
        #region Banners
        /// <summary>
        /// A collection of banner objects that can be shown or hidden based on the currenttime of the movie.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_P_VP_Banner"),
		Editor("Infragistics.Web.UI.jQuery.Design.BannerItemCollectionEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public VideoPlayerBannerCollection Banners
		{
			get
			{
				if (_banners == null)
				{
					_banners = new VideoPlayerBannerCollection();
					if (IsTrackingViewState)
					{
						((IStateManager)_banners).TrackViewState();
					}
				}
				return _banners;
			}
		}
        #endregion //Banner
        #region Commercials
        /// <summary>
        /// The commercials of the player, which can either stop the video from playing (Linear) or play alongside it (Non-Linear)
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter)),
        PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_P_VP_Commercials")]
		public VideoPlayerCommercials Commercials
		{
			get
			{
				if (_commercials == null)
				{
                    _commercials = new VideoPlayerCommercials();
                    // The commercials object gets a reference to this control before tracking
                    // begins, so it can reach its owner.
                    _commercials.Control = this;
					if (IsTrackingViewState)
					{
						((IStateManager)_commercials).TrackViewState();
					}
				}

				return _commercials;
			}
		}
		#endregion //Commercials
        #region RelatedVideos
        /// <summary>
        /// A collection of related videos shown by the player.
        /// </summary>
        [LocalizedCategory("LC_Behavior"),
            LocalizedDescription("LD_P_VP_RelatedVideos"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Editor("Infragistics.Web.UI.jQuery.Design.RelatedVideoItemCollectionEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public VideoPlayerRelatedVideoCollection RelatedVideos
		{
			get
			{
				if (_relatedVideos == null)
				{
					_relatedVideos = new VideoPlayerRelatedVideoCollection();
					if (IsTrackingViewState)
					{
						((IStateManager)this._relatedVideos).TrackViewState();
					}
				}
				return _relatedVideos;
			}
		}
        #endregion //RelatedVideos
		#region ClientEvents
        /// <summary>
        /// The client side events that are supported by the video player.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_ClientEvents")]
		public VideoPlayerClientEvents ClientEvents
		{
			// The events object is created through CreateClientEvents, which returns a
			// VideoPlayerClientEvents, so this cast holds.
			get { return (VideoPlayerClientEvents)GetClientEventsObject(); }
		}

		protected override Infragistics.Web.UI.Framework.ClientControlClientEventsBase CreateClientEvents()
		{
			return new VideoPlayerClientEvents(this, this.IsTrackingViewState); 
		}
		#endregion //ClientEvents

		#endregion // Data Properties
		#endregion // Public Properties
		#region Internal Properties

		// Gets the WidgetName associated with the Control
		internal protected override string WidgetName
		{
			get { return "igVideoPlayer"; }
		}

        // Design time image
        protected override string DesignTimeImgSrc
        {
            get
            {
                // The resource name is looked up from the localized string table and resolved
                // against this control's assembly type.
                return Page.ClientScript.GetWebResourceUrl(
                    this.GetType()
                    ,SR.GetString("LD_VP_DesignTimeUrl"));
            }
        }

		#endregion // Internal Properties
		#region Methods

		#region Options
		/// <summary>
		/// Serializes custom control properties to client side JSON object.  It gets called in the ClientControlMain
		/// </summary>
		/// <returns>The return result is concatenated along with the base class options.</returns>
		protected override string WriteOptions()
		{
			string strOptions = base.WriteOptions();

			// Reading Sources here creates the collection if needed, unlike the null checks used
			// for the collections below.
			if (Sources.Count > 0)
			{
				if (strOptions.Length > 0)
				{
					// A comma is added only when earlier options exist, so the result never starts
					// with a separator.
					strOptions += ",";
				}

				strOptions += "sources:" + ((IJQueryOption)Sources).ToOption();
			}


            // The default format is not written out, so the client widget falls back to its own
            // default. The value is emitted as a quoted, JavaScript-escaped string.
            if (!string.IsNullOrEmpty(this.ProgressLabelFormat) && this.ProgressLabelFormat != PROGRESS_LABEL_DEFAULT)
            {
                if (strOptions.Length > 0)
                {
                    strOptions += ",";
                }

                strOptions += "progressLabelFormat:" + System.Web.HttpUtility.JavaScriptStringEncode(ProgressLabelFormat, true);
            }
            //if the collections were not created, skip the following sections.
            if (_bookmarks != null)
            {
                if (Bookmarks.Count > 0)
                {
                    if (strOptions.Length > 0)
                    {
                        strOptions += ",";
                    }
                    strOptions += "bookmarks:" + ((IJQueryOption)Bookmarks).ToOption();
                }
            }
            if (_banners != null)
            {
                if (Banners.Count > 0)
                {
                    if (strOptions.Length > 0)
                    {
                        strOptions += ",";
                    }

                    strOptions += "banners:" + ((IJQueryOption)Banners).ToOption();
                }
            }
            if (_relatedVideos != null)
            {
                if (RelatedVideos.Count > 0)
                {
                    if (strOptions.Length > 0)
                    {
                        strOptions += ",";
                    }

                    strOptions += "relatedVideos:" + ((IJQueryOption)RelatedVideos).ToOption();
                }
            }

            if (_commercials != null)
            {

                // Commercials produce their own complete "name:value" fragment, not just a value.
                // An empty result adds nothing.
                string strCommercials = (_commercials as IJQueryOption).ToOption();
                if (strCommercials != string.Empty)
                {
                    if (strOptions.Length > 0)
                    {
                        strOptions += ",";
                    }
                    strOptions += strCommercials;
                }
            }

			return strOptions;
			
		}

  #endregion //Options

		#region View State

		/// <summary>
		/// The slot order here must match LoadViewState: base, bookmarks, banners, sources,
		/// commercials, related videos. Uncreated collections save null to keep every index in
		/// place.
		/// </summary>
		protected override object SaveViewState()
		{
			System.Collections.ArrayList state = new System.Collections.ArrayList() {
                base.SaveViewState()
			};

			state.Add(_bookmarks != null ? ((IStateManager)_bookmarks).SaveViewState() : null);
			state.Add(_banners != null ? ((IStateManager)_banners).SaveViewState() : null);
			state.Add(_sources != null ? ((IStateManager)_sources).SaveViewState() : null);
			state.Add(_commercials != null ? ((IStateManager)_commercials).SaveViewState() : null);
			state.Add(_relatedVideos != null ? ((IStateManager)_relatedVideos).SaveViewState() : null);

			return state;

		}

		protected override void LoadViewState(object savedState)
		{
			// This assumes the six-slot ArrayList written by SaveViewState. A null or differently
			// shaped state would fail here.
			System.Collections.ArrayList savedData = (System.Collections.ArrayList)savedState;

			base.LoadViewState(savedData[0]);

			// Going through the properties creates each collection on demand, and only when saved
			// state exists for it.
			if (savedData[1] != null)
			{
				((IStateManager)Bookmarks).LoadViewState(savedData[1]);
			}
			if (savedData[2] != null)
			{
				((IStateManager)Banners).LoadViewState(savedData[2]);
			}
			if (savedData[3] != null)
			{
				((IStateManager)Sources).LoadViewState(savedData[3]);
			}
			if (savedData[4] != null)
			{
				((IStateManager)Commercials).LoadViewState(savedData[4]);
			}
			if (savedData[5] != null)
			{
				((IStateManager)RelatedVideos).LoadViewState(savedData[5]);
			}
		}

		/// <summary>
		/// Only collections that already exist are told to track. Ones created later start tracking
		/// in their property getters.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();

			if (_bookmarks != null)
			{
				((IStateManager)_bookmarks).TrackViewState();
			}
			if (_banners != null)
			{
				((IStateManager)_banners).TrackViewState();
			}
			if (_sources != null)
			{
				((IStateManager)_sources).TrackViewState();
			}

			if (_commercials != null)
			{
				((IStateManager)_commercials).TrackViewState();
			}
			if (_relatedVideos != null)
			{
				((IStateManager)_relatedVideos).TrackViewState();
			}
		}

    #endregion //View State

		#endregion // Methods
	}
}
