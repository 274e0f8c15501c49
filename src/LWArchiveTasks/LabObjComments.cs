/*
 * Moves the LABOBJCOMMENTS rows of samples between databases over OLE DB. GetDataTable reads
 * source rows for batches of sample numbers into one in-memory table. InsertCommand and
 * UpdateCommand write a DataSet's rows to a destination inside the caller's transaction, and
 * DeleteCommand removes a sample's rows from a source. Rows fall into two groups: OBJTYPE 'SAMPLE'
 * with OBJID equal to the sample number, and OBJTYPE 'SAMP_ANALYSIS' with OBJID starting with the
 * sample number followed by "_|_". Failures in the database methods are rethrown as
 * FaultException<LWFaultException>, with the SQL text being run stored under the exception Data
 * key "LASTSQL" when that key is absent.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Globalization;
using System.Text;
using System.Data;
using System.Data.OleDb;

using LWFaultDataContract;
using LWBusinessLayer;
using LWDbSchemaCompare;
using LWDataArchive.DataContract;
using LWDataArchive.Interface;

namespace LWArchiveTasks
{
    /// <summary>
    /// Task operation for the LABOBJCOMMENTS table. The instance owns the DataTable that
    /// GetDataTable fills and that Dispose releases. The DatabaseType and TheTableSchemaHolder
    /// settings are read only by UpdateCommand.
    /// </summary>
    public class LabObjComments : ITaskOperation, IDisposable
    {
        //Fields
        private DataTable dtLabObjComments;

        /// <summary>
        /// Picks the date literal dialect for the MODDATE comparison in UpdateCommand.
        /// ArchiveDatabaseType.SQL selects "SQLServer", and every other value is treated as
        /// "Oracle".
        /// </summary>
        private ArchiveDatabaseType databaseType;

        //Properties
        public DataTable TheDataTable
        {
            get
            {
                return dtLabObjComments;
            }
            set
            {
                // Replaces the instance's table without disposing the previous one. From then on
                // the new table is the one GetDataTable merges into and Dispose releases.
                dtLabObjComments = value;
            }
        }

        public ArchiveDatabaseType DatabaseType
        {
            get
            {
                return databaseType;
            }
            set
            {
                databaseType = value;
            }
        }

        /// <summary>
        /// Must be set before UpdateCommand runs, because that method indexes it by
        /// "LABOBJCOMMENTS" to get the key columns for its WHERE clause. A missing holder surfaces
        /// there as the wrapped fault.
        /// </summary>
        public TableSchemaHolder TheTableSchemaHolder { get; set; }

        public LabObjComments()
        {
            // Starts with a name and no columns. The first Merge in GetDataTable brings in the
            // column schema from the source query.
            dtLabObjComments = new DataTable("LABOBJCOMMENTS");
            // Fixes the table's culture, so string comparison and filter-expression handling on it
            // do not depend on the thread culture.
            dtLabObjComments.Locale = CultureInfo.InvariantCulture;

        }

        #region Insert

        /// <summary>
        /// Writes the comment rows of one sample into the destination with a single parameterised
        /// INSERT built from the DataSet's column list. For columns OBJTYPE, OBJID and COMMENTNUMB
        /// the text is "INSERT INTO LABOBJCOMMENTS (OBJTYPE,OBJID,COMMENTNUMB) VALUES (?,?,?)".
        /// Sample rows are written first and analysis rows second. Each row overwrites any
        /// destination row with the same OBJTYPE, OBJID and COMMENTNUMB by deleting it first. All
        /// work runs in destTrans, so the caller decides whether the writes are committed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            // Holds the INSERT template. The catch block reports this text, so it can be only
            // partly built if the failure came early.
            StringBuilder SQLTextBuilder = new StringBuilder();
            StringBuilder criteria = new StringBuilder();            

            //Execute the custom insert code
            try
            {
                // A null DataSet makes the whole method a no-op, with no progress callbacks.
                if (ds != null)
                {
                    SQLTextBuilder.Append("INSERT INTO LABOBJCOMMENTS (");

                    // Requires a table named LABOBJCOMMENTS in the DataSet. A missing table makes
                    // the indexer return null, and the resulting exception is wrapped by the
                    // catch.
                    foreach (DataColumn dc in ds.Tables["LABOBJCOMMENTS"].Columns)
                    {
                        // Column order here fixes the order of the placeholders, and the parameter
                        // loops below walk the same Columns collection in the same order.
                        SQLTextBuilder.Append(dc.ColumnName + ",");
                    }

                    //Delete the last comma
                    SQLTextBuilder.Remove(SQLTextBuilder.Length - 1, 1);

                    // Leads into the placeholder list, which must hold as many markers as there
                    // are column names.
                    SQLTextBuilder.Append(") VALUES (");

                    // One positional marker per column, because OLE DB text commands bind
                    // parameters by position and not by name.
                    foreach (DataColumn dc in ds.Tables["LABOBJCOMMENTS"].Columns)
                    {
                        SQLTextBuilder.Append("?,");
                    }

                    //Delete the last comma and add a parenthesis closing
                    SQLTextBuilder.Remove(SQLTextBuilder.Length - 1, 1);
                    // Closes the VALUES list so the template is complete before any row is
                    // processed.
                    SQLTextBuilder.Append(")");


                    // Evaluated in memory against the DataSet, not against the database. It
                    // selects the sample's own comments by exact OBJID match.
                    DataRow[] drAttachs = ds.Tables["LABOBJCOMMENTS"].Select("OBJTYPE = 'SAMPLE' AND OBJID = '" + sampNo + "'");
                    // Counters are reset before the second group so each group reports its own
                    // share of progress.
                    int processed = 0;
                    int totalRecords = 0;
                    int theProgress = 0;
                    // An empty match skips the loop, which also keeps totalRecords from being zero
                    // in the percentage division.
                    if (drAttachs.Length > 0)
                    {
                        // Row count of this group, used as the denominator for the percentage
                        // reported after each insert.
                        totalRecords = drAttachs.Length;
                        foreach (DataRow dRow in drAttachs)
                        {
                            processed++;
                            // A fresh command per row, so the parameters added below never pile up
                            // across rows.
                            using (OleDbCommand theInsertCommand = new OleDbCommand(SQLTextBuilder.ToString(), destConn))
                            {
                                //Check if the record exists. If so, delete it,so the record can be overwritten.
                                criteria.Length = 0;
                                // Builds the overwrite key as raw SQL with single quotes doubled.
                                // A null sampNo becomes an empty string, and "A'1" becomes OBJID =
                                // 'A''1'.
                                criteria.Append(" OBJTYPE = 'SAMPLE' AND OBJID = '" + (sampNo ?? String.Empty).Replace("'", "''") + "' AND COMMENTNUMB = '" + Convert.ToString(dRow["COMMENTNUMB"], CultureInfo.InvariantCulture).Replace("'", "''") + "'");
                                // The existence check and the delete run on the same connection
                                // and transaction as the insert, so a rollback by the caller also
                                // restores the deleted row.
                                if (IsRecordExist(destConn, destTrans, criteria.ToString()) == true)
                                {
                                    DeleteSpecificRecord(destConn, destTrans, criteria.ToString());
                                }

                                //Fill every parameter in the insert statement
                                foreach (DataColumn myDataColumn in ds.Tables["LABOBJCOMMENTS"].Columns)
                                {

                                    // The Type argument binds to the name-and-value constructor,
                                    // so it is only an initial Value, which the branches below
                                    // replace. The "@" name is not used for binding.
                                    OleDbParameter myParm = new OleDbParameter("@" + myDataColumn.ColumnName, myDataColumn.DataType);
                                    // DateTime columns pass the raw cell value, including DBNull,
                                    // so the provider receives a date or null instead of text.
                                    if (myDataColumn.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        myParm.Value = dRow[myDataColumn];
                                    }
                                    else if (myDataColumn.DataType.FullName.Equals("System.Decimal") && String.IsNullOrEmpty(CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(dRow[myDataColumn]))))
                                    {
                                        // Decimal cells whose text comes out empty are written as
                                        // "0.0", so a missing decimal lands as zero.
                                        myParm.Value = "0.0";
                                    }
                                    else
                                    {
                                        // Every other type is sent as its string form.
                                        // Convert.ToString turns DBNull into an empty string, not
                                        // a database null.
                                        myParm.Value = Convert.ToString(dRow[myDataColumn]);
                                    }

                                    // Parameters are appended in column order, matching the "?"
                                    // markers one for one.
                                    theInsertCommand.Parameters.Add(myParm);
                                }

                                theInsertCommand.CommandType = CommandType.Text;
                                // Required because the connection has a pending transaction.
                                // Without it the provider refuses to execute the command.
                                theInsertCommand.Transaction = destTrans;
                                // Inserts the row after any old copy has been removed. A failure
                                // here jumps to the catch and leaves earlier rows to the caller's
                                // transaction.
                                theInsertCommand.ExecuteNonQuery();

                                //Callback - Notify the calling client of the archive progress
                                theProgress = (100 * processed / totalRecords);
                                // The sample group reports 0 to 50 percent. Example with 3 rows
                                // after row 2: 100*2/3 gives 66 in integer arithmetic, and 66/2
                                // gives 33. Multiplying before dividing keeps the integer result
                                // from collapsing to zero.
                                var progressState = new ArchiveProgress()
                                {
                                    SampNo = sampNo,
                                    TableName = "LABOBJCOMMENTS",
                                    Percentage = theProgress / 2
                                };

                                // The callback is optional. Without it rows are still written, and
                                // only the notifications are skipped.
                                if (theCallback != null)
                                {
                                    theCallback.NotifyProgress(progressState);
                                }
                            }
                        }
                    }

                    // Analysis comments, matched in memory by prefix. In a DataTable filter only
                    // '%' and '*' are wildcards, so "S1_|_%" matches OBJIDs that begin with the
                    // literal text "S1_|_".
                    DataRow[] drObjComments = ds.Tables["LABOBJCOMMENTS"].Select("OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE ('" + sampNo + "_|_%')");
                    processed = 0;
                    totalRecords = 0;
                    theProgress = 0;
                    if (drObjComments.Length > 0)
                    {
                        // Denominator for the second half of the progress range, counted
                        // separately from the sample group.
                        totalRecords = drObjComments.Length;
                        foreach (DataRow dRow in drObjComments)
                        {
                            processed++;
                            // Same INSERT template as the sample group, rebuilt into a new command
                            // for each row.
                            using (OleDbCommand theInsertCommand = new OleDbCommand(SQLTextBuilder.ToString(), destConn))
                            {
                                //Check if the record exists. If so, delete it,so the record can be overwritten.
                                criteria.Length = 0;
                                // Uses the row's own OBJID rather than sampNo, because each
                                // analysis comment carries a longer OBJID that has the sample
                                // number as its prefix.
                                criteria.Append(" OBJTYPE = 'SAMP_ANALYSIS' AND OBJID = '" + Convert.ToString(dRow["OBJID"], CultureInfo.InvariantCulture).Replace("'", "''") + "' AND COMMENTNUMB = '" + Convert.ToString(dRow["COMMENTNUMB"], CultureInfo.InvariantCulture).Replace("'", "''") + "'");
                                if (IsRecordExist(destConn, destTrans, criteria.ToString()) == true)
                                {
                                    // Removes the existing analysis comment with this key before
                                    // it is inserted again.
                                    DeleteSpecificRecord(destConn, destTrans, criteria.ToString());
                                }

                                //Fill every parameter in the insert statement
                                foreach (DataColumn myDataColumn in ds.Tables["LABOBJCOMMENTS"].Columns)
                                {
                                    // Same parameter construction as in the sample group, one per
                                    // column in template order.
                                    OleDbParameter myParm = new OleDbParameter("@" + myDataColumn.ColumnName, myDataColumn.DataType);
                                    if (myDataColumn.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        myParm.Value = dRow[myDataColumn];
                                    }
                                    else if (myDataColumn.DataType.FullName.Equals("System.Decimal") && String.IsNullOrEmpty(Convert.ToString(dRow[myDataColumn])))
                                    {
                                        // In this group the empty-text check is made directly on
                                        // Convert.ToString, with no quote handling first.
                                        myParm.Value = "0.0";
                                    }
                                    else
                                    {
                                        // Non-date, non-empty-decimal values go in as text, and
                                        // the provider converts them to the column type.
                                        myParm.Value = Convert.ToString(dRow[myDataColumn]);
                                    }
                                    theInsertCommand.Parameters.Add(myParm);
                                }

                                theInsertCommand.CommandType = CommandType.Text;
                                theInsertCommand.Transaction = destTrans;
                                // Executed inside destTrans like every other statement this method
                                // issues.
                                theInsertCommand.ExecuteNonQuery();

                                //Callback - Notify the calling client of the archive progress
                                theProgress = (100 * processed / totalRecords);
                                // The analysis group reports 50 to 100 percent. If the sample
                                // group was empty, the first notification a client sees already
                                // starts above 50.
                                var progressState = new ArchiveProgress()
                                {
                                    SampNo = sampNo,
                                    TableName = "LABOBJCOMMENTS",
                                    Percentage = theProgress / 2 + 50
                                };

                                if (theCallback != null)
                                {
                                    // Sent after each successful insert, so the last row of the
                                    // group reports 100.
                                    theCallback.NotifyProgress(progressState);
                                }
                            }
                        }
                    }
                }
                
            }
            catch (Exception e)
            {
                // Attaches the INSERT template only when no "LASTSQL" entry is present.
                if (!e.Data.Contains("LASTSQL") && e.Data["LASTSQL"] == null)
                {
                    e.Data.Add("LASTSQL", SQLTextBuilder.ToString());
                }

                // Converts any failure into a service fault with the fixed reason "LWEXCEPTION",
                // so callers across the service boundary get a typed fault.
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(e), new FaultReason(new FaultReasonText(
                                                       "LWEXCEPTION", CultureInfo.InvariantCulture
                                                )));
            }
        }

        #endregion

        #region Update
        /// <summary>
        /// Updates existing destination rows for one sample from the DataSet, using one "UPDATE
        /// LABOBJCOMMENTS SET col=?,..." template. The WHERE clause is built per row from the key
        /// columns in TheTableSchemaHolder. A row is written only if a destination row with those
        /// key values exists, and, when the source MODDATE is set, only if the destination MODDATE
        /// is earlier. Rows that fail the check are skipped with no error and no progress callback.
        /// Sample rows are handled before analysis rows.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            // Holds the SET part only. The WHERE clause is added per row because the key values
            // differ for each row.
            StringBuilder SQLTextBuilder = new StringBuilder();
            StringBuilder criteria = new StringBuilder();

            try
            {
                if (ds != null)
                {
                    // Supplies the column names used to match rows, read once for the whole call.
                    TablePrimaryColumns tbPrimaryKeys = TheTableSchemaHolder["LABOBJCOMMENTS"];
                    // Every DataSet column is assigned, including the key columns, which get the
                    // same values the WHERE clause matches on.
                    SQLTextBuilder.Append("UPDATE LABOBJCOMMENTS SET ");

                    foreach (DataColumn myDataColumn in ds.Tables["LABOBJCOMMENTS"].Columns)
                    {
                        // Produces "col=?" pairs in column order, which the parameter loops repeat
                        // later.
                        SQLTextBuilder.Append(myDataColumn.ColumnName + "=?,");
                    }

                    //Delete the last comma
                    SQLTextBuilder.Remove(SQLTextBuilder.Length - 1, 1);

                    // Same in-memory exact match on OBJID as the insert path, selecting the
                    // sample's own comments.
                    DataRow[] drAttachs = ds.Tables["LABOBJCOMMENTS"].Select("OBJTYPE = 'SAMPLE' AND OBJID = '" + sampNo + "'");
                    int processed = 0;
                    int totalRecords = 0;
                    int theProgress = 0;
                    // No matching rows means no update and no progress notification for this
                    // group.
                    if (drAttachs.Length > 0)
                    {
                        totalRecords = drAttachs.Length;
                        foreach (DataRow dRow in drAttachs)
                        {
                            processed++;
                            // Created without a connection. The connection is attached only when
                            // the row passes the existence check.
                            using (OleDbCommand theUpdateCommand = new OleDbCommand())
                            {
                                //Due to the COMMENTNUMB generation (by service), we need to include the list of columns in the searching expression.
                                //Check if the record exists. If so, proceed, else leave (do not do anything).
                                criteria.Length = 0;

                                // With key columns OBJTYPE, OBJID and COMMENTNUMB this yields "
                                // OBJTYPE= 'SAMPLE' AND OBJID= 'S1' AND COMMENTNUMB= '3' AND".
                                // Every key is compared as a quoted literal.
                                foreach (string _col in tbPrimaryKeys.Columns)
                                {
                                    criteria.Append(" " + _col + "= '" + CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(dRow[_col], CultureInfo.InvariantCulture)) + "' AND");
                                }
                                // Drops the trailing "AND" and leaves a space. At least one key
                                // column is needed, because with none the Remove start is -3 and
                                // it throws.
                                criteria.Remove(criteria.Length - 3, 3);

                                //Set the update statement without the update where condition
                                //a SET clause should be present in order to run successfully the command after...
                                theUpdateCommand.CommandText = SQLTextBuilder.ToString() + " WHERE " + criteria.ToString();

                                //if MODDATE in the ASchem is not null 
                                if (!String.IsNullOrWhiteSpace(Convert.ToString(dRow["MODDATE"], CultureInfo.InvariantCulture)))
                                {
                                    // Appended after the UPDATE text was taken from criteria, so
                                    // this date condition filters only the existence check, not
                                    // the UPDATE. The test is strict, so equal timestamps skip the
                                    // row. A NULL destination MODDATE also fails the comparison in
                                    // SQL.
                                    criteria.Append(" AND MODDATE < " + CommonFunctions.QueryDateTime(Convert.ToDateTime(dRow["MODDATE"], CultureInfo.InvariantCulture),
                                                                                           DatabaseType == ArchiveDatabaseType.SQL ? "SQLServer" : "Oracle"));
                                }

                                // Returns false when the key does not exist or the destination
                                // copy is not older. Either way the row is skipped.
                                if (IsRecordExist(destConn, destTrans, criteria.ToString()))
                                {
                                    // Attached only here, because the command was created without
                                    // a connection.
                                    theUpdateCommand.Connection = destConn;

                                    //Fill every parameter in the update statement
                                    foreach (DataColumn myDataColumn in ds.Tables["LABOBJCOMMENTS"].Columns)
                                    {
                                        // The Type argument only seeds Value, which is overwritten
                                        // in the branches below, and binding follows position.
                                        OleDbParameter myParm = new OleDbParameter("@" + myDataColumn.ColumnName, myDataColumn.DataType);
                                        if (myDataColumn.DataType.FullName.Equals("System.DateTime"))
                                        {
                                            // Dates keep their original value, so DBNull reaches
                                            // the database as null.
                                            myParm.Value = dRow[myDataColumn];
                                        }
                                        else if (myDataColumn.DataType.FullName.Equals("System.Decimal") && String.IsNullOrEmpty(Convert.ToString(dRow[myDataColumn])))
                                        {
                                            // An empty decimal becomes "0.0", overwriting the
                                            // destination value with zero.
                                            myParm.Value = "0.0";
                                        }
                                        else
                                        {
                                            // Remaining columns are written as strings, with
                                            // DBNull becoming an empty string.
                                            myParm.Value = Convert.ToString(dRow[myDataColumn]);
                                        }
                                        // The parameter order must match the "col=?" order in the
                                        // SET list.
                                        theUpdateCommand.Parameters.Add(myParm);
                                    }

                                    theUpdateCommand.CommandType = CommandType.Text;
                                    // Needed because the connection is in a pending transaction
                                    // that the caller owns.
                                    theUpdateCommand.Transaction = destTrans;
                                    // Affects every destination row matching the key values. That
                                    // is one row when the schema's key columns are unique.
                                    theUpdateCommand.ExecuteNonQuery();

                                    //Callback - Notify the calling client of the archive progress
                                    theProgress = (100 * processed / totalRecords);
                                    // processed also counts skipped rows, so the percentages can
                                    // jump. Example with 4 rows where only row 3 qualifies: one
                                    // callback with 100*3/4/2 = 37.
                                    var progressState = new ArchiveProgress()
                                    {
                                        SampNo = sampNo,
                                        TableName = "LABOBJCOMMENTS",
                                        Percentage = theProgress / 2
                                    };

                                    if (theCallback != null)
                                    {
                                        theCallback.NotifyProgress(progressState);
                                    }
                                }
                            }
                        }
                    }

                    // Analysis comments, selected by in-memory prefix match on "sampNo_|_".
                    DataRow[] drObjComments = ds.Tables["LABOBJCOMMENTS"].Select("OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE ('" + sampNo + "_|_%')");
                    processed = 0;
                    totalRecords = 0;
                    theProgress = 0;
                    // Resets the flow for the second group, whose progress occupies 50 to 100
                    // percent.
                    if (drObjComments.Length > 0)
                    {
                        totalRecords = drObjComments.Length;
                        foreach (DataRow dRow in drObjComments)
                        {
                            processed++;
                            // Like the sample group, the command gets a connection only if the row
                            // qualifies.
                            using (OleDbCommand theUpdateCommand = new OleDbCommand())
                            {
                                //Due to the COMMENTNUMB generation (by service), we need to include the list of columns in the searching expression.
                                //Check if the record exists. If so, proceed, else leave (do not do anything).
                                criteria.Length = 0;

                                // Builds the key match from the analysis row's own values, so each
                                // comment is matched individually.
                                foreach (string _col in tbPrimaryKeys.Columns)
                                {
                                    criteria.Append(" " + _col + "= '" + CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(dRow[_col], CultureInfo.InvariantCulture)) + "' AND");
                                }

                                // Removes the final "AND", so the clause ends right after the last
                                // quoted value.
                                criteria.Remove(criteria.Length - 3, 3);

                                //Set the update statement without the update where condition
                                //a SET clause should be present in order to run successfully the command after...
                                theUpdateCommand.CommandText = SQLTextBuilder.ToString() + " WHERE " + criteria.ToString();

                                //if MODDATE in the ASchem is not null 
                                if (!String.IsNullOrWhiteSpace(Convert.ToString(dRow["MODDATE"], CultureInfo.InvariantCulture)))
                                {
                                    // Extends only the existence-check text, because the UPDATE
                                    // text was already copied into CommandText.
                                    criteria.Append(" AND MODDATE < " + CommonFunctions.QueryDateTime(Convert.ToDateTime(dRow["MODDATE"], CultureInfo.InvariantCulture),
                                                                                           DatabaseType == ArchiveDatabaseType.SQL ? "SQLServer" : "Oracle"));
                                }

                                // Skips the row when the key is not present or the destination
                                // copy is as new as or newer than the source.
                                if (IsRecordExist(destConn, destTrans, criteria.ToString()))
                                {
                                    // The command runs only after the connection is assigned, so
                                    // skipped rows never touch the database.
                                    theUpdateCommand.Connection = destConn;

                                    //Fill every parameter in the update statement
                                    foreach (DataColumn myDataColumn in ds.Tables["LABOBJCOMMENTS"].Columns)
                                    {
                                        // One parameter per column in the same order as the SET
                                        // template.
                                        OleDbParameter myParm = new OleDbParameter("@" + myDataColumn.ColumnName, myDataColumn.DataType);
                                        if (myDataColumn.DataType.FullName.Equals("System.DateTime"))
                                        {
                                            myParm.Value = dRow[myDataColumn];
                                        }
                                        else if (myDataColumn.DataType.FullName.Equals("System.Decimal") && String.IsNullOrEmpty(Convert.ToString(dRow[myDataColumn])))
                                        {
                                            // Empty decimal text is written as zero, as in the
                                            // sample group.
                                            myParm.Value = "0.0";
                                        }
                                        else
                                        {
                                            myParm.Value = Convert.ToString(dRow[myDataColumn]);
                                        }
                                        theUpdateCommand.Parameters.Add(myParm);
                                    }

                                    theUpdateCommand.CommandType = CommandType.Text;
                                    theUpdateCommand.Transaction = destTrans;
                                    // Runs inside destTrans. A failure goes to the catch and is
                                    // wrapped with the template as "LASTSQL".
                                    theUpdateCommand.ExecuteNonQuery();

                                    //Callback - Notify the calling client of the archive progress
                                    theProgress = (100 * processed / totalRecords);
                                    // The second half of the range: 100*processed/total/2 + 50, so
                                    // the last processed row reports 100 if it qualifies.
                                    var progressState = new ArchiveProgress()
                                    {
                                        SampNo = sampNo,
                                        TableName = "LABOBJCOMMENTS",
                                        Percentage = theProgress / 2 + 50
                                    };

                                    // Progress is reported only for rows that were actually
                                    // updated.
                                    if (theCallback != null)
                                    {
                                        theCallback.NotifyProgress(progressState);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Records the SET template when no "LASTSQL" entry is already present on the
                // exception.
                if (!e.Data.Contains("LASTSQL") && e.Data["LASTSQL"] == null)
                {
                    e.Data.Add("LASTSQL", SQLTextBuilder.ToString());
                }

                // Wraps the failure as a service fault with reason "LWEXCEPTION".
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(e), new FaultReason(new FaultReasonText(
                                                       "LWEXCEPTION", CultureInfo.InvariantCulture
                                                )));
            }
        }
        #endregion

        #region Criteria
        /// <summary>
        /// Counts destination rows matching a raw SQL condition and returns true when the count is
        /// above zero. The condition text is pasted in as written, so callers must quote and escape
        /// any literal values. Blank criteria return false without running a query.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static bool IsRecordExist(OleDbConnection destConn, OleDbTransaction destTrans, string criteria)
        {
            // Stays false for blank criteria and for a null, DBNull or zero count.
            Boolean result = false;
            StringBuilder SQLTextBuilder = new StringBuilder();

            try
            {
                // A blank condition would produce a bare "WHERE", so it is skipped.
                if (!String.IsNullOrWhiteSpace(criteria))
                {
                    // Counting avoids fetching the rows themselves. Only existence matters.
                    SQLTextBuilder.Append("SELECT COUNT(*) FROM LABOBJCOMMENTS ");
                    SQLTextBuilder.Append(" WHERE " + criteria);
                    using (OleDbCommand theCommand = new OleDbCommand())
                    {
                        theCommand.CommandText = SQLTextBuilder.ToString();
                        theCommand.Connection = destConn;
                        theCommand.CommandType = CommandType.Text;
                        // Must match the caller's transaction so the check sees the caller's
                        // uncommitted deletes and inserts.
                        theCommand.Transaction = destTrans;

                        // COUNT(*) returns a single scalar.
                        object count = theCommand.ExecuteScalar();
                        // Convert.ToInt32 accepts whatever numeric type the provider returns for
                        // the count, such as a decimal for a NUMBER result.
                        if (count != null && count != DBNull.Value && Convert.ToInt32(count, CultureInfo.InvariantCulture) > 0)
                            result = true;
                    }
                }

            }
            catch (Exception e)
            {
                // Records the COUNT query when no "LASTSQL" entry is present.
                if (!e.Data.Contains("LASTSQL") && e.Data["LASTSQL"] == null)
                {
                    e.Data.Add("LASTSQL", SQLTextBuilder.ToString());
                }

                // Wraps the failure as a fault, so callers receive a FaultException even though
                // this is an internal helper.
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(e), new FaultReason(new FaultReasonText(
                                                       "LWEXCEPTION", CultureInfo.InvariantCulture
                                                )));
            }

            // Reached only when no exception was thrown.
            return result;
        }

        /// <summary>
        /// Reports whether the destination already holds any sample-level comment for sampNo.
        /// Analysis comments are not considered. A null sampNo is searched as OBJID = ''.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo)
        {
            StringBuilder criteria = new StringBuilder();

            // Quotes in sampNo are doubled because this condition is passed as raw SQL.
            criteria.Append(" OBJTYPE = 'SAMPLE' AND OBJID = '" + (sampNo ?? String.Empty).Replace("'", "''") + "'");

            // Shares the counting helper with the insert and update paths.
            return IsRecordExist(destConn, destTrans, criteria.ToString());
        }

        #endregion

        #region Delete

        /// <summary>
        /// Deletes all comments of a sample from the source inside sourceTrans: the sample-level
        /// rows first, then the analysis rows. A failure in either step is wrapped as a fault, and
        /// the caller's transaction decides whether the first delete is kept.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {

            //Execute the custom delete code
            try
            {
                //First delete the sample comments
                DeleteSampleRecords(sourceConn, sourceTrans, sampNo);

                //Finally delete the analysis comments
                DeleteAnalysisRecords(sourceConn, sourceTrans, sampNo);

            }
            catch (Exception e)
            {
                // The helpers already throw FaultException, so their faults arrive here wrapped
                // once more.
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(e), new FaultReason(new FaultReasonText(
                                                       "LWEXCEPTION", CultureInfo.InvariantCulture
                                                )));
            }

        }

        /// <summary>
        /// Deletes rows with OBJTYPE 'SAMPLE' whose OBJID equals sampNo, binding sampNo as a
        /// parameter rather than putting it into the SQL text.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void DeleteSampleRecords(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            StringBuilder SQLTextBuilder = new StringBuilder();

            try
            {
                // One positional marker, filled by the single unnamed parameter below.
                SQLTextBuilder.Append("DELETE FROM LABOBJCOMMENTS WHERE OBJTYPE = 'SAMPLE' AND OBJID = ? ");

                using (OleDbCommand theDeleteCommand = new OleDbCommand(SQLTextBuilder.ToString(), sourceConn))
                {
                    // An unnamed parameter is enough because OLE DB binds by position.
                    theDeleteCommand.Parameters.Add(new OleDbParameter
                    {
                        Value = sampNo
                    });

                    theDeleteCommand.CommandType = CommandType.Text;
                    // Joins the caller's source transaction, so the delete can be rolled back with
                    // the rest of the archive step.
                    theDeleteCommand.Transaction = sourceTrans;
                    theDeleteCommand.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // Records the DELETE text when no "LASTSQL" entry is present.
                if (!e.Data.Contains("LASTSQL") && e.Data["LASTSQL"] == null)
                {
                    e.Data.Add("LASTSQL", SQLTextBuilder.ToString());
                }

                // Wraps the failure as a service fault with reason "LWEXCEPTION".
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(e), new FaultReason(new FaultReasonText(
                                                       "LWEXCEPTION", CultureInfo.InvariantCulture
                                                )));
            }
        }

        /// <summary>
        /// Deletes the analysis comments of a sample by OBJID prefix. Null or empty sampNo deletes
        /// nothing, which keeps the pattern from becoming "_|_%".
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void DeleteAnalysisRecords(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            StringBuilder SQLTextBuilder = new StringBuilder();

            try
            {
                // Guards the prefix pattern, since an empty sample number would otherwise widen
                // it.
                if (!String.IsNullOrEmpty(sampNo))
                {
                    // Quotes are removed, not doubled, because the value is bound as a parameter.
                    // For example "'S1'" becomes "S1".
                    var SAMPNO = sampNo.Replace("'", "");
                    // "S1" becomes "S1_|_%". In SQL LIKE each '_' also matches any single
                    // character, and '%' matches the rest.
                    string objId = SAMPNO + "_|_%";
                    // LIKE takes the bound pattern, so the prefix string reaches the database as a
                    // parameter and not as SQL text.
                    SQLTextBuilder.Append("DELETE FROM LABOBJCOMMENTS WHERE OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE (?)");
            
                    using (OleDbCommand theDeleteCommand = new OleDbCommand(SQLTextBuilder.ToString(), sourceConn))
                    {
                        // The name is only a label. OLE DB binds this value to the single "?".
                        theDeleteCommand.Parameters.AddWithValue("@OBJID", objId);
                        theDeleteCommand.CommandType = CommandType.Text;
                        theDeleteCommand.Transaction = sourceTrans;
                        // Runs in sourceTrans, after the sample-level delete in DeleteCommand.
                        theDeleteCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                // Records the DELETE text when no "LASTSQL" entry is present.
                if (!e.Data.Contains("LASTSQL") && e.Data["LASTSQL"] == null)
                {
                    e.Data.Add("LASTSQL", SQLTextBuilder.ToString());
                }

                // Wraps the failure as a service fault.
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(e), new FaultReason(new FaultReasonText(
                                                       "LWEXCEPTION", CultureInfo.InvariantCulture
                                                )));
            }
        }

        /// <summary>
        /// Deletes destination rows matching a raw SQL condition built by InsertCommand. The
        /// condition is pasted as written, so the callers' quote doubling is what keeps the
        /// literals intact.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void DeleteSpecificRecord(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string criteria)
        {
            StringBuilder SQLTextBuilder = new StringBuilder();

            try
            {
                // Unlike the other deletes this one has no parameters. The key values are already
                // literals inside criteria.
                SQLTextBuilder.Append("DELETE FROM LABOBJCOMMENTS WHERE " + criteria);

                using (OleDbCommand theDeleteCommand = new OleDbCommand(SQLTextBuilder.ToString(), sourceConn))
                {
                    theDeleteCommand.CommandType = CommandType.Text;
                    // Shares the transaction with the insert that follows, so delete-then-insert
                    // is committed or rolled back together.
                    theDeleteCommand.Transaction = sourceTrans;
                    theDeleteCommand.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // Records the DELETE text with its criteria when no "LASTSQL" entry is present.
                if (!e.Data.Contains("LASTSQL") && e.Data["LASTSQL"] == null)
                {
                    e.Data.Add("LASTSQL", SQLTextBuilder.ToString());
                }

                // Wraps the failure as a service fault.
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(e), new FaultReason(new FaultReasonText(
                                                       "LWEXCEPTION", CultureInfo.InvariantCulture
                                                )));
            }
        }

        #endregion

        #region Select

        public void SelectCommand()
        {
            //We have defined a Select Method with different parameters
        }

        /// <summary>
        /// Loads the source comments for every sample listed in inClauseStrings into the instance
        /// table and returns that same table. Sample-level rows are merged before analysis rows.
        /// The table is not cleared here, so rows from earlier calls remain in it.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public DataTable GetDataTable(OleDbConnection conn, IList<string> inClauseStrings, string dbType)
        {
            try
            {
                // The first Merge into the empty table brings in the column schema from the query
                // result.
                GetSampleCommentsDataTable(conn, ref dtLabObjComments, inClauseStrings);
                // Adds the analysis comments to the same table, after the sample-level rows.
                GetSampAnalyisDataTable(conn, ref dtLabObjComments, inClauseStrings);

                // Returns the instance's own table, which Dispose later releases.
                return dtLabObjComments;
            }
            catch (Exception e)
            {
                // Wraps any failure, including the faults the loaders already throw, as a service
                // fault.
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(e), new FaultReason(new FaultReasonText(
                                                       "LWEXCEPTION", CultureInfo.InvariantCulture
                                                )));
            }
        }

        /// <summary>
        /// Runs one SELECT per entry of inClauseStrings. Each entry is a comma-separated list of
        /// sample numbers, possibly as quoted SQL literals. "'S1','S2'" gives "... OBJID IN (?,?)"
        /// bound to S1 and S2. Splitting happens at every comma, including any inside quotes.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void GetSampleCommentsDataTable(OleDbConnection conn, ref DataTable dtLabObjComments, IList<string> inClauseStrings)
        {
            StringBuilder SQLTextBuilder = new StringBuilder();

            try
            {
                foreach (string theString in inClauseStrings)
                {
                    // Resets the text for each batch, so the catch reports the batch that failed.
                    SQLTextBuilder.Length = 0;

                    // The number of items sets the number of "?" markers and parameters for this
                    // batch.
                    string[] samples = theString.Split(',');

                    SQLTextBuilder.Append("SELECT * FROM LABOBJCOMMENTS WHERE OBJTYPE = 'SAMPLE' AND OBJID IN (");
                    for (int i = 0; i < samples.Length; i++)
                    {
                        // Joins the markers with commas and no trailing separator, e.g. three
                        // items give "?,?,?".
                        SQLTextBuilder.Append(i == 0 ? "?" : ",?");
                    }
                    SQLTextBuilder.Append(")");

                    using (var theAdapter = new OleDbDataAdapter(SQLTextBuilder.ToString(), conn))
                    {
                        for (int i = 0; i < samples.Length; i++)
                        {
                            // Each item is unquoted before binding, so the database compares
                            // against the bare sample number. The names are labels only, because
                            // binding is positional.
                            theAdapter.SelectCommand.Parameters.AddWithValue("@OBJID" + i.ToString(CultureInfo.InvariantCulture), UnquoteSqlLiteral(samples[i]));
                        }

                        using (var outputDataSet = new DataSet())
                        {
                            outputDataSet.Locale = CultureInfo.InvariantCulture;

                            // Fills a throwaway DataSet, whose first table holds this batch's
                            // rows.
                            theAdapter.Fill(outputDataSet);

                            if (outputDataSet.Tables.Count > 0)
                            {
                                // Merge appends this batch to the instance table. Schema columns
                                // missing from the target are added.
                                dtLabObjComments.Merge(outputDataSet.Tables[0]);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Records the SELECT of the failing batch when no "LASTSQL" entry is present.
                if (!e.Data.Contains("LASTSQL") && e.Data["LASTSQL"] == null)
                {
                    e.Data.Add("LASTSQL", SQLTextBuilder.ToString());
                }

                // Wraps the failure as a service fault.
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(e), new FaultReason(new FaultReasonText(
                                                       "LWEXCEPTION", CultureInfo.InvariantCulture
                                                )));
            }
        }

        /// <summary>
        /// Runs one LIKE query per individual sample number, collecting the analysis comments whose
        /// OBJID starts with that number and "_|_". The same splitting rule as the sample loader
        /// applies to each entry of inClauseStrings.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void GetSampAnalyisDataTable(OleDbConnection conn, ref DataTable dtLabObjComments, IList<string> inClauseStrings)
        {
            StringBuilder SQLTextBuilder = new StringBuilder();

            try
            {
                foreach (string oString in inClauseStrings)
                {
                    // Each entry is split on commas so every sample gets its own prefix query.
                    string[] samples = oString.Split(',');

                    foreach (string theString in samples)
                    {
                        // Reset per sample because the query text is rebuilt on every pass.
                        SQLTextBuilder.Length = 0;
                        SQLTextBuilder.Append("SELECT * FROM LABOBJCOMMENTS WHERE OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE (?)");

                        using (var theAdapter = new OleDbDataAdapter(SQLTextBuilder.ToString(), conn))
                        {
                            // Quotes are stripped the same way as in DeleteAnalysisRecords, so
                            // "'S1'" becomes "S1_|_%" and reads the same rows that delete would
                            // remove.
                            theAdapter.SelectCommand.Parameters.AddWithValue("@OBJID", theString.Replace("'", "") + "_|_%");
                            using (var outputDataSet = new DataSet())
                            {
                                outputDataSet.Locale = CultureInfo.InvariantCulture;

                                // Fills a new DataSet per sample, so each query's rows are merged
                                // on their own.
                                theAdapter.Fill(outputDataSet);

                                if (outputDataSet.Tables.Count > 0)
                                {
                                    // Adds this sample's analysis rows to the instance table,
                                    // after the sample-level rows merged earlier.
                                    dtLabObjComments.Merge(outputDataSet.Tables[0]);
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Records the SELECT text when no "LASTSQL" entry is present. The text is the same
                // for every sample because the value is a parameter.
                if (!e.Data.Contains("LASTSQL") && e.Data["LASTSQL"] == null)
                {
                    e.Data.Add("LASTSQL", SQLTextBuilder.ToString());
                }

                // Wraps the failure as a service fault.
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(e), new FaultReason(new FaultReasonText(
                                                       "LWEXCEPTION", CultureInfo.InvariantCulture
                                                )));
            }
        }

        /// <summary>
        /// Turns one SQL string literal into its plain value. " 'O''B' " becomes O'B, while an
        /// unquoted "S1" is only trimmed.
        /// </summary>
        private static string UnquoteSqlLiteral(string literal)
        {
            string value = literal.Trim();
            // Needs at least two characters with quotes at both ends, so a lone "'" or a value
            // with one quote is returned as is.
            if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
            {
                // Drops the outer quotes and collapses each doubled quote into one.
                value = value.Substring(1, value.Length - 2).Replace("''", "'");
            }
            return value;
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Releases the owned table and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path releases the table.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // The null check makes a second Dispose a no-op.
                if (dtLabObjComments != null)
                {
                    dtLabObjComments.Dispose();
                    // Nulling the field means TheDataTable returns null after disposal, and a
                    // later GetDataTable call fails with a wrapped fault.
                    dtLabObjComments = null;
                }
            }

        }

        #endregion
    }
}
