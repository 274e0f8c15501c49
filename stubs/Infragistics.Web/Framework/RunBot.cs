// Stand-in (stubs/Infragistics.Web): the run-time helper every 063 control hands its work to
// (RunBot), written from the calls 063's controls, renderers and bots make. It keeps the control's
// properties and client state, loads the posted client state, renders through the control's
// renderer and instantiates templates. 063's client scripts are not in the tree: every control is
// handed the framework's core script, which the stand-in Scripts/ControlMain.js serves (embedded
// under the core script's resource name); references to other scripts, which the assembly does not
// hold, are not handed to the ScriptManager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework.AppStyling;

[assembly: WebResource(Infragistics.Web.UI.Framework.RunBot.CoreScriptName, "text/javascript")]

namespace Infragistics.Web.UI.Framework
{
    public class RunBot : UIObject, IProvideAppStyling
    {
        /// <summary>
        /// Name of the attribute that carries the client data of an element ("name:value;...").
        /// </summary>
        private const string XAttributeName = "data-ig";

        private static System.Web.Script.Serialization.JavaScriptSerializer _javaScriptSerializer;

        /// <summary>The serializer of the client state and client values.</summary>
        public static System.Web.Script.Serialization.JavaScriptSerializer JavaScriptSerializer
        {
            get
            {
                if (_javaScriptSerializer == null)
                    _javaScriptSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                return _javaScriptSerializer;
            }
        }

        /// <summary>Whether the control's state is tracked (its view state is being recorded).</summary>
        internal new bool IsTrackingViewState
        {
            get { return base.IsTrackingViewState; }
        }

        /// <summary>The attribute that carries the client data of an element.</summary>
        public string XAttribute
        {
            get { return XAttributeName; }
        }

        private readonly IControlMain _controlMain;
        private StyleBot _styleBot;
        private ClientEventsBase _clientEvents;
        private List<Pair> _eventList;
        private UserAgent _userAgent;
        private AjaxIndicator _ajaxIndicator;
        private CustomAJAXResponse _customAJAXResponse;
        private bool _clientStateLoaded;
        private bool _transactionsPending;
        private int _xAttributeHash;

        /// <summary>Set by bots that load their client data once, when they have loaded it.</summary>
        protected bool _loadClientDataCalled;

        /// <summary>Set by bots that load their client data themselves: whether it waits for HandleRaisePostDataChangedEvent.</summary>
        protected bool _deferLoadPostDataProcessing;

        /// <summary>The resource name of the framework's core script, which all controls load.</summary>
        internal const string CoreScriptName = FrameworkAssemblyRef.CoreScriptFolder + "." + FrameworkAssemblyRef.ControlMain;

        public RunBot(IControlMain controlMain)
            : base(false)
        {
            _controlMain = controlMain;
            this.ControlMain = controlMain as WebControl;
        }

        #region Owner

        protected IControlMain IControlMain
        {
            get { return _controlMain; }
        }

        public WebControl Control
        {
            get { return _controlMain as WebControl; }
        }

        protected override int PropCount
        {
            get { return 1; }
        }

        public bool DesignMode
        {
            get
            {
                WebControl control = this.Control;
                if (control != null && control.Site != null && control.Site.DesignMode)
                    return true;
                return HttpContext.Current == null;
            }
        }

        public bool IsCallback
        {
            get
            {
                Page page = this.Control == null ? null : this.Control.Page;
                return page != null && page.IsCallback;
            }
        }

        public UserAgent UserAgent
        {
            get
            {
                if (_userAgent == null)
                    _userAgent = new UserAgent();
                return _userAgent;
            }
        }

        public bool ParentEnabled
        {
            get
            {
                // A disabled WebControl anywhere above disables this control too.
                Control parent = this.Control == null ? null : this.Control.Parent;
                while (parent != null)
                {
                    WebControl webParent = parent as WebControl;
                    if (webParent != null && !webParent.Enabled)
                        return false;
                    parent = parent.Parent;
                }
                return true;
            }
        }

        public Unit WidthOfControl
        {
            get { return this.Control == null ? Unit.Empty : this.Control.Width; }
        }

        public Unit HeightOfControl
        {
            get { return this.Control == null ? Unit.Empty : this.Control.Height; }
        }

        #endregion

        #region Events and client events

        public ClientEventsBase ClientEvents
        {
            get { return _clientEvents; }
            set { _clientEvents = value; }
        }

        public bool HasClientEvents
        {
            get { return _clientEvents != null; }
        }

        /// <summary>
        /// Server events found while the posted state was loaded, raised in
        /// HandleRaisePostDataChangedEvent: pairs of an event id and its arguments.
        /// </summary>
        public List<Pair> EventList
        {
            get
            {
                if (_eventList == null)
                    _eventList = new List<Pair>();
                return _eventList;
            }
        }

        public CustomAJAXResponse CustomAJAXResponse
        {
            get
            {
                if (_customAJAXResponse == null)
                    _customAJAXResponse = new CustomAJAXResponse();
                return _customAJAXResponse;
            }
            set { _customAJAXResponse = value; }
        }

        public AjaxIndicator AjaxIndicator
        {
            get
            {
                if (_ajaxIndicator == null)
                    _ajaxIndicator = new AjaxIndicator(this);
                return _ajaxIndicator;
            }
        }

        #endregion

        #region Properties kept for the control

        public virtual string StyleSetName
        {
            get { return this.GetValue("StyleSetName", string.Empty); }
            set { this.SetValue("StyleSetName", value); }
        }

        public virtual string StyleSetPath
        {
            get { return this.GetValue("StyleSetPath", string.Empty); }
            set { this.SetValue("StyleSetPath", value); }
        }

        public virtual bool EnableEmbeddedJavaScript
        {
            get { return this.GetValue("EnableEmbeddedJavaScript", true); }
            set { this.SetValue("EnableEmbeddedJavaScript", value); }
        }

        public string InsecureSubmitTokensAsString
        {
            get { return this.GetValue("InsecureSubmitTokens", string.Empty); }
            set { this.SetValue("InsecureSubmitTokens", value); }
        }

        public string[] InsecureSubmitTokens
        {
            get
            {
                string tokens = this.InsecureSubmitTokensAsString;
                return tokens.Length == 0 ? new string[0] : tokens.Split('|');
            }
            set { this.InsecureSubmitTokensAsString = value == null ? string.Empty : string.Join("|", value); }
        }

        #endregion

        #region App styling

        public StyleBot StyleBot
        {
            get
            {
                if (_styleBot == null)
                    _styleBot = this.CreateStyleBot();
                return _styleBot;
            }
        }

        protected virtual StyleBot CreateStyleBot()
        {
            return new StyleBot(this.Control, this);
        }

        /// <summary>
        /// The style set description of the control; controls with roles override it. Without
        /// one, the control's style sheet is named after it (ig_webtexteditor.css ...): StyleBot
        /// links a sheet for every control. (The style sets are not in the tree.)
        /// </summary>
        protected virtual AppStyleInfo AppStyleInfo()
        {
            string name = this.Control == null ? this.GetType().Name : this.Control.GetType().Name;
            return new AppStyleInfo(name, "ig_" + name.ToLowerInvariant() + ".css", "ig_", new RoleInfo[0]);
        }

        public void RefreshAppStyleInfo()
        {
            this.StyleBot.ResetAppStyleInfo();
        }

        public virtual void InitializeStyles()
        {
            this.StyleBot.HandleInitializeStyles();
        }

        AppStyleInfo IProvideAppStyling.AppStyleInfo
        {
            get { return this.AppStyleInfo(); }
        }

        string IProvideAppStyling.StylePrefix
        {
            get { return this.AppStyleInfo().CssPrefix; }
        }

        string IProvideAppStyling.StyleSheetFileName
        {
            get { return this.AppStyleInfo().CssFileName; }
        }

        string IProvideAppStyling.ImageDirectory
        {
            get { return string.Empty; }
        }

        string IProvideAppStyling.ParsedStyles
        {
            get { return string.Empty; }
            set { }
        }

        Page IProvideAppStyling.Page
        {
            get { return this.Control == null ? null : this.Control.Page; }
        }

        #endregion

        #region Client data attributes

        /// <summary>
        /// Joins name/value pairs into the client data value, e.g. "mkr:row;adr:3".
        /// </summary>
        public string GetXAttributeValue(params string[] attributes)
        {
            StringBuilder value = new StringBuilder();
            for (int i = 0; i + 1 < attributes.Length; i += 2)
            {
                if (value.Length > 0)
                    value.Append(';');
                value.Append(attributes[i]).Append(':').Append(attributes[i + 1]);
            }
            return value.ToString();
        }

        public virtual string GetXAttributeString(params string[] attributes)
        {
            return XAttributeName + "=\"" + HttpUtility.HtmlAttributeEncode(this.GetXAttributeValue(attributes)) + "\"";
        }

        public void AddXAttribute(HtmlTextWriter writer, string attribute, string value)
        {
            writer.AddAttribute(XAttributeName, value == null ? attribute : this.GetXAttributeValue(attribute, value));
        }

        public void AddXAttributeToClassName(HtmlTextWriter writer, string className, string attribute, string value)
        {
            if (!string.IsNullOrEmpty(className))
                writer.AddAttribute(HtmlTextWriterAttribute.Class, className);
            this.AddXAttribute(writer, attribute, value);
        }

        public void AddMainCssClassAttribute(HtmlTextWriter writer, string cssClass, int roleIndex, string attribute, string value)
        {
            string css = this.StyleBot.GetStyleClassString(roleIndex, cssClass ?? string.Empty).Trim();
            if (css.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
            this.AddXAttribute(writer, attribute, value);
        }

        public void InitializeXAttributes()
        {
            _xAttributeHash = 0;
        }

        public int XAttributeHash
        {
            get
            {
                if (_xAttributeHash == 0)
                    _xAttributeHash = XAttribute.GetHashCode();
                return _xAttributeHash;
            }
        }

        #endregion

        #region Templates

        /// <summary>
        /// Builds the holder control for templates and adds it to the control's children.
        /// </summary>
        public Control CreateTemplateContainerControl()
        {
            Control holder = new Control();
            holder.ID = "Templates";
            if (this.Control != null)
                this.Control.Controls.Add(holder);
            return holder;
        }

        private void AddTemplateContainer(TemplateContainer container)
        {
            if (container.Parent == null && _controlMain != null)
                _controlMain.TemplateContainerControl.Controls.Add(container);
        }

        public void InstantiateTemplate(ITemplatedObject item, Control control)
        {
            if (item == null || control == null)
                return;
            TemplateContainer container = item.TemplateContainer;
            container.Controls.Add(control);
            this.AddTemplateContainer(container);
        }

        public void InstantiateTemplate(ITemplatedObject item, ITemplate template)
        {
            this.InstantiateTemplate(item, template, null);
        }

        public void InstantiateTemplate(ITemplatedObject item, ITemplate template, string id)
        {
            if (item == null || template == null || item.HasTemplate)
                return;
            TemplateContainer container = item.TemplateContainer;
            if (!string.IsNullOrEmpty(id) && string.IsNullOrEmpty(container.ID))
                container.ID = id;
            template.InstantiateIn(container);
            this.AddTemplateContainer(container);
            this.TemplateInstantiated(container);
        }

        /// <summary>
        /// Called after a template has been instantiated into its container.
        /// </summary>
        protected virtual void TemplateInstantiated(TemplateContainer tc)
        {
        }

        #endregion

        #region Life cycle

        public virtual void HandleOnInit(HttpContext context)
        {
        }

        /// <summary>
        /// True once the control's view state has been loaded in this request.
        /// </summary>
        protected bool LoadViewStateCalled { get; private set; }

        public virtual void HandleLoadViewState()
        {
            this.LoadViewStateCalled = true;
        }

        public virtual void HandleSaveViewState()
        {
        }

        public virtual void HandlePreRender()
        {
            this.StyleBot.HandleInitializeStyles();
        }

        /// <summary>
        /// Renders the control through its renderer, after the style bot has written its styles.
        /// </summary>
        public virtual void HandleRenderContents(HtmlTextWriter writer, RendererBase renderer)
        {
            this.StyleBot.HandleRender(writer);
            if (renderer != null)
                renderer.RenderContents(writer);
        }

        public virtual void HandleRaiseCallbackEvent(string argument)
        {
        }

        #endregion

        #region Client state

        /// <summary>
        /// The name (and id) of the hidden field that carries the client state.
        /// </summary>
        public string ClientStateFieldName
        {
            get { return this.Control.ClientID + RendererBase.ClientStateIDSuffix; }
        }

        /// <summary>
        /// The client state written into the hidden field: the state of this bot, its child objects
        /// and collections, as a JSON array.
        /// </summary>
        public string GetClientStateString()
        {
            StringBuilder builder = new StringBuilder();
            this.WriteClientState(builder);
            return builder.ToString();
        }

        protected virtual bool DeferLoadPostDataProcessing
        {
            get { return false; }
        }

        /// <summary>
        /// Reads the posted client state. The control's objects take their posted values at once;
        /// they act on them now, or in HandleRaisePostDataChangedEvent when processing is deferred
        /// until after the page's Load. Returns true when there is something left to do there.
        /// </summary>
        protected internal virtual bool HandleLoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (_clientStateLoaded || this.Control == null)
                return false;
            string posted = postCollection[this.ClientStateFieldName];
            if (string.IsNullOrEmpty(posted))
                return false;
            object[] state = Serializer.DeserializeObject(posted) as object[];
            if (state == null)
                return false;
            this.CheckInsecureTokens(posted);
            _clientStateLoaded = true;
            if (state.Length > 3 && state[3] != null)
                this.PreLoadAdditionalClientState(state[3]);
            this.LoadClientState(state);
            if (this.DeferLoadPostDataProcessing)
            {
                _transactionsPending = true;
                return true;
            }
            this.LoadClientData();
            return this.EventList.Count > 0;
        }

        /// <summary>
        /// Lets the control's objects act on the posted state.
        /// </summary>
        public virtual void LoadClientData()
        {
            this.LoadTransactionList(false);
        }

        protected internal virtual void HandleRaisePostDataChangedEvent()
        {
            if (_transactionsPending)
            {
                _transactionsPending = false;
                this.LoadClientData();
            }
            this.RaisePostDataChangedEvent();
        }

        /// <summary>
        /// Raises the server events the posted state queued in EventList; controls with events do.
        /// </summary>
        protected virtual void RaisePostDataChangedEvent()
        {
        }

        private void CheckInsecureTokens(string posted)
        {
            foreach (string token in this.InsecureSubmitTokens)
            {
                if (token.Length > 0 && posted.IndexOf(token, StringComparison.OrdinalIgnoreCase) >= 0)
                    throw new HttpRequestValidationException(token);
            }
        }

        /// <summary>
        /// Runs before the posted state is loaded, with its additional part.
        /// </summary>
        protected virtual void PreLoadAdditionalClientState(object state)
        {
        }

        protected virtual bool SupportsAjaxIndicator
        {
            get { return false; }
        }

        protected virtual bool IsClientStateDirty
        {
            get { return false; }
        }

        protected object PreFetchPositionalClientProperty(int index)
        {
            return this.GetValue<object>(index, null);
        }

        protected virtual void WriteClientEvents(StringBuilder builder)
        {
            if (this.HasClientEvents)
                this.ClientEvents.Render(builder);
        }

        #endregion

        #region Scripts

        /// <summary>
        /// A reference to one of the control's embedded scripts.
        /// </summary>
        public virtual ScriptReference ResolveScriptReference(string resourceName, string obfuscatedName, string fileName)
        {
            ScriptReference reference = new ScriptReference(resourceName + "." + fileName, typeof(RunBot).Assembly.FullName);
            this.OnResolveScriptReference(reference);
            return reference;
        }

        protected virtual void OnResolveScriptReference(ScriptReference reference)
        {
        }

        protected virtual void RegisterScripts(List<ScriptReference> scriptReferences)
        {
        }

        /// <summary>
        /// The script references of the control whose resources this assembly holds: the core
        /// script first, then the control's own.
        /// </summary>
        public IEnumerable<ScriptReference> GetScriptReferences()
        {
            List<ScriptReference> references = new List<ScriptReference>();
            references.Add(this.ResolveScriptReference(FrameworkAssemblyRef.CoreScriptFolder, FrameworkAssemblyRef.CoreScriptFolder_release, FrameworkAssemblyRef.ControlMain));
            this.RegisterScripts(references);
            Assembly assembly = typeof(RunBot).Assembly;
            List<ScriptReference> served = new List<ScriptReference>();
            foreach (ScriptReference reference in references)
            {
                if (reference != null && assembly.GetManifestResourceInfo(reference.Name) != null)
                    served.Add(reference);
            }
            return served;
        }

        /// <summary>
        /// The client object gets the control's ids and its client events, each "name:handler" or
        /// "name:handler:postback flag" as ClientEventsBase renders them.
        /// </summary>
        protected internal virtual void PopulateScriptDescriptor(ScriptBehaviorDescriptor descriptor)
        {
            descriptor.AddProperty("id", this.Control.ClientID);
            descriptor.AddProperty("uniqueID", this.Control.UniqueID);
            StringBuilder events = new StringBuilder("[");
            this.WriteClientEvents(events);
            descriptor.AddScriptProperty("clientEvents", events.Append(']').ToString());
        }

        /// <summary>
        /// Script descriptors are registered only where client scripts are served: the control's,
        /// then those of the controls it holds directly (a hierarchical grid's grid view, whose own
        /// bot leaves that to its holder). Each control is registered once in a request.
        /// </summary>
        public virtual void RegisterScriptDescriptors()
        {
            Page page = this.Control == null ? null : this.Control.Page;
            if (page == null || this.DesignMode)
                return;
            ScriptManager manager = ScriptManager.GetCurrent(page);
            IEnumerator<ScriptReference> scripts = this.GetScriptReferences().GetEnumerator();
            if (manager == null || !scripts.MoveNext())
                return;
            ArrayList registered = page.Items[typeof(RunBot)] as ArrayList;
            if (registered == null)
                page.Items[typeof(RunBot)] = registered = new ArrayList();
            this.RegisterIScriptControlScript(this.Control, registered);
            foreach (Control child in this.Control.Controls)
            {
                if (child is IControlMain)
                    this.RegisterIScriptControlScript(child, registered);
            }
        }

        /// <summary>
        /// Registers the control's descriptors unless the list of registered controls holds it.
        /// </summary>
        protected virtual void RegisterIScriptControlScript(Control c, ArrayList scripts)
        {
            IScriptControl scriptControl = c as IScriptControl;
            ScriptManager manager = ScriptManager.GetCurrent(c.Page);
            if (scriptControl != null && manager != null && !scripts.Contains(c))
            {
                scripts.Add(c);
                manager.RegisterScriptDescriptors(scriptControl);
            }
        }

        #endregion
    }

    /// <summary>
    /// What 063 asks of the requesting browser.
    /// </summary>
    public class UserAgent
    {
        private readonly string _agent;

        public UserAgent()
        {
            HttpContext context = HttpContext.Current;
            _agent = context == null || context.Request.UserAgent == null ? string.Empty : context.Request.UserAgent;
        }

        private bool Has(string token)
        {
            return _agent.IndexOf(token, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public bool IsIE
        {
            get { return Has("MSIE") || Has("Trident/"); }
        }

        public bool IsWinIE
        {
            get { return IsIE && Has("Windows"); }
        }

        public bool IsIE6
        {
            get { return Has("MSIE 6."); }
        }

        public bool IsIE7Compat
        {
            get { return Has("MSIE 7.") && Has("Trident/"); }
        }

        public bool IsIE8
        {
            get { return Has("MSIE 8."); }
        }

        public bool IsIE9
        {
            get { return Has("MSIE 9."); }
        }

        public bool IsMozilla
        {
            get { return Has("Mozilla") && !IsIE; }
        }

        public bool IsWebKit
        {
            get { return Has("WebKit"); }
        }

        public bool IsSafari
        {
            get { return Has("Safari") && !Has("Chrome"); }
        }

        public bool IsMac
        {
            get { return Has("Macintosh"); }
        }

        public double Version
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context == null || context.Request.Browser == null)
                    return 0;
                return context.Request.Browser.MajorVersion + context.Request.Browser.MinorVersion;
            }
        }
    }
}
