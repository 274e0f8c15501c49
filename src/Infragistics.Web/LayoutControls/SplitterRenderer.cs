/*
 * Produces the HTML for a WebSplitter: an outer div holding a fixed-layout table whose cells are
 * the panes and the split bars between them, with optional collapse and expand image buttons on
 * each bar. RenderContents drives the whole pass: it resets per-render fields, computes a default
 * pane size, then alternates RenderPane and RenderSplitBar, and RenderSplitBar calls
 * RenderCollapseButton. The buttons resolve image URLs lazily and record in counter fields which
 * states they have emitted. BuildImagesForScript turns those counters into a pipe-separated
 * key/value string that is handed to SplitterBot once the markup is closed. Every helper relies on
 * _splitter and _horizontal, which RenderContents sets first.
 */
#region Using directives

using System;
using System.Text;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;

using HWC = System.Web.UI.HtmlTextWriterAttribute;
using HWT = System.Web.UI.HtmlTextWriterTag;
using HWS = System.Web.UI.HtmlTextWriterStyle;
using Infragistics.Web.UI.Framework;

#endregion // Using directives

namespace Infragistics.Web.UI.LayoutControls
{
    /// <summary>
    /// Renders markup for the WebSplitter control.
    /// </summary>
    public class SplitterRenderer : RendererBase
    {
        #region Members

		#region "Private members declarations"

        /// <summary>
        /// Set at the start of RenderContents and read by every other method here, so those methods
        /// only work inside a RenderContents pass.
        /// </summary>
        private WebSplitter _splitter;
        /// <summary>
        /// Default size for panes that have no Size, Height or Width of their own, computed by
        /// CalculatePaneSize before any pane is rendered; Unit.Empty means no default size is
        /// written.
        /// </summary>
        private Unit paneSize = Unit.Empty;
        /// <summary>
        /// The four counters take three values: 0 means no button on that side has been rendered, 1
        /// means the images were resolved but no button in that state has carried a marker yet, and
        /// 2 means one button already carries the marker suffix for that state. The collapse and
        /// expand counters of one side are set to 1 together.
        /// </summary>
        private int _needsCollapseImgPrev;
        private int _needsExpandImgPrev;
        private int _needsCollapseImgNext;
        private int _needsExpandImgNext;
        /// <summary>
        /// Resolved image URLs for each side and state, filled the first time a button on that side
        /// is rendered and then reused for the remaining bars.
        /// </summary>
        private string _collapseImgPrev;
		private string _expandImgPrev;
		private string _collapseImgNext;
		private string _expandImgNext;
		/// <summary>
		/// Pipe-separated list built by BuildImagesForScript and passed to
		/// SplitterBot.SaveExtraValues; it stays empty when no collapse button is rendered.
		/// </summary>
		private string _collapseImages = string.Empty;
		/// <summary>
		/// Copy of the orientation kept for GetAlt and BuildImagesForScript, which take no
		/// orientation argument.
		/// </summary>
		private bool _horizontal;
        /// <summary>
        /// CSS classes for the bar cell, the bar div and the button images, resolved once per
        /// render and reused for every bar.
        /// </summary>
        private string _splitBarTDClass;
        private string _splitBarClass;
        private string _splitBarButtonClass;
        private int _region; // Used for generating unique values for DesignerRegionAttribute

		/// <summary>
		/// Default image file names, used only when the matching URL property on the button is
		/// empty; GetUrl prefixes them before resolving them.
		/// </summary>
		private const string CollapseLeftImage = "CollapseLeft.gif";
		private const string CollapseRightImage = "CollapseRight.gif";
		private const string CollapseDownImage = "CollapseDown.gif";
		private const string CollapseUpImage = "CollapseUp.gif";
		private const string ExpandLeftImage = "ExpandLeft.gif";
		private const string ExpandRightImage = "ExpandRight.gif";
		private const string ExpandDownImage = "ExpandDown.gif";
		private const string ExpandUpImage = "ExpandUp.gif";

		private const string CollapseLeftHoverImage = "CollapseLeftHover.gif";
		private const string CollapseRightHoverImage = "CollapseRightHover.gif";
		private const string CollapseDownHoverImage = "CollapseDownHover.gif";
		private const string CollapseUpHoverImage = "CollapseUpHover.gif";
		private const string ExpandLeftHoverImage = "ExpandLeftHover.gif";
		private const string ExpandRightHoverImage = "ExpandRightHover.gif";
		private const string ExpandDownHoverImage = "ExpandDownHover.gif";
		private const string ExpandUpHoverImage = "ExpandUpHover.gif";

        /// <summary>
        /// Keys for the client image string and suffixes for button markers. Image keys and
        /// alt-text keys are paired per state, for example 0 with 8 for the previous-pane collapse
        /// state.
        /// </summary>
        private const string ClientAttributeCollapseImgPrev = "0";
        private const string ClientAttributeExpandImgPrev = "1";
        private const string ClientAttributeCollapseImgNext = "2";
        private const string ClientAttributeExpandImgNext = "3";
        private const string ClientAttributeCollapseImgPrevHover = "4";
        private const string ClientAttributeExpandImgPrevHover = "5";
        private const string ClientAttributeCollapseImgNextHover = "6";
        private const string ClientAttributeExpandImgNextHover = "7";
        private const string ClientAttributeCollapseAltPrev = "8";
        private const string ClientAttributeExpandAltPrev = "9";
        private const string ClientAttributeCollapseAltNext = "10";
        private const string ClientAttributeExpandAltNext = "11";

        /// <summary>
        /// Marker formats filled with the zero-based pane or bar index, so bar 2 gets "b2" on its
        /// cell, "d2" on its div and "p2" or "n2" on its buttons.
        /// </summary>
        protected const string ClientMarkerFormatContentDIV = "c{0}";
        protected const string ClientMarkerFormatBarTD = "b{0}";
        protected const string ClientMarkerFormatBarDIV = "d{0}";
        protected const string ClientMarkerFormatPrevButtonDIV = "p{0}";
        protected const string ClientMarkerFormatNextButtonDIV = "n{0}";
        protected const string ClientMarkerTable = "tbl";

        /// <summary>
        /// Pixel thickness charged for each split bar when pane sizes are computed.
        /// </summary>
        private const int SplitterBarWidth = 7;

        /// <summary>
        /// Joins a button marker to the image key of its state, as in "p0z1".
        /// </summary>
        private const string ClientMarkerButtonIDSeparator = "z";

		#endregion //"Private members declarations"

        #endregion //Members

        #region Overrides

		#region "WebSplitter Rendering Methods"

        /// <summary>
        /// Builds the rows and cells in document order, pane 0, bar 0, pane 1 and so on, so the bar
        /// at index i sits between panes i and i+1.
        /// </summary>
        protected internal override void RenderContents(HtmlTextWriter writer)
        {
			// Get designers and frequently accessed variables
            WebSplitter ws = this.Control as WebSplitter;
            // Stored before anything else because the class-name helpers, CalculatePaneSize and
            // the button methods all read _splitter.
            _splitter = ws;

            SplitterBar sb = ws.SplitterBar;
            bool designMode = this.DesignMode;
            bool isAsyncMode = ws.IsAsyncMode;

            // Reset so that region numbers, marker counters and resolved URLs from an earlier
            // render of this renderer do not carry over; with a stale counter of 2 a state would
            // never be marked or listed again.
            _region = 0;
            _needsCollapseImgNext = _needsCollapseImgPrev = _needsExpandImgNext = _needsExpandImgPrev = 0;

            _collapseImgNext = _collapseImgPrev = _expandImgNext = _expandImgPrev = null;

            bool horizontal = _horizontal = ws.Orientation == Orientation.Horizontal;

            // Method gets the CSS class name for the different elements - looks at stylesheet from design time
			#region Calculate class names

			this._splitBarTDClass = this.GetCssClassAttribute(sb.ThicknessCssClass, horizontal ? 14 : 13);

			// The numeric second argument picks an app-styling entry that differs between
			// orientations for the bar cell and the bar div.
			this._splitBarClass = this.GetCssClassAttribute(sb.CssClass, horizontal ? 5 : 2);

			this._splitBarButtonClass = this.GetCssClassAttribute(sb.CollapseButtonCssClass, 12);

			#endregion Calculate class names

            base.RenderContents(writer);

            // Render out div width style properties

            this.AddStyleAttributeToRender(writer);

            this.AddStandardAttributesToRender(writer);

            string accessKey = string.Empty;
            if (!designMode)
            {
                int tabIndex = ws.TabIndex;
                if (tabIndex != 0)
                    writer.AddAttribute(HWC.Tabindex, tabIndex.ToString(CultureInfo.InvariantCulture));
                accessKey = ws.AccessKey;
                // The access key is written as an attribute only when RunBot.UserAgent.IsWinIE is
                // true.
                if (accessKey.Length > 0 && RunBot.UserAgent.IsWinIE)
                {
                    writer.AddAttribute(HWC.Accesskey, accessKey);
                    accessKey = string.Empty;
                }

                string toolTip = ws.ToolTip;
                if (toolTip.Length > 0)
                    writer.AddAttribute(HWC.Title, toolTip);
            }
            else //m_DesignMode
            {
                // In the designer a control with no height gets 98% so that the region stays
                // visible.
                Unit heightOfControl = ws.HeightOfControl;
                if (heightOfControl.IsEmpty)
                    writer.AddStyleAttribute(HWS.Height, "98%");
            }

			RunBot.AddMainCssClassAttribute(writer, ws.CssClass, 0, ClientAttributeMain, ClientValueForLayoutAttributeMain);

            writer.AddAttribute(HWC.Id, ws.ClientID);

            writer.AddStyleAttribute(HWS.Overflow, "hidden");

            if (!this.DesignMode && !ws._appStylist)
            {
                writer.AddStyleAttribute(HWS.Visibility, "hidden");
            }

            writer.RenderBeginTag(HWT.Div);

            // HtmlTextWriter attributes queued before RenderBeginTag attach to that tag, so these
            // styles land on the table and not on the div already opened.
            writer.AddStyleAttribute(HWS.Height, designMode ? "99%" : "100%");
            writer.AddStyleAttribute(HWS.Width, designMode ? "99%" : "100%");
            writer.AddStyleAttribute("table-layout", "fixed");
            writer.AddAttribute(HWC.Cellspacing, "0");
            writer.AddAttribute(HWC.Cellpadding, "0");
            AddXAttribute(writer, ClientAttributeMarker, ClientMarkerTable);
            writer.RenderBeginTag(HWT.Table);

            // Must run before the loop, since RenderPane falls back to the paneSize field that
            // this call fills.
            this.CalculatePaneSize(horizontal);

            // With vertical orientation the panes sit side by side, so a single row holds every
            // pane and bar cell; with horizontal orientation each pane and each bar gets a row of
            // its own.
            if (!horizontal)
            {
                // Render new table row if the splitbar orientation is vertical
                writer.RenderBeginTag(HWT.Tr);
            }

            int i = -1;
            int n = ws.Panes.Count - 1;
            _collapseImages = string.Empty;

            // With no panes a single empty full-size cell keeps the table well formed, wrapped in
            // its own row when horizontal because no row is open in that case.
            if (n < 0)
            {
                if (horizontal)
                    writer.RenderBeginTag(HWT.Tr);

                writer.AddStyleAttribute(HWS.Width, "100%");
                writer.AddStyleAttribute(HWS.Height, "100%");
                writer.RenderBeginTag(HWT.Td);
                writer.RenderEndTag();

                if (horizontal)
                    writer.RenderEndTag();
            }
            else
            {
                while (++i <= n)
                {
                    // Render the SplitterPane
                    SplitterPane sp = ws.Panes[i];

                    if (horizontal)
                    {
                        // Render new table row (horizontal splitbar orientation)
                        writer.RenderBeginTag(HWT.Tr);
                    }

                    // Build JavaScript images string
                    if (i == n)
                        this.BuildImagesForScript();

                    if (isAsyncMode)
                        sp.SetAsync();

                    this.RenderPane(writer, sp, i, horizontal);

                    if (horizontal)
                        writer.RenderEndTag();

                    // Bar i is decided from the collapse settings of the panes on both sides of
                    // it. A pane before the bar whose direction is PreviousPane drives the
                    // previous-side button, and a pane after the bar whose direction is NextPane
                    // drives the next-side button.
                    if (i < n)
                    {
                        // Render collapsebar only when there are more panes to render

                        SplitterPane nextPane = ws.Panes[i + 1];

                        CollapseDirection cDirection = sp.CollapsedDirection;
                        CollapseDirection nextCDirection = nextPane.CollapsedDirection;

                        DefaultableBoolean collapsePrev = DefaultableBoolean.False;
                        DefaultableBoolean collapseNext = DefaultableBoolean.False;

                        if (cDirection == CollapseDirection.PreviousPane)
                        {
                            collapsePrev = sp.Collapsed
                                ? DefaultableBoolean.True
                                : DefaultableBoolean.False;
                        }

                        if (nextCDirection == CollapseDirection.NextPane)
                        {
                            collapseNext = nextPane.Collapsed
                                ? DefaultableBoolean.True
                                : DefaultableBoolean.False;
                        }

                        // Manual overrides
                        if (i == 0 && cDirection == CollapseDirection.NextPane)
                            collapsePrev = sp.Collapsed
                                ? DefaultableBoolean.True
                                : DefaultableBoolean.False;

                        // Mirror case: the last pane has no bar after it, so a PreviousPane
                        // direction on it becomes a next-side button on the last bar (index n -
                        // 1).
                        if (i == n - 1 && nextCDirection == CollapseDirection.PreviousPane)
                            collapseNext = nextPane.Collapsed
                                ? DefaultableBoolean.True
                                : DefaultableBoolean.False;

                        if (horizontal)
                            writer.RenderBeginTag(HWT.Tr);

                        this.RenderSplitBar(writer, sp, i, horizontal, collapsePrev, collapseNext);

						if (horizontal)
							writer.RenderEndTag();
                    }
                }
            }

            // The single row is only open for vertical orientation; in horizontal mode each row
            // was closed inside the loop.
            if (!horizontal)
                #region Close row
				writer.RenderEndTag();
				#endregion Close row

            // These close the table and then the outer div, in reverse order of opening.
            writer.RenderEndTag();
            writer.RenderEndTag();

            // The image list is saved only after the markup is finished, because the counters are
            // not final until every button has been rendered.
            SplitterBot bot = this.RunBot as SplitterBot;
            if (bot != null)
                bot.SaveExtraValues(_collapseImages);
        }

		/// <summary>
		/// Method used to get the images used by the control.
		/// </summary>
        private void BuildImagesForScript()
        {
            // The collapse counter of a side is nonzero exactly when a button on that side was
            // rendered, so both zero means there is nothing to list.
            if (_needsCollapseImgPrev == 0 && _needsCollapseImgNext == 0)
                return;

            StringBuilder script = new StringBuilder();

            // Only states whose counter is still 1 are listed with their image and alt text; a
            // state at 2 already has a button carrying its marker suffix, and a state at 0 never
            // occurred. For example, with one next-side button rendered expanded (collapse counter
            // 2, expand counter 1), the list starts "3|expandUrl|11|alt".
            if (_needsCollapseImgPrev == 1)
            {
                script.Append(ClientAttributeCollapseImgPrev).Append('|').Append(_collapseImgPrev);
                script.Append('|');
                script.Append(ClientAttributeCollapseAltPrev).Append('|').Append(this.GetAlt(true, false, true));
            }

            if (_needsExpandImgPrev == 1)
            {
                // A separator is added only once something is already in the builder, so the
                // result never starts with a pipe.
                if (script.Length > 1)
                    script.Append('|');
                script.Append(ClientAttributeExpandImgPrev).Append('|').Append(_expandImgPrev);
                script.Append('|');
                script.Append(ClientAttributeExpandAltPrev).Append('|').Append(this.GetAlt(true, true, true));
            }

            if (_needsCollapseImgNext == 1)
            {
                if (script.Length > 1)
                    script.Append('|');
                script.Append(ClientAttributeCollapseImgNext).Append('|').Append(_collapseImgNext);
                script.Append('|');
                script.Append(ClientAttributeCollapseAltNext).Append('|').Append(this.GetAlt(false, false, true));
            }

            if (_needsExpandImgNext == 1)
            {
                if (script.Length > 1)
                    script.Append('|');
                script.Append(ClientAttributeExpandImgNext).Append('|').Append(_expandImgNext);
                script.Append('|');
                script.Append(ClientAttributeExpandAltNext).Append('|').Append(this.GetAlt(false, true, true));
            }

            string url;
            bool appStyling;

            // Hover images are added for any side that was used, whatever its counter, because
            // hovering can show either state. An empty hover URL property falls back to the
            // default file for the orientation.
            if (_needsCollapseImgPrev > 0)
            {
                if (script.Length > 1)
                    script.Append('|');

                url = _splitter.SplitterBar.CollapsePreviousPaneButton.CollapseImageHoverUrl;
                appStyling = url.Length == 0;
                if (appStyling)
                    url = _horizontal ? CollapseUpHoverImage : CollapseLeftHoverImage;
                url = this.GetUrl(url, appStyling);
                script.Append(ClientAttributeCollapseImgPrevHover).Append('|').Append(url);

                url = _splitter.SplitterBar.CollapsePreviousPaneButton.ExpandImageHoverUrl;
                appStyling = url.Length == 0;
                if (appStyling)
                    url = _horizontal ? ExpandDownHoverImage : ExpandRightHoverImage;
                url = this.GetUrl(url, appStyling);
                script.Append('|').Append(ClientAttributeExpandImgPrevHover).Append('|').Append(url);
            }

            if (_needsCollapseImgNext > 0)
            {
                if (script.Length > 1)
                    script.Append('|');
                url = _splitter.SplitterBar.CollapseNextPaneButton.CollapseImageHoverUrl;
                appStyling = url.Length == 0;
                if (appStyling)
                    url = _horizontal ? CollapseDownHoverImage : CollapseRightHoverImage;
                url = this.GetUrl(url, appStyling);
                script.Append(ClientAttributeCollapseImgNextHover).Append('|').Append(url);

                url = _splitter.SplitterBar.CollapseNextPaneButton.ExpandImageHoverUrl;
                appStyling = url.Length == 0;
                if (appStyling)
                    url = _horizontal ? ExpandUpHoverImage : ExpandLeftHoverImage;
                url = this.GetUrl(url, appStyling);
                script.Append('|').Append(ClientAttributeExpandImgNextHover).Append('|').Append(url);
            }

            // When nothing was appended, _collapseImages keeps the empty value set in
            // RenderContents.
            if (script.Length > 0)
                _collapseImages = script.ToString();
        }

        /// <summary>
        /// The default size is measured along the axis the panes are stacked on: height for
        /// horizontal orientation, width for vertical.
        /// </summary>
        private void CalculatePaneSize(bool horizontal)
        {
            int paneCount = _splitter.Panes.Count;

            // Resolve the default pane size
            Unit heightOfControl = horizontal
                ? _splitter.HeightOfControl
                : _splitter.WidthOfControl;

            this.paneSize = Unit.Empty;
            // Without a control size along that axis, or without panes, paneSize stays empty and
            // unsized panes get no size style.
            if (heightOfControl.IsEmpty || paneCount < 1)
                return;

            if (heightOfControl.Type.Equals(UnitType.Percentage))
            {
                // Percentage case: an even share minus an integer bar allowance of 7 / 2 = 3,
                // floored at 2. For example, 3 panes give 100 / 3 - 3 = 30%, while 50 panes give 2
                // - 3 = -1, which becomes 2%.
                int paneSize = 100 / paneCount - SplitterBarWidth / 2;
                if (paneSize < 2)
                    paneSize = 2;
                this.paneSize = Unit.Percentage(paneSize);
                return;
            }

            // Pixel case: start from the control size less (7 + 1) / 2 = 4, then subtract each bar
            // and each pixel-sized pane. For example, 400px with a 100px pane and two unsized
            // panes gives 396 - 100 - 7 - 7 = 282, split into 141px each.
            int heightForPanes = (int)heightOfControl.Value - (SplitterBarWidth + 1) / 2;

            // Unsized panes
            int unsizedPanes = 0;

            SplitterPane pane;

            for (int i = 0; i < paneCount; i++)
            {
                pane = _splitter.Panes[i];

                // In the designer a collapsed pane is charged 6 pixels and skipped, so no bar is
                // subtracted for it either.
                if (pane.Collapsed && this.DesignMode)
                {
                    heightForPanes -= 6; // icon size
                    continue;
                }

                Unit size = pane.Size;
                if (size.IsEmpty)
                {
                    size = horizontal ? pane.Height : pane.Width;
                }

                // One bar precedes every pane after the first.
                if (i > 0)
                    heightForPanes -= SplitterBarWidth;

                if (size.IsEmpty)
                {
                    ++unsizedPanes;
                    continue;
                }

                // Panes sized in percent or other units are counted as sized but take nothing from
                // the pixel budget.
                if (size.Type.Equals(UnitType.Pixel))
                {
                    heightForPanes -= (int)size.Value;
                }
            }

            // If the sized panes already use up the space, paneSize stays empty instead of
            // becoming zero or negative.
            if (unsizedPanes > 0 && heightForPanes > 0)
                this.paneSize = Unit.Pixel(heightForPanes / unsizedPanes);
        }

        /// <summary>
        /// Writes the td for one pane and then lets the pane render its own content inside it. The
        /// size on the td comes first from pane.Size, then from Height or Width, then from the
        /// computed default.
        /// </summary>
        protected virtual void RenderPane(HtmlTextWriter writer, SplitterPane pane, int index, bool horizontal)
		{
            bool designMode = this.DesignMode;
            bool collapsed = pane.Collapsed;

            // The pane index is written as an attribute on the td, which is the next tag opened.
            AddXAttribute(writer, ClientAttributeAddress, index.ToString(CultureInfo.InvariantCulture));

            string newSize = string.Empty;

			#region Pane height or width calculation

			if (horizontal)
			{
				// size
				Unit height = pane.Size;

				// A collapsed pane in the designer is forced to zero size along the stacking axis.
				if (designMode && collapsed)
					height = Unit.Pixel(0);

				if (height.IsEmpty)
					height = pane.Height;

				// Falling back to the computed default leaves newSize empty, so only explicitly
				// sized panes get an InitialSize.
				if (height.IsEmpty)
				{
                    height = this.paneSize;
				}
				else if (height.Type.Equals(UnitType.Percentage) || height.Type.Equals(UnitType.Pixel))
				{
					newSize = height.ToString(CultureInfo.InvariantCulture);
				}

				if (!height.IsEmpty)
					writer.AddStyleAttribute(HWS.Height, height.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // size
                Unit width = pane.Size;

                if (designMode && collapsed)
                    width = Unit.Pixel(0);

                if (width.IsEmpty)
                    width = pane.Width;

                if (width.IsEmpty)
                {
                    width = this.paneSize;
                }
                else if (width.Type.Equals(UnitType.Percentage) || width.Type.Equals(UnitType.Pixel))
                {
                    newSize = width.ToString(CultureInfo.InvariantCulture);
                }

                if (!width.IsEmpty)
                    writer.AddStyleAttribute(HWS.Width, width.ToString(CultureInfo.InvariantCulture));

                writer.AddStyleAttribute(HWS.Height, "100%");
            }//END HORIZONTAL IF/ELSE

			#endregion Pane height or width calculation

            if (designMode)
            {
                writer.AddStyleAttribute(HWS.VerticalAlign, "top");
            }

            // Pixel or percent sizes set on the pane are recorded in InitialSize at run time only.
            if (!designMode && newSize.Length > 0)
            {
                pane.InitialSize = newSize;
            }

            // At run time a collapsed pane is hidden only on a postback or in async mode; if the
            // control has no Page, the pane stays hidden as collapsed.
            if (collapsed && !designMode && _splitter.Page != null)
            {
                collapsed = _splitter.Page.IsPostBack || _splitter.IsAsyncMode;
            }

            if (collapsed)
            {
                writer.AddStyleAttribute(HWS.Display, "none");
                writer.AddStyleAttribute(HWS.Visibility, "hidden");
            }

            writer.RenderBeginTag(HWT.Td);
                
            // Attributes queued after the td is opened attach to the next tag, which is the first
            // element that pane.RenderControl or RenderDesignUrl writes.
            writer.AddStyleAttribute(HWS.Height, designMode ? "98%" : "100%");

            // The splitter-wide pane class comes first, with the pane's own class appended after a
            // space; either may be empty.
            string cssClass = this._splitter.PaneCssClass;

            string paneClass = pane.CssClass;
            if (paneClass.Length > 0)
            {
                if (cssClass.Length > 0)
                    cssClass += " " + paneClass;
                else
                    cssClass = paneClass;
            }
                 
            cssClass = this.GetCssClassAttribute(cssClass, 1);

            if (cssClass.Length > 0)
                writer.AddAttribute(HWC.Class, cssClass);

            if (designMode)
            {
                // A pane with NotSet content becomes an editable designer region numbered from the
                // counter it shares with collapse buttons. For example, two such panes around a
                // bar with both buttons get regions 0, 1, 2 and 3 in render order.
                if (pane.HasContentOrUserUrl() == DefaultableBoolean.NotSet)
                {
                    writer.AddAttribute(DesignerRegion.DesignerRegionAttributeName, this._region.ToString(CultureInfo.InvariantCulture));
                    ++this._region;
                }
                else
                {
                    // Did not find Content, forced to use User Url, do not use double panel (as on run time) and let contents render
                    pane.RenderDesignUrl(writer);
                    // The td must be closed here because the early return skips the closing call
                    // at the end of the method.
                    writer.RenderEndTag();
                    return;
                }
            }
            else
            {
                AddXAttribute(writer, ClientAttributeMarker, string.Format(CultureInfo.InvariantCulture, ClientMarkerFormatContentDIV, index));
            }

            pane.RenderControl(writer);

            writer.RenderEndTag();

		}

        /// <summary>
        /// Writes the bar td and its inner div, then up to two buttons: the previous-side one
        /// first, then the next-side one. A side gets a button when its value is not False, and the
        /// button is told it is collapsed when the value is True.
        /// </summary>
        protected virtual void RenderSplitBar(HtmlTextWriter writer, SplitterPane pane, int index, bool horizontal, DefaultableBoolean collapsePrev, DefaultableBoolean collapseNext)
		{
            AddXAttribute(writer, ClientAttributeMarker, string.Format(CultureInfo.InvariantCulture, ClientMarkerFormatBarTD, index));

            if(!horizontal)
            {
                writer.AddStyleAttribute(HWS.Height, "100%");

                // MarginFlag records which buttons the bar carries at run time in vertical
                // orientation: 1 for previous only, 2 for both, 3 for next only; with no buttons
                // it is left as it was.
                if (!this.DesignMode)
                {
                    if (collapsePrev != DefaultableBoolean.False)
                        pane.MarginFlag = collapseNext == DefaultableBoolean.False ? 1 : 2;
                    else
                    if (collapseNext != DefaultableBoolean.False)
                        pane.MarginFlag = 3;
                }
            }

            writer.AddAttribute(HWC.Class, _splitBarTDClass);
            // Zero font size applied to the cell, and again to the div below.
            writer.AddStyleAttribute(HWS.FontSize, "0px");
            writer.RenderBeginTag(HWT.Td);

            AddXAttribute(writer, ClientAttributeMarker, string.Format(CultureInfo.InvariantCulture, ClientMarkerFormatBarDIV, index));
            writer.AddStyleAttribute(HWS.Height, "100%");

            if (_splitBarClass.Length > 0)
                writer.AddAttribute(HWC.Class, _splitBarClass);
            writer.AddStyleAttribute(HWS.FontSize, "0px");

            // Centering and clipping are applied only when the div holds at least one button
            // image.
            if(collapsePrev != DefaultableBoolean.False || collapseNext != DefaultableBoolean.False)
            {
                writer.AddStyleAttribute(HWS.TextAlign, "center");
                writer.AddStyleAttribute(HWS.Overflow, "hidden"); 	
            }
           
            writer.RenderBeginTag(HWT.Div);

            if (collapsePrev != DefaultableBoolean.False)
            {
                this.RenderCollapseButton(writer, index, horizontal, true, collapsePrev == DefaultableBoolean.True);
            }
            
            if (collapseNext != DefaultableBoolean.False)
            {
                this.RenderCollapseButton(writer, index, horizontal, false, collapseNext == DefaultableBoolean.True);
            }

            writer.RenderEndTag();
			writer.RenderEndTag();
        }

        /// <summary>
        /// Renders collapse button.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="index"></param>
        /// <param name="horizontal"></param>
        /// <param name="collapsePrev"></param>
        /// <param name="collapsed"></param>
        protected virtual void RenderCollapseButton(HtmlTextWriter writer, int index, bool horizontal, bool collapsePrev, bool collapsed)
        {
            string url;
            bool appStyling;

            // Images for a side are resolved only on the first button of that side. The next side
            // is tested by its collapse URL and the previous side by its expand URL; both URLs of
            // a side are filled together, so either works.
            if (collapsePrev == false && _collapseImgNext == null)
            {
                url = _splitter.SplitterBar.CollapseNextPaneButton.CollapseImageUrl;
                appStyling = url.Length == 0;
                if (appStyling)
                    url = horizontal ? CollapseDownImage : CollapseRightImage;
				_collapseImgNext = this.GetUrl(url, appStyling);

                url = _splitter.SplitterBar.CollapseNextPaneButton.ExpandImageUrl;
                appStyling = url.Length == 0;
                if (appStyling)
                    url = horizontal ? ExpandUpImage : ExpandLeftImage;
				_expandImgNext = this.GetUrl(url, appStyling);

                _needsCollapseImgNext = _needsExpandImgNext = 1;
            }

            if (collapsePrev == true && _expandImgPrev == null)
            {
                url = _splitter.SplitterBar.CollapsePreviousPaneButton.CollapseImageUrl;
                appStyling = url.Length == 0;
                if (appStyling)
                    url = horizontal ? CollapseUpImage : CollapseLeftImage;
				_collapseImgPrev = this.GetUrl(url, appStyling);

                url = _splitter.SplitterBar.CollapsePreviousPaneButton.ExpandImageUrl;
                appStyling = url.Length == 0;
                if (appStyling)
                    url = horizontal ? ExpandDownImage : ExpandRightImage;
				_expandImgPrev = this.GetUrl(url, appStyling);

                _needsCollapseImgPrev = _needsExpandImgPrev = 1;
            }

            bool designMode = this.DesignMode;
            // The marker is built from the side and the bar index, for example "p2" for a
            // previous-side button on bar 2; in the designer no marker is written, so it stays
            // empty there.
            string clientMarker = designMode ? string.Empty
                : string.Format(CultureInfo.InvariantCulture, collapsePrev ? ClientMarkerFormatPrevButtonDIV : ClientMarkerFormatNextButtonDIV, index);

            // The first button rendered in each state gets the state's key appended and moves its
            // counter from 1 to 2. For example, a not-collapsed previous-side button on bar 0
            // becomes "p0z0", and BuildImagesForScript then leaves that state out of the list.
            if (collapsePrev)
            {
                if (collapsed)
                {
                    if (_needsExpandImgPrev == 1)
                    {
                        ++_needsExpandImgPrev;
                        clientMarker += ClientMarkerButtonIDSeparator + ClientAttributeExpandImgPrev;
                    }
                }
                else if (_needsCollapseImgPrev == 1)
                {
                    ++_needsCollapseImgPrev;
                    clientMarker += ClientMarkerButtonIDSeparator + ClientAttributeCollapseImgPrev;
                }
            }
            else if (collapsed)
            {
                if (_needsExpandImgNext == 1)
                {
                    ++_needsExpandImgNext;
                    clientMarker += ClientMarkerButtonIDSeparator + ClientAttributeExpandImgNext;
                }
            }
            else if (_needsCollapseImgNext == 1)
            {
                ++_needsCollapseImgNext;
                clientMarker += ClientMarkerButtonIDSeparator + ClientAttributeCollapseImgNext;
            }

            if (designMode)
            {
                // Designer regions share the _region counter with panes, so numbering follows
                // render order.
                writer.AddAttribute(DesignerRegion.DesignerRegionAttributeName, this._region.ToString());
                ++this._region;
            }
            else
            {
                AddXAttribute(writer, ClientAttributeMarker, clientMarker);
            }

            // In vertical orientation the images are made block-level so that two buttons stack
            // inside the bar.
            if (!horizontal)
            {
                writer.AddStyleAttribute(HWS.Display, "block");
            }

            if (_splitBarButtonClass.Length > 0)
                writer.AddAttribute(HWC.Class, _splitBarButtonClass);

            // The image shown matches the current state: a collapsed pane shows the expand image
            // and an open pane shows the collapse image.
            writer.AddAttribute(HWC.Src, collapsePrev
                ? collapsed ? _expandImgPrev : _collapseImgPrev
                : collapsed ? _expandImgNext : _collapseImgNext);

            writer.AddAttribute(HWC.Alt, this.GetAlt(collapsePrev, collapsed, false));

            writer.RenderBeginTag(HWT.Img);
            writer.RenderEndTag();
        }

		/// <summary>
		/// Method to build the right image URL
		/// </summary>
		/// <param name="url">Image Url, this is what will be worked on</param>
		/// <param name="appStyling">Compatibilty boolean</param>
		/// <returns>Url resolved</returns>
        private string GetUrl(string url, bool appStyling)
        {
            // Only default file names are prefixed; for example "CollapseLeft.gif" becomes
            // "igspl_CollapseLeft.gif". A URL set on the button is resolved as given.
            if (appStyling)
            {
                url = string.Format(CultureInfo.InvariantCulture, "igspl_{0}", url);
            }
            return this.ResolveUrlOfImage(url);
        }

		/// <summary>
		/// Retrieves the alt text used in the markup
		/// </summary>
		/// <param name="prev">boolean flag</param>
		/// <param name="collapsed">boolean flag</param>
		/// <param name="script"></param>
		/// <returns>Text for the alt property of the html being rendered</returns>
        private string GetAlt(bool prev, bool collapsed, bool script)
        {
            SplitterButton button = prev
                ? _splitter.SplitterBar.CollapsePreviousPaneButton
                : _splitter.SplitterBar.CollapseNextPaneButton;

            // A collapsed pane gets the expand text and an open pane gets the collapse text.
            string alt = collapsed ? button.ExpandAltText : button.CollapseAltText;
            // The literal "[Default]" triggers a lookup of a localized string chosen by
            // orientation, side and state, with an English fallback when the lookup returns null
            // or empty. Horizontal orientation uses Upper and Lower; vertical uses Left and Right.
            if (alt.Equals("[Default]"))
            {
                if (_horizontal)
                {
                    if (prev)
                    {
                        alt = SR.GetString(collapsed ? "LD_WebSplitter_Alt_ExpandUpperPane" : "LD_WebSplitter_Alt_CollapseUpperPane");
                        if (alt == null || alt.Length == 0)
                            alt = collapsed ? "Expand Upper Pane" : "Collapse Upper Pane";
                    }
                    else
                    {
                        alt = SR.GetString(collapsed ? "LD_WebSplitter_Alt_ExpandLowerPane" : "LD_WebSplitter_Alt_CollapseLowerPane");
                        if (alt == null || alt.Length == 0)
                            alt = collapsed ? "Expand Lower Pane" : "Collapse Lower Pane";
                    }
                }
                else if (prev)
                {
                    alt = SR.GetString(collapsed ? "LD_WebSplitter_Alt_ExpandLeftPane" : "LD_WebSplitter_Alt_CollapseLeftPane");
                    if (alt == null || alt.Length == 0)
                            alt = collapsed ? "Expand Left Pane" : "Collapse Left Pane";
                    
                }
                else
                {
                    alt = SR.GetString(collapsed ? "LD_WebSplitter_Alt_ExpandRightPane" : "LD_WebSplitter_Alt_CollapseRightPane");
                    if (alt == null || alt.Length == 0)
                        alt = collapsed ? "Expand Right Pane" : "Collapse Right Pane";
                }
            }

            // For the client image list, quotes and pipes are replaced so that the alt text cannot
            // break the pipe-separated format or quoting.
            if (script)
                return alt.Replace("\"", "&quot;").Replace("|", "&pipe;");

            return alt;
        }

        private void AddCssClassAttribute(HtmlTextWriter writer, string cssClass, int appStylingIndex)
        {
            cssClass = this.GetCssClassAttribute(cssClass, appStylingIndex);
            if (cssClass.Length > 0)
                writer.AddAttribute(HWC.Class, cssClass);
        }

		/// <summary>
		/// Method used to get the Class Name
		/// </summary>
		/// <param name="cssClass">Class name to resolve</param>
		/// <param name="appStylingIndex">Index of App Styling Images</param>
		/// <returns>Resolved Class Name</returns>
        private string GetCssClassAttribute(string cssClass, int appStylingIndex)
        {
            // Class resolution is delegated to StyleBot with the caller's app-styling index;
            // callers only add the class attribute when the result is non-empty.
            return StyleBot.GetCssClassAttribute(cssClass, appStylingIndex);
        }

		/// <summary>
		/// Method used by Image Renders to resolve the path of the control images
		/// </summary>
		/// <param name="url">Image Url to be resolved</param>
		/// <returns>Resolved image url</returns>
        private string ResolveUrlOfImage(string url)
        {
            // Every image URL, default or user-supplied, passes through StyleBot.ResolveImageUrl
            // via GetUrl.
            return StyleBot.ResolveImageUrl(url, true);
        }

        private bool IsAppStyling
        {
            get
            {
                return StyleBot.EnableAppStylingResolved || StyleBot.CompatibilityMode;
            }
        }

		#endregion // #region "WebSplitter Rendering Methods"

		#endregion // Overrides

    } // end of class SplitterRenderer
} // end of namespace Infragistics.Web.UI.LayoutControls
