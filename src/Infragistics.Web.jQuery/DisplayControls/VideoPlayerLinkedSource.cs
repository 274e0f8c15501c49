using System;
using System.Web;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.DisplayControls
{
	/// <summary>
	/// a special type TimeSource
	/// used to represent setting of commercial/ad source. uses time in seconds measurment system
	/// </summary>
	public class VideoPlayerLinkedSource : ClientObjectBase
	{
		/// <summary>
		/// Short keys under which the values are kept in the object's state. Changing them breaks
		/// reading state that was saved with the old keys.
		/// </summary>
		string StartTime_PROP = "vas0";
		string Title_PROP = "vas1";
		string Link_PROP = "vas2";
		private VideoPlayerSourceCollection _sources;

		#region StartTime_PROP

		/// <summary>
		/// Gets or sets an auxiliary start up time for camercials.
		/// </summary>
		[DefaultValue(10)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_VP_VAS_Value")]
		public int StartTime
		{
			get
			{
				// The default of 10 must stay in step with DefaultValue(10) and with the ToString
				// check, or an untouched item would start being emitted.
				return this.GetValue(StartTime_PROP, 10);
			}
			set
			{
				this.SetValue(StartTime_PROP, value);
			}
		}

		#endregion //StartTime

		#region Title_PROP

		/// <summary>
		/// Gets or sets the name (title) of the linked source.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_VP_VAS_Title")]
		public string Title
		{
			get
			{
				return this.GetValue(Title_PROP, "");
			}
			set
			{
				this.SetValue(Title_PROP, value);
			}
		}

		#endregion //Title

		#region Link_PROP

		/// <summary>
		/// Gets or sets the url linked to the source.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_P_VP_VAS_Link")]
		[Editor("Infragistics.Web.UI.jQuery.Design.LinkUrlEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
			typeof(System.Drawing.Design.UITypeEditor))]
		public string Link
		{
			get
			{
				return this.GetValue(Link_PROP, "");
			}
			set
			{
				this.SetValue(Link_PROP, value);
			}
		}

		#endregion //Link

		#region Sources_PROP

		/// <summary>
		/// gets sources to be embedded
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_VP_VAS_Sources")]
		[System.Web.UI.PersistenceMode(PersistenceMode.InnerProperty),
		System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor("Infragistics.Web.UI.jQuery.Design.VideoSourcesItemCollectionEditor,Infragistics.Web.jQuery.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"
			, typeof(System.Drawing.Design.UITypeEditor))]
		public VideoPlayerSourceCollection Sources
		{
			get
			{
				if (_sources == null)
				{
					_sources = new VideoPlayerSourceCollection();
					// If the owner is already tracking view state, the new collection starts
					// tracking too, so edits made after it is created are persisted.
					if (((System.Web.UI.IStateManager)this).IsTrackingViewState)
						((System.Web.UI.IStateManager)_sources).TrackViewState();
				}

				return _sources;
			}
		}
		#endregion //Sources

		#region ToOption

		/// <summary>
		/// Generates client-side options
		/// </summary>
		/// <returns></returns>
		protected override String ToOption()
		{
			// An item with every value at its default yields an empty option, so nothing is
			// written for it on the client.
			if (string.IsNullOrEmpty( this.ToString() ))
				return string.Empty;

			string options = "{";
			options += "sources:" + ((IJQueryOption)this.Sources).ToOption();
			options += ",startTime:" + this.StartTime;
			// Title and Link are JavaScript-encoded because they are placed inside single-quoted
			// literals in the generated script.
			options += string.Format(",title:'{0}'", HttpUtility.JavaScriptStringEncode(this.Title));
			options += string.Format(",link:'{0}'", HttpUtility.JavaScriptStringEncode(this.Link));
			options += "}";
			return options;
		}

		#endregion //ToOption

		#region ToString

		/// <summary>
		/// Override the default ToString to return unclassified vs type name.
		/// </summary>
		/// <returns>string value</returns>
		public override string ToString()
		{
			// Empty means everything is at its default: no link, no title, start time 10 and no
			// sources. ToOption relies on this.
			if (this.Link == string.Empty &&
			   this.Title == string.Empty &&
			   this.StartTime == 10 &&
			   this.Sources.Count == 0)
				return string.Empty;

			// Falls back to "(Has Data)" when the localized text is missing or empty.
			string text = SR.GetString("LD_HasData");
			return (text != null && text.Length > 0) ? text : "(Has Data)";
		}
		#endregion //ToString

		#region State management


		/// <summary>
		/// Loads the state of the view.
		/// </summary>
		/// <param name="savedState">State of the saved.</param>
		protected override void LoadViewState(object savedState)
		{
			// Expects the two-slot list built by SaveViewState. Slot 0 is base state and slot 1 is
			// sources state, and the order must match.
			System.Collections.ArrayList sa = savedState as System.Collections.ArrayList;

			// base
			base.LoadViewState(sa[0]);
			
			// content
			if (sa[1] != null)
				((System.Web.UI.IStateManager)this.Sources).LoadViewState(sa[1]);
		}


		/// <summary>
		/// Saves the state of the view.
		/// </summary>
		/// <returns>view state</returns>
		protected override object SaveViewState()
		{
			// Slot 1 is null when Sources was never accessed, which keeps the collection from
			// being created just to be saved.
			return new System.Collections.ArrayList {
				// base
				base.SaveViewState(),
				// content
				this._sources != null ? ((System.Web.UI.IStateManager)this.Sources).SaveViewState() : null
			};
		}

		/// <summary>
		/// Tracks the state of the view.
		/// </summary>
		protected override void TrackViewState()
		{
			// Sources begins tracking only if it already exists; the getter starts tracking for a
			// collection created later.
			base.TrackViewState();
			if (this._sources != null)
				((System.Web.UI.IStateManager)this.Sources).TrackViewState();
		}

		#endregion //State management
	}
}
