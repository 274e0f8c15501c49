// Stand-in for the style-set support (AppStyling) of the absent Infragistics.WebUI.Shared
// assembly: WebAgent, IProvideAppStyling, StyleInfo, StyleRole, ParsedStyleCollection. A control
// with EnableAppStyling on and a StyleSetName links the style set's CSS file and takes its role
// classes; a page-level styler (WebPageStyler) gives the settings a control leaves NotSet.
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
    public enum StyleRole
    {
        Default,
        Payload
    }

    /// <summary>
    /// Styles parsed from a style-set file.
    /// </summary>
    public class ParsedStyleCollection
    {
    }

    /// <summary>
    /// A control that can be styled by a style set.
    /// </summary>
    public interface IProvideAppStyling
    {
        string StyleSheetFileName { get; set; }
        ParsedStyleCollection ParsedStyles { get; set; }
        string StylePrefix { get; set; }
        string ImageDirectory { get; set; }
        string StyleSetPathResolved { get; }
        void DesignRefresh(bool enableAppStyling, string styleSetName, string styleSetPath);
        string ResolveImageUrl(string url);
        void InitializeStyles();
    }

    /// <summary>
    /// The CSS file and class prefix of one kind of control in a style set.
    /// </summary>
    public class StyleInfo
    {
        private string name;

        public StyleInfo(string name)
        {
            this.name = name ?? string.Empty;
        }

        public string CssFileName
        {
            get { return name.Length == 0 ? string.Empty : "ig_" + name.ToLowerInvariant() + ".css"; }
        }

        public string CssPrefix
        {
            get { return name.Length == 0 ? string.Empty : "ig" + name + "_"; }
        }
    }

    /// <summary>
    /// The style-set settings of a control, read from its EnableAppStyling, StyleSetName and
    /// StyleSetPath properties; unset ones come from the page's styler.
    /// </summary>
    public class AppStylingManager
    {
        internal const string PageControlKey = "Infragistics.WebUI.Shared.PageStyler";
        private Control control;

        public AppStylingManager(Control control)
        {
            this.control = control;
        }

        private Control PageControl
        {
            get
            {
                HttpContext context = HttpContext.Current;
                return context != null ? context.Items[PageControlKey] as Control : null;
            }
        }

        private static object Read(Control from, string property)
        {
            if (from == null)
                return null;
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(from)[property];
            return descriptor != null ? descriptor.GetValue(from) : null;
        }

        private string ReadString(string property)
        {
            string value = Read(control, property) as string;
            if (string.IsNullOrEmpty(value) && PageControl != control)
                value = Read(PageControl, property) as string;
            return value ?? string.Empty;
        }

        public bool EnableAppStyling
        {
            get
            {
                object value = Read(control, "EnableAppStyling");
                if (!(value is DefaultableBoolean) || (DefaultableBoolean)value == DefaultableBoolean.NotSet)
                    value = Read(PageControl, "EnableAppStyling");
                return value is DefaultableBoolean && (DefaultableBoolean)value == DefaultableBoolean.True;
            }
        }

        public string StyleSetName
        {
            get { return ReadString("StyleSetName"); }
        }

        public string StyleSetPath
        {
            get { return ReadString("StyleSetPath"); }
        }
    }

    /// <summary>
    /// Applies a style set to one control.
    /// </summary>
    public class WebAgent
    {
        private const string DefaultStyleSetPath = "~/ig_res/";
        private WebControl control;
        private StyleInfo styleInfo;
        private AppStylingManager manager;

        public WebAgent(WebControl control) : this(control, null)
        {
        }

        public WebAgent(WebControl control, string styleInfoName)
        {
            this.control = control;
            this.styleInfo = new StyleInfo(styleInfoName);
            this.manager = new AppStylingManager(control);
        }

        public AppStylingManager AppStylingManager
        {
            get { return manager; }
        }

        public StyleInfo StyleInfo
        {
            get { return styleInfo; }
        }

        public bool IsDesignMode
        {
            get { return control.Site != null && control.Site.DesignMode; }
        }

        public bool EnableAppStylingResolved
        {
            get { return manager.EnableAppStyling && manager.StyleSetName.Length > 0; }
        }

        /// <summary>
        /// Gets the folder of the style set in use, ending with a slash.
        /// </summary>
        public string StyleSetPathResolved
        {
            get
            {
                string path = manager.StyleSetPath.Length > 0 ? manager.StyleSetPath : DefaultStyleSetPath;
                if (!path.EndsWith("/"))
                    path += "/";
                return Util.ClientScript.ResolveUrl(path + manager.StyleSetName + "/", control);
            }
        }

        public string ImageDirectoryResolved()
        {
            return StyleSetPathResolved + "images/";
        }

        public string ResolveImageUrl(string url)
        {
            if (string.IsNullOrEmpty(url) || url[0] == '~' || url[0] == '/' || url.Contains(":"))
                return Util.ClientScript.ResolveUrl(url, control);
            return ImageDirectoryResolved() + url;
        }

        /// <summary>
        /// Makes the control the page's styler, whose settings apply to controls that leave theirs NotSet.
        /// </summary>
        public void RegisterPageControl(WebControl pageControl)
        {
            HttpContext context = HttpContext.Current;
            if (context != null)
                context.Items[AppStylingManager.PageControlKey] = pageControl;
        }

        public void HandleAppStylingOnInit(WebControl owner)
        {
        }

        public HtmlTextWriter HandleInitRender(HtmlTextWriter writer)
        {
            return writer;
        }

        /// <summary>
        /// Links the style set's CSS file of the control when a style set is in use.
        /// </summary>
        public void HandleAppStylingRender(HtmlTextWriter writer)
        {
            if (!EnableAppStylingResolved || styleInfo.CssFileName.Length == 0)
                return;
            writer.AddAttribute(HtmlTextWriterAttribute.Rel, "stylesheet");
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/css");
            writer.AddAttribute(HtmlTextWriterAttribute.Href, StyleSetPathResolved + styleInfo.CssFileName);
            writer.RenderBeginTag(HtmlTextWriterTag.Link);
            writer.RenderEndTag();
        }

        public void HandleAppStylingPreRender()
        {
        }

        public void HandlePostRender()
        {
        }

        public void HandleAppStylingInitializeStyles()
        {
        }

        /// <summary>
        /// Gives the style the style set's class of the role.
        /// </summary>
        public void InitializeStyleRole(Style style, StyleRole role)
        {
            string roleClass = GetStyleClassString(role);
            if (style != null && roleClass.Length > 0 && (" " + style.CssClass + " ").IndexOf(" " + roleClass + " ") < 0)
                style.CssClass = (style.CssClass + " " + roleClass).Trim();
        }

        public string GetStyleClassString(StyleRole role)
        {
            return EnableAppStylingResolved && styleInfo.CssPrefix.Length > 0 ? styleInfo.CssPrefix + role : string.Empty;
        }

        public string GetStyleClassString(Style style)
        {
            return style != null ? style.CssClass : string.Empty;
        }

        /// <summary>
        /// Design time: redraws the control with other style-set settings; nothing to do at run time.
        /// </summary>
        public void HandleDesignRefresh(bool enableAppStyling, string styleSetName, string styleSetPath)
        {
        }

        /// <summary>
        /// Design time: redraws the page's controls; nothing to do at run time.
        /// </summary>
        public void RefreshDesignTimeControls(Page page)
        {
        }
    }
}

namespace Infragistics.WebUI.Shared.AppStyling
{
    /// <summary>
    /// Names of the controls' entries in a style set.
    /// </summary>
    public static class StyleInfoNames
    {
        public const string WebGroupBox = "WebGroupBox";
    }
}
