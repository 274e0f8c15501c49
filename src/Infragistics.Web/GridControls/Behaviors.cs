namespace Infragistics.Web.UI.GridControls
{
    using System.ComponentModel;
    using Infragistics.Web.UI;
    using Infragistics.Web.UI.Framework;
    using Infragistics.Web.UI.Framework.Persistence;

    /// <summary>
    /// Collection of the behaviors of a <see cref="WebDataGrid"/>.
    /// </summary>
    public class Behaviors : GridBehaviorCollection
    {
        #region Members

        private WebDataGrid _grid;
        private GridBehaviorEvents.RegisterScriptsHandler _registerScriptsHandler;


        #endregion //Members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Behaviors"/> class.
        /// </summary>
        public Behaviors()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Behaviors"/> class.
        /// </summary>
        /// <param name="grid">The grid.</param>
        public Behaviors(WebDataGrid grid)
        {
            // The grid is stored both as the collection's main control and in the typed field, so
            // Init below can find it and hook the grid's script registration event.
            this.ControlMain = this._grid = grid;
            // Init runs only in this overload; the parameterless constructor leaves the grid null,
            // so Init would return early there anyway.
            this.Init();
        }

        #endregion //Constructor

        #region Public Properties

        /// <summary>
        /// Gets the grid.
        /// </summary>
        /// <value>The grid.</value>
        public WebDataGrid Grid
        {
            get
            {
                return this._grid;
            }
        }

        /// <summary>
        /// Gets the record index offset.
        /// </summary>
        public int RecordIndexOffset
        {
            get
            {
                // The offset is computed on each read from this collection, so it is never cached
                // and follows later changes to the behaviors.
                return this.GetRecordOffsetIndex(this);
            }
        }

        #region Paging

        private Paging _paging;

        /// <summary>
        /// Returns true if the serializer should create a <see cref="Paging"/> object.
        /// </summary>
        /// <returns>True if serializer should serialize the object.</returns>
        protected bool ShouldSerializePaging()
        {
            // Always true, so the paging object is written out even when nothing in it differs
            // from its defaults; the other ShouldSerialize methods below follow the same rule.
            return true;
        }

        /// <summary>
        /// Gets a <see cref="Paging"/> object that contains paging properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnoreEmpty(false)]
        public Paging Paging
        {
            get
            {
                if (this._paging == null)
                {
                    // Each behavior is fetched lazily on first access and then kept in its field,
                    // so later reads return the same instance for the life of this collection.
                    this._paging = this.GetBehavior<Paging>();
                }
                return this._paging;
            }
        }

        #endregion //Paging

        #region Selection

        private Selection _selection;

        /// <summary>
        /// Returns true if the serializer should create a <see cref="Selection"/> object.
        /// </summary>
        /// <returns>True if serializer should serialize the object.</returns>
        protected bool ShouldSerializeSelection()
        {
            return true;
        }

        /// <summary>
        /// Gets a <see cref="Selection"/> object that contains selection properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnoreEmpty(false)]
        public Selection Selection
        {
            get
            {
                if (this._selection == null)
                {
                    this._selection = this.GetBehavior<Selection>();
                }
                return this._selection;
            }
        }

        #endregion //Selection
        
        #region Activation

        private Activation _activation;

        /// <summary>
        /// Returns true if the serializer should create a <see cref="Activation"/> object.
        /// </summary>
        /// <returns>True if serializer should serialize the object.</returns>
        protected bool ShouldSerializeActivation()
        {
            return true;
        }
        
        /// <summary>
        /// Gets a <see cref="Activation"/> object that contains activation properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnoreEmpty(false)]
        public Activation Activation
        {
            get
            {
                if (this._activation == null)
                {
                    this._activation = this.GetBehavior<Activation>();
                }
                return this._activation;
            }
        }

        #endregion //Activation

        #region RowSelectors

        private RowSelectors _rowSelectors;

        /// <summary>
        /// Returns true if the serializer should create a <see cref="RowSelectors"/> object.
        /// </summary>
        /// <returns>True if serializer should serialize the object.</returns>
        protected bool ShouldSerializeRowSelectors()
        {
            return true;
        }

        /// <summary>
        /// Gets a <see cref="RowSelectors"/> object that contains rowSelectors properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnoreEmpty(false)]
        public RowSelectors RowSelectors
        {
            get
            {
                if (this._rowSelectors == null)
                {
                    this._rowSelectors = this.GetBehavior<RowSelectors>();
                }
                return this._rowSelectors;
            }
        }

        #endregion //RowSelectors
        
        #region Column Moving

        private ColumnMoving _columnMoving;

        /// <summary>
        /// Returns true if the serializer should create a <see cref="ColumnMoving"/> object.
        /// </summary>
        /// <returns>True if serializer should serialize the object.</returns>
        protected bool ShouldSerializeColumnMoving()
        {
            return true;
        }
        
        /// <summary>
        /// Gets a <see cref="ColumnMoving"/> object that contains columnMoving properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnoreEmpty(false)]
        public ColumnMoving ColumnMoving
        {
            get
            {
                if (this._columnMoving == null)
                {
                    this._columnMoving = this.GetBehavior<ColumnMoving>();
                }
                return this._columnMoving;
            }
        }

        #endregion //Column Moving

        #region Column Resizing

        private ColumnResizing _columnResizing;

        /// <summary>
        /// Returns true if the serializer should create a <see cref="ColumnResizing"/> object.
        /// </summary>
        /// <returns>True if serializer should serialize the object.</returns>
        protected bool ShouldSerializeColumnResizing()
        {
            return true;
        }
        
        /// <summary>
        /// Gets a <see cref="ColumnResizing"/> object that contains columnResizing properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnoreEmpty(false)]
        public ColumnResizing ColumnResizing
        {
            get
            {
                if (this._columnResizing == null)
                {
                    this._columnResizing = this.GetBehavior<ColumnResizing>();
                }
                return this._columnResizing;
            }
        }

        #endregion //Column Resizing

        #region EditingCore

        private EditingCore _editing;

        /// <summary>
        /// Returns true if the serializer should create a <see cref="EditingCore"/> object.
        /// </summary>
        /// <returns>True if serializer should serialize the object.</returns>
        protected bool ShouldSerializeEditingCore()
        {
            return true;
        }
        
        /// <summary>
        /// Gets a <see cref="EditingCore"/> object that contains editing properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnoreEmpty(false)]
        public EditingCore EditingCore
        {
            get
            {
                if (this._editing == null)
                {
                    this._editing = this.GetBehavior<EditingCore>();
                }
                return this._editing;
            }
        }

        #endregion //EditingCore

        #region Sorting

        private Sorting _sorting;

        /// <summary>
        /// Returns true if the serializer should create a <see cref="Sorting"/> object.
        /// </summary>
        /// <returns>True if serializer should serialize the object.</returns>
        protected bool ShouldSerializeSorting()
        {
            return true;
        }

        /// <summary>
        /// Gets a <see cref="Sorting"/> object that contains sorting properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnoreEmpty(false)]
        public Sorting Sorting
        {
            get
            {
                if (this._sorting == null)
                {
                    this._sorting = this.GetBehavior<Sorting>();
                }
                return this._sorting;
            }
        }

        #endregion //Sorting

        #region Filtering

        private Filtering _filtering;

        /// <summary>
        /// Returns true if the serializer should create a <see cref="Filtering"/> object.
        /// </summary>
        /// <returns>True if serializer should serialize the object.</returns>
        protected bool ShouldSerializeFiltering()
        {
            return true;
        }

        /// <summary>
        /// Gets a <see cref="Filtering"/> object that contains filtering properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnoreEmpty(false)]
        public Filtering Filtering
        {
            get
            {
                if (this._filtering == null)
                {
                    this._filtering = this.GetBehavior<Filtering>();
                }
                return this._filtering;
            }
        }

        #endregion //Filtering

        #region Column Fixing

        private ColumnFixing _columnFixing;

        /// <summary>
        /// Returns true if the serializer should create a <see cref="ColumnFixing"/> object.
        /// </summary>
        /// <returns>True if serializer should serialize the object.</returns>
        protected bool ShouldSerializeColumnFixing()
        {
            return true;
        }

        /// <summary>
        /// Gets a <see cref="ColumnFixing"/> object that contains columnFixing properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnoreEmpty(false)]
        public ColumnFixing ColumnFixing
        {
            get
            {
                if (this._columnFixing == null)
                {
                    this._columnFixing = this.GetBehavior<ColumnFixing>();
                }
                return this._columnFixing;
            }
        }


        #endregion //Column Fixing
        
        #region Virtual Scrolling

        private VirtualScrolling _virtualScrolling;

        /// <summary>
        /// Returns true if the serializer should create a <see cref="VirtualScrolling"/> object.
        /// </summary>
        /// <returns>True if serializer should serialize the object.</returns>
        protected bool ShouldSerializeVirtualScrolling()
        {
            return true;
        }

        /// <summary>
        /// Gets a <see cref="VirtualScrolling"/> object that contains virtualScrolling properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnoreEmpty(false)]
        public VirtualScrolling VirtualScrolling
        {
            get
            {
                if (this._virtualScrolling == null)
                {
                    this._virtualScrolling = this.GetBehavior<VirtualScrolling>();
                }
                return this._virtualScrolling;
            }
        }

        #endregion //Virtual Scrolling

        #region Summarie Row

        private SummaryRow _footerSummaries;

        /// <summary>
        /// Returns true if the serializer should create a <see cref="SummaryRow"/> object.
        /// </summary>
        /// <returns>True if serializer should serialize the object.</returns>
        protected bool ShouldSerializeSummaryRow()
        {
            return true;
        }

        /// <summary>
        /// Gets a <see cref="SummaryRow"/> object that contains footerSummaries properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnoreEmpty(false)]
        public SummaryRow SummaryRow
        {
            get
            {
                if (this._footerSummaries == null)
                {
                    this._footerSummaries = this.GetBehavior<SummaryRow>();
                }
                return this._footerSummaries;
            }
        }

        #endregion //Summarie Row
        
        #region Clipboard

        private Clipboard _clipboard;

        /// <summary>
        /// Returns true if the serializer should create a <see cref="Clipboard"/> object.
        /// </summary>
        /// <returns>True if serializer should serialize the object.</returns>
        protected bool ShouldSerializeClipboard()
        {
            return true;
        }

        /// <summary>
        /// Gets a <see cref="Clipboard"/> object that contains clipboard properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceIgnoreEmpty(false)]
        public Clipboard Clipboard
        {
            get
            {
                if (this._clipboard == null)
                {
                    this._clipboard = this.GetBehavior<Clipboard>();
                }
                return this._clipboard;
            }
        }

        #endregion //Clipboard

        #endregion //Public Properties

        #region Methods

        #region Internal Methods

        /// <summary>
        /// Initializes the properties of the object.
        /// </summary>
        internal protected virtual void Init()
        {
            // Init is a no-op when no grid is attached, for example after the parameterless
            // constructor; there is no event source to hook.
            if (this.Grid == null)
            {
                return;
            }

            // The handler is created and subscribed only once, so repeated calls from the
            // constructor and InternalInsert never attach a second handler. Without this guard,
            // every script reference would be added twice per request.
            if (this._registerScriptsHandler == null)
            {
                // The delegate is kept in a field so that UnloadBehaviors can detach exactly this
                // instance later.
                this._registerScriptsHandler = new GridBehaviorEvents.RegisterScriptsHandler(this.RegisterScripts);
                this.Grid.BehaviorEvents.RegisterScripts += this._registerScriptsHandler;
            }
        }

        /// <summary>
        /// Each behavior in the collection adds its own script references to the shared list in
        /// collection order. An empty collection adds nothing.
        /// </summary>
        private void RegisterScripts(object sender, RegisterScriptsEventArgs e)
        {
            // The index walk reads Count on every pass; behaviors must not be added or removed
            // while scripts are being registered.
            for (int i = 0; i < this.Count; i++)
            {
                ((IGridBehavior)this[i]).RegisterScripts(e.ScriptReferences);
            }
        }

        #endregion //Internal Methods

        #region Base Class Overrides


        internal protected override int InternalInsert(int index, ICollectionObject collectionObject)
        {
            // Inserting the first behavior re-runs Init, which re-subscribes the handler after
            // UnloadBehaviors has cleared it. Later inserts skip this step because the handler is
            // still in place.
            if (this.Count == 0)
            {
                this.Init();
            }

            return base.InternalInsert(index, collectionObject);
        }

        internal protected override void UnloadBehaviors()
        {
            // The handler is detached and the field cleared before the base unload, so a later
            // first insert can subscribe it again through Init. When no handler was ever attached,
            // only the base unload runs.
            if (this._registerScriptsHandler != null)
            {
                this.Grid.BehaviorEvents.RegisterScripts -= this._registerScriptsHandler;
                this._registerScriptsHandler = null;
            }

            base.UnloadBehaviors();
        }
        #endregion //Base Class Overrides

        #endregion //Methods
    }
}
