/*
 * Builds a fixed folder-picker dialog in code: the folder can be typed or picked with a browse
 * button, and OK hands the trimmed text to AppSpec.WriteToAppSpec. A true return closes the modal
 * dialog with DialogResult.OK. A false return shows "Path does not exist" and leaves the dialog
 * open. Cancel closes it through the button's DialogResult without writing anything.
 */
using System;
using System.Windows.Forms;

namespace LWPlatform
{
    /// <summary>
    /// Lets the user choose the folder of the licence control file when ApplicationSpec.xml cannot
    /// be read, and stores it there as LICENSE_SERVER.
    /// </summary>
    public class frmSelectControlDialog : Form
    {
        private readonly TextBox txtFolder = new TextBox { Left = 12, Top = 32, Width = 300 };

        public frmSelectControlDialog()
        {
            Button btnBrowse = new Button { Text = "...", Left = 318, Top = 30, Width = 30 };
            Button btnOK = new Button { Text = Localize.GetLocalText(0, "OK"), Left = 192, Top = 66, Width = 75 };
            // OK has no DialogResult, so the dialog stays open unless BtnOK_Click sets one.
            Button btnCancel = new Button { Text = Localize.GetLocalText(0, "Cancel"), Left = 273, Top = 66, Width = 75, DialogResult = DialogResult.Cancel };
            btnBrowse.Click += new EventHandler(this.BtnBrowse_Click);
            btnOK.Click += new EventHandler(this.BtnOK_Click);
            this.Controls.Add(new Label { Text = Localize.GetLocalText(0, "Control file folder"), Left = 12, Top = 10, Width = 336 });
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(btnBrowse);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            // Enter runs the OK handler and Escape cancels.
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Text = Localize.GetLocalText(0, "Logon Form");
            this.ClientSize = new System.Drawing.Size(360, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        private void BtnBrowse_Click(object sender, EventArgs e)
        {
            // The browser starts at whatever folder is typed and is disposed after use. Cancelling
            // it leaves the text unchanged.
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog { SelectedPath = this.txtFolder.Text })
            {
                if (folderDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtFolder.Text = folderDialog.SelectedPath;
                }
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (AppSpec.WriteToAppSpec(this.txtFolder.Text.Trim()))
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            // The dialog stays open so the folder can be corrected and tried again.
            MessageBox.Show(this, Localize.GetLocalText(0, "Path does not exist"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
    }
}
