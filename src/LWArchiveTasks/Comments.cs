/*
 * Reads, copies and removes the rows of the COMMENTS table for archiving through OleDb.
 * GetDataTable fills one shared DataTable from batches of sample-number lists. InsertCommand and
 * UpdateCommand write one sample's rows from a DataSet to a destination connection. DeleteCommand
 * removes that sample's rows from a source connection, and IsRecordExist counts them at the
 * destination. Connections and transactions come from the caller and are neither opened, committed
 * nor closed here. Every failure is rethrown as a FaultException whose data carries the last SQL
 * text under "LASTSQL".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using System.Text;
using LWDbSchemaCompare;
using LWDataArchive.DataContract;
using LWDataArchive.Interface;
using LWBusinessLayer;
using System.ServiceModel;
using LWFaultDataContract;

namespace LWArchiveTasks
{
    public class Comments : ITaskOperation, IDisposable
    {
        /// <summary>
        /// Holds the rows that GetDataTable merges in across calls, and is handed out by
        /// TheDataTable; Dispose releases it and sets it to null.
        /// </summary>
        DataTable dtComments;
        ArchiveDatabaseType databaseType;

        public DataTable TheDataTable
        {
            get { return dtComments; }
            set { dtComments = value; }
        }

        public ArchiveDatabaseType DatabaseType
        {
            get { return databaseType; }
            set { databaseType = value; }
        }

        /// <summary>
        /// UpdateCommand reads this holder's COMMENTS entry to build its WHERE clause, so it must
        /// be set before that call.
        /// </summary>
        public TableSchemaHolder TheTableSchemaHolder { get; set; }

        public Comments()
        {
            // The table name and invariant locale are fixed here so that later Merge calls and
            // value formatting do not depend on the server culture.
            dtComments = new DataTable("COMMENTS");
            dtComments.Locale = CultureInfo.InvariantCulture;
        }

        #region ITaskOperation Members

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            StringBuilder strBld = new StringBuilder();
            // A null DataSet writes nothing and reports no progress.
            if (ds == null) return;
            try
            {
                // The column list and the "?" placeholders are built once from the COMMENTS
                // table's columns and reused for every row. Each trailing comma is trimmed by the
                // Remove that follows.
                strBld.Append("INSERT INTO COMMENTS (");
                foreach (DataColumn sampColumn in ds.Tables["COMMENTS"].Columns)
                {
                    strBld.Append(sampColumn.ColumnName + ",");
                }
                strBld.Remove(strBld.Length - 1, 1);
                strBld.Append(") VALUES (");
                foreach (DataColumn sampColumn in ds.Tables["COMMENTS"].Columns)
                {
                    strBld.Append("?,");
                }
                strBld.Remove(strBld.Length - 1, 1);
                strBld.Append(")");
                // Only rows whose SAMPNO equals sampNo are written; the text is placed inside
                // quotes in the DataTable filter expression.
                DataRow[] dataRowColl = ds.Tables["COMMENTS"].Select("SAMPNO = '" + sampNo + "'");
                int count = 0;
                int totalCount = 0;
                int percentage = 0;
                if (dataRowColl != null && dataRowColl.Length > 0)
                {
                    totalCount = dataRowColl.Length;
                    foreach (DataRow theRow in dataRowColl)
                    {
                        count++;
                        // OleDb binds "?" placeholders by position, not by the "@" names, so
                        // parameters are added in the same column order used to build the SQL.
                        using (OleDbCommand cmd = new OleDbCommand(strBld.ToString(), destConn))
                        {
                            foreach (DataColumn column in ds.Tables["COMMENTS"].Columns)
                            {
                                OleDbParameter param = new OleDbParameter("@" + column.ColumnName, column.DataType);
                                // DateTime values are passed as they are, so DBNull stays null.
                                // Other values are turned into strings, and Convert.ToString turns
                                // DBNull into an empty string.
                                if (column.DataType.FullName.Equals("System.DateTime"))
                                {
                                    param.Value = theRow[column];
                                }
                                else if (column.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(theRow[column]))))
                                {
                                    // An empty decimal is written as "0.0" rather than an empty
                                    // string.
                                    param.Value = "0.0";
                                }
                                else
                                    param.Value = Convert.ToString(theRow[column]);
                                cmd.Parameters.Add(param);                                
                            }
                            cmd.CommandType = CommandType.Text;
                            cmd.Transaction = destTrans;
                            cmd.ExecuteNonQuery();
                            // Integer percentage of rows written so far; for 3 rows the callback
                            // gets 33, 66 and 100.
                            percentage = 100 * count / totalCount;
                            ArchiveProgress theProgess = new ArchiveProgress() { SampNo = sampNo, TableName = "COMMENTS", Percentage = percentage };
                            if (theCallback != null)
                            {
                                theCallback.NotifyProgress(theProgess);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // LASTSQL is added only when no entry exists, so an entry set by a deeper call is
                // kept. Here it holds the INSERT text with its placeholders, not the values.
                if (!exc.Data.Contains("LASTSQL") && exc.Data["LASTSQL"] == null)
                {
                    exc.Data.Add("LASTSQL", strBld.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exc), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {
            StringBuilder strBld = new StringBuilder();
            StringBuilder whereStrBld = new StringBuilder();
            if (ds == null) return;
            try
            {
                // Throws if TheTableSchemaHolder is unset; the exception is wrapped by the catch
                // below like any other failure.
                TablePrimaryColumns pkCol = TheTableSchemaHolder["COMMENTS"];
                strBld.Append("UPDATE COMMENTS SET ");
                // The SET list covers every column, key columns included, each filled from the
                // same row's value.
                foreach (DataColumn sampColumn in ds.Tables["COMMENTS"].Columns)
                {
                    strBld.Append(sampColumn.ColumnName + "=?,");
                }
                strBld.Remove(strBld.Length - 1, 1);
                DataRow[] dataRowColl = ds.Tables["COMMENTS"].Select("SAMPNO = '" + sampNo + "'");
                int count = 0;
                int totalCount = 0;
                int percentage = 0;
                if (dataRowColl != null && dataRowColl.Length > 0)
                {
                    totalCount = dataRowColl.Length;
                    foreach (DataRow theRow in dataRowColl)
                    {
                        count++;
                        using (OleDbCommand cmd = new OleDbCommand())
                        {
                            // The WHERE builder is reused, so it is cleared for each row. Key
                            // values are inlined as quoted literals after FixSingleQuotes4SQL and
                            // are not passed as parameters.
                            whereStrBld.Length = 0;
                            foreach (string pkColumnName in pkCol.Columns)
                            {
                                whereStrBld.Append(" " + pkColumnName + "= '" + CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(theRow[pkColumnName], CultureInfo.InvariantCulture)) + "' AND");
                            }
                            // Drops the final "AND". With keys ID and SAMPNO the text becomes "
                            // ID= '1' AND SAMPNO= 'S1' ". At least one key column is needed; with
                            // none, Remove gets a negative index and throws.
                            whereStrBld.Remove(whereStrBld.Length - 3, 3);
                            cmd.CommandText = strBld.ToString() + " WHERE " + whereStrBld.ToString();
                            cmd.Connection = destConn;
                            // Parameters are added in column order to match the SET placeholders;
                            // the WHERE clause adds no placeholders.
                            foreach (DataColumn column in ds.Tables["COMMENTS"].Columns)
                            {
                                OleDbParameter param = new OleDbParameter("@" + column.ColumnName, column.DataType);
                                if (column.DataType.FullName.Equals("System.DateTime"))
                                {
                                    param.Value = theRow[column];
                                }
                                else if (column.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(Convert.ToString(theRow[column])))
                                {
                                    param.Value = "0.0";
                                }
                                else
                                    param.Value = Convert.ToString(theRow[column]);
                                cmd.Parameters.Add(param);
                            }
                            cmd.CommandType = CommandType.Text;
                            cmd.Transaction = destTrans;
                            cmd.ExecuteNonQuery();
                            percentage = 100 * count / totalCount;
                            ArchiveProgress theProgess = new ArchiveProgress() { SampNo = sampNo, TableName = "COMMENTS", Percentage = percentage };
                            if (theCallback != null)
                            {
                                theCallback.NotifyProgress(theProgess);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                if (!exc.Data.Contains("LASTSQL") && exc.Data["LASTSQL"] == null)
                {
                    // LASTSQL holds only the SET part, without the WHERE clause of the row that
                    // failed.
                    exc.Data.Add("LASTSQL", strBld.ToString());                    
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exc), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            StringBuilder strBld = new StringBuilder();
            try
            {
                strBld.Append("DELETE FROM COMMENTS WHERE SAMPNO = ? ");
                using (OleDbCommand cmd = new OleDbCommand(strBld.ToString(), sourceConn))
                {
                    // The unnamed parameter fills the single "?" placeholder by position.
                    cmd.Parameters.Add(new OleDbParameter() { Value = sampNo });
                    cmd.CommandType = CommandType.Text;
                    cmd.Transaction = sourceTrans;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                if (!exc.Data.Contains("LASTSQL") && exc.Data["LASTSQL"] == null)
                {
                    exc.Data.Add("LASTSQL", strBld.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exc), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        public void SelectCommand()
        {

        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public DataTable GetDataTable(OleDbConnection conn, IList<string> inClauseStrings, string dbType)
        {
            StringBuilder strBld = new StringBuilder();
            try
            {
                // A null list runs no query and returns dtComments with whatever it already holds.
                if (inClauseStrings != null)
                {
                    foreach (string inClauseStr in inClauseStrings)
                    {
                        // The builder is cleared for each batch, so LASTSQL on failure names the
                        // batch whose query failed.
                        strBld.Length = 0;
                        strBld.Append("SELECT * FROM COMMENTS WHERE SAMPNO IN (" + inClauseStr + ")");                        
                        using (OleDbDataAdapter dap = new OleDbDataAdapter(strBld.ToString(), conn))
                        {
                            using (DataSet retDataSet = new DataSet())
                            {
                                retDataSet.Locale = CultureInfo.InvariantCulture;
                                dap.Fill(retDataSet);
                                if (retDataSet.Tables.Count > 0)
                                {
                                    // Merge adds the rows to the shared table rather than
                                    // replacing them, so rows from earlier batches and earlier
                                    // calls remain. With no primary key on the table, the same
                                    // rows merged twice appear twice.
                                    dtComments.Merge(retDataSet.Tables[0]);
                                }
                            }
                        }
                    }
                }
                // The same instance is returned each time, not a copy. After Dispose it is null,
                // so the Merge call above fails and is reported as a FaultException.
                return dtComments;
            }
            catch (Exception exc)
            {
                if (!exc.Data.Contains("LASTSQL") && exc.Data["LASTSQL"] == null)
                {
                    exc.Data.Add("LASTSQL", strBld.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exc), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static bool IsRecordExist(OleDbConnection destConn, OleDbTransaction destTrans, string criteria)
        {
            bool result = false;
            StringBuilder strBld = new StringBuilder();
            try
            {
                // Null, empty or whitespace-only criteria return false without querying.
                if (!string.IsNullOrWhiteSpace(criteria))
                {
                    strBld.Append("SELECT COUNT(*) FROM COMMENTS ");
                    // criteria is appended as it stands after WHERE, so the caller must supply
                    // complete, escaped SQL.
                    strBld.Append(" WHERE " + criteria);
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.CommandText = strBld.ToString();
                        cmd.Connection = destConn;
                        cmd.CommandType = CommandType.Text;
                        cmd.Transaction = destTrans;
                        object recordCount = cmd.ExecuteScalar();
                        // A null or DBNull scalar counts as no record; otherwise any count above
                        // zero means a record exists.
                        if (recordCount != null && recordCount != DBNull.Value && Convert.ToInt32(recordCount, CultureInfo.InvariantCulture) > 0)
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                if (!exc.Data.Contains("LASTSQL") && exc.Data["LASTSQL"] == null)
                {
                    exc.Data.Add("LASTSQL", strBld.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exc), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
            return result;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo)
        {
            StringBuilder strBld = new StringBuilder();
            // Doubles single quotes and treats null as empty text, so O'Brien becomes SAMPNO =
            // 'O''Brien'. The DataSet argument plays no part in the check.
            strBld.Append(" SAMPNO = '" + (sampNo ?? string.Empty).Replace("'", "''") + "'");
            return IsRecordExist(destConn, destTrans, strBld.ToString());
        }
        
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the managed DataTable is released, and only when disposing is true; a second call
        /// finds dtComments null and does nothing.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (dtComments != null)
                {
                    dtComments.Dispose();
                    dtComments = null;
                }
            }
        }

        
        #endregion
    }
}
