using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.LayoutControls
{
    #region Web.UI.LayoutControls

    /// <summary>
    /// Represents a content pane in a layout control.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    ///   If a <see cref="LayoutPane"/> is a leaf node, it will contain its content.
    ///   This content is available using the <see cref="ContentPane"/> object.
    ///   Using this element, developers can specify the <see cref="ContentPane.ContentUrl"/> property 
    ///   to display different html content within an iframe or insert any html 
    ///   content in a <see cref="LayoutPane"/> with the <see cref="ContentPane"/> object.
    /// </para>
    /// </remarks>
    public class AJAXContentPane : ContentPane
    {

        #region Constants

        /// <summary>
        /// Named keys for the two AJAX settings, kept apart from the numbered slots of the base
        /// pane.
        /// </summary>
        private const string EnableDynamicUpdatePanelID = "DUP";
        private const string EnableAjaxID = "EAM";

        #endregion //Constants

        #region Variables

        private System.Web.UI.UpdatePanel _updatePanel;

        /// <summary>
        /// Guards against adding the hidden trigger span more than once to the same update panel.
        /// </summary>
        private bool _shouldRenderAjaxTrigger;

        /// <summary>
        /// Holds the ajax, dynamic panel, trigger id and load flags from the last instantiation, in
        /// that order, so the content can be rebuilt with the same arguments.
        /// </summary>
        private object[] _paramsFromLastInstantiate;
        internal bool WasInstantiated;

        #endregion

        #region Members

        /// <summary>
        /// Returns the <b>UpdatePanel</b> used to wrap the content of the pane.
        /// </summary>
        /// <param name="ensure">Should the object be initialized to it's defaults. If false, and is null, return null if not initialized.</param>
        /// <returns>An <b>UpdatePanel</b> object used to wrap the content of the pane.</returns>
        public System.Web.UI.UpdatePanel GetUpdatePanel(bool ensure)
        {
            // Without ensure, an unbuilt panel is returned as null; with ensure, the pane is
            // rebuilt only when it has been instantiated before, otherwise null is still returned.
            if (this._updatePanel == null && ensure)
            {
                bool ajax = true;
                bool dynamicUP = true;
                bool loadContent = true;
                string triggerID = null;

                object[] pms = this._paramsFromLastInstantiate;
                if (pms != null)
                {
                    ajax = (bool)pms[0];
                    dynamicUP = (bool)pms[1];
                    triggerID = (string)pms[2];
                    loadContent = (bool)pms[3];
                    this.InstantiateTemplate(ajax, dynamicUP, triggerID, loadContent);
                }
            }
            return this._updatePanel;
        }

        internal bool HasUpdatePanel
        {
            get { return this._updatePanel != null; }
        }

        /// <summary>
        /// Specifies if the content pane should display its <see cref="LayoutPane.Template"/> property in an individual static <see cref="System.Web.UI.UpdatePanel"/> object
        /// </summary>
        [LocalizedDescription("LD_AJAXContentPane_P_EnableDynamicUpdatePanel")]
        [NotifyParentProperty(true)]
        [DefaultValue(DefaultableBoolean.NotSet)]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean EnableDynamicUpdatePanel
        {
            get
            {
                // Stored as an int with 0 meaning NotSet, so the parent setting decides.
                return (DefaultableBoolean)this.GetValue(EnableDynamicUpdatePanelID, 0);
            }
            set
            {
                // A changed value marks the content as modified, so the next instantiation
                // rebuilds rather than reusing the last result.
                if (this.EnableDynamicUpdatePanel != value)
                    this._isContentModified = true;

                this.SetValue(EnableDynamicUpdatePanelID, (int)value);
            }
        }

        /// <summary>
        /// Specifies if the content pane should be wrapped in an <see cref="System.Web.UI.UpdatePanel"/> object
        /// </summary>
        [LocalizedDescription("LD_AJAXContentPane_P_EnableAjax")]
        [NotifyParentProperty(true)]
        [DefaultValue(DefaultableBoolean.NotSet)]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean EnableAjax
        {
            get
            {
                return (DefaultableBoolean)this.GetValue(EnableAjaxID, 0);
            }
            set
            {
                if (this.EnableAjax != value)
                    this._isContentModified = true;

                // Turning AJAX off drops the current panel and trigger at once, so stale AJAX
                // wrappers are not reused.
                if (value == DefaultableBoolean.False)
                {
                    this._updatePanel = null;
                    this._shouldRenderAjaxTrigger = false;
                }

                this.SetValue(EnableAjaxID, (int)value);
            }
        }

        #endregion


        #region Methods


        /// <summary>
        /// Builds the pane content, optionally wrapped in a conditional UpdatePanel; repeated calls
        /// with the same arguments and no content change do nothing.
        /// </summary>
        internal void InstantiateTemplate(bool ajax, bool dynamicUP, string triggerID, bool loadContent)
        {
            object[] paramsFromLastInstantiate = this._paramsFromLastInstantiate;
            // Records that content was loaded at least once, even when the rest of the call
            // returns early.
            if (loadContent) WasInstantiated = true;
            
            if (paramsFromLastInstantiate == null)
            {
                this._paramsFromLastInstantiate = paramsFromLastInstantiate = new object[] { ajax, dynamicUP, triggerID, loadContent };
            }
            else if (!_isContentModified &&
                (bool)paramsFromLastInstantiate[0] == ajax &&
                (bool)paramsFromLastInstantiate[1] == dynamicUP &&
                (string)paramsFromLastInstantiate[2] == triggerID &&
                (bool)paramsFromLastInstantiate[3] == loadContent)
            {
                // do not instantiate again
                return;
            }
            else
            {
                // if already instantiated, remove old instantiations
                this._shouldRenderAjaxTrigger = false;
                // Parameters changed or content was modified, so the previous panel is dropped
                // before rebuilding; the stored array is updated in place.
                this._updatePanel = null;

                paramsFromLastInstantiate[0] = ajax;
                paramsFromLastInstantiate[1] = dynamicUP;
                paramsFromLastInstantiate[2] = triggerID;
                paramsFromLastInstantiate[3] = loadContent;
            }

            _isContentModified = false;


            // The pane's own EnableAjax overrides the ajax argument only when explicitly True or
            // False; NotSet keeps the caller's value.
            DefaultableBoolean inheritedAjax = this.EnableAjax;
            System.Web.UI.ITemplate customTemplate = null;

            // A ContentUrl shorter than two characters counts as no URL, so the pane hosts
            // template or user control content instead of an iframe.
            if (this.ContentUrl.Length < 2)
            {
                // An existing panel is kept, so rebuilding is skipped.
                if (_updatePanel != null)
                    return;

                customTemplate = this.Template;

                if (inheritedAjax == DefaultableBoolean.True)
                    ajax = true;
                else if (inheritedAjax == DefaultableBoolean.False)
                    ajax = false;

                // A dynamic panel needs AJAX, so it is forced off when AJAX is off; otherwise the
                // pane's own setting overrides the argument only when set.
                if (!ajax)
                    dynamicUP = false;
                else
                {
                    DefaultableBoolean dynamicUPDefaultable = this.EnableDynamicUpdatePanel;
                    if (dynamicUPDefaultable == DefaultableBoolean.True)
                        dynamicUP = true;
                    else if (dynamicUPDefaultable == DefaultableBoolean.False)
                        dynamicUP = false;
                }
            }
            else
            {
                // Iframe content is rendered directly, so no panel or AJAX wrapping applies.
                this._updatePanel = null;
                this._shouldRenderAjaxTrigger = false;
                ajax = dynamicUP = false;
            }

            // A non-short-circuit or, but both sides are plain values so the result matches ||.
            if (customTemplate != null | dynamicUP)
            {
                TemplateContainer templateContainer = this.TemplateContainer;
                System.Web.UI.Control dest = templateContainer;

                // Clearing first keeps a rebuild from duplicating controls from an earlier
                // instantiation.
                if (templateContainer.HasControls())
                    templateContainer.Controls.Clear();

                string id = this.FullAddress;
                // Container and panel ids come from the pane's address so each pane's ids differ
                // on the page.
                templateContainer.ID = "tmpl" + id;

                if (dynamicUP)
                {
                    this._updatePanel = new System.Web.UI.UpdatePanel();
                    // Conditional mode means this panel refreshes only when it is triggered, not
                    // on every asynchronous postback.
                    this._updatePanel.UpdateMode = System.Web.UI.UpdatePanelUpdateMode.Conditional;
                    this._updatePanel.ID = "up" + id;
                    this._shouldRenderAjaxTrigger = false;
                    templateContainer.Controls.Add(this._updatePanel);
                    dest = this._updatePanel.ContentTemplateContainer;
                }

                // With loadContent false the container and panel are built but left empty.
                if (loadContent && customTemplate != null)
                {
                    customTemplate.InstantiateIn(dest);
                }

                // The container is added to the pane only once.
                if ((System.Web.UI.Control)templateContainer.Parent != this)
                    this.Controls.Add(templateContainer);
            }
            else if (this.HasTemplate && this.TemplateContainer.HasControls())
            {
                this.TemplateContainer.Controls.Clear();
            }

            // AJAX was requested without a dynamic panel, so an UpdatePanel already placed in the
            // content is searched for and reused.
            if (ajax && this._updatePanel == null && this.HasControls())
            {
                System.Web.UI.ControlCollection controls = this.Controls;
                if (this.HasTemplate) controls = this.TemplateContainer.Controls;

                for (int i = 0, length = controls.Count; i < length; i++)
                {
                    if (controls[i] is System.Web.UI.UpdatePanel)
                    {
                        this._updatePanel = (System.Web.UI.UpdatePanel)controls[i];
                        break;
                    }
                }

                if (this._updatePanel == null)
                {
                    // No panel was found, so the content is rebuilt with a dynamic panel forced
                    // on; the stored parameters now hold dynamicUP as true, so the rebuild is not
                    // skipped.
                    this.InstantiateTemplate((bool)paramsFromLastInstantiate[0], true, triggerID, loadContent);
                    return;
                }
            }

            // bookmarkable ajax, render trigger
            if (!this._shouldRenderAjaxTrigger && this._updatePanel != null && triggerID != null)
            {
                // A hidden span with the trigger id is added inside the panel, once per panel, so
                // client script can locate the panel for bookmarkable updates.
                this._shouldRenderAjaxTrigger = true;

                StringBuilder sb = new StringBuilder("<span style=\"display:none;visibility:hidden\" id=\"");
                sb.Append(triggerID).Append("\"></span>");
                LiteralControl lc = new LiteralControl(sb.ToString());
                this._updatePanel.ContentTemplateContainer.Controls.Add(lc);
            }
        }   

        /// <summary>
        /// A method that is called when the <see cref="ContentPane.UserControlUrl"/> value is set.
        /// </summary>
        protected internal override void UserControlChanged()
        {
            // Nothing to rebuild before the first instantiation; later it reruns with the last
            // stored parameters.
            object[] t = this._paramsFromLastInstantiate;
            if (t == null)
                return;

            if (this.HasTemplate && this.TemplateContainer.HasControls())
            {
                this.TemplateContainer.Controls.Clear();
            }

            if (this._updatePanel != null)
                this._updatePanel = null;

            // Marking the content modified defeats the unchanged-parameters check, so the rebuild
            // is not skipped.
            this._isContentModified = true;
            this.InstantiateTemplate((bool)t[0], (bool)t[1], (string)t[2], (bool)t[3]);
        }

        #endregion
    }


    
    /// <summary>
    /// Represents a content pane in a layout control.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    ///   If a <see cref="LayoutPane"/> is a leaf node, it will contain its content.
    ///   This content is available using the <see cref="ContentPane"/> object.
    ///   Using this element, developers can specify the <see cref="ContentPane.ContentUrl"/> property 
    ///   to display different html content within an iframe or insert any html 
    ///   content in a <see cref="LayoutPane"/> with the <see cref="ContentPane"/> object.
    /// </para>
    /// </remarks>
    [PersistChildren(false), PersistenceMode(PersistenceMode.InnerProperty)]
    public class ContentPane : LayoutPane
    {

        #region Constants

        private const string CssClassID = "C";

        internal const string FrameBorderID = "FB";

        private const string FrameScrollingID = "FS";

        private const string FrameTitleID = "FT";

        private const string UserControlUrlID = "UCU";

        #endregion //Constants

        #region Variables

        /// <summary>
        /// When false, an iframe renders with an empty script source instead of the real URL, so
        /// the page is not loaded.
        /// </summary>
        internal bool _loadUrl = true;

        private bool _renderTime;
        private bool _async;
        internal bool _isContentModified;

        private bool _userLoaded;

        #endregion

        #region Members

        /// <summary>
        /// Specifies the URL of the html content to display in the <see cref="ContentPane"/> iframe. 
        /// If specified, <see cref="ContentPane.UserControlUrl"/> will be ignored.
        /// </summary>
        [LocalizedDescription("LD_ContentPane_P_ContentUrl")]
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [LocalizedCategory("LC_Behavior")]
        public string ContentUrl
        {
            get
            {
                // Slot 4 of the five base slots; a change marks the content for rebuilding.
                return (string)this.GetValue(4, string.Empty);
            }
            set
            {
                if (this.ContentUrl != value)
                    this._isContentModified = true;

                this.SetValue(4, value);
            }
        }


        /// <summary>
        /// Specifies how the browser displays the table borders for the component
        /// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue(DefaultableBoolean.NotSet)]
        [LocalizedDescription("LD_ContentPane_P_FrameBorder")]
        [LocalizedCategory("LC_Appearance")]
        public virtual DefaultableBoolean FrameBorder
        {
            get { return (DefaultableBoolean)this.GetValue(FrameBorderID, 0); }
            set { this.SetValue(FrameBorderID, value); }
        }

        /// <summary>
        /// Specifies whether or not the iframe should be scrollable
        /// </summary>
        /// <value>Default - inherits scrolling behavior from the host</value>
        /// <value>Always - Scrolling will always be enabled</value>
        /// <value>Never - Scrolling will never be enabled</value>
        [NotifyParentProperty(true)]
        [DefaultValue(DefaultableBoolean.NotSet)]
        [LocalizedDescription("LD_ContentPane_P_FrameScrolling")]
        [LocalizedCategory("LC_Behavior")]

        public DefaultableBoolean FrameScrolling
       {
           get { return (DefaultableBoolean)this.GetValue(FrameScrollingID, 0); }
           set { this.SetValue(FrameScrollingID, value); }
       }

       /// <summary>
       /// Allows to specify the user control url that should be loaded in the TemplateContainer
       /// </summary>
       [LocalizedDescription("LD_ContentPane_P_UserControlUrl")]
       [NotifyParentProperty(true)]
       [DefaultValue("")]
       [LocalizedCategory("LC_Behavior")]

       public string UserControlUrl
        {
            get { return (string)this.GetValue(UserControlUrlID, string.Empty); }
            set
            {
                // Null is stored as empty, and a change of letter case alone is ignored.
                if (value == null) value = string.Empty;

                if (this.UserControlUrl.ToLowerInvariant().Equals(value.ToLowerInvariant()))
                    return;

                // Clearing the template and loaded flag makes the next Template read load the new
                // user control.
                base.Template = null;
                this._userLoaded = false;
                this._isContentModified = true;

                this.SetValue(UserControlUrlID, value);
                this.UserControlChanged();
            }
        }

        /// <summary>
        /// Specifies the title for the IFrame that hosts the content of this content pane.
        /// </summary>
        /// <remarks>If this value is not set then the value will be defaulted to the <see cref="ContentPane.ContentUrl"/> property.</remarks>
        [LocalizedDescription("LD_ContentPane_P_FrameTitle")]
        [NotifyParentProperty(true)]
        [DefaultValue("[Default]")]
        [LocalizedCategory("LC_Behavior")]
        public string FrameTitle
        {
            // The "[Default]" marker makes the iframe title fall back to the content URL at render
            // time.
            get { return (string)this.GetValue(FrameTitleID, "[Default]"); }
            set { this.SetValue(FrameTitleID, value); }
        }


        /// <summary>
        /// Specifies an instance of a class that implements System.Web.UI.ITemplate that defines the contents of the layout container pane.
        /// </summary>

        [DefaultValue((string)null)]
        [TemplateContainer(typeof(TemplateContainer))]
        [TemplateInstance(TemplateInstance.Single)]
        public override ITemplate Template
        {
            get
            {
                // Reading the template loads the user control lazily the first time it is needed.
                this.EnsureUserControl();
                return base.Template;
            }
            set
            {
                // A new template marks the content modified and stops a later read from replacing
                // it with the user control.
                if (base.Template != value)
                {
                    this._isContentModified = true;
                    this._userLoaded = false;
                }
                base.Template = value; 
            }
        }

        /// <summary>
        /// This property is not supported by the content pane.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Unit Height
        {
            get { return base.Height; }
            set { base.Height = value; }
        }

        /// <summary>
        /// This property is not supported by the content pane.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Unit Width
        {
            get { return base.Width; }
            set { base.Width = value; }
        }

        /// <summary>
        /// This property is not supported by the content pane.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override short TabIndex
        {
            get { return base.TabIndex; }
            set { base.TabIndex = value; }
        }

        /// <summary>
        /// This property is not supported by the content pane.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        /// <summary>
        /// This property is not supported by the content pane.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool EnableTheming
        {
            get { return base.EnableTheming; }
            set { base.EnableTheming = value; }
        }

        /// <summary>
        /// This property is not supported by the content pane.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool EnableViewState
        {
            get { return base.EnableViewState; }
            set { base.EnableViewState = value; }
        }

        /// <summary>
        /// This property is not supported by the content pane.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string AccessKey
        {
            get { return base.AccessKey; }
            set { base.AccessKey = value; }
        }

        /// <summary>
        /// This property is not supported by the content pane.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string SkinID
        {
            get { return base.SkinID; }
            set { base.SkinID = value; }
        }


        /// <summary>
        /// Gets or sets the CSS class applied to the pane.
        /// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [LocalizedDescription("LD_P_CssClass")]
        [LocalizedCategory("LC_Appearance")]
        public string CssClass
        {
            get { return (string)this.GetValue(CssClassID, string.Empty); }
            set { this.SetValue(CssClassID, value); }
        }


        #endregion


        #region Properties


        #region Properties - Overriden


        #region PropCount
        protected override int PropCount
        {
            get { return 5; }
        }
        #endregion // PropCount
        #region ID Property

        /// <summary>
        /// Gets/Sets value of <b>ID</b> property.
        /// </summary>
        public override string ID
        {
            // The id reads as null only while the pane renders, so its own tag is written without
            // an id attribute.
            get { return this._renderTime ? null : base.ID; }
            set
            {
                base.ID = value;
            }
        }

        #endregion //ID Property

        #endregion  // Properties - Overriden


        #endregion //Properties


        #region Methods

        /// <summary>
        /// Returns a child control in the content pane by its id.
        /// </summary>
        /// <remarks>
        /// FindChildControl uses recursion to find a controlin the content pane.
        /// If you set the content of the contentpane through the ContentUrl property,
        /// do not expect FindChildControl to return a control.
        /// </remarks>
        /// <param name="id">The id of the child control. Not the uniqueid of the control.</param>
        /// <returns>A reference to the found control or null.</returns>
        public System.Web.UI.Control FindChildControl(string id)
        {
            return this.FindControlRecursive(this, id);
        }

        /// <summary>
        /// Walks every descendant, checking each child's naming container for the id; a match
        /// counts only when its id equals the requested id or is its last segment after ':' or '$',
        /// compared without case.
        /// </summary>
        private System.Web.UI.Control FindControlRecursive(System.Web.UI.Control cc, string id)
        {
            if (cc == null || !cc.HasControls())
                return null;

            foreach (System.Web.UI.Control cc2 in cc.Controls)
            {
                System.Web.UI.Control targetControl = cc2.FindControl(id);

                if (targetControl != null)
                {
                    // The id is lowered here, so later matches and deeper calls use the lowered
                    // form.
                    id = id.ToLower(CultureInfo.InvariantCulture);
                    string targetControlId = targetControl.ID.ToLower(CultureInfo.InvariantCulture);
                    if (id.Equals(targetControlId) || id.EndsWith(":" + targetControlId) || id.EndsWith("$" + targetControlId))
                        return targetControl;

                }

                if ((targetControl = FindControlRecursive(cc2, id)) != null)
                {
                    return targetControl;
                }
            }
            return null;
        }

        /// <summary>
        /// Method used to render the control.
        /// </summary>
        public override void RenderControl(System.Web.UI.HtmlTextWriter writer)
        {
            // Sets the flag the ID getter reads; an exception inside base rendering leaves it set.
            this._renderTime = true;
            base.RenderControl(writer);
            this._renderTime = false;
        }

        internal void SetAsync()
        {
            this._async = true;
        }


        /// <summary>
        /// Renders the contents of the control.
        /// </summary>
        /// <param name="writer">Encapsulated html output</param>
        protected override void RenderContents(System.Web.UI.HtmlTextWriter writer)
        {
            string url = this.ContentUrl;
            // Matches the two-character rule used elsewhere: one-character URLs count as none.
            if (url.Length > 1)
            {
                if (!this._loadUrl) url = "javascript:''";

                writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Src, url);
                writer.AddAttribute("marginheight", "0");
                writer.AddAttribute("marginwidth", "0");
                writer.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.Width, "100%");
                writer.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.Height, "100%");

                DefaultableBoolean val = this.FrameBorder;
                if (val != DefaultableBoolean.NotSet)
                    writer.AddAttribute("frameborder", val == DefaultableBoolean.True ? "1" : "0");

                val = this.FrameScrolling;
                if (val != DefaultableBoolean.NotSet)
                    writer.AddAttribute("scrolling", val == DefaultableBoolean.True ? "yes" : "no");

                string title = this.FrameTitle;
                // e.g. ContentUrl "page.aspx" with no title set gives title "page.aspx"; when
                // loading is off the title is the script placeholder instead.
                if (title.Equals("[Default]"))
                    title = url;

                writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Title, title);
                writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Iframe);

                // The fallback text is shown only by browsers that cannot display inline frames.
                url = SR.GetString("LS_ContentPane_IFrameContent");
                writer.Write(string.IsNullOrEmpty(url) ? "Your browser does not support inline frames" : url);

                writer.RenderEndTag();
            }
            else if (this._async)
            {
                // Asynchronous panes render only a placeholder; their content arrives later.
                writer.Write("&nbsp;");
            }
            else
            {
                // Reading Template here may load the user control first.
                if (this.Template != null || this.HasControls())
                {
                    this.RenderChildren(writer);
                    return;
                }
                else if (this.HasTemplate)
                {
                    this.TemplateContainer.RenderControl(writer);
                    return;
                }

                writer.Write("&nbsp;");
            }
        }

        private void EnsureUserControl()
        {
            if (this._userLoaded)
                return;

            string url = this.UserControlUrl;
            // User controls are loaded only at run time with a page present and a URL of at least
            // two characters.
            if (url.Length < 2
                || this.Page == null || this.DesignMode)
            {
                return;
            }
  
            try
            {
                // Load failures are swallowed and the loaded flag stays false, so each Template
                // read retries the load.
                base.Template = this.Page.LoadTemplate(url);
                this._userLoaded = true;
            }
            catch (NullReferenceException) { }
            catch (System.Web.HttpException) { }
            catch (ArgumentException) { }

        }

        /// <summary>
        /// A method that is called when the <see cref="ContentPane.UserControlUrl"/> value is set.
        /// </summary>
        protected internal virtual void UserControlChanged()
        {
        }


        /// <summary>
        /// True means an iframe URL, False a user control URL, NotSet neither; ContentUrl takes
        /// priority.
        /// </summary>
        internal DefaultableBoolean HasContentOrUserUrl()
        {
            if (this.ContentUrl.Length > 1)
                return DefaultableBoolean.True;

            if (this.UserControlUrl.Length > 1)
                return DefaultableBoolean.False;

            return DefaultableBoolean.NotSet;
        }


        internal void RenderDesignUrl(System.Web.UI.HtmlTextWriter writer)
        {
            // Render a description of the area covered by this frame / control when in designer mode.
            DefaultableBoolean b = this.HasContentOrUserUrl();
            if (b == DefaultableBoolean.NotSet)
                return;

            // Design-time only: shows which URL the pane is bound to, with the URL itself bold and
            // underlined.
            writer.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.PaddingLeft, "10px");
            writer.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.PaddingTop, "10px");
            writer.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.FontFamily, "verdana");
            writer.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.FontSize, "11px");
            writer.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.Color, "#003090");

            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Div);



            writer.Write(b == DefaultableBoolean.True ? "ContentUrl:" : "UserControlUrl:");

            writer.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.FontWeight, "bold");
            writer.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextDecoration, "underline");
            writer.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.PaddingTop, "4px");

            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Div);
            writer.Write(b == DefaultableBoolean.True ? this.ContentUrl : this.UserControlUrl);
            writer.RenderEndTag();


            writer.RenderEndTag();

        }


        #endregion

    }

    
    /// <summary>
    /// An image button used in dialogs that also writes its alternate text to the client.
    /// </summary>
    public class DialogButton : Infragistics.Web.UI.Framework.ImageButton
    {
        /// <summary>
        /// Creates an instance of the DialogButton.
        /// </summary>
        /// <param name="runBot">An object of type <see cref="RunBot"/>. The starting point for all Infragistics framework interactions.</param>
        /// <param name="name">The base name of the images to be rendered for this ImageButton.</param>
        /// <param name="defaultAltText">Default alternate text to be rendered within the image's "alt" attribute.</param>
        public DialogButton(Infragistics.Web.UI.Framework.RunBot runBot, string name, string defaultAltText)
            : base(runBot, name, defaultAltText)
        {
        }

        /// <summary>
        /// Will store any attribute that is configured to render as a javascript property in the input element that was rendered.
        /// </summary>
        protected override void SaveClientOnlyProperties()
        {
            base.SaveClientOnlyProperties();

            // The alternate text is sent to the client under property name "a".
            this.WriteClientOnlyProperty("a", this.GetRenderAltText());
        }
    }
    #endregion //Web.UI.LayoutControls
}
