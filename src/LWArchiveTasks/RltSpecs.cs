/*
 * Copies one sample's ANALYSIS rows, chosen by SAMPNO, between databases through OleDb.
 * GetDataTable merges rows for lists of sample numbers into one DataTable that the instance keeps,
 * and IsRecordExist counts the sample's rows at the destination. InsertCommand writes the sample's
 * rows from a passed DataSet inside the destination transaction with per-row progress, and
 * DeleteCommand removes them through the connection given as source. UpdateCommand has no body, so
 * calling it leaves the destination unchanged. Failures are rethrown as a FaultException that
 * carries the SQL being built.
 */
using System;
using System.Data;
using System.Data.OleDb;
using LWBusinessLayer;
using LWDataArchive.DataContract;
using System.ServiceModel;
using LWFaultDataContract;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using LWDbSchemaCompare;
using LWDataArchive.Interface;

namespace LWArchiveTasks
{
    /// <summary>
    /// Archive RltSpecs by sample number
    /// </summary>
    public class RltSpecs : ITaskOperation, IDisposable
    {
        #region Properties
        /// <summary>
        /// The constructor names this table ANALYSIS, which is the table this class reads and
        /// writes. It collects rows across GetDataTable calls until Dispose.
        /// </summary>
        DataTable dtRltSpecs;
        public DataTable TheDataTable
        {
            get { return dtRltSpecs; }
            set { dtRltSpecs = value; }
        }

        ArchiveDatabaseType databaseType;
        public ArchiveDatabaseType DatabaseType
        {
            get { return databaseType; }
            set { databaseType = value; }
        }

        /// <summary>
        /// Save TABLE schema information such as columns and primary key columns.
        /// </summary>
        public TableSchemaHolder TheTableSchemaHolder { get; set; }
        #endregion

        #region Constructor
        public RltSpecs()
        {
            dtRltSpecs = new DataTable("ANALYSIS");
            dtRltSpecs.Locale = CultureInfo.InvariantCulture;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Inserts each ANALYSIS row of ds whose SAMPNO equals sampNo, with one parameterized
        /// command per row inside destTrans. A null ds does nothing.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            StringBuilder cmdText = new StringBuilder();
            try
            {
                if (ds != null)
                {
                    //Build SQL
                    cmdText.Append("INSERT INTO ANALYSIS (");
                    // Builds the column list and placeholders from the DataSet's columns: columns
                    // A and B give INSERT INTO ANALYSIS (A,B) VALUES (?,?).
                    foreach (DataColumn col in ds.Tables["ANALYSIS"].Columns)
                    {
                        cmdText.Append(col.ColumnName + ",");
                    }
                    cmdText.Remove(cmdText.Length - 1, 1);
                    cmdText.Append(") VALUES (");
                    foreach (DataColumn col in ds.Tables["ANALYSIS"].Columns)
                    {
                        cmdText.Append("?,");
                    }
                    cmdText.Remove(cmdText.Length - 1, 1);
                    cmdText.Append(")");

                    DataRow[] rows = ds.Tables["ANALYSIS"].Select("SAMPNO = '" + sampNo + "'");
                    int rowIndex = 0;
                    int totalRows = 0;
                    int percent = 0;
                    if (rows.Length > 0)
                    {
                        totalRows = rows.Length;
                        foreach (DataRow dr in rows)
                        {
                            rowIndex++;
                            using (OleDbCommand insCmd = new OleDbCommand(cmdText.ToString(), destConn))
                            {
                                #region foreach
                                foreach (DataColumn col in ds.Tables["ANALYSIS"].Columns)
                                {
                                    OleDbParameter p = new OleDbParameter("@" + col.ColumnName, col.DataType);
                                    if (col.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        p.Value = dr[col];
                                    }
                                    else if (col.DataType.FullName.Equals("System.Decimal"))
                                    {
                                        // Decimal text that is null or empty, as Convert.ToString
                                        // gives for DBNull, is sent as "0.0", so a missing decimal
                                        // is stored as zero.
                                        if (string.IsNullOrEmpty(CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(dr[col]))))
                                        {
                                            p.Value = "0.0";
                                        }
                                        else
                                        {
                                            p.Value = CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(dr[col]));
                                        }
                                    }
                                    else
                                    {
                                        // Unlike the RESULTSPECS insert, every other value is
                                        // always sent as a string, so a DBNull in these columns
                                        // becomes an empty string rather than NULL.
                                        p.Value = Convert.ToString(dr[col]);
                                    }

                                    insCmd.Parameters.Add(p);
                                }
                                insCmd.CommandType = CommandType.Text;
                                insCmd.Transaction = destTrans;
                                insCmd.ExecuteNonQuery();

                                // Progress is reported with TableName RLTSPECS. 1 of 4 rows gives
                                // 25, and the last row gives 100.
                                percent = (100 * rowIndex) / totalRows;
                                ArchiveProgress progress = new ArchiveProgress() { SampNo = sampNo, TableName = "RLTSPECS", Percentage = percent };
                                if (theCallback != null)
                                {
                                    theCallback.NotifyProgress(progress);//Call back method in client.
                                }
                                #endregion
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if ((!ex.Data.Contains("LASTSQL")) && (ex.Data["LASTSQL"] == null))
                {
                    ex.Data.Add("LASTSQL", cmdText.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// The body is empty, so existing destination rows are left as they are and no progress is
        /// reported.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
        }

        /// <summary>
        /// Deletes every ANALYSIS row with the given SAMPNO through the given connection inside
        /// sourceTrans.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            StringBuilder cmdText = new StringBuilder();
            try
            {
                cmdText.Append("DELETE FROM ANALYSIS WHERE SAMPNO = ? ");
                using (OleDbCommand cmd = new OleDbCommand(cmdText.ToString(), sourceConn))
                {
                    cmd.Parameters.Add(new OleDbParameter { Value = sampNo });
                    cmd.CommandType = CommandType.Text;
                    cmd.Transaction = sourceTrans;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if ((!ex.Data.Contains("LASTSQL")) && (ex.Data["LASTSQL"] == null))
                {
                    ex.Data.Add("LASTSQL", cmdText.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }

        }

        public void SelectCommand()
        {

        }

        /// <summary>
        /// Whether the destination already holds rows of the sample in the table this class writes.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo)
        {
            // Counts rows instead of fetching them. A null sampNo is sent as an empty string, and
            // a count that is zero, null or DBNull gives false.
            StringBuilder cmdText = new StringBuilder();
            try
            {
                cmdText.Append("SELECT COUNT(*) FROM ANALYSIS WHERE SAMPNO = ? ");
                using (OleDbCommand cmd = new OleDbCommand(cmdText.ToString(), destConn))
                {
                    cmd.Parameters.Add(new OleDbParameter { Value = sampNo ?? string.Empty });
                    cmd.CommandType = CommandType.Text;
                    cmd.Transaction = destTrans;
                    object recordCount = cmd.ExecuteScalar();
                    return recordCount != null && recordCount != DBNull.Value && Convert.ToInt32(recordCount, CultureInfo.InvariantCulture) > 0;
                }
            }
            catch (Exception ex)
            {
                if ((!ex.Data.Contains("LASTSQL")) && (ex.Data["LASTSQL"] == null))
                {
                    ex.Data.Add("LASTSQL", cmdText.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Each entry of inClauseStrings is placed unchanged in SAMPNO IN (...), so it must already
        /// be a SQL list such as 'A1','A2'. Results for all entries merge into dtRltSpecs, which
        /// keeps rows from earlier calls and is returned. A null list returns the table as it
        /// stands.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public DataTable GetDataTable(OleDbConnection conn, IList<string> inClauseStrings, string dbType)
        {
            StringBuilder cmdText = new StringBuilder();
            try
            {
                if (inClauseStrings != null)
                {
                    foreach (string clauseStr in inClauseStrings)
                    {
                        cmdText.Length = 0;
                        cmdText.Append("SELECT * FROM ANALYSIS WHERE SAMPNO IN (" + clauseStr + ")");
                        using (OleDbDataAdapter da = new OleDbDataAdapter(cmdText.ToString(), conn))
                        {
                            using (DataSet ds = new DataSet())
                            {
                                ds.Locale = CultureInfo.InvariantCulture;
                                da.Fill(ds);
                                if (ds.Tables.Count > 0)
                                {
                                    // The table starts with no columns, so the first Merge brings
                                    // in the source columns.
                                    dtRltSpecs.Merge(ds.Tables[0]);
                                }
                            }
                        }
                    }
                }
                return dtRltSpecs;
            }
            catch (Exception ex)
            {
                if ((!ex.Data.Contains("LASTSQL")) && (ex.Data["LASTSQL"] == null))
                {
                    ex.Data.Add("LASTSQL", cmdText.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        #endregion

        #region Destructor

        /// <summary>
        /// Releases the accumulated table. After this, TheDataTable returns null until a new table
        /// is assigned.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (dtRltSpecs != null)
                {
                    dtRltSpecs.Dispose();
                    dtRltSpecs = null;
                }
            }
        }
        #endregion
    }
}
