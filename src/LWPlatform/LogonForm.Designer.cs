namespace LWPlatform
{
    public partial class LogonForm
    {
        /// <summary>
        /// Settings shared by every LogonForm (see the static properties).
        /// </summary>
        private static int nShutDownTime;
        private static int nLockTime;
        private static int nActivityLockTime;
        private static bool bSingleSignOn;
        private static bool bHideLanguageListBox;
        private static bool bHideDatabaseListBox;

        /// <summary>
        /// True while the session is locked by the system time-out.
        /// </summary>
        private static bool IsTimeOut;

        /// <summary>
        /// Sign-on mode of the chosen database (AD, LOCALGROUP, or empty for the database password).
        /// </summary>
        private string strAuthenticationType;

        /// <summary>
        /// The subscribers of RaiseSystemTimeOutForClient, which the time-out check calls.
        /// </summary>
        private SystemTimeOutForClient systemTimeOutHandlers
        {
            get { return this.RaiseSystemTimeOutForClient; }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LogoPictureBox = new System.Windows.Forms.PictureBox();
            this.UserGroupBox = new System.Windows.Forms.GroupBox();
            this.UserLabel = new System.Windows.Forms.Label();
            this.UserTextBox = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.DatabaseGroupBox = new System.Windows.Forms.GroupBox();
            this.DataBaseListBox = new System.Windows.Forms.ListBox();
            this.LanguageGroupBox = new System.Windows.Forms.GroupBox();
            this.LanguageListBox = new System.Windows.Forms.ListBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnLoginButton = new System.Windows.Forms.Button();
            this.btnCancelButton = new System.Windows.Forms.Button();
            this.UserGroupBox.SuspendLayout();
            this.DatabaseGroupBox.SuspendLayout();
            this.LanguageGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            this.LogoPictureBox.Location = new System.Drawing.Point(0, 0);
            this.LogoPictureBox.Size = new System.Drawing.Size(484, 90);

            this.UserLabel.Location = new System.Drawing.Point(12, 26);
            this.UserLabel.Size = new System.Drawing.Size(80, 20);
            this.UserLabel.Text = "User";
            this.UserTextBox.Location = new System.Drawing.Point(96, 24);
            this.UserTextBox.Size = new System.Drawing.Size(150, 20);
            this.UserTextBox.Enter += new System.EventHandler(this.TextBox_Enter);
            this.PasswordLabel.Location = new System.Drawing.Point(12, 60);
            this.PasswordLabel.Size = new System.Drawing.Size(80, 20);
            this.PasswordLabel.Text = "Password";
            this.PasswordTextBox.Location = new System.Drawing.Point(96, 58);
            this.PasswordTextBox.Size = new System.Drawing.Size(150, 20);
            this.PasswordTextBox.UseSystemPasswordChar = true;
            this.PasswordTextBox.Enter += new System.EventHandler(this.TextBox_Enter);
            this.PasswordTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PasswordTextBox_KeyPress);
            this.UserGroupBox.Controls.Add(this.UserLabel);
            this.UserGroupBox.Controls.Add(this.UserTextBox);
            this.UserGroupBox.Controls.Add(this.PasswordLabel);
            this.UserGroupBox.Controls.Add(this.PasswordTextBox);
            this.UserGroupBox.Location = new System.Drawing.Point(12, 102);
            this.UserGroupBox.Size = new System.Drawing.Size(260, 96);
            this.UserGroupBox.Text = "Login";

            this.DataBaseListBox.Location = new System.Drawing.Point(17, 19);
            this.DataBaseListBox.Size = new System.Drawing.Size(152, 108);
            this.DataBaseListBox.SelectedIndexChanged += new System.EventHandler(this.DataBaseListBox_SelectedIndexChanged);
            this.DatabaseGroupBox.Controls.Add(this.DataBaseListBox);
            this.DatabaseGroupBox.Location = new System.Drawing.Point(287, 102);
            this.DatabaseGroupBox.Size = new System.Drawing.Size(184, 150);
            this.DatabaseGroupBox.Text = "Available Database";

            this.LanguageListBox.Location = new System.Drawing.Point(17, 19);
            this.LanguageListBox.Size = new System.Drawing.Size(226, 56);
            this.LanguageGroupBox.Controls.Add(this.LanguageListBox);
            this.LanguageGroupBox.Location = new System.Drawing.Point(12, 204);
            this.LanguageGroupBox.Size = new System.Drawing.Size(260, 84);
            this.LanguageGroupBox.Text = "Select Language";

            this.btnLoginButton.Size = new System.Drawing.Size(75, 23);
            this.btnLoginButton.Text = "OK";
            this.btnLoginButton.Click += new System.EventHandler(this.LoginButton_Click);
            this.btnCancelButton.Size = new System.Drawing.Size(75, 23);
            this.btnCancelButton.Text = "Cancel";
            this.btnCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.Controls.Add(this.btnLoginButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancelButton, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(303, 262);
            this.tableLayoutPanel1.Size = new System.Drawing.Size(168, 30);

            this.AcceptButton = this.btnLoginButton;
            this.CancelButton = this.btnCancelButton;
            this.ClientSize = new System.Drawing.Size(484, 302);
            this.Controls.Add(this.LogoPictureBox);
            this.Controls.Add(this.UserGroupBox);
            this.Controls.Add(this.DatabaseGroupBox);
            this.Controls.Add(this.LanguageGroupBox);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Logon";
            this.Shown += new System.EventHandler(this.LogonForm_Shown);
            this.UserGroupBox.ResumeLayout(false);
            this.UserGroupBox.PerformLayout();
            this.DatabaseGroupBox.ResumeLayout(false);
            this.LanguageGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
