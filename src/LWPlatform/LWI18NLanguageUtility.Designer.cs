namespace LWPlatform
{
    partial class LWI18NLanguageUtility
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LWI18NLanguageUtility));
            this.lblDefaultLang = new System.Windows.Forms.Label();
            this.cmbDefaultLang = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.cmbLang = new System.Windows.Forms.ComboBox();
            this.txtLangName = new System.Windows.Forms.TextBox();
            this.lblLangName = new System.Windows.Forms.Label();
            this.txtLangId = new System.Windows.Forms.TextBox();
            this.lblLangId = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.txtLangDescription = new System.Windows.Forms.TextBox();
            this.lblLangDescription = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDefaultLang
            // 
            this.lblDefaultLang.AutoSize = true;
            this.lblDefaultLang.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDefaultLang.Location = new System.Drawing.Point(300, 16);
            this.lblDefaultLang.Name = "lblDefaultLang";
            this.lblDefaultLang.Size = new System.Drawing.Size(133, 17);
            this.lblDefaultLang.TabIndex = 1;
            this.lblDefaultLang.Text = "Reference Language";
            // 
            // cmbDefaultLang
            // 
            this.cmbDefaultLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultLang.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbDefaultLang.FormattingEnabled = true;
            this.cmbDefaultLang.Location = new System.Drawing.Point(303, 32);
            this.cmbDefaultLang.Name = "cmbDefaultLang";
            this.cmbDefaultLang.Size = new System.Drawing.Size(230, 25);
            this.cmbDefaultLang.TabIndex = 0;
            this.cmbDefaultLang.SelectedIndexChanged += new System.EventHandler(this.cmbDefaultLang_SelectedIndexChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(380, 114);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 26);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.btnClose);
            this.groupBox1.Controls.Add(this.cmbLang);
            this.groupBox1.Controls.Add(this.txtLangName);
            this.groupBox1.Controls.Add(this.lblLangName);
            this.groupBox1.Controls.Add(this.txtLangId);
            this.groupBox1.Controls.Add(this.lblLangId);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.txtLangDescription);
            this.groupBox1.Controls.Add(this.lblLangDescription);
            this.groupBox1.Controls.Add(this.cmbDefaultLang);
            this.groupBox1.Controls.Add(this.lblDefaultLang);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(554, 146);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(463, 114);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 26);
            this.btnClose.TabIndex = 17;
            this.btnClose.Text = "&Cancel";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cmbLang
            // 
            this.cmbLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLang.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbLang.FormattingEnabled = true;
            this.cmbLang.Location = new System.Drawing.Point(16, 81);
            this.cmbLang.Name = "cmbLang";
            this.cmbLang.Size = new System.Drawing.Size(216, 25);
            this.cmbLang.TabIndex = 2;
            this.cmbLang.Visible = false;
            this.cmbLang.SelectedIndexChanged += new System.EventHandler(this.cmbLang_SelectedIndexChanged);
            // 
            // txtLangName
            // 
            this.txtLangName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLangName.Location = new System.Drawing.Point(16, 81);
            this.txtLangName.MaxLength = 50;
            this.txtLangName.Name = "txtLangName";
            this.txtLangName.Size = new System.Drawing.Size(216, 24);
            this.txtLangName.TabIndex = 1;
            this.txtLangName.LostFocus += new System.EventHandler(this.txtLangName_LostFocus);
            // 
            // lblLangName
            // 
            this.lblLangName.AutoSize = true;
            this.lblLangName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLangName.Location = new System.Drawing.Point(13, 65);
            this.lblLangName.Name = "lblLangName";
            this.lblLangName.Size = new System.Drawing.Size(107, 17);
            this.lblLangName.TabIndex = 16;
            this.lblLangName.Text = "Language Name";
            // 
            // txtLangId
            // 
            this.txtLangId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLangId.Location = new System.Drawing.Point(16, 33);
            this.txtLangId.Name = "txtLangId";
            this.txtLangId.ReadOnly = true;
            this.txtLangId.Size = new System.Drawing.Size(100, 24);
            this.txtLangId.TabIndex = 15;
            // 
            // lblLangId
            // 
            this.lblLangId.AutoSize = true;
            this.lblLangId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLangId.Location = new System.Drawing.Point(13, 16);
            this.lblLangId.Name = "lblLangId";
            this.lblLangId.Size = new System.Drawing.Size(86, 17);
            this.lblLangId.TabIndex = 14;
            this.lblLangId.Text = "Language ID";
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Location = new System.Drawing.Point(559, 124);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // txtLangDescription
            // 
            this.txtLangDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLangDescription.Location = new System.Drawing.Point(303, 81);
            this.txtLangDescription.MaxLength = 80;
            this.txtLangDescription.Name = "txtLangDescription";
            this.txtLangDescription.Size = new System.Drawing.Size(230, 24);
            this.txtLangDescription.TabIndex = 3;
            // 
            // lblLangDescription
            // 
            this.lblLangDescription.AutoSize = true;
            this.lblLangDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLangDescription.Location = new System.Drawing.Point(300, 65);
            this.lblLangDescription.Name = "lblLangDescription";
            this.lblLangDescription.Size = new System.Drawing.Size(140, 17);
            this.lblLangDescription.TabIndex = 9;
            this.lblLangDescription.Text = "Language Description";
            // 
            // LWI18NLanguageUtility
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(580, 169);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LWI18NLanguageUtility";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LWI18NLanguageUtility";
            this.Load += new System.EventHandler(this.LWI18NLanguageUtility_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDefaultLang;
        private System.Windows.Forms.ComboBox cmbDefaultLang;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtLangDescription;
        private System.Windows.Forms.Label lblLangDescription;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.TextBox txtLangName;
        private System.Windows.Forms.Label lblLangName;
        private System.Windows.Forms.TextBox txtLangId;
        private System.Windows.Forms.Label lblLangId;
        private System.Windows.Forms.ComboBox cmbLang;
        private System.Windows.Forms.Button btnClose;
    }
}
