/*
 * Models CSS border settings and named style rules, and collects rules from CSS text, inline style
 * strings and linked stylesheets. A CssBorder keeps whole-border values and four lazily created
 * CssBorderDetail sides whose getters fall back to the border's values. SetProperty fills a border
 * from one parsed declaration through TypeDescriptor name lookups, and ToString writes it back as
 * compact CSS with the help of per-side dirty flags. CssClass pairs a selector with a CssStyle and
 * an Index. CssClassCollection stores rules by selector, merges repeated selectors, and
 * ApplyStyles merges matching rules into a target style in Index order. The inline and linked
 * collections derive class names or load CSS text, then hand it to the same add path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Collections;
using HtmlControls = System.Web.UI.HtmlControls;

namespace Infragistics.Documents.Reports
{
    /// <summary>
    /// Whole-border style, color and width live here, and each side's CssBorderDetail returns its
    /// own value when set and this border's value otherwise, so writing a whole-border value first
    /// clears that value on all four sides to let it show through.
    /// </summary>
    internal class CssBorder : ICssStyleAttribute
    {
        private BorderStyle style;
        private Color color;
        private Unit width;
        private BorderCollapse collapse;
        /// <summary>
        /// Marks the single border shorthand as !important in ToString; the three flags below mark
        /// the separate border-style, border-width and border-color declarations and their
        /// four-value forms.
        /// </summary>
        private bool important;
        private bool colorImportant;
        private bool styleImportant;
        private bool widthImportant;
        /// <summary>
        /// Maps lowercase CSS border style keywords to BorderStyle so SetBorderDetail can recognise
        /// a style token; the static constructor fills it once.
        /// </summary>
        private static readonly Dictionary<string, BorderStyle> borderStyleMap;
        /// <summary>
        /// Side details are created on first read by their getters, so reading a side yields an
        /// object unless a caller has assigned null through the setter.
        /// </summary>
        private CssBorderDetail _borderBottom;
        private CssBorderDetail _borderLeft;
        private CssBorderDetail _borderRight;
        private CssBorderDetail _borderTop;

        public CssBorder()
        {
        }

        static CssBorder()
        {
            borderStyleMap = new Dictionary<string, BorderStyle>();
            InitBorderStyleMap();
        }

        public BorderStyle Style
        {
            get
            {
                return style;
            }
            // Clearing each side's own style first makes every side getter fall back to this
            // value; e.g. after Top.Style = Dotted, setting Style = Solid makes Top.Style read
            // Solid.
            set
            {
                Top.Style = BorderStyle.NotSet;
                Left.Style = BorderStyle.NotSet;
                Right.Style = BorderStyle.NotSet;
                Bottom.Style = BorderStyle.NotSet;
                style = value;
            }
        }
        public Color Color
        {
            get
            {
                return color;
            }
            // Same clearing as Style: each side's own color is emptied so every side reports this
            // color.
            set
            {
                Top.Color = Color.Empty;
                Left.Color = Color.Empty;
                Right.Color = Color.Empty;
                Bottom.Color = Color.Empty;
                color = value;
            }
        }
        public Unit Width
        {
            get
            {
                return width;
            }
            // Same clearing for widths: each side's own width becomes Unit.Empty, so every side
            // then reads this width.
            set
            {
                Top.Width = Unit.Empty;
                Left.Width = Unit.Empty;
                Right.Width = Unit.Empty;
                Bottom.Width = Unit.Empty;
                width = value;
            }
        }
        public BorderCollapse Collapse
        {
            get
            {
                return collapse;
            }
            set
            {
                collapse = value;
            }
        }

        public CssBorderDetail Bottom
        {
            get
            {
                if (_borderBottom == null)
                {
                    _borderBottom = new CssBorderDetail(this);
                }
                return _borderBottom;
            }
            set
            {
                _borderBottom = value;
            }
        }
        public CssBorderDetail Left
        {
            get
            {
                if (_borderLeft == null)
                {
                    _borderLeft = new CssBorderDetail(this);
                }
                return _borderLeft;
            }
            set
            {
                _borderLeft = value;
            }
        }
        public CssBorderDetail Right
        {
            get
            {
                if (_borderRight == null)
                {
                    _borderRight = new CssBorderDetail(this);
                }
                return _borderRight;
            }
            set
            {
                _borderRight = value;
            }
        }
        public CssBorderDetail Top
        {
            get
            {
                if (_borderTop == null)
                {
                    _borderTop = new CssBorderDetail(this);
                }
                return _borderTop;
            }
            set
            {
                _borderTop = value;
            }
        }
        public bool Important
        {
            get
            {
                return important;
            }
            set
            {
                important = value;
            }
        }
        public bool ColorImportant
        {
            get { return colorImportant; }
            set { colorImportant = value; }
        }
        public bool StyleImportant
        {
            get { return styleImportant; }
            set { styleImportant = value; }
        }
        public bool WidthImportant
        {
            get { return widthImportant; }
            set { widthImportant = value; }
        }
        /// <summary>
        /// Chooses a parser from the runtime type of the current value o: Color values go through
        /// ColorTranslator.FromHtml with a color-name fallback, enums through a case-insensitive
        /// Enum.Parse, and Unit values through GetBorderWidth; any other type yields null.
        /// </summary>
        private object ResolveValueFromType(object o, string val)
        {
            object result = null;
            if (o is Color)
            {
				try
				{
					result = ColorTranslator.FromHtml(val);
				}
				catch
				{
					// FromHtml threw, so the text is tried as a known color name instead.
					result = Color.FromName(val);
				}
            }
            else if (o is Enum)
            {
                // Case is ignored, so "Solid" and "solid" both give BorderStyle.Solid; text
                // matching no member throws, and nothing in SetProperty catches it.
                result = Enum.Parse(o.GetType(), val, true);
            }
            else if (o is Unit)
            {
                // Trimmed first so a token with surrounding spaces still parses as a width.
                result = GetBorderWidth(val.Trim());
            }
            return result;
        }
        /// <summary>
        /// Returns the parsed Unit, or 2, 4 and 6 pixels for the exact lowercase keywords thin,
        /// medium and thick; any other unparseable text returns Unit.Empty. E.g. "3px" parses
        /// directly, while "medium" fails Unit.Parse and becomes Unit.Pixel(4).
        /// </summary>
        private Unit GetBorderWidth(string val)
        {
            Unit result = Unit.Empty;
            bool firstAttemptFailed = false;
            try
            {
                result = Unit.Parse(val);
            }
            catch
            {
                firstAttemptFailed = true;
            }

            if (firstAttemptFailed)
            {
                //borders handles this differently
                if (val == "thin")
                    result = Unit.Pixel(2);
                else if (val == "medium")
                    result = Unit.Pixel(4);
                else if (val == "thick")
                    result = Unit.Pixel(6);
            }
            return result;
        }
        /// <summary>
        /// Applies one token of a border shorthand to a side by classifying it: a style keyword in
        /// any case sets Style, a token starting with a digit is parsed as Width, thin/medium/thick
        /// become 2/4/6 pixels, and anything else is tried as a color. E.g. "2px solid red" arrives
        /// as three calls that set Width, Style and Color in turn. The token must be non-empty
        /// because value[0] is read; callers skip empty tokens.
        /// </summary>
        private void SetBorderDetail(string value, CssBorderDetail borderDetail)
        {
            if (borderStyleMap.ContainsKey(value.ToLower()))
            {
                borderDetail.Style = borderStyleMap[value.ToLower()];
            }
            else
            {
                if (Char.IsDigit(value[0]))
                {
                    // Unit.Parse exceptions are not caught here, so they reach the caller.
                    borderDetail.Width = Unit.Parse(value);
                }
                else
                {
                    if (value == "thin")
                        borderDetail.Width = Unit.Pixel(2);
                    else if (value == "medium")
                        borderDetail.Width = Unit.Pixel(4);
                    else if (value == "thick")
                        borderDetail.Width = Unit.Pixel(6);
                    else
                    {
                        if (value != "inherit")
                        {
                            // A token matching nothing above is tried as a color; ColorConverter
                            // accepts names and #RRGGBB forms, and when it throws the token is
                            // dropped with no change to the side.
                            ColorConverter conv = new ColorConverter();
                            try
                            {
                                borderDetail.Color = (Color)conv.ConvertFromString(value);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keys are lowercase because SetBorderDetail lowercases each token before the lookup.
        /// </summary>
        private static void InitBorderStyleMap()
        {
            borderStyleMap.Add("dashed", BorderStyle.Dashed);
            borderStyleMap.Add("dotted", BorderStyle.Dotted);
            borderStyleMap.Add("double", BorderStyle.Double);
            borderStyleMap.Add("groove", BorderStyle.Groove);
            borderStyleMap.Add("hidden", BorderStyle.Hidden);
            borderStyleMap.Add("inherit", BorderStyle.Inherit);
            borderStyleMap.Add("inset", BorderStyle.Inset);
            borderStyleMap.Add("none", BorderStyle.None);
            borderStyleMap.Add("outset", BorderStyle.Outset);
            borderStyleMap.Add("ridge", BorderStyle.Ridge);
            borderStyleMap.Add("solid", BorderStyle.Solid);
        }
        /// <summary>
        /// Applies one border declaration whose value and !important come from attribute. prop2
        /// names a side or a border attribute, and prop3 an attribute of that side; both are
        /// matched to properties by name. With both set, one side attribute is written; with only
        /// prop2, a side takes a shorthand or an attribute is spread over the sides; with neither,
        /// the value is a full border shorthand.
        /// </summary>
        public void SetProperty(CssAttribute attribute, string prop2, string prop3)
        {
            string val = attribute.Value;

            if (prop2.Length > 0)
            {
                // Capitalises the first letter so lowercase CSS-style names such as "top" match
                // property names such as "Top" in the TypeDescriptor lookups.
                prop2 = prop2[0].ToString().ToUpper() + prop2.Remove(0, 1);
                if (prop3.Length > 0)
                {
                    prop3 = prop3[0].ToString().ToUpper() + prop3.Remove(0, 1);

                    // Side and attribute given, e.g. prop2 "Top" and prop3 "Color": the side
                    // object is fetched by name, its attribute is parsed from val by the type of
                    // its current value, and the side's matching ...Important flag takes the
                    // attribute's importance.
                    object borderDetail = TypeDescriptor.GetProperties(this)[prop2].GetValue(this);
                    PropertyDescriptor pd = TypeDescriptor.GetProperties(borderDetail)[prop3];
                    if (pd != null)
                    {
                        pd.SetValue(borderDetail, ResolveValueFromType(pd.GetValue(borderDetail), val));
                    }

                    pd = TypeDescriptor.GetProperties(borderDetail)[prop3 + "Important"];
                    if (pd != null)
                    {
                        pd.SetValue(borderDetail, attribute.Important);
                    }
                }
                else
                {
                    PropertyDescriptor pd1 = TypeDescriptor.GetProperties(this)[prop2];
                    if (pd1 != null)
                    {
                        // Side only, e.g. "top" with value "1px solid red": every space-separated
                        // token is applied to that side by SetBorderDetail, and the side's overall
                        // Important flag is set.
                        if (prop2 == "Top" || prop2 == "Left" ||
                            prop2 == "Bottom" || prop2 == "Right")
                        {
                            object borderDetail = pd1.GetValue(this);
                            PropertyDescriptor pd4 = TypeDescriptor.GetProperties(borderDetail)["Important"];
                            if (pd4 != null)
                            {
                                pd4.SetValue(borderDetail, attribute.Important);
                            }
                            // Splitting on single spaces turns runs of spaces into empty tokens,
                            // and the length check skips those.
                            string[] items = val.Split(' ');
                            foreach (string item in items)
                            {
                                string str = item.Replace(" ", "");
                                if (str.Length > 0)
                                {
                                    object o = pd1.GetValue(this);
                                    SetBorderDetail(str, (CssBorderDetail)o);
                                }
                            }
                        }
                        else
                        {
                            // Attribute only, e.g. "width" with value "1px 2px 3px 4px": the root
                            // ...Important flag is set, and then tokens are assigned to the sides
                            // in the order Top, Right, Bottom, Left, at most four.
                            PropertyDescriptor pd2 = TypeDescriptor.GetProperties(this)[prop2 + "Important"];
                            if (pd2 != null)
                            {
                                pd2.SetValue(this, attribute.Important);
                            }
                            string[] items1 = val.Split(' ');
                            int sectionCount = 0;
                            string[] sections = new string[] { "Top", "Right", "Bottom", "Left" };
                            for (int i = 0; i < items1.Length && sectionCount < sections.Length; i++)
                            {
                                string str = items1[i].Replace(" ", "");
                                // Stops when the last token is reached before any side has been
                                // assigned, so a single value goes to the whole-border assignment
                                // below. E.g. "1px" breaks at i = 0 with sectionCount 0. For "1px
                                // 2px", Top gets 1px and Right gets 2px, while Bottom and Left
                                // keep reading the root width.
                                if (i + 1 == items1.Length && sectionCount == 0)
                                {
                                    break;
                                }
                                if (str.Length > 0)
                                {
                                    // sections[sectionCount] picks the next side clockwise, and
                                    // pd3 looks up the same attribute name on that side, e.g.
                                    // Width, so the token is parsed by that property's current
                                    // value type.
                                    PropertyDescriptor pd = TypeDescriptor.GetProperties(this)[sections[sectionCount]];

                                    if (pd != null)
                                    {
                                        object borderDetail = pd.GetValue(this);
                                        PropertyDescriptor pd3 = TypeDescriptor.GetProperties(borderDetail)[prop2];
                                        if (pd3 != null)
                                        {
                                            pd3.SetValue(borderDetail, ResolveValueFromType(pd3.GetValue(borderDetail), str));
                                        }

                                        pd3 = TypeDescriptor.GetProperties(borderDetail)[prop2 + "Important"];
                                        if (pd3 != null)
                                        {
                                            pd3.SetValue(borderDetail, attribute.Important);
                                        }
                                    }
                                    sectionCount++;
                                }
                            }
                            // With zero or one side assigned, the whole value is parsed into the
                            // root property instead. For Style, Color or Width, that setter clears
                            // the value on every side, so e.g. "1px" leaves all four sides reading
                            // a 1px root width.
                            if (sectionCount <= 1)
                            {
                                pd1 = TypeDescriptor.GetProperties(this)[prop2];
                                if (pd1 != null)
                                {
                                    object o = pd1.GetValue(this);
                                    pd1.SetValue(this, ResolveValueFromType(o, val));
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // border: thin solid red; - shortcut - all sides the same
                string[] items = val.Split(' ');
                // Every token is applied to all four sides, so this shorthand ends up as explicit
                // side values rather than root values, and only the root Important flag is
                // recorded; each side gets the same tokens, so the side order does not matter.
                string[] sides = new string[] { "Top", "Bottom", "Left", "Right" };

                important = attribute.Important;
                for (int i = 0; i < items.Length; i++)
                {
                    string str = items[i].Replace(" ", "");
                    if (str.Length > 0)
                    {
                        foreach (string side in sides)
                        {
                            object o = TypeDescriptor.GetProperties(this)[side].GetValue(this);
                            SetBorderDetail(str, (CssBorderDetail)o);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether anything is set: any root style, width or color, or any side dirty flag.
        /// The side flags are read as they stand, as left by EnsureDirtyFlags and the clearing in
        /// ToString, and are not recomputed here.
        /// </summary>
        public bool IsDirty()
        {
            if (Style != BorderStyle.NotSet ||
                Width != Unit.Empty ||
                Color != Color.Empty)
            {
                return true;
            }

            if (Top.WidthDirty || Bottom.WidthDirty || Right.WidthDirty || Left.WidthDirty)
            {
                return true;
            }
            if (Top.StyleDirty || Bottom.StyleDirty || Right.StyleDirty || Left.StyleDirty)
            {
                return true;
            }
            if (Top.ColorDirty || Bottom.ColorDirty || Right.ColorDirty || Left.ColorDirty)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes declarations one per line, each tab-indented and ending in ";\r\n". Root values
        /// go first, as one border shorthand when style, width and color are all set and as
        /// separate declarations otherwise. Each side is then compared with the root, and differing
        /// values are written in the most compact form available. Each group's flags are cleared
        /// once it is written, so later steps skip it, and border-collapse comes last. Side flags
        /// that were written as longhand lines stay set afterwards.
        /// </summary>
        public override string ToString()
        {
            StringBuilder results = new StringBuilder();
            if (Style != BorderStyle.NotSet && Width != Unit.Empty && Color != Color.Empty)
            {
                // E.g. Style Solid, Width 1px and a set Color give a line with border:solid 1px
                // followed by the color as ColorTranslator.ToHtml writes it.
                results.Append("\tborder:" + Style.ToString().ToLower() + " " + Width.ToString() + " " + ColorTranslator.ToHtml(Color));
                if (Important)
                {
                    results.Append(" !important");
                }
                results.Append(";\r\n");
            }
            else
            {
                if (Style != BorderStyle.NotSet)
                {
                    results.Append("\tborder-style:" + Style.ToString().ToLower());
                    if (StyleImportant)
                    {
                        results.Append(" !important");
                    }
                    results.Append(";\r\n");
                }
                if (Width != Unit.Empty)
                {
                    results.Append("\tborder-width:" + Width.ToString());
                    if (WidthImportant)
                    {
                        results.Append(" !important");
                    }
                    results.Append(";\r\n");
                }
                if (Color != Color.Empty)
                {
                    results.Append("\tborder-color:" + ColorTranslator.ToHtml(Color));
                    if (ColorImportant)
                    {
                        results.Append(" !important");
                    }
                    results.Append(";\r\n");
                }
            }

            // Sides are listed in CSS clockwise order (top, right, bottom, left), so bs and sides
            // line up by index and the four-value forms below come out in the order CSS expects.
            ArrayList bs = new ArrayList(new object[] { Top, Right, Bottom, Left });
            string[] sides = new string[] { "top", "right", "bottom", "left" };
            for (int i = 0; i < bs.Count; i++)
            {
                CssBorderDetail b = (CssBorderDetail)bs[i];
                // Recomputes this side's flags against this border; an unset side value reads the
                // root value and stays clean. A side that differs in all three values gets one
                // border-side shorthand line, and its flags are cleared so no longhand follows for
                // it.
                b.EnsureDirtyFlags(this);
                if (b.AllDirty)
                {
                    results.Append("\tborder-" + sides[i] + ":" + b.Style.ToString().ToLower() + " " + b.Width.ToString() + " " + ColorTranslator.ToHtml(b.Color));
                    if (b.Important)
                    {
                        results.Append(" !important");
                    }
                    results.Append(";\r\n");
                    b.ResetDirtyFlags();
                }
            }
            // When every side still has a differing width, one four-value border-width line
            // replaces four longhand lines; e.g. clockwise widths 1px, 2px, 3px, 4px give
            // border-width:1px 2px 3px 4px. A side already written whole has cleared flags, so
            // this fires only when no side was, and it uses the root WidthImportant flag rather
            // than the sides' flags.
            if (Top.WidthDirty && Bottom.WidthDirty && Right.WidthDirty && Left.WidthDirty)
            {
                results.Append("\tborder-width:" + Top.Width.ToString() + " " + 
                    Right.Width.ToString() + " " + 
                    Bottom.Width.ToString() + " " + 
                    Left.Width.ToString());
                if (WidthImportant)
                {
                    results.Append(" !important");
                }
                results.Append(";\r\n");
                Top.WidthDirty = false;
                Bottom.WidthDirty = false;
                Right.WidthDirty = false;
                Left.WidthDirty = false;
            }
            // Same four-value grouping for styles, lowercased, marked with the root StyleImportant
            // flag.
            if (Top.StyleDirty && Bottom.StyleDirty && Right.StyleDirty && Left.StyleDirty)
            {
                results.Append("\tborder-style:" + Top.Style.ToString().ToLower() + " " + 
                    Right.Style.ToString().ToLower() + " " + 
                    Bottom.Style.ToString().ToLower() + " " + 
                    Left.Style.ToString().ToLower());
                if (StyleImportant)
                {
                    results.Append(" !important");
                }
                results.Append(";\r\n");
                Top.StyleDirty = false;
                Bottom.StyleDirty = false;
                Right.StyleDirty = false;
                Left.StyleDirty = false;
            }
            // Same grouping for colors in ToHtml form, marked with the root ColorImportant flag.
            if (Top.ColorDirty && Bottom.ColorDirty && Right.ColorDirty && Left.ColorDirty)
            {
                results.Append("\tborder-color:" + ColorTranslator.ToHtml(Top.Color) + " " + 
                    ColorTranslator.ToHtml(Right.Color) + " " + 
                    ColorTranslator.ToHtml(Bottom.Color) + " " + 
                    ColorTranslator.ToHtml(Left.Color));
                if (ColorImportant)
                {
                    results.Append(" !important");
                }
                results.Append(";\r\n");
                Top.ColorDirty = false;
                Bottom.ColorDirty = false;
                Right.ColorDirty = false;
                Left.ColorDirty = false;
            }
            // Side flags that survive the grouping above become individual longhand lines such as
            // border-left-color, each marked with that side's own importance flag.
            for (int i = 0; i < bs.Count; i++)
            {
                CssBorderDetail b = (CssBorderDetail)bs[i];
                if (b.WidthDirty)
                {
                    results.Append("\tborder-" + sides[i] + "-width:" + b.Width.ToString());
                    if (b.WidthImportant)
                    {
                        results.Append(" !important");
                    }
                    results.Append(";\r\n");
                }
                if (b.StyleDirty)
                {
                    results.Append("\tborder-" + sides[i] + "-style:" + b.Style.ToString().ToLower());
                    if (b.StyleImportant)
                    {
                        results.Append(" !important");
                    }
                    results.Append(";\r\n");
                }
                if (b.ColorDirty)
                {
                    results.Append("\tborder-" + sides[i] + "-color:" + ColorTranslator.ToHtml(b.Color));
                    if (b.ColorImportant)
                    {
                        results.Append(" !important");
                    }
                    results.Append(";\r\n");
                }
            }
            // The enum name is appended as it is, not lowercased as the style names are.
            if (collapse != BorderCollapse.NotSet)
            {
                results.Append("\tborder-collapse:" + collapse + ";\r\n");
            }
            return results.ToString();
        }

        /// <summary>
        /// True when the detail's effective values equal this border's color, width and style;
        /// because unset side values fall back to this border, a side of this border with no own
        /// values always compares equal.
        /// </summary>
        public bool CompareStyle(CssBorderDetail detail)
        {
            return detail.Color == Color &&
                detail.Width == Width &&
                detail.Style == Style;
        }
        /// <summary>
        /// Copies only the non-empty values of border over this one. Root values go first because
        /// their setters clear this border's side values, and the sides are merged afterwards.
        /// Because border's side getters fall back to border's root values, a root value set in
        /// border is also copied into each side as an explicit side value.
        /// </summary>
        public void MergeWith(CssBorder border)
        {
            if (!border.Color.IsEmpty)
                Color = border.Color;
            if (!border.Width.IsEmpty)
                Width = border.Width;
            if (border.Style != BorderStyle.NotSet)
                Style = border.Style;
            if (border.Collapse != BorderCollapse.NotSet)
                Collapse = border.Collapse;

            Top.MergeWith(border.Top);
            Left.MergeWith(border.Left);
            Right.MergeWith(border.Right);
            Bottom.MergeWith(border.Bottom);
        }
    }

    /// <summary>
    /// Holds one side's own style, color and width; each getter returns the own value when set and
    /// the parent border's value otherwise. The dirty flags are working state for
    /// CssBorder.ToString and change only through EnsureDirtyFlags, ResetDirtyFlags or the flag
    /// setters.
    /// </summary>
    internal class CssBorderDetail
    {
        private BorderStyle style;
        private Color color;
        private Unit width;
        private bool important;
        private bool colorImportant;
        private bool styleImportant;
        private bool widthImportant;
        private bool styleDirty;
        private bool colorDirty;
        private bool widthDirty;

        /// <summary>
        /// Supplies the fallback values; the getters dereference it whenever an own value is unset.
        /// </summary>
        private CssBorder _parent;

        public CssBorderDetail(CssBorder parent)
        {
            _parent = parent;
        }

        public BorderStyle Style
        {
            get
            {
                if (style != BorderStyle.NotSet) return style;
                return Parent.Style;
            }
            set
            {
                style = value;
            }
        }
        public Color Color
        {
            get 
            {
                if (!color.IsEmpty) return color;
                return Parent.Color; 
            }
            set 
            { 
                color = value; 
            }
        }
        public Unit Width
        {
            get
            {
                if (!width.IsEmpty) return width;
                return Parent.Width;
            }
            set 
            {
                width = value; 
            }
        }
        public bool StyleDirty
        {
            get
            {
                return styleDirty;
            }
            set
            {
                styleDirty = value;
            }
        }
        public bool WidthDirty
        {
            get
            {
                return widthDirty;
            }
            set
            {
                widthDirty = value;
            }
        }
        public bool ColorDirty
        {
            get
            {
                return colorDirty;
            }
            set
            {
                colorDirty = value;
            }
        }
        /// <summary>
        /// A side counts as fully different only when color, style and width all differ from the
        /// root, which lets ToString write it as one border-side shorthand.
        /// </summary>
        public bool AllDirty
        {
            get
            {
                return colorDirty && styleDirty && widthDirty;
            }
        }
        public bool Important
        {
            get { return important; }
            set { important = value; }
        }
        public bool ColorImportant
        {
            get { return colorImportant; }
            set { colorImportant = value; }
        }
        public bool StyleImportant
        {
            get { return styleImportant; }
            set { styleImportant = value; }
        }
        public bool WidthImportant
        {
            get { return widthImportant; }
            set { widthImportant = value; }
        }
        public CssBorder Parent
        {
            get
            {
                return _parent;
            }
        }

        /// <summary>
        /// A side is drawn only when its effective color is set and not transparent, its style is
        /// set and not None, and its width is set with a value above zero; e.g. Solid, 1px and
        /// black is drawn, while the same with 0px is not. The width's unit type is not considered.
        /// </summary>
        public bool HasBorder
        {
            get
            {
                if (Color != Color.Empty && Color != Color.Transparent &&
                    Style != BorderStyle.NotSet && Style != BorderStyle.None)
                {
                    if (Width != Unit.Empty)
                    {
                        return Width.Value > 0;
                    }
                }
                return false;
            }
        }

        public void ResetDirtyFlags()
        {
            WidthDirty = StyleDirty = ColorDirty = false;
        }

        /// <summary>
        /// Marks a value dirty when its effective value is set and differs from rootBorder's.
        /// Because unset values fall back to the parent, a side stays clean for values it inherits
        /// when rootBorder is its parent. E.g. with a red root color and a blue Top color,
        /// Top.ColorDirty is set, while a Left with no own color reads red and stays clean.
        /// </summary>
        public void EnsureDirtyFlags(CssBorder rootBorder)
        {
            ResetDirtyFlags();
            if (!Color.IsEmpty && Color != rootBorder.Color)
            {
                ColorDirty = true;
            }
            if (!Width.IsEmpty && Width != rootBorder.Width)
            {
                WidthDirty = true;
            }
            if (Style != BorderStyle.NotSet && Style != rootBorder.Style)
            {
                StyleDirty = true;
            }
        }

        /// <summary>
        /// Effective values of border are read, so where border has no own value its parent's value
        /// is copied in as an own value.
        /// </summary>
        public void MergeWith(CssBorderDetail border)
        {
            if (!border.Color.IsEmpty)
                Color = border.Color;
            if (!border.Width.IsEmpty)
                Width = border.Width;
            if (border.Style != BorderStyle.NotSet)
                Style = border.Style;
        }
    }

    /// <summary>
    /// A named rule: the selector text plus the CssStyle declared for it, and an Index that the
    /// collections use to order how rules are added and applied.
    /// </summary>
    internal class CssClass
    {
        string className;
        int index;
        CssStyle style;
        string comment = "";
        string atBlock = "";

        public CssClass(string name, int index)
        {
            this.className = name;
            this.style = new CssStyle();
            this.index = index;
        }

        public string ClassName
        {
            get 
            { 
                return this.className; 
            }
            set 
            { 
                this.className = value; 
            }
        }
        public CssStyle Style
        {
            get 
            { 
                return style;
            }
            set 
            { 
                this.style = value; 
            }
        }
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                this.index = value;
            }
        }

        public string Comments
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
            }
        }

        public string AtBlock
        {
            get
            {
                return atBlock;
            }
            set
            {
                atBlock = value;
            }
        }

        /// <summary>
        /// Returns a string representation of this class object in standard CSS declaration notation.
        /// </summary>
        /// <returns>The CSS class definition as a string.</returns>
        /// example: .ClassName {color:red;background-color:blue;padding:3px}
        public override string ToString()
        {
            // Writes the name, then an opening brace on its own line, the style's declarations,
            // and a closing brace on its own line.
            StringBuilder def = new System.Text.StringBuilder();
            def.AppendLine(ClassName);
            def.AppendLine("{");
            def.Append(Style.ToString());
            def.AppendLine("}");
            return def.ToString(); 
        }
    }

    /// <summary>
    /// Rules are looked up by selector text; ApplyStyles and InlineStyleCollection use keys with a
    /// leading dot. Each entry's Index records when it joined the collection and sets the order
    /// used by ApplyStyles, and the static patterns rewrite table-related selector parts before
    /// parsing.
    /// </summary>
    internal class CssClassCollection : Dictionary<string, CssClass>
    {
        static System.Text.RegularExpressions.Regex tbodyRegex = new System.Text.RegularExpressions.Regex("tbody", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        static System.Text.RegularExpressions.Regex trRegex = new System.Text.RegularExpressions.Regex(">[\\s]*tr", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        static System.Text.RegularExpressions.Regex tdRegex = new System.Text.RegularExpressions.Regex(">[\\s]*td", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        static System.Text.RegularExpressions.Regex trSpaceRegex = new System.Text.RegularExpressions.Regex("(\\s)tr\\.", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        static System.Text.RegularExpressions.Regex trARegex = new System.Text.RegularExpressions.Regex("(\\s)tr[^a]", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        static System.Text.RegularExpressions.Regex tdSpaceRegex = new System.Text.RegularExpressions.Regex("(\\s)td", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        /// <summary>
        /// Inserts the provided styles into the CssClassCollection. Multiple declarations of
        /// selectors will be merged
        /// </summary>
        /// <param name="css">Css style information to be added</param>
        public void AddStyles(string css)
        {
            
            if (!string.IsNullOrEmpty(css))
            {
                // The text is analyzed, parsed and grouped into rules keyed by selector; the rules
                // are then visited in ascending Index order.
                Dictionary<string, CssClass> classes = CssAnalyzer.GetClasses(CssAnalyzer.Parse(CssAnalyzer.Analyze(css)));
                SortedList<int, string> sortedClasses = new SortedList<int, string>();
                foreach (KeyValuePair<string, CssClass> c in classes)
                {
                    sortedClasses.Add(c.Value.Index, c.Key);
                }
                foreach (KeyValuePair<int, string> i in sortedClasses)
                {
                    CssClass c = classes[i.Value];
                    // Each rule is renumbered to the collection's current size, so indexes keep
                    // growing across calls. A selector already present keeps its entry and
                    // original index and only has the new style merged into it, so e.g. a second
                    // sheet redefining ".a" does not move ".a" later in application order.
                    c.Index = this.Count;
                    if (!this.ContainsKey(i.Value))
                        Add(i.Value, c);
                    else
                        this[i.Value].Style.MergeWith(c.Style);
                }
            }
        }
        /// <summary>
        /// Each string is treated as raw CSS text, cleaned and then added; LinkedStyleCollection
        /// overrides this to treat the strings as stylesheet locations.
        /// </summary>
        public virtual void AddStyles(List<string> styles)
        {
            foreach (string style in styles)
            {
                AddStyles(CleanupStyleString(style));
            }
        }

        /// <summary>
        /// Rewrites selectors before parsing. Every "tbody" in any case is removed, as are "&gt;
        /// tr" and "&gt; td" with any whitespace. " tr." is split to " tr ." so the next pattern
        /// removes the whitespace, "tr" and the following character unless that character is 'a',
        /// and then whitespace followed by "td" is removed. E.g. ".grid tr.row" becomes ".grid tr
        /// .row" and then ".grid.row".
        /// </summary>
        protected string CleanupStyleString(string style)
        {
            style = tbodyRegex.Replace(style, string.Empty);
            style = trRegex.Replace(style, string.Empty);
            style = tdRegex.Replace(style, string.Empty);
            style = trSpaceRegex.Replace(style, " tr .");
            style = trARegex.Replace(style, string.Empty);
            style = tdSpaceRegex.Replace(style, string.Empty);
            // Line breaks around each brace collapse to exactly one CRLF before and after; e.g.
            // ".a{color:red}" becomes ".a", "{", "color:red", "}" on separate lines.
            style = System.Text.RegularExpressions.Regex.Replace(style, "(\\r|\\n)*{(\\r|\\n)*", "\r\n{\r\n");
            style = System.Text.RegularExpressions.Regex.Replace(style, "(\\r|\\n)*}(\\r|\\n)*", "\r\n}\r\n");
            return style;
        }

        /// <summary>
        /// Applies the styles to the CssStyle object in the collection whose class names are in the selectors list.
        /// </summary>
        /// <param name="style">The CssStyle object that stores the style information applied</param>
        /// <param name="selector">A list of selectors used to determineb the styles to apply</param>
        public void ApplyStyles(CssStyle style, List<string> selector, bool inheritBoxAttributes)
        {

            // An empty collection merges nothing. Each selector name is lowercased and given a
            // leading dot, so only entries keyed that way match; e.g. "Header" looks up ".header".
            // Matches are merged into style in ascending Index order, not in the order of the
            // selector list, and a rule listed twice is merged once.
            if (Count == 0) return;
            SortedList<int, string> sortedClasses = new SortedList<int, string>();
            foreach (string s in selector)
            {
                string key = "." + s.ToLower();
                if (this.ContainsKey(key) && !sortedClasses.ContainsKey(this[key].Index))
                {
                    sortedClasses.Add(this[key].Index, key);
                }
            }
            foreach (KeyValuePair<int, string> c in sortedClasses)
            {
                string key = c.Value;
                if (ContainsKey(key))
                {
                    style.MergeWith(base[key].Style, inheritBoxAttributes);
                }
            }
            
        }

        /// <summary>
        /// Returns a string representation of all the estyle class declerations
        /// in css notation
        /// </summary>
        public override string ToString()
        {
            // Every rule is followed by a blank line, because its own text already ends in a line
            // break; rules come in the dictionary's enumeration order, not by Index.
            StringBuilder css = new StringBuilder();
            foreach (KeyValuePair<string, CssClass> c in this)
            {
                css.AppendLine(c.Value.ToString());
            }
            return css.ToString();
        }
    }
    /// <summary>
    /// Turns inline style strings into generated classes so that identical strings share one class.
    /// </summary>
    internal class InlineStyleCollection : CssClassCollection
    {
        private Dictionary<string, string> classNames = new Dictionary<string, string>();
        /// <summary>
        /// Returns the class name for a style string, creating the class the first time that string
        /// is seen. The name is "inlinestyle_" plus the count of distinct strings seen so far, the
        /// class is stored under that name with a leading dot, and its Index is the collection's
        /// size. E.g. the first two different strings get inlinestyle_0 and inlinestyle_1, and
        /// repeating the first returns inlinestyle_0 again. Strings match exactly, so different
        /// spacing creates a new class; null or empty input returns null.
        /// </summary>
        public string AddStyle(string style)
        {
            if (!string.IsNullOrEmpty(style))
            {
                if (classNames.ContainsKey(style))
                {
                    return classNames[style];
                }
                else
                {
                    string newClass = "inlinestyle_" + classNames.Count;
                    CssClass css = new CssClass(newClass, 0);
                    css.Index = Count;
                    css.Style.LoadCss(style);
                    Add("." + newClass, css);
                    classNames.Add(style, newClass);
                    return newClass;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Loads CSS from stylesheet files or over HTTP, recording each loaded location so it is not
    /// read again, and can report the directories of the recorded sheets.
    /// </summary>
    internal class LinkedStyleCollection : CssClassCollection
    {
        List<string> stylesheetPath;

        /// <summary>
        /// Strings here are locations: those starting with "http:" are downloaded, and all others
        /// go through the file loader, which itself falls back to downloading on failure.
        /// </summary>
        public override void AddStyles(List<string> styleList)
        {
            foreach (string s in styleList)
            {
                if (!s.StartsWith("http:"))
                {
                    AddStylesFromFile(s);
                }
                else
                {
                    AddStylesFromUrl(s);
                }
            }
        }

        /// <summary>
        /// Locations already loaded or being loaded; each loader checks it to skip repeats and
        /// removes an entry when its load fails, and StylesheetPath derives directories from it.
        /// </summary>
        List<string> stylesheets = new List<string>();
        /// <summary>
        /// Reads the stylesheet at the provided physical location and inserts the style information
        /// into the CssClassCollection.
        /// </summary>
        /// <param name="cssStyleSheetName"></param>
        public void AddStylesFromFile(string cssStyleSheetName)
        {
            if (stylesheets.Contains(cssStyleSheetName))
                return;
            stylesheets.Add(cssStyleSheetName);
            string cssText = "";
            string sheetName = cssStyleSheetName;
            if (!cssStyleSheetName.StartsWith("http:"))
            {
                try
                {
                    // A name that is not an existing file is treated as a virtual path and mapped
                    // through the current HttpContext's Server.MapPath.
                    if (!System.IO.File.Exists(cssStyleSheetName))
                        cssStyleSheetName = System.Web.HttpContext.Current.Server.MapPath(cssStyleSheetName);
                    System.IO.StreamReader s = new System.IO.StreamReader(cssStyleSheetName);
                    cssText = s.ReadToEnd();
                    AddStyles(CleanupStyleString(cssText));
                    s.Close();
                }
                catch (Exception)
                {
                    // Any failure, including a missing HttpContext or an unreadable file, removes
                    // the original name from the record and retries the possibly mapped location
                    // as a download.
                    stylesheets.Remove(sheetName);
                    AddStylesFromUrl(cssStyleSheetName);
                    
                }
            }
        }

        /// <summary>
        /// Using the base acess path, the stylesheet will be downloaded and style information will be added to the CssClassCollection
        /// </summary>
        /// <param name="cssStyleSheetName">the base access path (not url) of the stylesheet to parse***</param>
        public void AddStylesFromUrl(string cssStyleSheetName)
        {
            if (stylesheets.Contains(cssStyleSheetName))
                return;
            stylesheets.Add(cssStyleSheetName);
            string cssText = string.Empty;
            string sheetName = cssStyleSheetName;

            try
            {
                System.Net.WebClient webClient = new System.Net.WebClient();
                webClient.Credentials = System.Net.CredentialCache.DefaultCredentials;
                System.IO.Stream filestream = null;
                // Names without an http or https scheme get a leading slash if needed and are
                // requested from the local host over http, e.g. "css/site.css" as "/css/site.css"
                // there; the request carries the process's default credentials.
                if (!cssStyleSheetName.StartsWith("http://") && !cssStyleSheetName.StartsWith("https://"))
                {
                    if (!cssStyleSheetName.StartsWith("/"))
                    {
                        cssStyleSheetName = "/" + cssStyleSheetName;
                    }
                    cssStyleSheetName = "http://localhost" + cssStyleSheetName;
                }
                try
                {
                    // Open failures are caught here and leave filestream null, which removes the
                    // name from the record below so a later call can try it again.
                    filestream = webClient.OpenRead(cssStyleSheetName);
                }
                catch (Exception ex)
                {
                    string message = ex.Message;
                }
                // The whole response is read before parsing, and the cleaned text goes through the
                // same AddStyles path as any other CSS text.
                if (filestream != null)
                {
                    System.IO.StreamReader streamReader = new System.IO.StreamReader(filestream);
                    cssText = streamReader.ReadToEnd();
                    streamReader.Close();
                    filestream.Close();
                    webClient.Dispose();
                    AddStyles(CleanupStyleString(cssText));
                }
                else
                {
                    stylesheets.Remove(sheetName);
                }

            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }
        
        /// <summary>
        /// Walks the control tree depth-first and collects the href of each HtmlLink and of each
        /// generic control whose tag is "link" in any case. Those link controls are not searched
        /// further, and all other controls are searched through their Controls; an absent href
        /// attribute is added as null.
        /// </summary>
        private List<string> FindLinkTags(ControlCollection controls)
        {
            List<string> styleSheets = new List<string>();
            foreach (Control c in controls)
            {
                if (c is HtmlControls.HtmlLink)
                {
                    styleSheets.Add(((HtmlControls.HtmlLink)c).Href);
                }
                else if (c is HtmlControls.HtmlGenericControl &&
                    ((HtmlControls.HtmlGenericControl)c).TagName.Equals("link",
                    StringComparison.InvariantCultureIgnoreCase))
                {
                    styleSheets.Add(((HtmlControls.HtmlGenericControl)c).Attributes["href"]);
                }
                else
                {
                    styleSheets.AddRange(FindLinkTags(c.Controls));
                }
            }
            return styleSheets;
        }

        /// <summary>
        /// Gets an array list of the physical paths of all the found stylesheets
        /// </summary>
        public List<string> StylesheetPath
        {
            // Built on first read and cached, so sheets loaded afterwards are not included. For
            // each recorded location, the text before the last backslash, or else before the last
            // slash, is kept, and names with neither are skipped. A non-http directory that does
            // not exist on disk is mapped with Server.MapPath when an HttpContext exists, and
            // duplicates are dropped; e.g. "styles/site.css" gives "styles", which is then mapped.
            get
            {
                if (stylesheetPath == null)
                {
                    stylesheetPath = new List<string>();
                    foreach (string path in stylesheets)
                    {
                        if (!string.IsNullOrEmpty(path))
                        {
                            string pathOnly = "";
                            if (path.LastIndexOf("\\") != -1)
                            {
                                pathOnly = path.Substring(0, path.LastIndexOf("\\"));
                            }
                            else if (path.LastIndexOf("/") != -1)
                            {
                                pathOnly = path.Substring(0, path.LastIndexOf("/"));
                            }
                            if (!string.IsNullOrEmpty(pathOnly))
                            {
                                string pathForAdd = pathOnly;
                                if (!pathOnly.StartsWith("http") && !System.IO.Directory.Exists(pathOnly) && System.Web.HttpContext.Current != null)
                                    pathForAdd = System.Web.HttpContext.Current.Server.MapPath(pathOnly);
                                if (!stylesheetPath.Contains(pathForAdd))
                                    stylesheetPath.Add(pathForAdd);
                            }
                        }
                    }
                }
                return stylesheetPath;
            }
        }
    }

}
