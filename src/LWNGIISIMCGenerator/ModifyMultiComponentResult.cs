using System.Collections;
using System.Data;
using System.Windows.Forms;
using LWPlatform;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWNGIISIMCGenerator
{
    /// <summary>
    /// Shows the analyte results (LW_ANALYTE_RESULT) of one sample and analysis of the instrument
    /// data, editable when isEdit is set; edits go straight into the given DataSet. The instrument
    /// sample is the LW_INTF_SAMPLE row whose SampleName reads "sample analysis" ("analysis sample"
    /// under the display format ANALYSIS-SAMPLE).
    /// </summary>
    public class ModifyMultiComponentResult : Form
    {
        public ModifyMultiComponentResult(ref DataSet dsNGIIXML, string strSampNo, string strACODE, Hashtable htMappedAnalysis, bool isEdit, string strSampleDisplayFormat)
        {
            Text = Localize.GetLocalText(0, isEdit ? "Modify Result" : "View Result") + " - " + strSampNo + " " + strACODE;
            string sampleName = strSampleDisplayFormat.ToUpperInvariant().Equals("ANALYSIS-SAMPLE") ? strACODE + " " + strSampNo : strSampNo + " " + strACODE;
            string sampleID = string.Empty;
            foreach (DataRow drSample in dsNGIIXML.Tables["LW_INTF_SAMPLE"].Rows)
            {
                if (System.Convert.ToString(drSample["SampleName"]).StartsWith(sampleName))
                {
                    sampleID = System.Convert.ToString(drSample["LW_INTF_SAMPLE_ID"]);
                    break;
                }
            }

            DataGridView dgvResults = new DataGridView { Dock = DockStyle.Fill, ReadOnly = !isEdit, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
            dgvResults.DataSource = new DataView(dsNGIIXML.Tables["LW_ANALYTE_RESULT"], "LW_INTF_SAMPLE_ID = '" + sampleID.Replace("'", "''") + "'", null, DataViewRowState.CurrentRows);
            Button btnOk = new Button { Text = Localize.GetLocalText(0, "OK"), Dock = DockStyle.Bottom };
            btnOk.Click += (sender, e) => { dgvResults.EndEdit(); Close(); };
            Controls.Add(dgvResults);
            Controls.Add(btnOk);
        }

        /// <summary>
        /// The database connection of the preview.
        /// </summary>
        public Database TheConn { get; set; }
    }
}
