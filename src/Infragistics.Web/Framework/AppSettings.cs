/*
 * Reads the "infragistics.web" configuration section once per request and keeps most settings in
 * HttpContext.Current.Items, so those values exist only for the current request. The
 * embedded-JavaScript flag is the one setting held in a static field, and that field is shared
 * across requests. Initialize has to run before the getters can reflect configuration; until then
 * they return their defaults, which are false for most settings and true for the gzip debug flags
 * and PersistenceIgnoreLoadingOnPostback. The CDN paths are built from the secure-connection state
 * and an optional debug URL. The Resolve methods pick an explicit javaScriptPath first, then a CDN
 * path, and otherwise an empty string. IsCdnEnabled first asks IsCdnServerAvailable, which can
 * probe the CDN over HTTP and caches the answer for the request.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Diagnostics;
using System.Drawing.Design;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Web.UI.Framework.Persistence;

namespace Infragistics.Web.UI.Framework {
	/// <summary>
	/// Facilitates the configuration of the Infragistics ASP.NET controls at a global level.
	/// </summary>
	public static class AppSettings {

        #region Members

        /// <summary>
        /// Static, so unlike the Items-backed settings this value is shared by every request in the
        /// app domain; Initialize overwrites it whenever the config supplies a non-empty
        /// enableEmbeddedJavaScript.
        /// </summary>
        private static bool _isEmbeddedJavaScriptEnabled = true;

        #region Consts

        #region HttpContext keys
        /// <summary>
        /// Key for the app-wide entry in the per-request script-combining Hashtable; per-page
        /// entries are keyed by the Page object itself, so a page can never collide with this
        /// string key.
        /// </summary>
        private const string EnableScriptCombiningAllKey = "ALL";
        /// <summary>
        /// Each of these constants is a key into HttpContext.Current.Items, so the values it guards
        /// last only for the current request.
        /// </summary>
        private const string EnableScriptCombiningHashKey = "IG_ESC_HASH_AIKIDO";
        private const string IsAjaxPostBackKey = "IG_IS_AJAX_POST_BACK_AIKIDO";
        private const string EnablePersistenceKey = "IG_ENABLE_PERSISTENCE_AIKIDO";
        private const string PersistenceIgnorePasswordsKey = "IG_PERSISTENCE_IGNORE_PASSWORDS_AIKIDO";
        private const string PersistenceIgnoreLoadingOnPostbackKey = "IG_PERSISTENCE_IGNORE_LOADING_ON_POSTBACK_AIKIDO";
        #endregion //HttpContext keys

        #region CDN
        #region Paths
        private const string _cdnUrl = "http://cdn.example/";
        private const string _cdnSSLUrl = "https://secure-cdn.example/";
        /// <summary>
        /// Plain-HTTP base used by InfragisticsCdnPath; _cdnPathSSL replaces it when the request is
        /// over HTTPS.
        /// </summary>
        private const string _cdnPath = "http://cdn.example/aspnet/";

        private const string _cdnPathSSL = "https://secure-cdn.example/aspnet/";
        /// <summary>
        /// Folder segment used by the CDN JS paths when the browser is IE6 or _debugCdnUseGZip is
        /// false; otherwise _cdnJsz is used.
        /// </summary>
        private const string _cdnJs = "js";
        private const string _cdnJsz = "jsz";
        private const string _cdnStyles = "Styles/";
        #endregion //Paths

        #region JQuery Paths
        /// <summary>
        /// jQuery counterparts of the CDN bases; InfragisticsJQueryCdnPath picks between them the
        /// same way InfragisticsCdnPath does.
        /// </summary>
        private const string _cdnJQueryPath = "http://cdn.example/jQuery/";
        private const string _cdnJQueryPathSSL = "https://secure-cdn.example/jQuery/";
        private const string _cdnJQueryStyles = "themes/default/";
        #endregion //JQuery Paths

        #region Combining Files
        private const string _combinedCDNScriptName = "InfragisticsAjax.js"; //the file that contains all of the ASP.NET scripts.
        private const string _combinedJQueryCDNScriptName = "InfragisticsJQuery.js"; //the file that contains all of the ASP.NET scripts.
        /// <summary>
        /// Exposed through CombinedJQueryCDNCssName even though the constant's name does not
        /// mention jQuery.
        /// </summary>
        private const string _combinedCDNCssName = "default.css"; //the file that contains all of the ASP.NET styles.
        #endregion //Combining Files

        /// <summary>
        /// Per-request flag, so Initialize re-reads the config on each new request but only once
        /// within a request; with no HttpContext the getter reads false and the setter drops the
        /// write, so Initialize runs its full body on every call.
        /// </summary>
        private static bool _initialized {
            get {
                return HttpContext.Current != null 
                    && HttpContext.Current.Items.Contains("_initialized") 
                    && (bool)HttpContext.Current.Items["_initialized"];
            }
            set {
                if (HttpContext.Current != null) {
                    HttpContext.Current.Items["_initialized"] = value;
                }
            }
        }
        #endregion //CDN
        #endregion //Consts
        #endregion //Members

        /// <summary>
        /// Initializes default values based on configurtion settings.
        /// </summary>
        internal static void Initialize() {
            // Later calls in the same request return here, which keeps an Items value changed
            // during the request from being overwritten by config again.
            if (_initialized) {
                return;
            }

			// If the section is missing or is not a Hashtable, the whole block is skipped and only
			// _initialized is set, so every setting keeps its getter default.
			Hashtable igSettings = ConfigurationManager.GetSection("infragistics.web" ) as Hashtable;
			if ( igSettings != null )
			{
				//EnableScriptCombining
                string igEnableScriptCombining = igSettings["enableScriptCombining"] as string;
                // Only non-empty values are applied; the comparison lowercases first, so "True" or
                // "TRUE" enable the setting and any other text, such as "yes", disables it.
                if (igEnableScriptCombining != null && igEnableScriptCombining.Length > 0) {
                    // Goes through EnablePageScriptCombining with a null page, so only the
                    // app-wide "ALL" entry is written.
                    EnableScriptCombining = igEnableScriptCombining.ToLower() == "true";
                }

				//IsEmbeddedJavaScriptEnabled
                string igEnableEmbeddedJavaScript = igSettings["enableEmbeddedJavaScript"] as string;
				if ( igEnableEmbeddedJavaScript != null && igEnableEmbeddedJavaScript.Length > 0 )
				{
					IsEmbeddedJavaScriptEnabled = igEnableEmbeddedJavaScript.ToLower() == "true";
				}


				//JS Path
                _javaScriptPath = igSettings["javaScriptPath"] as string;

                #region CDN config settings
                string igEnableCDN = igSettings["enableCdn"] as string;
                if (!string.IsNullOrEmpty(igEnableCDN)) {
                    _enableCDN = igEnableCDN.ToLower() == "true";
                }

                string igEnableCdnScriptCombining = igSettings["enableCdnScriptCombining"] as string;
                if (!string.IsNullOrEmpty(igEnableCdnScriptCombining)) {
                    _enableCdnScriptCombining = igEnableCdnScriptCombining.ToLower() == "true";
                }

                string igEnableCdnStyleCombining = igSettings["enableCdnStyleCombining"] as string;
                if (!string.IsNullOrEmpty(igEnableCdnStyleCombining)) {
                    _enableCdnStyleCombining = igEnableCdnStyleCombining.ToLower() == "true";
                }

                string igEnableCdnFallback = igSettings["enableCdnFallback"] as string;
                if (!string.IsNullOrEmpty(igEnableCdnFallback)) {
                    _enableCdnFallback = igEnableCdnFallback.ToLower() == "true";
                }

                // Keys with a leading underscore are debug settings; each is applied only when
                // present and non-empty.
                string igDebugCdnUseGZip = igSettings["_debugCdnUseGZip"] as string;
                if (!string.IsNullOrEmpty(igDebugCdnUseGZip)) {
                    _debugCdnUseGZip = igDebugCdnUseGZip.ToLower() == "true";
                }

                // Styles gzip is derived in this order: an explicit value wins; otherwise a
                // configured styleSetPath forces false; otherwise it copies _debugCdnUseGZip. For
                // example, with no style keys and _debugCdnUseGZip set to "false", the styles flag
                // becomes false.
                string igDebugCdnStylesUseGZip = igSettings["_debugCdnStylesUseGZip"] as string;
                if (!string.IsNullOrEmpty(igDebugCdnStylesUseGZip)) {
                    _debugCdnStylesUseGZip = igDebugCdnStylesUseGZip.ToLower() == "true";
                }
                else {
                    string igStyleSetPath = igSettings["styleSetPath"] as string;
                    if (!string.IsNullOrEmpty(igStyleSetPath)) {
                        _debugCdnStylesUseGZip = false;
                    }
                    else {
                        // _debugCdnUseGZip reads true when not configured, so with neither key
                        // present this stores true.
                        _debugCdnStylesUseGZip = _debugCdnUseGZip;
                    }
                }

                string igDebugCdnUrl = igSettings["_debugCdnUrl"] as string;
                if (!string.IsNullOrEmpty(igDebugCdnUrl)) {
                    _debugCdnUrl = igDebugCdnUrl;
                }

                string igDebugCdnShowExceptions = igSettings["_debugCdnShowExceptions"] as string;
                if (!string.IsNullOrEmpty(igDebugCdnShowExceptions)) {
                    _debugCdnShowExceptions = igDebugCdnShowExceptions.ToLower() == "true";
                }

                // Set to true only when styleSetPath is absent and never set to false here, so
                // with a styleSetPath the getter keeps its false default.
                string igCdnStylePath = igSettings["styleSetPath"] as string;
                if (string.IsNullOrEmpty(igCdnStylePath)) {
                    IsCdnStylePath = true;
                }
                #endregion //CDN config settings

                // Config is consulted only while persistence is off for this request, so a true
                // value already in Items is kept and config can only switch persistence on.
                if (!EnablePersistence) {
                    string igEnablePersistence = igSettings["enablePersistence"] as string;
                    if (!string.IsNullOrEmpty(igEnablePersistence)) {
                        EnablePersistence = igEnablePersistence.ToLower() == "true";
                    }
                }

                // The two sub-settings are read only when persistence is on; otherwise their
                // getters keep their defaults of false for passwords and true for ignoring loading
                // on postback.
                if (EnablePersistence) {
                    string igPersistenceIgnorePasswords = igSettings["persistenceIgnorePasswords"] as string;
                    if (!string.IsNullOrEmpty(igPersistenceIgnorePasswords)) {
                        PersistenceIgnorePasswords = igPersistenceIgnorePasswords.ToLower() == "true";
                    }

                    string igPersistenceIgnoreLoadingOnPostBack = igSettings["persistenceIgnoreLoadingOnPostBack"] as string;
                    if (!string.IsNullOrEmpty(igPersistenceIgnoreLoadingOnPostBack)) {
                        PersistenceIgnoreLoadingOnPostback = igPersistenceIgnoreLoadingOnPostBack.ToLower() == "true";
                    }
                }

                // Runs after both sub-settings are stored in Items, so they are in place when
                // HandlePage is called; HandlePage is called only when the current handler is a
                // Page.
                if (EnablePersistence) {
                    // handle the page serialization/loading only if EnableAllPersistence has evaluated the context items and not suspended it 
                    if (HttpContext.Current != null && HttpContext.Current.Handler is Page) {
                        PersistenceManager.HandlePage((Page)HttpContext.Current.Handler);
                    }
                }
			}

            // Set even when the section was missing, so the next call in this request returns at
            // the guard.
            _initialized = true;
        }

        #region Properties

        #region Public
        
        #region AppSettingsgs (Global Settings)

        #region EnableScriptCombining
        
        /// <summary>
        /// Lazily creates one Hashtable per request in Items; returns null when there is no
        /// HttpContext.
        /// </summary>
        private static Hashtable EnableScriptCombiningHash {
            get {
                Hashtable escHash = null;
                if (HttpContext.Current != null) {
                    escHash = HttpContext.Current.Items[EnableScriptCombiningHashKey] as Hashtable;
                    if (escHash == null) {
                        HttpContext.Current.Items[EnableScriptCombiningHashKey] = escHash = new Hashtable();
                    }
                }
                return escHash;
            }
        }
        #endregion //EnableScriptCombining

        #region EnableScriptCombining
        /// <summary>
        /// indicates whether scripts for all the different classes of the infragistics control (ig.web.js etc ...) should be combined into one script.
        /// </summary>
        internal static bool EnableScriptCombining {
            // Passing a null page means only the app-wide "ALL" entry is consulted.
            get { 
                return IsPageScriptCombiningEnabled(null);
            }
            set { 
                EnablePageScriptCombining(value, null);
            }
        }
        #endregion //EnableScriptCombining

        #region EnablePersistence
        /// <summary>
        /// Gets/Sets whether the persistence manager is enabled
        /// </summary>
        public static bool EnablePersistence {
            // Returns false when unset or when there is no HttpContext; the setter drops the value
            // when there is no context.
            get { 
				if (HttpContext.Current != null)
				{
					object value = HttpContext.Current.Items[EnablePersistenceKey];
					if (value != null)
						return (bool)value;
				}
				return false;
			}
            set {
				if (HttpContext.Current != null)
					HttpContext.Current.Items[EnablePersistenceKey] = value; 
			}
        }
        #endregion //EnablePersistence

        #region PersistenceIgnorePasswords
        /// <summary>
        /// Same Items-backed pattern as EnablePersistence, with false as the default.
        /// </summary>
        internal static bool PersistenceIgnorePasswords {
            get { 
				if (HttpContext.Current != null)
				{
					object value = HttpContext.Current.Items[PersistenceIgnorePasswordsKey];
					if (value != null)
						return (bool)value;
				}
				return false;
			}
            set {
				if (HttpContext.Current != null)
					HttpContext.Current.Items[PersistenceIgnorePasswordsKey] = value; 
			}
        }
        #endregion //PersistenceIgnorePasswords

        #region PersistenceIgnoreLoadingOnPostback
        internal static bool PersistenceIgnoreLoadingOnPostback {
            get {
                if (HttpContext.Current != null) {
                    object value = HttpContext.Current.Items[PersistenceIgnoreLoadingOnPostbackKey];
                    if (value != null)
                        return (bool)value;
                }
                // Unlike its sibling settings, this one defaults to true when unset or when there
                // is no HttpContext.
                return true;
            }
            set {
                if (HttpContext.Current != null)
                    HttpContext.Current.Items[PersistenceIgnoreLoadingOnPostbackKey] = value;
            }
        }
        #endregion //PersistenceIgnoreLoadingOnPostback

        /// <summary>
        /// The "ALL" entry is always overwritten as well, so enabling or disabling one page also
        /// changes the app-wide answer for later lookups in the request. For example, (false,
        /// pageA) stores false under pageA and under "ALL".
        /// </summary>
        internal static void EnablePageScriptCombining(bool enable, Page page) {
            if (page != null) {
                EnableScriptCombiningHash[page] = enable;
            }
            EnableScriptCombiningHash[EnableScriptCombiningAllKey] = enable;
        }

        /// <summary>
        /// Lookup order is the page's own entry if it is present, then the "ALL" entry, and false
        /// when neither is set.
        /// </summary>
        internal static bool IsPageScriptCombiningEnabled(Page page) {
            if (page != null && EnableScriptCombiningHash[page] != null) {
                return (bool)EnableScriptCombiningHash[page];
            }

            return EnableScriptCombiningHash[EnableScriptCombiningAllKey] != null && (bool)EnableScriptCombiningHash[EnableScriptCombiningAllKey];
        }

        #region IsAjaxPostBack

        /// <summary>
        /// Indicates whether the request is an AJAX postback
        /// </summary>
        public static bool IsAjaxPostBack {
            // Only internal code can set this flag; it reads false until set, and it reads false
            // when there is no HttpContext.
            get {
				if (HttpContext.Current != null)
				{
					object value = HttpContext.Current.Items[IsAjaxPostBackKey];
					if (value != null)
						return (bool)value;
				}
				return false;
            }
            internal set { 
				if (HttpContext.Current != null)
					HttpContext.Current.Items[IsAjaxPostBackKey] = value; 
			}
        }

        #endregion //IsAjaxPostBack

        #region CDN

        /// <summary>
        /// Stored under "_cdnStyleSetPath"; reads false when unset or when there is no HttpContext.
        /// </summary>
        internal static bool IsCdnStylePath {
            get { 
				return ( HttpContext.Current != null &&  
					HttpContext.Current.Items.Contains( "_cdnStyleSetPath" ) && 
					(bool)HttpContext.Current.Items[ "_cdnStyleSetPath" ] );
			}
            set {
				if ( HttpContext.Current != null )
					HttpContext.Current.Items[ "_cdnStyleSetPath" ] = value; 
			}
        }
        #endregion // CDN

        #endregion //IG Settings

        #region App Styling
        /// <summary>
        /// Facilitates the configuration of application level styling.
        /// </summary>
        public static AppStylingManager AppStylingManager {
            get { 
                // Forwards to the static AppStylingManager.Settings instance.
                return AppStylingManager.Settings; 
            }
        }
        #endregion //App Styling

        #region Persistence
        /// <summary>
        /// Facilitates the configuration of application level persistence.
        /// </summary>
        public static AppPersistenceManager PersistenceManager {
            get {
                // Delegates to AppPersistenceManager.GetInstance on every read; this class keeps
                // no reference of its own.
                return AppPersistenceManager.GetInstance();
            }
        }
        #endregion //App Styling
        
        #region SharedAjaxIndicator
        /// <summary>
        /// Gets an instance of AjaxIndicator that is created for all pages that load an ASP.NET control for which AJAX is enabled.
        /// </summary>
        public static AjaxIndicator SharedAjaxIndicator {
            get {
                // Forwards to the static AjaxIndicator.SharedAjaxIndicator.
                return AjaxIndicator.SharedAjaxIndicator;
            }
        }
        #endregion // SharedAjaxIndicator

        #endregion //Public

        #region Internal

        #region CDN Styles

        /// <summary>
        /// Matches any browser name containing "IE" after uppercasing, together with a major
        /// version of 6 or lower; without a context it returns false.
        /// </summary>
        internal static bool IsIE6 {
            get {
                if (HttpContext.Current != null &&
                    HttpContext.Current.Request.Browser.Browser.ToUpper().IndexOf("IE") >= 0 &&
                    HttpContext.Current.Request.Browser.MajorVersion <= 6) {
                    return true;
                }

                return false;
            }
        }
        #endregion //CDN Styles

        #endregion //Internal

        #region Overrides

        #region Non-Intellisense

        #region IsEmbeddedJavaScriptEnabled
		/// <summary>
		/// Gets/Sets whether embedded JavaScript is enabled.
		/// </summary>
        public static bool IsEmbeddedJavaScriptEnabled { 
			// Defaults to true through the static field's initializer.
			get { 
				return _isEmbeddedJavaScriptEnabled; 
			}
			internal set {
				_isEmbeddedJavaScriptEnabled = value;
			}
		}
        #endregion //IsEmbeddedJavaScriptEnabled

        #region JavaScriptPath

        /// <summary>
        /// Per-request value read from Items; the getter returns null when there is no HttpContext,
        /// and Initialize stores null here when javaScriptPath is not configured.
        /// </summary>
        private static string _javaScriptPath {
            get {
                if (HttpContext.Current != null) {
                    return HttpContext.Current.Items["_javaScriptPath"] as string;
                }

                return null;
            }
            set {
                HttpContext.Current.Items["_javaScriptPath"] = value;
            }
        }

        #endregion //JavaScriptPath

        #region CDN
        #region CDN Configuration Settings

        /// <summary>
        /// Per-request CDN switch that reads false unless Initialize stored true from the enableCdn
        /// key.
        /// </summary>
        private static bool _enableCDN {
            get {
                return (HttpContext.Current != null && HttpContext.Current.Items.Contains("_enableCDN") && (bool)HttpContext.Current.Items["_enableCDN"]);
            }
            set {
                HttpContext.Current.Items["_enableCDN"] = value;
            }
        }

        private static bool _enableCdnScriptCombining {
            get {
                return (HttpContext.Current != null && HttpContext.Current.Items.Contains("_enableCdnScriptCombining") && (bool)HttpContext.Current.Items["_enableCdnScriptCombining"]);
            }
            set {
                HttpContext.Current.Items["_enableCdnScriptCombining"] = value;
            }
        }

        private static bool _enableCdnStyleCombining {
            get {
                return (HttpContext.Current != null && HttpContext.Current.Items.Contains("_enableCdnStyleCombining") && (bool)HttpContext.Current.Items["_enableCdnStyleCombining"]);
            }
            set {
                HttpContext.Current.Items["_enableCdnStyleCombining"] = value;
            }
        }

        private static bool _enableCdnFallback {
            get {
                return (HttpContext.Current != null && HttpContext.Current.Items.Contains("_enableCdnFallback") && (bool)HttpContext.Current.Items["_enableCdnFallback"]);
            }
            set {
                HttpContext.Current.Items["_enableCdnFallback"] = value;
            }
        }

        #endregion // CDN Configuration Settings

        #region Debug Settings
        /// <summary>
        /// Inverse default: reads true when there is no HttpContext or no stored value, and reads
        /// false only when false was explicitly stored.
        /// </summary>
        internal static bool _debugCdnUseGZip {
            get {
                //we should default to true when there is no HTTPContext
                return (HttpContext.Current == null || !HttpContext.Current.Items.Contains("_debugCdnUseGZip") || (bool)HttpContext.Current.Items["_debugCdnUseGZip"]);
            }
            set {
                HttpContext.Current.Items["_debugCdnUseGZip"] = value;
            }
        }

        /// <summary>
        /// Same inverse default as _debugCdnUseGZip; Initialize writes it whenever the config
        /// section exists.
        /// </summary>
        internal static bool _debugCdnStylesUseGZip {
            get {
                //we should default to true when there is no HTTPContext
                return (HttpContext.Current == null || !HttpContext.Current.Items.Contains("_debugCdnStylesUseGZip") || (bool)HttpContext.Current.Items["_debugCdnStylesUseGZip"]);
            }
            set {
                HttpContext.Current.Items["_debugCdnStylesUseGZip"] = value;
            }
        }

        /// <summary>
        /// Optional override for the CDN root, used by both InfragisticsCdnPath and
        /// InfragisticsJQueryCdnPath; null when unset.
        /// </summary>
        private static string _debugCdnUrl {
            get {
                if (HttpContext.Current != null) {
                    return HttpContext.Current.Items["_debugCdnUrl"] as string;
                }

                return null;
            }
            set {
                HttpContext.Current.Items["_debugCdnUrl"] = value;
            }
        }

        /// <summary>
        /// When true, IsCdnServerAvailable rethrows probe exceptions instead of reporting the CDN
        /// as unavailable.
        /// </summary>
        private static bool _debugCdnShowExceptions {
            get {
                return (HttpContext.Current != null && HttpContext.Current.Items.Contains("_debugCdnShowExceptions") &&
                    (bool)HttpContext.Current.Items["_debugCdnShowExceptions"]);
            }
            set {
                HttpContext.Current.Items["_debugCdnShowExceptions"] = value;
            }
        }
        #endregion //Debug Settings

        #region CDN File Path

        /// <summary>
        /// Gets the path to the CDN. If the _debugCdnUrl is not null that will be the path
        /// </summary>
        public static string InfragisticsCdnPath {
            get {
                // HTTPS requests get the SSL base; with no HttpContext the plain base is used.
                string path = HttpContext.Current != null && HttpContext.Current.Request.IsSecureConnection ? _cdnPathSSL : _cdnPath;

                // A debug URL replaces the whole base, with a trailing slash added unless it
                // already ends in "/" or "\". For example, "mirror" becomes "mirror/".
                if (!string.IsNullOrEmpty(_debugCdnUrl)) {
                    path = _debugCdnUrl;
                    if (!path.EndsWith("/") && !path.EndsWith("\\")) {
                        path += "/";
                    }
                }

                return path;
            }
        }

        /// <summary>
        /// Gets the path to the CDN JS dir
        /// </summary>
        public static string InfragisticsCdnJsPath {
            get {
                // Appends the fixed "20161/1000/" segment and then "js" or "jsz". For example, a
                // non-IE6 browser with gzip left at its default gets _cdnPath + "20161/1000/jsz/".
                return InfragisticsCdnPath + "20161/1000/" + (IsIE6 || !_debugCdnUseGZip ? _cdnJs : _cdnJsz) + "/";
            }
        }

        /// <summary>
        /// Gets the path to the CDN styles dir
        /// </summary>
        public static string InfragisticsCdnStylePath {
            get {
                // Has no "1000/" segment and, unlike the JS path, does not vary with IE6 or the
                // gzip flag.
                return InfragisticsCdnPath + "20161/" + _cdnStyles;
            }
        }


        #region JQuery CDN

        /// <summary>
        /// Gets the path to the CDN. If the _debugCdnUrl is not null that will be the path
        /// </summary>
        public static string InfragisticsJQueryCdnPath {
            get {
                // Uses the same debug override as InfragisticsCdnPath, so when _debugCdnUrl is set
                // both roots resolve to the same folder.
                string path = HttpContext.Current != null && HttpContext.Current.Request.IsSecureConnection ? _cdnJQueryPathSSL : _cdnJQueryPath;

                if (!string.IsNullOrEmpty(_debugCdnUrl)) {
                    path = _debugCdnUrl;
                    if (!path.EndsWith("/") && !path.EndsWith("\\")) {
                        path += "/";
                    }
                }

                return path;
            }
        }

        /// <summary>
        /// Gets the path to the CDN JS dir
        /// </summary>
        public static string InfragisticsJQueryCdnJsPath {
            get {
                // Same js/jsz selection as InfragisticsCdnJsPath, built on the jQuery root.
                return InfragisticsJQueryCdnPath + "20161/1000/" + (IsIE6 || !_debugCdnUseGZip ? _cdnJs : _cdnJsz) + "/";
            }
        }

        /// <summary>
        /// Gets the path to the CDN styles dir
        /// </summary>
        public static string InfragisticsJQueryCdnStylePath {
            get {
                // The jQuery style folder comes after "20161/" on the jQuery root.
                return InfragisticsJQueryCdnPath + "20161/" + _cdnJQueryStyles;
            }
        }
        #endregion //JQuery CDN

        #endregion // CDN File Path

        #region IsCdnEnabled
        /// <summary>
        /// Gets whether the app has CDN enabled
        /// </summary>
        /// <param name="page">The page to compute against, if any</param>
        /// <returns>True if the $InfragisticsCdnPath is that path to the CDN; false otherwise</returns>
        public static bool IsCdnEnabled(Page page) {
            
            // Availability is checked before any page or config setting, so when fallback is on
            // and the probe fails, the CDN is off even if the page asks for it.
            if (!IsCdnServerAvailable()) {
                return false;
            }

            if (page != null) {
                // Only a WebScriptManager counts; its InfragisticsCDN.EnableCDN overrides the app
                // setting unless it is NotSet.
                WebScriptManager manager = System.Web.UI.ScriptManager.GetCurrent(page) as WebScriptManager;
                if (manager != null && manager.InfragisticsCDN.EnableCDN != DefaultableBoolean.NotSet) {
                    return manager.InfragisticsCDN.EnableCDN == DefaultableBoolean.True;
                }
            }

            // With no page-level override, the enableCdn value from config decides.
            if (_enableCDN)
                return true;
            //else
            return false;
        }
        #endregion //IsCdnEnabled

        #region IsCdnScriptCombiningEnabled
        /// <summary>
        /// Same page-over-config precedence as IsCdnEnabled, but without the server availability
        /// check.
        /// </summary>
        internal static bool IsCdnScriptCombiningEnabled(Page page) {

            if (page != null) {
                WebScriptManager manager = System.Web.UI.ScriptManager.GetCurrent(page) as WebScriptManager;
                if (manager != null && manager.InfragisticsCDN.EnableCombining != DefaultableBoolean.NotSet) {
                    return manager.InfragisticsCDN.EnableCombining == DefaultableBoolean.True;
                }
            }

            if (_enableCdnScriptCombining)
                return true;
            //else
            return false;
        }
        #endregion //IsCdnScriptCombiningEnabled

        #region IsCdnStyleCombiningEnabled
        /// <summary>
        /// Reads only the per-request config value; there is no page-level override.
        /// </summary>
        internal static bool IsCdnStyleCombiningEnabled() {
            if (_enableCdnStyleCombining)
                return true;
            //else
            return false;
        }
        #endregion //IsCdnStyleCombiningEnabled

        internal static string CombinedCDNScriptName {
            get { return _combinedCDNScriptName; }
        }

        internal static string CombinedJQueryCDNScriptName {
            get { return _combinedJQueryCDNScriptName; }
        }

        internal static string CombinedJQueryCDNCssName {
            get { return _combinedCDNCssName; }
        }

        /// <summary>
        /// Reads the per-request enableCdnFallback value, which is false unless configured.
        /// </summary>
        internal static bool IsCdnFallbackEnabled {
            get { return _enableCdnFallback; }
        }

        #region ResolveJavaScriptPath
        /// <summary>
        /// Precedence is an explicit javaScriptPath, then the CDN JS path when the CDN is enabled,
        /// else an empty string.
        /// </summary>
        internal static string ResolveJavaScriptPath(Page page) {

            if (!String.IsNullOrEmpty(_javaScriptPath)) {
                return _javaScriptPath;
            }

            if (IsCdnEnabled(page)) {
                return InfragisticsCdnJsPath;
            }
            //else
            return String.Empty;
        }

        /// <summary>
        /// Non-client controls use the plain overload; client controls get the jQuery CDN JS path
        /// instead.
        /// </summary>
        internal static string ResolveJavaScriptPath(Page page, bool isClientControl) {
            if (!isClientControl) {
                return ResolveJavaScriptPath(page);
            }

            if (!String.IsNullOrEmpty(_javaScriptPath)) {
                return _javaScriptPath;
            }

            if (IsCdnEnabled(page)) {
                return InfragisticsJQueryCdnJsPath;
            }

            return String.Empty;
        }
        #endregion //ResolveJavaScriptPath

        #region ResolveJQueryStylePath
        /// <summary>
        /// A configured javaScriptPath is returned here too, so styles are then looked up in the
        /// same folder as scripts.
        /// </summary>
        internal static string ResolveJQueryStylePath(Page page) {
            if (!String.IsNullOrEmpty(_javaScriptPath)) {
                return _javaScriptPath;
            }

            if (IsCdnEnabled(page)) {
                return InfragisticsJQueryCdnStylePath;
            }

            return String.Empty;
        }
        #endregion //ResolveJQueryStylePath

        /// <summary>
        /// Returns "" for IE6 and "z" otherwise; unlike the js/jsz choice, it ignores the gzip
        /// debug flag.
        /// </summary>
        internal static string CssFileEndString {
            get {
                return IsIE6 ? "" : "z";
            }
        }

        /// <summary>
        /// When fallback is enabled, probes the CDN once per request and caches the result in Items
        /// under "igCdnAvailable".
        /// </summary>
        internal static bool IsCdnServerAvailable() {

            // With fallback off, no probe is made and the CDN is reported available.
            if (!IsCdnFallbackEnabled) {
                //assume it is available
                return true;
            }

            // Without a context there is no request to cache on, so the CDN is reported
            // unavailable.
            if (HttpContext.Current == null) {
                return false;
            }

            //get the cached availability on the request if we have already computed it
            object isCdnServerAvailableObject = HttpContext.Current.Items["igCdnAvailable"];
            // NotSet means no probe has run yet in this request; True or False is a cached result.
            DefaultableBoolean availability = DefaultableBoolean.NotSet;
            if (isCdnServerAvailableObject != null) {
                availability = (DefaultableBoolean)isCdnServerAvailableObject;
            }

            if (availability != DefaultableBoolean.NotSet) {
                return availability == DefaultableBoolean.True;
            }

            //this is the first time we've hit this for the current page, investigate it
            //assume that since fallback is set we need to ensure we have the correct path

            availability = DefaultableBoolean.True;

            try {

                // Requests one script under InfragisticsCdnJsPath; only 200 and 302 count as
                // available, and HttpWebRequest raises WebException for error statuses such as
                // 404, which is handled below.
                string cdnPath = AppSettings.InfragisticsCdnJsPath + "igAnimation.js";
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(cdnPath);
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();

                if (httpResponse.StatusCode != HttpStatusCode.Found && httpResponse.StatusCode != HttpStatusCode.OK) {
                    availability = DefaultableBoolean.False;
                }
                // Reached only when GetResponse returns without throwing.
                httpResponse.Close();
            }
            catch (ProtocolViolationException) {
                //send false, unless we are trying to debug
                if (_debugCdnShowExceptions) {
                    // Rethrows with the original stack; the cache is not written, so the next call
                    // in this request probes again.
                    throw;
                }
                // The failure is cached below, so later calls in this request return false without
                // another probe.
                availability = DefaultableBoolean.False;
            }
            catch (WebException) {
                //send false, unless we are trying to debug
                if (_debugCdnShowExceptions) {
                    throw;
                }
                availability = DefaultableBoolean.False;
            }
            catch (UriFormatException) {
                //send false, unless we are trying to debug
                if (_debugCdnShowExceptions) {
                    throw;
                }
                availability = DefaultableBoolean.False;
            }

            //cache the result for this request only
            HttpContext.Current.Items["igCdnAvailable"] = availability;

            // Returns the freshly probed result; calls later in the same request return the cached
            // value above.
            return availability == DefaultableBoolean.True;
        }
        #endregion //CDN

        #endregion //Non-Intellisense

        #endregion //Overrides

        #endregion //Properties
    }
}
