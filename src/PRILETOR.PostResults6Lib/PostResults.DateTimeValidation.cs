/*
 * Checks each row of dt whose start date and time is later than its end date and time, and writes
 * one log entry per such row rather than rejecting it. A system manager setting is read first, and
 * rows are scanned only when that setting exists and its value is not "-1".
 */
using System;
using System.Linq;
using System.Data;
using ElroVel;

namespace PRILETOR.PostResults6Lib
{
    abstract partial class PostResults
    {
        public void DateTimeValidationLog()
        {
            // Starts as disabled, so if the setting comes back null or with no rows, no row is
            // checked.
            bool disable_time_check = true;
            DataTable dtsysmgr = LWBusinessLayer.SysMgrSettings.GetSysMgrValueBySYSMGROPT(LWPlatform.LogonInfo.CreateDatabase(),
              "RESULTSENTRY_DISABLE_TIMECHECK");
            if (dtsysmgr != null && dtsysmgr.Rows.Count > 0)
            {
                // When a setting row exists, only the exact value "-1" disables the check; any
                // other value, including empty, enables it.
                disable_time_check = !string.IsNullOrEmpty(Convert.ToString(dtsysmgr.Rows[0]["SYSMGRBVAL"])) && Convert.ToString(dtsysmgr.Rows[0]["SYSMGRBVAL"]).Equals("-1") ? true : false;
            }
            if (disable_time_check == false)
            {
                string astd = string.Empty, aend = string.Empty, acode = string.Empty, sidn = string.Empty, anlname = string.Empty;
                foreach (DataRow dr in dt.Rows)
                {
                    // Reset for each row so identifiers from an earlier row never appear in this
                    // row's log message.
                    astd = string.Empty;
                    aend = string.Empty;
                    acode = string.Empty;
                    sidn = string.Empty;
                    anlname = string.Empty;
                    // Rows missing either a start or an end date are skipped; ACODE, SIDN and
                    // ANLNAME are optional and stay empty when their column is absent.
                    if (dr.Table.Columns.Contains("ASTD") && dr["ASTD"].ToString().Trim() != string.Empty &&
                        dr.Table.Columns.Contains("AEND") && dr["AEND"].ToString().Trim() != string.Empty)
                    {
                        astd = dr["ASTD"].ToString();
                        aend = dr["AEND"].ToString();

                        if (dr.Table.Columns.Contains("ACODE"))
                        {
                            acode = dr["ACODE"].ToString();
                        }

                        if (dr.Table.Columns.Contains("SIDN"))
                        {
                            sidn = dr["SIDN"].ToString();
                        }

                        if (dr.Table.Columns.Contains("ANLNAME"))
                        {
                            anlname = dr["ANLNAME"].ToString();
                        }

                        DateTime dt_startdate = DateTime.Now, dt_enddate = DateTime.Now;
                        // Times are optional; without one, the bare date string is what gets
                        // converted.
                        if (dr.Table.Columns.Contains("ASTT") && dr["ASTT"].ToString().Trim() != string.Empty)
                        {
                            astd = astd + " " + dr["ASTT"].ToString().Trim();
                        }

                        if (dr.Table.Columns.Contains("AENT") && dr["AENT"].ToString().Trim() != string.Empty)
                        {
                            aend = aend + " " + dr["AENT"].ToString().Trim();
                        }

                        dt_startdate = LWBusinessLayer.CommonFunctions.ConvertStringToDateTime(astd);
                        dt_enddate = LWBusinessLayer.CommonFunctions.ConvertStringToDateTime(aend);

                        // Positive when the start falls after the end.
                        TimeSpan datedif = dt_startdate.Subtract(dt_enddate);

                        // Flags only a lead of at least one minute: a start of 10:05 against an
                        // end of 10:00 gives +5 minutes and is logged, while a 30-second lead has
                        // zero days, hours and minutes and passes. An earlier start makes every
                        // component zero or negative.
                        if (datedif.Days > 0 || datedif.Hours > 0 || datedif.Minutes > 0)
                        {
                            string info1 = LWBusinessLayer.I18N.GetLocalText(12958, "Start Date and Time should not be greater than End Date and Time") + " ";
                            info1 += LWBusinessLayer.I18N.GetLocalText(9003, "for") + " " + LWBusinessLayer.I18N.GetLocalText(6722, "SampleID") + " : " + sidn;
                            info1 += " " + LWBusinessLayer.I18N.GetLocalText(6330, "ACODE") + " : " + acode;
                            info1 += " " + LWBusinessLayer.I18N.GetLocalText(2828, "Analysis name") + " : " + anlname;
                            // Nothing is thrown or returned, so this message in the file log is
                            // the only result of a failed check.
                            LWPlatform.LWErrorHandler.LogErrorToFile(info1, LWPlatform.Error.SECURITY_LEVEL.ACCESS.ToString(),
                                LWPlatform.Error.LOG_TYPE.ACCESS.ToString(), "POSTRESULTS6", "", "", "PostResults", "SaveChangesToDatabase");
                        }
                    }
                }
            }
        }
    }
}
