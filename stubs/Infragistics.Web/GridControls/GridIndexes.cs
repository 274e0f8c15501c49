// Stand-in (stubs/Infragistics.Web): the index and tag types 063's grid files use to address
// positional client properties, posted collections, style roles and queued events. Their values
// follow the tables in 063 that they index (role arrays, PropCount, SaveClientCollections order),
// as the comments there describe; where no table fixes a value (client-only numbering), the
// stand-in's own client state (RunBot) only needs the values to be distinct.
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI
{
    /// <summary>Style roles shared by the grid's fields (index into the grid's role table).</summary>
    public enum BotCssClasses
    {
        Group = 5
    }
}

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>Where a cell sits in a run of equal grouped values.</summary>
    public enum Merged
    {
        None,
        Top,
        Middle,
        Bottom
    }

    /// <summary>Roles of the hierarchical grid's style table (HierarchicalGridBot.AppStyleInfo).</summary>
    internal static class StyleBotStyle
    {
        public const int ColumnGroupingRowVertMerge = 21;
        public const int ColumnGroupingRowVertMergeTop = 22;
        public const int ColumnGroupingRowVertMergeBottom = 23;
        public const int ColumnGroupingRowVertMergeExpandState = 24;
    }

    /// <summary>Roles of the hierarchical grid's style table (HierarchicalGridBot.AppStyleInfo).</summary>
    internal enum GridStyles
    {
        DataArea = 2,
        HeaderIndent = 7
    }

    /// <summary>Roles of Activation's style table, in its _roleInfos order.</summary>
    internal enum ActivationRole
    {
        ActiveCell = 0,
        ActiveRow = 1,
        ActiveColumn = 2,
        ActiveRowSelectorImage = 3,
        ActiveRowSelector = 4
    }

    /// <summary>Positional client properties of Activation (slot 0 is the behavior's Name).</summary>
    internal enum ActivationProp
    {
        ActiveCell = 1,
        ActiveGroupedRow = 2,
        PropCount = 3
    }

    /// <summary>Tags of the events Activation queues while loading client state.</summary>
    internal enum GridActivationProps
    {
        ActiveCell,
        ActiveGroupedRow
    }

    /// <summary>Tags of the events Selection queues while loading client state.</summary>
    internal enum GridSelectionProps
    {
        SelectedCells,
        SelectedRows,
        SelectedColumns
    }

    /// <summary>Roles of ColumnFixing's style table, in its _roleInfos order.</summary>
    internal enum ColumnFixingRoles
    {
        HeaderCssClass = 0,
        CellCssClass = 1,
        FooterCssClass = 2,
        SeparatorCssClass = 3,
        PinButtonCssClass = 4,
        MaxRoleType = 5,
        ScrollDivClass = 6
    }

    /// <summary>The collections GroupingSettings posts, in its SaveClientCollections order.</summary>
    internal enum GroupingSettingsClientCollectionIndexes
    {
        GroupedColumns = 0,
        ColumnSettings = 1
    }

    /// <summary>Entries of a posted grouped column.</summary>
    internal enum GroupedColumnClientPropertyIndexes
    {
        ColumnKey = 0
    }

    /// <summary>Entries of a posted column grouping setting change: key, property slot, value.</summary>
    internal enum ColumnGroupingSettingClientPropertyIndexes
    {
        ColumnKey = 0,
        ClassProperty = 1,
        Value = 2
    }

    /// <summary>Style priorities of roles.</summary>
    internal enum AppStyleSupport
    {
        None = 0
    }

    /// <summary>Client marker names of the hierarchical grid's buttons.</summary>
    internal static class PersistedPropertyNames
    {
        public const string ExpansionColumnButtonID = "expBtn";
        public const string CollapseColumnButtonID = "colBtn";
    }

    /// <summary>
    /// A number written into the client state ahead of the entries it counts (the columns of a
    /// band), so the loader can step over them.
    /// </summary>
    internal class BehaviorCount : ObjectBase
    {
        public BehaviorCount(int count)
        {
            this.Count = count;
        }

        public int Count
        {
            get { return this.GetValue(0, 0); }
            set { this.SetValue(0, value); }
        }

        protected override int PropCount
        {
            get { return 1; }
        }
    }

    /// <summary>The number of bands written into the client state ahead of them.</summary>
    internal class BandsCountObj : ObjectBase
    {
        public int Count
        {
            get { return this.GetValue(0, 0); }
            set { this.SetValue(0, value); }
        }

        protected override int PropCount
        {
            get { return 1; }
        }
    }
}
