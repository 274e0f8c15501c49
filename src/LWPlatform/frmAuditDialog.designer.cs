namespace LWPlatform {
    
    
    public partial class frmAuditDialog : System.Windows.Forms.Form {
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAuditDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCummit = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblAuditReason = new System.Windows.Forms.Label();
            this.pPrompt = new System.Windows.Forms.Panel();
            this.lblObjectID = new System.Windows.Forms.Label();
            this.lblObject = new System.Windows.Forms.Label();
            this.lblObjectType = new System.Windows.Forms.Label();
            this.lblObjectTyp = new System.Windows.Forms.Label();
            this.lblOldValue = new System.Windows.Forms.Label();
            this.lblOldVal = new System.Windows.Forms.Label();
            this.lblNewValue = new System.Windows.Forms.Label();
            this.lblNewVal = new System.Windows.Forms.Label();
            this.lblItemName = new System.Windows.Forms.Label();
            this.lblChangedItem = new System.Windows.Forms.Label();
            this.cmbReason = new System.Windows.Forms.ComboBox();
            this.pPromptedOnce = new System.Windows.Forms.Panel();
            this.dtgPromptOnces = new System.Windows.Forms.DataGridView();
            this.pReason = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.pPrompt.SuspendLayout();
            this.pPromptedOnce.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgPromptOnces)).BeginInit();
            this.pReason.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(360, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 24);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCummit
            // 
            this.btnCummit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCummit.Location = new System.Drawing.Point(280, 7);
            this.btnCummit.Name = "btnCummit";
            this.btnCummit.Size = new System.Drawing.Size(64, 24);
            this.btnCummit.TabIndex = 8;
            this.btnCummit.Text = "Commit";
            this.btnCummit.UseVisualStyleBackColor = true;
            this.btnCummit.Click += new System.EventHandler(this.btnCummit_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnCummit);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 415);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(694, 47);
            this.panel1.TabIndex = 10;
            // 
            // lblAuditReason
            // 
            this.lblAuditReason.AutoSize = true;
            this.lblAuditReason.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAuditReason.Location = new System.Drawing.Point(1, 14);
            this.lblAuditReason.Name = "lblAuditReason";
            this.lblAuditReason.Size = new System.Drawing.Size(71, 13);
            this.lblAuditReason.TabIndex = 17;
            this.lblAuditReason.Text = "Audit Reason";
            // 
            // pPrompt
            // 
            this.pPrompt.BackColor = System.Drawing.SystemColors.Control;
            this.pPrompt.Controls.Add(this.lblObjectID);
            this.pPrompt.Controls.Add(this.lblObject);
            this.pPrompt.Controls.Add(this.lblObjectType);
            this.pPrompt.Controls.Add(this.lblObjectTyp);
            this.pPrompt.Controls.Add(this.lblOldValue);
            this.pPrompt.Controls.Add(this.lblOldVal);
            this.pPrompt.Controls.Add(this.lblNewValue);
            this.pPrompt.Controls.Add(this.lblNewVal);
            this.pPrompt.Controls.Add(this.lblItemName);
            this.pPrompt.Controls.Add(this.lblChangedItem);
            this.pPrompt.Location = new System.Drawing.Point(23, 21);
            this.pPrompt.Name = "pPrompt";
            this.pPrompt.Size = new System.Drawing.Size(649, 108);
            this.pPrompt.TabIndex = 19;
            // 
            // lblObjectID
            // 
            this.lblObjectID.AutoSize = true;
            this.lblObjectID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblObjectID.Location = new System.Drawing.Point(113, 20);
            this.lblObjectID.Name = "lblObjectID";
            this.lblObjectID.Size = new System.Drawing.Size(19, 13);
            this.lblObjectID.TabIndex = 27;
            this.lblObjectID.Text = "aa";
            // 
            // lblObject
            // 
            this.lblObject.AutoSize = true;
            this.lblObject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblObject.Location = new System.Drawing.Point(3, 20);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new System.Drawing.Size(53, 13);
            this.lblObject.TabIndex = 26;
            this.lblObject.Text = "Object ID";
            // 
            // lblObjectType
            // 
            this.lblObjectType.AutoSize = true;
            this.lblObjectType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblObjectType.Location = new System.Drawing.Point(425, 20);
            this.lblObjectType.Name = "lblObjectType";
            this.lblObjectType.Size = new System.Drawing.Size(19, 13);
            this.lblObjectType.TabIndex = 25;
            this.lblObjectType.Text = "aa";
            // 
            // lblObjectTyp
            // 
            this.lblObjectTyp.AutoSize = true;
            this.lblObjectTyp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblObjectTyp.Location = new System.Drawing.Point(354, 20);
            this.lblObjectTyp.Name = "lblObjectTyp";
            this.lblObjectTyp.Size = new System.Drawing.Size(66, 13);
            this.lblObjectTyp.TabIndex = 24;
            this.lblObjectTyp.Text = "Object Type";
            // 
            // lblOldValue
            // 
            this.lblOldValue.AutoSize = true;
            this.lblOldValue.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOldValue.Location = new System.Drawing.Point(113, 77);
            this.lblOldValue.Name = "lblOldValue";
            this.lblOldValue.Size = new System.Drawing.Size(19, 15);
            this.lblOldValue.TabIndex = 23;
            this.lblOldValue.Text = "aa";
            // 
            // lblOldVal
            // 
            this.lblOldVal.AutoSize = true;
            this.lblOldVal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOldVal.Location = new System.Drawing.Point(3, 77);
            this.lblOldVal.Name = "lblOldVal";
            this.lblOldVal.Size = new System.Drawing.Size(52, 13);
            this.lblOldVal.TabIndex = 22;
            this.lblOldVal.Text = "Old Value";
            // 
            // lblNewValue
            // 
            this.lblNewValue.AutoSize = true;
            this.lblNewValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewValue.Location = new System.Drawing.Point(425, 77);
            this.lblNewValue.Name = "lblNewValue";
            this.lblNewValue.Size = new System.Drawing.Size(19, 13);
            this.lblNewValue.TabIndex = 21;
            this.lblNewValue.Text = "aa";
            // 
            // lblNewVal
            // 
            this.lblNewVal.AutoSize = true;
            this.lblNewVal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewVal.Location = new System.Drawing.Point(354, 77);
            this.lblNewVal.Name = "lblNewVal";
            this.lblNewVal.Size = new System.Drawing.Size(57, 13);
            this.lblNewVal.TabIndex = 20;
            this.lblNewVal.Text = "New Value";
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblItemName.Location = new System.Drawing.Point(113, 46);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(19, 13);
            this.lblItemName.TabIndex = 19;
            this.lblItemName.Text = "aa";
            // 
            // lblChangedItem
            // 
            this.lblChangedItem.AutoSize = true;
            this.lblChangedItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChangedItem.Location = new System.Drawing.Point(3, 46);
            this.lblChangedItem.Name = "lblChangedItem";
            this.lblChangedItem.Size = new System.Drawing.Size(105, 13);
            this.lblChangedItem.TabIndex = 18;
            this.lblChangedItem.Text = "Changed Item Name";
            // 
            // cmbReason
            // 
            this.cmbReason.AllowDrop = true;
            this.cmbReason.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbReason.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbReason.DropDownHeight = 150;
            this.cmbReason.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbReason.FormattingEnabled = true;
            this.cmbReason.IntegralHeight = false;
            this.cmbReason.ItemHeight = 13;
            this.cmbReason.Location = new System.Drawing.Point(110, 11);
            this.cmbReason.MaxLength = 50;
            this.cmbReason.Name = "cmbReason";
            this.cmbReason.Size = new System.Drawing.Size(543, 21);
            this.cmbReason.TabIndex = 1;
            // 
            // pPromptedOnce
            // 
            this.pPromptedOnce.BackColor = System.Drawing.SystemColors.Control;
            this.pPromptedOnce.Controls.Add(this.dtgPromptOnces);
            this.pPromptedOnce.Location = new System.Drawing.Point(23, 21);
            this.pPromptedOnce.Name = "pPromptedOnce";
            this.pPromptedOnce.Size = new System.Drawing.Size(649, 340);
            this.pPromptedOnce.TabIndex = 26;
            // 
            // dtgPromptOnces
            // 
            this.dtgPromptOnces.AllowUserToAddRows = false;
            this.dtgPromptOnces.AllowUserToDeleteRows = false;
            this.dtgPromptOnces.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dtgPromptOnces.ColumnHeadersVisible = false;
            this.dtgPromptOnces.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtgPromptOnces.Location = new System.Drawing.Point(0, 0);
            this.dtgPromptOnces.MultiSelect = false;
            this.dtgPromptOnces.Name = "dtgPromptOnces";
            this.dtgPromptOnces.ReadOnly = true;
            this.dtgPromptOnces.RowHeadersVisible = false;
            this.dtgPromptOnces.RowHeadersWidth = 10;
            this.dtgPromptOnces.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dtgPromptOnces.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtgPromptOnces.Size = new System.Drawing.Size(649, 340);
            this.dtgPromptOnces.TabIndex = 27;
            // 
            // pReason
            // 
            this.pReason.BackColor = System.Drawing.SystemColors.Control;
            this.pReason.Controls.Add(this.cmbReason);
            this.pReason.Controls.Add(this.lblAuditReason);
            this.pReason.Location = new System.Drawing.Point(19, 367);
            this.pReason.Name = "pReason";
            this.pReason.Size = new System.Drawing.Size(663, 41);
            this.pReason.TabIndex = 27;
            // 
            // frmAuditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 462);
            this.Controls.Add(this.pPrompt);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pReason);
            this.Controls.Add(this.pPromptedOnce);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAuditDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AuditTrail";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAuditDialog_FormClosing);
            this.Load += new System.EventHandler(this.AuditDialog_Load);
            this.panel1.ResumeLayout(false);
            this.pPrompt.ResumeLayout(false);
            this.pPrompt.PerformLayout();
            this.pPromptedOnce.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtgPromptOnces)).EndInit();
            this.pReason.ResumeLayout(false);
            this.pReason.PerformLayout();
            this.ResumeLayout(false);
        }
        
        private System.Windows.Forms.Button btnCancel;
        
        private System.Windows.Forms.Button btnCummit;
        
        private System.Windows.Forms.Panel panel1;
        
        private System.Windows.Forms.Label lblAuditReason;
        
        private System.Windows.Forms.Panel pPrompt;
        
        private System.Windows.Forms.Label lblObjectID;
        
        private System.Windows.Forms.Label lblObject;
        
        private System.Windows.Forms.Label lblObjectType;
        
        private System.Windows.Forms.Label lblObjectTyp;
        
        private System.Windows.Forms.Label lblOldValue;
        
        private System.Windows.Forms.Label lblOldVal;
        
        private System.Windows.Forms.Label lblNewValue;
        
        private System.Windows.Forms.Label lblNewVal;
        
        private System.Windows.Forms.Label lblItemName;
        
        private System.Windows.Forms.Label lblChangedItem;
        
        private System.Windows.Forms.ComboBox cmbReason;
        
        private System.Windows.Forms.Panel pPromptedOnce;
        
        private System.Windows.Forms.DataGridView dtgPromptOnces;
        
        private System.Windows.Forms.Panel pReason;
        
        private System.ComponentModel.IContainer components;
    }
}
