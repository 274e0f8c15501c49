/*
 * Builds a read-only grid showing, for each configured sample and analysis, whether its
 * multi-component results are complete, and lets the user open a result dialog from a cell. When
 * the form loads, PopulateGrid makes one column and one row per configured sample and uses row 0
 * as a header of mapped sample numbers. It fills matching cells with "Done" or "Pending" from the
 * source dataset's LW_ANALYTE_RESULT rows. A right-click on a white cell stores that cell, and the
 * menu item opens ModifyMultiComponentResult on the shared dataset, then refreshes that one cell.
 */
using System;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;
using System.Reflection;
using LWBusinessLayer;
using LWPlatform;
using System.Collections;
using System.Collections.Generic;

namespace LWNGIISIMCGenerator
{
    public class MultiComponentResultPreview : Form
    {
        /// <summary>
        /// Parameterless construction leaves both datasets null. If the form is shown this way,
        /// PopulateGrid throws on the first dataset access after adding the two fixed columns, and
        /// only logs the error.
        /// </summary>
        public MultiComponentResultPreview()
        {
            InitializeComponent();
            isEdit = false;
        }
        /// <summary>
        /// Constructor with parameter
        /// </summary>
        /// <param name="dsNGIIXML">Source XML</param>
        /// <param name="dsNGIIConfig">Configuration Xml</param>
        public MultiComponentResultPreview(ref DataSet dsNGIIXML, DataSet dsNGIIConfig, Hashtable htMappedSample, Hashtable htMappedAnalysis, bool isEdit, string strSampleDisplayFormat)
            : this()
        {
            // Chaining to this() first means InitializeComponent has created
            // modifyResultContextMenu before its item text is set below. The datasets and
            // hashtables are kept by reference, so later lookups and the child dialog work on the
            // caller's own objects.
            this.dsNGIIXML = dsNGIIXML;
            this.dsNGIIConfig = dsNGIIConfig;
            this.htMappedSample = htMappedSample;
            this.htMappedAnalysis = htMappedAnalysis;
            this.strSampleDisplayFormat = strSampleDisplayFormat;
            // The menu label follows the mode: "Modify Result" when editing, "View Result"
            // otherwise. The same flag also sets the window title and goes on to the child dialog.
            if (isEdit)
            {
                this.isEdit = isEdit;
                modifyResultContextMenu.Items[0].Text = Localize.GetLocalText(0, "Modify Result");
            }              
            else
            {
                this.isEdit = isEdit;
                modifyResultContextMenu.Items[0].Text = Localize.GetLocalText(0, "View Result");
            }
        }
         private bool isEdit =false;
        private DataSet dsNGIIXML;
        private DataSet dsNGIIConfig;
        /// <summary>
        /// The connection object.
        /// </summary>
        private Microsoft.Practices.EnterpriseLibrary.Data.Database theConnection;
        /// <summary>
        /// Set by the caller. The connection is only handed on, to ModifyMultiComponentResult and
        /// to ExceptionForm.
        /// </summary>
        public Microsoft.Practices.EnterpriseLibrary.Data.Database TheConn
        {
            get { return theConnection; }
            set { theConnection = value; }
        }
        /// <summary>
        /// Grid position of the last eligible cell that was right-clicked, where
        /// modifyResultMenuItem_Click writes the refreshed status. The loop variable named
        /// iRowIndex in PopulateGrid is a local and does not change this field.
        /// </summary>
        int iColumnIndex = 0;
        int iRowIndex = 0;
        /// <summary>
        /// Both are replaced by the caller's tables in the constructor with parameters.
        /// htMappedSample turns a sample column name into the value shown for it in header row 0.
        /// </summary>
        private Hashtable htMappedSample = new Hashtable();
        private Hashtable htMappedAnalysis = new Hashtable();
        List<string> lstResultField = new List<string>();
        /// <summary>
        /// Compared case-insensitively with "ANALYSIS-SAMPLE" in GetSampleNo and GetAcode. Any
        /// other value, empty included, selects the other part order.
        /// </summary>
        string strSampleDisplayFormat = string.Empty;
        /// <summary>
        /// Sample number from header row 0 and analysis code from column 0 of the last eligible
        /// right-clicked cell. Both are handed to the modify dialog and reused to recompute that
        /// cell's status.
        /// </summary>
        string strSampNo = string.Empty;
        string strACODE = string.Empty;
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btnOk;
        private TableLayoutPanel tableLayoutPanel1;
        private DataGridView dgvNGIIXML;
        private ContextMenuStrip modifyResultContextMenu;
        private ToolStripMenuItem modifyResultMenuItem;
        /// <summary>
        /// Method for getting result from grid
        /// </summary>
        /// <param name="strAnalyteName"></param>
        /// <param name="iRow"></param>
        /// <returns></returns>
        private string GetResultFromGrid(string strAnalyteName, int iRow)
        {
            string strResult = string.Empty;
            try
            {
                for (int iCol = 0; iCol < dgvNGIIXML.Rows[0].Cells.Count; iCol++)
                {
                    if (strAnalyteName.Equals(dgvNGIIXML.Rows[0].Cells[iCol].Value))
                    {
                        strResult = Convert.ToString(dgvNGIIXML.Rows[iRow].Cells[iCol].Value);
                    }
                }
            }
            catch
            {
                throw;
            }
            return strResult;
        }
       /// <summary>
        /// Method to load i18n strings
        /// </summary>
        private void LoadI18NStrings()
        {
            // The leading ampersand makes O the access key, so Alt+O presses the button.
            btnOk.Text = "&" + Localize.GetLocalText(11399, "OK");
            if (isEdit)
                this.Text = Localize.GetLocalText(0, "RunNGIIAdapter") + ": " + Localize.GetLocalText(0, "Multi component result edit");
            else
                this.Text = Localize.GetLocalText(0, "RunNGIIAdapter") + ": " + Localize.GetLocalText(0, "Multi component result preview");
        }
        /// <summary>
        /// Add column
        /// </summary>
        /// <param name="strColumnName">column name</param>
        private void AddColumn(string strColumnName)
        {
            // Sorting is turned off because the grid keeps its header in data row 0 and every
            // lookup by row index assumes it stays there.
            try
            {
                DataGridViewTextBoxColumn dgvColumn = null;
                dgvColumn = new DataGridViewTextBoxColumn();
                dgvColumn.Name = strColumnName;
                dgvColumn.HeaderCell.Style.ForeColor = System.Drawing.Color.Blue;
                dgvColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dgvColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvNGIIXML.Columns.Add(dgvColumn);
            }
            catch { throw; }
        }
        private void PopulateGrid()
        {
            string strSampleNo = string.Empty;
            string strSampleName = string.Empty;
            string strAcode = string.Empty;
            int iRow = 0;
            try
            {

                // The column layout is fixed: 0 holds the analysis code, 1 repeats it, and each
                // later column is one configured sample named by its full SampleName, so GetAcode
                // can split that name again below.
                AddColumn("INSTRUMENT");
                AddColumn("Sample no");
                foreach (DataRow drSample in dsNGIIConfig.Tables["LW_INTF_SAMPLE"].Rows)
                {
                    AddColumn(Convert.ToString(drSample["SampleName"]));
                }

                #region Adding Header in first row
                // Row 0 works as a second header. The real column headers show SampleName, while
                // these cells carry the htMappedSample value for that name, which
                // GetAnalysisStatus later treats as the sample number. A name missing from the
                // hashtable gives an empty string. The grey set here also marks cells the
                // right-click handler refuses.
                dgvNGIIXML.Rows.Add();
                dgvNGIIXML.Rows[0].Cells[0].Value = "PRILETOR";
                dgvNGIIXML.Rows[0].Cells[0].ReadOnly = true;
                dgvNGIIXML.Rows[0].Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
                dgvNGIIXML.Rows[0].Cells[1].Value = "Sample no";
                dgvNGIIXML.Rows[0].Cells[1].ReadOnly = true;
                dgvNGIIXML.Rows[0].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
                for (int iColumn = 2; iColumn < dgvNGIIXML.Columns.Count; iColumn++)
                {
                    strSampleNo = Convert.ToString(htMappedSample[dgvNGIIXML.Columns[iColumn].Name]);
                    dgvNGIIXML.Rows[0].Cells[iColumn].Value = Convert.ToString(strSampleNo);
                    dgvNGIIXML.Rows[0].Cells[iColumn].ReadOnly = true;
                    dgvNGIIXML.Rows[0].Cells[iColumn].Style.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
                }
                dgvNGIIXML.Rows[0].Resizable = DataGridViewTriState.False;
                #endregion
                #region Populate Grid
                if (dsNGIIConfig.Tables.Count > 0)
                {
                    // Adds one row per configured sample, labelled by the analysis code split from
                    // its SampleName. In the sample-first order, a name with no space makes
                    // GetAcode throw IndexOutOfRangeException, and the catch below ends the fill.
                    foreach (DataRow drSampleName in dsNGIIConfig.Tables["LW_INTF_SAMPLE"].Rows)
                    {
                        strSampleName = Convert.ToString(drSampleName["SampleName"]);
                        strAcode = GetAcode(strSampleName);

                        iRow = dgvNGIIXML.Rows.Add();
                        dgvNGIIXML.Rows[iRow].Resizable = DataGridViewTriState.False;
                        dgvNGIIXML.Rows[iRow].Cells[0].Value = strAcode;
                        dgvNGIIXML.Rows[iRow].Cells[0].ReadOnly = true;
                        dgvNGIIXML.Rows[iRow].Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
                        dgvNGIIXML.Rows[iRow].Cells[1].Value = strAcode;
                        dgvNGIIXML.Rows[iRow].Cells[1].ReadOnly = true;
                        dgvNGIIXML.Rows[iRow].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
                    }
                }
                #endregion
                // Gives a status only to cells whose column's analysis code equals the row's code;
                // the rest stay grey. Example with format ANALYSIS-SAMPLE and samples "CU 1001"
                // and "ZN 1001": row 1 is CU and gets a status only under "CU 1001", and row 2
                // only under "ZN 1001". Here strSampleNo holds the row's analysis code.
                for (int iRowIndex = 1; iRowIndex < dgvNGIIXML.Rows.Count; iRowIndex++)
                {
                    strSampleNo = Convert.ToString(dgvNGIIXML.Rows[iRowIndex].Cells[0].Value);
                    for (int iColumnCount = 2; iColumnCount < dgvNGIIXML.Columns.Count; iColumnCount++)
                    {
                        strAcode = GetAcode(dgvNGIIXML.Columns[iColumnCount].Name);
                        if (strSampleNo.Equals(strAcode))
                        {
                            // The header value is passed as the sample number and the row's code
                            // as the analysis. GetSampleID must find a source sample matching both
                            // for the result to be anything but "Pending".
                            dgvNGIIXML.Rows[iRowIndex].Cells[iColumnCount].Value = GetAnalysisStatus(Convert.ToString(dgvNGIIXML.Rows[0].Cells[iColumnCount].Value), strSampleNo);
                            dgvNGIIXML.Rows[iRowIndex].Cells[iColumnCount].Style.BackColor = System.Drawing.Color.White;
                            dgvNGIIXML.Rows[iRowIndex].Cells[iColumnCount].ReadOnly = true;
                        }
                        else
                        {
                            dgvNGIIXML.Rows[iRowIndex].Cells[iColumnCount].ReadOnly = true;
                            dgvNGIIXML.Rows[iRowIndex].Cells[iColumnCount].Style.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
                        }
                    }
                }
                // Colours the analysis-code column of every body row blue; header row 0 is
                // skipped.
                SetForeColor();
            }
            catch (Exception ex)
            {
                // Any exception stops the fill where it happened and is only logged, so the form
                // still opens with a partly built grid.
                LWErrorHandler.LogErrorToDB(ex.Message, Error.SECURITY_LEVEL.DATABASE.ToString(), Error.LOG_TYPE.ERROR.ToString(), "RunNGIIAdapter", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "MultiComponentResultPreview.cs", "PopulateGrid()");
            }
        }
        private void SetForeColor()
        {
            for (int iRowCount = 1; iRowCount < dgvNGIIXML.Rows.Count; iRowCount++)
            {
                dgvNGIIXML.Rows[iRowCount].Cells[0].Style.ForeColor = Color.Blue;
            }
        }
        private void SetPrimaryResult(int iRow, DataRow[] drAnalyteResult, int iAnalyteResult)
        {
            string strSampleName = string.Empty;
            string strSampleID = string.Empty;
            int iIndex = dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows.IndexOf(drAnalyteResult[iAnalyteResult]);
            strSampleID = Convert.ToString(dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows[iIndex]["LW_INTF_SAMPLE_ID"]);
            strSampleName = Convert.ToString(dsNGIIXML.Tables["LW_INTF_SAMPLE"].Select("LW_INTF_SAMPLE_ID ='" + strSampleID + "'")[0][1]);
            strSampleName = GetSampleNo(strSampleName);
            DataGridViewRow dgvRow = dgvNGIIXML.Rows[0];
            for (int iCell = 0; iCell < dgvRow.Cells.Count; iCell++)
            {
                if (dgvRow.Cells[iCell].Value.Equals(strSampleName))
                {
                    dgvNGIIXML.Rows[iRow].Cells[iCell].Value = "DONE";
                    dgvNGIIXML.Rows[iRow].Cells[iCell].Style.BackColor = System.Drawing.Color.White;
                }
                else
                {
                    dgvNGIIXML.Rows[iRow].Cells[iCell].Style.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
                }
                dgvNGIIXML.Rows[iRow].Cells[iCell].ReadOnly = true;
            }
        }
                /// <summary>
        /// Get sample no from sample display format 
        /// </summary>
        /// <param name="strSampleNo"></param>
        /// <returns>sample no</returns>
        private string GetSampleNo(string strSampleNo)
        {
            string strSampNo = strSampleNo;
            try
            {
                // Splits on single spaces and picks the sample part by position. For "CU 1001" it
                // returns "1001" under ANALYSIS-SAMPLE and "CU" otherwise. A name without a space
                // throws IndexOutOfRangeException in the first case, and a double space yields an
                // empty part.
                if (strSampleDisplayFormat.ToUpperInvariant().Equals("ANALYSIS-SAMPLE"))
                {
                    strSampNo = Convert.ToString(strSampleNo.Split(' ')[1]);
                }
                else
                {
                    strSampNo = Convert.ToString(strSampleNo.Split(' ')[0]);
                }
            }
            catch
            {
                throw;
            }
            return strSampNo;
        }
        /// <summary>
        /// Get analysis code from sample display format 
        /// </summary>
        /// <param name="strSampleNo"></param>
        /// <returns>analysis code</returns>
        private string GetAcode(string strSampleNo)
        {
            string strSampNo = string.Empty;
            try
            {
                // Mirror of GetSampleNo: for "CU 1001" it returns "CU" under ANALYSIS-SAMPLE and
                // "1001" otherwise. A name without a space throws in the second case. The two
                // methods must stay mirrored because GetSampleID matches on both parts.
                if (strSampleDisplayFormat.ToUpperInvariant().Equals("ANALYSIS-SAMPLE"))
                {
                    strSampNo = Convert.ToString(strSampleNo.Split(' ')[0]);
                }
                else
                {
                    strSampNo = Convert.ToString(strSampleNo.Split(' ')[1]);
                }
            }
            catch
            {
                throw;
            }
            return strSampNo;
        }
        private string GetAnalysisStatus(string strSampleName, string strAnalysisName)
        {
            // "Pending" is returned when no source sample matches, when the sample has no analyte
            // rows, or when any row has a null or empty ResultValue. "Done" is returned only when
            // every row has a value. Example: three analyte rows with two values give iResultCount
            // 2 of 3, so the status is "Pending".
            string strStatus = "Pending";
            string strSampleID = string.Empty;
            int iIndex;
            int iResultCount = 0;
            strSampleID = GetSampleID(strSampleName, strAnalysisName);
            if (!string.IsNullOrEmpty(strSampleID))
            {
                DataRow[] drAnalyteResult = dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Select("LW_INTF_SAMPLE_ID ='" + strSampleID + "'");
                if (drAnalyteResult.Length > 0)
                {                   
                    for (int iAnalyteResult = 0; iAnalyteResult < drAnalyteResult.Length; iAnalyteResult++)
                    {
                        // IndexOf followed by reading at that index yields the same row Select
                        // returned. A DBNull ResultValue converts to an empty string and counts as
                        // missing.
                        iIndex = dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows.IndexOf(drAnalyteResult[iAnalyteResult]);
                        if (!string.IsNullOrEmpty(Convert.ToString(dsNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows[iIndex]["ResultValue"])))
                        {
                            iResultCount++;
                        }
                    }
                    if(drAnalyteResult.Length ==iResultCount)
                    {
                        strStatus = "Done";
                    }
                }
            }
            return strStatus;
        }
        /// <summary>
        /// Get sample id
        /// </summary>
        /// <param name="strSampleName"></param>
        /// <param name="strAnalysisName"></param>
        /// <returns>sample id</returns>
        private string GetSampleID(string strSampleName, string strAnalysisName)
        {
            string strSampleNo = string.Empty;
            string strAcode = string.Empty;
            string strSampleID = string.Empty;
            // Scans source samples in table order and returns the ID of the first whose split
            // SampleName matches both parts, or an empty string when none does. Later duplicates
            // are never reached.
            foreach (DataRow drSample in dsNGIIXML.Tables["LW_INTF_SAMPLE"].Rows)
            {
                strSampleNo = GetSampleNo(Convert.ToString(drSample["SampleName"]));
                strAcode = GetAcode(Convert.ToString(drSample["SampleName"]));
                if (strSampleName.Equals(strSampleNo) && strAnalysisName.Equals(strAcode))
                {
                    strSampleID = Convert.ToString(drSample["LW_INTF_SAMPLE_ID"]);
                    break;
                }
            }
            return strSampleID;
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Disposing closes the form and releases its controls. The override below also
                // disposes components, which owns the context menu.
                base.Dispose();
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex.Message, Error.SECURITY_LEVEL.DATABASE.ToString(), Error.LOG_TYPE.ERROR.ToString(), "RunNGIIAdapter", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "ReviewEditResults.cs", "PopulateGrid()");
            }
        }
        private void MultiComponentResultPreview_Load(object sender, EventArgs e)
        {
            // Titles are set before the grid is built. Both steps read fields from the constructor
            // with parameters, so that data must be supplied before the form is shown.
            LoadI18NStrings();
            PopulateGrid();
        }
        private void dgvNGIIXML_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo theHitTest;
                DataGridView theDataGridView = (DataGridView)sender;
                theHitTest = theDataGridView.HitTest(e.X, e.Y);
                if (e.Button == MouseButtons.Right)
                {
                    // Only right clicks on body cells from row 1 and column 2 onward qualify. Grey
                    // cells are excluded by comparing BackColor with the same ARGB value, so any
                    // colour change in PopulateGrid must stay in step with this test.
                    if (theHitTest.Type == DataGridViewHitTestType.Cell && theHitTest.RowIndex > 0 && theHitTest.ColumnIndex > 1 && theDataGridView.Rows[theHitTest.RowIndex].Cells[theHitTest.ColumnIndex].Style.BackColor != System.Drawing.Color.FromArgb(236, 233, 216))
                    {
                        modifyResultContextMenu.Show(theDataGridView, new System.Drawing.Point(e.X, e.Y));
                        // The cell's sample number, analysis code and position are stored for
                        // modifyResultMenuItem_Click, which runs once the menu item is chosen.
                        strSampNo = Convert.ToString(dgvNGIIXML.Rows[0].Cells[theHitTest.ColumnIndex].Value);
                        strACODE = Convert.ToString(dgvNGIIXML.Rows[theHitTest.RowIndex].Cells[0].Value);
                        iRowIndex = theHitTest.RowIndex;
                        iColumnIndex = theHitTest.ColumnIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is handed to ExceptionForm together with the connection and
                // startup path, and that form is disposed straight afterwards.
                ExceptionForm theExecption = new ExceptionForm(ex, theConnection, Application.StartupPath, I18N.GetLocalText(0, "LWNGIISIMCGenerator"));
                theExecption.Dispose();
            }
        }
        private void modifyResultMenuItem_Click(object sender, EventArgs e)
        {
            // Passing the field by ref lets the dialog replace the source DataSet. ShowDialog
            // blocks until the dialog closes, so the status recomputed below reads the dataset
            // after any edits. Only the one stored cell is refreshed.
            ModifyMultiComponentResult theModifyResult = new ModifyMultiComponentResult(ref dsNGIIXML, strSampNo, strACODE, htMappedAnalysis, isEdit, strSampleDisplayFormat);
            theModifyResult.TheConn = theConnection;
            theModifyResult.ShowDialog();
            dgvNGIIXML.Rows[iRowIndex].Cells[iColumnIndex].Value = GetAnalysisStatus(strSampNo, strACODE);
        }
        private void dgvNGIIXML_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking Ctrl+C as handled stops the grid acting on that keystroke, so cells are not
            // copied to the clipboard by it.
            if (e.Control && (e.KeyCode == Keys.C))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also releases the context menu, which InitializeComponent
            // created inside that container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiComponentResultPreview));
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOk = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dgvNGIIXML = new System.Windows.Forms.DataGridView();
            this.modifyResultContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.modifyResultMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNGIIXML)).BeginInit();
            this.modifyResultContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel2.Controls.Add(this.btnOk, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(4, 4);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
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
            this.btnOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(92, 33);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgvNGIIXML, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(856, 556);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // dgvNGIIXML
            // 
            this.dgvNGIIXML.AllowUserToAddRows = false;
            this.dgvNGIIXML.AllowUserToDeleteRows = false;
            this.dgvNGIIXML.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNGIIXML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNGIIXML.Location = new System.Drawing.Point(4, 53);
            this.dgvNGIIXML.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dgvNGIIXML.Name = "dgvNGIIXML";
            this.dgvNGIIXML.RowHeadersVisible = false;
            this.dgvNGIIXML.Size = new System.Drawing.Size(848, 499);
            this.dgvNGIIXML.TabIndex = 0;
            this.dgvNGIIXML.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvNGIIXML_KeyDown);
            this.dgvNGIIXML.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvNGIIXML_MouseDown);
            // 
            // modifyResultContextMenu
            // 
            this.modifyResultContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modifyResultMenuItem});
            this.modifyResultContextMenu.Name = "modifyResultContextMenu";
            this.modifyResultContextMenu.Size = new System.Drawing.Size(166, 28);
            this.modifyResultContextMenu.Text = "Modify result";
            // 
            // modifyResultMenuItem
            // 
            this.modifyResultMenuItem.Name = "modifyResultMenuItem";
            this.modifyResultMenuItem.Size = new System.Drawing.Size(165, 24);
            this.modifyResultMenuItem.Text = "Modify result";
            this.modifyResultMenuItem.Click += new System.EventHandler(this.modifyResultMenuItem_Click);
            // 
            // MultiComponentResultPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(856, 556);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "MultiComponentResultPreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MultiComponentResultPreview";
            this.Load += new System.EventHandler(this.MultiComponentResultPreview_Load);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNGIIXML)).EndInit();
            this.modifyResultContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
