using System;
using System.Data;
using System.Data.OleDb;

namespace LWPlatform
{
    /// <summary>
    /// One row of the BMESSAGEQUEUE table, read by its message number.
    /// </summary>
    public class LWMessage
    {
        /// <summary>
        /// Reads the message from the signed-in database.
        /// </summary>
        public LWMessage(string msgNumber)
            : this(msgNumber, LogonInfo.ConnectionString)
        {
        }

        /// <summary>
        /// Reads the message from the database the connection string names. All fields keep their
        /// defaults when there is no such message.
        /// </summary>
        public LWMessage(string msgNumber, string connectionString)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            using (OleDbCommand command = new OleDbCommand("SELECT MsgNumber, MsgLockDateTime, StatusUpdateDateTime, MoveToArchive FROM BMESSAGEQUEUE WHERE MsgNumber = ?", connection))
            {
                command.Parameters.AddWithValue("?", Convert.ToInt32(msgNumber));
                connection.Open();
                using (IDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        this.pMsgNumber = Convert.ToInt32(reader["MsgNumber"]);
                        this.pMsgLockDateTime = reader["MsgLockDateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["MsgLockDateTime"]);
                        this.pStatusUpdateDateTime = reader["StatusUpdateDateTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["StatusUpdateDateTime"]);
                        this.pMoveToArchive = reader["MoveToArchive"] == DBNull.Value ? 0 : Convert.ToInt32(reader["MoveToArchive"]);
                    }
                }
            }
        }

        public int pMsgNumber { get; private set; }

        public DateTime pMsgLockDateTime { get; private set; }

        public DateTime pStatusUpdateDateTime { get; private set; }

        /// <summary>
        /// 1 archive, 0 delete, -1 as SYSMGR says.
        /// </summary>
        public int pMoveToArchive { get; private set; }
    }
}
