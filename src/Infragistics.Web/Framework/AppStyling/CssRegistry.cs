using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.Framework.AppStyling {
	
    /// <summary>
    /// Provides an internal CSS registry that is used to programmatically build and register
    /// dynamic CSS classes.  Also provides a way for a control to register its styles with AppStylingManager.
    /// </summary>
    public class CssRegistry {

        /// <summary>
        /// The handler's string form is appended, so each session keeps one registry per handler.
        /// </summary>
        private const string CssRegistryKey = "IG_APP_STYLING_CSS_REGISTRY";

        /// <summary>
        /// The storage mechanism for the registry.  This is the entire set of CSS 
        /// classes that have been registered in the page.  It is stored in session for
        /// the duration of the page.
        /// </summary>
        private List<Triplet> _registry;

        /// <summary>
        /// The storage mechanism for remembering CSS classes that have been added to the page
        /// over the life of the postback.  This is used to build the STYLE block that 
        /// is included at the bottom of the page.
        /// </summary>
        private List<Triplet> _churn;

        /// <summary>
        /// List of temporary ids that we've generated so far.  This helps us to avoid duplicate ids.
        /// </summary>
        private Hashtable _uniqueIds = new Hashtable();

        public CssRegistry() {
        }

        #region Description Helpers

        /// <summary>
        /// Descriptor layout: First is the class name, Second is the selector format, Third is the
        /// rules text.
        /// </summary>
        private string GetCssName(Triplet desc) {
            return desc.First as string;
        }

        private void SetCssName(Triplet desc, string name) {
            desc.First = name;
        }

        private string GetCssSelector(Triplet desc) {
            return desc.Second as string;
        }

        private void SetCssSelector(Triplet desc, string selector) {
            desc.Second = selector;
        }

        private string GetCssRules(Triplet desc) {
            return desc.Third as string;
        }

        private void SetCssRules(Triplet desc, string rules) {
            desc.Third = rules;
        }

        #endregion

        #region Collections

        private List<Triplet> Registry {
            get {
                if (_registry == null) {
                    // Restoring from session keeps generated class names stable across postbacks.
                    if (HttpContext.Current != null && HttpContext.Current.Session != null) {
                        // Wake up the registry from session if it already exists
                        // This allows us to preserve class names across postbacks
                        _registry = HttpContext.Current.Session[CssRegistryKey + HttpContext.Current.Handler] as List<Triplet>;
                    }
                    if (_registry == null) {
                        _registry = new List<Triplet>();
                        if (HttpContext.Current != null && HttpContext.Current.Session != null) {
                            HttpContext.Current.Session[CssRegistryKey + HttpContext.Current.Handler] = _registry;
                        }
                    } else {
                        // A restored registry survives only AJAX or async postbacks. On a full
                        // request it is cleared, so every class is registered and emitted again.
                        if (!AppSettings.IsAjaxPostBack) {
                            if (HttpContext.Current != null && HttpContext.Current.Handler is Page) {
                                ScriptManager mgr = ScriptManager.GetCurrent((Page)HttpContext.Current.Handler);
                                if (mgr == null || !mgr.IsInAsyncPostBack) {
                                    _registry.Clear();
                                }
                            } else {
                                // Ajax page methods will wipe out the registry
                                _registry.Clear();
                            }
                        }
                    }
                }
                return _registry;
            }
        }

        /// <summary>
        /// Churn belongs to this instance only. It holds just what was added in this request and
        /// feeds the style block.
        /// </summary>
        private List<Triplet> Churn {
            get {
                if (_churn == null) {
                    _churn = new List<Triplet>();
                }
                return _churn;
            }
        }

        #endregion

        #region Unique IDs

        /// <summary>
        /// Starts at the hash of the key and walks upward to the next unused value, wrapping from
        /// Int32.MaxValue to Int32.MinValue. Ids are formatted as lowercase hex, so a hash of 255
        /// gives "igff" and -1 gives "igffffffff". Within one instance, the same rules registered
        /// twice get different names. A fresh instance on the next request starts again from the
        /// hash, so names repeat across postbacks.
        /// </summary>
        private string GetUniqueID(object key) {
            int id = key.GetHashCode();
            while (_uniqueIds[id] != null) {
                if (id == Int32.MaxValue) {
                    id = Int32.MinValue;
                } else {
                    id++;
                }
            }
            _uniqueIds[id] = true;
            return String.Format("ig{0:x}", id);
        }

        #endregion

        #region Styles

        private void Add(Triplet desc) {
            Add(desc, false);
        }

        /// <summary>
        /// Add a style class to the registry.  If the class already exists, it will
        /// ignore it since the class has been previously added.
        /// </summary>
        private void Add(Triplet desc, bool forceChurn) {
            // Existence is checked by class name only, so re-adding a known name never updates its
            // rules. forceChurn emits an already known class again in this request's style block.
            bool exists = this.Exists(this.GetCssName(desc));
            if (!exists) {
                this.Registry.Add(desc);
            }
            if (!exists || forceChurn) {

                this.Churn.Add(desc);
            }
        }

        /// <summary>
        /// Adds a style class to the registry.  If the class already exists, we'll skip it.
        /// </summary>
        /// <returns>A uniquely generated CSS name for the newly registered class</returns>
        public string Add(Style style, string selector, Page page) {

            return this.Add(GetStyleRules(style, page), selector);
        }

        /// <summary>
        /// A null style gives empty rules. Otherwise each attribute is written as "key:value;", for
        /// example "color:red;width:10px;".
        /// </summary>
        private string GetStyleRules(Style style, Page page) {
            if (style == null) {
                return String.Empty;
            }

            StringBuilder sb = new StringBuilder();
            CssStyleCollection css = style.GetStyleAttributes(page);
            if (css != null && css.Keys != null) {
                foreach (string key in css.Keys) {
                    sb.Append(key);
                    sb.Append(":");
                    sb.Append(css[key]);
                    sb.Append(";");
                }
            }
            return sb.ToString();
        }

        public void Add(Style style, string cssClass, string selector, Page page) {
            Triplet desc = new Triplet();
            this.SetCssName(desc, cssClass);
            this.SetCssRules(desc, GetStyleRules(style, page));
            // The selector is a String.Format pattern in which {0} becomes the class name. The
            // default ".{0}" targets the class itself. Literal braces must be doubled.
            this.SetCssSelector(desc, String.IsNullOrEmpty(selector) ? ".{0}" : selector);
            this.Add(desc);
        }

        public String Add(string rules, string selector) {
            return Add(rules, selector, false);
        }

        /// <summary>
        /// Register an internally generated css class.  Example rules are "display:none" or
        /// "font-size:10px; font-variant:italics;"
        /// </summary>
        /// 
        /// <param name="rules">The rules to be whiped on the element that uses this CSS class</param>
        /// <param name="selector">The selector that will be used to target element(s) that should use this CSS class</param>
        /// <returns>A uniquely generated CSS name for the newly registered class</returns>
        public String Add(string rules, string selector, bool forceChurn) {
            string cssClass = GetUniqueID(rules);
            Triplet desc = new Triplet();
            this.SetCssName(desc, cssClass);
            this.SetCssRules(desc, rules);
            this.SetCssSelector(desc, String.IsNullOrEmpty(selector) ? ".{0}" : selector);
            this.Add(desc, forceChurn);
            return cssClass;
        }

        /// <summary>
        /// Register a user-specified class
        /// </summary>
        public void Add(string rules, string cssClass, string selector) {
            Triplet desc = new Triplet();
            this.SetCssName(desc, cssClass);
            this.SetCssRules(desc, rules);
            this.SetCssSelector(desc, String.IsNullOrEmpty(selector) ? ".{0}" : selector);
            this.Add(desc);
        }

        #endregion

        #region STYLE block

        internal string igStyleId { 
            get { 
                return "igStyles"; 
            } 
        }

        public string GetStyleBlock(Page page, bool includeTags) {
            return GetStyleBlock(page, includeTags, false);
        }
        public string GetStyleBlock(Page page, bool includeTags, bool forceStyleBlock) {

            // Reads the field so an empty registry does not create the list. With nothing added,
            // the result is empty unless forced, in which case only the tags are emitted.
            if (this._churn == null || this.Churn.Count == 0) {
                if (!forceStyleBlock) { 
                    return String.Empty;
                }
            }

            StringBuilder sb = new StringBuilder();
            if (includeTags) {

                sb.AppendLine(String.Format("<style{0} type=\"text/css\">", " id=\""+igStyleId+"\""));
            }
            for (int i = 0; i < this.Churn.Count; i++) {
                Triplet desc = this.Churn[i];
                if (desc != null) {
                    // Selector ".{0} td" with name "igff" and rules "color:red;" writes ".igff
                    // td{color:red;}".
                    sb.Append(String.Format(this.GetCssSelector(desc), this.GetCssName(desc)));
                    sb.Append("{");
                    if (this.GetCssRules(desc) != null) {
                        sb.Append(this.GetCssRules(desc));
                    }
                    sb.AppendLine("}");
                }
            }
            if (includeTags) {
                sb.AppendLine("</style>");
            }
            return sb.ToString();
        }
        #endregion

        #region Private Helpers

        /// <summary>
        /// Linear scan by name over the session registry. Reading Registry here may load it from
        /// session or clear it.
        /// </summary>
        private bool Exists(string id) {
            foreach (Triplet desc in this.Registry) {
                if (this.GetCssName(desc) == id) {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
