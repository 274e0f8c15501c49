// Stand-in (stubs/Infragistics.Web): the grid's field, caption and record collections and the XML
// containers of its header and footer, written from the calls 063's grid files make.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
    #region Interfaces

    public interface ITemplatedGridObject : ITemplatedObject
    {
        ITemplate Template { get; }
        string TemplateId { get; }
    }

    public interface ITemplateCollection
    {
        ControlCollection Templates { get; }
    }

    public interface IVisibleItem
    {
        int VisibleIndex { get; set; }
        bool Hidden { get; }
    }

    public interface IVisibleItemsEnumerable
    {
        VisibleItemsEnumerator GetEnumerator();
    }

    #endregion

    #region Sparse collection

    /// <summary>
    /// An object collection whose slots may be empty (null) until an item is asked for.
    /// </summary>
    public abstract class SparseObjectCollection : ObjectCollection
    {
        protected SparseObjectCollection()
        {
        }

        /// <summary>
        /// Saves the items that exist, with their positions.
        /// </summary>
        protected override ArrayList SaveViewStateItems()
        {
            ArrayList changedItems = new ArrayList();
            for (int i = 0; i < this.InnerList.Count; i++)
            {
                IStateManager item = this.InnerList[i] as IStateManager;
                if (item == null)
                    continue;
                object itemState = item.SaveViewState();
                if (itemState != null)
                    changedItems.Add(new Pair(i, itemState));
            }
            return changedItems;
        }
    }

    #endregion

    #region Fields

    /// <summary>
    /// The fields (columns) of a grid or of a group field.
    /// </summary>
    public class FieldCollection : ObjectCollection, IXPathDataNavigableObject, IXPathDataNavigableParent, IXPathDataNavigableChild, IVisibleItemsEnumerable
    {
        private BaseGrid _grid;
        private GroupField _groupField;
        private IXPathDataNavigable _xml;
        private IXPathDataNavigableParent _xmlParent;
        private Hashtable _xmlAttributes;
        private VisibleItemsEnumerator _visibleItems;

        public FieldCollection()
        {
        }

        public FieldCollection(BaseGrid ownerGrid)
        {
            _grid = ownerGrid;
            this.InitializeReferences(ownerGrid, ownerGrid);
        }

        public FieldCollection(GroupField groupField)
        {
            _groupField = groupField;
        }

        public FieldCollection(GroupField groupField, BaseGrid ownerGrid)
            : this(ownerGrid)
        {
            _groupField = groupField;
        }

        public BaseGrid Grid
        {
            get { return _grid ?? this.ControlMain as BaseGrid; }
            set
            {
                _grid = value;
                this.ControlMain = value;
            }
        }

        /// <summary>The band (hierarchical grid level) the fields belong to, if any.</summary>
        public IBand Band { get; set; }

        /// <summary>View state handling of the fields, for the group field that owns them.</summary>
        internal new bool IsTrackingViewState
        {
            get { return ((IStateManager)this).IsTrackingViewState; }
        }

        internal new void TrackViewState()
        {
            ((IStateManager)this).TrackViewState();
        }

        internal new object SaveViewState()
        {
            return ((IStateManager)this).SaveViewState();
        }

        internal new void LoadViewState(object state)
        {
            ((IStateManager)this).LoadViewState(state);
        }

        public GroupField GroupField
        {
            get { return _groupField; }
        }

        internal int HeaderRegion { get; set; }

        public ControlDataField this[int index]
        {
            get { return index < 0 || index >= this.Count ? null : (ControlDataField)this.InnerList[index]; }
        }

        public ControlDataField this[string key]
        {
            get { return this.FromKey(key); }
        }

        public Hashtable XmlAttributes
        {
            get
            {
                if (_xmlAttributes == null)
                    _xmlAttributes = new Hashtable();
                return _xmlAttributes;
            }
        }

        public int Add(ControlDataField field)
        {
            return this.InternalAdd(field);
        }

        public void Insert(int index, ControlDataField field)
        {
            this.InternalInsert(index, field);
        }

        public bool Contains(ControlDataField field)
        {
            return this.InnerList.Contains(field);
        }

        public int IndexOf(ControlDataField field)
        {
            return this.InnerList.IndexOf(field);
        }

        public ControlDataField FromKey(string key)
        {
            foreach (ControlDataField field in this.InnerList)
            {
                if (field.Key == key)
                    return field;
            }
            return null;
        }

        /// <summary>
        /// The field named by the pair's key, or else the one at its index.
        /// </summary>
        public ControlDataField FromIDPair(IDPair idPair)
        {
            if (idPair == null)
                return null;
            if (idPair.Key != null && idPair.Key.Length > 0 && idPair.Key[0] != null)
            {
                ControlDataField field = this.FromKey(idPair.Key[0].ToString());
                if (field != null)
                    return field;
            }
            return this[idPair.Index];
        }

        /// <summary>
        /// A key no field has yet: the name itself, or the name with a number after it.
        /// </summary>
        public string ResolveUniqueKey(string key)
        {
            string unique = key;
            for (int i = 1; this.FromKey(unique) != null; i++)
                unique = key + i.ToString(CultureInfo.InvariantCulture);
            return unique;
        }

        public ControlDataField GetFirstVisibleColumn()
        {
            VisibleItemsEnumerator visible = ((IVisibleItemsEnumerable)this).GetEnumerator();
            visible.Reset();
            while (visible.MoveNext())
            {
                ControlDataField field = visible.Current as ControlDataField;
                if (field != null && !field.Hidden)
                    return field;
            }
            return null;
        }

        public bool HasItemTemplates
        {
            get
            {
                foreach (ControlDataField @field in this.InnerList)
                {
                    if (@field is TemplateDataField)
                        return true;
                    GroupField group = @field as GroupField;
                    if (group != null && group.HasColumns && group.Columns.HasItemTemplates)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Creates a field of the type written by ControlDataField.GetObjectType ('~' for '.').
        /// </summary>
        protected internal override ICollectionObject CreateCollectionObject(string objectType)
        {
            Type type = Type.GetType(objectType.Replace('~', '.'));
            if (type == null)
                throw new NotSupportedException(objectType);
            return Activator.CreateInstance(type) as ICollectionObject;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            _visibleItems = null;
            base.OnInsertComplete(index, value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            _visibleItems = null;
            base.OnRemoveComplete(index, value);
        }

        protected override void OnClearComplete()
        {
            _visibleItems = null;
            base.OnClearComplete();
        }

        VisibleItemsEnumerator IVisibleItemsEnumerable.GetEnumerator()
        {
            if (_visibleItems == null)
                _visibleItems = new VisibleItemsEnumerator(this, true);
            return _visibleItems;
        }

        #region XML

        IXPathDataNavigable IXPathDataNavigableObject.Xml
        {
            get
            {
                if (_xml == null)
                {
                    IXPathDataNavigableParent parent = ((IXPathDataNavigableChild)this).Parent;
                    _xml = new XPathDataNavigable(this, "Fields", parent as IXPathDataNavigableObject,
                        ((IXPathDataNavigableParent)this).GetFirstChild() as IXPathDataNavigableObject,
                        parent == null ? null : parent.GetFirstChild() as IXPathDataNavigableObject,
                        parent == null ? null : parent.GetNextSibling(this) as IXPathDataNavigableObject,
                        parent == null ? null : parent.GetPrevSibling(this) as IXPathDataNavigableObject,
                        delegate(Hashtable attributes)
                        {
                            if (_xmlAttributes != null)
                            {
                                foreach (DictionaryEntry entry in _xmlAttributes)
                                    attributes[entry.Key] = entry.Value;
                            }
                        });
                }
                return _xml;
            }
        }

        void IXPathDataNavigableObject.Reset()
        {
            _xml = null;
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetFirstChild()
        {
            return this.Count == 0 ? null : (IXPathDataNavigableChild)this.InnerList[0];
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetNextSibling(IXPathDataNavigableChild item)
        {
            int index = this.InnerList.IndexOf(item);
            return index < 0 || index + 1 >= this.Count ? null : (IXPathDataNavigableChild)this.InnerList[index + 1];
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetPrevSibling(IXPathDataNavigableChild item)
        {
            int index = this.InnerList.IndexOf(item);
            return index <= 0 ? null : (IXPathDataNavigableChild)this.InnerList[index - 1];
        }

        IXPathDataNavigableParent IXPathDataNavigableChild.Parent
        {
            get { return _xmlParent ?? (_groupField == null ? this.Grid as IXPathDataNavigableParent : null); }
            set { _xmlParent = value; }
        }

        int IXPathDataNavigableChild.ChildIndex
        {
            get { return 0; }
        }

        #endregion
    }

    /// <summary>
    /// The declared columns of a grid, a band or a group field.
    /// </summary>
    public class GridFieldCollection : FieldCollection
    {

        public GridFieldCollection()
        {
        }

        public GridFieldCollection(WebDataGrid grid)
            : base(grid)
        {
        }

        public GridFieldCollection(BaseGrid grid)
            : base(grid)
        {
        }

        public GridFieldCollection(GroupField groupField)
            : base(groupField)
        {
        }

        public GridFieldCollection(GroupField groupField, BaseGrid grid)
            : base(groupField, grid)
        {
        }

        public GridFieldCollection(Band band)
        {
            this.Band = band;
        }

        public GridFieldCollection(WebHierarchicalDataGrid grid)
        {
            this.Band = grid;
            this.ControlMain = grid;
        }

        /// <summary>
        /// Raised when a column is added or removed, or one of its properties changes.
        /// </summary>
        public event EventHandler GridFieldChanged;

        public new GridField this[int index]
        {
            get { return base[index] as GridField; }
        }

        public new GridField this[string key]
        {
            get { return this.FromKey(key) as GridField; }
        }

        public new GridField FromKey(string key)
        {
            return base.FromKey(key) as GridField;
        }

        public int Add(GridField field)
        {
            return this.Add(field, true);
        }

        public int Add(GridField field, bool raiseChanged)
        {
            return this.Add(field, raiseChanged, true);
        }

        public int Add(GridField field, bool raiseChanged, bool track)
        {
            int index = track ? this.InternalAdd(field) : this.InternalInsert(-1, field);
            if (raiseChanged)
                this.OnGridFieldChanged(field);
            return index;
        }

        public void Insert(int index, GridField field)
        {
            this.InternalInsert(index, field);
            this.OnGridFieldChanged(field);
        }

        public void Remove(GridField field)
        {
            base.Remove(field);
            this.OnGridFieldChanged(field);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            GridField field = value as GridField;
            if (field != null)
                field.GridFieldChanged += this.ColumnChanged;
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            GridField field = value as GridField;
            if (field != null)
                field.GridFieldChanged -= this.ColumnChanged;
            base.OnRemoveComplete(index, value);
            // The grid binds and draws copies of its columns (its fields), made when it has none: once
            // one of its columns is taken away, its next binding makes them again.
            WebDataGrid grid = this.Grid as WebDataGrid;
            if (grid != null && grid.HasColumns && grid.Columns == this)
                grid.RequireFieldsClear = DefaultableBoolean.True;
        }

        private void ColumnChanged(object sender, EventArgs e)
        {
            this.OnGridFieldChanged(sender);
        }

        private void OnGridFieldChanged(object field)
        {
            if (this.GridFieldChanged != null)
                this.GridFieldChanged(field, EventArgs.Empty);
        }
    }

    #endregion

    #region Captions

    /// <summary>
    /// The header or footer of a field: its text, tooltip, css class and template.
    /// </summary>
    public class FieldCaption : ObjectBase, IXPathDataNavigableChild, ITemplatedGridObject
    {
        private const string TextProp = "Text";
        private const string TooltipProp = "Tooltip";
        private ControlDataField _ownerField;
        private Hashtable _xmlAttributes;
        private TemplateContainer _templateContainer;
        private ITemplate _template;
        private IXPathDataNavigableParent _parent;

        public FieldCaption()
        {
        }

        public FieldCaption(ControlDataField ownerField)
        {
            _ownerField = ownerField;
            // Made for a field that already tracks its view state (as the field's TrackViewState
            // makes the captions it has), so text set now is saved with the field.
            if (ownerField != null && ((IStateManager)ownerField).IsTrackingViewState)
                this.TrackViewState();
        }

        [Browsable(false)]
        public ControlDataField OwnerField
        {
            get { return _ownerField; }
            internal set { _ownerField = value; }
        }

        /// <summary>
        /// The key of the field this caption belongs to.
        /// </summary>
        [Browsable(false)]
        public string FieldKey
        {
            get { return _ownerField == null ? string.Empty : _ownerField.Key; }
        }

        [DefaultValue("")]
        public virtual string Text
        {
            get { return this.GetValue(TextProp, string.Empty); }
            set { this.SetValue(TextProp, value); }
        }

        [DefaultValue("")]
        public virtual string Tooltip
        {
            get { return this.GetValue(TooltipProp, string.Empty); }
            set { this.SetValue(TooltipProp, value); }
        }

        public bool IsHeaderCaption
        {
            get { return _ownerField != null && _ownerField.HasHeaderCaption && _ownerField.HeaderCaption == this; }
        }

        public int Index
        {
            get { return _ownerField == null ? -1 : _ownerField.Index; }
        }

        protected internal Hashtable XmlAttributes
        {
            get
            {
                if (_xmlAttributes == null)
                    _xmlAttributes = new Hashtable();
                return _xmlAttributes;
            }
        }

        protected internal bool HasXmlAttributes
        {
            get { return _xmlAttributes != null && _xmlAttributes.Count > 0; }
        }

        public virtual void CopyPropertiesTo(FieldCaption caption)
        {
            this.CopyTo(caption);
            caption._template = _template;
        }

        #region Template

        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(TemplateContainer))]
        public ITemplate Template
        {
            get { return _template; }
            set { _template = value; }
        }

        public bool HasTemplate
        {
            get { return _templateContainer != null; }
        }

        /// <summary>
        /// Id of a template of the grid's Templates to use; empty for none.
        /// </summary>
        [DefaultValue("")]
        public string TemplateId
        {
            get { return this.GetValue("TemplateId", string.Empty); }
            set { this.SetValue("TemplateId", value); }
        }

        public virtual TemplateContainer TemplateContainer
        {
            get
            {
                if (_templateContainer == null)
                    _templateContainer = new TemplateContainer(this);
                return _templateContainer;
            }
        }

        public virtual Control FindControl(string id)
        {
            return this.HasTemplate ? _templateContainer.FindControl(id) : null;
        }

        /// <summary>
        /// The node written as the caption's text.
        /// </summary>
        protected virtual IXPathDataNavigableObject GetTextNode()
        {
            return null;
        }

        internal IXPathDataNavigableObject TextNode
        {
            get { return this.GetTextNode(); }
        }

        #endregion

        IXPathDataNavigableParent IXPathDataNavigableChild.Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        int IXPathDataNavigableChild.ChildIndex
        {
            get { return this.Index; }
        }
    }

    /// <summary>
    /// The footer of a grid field.
    /// </summary>
    public class GridFieldFooterCaption : GridFieldCaption
    {
        public GridFieldFooterCaption()
        {
        }

        public GridFieldFooterCaption(ControlDataField ownerField)
            : base(ownerField)
        {
        }

        /// <summary>The number of columns the footer spans.</summary>
        [DefaultValue(1)]
        public int ColSpan
        {
            get { return this.GetValue("ColSpan", 1); }
            set { this.SetValue("ColSpan", value, 1); }
        }
    }

    /// <summary>
    /// The header or footer captions of a grid's fields, one per field, in field order; a node of
    /// the header or footer area.
    /// </summary>
    public abstract class FieldCaptionCollection : IXPathDataNavigableObject, IXPathDataNavigableParent, IXPathDataNavigableChild, IEnumerable
    {
        private readonly FieldCollection _fields;
        private IXPathDataNavigable _xml;
        private IXPathDataNavigableParent _parent;

        protected FieldCaptionCollection(FieldCollection fields)
        {
            _fields = fields;
        }

        public FieldCollection Fields
        {
            get { return _fields; }
        }

        protected abstract string NodeName { get; }

        protected abstract FieldCaption CaptionOf(ControlDataField field);

        public int Count
        {
            get { return _fields.Count; }
        }

        public FieldCaption this[int index]
        {
            get
            {
                ControlDataField field = _fields[index];
                return field == null ? null : this.CaptionOf(field);
            }
        }

        public IEnumerator GetEnumerator()
        {
            List<FieldCaption> captions = new List<FieldCaption>();
            for (int i = 0; i < _fields.Count; i++)
                captions.Add(this[i]);
            return captions.GetEnumerator();
        }

        IXPathDataNavigable IXPathDataNavigableObject.Xml
        {
            get
            {
                if (_xml == null)
                {
                    IXPathDataNavigableParent parent = ((IXPathDataNavigableChild)this).Parent;
                    _xml = new XPathDataNavigable(this, this.NodeName, parent as IXPathDataNavigableObject,
                        ((IXPathDataNavigableParent)this).GetFirstChild() as IXPathDataNavigableObject,
                        parent == null ? null : parent.GetFirstChild() as IXPathDataNavigableObject,
                        parent == null ? null : parent.GetNextSibling(this) as IXPathDataNavigableObject,
                        parent == null ? null : parent.GetPrevSibling(this) as IXPathDataNavigableObject);
                }
                return _xml;
            }
        }

        void IXPathDataNavigableObject.Reset()
        {
            _xml = null;
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetFirstChild()
        {
            return this.Count == 0 ? null : this[0];
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetNextSibling(IXPathDataNavigableChild item)
        {
            FieldCaption caption = item as FieldCaption;
            int index = caption == null ? -1 : caption.Index;
            return index < 0 || index + 1 >= this.Count ? null : this[index + 1];
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetPrevSibling(IXPathDataNavigableChild item)
        {
            FieldCaption caption = item as FieldCaption;
            int index = caption == null ? -1 : caption.Index;
            return index <= 0 ? null : this[index - 1];
        }

        IXPathDataNavigableParent IXPathDataNavigableChild.Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        int IXPathDataNavigableChild.ChildIndex
        {
            get { return 0; }
        }
    }

    public class HeaderCaptionCollection : FieldCaptionCollection
    {
        public HeaderCaptionCollection(FieldCollection fields)
            : base(fields)
        {
        }

        protected override string NodeName
        {
            get { return "HeaderCaptions"; }
        }

        protected override FieldCaption CaptionOf(ControlDataField field)
        {
            return field.HeaderCaption;
        }
    }

    public class FooterCaptionCollection : FieldCaptionCollection
    {
        public FooterCaptionCollection(FieldCollection fields)
            : base(fields)
        {
        }

        protected override string NodeName
        {
            get { return "FooterCaptions"; }
        }

        protected override FieldCaption CaptionOf(ControlDataField field)
        {
            return field.FooterCaption;
        }
    }

    #endregion

    #region XML containers

    /// <summary>
    /// A named node of the grid (header area, footer area) holding other nodes in order.
    /// </summary>
    public class XmlContainer : IXPathDataNavigableObject, IXPathDataNavigableParent, IXPathDataNavigableChild
    {
        private readonly string _name;
        private readonly BaseGrid _grid;
        private readonly XpathGenerateAttributes _generateAttributes;
        private readonly ArrayList _items = new ArrayList();
        private IXPathDataNavigable _xml;

        public XmlContainer(string name, BaseGrid grid, XpathGenerateAttributes generateAttributes)
        {
            _name = name;
            _grid = grid;
            _generateAttributes = generateAttributes;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public object this[int index]
        {
            get { return _items[index]; }
        }

        public bool Contains(object item)
        {
            return item != null && _items.Contains(item);
        }

        public void Add(object item)
        {
            this.Insert(_items.Count, item);
        }

        public void Insert(int index, object item)
        {
            if (item == null)
                return;
            _items.Insert(Math.Min(index, _items.Count), item);
            IXPathDataNavigableChild child = item as IXPathDataNavigableChild;
            if (child != null)
                child.Parent = this;
        }

        public void Remove(object item)
        {
            _items.Remove(item);
        }

        IXPathDataNavigable IXPathDataNavigableObject.Xml
        {
            get
            {
                if (_xml == null)
                {
                    IXPathDataNavigableParent parent = _grid;
                    _xml = new XPathDataNavigable(this, _name, _grid,
                        ((IXPathDataNavigableParent)this).GetFirstChild() as IXPathDataNavigableObject,
                        parent.GetFirstChild() as IXPathDataNavigableObject,
                        parent.GetNextSibling(this) as IXPathDataNavigableObject,
                        parent.GetPrevSibling(this) as IXPathDataNavigableObject,
                        _generateAttributes);
                }
                return _xml;
            }
        }

        void IXPathDataNavigableObject.Reset()
        {
            _xml = null;
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetFirstChild()
        {
            return _items.Count == 0 ? null : _items[0] as IXPathDataNavigableChild;
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetNextSibling(IXPathDataNavigableChild item)
        {
            int index = _items.IndexOf(item);
            return index < 0 || index + 1 >= _items.Count ? null : _items[index + 1] as IXPathDataNavigableChild;
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetPrevSibling(IXPathDataNavigableChild item)
        {
            int index = _items.IndexOf(item);
            return index <= 0 ? null : _items[index - 1] as IXPathDataNavigableChild;
        }

        IXPathDataNavigableParent IXPathDataNavigableChild.Parent
        {
            get { return _grid; }
            set { }
        }

        int IXPathDataNavigableChild.ChildIndex
        {
            get { return 0; }
        }
    }

    /// <summary>
    /// The document node of a grid's XML view; its only child is the grid.
    /// </summary>
    public class XPathGridRoot : XPathDataNavigable, IXPathDataNavigableParent
    {
        private readonly BaseGrid _grid;

        public XPathGridRoot(BaseGrid grid)
            : base((IXPathDataNavigable)null)
        {
            _grid = grid;
            this.Initialize(grid, string.Empty, grid, null, null, null, null);
        }

        public override IXPathDataNavigable GetFirstChild()
        {
            return ((IXPathDataNavigableObject)_grid).Xml;
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetFirstChild()
        {
            return _grid as IXPathDataNavigableChild;
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetNextSibling(IXPathDataNavigableChild item)
        {
            return null;
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetPrevSibling(IXPathDataNavigableChild item)
        {
            return null;
        }
    }

    /// <summary>
    /// The grid's element: attributes of the grid, children from the grid's parts.
    /// </summary>
    public class XPathGridData : XPathDataNavigable
    {
        private readonly BaseGrid _grid;
        private readonly Hashtable _xmlAttributes;

        public XPathGridData(BaseGrid grid, IXPathDataNavigable parent)
            : this(grid, parent, null)
        {
        }

        public XPathGridData(BaseGrid grid, IXPathDataNavigable parent, Hashtable xmlAttributes)
            : base(parent)
        {
            _grid = grid;
            _xmlAttributes = xmlAttributes;
            this.Initialize(grid, "Grid", null, null, null, null, this.GenerateAttributes);
        }

        private void GenerateAttributes(Hashtable attributes)
        {
            attributes["id"] = _grid.ClientID;
            if (_xmlAttributes != null)
            {
                foreach (DictionaryEntry entry in _xmlAttributes)
                    attributes[entry.Key] = entry.Value;
            }
        }

        public override IXPathDataNavigable GetFirstChild()
        {
            IXPathDataNavigableChild first = ((IXPathDataNavigableParent)_grid).GetFirstChild();
            IXPathDataNavigableObject node = first as IXPathDataNavigableObject;
            return node == null ? null : node.Xml;
        }
    }

    #endregion

    #region Records

    /// <summary>
    /// A row of a WebDataGrid.
    /// </summary>
    public class GridRecord : ControlDataRecord
    {
        public GridRecord()
        {
        }

        public new GridRecordItemCollection Items
        {
            get { return (GridRecordItemCollection)base.Items; }
        }

        /// <summary>
        /// The row's css class (set in InitializeRow), rendered after the grid's item class.
        /// </summary>
        public string CssClass
        {
            get { return this.GetValue("CssClass", string.Empty); }
            set { this.SetValue("CssClass", value); }
        }

        protected override ControlDataItemCollection CreateControlDataItemCollection()
        {
            return new GridRecordItemCollection(this);
        }
    }

    /// <summary>
    /// The rows of a WebDataGrid, bound from the data source as they are asked for.
    /// </summary>
    public class GridRecordCollection : ControlDataRecordCollection
    {
        public GridRecordCollection()
        {
        }

        public GridRecordCollection(WebDataGrid grid)
            : base(grid)
        {
        }

        public new GridRecord this[int index]
        {
            get { return base[index] as GridRecord; }
        }

        public override ControlDataRecord CreateRecord()
        {
            return this.ControlMain.CreateRecord();
        }

        public GridRecordItem GetCellFromIDPair(ItemIDPair idPair)
        {
            return this.GetItemFromIDPair(idPair) as GridRecordItem;
        }

        public new GridRecord FromKey(object[] dataKey)
        {
            return base.FromKey(dataKey) as GridRecord;
        }

        public new GridRecord FromIDPair(IDPair idPair)
        {
            return base.FromIDPair(idPair) as GridRecord;
        }

        public override void Clear()
        {
            this.ClearChildControls();
            base.Clear();
        }

        /// <summary>
        /// Removes the template containers of the rows' cells from the grid.
        /// </summary>
        protected virtual void ClearChildControls()
        {
            for (int i = 0; i < this.InnerList.Count; i++)
            {
                ControlDataRecord record = this.InnerList[i] as ControlDataRecord;
                if (record != null)
                    this.ClearTemplates(record);
            }
        }

        protected void ClearTemplates(ControlDataRecord record)
        {
            for (int i = 0; i < record.Items.Count; i++)
            {
                ControlDataItem item = record.Items[i];
                if (item != null && ((ITemplatedObject)item).HasTemplate)
                {
                    TemplateContainer container = ((ITemplatedObject)item).TemplateContainer;
                    if (container.Parent != null)
                        container.Parent.Controls.Remove(container);
                }
            }
        }
    }

    #endregion
}
