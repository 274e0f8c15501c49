/*
 * Builds the narrative-text control's tree in code: an UpdatePanel whose content template holds a
 * title label, a multi-line text box, and Save and Cancel image buttons, laid out in nested
 * tables. The template fills the fields the code-behind uses, so they stay null until the panel
 * instantiates its template.
 */
namespace ASP
{
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// The control class ASP.NET builds for ~/ResultsEntry/NarrativeText.ascx (narrativetext.ascx), which
    /// the Results Entry page creates: the markup's control tree, built in code.
    /// </summary>
    public class resultsentry_narrativetext_ascx : global::ResultsEntry_NarrativeText
    {
        public resultsentry_narrativetext_ascx()
        {
            AppRelativeVirtualPath = "~/ResultsEntry/NarrativeText.ascx";
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            UpdatePanel1 = new UpdatePanel();
            UpdatePanel1.ID = "UpdatePanel1";
            // CompiledTemplateBuilder defers BuildContentTemplate until the panel instantiates the
            // template into its content container. The children therefore live inside the panel
            // and take part in its partial updates.
            UpdatePanel1.ContentTemplate = new CompiledTemplateBuilder(BuildContentTemplate);
            Controls.Add(UpdatePanel1);
        }

        private void BuildContentTemplate(Control container)
        {
            container.Controls.Add(new LiteralControl("<table class=\"TabsBackground_ResultTemplate\"><tr><td bgcolor=\"#bbc6d4\" style=\"padding: 10px;\">"));
            lblTitle = new Label();
            lblTitle.ID = "lblTitle";
            lblTitle.CssClass = "Screen_Name";
            container.Controls.Add(lblTitle);
            container.Controls.Add(new LiteralControl("</td><tr><td align=\"center\"><table><tr><td colspan=\"2\" height=\"5px\"></td></tr><tr><td colspan=\"2\" align=\"center\">"));
            NarrativeTextBox = new TextBox();
            NarrativeTextBox.ID = "NarrativeTextBox";
            NarrativeTextBox.Height = Unit.Pixel(112);
            // Fixed at 348 by 112 pixels and set to multi-line, so it renders as a textarea.
            NarrativeTextBox.TextMode = TextBoxMode.MultiLine;
            NarrativeTextBox.Width = Unit.Pixel(348);
            container.Controls.Add(NarrativeTextBox);
            container.Controls.Add(new LiteralControl("</td></tr><tr><td align=\"center\">"));
            ButtonSave = new ImageButton();
            ButtonSave.ID = "ButtonSave";
            ButtonSave.AlternateText = "Save";
            // Save keeps the default validation, while Cancel below skips it, so cancelling posts
            // back even when validators would fail.
            ButtonSave.Click += ButtonSave_Click;
            container.Controls.Add(ButtonSave);
            container.Controls.Add(new LiteralControl("</td><td align=\"center\">"));
            btnCancel = new ImageButton();
            btnCancel.ID = "btnCancel";
            btnCancel.CausesValidation = false;
            btnCancel.AlternateText = "Cancel";
            btnCancel.Click += ButtonCancel_Click;
            container.Controls.Add(btnCancel);
            container.Controls.Add(new LiteralControl("</td></tr></table></td></tr></table>"));
        }
    }
}
