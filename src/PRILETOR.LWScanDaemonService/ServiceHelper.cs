/*
 * Reads and writes the scan daemon's DATASTORE rows through the Enterprise Library Database it is
 * given. The selected group name is saved as an upsert: an UPDATE first, then an INSERT only when
 * no row matched. NGII configurations are only checked for existence by name.
 */
using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// The scan daemon's settings in DATASTORE: the name of the scan group it runs (KEY1 'CNF', KEY2
    /// 'SCAN_DAEMON', KEY3 'SELECTED_SCAN_GROUP') and the NGII configurations (KEY1 'NGIICONFIG').
    /// </summary>
    public class ServiceHelper
    {
        /// <summary>
        /// Shared by the read and the update so both address the same row; the keys are literals,
        /// not parameters.
        /// </summary>
        private const string SelectedScanGroupKeys = "KEY1 = 'CNF' AND KEY2 = 'SCAN_DAEMON' AND KEY3 = 'SELECTED_SCAN_GROUP'";

        private Database theConnection;

        public ServiceHelper(Database theConnection)
        {
            this.theConnection = theConnection;
        }

        /// <summary>
        /// Empty when no scan group is selected.
        /// </summary>
        public string GetSelectedScanGroupName()
        {
            object groupName = theConnection.ExecuteScalar(System.Data.CommandType.Text, "SELECT DATA FROM DATASTORE WHERE " + SelectedScanGroupKeys);
            // Trim removes surrounding blanks, so a stored ' GROUP1 ' comes back as 'GROUP1'.
            return groupName == null || groupName == DBNull.Value ? string.Empty : Convert.ToString(groupName).Trim();
        }

        public void UpdateSelectedScanGroupName(string groupName)
        {
            using (DbCommand command = theConnection.GetSqlStringCommand("UPDATE DATASTORE SET DATA = ? WHERE " + SelectedScanGroupKeys))
            {
                theConnection.AddInParameter(command, "DATA", System.Data.DbType.String, groupName);
                // Zero rows affected means the row does not exist yet, so control falls through to
                // the INSERT with VERSION 1.
                if (theConnection.ExecuteNonQuery(command) > 0)
                {
                    return;
                }
            }

            using (DbCommand command = theConnection.GetSqlStringCommand("INSERT INTO DATASTORE (KEY1, KEY2, KEY3, DATA, VERSION) VALUES ('CNF', 'SCAN_DAEMON', 'SELECTED_SCAN_GROUP', ?, 1)"))
            {
                theConnection.AddInParameter(command, "DATA", System.Data.DbType.String, groupName);
                theConnection.ExecuteNonQuery(command);
            }
        }

        public bool IsNGIIConfigExist(string ngiiConfigName)
        {
            // Matches on KEY1 and KEY3 only, with any KEY2, so a name stored under several KEY2
            // values still counts as existing.
            using (DbCommand command = theConnection.GetSqlStringCommand("SELECT COUNT(*) FROM DATASTORE WHERE KEY1 = 'NGIICONFIG' AND KEY3 = ?"))
            {
                theConnection.AddInParameter(command, "KEY3", System.Data.DbType.String, ngiiConfigName);
                return Convert.ToInt32(theConnection.ExecuteScalar(command)) > 0;
            }
        }
    }
}
