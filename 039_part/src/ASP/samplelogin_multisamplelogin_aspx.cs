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
    /// master page. The grid starts with the columns the code reads (keyField, LocCode, Analysis,
    /// Comment) and an editing behavior; the code adds the template's columns to it.
    /// </summary>
    public class samplelogin_multisamplelogin_aspx : global::SampleLogin_MultiSampleLogin, IRequiresSessionState
    {
        public samplelogin_multisamplelogin_aspx()
        {
            AppRelativeVirtualPath = "~/SampleLogin/MultiSampleLogin.aspx";
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            MasterPageFile = "~/MasterPage/MasterPage.master";
            Title = "Multi Sample Login";
            EnableEventValidation = false;
            InitializeCulture();
            AddContentTemplate("ContentPlaceHolder3", new CompiledTemplateBuilder(BuildContent));
        }

        private void BuildContent(Control container)
        {
            container.Controls.Add(new LiteralControl("<script type=\"text/javascript\">\r\n" +
                "function SetSizeMultiSampleLogin() { }\r\n" +
                "function IsEnterKeyFiredOnLocTextBox(e) { return e.keyCode == 13; }\r\n" +
                "</script>\r\n<table width=\"96%\"><tr><td>"));
            UpdatePanel1 = AddPanel(container, "UpdatePanel1");
            Label1 = Add(UpdatePanel1, new Label(), "Label1");
            TemplateDropDown = Add(UpdatePanel1, new DropDownList(), "TemplateDropDown");
            TemplateDropDown.AutoPostBack = true;
            TemplateDropDown.SelectedIndexChanged += TemplateDropDown_SelectedIndexChanged;
            UpdatePanel6 = AddPanel(container, "UpdatePanel6");
            LblLocationCode = Add(UpdatePanel6, new Label(), "LblLocationCode");
            LocCodeTextBox = Add(UpdatePanel6, new TextBox(), "LocCodeTextBox");
            LocCodeTextBox.Attributes["onKeyDown"] = "if (IsEnterKeyFiredOnLocTextBox(event)) { document.getElementById('ctl00_ContentPlaceHolder3_button').click(); return false; }";
            AutoCompleteEx = Add(UpdatePanel6, new AutoCompleteExtender(), "AutoCompleteEx");
            AutoCompleteEx.TargetControlID = LocCodeTextBox.ID;
            AutoCompleteEx.ServiceMethod = "GetLocationCodeList";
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
            Text(container, "</td></tr><tr><td>");
            gridPanel = AddPanel(container, "gridPanel");
            MultiSampleGrid = Add(gridPanel, BuildGrid(), "MultiSampleGrid");
            MultiSampleGrid.InitializeRow += MultiSampleGrid_InitializeRow;
            WebMonthCalendar1 = Add(gridPanel, new WebMonthCalendar(), "WebMonthCalendar1");
            WebMonthCalendar1.Visible = false;
            WebDateTimeEdit1 = Add(gridPanel, new WebDateTimeEditor(), "WebDateTimeEdit1");
            WebDateTimeEdit1.Visible = false;
            MultiSampleContextMenu = Add(gridPanel, new WebDataMenu(), "MultiSampleContextMenu");
            foreach (string[] item in new[] { new[] { "mnu_Copy", "Copy" }, new[] { "mnu_Paste", "Paste" }, new[] { "mnu_Delete", "Delete" } })
            {
                DataMenuItem menuItem = new DataMenuItem();
                menuItem.Key = item[0];
                menuItem.Text = item[1];
                MultiSampleContextMenu.Items.Add(menuItem);
            }
            MultiSampleContextMenu.ItemClick += WebDataMenu_MenuItemClicked;
            Text(container, "</td></tr><tr><td>");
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
            HiddenFieldLocCodeMsg = Add(UpdatePanel8, new HiddenField(), "HiddenFieldLocCodeMsg");
            btnAnaComment = Add(UpdatePanel8, new Button(), "btnAnaComment");
            btnAnaComment.Style["display"] = "none";
            btnAnaComment.Click += btnAnaComment_Click;
            Text(container, "</td></tr></table>");
            MessageBox = Add(container, new usercontrols_messagebox_ascx(), "MessageBox");
            MsgConfirmationBox = Add(container, new samplelogin_msgconfirmationbox_ascx(), "MsgConfirmationBox");
            BatchNumWindow = Add(container, new samplelogin_batchnumbermodification_ascx(), "BatchNumWindow");
        }

        private WebDataGrid BuildGrid()
        {
            WebDataGrid grid = new WebDataGrid();
            grid.AutoGenerateColumns = false;
            grid.DataKeyFields = "keyField";
            foreach (string key in new[] { "keyField", "LocCode", "Analysis", "Comment" })
            {
                BoundDataField column = new BoundDataField();
                column.Key = key;
                column.DataFieldName = key;
                column.Header.Text = key == "LocCode" ? "Location Code" : key;
                column.Hidden = key == "keyField";
                grid.Columns.Add(column);
            }
            datePickerProvider1 = new DatePickerProvider();
            datePickerProvider1.ID = "datePickerProvider1";
            grid.EditorProviders.Add(datePickerProvider1);
            EditingCore editing = new EditingCore();
            editing.Behaviors.Add(new CellEditing());
            grid.Behaviors.Add(editing);
            grid.Behaviors.Add(new Selection());
            return grid;
        }

        private static UpdatePanel AddPanel(Control container, string id)
        {
            return Add(container, new UpdatePanel(), id);
        }

        private static T Add<T>(UpdatePanel panel, T control, string id) where T : Control
        {
            return Add(panel.ContentTemplateContainer, control, id);
        }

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
