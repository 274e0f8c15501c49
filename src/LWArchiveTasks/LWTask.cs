/*
 * Archives one sample across all configured tables inside a pair of transactions, one on the
 * destination connection and one on the source. For each table, the factory yields an operation
 * object, and the static wrappers below call its insert, update, delete and existence checks. Move
 * replaces any destination rows, inserts from the DataSet and then deletes the sample from the
 * source. Any other option updates existing destination rows or inserts new ones. Both
 * transactions commit only after every table succeeds.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.ServiceModel;

using LWBusinessLayer;
using LWDbSchemaCompare;
using LWDataArchive.Interface;
using LWDataArchive.DataContract;
using LWFaultDataContract;

namespace LWArchiveTasks
{
    public class LWTask : IDisposable
    {
        #region Member Variables

        private DBStructure theSourceDbStructure;
        private DBStructure theDestDbStructure;
        private ArchiveOption _archiveOption;

        #endregion

        #region Public Methods

        public LWTask(DBStructure sourceDbStructure, DBStructure destDbStructure, ArchiveOption option)
        {
            this.theSourceDbStructure = sourceDbStructure;
            this.theDestDbStructure = destDbStructure;
            this._archiveOption = option;
        }

        /// <summary>
        /// ds must already hold the rows loaded by LWArchiveTask.GenerateSourceDataSet. Any
        /// exception leaves both transactions uncommitted, and disposing an uncommitted
        /// OleDbTransaction rolls it back, so neither database keeps partial changes from this
        /// sample.
        /// </summary>
        public void Execute(DataSet ds, String sampNo, ISampleArchiveCallBack theCallBack)
        {
            try
            {
                using (OleDbConnection destConn = new OleDbConnection(this.theDestDbStructure.ConnString))
                {
                    using (OleDbConnection sourceConn = new OleDbConnection(this.theSourceDbStructure.ConnString))
                    {
                        // Both connections are opened before either transaction begins, since
                        // BeginTransaction needs an open connection.
                        destConn.Open();
                        sourceConn.Open();
                        using (OleDbTransaction destTrans = destConn.BeginTransaction())
                        {
                            using (OleDbTransaction sourceTrans = sourceConn.BeginTransaction())
                            {
                                try
                                {
                                    foreach (String tableName in this.theSourceDbStructure.TablesForSchemaComparison)
                                    {
                                        using (ITaskOperation table = DatabaseTableFactory.GetDatabaseClass(tableName))
                                        {
                                            if (null != table)
                                            {
                                                // The singleton is shared with LWArchiveTask, so its
                                                // connection is reset to this task's open source
                                                // connection for every table.
                                                TableSchemaHolder tableSchemaHolder = TableSchemaHolder.Instance;
                                                tableSchemaHolder.TheConnection = sourceConn;
                                                tableSchemaHolder.DatabaseType = this.theSourceDbStructure.DatabaseType;
                                                table.TheTableSchemaHolder = tableSchemaHolder;
                                                // Any DatabaseType other than ORACLE, compared
                                                // case-insensitively, is treated as SQL; for
                                                // example, "oracle" maps to ORACLE and "SqlServer"
                                                // maps to SQL.
                                                table.DatabaseType = this.theSourceDbStructure.DatabaseType.ToUpperInvariant().Equals("ORACLE") ? ArchiveDatabaseType.ORACLE : ArchiveDatabaseType.SQL;
                                                if (this._archiveOption.Equals(ArchiveOption.Move))
                                                {
                                                    // Existing destination rows are deleted first, so
                                                    // the insert that follows does not add a second copy
                                                    // of the sample.
                                                    if (IsRecordExist(table, ds, destConn, destTrans, sampNo))
                                                    {
                                                        ExecuteDelete(table, destConn, destTrans, sampNo);
                                                    }
                                                    ExecuteInsert(table, ds, destConn, destTrans, sampNo, theCallBack);
                                                    // The source delete runs in sourceTrans, so it takes
                                                    // effect only if every table in both databases
                                                    // succeeds.
                                                    ExecuteDelete(table, sourceConn, sourceTrans, sampNo);
                                                }
                                                else
                                                {
                                                    // Any option other than Move keeps the source rows
                                                    // and brings the destination in line by update or
                                                    // insert.
                                                    if (IsRecordExist(table, ds, destConn, destTrans, sampNo))
                                                    {
                                                        ExecuteUpdate(table, ds, destConn, destTrans, sampNo, theCallBack);
                                                    }
                                                    else
                                                    {
                                                        ExecuteInsert(table, ds, destConn, destTrans, sampNo, theCallBack);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The destination commits first, so if the source commit then
                                    // fails, the sample remains in both databases rather than in
                                    // neither.
                                    destTrans.Commit();
                                    sourceTrans.Commit();
                                }
                                catch (OleDbException)
                                {
                                    throw;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This wrapper and the three that follow pass straight through to the table operation and
        /// rethrow any exception unchanged, with its original stack.
        /// </summary>
        private static void ExecuteInsert(ITaskOperation taskOperationTable, DataSet ds, OleDbConnection conn, OleDbTransaction theTrans, String sampNo, ISampleArchiveCallBack theCallback)
        {
            try
            {
                taskOperationTable.InsertCommand(ds, conn, theTrans, sampNo, theCallback);
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static void ExecuteUpdate(ITaskOperation taskOperationTable, DataSet ds, OleDbConnection conn, OleDbTransaction theTrans, String sampNo, ISampleArchiveCallBack theCallback)
        {
            try
            {
                taskOperationTable.UpdateCommand(ds, conn, theTrans, sampNo, theCallback);
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static void ExecuteDelete(ITaskOperation taskOperationTable, OleDbConnection conn, OleDbTransaction theTrans, String sampNo)
        {
            try
            {
                taskOperationTable.DeleteCommand(conn, theTrans, sampNo);
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static bool IsRecordExist(ITaskOperation taskOperationTable, DataSet ds, OleDbConnection conn, OleDbTransaction theTrans, String sampNo)
        {
            try
            {
                return taskOperationTable.IsRecordExist(ds, conn, theTrans, sampNo);
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region [IDisposable Members]

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only drops references; the DBStructure objects belong to LWArchiveTask, which disposes
        /// them.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.theSourceDbStructure = null;
                this.theDestDbStructure = null;
            }
        }

        #endregion
    }
}
