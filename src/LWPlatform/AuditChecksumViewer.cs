/*
 * Lets a user load audit trail rows for a date range, recompute each row's checksum, list the rows
 * whose stored checksum differs, and, with the right privilege and an e-signature, write new
 * checksums back. A View click builds the SQL with BuildCriteria and starts the fetch delegate on
 * a pool thread through BeginInvoke, guarded by syncLock and isTaskRunning. The fetch callback
 * clears that state and posts to the UI thread, which starts a BackgroundWorker that compares
 * checksums and streams mismatched rows into dtInvalidChecksum, the grid's data source. Validate
 * then runs a second worker whose progress handler updates each listed row in the database and
 * colours its grid cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;

namespace LWPlatform
{
    /// <summary>
    /// This class is used to view the Checksum associated with Audit Trail
    /// </summary>
    public class AuditChecksumViewer : Form
    {
        // fetches the audit trail records asynchronously
        private delegate void AuditTrailRecordFetcher(string sqlCommand, RecordAsyncContext recordAsyncContext, out bool isCancelled);

        // Command String for generating query 
        private System.Text.StringBuilder cmdString;

        // database connection
        private Database theConn;

        //fill dataset
        private DataSet theAuditRecordsDS;

        // Track whether Cancel was press
        private RecordAsyncContext theRecordAsyncContext;

        /// <summary>
        /// True from the moment a fetch is started in viewBtn_Click until its callback finishes;
        /// read and written only under syncLock.
        /// </summary>
        private bool isTaskRunning;

        /// <summary>
        /// Guards isTaskRunning and theRecordAsyncContext, which are touched both from the UI
        /// thread and from the fetch callback's pool thread.
        /// </summary>
        private object syncLock = new object();

        private StringBuilder criteriaString;

        private string FifthCriteria;
        private string SixthCriteria;
        /// <summary>
        /// WHERE-clause text produced by BuildCriteria; empty when no condition applies to the
        /// database type.
        /// </summary>
        private string Criteria;
        /// <summary>
        /// Holds only the rows whose recomputed checksum did not match; bound to the grid and later
        /// handed to the validate worker, so grid row i and table row i describe the same record.
        /// </summary>
        private DataTable dtInvalidChecksum;
        /// <summary>
        /// Comparison worker, recreated for each completed fetch.
        /// </summary>
        private BackgroundWorker bg;
        /// <summary>
        /// The fetched table handed to bg_DoWork; assigned on the worker thread.
        /// </summary>
        private DataTable dtOriginal;
        private BackgroundWorker bgValidateChecksumWorker;
        /// <summary>
        /// Checksum version read once at load; written into CHECKSUMVERSION for every row the
        /// validate step updates.
        /// </summary>
        private int checksumVersionNumber;
        /// <summary>
        /// Localized message texts, resolved once in SetI18NStrings so the worker completion
        /// handlers need no lookup.
        /// </summary>
        private string auditErrorsFixed;
        private string noErrorsFound;
        // privilege to fix invalid records
        private bool isFixInvalidRecordsPrivilege;

        /// <summary>
        /// Designer component container, released in Dispose.
        /// </summary>
        private IContainer components;
        private DataGridView auditRecordGridView;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private ProgressBar progressBar1;
        private Button closeBtn;
        private Button validateChecksumBtn;
        private TableLayoutPanel tableLayoutPanel3;
        private Label lblStartDateTime;
        private ComboBox cmb5thCriteria;
        private DateTimePicker dtpStartDate;
        private ComboBox cmb5thAndOr;
        private Label lblEndDateTime;
        private ComboBox cmb6thCriteria;
        private DateTimePicker dtpEndDate;
        private Label lblProgressMessage;
        private Button viewBtn;

        /// <summary>
        /// Cancellation flag shared between the UI and the fetch thread; every read and write goes
        /// through the same lock, so a Cancel on one thread is seen by a later IsCancelling on the
        /// other.
        /// </summary>
        private class RecordAsyncContext
        {
            private readonly object sync = new object();
            private bool isCancelling;

            public bool IsCancelling
            {
                get
                {
                    var lockedTaken = false;
                    bool result;

                    try
                    {
                        // The ref lockTaken form lets the finally block release the monitor only
                        // if Enter actually acquired it, which is what a lock statement does.
                        Monitor.Enter(sync, ref lockedTaken);
                        result = isCancelling;
                    }
                    finally
                    {
                        if (lockedTaken)
                        {
                            Monitor.Exit(sync);
                        }
                    }

                    return result;
                }
            }

            /// <summary>
            /// Sets the flag once; it is never cleared, so a context is used for a single fetch.
            /// </summary>
            public void Cancel()
            {
                var lockedTaken = false;

                try
                {
                    Monitor.Enter(sync, ref lockedTaken);
                    isCancelling = true;

                }
                finally
                {
                    if (lockedTaken)
                    {
                        Monitor.Exit(sync);
                    }
                }
            }
        }

        /// <summary>
        /// Carries one fixed row from the validate worker to its ProgressChanged handler: the grid
        /// row to recolour, the KEYCOUNTER used in the UPDATE, and the new checksum.
        /// </summary>
        private class ChecksumRecord
        {
            private int _keyCounter;
            private string _checksumValue;
            private int _rowIndex;

            public int RowIndex
            {
                get { return _rowIndex; }
            }
            
            public int KeyCounter
            {
                get { return _keyCounter; }
            }

            public string ChecksumValue
            {
                get { return _checksumValue; }
            }
            
            /// <summary>
            /// Stores the three values unchanged; the record is not changed after construction.
            /// </summary>
            public ChecksumRecord(int rowIndex, int keyCounter, string checksumValue)
            {
                _rowIndex = rowIndex;
                _keyCounter = keyCounter;
                _checksumValue = checksumValue;
            }
        }

        /// <summary>
        /// Bundles the e-signature comment and the table to fix so both travel through
        /// RunWorkerAsync's single argument.
        /// </summary>
        private class ValidateWorkerArgument
        {
            private readonly string _eSignComment;
            private readonly DataTable _theDataTable;
            
            public string ESignComment
            {
                get { return _eSignComment; }
            }

            public DataTable TheDataTable
            {
                get { return _theDataTable; }
            }
            
            public ValidateWorkerArgument(string eSignComment, DataTable theDataTable)
            {
                _eSignComment = eSignComment;
                _theDataTable = theDataTable;
            }
        }

        /// <summary>
        /// This constructor is used to initialize all the variables used
        /// </summary>
        public AuditChecksumViewer()
        {
            // Controls must exist before SetI18NStrings assigns their texts.
            InitializeComponent();
            SetI18NStrings();

            cmdString = new StringBuilder();
            // One Database object is kept for the form's lifetime and used for the privilege
            // queries, the SQL Server fetch and the checksum updates.
            theConn = LogonInfo.CreateDatabase();

            criteriaString = new StringBuilder();
            // Work that needs the window handle or the database (privilege, version, table layout)
            // runs on Load rather than in the constructor.
            Load += AuditChecksumViewer_Load;
        }

        /// <summary>
        /// Sets the form's starting state: grid auto-generates columns so the later binding to
        /// dtInvalidChecksum creates one column per table column.
        /// </summary>
        private void AuditChecksumViewer_Load(object sender, EventArgs e)
        {
            try
            {
                progressBar1.Visible = false;
                auditRecordGridView.AutoGenerateColumns = true;
                // Decides once per form whether Validate can ever be enabled;
                // bg_RunWorkerCompleted reads the result.
                SetPrivilege();

                // Validate stays disabled until a comparison finds mismatches.
                validateChecksumBtn.Enabled = false;

                // Overrides the designer's fixed dates; only the date part is used later, because
                // viewBtn_Click and BuildCriteria round-trip through ToShortDateString.
                dtpStartDate.Value = DateTime.Now;
                dtpEndDate.Value = DateTime.Now;

                // get the current version number
                checksumVersionNumber = LWChecksumGenerator.GetCurrentChecksumVersion();

                // Must run before any View click, since viewBtn_Click clears dtInvalidChecksum's
                // rows.
                PrepareDataTableStructure();
            }
            catch
            {
                // Rethrows with the original stack; the catch adds no handling.
                throw;
            }
        }

        /// <summary>
        /// This function will use to change the data grid header captions
        /// </summary>
        private void ChangeColumnHeaderCaptions()
        {
            //Column headers captions
            foreach (DataGridViewColumn theColumn in auditRecordGridView.Columns)
            {
                // Matches the raw column names produced by binding; once a header is renamed it no
                // longer matches, so a second call on the same columns changes nothing.
                switch (Convert.ToString(theColumn.HeaderText).Trim())
                {
                    case "KEYCOUNTER": { theColumn.HeaderText = "Key Counter"; break; }
                    case "OBJECTTYPE": { theColumn.HeaderText = "Object Type"; break; }
                    case "PROPERTYNAME": { theColumn.HeaderText = "Property Name"; break; }
                    case "OBJECTID": { theColumn.HeaderText = "Object Id"; break; }
                    case "USERID": { theColumn.HeaderText = "User Id"; break; }
                    case "CHANGEDATETIME": { theColumn.HeaderText = "Change DateTime"; break; }
                    case "PROPERTYDATATYPE": { theColumn.HeaderText = "Property Datatype"; break; }
                    case "OLDVALUETEXT": { theColumn.HeaderText = "Old Value Text"; break; }
                    case "NEWVALUETEXT": { theColumn.HeaderText = "New Value Text"; break; }
                    case "OLDVALUENUMBER": { theColumn.HeaderText = "Old Value Number"; break; }
                    case "NEWVALUENUMBER": { theColumn.HeaderText = "New Value Number"; break; }
                    case "OLDVALUEDATE": { theColumn.HeaderText = "Old Value Date"; break; }
                    case "NEWVALUEDATE": { theColumn.HeaderText = "New Value Date"; break; }
                    case "REASON": { theColumn.HeaderText = "Reason"; break; }
                    case "ADDITIONALINFORMATION": { theColumn.HeaderText = "Additional Information"; break; }
                    case "AUDITTYPE": { theColumn.HeaderText = "Audit Type"; break; }
                    // added for Multi-Language
                    case "OLDLONGTEXT": { theColumn.HeaderText = "Old Long Text"; break; }
                    case "NEWLONGTEXT": { theColumn.HeaderText = "New Long Text"; break; }
                    case "AUDITCHECKSUM": { theColumn.HeaderText = "Audit Checksum"; break; }
                    case "CHECKSUMVERSION": { theColumn.HeaderText = "Checksum Version"; break; }
                }
            }
        }

        //checking if user is a super owner or super user or has permission to execute operation
        private void SetPrivilege()
        {
            // With no database object the privilege stays false and Validate is never enabled.
            if (theConn != null)
            {
                // Doubling single quotes lets the user id sit inside the quoted SQL literal below;
                // for example O'Neil becomes O''Neil.
                var userId = Convert.ToString((object)LogonInfo.UserID, CultureInfo.InvariantCulture).Replace("'", "''");

                var cmd = string.Format(CultureInfo.InvariantCulture, "SELECT URVALUE FROM URESOURCE WHERE UNUMBER = '{0}' AND URTYPE='OGRPMEMB'", userId);

                // ExecuteScalar returns the first column of the first row, so only one group value
                // is examined even if the user has several membership rows.
                var count = theConn.ExecuteScalar(CommandType.Text, cmd);

                // When the user has no group row at all, the second privilege query is not run and
                // the flag stays false.
                if (count != null && count != DBNull.Value)
                {
                    // A SUPER_OWNER group value, in any letter case, grants the privilege without
                    // checking the explicit PRIV row.
                    if (Convert.ToString(count, CultureInfo.InvariantCulture).Equals("SUPER_OWNER", StringComparison.OrdinalIgnoreCase))
                    {
                        isFixInvalidRecordsPrivilege = true;

                        return;
                    }

                    // Otherwise the user needs at least one PRIV row with value AUDIT_FIXCHKSUM.
                    cmd = string.Format(CultureInfo.InvariantCulture, "SELECT COUNT(*) FROM URESOURCE WHERE UNUMBER = '{0}' AND URVALUE='AUDIT_FIXCHKSUM' AND URTYPE='PRIV'",
                                                            userId);

                    var teCounter = theConn.ExecuteScalar(CommandType.Text, cmd);

                    // A null, DBNull or zero count leaves the privilege false.
                    if (teCounter != null && teCounter != DBNull.Value && Convert.ToInt32(teCounter, CultureInfo.InvariantCulture) > 0)
                    {
                        isFixInvalidRecordsPrivilege = true;
                    }
                }
            }
        }

        /// <summary>
        /// This function will use to prepare table structure to store invalid records
        /// </summary>
        private void PrepareDataTableStructure()
        {
            // Columns are added by name only, so every column is string-typed and copied values
            // become text. The order must match the SELECT list in viewBtn_Click, because
            // bg_DoWork copies values by column index.
            dtInvalidChecksum = new DataTable();

            dtInvalidChecksum.Columns.Add("KEYCOUNTER");
            dtInvalidChecksum.Columns.Add("OBJECTTYPE");
            dtInvalidChecksum.Columns.Add("OBJECTID");
            dtInvalidChecksum.Columns.Add("PROPERTYNAME");
            dtInvalidChecksum.Columns.Add("USERID");
            dtInvalidChecksum.Columns.Add("CHANGEDATETIME");
            dtInvalidChecksum.Columns.Add("PROPERTYDATATYPE");
            dtInvalidChecksum.Columns.Add("OLDVALUETEXT");
            dtInvalidChecksum.Columns.Add("NEWVALUETEXT");
            dtInvalidChecksum.Columns.Add("OLDVALUENUMBER");
            dtInvalidChecksum.Columns.Add("NEWVALUENUMBER");
            dtInvalidChecksum.Columns.Add("OLDVALUEDATE");
            dtInvalidChecksum.Columns.Add("NEWVALUEDATE");
            dtInvalidChecksum.Columns.Add("REASON");
            dtInvalidChecksum.Columns.Add("ADDITIONALINFORMATION");
            dtInvalidChecksum.Columns.Add("AUDITTYPE");
            dtInvalidChecksum.Columns.Add("OLDLONGTEXT");
            dtInvalidChecksum.Columns.Add("NEWLONGTEXT");
            dtInvalidChecksum.Columns.Add("AUDITCHECKSUM");
            dtInvalidChecksum.Columns.Add("CHECKSUMVERSION");
        }

        //setting language dependent strings
        private void SetI18NStrings()
        {
            // Window title is the product name and the localized caption joined by a hyphen.
            Text = Localize.GetLocalText(0, "PRILETOR") + " - " + Localize.GetLocalText(0, "Audit Trail Checksum Viewer");
            lblStartDateTime.Text = Localize.GetLocalText(0, "Start Date");
            lblEndDateTime.Text = Localize.GetLocalText(0, "End Date");
            validateChecksumBtn.Text = Localize.GetLocalText(0, "Validate");
            closeBtn.Text = Localize.GetLocalText(346, "Close");
            viewBtn.Text = Localize.GetLocalText(0, "View");
            auditErrorsFixed = Localize.GetLocalText(0, "Audit errors fixed");
            noErrorsFound = Localize.GetLocalText(0, "No errors found");
        }

        /// <summary>
        /// Fixing requires a confirmed e-signature dialog; cancelling it leaves the grid and
        /// buttons as they are.
        /// </summary>
        private void validateChecksumBtn_Click(object sender, EventArgs e)
        {
            var eSignDialog = new ESignDialog();
            
            if (eSignDialog.ShowDialog() == DialogResult.OK)
            {
                // A new worker per click so handlers are attached exactly once to each instance.
                bgValidateChecksumWorker = new BackgroundWorker();
                bgValidateChecksumWorker.WorkerReportsProgress = true;
                bgValidateChecksumWorker.DoWork += bgValidateChecksumWorker_DoWork;
                bgValidateChecksumWorker.ProgressChanged += bgValidateChecksumWorker_ProgressChanged;
                bgValidateChecksumWorker.RunWorkerCompleted += bgValidateChecksumWorker_RunWorkerCompleted;

                lblProgressMessage.Text = Localize.GetLocalText(0, "Fixing checksum errors...");
                progressBar1.Visible = true;
                // Forces the label and progress bar to paint before the worker starts sending
                // progress.
                Update();

                // Disabled to block a second fix run; nothing in this form re-enables it until the
                // next comparison finds rows.
                validateChecksumBtn.Enabled = false;

                var currentESignComment = eSignDialog.ESignComments;
                // Passes the table bound to the grid, so the worker's row index i is also the grid
                // row index used to recolour cells.
                bgValidateChecksumWorker.RunWorkerAsync(new ValidateWorkerArgument(currentESignComment, dtInvalidChecksum));
            }
        }

        /// <summary>
        /// Runs on the UI thread after the fix loop; it resets the progress display and reports
        /// success. e.Result holds the e-signature comment.
        /// </summary>
        void bgValidateChecksumWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                var resultValue = e.Result;

                // Progress is reset before hiding so the next run starts from an empty bar.
                progressBar1.Value = 0;
                progressBar1.Visible = false;

                lblProgressMessage.Text = string.Empty;
                Update();

                MessageBox.Show(this, auditErrorsFixed, Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs on the UI thread for every row the validate worker reports, so the database update
        /// and the cell recolour happen here, one row at a time and in order.
        /// </summary>
        void bgValidateChecksumWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // A report with no ChecksumRecord only moves the progress bar.
                var theChecksumRecord = e.UserState as ChecksumRecord;

                // get user state
                if (theChecksumRecord != null)
                {
                    // update changes to database
                    var sqlCommand = string.Format(CultureInfo.InvariantCulture, "UPDATE AUDITTRAIL SET AUDITCHECKSUM = '{0}', CHECKSUMVERSION ='{1}' WHERE KEYCOUNTER ='{2}'", 
                                                                            theChecksumRecord.ChecksumValue, checksumVersionNumber, theChecksumRecord.KeyCounter);
                    // Each row is written by its own UPDATE keyed on KEYCOUNTER, storing the
                    // recomputed checksum together with the version read at load.
                    theConn.ExecuteNonQuery(CommandType.Text, sqlCommand);

                    // fix individual record in UI
                    auditRecordGridView.SuspendLayout();

                    // Cell 1 is OBJECTTYPE, the first visible column after the hidden KEYCOUNTER;
                    // green marks a row whose checksum has been rewritten, replacing the red set
                    // after comparison.
                    auditRecordGridView.Rows[theChecksumRecord.RowIndex].Cells[1].Style.BackColor = Color.Green;

                    auditRecordGridView.ResumeLayout();
                    auditRecordGridView.Invalidate();
                }

                // set progress
                progressBar1.Value = e.ProgressPercentage;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Recomputes a checksum for each listed row on a pool thread and hands every result to
        /// ProgressChanged, which does the writing.
        /// </summary>
        void bgValidateChecksumWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // A missing or wrong-typed argument ends the worker with no reports and a null
                // result.
                var argument = e.Argument as ValidateWorkerArgument;

                if (argument != null)
                {
                    var dt = argument.TheDataTable;

                    // Passed with useExistingChecksumVersion false, so GenerateChecksum ignores
                    // the row's stored CHECKSUMVERSION and uses 0.
                    const int currentChecksumVersion = 0;

                    if (dt != null)
                    {
                        // With zero rows the loop does not run, and the result is still set to the
                        // comment.
                        var numberOfRows = dt.Rows.Count;

                        for (var i = 0; i < numberOfRows; i++)
                        {
                            var checksumValue = GenerateChecksum(dt, i, currentChecksumVersion, false);
                            // Integer percent of rows done before this one; for 4 rows the reports
                            // are 0, 25, 50 and 75, so the bar never shows 100 here.
                            var percentComplete = i * 100 / numberOfRows;

                            // Column 0 is KEYCOUNTER because of the column order set in
                            // PrepareDataTableStructure; the text value is converted to int for
                            // the UPDATE.
                            bgValidateChecksumWorker.ReportProgress(percentComplete, new ChecksumRecord(i, Convert.ToInt32(dt.Rows[i][0]), checksumValue));
                        }

                        e.Result = argument.ESignComment;
                    }
                    
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs on a pool thread through BeginInvoke; all control updates go through Invoke, which
        /// waits until the UI thread has applied them.
        /// </summary>
        private void RunAuditTrailRecordFetcherAsync(string sqlCommand, RecordAsyncContext recordAsyncContext, out bool isCancelled)
        {
            isCancelled = false;

            try
            {
                Invoke(new Action(() =>
                {
                    progressBar1.Visible = true;
                    progressBar1.Style = ProgressBarStyle.Marquee;
                    lblProgressMessage.Text = Localize.GetLocalText(0, "Executing query...");
                }));

                // SQL Server runs the query through the shared Database object; other types go
                // through a separate Oracle connection.
                if (LogonInfo.DatabaseType.ToUpper().Equals("SQLSERVER"))
                {
                    var theCommand = theConn.GetSqlStringCommand(sqlCommand);
                    // Allows a large audit range to run up to an hour before the command times
                    // out.
                    theCommand.CommandTimeout = 60 * 60; //1 hour - 3600 seconds
                    theCommand.CommandType = CommandType.Text;
                    // The adapter opens and closes this connection itself during Fill.
                    theCommand.Connection = theConn.CreateConnection();

                    var theAdapter = theConn.GetDataAdapter();
                    theAdapter.SelectCommand = theCommand;

                    // Fills the DataSet created in viewBtn_Click, so its first table holds the
                    // rows.
                    theAdapter.Fill(theAuditRecordsDS);
                }
                else
                {
                    // Rebuilds the connection string without any segment whose text contains
                    // PROVIDER; for example Provider=p;Data Source=d;User Id=u becomes Data
                    // Source=d;User Id=u;.
                    var separator = new[] { ';' };
                    var splitConn = theConn.ConnectionString.Split(separator);

                    var tmpConnString = string.Empty;

                    foreach (var strTemp in splitConn)
                    {
                        // Empty segments, such as the one after a trailing semicolon, are dropped
                        // as well.
                        if (!strTemp.ToUpper().Contains("PROVIDER") && !string.IsNullOrEmpty(strTemp))
                        {
                            tmpConnString = tmpConnString + strTemp + ";";
                        }
                    }

                    var oracleDb = new OracleDatabase(tmpConnString);
                    // Replaces the DataSet object instead of filling it, so the completion step
                    // always reads this method's result.
                    theAuditRecordsDS = oracleDb.ExecuteDataSet(CommandType.Text, sqlCommand);
                }

                // Checked only after the query has returned; the query itself is not interrupted.
                // On cancel the marquee is left showing.
                if (recordAsyncContext.IsCancelling)
                {
                    isCancelled = true;
                    return;
                }

                // Stops the marquee so the comparison step can use the bar in block mode with
                // percentages.
                Invoke(new Action(() =>
                {
                    progressBar1.Visible = false;
                    progressBar1.Style = ProgressBarStyle.Blocks;
                    lblProgressMessage.Text = string.Empty;
                }));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Called on the pool thread when the fetch delegate ends; it clears the busy state and
        /// then moves the rest of the work to the UI thread.
        /// </summary>
        private void RunAuditTrailRecordFetcherAsyncCallback(IAsyncResult ar)
        {
            // The AsyncResult wraps the delegate that was started, which is needed to call its
            // EndInvoke.
            var delg = (AuditTrailRecordFetcher)((AsyncResult)ar).AsyncDelegate;

            // asyncOp is also stored in the user state of the manager.
            var asyncOp = (AsyncOperation)ar.AsyncState;

            // End the Async operation.
            bool isCancelled;
            Exception fetchError = null;
            // The callback runs on the worker thread. EndInvoke rethrows any exception raised by
            // the fetcher here; it is caught and reported on the UI thread.
            try
            {
                // EndInvoke also fills the out parameter with the fetcher's cancel flag.
                delg.EndInvoke(out isCancelled, ar);
            }
            catch (Exception ex)
            {
                fetchError = ex;
            }

            var lockTaken = false;

            try
            {
                // Blocks until viewBtn_Click has left its locked section, so isTaskRunning cannot
                // be set true after this clears it.
                Monitor.Enter(syncLock, ref lockTaken);
                // Cleared before the UI work is posted, so a new View click is accepted while the
                // comparison worker is still being set up.
                isTaskRunning = false;
                theRecordAsyncContext = null;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncLock);
                }
            }

            // end the asynchronous operation.
            asyncOp.PostOperationCompleted(state =>
            {
                // A failed fetch resets the progress display and shows the exception message
                // instead of starting the comparison.
                if (fetchError != null)
                {
                    progressBar1.Visible = false;
                    progressBar1.Style = ProgressBarStyle.Blocks;
                    lblProgressMessage.Text = string.Empty;
                    MessageBox.Show(this, fetchError.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Posted through the AsyncOperation created on the UI thread, so this runs there
                // and may touch controls directly.
                RunAuditTrailRecordFetcherCompleted();
            }, null);
        }

        /// <summary>
        /// Starts the comparison of fetched rows; with no table rows nothing happens and no message
        /// is shown.
        /// </summary>
        private void RunAuditTrailRecordFetcherCompleted()
        {
            bg = new BackgroundWorker();

            bg.WorkerReportsProgress = true;
            bg.RunWorkerCompleted += bg_RunWorkerCompleted;
            bg.ProgressChanged += bg_ProgressChanged;
            bg.DoWork += bg_DoWork;

            // Tables[0] is the first result table; the comparison starts only when it has at least
            // one row.
            if (theAuditRecordsDS != null && theAuditRecordsDS.Tables[0].Rows.Count > 0)
            {
                lblProgressMessage.Text = Localize.GetLocalText(0, "Loading data...");
                progressBar1.Visible = true;
                Update();

                // Clears rows left from a previous run; the columns stay.
                dtInvalidChecksum.Rows.Clear();

                // Binding before the worker starts lets each mismatched row appear as
                // ProgressChanged adds it.
                auditRecordGridView.DataSource = dtInvalidChecksum;

                // These columns exist only after binding generates them; they are hidden but still
                // feed the checksum and update steps.
                auditRecordGridView.Columns["KEYCOUNTER"].Visible = false;
                auditRecordGridView.Columns["AUDITCHECKSUM"].Visible = false;
                auditRecordGridView.Columns["CHECKSUMVERSION"].Visible = false;

                // The fetched table is passed as the worker argument and read only by the worker.
                bg.RunWorkerAsync(theAuditRecordsDS.Tables[0]);

                // Renames headers after binding, since binding creates them with the raw column
                // names.
                ChangeColumnHeaderCaptions();

                auditRecordGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            }
        }

        /// <summary>
        /// Runs on the UI thread after the comparison; it marks every listed row and decides
        /// whether fixing is offered.
        /// </summary>
        void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBar1.Value = 0;
            progressBar1.Visible = false;

            lblProgressMessage.Text = string.Empty;
            Update();

            // A worker exception, such as a row value that cannot be converted, ends here with its
            // message and no colouring.
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // All grid rows are mismatches, because only those were added to the bound table;
            // AllowUserToAddRows is false, so the count holds no placeholder row.
            for (var i = 0; i < auditRecordGridView.Rows.Count; i++)
            {
                auditRecordGridView.Rows[i].Cells[1].Style.BackColor = Color.Red;
            }

            // An empty grid after comparison means every fetched checksum matched.
            if (auditRecordGridView.Rows.Count == 0)
            {
                MessageBox.Show(this, noErrorsFound, Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // Validate becomes available only with the privilege found in SetPrivilege.
                validateChecksumBtn.Enabled = isFixInvalidRecordsPrivilege ? true : false;
            }
        }

        /// <summary>
        /// Runs on the UI thread for every compared row; only reports carrying an object array add
        /// a row.
        /// </summary>
        void bg_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;

            // Matching rows are reported with a null state, so the cast yields null and only the
            // bar moves.
            var theInvalidRecord = e.UserState as object[];

            if (theInvalidRecord != null)
            {
                auditRecordGridView.SuspendLayout();

                // The values are copied on the worker thread but the row is added here on the UI
                // thread, because ProgressChanged is raised on the thread that started the worker.
                dtInvalidChecksum.Rows.Add(theInvalidRecord);

                auditRecordGridView.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Compares stored and recomputed checksums for every fetched row on a pool thread and
        /// reports each one, copying the values only for mismatches.
        /// </summary>
        void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            // Throws on the next line if the argument is not a DataTable; the exception reaches
            // bg_RunWorkerCompleted as e.Error.
            dtOriginal = e.Argument as DataTable;
            var countRows = dtOriginal.Rows.Count;

            var currentChecksumVersion = 0;

            var originalChecksum = string.Empty;

            for (var i = 0; i < countRows; i++)
            {
                // Convert.ToString turns a DBNull checksum into an empty string, which will not
                // equal a generated value if that value is non-empty.
                originalChecksum = Convert.ToString(dtOriginal.Rows[i]["AUDITCHECKSUM"]);

                // Passing true makes GenerateChecksum use the row's own CHECKSUMVERSION, so rows
                // written under different versions are each checked with their own version.
                var newChecksum = GenerateChecksum(dtOriginal, i, currentChecksumVersion, true);

                object[] theInvalidRecord = null;

                // Comparison ignores letter case, so checksums differing only in case count as
                // valid.
                if (!originalChecksum.Equals(newChecksum, StringComparison.OrdinalIgnoreCase))
                {
                    // Values are copied by index into a fresh array so the UI thread receives data
                    // independent of the worker's loop.
                    theInvalidRecord = new object[dtOriginal.Columns.Count];

                    for (var j = 0; j < dtOriginal.Columns.Count; j++)
                    {
                        theInvalidRecord[j] = dtOriginal.Rows[i][j];
                    }
                }

                // Integer percent of rows processed before this one; for 200 rows the last report
                // is 99.
                var percentComplete = i * 100 / countRows;

                bg.ReportProgress(percentComplete, theInvalidRecord);
            }
        }

        // start - added for Multi-Language
        private string GenerateChecksum(DataTable dt, int i, int currentChecksumVersion, bool useExistingChecksumVersion)
        {
            // Builds the checksum input for row i and returns the generator's result. Both
            // variables hold the row's old and new values for whatever type it has, not only
            // dates.
            object oldDateTimeValue = null;
            object newDateTimeValue = null;
            
            // Quotes are doubled before hashing, so the checksum is computed over the doubled
            // text; changing this changes every computed checksum and which rows count as invalid.
            var propertyName = Convert.ToString(dt.Rows[i]["PROPERTYNAME"]);
            propertyName = propertyName.Replace("'", "''");
            
            var reason = Convert.ToString(dt.Rows[i]["REASON"]);
            reason = reason.Replace("'", "''");
            
            var propertyDataType = Convert.ToString(dt.Rows[i]["PROPERTYDATATYPE"]);
            // When useExistingChecksumVersion is true a DBNull CHECKSUMVERSION makes
            // Convert.ToInt32 throw, ending the comparison worker with an error.
            currentChecksumVersion = useExistingChecksumVersion ? Convert.ToInt32(dt.Rows[i]["CHECKSUMVERSION"]) : 0;

            // Chooses which old/new column pair holds the changed value for this data type; an
            // unlisted type leaves both values null.
            switch (propertyDataType)
            {
                case "CHAR":
                case "STRING":
                    oldDateTimeValue = dt.Rows[i]["OLDVALUETEXT"];
                    oldDateTimeValue = oldDateTimeValue.ToString().Replace("'", "''");

                    newDateTimeValue = dt.Rows[i]["NEWVALUETEXT"];
                    newDateTimeValue = newDateTimeValue.ToString().Replace("'", "''");
                    break;
                
                case "FLOAT":
                case "DECIMAL":
                case "INT":
                case "INT16":
                case "INT32":
                case "INT64":
                    oldDateTimeValue = dt.Rows[i]["OLDVALUENUMBER"];
                    newDateTimeValue = dt.Rows[i]["NEWVALUENUMBER"];
                    break;
                
                case "DATE":
                case "DATETIME":
                    oldDateTimeValue = dt.Rows[i]["OLDVALUEDATE"];
                    newDateTimeValue = dt.Rows[i]["NEWVALUEDATE"];
                    break;
                
                // TEXT values come from the long-text columns, with quotes doubled as for strings.
                case "TEXT":
                    oldDateTimeValue = dt.Rows[i]["OLDLONGTEXT"];
                    oldDateTimeValue = oldDateTimeValue.ToString().Replace("'", "''");

                    newDateTimeValue = dt.Rows[i]["NEWLONGTEXT"];
                    newDateTimeValue = newDateTimeValue.ToString().Replace("'", "''");
                    break;
            }

            // AUDITTYPE is used as text unchanged, without quote doubling.
            var auditType = Convert.ToString(dt.Rows[i]["AUDITTYPE"]);
            string aditionalInfo;
            // A DBNull additional-information value contributes an empty string.
            if (dt.Rows[i]["ADDITIONALINFORMATION"] != DBNull.Value)
            {
                aditionalInfo = Convert.ToString(dt.Rows[i]["ADDITIONALINFORMATION"]);
                aditionalInfo = aditionalInfo.ToString().Replace("'", "''");

                // The length test uses the trimmed text but the cut takes the first 50 characters
                // of the untrimmed text; 60 characters become the first 50, while 3 spaces plus 48
                // characters (51 long, 48 trimmed) stay uncut.
                if (aditionalInfo.Trim().Length > 50)
                    aditionalInfo = aditionalInfo.Substring(0, 50);
            }
            else
            {
                aditionalInfo = "";
            }

            // Only STRING values are cut to 50 characters; CHAR and TEXT values keep their full
            // length.
            if (propertyDataType == "STRING")
            {
                if (oldDateTimeValue.ToString().Trim().Length > 50)
                    oldDateTimeValue = oldDateTimeValue.ToString().Substring(0, 50);

                if (newDateTimeValue.ToString().Trim().Length > 50)
                    newDateTimeValue = newDateTimeValue.ToString().Substring(0, 50);
            }

            // Each row holds a column name, the type label the generator receives and the value;
            // USERID and CHANGEDATETIME are not part of the input. Slots left null are those not
            // matching the row's data type.
            var auditPropertyArray = new object[,]
            {
                {"OBJECTTYPE", "STRING", dt.Rows[i]["OBJECTTYPE"]},
                {"OBJECTID", "STRING", dt.Rows[i]["OBJECTID"]},
                {"PROPERTYNAME", "STRING", propertyName},
                {"PROPERTYDATATYPE", "STRING", propertyDataType},
                {"OLDVALUETEXT", "STRING", null}, //Get oldvaluetext
                {"NEWVALUETEXT", "STRING", null}, //Get newvaluetext
                {"OLDVALUENUMBER", "NUMBER", null}, //Get oldvaluenumber
                {"NEWVALUENUMBER", "NUMBER", null}, //Get newvaluenumber
                {"OLDVALUEDATE", "DATETIME", null}, //Get oldvaluedatetime
                {"NEWVALUEDATE", "DATETIME", null}, //Get newvaluedatetime
                {"REASON", "STRING", reason},
                {"ADDITIONALINFORMATION", "STRING", aditionalInfo},
                {"AUDITTYPE", "STRING", auditType},
                {"OLDLONGTEXT", "STRING", null}, //Get oldlongtext
                {"NEWLONGTEXT", "STRING", null}, //Get newlongtext
            };

            // Places the chosen pair at the fixed indices of its columns in the array above: 4 and
            // 5 text, 6 and 7 number, 8 and 9 date, 13 and 14 long text.
            switch (propertyDataType)
            {
                case "CHAR":
                case "STRING":
                    auditPropertyArray[4, 2] = oldDateTimeValue;
                    auditPropertyArray[5, 2] = newDateTimeValue;
                    break;
                
                case "FLOAT":
                case "DECIMAL":
                case "INT":
                case "INT16":
                case "INT32":
                case "INT64":
                    auditPropertyArray[6, 2] = oldDateTimeValue;
                    auditPropertyArray[7, 2] = newDateTimeValue;
                    break;
                
                case "DATE":
                case "DATETIME":
                    auditPropertyArray[8, 2] = oldDateTimeValue;
                    auditPropertyArray[9, 2] = newDateTimeValue;
                    break;
                
                case "TEXT":
                    auditPropertyArray[13, 2] = oldDateTimeValue;
                    auditPropertyArray[14, 2] = newDateTimeValue;
                    break;
            }

            // The table name and version select how the generator computes the value.
            var newChecksum = LWChecksumGenerator.GenerateChecksum(auditPropertyArray, "AUDITTRAIL", currentChecksumVersion);
            
            return newChecksum;
        }
        // end - added for Multi-Language

        private void viewBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Round-tripping through ToShortDateString drops the time; for example 14 Feb at
                // 15:30 becomes 14 Feb at midnight.
                var sDay = dtpStartDate.Value;

                var startDay = Convert.ToDateTime(sDay.ToShortDateString());

                var eDay = dtpEndDate.Value;

                var endDay = Convert.ToDateTime(eDay.ToShortDateString());

                // Dates equal to each other pass, giving a one-day range.
                if (startDay > endDay)
                {
                    MessageBox.Show(this, Localize.GetLocalText(0, "Start Date should not be greater than End Date"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // With AND selected at least one operator must also be chosen.
                if (!string.IsNullOrEmpty(cmb5thAndOr.Text))
                {
                    if (string.IsNullOrEmpty(cmb5thCriteria.Text) && string.IsNullOrEmpty(cmb6thCriteria.Text))
                    {
                        MessageBox.Show(this, Localize.GetLocalText(0, "Select appropriate criteria."), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                else
                {
                    // Without AND, choosing both operators is rejected, since they could not be
                    // joined.
                    if (!string.IsNullOrEmpty(cmb5thCriteria.Text) && !string.IsNullOrEmpty(cmb6thCriteria.Text))
                    {
                        MessageBox.Show(this, Localize.GetLocalText(0, "Select appropriate criteria."), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                // Only one fetch may run at a time. A second View click while one is running
                // throws out of the click handler, before the grid is cleared. The flag is set
                // only below, on this (the UI) thread, so no second check is needed there.
                lock (syncLock)
                {
                    if (isTaskRunning)
                    {
                        throw new InvalidOperationException("process is busy");
                    }
                }

                // A fresh DataSet for the SQL Server Fill; the Oracle path replaces it.
                theAuditRecordsDS = new DataSet();

                // Resets the shared builders so text from a previous click is not appended twice.
                cmdString.Length = 0;
                criteriaString.Length = 0; //reset the string
                auditRecordGridView.DataSource = null;
                // Unbinding first lets the grid drop its generated columns; rebinding later
                // regenerates them with raw names.
                auditRecordGridView.Rows.Clear();
                dtInvalidChecksum.Rows.Clear();
                
                // The column order here must match PrepareDataTableStructure, because mismatched
                // rows are copied by position.
                cmdString.Append("SELECT KEYCOUNTER, OBJECTTYPE, OBJECTID, PROPERTYNAME, USERID, CHANGEDATETIME, PROPERTYDATATYPE, OLDVALUETEXT, NEWVALUETEXT, OLDVALUENUMBER, ");
                cmdString.Append("NEWVALUENUMBER, OLDVALUEDATE, NEWVALUEDATE, REASON, ADDITIONALINFORMATION, AUDITTYPE, OLDLONGTEXT, NEWLONGTEXT, AUDITCHECKSUM, CHECKSUMVERSION ");
                cmdString.Append("FROM AUDITTRAIL ");

                // Sets Criteria from the current control values.
                BuildCriteria();
                criteriaString.Append(Criteria);

                // ORDER BY KEYCOUNTER is appended in both branches, so rows are compared and
                // listed in key order.
                if (!string.IsNullOrEmpty(Criteria))
                {
                    cmdString.Append(" WHERE " + Criteria); // Criteria already has the syntax to insert AND, but WHERE is still needed
                    cmdString.Append(" ORDER BY KEYCOUNTER ");
                }
                else
                {
                    cmdString.Append(" ORDER BY KEYCOUNTER ");
                }

                // The callback receives the delegate through the AsyncResult and the
                // AsyncOperation through the state argument.
                var callBack = new AsyncCallback(RunAuditTrailRecordFetcherAsyncCallback);
                var del = new AuditTrailRecordFetcher(RunAuditTrailRecordFetcherAsync);

                bool isCancelComplete;

                var lockTaken = false;

                try
                {
                    // The callback takes the same lock, so even a fetch that finishes at once
                    // cannot clear the busy state before it is set below.
                    Monitor.Enter(syncLock, ref lockTaken);

                    // Created on the UI thread so that PostOperationCompleted in the callback runs
                    // back on this thread.
                    var asyncOp = AsyncOperationManager.CreateOperation(null);
                    var context = new RecordAsyncContext();

                    // The out argument is required by the delegate signature; its value is read
                    // only through EndInvoke in the callback.
                    del.BeginInvoke(cmdString.ToString(), context, out isCancelComplete, callBack, asyncOp);

                    isTaskRunning = true;
                    theRecordAsyncContext = context;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(syncLock);
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This function is used to build criteria
        /// </summary>
        private void BuildCriteria()
        {
            // Rebuilds Criteria from scratch on every call, so an earlier View click leaves
            // nothing behind.
            Criteria = string.Empty;
            var startDateCondition = string.Empty;
            var endDateCondition = string.Empty;

            // Dates are reduced to the day in the same way as in viewBtn_Click.
            var sDay = dtpStartDate.Value;
            var startDay = Convert.ToDateTime(sDay.ToShortDateString());

            var eDay = dtpEndDate.Value;
            var endDay = Convert.ToDateTime(eDay.ToShortDateString());

            // The criteria are built as follows. With a start operator and AND, the range is
            // BETWEEN start and end (plus one day on Oracle). With a start operator alone, it compares against the start
            // date. With no start operator, it is CHANGEDATETIME <= end date (plus one day on Oracle),
            // whatever the end box holds. Database types other than SQLSERVER and ORACLE leave
            // Criteria empty, so every row is fetched.
            if (!string.IsNullOrEmpty(cmb5thCriteria.Text))
            {
                // start - condition for Start Date Criteria
                if (!string.IsNullOrEmpty(cmb6thCriteria.Text))
                {
                    // The BETWEEN form needs both operators and AND; with the start operator and
                    // AND but no end operator, the else branch below applies and AND is ignored,
                    // giving only a start comparison.
                    if (LogonInfo.DatabaseType.ToUpperInvariant() == "SQLSERVER")
                    {
                        if (!string.IsNullOrEmpty(cmb5thAndOr.Text))
                            startDateCondition = "(CONVERT(DATETIME, CONVERT(varchar(10), CHANGEDATETIME, 101), 101) BETWEEN " + LogonInfo.QueryDateTime(startDay, LogonInfo.DatabaseType) + cmb5thAndOr.Text + LogonInfo.QueryDateTime(endDay, LogonInfo.DatabaseType) + ")";
                        else
                            startDateCondition = "(CONVERT(DATETIME, CONVERT(varchar(10), CHANGEDATETIME, 101), 101) " + cmb5thCriteria.Text + " " + LogonInfo.QueryDateTime(startDay, LogonInfo.DatabaseType) + ")";
                    }
                    else if (LogonInfo.DatabaseType.ToUpperInvariant() == "ORACLE")
                    {
                        // For a range from the 13th to the 14th Oracle compares BETWEEN the 13th
                        // and the 15th at midnight, so rows stamped exactly at that midnight are
                        // included.
                        if (!string.IsNullOrEmpty(cmb5thAndOr.Text))
                            startDateCondition = "(CHANGEDATETIME BETWEEN " + LogonInfo.QueryDateTime(startDay, LogonInfo.DatabaseType) + cmb5thAndOr.Text + LogonInfo.QueryDateTime(endDay.AddDays(1), LogonInfo.DatabaseType) + ")";
                        else
                            startDateCondition = "(CHANGEDATETIME " + cmb5thCriteria.Text + " " + LogonInfo.QueryDateTime(startDay, LogonInfo.DatabaseType) + ")";
                    }
                }
                else
                {
                    // The SQL Server form converts CHANGEDATETIME through style 101 text and back,
                    // which drops its time so the comparison is by day.
                    if (LogonInfo.DatabaseType.ToUpperInvariant() == "SQLSERVER")
                        startDateCondition = "(CONVERT(DATETIME, CONVERT(varchar(10), CHANGEDATETIME, 101), 101) " + cmb5thCriteria.Text + " " + LogonInfo.QueryDateTime(startDay, LogonInfo.DatabaseType) + ")";
                    else if (LogonInfo.DatabaseType.ToUpperInvariant() == "ORACLE")
                        startDateCondition = "(CHANGEDATETIME " + cmb5thCriteria.Text + " " + LogonInfo.QueryDateTime(startDay, LogonInfo.DatabaseType) + ")";
                }
                // end - condition for Start Date Criteria

                Criteria += startDateCondition;
            }
            else
            {
                // For an end date of the 14th, SQL Server compares dates up to the 14th and Oracle compares against the 15th at midnight.
                if (LogonInfo.DatabaseType.ToUpperInvariant() == "SQLSERVER")
                    endDateCondition = "(CONVERT(DATETIME, CONVERT(varchar(10), CHANGEDATETIME, 101), 101) <= " + LogonInfo.QueryDateTime(endDay, LogonInfo.DatabaseType) + ")";
                else if (LogonInfo.DatabaseType.ToUpperInvariant() == "ORACLE")
                    endDateCondition = "(CHANGEDATETIME <= " + LogonInfo.QueryDateTime(endDay.AddDays(1), LogonInfo.DatabaseType) + ")";

                // Criteria is the single condition built above; viewBtn_Click prefixes it with
                // WHERE.
                Criteria += endDateCondition;
            }
        }

        /// <summary>
        /// Closing the form runs Dispose through the normal form lifetime.
        /// </summary>
        private void closeBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        //pressing esc to close the screen
        private void AuditChecksumViewer_KeyDown(object sender, KeyEventArgs e)
        {
            // for Esc key pressed
            if (e.KeyValue == (int)Keys.Escape)
                Close();
        }

        //method overriden to close this form while pressing the ESC key
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape with any modifier held goes to the base handling instead of closing.
            if (Control.ModifierKeys == Keys.None && keyData == Keys.Escape)
            {
                Close();
                return true;
            }

            // All other keys keep their normal dialog behaviour.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Releases designer components before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the criteria row on top, the grid filling the middle and the progress
        /// row at the bottom; the combo boxes offer only an empty entry plus &gt;=, AND or &lt;=,
        /// and these texts are inserted into the SQL by BuildCriteria.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(AuditChecksumViewer));
            auditRecordGridView = new DataGridView();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            progressBar1 = new ProgressBar();
            closeBtn = new Button();
            validateChecksumBtn = new Button();
            lblProgressMessage = new Label();
            tableLayoutPanel3 = new TableLayoutPanel();
            lblStartDateTime = new Label();
            cmb5thCriteria = new ComboBox();
            dtpStartDate = new DateTimePicker();
            cmb5thAndOr = new ComboBox();
            lblEndDateTime = new Label();
            cmb6thCriteria = new ComboBox();
            dtpEndDate = new DateTimePicker();
            viewBtn = new Button();
            ((ISupportInitialize)auditRecordGridView).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // auditRecordGridView
            // 
            auditRecordGridView.AllowUserToAddRows = false;
            auditRecordGridView.AllowUserToDeleteRows = false;
            auditRecordGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            auditRecordGridView.Dock = DockStyle.Fill;
            auditRecordGridView.Location = new Point(8, 37);
            auditRecordGridView.Name = "auditRecordGridView";
            auditRecordGridView.ReadOnly = true;
            auditRecordGridView.Size = new Size(770, 371);
            auditRecordGridView.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(auditRecordGridView, 0, 1);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 2);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new Padding(5);
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(786, 448);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 4;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 318F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.Controls.Add(progressBar1, 0, 0);
            tableLayoutPanel2.Controls.Add(closeBtn, 3, 0);
            tableLayoutPanel2.Controls.Add(validateChecksumBtn, 2, 0);
            tableLayoutPanel2.Controls.Add(lblProgressMessage, 1, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tableLayoutPanel2.Location = new Point(5, 411);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(776, 32);
            tableLayoutPanel2.TabIndex = 2;
            // 
            // progressBar1
            // 
            progressBar1.Location = new Point(3, 3);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(307, 25);
            progressBar1.TabIndex = 0;
            // 
            // closeBtn
            // 
            closeBtn.Location = new Point(698, 3);
            closeBtn.Name = "closeBtn";
            closeBtn.Size = new Size(75, 25);
            closeBtn.TabIndex = 2;
            closeBtn.Text = "Close";
            closeBtn.UseVisualStyleBackColor = true;
            closeBtn.Click += closeBtn_Click;
            // 
            // validateChecksumBtn
            // 
            validateChecksumBtn.Location = new Point(617, 3);
            validateChecksumBtn.Name = "validateChecksumBtn";
            validateChecksumBtn.Size = new Size(75, 25);
            validateChecksumBtn.TabIndex = 1;
            validateChecksumBtn.Text = "Validate";
            validateChecksumBtn.UseVisualStyleBackColor = true;
            validateChecksumBtn.Click += validateChecksumBtn_Click;
            // 
            // lblProgressMessage
            // 
            lblProgressMessage.AutoSize = true;
            lblProgressMessage.Dock = DockStyle.Fill;
            lblProgressMessage.Location = new Point(321, 6);
            lblProgressMessage.Margin = new Padding(3, 6, 3, 0);
            lblProgressMessage.Name = "lblProgressMessage";
            lblProgressMessage.Size = new Size(290, 26);
            lblProgressMessage.TabIndex = 3;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 10;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel3.Controls.Add(lblStartDateTime, 0, 0);
            tableLayoutPanel3.Controls.Add(cmb5thCriteria, 1, 0);
            tableLayoutPanel3.Controls.Add(dtpStartDate, 2, 0);
            tableLayoutPanel3.Controls.Add(cmb5thAndOr, 4, 0);
            tableLayoutPanel3.Controls.Add(lblEndDateTime, 6, 0);
            tableLayoutPanel3.Controls.Add(cmb6thCriteria, 7, 0);
            tableLayoutPanel3.Controls.Add(dtpEndDate, 8, 0);
            tableLayoutPanel3.Controls.Add(viewBtn, 9, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tableLayoutPanel3.Location = new Point(5, 5);
            tableLayoutPanel3.Margin = new Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new Size(776, 29);
            tableLayoutPanel3.TabIndex = 3;
            // 
            // lblStartDateTime
            // 
            lblStartDateTime.AutoSize = true;
            lblStartDateTime.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblStartDateTime.Location = new Point(3, 6);
            lblStartDateTime.Margin = new Padding(3, 6, 3, 0);
            lblStartDateTime.Name = "lblStartDateTime";
            lblStartDateTime.Size = new Size(55, 13);
            lblStartDateTime.TabIndex = 11;
            lblStartDateTime.Text = "Start Date";
            // 
            // cmb5thCriteria
            // 
            cmb5thCriteria.AutoCompleteSource = AutoCompleteSource.CustomSource;
            cmb5thCriteria.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb5thCriteria.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmb5thCriteria.FormattingEnabled = true;
            cmb5thCriteria.Items.AddRange(new object[] { "", ">=" });
            cmb5thCriteria.Location = new Point(64, 3);
            cmb5thCriteria.Name = "cmb5thCriteria";
            cmb5thCriteria.Size = new Size(44, 21);
            cmb5thCriteria.TabIndex = 13;
            // 
            // dtpStartDate
            // 
            dtpStartDate.CustomFormat = "";
            dtpStartDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dtpStartDate.Format = DateTimePickerFormat.Short;
            dtpStartDate.Location = new Point(114, 3);
            dtpStartDate.Name = "dtpStartDate";
            dtpStartDate.Size = new Size(178, 20);
            dtpStartDate.TabIndex = 14;
            dtpStartDate.Value = new DateTime(2007, 2, 13, 0, 0, 0, 0);
            // 
            // cmb5thAndOr
            // 
            cmb5thAndOr.AutoCompleteSource = AutoCompleteSource.CustomSource;
            cmb5thAndOr.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb5thAndOr.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmb5thAndOr.FormattingEnabled = true;
            cmb5thAndOr.Items.AddRange(new object[] { "", "AND" });
            cmb5thAndOr.Location = new Point(303, 3);
            cmb5thAndOr.Name = "cmb5thAndOr";
            cmb5thAndOr.Size = new Size(55, 21);
            cmb5thAndOr.TabIndex = 15;
            // 
            // lblEndDateTime
            // 
            lblEndDateTime.AutoSize = true;
            lblEndDateTime.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblEndDateTime.Location = new Point(369, 6);
            lblEndDateTime.Margin = new Padding(3, 6, 3, 0);
            lblEndDateTime.Name = "lblEndDateTime";
            lblEndDateTime.Size = new Size(52, 13);
            lblEndDateTime.TabIndex = 16;
            lblEndDateTime.Text = "End Date";
            // 
            // cmb6thCriteria
            // 
            cmb6thCriteria.AutoCompleteSource = AutoCompleteSource.CustomSource;
            cmb6thCriteria.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb6thCriteria.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmb6thCriteria.FormattingEnabled = true;
            cmb6thCriteria.Items.AddRange(new object[] { "", "<=" });
            cmb6thCriteria.Location = new Point(427, 3);
            cmb6thCriteria.Name = "cmb6thCriteria";
            cmb6thCriteria.Size = new Size(44, 21);
            cmb6thCriteria.TabIndex = 17;
            // 
            // dtpEndDate
            // 
            dtpEndDate.CustomFormat = "";
            dtpEndDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dtpEndDate.Format = DateTimePickerFormat.Short;
            dtpEndDate.Location = new Point(477, 3);
            dtpEndDate.Name = "dtpEndDate";
            dtpEndDate.Size = new Size(165, 20);
            dtpEndDate.TabIndex = 18;
            dtpEndDate.Value = new DateTime(2007, 2, 14, 0, 0, 0, 0);
            // 
            // viewBtn
            // 
            viewBtn.Dock = DockStyle.Right;
            viewBtn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            viewBtn.Location = new Point(698, 3);
            viewBtn.Name = "viewBtn";
            viewBtn.Size = new Size(75, 23);
            viewBtn.TabIndex = 3;
            viewBtn.Text = "View";
            viewBtn.UseVisualStyleBackColor = true;
            viewBtn.Click += viewBtn_Click;
            // 
            // AuditChecksumViewer
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(786, 448);
            Controls.Add(tableLayoutPanel1);
            Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(802, 487);
            Name = "AuditChecksumViewer";
            Text = "PRILETOR - AuditTrail Checksum Viewer";
            KeyDown += AuditChecksumViewer_KeyDown;
            ((ISupportInitialize)auditRecordGridView).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
        }
    }
}
