using System;
using System.Text;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Web.UI.GridControls;
using System.Web.UI;
using System.Web;
using Infragistics.Web.UI;


namespace Infragistics.Documents.Reports
{
    /// <summary>
    /// This class is a wrapper for the whole Infragistics.Documents.Reports.Report framework. 
    /// The purpose of this framework is to provide one object, which can be used to create open document format files (excel, word, pdf) 
    /// In this way exporters can now have a common implementation of StartGrid, StartRowBand, StartGroupByRow and other methods,
    /// instead of using the native providers directly in each exporter.
    /// </summary>
    internal class ReportWrapper
    {
        
        /// <summary>
        /// Used to hold the current ReportElement created by the user.
        /// </summary>
        internal ReportElement currentElement = null;

        /// <summary>
        /// Target for top-level tables; AddTable calls AddGrid on it whenever no element is open.
        /// </summary>
        private Infragistics.Documents.Reports.Report.Section.ISection section;
        private StyleSheet styleSheet;
        private Infragistics.Web.UI.GridControls.WebDocumentExporter exporter;
        private bool autoSize;
    
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="section"></param>
        /// <param name="styleSheet"></param>
        /// <param name="exporter"></param>
        public ReportWrapper(Infragistics.Documents.Reports.Report.Section.ISection section, StyleSheet styleSheet, Infragistics.Web.UI.GridControls.WebDocumentExporter exporter)
        {
            currentElement = null;
            this.section = section;
            this.styleSheet = styleSheet;
            this.exporter = exporter;
        }

        /// <summary>
        /// This method adds a table to the report and returns it as a ReportTable object.
        /// A table can be added to the section or to a ReportElement.
        /// </summary>
        /// <param name="classes">The strings value that represents the classes for the Grid.</param>
        /// <param name="styles">The strings value that represents the style for the Grid.</param>
        /// <param name="borderCollapse">The bool value that indicates whether the border width and collapse will be set for the table.</param>
        /// <returns></returns>
        public ReportTable AddTable(string classes, string styles, bool borderCollapse)
        {
            // With nothing open, a new grid starts on the section and becomes the root table. Its
            // parent is passed as null, so ending it returns the wrapper to this state.
            if (this.currentElement == null)
            {
                this.currentElement = new ReportTable(section.AddGrid(), null, this.styleSheet, classes, styles);
            }
            else
            {
                // A table nests only inside a cell. If the current element is a row or a table, it
                // stays current and the cast below fails for a row.
                if (this.currentElement is ReportCell)
                {
                    this.currentElement = ((ReportCell)this.currentElement).AddTable(classes, styles);
                }
            }

            // The result is always a ReportTable here, so the current element must be a table
            // after the branches above.
            ReportTable table = (ReportTable)this.currentElement;
            // AutoSize is copied at creation, so changing the wrapper's AutoSize later does not
            // affect tables already added.
            table.AutoSize = this.AutoSize;
            table.BorderCollapse = borderCollapse;
            return table;
        }

        /// <summary>
        /// This method takes the text to be added to the header as a parameter and adds a row containing it to the table.
        /// </summary>
        /// <param name="text">The string value for the text to be added to the row.</param>
        /// <param name="classes">The strings value that represents the classes that will be used for the row.</param>
        /// <param name="style">The strings value that represents the style that will be used for the row.</param>
        /// <returns></returns>
        public ReportRow AddGroupByRow(string text, string classes, string style)
        {
            // The caller must have a table open. On return the table is current again, so group
            // rows can be added one after another.
            if (this.currentElement is ReportTable)
            {
                //add row, cell and the text as content to the cell.
                ReportRow row = AddRow(classes, null, style, false);
                AddCell();
                AddText(text);
                // The first call closes the cell and the second closes the row, which leaves the
                // table current. Dropping either one leaves later rows nested in the wrong
                // element.
                EndCurrentElement();
                EndCurrentElement();
                return row;
            }
            else
            {
                throw new Exception(SR.GetString("RW_AddCellToRowException"));
            }
        }

        /// <summary>
        /// This method adds the group by area cell.
        /// </summary>
        /// <param name="classes">The strings value that represents the classes that will be used for the row.</param>
        /// <param name="indentation">The integer value that indicates what is the indentation of the group by area.</param>
        /// <returns></returns>
        public ReportCell AddGroupByArea(string classes, int indentation)
        {
            // This leaves a row and a cell open with the cell current. The caller must call
            // EndCurrentElement twice to return to the table.
            if (this.currentElement is ReportTable)
            {
                // The row's current element is set by AddRow, and the cell below is attached to
                // it.
                this.AddRow(classes, null, null, true);

                // These inline styles drop the grid's background image and borders, so the area
                // renders as a plain indented cell.
                StyleBuilder styles = new StyleBuilder();
                styles.AddStyle("background-image", "none");
                styles.AddStyle("border-width", "0px");

                // Zero or negative indentation becomes 0px, so a negative padding is never
                // emitted; for example, 20 becomes "padding-left:20px".
                if(indentation > 0)
                {
                    styles.AddStyle("padding-left", indentation + "px");                
                }
                else
                {
                    styles.AddStyle("padding-left", "0px");
                }
                this.currentElement = this.AddCell(null, null, null, styles.ToString());
                return (ReportCell)this.currentElement;
            }
            else
            {
                throw new Exception(SR.GetString("RW_AddGroupByAreaException"));
            }
        }

        /// <summary>
        /// This method adds a row (as a ReportRow object) to the current table.
        /// </summary>
        /// <returns>a ReportRow object</returns>
        public ReportRow AddRow()
        {
            // The parameterless overload adds a row that may be split.
            return AddRow(null, null, null, true);
        }

        /// <summary>
        /// This method adds a row to the current table.
        /// </summary>
        /// <param name="bandClasses">The classes of the band the row belongs to.</param>
        /// <param name="rowClasses">The classes of the row.</param>
        /// <param name="styles">The inline styles of the row.</param>
        /// <param name="allowSplit">Whether the row may be split.</param>
        /// <returns></returns>
        public ReportRow AddRow(string bandClasses, string rowClasses, string styles, bool allowSplit)
        {
            if (this.currentElement is ReportTable)
            {
                // The new row becomes current, so the following AddCell calls attach to it.
                // EndCurrentElement goes back to the table.
                this.currentElement = ((ReportTable)this.currentElement).AddRow(bandClasses, rowClasses, styles, allowSplit);
                return (ReportRow)this.currentElement;
            }
            else
            {
                throw new Exception(SR.GetString("RW_AddRowException"));
            }
        }

        /// <summary>
        /// This method adds a cell to a row which is the current object.
        /// </summary>
        /// <returns>A ReportCell object</returns>
        public ReportCell AddCell()
        {
            // A plain cell takes its styling only from the row and table, because no classes or
            // styles are passed.
            return AddCell(null, null, null, null);
        }

        /// <summary>
        /// This method adds a cell to a row.
        /// </summary>
        /// <returns></returns>
        public ReportCell AddCell(string columnClasses, string cellClasses, string defaultStyles, string inlineStyles)
        {
            // Cells are only added to the current row, and the new cell becomes current so that
            // AddText can fill it.
            if (this.currentElement is ReportRow)
            {
                ReportCell cell = ((ReportRow)this.currentElement).AddCell(columnClasses, cellClasses, defaultStyles, inlineStyles);
                this.currentElement = cell;
                return cell;
            }
            else
            {
                throw new Exception(SR.GetString("RW_AddCellToRowException"));
            }
        }

        /// <summary>
        /// This method adds a header cell to a row.
        /// </summary>
        /// <returns></returns>
        public ReportCell AddHeaderCell(string columnClasses, string cellClasses, string defaultStyles, string inlineStyles)
        {
            // This matches AddCell but builds a header cell, and it also leaves the new cell
            // current.
            if (this.currentElement is ReportRow)
            {
                ReportCell cell = ((ReportRow)this.currentElement).AddHeaderCell(columnClasses, cellClasses, defaultStyles, inlineStyles);
                this.currentElement = cell;
                return cell;
            }
            else
            {
                throw new Exception(SR.GetString("RW_AddCellToRowException"));
            }
        }

        /// <summary>
        /// Shortcut to the AddText(string text) method. Automatically calls the value.ToString().
        /// </summary>
        /// <param name="value">The string representation of this value will be used as text.</param>
        public void AddText(object value)
        {
            // A null value is ignored here rather than reaching the cell-type check, so a null
            // never throws even when no cell is open.
            if (value != null)
            {
                this.AddText(value.ToString());
            }
        }

        /// <summary>
        /// A shortcut to the long version of AddText without a url.
        /// </summary>
        /// <param name="text">The text to be added to the cell.</param>
        public void AddText(string text)
        {
            AddText(text, null);
        }

        /// <summary>
        /// Shortcut to the AddText(string text, string url) method. Automatically calls the value.ToString().
        /// </summary>
        /// <param name="value"></param>
        /// <param name="url"></param>
        public void AddText(object value, string url)
        {
            // A null value is ignored without checking the current element, as in the
            // single-argument overload.
            if (value != null)
            {
                this.AddText(value.ToString(), url);
            }
        }

        /// <summary>
        /// This method adds the text to the current cell in the report, using the exporter's custom font.
        /// Empty text is not added. The cell is defined as a current element (currentElement field) in the AddCell method.
        /// </summary>
        /// <param name="text">The text to be added to the cell.</param>
        /// <param name="url">The url the text links to.</param>
        public void AddText(string text, string url)
        {
            // The cell check runs before the empty-text check, so an empty string still throws
            // when no cell is open.
            if (this.currentElement is ReportCell)
            {   
                // Null or empty text adds nothing, which leaves the cell without text content.
                if (!string.IsNullOrEmpty(text))
                {
                    ((ReportCell)this.currentElement).AddText(text, url, exporter.CustomFont);
                }
            }
            else
            {
                throw new Exception(SR.GetString("RW_AddOnlyContentToCell"));
            }
        }

        /// <summary>
        /// This method sets the parent element as a current element. This means that whenever an element is added
        /// it will be added to the parent element. This method must be called when all the elements are added to a report element.
        /// </summary>
        public void EndCurrentElement()
        {
            // At the root table the parent is null, so one more call clears the state and the next
            // AddTable starts a new grid.
            if (this.currentElement != null)
            {
                this.currentElement = this.currentElement.Parent;
            }

        }

        /// <summary>
        /// This property gets or sets whether or not the ReportRows autosizes.
        /// </summary>
        public  bool AutoSize
	    {
		    get
		    {
                return this.autoSize;
		    }
		    set
		    {
                this.autoSize = value;   
		    }
	    }

        /// <summary>
        /// This property returns the StyleSheet object.
        /// </summary>
        public StyleSheet StyleSheet
        {
            get
            {
                return this.styleSheet;
            }
        }	

    }
}
