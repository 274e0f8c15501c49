/*
 * Archives a set of sample numbers from a source database to a destination in two phases. The
 * constructor copies the sample numbers and splits them into quoted, comma-separated IN-list
 * fragments. GenerateSourceDataSet then uses those fragments to load one DataTable per configured
 * table into a shared DataSet. ExecuteTasks walks the samples and hands that DataSet to a fresh
 * LWTask for each one, so GenerateSourceDataSet must run first. Both phases report integer
 * percentages through the optional callback, and CancelArchiveOperation sets a flag that
 * ExecuteTasks checks between samples.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.Globalization;
using System.Text;
using LWDbSchemaCompare;
using LWDataArchive.Interface;
using LWDataArchive.DataContract;

namespace LWArchiveTasks
{
    /// <summary>
    /// Disposing the task also disposes both DBStructure objects handed to the constructor, so
    /// callers should not use them afterwards.
    /// </summary>
    public class LWArchiveTask : IDisposable
    {
        #region Member Variables

        /// <summary>
        /// Each entry is a comma-separated run of quoted sample numbers, built by GenerateInClause
        /// for use inside an SQL IN list.
        /// </summary>
        private List<String> inClauseStrings;
        private DBStructure theSourceDBStructure;
        private DBStructure theDestDBStructure;
        /// <summary>
        /// Filled with one DataTable per table by GenerateSourceDataSet; ExecuteTasks passes this
        /// same DataSet to every LWTask.
        /// </summary>
        private DataSet dsAllData = null;
        private List<String> theSampNos = null;
        /// <summary>
        /// Set by CancelArchiveOperation and never cleared, so after a cancel any later
        /// ExecuteTasks call on this instance stops after its first sample.
        /// </summary>
        private bool isCancelled = false;
        private ArchiveOption _archiveOption;

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the live list rather than a copy, so callers see and can change the same
        /// fragments that GenerateSourceDataSet uses.
        /// </summary>
        public IList<String> InClauseStrings
        {
            get
            {
                return this.inClauseStrings;
            }
            private set
            {
                this.inClauseStrings.Clear();
                this.inClauseStrings.AddRange(value);
            }
        }

        #endregion

        #region Constructors

        public LWArchiveTask(DBStructure sourceDbStructure, DBStructure destDbStructure, IList<String> sampNos, ArchiveOption option)
        {
            try
            {
                this._archiveOption = option;
                dsAllData = new DataSet();
                dsAllData.Locale = CultureInfo.InvariantCulture;
                this.inClauseStrings = new List<String>();
                this.theSampNos = new List<String>();
                // Copies the caller's list so later changes to it do not affect this task; a null
                // sampNos makes AddRange throw here.
                this.theSampNos.AddRange(sampNos);
                
                this.theSourceDBStructure = sourceDbStructure;
                this.theDestDBStructure = destDbStructure;
                // Must follow the copy of sample numbers above, because it reads theSampNos.
                this.GenerateInClause();
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Wraps each sample number in single quotes and joins them with commas. A fragment is
        /// closed when index i is a non-zero multiple of 125, so the first fragment holds indices 0
        /// to 125 (126 values) and later ones 125 each. For example, 300 samples give fragments of
        /// 126, 125 and 49 values. An empty list produces no fragments.
        /// </summary>
        private void GenerateInClause()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                for (int i = 0; i < this.theSampNos.Count; i++)
                {
                    // Embedded quotes are doubled and null becomes an empty quoted value, so B'C
                    // becomes 'B''C' followed by a comma that is trimmed when the fragment closes.
                    sb.Append("'" + (this.theSampNos[i] ?? String.Empty).Replace("'", "''") + "',");
                    if (i != 0)
                    {
                        if (i % 125 == 0)
                        {
                            sb.Remove(sb.Length - 1, 1);
                            inClauseStrings.Add(sb.ToString());
                            sb.Length = 0;
                        }
                    }
                }
                // Flushes the final partial fragment; this is skipped when there were no samples
                // or when the last value already closed a fragment.
                if (sb.Length > 0)
                {
                    sb.Remove(sb.Length - 1, 1);
                    inClauseStrings.Add(sb.ToString());
                    sb.Length = 0;
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the source rows for all samples, one table at a time, into dsAllData. The
        /// connection is shared with the TableSchemaHolder singleton, which LWTask later repoints
        /// to its own connection. Tables the factory does not recognise come back as null and are
        /// skipped, but they still count toward progress.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "primaryColumns")]
        public void GenerateSourceDataSet(ISampleArchiveCallBack theCallback)
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection(theSourceDBStructure.ConnString))
                {
                    int tableCount = 0;
                    int count = 0;
                    int percent = 0;

                    count = theSourceDBStructure.TablesForSchemaComparison.Count;
                    TableSchemaHolder tableSchemaHolder = TableSchemaHolder.Instance;
                    tableSchemaHolder.TheConnection = conn;
                    tableSchemaHolder.DatabaseType = theSourceDBStructure.DatabaseType;

                    foreach (String tableName in theSourceDBStructure.TablesForSchemaComparison)
                    {
                        tableCount++;

                        using (ITaskOperation table = DatabaseTableFactory.GetDatabaseClass(tableName))
                        {
                            if (null != table)
                            {
                                table.TheTableSchemaHolder = tableSchemaHolder;
                                TablePrimaryColumns primaryColumns = table.TheTableSchemaHolder[tableName];
                                // Each table's rows are selected through the IN fragments built
                                // from the sample numbers.
                                dsAllData.Tables.Add(table.GetDataTable(conn, this.inClauseStrings, this.theSourceDBStructure.DatabaseType));
                                // Integer percentage of tables visited, so 3 tables give 33, 66
                                // and 100. An empty table list never enters the loop, which means
                                // count is never zero here.
                                percent = (tableCount * 100) / count;
                                ArchiveProgress progress = new ArchiveProgress();
                                progress.StatusMessage = "Preparing data";
                                progress.Percentage = percent;
                                if (null != theCallback)
                                {
                                    theCallback.NotifyProgress(progress);
                                }
                            }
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
        /// Requires GenerateSourceDataSet to have filled dsAllData. Each sample gets its own LWTask
        /// and therefore its own transactions. If an exception stops the loop, samples that were
        /// archived earlier stay committed.
        /// </summary>
        public void ExecuteTasks(ISampleArchiveCallBack theCallback)
        {
            int sampCount = 0;
            int count = 0;
            int percent = 0;

            try
            {
                count = this.theSampNos.Count;
                foreach (String sampNo in this.theSampNos)
                {
                    sampCount++;
                    using (LWTask lwTask = new LWTask(this.theSourceDBStructure, this.theDestDBStructure, this._archiveOption))
                    {
                        lwTask.Execute(this.dsAllData, sampNo, theCallback);
                    }
                    // Reported after the sample finishes, so 4 samples give 25, 50, 75 and 100.
                    percent = (sampCount * 100) / count;
                    ArchiveProgress progress = new ArchiveProgress()
                    {
                        StatusMessage = "Archiving progress...",
                        SampNo = sampNo,
                        TableName = "SAMPLE",
                        Percentage = percent
                    };
                    if (null != theCallback)
                    {
                        theCallback.NotifyProgress(progress);
                    }
                    // Checked only after a sample is fully archived and reported, so a cancel
                    // never interrupts a sample partway through.
                    if (isCancelled)
                    {
                        break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only sets the flag; a running ExecuteTasks loop sees it after its current sample.
        /// </summary>
        public void CancelArchiveOperation()
        {
            try
            {
                this.isCancelled = true;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region [IDisposable Members]

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the structures passed in by the caller, so this object owns them. It also drops
        /// its data and lists, so the instance cannot be reused afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {   
                theSourceDBStructure.Dispose();
                theDestDBStructure.Dispose();
                dsAllData.Dispose();
                dsAllData = null;
                inClauseStrings = null;
                theSampNos = null;
            }
        }

        #endregion
    }
}
