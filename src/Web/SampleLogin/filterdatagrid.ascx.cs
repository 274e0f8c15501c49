/*
 * Builds a popup query filter: the hosting page passes a base SELECT statement to Show, the
 * control parses its columns, and the user adds criteria rows that each hold a column, an
 * operator, a value and And/Or. The chosen conditions are appended to the query as a WHERE clause,
 * the query is run, and the result is listed in a grid. Criteria rows are created in code, so on
 * every postback Page_Load rebuilds them from the row indexes kept in ViewState, and AddRow
 * re-creates each row's value input from the column and operator stored for that index. Clicking a
 * result row raises RowSelected with that row, after which the control resets itself and closes
 * the popup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LWOPSWeb.WebTop {

    public partial class FilterDataGrid : System.Web.UI.UserControl {

        /// <summary>
        /// Signature of RowSelected handlers; the arguments carry the GridView row the user
        /// clicked.
        /// </summary>
        public delegate void FilterGridRowEventHandler(object sender, FilterGridRowEventArgs e);

        /// <summary>
        /// Raised through OnRowSelected from DataGrid_SelectedIndexChanged, once per row click and
        /// before the control resets.
        /// </summary>
        public event FilterGridRowEventHandler RowSelected;

        /// <summary>
        /// Scratch reference used while adding or deleting rows. The handlers read RowIndexList
        /// into it, change it and store it back in ViewState, because the getter returns a new
        /// unsaved list when none is stored yet.
        /// </summary>
        private List<int> rowIndexList;

        /// <summary>
        /// Base SELECT statement given to Show, kept in ViewState so it survives postbacks. An
        /// empty string means the popup is not in use: Page_Load only reopens it, and
        /// AddDefaultCriteria only adds a row, while this is non-empty.
        /// </summary>
        public string SqlQuery {
            get {
                if (ViewState["SqlQuery"] == null) {
                    return "";
                }
                return (string)ViewState["SqlQuery"];
            }
            set {
                ViewState["SqlQuery"] = value;
            }
        }

        /// <summary>
        /// Columns parsed from SqlQuery by AddDefaultCriteria. They feed the column drop-downs and
        /// are searched by column name, compared in upper case, whenever a row's value input or
        /// condition is built. The list is null until a parse has run, so any code that reads it
        /// needs a parsed query first.
        /// </summary>
        public List<Column> ColumnList {
            get {
                return (List<Column>)ViewState["columnList"];
            }
            set {
                ViewState["columnList"] = value;
            }
        }

        /// <summary>
        /// Next index to hand out to a new criteria row, starting at 0. It only grows, so a deleted
        /// row's index is never reused and control IDs such as row2 or columnDropDown2 stay unique.
        /// </summary>
        private int RowIndex {
            get {
                if (ViewState["RowIndex"] == null) {
                    return 0;
                }
                return (int)ViewState["RowIndex"];
            }
            set {
                ViewState["RowIndex"] = value;
            }
        }

        /// <summary>
        /// Indexes of the rows currently in FilterTable, in the order the rows were added.
        /// Page_Load re-creates rows from this list on each postback, and BuildSelectQuery pairs
        /// its entries with FilterTable.Rows by position. When nothing is stored, the getter
        /// returns a fresh list that is not saved, so callers must write the changed list back to
        /// ViewState.
        /// </summary>
        private List<int> RowIndexList {
            get {
                if (ViewState["RowIndexList"] == null) {
                    return new List<int>();
                }
                return (List<int>)ViewState["RowIndexList"];
            }
            set {
                ViewState["RowIndexList"] = value;
            }
        }

        /// <summary>
        /// Parses SqlQuery into ColumnList for the database named in the session's authentication
        /// object. When at least one column comes back, it adds one empty criteria row with the
        /// next index. Nothing happens if SqlQuery is empty or the session has no authentication
        /// object, and exceptions are passed on to the caller.
        /// </summary>
        private void AddDefaultCriteria() {
            try {
                if (SqlQuery != "") {
                    QueryParser parser = new QueryParser(SqlQuery);
                    LWPlatform.WebAuthentication authentication = (LWPlatform.WebAuthentication)Session["authenticateObject"];
                    if (authentication != null) {
                        ColumnList = parser.Parse(authentication.DatabaseName, authentication.DatabaseType);
                        // With no parsed columns no row is added, since its column list would hold
                        // only the placeholder.
                        if (ColumnList.Count > 0) {
                            AddRow(RowIndex);
                            // Record the new row's index before bumping the counter. For example,
                            // with RowIndex 0 the row gets ID row0, the list becomes [0] and
                            // RowIndex becomes 1.
                            rowIndexList = RowIndexList;
                            rowIndexList.Add(RowIndex);
                            ViewState["RowIndexList"] = rowIndexList;
                            RowIndex += 1;
                        }
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Builds one criteria row with ID row{index} and five cells in fixed order: delete button,
        /// column list, operator list, value input, And/Or list. The value input sits in cell 3,
        /// which the Render methods address directly, so the cell order must not change. The row is
        /// added to FilterTable only after its value input has been restored.
        /// </summary>
        private void AddRow(int index) {
            try {
                TableRow row = new TableRow();
                row.ID = "row" + index;
                AddCell("deleteImage", row, index);
                AddCell("column", row, index);
                AddCell("operator", row, index);
                AddCell("value", row, index);
                AddCell("logicalOperator", row, index);

                // On a postback the row is rebuilt from scratch. The value input that matches the
                // column and operator chosen earlier is therefore re-created from the per-index
                // ViewState keys written by the drop-down handlers; without this, the previously
                // chosen input kind would be lost.
                if (ViewState["SelectedText" + index] != null && ViewState["SelectedValue" + index] != null) {
                    string selectedText = ViewState["SelectedText" + index].ToString();
                    string selectedValue = ViewState["SelectedValue" + index].ToString();
                    if (selectedText != "--Select Column--") {
                        // Columns are matched by ColumnName with both sides upper-cased. No match
                        // leaves the row with only its default value drop-down.
                        Column column = ColumnList.Find(c => selectedValue.ToUpper().Equals(c.ColumnName.ToUpper()));
                        if (column != null) {
                            // If no operator has been stored yet, the input for the column alone
                            // is rendered, which for string columns is the value drop-down. If the
                            // operator placeholder is stored, no type-specific input is added.
                            if (ViewState["SelectedOprText" + index] != null && ViewState["SelectedOprValue" + index] != null) {
                                string operatorText = ViewState["SelectedOprText" + index].ToString();
                                string operatorValue = ViewState["SelectedOprValue" + index].ToString();
                                if (operatorText != "--Select Operator--") {
                                    Operator opr = new Operator(operatorValue, operatorText);
                                    RenderValueControl(index, column, row, opr);
                                }
                            } else {
                                RenderValueControl(index, column, row, null);
                            }
                        }
                    }
                }
                FilterTable.Rows.Add(row);
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Adds one cell of the given kind to row. Control IDs end with the row index so handlers
        /// can recover the index from the ID. An unknown cellType adds an empty cell.
        /// </summary>
        private void AddCell(string cellType, TableRow row, int index) {
            try {
                TableCell cell = new TableCell();
                switch (cellType) {
                    case "deleteImage":
                        ImageButton deleteButton = new ImageButton();
                        deleteButton.ID = "deleteRowButton" + index;
                        // The handler is attached on every rebuild, because dynamically created
                        // controls only raise events when they are re-created with the same ID on
                        // the postback.
                        deleteButton.Click += new ImageClickEventHandler(DeleteRowButton_Click);
                        deleteButton.AlternateText = "Delete";
                        deleteButton.ImageUrl = "../Images/Btn_Delete_Cross.gif";
                        deleteButton.CssClass = "Pointer";
                        cell.HorizontalAlign = HorizontalAlign.Left;
                        cell.Controls.Add(deleteButton);
                        break;
                    case "column":
                        DropDownList columnDropDown = new DropDownList();
                        columnDropDown.ID = "columnDropDown" + index;
                        columnDropDown.AutoPostBack = true;
                        // Items show each column's Alias and post its ColumnName, which is the
                        // text later written into the WHERE clause.
                        columnDropDown.DataSource = ColumnList;
                        columnDropDown.DataTextField = "Alias";
                        columnDropDown.DataValueField = "ColumnName";
                        columnDropDown.DataBind();
                        // The placeholder is inserted after DataBind, because binding replaces the
                        // list's items. It takes index 0, so a new row starts with no column
                        // chosen.
                        columnDropDown.Items.Insert(0, "--Select Column--");
                        columnDropDown.SelectedIndexChanged += new EventHandler(ColumnDropDown_SelectedIndexChanged);
                        columnDropDown.Width = Unit.Pixel(150);
                        cell.HorizontalAlign = HorizontalAlign.Left;
                        cell.Controls.Add(columnDropDown);
                        break;
                    case "operator":
                        DropDownList operatorDropDown = new DropDownList();
                        operatorDropDown.ID = "operatorDropDown" + index;
                        operatorDropDown.AutoPostBack = true;
                        // Starts with only its placeholder; ColumnDropDown_SelectedIndexChanged
                        // fills it with the chosen column's operators.
                        operatorDropDown.DataSource = null;
                        operatorDropDown.DataBind();
                        operatorDropDown.Items.Insert(0, "--Select Operator--");
                        operatorDropDown.SelectedIndexChanged += new EventHandler(OperatorDropDown_SelectedIndexChanged);
                        operatorDropDown.Width = Unit.Pixel(165);
                        cell.HorizontalAlign = HorizontalAlign.Left;
                        cell.Controls.Add(operatorDropDown);
                        break;
                    case "value":
                        DropDownList valueDropDown = new DropDownList();
                        valueDropDown.ID = "valueDropDown" + index;
                        valueDropDown.DataSource = null;
                        valueDropDown.DataBind();
                        // Default value input. The Render methods hide it when another input kind
                        // fits the column.
                        valueDropDown.Items.Insert(0, "--Select Value--");
                        valueDropDown.Width = Unit.Pixel(470);
                        cell.HorizontalAlign = HorizontalAlign.Left;
                        cell.Controls.Add(valueDropDown);
                        break;
                    case "logicalOperator":
                        DropDownList logicalOperatorDropDown = new DropDownList();
                        logicalOperatorDropDown.ID = "logicalOperatorDropDown" + index;
                        // The values AND and OR are appended after each condition, and
                        // BuildSelectQuery strips the one left after the last condition.
                        logicalOperatorDropDown.Items.Add(new ListItem("And", "AND"));
                        logicalOperatorDropDown.Items.Add(new ListItem("Or", "OR"));
                        logicalOperatorDropDown.Width = Unit.Pixel(50);
                        cell.HorizontalAlign = HorizontalAlign.Right;
                        cell.Controls.Add(logicalOperatorDropDown);
                        break;
                }
                row.Cells.Add(cell);
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Shows a read-only text box with a calendar popup for date columns. Each control in the
        /// value cell is looked up by ID first and created only when missing, so calling this again
        /// for the same row reuses the existing controls. The row's other value inputs are then
        /// hidden, so only one is visible.
        /// </summary>
        private static void RenderDateValueControl(int rowIndex, TableRow row) {
            try {
                // Cell 3 is the value cell laid out by AddRow.
                TextBox dateTextBox = (TextBox)row.Cells[3].FindControl("dateTextBox" + rowIndex);
                if (dateTextBox == null) {
                    dateTextBox = new TextBox();
                    dateTextBox.ID = "dateTextBox" + rowIndex;
                    row.Cells[3].Controls.Add(dateTextBox);
                }
                ImageButton calendarButton = (ImageButton)row.Cells[3].FindControl("btnCalender" + rowIndex);
                if (calendarButton == null) {
                    calendarButton = new ImageButton();
                    calendarButton.Height = dateTextBox.Height;
                    calendarButton.ID = "btnCalender" + rowIndex;
                    calendarButton.ImageUrl = "../Images/Calendar.gif";
                    calendarButton.CssClass = "Pointer";
                    row.Cells[3].Controls.Add(calendarButton);
                }
                // The extender binds the calendar to the text box, opens it from the button, and
                // writes the picked date into the text box.
                AjaxControlToolkit.CalendarExtender calendarExtender = (AjaxControlToolkit.CalendarExtender)row.Cells[3].FindControl("calExtender" + rowIndex);
                if (calendarExtender == null) {
                    calendarExtender = new AjaxControlToolkit.CalendarExtender();
                    calendarExtender.ID = "calExtender" + rowIndex;
                    calendarExtender.TargetControlID = dateTextBox.ID;
                    calendarExtender.PopupButtonID = calendarButton.ID;
                    calendarExtender.PopupPosition = AjaxControlToolkit.CalendarPosition.BottomRight;
                    calendarExtender.CssClass = "ajax__calendar";
                    row.Cells[3].Controls.Add(calendarExtender);
                }
                // Read-only in the browser, so the date can only be filled from the calendar
                // popup.
                dateTextBox.Attributes["readonly"] = "readonly";
                dateTextBox.Visible = true;
                calendarButton.Visible = true;

                DropDownList valueDropDown = (DropDownList)row.FindControl("valueDropDown" + rowIndex);
                if (valueDropDown != null) {
                    valueDropDown.Visible = false;
                }
                DropDownList boolDropDown = (DropDownList)row.Cells[3].FindControl("boolDropDown" + rowIndex);
                if (boolDropDown != null) {
                    boolDropDown.Visible = false;
                }
                TextBox textControl = (TextBox)row.Cells[3].FindControl("textControl" + rowIndex);
                if (textControl != null) {
                    textControl.Visible = false;
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Shows a True/False drop-down for Boolean columns, created once per row and reused, and
        /// hides the row's other value inputs.
        /// </summary>
        private static void RenderBoolValueControl(int rowIndex, TableRow row) {
            try {
                DropDownList boolDropDown = (DropDownList)row.Cells[3].FindControl("boolDropDown" + rowIndex);
                if (boolDropDown == null) {
                    boolDropDown = new DropDownList();
                    boolDropDown.ID = "boolDropDown" + rowIndex;
                    boolDropDown.Items.Add(new ListItem("True", "true"));
                    boolDropDown.Items.Add(new ListItem("False", "false"));
                    boolDropDown.Items.Insert(0, "--Select Value--");
                    row.Cells[3].Controls.Add(boolDropDown);
                }
                boolDropDown.Visible = true;

                DropDownList valueDropDown = (DropDownList)row.FindControl("valueDropDown" + rowIndex);
                if (valueDropDown != null) {
                    valueDropDown.Visible = false;
                }
                TextBox dateTextBox = (TextBox)row.Cells[3].FindControl("dateTextBox" + rowIndex);
                if (dateTextBox != null) {
                    dateTextBox.Visible = false;
                }
                ImageButton calendarButton = (ImageButton)row.Cells[3].FindControl("btnCalender" + rowIndex);
                if (calendarButton != null) {
                    calendarButton.Visible = false;
                }
                TextBox textControl = (TextBox)row.Cells[3].FindControl("textControl" + rowIndex);
                if (textControl != null) {
                    textControl.Visible = false;
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Shows the row's shared textControl for integer columns and adds, once, an extender that
        /// lets only digits be typed into it. The other value inputs are hidden.
        /// </summary>
        private static void RenderNumericValueControl(int rowIndex, TableRow row) {
            try {
                TextBox textControl = (TextBox)row.Cells[3].FindControl("textControl" + rowIndex);
                if (textControl == null) {
                    textControl = new TextBox();
                    textControl.ID = "textControl" + rowIndex;
                    row.Cells[3].Controls.Add(textControl);
                }
                AjaxControlToolkit.FilteredTextBoxExtender numberExtender = (AjaxControlToolkit.FilteredTextBoxExtender)row.Cells[3].FindControl("fltrNumExtender" + rowIndex);
                if (numberExtender == null) {
                    numberExtender = new AjaxControlToolkit.FilteredTextBoxExtender();
                    numberExtender.ID = "fltrNumExtender" + rowIndex;
                    numberExtender.FilterType = AjaxControlToolkit.FilterTypes.Numbers;
                    numberExtender.TargetControlID = textControl.ID;
                    row.Cells[3].Controls.Add(numberExtender);
                }
                textControl.Visible = true;

                DropDownList valueDropDown = (DropDownList)row.FindControl("valueDropDown" + rowIndex);
                if (valueDropDown != null) {
                    valueDropDown.Visible = false;
                }
                TextBox dateTextBox = (TextBox)row.Cells[3].FindControl("dateTextBox" + rowIndex);
                if (dateTextBox != null) {
                    dateTextBox.Visible = false;
                }
                ImageButton calendarButton = (ImageButton)row.Cells[3].FindControl("btnCalender" + rowIndex);
                if (calendarButton != null) {
                    calendarButton.Visible = false;
                }
                DropDownList boolDropDown = (DropDownList)row.Cells[3].FindControl("boolDropDown" + rowIndex);
                if (boolDropDown != null) {
                    boolDropDown.Visible = false;
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Works like RenderNumericValueControl, but the filter also accepts the current culture's
        /// decimal and group separators. Under en-US these are '.' and ',', so 1,234.5 can be
        /// typed. BuildSelectQuery later parses the text with the same culture.
        /// </summary>
        private static void RenderDecimalValueControl(int rowIndex, TableRow row) {
            try {
                TextBox textControl = (TextBox)row.Cells[3].FindControl("textControl" + rowIndex);
                if (textControl == null) {
                    textControl = new TextBox();
                    textControl.ID = "textControl" + rowIndex;
                    row.Cells[3].Controls.Add(textControl);
                }
                AjaxControlToolkit.FilteredTextBoxExtender floatExtender = (AjaxControlToolkit.FilteredTextBoxExtender)row.Cells[3].FindControl("fltrFloatExtender" + rowIndex);
                if (floatExtender == null) {
                    floatExtender = new AjaxControlToolkit.FilteredTextBoxExtender();
                    floatExtender.ID = "fltrFloatExtender" + rowIndex;
                    // Custom adds the ValidChars set below to the allowed digits.
                    floatExtender.FilterType = AjaxControlToolkit.FilterTypes.Custom | AjaxControlToolkit.FilterTypes.Numbers;
                    floatExtender.ValidChars = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + NumberFormatInfo.CurrentInfo.NumberGroupSeparator;
                    floatExtender.TargetControlID = textControl.ID;
                    row.Cells[3].Controls.Add(floatExtender);
                }
                textControl.Visible = true;

                DropDownList valueDropDown = (DropDownList)row.FindControl("valueDropDown" + rowIndex);
                if (valueDropDown != null) {
                    valueDropDown.Visible = false;
                }
                TextBox dateTextBox = (TextBox)row.Cells[3].FindControl("dateTextBox" + rowIndex);
                if (dateTextBox != null) {
                    dateTextBox.Visible = false;
                }
                ImageButton calendarButton = (ImageButton)row.Cells[3].FindControl("btnCalender" + rowIndex);
                if (calendarButton != null) {
                    calendarButton.Visible = false;
                }
                DropDownList boolDropDown = (DropDownList)row.Cells[3].FindControl("boolDropDown" + rowIndex);
                if (boolDropDown != null) {
                    boolDropDown.Visible = false;
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Fills the row's value drop-down with the column's existing values from the database
        /// named in the session, shows it and hides the other inputs. Nothing is done when the
        /// drop-down cannot be found in the row.
        /// </summary>
        private void RenderDropDownValueControl(int rowIndex, Column column, TableRow row) {
            try {
                DropDownList valueDropDown = (DropDownList)row.FindControl("valueDropDown" + rowIndex);
                if (valueDropDown != null) {
                    // The bound field is the column name without its qualifier: 'T.Name' gives
                    // 'Name'. With no dot, IndexOf returns -1, so the whole name is used.
                    string fieldName = column.ColumnName.Substring(column.ColumnName.IndexOf(".") + 1).Trim();
                    valueDropDown.DataSource = column.SelectValues(Session["DBName"].ToString());
                    valueDropDown.DataTextField = fieldName;
                    valueDropDown.DataValueField = fieldName;
                    valueDropDown.DataBind();
                    valueDropDown.Visible = true;

                    TextBox dateTextBox = (TextBox)row.Cells[3].FindControl("dateTextBox" + rowIndex);
                    if (dateTextBox != null) {
                        dateTextBox.Visible = false;
                    }
                    ImageButton calendarButton = (ImageButton)row.Cells[3].FindControl("btnCalender" + rowIndex);
                    if (calendarButton != null) {
                        calendarButton.Visible = false;
                    }
                    DropDownList boolDropDown = (DropDownList)row.Cells[3].FindControl("boolDropDown" + rowIndex);
                    if (boolDropDown != null) {
                        boolDropDown.Visible = false;
                    }
                    TextBox textControl = (TextBox)row.Cells[3].FindControl("textControl" + rowIndex);
                    if (textControl != null) {
                        textControl.Visible = false;
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Shows the shared free-text box for string columns using the like operator, and hides the
        /// other value inputs.
        /// </summary>
        private static void RenderTextValueControl(int rowIndex, TableRow row) {
            try {
                TextBox textControl = (TextBox)row.Cells[3].FindControl("textControl" + rowIndex);
                if (textControl == null) {
                    textControl = new TextBox();
                    textControl.ID = "textControl" + rowIndex;
                    textControl.Enabled = true;
                    row.Cells[3].Controls.Add(textControl);
                }
                AjaxControlToolkit.FilteredTextBoxExtender stringExtender = (AjaxControlToolkit.FilteredTextBoxExtender)row.Cells[3].FindControl("fltrStringExtender" + rowIndex);
                if (stringExtender == null) {
                    stringExtender = new AjaxControlToolkit.FilteredTextBoxExtender();
                    stringExtender.ID = "fltrStringExtender" + rowIndex;
                    // Only letters and digits pass, so spaces and punctuation cannot be typed into
                    // a like value.
                    stringExtender.FilterType = AjaxControlToolkit.FilterTypes.Numbers | AjaxControlToolkit.FilterTypes.UppercaseLetters | AjaxControlToolkit.FilterTypes.LowercaseLetters;
                    stringExtender.TargetControlID = textControl.ID;
                    row.Cells[3].Controls.Add(stringExtender);
                }
                textControl.Visible = true;

                DropDownList valueDropDown = (DropDownList)row.FindControl("valueDropDown" + rowIndex);
                if (valueDropDown != null) {
                    valueDropDown.Visible = false;
                }
                TextBox dateTextBox = (TextBox)row.Cells[3].FindControl("dateTextBox" + rowIndex);
                if (dateTextBox != null) {
                    dateTextBox.Visible = false;
                }
                ImageButton calendarButton = (ImageButton)row.Cells[3].FindControl("btnCalender" + rowIndex);
                if (calendarButton != null) {
                    calendarButton.Visible = false;
                }
                DropDownList boolDropDown = (DropDownList)row.Cells[3].FindControl("boolDropDown" + rowIndex);
                if (boolDropDown != null) {
                    boolDropDown.Visible = false;
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Picks the value input from the column's .NET type name. String columns get a free-text
        /// box only for the like operator and otherwise a drop-down of existing values, so a null
        /// operator means the drop-down. Types not listed here leave the value cell unchanged.
        /// </summary>
        private void RenderValueControl(int rowIndex, Column column, TableRow row, Operator opr) {
            try {
                if (column.DataType == "System.String") {
                    if (opr != null && opr.Expression == "like") {
                        RenderTextValueControl(rowIndex, row);
                    } else {
                        RenderDropDownValueControl(rowIndex, column, row);
                    }
                } else if (column.DataType == "System.DateTime") {
                    RenderDateValueControl(rowIndex, row);
                } else if (column.DataType == "System.Boolean") {
                    RenderBoolValueControl(rowIndex, row);
                } else if (column.DataType == "System.Int16" || column.DataType == "System.Int32" || column.DataType == "System.Int64" || column.DataType == "System.Byte") {
                    RenderNumericValueControl(rowIndex, row);
                } else if (column.DataType == "System.Single" || column.DataType == "System.Double" || column.DataType == "System.Decimal") {
                    RenderDecimalValueControl(rowIndex, row);
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Turns the filled-in criteria rows into a WHERE clause appended to SqlQuery. A row adds a
        /// condition only when a column and an operator are chosen and Validate accepts the value.
        /// Each condition is followed by its row's And/Or value, and the last of these is cut off
        /// at the end.
        /// </summary>
        private string BuildSelectQuery() {
            try {
                string whereClause = "";
                int position = 0;
                List<int> indexList = RowIndexList;
                StringBuilder criteria = new StringBuilder(whereClause);

                foreach (TableRow row in FilterTable.Rows) {
                    // FilterTable.Rows and RowIndexList change together on add and delete, so
                    // position n in both refers to the same row. For example, after row1 is
                    // deleted, rows row0 and row2 pair with the list [0, 2].
                    string rowIndex = indexList[position].ToString();
                    StringBuilder condition = new StringBuilder("");
                    DropDownList columnDropDown = (DropDownList)row.FindControl("columnDropDown" + rowIndex);
                    if (columnDropDown.SelectedItem.ToString() != "--Select Column--") {
                        DropDownList operatorDropDown = (DropDownList)row.FindControl("operatorDropDown" + rowIndex);
                        DropDownList logicalOperatorDropDown = (DropDownList)row.FindControl("logicalOperatorDropDown" + rowIndex);
                        if (operatorDropDown.SelectedItem.ToString() != "--Select Operator--") {
                            // The chosen column is looked up again from the posted value, with
                            // both sides upper-cased; its DataType decides how the value is read
                            // and quoted.
                            Column column = ColumnList.Find(c => columnDropDown.SelectedValue.ToUpper().Equals(c.ColumnName.ToUpper()));
                            if (column != null) {
                                switch (column.DataType) {
                                    case "System.DateTime":
                                        TextBox dateTextBox = (TextBox)row.FindControl("dateTextBox" + rowIndex);
                                        // Validate rejects an empty date and any text DateTime
                                        // cannot parse. Such rows are skipped, and the query is
                                        // built from the remaining rows.
                                        if (Validate(column, dateTextBox.Text)) {
                                            condition.Append(columnDropDown.SelectedValue);
                                            condition.Append(operatorDropDown.SelectedValue);
                                            // Text values are put in single quotes with embedded
                                            // quotes doubled, so it's becomes 'it''s'.
                                            condition.Append("'" + dateTextBox.Text.Replace("'", "''") + "'");
                                            criteria.Append(condition.ToString() + " " + logicalOperatorDropDown.SelectedValue + " ");
                                        }
                                        break;
                                    case "System.String":
                                        Operator opr = new Operator(operatorDropDown.SelectedValue, operatorDropDown.SelectedItem.ToString());
                                        DropDownList valueDropDown = (DropDownList)row.FindControl("valueDropDown" + rowIndex);
                                        TextBox textControl = (TextBox)row.FindControl("textControl" + rowIndex);
                                        // For like, the typed text gets a trailing %, so the
                                        // condition matches values that start with it: ab gives
                                        // 'ab%'.
                                        if (opr.Expression == "like" && textControl != null) {
                                            if (Validate(column, textControl.Text)) {
                                                condition.Append(columnDropDown.SelectedValue);
                                                condition.Append(" " + operatorDropDown.SelectedValue + " ");
                                                condition.Append("'" + textControl.Text.Replace("'", "''") + "%'");
                                                criteria.Append(condition.ToString() + " " + logicalOperatorDropDown.SelectedValue + " ");
                                            }
                                        } else if (valueDropDown != null && Validate(column, valueDropDown.SelectedItem.ToString())) {
                                            condition.Append(columnDropDown.SelectedValue);
                                            condition.Append(" " + operatorDropDown.SelectedValue + " ");
                                            condition.Append("'" + valueDropDown.SelectedValue.Replace("'", "''") + "'");
                                            criteria.Append(condition.ToString() + " " + logicalOperatorDropDown.SelectedValue + " ");
                                        }
                                        break;
                                    case "System.Int16":
                                    case "System.Int32":
                                    case "System.Int64":
                                    case "System.Byte":
                                    case "System.Single":
                                    case "System.Double":
                                    case "System.Decimal":
                                        TextBox numberTextBox = (TextBox)row.FindControl("textControl" + rowIndex);
                                        if (Validate(column, numberTextBox.Text)) {
                                            condition.Append(columnDropDown.SelectedValue);
                                            condition.Append(operatorDropDown.SelectedValue);
                                            bool isFloating = column.DataType == "System.Single" || column.DataType == "System.Double" || column.DataType == "System.Decimal";
                                            // Floating types are parsed with the current culture
                                            // and written in invariant round-trip format, so 1,5
                                            // typed under a comma-decimal culture becomes 1.5 in
                                            // the SQL. Integer text is written as typed, since
                                            // Validate has already parsed it.
                                            condition.Append(isFloating ? double.Parse(numberTextBox.Text, CultureInfo.CurrentCulture).ToString("R", CultureInfo.InvariantCulture) : numberTextBox.Text);
                                            criteria.Append(condition.ToString() + " " + logicalOperatorDropDown.SelectedValue + " ");
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    // Advanced for every row, including skipped ones, to keep the pairing with
                    // indexList.
                    position++;
                }

                // Strip the trailing logical operator: 'A=1 AND B=2 OR ' trims to 'A=1 AND B=2 OR'
                // and is then cut before the last OR, giving 'A=1 AND B=2 '. With no valid
                // condition, the base query is returned unchanged.
                whereClause = criteria.ToString().Trim();
                if (whereClause.EndsWith("AND")) {
                    whereClause = whereClause.Substring(0, whereClause.LastIndexOf("AND"));
                } else if (whereClause.EndsWith("OR")) {
                    whereClause = whereClause.Substring(0, whereClause.LastIndexOf("OR"));
                }
                return SqlQuery + (whereClause != "" ? " WHERE " + whereClause : "");
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the control to its unused state by clearing the query, all criteria rows and the
        /// result grid. SqlQuery is cleared before AddDefaultCriteria runs, so that call adds no
        /// row, and the next Show adds a fresh one because the table is then empty. RowIndex is
        /// kept, so later rows get new IDs.
        /// </summary>
        private void ResetControl() {
            try {
                SqlQuery = "";
                FilterTable.Rows.Clear();
                AddDefaultCriteria();
                DataGrid.DataSource = null;
                DataGrid.DataBind();
                ViewState["SelectedText0"] = "";
                ViewState["SelectedValue0"] = "";
                // With no stored index list, the next postback rebuilds no criteria rows.
                ViewState["RowIndexList"] = null;
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Entry point for the hosting page: stores the base query and opens the popup. A first row
        /// is added only when the table is empty, since on a postback Page_Load has already rebuilt
        /// the existing rows. Page_Load keeps reopening the popup on later postbacks while SqlQuery
        /// is set.
        /// </summary>
        public void Show(string sqlQuery) {
            try {
                SqlQuery = sqlQuery;
                if (FilterTable.Rows.Count == 0) {
                    AddDefaultCriteria();
                }
                filterGridModalPopup.Show();
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the two section headers from the localisation store for the session's language,
        /// passing the English header text alongside each lookup. Failures are logged and do not
        /// stop the page.
        /// </summary>
        private void LoadI18NStrings() {
            try {
                LWPlatform.Localize localize = new LWPlatform.Localize();
                int languageId = Convert.ToInt32(Session["SelLanguageId"]);
                CriteriaHeadLabel.Text = localize.GetLocalText(languageId, 12342, "CRITERIA SELECTION");
                FilterHeadLabel.Text = localize.GetLocalText(languageId, 12343, "FILTERED DATA");
            } catch (Exception ex) {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Logs a handler's exception through the business layer, using a database created from the
        /// session's authentication object. Without a user name in the session, it redirects to the
        /// login page instead and logs nothing.
        /// </summary>
        private void LogErrorToDB(Exception ex) {
            if (Session["UserName"] == null) {
                Response.Redirect("../Login.aspx");
                return;
            }
            LWPlatform.WebAuthentication authentication = (LWPlatform.WebAuthentication)Session["authenticateObject"];
            Microsoft.Practices.EnterpriseLibrary.Data.Database database = authentication.CreateDatabase();
            new LWBusinessLayer.WebExceptionHandler(ex, database, "LWWebTop", "", "", authentication);
        }

        /// <summary>
        /// Checks a criteria value against the column's .NET type in two passes. The first pass
        /// rejects empty text and, for strings, the value placeholder; the second requires the text
        /// to parse as the type. Types in neither switch, such as System.Boolean, are always
        /// accepted. For example, a System.Byte column with 300 fails byte.TryParse and returns
        /// false, while 42 passes.
        /// </summary>
        public bool Validate(Column column, string strValue) {
            try {
                bool isValid = true;
                switch (column.DataType) {
                    case "System.String":
                        if (strValue == "--Select Value--" || strValue == "") {
                            isValid = false;
                        }
                        break;
                    case "System.Int16":
                    case "System.Int32":
                    case "System.Int64":
                    case "System.Byte":
                    case "System.DateTime":
                    case "System.Single":
                    case "System.Double":
                    case "System.Decimal":
                        if (strValue == "") {
                            isValid = false;
                        }
                        break;
                }

                switch (column.DataType) {
                    case "System.Int32":
                        int intValue;
                        if (!int.TryParse(strValue, out intValue)) {
                            isValid = false;
                        }
                        break;
                    case "System.Int16":
                        short shortValue;
                        if (!short.TryParse(strValue, out shortValue)) {
                            isValid = false;
                        }
                        break;
                    case "System.Byte":
                        byte byteValue;
                        if (!byte.TryParse(strValue, out byteValue)) {
                            isValid = false;
                        }
                        break;
                    case "System.Int64":
                        long longValue;
                        if (!long.TryParse(strValue, out longValue)) {
                            isValid = false;
                        }
                        break;
                    case "System.Decimal":
                    case "System.Single":
                    case "System.Double":
                        float floatValue;
                        // All three floating types are checked by float parsing under the current
                        // culture, the same culture BuildSelectQuery uses to read them.
                        if (!float.TryParse(strValue, out floatValue)) {
                            isValid = false;
                        }
                        break;
                    case "System.DateTime":
                        DateTime dateValue;
                        if (!DateTime.TryParse(strValue, out dateValue)) {
                            isValid = false;
                        }
                        break;
                }
                return isValid;
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Raises RowSelected. The handler is copied to a local first so it cannot become null
        /// between the check and the call.
        /// </summary>
        protected virtual void OnRowSelected(FilterGridRowEventArgs e) {
            try {
                FilterGridRowEventHandler handler = RowSelected;
                if (handler != null) {
                    handler(this, e);
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Runs on every request, and a missing session user sends the browser to the login page.
        /// The first request sets the language-specific button images and header texts and tries to
        /// add a default row. Each postback re-creates the dynamic criteria rows from RowIndexList,
        /// in stored order and with the same IDs, before any control event handler runs, so clicks,
        /// selections and posted values reach them. The popup is reopened while a query is set.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            try {
                if (Session["UserName"] == null) {
                    Response.Redirect("../Login.aspx");
                } else {
                    // Registered on every request, so the client-side sizing call runs again after
                    // each response.
                    ScriptManager.RegisterStartupScript(this, GetType(), "aaaa", "SetFilterSize();", true);
                    if (!IsPostBack) {
                        // Button images come from a folder named after the session's language code
                        // in upper case; inline mouse-over and mouse-out scripts swap in the hover
                        // and regular images.
                        AddRowButton1.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_AddCriteria_Reg.gif";
                        AddRowButton1.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_AddCriteria_Hov.gif';");
                        AddRowButton1.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_AddCriteria_Reg.gif';");
                        ShowButton1.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_View_Reg.gif";
                        ShowButton1.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_View_hov.gif';");
                        ShowButton1.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_View_Reg.gif';");
                        LoadI18NStrings();
                        // Adds a row only if SqlQuery was already set before this first load;
                        // otherwise Show adds it later.
                        AddDefaultCriteria();
                    } else {
                        // This must happen here, because the event handlers that run after Load
                        // look up rows and controls by ID in FilterTable.
                        foreach (int index in RowIndexList) {
                            AddRow(index);
                        }
                        if (SqlQuery != "") {
                            if (FilterTable.Rows.Count == 0) {
                                AddDefaultCriteria();
                            }
                            filterGridModalPopup.Show();
                        }
                    }
                }
            } catch (Exception ex) {
                LogErrorToDB(ex);
            }
        }

        /// <summary>
        /// Closing resets everything, so the next Show starts from a single empty row.
        /// </summary>
        protected void CloseButton_Click(object sender, ImageClickEventArgs e) {
            try {
                ResetControl();
                filterGridModalPopup.Hide();
            } catch (Exception ex) {
                LogErrorToDB(ex);
            }
        }

        /// <summary>
        /// Adds a row with the next index, records it in RowIndexList, advances RowIndex and then
        /// clears the result grid.
        /// </summary>
        protected void AddRowButton_Click(object sender, EventArgs e) {
            try {
                AddRow(RowIndex);
                rowIndexList = RowIndexList;
                rowIndexList.Add(RowIndex);
                ViewState["RowIndexList"] = rowIndexList;
                RowIndex += 1;
                DataGrid.DataSource = null;
                DataGrid.DataBind();
            } catch (Exception ex) {
                LogErrorToDB(ex);
            }
        }

        protected void DeleteRowButton_Click(object sender, ImageClickEventArgs e) {
            try {
                ImageButton deleteButton = (ImageButton)sender;
                // The row index is the ID suffix: deleteRowButton3 gives 3. The row and its index
                // are removed together so BuildSelectQuery's positional pairing stays right, and
                // RowIndex is not lowered.
                int index = Convert.ToInt32(deleteButton.ID.Remove(0, "deleteRowButton".Length));
                TableRow row = (TableRow)FilterTable.FindControl("row" + index);
                FilterTable.Rows.Remove(row);
                rowIndexList = RowIndexList;
                rowIndexList.Remove(index);
                ViewState["RowIndexList"] = rowIndexList;
            } catch (Exception ex) {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Stores the chosen column text and value per row index so AddRow can rebuild the matching
        /// value input on later postbacks. It then loads the column's operators into the row's
        /// operator list and shows the value input for the column with no operator chosen yet.
        /// </summary>
        protected void ColumnDropDown_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                DropDownList columnDropDown = (DropDownList)sender;
                // The row index is the suffix after columnDropDown: columnDropDown2 gives 2.
                int index = Convert.ToInt32(columnDropDown.ID.Remove(0, "columnDropDown".Length));
                ViewState["SelectedText" + index] = columnDropDown.SelectedItem.ToString();
                ViewState["SelectedValue" + index] = columnDropDown.SelectedValue;
                if (columnDropDown.SelectedItem.ToString() != "--Select Column--") {
                    Column column = ColumnList.Find(c => columnDropDown.SelectedValue.ToUpper().Equals(c.ColumnName.ToUpper()));
                    TableRow row = (TableRow)FilterTable.FindControl("row" + index);
                    DropDownList operatorDropDown = (DropDownList)row.FindControl("operatorDropDown" + index);
                    if (column != null) {
                        operatorDropDown.DataSource = column.SelectOperators();
                        operatorDropDown.DataValueField = "Expression";
                        operatorDropDown.DataTextField = "Text";
                        operatorDropDown.DataBind();
                        // The placeholder goes in after DataBind, which replaces the items, so the
                        // user picks an operator again for the new column.
                        operatorDropDown.Items.Insert(0, "--Select Operator--");
                        RenderValueControl(index, column, row, null);
                    }
                }
            } catch (Exception ex) {
                LogErrorToDB(ex);
            }
        }

        /// <summary>
        /// Stores the chosen operator per row index and re-renders the value input for the stored
        /// column and the new operator. For string columns this switches between the value
        /// drop-down and the free-text box used with like.
        /// </summary>
        protected void OperatorDropDown_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                DropDownList operatorDropDown = (DropDownList)sender;
                int index = Convert.ToInt32(operatorDropDown.ID.Remove(0, "operatorDropDown".Length));
                ViewState["SelectedOprText" + index] = operatorDropDown.SelectedItem.ToString();
                ViewState["SelectedOprValue" + index] = operatorDropDown.SelectedValue;
                // Only a row with a real column stored can get a value input.
                if (ViewState["SelectedText" + index] != null && ViewState["SelectedValue" + index] != null) {
                    string selectedText = ViewState["SelectedText" + index].ToString();
                    string selectedValue = ViewState["SelectedValue" + index].ToString();
                    if (selectedText != "--Select Column--") {
                        TableRow row = (TableRow)FilterTable.FindControl("row" + index);
                        Column column = ColumnList.Find(c => selectedValue.ToUpper().Equals(c.ColumnName.ToUpper()));
                        if (column != null) {
                            Operator opr = new Operator(operatorDropDown.SelectedValue, operatorDropDown.SelectedItem.ToString());
                            RenderValueControl(index, column, row, opr);
                        }
                    }
                }
            } catch (Exception ex) {
                LogErrorToDB(ex);
            }
        }

        /// <summary>
        /// Builds the full query from the criteria, converts it for the session's database type and
        /// runs it through the SIMC object created with the session's credentials. It then binds
        /// the result and replaces the first seven header texts with localised ones. This relies on
        /// the grid having at least seven header cells; any failure is logged.
        /// </summary>
        protected void ShowButton_Click(object sender, EventArgs e) {
            try {
                string query = BuildSelectQuery();
                LWPlatform.WebAuthentication authentication = (LWPlatform.WebAuthentication)Session["authenticateObject"];
                LWSIMCServer.SIMC simc = new LWSIMCServer.SIMC(authentication.UserInitials, authentication.Password, authentication.DatabaseName, authentication.DatabaseType, authentication.UserID, authentication.CreateDatabase());
                DataTable table = simc.GetLocationCodeTableByOwnership(LWBusinessLayer.CommonFunctions.GetCommandString(query, authentication.DatabaseType));
                DataGrid.DataSource = table;
                DataGrid.DataBind();
                // Each header is looked up by its own numeric text id, with the bound header text
                // passed alongside, and shown in upper case.
                DataGrid.HeaderRow.Cells[0].Text = UICommonFunctions.GetI18NString(402, DataGrid.HeaderRow.Cells[0].Text).ToUpper();
                DataGrid.HeaderRow.Cells[1].Text = UICommonFunctions.GetI18NString(943, DataGrid.HeaderRow.Cells[1].Text).ToUpper();
                DataGrid.HeaderRow.Cells[2].Text = UICommonFunctions.GetI18NString(6243, DataGrid.HeaderRow.Cells[2].Text).ToUpper();
                DataGrid.HeaderRow.Cells[3].Text = UICommonFunctions.GetI18NString(9917, DataGrid.HeaderRow.Cells[3].Text).ToUpper();
                DataGrid.HeaderRow.Cells[4].Text = UICommonFunctions.GetI18NString(3644, DataGrid.HeaderRow.Cells[4].Text).ToUpper();
                DataGrid.HeaderRow.Cells[5].Text = UICommonFunctions.GetI18NString(4363, DataGrid.HeaderRow.Cells[5].Text).ToUpper();
                DataGrid.HeaderRow.Cells[6].Text = UICommonFunctions.GetI18NString(4377, DataGrid.HeaderRow.Cells[6].Text).ToUpper();
            } catch (Exception ex) {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Makes each data row clickable: onclick posts the grid back with the argument Select$n,
        /// which GridView handles by selecting row n and raising DataGrid_SelectedIndexChanged.
        /// </summary>
        protected void DataGrid_RowDataBound(object sender, GridViewRowEventArgs e) {
            try {
                if (e.Row.RowType == DataControlRowType.DataRow) {
                    e.Row.Attributes["onmouseover"] = "this.style.cursor='hand';this.style.textDecoration='underline';";
                    e.Row.Attributes["onmouseout"] = "this.style.textDecoration='none';";
                    e.Row.Attributes["onclick"] = Page.ClientScript.GetPostBackClientHyperlink(DataGrid, "Select$" + e.Row.RowIndex);
                }
            } catch (Exception ex) {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Raises RowSelected with the clicked row before ResetControl rebinds the grid to nothing,
        /// then closes the popup.
        /// </summary>
        protected void DataGrid_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                FilterGridRowEventArgs args = new FilterGridRowEventArgs(DataGrid.SelectedRow);
                OnRowSelected(args);
                ResetControl();
                filterGridModalPopup.Hide();
            } catch (Exception ex) {
                LogErrorToDB(ex);
            }
        }

        /// <summary>
        /// Image-button counterpart of AddRowButton_Click, which logs its own exceptions.
        /// </summary>
        protected void AddRowButton1_Click(object sender, EventArgs e) {
            try {
                AddRowButton_Click(sender, e);
            } catch (Exception ex) {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// Image-button counterpart of ShowButton_Click.
        /// </summary>
        protected void ShowButton1_Click(object sender, EventArgs e) {
            try {
                ShowButton_Click(sender, e);
            } catch (Exception ex) {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }

        /// <summary>
        /// GridView paging needs the data bound again, so the new page index is set and the query
        /// is rebuilt from the current criteria and run again.
        /// </summary>
        protected void DataGrid_PageIndexChanging(object sender, GridViewPageEventArgs e) {
            try {
                DataGrid.PageIndex = e.NewPageIndex;
                ShowButton_Click(sender, e);
            } catch (Exception ex) {
                LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.HIGH.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
            }
        }
    }
}
