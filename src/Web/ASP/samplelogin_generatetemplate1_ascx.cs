/*
 * Builds the login template editor in code. It has a form for the template name, report template,
 * label type, label format and intranet printing, a WebDataGrid of fields, buttons to move fields
 * and to add, modify, update, delete or cancel, and a hidden strip of fields and trigger buttons.
 * FrameworkInitialize adds the client script first, then an UpdatePanel whose template
 * BuildContentTemplate fills when it is instantiated. Grid edits reach the server through that
 * strip: the script writes the hidden fields and clicks btnSelect or btnValidation, whose server
 * handlers read them. Small static helpers set IDs and append controls in render order.
 */
namespace ASP
{
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using AjaxControlToolkit;
    using Infragistics.Web.UI.GridControls;

    /// <summary>
    /// The control class of ~/SampleLogin/GenerateTemplate1.ascx, the login template editor that
    /// GenerateLoginTemplate.aspx registers. Its markup is not in the tree: the controls that
    /// SampleLogin_GenerateTemplate1 declares are built in code, the grid with the columns its code
    /// reads, in the order its DataBind captions them (Select, TableName, FieldName, ReadOnly,
    /// IsMandatory, UpperCase, Alias, PickList, then FieldType, FieldSize), the pick list and text
    /// editors for PickList and Alias, and the client functions the control calls (ClientScript).
    /// </summary>
    public class samplelogin_generatetemplate1_ascx : global::SampleLogin_GenerateTemplate1
    {
        public samplelogin_generatetemplate1_ascx()
        {
            AppRelativeVirtualPath = "~/SampleLogin/GenerateTemplate1.ascx";
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // The script goes before and outside the UpdatePanel, so its functions exist when the
            // grid's client events fire and are not re-rendered by partial updates.
            Controls.Add(new LiteralControl(ClientScript));
            UpdPnl01 = new UpdatePanel();
            UpdPnl01.ID = "UpdPnl01";
            UpdPnl01.ContentTemplate = new CompiledTemplateBuilder(BuildContentTemplate);
            Controls.Add(UpdPnl01);
        }

        // SetPanelSize (registered on every load) fits the page to the window (Scripts/AdjustPageSize.js);
        // SetDeleteImageOn/Off swap the delete button's image. A box of the grid ticked or cleared
        // hands "field|ticked" to btnSelect_Click through the hidden fields (Select), or, ticking
        // Mandatory on a read-only field or Read Only on a mandatory one, shows HiddenFieldMsg1/2 and
        // has btnValidation_Click clear it again ("column|field").
        private const string ClientScript = @"<script type=""text/javascript"">
function SetPanelSize() { setSizeMain(); }
function SetDeleteImageOn(image) { image.src = image.src.replace('_Reg.', '_Hov.'); }
function SetDeleteImageOff(image) { image.src = image.src.replace('_Hov.', '_Reg.'); }
function TemplateGrid_Editing_CellValueChanged(grid, eventArgs) {
    var cell = eventArgs.get_cell(), row = cell.get_row(), key = cell.get_column().get_key();
    var id = grid.get_id().replace(/TemplateGrid$/, ''), field = row.get_cellByColumnKey('FieldName').get_value();
    var other = { IsMandatory: ['ReadOnly', 'HiddenFieldMsg1'], ReadOnly: ['IsMandatory', 'HiddenFieldMsg2'] }[key];
    if (key == 'Select') {
        $get(id + 'SelectHiddenField').value = field;
        $get(id + 'IndexField').value = field + '|' + cell.get_value();
        $get(id + 'btnSelect').click();
    }
    else if (other && cell.get_value() && row.get_cellByColumnKey(other[0]).get_value()) {
        alert($get(id + other[1]).value);
        $get(id + 'hiddenValidation').value = key + '|' + field;
        $get(id + 'btnValidation').click();
    }
}
</script>";

        private void BuildContentTemplate(Control container)
        {
            container.Controls.Add(new LiteralControl("<table class=\"TabsBackground_ResultTemplate\"><tr><td>"));
            TemplateNameLabel = Add(container, new Label(), "TemplateNameLabel");
            container.Controls.Add(new LiteralControl("</td><td>"));
            TemplateTextbox = Add(container, new TextBox(), "TemplateTextbox");
            // With MaxLength 40 and the filter extender, the browser accepts only letters, digits
            // and the underscore in the name; typing "Lot A-1" gives "LotA1".
            TemplateTextbox.MaxLength = 40;
            FileTextboxFilterExtender = Add(container, new FilteredTextBoxExtender(), "FileTextboxFilterExtender");
            FileTextboxFilterExtender.TargetControlID = TemplateTextbox.ID;
            FileTextboxFilterExtender.FilterType = FilterTypes.Custom | FilterTypes.LowercaseLetters | FilterTypes.UppercaseLetters | FilterTypes.Numbers;
            FileTextboxFilterExtender.ValidChars = "_";
            // The drop-down starts hidden and, once visible, posts back on each change to
            // TemplateDropDown_SelectedIndexChanged.
            TemplateDropDown = Add(container, new DropDownList(), "TemplateDropDown");
            TemplateDropDown.AutoPostBack = true;
            TemplateDropDown.Visible = false;
            TemplateDropDown.SelectedIndexChanged += TemplateDropDown_SelectedIndexChanged;
            container.Controls.Add(new LiteralControl("</td></tr><tr><td>"));
            Label1 = Add(container, new Label(), "Label1");
            container.Controls.Add(new LiteralControl("</td><td>"));
            ReportTemplateDropDownList = Add(container, new DropDownList(), "ReportTemplateDropDownList");
            container.Controls.Add(new LiteralControl("</td></tr><tr><td>"));
            LbLabelTypeName = Add(container, new Label(), "LbLabelTypeName");
            container.Controls.Add(new LiteralControl("</td><td>"));
            DrpLabelTypeName = Add(container, new DropDownList(), "DrpLabelTypeName");
            container.Controls.Add(new LiteralControl("</td></tr><tr><td>"));
            LblLabelFormat = Add(container, new Label(), "LblLabelFormat");
            container.Controls.Add(new LiteralControl("</td><td>"));
            DdlLabelFormat = Add(container, new DropDownList(), "DdlLabelFormat");
            container.Controls.Add(new LiteralControl("</td></tr><tr><td>"));
            LblAllowIntranetPrint = Add(container, new Label(), "LblAllowIntranetPrint");
            container.Controls.Add(new LiteralControl("</td><td>"));
            IntranetPrintCheckBox = Add(container, new CheckBox(), "IntranetPrintCheckBox");
            container.Controls.Add(new LiteralControl("</td></tr><tr><td colspan=\"2\">"));
            // Ticking or clearing Select All posts back at once to
            // SampleChkSelectAll_CheckedChanged.
            chkSelectAll = Add(container, new CheckBox(), "chkSelectAll");
            chkSelectAll.AutoPostBack = true;
            chkSelectAll.CheckedChanged += SampleChkSelectAll_CheckedChanged;
            container.Controls.Add(new LiteralControl("</td></tr><tr><td colspan=\"2\">"));
            // The script strips TemplateGrid from the end of the grid's client ID and appends
            // sibling IDs: with a grid client ID of X_TemplateGrid it looks up X_btnSelect. This
            // ID and the hidden controls' IDs must therefore stay as they are and share one naming
            // container.
            TemplateGrid = Add(container, BuildTemplateGrid(), "TemplateGrid");
            container.Controls.Add(new LiteralControl("</td><td>"));
            FieldUp = AddImageButton(container, "FieldUp", "Up");
            FieldUp.Click += FieldUp_Click;
            FieldDown = AddImageButton(container, "FieldDown", "Down");
            FieldDown.Click += FieldDown_Click;
            container.Controls.Add(new LiteralControl("</td></tr><tr><td colspan=\"2\">"));
            AddButton = AddImageButton(container, "AddButton", "Add");
            AddButton.Click += AddButton_Click;
            ModifyButton = AddImageButton(container, "ModifyButton", "Modify");
            ModifyButton.Click += ModifyButton_Click;
            // Update and Delete start hidden, while Add, Modify and Cancel are shown.
            UpdateButton = AddImageButton(container, "UpdateButton", "Update");
            UpdateButton.Visible = false;
            UpdateButton.Click += UpdateButton_Click;
            DeleteButton = AddImageButton(container, "DeleteButton", "Delete");
            DeleteButton.Visible = false;
            DeleteButton.Click += DeleteButton_Click;
            CancelButton = AddImageButton(container, "CancelButton", "Cancel");
            CancelButton.Click += CancelButton_Click;
            // The strip is hidden with display:none rather than Visible=false, so its fields and
            // buttons are still rendered and the script can set and click them.
            container.Controls.Add(new LiteralControl("</td></tr></table><div style=\"display:none\">"));
            // These hold the alert texts the script shows for the mandatory and read-only
            // conflicts; they start empty here.
            HiddenFieldMsg1 = Add(container, new HiddenField(), "HiddenFieldMsg1");
            HiddenFieldMsg2 = Add(container, new HiddenField(), "HiddenFieldMsg2");
            HiddenFieldMsg3 = Add(container, new HiddenField(), "HiddenFieldMsg3");
            SelectHiddenField = Add(container, new HiddenField(), "SelectHiddenField");
            IndexField = Add(container, new HiddenField(), "IndexField");
            hiddenValidation = Add(container, new HiddenField(), "hiddenValidation");
            // These buttons have no caption and are clicked only from script; their handlers read
            // the hidden fields written just before the click.
            btnSelect = Add(container, new Button(), "btnSelect");
            btnSelect.Click += btnSelect_Click;
            btnValidation = Add(container, new Button(), "btnValidation");
            btnValidation.Click += btnValidation_Click;
            container.Controls.Add(new LiteralControl("</div>"));
        }

        /// <summary>
        /// Builds the grid before it has an ID, which the caller assigns. Each column key is also
        /// its data field name, so the bound rows must supply all ten columns.
        /// </summary>
        private WebDataGrid BuildTemplateGrid()
        {
            WebDataGrid grid = new WebDataGrid();
            grid.AutoGenerateColumns = false;
            // Rows are keyed by FieldName, the same value the script sends to the server.
            grid.DataKeyFields = "FieldName";
            grid.Columns.Add(Column(new BoundCheckBoxField(), "Select", ""));
            grid.Columns.Add(Column(new BoundDataField(), "TableName", "Table"));
            grid.Columns.Add(Column(new BoundDataField(), "FieldName", "Field"));
            grid.Columns.Add(Column(new BoundCheckBoxField(), "ReadOnly", "Read Only"));
            grid.Columns.Add(Column(new BoundCheckBoxField(), "IsMandatory", "Mandatory"));
            grid.Columns.Add(Column(new BoundCheckBoxField(), "UpperCase", "Upper Case"));
            grid.Columns.Add(Column(new BoundDataField(), "Alias", "Alias"));
            grid.Columns.Add(Column(new BoundDataField(), "PickList", "Pick List"));
            grid.Columns.Add(Column(new BoundDataField(), "FieldType", "Type"));
            grid.Columns.Add(Column(new BoundDataField(), "FieldSize", "Size"));
            // The provider IDs are set before the editing settings below refer to them by ID.
            PickListProvider = new DropDownProvider();
            PickListProvider.ID = "PickListProvider";
            grid.EditorProviders.Add(PickListProvider);
            TxtProvider = new TextBoxProvider();
            TxtProvider.ID = "TxtProvider";
            grid.EditorProviders.Add(TxtProvider);
            // Twenty rows per page; changing page raises TemplateGrid_PageIndexChanged.
            grid.Behaviors.Add(new Paging { PageSize = 20 });
            EditingCore editing = new EditingCore();
            CellEditing cellEditing = new CellEditing();
            // These four columns cannot be edited in the grid.
            foreach (string key in new[] { "TableName", "FieldName", "FieldType", "FieldSize" })
            {
                cellEditing.ColumnSettings.Add(new EditingColumnSetting { ColumnKey = key, ReadOnly = true });
            }
            // PickList is edited with the drop-down provider and Alias with the text box provider.
            cellEditing.ColumnSettings.Add(new EditingColumnSetting { ColumnKey = "PickList", EditorID = PickListProvider.ID });
            cellEditing.ColumnSettings.Add(new EditingColumnSetting { ColumnKey = "Alias", EditorID = TxtProvider.ID });
            editing.Behaviors.Add(cellEditing);
            // The name must match the function in ClientScript, which runs after an edited cell
            // changes value.
            editing.EditingClientEvents.CellValueChanged = "TemplateGrid_Editing_CellValueChanged";
            grid.Behaviors.Add(editing);
            grid.InitializeRow += TemplateGrid_InitializeRow;
            grid.PageIndexChanged += TemplateGrid_PageIndexChanged;
            return grid;
        }

        /// <summary>
        /// Sets Key and DataFieldName to the same name, so the data source column must carry that
        /// name; the caption is separate and may be empty, as it is for Select.
        /// </summary>
        private static GridField Column(BoundDataField column, string key, string caption)
        {
            column.Key = key;
            column.DataFieldName = key;
            column.Header.Text = caption;
            return column;
        }

        /// <summary>
        /// Sets the ID before adding, so the control joins the tree under its final ID, and returns
        /// it with its own type so it can be assigned straight to a field.
        /// </summary>
        private static T Add<T>(Control container, T control, string id) where T : Control
        {
            control.ID = id;
            container.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Builds on Add, then gives the button its alternate text and the Pointer CSS class.
        /// </summary>
        private static ImageButton AddImageButton(Control container, string id, string text)
        {
            ImageButton button = Add(container, new ImageButton(), id);
            button.AlternateText = text;
            button.CssClass = "Pointer";
            return button;
        }
    }
}
