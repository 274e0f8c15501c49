/*
 * Builds a fixed, topmost password dialog in code and checks the typed password with
 * UserManagement.IsValidPassword for LogonInfo.UserID in LogonInfo.DatabaseName. A match sets
 * DialogResult.OK, which closes the modal dialog. A mismatch keeps it open for another try, and
 * Cancel closes it through the button's own DialogResult without any check.
 */
using System;
using System.Windows.Forms;

namespace LWPlatform
{
    /// <summary>
    /// Asks the signed-in user for the password again, e.g. after the system time-out locked the
    /// session. OK once the password matches USERHEAD; Cancel gives the session up.
    /// </summary>
    public class ReAuthenticationForm : Form
    {
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true, Left = 12, Top = 40, Width = 260 };

        public ReAuthenticationForm()
        {
            Button btnOK = new Button { Text = Localize.GetLocalText(0, "OK"), Left = 116, Top = 72, Width = 75 };
            // Only Cancel carries a DialogResult. OK has none, so pressing it closes nothing by
            // itself and BtnOK_Click alone decides.
            Button btnCancel = new Button { Text = Localize.GetLocalText(0, "Cancel"), Left = 197, Top = 72, Width = 75, DialogResult = DialogResult.Cancel };
            btnOK.Click += new EventHandler(this.BtnOK_Click);
            // The initials are read once here, so LogonInfo.UserInitials must be set before the
            // form is constructed.
            this.Controls.Add(new Label { Text = Localize.GetLocalText(0, "Password for") + " " + LogonInfo.UserInitials, Left = 12, Top = 14, Width = 260 });
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            // Enter runs the password check and Escape cancels.
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 108);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.TopMost = true;
        }

        /// <summary>
        /// Why the password is asked for; it is shown as the caption.
        /// </summary>
        public AuthenticationMode TheAuthenticationMode { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            // The caption is set at load, not in the constructor, because TheAuthenticationMode is
            // assigned after construction. SYSTEMTIMEOUT is the enum's zero value, so a mode left
            // unset still gives "System time-out".
            this.Text = Localize.GetLocalText(0, this.TheAuthenticationMode == AuthenticationMode.SYSTEMTIMEOUT ? "System time-out" : "Sign in");
            base.OnLoad(e);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (new UserManagement().IsValidPassword(LogonInfo.UserID, this.txtPassword.Text, LogonInfo.DatabaseName))
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            MessageBox.Show(this, Localize.GetLocalText(0, "Invalid password"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            // Selecting the rejected text lets the next typing replace it.
            this.txtPassword.SelectAll();
            this.txtPassword.Focus();
        }
    }
}
