/*
 * Moves LABOBJOBJECTS rows that belong to samples between OLE DB databases. GetDataTable reads a
 * sample's SAMPLE rows and SAMP_ANALYSIS rows from a source connection into the table this object
 * holds. InsertCommand and UpdateCommand write rows from a supplied data set to a destination
 * inside the caller's transaction, and DeleteCommand removes a sample's rows from a source. A
 * SAMPLE row belongs to a sample when its OBJID equals the sample number, and a SAMP_ANALYSIS row
 * when its OBJID matches the LIKE pattern sampNo + "_|_%". The write methods report progress
 * through an optional callback: the SAMPLE pass covers 0–50 percent and the analysis pass covers
 * 50–100. Errors are rethrown as FaultException<LWFaultException>, and most catch blocks first
 * store the SQL they built under "LASTSQL".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.ServiceModel;
using System.Text;
using System.Globalization;
using LWDataArchive.DataContract;
using LWDataArchive.Interface;
using LWDbSchemaCompare;
using LWBusinessLayer;
using LWFaultDataContract;

namespace LWArchiveTasks
{
    /// <summary>
    /// LabObjObjects Internal table
    /// </summary>
    public class LabObjObjects:ITaskOperation, IDisposable
    {
        /// <summary>
        /// Table that GetDataTable fills. Every read merges into it, and nothing clears it, so rows
        /// from one call stay for the next calls on the same instance.
        /// </summary>
        private DataTable dtLabObjObjects;
        /// <summary>
        /// In UpdateCommand, picks the date literal syntax for the MODDATE comparison:
        /// ArchiveDatabaseType.SQL selects SQL Server, and any other value selects Oracle.
        /// </summary>
        private ArchiveDatabaseType databaseType;

        /// <summary>
        /// Gets or sets the sql server data table.
        /// </summary>
        /// <value>The data table.</value>
        public DataTable TheDataTable
        {
            get { return dtLabObjObjects; }
            set { dtLabObjObjects = value; }
        }

        /// <summary>
        /// Gets or sets the type of the database.
        /// </summary>
        /// <value>The type of the database.</value>
        public ArchiveDatabaseType DatabaseType
        {
            get { return databaseType; }
            set { databaseType = value; }
        }
        
        /// <summary>
        /// Holds the destination primary key columns by table name. UpdateCommand reads the
        /// "LABOBJOBJECTS" entry for SAMPLE rows, so this property must be set before UpdateCommand
        /// is called.
        /// </summary>
        public TableSchemaHolder TheTableSchemaHolder
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the LabObjObjects class.
        /// </summary>
        public LabObjObjects()
        {
            // Starts with no columns. The first Merge in GetDataTable adds the source's columns.
            // The invariant locale keeps value formatting and comparison inside the table
            // independent of the machine's culture.
            dtLabObjObjects = new DataTable("LABOBJOBJECTS");
            dtLabObjObjects.Locale = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Doubles single quotes so the value can be placed inside a SQL string literal
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>Escaped value</returns>
        private static string EscapeSqlValue(string value)
        {
            // Null stays null. Otherwise each single quote is doubled, so O'Neil becomes O''Neil.
            // Callers use this for values that they join into criteria strings, which
            // IsRecordExist and DeleteSpecificRecord then run as raw SQL.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Splits a comma separated list of quoted values into its values
        /// </summary>
        /// <param name="inClause">In clause string</param>
        /// <returns>Values</returns>
        private static IList<string> SplitInClause(string inClause)
        {
            // Reverses the quoting used in an IN-clause string so that each value can be passed as
            // a parameter. For example, "'S1', 'S''2'" gives S1 and S'2.
            List<string> values = new List<string>();
            foreach (string item in inClause.Split(','))
            {
                string value = item.Trim();
                // The quotes are stripped only when a trimmed item both starts and ends with one
                // and is at least two characters long. Any other item, such as S1 or a lone quote,
                // is kept as is after trimming.
                if (value.Length >= 2 && value.StartsWith("'", StringComparison.Ordinal) && value.EndsWith("'", StringComparison.Ordinal))
                {
                    value = value.Substring(1, value.Length - 2).Replace("''", "'");
                }
                values.Add(value);
            }
            return values;
        }

        /// <summary>
        /// Insert data
        /// </summary>
        /// <param name="ds">Data</param>
        /// <param name="destConn">Destination connection</param>
        /// <param name="destTrans">Transaction</param>
        /// <param name="sampNo">Sample Number</param>
        /// <param name="theCallback">Callback</param>
        public void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans,
           string sampNo, ISampleArchiveCallBack theCallback)
        {
            // sqlScript keeps the INSERT text outside the try, so the catch can report it as
            // LASTSQL. selectStr is reused as the per-row key criteria.
            StringBuilder sqlScript = new StringBuilder();
            StringBuilder selectStr = new StringBuilder();
            try
            {
                if (ds != null)
                {
                    // Builds one statement for all rows, for example "INSERT INTO LABOBJOBJECTS
                    // (A,B) VALUES (?,?)", with one placeholder for each column in column order.
                    // OLE DB binds "?" by position and ignores parameter names, so the parameters
                    // added later must follow the same column order.
                    sqlScript.Append("INSERT INTO LABOBJOBJECTS (");
                    foreach (DataColumn MyCol in ds.Tables["LABOBJOBJECTS"].Columns)
                    {
                        sqlScript.Append(MyCol.ColumnName + ",");
                    }
                    sqlScript.Remove(sqlScript.Length - 1, 1);     //Remove the last ',' in the string
                    sqlScript.Append(") VALUES (");
                    foreach (var myCol in ds.Tables["LABOBJOBJECTS"].Columns)
                    {
                        sqlScript.Append("?,");
                    }
                    sqlScript.Remove(sqlScript.Length - 1, 1);     //Remove the last ',' in the string
                    sqlScript.Append(")");
                    // Takes only the SAMPLE rows of this sample from the supplied data set. Other
                    // rows in the table are handled by the analysis pass or not at all.
                    DataRow[] drCollect = ds.Tables["LABOBJOBJECTS"].Select("OBJTYPE = 'SAMPLE' AND OBJID = '" + sampNo + "'");
                    int startNum = 0;
                    int totalCount = 0;
                    int currentPercent = 0;
                    if (drCollect.Length > 0)
                    {
                        totalCount = drCollect.Length;
                        foreach (DataRow row in drCollect)
                        {
                            startNum++;                         
                            // A new command is made for each row because its parameter list is
                            // rebuilt from that row's values.
                            using (OleDbCommand cmd = new OleDbCommand(sqlScript.ToString(), destConn))
                            {
                                //Check Insertion
                                selectStr.Length = 0;
                                // OBJTYPE, OBJID and OBJNUMB identify the destination row that
                                // this source row replaces. The values are escaped because the
                                // criteria text is run as literal SQL.
                                selectStr.Append(" OBJTYPE = 'SAMPLE' AND OBJID = '" + EscapeSqlValue(sampNo) + "' AND OBJNUMB = '" + EscapeSqlValue(Convert.ToString(row["OBJNUMB"], CultureInfo.InvariantCulture)) + "'");
                                // Any existing copy is deleted before the insert, so archiving the
                                // same sample again replaces rows rather than adding duplicates.
                                // The delete and the insert both run in destTrans.
                                if (IsRecordExist(destConn, destTrans, selectStr.ToString()))
                                {
                                    DeleteSpecificRecord(destConn, destTrans, selectStr.ToString());
                                }
                                foreach (DataColumn MyCol in ds.Tables["LABOBJOBJECTS"].Columns)
                                {
                                    // Each value is typed by its source column. The values are
                                    // then set in one of three ways below.
                                    System.Data.OleDb.OleDbParameter param = new System.Data.OleDb.OleDbParameter("@" + MyCol.ColumnName, MyCol.DataType);
                                    if (MyCol.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        // DateTime values are passed unchanged, so a DBNull date
                                        // stays null in the destination.
                                        param.Value = row[MyCol];
                                    }
                                    else if (MyCol.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(row[MyCol]))))
                                    {
                                        // Convert.ToString of DBNull gives an empty string, so an
                                        // empty or null decimal is written as 0.0 instead of an
                                        // empty string.
                                        param.Value = "0.0";
                                    }
                                    else
                                    {
                                        // All other types are sent as text. A DBNull value becomes
                                        // an empty string, not a database null.
                                        param.Value = Convert.ToString(row[MyCol]);
                                    }
                                    cmd.Parameters.Add(param);
                                }
                                cmd.CommandType = CommandType.Text;
                                cmd.Transaction = destTrans;
                                cmd.ExecuteNonQuery();
                                // Uses integer division. With 3 rows, startNum 1, 2 and 3 give 33,
                                // 66 and 100.
                                currentPercent = 100 * startNum / totalCount;
                                // Halving maps the SAMPLE pass onto 0–50, so the 3-row example
                                // reports 16, 33 and 50.
                                var p = new ArchiveProgress
                                {
                                    SampNo = sampNo,
                                    TableName = "LABOBJOBJECTS",
                                    Percentage = currentPercent / 2
                                };
                                // The callback is optional. Without it the rows are still written,
                                // but no progress is sent.
                                if (theCallback != null)
                                {
                                    theCallback.NotifyProgress(p);
                                }
                            }
                        }
                    }
                    // The second pass selects the SAMP_ANALYSIS rows whose OBJID matches the
                    // pattern built from the sample number.
                    drCollect = ds.Tables["LABOBJOBJECTS"].Select("OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE ('" + sampNo + "_|_%')");

                    // The counters are reset so that the analysis pass computes its own percentage
                    // from its own row count.
                    startNum = 0;
                    totalCount = 0;
                    currentPercent = 0;

                    if (drCollect.Length > 0)
                    {
                        totalCount = drCollect.Length;
                        foreach (DataRow row in drCollect)
                        {
                            startNum++;
                            
                            using (OleDbCommand cmd = new OleDbCommand(sqlScript.ToString(), destConn))
                            {

                                //Check Insertion
                                selectStr.Length = 0;
                                // The row's own OBJID is used here, not sampNo, because analysis
                                // rows have OBJIDs that extend the sample number.
                                selectStr.Append(" OBJTYPE = 'SAMP_ANALYSIS' AND OBJID = '" + EscapeSqlValue(Convert.ToString(row["OBJID"], CultureInfo.InvariantCulture)) + "' AND OBJNUMB = '" + EscapeSqlValue(Convert.ToString(row["OBJNUMB"], CultureInfo.InvariantCulture)) + "'");
                                if (IsRecordExist(destConn, destTrans, selectStr.ToString()))
                                {
                                    DeleteSpecificRecord(destConn, destTrans, selectStr.ToString());
                                }
                                foreach (DataColumn MyCol in ds.Tables["LABOBJOBJECTS"].Columns)
                                {
                                    System.Data.OleDb.OleDbParameter param = new System.Data.OleDb.OleDbParameter("@" + MyCol.ColumnName, MyCol.DataType);
                                    if (MyCol.DataType.FullName.Equals("System.DateTime"))
                                    {
                                        param.Value = row[MyCol];
                                    }
                                    else if (MyCol.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(Convert.ToString(row[MyCol])))
                                    {
                                        param.Value = "0.0";
                                    }
                                    else
                                    {
                                        param.Value = Convert.ToString(row[MyCol]);
                                    }
                                    cmd.Parameters.Add(param);
                                }
                                cmd.CommandType = CommandType.Text;
                                cmd.Transaction = destTrans;
                                cmd.ExecuteNonQuery();
                                currentPercent = 100 * startNum / totalCount;
                                // Adding 50 maps this pass onto 50–100. With 2 rows, it reports 25
                                // + 50 = 75 and then 100.
                                var p = new ArchiveProgress
                                {
                                    SampNo = sampNo,
                                    TableName = "LABOBJOBJECTS",
                                    Percentage = currentPercent / 2 + 50
                                };
                                if (theCallback != null)
                                {
                                    theCallback.NotifyProgress(p);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Attaches the statement built so far for diagnostics before wrapping, unless the
                // exception already carries one.
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlScript.ToString());
                }
                // Every failure leaves this method as a FaultException with the reason text
                // "LWEXCEPTION". The original exception is converted by
                // LWFaultException.GetLWFaultException.
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Update data
        /// </summary>
        /// <param name="ds">Data</param>
        /// <param name="destConn">Destination connection</param>
        /// <param name="destTrans">Transaction</param>
        /// <param name="sampNo">Sample Number</param>
        /// <param name="theCallback">Callback</param>
        public void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans,
            string sampNo, ISampleArchiveCallBack theCallback)
        {
            // Updates destination rows that already exist and skips source rows with no matching
            // destination row, so it never inserts.
            StringBuilder sqlScript = new StringBuilder();
            StringBuilder selectStr = new StringBuilder();
            try
            {
                if (ds != null)
                {
                    //Add the destination primary key into the criteria
                    TablePrimaryColumns destPrimaryColumns = TheTableSchemaHolder["LABOBJOBJECTS"];

                    // Builds "UPDATE LABOBJOBJECTS SET A=?,B=?" over every column, including the
                    // key columns. A WHERE clause is added for each row.
                    sqlScript.Append("UPDATE LABOBJOBJECTS SET ");
                    foreach (DataColumn myCol in ds.Tables["LABOBJOBJECTS"].Columns)
                    {
                        sqlScript.Append(myCol.ColumnName + "=?,");
                    }
                    sqlScript.Remove(sqlScript.Length - 1, 1);     //Remove the last ',' in the string

                    // SAMPLE rows for this sample. Their WHERE clause comes from the destination
                    // key columns in TheTableSchemaHolder.
                    DataRow[] drCollect = ds.Tables["LABOBJOBJECTS"].Select("OBJTYPE = 'SAMPLE' AND OBJID = '" + sampNo + "'");

                    int startNum = 0;
                    int totalCount = 0;
                    int currentPercent = 0;
                    if (drCollect.Length > 0)
                    {
                        totalCount = drCollect.Length;

                        foreach (DataRow row in drCollect)
                        {
                            startNum++;

                            using (OleDbCommand cmd = new OleDbCommand())
                            {
                                selectStr.Length = 0;
                                // One equality is added for each destination key column. Every key
                                // column must exist in the row. For key columns OBJTYPE and OBJID,
                                // this gives " OBJTYPE= 'SAMPLE' AND OBJID= 'S1' AND".
                                foreach (string col in destPrimaryColumns.Columns)
                                {
                                    selectStr.Append(" " + col + "= '" + CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(row[col], CultureInfo.InvariantCulture)) + "' AND");
                                }
                                // Drops the trailing "AND" and leaves a trailing space. This needs
                                // at least one key column, or the Remove has fewer than three
                                // characters to drop.
                                selectStr.Remove(selectStr.Length - 3, 3);     //Remove the last 'AND' in the string
                                // The command text is fixed here, before the MODDATE condition is
                                // added. As a result, the UPDATE itself matches on the key alone.
                                cmd.CommandText = sqlScript.ToString() + " WHERE " + selectStr.ToString();
                                //Avoid to overwriting newest records
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(row["MODDATE"], CultureInfo.InvariantCulture)))
                                {
                                    // The date condition goes only into the existence check. The
                                    // update therefore runs only when the destination row is older
                                    // than the source row. A blank MODDATE leaves the check on the
                                    // key alone. QueryDateTime formats the date for SQL Server or
                                    // Oracle, depending on DatabaseType.
                                    selectStr.Append(" AND MODDATE < " + CommonFunctions.QueryDateTime(Convert.ToDateTime(row["MODDATE"], CultureInfo.InvariantCulture), DatabaseType == ArchiveDatabaseType.SQL ? "SQLServer" : "Oracle"));
                                }
                                //Check Insertion
                                if (IsRecordExist(destConn, destTrans, selectStr.ToString()))
                                {
                                    // The connection is attached only when the update will run. A
                                    // row that fails the check is skipped and sends no progress,
                                    // so the reported percentage can jump ahead.
                                    cmd.Connection = destConn;
                                    foreach (DataColumn MyCol in ds.Tables["LABOBJOBJECTS"].Columns)
                                    {
                                        System.Data.OleDb.OleDbParameter param =
                                            new System.Data.OleDb.OleDbParameter("@" + MyCol.ColumnName, MyCol.DataType);
                                        if (MyCol.DataType.FullName.Equals("System.DateTime"))
                                        {
                                            param.Value = row[MyCol];
                                        }
                                        else if (MyCol.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(Convert.ToString(row[MyCol])))
                                        {
                                            param.Value = "0.0";
                                        }
                                        else
                                        {
                                            param.Value = Convert.ToString(row[MyCol]);
                                        }
                                        cmd.Parameters.Add(param);
                                    }

                                    cmd.CommandType = CommandType.Text;
                                    cmd.Transaction = destTrans;
                                    cmd.ExecuteNonQuery();
                                    // Same scaling as in InsertCommand, based on the position of
                                    // the row among all the selected rows, not among the rows
                                    // actually updated.
                                    currentPercent = 100 * startNum / totalCount;
                                    var p = new ArchiveProgress
                                    {
                                        SampNo = sampNo,
                                        TableName = "LABOBJOBJECTS",
                                        Percentage = currentPercent / 2
                                    };
                                    if (theCallback != null)
                                    {
                                        theCallback.NotifyProgress(p);
                                    }
                                }
                            }
                        }
                    }
                    // In the analysis pass, the row's OBJID and OBJNUMB form the key, so
                    // TheTableSchemaHolder is not needed for these rows.
                    drCollect = ds.Tables["LABOBJOBJECTS"].Select("OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE ('" + sampNo + "_|_%')");

                    startNum = 0;
                    totalCount = 0;
                    currentPercent = 0;
                    if (drCollect.Length > 0)
                    {
                        totalCount = drCollect.Length;
                        foreach (DataRow row in drCollect)
                        {
                            startNum++;

                            using (OleDbCommand cmd = new OleDbCommand())
                            {
                                selectStr.Length = 0;
                                // The same escaped key text serves as the UPDATE's WHERE clause
                                // and as the base of the existence check.
                                selectStr.Append(" OBJTYPE = 'SAMP_ANALYSIS' AND OBJID = '" + EscapeSqlValue(Convert.ToString(row["OBJID"], CultureInfo.InvariantCulture)) + "' AND OBJNUMB = '" + EscapeSqlValue(Convert.ToString(row["OBJNUMB"], CultureInfo.InvariantCulture)) + "'");
                                cmd.CommandText = sqlScript.ToString() + " WHERE " + selectStr.ToString();
                                //Avoid to overwriting newest records
                                if (!string.IsNullOrWhiteSpace(Convert.ToString(row["MODDATE"], CultureInfo.InvariantCulture)))
                                {
                                    // Same rule as in the SAMPLE pass: only an older destination
                                    // row is overwritten.
                                    selectStr.Append(" AND MODDATE < " + CommonFunctions.QueryDateTime(Convert.ToDateTime(row["MODDATE"], CultureInfo.InvariantCulture), DatabaseType == ArchiveDatabaseType.SQL ? "SQLServer" : "Oracle"));
                                }

                                //Check Insertion
                                if (IsRecordExist(destConn, destTrans, selectStr.ToString()))
                                {
                                    cmd.Connection = destConn;
                                    foreach (DataColumn MyCol in ds.Tables["LABOBJOBJECTS"].Columns)
                                    {
                                        System.Data.OleDb.OleDbParameter param =
                                            new System.Data.OleDb.OleDbParameter("@" + MyCol.ColumnName, MyCol.DataType);
                                        if (MyCol.DataType.FullName.Equals("System.DateTime"))
                                        {
                                            param.Value = row[MyCol];
                                        }
                                        else if (MyCol.DataType.FullName.Equals("System.Decimal") && string.IsNullOrEmpty(Convert.ToString(row[MyCol])))
                                        {
                                            param.Value = "0.0";
                                        }
                                        else
                                        {
                                            param.Value = Convert.ToString(row[MyCol]);
                                        }
                                        cmd.Parameters.Add(param);
                                    }

                                    cmd.CommandType = CommandType.Text;
                                    cmd.Transaction = destTrans;
                                    cmd.ExecuteNonQuery();
                                    // Adding 50 places this pass in the second half, so the last
                                    // updated row reports 100.
                                    currentPercent = 100 * startNum / totalCount;
                                    var p = new ArchiveProgress
                                    {
                                        SampNo = sampNo,
                                        TableName = "LABOBJOBJECTS",
                                        Percentage = currentPercent / 2 + 50
                                    };
                                    if (theCallback != null)
                                    {
                                        theCallback.NotifyProgress(p);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Same wrapping as in InsertCommand. LASTSQL holds the SET part of the UPDATE.
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlScript.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Check whether record exist in the database
        /// </summary>
        /// <param name="destConn">Destination connection</param>
        /// <param name="destTrans">Transaction</param>
        /// <param name="criteria">Check criteria</param>
        /// <returns>True / False</returns>
        private static bool IsRecordExist(OleDbConnection destConn, OleDbTransaction destTrans, string criteria)
        {
            // Counts the LABOBJOBJECTS rows that match a raw WHERE fragment inside the caller's
            // transaction. This lets the check see rows that the same transaction has written or
            // deleted.
            bool ret = false;
            StringBuilder selectStr = new StringBuilder();
            try
            {
                // Empty or whitespace criteria return false without a query, instead of counting
                // the whole table.
                if (!string.IsNullOrWhiteSpace(criteria))
                {
                    selectStr.Append("SELECT COUNT(*) FROM LABOBJOBJECTS ");
                    selectStr.Append(" WHERE " + criteria);
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.CommandText = selectStr.ToString();
                        cmd.Connection = destConn;
                        cmd.CommandType = CommandType.Text;
                        cmd.Transaction = destTrans;
                        object recordCount = cmd.ExecuteScalar();
                        // A null or DBNull result counts as no rows. Any count above zero means
                        // the record exists.
                        if (!(recordCount == null || recordCount == DBNull.Value) && Convert.ToInt32(recordCount, CultureInfo.InvariantCulture) > 0)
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
                    ex.Data.Add("LASTSQL", selectStr.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
            return ret;
        }

        /// <summary>
        /// Check whether the record exists
        /// </summary>
        /// <param name="ds">Data</param>
        /// <param name="destConn">Destination connection</param>
        /// <param name="destTrans">Transaction</param>
        /// <param name="sampNo">Sample Number</param>
        /// <returns>True / False</returns>
        public bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo)
        {
            // Checks only for this sample's SAMPLE rows. The analysis rows are not considered.
            StringBuilder selectStr = new StringBuilder();
            selectStr.Append(" OBJTYPE = 'SAMPLE' AND OBJID = '" + EscapeSqlValue(sampNo) + "'");
            return IsRecordExist(destConn, destTrans, selectStr.ToString());
        }

        /// <summary>
        /// Delete data in the dedicated database
        /// </summary>
        /// <param name="sourceConn">Source connection</param>
        /// <param name="sourceTrans">Transaction</param>
        /// <param name="sampNo">Sample Number</param>
        public void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            // Removes the sample's SAMPLE rows first and then its analysis rows. Both deletes run
            // in sourceTrans.
            try
            {
                DeleteSampleRecords(sourceConn, sourceTrans, sampNo);
                DeleteAnalysisRecords(sourceConn, sourceTrans, sampNo);
            }
            catch (Exception ex)
            {
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Delete sample-related records
        /// </summary>
        /// <param name="sourceConn">Source connection</param>
        /// <param name="sourceTrans">Transaction</param>
        /// <param name="sampNo">Sample Number</param>
        private static void DeleteSampleRecords(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            StringBuilder deleteStr = new StringBuilder();
            try
            {
                // The sample number is bound as a parameter, so it needs no escaping here.
                deleteStr.Append("DELETE FROM LABOBJOBJECTS WHERE OBJTYPE = 'SAMPLE' AND OBJID = ? ");
                using (OleDbCommand cmd = new OleDbCommand(deleteStr.ToString(), sourceConn))
                {
                    cmd.Parameters.Add(new OleDbParameter() { Value = sampNo });
                    cmd.CommandType = CommandType.Text;
                    cmd.Transaction = sourceTrans;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", deleteStr.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Delete analysis-related records
        /// </summary>
        /// <param name="sourceConn">Source connection</param>
        /// <param name="sourceTrans">Transaction</param>
        /// <param name="sampNo">Sample Number</param>
        private static void DeleteAnalysisRecords(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo)
        {
            StringBuilder deleteStr = new StringBuilder();
            try
            {
                // An empty sample number skips the delete. Without this skip, the pattern would be
                // "_|_%" alone.
                if (!string.IsNullOrEmpty(sampNo))
                {
                    // Every quote is removed rather than doubled, so S'1 becomes the pattern
                    // S1_|_%.
                    string tmpSampNo = sampNo.Replace("'", "") + "_|_%";
                    deleteStr.Append("DELETE FROM LABOBJOBJECTS WHERE OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE (?)");
                    using (OleDbCommand cmd = new OleDbCommand(deleteStr.ToString(), sourceConn))
                    {
                        cmd.Parameters.Add(new OleDbParameter() { Value = tmpSampNo });
                        cmd.CommandType = CommandType.Text;
                        cmd.Transaction = sourceTrans;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", deleteStr.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Delete specific records
        /// </summary>
        /// <param name="sourceConn">Source connection</param>
        /// <param name="sourceTrans">Transaction</param>
        /// <param name="criteria">Delete condition</param>
        private static void DeleteSpecificRecord(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string criteria)
        {
            StringBuilder deleteStr = new StringBuilder();
            try
            {
                // The criteria text is appended as is. Callers build it with EscapeSqlValue so
                // that quoted values stay inside their literals.
                deleteStr.Append("DELETE FROM LABOBJOBJECTS WHERE " + criteria);
                using (OleDbCommand cmd = new OleDbCommand(deleteStr.ToString(), sourceConn))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Transaction = sourceTrans;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", deleteStr.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Select data
        /// </summary>
        public void SelectCommand()
        {}

        /// <summary>
        /// Get data
        /// <param name="conn">Source connection</param>
        /// <returns>Datatable</returns>
        /// </summary>
        public DataTable GetDataTable(OleDbConnection conn, IList<string> inClauseStrings, string dbType)
        {
            // Fills the held table from the source: SAMPLE rows first, then analysis rows. It
            // returns that same table, not a copy.
            try
            {
                GetSampleObjectDataTable(conn, ref dtLabObjObjects, inClauseStrings);
                GetSampAnalyisDataTable(conn, ref dtLabObjObjects, inClauseStrings);
                return dtLabObjObjects;
            }
            catch (Exception ex)
            {
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Prepare data table
        /// </summary>
        /// <param name="conn">Source connection</param>
        /// <param name="dtLabObjObject">Physical container</param>
        /// <param name="inClauseStrings">In clause strings</param>
        private static void GetSampleObjectDataTable(OleDbConnection conn, ref DataTable dtLabObjObject, IList<string> inClauseStrings)
        {
            StringBuilder selectStr = new StringBuilder();
            try
            {
                // Each entry is a comma-separated list of quoted sample numbers and runs as one
                // query. For example, "'S1','S2'" gives "IN (?,?)" with S1 and S2 as parameters.
                foreach (string parmStr in inClauseStrings)
                {
                    IList<string> values = SplitInClause(parmStr);
                    selectStr.Length = 0;
                    selectStr.Append("SELECT * FROM LABOBJOBJECTS WHERE OBJTYPE = 'SAMPLE' AND OBJID IN (");
                    for (int i = 0; i < values.Count; i++)
                    {
                        selectStr.Append(i == 0 ? "?" : ",?");
                    }
                    selectStr.Append(")");
                    using (OleDbCommand cmd = new OleDbCommand(selectStr.ToString(), conn))
                    {
                        foreach (string value in values)
                        {
                            cmd.Parameters.Add(new OleDbParameter() { Value = value });
                        }
                        using (OleDbDataAdapter adapt = new OleDbDataAdapter(cmd))
                        {
                            using (DataSet ds = new DataSet())
                            {
                                ds.Locale = CultureInfo.InvariantCulture;
                                adapt.Fill(ds);
                                if (ds.Tables.Count > 0)
                                {
                                    // The first merge adds the columns of the result to the held
                                    // table. Later merges add the rows of each batch to the same
                                    // table.
                                    dtLabObjObject.Merge(ds.Tables[0]);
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
                    ex.Data.Add("LASTSQL", selectStr.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Prepare data table
        /// </summary>
        /// <param name="conn">Source connection</param>
        /// <param name="dtLabObjObject">Physical container</param>
        /// <param name="inClauseStrings">Collection of analysis numbers</param>
        private static void GetSampAnalyisDataTable(OleDbConnection conn, ref DataTable dtLabObjObject, IList<string> inClauseStrings)
        {
            StringBuilder selectStr = new StringBuilder();
            try
            {
                foreach (string sample in inClauseStrings)
                {
                    // Splits each entry again and runs one LIKE query for each sample number. For
                    // example, "'S1','S2'" gives the patterns S1_|_% and S2_|_%.
                    foreach (string parmStr in sample.Split(','))
                    {
                        selectStr.Length = 0;
                        selectStr.Append("SELECT * FROM LABOBJOBJECTS WHERE OBJTYPE = 'SAMP_ANALYSIS' AND OBJID LIKE (?)");
                        using (OleDbCommand cmd = new OleDbCommand(selectStr.ToString(), conn))
                        {
                            // Quotes are removed, not unescaped, before the pattern suffix is
                            // appended.
                            cmd.Parameters.Add(new OleDbParameter() { Value = parmStr.Replace("'", "") + "_|_%" });
                            using (OleDbDataAdapter adapt = new OleDbDataAdapter(cmd))
                            {
                                using (DataSet ds = new DataSet())
                                {
                                    ds.Locale = CultureInfo.InvariantCulture;
                                    adapt.Fill(ds);
                                    if (ds.Tables.Count > 0)
                                    {
                                        dtLabObjObject.Merge(ds.Tables[0]);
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
                    ex.Data.Add("LASTSQL", selectStr.ToString());
                }
                throw new FaultException<LWFaultException>(LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Standard dispose pattern. The protected overload below releases the table.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The table is disposed and the field is set to null. After Dispose, TheDataTable
                // returns null and GetDataTable cannot fill the table again.
                if (dtLabObjObjects != null)
                {
                    dtLabObjObjects.Dispose();
                    dtLabObjObjects = null;
                }
            }
        }
    }
}
