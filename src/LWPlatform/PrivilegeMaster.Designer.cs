namespace LWPlatform
{
    partial class PrivilegeMaster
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrivilegeMaster));
            this.dgvPrivileges = new System.Windows.Forms.DataGridView();
            this.grpPrivilegeDetails = new System.Windows.Forms.GroupBox();
            this.txtURValue = new System.Windows.Forms.TextBox();
            this.txtPrivDesc = new System.Windows.Forms.TextBox();
            this.lblPrivdescr = new System.Windows.Forms.Label();
            this.lblURvalue = new System.Windows.Forms.Label();
            this.btnDeletePrivilege = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrivileges)).BeginInit();
            this.grpPrivilegeDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvPrivileges
            // 
            this.dgvPrivileges.AllowUserToAddRows = false;
            this.dgvPrivileges.AllowUserToDeleteRows = false;
            this.dgvPrivileges.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPrivileges.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrivileges.Location = new System.Drawing.Point(6, 6);
            this.dgvPrivileges.MultiSelect = false;
            this.dgvPrivileges.Name = "dgvPrivileges";
            this.dgvPrivileges.ReadOnly = true;
            this.dgvPrivileges.RowHeadersVisible = false;
            this.dgvPrivileges.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrivileges.Size = new System.Drawing.Size(638, 225);
            this.dgvPrivileges.TabIndex = 7;
            this.dgvPrivileges.SelectionChanged += new System.EventHandler(this.dgvPrivileges_SelectionChanged);
            // 
            // grpPrivilegeDetails
            // 
            this.grpPrivilegeDetails.Controls.Add(this.txtURValue);
            this.grpPrivilegeDetails.Controls.Add(this.txtPrivDesc);
            this.grpPrivilegeDetails.Controls.Add(this.lblPrivdescr);
            this.grpPrivilegeDetails.Controls.Add(this.lblURvalue);
            this.grpPrivilegeDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpPrivilegeDetails.Location = new System.Drawing.Point(6, 234);
            this.grpPrivilegeDetails.Name = "grpPrivilegeDetails";
            this.grpPrivilegeDetails.Size = new System.Drawing.Size(636, 87);
            this.grpPrivilegeDetails.TabIndex = 3;
            this.grpPrivilegeDetails.TabStop = false;
            this.grpPrivilegeDetails.Text = "Privilege Details";
            // 
            // txtURValue
            // 
            this.txtURValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtURValue.Location = new System.Drawing.Point(16, 43);
            this.txtURValue.MaxLength = 16;
            this.txtURValue.Name = "txtURValue";
            this.txtURValue.Size = new System.Drawing.Size(279, 24);
            this.txtURValue.TabIndex = 1;
            // 
            // txtPrivDesc
            // 
            this.txtPrivDesc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPrivDesc.Location = new System.Drawing.Point(339, 43);
            this.txtPrivDesc.MaxLength = 50;
            this.txtPrivDesc.Name = "txtPrivDesc";
            this.txtPrivDesc.Size = new System.Drawing.Size(279, 24);
            this.txtPrivDesc.TabIndex = 2;
            // 
            // lblPrivdescr
            // 
            this.lblPrivdescr.AutoSize = true;
            this.lblPrivdescr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrivdescr.Location = new System.Drawing.Point(339, 27);
            this.lblPrivdescr.Name = "lblPrivdescr";
            this.lblPrivdescr.Size = new System.Drawing.Size(81, 17);
            this.lblPrivdescr.TabIndex = 5;
            this.lblPrivdescr.Text = "PRIVDESCR";
            // 
            // lblURvalue
            // 
            this.lblURvalue.AutoSize = true;
            this.lblURvalue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblURvalue.Location = new System.Drawing.Point(16, 26);
            this.lblURvalue.Name = "lblURvalue";
            this.lblURvalue.Size = new System.Drawing.Size(66, 17);
            this.lblURvalue.TabIndex = 1;
            this.lblURvalue.Text = "URVALUE";
            // 
            // btnDeletePrivilege
            // 
            this.btnDeletePrivilege.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeletePrivilege.Location = new System.Drawing.Point(223, 339);
            this.btnDeletePrivilege.Name = "btnDeletePrivilege";
            this.btnDeletePrivilege.Size = new System.Drawing.Size(95, 23);
            this.btnDeletePrivilege.TabIndex = 6;
            this.btnDeletePrivilege.Text = "Delete";
            this.btnDeletePrivilege.UseVisualStyleBackColor = true;
            this.btnDeletePrivilege.Click += new System.EventHandler(this.btnDeletePrivilege_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(21, 339);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(95, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(530, 339);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(95, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(122, 339);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(324, 339);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PrivilegeMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 376);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDeletePrivilege);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpPrivilegeDetails);
            this.Controls.Add(this.dgvPrivileges);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrivilegeMaster";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Privileges";
            this.Load += new System.EventHandler(this.PrivilegeMaster_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrivileges)).EndInit();
            this.grpPrivilegeDetails.ResumeLayout(false);
            this.grpPrivilegeDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvPrivileges;
        private System.Windows.Forms.GroupBox grpPrivilegeDetails;
        private System.Windows.Forms.TextBox txtPrivDesc;
        private System.Windows.Forms.Label lblPrivdescr;
        private System.Windows.Forms.Label lblURvalue;
        private System.Windows.Forms.TextBox txtURValue;
        private System.Windows.Forms.Button btnDeletePrivilege;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
