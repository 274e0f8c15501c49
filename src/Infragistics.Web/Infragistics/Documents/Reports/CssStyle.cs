/*
 * Holds one element's CSS values, loads them from CSS text, merges them with other styles and
 * writes them onto report elements. Background, margin, padding, border and font live in their own
 * objects, while cursor, color, letter spacing, alignment, decoration, height and width are plain
 * fields. LoadCss hands the parsed declarations and this object to CssAnalyzer.LoadAttributes.
 * MergeWith overlays values from a parent or class style. The Apply methods then convert pixel
 * values to points. ApplyBackground, ApplyFont, ApplyBorders and the caption ApplyHeight call
 * GraphicsCache, so it must be assigned before any of them runs.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using Infragistics.Web.UI.GridControls;

namespace Infragistics.Documents.Reports
{
    internal class CssStyle
    {
        /// <summary>
        /// The constructor creates all five box and text objects, so the getters return non-null
        /// values unless a setter later assigns null.
        /// </summary>
        CssBackground bg;
        CssMarginPadding margin;
        CssMarginPadding padding;
        CssBorder border;
        /// <summary>
        /// Collects, as CSS text, the declarations that no property took. ToString emits this text
        /// unchanged after the known properties.
        /// </summary>
        StringBuilder unhandledAttributes;

        public CssStyle()
        {
            this.bg = new CssBackground();
            this.margin = new CssMarginPadding("margin");
            this.padding = new CssMarginPadding("padding");
            this.border = new CssBorder();
            this.font = new CssFont();
            this.unhandledAttributes = new StringBuilder();
        }

        public CssBackground Background
        {
            get { return bg; }
            set { bg = value; }
        }

        public CssMarginPadding Margin
        {
            get { return margin; }
            set { margin = value; }
        }

        public CssMarginPadding Padding
        {
            get { return padding; }
            set { padding = value; }
        }

        public CssBorder Border
        {
            get { return border; }
            set { border = value; }
        }

        CssFont font;
        public CssFont Font
        {
            get { return font; }
            set { font = value; }
        }

        /// <summary>
        /// The setters for these simple values call ResetCachedCss because ToString caches exactly
        /// these values. The Background, Margin, Padding, Border and Font setters do not reset the
        /// cache, because those objects are rendered again on every call.
        /// </summary>
        private CssCursor cursor;
        public CssCursor Cursor
        {
            get { return cursor; }
            set { cursor = value; ResetCachedCss(); }
        }

        private System.Drawing.Color color;
        public System.Drawing.Color Color
        {
            get { return color; }
            set { color = value; ResetCachedCss(); }
        }

        private System.Web.UI.WebControls.Unit letterSpacing;
        public System.Web.UI.WebControls.Unit LetterSpacing
        {
            get { return letterSpacing; }
            set { letterSpacing = value; ResetCachedCss(); }
        }

        private TextAlign textAlign;
        public TextAlign TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; ResetCachedCss(); }
        }

        private TextDecoration textDecoration;
        public TextDecoration TextDecoration
        {
            get { return textDecoration; }
            set { textDecoration = value; ResetCachedCss(); }
        }

        private VerticalAlign verticalAlign;
        public VerticalAlign VerticalAlign
        {
            get { return verticalAlign; }
            set { verticalAlign = value; ResetCachedCss(); }
        }

        private bool cursorImportant;
        private bool CursorImportant
        {
            get { return cursorImportant; }
            set { cursorImportant = value; ResetCachedCss(); }
        }

        private bool colorImportant;
        private bool ColorImportant
        {
            get { return colorImportant; }
            set { colorImportant = value; ResetCachedCss(); }
        }

        private bool letterSpacingImportant;
        private bool LetterSpacingImportant
        {
            get { return letterSpacingImportant; }
            set { letterSpacingImportant = value; ResetCachedCss(); }
        }

        private bool textAlignImportant;
        private bool TextAlignImportant
        {
            get { return textAlignImportant; }
            set { textAlignImportant = value; ResetCachedCss(); }
        }

        private bool textDecorationImportant;
        private bool TextDecorationImportant
        {
            get { return textDecorationImportant; }
            set { textDecorationImportant = value; ResetCachedCss(); }
        }

        private bool verticalAlignImportant;
        private bool VerticalAlignImportant
        {
            get { return verticalAlignImportant; }
            set { verticalAlignImportant = value; ResetCachedCss(); }
        }

        System.Web.UI.WebControls.Unit height;
        public System.Web.UI.WebControls.Unit Height
        {
            get { return height; }
            set { height = value; ResetCachedCss(); }
        }

        System.Web.UI.WebControls.Unit width;
        public System.Web.UI.WebControls.Unit Width
        {
            get { return width; }
            set { width = value; ResetCachedCss(); }
        }

        /// <summary>
        /// Shared cache that builds fonts, brushes, borders and backgrounds. It stays null until a
        /// caller assigns it.
        /// </summary>
        GraphicsCache graphicsCache;
        public GraphicsCache GraphicsCache
        {
            get { return graphicsCache; }
            set { graphicsCache = value; }
        }

        public void ApplyBackground(ReportElement element)
        {
            // A background image takes precedence over a color-only background. When neither is
            // set, the element's background is left untouched.
            if (Background.HasBackgroundImage)
            {
                // The image is drawn by a BackgroundTiling, which reads repeat and position from
                // the same CssBackground at draw time.
                element.Background = new global::Infragistics.Documents.Reports.Report.Background(GraphicsCache.GetSolidBrush(Background.Color), new BackgroundTiling(Background.Image, Background, graphicsCache));
            }
            else if (Background.HasBackgroundColor)
            {
                element.Background = GraphicsCache.GetSolidBackground(Background.Color);
            }
        }

        public void ApplyFont(ReportElement element)
        {
            // ensure not null and force size 
            if (element.CustomFont != null)
            {
                // An element's own CustomFont wins over the CSS font. It is copied only when its
                // size is positive, and the brush is set only in that case.
                if (element.CustomFont.Size > 0)
                {
                    element.Style.Font = new Infragistics.Documents.Reports.Graphics.Font(element.CustomFont);
                    if (!Color.IsEmpty) element.Style.Brush = GraphicsCache.GetSolidBrush(Color);
                }
            }
            else if (Font.HasFont)
            {
                // The CSS font replaces the element font only when its resolved size is positive.
                // The text color brush is applied even when the size is not.
                if (Font.SizeResolved > 0)
                    element.Style.Font = GraphicsCache.GetFont(Font, TextDecoration);

                if (!Color.IsEmpty) element.Style.Brush = GraphicsCache.GetSolidBrush(Color);
            }
        }

        public void ApplyHeight(ReportElement element)
        {
            // An empty Height leaves the element's height as it was.
            if (!Height.IsEmpty)
            {
                if (Height.Type == System.Web.UI.WebControls.UnitType.Percentage)
                {
                    // A percentage passes its raw number, so 50% becomes RelativeHeight(50). Every
                    // other unit type is treated as pixels and converted to points.
                    element.Height = new global::Infragistics.Documents.Reports.Report.RelativeHeight((float)Height.Value);
                }
                else
                {
                    element.Height = new global::Infragistics.Documents.Reports.Report.FixedHeight(global::Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)Height.Value));
                }
            }
        }

        public void ApplyHeight(ReportCaption element, bool autosize)
        {
            if (!Height.IsEmpty)
            {
                // This value is computed up front but is used only in the fixed-height paths
                // below.
                float resolvedHeight = global::Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)Height.Value);
                if (Height.Type == System.Web.UI.WebControls.UnitType.Percentage)
                {
                    element.Height = new global::Infragistics.Documents.Reports.Report.RelativeHeight((float)Height.Value);
                }
                else
                {
                    // With autosize, a fixed height is set only when the text fits within the CSS
                    // height. For example, with a 20px height, text measuring 14 gets a fixed
                    // height. Text measuring 32 is left without one, so the caption can grow.
                    // Empty text never gets a fixed height.
                    if (autosize)
                    {
                        if (!string.IsNullOrEmpty(element.Text))
                        {
                            //#177947 - We measure the height of the text against the inherited width of the parent cell
                            if (GraphicsCache.MeasureHeight(element.Text, element.Style.Font, (int)element.CssStyle.Width.Value) < Height.Value)
                                element.Height = new global::Infragistics.Documents.Reports.Report.FixedHeight(resolvedHeight);
                        }
                    }
                    else
                    {
                        element.Height = new global::Infragistics.Documents.Reports.Report.FixedHeight(resolvedHeight);
                    }
                }
            }
        }
        public void ApplyWidth(ReportElement element)
        {
            if (!Width.IsEmpty)
            {
                if (Width.Type == System.Web.UI.WebControls.UnitType.Percentage)
                {
                    element.Width = new global::Infragistics.Documents.Reports.Report.RelativeWidth((float)Width.Value);
                }
                else
                {
                    element.Width = new global::Infragistics.Documents.Reports.Report.FixedWidth(global::Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)Width.Value));
                }
            }
        }

        public void ApplyAlignment(ReportElement element)
        {
            // Middle is the fallback for Middle, Empty and every vertical value not listed below.
            Infragistics.Documents.Reports.Report.Alignment albottom = global::Infragistics.Documents.Reports.Report.Alignment.Middle;

            if (VerticalAlign == Documents.Reports.VerticalAlign.Bottom ||
               VerticalAlign == Documents.Reports.VerticalAlign.Text_Bottom ||
               VerticalAlign == Documents.Reports.VerticalAlign.Sub)
                albottom = global::Infragistics.Documents.Reports.Report.Alignment.Bottom;
            else if (VerticalAlign == Documents.Reports.VerticalAlign.Top ||
               VerticalAlign == Documents.Reports.VerticalAlign.Text_Top)
                albottom = global::Infragistics.Documents.Reports.Report.Alignment.Top;
            
            
            // Left is the fallback for Left, Empty and any other text-align value.
            Infragistics.Documents.Reports.Report.Alignment alleft = global::Infragistics.Documents.Reports.Report.Alignment.Left;

            if(TextAlign == Documents.Reports.TextAlign.Center)
                alleft = global::Infragistics.Documents.Reports.Report.Alignment.Center;
            if(TextAlign == Documents.Reports.TextAlign.Right)
                alleft = global::Infragistics.Documents.Reports.Report.Alignment.Right;
            if(TextAlign == Documents.Reports.TextAlign.Justify)
                alleft = global::Infragistics.Documents.Reports.Report.Alignment.Justify;

            // Only cells and captions accept an alignment. Any other element is left unchanged.
            ReportCell cell = element as ReportCell;
            if (cell != null)
            {
                cell.Alignment = new global::Infragistics.Documents.Reports.Report.ContentAlignment(alleft, albottom);
            }
            ReportCaption caption = element as ReportCaption;
            if (caption != null)
            {
                caption.Alignment = new global::Infragistics.Documents.Reports.Report.TextAlignment(alleft, albottom);
            }
        }

        public void ApplyBorders(ReportElement element)
        {
            // Each side is applied on its own. A side without a border keeps whatever the element
            // already had, and equal sides share one cached Border.
            if (Border.Top.HasBorder)
            {
                element.Borders.Top = GraphicsCache.GetSolidBorder(Border.Top.Color, Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)Border.Top.Width.Value), Border.Top.Style);
            }
            if (Border.Bottom.HasBorder)
            {
                element.Borders.Bottom = GraphicsCache.GetSolidBorder(Border.Bottom.Color, Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)Border.Bottom.Width.Value), Border.Bottom.Style);
            }
            if (Border.Left.HasBorder)
            {
                element.Borders.Left = GraphicsCache.GetSolidBorder(Border.Left.Color, Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)Border.Left.Width.Value), Border.Left.Style);
            }
            if (Border.Right.HasBorder)
            {
                element.Borders.Right = GraphicsCache.GetSolidBorder(Border.Right.Color, Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)Border.Right.Width.Value), Border.Right.Style);
            }
        }

        public void ApplyPadding(ReportElement element)
        {
            // Nothing is written unless the padding was marked dirty. Even then, empty sides keep
            // the element's existing padding.
            if (Padding.IsDirty())
            {
                if (!Padding.Top.IsEmpty) element.Paddings.Top = Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)Padding.Top.Value);
                if (!Padding.Bottom.IsEmpty) element.Paddings.Bottom = Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)Padding.Bottom.Value);
                if (!Padding.Right.IsEmpty) element.Paddings.Right = Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)Padding.Right.Value);
                if (!padding.Left.IsEmpty) element.Paddings.Left = Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)Padding.Left.Value);
            }
        }

        public void ApplyMargins(ReportElement element)
        {
            // Unlike padding, there is no dirty check here. Any non-empty side is converted from
            // pixels to points and written.
            CssMarginPadding m = Margin;
            if (!m.Top.IsEmpty) element.Margins.Top = Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)m.Top.Value);
            if (!m.Bottom.IsEmpty) element.Margins.Bottom = Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)m.Bottom.Value);
            if (!m.Right.IsEmpty) element.Margins.Right = Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)m.Right.Value);
            if (!m.Left.IsEmpty) element.Margins.Left = Infragistics.Documents.Reports.Utils.Converter.PixelsToPoints((float)m.Left.Value);
        }

        public void LoadCss(string css)
        {
            // Analyze splits the text into components, and ParseCssAttributes turns them into
            // attributes. LoadAttributes then assigns those attributes onto this style.
            ArrayList components = CssAnalyzer.Analyze(css);
            ArrayList attributes = CssAnalyzer.ParseCssAttributes(ref components);

            CssAnalyzer.LoadAttributes(this, attributes);
        }

        /// <summary>
        /// Picks the conversion from the runtime type of the property's current value. A property
        /// of any other type is not assigned here.
        /// </summary>
        public void SetProperty(System.ComponentModel.PropertyDescriptor pd, CssAttribute attribute)
        {
            string val = attribute.Value;

            // several type of results
            object o = pd.GetValue(this);
            if (o is Enum)
            {
                // Maps CSS spelling to enum names. For example, "line-through" becomes
                // "line_through" and matches Line_Through case-insensitively. Likewise "no-repeat"
                // matches No_Repeat.
                val = val.Replace("-", "_").Replace(" ", "");
                try
                {
                    // A value that matches no enum member is swallowed, and the property keeps its
                    // old value.
                    pd.SetValue(this, Enum.Parse(pd.PropertyType, val, true));
                }
                catch
                {
                }
            }
            else if (o is System.Web.UI.WebControls.Unit)
            {
                // Unit.Parse is not wrapped in a try, so a malformed length throws to the caller.
                pd.SetValue(this, System.Web.UI.WebControls.Unit.Parse(val));
            }
            else if (o is System.Drawing.Color)
            {
                try
                {
                    // FromHtml handles hex and HTML color names. When it fails, FromName keeps the
                    // raw text as an unknown named color, such as "rgb(1,2,3)".
                    // GraphicsCache.GetColor parses that text later.
                    pd.SetValue(this, System.Drawing.ColorTranslator.FromHtml(val));
                }
                catch
                {
                    pd.SetValue(this, System.Drawing.Color.FromName(val));
                }
            }

            // all properties have a bool, except the special ones
            pd = System.ComponentModel.TypeDescriptor.GetProperties(this)[attribute.Value.Replace("-", "") + "Important"];
            if (pd != null) pd.SetValue(this, attribute.Important);
        }

        public void AppendUnhandledAttribute(CssAttribute attribute)
        {
            // Produces lines such as "\tcolor:red !important;\r\n". GetCssString removes the tabs.
            unhandledAttributes.Append("\t" + attribute.Keyword + ":" + attribute.Value);
            if (attribute.Important) unhandledAttributes.Append(" !important");
            unhandledAttributes.Append(";\r\n");
        }

        string cssString;
        /// <summary>
        /// Clearing the cache forces the next ToString to rebuild the simple-property part.
        /// </summary>
        private void ResetCachedCss() { cssString = null; }
        public string GetCssString()
        {
            return this.ToString().Replace("\t", "");
        }
        public override string ToString()
        {
            // On a cache hit, the cached simple-property text is added as is. On a miss, that text
            // is built and cached before the nested objects are appended, so the cache never
            // contains them.
            StyleBuilder sb = new StyleBuilder();
            // either reset the cache or add the cache
            if(cssString!=null)
                sb.AddStyle(cssString);
            else
            {
                sb.AddStyle("cursor", Cursor);
                sb.AddStyle("color", Color);
                sb.AddStyle("letter-spacing", LetterSpacing);
                sb.AddStyle("text-align", TextAlign);
                sb.AddStyle("text-decoration", TextDecoration);
                sb.AddStyle("vertical-align", VerticalAlign);
                sb.AddStyle("height", Height);
                sb.AddStyle("width", Width);
                cssString = sb.ToString();
            }

            sb.AddStyle(Background.ToString());
            sb.AddStyle(Font.ToString());
            // These three are null-checked because their public setters accept null. Background
            // and Font are not checked.
            if (border != null) sb.AddStyle(Border.ToString());
            if (margin != null) sb.AddStyle(Margin.ToString());
            if (padding != null) sb.AddStyle(Padding.ToString());
            sb.AddStyle(unhandledAttributes.ToString());

            return sb.ToString();
        }

        public void MergeWith(CssStyle style)
        {
            // Inherits everything, including height, width, margin, padding and border.
            MergeWith(style, true);
        }

        /// <summary>
        /// Only non-empty source values overwrite this style's values, so a partly set parent style
        /// never clears values already present.
        /// </summary>
        public void MergeWith(CssStyle style, bool inheritBoxAttributes)
        {
            // just load my stuff from the source
            if (style.Cursor != CssCursor.Empty) Cursor = style.Cursor;
            if (style.TextAlign != TextAlign.Empty) TextAlign = style.TextAlign;
            if (style.VerticalAlign != VerticalAlign.Empty) VerticalAlign = style.VerticalAlign;
            if (style.TextDecoration != TextDecoration.Empty) TextDecoration = style.TextDecoration;

            if (!style.Color.IsEmpty) Color = style.Color;
            if (!style.LetterSpacing.IsEmpty) LetterSpacing = style.LetterSpacing;

            // Background and font are merged regardless of inheritBoxAttributes.
            Background.MergeWith(style.Background);
            Font.MergeWith(style.Font);

            // We do not inherit border/padding/margin/height/width
            if (inheritBoxAttributes)
            {
                if (!style.Height.IsEmpty) Height = style.Height;
                if (!style.Width.IsEmpty) Width = style.Width;

                Margin.MergeWith(style.Margin);
                Padding.MergeWith(style.Padding);
                Border.MergeWith(style.Border);
            }
        }
    }
}
