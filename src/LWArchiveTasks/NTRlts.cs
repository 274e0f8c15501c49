/*
 * Copies one sample's NTRLTS rows between two OLE DB databases through the ITaskOperation
 * contract. GetDataTable reads rows for batches of sample numbers into an instance table.
 * InsertCommand or UpdateCommand writes one sample's rows from a supplied DataSet into the
 * destination, inside the caller's transaction. DeleteCommand removes that sample from the source,
 * inside the source transaction. Column lists and parameter markers come from the DataSet table's
 * columns, so its column names must match the destination table, and errors from the database
 * methods reach callers as a WCF fault tagged with the last SQL text.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using LWBusinessLayer;
using LWDataArchive.DataContract;
using LWDataArchive.Interface;
using System.ServiceModel;
using LWFaultDataContract;
using LWDbSchemaCompare;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace LWArchiveTasks
{
    public class NTRlts : ITaskOperation, IDisposable
    {
        /// <summary>
        /// Holds the rows that GetDataTable gathers. TheDataTable exposes it, and Dispose releases
        /// it and sets it to null.
        /// </summary>
        private DataTable dtNTRlts;
        private ArchiveDatabaseType databaseType;

        public DataTable TheDataTable
        {
            get { return dtNTRlts; }
            set { dtNTRlts = value; }
        }

        public ArchiveDatabaseType DatabaseType
        {
            get { return databaseType; }
            set { databaseType = value; }
        }

        /// <summary>
        /// Supplies the primary-key column list for NTRLTS. It must be assigned before
        /// UpdateCommand runs, because that method reads TheTableSchemaHolder["NTRLTS"] directly.
        /// </summary>
        public TableSchemaHolder TheTableSchemaHolder { get; set; }

        public NTRlts()
        {
            // The table name matches the SQL table name. The invariant culture keeps string
            // comparison and sorting in this table independent of the current thread culture.
            dtNTRlts = new DataTable("NTRLTS");
            dtNTRlts.Locale = CultureInfo.InvariantCulture;
        }

        #region ITaskOperation Members

        /// <summary>
        /// Inserts each NTRLTS row of the sample from ds into the destination, one command per row,
        /// all in destTrans, so the caller decides whether they commit. A null ds does nothing, and
        /// a sample with no rows inserts nothing and reports no progress. ds.Tables["NTRLTS"] must
        /// exist.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            StringBuilder sbSQLString = new StringBuilder();

            try
            {

                if (ds != null)
                {
                    // Builds "INSERT INTO NTRLTS (A,B,C) VALUES (?,?,?)" from the DataSet columns.
                    // Each loop leaves a trailing comma, which the following Remove call drops.
                    sbSQLString.Append("INSERT INTO NTRLTS (");
                    foreach (DataColumn dcColName in ds.Tables["NTRLTS"].Columns)
                    {
                        sbSQLString.Append(dcColName.ColumnName + ",");
                    }
                    sbSQLString.Remove(sbSQLString.Length - 1, 1);
                    sbSQLString.Append(") VALUES (");

                    foreach (DataColumn dcColName in ds.Tables["NTRLTS"].Columns)
                    {
                        sbSQLString.Append("?,");
                    }
                    sbSQLString.Remove(sbSQLString.Length - 1, 1);
                    sbSQLString.Append(")");

                    // Picks the sample's rows with a DataTable filter expression, with sampNo
                    // placed between single quotes exactly as given.
                    DataRow[] drSamples = ds.Tables["NTRLTS"].Select("SAMPNO = '" + sampNo + "'");

                    int iSamplesCopied = 0;
                    int iTotalSamples = 0;
                    int iPercenatge = 0;

                    if (drSamples.Length > 0)
                    {
                        iTotalSamples = drSamples.Length;

                        foreach (DataRow drSample in drSamples)
                        {
                            iSamplesCopied = iSamplesCopied + 1;

                            // The command text is reused, but each row gets a new command with its
                            // own parameter set. OLE DB binds the ? markers by position rather
                            // than by the "@" names, so parameters must follow the same column
                            // order as the text.
                            using (OleDbCommand cmd = new OleDbCommand(sbSQLString.ToString(), destConn))
                            {
                                foreach (DataColumn dcColName in ds.Tables["NTRLTS"].Columns)
                                {
                                    // The Type argument selects the (name, object) constructor
                                    // overload, so the Value assigned below is what is actually
                                    // sent.
                                    OleDbParameter par = new OleDbParameter("@" + dcColName.ColumnName, dcColName.DataType);

                                    // DateTime values, DBNull included, are passed unchanged. A
                                    // decimal whose text comes back empty from FixSingleQuotes4SQL
                                    // is sent as "0.0". Every other value is sent as its string
                                    // form, so a DBNull in a text column becomes an empty string.
                                    if (dcColName.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        par.Value = drSample[dcColName];
                                    }
                                    else if (dcColName.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(drSample[dcColName]))))
                                    {
                                        par.Value = "0.0";
                                    }
                                    else
                                    {
                                        par.Value = Convert.ToString(drSample[dcColName]);
                                    }

                                    cmd.Parameters.Add(par);
                                }

                                cmd.CommandType = CommandType.Text;
                                cmd.Transaction = destTrans;
                                cmd.ExecuteNonQuery();

                                // Integer percentage of this sample's rows written so far. With 3
                                // rows, the callback sees 33, 66 and 100.
                                iPercenatge = (100 * iSamplesCopied) / iTotalSamples;

                                ArchiveProgress theProgress = new ArchiveProgress() { SampNo = sampNo, TableName = "NTRLTS", Percentage = iPercenatge };

                                if (theCallback != null)
                                {
                                    theCallback.NotifyProgress(theProgress);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The indexer returns null for a missing key, so this condition adds the statement
                // text whenever no LASTSQL entry exists yet.
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sbSQLString.ToString());
                }

                // Wraps the error in a FaultException that carries LWFaultException details and
                // the reason text "LWEXCEPTION". Callers receive this fault, not the original
                // exception.
                FaultException<LWFaultException> fe = new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
                throw fe;
            }
        }

        /// <summary>
        /// Overwrites destination NTRLTS rows that share a primary key with each of the sample's
        /// rows in ds. Every column, key columns included, is assigned from the row. Each key
        /// column must exist in the DataSet table. An update that matches no row raises no error,
        /// and progress is still reported for it.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            StringBuilder sbSQLString = new StringBuilder();
            StringBuilder sbCriteria = new StringBuilder();

            try
            {
                if (ds != null)
                {
                    // Throws, and so surfaces as a fault, if TheTableSchemaHolder was never
                    // assigned.
                    TablePrimaryColumns pkColumns = TheTableSchemaHolder["NTRLTS"];

                    // Only the SET part is built once here. The WHERE part depends on each row's
                    // key values and is added inside the loop.
                    sbSQLString.Append("UPDATE NTRLTS SET ");

                    foreach (DataColumn dcColName in ds.Tables["NTRLTS"].Columns)
                    {
                        sbSQLString.Append(dcColName.ColumnName + "=?,");
                    }
                    sbSQLString.Remove(sbSQLString.Length - 1, 1);

                    DataRow[] drResult = ds.Tables["NTRLTS"].Select("SAMPNO = '" + sampNo + "'");

                    int iSamplesCopied = 0;
                    int iTotalSamples = 0;
                    int iPercenatge = 0;

                    if (drResult.Length > 0)
                    {
                        iTotalSamples = drResult.Length;

                        foreach (DataRow drSamp in drResult)
                        {
                            iSamplesCopied = iSamplesCopied + 1;

                            using (OleDbCommand cmd = new OleDbCommand())
                            {
                                // Empties the shared builder so each row's criteria start fresh.
                                sbCriteria.Length = 0;
                                foreach (string pkCol in pkColumns.Columns)
                                {
                                    // Key values go into the text as quoted literals passed
                                    // through FixSingleQuotes4SQL, while SET values are bound as
                                    // parameters. Keys A and B give " A= 'x' AND B= 'y' AND", and
                                    // removing the last three characters leaves " A= 'x' AND B=
                                    // 'y' ". With no key columns, Remove is called on an empty
                                    // builder and fails.
                                    sbCriteria.Append(" " + pkCol + "= '" + CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(drSamp[pkCol], CultureInfo.InvariantCulture)) + "' AND");
                                }
                                sbCriteria.Remove(sbCriteria.Length - 3, 3);

                                cmd.CommandText = sbSQLString.ToString() + " WHERE " + sbCriteria.ToString();
                                cmd.Connection = destConn;

                                // Parameters follow the same column order as the SET list, because
                                // the ? markers bind by position.
                                foreach (DataColumn dcColName in ds.Tables["NTRLTS"].Columns)
                                {
                                    OleDbParameter par = new OleDbParameter("@" + dcColName.ColumnName, dcColName.DataType);

                                    // Same conversion as in InsertCommand, except that the decimal
                                    // check uses the raw string form, so a DBNull decimal is sent
                                    // as "0.0".
                                    if (dcColName.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        par.Value = drSamp[dcColName];
                                    }
                                    else if (dcColName.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(Convert.ToString(drSamp[dcColName])))
                                    {
                                        par.Value = "0.0";
                                    }
                                    else
                                    {
                                        par.Value = Convert.ToString(drSamp[dcColName]);
                                    }

                                    cmd.Parameters.Add(par);
                                }

                                cmd.CommandType = CommandType.Text;
                                cmd.Transaction = destTrans;
                                cmd.ExecuteNonQuery();

                                // For example, 4 rows give 25, 50, 75 and 100.
                                iPercenatge = (100 * iSamplesCopied) / iTotalSamples;

                                ArchiveProgress theProgress = new ArchiveProgress() { SampNo = sampNo, TableName = "NTRLTS", Percentage = iPercenatge };

                                if (theCallback != null)
                                {
                                    theCallback.NotifyProgress(theProgress);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the SET text is attached, because the WHERE clause is kept in sbCriteria.
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sbSQLString.ToString());
                }

                FaultException<LWFaultException> fe = new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
                throw fe;
            }
        }

        /// <summary>
        /// Deletes every NTRLTS row of the sample from the source database in sourceTrans, binding
        /// sampNo as the single positional parameter. The affected-row count is not checked, so a
        /// sample with no rows completes without error.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            StringBuilder sbDelCommand = new StringBuilder();

            try
            {
                sbDelCommand.Append("DELETE FROM NTRLTS WHERE SAMPNO = ? ");

                using (OleDbCommand sourceCommand = new OleDbCommand(sbDelCommand.ToString(), sourceConn))
                {
                    OleDbParameter parSamp = new OleDbParameter();
                    parSamp.Value = sampNo;

                    sourceCommand.Parameters.Add(parSamp);
                    sourceCommand.CommandType = CommandType.Text;
                    sourceCommand.Transaction = sourceTrans;
                    sourceCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sbDelCommand.ToString());
                }

                FaultException<LWFaultException> fe = new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
                throw fe;
            }
        }

        /// <summary>
        /// Empty body. Reading is done by GetDataTable.
        /// </summary>
        public void SelectCommand()
        {
        }

        /// <summary>
        /// Runs one SELECT per string in inClauseStrings, merges each result into the instance
        /// table and returns that table. Each string is placed as written between the IN
        /// parentheses, so it must already be a quoted list such as 'S1','S2'. Rows accumulate
        /// across batches and across calls. A null list returns the table unchanged, and after
        /// Dispose the field is null, so the merge fails and surfaces as a fault.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public DataTable GetDataTable(OleDbConnection conn, IList<string> inClauseStrings, string dbType)
        {
            StringBuilder sbSelCommand = new StringBuilder();

            try
            {
                string strConcatenatedSelectCommand;

                if (inClauseStrings != null)
                {
                    foreach (string strInClauseString in inClauseStrings)
                    {
                        // Resets the builder so the catch block reports the batch that failed, not
                        // all batches joined together.
                        sbSelCommand.Length = 0;

                        sbSelCommand.Append("SELECT * FROM NTRLTS WHERE SAMPNO IN (" + strInClauseString + ")");

                        strConcatenatedSelectCommand = sbSelCommand.ToString();

                        using (OleDbDataAdapter adp = new OleDbDataAdapter(strConcatenatedSelectCommand, conn))
                        {
                            // A temporary DataSet receives each batch and is disposed once its
                            // rows have been merged.
                            using (DataSet ds = new DataSet())
                            {
                                ds.Locale = CultureInfo.InvariantCulture;
                                adp.Fill(ds);

                                if (ds.Tables.Count > 0)
                                {
                                    // Merge copies the batch's rows and columns into the instance
                                    // table, which TheDataTable also exposes to other code.
                                    this.dtNTRlts.Merge(ds.Tables[0]);
                                }
                            }
                        }
                    }
                }

                return this.dtNTRlts;
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sbSelCommand.ToString());
                }

                FaultException<LWFaultException> fe = new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
                throw fe;
            }
        }

        #endregion

        /// <summary>
        /// Counts NTRLTS rows in the destination that match a raw SQL condition, within destTrans,
        /// and returns true when the count is above zero. A null, empty or whitespace condition
        /// returns false without querying. The condition is inserted as SQL text, so callers must
        /// quote and escape its literals.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static bool IsRecordExist(OleDbConnection destConn, OleDbTransaction destTrans, string criteria)
        {
            bool retVal = false;
            StringBuilder sbSQLString = new StringBuilder();

            try
            {
                if (!string.IsNullOrWhiteSpace(criteria))
                {
                    sbSQLString.Append("SELECT COUNT(*) FROM NTRLTS ");
                    sbSQLString.Append(" WHERE " + criteria);

                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.CommandText = sbSQLString.ToString();
                        cmd.Connection = destConn;
                        cmd.CommandType = CommandType.Text;
                        cmd.Transaction = destTrans;
                        object recordCount = cmd.ExecuteScalar();

                        // The null and DBNull checks make an empty scalar result count as false
                        // rather than reaching Convert.ToInt32.
                        if (recordCount != null && recordCount != DBNull.Value && Convert.ToInt32(recordCount, CultureInfo.InvariantCulture) > 0)
                        {
                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sbSQLString.ToString());
                }

                FaultException<LWFaultException> fe = new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
                throw fe;
            }

            return retVal;
        }

        /// <summary>
        /// Tells whether the destination already holds NTRLTS rows for sampNo. Single quotes are
        /// doubled, so O'B becomes 'O''B', and a null sampNo is searched as the empty string.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo)
        {
            StringBuilder sbCriteria = new StringBuilder();
            sbCriteria.Append(" SAMPNO = '" + (sampNo ?? string.Empty).Replace("'", "''") + "'");
            return IsRecordExist(destConn, destTrans, sbCriteria.ToString());
        }

        #region IDisposable Members

        /// <summary>
        /// Releases the accumulated table. After this call, TheDataTable returns null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the managed DataTable only when called from Dispose(). The null check lets
        /// Dispose run more than once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (dtNTRlts != null)
                {
                    dtNTRlts.Dispose();
                    dtNTRlts = null;
                }
            }
        }
        #endregion
    }
}
