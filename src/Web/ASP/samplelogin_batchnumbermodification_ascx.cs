/*
 * Builds, in code, a hidden modal popup in an UpdatePanel for changing a batch number: it shows
 * the initial value in a label, takes the new one in a text box, and offers Save and Cancel.
 * BuildContentTemplate lays out a bordered table by interleaving literal markup with controls that
 * the Add helpers append to BatchNumPopup. Call order is therefore render order, and BatchNumPopup
 * must exist before any helper runs. Each action has an image button and a hidden plain Button,
 * each wired to its own handler. The ModalPopupExtender links the panel, a hidden target button
 * and a drag handle by their IDs.
 */
namespace ASP
{
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using AjaxControlToolkit;

    /// <summary>
    /// The control class ASP.NET builds for ~/SampleLogin/BatchNumberModification.ascx, which the
    /// sample login pages create: the markup's control tree, built in code.
    /// </summary>
    public class samplelogin_batchnumbermodification_ascx : global::BatchNumberModification
    {
        public samplelogin_batchnumbermodification_ascx()
        {
            AppRelativeVirtualPath = "~/SampleLogin/BatchNumberModification.ascx";
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            UpdatePanel1 = new UpdatePanel();
            UpdatePanel1.ID = "UpdatePanel1";
            UpdatePanel1.ContentTemplate = new CompiledTemplateBuilder(BuildContentTemplate);
            Controls.Add(UpdatePanel1);
        }

        private void BuildContentTemplate(Control container)
        {
            BatchNumPopup = new Panel();
            BatchNumPopup.ID = "BatchNumPopup";
            BatchNumPopup.CssClass = "modalPopup";
            BatchNumPopup.Width = Unit.Pixel(270);
            // Hidden through inline style rather than Visible, so the panel still renders and the
            // extender can show it on the client.
            BatchNumPopup.Style["display"] = "none";
            container.Controls.Add(BatchNumPopup);
            hiddenTargetControlForModalPopup = new Button();
            hiddenTargetControlForModalPopup.ID = "hiddenTargetControlForModalPopup";
            hiddenTargetControlForModalPopup.Style["display"] = "none";
            BatchNumPopup.Controls.Add(hiddenTargetControlForModalPopup);
            BatchNumPopupDragHandle = new Panel();
            BatchNumPopupDragHandle.ID = "BatchNumPopupDragHandle";
            BatchNumPopup.Controls.Add(BatchNumPopupDragHandle);
            BatchNumPopup.Controls.Add(new LiteralControl("<div id=\"BatchNumDiv\"><table border=\"3\" style=\"background-color:#eceded;text-align:left;width:270px\"><tr><td colspan=\"2\" align=\"center\">"));
            lblTitle = AddLabel("lblTitle", "Batch Number");
            BatchNumPopup.Controls.Add(new LiteralControl("</td></tr><tr><td>"));
            LblInitialValue = AddLabel("LblInitialValue", "Initial Value");
            BatchNumPopup.Controls.Add(new LiteralControl(" :</td><td>&nbsp;"));
            // No text is given, so the initial value shows empty until other code sets
            // lblBatchNum.Text.
            lblBatchNum = AddLabel("lblBatchNum", null);
            BatchNumPopup.Controls.Add(new LiteralControl("</td></tr><tr><td colspan=\"2\">"));
            txtBatchNum = new TextBox();
            txtBatchNum.ID = "txtBatchNum";
            // The browser stops input at 24 characters.
            txtBatchNum.MaxLength = 24;
            txtBatchNum.Width = Unit.Pixel(250);
            BatchNumPopup.Controls.Add(txtBatchNum);
            BatchNumPopup.Controls.Add(new LiteralControl("</td></tr><tr><td colspan=\"2\" align=\"center\"><table><tr><td>"));
            // Image and plain buttons are added in pairs; the plain ones start invisible and so
            // are not rendered, leaving only the image buttons clickable on the page.
            SaveButton1 = AddImageButton("SaveButton1", "Save");
            SaveButton1.Click += SaveButton1_Click;
            SaveButton = AddButton("SaveButton", "Save");
            SaveButton.Click += SaveButton_Click;
            BatchNumPopup.Controls.Add(new LiteralControl("</td><td>&nbsp;</td><td>"));
            CancelButton1 = AddImageButton("CancelButton1", "Cancel");
            CancelButton1.Click += CancelButton1_Click;
            CancelButton = AddButton("CancelButton", "Cancel");
            CancelButton.Click += CancelButton_Click;
            BatchNumPopup.Controls.Add(new LiteralControl("</td></tr></table></td></tr></table></div>"));
            BatchNumModalPopup = new ModalPopupExtender();
            BatchNumModalPopup.ID = "BatchNumModalPopup";
            // Reading the ID properties instead of repeating literals keeps the extender in step
            // if one of these IDs changes.
            BatchNumModalPopup.TargetControlID = hiddenTargetControlForModalPopup.ID;
            BatchNumModalPopup.PopupControlID = BatchNumPopup.ID;
            BatchNumModalPopup.BackgroundCssClass = "modalBackground";
            // The popup can be dragged only by this handle panel, which this code leaves without
            // content.
            BatchNumModalPopup.PopupDragHandleControlID = BatchNumPopupDragHandle.ID;
            container.Controls.Add(BatchNumModalPopup);
        }

        /// <summary>
        /// Appends to BatchNumPopup itself, not to the template container; a null text leaves the
        /// label empty.
        /// </summary>
        private Label AddLabel(string id, string text)
        {
            Label label = new Label();
            label.ID = id;
            label.Text = text;
            BatchNumPopup.Controls.Add(label);
            return label;
        }

        private ImageButton AddImageButton(string id, string text)
        {
            ImageButton button = new ImageButton();
            button.ID = id;
            button.AlternateText = text;
            button.CssClass = "Pointer";
            BatchNumPopup.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Visible false means the button is not rendered, so its Click cannot be raised from the
        /// page until some code makes it visible.
        /// </summary>
        private Button AddButton(string id, string text)
        {
            Button button = new Button();
            button.ID = id;
            button.Text = text;
            button.Visible = false;
            BatchNumPopup.Controls.Add(button);
            return button;
        }
    }
}
