// Stand-in (stubs/Infragistics.Web): what 063's layout controls (WebSplitter, WebDialogWindow, WebTab,
// their panes, bots and renderers) use and 063 does not hold: the LayoutControl base, the collapse
// direction, the splitter's event handlers and the style roles its bot names, the dialog window's
// header and body panes, states and slots, the tab control's enumerations, event handlers and
// rounded background, written from their callers.
using System;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.LayoutControls
{
    /// <summary>
    /// A control made of panes (ContentPane and its kinds) that it creates itself.
    /// </summary>
    public abstract class LayoutControl : ControlMain
    {
        /// <summary>
        /// A new pane of the kind the control holds; the panes collection recreates its panes
        /// from view state with it.
        /// </summary>
        protected internal virtual LayoutPane CreateLayoutPane()
        {
            return new ContentPane();
        }
    }

    /// <summary>Towards which neighbour a splitter pane collapses.</summary>
    public enum CollapseDirection
    {
        None,
        PreviousPane,
        NextPane
    }

    public delegate void SplitterPaneCollapsedEventHandler(object sender, SplitterPaneCollapsedEventArgs e);
    public delegate void SplitterPaneExpandedEventHandler(object sender, SplitterPaneExpandedEventArgs e);
    public delegate void SplitterPaneSizeChangedEventHandler(object sender, SplitterPaneSizeChangedEventArgs e);
    public delegate void SplitterBarPositionChangedEventHandler(object sender, SplitterBarPositionChangedEventArgs e);

    /// <summary>
    /// The style roles of the splitter, by their index in the roles SplitterBot describes.
    /// </summary>
    internal static class ApplicationStyleCategory
    {
        internal static class StyleType
        {
            internal const int VSplitBarHover = 3;
            internal const int VSplitBarPressed = 4;
            internal const int HSplitBarHover = 6;
            internal const int HSplitBarPressed = 7;
            internal const int VSplitBarShadow = 8;
            internal const int VSplitBarShadowLimit = 9;
            internal const int HSplitBarShadow = 10;
            internal const int HSplitBarShadowLimit = 11;
        }
    }
}

namespace Infragistics.Web.UI.LayoutControls
{
    // WebDialogWindow: its header and body panes, states, events and the positional slots of its
    // RunBot. Client scripts are not in the tree: the window renders where its state puts it and
    // posts back nothing by itself.

    /// <summary>Where the window first shows: at Left and Top, or centred.</summary>
    public enum DialogWindowPosition
    {
        Manual = 0
    }

    /// <summary>The window's state; the values are those the client posts.</summary>
    public enum DialogWindowState
    {
        Normal = 0,
        Minimized = 1,
        Maximized = 2,
        Hidden = 3
    }

    /// <summary>The parts of the header that get a default style class.</summary>
    public enum HeaderDefaultCssClass
    {
        Header,
        Button,
        Caption,
        Image,
        ButtonArea
    }

    public delegate void DialogWindowMovedEventHandler(object sender, DialogWindowMovedEventArgs e);
    public delegate void DialogWindowResizedEventHandler(object sender, DialogWindowResizedEventArgs e);
    public delegate void DialogWindowStateChangedEventHandler(object sender, DialogWindowStateChangedEventArgs e);

    internal partial class DialogWindowBot
    {
        /// <summary>Positional slots of the window's settings (slot 0 holds the flags).</summary>
        internal enum PropertyIds
        {
            DialogWindowState = 1,
            LastWindowState = 2,
            Left = 3,
            Top = 4,
            Width = 5,
            Height = 6,
            InitialLocation = 7,
            Modal = 8,
            Movable = 9,
            MaintainLocationOnScroll = 10,
            UpdateChildControlsByAsyncPostBack = 11
        }
    }

    public class DialogWindowClientEvents : ClientEventsBase
    {
        protected internal DialogWindowClientEvents(WebDialogWindow owner, bool trackViewState)
            : base(owner, trackViewState)
        {
        }
    }

    /// <summary>
    /// A dialog window pane drawn inside a frame of rounded corner cells: a row of cells above
    /// (the header: left corner, content, right corner) or around it (the body: left and right
    /// edges, then the bottom corners and edge).
    /// </summary>
    public class DialogWindowContentPane : ContentPane
    {
        private string[] _frameCss;
        private int _defaultRole = -1;

        /// <summary>The style role whose class the pane takes when it has none of its own.</summary>
        internal void SetDefaultCss(int roleIndex)
        {
            _defaultRole = roleIndex;
        }

        /// <summary>The classes of the frame: left, content, right, then bottom left, bottom, bottom right.</summary>
        internal void RoundedCorners(params string[] css)
        {
            _frameCss = css;
        }

        protected string DefaultCss
        {
            get
            {
                IControlMain main = this.ControlMain as IControlMain;
                return main == null || _defaultRole < 0 ? string.Empty : main.RunBot.StyleBot.GetCssClassAttribute(this.CssClass, _defaultRole);
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            string css = this.DefaultCss;
            if (css.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
            base.AddAttributesToRender(writer);
        }

        public override void RenderControl(HtmlTextWriter writer)
        {
            if (_frameCss == null || _frameCss.Length < 3)
            {
                base.RenderControl(writer);
                return;
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            this.RenderCell(writer, _frameCss[0], null);
            this.RenderCell(writer, _frameCss[1], this);
            this.RenderCell(writer, _frameCss[2], null);
            writer.RenderEndTag();
            if (_frameCss.Length >= 6)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                this.RenderCell(writer, _frameCss[3], null);
                this.RenderCell(writer, _frameCss[4], null);
                this.RenderCell(writer, _frameCss[5], null);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        private void RenderCell(HtmlTextWriter writer, string css, DialogWindowContentPane content)
        {
            if (!string.IsNullOrEmpty(css))
                writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            if (content != null)
                base.RenderControl(writer);
            writer.RenderEndTag();
        }
    }

    /// <summary>
    /// The window's header: a pane (its template holds the caption) drawn in its corner frame.
    /// No header buttons are defined on the server, so none are sent to the client.
    /// </summary>
    public class DialogWindowHeader : DialogWindowContentPane
    {
        private const string MinimizedWidthID = "MW";

        /// <summary>The width of a minimized window, in pixels.</summary>
        [DefaultValue(150)]
        public int MinimizedWidth
        {
            get { return this.GetValue(MinimizedWidthID, 150); }
            set { this.SetValue(MinimizedWidthID, value); }
        }

        /// <summary>The header part's default class; the header's own element takes the Header part's.</summary>
        internal void SetDefaultCss(HeaderDefaultCssClass part, int roleIndex)
        {
            if (part == HeaderDefaultCssClass.Header)
                this.SetDefaultCss(roleIndex);
        }

        /// <summary>The client description of the header buttons: none.</summary>
        internal string GetButtonScript()
        {
            return string.Empty;
        }
    }
}

namespace Infragistics.Web.UI.LayoutControls
{
    // WebTab: its enumerations, event handlers and the rounded background its renderer draws.

    /// <summary>How tabs that do not fit are shown: one row, one scrolling row, several rows.</summary>
    public enum TabDisplayMode
    {
        SingleRow = 0,
        Scrollable = 1,
        MultiRow = 2
    }

    /// <summary>
    /// Where the tabs sit. Without scrolling only the first of each pair is used: the values are
    /// masked with RightTop (6).
    /// </summary>
    public enum TabLocation
    {
        TopLeft = 0,
        TopRight = 1,
        BottomLeft = 2,
        BottomRight = 3,
        LeftTop = 4,
        RightTop = 6,
        Bottom = BottomLeft,
        Left = LeftTop,
        Right = RightTop
    }

    public enum TabsOverflow
    {
        Reduce
    }

    public enum TabTextOverflow
    {
        Clip
    }

    public enum TabVerticalTextMode
    {
        LineBreaks
    }

    /// <summary>Where a tab's image sits: before its text, or at the left.</summary>
    public enum TabImageAlignment
    {
        Leading,
        Left
    }

    public delegate void TabSelectedIndexChangedEventHandler(object sender, TabSelectedIndexChangedEventArgs e);
    public delegate void TabItemClosedEventHandler(object sender, TabItemEventArgs e);
    public delegate void TabItemAddedEventHandler(object sender, TabItemEventArgs e);
    public delegate void TabItemsMovedEventHandler(object sender, EventArgs e);

    /// <summary>Draws a background with rounded corners: a top strip, the middle and a bottom strip.</summary>
    internal static class RoundedCorners
    {
        /// <summary>
        /// Writes the background element (taking any attributes already added to the writer) with
        /// its outer, top, middle and bottom classes; the strips are cornerSize pixels high.
        /// </summary>
        internal static void RenderCssFull(HtmlTextWriter writer, string outerCss, string topCss, string middleCss, string bottomCss, int cornerSize)
        {
            string size = cornerSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + "px";
            if (!string.IsNullOrEmpty(outerCss))
                writer.AddAttribute(HtmlTextWriterAttribute.Class, outerCss);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            RenderStrip(writer, topCss, size);
            RenderStrip(writer, middleCss, null);
            RenderStrip(writer, bottomCss, size);
            writer.RenderEndTag();
        }

        private static void RenderStrip(HtmlTextWriter writer, string css, string height)
        {
            if (!string.IsNullOrEmpty(css))
                writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
            if (height != null)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, height);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
        }
    }
}
