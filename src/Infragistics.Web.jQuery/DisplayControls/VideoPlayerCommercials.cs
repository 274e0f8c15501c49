/*
 * Holds the video player's commercial settings and writes them as a commercials:{...} option for
 * the client-side widget. Scalar settings go through the base class's GetValue and SetValue under
 * short string keys. The linked and embedded commercial lists are collections created on first
 * access. ToString reports whether anything differs from the defaults, and ToOption uses that
 * result to write nothing when everything is default. The view-state overrides carry both
 * collections' state alongside the base state in a fixed three-slot list.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using ComponentModel = System.ComponentModel;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DisplayControls
{
	///  <summary>
	///  Encapsulates options for <see cref="WebVideoPlayer"/>'s commercials.
	///  </summary>
	public class VideoPlayerCommercials : ClientObjectBase
	{
		#region Constructor

		public VideoPlayerCommercials()
		{

		}
		#endregion // Constructor

		#region Properties

		#region Public Properties

		#region LinkedCommercials

		/// <summary>
		/// Stays null until LinkedCommercials is first read, so SaveViewState and TrackViewState
		/// test the field rather than the property and never create an empty collection just to
		/// save it.
		/// </summary>
		private VideoPlayerLinkedSourceCollection _linkedCommercialsCollection;
		[LocalizedCategory("LC_Behavior")]
		[ComponentModel.Editor("Infragistics.Web.UI.jQuery.Design.LinkedSourceItemCollectionEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ComponentModel.DesignerSerializationVisibility(ComponentModel.DesignerSerializationVisibility.Visible)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_P_VP_AdSources")]
		public VideoPlayerLinkedSourceCollection LinkedCommercials
		{
			get
			{
				if (_linkedCommercialsCollection == null)
				{
					_linkedCommercialsCollection = new VideoPlayerLinkedSourceCollection();
					// TrackViewState below only reaches collections that already exist, so a
					// collection created after tracking has begun must start tracking here, or
					// changes made to it would not be kept in view state.
					if (((IStateManager)this).IsTrackingViewState)
					{
						((IStateManager)_linkedCommercialsCollection).TrackViewState();
					}
				}

				return _linkedCommercialsCollection;
			}
		}
		#endregion // LinkedCommercials

		#region EmbeddedCommercials

		private VideoPlayerEmbeddedCommercialCollection _embeddedCommercials;
		[LocalizedCategory("LC_Behavior")]
		[ComponentModel.Editor("Infragistics.Web.UI.jQuery.Design.EmbeddedCommercialItemCollectionEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[ComponentModel.DesignerSerializationVisibility(ComponentModel.DesignerSerializationVisibility.Visible)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_P_VP_EmbeddedCommercials")]
		public VideoPlayerEmbeddedCommercialCollection EmbeddedCommercials
		{
			get
			{
				if (_embeddedCommercials == null)
				{
					_embeddedCommercials = new VideoPlayerEmbeddedCommercialCollection();
					// Same lazy creation and tracking catch-up as LinkedCommercials.
					if (((IStateManager)this).IsTrackingViewState)
					{
						((IStateManager)_embeddedCommercials).TrackViewState();
					}
				}

				return _embeddedCommercials;
			}
		}
		#endregion // EmbeddedCommercials

		#region AlwaysPlayCommercials

		/// <summary>
		/// Key passed to the base class's GetValue and SetValue; each scalar property in this class
		/// uses its own key.
		/// </summary>
		private string ALWAYSPLAY_PROP = "vpc0";
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue(false)]
		[LocalizedDescription("LD_P_VP_VPC_AlwaysPlayCommercials")]
		public bool AlwaysPlayCommercials
		{
			get
			{
				return GetValue(ALWAYSPLAY_PROP, false);
			}
			set
			{
				SetValue(ALWAYSPLAY_PROP, value);
			}
		}
		#endregion // AlwaysPlayCommercials

		#region ShowBookmarks

		private string SHOW_BOOKMARKS_PROP = "vpc1";
		/// <summary>
		/// Gets/sets whether bookmarks should be displayed for commercial sources
		/// </summary>
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue(true)]
		[LocalizedDescription("LD_P_VP_VPC_ShowBookmarks")]
		public bool ShowBookmarks
		{
			get
			{
				return GetValue(SHOW_BOOKMARKS_PROP, true);
			}
			set
			{
				SetValue(SHOW_BOOKMARKS_PROP, value);
			}
		}
		#endregion // ShowBookmarks

		#region PLAYBACK

		#region AdMessageAnimate

		private string AD_ANIMATE_PROP = "vpc2";
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue(true)]
		[LocalizedDescription("LD_P_VP_VPC_AdMessageAnimate")]
		public bool AdMessageAnimate
		{
			get
			{
				return GetValue(AD_ANIMATE_PROP, true);
			}
			set
			{
				SetValue(AD_ANIMATE_PROP, value);
			}
		}
		#endregion // AdMessageAnimate

		#region AdMessageAutoHide

		private string AD_AUTO_HIDE_PROP = "vpc3";
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue(true)]
		[LocalizedDescription("LD_P_VP_VPC_AdMessageAutoHide")]
		public bool AdMessageAutoHide
		{
			get
			{
				return GetValue(AD_AUTO_HIDE_PROP, true);
			}
			set
			{
				SetValue(AD_AUTO_HIDE_PROP, value);
			}
		}
		#endregion // AdMessageAutoHide

		#region AdMessageHideDelay

		private string AD_HIDE_DELAY_PROP = "vpc4";
		[ComponentModel.NotifyParentProperty(true)]
		[ComponentModel.DefaultValue(20000)]
		[LocalizedDescription("LD_P_VP_VPC_AdMessageHideDelay")]
		public int AdMessageHideDelay
		{
			get
			{
				// The 20000 passed here must match the DefaultValue attribute and the 20000 tested
				// in ToString, or a default instance would be reported as having data.
				return GetValue(AD_HIDE_DELAY_PROP, 20000);
			}
			set
			{
				SetValue(AD_HIDE_DELAY_PROP, value);
			}
		}
		#endregion // AdMessageHideDelay

		#endregion // PLAYBACK
		#endregion // Public Properties

		#endregion // Properties

		#region Methods

		#region IWriteOptionsAndInitScript Members

		/// <summary>
		/// Writes nothing when ToString finds every setting at its default. Otherwise it nests both
		/// collections' own options and an adMessage object. bool.ToString gives True or False,
		/// which is lowered to the JavaScript literals true and false. Example: with only
		/// AlwaysPlayCommercials set, the text contains alwaysPlayCommercials:true and
		/// hideDelay:20000.
		/// </summary>
		protected override string ToOption()
		{
			if (this.ToString() == string.Empty)
			{
				return "";
			}

			return "commercials:{"
				+ "linkedCommercials"
				+ ":" + ((IJQueryOption)(this.LinkedCommercials)).ToOption()
				+ ",embeddedCommercials" + ":" + ((IJQueryOption)(this.EmbeddedCommercials)).ToOption()
				+ ",alwaysPlayCommercials:" + this.AlwaysPlayCommercials.ToString().ToLower()
				+ ",showBookmarks:" + this.ShowBookmarks.ToString().ToLower()
				+ ",adMessage:{"
				+ "animate:" + this.AdMessageAnimate.ToString().ToLower()
				+ ",autoHide:" + this.AdMessageAutoHide.ToString().ToLower()
				+ ",hideDelay:" + this.AdMessageHideDelay.ToString()
				+ "}"
				+ "}";
		}

		/// <summary>
		/// Returns an empty string only when all five scalar settings hold their defaults and both
		/// collections are empty. Any difference yields the localized LD_HasData text, or the
		/// literal (Has Data) when that lookup is null or empty. Reading the collection properties
		/// here creates them if they were still null.
		/// </summary>
		public override string ToString()
		{
			if (!this.AlwaysPlayCommercials && this.ShowBookmarks && this.AdMessageAnimate && this.AdMessageAutoHide && this.AdMessageHideDelay == 20000 && this.LinkedCommercials.IsEmpty && this.EmbeddedCommercials.IsEmpty)
			{
				return string.Empty;
			}

			string hasData = SR.GetString("LD_HasData");
			if (!string.IsNullOrEmpty(hasData))
			{
				return hasData;
			}

			return "(Has Data)";
		}
		#endregion // IWriteOptionsAndInitScript Members

		#region Base Overrides

		/// <summary>
		/// Slot 0 holds the base state, and slots 1 and 2 hold the linked and embedded collections'
		/// state, or null for a collection never created. LoadViewState reads the same positions,
		/// so this order must not change.
		/// </summary>
		protected override object SaveViewState()
		{
			ArrayList result = new ArrayList();
			result.Add(base.SaveViewState());
			result.Add(this._linkedCommercialsCollection == null ? null : ((IStateManager)this._linkedCommercialsCollection).SaveViewState());
			result.Add(this._embeddedCommercials == null ? null : ((IStateManager)this._embeddedCommercials).SaveViewState());
			return result;
		}

		/// <summary>
		/// Uses the properties rather than the fields so that a collection with saved state is
		/// created before its state is loaded; a null slot leaves that collection untouched.
		/// </summary>
		protected override void LoadViewState(object savedState)
		{
			ArrayList stateList = (ArrayList)savedState;
			base.LoadViewState(stateList[0]);
			if (stateList[1] != null)
			{
				((IStateManager)this.LinkedCommercials).LoadViewState(stateList[1]);
			}
			if (stateList[2] != null)
			{
				((IStateManager)this.EmbeddedCommercials).LoadViewState(stateList[2]);
			}
		}

		/// <summary>
		/// Collections created later start tracking in their getters instead.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			if (_linkedCommercialsCollection != null)
			{
				((IStateManager)_linkedCommercialsCollection).TrackViewState();
			}
			if (_embeddedCommercials != null)
			{
				((IStateManager)_embeddedCommercials).TrackViewState();
			}
		}
		#endregion // Base Overrides
		#endregion // Methods
	}
}
