/*
 * Implements a WCF license service that keeps license option data and active site sessions in
 * memory. The service runs as a single instance, so both lists are created once in the constructor
 * and shared by every call. On construction it reads the application spec; if that succeeds it
 * loads option codes into the license list and checks the expiry. Session calls add, remove, count
 * and tabulate entries in the site list, matching entries by workstation, database, session type,
 * user and site. Every operation catches any exception and rethrows it to the caller as a
 * FaultException carrying an LWError.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.ServiceModel;
using System.Linq;
using PRILETOR.LWALSContract;
using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.LWALSService
{
    /// <summary>
    /// Class to handle License operations.
    /// </summary>
    [ServiceBehaviorAttribute(InstanceContextMode = InstanceContextMode.Single)]
    public class LWLicense : ILWLicense
    {
        /// <summary>
        /// Option code rows loaded by TimeBomb; it only appends, so a second call would add every
        /// row again.
        /// </summary>
        List<LWLicenseInfo> licenseInfoList;
        /// <summary>
        /// Active site sessions shared by every client call, since the service has a single
        /// instance.
        /// </summary>
        List<LWSiteInfo> siteInfoList;

        /// <summary>
        /// Initializes a new instance of the LWLicense class.
        /// </summary>
        public LWLicense()
        {
            // Any failure here, including one raised inside TimeBomb, reaches the client as a
            // fault and the service instance is not created.
            try
            {
                licenseInfoList = new List<LWLicenseInfo>();
                siteInfoList = new List<LWSiteInfo>();

                // When the spec cannot be read, the failure is only logged and the service starts
                // with both lists empty.
                if (LWPlatform.AppSpec.ReadAppSpec() == false)
                {
                    LWPlatform.LWErrorHandler.LogErrorToFile(
                        "License file path does not exist",
                        LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(),
                        LWPlatform.Error.LOG_TYPE.BOTH.ToString(),
                        "LWALSService",
                        Assembly.GetExecutingAssembly().FullName,
                        Assembly.GetExecutingAssembly().FullName,
                        "LWLicense.cs",
                        "LWLicense");
                }
                else
                {
                    // The boolean result is not checked here, so an expired license is logged but
                    // construction still completes.
                    this.TimeBomb(LWPlatform.AppSpec.ControlFilePath);
                }
            }
            catch (Exception exServiceLogon)
            {
                // Converts the exception into the service's fault contract so the client receives
                // a typed fault instead of a generic error.
                LWError fault = LWError.GetLWError(exServiceLogon);
                // The reason text uses the invariant culture, giving the same wording on every
                // server.
                throw new FaultException<LWError>(fault, new FaultReason(new FaultReasonText(exServiceLogon.Message, CultureInfo.InvariantCulture)));
            }
        }

        #region ILWLicense Members

        /// <summary>
        /// method to get the Timebomb object.
        /// </summary>
        /// <param name="FileName">NA</param>
        /// <returns>Boolean whether Timebomb is created.</returns>
        protected bool TimeBomb(string FileName)
        {
            LWLicenseInfo objLWLicenseInfo;
            try
            {
                // If the serial info call fails, the method returns before reading any option
                // rows, leaving the license list empty.
                if (LWPlatform.LWLicense.LWSerialInfoEx(FileName, false) == false)
                {
                    return false;
                }

                foreach (DataRow dr in LWPlatform.LogonInfo.GetOptionCodeInfo.Rows)
                {
                    objLWLicenseInfo = new LWLicenseInfo();
                    // One LWLicenseInfo is built per option code row, and fields whose column is
                    // empty keep their default values.
                    objLWLicenseInfo.OptionCode = Convert.ToString(dr["Option Code"], CultureInfo.InvariantCulture);

                    if (!string.IsNullOrEmpty(Convert.ToString(dr["Expiry Date"], CultureInfo.InvariantCulture)))
                    {
                        // The date is parsed with the invariant culture, so a value it cannot
                        // parse throws and becomes a fault.
                        objLWLicenseInfo.ExpiryDate = DateTime.Parse(Convert.ToString(dr["Expiry Date"], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                    }

                    if (!string.IsNullOrEmpty(Convert.ToString(dr["Has License Count"], CultureInfo.InvariantCulture)))
                    {
                        // Only "T" in either case gives true, so a value such as "Y" sets
                        // HasLicense to false.
                        objLWLicenseInfo.HasLicense = Convert.ToString(dr["Has License Count"], CultureInfo.InvariantCulture).ToUpperInvariant().Equals("T") ? true : false;
                    }

                    if (!string.IsNullOrEmpty(Convert.ToString(dr["License Count"], CultureInfo.InvariantCulture)))
                    {
                        // A non-numeric count throws from Convert.ToInt32 and becomes a fault.
                        objLWLicenseInfo.LicenseCount = Convert.ToInt32(dr["License Count"], CultureInfo.InvariantCulture);
                    }

                    this.licenseInfoList.Add(objLWLicenseInfo);
                }

                // A TimeBomb equal to today still counts as valid, and DateTime.MinValue is
                // treated as no expiry date set.
                if (LWPlatform.LWLicense.TimeBomb >= DateTime.Today || LWPlatform.LWLicense.TimeBomb == DateTime.MinValue)
                {
                    return true;
                }

                // Reached only when the TimeBomb date is earlier than today.
                LWPlatform.LWErrorHandler.LogErrorToFile(
                    "License has expired",
                    LWPlatform.Error.SECURITY_LEVEL.ERROR.ToString(),
                    LWPlatform.Error.LOG_TYPE.BOTH.ToString(),
                    "LWALSService",
                    Assembly.GetExecutingAssembly().FullName,
                    Assembly.GetExecutingAssembly().FullName,
                    "LWLicense.cs",
                    "LWLicense");

                return false;
            }
            catch (Exception exServiceLogon)
            {
                LWError fault = LWError.GetLWError(exServiceLogon);
                throw new FaultException<LWError>(fault, new FaultReason(new FaultReasonText(exServiceLogon.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Method to add site info details.
        /// </summary>
        /// <param name="WorkStationID">Workstation ID</param>
        /// <param name="databaseName">Database Name</param>
        /// <param name="strSessionType">Session Type</param>
        /// <param name="userID">User ID</param>
        /// <param name="strSite">Site</param>
        public void AddSiteDetails(string WorkStationID, string databaseName, string strSessionType, int userID, string strSite)
        {
            LWSiteInfo siteInfoTemp;
            try
            {
                // All five fields must match, the text ones ignoring case, so "PC1" and "pc1" are
                // the same workstation.
                siteInfoTemp = this.siteInfoList
                                .Where(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase)
                                && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase)
                                && s.SessionType.Equals(strSessionType, StringComparison.OrdinalIgnoreCase)
                                && s.UserId.Equals(userID)
                                && s.SiteName.Equals(strSite, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                if (siteInfoTemp != null)
                {
                    // An existing session is reset to 1 rather than incremented, so repeated adds
                    // for the same key never raise the count.
                    siteInfoTemp.Count = 1;
                }
                else
                {
                    // A new session starts with a count of 1.
                    siteInfoTemp = new LWSiteInfo();
                    siteInfoTemp.WorkstationID = WorkStationID;
                    siteInfoTemp.DatabaseName = databaseName;
                    siteInfoTemp.SessionType = strSessionType;
                    siteInfoTemp.UserId = userID;
                    siteInfoTemp.Count = 1;

                    if (string.IsNullOrEmpty(strSite))
                    {
                        // A session with no site is stored under the name "FLOATING".
                        siteInfoTemp.SiteName = "FLOATING";
                    }
                    else
                    {
                        // ToUpper uses the current culture, unlike the ordinal case-insensitive
                        // comparisons used when matching.
                        siteInfoTemp.SiteName = strSite.ToUpper();
                    }

                    this.siteInfoList.Add(siteInfoTemp);
                }
            }
            catch (Exception exServiceLogon)
            {
                LWError fault = LWError.GetLWError(exServiceLogon);
                throw new FaultException<LWError>(fault, new FaultReason(new FaultReasonText(exServiceLogon.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Method to delete site session.
        /// </summary>
        /// <param name="WorkStationID">Workstation ID</param>
        /// <param name="databaseName">Database Name</param>
        /// <param name="strSessionType">Session Type</param>
        /// <param name="userID">User ID</param>
        /// <param name="strSite">Site</param>
        public void DeleteSiteSession(string WorkStationID, string databaseName, string strSessionType, int userID, string strSite)
        {
            LWSiteInfo objSiteInfo;
            try
            {
                // A null or empty site makes this call do nothing.
                if (!string.IsNullOrEmpty(strSite))
                {
                    objSiteInfo = this.siteInfoList
                                .Where(s => s.WorkstationID.Equals(WorkStationID, StringComparison.OrdinalIgnoreCase)
                                && s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase)
                                && s.SessionType.Equals(strSessionType, StringComparison.OrdinalIgnoreCase)
                                && s.UserId.Equals(userID)
                                && s.SiteName.Equals(strSite, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                    if (objSiteInfo != null)
                    {
                        // Only the first matching entry is removed.
                        this.siteInfoList.RemoveAt(this.siteInfoList.IndexOf(objSiteInfo));
                    }
                }
            }
            catch (Exception exServiceLogon)
            {
                LWError fault = LWError.GetLWError(exServiceLogon);
                throw new FaultException<LWError>(fault, new FaultReason(new FaultReasonText(exServiceLogon.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Method to get site session allocated count.
        /// </summary>
        /// <param name="WorkStationID">Workstation ID</param>
        /// <param name="databaseName">Database Name</param>
        /// <param name="strSessionType">Session Type</param>
        /// <param name="strSite">Site</param>
        /// <returns>Count</returns>
        public int GetSiteSessionAllocatedCount(string WorkStationID, string databaseName, string strSessionType, string strSite)
        {
            int returnValue = 0;
            IEnumerable<LWSiteInfo> siteInfoCount;
            try
            {
                // Entries are matched only on database, session type and site, so sessions from
                // any workstation or user are counted together.
                siteInfoCount = this.siteInfoList
                                .Where(s => s.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase)
                                && s.SessionType.Equals(strSessionType, StringComparison.OrdinalIgnoreCase) && s.SiteName.Equals(strSite, StringComparison.OrdinalIgnoreCase));

                if (siteInfoCount != null)
                {
                    // This counts entries, not their Count values: two workstations on the same
                    // database, type and site give 2.
                    returnValue = siteInfoCount.Count();
                }
            }
            catch (Exception exServiceLogon)
            {
                LWError fault = LWError.GetLWError(exServiceLogon);
                throw new FaultException<LWError>(fault, new FaultReason(new FaultReasonText(exServiceLogon.Message, CultureInfo.InvariantCulture)));
            }
            return returnValue;
        }

        /// <summary>
        /// Method get site.
        /// </summary>
        /// <returns>Site data</returns>
        public DataTable GetSiteInfoTable()
        {
            DataTable siteInfoDataTable = null;
            // The four key columns leave out the user, so entries that differ only by user share
            // one row.
            DataColumn[] keys = new DataColumn[4];
            DataColumn column;
            DataRow[] dataRows;
            DataRow row;
            try
            {
                // Named "SITEINFO"; the invariant locale keeps filter and string comparison
                // behavior independent of the server's culture.
                using (DataTable siteInfo = new DataTable("SITEINFO"))
                {
                    siteInfo.Locale = CultureInfo.InvariantCulture;

                    column = new DataColumn("WorkStationID", System.Type.GetType("System.String"));
                    siteInfo.Columns.Add(column);
                    keys[0] = column;
                    column = new DataColumn("DatabaseName", System.Type.GetType("System.String"));
                    siteInfo.Columns.Add(column);
                    keys[1] = column;
                    column = new DataColumn("SessionType", System.Type.GetType("System.String"));
                    siteInfo.Columns.Add(column);
                    keys[2] = column;
                    column = new DataColumn("Site", System.Type.GetType("System.String"));
                    siteInfo.Columns.Add(column);
                    keys[3] = column;
                    column = new DataColumn("Count", System.Type.GetType("System.Int32"));
                    siteInfo.Columns.Add(column);
                    // The composite primary key makes adding a second row with the same four
                    // values throw, which the Select check below prevents.
                    siteInfo.PrimaryKey = keys;

                    foreach (LWSiteInfo item in this.siteInfoList)
                    {
                        // Values are quoted and escaped so a name such as O'Brien becomes O''Brien
                        // and does not break the filter expression.
                        dataRows = siteInfo.Select("WorkStationID = '" + EscapeFilterValue(item.WorkstationID)
                            + "' and DatabaseName = '" + EscapeFilterValue(item.DatabaseName)
                            + "' and SessionType = '" + EscapeFilterValue(item.SessionType)
                            + "' and Site = '" + EscapeFilterValue(item.SiteName) + "'");
                        // Only the first entry for a key is written, so its Count is the one shown
                        // and later duplicates are skipped.
                        if (dataRows.Length == 0)
                        {
                            row = siteInfo.NewRow();
                            row["WorkStationID"] = item.WorkstationID;
                            row["DatabaseName"] = item.DatabaseName;
                            row["SessionType"] = item.SessionType;
                            row["Site"] = item.SiteName;
                            row["Count"] = item.Count;
                            siteInfo.Rows.Add(row);
                        }
                    }
                    // The table is assigned before the using block ends and is the value the
                    // method returns.
                    siteInfoDataTable = siteInfo;
                }
            }
            catch (Exception exServiceLogon)
            {
                LWError fault = LWError.GetLWError(exServiceLogon);
                throw new FaultException<LWError>(fault, new FaultReason(new FaultReasonText(exServiceLogon.Message, CultureInfo.InvariantCulture)));
            }
            return siteInfoDataTable;
        }

        /// <summary>
        /// Method to delete all site session.
        /// </summary>
        public void DeleteAllSiteSession()
        {
            try
            {
                // Removing from the last index down keeps each remaining index valid while the
                // list shrinks.
                for (int index = this.siteInfoList.Count - 1; index >= 0; index--)
                {
                    this.siteInfoList.RemoveAt(index);
                }
            }
            catch (Exception exServiceLogon)
            {
                LWError fault = LWError.GetLWError(exServiceLogon);
                throw new FaultException<LWError>(fault, new FaultReason(new FaultReasonText(exServiceLogon.Message, CultureInfo.InvariantCulture)));
            }
        }
        #endregion

        /// <summary>
        /// Escapes single quotes for use in a row filter expression.
        /// </summary>
        /// <param name="value">Value to escape</param>
        /// <returns>Escaped value</returns>
        private static string EscapeFilterValue(string value)
        {
            // Doubling each single quote is how a DataTable filter expression escapes a quote
            // inside a string literal, for example A'B becomes A''B; null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
