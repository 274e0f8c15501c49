using System.Data;
using System.Windows.Forms;
using LWPlatform;

namespace LWNGIISIMCGenerator
{
    /// <summary>
    /// Lets the user pick one of the samples an instrument sample name matches: OK (or a double
    /// click) puts the chosen row's sample number into Parameters.SampleNo; closing without a
    /// choice leaves it empty.
    /// </summary>
    public class SampleList : Form
    {
        private readonly DataGridView dgvSamples = new DataGridView();

        public SampleList(DataTable samples)
        {
            LWNGIIParameter.Parameters.SampleNo = string.Empty;
            Text = Localize.GetLocalText(0, "Select Sample");
            dgvSamples.Dock = DockStyle.Fill;
            dgvSamples.ReadOnly = true;
            dgvSamples.AllowUserToAddRows = false;
            dgvSamples.MultiSelect = false;
            dgvSamples.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSamples.DataSource = samples;
            dgvSamples.CellDoubleClick += (sender, e) => SelectSample();
            Button btnOk = new Button { Text = Localize.GetLocalText(0, "OK"), Dock = DockStyle.Bottom };
            btnOk.Click += (sender, e) => SelectSample();
            Controls.Add(dgvSamples);
            Controls.Add(btnOk);
        }

        private void SelectSample()
        {
            if (dgvSamples.CurrentRow != null)
            {
                LWNGIIParameter.Parameters.SampleNo = System.Convert.ToString(((DataRowView)dgvSamples.CurrentRow.DataBoundItem)["Sampleno"]);
                Close();
            }
        }
    }
}
