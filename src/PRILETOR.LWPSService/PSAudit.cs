/*
 * Writes audit rows to the PSAUDIT table and purges old ones, using the shared database connection
 * held by PSServiceHelper. Add inserts the current property values as one row. It passes the three
 * text fields as command parameters and writes the sample ID, hSec and a database-specific time
 * literal straight into the SQL text. Delete removes rows older than a retention window read from
 * the service configuration. Both methods reuse one StringBuilder and clear it first.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWBusinessLayer;
using PRILETOR.LWPSServiceConfiguration;

namespace PRILETOR.LWPSService
{
    public class PSAudit
    {
        public string ID { get; set; }
        public int PSSampleID { get; set; }
        public string Item { get; set; }
        public DateTime Time { get; set; }
        public string MachineID { get; set; }
        public string UserID { get; set; }
        public int hSec { get; set; }

        private StringBuilder cmdString;

        /// <summary>
        /// The defaults stamp Time with the local clock at construction, so Add records when the
        /// object was created unless Time is set later.
        /// </summary>
        public PSAudit()
        {
            ID = string.Empty;
            PSSampleID = 0;
            Item = string.Empty;
            Time = DateTime.Now;
            MachineID = string.Empty;
            UserID = string.Empty;
            hSec = 0;
            cmdString = new StringBuilder();
        }

        private static string EscapeSql(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        public void Add()
        {
            try
            {
                Database db = PSServiceHelper.Instance().TheConnection;
                // Parameter names come from the database object, so they carry the prefix its
                // provider expects; the same strings are reused when the values are bound below.
                string itemParameter = db.BuildParameterName("p0");
                string machineParameter = db.BuildParameterName("p1");
                string userParameter = db.BuildParameterName("p2");
                // Clearing the shared builder keeps text from an earlier Add or Delete on this
                // instance out of the new statement.
                cmdString.Length = 0;
                cmdString.Append("INSERT INTO PSAUDIT ");
                cmdString.Append("(PSSAMPLEID, PSAUDITITEM, PSAUDITTIME, PSMACHINEID, PSUSER, hSec) VALUES (");
                cmdString.Append(PSSampleID + ", ");
                cmdString.Append(itemParameter + ", ");
                cmdString.Append(CommonFunctions.QueryDateTime(Time, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ", ");
                cmdString.Append(machineParameter + ", ");
                cmdString.Append(userParameter + ", ");
                cmdString.Append(hSec + ")");
                using (DbCommand command = db.GetSqlStringCommand(cmdString.ToString()))
                {
                    // Null text properties are bound as empty strings rather than as database
                    // nulls.
                    db.AddInParameter(command, itemParameter, DbType.String, Item == null ? string.Empty : Item);
                    db.AddInParameter(command, machineParameter, DbType.String, MachineID == null ? string.Empty : MachineID);
                    db.AddInParameter(command, userParameter, DbType.String, UserID == null ? string.Empty : UserID);
                    db.ExecuteNonQuery(command);
                }
            }
            catch
            {
                throw;
            }
        }

        public void Delete()
        {
            try
            {
                // Retention defaults to 30 days when there is no PSAUDIT_DAYS_TO_KEEP setting; a
                // setting that is not a whole number makes Convert.ToInt32 throw.
                int totalDaystoKeepAuditInfo = 30;
                // check what ever the Days is there in configuration file
                //Get the configuration values from the Configuration file.
                SystemSetting thePSAuditSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("PSAUDIT_DAYS_TO_KEEP"));
                if (thePSAuditSetting != null)
                    totalDaystoKeepAuditInfo = Convert.ToInt32(thePSAuditSetting.KeyValue);
                // Negating turns the day count into a step back in time: with 30, the cutoff is
                // now minus 30 days, and every row stamped earlier than that is deleted.
                totalDaystoKeepAuditInfo = totalDaystoKeepAuditInfo * -1;
                DateTime deleteDateTime = DateTime.Now.AddDays(totalDaystoKeepAuditInfo);
                cmdString.Length = 0;
                cmdString.Append("DELETE FROM PSAUDIT WHERE PSAUDITTIME < ");
                cmdString.Append(CommonFunctions.QueryDateTime(deleteDateTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                PSServiceHelper.Instance().TheConnection.ExecuteNonQuery(CommandType.Text, cmdString.ToString());
            }
            catch
            {
                throw;
            }
        }
    }
}
