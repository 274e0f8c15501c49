/*
 * Builds the sample-information control's tree in code. FrameworkInitialize adds an UpdatePanel
 * whose compiled content template calls BuildContentTemplate. That method creates the labels
 * through small helpers, stores each in the code-behind's field of the same name and writes them
 * as caption-and-value table rows. It then adds a two-column user-field grid, four image buttons
 * and the sample-comments child control. Those fields stay null until the panel instantiates the
 * template.
 */
namespace ASP
{
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Infragistics.Web.UI.GridControls;

    /// <summary>
    /// The control class ASP.NET builds for ~/ResultsEntry/SampleInfo.ascx, which the Results Entry page
    /// creates. Its markup is not in the tree: the control tree here holds the controls the
    /// code-behind uses, each caption beside its value, then the user-field grid and the buttons.
    /// </summary>
    public class resultsentry_sampleinfo_ascx : global::ResultsEntry_SampleInfo
    {
        /// <summary>
        /// Gives the control the path of its .ascx file to report as its source.
        /// </summary>
        public resultsentry_sampleinfo_ascx()
        {
            AppRelativeVirtualPath = "~/ResultsEntry/SampleInfo.ascx";
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            UpdatePanel1 = new UpdatePanel();
            UpdatePanel1.ID = "UpdatePanel1";
            // The template runs when the panel instantiates it, so everything built there lives
            // inside the panel's content container.
            UpdatePanel1.ContentTemplate = new CompiledTemplateBuilder(BuildContentTemplate);
            Controls.Add(UpdatePanel1);
        }

        private static Label NewLabel(string id)
        {
            Label label = new Label();
            label.ID = id;
            return label;
        }

        private static ImageButton NewImageButton(string id, ImageClickEventHandler click)
        {
            // Buttons skip page validation on click, and each handler is wired before the button
            // is added.
            ImageButton button = new ImageButton();
            button.ID = id;
            button.CausesValidation = false;
            button.Click += click;
            return button;
        }

        private void BuildContentTemplate(Control container)
        {
            // The title cell spans both columns of the two-column table.
            container.Controls.Add(new LiteralControl("<table class=\"TabsBackground_ResultTemplate\"><tr><td colspan=\"2\" bgcolor=\"#bbc6d4\" style=\"padding: 10px;\">"));
            container.Controls.Add(lblTitle = NewLabel("lblTitle"));
            lblTitle.CssClass = "Screen_Name";
            container.Controls.Add(new LiteralControl("</td></tr>"));
            // Each row pairs a caption label in column 0 with its value label in column 1, and the
            // rows render in array order.
            Label[,] rows =
            {
                { LblSampleId = NewLabel("LblSampleId"), SampleIDLabel = NewLabel("SampleIDLabel") },
                { LblLocCode = NewLabel("LblLocCode"), LocationCodeLabel = NewLabel("LocationCodeLabel") },
                { LboLocDesc = NewLabel("LboLocDesc"), LocationDescriptionLabel = NewLabel("LocationDescriptionLabel") },
                { LblCurrStatus = NewLabel("LblCurrStatus"), StatusLabel = NewLabel("StatusLabel") },
                { LblCollected = NewLabel("LblCollected"), CollectedLabel = NewLabel("CollectedLabel") },
                { LblValidated = NewLabel("LblValidated"), ValidatedLabel = NewLabel("ValidatedLabel") },
                { LblBy = NewLabel("LblBy"), ValidatedByLabel = NewLabel("ValidatedByLabel") },
                { LblSampCollector = NewLabel("LblSampCollector"), SampleCollectorLabel = NewLabel("SampleCollectorLabel") },
                { LblSubmitted = NewLabel("LblSubmitted"), SubmittedLabel = NewLabel("SubmittedLabel") },
                { LblPONo = NewLabel("LblPONo"), PONoLabel = NewLabel("PONoLabel") },
                { LblLoginBy = NewLabel("LblLoginBy"), LoggedInByLabel = NewLabel("LoggedInByLabel") },
                { LblPACode = NewLabel("LblPACode"), ProjectAccountCodeLabel = NewLabel("ProjectAccountCodeLabel") },
                { LblLogFile = NewLabel("LblLogFile"), LoginRecordFile1Label = NewLabel("LoginRecordFile1Label") },
                { LblDueDate = NewLabel("LblDueDate"), OverallDueDateLabel = NewLabel("OverallDueDateLabel") },
                { LblSpecCheck = NewLabel("LblSpecCheck"), SpecificationCheckingLabel = NewLabel("SpecificationCheckingLabel") },
            };
            // GetLength(0) is the row count, 15. Row 0, for example, writes LblSampleId and
            // SampleIDLabel into one two-cell table row.
            for (int row = 0; row < rows.GetLength(0); row++)
            {
                container.Controls.Add(new LiteralControl("<tr><td align=\"left\">"));
                container.Controls.Add(rows[row, 0]);
                container.Controls.Add(new LiteralControl("</td><td align=\"left\">"));
                container.Controls.Add(rows[row, 1]);
                container.Controls.Add(new LiteralControl("</td></tr>"));
            }
            // The grid gets its own row spanning both columns.
            container.Controls.Add(new LiteralControl("<tr><td colspan=\"2\">"));
            UserFieldsView = new WebDataGrid();
            UserFieldsView.ID = "UserFieldsView";
            // Columns are declared rather than generated, so the grid shows only the fields named
            // FieldName and Value. Each column's key and header text are that same name.
            UserFieldsView.AutoGenerateColumns = false;
            UserFieldsView.StyleSetName = "Default";
            UserFieldsView.Width = Unit.Pixel(400);
            foreach (string key in new[] { "FieldName", "Value" })
            {
                BoundDataField field = new BoundDataField();
                field.DataFieldName = key;
                field.Key = key;
                field.Header.Text = key;
                UserFieldsView.Columns.Add(field);
            }
            container.Controls.Add(UserFieldsView);
            // All the buttons share one centred row spanning both columns.
            container.Controls.Add(new LiteralControl("</td></tr><tr><td colspan=\"2\" align=\"center\">"));
            container.Controls.Add(btnComments = NewImageButton("btnComments", btnComments_Click));
            container.Controls.Add(btnSpecialinfo = NewImageButton("btnSpecialinfo", btnSpecialinfo_Click));
            container.Controls.Add(btnObjects = NewImageButton("btnObjects", btnObjects_Click));
            container.Controls.Add(btnCancel = NewImageButton("btnCancel", btnCancel_Click));
            container.Controls.Add(new LiteralControl("</td></tr></table>"));
            // Created with new and prepared against the page, then added inside the template
            // container, so it sits within the update panel.
            SampleComments = new resultsentry_samplecomments_ascx();
            SampleComments.InitializeAsUserControl(Page);
            SampleComments.ID = "SampleComments";
            container.Controls.Add(SampleComments);
        }
    }
}
