/*
 * Copies the ANALYSIS rows of one sample from a source database to a destination over OLE DB.
 * GetDataTable first loads rows for batches of samples into dtAnalysis. InsertCommand and
 * UpdateCommand then filter the passed DataSet's ANALYSIS table by SAMPNO and write each matching
 * row inside the caller's destination transaction, reporting per-row progress through the
 * callback. DeleteCommand removes a sample's rows on whatever connection it is given. The
 * IsRecordExist overloads run a COUNT(*) check that lets the caller choose between these paths.
 * The methods that run SQL turn a failure into a FaultException whose data records the SQL text
 * they had built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.OleDb;
using System.Globalization;
using System.ServiceModel;

using LWBusinessLayer;
using LWFaultDataContract;
using LWDbSchemaCompare;
using LWDataArchive.DataContract;
using LWDataArchive.Interface;

namespace LWArchiveTasks
{
    /// <summary>
    /// Task operations for the ANALYSIS table. The rows for all requested samples are loaded once
    /// into dtAnalysis and filtered per sample later.
    /// </summary>
    public class Analysis : ITaskOperation
    {
        #region Member Variables

        /// <summary>
        /// Holds rows from every GetDataTable call, because each batch is merged in rather than
        /// replacing earlier rows. Dispose disposes it and sets it to null, so the instance must
        /// not be used to load data after disposal.
        /// </summary>
        private DataTable dtAnalysis;
        /// <summary>
        /// Read only by UpdateCommand, to pick the date-literal dialect. SQL selects "SQLServer",
        /// and every other value selects "Oracle".
        /// </summary>
        ArchiveDatabaseType databaseType;

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the live table, not a copy. Assigning a new table changes what GetDataTable
        /// merges into and what Dispose disposes.
        /// </summary>
        public DataTable TheDataTable
        {
            get { return this.dtAnalysis; }
            set { this.dtAnalysis = value; }
        }

        public ArchiveDatabaseType DatabaseType
        {
            get { return this.databaseType; }
            set { this.databaseType = value; }
        }

        /// <summary>
        /// Must be set before UpdateCommand, which indexes it with "ANALYSIS" to get the key
        /// columns. If it is unset, that lookup throws inside the try and the update leaves as a
        /// fault.
        /// </summary>
        public TableSchemaHolder TheTableSchemaHolder
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// The name ANALYSIS is how callers find this table in the DataSet through
        /// ds.Tables["ANALYSIS"].
        /// </summary>
        public Analysis()
        {
            this.dtAnalysis = new DataTable("ANALYSIS");
            // The invariant locale keeps the string comparisons in the later SAMPNO Select filters
            // independent of the server's culture.
            this.dtAnalysis.Locale = CultureInfo.InvariantCulture;
        }

        #region ITaskOperation Members

        /// <summary>
        /// Builds the INSERT text once from the column list, then runs it once per row of the
        /// sample, each time with a new command and a new parameter set. When ds or the callback is
        /// null, or the sample has no rows, it writes nothing and reports no progress.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, String sampNo, ISampleArchiveCallBack theCallback)
        {
            // Declared outside the try so the catch can still attach whatever SQL text was built
            // before the failure.
            StringBuilder sb = new StringBuilder();
            try
            {
                // A null argument makes the method return quietly instead of failing, so the
                // caller cannot tell it from a sample with no rows.
                if ((null != ds) && (null != theCallback))
                {
                    sb.Append("INSERT INTO ANALYSIS (");

                    // Columns come from the loaded table, so the INSERT lists exactly the columns
                    // the source query returned.
                    foreach (DataColumn col in ds.Tables["ANALYSIS"].Columns)
                    {
                        sb.Append(col.ColumnName + ",");
                    }

                    // Drops the trailing comma, so "SAMPNO,TESTNO," becomes "SAMPNO,TESTNO".
                    sb.Remove(sb.Length - 1, 1);

                    sb.Append(") VALUES (");

                    // OLE DB binds ? placeholders by position, not by name. The parameters below
                    // must be added in the same column order as these placeholders.
                    foreach (DataColumn col in ds.Tables["ANALYSIS"].Columns)
                    {
                        sb.Append("?,");
                    }

                    sb.Remove(sb.Length - 1, 1);

                    sb.Append(")");

                    // Quotes are doubled for the DataTable filter expression, so sample A'1
                    // becomes 'A''1'.
                    DataRow[] drAnalyses = ds.Tables["ANALYSIS"].Select("SAMPNO = '" + EscapeQuotes(sampNo) + "'");
                    // count is the 1-based position of the current row, and total is the number of
                    // matching rows. Together they give the reported percentage.
                    int count = 0;
                    int total = 0;
                    int percent = 0;

                    if (0 != drAnalyses.Length)
                    {
                        total = drAnalyses.Length;

                        foreach (DataRow drAnalysis in drAnalyses)
                        {
                            count++;

                            // A fresh command per row keeps each row's parameters from adding to
                            // the previous row's. The same SQL text is reused for every row.
                            using (OleDbCommand addCmd = new OleDbCommand())
                            {
                                addCmd.CommandText = sb.ToString();
                                addCmd.Connection = destConn;
                                foreach (DataColumn col in ds.Tables["ANALYSIS"].Columns)
                                {
                                    OleDbParameter prm = new OleDbParameter("@" + col.ColumnName, col.DataType);

                                    // Dates keep their original value, DBNull included. All other
                                    // values are sent as strings.
                                    if (col.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        prm.Value = drAnalysis[col];
                                    }

                                    else if (col.DataType.FullName.Equals("System.Decimal") && String.IsNullOrEmpty(CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(drAnalysis[col]))))
                                    {
                                        // Convert.ToString turns DBNull into an empty string, so a
                                        // null decimal is stored as 0.0.
                                        prm.Value = "0.0";
                                    }

                                    else
                                    {
                                        // Non-date values are sent as their string form. DBNull in
                                        // a column that is neither a date nor a decimal becomes an
                                        // empty string here, not a database null.
                                        prm.Value = Convert.ToString(drAnalysis[col]);
                                    }
                                    // Parameters are added in column enumeration order, the same
                                    // order that produced the column list and the ? list above.
                                    addCmd.Parameters.Add(prm);
                                }

                                addCmd.CommandType = CommandType.Text;
                                // The connection already has an open local transaction, so the
                                // command must be enlisted in it before it runs.
                                addCmd.Transaction = destTrans;
                                // If a row fails, the loop stops. Rows inserted earlier exist only
                                // in the uncommitted transaction, which the caller owns.
                                addCmd.ExecuteNonQuery();
                                // With 8 rows, the third reports 37 and the last reports 100.
                                percent = (count * 100) / total;
                                ArchiveProgress progress = new ArchiveProgress()
                                {
                                    SampNo = sampNo,
                                    TableName = "ANALYSIS",
                                    Percentage = percent
                                };
                                // Progress is sent after each successful row, so the callback
                                // hears one notification per inserted row.
                                theCallback.NotifyProgress(progress);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Keeps the SQL text recorded closest to the failure. That text holds ?
                // placeholders, not values. Every exception leaves as a FaultException with reason
                // LWEXCEPTION.
                if (!ex.Data.Contains("LASTSQL") && (null == ex.Data["LASTSQL"]))
                {
                    ex.Data.Add("LASTSQL", sb.ToString());
                }
                // The original exception becomes the fault detail rather than being rethrown.
                // Callers therefore receive a FaultException, not the provider's own exception
                // type.
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                            new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Builds the SET list once. For each row it then builds a key-based WHERE clause, checks
        /// that the destination copy exists and, when a date is present, that the copy is older.
        /// Only then does it run the update. Because key values are literals, the parameter count
        /// equals the number of SET placeholders.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, String sampNo, ISampleArchiveCallBack theCallback)
        {
            StringBuilder sb = new StringBuilder();
            // Reused for every row and emptied at the start of each one.
            StringBuilder whereCondition = new StringBuilder();
            try
            {
                if ((null != ds) && (null != theCallback))
                {
                    // Key columns come from the shared schema holder, which LWTask points at the
                    // source connection.
                    TablePrimaryColumns primaryColumns = this.TheTableSchemaHolder["ANALYSIS"];

                    sb.Append("UPDATE ANALYSIS SET ");

                    foreach (DataColumn col in ds.Tables["ANALYSIS"].Columns)
                    {
                        // Every column, keys included, is set from the source row.
                        sb.Append(col.ColumnName + " = ?,");
                    }

                    // Drops the trailing comma, so "SAMPNO = ?,TESTNO = ?," becomes "SAMPNO =
                    // ?,TESTNO = ?".
                    sb.Remove(sb.Length - 1, 1);

                    // Same sample filter and quote doubling as in InsertCommand.
                    DataRow[] drAnalyses = ds.Tables["ANALYSIS"].Select("SAMPNO = '" + EscapeQuotes(sampNo) + "'");
                    int count = 0;
                    int total = 0;
                    int percent = 0;
                    if (0 != drAnalyses.Length)
                    {
                        total = drAnalyses.Length;

                        foreach (DataRow drAnalysis in drAnalyses)
                        {
                            count++;

                            // A new command per row, because both the WHERE text and the parameter
                            // values change from row to row.
                            using (OleDbCommand updateCmd = new OleDbCommand())
                            {
                                // Cleared for each row because the key values differ per row.
                                whereCondition.Length = 0;
                                // Key values are read by column name. If a key column is missing
                                // from the loaded table, the indexer throws ArgumentException and
                                // the update fails through the catch.
                                foreach (string colName in primaryColumns.Columns)
                                {
                                    // Key values go into the SQL as quoted literals, not
                                    // parameters. For example, keys SAMPNO and TESTNO give "
                                    // SAMPNO= 'S1' AND TESTNO= '2' " once the trailing AND is
                                    // removed.
                                    whereCondition.Append(" " + colName + "= '" + CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(drAnalysis[colName], CultureInfo.InvariantCulture)) + "' AND");
                                }

                                // With no key columns this Remove throws, and the update fails
                                // through the catch below.
                                whereCondition.Remove(whereCondition.Length - 3, 3);

                                // The text is taken before the AMODDATE condition is added, so
                                // that condition only narrows the existence check below. The
                                // UPDATE itself matches on keys alone.
                                updateCmd.CommandText = sb.ToString() + " WHERE " + whereCondition.ToString();

                                // A blank AMODDATE adds no date condition, so the row is updated
                                // whenever its key exists in the destination.
                                if (!String.IsNullOrWhiteSpace(Convert.ToString(drAnalysis["AMODDATE"], CultureInfo.InvariantCulture)))
                                {
                                    // QueryDateTime turns the source row's AMODDATE into a literal
                                    // for the chosen dialect. The destination row then matches
                                    // only if its own AMODDATE is earlier.
                                    whereCondition.Append(" AND AMODDATE < " + CommonFunctions.QueryDateTime(Convert.ToDateTime(drAnalysis["AMODDATE"], CultureInfo.InvariantCulture),
                                                          DatabaseType.Equals(ArchiveDatabaseType.SQL) ? "SQLServer" : "Oracle"));
                                }

                                // Rows that are missing from the destination, or not older there,
                                // are skipped and report no progress.
                                if (IsRecordExist(destConn, destTrans, whereCondition.ToString()))
                                {
                                    // The connection is assigned only on this path, since skipped
                                    // rows never execute their command.
                                    updateCmd.Connection = destConn;
                                    foreach (DataColumn col in ds.Tables["ANALYSIS"].Columns)
                                    {
                                        OleDbParameter prm = new OleDbParameter("@" + col.ColumnName, col.DataType);

                                        if (col.DataType.FullName.Equals("System.DateTime"))
                                        {
                                            prm.Value = drAnalysis[col];
                                        }

                                        else if (col.DataType.FullName.Equals("System.Decimal") && String.IsNullOrEmpty(Convert.ToString(drAnalysis[col])))
                                        {
                                            prm.Value = "0.0";
                                        }

                                        else
                                        {
                                            prm.Value = Convert.ToString(drAnalysis[col]);
                                        }
                                        // Values are added in column order to match the ?
                                        // placeholders in the SET list. The WHERE clause has none.
                                        updateCmd.Parameters.Add(prm);
                                    }

                                    updateCmd.CommandType = CommandType.Text;
                                    updateCmd.Transaction = destTrans;
                                    // Runs inside the destination transaction, like the existence
                                    // check above, so it sees any rows this transaction changed
                                    // earlier.
                                    updateCmd.ExecuteNonQuery();
                                    // count includes skipped rows, so the percentage can jump.
                                    // With 4 rows where the second is skipped, the reports are 25,
                                    // 75 and 100.
                                    percent = (count * 100) / total;
                                    ArchiveProgress progress = new ArchiveProgress()
                                    {
                                        SampNo = sampNo,
                                        TableName = "ANALYSIS",
                                        Percentage = percent
                                    };
                                    theCallback.NotifyProgress(progress);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && (null == ex.Data["LASTSQL"]))
                {
                    ex.Data.Add("LASTSQL", sb.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                            new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Deletes every ANALYSIS row for the sample on the connection and transaction passed in.
        /// LWTask calls it on both the destination and the source. It reports no progress and does
        /// not need the DataSet.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, String sampNo)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // The sample number is bound as a parameter here, so it needs no quote doubling.
                sb.Append("DELETE FROM ANALYSIS WHERE SAMPNO = ?");

                using (OleDbCommand deleteCmd = new OleDbCommand())
                {
                    deleteCmd.CommandText = sb.ToString();
                    deleteCmd.Connection = sourceConn;
                    // This is the single positional parameter, and its OLE DB type is inferred
                    // from the string value.
                    OleDbParameter prm = new OleDbParameter();
                    prm.Value = sampNo;
                    deleteCmd.Parameters.Add(prm);
                    deleteCmd.CommandType = CommandType.Text;
                    deleteCmd.Transaction = sourceTrans;
                    // A sample with no rows deletes nothing and raises no error.
                    deleteCmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && (null == ex.Data["LASTSQL"]))
                {
                    ex.Data.Add("LASTSQL", sb.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                            new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Has no body, so calling it does nothing.
        /// </summary>
        public void SelectCommand()
        {
        }

        /// <summary>
        /// Runs one SELECT per batch string and merges each result into dtAnalysis. Each string is
        /// placed verbatim inside IN (...), so it must already be a comma-separated list of quoted
        /// sample numbers, such as 'S1','S2'. A null list returns the table unchanged.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public DataTable GetDataTable(OleDbConnection conn, IList<String> inClauseStrings, String dbType)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                if (null != inClauseStrings)
                {
                    foreach (String s in inClauseStrings)
                    {
                        // Cleared per batch so that, on failure, the catch records the SQL of the
                        // batch that failed.
                        sb.Length = 0;
                        sb.Append("SELECT * FROM ANALYSIS WHERE SAMPNO IN (" + s + ")");
                        using (OleDbDataAdapter adapter = new OleDbDataAdapter(sb.ToString(), conn))
                        {
                            using (DataSet ds = new DataSet())
                            {
                                ds.Locale = CultureInfo.InvariantCulture;
                                adapter.Fill(ds);
                                // The first merge also copies the result's columns into the table.
                                // Later batches add rows to those columns.
                                if (ds.Tables.Count > 0)
                                {
                                    this.dtAnalysis.Merge(ds.Tables[0]);
                                }
                            }
                        }
                    }
                }
                // Returns the member table itself, so later changes made through this instance
                // show up in the returned table.
                return this.dtAnalysis;
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && (null == ex.Data["LASTSQL"]))
                {
                    ex.Data.Add("LASTSQL", sb.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                            new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Appends the criteria text verbatim after WHERE and counts the matching destination rows
        /// in the caller's transaction. Blank criteria return false without running a query.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static bool IsRecordExist(OleDbConnection destConn, OleDbTransaction destTrans, String criteria)
        {
            bool exist = false;
            StringBuilder sb = new StringBuilder();

            try
            {
                if (!String.IsNullOrWhiteSpace(criteria))
                {
                    sb.Append("SELECT COUNT(*) FROM ANALYSIS ");
                    sb.Append(" WHERE " + criteria);

                    using (OleDbCommand validateCmd = new OleDbCommand())
                    {
                        validateCmd.CommandText = sb.ToString();
                        validateCmd.Connection = destConn;
                        validateCmd.CommandType = CommandType.Text;
                        validateCmd.Transaction = destTrans;

                        // ExecuteScalar yields the first column of the first row, or null when
                        // there are no rows. Both null and DBNull count as "not found".
                        object recordCount = validateCmd.ExecuteScalar();
                        // Convert.ToInt32 accepts whatever numeric type the provider returns for
                        // COUNT(*).
                        if (null != recordCount && recordCount != DBNull.Value && Convert.ToInt32(recordCount, CultureInfo.InvariantCulture) > 0)
                        {
                            exist = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && (null == ex.Data["LASTSQL"]))
                {
                    ex.Data.Add("LASTSQL", sb.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                            new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }

            // True only when at least one row matched.
            return exist;
        }

        /// <summary>
        /// Checks whether the destination holds any ANALYSIS row for the sample, whatever its keys
        /// or dates. For example, sample X'7 yields the criteria " SAMPNO = 'X''7'".
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, String sampNo)
        {
            StringBuilder sb = new StringBuilder();
            // The leading space is harmless, because the private overload puts " WHERE " in front
            // of it.
            sb.Append(" SAMPNO = '" + EscapeQuotes(sampNo) + "'");

            return Analysis.IsRecordExist(destConn, destTrans, sb.ToString());
        }

        #endregion

        /// <summary>
        /// Doubles single quotes and maps null to empty, which suits both SQL string literals and
        /// DataTable filter expressions.
        /// </summary>
        private static String EscapeQuotes(String value)
        {
            // Null becomes an empty string before replacing, so a null sample matches only rows
            // whose SAMPNO equals an empty string.
            return (value ?? String.Empty).Replace("'", "''");
        }

        #region [IDisposable Members]

        /// <summary>
        /// Releases the loaded table. Finalization is suppressed because all cleanup happens in
        /// Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only managed state is released, so the disposing == false path does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check makes repeated Dispose calls harmless. After disposal,
                // TheDataTable returns null.
                if (null != dtAnalysis)
                {
                    dtAnalysis.Dispose();
                    dtAnalysis = null;
                }
            }
        }

        #endregion
    }
}
