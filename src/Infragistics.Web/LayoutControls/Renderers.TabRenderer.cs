using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// This is implementation of RendererBase class that represents the grouping control on render stage. 
	/// </summary>
	public class TabRenderer : RendererBase
	{
		internal const string ScrollLeftImageDef		= "scrollLeft.gif";
		internal const string ScrollRightImageDef		= "scrollRight.gif";
		internal const string ScrollUpImageDef			= "scrollUp.gif";
		internal const string ScrollDownImageDef		= "scrollDown.gif";
		internal const string ScrollLeftHoverImageDef	= "scrollLeftHov.gif";
		internal const string ScrollRightHoverImageDef	= "scrollRightHov.gif";
		internal const string ScrollUpHoverImageDef		= "scrollUpHov.gif";
		internal const string ScrollDownHoverImageDef	= "scrollDownHov.gif";
		internal const string ScrollLeftPressedImageDef	= "scrollLeftPres.gif";
		internal const string ScrollRightPressedImageDef= "scrollRightPres.gif";
		internal const string ScrollUpPressedImageDef	= "scrollUpPres.gif";
		internal const string ScrollDownPressedImageDef	= "scrollDownPres.gif";
		internal const string ScrollLeftDisabledImageDef= "scrollLeftDis.gif";
		internal const string ScrollRightDisabledImageDef="scrollRightDis.gif";
		internal const string ScrollUpDisabledImageDef	= "scrollUpDis.gif";
		internal const string ScrollDownDisabledImageDef= "scrollDownDis.gif";
		internal const string CloseImageDef				= "close.gif";
		internal const string CloseImageHoverDef		= "closeHov.gif";
		internal const string AddImageDef				= "add.gif";
		internal const string AddImageHoverDef			= "addHov.gif";
		private const string ClientMarkerContentPanesHolder	= "cph";
		private const string ClientMarkerHeader		= "head";
		private const string ClientMarkerRoundedBack= "rb";
		private const string ClientMarkerScroll		= "scroll";
		private const string ClientMarkerScrollButton1	= "sb1";
		private const string ClientMarkerScrollButton2	= "sb2";
		private const string ClientMarkerTabItem	= "ti{0}";
		private const string ClientMarkerTabCloseButton	= "cb{0}";
		private const string ClientMarkerAddTab		= "ads";
		private const string ClientMarkerAddImg		= "adi";
		private const string ClientMarkerNewTab		= "nts";
		private const string ClientMarkerNewTabDiv	= "ntc";
		private const string ClientMarkerRightSpan	= "rs";
		private WebTab	_tab;
		private bool	_isRounded;
		private int		_region;
		private int[]	_map;
		private TabLocation	_location;
		private TabDisplayMode	_mode;
		private bool	_ieVertical;
		private bool	_useTextLineBreaks;
		private int		_tabItemSizeInt;
		private string	_tabItemSizeStr;

		/// <summary>
		///  Outputs server control content to a provided 
		///     <see cref="System.Web.UI.HtmlTextWriter"/> object
		///     and stores tracing information about the control
		///     if tracing is enabled.
		/// </summary>
		/// <param name="writer">
		///     The <see cref="System.Web.UI.HtmlTextWriter"/> 
		///         object that receives the control content.
		/// </param>
		protected internal override void RenderContents(HtmlTextWriter writer)
		{
			// The renderer stores the control in _tab so that all the helper methods share it. The
			// fields set below are per-render state and must be set before any helper runs.
			WebTab tab = _tab = Control as WebTab;

			// init some render condition variables
			_location = tab.TabLocation;
			_mode = tab.DisplayMode;
			_ieVertical = false;
			_useTextLineBreaks = tab.TabOrientation == System.Web.UI.WebControls.Orientation.Vertical;
			if (_useTextLineBreaks)
			{
				// real vertical mode is not supported in this version
				if (_mode >= TabDisplayMode.MultiRow) _mode = TabDisplayMode.SingleRow;
				// if textmode is not linebreaks then ie-mode is possible
				if (RunBot.UserAgent.IsIE)
				{
					// In IE, vertical text uses line breaks only when LineBreaks is chosen.
					// Otherwise it uses the IE writing-mode style, which RenderItemText applies
					// when _ieVertical is set.
					_useTextLineBreaks = tab.VerticalTextMode == TabVerticalTextMode.LineBreaks;
					_ieVertical = !_useTextLineBreaks;
				}
			}
			((TabBot)RunBot)._useTextLineBreaks = _useTextLineBreaks;

			// limit location: static mode does not support diagonal locations
			if (_mode != TabDisplayMode.Scrollable) _location = (TabLocation)((int)_location & (int)TabLocation.RightTop);

			// init tab map with float positions
			DoMap();

			// init rounded background status
			TabRoundedBackground rb = tab.ContentPane.RoundedBackground;
			_isRounded = rb.Enabled;

			// get mode
			bool design = DesignMode;
			// Designer region numbers are counted across tab headers and content panes, so the
			// counter restarts at 0 on every render.
			_region = 0;

			AddStyleAttributeToRender(writer);
			AddStandardAttributesToRender(writer);

			// prepair some rendering activation feature after common event render was done
			string acckey = string.Empty;
			if (!design)
			{
				// The control stays hidden until the client-side script has finished loading.
				writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden"); // hide until client-side loads complete

				int numstr = tab.TabIndex;
				// A tab index of 0 is the default, so no attribute is written for it.
				if (numstr != 0) writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, numstr.ToString(System.Globalization.CultureInfo.InvariantCulture));

				acckey = tab.AccessKey;
				if (acckey.Length > 0 && RunBot.UserAgent.IsWinIE)
				{
					// this is supported only by windows IE
					writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, acckey);
					// Clearing the key afterwards marks it as already handled.
					acckey = string.Empty;
				}

				string txtstr = tab.ToolTip;
				if (txtstr.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Title, txtstr);
			}
			// design-mode: set default height only if none is otherwise set
			else if (tab.HeightOfControl.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "98%");

			// android browser does not recognize 'html/body' as border-sizing: border-box rendered iframe.
			// hence we need to use a layout class on the main wrapper.
			// we will add it at the end of the main css class. this hack should be able to apply to all
			// layout contols.
			RunBot.AddMainCssClassAttribute(writer, tab.CssClasses.CssClass, 0, ClientAttributeMain, ClientValueForLayoutAttributeMain);

			writer.AddAttribute(HtmlTextWriterAttribute.Id, tab.ClientID);
			// make sure that css overflow effects work even in IE designer mode
			writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "hidden");
			// min/max-width is not supported for vertical tabs
			if (_location <= TabLocation.BottomRight)
			{
				// note:	min/max-width for Firefox is buggy because it calculates range
				//			in two different ways; e.g. it expects min == max to be
				//			equal to width; this leads to slightly differnt rendering
				//			(outwidth == width) between IE and Firefox; however, we
				//			seem to have to live with it, because there is no way to
				//			calculate max- to min-differences ahead
				// note 2:	render in this order because the IE uses the wrong order and
				//			works only with this sorting (max should come first)
				int widthLimit = tab.ContentPane.MinWidth;
				if (widthLimit > 0) writer.AddStyleAttribute("min-width", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}px", widthLimit));
				widthLimit = tab.ContentPane.MaxWidth;
				if (widthLimit > 0) writer.AddStyleAttribute("max-width", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}px", widthLimit));
			}

			// main holder of control
			writer.RenderBeginTag(HtmlTextWriterTag.Div);

			// work on top: two containers for location top or left
			bool horiz = tab.TabOrientation == System.Web.UI.WebControls.Orientation.Horizontal;

			// For top locations the header is written before the content. For bottom locations the
			// content comes first, so the DOM order matches the visual order.
			switch (_location)
			{
				case TabLocation.TopLeft:		// top
				case TabLocation.TopRight:

					RenderHeaderTopBottom(writer, true/* top */, _location == TabLocation.TopLeft, horiz, design);
					RenderContentHolder(writer, false, false, design);

					break;

				case TabLocation.BottomLeft:	// bottom
				case TabLocation.BottomRight:

					RenderContentHolder(writer, false, false, design);
					RenderHeaderTopBottom(writer, false/* bottom */, _location == TabLocation.BottomLeft, horiz, design);

					break;

				default:	// diagonal

					// Locations below RightTop are left-side locations, and LeftTop means the
					// header is anchored at the top.
					RenderHeaderLeftRight(
						writer,
						_location < TabLocation.RightTop/* left */,
						_location == TabLocation.LeftTop/* top */,
						horiz, design);
					// Right-side locations wrap the content in an inner holder so it can be offset
					// by the header width.
					RenderContentHolder(writer, _location >= TabLocation.RightTop/* inner */, horiz, design);

					break;
			}

			// finish main container
			writer.RenderEndTag();

			// The close button's hover image is resolved here for the client script. If no hover
			// image is set, the normal image is used instead.
			TabBot tb = RunBot as TabBot;
			if (tb != null)
			{
				string prenderimg = tab.CloseButton.HoverImageUrl;
				if (prenderimg.Length == 0) prenderimg = tab.CloseButton.ImageUrl;
				tb._closeImageHover = GetUrl(prenderimg, CloseImageHoverDef);
			}
		}
		/// <summary>
		/// Writes the tab items for top and bottom headers in _map order. The loop also produces a
		/// hidden template item at index Tabs.Count, used at runtime only, and an add-tab button at
		/// Tabs.Count+1. The button is written only in non-multirow modes when AddNewTabItem is
		/// enabled.
		/// </summary>
		private void RenderTabsTopBottom(HtmlTextWriter writer, bool horiz, bool design)
		{
			WebTab tab = _tab;

			int intFirst = -1;
			int len2 = -1;
			int len = tab.Tabs.Count;
			int len3 = len;
			bool multirow = _mode == TabDisplayMode.MultiRow && horiz;
			bool hasItems = len > 0;
			// These offsets are fixed before len is bumped, so they always point just past the
			// real tabs.
			int offsetNewTab = len;
			int offsetAddButton = len + 1;
			bool addTabItem = false;
			System.Web.UI.WebControls.Unit size;

			// The hidden new-tab template is also written when there are no tabs, so the client
			// always has an item to clone.
			if (tab.AddNewTabItem.Enabled || len == 0)
			{
				len++;
				// In multirow and higher modes the add button is not written, even when enabled.
				if (_mode < TabDisplayMode.MultiRow && tab.AddNewTabItem.Enabled)
				{
					len++;
					addTabItem = true;

					TabBot tb = RunBot as TabBot;
					if(tb != null)
					{
						string prenderimg = tab.AddNewTabItem.HoverImageUrl;
						if (prenderimg.Length == 0) prenderimg = tab.AddNewTabItem.ImageUrl;
						tb._addImageHover = GetUrl(prenderimg, AddImageHoverDef);
					}
				}
			}
			// len is at least 1 after the bump above, so this return is never reached.
			if (len < 1) return;

			// precalc size
			int tabItemsSize = CalculateTabItemSize(tab, horiz, design);

			TabItemCssClasses cssClasses2, cssClassesItem = tab.TabItemCssClasses;

			string cssHorlayCenterCenter = cssClassesItem.CssClass;
			cssHorlayCenterCenter = GetCssClassAttribute(cssHorlayCenterCenter, 3);

			string cssOverlapCenterCenter = tab.CssClasses.OverlappingTabsCssClass;
			if (tab.EnableOverlappingTabs) cssOverlapCenterCenter = GetCssClassAttribute(cssOverlapCenterCenter, 9);

			string cssVertlayCenterCenter = cssClassesItem.TailCssClass;
			cssVertlayCenterCenter = GetCssClassAttribute(cssVertlayCenterCenter, 5);

			string cssVertlayCenterLeft = cssClassesItem.CenterCssClass;
			cssVertlayCenterLeft = GetCssClassAttribute(cssVertlayCenterLeft, 4);

			string cssAddlayCenterRight = tab.CloseButton.SizeCssClass;
			cssAddlayCenterRight = GetCssClassAttribute(cssAddlayCenterRight, 12);

			string cssHorlayCenterLeft = cssClassesItem.TextCssClass;
			cssHorlayCenterLeft = GetCssClassAttribute(cssHorlayCenterLeft, 6);

			string cssVertlayLeftCenter = string.Empty;
			string cssVertlayLeftLeft = string.Empty;
			if (!horiz)
			{
				cssVertlayLeftCenter = cssClassesItem.MirrorCssClass;
				cssVertlayLeftCenter = GetCssClassAttribute(cssVertlayLeftCenter, 7);
				cssVertlayLeftLeft = cssClassesItem.MirrorCenterCssClass;
				cssVertlayLeftLeft = GetCssClassAttribute(cssVertlayLeftLeft, 8);
			}

			string cssHorlayCenter = cssClassesItem.ImageCssClass;
			cssHorlayCenter = GetCssClassAttribute(cssHorlayCenter, 10);

			string cssAddlayLeftRight = tab.CloseButton.CssClass;
			cssAddlayLeftRight = GetCssClassAttribute(cssAddlayLeftRight, 11);
			
			string cssAddButtonImage = tab.CloseButton.ImageUrl;
			cssAddButtonImage = GetUrl(cssAddButtonImage, CloseImageDef);

			string addButtonImageAlt = tab.CloseButton.GetAltText();
			string addButtonTooltip = tab.CloseButton.ToolTip;

			int selIndex = tab.SelectedIndex;
			bool first = false;

			// rounded border style needs info about last tab - precalc info about that
			ContentTabItem entry = null;
			// Walks from the last visible position backward and marks the last non-hidden tab as
			// _isLast. In multirow mode the walk continues and marks the last tab of each row,
			// resetting at every NextRow. When the add button is shown, no tab is marked as last.
			if (_isRounded && hasItems)
			{
				while (len3-- > 0)
				{
					entry = tab.Tabs[_map[len3]];
					entry._isLast = false;
					if (!(addTabItem || entry.Hidden))
					{
						if (!first) entry._isLast = true;
						first = true;
						if (!multirow) break;
					}
					if (multirow && entry.NextRow) first = false;
				}
			}

			bool enableDisabled = tab.TabItemStates.EnableDisabled;
			bool enableSelected = tab.TabItemStates.EnableSelected;
			string s1, s2, s3;
			bool tabEnabled = tab.Enabled;
			bool newrow = true;

			// main loop in order to render outlook tab bar;
			while (++len2 < len)
			{
				bool isSelected = false;
				bool isHidden = false;
				// The name is inverted: isEnabled is true when the item is disabled. Every
				// isEnabled branch below applies the disabled classes.
				bool isEnabled = !tabEnabled;
				string toolTip = string.Empty;
				bool showCloseButton = tab.CloseButton.Enabled;
				bool isNewTab = len2 == offsetNewTab;

				cssClasses2 = null;

				// work on tab item styles
				bool isTab = false;
				if (isNewTab)
				{
					// The design-time preview skips the new-tab template.
					if (design) continue; // new tab item only runtime OM

					isHidden = true;
				}
				else if (len2 == offsetAddButton)
				{
					cssClasses2 = tab.AddNewTabItem.CssClasses;
					toolTip = tab.AddNewTabItem.ToolTip;
					showCloseButton = false;
				}
				else
				{
					isTab = true;
					// intFirst keeps the collection index of the current tab. It is used for the
					// client markers ti{n} and cb{n}, so those follow collection order, not
					// display order.
					entry = tab.Tabs[intFirst = _map[len2]];

					isSelected = entry.Index == selIndex;
					isHidden = entry.Hidden;
					isEnabled = !entry.Enabled;
					toolTip = entry.ToolTip;
					DefaultableBoolean cbe = entry.EnableCloseButton;
					// A per-tab True always shows the close button. Default falls back to the
					// control-wide setting, and False hides it.
					showCloseButton = cbe == DefaultableBoolean.True || (cbe == DefaultableBoolean.Default && tab.CloseButton.Enabled);
					cssClasses2 = entry.TabCssClasses;
				}

				// new style-1 feature: add linebreaks to multi-line tabs
				if (multirow && !newrow && isTab && entry.NextRow)
				{
					newrow = true; 
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "0px");
					writer.AddStyleAttribute("clear", "left");
					// note: enforce block to avoid ie8 debugger problems
					// ie8 should work w/o block but lets stay on save side here
					if (!RunBot.UserAgent.IsIE || RunBot.UserAgent.IsIE8) writer.AddStyleAttribute("display", "block");
					writer.RenderBeginTag(HtmlTextWriterTag.Span);
					writer.RenderEndTag();
				}
				
				// check tab item tooltip
				if (toolTip.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Title, toolTip);

				// build render css; some generic css from tab-item properties with tooltips
				string render = cssClasses2 == null ? string.Empty : cssClasses2.CssClass;
				// The per-item class comes first, followed by the shared class.
				if (render.Length > 0)			render = string.Concat(render, " ", cssHorlayCenterCenter);
				else							render = cssHorlayCenterCenter;

				// check disabled and selected (no hover as not working cross-browser)
				if (isEnabled)
				{
					s1 = cssClassesItem.DisabledCssClass;
					if (enableDisabled) s1 = GetCssClassAttribute(s1, 31);
					if (s1.Length > 0) render = string.Concat(render, " ", s1);
					s1 = cssClasses2 == null ? string.Empty : cssClasses2.DisabledCssClass;
					if (s1.Length > 0) render = string.Concat(render, " ", s1);
				}
				else if (isSelected)
				{
					s1 = cssClassesItem.SelectedCssClass;
					if (enableSelected) s1 = GetCssClassAttribute(s1, 25);
					if (s1.Length > 0) render = string.Concat(render, " ", s1);
					s1 = cssClasses2 == null ? string.Empty : cssClasses2.SelectedCssClass;
					if (s1.Length > 0) render = string.Concat(render, " ", s1);
				}

				// Overlap is turned on by a non-empty class string. That string is resolved
				// through app styling only when EnableOverlappingTabs is set.
				if (cssOverlapCenterCenter.Length > 0)
				{
					// overlapping css enabled
					if (len2 > 0 && !newrow) render = string.Concat(render, " ", cssOverlapCenterCenter);

					// vertical css reverse overlapping position resulting in swapped z-index
					writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, isSelected ? "999" : (500 - len2).ToString(System.Globalization.CultureInfo.InvariantCulture));
				}

				// special round border style treatment: no extra borders allowed
				if (_isRounded) writer.AddStyleAttribute("border", "0px");

				// render center center span
				writer.AddAttribute(HtmlTextWriterAttribute.Class, render);

				if (isHidden)
				{
					writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
					writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
				}

				// note: add some css width style, because spans without width are
				// resulting in all OS platforms in spaces between them (which we don't want
				// to have); we take the width from the max size existing
				if (horiz)
				{
					if (isTab)
					{
						// A value of 0 means no width style is written, and the span sizes to its
						// content.
						int numstr = 0;
						size = entry.TabSize;
						if (!size.IsEmpty)
						{
							// Only pixel sizes are used. Other units fall back to the shared item
							// size.
							if (size.Type.Equals(System.Web.UI.WebControls.UnitType.Pixel)) numstr = (int)size.Value;
						}
						if (numstr == 0) numstr = tabItemsSize;
						if (numstr > 0) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, 
							string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}px", numstr));
					}
				}
				else
				{
					// note: in vertical mode use same size as in horizontal mode (instead of max size existing)
					if (tabItemsSize > 0) writer.AddStyleAttribute(HtmlTextWriterStyle.Height,
						string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}px", tabItemsSize));
				}

				// add spacing only when tabs are static
				if (isTab && _mode < TabDisplayMode.MultiRow)
				{
					// Margins are applied only to static layouts. In multirow and higher modes
					// they are ignored.
					size = entry.MarginLeading;
					if (!size.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.MarginLeft, size.ToString(System.Globalization.CultureInfo.InvariantCulture));

					size = entry.MarginTrailing;
					if (!size.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.MarginRight, size.ToString(System.Globalization.CultureInfo.InvariantCulture));
				}

				// work on attribute of center tag
				string clientMarker = null;
				if (design)
				{
					if (isTab)
					{
						// Writing designer regions can raise a SecurityException in restricted
						// hosts. It is ignored, so the tab renders without its region.
						try
						{
							AddDesignerRegionAttr(writer);
						}
						catch (System.Security.SecurityException) {}
					}
				}
				else
				{
					// check: main holder of tabs item
					if (isTab) clientMarker = string.Format(System.Globalization.CultureInfo.InvariantCulture, ClientMarkerTabItem, intFirst);
					else if (isNewTab) clientMarker = ClientMarkerNewTab;
					else if (len2 == offsetAddButton) clientMarker = ClientMarkerAddTab;
					// The add-tab marker is applied to the outer span. The add image gets its own
					// marker below.
					AddXAttribute(writer, ClientAttributeMarker, clientMarker);
				}

				// start the three layers for horizontal css styling
				writer.RenderBeginTag(HtmlTextWriterTag.Span);

					// k-tail-content
					render = cssClasses2 == null ? string.Empty : cssClasses2.TailCssClass;
					if (render.Length > 0)			render = string.Concat(render, " ", cssVertlayCenterCenter);
					else							render = cssVertlayCenterCenter;

					// check disabled and selected (no hover as not working cross-browser)
					if (isEnabled)
					{
						s1 = cssClassesItem.TailDisabledCssClass;
						if (enableDisabled) s1 = GetCssClassAttribute(s1, 33);
						if (s1.Length > 0) render = string.Concat(render, " ", s1);
						s1 = cssClasses2 == null ? string.Empty : cssClasses2.TailDisabledCssClass;
						if (s1.Length > 0) render = string.Concat(render, " ", s1);
					}
					else if (isSelected)
					{
						s1 = cssClassesItem.TailSelectedCssClass;
						if (enableSelected) s1 = GetCssClassAttribute(s1, 27);
						if (s1.Length > 0) render = string.Concat(render, " ", s1);
						s1 = cssClasses2 == null ? string.Empty : cssClasses2.TailSelectedCssClass;
						if (s1.Length > 0) render = string.Concat(render, " ", s1);
					}
					writer.AddAttribute(HtmlTextWriterAttribute.Class, render);
					writer.RenderBeginTag(HtmlTextWriterTag.Span);

						// note: we have to spare the mirror layer for horiz layouts
						if (!horiz)
						{
							// finish tail span
							writer.RenderEndTag();

							// k-mirror-content
							render = cssClasses2 == null ? string.Empty : cssClasses2.MirrorCssClass;
							if (render.Length > 0)			render = string.Concat(render, " ", cssVertlayLeftCenter);
							else							render = cssVertlayLeftCenter;

							// check disabled and selected (no hover as not working cross-browser)
							if (isEnabled)
							{
								s1 = cssClassesItem.MirrorDisabledCssClass;
								if (enableDisabled) s1 = GetCssClassAttribute(s1, 35);
								if (s1.Length > 0) render = string.Concat(render, " ", s1);
								s1 = cssClasses2 == null ? string.Empty : cssClasses2.MirrorDisabledCssClass;
								if (s1.Length > 0) render = string.Concat(render, " ", s1);
							}
							else if (isSelected)
							{
								s1 = cssClassesItem.MirrorSelectedCssClass;
								if (enableSelected) s1 = GetCssClassAttribute(s1, 29);
								if (s1.Length > 0) render = string.Concat(render, " ", s1);
								s1 = cssClasses2 == null ? string.Empty : cssClasses2.MirrorSelectedCssClass;
								if (s1.Length > 0) render = string.Concat(render, " ", s1);
							}
							writer.AddAttribute(HtmlTextWriterAttribute.Class, render);
							writer.RenderBeginTag(HtmlTextWriterTag.Span);

							// k-mirror-center-content
							render = cssClasses2 == null ? string.Empty : cssClasses2.MirrorCenterCssClass;
							if (render.Length > 0)			render = string.Concat(render, " ", cssVertlayLeftLeft);
							else							render = cssVertlayLeftLeft;
							
							// check disabled and selected (no hover as not working cross-browser)
							if (isEnabled)
							{
								s1 = cssClassesItem.MirrorCenterDisabledCssClass;
								if (enableDisabled) s1 = GetCssClassAttribute(s1, 36);
								if (s1.Length > 0) render = string.Concat(render, " ", s1);
								s1 = cssClasses2 == null ? string.Empty : cssClasses2.MirrorCenterDisabledCssClass;
								if (s1.Length > 0) render = string.Concat(render, " ", s1);
							}
							else if (isSelected)
							{
								s1 = cssClassesItem.MirrorCenterSelectedCssClass;
								if (enableSelected) s1 = GetCssClassAttribute(s1, 30);
								if (s1.Length > 0) render = string.Concat(render, " ", s1);
								s1 = cssClasses2 == null ? string.Empty : cssClasses2.MirrorCenterSelectedCssClass;
								if (s1.Length > 0) render = string.Concat(render, " ", s1);
							}
							writer.AddAttribute(HtmlTextWriterAttribute.Class, render);
							writer.RenderBeginTag(HtmlTextWriterTag.Span);
							writer.RenderEndTag();

							writer.RenderEndTag();
						}

					// k-center-content
					render = cssClasses2 == null ? string.Empty : cssClasses2.CenterCssClass;
					if (render.Length > 0)			render = string.Concat(render, " ", cssVertlayCenterLeft);
					else							render = cssVertlayCenterLeft;

					// work on close button size css for unused design space 
					if (showCloseButton && !design) render = string.Concat(render, " ", cssAddlayCenterRight);
					
					// check disabled and selected (no hover as not working cross-browser)
					if (isEnabled)
					{
						s1 = cssClassesItem.CenterDisabledCssClass;
						if (enableDisabled) s1 = GetCssClassAttribute(s1, 32);
						if (s1.Length > 0) render = string.Concat(render, " ", s1);
						s1 = cssClasses2 == null ? string.Empty : cssClasses2.CenterDisabledCssClass;
						if (s1.Length > 0) render = string.Concat(render, " ", s1);
					}
					else if (isSelected)
					{
						s1 = cssClassesItem.CenterSelectedCssClass;
						if (enableSelected) s1 = GetCssClassAttribute(s1, 26);
						if (s1.Length > 0) render = string.Concat(render, " ", s1);
						s1 = cssClasses2 == null ? string.Empty : cssClasses2.CenterSelectedCssClass;
						if (s1.Length > 0) render = string.Concat(render, " ", s1);
					}

					writer.AddAttribute(HtmlTextWriterAttribute.Class, render);

					writer.RenderBeginTag(HtmlTextWriterTag.Span);
				
						// button image
						clientMarker = null;
						render = isTab ? entry.ImageUrl : string.Empty;
						if (render.Length > 0)
						{
							s3 = render;
							// The disabled or selected image is used only when its URL is longer
							// than one character. Otherwise the normal image stays.
							if (isEnabled) s3 = entry.DisabledImageUrl;
							else if (isSelected) s3 = entry.SelectedImageUrl;
							if (s3.Length > 1) // only show a valid image url
							{
								// use specialized image if any
								render = s3;
							}
							
							render = ResolveUrlOfImage(render);
						}
						if (len2 == offsetAddButton)
						{
							// in this case get image from link definition
							render = tab.AddNewTabItem.ImageUrl;
							// An empty URL falls back to the default add image. The value "none",
							// or any URL of one or two characters, suppresses the image.
							if (render.Length == 0 || (render.Length > 2 && !render.Equals("none")))
								render = GetUrl(render, AddImageDef);
							else render = string.Empty;
							clientMarker = ClientMarkerAddImg;
						}

						// check disabled and selected (no hover as not working cross-browser)
						s1 = cssClasses2 == null ? string.Empty : cssClasses2.TextCssClass;
						if (s1.Length > 0)		s1 = string.Concat(s1, " ", cssHorlayCenterLeft);
						else					s1	= cssHorlayCenterLeft;

						if (isEnabled)
						{
							s2 = cssClassesItem.TextDisabledCssClass;
							if (enableDisabled) s2 = GetCssClassAttribute(s2, 34);
							if (s2.Length > 0) s1 = string.Concat(s1, " ", s2);
							s2 = cssClasses2 == null ? string.Empty : cssClasses2.TextDisabledCssClass;
							if (s2.Length > 0) s1 = string.Concat(s1, " ", s2);
						}
						else if (isSelected)
						{
							s2 = cssClassesItem.TextSelectedCssClass;
							if (enableSelected) s2 = GetCssClassAttribute(s2, 28);
							if (s2.Length > 0) s1 = string.Concat(s1, " ", s2);
							s2 = cssClasses2 == null ? string.Empty : cssClasses2.TextSelectedCssClass;
							if (s2.Length > 0) s1 = string.Concat(s1, " ", s2);
						}

						// tab text
						string txtstr = isTab ? entry.Text : string.Empty;
						if (len2 == offsetAddButton) txtstr = tab.AddNewTabItem.Text;
						// The template item shows the new-tab text.
						if (isNewTab) txtstr = tab.AddNewTabItem.TextForNewTab;

						if (render.Length > 0) // add tab image
						{
							string alt = isTab ? entry.ImageAltText : tab.AddNewTabItem.GetAltText();
							string icss = cssClasses2 == null ? string.Empty : cssClasses2.ImageCssClass;
							if (icss.Length > 0) icss = string.Concat(icss, " ", cssHorlayCenter);
							else				 icss	= cssHorlayCenter;

							// Non-tab items always put the image first. Tabs use ImageAlignment to
							// choose the side.
							if (!isTab || (isTab && entry.ImageAlignment == TabImageAlignment.Left))
							{
								if (clientMarker != null) AddXAttribute(writer, ClientAttributeMarker, clientMarker);
								RenderItemImage(writer, render, alt, icss);
								// The template item skips the 0px font size, so its empty text
								// still holds space.
								RenderItemText(writer, txtstr, s1, !isNewTab, false);
							}
							else
							{
								RenderItemText(writer, txtstr, s1, !isNewTab, false);
								RenderItemImage(writer, render, alt, icss);
							}
						}
						else RenderItemText(writer, txtstr, s1, !isNewTab, false);

					// finish center span
					writer.RenderEndTag();

				// This closes the tail span that was left open for horizontal layouts.
				if (horiz)
				{
					// finish three layer span
					writer.RenderEndTag();
				}

				if (showCloseButton)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Src, cssAddButtonImage);
					writer.AddAttribute(HtmlTextWriterAttribute.Class, cssAddlayLeftRight);
					if (design)
					{
						writer.AddStyleAttribute(HtmlTextWriterStyle.Left, "5px");
						writer.AddStyleAttribute(HtmlTextWriterStyle.Margin, "0px");
						writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, "100000");
						writer.AddStyleAttribute(HtmlTextWriterStyle.Top, "2px");
					}
					else
					{
						writer.AddAttribute(HtmlTextWriterAttribute.Alt, addButtonImageAlt);
						if (addButtonTooltip.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Title, addButtonTooltip);

						// The template item gets no cb marker, because intFirst would still refer
						// to the last real tab.
						if (!isNewTab) AddXAttribute(writer, ClientAttributeMarker, string.Format(System.Globalization.CultureInfo.InvariantCulture, ClientMarkerTabCloseButton, intFirst));
					}
					writer.RenderBeginTag(HtmlTextWriterTag.Img);
					writer.RenderEndTag();
				}

				// This closes the item's outer span.
				writer.RenderEndTag();

				// newrow is cleared only after a visible item, so hidden items at the start of a
				// row do not count as its first item.
				if (!isHidden) newrow = false;
			}
		}
		/// <summary>
		/// Each call uses the next designer region number, so regions must be added in the same
		/// order the designer enumerates them.
		/// </summary>
		private void AddDesignerRegionAttr(HtmlTextWriter writer)
		{
			writer.AddAttribute(DesignerRegion.DesignerRegionAttributeName, 
				_region.ToString(System.Globalization.CultureInfo.InvariantCulture));
			_region++;
		}
		/// <summary>
		/// Returns the shared item size in pixels from TabItemSize, or 0 when it is unset or not in
		/// pixels. Only for vertical tabs in design mode is a width estimated from the text
		/// instead.
		/// </summary>
		private int CalculateTabItemSize(WebTab tab, bool horiz, bool design)
		{
			System.Web.UI.WebControls.Unit unit = tab.TabItemSize;
			int s = 0;
			if (!unit.IsEmpty)
			{
				System.Web.UI.WebControls.UnitType unittype = unit.Type;
				if (unittype.Equals(System.Web.UI.WebControls.UnitType.Pixel)) s = (int)unit.Value;
			}
			// Returns the explicit pixel size whenever there is one. Without one, the estimate
			// runs only for vertical tabs in the designer.
			if (s > 0 || !design || horiz) return s;

			// determine dynamic size for vertical design-time usage only
			int index = tab.Tabs.Count;
			// 20 px are reserved when a close button is shown, 10 px otherwise.
			int t = tab.CloseButton.Enabled ? 20 : 10;
			while (index-- > 0)
			{
				ContentTabItem entry = tab.Tabs[index];
				string str = entry.Text;
				// When the text holds markup, only the characters up to and including the first
				// '<' are counted. At 11 px per character, the text "Home" with a close button
				// gives 4*11+20 = 64, plus 20 if the tab has an image.
				int i = str.IndexOf('<') + 1;
				if (i < 1) i = str.Length;
				i = (i * 11) + t;
				if (entry.ImageUrl.Length > 0) i += 20;
				if (i > s) s = i;
			}
			return s;
		}
		/// <summary>
		/// This is the same estimate for a single item.
		/// </summary>
		private int GetTabItemSize(WebTab tab, ContentTabItem tabItem)
		{
			int t = tab.CloseButton.Enabled ? 20 : 10;
			string str = tabItem.Text;
			int i = str.IndexOf('<') + 1;
			if (i < 1) i = str.Length;
			i = (i * 11) + t;
			if (tabItem.ImageUrl.Length > 0) i += 20;
			return i;
		}
		/// <summary>
		/// Writes the text span. When txt is null, an empty span with display:none is written
		/// instead. allow1px sets font-size 0 on empty text, unless allowEmpty is set. allowEmpty
		/// leaves empty text empty instead of replacing it with &amp;nbsp;.
		/// </summary>
		private void RenderItemText(HtmlTextWriter writer, string txt, string css, bool allow1px, bool allowEmpty)
		{
			if (txt == null)
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
				writer.RenderBeginTag(HtmlTextWriterTag.Span);
				writer.RenderEndTag();
				return;
			}

			txt = txt.Trim();
			writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
			if (_ieVertical)
			{
				writer.AddStyleAttribute("writing-mode", "tb-rl");
				writer.AddStyleAttribute("line-height", "normal");
				writer.AddStyleAttribute("display", "inline");
			}
			// The single & evaluates both sides, but the result is the same as &&.
			if (txt.Length == 0 & allow1px && !allowEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "0px");

			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			if (txt.Length == 0 || txt.Equals("&nbsp;"))
			{
				// Empty text is replaced with &nbsp; so the span keeps its line height.
				if (!allowEmpty) txt = "&nbsp;";
			}
			else if (_useTextLineBreaks)
			{
				// add linebreaks after each char with special skip patterns for html tags
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				int nt = -1;
				int nc = -2;
				int br = -2;
				for (int i = 0; i < txt.Length; i++)
				{
					char c = txt[i];
					// nt marks a '<'. If the next character is neither '/' nor a letter or digit,
					// the '<' is not a tag, and breaks resume.
					if (nt >= 0 && i == nt+1 && c != '/' && !char.IsLetterOrDigit(c)) nt = -1;
					if (i > 0 && nt < 0 && br+1 != i)
					{
						if (br <= 0 || c != '<') sb.Append("<br />");
					}
					if (c == '<') { nt = i; br = -2; nc = i; }
					if (c == '>')
					{
						// br records the '>' of a plain opening tag, meaning one that is neither
						// self-closing nor a closing tag. The next character then gets no break,
						// so content starts right after the tag.
						if (nc >= 0 && txt[i-1] != '/' && txt[nc+1] != '/') br = i;
						nc = -2;
						nt = -1;
					}
					sb.Append(c);
				}
				txt = sb.ToString();
			}

			// output is interpreted as html code
			if (txt.Length > 0) writer.Write(txt);
			writer.RenderEndTag();
		}
		private void RenderItemImage(HtmlTextWriter writer, string src, string alt, string css)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
			writer.AddAttribute(HtmlTextWriterAttribute.Src, src);
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, alt);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}
		/// <summary>
		/// Writes the header holder for top and bottom locations. In scrollable mode the scroll
		/// buttons come before the tabs, and the tabs sit inside two clipping spans. The scroll
		/// marker sits on the inner span.
		/// </summary>
		private void RenderHeaderTopBottom(HtmlTextWriter writer, bool top, bool left, bool horiz, bool design)
		{
			WebTab tab = _tab;

			TabRoundedBackground rb = tab.ContentPane.RoundedBackground;
			TabCssClasses classes = tab.CssClasses;
			bool scroll = _mode == TabDisplayMode.Scrollable;

			string cssp = classes.HeaderHolderCssClass;
			string css = GetCssClassAttribute(cssp, 13);
			if (_isRounded)
			{
				cssp = rb.HolderOfTabsCssClass;
				css = string.Concat(css, " ", GetCssClassAttribute(cssp, 48));
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
			// Multirow and higher modes need an automatic height so all rows fit.
			if (_mode >= TabDisplayMode.MultiRow) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "auto");
			AddXAttribute(writer, ClientAttributeMarker, ClientMarkerHeader);
			if (!tab.VisibleHeader)
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
			}

			// container to hold tabs and prev/next buttons
			writer.RenderBeginTag(HtmlTextWriterTag.Span);

			// render dummy input box: used instead of html4-tabIndex for better (all) browser support
			if (!design) RenderInput(writer, left ? "20px" : "90%", "50%");

			// button holder for scrollable mode
			// Note: scroll buttons are left of first tab
			if (scroll)
			{
				TabScrollButtons scrollButtons = tab.ScrollButtons;
				cssp = scrollButtons.CssClass;
				css = GetCssClassAttribute(cssp, 18);
				if (_isRounded)
				{
					cssp = rb.HolderOfScrollButtonsCssClass;
					css = string.Concat(css, " ", GetCssClassAttribute(cssp, 47));
				}

				// When AutoHide is on, the buttons start hidden, and the client shows them once
				// the tabs overflow.
				if (scrollButtons.AutoHide) writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
				writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
				writer.RenderBeginTag(HtmlTextWriterTag.Span);

				RenderScrollButtons(writer, true, design);

				writer.RenderEndTag();

				// scrolling modus: special css to hide surplus tabs		/ has to be left of tabs
				cssp = classes.TabsHolderWithScrollCssClass;
				css = GetCssClassAttribute(cssp, 15);
				writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
				writer.RenderBeginTag(HtmlTextWriterTag.Span);

				cssp = classes.TabsHolderInnerWithScrollCssClass;
				css = GetCssClassAttribute(cssp, 16);
				AddXAttribute(writer, ClientAttributeMarker, ClientMarkerScroll);
			}
			else
			{
				// no scrolling
				cssp = classes.TabsHolderWithoutScrollCssClass;
				css = GetCssClassAttribute(cssp, 14);
				// Right-aligned static tabs float right inside the holder.
				if (!left)
				{
					// return right from float
					writer.AddStyleAttribute("float", "right");
					writer.AddStyleAttribute("width", "auto");
				}
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
			writer.RenderBeginTag(HtmlTextWriterTag.Span);

			// main rendering method for tab items
			RenderTabsTopBottom(writer, horiz, design);

			// special space-filling container for rounded right-to-left render mode
			if (!left && _isRounded)
			{
				AddXAttribute(writer, ClientAttributeMarker, ClientMarkerRightSpan);
				writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingLeft, "8px");
				writer.AddStyleAttribute("position", "relative");
				writer.AddStyleAttribute("font", "2px");
				writer.RenderBeginTag(HtmlTextWriterTag.Span);

				writer.Write("&nbsp;");

				/* filler div container */
				writer.RenderEndTag();
			}

			// finish container for scrollables
			if (scroll) writer.RenderEndTag();

			// finish tabs-container
			writer.RenderEndTag();

			// finish hold of scroll elements to make scroll buttons independent from tabs
			writer.RenderEndTag();
		}
		/// <summary>
		/// Writes the content holder. inner adds a nested div, used for right-side locations, and
		/// the cph marker then moves to that inner div. leftRightHoriz offsets the holder by the
		/// header width: a negative margin when inner, and the same margin added back on the inner
		/// div.
		/// </summary>
		private void RenderContentHolder(HtmlTextWriter writer, bool inner, bool leftRightHoriz, bool design)
		{
			WebTab tab = _tab;

			if (_isRounded)
			{
				// CSSFIX: 2013.09.25 - For the backgound color properties we need to instruct the browser that the element needs to be colored up to border-edge(origin) since we are using margin
				// information to render some color. This will fix the issue with Chrome and Google Experiment bar browsers.
				writer.AddStyleAttribute("border", "0px");
				writer.AddStyleAttribute("background", "none");
			}

			string cssPerc;
			if (leftRightHoriz)
			{
				// Only RenderHeaderLeftRight sets _tabItemSizeStr, and it runs before this call
				// whenever leftRightHoriz is true.
				cssPerc = _tabItemSizeStr;
				// make margin
				writer.AddStyleAttribute(HtmlTextWriterStyle.MarginLeft, inner ? "-" + cssPerc : cssPerc);
			}

			// prepair main attributes
			cssPerc = tab.ContentPane.HolderCssClass;
			string css = GetCssClassAttribute(cssPerc, 2);

			writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
			if (!inner) AddXAttribute(writer, ClientAttributeMarker, ClientMarkerContentPanesHolder);

			if (!tab.VisibleContent)
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
			}

			// container that holds content-panes
			writer.RenderBeginTag(HtmlTextWriterTag.Div);

			// check for inner container (needed within inner tab locations)
			if (inner)
			{
				AddXAttribute(writer, ClientAttributeMarker, ClientMarkerContentPanesHolder);
				if (_isRounded)
				{
					// CSSFIX: 2013.09.25 - For the backgound color properties we need to instruct the browser that the element needs to be colored up to border-edge(origin) since we are using margin
					// information to render some color. This will fix the issue with Chrome and Google Experiment bar browsers.
					writer.AddStyleAttribute("border", "0px");
					writer.AddStyleAttribute("background", "none");
				}

				if (leftRightHoriz)
				{
					cssPerc = _tabItemSizeStr;
				writer.AddStyleAttribute(HtmlTextWriterStyle.MarginLeft, cssPerc);
				}

				cssPerc = tab.ContentPane.HolderInnerCssClass;
				css = GetCssClassAttribute(cssPerc, 52);
				writer.AddAttribute(HtmlTextWriterAttribute.Class, css);

				writer.RenderBeginTag(HtmlTextWriterTag.Div);
			}

			// write all content-panes
			RenderContentPanes(writer, design);

			// finish inner container
			if (inner) writer.RenderEndTag();

			// finish main container
			writer.RenderEndTag();
		}
		/// <summary>
		/// Writes the header for left and right locations as an absolutely positioned column. For
		/// horizontal text its width is the item size, 100 px by default. Right-side headers use a
		/// negative left margin of the same size.
		/// </summary>
		private void RenderHeaderLeftRight(HtmlTextWriter writer, bool left, bool top, bool horiz, bool design)
		{
			WebTab tab = _tab;

			bool scroll = _mode == TabDisplayMode.Scrollable;
			TabRoundedBackground rb = tab.ContentPane.RoundedBackground;
			TabCssClasses classes = tab.CssClasses;

			// precalc single size
			_tabItemSizeInt = CalculateTabItemSize(tab, true, false);
			if (horiz)
			{
				if (_tabItemSizeInt == 0) _tabItemSizeInt = 100;
				_tabItemSizeStr = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}px", _tabItemSizeInt);
			}

			string cssp, css;
			if (scroll)
			{
				TabScrollButtons scrollButtons = tab.ScrollButtons;
				cssp = scrollButtons.CssClass;
				css = GetCssClassAttribute(cssp, 18);
				if (_isRounded)
				{
					cssp = rb.HolderOfScrollButtonsCssClass;
					css = string.Concat(css, " ", GetCssClassAttribute(cssp, 47));
				}

				if (scrollButtons.AutoHide) writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
				if (horiz)
				{
					// The scroll buttons are moved past a left-hand header, or pulled back over a
					// right-hand one.
					if (left)
						writer.AddStyleAttribute(HtmlTextWriterStyle.Left, _tabItemSizeStr);
					else
						writer.AddStyleAttribute(HtmlTextWriterStyle.MarginLeft, string.Concat("-", _tabItemSizeStr));
				}
				writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
				writer.RenderBeginTag(HtmlTextWriterTag.Span);

				RenderScrollButtons(writer, false, design);

				writer.RenderEndTag();
			}

			// main holder of scroll buttons and tabs
			if (!tab.VisibleHeader)
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
			}

			if (horiz)
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, _tabItemSizeStr);
				if (!left) writer.AddStyleAttribute(HtmlTextWriterStyle.MarginLeft, string.Concat("-", _tabItemSizeStr));
			}
			writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "hidden");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
			// A z-index of 999 keeps the header above the content holder it overlaps.
			writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, "999");

			// 1: header container
			cssp = classes.HeaderHolderCssClass;
			css = GetCssClassAttribute(cssp, 13);
			if (_isRounded || scroll)
			{
				// new: different css styling in scrollable mode
				if (_isRounded && scroll)
				{
					cssp = rb.HolderOfScrollableTabsCssClass;
					css = string.Concat(css, " ", GetCssClassAttribute(cssp, 49));
				}
				else if(scroll)
				{
					cssp = classes.TabsHolderWithScrollCssClass;
					css = string.Concat(css, " ", GetCssClassAttribute(cssp, 15));
				}
				else
				{
					cssp = rb.HolderOfTabsCssClass;
					css = string.Concat(css, " ", GetCssClassAttribute(cssp, 48));
				}
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
			AddXAttribute(writer, ClientAttributeMarker, ClientMarkerHeader);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);

			// too-surface container
			writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "hidden");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
			if (_isRounded || scroll)
			{
				if (_isRounded && scroll)
				{
					cssp = rb.HolderInnerOfScrollableTabsCssClass;
					css = GetCssClassAttribute(cssp, 51);
				}
				else if(scroll)
				{
					cssp = classes.TabsHolderInnerWithScrollCssClass;
					css = GetCssClassAttribute(cssp, 16);
				}
				else
				{
					cssp = rb.HolderInnerOfTabsCssClass;
					css = GetCssClassAttribute(cssp, 50);
				}

				writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
			}

			writer.RenderBeginTag(HtmlTextWriterTag.Div);

			// 2: container for input and buttons
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			if (scroll)
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
				AddXAttribute(writer, ClientAttributeMarker, ClientMarkerScroll);
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Div);

			// first add the dummy input
			if (!design) RenderInput(writer, "10px", top ? "10px" : "90%");

			// start left-right tabbing renderer
			RenderTabsLeftRight(writer, left, horiz, design);

			// 2,1: tab main container
			writer.RenderEndTag();

			// 2: container for input and buttons
			writer.RenderEndTag();

			// 1: header container
			writer.RenderEndTag();
		}
		/// <summary>
		/// Writes the tab items for left and right headers. Unlike the top/bottom version, the add
		/// button is written in every mode, margins become top and bottom, and only the single last
		/// visible tab is marked as _isLast. The mirror layers are written for horizontal text
		/// here, the reverse of the top/bottom layout.
		/// </summary>
		private void RenderTabsLeftRight(HtmlTextWriter writer, bool left, bool horiz, bool design)
		{
			WebTab tab = _tab;

			int intFirst = -1;
			int len2 = -1;
			int len = tab.Tabs.Count;
			int len3 = len;
			bool hasItems = len > 0;
			int offsetNewTab = len;
			int offsetAddButton = len + 1;
			bool addTabItem = false;
			System.Web.UI.WebControls.Unit size;

			if (tab.AddNewTabItem.Enabled || len == 0)
			{
				len++;
				// The add button does not depend on the display mode here.
				if (tab.AddNewTabItem.Enabled)
				{
					len++;
					addTabItem = true;

					TabBot tb = RunBot as TabBot;
					if(tb != null)
					{
						string prenderimg = tab.AddNewTabItem.HoverImageUrl;
						if (prenderimg.Length == 0) prenderimg = tab.AddNewTabItem.ImageUrl;
						tb._addImageHover = GetUrl(prenderimg, AddImageHoverDef);
					}
				}
			}
			if (len < 1) return;

			// precalc size
			int tabItemsSize = CalculateTabItemSize(tab, horiz, design);

			TabItemCssClasses cssClasses2, cssClassesItem = tab.TabItemCssClasses;

			string cssHorlayCenterCenter = cssClassesItem.CssClass;
			cssHorlayCenterCenter = GetCssClassAttribute(cssHorlayCenterCenter, 3);

			string cssOverlapCenterCenter = tab.CssClasses.OverlappingTabsCssClass;
			if (tab.EnableOverlappingTabs) cssOverlapCenterCenter = GetCssClassAttribute(cssOverlapCenterCenter, 9);

			string cssVertlayCenterCenter = cssClassesItem.TailCssClass;
			cssVertlayCenterCenter = GetCssClassAttribute(cssVertlayCenterCenter, 5);

			string cssVertlayCenterLeft = cssClassesItem.CenterCssClass;
			cssVertlayCenterLeft = GetCssClassAttribute(cssVertlayCenterLeft, 4);

			string cssAddlayCenterRight = tab.CloseButton.SizeCssClass;
			cssAddlayCenterRight = GetCssClassAttribute(cssAddlayCenterRight, 12);

			string cssHorlayCenterLeft = cssClassesItem.TextCssClass;
			cssHorlayCenterLeft = GetCssClassAttribute(cssHorlayCenterLeft, 6);

			string cssVertlayLeftCenter = string.Empty;
			string cssVertlayLeftLeft = string.Empty;
			if (horiz)
			{
				cssVertlayLeftCenter = cssClassesItem.MirrorCssClass;
				cssVertlayLeftCenter = GetCssClassAttribute(cssVertlayLeftCenter, 7);
				cssVertlayLeftLeft = cssClassesItem.MirrorCenterCssClass;
				cssVertlayLeftLeft = GetCssClassAttribute(cssVertlayLeftLeft, 8);
			}

			string cssHorlayCenter = cssClassesItem.ImageCssClass;
			cssHorlayCenter = GetCssClassAttribute(cssHorlayCenter, 10);

			string cssAddlayLeftRight = tab.CloseButton.CssClass;
			cssAddlayLeftRight = GetCssClassAttribute(cssAddlayLeftRight, 11);
			
			string cssAddButtonImage = tab.CloseButton.ImageUrl;
			cssAddButtonImage = GetUrl(cssAddButtonImage, CloseImageDef);

			string addButtonImageAlt = tab.CloseButton.GetAltText();
			string addButtonTooltip = tab.CloseButton.ToolTip;

			int selIndex = tab.SelectedIndex;
			bool first = false;

			// rounded border style needs info about last tab - precalc info about that
			ContentTabItem entry = null;
			// Only one tab is marked as last, because rows do not apply to side headers.
			if (_isRounded && hasItems)
			{
				while (len3-- > 0)
				{
					entry = tab.Tabs[_map[len3]];
					entry._isLast = false;
					if (!(addTabItem || entry.Hidden))
					{
						if (!first) entry._isLast = true;
						first = true;
						break;
					}
				}
			}

			bool enableDisabled = tab.TabItemStates.EnableDisabled;
			bool enableSelected = tab.TabItemStates.EnableSelected;
			string s1, s2, s3;
			bool tabEnabled = tab.Enabled;
			bool newrow = true;

			// main loop in order to render outlook tab bar;
			while (++len2 < len)
			{
				bool isSelected = false;
				bool isHidden = false;
				bool isEnabled = !tabEnabled;
				string toolTip = string.Empty;
				bool showCloseButton = tab.CloseButton.Enabled;
				bool isNewTab = len2 == offsetNewTab;

				cssClasses2 = null;

				// work on tab item styles
				bool isTab = false;
				if (isNewTab)
				{
					// The new-tab template is written only at runtime.
					if (design) continue; // new tab item only runtime OM

					isHidden = true;
				}
				else if (len2 == offsetAddButton)
				{
					cssClasses2 = tab.AddNewTabItem.CssClasses;
					toolTip = tab.AddNewTabItem.ToolTip;
					showCloseButton = false;
				}
				else
				{
					isTab = true;
					entry = tab.Tabs[intFirst = _map[len2]];

					isSelected = entry.Index == selIndex;
					isHidden = entry.Hidden;
					isEnabled = !entry.Enabled;
					toolTip = entry.ToolTip;
					DefaultableBoolean cbe = entry.EnableCloseButton;
					showCloseButton = cbe == DefaultableBoolean.True || (cbe == DefaultableBoolean.Default && tab.CloseButton.Enabled);
					cssClasses2 = entry.TabCssClasses;
				}

				// check tab item tooltip
				if (toolTip.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Title, toolTip);

				// build render css; some generic css from tab-item properties with tooltips
				string render = cssClasses2 == null ? string.Empty : cssClasses2.CssClass;
				if (render.Length > 0)			render = string.Concat(render, " ", cssHorlayCenterCenter);
				else							render = cssHorlayCenterCenter;

				// check disabled and selected (no hover as not working cross-browser)
				if (isEnabled)
				{
					s1 = cssClassesItem.DisabledCssClass;
					if (enableDisabled) s1 = GetCssClassAttribute(s1, 31);
					if (s1.Length > 0) render = string.Concat(render, " ", s1);
					s1 = cssClasses2 == null ? string.Empty : cssClasses2.DisabledCssClass;
					if (s1.Length > 0) render = string.Concat(render, " ", s1);
				}
				else if (isSelected)
				{
					s1 = cssClassesItem.SelectedCssClass;
					if (enableSelected) s1 = GetCssClassAttribute(s1, 25);
					if (s1.Length > 0) render = string.Concat(render, " ", s1);
					s1 = cssClasses2 == null ? string.Empty : cssClasses2.SelectedCssClass;
					if (s1.Length > 0) render = string.Concat(render, " ", s1);
				}

				if (cssOverlapCenterCenter.Length > 0)
				{
					// overlapping css enabled
					if (len2 > 0 && !newrow) render = string.Concat(render, " ", cssOverlapCenterCenter);

					// vertical css reverse overlapping position resulting in swapped z-index
					writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, isSelected ? "999" : (500 - len2).ToString(System.Globalization.CultureInfo.InvariantCulture));
				}
				writer.AddAttribute(HtmlTextWriterAttribute.Class, render);
				if (isHidden)
				{
					writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
					writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
				}

				// note: add some css width style, because spans without width are resulting in all OS platforms in spaces between them (which we don't want to have); we take the height from the max size existing
				if (!horiz)
				{
					// have to work with tab-item sizes in vertical mode (for multi-row layout offsets)
					if (isTab)
					{
						int numstr = 0;
						size = entry.TabSize;
						if (!size.IsEmpty)
						{
							if (size.Type.Equals(System.Web.UI.WebControls.UnitType.Pixel)) numstr = (int)size.Value;
						}
						if (numstr == 0) numstr = tabItemsSize;
						if (numstr > 0) writer.AddStyleAttribute(HtmlTextWriterStyle.Height,
							string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}px", numstr));
					}
				}
				else
				{
					// note: in horizontal mode use same size as in vertical mode (instead of max size existing)
					if (tabItemsSize > 0)
						writer.AddStyleAttribute(HtmlTextWriterStyle.Width, 
							string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}px", tabItemsSize));
				}

				// add spacing only for tabs
				if (isTab)
				{
					size = entry.MarginLeading;
					if (!size.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.MarginTop, size.ToString(System.Globalization.CultureInfo.InvariantCulture));

					size = entry.MarginTrailing;
					if (!size.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.MarginBottom, size.ToString(System.Globalization.CultureInfo.InvariantCulture));
				}

				// work on attribute of center tag
				string clientMarker = null;
				if (design)
				{
					if (isTab)
					{
						// This writes the designer region without the SecurityException guard used
						// in the other paths.
						writer.AddAttribute(DesignerRegion.DesignerRegionAttributeName, _region.ToString(System.Globalization.CultureInfo.InvariantCulture));
						_region++;
					}
				}
				else
				{
					// check: main holder of tabs item
					if (isTab) clientMarker = string.Format(System.Globalization.CultureInfo.InvariantCulture, ClientMarkerTabItem, intFirst);
					else if (isNewTab) clientMarker = ClientMarkerNewTab;
					else if (len2 == offsetAddButton) clientMarker = ClientMarkerAddTab;
					AddXAttribute(writer, ClientAttributeMarker, clientMarker);
				}

				writer.RenderBeginTag(HtmlTextWriterTag.Span);

					// start the three layers for vertical css styling
					if (horiz)
					{
						// k-tail-content
						render = cssClasses2 == null ? string.Empty : cssClasses2.TailCssClass;
						if (render.Length > 0)			render = string.Concat(render, " ", cssVertlayCenterCenter);
						else							render = cssVertlayCenterCenter;

						// check disabled and selected (no hover as not working cross-browser)
						if (isEnabled)
						{
							s1 = cssClassesItem.TailDisabledCssClass;
							if (enableDisabled) s1 = GetCssClassAttribute(s1, 33);
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
							s1 = cssClasses2 == null ? string.Empty : cssClasses2.TailDisabledCssClass;
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
						}
						else if (isSelected)
						{
							s1 = cssClassesItem.TailSelectedCssClass;
							if (enableSelected) s1 = GetCssClassAttribute(s1, 27);
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
							s1 = cssClasses2 == null ? string.Empty : cssClasses2.TailSelectedCssClass;
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
						}
						writer.AddAttribute(HtmlTextWriterAttribute.Class, render);
						writer.RenderBeginTag(HtmlTextWriterTag.Span);
					}

					// k-center-content
					render = cssClasses2 == null ? string.Empty : cssClasses2.CenterCssClass;
					if (render.Length > 0)			render = string.Concat(render, " ", cssVertlayCenterLeft);
					else							render = cssVertlayCenterLeft;

					// work on close button size css for unused design space 
					if (showCloseButton && !design) render = string.Concat(render, " ", cssAddlayCenterRight);
					
					// check disabled and selected (no hover as not working cross-browser)
					if (isEnabled)
					{
						s1 = cssClassesItem.CenterDisabledCssClass;
						if (enableDisabled) s1 = GetCssClassAttribute(s1, 32);
						if (s1.Length > 0) render = string.Concat(render, " ", s1);
						s1 = cssClasses2 == null ? string.Empty : cssClasses2.CenterDisabledCssClass;
						if (s1.Length > 0) render = string.Concat(render, " ", s1);
					}
					else if (isSelected)
					{
						s1 = cssClassesItem.CenterSelectedCssClass;
						if (enableSelected) s1 = GetCssClassAttribute(s1, 26);
						if (s1.Length > 0) render = string.Concat(render, " ", s1);
						s1 = cssClasses2 == null ? string.Empty : cssClasses2.CenterSelectedCssClass;
						if (s1.Length > 0) render = string.Concat(render, " ", s1);
					}
					writer.AddAttribute(HtmlTextWriterAttribute.Class, render);

					writer.RenderBeginTag(HtmlTextWriterTag.Span);
				
						// button image
						clientMarker = null;
						render = isTab ? entry.ImageUrl : string.Empty;
						if (render.Length > 0)
						{
							s3 = render;
							if (isEnabled) s3 = entry.DisabledImageUrl;
							else if (isSelected) s3 = entry.SelectedImageUrl;
							if (s3.Length > 1) // only show a valid image url
							{
								// use specialized image if any
								render = s3;
							}
							
							render = ResolveUrlOfImage(render);
						}
						if (len2 == offsetAddButton)
						{
							// in this case get image from link definition
							render = tab.AddNewTabItem.ImageUrl;
							if (render.Length == 0 || (render.Length > 2 && !render.Equals("none")))
								render = GetUrl(render, AddImageDef);
							else render = string.Empty;
							clientMarker = ClientMarkerAddImg;
						}

						// check disabled and selected (no hover as not working cross-browser)
						s1 = cssClasses2 == null ? string.Empty : cssClasses2.TextCssClass;
						if (s1.Length > 0)		s1 = string.Concat(s1, " ", cssHorlayCenterLeft);
						else					s1	= cssHorlayCenterLeft;

						if (isEnabled)
						{
							s2 = cssClassesItem.TextDisabledCssClass;
							if (enableDisabled) s2 = GetCssClassAttribute(s2, 34);
							if (s2.Length > 0) s1 = string.Concat(s1, " ", s2);
							s2 = cssClasses2 == null ? string.Empty : cssClasses2.TextDisabledCssClass;
							if (s2.Length > 0) s1 = string.Concat(s1, " ", s2);
						}
						else if (isSelected)
						{
							s2 = cssClassesItem.TextSelectedCssClass;
							if (enableSelected) s2 = GetCssClassAttribute(s2, 28);
							if (s2.Length > 0) s1 = string.Concat(s1, " ", s2);
							s2 = cssClasses2 == null ? string.Empty : cssClasses2.TextSelectedCssClass;
							if (s2.Length > 0) s1 = string.Concat(s1, " ", s2);
						}

						// tab text
						string txtstr = isTab ? entry.Text : string.Empty;
						if (len2 == offsetAddButton)
						{
							txtstr = tab.AddNewTabItem.Text;
							// only for vertical display empty '+' text is hidden because we will be showing an image (since displaying '+' char is problematic)
							// for example in vertical mode '+' will appear as right-angle and only for some cultures '+' will appear correctly as vertical positioned '+'
							if (txtstr.Length == 0 && !horiz)
								txtstr = null;
						}

						if (isNewTab) txtstr = tab.AddNewTabItem.TextForNewTab;

						if (render.Length > 0) // add tab image
						{
							string alt = isTab ? entry.ImageAltText : tab.AddNewTabItem.GetAltText();
							string icss = cssClasses2 == null ? string.Empty : cssClasses2.ImageCssClass;
							if (icss.Length > 0) icss = string.Concat(icss, " ", cssHorlayCenter);
							else				 icss	= cssHorlayCenter;

							if (!isTab || (isTab && entry.ImageAlignment == TabImageAlignment.Left))
							{
								if (clientMarker != null) AddXAttribute(writer, ClientAttributeMarker, clientMarker);
								RenderItemImage(writer, render, alt, icss);
								// allowEmpty is set for vertical text, so empty text stays empty
								// there.
								RenderItemText(writer, txtstr, s1, !isNewTab, !horiz);
							}
							else
							{
								RenderItemText(writer, txtstr, s1, !isNewTab, !horiz);
								RenderItemImage(writer, render, alt, icss);
							}
						}
						else RenderItemText(writer, txtstr, s1, !isNewTab, !horiz);

					// finish center span
					writer.RenderEndTag();

					if (horiz)
					{
						// finish three layer span
						writer.RenderEndTag();
					}
					
					// start the three layers for horizontal css styling
					if (horiz)
					{
						// k-mirror-content
						render = cssClasses2 == null ? string.Empty : cssClasses2.MirrorCssClass;
						if (render.Length > 0)			render = string.Concat(render, " ", cssVertlayLeftCenter);
						else							render = cssVertlayLeftCenter;

						// check disabled and selected (no hover as not working cross-browser)
						if (isEnabled)
						{
							s1 = cssClassesItem.MirrorDisabledCssClass;
							if (enableDisabled) s1 = GetCssClassAttribute(s1, 35);
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
							s1 = cssClasses2 == null ? string.Empty : cssClasses2.MirrorDisabledCssClass;
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
						}
						else if (isSelected)
						{
							s1 = cssClassesItem.MirrorSelectedCssClass;
							if (enableSelected) s1 = GetCssClassAttribute(s1, 29);
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
							s1 = cssClasses2 == null ? string.Empty : cssClasses2.MirrorSelectedCssClass;
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
						}
						writer.AddAttribute(HtmlTextWriterAttribute.Class, render);
						writer.RenderBeginTag(HtmlTextWriterTag.Span);

						// k-mirror-center-content
						render = cssClasses2 == null ? string.Empty : cssClasses2.MirrorCenterCssClass;
						if (render.Length > 0)			render = string.Concat(render, " ", cssVertlayLeftLeft);
						else							render = cssVertlayLeftLeft;
							
						// check disabled and selected (no hover as not working cross-browser)
						if (isEnabled)
						{
							s1 = cssClassesItem.MirrorCenterDisabledCssClass;
							if (enableDisabled) s1 = GetCssClassAttribute(s1, 36);
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
							s1 = cssClasses2 == null ? string.Empty : cssClasses2.MirrorCenterDisabledCssClass;
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
						}
						else if (isSelected)
						{
							s1 = cssClassesItem.MirrorCenterSelectedCssClass;
							if (enableSelected) s1 = GetCssClassAttribute(s1, 30);
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
							s1 = cssClasses2 == null ? string.Empty : cssClasses2.MirrorCenterSelectedCssClass;
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
						}
						writer.AddAttribute(HtmlTextWriterAttribute.Class, render);
						writer.RenderBeginTag(HtmlTextWriterTag.Span);
						writer.RenderEndTag();

						writer.RenderEndTag();
					}
					else
					{
						// k-tail-content
						render = cssClasses2 == null ? string.Empty : cssClasses2.TailCssClass;
						if (render.Length > 0)			render = string.Concat(render, " ", cssVertlayCenterCenter);
						else							render = cssVertlayCenterCenter;

						// check disabled and selected (no hover as not working cross-browser)
						if (isEnabled)
						{
							s1 = cssClassesItem.TailDisabledCssClass;
							if (enableDisabled) s1 = GetCssClassAttribute(s1, 33);
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
							s1 = cssClasses2 == null ? string.Empty : cssClasses2.TailDisabledCssClass;
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
						}
						else if (isSelected)
						{
							s1 = cssClassesItem.TailSelectedCssClass;
							if (enableSelected) s1 = GetCssClassAttribute(s1, 27);
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
							s1 = cssClasses2 == null ? string.Empty : cssClasses2.TailSelectedCssClass;
							if (s1.Length > 0) render = string.Concat(render, " ", s1);
						}
						writer.AddAttribute(HtmlTextWriterAttribute.Class, render);
						writer.RenderBeginTag(HtmlTextWriterTag.Span);
						writer.RenderEndTag();
					}

					if (showCloseButton)
					{
						writer.AddAttribute(HtmlTextWriterAttribute.Src, cssAddButtonImage);
						writer.AddAttribute(HtmlTextWriterAttribute.Class, cssAddlayLeftRight);
						if (design)
						{
						writer.AddStyleAttribute(HtmlTextWriterStyle.Left, "5px");
						writer.AddStyleAttribute(HtmlTextWriterStyle.Margin, "0px");
						writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, "100000");
						writer.AddStyleAttribute(HtmlTextWriterStyle.Top, "2px");
						}
						else
						{
							writer.AddAttribute(HtmlTextWriterAttribute.Alt, addButtonImageAlt);
							if (addButtonTooltip.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Title, addButtonTooltip);

							if (!isNewTab) AddXAttribute(writer, ClientAttributeMarker, string.Format(System.Globalization.CultureInfo.InvariantCulture, ClientMarkerTabCloseButton, intFirst));
						}
						writer.RenderBeginTag(HtmlTextWriterTag.Img);
						writer.RenderEndTag();
					}

				// finish main span for center center tag
				writer.RenderEndTag();

				if (!isHidden) newrow = false;
			}
		}
		/// <summary>
		/// Writes the previous and next buttons. horiz picks the left/right images or the up/down
		/// defaults. It also stores the hover, pressed and disabled URLs for the client in a fixed
		/// order: previous 0-2, then next 3-5.
		/// </summary>
		private void RenderScrollButtons(HtmlTextWriter writer, bool horiz, bool design)
		{
			TabScrollButtons buttons = _tab.ScrollButtons;
			TabScrollButton previous = buttons.PreviousButton;
			TabScrollButton next = buttons.NextButton;

			string previousImg = GetUrl(previous.ImageUrl, horiz ? ScrollLeftImageDef : ScrollUpImageDef);

			string nextImg = GetUrl(next.ImageUrl, horiz ? ScrollRightImageDef : ScrollDownImageDef);

			string css = GetCssClassAttribute(previous.CssClass, 17);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
			writer.AddAttribute(HtmlTextWriterAttribute.Src, previousImg);
			if (!design)
			{
				AddXAttribute(writer, ClientAttributeMarker, ClientMarkerScrollButton1);
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, buttons.GetAltText(true, horiz));
				if (previous.ToolTip.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Title, previous.ToolTip);
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();

			css = GetCssClassAttribute(next.CssClass, 17);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
			writer.AddAttribute(HtmlTextWriterAttribute.Src, nextImg);
			if (!design)
			{
				AddXAttribute(writer, ClientAttributeMarker, ClientMarkerScrollButton2);
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, buttons.GetAltText(false, horiz));
				if (next.ToolTip.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Title, next.ToolTip);
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();

			// Set the image rollover urls
			TabBot tb = RunBot as TabBot;
			if (tb == null) return;

			// The array is kept between calls and its six slots are overwritten each time.
			if(tb._scrollImages == null) tb._scrollImages = new string[6];

			tb._scrollImages[0] = GetUrl(previous.GetImgUrl(1), horiz ? ScrollLeftHoverImageDef : ScrollUpHoverImageDef);
			tb._scrollImages[1] = GetUrl(previous.GetImgUrl(2), horiz ? ScrollLeftPressedImageDef : ScrollUpPressedImageDef);
			tb._scrollImages[2] = GetUrl(previous.GetImgUrl(3), horiz ? ScrollLeftDisabledImageDef : ScrollUpDisabledImageDef);
			tb._scrollImages[3] = GetUrl(next.GetImgUrl(1), horiz ? ScrollRightHoverImageDef : ScrollDownHoverImageDef);
			tb._scrollImages[4] = GetUrl(next.GetImgUrl(2), horiz ? ScrollRightPressedImageDef : ScrollDownPressedImageDef);
			tb._scrollImages[5] = GetUrl(next.GetImgUrl(3), horiz ? ScrollRightDisabledImageDef : ScrollDownDisabledImageDef);
		}
		/// <summary>
		/// Writes one pane per tab, in collection order rather than display order. At runtime every
		/// pane is written, and those not selected or hidden get display:none. In the designer only
		/// the selected pane is written, and the method returns after writing it.
		/// </summary>
		private void RenderContentPanes(HtmlTextWriter writer, bool design)
		{
			WebTab tab			= _tab;
			TabRoundedBackground rb	= tab.ContentPane.RoundedBackground;
			bool allowUrl		= tab.PostBackOptions.EnableLoadOnDemandUrl;

			string cssperc;
			string css;
			string margin = null;
			string mtop = null;
			string width = null;
			string height = null;
			if (_isRounded)
			{
				// Locations from LeftTop on are side locations. The rounded pane sizes depend on
				// whether the tabs are beside or above the content.
				if (_location >= TabLocation.LeftTop)
				{
					height = "95%";
					width = tab.TabOrientation == System.Web.UI.WebControls.Orientation.Horizontal ? "75%" : "95%";
				}
				else
				{
					width = "95%";
					height = tab.TabOrientation == System.Web.UI.WebControls.Orientation.Horizontal ? "92%" : "75%";
				}

				AddXAttribute(writer, ClientAttributeMarker, ClientMarkerRoundedBack);

				// round border style of backgrounds
				cssperc	= rb.CornersCssClass;
				cssperc	= GetCssClassAttribute(cssperc, 45);
				css		= GetCssClassAttribute(rb.CornersCssClass, 44);
				string st = GetCssClassAttribute(rb.CornersCssClass, 43);
				string sb	= GetCssClassAttribute(rb.CornersCssClass, 46);
				// The corner layout uses the same CornersCssClass resolved under four styling
				// indexes.
				RoundedCorners.RenderCssFull(writer, cssperc, st, css, sb, rb.SizeOfCorners);

				margin		= string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}px", rb.ContentPaddingLeft);
				mtop	= string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}px", rb.ContentPaddingTop);
			}

			// main client side css for contentpane container
			cssperc = tab.ContentPane.CssClass;
			css = GetCssClassAttribute(cssperc, 1);
			int previous = -1;
			int n = tab.Tabs.Count;
			int selIndex = tab.SelectedIndex;
			while (++previous < n)
			{
				if (!design || previous == selIndex)
				{
					// prepair render attributes
					ContentTabItem entry = tab.Tabs[previous];

					// margin is set only for rounded backgrounds. In that case each pane is offset
					// and sized inside the corner frame.
					if (margin != null)
					{
						writer.AddStyleAttribute(HtmlTextWriterStyle.Left, margin);
						writer.AddStyleAttribute(HtmlTextWriterStyle.Top, mtop);
						writer.AddStyleAttribute(HtmlTextWriterStyle.Width, width);
						writer.AddStyleAttribute(HtmlTextWriterStyle.Height, height);
					}

					cssperc = entry.CssClass;
					if (cssperc.Length > 0) cssperc	= string.Concat(cssperc, " ", css);
					else cssperc = css;
					writer.AddAttribute(HtmlTextWriterAttribute.Class, cssperc);

					// ok, render them
					if (design)
					{
						if (entry.HasContentOrUserUrl() == DefaultableBoolean.True)
						{
							try
							{
								AddDesignerRegionAttr(writer);
							}
							catch (System.Security.SecurityException)
							{
							}

							entry.RenderControl(writer);
							// The designer shows a single pane. Returning here also skips the
							// new-tab container, which is runtime-only anyway.
							return;
						}

						entry.RenderDesignUrl(writer);
						return;
					}
					else
					{
						// non-selected or hidden content panes
						if (previous != selIndex || entry.Hidden)
						{
							writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
							writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
						}
						DefaultableBoolean cbe = entry.EnableLoadOnDemandUrl;
						if (cbe == DefaultableBoolean.True || (allowUrl && cbe == DefaultableBoolean.Default))
							entry._loadUrl = false;
						// The address attribute carries the pane's collection index and the marker
						// "c" plus that index, for example c2 for the third pane.
						string x = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}{2}", ClientAttributeAddress, ":", previous);
						string y = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}c{2}", ClientAttributeMarker, ":", previous);
						AddXAttribute(writer, x, y);
						entry.RenderControl(writer);
					}
				}
			}

			if (!design)
			{
				// add container for new tab on runtime: works only J/S wise
				if (tab.AddNewTabItem.Enabled || n == 0)
				{
					if (margin != null)
					{
						writer.AddStyleAttribute(HtmlTextWriterStyle.Left, margin);
						writer.AddStyleAttribute(HtmlTextWriterStyle.Top, mtop);
						writer.AddStyleAttribute(HtmlTextWriterStyle.Width, width);
						writer.AddStyleAttribute(HtmlTextWriterStyle.Height, height);
					}
					writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
					writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
					writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
					AddXAttribute(writer, ClientAttributeMarker, ClientMarkerNewTabDiv);
					writer.RenderBeginTag(HtmlTextWriterTag.Div);
					writer.RenderEndTag();
				}
			}
		}
		/// <summary>
		/// Writes the client-state field, a read-only input nearly hidden behind the control, and a
		/// hidden label. The input receives keyboard focus and key events. left and top place it
		/// inside the header.
		/// </summary>
		private void RenderInput(HtmlTextWriter writer, string left, string top)
		{
			// render ClientState container
			RenderClientStateField(writer);

			// render hidden label and input field: we have to use this workaround
			// in order to capture keydown events client-side
			WebTab tab	= _tab;
			string natid = tab.GetInputID();
			writer.AddAttribute(HtmlTextWriterAttribute.Id, natid);
			writer.AddAttribute(HtmlTextWriterAttribute.Name, natid);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, tab.GetInputValue());

			// get position, because safari doesnt support tabs w/o size and w/ focus
			writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
			writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, "-1");
			// note: do not use opacity, because it's for webkit, firefox, mozilla, ie and o9;
			// note: on safari outline 1px is very important to get internal tabbing handling right;
			bool safari	= RunBot.UserAgent.IsSafari;
			if (safari) writer.AddStyleAttribute("outline", "0");
			// Safari gets a 1px input with outline 0, because it cannot focus an element with no
			// size. Other browsers get 0px.
			int numstr = safari ? 1 : 0;
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width,		numstr.ToString(System.Globalization.CultureInfo.InvariantCulture) + "px");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height,	numstr.ToString(System.Globalization.CultureInfo.InvariantCulture) + "px");
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize,	"1px");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Padding, "0px");
			writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, null);

			writer.AddStyleAttribute(HtmlTextWriterStyle.Left, left);
			writer.AddStyleAttribute(HtmlTextWriterStyle.Top, top);
			writer.AddStyleAttribute("border", "0px");
			// The tab index moves onto this input only when activation is enabled.
			if (tab.EnableActivation)
			{
				numstr = tab.TabIndex;
				if (numstr != 0) writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, numstr.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
			string acckey = tab.AccessKey;
			if (acckey.Length > 0 && RunBot.UserAgent.IsWinIE)
			{
				// this is supported only by windows IE
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, acckey);
				acckey = string.Empty;
			}

			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.For, natid);
			writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "1px");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
			writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, "-1");
			writer.RenderBeginTag(HtmlTextWriterTag.Label);
			writer.Write("&nbsp;");
			writer.RenderEndTag();
		}
		/// <summary>
		/// Builds _map so that _map[position] is the index in tab.Tabs of the item shown at that
		/// position. Items with VisibleIndex &gt;= 0 are placed first; an index past the end is
		/// clamped to the last slot. On a collision the item takes the next free slot forward, else
		/// the nearest free slot backward, and its VisibleIndex is rewritten to the slot it got.
		/// Items with a negative VisibleIndex then fill the remaining gaps in collection order.
		/// Example with three items where VisibleIndex is 1, 1 and -1: item 0 goes to slot 1, item
		/// 1 collides and moves to slot 2, and item 2 fills slot 0, so _map is {2, 0, 1}.
		/// </summary>
		private void DoMap()
		{
			// init vars
			WebTab tab = _tab;
			ContentTabItem entry;
			int index, index3 = -1;
			int len2 = tab.Tabs.Count;
			// The array is reused across renders and grows only when needed, so it may be longer
			// than the tab count. Only the first len2 entries are meaningful.
			if (_map == null || _map.Length < len2) _map = new int[len2];
			while(++index3 < len2) _map[index3] = -1;

			// place items with a visible index; on collision search a free position forward, then backward
			index3 = -1;
			while(++index3 < len2)
			{
				entry = tab.Tabs[index3];
				if ((index = entry.VisibleIndex) < 0) continue;
				// Clamping means several large indexes all start at the last slot, and the
				// backward search then spreads them out.
				if (index >= len2) index = len2-1;
				if (_map[index] < 0)
				{
					_map[index] = index3;
					continue;
				}
				bool found = false;
				while (++index < len2)
				{
					if (_map[index] < 0)
					{
						_map[index] = index3;
						entry.VisibleIndex = index;
						found = true;
						break;
					}
				}
				if (found) continue;
				index = len2;
				while (index-- > 0)
				{
					if (_map[index] < 0)
					{
						_map[index] = index3;
						entry.VisibleIndex = index;
						break;
					}
				}
			}

			// place items without a visible index into the remaining free positions
			index = -1;
			index3 = -1;
			while(++index3 < len2)
			{
				entry = tab.Tabs[index3];
				if (entry.VisibleIndex >= 0) continue;
				// index is not reset between items, so each unindexed item continues scanning
				// after the slot taken by the previous one. This keeps the fill order ascending
				// and the whole pass linear.
				while (++index < len2)
				{
					if (_map[index] < 0)
					{
						_map[index] = index3;
						break;
					}
				}
			}

			// verify that every position got a tab item
			for (index3=0; index3<len2; index3++)
			{
				// Every slot must hold an item, because the render loops read tab.Tabs[_map[i]]
				// for each i below the tab count. A slot left at -1 would fail there with an
				// unclear error, so the failure is raised here with a clear message.
				if (_map[index3] < 0)
				{
					string s = SR.GetString("LS_TabRenderer_VisibleIndexException");
					// Falls back to a fixed message when the localized resource is missing or
					// empty.
					if (s==null || s.Length==0) s = "Failure to calculate missing VisibleIndex property of tab items";
					throw new Exception(s);
				}
			}
		}
		/// <summary>
		/// A URL shorter than two characters is treated as unset, and the default file name with
		/// the igtab_ prefix is used. The result is always resolved as an image URL.
		/// </summary>
		private string GetUrl(string url, string def)
		{
			if (url == null || url.Length < 2) 
				url = string.Format(System.Globalization.CultureInfo.InvariantCulture, "igtab_{0}", def);
			return ResolveUrlOfImage(url);
		}
		private void AddCssClassAttribute(HtmlTextWriter writer, string cssClass, int appStylingIndex)
		{
			cssClass = GetCssClassAttribute(cssClass, appStylingIndex);
			if (cssClass.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
		}
		private string GetCssClassAttribute(string cssClass, int appStylingIndex)
		{
			return StyleBot.GetCssClassAttribute(cssClass, appStylingIndex);
		}
		private string ResolveUrlOfImage(string url)
		{
			return StyleBot.ResolveImageUrl(url, true);
		}
		private bool IsAppStyling
		{
			get
			{
				return StyleBot.EnableAppStylingResolved || StyleBot.CompatibilityMode;
			}
		}
	}
}
