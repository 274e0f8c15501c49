using System;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Reflection;

namespace Infragistics.Web.UI.Framework.AppStyling {
    /// <summary>
    /// This is the class that allows you to configure the stylesheet that is used to stylize your web control pages.
    /// You turn the stylesheet on or off by setting the property EnableAppStyling to true or false.
    /// You specify which styleset you are using with the StyleSetName property.
    /// And, you specify where the styleset can be found using the StyleSetPath property.
    /// In your web.config, these properities are specified in the infragistics.web configuration section
    /// with the enableAppStyling, styleSetName and styleSetPath keys.
    /// </summary>
    public class AppStylingManager {
        /// <summary>
        /// The relative path to the default style set files.
        /// </summary>
        public const string DefaultStyleSetPath = "~/ig_res";

        /// <summary>
        /// Cached instance used when there is no HttpContext, so the design assembly is loaded only
        /// once.
        /// </summary>
        private static AppStylingManager DesignTimeAppStylingManager;

        public static AppStylingManager Settings {

            // Without an HttpContext, the design-time subclass is created by reflection from a
            // fully qualified assembly name. If the type is missing, null is returned.
            get {
                const string aikidoAppStyleMgrType = "Infragistics.Web.UI.AppStylingManagerDesign";

                // Note: both light and full (fx) versions of the dlls must share the same qualified name in order to
                // consume the fx version, thus we are using the fx version exclusively at design time.
                const string aikidoAppStyleMgrDllName = "Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

                // Assembly.Load needs this exact display name, version and key token included, to
                // resolve.
                if (HttpContext.Current == null) {
                    if (DesignTimeAppStylingManager == null) {
                        Assembly assembly = Assembly.Load(aikidoAppStyleMgrDllName);
                        Type aaType = (assembly != null) ? assembly.GetType(aikidoAppStyleMgrType) : null;
                        if (aaType != null) {
                            // The subclass constructor receives a single null argument in place of
                            // a WebControl.
                            DesignTimeAppStylingManager = (AppStylingManager)Activator.CreateInstance(aaType, new object[] { null });
                            DesignTimeAppStylingManager.EnsureInitialized(null);
                        }
                    }
                    return DesignTimeAppStylingManager;
                }

                // At run time, if no manager is found yet, a CssBuilder array is stored in the
                // request items under this key, and the lookup is tried once more.
                AppStylingManager retVal = StyleBot.GetRuntimeAppStylingManager();
                if (retVal == null) {
                    CssBuilder builder = new CssBuilder();
                    HttpContext.Current.Items["IG_APP_CSS_OUT_AIKIDO"] = new CssBuilder[] { builder };
                    retVal = StyleBot.GetRuntimeAppStylingManager();
                }
                return retVal;
            }
        }


        /// <summary>
        /// Each setting is kept in HttpContext.Items when a request is running, and in the field
        /// only when there is none. Request values therefore never leak across requests through the
        /// instance.
        /// </summary>
        private bool _enableAppStyling;
        private const string _enableAppStylingRegKey = "IG_APP_ENABLEAPPSTYLING";

        internal AppStylingManager(WebControl control) {
            webControl = control;
        }

        /// <summary>
        /// Runs Initialize once per instance, because Initialize sets bInitialized.
        /// </summary>
        internal void EnsureInitialized(Control control) {
            if (!bInitialized) {
                Initialize(control, false);
            }
        }

        private string _styleSetName = String.Empty;
        private const string _styleSetNameRegKey = "IG_APP_STYLESETNAME";

        /// <summary>
        /// The default path keeps a trailing slash, like every value the setters store.
        /// </summary>
        private string _styleSetPath = DefaultStyleSetPath + "/";
        private const string _styleSetPathRegKey = "IG_APP_STYLESETPATH";

        private string imageDirectoryOverride = String.Empty;

        internal String WebConfigPath = String.Empty;

        private bool enableScriptCombining = false; // flag to indicate if combined scripts should be served
        private WebControl webControl;

        protected bool DesignMode = false; // flag to indicate if we're in Aikido's design time mode
        protected bool bInitialized = false;

        CssRegistry _cssRegistry = null;

        /// <summary>
        /// Overridable method to load default values from web.config or other sources.
        /// </summary>
        protected internal virtual void Initialize(Control control, bool internalCall) {
            // A missing section, or one that is not a Hashtable, turns styling on and leaves name,
            // path and image override at their defaults.
            System.Collections.Hashtable htConfigSections = System.Configuration.ConfigurationManager.GetSection("infragistics.web") as System.Collections.Hashtable;

            if (htConfigSections != null) {

                string enableStyle = htConfigSections["enableAppStyling"] as string;
                // Only the exact string "false" disables styling. A missing key, "False" or any
                // other text enables it.
                enableAppStyling = enableStyle != "false";

                string styleSetName = htConfigSections["styleSetName"] as string;

                if (styleSetName != null) {
                    // "default" in any casing becomes the empty name, while StyleSetName's setter
                    // maps only exact "Default".
                    this.styleSetName = styleSetName.ToLower(System.Globalization.CultureInfo.InvariantCulture).Equals("default") ? String.Empty : styleSetName; 
                }

                string styleSetPath = htConfigSections["styleSetPath"] as string;

                // An empty path is ignored. Otherwise a trailing slash is ensured, for example
                // "~/styles" becomes "~/styles/".
                if (styleSetPath != null && styleSetPath.Length > 0) {
                    if (styleSetPath[styleSetPath.Length - 1] != '/') {
                        styleSetPath += "/";
                    }
                    this.StyleSetPath = styleSetPath;
                }

                // Becomes null when the key is absent.
                this.imageDirectoryOverride = htConfigSections["imageDirectoryAikido"] as string;
            } else {
                enableAppStyling = true;
            }
            bInitialized = true;
        }

        private bool enableAppStyling {
            get {
                if (HttpContext.Current != null) {
                    object regStyleSetEnable = HttpContext.Current.Items[_enableAppStylingRegKey];
                    if (regStyleSetEnable != null) {
                        // The request item must be a bool, as written by the setter, or the cast
                        // throws.
                        return (bool)regStyleSetEnable;
                    }
                }
                return _enableAppStyling;
            }
            set {
                if (HttpContext.Current != null) {
                    HttpContext.Current.Items[_enableAppStylingRegKey] = value;
                } else {
                    _enableAppStyling = value;
                }
            }
        }

        public bool EnableAppStyling {
            set {
                if (value != enableAppStyling) {
    			    enableAppStyling = value;
                }
            }
            get { return enableAppStyling; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        [Obsolete("This property is obsolete. Use the Infragistics.Web.UI.Framework.AppSettings.EnableScriptCombining property instead.")]
        public bool EnableScriptCombining {
            get {
                return Infragistics.Web.UI.Framework.AppSettings.IsPageScriptCombiningEnabled(null);
            }
            set {
                Infragistics.Web.UI.Framework.AppSettings.EnablePageScriptCombining(value, null);
            }
        }

        private string styleSetName {
            get {
                if (HttpContext.Current != null) {
                    object regStyleSetName = HttpContext.Current.Items[_styleSetNameRegKey];
                    if (regStyleSetName != null) {
                        return (string)regStyleSetName;
                    }
                }
                return _styleSetName;
            }
            set {
                if (HttpContext.Current != null) {
                    HttpContext.Current.Items[_styleSetNameRegKey] = value;
                } else {
                    _styleSetName = value;
                }
            }
        }

        public String StyleSetName {
            get {
                return styleSetName;
            }
            set {
                // The empty name stands for the default set because the name is rendered into CSS
                // class names.
                if (value != styleSetName) {
                    // StyleSetName property should not include the word "Default" since it is rendered into the CSS class name
                    if (value == "Default") {
                        value = "";
                    }

                    styleSetName = value;
                }
            }
        }

        private string styleSetPath {
            get {
                if (HttpContext.Current != null) {
                    object regStyleSetPath = HttpContext.Current.Items[_styleSetPathRegKey];
                    if (regStyleSetPath != null) {
                        return (string)regStyleSetPath;
                    }
                }

                // A request-level path wins over everything. When the CDN is enabled, the CDN path
                // replaces the configured field value.
                if (Infragistics.Web.UI.Framework.AppSettings.IsCdnEnabled(webControl == null ? null : webControl.Page)) {
                    return Infragistics.Web.UI.Framework.AppSettings.InfragisticsCdnStylePath;
                }
                return _styleSetPath;
            }
            set {
                if (HttpContext.Current != null) {
                    HttpContext.Current.Items[_styleSetPathRegKey] = value;
                } else {
                    _styleSetPath = value;
                }
            }
        }

        public String StyleSetPath {
            get {
                return styleSetPath;
            }
            set {
                if (value != styleSetPath) {
                    // value must not be null. A missing slash is appended, so "~/res" is stored as
                    // "~/res/".
                    if (!value.EndsWith("/")) {
                        value = value + "/";
                    }
                    styleSetPath = value;
                }
            }
        }

        internal String ImageDirectoryOverride {
            get {
                return imageDirectoryOverride;
            }
            set {
                if (value != imageDirectoryOverride) {
                    imageDirectoryOverride = value;
                }
            }
        }

        /// <summary>
        /// In DesignMode this returns an empty string. Without a Page, the input is returned
        /// unchanged.
        /// </summary>
        public virtual string ResolveUrlPath(string urlPath, System.Web.UI.Control control) {
            string returnedPath = String.Empty;

            if (!DesignMode) {
                // 6/8/2009: Apparently this is ok at runtime (since there's an aspx page)
                // Need to check for design-time environments (epic):
                if (control.Page != null) {
                    returnedPath = control.Page.ResolveClientUrl(urlPath);
                } else {
                    return urlPath;
                }
            }

            returnedPath.Replace("//", "/");
            return returnedPath;
        }

        /// <summary>
        /// Created on first access. Use HasCssRegistry to test for it without creating it.
        /// </summary>
        public CssRegistry CssRegistry {
            get {
                if (_cssRegistry == null) {
                    _cssRegistry = new CssRegistry();
                }
                return _cssRegistry;
            }
        }

        /// <summary>
        /// Reports whether the CSS Registry has been constructed.  If it has not been constructed, 
        /// it means that no controls have been opting in to use it.  Controls that want to opt in 
        /// to use the registry should first check this property to see if it is created before 
        /// referencing the CssRegistry property.
        /// 
        /// In IE, if this property is not checked first, an Object doesn't support this property or method
        /// exception will occur, because the StyleBlock property that is output isn't present in the 
        /// rendered page source.
        /// </summary>
        internal bool HasCssRegistry { 
            get {
                return _cssRegistry != null;
            }
        }
    }
}
