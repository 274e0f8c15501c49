/*
 * Shows the samples and analyte results of a dataset in a grid for preview or editing, and on OK
 * writes the grid values back into that same DataSet. PopulateGrid builds a fixed layout:
 * INSTRUMENT and PRILETOR columns plus one column per analyte in the config dataset, row 0 as a
 * header row holding mapped analyte names, then for each sample one sample row followed by one
 * shaded field row per extra LW_ANALYTE_RESULT column. SetResultField fills lstResultField before
 * any sample rows are built, and sampleRowIndex tells SetOtherResultFields where the current
 * sample's field rows begin. btnOk_Click and the Expand and Collapse handlers walk that same block
 * layout, telling field rows from sample rows by the LightSlateGray of their first cell. Cells are
 * tied to analytes through the text in row 0, not through column positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using LWBusinessLayer;
using LWPlatform;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWNGIISIMCGenerator
{
    public partial class SingleComponentResultPreview : Form
    {
        #region Variable Declaration

        /// <summary>
        /// Dataset shown and edited; it holds LW_INTF_SAMPLE and LW_ANALYTE_RESULT, and btnOk_Click
        /// writes the grid values into this same object, so the caller sees them through its own
        /// reference.
        /// </summary>
        DataSet dsNGIIXML = null;
        /// <summary>
        /// Config dataset: its LW_ANALYTE_RESULT rows give the analyte columns, and column 1 of its
        /// LW_INTF_SAMPLE rows fills the INSTRUMENT cell of each sample row.
        /// </summary>
        DataSet dsNGIIConfig = null;
        Hashtable htMappedSample = new Hashtable();
        /// <summary>
        /// Maps an analyte column name to the text written into row 0; that text, not the column
        /// name, is what result rows are matched against.
        /// </summary>
        Hashtable htMappedAnalysis = new Hashtable();
        /// <summary>
        /// Names of the LW_ANALYTE_RESULT columns other than the result ID, sample ID, ResultValue
        /// and AnalyteName, in table order; each becomes one field row under every sample that has
        /// results.
        /// </summary>
        List<string> lstResultField = new List<string>();
        /// <summary>
        /// When true, matched value cells stay editable; otherwise they are read-only and the title
        /// says preview.
        /// </summary>
        bool isEdit = false;
        /// <summary>
        /// Within this form it is only handed to ExceptionForm when an error is reported.
        /// </summary>
        Database theConnection = null;
        /// <summary>
        /// Grid index of the sample row added last; SetOtherResultFields places or finds field rows
        /// starting at the next index, so it must be set before that call.
        /// </summary>
        int sampleRowIndex = 0;

        #endregion

        #region Property

        public Database TheConn
        {
            get { return theConnection; }
            set { theConnection = value; }
        }
        #endregion

        #region Constructor

        public SingleComponentResultPreview()
        {
            InitializeComponent();
            isEdit = false;
        }
        
        /// <summary>
        /// Keeps references to the caller's datasets and maps; nothing is copied, so the dataset
        /// changed on OK is the caller's own object.
        /// </summary>
        public SingleComponentResultPreview(ref DataSet dsNGIIXML, DataSet dsNGIIConfig, Hashtable htMappedSample, Hashtable htMappedAnalysis, bool isEdit)
            : this()
        {
            this.dsNGIIXML = dsNGIIXML;
            this.dsNGIIConfig = dsNGIIConfig;
            this.htMappedSample = htMappedSample;
            this.htMappedAnalysis = htMappedAnalysis;

            // isEdit selects the window title in LoadI18NStrings and whether SetPrimaryResult and
            // SetOtherResultFields leave value cells writable.
            if (isEdit)
            {
                this.isEdit = isEdit;
            }
            else
            {
                this.isEdit = isEdit;
            }
        }

        #endregion

        #region Events

        private void SingleComponentResultPreview_Load(Object sender, EventArgs e)
        {
            // Labels are set before the grid is built; if PopulateGrid throws, the grid stays as
            // far as it got and the error goes to ExceptionForm.
            try
            {
                //Load I18N String
                LoadI18NStrings();

                //Populate Grid
                PopulateGrid();
            }
            catch (Exception ex)
            {
                // The exception, the connection, the entry assembly's location and a localized
                // caption go to ExceptionForm, which is disposed right after it is constructed;
                // this form stays open.
                ExceptionForm efrmExceptionForm = new ExceptionForm(ex, theConnection, Assembly.GetEntryAssembly().CodeBase, I18N.GetLocalText(0, "RunNGIIAdapter"));
                efrmExceptionForm.Dispose();
            }
        }

        private void btnOk_Click(Object sender, EventArgs e)
        {
            string strSampleNo = string.Empty;
            string strSampleNoDataset = string.Empty;

            try
            {
                // With an empty grid or no extra result fields nothing is written back, not even
                // ResultValue, and the form just closes.
                if (dgvNGIIXML.Rows.Count > 0 && lstResultField.Count > 0)
                {
                    int i = 1;
                    // Row 0 is the header, so sample rows start at 1. Each sample block is one
                    // sample row followed by one row per extra result field. With two extra
                    // fields, samples sit at rows 1, 4 and 7, and their field rows at 2–3 and 5–6.
                    // Field rows are added only when a sample has at least one analyte result, so
                    // they are recognised by the shade of their first cell rather than counted.
                    while (i < dgvNGIIXML.Rows.Count)
                    {
                        // Column 1 of a sample row holds the SampleName that PopulateGrid put
                        // there.
                        strSampleNo = Convert.ToString(dgvNGIIXML.Rows[i].Cells[1].Value);

                        // Every analyte result row is checked against every sample row, so the
                        // work grows with samples times results.
                        for (int j = 0; j < dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows.Count; j++)
                        {
                            // Column 1 of LW_INTF_SAMPLE is compared with the PRILETOR cell, which
                            // PopulateGrid filled from SampleName. The match therefore relies on
                            // SampleName being that table's second column. Results of every sample
                            // sharing this name take the values of this grid row.
                            strSampleNoDataset = Convert.ToString(dsNGIIXML.Tables["LW_INTF_SAMPLE"].Select("LW_INTF_SAMPLE_ID ='" + Convert.ToString(dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows[j]["LW_INTF_SAMPLE_ID"]) + "'")[0][1]);

                            if (strSampleNo.Equals(strSampleNoDataset))
                            {
                                // ResultValue comes from the sample row itself, in the column
                                // whose row-0 text equals the result's AnalyteName; when no column
                                // matches, GetResultFromGrid returns an empty string and that is
                                // what gets stored.
                                dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows[j]["ResultValue"] = GetResultFromGrid(Convert.ToString(dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows[j]["AnalyteName"]), i);

                                for (int k = 0; k < lstResultField.Count; k++)
                                {
                                    if ((i + k) < dgvNGIIXML.Rows.Count)
                                    {
                                        // Field k is read from row i + k + 1, the k-th field row
                                        // below the sample: with fields A and B and a sample at
                                        // row 4, A comes from row 5 and B from row 6. The order
                                        // lines up because SetResultField and SetOtherResultFields
                                        // walk the table columns in the same order.
                                        dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows[j][lstResultField[k]] = GetResultFromGrid(Convert.ToString(dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows[j]["AnalyteName"]), (i + k + 1));
                                    }
                                }
                            }
                        }

                        i++;
                        while (i < dgvNGIIXML.Rows.Count && dgvNGIIXML.Rows[i].Cells[0].Style.BackColor == Color.LightSlateGray)
                        {
                            i++;
                        }
                    }
                }

                // The form is disposed only after every matching result row has been written.
                this.Dispose();
            }
            catch (Exception ex)
            {
                // On failure the form stays open and dsNGIIXML may already hold part of the new
                // values.
                ExceptionForm efrmExceptionForm = new ExceptionForm(ex, theConnection, Assembly.GetEntryAssembly().CodeBase, I18N.GetLocalText(0, "RunNGIIAdapter"));
                efrmExceptionForm.Dispose();
            }
        }

        private void rbExpand_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // CheckedChanged fires on both radio buttons when the selection moves; the Checked
                // test lets only the newly chosen one act.
                if (rbExpand.Checked && dgvNGIIXML.Rows.Count > 0 && lstResultField.Count > 0)
                {
                    int i = 1;
                    while (i < dgvNGIIXML.Rows.Count)
                    {
                        for (int j = 1; j <= lstResultField.Count; j++)
                        {
                            if ((i + j) < dgvNGIIXML.Rows.Count)
                            {
                                dgvNGIIXML.Rows[(i + j)].Visible = true;

                            }
                        }
                        // i advances by the field count while each pass reveals that many rows
                        // after i, so passes cross block boundaries; with two fields they reveal
                        // rows 2–3, 4–5, 6–7 and so on, which leaves every row from 2 onward
                        // visible, sample rows included.
                        i += lstResultField.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionForm efrmExceptionForm = new ExceptionForm(ex, theConnection, Assembly.GetEntryAssembly().CodeBase, I18N.GetLocalText(0, "RunNGIIAdapter"));
                efrmExceptionForm.Dispose();
            }
        }

        private void rbCollapse_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbCollapse.Checked && dgvNGIIXML.Rows.Count > 0 && lstResultField.Count > 0)
                {
                    int i = 1;
                    // Collapse hides the field rows of each sample block; as in btnOk_Click they
                    // are recognised by the shade of their first cell, since a sample without
                    // analyte results has none.
                    while (i < dgvNGIIXML.Rows.Count)
                    {
                        // Step past the sample row; the inner loop then hides shaded rows until
                        // the next sample row. With two fields and samples at rows 1 and 4, rows
                        // 2, 3, 5 and 6 are hidden.
                        i++;
                        while (i < dgvNGIIXML.Rows.Count && dgvNGIIXML.Rows[i].Cells[0].Style.BackColor == Color.LightSlateGray)
                        {
                            dgvNGIIXML.Rows[i].Visible = false;
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionForm efrmExceptionForm = new ExceptionForm(ex, theConnection, Assembly.GetEntryAssembly().CodeBase, I18N.GetLocalText(0, "RunNGIIAdapter"));
                efrmExceptionForm.Dispose();
            }
        }

        private void dgvNGIIXML_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C is marked handled so the grid takes no further action on it; every other key
            // passes through untouched.
            if (e.Control && e.KeyCode == Keys.C)
            {
                e.Handled = true;
                return;
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Scans the row-0 cells for one equal to strAnalyteName, using the column name when a cell
        /// is empty, and returns row iRow's value in that column. The scan does not stop at a
        /// match, so with duplicate header text the rightmost column wins; with no match the result
        /// is an empty string, and an iRow outside the grid throws to the caller.
        /// </summary>
        private string GetResultFromGrid(string strAnalyteName, int iRow)
        {
            string strResult = string.Empty;
            string strHeader = string.Empty;

            try
            {
                for (int i = 0; i < dgvNGIIXML.Rows[0].Cells.Count; i++)
                {
                    strHeader = Convert.ToString(dgvNGIIXML.Rows[0].Cells[i].Value);
                    if (string.IsNullOrEmpty(strHeader))
                    {
                        strHeader = dgvNGIIXML.Columns[i].Name;
                    }

                    // Because row-0 text comes from htMappedAnalysis, a column whose mapped text
                    // is M matches AnalyteName M but not its own column name; the column name
                    // counts only when the mapped text is null or empty.
                    if (strAnalyteName.Equals(strHeader))
                    {
                        strResult = Convert.ToString(dgvNGIIXML.Rows[iRow].Cells[i].Value);
                    }
                }
            }
            catch
            {
                throw;
            }

            return strResult;
        }

        private void LoadI18NStrings()
        {
            // The leading & makes O the access key of the button.
            btnOk.Text = "&" + LWPlatform.Localize.GetLocalText(11399, "OK");
            rbCollapse.Text = Localize.GetLocalText(0, "Collapse");
            rbExpand.Text = Localize.GetLocalText(0, "Expand");

            if (isEdit)
            {
                Text = Localize.GetLocalText(0, "RunNGIIAdapter") + ": " + Localize.GetLocalText(0, "Single component result edit");
            }
            else
            {
                Text = Localize.GetLocalText(0, "RunNGIIAdapter") + ": " + Localize.GetLocalText(0, "Single component result preview");
            }            
        }

        /// <summary>
        /// Adds a text column named strColumnName unless one with that name already exists, so an
        /// analyte listed twice in the config yields a single column.
        /// </summary>
        private void AddColumn(string strColumnName)
        {
            try
            {
                if (!dgvNGIIXML.Columns.Contains(strColumnName))
                {
                    DataGridViewTextBoxColumn dgvtxtColmn = null;

                    dgvtxtColmn = new DataGridViewTextBoxColumn();
                    dgvtxtColmn.Name = strColumnName;

                    // Every header except PRILETOR is shown in blue.
                    if (!strColumnName.Trim().ToUpper().Equals("PRILETOR"))
                    {
                        dgvtxtColmn.HeaderCell.Style.ForeColor = Color.Blue;
                    }

                    // Every walk over the grid assumes row 0 is the header row and each sample row
                    // is directly followed by its field rows; sorting would move rows and break
                    // those walks.
                    dgvtxtColmn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgvNGIIXML.Columns.Add(dgvtxtColmn);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the columns, header row 0 and the sample blocks. It assumes an empty grid, since
        /// row 0 must be the first row added, and lstResultField is appended to rather than reset,
        /// so it suits a single run per form.
        /// </summary>
        private void PopulateGrid()
        {
            string strColumnName = string.Empty;
            string strSampleName = string.Empty;
            string strLWSampleID = string.Empty;
            string strLWSampleNo = string.Empty;
            int iNextRow = 0;

            try
            {
                #region First Row

                #region First Column

                AddColumn("INSTRUMENT");

                #endregion First Column

                #region Second Column

                AddColumn("PRILETOR");

                #endregion Second Column

                #region Analyte Columns

                // Only analytes listed here get a column; a result whose AnalyteName matches none
                // of the row-0 texts appears nowhere in the grid.
                if (dsNGIIConfig.Tables.Contains("LW_ANALYTE_RESULT"))
                {
                    foreach (DataRow drAnalyteResult in dsNGIIConfig.Tables["LW_ANALYTE_RESULT"].Rows)
                    {
                        AddColumn(Convert.ToString(drAnalyteResult["AnalyteName"]));
                    }
                }
                #endregion Analyte Columns

                // Row 0 is an ordinary grid row acting as a header; every later lookup of an
                // analyte column reads its cells.
                dgvNGIIXML.Rows.Add();

                #region First Row Cells
                
                #region First Cell
                dgvNGIIXML.Rows[0].Cells[0].Value = "Sample no";
                dgvNGIIXML.Rows[0].Cells[0].Style.BackColor = Color.FromArgb(236, 233, 216);
                #endregion First Cell

                #region Second Cell
                dgvNGIIXML.Rows[0].Cells[1].Value = "Sample no";
                dgvNGIIXML.Rows[0].Cells[1].Style.BackColor = Color.FromArgb(236, 233, 216);
                #endregion Second Cell

                #region Analyte Cells
                for (int i = 2; i < dgvNGIIXML.Columns.Count; i++)
                {
                    // A missing mapping yields null, which Convert.ToString turns into an empty
                    // string, and lookups then fall back to the column name.
                    strColumnName = Convert.ToString(htMappedAnalysis[dgvNGIIXML.Columns[i].Name]);
                    dgvNGIIXML.Rows[0].Cells[i].Value = Convert.ToString(strColumnName);
                    dgvNGIIXML.Rows[0].Cells[i].ReadOnly = true;
                    dgvNGIIXML.Rows[0].Cells[i].Style.BackColor = Color.FromArgb(236, 233, 216);
                }
                #endregion Analyte Cells

                dgvNGIIXML.Rows[0].Resizable = DataGridViewTriState.False;

                #endregion First Row Cells

                #endregion First Row

                // lstResultField is filled before sample rows are built, because
                // SetOtherResultFields reads its count.
                SetResultField();

                #region Data Rows

                if (dsNGIIXML.Tables.Count > 0)
                {
                    if (dsNGIIXML.Tables.Contains("LW_INTF_SAMPLE"))
                    {
                        foreach (DataRow drInterfaceSample in dsNGIIXML.Tables["LW_INTF_SAMPLE"].Rows)
                        {
                            strLWSampleID = Convert.ToString(drInterfaceSample["LW_INTF_SAMPLE_ID"]);
                            strSampleName = Convert.ToString(drInterfaceSample["SampleName"]);
                            // Samples are handled one at a time and rows are only appended, so
                            // each sample's field rows land directly after its sample row, the
                            // layout btnOk_Click and the radio handlers rely on.
                            iNextRow = dgvNGIIXML.Rows.Add();
                            sampleRowIndex = iNextRow;
                            dgvNGIIXML.Rows[iNextRow].Resizable = DataGridViewTriState.False;

                            // This throws when the config dataset has no LW_INTF_SAMPLE row with
                            // this ID. The exception reaches the handler in SingleComponentResultPreview_Load and leaves
                            // the grid partly built.
                            dgvNGIIXML.Rows[iNextRow].Cells[0].Value = Convert.ToString(dsNGIIConfig.Tables["LW_INTF_SAMPLE"].Select("LW_INTF_SAMPLE_ID ='" + strLWSampleID + "'")[0][1]);
                            dgvNGIIXML.Rows[iNextRow].Cells[0].ReadOnly = true;
                            dgvNGIIXML.Rows[iNextRow].Cells[0].Style.BackColor = Color.FromArgb(236, 233, 216);
                            
                            dgvNGIIXML.Rows[iNextRow].Cells[1].Value = strSampleName;
                            dgvNGIIXML.Rows[iNextRow].Cells[1].ReadOnly = true;
                            dgvNGIIXML.Rows[iNextRow].Cells[1].Style.BackColor = Color.FromArgb(236, 233, 216);

                            // A sample with no result rows keeps just its sample row, with no
                            // field rows after it.
                            DataRow[] drAnalyteResult = dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Select("LW_INTF_SAMPLE_ID ='" + strLWSampleID + "'");
                            bool bAddNewRow = true;

                            if (drAnalyteResult.Length > 0)
                            {
                                // Each result fills its own analyte cell on the sample row; cells
                                // filled by earlier results of the same sample keep their white
                                // shade.
                                for (int i = 0; i < drAnalyteResult.Length; i++)
                                {
                                    SetPrimaryResult(iNextRow, drAnalyteResult, i);
                                }

                                // Update repaints the grid's invalidated areas at once; it changes
                                // no cell.
                                dgvNGIIXML.Update();

                                // The first result creates the field rows; later results only fill
                                // their own analyte column in those rows, which is why bAddNewRow
                                // is cleared after the first call.
                                for (int i = 0; i < drAnalyteResult.Length; i++)
                                {
                                    SetOtherResultFields(drAnalyteResult, i, bAddNewRow);
                                    bAddNewRow = false;
                                }
                            }
                        }
                    }
                }

                #endregion Data Rows
                
                // Run once at the end so the first cell of every row, header and field rows
                // included, gets blue text.
                SetForeColor();
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Set the primary result of the sample.
        /// </summary>
        /// <param name="iRow"></param>
        /// <param name="drAnalyteResult"></param>
        /// <param name="iAnalyteResult"></param>
        private void SetPrimaryResult(int iRow, DataRow[] drAnalyteResult, int iAnalyteResult)
        {
            string strAnalyteName = string.Empty;
            string strAnalyteNameGrid = string.Empty;
            string strResult = string.Empty;
            int iAnalyteResultIndex = 0;

            if (dsNGIIXML.Tables.Contains("LW_ANALYTE_RESULT"))
            {
                iAnalyteResultIndex = dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows.IndexOf(drAnalyteResult[iAnalyteResult]);
                strResult = Convert.ToString(dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows[iAnalyteResultIndex]["ResultValue"]);
                strAnalyteName = Convert.ToString(dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows[iAnalyteResultIndex]["AnalyteName"]);
            }

            DataGridViewRow dr = dgvNGIIXML.Rows[0];
            // Walks row 0 for this analyte's column. A non-matching cell already white was filled
            // by an earlier result and is left alone; any other is shaded and made read-only. With
            // results Cu then Zn, the Cu pass whitens Cu and shades Zn, and the Zn pass whitens Zn
            // and leaves Cu white.
            for (int j = 0; j < dr.Cells.Count; j++)
            {
                strAnalyteNameGrid = Convert.ToString(dr.Cells[j].Value);
                if (string.IsNullOrEmpty(strAnalyteNameGrid))
                {
                    strAnalyteNameGrid = dgvNGIIXML.Columns[j].Name;
                }

                if (strAnalyteNameGrid.Equals(strAnalyteName))
                {
                    dgvNGIIXML.Rows[iRow].Cells[j].Value = strResult;
                    dgvNGIIXML.Rows[iRow].Cells[j].Style.BackColor = Color.White;

                    // Only the matched value cell can become editable, and only in edit mode.
                    if (!isEdit)
                    {
                        dgvNGIIXML.Rows[iRow].Cells[j].ReadOnly = true;
                    }
                    else
                    {
                        dgvNGIIXML.Rows[iRow].Cells[j].ReadOnly = false;
                    }
                }
                else
                {
                    if (dgvNGIIXML.Rows[iRow].Cells[j].Style.BackColor != Color.White)
                    {
                        dgvNGIIXML.Rows[iRow].Cells[j].ReadOnly = true;
                        dgvNGIIXML.Rows[iRow].Cells[j].Style.BackColor = Color.FromArgb(236, 233, 216);
                    }
                }
            }
        }

        /// <summary>
        /// For the single component test, set the other result fiels to the primary sample.
        /// </summary>
        /// <param name="drAnalyteResult"></param>
        /// <param name="iAnalyteResult"></param>
        /// <param name="bAddNewRow"></param>
        private void SetOtherResultFields(DataRow[] drAnalyteResult, int iAnalyteResult, bool bAddNewRow)
        {
            string strAnalyteName = string.Empty;
            string strAnalyteNameGrid = string.Empty;
            string strResult = string.Empty;
            int iAnalyteResultIndex = 0;
            int iNextRow = 0;

            try
            {
                DataGridViewRow dr = dgvNGIIXML.Rows[0];
                if (!dsNGIIXML.Tables.Contains("LW_ANALYTE_RESULT"))
                {
                    return;
                }
                iAnalyteResultIndex = dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows.IndexOf(drAnalyteResult[iAnalyteResult]);
                strAnalyteName = Convert.ToString(dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows[iAnalyteResultIndex]["AnalyteName"]);
                // Start for later results: the first field row sits right below the sample row,
                // because the first result appended the field rows straight after it.
                iNextRow = sampleRowIndex + 1;

                // Walks every column of the result row and skips the same four columns as
                // SetResultField, so field rows follow lstResultField order.
                for (int i = 0; i < drAnalyteResult[iAnalyteResult].ItemArray.Length; i++)
                {
                    if ((dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName.ToUpperInvariant() != "LW_ANALYTE_RESULT_ID"
                        && dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName.ToUpperInvariant() != "LW_INTF_SAMPLE_ID"
                        && dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName.ToUpperInvariant() != "RESULTVALUE"
                        && dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName.ToUpperInvariant() != "ANALYTENAME"))
                    {
                        strResult = Convert.ToString(dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows[iAnalyteResultIndex][i]);
                        // For the sample's first result each extra field gets a new row: its first
                        // cell is LightSlateGray, the mark btnOk_Click and Collapse use to tell
                        // field rows apart, and column 1 carries the field's column name.
                        if (bAddNewRow)
                        {
                            iNextRow = dgvNGIIXML.Rows.Add();
                            dgvNGIIXML.Rows[iNextRow].Resizable = DataGridViewTriState.False;

                            dgvNGIIXML.Rows[iNextRow].Cells[0].Value = "";
                            dgvNGIIXML.Rows[iNextRow].Cells[0].ReadOnly = true;
                            dgvNGIIXML.Rows[iNextRow].Cells[0].Style.BackColor = Color.LightSlateGray;
                            
                            dgvNGIIXML.Rows[iNextRow].Cells[1].Value = dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName;
                            dgvNGIIXML.Rows[iNextRow].Cells[1].ReadOnly = true;
                            dgvNGIIXML.Rows[iNextRow].Cells[1].Style.BackColor = Color.FromArgb(236, 233, 216);

                            for (int j = 0; j < dr.Cells.Count; j++)
                            {
                                strAnalyteNameGrid = Convert.ToString(dr.Cells[j].Value);
                                if (string.IsNullOrEmpty(strAnalyteNameGrid))
                                {
                                    strAnalyteNameGrid = dgvNGIIXML.Columns[j].Name;
                                }

                                if (strAnalyteNameGrid.Equals(strAnalyteName))
                                {
                                    dgvNGIIXML.Rows[iNextRow].Cells[j].Value = strResult;
                                    dgvNGIIXML.Rows[iNextRow].Cells[j].Style.BackColor = Color.White;

                                    if (!isEdit)
                                    {
                                        dgvNGIIXML.Rows[iNextRow].Cells[j].ReadOnly = true;
                                    }
                                    else
                                    {
                                        dgvNGIIXML.Rows[iNextRow].Cells[j].ReadOnly = false;
                                    }
                                }
                                else
                                {
                                    if (dgvNGIIXML.Rows[iNextRow].Cells[j].Style.BackColor != Color.White)
                                    {
                                        dgvNGIIXML.Rows[iNextRow].Cells[j].ReadOnly = true;
                                        dgvNGIIXML.Rows[iNextRow].Cells[j].Style.BackColor = Color.FromArgb(236, 233, 216);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The row written is iNextRow, which moves on only at the increment
                            // after this loop, one row per field. With a sample at row 4 and
                            // fields A and B, a later result writes A into row 5 and B into row 6.
                            for (int k = 0; k <= lstResultField.Count; k++)
                            {
                                if (iNextRow < dgvNGIIXML.Rows.Count)
                                {
                                    for (int j = 0; j < dr.Cells.Count; j++)
                                    {
                                        strAnalyteNameGrid = Convert.ToString(dr.Cells[j].Value);
                                        if (string.IsNullOrEmpty(strAnalyteNameGrid))
                                        {
                                            strAnalyteNameGrid = dgvNGIIXML.Columns[j].Name;
                                        }

                                        if (strAnalyteNameGrid.Equals(strAnalyteName))
                                        {
                                            dgvNGIIXML.Rows[iNextRow].Cells[j].Value = strResult;
                                            dgvNGIIXML.Rows[iNextRow].Cells[j].Style.BackColor = Color.White;

                                            if (!isEdit)
                                            {
                                                dgvNGIIXML.Rows[iNextRow].Cells[j].ReadOnly = true;
                                            }
                                            else
                                            {
                                                dgvNGIIXML.Rows[iNextRow].Cells[j].ReadOnly = false;
                                            }
                                        }
                                        else
                                        {
                                            if (dgvNGIIXML.Rows[iNextRow].Cells[j].Style.BackColor != Color.White)
                                            {
                                                dgvNGIIXML.Rows[iNextRow].Cells[j].ReadOnly = true;
                                                dgvNGIIXML.Rows[iNextRow].Cells[j].Style.BackColor = Color.FromArgb(236, 233, 216);
                                            }
                                        }
                                    }
                                }
                            }
                            iNextRow++;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Collect the names of the additional result fields.
        /// </summary>
        private void SetResultField()
        {
            // Reads the column list of dsNGIIXML's LW_ANALYTE_RESULT and keeps every column except
            // the four key and value ones; names are appended to the list, never replaced.
            if (dsNGIIConfig.Tables.Contains("LW_ANALYTE_RESULT"))
            {
                for (int i = 0; i < dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns.Count; i++)
                {
                    if ((dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName.ToUpperInvariant() != "LW_ANALYTE_RESULT_ID"
                        && dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName.ToUpperInvariant() != "LW_INTF_SAMPLE_ID"
                        && dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName.ToUpperInvariant() != "RESULTVALUE"
                        && dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName.ToUpperInvariant() != "ANALYTENAME"))
                    {
                        lstResultField.Add(dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName);
                    }
                }
            }
        }

        /// <summary>
        /// Set the fore color to the sample no
        /// </summary>
        private void SetForeColor()
        {
            // Column 0 text turns blue on every row, including row 0 and the empty first cell of
            // field rows.
            foreach (DataGridViewRow dr in dgvNGIIXML.Rows)
            {
                dr.Cells[0].Style.ForeColor = Color.Blue;
            }
        }
        #endregion
    }
}
