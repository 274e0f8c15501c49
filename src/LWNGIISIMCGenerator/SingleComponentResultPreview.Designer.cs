namespace LWNGIISIMCGenerator
{
    partial class SingleComponentResultPreview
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleComponentResultPreview));
            this.dgvNGIIXML = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOk = new System.Windows.Forms.Button();
            this.rbExpand = new System.Windows.Forms.RadioButton();
            this.rbCollapse = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNGIIXML)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvNGIIXML
            // 
            this.dgvNGIIXML.AllowUserToAddRows = false;
            this.dgvNGIIXML.AllowUserToDeleteRows = false;
            this.dgvNGIIXML.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNGIIXML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNGIIXML.Location = new System.Drawing.Point(4, 53);
            this.dgvNGIIXML.Margin = new System.Windows.Forms.Padding(4);
            this.dgvNGIIXML.Name = "dgvNGIIXML";
            this.dgvNGIIXML.RowHeadersVisible = false;
            this.dgvNGIIXML.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvNGIIXML.Size = new System.Drawing.Size(848, 450);
            this.dgvNGIIXML.TabIndex = 0;
            this.dgvNGIIXML.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvNGIIXML_KeyDown);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.Controls.Add(this.btnOk, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.rbExpand, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.rbCollapse, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(4, 4);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(848, 41);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.Location = new System.Drawing.Point(752, 4);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(92, 33);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // rbExpand
            // 
            this.rbExpand.AutoSize = true;
            this.rbExpand.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbExpand.Location = new System.Drawing.Point(561, 4);
            this.rbExpand.Margin = new System.Windows.Forms.Padding(4);
            this.rbExpand.Name = "rbExpand";
            this.rbExpand.Size = new System.Drawing.Size(76, 33);
            this.rbExpand.TabIndex = 1;
            this.rbExpand.TabStop = true;
            this.rbExpand.Text = "Expand";
            this.rbExpand.UseVisualStyleBackColor = true;
            this.rbExpand.CheckedChanged += new System.EventHandler(this.rbExpand_CheckedChanged);
            // 
            // rbCollapse
            // 
            this.rbCollapse.AutoSize = true;
            this.rbCollapse.Dock = System.Windows.Forms.DockStyle.Right;
            this.rbCollapse.Location = new System.Drawing.Point(661, 4);
            this.rbCollapse.Margin = new System.Windows.Forms.Padding(4);
            this.rbCollapse.Name = "rbCollapse";
            this.rbCollapse.Size = new System.Drawing.Size(83, 33);
            this.rbCollapse.TabIndex = 2;
            this.rbCollapse.TabStop = true;
            this.rbCollapse.Text = "Collapse";
            this.rbCollapse.UseVisualStyleBackColor = true;
            this.rbCollapse.CheckedChanged += new System.EventHandler(this.rbCollapse_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgvNGIIXML, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(856, 507);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // SingleComponentResultPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(856, 507);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SingleComponentResultPreview";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Single component result preview/edit";
            this.Load += new System.EventHandler(this.SingleComponentResultPreview_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNGIIXML)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvNGIIXML;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.RadioButton rbExpand;
        private System.Windows.Forms.RadioButton rbCollapse;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
