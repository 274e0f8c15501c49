// Stand-in (stubs/Infragistics.Web): WebHierarchicalDataGrid, the hierarchical grid whose source
// is not in 063. Written from what 063's own files (ContainerGrid, Band, HierarchicalGridBot,
// HierarchicalGridBindingManager, the grouping and behavior files) and pages 025/026 call on it;
// members nothing calls are left out. The grid is a band (IBand) holding the root level's settings
// (columns, behaviors, CSS classes, child bands); its rows live in GridView, a ContainerGrid
// (063's own) that it adds as its only child control and renders as a plain HTML table. Client
// scripts are not in the tree, so the XSL rendering hooks of the renderer do nothing. Hierarchical
// events that no page handles (row islands, expand/collapse, grouping) are raised to no one: the
// raisers report "not cancelled".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
    [ParseChildren(true)]
    [PersistChildren(false)]
    [ToolboxData("<{0}:WebHierarchicalDataGrid runat=server></{0}:WebHierarchicalDataGrid>")]
    public class WebHierarchicalDataGrid : HierarchicalDataBoundControlMain, IBand
    {
        private ContainerGrid _gridView;
        private GridFieldCollection _columns;
        private BandBehaviors _behaviors;
        private BandCollection _bands;
        private HierarchicalGridGroupingSettings _groupingSettings;
        private GridHierarchicalBehaviorEvents _behaviorEvents;
        private GridBehaviorsImageButton _expandButton;
        private GridBehaviorsImageButton _collapseButton;
        private EditorProviderCollection _editorProviders;
        private ItemTemplateCollection _templates;
        private DataGridAutoPostBackFlags _autoPostBackFlags;
        private ExpandCollapseAnimation _expandCollapseAnimation;
        private RootItem _rootItem;

        internal bool _initialized;
        internal bool savingViewState;
        internal int loadPostDataChildCounter;
        internal int raisePostDataChangedEventChildCounter;
        internal string postDataKeyInternal;
        internal NameValueCollection postCollectionInternal;

        private static readonly object EventInitializeRow = new object();

        public WebHierarchicalDataGrid()
        {
        }

        #region The root grid

        /// <summary>The ContainerGrid that shows the top level rows.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContainerGrid GridView
        {
            get
            {
                if (_gridView == null)
                {
                    _gridView = new ContainerGrid(this, null, this);
                    _gridView.ID = "GridView";
                    _gridView.Level = 0;
                }
                return _gridView;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContainerGridRecordCollection Rows
        {
            get { return this.GridView.Rows; }
        }

        protected override void CreateChildControls()
        {
            if (!this.Controls.Contains(this.GridView))
                this.Controls.Add(this.GridView);
            base.CreateChildControls();
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.EnsureChildControls();
            _initialized = true;
            this.GridView.CopyClientEventsToRunBot();
        }

        public override void DataBind()
        {
            this.EnsureChildControls();
            this.GridView.DataBind();
        }

        protected override RendererBase CreateRenderer()
        {
            return new HierarchicalGridRenderer();
        }

        public new HierarchicalGridRenderer Renderer
        {
            get { return (HierarchicalGridRenderer)base.Renderer; }
        }

        protected override RunBot CreateRunBot()
        {
            return new HierarchicalGridBot(this);
        }

        protected override DataBindingManager CreateDataBindingManager(WebControl control)
        {
            return new HierarchicalGridBindingManager(control);
        }

        internal new HierarchicalGridBindingManager DataBindingManager
        {
            get { return (HierarchicalGridBindingManager)base.DataBindingManager; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RootItem RootItem
        {
            get
            {
                if (_rootItem == null)
                    _rootItem = new RootItem(this);
                return _rootItem;
            }
        }

        internal new bool DesignMode
        {
            get { return base.DesignMode; }
        }

        internal bool HasDataSource
        {
            get { return this.GetDataSource() != null; }
        }

        /// <summary>The data view of a band's data member, when the source is a data source control.</summary>
        internal DataSourceObjectView GetDataView(string dataMember, ContainerGrid grid, bool searchChildren)
        {
            IDataSource source = this.GetDataSource() as IDataSource;
            if (source == null)
                return null;
            return source.GetView(dataMember ?? string.Empty) as DataSourceObjectView;
        }

        #endregion

        #region Band settings of the root level

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [MergableProperty(false)]
        public GridFieldCollection Columns
        {
            get
            {
                if (_columns == null)
                {
                    _columns = new GridFieldCollection(this);
                    if (this.IsTrackingViewState)
                        ((IStateManager)_columns).TrackViewState();
                }
                return _columns;
            }
        }

        public bool HasColumns
        {
            get { return _columns != null && _columns.Count > 0; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [MergableProperty(false)]
        public Behaviors Behaviors
        {
            get
            {
                if (_behaviors == null)
                {
                    _behaviors = new BandBehaviors();
                    _behaviors.Owner = this;
                    if (this.IsTrackingViewState)
                        ((IStateManager)_behaviors).TrackViewState();
                }
                return _behaviors;
            }
        }

        public bool BandHasBehaviors
        {
            get { return _behaviors != null; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [MergableProperty(false)]
        public BandCollection Bands
        {
            get
            {
                if (_bands == null)
                {
                    _bands = new BandCollection();
                    _bands.InitializeReferences(this, this);
                    if (this.IsTrackingViewState)
                        ((IStateManager)_bands).TrackViewState();
                }
                return _bands;
            }
        }

        public bool HasBands
        {
            get { return _bands != null && _bands.Count > 0; }
        }

        GroupingSettings IBand.GroupingSettings
        {
            get { return this.GroupingSettings; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public HierarchicalGridGroupingSettings GroupingSettings
        {
            get
            {
                if (_groupingSettings == null)
                {
                    _groupingSettings = new HierarchicalGridGroupingSettings(this);
                    if (this.IsTrackingViewState)
                        ((IStateManager)_groupingSettings).TrackViewState();
                }
                return _groupingSettings;
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridBehaviorsImageButton ExpandButton
        {
            get
            {
                if (_expandButton == null)
                {
                    _expandButton = new GridBehaviorsImageButton(this.RunBot, PersistedPropertyNames.ExpansionColumnButtonID, SR.GetString("LD_WHDG_ExpandBtnToolTip"));
                    _expandButton.SetupDefaultImages("ighg_Expand.gif", "ighg_ExpandHover.gif", "ighg_ExpandPressed.gif");
                }
                return _expandButton;
            }
        }

        internal bool HasExpandButton
        {
            get { return _expandButton != null; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridBehaviorsImageButton CollapseButton
        {
            get
            {
                if (_collapseButton == null)
                {
                    _collapseButton = new GridBehaviorsImageButton(this.RunBot, PersistedPropertyNames.CollapseColumnButtonID, SR.GetString("LD_WHDG_CollapseBtnToolTip"));
                    _collapseButton.SetupDefaultImages("ighg_Collapse.gif", "ighg_CollapseHover.gif", "ighg_CollapsePressed.gif");
                }
                return _collapseButton;
            }
        }

        internal bool HasCollapseButton
        {
            get { return _collapseButton != null; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public EditorProviderCollection EditorProviders
        {
            get
            {
                if (_editorProviders == null)
                {
                    // The editors are hosted by the grid view, the grid that shows the cells.
                    _editorProviders = new EditorProviderCollection(this.GridView);
                    if (this.IsTrackingViewState)
                        ((IStateManager)_editorProviders).TrackViewState();
                }
                return _editorProviders;
            }
        }

        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ItemTemplateCollection Templates
        {
            get
            {
                if (_templates == null)
                    _templates = new ItemTemplateCollection(this);
                return _templates;
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public DataGridAutoPostBackFlags AutoPostBackFlags
        {
            get
            {
                if (_autoPostBackFlags == null)
                    _autoPostBackFlags = new DataGridAutoPostBackFlags(this.IsTrackingViewState);
                return _autoPostBackFlags;
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ExpandCollapseAnimation ExpandCollapseAnimation
        {
            get
            {
                if (_expandCollapseAnimation == null)
                    _expandCollapseAnimation = new ExpandCollapseAnimation();
                return _expandCollapseAnimation;
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ContainerGridClientEvents ClientEvents
        {
            get { return this.GridView.ClientEvents; }
        }

        [Browsable(false)]
        public GridHierarchicalBehaviorEvents BehaviorEvents
        {
            get
            {
                if (_behaviorEvents == null)
                    _behaviorEvents = new GridHierarchicalBehaviorEvents(this);
                return _behaviorEvents;
            }
        }

        public string Key
        {
            get { return this.RunBot.GetValue("Key", string.Empty); }
            set { this.RunBot.SetValue("Key", value); }
        }

        public virtual string DataKeyFields
        {
            get { return this.RunBot.GetValue("DataKeyFields", string.Empty); }
            set { this.RunBot.SetValue("DataKeyFields", value); }
        }

        public virtual bool IsSelfReference
        {
            get { return this.RunBot.GetValue("IsSelfReference", false); }
            set { this.RunBot.SetValue("IsSelfReference", value); }
        }

        public virtual bool AutoGenerateColumns
        {
            get { return this.RunBot.GetValue("AutoGenerateColumns", true); }
            set { this.RunBot.SetValue("AutoGenerateColumns", value); }
        }

        public virtual bool AutoGenerateBands
        {
            get { return this.RunBot.GetValue("AutoGenerateBands", true); }
            set { this.RunBot.SetValue("AutoGenerateBands", value); }
        }

        public string ItemCssClass
        {
            get { return this.RunBot.GetValue("ItemCssClass", string.Empty); }
            set { this.RunBot.SetValue("ItemCssClass", value); }
        }

        public string AltItemCssClass
        {
            get { return this.RunBot.GetValue("AltItemCssClass", string.Empty); }
            set { this.RunBot.SetValue("AltItemCssClass", value); }
        }

        public string HeaderCaptionCssClass
        {
            get { return this.RunBot.GetValue("HeaderCaptionCssClass", string.Empty); }
            set { this.RunBot.SetValue("HeaderCaptionCssClass", value); }
        }

        public string FooterCaptionCssClass
        {
            get { return this.RunBot.GetValue("FooterCaptionCssClass", string.Empty); }
            set { this.RunBot.SetValue("FooterCaptionCssClass", value); }
        }

        public string ExpandableAreaCssClass
        {
            get { return this.RunBot.GetValue("ExpandableAreaCssClass", string.Empty); }
            set { this.RunBot.SetValue("ExpandableAreaCssClass", value); }
        }

        public string ExpansionColumnCss
        {
            get { return this.RunBot.GetValue("ExpansionColumnCss", string.Empty); }
            set { this.RunBot.SetValue("ExpansionColumnCss", value); }
        }

        public int CellSpacing
        {
            get { return this.RunBot.GetValue("CellSpacing", 0); }
            set { this.RunBot.SetValue("CellSpacing", value); }
        }

        public bool ShowFooter
        {
            get { return this.RunBot.GetValue("ShowFooter", false); }
            set { this.RunBot.SetValue("ShowFooter", value); }
        }

        public bool ShowHeader
        {
            get { return this.RunBot.GetValue("ShowHeader", true); }
            set { this.RunBot.SetValue("ShowHeader", value); }
        }

        public Unit DefaultColumnWidth
        {
            get { return this.RunBot.GetValue("DefaultColumnWidth", Unit.Empty); }
            set { this.RunBot.SetValue("DefaultColumnWidth", value); }
        }

        public virtual bool EnableAjax
        {
            get { return this.RunBot.GetValue("EnableAjax", true); }
            set { this.RunBot.SetValue("EnableAjax", value); }
        }

        public virtual bool EnableDataViewState
        {
            get { return this.RunBot.GetValue("EnableDataViewState", false); }
            set { this.RunBot.SetValue("EnableDataViewState", value); }
        }

        public virtual bool EnableRelativeLayout
        {
            get { return this.RunBot.GetValue("EnableRelativeLayout", false); }
            set { this.RunBot.SetValue("EnableRelativeLayout", value); }
        }

        /// <summary>Levels bound on the first bind; -1 binds all.</summary>
        public int InitialDataBindDepth
        {
            get { return this.RunBot.GetValue("InitialDataBindDepth", -1); }
            set { this.RunBot.SetValue("InitialDataBindDepth", value); }
        }

        public int MaxDataBindDepth
        {
            get { return this.RunBot.GetValue("MaxDataBindDepth", -1); }
            set { this.RunBot.SetValue("MaxDataBindDepth", value); }
        }

        public int InitialExpandDepth
        {
            get { return this.RunBot.GetValue("InitialExpandDepth", 0); }
            set { this.RunBot.SetValue("InitialExpandDepth", value); }
        }

        public bool EnableEmptyRowIslands
        {
            get { return this.EnableEmptyRowIslandsInternal; }
            set { this.RunBot.SetValue("EnableEmptyRowIslands", value); }
        }

        internal bool EnableEmptyRowIslandsInternal
        {
            get { return this.RunBot.GetValue("EnableEmptyRowIslands", false); }
        }

        /// <summary>
        /// A band that sets neither flag takes both from the band above it (this grid at the top).
        /// </summary>
        internal void ResolveEnableEmptyRowIslands(Band band)
        {
            IBand parent = band.OwnerCollection == null ? null : band.OwnerCollection.Owner as IBand;
            if (parent == null)
                parent = this;
            IBand target = band;
            target.EnableEmptyRowIslands = parent.EnableEmptyRowIslands;
            target.EnableChildlessRowsPopulation = parent.EnableChildlessRowsPopulation;
        }

        public bool EnableChildlessRowsPopulation
        {
            get { return this.RunBot.GetValue("EnableChildlessRowsPopulation", false); }
            set { this.RunBot.SetValue("EnableChildlessRowsPopulation", value); }
        }

        /// <summary>Post data is processed after Page_Load, as the WebDataGrid does.</summary>
        internal bool DeferLoadPostDataProcessing
        {
            get { return true; }
        }

        #endregion

        #region IBand

        IList IBand.OwnerCollection
        {
            get { return null; }
        }

        string IBand.BandIndexAddress
        {
            get { return string.Empty; }
        }

        bool IBand.HasEmptyRowIslandBands
        {
            get
            {
                if (this.EnableEmptyRowIslandsInternal)
                    return true;
                foreach (IBand band in this.Bands)
                    if (band.EnableEmptyRowIslands)
                        return true;
                return false;
            }
        }

        void IBand.OnLoad()
        {
        }

        void IBand.OnUnLoad()
        {
        }

        #endregion

        #region Events and their raisers

        /// <summary>Raised for every row of every level.</summary>
        public event InitializeRowEventHandler InitializeRow
        {
            add { this.Events.AddHandler(EventInitializeRow, value); }
            remove { this.Events.RemoveHandler(EventInitializeRow, value); }
        }

        internal bool HandlesInitializeRow
        {
            get { return this.Events[EventInitializeRow] != null; }
        }

        internal void OnInitializeRow(RowEventArgs e)
        {
            InitializeRowEventHandler handler = (InitializeRowEventHandler)this.Events[EventInitializeRow];
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// In this stub the command is never passed to any handler, and the method always returns
        /// false. The real grid instead raises its ItemCommand event to page handlers.
        /// </summary>
        internal bool OnItemCommand(HandleCommandEventArgs e)
        {
            return false;
        }

        internal void OnHeaderCheckBoxClicked(HeaderCheckBoxEventArgs e)
        {
        }

        internal void OnContainerGridDataBinding(ContainerGrid grid, DataBindingEventArgs e)
        {
        }

        internal void OnRowIslandCreated(RowIslandEventArgs e)
        {
        }

        internal void OnRowIslandDataBinding(RowIslandEventArgs e)
        {
        }

        internal void OnRowIslandDataBound(RowIslandEventArgs e)
        {
        }

        internal bool OnEventRowIslandsPopulating(ContainerRowCancelEventArgs e)
        {
            return false;
        }

        internal void OnEventRowIslandsPopulated(ContainerRowEventArgs e)
        {
        }

        internal void OnEventRowExpanded(ContainerGridRecord row)
        {
        }

        internal void OnEventRowCollapsed(ContainerGridRecord row)
        {
        }

        internal void OnEventGroupedRowInitialized(ContainerGrid grid, GroupedRecord row)
        {
        }

        internal void OnColumnResized(object sender, ColumnResizingEventArgs e)
        {
        }

        internal bool OnGroupedColumnsChanging(IBand band, GroupByChangeAction action, GroupedColumn[] columns)
        {
            return false;
        }

        internal bool OnGroupedColumnsChanging(IBand band, GroupByChangeAction action, GroupedColumn[] columns, int index)
        {
            return false;
        }

        internal void OnGroupedColumnsChanged(IBand band, GroupByChangeAction action)
        {
        }

        /// <summary>Callbacks (AJAX) are not served: the grid works by full postbacks.</summary>
        internal void ProcessCallBack(string type, object value)
        {
        }

        #endregion

        #region Post data

        /// <summary>
        /// The child grids load first and then call this (see ContainerGrid.LoadPostData); the
        /// grid's own client state is loaded once every child has.
        /// </summary>
        internal bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            this.postDataKeyInternal = postDataKey;
            this.postCollectionInternal = postCollection;
            if (this.loadPostDataChildCounter >= 1 && postCollection != null)
                this.RunBot.HandleLoadPostData(postDataKey, postCollection);
            return true;
        }

        #endregion

        #region View state

        /// <summary>
        /// The root band's columns are saved with the grid, so that columns added in code (as a
        /// band's are) are there again before the root ContainerGrid copies them and loads its own
        /// state of them.
        /// </summary>
        protected override object SaveViewState()
        {
            this.savingViewState = true;
            try
            {
                return new Pair(base.SaveViewState(), _columns == null ? null : ((IStateManager)_columns).SaveViewState());
            }
            finally
            {
                this.savingViewState = false;
            }
        }

        protected override void TrackViewState()
        {
            base.TrackViewState();
            if (_columns != null)
                ((IStateManager)_columns).TrackViewState();
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = savedState as Pair;
            if (state == null)
                return;
            base.LoadViewState(state.First);
            if (state.Second != null)
                ((IStateManager)this.Columns).LoadViewState(state.Second);
        }

        #endregion
    }

    /// <summary>
    /// Renders a WebHierarchicalDataGrid: its root ContainerGrid (a child control) inside the grid's
    /// element. The XSL hooks the ContainerGrids attach to do nothing: rows are written as HTML by
    /// the grids' own renderers.
    /// </summary>
    public class HierarchicalGridRenderer : RendererBase
    {
        protected internal override void RenderContents(HtmlTextWriter writer)
        {
            WebHierarchicalDataGrid grid = (WebHierarchicalDataGrid)this.Control;
            writer.AddAttribute(HtmlTextWriterAttribute.Id, grid.ClientID);
            if (!string.IsNullOrEmpty(grid.CssClass))
                writer.AddAttribute(HtmlTextWriterAttribute.Class, grid.CssClass);
            if (!grid.Width.IsEmpty)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, grid.Width.ToString());
            if (!grid.Height.IsEmpty)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, grid.Height.ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            grid.GridView.RenderControl(writer);
            base.RenderContents(writer);
            writer.RenderEndTag();
        }

        internal void BehaviorEvents_AfterRecordXslRender(object sender, RenderingXslEventArgs e) { }
        internal void BehaviorEvents_CreateCustomTemplates(object sender, RenderingXslEventArgs e) { }
        internal void BehaviorEvents_BeforeRecordItemsXslRender(object sender, RenderingRowSelectorXslEventArgs e) { }
        internal void BehaviorEvents_PreRender(object sender) { }
        internal void BehaviorEvents_CaptionXslRendering(object sender, RenderingXslEventArgs e) { }
        internal void BehaviorEvents_RecordsXslRendering(object sender, XslRenderingEventArgs e) { }
        internal void BehaviorEvents_ImmediatelyBeforeContentRender(object sender, RenderEventArgs e) { }
        internal void BehaviorEvents_AfterContentRender(object sender, RenderEventArgs e) { }
        internal void BehaviorEvents_BeforeRecordXslRender(object sender, RenderingXslEventArgs e) { }
        internal void BehaviorEvents_RecordXslStyleAttributeRendering(object sender, XslRenderingEventArgs e) { }
        internal void BehaviorEvents_BeforeAuxiliaryRecordXslRender(object sender, RenderingXslEventArgs e) { }
    }

    /// <summary>The style set of the hierarchical grid (the grid's own style sheet only).</summary>
    public class HierarchicalGridStyleBot : Infragistics.Web.UI.Framework.AppStyling.StyleBot
    {
        public HierarchicalGridStyleBot(Control control, Infragistics.Web.UI.Framework.AppStyling.IProvideAppStyling iProvideAppStyling)
            : base(control, iProvideAppStyling)
        {
        }
    }

    /// <summary>The row island (child ContainerGrid) an event is about.</summary>
    public class RowIslandEventArgs : EventArgs
    {
        public RowIslandEventArgs(ContainerGrid rowIsland)
        {
            this.RowIsland = rowIsland;
        }

        public ContainerGrid RowIsland { get; private set; }
    }

    /// <summary>How child rows slide open; the client script that plays it is not in the tree.</summary>
    public class ExpandCollapseAnimation
    {
        /// <summary>
        /// In this stub the animation has no settings and puts nothing into the client state. The
        /// real class carries its slide settings to the grid's client script.
        /// </summary>
        internal object SaveToClient()
        {
            return null;
        }
    }
}
