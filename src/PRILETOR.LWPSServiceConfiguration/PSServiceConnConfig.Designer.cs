namespace PRILETOR.LWPSServiceConfiguration
{
    partial class PSServiceConnConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSServiceConnConfig));
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.btnGenerateConfigFile = new System.Windows.Forms.Button();
            this.cmbDatabase = new System.Windows.Forms.ComboBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtPlatformServerPath = new System.Windows.Forms.TextBox();
            this.lblPlatformServerPath = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(21, 24);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(131, 14);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "PRILETOR user name";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(21, 68);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(125, 14);
            this.lblPassword.TabIndex = 1;
            this.lblPassword.Text = "PRILETOR password";
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(21, 117);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(123, 14);
            this.lblDatabase.TabIndex = 2;
            this.lblDatabase.Text = "PRILETOR database";
            // 
            // btnGenerateConfigFile
            // 
            this.btnGenerateConfigFile.Location = new System.Drawing.Point(255, 200);
            this.btnGenerateConfigFile.Name = "btnGenerateConfigFile";
            this.btnGenerateConfigFile.Size = new System.Drawing.Size(126, 30);
            this.btnGenerateConfigFile.TabIndex = 4;
            this.btnGenerateConfigFile.Text = "Generate config file";
            this.btnGenerateConfigFile.UseVisualStyleBackColor = true;
            this.btnGenerateConfigFile.Click += new System.EventHandler(this.btnGenerateConfigFile_Click);
            // 
            // cmbDatabase
            // 
            this.cmbDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDatabase.FormattingEnabled = true;
            this.cmbDatabase.Location = new System.Drawing.Point(167, 114);
            this.cmbDatabase.Name = "cmbDatabase";
            this.cmbDatabase.Size = new System.Drawing.Size(214, 21);
            this.cmbDatabase.TabIndex = 2;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(167, 21);
            this.txtUserName.MaxLength = 16;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(214, 21);
            this.txtUserName.TabIndex = 0;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(167, 68);
            this.txtPassword.MaxLength = 16;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(214, 21);
            this.txtPassword.TabIndex = 1;
            // 
            // txtPlatformServerPath
            // 
            this.txtPlatformServerPath.Location = new System.Drawing.Point(167, 164);
            this.txtPlatformServerPath.MaxLength = 32767;
            this.txtPlatformServerPath.Name = "txtPlatformServerPath";
            this.txtPlatformServerPath.Size = new System.Drawing.Size(214, 21);
            this.txtPlatformServerPath.TabIndex = 3;
            // 
            // lblPlatformServerPath
            // 
            this.lblPlatformServerPath.AutoSize = true;
            this.lblPlatformServerPath.Location = new System.Drawing.Point(21, 164);
            this.lblPlatformServerPath.Name = "lblPlatformServerPath";
            this.lblPlatformServerPath.Size = new System.Drawing.Size(120, 14);
            this.lblPlatformServerPath.TabIndex = 10;
            this.lblPlatformServerPath.Text = "Platform Server path";
            // 
            // PSServiceConnConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 245);
            this.Controls.Add(this.txtPlatformServerPath);
            this.Controls.Add(this.lblPlatformServerPath);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.cmbDatabase);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.btnGenerateConfigFile);
            this.Controls.Add(this.lblDatabase);
            this.Font = new System.Drawing.Font("Tahoma", 8.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PSServiceConnConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ProcessScheduler Service connection configuration";
            this.Load += new System.EventHandler(this.PSServiceConnConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.Button btnGenerateConfigFile;
        private System.Windows.Forms.ComboBox cmbDatabase;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtPlatformServerPath;
        private System.Windows.Forms.Label lblPlatformServerPath;
    }
}
