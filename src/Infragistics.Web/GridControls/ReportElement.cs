/*
 * Wraps report document objects (a grid, its rows and cells, and text) in a tree that resolves
 * CSS-like styles and applies them. Each wrapper keeps its underlying object in element and a link
 * to its parent. Construction runs ApplyStyleSheet, which builds a CssSelector from inherited,
 * class and inline styles, asks the StyleSheet for a CssStyle, and passes that style to the
 * subclass's ApplyStyle. ReportTable creates rows, rows create cells, and cells create captions or
 * nested tables. Rows and cells are numbered as they are added, so that borders and column widths
 * can be matched by index.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI.WebControls;
using System.Drawing;
using Infragistics.Documents.Reports.Report;
using Infragistics.Documents.Reports.Report.Text;
using Infragistics.Documents.Reports.Report.Grid;
using Infragistics.Documents.Reports;
using System.Drawing.Drawing2D;
using Report = Infragistics.Documents.Reports.Report;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Subclasses must set element and parent before ApplyStyleSheet runs, because style resolution
    /// reads Parent and Stylesheet.
    /// </summary>
    internal abstract class ReportElement
    {
        /// <summary>
        /// Only stored here; ReportCaption's font-taking constructor sets it before styling.
        /// </summary>
        private Font _customFont;

        #region Protected
        protected object element;
        protected ReportElement parent;
        protected CssSelector cssSelector;
        private CssStyle style;
        private StyleSheet stylesheet;
        
        /// <summary>
        /// Used by the row, cell and caption wrappers, which set element and parent themselves and
        /// then call ApplyStyleSheet. The private stylesheet field stays null for them, so each
        /// overrides Stylesheet to reach the stylesheet through its parent chain.
        /// </summary>
        protected ReportElement()
        {
        }

        /// <summary>
        /// Used by ReportTable. Styling runs inside this constructor, before the derived
        /// constructor body, so an ApplyStyle override must not rely on fields that the derived
        /// constructor sets.
        /// </summary>
        public ReportElement(object pdfElement, ReportElement parent, StyleSheet stylesheet, string classes, string styles)
        {
            this.element = pdfElement;
            this.parent = parent;
            this.stylesheet = stylesheet;
            this.ApplyStyleSheet(classes, styles);
        }

        protected abstract void ApplyStyle(CssStyle style);

        /// <summary>
        /// Returns null when there is no stylesheet. Otherwise the selector receives the parent's
        /// inherited classes, then the given classes, then a class registered for the inline style
        /// text, and the stylesheet resolves the combined selector.
        /// </summary>
        protected virtual CssStyle ApplyStyleInheritance(string classes, string styles)
        {
            if (this.Stylesheet == null)
                return null;

            this.CssSelector.AddInheritedClasses(this.Parent);
            this.CssSelector.AddClasses(classes);
			if (styles != null)
				this.cssSelector.AddClasses(this.Stylesheet.InlineClasses.AddStyle(styles));

            return this.Stylesheet.GetStyleObject(this.CssSelector);
        }

        /// <summary>
        /// Stores the resolved style even when it is null. Only a non-null style receives the
        /// stylesheet's graphics cache and is passed to ApplyStyle.
        /// </summary>
        protected virtual void ApplyStyleSheet(string classes, string styles)
        {
            this.CssStyle = this.ApplyStyleInheritance(classes, styles);
            if (this.CssStyle != null)
            {
                this.CssStyle.GraphicsCache = this.Stylesheet.GraphicsCache;
                this.ApplyStyle(this.CssStyle);
            }
        }

        /// <summary>
        /// By default these property accessors throw ArgumentException. A wrapper overrides one
        /// only when its underlying object has that feature, so applying a style to an unsupported
        /// property raises the exception.
        /// </summary>
        public virtual Report.Background Background
        {
            get
            {
                throw new ArgumentException(SR.GetString("RE_BackgroundSupportException"));
            }

            set
            {
                throw new ArgumentException(SR.GetString("RE_BackgroundSupportException"));
            }

        }

        public virtual Report.Borders Borders
        {
            get
            {
                throw new ArgumentException(SR.GetString("RE_BordersSupportException"));
            }
            set
            {
                throw new ArgumentException(SR.GetString("RE_BordersSupportException"));
            }
        }

        /// <summary>
        /// Only ReportCaption overrides Height.
        /// </summary>
        public virtual Report.Height Height
        {
            get
            {
                throw new ArgumentException(SR.GetString("RE_HeightSupportException"));

            }
            set
            {
                throw new ArgumentException(SR.GetString("RE_HeightSupportException"));

            }
        }

        public virtual Report.Paddings Paddings
        {
            get
            {
                throw new ArgumentException(SR.GetString("RE_PaddingSupportException"));
            }
            set
            {
                throw new ArgumentException(SR.GetString("RE_PaddingSupportException"));

            }
        }

        /// <summary>
        /// Only ReportTable overrides Margins.
        /// </summary>
        public virtual Report.Margins Margins
        {
            get
            {
                throw new ArgumentException(SR.GetString("RE_MarginsSupportException"));

            }
            set
            {
                throw new ArgumentException(SR.GetString("RE_MarginsSupportException"));
            }
        }

        public virtual Report.Width Width
        {
            get
            {
                throw new ArgumentException(SR.GetString("RE_WidthSupportException"));
            }
            set
            {
                throw new ArgumentException(SR.GetString("RE_WidthSupportException"));
            }
        }

        /// <summary>
        /// Only ReportCaption overrides Style.
        /// </summary>
        public virtual Report.Text.Style Style
        {
            get
            {
                throw new ArgumentException(SR.GetString("RE_StyleSupportException"));
            }
            set
            {
                throw new ArgumentException(SR.GetString("RE_StyleSupportException"));
            }
        }


        public virtual Font CustomFont 
        {
            get { return this._customFont; }
            set { this._customFont = value; }
        }
        #endregion

        #region Public

        public object Element
        {
            get
            {
                return this.element;
            }
        }

        public ReportElement Parent
        {
            get
            {
                return this.parent;
            }
        }

        /// <summary>
        /// Created on first use. Overrides that add classes through the cssSelector field do so
        /// after this getter has already run in the same method, so the field is never null at that
        /// point.
        /// </summary>
        public CssSelector CssSelector
        {
            get
            {
                if (this.cssSelector == null)
                    this.cssSelector = new CssSelector();

                return this.cssSelector;
            }
        }

        public CssStyle CssStyle
        {
            get
            {
                return this.style;
            }
            set
            {
                this.style = value;
            }
        }

        /// <summary>
        /// The base version returns the stylesheet passed to the public constructor; wrappers
        /// created through the other constructor override it.
        /// </summary>
        public virtual StyleSheet Stylesheet
        {
            get
            {
                return this.stylesheet;
            }
        }
        #endregion
    }


    

    /// <summary>
    /// Wraps an IGrid. It records the columns added through it and the header columns passed in, so
    /// that cells can look up widths by position, and it numbers rows as they are added.
    /// </summary>
    internal class ReportTable : ReportElement
    {
        /// <summary>
        /// Index for the next row. The first row gets 0, and cells use that to keep top borders on
        /// row 0 only.
        /// </summary>
        private int rowCount;
        #region Private

        private List<IGridColumn> _columns;
        private List<IGridColumn> _headerColumns;
        private bool _autoSize;
        private bool _borderCollapse;

        #endregion

        #region Constructor

        /// <summary>
        /// The lists are created only after the base constructor has already applied styles.
        /// </summary>
        public ReportTable(IGrid element, ReportElement parent, StyleSheet styleSheet, string classes, string styles)
            : base(element, parent, styleSheet,classes, styles)
        {
            this._columns = new List<IGridColumn>();
            this._headerColumns = new List<IGridColumn>();
        }

        #endregion

        #region IGridColumn members
        /// <summary>
        /// Add a new column to the grid
        /// </summary>
        /// <returns>The newly added column</returns>
        public IGridColumn AddColumn()
        {
            IGridColumn col;
            // Columns are kept in the order added, so a column's position is the index that
            // GetColumn and the cells use.
            this._columns.Add(col = this.TableElement.AddColumn());
            return col;
        }

        /// <summary>
        /// Get a column by index
        /// </summary>
        /// <param name="index">index of the column</param>
        /// <returns>The column retrieved. Null, if an invalid index is given.</returns>
        public IGridColumn GetColumn(int index)
        {
            if (index < 0 || index >= this._columns.Count)
                return null;

            return this._columns[index];
        }

        /// <summary>
        /// Header columns come from the caller; none is created on the grid here.
        /// </summary>
        public void AddHeaderColumn(IGridColumn col)
        {
            this._headerColumns.Add(col);
        }

        /// <summary>
        /// Get a column by index
        /// </summary>
        /// <param name="index">index of the column</param>
        /// <returns>The column retrieved. Null, if an invalid index is given.</returns>
        public IGridColumn GetHeaderColumn(int index)
        {
            if (index < 0 || index >= this._headerColumns.Count)
                return null;

            return this._headerColumns[index];
        }

        /// <summary>
        /// Returns the number of columns in the grid
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return this._columns.Count;
            }
        }
        #endregion

        /// <summary>
        /// Add a new row to the grid
        /// </summary>
        /// <param name="bandClasses">Classes that need to be applied to the band element. This is used for hierarchical datagrids.</param>
        /// <param name="rowClasses">Classes that need to be applied to the row element</param>
        /// <param name="styles">inline styles</param>
        /// <param name="allowSplit">Whether the contents in the row needs to stay in the same page or is allowed to split in a page break</param>
        /// <returns>The <see cref="ReportElement"/> that represents the newly added row</returns>        
        public ReportElement AddRow(string bandClasses, string rowClasses, string styles, bool allowSplit)
        {
            // rowCount++ passes the current count and then increments it, so rows are numbered 0,
            // 1, 2 and so on in creation order.
            return new ReportRow(this.TableElement.AddRow(), this, this.rowCount++, bandClasses, rowClasses, styles, allowSplit);
        }

        /// <summary>
        /// Tables receive background, borders, padding, margins and width, but no alignment or
        /// font.
        /// </summary>
        protected override void ApplyStyle(CssStyle style)
        {
            style.ApplyBackground(this);
            style.ApplyBorders(this);
            style.ApplyPadding(this);
            style.ApplyMargins(this);
            style.ApplyWidth(this);
        }

        #region Public

        public override Infragistics.Documents.Reports.Report.Background Background
        {
            get
            {
                return this.TableElement.Background;
            }
            set
            {
                this.TableElement.Background = value;
            }
        }

        public override Report.Borders Borders
        {
            get
            {
                return this.TableElement.Borders;
            }
            set
            {
                this.TableElement.Borders = value;
            }
        }

        public override Report.Paddings Paddings
        {
            get
            {
                return this.TableElement.Paddings;
            }
            set
            {
                this.TableElement.Paddings = value;
            }
        }

        public override Report.Margins Margins
        {
            get
            {
                return this.TableElement.Margins;
            }
            set
            {
                this.TableElement.Margins = value;
            }
        }

        public override Report.Width Width
        {
            get
            {
                return this.TableElement.Width;
            }
            set
            {
                this.TableElement.Width = value;
            }
        }


        public IGrid TableElement
        {
            get
            {
                return (IGrid)this.Element;
            }
        }

        /// <summary>
        /// Read by captions inside this table's cells to decide how ApplyHeight sizes them.
        /// </summary>
        public bool AutoSize
        {
            get { return this._autoSize; }
            set { this._autoSize = value; }
        }

        /// <summary>
        /// When true, every cell drops its left border unless it is in column 0, and drops its top
        /// border unless it is in row 0. Each shared edge therefore keeps only one cell's border.
        /// </summary>
        public bool BorderCollapse
        {
            get { return this._borderCollapse; }
            set { this._borderCollapse = value; }
        }

        #endregion
    }

    /// <summary>
    /// Wraps an IGridRow. It resolves band classes, row classes and inline styles but applies
    /// nothing to the row object; its cells add BandClasses and RowClasses to their own selectors.
    /// </summary>
    internal class ReportRow : ReportElement
    {
        /// <summary>
        /// Index for the next cell. AddCell and AddHeaderCell share it, so mixing both calls in one
        /// row continues the same numbering.
        /// </summary>
        private int cellCount;
        #region Private

        private string _bandClasses;
        private string _rowClasses;
        private int _index;

        #endregion

        #region Constructor

        /// <summary>
        /// KeepSolid is the inverse of allowSplit: a row that may not split stays whole across a
        /// page break. Styling runs last because ApplyStyleInheritance reads the stored band and
        /// row classes.
        /// </summary>
        public ReportRow(IGridRow element, ReportTable parent, int index, 
            string bandStyleClasses, string rowStyleClasses, string styles, bool allowSplit)
        {
            this.element = (object)element;
            this.parent = (ReportElement)parent;
            this._bandClasses = bandStyleClasses;
            this._rowClasses = rowStyleClasses;
            this._index = index;
            element.KeepSolid = !allowSplit;
            ApplyStyleSheet(null, styles);
        }

        #endregion

        /// <summary>
        /// Unlike the base version, this does not add the table's inherited classes. When inline
        /// styles are given, their registered class is also appended to _rowClasses, so cells that
        /// add RowClasses inherit the row's inline style too. For example, row classes "r" become
        /// "r" followed by a space and the generated class name.
        /// </summary>
        protected override CssStyle ApplyStyleInheritance(string classes, string styles)
        {
            if (this.Stylesheet == null)
                return null;

            this.CssSelector.AddClasses(this._bandClasses);
            this.CssSelector.AddClasses(this._rowClasses);
			if (styles != null)
			{
				string inlineStyles = this.Stylesheet.InlineClasses.AddStyle(styles);
				this.cssSelector.AddClasses(inlineStyles);
				this._rowClasses = this._rowClasses + " " + inlineStyles;
			}
				

            return this.Stylesheet.GetStyleObject(this.CssSelector);            
        }

        #region Public
        /// <summary>
        /// Add a new cell to the row
        /// </summary>
        /// <param name="columnClasses">classes to be applied to the column to which the cell belongs. This is used for hierarchical datagrids.</param>
        /// <param name="cellClasses">classes that need to be applied to the cell element itself</param>
        /// <param name="defaultStyles">default styles that need to be applied to the cell element</param>
        /// <param name="inlineStyles">inline styles that need to be applied to the cell element</param>
        /// <returns>The <see cref="ReportElement"/> that represents the newly added cell</returns>
        public ReportCell AddCell(string columnClasses, string cellClasses, string defaultStyles, string inlineStyles)
        {
            // The cell index comes from cellCount, so the nth cell added, counting from 0, maps to
            // table column n for width lookups.
            return new ReportCell(this.RowElement.AddCell(), this, this.cellCount++, columnClasses, cellClasses, defaultStyles, inlineStyles);
		}

        /// <summary>
        /// The cell goes into the table's header rather than this row, but it still takes the row's
        /// next index and the row's classes.
        /// </summary>
        public ReportCell AddHeaderCell(string columnClasses, string cellClasses, string defaultStyles, string inlineStyles)
        {
            return new ReportCell(this.HeaderElement.AddCell(), this, this.cellCount++, columnClasses, cellClasses, defaultStyles, inlineStyles);
        }

        /// <summary>
        /// Left empty, so the row's styles reach the output only through the classes its cells add
        /// to their selectors.
        /// </summary>
        protected override void ApplyStyle(CssStyle style)
        {
            
        }
        #endregion
        #region Properties

        public string BandClasses
        {
            get { return _bandClasses; }
        }

        public string RowClasses
        {
            get { return _rowClasses; }
        }

        public IGridRow RowElement
        {
            get
            {
                return (IGridRow)this.Element;
            }
        }

        public IGridHeader HeaderElement
        {
            get
            {
                return this.Table.TableElement.Header;
            }
        }

        public ReportTable Table
        {
            get
            {
                return (ReportTable)this.Parent;
            }
        }

        /// <summary>
        /// Rows have no stylesheet of their own, so this returns the owning table's stylesheet.
        /// </summary>
        public override StyleSheet Stylesheet
        {
            get
            {
                return this.Table.Stylesheet;
            }
        }

        #endregion

        public int Index
        {
            get { return _index; }
        }
    }

    /// <summary>
    /// Wraps an IGridCell. Its style is built from default style text, band, column, row and cell
    /// classes, and inline styles, plus border overrides when the table collapses borders. Its
    /// Width maps onto the table column with the same index.
    /// </summary>
    internal class ReportCell : ReportElement
    {
        /// <summary>
        /// Style text given at creation; it is registered as a class ahead of every other class.
        /// </summary>
        private string defaultStyles;

        #region Private

        private string _columnClasses;
        private string _cellClasses;

        private int _index;
        #endregion

        #region Constructor
        /// <summary>
        /// The fields are set before ApplyStyleSheet because ApplyStyleInheritance reads them. The
        /// classes argument is null because the stored fields are used instead.
        /// </summary>
        public ReportCell(IGridCell element, ReportRow parent, int index,
            string columnClasses, string cellClasses, string defaultStyles, string inlineStyles)
        {
            this.element = (object)element;
            this.parent = (ReportElement)parent;
            this._cellClasses = cellClasses;
            this._columnClasses = columnClasses;
            this._index = index;
            this.defaultStyles = defaultStyles;

            ApplyStyleSheet(null, inlineStyles);
        }
        #endregion
        #region Private

        /// <summary>
        /// Returns the table column at this cell's index, or null when the table has fewer added
        /// columns than that.
        /// </summary>
        private IGridColumn Column
        {
            get
            {
                return this.Row.Table.GetColumn(this._index);
            }
        }

        private IGridColumn HeaderColumn
        {
            get
            {
                return this.Row.Table.GetHeaderColumn(this._index);
            }
        }
        #endregion

        /// <summary>
        /// Classes are added in this order: default style text, band, column, row and cell classes,
        /// and then one class for the inline styles plus any border overrides. For example, with
        /// BorderCollapse on, the cell at index 2 in row 0 gets border-left-style none but keeps
        /// its top border. The cell at index 0 in row 3 keeps its left border and loses its top
        /// border.
        /// </summary>
        protected override CssStyle ApplyStyleInheritance(string classes, string inlineStyles)
        {
            if (this.Stylesheet == null)
                return null;

            // from style="" property.
            if (!String.IsNullOrEmpty(this.defaultStyles))
                this.CssSelector.AddClasses(this.Stylesheet.InlineClasses.AddStyle(this.defaultStyles.ToString()));

            this.CssSelector.AddClasses(this.Row.BandClasses);
            this.CssSelector.AddClasses(this.ColumnClasses);
            this.CssSelector.AddClasses(this.Row.RowClasses);
            this.CssSelector.AddClasses(this.CellClasses);

            // from inlineStyles
            StyleBuilder builder = new StyleBuilder();
            builder.AddStyle(inlineStyles);
            
            // cssstylecollection always overrides all the styles when it parses the style string 
            // so we need to parse individual styles and add it to the collection
            if (this.Row.Table.BorderCollapse)
            {
                if (this.Index != 0)
                    builder.AddStyle("border-left-style", "none");
                if (this.Row.Index != 0)
                    builder.AddStyle("border-top-style", "none");
            }

            // The builder's text is passed to AddStyle even when there are no inline styles and no
            // overrides.
            this.CssSelector.AddClasses(this.Stylesheet.InlineClasses.AddStyle(builder.ToString()));
            
            return this.Stylesheet.GetStyleObject(this.CssSelector);
        }

        /// <summary>
        /// Cells receive alignment, unlike tables, but no margins.
        /// </summary>
        protected override void ApplyStyle(CssStyle style)
        {
            style.ApplyBackground(this);
            style.ApplyBorders(this);
            style.ApplyPadding(this);
            style.ApplyAlignment(this);
            style.ApplyWidth(this);
        }

        /// <summary>
        /// Creates a new text element in this cell and wraps it. This overload stores the custom
        /// font on the caption before the caption is styled.
        /// </summary>
        public ReportCaption AddText(string text, string url, Font customFont)
        {
            IText element = this.CellElement.AddText();
            return new ReportCaption(text, url, element, this, customFont);
        }

        public ReportCaption AddText(string text, string url)
        {
            IText element = this.CellElement.AddText();
            return new ReportCaption(text, url, element, this);
        }

        /// <summary>
        /// A nested table takes this cell as parent and the stylesheet reached through the row and
        /// table, so it inherits this cell's classes.
        /// </summary>
        public ReportTable AddTable(string classes, string styles)
        {
            return new ReportTable(this.CellElement.AddGrid(), this, this.Stylesheet, classes, styles);
        }

        public override Report.Background Background
        {
            get
            {
                return this.CellElement.Background;
            }
            set
            {
                this.CellElement.Background = value;
            }

        }

        public override Report.Borders Borders
        {
            get
            {
                return this.CellElement.Borders;
            }
            set
            {
                this.CellElement.Borders = value;
            }
        }

        public override Report.Paddings Paddings
        {
            get
            {
                return this.CellElement.Paddings;
            }
            set
            {
                this.CellElement.Paddings = value;
            }
        }

        public Report.ContentAlignment Alignment
        {
            get
            {
                return this.CellElement.Alignment;
            }
            set
            {
                this.CellElement.Alignment = value;
            }
        }

        /// <summary>
        /// A cell's width is its column's width. The getter reads the table column at this index,
        /// or returns null when there is none. The setter writes the same value to that column and
        /// to the header column at the same index, each only if it exists. Setting the width on any
        /// cell therefore changes the whole column, and the last assignment wins.
        /// </summary>
        public override Report.Width Width
        {
            get
            {
                if (this.Column != null) return this.Column.Width;
                return null;
            }
            set
            {
                if (this.Column != null) this.Column.Width = value;
                if (this.HeaderColumn != null) this.HeaderColumn.Width = value;
            }
        }

        public int ColSpan
        {
            get
            {
                return this.CellElement.ColSpan;
            }
            set
            {
                this.CellElement.ColSpan = value;
            }
        }

        public int RowSpan
        {
            get
            {
                return this.CellElement.RowSpan;
            }
            set
            {
                this.CellElement.RowSpan = value;
            }
        }

        public string ColumnClasses
        {
            get { return _columnClasses; }
        }

        public string CellClasses
        {
            get { return _cellClasses; }
        }

        public IGridCell CellElement
        {
            get
            {
                return (IGridCell)this.Element;
            }
        }

        public ReportRow Row
        {
            get
            {
                return (ReportRow)this.Parent;
            }
        }

        /// <summary>
        /// Reached through the row's table, so every cell in a table shares the table's stylesheet.
        /// </summary>
        public override StyleSheet Stylesheet
        {
            get
            {
                return this.Row.Table.Stylesheet;
            }
        }

        public int Index
        {
            get { return _index; }
        }


    }

    /// <summary>
    /// Wraps an IText that holds one piece of text, optionally as a hyperlink. It takes its
    /// stylesheet from its parent, and inside a styled cell it sizes itself from the cell's width.
    /// </summary>
    internal class ReportCaption : ReportElement
    {
        private string _text;

        #region Constructor
        /// <summary>
        /// Content is added before styling, using the text element's current style. An empty or
        /// null url adds plain text; any other url makes the text a hyperlink.
        /// </summary>
        public ReportCaption(string text, string url, IText element, ReportElement parent)
        {
            this.element = (object)element;
            this.parent = parent;
            this._text = text;
			if (String.IsNullOrEmpty(url))
				this.TextElement.AddContent(text, element.Style);
			else
				this.TextElement.AddContent(text, element.Style, new Infragistics.Documents.Reports.Report.Text.Hyperlink(url));

            this.ApplyStyleSheet(null, null );
        }

        /// <summary>
        /// Same as the other constructor, except that CustomFont is set before ApplyStyleSheet
        /// runs.
        /// </summary>
        public ReportCaption(string text, string url, IText element, ReportElement parent, Font customFont)
        {
            this.element = (object)element;
            this.parent = parent;
            this._text = text;
            this.CustomFont = customFont;
            if (String.IsNullOrEmpty(url))
                this.TextElement.AddContent(text, element.Style);
            else
                this.TextElement.AddContent(text, element.Style, new Infragistics.Documents.Reports.Report.Text.Hyperlink(url));

            this.ApplyStyleSheet(null, null );
        }
        #endregion

        #region Public
        public override StyleSheet Stylesheet
        {
            get
            {
                return this.Parent.Stylesheet;
            }
        }

        /// <summary>
        /// Adds the parent's inherited classes. When the parent is a ReportCell with a style that
        /// has a width, the caption also gets a matching width rule: a pixel width of 120 becomes
        /// 120px, and any other unit becomes 100%. Both constructors pass null styles, so that
        /// width rule, if present, is the caption's only inline style.
        /// </summary>
        protected override CssStyle ApplyStyleInheritance(string classes, string styles)
        {
            if (this.Stylesheet == null)
                return null;

            this.CssSelector.AddInheritedClasses(this.Parent);
            if (this.Parent is ReportCell && this.parent.CssStyle != null)
            {
                // add some class
                StyleBuilder builder = new StyleBuilder();

                if (!this.Parent.CssStyle.Width.IsEmpty)
                {
                    if (this.Parent.CssStyle.Width.Type == System.Web.UI.WebControls.UnitType.Pixel)
                    {
                        double value = System.Convert.ToDouble(this.parent.CssStyle.Width.Value);
                        builder.AddStyle("width", value.ToString() + "px");
                    }
                    else
                        builder.AddStyle("width", "100%");
                }
                if (builder.HasStyles)
                    styles = styles + " " + builder.ToString();
            }

            this.cssSelector.AddClasses(this.Stylesheet.InlineClasses.AddStyle(styles));
            return this.Stylesheet.GetStyleObject(this.CssSelector);
        }

        /// <summary>
        /// ApplyHeight receives the enclosing table's AutoSize for a caption in a styled cell, and
        /// true in every other case.
        /// </summary>
        protected override void ApplyStyle(CssStyle style)
        {
            style.ApplyFont(this);
            style.ApplyAlignment(this);
            style.ApplyWidth(this);
            // if the cell has height, default to spaning container otherwise treat the caption as single line of text and adjust its height
            
            if (this.Parent is ReportCell && this.parent.CssStyle != null)
                style.ApplyHeight(this, ((ReportCell)this.Parent).Row.Table.AutoSize);
            else
                style.ApplyHeight(this, true);
        }
        #endregion
        #region Properties
        public override Report.Width Width
        {
            get
            {
                return this.TextElement.Width;
            }
            set
            {
                this.TextElement.Width = value;
            }
        }

        public override Report.Borders Borders
        {
            get
            {
                return this.TextElement.Borders;
            }
            set
            {
                this.TextElement.Borders = value;
            }
        }

        public override Report.Height Height
        {
            get
            {
                return this.TextElement.Height;
            }
            set
            {
                this.TextElement.Height = value;
            }
        }

        public override Report.Text.Style Style
        {
            get
            {
                return this.TextElement.Style;
            }
            set
            {
                this.TextElement.Style = value;
            }
        }

        public Report.TextAlignment Alignment
        {
            get
            {
                return this.TextElement.Alignment;
            }
            set
            {
                this.TextElement.Alignment = value;
            }
        }

        /// <summary>
        /// Returns the original string passed to the constructor, kept separately from the content
        /// added to TextElement.
        /// </summary>
        public string Text
        {
            get
            {
                return this._text;
            }
        }

        public IText TextElement 
        {
            get
            {
                return (IText)this.Element;
            }
        }
        #endregion
    }
}
