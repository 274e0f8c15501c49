// Stand-in (stubs/Infragistics.Web): the behavior interfaces 063's behaviors implement, and the
// behaviors and behavior parts the grid files name but 063 does not hold (Paging, EditingCore and
// its row behaviors, RowSelectors, VirtualScrolling, SummaryRow, the selection collections ...),
// written from their callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
    #region Behavior interfaces

    public interface IGridBehavior
    {
        void OnLoad();
        void OnUnload();
        void OnPartialClear();
        void OnAction(string actionType, object id, object value, object tag);
        void RegisterScripts(List<ScriptReference> scriptReferences);
        bool MultiInstancesAllowed();
        int GetRoleCount();
        Infragistics.Web.UI.Framework.AppStyling.RoleInfo GetRoleInfo(int index);
        void OnCallbackCreated(CallbackObject callbackObject);
        void OnCallbackRender(CallbackObject callbackObject, StringBuilder responseJSONString);
        bool OnItemCommand(object source, HandleCommandEventArgs args);
        bool RequiresDataBinding { get; }
    }

    public interface IGridBehaviorContainer
    {
        GridBehaviorCollection Behaviors { get; }
    }

    /// <summary>
    /// A behavior with per-column settings.
    /// </summary>
    public interface IColumnSettings
    {
        ColumnSettingCollection ColumnSettings { get; }
        string ItemName { get; }
    }

    /// <summary>
    /// A behavior that child bands take over from their parent.
    /// </summary>
    public interface IInheritableBehavior
    {
        bool EnableInheritance { get; set; }
        void CopyBandEvents(IBand band);
    }

    public interface IHierarchicalBehavior
    {
    }

    public interface IBehaviorInterface
    {
    }

    public interface IActivationBehavior : IBehaviorInterface
    {
    }

    public interface ISelectionBehavior : IBehaviorInterface
    {
        SelectedCellCollection SelectedCells { get; }
        SelectedRowCollection SelectedRows { get; }
    }

    public interface ISorting : IBehaviorInterface
    {
    }

    public interface IPaging : IBehaviorInterface
    {
        event PageIndexChangedHandler PageIndexChanged;
    }

    public interface IFiltering : IBehaviorInterface
    {
        event GridBehaviorEvents.BeforeFilterItemApplyTemplateHandler BeforeFilterItemApplyTemplate;
        event GridBehaviorEvents.BeforeFilterItemMatchTemplateHandler BeforeFilterItemMatchTemplate;
        event GridBehaviorEvents.FilterItemXmlAttributesHandler FilterItemXmlAttributes;
    }

    public interface IColumnResizing : IBehaviorInterface
    {
    }

    public interface IColumnMoving : IBehaviorInterface
    {
    }

    public interface IColumnFixing : IBehaviorInterface
    {
    }

    public interface IClearBehaviorColumnInfo
    {
        void ClearBehaviorColumnInfo();
    }

    /// <summary>
    /// A behavior that draws an area where the grid's scrollbars meet.
    /// </summary>
    public interface IScrollbarIntersection
    {
        bool HasTopScrollbarIntersection { get; }
        bool HasBottomScrollbarIntersection { get; }
        string TopScrollbarIntersectionCss { get; }
        string BottomScrollbarIntersectionCss { get; }
        string TopIntersectionHTML { get; }
        string BottomIntersectionHTML { get; }
    }

    public interface IRecordOffsetIndex
    {
        int RecordOffsetIndex { get; }
    }

    public interface ISupportEmbeddableEditors
    {
        bool CanEditType(Type t);
        bool CanRenderType(Type t);
        string RenderValue(object value);
    }

    /// <summary>
    /// Decides which values fall into one group of grouped rows, and names the group.
    /// </summary>
    public interface IGroupEqualityComparer : IEqualityComparer
    {
        string GroupName(object value);
    }

    /// <summary>
    /// Turns a cell value into a check state and back.
    /// </summary>
    public interface IBooleanConverter
    {
        bool IsTrue(object value);
        bool IsFalse(object value);
        object DefaultTrueValue { get; }
        object DefaultFalseValue { get; }
    }

    /// <summary>
    /// A field whose cells show a check box.
    /// </summary>
    /// <summary>A behavior with templates of its own, instantiated with the grid's.</summary>
    public interface ITemplateBehavior
    {
        void InstantiateTemplates();
    }

    /// <summary>The behavior that draws a selector cell in front of each row.</summary>
    public interface IRowSelectorsBehavior : IBehaviorInterface
    {
        void AddSelectorClass(GridRecord row, string cssClass);
        void AddSelectorImage(GridRecord row, string cssClass);
    }

    public interface ICheckBoxField
    {
        CheckBoxState CalculateState(object value);
        string CalculateImageUrl(CheckBoxState state);
        string CalculateImageAlt(CheckBoxState state);
        string CellText { get; }
        string ToolTipChecked { get; }
        string ToolTipUnchecked { get; }
        string ToolTipPartial { get; }
    }

    /// <summary>
    /// The type a behavior's owner must be, for behaviors that live inside another behavior.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ParentObjectTypeAttribute : Attribute
    {
        private readonly Type _type;

        public ParentObjectTypeAttribute(Type type)
        {
            _type = type;
        }

        public Type Type
        {
            get { return _type; }
        }
    }

    #endregion

    #region Client-side type names

    /// <summary>
    /// Names of client-side argument types, written into designer metadata.
    /// </summary>
    public static class CancelApplyFiltersEventArgs
    {
        public const string ClassName = "Infragistics.Web.UI.CancelApplyFiltersEventArgs";
    }

    public static class DataFilteredArgs
    {
        public const string ClassName = "Infragistics.Web.UI.DataFilteredArgs";
    }

    public static class ColumnFilterAddedArgs
    {
        public const string ClassName = "Infragistics.Web.UI.ColumnFilterAddedArgs";
    }

    public static class DropDownEventArgs
    {
        public const string ClassName = "Infragistics.Web.UI.DropDownEventArgs";
    }

    public static class CancelDropDownEventArgs
    {
        public const string ClassName = "Infragistics.Web.UI.CancelDropDownEventArgs";
    }

    #endregion

    #region Selection collections

    /// <summary>
    /// Base of the selection collections: each entry is kept as its id pair, so a selection on
    /// another page survives; the entry's object is looked up on the current rows.
    /// </summary>
    public abstract class SelectionCollectionBase<TIdPair> : IEnumerable where TIdPair : Dictionary<string, object>
    {
        private readonly WebDataGrid _grid;
        internal readonly List<TIdPair> _idPairs = new List<TIdPair>();

        protected SelectionCollectionBase(WebDataGrid grid)
        {
            _grid = grid;
        }

        protected WebDataGrid Grid
        {
            get { return _grid; }
        }

        public int Count
        {
            get { return _idPairs.Count; }
        }

        public TIdPair GetIDPair(int index)
        {
            return _idPairs[index];
        }

        public void RemoveAt(int index)
        {
            _idPairs.RemoveAt(index);
        }

        public void Clear()
        {
            _idPairs.Clear();
        }

        protected abstract object Resolve(TIdPair idPair);

        public IEnumerator GetEnumerator()
        {
            List<object> items = new List<object>();
            foreach (TIdPair idPair in _idPairs)
                items.Add(this.Resolve(idPair));
            return items.GetEnumerator();
        }
    }

    public class SelectedRowCollection : SelectionCollectionBase<IDPair>
    {
        public SelectedRowCollection(WebDataGrid grid)
            : base(grid)
        {
        }

        /// <summary>
        /// The selected row, or null when it is not among the current rows.
        /// </summary>
        public GridRecord this[int index]
        {
            get { return (GridRecord)this.Resolve(_idPairs[index]); }
        }

        protected override object Resolve(IDPair idPair)
        {
            return this.Grid == null ? null : this.Grid.Rows.FromIDPair(idPair);
        }

        public void Add(GridRecord row)
        {
            if (row != null && !this.Contains(row))
                _idPairs.Add(row.IDPair);
        }

        public void Add(Dictionary<string, object> idPair)
        {
            _idPairs.Add(idPair as IDPair ?? new IDPair(idPair));
        }

        public bool Contains(GridRecord row)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i] == row)
                    return true;
            }
            return false;
        }
    }

    public class SelectedCellCollection : SelectionCollectionBase<ItemIDPair>
    {
        public SelectedCellCollection(WebDataGrid grid)
            : base(grid)
        {
        }

        public GridRecordItem this[int index]
        {
            get { return (GridRecordItem)this.Resolve(_idPairs[index]); }
        }

        protected override object Resolve(ItemIDPair idPair)
        {
            return this.Grid == null ? null : this.Grid.Rows.GetCellFromIDPair(idPair);
        }

        public void Add(GridRecordItem cell)
        {
            if (cell != null)
                _idPairs.Add(cell.IDPair);
        }

        public void Add(Dictionary<string, object> idPair)
        {
            _idPairs.Add(idPair as ItemIDPair ?? new ItemIDPair(idPair));
        }
    }

    public class SelectedColumnCollection : IEnumerable
    {
        private readonly WebDataGrid _grid;
        private readonly List<ControlDataField> _columns = new List<ControlDataField>();

        public SelectedColumnCollection(WebDataGrid grid)
        {
            _grid = grid;
        }

        public int Count
        {
            get { return _columns.Count; }
        }

        public ControlDataField this[int index]
        {
            get { return _columns[index]; }
        }

        public void Add(ControlDataField column)
        {
            if (column != null && !_columns.Contains(column))
                _columns.Add(column);
        }

        public void RemoveAt(int index)
        {
            _columns.RemoveAt(index);
        }

        public void Clear()
        {
            _columns.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _columns.GetEnumerator();
        }
    }

    #endregion

    #region Client events

    /// <summary>
    /// Client-side handlers of the grid itself: those the site's pages set. The grid's handlers
    /// take ids 3 to 19 (ContainerGridClientEvents numbers its own from 20); the ids no page uses
    /// are held by unnamed slots so the names stay in line with the ids.
    /// </summary>
    public class GridClientEvents : ClientEventsBase
    {
        private const int ClickID = NumberOfProperties;
        private const int MouseDownID = NumberOfProperties + 1;
        private const int HeaderCheckBoxClickedID = NumberOfProperties + 2;
        private static readonly string[] _gridNames = CreateNames();

        private static string[] CreateNames()
        {
            string[] names = new string[17];
            names[0] = "Click";
            names[1] = "MouseDown";
            names[2] = "HeaderCheckBoxClicked";
            for (int i = 3; i < names.Length; i++)
                names[i] = "GridEvent" + i.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return names;
        }

        public GridClientEvents(WebControl owner, bool trackViewState)
            : base(owner, trackViewState)
        {
            this.AddNames(_gridNames);
        }

        [DefaultValue("")]
        public string Click
        {
            get { return this.GetProperty(ClickID); }
            set { this.SetProperty(ClickID, value); }
        }

        [DefaultValue("")]
        public string MouseDown
        {
            get { return this.GetProperty(MouseDownID); }
            set { this.SetProperty(MouseDownID, value); }
        }

        [DefaultValue("")]
        public string HeaderCheckBoxClicked
        {
            get { return this.GetProperty(HeaderCheckBoxClickedID); }
            set { this.SetProperty(HeaderCheckBoxClickedID, value); }
        }
    }

    /// <summary>
    /// Client-side handlers of the Selection behavior.
    /// </summary>
    public class SelectionClientEvents : BehaviorClientEventsBase
    {
        private static readonly string[] _selectionNames = { "CellSelectionChanged", "RowSelectionChanged" };
        private readonly Selection _selection;

        public SelectionClientEvents(WebControl owner, Selection selection, bool trackViewState)
            : base(owner, trackViewState)
        {
            _selection = selection;
            this.AddNames(_selectionNames);
        }

        /// <summary>
        /// The selection's AutoPostBackFlags: a change of the cell or row selection posts back.
        /// </summary>
        protected override AutoPostBackFlag PostBackAction(int indexOfClientEventName)
        {
            bool postBack = indexOfClientEventName == NumberOfProperties ? _selection.AutoPostBackFlags.CellSelectionChanged
                : indexOfClientEventName == NumberOfProperties + 1 && _selection.AutoPostBackFlags.RowSelectionChanged;
            return postBack ? AutoPostBackFlag.On : AutoPostBackFlag.Off;
        }

        [DefaultValue("")]
        public string CellSelectionChanged
        {
            get { return this.GetProperty(NumberOfProperties); }
            set { this.SetProperty(NumberOfProperties, value); }
        }

        [DefaultValue("")]
        public string RowSelectionChanged
        {
            get { return this.GetProperty(NumberOfProperties + 1); }
            set { this.SetProperty(NumberOfProperties + 1, value); }
        }
    }

    #endregion
}
