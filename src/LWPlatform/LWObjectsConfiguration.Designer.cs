using System;
using System.Drawing;
using System.Windows.Forms;

namespace LWPlatform
{
    partial class LWObjectsConfiguration
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvLWObjects;
        private System.Windows.Forms.GroupBox grpLWObjects;
        private System.Windows.Forms.Label lblObjectDesc;
        private System.Windows.Forms.Label lblObjectName;
        private System.Windows.Forms.CheckBox chkATRequired;
        private System.Windows.Forms.CheckBox chkAuditFromNull;
        private Button btnCancel;
        private Button btnDelete;
        private Button btnAdd;
        private Button btnClose;
        private Button btnSave;
        private TextBox txtObjectDescription;
        private TextBox txtObjectName;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LWObjectsConfiguration));
            this.dgvLWObjects = new System.Windows.Forms.DataGridView();
            this.grpLWObjects = new System.Windows.Forms.GroupBox();
            this.txtObjectDescription = new System.Windows.Forms.TextBox();
            this.txtObjectName = new System.Windows.Forms.TextBox();
            this.chkATRequired = new System.Windows.Forms.CheckBox();
            this.chkAuditFromNull = new System.Windows.Forms.CheckBox();
            this.lblObjectDesc = new System.Windows.Forms.Label();
            this.lblObjectName = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLWObjects)).BeginInit();
            this.grpLWObjects.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvLWObjects
            // 
            this.dgvLWObjects.AllowUserToAddRows = false;
            this.dgvLWObjects.AllowUserToDeleteRows = false;
            this.dgvLWObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLWObjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLWObjects.Location = new System.Drawing.Point(3, 2);
            this.dgvLWObjects.MultiSelect = false;
            this.dgvLWObjects.Name = "dgvLWObjects";
            this.dgvLWObjects.ReadOnly = true;
            this.dgvLWObjects.RowHeadersVisible = false;
            this.dgvLWObjects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLWObjects.Size = new System.Drawing.Size(654, 213);
            this.dgvLWObjects.TabIndex = 7;
            this.dgvLWObjects.SelectionChanged += new System.EventHandler(this.dgvLWObjects_SelectionChanged);
            // 
            // grpLWObjects
            // 
            this.grpLWObjects.Controls.Add(this.txtObjectDescription);
            this.grpLWObjects.Controls.Add(this.txtObjectName);
            this.grpLWObjects.Controls.Add(this.chkATRequired);
            this.grpLWObjects.Controls.Add(this.chkAuditFromNull);
            this.grpLWObjects.Controls.Add(this.lblObjectDesc);
            this.grpLWObjects.Controls.Add(this.lblObjectName);
            this.grpLWObjects.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpLWObjects.Location = new System.Drawing.Point(5, 221);
            this.grpLWObjects.Name = "grpLWObjects";
            this.grpLWObjects.Size = new System.Drawing.Size(652, 123);
            this.grpLWObjects.TabIndex = 10;
            this.grpLWObjects.TabStop = false;
            this.grpLWObjects.Text = "LWObjects Details";
            // 
            // txtObjectDescription
            // 
            this.txtObjectDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtObjectDescription.Location = new System.Drawing.Point(314, 50);
            this.txtObjectDescription.Name = "txtObjectDescription";
            this.txtObjectDescription.Size = new System.Drawing.Size(320, 24);
            this.txtObjectDescription.TabIndex = 27;
            // 
            // txtObjectName
            // 
            this.txtObjectName.BackColor = System.Drawing.SystemColors.Window;
            this.txtObjectName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtObjectName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtObjectName.Location = new System.Drawing.Point(11, 50);
            this.txtObjectName.Name = "txtObjectName";
            this.txtObjectName.ReadOnly = true;
            this.txtObjectName.Size = new System.Drawing.Size(223, 24);
            this.txtObjectName.TabIndex = 26;
            // 
            // chkATRequired
            // 
            this.chkATRequired.AutoSize = true;
            this.chkATRequired.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkATRequired.Location = new System.Drawing.Point(14, 94);
            this.chkATRequired.Name = "chkATRequired";
            this.chkATRequired.Size = new System.Drawing.Size(173, 21);
            this.chkATRequired.TabIndex = 25;
            this.chkATRequired.Text = "Is_Audit_Trail_Required";
            this.chkATRequired.UseVisualStyleBackColor = true;
            // 
            // chkAuditFromNull
            // 
            this.chkAuditFromNull.AutoSize = true;
            this.chkAuditFromNull.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAuditFromNull.Location = new System.Drawing.Point(314, 94);
            this.chkAuditFromNull.Name = "chkAuditFromNull";
            this.chkAuditFromNull.Size = new System.Drawing.Size(227, 21);
            this.chkAuditFromNull.TabIndex = 24;
            this.chkAuditFromNull.Text = "Is_Audit_From_Null_Transaction";
            this.chkAuditFromNull.UseVisualStyleBackColor = true;
            // 
            // lblObjectDesc
            // 
            this.lblObjectDesc.AutoSize = true;
            this.lblObjectDesc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblObjectDesc.Location = new System.Drawing.Point(311, 27);
            this.lblObjectDesc.Name = "lblObjectDesc";
            this.lblObjectDesc.Size = new System.Drawing.Size(121, 17);
            this.lblObjectDesc.TabIndex = 2;
            this.lblObjectDesc.Text = "Object Description";
            // 
            // lblObjectName
            // 
            this.lblObjectName.AutoSize = true;
            this.lblObjectName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblObjectName.Location = new System.Drawing.Point(11, 27);
            this.lblObjectName.Name = "lblObjectName";
            this.lblObjectName.Size = new System.Drawing.Size(88, 17);
            this.lblObjectName.TabIndex = 1;
            this.lblObjectName.Text = "Object Name";
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(319, 373);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Location = new System.Drawing.Point(218, 373);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(95, 23);
            this.btnDelete.TabIndex = 22;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(16, 373);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(95, 23);
            this.btnAdd.TabIndex = 21;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(562, 373);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(95, 23);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(117, 373);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 23);
            this.btnSave.TabIndex = 19;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // LWObjectsConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 409);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpLWObjects);
            this.Controls.Add(this.dgvLWObjects);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LWObjectsConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LWObjects Configuration";
            this.Load += new System.EventHandler(this.LWObjectsConfiguration_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLWObjects)).EndInit();
            this.grpLWObjects.ResumeLayout(false);
            this.grpLWObjects.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
