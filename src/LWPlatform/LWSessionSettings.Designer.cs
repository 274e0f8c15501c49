namespace LWPlatform
{
    partial class LWSessionSettings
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.txtShutDownIntervalTime = new System.Windows.Forms.TextBox();
            this.txtLockIntervalTime = new System.Windows.Forms.TextBox();
            this.lblMin2 = new System.Windows.Forms.Label();
            this.lblShutdown = new System.Windows.Forms.Label();
            this.lblMin1 = new System.Windows.Forms.Label();
            this.lblTimeout = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnClose);
            this.groupBox1.Controls.Add(this.txtShutDownIntervalTime);
            this.groupBox1.Controls.Add(this.txtLockIntervalTime);
            this.groupBox1.Controls.Add(this.lblMin2);
            this.groupBox1.Controls.Add(this.lblShutdown);
            this.groupBox1.Controls.Add(this.lblMin1);
            this.groupBox1.Controls.Add(this.lblTimeout);
            this.groupBox1.Controls.Add(this.btnApply);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(307, 192);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Configure Time";
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(156, 147);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // txtShutDownIntervalTime
            // 
            this.txtShutDownIntervalTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtShutDownIntervalTime.Location = new System.Drawing.Point(127, 63);
            this.txtShutDownIntervalTime.MaxLength = 3;
            this.txtShutDownIntervalTime.Name = "txtShutDownIntervalTime";
            this.txtShutDownIntervalTime.Size = new System.Drawing.Size(100, 21);
            this.txtShutDownIntervalTime.TabIndex = 8;
            this.txtShutDownIntervalTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtShutDownIntervalTime_KeyPress);
            this.txtShutDownIntervalTime.Validating += new System.ComponentModel.CancelEventHandler(this.txtShutDownIntervalTime_Validating);
            // 
            // txtLockIntervalTime
            // 
            this.txtLockIntervalTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLockIntervalTime.Location = new System.Drawing.Point(127, 24);
            this.txtLockIntervalTime.MaxLength = 3;
            this.txtLockIntervalTime.Name = "txtLockIntervalTime";
            this.txtLockIntervalTime.Size = new System.Drawing.Size(100, 21);
            this.txtLockIntervalTime.TabIndex = 7;
            this.txtLockIntervalTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLockIntervalTime_KeyPress);
            this.txtLockIntervalTime.Validating += new System.ComponentModel.CancelEventHandler(this.txtLockIntervalTime_Validating);
            // 
            // lblMin2
            // 
            this.lblMin2.AutoSize = true;
            this.lblMin2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMin2.Location = new System.Drawing.Point(233, 66);
            this.lblMin2.Name = "lblMin2";
            this.lblMin2.Size = new System.Drawing.Size(57, 13);
            this.lblMin2.TabIndex = 6;
            this.lblMin2.Text = "In Minutes";
            // 
            // lblShutdown
            // 
            this.lblShutdown.AutoSize = true;
            this.lblShutdown.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShutdown.Location = new System.Drawing.Point(29, 66);
            this.lblShutdown.Name = "lblShutdown";
            this.lblShutdown.Size = new System.Drawing.Size(55, 13);
            this.lblShutdown.TabIndex = 5;
            this.lblShutdown.Text = "Shutdown";
            // 
            // lblMin1
            // 
            this.lblMin1.AutoSize = true;
            this.lblMin1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMin1.Location = new System.Drawing.Point(233, 27);
            this.lblMin1.Name = "lblMin1";
            this.lblMin1.Size = new System.Drawing.Size(57, 13);
            this.lblMin1.TabIndex = 4;
            this.lblMin1.Text = "In Minutes";
            // 
            // lblTimeout
            // 
            this.lblTimeout.AutoSize = true;
            this.lblTimeout.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimeout.Location = new System.Drawing.Point(29, 24);
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.Size = new System.Drawing.Size(45, 13);
            this.lblTimeout.TabIndex = 3;
            this.lblTimeout.Text = "Timeout";
            // 
            // btnApply
            // 
            this.btnApply.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.Location = new System.Drawing.Point(75, 147);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // LWSessionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 232);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LWSessionSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Session Settings";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LwSessionSettings_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtShutDownIntervalTime;
        private System.Windows.Forms.TextBox txtLockIntervalTime;
        private System.Windows.Forms.Label lblMin2;
        private System.Windows.Forms.Label lblShutdown;
        private System.Windows.Forms.Label lblMin1;
        private System.Windows.Forms.Label lblTimeout;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnClose;
    }
}
