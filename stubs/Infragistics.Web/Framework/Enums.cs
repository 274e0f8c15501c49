// Stand-in (stubs/Infragistics.Web): enumerations 063 uses and does not hold, with the members
// its callers and the pages' markup name.
namespace Infragistics.Web.UI
{
    /// <summary>
    /// Three-state flag. The client flags pack True and False into two bits, so True is 1 and
    /// False is 2 (see StateBot.CalculateFlag); unset is 0 under all three names callers use.
    /// </summary>
    public enum DefaultableBoolean
    {
        NotSet = 0,
        Empty = 0,
        Default = 0,
        True = 1,
        False = 2
    }

    public enum AutoPostBackFlag
    {
        Off = 0,
        On = 1,
        Async = 2
    }

    public enum CheckBoxMode
    {
        Off = 0,
        None = 0,
        BiState = 1,
        TriState = 2,
        Disabled = 3
    }

    public enum CheckBoxState
    {
        Unchecked = 0,
        Checked = 1,
        Partial = 2
    }

    public enum SortDirection
    {
        None = 0,
        Ascending = 1,
        Descending = 2
    }

    public enum Visibility
    {
        Visible,
        Hidden
    }

    public enum AjaxIndicatorBlockArea
    {
        NotSet,
        Control,
        Page,
        Disabled
    }

    public enum RelativeLocation
    {
        NotSet,
        Center
    }

    public enum AnimationEquationType
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut
    }

    public enum ExpandState
    {
        Expanded,
        Collapsed
    }
}

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// Client flags; each takes two bits: the value itself marks false, half of it marks true.
    /// </summary>
    public enum ClientUIFlags
    {
        Visible = 1 << 1,
        Enabled = 1 << 3,
        Selectable = 1 << 5,
        Selected = 1 << 7,
        Hoverable = 1 << 9,
        Hovered = 1 << 11,
        Editable = 1 << 13,
        Focusable = 1 << 15,
        Focused = 1 << 17,
        Draggable = 1 << 19,
        Droppable = 1 << 21,
        KBNavigable = 1 << 23
    }

    public enum ClientUIFlagType
    {
        Bool = 0,
        Boolean = 0,
        DefaultableBoolean = 1
    }

    public enum BindingType
    {
        OneWay,
        TwoWay
    }
}

namespace Infragistics.Web.UI.Framework.Data
{
    public enum DataSourceType
    {
        Unknown,
        DataSourceObject,
        DataSet,
        IListSource,
        IEnumerable,
        IHierarchicalEnumerable,
        IHierarchicalDataSource,
        INavigateUIData
    }
}

namespace Infragistics.Web.UI.GridControls
{
    public enum SelectType
    {
        None,
        Single,
        Multiple
    }

    public enum CellClickAction
    {
        Cell,
        Row,
        Column
    }

    public enum SortingMode
    {
        Single,
        Multi
    }

    public enum PagerMode
    {
        Numeric,
        NextPrevious,
        NextPreviousFirstLast,
        NumericFirstLast
    }

    public enum FixLocation
    {
        Left,
        Right
    }

    public enum HeaderButtonAlignment
    {
        Left,
        Right
    }

    public enum HeaderDragStyle
    {
        Slide,
        Follow
    }

    public enum EditMouseClickAction
    {
        None,
        Single,
        Double
    }

    public enum FilteringAlignment
    {
        Top,
        Bottom
    }

    public enum FilteringType
    {
        RowFilter,
        ExcelStyleFilter
    }

    public enum FilteringVisibility
    {
        Visible,
        Hidden
    }

    public enum UniqueValueCasing
    {
        Lower,
        Upper
    }

    public enum GroupByAreaLocation
    {
        Top,
        Bottom
    }

    public enum GroupingSortDirection
    {
        Ascending,
        Descending
    }

    public enum SummaryType
    {
        Count,
        Sum,
        Min,
        Max,
        Average,
        Custom
    }

    public enum TextFilterRules
    {
        All,
        Equals,
        DoesNotEqual,
        BeginsWith,
        EndsWith,
        Contains,
        DoesNotContain,
        IsNull,
        IsNotNull
    }

    public enum WebDataGridRoles
    {
        HeaderCaption,
        FooterCaption
    }
}
