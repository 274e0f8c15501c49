/*
 * Builds the Results Entry detail control's whole control tree in code instead of parsing markup.
 * FrameworkInitialize creates each label, text box, button and calendar extender through small
 * factory helpers. It stores each one in the code-behind's field of the same name and lays them
 * out in a four-column table with AddRows. It then appends the button row and three child user
 * controls, each created with new and prepared against the page. Control IDs equal the field
 * names, so lookups and posted-back values keep matching those fields.
 */
namespace ASP
{
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using AjaxControlToolkit;

    /// <summary>
    /// The control class ASP.NET builds for ~/ResultsEntry/DetailResultEntry.ascx, which the Results Entry
    /// page creates. Its markup is not in the tree: the control tree here holds the controls the
    /// code-behind uses, each caption beside its value (the captions are set by LoadI18NStrings),
    /// the buttons, the audit-reason dialog and the comment popups.
    /// </summary>
    public class resultsentry_detailresultentry_ascx : global::ResultsEntry_DetailResultEntry
    {
        /// <summary>
        /// Sets the path the control reports as its source, which relative URLs inside it are
        /// resolved against.
        /// </summary>
        public resultsentry_detailresultentry_ascx()
        {
            AppRelativeVirtualPath = "~/ResultsEntry/DetailResultEntry.ascx";
        }

        /// <summary>
        /// Only the ID is set here; the text comes later from the code-behind.
        /// </summary>
        private static Label NewLabel(string id)
        {
            Label label = new Label();
            label.ID = id;
            return label;
        }

        private static TextBox NewTextBox(string id)
        {
            TextBox textBox = new TextBox();
            textBox.ID = id;
            return textBox;
        }

        /// <summary>
        /// Every button made here skips page validation on click, so even Save posts back without
        /// validators running. Its handler is wired before the button joins the tree.
        /// </summary>
        private static ImageButton NewImageButton(string id, ImageClickEventHandler click)
        {
            ImageButton button = new ImageButton();
            button.ID = id;
            button.CausesValidation = false;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// The target is matched by control ID, so the extender must share a naming container with
        /// that text box.
        /// </summary>
        private static CalendarExtender NewCalendarExtender(string id, string targetControlId)
        {
            CalendarExtender extender = new CalendarExtender();
            extender.ID = id;
            extender.TargetControlID = targetControlId;
            return extender;
        }

        /// <summary>
        /// Adds the cells as table rows of four: caption, value, caption, value.
        /// </summary>
        private void AddRows(params Control[] cells)
        {
            // Cell i opens a row when i % 4 is 0 and otherwise starts a new cell; a row closes
            // after the cell where i % 4 is 3, or after the last cell. With 6 cells, cells 0–3
            // fill one row, and cells 4–5 fill a second row that is closed after cell 5 with only
            // two cells.
            for (int cell = 0; cell < cells.Length; cell++)
            {
                Controls.Add(new LiteralControl(cell % 4 == 0 ? "<tr><td align=\"left\">" : "</td><td align=\"left\">"));
                Controls.Add(cells[cell]);
                if (cell % 4 == 3 || cell == cells.Length - 1)
                    Controls.Add(new LiteralControl("</td></tr>"));
            }
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // The title row spans all four columns; the table it opens is closed only after the
            // button row.
            Controls.Add(new LiteralControl("<table class=\"TabsBackground_ResultTemplate\"><tr><td colspan=\"4\" bgcolor=\"#bbc6d4\" style=\"padding: 10px;\">"));
            Controls.Add(lblTitle = NewLabel("lblTitle"));
            lblTitle.CssClass = "Screen_Name";
            Controls.Add(new LiteralControl("</td></tr>"));
            // The 60 cells make 15 full rows. Empty LiteralControls pad captions that have no
            // value, so the analysis heading takes its own pair slots and the specification
            // heading fills a whole row. Adding or removing a single cell shifts every later
            // caption into its neighbour's column.
            AddRows(
                lblSampleId = NewLabel("lblSampleId"), lblSampleIdValue = NewLabel("lblSampleIdValue"),
                lblLocCode = NewLabel("lblLocCode"), lblLocCodeValue = NewLabel("lblLocCodeValue"),
                lblLocDesc = NewLabel("lblLocDesc"), lblLocDescValue = NewLabel("lblLocDescValue"),
                lblUserField1 = NewLabel("lblUserField1"), lblUserField1Value = NewLabel("lblUserField1Value"),
                lblUserField2 = NewLabel("lblUserField2"), lblUserField2Value = NewLabel("lblUserField2Value"),
                lblAnalysisData = NewLabel("lblAnalysisData"), new LiteralControl(), lblAnalName = NewLabel("lblAnalName"), new LiteralControl(),
                LblMethodRef = NewLabel("LblMethodRef"), LblMethodRefValue = NewLabel("LblMethodRefValue"),
                lblUnits = NewLabel("lblUnits"), lblUnitsValue = NewLabel("lblUnitsValue"),
                lblValidated = NewLabel("lblValidated"), lblValidatedValue = NewLabel("lblValidatedValue"),
                lblDuedate = NewLabel("lblDuedate"), lblDueDateValue = NewLabel("lblDueDateValue"),
                lblCurObjects = NewLabel("lblCurObjects"), btnAnalObjects = NewImageButton("btnAnalObjects", btnAnalObjects_Click),
                lblResultSpec = NewLabel("lblResultSpec"), new LiteralControl(), new LiteralControl(), new LiteralControl(),
                lblLowerspecification = NewLabel("lblLowerspecification"), lblLowerSpec = NewLabel("lblLowerSpec"),
                lblLowerwarning = NewLabel("lblLowerwarning"), lblLowerWarn = NewLabel("lblLowerWarn"),
                lblTarget = NewLabel("lblTarget"), lblTargetValue = NewLabel("lblTargetValue"),
                lblUpperwarning = NewLabel("lblUpperwarning"), lblUpperWarn = NewLabel("lblUpperWarn"),
                lblUpperspecification = NewLabel("lblUpperspecification"), lblUpperSpec = NewLabel("lblUpperSpec"),
                lblResult = NewLabel("lblResult"), TxtResult = NewTextBox("TxtResult"),
                lblSecondaryResult = NewLabel("lblSecondaryResult"), TxtSecondRes = NewTextBox("TxtSecondRes"),
                lblQualifier = NewLabel("lblQualifier"), TxtQualifier = NewTextBox("TxtQualifier"),
                lblDilutionfactor = NewLabel("lblDilutionfactor"), TxtDilution = NewTextBox("TxtDilution"),
                lblMDL = NewLabel("lblMDL"), TxtMDL = NewTextBox("TxtMDL"),
                lblPQL = NewLabel("lblPQL"), TxtPQL = NewTextBox("TxtPQL"),
                lblAnalystinitials = NewLabel("lblAnalystinitials"), TxtInitial = NewTextBox("TxtInitial"),
                lblStartdate = NewLabel("lblStartdate"), TxtStartDate = NewTextBox("TxtStartDate"),
                lblStarttime = NewLabel("lblStarttime"), TxtStartTime = NewTextBox("TxtStartTime"),
                lblEnddate = NewLabel("lblEnddate"), TxtEndDate = NewTextBox("TxtEndDate"),
                lblEndtime = NewLabel("lblEndtime"), TxtEndTime = NewTextBox("TxtEndTime"));
            // The extenders come after the text boxes they target, following the last data row.
            Controls.Add(calendarButtonExtender = NewCalendarExtender("calendarButtonExtender", "TxtStartDate"));
            Controls.Add(CalendarExtender1 = NewCalendarExtender("CalendarExtender1", "TxtEndDate"));
            // All the buttons share one centred cell below the data rows.
            Controls.Add(new LiteralControl("<tr><td colspan=\"4\" align=\"center\">"));
            Controls.Add(btnSampleComment = NewImageButton("btnSampleComment", btnSampleComment_Click));
            Controls.Add(btnAnalComment = NewImageButton("btnAnalComment", btnAnalComment_Click));
            Controls.Add(btnAnalSpecInfo = NewImageButton("btnAnalSpecInfo", btnAnalSpecInfo_Click));
            Controls.Add(btnSave = NewImageButton("btnSave", btnSave_Click));
            Controls.Add(btnCancel = NewImageButton("btnCancel", btnCancel_Click));
            Controls.Add(new LiteralControl("</td></tr></table>"));
            // Each child control is created with new rather than loaded from its file.
            // InitializeAsUserControl(Page) prepares it against the page before its ID is set and
            // it joins the tree.
            AuditTrailResultDialogWindow = new resultsentry_usercontrols_audittraildialog_ascx();
            AuditTrailResultDialogWindow.InitializeAsUserControl(Page);
            AuditTrailResultDialogWindow.ID = "AuditTrailResultDialogWindow";
            Controls.Add(AuditTrailResultDialogWindow);
            AnalysisComments = new resultsentry_analysiscomments_ascx();
            AnalysisComments.InitializeAsUserControl(Page);
            AnalysisComments.ID = "AnalysisComments";
            Controls.Add(AnalysisComments);
            SampleComments = new resultsentry_samplecomments_ascx();
            SampleComments.InitializeAsUserControl(Page);
            SampleComments.ID = "SampleComments";
            Controls.Add(SampleComments);
        }
    }
}
