/*
 * Implements a grid column that holds its own nested column collection and renders as one header
 * spanning its visible children. OnAddedToCollection and SetLevel walk down the nesting: they
 * inherit the grid and band from the owner grid or parent group, give each group its header depth
 * and raise the grid's HeaderLevels, and register unbound child columns with the grid. Hiding a
 * group cascades HiddenByParent to its children. GetColumnSpan counts visible leaves and sets
 * HiddenByChildren when every child is hidden. View state and client state save and restore the
 * nested columns together with the group's own values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.ComponentModel;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.GridControls;
using System.Drawing.Design;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Defines a field that groups other columns under a shared header.
    /// </summary>
    public class GroupField : GridField
    {
        /// <summary>
        /// These are the view-state keys for RowSpan and for the computed HiddenByChildren flag.
        /// </summary>
        private const string ROWSPAN = "GPF0";
        private const string HIDDENBYCHILDREN = "GPF1";

        private GridFieldCollection _columnsCollection;
        private WebDataGrid _grid;
        private IBand _band;
        /// <summary>
        /// A value of -1 means not yet computed; ColSapn fills it on first read and keeps it for
        /// the life of the instance.
        /// </summary>
        private int _colSpan = -1;

        public GroupField()
        {

        }

        /// <summary>
        /// The grid is linked into the owner collection only when a collection is already set.
        /// Tracking starts at once if the grid is already tracking view state, so values set after
        /// construction are recorded.
        /// </summary>
        public GroupField(BaseGrid owner)
        {
            if (OwnerCollection != null)
            {
                OwnerCollection.ControlMain = owner;
            }

            if (owner.RunBot.IsTrackingViewState)
            {
                TrackViewState();
            }
        }
        #region properties

        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_WDG_GF_RowSpan")]
        [DefaultValue(0)]
        public int RowSpan
        {
            get
            { return GetValue(ROWSPAN, 0); }
            set
            { 
                // The comparison is taken before the store, so the follow-up work runs only on a
                // real change.
                bool changed = RowSpan != value;
                SetValue(ROWSPAN, value, 0);

                // The fields are cleared only when the group is attached to a grid that uses a
                // header layout; a detached group just stores the value.
                if (changed && Grid != null && Grid.HasHeaderLayout)
                {
                    Grid.ClearFields(); // to recalulate colgroups
                }                    
            }
        }

        internal override int RowSpanInternal
        {
            get
            {
                // Both 0 (the default) and 1 fall back to the span the base computes. For example,
                // RowSpan 3 returns 3, while RowSpan 1 returns the base value.
                if (RowSpan == 0 || RowSpan == 1)
                {
                    return base.RowSpanInternal;
                }

                return RowSpan;
            }
            set
            {
                base.RowSpanInternal = value;
            }
        }

        /// <summary>
        /// This returns true in every case, so the designer persists Columns even when the
        /// collection is empty.
        /// </summary>
        protected bool ShouldSerializeColumns()
        {
            return true;
        }

        [MergableProperty(false)]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_WDG_GF_Columns")]
        [Editor("Infragistics.Web.UI.Design.ControlDataFieldTypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridFieldCollection Columns
        {
            get
            {
                // The collection is created on first access. If the group has no grid yet, it is
                // built without one, and AssignGrid or SetLevel push the grid in later.
                if (_columnsCollection == null)
                {
                    if(Grid != null)
                        _columnsCollection = new GridFieldCollection(this, Grid);
                	else
                        _columnsCollection = new GridFieldCollection(this);

                    // A group that is already tracking makes its new collection track too, so
                    // columns added afterwards are recorded.
                    if (this.IsTrackingViewState)
                    {
                        _columnsCollection.TrackViewState();
                    }
                }

                return _columnsCollection;
            }
        }

        /// <summary>
        /// The collection is stored as given; this starts no tracking and links no grid.
        /// </summary>
        internal void SetColumns(GridFieldCollection columns)
        {
            _columnsCollection = columns;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasColumns
        {
            get
            {
                // This reads the field rather than Columns, so checking never creates an empty
                // collection.
                return _columnsCollection != null && _columnsCollection.Count > 0;
            }
        }

        /// <summary>
        /// Counts the visible leaf columns under this group, adding the recursive span of nested
        /// groups, and as a side effect stores HiddenByChildren. A child counts as hidden when its
        /// Hidden is set or when it is a group whose children are all hidden. Example: leaf A
        /// visible, leaf B hidden, and group G with two visible leaves give a span of 1 + 2 = 3
        /// with hiddenCount 1, so the flag becomes false. An empty group has hiddenCount 0, which
        /// equals Count 0, so it is marked hidden by children with a span of 0.
        /// </summary>
        internal int GetColumnSpan()
        {
            int colspan = 0;
            int hiddenCount = 0;
            foreach (ControlDataField dataField in this.Columns)
            {
                GroupField gf = dataField as GroupField;
                // Reading a nested group's HiddenByChildren may first run that group's own
                // GetColumnSpan if its flag is unset.
                if (!dataField.Hidden && (gf == null || !gf.HiddenByChildren))
                {
                    if (dataField is GroupField)
                    {
                        colspan += ((GroupField)dataField).GetColumnSpan();
                    }
                    else
                    {
                        colspan++;
                    }
                }
                else 
                {
                    hiddenCount++;
                }
            }

            if (hiddenCount == Columns.Count)
            {
                HiddenByChildren = true;
            }
            else
            {
                HiddenByChildren = false;
            }

            return colspan;
        }

        /// <summary>
        /// Gets or sets whether the column is hidden.
        /// </summary>
        [DefaultValue(false), NotifyParentProperty(true), LocalizedDescription("WDG_CDF_GF_Hidden")]
        public override bool Hidden
        {
            get
            {
                return base.Hidden;
            }
            set
            {
                // The old value is read before the base setter runs, and the children are touched
                // only when the value actually changes.
                bool oldValue = this.Hidden;

                base.Hidden = value;
                if (value != oldValue)
                {
                    // If hidden of a columngroup is set, hide/show all contained columns
                    foreach (ControlDataField cf in this.Columns)
                    {
                        if (cf.HiddenByParent != value)
                        {
                            // Hiding marks every child that does not match yet. Showing releases
                            // the children only if this group is not itself hidden by its parent,
                            // so a group inside a hidden group keeps its children hidden.
                            if (!this.HiddenByParent || value)
                            {
                                cf.HiddenByParent = value;
                            }
                        }
                    }
                }
            }
        }

        internal override bool HiddenByParent
        {
            get
            {
                return base.HiddenByParent;
            }
            set
            {
                // This is the same cascade as Hidden with the roles swapped: here showing releases
                // the children only when this group's own Hidden is false.
                bool oldValue = HiddenByParent;
                base.HiddenByParent = value;

                if (value != oldValue)
                {
                    // If hidden of a columngroup is set, hide/show all contained columns
                    foreach (ControlDataField cf in this.Columns)
                    {
                        if (cf != null)
                        {
                            if (cf.HiddenByParent != value)
                            {
                                if (!this.Hidden || value)
                                {
                                    // Setting a nested group re-enters this setter, so the change
                                    // reaches every depth of the tree.
                                    cf.HiddenByParent = value;
                                }
                            }
                        }
                    }
                }
            }
        }

        internal bool HiddenByChildren
        {
            get
            {
                // An unset flag, whether never computed or cleared at PreRender, is recomputed by
                // GetColumnSpan, which stores it before the read below.
                if (ViewState[HIDDENBYCHILDREN] == null)
                {
                    GetColumnSpan();
                }

                return GetValue(HIDDENBYCHILDREN, false);
            }
            set
            {
                SetValue(HIDDENBYCHILDREN, value);
                // The value is also mirrored onto the grid's internal column that has the same
                // key, when the grid has internal columns.
                if (this.OwnerCollection != null &&
                    this.OwnerCollection.Grid != null &&
                    this.OwnerCollection.Grid is WebDataGrid && ((WebDataGrid)this.OwnerCollection.Grid).HasColumnsInternal)
                {
                    GroupField runChildGroupField = (GroupField)((WebDataGrid)this.OwnerCollection.Grid).FindInternalColumn(this.Key);
                    if (runChildGroupField != null)
                    {
                        // This check stops the mirroring once both copies hold the same value, so
                        // the nested setter call does not repeat indefinitely.
                        if (runChildGroupField.HiddenByChildren != value)
                        {
                            runChildGroupField.HiddenByChildren = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The overrides from here to Width only hide the styling, footer, formatting and width
        /// members from the designer and the editor; each one forwards to the base unchanged.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public override string CssClass
        {
            get
            {
                return base.CssClass;
            }
            set
            {
                base.CssClass = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore]
        public override GridFieldFooterCaption Footer
        {
            get
            {
                return base.Footer;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public override bool HasFooter
        {
            get
            {
                return base.HasFooter;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public override string FormatValue(object value)
        {
            return base.FormatValue(value);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public override FormatRecordItemValue FormatFieldMethod
        {
            get
            {
                return base.FormatFieldMethod;
            }
            set
            {
                base.FormatFieldMethod = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public override bool IsEmpty
        {
            get
            {
                return base.IsEmpty;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public override bool IsNullable
        {
            get
            {
                return base.IsNullable;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public override Unit Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        

        /// <summary>
        /// The grid stays null until SetGrid or AssignGrid attaches the group; Columns and RowSpan
        /// skip their grid work while it is null.
        /// </summary>
        internal WebDataGrid Grid
        {
            get { return _grid; }
        }

        internal IBand Band
        {
            get { return _band; }
            set { _band = value; }
        }

        /// <summary>
        /// The grid and the band are each set at most once and never replaced. PreRender is
        /// subscribed only when the grid is first set here, so the handler is attached once.
        /// </summary>
        private void SetGrid(WebDataGrid grid, IBand band)
        {
            if (_grid == null && grid != null)
            {
                _grid = grid;
                _grid.PreRender += new EventHandler(_grid_PreRender);
            }

            if (_band == null && band != null)
            {
                _band = band;
            }
        }

        #endregion // Properties

        /// <summary>
        /// Clearing the stored flag makes the next read of HiddenByChildren recompute it from the
        /// current child visibility.
        /// </summary>
        private void _grid_PreRender(object sender, EventArgs e)
        {
            // resetting hidden by children flag
            ViewState[HIDDENBYCHILDREN] = null;
        }

        protected override void OnAddedToCollection(ObjectCollection owner)
        {
            base.OnAddedToCollection(owner);

            // The band is taken from the owning grid field collection only when that collection
            // has one and this group has none yet.
            if (owner is GridFieldCollection && ((GridFieldCollection)owner).Band != null && this.Band == null)
            {
                _band = ((GridFieldCollection)owner).Band;
            }

            this.SetLevel();

            // SetLevel may have just supplied the grid. Tracking starts only when a grid is known
            // and is already tracking.
            if (this.Grid != null && this.Grid.RunBot.IsTrackingViewState)
            {
                TrackViewState();
            }
        }

        /// <summary>
        /// Fills in a missing grid and band from the owner collection, then pushes the grid into
        /// this group's columns and recurses into nested groups. OwnerCollection must be set.
        /// Unlike SetGrid, this does not subscribe to PreRender.
        /// </summary>
        internal void AssignGrid()
        {
            if (this.Grid == null && this.OwnerCollection.Grid != null)
            {
                _grid = (WebDataGrid)this.OwnerCollection.Grid;
            }

            if (this.Band == null && this.OwnerCollection.Band != null)
            {
                _band = this.OwnerCollection.Band;
            }

            // Touching Columns here creates the collection if it does not exist, so every group
            // ends up with one that carries the grid.
            this.Columns.ControlMain = this.Grid;
            ((FieldCollection)this.Columns).Grid = this.Grid;
            if (this.HasColumns)
            {
                foreach (ControlDataField df in this.Columns)
                {
                    if (df is GroupField)
                    {
                        ((GroupField)df).AssignGrid();
                    }
                }
            }
        }
        
        /// <summary>
        /// Assigns this group's header depth and carries the grid, band, hiding and unbound-field
        /// registration down the tree.
        /// </summary>
        internal void SetLevel()
        {
            // The method stops when the level is already set. It also stops when the collection
            // has no owner and has either no parent group or a parent group whose level is still
            // -1. Levels are therefore assigned top-down, once the chain reaches a grid.
            if (this.Level != -1 || (this.OwnerCollection.Owner == null &&
                (this.OwnerCollection.GroupField == null || 
                (this.OwnerCollection.GroupField != null && this.OwnerCollection.GroupField.Level == -1))))
            { return; }

            // A nested group that lacks a grid or band inherits both from its parent group and
            // passes them on to its own columns.
            if (this.Grid == null || this.Band == null)
            {
                if (this.OwnerCollection.GroupField != null)
                {
                    SetGrid(this.OwnerCollection.GroupField.Grid, this.OwnerCollection.GroupField.Band);
                    this.Columns.ControlMain = this.Grid;
                    ((FieldCollection)this.Columns).Grid = this.Grid;
                    this.Columns.Band = this.Band;
                }
            }

            // Directly under a grid, the level is still -1 here, so Level++ makes a top-level
            // group level 0.
            if (this.OwnerCollection.Owner is WebDataGrid ||
                this.OwnerCollection.Owner is ContainerGrid)
            {
                SetGrid((WebDataGrid)this.OwnerCollection.Owner, this.OwnerCollection.Band);                                    
                this.Columns.ControlMain = this.Grid;
                ((FieldCollection)this.Columns).Grid = this.Grid;
                this.Columns.Band = this.Band;
                Level++;
            }
            else
            {
                // A nested group sits one level deeper than its parent; for example, a parent at 0
                // gives 1 and a grandchild at 2.
                this.Level = this.OwnerCollection.GroupField.Level + 1;
            }

            // HeaderLevels keeps the deepest level seen, so a group at level 2 raises it from 1 to
            // 2. Grid must be non-null by this point.
            if (Level > Grid.HeaderLevels)
            {
                Grid.HeaderLevels = Level;
            }

            if (this.HasColumns)
            {
                foreach (ControlDataField gf in this.Columns)
                {
                    // A hidden group sets HiddenByParent to true on each child; this loop only
                    // ever sets the flag and never clears it.
                    if (Hidden || HiddenByParent)
                    {
                        gf.HiddenByParent = true;
                    }

                    // Each unbound child column gets a grid data field with the same key, and a
                    // key that is already registered is skipped. A checkbox field's data field
                    // also carries the header checked state, the header mode and WasSetTrue.
                    if ((gf is UnboundCheckBoxField) && Grid != null)
                    {
                        if (Grid.UnboundFields.Find(gf.Key, false) == null)
                        {
                            var dsc = new Infragistics.Web.UI.Framework.Data.UnboundCheckboxDataField(gf.Key, gf.Type, null, true);
                            dsc.HeaderChecked = ((UnboundCheckBoxField)gf).HeaderCheckedInternal;
                            dsc.HeaderCheckBoxMode = ((UnboundCheckBoxField)gf).HeaderCheckBoxMode;
                            dsc.WasSetTrue = ((UnboundCheckBoxField)gf).WasSetTrue;
                            Grid.UnboundFields.Add(dsc);
                        }
                    }
                    else if ((gf is UnboundField) && Grid != null)
                    {
                        if (Grid.UnboundFields.Find(gf.Key, false) == null)
                        {
                            Grid.UnboundFields.Add(new DataField(gf.Key, gf.Type, null, true));
                        }
                    }
                    else if (gf is GroupField)
                    {
                        ((GroupField)gf).SetLevel();
                    }
                    

                }
            }
        }

        /// <summary>
        /// The span is computed once and cached, so later visibility changes do not update it. The
        /// first read also stores HiddenByChildren.
        /// </summary>
        internal int ColSapn
        {
            get
            {
                if (_colSpan == -1)
                {
                    _colSpan = GetColumnSpan(); // mark columns as hidden
                }

                return _colSpan;
            }
        }

        /// <summary>
        /// Writes colSpan onto the header caption only when at least one leaf is visible; for
        /// example, 3 visible leaves give "3". grpFld is written as "1" in every case.
        /// </summary>
        internal void GenerateExtraCaptionAttributes()
        {
            int colSpan = ColSapn;
            if (colSpan > 0)
            {
                this.HeaderCaption.XmlAttributes["colSpan"] = colSpan.ToString();
            }
            this.HeaderCaption.XmlAttributes["grpFld"] = "1";
        }
        
        #region View State

        protected override void TrackViewState()
        {
            base.TrackViewState();

            // Only an existing collection is touched, so tracking never creates an empty one.
            if (HasColumns)
            {
                bool colsTrackingViewState = Columns.IsTrackingViewState;
                Columns.TrackViewState();
                // A collection that was not tracking before this call is marked dirty and, when it
                // holds columns, its tracking journal is written.
                if (!colsTrackingViewState)
                {
                    Columns.SetDirty();
                    if (Columns.Count > 0)
                    {
                        Columns.WriteTrackingJournal();
                    }
                }
            }
        }

        /// <summary>
        /// This builds a two-slot list: the base state at index 0 and the column collection's state
        /// at index 1. Slot 1 is null when there are no columns, and LoadViewState reads the slots
        /// by the same positions.
        /// </summary>
        protected override object SaveViewState()
        {
            ArrayList state = new ArrayList {
                base.SaveViewState(),
                !HasColumns ? null : Columns.SaveViewState()
            };

            return state;
        }

        /// <summary>
        /// Collects the header, item and footer templates of every template column in the subtree,
        /// keyed by column key. Alternating item templates are not collected. Dictionary.Add throws
        /// if two template columns in the subtree share a key.
        /// </summary>
        private void CacheTemplate(ControlDataField field, Dictionary<string, Dictionary<string, ITemplate>> cachedTemplates)
        {
            if (field is TemplateDataField)
            {
                Dictionary<string, ITemplate> templates = new Dictionary<string, ITemplate>();
                templates.Add("headerTemplate", ((TemplateDataField)field).HeaderTemplate);
                templates.Add("itemTemplate", ((TemplateDataField)field).ItemTemplate);
                templates.Add("footerTemplate", ((TemplateDataField)field).FooterTemplate);
                cachedTemplates.Add(field.Key, templates);
            }
            else if (field is GroupField)
            {
                foreach (ControlDataField cdf in ((GroupField)field).Columns)
                {
                    CacheTemplate(cdf, cachedTemplates);
                }
            }
        }

        /// <summary>
        /// Puts the cached templates back onto template columns whose key has a non-null entry,
        /// recursing into groups. A template column with no entry keeps whatever loading left it.
        /// </summary>
        private void LoadCachedTemplate(ControlDataField field, Dictionary<string, Dictionary<string, ITemplate>> cachedTemplates)
        {
            if (field is TemplateDataField && cachedTemplates.ContainsKey(field.Key) && cachedTemplates[field.Key] != null)
            {
                ((TemplateDataField)field).HeaderTemplate = cachedTemplates[field.Key]["headerTemplate"];
                ((TemplateDataField)field).ItemTemplate = cachedTemplates[field.Key]["itemTemplate"];
                ((TemplateDataField)field).FooterTemplate = cachedTemplates[field.Key]["footerTemplate"];
            }
            else if (field is GroupField)
            {
                foreach (ControlDataField cdf in ((GroupField)field).Columns)
                {
                    LoadCachedTemplate(cdf, cachedTemplates);
                }
            }
        }

        protected override void LoadViewState(object state)
        {
            ArrayList vsValues = (ArrayList)state;
            base.LoadViewState(vsValues[0]);

            // Templates of the existing columns are stashed before the column state is applied and
            // reattached after it, so template columns keep their templates across the load.
            Dictionary<string, Dictionary<string, ITemplate>> cachedTemplates = new Dictionary<string, Dictionary<string, ITemplate>>();
            if (HasColumns)
            {
                foreach (ControlDataField cdf in Columns)
                {
                    CacheTemplate(cdf, cachedTemplates);
                }
            }

            // A null second slot means no columns were saved, and then the current collection is
            // left as it is.
            if (vsValues[1] != null)
            {
                Columns.LoadViewState(vsValues[1]);
            }

            if (HasColumns)
            {
                foreach (ControlDataField cdf in Columns)
                {
                    LoadCachedTemplate(cdf, cachedTemplates);
                }
            }

            // Unbound direct children are registered with the grid as in SetLevel, again skipping
            // keys already present. Nested groups are not visited here.
            if (HasColumns && Grid != null)
            {
                foreach (ControlDataField gf in Columns)
                {
                    if (gf is UnboundCheckBoxField)
                    {
                        UnboundCheckBoxField ucb = (UnboundCheckBoxField)gf;
                        if (Grid.UnboundFields.Find(gf.Key, false) == null)
                        {
                            var dsc = new Infragistics.Web.UI.Framework.Data.UnboundCheckboxDataField(ucb.Key, gf.Type, null, true);
                            dsc.HeaderChecked = ucb.HeaderCheckedInternal;
                            dsc.HeaderCheckBoxMode = ucb.HeaderCheckBoxMode;
                            dsc.WasSetTrue = ucb.WasSetTrue;
                            Grid.UnboundFields.Add(dsc);
                        }
                    }
                    else if (gf is UnboundField)
                    {
                        if (Grid.UnboundFields.Find(gf.Key, false) == null)
                        {
                            Grid.UnboundFields.Add(new DataField(gf.Key, gf.Type, null, true));
                        }
                    }
                }
            }
        }


        #endregion // View State

        /// <summary>
        /// Calls the base copy directly, bypassing this class's override, so no child columns are
        /// cloned into the target.
        /// </summary>
        public void ShallowCopyPropertiesTo(ControlDataField field)
        {
            base.CopyPropertiesTo(field, true);
        }

        public override void CopyPropertiesTo(ControlDataField field)
        {
            this.CopyPropertiesTo(field, true);
        }

        internal override void CopyPropertiesTo(ControlDataField field, bool track)
        {
            // Base properties are always copied without tracking; only the cloned child columns
            // use the track flag.
            base.CopyPropertiesTo(field, false);

            GroupField gField = field as GroupField;
            if (gField != null)
            {
                if (this.HasColumns)
                {
                    for (int i = 0; i < this.Columns.Count; i++)
                    {
                        // clone each column into target groupfield column collection
                        var clone = this.Columns[i].Clone(track);
                        // Each clone is added with VisibleIndex -1 before the source indices are
                        // reapplied.
                        clone.VisibleIndex = -1;
                        gField.Columns.Add(clone as GridField, true, track);
                    }

                    // The second pass copies each source VisibleIndex onto the target column at
                    // the same position; for example, source indices 2, 0, 1 end up on the
                    // target's first three columns in that order.
                    for (int i = 0; i < this.Columns.Count; i++)
                    {
                        gField.Columns[i].VisibleIndex = this.Columns[i].VisibleIndex;
                    }
                }
            }
        }

        protected override void SaveClientObjects(ArrayList propertyObjectList)
        {
            base.SaveClientObjects(propertyObjectList);

            // Child columns are appended after the base objects, in collection order, which fixes
            // the offsets LoadClientObjects uses.
            foreach (GridField gf in Columns)
            {
                propertyObjectList.Add(gf);
            }
        }

        protected override void SaveClientProperties()
        {
            // The flag is written before the base properties, and reading it may first recompute
            // it from the children.
            this.WriteClientOnlyProperty("hdChld", this.HiddenByChildren);
            base.SaveClientProperties();
        }

        protected override int LoadClientObjects(object[] objects)
        {
            // Child i's state sits at objects[index + i], where index is the count the base
            // consumed. For example, if the base returns 3 and there are two children, they read
            // slots 3 and 4 and the method returns 5.
            int index = base.LoadClientObjects(objects);
            for (int i = 0; i < this.Columns.Count; i++)
            {
                ((IClientState)this.Columns[i]).LoadClientState(objects[index + i] as object[]);
                if (this.Columns[i] is GroupField)
                {
                    // A nested group copies its base properties onto the grid's column with the
                    // same key, when the grid finds one; Grid must be set here.
                    GridField gf = (GridField)this.Grid.FindColumn(this.Columns[i].Key);
                    if (gf != null)
                    {
                        ((GroupField)this.Columns[i]).ShallowCopyPropertiesTo(gf);
                    }
                }
            }

            return index + this.Columns.Count;
        }

        protected override void LoadClientObjectsTransactionList()
        {
            // Applies each child's transaction list and, for nested groups, mirrors their base
            // properties onto the matching grid column in the same way as LoadClientObjects.
            for (int i = 0; i < this.Columns.Count; i++)
            {
                ((IClientState)this.Columns[i]).LoadTransationList(false);
                if (this.Columns[i] is GroupField)
                {
                    GridField gf = (GridField)this.Grid.FindColumn(this.Columns[i].Key);
                    if (gf != null)
                    {
                        ((GroupField)this.Columns[i]).ShallowCopyPropertiesTo(gf);
                    }
                }
            }
        }
    }
}
