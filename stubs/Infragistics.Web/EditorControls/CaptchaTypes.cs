// Stand-in (stubs/Infragistics.Web): what WebCaptcha, CaptchaImage and CaptchaImageHandler (063)
// use and 063 does not hold: the image settings (drawn by CaptchaImage, handed to the handler in the
// session), the modes, the submit button and the renderer, written from their callers. The
// renderer puts the settings with the captcha's text in the session under a new key and writes an
// image whose address is the handler's path (CaptchaImageHandlerPath, which the site maps to
// CaptchaImageHandler) with "?guid=<key>", the input, the buttons and the error message.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>Where the captcha's text comes from: random characters, a word list or questions.</summary>
    public enum CaptchaDictionaryMode
    {
        Off,
        Words,
        LogicalQuestionAnswer
    }

    /// <summary>How the form is protected: a captcha, a hidden field robots fill in, or a minimum time.</summary>
    public enum ProtectionMode
    {
        Captcha,
        InvisibleInputField,
        FormSubmissionTimeout
    }

    /// <summary>How strongly the captcha image is disturbed.</summary>
    public enum NoiseLevel
    {
        None,
        VeryLow,
        Low,
        Medium,
        High,
        VeryHigh
    }

    /// <summary>The button that submits the captcha's form.</summary>
    public class SubmitButton : Button
    {
    }

    /// <summary>
    /// How the captcha image is drawn, and its text. The settings travel in the session to the
    /// image handler.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CaptchaImageSettings
    {
        /// <summary>The width of the image, which the input takes too.</summary>
        public static readonly Unit DefaultImageWidth = Unit.Pixel(200);

        [NonSerialized]
        private Random _random;

        public CaptchaImageSettings()
        {
            this.Width = DefaultImageWidth;
            this.Height = Unit.Pixel(50);
            this.TextLength = 6;
            this.CharacterSet = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            this.FontName = "Arial";
            this.FontSize = 24;
            this.FontStyle = FontStyle.Bold;
            this.TextColor = Color.Black;
            this.BackgroundColor = Color.White;
            this.RotationNoise = NoiseLevel.Low;
            this.BackgroundNoise = NoiseLevel.Low;
            this.LinesNoise = NoiseLevel.Low;
            this.FontWarping = NoiseLevel.Low;
        }

        [NotifyParentProperty(true)]
        public Unit Width { get; set; }

        [NotifyParentProperty(true)]
        public Unit Height { get; set; }

        [NotifyParentProperty(true)]
        [DefaultValue(6)]
        public int TextLength { get; set; }

        [NotifyParentProperty(true)]
        public string CharacterSet { get; set; }

        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        public bool EnableCaseSensitivity { get; set; }

        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        public bool EnableUniqueChars { get; set; }

        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        public bool EnableRandomFonts { get; set; }

        [NotifyParentProperty(true)]
        public string FontName { get; set; }

        [NotifyParentProperty(true)]
        public float FontSize { get; set; }

        [NotifyParentProperty(true)]
        public FontStyle FontStyle { get; set; }

        [NotifyParentProperty(true)]
        public Color TextColor { get; set; }

        [NotifyParentProperty(true)]
        public Color BackgroundColor { get; set; }

        [NotifyParentProperty(true)]
        public NoiseLevel RotationNoise { get; set; }

        [NotifyParentProperty(true)]
        public NoiseLevel BackgroundNoise { get; set; }

        [NotifyParentProperty(true)]
        public NoiseLevel LinesNoise { get; set; }

        [NotifyParentProperty(true)]
        public NoiseLevel FontWarping { get; set; }

        /// <summary>The text the image shows (the captcha's value).</summary>
        [Browsable(false)]
        public string Text { get; set; }

        /// <summary>The random numbers the drawing uses.</summary>
        [Browsable(false)]
        public Random Random
        {
            get
            {
                if (_random == null)
                    _random = new Random();
                return _random;
            }
        }

        /// <summary>A copy holding the given text, handed to the image handler.</summary>
        internal CaptchaImageSettings CopyWithText(string text)
        {
            CaptchaImageSettings copy = (CaptchaImageSettings)this.MemberwiseClone();
            copy.Text = text;
            return copy;
        }
    }

    /// <summary>
    /// Writes a WebCaptcha: the image (or the question) with its refresh and audio buttons, the
    /// information text, the input, the hidden field, the submit button and the error message.
    /// </summary>
    public class CaptchaRenderer : RendererBase
    {
        /// <summary>The path the site maps to CaptchaImageHandler (in web.config).</summary>
        public const string CaptchaImageHandlerPath = "~/CaptchaImage.axd";

        protected internal override void RenderContents(HtmlTextWriter writer)
        {
            WebCaptcha captcha = (WebCaptcha)this.Control;
            this.AddAttributesToRender(writer);
            this.AddRoleClass(writer, captcha.CssClass, 0);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            if (captcha.ProtectionMode == ProtectionMode.Captcha)
            {
                this.AddRoleClass(writer, null, 9);
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                if (captcha.CaptchaDictionaryMode == CaptchaDictionaryMode.LogicalQuestionAnswer)
                {
                    this.AddRoleClass(writer, null, 8);
                    writer.RenderBeginTag(HtmlTextWriterTag.Span);
                    writer.WriteEncodedText(captcha.ChallengeValue ?? string.Empty);
                    writer.RenderEndTag();
                }
                else
                    this.RenderImage(writer, captcha);
                this.AddRoleClass(writer, null, 4);
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                captcha.RefreshButton.Render(writer);
                captcha.AudioButton.Render(writer);
                writer.RenderEndTag();
                writer.RenderEndTag();
                if (captcha.CaptchaInfoTextLabel.Length > 0)
                {
                    this.AddRoleClass(writer, null, 7);
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.WriteEncodedText(captcha.CaptchaInfoTextLabel);
                    writer.RenderEndTag();
                }
                if (captcha.CaptchaEditorID.Length == 0)
                {
                    this.AddRoleClass(writer, null, 3);
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    captcha.InputValueEditor.RenderControl(writer);
                    writer.RenderEndTag();
                }
            }
            captcha.InvisibleTextBox.RenderControl(writer);
            captcha.SubmitButton.RenderControl(writer);
            if (captcha.CaptchaErrorLabelID.Length == 0)
            {
                this.AddRoleClass(writer, null, 6);
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.WriteEncodedText(captcha.ErrorMessage);
                writer.RenderEndTag();
            }
            else
            {
                ITextControl label = captcha.Page == null ? null : captcha.Page.FindControl(captcha.CaptchaErrorLabelID) as ITextControl;
                if (label != null)
                    label.Text = captcha.ErrorMessage;
            }
            base.RenderContents(writer);
            writer.RenderEndTag();
        }

        private void RenderImage(HtmlTextWriter writer, WebCaptcha captcha)
        {
            CaptchaImageSettings settings = captcha.CaptchaImageSettings;
            string url = captcha.ResolveClientUrl(CaptchaImageHandlerPath);
            HttpContext context = HttpContext.Current;
            if (context != null && context.Session != null)
            {
                string key = Guid.NewGuid().ToString("N");
                context.Session[key] = settings.CopyWithText(captcha.Value);
                url += "?guid=" + key;
            }
            this.AddRoleClass(writer, null, 2);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, url);
            writer.AddAttribute(HtmlTextWriterAttribute.Width, settings.Width.ToString());
            writer.AddAttribute(HtmlTextWriterAttribute.Height, settings.Height.ToString());
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Empty);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }

        private void AddRoleClass(HtmlTextWriter writer, string cssClass, int roleIndex)
        {
            string css = this.StyleBot.GetCssClassAttribute(cssClass ?? string.Empty, roleIndex);
            if (css.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
        }
    }
}

namespace Infragistics.Web.UI.Framework.AppStyling
{
    /// <summary>The rule priorities a style role may carry (RoleInfo's last argument).</summary>
    internal static class RuleFlags
    {
        internal const int None = 0;
    }
}
