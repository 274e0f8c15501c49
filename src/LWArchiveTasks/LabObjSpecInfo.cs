/*
 * Copies rows of the LABOBJSPECINFO table for a set of samples between databases over OLE DB.
 * GetDataTable reads sample-level rows (OBJTYPE 'SAMPLE') and per-analysis rows (OBJTYPE
 * 'SAMP_ANALYSIS', OBJID starting with the sample number plus "_|_") from a source into one shared
 * DataTable. InsertCommand and UpdateCommand write the rows of one sample from a DataSet to a
 * destination, and DeleteCommand removes that sample's rows from the source. Insert and update
 * each run two passes, samples then analyses, and report progress through the callback as 0–50 and
 * then 50–100 percent. UpdateCommand needs TheTableSchemaHolder set first, and DatabaseType picks
 * the date-literal dialect. Every public operation rethrows failures as a FaultException carrying
 * an LWFaultException, and most catch blocks first store the failing SQL under the "LASTSQL" key
 * of the exception data.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.Text;
using System.ServiceModel;
using System.Diagnostics.CodeAnalysis;

using LWFaultDataContract;
using LWBusinessLayer;
using LWDataArchive.DataContract;
using LWDataArchive.Interface;
using LWDbSchemaCompare;

namespace LWArchiveTasks
{
    /// <summary>
    /// This class defines common database operations for the LabObjSpecInfo table.
    /// </summary>
    public class LabObjSpecInfo : ITaskOperation, IDisposable
    {
        /// <summary>
        /// Private variables.
        /// </summary>
        DataTable dtLabObjSpecInfos;
        /// <summary>
        /// Chooses the date-literal dialect for the MODDATE check in UpdateCommand:
        /// ArchiveDatabaseType.SQL gives "SQLServer", any other value gives "Oracle".
        /// </summary>
        ArchiveDatabaseType databaseType;

        /// <summary>
        /// Expose the private members with appropriate properties. 
        /// </summary>
        public DataTable TheDataTable
        {
            // Returns the shared table that GetDataTable merges into, or null once Dispose has
            // run; setting it replaces the table that the next GetDataTable call fills.
            get { return dtLabObjSpecInfos; }
            set { dtLabObjSpecInfos = value; }
        }
        /// <summary>
        /// Database Type - Expects Enum object.
        /// </summary>
        public ArchiveDatabaseType DatabaseType
        {
            get { return databaseType; }
            set { databaseType = value; }
        }
        /// <summary>
        /// Property to expose table schema.
        /// </summary>
        public TableSchemaHolder TheTableSchemaHolder { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public LabObjSpecInfo()
        {
            // The table starts with no columns; its schema comes from the first Merge in
            // GetDataTable, which adds missing columns from the query results.
            this.dtLabObjSpecInfos = new DataTable("LABOBJSPECINFO");
            // The invariant locale keeps string comparison in Select and Merge independent of the
            // culture the service runs under.
            this.dtLabObjSpecInfos.Locale = System.Globalization.CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Doubles single quotes so that a value can be used inside a quoted SQL literal.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeQuotes(string value)
        {
            // Only quote characters change, so O'Hara becomes O''Hara; null passes through as
            // null, which string concatenation in the callers then treats as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the value of one entry of an IN clause list, without its enclosing quotes.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string UnquoteLiteral(string value)
        {
            // Trimming first lets an entry such as " 'S2'" from the list "'S1', 'S2'" be
            // recognized as quoted; a value without both enclosing quotes comes back trimmed but
            // otherwise unchanged, and value must not be null.
            string text = value.Trim();
            if (text.Length >= 2 && text[0] == '\'' && text[text.Length - 1] == '\'')
            {
                // Strips the outer quotes and turns doubled quotes back into single ones, so
                // "'O''Hara'" yields O'Hara and "''" yields an empty string; a lone "'" is too
                // short and stays as is.
                text = text.Substring(1, text.Length - 2).Replace("''", "'");
            }
            return text;
        }

        /// <summary>
        /// Insert stmt 
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="destConn"></param>
        /// <param name="destTrans"></param>
        /// <param name="sampNo"></param>
        /// <param name="theCallback"></param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, 
            string sampNo, ISampleArchiveCallBack theCallback)
        {
            // Builds one positional INSERT covering all columns of the DataSet's LABOBJSPECINFO
            // table, then for each matching row deletes any destination row with the same OBJTYPE,
            // OBJID, SIFLDNAME and FORMNO and inserts the source row, all within destTrans. A null
            // ds does nothing. sbSQL is declared outside the try so the catch block can attach the
            // statement text.
            StringBuilder sbSQL = new StringBuilder();
            StringBuilder sbCriteria = new StringBuilder();
            try
            {
                if (ds != null)
                {
                    sbSQL.Append("INSERT INTO LABOBJSPECINFO (");
                    // Column order here fixes the order of the ? markers and must match the order
                    // in which parameters are added below, because OLE DB binds ? markers by
                    // position, not by name.
                    foreach (DataColumn column in ds.Tables["LABOBJSPECINFO"].Columns)
                    {
                        sbSQL.Append(column.ColumnName + ",");
                    }
                    // Removes the comma after the last column name; the same trim follows the
                    // placeholder loop.
                    sbSQL.Remove(sbSQL.Length - 1, 1);
                    sbSQL.Append(") VALUES (");
                    foreach (DataColumn column in ds.Tables["LABOBJSPECINFO"].Columns)
                    {
                        sbSQL.Append("?,");
                    }
                    sbSQL.Remove(sbSQL.Length - 1, 1);
                    sbSQL.Append(")");

                    int rCount = 0, total = 0, p = 0;
                    // Selects sample-level rows whose OBJID equals sampNo exactly; EscapeQuotes
                    // keeps a quote in the sample number from ending the filter literal early.
                    DataRow[] rows = ds.Tables["LABOBJSPECINFO"].Select("OBJTYPE = 'SAMPLE' AND OBJID = '" + EscapeQuotes(sampNo) + "'");
                    // With no matching rows this pass reports no progress at all and control moves
                    // straight to the analysis pass.
                    if (rows.Length > 0)
                    {
                        total = rows.Length;
                        foreach (DataRow row in rows)
                        {
                            ++rCount;
                            // A new command per row starts with an empty parameter list, while the
                            // statement text in sbSQL is shared by all rows.
                            using (OleDbCommand command = new OleDbCommand(sbSQL.ToString(), destConn))
                            {
                                // Resetting is needed because sbCriteria is reused for every row
                                // and would otherwise keep the previous row's conditions.
                                sbCriteria.Length = 0;
                                sbCriteria.Append(" OBJTYPE = 'SAMPLE' AND OBJID = '" + EscapeQuotes(sampNo) + "' AND SIFLDNAME = '" +
                                        EscapeQuotes(Convert.ToString(row["SIFLDNAME"], System.Globalization.CultureInfo.InvariantCulture)) + 
                                        "' AND FORMNO = '" + EscapeQuotes(Convert.ToString(row["FORMNO"], System.Globalization.CultureInfo.InvariantCulture)) + "'");

                                // Deleting before inserting leaves exactly one destination copy of
                                // the row whether or not it was already there; both statements run
                                // on destTrans, so they commit or roll back together with the
                                // insert.
                                if (IsRecordExist(destConn, destTrans, sbCriteria.ToString()))
                                {
                                    DeleteSpecificRecord(destConn, destTrans, sbCriteria.ToString());
                                }

                                foreach (DataColumn column in ds.Tables["LABOBJSPECINFO"].Columns)
                                {
                                    // The "@" name is only a label; the value is bound to the ?
                                    // marker at the same position.
                                    OleDbParameter objectParameter = new OleDbParameter("@" + column.ColumnName, column.DataType);
                                    // DateTime values are passed as stored, DBNull included, while
                                    // every other column type is sent as text.
                                    if (column.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        objectParameter.Value = row[column];
                                    }
                                    else if (column.DataType.FullName.Equals("System.Decimal") && 
                                        string.IsNullOrEmpty(CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(row[column]))))
                                    {
                                        // Reached for a decimal column when its converted text,
                                        // passed through CommonFunctions.FixSingleQuotes4SQL, is
                                        // null or empty; the literal "0.0" is sent instead of an
                                        // empty string.
                                        objectParameter.Value = "0.0";
                                    }
                                    else
                                    {
                                        // Convert.ToString turns DBNull into an empty string, so a
                                        // null non-date, non-decimal column arrives as empty text
                                        // rather than database NULL.
                                        objectParameter.Value = Convert.ToString(row[column]);
                                    }
                                    command.Parameters.Add(objectParameter);
                                }
                                command.CommandType = CommandType.Text;
                                // The command must join destTrans explicitly, because OLE DB
                                // rejects executing a command without the transaction on a
                                // connection that has one pending.
                                command.Transaction = destTrans;
                                command.ExecuteNonQuery();

                                // Integer percent of rows done in this pass, halved so samples
                                // fill 0–50: with 3 rows, row 1 gives 33 and reports 16, row 3
                                // gives 100 and reports 50.
                                p = (100 * rCount) / total;
                                ArchiveProgress progress = new ArchiveProgress()
                                { SampNo = sampNo, TableName = "LABOBJSPECINFO", Percentage = p/2 };
                                {
                                    // The callback is optional; when it is null the progress
                                    // object is built and then dropped.
                                    if (theCallback != null)
                                        theCallback.NotifyProgress(progress);
                                }
                            }
                        }
                    }

                    // In this DataTable filter the underscores and pipe are literal, so the OBJID
                    // must start with sampNo followed by "_|_".
                    rows = ds.Tables["LABOBJSPECINFO"].Select("OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE ('" + EscapeQuotes(sampNo) + "_|_%')");
                    // Counters restart so the analysis pass measures its own rows and reports in
                    // the 50–100 range.
                    rCount = 0; total = 0; p = 0;
                    if (rows.Length > 0)
                    {
                        total = rows.Length;
                        foreach (DataRow row in rows)
                        {
                            ++rCount;
                            using (OleDbCommand command = new OleDbCommand(sbSQL.ToString(), destConn))
                            {
                                sbCriteria.Length = 0;
                                // The criteria matches this row's own OBJID plus SIFLDNAME and
                                // FORMNO. The existence check and delete therefore cover only
                                // the destination copy of this analysis row.
                                sbCriteria.Append(" OBJTYPE = 'SAMP_ANALYSIS' AND OBJID = '" + EscapeQuotes(Convert.ToString(row["OBJID"], System.Globalization.CultureInfo.InvariantCulture)) + "' AND SIFLDNAME = '" +
                                    EscapeQuotes(Convert.ToString(row["SIFLDNAME"], System.Globalization.CultureInfo.InvariantCulture)) +
                                    "' AND FORMNO = '" + EscapeQuotes(Convert.ToString(row["FORMNO"], System.Globalization.CultureInfo.InvariantCulture)) + "'");

                                if (IsRecordExist(destConn, destTrans, sbCriteria.ToString()))
                                {
                                    DeleteSpecificRecord(destConn, destTrans, sbCriteria.ToString());
                                }

                                foreach (DataColumn column in ds.Tables["LABOBJSPECINFO"].Columns)
                                {
                                    OleDbParameter objectParameter = new OleDbParameter("@" + column.ColumnName, column.DataType);
                                    if (column.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        objectParameter.Value = row[column];
                                    }
                                    else if (column.DataType.FullName.Equals("System.Decimal") && 
                                        string.IsNullOrEmpty(CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(row[column]))))
                                    {
                                        objectParameter.Value = "0.0";
                                    }
                                    else
                                    {
                                        objectParameter.Value = Convert.ToString(row[column]);
                                    }
                                    command.Parameters.Add(objectParameter);
                                }
                                command.CommandType = CommandType.Text;
                                command.Transaction = destTrans;
                                command.ExecuteNonQuery();

                                // Analysis progress is shifted up by 50: with 4 rows, row 1 gives
                                // 25 and reports 62, row 4 gives 100 and reports 100.
                                p = (100 * rCount) / total;
                                ArchiveProgress progress = new ArchiveProgress()
                                { SampNo = sampNo, TableName = "LABOBJSPECINFO", Percentage = (p/2) + 50 };
                                {
                                    if (theCallback != null)
                                        theCallback.NotifyProgress(progress);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The SQL text is added only when the key is absent, so a value already set is
                // kept; here sbSQL holds the INSERT statement even when the failure came from the
                // existence check or the delete.
                if (!exception.Data.Contains("LASTSQL") && (exception.Data["LASTSQL"] == null))
                {
                    exception.Data.Add("LASTSQL", sbSQL.ToString());
                }
                FaultReason reason = new FaultReason(new FaultReasonText("LWEXCEPTION", 
                    System.Globalization.CultureInfo.InvariantCulture));
                // The original exception is converted by LWFaultException.GetLWFaultException and
                // sent with the fixed reason text "LWEXCEPTION", so service callers receive a
                // typed fault instead of the raw exception.
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exception), reason);
            }
        }

        /// <summary>
        /// Update stmt
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="destConn"></param>
        /// <param name="destTrans"></param>
        /// <param name="sampNo"></param>
        /// <param name="theCallback"></param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, 
            ISampleArchiveCallBack theCallback)
        {
            // Builds one positional UPDATE that sets every column, then for each matching row runs
            // it only when the destination already holds that row with an older MODDATE; rows
            // missing from the destination are not inserted here. A null ds does nothing.
            StringBuilder sbSQL = new StringBuilder();
            StringBuilder sbCriteria = new StringBuilder();
            try
            {
                if (ds != null)
                {
                    // The key columns come from TheTableSchemaHolder, which must be set before
                    // this call; they form the WHERE clause for sample-level rows only.
                    TablePrimaryColumns table_PKColumns = this.TheTableSchemaHolder["LABOBJSPECINFO"];

                    sbSQL.Append("UPDATE LABOBJSPECINFO SET ");
                    foreach (DataColumn column in ds.Tables["LABOBJSPECINFO"].Columns)
                    {
                        // Every column, key columns included, gets a ? marker; the parameters
                        // added later follow the same column order.
                        sbSQL.Append(column.ColumnName + "=?,");
                    }
                    sbSQL.Remove(sbSQL.Length - 1, 1);

                    int rCount = 0, total = 0, p = 0;
                    DataRow[] rows = ds.Tables["LABOBJSPECINFO"].Select("OBJTYPE = 'SAMPLE' AND OBJID = '" + EscapeQuotes(sampNo) + "'");
                    if (rows.Length > 0)
                    {
                        total = rows.Length;
                        foreach (DataRow row in rows)
                        {
                            ++rCount;
                            using (OleDbCommand command = new OleDbCommand())
                            {
                                sbCriteria.Length = 0;
                                // Each key value is written as a quoted literal followed by "
                                // AND": key columns A and B with values x and y give " A= 'x' AND
                                // B= 'y' AND".
                                foreach (string primaryColumn in table_PKColumns.Columns)
                                {
                                    sbCriteria.Append(" " + primaryColumn + "= '" +
                                        CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(row[primaryColumn], System.Globalization.CultureInfo.InvariantCulture)) + 
                                        "' AND");
                                }
                                // Cuts the trailing "AND"; at least one key column is needed,
                                // since with none Remove would throw on the empty builder.
                                sbCriteria.Remove(sbCriteria.Length - 3, 3);
                                // The command text is captured here, before the MODDATE condition
                                // is added, so the UPDATE matches on key only and the date
                                // condition applies to the existence check alone.
                                command.CommandText = sbSQL.ToString() + " WHERE " + sbCriteria.ToString();
                                
                                // An empty MODDATE, which is what DBNull converts to, adds no date
                                // condition, so a matching destination row is then always updated.
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(row["MODDATE"], System.Globalization.CultureInfo.InvariantCulture)))
                                {
                                    // With MODDATE < source value, only destination rows older
                                    // than the incoming row count as existing; an equal or newer
                                    // destination row is left untouched.
                                    sbCriteria.Append(" AND MODDATE < " +
                                    CommonFunctions.QueryDateTime(Convert.ToDateTime(row["MODDATE"], 
                                        System.Globalization.CultureInfo.InvariantCulture),
                                    this.DatabaseType == ArchiveDatabaseType.SQL ? "SQLServer" : "Oracle"));
                                }

                                // When the check fails the row is skipped without error and no
                                // progress is reported for it, so the reported percentage can stop
                                // short of 50 or 100.
                                if (IsRecordExist(destConn, destTrans, sbCriteria.ToString()))
                                {
                                    command.Connection = destConn;

                                    foreach (DataColumn column in ds.Tables["LABOBJSPECINFO"].Columns)
                                    {
                                        OleDbParameter objectParameter = new OleDbParameter("@" + column.ColumnName, column.DataType);
                                        if (column.DataType.FullName.Equals("System.DateTime"))
                                        {
                                            objectParameter.Value = row[column];
                                        }
                                        else if (column.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(Convert.ToString(row[column])))
                                        {
                                            // Here the decimal check uses the raw converted text;
                                            // DBNull converts to an empty string and is sent as
                                            // "0.0".
                                            objectParameter.Value = "0.0";
                                        }
                                        else
                                        {
                                            objectParameter.Value = Convert.ToString(row[column]);
                                        }
                                        command.Parameters.Add(objectParameter);
                                    }
                                    command.CommandType = CommandType.Text;
                                    command.Transaction = destTrans;
                                    command.ExecuteNonQuery();

                                    // Same progress arithmetic as in InsertCommand, counted over
                                    // all selected rows including skipped ones.
                                    p = (100 * rCount) / total;
                                    ArchiveProgress progress = new ArchiveProgress()
                                    { SampNo = sampNo, TableName = "LABOBJSPECINFO", Percentage = p / 2 };
                                    {
                                        if (theCallback != null)
                                            theCallback.NotifyProgress(progress);
                                    }
                                }
                            }
                        }
                    }

                    // Same prefix filter as in InsertCommand: in this DataTable filter the OBJID
                    // must start with sampNo followed by the literal "_|_".
                    rows = ds.Tables["LABOBJSPECINFO"].Select("OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE ('" + EscapeQuotes(sampNo) + "_|_%')");
                    rCount = 0; total = 0; p = 0;
                    if (rows.Length > 0)
                    {
                        total = rows.Length;
                        foreach (DataRow row in rows)
                        {
                            ++rCount;
                            using (OleDbCommand command = new OleDbCommand())
                            {
                                
                                sbCriteria.Length = 0;
                                // Analysis rows are matched on OBJTYPE, OBJID, SIFLDNAME and
                                // FORMNO rather than on the schema key columns, with quotes
                                // doubled by EscapeQuotes.
                                sbCriteria.Append(" OBJTYPE = 'SAMP_ANALYSIS' AND OBJID = '" + EscapeQuotes(Convert.ToString(row["OBJID"], System.Globalization.CultureInfo.InvariantCulture)) + "' AND SIFLDNAME = '" +
                                    EscapeQuotes(Convert.ToString(row["SIFLDNAME"], System.Globalization.CultureInfo.InvariantCulture)) +
                                    "' AND FORMNO = '" + EscapeQuotes(Convert.ToString(row["FORMNO"], System.Globalization.CultureInfo.InvariantCulture)) + "'");
                                // As in the sample pass, the UPDATE keeps only this identity
                                // criteria; the MODDATE condition appended below limits the
                                // existence check.
                                command.CommandText = sbSQL.ToString() + " WHERE " + sbCriteria.ToString();
                                
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(row["MODDATE"], System.Globalization.CultureInfo.InvariantCulture)))
                                {
                                    sbCriteria.Append(" AND MODDATE < " +
                                    CommonFunctions.QueryDateTime(Convert.ToDateTime(row["MODDATE"], 
                                        System.Globalization.CultureInfo.InvariantCulture),
                                    this.DatabaseType == ArchiveDatabaseType.SQL ? "SQLServer" : "Oracle"));
                                }

                                if (IsRecordExist(destConn, destTrans, sbCriteria.ToString()))
                                {
                                    command.Connection = destConn;

                                    foreach (DataColumn column in ds.Tables["LABOBJSPECINFO"].Columns)
                                    {
                                        OleDbParameter objectParameter = new OleDbParameter("@" + column.ColumnName, column.DataType);
                                        if (column.DataType.FullName.Equals("System.DateTime"))
                                        {
                                            objectParameter.Value = row[column];
                                        }
                                        else if (column.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(Convert.ToString(row[column])))
                                        {
                                            objectParameter.Value = "0.0";
                                        }
                                        else
                                        {
                                            objectParameter.Value = Convert.ToString(row[column]);
                                        }
                                        command.Parameters.Add(objectParameter);
                                    }
                                    command.CommandType = CommandType.Text;
                                    command.Transaction = destTrans;
                                    command.ExecuteNonQuery();

                                    p = (100 * rCount) / total;
                                    ArchiveProgress progress = new ArchiveProgress()
                                    { SampNo = sampNo, TableName = "LABOBJSPECINFO", Percentage = (p / 2) + 50 };
                                    {
                                        if (theCallback != null)
                                            theCallback.NotifyProgress(progress);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                if (!exception.Data.Contains("LASTSQL") && (exception.Data["LASTSQL"] == null))
                {
                    // sbSQL holds only the SET part of the UPDATE, since the WHERE text was built
                    // per row in sbCriteria.
                    exception.Data.Add("LASTSQL", sbSQL.ToString());
                }
                FaultReason reason = new FaultReason(new FaultReasonText("LWEXCEPTION", 
                    System.Globalization.CultureInfo.InvariantCulture));
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exception), reason);
            }
        }

        /// <summary>
        /// Delete stmt
        /// </summary>
        /// <param name="sourceConn"></param>
        /// <param name="sourceTrans"></param>
        /// <param name="sampNo"></param>
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        public void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            // Removes the sample's rows from the source, sample-level rows first and then analysis
            // rows, both on sourceTrans so the caller's commit or rollback covers both; this catch
            // adds no LASTSQL entry of its own.
            try
            {
                DeleteSampleRecords(sourceConn, sourceTrans, sampNo);
                DeleteAnalysisRecords(sourceConn, sourceTrans, sampNo);
            }
            catch (Exception exception)
            {
                FaultReason reason = new FaultReason(new FaultReasonText("LWEXCEPTION", 
                    System.Globalization.CultureInfo.InvariantCulture));
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exception), reason);
            }
        }

        /// <summary>
        /// Deletes the sample-level rows for sampNo using a bound parameter, so the value needs no
        /// quote handling; unlike DeleteAnalysisRecords it has no guard for an empty sample number.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void DeleteSampleRecords(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            //Create this sql for deleting from the source server.
            StringBuilder strBuilder = new StringBuilder();
            try
            {
                strBuilder.Append("DELETE FROM LABOBJSPECINFO WHERE OBJTYPE = 'SAMPLE' AND OBJID = ? ");
                
                using (OleDbCommand oCommand = new OleDbCommand(strBuilder.ToString(), sourceConn))
                {
                    // The single unnamed parameter fills the one ? marker in the statement.
                    oCommand.Parameters.Add(new OleDbParameter() {Value = sampNo});
                    oCommand.CommandType = CommandType.Text;
                    oCommand.Transaction = sourceTrans;
                    oCommand.ExecuteNonQuery();
                }
            }
            catch (Exception exception)
            {
                //If exception occurs then log the SQL along with it for debugging.
                if (!exception.Data.Contains("LASTSQL") && (exception.Data["LASTSQL"] == null))
                {
                    exception.Data.Add("LASTSQL", strBuilder.ToString());
                }
                FaultReason reason = new FaultReason(new FaultReasonText("LWEXCEPTION", 
                    System.Globalization.CultureInfo.InvariantCulture));
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exception), reason);
            }
        }

        /// <summary>
        /// Deletes the SAMP_ANALYSIS rows whose OBJID matches the pattern sampNo + "_|_%" under the
        /// database's LIKE rules; the pattern is written into the SQL text, not bound.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void DeleteAnalysisRecords(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            //Create this sql for deleting from the source server.
            StringBuilder strBuilder = new StringBuilder();
            try
            {
                // A null or empty sample number skips the delete entirely and nothing is sent to
                // the database.
                if (!string.IsNullOrEmpty(sampNo))
                {
                    // Single quotes are removed rather than doubled, so O'Hara gives the pattern
                    // OHara_|_% and cannot end the literal.
                    string sampNoLike = sampNo.Replace("'", "") + "_|_%";

                    strBuilder.Append("DELETE FROM LABOBJSPECINFO WHERE OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE ('" + sampNoLike + "')");
                    using (OleDbCommand oCommand = new OleDbCommand(strBuilder.ToString(), sourceConn))
                    {
                        oCommand.CommandType = CommandType.Text;
                        oCommand.Transaction = sourceTrans;
                        oCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exception)
            {
                //If exception occurs then log the SQL along with it for debugging.
                if (!exception.Data.Contains("LASTSQL") && (exception.Data["LASTSQL"] == null))
                {
                    exception.Data.Add("LASTSQL", strBuilder.ToString());
                }
                FaultReason reason = new FaultReason(new FaultReasonText("LWEXCEPTION", 
                    System.Globalization.CultureInfo.InvariantCulture));
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exception), reason);
            }
        }

        /// <summary>
        /// Runs DELETE with a caller-built WHERE text appended as is; InsertCommand passes its
        /// destination connection and transaction here despite the parameter names, with the
        /// criteria values already quote-escaped.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void DeleteSpecificRecord(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string criteria)
        {
            //Create this sql for deleting from the source server.
            StringBuilder strBuilder = new StringBuilder();
            try
            {
                // The criteria must not be empty, otherwise the statement ends in "WHERE " and the
                // database rejects it.
                strBuilder.Append("DELETE FROM LABOBJSPECINFO WHERE " + criteria);
                using (OleDbCommand oCommand = new OleDbCommand(strBuilder.ToString(), sourceConn))
                {
                    oCommand.CommandType = CommandType.Text;
                    oCommand.Transaction = sourceTrans;
                    oCommand.ExecuteNonQuery();
                }
            }
            catch (Exception exception)
            {
                //If exception occurs then log the SQL along with it for debugging.
                if (!exception.Data.Contains("LASTSQL") && (exception.Data["LASTSQL"] == null))
                {
                    exception.Data.Add("LASTSQL", strBuilder.ToString());
                }
                FaultReason reason = new FaultReason(new FaultReasonText("LWEXCEPTION", 
                    System.Globalization.CultureInfo.InvariantCulture));
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exception), reason);
            }
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        public void SelectCommand()
        {
        }

        /// <summary>
        /// Select statement
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="inClauseStrings"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public DataTable GetDataTable(OleDbConnection conn, IList<string> inClauseStrings, string dbType)
        {
            // Fills the shared table in two steps, sample-level rows then analysis rows, and
            // returns that same instance; rows merge into what the table already holds, so results
            // of earlier calls remain.
            try
            {
                // Passing the field by ref lets the static helpers merge into this instance's
                // table.
                GetSampleSpecsDataTable(conn, ref dtLabObjSpecInfos, inClauseStrings);
                GetSampAnalyisDataTable(conn, ref dtLabObjSpecInfos, inClauseStrings);
                return dtLabObjSpecInfos;
            }
            catch (Exception exception)
            {
                FaultReason reason = new FaultReason(new FaultReasonText("LWEXCEPTION", 
                    System.Globalization.CultureInfo.InvariantCulture));
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exception), reason);
            }
        }

        /// <summary>
        /// For each entry of inClauseStrings, a comma-separated list of possibly quoted sample
        /// numbers, runs one parameterized IN query and merges its result into the shared table.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void GetSampleSpecsDataTable(OleDbConnection conn, ref DataTable dtLabObjSpecInfo, IList<string> inClauseStrings)
        {
            StringBuilder strBuilder = new StringBuilder();
            try
            {
                foreach (string inClause in inClauseStrings)
                {
                    strBuilder.Length = 0;
                    strBuilder.Append("SELECT * FROM LABOBJSPECINFO WHERE OBJTYPE = 'SAMPLE' AND OBJID IN (");
                    // Each comma-separated piece becomes one ? marker and one bound parameter:
                    // "'S1','S2'" yields "IN (?,?)" with values S1 and S2, and an empty entry
                    // yields a single empty-string parameter.
                    string[] values = inClause.Split(',');
                    for (int i = 0; i < values.Length; i++)
                    {
                        strBuilder.Append(i == 0 ? "?" : ",?");
                    }
                    strBuilder.Append(")");

                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(strBuilder.ToString(), conn))
                    {
                        foreach (string value in values)
                        {
                            // Quotes are removed because the value is bound as a parameter, where
                            // enclosing quotes would become part of the compared text.
                            adapter.SelectCommand.Parameters.Add(new OleDbParameter() { Value = UnquoteLiteral(value) });
                        }
                        using (DataSet ds = new DataSet())
                        {
                            ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
                            adapter.Fill(ds);
                            // Merge adds any columns the shared table lacks, so the first result
                            // fixes its schema and later results add their rows to it.
                            if (ds.Tables.Count > 0)
                            {
                                dtLabObjSpecInfo.Merge(ds.Tables[0]);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                //If exception occurs then log the SQL along with it for debugging.
                if (!exception.Data.Contains("LASTSQL") && (exception.Data["LASTSQL"] == null))
                {
                    exception.Data.Add("LASTSQL", strBuilder.ToString());
                }
                FaultReason reason = new FaultReason(new FaultReasonText("LWEXCEPTION", 
                    System.Globalization.CultureInfo.InvariantCulture));
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exception), reason);
            }
        }

        /// <summary>
        /// Runs one LIKE query per sample number, writing sampNo + "_|_%" into the SQL with all
        /// single quotes stripped, and merges each result into the shared table.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void GetSampAnalyisDataTable(OleDbConnection conn, ref DataTable dtLabObjSpecInfo, IList<string> inClauseStrings)
        {
            StringBuilder strBuilder = new StringBuilder();
            try
            {
                foreach (string inClause in inClauseStrings)
                {
                    // Each sample number in every list costs its own database round trip.
                    foreach (string samp in inClause.Split(','))
                    {
                        strBuilder.Length = 0;
                        strBuilder.Append("SELECT * FROM LABOBJSPECINFO WHERE OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE ('" + samp.Replace("'", "") + "_|_%')");

                        using (OleDbDataAdapter adapter = new OleDbDataAdapter(strBuilder.ToString(), conn))
                        {
                            using (DataSet ds = new DataSet())
                            {
                                ds.Locale = System.Globalization.CultureInfo.InvariantCulture;
                                adapter.Fill(ds);
                                if (ds.Tables.Count > 0)
                                {
                                    dtLabObjSpecInfo.Merge(ds.Tables[0]);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                //If exception occurs then log the SQL along with it for debugging.
                if (!exception.Data.Contains("LASTSQL") && (exception.Data["LASTSQL"] == null))
                {
                    exception.Data.Add("LASTSQL", strBuilder.ToString());
                }
                FaultReason reason = new FaultReason(new FaultReasonText("LWEXCEPTION", 
                    System.Globalization.CultureInfo.InvariantCulture));
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exception), reason);
            }
        }

        /// <summary>
        /// Check the existence of record in the table.
        /// </summary>
        /// <param name="destConn"></param>
        /// <param name="destTrans"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static bool IsRecordExist(OleDbConnection destConn, OleDbTransaction destTrans, string criteria)
        {
            // Returns whether COUNT(*) over a caller-built WHERE text is above zero; blank
            // criteria return false without querying.
            bool isRecExist = false;
            StringBuilder strBuilder = new StringBuilder();
            try
            {
                if (!string.IsNullOrWhiteSpace(criteria))
                {
                    strBuilder.Append("SELECT COUNT(*) FROM LABOBJSPECINFO ");
                    strBuilder.Append(" WHERE " + criteria);

                    using (OleDbCommand oCommand = new OleDbCommand())
                    {
                        oCommand.CommandText = strBuilder.ToString();
                        oCommand.Connection = destConn;
                        oCommand.CommandType = CommandType.Text;
                        oCommand.Transaction = destTrans;
                        // The scalar count is read inside destTrans, so rows deleted or inserted
                        // earlier in the same transaction are seen; null or DBNull counts as not
                        // existing.
                        object recordCount = oCommand.ExecuteScalar();
                        if (recordCount != null && recordCount != DBNull.Value && Convert.ToInt32(recordCount, System.Globalization.CultureInfo.InvariantCulture) > 0)
                        {
                            isRecExist = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                //If exception occurs then log the SQL along with it for debugging.
                if (!exception.Data.Contains("LASTSQL") && (exception.Data["LASTSQL"] == null))
                {
                    exception.Data.Add("LASTSQL", strBuilder.ToString());
                }
                FaultReason reason = new FaultReason(new FaultReasonText("LWEXCEPTION", 
                    System.Globalization.CultureInfo.InvariantCulture));
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exception), reason);
            }
            return isRecExist;
        }

        /// <summary>
        /// Checks only for sample-level rows in the destination with OBJID equal to sampNo;
        /// analysis rows are not considered.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(" OBJTYPE = 'SAMPLE' AND OBJID = '" + EscapeQuotes(sampNo) + "'");
            return IsRecordExist(destConn, destTrans, strBuilder.ToString());
        }

        #region For IDisposable interface
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Releases the shared table; afterwards TheDataTable returns null and GetDataTable can
            // no longer merge into it.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the managed DataTable is held, so nothing is released when disposing is false;
            // repeated calls do nothing more because the field is set to null.
            if (disposing)
            {
                if (this.dtLabObjSpecInfos != null)
                {
                    this.dtLabObjSpecInfos.Dispose();
                    this.dtLabObjSpecInfos = null;
                }
            }
        }
        #endregion
    }
}
