/*
 * Copies one sample's rows between databases for two tables, SPECINFO and SUSERFLDS, using one
 * ITaskOperation class per table over OleDb. GetDataTable pulls the source rows for a set of
 * sample numbers into a table that the instance keeps. The caller then passes a DataSet containing
 * that table to InsertCommand or UpdateCommand, which write the rows carrying one SAMPNO to the
 * destination inside the caller's transaction and report integer progress through an optional
 * callback. DeleteCommand removes the sample's rows from the source, and IsRecordExist counts
 * matching destination rows. UpdateCommand needs TheTableSchemaHolder assigned first, and every
 * failure is rethrown as a FaultException with the failing SQL attached under LASTSQL.
 */
using System;
using System.Globalization;
using System.ServiceModel;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using LWBusinessLayer;
using LWDataArchive.Interface;
using LWDataArchive.DataContract;
using LWFaultDataContract;
using LWDbSchemaCompare;

namespace LWArchiveTasks
{
    /// <summary>
    /// Defines the SpecInfo table class
    /// </summary>
    public class SpecInfo : ITaskOperation, IDisposable
    {
        /// <summary>
        /// Table that GetDataTable merges into and returns. It starts with no columns and takes its
        /// schema from the first merged result; Dispose releases it and sets it to null.
        /// </summary>
        private DataTable dtSpecInfo;
        /// <summary>
        /// Chooses the date literal dialect for the MODDATE condition in UpdateCommand:
        /// ArchiveDatabaseType.SQL selects SQL Server formatting, and any other value selects
        /// Oracle formatting.
        /// </summary>
        private ArchiveDatabaseType databaseType;

        #region ITaskOperation Members

        /// <summary>
        /// Gets or sets the the data table
        /// </summary>
        /// <value>The data table.</value>
        public DataTable TheDataTable
        {
            get { return dtSpecInfo; }
            // Assigning a different table here changes what later GetDataTable calls merge into
            // and return.
            set { dtSpecInfo = value; }
        }

        /// <summary>
        /// Gets or sets the database source or target database type
        /// </summary>
        /// <value>The type of the database.</value>
        public ArchiveDatabaseType DatabaseType
        {
            get { return databaseType; }
            set { databaseType = value; }
        }

        /// <summary>
        /// Table schema information holder, define the primary columns for all tables.
        /// The key by table name
        /// </summary>
        public TableSchemaHolder TheTableSchemaHolder { get; set; }

        #endregion

        /// <summary>
        /// Constructor - create datatable structural
        /// </summary>
        public SpecInfo()
        {
            // InsertCommand and UpdateCommand look up this same table name, but they read it from
            // the DataSet they are passed, not from this field.
            dtSpecInfo = new DataTable("SPECINFO");
            // Invariant locale keeps the table's comparisons and formatting independent of the
            // server culture, matching the locale GetDataTable sets on its fetch DataSet.
            dtSpecInfo.Locale = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// handle insert command
        /// </summary>
        /// <param name="ds">The HashSet dataset</param>
        /// <param name="destConn">The destination connection</param>
        /// <param name="destTrans">The destination transaction</param>
        /// <param name="sampNo">The sampNo</param>
        /// <param name="theCallback">The callback</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            // Declared outside the try so the catch can attach whatever statement text existed
            // when the failure happened, even a partly built one.
            StringBuilder sqlStateBuilder = new StringBuilder();
            try
            {
                // Insert new row if this table has data
                if (ds != null)
                {
                    // The column list and the placeholder list walk the same column collection in
                    // the same order, so the Nth "?" lines up with the Nth column. For columns A
                    // and B the result is "INSERT INTO SPECINFO (A,B) VALUES (?,?)".
                    sqlStateBuilder.Append("INSERT INTO SPECINFO (");
                    foreach (DataColumn col in ds.Tables["SPECINFO"].Columns)
                    {
                        sqlStateBuilder.Append(col.ColumnName + ",");
                    }
                    // Drops the comma after the last column name; when there is at least one
                    // column, that comma is the only character removed.
                    sqlStateBuilder.Remove(sqlStateBuilder.Length - 1, 1);
                    sqlStateBuilder.Append(") VALUES (");
                    foreach (DataColumn col in ds.Tables["SPECINFO"].Columns)
                    {
                        sqlStateBuilder.Append("?,");
                    }
                    sqlStateBuilder.Remove(sqlStateBuilder.Length - 1, 1);
                    sqlStateBuilder.Append(")");
                    // handle the progress
                    DataRow[] rows = ds.Tables["SPECINFO"].Select("SAMPNO = '" + sampNo + "'");
                    // Only rows whose SAMPNO equals the given sample take part, and the value is
                    // placed between single quotes in the Select filter as given. When nothing
                    // matches, rowCount stays zero and the loop is skipped, so the percentage
                    // division never runs with a zero divisor.
                    int currentIndex = 0, rowCount = 0, currentPercentage = 0;
                    if (rows.Length > 0)
                    {
                        rowCount = rows.Length;
                        foreach (DataRow row in rows)
                        {
                            currentIndex++;
                            // A new command is built for each row with the same statement text, so
                            // each row gets its own parameter collection.
                            using (OleDbCommand insertCmd = new OleDbCommand(sqlStateBuilder.ToString(), destConn))
                            {
                                // OleDb binds "?" markers by position, not by the "@" names, so
                                // parameters must be added in exactly the column order used to
                                // build the statement.
                                foreach (DataColumn col in ds.Tables["SPECINFO"].Columns)
                                {
                                    OleDbParameter colParam = new OleDbParameter("@" + col.ColumnName, col.DataType);
                                    // DateTime values go through unchanged, so a DBNull date
                                    // reaches the database as NULL.
                                    if (col.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        colParam.Value = row[col];
                                    }
                                    else if (col.DataType.FullName.Equals("System.Decimal"))
                                    {
                                        // hack to somehow deal with Oracle specific issue on 10g
                                        if (string.IsNullOrEmpty(CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(row[col]))))
                                        {
                                            colParam.Value = "0.0";
                                        }
                                        else
                                        {
                                            colParam.Value = CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(row[col]));
                                        }
                                    }
                                    else
                                    {
                                        // Convert.ToString turns DBNull into an empty string, so
                                        // nulls in other column types are written as empty strings
                                        // rather than NULL.
                                        colParam.Value = Convert.ToString(row[col]);
                                    }
                                    insertCmd.Parameters.Add(colParam);
                                }
                                insertCmd.CommandType = CommandType.Text;
                                // The insert joins the caller's destination transaction; commit or
                                // rollback is left to the caller.
                                insertCmd.Transaction = destTrans;

                                insertCmd.ExecuteNonQuery();

                                // Integer percentage of rows processed. With 3 rows the callback
                                // sees 33, 66 and 100.
                                currentPercentage = (100 * currentIndex) / rowCount;
                                {
                                    ArchiveProgress progress = new ArchiveProgress { SampNo = sampNo, TableName = "SPECINFO", Percentage = currentPercentage };
                                    // Progress reporting is optional; a null callback only skips
                                    // the notification, and the row is still inserted.
                                    if (theCallback != null)
                                    {
                                        theCallback.NotifyProgress(progress);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Stores the statement text under LASTSQL only when the exception does not already
                // carry that key.
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlStateBuilder.ToString());
                }
                // Turns any failure into a typed WCF fault with reason text LWEXCEPTION, built
                // from the original exception and its LASTSQL entry.
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                           new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// handle update command
        /// </summary>
        /// <param name="ds">The HashSet dataset</param>
        /// <param name="destConn">The destination connection</param>
        /// <param name="destTrans">The destination transaction</param>
        /// <param name="sampNo">The sampNo</param>
        /// <param name="theCallback">The callback</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            // Both builders are created before the try so the catch can read them. The SET part is
            // built once per call, while the WHERE part is rebuilt for each row.
            StringBuilder sqlStateBuilder = new StringBuilder();
            StringBuilder whereClauseBuilder = new StringBuilder();
            try
            {
                // Update if this table has data
                if (ds != null)
                {
                    // The primary columns registered for SPECINFO form the row key in the WHERE
                    // clause. If the holder was never assigned, the call fails here and leaves
                    // through the catch as a fault.
                    TablePrimaryColumns primaryColumns = TheTableSchemaHolder["SPECINFO"];
                    // Every column, primary columns included, is assigned from the source row. For
                    // columns A and B this gives "UPDATE SPECINFO SET A=?,B=?" once the trailing
                    // comma is removed.
                    sqlStateBuilder.Append("UPDATE SPECINFO SET ");
                    foreach (DataColumn col in ds.Tables["SPECINFO"].Columns)
                    {
                        sqlStateBuilder.Append(col.ColumnName + "=?,");
                    }
                    sqlStateBuilder.Remove(sqlStateBuilder.Length - 1, 1);

                    //see whether at least one row with this sampNo exists
                    DataRow[] rows = ds.Tables["SPECINFO"].Select("SAMPNO = '" + sampNo + "'");

                    // handle the progress
                    int currentIndex = 0, rowCount = 0, currentPercentage = 0;

                    //if rows.length is zero, it means no modified records
                    //otherwise, for every modified row, call update command to send records to destination
                    if (rows.Length > 0)
                    {
                        rowCount = rows.Length;
                        foreach (DataRow row in rows)
                        {
                            currentIndex++;
                            // The WHERE builder is shared across rows and cleared at the start of
                            // each one, so one row's key values never leak into the next row.
                            using (var theCommand = new OleDbCommand())
                            {
                                //append the where clause with all the primary columns
                                whereClauseBuilder.Length = 0;
                                foreach (var col in primaryColumns.Columns)
                                {
                                    // Key values are inlined as quoted literals after
                                    // FixSingleQuotes4SQL and compared as text, whereas the SET
                                    // values travel as parameters. Each condition ends in " AND".
                                    whereClauseBuilder.Append(" " + col + "= '" + CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(row[col], CultureInfo.InvariantCulture)) + "' AND");
                                }
                                // Removes the final "AND". For keys A and B with values 1 and 2,
                                // the clause becomes " A= '1' AND B= '2' ".
                                whereClauseBuilder.Remove(whereClauseBuilder.Length - 3, 3);

                                // The update text is fixed here, before the MODDATE condition is
                                // appended. The update itself therefore filters only on the
                                // primary columns, while the MODDATE condition narrows only the
                                // existence check.
                                theCommand.CommandText = sqlStateBuilder + " WHERE " + whereClauseBuilder;

                                //if the mod date is not null, add one more condition to the where clause, mod date of source is after destination
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(row["MODDATE"], CultureInfo.InvariantCulture)))
                                {
                                    // Applies only when the source MODDATE is non-blank.
                                    // QueryDateTime renders that date as a literal in the chosen
                                    // dialect, so a destination row counts as existing only if its
                                    // stored MODDATE is older.
                                    whereClauseBuilder.Append(" AND MODDATE < " + CommonFunctions.QueryDateTime(Convert.ToDateTime(row["MODDATE"], CultureInfo.InvariantCulture), DatabaseType == ArchiveDatabaseType.SQL ? "SQLServer" : "Oracle"));
                                }

                                //only run update command when the record exists
                                if (IsRecordExist(destConn, destTrans, whereClauseBuilder.ToString()))
                                {
                                    // Reached only when IsRecordExist found a match. A row that is
                                    // missing at the destination, or not older there when MODDATE
                                    // is set, gets no update and no progress notification.
                                    theCommand.Connection = destConn;
                                    foreach (DataColumn col in ds.Tables["SPECINFO"].Columns)
                                    {
                                        OleDbParameter colParam = new OleDbParameter("@" + col.ColumnName, col.DataType);
                                        if (col.DataType.FullName.Equals("System.DateTime"))
                                        {
                                            colParam.Value = row[col];
                                        }
                                        else
                                        {
                                            // Follows the same value rules as InsertCommand,
                                            // except that decimals do not pass through
                                            // FixSingleQuotes4SQL here; an empty decimal is sent
                                            // as "0.0".
                                            colParam.Value = col.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(Convert.ToString(row[col])) ? "0.0" : Convert.ToString(row[col]);
                                        }
                                        theCommand.Parameters.Add(colParam);
                                    }
                                    theCommand.CommandType = CommandType.Text;
                                    theCommand.Transaction = destTrans;

                                    theCommand.ExecuteNonQuery();

                                    // The index counts skipped rows too. With 4 rows where the
                                    // second is skipped, the callback sees 25, 75 and 100.
                                    currentPercentage = (100 * currentIndex) / rowCount;
                                    {
                                        ArchiveProgress progress = new ArchiveProgress { SampNo = sampNo, TableName = "SPECINFO", Percentage = currentPercentage };
                                        if (theCallback != null)
                                        {
                                            theCallback.NotifyProgress(progress);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlStateBuilder.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                           new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// handle delete command
        /// </summary>
        /// <param name="sourceConn">The source connection</param>
        /// <param name="sourceTrans">The source transaction</param>
        /// <param name="sampNo">The sampNo</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            StringBuilder sqlStateBuilder = new StringBuilder();
            try
            {
                // Removes every SPECINFO row of the sample from the source. The sample number is
                // bound as the single positional parameter rather than inlined.
                sqlStateBuilder.Append("DELETE FROM SPECINFO WHERE SAMPNO = ? ");
                using (OleDbCommand command = new OleDbCommand(sqlStateBuilder.ToString(), sourceConn))
                {
                    command.Parameters.Add(new OleDbParameter { Value = sampNo });
                    command.CommandType = CommandType.Text;
                    // Runs inside the caller's source transaction, so the delete commits or rolls
                    // back together with the caller's other work in that transaction.
                    command.Transaction = sourceTrans;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlStateBuilder.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                           new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// This method does nothing
        /// </summary>
        public void SelectCommand()
        {
        }

        /// <summary>
        /// generate data table with where clause in generic
        /// </summary>
        /// <param name="conn">The source connection</param>
        /// <param name="inClauseStrings">The where clause</param>
        /// <param name="dbType">The database type</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public DataTable GetDataTable(OleDbConnection conn, IList<string> inClauseStrings, string dbType)
        {
            StringBuilder sqlStateBuilder = new StringBuilder();
            try
            {
                //for each in clause string, compose the query and retrieve data from source
                if (inClauseStrings != null)
                {
                    // Each entry is pasted verbatim between the IN parentheses. It must therefore
                    // already be a valid comma-separated list of sample literals for the source
                    // database.
                    foreach (string inClauseString in inClauseStrings)
                    {
                        // Cleared for every batch, so LASTSQL in the catch holds the statement of
                        // the batch that failed.
                        sqlStateBuilder.Length = 0;
                        sqlStateBuilder.Append("SELECT * FROM SPECINFO WHERE SAMPNO IN (" + inClauseString + ")");
                        using (var adapter = new OleDbDataAdapter(sqlStateBuilder.ToString(), conn))
                        {
                            using (var theDataSet = new DataSet())
                            {
                                theDataSet.Locale = CultureInfo.InvariantCulture;
                                // Fill opens a closed connection for the duration of the fetch and
                                // closes it again; an already open connection is left open.
                                adapter.Fill(theDataSet);
                                // The first merge adds the fetched columns to the empty table;
                                // later merges append rows from further batches. "Copy the rows,
                                // No AcceptChanges" means rows keep the state Fill gave them.
                                if (theDataSet.Tables.Count > 0)
                                {
                                    // Copy the rows, No AcceptChanges
                                    dtSpecInfo.Merge(theDataSet.Tables[0]);
                                }
                            }
                        }
                    }
                }
                // Returns the instance's own table, which also keeps rows merged by earlier calls.
                // A null or empty list returns the table unchanged.
                return dtSpecInfo;
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlStateBuilder.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                           new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Determines whether the record exist.
        /// </summary>
        /// <param name="destConn">The destination connection.</param>
        /// <param name="destTrans">The destination transaction.</param>
        /// <param name="criteria">The criteria.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        static private bool IsRecordExist(OleDbConnection destConn, OleDbTransaction destTrans, string criteria)
        {
            bool ret = false;
            StringBuilder sqlStateBuilder = new StringBuilder();
            try
            {
                // Blank criteria return false without querying the database.
                if (!string.IsNullOrWhiteSpace(criteria))
                {
                    sqlStateBuilder.Append("SELECT COUNT(*) FROM SPECINFO ");
                    // The criteria text is appended verbatim, so callers must quote and escape any
                    // values in it themselves.
                    sqlStateBuilder.Append(" WHERE " + criteria);

                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.CommandText = sqlStateBuilder.ToString();
                        cmd.Connection = destConn;
                        cmd.CommandType = CommandType.Text;
                        cmd.Transaction = destTrans;
                        // ExecuteScalar returns the first column of the first row, which here is
                        // the row count.
                        object count = cmd.ExecuteScalar();

                        // A null or DBNull result counts as no match; any count above zero returns
                        // true. For example, 3 matching rows give true.
                        if (count != null && count != DBNull.Value && Convert.ToInt32(count, CultureInfo.InvariantCulture) > 0)
                        {
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlStateBuilder.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                           new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
            return ret;
        }

        /// <summary>
        /// is the record with the criteria exist or not.
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="destConn">The destination connection.</param>
        /// <param name="destTrans">The destination transaction.</param>
        /// <param name="sampNo">The criteria.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo)
        {
            StringBuilder criteriaBuilder = new StringBuilder();
            // Each single quote is doubled, so sample A'B becomes 'A''B' in the literal. A null
            // sample is treated as an empty string.
            criteriaBuilder.Append((" SAMPNO = '" + (sampNo ?? string.Empty).Replace("'", "''") + "'"));
            // Only SPECINFO at the destination is counted, with SAMPNO as the sole condition.
            return IsRecordExist(destConn, destTrans, criteriaBuilder.ToString());
        }

        /// <summary>
        /// dispose the resources.
        /// </summary>
        public void Dispose()
        {
            // Releases the table; GC.SuppressFinalize stops any finalizer a derived class might
            // add from running later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// dispose the resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The table is the only resource released, and only on the explicit Dispose path.
            if (disposing)
            {
                if (dtSpecInfo != null)
                {
                    // Get rid of managed resources
                    dtSpecInfo.Dispose();
                    // Setting the field to null makes a second Dispose call do nothing; after
                    // disposal, TheDataTable returns null.
                    dtSpecInfo = null;
                }
            }
        }
    }

    /// <summary>
    /// Defines the SUserFlds table class
    /// </summary>
    public class SUserFlds : ITaskOperation, IDisposable
    {
        /// <summary>
        /// Plays the same role as the SpecInfo table field, but for SUSERFLDS rows.
        /// </summary>
        private DataTable dtSUserFlds;
        /// <summary>
        /// Stored for the ITaskOperation contract; SUserFlds does not read it because its
        /// UpdateCommand has no MODDATE condition.
        /// </summary>
        private ArchiveDatabaseType databaseType;

        #region ITaskOperation Members
        /// <summary>
        /// Gets or sets the the data table
        /// </summary>
        /// <value>The data table.</value>
        public DataTable TheDataTable
        {
            get { return dtSUserFlds; }
            set { dtSUserFlds = value; }
        }

        /// <summary>
        /// Gets or sets the database source or target database type
        /// </summary>
        /// <value>The type of the database.</value>
        public ArchiveDatabaseType DatabaseType
        {
            get { return databaseType; }
            set { databaseType = value; }
        }

        /// <summary>
        /// Table schema information holder, define the primary columns for all tables.
        /// The key by table name
        /// </summary>
        public TableSchemaHolder TheTableSchemaHolder { get; set; }
        #endregion

        /// <summary>
        /// Constructor - create datatable structural
        /// </summary>
        public SUserFlds()
        {
            // The name must match the SUSERFLDS table that InsertCommand and UpdateCommand look up
            // in the passed DataSet.
            dtSUserFlds = new DataTable("SUSERFLDS");
            // Invariant locale, matching the DataSet locale used in GetDataTable.
            dtSUserFlds.Locale = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Handle the insert command
        /// </summary>
        /// <param name="ds">The HashSet dataset</param>
        /// <param name="destConn">The destination connection</param>
        /// <param name="destTrans">The destination transaction</param>
        /// <param name="sampNo">The sampNo</param>
        /// <param name="theCallback">The callback</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            StringBuilder sqlStateBuilder = new StringBuilder();
            try
            {
                // Insert new row if this table has data
                if (ds != null)
                {
                    sqlStateBuilder.Append("INSERT INTO SUSERFLDS (");
                    foreach (DataColumn col in ds.Tables["SUSERFLDS"].Columns)
                    {
                        // Column names are wrapped in double quotes, so a column A becomes "A".
                        // Quoted identifiers let names that are reserved words or mixed case reach
                        // the database exactly as spelled.
                        sqlStateBuilder.Append("\"" + col.ColumnName + "\"" + ",");
                    }
                    sqlStateBuilder.Remove(sqlStateBuilder.Length - 1, 1);
                    sqlStateBuilder.Append(") VALUES (");
                    foreach (DataColumn col in ds.Tables["SUSERFLDS"].Columns)
                    {
                        sqlStateBuilder.Append("?,");
                    }
                    // Drops the trailing comma after the last "?", so for two columns the
                    // statement ends in "VALUES (?,?)".
                    sqlStateBuilder.Remove(sqlStateBuilder.Length - 1, 1);
                    sqlStateBuilder.Append(")");
                    // handle the progress
                    DataRow[] rows = ds.Tables["SUSERFLDS"].Select("SAMPNO = '" + sampNo + "'");
                    // Only rows whose SAMPNO matches the sample are written. A zero rowCount skips
                    // the loop, so the percentage division never divides by zero.
                    int currentIndex = 0, rowCount = 0, currentPercentage = 0;
                    if (rows.Length > 0)
                    {
                        rowCount = rows.Length;
                        foreach (DataRow row in rows)
                        {
                            currentIndex++;
                            using (OleDbCommand insertCmd = new OleDbCommand(sqlStateBuilder.ToString(), destConn))
                            {
                                foreach (DataColumn col in ds.Tables["SUSERFLDS"].Columns)
                                {
                                    // Parameters are bound by position, so they are added in the
                                    // same column order used for the quoted column list.
                                    OleDbParameter colParam = new OleDbParameter("@" + col.ColumnName, col.DataType);
                                    if (col.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        colParam.Value = row[col];
                                    }
                                    else if (col.DataType.FullName.Equals("System.Decimal"))
                                    {
                                        // hack to somehow deal with Oracle specific issue on 10g
                                        if (string.IsNullOrEmpty(CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(row[col]))))
                                        {
                                            colParam.Value = "0.0";
                                        }
                                        else
                                        {
                                            colParam.Value = CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(row[col]));
                                        }
                                    }
                                    else
                                    {
                                        // Convert.ToString writes DBNull as an empty string for
                                        // columns that are neither dates nor decimals.
                                        colParam.Value = Convert.ToString(row[col]);
                                    }
                                    insertCmd.Parameters.Add(colParam);
                                }
                                insertCmd.CommandType = CommandType.Text;
                                insertCmd.Transaction = destTrans;

                                insertCmd.ExecuteNonQuery();

                                // With 2 rows the callback sees 50 and then 100.
                                currentPercentage = (100 * currentIndex) / rowCount;
                                {
                                    ArchiveProgress progress = new ArchiveProgress { SampNo = sampNo, TableName = "SUSERFLDS", Percentage = currentPercentage };
                                    if (theCallback != null)
                                    {
                                        theCallback.NotifyProgress(progress);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // LASTSQL is stored only when the exception has no such key yet; the exception is
                // then rethrown as an LWEXCEPTION fault.
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlStateBuilder.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                           new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Handle the update command
        /// </summary>
        /// <param name="ds">The HashSet dataset</param>
        /// <param name="destConn">The destination connection</param>
        /// <param name="destTrans">The destination transaction</param>
        /// <param name="sampNo">The sampNo</param>
        /// <param name="theCallback">The callback</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            StringBuilder sqlStateBuilder = new StringBuilder();
            StringBuilder whereClauseBuilder = new StringBuilder();
            try
            {
                // Update if this table has data
                if (ds != null)
                {
                    // Assign TheTableSchemaHolder before calling this method; its SUSERFLDS
                    // primary columns form the WHERE key for each row.
                    TablePrimaryColumns primaryColumns = TheTableSchemaHolder["SUSERFLDS"];
                    sqlStateBuilder.Append("UPDATE SUSERFLDS SET ");
                    foreach (DataColumn col in ds.Tables["SUSERFLDS"].Columns)
                    {
                        // Target column names are double-quoted here, the same way as in
                        // InsertCommand.
                        sqlStateBuilder.Append("\"" + col.ColumnName + "\"" + "=?,");
                    }
                    sqlStateBuilder.Remove(sqlStateBuilder.Length - 1, 1);

                    //see whether at least one row with this sampNo exists
                    DataRow[] rows = ds.Tables["SUSERFLDS"].Select("SAMPNO = '" + sampNo + "'");

                    // handle the progress
                    int currentIndex = 0, rowCount = 0, currentPercentage = 0;

                    //if rows.length is zero, it means no modified records
                    //otherwise, for every modified row, call update command to send records to destination
                    if (rows.Length > 0)
                    {
                        rowCount = rows.Length;
                        foreach (DataRow row in rows)
                        {
                            currentIndex++;
                            // The WHERE builder is reused for every row and cleared at the start
                            // of each one.
                            using (var theCommand = new OleDbCommand())
                            {
                                //append the where clause with all the primary columns
                                whereClauseBuilder.Length = 0;
                                foreach (var col in primaryColumns.Columns)
                                {
                                    // Key column names are not quoted here, unlike the SET list.
                                    // Key values are inlined as text literals after
                                    // FixSingleQuotes4SQL.
                                    whereClauseBuilder.Append(" " + col + "= '" + CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(row[col], CultureInfo.InvariantCulture)) + "' AND");
                                }
                                // Drops the final "AND", leaving for example " A= '1' AND B= '2'
                                // ".
                                whereClauseBuilder.Remove(whereClauseBuilder.Length - 3, 3);

                                // Unlike SpecInfo, there is no existence or MODDATE check: every
                                // selected row is sent, and a key absent at the destination simply
                                // updates nothing.
                                theCommand.CommandText = sqlStateBuilder + " WHERE " + whereClauseBuilder;

                                theCommand.Connection = destConn;
                                foreach (DataColumn col in ds.Tables["SUSERFLDS"].Columns)
                                {
                                    OleDbParameter colParam = new OleDbParameter("@" + col.ColumnName, col.DataType);
                                    if (col.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        colParam.Value = row[col];
                                    }
                                    else
                                    {
                                        // An empty decimal is sent as "0.0"; dates go through
                                        // unchanged, and all other values are converted to
                                        // strings.
                                        colParam.Value = col.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(Convert.ToString(row[col])) ? "0.0" : Convert.ToString(row[col]);
                                    }
                                    theCommand.Parameters.Add(colParam);
                                }
                                theCommand.CommandType = CommandType.Text;
                                theCommand.Transaction = destTrans;

                                theCommand.ExecuteNonQuery();

                                // Every selected row reports progress, so 4 rows give 25, 50, 75
                                // and 100.
                                currentPercentage = (100 * currentIndex) / rowCount;
                                {
                                    ArchiveProgress progress = new ArchiveProgress { SampNo = sampNo, TableName = "SUSERFLDS", Percentage = currentPercentage };
                                    if (theCallback != null)
                                    {
                                        theCallback.NotifyProgress(progress);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlStateBuilder.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                           new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Handle the delete command
        /// </summary>
        /// <param name="sourceConn">The source connection</param>
        /// <param name="sourceTrans">The source transaction</param>
        /// <param name="sampNo">The sampNo</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            StringBuilder sqlStateBuilder = new StringBuilder();
            try
            {
                // Deletes all of the sample's SUSERFLDS rows in the source, binding the sample
                // number as the single positional parameter.
                sqlStateBuilder.Append("DELETE FROM SUSERFLDS WHERE SAMPNO = ? ");
                using (OleDbCommand command = new OleDbCommand(sqlStateBuilder.ToString(), sourceConn))
                {
                    OleDbParameter SAMPNO = new OleDbParameter();
                    SAMPNO.Value = sampNo;
                    command.Parameters.Add(SAMPNO);
                    command.CommandType = CommandType.Text;
                    // Joins the caller's source transaction, so the caller decides whether the
                    // delete is kept.
                    command.Transaction = sourceTrans;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlStateBuilder.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                           new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// This method does nothing
        /// </summary>
        public void SelectCommand()
        {
        }

        /// <summary>
        /// generate data table with where clause in generic
        /// </summary>
        /// <param name="conn">The source connection</param>
        /// <param name="inClauseStrings">The where clause</param>
        /// <param name="dbType">The database type</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public DataTable GetDataTable(OleDbConnection conn, IList<string> inClauseStrings, string dbType)
        {
            StringBuilder sqlStateBuilder = new StringBuilder();
            try
            {
                //for each in clause string, compose the query and retrieve data from source
                if (inClauseStrings != null)
                {
                    foreach (string inClauseString in inClauseStrings)
                    {
                        sqlStateBuilder.Length = 0;
                        // The entry is inserted verbatim into the IN list, so it must already be
                        // valid, quoted SQL for the source database.
                        sqlStateBuilder.Append("SELECT * FROM SUSERFLDS WHERE SAMPNO IN (" + inClauseString + ")");
                        using (var adapter = new OleDbDataAdapter(sqlStateBuilder.ToString(), conn))
                        {
                            using (var theDataSet = new DataSet())
                            {
                                theDataSet.Locale = CultureInfo.InvariantCulture;
                                adapter.Fill(theDataSet);
                                // The first merge supplies the columns; later batches append their
                                // rows without accepting changes.
                                if (theDataSet.Tables.Count > 0)
                                {
                                    // Copy the rows, No AcceptChanges
                                    dtSUserFlds.Merge(theDataSet.Tables[0]);
                                }
                            }
                        }
                    }
                }
                // Accumulates across calls, because the instance's table is never cleared here.
                return dtSUserFlds;
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlStateBuilder.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                           new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// is the record exist or not?
        /// </summary>
        /// <param name="destConn"></param>
        /// <param name="destTrans"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        static private bool IsRecordExist(OleDbConnection destConn, OleDbTransaction destTrans, string criteria)
        {
            bool ret = false;
            StringBuilder sqlStateBuilder = new StringBuilder();
            try
            {
                // Blank criteria return false without running a query.
                if (!string.IsNullOrWhiteSpace(criteria))
                {
                    sqlStateBuilder.Append("SELECT COUNT(*) FROM SUSERFLDS ");
                    // The criteria must arrive already quoted and escaped, because they are
                    // concatenated directly into the statement.
                    sqlStateBuilder.Append(" WHERE " + criteria);

                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.CommandText = sqlStateBuilder.ToString();
                        cmd.Connection = destConn;
                        cmd.CommandType = CommandType.Text;
                        cmd.Transaction = destTrans;
                        object count = cmd.ExecuteScalar();

                        // A null or DBNull count means not found; any positive count means found.
                        if (count != null && count != DBNull.Value && Convert.ToInt32(count, CultureInfo.InvariantCulture) > 0)
                        {
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlStateBuilder.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                                                           new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
            return ret;
        }

        /// <summary>
        /// is the record exist or not?
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="destConn">The destination connection</param>
        /// <param name="destTrans">The destination transaction</param>
        /// <param name="sampNo">The sampNo</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo)
        {
            StringBuilder criteriaBuilder = new StringBuilder();
            // Single quotes are doubled and a null sample is treated as empty before the value is
            // wrapped in quotes.
            criteriaBuilder.Append((" SAMPNO = '" + (sampNo ?? string.Empty).Replace("'", "''") + "'"));
            // Counts SUSERFLDS rows at the destination whose SAMPNO equals the sample.
            return IsRecordExist(destConn, destTrans, criteriaBuilder.ToString());
        }

        /// <summary>
        /// dispose the database resources
        /// </summary>
        public void Dispose()
        {
            // Releases the table; SuppressFinalize keeps a finalizer in a derived class from
            // running afterwards.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// dispose the database resources
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only the managed table is released, and only when called through Dispose().
            if (disposing)
            {
                if (dtSUserFlds != null)
                {
                    // Get rid of managed resources
                    dtSUserFlds.Dispose();
                    // Setting the field to null keeps a repeated Dispose from touching the table
                    // again; TheDataTable returns null afterwards.
                    dtSUserFlds = null;
                }
            }
        }
    }
}
