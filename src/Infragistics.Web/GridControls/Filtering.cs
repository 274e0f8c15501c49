/*
 * Implements the grid's filtering behavior, which keeps two sets of filters: ColumnFilters, one
 * per column, and UniqueValuesColumnFilters, several per column for checkbox-list selections, with
 * useUniqueValueFilter choosing which set a column uses. Client requests arrive through OnAction
 * and are turned into condition nodes. ApplyFilter rebuilds a single FilterExpression in
 * InternalApplyFilter and rebinds, and BehaviorEvents_DataBinding hands that expression to the
 * data view as its RowFilter. For row-filter mode, OnLoad subscribes to grid behavior events and
 * creates two placeholder filter-row records. PreRender then writes XML attributes onto the
 * visible record's cells, and the XSL written by CreateRecordTemplates, CreateItemsTemplates and
 * CreateFilterItemXml turns those attributes into buttons and values. Filter state crosses
 * requests through view state, client objects and the persistence interface, and each of these
 * relies on a fixed ordering of the filters.
 */
namespace Infragistics.Web.UI.GridControls
{
    using Infragistics.Web.UI;
    using Infragistics.Web.UI.Framework;
    using Infragistics.Web.UI.Framework.AppStyling;
    using Infragistics.Web.UI.Framework.Data;
    using Infragistics.Web.UI.Framework.Persistence;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.IO;
    using System.Resources;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Xml;

    [LocalizedDescription("BHVRD_Filtering"), LocalizedDisplayName("BHVR_Filtering")]
    public class Filtering : EditableBehaviorBase, IScrollbarIntersection, IClearBehaviorColumnInfo, IFiltering, IBehaviorInterface, IInheritableBehavior, IHierarchicalBehavior, ISupportPersistence
    {
        /// <summary>
        /// These constants are the view-state keys read and written by the GetValue/SetValue pairs
        /// below; Clone and CopyTo also write ViewState under three of them directly. Each key has
        /// to stay distinct and unchanged, because a value saved under one key is only found again
        /// under that same key.
        /// </summary>
        private const string FILTERINGCSSCLASS = "P0";
        private const string FILTERAPPLIED = "P1";
        private const string FILTERROWALIGNMENT = "P2";
        private const string EXPRESSION = "P3";
        private const string FILTERRULEDROPDOWNCSSCLASS = "P4";
        private const string FILTERRULEDROPDOWNITEMCSSCLASS = "P5";
        private const string FILTERRULEDROPDOWNSELECTEDITEMCSSCLASS = "P6";
        private const string FILTERBUTTONCSSCLASS = "P7";
        private const string FILTERRULEDROPDOWNHOVERITEMCSSCLASS = "P8";
        private const string ANIMATIONDURATIONMS = "P9";
        private const string ANIMATIONENABLED = "P10";
        private const string ANIMATIONTYPE = "P11";
        private const string FILTERROWSELECTORIMAGECSSCLASS = "P12";
        private const string FILTERROWSELECTORCSSCLASS = "P13";
        private const string OLDEXPRESSION = "P14";
        private const string CASESENSITIVE = "P15";
        private const string FILTERTYPE = "P16";
        private const string UNIQUEVALUECASING = "P17";
        private const string NULLVALUESTRING = "P18";
        private const string FILTERRULEDROPDOWNLISTCSSCLASS = "P19";
        /// <summary>
        /// Compared against (int)GetDataType() to keep columns of this data type out of filtering:
        /// PreRender treats them like template columns, AddHeaderImgToCaption gives them no header
        /// button, and SaveClientProperties skips fields whose CLR type name is byte[].
        /// </summary>
        private const int ByteArrayDataType = 15;
        /// <summary>
        /// Per-column filters built from the filter row or rule editors. Created lazily by the
        /// ColumnFilters property, which starts view-state tracking on it at creation.
        /// </summary>
        private ColumnFilters _columnFilters;
        /// <summary>
        /// Checkbox-list filters. AddOneOrMoreCheckboxFilters adds a new entry for every value it
        /// receives, so one column can own several entries here. They are only read while
        /// FilterType is ExcelStyleFilter.
        /// </summary>
        private ColumnFilters _uniqueValuesColumnFilters;
        internal const string BehaviorName = "Filtering";
        /// <summary>
        /// Placeholder records tagged rowType=filterRow. The top one lives in HeaderXml when
        /// Alignment is Top; the bottom one sits at index 0 of FooterXml when Alignment is Bottom.
        /// OnLoad creates both, so the Alignment setter only has to move them.
        /// </summary>
        private GridRecord _filterRowTop;
        private GridRecord _filterRowBottom;
        /// <summary>
        /// Header-caption buttons used outside row-filter mode, one for unfiltered columns and one
        /// for filtered columns. They are created lazily by their properties and rendered into the
        /// caption XSL through SetupButton.
        /// </summary>
        private GridBehaviorsImageButton _filterHeaderButton;
        private GridBehaviorsImageButton _filteredHeaderButton;
        /// <summary>
        /// Default image file names handed to SetupDefaultImages for the two header buttons, each
        /// with a normal, a hover and a pressed image.
        /// </summary>
        private const string _filterButtonImageUrl = "igg_FilterBtn.gif";
        private const string _filterButtonImageUrlHovered = "igg_FilterBtnHover.gif";
        private const string _filterButtonImageUrlPressed = "igg_FilterBtnPressed.gif";
        private const string _filteredButtonImageUrl = "igg_FilteredBtn.gif";
        private const string _filteredButtonImageUrlHovered = "igg_FilteredBtnHover.gif";
        private const string _filteredButtonImageUrlPressed = "igg_FilteredBtnPressed.gif";
        /// <summary>
        /// Role table built in the constructor and returned by GetRoleInfo. OnLoad patches entries
        /// by position, so the order of entries is part of the contract.
        /// </summary>
        private RoleInfo[] _roleInfos;
        /// <summary>
        /// Column keys of filters created from client data during this request.
        /// SaveClientProperties sends them as 'ack' only when this field has been created, which
        /// happens on first use of AddedColumnFilterKeys.
        /// </summary>
        private List<string> _addedColumnFilterKeys;
        /// <summary>
        /// Stored delegates for the grid behavior events, kept so that OnLoad and OnUnload detach
        /// exactly the handlers that were attached. OnLoad attaches some handlers only while their
        /// field is null and detaches-then-reattaches the others on every call.
        /// </summary>
        private GridBehaviorEvents.BeforeFooterXslRenderHandler _gridBeforeFooterRender;
        private GridBehaviorEvents.AfterHeaderXslRenderHandler _gridAfterHeaderRender;
        private GridBehaviorEvents.CreateCustomTemplateHandler _gridCreateCustomTemplates;
        private GridBehaviorEvents.AfterGridRenderHandler _gridAfterRender;
        private GridBehaviorEvents.DataBindingHandler _gridDataBinding;
        private GridBehaviorEvents.DataBoundHandler _gridDataBound;
        private GridBehaviorEvents.DataSourceAssigningHandler _dataSourceAssigningHandler;
        private GridBehaviorEvents.CaptionPostTextRenderedHandler _captionPostTextRenderedHandler;
        private GridBehaviorEvents.RenderingContentHandler _renderingContent;
        private GridBehaviorEvents.BeforeRenderingFooterSizeRowHandler _beforeRenderingFooterSizeRow;
        private GridBehaviorEvents.ClearDataSourceHandler _clearDataSource;
        /// <summary>
        /// Per-column switch for checkbox filtering. True sends a column's new filters to
        /// UniqueValuesColumnFilters and, in ExcelStyleFilter mode, makes InternalApplyFilter
        /// ignore that column's ColumnFilters entries. The field stays null until a checkbox filter
        /// arrives or LoadViewState or LoadSettings restores it.
        /// </summary>
        private Dictionary<string, bool> useUniqueValueFilter;
        /// <summary>
        /// Set as the last step of LoadViewState. The FilterType setter clears collections on a
        /// postback only once this is true, so restoring FilterType from view state leaves the
        /// filters that were just loaded in place.
        /// </summary>
        private bool _viewSateLoaded;
        #region Constructors & Destructor.

        /// <summary>
        /// Builds the role table: the base roles are copied first, then this behavior's 19 roles
        /// are appended in a fixed order. GetRoleCount() here resolves to the override returning
        /// 20, while base.GetRoleCount() gives the base count. The table therefore fits exactly
        /// only when the base reports one role, and the roles added here then occupy positions 1 to
        /// 19.
        /// </summary>
        public Filtering()
        {
            this._roleInfos = new RoleInfo[GetRoleCount()];

            int i = 0;
            for (; i < base.GetRoleCount(); i++)
            {
                this._roleInfos[i] = base.GetRoleInfo(i);
            }
            // The last RoleInfo argument differs per role (0, 100, 200, 300 or 400); no other code
            // in this class reads it.
            this._roleInfos[i++] = new RoleInfo("FilterRow", -1, null, 100);
            this._roleInfos[i++] = new RoleInfo("FilterRowTop", -1, null, 200);
            this._roleInfos[i++] = new RoleInfo("FilterRowBottom", -1, null, 200);
            this._roleInfos[i++] = new RoleInfo("FilterRuleDropDown", -1, null, 0);
            this._roleInfos[i++] = new RoleInfo("FilterRuleDropDownItem", -1, null, 100);
            this._roleInfos[i++] = new RoleInfo("FilterRuleDropDownSelectedItem", -1, null, 200);
            this._roleInfos[i++] = new RoleInfo("FilterButton", -1, null, 0);
            this._roleInfos[i++] = new RoleInfo("FilterDisabled", -1, null, 300);
            this._roleInfos[i++] = new RoleInfo("FilterRuleDropDownHoverItem", -1, null, 400);
            this._roleInfos[i++] = new RoleInfo("FilterScrollbarIntersection", -1, null, 300);
            this._roleInfos[i++] = new RoleInfo("FilterRowSelectorImage", -1, null, 100);
            this._roleInfos[i++] = new RoleInfo("FilterRowSelectorCssClass", -1, null, 100);
            // The three cell roles carry a CSS selector for TD children of the filter row, with
            // the style-set placeholder spliced into the class name. OnLoad replaces these
            // selectors according to the user agent.
            this._roleInfos[i++] = new RoleInfo("FilterRowCell", -1, string.Format("TR.{0}FilterRow>TD", "igg_" + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder), 100);
            this._roleInfos[i++] = new RoleInfo("FilterRowTopCell", -1, string.Format("TR.{0}FilterRowTop>TD", "igg_" + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder), 200);
            this._roleInfos[i++] = new RoleInfo("FilterRowBottomCell", -1, string.Format("TR.{0}FilterRowBottom>TD", "igg_" + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder), 200);
            this._roleInfos[i++] = new RoleInfo("FilterRowExpansionColumnCssClass", -1, null, 100);
            this._roleInfos[i++] = new RoleInfo("FilterHeaderButton", -1, null, 100);
            this._roleInfos[i++] = new RoleInfo("FilterCheckboxList", -1, null, 100);
            this._roleInfos[i++] = new RoleInfo("FilterCheckboxListItem", -1, null, 100);
        }

        #endregion

        #region Implementation of Filtering
        #region Properties

        /// <summary>
        /// Turning filtering off empties the data view's RowFilter immediately, so the rebind it
        /// requests shows all rows. Any real change of the value forces a rebind. The base value is
        /// stored last, after those side effects.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                if (base.Enabled != value && this.Grid != null)
                {
                    if (!value && this.Grid.GetDataView() != null)
                    {
                        this.Grid.GetDataView().OwnerDataSource.RowFilter = "";
                    }
                    this.Grid.RequireDataBinding(true);
                }
                base.Enabled = value;
            }
        }

        /// <summary>
        /// Per-field value lists for the checkbox lists, read straight from ViewState and therefore
        /// null until set. LoadViewState sets them when data view state is on in ExcelStyleFilter
        /// mode, and SaveClientProperties falls back to them when the data adapter has no unique
        /// values of its own.
        /// </summary>
        public Dictionary<string, List<object>> UniqueDataValues
        {
            get { return (Dictionary<string, List<object>>)ViewState["UniqueDataValues"]; }
            set { SetValue("UniqueDataValues", value); }
        }

        /// <summary>
        /// Expression that reached the data view on the previous filter pass, empty by default.
        /// BehaviorEvents_DataBinding strips this text from a DataViewDataSourceAdapter's filter
        /// before assigning the new expression, so it must still hold the old value when DataBind
        /// runs.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
         PersistenceMode(PersistenceMode.InnerProperty)]
        private string OldFilterExpression
        {
            get
            {
                return GetValue<string>(OLDEXPRESSION, "");
            }

            set
            {
                SetValue(OLDEXPRESSION, value);
            }
        }

        /// <summary>
        /// Combined condition text produced by InternalApplyFilter and assigned as the data view's
        /// RowFilter during DataBinding. It is saved explicitly in slot 2 of SaveViewState and
        /// reset to empty on copies made by Clone and CopyTo.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
         PersistenceMode(PersistenceMode.InnerProperty)]
        private string FilterExpression
        {
            get
            {
                return GetValue<string>(EXPRESSION, "");
            }

            set
            {
                SetValue(EXPRESSION, value);
            }
        }
        /// <summary>
        /// Gets and sets the Visibility.
        /// </summary>
        [DefaultValue(FilteringVisibility.Visible),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_FilteringVisibility")]
        public FilteringVisibility Visibility
        {
            get
            {
                // Stored in numeric slot 1 instead of a string key. Hidden adds display:none to
                // the filter-row templates and to the scrollbar intersection rows, and
                // SaveViewState also writes it into its own slot.
                return this.GetValue<FilteringVisibility>(1, FilteringVisibility.Visible);
            }

            set
            {
                this.SetValue(1, value);
            }
        }

        /// <summary>
        /// Gets and sets the FilterRuleDropdownZIndex.
        /// </summary>
        [DefaultValue(100100),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_FilterRuleDropdownZIndex")]
        public int FilterRuleDropdownZIndex
        {
            get
            {
                // Stored in numeric slot 2, with 100100 as the default z-index for the rule
                // drop-down.
                return this.GetValue<int>(2, 100100);
            }

            set
            {
                this.SetValue(2, value);
            }
        }


        /// <summary>
        /// Defines whether the FilterRow is rendered on the top or on the bottom of the grid.
        /// </summary>
        [DefaultValue(FilteringAlignment.Top),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_FilteringAlignment")]
        public FilteringAlignment Alignment
        {
            get
            {
                return this.GetValue<FilteringAlignment>(FILTERROWALIGNMENT, FilteringAlignment.Top);
            }
            // Once the placeholder records exist, a change moves the filter row at once. The
            // bottom record is inserted at index 0 of FooterXml so that it comes before other
            // footer content, and the Contains checks stop a record from being added or removed
            // twice. Only _filterRowTop is tested, because OnLoad creates both records together.
            // Before OnLoad runs, only the stored value changes, and OnLoad then places the
            // records by it.
            set
            {
                if (this.Grid != null)
                {
                    if (this._filterRowTop != null)
                    {
                        if (value == FilteringAlignment.Bottom)
                        {
                            if (!this.Grid.FooterXml.Contains(_filterRowBottom))
                            {
                                this.Grid.FooterXml.Insert(0, _filterRowBottom);
                            }
                            if (this.Grid.HeaderXml.Contains(_filterRowTop))
                            {
                                this.Grid.HeaderXml.Remove(_filterRowTop);
                            }
                        }
                        else
                        {
                            if (!this.Grid.HeaderXml.Contains(_filterRowTop))
                            {
                                this.Grid.HeaderXml.Add(_filterRowTop);
                            }
                            if (this.Grid.FooterXml.Contains(_filterRowBottom))
                            {
                                this.Grid.FooterXml.Remove(_filterRowBottom);
                            }
                        }
                    }
                }
                // Stored after the records are moved; the getter and all later rendering read this
                // value.
                this.SetValue(FILTERROWALIGNMENT, value);
            }
        }

        /// <summary>
        /// Copied to the data view's CaseSensitive during DataBinding. It also picks the joiner in
        /// InternalApplyFilter: when it is false and the adapter is an IQueryableDataSourceAdapter
        /// without a filterable collection, conditions are joined with &amp;&amp; instead of AND.
        /// </summary>
        [DefaultValue(false),
        LocalizedDescription("LD_P_CaseSensitive")]
        public bool CaseSensitive
        {
            get
            {
                return this.GetValue<bool>(CASESENSITIVE, false);
            }
            set
            {
                this.SetValue(CASESENSITIVE, value);
            }
        }

        /// <summary>
        /// Sent to the client as 'fuvc' by SaveClientProperties; no server-side code in this class
        /// applies it to values.
        /// </summary>
        [DefaultValue(UniqueValueCasing.Lower),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_UniqueValueCasing")]
        public UniqueValueCasing UniqueValueCasing
        {
            get
            {
                return this.GetValue<UniqueValueCasing>(UNIQUEVALUECASING, UniqueValueCasing.Lower);
            }
            set
            {
                this.SetValue(UNIQUEVALUECASING, value);
            }
        }

        /// <summary>
        /// Sent to the client as 'fnvs', with the text Null as the default.
        /// </summary>
        [DefaultValue("Null"),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_NullValueString")]
        public string NullValueText
        {
            get
            {
                return this.GetValue<string>(NULLVALUESTRING, "Null");
            }
            set
            {
                this.SetValue(NULLVALUESTRING, value);
            }
        }


        [DefaultValue(FilteringType.RowFilter),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_FilterType")]
        public FilteringType FilterType
        {
            // Defaults to RowFilter. Every rendering path branches on this value: row-filter mode
            // draws the filter row and rule drop-downs, the other modes draw header-caption
            // buttons, and ExcelStyleFilter also drives the checkbox lists.
            get
            {
                return this.GetValue<FilteringType>(FILTERTYPE, FilteringType.RowFilter);
            }
            set
            {
                // The previous mode is read first so the setter can tell which mode's filters to
                // reset.
                FilteringType old = this.FilterType;
                // Stored before the reset so that InternalApplyFilter at the end already sees the
                // new mode and, for ExcelStyleFilter, includes UniqueValuesColumnFilters.
                this.SetValue(FILTERTYPE, value);

                // Nothing happens when the value is unchanged or when the behavior has no grid
                // yet.
                if (old != value && Grid != null)
                {
                    bool requireFilterCollection = false;

                    // Leaving ExcelStyleFilter clears the checkbox filters and their column flags;
                    // any other change clears ColumnFilters and asks the grid for a filterable
                    // collection. For example, switching from RowFilter to ExcelStyleFilter on a
                    // first request clears ColumnFilters and sets RequireFilterableCollection to
                    // true. On a postback the clearing is skipped until view state has loaded.
                    if (old == FilteringType.ExcelStyleFilter && ((!this.Grid.Page.IsPostBack) || _viewSateLoaded))
                    {
                        UniqueValuesColumnFilters.Clear();
                        if (useUniqueValueFilter != null)
                            useUniqueValueFilter.Clear();
                    }
                    else
                    {
                        // Set even when the clear below is skipped, so the grid still requires a
                        // filterable collection for any change that doesn't leave
                        // ExcelStyleFilter.
                        requireFilterCollection = true;
                        if ((!this.Grid.Page.IsPostBack) || _viewSateLoaded)
                        {
                            this.ColumnFilters.Clear();
                        }
                    }

                    // Outside design mode the grid is told to rebind and the expression is rebuilt
                    // from whatever filters survived the reset.
                    if (Grid != null && !Grid.IsDesignMode)
                    {
                        Grid.RequireFilterableCollection = requireFilterCollection;
                        Grid.RequireDataBinding(true);
                        InternalApplyFilter();
                    }
                }
            }
        }

        /// <summary>
        /// Gets and sets the Filtered flag value.
        /// </summary>
        /// <remarks>
        /// The Behavior will set this property when filter is applied, so it is considered internal and will be marked for browsing
        /// </remarks>
        [DefaultValue(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public bool Filtered
        {
            // Read-only to callers; the value is kept in FilteredStatus.
            get
            {
                return this.FilteredStatus;
            }
        }

        /// <summary>
        /// True after ApplyFilter and after DataBinding applies filters on its own; DataBinding
        /// resets it to false when a child island with no records drops its filter. PreRender shows
        /// the after-filter image only while this is true, and DataBinding uses it to avoid
        /// re-applying filters on every bind.
        /// </summary>
        private bool FilteredStatus
        {
            get
            {
                return this.GetValue<bool>(FILTERAPPLIED, false);
            }
            set
            {
                this.SetValue(FILTERAPPLIED, value);
            }
        }

        /// <summary>
        /// Gets and sets the FilteringCssClass.
        /// </summary>
        [DefaultValue(""),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_FilteringCssClass")]
        public string FilteringCssClass
        {
            get
            {
                return this.GetValue<string>(FILTERINGCSSCLASS, "");
            }

            set
            {
                this.SetValue(FILTERINGCSSCLASS, value);
            }
        }

        /// <summary>
        /// Gets and sets the FilterRuleDropDownCssClass.
        /// </summary>
        [DefaultValue(""),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_FilterRuleDropDownCssClass")]
        public string FilterRuleDropDownCssClass
        {
            get
            {
                return this.GetValue<string>(FILTERRULEDROPDOWNCSSCLASS, "");
            }

            set
            {
                this.SetValue(FILTERRULEDROPDOWNCSSCLASS, value);
            }
        }

		/// <summary>
        /// Gets and sets the FilterRuleDropDownListCssClass.
        /// </summary>
        [DefaultValue(""),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_FilterRuleDropDownListCssClass")]
        public string FilterRuleDropDownListCssClass
        {
            get
            {
                return this.GetValue<string>(FILTERRULEDROPDOWNLISTCSSCLASS, "");
            }

            set
            {
                this.SetValue(FILTERRULEDROPDOWNLISTCSSCLASS, value);
            }
        }

        /// <summary>
        /// Gets and sets the FilterRuleDropDownItemCssClass.
        /// </summary>
        [DefaultValue(""),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_FilterRuleDropDownItemCssClass")]
        public string FilterRuleDropDownItemCssClass
        {
            get
            {
                return this.GetValue<string>(FILTERRULEDROPDOWNITEMCSSCLASS, "");
            }

            set
            {
                this.SetValue(FILTERRULEDROPDOWNITEMCSSCLASS, value);
            }
        }

        /// <summary>
        /// Gets and sets the FilterRuleDropDownSelectedItemCssClass.
        /// </summary>
        [DefaultValue(""),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_FilterRuleDropDownSelectedItemCssClass")]
        public string FilterRuleDropDownSelectedItemCssClass
        {
            get
            {
                return this.GetValue<string>(FILTERRULEDROPDOWNSELECTEDITEMCSSCLASS, "");
            }

            set
            {
                this.SetValue(FILTERRULEDROPDOWNSELECTEDITEMCSSCLASS, value);
            }
        }

        /// <summary>
        /// Gets and sets the FilterRuleDropDownHoverItemCssClass.
        /// </summary>
        [DefaultValue(""),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_FilterRuleDropDownHoverItemCssClass")]
        public string FilterRuleDropDownHoverItemCssClass
        {
            get
            {
                return this.GetValue<string>(FILTERRULEDROPDOWNHOVERITEMCSSCLASS, "");
            }

            set
            {
                this.SetValue(FILTERRULEDROPDOWNHOVERITEMCSSCLASS, value);
            }
        }

        /// <summary>
        /// Gets and sets the FilterButtonCssClass.
        /// </summary>
        [DefaultValue(""),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_FilterButtonCssClass")]
        public string FilterButtonCssClass
        {
            get
            {
                return this.GetValue<string>(FILTERBUTTONCSSCLASS, "");
            }

            set
            {
                this.SetValue(FILTERBUTTONCSSCLASS, value);
            }
        }

        /// <summary>
        /// Gets and sets the FilterRowSelectorImageCssClass.
        /// </summary>
        [DefaultValue(""),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_FilterRowSelectorImageCssClass")]
        public string FilterRowSelectorImageCssClass
        {
            get
            {
                return this.GetValue<string>(FILTERROWSELECTORIMAGECSSCLASS, "");
            }

            set
            {
                this.SetValue(FILTERROWSELECTORIMAGECSSCLASS, value);
            }
        }

        /// <summary>
        /// Gets and sets the FilterRowSelectorCssClass.
        /// </summary>
        [DefaultValue(""),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_FilterRowSelectorCssClass")]
        private string FilterRowSelectorCssClass
        {
            get
            {
                return this.GetValue<string>(FILTERROWSELECTORCSSCLASS, "");
            }

            set
            {
                this.SetValue(FILTERROWSELECTORCSSCLASS, value);
            }
        }

        /// <summary>
        /// Returns true so the column settings collection is always serialized by the designer,
        /// whatever it contains.
        /// </summary>
        protected bool ShouldSerializeColumnSettings()
        {
            return true;
        }

        /// <summary>
        /// Gets the collection of column settings.
        /// </summary>
        [NotifyParentProperty(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        PersistenceMode(PersistenceMode.InnerProperty),
        LocalizedDescription("LD_P_ColumnFilteringSettings"),
        Editor("Infragistics.Web.UI.Design.ColumnSettingCollectionTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public ColumnFilteringSettings ColumnSettings
        {
            // Typed view of the behavior's column settings, which CreateColumnSettings creates as
            // ColumnFilteringSettings. The as-cast gives null if a collection of another type is
            // installed.
            get
            {
                return ((IColumnSettings)this).ColumnSettings as ColumnFilteringSettings;
            }
        }

        /// <summary>
        /// Returns true so the designer always serializes ColumnFilters, even when it is empty.
        /// </summary>
        protected bool ShouldSerializeColumnFilters()
        {
            return true;
        }

        [NotifyParentProperty(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        PersistenceMode(PersistenceMode.InnerProperty),
        LocalizedDescription("LD_P_ColumnFilters"),
        Editor("Infragistics.Web.UI.Design.ColumnFilterItemCollectionTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public ColumnFilters ColumnFilters
        {
            get
            {
                // Created on first access and bound to whatever Grid is at that moment; view-state
                // tracking starts at once so later changes are recorded. If Grid was still null,
                // OnLoad attaches the grid afterwards.
                if (this._columnFilters == null)
                {
                    this._columnFilters = new ColumnFilters(this.Grid);
                    ((IStateManager)this._columnFilters).TrackViewState();
                }
                return this._columnFilters;
            }
        }

        /// <summary>
        /// Reads the field instead of the property, so asking the question never creates the
        /// collection. Callers use it to decide whether checkbox filters need to be applied or
        /// persisted.
        /// </summary>
        internal bool HasUniqueValuesColumnFilters
        {
            get
            {
                if (_uniqueValuesColumnFilters != null && _uniqueValuesColumnFilters.Count > 0)
                    return true;
                return false;
            }
        }

        private ColumnFilters UniqueValuesColumnFilters
        {
            get
            {
                if (this._uniqueValuesColumnFilters == null)
                {
                    // The second constructor argument is false here, unlike the ColumnFilters
                    // collection above; tracking begins as soon as the collection is created.
                    this._uniqueValuesColumnFilters = new ColumnFilters(this.Grid, false);
                    ((IStateManager)this._uniqueValuesColumnFilters).TrackViewState();
                }
                return this._uniqueValuesColumnFilters;
            }
        }

        /// <summary>
        /// Gets and sets the AnimationType. This property determines the timing equation used to control the progress/animation over time of the animation in the filter rule editor.
        /// </summary>
        [DefaultValue(AnimationEquationType.EaseInOut),
        LocalizedDescription("LD_P_F_AnimationType")]
        public AnimationEquationType AnimationType
        {
            get
            {
                return this.GetValue<AnimationEquationType>(ANIMATIONTYPE, AnimationEquationType.EaseInOut);
            }
            set
            {
                this.SetValue(ANIMATIONTYPE, value);
            }
        }

        /// <summary>
        /// Gets and sets whether the AnimationEnabled is animated or not.
        /// </summary>
        [DefaultValue(false),
        LocalizedDescription("LD_P_F_AnimationEnabled")]
        public bool AnimationEnabled
        {
            get
            {
                return this.GetValue<bool>(ANIMATIONENABLED, false);
            }
            set
            {
                this.SetValue(ANIMATIONENABLED, value);
            }
        }

        /// <summary>
        /// Gets and sets the AnimationDurationMs. Default value is 300 ms.
        /// </summary>
        [DefaultValue(300),
        LocalizedDescription("LD_P_F_AnimationDurationsMs")]
        public int AnimationDurationMs
        {
            get
            {
                return this.GetValue<int>(ANIMATIONDURATIONMS, 300);
            }
            set
            {
                this.SetValue(ANIMATIONDURATIONMS, value);
            }
        }

        /// <summary>
        /// Created on first use; SaveClientProperties tests the backing field so that a request
        /// that added nothing sends no 'ack' property.
        /// </summary>
        private List<string> AddedColumnFilterKeys
        {
            get
            {
                if (_addedColumnFilterKeys == null)
                    _addedColumnFilterKeys = new List<string>();
                return _addedColumnFilterKeys;
            }
        }

        /// <summary>
        /// The getter builds the button on first use and, once the behavior has a grid, gives it
        /// the grid's RunBot. A button created before the behavior joined a grid therefore picks up
        /// the RunBot on a later access.
        /// </summary>
        [NotifyParentProperty(true),
        TypeConverter(typeof(ExpandableObjectConverter)),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_WDG_FS_P_FilterHeaderButton")]
        public GridBehaviorsImageButton FilterHeaderButton
        {
            get
            {
                if (this._filterHeaderButton == null)
                {
                    this.InitializeFilterHeaderButton();
                }
                if (!this._filterHeaderButton.HasRunbot && this.Grid != null)
                {
                    this._filterHeaderButton.AssignRunbot(this.Grid.RunBot);
                }
                return this._filterHeaderButton;
            }
        }

        /// <summary>
        /// Without a grid the button gets no RunBot. With a grid a fresh button is created on the
        /// grid's RunBot, and any alt text and image URLs already on an existing button are copied
        /// across. SetupDefaultImages then receives the three unfiltered image names.
        /// </summary>
        private void InitializeFilterHeaderButton()
        {
            if (this.Grid == null)
                this._filterHeaderButton = new GridBehaviorsImageButton(null, "", SR.GetString("LD_WDG_Filtering_FilterHeaderBtnToolTip"));
            else
            {

                GridBehaviorsImageButton tempButton = new GridBehaviorsImageButton(this.Grid.RunBot, "", SR.GetString("LD_WDG_Filtering_FilterHeaderBtnToolTip"));
                if (this._filterHeaderButton != null)
                {
                    tempButton.AltText = this._filterHeaderButton.AltText;
                    tempButton.ImageUrl = this._filterHeaderButton.ImageUrl;
                    tempButton.HoverImageUrl = this._filterHeaderButton.HoverImageUrl;
                    tempButton.PressedImageUrl = this._filterHeaderButton.PressedImageUrl;
                }
                this._filterHeaderButton = tempButton;
            }
            // Runs in both branches, so the button gets the default image names whether or not a
            // grid exists.
            this._filterHeaderButton.SetupDefaultImages(_filterButtonImageUrl, _filterButtonImageUrlHovered, _filterButtonImageUrlPressed);
        }

        /// <summary>
        /// Same lazy build and RunBot attachment as FilterHeaderButton, for the button shown on
        /// columns that have a checkbox filter.
        /// </summary>
        [NotifyParentProperty(true),
        TypeConverter(typeof(ExpandableObjectConverter)),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_WDG_FS_P_FilteredHeaderButton")]
        public GridBehaviorsImageButton FilteredHeaderButton
        {
            get
            {
                if (this._filteredHeaderButton == null)
                {
                    this.InitializeFilteredHeaderButton();
                }
                if (!this._filteredHeaderButton.HasRunbot && this.Grid != null)
                {
                    this._filteredHeaderButton.AssignRunbot(this.Grid.RunBot);
                }
                return this._filteredHeaderButton;
            }
        }
        /// <summary>
        /// Mirrors InitializeFilterHeaderButton with the filtered image names. Both buttons use the
        /// same tooltip resource string.
        /// </summary>
        private void InitializeFilteredHeaderButton()
        {

            if (this.Grid == null)
                this._filteredHeaderButton = new GridBehaviorsImageButton(null, "", SR.GetString("LD_WDG_Filtering_FilterHeaderBtnToolTip"));
            else
            {

                GridBehaviorsImageButton tempButton = new GridBehaviorsImageButton(this.Grid.RunBot, "", SR.GetString("LD_WDG_Filtering_FilterHeaderBtnToolTip"));
                if (this._filteredHeaderButton != null)
                {
                    tempButton.AltText = this._filteredHeaderButton.AltText;
                    tempButton.ImageUrl = this._filteredHeaderButton.ImageUrl;
                    tempButton.HoverImageUrl = this._filteredHeaderButton.HoverImageUrl;
                    tempButton.PressedImageUrl = this._filteredHeaderButton.PressedImageUrl;
                }
                this._filteredHeaderButton = tempButton;
            }
            this._filteredHeaderButton.SetupDefaultImages(_filteredButtonImageUrl, _filteredButtonImageUrlHovered, _filteredButtonImageUrlPressed);
        }
        #endregion

        /// <summary>
        /// Runs a complete filter pass. A DataFiltering handler can cancel the whole pass.
        /// Otherwise the expression is rebuilt, the grid is reset and rebound, the expression is
        /// recorded as applied, and DataFiltered is raised. Selection is cleared whenever a filter
        /// is now set or one was just removed.
        /// </summary>
        public void ApplyFilter()
        {

            // OnDataFiltering returns the handler's Cancel flag, so true skips every step below,
            // including the rebind.
            if (!this.OnDataFiltering())
            {
                // The data source is invalidated before rebinding only when data view state or a
                // templated column is involved.
                if (this.Grid.EnableDataViewState || this.Grid.HasTemplatedColumn)
                {
                    this.Grid.InvalidateDataSource();
                }
                // Captured before InternalApplyFilter overwrites FilterExpression, so the
                // selection check at the end can tell whether a filter was removed.
                bool hadFilterApplied = string.IsNullOrEmpty(this.FilterExpression) == false;

                this.InternalApplyFilter();

                // DataBind raises the grid's DataBinding, and BehaviorEvents_DataBinding then
                // pushes FilterExpression into the data view. OldFilterExpression has to keep the
                // previous value until then, because DataBinding uses it to strip the earlier
                // filter.
                this.Grid.ResetToDefault();
                this.Grid.RequireRecordsClear = true;

                this.Grid.DataBind();

                // Only now does the new expression count as applied; the next DataBinding will
                // strip it as the old one.
                this.OldFilterExpression = this.FilterExpression;
                this.FilteredStatus = true;

                OnDataFiltered();

                // Example: with an empty expression before and after, hadFilterApplied is false
                // and both tests fail, so selection is kept. Going from 'A' to '' clears it, as
                // does any non-empty new expression.
                if (string.IsNullOrEmpty(FilterExpression) == false || (string.IsNullOrEmpty(FilterExpression) && hadFilterApplied))
                {
                    ClearSelection();
                }

            }
        }

        /// <summary>
        /// Outside row-filter mode, writes into the header caption's XSL a span that appears only
        /// for captions carrying filBtnId, which AddHeaderImgToCaption sets. Inside the span an
        /// xsl:choose renders the filtered button when filBtnFiltered is present and the plain
        /// button otherwise. Both buttons are rendered to HTML at this point and embedded as raw
        /// text.
        /// </summary>
        private void BehaviorEvents_CaptionPostTextRendered(object sender, RenderingXslEventArgs e)
        {
            if (FilterType != FilteringType.RowFilter)
            {
                // Every element written here uses the XSL namespace, so the writer emits xsl:
                // elements into the stylesheet under construction.
                e.Writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
                e.Writer.WriteAttributeString("test", "@filBtnId");
                // Role index 17 is resolved with no custom class. The span is opened as raw text
                // inside the xsl:if and closed as raw text before the if ends, so both halves must
                // stay inside the same XSL element.
                e.Writer.WriteRaw(String.Format("<span class=\"{0}\" >", ResolveCssClass(null,17)));
                // This xsl:attribute comes straight after the raw span tag so that it attaches to
                // the span, giving it the RunBot attribute whose value is the caption's filBtnId.
                e.Writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
                e.Writer.WriteAttributeString("name", Grid.RunBot.XAttribute);
                e.Writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
                e.Writer.WriteAttributeString("select", "@filBtnId");
                e.Writer.WriteEndElement();
                e.Writer.WriteEndElement();
                // Rendering both buttons and choosing between them in XSL lets the filtered state
                // be decided per caption from its attributes, with no need to re-render the
                // buttons.
                e.Writer.WriteStartElement("choose", "http://www.w3.org/1999/XSL/Transform");

                e.Writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");
                e.Writer.WriteAttributeString("test", "@filBtnFiltered");
                e.Writer.WriteRaw(SetupButton(FilteredHeaderButton));
                e.Writer.WriteEndElement();

                e.Writer.WriteStartElement("otherwise", "http://www.w3.org/1999/XSL/Transform");
                e.Writer.WriteRaw(SetupButton(FilterHeaderButton));
                e.Writer.WriteEndElement();
                // </xsl:choose>

                e.Writer.WriteEndElement();

                // Closes the raw span before the xsl:if element ends, keeping the output well
                // nested.
                e.Writer.WriteRaw("</span>");

                // </xsl:if>
                e.Writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Renders a button to a string through an HtmlTextWriter so the markup can be written raw
        /// into XSL.
        /// </summary>
        private string SetupButton(GridBehaviorsImageButton button)
        {
            System.IO.StringWriter writer = new System.IO.StringWriter();
            HtmlTextWriter htmlWriter = new HtmlTextWriter(writer);
            button.Render(htmlWriter);
            return writer.ToString();
        }

        /// <summary>
        /// Decides which filter reaches the data view before each bind. Design mode does nothing,
        /// and a child island bound with no records drops any applied filter and stops. Stored
        /// filters are otherwise applied when the grid hasn't been filtered yet on a first request
        /// or a container repopulation, or on any postback with client rendering. Finally the
        /// previous expression is stripped from a DataViewDataSourceAdapter, and the current
        /// expression and case sensitivity are assigned to the view.
        /// </summary>
        private void BehaviorEvents_DataBinding(object sender, EventArgs e)
        {
            if (Grid.RunBot.DesignMode == true)
                return;

            // Child islands that are neither loaded manually on demand nor holding records take
            // this path. The RowFilter is emptied only if an earlier pass applied one, and no new
            // filter is applied for them.
            if (this.Grid is ContainerGrid &&
                ((ContainerGrid)this.Grid).IsManualLoadOnDemand == false &&
                ((ContainerGrid)this.Grid).DoesGridHaveRecords == false)
            {
                // filter rows exist but no records were bound - island rendering
                // remove filter from dataview
                if (string.IsNullOrEmpty(this.OldFilterExpression) == false)
                {
                    this.Grid.GetDataView().OwnerDataSource.RowFilter = "";
                    this.FilteredStatus = false;
                }
                return;
            }
            // Example: on a first request with one filter declared in markup, FilteredStatus is
            // false, so the expression is built, recorded as old and FilteredStatus becomes true;
            // a second bind in the same request skips the rebuild. On a postback with client
            // rendering enabled, the rebuild happens on every bind.
            if (((!this.Grid.Page.IsPostBack ||
                (this.Grid is ContainerGrid && (((ContainerGrid)this.Grid).IsParentRowPopulating ||
                ((ContainerGrid)this.Grid).IsManualLoadOnDemand ||
                ((ContainerGrid)this.Grid).DoesGridHaveRecordsChanged)))
                && !this.FilteredStatus) ||
                (this.Grid.Page.IsPostBack &&
                this.Grid.EnableClientRendering == true))
            {
                // With no filters of either kind the expression is left as it is.
                if (this.ColumnFilters.Count > 0 || (HasUniqueValuesColumnFilters))
                {
                    this.InternalApplyFilter();
                    this.OldFilterExpression = this.FilterExpression;
                    this.FilteredStatus = true;
                }
            }

            // ClearPartOfRowFilter removes the previous pass's condition text from the adapter's
            // own filter. It runs before the assignment below, and only for adapters of that type.
            if (string.IsNullOrEmpty(this.OldFilterExpression) == false && this.Grid.GetDataView().DataAdapter is DataViewDataSourceAdapter)
            {
                ((DataViewDataSourceAdapter)this.Grid.GetDataView().DataAdapter).ClearPartOfRowFilter(this.OldFilterExpression);
            }

            // The expression is assigned on every bind that reaches this point, including an empty
            // string, so removing all filters also clears the view's filter.
            this.Grid.GetDataView().OwnerDataSource.RowFilter = this.FilterExpression;
            // Case sensitivity travels with the expression on each bind, so a change to
            // CaseSensitive takes effect on the next DataBinding.
            this.Grid.GetDataView().OwnerDataSource.CaseSensitive = this.CaseSensitive;
        }

        /// <summary>
        /// On the first request only, checks each ColumnFilter declared before binding against the
        /// grid's fields and fills in a missing ColumnType from the field's CLR type through
        /// JsTypeResolver. Fields is used when it has entries and Columns otherwise; with neither,
        /// the check is skipped.
        /// </summary>
        private void BehaviorEvents_DataBound(object sender, EventArgs e)
        {
            if (Grid.RunBot.DesignMode == true)
                return;

            // need to update column filters only on initial load...
            if (!Grid.Page.IsPostBack)
            {
                FieldCollection fields = null;
                if (Grid.Fields.Count > 0)
                    fields = Grid.Fields;
                else if (Grid.Columns.Count > 0)
                    fields = Grid.Columns;
                

                if (fields != null)
                {
                    foreach (ColumnFilter filter in ColumnFilters)
                    {
                        ControlDataField field = fields.FromKey(filter.ColumnKey);
                        // A filter whose key matches no field stops the request with the
                        // WDG_F_ColKeyNotFound message instead of being ignored.
                        if (field == null)
                            throw new Exception(SR.GetString("WDG_F_ColKeyNotFound"));
                        // A ColumnType that is already set is kept, so a type given in markup wins
                        // over the resolved one.
                        if (string.IsNullOrEmpty(filter.ColumnType))
                        {
                            string typeId = new JsTypeResolver().ResolveTypeId(field.Type);
                            filter.ColumnType = typeId;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In row-filter mode only, writes the Record templates for both filter rows, the Items
        /// template and, unless a handler takes over, the Item template.
        /// </summary>
        private void BehaviorEvents_CreateCustomTemplates(object sender, RenderingXslEventArgs e)
        {
            if (this.FilterType == FilteringType.RowFilter)
            {
                CreateRecordTemplates(e.Writer);
                CreateItemsTemplates(e.Writer);
                // A BeforeFilterItemMatchTemplate handler that sets Cancel writes its own Item
                // template. It receives CreateFilterItemXml so it can reuse the default cell
                // markup.
                if (OnBeforeFilterItemMatchTemplate(e.Writer, CreateFilterItemXml) == false)
                {
                    CreateItemTemplates(e.Writer);
                }
            }
        }

        /// <summary>
        /// Before the footer XSL, applies the FilterBottom Record template to the records. That
        /// template, written by CreateRecordTemplates, outputs something only for records tagged
        /// rowType filterRow.
        /// </summary>
        private void RenderFilterRowBottomXsl(object sender, RenderingXslEventArgs e)
        {
            if (this.FilterType == FilteringType.RowFilter && this.Alignment == FilteringAlignment.Bottom)
            {
                e.Writer.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                e.Writer.WriteAttributeString("select", "Record");
                e.Writer.WriteAttributeString("mode", "FilterBottom");
                e.Writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Works only in row-filter mode. First it makes sure the placeholder record for the
        /// current Alignment is in the header or footer, then it runs the base pre-render. After
        /// that it writes onto each cell of the visible record the attributes that the Item
        /// template reads: filterValue and id for the condition value, filterBtn holding
        /// prerendered image HTML, filterEnabled, filterDisabledCSS, and style in design mode.
        /// FilterItemXmlAttributes handlers get the last word on each cell.
        /// </summary>
        protected override void BehaviorEvents_PreRender(object sender)
        {
            // The other modes show their filter UI in the header captions, so no filter row is
            // decorated.
            if (this.FilterType != FilteringType.RowFilter)
                return;

            // In design mode both records are rebuilt on every pre-render, and only the one
            // matching Alignment is inserted.
            if (Grid.RunBot.DesignMode)
            {
                // since we continue updating the templates, we need to remove the old filtering row template before adding a new one
                if (_filterRowTop != null && this.Grid.HeaderXml.Contains(_filterRowTop))
                {
                    this.Grid.HeaderXml.Remove(_filterRowTop);
                    _filterRowTop = null;
                }
                // create the template for the filter row
                _filterRowTop = this.Grid.Records.CreateRecord() as GridRecord;
                _filterRowTop.XmlAttributes["rowType"] = "filterRow";
                // add it to the header or the footer
                if (Alignment == FilteringAlignment.Top)
                    this.Grid.HeaderXml.Add(_filterRowTop);

                // since we continue updating the templates, we need to remove the old filtering row template before adding a new one
                if (_filterRowBottom != null && this.Grid.FooterXml.Contains(_filterRowBottom))
                {
                    this.Grid.FooterXml.Remove(_filterRowBottom);
                    _filterRowBottom = null;
                }
                // create the template for the filter row
                _filterRowBottom = this.Grid.Records.CreateRecord() as GridRecord;
                _filterRowBottom.XmlAttributes["rowType"] = "filterRow";
                // add it to the header or the footer
                if (Alignment == FilteringAlignment.Bottom)
                    this.Grid.FooterXml.Insert(0, _filterRowBottom);
            }
            else
            {
                //Return the filter rows if we have already cleared it
                if (Alignment == FilteringAlignment.Top && this._filterRowTop != null && !this.Grid.HeaderXml.Contains(_filterRowTop))
                {
                    // OnUnload removes both records from the header and footer, so the record for
                    // the current Alignment is put back here when it is missing; the bottom one
                    // again goes to index 0.
                    this.Grid.HeaderXml.Add(_filterRowTop);
                }
                if (Alignment == FilteringAlignment.Bottom && _filterRowBottom != null && !this.Grid.FooterXml.Contains(_filterRowBottom))
                {
                    this.Grid.FooterXml.Insert(0, _filterRowBottom);
                }
            }

            // The base pre-render runs after the records are in place and before any cell
            // attributes are written.
            base.BehaviorEvents_PreRender(sender);

            // setting the filter row class
            string cssClass = GetFilterRowClassString();

            // Only the visible row's record receives the class; the other keeps whatever it had.
            if (Alignment == FilteringAlignment.Top )
            {
                this._filterRowTop.XmlAttributes["class"] = cssClass;
            }
            else
            {
                this._filterRowBottom.XmlAttributes["class"] = cssClass;
            }

            // checking whether there are filters already defined based on the columns.
            ColumnFilteringSetting globalSettings = new ColumnFilteringSetting(Grid);
            // The loop walks the items of the visible record, one per column, and reads each
            // item's column for its key and settings.
            GridRecord record = Alignment == FilteringAlignment.Top ? this._filterRowTop : this._filterRowBottom;
            for (int j = 0; j < record.Items.Count; j++)
            {
                string key = record.Items[j].Column.Key;
                bool isTemplateField = false;
                // A column without its own setting falls back to a ColumnFilteringSetting built
                // for the grid, so the default images, alt text and enabled state apply to it.
                ColumnFilteringSetting currentSettings = this.ColumnSettings.GetFilterSettings(key);
                if (currentSettings == null)
                    currentSettings = globalSettings;
                
                // Template columns and columns of ByteArrayDataType get no condition attributes
                // below and are marked as not filterable.
                if (record.Items[j].Column is TemplateDataField || (int)record.Items[j].Column.GetDataType() == ByteArrayDataType)
                    isTemplateField = true;

                // checktext becomes the button's alt text. usealltext is true for the All rule,
                // which shows the before-filter image with its default alt text as if no filter
                // were set.
                ColumnFilter filter = this.ColumnFilters.GetFilter(key);
                string checktext = null;
                bool usealltext = false;
                // crucial xml attributes need to be added here since rendering is defined here
                if (filter != null && !isTemplateField)
                {
                    GridField field = record.Items[j].Column;
                    // Outside design mode the type comes from the column's CLR type; in design
                    // mode GetDesignColumnType takes it from the filter's own ColumnType or from
                    // its condition node class.
                    string columnType = new JsTypeResolver().ResolveTypeId(field.Type);
                    if (Grid.RunBot.DesignMode == true)
                        columnType = this.GetDesignColumnType(filter);
                    string filter_valText = null;
                    // Any exception inside, for example an InvalidCastException when the condition
                    // node doesn't fit the column type, is rethrown with the WDG_F_WrongRule
                    // message naming the condition class, the column key and the column type.
                    try
                    {
                        switch (columnType)
                        {
                            // For number columns, filterValue holds the field-formatted text and
                            // id holds the raw value serialized as JSON, so the client gets both
                            // the shown and the parsed form.
                            case "number":
                                {
                                    object numberValue;
                                    RuleNumberNode numberNode = (RuleNumberNode)filter.Condition;
                                    // A NaN value or a null-test rule means there is nothing to
                                    // show: filterValue becomes empty, and id carries an empty
                                    // string serialized as JSON.
                                    if (double.IsNaN(numberNode.Value) || numberNode.Rule == NumericFilterRules.IsNull
                                        || numberNode.Rule == NumericFilterRules.IsNotNull)
                                    {
                                        numberValue = "";
                                        record.Items[j].XmlAttributes["filterValue"] = "";
                                    }
                                    else
                                    {
                                        // The value is converted to the field's type before
                                        // formatting when that type is known. If FormatValue
                                        // returns nothing, the plain double's ToString is shown
                                        // instead.
                                        numberValue = numberNode.Value;
                                        if (field.Type != null)
                                            filter_valText = field.FormatValue(DataBot.ChangeType(numberNode.Value, field.Type));
                                        else
                                            filter_valText = field.FormatValue(numberNode.Value);
                                        record.Items[j].XmlAttributes["filterValue"] = !string.IsNullOrEmpty(filter_valText) ? filter_valText : numberNode.Value.ToString();
                                    }
                                    // id is written as a RunBot attribute value named val holding
                                    // the serialized value, for example 5 for a value of 5.
                                    record.Items[j].XmlAttributes["id"] = Grid.RunBot.GetXAttributeValue("val", BaseGrid.JavaScriptSerializer.Serialize(numberValue));
                                    // The label comes from the localized rule resource, falling
                                    // back to the enum member name.
                                    checktext = GetCultureInvarianteRuleString(numberNode.Rule.GetType(), (int)numberNode.Rule);
                                    usealltext = numberNode.Rule == NumericFilterRules.All;
                                }
                                break;
                            // A date equal to DateTime.MinValue counts as no value, so neither
                            // filterValue nor id is written for it; the rule label is still set.
                            case "date":
                                {
                                    RuleDateNode dateNode = (RuleDateNode)filter.Condition;
                                    if (dateNode.Value != DateTime.MinValue)
                                    {
                                        filter_valText = field.FormatValue(dateNode.Value);
                                        record.Items[j].XmlAttributes["filterValue"] = !string.IsNullOrEmpty(filter_valText) ? filter_valText : dateNode.Value.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
                                        DateTime date = dateNode.Value;
                                        // id carries the date as
                                        // year~month~day~hour~minute~second~millisecond without
                                        // zero padding, so hour 14 and minute 5 appear as ~14~5~.
                                        // SaveClientProperties sends DateTime.MinValue to the
                                        // client in the same format as 'fdefdate'.
                                        string dateValue = String.Format("{0}~{1}~{2}~{3}~{4}~{5}~{6}", (date.Year.ToString()), (date.Month.ToString()), (date.Day.ToString()), (date.Hour.ToString()), (date.Minute.ToString()), (date.Second.ToString()), (date.Millisecond.ToString()));
                                        record.Items[j].XmlAttributes["id"] = Grid.RunBot.GetXAttributeValue("val", BaseGrid.JavaScriptSerializer.Serialize(dateValue));
                                    }
                                    checktext = GetCultureInvarianteRuleString(dateNode.Rule.GetType(), (int)dateNode.Rule);
                                    usealltext = dateNode.Rule == DateTimeFilterRules.All;
                                }
                                break;
                            // Boolean cells never get filterValue or id; only the label and the
                            // All flag are set.
                            case "boolean":
                                // this value is special so it must be hardcoded
                                if (((RuleBoolNode)filter.Condition).Rule == BooleanFilterRules.IsNull)
                                {
                                    //return the string 'null' instead of the rule string which is 'indeterminte'
                                    checktext = GetCultureInvarianteRuleString("Indeterminate");
                                }
                                else
                                {
                                    checktext = GetCultureInvarianteRuleString(((RuleBoolNode)filter.Condition).Rule.GetType(), (int)((RuleBoolNode)filter.Condition).Rule);
                                }
                                // For checkbox fields the label is replaced by the field's tooltip
                                // for the rule and then used as a format string with {0} set to
                                // the rule's localized name, or Null for IsNull. Other rules keep
                                // the generic label, which still passes through String.Format.
                                if (field is ICheckBoxField)
                                {
                                    ICheckBoxField checkBoxField = field as ICheckBoxField;
                                    BooleanFilterRules ruleType = ((RuleBoolNode)filter.Condition).Rule;
                                    switch (ruleType)
                                    {
                                        case BooleanFilterRules.True:
                                            checktext = checkBoxField.ToolTipChecked;
                                            break;
                                        case BooleanFilterRules.False:
                                            checktext = checkBoxField.ToolTipUnchecked;
                                            break;
                                        case BooleanFilterRules.IsNull:
                                            checktext = checkBoxField.ToolTipPartial;
                                            break;
                                    }

                                    // A tooltip containing a placeholder such as {0} receives the
                                    // rule name; a tooltip without one comes out unchanged.
                                    checktext = String.Format(checktext, (ruleType == BooleanFilterRules.IsNull ? "Null" : SR.GetString("LS_FilterRule_" + ruleType.ToString())));
                                }
                                // Only the All rule counts as no filter for the image choice
                                // below.
                                usealltext = ((RuleBoolNode)filter.Condition).Rule == BooleanFilterRules.All;
                                break;
                            // For text columns, filterValue holds the field-formatted value, with
                            // the raw value as the fallback.
                            case "string":
                                {
                                    RuleTextNode textNode = (RuleTextNode)filter.Condition;
                                    filter_valText = field.FormatValue(textNode.Value);
                                    record.Items[j].XmlAttributes["filterValue"] = !string.IsNullOrEmpty(filter_valText) ? filter_valText : textNode.Value.ToString();
                                    checktext = GetCultureInvarianteRuleString(textNode.Rule.GetType(), (int)textNode.Rule);
                                    usealltext = textNode.Rule == TextFilterRules.All;
                                }
                                break;
                        }
                    }
                    catch (Exception)
                    {
                        // The original exception is not attached, so the message is the only hint
                        // about which rule failed.
                        throw new Exception(string.Format(SR.GetString("WDG_F_WrongRule"), filter.Condition.GetType().FullName, key, record.Items[j].Column.Type));
                    }
                }
                // The button image is picked per cell: before-filter when nothing has been applied
                // yet, when the column has no filter, or when the rule is All; after-filter
                // otherwise.
                ImageObject io;
                // Example: after ApplyFilter with a GreaterThan filter on one column, that column
                // gets 'aftapp' and its rule label as alt text, while the other columns keep
                // 'befapp' and the default alt text.
                if (!this.Filtered || (this.ColumnFilters.GetFilter(key) == null) || usealltext)
                {
                    io = new ImageObject(this.Grid.RunBot, "befapp", currentSettings.BeforeFilterAppliedAltText);
                    io.ImageUrl = currentSettings.BeforeFilterAppliedImageUrl;
                    io.AltText = currentSettings.BeforeFilterAppliedAltText;
                }
                else
                {
                    io = new ImageObject(this.Grid.RunBot, "aftapp", "");
                    io.ImageUrl = currentSettings.AfterFilterAppliedImageUrl;
                }
                // The rule label overrides the alt text for both images unless the rule is All.
                if (null != checktext && !usealltext)
                    io.AltText = checktext;

                // The attribute holds bool.ToString() output, True or False, and the Item template
                // tests @filterEnabled!='False', so the capitalisation has to match.
                record.Items[j].XmlAttributes["filterEnabled"] =
                    isTemplateField ? false.ToString() : currentSettings.Enabled.ToString(); // filtereable
                // Disabled cells take the role-8 class, or the setting's DisabledCssClass when one
                // is given.
                if (currentSettings.Enabled == false || isTemplateField) //filtereable
                    record.Items[j].XmlAttributes["filterDisabledCSS"] = ResolveCssClass(currentSettings.DisabledCssClass, 8);

                // The image is rendered to HTML with a title equal to its alt text, then stored in
                // filterBtn, which the Item template writes unescaped inside the button.
                StringWriter tempHtmlWriter = new StringWriter();
                HtmlTextWriter htmlWriter = new HtmlTextWriter(tempHtmlWriter);
                htmlWriter.AddAttribute(HtmlTextWriterAttribute.Title, io.AltText);
                io.Render(htmlWriter);
                // When the user agent's IsMozilla flag is set, the title is also copied to
                // filterBtnTitle, which the Item template turns into the button's title attribute.
                if (Grid.RunBot.UserAgent.IsMozilla == true)
                {
                    record.Items[j].XmlAttributes["filterBtnTitle"] = io.AltText;
                }
                record.Items[j].XmlAttributes["filterBtn"] = tempHtmlWriter.ToString();
                // Design-time cells get an inline width from the column, or from the grid default
                // when the column has none, so the designer lays them out.
                if (this.Grid.RunBot.DesignMode == true)
                {
                    if ((!(record.Items[j].Column.Width.IsEmpty) || !this.Grid.DefaultColumnWidth.IsEmpty))
                        record.Items[j].XmlAttributes["style"] = "width: " + ((record.Items[j].Column.Width.IsEmpty) ? this.Grid.DefaultColumnWidth.ToString() : record.Items[j].Column.Width.ToString());
                }
                // FilterItemXmlAttributes handlers run after all the defaults, so they can
                // override any attribute written above.
                OnFilterItemXmlAttributes(record.Items[j]);
            }
        }

        /// <summary>
        /// Builds the class string for the visible filter row: any class already on the record
        /// comes first, then the FilteringCssClass-based class with the role-13 class, then the top
        /// (2, 14) or bottom (3, 15) pair, and last the grid's item class from the style bot.
        /// </summary>
        internal string GetFilterRowClassString()
        {
            // The first part combines FilteringCssClass with role 1, followed by role 13 with no
            // custom class.
            string cssClass = ResolveCssClass(FilteringCssClass, 1) + " " +ResolveCssClass(null, 13);
            string rowClass;
            // The existing class is read from the record that matches Alignment, the same record
            // that PreRender writes the result back to.
            if (Alignment == FilteringAlignment.Top)
                rowClass = this._filterRowTop.XmlAttributes["class"] as string;
            else
                rowClass = this._filterRowBottom.XmlAttributes["class"] as string;
            // Example: with Alignment Top and no class on the record yet, the result is the
            // resolved role-1 and role-13 classes, then roles 2 and 14, then the item class,
            // separated by spaces.
            if (Alignment == FilteringAlignment.Top)
                cssClass += " " + ResolveCssClass(null, 2) + " " + ResolveCssClass(null, 14);
            else
                cssClass += " " + ResolveCssClass(null, 3)+" " + ResolveCssClass(null, 15);
            // A separating space is added only when an existing class is present, so an empty
            // start adds no leading space.
            if (rowClass != null && rowClass.Length > 0)
            {
                rowClass += " ";
            }


            // Appending to a null rowClass works because string concatenation treats null as
            // empty.
            rowClass += cssClass + " " + this.Grid.RunBot.StyleBot.GetStyleClassString(5, this.Grid.ItemCssClass);
            return rowClass;
        }


        /// <summary>
        /// In row-filter mode outside design mode, writes four hidden rule lists, for text, date,
        /// number and boolean, after the grid markup. Their ids are the grid's ClientID plus a
        /// fixed suffix.
        /// </summary>
        private void BehaviorEvents_AfterGridRender(object sender, RenderEventArgs e)
        {
            if (this.FilterType == FilteringType.RowFilter && !Grid.RunBot.DesignMode)
            {

                RenderStringRuleDropDown(e.Writer);
                RenderDateTimeRuleDropDown(e.Writer);
                RenderNumericRuleDropDown(e.Writer);
                RenderBooleanRuleDropDown(e.Writer);
            }

        }

        /// <summary>
        /// After the header XSL, applies the FilterTop Record template when the row is aligned to
        /// the top; RenderFilterRowBottomXsl is its counterpart for the footer.
        /// </summary>
        private void RenderFilterRowTopXsl(object sender, RenderingXslEventArgs e)
        {
            if (this.FilterType == FilteringType.RowFilter && this.Alignment == FilteringAlignment.Top)
            {
                e.Writer.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                e.Writer.WriteAttributeString("select", "Record");
                e.Writer.WriteAttributeString("mode", "FilterTop");
                e.Writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Handles the RequireSortableCollection
        /// </summary>
        private void BehaviorEvents_DataSourceAssigning(object sender, DataSourceEventArgs e)
        {
            // The grid decides whether a sortable collection is needed, consulting
            // RequireSortableCollectionValidator per column. ExcelStyleFilter also requires a
            // filterable collection, and a FilterType change makes the same request through
            // Grid.RequireFilterableCollection.
            e.RequireSortableCollection = this.Grid.IsSortableCollectionRequired(this.Grid.Columns, this.RequireSortableCollectionValidator);
            if (FilterType == FilteringType.ExcelStyleFilter)
                e.RequireFilterableCollection = true;
        }

        /// <summary>
        /// Accepts an unbound checkbox column whose header checkbox is active, and any column whose
        /// filtering isn't switched off; a column with no setting counts as enabled.
        /// </summary>
        internal bool RequireSortableCollectionValidator(ControlDataField field)
        {
            // The header checkbox test comes first, so such a column is accepted even when its
            // filtering is disabled.
            if (field is UnboundCheckBoxField && (field as UnboundCheckBoxField).HeaderCheckBoxMode != CheckBoxMode.Disabled)
            {
                return true;
            }

            string key = field.Key;
            ColumnFilteringSetting cfs = ColumnSettings[key];
            // Example: a column whose setting has Enabled=false, and which is not an unbound
            // checkbox with an active header checkbox, returns false.
            if (cfs == null || cfs.Enabled)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// With a bottom filter row, the grid's footer size row is cancelled; a top row leaves the
        /// footer size row alone.
        /// </summary>
        void BehaviorEvents_BeforeRenderingFooterSizeRow(object sender, CancelEventArgs e)
        {
            if (this.Alignment == FilteringAlignment.Bottom)
                e.Cancel = true;
        }

        #region Implementation of IBehavior

        public override string Name
        {
            get
            {
                return BehaviorName;
            }
        }

        /// <summary>
        /// The constructor sizes _roleInfos with this value and GetRoleInfo checks indexes against
        /// it, so it has to equal the base role count plus the 19 roles added here.
        /// </summary>
        protected override int GetRoleCount()
        {
            return 20;
        }

        public override ColumnSettingCollection CreateColumnSettings()
        {
            return new ColumnFilteringSettings(Grid);
        }

        /// <summary>
        /// An index outside 0 to 19 returns null instead of throwing.
        /// </summary>
        protected override RoleInfo GetRoleInfo(int index)
        {
            if (index < 0 || index >= GetRoleCount())
            {
                return null;
            }
            return this._roleInfos[index];
        }

        protected override int PropCount
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// Prepares the behavior for a request. It rewrites four role names and selectors for the
        /// user agent and attaches ColumnFilters to the grid. It subscribes to the grid behavior
        /// events and creates both filter-row placeholder records, placing the one that matches
        /// Alignment. Container grids with active filters are told to keep displaying empty
        /// islands.
        /// </summary>
        protected override void OnLoad()
        {
            base.OnLoad();

            // When IsIE6 is set, the role names gain the suffix IE6 and the selectors use a
            // descendant space instead of the child combinator.
            string ie6QualifierText = Grid.RunBot.UserAgent.IsIE6 ? "IE6" : string.Empty;
            // Example: for entry 14 the format gives TR.igg_<placeholder>FilterRowTop>TD normally,
            // and TR.igg_<placeholder>FilterRowTopIE6 TD when IsIE6 is set.
            string filCell = "TR.igg_" + StyleInfoCatalog.SelectorStyleSetNamePlaceHolder + "FilterRow{0}TD";

            // Entries 13, 14 and 15 are the cell roles for the plain, top and bottom rows. Entry 1
            // is the FilterRow role, which here receives the plain cell selector.
            this._roleInfos[13].RoleName = this._roleInfos[13].RoleName + ie6QualifierText;
            this._roleInfos[13].Selector = string.Format(filCell, Grid.RunBot.UserAgent.IsIE6 ? "IE6 " : ">");

            this._roleInfos[14].RoleName = this._roleInfos[14].RoleName + ie6QualifierText;
            this._roleInfos[14].Selector = string.Format(filCell, Grid.RunBot.UserAgent.IsIE6 ? "TopIE6 " : "Top>");

            this._roleInfos[15].RoleName = this._roleInfos[15].RoleName + ie6QualifierText;
            this._roleInfos[15].Selector = string.Format(filCell, Grid.RunBot.UserAgent.IsIE6 ? "BottomIE6 " : "Bottom>");

            this._roleInfos[1].RoleName = this._roleInfos[1].RoleName + ie6QualifierText;
            this._roleInfos[1].Selector = string.Format(filCell, Grid.RunBot.UserAgent.IsIE6 ? "IE6 " : ">");

            // Covers a ColumnFilters collection created before the behavior had a grid.
            if (this.ColumnFilters.Grid == null)
            {
                this.ColumnFilters.Grid = this.Grid;
            }


            // DataBinding and DataBound are attached only while their fields are null; OnUnload
            // detaches them but leaves the fields set.
            if (this._gridDataBinding == null)
            {
                this._gridDataBinding = new GridBehaviorEvents.DataBindingHandler(this.BehaviorEvents_DataBinding);
                this.Grid.BehaviorEvents.DataBinding += this._gridDataBinding;
            }
            if (this._gridDataBound == null)
            {
                this._gridDataBound = new GridBehaviorEvents.DataBoundHandler(this.BehaviorEvents_DataBound);
                this.Grid.BehaviorEvents.DataBound += this._gridDataBound;
            }
            // ClearDataSource and the render handlers below are detached before being attached
            // again, so repeated OnLoad calls leave one subscription each.
            if (_clearDataSource != null)
            {
                Grid.BehaviorEvents.ClearDataSource -= _clearDataSource;
            }
            Grid.BehaviorEvents.ClearDataSource += _clearDataSource = new GridBehaviorEvents.ClearDataSourceHandler(BehaviorEvents_ClearDataSource);

            if (this._gridBeforeFooterRender != null)
            {
                Grid.BehaviorEvents.BeforeFooterXslRender -= this._gridBeforeFooterRender;
            }
            this.Grid.BehaviorEvents.BeforeFooterXslRender += this._gridBeforeFooterRender = new GridBehaviorEvents.BeforeFooterXslRenderHandler(this.RenderFilterRowBottomXsl);

            if (this._gridAfterHeaderRender != null)
            {
                this.Grid.BehaviorEvents.AfterHeaderXslRender -= this._gridAfterHeaderRender;
            }
            this.Grid.BehaviorEvents.AfterHeaderXslRender += this._gridAfterHeaderRender = new GridBehaviorEvents.AfterHeaderXslRenderHandler(this.RenderFilterRowTopXsl);

            if (this._gridCreateCustomTemplates != null)
            {
                this.Grid.BehaviorEvents.CreateCustomTemplates -= this._gridCreateCustomTemplates;
            }
            this.Grid.BehaviorEvents.CreateCustomTemplates += this._gridCreateCustomTemplates = new GridBehaviorEvents.CreateCustomTemplateHandler(this.BehaviorEvents_CreateCustomTemplates);

            if (this._gridAfterRender != null)
            {
                this.Grid.BehaviorEvents.AfterGridRender -= this._gridAfterRender;
            }
            this.Grid.BehaviorEvents.AfterGridRender += this._gridAfterRender = new GridBehaviorEvents.AfterGridRenderHandler(this.BehaviorEvents_AfterGridRender);

            if (this._captionPostTextRenderedHandler != null)
            {
                this.Grid.BehaviorEvents.CaptionPostTextRendered -= this._captionPostTextRenderedHandler;
            }
            this.Grid.BehaviorEvents.CaptionPostTextRendered += this._captionPostTextRenderedHandler = new GridBehaviorEvents.CaptionPostTextRenderedHandler(this.BehaviorEvents_CaptionPostTextRendered);

            // These three handlers, and the footer-size-row handler below, attach only while their
            // fields are null. OnUnload sets these fields back to null, so the next OnLoad
            // subscribes them again.
            if (this._dataSourceAssigningHandler == null)
            {
                this._dataSourceAssigningHandler = new GridBehaviorEvents.DataSourceAssigningHandler(this.BehaviorEvents_DataSourceAssigning);
                this.Grid.BehaviorEvents.DataSourceAssigning += this._dataSourceAssigningHandler;
            }
            if (this._renderingContent == null)
            {
                this._renderingContent = new GridBehaviorEvents.RenderingContentHandler(this.BehaviorEvents_RenderingContent);
                this.Grid.BehaviorEvents.RenderingContent += this._renderingContent;
            }

            if (this._beforeRenderingFooterSizeRow == null)
            {
                this._beforeRenderingFooterSizeRow = new GridBehaviorEvents.BeforeRenderingFooterSizeRowHandler(this.BehaviorEvents_BeforeRenderingFooterSizeRow);
                this.Grid.BehaviorEvents.BeforeRenderingFooterSizeRow += this._beforeRenderingFooterSizeRow;
            }

            // create the fake record if needed and add it to the header or the footer.
            if (this._filterRowTop == null)
            {
                // Both records exist whatever the Alignment, so the Alignment setter and PreRender
                // can move or restore them without creating new ones.
                this._filterRowTop = this.Grid.Records.CreateRecord() as GridRecord;
                _filterRowTop.XmlAttributes["rowType"] = "filterRow";
                if (Alignment == FilteringAlignment.Top)
                    this.Grid.HeaderXml.Add(this._filterRowTop);
            }
            if (this._filterRowBottom == null)
            {
                // The bottom record goes to index 0 of FooterXml, ahead of other footer content.
                this._filterRowBottom = this.Grid.Records.CreateRecord() as GridRecord;
                _filterRowBottom.XmlAttributes["rowType"] = "filterRow";
                // add it to the header or the footer
                if (Alignment == FilteringAlignment.Bottom)
                    this.Grid.FooterXml.Insert(0, this._filterRowBottom);
            }
            // Set only when filtering is enabled and filters already exist.
            if (this.Grid is ContainerGrid && Enabled && _columnFilters != null && _columnFilters.Count > 0)
            {
                ((ContainerGrid)Grid).ForceEmptyRowIslandDisplay= true;
            }
        }

        /// <summary>
        /// When the grid's data source is cleared, all filters, checkbox filters and column
        /// settings are dropped. InternalApplyFilter then finds no conditions and sets
        /// FilterExpression to an empty string.
        /// </summary>
        private void BehaviorEvents_ClearDataSource(object sender, EventArgs e)
        {
            this.ColumnFilters.Clear();
            this.UniqueValuesColumnFilters.Clear();
            this.ColumnSettings.Clear();
            InternalApplyFilter();
        }

        /// <summary>
        /// Outside row-filter mode, marks the header captions of filterable columns so that the
        /// caption XSL from BehaviorEvents_CaptionPostTextRendered renders a filter button. Nothing
        /// is marked while the grid is in an error state.
        /// </summary>
        private void BehaviorEvents_RenderingContent(object sender)
        {
            if (FilterType == FilteringType.RowFilter) return;
            if (!Grid.IsError)
            {
                // With a multi-row header layout every layout row is walked, group fields are
                // skipped, and the method returns without touching the flat Fields.
                if (Grid.HasHeaderLayout)
                {
                    for (int i = 0; i < Grid.HeaderLayout.Count;i++ )
                    {
                        foreach (GridField column in Grid.HeaderLayout[i])
                        {
                            if (!(column is GroupField))
                                AddHeaderImgToCaption(column);
                        }
                    }
                    return;
                }
                else if (Grid.Fields != null)
                {
                    // Without a header layout, each field of Grid.Fields is marked.
                    foreach (GridField column in Grid.Fields)
                    {
                        AddHeaderImgToCaption(column);
                    }
                }
            }
        }

        /// <summary>
        /// Marks one caption: filBtnId gives the button's span a RunBot marker, and filBtnFiltered
        /// selects the filtered button. A column without a setting counts as enabled.
        /// </summary>
        private void AddHeaderImgToCaption(GridField column)
        {
            ColumnFilteringSetting columnSetting = ColumnSettings[column.Key];
            if (columnSetting == null)
                columnSetting = new ColumnFilteringSetting();

            // Disabled columns and columns of ByteArrayDataType get no button.
            if (columnSetting.Enabled && (int)column.GetDataType() != ByteArrayDataType)
            {
                column.HeaderCaption.XmlAttributes["filBtnId"] = this.ControlRunBot.GetXAttributeValue("mkr", "filBtn");
                // Only checkbox filters set the filtered look; a column filtered through
                // ColumnFilters still shows the plain button.
                if (this.UniqueValuesColumnFilters.Contains(column.Key))
                    column.HeaderCaption.XmlAttributes["filBtnFiltered"] = "true";
            }
        }
        /// <summary>
        /// Detaches every handler that OnLoad attached and clears four of the stored delegates. It
        /// then removes both placeholder records from the header and footer; PreRender puts the one
        /// matching Alignment back if the behavior renders again.
        /// </summary>
        protected override void OnUnload()
        {
            base.OnUnload();
            if (this._gridDataBinding != null)
            {
                this.Grid.BehaviorEvents.DataBinding -= this._gridDataBinding;
            }
            if (this._gridDataBound != null)
            {
                this.Grid.BehaviorEvents.DataBound -= this._gridDataBound;
            }
            if (_clearDataSource != null)
            {
                Grid.BehaviorEvents.ClearDataSource -= _clearDataSource;
            }
            if (this._gridBeforeFooterRender != null)
            {
                this.Grid.BehaviorEvents.BeforeFooterXslRender -= this._gridBeforeFooterRender;
            }
            if (this._gridAfterHeaderRender != null)
            {
                this.Grid.BehaviorEvents.AfterHeaderXslRender -= this._gridAfterHeaderRender;
            }
            if (this._gridCreateCustomTemplates != null)
            {
                this.Grid.BehaviorEvents.CreateCustomTemplates -= this._gridCreateCustomTemplates;
            }
            if (this._gridAfterRender != null)
            {
                this.Grid.BehaviorEvents.AfterGridRender -= this._gridAfterRender;
            }
            if (this._dataSourceAssigningHandler != null)
            {
                this.Grid.BehaviorEvents.DataSourceAssigning -= this._dataSourceAssigningHandler;
                this._dataSourceAssigningHandler = null;
            }
            if (this._captionPostTextRenderedHandler != null)
            {
                this.Grid.BehaviorEvents.CaptionPostTextRendered -= this._captionPostTextRenderedHandler;
                this._captionPostTextRenderedHandler = null;
            }
            if (this._renderingContent != null)
            {
                this.Grid.BehaviorEvents.RenderingContent -= this._renderingContent;
                this._renderingContent = null;
            }

            if (this._beforeRenderingFooterSizeRow != null)
            {
                this.Grid.BehaviorEvents.BeforeRenderingFooterSizeRow -= this._beforeRenderingFooterSizeRow;
                this._beforeRenderingFooterSizeRow = null;
            }
            // Both removals run whichever Alignment is in effect, since only one record is ever
            // present.
            if (this.Grid != null)
            {
                this.Grid.HeaderXml.Remove(this._filterRowTop);
                this.Grid.FooterXml.Remove(this._filterRowBottom);
            }
        }
        /// <summary>
        /// Any callback created for this behavior asks the grid for a full asynchronous render.
        /// </summary>
        protected override void OnCallbackCreated(CallbackObject callbackObject)
        {
            base.OnCallbackCreated(callbackObject);
            this.Grid.RequestFullAsyncRender();
        }

        /// <summary>
        /// Dispatches requests by action type. ApplyFilter and AddColumnFilter merge client filter
        /// data into the collections and run ApplyFilter. CheckBoxColFilter adds and deletes
        /// checkbox filters, and RemoveColumnFilter and ClearColumnFilters edit ColumnFilters only.
        /// Each known action ends with ApplyFilter, and an unknown action type does nothing.
        /// </summary>
        protected override void OnAction(string actionType, object id, object value, object tag)
        {
            if (actionType == "ApplyFilter")
            {
                // With no value, ApplyFilter simply re-applies the filters already held.
                if (value != null)
                {
                    AddOneOrMoreFilters(value);
                }
                ApplyFilter();
                return;
            }

            if (actionType == "AddColumnFilter")
            {
                AddOneOrMoreFilters(value);

                ApplyFilter();
                return;
            }

            if (actionType == "CheckBoxColFilter")
            {
                Dictionary<string, object> checkFilters = value as Dictionary<string, object>;
                // Only a dictionary with exactly two entries, 'add' and 'delete', is processed;
                // anything else skips straight to ApplyFilter. Additions run before deletions.
                if (checkFilters != null && checkFilters.Count == 2)
                {
                    AddOneOrMoreCheckboxFilters(checkFilters["add"]);
                    RemoveOneOrMoreCheckboxFilters(checkFilters["delete"]);
                }

                ApplyFilter();
                return;
            }

            if (actionType == "RemoveColumnFilter")
            {
                string key = value as string;

                // Only ColumnFilters is touched, so checkbox filters on the same column stay in
                // effect.
                this.ColumnFilters.Remove(this.ColumnFilters.GetFilter(key));
                ApplyFilter();
                return;
            }
            if (actionType == "ClearColumnFilters")
            {
                // Clears ColumnFilters only; checkbox filters and their column flags remain.
                this.ColumnFilters.Clear();
                ApplyFilter();
                return;
            }
        }

        /// <summary>
        /// Accepts one dictionary or an array of them, each holding columnKey, val and, for dates,
        /// dVal. Each entry is converted by the column's stored type and handed to the matching
        /// Delete method, which removes one checkbox filter. Deletion dictionaries use the key
        /// columnKey, while additions use _columnKey.
        /// </summary>
        private void RemoveOneOrMoreCheckboxFilters(object value)
        {
            if (value == null)
                return;
            // A single dictionary is wrapped into a one-element array so that both shapes share
            // the loop.
            object[] list = value as object[];
            if (value as object[] == null)
                list = new object[] { value };

            foreach (object oValue in list)
            {
                Dictionary<string, object> filterData = oValue as Dictionary<string, object>;

                // Columns without any checkbox filter are skipped, since there is nothing to
                // delete and no stored type to parse by.
                string columnKey = filterData["columnKey"] as string;
                if (UniqueValuesColumnFilters.Contains(columnKey) == false)
                    continue;

                // The type comes from the first checkbox filter found for the key, and every
                // filter of a column shares it.
                string columnType = UniqueValuesColumnFilters[columnKey].ColumnType;
                // An entry is processed when val is null or non-empty, or for any string column.
                // An empty val is therefore ignored for number, date and boolean columns but
                // matched literally for strings.
                if (filterData["val"] == null || !string.IsNullOrEmpty(filterData["val"].ToString()) || columnType == "string")
                {
                    switch (columnType)
                    {
                        case "number":
                            // This parses with the invariant culture, as checkbox values are
                            // added with the invariant culture in
                            // UpdateColumnFilterConditionFromClientData. A mismatch between the
                            // two would mean the delete finds no matching filter.
                            double? value2 = filterData["val"] == null ? (double?)null : double.Parse(filterData["val"].ToString(),
                                          System.Globalization.NumberStyles.Any,
                                          System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            DeleteNumericColumnFilter(columnKey, value2);
                            break;
                        case "date":
                            // Dates are taken from dVal, not val, and converted with the grid's
                            // client-to-server date conversion; a null dVal means the null entry.
                            DateTime? value1 = filterData["dVal"] == null ? (DateTime?)null : Grid.ConvertClientStringToServerDate(filterData["dVal"].ToString());
                            DeleteDateColumnFilter(columnKey, value1);
                            break;
                        case "boolean":
                            DeleteBoolColumnFilter(columnKey, (string)filterData["val"]);
                            break;
                        case "string":
                            DeleteTextColumnFilter(columnKey, (string)filterData["val"]);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the first checkbox filter on the column that matches. A null value matches the
        /// filter whose rule is IsNotNull. A given value must equal the stored value of a filter
        /// whose rule is anything but IsNotNull. Only one filter is removed per call, and the break
        /// ends the loop right after the collection changes.
        /// </summary>
        private void DeleteNumericColumnFilter(string columnKey, double? value)
        {
            foreach (ColumnFilter filter in UniqueValuesColumnFilters)
            {
                if (filter.ColumnKey != columnKey)
                    continue;
                // Comparing a double with a double? uses lifted equality, which is false against
                // null, so a null value can only match through the IsNotNull rule. Example: a
                // value of 3 removes the first filter storing 3 under a rule other than IsNotNull.
                if (value.HasValue == false && ((RuleNumberNode)filter.Condition).Rule == NumericFilterRules.IsNotNull
                    || (((RuleNumberNode)filter.Condition).Value == value && ((RuleNumberNode)filter.Condition).Rule != NumericFilterRules.IsNotNull))
                {
                    UniqueValuesColumnFilters.Remove(filter);
                    break;
                }
            }
        }

        /// <summary>
        /// Same scheme as the numeric delete for text: a null value matches the IsNotNull filter,
        /// and a given value matches by string equality, which is ordinal and case-sensitive.
        /// </summary>
        private void DeleteTextColumnFilter(string columnKey, string value)
        {
            foreach (ColumnFilter filter in UniqueValuesColumnFilters)
            {
                if (filter.ColumnKey != columnKey)
                    continue;
                // Because && binds tighter than ||, the second test applies on its own. A null
                // value therefore also matches a filter whose stored Value is null, whatever its
                // rule.
                if (value == null && ((RuleTextNode)filter.Condition).Rule == TextFilterRules.IsNotNull || ((RuleTextNode)filter.Condition).Value == value)
                {
                    UniqueValuesColumnFilters.Remove(filter);
                    break;
                }
            }
        }

        /// <summary>
        /// Same scheme for dates. The lifted DateTime comparison is false against null, so a null
        /// value matches only through the IsNotNull rule.
        /// </summary>
        private void DeleteDateColumnFilter(string columnKey, DateTime? value)
        {
            foreach (ColumnFilter filter in UniqueValuesColumnFilters)
            {
                if (filter.ColumnKey != columnKey)
                    continue;
                if (value.HasValue == false && ((RuleDateNode)filter.Condition).Rule == DateTimeFilterRules.IsNotNull || ((RuleDateNode)filter.Condition).Value == value)
                {
                    UniqueValuesColumnFilters.Remove(filter);
                    break;
                }
            }
        }

        /// <summary>
        /// Maps the checkbox value to the rule stored for it, 'true' to IsNotTrue, 'false' to
        /// IsNotFalse and null to IsNotNull, then removes the first filter on the column with that
        /// rule. Any other string, including other casings, keeps All.
        /// </summary>
        private void DeleteBoolColumnFilter(string columnKey, string value)
        {
            BooleanFilterRules rule = BooleanFilterRules.All;
            if (value != null)
            {
                if (value == "true")
                    rule = BooleanFilterRules.IsNotTrue;
                if (value == "false")
                    rule = BooleanFilterRules.IsNotFalse;
            }
            else
            {
                rule = BooleanFilterRules.IsNotNull;
            }

            // Example: a delete with val 'false' removes the column's IsNotFalse filter, if it has
            // one.
            foreach (ColumnFilter filter in UniqueValuesColumnFilters)
            {
                if (filter.ColumnKey == columnKey && ((RuleBoolNode)filter.Condition).Rule == rule)
                {
                    UniqueValuesColumnFilters.Remove(filter);
                    break;
                }
            }
        }

        /// <summary>
        /// For each entry, flags the column for checkbox filtering, creates a new filter in
        /// UniqueValuesColumnFilters and fills in its condition. A new filter is created every
        /// time, so a column can end up holding several.
        /// </summary>
        private void AddOneOrMoreCheckboxFilters(object value)
        {
            if (value == null)
                return;
            object[] list = value as object[];
            if (value as object[] == null)
                list = new object[] { value };

            foreach (object oValue in list)
            {
                Dictionary<string, object> filterData = oValue as Dictionary<string, object>;

                string columnKey = filterData["_columnKey"] as string;

                // The flag has to be set before CreateColumnFilterFromClientData and
                // UpdateColumnFilterConditionFromClientData run, because both use it to pick
                // UniqueValuesColumnFilters; the other order would put the filter into
                // ColumnFilters.
                if (useUniqueValueFilter == null)
                    useUniqueValueFilter = new Dictionary<string, bool>();

                if (!useUniqueValueFilter.ContainsKey(columnKey))
                    useUniqueValueFilter.Add(columnKey, true);
                else
                    useUniqueValueFilter[columnKey] = true;

                // The returned index points into UniqueValuesColumnFilters and is only meaningful
                // there.
                int columnFilterIndex = CreateColumnFilterFromClientData(filterData);
                AddedColumnFilterKeys.Add(columnKey);

                UpdateColumnFilterConditionFromClientData(filterData, columnFilterIndex);
            }
        }

        /// <summary>
        /// Merges client filters into ColumnFilters: an existing filter for the column is updated
        /// in place, otherwise a new one is created and its key recorded for the client. The value
        /// may be a single dictionary or an array of them.
        /// </summary>
        private void AddOneOrMoreFilters(object value)
        {
            object[] list = value as object[];
            if (value as object[] == null)
                list = new object[] { value };

            foreach (object oValue in list)
            {
                Dictionary<string, object> filterData = oValue as Dictionary<string, object>;

                string columnKey = filterData["_columnKey"] as string;

                int columnFilterIndex;
                // The lookup by column key keeps one filter per column in ColumnFilters, in
                // contrast to the checkbox path.
                if (this.ColumnFilters.Contains(columnKey))
                {
                    columnFilterIndex = this.ColumnFilters.IndexOf(this.ColumnFilters.GetFilter(columnKey));
                }
                else
                {
                    columnFilterIndex = CreateColumnFilterFromClientData(filterData);
                    AddedColumnFilterKeys.Add(columnKey);
                }
                UpdateColumnFilterConditionFromClientData(filterData, columnFilterIndex);
            }
        }

        

        #region Client-server serialization

        /// <summary>
        /// Writes the client-only properties the filtering script reads, under short names. These
        /// cover counts, flags, CSS classes, animation settings and row counts. Outside row-filter
        /// mode it adds rule labels and values, and in checkbox mode also checkbox images, texts
        /// and the per-column unique values. The base properties are written last.
        /// </summary>
        protected override void SaveClientProperties()
        {

            // 'cfc' equals the number of ColumnFilter objects that SaveClientObjects appends.
            WriteClientOnlyProperty("cfc", this.ColumnFilters.Count);
            WriteClientOnlyProperty("fa", this.Filtered);
            WriteClientOnlyProperty("fra", this.Alignment);
            WriteClientOnlyProperty("fuvc", this.UniqueValueCasing);
            WriteClientOnlyProperty("fnvs", this.NullValueText);

            // 'ack' lists the keys added during this request as a JSON array, and is written only
            // when an add path created the list.
            if (_addedColumnFilterKeys != null)
            {
                WriteClientOnlyProperty("ack", BaseGrid.JavaScriptSerializer.Serialize(AddedColumnFilterKeys));
            }

            // The drop-down classes combine each custom class with its role (4, 6, 9, 5 and 11).
            WriteClientOnlyProperty("frdd", ResolveCssClass(FilterRuleDropDownCssClass, 4));
            WriteClientOnlyProperty("frddsic", ResolveCssClass(FilterRuleDropDownSelectedItemCssClass, 6));
            WriteClientOnlyProperty("frddhic", ResolveCssClass(FilterRuleDropDownHoverItemCssClass, 9));
            WriteClientOnlyProperty("frddic", ResolveCssClass(FilterRuleDropDownItemCssClass, 5));
            WriteClientOnlyProperty("frsic", ResolveCssClass(FilterRowSelectorImageCssClass, 11));

            WriteClientOnlyProperty("fae", this.AnimationEnabled);
            WriteClientOnlyProperty("fat", this.AnimationType);
            WriteClientOnlyProperty("fad", this.AnimationDurationMs);

            // DateTime.MinValue in the same tilde format that PreRender uses for ids; PreRender
            // treats that value as no date.
            DateTime dt = DateTime.MinValue;
            WriteClientOnlyProperty("fdefdate", BaseGrid.JavaScriptSerializer.Serialize(String.Format("{0}~{1}~{2}~{3}~{4}~{5}~{6}", (dt.Year.ToString()), (dt.Month.ToString()), (dt.Day.ToString()), (dt.Hour.ToString()), (dt.Minute.ToString()), (dt.Second.ToString()), (dt.Millisecond.ToString()))));
            // Container grids report their total row count instead of the rows currently present,
            // except in design mode, where the current row count is used.
            int topCount = this.Grid.Rows.Count; 
            int totalCount = this.Grid is ContainerGrid && (this.Grid.RunBot == null || this.Grid.RunBot.DesignMode == false) ? ((ContainerGrid)this.Grid).TotalRowCount : topCount;

            WriteClientOnlyProperty("ftrowcnt", totalCount);

            WriteClientOnlyProperty("ftrowcnt", totalCount);

            // Default images and alt text are sent only for client rendering, resolved through the
            // style bot.
            if (this.Grid.EnableClientRendering)
            {
                ColumnFilteringSetting defaultSetting = new ColumnFilteringSetting(Grid);
                WriteClientOnlyProperty("defAftImg", this.Grid.RunBot.StyleBot.ResolveImageUrl(defaultSetting.AfterFilterAppliedImageUrl));
                WriteClientOnlyProperty("defBefImg", this.Grid.RunBot.StyleBot.ResolveImageUrl(defaultSetting.BeforeFilterAppliedImageUrl));
                WriteClientOnlyProperty("defBefAlt", defaultSetting.BeforeFilterAppliedAltText);
            }
            WriteClientOnlyProperty("fcs", this.CaseSensitive);
            WriteClientOnlyProperty("filType", this.FilterType);
            if (FilterType != FilteringType.RowFilter)
            {
                WriteClientOnlyProperty("hicon", this.Grid.RunBot.StyleBot.ResolveImageUrl("igg_FilterDD.gif"));
                WriteClientOnlyProperty("okTxt", SR.GetString("WDG_Filtering_OkText"));
                WriteClientOnlyProperty("cnTxt", SR.GetString("WDG_Filtering_CancelText"));

                // Rule labels and numeric values go out as two parallel semicolon-separated
                // strings in enum order. values is tested for the first item because it is
                // non-empty after the first pass. Example: members with values 0 and 1 give values
                // '0;1' and two labels separated by ';'.
                string names = "";
                string values = "";
                foreach (NumericFilterRules val in Enum.GetValues(typeof(NumericFilterRules)))
                {
                    if (!string.IsNullOrEmpty(values))
                    {
                        values += ";";
                        names += ";";
                    }
                    values += ((int)val).ToString();
                    names += GetCultureInvarianteRuleString(typeof(NumericFilterRules), (int)val);
                }
                this.WriteClientOnlyProperty("numRulesTxt", names);
                this.WriteClientOnlyProperty("numRulesVals", values);

                names = "";
                values = "";
                foreach (TextFilterRules val in Enum.GetValues(typeof(TextFilterRules)))
                {
                    if (!string.IsNullOrEmpty(values))
                    {
                        values += ";";
                        names += ";";
                    }
                    values += ((int)val).ToString();
                    names += GetCultureInvarianteRuleString(typeof(TextFilterRules), (int)val);
                }
                this.WriteClientOnlyProperty("strRulesTxt", names);
                this.WriteClientOnlyProperty("strRulesVals", values);

                names = "";
                values = "";
                foreach (DateTimeFilterRules val in Enum.GetValues(typeof(DateTimeFilterRules)))
                {
                    if (!string.IsNullOrEmpty(values))
                    {
                        values += ";";
                        names += ";";
                    }
                    values += ((int)val).ToString();
                    names += GetCultureInvarianteRuleString(typeof(DateTimeFilterRules), (int)val);
                }
                this.WriteClientOnlyProperty("dateRulesTxt", names);
                this.WriteClientOnlyProperty("dateRulesVals", values);

                names = "";
                values = "";
                foreach (BooleanFilterRules val in Enum.GetValues(typeof(BooleanFilterRules)))
                {
                    // IsNotFalse and IsNotTrue are left out of the boolean list, matching the
                    // boolean rule drop-down; they are used internally for checkbox deletions.
                    if (val != BooleanFilterRules.IsNotFalse && val != BooleanFilterRules.IsNotTrue)
                    {
                        if (!string.IsNullOrEmpty(values))
                        {
                            values += ";";
                            names += ";";
                        }
                        values += ((int)val).ToString();
                        names += GetCultureInvarianteRuleString(typeof(BooleanFilterRules), (int)val);
                    }
                }
                this.WriteClientOnlyProperty("boolRulesTxt", names);
                this.WriteClientOnlyProperty("boolRulesVals", values);

                // Checkbox mode adds the checkbox filter count, checkbox images and texts, list
                // classes (roles 18 and 19), and each filterable column's unique values.
                if (FilterType == FilteringType.ExcelStyleFilter)
                {
                    WriteClientOnlyProperty("uncfc", this.UniqueValuesColumnFilters.Count);

                    GridCheckBox gridCheckbox = new GridCheckBox(this.Grid.RunBot);
                    WriteClientOnlyProperty("chbxck", gridCheckbox.GetRenderImageUrl(CheckBoxState.Checked));
                    WriteClientOnlyProperty("chbxuk", gridCheckbox.GetRenderImageUrl(CheckBoxState.Unchecked));
                    WriteClientOnlyProperty("chbxpl", gridCheckbox.GetRenderImageUrl(CheckBoxState.Partial));
                    WriteClientOnlyProperty("chbxckAlt", SR.GetString("WDG_Filtering_Selected"));
                    WriteClientOnlyProperty("chbxukAlt", SR.GetString("WDG_Filtering_Unselected"));
                    WriteClientOnlyProperty("chbxplAlt", SR.GetString("WDG_Filtering_PartiallySelected"));
                    WriteClientOnlyProperty("lstCss", ResolveCssClass(FilterRuleDropDownListCssClass, 18));
                    WriteClientOnlyProperty("lstCssI", ResolveCssClass(FilterRuleDropDownItemCssClass, 19));
                    WriteClientOnlyProperty("allChck", SR.GetString("WDG_Filtering_AllTxt"));

                    // The unique values come from the data adapter, which is asked to ensure them
                    // when its records are a FilterableRecordsCollection. When the adapter has
                    // none, the view-state copy in UniqueDataValues is used.
                    Dictionary<string, List<object>> uniqueDataValues = null; 
                    if (Grid.GetDataView() != null && Grid.GetDataView().DataAdapter != null)
                    {
                        if (Grid.GetDataView().DataAdapter.Records != null &&
                            Grid.GetDataView().DataAdapter.Records is FilterableRecordsCollection)
                        {
                            ((FilterableRecordsCollection)Grid.GetDataView().DataAdapter.Records).EnsureUniqueDataValues(Grid.HasUnboundValues);
                        }
                        if (Grid.GetDataView().DataAdapter.UniqueDataValues != null)
                        {
                            uniqueDataValues = Grid.GetDataView().DataAdapter.UniqueDataValues;
                        }
                        else
                        {
                            uniqueDataValues = UniqueDataValues;
                        }
                    }
                    // A PopulateUniqueFilterValues handler overrides every other source. With
                    // custom binding and no handler the request stops with an exception, since the
                    // adapter can't supply values then.
                    if (HasPopulateUniqueFilterValuesHandled)
                    {
                        uniqueDataValues = 
                            ((PopulateUniqueFilterValuesHandler)Grid.GridEvents[WebDataGrid.EventPopulateUniqueFilterValuesID])(this.Grid);
                    }
                    else if (Grid.CustomBinding)
                        throw new Exception(SR.GetString("WDG_FB_PopulateUniqueFilterValuesNotHandled"));

                    JsTypeResolver resolver = new JsTypeResolver();

                    // With no values from any source, no vals_ properties are written.
                    if (uniqueDataValues != null)
                    {
                        EditorProviderCollection providers = null;
                        if (Grid is ContainerGrid)
                            providers = ((ContainerGrid)Grid).MainGrid.EditorProviders;
                        else
                            providers = Grid.EditorProviders;

                        for (int i = 0; i < Grid.Fields.Count; i++)
                        {
                            EditorProviderBase provider = null;
                            ControlDataField dataField = this.Grid.Fields[i];

                            // Byte-array fields are skipped by type name, in both casings of the
                            // name.
                            if (dataField.Type.FullName.Contains("System.byte[]") || dataField.Type.FullName.Contains("System.Byte[]"))
                                continue;

                            string typeId = resolver.ResolveTypeId(dataField.Type);

                            string key = dataField.Key, fieldName = dataField.Key;

                            // A missing setting is replaced by a fresh grid default, and template
                            // fields count as disabled, so they send no values.
                            ColumnFilteringSetting colFilter = ColumnSettings.GetFilterSettings(key);
                            if (colFilter == null)
                                colFilter = new ColumnFilteringSetting(Grid);
                            if (Grid.Fields[i] is TemplateDataField)
                                colFilter.Enabled = false;

                            if (colFilter.Enabled)
                            {
                                // Exact type checks: for these three field types the dictionary is
                                // searched by the data field name, while other field types,
                                // subclasses included, use Key. The property name stays vals_ plus
                                // Key in either case.
                                if (dataField.GetType() == typeof(BoundDataField))
                                    fieldName = ((BoundDataField)dataField).DataFieldName;
                                else if (dataField.GetType() == typeof(AutoGeneratedDataField))
                                    fieldName = ((AutoGeneratedDataField)dataField).DataFieldName;
                                else if (dataField.GetType() == typeof(BoundCheckBoxField))
                                    fieldName = ((BoundCheckBoxField)dataField).DataFieldName;
                                if (uniqueDataValues.ContainsKey(fieldName))
                                {
                                    List<object> fieldValues = uniqueDataValues[fieldName];
                                    // The list is sorted in place, so the source dictionary's list
                                    // is reordered as well.
                                    fieldValues.Sort();
                                    // Dates become tilde strings and null or DBNull becomes an
                                    // empty string. Values that are neither null nor DateTime are
                                    // dropped, so the list can get shorter.
                                    if (typeId == "date")
                                    {
                                        List<object> serializableValues = new List<object>(fieldValues.Count);
                                        for (int j = 0; j < fieldValues.Count; j++)
                                        {
                                            if (fieldValues[j] == DBNull.Value || fieldValues[j] == null)
                                                serializableValues.Add(String.Empty);
                                            else if (fieldValues[j] is DateTime)
                                            {
                                                DateTime date = (DateTime)fieldValues[j];
                                                serializableValues.Add(
                                                    String.Format("{0}~{1}~{2}~{3}~{4}~{5}~{6}", (date.Year.ToString()),
                                                    (date.Month.ToString()), (date.Day.ToString()), (date.Hour.ToString()), (date.Minute.ToString()), (date.Second.ToString()), (date.Millisecond.ToString())));
                                            }
                                        }
                                        fieldValues = serializableValues;
                                    }
                                    // When the column names an editor provider that can render the
                                    // column's type, each value's rendered text is sent as
                                    // vals_txt_ plus the key, alongside the raw values.
                                    if (!string.IsNullOrEmpty(colFilter.EditorID))
                                    {
                                        if ((provider = providers[colFilter.EditorID]) != null)
                                        {
                                            List<string> textValues = new List<string>();

                                            ISupportEmbeddableEditors embeddableEditorProvider = provider as ISupportEmbeddableEditors;
                                            if (embeddableEditorProvider.CanRenderType(dataField.Type))
                                            {
                                                for (int k = 0; k < fieldValues.Count; k++)
                                                {
                                                    textValues.Add(embeddableEditorProvider.RenderValue(fieldValues[k]));
                                                }
                                                WriteClientOnlyProperty("vals_txt_" + key, textValues);
                                            }
                                        }
                                    }
                                    // The raw or converted values are always sent as vals_ plus
                                    // the key, whether or not text was rendered.
                                    WriteClientOnlyProperty("vals_" + key, fieldValues);
                                }
                            }
                        }
                    }
                }
            }

            base.SaveClientProperties();
        }

        /// <summary>
        /// Appends client objects in a fixed order that LoadClientObjects mirrors: every
        /// ColumnFilter, then in checkbox mode every checkbox filter, then outside row-filter mode
        /// the two header buttons.
        /// </summary>
        protected override void SaveClientObjects(ArrayList propertyObjectList)
        {
            base.SaveClientObjects(propertyObjectList);
            var resolver = new JsTypeResolver();
            foreach (ColumnFilter cf in this.ColumnFilters)
            {
                // A filter without ColumnType gets it resolved from its field first; a filter
                // whose key matches no field is sent without one.
                if (string.IsNullOrEmpty(cf.ColumnType))
                {
                    var col = this.Grid.Fields.FromKey(cf.ColumnKey);
                    if (col != null)
                    {
                        var typeId = resolver.ResolveTypeId(col.Type);
                        cf.ColumnType = typeId;
                    }
                }
                propertyObjectList.Add(cf);
            }

            // The header buttons are appended even in modes other than ExcelStyleFilter, as long
            // as the mode isn't RowFilter.
            if (FilterType != FilteringType.RowFilter)
            {
                if (FilterType == FilteringType.ExcelStyleFilter)
                {
                    foreach (ColumnFilter cf in this.UniqueValuesColumnFilters)
                    {
                        if (string.IsNullOrEmpty(cf.ColumnType))
                        {
                            var col = this.Grid.Fields.FromKey(cf.ColumnKey);
                            if (col != null)
                            {
                                var typeId = resolver.ResolveTypeId(col.Type);
                                cf.ColumnType = typeId;
                            }
                        }
                        propertyObjectList.Add(cf);
                    }
                }
                // The unfiltered button comes before the filtered one; LoadClientObjects only
                // counts these two slots.
                propertyObjectList.Add(FilterHeaderButton);
                propertyObjectList.Add(FilteredHeaderButton);
            }
        }

        /// <summary>
        /// Loads the transaction lists of ColumnFilters and, in checkbox mode, of the checkbox
        /// filters, each with false as the argument.
        /// </summary>
        protected override void LoadClientObjectsTransactionList()
        {
            base.LoadClientObjectsTransactionList();
            foreach (ColumnFilter cc in ColumnFilters)
            {
                ((IClientState)cc).LoadTransationList(false);
            }

            if (FilterType == FilteringType.ExcelStyleFilter)
            {
                foreach (ColumnFilter cc in UniqueValuesColumnFilters)
                {
                    ((IClientState)cc).LoadTransationList(false);
                }
            }
        }

        /// <summary>
        /// Reads objects in the order SaveClientObjects wrote them, starting where the base
        /// stopped, and returns the next unread index. The counts come from the server-side
        /// collections as they stand; entries beyond the end of the array are skipped but still
        /// counted. Example: base returns 3, with two ColumnFilters and one checkbox filter in
        /// ExcelStyleFilter mode. Filters load from 3 and 4, the checkbox filter from 5, and 8 is
        /// returned.
        /// </summary>
        protected override int LoadClientObjects(object[] objects)
        {
            int next = base.LoadClientObjects(objects);
            for (int i = 0; i < this.ColumnFilters.Count; i++)
            {
                // Each entry is expected to be an object array; anything else reaches
                // LoadClientState as null.
                if (next + i < objects.Length)
                    ((IClientState)this.ColumnFilters[i]).LoadClientState(objects[next + i] as object[]);
            }
            // Advances by the full count even when the array was shorter, so the return value
            // matches the writing side.
            next += this.ColumnFilters.Count;

            if (FilterType != FilteringType.RowFilter)
            {
                if (FilterType == FilteringType.ExcelStyleFilter)
                {
                    for (int i = 0; i < this.UniqueValuesColumnFilters.Count; i++)
                    {
                        if (next + i < objects.Length)
                            ((IClientState)this.UniqueValuesColumnFilters[i]).LoadClientState(objects[next + i] as object[]);
                    }
                    next += this.UniqueValuesColumnFilters.Count;
                }
                // The two header-button slots are skipped without being loaded.
                next += 2;
            }

            return next;
        }

        /// <summary>
        /// data[0] maps column keys to arrays of client properties.
        /// </summary>
        protected override void LoadClientCollections(object[] data)
        {
            foreach (KeyValuePair<string, object> kvp in data[0] as Dictionary<string, object>)
            {
                ColumnFilteringSetting cfs = this.ColumnSettings[kvp.Key];
                // A key with no setting gets a new ColumnFilteringSetting, which is added to the
                // collection before its properties load, so client-side settings for unknown
                // columns are kept.
                if (cfs == null)
                {
                    cfs = new ColumnFilteringSetting();
                    cfs.ColumnKey = kvp.Key;
                    this.ColumnSettings.Add(cfs);
                }
                if (cfs != null)
                {
                    ((IClientState)cfs).LoadClientProperties(kvp.Value as object[]);
                }
            }
        }

        /// <summary>
        /// Registers the animation and drop-down scripts shared by the controls, then the grid's
        /// filtering script, after the base scripts.
        /// </summary>
        protected override void RegisterScripts(List<ScriptReference> scriptReferences)
        {
            base.RegisterScripts(scriptReferences);
            scriptReferences.Add(this.ControlRunBot.ResolveScriptReference("Infragistics.Web.UI.SharedScripts", "Infragistics.Web.UI.SharedScripts_obf", "igAnimation.js"));
            scriptReferences.Add(this.ControlRunBot.ResolveScriptReference("Infragistics.Web.UI.SharedScripts", "Infragistics.Web.UI.SharedScripts_obf", "igDropDown.js"));
            scriptReferences.Add(this.ControlRunBot.ResolveScriptReference("Infragistics.Web.UI.GridControls.WebDataGrid.js", "Infragistics.Web.UI.GridControls.WebDataGrid.js_obf", "igWebDataGridFiltering.js"));

        }
        #endregion

        #region View State.
        /// <summary>
        /// Writes an eight-slot ArrayList that LoadViewState reads back by index, so the order is a
        /// contract. The slots are: base state, ColumnFilters, FilterExpression, checkbox filters
        /// (null if never created), checkbox flags, FilterType, Visibility, and unique data values
        /// (null outside checkbox mode or without a data view).
        /// </summary>
        protected override object SaveViewState()
        {
            ArrayList objArray = new ArrayList();
            objArray.Add(base.SaveViewState());
            objArray.Add(((IStateManager)this.ColumnFilters).SaveViewState());
            objArray.Add(FilterExpression);
            // Null is saved when the collection was never created, so saving doesn't create it.
            objArray.Add(_uniqueValuesColumnFilters == null ? null : ((IStateManager)UniqueValuesColumnFilters).SaveViewState());
            objArray.Add(useUniqueValueFilter);
            objArray.Add(this.FilterType);
            objArray.Add(Visibility);
            // The unique values are saved in checkbox mode only, so later requests can fill the
            // checkbox lists without them being recomputed.
            if (FilterType == FilteringType.ExcelStyleFilter && Grid != null && Grid.GetDataView() != null)
            {
                // Under a WebHierarchicalDataGrid naming container, only non-empty lists whose
                // first element isn't a System.Data.RelatedView are kept; both tests compare type
                // names.
                if (Grid.NamingContainer.GetType().Name == "WebHierarchicalDataGrid")
                {
                    Dictionary<string, List<object>> availableData = new Dictionary<string, List<object>>();
                    foreach (KeyValuePair<string, List<object>> values in Grid.GetDataView().DataAdapter.UniqueDataValues)
                    {
                        if (values.Value.ToArray().Length != 0 && values.Value.ToArray()[0].GetType().FullName != "System.Data.RelatedView")
                        {
                            availableData.Add(values.Key, values.Value);
                        }
                    }
                    objArray.Add(availableData);
                }
                else
                {
                    // Elsewhere the adapter's dictionary is saved as it stands.
                    objArray.Add(Grid.GetDataView().DataAdapter.UniqueDataValues);
                }
            }
            else
                objArray.Add(null);
            return objArray;
        }

        /// <summary>
        /// Restores the eight slots written by SaveViewState, in the same order.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
            ArrayList list = (ArrayList)savedState;
            base.LoadViewState(list[0]);
            // Cleared first so that the loaded entries replace any already present.
            this.ColumnFilters.Clear();
            ((IStateManager)this.ColumnFilters).LoadViewState(list[1]);

            // The restored expression becomes the starting point that DataBinding and ApplyFilter
            // work from on this postback.
            this.FilterExpression = (string)list[2];
            if (list[3] != null)
            {
                UniqueValuesColumnFilters.Clear();
                ((IStateManager)UniqueValuesColumnFilters).LoadViewState(list[3]);
            }
            if (list[4] != null)
            {
                this.useUniqueValueFilter = list[4] as Dictionary<string, bool>;
            }
            if (list[5] != null)
            {
                // The setter runs while _viewSateLoaded is still false, so on a postback it
                // doesn't clear the filters loaded just above.
                this.FilterType = (FilteringType)list[5];
            }

            if (list[6] != null)
            {
                this.Visibility = (FilteringVisibility)list[6];
            }
            // The unique values are restored only with data view state enabled and in checkbox
            // mode; SaveClientProperties falls back to them.
            if (list[7] != null && Grid.EnableDataViewState && FilterType == FilteringType.ExcelStyleFilter)
            {
                this.UniqueDataValues = list[7] as Dictionary<string, List<object>>;
            }
            // Raised last, so later FilterType changes in this request clear collections as usual.
            _viewSateLoaded = true;
        }
        #endregion

        /// <summary>
        /// Clears selected cells and rows in every behavior on the grid that implements
        /// ISelectionBehavior; ApplyFilter calls it after a filter change.
        /// </summary>
        protected void ClearSelection()
        {
            foreach (IGridBehavior behavior in this.Grid.Behaviors)
            {
                if (behavior is ISelectionBehavior)
                {
                    ((ISelectionBehavior)behavior).SelectedCells.Clear();
                    ((ISelectionBehavior)behavior).SelectedRows.Clear();
                }
            }
        }


        #region Private methods
        /// <summary>
        /// Builds a filter from _columnKey and _columnType and adds it to the collection that the
        /// column's checkbox flag selects. It returns the filter's index in that same collection.
        /// </summary>
        private int CreateColumnFilterFromClientData(Dictionary<string, object> filterData)
        {
            string columnKey = filterData["_columnKey"] as string;
            ColumnFilter columnFilter = new ColumnFilter(Grid, columnKey);
            columnFilter.ColumnType = filterData["_columnType"] as string;

            // Unflagged columns go to ColumnFilters; flagged columns go to
            // UniqueValuesColumnFilters.
            if (!UseUniqueValueFilterForColumn(columnKey))
            {
                this.ColumnFilters.Add(columnFilter);
                return this.ColumnFilters.IndexOf(columnFilter);
            }

            UniqueValuesColumnFilters.Add(columnFilter);
            return UniqueValuesColumnFilters.IndexOf(columnFilter);
        }

        /// <summary>
        /// False when no flags exist, when the column has no flag, or when its flag is false.
        /// </summary>
        private bool UseUniqueValueFilterForColumn(string columnKey)
        {
            return useUniqueValueFilter != null
                && useUniqueValueFilter.ContainsKey(columnKey)
                && useUniqueValueFilter[columnKey];
        }

        /// <summary>
        /// Builds a condition node from _condition._rule and _condition._value according to the
        /// filter's stored type, then assigns it to the filter at the given index in the collection
        /// the flag selects. An unknown type leaves the node null, and null is assigned.
        /// </summary>
        private void UpdateColumnFilterConditionFromClientData(Dictionary<string, object> filterData, int columnFilterIndex)
        {
            Dictionary<string, object> condition = filterData["_condition"] as Dictionary<string, object>;

            FilteringNode conditionNode = null;
            // The flag must select the same collection that produced columnFilterIndex, or the
            // index would address a different filter.
            bool useUniqueValueFilter = UseUniqueValueFilterForColumn(filterData["_columnKey"] as string);
            string columnType = useUniqueValueFilter ? UniqueValuesColumnFilters[columnFilterIndex].ColumnType : this.ColumnFilters[columnFilterIndex].ColumnType;
            switch (columnType)
            {
                // An empty value leaves the node's default Value; only the rule is set.
                case "number":
                    conditionNode = new RuleNumberNode();
                    ((RuleNumberNode)conditionNode).Rule = (NumericFilterRules)condition["_rule"];
                    if (string.IsNullOrEmpty(condition["_value"].ToString()) == false)
                    {
                        // Checkbox values parse with the invariant culture, while typed values use
                        // the current culture. Example: '1,5' typed under a comma-decimal culture
                        // becomes 1.5, while the same text as a checkbox value becomes 15, because
                        // NumberStyles.Any accepts the comma as a group separator.
                        if (useUniqueValueFilter)
                        {
                            ((RuleNumberNode)conditionNode).Value = double.Parse(
                                condition["_value"].ToString(),
                                System.Globalization.NumberStyles.Any,
                                System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        }
                        else
                        {
                            ((RuleNumberNode)conditionNode).Value = double.Parse(
                                condition["_value"].ToString(),
                                System.Globalization.NumberStyles.Any,
                                System.Globalization.CultureInfo.CurrentCulture.NumberFormat);
                        }
                    }
                    break;
                case "date":
                    conditionNode = new RuleDateNode();
                    ((RuleDateNode)conditionNode).Rule = (DateTimeFilterRules)condition["_rule"];
                    // Client date strings go through the grid's conversion; an empty value leaves
                    // the date unset, which PreRender treats like DateTime.MinValue.
                    if (string.IsNullOrEmpty(condition["_value"].ToString()) == false)
                    {
                        ((RuleDateNode)conditionNode).Value = Grid.ConvertClientStringToServerDate(condition["_value"].ToString());
                    }
                    break;
                case "boolean":
                    conditionNode = new RuleBoolNode();
                    ((RuleBoolNode)conditionNode).Rule = (BooleanFilterRules)condition["_rule"];
                    break;
                case "string":
                    // Text conditions take rule and value together through the constructor; the
                    // value is cast to string.
                    conditionNode = new RuleTextNode((TextFilterRules)condition["_rule"], (string)condition["_value"]);
                    break;
            }
            // Replaces any previous condition on that filter, which is how AddOneOrMoreFilters
            // updates an existing column filter.
            if (useUniqueValueFilter)
                UniqueValuesColumnFilters[columnFilterIndex].Condition = conditionNode;
            else
                this.ColumnFilters[columnFilterIndex].Condition = conditionNode;
        }

        /// <summary>
        /// Joins the GetDatabaseCondition text of every filter that counts into FilterExpression.
        /// Filters on disabled columns, template and group fields, empty conditions and, in
        /// checkbox mode, ColumnFilters entries of flagged columns are left out; those columns are
        /// covered by their checkbox filters. With no usable condition the expression becomes an
        /// empty string.
        /// </summary>
        private void InternalApplyFilter()
        {
            string filter = string.Empty;
            string and = " AND ";
            DataSourceObjectView dsView = Grid.GetDataView();
            // Example: conditions A and B with CaseSensitive false on a queryable adapter without
            // a filterable collection give 'A && B'; in every other case they give 'A AND B'.
            if (this.CaseSensitive == false && dsView != null &&
                !dsView.DataAdapter.RequireFilterableCollection && dsView.DataAdapter is IQueryableDataSourceAdapter)
                and = " && ";
            // ColumnFilters are joined first, then the checkbox filters, in collection order.
            for (int i = 0; i < this.ColumnFilters.Count; i++)
            {
                string key = this.ColumnFilters[i].ColumnKey;
                bool excelFilter = false;
                // Outside checkbox mode excelFilter stays false, so the column flags are ignored
                // and every ColumnFilters entry is considered.
                if (this.FilterType == FilteringType.ExcelStyleFilter)
                    excelFilter = UseUniqueValueFilterForColumn(key);
                
                // A key with no matching column still contributes its condition, because a null
                // field fails both type tests below.
                ControlDataField field = Grid.FindColumn(key);
                if (excelFilter == false)
                {
                    //if column settings do not exist or enabled in column settings
                    if (ColumnSettings.GetFilterSettings(key) == null ||
                        (ColumnSettings.GetFilterSettings(key) != null && ColumnSettings.GetFilterSettings(key).Enabled))
                    {
                        // Template and group fields never filter the data, even with an enabled
                        // setting.
                        if (!(field is TemplateDataField) && !(field is GroupField))
                        {
                            string f = this.ColumnFilters[i].GetDatabaseCondition();
                            if (f.Length > 0)
                            {
                                // The joiner goes in only between two non-empty conditions, so
                                // there is no leading or trailing AND.
                                if (filter.Length > 0)
                                    filter += and;
                                filter += f;
                            }
                        }
                    }
                }
            }
            // Only in checkbox mode, and only for flagged columns, do the checkbox filters add
            // their conditions, using the same settings and field checks.
            if (FilterType == FilteringType.ExcelStyleFilter)
            {
                for (int i = 0; i < this.UniqueValuesColumnFilters.Count; i++)
                {
                    string key = this.UniqueValuesColumnFilters[i].ColumnKey;
                    bool excelFilter = UseUniqueValueFilterForColumn(key);

                    if (excelFilter)
                    {
                        ControlDataField field = Grid.FindColumn(key);
                        //if column settings do not exist or enabled in column settings
                        if (ColumnSettings.GetFilterSettings(key) == null ||
                            (ColumnSettings.GetFilterSettings(key) != null && ColumnSettings.GetFilterSettings(key).Enabled))
                        {
                            if (!(field is TemplateDataField) && !(field is GroupField))
                            {
                                string f = this.UniqueValuesColumnFilters[i].GetDatabaseCondition();
                                if (f.Length > 0)
                                {
                                    if (filter.Length > 0)
                                        filter += and;
                                    filter += f;
                                }
                            }
                        }
                    }
                }
            }

            // Stored without touching the data view; DataBinding applies it on the next bind.
            this.FilterExpression = filter;
        }

        /// <summary>
        /// Used in design mode: a stored ColumnType wins, otherwise the type follows the condition
        /// node class, and an unknown class gives an empty string, which matches no case in
        /// PreRender's switch.
        /// </summary>
        private string GetDesignColumnType(ColumnFilter cf)
        {
            if (!string.IsNullOrEmpty(cf.ColumnType))
                return cf.ColumnType;
            Type ruleType = cf.Condition.GetType();
            if (ruleType == typeof(RuleNumberNode))
                return "number";
            else if (ruleType == typeof(RuleDateNode))
                return "date";
            else if (ruleType == typeof(RuleBoolNode))
                return "boolean";
            else if (ruleType == typeof(RuleTextNode))
                return "string";
            return "";
        }

        /// <summary>
        /// Writes two Record templates, modes FilterTop and FilterBottom, that differ only in mode.
        /// Each outputs a TR only for records tagged rowType filterRow, lets other behaviors add
        /// leading cells, and applies the FilterButtonLeft Items template.
        /// </summary>
        private void CreateRecordTemplates(XmlTextWriter writer)
        {
            string style = "";
            // With Visibility Hidden the row is still rendered but hidden by an inline style.
            if (this.Visibility == FilteringVisibility.Hidden)
            {
                style = "display: none; visibility: hidden";
            }
            writer.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("match", "Record");
            writer.WriteAttributeString("mode", "FilterTop");
            // allow adding the expand indicator
            this.Grid.BehaviorEvents.OnBeforeAuxiliaryRecordXslRender(writer);

            // wrap the filter button to a condition.
            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@rowType = 'filterRow'");
            // {@class} and {@style} are XSL attribute value templates filled from the record. The
            // hidden style is appended directly after the record's own style, with no separator.
            // The raw tr tags open and close inside the same xsl:if, so they must stay together.
            writer.WriteRaw(String.Format("<tr {0}  class=\"{1}\" style=\"{2}\" >", Grid.RunBot.GetXAttributeString("mkr", "filterRow"), "{@class}", "{@style}" + style));
            // run the rest of the templates to be applied to the record cells.
            Grid.BehaviorEvents.OnBeforeRecordItemsXslRender(writer, ResolveCssClass(FilterRowSelectorCssClass, 12), ResolveCssClass(null, 16));
            // Applies the FilterButtonLeft Items template, and through it the Item templates, to
            // the record's cells.
            writer.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "Items");
            writer.WriteAttributeString("mode", "FilterButtonLeft");
            writer.WriteEndElement();
            writer.WriteRaw("</tr>");
            // </xsl:if>
            writer.WriteEndElement();
            // end of template
            writer.WriteEndElement();


            // bottom


            writer.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            // The bottom template repeats the top one under mode FilterBottom, which
            // RenderFilterRowBottomXsl selects.
            writer.WriteAttributeString("match", "Record");
            writer.WriteAttributeString("mode", "FilterBottom");

            // allow adding the expand indicator
            this.Grid.BehaviorEvents.OnBeforeAuxiliaryRecordXslRender(writer);

            // wrap the filter button to a condition.
            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@rowType = 'filterRow'");
            writer.WriteRaw(String.Format("<tr {0}  class=\"{1}\" style=\"{2}\" >", Grid.RunBot.GetXAttributeString("mkr", "filterRow"), "{@class}", "{@style}" + style));
            // run the rest of the templates to be applied to the record cells.
            Grid.BehaviorEvents.OnBeforeRecordItemsXslRender(writer, ResolveCssClass(FilterRowSelectorCssClass, 12), ResolveCssClass(null, 16));
            writer.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "Items");
            writer.WriteAttributeString("mode", "FilterButtonLeft");
            writer.WriteEndElement();
            writer.WriteRaw("</tr>");
            // </xsl:if>
            writer.WriteEndElement();
            // end of template
            writer.WriteEndElement();

        }

        /// <summary>
        /// Writes the Items template for FilterButtonLeft mode. A BeforeFilterItemApplyTemplate
        /// handler that sets Cancel replaces the default apply-templates; the template element is
        /// closed either way.
        /// </summary>
        private void CreateItemsTemplates(XmlTextWriter writer)
        {
            // <xsl:template match="Items" mode="FilterButtonLeft">
            writer.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("match", "Items");
            writer.WriteAttributeString("mode", "FilterButtonLeft");
            // <xsl:apply-templates select="Item" mode="FilterButtonLeft"/>
            if (OnBeforeFilterItemApplyTemplate(writer) == false)
            {
                // By default every Item is passed on to the Item template in the same mode.
                writer.WriteStartElement("apply-templates", "http://www.w3.org/1999/XSL/Transform");
                writer.WriteAttributeString("select", "Item");
                writer.WriteAttributeString("mode", "FilterButtonLeft");
                // </xsl:apply-templates>
                writer.WriteEndElement();
            }

            // </xsl:template>
            writer.WriteEndElement();
        }

        /// <summary>
        /// Wraps CreateFilterItemXml in an Item template for FilterButtonLeft mode; this is the
        /// default used when no match-template handler cancels.
        /// </summary>
        private void CreateItemTemplates(XmlTextWriter writer)
        {
            // <xsl:template match="Item" mode="FilterButtonLeft">
            writer.WriteStartElement("template", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("match", "Item");
            writer.WriteAttributeString("mode", "FilterButtonLeft");
            CreateFilterItemXml(writer);
            // </xsl:template>
            writer.WriteEndElement();
        }

        private void CreateFilterItemXml(XmlTextWriter writer)
        {
            // The button's class is resolved once here and written literally into the template.
            string c = ResolveCssClass(FilterButtonCssClass, 7);

            // <xsl:choose>
            writer.WriteStartElement("choose", "http://www.w3.org/1999/XSL/Transform");


            // <xsl:when test="@filterEnabled!='False'"
            writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");
            // The test relies on filterEnabled being exactly False for disabled cells, which is
            // how PreRender writes it.
            writer.WriteAttributeString("test", "@filterEnabled!='False'");

            // The TD is opened as raw text, and the xsl:attribute elements that follow attach
            // class, style and the RunBot attribute to it.
            writer.WriteRaw("<td style=\"overflow:hidden; white-space: nowrap; \" >");


            //<![CDATA[<xsl:if test="@class">]]>
            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@class");
            // <xsl:attribute name="class">
            writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "class");
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@class");
            // </xsl:value-of>
            writer.WriteEndElement();
            // </xsl:attribute>
            writer.WriteEndElement();
            // <![CDATA[</xsl:if>]]>
            writer.WriteEndElement();


            //<![CDATA[<xsl:if test="@style">]]>
            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@style");
            // <xsl:attribute name="style">
            writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "style");
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@style");
            // </xsl:value-of>
            writer.WriteEndElement();
            // </xsl:attribute>
            writer.WriteEndElement();
            // <![CDATA[</xsl:if>]]>
            writer.WriteEndElement();


            //<![CDATA[<xsl:if test="@id">]]>
            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@id");
            // <xsl:attribute name="mkr">
            writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", Grid.RunBot.XAttribute);
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@id");
            // </xsl:value-of>
            writer.WriteEndElement();
            // </xsl:attribute>
            writer.WriteEndElement();
            // <![CDATA[</xsl:if>]]>
            writer.WriteEndElement();


            // The button is also raw text. The xsl:if that follows gives it a title only when
            // filterBtnTitle exists, which PreRender sets only when IsMozilla is set.
            writer.WriteRaw(String.Format("<button type=\"button\" class=\"{0}\" >", c));


            // <xsl:if test="@filterBtnTitle">
            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@filterBtnTitle");
            // <xsl:attribute name="title">
            writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "title");
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@filterBtnTitle");
            // </xsl:value-of>
            writer.WriteEndElement();
            // </xsl:attribute>
            writer.WriteEndElement();
            // </xsl:if>
            writer.WriteEndElement();


            // <xsl:if test="@filterBtn">
            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@filterBtn");
            // <xsl:value-of select="@filterBtn" disable-output-escaping="yes"/>
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@filterBtn");
            // The stored image HTML is output unescaped so it becomes markup instead of text.
            writer.WriteAttributeString("disable-output-escaping", "yes");
            // </xsl:value-of>
            writer.WriteEndElement();
            // </xsl:if>
            writer.WriteEndElement();

            // </button>
            writer.WriteRaw(String.Format("</button>"));

            //<![CDATA[<span style="DISPLAY: inline; WHITE-SPACE: nowrap">]]>
            writer.WriteRaw(String.Format("<span style=\"DISPLAY: inline; WHITE-SPACE: nowrap\">"));


            // <xsl:choose>
            if (!ControlRunBot.UserAgent.IsIE)
            {
                //since Chrome does not support 'choose' in xslt, we need to use an 'if'
                // <xsl:if test="@filterValue">
                writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            }
            else
            {
                // With IsIE set, an xsl:choose shows @filterValue when present and otherwise the
                // cell's content. For other user agents only an xsl:if is written, and the cell
                // content after it is output in every case.
                writer.WriteStartElement("choose", "http://www.w3.org/1999/XSL/Transform");


                // <xsl:when test="@filterValue">
                writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");
            }
            // This test attribute belongs to whichever element was just opened, the xsl:if or the
            // xsl:when.
            writer.WriteAttributeString("test", "@filterValue");
            // <xsl:value-of select="@filterValue"/>
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@filterValue");
            // </xsl:value-of>
            writer.WriteEndElement();

            // </xsl:if> or </xsl:when>
            writer.WriteEndElement();

            // The otherwise branch, and the closing of choose below, are written only on the IsIE
            // path, so the element nesting balances on both paths.
            if(ControlRunBot.UserAgent.IsIE)
            {
                // <xsl:otherwise>
                writer.WriteStartElement("otherwise", "http://www.w3.org/1999/XSL/Transform");
            }

            // The cell's own content follows the filter value, or replaces it on the IsIE path.
            this.CreateRegularGirdItem(writer);
            if (ControlRunBot.UserAgent.IsIE)
            {
                // <![CDATA[</xsl:otherwise>]]>
                writer.WriteEndElement();
                // <![CDATA[</xsl:choose>]]>
                writer.WriteEndElement();
            }
            //<![CDATA[</span>]]>
            writer.WriteRaw(String.Format("</span>"));


            // <![CDATA[</td>]]>
            writer.WriteRaw("</td>");

            // <![CDATA[</xsl:when>]]>
            writer.WriteEndElement();




            // <xsl:otherwise>
            writer.WriteStartElement("otherwise", "http://www.w3.org/1999/XSL/Transform");

            //<![CDATA[<td>]]>
            writer.WriteRaw("<td>");

            // <xsl:if test="@filterDisabledCSS">
            writer.WriteStartElement("if", "http://www.w3.org/1999/XSL/Transform");
            // The class is added only when filterDisabledCSS exists; PreRender sets it for
            // disabled and template columns.
            writer.WriteAttributeString("test", "@filterDisabledCSS");
            // <xsl:attribute name="class">
            writer.WriteStartElement("attribute", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("name", "class");

            // <xsl:choose>
            writer.WriteStartElement("choose", "http://www.w3.org/1999/XSL/Transform");


            // <xsl:when test="@class">
            writer.WriteStartElement("when", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("test", "@class");
            // <xsl:value-of select="concat(@class, ' ', @filterDisabledCSS)"/>
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            // With an existing class the two are joined by a space; without one the disabled class
            // stands alone.
            writer.WriteAttributeString("select", "concat(@class, ' ', @filterDisabledCSS)");
            // </xsl:value-of>
            writer.WriteEndElement();

            // </xsl:when>
            writer.WriteEndElement();


            // <xsl:otherwise>
            writer.WriteStartElement("otherwise", "http://www.w3.org/1999/XSL/Transform");
            // <xsl:value-of select="@filterDisabledCSS">
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", "@filterDisabledCSS");
            // </xsl:value-of>
            writer.WriteEndElement();

            //</xsl:otherwise>
            writer.WriteEndElement();

            // </xsl:choose>
            writer.WriteEndElement();


            // </xsl:attribute>
            writer.WriteEndElement();

            //</xsl:if>
            writer.WriteEndElement();



            // <![CDATA[</td>]]>
            writer.WriteRaw("</td>");

            // <![CDATA[</xsl:otherwise>]]>
            writer.WriteEndElement();

            // <![CDATA[</xsl:choose>]]>
            writer.WriteEndElement();
        }

        /// <summary>
        /// Copies the Item element's own text unescaped, so HTML in the cell's content is output as
        /// markup.
        /// </summary>
        private void CreateRegularGirdItem(XmlTextWriter writer)
        {
            //<xsl:value-of select="." disable-output-escaping="yes" />
            writer.WriteStartElement("value-of", "http://www.w3.org/1999/XSL/Transform");
            writer.WriteAttributeString("select", ".");
            writer.WriteAttributeString("disable-output-escaping", "yes");
            writer.WriteEndElement();
        }

        /// <summary>
        /// Looks up the resource 'LS_FilterRule_' plus the enum member name and falls back to the
        /// bare member name when the resource is missing or empty. Example: a member named
        /// GreaterThan reads LS_FilterRule_GreaterThan, or 'GreaterThan'. A numeric value that
        /// names no member gives a null name and so a null fallback.
        /// </summary>
        private string GetCultureInvarianteRuleString(Type type, int rule)
        {
            string value = SR.GetString("LS_FilterRule_" + Enum.GetName(type, rule));
            if (string.IsNullOrEmpty(value))
                value = Enum.GetName(type, rule);
            return value;
        }

        /// <summary>
        /// Same lookup for a fixed name; it is used for 'Indeterminate', which stands in for the
        /// boolean IsNull rule.
        /// </summary>
        private string GetCultureInvarianteRuleString(string name)
        {
            string value = SR.GetString("LS_FilterRule_" + name);
            if (string.IsNullOrEmpty(value))
                value = name;
            return value;
        }

        /// <summary>
        /// Writes a hidden div and ul whose ids are the grid ClientID plus _NumericRuleDropDown,
        /// with one li per rule in enum order. Each li carries a RunBot marker of the member name
        /// plus '_item' and the rule's numeric value as 'val', and shows the localized label.
        /// </summary>
        private void RenderNumericRuleDropDown(System.Web.UI.HtmlTextWriter writer)
        {
            string ruleDropDownClass = ResolveCssClass(FilterRuleDropDownCssClass, 4);
            string ruleDropDownItemClass = ResolveCssClass(FilterRuleDropDownItemCssClass, 5);
            writer.Write("<div id=\"" + Grid.ClientID + "_NumericRuleDropDown\" class=\"" + ruleDropDownClass + "\" style=\"display:none; visibility: hidden; overflow:auto;\" >");
            writer.Write("<ul id=\"" + Grid.ClientID + "_NumericRuleDropDown_UL\" style=\"margin: 0pt; padding: 0pt; margin-left:0px; list-style-type: none; list-style-image: none; list-style-position: outside; overflow:hidden; \">");
            foreach (NumericFilterRules val in Enum.GetValues(typeof(NumericFilterRules)))
            {
                // The numeric val matches the values SaveClientProperties sends in numRulesVals.
                string mkr = Grid.RunBot.GetXAttributeString("mkr", Enum.GetName(typeof(NumericFilterRules), val) + "_item", "val", ((int)val).ToString());
                writer.Write("<li " + mkr + " class=\"" + ruleDropDownItemClass + "\" > ");
                writer.Write(GetCultureInvarianteRuleString(typeof(NumericFilterRules), (int)val));
                writer.Write("</li>");
            }
            writer.Write("</ul>");
            writer.Write("</div>");
        }

        /// <summary>
        /// Same structure as the numeric list, for text rules, with ids ending in
        /// _TextRuleDropDown.
        /// </summary>
        private void RenderStringRuleDropDown(System.Web.UI.HtmlTextWriter writer)
        {
            string ruleDropDownClass = ResolveCssClass(FilterRuleDropDownCssClass, 4);
            string ruleDropDownItemClass = ResolveCssClass(FilterRuleDropDownItemCssClass, 5);
            writer.Write("<div id=\"" + Grid.ClientID + "_TextRuleDropDown\" class=\"" + ruleDropDownClass + "\" style=\"display:none; visibility: hidden; overflow:auto;\" >");
            writer.Write("<ul id=\"" + Grid.ClientID + "_TextRuleDropDown_UL\" style=\"margin: 0pt; padding: 0pt; margin-left:0px; list-style-type: none; list-style-image: none; list-style-position: outside; overflow:hidden; \">");
            foreach (TextFilterRules val in Enum.GetValues(typeof(TextFilterRules)))
            {
                string mkr = Grid.RunBot.GetXAttributeString("mkr", Enum.GetName(typeof(TextFilterRules), val) + "_item", "val", ((int)val).ToString());
                writer.Write("<li " + mkr + " class=\"" + ruleDropDownItemClass + "\" > ");
                writer.Write(GetCultureInvarianteRuleString(typeof(TextFilterRules), (int)val));
                writer.Write("</li>");
            }
            writer.Write("</ul>");
            writer.Write("</div>");
        }

        /// <summary>
        /// Same structure for date rules, except that DoesNotEqual is left out, so this list has
        /// one item fewer than dateRulesTxt in SaveClientProperties.
        /// </summary>
        private void RenderDateTimeRuleDropDown(System.Web.UI.HtmlTextWriter writer)
        {
            string ruleDropDownClass = ResolveCssClass(FilterRuleDropDownCssClass, 4);
            string ruleDropDownItemClass = ResolveCssClass(FilterRuleDropDownItemCssClass, 5);
            writer.Write("<div id=\"" + Grid.ClientID + "_DateTimeRuleDropDown\" class=\"" + ruleDropDownClass + "\" style=\"display:none; visibility: hidden; overflow:auto;\" >");
            writer.Write("<ul id=\"" + Grid.ClientID + "_DateTimeRuleDropDown_UL\" style=\"margin: 0pt; padding: 0pt; margin-left:0px; list-style-type: none; list-style-image: none; list-style-position: outside; overflow:hidden; \">");
            foreach (DateTimeFilterRules val in Enum.GetValues(typeof(DateTimeFilterRules)))
            {
                if (val == DateTimeFilterRules.DoesNotEqual)
                    continue;
                string mkr = Grid.RunBot.GetXAttributeString("mkr", Enum.GetName(typeof(DateTimeFilterRules), val) + "_item", "val", ((int)val).ToString());
                writer.Write("<li " + mkr + " class=\"" + ruleDropDownItemClass + "\" > ");
                writer.Write(GetCultureInvarianteRuleString(typeof(DateTimeFilterRules), (int)val));
                writer.Write("</li>");
            }
            writer.Write("</ul>");
            writer.Write("</div>");
        }

        /// <summary>
        /// Same structure for boolean rules. IsNotFalse and IsNotTrue are skipped, and IsNull is
        /// labelled Indeterminate, matching the labels PreRender uses.
        /// </summary>
        private void RenderBooleanRuleDropDown(System.Web.UI.HtmlTextWriter writer)
        {
            string ruleDropDownClass = ResolveCssClass(FilterRuleDropDownCssClass, 4);
            string ruleDropDownItemClass = ResolveCssClass(FilterRuleDropDownItemCssClass, 5);
            writer.Write("<div id=\"" + Grid.ClientID + "_BooleanRuleDropDown\" class=\"" + ruleDropDownClass + "\" style=\"display:none; visibility: hidden; overflow:auto;\" >");
            writer.Write("<ul id=\"" + Grid.ClientID + "_BooleanRuleDropDown_UL\" style=\"margin: 0pt; padding: 0pt; margin-left:0px; list-style-type: none; list-style-image: none; list-style-position: outside; overflow:hidden; \">");
            foreach (BooleanFilterRules val in Enum.GetValues(typeof(BooleanFilterRules)))
            {
                if (val == BooleanFilterRules.IsNotFalse || val == BooleanFilterRules.IsNotTrue)
                    continue;
                string mkr = Grid.RunBot.GetXAttributeString("mkr", Enum.GetName(typeof(BooleanFilterRules), val) + "_item", "val", ((int)val).ToString());
                writer.Write("<li " + mkr + " class=\"" + ruleDropDownItemClass + "\" > ");
                if (val == BooleanFilterRules.IsNull)
                    writer.Write(GetCultureInvarianteRuleString("Indeterminate"));
                else
                    writer.Write(GetCultureInvarianteRuleString(typeof(BooleanFilterRules), (int)val));
                writer.Write("</li>");
            }
            writer.Write("</ul>");
            writer.Write("</div>");
        }

        [NotifyParentProperty(true),
        TypeConverter(typeof(ExpandableObjectConverter)),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedCategory("LC_Behavior"),
        LocalizedDescription("LD_P_ClientEvents")]
        public FilteringClientEvents FilteringClientEvents
        {
            get
            {
                // Typed view of the client events created by CreateClientEvents; it is null if
                // another type is installed.
                return this.ClientEvents as FilteringClientEvents;
            }
        }

        /// <summary>
        /// Creates the client events for this grid and behavior, passing true as the third
        /// argument.
        /// </summary>
        protected override ClientEventsBase CreateClientEvents()
        {
            return new FilteringClientEvents(Grid, this, true);
        }
        #endregion
        #endregion
        #endregion

        #region DataFiltering Event
        /// <summary>
        /// Occurs before the internal behavior applies the grid filter.
        /// </summary>
        [Browsable(false),
        LocalizedDescription("LD_E_DataFiltering")]
        public event DataFilteringHandler DataFiltering
        {
            // Handlers are stored on the grid, not on the behavior, so Grid must be set when
            // subscribing; OnDataFiltering reads them back from GridEvents.
            add { this.Grid.DataFiltering += value; }
            remove { this.Grid.DataFiltering -= value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasDataFilteringHandled
        {
            get
            {
                // Checks the grid's event list under the DataFiltering id, the same place where
                // the event accessors store handlers.
                return this.Grid.GridEvents[WebDataGrid.EventDataFilteringID] != null;
            }
        }

        /// <summary>
        /// Raises the DataFiltering event. This allows for a cancellation of an data filtering.
        /// </summary>
        /// <returns>The value of Cancel property in the FilteringEventArgs.</returns>
        public bool OnDataFiltering()
        {
            // Passes ColumnFilters to the handler and returns its Cancel flag; ApplyFilter skips
            // the whole pass when it is true. Without a handler the result is false.
            if (this.HasDataFilteringHandled)
            {
                FilteringEventArgs args = new FilteringEventArgs(this.ColumnFilters);
                ((DataFilteringHandler)this.Grid.GridEvents[WebDataGrid.EventDataFilteringID])(this.Grid, args);
                return args.Cancel;
            }
            return false;
        }
        #endregion

        #region DataFiltered Event

        /// <summary>
        /// Occurs after the internal behavior filters the grid data.
        /// </summary>
        [Browsable(false),
        LocalizedDescription("LD_E_DataFiltered")]
        public event DataFilteredHandler DataFiltered
        {
            add { this.Grid.DataFiltered += value; }
            remove { this.Grid.DataFiltered -= value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasDataFilteredHandled
        {
            get
            {
                return this.Grid.GridEvents[WebDataGrid.EventDataFilteredID] != null;
            }
        }

        /// <summary>
        /// Raises the DataFiltered event. This allows for a notification when a data is filtered.
        /// </summary>
        public void OnDataFiltered()
        {
            // Raised by ApplyFilter after the rebind, with ColumnFilters in the arguments; nothing
            // happens without a handler.
            if (this.HasDataFilteredHandled)
            {
                FilteredEventArgs args = new FilteredEventArgs(this.ColumnFilters);
                ((DataFilteredHandler)this.Grid.GridEvents[WebDataGrid.EventDataFilteredID])(this.Grid, args);
            }
        }
        #endregion

        [Browsable(false),
        LocalizedDescription("LD_E_PopulateUniqueFilterValues")]
        public event PopulateUniqueFilterValuesHandler PopulateUniqueFilterValues
        {
            // A handler supplies the unique values that SaveClientProperties sends for the
            // checkbox lists, overriding the adapter's; with custom binding it is required.
            add { this.Grid.PopulateUniqueFilterValues += value; }
            remove { this.Grid.PopulateUniqueFilterValues -= value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasPopulateUniqueFilterValuesHandled
        {
            get
            {
                return this.Grid.GridEvents[WebDataGrid.EventPopulateUniqueFilterValuesID] != null;
            }
        }

        #region BeforeFilterItemApplyTemplate Event
        /// <summary>
        /// Raised by CreateItemsTemplates; a handler that sets Cancel writes its own
        /// apply-templates into the Items template.
        /// </summary>
        public event GridBehaviorEvents.BeforeFilterItemApplyTemplateHandler BeforeFilterItemApplyTemplate;

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BeforeFilterItemApplyTemplateHandled
        {
            get
            {
                return this.BeforeFilterItemApplyTemplate != null;
            }
        }

        /// <summary>
        /// Returns the handler's Cancel, or false without a handler, which keeps the default
        /// apply-templates.
        /// </summary>
        public bool OnBeforeFilterItemApplyTemplate(XmlTextWriter writer)
        {
            if (this.BeforeFilterItemApplyTemplateHandled)
            {
                XslRenderingEventArgs args = new XslRenderingEventArgs(writer);
                this.BeforeFilterItemApplyTemplate(this, args);
                return args.Cancel;
            }
            return false;
        }
        #endregion

        #region BeforeFilterItemMatchTemplate Event
        public event GridBehaviorEvents.BeforeFilterItemMatchTemplateHandler BeforeFilterItemMatchTemplate;

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BeforeFilterItemMatchTemplateHandled
        {
            get
            {
                return this.BeforeFilterItemMatchTemplate != null;
            }
        }

        /// <summary>
        /// Hands the handler the writer and a delegate to the default cell markup; a true result
        /// skips the default Item template.
        /// </summary>
        public bool OnBeforeFilterItemMatchTemplate(XmlTextWriter writer, GridBehaviorEvents.RenderFilterItemXml renderFilterItemXml)
        {
            if (this.BeforeFilterItemMatchTemplateHandled)
            {
                FilterItemMatchTemplateEventArgs args = new FilterItemMatchTemplateEventArgs(writer, renderFilterItemXml);
                this.BeforeFilterItemMatchTemplate(this, args);
                return args.Cancel;
            }
            return false;
        }
        #endregion

        #region FilterItemXmlAttributes Event
        public event GridBehaviorEvents.FilterItemXmlAttributesHandler FilterItemXmlAttributes;

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FilterItemXmlAttributesHandled
        {
            get
            {
                return this.FilterItemXmlAttributes != null;
            }
        }

        /// <summary>
        /// Called by PreRender for each cell after the default attributes are written, so a handler
        /// can change them.
        /// </summary>
        public void OnFilterItemXmlAttributes(GridRecordItem item)
        {
            if (this.FilterItemXmlAttributesHandled)
            {
                this.FilterItemXmlAttributes(this, item);
            }
        }
        #endregion

        #region / Scrollbar intersections

        /// <summary>
        /// The top intersection exists only while filtering is enabled and the row sits at the top;
        /// the bottom one mirrors this.
        /// </summary>
        bool IScrollbarIntersection.HasTopScrollbarIntersection
        {
            get
            {
                if (this.Enabled && this.Alignment == FilteringAlignment.Top)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Both intersection styles combine the role-1 and role-10 classes with no custom class.
        /// </summary>
        string IScrollbarIntersection.TopScrollbarIntersectionCss
        {
            get
            {
                return ResolveCssClass(null, 1) + " " + ResolveCssClass(null, 10);
            }
        }

        bool IScrollbarIntersection.HasBottomScrollbarIntersection
        {
            get
            {
                if (this.Enabled && this.Alignment == FilteringAlignment.Bottom)
                {
                    return true;
                }
                return false;
            }
        }

        string IScrollbarIntersection.BottomScrollbarIntersectionCss
        {
            get
            {
                return ResolveCssClass(null, 1) + " " + ResolveCssClass(null, 10);
            }
        }

        string IScrollbarIntersection.BottomIntersectionHTML
        {
            get {
                // The intersection row is hidden the same way as the filter row when Visibility is
                // Hidden, and holds a single cell with a non-breaking space and the RunBot marker
                // filterInter.
                string style = this.Visibility == FilteringVisibility.Hidden ? "display: none; visibility: hidden" : "";
                return string.Format("<tr {0} style=\"{1}\"><td class=\"{2}\">&nbsp;</td></tr>", Grid.RunBot.GetXAttributeString("mkr", "filterInter"), style, ((IScrollbarIntersection)this).BottomScrollbarIntersectionCss);
            }
        }

        string IScrollbarIntersection.TopIntersectionHTML
        {
            get
            {
                string style = this.Visibility == FilteringVisibility.Hidden ? "display: none; visibility: hidden" : "";
                // Identical markup to the bottom intersection; only the class property consulted
                // differs.
                return string.Format("<tr {0} style=\"{1}\"><td class=\"{2}\">&nbsp;</td></tr>", Grid.RunBot.GetXAttributeString("mkr", "filterInter"), style, ((IScrollbarIntersection)this).TopScrollbarIntersectionCss);
            }
        }

        #endregion

        #region IClearBehaviorColumnInfo Members

        /// <summary>
        /// Clears ColumnFilters only; checkbox filters and their flags stay.
        /// </summary>
        public void ClearBehaviorColumnInfo()
        {
            this.ColumnFilters.Clear();
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// The copy starts with an empty expression and an unfiltered status, so it builds its own
        /// on its grid. This method adds clones of the column settings and of ColumnFilters;
        /// checkbox filters and their flags are not handled here.
        /// </summary>
        public override object Clone()
        {
            Filtering copy = (Filtering)base.Clone();
            // The three view-state keys are written directly, bypassing the property setters.
            copy.ViewState[EXPRESSION] = "";
            copy.ViewState[OLDEXPRESSION] = "";
            copy.ViewState[FILTERAPPLIED] = false;
            if (HasColumnSettings && ColumnSettings.Count > 0)
            {
                int count = ColumnSettings.Count;
                for (int i = 0; i < count; i++)
                {
                    copy.ColumnSettings.Add((ColumnSetting)ColumnSettings[i].Clone());
                }
            }
            // The field is tested so that cloning doesn't create an empty collection on the
            // source.
            if (_columnFilters != null && _columnFilters.Count > 0)
            {
                int count = this.ColumnFilters.Count;
                for (int i = 0; i < count; i++)
                {
                    copy.ColumnFilters.Add((ColumnFilter)this.ColumnFilters[i].Clone());
                }
            }
            return copy;
        }

        #endregion

        #region ICopyable Members

        /// <summary>
        /// Resets the target's expression and filtered status as Clone does. A deep copy adds
        /// clones of the settings and filters. When both behaviors have grids, the DataFiltering
        /// and DataFiltered handlers are registered on the target grid too.
        /// </summary>
        public override void CopyTo(ObjectBase obj, bool deep)
        {
            base.CopyTo(obj, deep);
            Filtering copy = (Filtering)obj;

            copy.ViewState[EXPRESSION] = "";
            copy.ViewState[OLDEXPRESSION] = "";
            copy.ViewState[FILTERAPPLIED] = false;

            // A shallow copy leaves the target's settings and filters as they were.
            if (deep)
            {
                // Clone columns settings.
                if (HasColumnSettings && ColumnSettings.Count > 0)
                {
                    int count = ColumnSettings.Count;
                    for (int i = 0; i < count; i++)
                    {
                        copy.ColumnSettings.Add((ColumnSetting)ColumnSettings[i].Clone());
                    }
                }
                if (_columnFilters != null && _columnFilters.Count > 0)
                {
                    int count = this.ColumnFilters.Count;
                    for (int i = 0; i < count; i++)
                    {
                        copy.ColumnFilters.Add((ColumnFilter)this.ColumnFilters[i].Clone());
                    }
                }
            }
            // The handlers are registered with the target grid's event list, so copying them needs
            // both grids.
            if (copy.Grid != null && this.Grid != null)
            {
                if (this.HasDataFilteringHandled)
                {
                    copy.Grid.GridEvents.AddHandler(WebDataGrid.EventDataFilteringID, this.Grid.GridEvents[WebDataGrid.EventDataFilteringID]);
                }
                if (this.HasDataFilteredHandled)
                {
                    copy.Grid.GridEvents.AddHandler(WebDataGrid.EventDataFilteredID, this.Grid.GridEvents[WebDataGrid.EventDataFilteredID]);
                }
            }
        }
        #endregion

        #region IInheritableBehavior Members
        /// <summary>
        /// Registers the band's DataFiltering and DataFiltered handlers on this behavior's grid. A
        /// Band supplies them from BehaviorEvents under the Band ids; a WebHierarchicalDataGrid
        /// supplies them from its GridView's GridEvents.
        /// </summary>
        void IInheritableBehavior.CopyBandEvents(IBand band)
        {
            if (this.Grid != null)
            {
                // Both tests run independently, so an object matching both types contributes from
                // both sources.
                if (band is Band)
                {
                    EventHandlerList gridEvents = (band as Band).BehaviorEvents;
                    if (gridEvents[Band.EventDataFilteringID] != null)
                    {
                        this.Grid.GridEvents.AddHandler(WebDataGrid.EventDataFilteringID, gridEvents[Band.EventDataFilteringID]);
                    }
                    if (gridEvents[Band.EventDataFilteredID] != null)
                    {
                        this.Grid.GridEvents.AddHandler(WebDataGrid.EventDataFilteredID, gridEvents[Band.EventDataFilteredID]);
                    }
                }
                if (band is WebHierarchicalDataGrid)
                {
                    EventHandlerList gridEvents = (band as WebHierarchicalDataGrid).GridView.GridEvents;
                    if (gridEvents[WebDataGrid.EventDataFilteringID] != null)
                    {
                        this.Grid.GridEvents.AddHandler(WebDataGrid.EventDataFilteringID, gridEvents[WebDataGrid.EventDataFilteringID]);
                    }
                    if (gridEvents[WebDataGrid.EventDataFilteredID] != null)
                    {
                        this.Grid.GridEvents.AddHandler(WebDataGrid.EventDataFilteredID, gridEvents[WebDataGrid.EventDataFilteredID]);
                    }
                }
            }
        }

        #endregion

        #region ISupportPersistence Members

        /// <summary>
        /// Saves the default settings and, when checkbox filters exist, appends two child entries
        /// in order. The first is the UniqueValueFilters collection; the second is
        /// UseUniqueValueFilters, with one child per flag holding Key, Value and ColType.
        /// LoadSettings reads them back as the last two children.
        /// </summary>
        ControlData ISupportPersistence.SaveSettings()
        {
            PersistenceManager manager = PersistenceManager.GetInstance();
            ControlData data = manager.SaveControlByDefault(this, this.Name);
            // Without checkbox filters, neither entry is written, even if flags exist.
            if (HasUniqueValuesColumnFilters)
            {
                data.ChildControls.Add(manager.SaveCollectionProperty(_uniqueValuesColumnFilters, "UniqueValueFilters"));
                if (useUniqueValueFilter != null)
                {
                    ControlData useUniqueData = new ControlData();
                    useUniqueData.ControlId = "UseUniqueValueFilters";
                    foreach (KeyValuePair<string, bool> pair in useUniqueValueFilter)
                    {
                        ControlData itemData = new ControlData();
                        itemData.Properties.Add(new PropertyData() { Name = "Key", Value = pair.Key });
                        itemData.Properties.Add(new PropertyData() { Name = "Value", Value = pair.Value });
                        // ColType is the stored type of the first checkbox filter on that key, or
                        // empty when there is none, and lets LoadSettings fill in types missing
                        // from the restored filters.
                        string columnType = "";
                        if (_uniqueValuesColumnFilters != null && _uniqueValuesColumnFilters.Contains(pair.Key))
                            columnType = _uniqueValuesColumnFilters[pair.Key].ColumnType;
                        itemData.Properties.Add(new PropertyData() { Name = "ColType", Value = columnType });
                        useUniqueData.ChildControls.Add(itemData);
                    }
                    data.ChildControls.Add(useUniqueData);
                }
            }
            return data;
        }

        /// <summary>
        /// Loads the default settings, then takes the last two children and checks their ControlIds
        /// before using them, so other children are left alone. Flags and column types are read by
        /// property position 0, 1 and 2, so their order in SaveSettings must not change.
        /// </summary>
        void ISupportPersistence.LoadSettings(ControlData data)
        {
            PersistenceManager manager = PersistenceManager.GetInstance();
            manager.LoadControl(this, data);
            // The filters entry is expected second to last and the flags entry last, the order
            // SaveSettings appends them in.
            ControlData filtersData = data.HasChildControls ? data.ChildControls[data.ChildControls.Count - 2] : null;
            ControlData useUniqueData = data.HasChildControls ? data.ChildControls[data.ChildControls.Count - 1] : null;
            Dictionary<string, string> columnTypes = new Dictionary<string, string>();
            if (useUniqueData != null && useUniqueData.ControlId == "UseUniqueValueFilters" && useUniqueData.HasChildControls)
            {
                useUniqueValueFilter = new Dictionary<string, bool>();
                foreach (ControlData itemData in useUniqueData.ChildControls)
                {
                    // Dictionary.Add throws on a repeated key, so each column may appear only once
                    // among the saved flags.
                    useUniqueValueFilter.Add(itemData.Properties[0].Value as string, (bool)itemData.Properties[1].Value);
                    columnTypes.Add(itemData.Properties[0].Value as string, (string)itemData.Properties[2].Value);
                }
            }
            if (filtersData != null && filtersData.ControlId == "UniqueValueFilters")
            {
                foreach (ControlData filterData in filtersData.ChildControls)
                {
                    ColumnFilter filter = new ColumnFilter(Grid);
                    manager.LoadControl(filter, filterData);
                    // A restored filter without a type takes it from the flag entry for its
                    // column, then joins UniqueValuesColumnFilters after any filters already
                    // there.
                    if (string.IsNullOrEmpty(filter.ColumnType) && columnTypes.ContainsKey(filter.ColumnKey))
                        filter.ColumnType = columnTypes[filter.ColumnKey];
                    UniqueValuesColumnFilters.Add(filter);
                }
            }
        }

        #endregion
    }

}
