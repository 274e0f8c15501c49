/*
 * Splits a data grid into a left-fixed section, a clipped scrolling middle section and a
 * right-fixed section, for headers, footers, filter rows, add-new rows, records and client row
 * templates. OnLoad registers CSS class names and subscribes to the grid's rendering events.
 * PreRender then writes fixedDir and colWidthCss attributes on every field, and the XSL handlers
 * emit templates that pick each cell's section from those attributes. FixedColumns and
 * ColumnSettings are the shared state: client actions in OnAction change FixedColumns, and every
 * handler reads its section counts from it. The fixed list and the class names travel between
 * requests through client properties, ViewState and the persistence methods, and OnUnload detaches
 * what OnLoad attached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Fixed state is kept in FixedColumns as a key plus a side, and per-column overrides are kept
    /// in ColumnSettings; everything rendered is derived from these two collections on each
    /// request. Scalar options live in client-state slots through GetValue and SetValue. Class
    /// names returned by the CSS registry live in plain fields that are carried across requests in
    /// ViewState.
    /// </summary>
    [Infragistics.Web.UI.Framework.LocalizedDisplayName("BHVR_ColumnFixing")]
    [LocalizedDescription("BHVRD_ColumnFixing")]
    public class ColumnFixing : GridBehavior, IColumnFixing, IBehaviorInterface, IColumnSettings, Infragistics.Web.UI.Framework.Persistence.ISupportPersistence
    {
        #region Constants
        // Client states property names
        const string SHOWLEFTSEPARATOR          = "P0";
        /// <summary>
        /// Only the matching property reads and writes each of these client-state keys through
        /// GetValue and SetValue. The keys must stay distinct, because two properties sharing a key
        /// would overwrite each other's value.
        /// </summary>
        const string SHOWRIGHTSEPARATOR         = "P1";
        const string SHOWFIXBUTTONS             = "P2";
        const string HEADERCSSCLASS             = "P3";
        const string CELLCSSCLASS               = "P4";
        const string FOOTERCSSCLASS             = "P5";
        const string SEPARATORCSSCLASS          = "P6";
        const string AUTOADJUSTCELLS            = "P7";
        const string FIXBUTTONALIGNMENT         = "P8";

        // markers
        const string _scrollDivMarker           = "unfixedDiv";
        /// <summary>
        /// InitializePinButton passes the first three names to the pin button as its defaults, and
        /// InitializeUnpinButton passes the three Pined names to the unpin button. Each triple is
        /// normal, hovered and pressed, in the order SetupDefaultImages takes them.
        /// </summary>
        const string _buttonImageUrl            = "igg_Unfix.gif";
        const string _buttonImageUrlHovered     = "igg_UnfixHover.gif";
        const string _buttonImageUrlPressed     = "igg_UnfixPressed.gif";
        const string _buttonImagePinedUrl       = "igg_Fix.gif";
        const string _buttonImagePinedUrlHovered = "igg_FixHover.gif";
        const string _buttonImagePinedUrlPressed = "igg_FixPressed.gif";
        #endregion Constants

        #region Member Variables
        /// <summary>
        /// Created on the first read of the ColumnSettings getter. While it is still null,
        /// SaveViewState stores null in its slot, and LoadViewState restores settings only when
        /// that slot is not null.
        /// </summary>
        private ColumnFixingSettings _settings;
        /// <summary>
        /// Holds one FixedColumnInfo per fixed key, with its side. The header, record, footer and
        /// filter handlers all read their section counts from it. OnAction, PreRender,
        /// LoadClientPropsTransactionList, LoadSettings and the ClearDataSource handler are the
        /// places that change it.
        /// </summary>
        private FixedColumnInfoCollection _fixedColumns;
        /// <summary>
        /// Maps a field key to the class name the CSS registry returned for that field's width
        /// rule. AddAttributesToField fills it, SaveViewState stores it, and SaveClientProperties
        /// sends every entry to the client as a property named with the key plus "_cw".
        /// </summary>
        private System.Collections.Hashtable _columnWidthCssClasses;
        /// <summary>
        /// Both button getters create their button lazily, and OnLoad rebuilds both. SetupButton
        /// renders one of them into each caption template that shows a fix button.
        /// </summary>
        private GridBehaviorsImageButton _pinButton;
        private GridBehaviorsImageButton _unpinButton;
        /// <summary>
        /// Only the FixColumn action sets this flag, together with _eventColumnInfo and _IsFixed.
        /// SaveClientProperties writes the fsc* client properties only while it is true.
        /// </summary>
        private bool _isFixedStateChanged;
        /// <summary>
        /// Holds the first column parsed from the last FixColumn request, with the side the client
        /// sent. A toggle can unfix that column, so the side stored here can differ from the state
        /// the column ends in.
        /// </summary>
        private FixedColumnInfo _eventColumnInfo;
        private bool _IsFixed;
        /// <summary>
        /// Inline style for the wrapper cells that hold a whole section. Design mode and
        /// RederingForAppStylist write this text directly into style attributes; otherwise
        /// CreateCssClassVariables registers it under several classes. The design-time scrollbar
        /// code replaces " top;" in this text, so the vertical-align value must keep that exact
        /// spelling or the replacement has no effect.
        /// </summary>
        private string _stopperStyle = @"border-width: 0px !important; background-color: Transparent; padding: 0px 0px 0px 0px !important; margin: 0px 0px 0px 0px; background-image: none; vertical-align: top; text-align: left;";
        /// <summary>
        /// The four stopper class names start empty and are filled by CreateCssClassVariables or
        /// LoadViewState. The two td classes are registered with a row-cell selector and the two th
        /// classes with none.
        /// </summary>
        private string _tdStopperCssClass = "";
        private string _thStopperCssClass = "";
        private string _thFixedCapStopperCssClass = "";
        private string _tdFixedStopperCssClass = "";
        /// <summary>
        /// Selector formats handed to the CSS registry, with {0} receiving a class name.
        /// SaveClientProperties formats them itself, so the client gets the full selector, for
        /// example "TBODY &gt; TR &gt; TD.c1" for class c1. The second format uses descendant
        /// spaces instead of "&gt;" and is picked whenever UserAgent.IsIE6 is set.
        /// </summary>
        private string _tdCssSelector = "TBODY > TR > TD.{0}";
        private string _tdCssSelectorIE6 = "TBODY TR TD.{0}";
        /// <summary>
        /// Class holding "left: 0px;" that is put on the scrolling tables. It is registered only
        /// when UserAgent.IsIE is false and stays empty otherwise.
        /// </summary>
        private string _scrollDivCssClass = "";
        /// <summary>
        /// Becomes true when a FixColumn action carries a non-null tag, and is sent to the client
        /// as fByKey on every SaveClientProperties call.
        /// </summary>
        private bool _fixedByKeyboard;

        /// <summary>
        /// Columns waiting to be fixed. BehaviorEvents_PreRender adds each entry whose key is not
        /// yet in FixedColumns, before any field attributes are computed.
        /// </summary>
        private List<FixedColumnInfo> _pendingFixedColumns;

        // event handlers
        GridBehaviorEvents.CreateCustomTemplateHandler _gridCreateCustomTemplates;
        GridBehaviorEvents.RecordItemsXslRenderingHandler _gridRecordItemsXslRendering;
        GridBehaviorEvents.CaptionXslRenderingHandler _gridCaptionXslRenderingHandler;
        GridBehaviorEvents.CalculatingProjectedInnerTableWidthHandler _gridCalculatingProjectedInnerTableWidthHandler;
        GridBehaviorEvents.PreRenderHandler _gridPreRenderHandler;
        GridBehaviorEvents.BeforeOuterTableRenderHandler _gridBeforeOuterTableRenderHandler;
        GridBehaviorEvents.BeforeFilterItemApplyTemplateHandler _beforeFilterItemApplyTemplateHandler;
        GridBehaviorEvents.BeforeFilterItemMatchTemplateHandler _beforeFilterItemMatchTemplateHandler;
        GridBehaviorEvents.FilterItemXmlAttributesHandler _filterItemXmlAttributesHandler;
        GridBehaviorEvents.RecordsXslRenderingHandler _recordsXslRenderingHandler;
        GridBehaviorEvents.DesignTimeHorizontalScrollbarRenderingHandler _designTimeHorizontalScrollbarRenderingHandler;
        GridBehaviorEvents.ClientRecordTemplateRenderingEventHandler _clientRecordTemplateRenderingEvent;
        GridBehaviorEvents.AddCellCssClassEventHandler _addCellCssClassEventHandler;
        GridBehaviorEvents.HeaderXslRenderingHandler _headerXslRenderingHandler;
        GridBehaviorEvents.HeaderSizeRowXslRenderingHandler _headerSizeRowXslRenderingHandler;
        GridBehaviorEvents.GeneratingFooterAttributesHandler _generatingFooterAttributesHandler;
        GridBehaviorEvents.BeforeRenderingFooterSizeRowHandler _beforeRenderingFooterSizeRow;
        GridBehaviorEvents.FooterXslRenderHandler _footerXslRenderHandler;
        GridBehaviorEvents.ClearDataSourceHandler _clearDataSource;

        /// <summary>
        /// Backing store for HeaderLevelFixedColNum. It is built only when the grid has a header
        /// layout, and its flags are raised by AddAttributesToField and SetFixDirOnChildren.
        /// </summary>
        private Dictionary<int, List<bool>> _headerLevelFixedColNum;
        #endregion // Member Variables

        public ColumnFixing()
            : base()
        {
        }
        /// <summary>
        /// Name of the attribute that CreatePreUnfixedItemTemplateXml writes on the row scroll div
        /// and that RegularItem copies onto item cells. It is a separate value from
        /// Grid.RunBot.XAttribute, which the other markers use.
        /// </summary>
        internal string XAttr { get { return "data-ig"; } }
        #region GridBehavior override
        public override string Name
        {
            get { return "ColumnFixing"; }
        }
        #endregion

        #region Public Properties
        #region PinButton
        /// <summary>
        /// Gets the object containing the look of the button used to pin columns as a result of fixing operation.
        /// </summary>
        [NotifyParentProperty(true),
         TypeConverter(typeof(ExpandableObjectConverter)),
         PersistenceMode(PersistenceMode.InnerProperty),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
         LocalizedCategory("LC_Appearance"),
         LocalizedDescription("LD_P_ColumnFixingFixButton")]
        public GridBehaviorsImageButton PinButton
        {
            // The getter builds the button only when none exists yet. OnLoad calls
            // InitializePinButton again, so an instance obtained before load can be replaced by a
            // new one.
            get
            {
                if (_pinButton == null)
                {
                    InitializePinButton();
                }
                return _pinButton;
            }
        }
        /// <summary>
        /// Every call builds a new button. Only AltText and the three image URLs are copied from
        /// the previous instance, so any other property set on the old button is not carried over.
        /// </summary>
        private void InitializePinButton()
        {
            // Without a grid there is no shared RunBot, so the button gets one built from the null
            // Grid.
            if (Grid == null)
                _pinButton = new GridBehaviorsImageButton(new RunBot(Grid), "", SR.GetString("LD_WDG_ColFix_PinBtnToolTip"));
            else
            {
                GridBehaviorsImageButton newPinButton = new GridBehaviorsImageButton(Grid.RunBot, "", SR.GetString("LD_WDG_ColFix_PinBtnToolTip"));
                // Recreating the button with the grid's RunBot copies the texts and image URLs
                // that were already set, so values set before the grid was available are kept.
                if (_pinButton != null)
                {
                    newPinButton.AltText = this._pinButton.AltText;
                    newPinButton.ImageUrl = this._pinButton.ImageUrl;
                    newPinButton.HoverImageUrl = this._pinButton.HoverImageUrl;
                    newPinButton.PressedImageUrl = this._pinButton.PressedImageUrl;
                }
                _pinButton = newPinButton;
            }

            // The default images are set after the copy. Whether they override the copied URLs
            // depends on SetupDefaultImages.
            _pinButton.SetupDefaultImages(_buttonImageUrl, _buttonImageUrlHovered, _buttonImageUrlPressed);
        }
        #endregion // PinButton
        #region UnpinButton
        /// <summary>
        /// Gets the object containing the look of the button used to unpin columns as a result of fixing operation.
        /// </summary>
        [NotifyParentProperty(true),
         TypeConverter(typeof(ExpandableObjectConverter)),
         PersistenceMode(PersistenceMode.InnerProperty),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
         LocalizedCategory("LC_Appearance"),
         LocalizedDescription("LD_P_ColumnFixingFixButtonPinned")]
        public GridBehaviorsImageButton UnpinButton
        {
            get
            {
                if (_unpinButton == null)
                {
                    InitializeUnpinButton();
                }
                return _unpinButton;
            }
        }
        /// <summary>
        /// Follows the same steps as InitializePinButton, with the unpin tooltip and the Pined
        /// images, and each call replaces the unpin button the same way.
        /// </summary>
        private void InitializeUnpinButton()
        {
            if (Grid == null)
                _unpinButton = new GridBehaviorsImageButton(new RunBot(Grid), "", SR.GetString("LD_WDG_ColFix_UnpinBtnToolTip"));
            else
            {
                GridBehaviorsImageButton newPinButton = new GridBehaviorsImageButton(Grid.RunBot, "", SR.GetString("LD_WDG_ColFix_UnpinBtnToolTip"));
                if (_unpinButton != null)
                {
                    newPinButton.AltText = this._unpinButton.AltText;
                    newPinButton.ImageUrl = this._unpinButton.ImageUrl;
                    newPinButton.HoverImageUrl = this._unpinButton.HoverImageUrl;
                    newPinButton.PressedImageUrl = this._unpinButton.PressedImageUrl;
                }
                _unpinButton = newPinButton;
            }

            _unpinButton.SetupDefaultImages(_buttonImagePinedUrl, _buttonImagePinedUrlHovered, _buttonImagePinedUrlPressed);
        }
        #endregion // UnpinButton

         #region ShowLeftSeparator
        /// <summary>
        /// Gets/sets if the left separator will be rendered.
        /// </summary>
        [DefaultValue(true),
            LocalizedCategory("LC_Appearance"),
            LocalizedDescription("LD_P_ColumnFixingShowLeftFixedColumnSeparator"),
            NotifyParentProperty(true)]
        public bool ShowLeftSeparator
        {
            get
            {
                // Returns true when the slot has never been set.
                // BehaviorEvents_BeforeOuterTableRender draws the left separator only when this is
                // true and at least one column is fixed left.
                return GetValue<bool>(SHOWLEFTSEPARATOR, true);
            }
            set
            {
                SetValue(SHOWLEFTSEPARATOR, value);
            }
        }
        #endregion // ShowLeftSeparator

        #region ShowRightSeparator
        /// <summary>
        /// Gets/sets if the right separator will be rendered.
        /// </summary>
        [DefaultValue(true),
            LocalizedCategory("LC_Appearance"),
            LocalizedDescription("LD_P_ColumnFixingShowRightFixedColumnSeparator"),
            NotifyParentProperty(true)]
        public bool ShowRightSeparator
        {
            get
            {
                // Returns true when unset. The right separator also needs at least one right-fixed
                // column before BehaviorEvents_BeforeOuterTableRender draws it.
                return GetValue<bool>(SHOWRIGHTSEPARATOR, true);
            }
            set
            {
                SetValue(SHOWRIGHTSEPARATOR, value);
            }
        }
        #endregion // ShowRightSeparator

        /// <summary>
        /// Following the ComponentModel ShouldSerialize naming convention, returning true makes
        /// designer serialization always write ColumnSettings, even when the collection is empty.
        /// </summary>
        protected bool ShouldSerializeColumnSettings()
        {
            return true;
        }

        #region ColumnSettings
        /// <summary>
        /// Gets the collection holding the column specific fixing settings.
        /// </summary>
        [NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Editor("Infragistics.Web.UI.Design.ColumnSettingCollectionTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
        LocalizedDescription("LD_P_ColumnFixingSettings")]
        public ColumnFixingSettings ColumnSettings
        {
            // Reads through the explicit IColumnSettings getter, so creating the settings and
            // starting their view-state tracking happen in one place.
            get { return ((IColumnSettings)this).ColumnSettings as ColumnFixingSettings; }
        }
        #endregion // ColumnSettings

        #region FixedColumns
        /// <summary>
        /// Gets the collection holding the fix column states (and their directions).
        /// </summary>
        [Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            LocalizedDescription("LD_P_FixedColumnInfoCollection"),
            Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore]
        public FixedColumnInfoCollection FixedColumns
        {
            get
            {
                if (this._fixedColumns == null)
                {
                    // The collection is created lazily with the current Grid. If Grid is null at
                    // first access, the collection keeps that null.
                    this._fixedColumns = new FixedColumnInfoCollection(this.Grid);
                }
                return this._fixedColumns;
            }
        }
        #endregion // FixedColumns

        #region FixLocation
        /// <summary>
        /// Gets/sets the default location where the fixing operation will be performed.
        /// </summary>
        /// <remarks>
        /// Set the <see cref="ColumnFixingSetting.FixLocation"/> value to override this setting for specific columns.
        /// </remarks>
        [DefaultValue(FixLocation.Left),
        NotifyParentProperty(true),
        LocalizedDescription("LD_P_ColumnFixingDefaultFixLocation")]
        public FixLocation FixLocation
        {
            get
            {
                // Unlike the other options, this one lives in numbered slot 2 rather than a keyed
                // slot. When the slot is unset the getter returns FixLocation.Left, matching the
                // DefaultValue attribute.
                return (FixLocation)GetValue(2, FixLocation.Left);
            }
            set
            {
                SetValue(2, value);
            }
        }
        #endregion // FixLocation

        #region ShowFixButtons
        /// <summary>
        /// Gets/sets if the fixing behavior will display special buttons in the column headers, which perform direct fixing operations.
        /// </summary>
        /// <remarks>
        /// Set the <see cref="ColumnFixingSetting.ShowFixButton"/> value to override this setting for specific columns.
        /// </remarks>
        [DefaultValue(true),
        NotifyParentProperty(true),
        LocalizedDescription("LD_P_ColumnFixingShowFixButtons")]
        public bool ShowFixButtons
        {
            get
            {
                // AddAttributesToField reads this only for columns that have no
                // ColumnFixingSetting. A column with a setting follows its own ShowFixButton and
                // EnableFixing values instead.
                return GetValue<bool>(SHOWFIXBUTTONS, true);
            }
            set
            {
                SetValue(SHOWFIXBUTTONS, value);
            }
        }
        #endregion // ShowFixButtons

        #region AutoAdjustCells
        /// <summary>
        /// Gets or sets whether the scrolled headers and cells should have the same position as the fixed headers and cells.
        /// </summary>
        [DefaultValue(false),            
            NotifyParentProperty(true),
            LocalizedDescription("LD_P_ColumnFixingAutoAdjust")]
        public bool AutoAdjustCells
        {
            get
            {
                // Nothing in the server rendering reads this value. SaveClientProperties only
                // passes it to the client as cfach.
                return GetValue<bool>(AUTOADJUSTCELLS, false);
            }
            set
            {
                SetValue(AUTOADJUSTCELLS, value);
            }
        }
        #endregion // AutoAdjustCells

        #region FixButtonAlignment
        /// <summary>
        /// Gets or sets the alignment of the fix button in the header caption.
        /// </summary>
        [DefaultValue(HeaderButtonAlignment.Right),            
            NotifyParentProperty(true),
            LocalizedDescription("LD_P_CFixS_ButtonAlignment")]
        public HeaderButtonAlignment FixButtonAlignment
        {
            get
            {
                // For columns without a ColumnFixingSetting, Right puts the button flag in the
                // caption's rightButton attribute, and any other value puts it in leftButton. The
                // value is also sent to the client as cfbtna.
                return GetValue(FIXBUTTONALIGNMENT, HeaderButtonAlignment.Right);
            }
            set
            {
                SetValue(FIXBUTTONALIGNMENT, value);
            }
        }
        #endregion // FixButtonAlignment        

        #region Css Class Properties
        #region SeparatorCssClass
        /// <summary>
        /// Gets / sets a css class for the grid fixing separators.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Use the this property to apply a css class to the fixing separators. 
        /// If your grid uses the <see cref="AppStyling">AppStyling</see> functionality, you should use this css class instead 
        /// of using the HTML class attribute.
        /// </para>
        /// </remarks>
        [DefaultValue(""),
        LocalizedCategory("LC_Appearance"),
        NotifyParentProperty(true),
        LocalizedDescription("LD_P_ColumnFixingSeparatorCssClass")]
        public string SeparatorCssClass
        {
            get
            {
                // Resolved through ResolveCssClass with the separator role. The same resolved
                // class is given to both the left and the right separator div.
                return GetValue<string>(SEPARATORCSSCLASS, "");
            }
            set
            {
                SetValue(SEPARATORCSSCLASS, value);
            }
        }
        #endregion // SeparatorCssClass

        #region HeaderCssClass
        /// <summary>
        /// Gets / sets a css class that will be added to the fixed header elements.
        /// </summary>
        [DefaultValue(""),
         LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_ColumnFixingHeaderCssClass"),
        NotifyParentProperty(true)]
        public string HeaderCssClass
        {
            get
            {
                // Resolved once while the Left and Right caption templates are written. It is
                // appended to the caption's own class only when such a template runs with
                // $location equal to 'top'.
                return GetValue<string>(HEADERCSSCLASS, "");
            }
            set
            {
                SetValue(HEADERCSSCLASS, value);
            }
        }
        #endregion // HeaderCssClass
        #region FooterCssClass
        /// <summary>
        /// Gets / sets a css class that will be added to the fixed footer elements.
        /// </summary>
        [DefaultValue(""),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_ColumnFixingFooterCssClass"),
        NotifyParentProperty(true)]
        public string FooterCssClass
        {
            get
            {
                // Appended to fixed captions only when their template runs with $location equal to
                // 'bottom', which the Footer row templates set.
                return GetValue<string>(FOOTERCSSCLASS, "");
            }
            set
            {
                SetValue(FOOTERCSSCLASS, value);
            }
        }
        #endregion // FooterCssClass
        #region CellCssClass
        /// <summary>
        /// Gets / sets a css class that will be added to the fixed cell elements.
        /// </summary>
        [DefaultValue(""),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_ColumnFixingCellCssClass"),
        NotifyParentProperty(true)]
        public string CellCssClass
        {
            get
            {
                // Resolved with the cell role and used in three places: appended to cell classes
                // in BehaviorEvents_AddCellCssClass, added to the records tbody class, and sent to
                // the client as fcss.
                return GetValue<string>(CELLCSSCLASS, "");
            }
            set
            {
                SetValue(CELLCSSCLASS, value);
            }
        }
        #endregion // CellCssClass
        #endregion Css class properties
        #endregion // Public Properties

        #region IColumnSettings Members

        #region ColumnSettings / ItemName

        /// <summary>
        /// When true, the markup takes the design-mode path: the inline stopper style and literal
        /// width text are written instead of registered class names.
        /// </summary>
        internal bool RederingForAppStylist { get; set; }

        /// <summary>
        /// Explicit implementation that backs the public ColumnSettings property; both read the
        /// same _settings field.
        /// </summary>
        ColumnSettingCollection IColumnSettings.ColumnSettings
        {
            get
            {
                // Settings are created on first access. When view state is already being tracked,
                // they start tracking too, so later changes are saved.
                if (_settings == null)
                {
                    _settings = new ColumnFixingSettings(this.Grid);

                    if (((IStateManager)this).IsTrackingViewState)
                    {
                        ((IStateManager)_settings).TrackViewState();
                    }
                }
                return _settings;
            }
        }

        string IColumnSettings.ItemName
        {
            // Display name for a single setting item, read from the localized string resources.
            get { return SR.GetString("ColumnFixingColumnSettingName"); }
        }

        #endregion // ColumnSettings / ItemName

        #endregion // IColumnSettings Members

        #region ColumnFixingClientEvents
        /// <summary>
        /// Gets the client event settings for the behavior.
        /// </summary>
        [NotifyParentProperty(true)
            , TypeConverter(typeof(ExpandableObjectConverter))
            , PersistenceMode(PersistenceMode.InnerProperty)
            , DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
            , LocalizedCategory("LC_Behavior")
            , LocalizedDescription("LD_P_ClientEvents")]
        public ColumnFixingClientEvents ColumnFixingClientEvents
        {
            // Casts the base ClientEvents with "as", so the result is null when that object is not
            // a ColumnFixingClientEvents.
            get { return this.ClientEvents as ColumnFixingClientEvents; }
        }
        #endregion // ColumnFixingClientEvents

        #region Overrides

        #region CreateClientEvents
        /// <summary>
        /// Supplies the client events object that the ColumnFixingClientEvents property casts back
        /// to this type.
        /// </summary>
        protected override ClientEventsBase CreateClientEvents()
        {
            return new ColumnFixingClientEvents(Grid, this, true);
        }
        #endregion // CreateClientEvents

        protected override void RegisterScripts(List<ScriptReference> scriptReferences)
        {
            // The base references are added first, and the column fixing script reference is
            // appended after them.
            base.RegisterScripts(scriptReferences);
            // register client scripts to be outputted
            scriptReferences.Add(ControlRunBot.ResolveScriptReference("Infragistics.Web.UI.GridControls.WebDataGrid.js",
                                                                                "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf",
                                                                                "igWebDataGridColumnFixing.js"));
        }

        /// <summary>
        /// Grid.RunBot is dereferenced here, so Grid must be set before OnLoad runs. The steps run
        /// in a fixed order: role selector, buttons, CSS class names, then event handlers, because
        /// the handlers read the class names. Each handler field is tested first, so a second
        /// OnLoad without an OnUnload in between does not attach the same handler twice.
        /// </summary>
        protected override void OnLoad()
        {
            base.OnLoad();

            string ie6Marker = Grid.RunBot.UserAgent.IsIE6 ? "IE6" : string.Empty;
            string descendancy = Grid.RunBot.UserAgent.IsIE6 ? " " : ">";
            // With IsIE6 false the format becomes "TBODY.igg_<set>FixedColumnCellCssClass>TR>TD".
            // With IsIE6 true it becomes "TBODY.igg_<set>FixedColumnCellCssClassIE6 TR TD", where
            // <set> is the style-set placeholder.
            string colWidthBaseSelector = "TBODY.{0}FixedColumnCellCssClass{1}{2}TR{2}TD";
            // Role 1, the cell role, has its selector rebuilt per request. IE6 gets the "IE6"
            // suffix and descendant combinators instead of ">".
            _roleInfos[1].Selector = string.Format(colWidthBaseSelector, "igg_" + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder, ie6Marker, descendancy);
            // Both buttons are rebuilt here so they use the grid's RunBot. The rebuilt buttons
            // keep the alt text and image URLs set on the earlier instances.
            InitializePinButton();
            InitializeUnpinButton();

            // On a callback the class names restored from view state are kept, because the client
            // markup already refers to them. They are rebuilt only on a full request or when
            // nothing was restored.
            if (!Grid.RunBot.IsCallback || this._columnWidthCssClasses == null)
            {
                CreateCssClassVariables();
            }

            // register handlers after all class variables are created
            if (_gridPreRenderHandler == null)
            {
                // PreRender must run before the XSL handlers, because it writes the fixedDir and
                // colWidthCss attributes that every generated template reads.
                _gridPreRenderHandler = new GridBehaviorEvents.PreRenderHandler(this.BehaviorEvents_PreRender);
                Grid.BehaviorEvents.PreRender += _gridPreRenderHandler;
            }

            if (_gridRecordItemsXslRendering == null)
            {
                _gridRecordItemsXslRendering = new GridBehaviorEvents.RecordItemsXslRenderingHandler(this.BehaviorEvents_RecordItemsXslRendering);
                Grid.BehaviorEvents.RecordItemsXslRendering += _gridRecordItemsXslRendering;
            }

            if (_gridCreateCustomTemplates == null)
            {
                // CreateCustomTemplates writes the xsl:template definitions whose modes the other
                // XSL handlers apply: Left, Right, Unfixed, and the SizeRow and Footer variants.
                // The mode names on both sides must match exactly.
                _gridCreateCustomTemplates = new GridBehaviorEvents.CreateCustomTemplateHandler(this.BehaviorEvents_CreateCustomTemplates);
                Grid.BehaviorEvents.CreateCustomTemplates += _gridCreateCustomTemplates;
            }

            if (_gridCaptionXslRenderingHandler == null)
            {
                _gridCaptionXslRenderingHandler = new GridBehaviorEvents.CaptionXslRenderingHandler(this.BehaviorEvents_CaptionXslRendering);
                Grid.BehaviorEvents.CaptionXslRendering += _gridCaptionXslRenderingHandler;
            }

            if (_gridCalculatingProjectedInnerTableWidthHandler == null)
            {
                _gridCalculatingProjectedInnerTableWidthHandler = new GridBehaviorEvents.CalculatingProjectedInnerTableWidthHandler(this.BehaviorEvents_CalculatingProjectedInnerTableWidth);
                Grid.BehaviorEvents.CalculatingProjectedInnerTableWidth += _gridCalculatingProjectedInnerTableWidthHandler;
            }

            if (_gridBeforeOuterTableRenderHandler == null)
            {
                _gridBeforeOuterTableRenderHandler = new GridBehaviorEvents.BeforeOuterTableRenderHandler(this.BehaviorEvents_BeforeOuterTableRender);
                Grid.BehaviorEvents.BeforeOuterTableRender += _gridBeforeOuterTableRenderHandler;
            }

            if (_recordsXslRenderingHandler == null)
            {
                _recordsXslRenderingHandler = new GridBehaviorEvents.RecordsXslRenderingHandler(BehaviorEvents_RecordsXslRendering);
                Grid.BehaviorEvents.RecordsXslRendering += _recordsXslRenderingHandler;
            }

            if (_designTimeHorizontalScrollbarRenderingHandler == null)
            {
                _designTimeHorizontalScrollbarRenderingHandler = new GridBehaviorEvents.DesignTimeHorizontalScrollbarRenderingHandler(BehaviorEvents_DesignTimeHorizontalScrollbarRendering);
                Grid.BehaviorEvents.DesignTimeHorizontalScrollbarRendering += _designTimeHorizontalScrollbarRenderingHandler;
            }

            if (_clientRecordTemplateRenderingEvent == null)
            {
                _clientRecordTemplateRenderingEvent = new GridBehaviorEvents.ClientRecordTemplateRenderingEventHandler(this.BehaviorEvents_ClientRecordTemplateRendering);
                Grid.BehaviorEvents.ClientRecordTemplateRendering += _clientRecordTemplateRenderingEvent;
            }

            if (_addCellCssClassEventHandler == null)
            {
                // AddCellCssClass lets this behavior append its resolved cell class to the class
                // text the grid builds for a cell.
                _addCellCssClassEventHandler = new GridBehaviorEvents.AddCellCssClassEventHandler(this.BehaviorEvents_AddCellCssClass);
                Grid.BehaviorEvents.AddCellCssClass += _addCellCssClassEventHandler;
            }

            if (_headerXslRenderingHandler == null)
            {
                // Header captions and the header size row are both replaced, because the split
                // header writes one size row per section inside that section's own table.
                _headerXslRenderingHandler = new GridBehaviorEvents.HeaderXslRenderingHandler(this.BehaviorEvents_HeaderXslRendering);
                Grid.BehaviorEvents.HeaderXslRendering += _headerXslRenderingHandler;
            }

            if (_headerSizeRowXslRenderingHandler == null)
            {
                _headerSizeRowXslRenderingHandler = new GridBehaviorEvents.HeaderSizeRowXslRenderingHandler(this.BehaviorEvents_HeaderSizeRowXslRendering);
                Grid.BehaviorEvents.HeaderSizeRowXslRendering += _headerSizeRowXslRenderingHandler;
            }

            if (_generatingFooterAttributesHandler == null)
            {
                // The grid asks this handler whether a footer and its sibling sit in the same
                // section.
                _generatingFooterAttributesHandler = new GridBehaviorEvents.GeneratingFooterAttributesHandler(BehaviorEvents_GeneratingFooterAttributes);
                Grid.BehaviorEvents.GeneratingFooterAttributes += _generatingFooterAttributesHandler;
            }

            if (_beforeRenderingFooterSizeRow == null)
            {
                _beforeRenderingFooterSizeRow = new GridBehaviorEvents.BeforeRenderingFooterSizeRowHandler(BehaviorEvents_BeforeRenderingFooterSizeRow);
                Grid.BehaviorEvents.BeforeRenderingFooterSizeRow += _beforeRenderingFooterSizeRow;
            }

            if (_footerXslRenderHandler == null)
            {
                // FooterXslRender is always attached, but its handler takes over only when the
                // grid has multi-column footers.
                _footerXslRenderHandler = new GridBehaviorEvents.FooterXslRenderHandler(BehaviorEvents_FooterXslRendering);
                Grid.BehaviorEvents.FooterXslRender += _footerXslRenderHandler;
            }

            if (_clearDataSource != null)
            {
                Grid.BehaviorEvents.ClearDataSource -= _clearDataSource;
            }

            // Any previous ClearDataSource delegate is removed before a new one is attached.
            // Without this, a repeated OnLoad would attach the handler twice and clear the
            // collections twice.
            Grid.BehaviorEvents.ClearDataSource += _clearDataSource = new GridBehaviorEvents.ClearDataSourceHandler(BehaviorEvents_ClearDataSource);

            // Filtering handlers are attached after the grid handlers. The walk descends into
            // behavior containers, so a nested filtering behavior is found too.
            AttachFilteringEventHandler(Grid.Behaviors);
        }

        private void BehaviorEvents_HeaderSizeRowXslRendering(object sender, XslRenderingEventArgs e)
        {
            // The grid's default size row is suppressed because this behavior emits one size row
            // per side inside its own caption tables.
            e.Cancel = true;
        }

        /// <summary>
        /// Replaces the header caption row with up to three th cells: a left th spanning
        /// LeftFixedCount, a middle th holding the clipped scroll div, and a right th spanning
        /// RightFixedCount. Each th holds its own table, whose size row and caption rows come from
        /// the Header templates written by CreateCustomTemplates. For example, 2 left-fixed fields,
        /// 4 unfixed fields and 1 right-fixed field give colspans 2, 4 and 1.
        /// </summary>
        private void BehaviorEvents_HeaderXslRendering(object sender, XslCapRenderingEventArgs e)
        {
            e.Cancel = true;
            XmlTextWriter o = e.Writer;

            // fire the third version of the event for the column fixing
            ((GridRenderer)this.Grid.Renderer).FireBeforeHeaderCaptionsRenderEvent();

            // The left section is written only when a column is fixed left. Its inner templates
            // exist only when CreateCustomTemplates saw the same count, so both read the same
            // FixedColumns state.
            if (this.FixedColumns.LeftFixedCount > 0)
            {
                // Slot {1} is either the inline stopper style, in design mode or with
                // RederingForAppStylist, or the registered fixed-caption stopper class. Slot {2}
                // carries the marker the client uses to find this th.
                o.WriteRaw(String.Format(@"<th {2} colspan=""{0}"" {1} >",
                    FixedColumns.LeftFixedCount,
                    Grid.RunBot.DesignMode || this.RederingForAppStylist ? @"style=""" + _stopperStyle + @"""" : @"class=""" + _thFixedCapStopperCssClass + @"""",
                    Grid.RunBot.GetXAttributeString("mkr", "fxdCapThLeft")));

                // marker so that the client can locate the table holding the captions
                o.WriteRaw(GenerateUnfixedCellsTableHTML("fxdCaptnTbl"));

                // the size row
                o.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                o.WriteAttributeString("select", "../Header");
                o.WriteAttributeString("mode", "SizeRowLeft");
                o.WriteEndElement();

                // the caption rows
                o.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                o.WriteAttributeString("select", "Header");
                o.WriteAttributeString("mode", "Left");
                o.WriteEndElement();

                o.WriteRaw("</table>");
                o.WriteRaw("</th>");
            }

            // Two tests guard the middle section. The outer test uses the top-level fixed counts
            // and the inner test uses the data-column count, and the middle th is written only
            // when both leave something unfixed.
            if (Grid.Fields.Count > (FixedColumns.RightFixedCount + FixedColumns.LeftFixedCount))
            {
                int unfixedColumns = 0;

                // With a header layout, the fixed count comes from the data-column counters. Those
                // count each non-group field fixed directly or through a fixed group, because one
                // FixedColumns entry may stand for a whole group. For example, with 5 fields, a
                // left-fixed group of 2 and 1 right-fixed field, the unfixed colspan is 5 - (2 +
                // 1) = 2.
                unfixedColumns = Grid.Fields.Count - (Grid.HasHeaderLayout ? FixedColumns.LeftFixedDataCols + FixedColumns.RightFixedDataCols : FixedColumns.Count);

                if (unfixedColumns > 0)
                {
                    // renderTR is false because the Header templates in mode Unfixed write their
                    // own tr elements. ApplyUnfixedCaptionEnd below gets the same false, so no
                    // unmatched tr is closed.
                    this.ApplyUnfixedCaptionStart(o, false, unfixedColumns, false, "unfxdCapTh");

                    // the size row
                    o.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                    o.WriteAttributeString("select", "../Header");
                    o.WriteAttributeString("mode", "SizeRowUnfixed");
                    o.WriteEndElement();

                    // the caption rows
                    o.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                    o.WriteAttributeString("select", "Header");
                    o.WriteAttributeString("mode", "Unfixed");
                    o.WriteEndElement();

                    this.ApplyUnfixedCaptionEnd(o, false, false);
                }
            }


            // Mirrors the left section with RightFixedCount as the colspan and the right marker,
            // so the right fixed section is always the last cell of the header row.
            if (this.FixedColumns.RightFixedCount > 0)
            {
                o.WriteRaw(String.Format(@"<th {2} colspan=""{0}"" {1} >",
                    FixedColumns.RightFixedCount,
                    Grid.RunBot.DesignMode || this.RederingForAppStylist ? @"style=""" + _stopperStyle + @"""" : @"class=""" + _thFixedCapStopperCssClass + @"""",
                    Grid.RunBot.GetXAttributeString("mkr", "fxdCapThRight")));

                // marker so that the client can locate the table holding the captions
                o.WriteRaw(GenerateUnfixedCellsTableHTML("fxdCaptnTbl"));

                // the size row
                o.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                o.WriteAttributeString("select", "../Header");
                o.WriteAttributeString("mode", "SizeRowRight");
                o.WriteEndElement();

                // the caption rows
                o.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                o.WriteAttributeString("select", "Header");
                o.WriteAttributeString("mode", "Right");
                o.WriteEndElement();

                o.WriteRaw("</table>");
                o.WriteRaw("</th>");
            }
        }

        /// <summary>
        /// Appends the resolved cell class, adding a separating space only when the builder already
        /// has text. Existing "row" with class "fx" gives "row fx", an empty builder gives "fx",
        /// and an empty resolved class leaves the builder unchanged.
        /// </summary>
        private void BehaviorEvents_AddCellCssClass(object sender, StringBuilderEventArgs e)
        {
            String resolvedCssClass = this.ResolveCssClass(this.CellCssClass, (int)(ColumnFixingRoles.CellCssClass));
            if (!String.IsNullOrEmpty(resolvedCssClass))
            {
                if (!String.IsNullOrEmpty(e.StrBuilder.ToString()))
                {
                    e.StrBuilder.Append(" ");
                }

                e.StrBuilder.Append(resolvedCssClass);
            }
        }

        /// <summary>
        /// Builds the row template used by client rendering and cancels the grid's own template.
        /// Three builders are filled in one pass over the visible fields. Unfixed cells go into the
        /// middle builder inside a div, table, tbody and tr; fixed cells go straight into the left
        /// or right builder.
        /// </summary>
        private void BehaviorEvents_ClientRecordTemplateRendering(object sender, ClientRecordTemplateRenderingEventArgs e)
        {
            e.Cancel = true;
            Int32 cellCount;
            StringBuilder leftFixedTemplate = new StringBuilder();
            StringBuilder rightFixedTemplate = new StringBuilder();
            StringBuilder middleTemplate = new StringBuilder();
            
            // The middle stopper cell spans every column that is not fixed. When all columns are
            // fixed, no middle cell or scroll div is emitted at all.
            cellCount = this.Grid.Fields.Count - (Grid.HasHeaderLayout ? FixedColumns.LeftFixedDataCols + FixedColumns.RightFixedDataCols : FixedColumns.Count);
            if (cellCount > 0)
            {
                middleTemplate.Append(String.Format(@"<td colspan=""{0}"" {1}>", cellCount,
                    Grid.RunBot.DesignMode || this.RederingForAppStylist ? @"style=""" + _stopperStyle + @"""" : @"class=""" + _tdStopperCssClass + @""""));
                // With generateId true the div carries the scroll div marker, so the client can
                // find the scroll container of a row built from this template.
                middleTemplate.Append(this.GenerateUnfixedCellsDivHTML(true));

                middleTemplate.Append(this.GenerateUnfixedCellsTableHTML("", !Grid.RunBot.UserAgent.IsIE));
                // The tbody class comes from the scroll div role through StyleBot, not from
                // _scrollDivCssClass.
                string scrollTBodyClass = this.Grid.RunBot.StyleBot.GetStyleClassString((int)ColumnFixingRoles.ScrollDivClass);

                middleTemplate.Append(String.Format(@"<tbody class='{0}' ><tr>",
                    scrollTBodyClass));
            }

            // Only visible fields are enumerated, so a hidden field produces no cell in any of the
            // three builders.
            VisibleItemsEnumerator fieldsEnum = ((IVisibleItemsEnumerable)this.Grid.Fields).GetEnumerator();
            while (fieldsEnum.MoveNext())
            {
                GridField field = (GridField)fieldsEnum.Current;
                FixedColumnInfo fixedColumn = this.FixedColumns[field.Key];

                // Without a header layout, a field is unfixed when FixedColumns has no entry for
                // its key. With a header layout, the fixedDir attribute written in PreRender
                // decides, because children of a fixed group have no entry of their own.
                if ((!Grid.HasHeaderLayout && fixedColumn == null) || (Grid.HasHeaderLayout && field.XmlAttributes["fixedDir"].ToString() == "None"))
                {
                    // Unfixed cells get the registered width class from colWidthCss, set by
                    // AddAttributesToField during PreRender, so the middle table's columns are
                    // sized by class rather than by inline style.
                    middleTemplate.Append(((GridClientRenderer)this.Grid.Renderer).GenerateCellTemplate(field, field.XmlAttributes["colWidthCss"].ToString(), null));
                }
                else
                {
                    string dimension = string.Empty;
                    // A column fixed through a group has no FixedColumnInfo, so its width is read
                    // from the internal column. When neither the column nor the grid has a
                    // positive width, the cell gets no width style.
                    GridField gridField = fixedColumn != null ? fixedColumn.Column : (GridField)Grid.FindInternalColumn(field.Key);
                    if (gridField != null && gridField.Width.Value > 0)
                    {
                        dimension = gridField.Width.ToString();
                    }
                    else if (Grid.DefaultColumnWidth.Value > 0)
                    {
                        dimension = Grid.DefaultColumnWidth.ToString();
                    }
                    if (dimension != string.Empty)
                    {
                        dimension = string.Format("style='width: {0};' ", dimension);
                    }

                    // Fixed cells get no width class, only the inline width built above, or no
                    // width at all when no positive width was found.
                    string templateContent = ((GridClientRenderer)this.Grid.Renderer).GenerateCellTemplate(field, null, dimension);
                    // Any value other than "Left" lands in the right builder, so a fixedDir of
                    // "Right" sends the cell to rightFixedTemplate.
                    if ((fixedColumn != null ? fixedColumn.FixLocation.ToString() : field.XmlAttributes["fixedDir"].ToString()) == FixLocation.Left.ToString())
                    {
                        leftFixedTemplate.Append(templateContent);
                    }
                    else
                    {
                        rightFixedTemplate.Append(templateContent);
                    }
                }
            }

            // Closes the tr, tbody, table, div and td opened in the middle builder, innermost
            // first. It runs under the same cellCount test as the opening tags, so the tags stay
            // paired.
            if (cellCount > 0)
            {
                middleTemplate.Append(@"</tr></tbody></table></div></td>");
            }

            // The order left, then middle, then right must match the header and footer layout.
            // Otherwise cells would sit under the wrong captions.
            e.RowTemplateBuilder.Append(leftFixedTemplate);
            e.RowTemplateBuilder.Append(middleTemplate);
            e.RowTemplateBuilder.Append(rightFixedTemplate);
        }

        /// <summary>
        /// Undoes OnLoad: each attached handler is removed and its field set to null, so the next
        /// OnLoad attaches fresh delegates. When Grid is null the method returns right after
        /// base.OnUnload and nothing is detached.
        /// </summary>
        protected override void OnUnload()
        {
            base.OnUnload();

            if (Grid == null)
            {
                return;
            }

            if (_gridPreRenderHandler != null)
            {
                Grid.BehaviorEvents.PreRender -= _gridPreRenderHandler;
                _gridPreRenderHandler = null;
            }

            if (_gridRecordItemsXslRendering != null)
            {
                this.Grid.BehaviorEvents.RecordItemsXslRendering -= _gridRecordItemsXslRendering;
                _gridRecordItemsXslRendering = null;
            }

            if (_gridCreateCustomTemplates != null)
            {
                this.Grid.BehaviorEvents.CreateCustomTemplates -= _gridCreateCustomTemplates;
                _gridCreateCustomTemplates = null;
            }

            if (_gridCaptionXslRenderingHandler != null)
            {
                this.Grid.BehaviorEvents.CaptionXslRendering -= _gridCaptionXslRenderingHandler;
                _gridCaptionXslRenderingHandler = null;
            }

            if (_gridCalculatingProjectedInnerTableWidthHandler != null)
            {
                this.Grid.BehaviorEvents.CalculatingProjectedInnerTableWidth -= _gridCalculatingProjectedInnerTableWidthHandler;
                _gridCalculatingProjectedInnerTableWidthHandler = null;
            }

            if (_gridBeforeOuterTableRenderHandler != null)
            {
                Grid.BehaviorEvents.BeforeOuterTableRender -= _gridBeforeOuterTableRenderHandler;
                _gridBeforeOuterTableRenderHandler = null;
            }

            if (_recordsXslRenderingHandler != null)
            {
                Grid.BehaviorEvents.RecordsXslRendering -= _recordsXslRenderingHandler;
                _recordsXslRenderingHandler = null;
            }

            if (_designTimeHorizontalScrollbarRenderingHandler != null)
            {
                Grid.BehaviorEvents.DesignTimeHorizontalScrollbarRendering -= _designTimeHorizontalScrollbarRenderingHandler;
                _designTimeHorizontalScrollbarRenderingHandler = null;
            }

            if (_clientRecordTemplateRenderingEvent != null)
            {
                this.Grid.BehaviorEvents.ClientRecordTemplateRendering -= _clientRecordTemplateRenderingEvent;
                _clientRecordTemplateRenderingEvent = null;
            }

            if (_addCellCssClassEventHandler != null)
            {
                this.Grid.BehaviorEvents.AddCellCssClass -= _addCellCssClassEventHandler;
                _addCellCssClassEventHandler = null;
            }

            if (_headerXslRenderingHandler != null)
            {
                this.Grid.BehaviorEvents.HeaderXslRendering -= _headerXslRenderingHandler;
                _headerXslRenderingHandler = null;
            }

            if (_headerSizeRowXslRenderingHandler != null)
            {
                this.Grid.BehaviorEvents.HeaderSizeRowXslRendering -= _headerSizeRowXslRenderingHandler;
                _headerSizeRowXslRenderingHandler = null;
            }

            if (_generatingFooterAttributesHandler != null)
            {
                Grid.BehaviorEvents.GeneratingFooterAttributes -= _generatingFooterAttributesHandler;
                _generatingFooterAttributesHandler = null;
            }

            if (_beforeRenderingFooterSizeRow != null)
            {
                Grid.BehaviorEvents.BeforeRenderingFooterSizeRow -= _beforeRenderingFooterSizeRow;
                _beforeRenderingFooterSizeRow = null;
            }

            if (_footerXslRenderHandler != null)
            {
                Grid.BehaviorEvents.FooterXslRender -= _footerXslRenderHandler;
                _footerXslRenderHandler = null;
            }

            if (_clearDataSource != null)
            {
                // The ClearDataSource field keeps its delegate after removal. OnLoad removes
                // whatever delegate is stored in it before attaching a new one.
                Grid.BehaviorEvents.ClearDataSource -= _clearDataSource;
            }

            
            // Detaching runs before the filtering fields are cleared, because
            // DisattachFilteringEventHandler needs the stored delegates to remove them.
            this.DisattachFilteringEventHandler(Grid.Behaviors);
            _beforeFilterItemApplyTemplateHandler = null;
            _beforeFilterItemMatchTemplateHandler = null;
            _filterItemXmlAttributesHandler = null;            
        }
        /// <summary>
        /// A new data source drops every fixed column and every per-column fixing setting, so
        /// nothing fixed against the old columns carries over.
        /// </summary>
        private void BehaviorEvents_ClearDataSource(object sender,EventArgs e)
        {
            this.FixedColumns.Clear();
            this.ColumnSettings.Clear();
        }

        private void BehaviorEvents_DesignTimeHorizontalScrollbarRendering(object sender, XslRenderingEventArgs e)
        {
            XmlTextWriter output = e.Writer;

            double cellWidth = 0;
            for (int i = 0; Grid.Columns != null && i < Grid.Columns.Count; i++)
            {
                // Columns without a width count as the grid default, so the design-time scroll
                // table is as wide as the sum of all columns. For example, 100px, an empty width
                // and 50px with a default of 80px give 230px.
                cellWidth = cellWidth + (Grid.Columns[i].Width.IsEmpty ? Grid.DefaultColumnWidth.Value : Grid.Columns[i].Width.Value);
            }

            // The stopper style is reused with its vertical alignment moved to the bottom, so the
            // fake scrollbar sits at the bottom of its cell. The div follows the grid width and
            // takes 100% when that width is a percentage.
            output.WriteRaw(string.Format(@"<tr><td style=""{0}"" ><div style=""overflow:auto; width: {1}""><table cellspacing=""0"" cellpadding=""0"" border=""0"" style=""width: {2}px;"" >", 
                this._stopperStyle.Replace(" top;", " bottom;"), 
                Grid.Width.Type == System.Web.UI.WebControls.UnitType.Percentage ? "100%" : Grid.Width.ToString(),
                cellWidth
                ));

            // The 17px row is the table's only content. When the summed column width is larger
            // than the grid width, the wider table is what lets the div scroll.
            output.WriteRaw("<tr style=\"height:17px;\"><td></td></tr></table></div></td></tr>");

            e.Cancel = true;
        }

        /// <summary>
        /// Replaces item rendering for a record with up to three apply-templates calls on Items, in
        /// modes Left, Unfixed and Right and in that order, so cells line up under the split
        /// captions. Only add-new rows placed in the header or footer area are wrapped in extra
        /// fixed-section tables.
        /// </summary>
        private void BehaviorEvents_RecordItemsXslRendering(object sender, RecordItemsRenderingEventArgs e)
        {
            e.Cancel = true;
            XmlTextWriter output = e.Writer;

            // The left part is written only when a column is fixed left, because the Items
            // template in mode Left exists only then.
            if (FixedColumns.LeftFixedCount > 0)
            {
                if (e.RenderingForAddNewRow)
                {
                    // The add-new row is wrapped in its own fixed-side table only when it is
                    // inside the header area (header layout with top alignment) or the footer area
                    // (multi-column footers with bottom alignment). Otherwise its cells join the
                    // regular row.
                    if (Grid.HasHeaderLayout && Grid.Behaviors.EditingCore.Behaviors.RowAdding.Alignment == AddNewRowAlignment.Top ||
                        Grid.HasMultiColFooters && Grid.Behaviors.EditingCore.Behaviors.RowAdding.Alignment == AddNewRowAlignment.Bottom)
                    {
                        // The wrapper td spans LeftFixedCount and uses the fixed stopper class,
                        // not the class used for the middle stopper cell.
                        e.Writer.WriteRaw(String.Format(@"<td {2} colspan=""{0}"" {1} >",
                            FixedColumns.LeftFixedCount,
                            Grid.RunBot.DesignMode || this.RederingForAppStylist ? @"style=""" + _stopperStyle + @"""" : @"class=""" + _tdFixedStopperCssClass + @"""",
                            Grid.RunBot.GetXAttributeString("mkr", "fxdCapThLeft")));
                        // The inner table carries the fxdCaptnTbl marker. The row opened next
                        // takes its class from the record node through the {@class} value template
                        // and carries the addNewRowLeft marker for the client.
                        e.Writer.WriteRaw(this.GenerateUnfixedCellsTableHTML("fxdCaptnTbl"));

                        // mark the start of the row to identify it on the client
                        e.Writer.WriteRaw(String.Format(@"<tr {1} class=""{0}"">", "{@class}", Grid.RunBot.GetXAttributeString("mkr", "addNewRowLeft")));
                    }
                }

                // Items in mode Left is matched by the template from CreateLeftItemsTemplate,
                // which applies Item templates that write cells only for left-fixed columns.
                output.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                output.WriteAttributeString("select", "Items");
                output.WriteAttributeString("mode", "Left");
                output.WriteEndElement();

                // The closing tags repeat the exact test used to open them. Changing one condition
                // without the other leaves the wrapper tags unbalanced.
                if (e.RenderingForAddNewRow)
                {
                    if (Grid.HasHeaderLayout && Grid.Behaviors.EditingCore.Behaviors.RowAdding.Alignment == AddNewRowAlignment.Top ||
                        Grid.HasMultiColFooters && Grid.Behaviors.EditingCore.Behaviors.RowAdding.Alignment == AddNewRowAlignment.Bottom)
                    {
                        e.Writer.WriteRaw("</tr>");
                        e.Writer.WriteRaw("</table>");
                        e.Writer.WriteRaw("</td>");
                    }
                }
            }

            // This test compares against FixedColumns.Count. With a header layout that count is of
            // top-level keys, so it can differ from the data-column count used elsewhere.
            if (Grid.Fields.Count > this.FixedColumns.Count)
            {
                // The Unfixed Items template written by CreateUnfixedItemsTemplate wraps these
                // cells in the middle td, scroll div and inner table.
                output.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                output.WriteAttributeString("select", "Items");
                output.WriteAttributeString("mode", "Unfixed");
                output.WriteEndElement();
            }

            // Mirrors the left part for right-fixed columns, using RightFixedCount and the
            // addNewRowRight marker.
            if (this.FixedColumns.RightFixedCount > 0)
            {
                if (e.RenderingForAddNewRow)
                {
                    if (Grid.HasHeaderLayout && Grid.Behaviors.EditingCore.Behaviors.RowAdding.Alignment == AddNewRowAlignment.Top ||
                        Grid.HasMultiColFooters && Grid.Behaviors.EditingCore.Behaviors.RowAdding.Alignment == AddNewRowAlignment.Bottom)
                    {
                        e.Writer.WriteRaw(String.Format(@"<td {2} colspan=""{0}"" {1} >",
                            FixedColumns.RightFixedCount,
                            Grid.RunBot.DesignMode || this.RederingForAppStylist ? @"style=""" + _stopperStyle + @"""" : @"class=""" + _tdFixedStopperCssClass + @"""",
                            Grid.RunBot.GetXAttributeString("mkr", "fxdCapThRight")));
                        e.Writer.WriteRaw(this.GenerateUnfixedCellsTableHTML("fxdCaptnTbl"));

                        // mark the start of the row to identify it on the client
                        e.Writer.WriteRaw(String.Format(@"<tr {1} class=""{0}"">", "{@class}", Grid.RunBot.GetXAttributeString("mkr", "addNewRowRight")));
                    }
                }

                output.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                output.WriteAttributeString("select", "Items");
                output.WriteAttributeString("mode", "Right");
                output.WriteEndElement();

                if (e.RenderingForAddNewRow)
                {
                    if (Grid.HasHeaderLayout && Grid.Behaviors.EditingCore.Behaviors.RowAdding.Alignment == AddNewRowAlignment.Top ||
                        Grid.HasMultiColFooters && Grid.Behaviors.EditingCore.Behaviors.RowAdding.Alignment == AddNewRowAlignment.Bottom)
                    {
                        e.Writer.WriteRaw("</tr>");
                        e.Writer.WriteRaw("</table>");
                        e.Writer.WriteRaw("</td>");
                    }
                }
            }
        }

        // fixed filtering
        private void ColumnFixing_BeforeFilterItemApplyTemplate(object sender, XslRenderingEventArgs e)
        {
            // Takes over the filter row. The left, middle and right sections apply Item templates
            // in the FilterButtonLeft modes written by ColumnFixing_BeforeFilterItemMatchTemplate.
            // Fixed sections get their own table only when the filter row sits in the header or
            // footer area. The middle section is always wrapped by the pre and post unfixed item
            // markup.
            e.Cancel = true;
            if (FixedColumns.LeftFixedCount > 0)
            {
                // The filter row uses the same wrapping rule as the add-new row, keyed on the
                // filtering alignment.
                if (Grid.HasHeaderLayout && Grid.Behaviors.Filtering.Alignment == FilteringAlignment.Top ||
                    Grid.HasMultiColFooters && Grid.Behaviors.Filtering.Alignment == FilteringAlignment.Bottom)
                {
                    e.Writer.WriteRaw(String.Format(@"<td {2} colspan=""{0}"" {1} >",
                        FixedColumns.LeftFixedCount,
                        Grid.RunBot.DesignMode || this.RederingForAppStylist ? @"style=""" + _stopperStyle + @"""" : @"class=""" + _tdFixedStopperCssClass + @"""",
                        Grid.RunBot.GetXAttributeString("mkr", "fxdCapThLeft")));
                    // Unlike the add-new row, which uses a value template, the filter row class
                    // comes from the filtering behavior when the template is generated. The
                    // filterRowLeft marker lets the client find the left half.
                    e.Writer.WriteRaw(this.GenerateUnfixedCellsTableHTML("fxdCaptnTbl"));

                    // mark the start of the row to identify it on the client
                    e.Writer.WriteRaw(String.Format(@"<tr {1} class=""{0}"">", Grid.Behaviors.Filtering.GetFilterRowClassString(), Grid.RunBot.GetXAttributeString("mkr", "filterRowLeft")));
                }

                e.Writer.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                e.Writer.WriteAttributeString("select", "Item");
                e.Writer.WriteAttributeString("mode", "LeftFilterButtonLeft");
                e.Writer.WriteEndElement();

                if (Grid.HasHeaderLayout && Grid.Behaviors.Filtering.Alignment == FilteringAlignment.Top ||
                    Grid.HasMultiColFooters && Grid.Behaviors.Filtering.Alignment == FilteringAlignment.Bottom)
                {
                    e.Writer.WriteRaw("</tr>");
                    e.Writer.WriteRaw("</table>");
                    e.Writer.WriteRaw("</td>");
                }

            }

            // The middle section is written only when some data column is unfixed. The test uses
            // the same count formula as CreatePreUnfixedItemTemplateXml, so the opening and
            // closing markup are both written or both skipped.
            if (Grid.Fields.Count - (Grid.HasHeaderLayout ? FixedColumns.LeftFixedDataCols + FixedColumns.RightFixedDataCols : FixedColumns.Count) > 0)
            {
                CreatePreUnfixedItemTemplateXml(e.Writer);

                e.Writer.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                e.Writer.WriteAttributeString("select", "Item");
                e.Writer.WriteAttributeString("mode", "UnfixedFilterButtonLeft");
                e.Writer.WriteEndElement();

                CreatePostUnfixedItemTemplateXml(e.Writer);
            }

            // Mirrors the left filter section, with RightFixedCount and the filterRowRight marker.
            if (this.FixedColumns.RightFixedCount > 0)
            {
                if (Grid.HasHeaderLayout && Grid.Behaviors.Filtering.Alignment == FilteringAlignment.Top ||
                    Grid.HasMultiColFooters && Grid.Behaviors.Filtering.Alignment == FilteringAlignment.Bottom)
                {
                    e.Writer.WriteRaw(String.Format(@"<td {2} colspan=""{0}"" {1} >",
                        FixedColumns.RightFixedCount,
                        Grid.RunBot.DesignMode || this.RederingForAppStylist ? @"style=""" + _stopperStyle + @"""" : @"class=""" + _tdFixedStopperCssClass + @"""",
                        Grid.RunBot.GetXAttributeString("mkr", "fxdCapThRight")));
                    e.Writer.WriteRaw(this.GenerateUnfixedCellsTableHTML("fxdCaptnTbl"));

                    // mark the start of the row to identify it on the client
                    e.Writer.WriteRaw(String.Format(@"<tr {1} class=""{0}"">", Grid.Behaviors.Filtering.GetFilterRowClassString(), Grid.RunBot.GetXAttributeString("mkr", "filterRowRight")));
                }

                e.Writer.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                e.Writer.WriteAttributeString("select", "Item");
                e.Writer.WriteAttributeString("mode", "RightFilterButtonLeft");
                e.Writer.WriteEndElement();

                if (Grid.HasHeaderLayout && Grid.Behaviors.Filtering.Alignment == FilteringAlignment.Top ||
                    Grid.HasMultiColFooters && Grid.Behaviors.Filtering.Alignment == FilteringAlignment.Bottom)
                {
                    e.Writer.WriteRaw("</tr>");
                    e.Writer.WriteRaw("</table>");
                    e.Writer.WriteRaw("</td>");
                }
            }
        }

        /// <summary>
        /// Writes the Item templates for the three filter modes. Each template is a fixedDir test
        /// around the row delegate that the filtering behavior supplies. The middle template is
        /// tested against FixedColumns.Count, while the apply handler uses the data-column count.
        /// </summary>
        private void ColumnFixing_BeforeFilterItemMatchTemplate(object sender, FilterItemMatchTemplateEventArgs e)
        {
            if (FixedColumns.LeftFixedCount > 0)
            {
                CreateLeftFixItemTemplate(e.Writer, "LeftFilterButtonLeft", e.RenderFilterItemXml);
            }

            if (Grid.Fields.Count > FixedColumns.Count)
            {
                CreateUnfixedItemTemplate(e.Writer, "UnfixedFilterButtonLeft", e.RenderFilterItemXml);
            }

            if (this.FixedColumns.RightFixedCount > 0)
            {
                CreateRightFixItemTemplate(e.Writer, "RightFilterButtonLeft", e.RenderFilterItemXml);
            }
        }

        /// <summary>
        /// Attached only in design mode. It writes each filter item's column width into the item's
        /// style, and uses the grid default width when the column has none.
        /// </summary>
        protected void ColumnFixing_FilterItemXmlAttributes(object sender, GridRecordItem item)
        {
            String style = item.XmlAttributes["style"] as String;
            // A width is appended to any existing style so filter cells keep their column width. A
            // missing trailing ";" is added before it, for example "color:red" becomes
            // "color:red;width: 100px;".
            String widthStyle = "width: " + (item.Column.Width.IsEmpty ? Grid.DefaultColumnWidth.ToString() : item.Column.Width.ToString()) + ";";

            if (!String.IsNullOrEmpty(style))
            {
                style = style + (style.EndsWith(";") ? String.Empty : ";") + widthStyle.ToString();
            }
            else
            {
                style = widthStyle.ToString();
            }

            item.XmlAttributes["style"] = style;
        }

        /// <summary>
        /// Writes the separators as absolutely positioned divs before the outer table. Each
        /// separator needs both its Show flag and at least one column fixed on its side, and both
        /// use the same resolved class.
        /// </summary>
        private void BehaviorEvents_BeforeOuterTableRender(object sender, BeforeOuterTableRenderEventArgs e)
        {
            // The separators are absolutely positioned with zero height above the grid table. The
            // client places them at the fixed edges.
            string css = @"position:absolute; height: 0px; z-index: 1;";
            string separatorCssClass = this.ResolveCssClass(SeparatorCssClass, (int)ColumnFixingRoles.SeparatorCssClass);

            if (this.ShowLeftSeparator && this.FixedColumns.LeftFixedCount > 0)
            {
                e.Writer.Write(String.Format(@"<div {0} class=""{1}"" style=""{2}"" >",
                    Grid.RunBot.GetXAttributeString("mkr", "lftSeparator"),
                    separatorCssClass,
                    css));
                // The non-breaking space gives the separator div content.
                e.Writer.Write(@"&nbsp;</div>");
            }

            if (this.ShowRightSeparator && this.FixedColumns.RightFixedCount > 0)
            {
                e.Writer.Write(String.Format(@"<div {0} class=""{1}"" style=""{2}"" >",
                    Grid.RunBot.GetXAttributeString("mkr", "rhtSeparator"),
                    separatorCssClass,
                    css));
                e.Writer.Write(@"&nbsp;</div>");
            }
        }

        private void BehaviorEvents_PreRender(object sender)
        {
            // Pending columns are merged before field attributes are computed, so they count in
            // this render. A key that is already fixed is skipped and keeps its existing location.
            if (this._pendingFixedColumns != null && this._pendingFixedColumns.Count > 0)
            {
                foreach (FixedColumnInfo fixedColumnInfo in this._pendingFixedColumns)
                {
                    if (!this.FixedColumns.Contains(fixedColumnInfo.ColumnKey))
                    {
                        this.FixedColumns.Add(fixedColumnInfo);
                    }
                }
            }

            // When Fields is null, no attributes are set and no columns are counted in this
            // request.
            if (Grid.Fields != null)
            {
                // This flat pass registers width classes and sets fixedDir on every field. With a
                // header layout, children of a fixed group first get "None" here because they have
                // no FixedColumns entry, and the layout pass below overwrites that value.
                foreach (GridField field in Grid.Fields)
                {
                    this.AddAttributesToField(field, false);
                }
                // Only this pass over the top-level layout fields passes countFixedFields. As a
                // result, LeftFixedDataCols and RightFixedDataCols are raised here and in
                // SetFixDirOnChildren, but not in the flat pass above.
                if (Grid.HasHeaderLayout)
                {
                    // HeaderLayout[0] holds the top-level layout fields. A group among them pushes
                    // its direction down to every child through SetFixDirOnChildren.
                    foreach (GridField field in Grid.HeaderLayout[0])
                    {
                        this.AddAttributesToField(field, true);
                    }
                }
            }
        }

        /// <summary>
        /// Null when HasHeaderLayout is false. With a header layout, the dictionary is built on the
        /// first read and reused afterwards.
        /// </summary>
        private Dictionary<int, List<bool>> HeaderLevelFixedColNum
        {
            get
            {
                if (Grid.HasHeaderLayout && _headerLevelFixedColNum == null)
                {
                    this._headerLevelFixedColNum = new Dictionary<int, List<bool>>();
                    // The dictionary gets HeaderLevels + 2 entries so that every CollectionIndex
                    // returned by GetHeaderCaptionAndColIndex has a slot. Each entry holds three
                    // flags in a fixed order: index 0 means some caption on that level is fixed
                    // left, 1 means some is unfixed, and 2 means some is fixed right. The list is
                    // built once and only flags are ever set to true, so a flag stays set for the
                    // life of this instance.
                    for (int i = 0; i < Grid.HeaderLevels + 2; i++)//to be consistent with Grid.Headerlayout indexing
                    {
                        // fixed column left, no fixed column, fixed column right - all false at start
                        this._headerLevelFixedColNum.Add(i, new List<bool> { false, false, false });
                    }
                }
                return this._headerLevelFixedColNum;
            }
        }

        /// <summary>
        /// Writes on a field the fixedDir attribute ("Left", "Right" or "None") and the same on its
        /// footer caption, the width class when unfixed, the direction on group children, the
        /// header-level flags and the fix-button attributes. PreRender calls it once for each field
        /// in Grid.Fields and, with a header layout, again with countFixedFields true for each
        /// top-level layout field.
        /// </summary>
        private void AddAttributesToField(GridField field, bool countFixedFields)
        {
            // A callback reuses the width classes restored from view state and registers only keys
            // it has not seen. Registering them again would change class names that the client
            // already holds through the "_cw" properties.
            if (!Grid.RunBot.IsCallback || !this._columnWidthCssClasses.ContainsKey(field.Key))
            {
                if (!countFixedFields)
                {
                    string widthCss = Grid.RunBot.StyleBot.AppStylingManager.CssRegistry.Add(
                        @"width: " + (field.Width.IsEmpty ? Grid.DefaultColumnWidth.ToString() : field.Width.ToString()) + ";" + this.GetUniqueStyleComment(),
                        Grid.RunBot.UserAgent.IsIE6 ? this._tdCssSelectorIE6 : this._tdCssSelector);
                    this._columnWidthCssClasses[field.Key] = widthCss;
                }
            }

            FixedColumnInfo fixedColumnInfo = this.FixedColumns[field.Key];
            // set the default fixing direction
            if (fixedColumnInfo != null)
            {
                // FixLocation.ToString() gives the enum member name, which is the same text the
                // templates and the switch statements compare against, such as "Left" and "Right".
                field.XmlAttributes["fixedDir"] = fixedColumnInfo.FixLocation.ToString();
                if (Grid.HasHeaderLayout)
                {
                    if (Grid.ShowFooter)
                    {
                        field.FooterCaption.XmlAttributes["fixedDir"] = fixedColumnInfo.FixLocation.ToString();
                    }
                }
            }
            else
            {
                field.XmlAttributes["fixedDir"] = "None";
                if (Grid.HasHeaderLayout)
                {
                    if (Grid.ShowFooter)
                    {
                        field.FooterCaption.XmlAttributes["fixedDir"] = "None";
                    }
                }
                if (Grid.RunBot.DesignMode || this.RederingForAppStylist)
                {
                    field.XmlAttributes["colWidthCss"] = @"width: " + (field.Width.IsEmpty ? Grid.DefaultColumnWidth.ToString() : field.Width.ToString()) + ";";
                }
                else
                {
                    // The registered width class is used for unfixed cells. In design mode, or
                    // when rendering for the style tool, the literal width text is used instead,
                    // since classes are not emitted there.
                    field.XmlAttributes["colWidthCss"] = this._columnWidthCssClasses[field.Key];
                }
            }

            // A group copies its direction to its own header caption and then to all of its
            // descendants, so the whole group ends in one section.
            if (field is GroupField)
            {
                if (field.HasHeader)
                {
                    field.HeaderCaption.XmlAttributes["fixedDir"] = field.XmlAttributes["fixedDir"].ToString();
                }
                this.SetFixDirOnChildren((GroupField)field, field.XmlAttributes["fixedDir"].ToString());
            }
            else if (countFixedFields)
            {
                // Only non-group fields are counted, and only in the layout pass. A group's leaves
                // are counted inside SetFixDirOnChildren instead.
                if (field.XmlAttributes["fixedDir"].ToString() == "Right")
                {
                    this.FixedColumns.RightFixedDataCols++;
                }
                else if (field.XmlAttributes["fixedDir"].ToString() == "Left")
                {
                    this.FixedColumns.LeftFixedDataCols++;
                }
            }
            if (field.HasHeader)
            {
                // With no setting for the key, the behavior-level ShowFixButtons and
                // FixButtonAlignment apply.
                ColumnFixingSetting settings = ColumnSettings[field.Key];

                // default settings
                bool showFixButton = settings == null ? this.ShowFixButtons : settings.ShowFixButton;
                if (Grid.HasHeaderLayout)
                {
                    // The caption found for the key also receives fixedDir, and its
                    // CollectionIndex picks the header level whose flag is raised.
                    FieldCaptionColIndex cci = Grid.HeaderLayout.GetHeaderCaptionAndColIndex(field.Key);
                    cci.Caption.XmlAttributes["fixedDir"] = field.XmlAttributes["fixedDir"];
                    switch (field.XmlAttributes["fixedDir"].ToString())
                    {
                        case "Left":
                            // The flag records that this header level contains a left-fixed
                            // caption.
                            this.HeaderLevelFixedColNum[cci.CollectionIndex][0] = true;
                            break;
                        case "None":
                            this.HeaderLevelFixedColNum[cci.CollectionIndex][1] = true;
                            break;
                        case "Right":
                            this.HeaderLevelFixedColNum[cci.CollectionIndex][2] = true;
                            break;
                    }
                }

                // When a setting exists but EnableFixing is false, no button attribute is written
                // even if ShowFixButton is true, so the caption templates render no button.
                if (showFixButton)
                {
                    if (settings == null)
                    {
                        if (this.FixButtonAlignment == HeaderButtonAlignment.Right)
                        {
                            // The button attribute is "True" when the column is fixed, so the
                            // unpin image is shown. Only one of leftButton and rightButton is set,
                            // according to the alignment.
                            field.HeaderCaption.XmlAttributes["rightButton"] = (fixedColumnInfo != null).ToString();
                        }
                        else
                        {
                            field.HeaderCaption.XmlAttributes["leftButton"] = (fixedColumnInfo != null).ToString();
                        }
                    }
                    else if (settings.EnableFixing)
                    {
                        if (settings.FixButtonAlignment == HeaderButtonAlignment.Right)
                        {
                            field.HeaderCaption.XmlAttributes["rightButton"] = (fixedColumnInfo != null).ToString();
                        }
                        else
                        {
                            field.HeaderCaption.XmlAttributes["leftButton"] = (fixedColumnInfo != null).ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks a group's columns depth first. It writes the direction on each child's header and
        /// footer captions and raises the matching level flag. Leaves also add to the data-column
        /// counters and get the direction on their Grid.Fields entry. For example, a Left group
        /// holding A, B and a subgroup with C raises LeftFixedDataCols by 3.
        /// </summary>
        private void SetFixDirOnChildren(GroupField field, string direction)
        {
            if (field.HasColumns)
            {
                for (int i = 0; i < field.Columns.Count; i++)
                {
                    GridField childField = field.Columns[i];
                    FieldCaptionColIndex cci = Grid.HeaderLayout.GetHeaderCaptionAndColIndex(childField.Key);
                    cci.Caption.XmlAttributes["fixedDir"] = direction;
                    // Footer captions of children take the group's direction too, so the footer
                    // split matches the header split.
                    Grid.HeaderLayout.GetFooterCaptionAndColIndex(childField.Key).Caption.XmlAttributes["fixedDir"] = direction;
                    switch (direction)
                    {
                        case "Left":
                            HeaderLevelFixedColNum[cci.CollectionIndex][0] = true;
                            break;
                        case "None":
                            HeaderLevelFixedColNum[cci.CollectionIndex][1] = true;
                            break;
                        case "Right":
                            HeaderLevelFixedColNum[cci.CollectionIndex][2] = true;
                            break;
                    }

                    if (childField is GroupField)
                    {
                        this.SetFixDirOnChildren((GroupField)childField, direction);
                    }
                    else
                    {
                        if (direction == FixLocation.Right.ToString())
                        {
                            this.FixedColumns.RightFixedDataCols++;
                        }
                        else if (direction == FixLocation.Left.ToString())
                        {
                            this.FixedColumns.LeftFixedDataCols++;
                        }
                        // The leaf field in Grid.Fields also gets the direction, because item
                        // templates read fixedDir from the Fields list by position.
                        GridField newChildField = Grid.Fields.FromKey(childField.Key) as GridField;
                        if (newChildField != null)
                        {
                            newChildField.XmlAttributes["fixedDir"] = direction;
                            newChildField.FooterCaption.XmlAttributes["fixedDir"] = direction;
                        }
                    }

                }
            }

        }

        /// <summary>
        /// Starts a fresh, empty width map and registers the stopper classes from _stopperStyle,
        /// each with the grid comment appended. The td stopper classes use the row-cell selector
        /// chosen by UserAgent.IsIE6, and the th classes use none. It must run before
        /// AddAttributesToField, which writes into the width map.
        /// </summary>
        private void CreateCssClassVariables()
        {
            this._columnWidthCssClasses = new System.Collections.Hashtable();
            this._tdStopperCssClass = Grid.RunBot.StyleBot.AppStylingManager.CssRegistry.Add(this._stopperStyle + this.GetUniqueStyleComment(),
                                                                                             Grid.RunBot.UserAgent.IsIE6 ? this._tdCssSelectorIE6 : this._tdCssSelector);
            this._thStopperCssClass = Grid.RunBot.StyleBot.AppStylingManager.CssRegistry.Add(this._stopperStyle + this.GetUniqueStyleComment(), "");
            this._thFixedCapStopperCssClass = Grid.RunBot.StyleBot.AppStylingManager.CssRegistry.Add(this._stopperStyle + this.GetUniqueStyleComment(), "");
            this._tdFixedStopperCssClass = Grid.RunBot.StyleBot.AppStylingManager.CssRegistry.Add(this._stopperStyle + this.GetUniqueStyleComment(),
                                                                                                  Grid.RunBot.UserAgent.IsIE6 ? this._tdCssSelectorIE6 : this._tdCssSelector);
            // The scroll class exists only outside IE. It stays empty on IE, and nothing reads it
            // there.
            if (!Grid.RunBot.UserAgent.IsIE)
            {
                this._scrollDivCssClass = Grid.RunBot.StyleBot.AppStylingManager.CssRegistry.Add(
                        @"left: 0px;" + this.GetUniqueStyleComment(), "");
            }
        }

        private void BehaviorEvents_CalculatingProjectedInnerTableWidth(CalculatingProjectedInnerTableWidthEventArgs e)
        {
            // The projected inner table takes the full width. Horizontal scrolling happens inside
            // the unfixed div, not in the outer table.
            e.Width = new Unit("100%");
        }

        /// <summary>
        /// Splits a caption row (header, footer or size row) into left, unfixed and right parts,
        /// and cancels the grid's default caption output. Each fixed part passes the caller's
        /// $location on, so the fixed caption template can choose the header or footer class.
        /// </summary>
        private void BehaviorEvents_CaptionXslRendering(object sender, XslCapRenderingEventArgs e)
        {
            e.Cancel = true;
            XmlTextWriter output = e.Writer;

            // This section needs a column fixed left, matching the condition under which the
            // Caption templates in mode Left exist.
            if (FixedColumns.LeftFixedCount > 0)
            {
                output.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                output.WriteAttributeString("select", "Caption");

                // With a header layout, footer captions use the footer-specific modes.
                if (Grid.HasHeaderLayout && !e.IsTop)
                {
                    output.WriteAttributeString("mode", "LeftFooter");
                }
                else
                {
                    output.WriteAttributeString("mode", "Left");
                }

                output.WriteStartElement("with-param", "http://www.w3.org/1999/XSL/Transform");
                output.WriteAttributeString("name", "location");
                output.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                output.WriteAttributeString("select", "$location");
                output.WriteEndElement();
                output.WriteEndElement();
                output.WriteEndElement();
            }

            // The top-level fixed counts decide here. ApplyUnfixedCaption then computes the
            // data-column count itself and writes nothing when that count is zero or less.
            if (Grid.Fields.Count > (FixedColumns.RightFixedCount + FixedColumns.LeftFixedCount))
            {
                // With a header layout the top captions come through the Header templates, so only
                // the bare Unfixed caption mode is applied here.
                if (!Grid.HasHeaderLayout || !e.IsTop)
                {
                    // ApplyUnfixedCaption writes its own tr and chooses between SizeRowCaption and
                    // Caption nodes, with !e.IsTop marking a footer row.
                    this.ApplyUnfixedCaption(output, e.IsSizeRow, !e.IsTop);
                }
                else
                {
                    output.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                    output.WriteAttributeString("select", "Caption");
                    output.WriteAttributeString("mode", "Unfixed");
                    output.WriteEndElement();
                }
            }

            // Mirrors the left part with modes Right and RightFooter, again passing $location.
            if (this.FixedColumns.RightFixedCount > 0)
            {
                output.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                output.WriteAttributeString("select", "Caption");
                if (Grid.HasHeaderLayout && !e.IsTop)
                {
                    output.WriteAttributeString("mode", "RightFooter");
                }
                else
                {
                    output.WriteAttributeString("mode", "Right");
                }
                output.WriteStartElement("with-param", "http://www.w3.org/1999/XSL/Transform");
                output.WriteAttributeString("name", "location");
                output.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                output.WriteAttributeString("select", "$location");
                output.WriteEndElement();
                output.WriteEndElement();
                output.WriteEndElement();
            }
        }

        /// <summary>
        /// The grid calls this for a footer and its sibling footer. Each key is resolved the same
        /// way: directly when it names a top-level column in Grid.Columns, otherwise through its
        /// outermost group.
        /// </summary>
        private bool BehaviorEvents_GeneratingFooterAttributes(object sender, GeneratingFooterAttributesEventArgs e)
        {
            FixedColumnInfo footerInfo, siblingInfo;
            
            if (Grid.HasHeaderLayout)
            {
                GroupField clp;
                if (Grid.Columns[e.Footer.FieldKey] == null)
                {
                    // A nested column's fix state is stored on its outermost group, so the code
                    // climbs the owner collections to the top-level GroupField before looking it
                    // up.
                    clp = (Grid.FindColumn(e.Footer.FieldKey) as GridField).OwnerCollection.GroupField;
                    // For a footer key C in group H inside group G, clp starts at H and the loop
                    // moves to G. G's owner collection has no group, so the loop stops and G's
                    // entry decides.
                    while (clp.OwnerCollection.GroupField != null)
                        clp = clp.OwnerCollection.GroupField;

                    footerInfo = FixedColumns[clp.Key];
                }
                else
                    footerInfo = FixedColumns[e.Footer.FieldKey];

                if (Grid.Columns[e.Sibling.FieldKey] == null)
                {
                    clp = (Grid.FindColumn(e.Sibling.FieldKey) as GridField).OwnerCollection.GroupField;
                    while (clp.OwnerCollection.GroupField != null)
                        clp = clp.OwnerCollection.GroupField;

                    siblingInfo = FixedColumns[clp.Key];
                }
                else
                    siblingInfo = FixedColumns[e.Sibling.FieldKey];
            }
            else
            {
                footerInfo = FixedColumns[e.Footer.FieldKey];
                siblingInfo = FixedColumns[e.Sibling.FieldKey];
            }

            // This returns whether the footer and its sibling are on the same side: both fixed to
            // the same side, or both unfixed. A fixed cell next to an unfixed one gives false.
            if (footerInfo != null && siblingInfo != null)
            {
                // For example, A at Left beside B at Left gives true, and A at Left beside B at
                // Right gives false.
                return footerInfo.FixLocation == siblingInfo.FixLocation;
            }
            else
            {
                return footerInfo == null && siblingInfo == null;
            }
        }

        private void BehaviorEvents_BeforeRenderingFooterSizeRow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The grid's single footer size row is suppressed for the same reason as the header
            // size row.
            e.Cancel = true;
        }

        private void BehaviorEvents_FooterXslRendering(object sender, CancelRenderingXslEventArgs e)
        {
            // Footers are taken over only when the grid has multi-column footers. Otherwise the
            // grid renders them itself.
            if (!this.Grid.HasMultiColFooters)
            {
                return;
            }

            e.Cancel = true;
            XmlTextWriter output = e.Writer;


            // fire the third version of the event for the column fixing
            ((GridRenderer)this.Grid.Renderer).FireBeforeFooterCaptionsRenderEvent();

            // The footer sections mirror the header sections, but they select Footer and use the
            // Footer templates from CreateCustomTemplates. Those templates exist only with
            // multi-column footers, which is the condition checked above.
            if (this.FixedColumns.LeftFixedCount > 0)
            {
                output.WriteRaw(String.Format(@"<th {2} colspan=""{0}"" {1} >",
                    FixedColumns.LeftFixedCount,
                    Grid.RunBot.DesignMode || this.RederingForAppStylist ? @"style=""" + _stopperStyle + @"""" : @"class=""" + _thFixedCapStopperCssClass + @"""",
                    Grid.RunBot.GetXAttributeString("mkr", "fxdCapThLeft")));

                output.WriteRaw(this.GenerateUnfixedCellsTableHTML("fxdCaptnTbl"));

                output.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                output.WriteAttributeString("select", "Footer");
                output.WriteAttributeString("mode", "SizeRowLeft");
                output.WriteEndElement();

                output.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                output.WriteAttributeString("select", "Footer");
                output.WriteAttributeString("mode", "Left");
                output.WriteEndElement();

                output.WriteRaw("</table>");
                output.WriteRaw("</th>");
            }

            // The same two-step unfixed count as in the header keeps the footer's middle colspan
            // equal to the header's.
            if (Grid.Fields.Count > (this.FixedColumns.RightFixedCount + this.FixedColumns.LeftFixedCount))
            {
                int unfixedColumns = 0;

                unfixedColumns = Grid.Fields.Count - (Grid.HasHeaderLayout ? FixedColumns.LeftFixedDataCols + FixedColumns.RightFixedDataCols : FixedColumns.Count);

                if (unfixedColumns > 0)
                {
                    this.ApplyUnfixedCaptionStart(output, false, unfixedColumns, false, "unfxdCapTh");

                    output.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                    output.WriteAttributeString("select", "Footer");
                    output.WriteAttributeString("mode", "SizeRowUnfixed");
                    output.WriteEndElement();

                    output.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                    output.WriteAttributeString("select", "Footer");
                    output.WriteAttributeString("mode", "Unfixed");
                    output.WriteEndElement();

                    this.ApplyUnfixedCaptionEnd(output, false, false);
                }
            }

            // The right footer section closes the row with RightFixedCount as its colspan.
            if (this.FixedColumns.RightFixedCount > 0)
            {
                output.WriteRaw(String.Format(@"<th {2} colspan=""{0}"" {1} >",
                    FixedColumns.RightFixedCount,
                    Grid.RunBot.DesignMode || this.RederingForAppStylist ? @"style=""" + _stopperStyle + @"""" : @"class=""" + _thFixedCapStopperCssClass + @"""",
                    Grid.RunBot.GetXAttributeString("mkr", "fxdCapThRight")));

                output.WriteRaw(this.GenerateUnfixedCellsTableHTML("fxdCaptnTbl"));

                output.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                output.WriteAttributeString("select", "Footer");
                output.WriteAttributeString("mode", "SizeRowRight");
                output.WriteEndElement();

                output.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                output.WriteAttributeString("select", "Footer");
                output.WriteAttributeString("mode", "Right");
                output.WriteEndElement();

                output.WriteRaw("</table>");
                output.WriteRaw("</th>");
            }
        }

        /// <summary>
        /// Handles three client actions. FixColumn toggles each sent column, FixColumnManual fixes
        /// columns at the sent side, and UnfixColumnManual unfixes by key. Each action that gets a
        /// value raises FixedStateChanged and asks the grid to clear its records. vs stays null
        /// unless a VirtualScrolling behavior exists and is enabled.
        /// </summary>
        protected override void OnAction(string actionType, object id, object value, object tag)
        {
            VirtualScrolling vs = null;
            if (this.Grid != null)
            {
                vs = this.Grid.Behaviors.GetBehavior<VirtualScrolling>();
                if (vs != null && !vs.Enabled)
                {
                    vs = null;
                }
            }

            if (actionType == "FixColumn")
            {
                if (value != null)
                {

                    // ParseFixedColumns accepts one dictionary or an array of them. For example,
                    // with A fixed Left, a request for A at Right and B at Left removes A, adds B
                    // at Left and sets isFixed to true.
                    List<FixedColumnInfo> fixedColumns = this.ParseFixedColumns(value);

                    bool isFixed = false;

                    // FixColumn toggles each key. A key that is already fixed is unfixed, whatever
                    // location was sent, and any other key is added. isFixed becomes true as soon
                    // as one column was added, so a mixed request is reported as a fixing.
                    foreach (FixedColumnInfo fixedColumnInfo in fixedColumns)
                    {
                        if (this.FixedColumns.Contains(fixedColumnInfo.ColumnKey))
                        {
                            this.FixedColumns.Remove(this.FixedColumns[fixedColumnInfo.ColumnKey]);
                        }
                        else
                        {
                            this.FixedColumns.Add(fixedColumnInfo);
                            isFixed = true;
                        }
                    }

                    this.OnFixedStateChanged(fixedColumns, isFixed);
                    // Only the first affected column goes to the client as fscKey/fscDir, with the
                    // combined isFixed flag.
                    _eventColumnInfo = fixedColumns.Count > 0 ? fixedColumns[0] : null;
                    // In that example fscKey is A and fscDir is Right, the side that was sent, and
                    // fscFixed is true, although A itself ended unfixed.
                    _IsFixed = isFixed;
                    _isFixedStateChanged = true;

                    // the grid will reset the records area on the server and the client
                    // to get new records rendered first of all.
                    // this is needed it row virtualization is enabled because otherwise the
                    // first virtualized remote callback rendering will include only the definitions and not the records
                    if (vs != null)
                    {
                        Grid.ScrollTop = 0;
                    }
                    // Records are cleared so the next render emits rows in the new split layout.
                    // With enabled virtual scrolling the scroll position is also reset to the top.
                    // Without that reset, the first virtualized callback would send only
                    // definitions and no records.
                    Grid.NeedsRecordsClear = true;
                }

                // The tag is checked even when value is null, so a keyboard request that carries
                // no columns still sets the flag.
                if (tag != null)
                {
                    this._fixedByKeyboard = true;
                }
            }
            else if (actionType == "FixColumnManual")
            {
                if (value != null)
                {
                    // Parsing happens before the loop, so a malformed entry throws before any
                    // column is changed.
                    List<FixedColumnInfo> fixInfos = ParseFixedColumns(value);
                    foreach (FixedColumnInfo fi in fixInfos)
                    {
                        FixedColumnInfo fci = FixedColumns[fi.ColumnKey];
                        // A column is re-added only when it is new or its side changed. A column
                        // already on the requested side is left in place. The event still fires
                        // with every parsed column and isFixed true.
                        if (fci == null || fci.FixLocation != fi.FixLocation)
                        {
                            if (fci != null)
                            {
                                FixedColumns.Remove(fci);
                            }
                            FixedColumns.Add(fi);
                        }

                    }
                    this.OnFixedStateChanged(fixInfos, true);

                    // the grid will reset the records area on the server and the client
                    // to get new records rendered first of all.
                    // this is needed it row virtualization is enabled because otherwise the
                    // first virtualized remote callback rendering will include only the definitions and not the records
                    if (vs != null)
                    {
                        Grid.ScrollTop = 0;
                    }
                    Grid.NeedsRecordsClear = true;
                }
                // This branch returns early, so FixColumnManual never sets _fixedByKeyboard or the
                // fsc* client flags.
                return;
            }
            else if (actionType == "UnfixColumnManual")
            {
                // The event gets only the columns actually removed, which are the FixedColumnInfo
                // objects that were in the list, with their stored sides.
                if (value != null)
                {
                    // The value may be one key or an array of keys. Keys that are not fixed are
                    // ignored, so the event lists only the columns that were actually removed, and
                    // that list can be empty.
                    object[] keys = (value as object[]);

                    if (keys == null)
                    {
                        keys = new object[1] { value };
                    }
                    List<FixedColumnInfo> fixInfos = new List<FixedColumnInfo>();
                    foreach (object key in keys)
                    {
                        // A key that is not a string becomes null through the "as" cast before the
                        // lookup.
                        FixedColumnInfo fci = FixedColumns[key as String];
                        if (fci != null)
                        {
                            fixInfos.Add(fci);
                            FixedColumns.Remove(fci);
                        }
                    }
                    this.OnFixedStateChanged(fixInfos, false);

                    // the grid will reset the records area on the server and the client
                    // to get new records rendered first of all.
                    // this is needed it row virtualization is enabled because otherwise the
                    // first virtualized remote callback rendering will include only the definitions and not the records
                    if (vs != null)
                    {
                        Grid.ScrollTop = 0;
                    }
                    Grid.NeedsRecordsClear = true;
                }
            }
        }

        /// <summary>
        /// Every callback created for this behavior asks the grid for a full asynchronous render,
        /// because a fixing change alters the header, footer and record markup together.
        /// </summary>
        protected override void OnCallbackCreated(CallbackObject callbackObject)
        {
            base.OnCallbackCreated(callbackObject);
            this.Grid.RequestFullAsyncRender();
        }
#endregion // Overrides

        #region Methods

        private void DisattachFilteringEventHandler(GridBehaviorCollection behaviors)
        {
            // The walk recurses into behavior containers so that a filtering behavior nested in a
            // container is also hooked. Each handler field is filled once, so only the first
            // IFiltering behavior found gets the handlers.
            foreach (GridBehavior behavior in behaviors)
            {
                if (typeof(IFiltering).IsAssignableFrom(behavior.GetType()))
                {
                    if (_beforeFilterItemApplyTemplateHandler != null)
                    {
                        ((IFiltering)behavior).BeforeFilterItemApplyTemplate -= _beforeFilterItemApplyTemplateHandler;
                    }

                    if (_beforeFilterItemMatchTemplateHandler != null)
                    {
                        ((IFiltering)behavior).BeforeFilterItemMatchTemplate -= _beforeFilterItemMatchTemplateHandler;
                    }

                    // The width attributes handler is only attached in design mode, so it is only
                    // detached under the same condition.
                    if (this.Grid != null && this.Grid.RunBot.DesignMode &&
                        _filterItemXmlAttributesHandler != null)
                    {
                        ((IFiltering)behavior).FilterItemXmlAttributes -= _filterItemXmlAttributesHandler;
                    }
                }

                // IsSubclassOf is false for GridBehaviorContainer itself, so both this walk and
                // the attach walk descend only into types derived from it.
                if (behavior.GetType().IsSubclassOf(typeof(GridBehaviorContainer)))
                {
                    this.DisattachFilteringEventHandler(((IGridBehaviorContainer)behavior).Behaviors);
                }
            }
        }

        /// <summary>
        /// Attaches event handlers for fixed filtering
        /// </summary>
        /// <param name="behaviors"></param>
        private void AttachFilteringEventHandler(GridBehaviorCollection behaviors)
        {
            // Behaviors are visited in collection order, and each one is checked for IFiltering
            // before the walk descends into it as a container. So an outer filtering behavior is
            // found before one nested inside a later container.
            foreach (GridBehavior behavior in behaviors)
            {
                if (typeof(IFiltering).IsAssignableFrom(behavior.GetType()))
                {
                    if (_beforeFilterItemApplyTemplateHandler == null)
                    {
                        _beforeFilterItemApplyTemplateHandler = new GridBehaviorEvents.BeforeFilterItemApplyTemplateHandler(this.ColumnFixing_BeforeFilterItemApplyTemplate);
                        ((IFiltering)behavior).BeforeFilterItemApplyTemplate += _beforeFilterItemApplyTemplateHandler;
                    }

                    if (_beforeFilterItemMatchTemplateHandler == null)
                    {
                        _beforeFilterItemMatchTemplateHandler = new GridBehaviorEvents.BeforeFilterItemMatchTemplateHandler(this.ColumnFixing_BeforeFilterItemMatchTemplate);
                        ((IFiltering)behavior).BeforeFilterItemMatchTemplate += _beforeFilterItemMatchTemplateHandler;
                    }

                    // Filter item widths are written as inline styles only in design mode. At
                    // runtime, widths come from the registered width classes.
                    if (Grid.RunBot.DesignMode &&
                        _filterItemXmlAttributesHandler == null)
                    {
                        _filterItemXmlAttributesHandler = new GridBehaviorEvents.FilterItemXmlAttributesHandler(this.ColumnFixing_FilterItemXmlAttributes);
                        ((IFiltering)behavior).FilterItemXmlAttributes += _filterItemXmlAttributesHandler;
                    }
                }

                if (behavior.GetType().IsSubclassOf(typeof(GridBehaviorContainer)))
                {
                    this.AttachFilteringEventHandler(((IGridBehaviorContainer)behavior).Behaviors);
                }

            }
        }

        
        /// <summary>
        /// Renders a pin or unpin button to an HTML string that the caption templates embed as raw
        /// text. The two AddAttribute calls queue attributes on the writer, so they apply to the
        /// next element begun through it.
        /// </summary>
        private string SetupButton(bool pined)
        {
            StringWriter sw = new StringWriter();
            HtmlTextWriter writer = new HtmlTextWriter(sw);

            // create mark that is not altered by Grid_FixFixingButtonAttributesOnPreRender
            writer.AddAttribute("mkr", "fixBtn");
            // The mkr attribute is a marker that later attribute rewriting on pre-render does not
            // change, so the client can find fix buttons.
            writer.AddAttribute("class", this.ResolveCssClass(null, (int)ColumnFixingRoles.PinButtonCssClass));

            // pined is true for already fixed columns, whose caption attribute is "True", and
            // renders UnpinButton; false renders PinButton.
            if (pined)
            {
                UnpinButton.Render(writer);
            }
            else
            {
                PinButton.Render(writer);
            }

            return sw.ToString();
        }

        /// <summary>
        /// Calculates the width of the fixed columns.
        /// </summary>
        /// <returns></returns>
        private double CalculateFixedColumnWidth()
        {
            // Adds up each fixed column's width, using the grid default for empty widths. For
            // example, 100px, an empty width and 60px with an 80px default give 240.
            double totalWidth = 0;
            for (int i = 0; i < FixedColumns.Count; i++)
            {
                totalWidth += FixedColumns[i].Column.Width.IsEmpty ? Grid.DefaultColumnWidth.Value : FixedColumns[i].Column.Width.Value;
            }
            return totalWidth;
        }

        /// <summary>
        /// Returns one FixedColumnInfo per input item. For example, a dictionary with columnKey "A"
        /// and fixLocation "1" becomes FixedColumnInfo("A", (FixLocation)1).
        /// </summary>
        private List<FixedColumnInfo> ParseFixedColumns(object value)
        {
            object[] valueArray = value as object[];
            if (valueArray == null)
            {
                valueArray = new object[] { value };
            }
            List<FixedColumnInfo> result = new List<FixedColumnInfo>();
            foreach (object o in valueArray)
            {
                // Each entry must be a dictionary with "columnKey" and "fixLocation". fixLocation
                // is parsed as the integer value of FixLocation. A missing entry, a non-dictionary
                // or non-numeric text throws, and the whole action fails.
                Dictionary<string, object> dict = o as Dictionary<string, object>;
                string key = dict["columnKey"] as string;
                FixLocation location = (FixLocation)int.Parse(dict["fixLocation"].ToString());
                result.Add(new FixedColumnInfo(key, location));
            }
            return result;
        }

        /* Generate comment that identifies the current grid uniquely and this way separates the grid instances in the CssRegistry */
        private string GetUniqueStyleComment()
        {
            // The hash of the grid's UniqueID is appended as a CSS comment. Two grids with
            // identical style text then register separate classes instead of sharing one.
            return String.Format(@"/*{0}*/",this.Grid.UniqueID.GetHashCode()); 
        }
        #endregion // Methods

        /// <summary>
        /// Opens the middle header or footer cell: a th spanning colspan, the clipped div with the
        /// scroll div marker, an inner table, and a tr when renderTR is true.
        /// ApplyUnfixedCaptionEnd must be called afterwards with the same renderTR value to close
        /// them.
        /// </summary>
        private void ApplyUnfixedCaptionStart(XmlTextWriter writer, bool isSizeRow, int colspan, bool renderTR, string thMarker)
        {
            writer.WriteRaw(String.Format(@"<th colspan=""{0}"" {1} {2}>",
                    colspan,
                    Grid.RunBot.DesignMode || this.RederingForAppStylist ? @"style=""" + _stopperStyle + @"""" : @"class=""" + _thStopperCssClass + @"""",
                    (String.IsNullOrEmpty(thMarker) ? "" : Grid.RunBot.GetXAttributeString("mkr", thMarker))));


            // Outside IE the div is relatively positioned; on IE6 it takes full width. In every
            // case it clips the unfixed content, which is scrolled by moving it inside the div.
            var divStyle = (Grid.RunBot.UserAgent.IsIE ? (Grid.RunBot.UserAgent.IsIE6 ? "width: 100%; " : "") : "position: relative; ") + "overflow: hidden;";
            // Unlike the row scroll divs, which carry "nw", this marker adds the "unq" and "hr"
            // pair after the scroll div marker.
            writer.WriteRaw(String.Format(@"<div {0} style=""{1}"">", Grid.RunBot.GetXAttributeString("mkr", ColumnFixing._scrollDivMarker, "unq", "hr"), divStyle));
            writer.WriteRaw(this.GenerateUnfixedCellsTableHTML(""));
            // The xsl:attribute follows the raw table start tag directly, before any child output,
            // which XSLT requires for the attribute to land on that table. It adds the scroll
            // class only when UserAgent.IsIE is false.
            if (!Grid.RunBot.UserAgent.IsIE)
            {
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", "class");
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "'" + this._scrollDivCssClass + "'");
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            if (renderTR)
            {
                writer.WriteRaw(@"<tr>");
            }
        }

        /// <summary>
        /// Writes the middle cell for a bare caption row. It computes the unfixed data-column count
        /// itself and writes nothing when that count is zero or less. Footer captions under a
        /// header layout use mode UnfixedFooter, and size rows use mode Unfixed with SizeRowCaption
        /// nodes.
        /// </summary>
        private void ApplyUnfixedCaption(XmlTextWriter writer, bool isSizeRow, bool isFooter)
        {
            int unfixedColumns = 0;

            unfixedColumns = Grid.Fields.Count - (Grid.HasHeaderLayout ? FixedColumns.LeftFixedDataCols + FixedColumns.RightFixedDataCols : FixedColumns.Count);

            if (unfixedColumns > 0)
            {
                this.ApplyUnfixedCaptionStart(writer, isSizeRow, unfixedColumns, true, null);
                writer.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");

                if (isSizeRow)
                {
                    writer.WriteAttributeString("select", "SizeRowCaption");
                }
                else
                {
                    writer.WriteAttributeString("select", "Caption");
                }

                if (isFooter && !isSizeRow && Grid.HasHeaderLayout)
                {
                    writer.WriteAttributeString("mode", "UnfixedFooter");
                }
                else
                {
                    writer.WriteAttributeString("mode", "Unfixed");
                }

                writer.WriteEndElement();

                this.ApplyUnfixedCaptionEnd(writer, isSizeRow, true);
            }
        }

        /// <summary>
        /// Closes what ApplyUnfixedCaptionStart opened, innermost first: the optional tr, then the
        /// table, div and th.
        /// </summary>
        private void ApplyUnfixedCaptionEnd(XmlTextWriter writer, bool isSizeRow, bool renderTR)
        {

            if (renderTR)
            {
                writer.WriteRaw(@"</tr>");
            }
            writer.WriteRaw(@"</table>");
            writer.WriteRaw(@"</div>");
            writer.WriteRaw(@"</th>");

        }

        /// <summary>
        /// Writes an xsl:template for a Header or Footer node in mode SizeRowUnfixed. It declares a
        /// location variable ('top' for Header, 'bottom' otherwise), then writes a 1px row marked
        /// sizeHeaderRow whose cells come from Caption templates in the same mode. The before-row
        /// hook runs only for Header.
        /// </summary>
        private void CreateSizeRowUnfixedMatch(XmlTextWriter o, string type)
        {
            o.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("match", type);
            o.WriteAttributeString("mode", "SizeRowUnfixed");

            o.WriteStartElement("variable", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("name", "location");
            if (type == "Header")
            {
                o.WriteAttributeString("select", "'top'");
            }
            else
            {
                o.WriteAttributeString("select", "'bottom'");
            }
            o.WriteEndElement();

            if (type == "Header")
            {
                Grid.BehaviorEvents.OnBeforeHeaderRowXslRender(o);
            }
            o.WriteRaw(String.Format(@"<tr {0} style=""height: 1px;"">", Grid.RunBot.GetXAttributeString("mkr", "sizeHeaderRow")));
            o.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("select", "Caption");
            o.WriteAttributeString("mode", "SizeRowUnfixed");
            o.WriteEndElement();
            o.WriteRaw(@"</tr>");

            o.WriteEndElement();
        }

        /// <summary>
        /// Same structure as CreateSizeRowUnfixedMatch, with mode SizeRowRight for both the
        /// template and its captions.
        /// </summary>
        private void CreateSizeRowRightMatch(XmlTextWriter o, string type)
        {
            o.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("match", type);
            o.WriteAttributeString("mode", "SizeRowRight");

            o.WriteStartElement("variable", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("name", "location");
            if (type == "Header")
            {
                o.WriteAttributeString("select", "'top'");
            }
            else
            {
                o.WriteAttributeString("select", "'bottom'");
            }
            o.WriteEndElement();

            if (type == "Header")
            {
                Grid.BehaviorEvents.OnBeforeHeaderRowXslRender(o);
            }
            o.WriteRaw(String.Format(@"<tr {0} style=""height: 1px;"">", Grid.RunBot.GetXAttributeString("mkr", "sizeHeaderRow")));
            o.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("select", "Caption");
            o.WriteAttributeString("mode", "SizeRowRight");
            o.WriteEndElement();
            o.WriteRaw(@"</tr>");
            o.WriteEndElement();
        }

        /// <summary>
        /// Same structure again, with mode SizeRowLeft for both the template and its captions.
        /// </summary>
        private void CreateSizeRowLeftMatch(XmlTextWriter o, string type)
        {
            o.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("match", type);
            o.WriteAttributeString("mode", "SizeRowLeft");

            o.WriteStartElement("variable", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("name", "location");
            if (type == "Header")
            {
                o.WriteAttributeString("select", "'top'");
            }
            else
            {
                o.WriteAttributeString("select", "'bottom'");
            }
            o.WriteEndElement();

            if (type == "Header")
            {
                Grid.BehaviorEvents.OnBeforeHeaderRowXslRender(o);
            }
            o.WriteRaw(String.Format(@"<tr {0} style=""height: 1px;"">", Grid.RunBot.GetXAttributeString("mkr", "sizeHeaderRow")));
            o.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("select", "Caption");
            o.WriteAttributeString("mode", "SizeRowLeft");
            o.WriteEndElement();
            o.WriteRaw("</tr>");

            o.WriteEndElement();
        }

        private void CreateCaptionRowLeftMatch(XmlTextWriter o, string type)
        {
            o.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("match", type);
            o.WriteAttributeString("mode", "Left");

            o.WriteStartElement("variable", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("name", "location");
            if (type == "Header")
            {
                o.WriteAttributeString("select", "'top'");
            }
            else
            {
                o.WriteAttributeString("select", "'bottom'");
            }
            o.WriteEndElement();

            if (type == "Header")
            {
                Grid.BehaviorEvents.OnBeforeHeaderRowXslRender(o);
            }

            List<string> markers = new List<string>(new string[] { "mkr", "columnHeaderRow" });
            if (Grid.HasHeaderLayout && type == "Header")
            {
                markers.AddRange(new string[] { "rlvl", "{@rowLevel}" });
            }
            o.WriteRaw(String.Format(@"<tr {0} >", Grid.RunBot.GetXAttributeString(markers.ToArray())));
            o.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("select", "Caption");
            o.WriteAttributeString("mode", "Left");
            o.WriteStartElement("with-param", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("name", "location");
            o.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("select", "$location");
            o.WriteEndElement();
            o.WriteEndElement();
            o.WriteEndElement();
            // FireAfterHeaderCaptionsRenderEvent is called at this point of template generation,
            // after the caption apply-templates element and before the row is closed.
            if (type == "Header")
            {
                ((GridRenderer)this.Grid.Renderer).FireAfterHeaderCaptionsRenderEvent();
            }
            o.WriteRaw(@"</tr>");
            o.WriteEndElement();
        }

        /// <summary>
        /// Mirrors CreateCaptionRowLeftMatch for mode Right, including the header hooks and the
        /// rlvl marker for header-layout headers.
        /// </summary>
        private void CreateCaptionRowRightMatch(XmlTextWriter o, string type)
        {
            o.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("match", type);
            o.WriteAttributeString("mode", "Right");

            o.WriteStartElement("variable", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("name", "location");
            if (type == "Header")
            {
                o.WriteAttributeString("select", "'top'");
            }
            else
            {
                o.WriteAttributeString("select", "'bottom'");
            }
            o.WriteEndElement();

            if (type == "Header")
            {
                Grid.BehaviorEvents.OnBeforeHeaderRowXslRender(o);
            }

            List<string> markers = new List<string>(new string[] { "mkr", "columnHeaderRow" });
            if (Grid.HasHeaderLayout && type == "Header")
            {
                markers.AddRange(new string[] { "rlvl", "{@rowLevel}" });
            }

            o.WriteRaw(String.Format(@"<tr {0} >", Grid.RunBot.GetXAttributeString(markers.ToArray())));
            o.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("select", "Caption");
            o.WriteAttributeString("mode", "Right");
            o.WriteStartElement("with-param", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("name", "location");
            o.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("select", "$location");
            o.WriteEndElement();
            o.WriteEndElement();
            o.WriteEndElement();
            if (type == "Header")
            {
                ((GridRenderer)this.Grid.Renderer).FireAfterHeaderCaptionsRenderEvent();
            }
            o.WriteRaw(@"</tr>");
            o.WriteEndElement();
        }

        /// <summary>
        /// Of the three caption row writers, this is the only virtual one, so a derived behavior
        /// can replace the unfixed caption row template.
        /// </summary>
        protected virtual void CreateCaptionRowUnfixedMatch(XmlTextWriter o, string type)
        {
            o.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("match", type);
            o.WriteAttributeString("mode", "Unfixed");

            o.WriteStartElement("variable", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("name", "location");
            if (type == "Header")
            {
                o.WriteAttributeString("select", "'top'");
            }
            else
            {
                o.WriteAttributeString("select", "'bottom'");
            }
            o.WriteEndElement();

            if (type == "Header")
            {
                Grid.BehaviorEvents.OnBeforeHeaderRowXslRender(o);
            }

            List<string> markers = new List<string>(new string[] { "mkr", "columnHeaderRow" });
            if (Grid.HasHeaderLayout)
            {
                // Unlike the left and right row templates, this one adds the row level even for
                // footers.
                markers.AddRange(new string[] { "rlvl", "{@rowLevel}" });
            }

            o.WriteRaw(String.Format(@"<tr {0} >", Grid.RunBot.GetXAttributeString(markers.ToArray())));
            o.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("select", "Caption");
            o.WriteAttributeString("mode", "Unfixed");
            o.WriteStartElement("with-param", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("name", "location");
            o.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            o.WriteAttributeString("select", "$location");
            o.WriteEndElement();
            o.WriteEndElement();
            o.WriteEndElement();
            if (type == "Header")
            {
                ((GridRenderer)this.Grid.Renderer).FireAfterHeaderCaptionsRenderEvent();
            }
            o.WriteRaw(@"</tr>");
            o.WriteEndElement();
        }

        /// <summary>
        /// Shorthand for the table start tag without the scroll class.
        /// </summary>
        private String GenerateUnfixedCellsTableHTML(String id)
        {
            return this.GenerateUnfixedCellsTableHTML(id, false);
        }

        /// <summary>
        /// Returns only a table start tag, which the caller must close. For example, with id
        /// "fxdCaptnTbl" and UserAgent.IsIE false, the table gets the fxdCaptnTbl marker and the
        /// style "position: relative; table-layout: fixed; width: 100%; height: 100%;". An empty id
        /// writes no marker.
        /// </summary>
        private String GenerateUnfixedCellsTableHTML(String id, bool addScrollClass)
        {
            // "position: relative" is added outside IE only. table-layout fixed keeps column
            // widths from being changed by cell content. IE7 compatibility mode also gets frame
            // and rules attributes.
            string tableStyle = (Grid.RunBot.UserAgent.IsIE ? "" : "position: relative; ") + "table-layout: fixed; width: 100%; height: 100%;";
            return String.Format(@"<table {3} cellspacing=""0"" cellpadding=""0"" border=""0"" style=""{0}"" {1} {2}>",
                tableStyle,
                Grid.RunBot.UserAgent.IsIE7Compat ? " frame=\"box\" rules=\"all\"" : String.Empty,
                addScrollClass ? "class=\"" + this._scrollDivCssClass + "\"" : "",
                String.IsNullOrEmpty(id) ? "" : Grid.RunBot.GetXAttributeString("mkr", id)
                );
        }

        private String GenerateUnfixedCellsTdHTML()
        {
            // This colspan uses FixedColumns.Count. With a header layout that is a count of
            // top-level keys.
            return string.Format(@"<td colspan=""{0}"" {1}>",
                    Grid.Fields.Count - FixedColumns.Count,
                    Grid.RunBot.DesignMode || this.RederingForAppStylist ? @"style=""" + _stopperStyle + @"""" : @"class=""" + this._tdStopperCssClass + @""""
                    );
        }

        // generateId carries information if the funciton is called to generate the id div or just to return the resoluted div html

        private String GenerateUnfixedCellsDivHTML(bool generateId)
        {

            // Uses the same div style as ApplyUnfixedCaptionStart, so header scroll divs and row
            // scroll divs clip alike.
            var divStyle = (Grid.RunBot.UserAgent.IsIE ? (Grid.RunBot.UserAgent.IsIE6 ? "width: 100%; " : "") : "position: relative; ") + "overflow: hidden;";
            string divId = string.Empty;
            // With generateId false no marker is written here. CreatePreUnfixedItemTemplateXml
            // adds it afterwards with xsl:attribute, so each row can carry its own address.
            if (generateId)
            {
                divId = Grid.RunBot.GetXAttributeString("mkr", ColumnFixing._scrollDivMarker, "nw", "");
            }
            return string.Format(@"<div {1} style=""{0}"">", divStyle, divId);
        }

        /// <summary>
        /// Writes every xsl:template the other handlers apply, section by section. A section's
        /// templates are written only when that section exists, and the header-layout and footer
        /// variants only when the grid has a header layout or multi-column footers. The item
        /// templates get RegularItem as the cell writer.
        /// </summary>
        private void BehaviorEvents_CreateCustomTemplates(object sender, RenderingXslEventArgs e)
        {
            if (this.FixedColumns.LeftFixedCount > 0)
            {
                if (Grid.HasHeaderLayout || Grid.HasMultiColFooters)
                {
                    if (Grid.HasHeaderLayout)
                    {
                        this.CreateSizeRowLeftMatch(e.Writer, "Header");
                        this.CreateCaptionRowLeftMatch(e.Writer, "Header");
                    }

                    if ( Grid.HasMultiColFooters )
                    {
                        this.CreateSizeRowLeftMatch(e.Writer, "Footer");
                        this.CreateCaptionRowLeftMatch(e.Writer, "Footer");
                    }

                    // With a header layout or multi-column footers, the size-row and footer
                    // caption modes are needed in addition to the plain caption mode.
                    this.CreateLeftCaptionTemplate(e.Writer, true, false);
                    this.CreateLeftCaptionTemplate(e.Writer, false, true);
                }


                // The plain caption, Items and Item templates are written for every grid with a
                // left-fixed column, with or without a header layout.
                this.CreateLeftCaptionTemplate(e.Writer, false, false);
                this.CreateLeftItemsTemplate(e.Writer);
                this.CreateLeftFixItemTemplate(e.Writer, "Left", RegularItem);
            }

            // Mirrors the left block with the Right templates.
            if (this.FixedColumns.RightFixedCount > 0)
            {
                if (Grid.HasHeaderLayout || Grid.HasMultiColFooters)
                {
                    if (Grid.HasHeaderLayout)
                    {
                        this.CreateSizeRowRightMatch(e.Writer, "Header");
                        this.CreateCaptionRowRightMatch(e.Writer, "Header");
                    }

                    if ( Grid.HasMultiColFooters )
                    {
                        this.CreateSizeRowRightMatch(e.Writer, "Footer");
                        this.CreateCaptionRowRightMatch(e.Writer, "Footer");
                    }

                    this.CreateRightCaptionTemplate(e.Writer, true, false);
                    this.CreateRightCaptionTemplate(e.Writer, false, true);
                }


                this.CreateRightCaptionTemplate(e.Writer, false, false);
                this.CreateRightItemsTemplate(e.Writer);
                this.CreateRightFixItemTemplate(e.Writer, "Right", RegularItem);
            }

            // The unfixed templates are guarded by FixedColumns.Count, the number of fixed
            // top-level keys.
            if (Grid.Fields.Count > this.FixedColumns.Count)
            {
                if (Grid.HasHeaderLayout || Grid.HasMultiColFooters)
                {
                    if (Grid.HasHeaderLayout)
                    {
                        this.CreateSizeRowUnfixedMatch(e.Writer, "Header");
                        this.CreateCaptionRowUnfixedMatch(e.Writer, "Header");
                    }

                    if ( Grid.HasMultiColFooters )
                    {
                        this.CreateSizeRowUnfixedMatch(e.Writer, "Footer");
                        this.CreateCaptionRowUnfixedMatch(e.Writer, "Footer");
                    }

                    this.CreateUnfixedCaptionTemplate(e.Writer, true, false);
                    this.CreateUnfixedCaptionTemplate(e.Writer, false, true);
                }

                // These three templates are written whenever the unfixed guard above passes.
                this.CreateUnfixedCaptionTemplate(e.Writer, false, false);
                this.CreateUnfixedItemsTemplate(e.Writer);
                this.CreateUnfixedItemTemplate(e.Writer, "Unfixed", RegularItem);
            }
        }

        /// <summary>
        /// Replaces the Records template with one tbody that holds all records, so each Record goes
        /// through the split item rendering.
        /// </summary>
        private void BehaviorEvents_RecordsXslRendering(object sender, XslRenderingEventArgs e)
        {
            e.Cancel = true;
            XmlTextWriter output = e.Writer;

            output.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            output.WriteAttributeString("match", "Records");

            // Browsers other than IE and Safari get an extra "nw" marker pair on the records
            // tbody.
            string xAttr = !Grid.RunBot.UserAgent.IsIE && !Grid.RunBot.UserAgent.IsSafari ?
                Grid.RunBot.GetXAttributeString("mkr", "rows", "nw", "1") : Grid.RunBot.GetXAttributeString("mkr", "rows");

            // The records tbody carries the cell role class, so the role's "TBODY.…>TR>TD"
            // selector reaches every cell.
            output.WriteRaw(String.Format(@"<tbody {0} class=""{1}"">", xAttr, "{@class} " + this.ResolveCssClass(this.CellCssClass, (int)(ColumnFixingRoles.CellCssClass))));

            // Each Record is matched by the grid's record template, which reaches the
            // RecordItemsXslRendering handler for its cells.
            output.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
            output.WriteAttributeString("select", "Record");
            output.WriteEndElement();

            output.WriteRaw(@"</tbody>");
            output.WriteEndElement();
        }

        private void CreateUnfixedCaptionTemplate(XmlTextWriter writer, bool isSizeRow, bool isFooter)
        {
            writer.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("match", "Caption");
            if (isSizeRow)
            {
                writer.WriteAttributeString("mode", "SizeRowUnfixed");
            }
            else if (isFooter)
            {
                writer.WriteAttributeString("mode", "UnfixedFooter");
            }
            else
            {
                writer.WriteAttributeString("mode", "Unfixed");
            }

            writer.WriteStartElement("variable", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "cssClass");
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@class");
            writer.WriteEndElement();
            writer.WriteEndElement();

            // Captions in normal rows with a header layout read their own fixedDir. Size rows and
            // footer captions look the direction up by position in Fields.
            this.DeclareFixedDirVariable(writer, !(isSizeRow | isFooter));

            // Captions of other sections produce no output in this mode, so applying it to all
            // captions is harmless.
            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "$fixedDir = 'None' ");
            if (isSizeRow)
            {
                ((GridRenderer)this.Grid.Renderer).CaptionSizeCellXsl();
            }
            else
            {
                this.CreateRegularCaption(writer);
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        private void CreateLeftCaptionTemplate(XmlTextWriter writer, bool isSizeRow, bool isFooter)
        {
            writer.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("match", "Caption");
            if (isSizeRow)
            {
                writer.WriteAttributeString("mode", "SizeRowLeft");
            }
            else if (isFooter)
            {
                writer.WriteAttributeString("mode", "LeftFooter");
            }
            else
            {
                writer.WriteAttributeString("mode", "Left");
            }

            writer.WriteStartElement("param", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "location");
            writer.WriteEndElement();
            this.DeclareFixedDirVariable(writer, !(isSizeRow | isFooter));

            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "$fixedDir = 'Left' ");


            // Both classes are resolved now, at generation time, and written into the template as
            // fixed text.
            string headerCssClass = this.ResolveCssClass(this.HeaderCssClass, (int)ColumnFixingRoles.HeaderCssClass);
            string footerCssClass = this.ResolveCssClass(this.FooterCssClass, (int)(ColumnFixingRoles.FooterCssClass));

            writer.WriteStartElement("variable", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "cssClass");
            {
                writer.WriteStartElement("choose", "http://www.w3.org/1999/XSL/Transform");

                writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("test", "$location ='top'");
                {
                    writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                    writer.WriteAttributeString("select", string.Format("concat(@class, ' {0}')", headerCssClass));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("test", "$location = 'bottom'");
                {
                    writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                    writer.WriteAttributeString("select", string.Format("concat(@class, ' {0}')", footerCssClass));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            if (isSizeRow)
            {
                ((GridRenderer)this.Grid.Renderer).CaptionSizeCellXsl();
            }
            else
            {
                this.CreateRegularCaption(writer);
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Mirrors CreateLeftCaptionTemplate for fixedDir Right and the modes Right, RightFooter
        /// and SizeRowRight.
        /// </summary>
        private void CreateRightCaptionTemplate(XmlTextWriter writer, bool isSizeRow, bool isFooter)
        {
            writer.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("match", "Caption");
            if (isSizeRow)
            {
                writer.WriteAttributeString("mode", "SizeRowRight");
            }
            else if (isFooter)
            {
                writer.WriteAttributeString("mode", "RightFooter");
            }
            else
            {
                writer.WriteAttributeString("mode", "Right");
            }

            writer.WriteStartElement("param", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "location");
            writer.WriteEndElement();
            this.DeclareFixedDirVariable(writer, !(isSizeRow | isFooter));

            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "$fixedDir = 'Right' ");


            string headerCssClass = this.ResolveCssClass(this.HeaderCssClass, (int)ColumnFixingRoles.HeaderCssClass);
            string footerCssClass = this.ResolveCssClass(this.FooterCssClass, (int)(ColumnFixingRoles.FooterCssClass));

            writer.WriteStartElement("variable", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "cssClass");
            {
                writer.WriteStartElement("choose", "http://www.w3.org/1999/XSL/Transform");

                writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("test", "$location ='top'");
                {
                    writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                    writer.WriteAttributeString("select", string.Format("concat(@class, ' {0}')", headerCssClass));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("test", "$location = 'bottom'");
                {
                    writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                    writer.WriteAttributeString("select", string.Format("concat(@class, ' {0}')", footerCssClass));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            if (isSizeRow)
            {
                ((GridRenderer)this.Grid.Renderer).CaptionSizeCellXsl();
            }
            else
            {
                this.CreateRegularCaption(writer);
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        private void CreateRegularCaption(XmlTextWriter writer)
        {
            // The marker list holds name-then-value pairs. The braces are attribute value
            // templates that are filled from the caption node when the stylesheet runs.
            List<string> markers = new List<string>(new string[]{"adr", "{@adr}", "idx", "{@index}", "key", "{@key}", "hdr", "{@IsHeader}" });
            if (Grid.HasHeaderLayout)
            {
                markers.AddRange(new string[]{"rgn", "{@region}", "colVsblIdx", "{@colVsblIdx}", "grpFld", "{@grpFld}"});
            }
            writer.WriteRaw(String.Format(@"<th {0} style=""{1}"" title=""{2}"" >", 
                Grid.RunBot.GetXAttributeString( markers.ToArray()),
                "{@style}",
                "{@title}"));

            // colSpan and rowSpan are written only when the caption node has them, so ordinary
            // captions get no span attributes.
            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@colSpan");
            {
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", "colSpan");
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "@colSpan");
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@rowSpan");
            {
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", "rowSpan");
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "@rowSpan");
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@title");
            {
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", "title");
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "@title");
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "class");
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "$cssClass");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            // A skipCaption value of "2" keeps the cell but hides it with display:none, so the
            // column structure stays intact.
            writer.WriteAttributeString("test", "@skipCaption = '2' ");
            {
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", "style");

                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "concat(@style, 'display:none;')");
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            // leftButton set to "False" renders the pin button and "True" renders the unpin
            // button. When the attribute is absent, no button is rendered.
            writer.WriteAttributeString("test", "@leftButton = 'False'");
            writer.WriteRaw(this.SetupButton(false));
            writer.WriteEndElement();

            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@leftButton = 'True'");
            writer.WriteRaw(this.SetupButton(true));
            writer.WriteEndElement();

            // preText, the caption text and postText are written with output escaping disabled, so
            // markup inside them reaches the page as markup.
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("disable-output-escaping", "yes");
            writer.WriteAttributeString("select", "@preText");
            writer.WriteEndElement();

            //<xsl:if test="@checkUrl">
            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            // A caption with @checkUrl gets an image whose marker, src, alt and title come from
            // its check attributes.
            writer.WriteAttributeString("test", "@checkUrl");
            {
                writer.WriteStartElement("img");

                //<xsl:attribute name="mkr">
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", Grid.RunBot.XAttribute);
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("disable-output-escaping", "yes");
                writer.WriteAttributeString("select", "@checkId");
                writer.WriteEndElement();
                //</xsl:attribute>
                writer.WriteEndElement();

                //<xsl:attribute name="src">
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", "src");
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("disable-output-escaping", "yes");
                writer.WriteAttributeString("select", "@checkUrl");
                writer.WriteEndElement();
                //</xsl:attribute>
                writer.WriteEndElement();

                //<xsl:attribute name="alt">
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", "alt");
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("disable-output-escaping", "yes");
                writer.WriteAttributeString("select", "@checkAlt");
                writer.WriteEndElement();
                //</xsl:attribute>
                writer.WriteEndElement();

                //<xsl:attribute name="title">
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", "title");
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("disable-output-escaping", "yes");
                writer.WriteAttributeString("select", "@checkAlt");
                writer.WriteEndElement();
                //</xsl:attribute>
                writer.WriteEndElement();
                //</img>
                writer.WriteEndElement();
            }
            //</xsl:if>
            writer.WriteEndElement();

            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("disable-output-escaping", "yes");
            writer.WriteAttributeString("select", ".");
            writer.WriteEndElement();
            
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("disable-output-escaping", "yes");
            writer.WriteAttributeString("select", "@postText");
            writer.WriteEndElement();

            // The post-text hook is called after postText and before the right-side button is
            // written.
            this.Grid.BehaviorEvents.OnCaptionPostTextRendered(writer);
            
            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@rightButton = 'False'");
            writer.WriteRaw(this.SetupButton(false));
            writer.WriteEndElement();

            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@rightButton = 'True'");
            writer.WriteRaw(this.SetupButton(true));
            writer.WriteEndElement();

            writer.WriteRaw("</th>");
        }

        /// <summary>
        /// Passes each Item to the Left Item template, which writes a cell only for left-fixed
        /// columns. Every item is visited, so each record gets the same cells in the same order.
        /// </summary>
        private void CreateLeftItemsTemplate(XmlTextWriter writer)
        {
            writer.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("match", "Items");
            writer.WriteAttributeString("mode", "Left");

            writer.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "Item");
            writer.WriteAttributeString("mode", "Left");
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        private void CreateRightItemsTemplate(XmlTextWriter writer)
        {
            writer.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("match", "Items");
            writer.WriteAttributeString("mode", "Right");

            writer.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "Item");
            writer.WriteAttributeString("mode", "Right");
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Opens the middle cell of a row: a td with the unfixed colspan, the scroll div, its
        /// table, the tbody and the tr. These are raw tags inside an XSL template, so the
        /// xsl:attribute elements placed right after each start tag set that element's marker and
        /// class when the stylesheet runs. Nothing is written when no data column is unfixed.
        /// </summary>
        private void CreatePreUnfixedItemTemplateXml(XmlTextWriter writer)
        {
            Int32 cellCount;
            cellCount = Grid.Fields.Count - (Grid.HasHeaderLayout ? FixedColumns.LeftFixedDataCols + FixedColumns.RightFixedDataCols : FixedColumns.Count);

            if (cellCount > 0)
            {
                writer.WriteRaw(String.Format(@"<td colspan=""{0}"" {1}>", cellCount,
                    Grid.RunBot.DesignMode || this.RederingForAppStylist ? @"style=""" + _stopperStyle + @"""" : @"class=""" + _tdStopperCssClass + @""""
                    ));

                writer.WriteRaw(this.GenerateUnfixedCellsDivHTML(false));

                String scrollDivMarkerTrimmed = Grid.RunBot.GetXAttributeString("mkr", ColumnFixing._scrollDivMarker);
                // The full attribute string is reduced to its bare value by removing the attribute
                // name, the equals sign and the quotes. For example, name="value" becomes value.
                // The bare value can then be used inside an XPath literal.
                scrollDivMarkerTrimmed = scrollDivMarkerTrimmed.Replace(String.Format(@"{0}=""", Grid.RunBot.XAttribute), "").Replace(@"""", "");

                // The variable is declared before the choose and produces no output, so the
                // attributes below still attach to the div.
                writer.WriteStartElement("variable", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", "parentRowAdr");
                writer.WriteAttributeString("select", "../@adr");
                writer.WriteEndElement();
                writer.WriteStartElement("choose", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("test", "../@rowType='addNewRow' or ../@rowType='filterRow'");
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", this.XAttr);
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "'" + scrollDivMarkerTrimmed + "'");
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                // For example, with a parent address of 3 a data row's div gets the marker value
                // followed by ":nw:3".
                writer.WriteStartElement("otherwise", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", this.XAttr);
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                // Data rows get the marker plus ":nw:" and the parent row address, so each row's
                // scroll div can be told apart. Add-new rows and filter rows get the bare marker.
                writer.WriteAttributeString("select", "concat('" + scrollDivMarkerTrimmed + "', ':nw:', $parentRowAdr)");
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteRaw(this.GenerateUnfixedCellsTableHTML(""));
                if (!Grid.RunBot.UserAgent.IsIE)
                {
                    writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                    writer.WriteAttributeString("name", "class");
                    writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                    writer.WriteAttributeString("select", "'" + this._scrollDivCssClass + "'");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                // The tbody takes ../../@class, the records class, for regular rows only.
                writer.WriteRaw(String.Format(@"<tbody>"));
                writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
                // Add-new rows and filter rows do not take the records' class on the inner tbody.
                // Only regular records do.
                writer.WriteAttributeString("test", "../../@class and not(../@rowType='addNewRow') and not(../@rowType='filterRow')");
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", "class");
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "../../@class");
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteRaw(String.Format(@"<tr>"));
                // The tr takes the row's own class, ../@class, whenever the row has one, including
                // add-new and filter rows.
                writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("test", "../@class");
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", "class");
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "../@class");
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Closes the five elements opened by CreatePreUnfixedItemTemplateXml, innermost first. It
        /// writes unconditionally, so both callers test the same unfixed count before calling
        /// either method.
        /// </summary>
        private void CreatePostUnfixedItemTemplateXml(XmlTextWriter writer)
        {
            writer.WriteRaw(@"</tr>");
            writer.WriteRaw(@"</tbody>");
            writer.WriteRaw(@"</table>");
            writer.WriteRaw(@"</div>");
            writer.WriteRaw(@"</td>");
        }

        /// <summary>
        /// When no data column is unfixed, the template is still written but left empty.
        /// </summary>
        private void CreateUnfixedItemsTemplate(XmlTextWriter writer)
        {
            writer.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("match", "Items");
            writer.WriteAttributeString("mode", "Unfixed");
            if (Grid.Fields.Count - (Grid.HasHeaderLayout ? FixedColumns.LeftFixedDataCols + FixedColumns.RightFixedDataCols : FixedColumns.Count) > 0)
            {
                this.CreatePreUnfixedItemTemplateXml(writer);

                writer.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "Item");
                writer.WriteAttributeString("mode", "Unfixed");
                writer.WriteEndElement();

                this.CreatePostUnfixedItemTemplateXml(writer);
            }
            writer.WriteEndElement();
        }

        private void RegularItem(XmlTextWriter writer)
        {
            writer.WriteRaw(@"<td >");

            if (!Grid.RunBot.DesignMode && !this.RederingForAppStylist)
            {
                writer.WriteStartElement("choose", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");

                // At runtime, class and width class are combined, except in add-new and filter
                // rows. In design mode no classes are registered, so the width text goes into the
                // style attribute instead.
                writer.WriteAttributeString("test", "@class and $widthCssClass and not(../../@rowType='addNewRow') and not(../../@rowType='filterRow')");
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", "class");
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "concat(@class, ' ', $widthCssClass)");
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                // Either this when or the if opened in the other branch receives the shared @class
                // test written next, so both branches reuse the following lines. At runtime,
                // @class "row" with width class "c5" gives "row c5", a filter row gives "row", and
                // a cell with no @class gets "c5".
                writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");                
            }
            else
            {
                writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            }

            writer.WriteAttributeString("test", "@class");
            writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "class");
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@class");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();

            if (!Grid.RunBot.DesignMode && !this.RederingForAppStylist)
            {
                writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("test", "$widthCssClass  and not(../../@rowType='addNewRow') and not(../../@rowType='filterRow')");
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", "class");
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "$widthCssClass");
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                // This if, or the design-time choose and when, receives the shared @style test
                // written next in the same way.
                writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");                
            }
            else
            {
                writer.WriteStartElement("choose", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");
            }

            writer.WriteAttributeString("test", "@style");
            writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "style");

            if(!Grid.RunBot.DesignMode && !this.RederingForAppStylist) 
            {
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "@style");
                writer.WriteEndElement();
            }
            else 
            {
                writer.WriteStartElement("choose", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");
                // In design mode a style that already has a width keeps it. Otherwise the width
                // text from colWidthCss is put in front.
                writer.WriteAttributeString("test", "contains(@style, 'width')");
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "@style");
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteStartElement("otherwise", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                // For example, @style "color:red" with colWidthCss "width: 80px;" gives "width:
                // 80px; color:red".
                writer.WriteAttributeString("select", "concat($widthCssClass, ' ', @style)");
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteEndElement();

            if (Grid.RunBot.DesignMode || this.RederingForAppStylist)
            {
                // In design mode a cell without @style still gets the width text as its whole
                // style.
                writer.WriteStartElement("otherwise", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("name", "style");
                writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "$widthCssClass");
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndElement();
            }


            // The item's XAttr attribute is copied onto the td when the item has one.
            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@" + this.XAttr);
            writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", this.XAttr);
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@" + this.XAttr);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@title");
            writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "title");
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@title");
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();


            // A check cell shows an image followed by @checkText. Any other cell writes its text
            // with escaping disabled, so markup in the value is written as markup.
            writer.WriteStartElement("choose", "http://www.w3.org/1999/XSL/Transform");

            writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@checkUrl");
            //<img>
            writer.WriteStartElement("img");

            //<xsl:attribute name="mkr">
            writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", Grid.RunBot.XAttribute);
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@checkId");
            writer.WriteEndElement();
            //</xsl:attribute>
            writer.WriteEndElement();

            //<xsl:attribute name="src">
            writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "src");
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@checkUrl");
            writer.WriteEndElement();
            //</xsl:attribute>
            writer.WriteEndElement();

            //<xsl:attribute name="alt">
            writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "alt");
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@checkAlt");
            writer.WriteEndElement();
            //</xsl:attribute>
            writer.WriteEndElement();

            //<xsl:attribute name="title">
            writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "title");
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@checkAlt");
            writer.WriteEndElement();
            //</xsl:attribute>
            writer.WriteEndElement();
            //</img>
            writer.WriteEndElement();
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@checkText");
            writer.WriteEndElement();
            //</when>
            writer.WriteEndElement();


            writer.WriteStartElement("otherwise", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", ".");
            writer.WriteAttributeString("disable-output-escaping", "yes");
            writer.WriteEndElement();

            //</otherwise>
            writer.WriteEndElement();
            //</choose>
            writer.WriteEndElement();

            writer.WriteRaw(@"</td>");
        }

        private void DeclareFixedDirVariable(XmlTextWriter writer, bool forCaptions)
        {
            writer.WriteStartElement("variable", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "elemIndex");
            {
                writer.WriteStartElement("number", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("variable", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "fixedDir");
            if (forCaptions && Grid.HasHeaderLayout)
            {
                writer.WriteAttributeString("select", "@fixedDir");
            }
            else
            {
                // The item has no fixedDir of its own, so its direction is found by position.
                // xsl:number yields the 1-based position of the current node among its same-named
                // siblings, and that number picks the matching Fields/Field. Items must therefore
                // come in the same order as Fields, or a cell takes another column's side. For
                // example, the third Item reads Field[3]/@fixedDir.
                writer.WriteAttributeString("select", "//WebDataGrid/Fields/Field[number($elemIndex)]/@fixedDir");
            }
            writer.WriteEndElement();

            writer.WriteStartElement("variable", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "widthCssClass");
            // The width class is found by the same position lookup. For unfixed fields it holds
            // the registered class name, or inline width text in design mode. Fixed fields get no
            // colWidthCss in AddAttributesToField, so the variable is empty for them.
            writer.WriteAttributeString("select", "//WebDataGrid/Fields/Field[number($elemIndex)]/@colWidthCss");
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an Item template in the given mode that calls regularItem only for fixedDir Left.
        /// The same shape serves data rows through RegularItem and filter rows through the
        /// filtering delegate.
        /// </summary>
        private void CreateLeftFixItemTemplate(XmlTextWriter writer, string mode, GridBehaviorEvents.RenderFilterItemXml regularItem)
        {
            writer.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("match", "Item");
            writer.WriteAttributeString("mode", mode);
            this.DeclareFixedDirVariable(writer, false);

            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "$fixedDir = 'Left' ");
            regularItem(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Same shape, keeping only cells whose fixedDir is None.
        /// </summary>
        private void CreateUnfixedItemTemplate(XmlTextWriter writer, string mode, GridBehaviorEvents.RenderFilterItemXml regularItem)
        {
            writer.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("match", "Item");
            writer.WriteAttributeString("mode", mode);
            this.DeclareFixedDirVariable(writer, false);

            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "$fixedDir = 'None' ");
            regularItem(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Same shape, keeping only cells whose fixedDir is Right.
        /// </summary>
        private void CreateRightFixItemTemplate(XmlTextWriter writer, string mode, GridBehaviorEvents.RenderFilterItemXml regularItem)
        {
            writer.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("match", "Item");
            writer.WriteAttributeString("mode", mode);
            this.DeclareFixedDirVariable(writer, false);

            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "$fixedDir = 'Right' ");
            regularItem(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Adds ColumnSettings after the base collections, and LoadClientCollections reads it back
        /// from data[0].
        /// </summary>
        protected override void SaveClientCollections(ArrayList collectionList)
        {
            base.SaveClientCollections(collectionList);
            collectionList.Add(ColumnSettings);
        }

        protected override void LoadClientCollections(object[] data)
        {
            // A null or empty payload leaves the settings untouched.
            if (data == null || data.Length == 0)
            {
                return;
            }
            // data[0] maps a column key to that setting's client property array. A key without a
            // setting creates and adds a new setting before loading.
            Dictionary<string, object> valuesList = data[0] as Dictionary<string, object>;
            foreach (KeyValuePair<string, object> pair in valuesList)
            {
                ColumnFixingSetting setting = this.ColumnSettings[pair.Key];
                if (setting == null)
                {
                    setting = new ColumnFixingSetting();
                    setting.ColumnKey = pair.Key;
                    ColumnSettings.Add(setting);
                }
                if (setting != null)
                {
                    ((IClientState)setting).LoadClientProperties(pair.Value as object[]);
                }
            }
        }

        /// <summary>
        /// Empty input returns before the base call, so the base sees only non-empty lists.
        /// </summary>
        protected override void LoadClientCollectionsTransactionList(object[] collections)
        {
            if (collections == null || collections.Length == 0)
            {
                return;
            }
            base.LoadClientCollectionsTransactionList(collections);

            Dictionary<string, object> changedProps = collections[0] as Dictionary<string, object>;
            if (changedProps != null && changedProps.Count > 0)
            {
                foreach (KeyValuePair<string, object> pair in changedProps)
                {
                    // Each entry is [columnKey, property index, value], and it is applied to one
                    // positional property of the setting.
                    object[] propToSet = (object[])pair.Value;
                    // For example, ["Price", 2, false] sets positional property 2 of the Price
                    // setting to false, and the setting is created first when it is missing.
                    ColumnFixingSetting setting = this.ColumnSettings[(string)propToSet[0]];
                    if (setting == null)
                    {
                        setting = new ColumnFixingSetting();
                        setting.ColumnKey = (string)propToSet[0];
                        ColumnSettings.Add(setting);
                    }
                    if (setting != null)
                    {
                        ((IClientState)setting).LoadPositionalProperty((int)propToSet[1], propToSet[2]);
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the base has loaded the client's property changes. It then rebuilds
        /// FixedColumns from slot 1, which holds [key, location] pairs in the shape
        /// SaveClientProperties writes.
        /// </summary>
        protected override void LoadClientPropsTransactionList(Dictionary<string, object> list)
        {
            base.LoadClientPropsTransactionList(list);
            object defaultValue = null;
            object[] values = GetValue(1, defaultValue) as object[];

            if (values != null)
            {
                // The client list replaces the server list entirely, so it is cleared first. A
                // null slot, meaning no client value, leaves the current columns untouched.
                this.FixedColumns.Clear();
                foreach (object[] arry in values)
                {
                    FixedColumns.ReAdd(new FixedColumnInfo(arry[0].ToString(), (FixLocation)arry[1]));
                }
            }
        }

        protected override void SaveClientProperties()
        {

            // _columnWidthCssClasses must be set by this point, and OnLoad and LoadViewState both
            // create it. For example, key "Price" with class "c7" and IsIE6 false sends Price_cw
            // as "TBODY > TR > TD.c7".
            foreach (object key in this._columnWidthCssClasses.Keys)
            {
                // The client gets the full CSS selector for each column's width class, keyed as
                // the column key plus "_cw".
                this.WriteClientOnlyProperty(key + "_cw", String.Format(Grid.RunBot.UserAgent.IsIE6 ? this._tdCssSelectorIE6 : this._tdCssSelector, this._columnWidthCssClasses[key]));
            }

            if (!Grid.RunBot.UserAgent.IsIE)
            {
                this.WriteClientOnlyProperty("sdcc", this._scrollDivCssClass);
            }
            // The scalar options go out on every request, whether or not they changed.
            this.WriteClientOnlyProperty("cfach", this.AutoAdjustCells);
            this.WriteClientOnlyProperty("cfbtna", this.FixButtonAlignment);

            // leftC and rightC count FixedColumns entries per side, while leftDC and rightDC count
            // data columns; the two differ when a fixed entry is a group.
            this.WriteClientOnlyProperty("leftC", FixedColumns.LeftFixedCount);
            this.WriteClientOnlyProperty("rightC", FixedColumns.RightFixedCount);

            this.WriteClientOnlyProperty("leftDC", FixedColumns.LeftFixedDataCols);
            this.WriteClientOnlyProperty("rightDC", FixedColumns.RightFixedDataCols);

            // The td stopper goes out as a full selector and the th stopper as a bare class name.
            this.WriteClientOnlyProperty("fcscc", String.Format(Grid.RunBot.UserAgent.IsIE6 ? this._tdCssSelectorIE6 : this._tdCssSelector, this._tdStopperCssClass));
            this.WriteClientOnlyProperty("fcthscc", this._thStopperCssClass);

            // The fsc* properties are written only in a request where FixColumn ran. They tell the
            // client which column changed and in which direction.
            if (this._isFixedStateChanged)
            {
                this.WriteClientOnlyProperty("fscFixed", _IsFixed);
                this.WriteClientOnlyProperty("fscKey", this._eventColumnInfo.ColumnKey);
                this.WriteClientOnlyProperty("fscDir", this._eventColumnInfo.FixLocation);
            }
            this.WriteClientOnlyProperty("fByKey", this._fixedByKeyboard);

            // The flag tells the client that the empty-rows template is shown instead of records.
            if (this.Grid.Rows.Count < 1 && this.Grid.HasEmptyRowsTemplate)
            {
                // Written only when true; when records exist the client gets no hasEmptyRT
                // property at all.
                this.WriteClientOnlyProperty("hasEmptyRT", true);
            }

            // For example, A at Left and B at Right give [["A", (int)Left], ["B", (int)Right]],
            // and an empty list gives null.
            object[] fixedColumnInfo = null;
            if (this.FixedColumns.Count > 0)
            {
                int count = this.FixedColumns.Count;
                fixedColumnInfo = new object[count];
                for (int i = 0; i < count; i++)
                {
                    FixedColumnInfo column = this.FixedColumns[i];
                    object[] item = new object[] { column.ColumnKey, (int)column.FixLocation };
                    fixedColumnInfo[i] = item;
                }
            }

            // Slot 1 carries [key, (int)location] pairs, or null when nothing is fixed.
            // LoadClientPropsTransactionList reads the same shape back, casting the second element
            // to FixLocation.
            SetValue(1, fixedColumnInfo);

            // Sends the same resolved cell class that is used on the records tbody.
            this.WriteClientOnlyProperty("fcss", this.ResolveCssClass(this.CellCssClass, (int)(ColumnFixingRoles.CellCssClass)));
            if (Grid.HasHeaderLayout)
            {
                this.WriteClientOnlyProperty("hlvl", Grid.HeaderLevels);
            }
            // The base runs last, after slot 1 and every client-only property have been set.
            base.SaveClientProperties();
        }

        protected override void SaveClientObjects(ArrayList propertyObjectList)
        {
            // The getters create each button if needed, so both are always added, pin button
            // first.
            propertyObjectList.Add(this.PinButton);
            propertyObjectList.Add(this.UnpinButton);
            base.SaveClientObjects(propertyObjectList);
        }

        protected override object SaveViewState()
        {
            // The class names go through ViewState, so a callback can keep using the names the
            // client already holds.
            this.ViewState["columnWidthCssClasses"] = this._columnWidthCssClasses;
            this.ViewState["tdStopperCssClass"] = this._tdStopperCssClass;
            this.ViewState["thStopperCssClass"] = this._thStopperCssClass;
            this.ViewState["_thFixedCapStopperCssClass"] = this._thFixedCapStopperCssClass;
            this.ViewState["_tdFixedStopperCssClass"] = this._tdFixedStopperCssClass;

            if (this.Grid == null || this.Grid.RunBot.UserAgent.IsIE == false)
            {
                this.ViewState["scrollDivCssClass"] = _scrollDivCssClass;
            }

            // The order of this list is the contract with LoadViewState, which reads indexes 0 to
            // 3 as base, pin button, unpin button and settings. A null at index 3 means the
            // settings were never created.
            return new ArrayList
            {
                base.SaveViewState(),
                ((IStateManager)PinButton).SaveViewState(),
                ((IStateManager)UnpinButton).SaveViewState(),
                _settings == null ? null : ((IStateManager)ColumnSettings).SaveViewState()
            };
        }

        protected override void LoadViewState(object savedState)
        {
            ArrayList state = (ArrayList)savedState;
            // The base state must be loaded first, because the class names below are read out of
            // ViewState, which that call fills.
            base.LoadViewState(state[0]);
            this._columnWidthCssClasses = this.ViewState["columnWidthCssClasses"] as System.Collections.Hashtable;
            this._tdStopperCssClass = this.ViewState["tdStopperCssClass"] as string;
            this._thStopperCssClass = this.ViewState["thStopperCssClass"] as string;
            this._thFixedCapStopperCssClass = this.ViewState["_thFixedCapStopperCssClass"] as string;
            this._tdFixedStopperCssClass = this.ViewState["_tdFixedStopperCssClass"] as string;

            if (this.Grid == null || this.Grid.RunBot.UserAgent.IsIE == false)
            {
                _scrollDivCssClass = this.ViewState["scrollDivCssClass"] as string;
            }

            // When no width map was restored, every stopper class is registered again so none of
            // the fields is left null.
            if (this._columnWidthCssClasses == null)
            {
                this.CreateCssClassVariables();
            }

            // Each child state is loaded only when it was saved, and the getters create the object
            // first if needed.
            if (state[1] != null)
            {
                ((IStateManager)PinButton).LoadViewState(state[1]);
            }
            if (state[2] != null)
            {
                ((IStateManager)UnpinButton).LoadViewState(state[2]);
            }
            if (state[3] != null)
            {
                ((IStateManager)ColumnSettings).LoadViewState(state[3]);
            }
        }

        protected override void TrackViewState()
        {
            base.TrackViewState();

            // Only child objects that already exist start tracking. Objects created later start
            // tracking in their own getters.
            if (((IStateManager)this).IsTrackingViewState)
            {
                if (this._settings != null)
                {
                    ((IStateManager)this._settings).TrackViewState();
                }

                if (this._pinButton != null)
                {
                    ((IStateManager)this._pinButton).TrackViewState();
                }

                if (this._unpinButton != null)
                {
                    ((IStateManager)this._unpinButton).TrackViewState();
                }
            }
        }

        protected override int PropCount
        {
            get {return 3;}
        }

        /// <summary>
        /// Occurs when the fixed state of a column is changed.
        /// </summary>
        [LocalizedDescription("LD_WDG_ColFixing_E_FixedStateChanged"), Browsable(false)]
        public event FixedStateChangedHandler FixedStateChanged
        {
            add
            {
                // Handlers are stored on the grid, not on this behavior, so subscribing requires
                // Grid to be set.
                Grid.FixedStateChanged += value;
            }
            remove
            {
                Grid.FixedStateChanged -= value;
            }
        }

        /// <summary>
        /// Gets whether there are event handlers for the <see cref="FixedStateChanged"/> event.
        /// </summary>
        [Browsable(false),  
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasFixedStateChangedHandled
        {
            // Reads the grid's event list entry for EventFixedStateChangedID, so Grid must be set.
            get
            {
                return this.Grid.GridEvents[WebDataGrid.EventFixedStateChangedID] != null;
            }
        }
        /// <summary>
        /// Fires the <see cref="FixedStateChanged"/> event.
        /// </summary>
        /// <param name="affectedColumns">The affected columns.</param>
        /// <param name="isFixed">
        /// <c>true</c> if the columns are fixed;
        /// otherwise, <c>false</c>.
        /// </param>
        public void OnFixedStateChanged(List<FixedColumnInfo> affectedColumns, bool isFixed)
        {
            // The event is raised only when the grid has a handler, and the grid is passed as the
            // sender.
            if (this.HasFixedStateChangedHandled)
            {
                FixedStateChangedEventArgs args = new FixedStateChangedEventArgs(affectedColumns, isFixed);
                ((FixedStateChangedHandler)this.Grid.GridEvents[WebDataGrid.EventFixedStateChangedID])(this.Grid, args);
            }
        }

        /// <summary>
        /// The position in this array is the role index GetRoleInfo serves, and OnLoad rewrites the
        /// selector at index 1, the cell role, on every load.
        /// </summary>
        Infragistics.Web.UI.Framework.AppStyling.RoleInfo[] _roleInfos = new Infragistics.Web.UI.Framework.AppStyling.RoleInfo[]{
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("FixedColumnHeaderCssClass", -1, null, 50),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("FixedColumnCellCssClass", -1, "TBODY.igg_" + Infragistics.Web.UI.Framework.AppStyling.StyleInfoCatalog.SelectorStyleSetNamePlaceHolder + @"FixedColumnCellCssClass>TR>TD", 120),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("FixedColumnFooterCssClass", -1, null, 150),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("FixedColumnSeparatorCssClass", -1, null, 0),
        new Infragistics.Web.UI.Framework.AppStyling.RoleInfo("FixedColumnPinButtonCssClass", -1, null, 0)
    };

        protected override Infragistics.Web.UI.Framework.AppStyling.RoleInfo GetRoleInfo(int index)
        {
            // Out-of-range indexes return null instead of throwing. The role count comes from the
            // role enumeration and must not exceed the length of _roleInfos.
            if (index < 0 || index >= GetRoleCount())
                return null;
            return _roleInfos[index];
        }

        /// <summary>
        /// The count comes from MaxRoleType, so GetRoleInfo rejects any index at or beyond it.
        /// </summary>
        protected override int GetRoleCount()
        {
            return (int)ColumnFixingRoles.MaxRoleType;
        }

        /// <summary>
        /// Read-only views of values this behavior uses in its own markup. The class names are
        /// empty until CreateCssClassVariables or LoadViewState sets them.
        /// </summary>
        internal string StopperStyle
        {
            get
            {
                return this._stopperStyle;
            }
        }

        internal string ThStopperCssClass
        {
            get { return this._thStopperCssClass; }
        }

        internal string ScrollDivMarker
        {
            get
            {
                return ColumnFixing._scrollDivMarker;
            }
        }

        internal string ScrollDivCssClass
        {
            get { return this._scrollDivCssClass; }
        }

        #region ISupportPersistence

        /// <summary>
        /// Saves through the default persistence path and appends FixedColumns as [key,
        /// FixLocation] pairs, storing the enum value itself rather than the int that
        /// SaveClientProperties uses. Returns null when the default save returns null.
        /// </summary>
        public Infragistics.Web.UI.Framework.Persistence.ControlData SaveSettings()
        {
            var controlData = Infragistics.Web.UI.Framework.Persistence.PersistenceManager.GetInstance().SaveControlByDefault(this, "ColumnFixing");

            if(controlData != null)
            {
                var fixedColumns = new ArrayList();
                foreach(FixedColumnInfo fixedColumn in this.FixedColumns)
                {
                    fixedColumns.Add(new object[]{fixedColumn.ColumnKey, fixedColumn.FixLocation});
                }

                var prop = new Infragistics.Web.UI.Framework.Persistence.PropertyData();
                prop.Name = "FixedColumns";
                prop.Value = fixedColumns.ToArray();
                
                controlData.Properties.Add(prop);

                return controlData;
            }
            else
                return null;
        }

        public void LoadSettings(Infragistics.Web.UI.Framework.Persistence.ControlData data)
        {
            if (data == null)
                return;

            // The default load runs first, and then the FixedColumns property, if present,
            // replaces the fixed list. For example, [["A", Left], ["", Right]] leaves only A fixed
            // at Left.
            Infragistics.Web.UI.Framework.Persistence.PersistenceManager.GetInstance().LoadControl(this, data);

            Infragistics.Web.UI.Framework.Persistence.PropertyData prop = data.Properties.Find(delegate(Infragistics.Web.UI.Framework.Persistence.PropertyData propData)
            {
                return propData.Name == "FixedColumns";
            });

            if (prop != null)
            {
                // A persisted "FixedColumns" property replaces the current list even when it holds
                // no items. That leaves no column fixed.
                this.FixedColumns.Clear();

                object[] columnFixInfoItems = (object[])prop.Value;
                if (columnFixInfoItems != null && columnFixInfoItems.Length > 0)
                {
                    foreach (var item in columnFixInfoItems)
                    {
                        object[] fixInfo = item as object[];
                        // Entries that are not arrays, that are empty, or that have no key are
                        // skipped. A non-empty entry must carry a FixLocation at index 1, or the
                        // cast throws.
                        if (fixInfo != null && fixInfo.Length > 0)
                        {
                            string key = fixInfo[0] as string;
                            FixLocation location = (FixLocation)fixInfo[1];
                            if(!String.IsNullOrEmpty(key))
                                this.FixedColumns.Add(key, location);
                        }
                    }
                }

            }
        }
        #endregion
    }


}
