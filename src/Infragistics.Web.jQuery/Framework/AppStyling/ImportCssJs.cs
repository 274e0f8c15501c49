/*
 * Modal dialog whose only button closes it with DialogResult.Yes and whose checkbox edits the
 * passed ConfigSettings directly. The checkbox is the inverse of DisplayJQueryFilesImportMessage,
 * so ticking it turns the message off. Saving the settings is left to whoever shows the dialog.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Web.UI.Framework.AppStyling
{
	public class ImportCssJs : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private Infragistics.Web.UI.jQuery.DesignerFx.ConfigSettings configSettings;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Label lblQuestion;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ImportCssJs(Infragistics.Web.UI.jQuery.DesignerFx.ConfigSettings configSettings)
		{
			this.InitializeComponent();

			this.configSettings = configSettings;

			// Checked means the message is turned off, so the flag is inverted here and in the
			// change handler.
			this.checkBox1.Checked = !configSettings.DisplayJQueryFilesImportMessage;
		}

		private void btnYes_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.Close();
		}

		private System.Windows.Forms.CheckBox checkBox1;
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Writes straight into the shared ConfigSettings object; nothing is saved here.
			this.configSettings.DisplayJQueryFilesImportMessage = !checkBox1.Checked;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportCssJs));
            this.label1 = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.lblQuestion = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // lblQuestion
            // 
            resources.ApplyResources(this.lblQuestion, "lblQuestion");
            this.lblQuestion.Name = "lblQuestion";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // ImportCssJs
            // 
            this.AcceptButton = this.btnYes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lblQuestion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportDefaultStyleSet";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
