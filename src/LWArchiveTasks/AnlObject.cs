/*
 * Copies the ANLOBJECT rows of one sample between OLE DB databases. GetDataTable reads source rows
 * for batches of sample numbers and merges them into the shared dtAnlObject table, which
 * TheDataTable exposes. InsertCommand and UpdateCommand write a sample's rows from a caller's
 * DataSet into the destination inside the caller's transaction, reporting a percentage to the
 * callback after each row written. DeleteCommand removes the sample from the source. UpdateCommand
 * reads key columns from TheTableSchemaHolder, so that property must be set before it runs, and
 * DatabaseType picks the date literal style used in its row check. Errors raised while building or
 * running SQL are rethrown as FaultException<LWFaultException>, with the SQL text attached.
 */
namespace LWArchiveTasks
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.ServiceModel;
    using System.Text;
    using LWBusinessLayer;
    using LWDataArchive.DataContract;
    using LWDataArchive.Interface;
    using LWDbSchemaCompare;
    using LWFaultDataContract;

    /// <summary>
    /// Anl Object class
    /// </summary>
    public class AnlObject : ITaskOperation, IDisposable
    {
        /// <summary>
        /// Anl Object DataTable
        /// </summary>
        private DataTable dtAnlObject;

        /// <summary>
        /// Member of DatabaseType
        /// </summary>
        private ArchiveDatabaseType databaseType;

        /// <summary>
        /// Gets or sets the the data table.
        /// </summary>
        /// <value>
        /// The the data table.
        /// </value>
        public DataTable TheDataTable
        {
            // Returns the table that GetDataTable merges into; after Dispose this is null.
            get { return dtAnlObject; }
            // Replacing the table means later GetDataTable calls merge into the new instance, and
            // Dispose disposes that one.
            set { dtAnlObject = value; }
        }

        /// <summary>
        /// Gets or sets the type of the database.
        /// </summary>
        /// <value>
        /// The type of the database.
        /// </value>
        public ArchiveDatabaseType DatabaseType
        {
            get { return databaseType; }
            set { databaseType = value; }
        }

        /// <summary>
        /// Gets or sets the the table schema holder.
        /// </summary>
        /// <value>
        /// The the table schema holder.
        /// </value>
        public TableSchemaHolder TheTableSchemaHolder { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnlObject"/> class.
        /// </summary>
        public AnlObject()
        {
            // The table starts empty with no columns; GetDataTable's Merge supplies the schema
            // from the first result it reads. The invariant locale keeps Select filter comparisons
            // from depending on the host culture.
            dtAnlObject = new DataTable("ANLOBJECT");
            dtAnlObject.Locale = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Creates the insert command list.
        /// </summary>
        /// <param name="ds">The data set.</param>
        /// <param name="destConn">The destination connection.</param>
        /// <param name="destTrans">The destination trans.</param>
        /// <param name="sampNo">The sample no.</param>
        /// <param name="theCallback">The callback.</param>
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            // Declared outside the try so the catch can attach whatever SQL text was built when
            // the error occurred.
            StringBuilder sqlInsert = new StringBuilder();

            try
            {
                if (ds != null && theCallback != null)
                {
                    // The statement is built once per call and reused for every row, one
                    // positional placeholder per column; for columns SAMPNO and NAME it becomes
                    // "INSERT INTO ANLOBJECT (SAMPNO,NAME) VALUES (?,?)".
                    sqlInsert.Append("INSERT INTO ANLOBJECT (");

                    foreach (DataColumn theDataColumn in ds.Tables["ANLOBJECT"].Columns)
                    {
                        sqlInsert.Append(theDataColumn.ColumnName + ",");
                    }

                    // Drops the trailing comma left by the loop; the same trim follows the
                    // placeholder loop.
                    sqlInsert.Remove(sqlInsert.Length - 1, 1);
                    sqlInsert.Append(") VALUES (");

                    foreach (DataColumn theDataColumn in ds.Tables["ANLOBJECT"].Columns)
                    {
                        sqlInsert.Append("?,");
                    }

                    sqlInsert.Remove(sqlInsert.Length - 1, 1);
                    sqlInsert.Append(")");

                    //// Getting Object
                    DataRow[] drAnlObject = ds.Tables["ANLOBJECT"].Select("SAMPNO = '" + (sampNo ?? string.Empty).Replace("'", "''") + "'");
                    // The Select filter just above picks this sample's rows from the caller's
                    // DataSet, doubling any single quote because that is how a string literal is
                    // escaped in a DataTable filter expression; a null sampNo matches SAMPNO equal
                    // to the empty string.
                    int percentCounter = 0;
                    int maxCount = 0;
                    int currentPercent = 0;

                    // With no matching rows nothing is executed and the callback is never
                    // notified.
                    if (drAnlObject.Length >= 1)
                    {
                        maxCount = drAnlObject.Length;
                        foreach (DataRow objectRecord in drAnlObject)
                        {
                            // Each row gets its own command; the text is shared, but the
                            // parameters are rebuilt from that row's values.
                            percentCounter += 1;

                            // Command
                            using (OleDbCommand theInsertCommand = new OleDbCommand(sqlInsert.ToString(), destConn))
                            {
                                foreach (DataColumn theDataColumn in ds.Tables["ANLOBJECT"].Columns)
                                {
                                    // OLE DB binds "?" placeholders by position, not by name, so
                                    // it is the iteration over the same Columns collection used to
                                    // build the SQL that keeps each value aligned with its column.
                                    var theInsertCommandParameter = new OleDbParameter("@" + theDataColumn.ColumnName, theDataColumn.DataType);

                                    // Decimal values are sent as strings passed through
                                    // CommonFunctions.FixSingleQuotes4SQL. Convert.ToString turns
                                    // DBNull into an empty string, so a null decimal is written as
                                    // "0.0", not as NULL.
                                    if (theDataColumn.DataType.FullName.Equals("System.Decimal"))
                                    {
                                        if (string.IsNullOrEmpty(CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(objectRecord[theDataColumn]))))
                                        {
                                            theInsertCommandParameter.Value = "0.0";
                                        }
                                        else
                                        {
                                            theInsertCommandParameter.Value = CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(objectRecord[theDataColumn]));
                                        }
                                    }
                                    else
                                    {
                                        // Non-decimal values, DBNull included, are passed through
                                        // unchanged.
                                        theInsertCommandParameter.Value = objectRecord[theDataColumn];
                                    }

                                    theInsertCommand.Parameters.Add(theInsertCommandParameter);
                                }

                                theInsertCommand.CommandType = CommandType.Text;
                                // The command must be enlisted in the caller's transaction; an
                                // OleDbCommand on a connection with a pending local transaction
                                // fails to execute without it. The enlistment also lets the caller
                                // roll back every row together.
                                theInsertCommand.Transaction = destTrans;

                                // Execute command
                                theInsertCommand.ExecuteNonQuery();

                                // Integer division truncates; with 3 rows the callback receives
                                // 33, 66 and then 100.
                                currentPercent = (((100 * percentCounter) / maxCount));

                                // Notify call back
                                var progItem = new ArchiveProgress();
                                {
                                    progItem.SampNo = sampNo;
                                    progItem.TableName = "ANLOBJECT";
                                    progItem.Percentage = currentPercent;
                                }

                                // Progress is reported once per inserted row, tagged with the
                                // sample and table name.
                                theCallback.NotifyProgress(progItem);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The SQL text is attached under LASTSQL only when the key is absent, so a value
                // already present on the exception is kept. The original exception is then
                // converted by LWFaultException.GetLWFaultException and sent as a fault with
                // reason text "LWEXCEPTION".
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlInsert.ToString());
                }

                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Creates the update command list.
        /// </summary>
        /// <param name="ds">The data set.</param>
        /// <param name="destConn">The destination connection.</param>
        /// <param name="destTrans">The destination trans.</param>
        /// <param name="sampNo">The sample no.</param>
        /// <param name="theCallback">The callback.</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            // sqlWhere is shared across rows and cleared at the start of each one.
            StringBuilder sqlUpdate = new StringBuilder();
            StringBuilder sqlWhere = new StringBuilder();

            try
            {
                if (ds != null && theCallback != null)
                {
                    //// Primary columns of the desting table
                    TablePrimaryColumns primaryColumns = TheTableSchemaHolder["ANLOBJECT"];

                    // The key column list comes from TheTableSchemaHolder on the line above; if
                    // that property was never set, the lookup throws and the catch converts it to
                    // a fault. The SET clause lists every DataSet column, keys included.
                    sqlUpdate.Append("UPDATE ANLOBJECT SET ");

                    foreach (DataColumn theDataColumn in ds.Tables["ANLOBJECT"].Columns)
                    {
                        // For columns SAMPNO and NAME the text becomes "UPDATE ANLOBJECT SET
                        // SAMPNO =?,NAME =?" once the trailing comma is removed.
                        sqlUpdate.Append(theDataColumn.ColumnName + " =?,");
                    }

                    sqlUpdate.Remove(sqlUpdate.Length - 1, 1);

                    //// Getting object
                    DataRow[] drAnlObject = ds.Tables["ANLOBJECT"].Select("SAMPNO = '" + (sampNo ?? string.Empty).Replace("'", "''") + "'");
                    int percentCounter = 0;
                    int maxCount = 0;
                    int currentPercent = 0;

                    if (drAnlObject.Length >= 1)
                    {
                        maxCount = drAnlObject.Length;
                        foreach (DataRow objectRecord in drAnlObject)
                        {
                            percentCounter += 1;

                            // Command
                            using (OleDbCommand theUpdateCommand = new OleDbCommand())
                            {
                                // Resetting Length empties the builder so the previous row's key
                                // conditions do not carry over.
                                sqlWhere.Length = 0;

                                // Key columns
                                foreach (string theKeyString in primaryColumns.Columns)
                                {
                                    // Key values are embedded as quoted string literals after
                                    // passing through CommonFunctions.FixSingleQuotes4SQL, not as
                                    // parameters. Keys SAMPNO and OBJID with values S1 and 7 give
                                    // " SAMPNO= 'S1' AND OBJID= '7' AND".
                                    sqlWhere.Append(" " + theKeyString + "= '" + CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(objectRecord[theKeyString], CultureInfo.InvariantCulture)) + "' AND");
                                }

                                // Cuts the final "AND". At least one key column is needed: with
                                // none, the builder is empty and Remove throws.
                                sqlWhere.Remove(sqlWhere.Length - 3, 3);

                                // The command text is fixed here, before the MODDATE condition is
                                // appended below, so the UPDATE itself matches on key columns
                                // only.
                                theUpdateCommand.CommandText = sqlUpdate.ToString() + " WHERE " + sqlWhere.ToString();

                                // Mod date condition
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(objectRecord["MODDATE"], CultureInfo.InvariantCulture)))
                                {
                                    // When the incoming row has a MODDATE, the existence check
                                    // also requires the destination's MODDATE to be earlier,
                                    // written as a date literal from CommonFunctions.QueryDateTime
                                    // ("SQLServer" style when DatabaseType is SQL, otherwise
                                    // "Oracle"). A destination row with an equal or later date is
                                    // left untouched. A key with no destination row at all is also
                                    // skipped, because this method never inserts.
                                    sqlWhere.Append(" AND MODDATE < " + CommonFunctions.QueryDateTime(Convert.ToDateTime(objectRecord["MODDATE"], CultureInfo.InvariantCulture), this.DatabaseType == ArchiveDatabaseType.SQL ? "SQLServer" : "Oracle"));
                                }

                                // Matching record
                                if (IsRecordExist(destConn, destTrans, sqlWhere.ToString()))
                                {
                                    // Rows that fail the check are skipped with no progress
                                    // notification, so the reported percentage can stay below 100.
                                    theUpdateCommand.Connection = destConn;

                                    // Parameters are added in column order so that they fill the
                                    // SET placeholders by position; the WHERE clause carries no
                                    // placeholders.
                                    foreach (DataColumn theDataColumn in ds.Tables["ANLOBJECT"].Columns)
                                    {
                                        var theUpdateCommandParameter = new OleDbParameter("@" + theDataColumn.ColumnName, theDataColumn.DataType);
                                        theUpdateCommandParameter.Value = objectRecord[theDataColumn];

                                        theUpdateCommand.Parameters.Add(theUpdateCommandParameter);
                                    }

                                    theUpdateCommand.CommandType = CommandType.Text;
                                    theUpdateCommand.Transaction = destTrans;

                                    // Execute command
                                    theUpdateCommand.ExecuteNonQuery();

                                    // Uses the same truncating calculation as InsertCommand;
                                    // skipped rows still advance percentCounter, so after a skip
                                    // the value jumps.
                                    currentPercent = (((100 * percentCounter) / maxCount));

                                    // Notify call back
                                    var progItem = new ArchiveProgress();
                                    {
                                        progItem.SampNo = sampNo;
                                        progItem.TableName = "ANLOBJECT";
                                        progItem.Percentage = currentPercent;
                                    }

                                    theCallback.NotifyProgress(progItem);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the UPDATE ... SET text is recorded, without the per-row WHERE clause or
                // the existence-check query.
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlUpdate.ToString());
                }

                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Creates the delete command list.
        /// </summary>
        /// <param name="sourceConn">The source conn.</param>
        /// <param name="sourceTrans">The source trans.</param>
        /// <param name="sampNo">The sample no.</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            StringBuilder sqlDelete = new StringBuilder();
            try
            {
                // Removes every ANLOBJECT row for the sample, whatever the rows' keys or dates;
                // the sample number is bound as a parameter, not embedded in the text.
                sqlDelete.Append("DELETE FROM ANLOBJECT WHERE SAMPNO = ?");

                // Command
                using (OleDbCommand theDeleteCommand = new OleDbCommand())
                {
                    theDeleteCommand.CommandType = CommandType.Text;
                    theDeleteCommand.CommandText = sqlDelete.ToString();
                    theDeleteCommand.Connection = sourceConn;
                    // A single unnamed parameter is enough because OLE DB binds the one "?" by
                    // position.
                    theDeleteCommand.Parameters.Add(new OleDbParameter() { Value = sampNo });
                    // Running inside the source transaction lets the caller undo the delete if a
                    // later step fails.
                    theDeleteCommand.Transaction = sourceTrans;

                    // Execute command
                    theDeleteCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlDelete.ToString());
                }

                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Selects the command.
        /// </summary>
        public void SelectCommand()
        {
        }

        /// <summary>
        /// Gets the data table.
        /// </summary>
        /// <param name="conn">The conn.</param>
        /// <param name="inClauseStrings">The in clause strings.</param>
        /// <param name="dbType">Type of the db.</param>
        /// <returns>
        /// Data Table
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public DataTable GetDataTable(OleDbConnection conn, IList<string> inClauseStrings, string dbType)
        {
            // Holds only the query for the batch in progress, so the catch reports the query that
            // failed.
            StringBuilder strGetDataTable = new StringBuilder();

            try
            {
                if (inClauseStrings != null)
                {
                    // Each string is inserted verbatim between the IN parentheses, so it must
                    // already be a valid, quoted value list such as "'S1','S2'". One query runs
                    // per string, and the results of every batch accumulate in dtAnlObject.
                    foreach (string eachInClauseString in inClauseStrings)
                    {
                        strGetDataTable.Length = 0;
                        strGetDataTable.Append("SELECT * FROM ANLOBJECT WHERE SAMPNO IN (" + eachInClauseString + ")");

                        using (OleDbDataAdapter theSQLAdapter = new OleDbDataAdapter())
                        {
                            // The adapter opens and closes the connection itself if it is closed;
                            // if the connection is already open, it is left open.
                            theSQLAdapter.SelectCommand = new OleDbCommand(strGetDataTable.ToString(), conn);

                            using (DataSet ds = new DataSet())
                            {
                                ds.Locale = CultureInfo.InvariantCulture;

                                theSQLAdapter.Fill(ds);

                                // Fill adds a table only when the query returns a result set,
                                // hence the count check.
                                if (ds.Tables.Count > 0)
                                {
                                    // Merge copies the fetched rows and any new columns into
                                    // dtAnlObject. Fill does not set a primary key, so reading the
                                    // same sample twice, in one call or across calls, leaves
                                    // duplicate rows.
                                    dtAnlObject.Merge(ds.Tables[0]);
                                }
                            }
                        }
                    }
                }

                // Returns the shared instance rather than a copy; when inClauseStrings is null it
                // comes back unchanged.
                return dtAnlObject;
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", strGetDataTable.ToString());
                }

                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Determines whether [is record exist] [the specified destConn].
        /// </summary>
        /// <param name="destConn">The destConn.</param>
        /// <param name="destTrans">The dest trans.</param>
        /// <param name="criteria">The criteria.</param>
        /// <returns>Record Exists or not</returns>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static bool IsRecordExist(OleDbConnection destConn, OleDbTransaction destTrans, string criteria)
        {
            // Stays false unless a count above zero is read.
            bool recordExist = false;
            StringBuilder sqlQueryExist = new StringBuilder();

            try
            {
                // Blank criteria return false without running a query, rather than counting the
                // whole table.
                if (!string.IsNullOrWhiteSpace(criteria))
                {
                    sqlQueryExist.Append("SELECT COUNT(*) FROM ANLOBJECT ");

                    // The criteria text is appended as raw SQL, so the callers must supply
                    // complete, already-quoted conditions.
                    sqlQueryExist.Append(" WHERE " + criteria);

                    using (OleDbCommand existCommand = new OleDbCommand())
                    {
                        existCommand.CommandText = sqlQueryExist.ToString();
                        existCommand.Connection = destConn;
                        existCommand.CommandType = CommandType.Text;
                        existCommand.Transaction = destTrans;

                        var recordCount = existCommand.ExecuteScalar();

                        // A null or DBNull result counts as no match; otherwise any count above
                        // zero means at least one destination row satisfies the criteria.
                        if (recordCount != null && recordCount != DBNull.Value && Convert.ToInt32(recordCount, CultureInfo.InvariantCulture) > 0)
                        {
                            recordExist = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlQueryExist.ToString());
                }

                throw new FaultException<LWFaultException>(
                LWFaultException.GetLWFaultException(ex),
                new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }

            return recordExist;
        }

        /// <summary>
        /// Determines whether [is record exist] [the specified ds].
        /// </summary>
        /// <param name="ds">The ds.</param>
        /// <param name="destConn">The dest conn.</param>
        /// <param name="destTrans">The dest trans.</param>
        /// <param name="sampNo">The samp no.</param>
        /// <returns>
        /// Record Exists or not
        /// </returns>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo)
        {
            StringBuilder criteria = new StringBuilder();

            // Doubling single quotes keeps a quote inside the sample number within the SQL string
            // literal; a null sampNo becomes an empty string, so the query then counts rows whose
            // SAMPNO is empty.
            criteria.Append(" SAMPNO = '" + (sampNo ?? string.Empty).Replace("'", "''") + "'");

            // Errors are converted to faults by the private overload, which also records the COUNT
            // query.
            return IsRecordExist(destConn, destTrans, criteria.ToString());
        }

        /// <summary>
        /// This Returns a Boolean indicating whether a call to Dispose has been executed or not.
        /// </summary>
        /// <param name="disposing">True if the call to Dispose has already been executed.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only managed resources are released, and only when called through Dispose(); a call
            // with disposing false does nothing.
            if (disposing)
            {
                if (dtAnlObject != null)
                {
                    dtAnlObject.Dispose();
                    // After this, TheDataTable returns null and GetDataTable would fail on the
                    // merge.
                    dtAnlObject = null;
                }
            }
        }

        /// <summary>
        /// Implement IDisposable
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Dispose(true) has already released everything, so finalization is suppressed for
            // this object and any subclass that adds a finalizer.
            GC.SuppressFinalize(this);
        }
    }
}
