/*
 * A confirmation dialog whose Yes button closes it with DialogResult.Yes, while its check box
 * writes its inverted state straight into the shared ConfigSettings flag
 * DisplayStyleSetImportMessage.
 */
using System;
using System.Windows.Forms;


namespace Infragistics.Web.UI.Framework.AppStyling {
    public partial class ImportDefaultStyleSet : Form {
        private Infragistics.Web.UI.DesignerFx.ConfigSettings configSettings;

        public ImportDefaultStyleSet( Infragistics.Web.UI.DesignerFx.ConfigSettings configSettings ) {
            InitializeComponent();
            this.configSettings = configSettings;
            // This must follow the field assignment, because changing Checked can raise
            // checkBox1_CheckedChanged, which writes through configSettings.
            this.checkBox1.Checked = !configSettings.DisplayStyleSetImportMessage;

        }
        private void btnYes_Click( object sender, EventArgs e ) {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void checkBox1_CheckedChanged( object sender, EventArgs e ) {
            this.configSettings.DisplayStyleSetImportMessage = !this.checkBox1.Checked;
        }

    }
}
