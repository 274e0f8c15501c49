/*
 * Connects a WebTab control to its client script in both directions. On postback,
 * HandleLoadPostData keeps the event arguments aimed at this control, LoadClientCollections loads
 * per-tab client state and appends tabs created in the browser, and the two transaction-list
 * overrides apply property changes while comparing before and after values. Each detected change
 * is queued in EventList as a name/argument Pair, and RaisePostDataChangedEvent replays that queue
 * in order through the WebTab handlers. On render, SaveClientProperties packs styling, sizing and
 * option values into pipe-delimited client-only properties ("to", "tc", "cp", "sb", "p", "tic",
 * "tm"), then lets the base write its own.
 */
using System;
using System.Collections;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;
using System.Web.UI;
using System.Collections.Specialized;
using System.Globalization;
using System.Web.UI.WebControls;
using System.Text;
using System.Collections.Generic;

namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// The numeric role arguments given to StyleBot.GetCssClassAttribute line up with positions in
	/// the roles array built by AppStyleInfo, e.g. 3 is Tab, 12 CloseSize and 53 TabMoving.
	/// </summary>
	internal class TabBot : RunBot
	{
		/// <summary>
		/// The owning control cast to WebTab, or null if it is not one; every override below
		/// dereferences it without a check.
		/// </summary>
		private WebTab _tab;
		private string[] _postArgs;
		/// <summary>
		/// Read by index 0 through 5 when writing the "sb" property; while it is null, no "sb" is
		/// written and the scroll auto-hide slot of "p" stays empty.
		/// </summary>
		internal string[] _scrollImages;
		/// <summary>
		/// When true and the orientation value is nonzero, the orientation is sent to the client as
		/// 2.
		/// </summary>
		internal bool _useTextLineBreaks;

		/// <summary>
		/// Both hover strings are appended as they are to the "p" property, so their empty defaults
		/// produce empty slots.
		/// </summary>
		internal string _closeImageHover = string.Empty;
		internal string _addImageHover = string.Empty;

		/// <summary>
		/// Durations and speeds are divided by this before being sent, e.g. a StartSpeed of 300
		/// becomes 10.
		/// </summary>
		private const int TickLength = 30;

		public TabBot(IControlMain iControlMain)
			: base(iControlMain)
		{
			this._tab = iControlMain as WebTab;
		}

		/// <summary>
		/// Resetting the cached style info lets AppStyleInfo rebuild role names from the current
		/// location and orientation.
		/// </summary>
		internal void ResetLocationAndOrientation()
		{
			this.StyleBot.ResetAppStyleInfo();
		}

		protected override void SaveClientCollections(ArrayList collectionList)
		{
			base.SaveClientCollections(collectionList);

			// Adds the tab collection after whatever the base saves, so each tab's client state is
			// sent with the control.
			collectionList.Add(_tab.Tabs);
		}

		protected internal override bool HandleLoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			// Arguments are kept only when this control's ClientID is the postback target, and
			// only if longer than two characters; the base is called in every case.
			if (null != postCollection && this._tab.ClientID.Equals(postCollection["__EVENTTARGET"]))
			{
				string postArgs = postCollection["__EVENTARGUMENT"];

				if (null != postArgs && postArgs.Length > 2)
					this._postArgs = postArgs.Split(':');
			}

			return base.HandleLoadPostData(postDataKey, postCollection);
		}

		/// <summary>
		/// Keys that start with a digit are parsed as tab indices and other keys are skipped. An
		/// index below the current count loads into that tab. Any other index creates a new
		/// ContentTabItem appended to the end of Tabs, so with 3 tabs, key "5" yields a tab at
		/// index 3.
		/// </summary>
		protected override void LoadClientCollections(object[] collections)
		{
			if (null == collections || collections.Length < 1)
				return;

			Dictionary<string, object> d1 = collections[0] as Dictionary<string, object>;

			if (null == d1 || d1.Count < 1)
				return;

			TabItemCollection tabs = this._tab.Tabs;
			int existingTabCount = null == tabs ? 0 : tabs.Count;

			foreach (KeyValuePair<string, object> kvp in d1)
			{
				string name = kvp.Key;

				if (name.Length > 0 && char.IsDigit(name[0]))
				{
					int index = int.Parse(name, CultureInfo.InvariantCulture);

					if (index < existingTabCount)
					{
						ContentTabItem tab = tabs[index];
						((IClientState)tab).LoadClientProperties(kvp.Value as object[]);
					}
					else
					{
						// this must have been added via client side script
						ContentTabItem ti = new ContentTabItem();

						// The event is queued before the tab is added and loaded, but it holds the
						// same object, so handlers later see the loaded values.
						EventList.Add(new Pair("TabItemAdded", new TabItemEventArgs(ti)));
						tabs.Add(ti);
						((IClientState)ti).LoadClientProperties(kvp.Value as object[]);
					}
				}
			}
		}

		/// <summary>
		/// Handles only property ids 9 and 10 specially. For id 9, TabItemClosed is queued only
		/// when Hidden goes from false to true. For id 10, VisibleIndex is compared before and
		/// after; after the first change, later drops are not compared. Indices at or beyond the
		/// existing count are skipped.
		/// </summary>
		protected override void LoadClientCollectionsTransactionList(object[] collections)
		{
			if (null == collections || collections.Length < 1)
				return;

			Dictionary<string, object> d1 = collections[0] as Dictionary<string, object>;
			TabItemCollection tabs = this._tab.Tabs;
			int existingTabCount = null == tabs ? 0 : tabs.Count;

			// There are no existing tabs so there is nothing to do here.
			if (existingTabCount < 1)
				return;

			if (null == d1 || d1.Count < 1)
				return;

			bool indexChanged = false;

			foreach (KeyValuePair<string, object> kvp in d1)
			{
				object[] transaction = kvp.Value as object[];

				// Transactions must always consist of an array with three items. 
				// The first is a string holding the index of the item being changed 
				// The second is an int representing the id of the property being updated. 
				// The third is the new value for the property.
				if (transaction != null && transaction.Length == 3)
				{
					string name = transaction[0] as string;

					if(name != null && name.Length > 0 && char.IsDigit(name[0]))
					{
						int index = int.Parse(name, CultureInfo.InvariantCulture);


						// Skip indices beyond the existing tabs
						if (index >= existingTabCount)
							continue;

						ContentTabItem tab = tabs[index];

						if (tab != null)
						{
							// An unboxing cast, so the second item must be a boxed int or the cast
							// throws.
							int updateID = (int)transaction[1];
							bool isClosing = updateID == 9;
							bool isDrop = !indexChanged && updateID == 10;
							// Both old values are captured before LoadPositionalProperty runs,
							// because that call changes the tab.
							bool oldClose = isClosing ? tab.Hidden : false;
							int oldIndex = isDrop ? tab.VisibleIndex : 0;

							((IClientState)tab).LoadPositionalProperty((int)updateID, transaction[2]);

							if (isClosing && !oldClose && tab.Hidden)
								this.EventList.Add(new System.Web.UI.Pair("TabItemClosed", new TabItemEventArgs(tab)));

							if (isDrop && oldIndex != tab.VisibleIndex)
								indexChanged = true;
						}
					}
				}
			}

			// One TabItemsMoved event is queued however many tabs moved, and it carries no
			// arguments.
			if (indexChanged)
				this.EventList.Add(new System.Web.UI.Pair("TabItemsMoved", null));
		}

		// The selection change event is raised once, after all the
		// transactions have been applied to the control.
		//
		protected override void LoadClientPropsTransactionList(Dictionary<string, object> list)
		{
			if (null == list || list.Count == 0)
				return;

			// Captured before the base applies the transactions, e.g. 0 before and 2 after queues
			// arguments (0, 2); no event is queued if the index ends where it began.
			int selectedIndex = _tab.SelectedIndex;

			base.LoadClientPropsTransactionList(list);

			int newIndex = this._tab.SelectedIndex;

			if (selectedIndex != newIndex)
				this.EventList.Add(new System.Web.UI.Pair("SelectedIndexChanged",
					new TabSelectedIndexChangedEventArgs(selectedIndex, newIndex)));
		}

		protected override void LoadOccasionalProperty(string propName, object value)
		{
			// "size" arrives as "width,height", e.g. "300px,200px" sets Width to 300px and Height
			// to 200px; a value without a comma is ignored.
			if (propName.Equals("size"))
			{
				string size = value as string;

				if (null != size && size.IndexOf(',') >= 0)
				{
					string[] toks = size.Split(',');

					this._tab.Width = Unit.Parse(toks[0]);
					this._tab.Height = Unit.Parse(toks[1]);
				}
			}
			else
				base.LoadOccasionalProperty(propName, value);
		}

		protected internal override void PopulateScriptDescriptor(System.Web.UI.ScriptBehaviorDescriptor descriptor)
		{
			base.PopulateScriptDescriptor(descriptor);
			// The client object is named by ClientID, and its type names the client-side class to
			// create.
			descriptor.Name = this.Control.ClientID;

			descriptor.Type = "Infragistics.Web.UI.WebTab";
		}

		protected override void RegisterScripts(List<ScriptReference> scriptReferences)
		{
			// Register JS
			scriptReferences.Add(this.ResolveScriptReference(
				"Infragistics.Web.UI.SharedScripts",
				"Infragistics.Web.UI.SharedScripts_obf",
				"igLayoutPane.js"));

			// Registered after the shared layout pane script, keeping that order in the list
			// passed to the page.
			scriptReferences.Add(this.ResolveScriptReference(
				"Infragistics.Web.UI.LayoutControls.WebTab.js",
				"Infragistics.Web.UI.LayoutControls.WebTab.js_obf",
				"igTab.js"));
		}

		protected override int PropCount
		{
			get { return 9; }
		}

		protected override void SaveClientProperties()
		{
			WebTab tab = this._tab;
			string style;

			if (tab.EnableOverlappingTabs)
			{
				style = tab.CssClasses.OverlappingTabsCssClass;
				// Written only when overlapping tabs are enabled, using the role at position 9
				// (Overlap).
				style = this.StyleBot.GetCssClassAttribute(style, 9);
				WriteClientOnlyProperty("to", style);
			}

			int tabOrientation = (int)tab.TabOrientation;
			int tabLocation = (int)tab.TabLocation;
			int displayMode = (int)tab.DisplayMode;

			// A display mode of 2 or more falls back to 0 when orientation 1 meets a location
			// below 4, or orientation 0 meets a location of 4 or more.
			if (displayMode >= 2)
			{
				if (
					(tabOrientation == 1 && tabLocation < 4) ||
					(tabOrientation == 0 && tabLocation >= 4)
					)
					displayMode = 0;
			}

			// clear the bottom 'fixed' bit
			if (displayMode != 0)
				tabLocation &= (2 + 4);

			// When false, the mirror slots in "tc" stay empty, but their separators are still
			// appended, so every slot keeps its position.
			bool shouldMirrorCssClass =
				(tabLocation < 4 && tabOrientation == 1) || // top/bottom
				(tabLocation >= 4 && tabOrientation == 0);  // vertical

			// "tc" holds 30 pipe-separated slots in groups of six (normal, hover, selected,
			// active, disabled), each group ordered Tab, Tail, Center, Text, Mirror, MirrorCenter.
			StringBuilder sb = new StringBuilder();

			#region TabItemCssClasses

			TabItemCssClasses tics = tab.TabItemCssClasses;

			style = this.StyleBot.GetCssClassAttribute(tics.CssClass, 3);
			sb.Append(style).Append('|');

			style = this.StyleBot.GetCssClassAttribute(tics.TailCssClass, 5);
			sb.Append(style).Append('|');

			style = this.StyleBot.GetCssClassAttribute(tics.CenterCssClass, 4);
			sb.Append(style).Append('|');

			style = this.StyleBot.GetCssClassAttribute(tics.TextCssClass, 6);
			sb.Append(style).Append('|');

			if (shouldMirrorCssClass)
			{
				style = this.StyleBot.GetCssClassAttribute(tics.MirrorCssClass, 7);
				sb.Append(style);
			}

			sb.Append('|');

			if (shouldMirrorCssClass)
			{
				style = this.StyleBot.GetCssClassAttribute(tics.MirrorCenterCssClass, 8);
				sb.Append(style);
			}

			sb.Append('|');

			// With hover disabled, the raw class names are sent without role resolution; selected,
			// active and disabled follow the same pattern.
			bool enableHover = tab.TabItemStates.EnableHover;

			style = tics.HoverCssClass;

			if (enableHover)
				style = this.StyleBot.GetCssClassAttribute(style, 19);

			sb.Append(style).Append('|');

			style = tics.TailHoverCssClass;

			if (enableHover)
				style = this.StyleBot.GetCssClassAttribute(style, 21);

			sb.Append(style).Append('|');

			style = tics.CenterHoverCssClass;

			if (enableHover)
				style = this.StyleBot.GetCssClassAttribute(style, 20);

			sb.Append(style).Append('|');

			style = tics.TextHoverCssClass;

			if (enableHover)
				style = this.StyleBot.GetCssClassAttribute(style, 22);

			sb.Append(style).Append('|');

			if (shouldMirrorCssClass)
			{
				style = tics.MirrorHoverCssClass;

				if (enableHover)
					style = this.StyleBot.GetCssClassAttribute(style, 23);

				sb.Append(style);
			}

			sb.Append('|');

			if (shouldMirrorCssClass)
			{
				style = tics.MirrorCenterHoverCssClass;

				if (enableHover)
					style = this.StyleBot.GetCssClassAttribute(style, 24);

				sb.Append(style);
			}

			sb.Append('|');

			bool enableSelected = tab.TabItemStates.EnableSelected;

			style = tics.SelectedCssClass;

			if (enableSelected)
				style = this.StyleBot.GetCssClassAttribute(style, 25);

			sb.Append(style).Append('|');

			style = tics.TailSelectedCssClass;

			if (enableSelected)
				style = this.StyleBot.GetCssClassAttribute(style, 27);

			sb.Append(style).Append('|');

			style = tics.CenterSelectedCssClass;

			if (enableSelected)
				style = this.StyleBot.GetCssClassAttribute(style, 26);

			sb.Append(style).Append('|');

			style = tics.TextSelectedCssClass;

			if (enableSelected)
				style = this.StyleBot.GetCssClassAttribute(style, 28);

			sb.Append(style).Append('|');

			if (shouldMirrorCssClass)
			{
				style = tics.MirrorSelectedCssClass;

				if (enableSelected)
					style = this.StyleBot.GetCssClassAttribute(style, 29);

				sb.Append(style);
			}

			sb.Append('|');

			if (shouldMirrorCssClass)
			{
				style = tics.MirrorCenterSelectedCssClass;

				if (enableSelected)
					style = this.StyleBot.GetCssClassAttribute(style, 30);

				sb.Append(style);
			}

			sb.Append('|');

			if (tab.EnableActivation)
			{
				bool enableActive = tab.TabItemStates.EnableActive;

				style = tics.ActiveCssClass;

				if (enableActive)
					style = this.StyleBot.GetCssClassAttribute(style, 37);

				sb.Append(style).Append('|');

				style = tics.TailActiveCssClass;

				if (enableActive)
					style = this.StyleBot.GetCssClassAttribute(style, 39);

				sb.Append(style).Append('|');

				style = tics.CenterActiveCssClass;

				if (enableActive)
					style = this.StyleBot.GetCssClassAttribute(style, 38);

				sb.Append(style).Append('|');

				style = tics.TextActiveCssClass;

				if (enableActive)
					style = this.StyleBot.GetCssClassAttribute(style, 40);

				sb.Append(style).Append('|');

				if (shouldMirrorCssClass)
				{
					style = tics.MirrorActiveCssClass;

					if (enableActive)
						style = this.StyleBot.GetCssClassAttribute(style, 41);

					sb.Append(style);
				}

				sb.Append('|');

				if (shouldMirrorCssClass)
				{
					style = tics.MirrorCenterActiveCssClass;

					if (enableActive)
						style = this.StyleBot.GetCssClassAttribute(style, 42);

					sb.Append(style);
				}

				sb.Append('|');
			}
			else
				sb.Append("||||||");

			bool enableDisabled = tab.TabItemStates.EnableDisabled;

			style = tics.DisabledCssClass;

			if (enableDisabled)
				style = this.StyleBot.GetCssClassAttribute(style, 31);

			sb.Append(style).Append('|');

			style = tics.TailDisabledCssClass;

			if (enableDisabled)
				style = this.StyleBot.GetCssClassAttribute(style, 33);

			sb.Append(style).Append('|');

			style = tics.CenterDisabledCssClass;

			if (enableDisabled)
				style = this.StyleBot.GetCssClassAttribute(style, 32);

			sb.Append(style).Append('|');

			style = tics.TextDisabledCssClass;

			if (enableDisabled)
				style = this.StyleBot.GetCssClassAttribute(style, 34);

			sb.Append(style).Append('|');

			if (shouldMirrorCssClass)
			{
				style = tics.MirrorDisabledCssClass;

				if (enableDisabled)
					style = this.StyleBot.GetCssClassAttribute(style, 35);

				sb.Append(style);
			}

			sb.Append('|');

			if (shouldMirrorCssClass)
			{
				style = tics.MirrorCenterDisabledCssClass;

				if (enableDisabled)
					style = this.StyleBot.GetCssClassAttribute(style, 36);

				sb.Append(style);
			}

			WriteClientOnlyProperty("tc", sb.ToString());

			#endregion //TabItemCssClasses

			#region ContentPane

			// "cp" is minW|maxW|minH|maxH|autoSize, plus two padding sums when the rounded
			// background is enabled, e.g. left 5 and right 5 give 10.
			sb.Length = 0;

			TabContentPane cp = tab.ContentPane;

			sb.Append(cp.MinWidth.ToString(CultureInfo.InvariantCulture)).Append('|').Append(cp.MaxWidth.ToString(CultureInfo.InvariantCulture)).Append('|');
			sb.Append(cp.MinHeight.ToString(CultureInfo.InvariantCulture)).Append('|').Append(cp.MaxHeight.ToString(CultureInfo.InvariantCulture)).Append('|');
			sb.Append(cp.AutoSize ? '1' : '0');

			TabRoundedBackground trb = cp.RoundedBackground;

			if (trb.Enabled)
			{
				sb.Append('|').Append((trb.ContentPaddingLeft + trb.ContentPaddingRight).ToString(CultureInfo.InvariantCulture));
				sb.Append('|').Append((trb.ContentPaddingTop + trb.ContentPaddingBottom).ToString(CultureInfo.InvariantCulture));
			}

			WriteClientOnlyProperty("cp", sb.ToString());
			#endregion //ContentPane

			#region ScrollButtons

			TabPostBackOptions tabPostBack;

			// Written only in display mode 1 with images, as
			// speed|img0|img1|img2|speed|img3|img4|img5.
			if (displayMode == 1 && _scrollImages != null)
			{
				sb.Length = 0;

				TabScrollButtons tabScrollButtons = tab.ScrollButtons;

				int ms = tabScrollButtons.StartSpeed / TabBot.TickLength;

				// Speeds are clamped to at least 1 tick, e.g. 20 / 30 = 0 becomes 1.
				if (ms < 1)
					ms = 1;

				sb.Append(ms.ToString(CultureInfo.InvariantCulture)).Append('|');
				sb.Append(_scrollImages[0]).Append('|');
				sb.Append(_scrollImages[1]).Append('|');
				sb.Append(_scrollImages[2]).Append('|');

				ms = tabScrollButtons.EndSpeed / TabBot.TickLength;

				if (ms < 1)
					ms = 1;

				sb.Append(ms.ToString(CultureInfo.InvariantCulture)).Append('|');
				sb.Append(_scrollImages[3]).Append('|');
				sb.Append(_scrollImages[4]).Append('|');
				sb.Append(_scrollImages[5]);

				WriteClientOnlyProperty("sb", sb.ToString());
			}

			#endregion

			#region Misc

			// "p" slots in order: displayMode, location, orientation, state (2 disabled, 1
			// activation), reload on click, reload unselected, load on demand (2 with Ajax, 1
			// without), load-on-demand URL, scroll auto-hide, add animation, edit on add, edit on
			// double click, select on add, close enabled, close animation, close size class, close
			// hover, add hover, each followed by '|'.
			sb.Length = 0;

			sb.Append(displayMode.ToString(CultureInfo.InvariantCulture)).Append('|');
			sb.Append(tabLocation.ToString(CultureInfo.InvariantCulture)).Append('|');

			// The orientation is rewritten only after shouldMirrorCssClass was computed, so that
			// decision still sees the original value.
			if (tabOrientation > 0 && _useTextLineBreaks)
				tabOrientation = 2;

			sb.Append(tabOrientation.ToString(CultureInfo.InvariantCulture)).Append('|');

			if (!tab.Enabled)
				sb.Append('2');
			else if (tab.EnableActivation)
				sb.Append('1');

			sb.Append('|');

			tabPostBack = tab.PostBackOptions;

			if (tabPostBack.EnableReloadingOnTabClick)
				sb.Append('1');

			sb.Append('|');

			if (tabPostBack.EnableReloadingUnselectedTab)
				sb.Append('1');

			sb.Append('|');

			if (tabPostBack.EnableLoadOnDemand)
				sb.Append(tabPostBack.EnableAjax ? '2' : '1');

			sb.Append('|');

			if (tabPostBack.EnableLoadOnDemandUrl)
				sb.Append('1');

			sb.Append('|');

			if (displayMode == 1 && _scrollImages != null && tab.ScrollButtons.AutoHide)
				sb.Append('1');

			sb.Append('|');

			TabAddNewItem tai = tab.AddNewTabItem;

			// Integer division with no clamp, e.g. 100 / 30 gives 3 and 20 / 30 gives 0.
			sb.Append((tai.AnimationDuration / TabBot.TickLength).ToString(CultureInfo.InvariantCulture)).Append('|');

			if (tai.EnableTextEditingOnAdd)
				sb.Append('1');

			sb.Append('|');

			if (tai.EnableTextEditingOnDoubleClick)
				sb.Append('1');

			sb.Append('|');

			if (tai.EnableSelect)
				sb.Append('1');

			sb.Append('|');

			if (tab.CloseButton.Enabled)
				sb.Append('1');

			sb.Append('|');

			sb.Append((tab.CloseButton.AnimationDuration / TabBot.TickLength).ToString(CultureInfo.InvariantCulture)).Append('|');

			style = tab.CloseButton.SizeCssClass;
			style = this.StyleBot.GetCssClassAttribute(style, 12);
			sb.Append(style).Append('|');
			sb.Append(this._closeImageHover).Append('|');
			sb.Append(this._addImageHover).Append('|');

			WriteClientOnlyProperty("p", sb.ToString());

			#endregion Misc

			#region tic

			// "tic" collects each tab's CSS entries followed by its image entries, then the
			// add-new item's entries under index -1.
			sb.Length = 0;

			int selIndex = tab.SelectedIndex;
			TabItemCollection tabs = tab.Tabs;

			for (int i = 0; i < tabs.Count; i++)
			{
				ContentTabItem tabItem = tabs[i];

				tabItem.TabCssClasses.AppendCssForClient(sb, i);

				// Alternate images are sent only when the main ImageUrl and that alternate are
				// each longer than one character.
				if (tabItem.ImageUrl.Length >= 2)
				{
					style = tabItem.HoverImageUrl;
					if (style.Length > 1)
						this.AppendTabImage(style, i, 1, sb);

					style = tabItem.ActiveImageUrl;
					if (style.Length > 1)
						this.AppendTabImage(style, i, 3, sb);

					style = tabItem.DisabledImageUrl;
					if (style.Length > 1)
					{
						// An enabled tab gets its disabled image under state 4, while a disabled
						// tab gets its normal ImageUrl under state 0.
						if (tabItem.Enabled)
							this.AppendTabImage(style, i, 4, sb);
						else
							this.AppendTabImage(tabItem.ImageUrl, i, 0, sb);
					}

					style = tabItem.SelectedImageUrl;

					if (style.Length > 1)
					{
						// An enabled tab that is currently selected gets its normal ImageUrl under
						// state 0; every other tab gets its selected image under state 2.
						if (tabItem.Enabled && tabItem.Index == selIndex)
							this.AppendTabImage(tabItem.ImageUrl, i, 0, sb);
						else
							this.AppendTabImage(style, i, 2, sb);
					}
				}
			}

			if (tai.Enabled)
				tai.CssClasses.AppendCssForClient(sb, -1);

			// Written only when more than two characters were collected.
			if (sb.Length > 2)
				WriteClientOnlyProperty("tic", sb.ToString());
			#endregion //tic

			#region TabMoving

			if (tab.TabMoving.Enabled)
			{
				sb.Length = 0;

				style = tab.TabMoving.CssClass;
				// "tm" is two resolved classes, TabMoving then TabMovingMarkUp, joined by '|'.
				style = this.StyleBot.GetCssClassAttribute(style, 53);
				sb.Append(style);

				style = tab.TabMoving.MarkUpCssClass;
				style = this.StyleBot.GetCssClassAttribute(style, 54);
				sb.Append('|').Append(style);

				WriteClientOnlyProperty("tm", sb.ToString());
			}

			#endregion

			base.SaveClientProperties();
		}

		/// <summary>
		/// Appends "index,50+state|url", preceded by '|' when the builder already has content, e.g.
		/// index 2 and state 1 give "2,51|" followed by the resolved URL.
		/// </summary>
		private void AppendTabImage(string url, int index, int state, StringBuilder str)
		{
			if (str.Length > 0)
				str.Append('|');

			str.Append(index.ToString(CultureInfo.InvariantCulture));
			str.Append(',');
			str.Append((50 + state).ToString(CultureInfo.InvariantCulture));

			str.Append('|');

			str.Append(this.StyleBot.ResolveImageUrl(url, true));
		}

		protected override AppStyleInfo AppStyleInfo()
		{
			char loc = 'T';
			char orientation = this._tab.TabOrientation == Orientation.Horizontal ? 'H' : 'V';
			TabLocation tl = this._tab.TabLocation;
			// Thresholds are tested from Right downward, so each location maps to the highest one
			// it reaches; e.g. Left with Horizontal gives prefix "LH" and roles such as
			// "LHControl".
			if ((int)tl >= (int)TabLocation.Right)
				loc = 'R';
			else if ((int)tl >= (int)TabLocation.Left)
				loc = 'L';
			else if ((int)tl >= (int)TabLocation.Bottom)
				loc = 'B';

			string id = string.Format(CultureInfo.InvariantCulture, "{0}{1}", loc, orientation);

			RoleInfo[] roles = new RoleInfo[]
			{
				new RoleInfo( id + "Control", 0, null, 0 ),
				new RoleInfo( id + "Content", -1, null, 0 ),
				new RoleInfo( id + "ContentHolder", -1, null, 0 ),
				new RoleInfo( id + "Tab", -1, null, 0 ),
				new RoleInfo( id + "Center", -1, null, 0 ),
				new RoleInfo( id + "Tail", -1, null, 0 ),
				new RoleInfo( id + "Text", -1, null, 0 ),
				new RoleInfo( id + "Mirror", -1, null, 0 ),
				new RoleInfo( id + "MirrorCenter", -1, null, 0 ),
				new RoleInfo( id + "Overlap", -1, null, 0 ),
				new RoleInfo( id + "Image", -1, null, 0 ),
				new RoleInfo( id + "Close", -1, null, 0 ),
				new RoleInfo( id + "CloseSize", -1, null, 0 ),
				new RoleInfo( id + "Holder", -1, null, 0 ),
				new RoleInfo( id + "HolderNoScroll", -1, null, 0 ),
				new RoleInfo( id + "HolderScroll", -1, null, 0 ),
				new RoleInfo( id + "HolderScrollInner", -1, null, 0 ),
				new RoleInfo( id + "ScrollButton", -1, null, 0 ),
				new RoleInfo( id + "ScrollButtons", -1, null, 0 ),
				new RoleInfo( id + "TabHov", -1, null, 5 ),
				new RoleInfo( id + "CenterHov", -1, null, 5 ),
				new RoleInfo( id + "TailHov", -1, null, 5 ),
				new RoleInfo( id + "TextHov", -1, null, 5 ),
				new RoleInfo( id + "MirrorHov", -1, null, 5 ),
				new RoleInfo( id + "MirrorCenterHov", -1, null, 5 ),
				new RoleInfo( id + "TabSel", -1, null, 10 ),
				new RoleInfo( id + "CenterSel", -1, null, 10 ),
				new RoleInfo( id + "TailSel", -1, null, 10 ),
				new RoleInfo( id + "TextSel", -1, null, 10 ),
				new RoleInfo( id + "MirrorSel", -1, null, 10 ),
				new RoleInfo( id + "MirrorCenterSel", -1, null, 10 ),
				new RoleInfo( id + "TabDis", -1, null, 15 ),
				new RoleInfo( id + "CenterDis", -1, null, 15 ),
				new RoleInfo( id + "TailDis", -1, null, 15 ),
				new RoleInfo( id + "TextDis", -1, null, 15 ),
				new RoleInfo( id + "MirrorDis", -1, null, 15 ),
				new RoleInfo( id + "MirrorCenterDis", -1, null, 15 ),
				new RoleInfo( id + "TabAct", -1, null, 12 ),
				new RoleInfo( id + "CenterAct", -1, null, 12 ),
				new RoleInfo( id + "TailAct", -1, null, 12 ),
				new RoleInfo( id + "TextAct", -1, null, 12 ),
				new RoleInfo( id + "MirrorAct", -1, null, 12 ),
				new RoleInfo( id + "MirrorCenterAct", -1, null, 12 ),
				new RoleInfo( id + "RoundedTopBottom", -1, null, 0 ),
				new RoleInfo( id + "RoundedLeftRight", -1, null, 0 ),
				new RoleInfo( id + "RoundedCorners", -1, null, 0 ),
				new RoleInfo( id + "RoundedFill", -1, null, 0 ),
				new RoleInfo( id + "RoundedForScroll", -1, null, 0 ),
				new RoleInfo( id + "RoundedForHolder", -1, null, 0 ),
				new RoleInfo( id + "RoundedForHolderScroll", -1, null, 0 ),
				new RoleInfo( id + "RoundedForHolderInner", -1, null, 0 ),
				new RoleInfo( id + "RoundedForHolderScrollInner", -1, null, 0 ),
				new RoleInfo( id + "ContentHolderInner", -1, null, 0 ),
				new RoleInfo( id + "TabMoving", -1, null, 20 ),
				new RoleInfo( id + "TabMovingMarkUp", -1, null, 20 )
			};

			// The roles array is passed along with the control name, the stylesheet file and the
			// class prefix.
			return new AppStyleInfo("WebTab", "ig_webtab.css", "igtab_", roles);
		}

		protected override void RaisePostDataChangedEvent()
		{
			// Events are raised in the order they were queued, and entries with any other name are
			// skipped.
			foreach (Pair pair in this.EventList)
			{
				switch (pair.First as string)
				{
					case "SelectedIndexChanged":
						this._tab.OnSelectedIndexChanged(pair.Second as TabSelectedIndexChangedEventArgs);
						break;
					case "TabItemAdded":
						this._tab.OnTabItemAdded(pair.Second as TabItemEventArgs);
						break;
					case "TabItemsMoved":
						this._tab.OnTabItemsMoved(new EventArgs());
						break;
					case "TabItemClosed":
						this._tab.OnTabItemClosed(pair.Second as TabItemEventArgs);
						break;
				}
			}
		}

		protected override bool DeferLoadPostDataProcessing
		{
			// Post data processing is deferred until view state has been loaded.
			get { return !this.LoadViewStateCalled; }
		}

		protected override bool SupportsAjaxIndicator
		{
			get { return true; }
		}
	}
}
