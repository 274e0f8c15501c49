/*
 * Copies the LABOBJMAILLIST rows that belong to one sample between databases over OleDb. These are
 * the rows whose OBJTYPE is SAMPLE and whose OBJID equals the sample number, plus the rows whose
 * OBJTYPE is SAMP_ANALYSIS and whose OBJID begins with the sample number. GetDataTable fills the
 * instance table from a connection in two passes, one per object type, and merges every query
 * result into that one DataTable. InsertCommand and UpdateCommand walk a table of the same name in
 * a caller's DataSet and write each row inside the caller's transaction. They report progress so
 * that sample rows fill 0–50 percent and analysis rows fill 50–100. DeleteCommand removes both
 * kinds of rows for a sample, and a failing step is rethrown as a FaultException with the SQL text
 * attached under LASTSQL.
 */
#region Using namespaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.ServiceModel;
using System.Text;

using LWBusinessLayer;
using LWDbSchemaCompare;
using LWFaultDataContract;
using LWDataArchive.DataContract;
using LWDataArchive.Interface;

#endregion Using namespaces

namespace LWArchiveTasks
{
    /// <summary>
    /// The only state that needs disposing is one DataTable. InsertCommand and UpdateCommand read
    /// their rows from the DataSet argument, not from this table, so the table matters only to
    /// GetDataTable, TheDataTable and Dispose.
    /// </summary>
    public class LabObjMailList : ITaskOperation, IDisposable
    {
        #region Local Field
        /// <summary>
        /// Created by the constructor, filled by GetDataTable, handed out by TheDataTable, and
        /// disposed and set to null by Dispose.
        /// </summary>
        private DataTable dtLabObjMailList;
        /// <summary>
        /// Read only by UpdateCommand, to choose the date-literal dialect for the MODDATE
        /// condition: ArchiveDatabaseType.SQL gives "SQLServer", and every other value gives
        /// "Oracle".
        /// </summary>
        private LWDataArchive.DataContract.ArchiveDatabaseType databaseType;
        #endregion

        #region Public Property
        /// <summary>
        /// Assigning a table through the setter makes GetDataTable merge into that table and makes
        /// Dispose dispose it instead of the one built in the constructor.
        /// </summary>
        public DataTable TheDataTable
        {
            set { dtLabObjMailList = value; }
            get { return dtLabObjMailList; }
        }

        public LWDataArchive.DataContract.ArchiveDatabaseType DatabaseType
        {
            set { this.databaseType = value; }
            get { return this.databaseType; }
        }

        /// <summary>
        /// Must be set before UpdateCommand runs, because that method looks up the LABOBJMAILLIST
        /// primary columns here to build the WHERE clause for sample rows; no other method in this
        /// class reads it.
        /// </summary>
        public TableSchemaHolder TheTableSchemaHolder { get; set; }

        #endregion Public Property

        #region Constructors
        public LabObjMailList()
        {
            // The table name matches the name the DML methods look up in their DataSet argument,
            // and the invariant locale matches the locale of the temporary DataSets whose tables
            // are merged into it.
            dtLabObjMailList = new DataTable("LABOBJMAILLIST");
            dtLabObjMailList.Locale = CultureInfo.InvariantCulture;
        }
        #endregion Constructors

        #region Public Methods

        #region DML
        /// <summary>
        ///  Insert the sample records into the target database;
        ///  Insert the samp_analyis records into the target database.
        /// </summary>
        /// <param name="ds">the dateset provided which contains the data to be inserted</param>
        /// <param name="destConn">the target database connection</param>
        /// <param name="destTrans">the target database transaction</param>
        /// <param name="sampNo">the sample number</param>
        /// <param name="theCallback">the callback interface</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            // Declared outside the try so the catch can attach the SQL text built so far under
            // LASTSQL.
            StringBuilder sbInsertCommand = new StringBuilder();
            StringBuilder sbCriteria = new StringBuilder();
            // Doubling single quotes lets the sample number sit inside a quoted SQL literal, so
            // O'B becomes O''B. A null sample number is treated as an empty one.
            string sqlSampNo = (sampNo ?? string.Empty).Replace("'", "''");

            try
            {
                // A null DataSet makes the method return without touching the database. A DataSet
                // without a LABOBJMAILLIST table fails at the first lookup and surfaces as a
                // FaultException.
                if (ds != null)
                {
                    #region Construct the insert command
                    // The statement covers every column of the source table, in column order. For
                    // columns OBJTYPE and OBJID the finished text is INSERT INTO LABOBJMAILLIST
                    // ("OBJTYPE","OBJID") VALUES (?,?).
                    sbInsertCommand.Append("INSERT INTO LABOBJMAILLIST (");

                    //column list
                    foreach (DataColumn dc in ds.Tables["LABOBJMAILLIST"].Columns)
                    {
                        // Each column name is wrapped in double quotes, so the target database
                        // reads it as a quoted identifier.
                        sbInsertCommand.Append("\"" + dc.ColumnName + "\",");
                    }
                    // Drops the trailing comma left by the loop. With a table that has no columns,
                    // this would remove the opening parenthesis instead.
                    sbInsertCommand.Remove(sbInsertCommand.Length - 1, 1);
                    sbInsertCommand.Append(") VALUES (");

                    // parameter list
                    foreach (DataColumn dc in ds.Tables["LABOBJMAILLIST"].Columns)
                    {
                        // One positional placeholder per column. OleDb binds ? markers by
                        // position, so the parameters added per row must follow this same column
                        // order.
                        sbInsertCommand.Append("?,");
                    }
                    sbInsertCommand.Remove(sbInsertCommand.Length - 1, 1);
                    sbInsertCommand.Append(")");
                    #endregion Construct the insert command

                    #region Insert Sample
                    // The DataTable filter runs on the in-memory table in the caller's DataSet and
                    // picks only the sample's own rows.
                    DataRow[] dataRows = ds.Tables["LABOBJMAILLIST"].Select("OBJTYPE = 'SAMPLE' AND OBJID = '" + sampNo + "'");

                    // These counters drive the progress percentage and are reset before the
                    // analysis pass.
                    int rowIndex = 0;
                    int totalAmount = 0;
                    int currentPercentage = 0;

                    if (dataRows.Length > 0)
                    {
                        totalAmount = dataRows.Length;
                        foreach (DataRow dr in dataRows)
                        {
                            rowIndex++;
                            // A fresh command per row keeps each row's parameter list separate;
                            // the SQL text is the same for every row.
                            using (OleDbCommand oleDbInsertCommand = new OleDbCommand(sbInsertCommand.ToString(), destConn))
                            {
                                sbCriteria.Length = 0;
                                // The row key used here is OBJTYPE, OBJID, OBJNUMB and
                                // MLREFERENCE, each written as a quoted literal with single quotes
                                // doubled. sbCriteria is cleared first because it is reused for
                                // every row.
                                sbCriteria.Append(" OBJTYPE = 'SAMPLE' AND OBJID = '" + sqlSampNo + "' AND OBJNUMB = '" + Convert.ToString(dr["OBJNUMB"], CultureInfo.InvariantCulture).Replace("'", "''") + "' AND MLREFERENCE = '" + Convert.ToString(dr["MLREFERENCE"], CultureInfo.InvariantCulture).Replace("'", "''") + "'");
                                // Any target row with the same key is deleted first, so the insert
                                // replaces it instead of adding a second copy. The existence
                                // check, the delete and the insert all run in destTrans.
                                if (IsRecordExist(destConn, destTrans, sbCriteria.ToString()))
                                {
                                    DeleteSpecificRecord(destConn, destTrans, sbCriteria.ToString());
                                }

                                foreach (DataColumn dc in ds.Tables["LABOBJMAILLIST"].Columns)
                                {
                                    // The parameter name has no effect on binding because the
                                    // markers are positional; the parameter type comes from the
                                    // source column.
                                    OleDbParameter dbcmdPara = new OleDbParameter("@" + dc.ColumnName, dc.DataType);
                                    if (dc.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        // Date values are passed as the raw object, including
                                        // DBNull, so the provider receives a DateTime or a null
                                        // rather than text.
                                        dbcmdPara.Value = dr[dc];
                                    }
                                    #region Empty decimal value
                                    else if (dc.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(dr[dc]))))
                                    {
                                        // Convert.ToString turns DBNull into an empty string, so a
                                        // missing decimal is sent as the text 0.0 instead of an
                                        // empty string.
                                        dbcmdPara.Value = "0.0";
                                    }
                                    #endregion Empty decimal value
                                    else
                                    {
                                        // Every other type is sent as text. DBNull becomes an
                                        // empty string here.
                                        dbcmdPara.Value = Convert.ToString(dr[dc]);
                                    }

                                    oleDbInsertCommand.Parameters.Add(dbcmdPara);
                                }

                                oleDbInsertCommand.CommandType = CommandType.Text;
                                // A command on a connection with an open OleDb transaction must be
                                // enlisted in that transaction before it executes.
                                oleDbInsertCommand.Transaction = destTrans;
                                oleDbInsertCommand.ExecuteNonQuery();

                                // Integer percentage of this pass. For example, with 3 rows it
                                // goes 33, 66, 100.
                                currentPercentage = 100 * rowIndex / totalAmount;

                                //Notify
                                ArchiveProgress p = new ArchiveProgress();
                                p.SampNo = sampNo;
                                p.TableName = "LABOBJMAILLIST";
                                // Halved so the sample pass covers 0–50; the 3-row example reports
                                // 16, 33, 50.
                                p.Percentage = currentPercentage / 2;
                                // The callback is optional. A null callback skips only the
                                // notification, and the row is still written.
                                if (theCallback != null)
                                {
                                    theCallback.NotifyProgress(p);
                                }
                            }
                        }
                    }
                    #endregion Insert Sample

                    #region Insert Samp Analyis
                    // Analysis rows are those whose OBJID starts with the sample number followed
                    // by the pattern _|_%. This filter also runs on the in-memory table, not on
                    // the database.
                    dataRows = ds.Tables["LABOBJMAILLIST"].Select("OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE ('" + sampNo + "_|_%')");

                    // Counters restart so the analysis pass computes its own percentage from zero.
                    rowIndex = 0;
                    totalAmount = 0;
                    currentPercentage = 0;

                    if (dataRows.Length > 0)
                    {
                        totalAmount = dataRows.Length;

                        foreach (DataRow dr in dataRows)
                        {
                            rowIndex++;
                            using (OleDbCommand oleDbInsertCommand = new OleDbCommand(sbInsertCommand.ToString(), destConn))
                            {
                                sbCriteria.Length = 0;
                                // Here OBJID is taken from the row itself, because each analysis
                                // row carries its own identifier rather than the bare sample
                                // number. OBJNUMB and MLREFERENCE complete the same four-column
                                // key as in the sample pass.
                                sbCriteria.Append(" OBJTYPE = 'SAMP_ANALYSIS' AND OBJID = '" + Convert.ToString(dr["OBJID"], CultureInfo.InvariantCulture).Replace("'", "''") + "' AND OBJNUMB = '"
                                    + Convert.ToString(dr["OBJNUMB"], CultureInfo.InvariantCulture).Replace("'", "''") + "' AND MLREFERENCE = '" +
                                    Convert.ToString(dr["MLREFERENCE"], CultureInfo.InvariantCulture).Replace("'", "''") + "'");
                                if (IsRecordExist(destConn, destTrans, sbCriteria.ToString()))
                                {
                                    DeleteSpecificRecord(destConn, destTrans, sbCriteria.ToString());
                                }

                                foreach (DataColumn dc in ds.Tables["LABOBJMAILLIST"].Columns)
                                {
                                    OleDbParameter dbcmdPara = new OleDbParameter("@" + dc.ColumnName, dc.DataType);
                                    if (dc.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        dbcmdPara.Value = dr[dc];
                                    }
                                    else if (dc.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(Convert.ToString(dr[dc])))
                                    {
                                        // A decimal column whose value converts to an empty
                                        // string, which includes DBNull, is sent as 0.0.
                                        dbcmdPara.Value = "0.0";
                                    }
                                    else
                                    {
                                        dbcmdPara.Value = Convert.ToString(dr[dc]);
                                    }

                                    oleDbInsertCommand.Parameters.Add(dbcmdPara);
                                }

                                oleDbInsertCommand.CommandType = CommandType.Text;
                                oleDbInsertCommand.Transaction = destTrans;
                                oleDbInsertCommand.ExecuteNonQuery();

                                currentPercentage = 100 * rowIndex / totalAmount;
                                //Notify
                                ArchiveProgress p = new ArchiveProgress();
                                p.SampNo = sampNo;
                                p.TableName = "LABOBJMAILLIST";
                                // Shifted by 50 so this pass covers 50–100; with 3 rows it reports
                                // 66, 83, 100.
                                p.Percentage = currentPercentage / 2 + 50;
                                if (theCallback != null)
                                {
                                    theCallback.NotifyProgress(p);
                                }
                            }
                        }
                    }
                    #endregion Insert Samp Analyis
                }
            }
            catch (Exception ex)
            {
                // When the key is absent the indexer returns null, so LASTSQL is added only when
                // no earlier handler has set it.
                if (!ex.Data.Contains("LASTSQL")
                    && ex.Data["LASTSQL"] == null)
                {
                    // A helper that fails has already wrapped its own exception in a
                    // FaultException. This line therefore adds the INSERT text to that wrapper,
                    // which is then wrapped again below.
                    ex.Data.Add("LASTSQL", sbInsertCommand.ToString());
                }

                // Callers only ever receive FaultException<LWFaultException> with the reason text
                // LWEXCEPTION. The details come from LWFaultException.GetLWFaultException(ex).
                throw new FaultException<LWFaultException>
                    (LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Update the sample records in the target database;
        /// Update the samp_analyis records in the target database.
        /// </summary>
        /// <param name="ds">the dateset provided which contains the data to be updated</param>
        /// <param name="destConn">the target database connection</param>
        /// <param name="destTrans">the target database transaction</param>
        /// <param name="sampNo">the sample number</param>
        /// <param name="theCallback">the callback interface</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            // Holds only the UPDATE … SET part. The WHERE clause is added per row, so the LASTSQL
            // recorded in the catch shows the SET list without any criteria.
            StringBuilder sbUpdateCommand = new StringBuilder();
            StringBuilder sbCriteria = new StringBuilder();

            try
            {
                if (ds != null)
                {
                    // Indexing the schema holder by table name yields the key columns used for the
                    // sample rows' WHERE clause. It needs TheTableSchemaHolder to be set.
                    TablePrimaryColumns primaryColumns = TheTableSchemaHolder["LABOBJMAILLIST"];

                    #region Construct the update command
                    // For columns OBJTYPE and OBJID the text becomes UPDATE LABOBJMAILLIST SET
                    // "OBJTYPE"=?,"OBJID"=?, so every column, key columns included, is rewritten
                    // from the source row.
                    sbUpdateCommand.Append("UPDATE LABOBJMAILLIST SET ");
                    //column list
                    foreach (DataColumn dc in ds.Tables["LABOBJMAILLIST"].Columns)
                    {
                        sbUpdateCommand.Append("\"" + dc.ColumnName + "\"=?,");
                    }
                    sbUpdateCommand.Remove(sbUpdateCommand.Length - 1, 1);
                    #endregion Construct the update command

                    #region Update target Sample
                    // Sample rows are picked from the caller's table with the same filter as in
                    // InsertCommand.
                    DataRow[] dataRows = ds.Tables["LABOBJMAILLIST"].Select("OBJTYPE = 'SAMPLE' AND OBJID = '" + sampNo + "'");

                    int rowIndex = 0;
                    int totalAmount = 0;
                    int currentPercentage = 0;

                    if (dataRows.Length > 0)
                    {
                        totalAmount = dataRows.Length;

                        foreach (DataRow dr in dataRows)
                        {
                            rowIndex++;
                            // The command starts without text or connection. The text is set per
                            // row, and the connection is set only once the row passes the
                            // existence check.
                            using (OleDbCommand oleDbUpdateCommand = new OleDbCommand())
                            {
                                //Construct the criteria
                                sbCriteria.Length = 0;
                                // Each primary column is compared as a quoted string literal, with
                                // its value passed through CommonFunctions.FixSingleQuotes4SQL.
                                foreach (string col in primaryColumns.Columns)
                                {
                                    sbCriteria.Append(" " + col + "= '" + CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(dr[col], CultureInfo.InvariantCulture)) + "' AND");
                                }

                                // Removes the trailing AND. Two key columns give  OBJTYPE=
                                // 'SAMPLE' AND OBJID= 'S1' followed by one space. If the primary
                                // column list is empty, the start index is negative and Remove
                                // throws.
                                sbCriteria.Remove(sbCriteria.Length - 3, 3);

                                // Construct the update comand
                                oleDbUpdateCommand.CommandText = sbUpdateCommand.ToString() + " WHERE " + sbCriteria.ToString();

                                // Modify Datetime Criteria
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(dr["MODDATE"], CultureInfo.InvariantCulture)))
                                {
                                    // This condition is appended after CommandText was taken, so
                                    // it narrows only the existence check below. A row is updated
                                    // only when the target has a row with the same key and an
                                    // older MODDATE, while the UPDATE itself matches on the key
                                    // alone. A blank source MODDATE leaves the condition out.
                                    sbCriteria.Append(" AND MODDATE < "
                                        + CommonFunctions.QueryDateTime(Convert.ToDateTime(dr["MODDATE"], CultureInfo.InvariantCulture), DatabaseType == ArchiveDatabaseType.SQL ? "SQLServer" : "Oracle"));
                                }

                                // Check the existence
                                if (IsRecordExist(destConn, destTrans, sbCriteria.ToString()))
                                {
                                    // The connection is attached only here, so rows that fail the
                                    // check run nothing.
                                    oleDbUpdateCommand.Connection = destConn;
                                    // Parameters are added in the same column order as the SET
                                    // list, as the positional ? markers require.
                                    foreach (DataColumn dc in ds.Tables["LABOBJMAILLIST"].Columns)
                                    {
                                        OleDbParameter dbcmdPara = new OleDbParameter("@" + dc.ColumnName, dc.DataType);
                                        if (dc.DataType.FullName.Equals("System.DateTime"))
                                        {
                                            dbcmdPara.Value = dr[dc];
                                        }
                                        else if (dc.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(Convert.ToString(dr[dc])))
                                        {
                                            dbcmdPara.Value = "0.0";
                                        }
                                        else
                                        {
                                            dbcmdPara.Value = Convert.ToString(dr[dc]);
                                        }

                                        oleDbUpdateCommand.Parameters.Add(dbcmdPara);
                                    }

                                    oleDbUpdateCommand.CommandType = CommandType.Text;
                                    oleDbUpdateCommand.Transaction = destTrans;
                                    oleDbUpdateCommand.ExecuteNonQuery();

                                    // Progress is reported only for rows that were updated.
                                    // rowIndex counts every row, though, so skipped rows still
                                    // advance the percentage reported for later ones.
                                    currentPercentage = 100 * rowIndex / totalAmount;

                                    //Notify
                                    ArchiveProgress p = new ArchiveProgress();
                                    p.SampNo = sampNo;
                                    p.TableName = "LABOBJMAILLIST";
                                    p.Percentage = currentPercentage / 2;
                                    if (theCallback != null)
                                    {
                                        theCallback.NotifyProgress(p);
                                    }
                                }
                            }
                        }
                    }
                    #endregion Update target Sample

                    #region Update Samp Analyis
                    // Same in-memory pattern filter as in the analysis pass of InsertCommand.
                    dataRows = ds.Tables["LABOBJMAILLIST"].Select("OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE ('" + sampNo + "_|_%')");

                    rowIndex = 0;
                    totalAmount = 0;
                    currentPercentage = 0;

                    if (dataRows.Length > 0)
                    {
                        totalAmount = dataRows.Length;

                        foreach (DataRow dr in dataRows)
                        {
                            rowIndex++;
                            using (OleDbCommand oleDbUpdateCommand = new OleDbCommand())
                            {
                                sbCriteria.Length = 0;
                                // Analysis rows are matched on the fixed four-column key OBJTYPE,
                                // OBJID, OBJNUMB and MLREFERENCE, not on the schema's primary
                                // columns.
                                sbCriteria.Append(" OBJTYPE = 'SAMP_ANALYSIS' AND OBJID = '" + Convert.ToString(dr["OBJID"], CultureInfo.InvariantCulture).Replace("'", "''") + "' AND OBJNUMB = '"
                                    + Convert.ToString(dr["OBJNUMB"], CultureInfo.InvariantCulture).Replace("'", "''") + "' AND MLREFERENCE = '" +
                                    Convert.ToString(dr["MLREFERENCE"], CultureInfo.InvariantCulture).Replace("'", "''") + "'");
                                // As in the sample pass, CommandText is fixed before the MODDATE
                                // condition is added, so the UPDATE matches on the four key
                                // columns only.
                                oleDbUpdateCommand.CommandText = sbUpdateCommand.ToString() + " WHERE " + sbCriteria.ToString();

                                // Modify Datetime Criteria
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(dr["MODDATE"], CultureInfo.InvariantCulture)))
                                {
                                    // CommonFunctions.QueryDateTime turns the source row's MODDATE
                                    // into a date literal in the dialect chosen by DatabaseType.
                                    sbCriteria.Append(" AND MODDATE < "
                                        + CommonFunctions.QueryDateTime(Convert.ToDateTime(dr["MODDATE"], CultureInfo.InvariantCulture), DatabaseType == ArchiveDatabaseType.SQL ? "SQLServer" : "Oracle"));
                                }

                                // Rows missing from the target, or not older there, are skipped
                                // without notice. UpdateCommand never inserts a row.
                                if (IsRecordExist(destConn, destTrans, sbCriteria.ToString()))
                                {
                                    oleDbUpdateCommand.Connection = destConn;
                                    foreach (DataColumn dc in ds.Tables["LABOBJMAILLIST"].Columns)
                                    {
                                        OleDbParameter dbcmdPara = new OleDbParameter("@" + dc.ColumnName, dc.DataType);
                                        if (dc.DataType.FullName.Equals("System.DateTime"))
                                        {
                                            dbcmdPara.Value = dr[dc];
                                        }
                                        else if (dc.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(Convert.ToString(dr[dc])))
                                        {
                                            dbcmdPara.Value = "0.0";
                                        }
                                        else
                                        {
                                            dbcmdPara.Value = Convert.ToString(dr[dc]);
                                        }

                                        oleDbUpdateCommand.Parameters.Add(dbcmdPara);
                                    }

                                    oleDbUpdateCommand.CommandType = CommandType.Text;
                                    oleDbUpdateCommand.Transaction = destTrans;
                                    oleDbUpdateCommand.ExecuteNonQuery();

                                    currentPercentage = 100 * rowIndex / totalAmount;

                                    //Notify
                                    ArchiveProgress p = new ArchiveProgress();
                                    p.SampNo = sampNo;
                                    p.TableName = "LABOBJMAILLIST";
                                    // Second half of the progress range, as in InsertCommand.
                                    p.Percentage = currentPercentage / 2 + 50;
                                    if (theCallback != null)
                                    {
                                        theCallback.NotifyProgress(p);
                                    }
                                }
                            }
                        }
                    }
                    #endregion Update Samp Analyis
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL")
                    && ex.Data["LASTSQL"] == null)
                {
                    // Records only the SET list, because the per-row WHERE clause is never written
                    // into sbUpdateCommand.
                    ex.Data.Add("LASTSQL", sbUpdateCommand.ToString());
                }

                throw new FaultException<LWFaultException>
                    (LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Detemine if the record is existing in the target table.
        /// </summary>
        /// <param name="destConn">the target database connection</param>
        /// <param name="destTrans">the target database transaction</param>
        /// <param name="criteria">the string criteria for search</param>
        /// <returns>if record exist return true, otherwise false.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static bool IsRecordExist(OleDbConnection destConn, OleDbTransaction destTrans, string criteria)
        {
            // Stays false for blank or whitespace criteria, which never reach the database.
            bool result = false;
            StringBuilder sbCountCommand = new StringBuilder();

            try
            {
                if (!string.IsNullOrWhiteSpace(criteria))
                {
                    // criteria is inserted as raw SQL. Callers must already quote and escape its
                    // values, as the DML methods in this class do.
                    sbCountCommand.Append("SELECT COUNT(*) FROM LABOBJMAILLIST ");
                    sbCountCommand.Append(" WHERE " + criteria);

                    using (OleDbCommand oleDbCountCommand = new OleDbCommand())
                    {
                        oleDbCountCommand.CommandText = sbCountCommand.ToString();
                        oleDbCountCommand.Connection = destConn;
                        oleDbCountCommand.CommandType = CommandType.Text;
                        // The count runs in the caller's transaction, so it sees rows deleted or
                        // inserted earlier in that same transaction.
                        oleDbCountCommand.Transaction = destTrans;

                        Object count = oleDbCountCommand.ExecuteScalar();

                        // Any positive count gives true. A null or DBNull scalar is treated as not
                        // found.
                        if (count != null && count != DBNull.Value && Convert.ToInt32(count, CultureInfo.InvariantCulture) > 0)
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL")
                    && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sbCountCommand.ToString());
                }

                throw new FaultException<LWFaultException>
                    (LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }

            return result;
        }

        /// <summary>
        /// Detemine if the sample is existing in the target table.
        /// </summary>
        /// <param name="ds">the input dataset</param>
        /// <param name="destConn">the target database connection</param>
        /// <param name="destTrans">the target database transaction</param>
        /// <param name="sampNo">the sampNo</param>
        /// <returns>if record exist return true, otherwise false.</returns>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo)
        {
            // Checks only for the sample's own row: OBJTYPE SAMPLE and OBJID equal to the
            // quote-doubled sample number, with null treated as empty.
            StringBuilder sbCriteria = new StringBuilder();
            sbCriteria.Append(" OBJTYPE = 'SAMPLE' AND OBJID = '" + (sampNo ?? string.Empty).Replace("'", "''") + "'");

            return IsRecordExist(destConn, destTrans, sbCriteria.ToString());
        }


        /// <summary>
        ///  Delete the sample records from the source database;
        ///  Delete the samp_analyis records from the source database.
        /// </summary>
        /// <param name="sourceConn">the source database connection</param>
        /// <param name="sourceTrans">the source database transaction</param>
        /// <param name="sampNo">the sampleNo</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            try
            {
                // Sample rows are deleted first, then analysis rows. Both deletes run in
                // sourceTrans, so a rollback of that transaction undoes both.
                DeleteSampleRecords(sourceConn, sourceTrans, sampNo);
                DeleteAnalysisRecords(sourceConn, sourceTrans, sampNo);
            }
            catch (Exception ex)
            {
                // The helpers already wrap their errors, so a failure arrives here as a
                // FaultException and is wrapped once more. This method adds no LASTSQL of its own.
                throw new FaultException<LWFaultException>
                    (LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        ///  Delete the sample records from the source database.
        /// </summary>
        /// <param name="sourceConn">the source database connection</param>
        /// <param name="sourceTrans">the source database transaction</param>
        /// <param name="sampNo">the sampleNo</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void DeleteSampleRecords(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            StringBuilder sbDeleteCommand = new StringBuilder();

            try
            {
                // The sample number is bound as a parameter instead of being embedded in the text,
                // so it needs no quote doubling.
                sbDeleteCommand.Append("DELETE FROM LABOBJMAILLIST WHERE OBJTYPE = 'SAMPLE' AND OBJID = ? ");

                using (OleDbCommand oleDbdeleteCommand = new OleDbCommand(sbDeleteCommand.ToString(), sourceConn))
                {
                    // A single unnamed parameter fills the only ? marker.
                    oleDbdeleteCommand.Parameters.Add(new OleDbParameter() { Value = sampNo }); //OBJID

                    oleDbdeleteCommand.CommandType = CommandType.Text;
                    oleDbdeleteCommand.Transaction = sourceTrans;
                    oleDbdeleteCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL")
                    && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sbDeleteCommand.ToString());
                }

                throw new FaultException<LWFaultException>
                    (LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Delete the samp_analyis records from the source database.
        /// </summary>
        /// <param name="sourceConn">the source database connection</param>
        /// <param name="sourceTrans">the source database transaction</param>
        /// <param name="sampNo">the sampleNo</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void DeleteAnalysisRecords(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            StringBuilder sbDeleteCommand = new StringBuilder();
            try
            {
                // A null or empty sample number deletes nothing; no statement is sent.
                if (!string.IsNullOrEmpty(sampNo))
                {
                    // Single quotes are removed rather than doubled, so S'1 gives the pattern
                    // S1_|_%. In SQL LIKE each _ matches any one character and % matches any run
                    // of characters.
                    string uniqueSamp = sampNo.Replace("'", "") + "_|_%";
                    // The pattern is bound as a parameter inside LIKE, so one statement removes
                    // every analysis row of the sample.
                    sbDeleteCommand.Append("DELETE FROM LABOBJMAILLIST WHERE OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE (?)");

                    using (OleDbCommand oleDbdeleteCommand = new OleDbCommand(sbDeleteCommand.ToString(), sourceConn))
                    {
                        oleDbdeleteCommand.Parameters.Add(new OleDbParameter() { Value = uniqueSamp }); //OBJID
                        oleDbdeleteCommand.CommandType = CommandType.Text;
                        oleDbdeleteCommand.Transaction = sourceTrans;
                        oleDbdeleteCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL")
                    && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sbDeleteCommand.ToString());
                }

                throw new FaultException<LWFaultException>
                    (LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }


        /// <summary>
        /// Delete the specific record from the database.
        /// </summary>
        /// <param name="sourceConn">the database connection</param>
        /// <param name="sourceTrans">the database transaction</param>
        /// <param name="criteria">the string criteria</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void DeleteSpecificRecord(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string criteria)
        {
            StringBuilder sbDeleteCommand = new StringBuilder();
            try
            {
                // criteria is the same raw WHERE text given to IsRecordExist, so the delete
                // addresses exactly the rows that were counted.
                sbDeleteCommand.Append("DELETE FROM LABOBJMAILLIST WHERE " + criteria);

                using (OleDbCommand oleDbdeleteCommand = new OleDbCommand(sbDeleteCommand.ToString(), sourceConn))
                {
                    oleDbdeleteCommand.CommandType = CommandType.Text;
                    oleDbdeleteCommand.Transaction = sourceTrans;
                    // Runs in whatever transaction is passed. InsertCommand passes its destination
                    // connection and transaction here, despite the parameter names.
                    oleDbdeleteCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL")
                    && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sbDeleteCommand.ToString());
                }

                throw new FaultException<LWFaultException>
                    (LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }
        #endregion DML

        #region Select
        /// <summary>
        /// Select data from the LABOBJMAILLIST table.
        /// </summary>
        public void SelectCommand()
        {
            // do nothing, will do searching with getting datatable at the same time
        }

        /// <summary>
        /// Get the DataTable out of the fetched dataset.
        /// </summary>
        /// <param name="conn">the database connection</param>
        /// <param name="inClauseStrings">the groups of sample numbers for the IN clause</param>
        /// <param name="dbType">the database type</param>
        /// <returns>the LABOBJMAILLIST data tables.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public DataTable GetDataTable(OleDbConnection conn, IList<string> inClauseStrings, string dbType)
        {
            try
            {
                // Both passes merge into the instance table, so rows accumulate across calls. The
                // same table object is returned, not a copy.
                GetSampleDataTable(conn, ref dtLabObjMailList, inClauseStrings);
                GetSampAnalyisDataTable(conn, ref dtLabObjMailList, inClauseStrings);

                return dtLabObjMailList;
            }
            catch (Exception ex)
            {
                throw new FaultException<LWFaultException>
                    (LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Fetch the LABOBJMAILLIST records belonging to the samples from the database.
        /// </summary>
        /// <param name="conn">the database connection</param>
        /// <param name="dtLabObjMailList">the LABOBJMAILLIST datatable</param>
        /// <param name="inClauseStrings">the groups of sample numbers for the IN clause</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void GetSampleDataTable(OleDbConnection conn, ref DataTable dtLabObjMailList, IList<string> inClauseStrings)
        {
            StringBuilder sbCommand = new StringBuilder();
            try
            {
                // Each group is one comma-separated string of quoted sample numbers and produces
                // one query. For example, the group 'A1','B2' becomes OBJID IN (?,?) with the
                // parameters A1 and B2.
                foreach (string sampNoGroup in inClauseStrings)
                {
                    // A null group is treated as empty. That yields one empty sample number and an
                    // IN (?) query for it.
                    IList<string> sampNos = ParseInClauseValues(sampNoGroup ?? string.Empty);

                    sbCommand.Length = 0;
                    sbCommand.Append("SELECT * FROM LABOBJMAILLIST WHERE OBJTYPE = 'SAMPLE' AND OBJID IN (");
                    for (int i = 0; i < sampNos.Count; i++)
                    {
                        sbCommand.Append(i == 0 ? "?" : ",?");
                    }
                    sbCommand.Append(")");

                    // Parameters are added in the same order as the markers were written.
                    using (OleDbCommand oleDbSelectCommand = new OleDbCommand(sbCommand.ToString(), conn))
                    {
                        foreach (string sampNo in sampNos)
                        {
                            oleDbSelectCommand.Parameters.Add(new OleDbParameter() { Value = sampNo }); //OBJID
                        }

                        using (OleDbDataAdapter oleDbExecutor = new OleDbDataAdapter(oleDbSelectCommand))
                        {
                            using (DataSet tmpDs = new DataSet())
                            {
                                tmpDs.Locale = CultureInfo.InvariantCulture;
                                // Fill on a fresh DataSet builds its table from the columns the
                                // query returns.
                                oleDbExecutor.Fill(tmpDs);
                                if (tmpDs.Tables.Count > 0)
                                {
                                    // Merge adds any columns the instance table lacks. Neither
                                    // table has a primary key here, so the fetched rows are
                                    // appended.
                                    dtLabObjMailList.Merge(tmpDs.Tables[0]);
                                }
                            } // using
                        } // using
                    } // using
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL")
                    && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sbCommand.ToString());
                }

                throw new FaultException<LWFaultException>
                    (LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Fetch the Samp_Analysis records belongs to that sample from the database.
        /// </summary>
        /// <param name="conn">the database connection</param>
        /// <param name="dtLabObjMailList">the LABOBJMAILLIST datatable</param>
        /// <param name="inClauseStrings">the groups of sample numbers for the IN clause</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static void GetSampAnalyisDataTable(OleDbConnection conn, ref DataTable dtLabObjMailList, IList<string> inClauseStrings)
        {
            StringBuilder sbCommand = new StringBuilder();
            try
            {
                foreach (string sampNoGroup in inClauseStrings)
                {
                    // Each group is split on commas directly rather than through
                    // ParseInClauseValues, so each piece is used as it stands apart from the quote
                    // removal below. A null group throws at this point.
                    foreach (string sampNo in sampNoGroup.Split(',')) // *** some groups may have only one element *** //
                    {
                        // LIKE takes one pattern, so each sample number gets its own query.
                        sbCommand.Length = 0;
                        sbCommand.Append("SELECT * FROM LABOBJMAILLIST WHERE OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE (?)");

                        using (OleDbCommand oleDbSelectCommand = new OleDbCommand(sbCommand.ToString(), conn))
                        {
                            // All single quotes are removed from the piece, so 'A1' gives the
                            // pattern A1_|_%.
                            oleDbSelectCommand.Parameters.Add(new OleDbParameter() { Value = sampNo.Replace("'", "") + "_|_%" }); //OBJID

                            using (OleDbDataAdapter oleDbExecutor = new OleDbDataAdapter(oleDbSelectCommand))
                            {
                                using (DataSet tmpDs = new DataSet())
                                {
                                    tmpDs.Locale = CultureInfo.InvariantCulture;
                                    oleDbExecutor.Fill(tmpDs);
                                    if (tmpDs.Tables.Count > 0)
                                    {
                                        // Rows from each per-sample query are appended to the same
                                        // instance table that the sample pass filled.
                                        dtLabObjMailList.Merge(tmpDs.Tables[0]);
                                    }
                                } // using
                            } // using
                        } // using
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL")
                    && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sbCommand.ToString());
                }

                throw new FaultException<LWFaultException>
                    (LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }
        /// <summary>
        /// Split a group of quoted sample numbers into the individual sample numbers.
        /// </summary>
        /// <param name="inClause">the group of sample numbers for the IN clause</param>
        /// <returns>the sample numbers</returns>
        private static IList<string> ParseInClauseValues(string inClause)
        {
            List<string> values = new List<string>();
            // Split keeps empty pieces, so an empty input gives one empty value and 'A1',,'B2'
            // gives three values.
            foreach (string item in inClause.Split(','))
            {
                string value = item.Trim();
                // Only values wrapped in single quotes, with at least two characters, are
                // unwrapped. Any other value is kept trimmed but otherwise unchanged.
                if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
                {
                    // Strips the outer quotes and turns doubled quotes back into single ones, so
                    // the input 'O''B' with surrounding spaces becomes O'B.
                    value = value.Substring(1, value.Length - 2).Replace("''", "'");
                }
                values.Add(value);
            }
            return values;
        }
        #endregion Select
        #endregion Public Methods

        #region IDispose interface
        /// <summary>
        /// Implement IDispose interface.
        /// </summary>
        public void Dispose()
        {
            // Standard dispose pattern: the managed table is released in Dispose(true).
            Dispose(true);
            // No finalizer is declared in this class. The call keeps the pattern intact for
            // derived classes that add one.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the LabObjMailList object.
        /// </summary>
        /// <param name="disposing">if disposing</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check makes a second Dispose do nothing.
                if (dtLabObjMailList != null)
                {
                    dtLabObjMailList.Dispose();
                    // After disposal TheDataTable returns null.
                    dtLabObjMailList = null;
                }
            }
        }
        #endregion IDispose interface
    }
}
