/*
 * Builds a hidden modal confirmation popup in code inside an UpdatePanel: a message label with Ok
 * and Cancel image buttons in a grey-bordered box. The UpdatePanel, the hidden target button and
 * the box panel are locals, not fields, so later code reaches only the popup panel, label, buttons
 * and extender by field. Ok posts back to OkButton_Click, while Cancel is handled on the client by
 * the extender.
 */
namespace ASP
{
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using AjaxControlToolkit;

    /// <summary>
    /// The control class ASP.NET builds for ~/SampleLogin/MsgConfirmationBox.ascx, which the sample
    /// login pages create: the markup's control tree, built in code.
    /// </summary>
    public class samplelogin_msgconfirmationbox_ascx : global::MsgConfirmationBox
    {
        public samplelogin_msgconfirmationbox_ascx()
        {
            AppRelativeVirtualPath = "~/SampleLogin/MsgConfirmationBox.ascx";
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // Held in a local, so this UpdatePanel is reachable later only through the control
            // tree.
            UpdatePanel panel = new UpdatePanel();
            panel.ID = "UpdatePanel1";
            panel.ContentTemplate = new CompiledTemplateBuilder(BuildContentTemplate);
            Controls.Add(panel);
        }

        private void BuildContentTemplate(Control container)
        {
            MsgConfirmationPopup = new Panel();
            MsgConfirmationPopup.ID = "MsgConfirmationPopup";
            MsgConfirmationPopup.CssClass = "modalPopup";
            MsgConfirmationPopup.Style["display"] = "none";
            container.Controls.Add(MsgConfirmationPopup);
            // The extender needs a target control; this hidden button fills that role, so no
            // visible element opens the popup.
            Button target = new Button();
            target.ID = "hiddenTargetControlForMsgConfirmation";
            target.Style["display"] = "none";
            MsgConfirmationPopup.Controls.Add(target);
            // This panel is the styled box that holds all the content; the extender is given no
            // drag handle.
            Panel dragHandle = new Panel();
            dragHandle.ID = "MsgConfirmationPopupDragHandle";
            dragHandle.Style["background-color"] = "#eceded";
            dragHandle.Style["border"] = "solid 3px Gray";
            MsgConfirmationPopup.Controls.Add(dragHandle);
            dragHandle.Controls.Add(new LiteralControl("<table cellspacing=\"5\" cellpadding=\"0\" border=\"0\" style=\"height:200px;width:100%;text-align:center\"><tr><td>"));
            lblMessage = new Label();
            lblMessage.ID = "lblMessage";
            dragHandle.Controls.Add(lblMessage);
            dragHandle.Controls.Add(new LiteralControl("</td></tr><tr><td align=\"center\"><table><tr><td>"));
            OkButton = new ImageButton();
            OkButton.ID = "OkButton";
            OkButton.AlternateText = "Ok";
            // CausesValidation false lets Ok post back even when validators on the page fail.
            OkButton.CausesValidation = false;
            OkButton.Click += OkButton_Click;
            dragHandle.Controls.Add(OkButton);
            dragHandle.Controls.Add(new LiteralControl("</td><td></td><td>"));
            CancelButton = new ImageButton();
            CancelButton.ID = "CancelButton";
            CancelButton.AlternateText = "Cancel";
            CancelButton.CausesValidation = false;
            dragHandle.Controls.Add(CancelButton);
            dragHandle.Controls.Add(new LiteralControl("</td></tr></table></td></tr></table>"));
            MsgConfirmationModalPopup = new ModalPopupExtender();
            MsgConfirmationModalPopup.ID = "MsgConfirmationModalPopup";
            MsgConfirmationModalPopup.TargetControlID = target.ID;
            MsgConfirmationModalPopup.PopupControlID = MsgConfirmationPopup.ID;
            MsgConfirmationModalPopup.BackgroundCssClass = "modalBackground";
            // Cancel closes the popup on the client and then runs onCancel(), which this control
            // does not define, so the page hosting it must.
            MsgConfirmationModalPopup.CancelControlID = CancelButton.ID;
            MsgConfirmationModalPopup.OnCancelScript = "onCancel()";
            container.Controls.Add(MsgConfirmationModalPopup);
        }
    }
}
