/*
 * Implements a dialog-window server control that keeps most of its settings in a RunBot, which
 * CreateRunBot supplies as a DialogWindowBot. Each setting is keyed either by an integer from
 * DialogWindowBot.PropertyIds or by a short string key. The content pane and header are built by
 * CreateChildControls the first time either property is read. Resizer, RoundedCorners and
 * AutoPostBackFlags are created on first access, and their view state travels as one extra slot
 * through SaveAdditionalViewState and LoadAdditionalViewState. Moved, Resized and StateChanged
 * handlers live in the Events list under string keys and are raised through the On* methods.
 * During a callback, CallbackRender returns the client state followed by the rendered contents,
 * and OnPreRender fills an empty Width or Height from the measured control size.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.IO;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.LayoutControls
{
    /// <summary>
    /// Represents a web dialog window layout control.
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    [Designer("Infragistics.Web.UI.Design.DialogWindowDesigner,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [ToolboxData("<{0}:WebDialogWindow runat=\"server\" Width=\"400px\" Height=\"300px\" ></{0}:WebDialogWindow>")]
    [System.Drawing.ToolboxBitmap(typeof(WebDialogWindow), "WebDialogWindow.png")]    
    [UltraLicense("WebDialogWindow")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    public class WebDialogWindow : LayoutControl
    {
        #region Members

        /// <summary>
        /// Stays null until CreateChildControls runs; the ContentPane getter forces that through
        /// EnsureChildControls.
        /// </summary>
        private DialogWindowContentPane _contentPane;
        /// <summary>
        /// Set together with _contentPane in CreateChildControls and read through the Header
        /// getter.
        /// </summary>
        private DialogWindowHeader _header;
        /// <summary>
        /// Created by the Resizer getter on first access; while it is null, SaveAdditionalViewState
        /// writes no resizer state.
        /// </summary>
        private Resizer _resizer;
        /// <summary>
        /// Created lazily by the RoundedCorners getter, which passes the current view-state
        /// tracking flag.
        /// </summary>
        private DialogWindowRoundedCorners _roundedCorners;
        /// <summary>
        /// Created lazily by the AutoPostBackFlags getter and saved as the third slot of the
        /// additional view state.
        /// </summary>
        private DialogWindowAutoPostBackFlags _autoPostBackFlags;
        internal string[] MinMaxClientSize;
        /// <summary>
        /// Only CallbackRender assigns this field, and only to true, when
        /// UpdateChildControlsByAsyncPostBack is false; IsAsyncMode exposes it.
        /// </summary>
        private bool _async;
        /// <summary>
        /// When true, the Width and Height setters also write the value into the inline CSS style;
        /// OnPreRender switches it off while it fills in a default size.
        /// </summary>
        internal bool fixWidthHeight;
        /// <summary>
        /// String key under which CssClass is stored in the RunBot.
        /// </summary>
        private static readonly string CssClassID = "CC";

        #endregion //Members

        #region Constructor

        /// <summary>
        /// Creates an instance of the WebDialogWindow
        /// </summary>
        public WebDialogWindow() { }

        #endregion //Constructor

        #region Base class over-ridden properties

        #region Properties

        #region Modal

        /// <summary>
        /// Gets/sets whether the current dialog is a modal dialog
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_P_Modal")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(false)]
        public bool Modal
        {
            get
            {
                // Read from the RunBot under its integer property id; returns false if the value
                // was never set.
                return (bool)RunBot.GetValue((int)DialogWindowBot.PropertyIds.Modal, false);
            }
            set
            {
                RunBot.SetValue((int)DialogWindowBot.PropertyIds.Modal, value);
            }
        }
        #endregion //Modal

        #region ModalTabIndices

        /// <summary>
        /// String key for ModalTabIndices in the RunBot, unlike the integer ids used by most other
        /// properties.
        /// </summary>
        private static readonly string ModalTabIndicesID = "M";

        /// <summary>
        /// When <see cref="P:Infragistics.Web.UI.LayoutControls.WebDialogWindow.Modal"/> is <b>True</b>, gets/sets whether to use unique tab indices for all child controls.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_P_ModalTabIndices")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(true)]
        public bool ModalTabIndices
        {
            get
            {
                // Defaults to true when nothing is stored, matching the DefaultValue attribute.
                return (bool)RunBot.GetValue(ModalTabIndicesID, true);
            }
            set
            {
                RunBot.SetValue(ModalTabIndicesID, value);
            }
        }

        #endregion //ModalTabIndices

        #region ModalBackgroundCssClass

        /// <summary>
        /// String key for the modal background CSS class in the RunBot.
        /// </summary>
        private static readonly string ModalBackgroundCssClassID = "CM";

        /// <summary>
        /// Gets/sets the CSS class name to be applied to the element when <see cref="P:Infragistics.Web.UI.LayoutControls.WebDialogWindow.Modal"/> is True.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_P_ModalBackgroundCssClass")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue("")]
        public string ModalBackgroundCssClass
        {
            get
            {
                return (string)RunBot.GetValue(ModalBackgroundCssClassID, string.Empty);
            }
            set
            {
                RunBot.SetValue(ModalBackgroundCssClassID, value);
            }
        }
        #endregion //ModalBackgroundCssClass

        #region UpdateChildControlsByAsyncPostBack

        private static readonly string UpdateChildControlsByAsyncPostBackID = "U";

        /// <summary>
        /// Gets/sets whether to update child controls on an async post back.
        /// </summary>
        [DefaultValue(true)]
        [LocalizedCategory("LC_Behavior")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool UpdateChildControlsByAsyncPostBack
        {
            get
            {
                // Defaults to true; CallbackRender reads this to decide whether to switch the
                // control into async mode.
                return (bool)RunBot.GetValue((int)DialogWindowBot.PropertyIds.UpdateChildControlsByAsyncPostBack, true);
                
            }
            set
            {
                RunBot.SetValue((int)DialogWindowBot.PropertyIds.UpdateChildControlsByAsyncPostBack, value);
            }
        }
        #endregion //UpdateChildControlsByAsyncPostBack
        #endregion //Properties

        #endregion //Base class over-ridden properties

        #region Properties

        #region UseBodyAsParent

        /// <summary>
        /// String key for UseBodyAsParent in the RunBot.
        /// </summary>
        private static readonly string UseBodyAsParentID = "UB";

        /// <summary>
        /// Gets/Sets whether to use the body element as the dialog window's parent.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// <b>WebDialogWindow</b> is rendered as a div element on the WebForm. By default this div is rendered
        /// within the parent control or containing div. When Modal is set to True, the background behind the dialog
        /// is dimmed to focus on the dialog window. In this scenario, you may also like to use the body as the dialog's
        /// parent to ensure that the whole browser window is dimmed.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_WebDialogWindow_P_UseBodyAsParent")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(false)]
        public bool UseBodyAsParent
        {
            get
            {
                return (bool)RunBot.GetValue(UseBodyAsParentID, false);
            }
            set
            {
                RunBot.SetValue(UseBodyAsParentID, value);
            }
        }

        #endregion //UseBodyAsParent
		
        #region Left

        /// <summary>
        /// Specifies the initial horizontal position of the left edge of the WebDialogWindow. Please see the InitialLocation property for more details.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_P_Left")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(typeof(System.Web.UI.WebControls.Unit), "")]
        public System.Web.UI.WebControls.Unit Left
        {
            get
            {
				// The position is stored as a string and converted back to a Unit here; an empty
				// stored string becomes Unit.Empty.
				return ControlObject.ConvertToUnit((string)RunBot.GetValue((int)DialogWindowBot.PropertyIds.Left, string.Empty), Unit.Empty, true);
            }
            set
            {
				// An empty Unit is stored as an empty string so the getter can return Unit.Empty.
				// Invariant culture keeps the decimal point stable, so 12.5% is always stored as
				// "12.5%", never "12,5%".
				RunBot.SetValue((int)DialogWindowBot.PropertyIds.Left, value.IsEmpty ? string.Empty : value.ToString(CultureInfo.InvariantCulture));
            }
        }

        #endregion //Left

        #region Top
        /// <summary>
        /// Specifies the initial vertical position of the top edge of the WebDialogWindow.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_P_Top")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(typeof(System.Web.UI.WebControls.Unit), "")]
        public System.Web.UI.WebControls.Unit Top
        {
            get
            {
                // Same string round trip as Left: the stored text is converted back to a Unit, and
                // an empty string yields Unit.Empty.
                return ControlObject.ConvertToUnit((string)RunBot.GetValue((int)DialogWindowBot.PropertyIds.Top, string.Empty), Unit.Empty, true);
            }
            set
            {
                // Stores an empty string for an empty Unit, otherwise the invariant-culture text,
                // exactly as the Left setter does.
                RunBot.SetValue((int)DialogWindowBot.PropertyIds.Top, value.IsEmpty ? string.Empty : value.ToString(CultureInfo.InvariantCulture));
            }
        }

        #endregion //Top

        #region InitialLocation

        /// <summary>
        /// Gets/sets the initial location of the dialog window.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_P_InitialLocation")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(DialogWindowPosition.Manual)]
        public DialogWindowPosition InitialLocation
        {
            get
            {
                // The enum is stored as an int and cast back; when nothing is stored, the getter
                // returns the member whose value is 0.
                return (DialogWindowPosition)(int)RunBot.GetValue((int)DialogWindowBot.PropertyIds.InitialLocation, 0);

            }
            set
            {
                // Stored as its integer value so the RunBot holds a plain number rather than the
                // enum type.
                RunBot.SetValue((int)DialogWindowBot.PropertyIds.InitialLocation, (int)value);
            }
        }

        #endregion //InitialLocation

        #region Height
        /// <summary>
        /// Specifies the initial height of the WebDialogWindow. Please see the InitialLocation property for more details.
        /// </summary>
        public override Unit Height
        {
            get
            {
                // In the designer the WebControl's own Height is returned, so design-surface
                // sizing does not depend on the RunBot.
                if (this.DesignMode)
                    return base.Height;
                
                // Outside design mode the RunBot copy is authoritative; the setter keeps it in
                // step with base.Height.
                return (Unit)RunBot.GetValue((int)DialogWindowBot.PropertyIds.Height, Unit.Empty, true);
                
            }
            set
            {
                // Writes base.Height first, then the optional inline style, then the RunBot, so
                // all three agree after a set.
                base.Height= value;
                // Only a non-empty height is written as inline CSS, and only while fixWidthHeight
                // is on; OnPreRender turns it off so its default-size assignment adds no inline
                // style.
                if (fixWidthHeight && !value.IsEmpty)
                {
                    Attributes.CssStyle["height"] = value.ToString(CultureInfo.InvariantCulture);
                }
                RunBot.SetValue((int)DialogWindowBot.PropertyIds.Height, value);
            }
        }
        #endregion //Height
		
        #region Width
        /// <summary>
        /// Specifies the initial width of the WebDialogWindow. Please see the InitialLocation property for more details.
        /// </summary>
        public override Unit Width
        {
            get
            {
                // In design mode the WebControl's own Width is returned, mirroring the Height
                // getter.
                if (this.DesignMode)
                    return base.Width;
                // Outside design mode the RunBot value is returned, which can be empty until
                // OnPreRender fills it from WidthOfControl.
                return (Unit)RunBot.GetValue((int)DialogWindowBot.PropertyIds.Width, Unit.Empty, true);
                
            }
            set
            {
                // The same three-step write as Height: base value, optional inline style, then
                // RunBot.
                base.Width = value;
                // Writes a non-empty width into the inline style only when fixWidthHeight is on,
                // e.g. a 400px width becomes the CSS width value "400px".
                if (fixWidthHeight && !value.IsEmpty)
                {
                    Attributes.CssStyle["width"] = value.ToString(CultureInfo.InvariantCulture);
                }
                RunBot.SetValue((int)DialogWindowBot.PropertyIds.Width, value);
            }
        }

        #endregion //Width

        #region Movable

        /// <summary>
        /// Specifies whether the user can move the WebDialogWindow using the mouse.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_P_Movable")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(true)]
        public bool Moveable
        {
            get
            {
                
                // Defaults to true when unset, so the window can be dragged unless this is turned
                // off.
                return (bool)RunBot.GetValue((int)DialogWindowBot.PropertyIds.Movable, true);
                
            }
            set
            {
                RunBot.SetValue((int)DialogWindowBot.PropertyIds.Movable, value);
            }
        }
		
        #endregion //Movable
	
        #region MaintainLocationOnScroll

        /// <summary>
        /// Gets/sets whether the dialog window's location remains the same when the document is scrolled.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_P_MaintainLocationOnScroll")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(false)]
        public bool MaintainLocationOnScroll
        {
            get
            {
                // Defaults to false when the RunBot holds no value.
                return (bool)RunBot.GetValue((int)DialogWindowBot.PropertyIds.MaintainLocationOnScroll, false);
            }
            set
            {
                RunBot.SetValue((int)DialogWindowBot.PropertyIds.MaintainLocationOnScroll, value);
            }
        }
        #endregion //MaintainLocationOnScroll

        #region AccessKey

        /// <summary>
        /// Specifies the accelerator key used to select the WebDialogWindow.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string AccessKey
        {
            get
            {
                // Only forwards to the base; the override exists to hide the property from the
                // property grid and from IntelliSense.
                return base.AccessKey;
            }
            set
            {
                base.AccessKey = value;
            }
        }
        #endregion //AccessKey
		
        #region CssClass
        /// <summary>
        /// Specifies the class name of the CSS that defines the style for the WebDialogWindow.
        /// </summary>
        [DefaultValue("")]
        [LocalizedDescription("LD_P_CssClass")]
        [LocalizedCategory("LC_Appearance")]
        public string CssClass
        {
            get
            {
                
                // Read from the RunBot under CssClassID instead of from WebControl state; an unset
                // value gives an empty string.
                return (string)RunBot.GetValue(CssClassID, string.Empty);
                
            }
            set
            {
                RunBot.SetValue(CssClassID, value);                
            }
        }
        #endregion //CssClass

        #region WindowState

        /// <summary>
        /// Gets/sets the window state of the dialog window
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_P_WindowState")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(DialogWindowState.Normal)]
        public DialogWindowState WindowState
        {
            get
            {
                // Defaults to Normal when no state has been stored.
                return (DialogWindowState)RunBot.GetValue((int)DialogWindowBot.PropertyIds.DialogWindowState, DialogWindowState.Normal);
            }
            set
            {
                // The current state is copied to LastWindowState before the new one is stored. For
                // example, going from Normal to Minimized leaves LastWindowState at Normal, while
                // setting Minimized a second time makes LastWindowState Minimized too.
                LastWindowState = WindowState;
                RunBot.SetValue((int)DialogWindowBot.PropertyIds.DialogWindowState, value);                
            }
        }
        #endregion //WindowState

        #region LastWindowState

        /// <summary>
        /// Private; it is written only by the WindowState setter and kept in the RunBot alongside
        /// the other settings.
        /// </summary>
        private DialogWindowState LastWindowState
        {
            get
            {                
                return (DialogWindowState)RunBot.GetValue((int)DialogWindowBot.PropertyIds.LastWindowState, DialogWindowState.Normal);
            }
            set
            {
                RunBot.SetValue((int)DialogWindowBot.PropertyIds.LastWindowState, value);
            }
        }

        #endregion //LastWindowState

        #region ContentPane

        /// <summary>
        /// Returns the DialogWindowContentPane object.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_P_ContentPane")]
        [LocalizedCategory("LC_Layout")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public DialogWindowContentPane ContentPane
        {
            get
            {
                // The first read builds both the pane and the header through EnsureChildControls,
                // which runs CreateChildControls at most once.
                if (_contentPane == null)
                {
                    EnsureChildControls();
                }
                return _contentPane;
            }
        }

        #endregion //ContentPane

        #region Header

        /// <summary>
        /// Returns the DialogWindowHeader object.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_P_Header")]
        [LocalizedCategory("LC_Behavior")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public DialogWindowHeader Header
        {
            get
            {
                // Reading Header before ContentPane also creates the content pane, because both
                // come from the same CreateChildControls call.
                if (_header == null)
                {
                    EnsureChildControls();
                }
                return _header;
            }
        }

        #endregion //Header

        #region CreateChildControls
        /// <summary>
        /// Adds the content pane first and the header second, so they sit at Controls[0] and
        /// Controls[1] before the base adds any children of its own.
        /// </summary>
        protected override void CreateChildControls()
        {
            // Goes through the virtual factory, so a derived class can supply its own pane type;
            // the fields hold whatever the factories return.
            _contentPane = CreateContentPane();
            this.Controls.Add(_contentPane);
            _header = CreateHeader();
            this.Controls.Add(_header);
            base.CreateChildControls();
        }
        #endregion //CreateChildControls

		#region ClientEvents

		/// <summary>
		/// Returns a reference to the <b>DialogWindowClientEvents</b> object that defines client-side events. Client events are written out as JavaScript functions that can be called when certain actions happen on the webDialogWindow client. The <b>DialogWindowClientEvents</b> class exposes properties for each event:
		/// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_ClientEvents")]
        public DialogWindowClientEvents ClientEvents
        {
            // The base class creates and caches this object through CreateClientEvents; the cast
            // works because that override returns a DialogWindowClientEvents.
            get { return (DialogWindowClientEvents)this.GetClientEventsObject(); }
        }

        protected override ClientEventsBase CreateClientEvents()
        {
            // Passes the current tracking flag, so an object created after tracking has begun
            // records its changes in view state.
            return new DialogWindowClientEvents(this, this.IsTrackingViewState);
        }

		#endregion //ClientEvents

        #region AutoPostBackFlags

        /// <summary>
        /// Gets the DialogWindowAutoPostBackFlags object.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_P_AutoPostBackFlags")]
        [LocalizedCategory("LC_Behavior")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DialogWindowAutoPostBackFlags AutoPostBackFlags
        {
            get
            {
                if (_autoPostBackFlags == null)
                {
                    // Created with the current tracking flag, so changes made after TrackViewState
                    // are recorded.
                    _autoPostBackFlags = new DialogWindowAutoPostBackFlags(this.IsTrackingViewState);
                }
                return _autoPostBackFlags;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAutoPostBackFlags()
        {
            // Follows the designer's ShouldSerialize and Reset naming pattern: serialize only when
            // the object exists and holds non-default values.
            return _autoPostBackFlags != null && !_autoPostBackFlags.IsEmpty;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAutoPostBackFlags()
        {
            // Checks first so that a reset never creates the flags object through the getter when
            // there is nothing to clear.
            if (ShouldSerializeAutoPostBackFlags())
            {
                AutoPostBackFlags.Reset();
            }
        }

        #endregion

        #region Resizer

        /// <summary>
        /// Gets/sets whether and how the WebDialogWindow can be resized.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_P_Resizer")]
        [LocalizedCategory("LC_Behavior")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Resizer Resizer
        {
            get
            {
                if (_resizer == null)
                {
                    // Built lazily with the current tracking flag; TrackViewState also creates it
                    // through this getter.
                    _resizer = new Resizer(this.IsTrackingViewState);
                }
                return _resizer;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeResizer()
        {
            // True only when a resizer exists and carries non-default settings.
            return _resizer != null && !_resizer.IsEmpty;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetResizer()
        {
            // Resets only when the resizer has data, so nothing is allocated for an unused
            // resizer.
            if (ShouldSerializeResizer())
                Resizer.Reset();
        }

        #endregion //Resizer;

        #region RoundedCorners

        /// <summary>
        /// Returns the DialogWindowRoundedCorners object.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_P_RoundedCorners")]
        [LocalizedCategory("LC_Appearance")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DialogWindowRoundedCorners RoundedCorners
        {
            get
            {
                if (_roundedCorners == null)
                {
                    // Created lazily like Resizer, and saved as the second slot of the additional
                    // view state.
                    _roundedCorners = new DialogWindowRoundedCorners(this.IsTrackingViewState);
                }
                return _roundedCorners;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeRoundedCorners()
        {
            // Serialize only when the rounded-corners object exists and is not empty.
            return _roundedCorners != null && !_roundedCorners.IsEmpty;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetRoundedCorners()
        {
            // Skips the reset when nothing is set, so the getter never creates the object just to
            // clear it.
            if (ShouldSerializeRoundedCorners())
                RoundedCorners.Reset();
        }

        #endregion //RoundedCorners

        #region DesignTimeMinimize

        /// <summary>
        /// A plain field: it lives neither in the RunBot nor in view state, so its value lasts only
        /// for this instance.
        /// </summary>
        private bool _minimize = false;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(false)]
        [LocalizedDescription("LD_WebDialogWindow_P_DesignTimeMinimize")]
        public bool DesignTimeMinimize
        {
            get { return _minimize; }
            set { _minimize = value; }
        }

        #endregion //DesignTimeMinimize

        #endregion //Public Properties

        #region Protected Methods

        #region CreateContentPane

        /// <summary>
        /// Creates the DialogWindowContentPane instance.
        /// </summary>
        /// <returns></returns>
        protected virtual DialogWindowContentPane CreateContentPane()
        {
            // ControlMain links the pane back to this dialog.
            return new DialogWindowContentPane()
            {
                ControlMain = this
            };
        }

        #endregion //CreateContentPane

        #region CreateHeader

        /// <summary>
        /// Creates the DialogWindowHeader instance.
        /// </summary>
        /// <returns></returns>
        protected virtual DialogWindowHeader CreateHeader()
        {
            // The header is linked back to this dialog in the same way as the content pane.
            return new DialogWindowHeader()
            {
                ControlMain = this
            };
        }

        #endregion //CreateHeader

        #region CreateRunBot

        protected override RunBot CreateRunBot()
        {
            // Every property getter and setter in this class goes through this bot; its
            // PropertyIds enum supplies the integer keys.
            return new DialogWindowBot(this);
        }

        #endregion //CreateRunBot

        #region CreateRenderer

        protected override RendererBase CreateRenderer()
        {
            // Supplies the DialogWindowRenderer this control uses, in the same way CreateRunBot
            // supplies its bot.
            return new DialogWindowRenderer();
        }
        #endregion //Create Renderer

        #region EnsureTemplates

        public override void EnsureTemplates()
        {
            // Instantiates the template only when one is set and the pane is still empty, so
            // repeated calls never duplicate the template's controls.
            if (this.ContentPane.Template != null && !this.ContentPane.HasControls())
            {
                this.RunBot.InstantiateTemplate(this.ContentPane, this.ContentPane.Template);
            }
        }
        #endregion //EnsureTemplates

        #region SaveAdditionalViewState

        /// <summary>
        /// Returns the bare resizer state when the other two parts have nothing to save, otherwise
        /// a three-element array. For example, if only the resizer has state, the raw resizer
        /// object is returned; if the flags have state, the result is {resizerState, null,
        /// flagsState}.
        /// </summary>
        protected override object SaveAdditionalViewState()
        {
            object resizerState = null;
            object roundedCornersState = null;
            object localAutoPostBackFlags = null;

            if (_resizer != null)
            {
                resizerState = ((IStateManager)_resizer).SaveViewState();
            }

            if (_roundedCorners != null)
            {
                roundedCornersState = ((IStateManager)_roundedCorners).SaveViewState();
            }    

            if (_autoPostBackFlags != null)
            {
                localAutoPostBackFlags = ((IStateManager)_autoPostBackFlags).SaveViewState();
            }

            // Shortcut case: when neither rounded corners nor flags have state, the resizer state
            // alone (possibly null) is returned.
            if (roundedCornersState == null && localAutoPostBackFlags == null)
            {
                return resizerState;
            }

            // The slot order (resizer, rounded corners, flags) must match the indices that
            // LoadAdditionalViewState reads.
            return new object[] { resizerState, roundedCornersState, localAutoPostBackFlags };
        }
        #endregion //SaveAdditionalViewState

        #region LoadAdditionalViewState

        protected override void LoadAdditionalViewState(object savedState)
        {
            // By default the whole saved value is treated as resizer state, which is the shortcut
            // form written by SaveAdditionalViewState.
            object resizerState = savedState;
            object roundedCornersState = null;
            object localAutoPostBackFlags = null;
            // An object[] signals the three-slot form; anything else is taken as the bare resizer
            // state.
            object[] states = savedState as object[];
            if (states != null)
            {
                resizerState = states[0];
                roundedCornersState = states[1];
                localAutoPostBackFlags = states[2];
            }


            // Uses the property rather than the field, so the resizer is created if needed before
            // its state is loaded.
            if (resizerState != null)
            {
                ((IStateManager)this.Resizer).LoadViewState(resizerState);
            }

            // A null slot leaves the rounded corners untouched; otherwise the getter creates the
            // object before loading.
            if (roundedCornersState != null)
            {
                ((IStateManager)RoundedCorners).LoadViewState(roundedCornersState);
            }

            // A null slot means no flags were saved, so the flags keep their current values.
            if (localAutoPostBackFlags != null)
                ((IStateManager)AutoPostBackFlags).LoadViewState(localAutoPostBackFlags);
        }

        #endregion //LoadAdditionalViewState

        #region TrackViewState

        /// <summary>
        /// Calls the base first, then starts tracking on all three sub-objects. Reading them
        /// through their properties creates any that do not yet exist, so after this call none of
        /// the three fields is null.
        /// </summary>
        protected override void TrackViewState()
        {
            base.TrackViewState();
            ((IStateManager)this.Resizer).TrackViewState();
            ((IStateManager)this.RoundedCorners).TrackViewState();            
            ((IStateManager)this.AutoPostBackFlags).TrackViewState();
        }
        #endregion //TrackViewState

        #endregion //Protected Methods

        #region Events

        #region Server Event

        #region ServerEvents

        /// <summary>
        /// Keys into the Events handler list; each event uses its own string so its handlers stay
        /// separate.
        /// </summary>
        internal const string ServerEvent_Moved = "Move";
        internal const string ServerEvent_Resized = "Resize";
        internal const string ServerEvent_StateChanged = "State";
        internal const string ServerEvent_PinnedChanged = "Pinned";
        #endregion //ServerEvents

        #region Moved


        /// <summary>
        /// Handlers are stored in the Events list under ServerEvent_Moved, so several subscribers
        /// combine into one delegate.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_E_Moved")]
        public event DialogWindowMovedEventHandler Moved
        {
            add
            {
                Events.AddHandler(ServerEvent_Moved, value);
            }
            remove
            {
                Events.RemoveHandler(ServerEvent_Moved, value);
            }
        }


        #endregion // Moved

        #region Resized


        /// <summary>
        /// Event fired after the window has been resized.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_E_Resized")]
        public event DialogWindowResizedEventHandler Resized
        {
            add
            {
                // Stored under the Resized key; OnResized looks the delegate up by the same
                // string.
                Events.AddHandler(ServerEvent_Resized, value);
            }
            remove
            {
                Events.RemoveHandler(ServerEvent_Resized, value);
            }
        }


        #endregion // Resized

        #region StateChanged


        /// <summary>
        /// Event fired after the state of the dialog window has been changed.
        /// </summary>
        [LocalizedDescription("LD_WebDialogWindow_E_StateChanged")]
        public event DialogWindowStateChangedEventHandler StateChanged
        {
            add
            {
                // Stored under the StateChanged key and read back by OnStateChanged.
                Events.AddHandler(ServerEvent_StateChanged, value);
            }
            remove
            {
                Events.RemoveHandler(ServerEvent_StateChanged, value);
            }
        }


        #endregion // StateChanged

        #endregion //Server Event

        #region OnServerEvent

        #region OnMoved

        /// <summary>
        /// Raises Moved to every handler registered; a derived override must call the base method
        /// or those handlers will not run.
        /// </summary>
        protected internal virtual void OnMoved(DialogWindowMovedEventArgs e)
        {
            // The 'as' cast yields null when no handler is registered, and then nothing is raised.
            DialogWindowMovedEventHandler handler = Events[ServerEvent_Moved] as DialogWindowMovedEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion // OnMoved

        #region OnResized

        protected internal virtual void OnResized(DialogWindowResizedEventArgs e)
        {
            // Looks up the Resized delegate by its key; null means no subscribers, so nothing is
            // raised.
            DialogWindowResizedEventHandler handler = Events[ServerEvent_Resized] as DialogWindowResizedEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion // OnResized

        #region OnStateChanged

        protected internal virtual void OnStateChanged(DialogWindowStateChangedEventArgs e)
        {
            // Looks up the StateChanged delegate by its key and raises it only when at least one
            // handler exists.
            DialogWindowStateChangedEventHandler handler = Events[ServerEvent_StateChanged] as DialogWindowStateChangedEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion // OnStateChanged

        #endregion //OnServerEvent

        #endregion //Events

        #region Added by LayoutControlBase
        /// <summary>
        /// Exposes the flag that CallbackRender sets when child controls are not updated by async
        /// postback.
        /// </summary>
        internal bool IsAsyncMode
        {
            get { return _async; }
        }
        #region CallbackRender
        /// <summary>
        /// Appends two strings to the callback's return list in a fixed order: first the serialized
        /// client state, then the HTML of the control's contents.
        /// </summary>
        protected override void CallbackRender(Framework.CallbackObject callbackObject)
        {
            // Switches to async mode before rendering, so the flag is already set when
            // RenderContents runs.
            if (!UpdateChildControlsByAsyncPostBack)
            {
                _async = true;
            }
            StringBuilder stateString = new StringBuilder();
            ((IClientState)this.RunBot).WriteClientState(stateString);
            callbackObject.ReturnList.Add(stateString.ToString());
            // The render output is captured in a string instead of being written to the response,
            // so it can be returned with the callback.
            StringWriter stringWriter = new StringWriter();
            HtmlTextWriter writer = new HtmlTextWriter(stringWriter);
            this.RenderContents(writer);
            callbackObject.ReturnList.Add(stringWriter.ToString());
        }

        #endregion
        #endregion    
	
        #region OnPreRender

        /// <summary>
        /// Gives an unset Width or Height a value from the control's measured size before the base
        /// pre-render runs.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            bool oldValue = fixWidthHeight;
            // fixWidthHeight is turned off so the assignments below set the stored size without
            // adding inline CSS; the saved value is restored afterwards.
            fixWidthHeight = false;

            // Only an empty Width is replaced. For example, with no Width set and a WidthOfControl
            // of 400px, Width becomes 400px in both the base property and the RunBot.
            if (Width.IsEmpty)
            {
                Unit localWidth = this.WidthOfControl;
                if (!localWidth.IsEmpty)
                {
                    Width = localWidth;
                }
            }

            // Same rule for Height: an explicit height is never overwritten, and an empty measured
            // height leaves it empty.
            if (Height.IsEmpty)
            {
                Unit localHeight = this.HeightOfControl;
                if (!localHeight.IsEmpty)
                {
                    Height = localHeight;
                }
            }

            // Restored before base.OnPreRender, so any later Width or Height assignment behaves as
            // configured.
            fixWidthHeight = oldValue;
            base.OnPreRender(e);
        }
        #endregion //OnPreRender
    }
}
