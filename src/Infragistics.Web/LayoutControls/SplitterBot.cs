/*
 * Connects a WebSplitter to its client script: it writes splitter and bar settings out as client
 * properties, reads pane state posted back from the browser, and queues server events for what
 * changed. On postback, HandleLoadPostData stores the event argument when the splitter itself is
 * the event target. The two transaction-list loaders then compare each pane's and the bar's state
 * before and after the posted values are applied, and add named Pair entries to EventList.
 * RaisePostDataChangedEvent later dispatches those entries to the splitter. SaveExtraValues has to
 * run before SaveClientProperties for the collapse images to be written.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Web.UI.Framework;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Globalization;

namespace Infragistics.Web.UI.LayoutControls
{
	internal class SplitterBot : RunBot
	{
		/// <summary>
		/// Set with an "as" cast, so it is null when the control is not a WebSplitter; the members
		/// below use it without a null check.
		/// </summary>
		private WebSplitter _splitter;
		private string _collapseImages = string.Empty;

		public SplitterBot(IControlMain iControlMain) : base(iControlMain) { _splitter = iControlMain as WebSplitter;	}

		protected override void SaveClientCollections(ArrayList collectionList)
		{
			base.SaveClientCollections(collectionList);
			// Adds the pane collection as a client collection, so the pane state posted back from
			// the browser reaches LoadClientCollections.
			collectionList.Add(this._splitter.Panes);
		}

		/// <summary>
		/// Holds the posted event argument split on ':', for example "Collapse:1" becomes
		/// ["Collapse", "1"]; LoadClientCollectionsTransactionList reads it later in the same
		/// request.
		/// </summary>
		private string[] _postArgs;
		protected internal override bool HandleLoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			if (postCollection != null && _splitter.ClientID.Equals(postCollection["__EVENTTARGET"]))
			{
				string eventArg = postCollection["__EVENTARGUMENT"];
				// Arguments of two characters or fewer are ignored, so _postArgs stays null for
				// them.
				if (eventArg != null && eventArg.Length > 2)
					this._postArgs = eventArg.Split(':');
			}
			return base.HandleLoadPostData(postDataKey, postCollection);
		}

		protected override void LoadClientCollections(object[] collections)
		{
			if (collections == null || collections.Length < 1) return;
			Dictionary<string, object> pCol = collections[0] as Dictionary<string, object>;
			if (pCol == null || pCol.Count < 1) return;

			SplitterPaneCollection panes = this._splitter.Panes;
			int paneCount = (panes == null) ? 0 : panes.Count;
			if (paneCount < 1) return;

			foreach (KeyValuePair<string, object> entry in	pCol)
			{
				string key = entry.Key;
				// Only keys that start with a digit are treated as pane indexes, for example "2"
				// addresses panes[2]; an index at or past paneCount is skipped.
				if (key.Length >= 0 && Char.IsDigit(key[0]))
				{
					int index = Int32.Parse(key, CultureInfo.InvariantCulture);
					if (index < paneCount)
						((IClientState)panes[index]).LoadClientProperties(entry.Value as object[]);
				}
			}
		}

		protected override void LoadClientCollectionsTransactionList(object[] collections)
		{
			if (collections == null || collections.Length < 1) return;
			Dictionary<string, object> pCol = collections[0] as Dictionary<string, object>;
			
			SplitterPaneCollection panes = this._splitter.Panes;
			int paneCount = (panes == null) ? 0 : panes.Count;
			if (paneCount < 1) return;

			// VS#31032 - to determine if the Expanded and Collapsed events need to be raised.
			int collapseIndex = -1;
			bool isExpand = false;
			// With "Expand:0", the first part does not contain "ollaps", so isExpand is true and
			// pane 0 gets an Expanded event; collapseIndex then keeps the loop below from queuing
			// a second collapse or expand event for the same pane.
			if (this._postArgs != null && this._postArgs.Length == 2)
			{
				isExpand = this._postArgs[0].IndexOf("ollaps") < 0;
				collapseIndex = Int32.Parse(_postArgs[1], CultureInfo.InvariantCulture);
				if (collapseIndex >= 0 && collapseIndex < paneCount)
					this.EventList.Add(isExpand ? new Pair("Expanded", new SplitterPaneExpandedEventArgs(panes[collapseIndex])) :
						new Pair("Collapsed", new SplitterPaneCollapsedEventArgs(panes[collapseIndex])));
			}

			if (pCol == null || pCol.Count < 1) return;
			foreach (KeyValuePair<string, object> entry in pCol)
			{
				object[] array = entry.Value as object[];
				// Each entry is [pane index as string, property id, value]. The pane's Collapsed
				// and Size are read before LoadPositionalProperty so that a change can be detected
				// afterwards.
				if (array != null && array.Length == 3)
				{
					string key = array[0] as string;
					if (key != null && key.Length >= 0 && Char.IsDigit(key[0]))
					{
						int index = Int32.Parse(key, CultureInfo.InvariantCulture);
						if (index < paneCount)
						{
							SplitterPane pane = panes[index];
							if (pane != null)
							{
								bool oldCollapse = pane.Collapsed;
								Unit oldSize = pane.Size;
								((IClientState)pane).LoadPositionalProperty((int)array[1], array[2]);
								// VS#31032 - to determine if the Expanded and Collapsed events need to be raised.
								if (index != collapseIndex && oldCollapse != pane.Collapsed)
									this.EventList.Add(oldCollapse ? new Pair("Expanded", new SplitterPaneExpandedEventArgs(pane)) :
										new Pair("Collapsed", new SplitterPaneCollapsedEventArgs(pane)));
								// VS#31685, to raise the "SizeChanged" event
								if (!oldSize.Equals(pane.Size))
									this.EventList.Add(new Pair("SizeChanged", new SplitterPaneSizeChangedEventArgs(pane)));
							}
						}
					}
				}
			}
		}

		protected override void LoadClientPropsTransactionList(Dictionary<string, object> list)
		{
			if (list == null || list.Count == 0) return;
			base.LoadClientPropsTransactionList(list);
			// Slot 2 holds the bar position as "old:new". IndexOf(':') < 1 rejects a value with no
			// colon or with a leading one. The slot is cleared before parsing, so the same move is
			// not reported again. For example, "1:2" queues a BarPosition event with panes[1] and
			// panes[2].
			string positionData = this.GetValue(2, string.Empty);
			if (positionData == null || positionData.IndexOf(':') < 1) return;
			// clear it
			LoadPositionalProperty(2, null);
			string[] indexes = positionData.Split(':');

			SplitterPaneCollection panes = this._splitter.Panes;
			int paneCount = panes.Count;
			int oldIndex = Int32.Parse(indexes[0], CultureInfo.InvariantCulture);
			int newIndex = Int32.Parse(indexes[1], CultureInfo.InvariantCulture);
			if (oldIndex < paneCount && newIndex < paneCount)
				this.EventList.Add(new Pair("BarPosition", new SplitterBarPositionChangedEventArgs(panes[oldIndex], panes[newIndex])));
		}

		protected internal override void PopulateScriptDescriptor(ScriptBehaviorDescriptor descriptor)
		{
			base.PopulateScriptDescriptor(descriptor);
			descriptor.Name = Control.ClientID;
			descriptor.Type = "Infragistics.Web.UI.WebSplitter";
		}

		protected override void RegisterScripts(List<ScriptReference> scriptReferences)
		{
			scriptReferences.Add(ResolveScriptReference("Infragistics.Web.UI.SharedScripts", "Infragistics.Web.UI.SharedScripts_obf", "igLayoutPane.js"));
			scriptReferences.Add(ResolveScriptReference("Infragistics.Web.UI.LayoutControls.WebSplitter.js", "Infragistics.Web.UI.LayoutControls.WebSplitter.js_obf", "igSplitter.js"));
		}


		#region LoadTransAndSaveClientProps
		/// <summary>
		/// Three client property slots; slot 2 is the bar position read by
		/// LoadClientPropsTransactionList.
		/// </summary>
		protected override int PropCount { get { return 3; } }
		protected override void SaveClientProperties()
		{
			SplitterBar bar = this._splitter.SplitterBar;
			bool isHoriz = this._splitter.Orientation == Orientation.Horizontal;
			StringBuilder sb = new StringBuilder();
			System.Web.UI.CssStyleCollection styleCol = this._splitter.Attributes.CssStyle;
			// vis is 1 by default, 2 when _appStylist is set, and otherwise 0 if an inline
			// visibility style is "hidden". Only all-lowercase or all-uppercase spellings of the
			// key and value are matched.
			int vis = 1; // VS#28476
			if (this._splitter._appStylist) vis = 2;
			else
			{
				foreach (string key in styleCol.Keys)
				{
					if (key == "visibility" || key == "VISIBILITY")
					{
						if (styleCol[key] == "hidden" || styleCol[key] == "HIDDEN")
							vis = 0;
					}
				}
			}

			// The "ow" value starts with five digits: the orientation as an int, then
			// resize-with-browser, enabled and async-update flags (1 or 0), then vis. For example,
			// orientation 0 with resize and enabled set and vis 1 gives "01101".
			sb.Append((int)this._splitter.Orientation).Append((this._splitter.ResizeWithBrowser ? 1 : 0)).Append((this._splitter.Enabled ? 1 : 0))
				.Append((this._splitter.UpdateChildControlsByAsyncPostBack ? 1 : 0)).Append(vis);

      // Four '|'-separated class strings follow, each combining the bar's own class with the
      // app-style role for the current orientation, so their order must match what the client
      // script expects.
      sb.Append('|').Append(StyleBot.GetCssClassAttribute(bar.HoverCssClass, isHoriz ? ApplicationStyleCategory.StyleType.HSplitBarHover : ApplicationStyleCategory.StyleType.VSplitBarHover));
      sb.Append('|').Append(StyleBot.GetCssClassAttribute(bar.PressedCssClass, isHoriz ? ApplicationStyleCategory.StyleType.HSplitBarPressed : ApplicationStyleCategory.StyleType.VSplitBarPressed));
      sb.Append('|').Append(StyleBot.GetCssClassAttribute(bar.ShadowCssClass, isHoriz ? ApplicationStyleCategory.StyleType.HSplitBarShadow : ApplicationStyleCategory.StyleType.VSplitBarShadow));
      sb.Append('|').Append(StyleBot.GetCssClassAttribute(bar.ShadowLimitCssClass, isHoriz ? ApplicationStyleCategory.StyleType.HSplitBarShadowLimit : ApplicationStyleCategory.StyleType.VSplitBarShadowLimit));

			this.WriteClientOnlyProperty("ow", sb.ToString());

			// A length check of more than 1 skips both an empty string and a single-character one.
			if (this._collapseImages.Length > 1)
				this.WriteClientOnlyProperty("imgs", this._collapseImages);

			base.SaveClientProperties();
		}
		internal void SaveExtraValues(string images)
		{
			// Stores the images string for the next SaveClientProperties call; this method writes
			// nothing to the client by itself.
			this._collapseImages = images;
		}
		#endregion // LoadTransAndSaveClientProps

		#region AppStyling
		protected override Infragistics.Web.UI.Framework.AppStyling.AppStyleInfo AppStyleInfo()
		{
			// Declares the style roles for the splitter: the control itself, panes, vertical and
			// horizontal bars with hover, pressed and shadow variants, the collapse button, and
			// bar thickness.
			Infragistics.Web.UI.Framework.AppStyling.RoleInfo[] roleInfo = new Infragistics.Web.UI.Framework.AppStyling.RoleInfo[] 
			{
				new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("Control", 0),
				new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("Pane", -1),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("VSplitBar", -1),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("VSplitBarHover", -1, null, 4),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("VSplitBarPressed", -1, null, 8),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("HSplitBar", -1),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("HSplitBarHover", -1, null, 4),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("HSplitBarPressed", -1, null, 8),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("VSplitBarShadow", -1),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("VSplitBarShadowLimit", -1, null, 4),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("HSplitBarShadow", -1),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("HSplitBarShadowLimit", -1, null, 4),
				new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("CollapseSplitBarButton", -1, null, 10),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("VSplitBarWidth", -1),
				new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("HSplitBarHeight", -1)
			};

			// Names the control, its stylesheet and the class prefix that application styling uses
			// to build the class names for the roles above.
			return new Infragistics.Web.UI.Framework.AppStyling.AppStyleInfo("WebSplitter", "ig_splitter.css", "igspl_", roleInfo);
		}
		#endregion // AppStyling

		#region WebDataInput-Specific
		/// <summary>
		/// Events fire in the order they were queued, so a pane's Collapsed or Expanded comes
		/// before its SizeChanged. Entries with any other name are ignored.
		/// </summary>
		protected override void RaisePostDataChangedEvent()
		{
			foreach (Pair args in this.EventList)
			{
				switch (args.First as string)
				{
					case "Collapsed":
						this._splitter.OnCollapsed(args.Second as SplitterPaneCollapsedEventArgs);
						break;
					case "Expanded":
						this._splitter.OnExpanded(args.Second as SplitterPaneExpandedEventArgs);
						break;
					case "SizeChanged":
						this._splitter.OnSplitterPaneSizeChanged(args.Second as SplitterPaneSizeChangedEventArgs);
						break;
					case "BarPosition":
						this._splitter.OnSplitterBarPositionChanged(args.Second as SplitterBarPositionChangedEventArgs);
						break;
				}
			}
		}

		/// <summary>
		/// Post data is deferred until view state has loaded, so the loaders above compare posted
		/// values against pane state already restored from view state.
		/// </summary>
		protected override bool DeferLoadPostDataProcessing
		{
			get
			{
				return !LoadViewStateCalled;
			}
		}

		#endregion // WebDataInput-Specific
	}
}
