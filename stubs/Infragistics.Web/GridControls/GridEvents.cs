// Stand-in (stubs/Infragistics.Web): event argument classes and handler delegates the grid files
// raise and subscribe to, shaped by their calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Xml;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
    #region Handlers of the grid's public events

    public delegate void ActiveCellChangedEventHandler(object sender, ActiveCellEventArgs e);
    public delegate void ActiveGroupedRowChangedEventHandler(object sender, ActiveGroupedRowEventArgs e);
    public delegate void CalculateCustomSummaryHandler(object sender, CustomSummaryEventArgs e);
    public delegate void SummaryCalculatedHandler(object sender, SummaryEventArgs e);
    public delegate void ColumnMovedEventHandler(object sender, ColumnMovingEventArgs e);
    public delegate void ColumnResizedEventHandler(object sender, ColumnResizingEventArgs e);
    public delegate void ColumnSortedHandler(object sender, SortingEventArgs e);
    public delegate void DataBindingEventHandler(object sender, DataBindingEventArgs e);
    public delegate void DataFilteredHandler(object sender, FilteredEventArgs e);
    public delegate void DataFilteringHandler(object sender, FilteringEventArgs e);
    public delegate Dictionary<string, List<object>> PopulateUniqueFilterValuesHandler(object sender);
    public delegate void FixedStateChangedHandler(object sender, FixedStateChangedEventArgs e);
    public delegate void HeaderCheckBoxClickedEventHandler(object sender, HeaderCheckBoxEventArgs e);
    public delegate void InitializeDefaultEditorsEventHandler(object sender, DefaultEditorsEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, RowEventArgs e);
    public delegate void ItemCommandEventHandler(object sender, HandleCommandEventArgs e);
    public delegate void KeyChangedEventHandler(object sender, KeyChangedEventArgs e);
    public delegate void PageIndexChangedHandler(object sender, PagingEventArgs e);
    public delegate void RowAddedHandler(object sender, RowAddedEventArgs e);
    public delegate void RowAddingHandler(object sender, RowAddingEventArgs e);
    public delegate void RowDeletedHandler(object sender, RowDeletedEventArgs e);
    public delegate void RowDeletingHandler(object sender, RowDeletingEventArgs e);
    public delegate void RowUpdatedHandler(object sender, RowUpdatedEventArgs e);
    public delegate void RowUpdatingHandler(object sender, RowUpdatingEventArgs e);
    public delegate void SelectedCellEventHandler(object sender, SelectedCellEventArgs e);
    public delegate void SelectedColumnEventHandler(object sender, SelectedColumnEventArgs e);
    public delegate void SelectedRowEventHandler(object sender, SelectedRowEventArgs e);

    /// <summary>
    /// Formats a field's value for display; null leaves the default formatting.
    /// </summary>
    public delegate string FormatRecordItemValue(ControlDataField field, object value);

    #endregion

    #region Public event arguments

    public class PageIndexChangedEventArgs : EventArgs
    {
        private readonly int _oldPageIndex;
        private readonly int _newPageIndex;

        public PageIndexChangedEventArgs(int oldPageIndex, int newPageIndex)
        {
            _oldPageIndex = oldPageIndex;
            _newPageIndex = newPageIndex;
        }

        public int OldPageIndex
        {
            get { return _oldPageIndex; }
        }

        public int NewPageIndex
        {
            get { return _newPageIndex; }
        }
    }

    /// <summary>
    /// Raised by Paging when the page index changes.
    /// </summary>
    public class PagingEventArgs : PageIndexChangedEventArgs
    {
        public PagingEventArgs(int oldPageIndex, int newPageIndex)
            : base(oldPageIndex, newPageIndex)
        {
        }
    }

    public class SelectedCellEventArgs : EventArgs
    {
        private readonly SelectedCellCollection _previous;
        private readonly SelectedCellCollection _current;

        public SelectedCellEventArgs(SelectedCellCollection previousSelectedCells, SelectedCellCollection currentSelectedCells)
        {
            _previous = previousSelectedCells;
            _current = currentSelectedCells;
        }

        public SelectedCellCollection PreviouslySelectedCells
        {
            get { return _previous; }
        }

        public SelectedCellCollection CurrentSelectedCells
        {
            get { return _current; }
        }
    }

    public class SelectedRowEventArgs : EventArgs
    {
        private readonly SelectedRowCollection _previous;
        private readonly SelectedRowCollection _current;

        public SelectedRowEventArgs(SelectedRowCollection previousSelectedRows, SelectedRowCollection currentSelectedRows)
        {
            _previous = previousSelectedRows;
            _current = currentSelectedRows;
        }

        public SelectedRowCollection PreviouslySelectedRows
        {
            get { return _previous; }
        }

        public SelectedRowCollection CurrentSelectedRows
        {
            get { return _current; }
        }
    }

    public class SelectedColumnEventArgs : EventArgs
    {
        private readonly SelectedColumnCollection _previous;
        private readonly SelectedColumnCollection _current;

        public SelectedColumnEventArgs(SelectedColumnCollection previousSelectedColumns, SelectedColumnCollection currentSelectedColumns)
        {
            _previous = previousSelectedColumns;
            _current = currentSelectedColumns;
        }

        public SelectedColumnCollection PreviouslySelectedColumns
        {
            get { return _previous; }
        }

        public SelectedColumnCollection CurrentSelectedColumns
        {
            get { return _current; }
        }
    }

    #endregion

    #region Arguments of the behavior events (GridBehaviorEvents)

    public class RenderingXslEventArgs : EventArgs
    {
        private readonly XmlTextWriter _writer;

        public RenderingXslEventArgs(XmlTextWriter writer)
        {
            _writer = writer;
        }

        public XmlTextWriter Writer
        {
            get { return _writer; }
        }
    }

    public class XslRenderingEventArgs : CancelEventArgs
    {
        private readonly XmlTextWriter _writer;

        public XslRenderingEventArgs(XmlTextWriter writer)
        {
            _writer = writer;
        }

        public XmlTextWriter Writer
        {
            get { return _writer; }
        }
    }

    public class CancelRenderingXslEventArgs : RenderingXslEventArgs
    {
        public CancelRenderingXslEventArgs(XmlTextWriter writer)
            : base(writer)
        {
        }

        public bool Cancel { get; set; }
    }

    public class XslCapRenderingEventArgs : XslRenderingEventArgs
    {
        private readonly bool _isSizeRow;
        private readonly bool _isTop;

        public XslCapRenderingEventArgs(XmlTextWriter writer, bool isSizeRow, bool isTop)
            : base(writer)
        {
            _isSizeRow = isSizeRow;
            _isTop = isTop;
        }

        public bool IsSizeRow
        {
            get { return _isSizeRow; }
        }

        public bool IsTop
        {
            get { return _isTop; }
        }
    }

    public class RecordItemsRenderingEventArgs : XslRenderingEventArgs
    {
        private readonly bool _renderingForAddNewRow;

        public RecordItemsRenderingEventArgs(XmlTextWriter writer, bool renderingForAddNewRow)
            : base(writer)
        {
            _renderingForAddNewRow = renderingForAddNewRow;
        }

        public bool RenderingForAddNewRow
        {
            get { return _renderingForAddNewRow; }
        }
    }

    public class RenderingRowSelectorXslEventArgs : RenderingXslEventArgs
    {
        private readonly string _cssClass;
        private readonly string _expansionColumnCss;

        public RenderingRowSelectorXslEventArgs(XmlTextWriter writer, string cssClass, string expansionColumnCss)
            : base(writer)
        {
            _cssClass = cssClass;
            _expansionColumnCss = expansionColumnCss;
        }

        public string CssClass
        {
            get { return _cssClass; }
        }

        public string ExpansionColumnCss
        {
            get { return _expansionColumnCss; }
        }
    }

    public class FilterItemMatchTemplateEventArgs : CancelRenderingXslEventArgs
    {
        private readonly GridBehaviorEvents.RenderFilterItemXml _renderFilterItemXml;

        public FilterItemMatchTemplateEventArgs(XmlTextWriter writer, GridBehaviorEvents.RenderFilterItemXml renderFilterItemXml)
            : base(writer)
        {
            _renderFilterItemXml = renderFilterItemXml;
        }

        public GridBehaviorEvents.RenderFilterItemXml RenderFilterItemXml
        {
            get { return _renderFilterItemXml; }
        }
    }

    public class BeforeOuterTableRenderEventArgs : EventArgs
    {
        private readonly HtmlTextWriter _writer;

        public BeforeOuterTableRenderEventArgs(HtmlTextWriter writer)
        {
            _writer = writer;
        }

        public HtmlTextWriter Writer
        {
            get { return _writer; }
        }
    }

    public class CalculatingProjectedInnerTableWidthEventArgs : EventArgs
    {
        private System.Web.UI.WebControls.Unit _width = System.Web.UI.WebControls.Unit.Empty;

        public System.Web.UI.WebControls.Unit Width
        {
            get { return _width; }
            set { _width = value; }
        }
    }

    public class StringBuilderEventArgs : EventArgs
    {
        private readonly StringBuilder _builder;

        public StringBuilderEventArgs(StringBuilder builder)
        {
            _builder = builder;
        }

        public StringBuilder StrBuilder
        {
            get { return _builder; }
        }
    }

    public class RegisterScriptsEventArgs : EventArgs
    {
        private readonly List<ScriptReference> _scriptReferences;

        public RegisterScriptsEventArgs(List<ScriptReference> scriptReferences)
        {
            _scriptReferences = scriptReferences;
        }

        public List<ScriptReference> ScriptReferences
        {
            get { return _scriptReferences; }
        }
    }

    /// <summary>
    /// Behaviors tell here what the data source they are about to see must support.
    /// </summary>
    public class DataSourceEventArgs : EventArgs
    {
        private readonly object _dataSource;

        public DataSourceEventArgs(object dataSource)
        {
            _dataSource = dataSource;
        }

        public object DataSource
        {
            get { return _dataSource; }
        }

        public bool RequireSummary { get; set; }

        public bool RequireSortableCollection { get; set; }

        public bool RequireFilterableCollection { get; set; }
    }

    public class ColumnEventArgs : EventArgs
    {
        private readonly GridField _column;

        public ColumnEventArgs(GridField column)
        {
            _column = column;
        }

        public GridField Column
        {
            get { return _column; }
        }
    }

    public class FormatCellValueEventArgs : CancelEventArgs
    {
        private readonly GridField _field;
        private readonly object _value;

        public FormatCellValueEventArgs(GridField field, object value)
        {
            _field = field;
            _value = value;
        }

        public GridField Field
        {
            get { return _field; }
        }

        public object Value
        {
            get { return _value; }
        }

        /// <summary>
        /// The text to show; used when a handler cancels the default formatting.
        /// </summary>
        public string Text { get; set; }
    }

    public class RecordUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Set by a handler that has bound the grid again.
        /// </summary>
        public bool ForcedDataBound { get; set; }
    }

    public class SpanCalculatingEventArgs : EventArgs
    {
        public SpanCalculatingEventArgs(int colSpan)
        {
            this.ColSpan = colSpan;
        }

        public int ColSpan { get; set; }
    }

    public class GeneratingCellAttributesEventArgs : EventArgs
    {
        private readonly StringBuilder _builder;
        private readonly GridRecordItem _cell;

        public GeneratingCellAttributesEventArgs(StringBuilder builder, GridRecordItem cell)
        {
            _builder = builder;
            _cell = cell;
        }

        public StringBuilder StrBuilder
        {
            get { return _builder; }
        }

        public GridRecordItem Cell
        {
            get { return _cell; }
        }
    }

    public class GeneratingFooterAttributesEventArgs : EventArgs
    {
        private readonly GridFieldFooterCaption _footer;
        private readonly GridFieldFooterCaption _sibling;

        public GeneratingFooterAttributesEventArgs(GridFieldFooterCaption footer, GridFieldFooterCaption sibling)
        {
            _footer = footer;
            _sibling = sibling;
        }

        public GridFieldFooterCaption Footer
        {
            get { return _footer; }
        }

        public GridFieldFooterCaption Sibling
        {
            get { return _sibling; }
        }

        public bool Cancel { get; set; }
    }

    public class ContainerRowEventArgs : EventArgs
    {
        private readonly ContainerGridRecord _row;

        public ContainerRowEventArgs(ContainerGridRecord row)
        {
            _row = row;
        }

        public ContainerGridRecord Row
        {
            get { return _row; }
        }
    }

    public class ContainerRowCancelEventArgs : ContainerRowEventArgs
    {
        public ContainerRowCancelEventArgs(ContainerGridRecord row)
            : base(row)
        {
        }

        public bool Cancel { get; set; }
    }

    /// <summary>What a change of the grouped columns does.</summary>
    public enum GroupByChangeAction
    {
        Group,
        Ungroup,
        Move,
        ChangeSortDirection
    }

    public class GroupingWalkRowInternalEventArgs : EventArgs
    {
        private readonly ContainerGridRecord _row;
        private readonly Dictionary<string, Hashtable> _columnData;
        private readonly bool _previousRowExpanded;
        private readonly bool _endsCurrentGroup;

        public GroupingWalkRowInternalEventArgs(ContainerGridRecord row, Dictionary<string, Hashtable> columnData, bool previousRowExpanded, bool endsCurrentGroup)
        {
            _row = row;
            _columnData = columnData;
            _previousRowExpanded = previousRowExpanded;
            _endsCurrentGroup = endsCurrentGroup;
        }

        public ContainerGridRecord Row
        {
            get { return _row; }
        }

        public Dictionary<string, Hashtable> ColumnData
        {
            get { return _columnData; }
        }

        public bool PreviousRowExpanded
        {
            get { return _previousRowExpanded; }
        }

        public bool EndsCurrentGroup
        {
            get { return _endsCurrentGroup; }
        }
    }

    #endregion
}
