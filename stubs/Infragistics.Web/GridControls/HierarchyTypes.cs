// Stand-in (stubs/Infragistics.Web): the band interface of the hierarchical grid, the root item of
// hierarchical data-bound controls, their data-bound control interface and the header layout of
// grouped (multi-level) column headers, written from the calls 063 makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.Web.UI.GridControls;

namespace Infragistics.Web.UI
{
    /// <summary>
    /// A level of a hierarchical grid: the top level (WebHierarchicalDataGrid), a Band, or a
    /// ContainerGrid standing for one.
    /// </summary>
    public interface IBand
    {
        IList OwnerCollection { get; }
        string BandIndexAddress { get; }
        bool EnableEmptyRowIslands { get; set; }
        bool EnableChildlessRowsPopulation { get; set; }
        bool HasEmptyRowIslandBands { get; }
        GroupingSettings GroupingSettings { get; }
        string Key { get; }
        string DataMember { get; }
        string DataKeyFields { get; }
        bool IsSelfReference { get; }
        bool AutoGenerateColumns { get; }
        BandCollection Bands { get; }
        bool HasBands { get; }
        GridFieldCollection Columns { get; }
        bool HasColumns { get; }
        Behaviors Behaviors { get; }
        bool BandHasBehaviors { get; }
        DataGridAutoPostBackFlags AutoPostBackFlags { get; }
        GridBehaviorsImageButton ExpandButton { get; }
        GridBehaviorsImageButton CollapseButton { get; }
        string ItemCssClass { get; }
        string AltItemCssClass { get; }
        string HeaderCaptionCssClass { get; }
        string FooterCaptionCssClass { get; }
        string ExpandableAreaCssClass { get; }
        string ExpansionColumnCss { get; }
        int CellSpacing { get; }
        bool ShowFooter { get; }
        bool ShowHeader { get; }
        Unit Height { get; }
        Unit Width { get; }
        Unit DefaultColumnWidth { get; }
        void OnLoad();
        void OnUnLoad();
    }
}

namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>
    /// What 063's data-bound controls give their data binding.
    /// </summary>
    public interface IDataBoundControl
    {
        DataSourceSelectArguments CreateDataSourceSelectArguments();
        string DataKeyFields { get; set; }
        void ClearDataItems();
    }

    /// <summary>
    /// The invisible item above the top-level items of a hierarchical control; the top-level items
    /// are its children.
    /// </summary>
    public class RootItem : HierarchicalUIObject
    {
        public RootItem(HierarchicalDataBoundControlMain control)
        {
            this.ControlMain = control;
        }

        public override int Level
        {
            get { return -1; }
        }

        protected internal override string FullAddress
        {
            get { return string.Empty; }
        }
    }
}

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// A caption of a header layout and the level it is on.
    /// </summary>
    public class FieldCaptionColIndex
    {
        public FieldCaptionColIndex(FieldCaption caption, int collectionIndex)
        {
            this.Caption = caption;
            this.CollectionIndex = collectionIndex;
        }

        public FieldCaption Caption { get; private set; }

        public int CollectionIndex { get; private set; }
    }

    /// <summary>
    /// The header rows of a grid with group fields: one collection of fields per level, the group
    /// fields on the upper levels and the data fields below them.
    /// </summary>
    public class HeaderLayout : IStateManager, IXPathDataNavigableChild, IXPathDataNavigableObject, IXPathDataNavigableParent
    {
        private readonly WebDataGrid _grid;
        private readonly List<GridFieldNameCollection> _levels = new List<GridFieldNameCollection>();
        private readonly List<HeaderCaptionCollection> _captions = new List<HeaderCaptionCollection>();
        private readonly Dictionary<string, int> _renderedIndices = new Dictionary<string, int>();
        private bool _tracking;
        private IXPathDataNavigable _xml;
        private IXPathDataNavigableParent _parent;

        public HeaderLayout(WebDataGrid grid, int levels)
        {
            _grid = grid;
            for (int i = 0; i <= levels; i++)
            {
                GridFieldNameCollection level = new GridFieldNameCollection(grid);
                _levels.Add(level);
                _captions.Add(new HeaderCaptionCollection(level));
            }
        }

        /// <summary>
        /// Number of header rows.
        /// </summary>
        public int Count
        {
            get { return _levels.Count; }
        }

        public GridFieldNameCollection this[int level]
        {
            get { return _levels[level]; }
        }

        public IXPathDataNavigableParent GetHeaderCaptionCollectionAt(int level)
        {
            return _captions[level];
        }

        public void SaveRenderedIndex(string key, int index)
        {
            _renderedIndices[key] = index;
        }

        public int GetOriginalColumnIndex(string key)
        {
            int index;
            return _renderedIndices.TryGetValue(key, out index) ? index : -1;
        }

        public ControlDataField GetGridField(string key)
        {
            foreach (GridFieldNameCollection level in _levels)
            {
                ControlDataField field = level.FromKey(key);
                if (field != null)
                    return field;
            }
            return null;
        }

        public FieldCaption GetHeaderCaption(string key)
        {
            ControlDataField field = this.GetGridField(key);
            return field == null ? null : field.HeaderCaption;
        }

        public FieldCaptionColIndex GetHeaderCaptionAndColIndex(string key)
        {
            return this.GetCaptionAndLevel(key, true);
        }

        public FieldCaptionColIndex GetFooterCaptionAndColIndex(string key)
        {
            return this.GetCaptionAndLevel(key, false);
        }

        private FieldCaptionColIndex GetCaptionAndLevel(string key, bool header)
        {
            for (int i = 0; i < _levels.Count; i++)
            {
                ControlDataField field = _levels[i].FromKey(key);
                if (field != null)
                    return new FieldCaptionColIndex(header ? field.HeaderCaption : field.FooterCaption, i);
            }
            return null;
        }

        #region View state

        bool IStateManager.IsTrackingViewState
        {
            get { return _tracking; }
        }

        void IStateManager.TrackViewState()
        {
            _tracking = true;
        }

        object IStateManager.SaveViewState()
        {
            return _renderedIndices.Count == 0 ? null : new Dictionary<string, int>(_renderedIndices);
        }

        void IStateManager.LoadViewState(object state)
        {
            Dictionary<string, int> indices = state as Dictionary<string, int>;
            if (indices == null)
                return;
            foreach (KeyValuePair<string, int> entry in indices)
                _renderedIndices[entry.Key] = entry.Value;
        }

        #endregion

        #region XML

        IXPathDataNavigableParent IXPathDataNavigableChild.Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        int IXPathDataNavigableChild.ChildIndex
        {
            get { return 1; }
        }

        IXPathDataNavigable IXPathDataNavigableObject.Xml
        {
            get
            {
                if (_xml == null)
                {
                    _xml = new XPathDataNavigable(this, "HeaderLayout", _parent as IXPathDataNavigableObject,
                        ((IXPathDataNavigableParent)this).GetFirstChild() as IXPathDataNavigableObject,
                        _parent == null ? null : _parent.GetFirstChild() as IXPathDataNavigableObject,
                        _parent == null ? null : _parent.GetNextSibling(this) as IXPathDataNavigableObject,
                        _parent == null ? null : _parent.GetPrevSibling(this) as IXPathDataNavigableObject);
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
            return _captions.Count == 0 ? null : _captions[0];
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetNextSibling(IXPathDataNavigableChild item)
        {
            int index = _captions.IndexOf(item as HeaderCaptionCollection);
            return index < 0 || index + 1 >= _captions.Count ? null : _captions[index + 1];
        }

        IXPathDataNavigableChild IXPathDataNavigableParent.GetPrevSibling(IXPathDataNavigableChild item)
        {
            int index = _captions.IndexOf(item as HeaderCaptionCollection);
            return index <= 0 ? null : _captions[index - 1];
        }

        #endregion
    }
}

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>The fields of one level of a header layout.</summary>
    public class GridFieldNameCollection : GridFieldCollection
    {
        public GridFieldNameCollection(WebDataGrid grid)
            : base(grid)
        {
        }
    }
}
