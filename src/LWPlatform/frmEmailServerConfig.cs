/*
 * Loads the stored outgoing mail settings into a small dialog, lets a user who holds the config
 * privilege edit them, and writes them back. One EmailServer instance serves the whole life of the
 * form: the Load handler fills the fields from it and then checks the privilege on it, and the OK
 * handler validates the fields and hands their text back through it. Labels are localized at Load,
 * overwriting the designer text. Escape and Cancel both close the dialog.
 */
using System;
using System.Windows.Forms;

namespace LWPlatform
{
    /// <summary>
    /// Dialog that loads, checks and saves the outgoing mail server settings through EmailServer.
    /// </summary>
    public class frmEmailServerConfig : System.Windows.Forms.Form
    {
        #region Variable
        /// <summary>
        /// Created in the constructor and used by both Load and OK, so the settings are read and
        /// saved through the same object.
        /// </summary>
        EmailServer theEmailServer;
        #endregion Variable

        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox GrpServerConfig;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblSenderPwd;
        private System.Windows.Forms.Label lblSenderAddr;
        private System.Windows.Forms.TextBox txtSenderAddr;
        private System.Windows.Forms.TextBox txtSenderPwd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkUseSSL;
        private System.Windows.Forms.TextBox txtServerPort;
        private System.Windows.Forms.Label lblSenderPort;
        #endregion Controls

        #region Constructor

        public frmEmailServerConfig()
        {
            InitializeComponent();
            // No settings are read here; GetServerConfig runs only when the Load event fires.
            theEmailServer = new EmailServer();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each Localize.GetLocalText call takes a numeric id and a default English text, and the
        /// results replace the designer strings. Because it runs at Load, the designer texts show
        /// only until the form is first displayed.
        /// </summary>
        private void RefreshGUI()
        {
            this.Text = Localize.GetLocalText(0, "PRILETOR") + " - " + Localize.GetLocalText(0, "Email Configuration");
            lblServerName.Text = Localize.GetLocalText(12078, "SMTP Server Name");
            lblSenderAddr.Text = Localize.GetLocalText(12096, "Sender Address");
            lblSenderPwd.Text = Localize.GetLocalText(12097, "Sender Password");
            lblSenderPort.Text = Localize.GetLocalText(0, "SMTP Server Port");
            chkUseSSL.Text = Localize.GetLocalText(0, "Use SSL");
            btnOK.Text = Localize.GetLocalText(3, "OK");
            btnCancel.Text = Localize.GetLocalText(2, "Cancel");
        }
        #endregion

        #region Events

        private void SetDatabaseValues()
        {
            // Must run before the fields are filled, since they read its properties.
            theEmailServer.GetServerConfig();
            txtServerName.Text = theEmailServer.ServerName;
            txtSenderAddr.Text = theEmailServer.SenderAddress;
            txtSenderPwd.Text = theEmailServer.SenderPassword;
            // The port goes back into a plain text box, so on save it returns to SetServerConfig
            // as text, not as a number.
            txtServerPort.Text = Convert.ToString(theEmailServer.ServerPort);
            chkUseSSL.Checked = theEmailServer.IsUseSSL;
        }

        private void frmEmailServerConfig_Load(object sender, System.EventArgs e)
        {
            RefreshGUI();
            SetDatabaseValues();

            // Runs after the values are loaded, so a user without the privilege still sees the
            // stored settings, read-only. Cancel stays enabled so the dialog can be closed.
            if( !theEmailServer.ChkServerConfigPriv() )
            {
                txtServerName.Enabled = false;
                txtSenderAddr.Enabled = false;
                txtSenderPwd.Enabled = false;
                txtServerPort.Enabled = false;
                chkUseSSL.Enabled = false;
                btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// Wired to the OK button. The dialog reaches SetServerConfig only when all four text boxes
        /// hold something other than spaces and the port parses as an Int32.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Checks run in field order and stop at the first blank one, so only one message is
            // shown per click.
            if( txtServerName.Text.Trim().Length == 0 )
            {
                MessageBox.Show(Localize.GetLocalText(12079, "Please, Enter Server Name"), 
                    Localize.GetLocalText(12077, "Configure Server"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if( txtSenderAddr.Text.Trim().Length == 0 )
            {
                MessageBox.Show(Localize.GetLocalText(12080, "Please, Enter Email Address"), 
                    Localize.GetLocalText(12077, "Configure Server"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A password made only of spaces counts as empty.
            if( txtSenderPwd.Text.Trim().Length == 0 )
            {
                MessageBox.Show(Localize.GetLocalText(12081, "Please, Enter Password"), 
                    Localize.GetLocalText(12077, "Configure Server"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if( txtServerPort.Text.Trim().Length == 0 )
            {
                MessageBox.Show(Localize.GetLocalText(0, "Please, Enter Server Port"),
                    Localize.GetLocalText(12077, "Configure Server"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            int lPort = 0;
            // TryParse with default settings allows a leading sign, so "0" and "-5" pass, while
            // "25a" or "2 5" fail. For example, " 25 " passes every check, and " 25 " with its
            // spaces is what gets saved.
            if ( !Int32.TryParse(txtServerPort.Text.Trim(), out lPort) )
            {
                MessageBox.Show(Localize.GetLocalText(0, "Please, Enter valid Server Port"),
                    Localize.GetLocalText(12077, "Configure Server"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // TryParse above only validates the port; lPort is not used. The untrimmed text of
            // each field is passed, so the trimmed checks above reject only blank values.
            bool lblnResult = theEmailServer.SetServerConfig( txtServerName.Text, txtSenderAddr.Text, txtSenderPwd.Text, txtServerPort.Text, chkUseSSL.Checked);
            // SetServerConfig's bool alone picks the message. A success uses an information icon
            // and a failure uses an error icon.
            if (lblnResult)
            {
                MessageBox.Show(Localize.GetLocalText(12098, "Server Configuration saved"), 
                    Localize.GetLocalText(12077, "Configure Server"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } 
            else 
            {
                MessageBox.Show(Localize.GetLocalText(12099, "Error in saving Server Configuration"), 
                    Localize.GetLocalText(12077, "Configure Server"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Closes in both outcomes, so after a failed save the entries are not kept for another
            // try.
            this.Close();	
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes whichever form is active, which is this dialog only while it has focus.
            Form.ActiveForm.Close();
        }

        private void txtSenderAddr_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // KeyChar is widened to its UTF-16 code so that ranges can be compared. Letters
            // outside ASCII, such as 'é' (233), fall outside every range and are rejected.
            int charCode = e.KeyChar;
            // Lets through only ASCII digits (48–57), upper- and lower-case letters (65–90,
            // 97–122), '_', '-', '.', backspace (8) and '@' (64). Every other typed character is
            // swallowed.
            if ((charCode>47 && charCode<58) || (charCode>64 && charCode<91)||(charCode>96 && charCode<123) || (e.KeyChar == '_' || e.KeyChar == '-'|| e.KeyChar == '.' || charCode==8 || charCode==64))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void frmEmailServerConfig_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Compares the numeric key value against Escape, so modifiers held with it are not
            // checked here, unlike in ProcessDialogKey.
            if(e.KeyValue == (int)Keys.Escape)
            {
                Form.ActiveForm.Close();
            }
        }

        /// <summary>
        /// Escape is handled here, before the focused text box sees it. Returning true consumes the
        /// key. Escape with any modifier goes on to the base handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (ModifierKeys == Keys.None && keyData == Keys.Escape)
            {
                Form.ActiveForm.Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the component container only on an explicit dispose. The base call then
        /// releases the form and the controls it contains.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the handlers: OK to btnSave_Click, Cancel to
        /// btnCancel_Click, KeyPress on the sender address box only, and Load and KeyDown on the
        /// form. Every text box is capped at 50 characters, the password box masks input with '*',
        /// and tab order runs through name, address, password, port and then SSL inside the group.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmailServerConfig));
            this.GrpServerConfig = new System.Windows.Forms.GroupBox();
            this.chkUseSSL = new System.Windows.Forms.CheckBox();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.lblSenderPort = new System.Windows.Forms.Label();
            this.txtSenderPwd = new System.Windows.Forms.TextBox();
            this.txtSenderAddr = new System.Windows.Forms.TextBox();
            this.lblSenderPwd = new System.Windows.Forms.Label();
            this.lblSenderAddr = new System.Windows.Forms.Label();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.lblServerName = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.GrpServerConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // GrpServerConfig
            // 
            this.GrpServerConfig.Controls.Add(this.chkUseSSL);
            this.GrpServerConfig.Controls.Add(this.txtServerPort);
            this.GrpServerConfig.Controls.Add(this.lblSenderPort);
            this.GrpServerConfig.Controls.Add(this.txtSenderPwd);
            this.GrpServerConfig.Controls.Add(this.txtSenderAddr);
            this.GrpServerConfig.Controls.Add(this.lblSenderPwd);
            this.GrpServerConfig.Controls.Add(this.lblSenderAddr);
            this.GrpServerConfig.Controls.Add(this.txtServerName);
            this.GrpServerConfig.Controls.Add(this.lblServerName);
            this.GrpServerConfig.Location = new System.Drawing.Point(8, 1);
            this.GrpServerConfig.Name = "GrpServerConfig";
            this.GrpServerConfig.Size = new System.Drawing.Size(422, 205);
            this.GrpServerConfig.TabIndex = 2;
            this.GrpServerConfig.TabStop = false;
            // 
            // chkUseSSL
            // 
            this.chkUseSSL.AutoSize = true;
            this.chkUseSSL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUseSSL.Location = new System.Drawing.Point(130, 173);
            this.chkUseSSL.Name = "chkUseSSL";
            this.chkUseSSL.Size = new System.Drawing.Size(68, 17);
            this.chkUseSSL.TabIndex = 10;
            this.chkUseSSL.Text = "Use SSL";
            this.chkUseSSL.UseVisualStyleBackColor = true;
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(130, 136);
            this.txtServerPort.MaxLength = 50;
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Size = new System.Drawing.Size(261, 20);
            this.txtServerPort.TabIndex = 9;
            // 
            // lblSenderPort
            // 
            this.lblSenderPort.AutoSize = true;
            this.lblSenderPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSenderPort.Location = new System.Drawing.Point(19, 139);
            this.lblSenderPort.Name = "lblSenderPort";
            this.lblSenderPort.Size = new System.Drawing.Size(93, 13);
            this.lblSenderPort.TabIndex = 8;
            this.lblSenderPort.Text = "SMTP Server Port";
            // 
            // txtSenderPwd
            // 
            this.txtSenderPwd.Location = new System.Drawing.Point(130, 101);
            this.txtSenderPwd.MaxLength = 50;
            this.txtSenderPwd.Name = "txtSenderPwd";
            this.txtSenderPwd.PasswordChar = '*';
            this.txtSenderPwd.Size = new System.Drawing.Size(261, 20);
            this.txtSenderPwd.TabIndex = 7;
            // 
            // txtSenderAddr
            // 
            this.txtSenderAddr.Location = new System.Drawing.Point(130, 64);
            this.txtSenderAddr.MaxLength = 50;
            this.txtSenderAddr.Name = "txtSenderAddr";
            this.txtSenderAddr.Size = new System.Drawing.Size(261, 20);
            this.txtSenderAddr.TabIndex = 6;
            this.txtSenderAddr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSenderAddr_KeyPress);
            // 
            // lblSenderPwd
            // 
            this.lblSenderPwd.AutoSize = true;
            this.lblSenderPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSenderPwd.Location = new System.Drawing.Point(19, 101);
            this.lblSenderPwd.Name = "lblSenderPwd";
            this.lblSenderPwd.Size = new System.Drawing.Size(96, 13);
            this.lblSenderPwd.TabIndex = 5;
            this.lblSenderPwd.Text = "Sender Password :";
            // 
            // lblSenderAddr
            // 
            this.lblSenderAddr.AutoSize = true;
            this.lblSenderAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSenderAddr.Location = new System.Drawing.Point(19, 64);
            this.lblSenderAddr.Name = "lblSenderAddr";
            this.lblSenderAddr.Size = new System.Drawing.Size(88, 13);
            this.lblSenderAddr.TabIndex = 4;
            this.lblSenderAddr.Text = "Sender Address :";
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(130, 24);
            this.txtServerName.MaxLength = 50;
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(261, 20);
            this.txtServerName.TabIndex = 3;
            // 
            // lblServerName
            // 
            this.lblServerName.AutoSize = true;
            this.lblServerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServerName.Location = new System.Drawing.Point(19, 27);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(102, 13);
            this.lblServerName.TabIndex = 2;
            this.lblServerName.Text = "SMTP Server Name";
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(275, 211);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(356, 211);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmEmailServerConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 242);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.GrpServerConfig);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEmailServerConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PRILETOR - Email Configuration";
            this.Load += new System.EventHandler(this.frmEmailServerConfig_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEmailServerConfig_KeyDown);
            this.GrpServerConfig.ResumeLayout(false);
            this.GrpServerConfig.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
