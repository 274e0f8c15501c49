/*
 * Copies one sample's RESULTSPECS rows between databases through OleDb, selecting rows whose
 * OBJECTTYPE is 'SAMPLE' and whose OBJECTID is the sample number. GetDataTable reads rows for
 * lists of sample numbers and merges them into one DataTable that the instance keeps.
 * IsRecordExist counts the sample's rows at the destination. InsertCommand or UpdateCommand writes
 * the sample's rows from a passed DataSet inside the destination transaction and reports per-row
 * progress to an optional callback, and DeleteCommand removes the rows through the connection
 * passed as source. UpdateCommand needs TheTableSchemaHolder to be set first, and every method
 * rethrows a failure as a FaultException that carries the SQL it was building.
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
    /// Archive ResultSpecs by sample number
    /// </summary>
    public class ResultSpecs : ITaskOperation, IDisposable
    {
        #region Properties
        /// <summary>
        /// Holds the rows merged by GetDataTable across calls on this instance. It is created in
        /// the constructor, and Dispose disposes it and sets it to null.
        /// </summary>
        DataTable dtResultSpecs;
        public DataTable TheDataTable
        {
            get { return dtResultSpecs; }
            set { dtResultSpecs = value; }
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
        public ResultSpecs()
        {
            // Invariant culture makes string comparison and Select expression parsing on this
            // table independent of the current thread's culture.
            dtResultSpecs = new DataTable("RESULTSPECS");
            dtResultSpecs.Locale = CultureInfo.InvariantCulture;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Inserts the sample's rows from ds with one command per row, all inside destTrans, so the
        /// caller decides whether to commit or roll back. A null ds does nothing. If ds has no
        /// RESULTSPECS table, reading its Columns throws, and the catch turns that into a fault.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            StringBuilder cmdText = new StringBuilder();
            try
            {
                if (ds != null)
                {
                    // The column list and the placeholders both come from the DataSet's columns,
                    // so the destination needs columns with the same names. For columns A, B and C
                    // the SQL is INSERT INTO RESULTSPECS (A,B,C) VALUES (?,?,?).
                    cmdText.Append("INSERT INTO RESULTSPECS (");
                    foreach (DataColumn col in ds.Tables["RESULTSPECS"].Columns)
                    {
                        cmdText.Append(col.ColumnName + ",");
                    }
                    // Removes the comma that the loop leaves after the last column name.
                    cmdText.Remove(cmdText.Length - 1, 1);
                    cmdText.Append(") VALUES (");
                    foreach (DataColumn col in ds.Tables["RESULTSPECS"].Columns)
                    {
                        cmdText.Append("?,");
                    }
                    cmdText.Remove(cmdText.Length - 1, 1);
                    cmdText.Append(")");

                    // Picks this sample's rows from the in-memory table. UpdateCommand uses the
                    // same condition, and the DELETE statement matches it.
                    DataRow[] rows = ds.Tables["RESULTSPECS"].Select("OBJECTTYPE = 'SAMPLE' AND OBJECTID = '" + sampNo + "'");
                    int rowIndex = 0;
                    int totalRows = 0;
                    int percent = 0;
                    if (rows.Length > 0)
                    {
                        totalRows = rows.Length;
                        foreach (DataRow dr in rows)
                        {
                            rowIndex++;
                            // A new command is made for each row with the same SQL text. OleDb
                            // binds ? placeholders by position, so parameters must be added in the
                            // same column order as the SQL.
                            using (OleDbCommand insCmd = new OleDbCommand(cmdText.ToString(), destConn))
                            {
                                #region foreach
                                foreach (DataColumn col in ds.Tables["RESULTSPECS"].Columns)
                                {
                                    OleDbParameter p = new OleDbParameter("@" + col.ColumnName, col.DataType);
                                    // DateTime values are passed through unchanged, including
                                    // DBNull.
                                    if (col.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        p.Value = dr[col];
                                    }
                                    else if (col.DataType.FullName.Equals("System.Decimal"))
                                    {
                                        // Decimals are sent as text after FixSingleQuotes4SQL.
                                        // When that text is null or empty, as Convert.ToString
                                        // gives for DBNull, "0.0" is sent instead, so a missing
                                        // decimal is stored as zero rather than NULL.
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
                                        // Other types are sent as strings. A DBNull in a
                                        // non-string column stays DBNull, while a DBNull in a
                                        // string column becomes an empty string, because
                                        // Convert.ToString of DBNull is empty.
                                        p.Value = (dr[col] == DBNull.Value && col.DataType != typeof(string)) ? (object)DBNull.Value : Convert.ToString(dr[col]);
                                    }

                                    insCmd.Parameters.Add(p);
                                }
                                insCmd.CommandType = CommandType.Text;
                                insCmd.Transaction = destTrans;
                                insCmd.ExecuteNonQuery();

                                // Integer percent of rows done: 2 of 3 rows gives 200/3 = 66, and
                                // the last row gives 100. totalRows cannot be zero here, because
                                // this branch needs at least one row.
                                percent = (100 * rowIndex) / totalRows;
                                ArchiveProgress progress = new ArchiveProgress() { SampNo = sampNo, TableName = "RESULTSPECS", Percentage = percent };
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
                // Adds the SQL text under LASTSQL only when no such entry exists, so an entry set
                // earlier is kept. Then everything is rethrown as a FaultException with reason
                // LWEXCEPTION for the service client.
                if ((!ex.Data.Contains("LASTSQL")) && (ex.Data["LASTSQL"] == null))
                {
                    ex.Data.Add("LASTSQL", cmdText.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Updates one destination row for each of the sample's rows in ds. The SET list covers
        /// every DataSet column, and the WHERE clause matches on the RESULTSPECS primary key
        /// columns taken from TheTableSchemaHolder. Parameters go in placeholder order: all SET
        /// values first, then one per key column.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            StringBuilder cmdText = new StringBuilder();//Update sql
            StringBuilder criteria = new StringBuilder();//Update-Where
            try
            {
                if (ds != null)
                {
                    // TheTableSchemaHolder must be assigned before this call. The key columns come
                    // from the schema it holds, not from ds.
                    TablePrimaryColumns primaryColumns = this.TheTableSchemaHolder["RESULTSPECS"];//Retrieve information from DestDB
                    cmdText.Append("UPDATE RESULTSPECS SET ");
                    foreach (DataColumn col in ds.Tables["RESULTSPECS"].Columns)
                    {
                        cmdText.Append(col.ColumnName + "=?,");
                    }
                    cmdText.Remove(cmdText.Length - 1, 1);

                    DataRow[] rows = ds.Tables["RESULTSPECS"].Select("OBJECTTYPE = 'SAMPLE' AND OBJECTID = '" + sampNo + "'");
                    int rowIndex = 0;
                    int totalRows = 0;
                    int percent = 0;
                    if (rows.Length > 0)
                    {
                        totalRows = rows.Length;
                        foreach (DataRow dr in rows)
                        {
                            rowIndex++;
                            using (OleDbCommand updCmd = new OleDbCommand())
                            {
                                // The WHERE text is cleared and rebuilt for each row, and it comes
                                // out the same every time because the key columns do not change.
                                criteria.Length = 0;
                                //From destdb to create where criteria
                                foreach (string column in primaryColumns.Columns)
                                {
                                    criteria.Append(" " + column + "= ? AND");
                                }
                                // Removes the last AND. Key columns K1 and K2 give " K1= ? AND K2=
                                // ? ", so with SET columns A and B the SQL becomes UPDATE
                                // RESULTSPECS SET A=?,B=? WHERE K1= ? AND K2= ?.
                                criteria.Remove(criteria.Length - 3, 3);
                                updCmd.CommandText = cmdText.ToString() + " WHERE " + criteria.ToString();
                                updCmd.Connection = destConn;
                                foreach (DataColumn col in ds.Tables["RESULTSPECS"].Columns)
                                {
                                    OleDbParameter p = new OleDbParameter("@" + col.ColumnName, col.DataType);
                                    // Unlike InsertCommand, decimals have no special case here and
                                    // go through the general branch, so a DBNull decimal stays
                                    // DBNull.
                                    if (col.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        p.Value = dr[col];
                                    }
                                    else
                                    {
                                        p.Value = (dr[col] == DBNull.Value && col.DataType != typeof(string)) ? (object)DBNull.Value : Convert.ToString(dr[col]);
                                    }
                                    updCmd.Parameters.Add(p);
                                }
                                foreach (string column in primaryColumns.Columns)
                                {
                                    // Key values are taken from the row by column name as
                                    // invariant-culture strings, so every key column must also
                                    // exist in ds, or the lookup throws.
                                    updCmd.Parameters.Add(new OleDbParameter { Value = Convert.ToString(dr[column], CultureInfo.InvariantCulture) });
                                }
                                updCmd.CommandType = CommandType.Text;
                                updCmd.Transaction = destTrans;
                                updCmd.ExecuteNonQuery();
                                // Progress is reported the same way as in InsertCommand: for
                                // example, 1 of 4 rows gives 25.
                                percent = (100 * rowIndex) / totalRows;
                                ArchiveProgress progress = new ArchiveProgress() { SampNo = sampNo, TableName = "RESULTSPECS", Percentage = percent };
                                if (theCallback != null)
                                {
                                    theCallback.NotifyProgress(progress);//Call back method in client.
                                }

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
        /// Deletes all of the sample's RESULTSPECS rows through the given connection inside
        /// sourceTrans, with sampNo bound as the only parameter.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            StringBuilder cmdText = new StringBuilder();
            try
            {
                cmdText.Append("DELETE FROM RESULTSPECS WHERE OBJECTTYPE = 'SAMPLE' AND OBJECTID = ? ");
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
        /// Runs one SELECT for each entry of inClauseStrings. Each entry is placed unchanged
        /// between the parentheses of OBJECTID IN (...), so it must already be a SQL list such as
        /// 'A1','A2'. Each result is merged into dtResultSpecs, which is returned, so rows build up
        /// across calls. A null list returns the table as it stands.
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
                        // Clears the text so that a failure's LASTSQL shows only the statement of
                        // the current entry.
                        cmdText.Length = 0;
                        cmdText.Append("SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'SAMPLE' AND OBJECTID IN (" + clauseStr + ")");
                        using (OleDbDataAdapter da = new OleDbDataAdapter(cmdText.ToString(), conn))
                        {
                            using (DataSet ds = new DataSet())
                            {
                                ds.Locale = CultureInfo.InvariantCulture;
                                da.Fill(ds);
                                // The table starts with no columns, so the first Merge adds the
                                // source columns to it.
                                if (ds.Tables.Count > 0)
                                {
                                    dtResultSpecs.Merge(ds.Tables[0]);
                                }
                            }
                        }
                    }
                }
                return dtResultSpecs;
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

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static bool IsRecordExist(OleDbConnection destConn, OleDbTransaction destTrans, string criteria, string objectId)
        {
            bool ret = false;
            StringBuilder cmdText = new StringBuilder();
            try
            {
                if (!string.IsNullOrWhiteSpace(criteria))
                {
                    cmdText.Append("SELECT COUNT(*) FROM RESULTSPECS ");
                    cmdText.Append(" WHERE " + criteria);

                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.CommandText = cmdText.ToString();
                        cmd.Connection = destConn;
                        cmd.CommandType = CommandType.Text;
                        cmd.Transaction = destTrans;
                        // A null objectId is sent as an empty string, which matches only rows
                        // whose OBJECTID is empty.
                        cmd.Parameters.Add(new OleDbParameter { Value = objectId ?? string.Empty });
                        object recordCount = cmd.ExecuteScalar();
                        if (recordCount != null && recordCount != DBNull.Value && Convert.ToInt32(recordCount, CultureInfo.InvariantCulture) > 0)
                        {
                            ret = true;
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

            return ret;
        }

        /// <summary>
        /// Checks whether the destination already holds RESULTSPECS rows for the sample. The query
        /// runs on destConn inside destTrans, so it takes part in the caller's transaction.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo)
        {
            StringBuilder criteria = new StringBuilder();
            criteria.Append(" OBJECTTYPE = 'SAMPLE' AND OBJECTID = ?");

            return IsRecordExist(destConn, destTrans, criteria.ToString(), sampNo);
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
        /// <summary>
        /// Only the managed DataTable is released, so a call with disposing set to false does
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (dtResultSpecs != null)
                {
                    dtResultSpecs.Dispose();
                    dtResultSpecs = null;
                }
            }
        }
        #endregion
    }
}
