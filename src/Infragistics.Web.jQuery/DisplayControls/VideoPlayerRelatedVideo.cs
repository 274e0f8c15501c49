using System;
using System.CodeDom;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ComponentModel = System.ComponentModel;
using System.Web.UI.Design;
using DesignUITypeEditor = System.Drawing.Design.UITypeEditor;
using Infragistics.Web.UI.Framework;
using Infragistics.Shared;

namespace Infragistics.Web.UI.DisplayControls
{
	/// <summary>
	/// Represents a related video in <see cref="WebVideoPlayer.RelatedVideos"/>
	/// </summary>
	public class VideoPlayerRelatedVideo : ClientObjectBase
	{
		#region Constructor
		public VideoPlayerRelatedVideo()
		{

		}
		#endregion // Constructor

		#region Properties

		#region Public Properties

		#region ImageUrl

		/// <summary>
		/// Short view-state key; changing it loses values saved by earlier postbacks.
		/// </summary>
		private string IMAGE_URL_PROP = "vrv0";

		/// <summary>
		/// Gets/sets the path to the image file to show as a thumbnail in the <see cref="WebVideoPlayer"/>. <!-- If set to null or a blank string, no image showing -->
		/// </summary>
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue("")]
		[ComponentModel.Editor("Infragistics.Web.UI.jQuery.Design.VideoPlayerImageUrlEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedDescription("LD_P_VP_VRV_ImageUrl")]
		public string ImageUrl
		{
			get
			{
				return GetValue(IMAGE_URL_PROP, "");
			}
			set
			{
				SetValue(IMAGE_URL_PROP, value);
			}
		}
		#endregion // ImageUrl

		#region Title

		private string TITLE_PROP = "vrv1";

		/// <summary>
		/// Gets or sets the title text for the video
		/// </summary>
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue("")]
		[LocalizedDescription("LD_P_VP_VRV_Title")]
		public string Title
		{
			get
			{
				return GetValue(TITLE_PROP, "");
			}
			set
			{
				SetValue(TITLE_PROP, value);
			}
		}
		#endregion // Title

		#region Width

		/// <summary>
		/// Unit.Empty means unset, and an unset size is left out of the options.
		/// </summary>
		private string WIDTH_PROP = "vrv2";
		/// <summary>
		/// Gets/sets the width of the thumbnail within the <see cref="WebVideoPlayer"/>
		/// </summary>
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue(typeof(Unit), "")]
		[LocalizedDescription("LD_P_VP_VRV_Width")]
		public Unit Width
		{
			get
			{
				return GetValue(WIDTH_PROP, Unit.Empty);
			}
			set
			{
				SetValue(WIDTH_PROP, value);
			}
		}
		#endregion // Width

		#region Height

		private string HEIGHT_PROP = "vrv3";
		/// <summary>
		/// Gets/sets the height of the thumbnail within the <see cref="WebVideoPlayer"/>
		/// </summary>
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue(typeof(Unit), "")]
		[LocalizedDescription("LD_P_VP_VRV_Height")]
		public Unit Height
		{
			get
			{
				return GetValue(HEIGHT_PROP, Unit.Empty);
			}
			set
			{
				SetValue(HEIGHT_PROP, value);
			}
		}
		#endregion // Height

		#region Css

		private string CSS_PROP = "vrv4";
		/// <summary>
		/// Gets/sets a CSS class that is applied to the video thumbnail element
		/// </summary>
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue("")]
		[LocalizedDescription("LD_P_VP_VRV_Css")]
		public string Css
		{
			get
			{
				return GetValue(CSS_PROP, "");
			}
			set
			{
				SetValue(CSS_PROP, value);
			}
		}
		#endregion // Css

		#region Sources

		/// <summary>
		/// Created on first read; SaveViewState checks the field so an unused collection is never
		/// created.
		/// </summary>
		private VideoPlayerSourceCollection _sources;
		/// <summary>
		/// Gets/sets a collection of sources for the related video.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[Editor("Infragistics.Web.UI.jQuery.Design.VideoSourcesItemCollectionEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DesignerSerializationVisibility(ComponentModel.DesignerSerializationVisibility.Visible)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_P_VP_VRV_Sources")]
		public VideoPlayerSourceCollection Sources
		{
			get
			{
				if (_sources == null)
				{
					_sources = new VideoPlayerSourceCollection();
					// A collection created after tracking began must track too, or its changes in
					// this request are lost.
					if (((IStateManager)this).IsTrackingViewState)
					{
						((IStateManager)_sources).TrackViewState();
					}
				}

				return _sources;
			}
		}
		#endregion // Sources

		#region Link

		private string LINK_PROP = "vrv5";
		/// <summary>
		/// Gets/sets the URL to navigate the user to instead of launching the <see cref="WebVideoPlayer"/> for this related video.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note: </b>If this property is set, the <see cref="WebVideoPlayer.Sources"/> property will be completely ignored when the user clicks this related video. 
		/// The <see cref="WebVideoPlayer.Linkbox"/> will also have no affect on the related video's <see cref="Sources"/>.
		/// As a result, this property should only be used when you have another source (aside form the <see cref="WebVideoPlayer"/>) to play this movie (such as YouTube).  
		/// Once the user clicks, they will leave the current page.</para>
		/// </remarks>
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue("")]
		[ComponentModel.Editor("Infragistics.Web.UI.jQuery.Design.LinkUrlEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedDescription("LD_P_VP_VRV_Title")]
		public string Link
		{
			get
			{
				return GetValue(LINK_PROP, "");
			}
			set
			{
				SetValue(LINK_PROP, value);
			}
		}
		#endregion // Link
		#endregion // Public Properties
		#endregion // Properties

		#region Methods

		#region IWriteOptionsAndInitScript Members

		protected override string ToOption()
		{
            // Options are joined with a leading comma only once something precedes them, so any
            // subset gives valid object syntax.
            string options = "";
            if (!string.IsNullOrEmpty(this.ImageUrl))
            {
                options += string.Format("imageUrl:'{0}'", HttpUtility.JavaScriptStringEncode(this.ImageUrl));
            }
            if (!string.IsNullOrEmpty(this.Title))
            {
                if (options.Length > 0) options += ",";
                options += string.Format("title:'{0}'", HttpUtility.JavaScriptStringEncode(this.Title));
            }

            if (!this.Width.IsEmpty) {
                if (options.Length > 0) options += ",";
                // Unit.ToString keeps the unit, e.g. 120 pixels is written as width:'120px'.
                options += string.Format("width:'{0}'", HttpUtility.JavaScriptStringEncode(this.Width.ToString()));
            }

            if (!this.Height.IsEmpty) {
                if (options.Length > 0) options += ",";
                options += string.Format("height:'{0}'", HttpUtility.JavaScriptStringEncode(this.Height.ToString()));
            }
            if (this.Css != null && this.Css.Length > 0)
            {
                if (options.Length > 0) options += ",";
                options += string.Format("css:'{0}'", HttpUtility.JavaScriptStringEncode(this.Css));
            }

            if (!string.IsNullOrEmpty(this.Link))
            {
                if (options.Length > 0) options += ",";
                options += string.Format("link:'{0}'", HttpUtility.JavaScriptStringEncode(this.Link));
            }

            // Reading Sources creates the collection if absent, so this check always has an object
            // to count.
            if (this.Sources.Count > 0)
            {
                if (options.Length > 0) options += ",";
                options += "sources:" + ((IJQueryOption)this.Sources).ToOption();
            }

            
            // When nothing is set the result is an empty string, not "{}".
            if (options.Length > 0)
            {
                options = "{" + options + "}";
            }

			return options;
		}
		#endregion // IWriteOptionsAndInitScript Members

		#region Base Overrides

		protected override void LoadViewState(object savedState)
		{
			// The state is assumed to be the two-slot list from SaveViewState; other input fails
			// here.
			ArrayList stateList = savedState as ArrayList;
			base.LoadViewState(stateList[0]);

			if (stateList[1] != null)
			{
				((IStateManager)this.Sources).LoadViewState(stateList[1]);
			}
		}

		protected override object SaveViewState()
		{
			// Slot order is base state then sources; LoadViewState reads the same positions.
			ArrayList result = new ArrayList();

			result.Add(base.SaveViewState());
			result.Add(this._sources != null ? ((IStateManager)this._sources).SaveViewState() : null);

			return result;
		}

		protected override void TrackViewState()
		{
			// The base starts tracking first, then an existing sources collection follows.
			base.TrackViewState();

			if (this._sources != null)
			{
				((IStateManager)this._sources).TrackViewState();
			}
		}

		#endregion // Base Overrides
		#endregion // Methods
	}
}
