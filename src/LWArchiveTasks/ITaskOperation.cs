/*
 * Declares a disposable contract for per-table archive operations that insert, update, check,
 * delete and read rows by sample number over OLE DB connections and transactions.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using LWDataArchive.Interface;
using LWDbSchemaCompare;

namespace LWArchiveTasks
{
    public interface ITaskOperation : IDisposable
    {
        DataTable TheDataTable { set; get; }
        LWDataArchive.DataContract.ArchiveDatabaseType DatabaseType { set; get; }
        TableSchemaHolder TheTableSchemaHolder { set; get; }        
        void InsertCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback);
        void UpdateCommand(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo, ISampleArchiveCallBack theCallback);
        /// <summary>
        /// Takes the same destination connection and transaction as insert and update.
        /// </summary>
        bool IsRecordExist(DataSet ds, OleDbConnection destConn, OleDbTransaction destTrans, string sampNo);
        /// <summary>
        /// Unlike the other row operations, deletion works on the source connection and
        /// transaction, not the destination.
        /// </summary>
        void DeleteCommand(OleDbConnection sourceConn, OleDbTransaction sourceTrans, string sampNo);
        void SelectCommand();
        DataTable GetDataTable(OleDbConnection conn, IList<string> inClauseStrings ,string databaseType);
    }  
}
