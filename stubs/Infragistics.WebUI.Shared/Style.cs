// Stand-in for the style types of the absent Infragistics.WebUI.Shared assembly: Style (a web
// style that adds padding, margin, cursor, background image, custom rules and per-side borders),
// Padding, BorderDetails and Cursors. Their values live in the owning style's view state and are
// written out as CSS.
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
    /// <summary>
    /// CSS cursors a style can name; Default leaves the cursor unset.
    /// </summary>
    public enum Cursors
    {
        Default,
        Auto,
        Crosshair,
        Pointer,
        Move,
        Text,
        Wait,
        Help
    }

    /// <summary>
    /// A group of values kept in a state bag under one key prefix.
    /// </summary>
    public abstract class StateBagValues
    {
        private StateBag bag;
        private string prefix;

        protected StateBagValues(StateBag bag, string prefix)
        {
            this.bag = bag;
            this.prefix = prefix;
        }

        protected T Get<T>(string name, T defaultValue)
        {
            object value = this.bag[this.prefix + name];
            return value is T ? (T)value : defaultValue;
        }

        protected void Set(string name, object value)
        {
            this.bag[this.prefix + name] = value;
        }

        /// <summary>
        /// Gets whether no value of the group is set.
        /// </summary>
        public bool IsEmpty()
        {
            foreach (string key in this.bag.Keys)
                if (key.StartsWith(this.prefix))
                    return false;
            return true;
        }

        /// <summary>
        /// Clears every value of the group.
        /// </summary>
        public void Reset()
        {
            System.Collections.ArrayList keys = new System.Collections.ArrayList(this.bag.Keys);
            foreach (string key in keys)
                if (key.StartsWith(this.prefix))
                    this.bag.Remove(key);
        }

        /// <summary>
        /// Copies the values set in another group of the same kind.
        /// </summary>
        public void CopyFrom(StateBagValues source)
        {
            if (source == null || source == this)
                return;
            foreach (string key in source.bag.Keys)
                if (key.StartsWith(source.prefix))
                    this.bag[this.prefix + key.Substring(source.prefix.Length)] = source.bag[key];
        }
    }

    /// <summary>
    /// Spacing on the four sides of a box (padding or margin).
    /// </summary>
    public class Padding : StateBagValues
    {
        public Padding(StateBag bag, string prefix) : base(bag, prefix) { }

        public Unit Top { get { return Get("Top", Unit.Empty); } set { Set("Top", value); } }
        public Unit Left { get { return Get("Left", Unit.Empty); } set { Set("Left", value); } }
        public Unit Bottom { get { return Get("Bottom", Unit.Empty); } set { Set("Bottom", value); } }
        public Unit Right { get { return Get("Right", Unit.Empty); } set { Set("Right", value); } }

        internal void AddTo(CssStyleCollection css, string property)
        {
            AddUnit(css, property + "-top", Top);
            AddUnit(css, property + "-left", Left);
            AddUnit(css, property + "-bottom", Bottom);
            AddUnit(css, property + "-right", Right);
        }

        internal static void AddUnit(CssStyleCollection css, string property, Unit value)
        {
            if (!value.IsEmpty)
                css.Add(property, value.ToString());
        }
    }

    /// <summary>
    /// Colour, width and style of each side of a border.
    /// </summary>
    public class BorderDetails : StateBagValues
    {
        public BorderDetails(StateBag bag, string prefix) : base(bag, prefix) { }

        public Color ColorTop { get { return Get("ColorTop", Color.Empty); } set { Set("ColorTop", value); } }
        public Color ColorLeft { get { return Get("ColorLeft", Color.Empty); } set { Set("ColorLeft", value); } }
        public Color ColorBottom { get { return Get("ColorBottom", Color.Empty); } set { Set("ColorBottom", value); } }
        public Color ColorRight { get { return Get("ColorRight", Color.Empty); } set { Set("ColorRight", value); } }
        public Unit WidthTop { get { return Get("WidthTop", Unit.Empty); } set { Set("WidthTop", value); } }
        public Unit WidthLeft { get { return Get("WidthLeft", Unit.Empty); } set { Set("WidthLeft", value); } }
        public Unit WidthBottom { get { return Get("WidthBottom", Unit.Empty); } set { Set("WidthBottom", value); } }
        public Unit WidthRight { get { return Get("WidthRight", Unit.Empty); } set { Set("WidthRight", value); } }
        public BorderStyle StyleTop { get { return Get("StyleTop", BorderStyle.NotSet); } set { Set("StyleTop", value); } }
        public BorderStyle StyleLeft { get { return Get("StyleLeft", BorderStyle.NotSet); } set { Set("StyleLeft", value); } }
        public BorderStyle StyleBottom { get { return Get("StyleBottom", BorderStyle.NotSet); } set { Set("StyleBottom", value); } }
        public BorderStyle StyleRight { get { return Get("StyleRight", BorderStyle.NotSet); } set { Set("StyleRight", value); } }

        internal void AddTo(CssStyleCollection css)
        {
            AddSide(css, "top", ColorTop, WidthTop, StyleTop);
            AddSide(css, "left", ColorLeft, WidthLeft, StyleLeft);
            AddSide(css, "bottom", ColorBottom, WidthBottom, StyleBottom);
            AddSide(css, "right", ColorRight, WidthRight, StyleRight);
        }

        private static void AddSide(CssStyleCollection css, string side, Color color, Unit width, BorderStyle style)
        {
            if (!color.IsEmpty)
                css.Add("border-" + side + "-color", ColorTranslator.ToHtml(color));
            Padding.AddUnit(css, "border-" + side + "-width", width);
            if (style != BorderStyle.NotSet)
                css.Add("border-" + side + "-style", style.ToString().ToLowerInvariant());
        }
    }

    /// <summary>
    /// A web style with padding, margin, cursor, background image, custom CSS rules and per-side
    /// border details beside the standard properties.
    /// </summary>
    public class Style : System.Web.UI.WebControls.Style
    {
        private const string Prefix = "IGStyle.";
        private Padding padding;
        private Padding margin;
        private BorderDetails borderDetails;

        public Style()
        {
        }

        public Style(bool isTrackingViewState)
        {
            if (isTrackingViewState)
                TrackViewState();
        }

        public Padding Padding
        {
            get { return padding ?? (padding = new Padding(ViewState, Prefix + "Padding.")); }
        }

        public Padding Margin
        {
            get { return margin ?? (margin = new Padding(ViewState, Prefix + "Margin.")); }
        }

        public BorderDetails BorderDetails
        {
            get { return borderDetails ?? (borderDetails = new BorderDetails(ViewState, Prefix + "Border.")); }
        }

        public string BackgroundImage
        {
            get { return ViewState[Prefix + "BackgroundImage"] as string ?? string.Empty; }
            set { ViewState[Prefix + "BackgroundImage"] = value; }
        }

        public Cursors Cursor
        {
            get { object value = ViewState[Prefix + "Cursor"]; return value is Cursors ? (Cursors)value : Cursors.Default; }
            set { ViewState[Prefix + "Cursor"] = value; }
        }

        /// <summary>
        /// CSS rules written as they are after the other properties.
        /// </summary>
        public string CustomRules
        {
            get { return ViewState[Prefix + "CustomRules"] as string ?? string.Empty; }
            set { ViewState[Prefix + "CustomRules"] = value; }
        }

        private bool HasOwnValues()
        {
            foreach (string key in ViewState.Keys)
                if (key.StartsWith(Prefix))
                    return true;
            return false;
        }

        /// <summary>
        /// Gets whether no property of the style is set.
        /// </summary>
        public new bool IsEmpty()
        {
            return base.IsEmpty && !HasOwnValues();
        }

        public override void CopyFrom(System.Web.UI.WebControls.Style s)
        {
            base.CopyFrom(s);
            Style source = s as Style;
            if (source != null && source != this)
                foreach (string key in source.ViewState.Keys)
                    if (key.StartsWith(Prefix))
                        ViewState[key] = source.ViewState[key];
        }

        public override void MergeWith(System.Web.UI.WebControls.Style s)
        {
            base.MergeWith(s);
            Style source = s as Style;
            if (source != null && source != this)
                foreach (string key in source.ViewState.Keys)
                    if (key.StartsWith(Prefix) && ViewState[key] == null)
                        ViewState[key] = source.ViewState[key];
        }

        public override void Reset()
        {
            base.Reset();
            System.Collections.ArrayList keys = new System.Collections.ArrayList(ViewState.Keys);
            foreach (string key in keys)
                if (key.StartsWith(Prefix))
                    ViewState.Remove(key);
        }

        protected override void FillStyleAttributes(CssStyleCollection attributes, IUrlResolutionService urlResolver)
        {
            base.FillStyleAttributes(attributes, urlResolver);
            Padding.AddTo(attributes, "padding");
            Margin.AddTo(attributes, "margin");
            BorderDetails.AddTo(attributes);
            string image = BackgroundImage;
            if (image.Length > 0)
                attributes.Add(HtmlTextWriterStyle.BackgroundImage, "url(" + (urlResolver != null ? urlResolver.ResolveClientUrl(image) : image) + ")");
            if (Cursor != Cursors.Default)
                attributes.Add(HtmlTextWriterStyle.Cursor, Cursor.ToString().ToLowerInvariant());
            foreach (string rule in CustomRules.Split(';'))
            {
                int colon = rule.IndexOf(':');
                if (colon > 0)
                    attributes.Add(rule.Substring(0, colon).Trim(), rule.Substring(colon + 1).Trim());
            }
        }
    }
}
