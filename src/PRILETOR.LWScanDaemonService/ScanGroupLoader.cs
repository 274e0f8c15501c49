using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWScanDaemonDataModel;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// Loads a scan group saved as ScanGroup XML in DATASTORE (KEY1 'CNF', KEY2 'SCAN_GROUP', KEY3
    /// the group's name).
    /// </summary>
    public class ScanGroupLoader
    {
        private Database theConnection;

        public ScanGroupLoader(Database theConnection)
        {
            this.theConnection = theConnection;
        }

        /// <summary>
        /// Null when no group of that name is saved.
        /// </summary>
        public ScanGroup LoadSelectedScanGroup(string groupName)
        {
            using (DbCommand command = theConnection.GetSqlStringCommand("SELECT DATA FROM DATASTORE WHERE KEY1 = 'CNF' AND KEY2 = 'SCAN_GROUP' AND KEY3 = ?"))
            {
                theConnection.AddInParameter(command, "KEY3", System.Data.DbType.String, groupName);
                object scanGroupXml = theConnection.ExecuteScalar(command);
                if (scanGroupXml == null || scanGroupXml == DBNull.Value)
                {
                    return null;
                }

                ScanGroup theScanGroup = new ScanGroup();
                theScanGroup.LoadFromXml(Convert.ToString(scanGroupXml));
                return theScanGroup;
            }
        }
    }
}
