/*
 * Holds one scheduled sample and writes it to the PSSCHEDULE table through the shared connection
 * from PSServiceHelper. Add inserts the full row, Update changes the sample number, UpdateToActive
 * clears the disabled flag, and IsExist checks whether a row with this PSSampleID is present. Text
 * values go through AddValue, which records each value in a list and returns a numbered parameter
 * name for the SQL text. CreateCommand then binds the list in the same order, so the order of
 * AddValue calls defines the parameter numbering. Numbers and date literals are written into the
 * SQL text directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWBusinessLayer;

namespace PRILETOR.LWPSService
{
    public class PSSample
    {
        /// <summary>
        /// Shared by every method; each one clears it before building its statement.
        /// </summary>
        private StringBuilder cmdString = new StringBuilder();

        public System.DateTime RequireTime { get; set; }
        public string Anlyses1 { get; set; }
        public string Anlyses2 { get; set; }
        public string Comments { get; set; }
        public string Customer { get; set; }
        public int PSSampleID { get; set; }
        public PSIntialStatusEnum InitialStatus { get; set; }
        public string LocCode { get; set; }
        public string LocDescr { get; set; }
        public string LocOwner { get; set; }
        public string PreLogBatch { get; set; }
        public PSPriorityEnum Priority { get; set; }
        public List<PSUserField> PSUserFields { get; set; }
        public int UserNumber1 { get; set; }
        public int UserNumber2 { get; set; }
        public string SampNo { get; set; }
        public string Status { get; set; }
        public System.DateTime ColOkTime { get; set; }
        public System.DateTime ColTime { get; set; }
        public System.DateTime SubTime { get; set; }
        public System.DateTime AnalysisDoneTime { get; set; }
        public System.DateTime LabReleaseTime { get; set; }
        public System.DateTime ProdOkTime { get; set; }
        public string PSScheduleDetailID { get; set; }
        public bool IsPaused { get; set; }
        public System.DateTime SpareTime { get; set; }
        public System.DateTime ShipTime { get; set; }
        public bool IsDisabled { get; set; }
        public System.DateTime OriginalTime { get; set; }
        public int hSec { get; set; }
        public int No_Of_Labels { get; set; }
        public string Owner { get; set; }
        public string ParentID { get; set; }
        public int PSOkToCollect { get; set; }

        private static string EscapeSql(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// User field names go into the SQL as column names, not as parameters, so only names made
        /// of letters, digits and underscores pass; a null or empty name, or any other character,
        /// throws ArgumentException before anything runs.
        /// </summary>
        private static string ColumnName(string name)
        {
            if (string.IsNullOrEmpty(name) || !name.All(c => char.IsLetterOrDigit(c) || c == '_'))
                throw new ArgumentException("Invalid user field name: " + name);
            return name;
        }

        /// <summary>
        /// Appends the value, mapping null to empty, and returns the name for its position: the
        /// first call yields the name built from p0, the third the one built from p2.
        /// </summary>
        private static string AddValue(Database db, List<string> values, string value)
        {
            values.Add(value == null ? string.Empty : value);
            return db.BuildParameterName("p" + (values.Count - 1));
        }

        /// <summary>
        /// Rebuilds the names p0 to pN-1 from the list indexes, so each bound parameter matches the
        /// name AddValue returned when that value was added.
        /// </summary>
        private static DbCommand CreateCommand(Database db, string commandText, List<string> values)
        {
            DbCommand command = db.GetSqlStringCommand(commandText);
            for (int i = 0; i < values.Count; i++)
                db.AddInParameter(command, db.BuildParameterName("p" + i), DbType.String, values[i]);
            return command;
        }

        /// <summary>
        /// Any database exception reaches the caller unchanged through the rethrow.
        /// </summary>
        public void Add()
        {
            try
            {
                Database db = PSServiceHelper.Instance().TheConnection;
                List<string> values = new List<string>();
                string fieldString = string.Empty;
                string fieldnameString = string.Empty;
                // User fields are numbered first, taking p0 onward, and PSUserFields must be
                // non-null or the loop throws. Each pass adds a leading comma to both the column
                // list and the value list, so with no fields both stay empty and the statement is
                // otherwise unchanged.
                foreach (PSUserField psUserField in PSUserFields)
                {
                    fieldString = fieldString + "," + ColumnName(psUserField.FieldName);
                    fieldnameString = fieldnameString + "," + AddValue(db, values, psUserField.FieldValue);
                }

                cmdString.Length = 0;
                cmdString.Append("INSERT INTO PSSCHEDULE ");
                cmdString.Append("(PSSAMPLEID, PSSAMPNO, PSPRIORITY, PSOWNER, PSLOCCODE, PSLOCDESCR, PSLOCOWNER, PSNUMBEROFLABELS, PSSTATUS, PSREQTIME,");
                // The optional timestamp columns depend on InitialStatus and must match the second
                // switch below column for column. ReadyToCollect adds one; Collected, InTransit
                // and WaitingForAnalysis add three; Completed adds five; NotReady or any other
                // value adds none.
                switch (InitialStatus)
                {
                    case PSIntialStatusEnum.ReadyToCollect:
                        cmdString.Append("PSCOLOKTIME,");
                        break;
                    case PSIntialStatusEnum.Collected:
                    case PSIntialStatusEnum.InTransit:
                    case PSIntialStatusEnum.WaitingForAnalysis:
                        cmdString.Append("PSCOLOKTIME,  PSCOLTIME, PSSUBTIME,");
                        break;
                    case PSIntialStatusEnum.Completed:
                        cmdString.Append("PSCOLOKTIME,  PSCOLTIME, PSSUBTIME, PSLABRELEASETIME, PSPRODUCTOKTIME,");
                        break;
                    case PSIntialStatusEnum.NotReady:
                        break;
                }
                cmdString.Append("PSPARENTID, PSPAUSED, PSANALYSES, PSANALYSES2, PSCOMMENT, PSCUSTOMER, PSDISABLED, PSOKTOCOLLECT ");
                cmdString.Append(fieldString + ", PSUSERNUMBER1, PSUSERNUMBER2, PSPRELOGBATCH, PSORIGINALTIME, hSec, PSMODDATE) ");
                cmdString.Append("VALUES (");
                cmdString.Append(PSSampleID + ",");
                cmdString.Append(AddValue(db, values, SampNo) + ",");
                // Priority is written as its numeric enum value inside quotes.
                cmdString.Append("'" + Convert.ToInt32(Priority) + "',");
                cmdString.Append(AddValue(db, values, Owner) + ",");
                cmdString.Append(AddValue(db, values, LocCode) + ",");
                cmdString.Append(AddValue(db, values, LocDescr) + ",");
                cmdString.Append(AddValue(db, values, LocOwner) + ",");
                cmdString.Append(No_Of_Labels + ",");
                cmdString.Append(AddValue(db, values, Status) + ",");
                // Date values are rendered as literals for the configured database type rather
                // than bound as parameters.
                cmdString.Append(CommonFunctions.QueryDateTime(RequireTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ",");

                switch (InitialStatus)
                {
                    case PSIntialStatusEnum.ReadyToCollect:
                        cmdString.Append(CommonFunctions.QueryDateTime(ColOkTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ",");
                        break;
                    case PSIntialStatusEnum.Collected:
                    case PSIntialStatusEnum.InTransit:
                    case PSIntialStatusEnum.WaitingForAnalysis:
                        cmdString.Append(CommonFunctions.QueryDateTime(ColOkTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ",");
                        cmdString.Append(CommonFunctions.QueryDateTime(ColTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ",");
                        cmdString.Append(CommonFunctions.QueryDateTime(SubTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ",");
                        break;
                    case PSIntialStatusEnum.Completed:
                        cmdString.Append(CommonFunctions.QueryDateTime(ColOkTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ",");
                        cmdString.Append(CommonFunctions.QueryDateTime(ColTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ",");
                        cmdString.Append(CommonFunctions.QueryDateTime(SubTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ",");
                        cmdString.Append(CommonFunctions.QueryDateTime(LabReleaseTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ",");
                        cmdString.Append(CommonFunctions.QueryDateTime(ProdOkTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ",");
                        break;
                    case PSIntialStatusEnum.NotReady:
                        break;
                }
                cmdString.Append(AddValue(db, values, ParentID) + ",");
                // Booleans are stored as -1 for true and 0 for false.
                cmdString.Append((IsPaused ? -1 : 0) + ",");
                cmdString.Append(AddValue(db, values, Anlyses1) + ",");
                cmdString.Append(AddValue(db, values, Anlyses2) + ",");
                cmdString.Append(AddValue(db, values, Comments) + ",");
                cmdString.Append(AddValue(db, values, Customer) + ",");
                cmdString.Append((IsDisabled ? -1 : 0) + ",");
                // No comma is added here because fieldnameString, when not empty, starts with its
                // own comma, matching fieldString placed after PSOKTOCOLLECT in the column list.
                cmdString.Append(PSOkToCollect + "");
                cmdString.Append(fieldnameString + ",");
                cmdString.Append(UserNumber1 + ",");
                cmdString.Append(UserNumber2 + ",");
                cmdString.Append(AddValue(db, values, PreLogBatch) + ",");
                cmdString.Append(CommonFunctions.QueryDateTime(OriginalTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ",");
                cmdString.Append(hSec + ",");
                // PSMODDATE gets the local clock at the moment the statement is built.
                cmdString.Append(CommonFunctions.QueryDateTime(System.DateTime.Now, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + ")");
                // The command binds every collected value, user fields first and then the others
                // in the order they appear in the VALUES list.
                using (DbCommand command = CreateCommand(db, cmdString.ToString(), values))
                    db.ExecuteNonQuery(command);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Changes only the sample number and modification time of the row whose PSSAMPLEID
        /// matches, stamping the time from the database server's UTC clock.
        /// </summary>
        public void Update()
        {
            try
            {
                Database db = PSServiceHelper.Instance().TheConnection;
                List<string> values = new List<string>();
                cmdString.Length = 0;
                cmdString.Append("UPDATE PSSCHEDULE SET ");
                cmdString.Append("PSSAMPNO = " + AddValue(db, values, SampNo) + ", PSMODDATE= "+CommonFunctions.QueryDateTimeServerUtcNow(PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                cmdString.Append("WHERE PSSAMPLEID = " + PSSampleID);
                using (DbCommand command = CreateCommand(db, cmdString.ToString(), values))
                    db.ExecuteNonQuery(command);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Marks the matching row active by setting PSDISABLED to 0, the false value Add uses, and
        /// refreshes PSMODDATE from the server's UTC clock.
        /// </summary>
        public void UpdateToActive()
        {
            try
            {
                cmdString.Length = 0;
                cmdString.Append("UPDATE PSSCHEDULE SET ");
                cmdString.Append("PSDISABLED = 0, PSMODDATE= " + CommonFunctions.QueryDateTimeServerUtcNow(PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                cmdString.Append("WHERE PSSAMPLEID = " + PSSampleID);
                PSServiceHelper.Instance().TheConnection.ExecuteNonQuery(CommandType.Text, cmdString.ToString());
            }
            catch
            {
                throw;

            }
        }

        /// <summary>
        /// Returns true when a row with this PSSampleID exists; exceptions from the query pass to
        /// the caller.
        /// </summary>
        public bool IsExist()
        {
            bool returnValue = false;
            try
            {
                cmdString.Length = 0;
                cmdString.Append("SELECT PSSAMPLEID FROM PSSCHEDULE WHERE PSSAMPLEID = " + PSSampleID);
                var result = PSServiceHelper.Instance().TheConnection.ExecuteScalar(CommandType.Text, cmdString.ToString());
                // ExecuteScalar gives null when no row matches, which Convert.ToString turns into
                // an empty string, so both a missing row and a null column yield false.
                if (result != DBNull.Value && !string.IsNullOrEmpty(Convert.ToString(result)))
                {
                    returnValue = true;
                }
            }
            catch
            {
                throw;
            }

            return returnValue;
        }
    }
}
