/*
 * Supplies an abstract ASP.NET web control base that hands most of its lifecycle and state work to
 * a lazily created RunBot helper. Init, pre-render, render, view state save, load and tracking,
 * and postback data each forward to matching RunBot handlers. Subclasses supply a renderer, a
 * client events object and templates through virtual factory methods. Properties such as the style
 * set, Ajax view state and submit tokens are kept on the RunBot rather than in local fields, so
 * the RunBot is the shared state. OnPreRender registers the control with the page's ScriptManager,
 * and a page without one gets an InvalidOperationException.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Infragistics.Web.UI.Framework;
using System.Web.UI.Design;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Section;
using Infragistics.Web.UI.Framework.AppStyling;
using Infragistics.Web.Html.Internal;
using System.Web.UI.HtmlControls;

using Infragistics.Web.UI.Shared;

namespace Infragistics.Web.UI.Framework
{
    public abstract class ControlMain : WebControl, IControlMain, INamingContainer, IPostBackDataHandler, IScriptControl, IControlCallback, IUltraLicensedComponent
    {
        #region Control Initialization

        /// <summary>
        /// Backing field for RunBot, filled by CreateRunBot the first time the RunBot property is
        /// read.
        /// </summary>
        private RunBot _runBot = null;
        /// <summary>
        /// Cached renderer, built by CreateRenderer on the first read of Renderer or replaced
        /// through its setter.
        /// </summary>
        private RendererBase _renderer = null;        
        /// <summary>
        /// Holds the template container once TemplateContainerControl creates it;
        /// IsTemplateContainerControlCreated reports whether this is non-null.
        /// </summary>
        private Control _templateControl = null;
        /// <summary>
        /// License obtained in the constructor and released in Dispose; it stays null when the
        /// lookup throws a NullReferenceException.
        /// </summary>
        private UltraLicense license = null;

        #region Constructor

        public ControlMain()
            : base()
        {
            // A NullReferenceException from the license lookup is swallowed so construction still
            // completes, leaving license null.
            try
            {
                license = UltraLicenseProvider.GetLicense(this);
            }
            catch (NullReferenceException)
            {
                return;
            }
        }

        #endregion Constructor

        protected RunBot RunBot
        {
            get
            {
                // Creation is deferred to first use, so an override of CreateRunBot runs on a
                // fully constructed control rather than during the base constructor.
                if (null == _runBot)
                    _runBot = CreateRunBot();
                return _runBot;
            }
        }

        /// <summary>
        /// Factory hook; the base version binds a new RunBot to this control. RunBot calls it
        /// whenever its cached instance is null.
        /// </summary>
        protected virtual RunBot CreateRunBot()
        {
            return new RunBot(this);
        }

        /// <summary>
        /// StyleBot belongs to the RunBot, so styling state is shared between the two rather than
        /// stored on the control.
        /// </summary>
        protected Infragistics.Web.UI.Framework.AppStyling.StyleBot StyleBot
        {
            get
            {
                return this.RunBot.StyleBot;
            }
        }

        /// <summary>
        /// Base returns null, meaning the control has no client events; derived controls return
        /// their own events object.
        /// </summary>
        protected virtual ClientEventsBase CreateClientEvents()
        {
            return null;
        }

        protected ClientEventsBase GetClientEventsObject()
        {
            // The events object is created once and stored on the RunBot, so later calls, view
            // state loading and tracking all share that instance. If CreateClientEvents returns
            // null, it is asked again on the next call.
            if (null == this.RunBot.ClientEvents)
                this.RunBot.ClientEvents = this.CreateClientEvents();
            return this.RunBot.ClientEvents;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeClientEvents()
        {
            // Designer serialization check: true only when the RunBot holds an events object and
            // that object is not empty.
            return this.RunBot.HasClientEvents && !this.RunBot.ClientEvents.IsEmpty;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetClientEvents()
        {
            // Resets only when ShouldSerializeClientEvents is true, which also avoids touching an
            // events object that does not exist.
            if (this.ShouldSerializeClientEvents())
            {
                this.RunBot.ClientEvents.Reset();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RendererBase Renderer
        {
            get
            {
                // On first read the renderer is created and wired to this control, its RunBot and
                // its StyleBot, so rendering code reaches shared state through those fields. A
                // renderer assigned through the setter skips this wiring.
                if (null == _renderer)
                {
                    _renderer = this.CreateRenderer();
                    _renderer._control = this;
                    _renderer._runBot = this.RunBot;
                    _renderer._styleBot = this.StyleBot;
                }

                return _renderer;
            }
            set
            {
                _renderer = value;
            }
        }

        /// <summary>
        /// Base returns null; derived controls supply the renderer that RenderContents passes to
        /// the RunBot.
        /// </summary>
        protected virtual RendererBase CreateRenderer()
        {
            return null;
        }

        #region IScriptControl

        IEnumerable<ScriptDescriptor> IScriptControl.GetScriptDescriptors()
        {
            // Yields one behavior descriptor for the client type ExtenderBase, keyed by ClientID,
            // which RunBot then populates. As an iterator, this body runs only when the result is
            // enumerated.
            ScriptBehaviorDescriptor descriptor = new ScriptBehaviorDescriptor("ExtenderBase", this.ClientID);
            descriptor.ID = this.ClientID;

            this.RunBot.PopulateScriptDescriptor(descriptor);
            yield return descriptor;
            
        }

        IEnumerable<ScriptReference> IScriptControl.GetScriptReferences()
        {
            return this.RunBot.GetScriptReferences();
        }

        #endregion //IScriptControl

        #region IControlMain Members
            
        RunBot IControlMain.RunBot
        {
            get { return this.RunBot; }
        }

        Control IControlMain.TemplateContainerControl
        {
            get { return this.TemplateContainerControl; }
        }

        bool IControlMain.IsTemplateContainerControlCreated
        {
            // True only after TemplateContainerControl has been read at least once; reading this
            // property does not create the container.
            get { return _templateControl != null; }
        }

        #endregion IControlMain Members

        protected override void CreateChildControls()
        {
            base.CreateChildControls();

            // Templates are also ensured in OnInit and OnPreRender. The base EnsureTemplates does
            // nothing, so derived overrides must tolerate being called several times.
            this.EnsureTemplates();
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Application settings are initialized on every init, before StyleBot and RunBot
            // handle it.
            Infragistics.Web.UI.Framework.AppSettings.Initialize();

            StyleBot.HandleOnInit(this);
            this.RunBot.HandleOnInit(this.Context);

            // Templates are built at init only at run time; in the designer they wait for
            // CreateChildControls or pre-render.
            if (!DesignMode)
                EnsureTemplates();
        }

        protected override void OnPreRender(EventArgs e)
        {
            // Registering for postback makes the page call LoadPostData and
            // RaisePostDataChangedEvent on each postback, even when no form field carries this
            // control's UniqueID.
            if (this.Page != null)
                this.Page.RegisterRequiresPostBack(this);
            
            base.OnPreRender(e);        // if we don't call this, viewstate is not saved

            // When page script combining is on, this control's script references are merged into
            // the ScriptManager's CompositeScript through reflection. If that property is not
            // found, the else branch registers the control without merging.
            if (Infragistics.Web.UI.Framework.AppSettings.IsPageScriptCombiningEnabled(Page))
            {
                IEnumerable scripts = this.RunBot.GetScriptReferences();
                IEnumerable compositeScripts = null;
                PropertyInfo compositeScriptPropInfo = ScriptManager.GetCurrent(Page).GetType().GetProperty("CompositeScript");
                if (compositeScriptPropInfo != null)
                {
                    object compositeScript = compositeScriptPropInfo.GetGetMethod().Invoke(ScriptManager.GetCurrent(Page), null);
                    compositeScripts = (IEnumerable)compositeScript.GetType().GetProperty("Scripts").GetGetMethod().Invoke(compositeScript, null);
                    // Existing composite script names are collected first so each script is added
                    // only once. For example, if the composite holds A and RunBot asks for A and
                    // B, only B is appended.
                    ArrayList scriptNames = new ArrayList();
                    foreach (ScriptReference scriptRef in compositeScripts)
                    {
                        scriptNames.Add(scriptRef.Name);
                    }
                    // The composite script is set to notify on load, while each reference merged
                    // into it below gets NotifyScriptLoaded set to false.
                    compositeScript.GetType().GetProperty("NotifyScriptLoaded").GetSetMethod().Invoke(compositeScript, new object[] { true });
                    ScriptReferenceCollection refs = (ScriptReferenceCollection)compositeScripts;
                    foreach (ScriptReference scriptRef in scripts)
                    {
                        if (!scriptNames.Contains(scriptRef.Name))
                        {
                            scriptNames.Add(scriptRef.Name);
                            scriptRef.NotifyScriptLoaded = false;
                            refs.Add(scriptRef);
                        }
                    }
                    if (!this.DesignMode)
                    {
                        try
                        {
                            // Only this path also registers the descriptors with ScriptManager
                            // during pre-render; every path still calls
                            // RunBot.RegisterScriptDescriptors from Render.
                            ScriptManager.GetCurrent(Page).RegisterScriptControl<ControlMain>(this);
                            ScriptManager.GetCurrent(Page).RegisterScriptDescriptors(this);
                        }
                        catch (NullReferenceException) 
                        {
                            // A NullReferenceException here is treated as ScriptManager.GetCurrent
                            // having returned null because the page has no ScriptManager. It is
                            // rethrown as an InvalidOperationException with a localized message.
                            throw new InvalidOperationException(SR.GetString("EX_NoScriptManager"));
                        }
                    }
                }
                else
                {
                    if (!this.DesignMode)
                    {
                        try
                        {
                            ScriptManager.GetCurrent(Page).RegisterScriptControl<ControlMain>(this);
                        }
                        catch (NullReferenceException)
                        {
                            throw new InvalidOperationException(SR.GetString("EX_NoScriptManager"));
                        }
                    }
                }
            }
            else
            {
                // The designer skips script registration, so the control can render at design time
                // without a ScriptManager.
                if (!this.DesignMode)
                {
                    try
                    {
                        ScriptManager.GetCurrent(Page).RegisterScriptControl<ControlMain>(this);
                    }
                    catch (NullReferenceException)
                    {
                        throw new InvalidOperationException(SR.GetString("EX_NoScriptManager"));
                    }
                }
            }

            // StyleBot pre-render, template setup and RunBot pre-render run in that order, after
            // script registration.
            StyleBot.HandlePreRender();
            this.EnsureTemplates();
            this.RunBot.HandlePreRender();
            
            
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Only the contents are written, with no WebControl begin or end tag, so the outer
            // markup comes from the renderer. Script descriptors are registered after the markup
            // is written.
            this.RenderContents(writer);

            this.RunBot.RegisterScriptDescriptors();
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Hands the writer and the Renderer, built on first read, to RunBot, which drives the
            // actual output.
            this.RunBot.HandleRenderContents(writer, this.Renderer);
        }

        #endregion  //Control Initialization

        #region Appearance

            [LocalizedCategory("LC_AppStyling"),
            LocalizedDescription("LD_StyleSetName"),
            Editor("Infragistics.Web.UI.DesignerFx.StyleSetNameEditor", typeof(System.Drawing.Design.UITypeEditor)),
            DefaultValue(""),
            NotifyParentProperty(true)]
            public string StyleSetName
            {
                get
                {
                    // Style set name and path are stored on the RunBot rather than in the
                    // control's own view state.
                    return this.RunBot.StyleSetName;
                }
                set
                {                   
                    this.RunBot.StyleSetName =  value;
                }
            }

            [LocalizedCategory("LC_AppStyling"),
            LocalizedDescription("LD_StyleSetPath"),            
            DefaultValue(""),
            NotifyParentProperty(true)]
            public string StyleSetPath
            {
                get
                {
                    return this.RunBot.StyleSetPath;
                }
                set
                {                    
                    this.RunBot.StyleSetPath = value;
                 }
            }

        #endregion //Appearance

        #region Templates

            /// <summary>
            /// Ensures the templates of the control.  Derived controls override this method to set up
            /// the template container control.
            /// </summary>
            public virtual void EnsureTemplates()
            {
                
            }

            /// <summary>
            /// Removes the templates of the control.  Derived controls override this method.
            /// </summary> 
            public virtual void ClearTemplates()
            {
                
            }

            /// <summary>
            /// Returns the template container control, creating it on first access.
            /// </summary>
            protected internal virtual Control TemplateContainerControl
            {
                get
                {
                    // Creation is delegated to RunBot and cached, so every later read returns the
                    // same container.
                    if (this._templateControl == null)
                        this._templateControl = this.RunBot.CreateTemplateContainerControl();

                    return this._templateControl;
                }
            }

        #endregion //Templates

        #region IStateManager Members

        protected override object SaveViewState()
        {
            // Saved state layout: slot 0 is base WebControl state, 1 is client events, 2 is
            // RunBot, 3 is SaveAdditionalViewState and 4 is ControlStyle. If slots 1 to 4 are all
            // null, only the base state is returned, and LoadViewState tells the two shapes apart
            // by checking for an object array.
            RunBot.HandleSaveViewState();
            object baseState = base.SaveViewState();
            object[] objects = new object[5];
            bool nonNull = false;
            // Client events are saved only when the RunBot already has an events object; none is
            // created just for saving.
            if (this.RunBot.HasClientEvents)
            {
                objects[1] = ((IStateManager)this.RunBot.ClientEvents).SaveViewState();
                if (objects[1] != null)
                    nonNull = true;
            }
            objects[2] = ((IStateManager)this.RunBot).SaveViewState();
            if(objects[2] != null)
                nonNull = true;
            objects[3] = this.SaveAdditionalViewState();
            if (objects[3] != null)
                nonNull = true;
            objects[4] = ((IStateManager)this.ControlStyle).SaveViewState();
            if (objects[4] != null)
                nonNull = true;

            if (!nonNull)
                return baseState;
            objects[0] = baseState;
            return objects;
        }

        protected override void LoadViewState(object savedState)
        {
            // HandleLoadViewState runs here even when savedState is null. It runs again at the end
            // only when an object array was loaded.
            RunBot.HandleLoadViewState();

            if (savedState == null) return;

            object savedBaseState = savedState;
            object[] states = savedState as object[];
            // An object array means the slot layout from SaveViewState; anything else is plain
            // base state.
            if (states != null)
                savedBaseState = states[0];
            if (savedBaseState != null)
                base.LoadViewState(savedBaseState);
            if (states == null || states.Length < 4)
                return;
            if (states[1] != null)
            {
                // Unlike saving, loading creates the client events object if needed through
                // GetClientEventsObject before restoring it.
                ClientEventsBase clientEvents = this.GetClientEventsObject();
                if (null != clientEvents)
                    ((IStateManager)clientEvents).LoadViewState(states[1]);
            }

            if (states[2] != null)
                ((IStateManager)this.RunBot).LoadViewState(states[2]);

            if (states[3] != null)
                this.LoadAdditionalViewState(states[3]);
            
            if (states[4] != null)
                ((IStateManager)this.ControlStyle).LoadViewState(states[4]);

            this.RunBot.HandleLoadViewState();
        }

        protected override void TrackViewState()
        {
            base.TrackViewState();

            // Tracking creates the client events object if it does not exist yet, so changes made
            // from this point on are recorded in view state.
            ClientEventsBase clientEvents = this.GetClientEventsObject();

            // need to track view state for Client Events collection
            if (null != clientEvents)
                ((IStateManager)clientEvents).TrackViewState();

            ((IStateManager)this.RunBot).TrackViewState();
        }

        /// <summary>
        /// Virtual method for saving additional viewstate information.
        /// </summary>
        protected virtual object SaveAdditionalViewState()
        {
            // Base returns null, so slot 3 stays null unless a derived control saves extra state;
            // whatever it returns is passed back to LoadAdditionalViewState.
            return null;
        }

        /// <summary>
        /// Virtual method for loading additional viewstate information.
        /// </summary>
        /// <param name="savedState"></param>
        protected virtual void LoadAdditionalViewState(object savedState)
        {
            
        }

        #endregion //IStateManager Members

        #region IPostBackDataHandler Members

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            // Delegates to RunBot; ASP.NET calls RaisePostDataChangedEvent later only when this
            // returns true.
            return _runBot.HandleLoadPostData(postDataKey, postCollection);
        }

        public void RaisePostDataChangedEvent()
        {
            _runBot.HandleRaisePostDataChangedEvent();
        }

        #endregion //IPostBackDataHandler Members

        #region Callback Support

        #region IControlCallback

        [LocalizedDescription("LD_IControlCallback_P_EnableAjaxViewState")]
        [DefaultValue(true)]
        [LocalizedCategory("LC_Behavior")]
        public bool EnableAjaxViewState
        {
            get
            {
                // Stored under the key AjaxViewStateID in RunBot's value store, reading as true
                // when unset.
                return this.RunBot.GetValue<bool>("AjaxViewStateID", true);
            }
            set
            {
                this.RunBot.SetValue("AjaxViewStateID", value);
            }
        }

        /// <summary>
        /// Temporary API to support back compat between old SmartCallback framework and 
        /// new AJAX 1.0 CallbackManager.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CustomAJAXResponse CustomAJAXResponse
        {
            get
            {
                return this.RunBot.CustomAJAXResponse;
            }
        }

        /// <summary>
        /// The explicit interface members forward to the protected virtual hooks below, which are
        /// empty in the base.
        /// </summary>
        void IControlCallback.CallbackCreated(CallbackObject callbackObject)
        {
            this.CallbackCreated(callbackObject);
        }

        void IControlCallback.CallbackRender(CallbackObject callbackObject)
        {
            this.CallbackRender(callbackObject);
        }

        void IControlCallback.RaiseCallbackEvent(string argument)
        {
            // The callback argument string is passed unchanged to RunBot for handling.
            this.RunBot.HandleRaiseCallbackEvent(argument);
        }

        protected virtual void CallbackCreated(CallbackObject callbackObject)
        {
        }

        protected virtual void CallbackRender(CallbackObject callbackObject)
        {
        }
        #endregion //IControlCallback

        #endregion //Callback Support

        #region IUltraLicensedComponent Members

        public override void Dispose()
        {
            // The license is released and set to null, so a second Dispose call skips it.
            if (license != null)
            {
                license.Dispose();
                license = null;
            }
            base.Dispose();
        }

        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion //IUltraLicensedComponent Members

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public Unit WidthOfControl
        {
            get 
            {
                // Width and height come from RunBot, not from the WebControl Width and Height
                // properties.
                return this.RunBot.WidthOfControl;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public Unit HeightOfControl
        {
            get 
            {
                return this.RunBot.HeightOfControl;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool IsDesignMode
        {
            get { return this.DesignMode; }
        }

        #region OptimizeCollectionsState

        /// <summary>
        /// Gets or sets a boolean value indicating whether the control should optimize the way it
        /// persists the control state in State object.
        /// </summary>
        [Browsable(false), DefaultValue(true)]
        public virtual bool OptimizeCollectionsState
        {
            get
            {
                // Stored under the key scstovs in RunBot, defaulting to true. Derived controls
                // report support through IsOptimizeCollectionsStateSupported, which is false in
                // the base.
                return this.RunBot.GetValue<bool>("scstovs", true);
            }
            set
            {
                this.RunBot.SetValue("scstovs", value);
            }
        }

        /// <summary>
        /// Indicates whether this control supports the OptimizeCollectionsState property.
        /// </summary>
        protected internal virtual bool IsOptimizeCollectionsStateSupported
        {
            get { return false; }
        }

        #endregion  // OptimizeCollectionsState

        [DefaultValue(true), LocalizedDescription("CM_P_EnableEmbeddedJavaScript")]
        public virtual bool EnableEmbeddedJavaScript
        {
            get
            {
                return this.RunBot.EnableEmbeddedJavaScript;
            }
            set
            {
                this.RunBot.EnableEmbeddedJavaScript = value;
            }
        }

        public override bool Enabled
        {
            get
            {
                // The control counts as enabled only when its own Enabled value and RunBot's
                // ParentEnabled are both true. The setter changes only the local value, so setting
                // true can still read back false.
                return base.Enabled && this.RunBot.ParentEnabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        [LocalizedDescription("LD_ControlMain_P_InsecureSubmitTokens")]
        [LocalizedCategory("LC_Behavior"), DefaultValue("")]
        [Editor("Infragistics.Web.UI.Design.StringListWithPipesUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string InsecureSubmitTokensAsString
        {
            get
            {
                // String form of the submit tokens; InsecureSubmitTokens exposes the same RunBot
                // data as an array.
                return this.RunBot.InsecureSubmitTokensAsString;
            }
            set { this.RunBot.InsecureSubmitTokensAsString = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string[] InsecureSubmitTokens
        {
            get { return this.RunBot.InsecureSubmitTokens; }
            set { this.RunBot.InsecureSubmitTokens = value; }
        }
    }
}
