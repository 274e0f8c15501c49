// Stand-in (stubs/Infragistics.Web): the image button and check box parts 063's controls draw
// (expand/collapse, pin/unpin, grid check boxes), written from their callers. An image given by
// name only is looked up in the control's style set images.
using System;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// An image that acts as a button, with hover and pressed images.
    /// </summary>
    public class ImageButton : UIObject
    {
        private const string ImageUrlProp = "IB0";
        private const string HoverImageUrlProp = "IB1";
        private const string PressedImageUrlProp = "IB2";
        private const string AltTextProp = "IB3";
        private const string ToolTipProp = "IB4";
        private const string VisibleProp = "IB5";

        private RunBot _runBot;
        private readonly string _markerName;
        private readonly string _defaultAltText;
        private string _defaultImageUrl = string.Empty;
        private string _defaultHoverImageUrl = string.Empty;
        private string _defaultPressedImageUrl = string.Empty;

        public ImageButton(RunBot runbot, string markerName, string defaultAltText)
        {
            _runBot = runbot;
            _markerName = markerName;
            _defaultAltText = defaultAltText ?? string.Empty;
        }

        protected ImageButton(bool trackViewState)
            : base(trackViewState)
        {
            _defaultAltText = string.Empty;
        }

        protected RunBot RunBot
        {
            get { return _runBot; }
        }

        public bool HasRunbot
        {
            get { return _runBot != null; }
        }

        public void AssignRunbot(RunBot runbot)
        {
            _runBot = runbot;
        }

        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public virtual string ImageUrl
        {
            get { return this.GetValue(ImageUrlProp, string.Empty); }
            set { this.SetValue(ImageUrlProp, value); }
        }

        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public virtual string HoverImageUrl
        {
            get { return this.GetValue(HoverImageUrlProp, string.Empty); }
            set { this.SetValue(HoverImageUrlProp, value); }
        }

        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public virtual string PressedImageUrl
        {
            get { return this.GetValue(PressedImageUrlProp, string.Empty); }
            set { this.SetValue(PressedImageUrlProp, value); }
        }

        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public virtual string AltText
        {
            get { return this.GetValue(AltTextProp, string.Empty); }
            set { this.SetValue(AltTextProp, value); }
        }

        [DefaultValue("")]
        public virtual string ToolTip
        {
            get { return this.GetValue(ToolTipProp, string.Empty); }
            set { this.SetValue(ToolTipProp, value); }
        }

        [DefaultValue(true)]
        public virtual bool Visible
        {
            get { return this.GetValue(VisibleProp, true); }
            set { this.SetValue(VisibleProp, value); }
        }

        /// <summary>
        /// Sets the images used when none are given.
        /// </summary>
        public void SetupDefaultImages(string imageUrl, string hoverImageUrl, string pressedImageUrl)
        {
            _defaultImageUrl = imageUrl ?? string.Empty;
            _defaultHoverImageUrl = hoverImageUrl ?? string.Empty;
            _defaultPressedImageUrl = pressedImageUrl ?? string.Empty;
        }

        protected string ResolveImage(string url, string defaultUrl)
        {
            if (string.IsNullOrEmpty(url))
                url = defaultUrl;
            if (string.IsNullOrEmpty(url) || _runBot == null)
                return url ?? string.Empty;
            return _runBot.StyleBot.ResolveImageUrl(url);
        }

        public string GetRenderImageUrl()
        {
            return this.ResolveImage(this.ImageUrl, _defaultImageUrl);
        }

        public string GetRenderAltText()
        {
            string text = this.AltText;
            return string.IsNullOrEmpty(text) ? _defaultAltText : text;
        }

        /// <summary>
        /// Writes the button as an image.
        /// </summary>
        public virtual void Render(HtmlTextWriter writer)
        {
            if (!this.Visible)
                return;
            string alt = this.GetRenderAltText();
            writer.AddAttribute(HtmlTextWriterAttribute.Src, this.GetRenderImageUrl());
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, alt);
            string tip = this.ToolTip;
            if (!string.IsNullOrEmpty(tip))
                writer.AddAttribute(HtmlTextWriterAttribute.Title, tip);
            if (_runBot != null && !string.IsNullOrEmpty(_markerName))
                _runBot.AddXAttribute(writer, RendererBase.ClientAttributeMarker, _markerName);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }

        protected override void SaveClientProperties()
        {
            this.SaveClientOnlyProperties();
            base.SaveClientProperties();
        }

        /// <summary>Writes the button's images for the client.</summary>
        protected virtual void SaveClientOnlyProperties()
        {
            this.WriteClientOnlyProperty("img", this.GetRenderImageUrl());
            this.WriteClientOnlyProperty("hov", this.ResolveImage(this.HoverImageUrl, _defaultHoverImageUrl));
            this.WriteClientOnlyProperty("prs", this.ResolveImage(this.PressedImageUrl, _defaultPressedImageUrl));
        }
    }

    /// <summary>
    /// An image button with an image for its disabled state.
    /// </summary>
    public class DisabledImageButton : ImageButton
    {
        private const string DisabledImageUrlProp = "IB6";

        public DisabledImageButton(RunBot runbot, string markerName, string defaultAltText)
            : base(runbot, markerName, defaultAltText)
        {
        }

        protected DisabledImageButton(bool trackViewState)
            : base(trackViewState)
        {
        }

        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public virtual string DisabledImageUrl
        {
            get { return this.GetValue(DisabledImageUrlProp, string.Empty); }
            set { this.SetValue(DisabledImageUrlProp, value); }
        }
    }
}

namespace Infragistics.Web.UI
{
    /// <summary>An image with alternate text, drawn by a control's renderer (no hover images).</summary>
    public class ImageObject : ImageButton
    {
        public ImageObject(RunBot runbot, string markerName, string defaultAltText)
            : base(runbot, markerName, defaultAltText)
        {
        }
    }

    /// <summary>
    /// The type name the client scripts use for a column's .NET type: "number", "date", "boolean"
    /// or "string".
    /// </summary>
    public class JsTypeResolver
    {
        public string ResolveTypeId(Type type)
        {
            if (type == null)
                return "string";
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(bool))
                return "boolean";
            if (type == typeof(DateTime) || type == typeof(DateTimeOffset))
                return "date";
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return type.IsEnum ? "string" : "number";
                default:
                    return "string";
            }
        }
    }
}

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// The check box images of a grid's check box cells and headers.
    /// </summary>
    public class GridCheckBox : ObjectBase
    {
        private const string CheckedImageUrlProp = "CB0";
        private const string UncheckedImageUrlProp = "CB1";
        private const string PartialImageUrlProp = "CB2";
        private readonly RunBot _runBot;

        public GridCheckBox(RunBot runBot)
        {
            _runBot = runBot;
        }

        /// <summary>The images are kept in the field's view state.</summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string CheckedImageUrl
        {
            get { return this.GetValue(CheckedImageUrlProp, string.Empty); }
            set { this.SetValue(CheckedImageUrlProp, value); }
        }

        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string UncheckedImageUrl
        {
            get { return this.GetValue(UncheckedImageUrlProp, string.Empty); }
            set { this.SetValue(UncheckedImageUrlProp, value); }
        }

        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string PartialImageUrl
        {
            get { return this.GetValue(PartialImageUrlProp, string.Empty); }
            set { this.SetValue(PartialImageUrlProp, value); }
        }

        public string GetRenderImageUrl(CheckBoxState state)
        {
            string url;
            switch (state)
            {
                case CheckBoxState.Checked:
                    url = string.IsNullOrEmpty(this.CheckedImageUrl) ? "ig_checkbox_on.gif" : this.CheckedImageUrl;
                    break;
                case CheckBoxState.Partial:
                    url = string.IsNullOrEmpty(this.PartialImageUrl) ? "ig_checkbox_partial.gif" : this.PartialImageUrl;
                    break;
                default:
                    url = string.IsNullOrEmpty(this.UncheckedImageUrl) ? "ig_checkbox_off.gif" : this.UncheckedImageUrl;
                    break;
            }
            return _runBot == null ? url : _runBot.StyleBot.ResolveImageUrl(url);
        }
    }
}
