/*
 * Provides the grid that shows a row island in a hierarchical grid, and also the main grid's own
 * top-level view when its band is the main grid. Most settings fall back to the band when this
 * grid's own state holds no value, and others always follow the main grid. Columns and behaviors
 * are copied from the band and the parent grid on first use, and rendering events are routed to
 * the main grid's renderer. After binding, rows are grouped by the band's grouped columns and
 * cells are marked for merging. Postback data is processed bottom-up through per-grid child
 * counters, and load-on-demand callbacks populate and render the islands of one expanding row.
 */
namespace Infragistics.Web.UI.GridControls
{
    using System;
    using System.Data;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Security;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.Text;
    using System.Xml.XPath;
    using Infragistics.Web.UI;
    using Infragistics.Web.UI.LayoutControls;
    using Infragistics.Web.UI.GridControls.Design;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Xml;
    using Infragistics.Web.UI.Framework.Data;
    using Infragistics.Web.UI.Framework.Persistence;
    using Infragistics.Web.UI.ListControls;
    using Infragistics.Web.Resources;
    using Infragistics.Web.UI.Framework;

    #region ContainerGrid

    /// <summary>
    /// A data grid that also implements IBand, so it can stand in for a band. Many getters return
    /// the local value only when one was stored, and otherwise read the band or the main grid. It
    /// is hidden from the toolbox and the designer. Instances are created either with the
    /// parameterless constructor, as manual load-on-demand grids, or by the main grid with an owner
    /// collection and a band.
    /// </summary>
    [
        ToolboxItem( false ),
        DesignTimeVisible( false )
    ]
    public class ContainerGrid : WebDataGrid, IBand, IXPathDataNavigableChild, IXPathDataNavigableObject, IAppStylingPriority, ICollectionObject, IStateManager, IPostBackDataHandler
    {
        #region Constructors

        /// <summary>
        /// Marks the grid as manual load-on-demand. From then on IsManualLoadOnDemand is true,
        /// AutoGenerateColumns defaults to true while there are no columns, EnableDataViewState is
        /// forced on, and SaveViewState records the "__manualLOD" flag so the mode survives
        /// postbacks. _mainGrid stays unset until OnAddedToCollection derives it from the owner
        /// collection.
        /// </summary>
        public ContainerGrid()
            : base()
        {
            this._manualLoadOnDemand = true;
            this._initColumnsInternal = true;
        }

        /// <summary>
        /// Links the grid to the collection that holds it, whose Owner becomes ParentRow, to the
        /// main grid that most settings delegate to, and to the band that supplies the fallback
        /// values. _manualLoadOnDemand keeps its default of false, so DataBind routes through the
        /// main grid's DataBindingManager.
        /// </summary>
        protected internal ContainerGrid( WebHierarchicalDataGrid mainGrid, ContainerGridCollection owner, IBand band )
            : base()
        {
            this._owner = owner;
            this._mainGrid = mainGrid;
            this.Band = band;
            this._initColumnsInternal = true;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Hierarchical grid this grid belongs to. It supplies the renderer, client events, data
        /// source and many forwarded settings, so most members assume it is set.
        /// </summary>
        private WebHierarchicalDataGrid      _mainGrid;
        /// <summary>
        /// Band whose settings, columns and behaviors this grid falls back to. It may be the main
        /// grid itself, in which case this grid is the main grid's top-level view.
        /// </summary>
        private IBand                        _band;
        /// <summary>
        /// Nesting level. It is persisted in slot 1 of the view state array rather than through the
        /// state bag. PreserveBandColumnProperties copies hidden state only when the level is above
        /// 0.
        /// </summary>
        private int                          _level;
        /// <summary>
        /// Collection that holds this island. Its Owner record is ParentRow, and it is also the
        /// XPath parent and the source of ChildIndex and ICollectionObject.Index.
        /// </summary>
        private ContainerGridCollection      _owner;
        /// <summary>
        /// _initBehaviors starts true so the first BehaviorsInternal read copies behaviors from the
        /// band and the parent grid. DeleteBehaviors sets it back to true.
        /// </summary>
        private bool                         _manualLoadOnDemand,
                                             _initBehaviors=true;
        /// <summary>
        /// -1 means "not set". TotalRowCount then computes the count instead of returning the
        /// stored value. _indent is returned by GroupIndent and is not changed here.
        /// </summary>
        private int                          _totalRowCount=-1,
                                             _indent=-1;
        private Dictionary<string, string>   _groups = new Dictionary<string, string>();
        /// <summary>
        /// Holds a client events object created before the main grid finished initializing.
        /// CopyClientEventsToRunBot moves it into RunBot once initialization is done and then
        /// clears the field.
        /// </summary>
        private ClientEventsBase             _clientEventsTemporary;
        /// <summary>
        /// Number of direct child ContainerGrids that have a parent row. It is recounted in
        /// LoadViewState and is the target the postback child counters must reach before this grid
        /// processes its own post data.
        /// </summary>
        internal int                         _childGridsCount;
        /// <summary>
        /// Set by GroupRows when a group boundary is met and at least one grouped column merges
        /// cells. It is not cleared here.
        /// </summary>
        internal bool                        _needsMerging;

        /// <summary>
        /// State-bag keys used through RunBot. WIDTH and HEIGHT are checked with HasValue to tell
        /// whether a size was stored locally before the band's size is copied.
        /// </summary>
        private const string EXPANDABLE_AREA_CSS = "CG0";
        private const string WIDTH = "CG1";
        private const string EXPANSION_COLUMN_CSS = "CG2";
        private const string HEIGHT = "CG3";

        /// <summary>
        /// Client descriptors that child islands add to this grid, their parent grid, during
        /// registration. CallbackRender writes them out as client objects.
        /// </summary>
        private List<DescriptorObject>       _childDescriptors;
        /// <summary>
        /// Row indexes of expanded rows whose child islands registered descriptors. Each index is
        /// added at most once.
        /// </summary>
        private List<int>                    _visibleChildGridRowIndecies;

        /// <summary>
        /// Each handler field is created once in InitHandlers, and a non-null value means it is
        /// subscribed. OnUnload unsubscribes it and sets it back to null, so InitHandlers can run
        /// again. _afterRecordXslRender also serves as the marker read by HandlersInitialized.
        /// </summary>
        private GridBehaviorEvents.AfterRecordXslRenderHandler              _afterRecordXslRender;
        private GridBehaviorEvents.CreateCustomTemplateHandler              _createCustomTemplate;
        private GridBehaviorEvents.BeforeRecordItemsXslRenderHandler        _beforeRecordItemsXslRender;
        private GridBehaviorEvents.PreRenderHandler                         _preRender;
        private GridBehaviorEvents.CaptionXslRenderingHandler               _captionXslRendering;
        private GridBehaviorEvents.RecordsXslRenderingHandler               _recordsXslRendering;
        private GridHierarchicalBehaviorEvents.ShowFooterChangedHandler     _showFooterChanged;
        private GridHierarchicalBehaviorEvents.ShowHeaderChangedHandler     _showHeaderChanged;
        private GridBehaviorEvents.BeforeRecordXslRenderHandler             _beforeRecordXslRender;
        private GridBehaviorEvents.RecordXslStyleAttributeRenderingHandler  _recordXslStyleAttributeRendering;
        private GridBehaviorEvents.ImmediatelyBeforeContentRenderHandler    _immediatelyBeforeContentEvent;
        private GridBehaviorEvents.AfterContentRenderHandler                _afterContentEvent;
        private GridBehaviorEvents.DataBindingHandler                       _dataBinding;
        private GridBehaviorEvents.DataBoundHandler                         _dataBound;
        private GridBehaviorEvents.BeforeAuxiliaryRecordXslRenderHandler    _beforeAuxiliaryRecordXslRender;
        private GridBehaviorEvents.RowUpdatedHandler                        _rowUpdatedHandler;
        private GridBehaviorEvents.BeforeFooterCaptionsXslRenderHandler     _beforeFooterCaptionRender;
        private GridBehaviorEvents.BeforeHeaderCaptionsXslRenderHandler     _beforeHeaderCaptionRender;
        private GridBehaviorEvents.GeneratingCellAttributesHandler          _generatingCellAttributesHandler;
        private GridBehaviorEvents.ContainerGridRecordExpandedChangedHandler _containerGridRecordExpandedChangedHandler;

        /// <summary>
        /// Group hierarchy built by GroupRows after data binding. Null until grouping runs or
        /// GroupedRows is read.
        /// </summary>
        private GroupedRecordCollection      _groupedRows;
        /// <summary>
        /// LoadViewState processes state only once per instance. Later calls return immediately.
        /// </summary>
        private bool                         _viewStateLoaded;
        /// <summary>
        /// Row count read back from the "rowsCount" view state entry. RaisePostDataChangedEvent
        /// uses it, when AJAX is enabled, to decide whether an empty island is removed.
        /// </summary>
        internal int?                        rowCount;
        /// <summary>
        /// After the first save, SaveViewState returns null unless the main grid is in a
        /// savingViewState pass.
        /// </summary>
        private bool                         _viewStateSaved;
        /// <summary>
        /// Guards DataBind against re-entry while the main grid's DataBindingManager is binding
        /// this island.
        /// </summary>
        private bool                         _isDataBinding;
        /// <summary>
        /// Null until DoesGridHaveRecords is first read. Only a change from false to true sets
        /// DoesGridHaveRecordsChanged.
        /// </summary>
        private bool?                        _doesGridHaveRecords;
        private bool                         _doesGridHaveRecordsChanged;
        /// <summary>
        /// Both are built lazily by the Xml getter. When node is set, it is returned in place of
        /// _gridXml so the island appears in its parent's XML as pre-rendered HTML.
        /// </summary>
        private XPathGrid                    _gridXml;
        private XPathNavigableText           node;
        /// <summary>
        /// Counter for the bottom-up LoadPostData scheme. Each child island increments it after
        /// handling its own post data, and the last child's increment lets this grid proceed with
        /// the key and collection stored in the next two fields.
        /// </summary>
        internal int                         loadPostDataChildCounter;
        internal string                      postDataKeyInternal;
        internal NameValueCollection         postCollectionInternal;
        /// <summary>
        /// Read by GroupRows as one of the conditions for raising GroupedRowInitialized on a
        /// postback.
        /// </summary>
        internal bool                        _needToRaiseGrowRowInit;
        /// <summary>
        /// Set after this grid's RaisePostDataChangedEvent work runs. EnsureChildControls and
        /// GroupRows wait for it before populating or raising events.
        /// </summary>
        private bool                         _isPostDataChangedProccessed;
        /// <summary>
        /// Counter for the bottom-up RaisePostDataChangedEvent scheme, with the same pattern as
        /// loadPostDataChildCounter.
        /// </summary>
        internal int                         raisePostDataChangedEventChildCounter;
        private bool                         _forceEmptyRowIslandDisplay;
        /// <summary>
        /// Identity of the row being expanded by a load-on-demand callback, taken from the callback
        /// context. EnsureChildControls resolves it into _expandingRow.
        /// </summary>
        internal IDPair                      _expandingRowID;
        internal ContainerGridRecord         _expandingRow;
        /// <summary>
        /// Once PopulateRecord reports a cancelled population for the expanding row,
        /// EnsureChildControls stops trying again.
        /// </summary>
        private bool                         _lodCanceled;
        private bool                         _isRenderingForLOD;
        /// <summary>
        /// Re-entrancy guard for EnsureChildControls. Every exit path of that method resets it.
        /// </summary>
        private bool                         _insideEnsureChildControls;
        /// <summary>
        /// Makes the population pass in EnsureChildControls run at most once.
        /// </summary>
        private bool                         _populated;
        /// <summary>
        /// Flags that child islands read through IsParentRowPopulating and
        /// IsParentProcessingPopulatingLogic while this grid runs PopulateRecord.
        /// </summary>
        internal bool                        _populatingRecord;
        internal bool                        _inPopulatingLogic;

        #endregion // Private Members

        #region Public Properties

        /// <summary>
        /// Gets the ClientEvents instance owned by the <see cref="WebHierarchicalDataGrid"/> that contains this ContainerGrid.
        /// </summary>
        [
        LocalizedCategory( "LC_Behavior" ),
        LocalizedDescription( "LD_P_ClientEvents" ),
        TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
        PersistenceMode( PersistenceMode.InnerProperty )
        ]
        public new ContainerGridClientEvents ClientEvents
        {
            // A grid whose band is the main grid owns the client events. Before the main grid
            // initializes, outside design mode, a temporary object is created and cached.
            // Otherwise any cached object is pushed into RunBot, yet the local reference still
            // returns it for this call. With nothing cached, the base object is used. Islands of
            // child bands return the main grid's ClientEvents, so all islands share one set of
            // client handlers.
            get
            {
                if ( this.Band == MainGrid )
                {
                    ClientEventsBase ret = _clientEventsTemporary;

                    if ( ret == null &&
                         !this.DesignMode &&
                         !MainGrid._initialized )
                        ret = _clientEventsTemporary = CreateClientEvents();
                    else
                        CopyClientEventsToRunBot();

                    if ( ret == null )
                        ret = base.GetClientEventsObject();

                    return (ContainerGridClientEvents)ret;
                }
                else
                    return this.MainGrid.ClientEvents;
            }
        }

        /// <summary>
        /// Passes the current tracking state so the new events object tracks view state from the
        /// start if this grid already does.
        /// </summary>
        protected override ClientEventsBase CreateClientEvents()
        {
            return new ContainerGridClientEvents( this, this.IsTrackingViewState );
        }

        /// <summary>
        /// Does nothing while nothing is cached or the main grid is not yet initialized. After the
        /// move the field is null, so later ClientEvents reads fall through to the RunBot's events.
        /// </summary>
        internal void CopyClientEventsToRunBot()
        {
            if ( _clientEventsTemporary == null )
                return;

			if ( !this.MainGrid._initialized )
				return;

            this.RunBot.ClientEvents = _clientEventsTemporary;
            _clientEventsTemporary = null;
        }

        internal void SetID( string ID )
        {
            this.ID = ID;
        }

        #region Band/MainGrid

        /// <summary>
        /// Gets the <see cref="WebHierarchicalDataGrid"/> instance that contains this ContainerGrid.
        /// </summary>
        public WebHierarchicalDataGrid MainGrid
        {
            get { return this._mainGrid; }
        }

        #region Parent Row Info
        /// <summary>
        /// Gets the <see cref="ContainerGridRecord"/> that this ContainerGrid is a row island for.
        /// </summary>
        public ContainerGridRecord ParentRow
        {
            // The owner collection's Owner is the record this island hangs under. A grid without
            // an owner, such as the main grid's view, has no parent row and returns null.
            get
            {
                if ( this._owner != null )
                    return this._owner.Owner;

                return null;
            }
        }
        #endregion // Parent Row Info

        /// <summary>
        /// Excluded from persistence because it is saved through slot 1 of the view state array.
        /// </summary>
        [PersistenceIgnore]
        public int Level
        {
            get { return this._level; }
            set{ this._level = value; }
        }

        /// <summary>
        /// Gets or sets the comma separated list of values for data key columns.
        /// </summary>
        /// <remarks>
        /// The DataKeyFields property should be set at design-time to identify the fields in the data source whose associated column(s) are the 
        /// primary key(s) of the data sourceUrl.
        /// </remarks>
        public override string DataKeyFields
        {
            // A non-empty local value wins. Otherwise the band's value is used. For example, an
            // empty local value with a band value of "ID" returns "ID". Without a band, the base
            // value, possibly empty, is returned.
            get
            {
                if ( String.IsNullOrEmpty( base.DataKeyFields ) &&
                     this._band != null )
                {
                    return this._band.DataKeyFields;
                }

                return base.DataKeyFields;
            }
        }

        public override bool AutoGenerateColumns
        {
            // Resolution order: an explicitly stored value wins. A manual load-on-demand grid with
            // no columns then auto-generates. After that the band decides. Only when there is no
            // band does the base default apply.
            get
            {
                if ( !base.RunBot.HasValue( AUTOGENERATECOLUMNS_PROP ) )
                {
                    if ( this.IsManualLoadOnDemand &&
                         this.Columns.Count == 0 )
                    {
                        return true;
                    }

                    if ( this._band != null )
                        return this._band.AutoGenerateColumns;
                }

                return base.AutoGenerateColumns;
            }
        }

        [
        Browsable( false ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
        ]
        public override bool HasDataSource
        {
            // Islands bind from the main grid's data source, so the main grid decides whether one
            // exists.
            get { return this.MainGrid.HasDataSource; }
        }

        public bool IsManualLoadOnDemand
        {
            get
            {
                return this._manualLoadOnDemand;
            }
        }

        [ PersistenceIgnore ]
        public override string StyleSetName
        {
            get
            {
                // For islands of child bands, the first read with no local value writes the main
                // grid's style set name into this grid's own state. Later reads return that stored
                // copy even if the main grid changes.
                if ( this.Band != this.MainGrid && String.IsNullOrEmpty( base.StyleSetName ) )
                    base.StyleSetName = this.MainGrid.StyleSetName;

                return base.StyleSetName;
            }
            set
            {
                base.StyleSetName = value;
            }
        }

        [PersistenceIgnore]
        public override string StyleSetPath
        {
            get
            {
                // Same copy-on-first-read rule as StyleSetName, for the style set path.
                if ( this.Band != this.MainGrid && String.IsNullOrEmpty( base.StyleSetPath ) )
                    base.StyleSetPath = this.MainGrid.StyleSetPath;

                return base.StyleSetPath;
            }
            set
            {
                base.StyleSetPath = value;
            }
        }

        [Browsable(false)]
        public override bool OptimizeCollectionsState
        {
            get
            {
                // All islands use the main grid's collection-state optimization setting, and there
                // is no local override.
                return this.MainGrid.OptimizeCollectionsState;
            }
        }

        [PersistenceIgnore]
        public IBand Band
        {
            get{ return this._band; }
            set{ this._band = value;}
        }

        internal bool HasBand
        {
            get{ return this._band != null; }
        }

        /// <summary>
        /// Counts only direct ContainerGrid children that have a parent row, which are the child
        /// islands. LoadPostData and RaisePostDataChangedEvent compare their counters against this
        /// value, so it must be current before postback processing starts.
        /// </summary>
        private void DetermineChildGridsCount()
        {
            this._childGridsCount = 0;
            foreach ( Control ctrl in this.Controls )
            {
                if ( ctrl != null && ctrl is ContainerGrid && ((ContainerGrid)ctrl).ParentRow != null )
                {
                    this._childGridsCount++;
                }
            }
        }

        /// <summary>
        /// Uses the same test as DetermineChildGridsCount, but stops at the first match instead of
        /// counting.
        /// </summary>
        internal bool HasChildGrids()
        {
            foreach ( Control ctrl in this.Controls )
            {
                if ( ctrl != null && ctrl is ContainerGrid && ((ContainerGrid)ctrl).ParentRow != null )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Created on first access, so reading it never returns null.
        /// </summary>
        internal List<DescriptorObject> ChildDescriptors
        {
            get
            {
                if ( this._childDescriptors == null )
                    this._childDescriptors = new List<DescriptorObject>();

                return this._childDescriptors;
            }
        }

        internal List<int> VisibleChildGridRowIndecies
        {
            get
            {
                if ( this._visibleChildGridRowIndecies == null )
                    this._visibleChildGridRowIndecies = new List<int>();

                return this._visibleChildGridRowIndecies;
            }
        }

        #region EXPERIMENTAL

        /// <summary>
        /// EXPERIMENTAL - The grid will treat this grid as a self reference 
        /// </summary>
        /// <remarks>
        /// EXPERIMENTAL
        /// </remarks>
        [DefaultValue(false)]
        [PersistenceIgnore]
        public virtual bool IsSelfReference
        {
            // The band decides when there is one. Otherwise the grid inherits the setting from the
            // grid that owns its parent row. With neither, the result is false. The setter always
            // throws, so the value can only be changed on the band.
            get
            {
                if ( this._band != null )
                    return this._band.IsSelfReference;

                return this.ParentRow != null && this.ParentRow.OwnerControl.IsSelfReference;
            }
            set
            {
                throw new NotSupportedException( SR.GetString("WHDG_CG_SetSelfRefException" ) );
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [PersistenceIgnore]
        public Infragistics.Web.UI.GridControls.BandCollection Bands
        {
            // Returns null rather than an empty collection when there is no band.
            get
            {
                if ( this._band == null ) 
                    return null;

                return this._band.Bands;
            }
        }
        #endregion // EXPERIMENTAL

        #region Band related members

        public bool HasBands
        {
            get
            {
                if ( this._band == null )
                    return false;

                return this._band.HasBands;
            }
        }

        #endregion // Band related members

        #endregion // Band/MainGrid

        #region ContainerGridCollection/GridFieldCollection members

        /// <summary>
        /// Gets a list of fields that have been defined for a <ju:WebHierarchicalDataGrid>.
        /// </summary>
        public override GridFieldCollection Columns
        {
            // On first access, copies the band's columns into this grid when the band has columns
            // and this grid reports none of its own. Later reads return the grid's own collection,
            // so changes to the band's columns are not copied again.
            get
            {
                if ( this._band != null &&
                     this._band.Columns.Count > 0 &&
                     !HasColumns )
                {
                    InitializeColumns();
                }

                return base.Columns;
            }
        }

        /// <summary>
        /// Adds a clone of every band column, made with Clone(false), in band order. It reads
        /// Page.IsPostBack, so it runs only once the grid is on a page. The add flag differs
        /// between the first request and postbacks.
        /// </summary>
        private void InitializeColumns()
        {
            for ( int i = 0; i < this._band.Columns.Count; i++ )
            {
                base.Columns.Add( this._band.Columns[i].Clone( false ) as GridField, this.Page.IsPostBack == false, false );
            }
        }

        #endregion // ContainerGridCollection/GridFieldCollection members

        #region WebDataGrid members

        /// <summary>
        /// Like the three CSS overrides after it, this uses a locally stored value first, then the
        /// band's value, and only without a band the base default.
        /// </summary>
        public override string AltItemCssClass
        {
            get
            {
                if ( !base.RunBot.HasValue(ALTITEMCSSCLASS_PROP) && this._band != null )
                    return this._band.AltItemCssClass;

                return base.AltItemCssClass;
            }
        }
        public override string FooterCaptionCssClass
        {
            get
            {
                if ( !base.RunBot.HasValue(FOOTERCSSCLASS) && this._band != null )
                    return this._band.FooterCaptionCssClass;

                return base.FooterCaptionCssClass;
            }
        }
        public override string HeaderCaptionCssClass
        {
            get
            {
                if ( !base.RunBot.HasValue(HEADERCSSCLASS) && this._band != null )
                    return this._band.HeaderCaptionCssClass;

                return base.HeaderCaptionCssClass;
            }
        }
        public override string ItemCssClass
        {
            get
            {
                if ( !base.RunBot.HasValue( ITEMCSSCLASS_PROP ) && this._band != null )
                    return this._band.ItemCssClass;

                return base.ItemCssClass;
            }
        }

        /// <summary>
        /// For islands of child bands, a band height copied into this grid only when no local
        /// HEIGHT entry exists. An empty band height leaves the base value unchanged. The getter
        /// may therefore write state as a side effect.
        /// </summary>
        public override Unit Height
        {
            get
            {
                if ( this._band != null &&
                     !typeof( WebHierarchicalDataGrid ).IsAssignableFrom( this._band.GetType() ) &&
                     !base.RunBot.HasValue( HEIGHT ) )
                {
                    if ( !this._band.Height.IsEmpty )
                        base.Height = this._band.Height;
                }

                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        /// <summary>
        /// A non-empty band width is copied when no local WIDTH entry exists. Otherwise, and also
        /// for the main grid's own band, an island with no width of its own defaults to 100% if it
        /// is not the main grid's GridView, the main grid has a width and no field has a width. For
        /// example, a child island in an 800px main grid with no column widths becomes 100% wide.
        /// </summary>
        public override Unit Width
        {
            get
            {
                if ( this._band != null &&
                     !typeof( WebHierarchicalDataGrid ).IsAssignableFrom( this._band.GetType() ) &&
                     !base.RunBot.HasValue( WIDTH ) )
                {
                    if ( !this._band.Width.IsEmpty )
                    {
                        base.Width = this._band.Width;
                    }
                    else
                    {
                        if ( base.Width.IsEmpty && this != MainGrid.GridView && !this.MainGrid.Width.IsEmpty && !IsColumnWidthSet() )
                            base.Width = Unit.Percentage( 100 );
                    }
                }
                else
                {
                    if ( base.Width.IsEmpty && this != MainGrid.GridView && !this.MainGrid.Width.IsEmpty && !IsColumnWidthSet() )
                        base.Width = Unit.Percentage( 100 );
                }

                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }
        /// <summary>
        /// Same fallback as the CSS properties: local value, then the band's value, then the base
        /// default.
        /// </summary>
        public override Unit DefaultColumnWidth
        {
            get
            {
                if ( !base.RunBot.HasValue(DEFAULTCOLUMNWIDTH_PROP) && this._band != null )
                    return this._band.DefaultColumnWidth;

                return base.DefaultColumnWidth;
            }
        }

        #endregion // WebDataGrid members

        #region IBand Members

        /// <summary>
        /// IBand members this grid cannot answer itself are forwarded to the band and return null
        /// without one.
        /// </summary>
        IList IBand.OwnerCollection
        {
            get
            {
                if ( this._band == null )
                    return null;

                return this._band.OwnerCollection;
            }
        }
        string IBand.BandIndexAddress
        {
            get
            {
                if ( this._band == null )
                    return null;

                return this._band.BandIndexAddress;
            }
        }

        /// <summary>
        /// Override; not used for ContainerGrid rendering.
        /// </summary>
        [ PersistenceIgnore ]
        bool IBand.EnableEmptyRowIslands
        {
            // Reads false without a band. The setter forwards to the band and is silently ignored
            // when there is none.
            get
            {
                if ( this.HasBand == false ) return false;

                return this._band.EnableEmptyRowIslands;
            }
            set
            {
                if ( this.HasBand )
                    this._band.EnableEmptyRowIslands = value;
            }
        }

        /// <summary>
        /// Override; not used for ContainerGrid rendering.
        /// </summary>
        bool IBand.HasEmptyRowIslandBands
        {
            get
            {
                if ( this.HasBand == false ) return false;

                return this._band.HasEmptyRowIslandBands;
            }
        }

        /// <summary>
        /// Override; not used for ContainerGrid rendering.
        /// </summary>
        bool IBand.EnableChildlessRowsPopulation
        {
            // The setter is a no-op. The value is read from the band only, and is false without a
            // band.
            get
            {
                if ( this.HasBand == false ) return false;

                return this._band.EnableChildlessRowsPopulation;
            }
            set{ }
        }

        #endregion // IBand Members

        #region IBand members

        /// <summary>
        /// Same rule as DataKeyFields: a non-empty local value, otherwise the band's data member.
        /// </summary>
        public override string DataMember
        {
            get
            {
                if ( String.IsNullOrEmpty( base.DataMember ) &&
                     this._band != null )
                {
                    return this._band.DataMember;
                }

                return base.DataMember;
            }
            set
            {
                base.DataMember = value;
            }
        }

        #region ExpandableCss

        /// <summary>
        /// Stored under a RunBot key of its own. Unset values fall back to the band, and with
        /// neither a stored value nor a band the result is an empty string. ExpandableAreaCssClass
        /// below follows the same pattern.
        /// </summary>
        [DefaultValue( "" )]
        public string ExpansionColumnCss
        {
            get
            {
                if ( !RunBot.HasValue( EXPANSION_COLUMN_CSS ) && this._band != null )
                    return this._band.ExpansionColumnCss;

                return RunBot.GetValue( EXPANSION_COLUMN_CSS, String.Empty );
            }
            set
            {
                RunBot.SetValue( EXPANSION_COLUMN_CSS, value );
            }
        }

        [DefaultValue( "" )]
        public string ExpandableAreaCssClass
        {
            get
            {
                if ( !RunBot.HasValue( EXPANDABLE_AREA_CSS ) && this._band != null )
                    return this._band.ExpandableAreaCssClass;

                return RunBot.GetValue( EXPANDABLE_AREA_CSS, String.Empty );
            }
            set
            {
                RunBot.SetValue( EXPANDABLE_AREA_CSS, value );
            }
        }
        #endregion ExpandableCss

        #region WebDataGrid members

        /// <summary>
        /// CellSpacing, ShowFooter and ShowHeader all return the locally stored value first, then
        /// the band's, then the base default.
        /// </summary>
        public override int CellSpacing
        {
            get
            {
                if ( !base.RunBot.HasValue( CELLSPACING_PROP ) && this._band != null )
                    return this._band.CellSpacing;

                return base.CellSpacing;
            }
        }
        public override bool ShowFooter
        {
            get
            {
                if ( !base.RunBot.HasValue( SHOWFOOTER_PROP ) && this._band != null )
                    return this._band.ShowFooter;

                return base.ShowFooter;
            }
        }
        public override bool ShowHeader
        {
            get
            {
                if ( !base.RunBot.HasValue( SHOWHEADER_PROP ) && this._band != null )
                    return this._band.ShowHeader;

                return base.ShowHeader;
            }
        }

        #endregion // WebDataGrid members

        #region Key

        [PersistenceIgnore]
        public string Key
        {
            // The key always comes from the band, or is empty without one. The setter discards its
            // value, so the key can only be changed on the band.
            get
            {
                if ( this._band == null )
                    return String.Empty;

                return this._band.Key;
            }
            set
            {
            }
        }

        #endregion // Key

        #region AutoPostBackFlags
        /// <summary>
        /// No local value is consulted. The band's flags are used, or the main grid's when there is
        /// no band.
        /// </summary>
        public override DataGridAutoPostBackFlags AutoPostBackFlags
        {
            get
            {
                if ( this._band != null )
                    return this._band.AutoPostBackFlags;

                return this.MainGrid.AutoPostBackFlags;
            }
        }
        #endregion // AutoPostBackFlags


        #region ExpansionIndicator
        /// <summary>
        /// Expand and collapse images come from the band, or from the main grid when there is no
        /// band.
        /// </summary>
        public GridBehaviorsImageButton ExpandButton
        {
            get
            {
                if ( this._band != null )
                    return this._band.ExpandButton;

                return this.MainGrid.ExpandButton;
            }
        }

        public GridBehaviorsImageButton CollapseButton
        {
            get
            {
                if ( this._band != null )
                    return this._band.CollapseButton;

                return this.MainGrid.CollapseButton;
            }
        }
        #endregion // ExpansionIndicator

        #region BehaviorsInfo
        public bool BandHasBehaviors
        {
            get
            {
                // False when there is no band.
                return this._band != null && this._band.BandHasBehaviors;
            }
        }
        #endregion //BehaviorsInfo

        #region GroupingSettingsInfo
        GroupingSettings IBand.GroupingSettings
        {
            get
            {
                return null; //null, so GetGroupingSettings() on WebHierarchicalDataGrid goes on and checks if isbinding == null
            }
        }
        #endregion // GroupingSettingsInfo

        #region Private methods
        /// <summary>
        /// Returns true as soon as any field has a non-empty width. An empty field collection gives
        /// false. Width uses this to avoid forcing 100% width when column widths already size the
        /// grid.
        /// </summary>
        private bool IsColumnWidthSet()
        {
            foreach ( GridField field in this.Fields )
            {
                if ( !field.Width.IsEmpty )
                    return true;
            }

            return false;
        }
        #endregion //Private Methods

        #endregion IBand members

        #region Templates

        /// <summary>
        /// Looks in this grid's own templates first, then through the main grid's Templates for the
        /// first one whose TemplateID matches. Returns null if neither has a match, so islands can
        /// use templates defined only on the main grid.
        /// </summary>
        public override ItemTemplate FindTemplateById(string templateId)
        {            
            ItemTemplate template = base.FindTemplateById(templateId);
            if (template == null)
            {
                foreach (ItemTemplate itemtemplate in this.MainGrid.Templates)
                {
                    if (itemtemplate.TemplateID == templateId)
                    {
                        return itemtemplate;
                    }
                }
            }

            return template;
        }

        #endregion

        #region Behaviors
        /// <summary>
        /// Clears the behavior collection and re-arms _initBehaviors, so the next BehaviorsInternal
        /// read copies band and parent behaviors again. Does nothing if the collection was never
        /// created.
        /// </summary>
        internal void DeleteBehaviors()
        {
            if ( this._behaviors != null )
            {
                this._behaviors.PartialClear();
                this._behaviors.ClearList();
                _initBehaviors = true;
            }
        }

        /// <summary>
        /// The collection is created lazily and starts tracking view state at once if the grid
        /// already tracks, so later changes are recorded. Band behaviors are copied first and
        /// parent-grid behaviors second. A type is added only when it is not yet present, so for
        /// any type the band's copy wins over the parent's. New behaviors are created with
        /// Activator.CreateInstance, so every behavior type needs a public parameterless
        /// constructor.
        /// </summary>
        protected internal override GridBehaviorCollection BehaviorsInternal
        {
            get
            {
                if ( this._behaviors == null )
                {
                    this._behaviors = this.CreateBehaviors();
                    this._behaviors.Owner = this;

                    if ( this.IsTrackingViewState )
                        ((IStateManager)this._behaviors).TrackViewState();
                }

                if ( this._initBehaviors )
                {
                    // The flag is cleared before copying, so a read of this property that happens
                    // during the copy returns the collection without starting a second copy.
                    this._initBehaviors = false;

                    if ( this._band != null && this._band.BandHasBehaviors )
                    {
                        foreach ( GridBehavior bandBehavior in this._band.Behaviors )
                        {
                            if ( this._behaviors.GetBehaviorByType( bandBehavior.GetType() ) == null )
                            {
                                GridBehavior behavior = Activator.CreateInstance( bandBehavior.GetType() ) as GridBehavior;
                                this._behaviors.Add( behavior );
                                bandBehavior.CopyTo( behavior, true );

                                // Band events are copied only for islands of child bands, or for
                                // self-referencing grids other than the main grid's GridView. The
                                // main grid's own view keeps its events as they are.
                                if ( this._band != this.MainGrid || ( this.IsSelfReference && this != this.MainGrid.GridView ) )
                                {
                                    if ( typeof( IInheritableBehavior ).IsAssignableFrom( behavior.GetType() ) )
                                        ((IInheritableBehavior)behavior).CopyBandEvents( this._band );
                                }
                            }
                        }
                    }

                    // Inheritance from the parent grid applies only to islands of child bands that
                    // have a parent row. A behavior is inherited when it is inheritable with
                    // EnableInheritance on, or when it is not inheritable but is hierarchical.
                    if ( this._band != this.MainGrid && this.ParentRow != null && this.ParentRow.OwnerControl.HasBehaviors )
                    {
                        foreach ( GridBehavior parentBehavior in this.ParentRow.OwnerControl.BehaviorsInternal )
                        {
                            if ( this._behaviors.GetBehaviorByType( parentBehavior.GetType() ) == null )
                            {
                                bool isInheritable = typeof( IInheritableBehavior ).IsAssignableFrom( parentBehavior.GetType() );

                                if ( ( isInheritable && ((IInheritableBehavior)parentBehavior).EnableInheritance ) ||
                                     ( !isInheritable && typeof( IHierarchicalBehavior ).IsAssignableFrom( parentBehavior.GetType() ) ) )
                                {
                                    GridBehavior behavior = Activator.CreateInstance( parentBehavior.GetType() ) as GridBehavior;
                                    this._behaviors.Add( behavior );
                                    // CheckEnableInheritance is switched on only for the duration
                                    // of CopyTo and then reset. The self-reference flag is passed
                                    // through to the copy.
                                    parentBehavior.CheckEnableInheritance = true;
                                    parentBehavior.CopyTo( behavior, this.IsSelfReference );
                                    parentBehavior.CheckEnableInheritance = false;
                                }
                            }
                        }
                    }
                }

                // Set on every read if missing, so the collection always points back to this grid.
                if ( this._behaviors.ControlMain == null )
                    this._behaviors.ControlMain = this;

                return this._behaviors;
            }
        }
        #endregion // Behaviors

        #endregion // Public Properties

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool EnableEmbeddedJavaScript
        {
            // EnableEmbeddedJavaScript, EnableViewState, EnableAjax, Enabled and
            // EnableRelativeLayout follow the main grid and only override the getter, so an island
            // cannot differ from its main grid.
            get
            {
                return this.MainGrid.EnableEmbeddedJavaScript;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool EnableViewState
        {
            get
            {
                return this.MainGrid.EnableViewState;
            }
        }

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override bool EnableAjax
        {
            get
            {
                return this.MainGrid.EnableAjax;
            }
        }

        public override bool Enabled
        {
            get
            {
                return this.MainGrid.Enabled;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override bool EnableDataViewState
        {
            get
            {
                // Manual load-on-demand grids always keep data view state. This matches
                // SaveViewState, which forces EnableDataViewStateInternal on for them.
                if ( this.IsManualLoadOnDemand )
                    return true;

                return this.MainGrid.EnableDataViewState;
            }
        }

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override bool EnableRelativeLayout
        {
            get
            {
                return this.MainGrid.EnableRelativeLayout;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override AjaxIndicator AjaxIndicator
        {
            // Islands never provide their own AJAX indicator.
            get
            {
                return null;
            }
        }
        #endregion // Properties

        #region Events

        #region ActiveGroupedRowChanged
        /// <summary>
        /// Key under which the ActiveGroupedRowChanged handlers are stored.
        /// </summary>
        internal static readonly object  EventActiveGroupedRowChangedID = new object();



        /// <summary>
        /// Occurs when a different GroupedRecord becomes active.
        /// </summary>
        [
        GridBehaviorAttribute( typeof( Activation ) ),
        DisplayName("Activation.ActiveGroupedRowChanged"),
        LocalizedCategory( "LC_Behavior" ),
        LocalizedDescription( "LD_E_ActiveGroupedRowChanged" )
        ]
        public event ActiveGroupedRowChangedEventHandler ActiveGroupedRowChanged
        {
            // Handlers are stored in GridEvents under the static key object, so add and remove
            // pair up by that key.
            add
            {
                this.GridEvents.AddHandler( EventActiveGroupedRowChangedID, value );
            }
            remove
            {
                this.GridEvents.RemoveHandler( EventActiveGroupedRowChangedID, value );
            }
        }
        #endregion //ActiveGroupedRowChanged
        #endregion // Events

        #region Base class overrides

        #region OnLoad
        /// <summary>
        /// Wires the behavior-event handlers before base initialization finishes. This is skipped
        /// at design time.
        /// </summary>
        protected override void FinishInitializing()
        {
            if ( !DesignMode )
            {
				InitHandlers();
            }

            base.FinishInitializing();
        }

		/// <summary>
		/// Runs the base load first, then wires the handlers if they are not wired yet, for example
		/// at design time or after OnUnload removed them.
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			if ( !HandlersInitialized() )
				InitHandlers();

			//Make sure that footer captions are only created once so we don't have duplicate client ids.
			EnsureFooterCaptions();
			EnsureHeaderCaptions();
		}
        #endregion // OnLoad

        #region OnInit

        /// <summary>
        /// Hidden-column CSS classes are generated on full (non-async) requests, on callbacks of
        /// this grid or the main grid, and while this island is loading on demand.
        /// </summary>
        protected override bool ShouldGenerateHiddenCssClasses()
        {
            return ( !AppSettings.IsAjaxPostBack || this.RunBot.IsCallback || this.MainGrid.RunBot.IsCallback || this.IsLoadingOnDemand );
        }

        /// <summary>
        /// Adds one more case to the overload above: a field that has no HiddenCssClass yet. Even
        /// then, nothing is generated when the field's HiddenInternal is Empty.
        /// </summary>
        protected override bool ShouldGenerateHiddenCssClasses( ControlDataField field )
        {
            return (!AppSettings.IsAjaxPostBack || this.RunBot.IsCallback || this.MainGrid.RunBot.IsCallback || this.IsLoadingOnDemand || String.IsNullOrEmpty( field.HiddenCssClass )) && (field.HiddenInternal != DefaultableBoolean.Empty);
        }

        private bool HandlersInitialized()
        {
            // Only check one, doesn't need to check them all.
            return this._afterRecordXslRender != null;
        }
        /// <summary>
        /// Idempotent: each handler is created and subscribed only when its field is null, so
        /// repeated calls add nothing twice. Most handlers point at the main grid's Renderer, so
        /// every island renders through the main grid. The show-header and show-footer handlers
        /// subscribe to the main grid's events, so toggling those on the main grid refreshes every
        /// island's captions. Requires MainGrid to be set.
        /// </summary>
        protected internal virtual void InitHandlers()
        {
            if ( this._afterRecordXslRender == null )
            {
                this._afterRecordXslRender = new GridBehaviorEvents.AfterRecordXslRenderHandler( this.MainGrid.Renderer.BehaviorEvents_AfterRecordXslRender );
                this.BehaviorEvents.AfterRecordXslRender += _afterRecordXslRender;
            }

            if ( this._createCustomTemplate == null )
            {
                this._createCustomTemplate = new GridBehaviorEvents.CreateCustomTemplateHandler( this.MainGrid.Renderer.BehaviorEvents_CreateCustomTemplates );
                this.BehaviorEvents.CreateCustomTemplates += _createCustomTemplate;
            }

            if ( this._beforeRecordItemsXslRender == null )
            {
                this._beforeRecordItemsXslRender = new GridBehaviorEvents.BeforeRecordItemsXslRenderHandler( this.MainGrid.Renderer.BehaviorEvents_BeforeRecordItemsXslRender );
                this.BehaviorEvents.BeforeRecordItemsXslRender += _beforeRecordItemsXslRender;
            }

            if ( this._preRender == null )
            {
                this._preRender = new GridBehaviorEvents.PreRenderHandler( this.MainGrid.Renderer.BehaviorEvents_PreRender );
                this.BehaviorEvents.PreRender += _preRender;
            }

            // Header and footer caption handlers are wrapped in different delegate types but call
            // the same renderer method.
            if ( this._beforeFooterCaptionRender == null )
            {
                this._beforeFooterCaptionRender = new GridBehaviorEvents.BeforeFooterCaptionsXslRenderHandler( this.MainGrid.Renderer.BehaviorEvents_CaptionXslRendering );
                this.BehaviorEvents.BeforeFooterCaptionsXslRender += _beforeFooterCaptionRender;
            }

			if (this._beforeHeaderCaptionRender == null)
			{
                this._beforeHeaderCaptionRender = new GridBehaviorEvents.BeforeHeaderCaptionsXslRenderHandler( this.MainGrid.Renderer.BehaviorEvents_CaptionXslRendering );
                this.BehaviorEvents.BeforeHeaderCaptionsXslRender += _beforeHeaderCaptionRender;
            }

            if ( this._recordsXslRendering == null )
            {
                this._recordsXslRendering = new GridBehaviorEvents.RecordsXslRenderingHandler( this.MainGrid.Renderer.BehaviorEvents_RecordsXslRendering );
                this.BehaviorEvents.RecordsXslRendering += _recordsXslRendering;
            }

            if ( this._showFooterChanged == null )
            {
                this._showFooterChanged = new GridHierarchicalBehaviorEvents.ShowFooterChangedHandler( BehaviorEvents_ShowFooterChanged );
                this.MainGrid.BehaviorEvents.ShowFooterChanged += this._showFooterChanged;
            }

			if (this._showHeaderChanged == null)
			{
                this._showHeaderChanged = new GridHierarchicalBehaviorEvents.ShowHeaderChangedHandler( BehaviorEvents_ShowHeaderChanged );
                this.MainGrid.BehaviorEvents.ShowHeaderChanged += this._showHeaderChanged;
            }

			// The group-by area handler depends on the main grid's grouping settings at the time
			// of this call. For the top location it is the before-content hook; for the bottom
			// location it is the after-content hook, and only when the area is visible. Changing
			// the location later does not move a handler that is already subscribed.
			if ( this._immediatelyBeforeContentEvent == null && this.MainGrid.GroupingSettings.GroupByAreaLocation == GroupByAreaLocation.Top )
            {
                this._immediatelyBeforeContentEvent = new GridBehaviorEvents.ImmediatelyBeforeContentRenderHandler( this.MainGrid.Renderer.BehaviorEvents_ImmediatelyBeforeContentRender );
                this.BehaviorEvents.ImmediatelyBeforeContentRender += _immediatelyBeforeContentEvent;
            }

            if ( this._afterContentEvent == null &&
                 this.MainGrid.GroupingSettings.GroupAreaVisibility == Visibility.Visible &&
                 this.MainGrid.GroupingSettings.GroupByAreaLocation == GroupByAreaLocation.Bottom )
            {
                this._afterContentEvent = new GridBehaviorEvents.AfterContentRenderHandler( this.MainGrid.Renderer.BehaviorEvents_AfterContentRender );
                this.BehaviorEvents.AfterContentRender += _afterContentEvent;
            }

            if ( this._beforeRecordXslRender == null )
            {
                this._beforeRecordXslRender = new GridBehaviorEvents.BeforeRecordXslRenderHandler( this.MainGrid.Renderer.BehaviorEvents_BeforeRecordXslRender );
                this.BehaviorEvents.BeforeRecordXslRender += _beforeRecordXslRender;
            }

            if ( this._recordXslStyleAttributeRendering == null )
            {
                this._recordXslStyleAttributeRendering = new GridBehaviorEvents.RecordXslStyleAttributeRenderingHandler( this.MainGrid.Renderer.BehaviorEvents_RecordXslStyleAttributeRendering );
                this.BehaviorEvents.RecordXslStyleAttributeRendering += _recordXslStyleAttributeRendering;
            }

            if ( this._dataBinding == null )
            {
                this._dataBinding = new GridBehaviorEvents.DataBindingHandler( this.BehaviorEvents_DataBinding );
                this.BehaviorEvents.DataBinding += _dataBinding;
            }

            if ( this._dataBound == null )
            {
                this._dataBound = new GridBehaviorEvents.DataBoundHandler( this.BehaviorEvents_DataBound );
                this.BehaviorEvents.DataBound += _dataBound;
            }

            if ( this._beforeAuxiliaryRecordXslRender == null )
            {
                this._beforeAuxiliaryRecordXslRender = new GridBehaviorEvents.BeforeAuxiliaryRecordXslRenderHandler( this.MainGrid.Renderer.BehaviorEvents_BeforeAuxiliaryRecordXslRender );
                this.BehaviorEvents.BeforeAuxiliaryRecordXslRender += _beforeAuxiliaryRecordXslRender;
            }

            if ( this._rowUpdatedHandler == null )
            {
                this._rowUpdatedHandler = new GridBehaviorEvents.RowUpdatedHandler( BehaviorEvents_RowUpdated );
                this.BehaviorEvents.RowUpdated += _rowUpdatedHandler;
            }

            if ( this._generatingCellAttributesHandler == null )
            {
                 this._generatingCellAttributesHandler = new GridBehaviorEvents.GeneratingCellAttributesHandler( BehaviorEvents_GeneratingCellAttributesHandler );
                this.BehaviorEvents.GeneratingCellAttributes += _generatingCellAttributesHandler;
            }

            if ( this._containerGridRecordExpandedChangedHandler == null )
            {
                this._containerGridRecordExpandedChangedHandler = new GridBehaviorEvents.ContainerGridRecordExpandedChangedHandler( BehaviorEvents_ContainerGridRecordExpandedChanged );
                this.BehaviorEvents.ContainerGridRecordExpandedChanged += _containerGridRecordExpandedChangedHandler;
            }
        }
        
        /// <summary>
        /// When the band groups by at least one column, an updated row can change which group it
        /// falls into. The grid therefore clears its records, rebinds, which regroups through the
        /// DataBinding and DataBound handlers, and requests a full async render. ForcedDataBound
        /// tells the caller the rebind has happened.
        /// </summary>
        private void BehaviorEvents_RowUpdated(Object sender, RecordUpdatedEventArgs e)
        {
            if ( this.Band != null &&
                 this.Band.GroupingSettings.EnableColumnGroupingResolved &&
                 this.Band.GroupingSettings.GroupedColumns.Count > 0 )
            {
                e.ForcedDataBound = true;
                this.RequireRecordsClear = true;
                this.DataBind();
                this.RequestFullAsyncRender();
            }
        }

        /// <summary>
        /// Builds the group hierarchy once the bound rows are in Rows. This is skipped at design
        /// time and when the band has column grouping off.
        /// </summary>
        private void BehaviorEvents_DataBound( Object sender, EventArgs e )
        {
            if ( !this.RunBot.DesignMode && this.Band != null && this.Band.GroupingSettings.EnableColumnGroupingResolved )
            {
                this.GroupRows();
            }
        }

        /// <summary>
        /// Before binding, the data source is sorted by the grouping sort expression. GroupRows
        /// only compares neighbouring rows, so equal group values must be adjacent for each group
        /// to appear once. The sort-reset notification follows the sort change.
        /// </summary>
        private void BehaviorEvents_DataBinding( Object sender, EventArgs e )
        {
            if ( !this.RunBot.DesignMode && this.Band != null && this.Band.GroupingSettings.EnableColumnGroupingResolved )
            {
                DataSourceObjectView view = this.GetDataView();
                view.OwnerDataSource.Sort = this.GroupingSortExpression;
                this.BehaviorEvents.OnDataSourceSortReset();
            }
        }

        protected void BehaviorEvents_ShowHeaderChanged( Object sender )
        {
            // Hide/Show the CaptionBlocks based on the ShowHeader property
            this.EnsureHeaderCaptions();
        }

        protected void BehaviorEvents_ShowFooterChanged( Object sender )
        {
            // Hide/Show the CaptionBlocks based on the ShowFooter property
            this.EnsureFooterCaptions();
        }

        /// <summary>
        /// Adds merge CSS classes to cells of grouped columns based on the "IsMerged" mark set by
        /// GroupRows. Top gives the top and merge classes, Middle gives only the merge class, and
        /// Bottom gives the bottom and merge classes. None or a missing mark gives the same classes
        /// as Top. A separating space is added only if the builder already has text.
        /// </summary>
        private void BehaviorEvents_GeneratingCellAttributesHandler( Object sender, GeneratingCellAttributesEventArgs e )
        {
            if ( e.Cell != null && e.Cell.Column != null &&
                 this.Band != null && this.Band.GroupingSettings.GroupedColumns.Contains( e.Cell.Column.Key ) )
            {
                Merged cellMergeState = (e.Cell.ExtraInternalProps.ContainsKey("IsMerged")) ? (Merged)e.Cell.ExtraInternalProps["IsMerged"] : Merged.None;
                if ( e.StrBuilder.Length > 0 ) e.StrBuilder.Append( " " );

                switch ( cellMergeState )
                {
                    case Merged.Top:
                        e.StrBuilder.Append( this.MainGrid.RunBot.StyleBot.GetStyleClassString( StyleBotStyle.ColumnGroupingRowVertMergeTop ) );
                        e.StrBuilder.Append( " " );
                        e.StrBuilder.Append( this.MainGrid.RunBot.StyleBot.GetStyleClassString( StyleBotStyle.ColumnGroupingRowVertMerge ) );
                        break;
                    case Merged.Middle:
                        e.StrBuilder.Append( this.MainGrid.RunBot.StyleBot.GetStyleClassString( StyleBotStyle.ColumnGroupingRowVertMerge ) );
                        break;
                    case Merged.Bottom:
                        e.StrBuilder.Append( this.MainGrid.RunBot.StyleBot.GetStyleClassString( StyleBotStyle.ColumnGroupingRowVertMergeBottom ) );
                        e.StrBuilder.Append( " " );
                        e.StrBuilder.Append( this.MainGrid.RunBot.StyleBot.GetStyleClassString( StyleBotStyle.ColumnGroupingRowVertMerge ) );
                        break;
                    default:
                        e.StrBuilder.Append( this.MainGrid.RunBot.StyleBot.GetStyleClassString( StyleBotStyle.ColumnGroupingRowVertMergeTop ) );
                        e.StrBuilder.Append( " " );
                        e.StrBuilder.Append( this.MainGrid.RunBot.StyleBot.GetStyleClassString( StyleBotStyle.ColumnGroupingRowVertMerge ) );
                        break;
                }

                // Cells marked with "NeedsExpandedMergeClass", set when an expanded row with
                // islands sits inside a merged run, get one extra expand-state class.
                if ( e.Cell.ExtraInternalProps.ContainsKey("NeedsExpandedMergeClass") && (bool)e.Cell.ExtraInternalProps["NeedsExpandedMergeClass"] == true )
                {
                    e.StrBuilder.Append( " " );
                    e.StrBuilder.Append( this.MainGrid.RunBot.StyleBot.GetStyleClassString( StyleBotStyle.ColumnGroupingRowVertMergeExpandState ) );
                }
            }
        }

        /// <summary>
        /// Keeps the "NeedsExpandedMergeClass" marks in step when a row expands or collapses. The
        /// following row counts as childRow only while parentRow.Index is less than Rows.Count - 2.
        /// For example, with 5 rows, rows 0 to 2 have a following row here and rows 3 and 4 do not.
        /// Only grouped columns that merge cells, and are not check-box fields, are touched.
        /// </summary>
        private void BehaviorEvents_ContainerGridRecordExpandedChanged( Object sender, ContainerRowEventArgs e )
        {
            ContainerGridRecord parentRow = e.Row;
            ContainerGridRecord childRow = parentRow.Index < this.Rows.Count - 2 ? this.Rows[parentRow.Index+1] : null;

            if ( parentRow != null && this.Band != null )
            {
                GroupingSettings settings = this.Band.GroupingSettings;
                foreach ( GroupedColumn col in settings.GroupedColumns )
                {
                    string columnKey = col.ColumnKey;
                    ColumnGroupingSetting columnSetting = settings.ColumnSettings[columnKey];
                    bool enableMergingOnColumn = (settings.EnableCellMerging && columnSetting == null) || (columnSetting != null && columnSetting.MergeCells == true);

                    ControlDataField field = this.Fields.FromKey( columnKey );
                    if ( enableMergingOnColumn && !(field is ICheckBoxField) )
                    {
                        if ( settings.EnableColumnGroupingResolved )
                        {
                            GridRecordItem cellToChange = parentRow.Items.FindItemByKey( columnKey );
                            // On expansion with islands, both the row's cell and the next row's
                            // cell are marked so styling spans the island between them. On
                            // collapse, the row's mark is removed. The next row's mark is removed
                            // only if that row is not itself expanded with islands, because it
                            // still needs the mark for its own expansion.
                            if ( parentRow.Expanded && parentRow.HasRowIslands && parentRow.RowIslands.Count > 0 )
                            {
                                cellToChange.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
                                if ( childRow != null )
                                {
                                    GridRecordItem partOfCell = childRow.Items.FindItemByKey( columnKey );
                                    partOfCell.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
                                }
                            }
                            else
                            {
                                cellToChange.ExtraInternalProps.Remove( "NeedsExpandedMergeClass" );

                                if ( childRow != null && ( !childRow.Expanded || !childRow.HasRowIslands || childRow.RowIslands.Count == 0 ) )
                                {
                                    GridRecordItem partOfCell = childRow.Items.FindItemByKey( columnKey );
                                    partOfCell.ExtraInternalProps.Remove( "NeedsExpandedMergeClass" );
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unsubscribes every wired handler and sets its field to null, so a later InitHandlers
        /// call, such as the check in OnLoad, subscribes again instead of skipping. The show-header
        /// and show-footer handlers are removed from the main grid's events, which otherwise would
        /// keep referring to this island.
        /// </summary>
        protected override void OnUnload(EventArgs e)
        {
            base.OnUnload(e);
            if ( this._afterRecordXslRender != null ) 
            {
                this.BehaviorEvents.AfterRecordXslRender -= _afterRecordXslRender;
                this._afterRecordXslRender = null;
            }
            if ( this._createCustomTemplate != null ) 
            {
                this.BehaviorEvents.CreateCustomTemplates -= _createCustomTemplate;
                this._createCustomTemplate = null;
            }

            if ( this._beforeRecordItemsXslRender != null ) 
            {
                this.BehaviorEvents.BeforeRecordItemsXslRender -= _beforeRecordItemsXslRender;
                this._beforeRecordItemsXslRender = null;
            }

            if ( this._preRender != null ) 
            {
                this.BehaviorEvents.PreRender -= _preRender;
                this._preRender = null;
            }
            if (this._captionXslRendering != null)
            {
                this.BehaviorEvents.CaptionXslRendering -= _captionXslRendering;
                this._captionXslRendering = null;
            }

            if ( this._beforeFooterCaptionRender != null )
            {
                this.BehaviorEvents.BeforeFooterCaptionsXslRender -= _beforeFooterCaptionRender;
                this._beforeFooterCaptionRender = null;
            }

            if ( this._beforeHeaderCaptionRender != null )
            {
                this.BehaviorEvents.BeforeHeaderCaptionsXslRender -= this._beforeHeaderCaptionRender;
                this._beforeHeaderCaptionRender = null;
            }

            if ( this._recordsXslRendering != null )
            {
                this.BehaviorEvents.RecordsXslRendering -= _recordsXslRendering;
                this._recordsXslRendering = null;
            }

            if ( this._showFooterChanged != null )
            {
                this.MainGrid.BehaviorEvents.ShowFooterChanged -= this._showFooterChanged;
                this._showFooterChanged = null;
            }

            if ( this._showHeaderChanged != null )
            {
                this.MainGrid.BehaviorEvents.ShowHeaderChanged -= this._showHeaderChanged;
                this._showHeaderChanged = null;
            }

            if (this._immediatelyBeforeContentEvent != null)
            {
                this.BehaviorEvents.ImmediatelyBeforeContentRender -= this._immediatelyBeforeContentEvent;
                this._immediatelyBeforeContentEvent = null;
            }

            if ( this._afterContentEvent != null )
            {
                this.BehaviorEvents.AfterContentRender -= this._afterContentEvent;
                this._afterContentEvent = null;
            }

            if ( this._beforeRecordXslRender != null )
            {
                this.BehaviorEvents.BeforeRecordXslRender -= _beforeRecordXslRender;
                this._beforeRecordXslRender = null;
            }

            if ( this._recordXslStyleAttributeRendering != null )
            {
                this.BehaviorEvents.RecordXslStyleAttributeRendering -= this._recordXslStyleAttributeRendering;
                this._recordXslStyleAttributeRendering = null;
            }

            if ( this._dataBinding != null )
            {
                this.BehaviorEvents.DataBinding -= _dataBinding;
                this._dataBinding = null;
            }

            if ( this._dataBound != null )
            {
                this.BehaviorEvents.DataBound -= _dataBound;
                this._dataBound = null;
            }

            if ( this._beforeAuxiliaryRecordXslRender != null )
            {
                this.BehaviorEvents.BeforeAuxiliaryRecordXslRender -= _beforeAuxiliaryRecordXslRender;
                this._beforeAuxiliaryRecordXslRender = null;
            }

            if ( this._rowUpdatedHandler != null )
            {
                this.BehaviorEvents.RowUpdated -= _rowUpdatedHandler;
                this._rowUpdatedHandler = null;
            }

            if ( this._generatingCellAttributesHandler != null )
            {
                this.BehaviorEvents.GeneratingCellAttributes -= _generatingCellAttributesHandler;
                this._generatingCellAttributesHandler = null;
            }

            if ( this._containerGridRecordExpandedChangedHandler != null )
            {
                this.BehaviorEvents.ContainerGridRecordExpandedChanged -= _containerGridRecordExpandedChangedHandler;
                this._containerGridRecordExpandedChangedHandler = null;
            }
        }

        #endregion // OnInit

        #endregion // Base class overrides

        #region WebDataGrid member

        #region OnInitializeRow
        /// <summary>
        /// Raises the grid's own InitializeRow first, then forwards the same arguments to the main
        /// grid, so one handler on the main grid sees rows of every island.
        /// </summary>
        protected override void OnInitializeRow( object sender, RowEventArgs e )
        {
            base.OnInitializeRow( sender, e );

            if ( this._mainGrid != null  )
            {
                this._mainGrid.OnInitializeRow( e );
            }
        }

        /// <summary>
        /// Row initialization is skipped only when the base would skip it and the main grid has no
        /// InitializeRow handler either.
        /// </summary>
        protected override bool SkipInitializeRow
        {
            get
            {
                if ( this._mainGrid == null )
                    return base.SkipInitializeRow;

                return base.SkipInitializeRow && !this._mainGrid.HandlesInitializeRow;
            }
        }
        #endregion // OnInitializeRow

        #region Rows
        #region Rows property
        /// <summary>
        /// Rows and GroupedRows are always reported for designer serialization.
        /// </summary>
        protected bool ShouldSerializeRows()
        {
            return true;
        }

        /// <summary>
        /// The cast succeeds because CreateRecordCollection always creates a
        /// ContainerGridRecordCollection.
        /// </summary>
        public new ContainerGridRecordCollection Rows
        {
            get
            {
                return base.Rows as ContainerGridRecordCollection;
            }
        }
        #endregion // Rows property

        #region GroupedRows property

        protected bool ShouldSerializeGroupedRows()
        {
            return true;
        }
        
        /// <summary>
        /// Gets a collection of GroupedRecord objects each representing a contiguous group or grouped columns
        /// values. Individual GroupedRecord objects have a collection of subgroups representing a subgrouping
        /// of the grouped records values
        /// </summary>
        public GroupedRecordCollection GroupedRows 
        {
            // Created on first read, so reading it creates an empty collection. Code that only
            // needs to know whether grouping ran should use HasGroupedRows. The new collection
            // tracks view state if the grid already does.
            get
            {
                if ( this._groupedRows == null )
                {
                    this._groupedRows = new GroupedRecordCollection(this);

                    if ( ((IStateManager)this).IsTrackingViewState )
                        ((IStateManager)this._groupedRows).TrackViewState();
                }

                return this._groupedRows;
            }
        }

        public bool HasGroupedRows
        {
            get
            {
                return this._groupedRows != null;
            }
        }

        internal int GroupIndent
        {
            get
            {
                return this._indent;
            }
        }

        #endregion // GroupedRows property

        /// <summary>
        /// Together these factories make every record collection and record of this grid a
        /// container type that can hold row islands.
        /// </summary>
        protected internal override ControlDataRecordCollection CreateRecordCollection()
        {
            return new ContainerGridRecordCollection();
        }

        protected internal override ControlDataRecord CreateRecord()
        {
            return new ContainerGridRecord( this );
        }
        #endregion // Rows

        #region EnableDataViewState

        /// <summary>
        /// If true, the data view state is saved after databinding
        /// </summary>
        [PersistenceIgnore]
        protected internal override bool EnableDataViewStateInternal
        {
            // Reads follow EnableDataViewState, which is the main grid's setting or true for
            // manual load-on-demand grids. Writes go to the base property.
            get
            {
                return this.EnableDataViewState;
            }

            set
            {
                base.EnableDataViewStateInternal = value;
            }
        }

        #endregion EnableDataViewState

        #region Public Methods

        #region OnItemCommand
        /// <summary>
        /// The command counts as handled if either this grid or the main grid handled it.
        /// </summary>
        protected override bool OnItemCommand( object sender, HandleCommandEventArgs e )
        {
            bool ret = base.OnItemCommand( sender, e );

            if ( this._mainGrid != null )
            {
                ret |= this._mainGrid.OnItemCommand( e );
            }

            return ret;
        }
        #endregion // OnItemCommand

        #region OnHeaderCheckBoxClicked
        /// <summary>
        /// Forwards header check-box clicks to the main grid after the grid's own handling.
        /// </summary>
        protected override void OnHeaderCheckBoxClicked( object sender, HeaderCheckBoxEventArgs e )
        {
            base.OnHeaderCheckBoxClicked( sender, e );

            if ( this._mainGrid != null )
            {
                this._mainGrid.OnHeaderCheckBoxClicked( e );
            }
        }
        #endregion // OnHeaderCheckBoxClicked

        #region OnCustomDataBinding
        /// <summary>
        /// After base custom binding, the main grid's ContainerGridDataBinding event is raised with
        /// arguments built from this island's data view. The same arguments are then passed to
        /// HandleCustomBindingCancel, so whatever the handler set in them is applied to this
        /// island.
        /// </summary>
        protected override void OnCustomDataBinding()
        {
            base.OnCustomDataBinding();

            if ( this._mainGrid != null )
            {
                DataSourceObjectView viewForBinding = this.GetDataView();
                DataBindingEventArgs dataBindingArgs = this.CreateDataBindingEventArgs( viewForBinding );
                this._mainGrid.OnContainerGridDataBinding( this, dataBindingArgs );
                this.HandleCustomBindingCancel( viewForBinding, dataBindingArgs );
            }
        }

        #endregion // OnCustomDataBinding

        #region OnPreRender
        protected override void OnPreRender( EventArgs e )
        {
            base.OnPreRender( e );
        }
        #endregion // OnPreRender

        #region IBand Members
        void IBand.OnLoad( )
        {
        }

        void IBand.OnUnLoad( )
        {
        }
        #endregion // IBand Members

        #region IXPathNavigable Member
        /// <summary>
        /// Without an owner collection the XPath parent is the XML root. Otherwise it is the
        /// collection. The parent cannot be set.
        /// </summary>
        IXPathDataNavigableParent IXPathDataNavigableChild.Parent
        {
            get
            {
                if ( this._owner == null )
                    return this.XmlRoot as IXPathDataNavigableParent;

                return this._owner;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// An island without an owner counts as the first child, index 0.
        /// </summary>
        int IXPathDataNavigableChild.ChildIndex
        {
            get
            {
                if ( this._owner == null )
                    return 0;

                return this._owner.IndexOf( this );
            }
        }

        /// <summary>
        /// Builds the grid's XPath object once. For an island with an owner, outside a callback and
        /// not during load-on-demand rendering, the island is rendered to HTML immediately and
        /// wrapped in a text node placed between its siblings in the parent collection. That node
        /// is returned instead of the grid XML, so the parent's output embeds the pre-rendered
        /// island.
        /// </summary>
        IXPathDataNavigable IXPathDataNavigableObject.Xml
        {
            get
            {
                if ( this._gridXml == null )
                {
                    this._gridXml = new XPathGrid( this, this.XmlRoot, this.GenerateAdditionalAttributes() );
                    if ( this._owner != null && !this.RunBot.IsCallback && !this.IsRenderingForLoadOnDemand )
                    {
                        // Set the rendered HTML as a text node child of this object.
                        IXPathDataNavigableObject prnt = this._owner;
                        IXPathDataNavigableParent parentCollection = ((IXPathDataNavigableChild)this).Parent;
                        this.node = new XPathNavigableText( prnt.Xml, this.GetRenderHTML() );
                        this.node.Initialize( this, this.node.LocalName, null,
                            (IXPathDataNavigableObject)parentCollection.GetFirstChild(),
                            (IXPathDataNavigableObject)parentCollection.GetNextSibling( this ),
                            (IXPathDataNavigableObject)parentCollection.GetPrevSibling( this ),
                            null );
                    }
                }
                if ( node != null )
                    return this.node;

                return this._gridXml;
            }
        }
        /// <summary>
        /// Ensures the grouped-rows collection is added to the XPath children only once.
        /// </summary>
        private bool _addedGroupedRowsNode = false;
        private IXPathDataNavigableChild _xmlGroupedRows = null;

        /// <summary>
        /// When grouped rows exist and were not added yet, the base children are ensured first,
        /// then GroupedRows is appended, and the result is true because a child was added.
        /// Otherwise only the base logic runs.
        /// </summary>
        protected internal override bool EnsureXPathChildren()
        {
            if ( this._groupedRows != null && !_addedGroupedRowsNode )
            {
                bool adding = true;
                bool retVal = base.EnsureXPathChildren();
                this._xmlGroupedRows = this.GroupedRows;
                this.XPathChildren.Add( this._xmlGroupedRows );
                this._addedGroupedRowsNode = true;
                retVal |= adding;
                return retVal;
            }
            else
                return base.EnsureXPathChildren( );
        }

        protected override void ResetXml()
        {
            base.ResetXml();
            this._xmlGroupedRows = null;
        }

        /// <summary>
        /// Returns the hash attribute for the XPath grid. As a side effect, it hides the grid with
        /// display:none when childless-row population is on, empty row islands are off and
        /// TotalRowCount is below 1. For example, an island bound to 0 rows under such a band gets
        /// hidden.
        /// </summary>
        private Hashtable GenerateAdditionalAttributes()
        {
            Hashtable props = new Hashtable();
            props.Add( "hashNumber", RunBot.XAttributeHash );

            if ( ( (IBand)this ).EnableChildlessRowsPopulation &&
                 ((IBand)this).EnableEmptyRowIslands == false &&
                 this.TotalRowCount < 1 )
            {
                this.Style.Add( HtmlTextWriterStyle.Display, "none" );
            }

            return props;
        }
        #endregion // IXPathDataNavigableObject Member
        #endregion // Public Methods

        #region Creation of XPathObjects
        #region CreateRenderer
        protected override RendererBase CreateRenderer()
        {
            return new ContainerGridRenderer();
        }
        #endregion // CreateRenderer

        #region CreateRunBot
        /// <summary>
        /// Initializes the bot's XAttributes before returning it, so GenerateAdditionalAttributes
        /// can read XAttributeHash from it.
        /// </summary>
        protected override RunBot CreateRunBot()
        {
            ContainerGridBot bot = new ContainerGridBot( this );
            bot.InitializeXAttributes();
            return bot;
        }
        #endregion // CreateRunBot
        #endregion // Creation of XPathObjects

        #region ICollectionObject Members
        /// <summary>
        /// Replaces each dot in the type's full name with '~', for example "A.B.ContainerGrid"
        /// becomes "A~B~ContainerGrid".
        /// </summary>
        string ICollectionObject.GetObjectType()
        {
            return this.GetType().FullName.Replace('.','~');
        }

        /// <summary>
        /// Clears the owner only when removed from the collection it belongs to, so removal from
        /// another collection does not detach it.
        /// </summary>
        void ICollectionObject.OnRemovedFromCollection( ObjectCollection owner )
        {
            if ( this._owner == owner )
                this._owner = null;
        }

        /// <summary>
        /// Keeps an existing owner. When no main grid is set, it is taken from the grid that owns
        /// the owner collection's parent row. This relies on the owner being a
        /// ContainerGridCollection attached to a record.
        /// </summary>
        void ICollectionObject.OnAddedToCollection( ObjectCollection owner )
        {
            if ( this._owner == null )
                this._owner = owner as ContainerGridCollection;

            if ( this._mainGrid == null )
                this._mainGrid = this._owner.Owner.OwnerControl.MainGrid;
        }

        /// <summary>
        /// Marks every existing view state entry dirty so all of them are saved again.
        /// </summary>
        void ICollectionObject.SetDirty()
        {
            foreach ( string key in this.ViewState.Keys )
            {
                this.ViewState.SetItemDirty( key, true );
            }
        }

        /// <summary>
        /// -1 when the grid is in no collection.
        /// </summary>
        int ICollectionObject.Index
        {
            get
            {
                if ( this._owner != null )
                    return this._owner.IndexOf( this );

                return -1;
            }
        }
        #endregion

        #region IStateManager Members

        bool IStateManager.IsTrackingViewState
        {
            get
            {
                return this.IsTrackingViewState;
            }
        }

        void IStateManager.LoadViewState( Object state )
        {
            this.LoadViewState( state );
        }

        Object IStateManager.SaveViewState( )
        {
            return this.SaveViewState( );
        }

        /// <summary>
        /// Also starts tracking on grouped rows, but only if they already exist. Reading
        /// GroupedRows later creates a collection that tracks from the start anyway.
        /// </summary>
        void IStateManager.TrackViewState( )
        {
            TrackViewState( );

            if ( this._groupedRows != null )
                ((IStateManager)this.GroupedRows).TrackViewState();
        }

        /// <summary>
        /// Runs once per instance. The saved state is the three-slot list built by SaveViewState:
        /// [base state, level, grouped rows]. The level is restored only when slot 1 holds an int.
        /// The child-grid count is recomputed right after the base state loads so the postback
        /// counters have their target. Grouped rows are restored only when they were saved.
        /// </summary>
        protected override void LoadViewState( object savedState )
        {
            if ( this._viewStateLoaded )
                return;

            ArrayList state = (ArrayList)savedState;
            if ( state[1] != null )
            {
                int? level = state[1] as int?;
                if ( level.HasValue )
                    this.Level = level.Value;
            }

            base.LoadViewState( state[0] );

            // A manual load-on-demand grid recreated on postback regains that mode from this flag,
            // even if it was built with the three-argument constructor.
            if ( this.ViewState["__manualLOD"] != null )
                this._manualLoadOnDemand = true;

            this.DetermineChildGridsCount();
            this.rowCount = this.ViewState["rowsCount"] as int?;

            if ( state[2] != null )
                ((IStateManager)this.GroupedRows).LoadViewState( state[2] );

            this._viewStateLoaded = true;
        }

        /// <summary>
        /// After the first save this returns null, except during a main grid savingViewState pass,
        /// which can save again. Manual load-on-demand grids store their flag and force data view
        /// state on. The total row count is written into the state bag before the base save so it
        /// is part of slot 0. The returned list has the slot order that LoadViewState expects.
        /// </summary>
        protected override object SaveViewState()
        {
            if ( this._viewStateSaved && ( this._mainGrid == null || !this._mainGrid.savingViewState ) )
                return null;

            this._viewStateSaved = true;

            if ( this._manualLoadOnDemand )
            {
                this.ViewState["__manualLOD"] = true;
                this.EnableDataViewStateInternal = true;
            }

            this.ViewState["rowsCount"] = this.TotalRowCount;

            return new ArrayList
            {
                base.SaveViewState(),
                this.Level,
                this._groupedRows == null ? null : ((IStateManager)this.GroupedRows).SaveViewState()
            };
        }

        #endregion

        #region Private Properties

        #region Sorting

        /// <summary>
        /// Builds a comma-separated sort expression from the band's grouped columns in order. Blank
        /// keys and non-groupable columns are skipped. A bound field contributes its data field
        /// name, and any other field contributes the column key. Fields are searched first, or
        /// Columns when Fields is empty. For example, "Country" bound to "CountryName" and
        /// descending, followed by "City", gives "CountryName DESC,City". Without a band the result
        /// is empty.
        /// </summary>
        internal string GroupingSortExpression
        {
            get
            {
                StringBuilder sortString = new StringBuilder( 128 );
                if ( this.Band != null )
                {
                    GroupedColumns columns = this.Band.GroupingSettings.GroupedColumns;
                    for ( int i = 0; i < columns.Count; i++ )
                    {
                        if ( !String.IsNullOrEmpty( columns[i].ColumnKey ) )
                        {
                            ColumnGroupingSetting columnSetting = this.Band.GroupingSettings.ColumnSettings[columns[i].ColumnKey];
                            if ( columnSetting == null || columnSetting.Groupable )
                            {
                                if ( sortString.Length > 0 )
                                    sortString.Append( "," );

                                ControlDataField ctrlField;

                                if ( this.Fields != null && this.Fields.Count > 0 )
                                {
                                    ctrlField = this.Fields.FromKey( columns[i].ColumnKey );
                                }
                                else
                                {
                                    ctrlField = this.Columns.FromKey( columns[i].ColumnKey );
                                }

                                if ( ctrlField != null && ctrlField is BoundDataField )
                                {
                                    sortString.Append( ((BoundDataField)ctrlField).DataFieldName );
                                }
                                else
                                {
                                    sortString.Append( columns[i].ColumnKey );
                                }

                                if ( columns[i].SortDirection == GroupingSortDirection.Descending )
                                    sortString.Append( " DESC" );
                            }
                        }
                    }
                }

                return sortString.ToString();
            }
        }

        #endregion // Sorting

        /// <summary>
        /// Exposes the dictionary itself, so callers modify this grid's copy directly.
        /// </summary>
        internal Dictionary<string, string> Group
        {
            get { return this._groups; }
        }

        #endregion
        /// <summary>
        /// Non-manual islands are bound by the main grid's DataBindingManager, with a flag that
        /// ignores re-entrant calls while binding runs. The flag is reset on both success and
        /// failure. On an exception, the inner exception's stack trace is preferred, and the error
        /// goes to the error template. The exception is thrown again only when no error template
        /// could be initialized.
        /// </summary>
        public override void DataBind()
        {
            if ( !this._manualLoadOnDemand )
            {
                if ( this._isDataBinding )
                    return;

                this._isDataBinding = true;
                try
                {
                    this.MainGrid.DataBindingManager.BindRowIsland( this, this.CustomBinding  );
                    this._isDataBinding = false;
                }
                catch ( Exception ex )
                {
                    this._isDataBinding = false;
                    string stackTrace = ex.StackTrace;
                    if ( ex.InnerException != null )
                        stackTrace = ex.InnerException.StackTrace;

                    if ( !this.InitErrorTemplate( ex.Message, stackTrace ) )
                        throw ex;
                }
            }
            else
            {
                MainGrid.OnRowIslandDataBinding( new RowIslandEventArgs( this ) );
                base.DataBind( );
                MainGrid.OnRowIslandDataBound( new RowIslandEventArgs( this ) );
            }
        }
        		
		/// <summary>
		/// Recurses through child islands, which are ContainerGrid controls with a parent row, so
		/// templates are ensured for the whole subtree under this grid.
		/// </summary>
		public override void EnsureTemplates()
		{
			base.EnsureTemplates();
			if ( HasChildGrids() )
			{
				foreach ( Control child in Controls )
				{
					if ( child is ContainerGrid && ( (ContainerGrid)child ).ParentRow != null )
					{
						( (ContainerGrid)child ).EnsureTemplates();
					}
				}
			}
		}

        /// <summary>
        /// Groups by the last grouped column first, then nests outward through GroupGroupedRows. If
        /// a previous hierarchy exists, its expansion states are copied onto matching new groups
        /// before it is replaced. GroupedRowInitialized is raised on the first request, or after
        /// load once post data has been processed, when _needToRaiseGrowRowInit is set, or when
        /// this island's parent row is the one its parent grid is expanding. With no grouped
        /// columns or no rows, existing groups are emptied.
        /// </summary>
        private void GroupRows()
        {
            if ( this.Band != null && this.Band.GroupingSettings.EnableColumnGroupingResolved )
            {
                GroupedColumns columns = this.Band.GroupingSettings.GroupedColumns;

                if ( columns.Count > 0 &&
                     this.Rows.Count > 0 )
                {
                    GroupedRecordCollection groups = GroupRows( this.Rows, columns.Count-1 );
                    
                    if ( this._groupedRows != null && groups != null )
                        ApplyGroupRowExpansionStateChanges( this._groupedRows, groups );

                    this._groupedRows = groups;

                    if ( _groupedRows != null && ( ( this.Page != null && !this.Page.IsPostBack ) || this._isLoaded && ( this._isPostDataChangedProccessed || this._needToRaiseGrowRowInit || this.ParentRow != null && this.ParentRow.OwnerControl._expandingRow == this.ParentRow ) ) )
                    {
                        this.RaiseGroupeRowInitializedEvent( this._groupedRows );
                    }
                }
                else if ( columns.Count == 0 || this.Rows.Count == 0 )
                {
                    if ( this._groupedRows != null )
                        this._groupedRows.Clear();
                }
            }
        }

        /// <summary>
        /// Depth-first: each group is reported to the main grid before its child groups.
        /// </summary>
        private void RaiseGroupeRowInitializedEvent( GroupedRecordCollection groupedRows )
        {
            foreach ( GroupedRecord rec in groupedRows )
            {
                this.MainGrid.OnEventGroupedRowInitialized( this, rec );
                if ( rec.HasChildGroupRows )
                    this.RaiseGroupeRowInitializedEvent( rec.ChildGroupRows );
            }
        }

        /// <summary>
        /// New groups start collapsed only when the band's resolved initial expand state is
        /// Collapsed. Otherwise GroupedRecord keeps its own default.
        /// </summary>
        private GroupedRecord CreateGroupedRecord( ControlDataField columnGroupedBy, object value, string groupName )
        {
            GroupedRecord grp = new GroupedRecord( columnGroupedBy, value, groupName );
            if ( this.Band != null && this.Band.GroupingSettings.InitialRowExpandStateResolved == ExpandState.Collapsed )
                grp.Expanded = false;
            return grp;
        }

        /// <summary>
        /// Builds the innermost groups. The search starts at groupColumnIndex and walks down to the
        /// nearest grouped column that resolves to a field and is groupable, skipping null entries.
        /// If none qualifies, the result is null. The caller guarantees at least one row, since
        /// rows[0] is read.
        /// </summary>
        private GroupedRecordCollection GroupRows( ContainerGridRecordCollection rows, int groupColumnIndex )
        {
            GroupedColumn columnToGroupBy = null;
            ControlDataField groupColumn = null;
            ColumnGroupingSetting columnSetting = null;
            while ( ( columnToGroupBy == null || groupColumn == null ) && groupColumnIndex >= 0 )
            {
                columnToGroupBy = this.Band.GroupingSettings.GroupedColumns[groupColumnIndex];
                if (columnToGroupBy == null)
                {
                    groupColumnIndex--;
                    continue;
                }
                groupColumn = columnToGroupBy.ResolveGroupColumn( this );
                columnSetting = this.Band.GroupingSettings.ColumnSettings[columnToGroupBy.ColumnKey];

                if ( groupColumn == null || ( columnSetting != null && !columnSetting.Groupable ) )
                {
                    columnToGroupBy = null;
                    groupColumn = null;
                    groupColumnIndex--;
                    continue;
                }
            }

            if ( columnToGroupBy == null || groupColumn == null )
                return null;

            GroupedRecordCollection finalGroups = new GroupedRecordCollection(this);
            if ( ((IStateManager)this).IsTrackingViewState )
            {
                ((IStateManager)finalGroups).TrackViewState();
            }

            // The first group starts at row 0 and is named by the column's comparer, which also
            // decides group membership later through RowsAreInSameGroup.
            IGroupEqualityComparer comparer = this.Band.GroupingSettings.ResolveGroupComparer( columnToGroupBy.ColumnKey );
            object groupValue = rows[0].GetValue(groupColumn);
            GroupedRecord currentGroup = this.CreateGroupedRecord( groupColumn, groupValue, comparer.GroupName( groupValue ) );
            finalGroups.Add(currentGroup);
            currentGroup.StartRowIndex = 0;

            // Per merged column key, this holds the current run of equal cell values: its first
            // cell, last cell, previous cell and length. A run is closed and its entry removed at
            // each group boundary, so merged runs never span two groups.
            Dictionary<string, Hashtable> itemsForCellMerging = new Dictionary<string, Hashtable>( );
            int mergedCount = 0;
            GridRecordItem firstCellToKeep = null;
            GridRecordItem lastCellToKeep = null;
            GridRecordItem prevCell = null;
            bool sameGroup = false;
            bool isEndGroup = false;
            int i = 0;

            // Compares each row with the next one, so the last row is never the current row here
            // and is handled after the loop. A new group starts where two neighbouring rows differ
            // in any grouped column from 0 to groupColumnIndex. For example, rows
            // (A,1),(A,1),(A,2),(B,1) grouped by both columns give groups 0-1, 2 and 3.
            while ( i < rows.Count - 1 )
            {
                GroupingSettings settings = this.Band.GroupingSettings;                
                ContainerGridRecord dr = rows[i];
                if ( !this.RowsAreInSameGroup( rows[i], rows[i+1], groupColumnIndex ) )
                {
                    isEndGroup = true;
                    currentGroup.EndRowIndex = i;
                    groupValue = rows[i+1].GetValue(groupColumn);
                    currentGroup = this.CreateGroupedRecord( groupColumn, groupValue, comparer.GroupName( groupValue ) );
                    finalGroups.Add( currentGroup );
                    currentGroup.StartRowIndex = i + 1;

                    // At a boundary, dr is the last row of the closing group. Its cell either ends
                    // the run, with Top on the first cell and Bottom on this one when the values
                    // match, or the run is closed before it: Top/Bottom for a run longer than one
                    // row, None for a single row. A cell with no open run is marked None.
                    foreach ( GroupedColumn col in settings.GroupedColumns )
                    {
                        string columnKey = col.ColumnKey;
                        ColumnGroupingSetting colSetting = settings.ColumnSettings[columnKey];
                        bool enableMergingOnColumn = (settings.EnableCellMerging && colSetting == null) || (colSetting != null && colSetting.MergeCells == true);

                        // A column merges when cell merging is on globally and it has no own
                        // setting, or when its own setting has MergeCells on. Check-box fields are
                        // never merged.
                        ControlDataField field = this.Fields.FromKey( columnKey );
                        if ( enableMergingOnColumn && !(field is ICheckBoxField) )
                        {
                            this._needsMerging = true;

                            GridRecordItem newCell = dr.Items.FindItemByKey( columnKey );
                            if ( itemsForCellMerging.ContainsKey( columnKey ) )
                            {
                                firstCellToKeep = itemsForCellMerging[columnKey]["firstCell"] as GridRecordItem;
                                lastCellToKeep = itemsForCellMerging[columnKey]["lastCell"] as GridRecordItem;
                                prevCell = itemsForCellMerging[columnKey]["prevCell"] as GridRecordItem;
                                mergedCount = (int)itemsForCellMerging[columnKey]["mergedCount"];

                                if ( DataBot.Compare( firstCellToKeep.Value, newCell.Value ) !=  0 )
                                {
                                    if ( mergedCount > 1 )
                                    {
                                        firstCellToKeep.ExtraInternalProps["IsMerged"] = Merged.Top;
                                        lastCellToKeep.ExtraInternalProps["IsMerged"] = Merged.Bottom;

                                        if ( !firstCellToKeep.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                            firstCellToKeep.ExtraInternalProps.Add( "MergingGrouping", null );
                                        if ( !lastCellToKeep.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                            lastCellToKeep.ExtraInternalProps.Add( "MergingGrouping", null );
                                    }
                                    else
                                    {
                                        firstCellToKeep.ExtraInternalProps["IsMerged"] = Merged.None;
                                        newCell.ExtraInternalProps["IsMerged"] = Merged.None;

                                        if ( !firstCellToKeep.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                            firstCellToKeep.ExtraInternalProps.Add( "MergingGrouping", null );
                                        if ( !newCell.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                            newCell.ExtraInternalProps.Add( "MergingGrouping", null );
                                    }
                                }
                                else
                                {
                                    // sameGroup is true when the previous row was expanded with
                                    // row islands. Cells on both sides of that island get
                                    // "NeedsExpandedMergeClass". Each cell the merging touches
                                    // also gets a "MergingGrouping" key as a marker.
                                    if ( sameGroup )
                                    {
                                        newCell.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
                                        if ( prevCell != null )
                                            prevCell.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
                                    }

                                    // if the cells to group are the same - move on.
                                    firstCellToKeep.ExtraInternalProps["IsMerged"] = Merged.Top;
                                    newCell.ExtraInternalProps["IsMerged"] = Merged.Bottom;

                                    if ( !firstCellToKeep.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                            firstCellToKeep.ExtraInternalProps.Add( "MergingGrouping", null );
                                    if ( !newCell.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                            newCell.ExtraInternalProps.Add( "MergingGrouping", null );
                                }
                                itemsForCellMerging.Remove( columnKey );
                            }
                            else
                            {
                                newCell.ExtraInternalProps["IsMerged"] = Merged.None;
                                if ( !newCell.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                            newCell.ExtraInternalProps.Add( "MergingGrouping", null );
                            }
                        }
                    }
                }
                else
                {
                    isEndGroup = false;
                    // Within a group, an equal value extends the run and marks the cell Middle. A
                    // different value closes the run, with Top/Bottom if it was longer than one
                    // row and None otherwise, and starts a new run of length 1 at this cell. A
                    // column with no open run starts one here.
                    foreach ( GroupedColumn col in settings.GroupedColumns )
                    {
                        string columnKey = col.ColumnKey;
                        ColumnGroupingSetting colSetting = settings.ColumnSettings[columnKey];
                        bool enableMergingOnColumn = (settings.EnableCellMerging && colSetting == null) || (colSetting != null && colSetting.MergeCells == true);

                        ControlDataField field = this.Fields.FromKey( columnKey );
                        if ( enableMergingOnColumn && !(field is ICheckBoxField) )
                        {
                            GridRecordItem newCell = dr.Items.FindItemByKey( columnKey );
                            if ( itemsForCellMerging.ContainsKey( columnKey ) )
                            {
                                firstCellToKeep = itemsForCellMerging[columnKey]["firstCell"] as GridRecordItem;
                                lastCellToKeep = itemsForCellMerging[columnKey]["lastCell"] as GridRecordItem;
                                prevCell = itemsForCellMerging[columnKey]["prevCell"] as GridRecordItem;
                                mergedCount = (int)itemsForCellMerging[columnKey]["mergedCount"];

                                if ( DataBot.Compare( firstCellToKeep.Value, newCell.Value ) !=  0 )
                                {
                                    if ( mergedCount > 1 )
                                    {
                                        firstCellToKeep.ExtraInternalProps["IsMerged"] = Merged.Top;
                                        lastCellToKeep.ExtraInternalProps["IsMerged"] = Merged.Bottom;

                                        if ( !firstCellToKeep.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                            firstCellToKeep.ExtraInternalProps.Add( "MergingGrouping", null );
                                        if ( !lastCellToKeep.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                            lastCellToKeep.ExtraInternalProps.Add( "MergingGrouping", null );
                                    }
                                    else
                                    {
                                        firstCellToKeep.ExtraInternalProps["IsMerged"] = Merged.None;
                                        newCell.ExtraInternalProps["IsMerged"] = Merged.None;

                                        if ( !firstCellToKeep.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                            firstCellToKeep.ExtraInternalProps.Add( "MergingGrouping", null );
                                        if ( !newCell.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                            newCell.ExtraInternalProps.Add( "MergingGrouping", null );
                                    }
                                    Hashtable groupDetails = new Hashtable( );
                                    groupDetails["firstCell"] = newCell;
                                    groupDetails["lastCell"] = newCell;
                                    groupDetails["prevCell"] = newCell;
                                    groupDetails["mergedCount"] = 1;
                                    itemsForCellMerging[columnKey] = groupDetails;
                                }
                                else
                                {
                                    itemsForCellMerging[columnKey]["lastCell"] = newCell;

                                    if ( sameGroup )
                                    {
                                        newCell.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
                                        if ( prevCell != null )
                                            prevCell.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
                                    }

                                    newCell.ExtraInternalProps["IsMerged"] = Merged.Middle;

                                    if ( !newCell.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                        newCell.ExtraInternalProps.Add( "MergingGrouping", null );

                                    itemsForCellMerging[columnKey]["mergedCount"] = (int)itemsForCellMerging[columnKey]["mergedCount"]+1;
                                }
                            }
                            else
                            {
                                Hashtable groupDetails = new Hashtable( );
                                groupDetails["firstCell"] = newCell;
                                groupDetails["lastCell"] = newCell;
                                groupDetails["prevCell"] = newCell;
                                groupDetails["mergedCount"] = 1;
                                itemsForCellMerging[columnKey] = groupDetails;
                            }
                            itemsForCellMerging[columnKey]["prevCell"] = newCell;
                        }
                    }
                }

                // Each row is reported with the current merge runs, whether the previous row was
                // expanded with islands, and whether it ends a group.
                BehaviorEvents.OnGroupingWalkRow( dr, itemsForCellMerging, sameGroup, isEndGroup );

                // Computed after the row is processed, so it describes the previous row when the
                // next row is handled.
                sameGroup = rows[i].Expanded && rows[i].HasRowIslands && rows[i].RowIslands.Count > 0;
                ++i;
            }

            //Make sure to call WalkRow for the last record
            ContainerGridRecord drlast = rows[rows.Count - 1];
            // The last row closes every open run. If it matches the run's first value, it is
            // marked Bottom. Otherwise a run longer than one row ends at its recorded last cell. A
            // lone cell is marked None. It is always reported as ending a group.
            foreach ( GroupedColumn col in this.Band.GroupingSettings.GroupedColumns )
            {
                string columnKey = col.ColumnKey;
                ColumnGroupingSetting colSetting = this.Band.GroupingSettings.ColumnSettings[columnKey];
                bool enableMergingOnColumn = (this.Band.GroupingSettings.EnableCellMerging && colSetting == null) || (colSetting != null && colSetting.MergeCells == true);

                ControlDataField field = this.Fields.FromKey( columnKey );
                if ( enableMergingOnColumn && !(field is ICheckBoxField) )
                {
                    GridRecordItem newCell = drlast.Items.FindItemByKey( columnKey );
                    if ( itemsForCellMerging.ContainsKey( columnKey ) )
                    {
                        firstCellToKeep = itemsForCellMerging[columnKey]["firstCell"] as GridRecordItem;
                        lastCellToKeep = itemsForCellMerging[columnKey]["lastCell"] as GridRecordItem;
                        prevCell = itemsForCellMerging[columnKey]["prevCell"] as GridRecordItem;
                        mergedCount = (int)itemsForCellMerging[columnKey]["mergedCount"];

                        if (DataBot.Compare(firstCellToKeep.Value, newCell.Value) == 0)
                        {
                            firstCellToKeep.ExtraInternalProps["IsMerged"] = Merged.Top;
                            newCell.ExtraInternalProps["IsMerged"] = Merged.Bottom;

                            if ( !firstCellToKeep.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                    firstCellToKeep.ExtraInternalProps.Add( "MergingGrouping", null );
                            if ( !newCell.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                    newCell.ExtraInternalProps.Add( "MergingGrouping", null );

                            if ( sameGroup )
                                newCell.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
                        }
                        else if ( (int)itemsForCellMerging[columnKey]["mergedCount"] > 1 )
                        {
                            firstCellToKeep.ExtraInternalProps["IsMerged"] = Merged.Top;
                            lastCellToKeep.ExtraInternalProps["IsMerged"] = Merged.Bottom;

                            if ( !firstCellToKeep.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                    firstCellToKeep.ExtraInternalProps.Add( "MergingGrouping", null );
                            if ( !lastCellToKeep.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                    lastCellToKeep.ExtraInternalProps.Add( "MergingGrouping", null );
                            if ( sameGroup )
                                lastCellToKeep.ExtraInternalProps["NeedsExpandedMergeClass"] = true;
                        }
                        else // We don't need to merge this cell, because it is the only one and last row in a group.
                        {
                            newCell.ExtraInternalProps["IsMerged"] = Merged.None;
                            if ( !newCell.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                    newCell.ExtraInternalProps.Add( "MergingGrouping", null );
                        }
                    }
                    else
                    {
                        newCell.ExtraInternalProps["IsMerged"] = Merged.None;
                        if ( !newCell.ExtraInternalProps.ContainsKey( "MergingGrouping" ) )
                                    newCell.ExtraInternalProps.Add( "MergingGrouping", null );
                    }
                }
            }
            BehaviorEvents.OnGroupingWalkRow( drlast, itemsForCellMerging, sameGroup, true );

            currentGroup.EndRowIndex = rows.Count - 1;

            // Groups are then nested by the next outer grouped column. With no outer column, the
            // groups built here are returned as they are.
            return this.GroupGroupedRows( finalGroups, groupColumnIndex-1 );
        }

        /// <summary>
        /// Two rows share a group only if every grouped column from groupColumnIndex down to 0
        /// compares equal under its own comparer. A negative index gives true. For example, with
        /// index 1, rows (US,NY) and (US,LA) differ in column 1, so the result is false.
        /// </summary>
        private bool RowsAreInSameGroup( ContainerGridRecord row1, ContainerGridRecord row2, int groupColumnIndex )
        {
            while ( groupColumnIndex >= 0 )
            {
                GroupedColumn colGroupedBy = this.Band.GroupingSettings.GroupedColumns[groupColumnIndex--];
                ControlDataField colValues = colGroupedBy.ResolveGroupColumn( this );
                IGroupEqualityComparer comparer = this.Band.GroupingSettings.ResolveGroupComparer( colGroupedBy.ColumnKey );
                object dr1Value = row1.GetValue(colValues);
                object dr2Value = row2.GetValue(colValues);
                if ( !comparer.Equals( dr1Value, dr2Value ) )
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Wraps consecutive groups into parent groups by the next outer usable column, skipping
        /// null, unresolvable or non-groupable entries as GroupRows does. The input collection is
        /// consumed with RemoveAt(0) and is empty afterwards. Neighbouring child groups are
        /// compared through the first rows of the current parent and the next child. For example,
        /// child groups (US,NY) 0-1, (US,LA) 2 and (UK,London) 3 at index 0 give parents US 0-2 and
        /// UK 3.
        /// </summary>
        private GroupedRecordCollection GroupGroupedRows( GroupedRecordCollection grpRows, int groupColumnIndex )
        {
            if ( groupColumnIndex < 0 )
                return grpRows;

            GroupedColumn columnToGroupBy = null;
            ControlDataField groupColumn = null;

            while ( ( columnToGroupBy == null || groupColumn == null ) && groupColumnIndex >= 0 )
            {
                columnToGroupBy = this.Band.GroupingSettings.GroupedColumns[groupColumnIndex];
                if ( columnToGroupBy == null )
                {
                    groupColumnIndex--;
                    continue;
                }
                groupColumn = columnToGroupBy.ResolveGroupColumn( this );
                ColumnGroupingSetting columnSetting = this.Band.GroupingSettings.ColumnSettings[columnToGroupBy.ColumnKey];

                if ( groupColumn == null || ( columnSetting != null && !columnSetting.Groupable ) )
                {
                    columnToGroupBy = null;
                    groupColumn = null;
                    groupColumnIndex--;
                    continue;
                }
            }

            if ( columnToGroupBy == null || groupColumn == null )
                return grpRows;

            GroupedRecordCollection finalGroups = new GroupedRecordCollection(this);
            if ( ((IStateManager)this).IsTrackingViewState )
            {
                ((IStateManager)finalGroups).TrackViewState();
            }

            IGroupEqualityComparer comparer = this.Band.GroupingSettings.ResolveGroupComparer( columnToGroupBy.ColumnKey );
            GroupedRecord currentGroupRecord = grpRows[0];
            grpRows.RemoveAt( 0 );

            //get first the first GroupedRecord from one of the rows that compose it
            object oldValue = this.Rows[currentGroupRecord.StartRowIndex].GetValue(groupColumn);
            GroupedRecord currentGroup = this.CreateGroupedRecord( groupColumn, oldValue, comparer.GroupName( oldValue ) );
            finalGroups.Add( currentGroup );
            currentGroup.ChildGroupRows.Add( currentGroupRecord );
            currentGroup.StartRowIndex = currentGroupRecord.StartRowIndex;

            while ( grpRows.Count > 0 )
            {
                currentGroupRecord = grpRows[0];
                grpRows.RemoveAt( 0 );

                // A parent group ends just before the first row of the child group that starts the
                // next parent. The last parent ends where its last child ends.
                if( !this.RowsAreInSameGroup( this.Rows[currentGroup.StartRowIndex], this.Rows[currentGroupRecord.StartRowIndex], groupColumnIndex ) )
                {
                    currentGroup.EndRowIndex = currentGroupRecord.StartRowIndex - 1;

                    object newValue = this.Rows[currentGroupRecord.StartRowIndex].GetValue(groupColumn);
                    currentGroup = this.CreateGroupedRecord( groupColumn, newValue, comparer.GroupName( newValue ) );
                    finalGroups.Add( currentGroup );
                    currentGroup.StartRowIndex = currentGroupRecord.StartRowIndex;
                }
                currentGroup.ChildGroupRows.Add( currentGroupRecord );
            }
            currentGroup.EndRowIndex = currentGroupRecord.EndRowIndex;

            return this.GroupGroupedRows( finalGroups, groupColumnIndex - 1 );
        }

        /// <summary>
        /// Matches each new group with an old one through IndexOfSame and copies its expanded
        /// state, recursing into child groups only when both sides have them. New groups with no
        /// match keep the state that CreateGroupedRecord gave them.
        /// </summary>
        private void ApplyGroupRowExpansionStateChanges( GroupedRecordCollection oldGroupedRows, GroupedRecordCollection newGroupedRows )
        {
            for ( int i=0; i<newGroupedRows.Count; i++ )
            {
                GroupedRecord chk = newGroupedRows[i];
                int ind = oldGroupedRows.IndexOfSame( chk );
                if ( ind > -1 )
                {
                    chk.Expanded = oldGroupedRows[ind].Expanded;
                    if ( chk.HasChildGroupRows && oldGroupedRows[ind].HasChildGroupRows )
                        ApplyGroupRowExpansionStateChanges( oldGroupedRows[ind].ChildGroupRows, chk.ChildGroupRows );
                }
            }
        }

        /// <summary>
        /// Overridden with an empty body, so the base reaction to a reassigned data source does not
        /// run for these grids.
        /// </summary>
        protected override void DataSourceReassigned()
        {
        }

        /// <summary>
        /// Copies the band's columns if the grid has none of its own. Otherwise, when a header
        /// layout or internal columns exist, band column settings are applied again. It then calls
        /// base.DataBind directly, bypassing this class's DataBind, so neither the
        /// DataBindingManager routing nor the RowIsland events are involved.
        /// </summary>
        internal void DataBindInternal()
        {
            if ( !this.HasColumns && this._band != null && this._band.HasColumns && this._band.Columns.Count > 0 )
            {
                this.InitializeColumns();
            }
            else if (this.HasColumns)
            {
                if (this.HasHeaderLayout || this.HasColumnsInternal)
                {
                    PreserveBandColumnProperties(this.Band.Columns);
                }
            }
            base.DataBind();
        }

        /// <summary>
        /// The exact type comparison excludes controls of types derived from ContainerGrid.
        /// </summary>
        private void ClearContainerGridFromControls()
        {
            foreach ( Control ctrl in this.Controls )
            {
                if ( ctrl.GetType() == typeof( ContainerGrid ) )
                    this.Controls.Remove( ctrl );
            }
        }

        #region Overrides
        
        /// <summary>
        /// The main grid looks up a data view for this grid's DataMember first. The base lookup is
        /// used only when the main grid returns none.
        /// </summary>
        internal override DataSourceObjectView GetCrudDataView( bool searchChildren )
        {
            DataSourceObjectView ret = this.MainGrid.GetDataView( this.DataMember, this, searchChildren );
            if ( ret != null )
                return ret;

            return base.GetCrudDataView( searchChildren );
        }

        // DoesGridHaveRecords and TotalRowCount are self-initializing properties.
        internal bool DoesGridHaveRecords
        {
            // Queries the DataBindingManager on every read. The change flag is set only when an
            // earlier false becomes true, and a first read with no previous value does not set it.
            // The flag is not cleared here.
            get
            {
                bool newRecords = this.MainGrid.DataBindingManager.RowIslandRowsCount( this ) > 0;
                if ( _doesGridHaveRecords == false && newRecords )
                    DoesGridHaveRecordsChanged = true;

                _doesGridHaveRecords = newRecords;
                
                return (bool)_doesGridHaveRecords;
            }
        }

        [ PersistenceIgnore ]
        internal bool DoesGridHaveRecordsChanged
        {
            get
            {
                return _doesGridHaveRecordsChanged;
            }
            set
            {
                _doesGridHaveRecordsChanged = value;
            }
        }

        [PersistenceIgnore]
        internal int TotalRowCount
        {
            // Resolution order: the custom-binding record count, then a value set explicitly (0 or
            // more), then, on a postback with data view state, the rows restored into Rows, and
            // finally the count from the DataBindingManager. For example, after TotalRowCount = 0
            // without custom binding, reads return 0.
            get
            {
                if ( this.CustomBinding )
                    return this._customBindingRecordCount;

                if ( this._totalRowCount > -1 )
                    return this._totalRowCount;

                if ( Page != null && Page.IsPostBack && EnableDataViewState )
                    return this.Rows.Count;

                return this.MainGrid.DataBindingManager.RowIslandRowsCount( this );
            }
            set
            {
                this._totalRowCount = value;
            }
        }
        #endregion // Overrides

        #region ForceDisplayEmptyRowIslands

        internal bool IsValidChildGrid
        {
            get
            {
                // True only while this island's parent row is still among the records of the grid
                // that owns it.
                return this.ParentRow != null &&
                       this.ParentRow.OwnerControl != null &&
                       this.ParentRow.OwnerControl.Records != null &&
                       this.ParentRow.OwnerControl.Records.Contains( this.ParentRow ); 
            }
        }

        #endregion // ForceDisplayEmptyRowIslands

        #region DataBinding

        protected override void EnsureDataBound()
        {
            // On an async callback for an island of a child band that still needs binding, the
            // grid binds only when the main grid has a data source and the "_!DataBound" flag is
            // absent. Otherwise the base binding runs, unless that flag is set or the grid is in
            // design mode.
            if ( AppSettings.IsAjaxPostBack && this.RunBot.IsCallback && this.Band != this.MainGrid &&
                 this.Page != null && this.Page.IsPostBack && this.RequiresDataBinding )
            {
                if ( this.MainGrid.GetDataSource() != null && ViewState["_!DataBound"] == null )
                {
                    this.DataBind();
                }
            }
            else if ( ViewState["_!DataBound"] == null && !DesignMode )
            {
                base.EnsureDataBound();
            }
        }

        #endregion //DataBinding

        #endregion


        #region IPostBackDataHandler

        /// <summary>
        /// Processes post data bottom-up. A grid with child islands only stores the key and
        /// collection until every child has reported. Each child, after handling its own data,
        /// increments its parent's counter and calls the parent again with the stored values. For
        /// example, with two children, the parent's own call and the first child's call only store,
        /// and the second child's call brings the counter to 2 and processes. A grid with no
        /// children processes at once.
        /// </summary>
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (this.loadPostDataChildCounter == this._childGridsCount)
            {
                this.RunBot.HandleLoadPostData(postDataKey, postCollection);

                if (this.Parent.GetType() == typeof(ContainerGrid))
                {
                    ContainerGrid parentGrid = (ContainerGrid)this.Parent;
                    parentGrid.loadPostDataChildCounter = parentGrid.loadPostDataChildCounter + 1;
                    parentGrid.LoadPostData(parentGrid.postDataKeyInternal, parentGrid.postCollectionInternal);
                }
                else if (typeof(WebHierarchicalDataGrid).IsAssignableFrom(this.Parent.GetType()))
                {
                    WebHierarchicalDataGrid parentGrid = (WebHierarchicalDataGrid)this.Parent;
                    parentGrid.loadPostDataChildCounter = parentGrid.loadPostDataChildCounter + 1;
                    parentGrid.LoadPostData(parentGrid.postDataKeyInternal, parentGrid.postCollectionInternal);
                }
            }
            else
            {
                this.postDataKeyInternal = postDataKey;
                this.postCollectionInternal = postCollection;
            }

            // Always true, so ASP.NET also calls RaisePostDataChangedEvent for every grid.
            return true;
        }

        internal bool IsPostDataChangedProccessed
        {
            get { return this._isPostDataChangedProccessed; }
        }

        /// <summary>
        /// Uses the same bottom-up counting as LoadPostData. The grid's own handling runs only once
        /// every child island has reported, and then it notifies its parent grid.
        /// </summary>
        public void RaisePostDataChangedEvent()
        {
            if (this.raisePostDataChangedEventChildCounter == _childGridsCount)
            {
                this.RunBot.HandleRaisePostDataChangedEvent();

                this._isPostDataChangedProccessed = true;

                if (this.Parent != null)
                {
                    if (this.Parent.GetType() == typeof(ContainerGrid))
                    {
                        ContainerGrid parentGrid = (ContainerGrid)this.Parent;
                        parentGrid.raisePostDataChangedEventChildCounter = parentGrid.raisePostDataChangedEventChildCounter + 1;
                        parentGrid.RaisePostDataChangedEvent();
                    }
                    else if (typeof(WebHierarchicalDataGrid).IsAssignableFrom(this.Parent.GetType()))
                    {
                        WebHierarchicalDataGrid parentGrid = (WebHierarchicalDataGrid)this.Parent;
                        parentGrid.raisePostDataChangedEventChildCounter = parentGrid.raisePostDataChangedEventChildCounter + 1;
                        ((IPostBackDataHandler)parentGrid).RaisePostDataChangedEvent();
                    }
                }

                // Removes an island that turns out to be empty. Without AJAX, empty means
                // TotalRowCount below 1. With AJAX, it means a saved row count below 1. Removal
                // also requires that the band neither shows empty islands nor populates childless
                // rows, and that the parent row has islands. Editor providers are cleared first,
                // then the island is taken out of the parent grid's controls and the row's island
                // list.
                if (IsValidChildGrid &&
                    ((MainGrid.EnableAjax || TotalRowCount >= 1) == false || (this.MainGrid.EnableAjax && this.rowCount.HasValue && this.rowCount < 1)) &&
                    this.Band != null && this.Band.EnableEmptyRowIslands == false &&
                    this.Band.EnableChildlessRowsPopulation == false &&
                    this.ParentRow.HasRowIslands)
                {
                    if (this.HasEditorProviders)
                    {
                        this.EditorProviders.Clear();
                    }

                    this.ParentRow.OwnerControl.Controls.Remove(this);
                    this.ParentRow.RowIslands.Remove(this);
                }
            }
        }
        
        #endregion IPostBackDataHandler

        #region Private Properties

        #region RowIsland

        internal bool ForceEmptyRowIslandDisplay
        {
            get { return _forceEmptyRowIslandDisplay; }
            set { _forceEmptyRowIslandDisplay = value; }
        }

        /// <summary>
        /// Forced empty-island display counts only when the island actually has rows. A band that
        /// is not a Band is cast to WebHierarchicalDataGrid.
        /// </summary>
        private bool GetBandEnableEmptyRowIslands()
        {
            if ( this.Band is Band )
                return ((Band)this.Band).EnableEmptyRowIslandsInternal || ( ForceEmptyRowIslandDisplay && this.TotalRowCount > 0 );

            return ((WebHierarchicalDataGrid)this.Band).EnableEmptyRowIslandsInternal || ( ForceEmptyRowIslandDisplay && this.TotalRowCount > 0 );
        }

        #endregion

        #region JSON Scripts

        /// <summary>
        /// Registers the first script descriptor of an island of a child band, or of a
        /// self-referencing grid, with its parent grid. During a load-on-demand callback, only
        /// islands of the expanding row register. The key is the row key, then "_" and the island's
        /// index, for example "5_0" for data key 5 and the first island. The parent row's index is
        /// recorded as visible when the row is expanded. Requires a parent row.
        /// </summary>
        protected internal void RegisterRowIslandScriptDescriptors()
        {
            if ( this.Band != this.MainGrid || this.Band.IsSelfReference )
            {
                if ( this.ParentRow.OwnerControl._expandingRow == null || this.ParentRow.OwnerControl._expandingRow == this.ParentRow )
                {
                    List<DescriptorObject> loDescriptors = this.ParentRow.OwnerControl.ChildDescriptors;
                    foreach ( ScriptBehaviorDescriptor loDescriptor in this.GetScriptDescriptors() )
                    {
                        loDescriptors.Add( new DescriptorObject( DescriptorKeyForRow(ParentRow) + "_" + this.ParentRow.RowIslands.IndexOf( this ),
                            loDescriptor.Type, loDescriptor.ID, loDescriptor.Name, ((ContainerGridBot)this.RunBot).GetClientStatePropsString() ) );

                        if ( this.ParentRow.Expanded && this.ParentRow.OwnerControl.VisibleChildGridRowIndecies.Contains( this.ParentRow.Index ) == false )
                            this.ParentRow.OwnerControl.VisibleChildGridRowIndecies.Add( this.ParentRow.Index );
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// JSON-serializes each data key value and joins them with commas, converting dates to the
        /// client string format first. For example, a key {1,"x"} gives 1,"x". Rows without a data
        /// key use their index, such as "3".
        /// </summary>
        private string DescriptorKeyForRow( ContainerGridRecord row )
        {
            string key = "";
            if ( row.DataKey != null && row.DataKey.Length > 0 )
            {
                System.Web.Script.Serialization.JavaScriptSerializer scr = new System.Web.Script.Serialization.JavaScriptSerializer();
                foreach ( object val in row.DataKey )
                {
                    if ( key.Length > 0 ) key += ",";
                                
                    if ( val != null && val is DateTime )
                    {
                        key += scr.Serialize( this.ConvertServerDateToClientString( (DateTime)val ) );
                    }
                    else
                    {
                        key += scr.Serialize( val );
                    }
                }
            }
            else
                key += row.Index;
            
            return key;
        }

        /// <summary>
        /// Depth-first: each child island registers its own children before itself, so by the time
        /// this returns every island below this grid has added its descriptor to its parent's
        /// ChildDescriptors.
        /// </summary>
        internal void RegisterScriptDescriptorsForChildGrids()
        {
            foreach ( Control c in this.Controls )
            {
                if ( c != null && c.GetType() == typeof( ContainerGrid ) && ((ContainerGrid)c).ParentRow != null )
                {
                    ((ContainerGrid)c).RegisterScriptDescriptorsForChildGrids();
                    ((ContainerGrid)c).RegisterRowIslandScriptDescriptors();
                }
            }
        }

        #endregion // JSON Scripts

        #region RowRendering

        /// <summary>
        /// Set on each island rendered by CallbackRender, so the Xml getter does not wrap it as a
        /// pre-rendered text node.
        /// </summary>
        internal bool IsRenderingForLoadOnDemand
        {
            get { return this._isRenderingForLOD; }
            set { this._isRenderingForLOD = value; }
        }

        /// <summary>
        /// True while the parent grid handles a load-on-demand callback, meaning its expanding-row
        /// ID is set.
        /// </summary>
        internal bool IsLoadingOnDemand
        {
            get
            {
                if ( this.ParentRow == null )
                    return false;

                return this.ParentRow.OwnerControl._expandingRowID != null;
            }
        }

        internal bool IsParentRowPopulating
        {
            get
            {
                if ( this.ParentRow == null )
                    return false;

                return this.ParentRow.OwnerControl._populatingRecord;
            }
        }

        internal bool IsParentProcessingPopulatingLogic
        {
            get
            {
                if ( this.ParentRow == null )
                    return false;

                return this.ParentRow.OwnerControl._inPopulatingLogic;
            }
        }

        #endregion // RowRendering

        #endregion

        /// <summary>
        /// The main grid's own view follows the main grid's bot on whether editor providers are
        /// treated as a callback. Every other island uses the base rule.
        /// </summary>
        protected override bool TreatEditorProvidersAsCallBack
        {
            get
            {
                // if MainGrid is null there is nothing that we can do about that
                if ( this.MainGrid != null && this.Band == this.MainGrid && ((HierarchicalGridBot)this.MainGrid.RunBot).TreatEditorProvidersAsCallBack )
                    return true;

                return base.TreatEditorProvidersAsCallBack;
            }
        }

        #region Callbacks

        /// <summary>
        /// Descriptors are registered before the base render, so ChildDescriptors is filled before
        /// it is written out. For an expanding row without islands, only "canceled" is added.
        /// Otherwise entries are added in a fixed order: island start HTML, island end HTML, each
        /// island's HTML, the client-object script for the descriptors, and the CSS style block.
        /// </summary>
        protected override void CallbackRender(CallbackObject callbackObject)
        {
            this.RegisterScriptDescriptorsForChildGrids();
            #region Base Method Call
            base.CallbackRender(callbackObject);
            #endregion //Base Method Call

            if ( this._expandingRow != null )
            {
                if ( this._expandingRow.HasRowIslands == false || this._expandingRow.RowIslands.Count == 0 )
                {
                    callbackObject.ReturnList.Add( "canceled" );
                    return;
                }

                callbackObject.ReturnList.Add( this._expandingRow.GetRowIslandStartHTML() );
                callbackObject.ReturnList.Add( this._expandingRow.GetRowIslandEndHTML() );
                for ( int i = 0; i < this._expandingRow.RowIslands.Count; i++ )
                {
                    ContainerGrid rowIslandToRender = this._expandingRow.RowIslands[i];
                    // Hidden CSS classes are generated before rendering, and the island is flagged
                    // as rendering for load-on-demand, so its HTML is produced directly rather
                    // than through a text node.
                    rowIslandToRender.GenerateHiddenCssClasses();
                    rowIslandToRender.IsRenderingForLoadOnDemand = true;
                    string GridHTMLContent = rowIslandToRender.GetRenderHTML();
                    callbackObject.ReturnList.Add( GridHTMLContent );
                }

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                ((ContainerGridBot)this.RunBot).WriteClientObjectsInternal( sb, this.ChildDescriptors );
                callbackObject.ReturnList.Add( sb.ToString() );

                callbackObject.ReturnList.Add( AppSettings.AppStylingManager.CssRegistry.GetStyleBlock( this.Page, false ) );
            }
        }

        /// <summary>
        /// For a "loadOnDemand" callback, the identity of the row to expand is taken from the
        /// "parent" context entry. When the grid has date data keys, key values at the positions
        /// listed in _dateIndeces are converted from client date strings to server dates, so they
        /// match the bound rows when EnsureChildControls resolves the row.
        /// </summary>
        protected override void CallbackCreated(CallbackObject callbackObject)
        {
            base.CallbackCreated(callbackObject);

            string type = null;
            if ( callbackObject.Context.ContainsKey( "type" ) )
                type = callbackObject.Context["type"] as string;

            if ( type == "loadOnDemand" )
            {
                this._expandingRowID = new IDPair( callbackObject.Context["parent"] as Dictionary<string, object> );

                if ( this.HasDateDataKey && this._expandingRowID.Key != null )
                {
                    for ( int i = 0; i < this._expandingRowID.Key.Length; i++ )
                    {
                        object key = this._expandingRowID.Key[i];
                        if ( this._dateIndeces.Contains( i + "," ) )
                            this._expandingRowID.Key[i] = this.ConvertClientStringToServerDate( (string)key );
                    }
                }
            }
        }

        #endregion // Callbacks

        #region EnsureChildControls

        /// <summary>
        /// The guard stops re-entry, and every exit resets it. The expanding row is resolved from
        /// its ID once a data source exists. If that row has no islands yet and the parent is not
        /// populating, the islands are populated once load and post-data processing are done, and a
        /// cancelled population is remembered so it is not retried.
        /// </summary>
        protected override void EnsureChildControls()
        {
            if ( this._insideEnsureChildControls )
                return;

            this._insideEnsureChildControls = true;
            base.EnsureChildControls();

            if ( this._expandingRowID != null && this._expandingRow == null )
            {
                if ( !this.HasDataSource )
                {
                    this._insideEnsureChildControls = false;
                    return;
                }

                this._expandingRow = this.Rows.FromIDPair( this._expandingRowID );
            }

            if ( this._expandingRow != null && this._expandingRow.RowIslands.Count == 0 && !this.IsParentProcessingPopulatingLogic )
            {
                if ( this._lodCanceled )
                {
                    this._insideEnsureChildControls = false;
                    return;
                }

                // touch all of rows UNIQUEIDs first, and then make sure each child island's descriptor
                // is correct before processing it - otherwise UIDs will be mixed up
                base.EnsureChildControls();

                this._populated = true;
                if ( this._isLoaded && this._isPostDataChangedProccessed && !this.PopulateRecord( this._expandingRow, true ) )
                    this._lodCanceled = true;

                this._insideEnsureChildControls = false;

                return;
            }

            // Otherwise, this runs once after load and post-data processing: each manual
            // load-on-demand child island not yet loaded is populated. The control count is taken
            // before the loop, so controls added during population are not visited.
            if ( !this._populated && !this.IsDataBinding && !this.IsParentProcessingPopulatingLogic && this._isLoaded && this._isPostDataChangedProccessed )
            {
                this._populated = true;
                for ( int i = this.Controls.Count, j = 0; j < i; j++  )
                {
                    Control c = this.Controls[j];
                    if ( c is ContainerGrid && ((ContainerGrid)c).IsManualLoadOnDemand && !((ContainerGrid)c)._isLoaded )
                        this.PopulateRecord( ((ContainerGrid)c).ParentRow, true );
                }
            }

            this._insideEnsureChildControls = false;
        }

        /// <summary>
        /// Populates x number of records into new ContainerGrids (RowIslands) and returns FALSE if population was cancelled.
        /// </summary>
        protected internal bool PopulateRecord( ContainerGridRecord row, bool fireEvents )
        {
            // Event arguments are created only when events fire. The island count is taken first
            // so a cancelled population can be judged afterwards. A populating handler that
            // returns false lets population go ahead. _populatingRecord is set only during
            // BindRowChildren, while _inPopulatingLogic spans the whole method.
            ContainerRowCancelEventArgs e = null;
            if ( fireEvents )
                e = new ContainerRowCancelEventArgs( row );

            int islands = row.RowIslands.Count;
            this._inPopulatingLogic = true;
            if ( !fireEvents || this.MainGrid.OnEventRowIslandsPopulating( e ) == false )
            {
                this._populatingRecord = true;
                // With a DataSet source, the band's table must have a primary key. An exception is
                // thrown otherwise.
                if ( this.MainGrid.DataSource is DataSet )
                {
                    DataSet oDS = this.MainGrid.DataSource as DataSet;

                    if ( this.Band.DataMember != null &&
                        oDS.Tables[this.Band.DataMember] != null && 
                        (oDS.Tables[this.Band.DataMember].PrimaryKey == null || oDS.Tables[this.Band.DataMember].PrimaryKey.Length == 0) )
                    {
                        throw new Exception(string.Format("Table {0} doesn't have a valid PrimaryKey, and it is required for the current operation.", this.Band.DataMember));
                    }
                }
                this.MainGrid.DataBindingManager.BindRowChildren( row );
                this._populatingRecord = false;

                // On async postbacks, stored column resizes are applied to the new islands. For
                // each island whose band address matches an entry, every listed column that exists
                // gets the entry's newSize as a pixel width.
                if ( AppSettings.IsAjaxPostBack && ((ContainerGridBot)this.RunBot)._resizingInfos != null )
                {
                    object[] nfo = ((ContainerGridBot)this.RunBot)._resizingInfos;
                    foreach ( ContainerGrid c in row.RowIslands )
                    {
                        foreach ( var resizeInfo in nfo )
                        {
                            Dictionary<string, object> loResizingInfo = resizeInfo as Dictionary<string, object>;

                            if ( c.Band.BandIndexAddress == (loResizingInfo["bandAdr"] as string ) )
                            {
                                var loResizeInfo = loResizingInfo["resizeInfo"] as Dictionary<string, object>;
                                GridField srcColumn = c.Columns[(string)loResizeInfo["SourceColumn"]];
                                object size = loResizingInfo["newSize"];
                                Unit width = Unit.Pixel( (int)loResizingInfo["newSize"] );
                                object[] columns = (object[])loResizeInfo["ResizedColumns"];
                                GridField[] resCols = new GridField[columns.Length];
                                for ( int i = 0; i < columns.Length; i++ )
                                    resCols[i] = c.Columns[(string)columns[i]];

                                for ( int i = 0; i < resCols.Length; i++ )
                                {
                                    if ( resCols[i] != null )
                                        resCols[i].Width = width;
                                }
                            }
                        }
                    }
                }

                ContainerRowEventArgs args = null;
                if ( fireEvents )
                {
                    args = new ContainerRowEventArgs( row );
                    this.MainGrid.OnEventRowIslandsPopulated( args );
                }

                this._inPopulatingLogic = false;
                return true;
            }
            else
            {
                // if recordset was cleared - return false to cancel load
                this._inPopulatingLogic = false;
                // A cancelled population returns false when the handler left the island count
                // unchanged, and true when it changed the count. For example, 0 islands before and
                // 1 after gives true.
                return !(islands == row.RowIslands.Count);
            }
        }

        #endregion // EnsureChildControls

        #region Private Members

        private int _groupByExpansionTDWith;

        #endregion // Private Members

        #region ContainerGrid Public Properties
        
        internal int CellIndexOffIncrement
        {
            // Child bands will start with one column more
            get
            {
                // Returns 1 when the fields' XML attributes carry "hasChildBands" with a true
                // value, and 0 otherwise.
                if ( this.Fields != null && this.Fields.XmlAttributes.ContainsKey( "hasChildBands" ) && (bool.Parse( this.Fields.XmlAttributes["hasChildBands"].ToString() )) )
                {
                    return 1;
                }
                else
                    return 0;
            }
        }

        internal int GroupByExpansionTDWith
        {
            get { return _groupByExpansionTDWith; }
            set { _groupByExpansionTDWith = value; }
        }

        /// <summary>
        /// Without a data view, fields are not reinitialized at all. Without a header layout, band
        /// column settings are applied before the base reinitialization.
        /// </summary>
        protected override void ReinitFields()
        {
            if (this.GetDataView() == null)
            {
                return;
            }

            if (this.HasHeaderLayout == false && this.Band != null)
            {
                this.PreserveBandColumnProperties(this.Band.Columns);
            }
            base.ReinitFields();
        }

        /// <summary>
        /// For each band column that has a matching column in this grid, the visible index is
        /// synced and a records clear is requested when it changed. Hidden state is synced only for
        /// nested islands (Level above 0), and templates are copied. Widths are copied for
        /// non-group fields. For a group field, the recursion goes into the band group's own
        /// columns.
        /// </summary>
        private void PreserveBandColumnProperties(GridFieldCollection columns)
        {
            foreach (GridField field in columns)
            {
                ControlDataField currentField = this.FindInternalColumn(field.Key);

                if (currentField != null)
                {
                    if (currentField.VisibleIndex != field.VisibleIndex)
                    {
                        currentField.VisibleIndex = field.VisibleIndex;
                        if (currentField.VisibleIndex == field.VisibleIndex)
                        {
                            this.RequireRecordsClear = true;
                        }
                    }
                    if (currentField.HiddenInternal != field.HiddenInternal && this.Level > 0)
                    {
                        currentField.HiddenInternal = field.HiddenInternal;
                    }

                    if (field is TemplateDataField)
                    {
                        ((TemplateDataField)field).CopyTemplatesTo((TemplateDataField)currentField);
                    }
                }

                if (!(currentField is GroupField))
                {
                    if (currentField != null) //could be null
                    {
                        ((GridField)currentField).Width = field.Width;
                    }
                }
                else
                {
                    this.PreserveBandColumnProperties(((GroupField)field).Columns);
                }
            }
        }
        #endregion // ContainerGrid Public Properties
    }
    #endregion // ContainerGrid
}
