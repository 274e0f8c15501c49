/*
 * Builds the multi-sample login page in code: it sets the master page and fills its
 * ContentPlaceHolder3 with a four-row table of update panels holding the template list, the
 * location box, the sample grid with its context menu, and the label, receipt and login controls.
 * Client script emitted at the top finds controls by client IDs that follow from the IDs given
 * here and posts back by clicking hidden buttons whose handlers are inherited. BuildGrid supplies
 * the grid's fixed columns and behaviors, and the small Add helpers name each control and place
 * it.
 */
namespace ASP
{
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using AjaxControlToolkit;
    using Infragistics.Web.UI.EditorControls;
    using Infragistics.Web.UI.GridControls;
    using Infragistics.Web.UI.NavigationControls;

    /// <summary>
    /// The page class of ~/SampleLogin/MultiSampleLogin.aspx (039), whose markup and generated class
    /// are not in the tree: the controls SampleLogin_MultiSampleLogin declares, built in code on the
    /// master page. The grid starts with the columns the code reads (SNo, the hidden row key bound to
    /// keyField, which a pasted row keeps; LocCode, Analysis, Comment) and an editing behavior; the code
    /// adds the template's columns to it.
    /// </summary>
    public class samplelogin_multisamplelogin_aspx : global::SampleLogin_MultiSampleLogin, IRequiresSessionState
    {
        /// <summary>
        /// Sets the path ASP.NET uses to resolve this page's app-relative and relative URLs, such
        /// as the master page file.
        /// </summary>
        public samplelogin_multisamplelogin_aspx()
        {
            AppRelativeVirtualPath = "~/SampleLogin/MultiSampleLogin.aspx";
        }

        /// <summary>
        /// This runs before the page's init phase, which is why MasterPageFile can still be set
        /// here; base.FrameworkInitialize goes first, and culture is set before BuildContent
        /// creates any control. Registering the template against the master's ContentPlaceHolder3
        /// gives every control below the ctl00_ContentPlaceHolder3_ client ID prefix that the
        /// script hard-codes.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            MasterPageFile = "~/MasterPage/MasterPage.master";
            Title = "Multi Sample Login";
            EnableEventValidation = false;
            InitializeCulture();
            AddContentTemplate("ContentPlaceHolder3", new CompiledTemplateBuilder(BuildContent));
        }

        /// <summary>
        /// Literals and panels render in the order they are added, and table tags opened in one
        /// literal are closed in a later one, so moving an Add or Text call moves or breaks the
        /// layout. UpdatePanel is not a naming container, so controls inside any panel share the
        /// same client ID prefix, which lets the script reach fields in every panel by one fixed
        /// prefix.
        /// </summary>
        private void BuildContent(Control container)
        {
            // The script addresses controls only by literal client IDs, so renaming the button,
            // HiddenField1 to 4, HiddenFieldLocCodeMsg, btnAnaComment, MultiSampleContextMenu or
            // the column keys Analysis, Comment and LocCode breaks it without any error on the
            // server. SNo is the row index plus one, so row 0 opens with SNo=1.
            container.Controls.Add(new LiteralControl("<script type=\"text/javascript\">\r\n" +
                "function SetSizeMultiSampleLogin() { }\r\n" +
                "function IsEnterKeyFiredOnLocTextBox(e) { return e.keyCode == 13; }\r\n" +
                // A location picked from the box's list ("CODE | DESCRIPTION"): its code is added as if typed and entered.
                "function LocCodeItemSelected(sender, eventArgs) {\r\n" +
                "  sender.get_element().value = eventArgs.get_value().split(' | ')[0];\r\n" +
                "  document.getElementById('ctl00_ContentPlaceHolder3_button').click();\r\n}\r\n" +
                // A row's Analysis or Comment cell opens its tests (035) or its comment (038); closing
                // the popup posts back through btnAnaComment, which marks the row's cells.
                "function MultiSampleGrid_Click(sender, eventArgs) {\r\n" +
                "  var cell = eventArgs.get_item();\r\n" +
                "  if (cell == null || (cell.get_column().get_key() != 'Analysis' && cell.get_column().get_key() != 'Comment')) return;\r\n" +
                "  var locCode = cell.get_row().get_cellByColumnKey('LocCode').get_value();\r\n" +
                "  if (locCode == '') { alert($get('ctl00_ContentPlaceHolder3_HiddenFieldLocCodeMsg').value); return; }\r\n" +
                "  var query = '?LocCode=' + encodeURIComponent(locCode) + '&SNo=' + (cell.get_row().get_index() + 1);\r\n" +
                "  if (cell.get_column().get_key() == 'Analysis')\r\n" +
                "    OpenPopup('MultiAnalysis.aspx' + query, 560, 800, true, 'ctl00_ContentPlaceHolder3_btnAnaComment', true);\r\n" +
                "  else\r\n" +
                "    OpenPopup('../ResultsEntry/MultiSampleComments.aspx' + query, 260, 420, true, 'ctl00_ContentPlaceHolder3_btnAnaComment', true);\r\n}\r\n" +
                // The right button on a cell opens the grid's menu. Copy and Delete act on that cell (its
                // value, column and row into HiddenField1, 2 and 3); Paste, the second item, keeps the
                // copied cell there and goes into the rows of the selected cells (HiddenField4).
                "function MultiSampleGrid_MouseDown(sender, eventArgs) {\r\n" +
                "  var cell = eventArgs.get_item(), e = eventArgs.get_browserEvent();\r\n" +
                "  if (cell == null || e.button != 2) return;\r\n" +
                "  var cells = sender.get_behaviors().get_selection().get_selectedCells(), rows = [];\r\n" +
                "  for (var i = 0; i < cells.get_length(); i++) rows.push(cells.getItem(i).get_row().get_index());\r\n" +
                "  $get('ctl00_ContentPlaceHolder3_HiddenField4').value = rows.join(',');\r\n" +
                "  var menu = $find('ctl00_ContentPlaceHolder3_MultiSampleContextMenu');\r\n" +
                "  menu.get_element().onmousedown = function (m) {\r\n" +
                "    if ($(m.target).closest('li').index() == 1) return;\r\n" +
                "    $get('ctl00_ContentPlaceHolder3_HiddenField1').value = cell.get_value();\r\n" +
                "    $get('ctl00_ContentPlaceHolder3_HiddenField2').value = cell.get_column().get_key();\r\n" +
                "    $get('ctl00_ContentPlaceHolder3_HiddenField3').value = cell.get_row().get_index();\r\n" +
                "  };\r\n" +
                "  menu.showAt(e.pageX, e.pageY);\r\n}\r\n" +
                "</script>\r\n<table width=\"96%\"><tr><td>"));
            UpdatePanel1 = AddPanel(container, "UpdatePanel1");
            Label1 = Add(UpdatePanel1, new Label(), "Label1");
            TemplateDropDown = Add(UpdatePanel1, new DropDownList(), "TemplateDropDown");
            TemplateDropDown.AutoPostBack = true;
            TemplateDropDown.SelectedIndexChanged += TemplateDropDown_SelectedIndexChanged;
            UpdatePanel6 = AddPanel(container, "UpdatePanel6");
            LblLocationCode = Add(UpdatePanel6, new Label(), "LblLocationCode");
            LocCodeTextBox = Add(UpdatePanel6, new TextBox(), "LocCodeTextBox");
            // Enter in the location box clicks the hidden button instead of submitting the form;
            // return false stops the key's default action.
            LocCodeTextBox.Attributes["onKeyDown"] = "if (IsEnterKeyFiredOnLocTextBox(event)) { document.getElementById('ctl00_ContentPlaceHolder3_button').click(); return false; }";
            AutoCompleteEx = Add(UpdatePanel6, new AutoCompleteExtender(), "AutoCompleteEx");
            // The extender takes the text box's server ID, which it resolves within the same
            // naming container.
            AutoCompleteEx.TargetControlID = LocCodeTextBox.ID;
            AutoCompleteEx.ServiceMethod = "GetLocationCodeList";
            AutoCompleteEx.OnClientItemSelected = "LocCodeItemSelected";
            // Hidden, it is clicked only from script, on Enter or a picked list item, and posts
            // back to button_Click.
            button = Add(UpdatePanel6, new Button(), "button");
            button.Style["display"] = "none";
            button.Click += button_Click;
            Button1 = Add(UpdatePanel6, new Button(), "Button1");
            Button1.Style["display"] = "none";
            HiddenField2 = Add(UpdatePanel6, new HiddenField(), "HiddenField2");
            Text(container, "</td></tr><tr><td>");
            UpdatePanel12 = AddPanel(container, "UpdatePanel12");
            table2 = new System.Web.UI.HtmlControls.HtmlTable();
            table2.ID = "table2";
            UpdatePanel12.ContentTemplateContainer.Controls.Add(table2);
            lblLocSelected = Add(UpdatePanel12, new Label(), "lblLocSelected");
            // Returning false from oncontextmenu suppresses the browser's own menu over the grid,
            // so only the menu shown by MultiSampleGrid_MouseDown appears.
            Text(container, "</td></tr><tr><td><div oncontextmenu=\"return false;\">");
            gridPanel = AddPanel(container, "gridPanel");
            // BuildGrid finishes the columns and behaviors before the grid is named and added.
            MultiSampleGrid = Add(gridPanel, BuildGrid(), "MultiSampleGrid");
            MultiSampleGrid.InitializeRow += MultiSampleGrid_InitializeRow;
            WebMonthCalendar1 = Add(gridPanel, new WebMonthCalendar(), "WebMonthCalendar1");
            WebMonthCalendar1.Visible = false;
            WebDateTimeEdit1 = Add(gridPanel, new WebDateTimeEditor(), "WebDateTimeEdit1");
            WebDateTimeEdit1.Visible = false;
            MultiSampleContextMenu = Add(gridPanel, new WebDataMenu(), "MultiSampleContextMenu");
            MultiSampleContextMenu.IsContextMenu = true;
            // The script reads item order: Copy is index 0, Paste index 1 and Delete index 2, and
            // the mouse-down handler skips storing the clicked cell only for index 1, so moving
            // Paste would make it overwrite the copied cell.
            foreach (string[] item in new[] { new[] { "mnu_Copy", "Copy" }, new[] { "mnu_Paste", "Paste" }, new[] { "mnu_Delete", "Delete" } })
            {
                DataMenuItem menuItem = new DataMenuItem();
                menuItem.Key = item[0];
                menuItem.Text = item[1];
                MultiSampleContextMenu.Items.Add(menuItem);
            }
            MultiSampleContextMenu.ItemClick += WebDataMenu_MenuItemClicked;
            Text(container, "</div></td></tr><tr><td>");
            UpdatePanel8 = AddPanel(container, "UpdatePanel8");
            LblLabel = Add(UpdatePanel8, new Label(), "LblLabel");
            LabelCheckBox = Add(UpdatePanel8, new CheckBox(), "LabelCheckBox");
            LblReport = Add(UpdatePanel8, new Label(), "LblReport");
            ReceiptCheckBox = Add(UpdatePanel8, new CheckBox(), "ReceiptCheckBox");
            LogInButton = Add(UpdatePanel8, new ImageButton(), "LogInButton");
            LogInButton.AlternateText = "Login";
            LogInButton.Click += LogInButton_Click;
            HiddenField1 = Add(UpdatePanel8, new HiddenField(), "HiddenField1");
            HiddenField3 = Add(UpdatePanel8, new HiddenField(), "HiddenField3");
            HiddenField4 = Add(UpdatePanel8, new HiddenField(), "HiddenField4");
            HfAnalysis = Add(UpdatePanel8, new HiddenField(), "HfAnalysis");
            // Holds the text the grid's click script alerts when a row's LocCode is empty; nothing
            // here fills it.
            HiddenFieldLocCodeMsg = Add(UpdatePanel8, new HiddenField(), "HiddenFieldLocCodeMsg");
            btnAnaComment = Add(UpdatePanel8, new Button(), "btnAnaComment");
            btnAnaComment.Style["display"] = "none";
            btnAnaComment.Click += btnAnaComment_Click;
            // As on sample login (050), the message and confirmation boxes and the batch window are in
            // the login button's panel: an asynchronous postback shows them.
            MessageBox = Add(UpdatePanel8, new usercontrols_messagebox_ascx(), "MessageBox");
            MsgConfirmationBox = Add(UpdatePanel8, new samplelogin_msgconfirmationbox_ascx(), "MsgConfirmationBox");
            BatchNumWindow = Add(UpdatePanel8, new samplelogin_batchnumbermodification_ascx(), "BatchNumWindow");
            Text(container, "</td></tr></table>");
        }

        /// <summary>
        /// AutoGenerateColumns is off, so only columns added explicitly appear; SNo carries
        /// keyField, the same field named as the grid's data key.
        /// </summary>
        private WebDataGrid BuildGrid()
        {
            WebDataGrid grid = new WebDataGrid();
            grid.AutoGenerateColumns = false;
            grid.DataKeyFields = "keyField";
            grid.ClientEvents.Click = "MultiSampleGrid_Click";
            grid.ClientEvents.MouseDown = "MultiSampleGrid_MouseDown";
            // For example, key SNo gives DataFieldName keyField, header SNo and Hidden true; key
            // LocCode gives DataFieldName LocCode and header Location Code; Analysis and Comment
            // keep their keys as both.
            foreach (string key in new[] { "SNo", "LocCode", "Analysis", "Comment" })
            {
                BoundDataField column = new BoundDataField();
                column.Key = key;
                column.DataFieldName = key == "SNo" ? "keyField" : key;
                column.Header.Text = key == "LocCode" ? "Location Code" : key;
                column.Hidden = key == "SNo";
                grid.Columns.Add(column);
            }
            datePickerProvider1 = new DatePickerProvider();
            datePickerProvider1.ID = "datePickerProvider1";
            grid.EditorProviders.Add(datePickerProvider1);
            EditingCore editing = new EditingCore();
            editing.Behaviors.Add(new CellEditing());
            grid.Behaviors.Add(editing);
            // The right-button script reads selected cells through this behavior, so without it
            // that handler fails.
            grid.Behaviors.Add(new Selection());
            return grid;
        }

        /// <summary>
        /// container is typed Control, so this resolves to the Control overload and places the
        /// panel directly in the container, not inside another panel's template.
        /// </summary>
        private static UpdatePanel AddPanel(Control container, string id)
        {
            return Add(container, new UpdatePanel(), id);
        }

        /// <summary>
        /// Children of an update panel go into its ContentTemplateContainer, so they render in the
        /// panel's region and refresh with its partial postbacks.
        /// </summary>
        private static T Add<T>(UpdatePanel panel, T control, string id) where T : Control
        {
            return Add(panel.ContentTemplateContainer, control, id);
        }

        /// <summary>
        /// The ID is set before the control joins the tree, so its client ID is built from it;
        /// returning the control lets callers assign the field and keep configuring it.
        /// </summary>
        private static T Add<T>(Control container, T control, string id) where T : Control
        {
            control.ID = id;
            container.Controls.Add(control);
            return control;
        }

        private static void Text(Control container, string html)
        {
            container.Controls.Add(new LiteralControl(html));
        }
    }
}
