using System;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Collections;
using System.Drawing.Design;

using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;
using System.Text;
using System.Web.UI.Design;


namespace Infragistics.Web.UI
{
    /// <summary>
    /// Settings for the loading indicator shown during async posts. With an owner, every value is
    /// stored through the owner's GetValue and SetValue by a short AI_X key. Without one, the
    /// values live in the local fields.
    /// </summary>
    public class AjaxIndicator
    {
        #region Members

        // owner
        internal RunBot _owner;

        // default constants
        private const DefaultableBoolean DefaultEnabled = DefaultableBoolean.NotSet;
        /// <summary>
        /// Used as the effective default only for the standalone instance; with an owner the
        /// default is NotSet, which allows site-wide configuration to apply.
        /// </summary>
        private const DefaultableBoolean DefaultEnabledGlobal = DefaultableBoolean.True;
        private const string DefaultImageUrl = "ig_ajaxIndicator.gif";
        private const string DefaultAltText = "Async post";

        // web.config constants
        private const string WebConfigEnabled = "ajaxIndicatorEnabled";
        private const string WebConfigBlockArea = "ajaxIndicatorBlockArea";
        private const string WebConfigImageUrl = "ajaxIndicatorImageUrl";
        private const string WebConfigText = "ajaxIndicatorText";

        // analytical constants
        private const string LocationID = "AI_X0";
        /// <summary>
        /// These keys index the owner's value store; renaming one would lose values that were
        /// already stored under the old key.
        /// </summary>
        private const string RelativeToControlID = "AI_X1";
        private const string EnabledID = "AI_X2";
        private const string BlockAreaID = "AI_X3";
        private const string OffsetLeftID = "AI_X4";
        private const string OffsetTopID = "AI_X5";
        private const string CssClassID = "AI_X6";
        private const string BlockCssClassID = "AI_X7";
        private const string ImageUrlID = "AI_X8";
        private const string TextID = "AI_X9";
        private const string FadeInDurationID = "AI_X10";
        private const string FadeInEquationTypeID = "AI_X11";
        private const string FadeOutDurationID = "AI_X12";
        private const string FadeOutEquationTypeID = "AI_X13";
        private const string AltTextID = "AI_X14";

        // json constant
        private const string ASYNC_INDICATOR_KEY = "IG_INDICATOR_SCRIPT";
        #endregion //Members

        #region Default values

        bool _saved;

        DefaultableBoolean _relativeToControl;
        DefaultableBoolean _enabled;
        AjaxIndicatorBlockArea _blockArea;

        RelativeLocation _location = RelativeLocation.NotSet;
        AnimationEquationType _fadeInEquationType = AnimationEquationType.EaseInOut;
        AnimationEquationType _fadeOutEquationType = AnimationEquationType.EaseInOut;

        string _cssClass = string.Empty;
        string _blockCssClass = string.Empty;
        string _imageUrl = string.Empty;
        string _innerHtml = string.Empty;
        

        int? _fadeInDuration;
        int? _fadeOutDuration;
        int? _offsetLeft;
        int? _offsetTop;
        string _altText;
        #endregion // Default values

        #region Constructor
        internal AjaxIndicator(RunBot rb)
        {
            this._owner = rb;
            // conrete indicator for loacl use, can define default values
            if (rb == null)
            {
                // A standalone instance, such as the shared one, starts enabled because no
                // owner-level setting can supply a value for it.
                this._enabled = DefaultableBoolean.True;
            }

        }
        #endregion // Constructor

        #region Properties

        #region Public

        /// <summary>
        /// Gets or sets whether the indicator is enabled.
        /// </summary>
        /// <value>A <see cref="DefaultableBoolean"/> value. The default value is <b>DefaultableBoolean.NotSet</b>.</value>
        [LocalizedDescription("LD_AI_P_Enabled")]
        [NotifyParentProperty(true)]
        public DefaultableBoolean Enabled
        {
            get
            {
                if (this._owner != null)
                    return (DefaultableBoolean)this._owner.GetValue(EnabledID, (int)DefaultableBoolean.NotSet);

                return this._enabled;
            }
            set
            {
                this._enabled = value;
                if (this._owner != null)
                    this._owner.SetValue(EnabledID, (int)this._enabled);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeEnabled() { return this.Enabled != (this._owner != null ? DefaultableBoolean.NotSet : DefaultableBoolean.True); }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetEnabled() 
        { 
            if (this._owner == null )
                this.Enabled = DefaultableBoolean.True;
            else
                this.Enabled = DefaultableBoolean.NotSet; 
        }


        /// <summary>
        /// Gets or sets the alternate text of the image of the ajax indicator.
        /// <see cref="Image.AlternateText"/>
        /// </summary>
        /// <value>The alternate text displayed in the UI when the mouse pointer hovers over the image of the ajax indicator.</value>
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AI_P_AltText")]
        public string AltText {
            get {
                // A value stored on the owner wins over the local field, then the localized
                // resource, then the built-in constant.
                object val = this._owner != null ? this._owner.GetValue(AltTextID, (string)null) : null;
                if (val is String) return (string)val;

                string altText = _altText;
                if (altText == null)
                {
                    altText = SR.GetString("LD_AI_P_AltText_Default");
                }

                if (null == altText)
                {
                    altText = AjaxIndicator.DefaultAltText;
                }

                return altText;
            }
            set {
                object val = this._owner != null ? this._owner.GetValue(AltTextID, (string)null) : null;
                string defVal = val is string ? (string)val : null;
                if (defVal == null)
                {
                    defVal = SR.GetString("LD_AI_P_AltText_Default");
                }
                if (null == defVal)
                {
                    defVal = AjaxIndicator.DefaultAltText;
                }

                // Assigning a value equal to the current effective default is ignored. Unless a
                // value was stored earlier, setting the default text explicitly leaves nothing
                // serialized.
                if (defVal.Equals(value))
                    return;

                this._altText = value;

                if (this._owner != null)
                    this._owner.SetValue(AltTextID, (object)value);

            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAltText() { return this._owner != null ? this._owner.GetValue(AltTextID, (string)null) != null : this._altText != null; }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAltText() { if ( this._owner != null ) this._owner.SetValue(AltTextID, (object)null); this._altText = null; }

        /// <summary>
        /// Gets/sets the css class of the ajax indicator.
        /// </summary>
        /// <value>The css class applied to the ajax indicator..</value>
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AI_P_CssClass")]
        [DefaultValue("")]
        public string CssClass
        {
            get
            {
                if (this._owner != null)
                    return this._owner.GetValue(CssClassID, string.Empty);
                else
                    return this._cssClass;
            }
            set
            {
                // Quotes and commas are removed because the class name is written unescaped inside
                // a quoted slot of the client array built by Render. For example, ' a,"b ' becomes
                // 'ab'.
                this._cssClass = value == null ? string.Empty : value.Trim().Replace("\"", "").Replace(",", "");
                if (this._owner != null)
                    this._owner.SetValue(CssClassID, (object)this._cssClass);
            }
        }

        /// <summary>
        /// Gets/sets the css class of the blocked area.
        /// </summary>
        /// <value>The css class applied to the blocked area.</value>
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AI_P_BlockCssClass")]
        [DefaultValue("")]
        public string BlockCssClass
        {
            get
            {
                if (this._owner != null)
                    return this._owner.GetValue(BlockCssClassID, string.Empty);
                else
                    return this._blockCssClass;
            }
            set
            {
                this._blockCssClass = value == null ? string.Empty : value.Trim().Replace("\"", "").Replace(",", "");
                if (this._owner != null)
                    this._owner.SetValue(BlockCssClassID, (object)this._blockCssClass);
            }
        }

        /// <summary>
        /// Gets/sets a text inside the ajax indicator.
        /// </summary>
        /// <value>The text to be set inside the ajax indicator.</value>
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AI_P_Text")]
        [DefaultValue("")]
        public string Text
        {
            get
            {
                if (this._owner != null)
                    return (string)this._owner.GetValue(TextID, string.Empty);
                else
                    return this._innerHtml;
            }
            set
            {
                // Text is not escaped. It goes verbatim between double quotes in Render, and a
                // "{0}" placeholder in it keeps the default image active.
                this._innerHtml = value == null ? string.Empty : value;
                if (this._owner != null)
                    this._owner.SetValue(TextID, (object)this._innerHtml);
            }
        }

        /// <summary>
        /// Gets/sets the image url of the ajax indicator.
        /// </summary>
        /// <value>The image url.</value>
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AI_P_ImageUrl")]
        [DefaultValue("")]
        [Editor(typeof(UrlEditor), typeof(UITypeEditor))]
        public string ImageUrl
        {
            get
            {
                if (this._owner != null)
                    return this._owner.GetValue(ImageUrlID, string.Empty);
                else
                    return this._imageUrl;
            }
            set
            {
                this._imageUrl = value == null ? string.Empty : value;
                if (this._owner != null)
                    this._owner.SetValue(ImageUrlID, (object)this._imageUrl);
            }
        }

        /// <summary>
        /// Gets/sets whether the ajax indicator is positioned relative to the control's element.
        /// </summary>
        /// <value>The DefaultableBoolean value indicating whether the ajax indicator is positioned relative to the control's element or to its parent control.</value>
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AI_P_RelativeToControl")]
        [DefaultValue(DefaultableBoolean.NotSet)]
        public DefaultableBoolean RelativeToControl
        {
            get
            {
                if (this._owner != null)
                    return (DefaultableBoolean)this._owner.GetValue(RelativeToControlID, (int)DefaultableBoolean.NotSet);
                else
                    return this._relativeToControl;
            }
            set
            {
                this._relativeToControl = value;
                if (this._owner != null)
                    this._owner.SetValue(RelativeToControlID, (int)this._relativeToControl);
            }
        }

        /// <summary>
        /// Gets or sets the area of the page to be blocked while async processing.
        /// </summary>
        /// <value>The area to be masked. The default value is <see cref="AjaxIndicatorBlockArea"/>.None..</value>
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AI_P_BlockArea")]
        [DefaultValue(AjaxIndicatorBlockArea.NotSet)]
        public AjaxIndicatorBlockArea BlockArea
        {
            get
            {
                if (this._owner != null )
                    return (AjaxIndicatorBlockArea) this._owner.GetValue(AjaxIndicator.BlockAreaID, (int)AjaxIndicatorBlockArea.NotSet);
                else
                    return this._blockArea;
            }
            set
            {
                this._blockArea = value;
                if (this._owner != null)
                    this._owner.SetValue(AjaxIndicator.BlockAreaID, (int)this._blockArea);
            }
        }

        /// <summary>
        /// Gets or sets left offset in pixels for the location of the spinner.
        /// </summary>
        /// <value>The left offset in pixels for the location of the spinner.</value>
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AI_P_OffsetLeft")]
        [DefaultValue(null)]
        public int? OffsetLeft
        {
            get
            {
                if ( this._owner == null)
                    return _offsetLeft; 

                object value = this._owner.GetValue(OffsetLeftID, (object)null);
                // A stored value that is not an int, including a missing one, reads as null.
                return value is int ? (int?)value : null; 
            }
            set
            {
                this._offsetLeft = value;
                if (this._owner == null) return;

                if (!value.HasValue)
                    this._owner.SetValue(OffsetLeftID, (object)null);
                else
                    this._owner.SetValue(OffsetLeftID, this._offsetLeft.Value);
            }
        }

        /// <summary>
        /// Gets or sets the top offset in pixels for the location of the ajax indicator.
        /// </summary>
        /// <value>The top offset in pixels for the location of the spinner.</value>
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AI_P_OffsetTop")]
        [DefaultValue(null)]
        public int? OffsetTop
        {
            get
            {
                if (this._owner == null)
                    return _offsetTop;

                object value = this._owner.GetValue(OffsetTopID, (object)null);
                return value is int ? (int?)value : null; 
            }
            set 
            {
                this._offsetTop = value;
                if (this._owner == null)  return;

                if ( ! value.HasValue )
                    this._owner.SetValue(OffsetTopID, (object)null);
                else
                    this._owner.SetValue(OffsetTopID, this._offsetTop.Value);
            }
        }

        /// <summary>
        /// Gets or sets the location of the ajax indicator relative to the web control to which it has been applied.
        /// </summary>
        /// <value>The position relative to the web control the ajax indicator to which it has been applied. The default value is <see cref="RelativeLocation"/>.None.</value>
        [LocalizedDescription("LD_AI_P_Location")]
        [DefaultValue(RelativeLocation.NotSet)]
        [NotifyParentProperty(true)]
        public RelativeLocation Location
        {
            get
            {
                if (this._owner != null)
                    return (RelativeLocation)this._owner.GetValue(AjaxIndicator.LocationID, (int)RelativeLocation.NotSet);

                return this._location;
            }
            set
            {
                this._location = value;
                if (this._owner != null)
                    this._owner.SetValue(AjaxIndicator.LocationID, (int)this._location);
            }
        }

        /// <summary>
        /// Gets/sets an animation effect used when the ajax indicator is displayed.
        /// </summary>
        /// <value>The animation effect to use when animating the appear of the ajax indicator.</value>
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AI_P_FadeInEquationType")]
        [DefaultValue(AnimationEquationType.EaseInOut)]
        public AnimationEquationType FadeInEquationType
        {
            get
            {
                if (this._owner != null)
                    return (AnimationEquationType)this._owner.GetValue(FadeInEquationTypeID, (int)AnimationEquationType.EaseInOut);

                return (AnimationEquationType)this._fadeInEquationType;
            }
            set
            {
                this._fadeInEquationType = value;
                if (this._owner != null)
                    this._owner.SetValue(FadeInEquationTypeID, (int)this._fadeInEquationType);
            }
        }

        /// <summary>
        /// Gets/sets an animation effect used when the ajax indicator is hidden.
        /// </summary>
        /// <value>The animation effect to use when animating the hiding process of the ajax indicator.</value>
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AI_P_FadeOutEquationType")]
        [DefaultValue(AnimationEquationType.EaseInOut)]
        public AnimationEquationType FadeOutEquationType
        {
            get
            {
                if (this._owner != null)
                    return (AnimationEquationType)this._owner.GetValue(FadeOutEquationTypeID, (int)AnimationEquationType.EaseInOut);

                return this._fadeOutEquationType;
            }
            set
            {
                this._fadeOutEquationType = value;
                if (this._owner != null)
                    this._owner.SetValue(FadeOutEquationTypeID, (int)this._fadeOutEquationType);
            }
        }


        /// <summary>
        /// Gets or sets a duration that controls how long the indicator goes to fade in.
        /// </summary>
        /// <value>The duration in milliseconds which will determine how long the indicator will take to fade in.</value>
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AI_P_FadeInDuration")]
        [DefaultValue(null)]
        public int? FadeInDuration
        {
            get
            {
                if (this._owner == null) 
                    return this._fadeInDuration;

                object val = this._owner.GetValue(AjaxIndicator.FadeInDurationID, (object)null);

                return val is int ? (int?)val : null;
            }
            set
            {
                // Negative durations are stored as 0. Null stays null, because comparing null with
                // 0 is false.
                if (value < 0 ) value = 0;

                this._fadeInDuration = value;

                if (this._owner == null) return;

                if ( ! value.HasValue )
                    this._owner.SetValue(AjaxIndicator.FadeInDurationID, (object)null);
                else
                    this._owner.SetValue(AjaxIndicator.FadeInDurationID, this._fadeInDuration.Value);

            }
        }

        /// <summary>
        /// Gets or sets a duration that controls how long the indicator goes to fade out.
        /// </summary>
        /// <value>The duration in milliseconds which will determine how long the indicator will take to fade out.</value>
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_AI_P_FadeOutDuration")]
        [DefaultValue(null)]
        public int? FadeOutDuration
        {
            get
            {
                if (this._owner == null) 
                    return this._fadeOutDuration;

                object val = this._owner.GetValue(AjaxIndicator.FadeOutDurationID, (object)null);

                return (val is int) ? (int?)val : null;

            }
            set
            {
                if (value < 0) value = 0;

                this._fadeOutDuration = value;

                if (this._owner == null) return;

                if (!value.HasValue)
                    this._owner.SetValue(AjaxIndicator.FadeOutDurationID, (object)null);
                else
                    this._owner.SetValue(AjaxIndicator.FadeOutDurationID, this._fadeOutDuration.Value);
            }
        }

        /// <summary>
        /// One instance per HTTP request, kept in HttpContext.Items. It returns null when there is
        /// no current request.
        /// </summary>
        public static AjaxIndicator SharedAjaxIndicator
        {
            get
            {
                // get the instance from the request
                HttpContext context = HttpContext.Current;
                if (context == null || context.Items == null) // should never occur, but just in case
                    return null;

                AjaxIndicator instance = context.Items[ASYNC_INDICATOR_KEY] as AjaxIndicator;

                // verify that the object was initialized, if not return null, if yes return the instance
                if (instance != null)
                    return instance;

                // instance was not initialized yet - create new one and save it for future use
                context.Items[ASYNC_INDICATOR_KEY] = instance = new AjaxIndicator(null);

                // return the instance
                return instance;

            }
        }

        #endregion // Public
        #endregion Properties

        #region Public  Methods

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsEmpty
        {
            get 
            {
                // Empty means every property equals its default. For Enabled and AltText the
                // per-owner defaults come from the ShouldSerialize methods.
                return this.Location == RelativeLocation.NotSet &&
                       this.RelativeToControl == DefaultableBoolean.NotSet &&
                       !this.ShouldSerializeEnabled() &&
                       this.BlockArea == AjaxIndicatorBlockArea.NotSet &&
                       this.OffsetLeft == null &&
                       this.OffsetTop == null &&
                       this.CssClass.Length == 0 &&
                       this.ImageUrl.Length == 0 &&
                       this.BlockCssClass.Length == 0 &&
                       this.Text.Length == 0 &&
                       this.FadeInEquationType == AnimationEquationType.EaseInOut &&
                       this.FadeOutEquationType == AnimationEquationType.EaseInOut &&
                       this.FadeOutDuration == null &&
                       this.FadeInDuration == null &&
                       !this.ShouldSerializeAltText();
            }
        }

        #endregion // Public Methods

        #region Internal

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public void Reset()
        {
            // Skips the work when there is nothing to clear. Each setter below also writes through
            // to the owner.
            if (this.IsEmpty) return;
            this.Location = RelativeLocation.NotSet;
            this.RelativeToControl = DefaultableBoolean.NotSet;
            this.Enabled = DefaultableBoolean.NotSet;
            this.BlockArea = AjaxIndicatorBlockArea.NotSet;
            this.OffsetLeft = null;
            this.OffsetTop = null;
            this.CssClass = string.Empty;
            this.ImageUrl = string.Empty;
            this.BlockCssClass = string.Empty;
            this.Text = string.Empty;
            this.FadeInEquationType = AnimationEquationType.EaseInOut;
            this.FadeOutEquationType = AnimationEquationType.EaseInOut;
            this.FadeOutDuration = null;
            this.FadeInDuration = null;
            this.ResetAltText();
        }

        /// <summary>
        /// Produces a JavaScript array literal with 15 fixed slots. An unset slot is left blank, as
        /// in ",,", so the client relies on each value's position and the order must not change. A
        /// non-null shared control marks the shared request-wide indicator; that one is emitted
        /// only once per instance and returns null on later calls.
        /// </summary>
        internal string Render(WebControl shared)
        {
            if (this._saved && shared != null) return null;
            this._saved = true;

            // A control's own indicator with no settings renders an empty array, so only the
            // shared indicator gets defaults.
            if (shared == null && this.IsEmpty) return "[]";

            StringBuilder sb = new StringBuilder("[");
            string imageUrl = this.ImageUrl;
            string cssClass = this.CssClass;
            string blockCssClass = this.BlockCssClass;
            string text = this.Text;

            DefaultableBoolean enabled = this.Enabled;
            AjaxIndicatorBlockArea blockArea = this.BlockArea;


            if (shared != null)
            {
                AppStylingManager asm = StyleBot.GetRuntimeAppStylingManager();

                string styleSetName = asm.StyleSetName;
                if (styleSetName == null || styleSetName.Length == 0)
                    styleSetName = "Default";

                string styleSetPath = asm.StyleSetPath;
                if (!styleSetPath.EndsWith("/")) styleSetPath += "/";

                if (cssClass.Length == 0)
                {
                    // For the Default style set the class is "ig_AjaxIndicator"; for a set named
                    // "Nautilus" it is "ig_NautilusAjaxIndicator".
                    if (!styleSetName.Equals("Default"))
                        cssClass = styleSetName;
                    cssClass = "ig_" + cssClass + "AjaxIndicator";
                }

                if (blockCssClass.Length == 0)
                {
                    if (!styleSetName.Equals("Default"))
                        blockCssClass = styleSetName;
                    blockCssClass = "ig_" + blockCssClass + "AjaxIndicatorBlock";
                }

                Hashtable htConfig = ConfigurationManager.GetSection("infragistics.web") as Hashtable;

                if (htConfig != null)
                {
                    string configVal;

                    // An explicit False on the indicator cannot be overridden by the config file;
                    // any other value, including True, is replaced by a "true" or "false" config
                    // value.
                    if (enabled != DefaultableBoolean.False && (configVal = htConfig[WebConfigEnabled] as string) != null)
                    {
                        configVal = configVal.ToLower(CultureInfo.CurrentCulture);
                        if (configVal.Equals("true"))
                            enabled = DefaultableBoolean.True;
                        else if (configVal.Equals("false"))
                            enabled = DefaultableBoolean.False;
                    }

                    if (blockArea == AjaxIndicatorBlockArea.NotSet && (configVal = htConfig[WebConfigBlockArea] as string) != null)
                    {
                        configVal = configVal.ToLower(CultureInfo.CurrentCulture);
                        if (configVal.Equals("control"))
                            blockArea = AjaxIndicatorBlockArea.Control;
                        else if (configVal.Equals("page"))
                            blockArea = AjaxIndicatorBlockArea.Page;
                        else if (configVal.Equals("disabled"))
                            blockArea = AjaxIndicatorBlockArea.Disabled;
                    }

                    if (imageUrl.Length == 0 && (configVal = htConfig[WebConfigImageUrl] as string) != null && configVal.Length > 0)
                        imageUrl = configVal;

                    if (text.Length == 0 && (configVal = htConfig[WebConfigText] as string) != null && configVal.Length > 0)
                        text = configVal;
                }

                // The default image is used only when there is no text, or when the text contains
                // "{0}", which is read as a place for the image.
                if ((text.Length == 0 || text.IndexOf("{0}") >= 0))
                {
                    if (imageUrl.Length == 0)
                        imageUrl = AjaxIndicator.DefaultImageUrl;
                }
                if (imageUrl.Length > 0)
                {
                    // A bare file name is resolved against the style set's images folder. Names
                    // starting with '.', '~' or '/' are resolved as ordinary client URLs.
                    if (imageUrl[0] != '.' && imageUrl[0] != '~' && imageUrl[0] != '/')
                        imageUrl = asm.ResolveUrlPath(styleSetPath + styleSetName + "/images/" + imageUrl, shared);
                    else if (shared.Page != null)
                        imageUrl = shared.Page.ResolveClientUrl(imageUrl);
                }
            }
            else if (this._owner != null && imageUrl.Length > 0)
            {
                imageUrl = this._owner.StyleBot.ResolveImageUrl(imageUrl, true);
            }

            if (imageUrl.Length > 0)
                sb.Append('"').Append(imageUrl).Append('"');
            sb.Append(',');

            if (text.Length > 0)
                sb.Append('"').Append(text).Append('"');
            sb.Append(',');

            if (this.Location != RelativeLocation.NotSet)
                sb.Append((int)this.Location);
            sb.Append(',');

            if (cssClass.Length > 0)
                sb.Append('"').Append(cssClass).Append('"');
            sb.Append(',');

            if (this.RelativeToControl != DefaultableBoolean.NotSet)
               sb.Append(this.RelativeToControl == DefaultableBoolean.True ? 1 : 2);
            sb.Append(',');

            if (enabled != DefaultableBoolean.NotSet)
                sb.Append(enabled == DefaultableBoolean.True ? 1 : 2);
            sb.Append(',');

            if (this.OffsetLeft != null)
                sb.Append(this.OffsetLeft);
            sb.Append(',');

            if (this.OffsetTop != null)
                sb.Append(this.OffsetTop);
            sb.Append(',');

            if (blockArea != AjaxIndicatorBlockArea.NotSet)
                sb.Append(((int)blockArea).ToString(CultureInfo.InvariantCulture));
            sb.Append(',');

            if (blockCssClass.Length > 0)
                sb.Append('"').Append(blockCssClass).Append('"');
            sb.Append(',');

            if (this.FadeInDuration != null)
                sb.Append(this.FadeInDuration);
            sb.Append(',');

            // Equation types are always written, even when left at the default, so these slots are
            // never empty.
            sb.Append((int)this.FadeInEquationType);
            sb.Append(',');

            if (this.FadeOutDuration != null)
                sb.Append(this.FadeOutDuration);
            sb.Append(',');

            sb.Append((int)this.FadeOutEquationType);
            sb.Append(',');

            string altText = this.AltText;
            if (altText.Length > 0)
                altText = altText.Replace("'", "").Replace("\"", "").Replace("\\", "");

            sb.Append('"').Append(altText).Append('"');

            sb.Append(']');

            return sb.ToString();
        }

        #region ToString

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        public override string ToString()
        {
            if (this.IsEmpty == false)
                return SR.GetString("LD_HasData");

            return string.Empty;
        }

        #endregion // ToString

        #endregion //Internal
    }

    #region InfragisticsCDN

    /// <summary>
    /// Specifies whether the client stylesheets and scripts are referenced from the local server or from the Infragistics CDN (Content Delivery Network) server.
    /// </summary>
    public class InfragisticsCDN
    {
        /// <summary>
        /// Plain tri-state settings with no owner storage; NotSet leaves the decision to other
        /// configuration.
        /// </summary>
        private DefaultableBoolean _enableCDN;
        private DefaultableBoolean _enableCombining;

        #region EnableCDN property

        /// <summary>
        /// Specifies whether the client stylesheets and scripts are referenced from the local server or from the Infragistics CDN server.
        /// </summary>
        /// <value>Determines whether the client stylesheets and scripts are referenced from the local server or from the Infragistics CDN server.
        /// </value>
        [DefaultValue(DefaultableBoolean.NotSet)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WSM_IC_P_EnableCDN")]
        public DefaultableBoolean EnableCDN
        {
            get { return _enableCDN; }
            set { _enableCDN = value; }
        }
        #endregion //EnableCDN

        #region EnableCombining property

        /// <summary>
        /// Determines whether the ResourcesHandler is called as a Http handler and the stylesheets and scripts are combined in one response or not.
        /// </summary>
        /// <value>A boolean value indicating whether the ResourcesHandler is called as a Http handler or not.
        /// </value>
        [DefaultValue(DefaultableBoolean.NotSet)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WSM_IC_P_EnableCombining")]
        public DefaultableBoolean EnableCombining
        {
            get { return _enableCombining; }
            set { _enableCombining = value; }
        }
        #endregion //EnableCombining

        #region Overrides

        /// <summary>
        /// Returns a string representation of the InfragisticsCDN object.
        /// </summary>
        public override string ToString()
        {
            // Returns empty, so the designer shows no summary text for this object.
            return String.Empty;
        }

        #endregion //Overrides
    }

    #endregion //InfragisticsCDN
}
