/*
 * Runs the same archive steps for the SAMPLE table. GetDataTable gathers source rows for batches
 * of sample numbers into the instance table, and InsertCommand and UpdateCommand write one
 * sample's rows from a DataSet table named SAMPLE into a destination inside the caller's
 * transaction. DeleteCommand removes the sample from the source inside the source transaction.
 * Compared with the SAMPMAILLIST operation, column names are written without quotes and row values
 * are mostly bound as their original objects rather than as strings. UpdateCommand needs
 * TheTableSchemaHolder assigned first, and every failure is re-raised as a FaultException whose
 * underlying exception carries the SQL text under LASTSQL.
 */
using System;
using System.ServiceModel;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Globalization;

using  LWDataArchive.DataContract;
using  LWDataArchive.Interface;
using  LWFaultDataContract;
using  LWBusinessLayer;
using  LWDbSchemaCompare;

namespace LWArchiveTasks
{    
    /// <summary>
    /// Archive task operation for the SAMPLE table
    /// </summary>
    public class Sample : ITaskOperation, IDisposable
    {        
        /// <summary>
        /// Holds the rows merged by GetDataTable; this object creates it and releases it in
        /// Dispose.
        /// </summary>
        private DataTable dtSample;                 
        /// <summary>
        /// UpdateCommand compares it with ArchiveDatabaseType.SQL to pick SQL Server date
        /// formatting, and treats any other value as Oracle.
        /// </summary>
        private ArchiveDatabaseType  databaseType;      
        /// <summary>
        /// Supplies the SAMPLE key columns for UpdateCommand and is used without a null check
        /// there.
        /// </summary>
        private TableSchemaHolder theTableSchemaHolder;

        /// <summary>
        /// TheDataTable
        /// </summary>
        public DataTable TheDataTable
        {
            // Hands out the live table, not a copy.
            get { return dtSample; }
            set { dtSample = value; }
        }

        /// <summary>
        /// DatabaseType
        /// </summary>
        public ArchiveDatabaseType DatabaseType
        {        
            get { return databaseType; }            
            set { databaseType = value; }
        }

        /// <summary>
        /// TheTableSchemaHolder
        /// </summary>
        public TableSchemaHolder TheTableSchemaHolder
        {
            get { return theTableSchemaHolder; }
            // Only UpdateCommand reads this value.
            set { theTableSchemaHolder = value; }
        }

        /// <summary>
        /// Sample
        /// </summary>
        public Sample()
        {            
            // Named after the database table with an invariant locale; columns arrive with the
            // first merge in GetDataTable.
            dtSample = new DataTable("SAMPLE");
            dtSample.Locale = CultureInfo.InvariantCulture;               
        }
                
        /// <summary>
        /// InsertCommand
        /// </summary>
        /// <param name="ds"> DataSet </param>
        /// <param name="destConn"> OleDbConnection </param>
        /// <param name="destTrans"> OleDbTransaction</param>
        /// <param name="sampNo"> Sample number </param>
        /// <param name="theCallback">callback</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {                       
            // Sample file is updated synchronously. So throw exception if error occurred
            StringBuilder sbInsert = new StringBuilder();
            try
            {
                // Null ds means nothing is written and the method returns quietly.
                if (ds != null)
                {                    
                    sbInsert.Append("INSERT INTO SAMPLE (");

                    DataRow[] dRows;

                    foreach (DataColumn dcColumn in ds.Tables["SAMPLE"].Columns)
                    {
                        // Names are appended as they appear in the DataSet, without quoting, so
                        // each has to be a valid bare identifier on the destination. Example:
                        // columns SAMPNO and DESCR give INSERT INTO SAMPLE (SAMPNO,DESCR) VALUES
                        // (?,?).
                        sbInsert.Append(dcColumn.ColumnName + ",");                        
                    }

                    // Removes the comma after the last column name.
                    sbInsert.Remove(sbInsert.Length - 1, 1);
                    sbInsert.Append(") VALUES (");

                    foreach (DataColumn dc in ds.Tables["SAMPLE"].Columns)
                    {
                        // Positional markers, one per column, matched later by parameters added in
                        // the same column order.
                        sbInsert.Append("?,");                        
                    }
                    
                    sbInsert.Remove(sbInsert.Length - 1, 1);
                    sbInsert.Append(")");
                    
                    // Selects this sample's rows from the in-memory table with a DataTable filter
                    // expression; an empty result ends the method without any insert.
                    dRows = ds.Tables["SAMPLE"].Select("SAMPNO = '" + sampNo + "'");
                    if (dRows.Length != 0)
                    {
                        foreach (DataRow dr in dRows)
                        {
                            // One command per row with freshly built parameters.
                            using (OleDbCommand cmdInsert = new OleDbCommand(sbInsert.ToString(), destConn))
                            {
                                foreach (DataColumn dcColumn in ds.Tables["SAMPLE"].Columns)
                                {
                                    OleDbParameter myParameter = new OleDbParameter("@" + dcColumn.ColumnName, dcColumn.DataType);
                                    if (dcColumn.DataType.FullName.Equals("System.Decimal") && String.IsNullOrEmpty(LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(dr[dcColumn]))))
                                    {
                                        // An empty decimal value, such as DBNull, is sent as the
                                        // text 0.0.
                                        myParameter.Value = "0.0";
                                    }
                                    else
                                    {                                    
                                        // All other values, DateTime and DBNull included, go to
                                        // the provider as the original row object, not converted
                                        // to text.
                                        myParameter.Value = dr[dcColumn];
                                    }

                                    cmdInsert.Parameters.Add(myParameter);
                                }

                                cmdInsert.CommandType = CommandType.Text;
                                // Binds to the caller's transaction; the caller decides whether to
                                // commit.
                                cmdInsert.Transaction = destTrans;
                                cmdInsert.ExecuteNonQuery();                                
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                if (!exp.Data.Contains("LASTSQL") && exp.Data["LASTSQL"] == null)
                {
                    // Records the INSERT text built so far if LASTSQL is not already in the
                    // exception data.
                    exp.Data.Add("LASTSQL", sbInsert.ToString());
                }
                // Turns the failure into a typed fault with reason text LWEXCEPTION.
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exp), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }            
        }
        
        
        /// <summary>
        /// UpdateCommand
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="destConn">OleDbConnection</param>
        /// <param name="destTrans">OleDbTransaction</param>
        /// <param name="sampNo">Sample number</param>
        /// <param name="theCallback">callback</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        public void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback)
        {                       
            // Sample file is updated synchronously. So throw exception if error occurred
            StringBuilder sbUpdate = new StringBuilder();            
            // Rebuilt for each row; cleared at the top of the loop.
            StringBuilder sbCriteria = new StringBuilder();
            try
            {
                if (ds != null)
                {
                    // The key column names; each one has to be a column of the incoming SAMPLE
                    // rows.
                    TablePrimaryColumns thePrimaryColumns = TheTableSchemaHolder["SAMPLE"];

                    sbUpdate.Append("UPDATE SAMPLE SET ");

                    DataRow[] dRows;
                    foreach (DataColumn dcColumn in ds.Tables["SAMPLE"].Columns)
                    {
                        // Every incoming column, keys included, is set as NAME = ? in column
                        // order.
                        sbUpdate.Append(dcColumn.ColumnName + " = ?,");                        
                    }
                    sbUpdate.Remove(sbUpdate.Length - 1, 1);

                    // Rows of the in-memory SAMPLE table whose SAMPNO equals sampNo; none means no
                    // updates.
                    dRows = ds.Tables["SAMPLE"].Select("SAMPNO = '" + sampNo + "'");
                    if (dRows.Length != 0)
                    {
                        foreach (DataRow dr in dRows)
                        {                            
                            using (OleDbCommand cmdUpdate = new OleDbCommand())
                            {                    
                                sbCriteria.Length = 0;

                                foreach (string pkName in thePrimaryColumns.Columns)
                                {
                                    // Builds one NAME= 'value' AND clause per key, quoting every
                                    // key value as a string after FixSingleQuotes4SQL.
                                    sbCriteria.Append(" " + pkName + "= '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(dr[pkName], CultureInfo.InvariantCulture)) + "' AND");
                                }
                    
                                // Strips the last AND; an empty key list leaves nothing to strip,
                                // and the resulting exception becomes a fault.
                                sbCriteria.Remove(sbCriteria.Length - 3, 3);     
                                
                                // The UPDATE's WHERE is taken now, so it uses the keys only; the
                                // MODDATE condition added next reaches only the existence check.
                                cmdUpdate.CommandText = sbUpdate.ToString() + " WHERE " + sbCriteria.ToString();

                                if (!String.IsNullOrWhiteSpace(Convert.ToString(dr["MODDATE"], CultureInfo.InvariantCulture)))
                                {
                                    // With a non-blank MODDATE, a destination row counts only if
                                    // its MODDATE is earlier than the incoming value, so a row
                                    // whose destination copy is the same age or newer is not
                                    // updated.
                                    sbCriteria.Append(" AND MODDATE < " + CommonFunctions.QueryDateTime(Convert.ToDateTime(dr["MODDATE"], CultureInfo.InvariantCulture), (DatabaseType == ArchiveDatabaseType.SQL ? "SQLServer" : "Oracle")));
                                }
                        
                                // A row with no qualifying destination row is silently skipped.
                                if (IsRecordExist(destConn, destTrans, sbCriteria.ToString()))
                                {              
                                    cmdUpdate.Connection = destConn;
                                     foreach (DataColumn dc in ds.Tables["SAMPLE"].Columns)
                                     {
                                        OleDbParameter myParameter = new OleDbParameter("@" + dc.ColumnName, dc.DataType);   
                                        // Values are bound as the original row objects, with no
                                        // empty-decimal substitution as in InsertCommand.
                                        myParameter.Value = dr[dc];
                                        cmdUpdate.Parameters.Add(myParameter);                                        
                                     }

                                    cmdUpdate.CommandType = CommandType.Text;
                                    cmdUpdate.Transaction = destTrans;  
                                    // With the same transaction as the existence check, the check
                                    // and the update see the same uncommitted state.
                                    cmdUpdate.ExecuteNonQuery();
                                }                                
                            } 
                        }
                    }
                }                
            }
            catch (Exception exp)
            {
                if (!exp.Data.Contains("LASTSQL") && exp.Data["LASTSQL"] == null)
                {
                    // LASTSQL receives the SET part of the statement, not the WHERE clause.
                    exp.Data.Add("LASTSQL", sbUpdate.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exp), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }                      
        }

        /// <summary>
        /// DeleteCommand
        /// </summary>
        /// <param name="sourceConn"> OleDbConnection </param>
        /// <param name="sourceTrans"> OleDbTransaction </param>
        /// <param name="sampNo">Sample number to delete</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {            
            StringBuilder sbDelete = new StringBuilder();
            try
            {               
                // Deletes all SAMPLE rows for the bound sample number; zero affected rows does not
                // raise.
                sbDelete.Append("DELETE FROM SAMPLE WHERE SAMPNO = ? ");

                using (OleDbCommand cmdDelete = new OleDbCommand(sbDelete.ToString(), sourceConn))
                {
                    cmdDelete.Parameters.Add(new OleDbParameter() { Value = sampNo });
                    cmdDelete.CommandType = CommandType.Text;
                    // Part of the source transaction passed in, so a rollback by the caller
                    // restores the rows.
                    cmdDelete.Transaction = sourceTrans;
                    cmdDelete.ExecuteNonQuery();
                }                
            }
            catch (Exception exp)
            {
                if (!exp.Data.Contains("LASTSQL") && exp.Data["LASTSQL"] == null)
                {
                    exp.Data.Add("LASTSQL", sbDelete.ToString());
                }

                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exp), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// SelectCommand
        /// </summary>
        public void SelectCommand()
        {           
        }

        /// <summary>
        /// GetDataTable
        /// </summary>
        /// <param name="conn">OleDbConnection</param>
        /// <param name="inClauseStrings">List for sample numbers</param>
        /// <param name="dbType">database type</param>
        /// <returns>DataTable with archive data</returns>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public DataTable GetDataTable(OleDbConnection conn, IList<String> inClauseStrings, string dbType)
        {     
            StringBuilder sbSelect = new StringBuilder();
            try {
                // A null list skips querying and returns the current table.
                if (inClauseStrings != null)
                {                    
                    foreach (string inClause in inClauseStrings)
                    {
                        sbSelect.Length = 0;
                        // The list entry is inserted verbatim between the parentheses, so it must
                        // be a complete SQL value list such as 'S1','S2'.
                        sbSelect.Append("SELECT * FROM SAMPLE WHERE SAMPNO IN (" + inClause + ")");

                        using (OleDbDataAdapter daSelectSample = new OleDbDataAdapter(sbSelect.ToString(), conn))
                        {
                            using (DataSet ds = new DataSet())
                            {
                                ds.Locale = CultureInfo.InvariantCulture;

                                // Fill opens a closed connection for the call and closes it
                                // afterwards.
                                daSelectSample.Fill(ds);

                                if (ds.Tables.Count > 0)
                                {
                                    // Merges through the property, so a table assigned via
                                    // TheDataTable receives the rows.
                                    this.TheDataTable.Merge(ds.Tables[0]);
                                }
                            }
                        }
                    }                  
                }

                // The returned table is owned by this object and is disposed with it.
                return TheDataTable;
            }
            catch (Exception exp) 
            {
                if (!exp.Data.Contains("LASTSQL") && exp.Data["LASTSQL"] == null)
                {
                    exp.Data.Add("LASTSQL", sbSelect.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exp), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }                        
        }

        /// <summary>
        /// Returns true when at least one SAMPLE row matches the given WHERE text within the
        /// transaction; blank criteria return false without touching the database.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
            MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private static bool IsRecordExist(OleDbConnection destConn, OleDbTransaction destTrans, string criteria)
        {
            bool recordExist = false;

            StringBuilder existSql = new StringBuilder();

            try
            {
                if (!String.IsNullOrWhiteSpace(criteria))
                {
                    existSql.Append("SELECT COUNT(*) FROM SAMPLE ");
                    // The criteria text is used verbatim after WHERE.
                    existSql.Append(" WHERE " + criteria);

                    using (OleDbCommand existCommand = new OleDbCommand())
                    {
                        existCommand.CommandText = existSql.ToString();
                        existCommand.Connection = destConn;
                        existCommand.CommandType = CommandType.Text;
                        existCommand.Transaction = destTrans;

                        Object existCount = existCommand.ExecuteScalar();
                        // A null, DBNull or zero count all mean no record.
                        if (existCount != null && existCount != DBNull.Value && Convert.ToInt32(existCount, CultureInfo.InvariantCulture) > 0)
                            recordExist = true;
                    }
                }
            }
            catch (Exception exp)
            {
                if (!exp.Data.Contains("LASTSQL") && exp.Data["LASTSQL"] == null)
                {
                    exp.Data.Add("LASTSQL", existSql.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(exp), new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }

            return recordExist;
        }

        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo)
        {
            StringBuilder sbCriteria = new StringBuilder();                 
            // Doubles single quotes and treats a null sample number as empty before matching on
            // SAMPNO alone.
            sbCriteria.Append(" SAMPNO = '" + (sampNo ?? String.Empty).Replace("'", "''") + "'");
            return IsRecordExist(destConn, destTrans, sbCriteria.ToString());
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Frees the table and skips finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"> flag for disposing </param> 
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A second Dispose finds the field already null and does nothing.
                if (dtSample != null)
                {
                    this.dtSample.Dispose();
                    this.dtSample = null;
                }                
            }            
        }
    }    
}
