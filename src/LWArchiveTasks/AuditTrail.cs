/*
 * Copies a sample's audit-trail rows from a source database into an archive database and removes
 * them from the source, all through OLE DB. GetDataTable reads the AUDITTRAIL rows for batches of
 * object ids into one shared DataTable. Callers pass those rows back inside a DataSet to
 * InsertCommand or UpdateCommand, which write the rows whose OBJECTID equals one sample number
 * through the destination connection and transaction and report per-row progress to an optional
 * callback. DeleteCommand removes that sample's rows inside the source transaction. UpdateCommand
 * needs TheTableSchemaHolder set first, and database failures are rethrown as a FaultException
 * carrying the SQL text being built.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.ServiceModel;
using System.Text;
using System;
using System.Diagnostics.CodeAnalysis;
using LWBusinessLayer;
using LWDataArchive.DataContract;
using LWDataArchive.Interface;
using LWDbSchemaCompare;
using LWFaultDataContract;
namespace LWArchiveTasks
{
    /// <summary>
    /// Implements ITaskOperation for the AUDITTRAIL table; disposing releases the shared DataTable.
    /// </summary>
    public class AuditTrail : ITaskOperation, IDisposable
    {
        #region Variable

        /// <summary>
        /// Accumulates rows across GetDataTable calls; the same instance is exposed by TheDataTable
        /// and disposed by Dispose.
        /// </summary>
        private DataTable dtAuditTrail;

        /// <summary>
        /// Chooses the date literal dialect in UpdateCommand's CHANGEDATETIME check: SQL gives SQL
        /// Server syntax, and any other value gives Oracle syntax.
        /// </summary>
        private ArchiveDatabaseType databaseType;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor between the task and business layer.
        /// </summary>
        public AuditTrail()
        {
            dtAuditTrail = new DataTable("AUDITTRAIL");
            // The invariant locale keeps string comparison and sorting in this table independent
            // of the machine culture.
            dtAuditTrail.Locale = CultureInfo.InvariantCulture;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The DataTable object for the current instance of the business object
        /// </summary>
        public DataTable TheDataTable
        {
            get { return dtAuditTrail; }
            // Replacing the table drops the reference to the previous one without disposing it;
            // Dispose acts on whichever table is set when it runs.
            set { dtAuditTrail = value; }
        }

        public ArchiveDatabaseType DatabaseType
        {
            get { return databaseType; }
            set { databaseType = value; }
        }

        /// <summary>
        /// Supplies the primary-key columns per table; UpdateCommand reads the AUDITTRAIL entry and
        /// needs this set beforehand.
        /// </summary>
        public TableSchemaHolder TheTableSchemaHolder { get; set; }

        #endregion

        #region ADO.NET Operations

        /// <summary>
        /// Creates an ADO.NET command object and populate its 
        /// properties for the Insert operation. 
        /// Sets ADO.NET command object's connection property
        /// to the destination ARCHIVE database.
        /// Creates parameters and their values for the ADO.NET 
        /// command object.
        /// Executes the command.
        /// </summary>
        /// <param name="ds">DataSet to fetch the records from.</param>
        /// <param name="destConn">Object of OleDbConnection.</param>
        /// <param name="destTrans">Object of OleDbTransaction.</param>
        /// <exception cref="FaultException{LWFaultException}">
        /// Thrown when an exception occurs in a task class.
        /// </exception>
        [SuppressMessage("Microsoft.Security", 
                         "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", 
                         "CA2200:RethrowToPreserveStackDetails")]
        public void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, String sampNo, ISampleArchiveCallBack theCallback)
        {
            // Declared outside the try so the catch can attach the partly or fully built SQL to
            // the exception.
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // A null DataSet makes the method do nothing; a DataSet without an AUDITTRAIL
                // table fails in the loop below and surfaces as a FaultException.
                if (ds != null)
                {
                    strSQL.Append("INSERT INTO AUDITTRAIL (");
                    
                    foreach (DataColumn dc in ds.Tables["AUDITTRAIL"].Columns)
                    {
                        // KEYCOUNTER is left out of the column list, the placeholders and the
                        // parameters alike, so the three stay aligned; the comparison ignores
                        // case.
                        if (!dc.ColumnName.ToUpperInvariant().Equals("KEYCOUNTER"))
                        {
                            // Long-text columns read from Oracle carry their DBMS_LOB.substr
                            // expression as their name and are mapped back to OLDLONGTEXT or
                            // NEWLONGTEXT here.
                            strSQL.Append(ArchiveColumnName(dc) + ",");
                        }
                    }

                    // Drops the trailing comma left by the loop, e.g. "A,B," becomes "A,B".
                    strSQL.Remove(strSQL.Length - 1, 1);
                    strSQL.Append(") VALUES (");

                    foreach (DataColumn dc in ds.Tables["AUDITTRAIL"].Columns)
                    {
                        if (!dc.ColumnName.ToUpperInvariant().Equals("KEYCOUNTER"))
                        {
                            // OLE DB binds ? markers by position, so one marker per listed column
                            // is emitted in the same column order.
                            strSQL.Append("?,");
                        }
                    }
                    strSQL.Remove(strSQL.Length - 1, 1);
                    strSQL.Append(")");

                    // Only rows for this sample are written, even when the table holds rows
                    // fetched for many samples.
                    DataRow[] dr = ds.Tables["AUDITTRAIL"].Select("OBJECTTYPE = 'SAMPLE' AND OBJECTID = '" + sampNo + "'");
                    int cnt = 0;
                    int totalRec = 0;
                    int percent = 0;
                    if (dr.Length > 0)
                    {
                        totalRec = dr.Length;
                        foreach (DataRow ro in dr)
                        {
                            cnt++;

                            // A fresh command per row keeps each row's parameter list separate;
                            // the SQL text is the same for every row.
                            using (OleDbCommand command = new OleDbCommand(strSQL.ToString(), destConn))
                            {
                                foreach (DataColumn dc in ds.Tables["AUDITTRAIL"].Columns)
                                {
                                    if (!dc.ColumnName.ToUpperInvariant().Equals("KEYCOUNTER"))
                                    {
                                        // The parameter name is informational; values are matched
                                        // to the ? markers by the order in which they are added.
                                        OleDbParameter param = new OleDbParameter("@" + dc.ColumnName, dc.DataType);
                                        if (dc.DataType.FullName.Equals("System.DateTime"))
                                        {
                                            // Dates go through unchanged, so a DBNull date stays a
                                            // database NULL.
                                            param.Value = ro[dc];
                                        }
                                        else if (dc.DataType.FullName.Equals("System.Decimal") &&
                                            string.IsNullOrEmpty(CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(ro[dc]))))
                                        {
                                            // A decimal whose text form, after
                                            // FixSingleQuotes4SQL, is empty is written as the
                                            // string "0.0" instead of NULL.
                                            param.Value = "0.0";
                                        }
                                        else
                                        {
                                            // All other types are sent as text; a DBNull value
                                            // converts to an empty string here, not to NULL.
                                            param.Value = Convert.ToString(ro[dc]);
                                        }
                                        command.Parameters.Add(param);
                                    }
                                }

                                command.CommandType = CommandType.Text;
                                // The command must join the destination transaction, because OleDb
                                // will not execute a command without it on a connection that has a
                                // pending transaction.
                                command.Transaction = destTrans;
                                command.ExecuteNonQuery();

                                // Integer percentage of rows written so far: with 3 rows the
                                // callback sees 33, 66 and 100.
                                percent = (100 * cnt) / totalRec;

                                ArchiveProgress archiveProgress = new ArchiveProgress() { SampNo = sampNo, TableName = "AUDITTRAIL", Percentage = percent };
                                if (theCallback != null)
                                {
                                    theCallback.NotifyProgress(archiveProgress);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The SQL is attached only when the exception does not already carry a LASTSQL
                // entry, so an earlier recorded statement is kept.
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", strSQL.ToString());
                }

                // The original exception is wrapped rather than rethrown, so callers across the
                // service boundary receive a typed LWFaultException fault with reason LWEXCEPTION.
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Creates an ADO.NET command object and populate its 
        /// properties for the Update operation. 
        /// Sets ADO.NET command object's connection property
        /// to the destination ARCHIVE database.
        /// Creates parameters and their values for the ADO.NET 
        /// command object.
        /// Executes the command.
        /// </summary>
        /// <param name="ds">DataSet to fetch the records from.</param>
        /// <param name="destConn">Object of OleDbConnection.</param>
        /// <param name="destTrans">Object of OleDbTransaction.</param>
        [SuppressMessage("Microsoft.Globalization", 
                         "CA1303:Do not pass literals as localized parameters", 
                         MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Maintainability", 
                         "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Security", 
                         "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage",
                         "CA2200:RethrowToPreserveStackDetails")]
        public void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, String sampNo, ISampleArchiveCallBack theCallback)
        {
            StringBuilder strSQL = new StringBuilder();
            StringBuilder criteria = new StringBuilder();
            try
            {
                if (ds != null)
                {
                    // Indexer lookup of the key columns; if the holder is not set, the call fails
                    // here and is reported as a fault.
                    TablePrimaryColumns primaryColumns = TheTableSchemaHolder["AUDITTRAIL"];

                    strSQL.Append("UPDATE AUDITTRAIL SET ");
                    foreach (DataColumn dc in ds.Tables["AUDITTRAIL"].Columns)
                    {
                        if (!dc.ColumnName.ToUpperInvariant().Equals("KEYCOUNTER"))
                        {
                            // Every column except KEYCOUNTER is assigned, key columns included,
                            // with values taken again from the source row.
                            strSQL.Append(ArchiveColumnName(dc) + "=?,");
                        }
                    }
                    strSQL.Remove(strSQL.Length - 1, 1);

                    // As in InsertCommand, only this sample's rows are processed.
                    DataRow[] dr = ds.Tables["AUDITTRAIL"].Select("OBJECTTYPE = 'SAMPLE' AND OBJECTID = '" + sampNo + "'");
                    int cnt = 0;
                    int totalRec = 0;
                    int percent = 0;
                    if (dr.Length > 0)
                    {
                        totalRec = dr.Length;
                        foreach (DataRow ro in dr)
                        {
                            cnt++;
                            using (OleDbCommand cmd = new OleDbCommand())
                            {
                                // The builder is reused for each row, so it is cleared before that
                                // row's key conditions are built.
                                criteria.Length = 0;

                                foreach (string primarycolumn in primaryColumns.Columns)
                                {
                                    // Key values are compared as quoted literals built from
                                    // invariant text passed through FixSingleQuotes4SQL; e.g. key
                                    // columns A and B give " A= 'x' AND B= 'y' AND".
                                    criteria.Append(" " + primarycolumn + "= '" + CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(ro[primarycolumn], CultureInfo.InvariantCulture)) + "' AND");
                                }

                                // Removes the final AND, leaving " A= 'x' AND B= 'y' "; at least
                                // one key column is needed, or this Remove throws.
                                criteria.Remove(criteria.Length - 3, 3);

                                // The UPDATE's WHERE clause is fixed here from the key conditions
                                // alone, before the timestamp condition below is added.
                                cmd.CommandText = strSQL.ToString() + " WHERE " + criteria.ToString();

                                // When the source row has a change time, the existence check also
                                // requires the archived row to be older; e.g. a source
                                // CHANGEDATETIME of 10:00 matches only an archive row changed
                                // before 10:00. A row with no change time is checked on its key
                                // alone.
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(ro["CHANGEDATETIME"], CultureInfo.InvariantCulture)))
                                {
                                    criteria.Append(" AND CHANGEDATETIME < " + CommonFunctions.QueryDateTime(Convert.ToDateTime(ro["CHANGEDATETIME"], CultureInfo.InvariantCulture), 
                                                                                                             DatabaseType == ArchiveDatabaseType.SQL ? "SQLServer" : "Oracle"));
                                }

                                // Rows with no matching archive row (or, with a change time, no
                                // older one) are skipped. Nothing is written and no progress is
                                // reported for them, so the last reported percentage can stay
                                // below 100.
                                if (IsRecordExist(destConn, destTrans, criteria.ToString()))
                                {
                                    cmd.Connection = destConn;

                                    foreach (DataColumn dc in ds.Tables["AUDITTRAIL"].Columns)
                                    {
                                        if (!dc.ColumnName.ToUpperInvariant().Equals("KEYCOUNTER"))
                                        {
                                            OleDbParameter param = new OleDbParameter("@" + dc.ColumnName, dc.DataType);
                                            // Dates and decimals are passed as raw values, so
                                            // DBNull reaches the database as NULL; unlike
                                            // InsertCommand, there is no "0.0" substitution.
                                            if (dc.DataType.FullName.Equals("System.DateTime") || dc.DataType.FullName.Equals("System.Decimal"))
                                            {
                                                param.Value = ro[dc];
                                            }
                                            else
                                            {
                                                // Other types go as text; DBNull becomes an empty
                                                // string.
                                                param.Value = Convert.ToString(ro[dc]);
                                            }
                                            cmd.Parameters.Add(param);
                                        }
                                    }
                                    cmd.CommandType = CommandType.Text;
                                    cmd.Transaction = destTrans;
                                    cmd.ExecuteNonQuery();

                                    // cnt counts every selected row, skipped ones included, so the
                                    // percentage reflects rows examined, not rows updated.
                                    percent = (100 * cnt) / totalRec;

                                    ArchiveProgress archiveProgress = new ArchiveProgress() { SampNo = sampNo, TableName = "AUDITTRAIL", Percentage = percent };
                                    if (theCallback != null)
                                    {
                                        theCallback.NotifyProgress(archiveProgress);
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
                    ex.Data.Add("LASTSQL", strSQL.ToString());
                }

                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Creates an ADO.NET command object and populate its 
        /// properties for the Delete operation. 
        /// Sets ADO.NET command object's connection property
        /// to the source database.
        /// Creates parameters and their values for the ADO.NET 
        /// command object.
        /// Executes the command.
        /// </summary>
        /// <param name="sourceConn">Object of OleDbConnection.</param>
        /// <param name="sourceTrans">Object of OleDbTransaction.</param>
        /// <param name="sampNo">Sample Number.</param>
        /// <exception cref="FaultException{LWFaultException}">
        /// Thrown when an exception occurs in a task class.
        /// </exception>
        [SuppressMessage("Microsoft.Security", 
                         "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", 
                         "CA2200:RethrowToPreserveStackDetails")]
        public void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, String sampNo)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // Removes every audit row of the sample from the source database; the sample
                // number is bound to the single positional marker.
                strSQL.Append("DELETE FROM AUDITTRAIL WHERE OBJECTTYPE = 'SAMPLE' AND OBJECTID = ? ");
                using (OleDbCommand command = new OleDbCommand(strSQL.ToString(), sourceConn))
                {
                    command.Parameters.Add(new OleDbParameter() { Value = sampNo });
                    command.CommandType = CommandType.Text;
                    // The command must join the source transaction, as OleDb requires for a
                    // connection with a pending transaction.
                    command.Transaction = sourceTrans;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", strSQL.ToString());
                }

                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Creates an ADO.NET command object and populate its 
        /// properties for the Select operation.
        /// </summary>
        public void SelectCommand()
        {
        }

        /// <summary>
        /// Fetches the records from the database table.
        /// </summary>
        /// <param name="conn">Object of OleDbConnection.</param>
        /// <param name="inClauseStrings">Object of List</param>
        /// <returns>DataTable object with the fetched records.</returns>
        [SuppressMessage("Microsoft.Security", 
                         "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", 
                         "CA2200:RethrowToPreserveStackDetails")]
        public DataTable GetDataTable(OleDbConnection conn, IList<string> inClauseStrings, string dbType)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {


                // With no database type or no id list, nothing is queried and the current table is
                // returned as is.
                if (!string.IsNullOrEmpty(dbType) && (inClauseStrings != null))
                {
                    // Each string is inserted verbatim between the IN parentheses, so it must
                    // already be a valid SQL value list such as 'S1','S2'; one query runs per
                    // string.
                    foreach (string inClauseString in inClauseStrings)
                    {
                        strSQL.Length = 0;

                        // Oracle gets an explicit column list so the two long-text columns are
                        // read via DBMS_LOB.substr; ArchiveColumnName later maps those
                        // expression-named result columns back.
                        if (dbType.ToUpperInvariant().Equals("ORACLE"))
                        {
                            strSQL.Append("SELECT KEYCOUNTER,OBJECTTYPE,OBJECTID,PROPERTYNAME,USERID,CHANGEDATETIME,PROPERTYDATATYPE,");
                            strSQL.Append("OLDVALUETEXT,NEWVALUETEXT,OLDVALUENUMBER,NEWVALUENUMBER,OLDVALUEDATE,NEWVALUEDATE,REASON,ADDITIONALINFORMATION,HSEC,AUDITTYPE,");
                            strSQL.Append("DBMS_LOB.substr(OLDLONGTEXT),DBMS_LOB.substr(NEWLONGTEXT) ");
                            strSQL.Append(" FROM AUDITTRAIL WHERE OBJECTTYPE = 'SAMPLE' AND OBJECTID IN (" + inClauseString + ")");
                        }
                        else
                        {
                            // Other databases return every column of the table.
                            strSQL.Append("SELECT * FROM AUDITTRAIL WHERE OBJECTTYPE = 'SAMPLE' AND OBJECTID IN (" + inClauseString + ")");
                        }

                        using (OleDbDataAdapter ad = new OleDbDataAdapter(strSQL.ToString(), conn))
                        {
                            // A temporary DataSet per batch; only its first table is merged into
                            // the shared one.
                            using (DataSet ds = new DataSet())
                            {
                                ds.Locale = CultureInfo.InvariantCulture;
                                ad.Fill(ds);

                                if (ds.Tables.Count > 0)
                                {
                                    // Merge adds this batch's rows, and any new columns, to the
                                    // shared table, which keeps rows from earlier batches and
                                    // earlier calls.
                                    dtAuditTrail.Merge(ds.Tables[0]);
                                }
                            }
                        }
                    }  // For each inClauseString
                }

                // The shared field itself is returned, not a copy, so later calls keep adding to
                // the same object.
                return dtAuditTrail;
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", strSQL.ToString());
                }

                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Is the record exists for the given criteria.
        /// </summary>
        /// <param name="destConn">Object of OleDbConnection.</param>
        /// <param name="destTrans">Object of OleDbTransaction.</param>
        /// <param name="criteria">The criteria to check the existing records.</param>
        /// <returns>true: Record exits; false: No record exists.</returns>
        [SuppressMessage("Microsoft.Globalization", 
                         "CA1303:Do not pass literals as localized parameters", 
                         MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security",
                         "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", 
                         "CA2200:RethrowToPreserveStackDetails")]
        private static bool IsRecordExist(OleDbConnection destConn, OleDbTransaction destTrans, string criteria)
        {
            // Stays false unless a query runs and finds at least one row.
            bool status = false;
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // Blank criteria return false without querying.
                if (!string.IsNullOrWhiteSpace(criteria))
                {
                    strSQL.Append("SELECT COUNT(*) FROM AUDITTRAIL ");
                    // The criteria are inserted verbatim, so callers must pass a complete
                    // condition with literals already quoted and escaped.
                    strSQL.Append(" WHERE " + criteria);

                    using (OleDbCommand command = new OleDbCommand())
                    {
                        command.CommandText = strSQL.ToString();
                        command.Connection = destConn;
                        command.CommandType = CommandType.Text;
                        command.Transaction = destTrans;
                        object recordCount = command.ExecuteScalar();
                        // A null or DBNull scalar counts as no match; any count above zero means a
                        // row exists.
                        if (recordCount != null && recordCount != System.DBNull.Value)
                        {
                            if (Convert.ToInt32(recordCount, CultureInfo.InvariantCulture) > 0)
                            {
                                status = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", strSQL.ToString());
                }

                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }

            return status;
        }

        /// <summary>
        /// The archive column a source column is written to: the long texts are read through
        /// DBMS_LOB.substr, and stored in their own columns.
        /// </summary>
        private static string ArchiveColumnName(DataColumn dc)
        {
            // Matching ignores case; all other names, including every column from a non-Oracle
            // select, pass through unchanged.
            if (dc.ColumnName.ToUpperInvariant().Equals("DBMS_LOB.SUBSTR(OLDLONGTEXT)"))
            {
                return "OLDLONGTEXT";
            }
            if (dc.ColumnName.ToUpperInvariant().Equals("DBMS_LOB.SUBSTR(NEWLONGTEXT)"))
            {
                return "NEWLONGTEXT";
            }
            return dc.ColumnName;
        }

        /// <summary>
        /// Is the record exists for the given sample number.
        /// </summary>
        /// <param name="ds">The dataset that contains the AUDITTRAIL table.</param>
        /// <param name="destConn">Object of OleDbConnection.</param>
        /// <param name="destTrans">Object of OleDbTransaction.</param>
        /// <param name="sampNo">Sample Number.</param>
        /// <returns>true: Record exits; false: No record exists.</returns>
        [SuppressMessage("Microsoft.Security", 
                         "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", 
                         "CA2200:RethrowToPreserveStackDetails")]
        public bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, String sampNo)
        {
            StringBuilder criteria = new StringBuilder();
            // Single quotes are doubled so the number stays one string literal, e.g. O'B becomes
            // 'O''B'; a null number is treated as an empty string.
            criteria.Append(" OBJECTTYPE = 'SAMPLE' AND OBJECTID = '" + (sampNo ?? string.Empty).Replace("'", "''") + "'");

            // The check runs against the destination database through the private overload, inside
            // the given transaction.
            return IsRecordExist(destConn, destTrans, criteria.ToString());
        }

        public void Dispose()
        {
            // Standard dispose pattern: the work happens in Dispose(bool), and finalization is
            // suppressed once managed resources are released.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting the field to null makes a second Dispose call skip this block;
                // TheDataTable returns null afterwards.
                if (dtAuditTrail != null)
                {
                    dtAuditTrail.Dispose();
                    dtAuditTrail = null;
                }
            }
        }

        #endregion
    }
}
