/*
 * Builds, in code, a hidden modal popup inside an UpdatePanel: a titled panel holding a two-column
 * grid of standard results (Code, Value) with Save and Cancel image buttons. FrameworkInitialize
 * creates only the UpdatePanel. The panel, grid, buttons and ModalPopupExtender come from
 * BuildContentTemplate when the UpdatePanel instantiates its template, so those fields stay null
 * until then. The extender is tied to the panel, a hidden target button and btnCancel by ID
 * strings, and btnCancel closes the popup on the client.
 */
namespace ASP
{
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using AjaxControlToolkit;
    using Infragistics.Web.UI.GridControls;

    /// <summary>
    /// The control class ASP.NET builds for ~/ResultsEntry/StandardResults.ascx, which the Results Entry
    /// page creates: the markup's control tree, built in code.
    /// </summary>
    public class resultsentry_standardresults_ascx : global::ResultsEntry_StandardResults
    {
        public resultsentry_standardresults_ascx()
        {
            // The control's relative URLs resolve against this app-relative path, so it must match
            // the .ascx location.
            AppRelativeVirtualPath = "~/ResultsEntry/StandardResults.ascx";
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            UpdatePanel1 = new UpdatePanel();
            UpdatePanel1.ID = "UpdatePanel1";
            // The template is a delegate, not built controls: BuildContentTemplate runs later,
            // when the UpdatePanel creates its content container, and receives that container as
            // its argument.
            UpdatePanel1.ContentTemplate = new CompiledTemplateBuilder(BuildContentTemplate);
            Controls.Add(UpdatePanel1);
        }

        private void BuildContentTemplate(Control container)
        {
            StandardResult = new Panel();
            StandardResult.ID = "StandardResult";
            // The inline display:none keeps the popup invisible when the page first renders; the
            // extender reveals it.
            StandardResult.Attributes["Style"] = "display: none; margin-top: 20px;";
            StandardResult.Height = Unit.Pixel(390);
            StandardResult.Width = Unit.Pixel(250);
            StandardResult.CssClass = "modalPopup";
            StandardResult.ScrollBars = ScrollBars.Auto;
            // A ModalPopupExtender needs a target control; this hidden button fills that role, so
            // no visible element opens the popup.
            hiddenTargetControlForModalPopup = new Button();
            hiddenTargetControlForModalPopup.ID = "hiddenTargetControlForModalPopup";
            hiddenTargetControlForModalPopup.Attributes["Style"] = "display: none";
            StandardResult.Controls.Add(hiddenTargetControlForModalPopup);
            // Markup is split across literals and controls, and rendering follows Controls order,
            // so every tag opened here is closed by a later literal; adding a control out of
            // sequence breaks the table.
            StandardResult.Controls.Add(new LiteralControl("<table class=\"TableStyle TabsBackground_ResultTemplate\"><tr><td align=\"left\" height=\"20px\" bgcolor=\"#bbc6d4\">"));
            lblTitle = new Label();
            lblTitle.ID = "lblTitle";
            lblTitle.CssClass = "Screen_Name";
            StandardResult.Controls.Add(lblTitle);
            StandardResult.Controls.Add(new LiteralControl("</td></tr><tr><td align=\"center\">"));
            StdRltsGridView = new WebDataGrid();
            StdRltsGridView.ID = "StdRltsGridView";
            StdRltsGridView.AutoGenerateColumns = false;
            StdRltsGridView.BorderStyle = BorderStyle.None;
            StdRltsGridView.EnableDataViewState = true;
            StdRltsGridView.StyleSetName = "Default";
            StdRltsGridView.Height = Unit.Pixel(300);
            StdRltsGridView.Width = Unit.Pixel(230);
            // Key and DataFieldName are both the literal name, so the bound data must expose
            // columns named exactly Code and Value; with AutoGenerateColumns off, no other column
            // is shown.
            foreach (string key in new[] { "Code", "Value" })
            {
                BoundDataField field = new BoundDataField();
                field.DataFieldName = key;
                field.Key = key;
                field.Header.Text = key;
                StdRltsGridView.Columns.Add(field);
            }
            // Clicking any cell selects its whole row, and only one row can be selected at a time.
            Selection selection = new Selection();
            selection.CellClickAction = CellClickAction.Row;
            selection.RowSelectType = SelectType.Single;
            StdRltsGridView.Behaviors.Add(selection);
            StandardResult.Controls.Add(StdRltsGridView);
            StandardResult.Controls.Add(new LiteralControl("</td></tr><tr><td height=\"20px\"></td></tr><tr><td align=\"center\"><table><tr><td>"));
            btnSave = new ImageButton();
            btnSave.ID = "btnSave";
            btnSave.CausesValidation = false;
            btnSave.AlternateText = "Save";
            // Save is the only button here with a server Click handler.
            btnSave.Click += btnSave_Click;
            StandardResult.Controls.Add(btnSave);
            StandardResult.Controls.Add(new LiteralControl("</td><td width=\"20px\"></td><td>"));
            btnCancel = new ImageButton();
            btnCancel.ID = "btnCancel";
            btnCancel.CausesValidation = false;
            btnCancel.AlternateText = "Cancel";
            StandardResult.Controls.Add(btnCancel);
            StandardResult.Controls.Add(new LiteralControl("</td></tr></table></td></tr></table>"));
            container.Controls.Add(StandardResult);
            StandardResultPopUp = new ModalPopupExtender();
            StandardResultPopUp.ID = "StandardResultPopUp";
            // These are ID strings the extender resolves, so renaming the button, panel or
            // btnCancel without changing them here breaks the popup.
            StandardResultPopUp.TargetControlID = "hiddenTargetControlForModalPopup";
            StandardResultPopUp.PopupControlID = "StandardResult";
            StandardResultPopUp.BackgroundCssClass = "modalBackground";
            StandardResultPopUp.CancelControlID = "btnCancel";
            container.Controls.Add(StandardResultPopUp);
        }
    }
}
