using Infragistics.Web.UI.Framework;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Collections;
using Infragistics.Web.UI.Framework.AppStyling;

namespace Infragistics.Web.UI.EditorControls
{
	internal class WebRatingAssemblyRef
	{
		internal const string WebRating = "igWebRating.js";
		internal const string WebRatingEx = "igWebRatingEx.js";
		internal const string WebRatingFolder = "Infragistics.Web.UI.EditorControls.WebRating.js";
		internal const string WebRatingFolder_release = "Infragistics.Web.UI.EditorControls.WebRating.js_obf";
	}
	/// <summary>
	/// Defines the bot object for a web rating.
	/// </summary>
	public class RatingBot : RunBot
	{
		#region Private members

		private WebRating _webRating;

		#endregion
		#region Ctor

		/// <summary>
		/// The constructor, can be used by derived classes to pass their client control
		/// to the base class.
		/// </summary>
		/// <param name="iControlMain">The client control encapsulated by the bot.</param>
		public RatingBot(IControlMain iControlMain)
			: base(iControlMain)
		{
			// Null if the owner is not a WebRating; every override below dereferences this field
			// without a check.
			this._webRating = iControlMain as WebRating;
		}

		#endregion
		#region PopulateScriptDescriptor

		/// <summary>
		/// Additional processing of script descriptor
		/// </summary>
		/// <param name="descriptor"></param>
		protected override internal void PopulateScriptDescriptor(ScriptBehaviorDescriptor descriptor)
		{
			base.PopulateScriptDescriptor(descriptor);
			descriptor.Name = this.Control.ID;
			// Must match the client class name registered by the rating script, or the client
			// component is never created.
			descriptor.Type = "Infragistics.Web.UI.WebRating";
		}
		#endregion //PopulateScriptDescriptor

		#region RegisterScripts

		/// <summary>
		/// Registers the client scripts used by the rating.
		/// </summary>
		protected override void RegisterScripts(List<ScriptReference> scriptReferences)
		{
			// The animation script is added before the rating script, which depends on it being
			// loaded first.
			scriptReferences.Add(this.ResolveScriptReference("Infragistics.Web.UI.SharedScripts", "Infragistics.Web.UI.SharedScripts_obf", "igAnimation.js"));
            scriptReferences.Add(this.ResolveScriptReference(WebRatingAssemblyRef.WebRatingFolder, WebRatingAssemblyRef.WebRatingFolder_release, WebRatingAssemblyRef.WebRating));
			if (this._webRating.EnableHtml5RenderingResolved)
			{
                // The extended script is sent only for HTML5 rendering, so the client must not
                // expect it otherwise.
                scriptReferences.Add(this.ResolveScriptReference(WebRatingAssemblyRef.WebRatingFolder, WebRatingAssemblyRef.WebRatingFolder_release, WebRatingAssemblyRef.WebRatingEx));
			}
		}
		#endregion //RegisterScripts

		#region SaveClientProperties

		/// <summary>
		/// Save the properties of the client object in a Bag.
		/// </summary>
		protected override void SaveClientProperties()
		{
			// These short keys are read by the client script; renaming one here without changing
			// the client loses that setting.
			this.WriteClientOnlyProperty("wrmv", this._webRating.MinimumValue);

			this.WriteClientOnlyProperty("wree", this._webRating.Enabled);

			this.WriteClientOnlyProperty("wro", (int)this._webRating.Orientation);

			// Custom images set the item count by their own number, so ItemCount is ignored when
			// IsCustom is true.
			if (!this._webRating.IsCustom)
			{
				this.WriteClientOnlyProperty("wrni", this._webRating.ItemCount);
			}
			else
			{
				this.WriteClientOnlyProperty("wrni", _webRating.CustomImages.Count);
			}
			
			// Tooltips are ordered by fill direction so they line up with the items as the client
			// draws them.
			this.WriteClientOnlyProperty("writ", _webRating.CustomImages.ToolTips(_webRating.FillDirection));
			
			this.WriteClientOnlyProperty("wriv", _webRating.CustomImages.Values);
			this.WriteClientOnlyProperty("wrih", _webRating.ImageHeight);
			this.WriteClientOnlyProperty("wriw", _webRating.ImageWidth);

			this.WriteClientOnlyProperty("wrfd", _webRating.FillDirection);
			this.WriteClientOnlyProperty("wrt", this._webRating.ToolTip);
			this.WriteClientOnlyProperty("wrtf", this._webRating.RatingImage.ToolTipFormat);
			this.WriteClientOnlyProperty("wrf", StyleBot.GetStyleClassString(6));

			this.WriteClientOnlyProperty("wrea", this._webRating.EnableAnimations);
			this.WriteClientOnlyProperty("wrti", this._webRating.TabIndex);
			this.WriteClientOnlyProperty("wrfc", this._webRating.EnableFocusOnClick);
			this.WriteClientOnlyProperty("wre", StyleBot.GetStyleClassString(7));
			this.WriteClientOnlyProperty("wrh5", this._webRating.EnableHtml5RenderingResolved);
			// The span and per-image class lists are only needed by HTML5 rendering; the style
			// class index follows orientation.
			if (this._webRating.EnableHtml5RenderingResolved)
			{
				if (this._webRating.Orientation == System.Web.UI.WebControls.Orientation.Horizontal)
				{
					this.WriteClientOnlyProperty("wrsc", StyleBot.GetStyleClassString(4));
				}
				else
				{
					this.WriteClientOnlyProperty("wrsc", StyleBot.GetStyleClassString(5));
				}
				if (this._webRating.IsCustom)
				{
					this.WriteClientOnlyProperty("wriic", _webRating.CustomImages.CssClasses(0, _webRating.Enabled));
					this.WriteClientOnlyProperty("wrisc", _webRating.CustomImages.CssClasses(1, _webRating.Enabled));
					// Hovered classes are taken with enabled forced to false, unlike the image and
					// selected lists which follow Enabled.
					this.WriteClientOnlyProperty("wrihc", _webRating.CustomImages.CssClasses(2, false));
				}
			}
			this.WriteClientOnlyProperty("wrz", this._webRating.PrecisionZeroVote);

			// Base properties are written after the rating's own, so the client reads them in this
			// order.
			base.SaveClientProperties();
		}

		#endregion SaveClientProperties

		#region SaveClientObjects

		/// <summary>
		/// Save Client Objects
		/// </summary>
		/// <param name="propertyObjectList"></param>
		override protected void SaveClientObjects(ArrayList propertyObjectList)
		{
			base.SaveClientObjects(propertyObjectList);

			// Position in this list must match the index read back in LoadClientObjects.
			propertyObjectList.Add(this._webRating.RatingImage);
		}

		#endregion //SaveClientObjects

		#region LoadClientObjects

		/// <summary>
		/// Load Client Objects
		/// </summary>
		/// <param name="objects"></param>
		override protected int LoadClientObjects(object[] objects)
		{
			// The base returns the index of the first slot after its own objects; the rating image
			// sits there.
			int index = base.LoadClientObjects(objects);

			((IClientState)this._webRating.RatingImage).LoadClientState(objects[index] as object[]);

			// Returns the next free slot so a derived bot can read its objects after this one.
			return index + 1;
		}

		#endregion LoadClientObjects

		#region LoadTransactionList

		/// <summary>
		/// Override of LoadTransactionsList that might deal with peristenCollections in a different way.
		/// </summary>
		/// <param name="deferLoadPostDataProcessing"></param>
		override protected void LoadTransactionList(bool deferLoadPostDataProcessing)
		{
			base.LoadTransactionList(deferLoadPostDataProcessing);

			((IClientState)this._webRating.RatingImage).LoadTransationList(false);
		}
		#endregion //LoadTransactionList

		#region LoadAdditionalClientState

		/// <summary>
		/// Load the additional client state.
		/// </summary>
		/// <param name="state">The state that is to be loaded</param>
		protected override void LoadAdditionalClientState(object state)
		{
			// State that is not a string, including null, is ignored and no Rated event is queued.
			string val = state as string;
			if (val == null)
				return;

			// extract the rating
			string[] splitState = val.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			// Expected form is "value|changed", e.g. "3.5|true"; empty parts are dropped, so fewer
			// than two parts throws.
			bool ratedChanged = Boolean.Parse(splitState[1]);
			// Parsed with the invariant culture so a decimal point from the browser reads the same
			// under any server culture.
			double rating = Double.Parse(splitState[0], CultureInfo.InvariantCulture);

			// get the old rating
			double oldRating = this._webRating.Value;

			// if the client reports a changed rating, then create a rated event for the server control
			if (ratedChanged)
			{
				// create and add the event information to the event list
				this.EventList.Add(new System.Web.UI.Pair("value", new RatingRatedEventArgs(rating, oldRating)));

				// Stores the new value; handlers still see old and new values through the event
				// args.
				this._webRating.Value = rating;
			}
		}
		#endregion //LoadAdditionalClientState

		#region RaisePostDataChangedEvent

		///<summary>
		///Called by the Infragistics.Web.UI.Framework.RunBot.LoadPostData(System.String, System.Collections.Specialized.NameValueCollection) method when the Infragistics.Web.UI.Framework.RunBot.LoadPostData(System.String, System.Collections.Specialized.NameValueCollection) method returns true.
		///</summary>
		protected override void RaisePostDataChangedEvent()
		{
			// Only entries tagged "value" raise Rated; other queued entries are left untouched
			// here.
			foreach (Pair currentPairToProcess in this.EventList)
			{
				if ((string)currentPairToProcess.First == "value")
					this._webRating.OnRated(currentPairToProcess.Second as RatingRatedEventArgs);
			}
		}
		#endregion //RaisePostDataChangedEvent

		#region AppStyleInfo

		/// <summary>
		/// Provides a startup client side style information. 
		/// </summary>
		/// <returns>An AppStyleInfo instance to be bubbled to the client.</returns>
		protected override Framework.AppStyling.AppStyleInfo AppStyleInfo()
		{
			// Order matters: the style indices used in SaveClientProperties (4 to 7) refer to
			// positions in this array.
			RoleInfo[] roles = new RoleInfo[]
				{
					new RoleInfo("Control", 0, null , RoleLevel.None)
					, new RoleInfo("EmptyContainer", -1, null , RoleLevel.None)
					, new RoleInfo("SelectedContainer", -1, null , RoleLevel.None)
					, new RoleInfo("HoveredContainer", -1, null , RoleLevel.None)
					, new RoleInfo("ImageSpan", -1, null , RoleLevel.None)
					, new RoleInfo("ImageSpanVert", -1, null , RoleLevel.None)
					, new RoleInfo("ControlFocus", -1, null , RoleLevel.Root)
					, new RoleInfo("EmptyImg", -1, null , RoleLevel.None)
					, new RoleInfo("SelectedImg", -1, null , RoleLevel.None)
					, new RoleInfo("HoveredImg", -1, null , RoleLevel.None)
					, new RoleInfo("DisabledEmptyImg", -1, null , RoleLevel.None)
					, new RoleInfo("DisabledSelectedImg", -1, null, RoleLevel.None)
					, new RoleInfo("ControlDisabled", -1, null, RoleLevel.Root)
				};
			
			return new AppStyleInfo("WebRating",
				"ig_" + "rating" + ".css", "igr_", roles);
		}
		#endregion //AppStyleInfo

		#region PropCount
		/// <internal/>
		protected override int PropCount
		{
			// Count of client properties this bot adds; must stay in step with what the client
			// expects.
			get { return 8; }
		}
		#endregion //PropCount
	}
}
