// Stand-in for the control base of the absent Infragistics.WebUI.Shared assembly: WebPanelBase,
// BrowserTarget, DefaultableBoolean and the browser description a control reads from the request.
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
    public enum DefaultableBoolean
    {
        NotSet,
        True,
        False
    }

    /// <summary>
    /// The kind of browser a control renders for.
    /// </summary>
    public enum BrowserTarget
    {
        Automatic,
        Uplevel,
        Downlevel
    }

    /// <summary>
    /// The browser of the current request, read from its user agent.
    /// </summary>
    public class WebClient
    {
        private string userAgent;

        public WebClient(string userAgent)
        {
            this.userAgent = userAgent ?? string.Empty;
        }

        /// <summary>
        /// Gets the browser of the current request; an empty one outside a request.
        /// </summary>
        public static WebClient Current
        {
            get
            {
                HttpContext context = HttpContext.Current;
                return new WebClient(context != null ? context.Request.UserAgent : null);
            }
        }

        private bool Has(string part)
        {
            return userAgent.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public bool IsIE8 { get { return Has("MSIE 8") || Has("Trident/4"); } }
        public bool IsIE7Compat { get { return Has("MSIE 7") && Has("Trident/"); } }
        public bool IsXP { get { return Has("Windows NT 5.1"); } }
        public bool IsNetscape { get { return Has("Netscape"); } }
        public bool IsMac { get { return Has("Macintosh") || Has("Mac OS"); } }
    }

    /// <summary>
    /// A panel-like control: browser target, image directory and design mode.
    /// </summary>
    public abstract class WebPanelBase : WebControl
    {
        public virtual BrowserTarget BrowserTarget
        {
            get { object value = ViewState["BrowserTarget"]; return value is BrowserTarget ? (BrowserTarget)value : BrowserTarget.Automatic; }
            set { ViewState["BrowserTarget"] = value; }
        }

        public virtual string ImageDirectory
        {
            get { return ViewState["ImageDirectory"] as string ?? string.Empty; }
            set { ViewState["ImageDirectory"] = value; }
        }

        protected internal bool IsDesignMode
        {
            get { return Site != null && Site.DesignMode; }
        }

        public WebClient Client
        {
            get { return WebClient.Current; }
        }

        /// <summary>
        /// Gets the resource of the design-time style presets.
        /// </summary>
        protected virtual string PresetMaskResourcePath
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the url of an image embedded in the control's assembly, named as "[name]"; null for
        /// any other url.
        /// </summary>
        protected virtual string GetEmbeddedImage(string url)
        {
            if (Page == null || url.Length < 3 || url[0] != '[' || url[url.Length - 1] != ']')
                return null;
            return Page.ClientScript.GetWebResourceUrl(GetType(), url.Substring(1, url.Length - 2));
        }
    }
}
