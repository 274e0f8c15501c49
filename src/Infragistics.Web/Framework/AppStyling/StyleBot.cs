/*
 * Resolves and registers application-style CSS for one ASP.NET control and builds the CSS class
 * names that control renders. The owning control forwards its lifecycle. HandleOnInit binds the
 * control and its CssBuilder, HandlePreRender marks the point after which the style-set name and
 * folder are cached, HandleInitializeStyles registers stylesheet links, and HandleRender hands
 * rendering to the CssBuilder. Names, paths and image folders are resolved first from the
 * control's own settings, then from a page-level control kept in a static list shared by every
 * instance, then from the AppStylingManager. At design time, HandleInitRender and
 * HandlePostRender2 capture the control's HTML, read the linked stylesheets and inline them so the
 * designer shows styled output.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.ComponentModel;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design.WebControls;
using System.Web.UI.Design;

using System.Collections;
using System.ComponentModel.Design;
/// <summary>
/// Provides, AppStyles support for ASP.NET controls.
/// </summary>
namespace Infragistics.Web.UI.Framework.AppStyling
{
    /// <summary>
    /// StyleBot class.
    /// </summary>
	public class StyleBot
	{
        /// <summary>
        /// Prefix for shared base-role class names; control-specific classes use the provider's
        /// StylePrefix instead.
        /// </summary>
        private const string Prefix = "ig_";
        internal static System.Collections.Hashtable designCssFiles;

        private Control control;
        /// <summary>
        /// Supplies per-control style settings, which are checked before any page-level or manager
        /// values.
        /// </summary>
        private IProvideAppStyling _iProvideAppStyling;
        /// <summary>
        /// Created lazily through StyleRepo and dropped in HandleOnInit when it belongs to a
        /// different page.
        /// </summary>
        private CssBuilder styleRepo;
        /// <summary>
        /// Three states: 0 means not yet computed, 1 means design mode, -1 means runtime.
        /// </summary>
        private int designMode = 0;

        /// <summary>
        /// Set in HandlePreRender and cleared in HandleOnInit; only while it is set are
        /// styleSetName and appStylePathResolved served from cache.
        /// </summary>
        private bool afterPreRender = false;

        /// <summary>
        /// Folder part of the resolved stylesheet URL, ending with '/', cached once PreRender has
        /// run.
        /// </summary>
        private string appStylePathResolved;

        private MemoryStream _stream;
        /// <summary>
        /// Design-time capture: HandleInitRender gives the control a writer over _streamWriter, and
        /// HandlePostRender2 writes the result, with CSS inlined, to _targetWriter.
        /// </summary>
        private StringWriter _streamWriter; 
        private HtmlTextWriter _htmlWriter;
        private HtmlTextWriter _targetWriter; 
        private AppStyleInfo styleInfo;
        /// <summary>
        /// Cached result of StyleSetNameResolved; an empty string stands for the default set.
        /// </summary>
        private string styleSetName;
        private bool compatibilityMode = false;

        /// <summary>
        /// Image folder used when app styling is off, resolved through the page.
        /// </summary>
        private const string ImageDirectoryDefault = "/ig_common/Images/";
        /// <summary>
        /// Subfolder of the style-set folder that holds its images.
        /// </summary>
        private const string ImageSubDirectoryDefault = "images/";
        /// <summary>
        /// Image folder cached by ResolveImageUrl when useCache is true; cleared on every
        /// HandleRender.
        /// </summary>
        private string _imgDirectory;

        /// <summary>
        /// Controls registered through RegisterPageControl. Because the list is static, every
        /// StyleBot sees it, so all access goes through pageControlsLock.
        /// </summary>
        private static ArrayList pageControls;
        private static readonly object pageControlsLock = new object();

        public StyleBot(Control control, IProvideAppStyling iProvideAppStyling)
        {
            this.control = control;
            this._iProvideAppStyling = iProvideAppStyling;
        }


        /// <summary>
        /// Control getter
        /// </summary>
        public Control Control
        {
            get
            {
                return this.control;
            }
        }

        /// <summary>
        /// Gets or sets the compatibility mode.
        /// </summary>
        public bool CompatibilityMode
        {
            get { return this.compatibilityMode; }
            set { this.compatibilityMode = value; }
        }

        /// <summary>
        /// StyleInfo gets the set of application style options.
        /// </summary>
        public AppStyleInfo StyleInfo
        {
            get
            {
                // Fetched once from the provider and kept until ResetAppStyleInfo clears it.
                if (this.styleInfo == null)
                {
                    this.styleInfo = this._iProvideAppStyling.AppStyleInfo;
                }
                return this.styleInfo;
            }
        }

        // Reset StyleInfo property
        public void ResetAppStyleInfo()
        {
            this.styleInfo = null;
        }

        /// <summary>
        /// AppStylingManager getter
        /// </summary>
        public AppStylingManager AppStylingManager
        {
            get
            {
                // Runs on every access in design mode; at runtime the manager is returned
                // unchanged.
                if (this.IsDesignMode)
                {
                    // Handle copy-paste of control
                    StyleRepo.Asm.EnsureInitialized(this.Control);
                }
                return (StyleRepo.Asm);
            }
        }

        internal CssBuilder StyleRepo
        {
            get
            {
                if (this.styleRepo == null)
                {
                    // The builder is chosen by control and design mode, then reused until
                    // HandleOnInit finds it tied to another page.
                    this.styleRepo = CssBuilder.GetCssBuilder(this.control, this.IsDesignMode);
                }
                return (this.styleRepo);
            }
        }

        public virtual bool IsDesignMode
        {
            get
            {
                // A -1 result is recomputed on every call, so a control that later gets a
                // design-time Site switches to design mode. Once the value is 1 it stays. With no
                // control the value stays 0, which reads as false.
                if (this.designMode == -1 || this.designMode == 0)
                {
                    if (this.control != null)
                    {
                        this.designMode = (this.control.Site != null && this.control.Site.DesignMode) || (this.control.Page != null && this.control.Page.Site != null && this.control.Page.Site.DesignMode) ? 1 : -1;
                    }
                }
                return (this.designMode > 0);
            }
        }
        /// <summary>
        /// Rebinds to the given control, drops a builder tied to a different page, initializes the
        /// builder and resets the per-request caches. A null control leaves everything unchanged.
        /// </summary>
        public virtual void HandleOnInit(System.Web.UI.WebControls.WebControl control)
        {

            if (control == null)
                return;

            this.control = control;
            if (this.styleRepo != null && !this.styleRepo.IsPageCorrect(control.Page))
            {
                this.styleRepo = null;
            }
            this.StyleRepo.OnInit(control);
            // Passes whether the control's type implements IIgStyling.
            this.StyleRepo.ForceIgStyleCreation(typeof (IIgStyling).IsAssignableFrom(control.GetType()));
            if (this.IsDesignMode)
            {
                // AddControl is found by reflection, so a manager type without it is skipped
                // without error.
                MethodInfo miAddControl = this.AppStylingManager.GetType().GetMethod("AddControl"); 
                if (miAddControl != null)
                    miAddControl.Invoke(this.AppStylingManager, new object[] { this._iProvideAppStyling });
            }
            // Clearing these caches makes names and paths resolve afresh for each request until
            // PreRender.
            this.afterPreRender = false;
            this.appStylePathResolved = null;
            this.styleSetName = null;
        }

        public virtual void HandlePreRender()
        {
            // From here on, StyleSetNameResolved and GetAppStylePath cache their results.
            this.afterPreRender = true;

            if (this.StyleRepo != null)
            {
                this.StyleRepo.OnPreRender(this.control);
            }
        }

        public virtual void HandleInitializeStyles()
        {
            this.styleSetName = null;
            // EnableAppStylingResolved returns true unless overridden, so by default only a null
            // builder stops registration.
            if (this.StyleRepo == null || !this.EnableAppStylingResolved)
                return;

            if (this.control.Page != null)
            {
                this.RegisterCssLinkFiles();
            }
        }

        /// <summary>
        /// Registers the control's stylesheet, then any extra sheets from derived types, then
        /// ig_shared.css from the same folder, in that order. Automatic link creation is never
        /// requested for the shared sheet.
        /// </summary>
        public virtual void RegisterCssLinkFiles()
        {
            if (!this.AppStylingManager.EnableAppStyling)
                return;

            string appStyleSheetPath = this.FullStyleSheetPath;

            // Controls implementing IAppStylingPriority pass false, which leaves automatic link
            // creation off for the main sheet.
            bool autoCreateCssLinks = !(this.control is IAppStylingPriority);
            this.StyleRepo.AddCssLink(appStyleSheetPath, autoCreateCssLinks);

            RegisterExtraCssLinkFiles();

            string sheetName = System.IO.Path.GetFileName(appStyleSheetPath);
            // E.g. /styles/Default/ig_button.css becomes /styles/Default/ig_shared.css.
            appStyleSheetPath = appStyleSheetPath.Replace(sheetName, "ig_shared.css");
            this.StyleRepo.AddCssLink(appStyleSheetPath, false);
        }

        /// <summary>
        /// Override to register extra css files from the derived component.
        /// </summary>
        protected virtual void RegisterExtraCssLinkFiles()
        {
        }

        public virtual void HandleRender(HtmlTextWriter htmlWriter)
        {
            // Drops the cached image folder so each render resolves it again.
            this._imgDirectory = null;
            if (this.StyleRepo != null)
            {
                this.StyleRepo.OnRender(this.control, htmlWriter);
            }
        }

        public string GetStyleClassString(string style)
        {
            return GetStyleClassString(style, null);
        }
        /// <summary>
        /// With no shared style, returns StylePrefix + set + local. With no local style, returns
        /// ig_ + set + shared. Otherwise it returns both, shared first, separated by a space. E.g.
        /// prefix igb_, set Office, local Hover and shared Control give "ig_OfficeControl
        /// igb_OfficeHover"; with the default set the names become ig_Control and igb_Hover.
        /// </summary>
        public string GetStyleClassString(string localStyle, string sharedStyle)
        {
            if (sharedStyle == null || sharedStyle.Length == 0)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", new object[] { this._iProvideAppStyling.StylePrefix, this.StyleSetNameResolved, localStyle });
            }
            if (localStyle == null || localStyle.Length == 0)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", new object[] { Prefix, this.StyleSetNameResolved, sharedStyle });
            }
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2} {3}{4}{5}", new object[] { Prefix, this.StyleSetNameResolved, sharedStyle, this._iProvideAppStyling.StylePrefix, this.StyleSetNameResolved, localStyle });
        }

        /// <summary>
        /// An out-of-range index gives an empty string instead of throwing. The role's base role
        /// name becomes the shared class.
        /// </summary>
        public string GetStyleClassString(int roleIndex)
        {
            RoleInfo[] styles = this.StyleInfo.RoleInfo();
            if (roleIndex < 0 || roleIndex >= styles.Length)
                return string.Empty;
            RoleInfo roleInfo = styles[roleIndex];
            string baseRoleName = StyleInfoCatalog.GetBaseRoleName(roleInfo.BaseRoleName);
            return this.GetStyleClassString(roleInfo.RoleName, baseRoleName);
        }

        /// <summary>
        /// customCssClass must not be null; a space separates the two parts only when both are
        /// non-empty.
        /// </summary>
        public string GetStyleClassString(int roleIndex, string customCssClass)
        {
            string appStyleClass = string.Empty;
            string appStyleSeperator = string.Empty;
            appStyleClass = this.GetStyleClassString(roleIndex);
            if (appStyleClass.Length > 0 && customCssClass.Length > 0)
            {
                appStyleSeperator = " ";
            }
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", appStyleClass, appStyleSeperator, customCssClass);
        }

        /// <summary>
        /// In design mode only, returns a writer that buffers the control's HTML in memory and
        /// keeps the real writer for HandlePostRender2. At runtime the target writer is passed
        /// through unchanged.
        /// </summary>
        public virtual HtmlTextWriter HandleInitRender(HtmlTextWriter targetWriter)
        {
            if (this.control == null || !this.IsDesignMode)
                return targetWriter;

            this._targetWriter = targetWriter;
            this._streamWriter = new StringWriter(CultureInfo.InvariantCulture);
            this._htmlWriter = new DesignTimeHtmlTextWriter(_streamWriter);
            
            return this._htmlWriter; 
        }

        /// <summary>
        /// Must follow HandleInitRender in the same render pass, because it uses the writers
        /// created there. Each registered CSS link is read over HTTP with default credentials or
        /// from the file system. Relative url() paths in each sheet are rebased to that sheet's
        /// folder, the sheets are joined, and the result is inlined into the captured HTML before
        /// it goes to the original writer.
        /// </summary>
        public void HandlePostRender2()
        {
            if (this.control == null || !this.IsDesignMode)
                return;
           
            _htmlWriter.Flush(); 
            _streamWriter.Flush();

            string html = _streamWriter.ToString();

            System.Net.WebClient client = new System.Net.WebClient();
            client.Credentials = System.Net.CredentialCache.DefaultCredentials; 
            string styleHtml = "";
            foreach (string cssPath in this.StyleRepo.CssLinks)
            {
                System.IO.Stream s = null;    
                // Links starting with http in any case, including https, are downloaded; anything
                // else is opened as a local file. A sheet that cannot be opened contributes an
                // empty string.
                if (cssPath.ToLower().StartsWith("http"))
                {
                    try
                    {
                        s = client.OpenRead(cssPath);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        s = new System.IO.FileStream(cssPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    }
                    catch
                    {
                    }
                }
                string strData = "";
                if (s != null)
                {
                    System.IO.StreamReader streamReader = new System.IO.StreamReader(s);
                    strData = streamReader.ReadToEnd();
                    streamReader.Close();
                }

                string cssName = System.IO.Path.GetFileName(cssPath);
                string basePath = cssPath.Replace(cssName, "");
                styleHtml += ReplaceImagePath(strData, basePath);
            }

            // now include css in html
            html = IncludeCssInDesignHtml(html, styleHtml);

            // Write the html back on target writer
            _targetWriter.Write(html); 
            

            _htmlWriter.Close();
            _streamWriter.Close(); 
        }


        /// <summary>
        /// For most markup, puts all the CSS in a style element right after the first tag's closing
        /// '&gt;'. When the first tag is an input or textarea longer than 15 characters, the rules
        /// for each class on that tag are copied into its style attribute instead of adding a child
        /// element.
        /// </summary>
        private string IncludeCssInDesignHtml(String html, String styleHtml)
        {
            // move CSS from class names to style
            int tagIndex = html.IndexOf('>');
            int tagStart = html.IndexOf('<');

            // The letter checks match tags starting with "inp", or with "tex" followed by 'a' as
            // the fifth letter, which covers input and textarea.
            if (tagStart < 0 || tagIndex <= tagStart + 15 ||
                !((html[tagStart + 1] == 'i' && html[tagStart + 2] == 'n' && html[tagStart + 3] == 'p') ||
                (html[tagStart + 1] == 't' && html[tagStart + 2] == 'e' && html[tagStart + 3] == 'x' && html[tagStart + 5] == 'a')))
            {
                styleHtml = "<style type='text/css'>" + styleHtml + "</style>";
                return html.Insert(tagIndex + 1, styleHtml);
            }

            String[] classList = null;
            // Reads the quote character after class= and takes the text up to the matching quote,
            // split on spaces. A tag without a class attribute is returned with no CSS added.
            int classesIndex = html.IndexOf(" class=", tagStart + 4);
            char classInValue = '"';
            if (classesIndex > tagStart && classesIndex < tagIndex)
            {
                classInValue = html[classesIndex + 7];
                int classEndIndex = html.IndexOf(classInValue, classesIndex + 8);
                if (classEndIndex > 0 && classEndIndex < tagIndex)
                {
                    classList = html.Substring(classesIndex + 8, classEndIndex - classesIndex - 8).Split(' ');
                }
            }
            if (classList == null)
                return html;

            // Points just past the opening quote of an existing style attribute. If none lies
            // inside the tag, an empty style="" is inserted before class=, and classesIndex + 8
            // falls between its quotes.
            int cssIndex = html.IndexOf(" style=" + classInValue, tagStart + 4) + 8;
            if (cssIndex < tagStart + 8 || cssIndex > tagIndex - 2)
            {
                html = html.Insert(classesIndex, " style=\"\"");
                cssIndex = classesIndex + 8;
            }
            string cssText = String.Empty;
            for (int i = 0; i < classList.Length; i++)
            {
                string cssClass = "." + classList[i].Trim();
                classesIndex = 0;
                // For each class, the scan resumes one character past each .name match and skips
                // the match when the character there is a letter, digit or underscore. So ".btn {"
                // is taken while ".btnHover" is not.
                while ((classesIndex = styleHtml.IndexOf(cssClass, classesIndex)) >= 0)
                {
                    classesIndex += cssClass.Length + 1;
                    if (char.IsLetterOrDigit(styleHtml[classesIndex]) || styleHtml[classesIndex] == '_')
                        continue;
                    int brInd1 = styleHtml.IndexOf('{', classesIndex);
                    if (brInd1 < classesIndex) continue;
                    int brInd2 = styleHtml.IndexOf('}', classesIndex);
                    // The first '}' after the match closes the body, and bodies shorter than four
                    // characters are skipped.
                    if (brInd2 < brInd1 + 5) continue;
                    String cssNew = styleHtml.Substring(brInd1 + 1, brInd2 - brInd1 - 1);
                    cssNew = cssNew.Replace("\n", "").Replace("\t", "").Replace("\r", "");
                    cssText += cssNew;
                }
            }

            if (cssText.Length > 0)
            {
                // Collected declarations go at the start of the style value, ahead of any existing
                // inline declarations.
                html = html.Insert(cssIndex, cssText);
            }
            return html;
        }

        /// <summary>
        /// Prefixes cssPath to relative url() targets. A target changes only when url( starts after
        /// position 6, the text up to ')' contains no ':', and the target does not start with '/'.
        /// E.g. url(images/a.gif) with /styles/Default/ becomes url(/styles/Default/images/a.gif),
        /// while url(/x.gif) stays as it is.
        /// </summary>
        private string ReplaceImagePath(string css, string cssPath)
        {
            string strData = css;
            int i = strData.IndexOf("url(");
            while (i != -1)
            {
                // Starting j five past the match means a url( at position 6 or earlier is passed
                // over without inspection.
                int j = i + 5;
                if (i > 6)
                {
                    j = strData.IndexOf(")", i);
                    if (j > i && strData.IndexOf(":", i, j - i) < 0 && strData[i + 4] != '/')
                    {
                        strData = strData.Insert(i + 4, cssPath);
                    }
                }
                i = strData.IndexOf("url(", j);
            }
            return strData;
        }


		/// <summary>
        /// This property pretends to compute if the application styling is supposed to be applied. So the control won't set the stlysheet if not neccessary to avoid unnecessary http requests. 
        /// </summary>
        public virtual bool EnableAppStylingResolved
        {
            get
            {
                return (true);
            }
        }
		

        /// <summary>
        /// Resolves in order: the provider's StyleSetName, then the page control's, then the
        /// manager's. "default" in any case maps to an empty string, which means no set segment in
        /// class names. Before PreRender the value is recomputed on each call; afterwards the
        /// stored value is returned.
        /// </summary>
        public virtual string StyleSetNameResolved
        {
            get
            {
                if (afterPreRender && this.styleSetName != null)
                    return this.styleSetName;

                string styleSetName = this._iProvideAppStyling.StyleSetName;
                if (styleSetName != null && styleSetName.Length > 0)
                {
                    if (styleSetName.ToLower(CultureInfo.InvariantCulture).Equals("default"))
                    {
                        styleSetName = string.Empty;
                    }
                    this.styleSetName = styleSetName;
                    return styleSetName;
                }

                IProvideAppStyling pageControl = GetPageControl(this.control);
                if (pageControl != null)
                {
                    styleSetName = pageControl.StyleSetName;

                    // Assumes the page control's StyleSetName is non-null; an empty or default
                    // name here falls through to the manager.
                    if (styleSetName.ToLower(CultureInfo.InvariantCulture).Equals("default"))
                    {
                        styleSetName = string.Empty;
                    }

                    this.styleSetName = styleSetName;
                    if (styleSetName.Length > 0)
                        return styleSetName;
                }

                if (this.StyleRepo != null)
                    this.styleSetName = this.AppStylingManager.StyleSetName;
                else
                    this.styleSetName = string.Empty;

                return this.styleSetName;
            }
        }

        /// <summary>
        /// Same precedence as StyleSetNameResolved but with no caching; returns an empty string
        /// when no source sets a path.
        /// </summary>
        public string StyleSetPathResolved
        {
            get
            {
                IProvideAppStyling actualControl = this._iProvideAppStyling;
                if (actualControl != null && actualControl.StyleSetPath != null && actualControl.StyleSetPath.Length > 0)
                {
                    return actualControl.StyleSetPath;
                }

                IProvideAppStyling pageControl = GetPageControl(this.control);
                if (pageControl != null)
                {
                    string styleSetPath = pageControl.StyleSetPath;

                    if (styleSetPath.Length > 0)
                        return styleSetPath;
                }

                if (this.StyleRepo != null && this.AppStylingManager.StyleSetPath != null && this.AppStylingManager.StyleSetPath.Length > 0)
                {
                    return this.AppStylingManager.StyleSetPath;
                }

                return string.Empty;
            }
        }

        string AppStylePathResolved
        {
            get
            {
                return this.GetAppStylePath(false);
            }
        }

        public string FullStyleSheetPath
        {
            get
            {
                return this.GetAppStylePath(true);
            }
        }

        /// <summary>
        /// When css is true, returns the full stylesheet URL; when false, the folder URL ending in
        /// '/'. A StyleSetPath ending in .css is used directly. Otherwise the URL is built as base
        /// path + set name (Default when empty) + '/' + StyleSheetFileName and then resolved by the
        /// manager. The folder is cached in appStylePathResolved once PreRender has run.
        /// </summary>
        private string GetAppStylePath(bool css)
        {
            if (!css && this.appStylePathResolved != null)
                return this.appStylePathResolved;

            IProvideAppStyling actualControl = this._iProvideAppStyling;
            if (actualControl == null)
                return null;

            string path = actualControl.StyleSetPath;
            int dirSetPos;
            if (path != null && path.EndsWith(".css"))
            {
                // Backslashes become slashes, e.g. styles\custom.css becomes styles/custom.css. A
                // .css path with no slash at all is dropped, and resolution falls through to the
                // set-name route.
                if (path.IndexOf('\\') >= 0)
                    path = path.Replace("\\", "/");
                dirSetPos = path.LastIndexOf('/');
                if (dirSetPos < 0)
                {
                    path = null;
                }
                else
                {
                    if (this.appStylePathResolved == null && this.afterPreRender)
                        this.appStylePathResolved = path.Substring(0, dirSetPos + 1);

                    if (css) return path;

                    if (this.appStylePathResolved != null)
                        return appStylePathResolved;
                    return path.Substring(0, dirSetPos + 1);
                }
            }

            string fileName = actualControl.StyleSheetFileName; 
            // Once the folder is cached, folder + file name gives the sheet without resolving the
            // set again.
            if (appStylePathResolved != null)
            {
                if (!css)
                    return appStylePathResolved;
                else
                    return appStylePathResolved + fileName;
            }

            if (path == null || path.Length == 0)
            {
                IProvideAppStyling pageControl = GetPageControl(this.control);
                if (pageControl != null)
                {
                    path = pageControl.StyleSetPath;
                    // Assumes the page control's StyleSetPath is non-null; an empty value falls
                    // back to the manager's path.
                    if (path.Length == 0)
                        path = AppStylingManager.StyleSetPath;
                }
                else
                    path = AppStylingManager.StyleSetPath;
            }
            if (!path.EndsWith("/"))
                path += "/";

            string set = this.StyleSetNameResolved;
            if (set.Length == 0)
                set = "Default";
            
            // E.g. ~/styles/ with an empty set and ig_button.css gives
            // ~/styles/Default/ig_button.css before the manager resolves it.
            path = this.AppStylingManager.ResolveUrlPath(path + set + "/" + fileName, this.Control);
            path = path.Replace("\\", "/");
            dirSetPos = path.LastIndexOf('/');

            if (this.appStylePathResolved == null && this.afterPreRender)
                this.appStylePathResolved = path.Substring(0, dirSetPos + 1);

            if (css) return path;

            if (this.appStylePathResolved != null)
                return appStylePathResolved;

            return path.Substring(0, dirSetPos + 1);
        }

		/// <summary>
		/// Clears the provider's parsed styles and the cached set name and folder, pushes the new
		/// values to the manager when a builder exists, then asks the designer to redraw.
		/// </summary>
		public void HandleDesignRefresh(bool enableAppStyling, string styleSetName, string styleSetPath)
        {
            IProvideAppStyling actualControl = this._iProvideAppStyling;
            if (actualControl != null)
                actualControl.ParsedStyles = null;
            
            this.styleSetName = null;
            this.appStylePathResolved = null;
            if (this.StyleRepo != null)
            {
                this.AppStylingManager.EnableAppStyling = enableAppStyling;
                this.AppStylingManager.StyleSetName = styleSetName;
                this.AppStylingManager.StyleSetPath = styleSetPath;
            }
            this.RefreshDesignTimeControl();
        }
        /// <summary>
        /// Uses the control's site, or the page's site when the control has none, to find its
        /// ControlDesigner. With no site or no designer, nothing happens.
        /// </summary>
        public void RefreshDesignTimeControl()
        {
            ISite site = GetSite(this.control);
            if (site == null)
                return;
            IDesignerHost designerHost = site.GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (designerHost != null)
            {
                ControlDesigner controlDesigner = designerHost.GetDesigner(this.Control) as ControlDesigner;
                if (controlDesigner != null)
                {
                    controlDesigner.UpdateDesignTimeHtml();
                }
            }
        }

        /// <summary>
        /// In design mode only, loads the design assembly by full name and calls
        /// UpdateAllDesignControls on the static configFileManager of the design-time manager type,
        /// passing the page. A missing type, property value or method ends the call without effect.
        /// Assembly.Load throws if the assembly cannot be found.
        /// </summary>
        public void RefreshDesignTimeControls(Page page)
        {
            if (!this.IsDesignMode)
                return;
            
            Assembly designAssembly = Assembly.Load("Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb");

            Type cfmType = designAssembly != null ? designAssembly.GetType("Infragistics.Web.UI.AppStylingManagerDesign") : null;
            PropertyInfo cfmProperty = cfmType != null ? cfmType.GetProperty("configFileManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic) : null;
            object cfmRef = cfmProperty != null ? cfmProperty.GetValue(null, null) : null;

            if (cfmRef != null)
            {
                System.Reflection.MethodInfo methodInfo = cfmRef.GetType().GetMethod("UpdateAllDesignControls");

                if (methodInfo != null)
                {
                    methodInfo.Invoke(cfmRef, new object[] { page });
                }
            }
        }

        public string ImageDirectoryOverride
        {
            get
            {
                return this.AppStylingManager.ImageDirectoryOverride;
            }
        }

        /// <summary>
        /// Precedence: the provider's ImageDirectory, then the manager's override, then the
        /// style-set folder plus images/, then the fixed default folder. At runtime, paths resolve
        /// through ResolveClientUrl; in design mode, through ResolveUrl. The style-set route skips
        /// page resolution, e.g. /styles/Default/ gives /styles/Default/images/.
        /// </summary>
        public string ImageDirectoryResolved()
        {
            IProvideAppStyling actualControl = this._iProvideAppStyling;
            Page page = this.control.Page;

            
            if (actualControl != null && actualControl.ImageDirectory != null && actualControl.ImageDirectory.Length > 0)
            {
                if (!this.IsDesignMode)
                    return page.ResolveClientUrl(actualControl.ImageDirectory);
                else
                    return page.ResolveUrl(actualControl.ImageDirectory);
            }
            
            if (this.ImageDirectoryOverride != null && this.ImageDirectoryOverride.Length > 0)
            {
                if (!this.IsDesignMode)
                    return page.ResolveClientUrl(this.ImageDirectoryOverride);
                else
                    return page.ResolveUrl(this.ImageDirectoryOverride);
            }
            
            
            if (this.EnableAppStylingResolved)
            {
                return this.GetAppStylePath(false) + StyleBot.ImageSubDirectoryDefault;
            }
            else
            {
                if (!this.IsDesignMode)
                    return page.ResolveClientUrl(StyleBot.ImageDirectoryDefault);
                else
                    return page.ResolveUrl(StyleBot.ImageDirectoryDefault);
            }
        }

		public string ResolveImageUrl(string imageUrl)
        {
            return ResolveImageUrl(imageUrl, false);
        }

        /// <summary>
        /// Null or empty input is returned unchanged. URLs that are rooted, start with '.' or '\'
        /// or contain ':' go to the manager's resolver. Bare names get the image folder in front
        /// unless they already start with it, e.g. a.gif with /styles/Default/images/ gives
        /// /styles/Default/images/a.gif.
        /// </summary>
        internal string ResolveImageUrl(string imageUrl, bool useCache)
        {
            if (imageUrl == null || imageUrl.Length == 0)
                return imageUrl;
            if (imageUrl.StartsWith("~") ||
                imageUrl.StartsWith("/") ||
                imageUrl.StartsWith("\\") ||
                imageUrl.StartsWith(".") ||
                imageUrl.IndexOf(":") != -1
                )
            {
                return this.AppStylingManager.ResolveUrlPath(imageUrl, this.control);
            }
            string imgPath;
            if (useCache)
            {
                imgPath = this._imgDirectory;
                if (imgPath == null)
                {
                    imgPath = this.ImageDirectoryResolved();
                    // The cached folder drops a leading ~/, so cached and uncached calls can
                    // return different prefixes.
                    if (imgPath.StartsWith("~/"))
                        imgPath = imgPath.Substring(2);

                    this._imgDirectory = imgPath;
                }
            }
            else
            {
                imgPath = this.ImageDirectoryResolved();
            }
            if (imageUrl.StartsWith(imgPath))
                return imageUrl;

            return imgPath + imageUrl;
        }

		/// <summary>
		/// Walks url( occurrences from the end backwards, so an edit never shifts a position still
		/// to be visited. Each target not already starting with cssPath is rewritten. With app
		/// styling on, ./images/ paths and bare names starting with a letter or underscore (and
		/// without ':') get the style-set folder; other targets go through ResolveImageUrl. Double
		/// quotes then become single quotes.
		/// </summary>
		string FixImageUrl(string css, string cssPath)
        {
            int i = css.Length;
            // A match at index 0 ends the loop without being processed.
            while ((i = css.LastIndexOf("url(", i - 4)) > 0)
            {
                int j = css.IndexOf(')', i + 4);
                if (j >= i + 2)
                {
                    // Spaces and quotes are trimmed, e.g. url( './images/a.gif' ) yields
                    // ./images/a.gif, which then becomes images/a.gif under the style-set folder.
                    string imgPath = css.Substring(i + 4, j - i - 4).Trim(' ', '\'', '"');
                    if (!imgPath.StartsWith(cssPath))
                    {
                        bool resolve = false;
                        if (this.EnableAppStylingResolved)
                        {
                            if (imgPath.IndexOf("./images/") == 0)
                            {
                                imgPath = imgPath.Substring(2);
                                resolve = true;
                            }
                            else if (imgPath[0] == '_' || (char.IsLetter(imgPath[0]) && imgPath.IndexOf(':') < 0))
                            {
                                resolve = true;
                            }
                        }
                        if (resolve)
                        {
                            imgPath = this.GetAppStylePath(false) + imgPath;
                        }
                        else
                        {
                            imgPath = this.ResolveImageUrl(imgPath);
                        }
                        // The rewritten target replaces everything between "url(" and ')', so the
                        // original quotes are dropped.
                        css = css.Substring(0, i + 4) + imgPath + css.Substring(j);
                    }
                }
            }
            return css.Replace('"', '\'');
        }

        /// <summary>
        /// Returns the runtime builder's manager, or null when there is no runtime builder.
        /// </summary>
        internal static AppStylingManager GetRuntimeAppStylingManager()
        {
            CssBuilder rtRepo = CssBuilder.GetRuntimeCssBuilder();
            if (rtRepo != null)
            {
                return rtRepo.Asm;
            }
            return null;
        }

        /// <summary>
        /// Exceptions from reading Page are swallowed, so the result is the control's own site, the
        /// page's site, or null.
        /// </summary>
        private ISite GetSite(Control control)
        {
            if (control == null)
                return null;
            ISite site = control.Site;           
            try
            {
                if (site == null && control.Page != null)
                    site = control.Page.Site;
            }
            catch { } 
            return site;
        }

        /// <summary>
        /// Returns the first registered control on the same page, cast to IProvideAppStyling. It
        /// returns null when nothing is registered, when the control has no page, or when the match
        /// does not implement the interface.
        /// </summary>
        private IProvideAppStyling GetPageControl(Control control)
        {
            if (pageControls == null || control.Page == null)
                return null;

            lock (pageControlsLock)
            {
                foreach (Control pageControl in pageControls)
                {
                    if (pageControl.Page == control.Page)
                        return pageControl as IProvideAppStyling;
                }
            }
            return null;
        }

        /// <summary>
        /// Each registration adds one list entry and one Unload handler that removes an entry when
        /// the control unloads, so the static list does not keep controls of finished pages.
        /// </summary>
        public void RegisterPageControl(WebControl control)
        {
            lock (pageControlsLock)
            {
                if (pageControls == null)
                    pageControls = new ArrayList();
                pageControls.Add(control);
            }
            control.Unload += new EventHandler(OnPageControlUnload);
        }

        /// <summary>
        /// Detaches itself, then removes the control under the same lock that readers use.
        /// </summary>
        private static void OnPageControlUnload(object sender, EventArgs e)
        {
            ((Control)sender).Unload -= new EventHandler(OnPageControlUnload);
            lock (pageControlsLock)
            {
                pageControls.Remove(sender);
            }
        }

        /// <summary>
        /// Appends the app-styling class for the role index to the trimmed custom class. A negative
        /// index or an empty role class returns the custom class alone. E.g. "my " with ig_Control
        /// gives "my ig_Control". cssClass must not be null.
        /// </summary>
        internal string GetCssClassAttribute(string cssClass, int appStylingIndex)
        {
            cssClass = cssClass.Trim();
            if (appStylingIndex < 0)
                return cssClass;
            string appStylingClass = GetStyleClassString(appStylingIndex).Trim();
            if (appStylingClass.Length == 0)
                return cssClass;
            if (cssClass.Length == 0)
                return appStylingClass;

            return cssClass + " " + appStylingClass;
        }
    }
}
