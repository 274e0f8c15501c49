/*
 * Builds the process scheduler's work queue. Settings from the service configuration fix the
 * preview windows and the start time. LoadSchedules reads enabled schedules joined to their
 * location rows, and GetRequireTimeFromSchedule with the per-type Process methods turns each one
 * into a required time. Schedules whose time falls in [pStartTime, compareTime) are queued through
 * CreateTask, but only with details that PSSCHEDULE shows as not yet sampled. compareTime,
 * startTime, endTime and dtLastrequireDateTime are instance state rewritten per schedule, and
 * cmdString is reused by every query. In back-dated mode each LoadSchedules call advances
 * pStartTime 15 minutes until it passes the current time.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

using PRILETOR.LWPSServiceConfiguration;
using PRILETOR.LWServiceDataContracts;

using LWBusinessLayer;
#endregion

namespace PRILETOR.LWPSService
{
    /// <summary>
    /// Schedule Loader Class
    /// </summary>
    public class PSScheduleLoader
    {
        #region CONSTANTS

        //System Setting Keys
        private const string HOURLY = "HOURLY";
        /// <summary>
        /// These strings are matched exactly against PSINTERVALTYPE in GetRequireTimeFromSchedule,
        /// so a value with other spelling or spacing reaches the default branch. That branch yields
        /// the minimum-date sentinel, and the schedule is then skipped. SINGLE also tags the extra
        /// schedules built in the client-specific block of LoadSchedules.
        /// </summary>
        private const string XHOURS = "X HOURS";
        private const string XDAYS = "X DAYS";
        private const string DAILY = "DAILY";
        private const string WEEKLY = "WEEKLY";
        private const string MONTHLY = "MONTHLY";
        private const string QUARTERLY = "QUARTERLY";
        private const string SINGLE = "SINGLE";
        private const string XMONTH = "X MONTHS";

        #endregion

        #region VARIABLES AND ATTRIBUTES

        /// <summary>
        /// Command String
        /// </summary>
        private StringBuilder cmdString = new StringBuilder();

        /// <summary>
        /// Preview Time From System Setting
        /// </summary>
        private int previewTime = 59;

        /// <summary>
        /// Preview Hours For Daily 
        /// </summary>
        private int previewHoursDaily;

        /// <summary>
        /// Preview Days For Weekly 
        /// </summary>
        private int previewDaysWeekly;

        /// <summary>
        /// Preview Days For Monthly 
        /// </summary>
        private int previewDaysMonthly;

        /// <summary>
        /// Preview Days For Quarterly 
        /// </summary>
        private int previewDaysQuarterly;

        /// <summary>
        /// Preview Days For Single 
        /// </summary>
        private int previewDaysSingle;

        /// <summary>
        /// Is Service Start DateTime Configured
        /// </summary>
        private bool isServiceStartDateTimeConfigured = false;

        /// <summary>
        /// The Server Start DateTime
        /// </summary>
        private DateTime dtServiceStartDateTime = DateTime.Now;
        
        /// <summary>
        /// Is Service Start Datetime Set To Back Date
        /// </summary>
        private bool isServiceStartDateTimeSetToBackDate = false;

        /// <summary>
        /// Is Use Bar Tender
        /// </summary>
        private bool isUseBarTender = true;

        /// <summary>
        /// Is No Hourly
        /// </summary>
        private bool isNoHourly = false;

        /// <summary>
        /// Is Login At Ready to Collect
        /// </summary>
        private bool isLoginAtReadytocollect = false;

        /// <summary>
        /// Compare Time 
        /// </summary>
        private DateTime compareTime = DateTime.Now;

        /// <summary>
        /// dtLast required DateTime
        /// </summary>
        private DateTime dtLastrequireDateTime;

        /// <summary>
        /// pStart Time
        /// </summary>
        private DateTime pStartTime = DateTime.Now;

        /// <summary>
        /// start Time
        /// </summary>
        private DateTime startTime = DateTime.Now;

        /// <summary>
        /// end Time
        /// </summary>
        private DateTime endTime = DateTime.Now;

        /// <summary>
        /// Service Start Time
        /// </summary>
        private DateTime serviceStartTime = DateTime.Now;

        /// <summary>
        /// Gets the Start Time.
        /// </summary>
        /// <value>The start time.</value>
        public DateTime PStartTime
        {
            // Read-only from outside. It is set by GetServiceStartDateTime at the start of
            // LoadSchedules, or advanced in 15-minute steps while back-dated, so callers see the
            // lower edge of the window used by the last load.
            get
            {
                return this.pStartTime;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is service start date time set to back date.
        /// </summary>
        /// <value><c>true</c> if this instance is service start date time set to back date; otherwise, <c>false</c>.</value>
        public bool IsServiceStartDateTimeSetToBackDate
        {
            // GetServiceStartDateTime sets this through the property, and the finally block of
            // LoadSchedules clears it. While it is true, LoadSchedules keeps the previous
            // pStartTime instead of recomputing it.
            get { return this.isServiceStartDateTimeSetToBackDate; }
            set { this.isServiceStartDateTimeSetToBackDate = value; }
        }
        #endregion

        #region CLASS METHODS
            /// <summary>
            ///  Initializes a new instance of the <see cref="PSScheduleLoader" /> class.
            /// </summary>
        public PSScheduleLoader()
        {
            // Settings are read once here, so a non-numeric preview value or an unparsable start
            // datetime makes construction itself throw. The catch only rethrows, and the exception
            // reaches the caller unchanged.
            try
            {
                LoadSystemSettings();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the System Settings.
        /// </summary>
        public void LoadSystemSettings()
        {
            try
            {
                // Keys are compared with case-sensitive Equals, and FirstOrDefault takes the first
                // entry if a key is listed twice. Without PREVIEW_TIME the window stays at the
                // field's 59 minutes. Convert.ToInt32 throws on text that is not a whole number.
                SystemSetting systemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("PREVIEW_TIME"));
                if (systemSetting != null)
                {
                    this.previewTime = Convert.ToInt32(systemSetting.KeyValue);
                }

                // Each preview setting keeps the field default of 0 when missing. A processor only
                // overrides compareTime when its setting is above 0, so with 0 the window falls
                // back to the minutes set from previewTime in GetRequireTimeFromSchedule.
                systemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("PREVIEW_DAYS_WEEKLY"));
                if (systemSetting != null)
                {
                    this.previewDaysWeekly = Convert.ToInt32(systemSetting.KeyValue);
                }

                systemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("PREVIEW_HOURS_DAILY"));
                if (systemSetting != null)
                {
                    this.previewHoursDaily = Convert.ToInt32(systemSetting.KeyValue);
                }

                systemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("PREVIEW_DAYS_MONTHLY"));
                if (systemSetting != null)
                {
                    this.previewDaysMonthly = Convert.ToInt32(systemSetting.KeyValue);
                }

                systemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("PREVIEW_DAYS_QUARTERLY"));
                if (systemSetting != null)
                {
                    this.previewDaysQuarterly = Convert.ToInt32(systemSetting.KeyValue);
                }

                systemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("PREVIEW_DAYS_SINGLE"));
                if (systemSetting != null)
                {
                    this.previewDaysSingle = Convert.ToInt32(systemSetting.KeyValue);
                }

                // Login At Ready to Collect 
                systemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("LOGIN_AT_READYTOCOLLECT"));
                // Only a value that upper-cases to "YES" turns the flag on. Any other value leaves
                // it at false.
                if (systemSetting != null && systemSetting.KeyValue.ToUpperInvariant().Equals("YES"))
                {
                    this.isLoginAtReadytocollect = true;
                }

                // Reset to the current time on every load so that a reload without
                // PS_SERVICE_START_DATETIME does not keep an earlier configured value. When
                // RESTART_FROM_LAST_PROCESSED_TIME is YES but no start datetime exists, this
                // current time becomes the configured start.
                this.dtServiceStartDateTime = DateTime.Now;
                
                // Get Service Configured Start DateTime from SYSTEM SETTINGS
                systemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("PS_SERVICE_START_DATETIME"));
                if (systemSetting != null && !string.IsNullOrEmpty(systemSetting.RawKeyValue))
                {
                    this.dtServiceStartDateTime = DateTime.MinValue.AddMilliseconds(Convert.ToDouble(systemSetting.RawKeyValue));
                    // Rounds the configured time up to the last second of its hour. For example
                    // 08:20:00 becomes 08:59:59 on the same date. The date and hour are rebuilt as
                    // text and parsed in the current culture, so the round trip depends on that
                    // culture's short-date format.
                    this.dtServiceStartDateTime = DateTime.Parse(this.dtServiceStartDateTime.ToShortDateString() + " " + this.dtServiceStartDateTime.Hour + ":59:59", CultureInfo.CurrentCulture);
                    // Checked by GetServiceStartDateTime. When the flag is set, the next
                    // LoadSchedules switches into back-dated mode instead of starting from now.
                    this.isServiceStartDateTimeConfigured = true;
                }

                // If Restart from last processed time is configured in System Setting as Yes
                systemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("RESTART_FROM_LAST_PROCESSED_TIME"));
                if (systemSetting != null && !string.IsNullOrEmpty(systemSetting.KeyValue) && systemSetting != null && systemSetting.KeyValue.ToUpperInvariant().Equals("YES"))
                {
                    // Setting the flag here as well means the restart option enters back-dated
                    // mode even with no configured start datetime. GetServiceStartDateTime then
                    // picks between now and the last recorded update time.
                    this.isServiceStartDateTimeConfigured = true;
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the Schedules.
        /// </summary>
        public void LoadSchedules()
        {
            try
            {
                // While back-dated, pStartTime is carried over from the previous call and advanced
                // at the end of the load. Recomputing it here would restart the replay from the
                // configured time on every call.
                if (!this.isServiceStartDateTimeSetToBackDate)
                {
                    this.pStartTime = GetServiceStartDateTime();
                }

                // cmdString is shared with IsValidSchedule and GetLastPSUpdateTimeFromSysMgr,
                // which clear it as well. Each query text must therefore be executed before any of
                // those methods is called.
                this.cmdString.Length = 0;
                if (PSServiceHelper.Instance().TheLWUser.DatabaseType == LWDatabaseType.SQLSERVER)
                {
                    // PSTIME is returned again as PSTIME1 in yyyy-mm-dd hh:mi:ss form (style 120
                    // on SQL Server, to_char otherwise). This lets the DataTable.Select filters
                    // below match it against Time formatted as "yyyy-MM-dd HH:mm:ss".
                    this.cmdString.Append("SELECT CONVERT(VARCHAR,PSTIMEMAIN.PSTIME,120) PSTIME1,");
                }
                else
                {
                    this.cmdString.Append("SELECT to_char(PSTIMEMAIN.PSTIME,'yyyy-mm-dd hh24:mi:ss') PSTIME1,");
                }

                // PSTIMEHEAD.* brings in every location column, including the optional
                // PSUSERNUMBER and PSUSER fields that are read later by name or by prefix.
                this.cmdString.Append("PSINTERVAL, PSTIMEMAIN.PSINTERVALTYPE, PSSTARTTIME, PSENDTIME, PSTIMEHEAD.* ");
                this.cmdString.Append("FROM PSTIMEMAIN, PSTIMEHEAD ");
                // Main and head rows pair up on PSID, interval type and time. Only main rows with
                // PSENABLED = 1 are loaded, so a disabled schedule contributes no location rows at
                // all.
                this.cmdString.Append("WHERE PSTIMEMAIN.PSID = PSTIMEHEAD.PSID AND PSTIMEMAIN.PSINTERVALTYPE = PSTIMEHEAD.PSINTERVALTYPE AND ");
                this.cmdString.Append("PSTIMEMAIN.PSTIME = PSTIMEHEAD.PSTIME AND PSTIMEMAIN.PSENABLED = 1 ");
                this.cmdString.Append(" ORDER BY PSTIMEMAIN.PSID, PSTIMEMAIN.PSTIME, PSTIMEHEAD.PSLOCCODE ");

                // The whole joined result is loaded once and disposed at the end of the block.
                // Per-schedule detail rows are then taken from this in-memory table, not queried
                // again.
                using (DataSet psProcessSchedulerData = PSServiceHelper.Instance().TheConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(this.cmdString.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString())))
                {
                    // These six columns identify a schedule. ToTable(true, ...) keeps only
                    // distinct combinations, so a schedule with several locations is evaluated
                    // once instead of once per location row.
                    List<string> columns = new List<string>();
                    columns.Add("PSID");
                    columns.Add("PSTIME");
                    columns.Add("PSINTERVAL");
                    columns.Add("PSINTERVALTYPE");
                    columns.Add("PSSTARTTIME");
                    columns.Add("PSENDTIME");

                    PSSchedule psSchedule;
                    DateTime timeToProcess;

                    foreach(DataRow psScheduleRow in psProcessSchedulerData.Tables[0].DefaultView.ToTable(true, columns.ToArray()).Rows)
                    {
                        psSchedule = new PSSchedule();
                        psSchedule.Name = Convert.ToString(psScheduleRow["PSID"]);

                        // An empty PSTIME leaves Time at whatever PSSchedule starts with. The
                        // filter below still formats that value.
                        if (!string.IsNullOrEmpty(Convert.ToString(psScheduleRow["PSTIME"])))
                        {
                            psSchedule.Time = DateTime.Parse(Convert.ToString(psScheduleRow["PSTIME"]));
                        }

                        psSchedule.Interval = Convert.ToString(psScheduleRow["PSINTERVAL"]);
                        psSchedule.IntervalType = Convert.ToString(psScheduleRow["PSINTERVALTYPE"]);

                        // An empty PSSTARTTIME or PSENDTIME becomes the minimum-date sentinel. The
                        // hourly and X-hours processors read the sentinel as "no daily window",
                        // and X-days reads it as "no end".
                        if (!string.IsNullOrEmpty(Convert.ToString(psScheduleRow["PSSTARTTIME"])))
                        {
                            psSchedule.StartTime = DateTime.Parse(Convert.ToString(psScheduleRow["PSSTARTTIME"]));
                        }
                        else
                        {
                            psSchedule.StartTime = CommonFunctions.GetMinDateTime();
                        }

                        if (!string.IsNullOrEmpty(Convert.ToString(psScheduleRow["PSENDTIME"])))
                        {
                            psSchedule.EndTime = DateTime.Parse(Convert.ToString(psScheduleRow["PSENDTIME"]));
                        }
                        else
                        {
                            psSchedule.EndTime = CommonFunctions.GetMinDateTime();
                        }

                        // The call also rewrites compareTime, so the window test on the next line
                        // uses the bound chosen for this schedule's interval type. Example:
                        // pStartTime 10:00 with previewTime 30 gives compareTime 10:30. An hourly
                        // schedule at minute 15 yields 10:15 and passes, while minute 45 yields
                        // 10:45 and is skipped.
                        timeToProcess = GetRequireTimeFromSchedule(psSchedule);
                        if ((CommonFunctions.GetMinDateTime() != timeToProcess) && timeToProcess >= pStartTime && timeToProcess < compareTime)
                        {
                            string selectionFilter = string.Empty;
                            // With no PSINTERVAL the filter leaves that column out. Otherwise all
                            // four identifying values must match, which selects exactly the
                            // location rows behind this distinct schedule.
                            if (string.IsNullOrEmpty(psSchedule.Interval))
                            {
                                selectionFilter = "PSID = '" + psSchedule.Name + "' AND PSTIME1 = '" + psSchedule.Time.ToString("yyyy-MM-dd HH:mm:ss") + "' AND PSINTERVALTYPE = '" + psSchedule.IntervalType + "'";
                            }
                            else
                            {
                                selectionFilter = "PSID = '" + psSchedule.Name + "' AND PSTIME1 = '" + psSchedule.Time.ToString("yyyy-MM-dd HH:mm:ss") + "' AND PSINTERVAL = '" + psSchedule.Interval + "' AND PSINTERVALTYPE = '" + psSchedule.IntervalType + "'";
                            }

                            // Select runs on the unfiltered table, so it returns every location
                            // row for the schedule, ordered as it appears in that table.
                            DataRow[] psScheduleDetailRows = psProcessSchedulerData.Tables[0].Select(selectionFilter);

                            psSchedule.PSScheduleDetailList = new List<PSScheduleDetail>();
                            PSScheduleDetail psScheduleDetail = null;

                            foreach (DataRow psDetailRow in psScheduleDetailRows)
                            {
                                psScheduleDetail = new PSScheduleDetail();
                                psScheduleDetail.ID = Convert.ToString(psDetailRow["PSID"]);
                                psScheduleDetail.LocCode = Convert.ToString(psDetailRow["PSLOCCODE"]);
                                psScheduleDetail.LocDescr = Convert.ToString(psDetailRow["PSLOCDESCR"]);
                                psScheduleDetail.LocOwner = Convert.ToString(psDetailRow["PSLOCOWNER"]);
                                psScheduleDetail.Owner = Convert.ToString(psDetailRow["PSOWNER"]);
                                psScheduleDetail.ParentID = Convert.ToString(psDetailRow["PSTIMEHEADID"]);
                                // Every PSUSER column present in the joined row, apart from
                                // PSUSERNUMBER columns, becomes a numbered user field on the
                                // detail.
                                psScheduleDetail.PSUserFields = this.SetUserFieldInformation(psDetailRow);
                                
                                // An empty label count leaves No_Of_Labels at its initial value. A
                                // non-numeric one throws and stops the whole load.
                                if (!string.IsNullOrEmpty(Convert.ToString(psDetailRow["PSNUMBEROFLABELS"])))
                                {
                                    psScheduleDetail.No_Of_Labels = Convert.ToInt32(Convert.ToString(psDetailRow["PSNUMBEROFLABELS"]));
                                }

                                psScheduleDetail.PreLogBatch = Convert.ToString(psDetailRow["PSPRELOGBATCH"]);

                                PSPriorityEnum priority = PSPriorityEnum.Low;
                                // Enum.TryParse stores the enum's zero value in priority when the
                                // text does not parse, and it also accepts numeric text. An empty
                                // or unknown PSPRIORITY therefore ends up as that zero value.
                                Enum.TryParse<PSPriorityEnum>(Convert.ToString(psDetailRow["PSPRIORITY"]), out priority);
                                psScheduleDetail.Priority = priority;

                                // Empty PSACTIVEFROM or PSACTIVETO leaves the detail's active
                                // range unset. Non-empty text is parsed with DateTime.Parse in the
                                // current culture.
                                if (!string.IsNullOrEmpty(Convert.ToString(psDetailRow["PSACTIVEFROM"])))
                                {
                                    psScheduleDetail.ActiveFrom = DateTime.Parse(Convert.ToString(psDetailRow["PSACTIVEFROM"]));
                                }

                                if (!string.IsNullOrEmpty(Convert.ToString(psDetailRow["PSACTIVETO"])))
                                {
                                    psScheduleDetail.ActiveTo = DateTime.Parse(Convert.ToString(psDetailRow["PSACTIVETO"]));
                                }

                                /*Analyses*/
                                if (psScheduleDetail.LocCode.ToUpper() == "PROGRAM")
                                {
                                    psScheduleDetail.AnlysisList = this.GenerateAnalysisList(Convert.ToString(psDetailRow["PSANALYSES"]));
                                    psScheduleDetail.AnlysisList2 = Convert.ToString(psDetailRow["PSANALYSES2"]);
                                }
                                else
                                {
                                    psScheduleDetail.AnlysisList = this.GenerateAnalysisList(Convert.ToString(psDetailRow["PSANALYSES"]));
                                }

                                psScheduleDetail.AnlysisList = this.GenerateAnalysisList(Convert.ToString(psDetailRow["PSANALYSES"]));
                                psScheduleDetail.Comments = Convert.ToString(psDetailRow["PSCOMMENT"]);
                                psScheduleDetail.Customer = Convert.ToString(psDetailRow["PSCUSTOMER"]);

                                if (!string.IsNullOrEmpty(Convert.ToString(psDetailRow["PSEVENT"])))
                                {
                                    psScheduleDetail.Event = Convert.ToInt32(Convert.ToString(psDetailRow["PSEVENT"]));
                                }

                                // The computed required time, not the stored PSTIME, is recorded.
                                // IsValidSchedule uses it, together with location and parent id,
                                // to find an existing PSSCHEDULE entry for this occurrence.
                                psScheduleDetail.OriginalTime = timeToProcess;

                                // The PSUSERNUMBER columns are checked with Columns.Contains first
                                // because PSTIMEHEAD.* may not include them. The other columns
                                // here are read directly and would throw if absent.
                                if (psProcessSchedulerData.Tables[0].Columns.Contains("PSUSERNUMBER1") && !string.IsNullOrEmpty(Convert.ToString(psDetailRow["PSUSERNUMBER1"])))
                                {
                                    psScheduleDetail.UserNumber1 = Convert.ToInt32(Convert.ToString(psDetailRow["PSUSERNUMBER1"]));
                                }

                                if (psProcessSchedulerData.Tables[0].Columns.Contains("PSUSERNUMBER2") && !string.IsNullOrEmpty(Convert.ToString(psDetailRow["PSUSERNUMBER2"])))
                                {
                                    psScheduleDetail.UserNumber2 = Convert.ToInt32(Convert.ToString(psDetailRow["PSUSERNUMBER2"]));
                                }

                                if (!string.IsNullOrEmpty(Convert.ToString(psDetailRow["PSOKTOCOLLECT"])))
                                {
                                    // Text is converted to int and mapped by GetInitialStatus. A
                                    // code that is not listed there yields NotReady.
                                    psScheduleDetail.InitialStatus = this.GetInitialStatus(Convert.ToInt32(Convert.ToString(psDetailRow["PSOKTOCOLLECT"])));
                                }

                                // A detail is kept only when PSSCHEDULE holds no sample number for
                                // the same location, original time and parent id. An occurrence
                                // that already produced a sample is not queued twice.
                                if (this.IsValidSchedule(psScheduleDetail))
                                {
                                    psSchedule.PSScheduleDetailList.Add(psScheduleDetail);
                                }
                            }
                               // A schedule whose every detail was already sampled is dropped here
                               // and never reaches the queue.
                               if (psSchedule.PSScheduleDetailList.Count > 0)
                                {
                                CreateTask(psSchedule);
                                }
                            
                            }
                        }


                    // Only when the PSCLIENT system value matches this literal does a second
                    // source of schedules run. That source reads the work-list sample tables and
                    // queues one single-detail schedule per active sample row.
                    if (PSSampleLogger.GetSysMgrVal("PSCLIENT").ToUpper() == "SYRELINLA")
                    {
                        this.cmdString.Length = 0;

                        // Times of day are placed on the fixed date 12/31/1899 so they can be
                        // compared with SAMPLE_TIME on that same date. Convert.ToDateTime parses
                        // with the current culture, which must read the text month first.
                        DateTime dtInfinite = Convert.ToDateTime("12/31/1899 23:59");
                        DateTime dtEod = Convert.ToDateTime("12/31/1899 00:00");
                        DateTime newComparetego = Convert.ToDateTime("12/31/1899 " + this.pStartTime.ToShortTimeString());
                        DateTime CompareQuery = Convert.ToDateTime("12/31/1899 " + this.compareTime.ToShortTimeString());

                        // When the window crosses midnight, the query takes two ranges. Example:
                        // pStartTime 23:30 with compareTime 00:29 the next day gives [23:30,
                        // 23:59] plus [00:00, 00:29]. On a single date one range from start to
                        // compare time is used. Both pass "SQLSERVER" to QueryDateTime whatever
                        // the database type.
                        if (this.pStartTime.Date != this.compareTime.Date)
                        {
                             this.cmdString.Append("SELECT S.LINE_ID as PSUSER2, S.GRADE_ID, S.SAMPLE_TIME, S.WL_SCHEDULE_ID, S.STUDY_GROUP_NAME, S.PSDEPT, P.SAP_LOT_NUMBER AS PSUSER1, P.STATUS FROM WL_PRODUCT_TO_LINE P, WL_SAMPLE_SCHEDULE S WHERE ((P.LINE_ID = S.LINE_ID) AND (P.GRADE_ID = S.GRADE_ID) AND P.STATUS = 'A' AND ( (S.SAMPLE_TIME >= " + CommonFunctions.QueryDateTime(newComparetego, "SQLSERVER") + " AND S.SAMPLE_TIME <= " + CommonFunctions.QueryDateTime(dtInfinite, "SQLSERVER") + " ) OR (S.SAMPLE_TIME >= " + CommonFunctions.QueryDateTime(dtEod, "SQLSERVER") + " AND S.SAMPLE_TIME <= " + CommonFunctions.QueryDateTime(CompareQuery, "SQLSERVER") + " )))");

                        }
                        else
                        {
                            this.cmdString.Append("SELECT S.LINE_ID as PSUSER2, S.GRADE_ID, S.SAMPLE_TIME, S.WL_SCHEDULE_ID, S.STUDY_GROUP_NAME, S.PSDEPT, P.SAP_LOT_NUMBER AS PSUSER1, P.STATUS FROM WL_PRODUCT_TO_LINE P, WL_SAMPLE_SCHEDULE S WHERE ((P.LINE_ID = S.LINE_ID) AND (P.GRADE_ID = S.GRADE_ID) AND P.STATUS = 'A' AND S.SAMPLE_TIME >= " + CommonFunctions.QueryDateTime(newComparetego, "SQLSERVER") + " AND S.SAMPLE_TIME <= " + CommonFunctions.QueryDateTime(CompareQuery, "SQLSERVER") + ")");

                        }

                        using (DataSet wlScheduleData = PSServiceHelper.Instance().TheConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(this.cmdString.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString())))
                        {
                            // Each row is a product-to-line pairing with status 'A' whose sample
                            // time of day falls inside the window.
                            foreach (DataRow wlscheduleRow in wlScheduleData.Tables[0].Rows)
                            {

                                string analyses = wlscheduleRow["STUDY_GROUP_NAME"].ToString();
                                string user2 = wlscheduleRow["PSUSER2"].ToString();
                                string grade_id = wlscheduleRow["GRADE_ID"].ToString();
                                string wl_sechdule_id = wlscheduleRow["WL_SCHEDULE_ID"].ToString();
                                string dept = wlscheduleRow["PSDEPT"].ToString();
                                string user1 = wlscheduleRow["PSUSER1"].ToString();

                                string loc = string.Empty;
                                int no_Of_Labels = 0;
                                DateTime dtTime;
                                PSScheduleDetail psLocScheduleDetail = null;

                                // The sample's time of day goes onto today's date while now plus
                                // previewTime is still before midnight, and onto tomorrow's
                                // otherwise. Example: at 23:40 with previewTime 59, 00:39 is past
                                // midnight, so a 00:15 sample time becomes tomorrow 00:15.
                                if (DateTime.Now.AddMinutes(this.previewTime) < DateTime.Now.AddDays(1).Date)
                                {
                                    dtTime = Convert.ToDateTime(DateTime.Now.Date.ToShortDateString() + " " + Convert.ToDateTime(wlscheduleRow["SAMPLE_TIME"]).ToShortTimeString());
                                }
                                else
                                {
                                    dtTime = Convert.ToDateTime(DateTime.Now.AddDays(1).Date.ToShortDateString() + " " + Convert.ToDateTime(wlscheduleRow["SAMPLE_TIME"]).ToShortTimeString());
                                }

                                // Looks up an existing PSSCHEDULE entry for this work-list id and
                                // required time. Quotes in the id are doubled so the literal stays
                                // intact.
                                string query = "SELECT PSPARENTID FROM PSSCHEDULE WHERE PSPARENTID = '" + wl_sechdule_id.Replace("'", "''") + "'  AND PSREQTIME = " + CommonFunctions.QueryDateTime(dtTime, "SQLSERVER");
                                object maxCommentID5 = PSServiceHelper.Instance().TheConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(query, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                                // A null scalar, DBNull or empty text all mean no entry exists
                                // yet. Only then is a detail built, which keeps repeated loads
                                // from creating the same sample twice.
                                if (maxCommentID5 == DBNull.Value || string.IsNullOrEmpty(Convert.ToString(maxCommentID5)))
                                {
                                    loc = "ABC";
                                    psLocScheduleDetail = new PSScheduleDetail();
                                    psLocScheduleDetail.InitialStatus = PSIntialStatusEnum.ReadyToCollect;
                                    // The grade id stands in as the location code and the
                                    // department as the owner. ParentID holds the work-list id
                                    // that the existence check above searched for.
                                    psLocScheduleDetail.LocCode = grade_id;
                                    psLocScheduleDetail.LocDescr = loc;
                                    psLocScheduleDetail.No_Of_Labels = no_Of_Labels;
                                    psLocScheduleDetail.Owner = dept;
                                    psLocScheduleDetail.ParentID = wl_sechdule_id;
                                    // The row's PSUSER1 and PSUSER2 aliases from the query become
                                    // user fields 1 and 2 through SetUserFieldInformation.
                                    psLocScheduleDetail.PSUserFields = this.SetUserFieldInformation(wlscheduleRow);
                                    psLocScheduleDetail.AnlysisList = this.GenerateAnalysisList(analyses);
                                    psLocScheduleDetail.Priority = PSPriorityEnum.High;
                                    psLocScheduleDetail.InitialStatus = PSIntialStatusEnum.ReadyToCollect;
                                    // OriginalTime is the dated sample time, so the
                                    // IsValidSchedule check below looks at the same occurrence as
                                    // the PSSCHEDULE lookup above.
                                    psLocScheduleDetail.OriginalTime = dtTime;
                                    psLocScheduleDetail.ID = "";
                                    psLocScheduleDetail.AnlysisList2 = "";
                                    psLocScheduleDetail.Comments = "";
                                    psLocScheduleDetail.Customer = "";
                                    psLocScheduleDetail.PreLogBatch = "";
                                    psLocScheduleDetail.LocOwner = "";
                                    psLocScheduleDetail.SampNo = "";


                                    // The IsValidSchedule check also writes any found PSSAMPLEID
                                    // into the detail, even when the detail is then rejected.
                                    if (this.IsValidSchedule(psLocScheduleDetail))
                                    {
                                        // Each accepted row gets its own schedule with a fixed
                                        // name and SINGLE type, and Time is not assigned here.
                                        // Because CheckTaskIsScheduled compares Name, IntervalType
                                        // and Time, whether two of these count as one task depends
                                        // on PSSchedule's initial Time.
                                        PSSchedule wlSchedule = new PSSchedule();
                                        wlSchedule.Name = "SYRELIN";
                                        wlSchedule.Interval = "WEEK";
                                        wlSchedule.IntervalType = SINGLE;
                                        wlSchedule.StartTime = CommonFunctions.GetMinDateTime();
                                        wlSchedule.EndTime = CommonFunctions.GetMinDateTime();
                                        wlSchedule.PSScheduleDetailList = new List<PSScheduleDetail>();
                                        wlSchedule.PSScheduleDetailList.Add(psLocScheduleDetail);
                                        if (wlSchedule.PSScheduleDetailList.Count > 0)
                                        {
                                            CreateTask(wlSchedule);
                                        }
                                    }


              
                                }


                            }

                        }
                    }

                    // Incrementing Fifteen Minutes While starting From A BackDate
                    if (this.isServiceStartDateTimeSetToBackDate)
                    {
                        // Back-dated replay walks forward through the missed period in 15-minute
                        // steps, one step per LoadSchedules call. Example: a configured start of
                        // 08:59:59 becomes 09:14:59 for the next call.
                        this.pStartTime = this.pStartTime.AddMinutes(15);
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Moving ProcessScheduler to normal state
                if ((this.pStartTime > DateTime.Now) && isServiceStartDateTimeSetToBackDate)
                {
                    this.isServiceStartDateTimeSetToBackDate = false;
                    this.isServiceStartDateTimeConfigured = false;
                    SystemSetting systemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("PS_SERVICE_START_DATETIME"));
                    if (systemSetting != null)
                    {
                        // The configured start is emptied and the configuration saved, so a
                        // restart of the service does not replay the same period again.
                        systemSetting.KeyValue = string.Empty;
                        PSServiceConfiguration processScheduleConfiguration = new PSServiceConfiguration();
                        PSConfiguration process = new PSConfiguration();
                        // The save runs under the identity and connection of the user the service
                        // is logged in as.
                        PSUserInfo psUserInfo = new PSUserInfo() { UserInitial = PSServiceHelper.Instance().TheLWUser.UserInitials, UserID = PSServiceHelper.Instance().TheLWUser.UserID, Database = PSServiceHelper.Instance().TheLWUser.DatabaseName, DatabaseType = PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString(), TheConnection = PSServiceHelper.Instance().TheConnection };

                        if (PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList != null)
                        {
                            // Both lists are sorted by Index before saving. A null list is left
                            // out of the saved configuration, not replaced with an empty one.
                            process.SystemSettingList = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.OrderBy(o => o.Index).ToList();
                        }

                        if (PSServiceHelper.Instance().TheServiceConfiguration.UserFieldList != null)
                        {
                            process.UserFieldList = PSServiceHelper.Instance().TheServiceConfiguration.UserFieldList.OrderBy(o => o.Index).ToList();
                        }

                        processScheduleConfiguration.SaveProcessSchedulerConfiguration(process, psUserInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the Initial Status
        /// </summary>
        /// <param name="psOkToCollect">PsOK To Collect</param>
        /// <returns>PS INITIAL STATUS</returns>
        private PSIntialStatusEnum GetInitialStatus(int psOkToCollect)
        {
            // Codes 1 and 10 both mean ReadyToCollect. Any code not listed, such as 5 or a
            // negative value, falls to default and stays NotReady.
            PSIntialStatusEnum psIntialStatus = PSIntialStatusEnum.NotReady;
            try
            {
                switch (psOkToCollect)
                {
                    case 0:
                        psIntialStatus = PSIntialStatusEnum.NotReady;
                        break;

                    case 1:
                    case 10:
                        psIntialStatus = PSIntialStatusEnum.ReadyToCollect;
                        break;

                    case 15:
                        psIntialStatus = PSIntialStatusEnum.Collected;
                        break;

                    case 18:
                        psIntialStatus = PSIntialStatusEnum.InTransit;
                        break;

                    case 20:
                        psIntialStatus = PSIntialStatusEnum.WaitingForAnalysis;
                        break;

                    default:
                        break;
                }
            }
            catch
            {
                throw;
            }

            return psIntialStatus;
        }

        /// <summary>
        /// Sets the param information.
        /// </summary>
        /// <param name="psDetaillRow">The schedule detail rtow.</param>
        /// <returns>Returns the List of PSUserFields </returns>
        private List<PSUserField> SetUserFieldInformation(DataRow psDetaillRow)
        {
            List<PSUserField> psUserData = new List<PSUserField>();

            try
            {
                // Field numbers count only the matching columns, from 1 in table column order.
                // Example: with PSUSER1, PSUSERNUMBER1, PSUSER2 the result is PSUSER1 as 1 and
                // PSUSER2 as 2. A DBNull value becomes an empty string through Convert.ToString.
                int columnCount = 1;
                foreach (DataColumn column in psDetaillRow.Table.Columns)
                {
                    if (column.ColumnName.StartsWith("PSUSER") && !column.ColumnName.StartsWith("PSUSERNUMBER"))
                    {
                        psUserData.Add(new PSUserField() { FieldNo = columnCount++, FieldName = column.ColumnName, FieldValue = Convert.ToString(psDetaillRow[column.ColumnName]) });
                    }
                }
            }
            catch
            {
                throw;
            }
            return psUserData;
        }

        /// <summary>
        /// Determines whether [is valid schedule] [the specified ps schedule detail].
        /// </summary>
        /// <param name="psScheduleDetail">The ps schedule detail.</param>
        /// <returns><c>SUCCESS</c> If Schedule is valid</returns>
        private bool IsValidSchedule(PSScheduleDetail psScheduleDetail)
        {
            bool success = false;
            string psSampNo = string.Empty;

            try
            {
                // The lookup key is location code, original time and parent id. Null codes or ids
                // are searched as empty strings, and quotes are doubled. The time literal is
                // formatted for the current database type.
                this.cmdString.Length = 0;
                this.cmdString.Append("SELECT PSSAMPLEID, PSSAMPNO, PSREQTIME, PSORIGINALTIME, PSDISABLED FROM PSSCHEDULE ");
                this.cmdString.Append("WHERE PSLOCCODE = '" + (psScheduleDetail.LocCode ?? string.Empty).Replace("'", "''") + "' AND PSORIGINALTIME = " + CommonFunctions.QueryDateTime(psScheduleDetail.OriginalTime, PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()) + " ");
                this.cmdString.Append("AND PSPARENTID = '" + (psScheduleDetail.ParentID ?? string.Empty).Replace("'", "''") + "'");

                using (IDataReader ipsSchedulerReader = PSServiceHelper.Instance().TheConnection.ExecuteReader(CommandType.Text, CommonFunctions.GetCommandString(this.cmdString.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString())))
                {
                    // When several rows match, the last row read decides both PSSampleID on the
                    // detail and the sample number tested below. The id is written back even if
                    // the detail is then judged invalid.
                    while (ipsSchedulerReader.Read())
                    {
                        psScheduleDetail.PSSampleID = Convert.ToInt32(ipsSchedulerReader["PSSAMPLEID"]);
                        psSampNo = Convert.ToString(ipsSchedulerReader["PSSAMPNO"]);
                    }
                }

                // Valid when no row matched, or when the last match has an empty sample number. An
                // occurrence already entered in PSSCHEDULE but not yet numbered can therefore be
                // queued again.
                success = string.IsNullOrEmpty(psSampNo);
            }
            catch
            {
                throw;
            }

            return success;
        }

        /// <summary>
        /// Generates the analysis list.
        /// </summary>
        /// <param name="analyses">The analyses.</param>
        /// <returns>Returns All The Analysis as List</returns>
        private List<string> GenerateAnalysisList(string analyses)
        {
            List<string> analysisList = new List<string>();
            try
            {
                // Null or empty input gives an empty list. Otherwise the text splits on single
                // spaces with empty pieces dropped, so "A  B" gives ["A", "B"].
                if (!string.IsNullOrEmpty(analyses))
                {
                    char[] seprator = new char[] { ' ' };
                    analysisList = analyses.Split(seprator, StringSplitOptions.RemoveEmptyEntries).ToList();
                }
            }
            catch
            {
                throw;
            }

            return analysisList;
        }

        /// <summary>
        /// Creates the task. Adds The Task to The TaskScheduleQueue
        /// </summary>
        /// <param name="psSchedule">The ps schedule.</param>
        private void CreateTask(PSSchedule psSchedule)
        {
            try
            {
                // If The Same Task is Already Scheduled Don't Execute This Task Immediately
                if (!this.CheckTaskIsScheduled(psSchedule))
                {
                    TaskScheduleQueue.Instance().AddTaskInQueue(psSchedule);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Checks whether the task is scheduled.
        /// </summary>
        /// <param name="psSchedule">The ps schedule.</param>
        /// <returns> successful If Task is already Scheduled </returns>
        private bool CheckTaskIsScheduled(PSSchedule psSchedule)
        {
            bool success = false;

            try
            {
                // The running schedule is checked even when the queue is empty.
                if (TaskScheduleQueue.Instance().PSTaskScheduleQueue.Count > 0 || TaskScheduleQueue.Instance().TheScheduleInExecution != null)
                {
                    // A queued or running schedule counts as the same task when Name, IntervalType
                    // and Time all match. Interval, start and end times and details are not
                    // compared.
                    PSSchedule psScheduleQueued = TaskScheduleQueue.Instance().PSTaskScheduleQueue.FirstOrDefault(p => p.Name.Equals(psSchedule.Name) && p.IntervalType.Equals(psSchedule.IntervalType) && p.Time.Equals(psSchedule.Time));
                    if (psScheduleQueued != null)
                    {
                        success = true;
                    }
                    else if (TaskScheduleQueue.Instance().TheScheduleInExecution != null && TaskScheduleQueue.Instance().TheScheduleInExecution.Name.Equals(psSchedule.Name) && TaskScheduleQueue.Instance().TheScheduleInExecution.IntervalType.Equals(psSchedule.IntervalType) && TaskScheduleQueue.Instance().TheScheduleInExecution.Time.Equals(psSchedule.Time))
                    {
                        success = true;
                    }
                }
            }
            catch
            {
                throw;
            }

            return success;
        }

        /// <summary>
        /// Gets the Require Time From Schedule.
        /// </summary>
        /// <param name="psSchedule">The PSSchedule Object.</param>
        /// <returns>The Require Time Schedule</returns>
        private DateTime GetRequireTimeFromSchedule(PSSchedule psSchedule)
        {
            DateTime timeToProcess = DateTime.Now;
            try
            {
                // Sets the default window for every schedule before dispatch, and the processors
                // may override it. Preview minutes above 60 are held to 59. Example: 90 gives
                // pStartTime plus 59 minutes, while exactly 60 still gives 60.
                if (this.previewTime > 60)
                {
                    this.compareTime = this.pStartTime.AddMinutes(59);
                }
                else
                {
                    this.compareTime = this.pStartTime.AddMinutes(this.previewTime);
                }

                // startTime and endTime are copied into fields because ProcessHourlySchedules
                // reads its daily window from them, not from the schedule.
                timeToProcess = psSchedule.Time;
                this.startTime = psSchedule.StartTime;
                this.endTime = psSchedule.EndTime;

                switch (psSchedule.IntervalType)
                {
                    case HOURLY:
                        timeToProcess = this.ProcessHourlySchedules(psSchedule);
                        break;

                    case XHOURS:
                        timeToProcess = this.ProcessXHoursSchedules(psSchedule);
                        break;

                    case XDAYS:
                        timeToProcess = this.ProcessXDaysSchedules(psSchedule);
                        break;

                    case DAILY:
                        timeToProcess = this.ProcessDailySchedules(psSchedule);
                        break;

                    case WEEKLY:
                        timeToProcess = this.ProcessWeeklySchedules(psSchedule);
                        break;

                    case MONTHLY:
                        timeToProcess = this.ProcessMonthlySchedules(psSchedule);
                        break;

                    case XMONTH:
                        timeToProcess = this.ProcessXMonthSchedules(psSchedule);
                        break;

                    case QUARTERLY:
                        timeToProcess = this.ProcessQuarterlySchedules(psSchedule);
                        break;

                    case SINGLE:
                        timeToProcess = this.ProcessSingleSchedules(psSchedule);
                        break;

                    // An unknown interval type returns the sentinel, which the window test in
                    // LoadSchedules rejects.
                    default:
                        timeToProcess = CommonFunctions.GetMinDateTime();
                        break;
                }
            }
            catch 
            {
                throw;
            }

            return timeToProcess;
        }

        /// <summary>
        /// Processes the single schedules.
        /// </summary>
        /// <param name="psSchedule">The ps schedule.</param>
        /// <returns> TIME TO PROCESS </returns>
        private DateTime ProcessSingleSchedules(PSSchedule psSchedule)
        {
            // The stored time is returned unchanged, and only the window grows. Example:
            // previewDaysSingle 3 with pStartTime 1 June 10:00 accepts any Time from then up to,
            // but not including, 4 June 10:00.
            DateTime timeToProcess = psSchedule.Time;
            try
            {
                if (this.isNoHourly)
                {
                    this.compareTime = this.pStartTime.AddDays(1);
                }
                else if (this.previewDaysSingle > 0)
                {
                    this.compareTime = this.pStartTime.AddDays(this.previewDaysSingle);
                }
            }
            catch
            {
                throw;
            }

            return timeToProcess;
        }

        /// <summary>
        /// Processes the quarterly schedules.
        /// </summary>
        /// <param name="psSchedule">The ps schedule.</param>
        /// <returns> TIME TO PROCESS </returns>
        private DateTime ProcessQuarterlySchedules(PSSchedule psSchedule)
        {
            DateTime timeToProcess = psSchedule.Time;

            //Assume First Day of Week is a Monday
            DayOfWeek firstDayOfWeek = DayOfWeek.Monday;

            //Quarterly Start Month
            int quarterlyStartMonth = 1;

            //Days To Add To Quarterly Start Month
            int daysToAdd = 0;

            try
            {
                //Compare Time
                if (this.isNoHourly)
                {
                    this.compareTime = this.pStartTime.AddDays(1);
                    this.compareTime = this.compareTime.AddSeconds(-1);
                }
                else if (this.previewDaysQuarterly > 0)
                {
                    this.compareTime = this.pStartTime.AddDays(this.previewDaysQuarterly);
                }

                // If Interval Type Is QUARTERLY
                // Change The Quarter Based on Month
                switch (this.pStartTime.Month)
                {
                    // Quarter 1 - JANAURY TO -MARCH
                    case 1:
                    case 2:
                    case 3:
                        quarterlyStartMonth = 1;
                        break;

                    // Quarter 2 - APRIL TO -JUNE
                    case 4:
                    case 5:
                    case 6:
                        quarterlyStartMonth = 4;
                        break;

                    // Quarter 3 - JULY TO -SEPTEMBER
                    case 7:
                    case 8:
                    case 9:
                        quarterlyStartMonth = 7;
                        break;

                    // Quarter 4 - OCTOBER TO -DECEMBER
                    case 10:
                    case 11:
                    case 12:
                        quarterlyStartMonth = 10;
                        break;
                }

                // Two forms are accepted: "<n><suffix> <weekday>", such as "2ND FRIDAY", or a
                // plain day count from the start of the quarter.
                if (psSchedule.Interval.Contains(" "))
                {
                    // Get The Week, Day Of The Interval - 1ST MONDAY, 2ND FRIDAY, 3RD SATURDAY, 4TH SUNDAY ETC.
                    char[] seprator = new char[] { ' ' };
                    string[] quarterlyInterval = psSchedule.Interval.Split(seprator);

                    //Required Week Number
                    int week = Convert.ToInt32(quarterlyInterval[0].ToUpperInvariant().Replace("ST", string.Empty).Replace("ND", string.Empty).Replace("RD", string.Empty).Replace("TH", string.Empty).Trim());

                    //First Day Of Week - FRIDAY
                    switch (quarterlyInterval[1].ToUpperInvariant())
                    {
                        case "SUNDAY":
                            firstDayOfWeek = DayOfWeek.Sunday;
                            break;

                        case "MONDAY":
                            firstDayOfWeek = DayOfWeek.Monday;
                            break;

                        case "TUESDAY":
                            firstDayOfWeek = DayOfWeek.Tuesday;
                            break;

                        case "WEDNESDAY":
                            firstDayOfWeek = DayOfWeek.Wednesday;
                            break;

                        case "THURSDAY":
                            firstDayOfWeek = DayOfWeek.Thursday;
                            break;

                        case "FRIDAY":
                            firstDayOfWeek = DayOfWeek.Friday;
                            break;

                        case "SATURDAY":
                            firstDayOfWeek = DayOfWeek.Saturday;
                            break;
                    }

                    // Starts at the quarter's first day, carrying the schedule's time of day.
                    timeToProcess = DateTime.Parse(new DateTime(this.pStartTime.Year, quarterlyStartMonth, 1).ToShortDateString() + " " + timeToProcess.ToShortTimeString());

                    //Calculate Days To Add To Quarterly
                    // Calculation - DaysToAdd to QuarterlyStartMonth = FirstDayOFTheWeek[NUMBER] - Current Day [NUMBER] + (WEEK - 1) * 7
                    // If First Day Of The Week [NUMBER] is GREATER THAN Or EQUAL TO Current Day [NUMBER]
                    if (firstDayOfWeek >= timeToProcess.DayOfWeek)
                    {
                        daysToAdd = (int)firstDayOfWeek - (int)timeToProcess.DayOfWeek + (((week - 1) * 7));
                    }
                    else
                    {
                        daysToAdd = (int)firstDayOfWeek - (int)timeToProcess.DayOfWeek + (week * 7);
                    }

                    timeToProcess = timeToProcess.AddDays(daysToAdd);

                    // A result pushed past the quarter's last month, for example a fifth weekday
                    // in a short quarter start, is replaced by the sentinel. For the fourth
                    // quarter the year change is tested instead.
                    if (this.pStartTime.Month >= 1 && this.pStartTime.Month <= 3 && timeToProcess.Month > 3)
                    {
                        timeToProcess = CommonFunctions.GetMinDateTime();
                    }
                    else if (this.pStartTime.Month >= 4 && this.pStartTime.Month <= 6 && timeToProcess.Month > 6)
                    {
                        timeToProcess = CommonFunctions.GetMinDateTime();
                    }
                    else if (this.pStartTime.Month >= 7 && this.pStartTime.Month <= 9 && timeToProcess.Month > 9)
                    {
                        timeToProcess = CommonFunctions.GetMinDateTime();
                    }
                    else if (this.pStartTime.Month >= 10 && this.pStartTime.Month <= 12 && timeToProcess.Year != this.pStartTime.Year)
                    {
                        timeToProcess = CommonFunctions.GetMinDateTime();
                    }
                }
                else
                {
                    // PSINTERVAL SCRIPTING LANGUAGE - PSINTERVAL = 1,2,4
                    daysToAdd = Convert.ToInt32(psSchedule.Interval.ToUpperInvariant().Replace("ST", string.Empty).Replace("ND", string.Empty).Replace("RD", string.Empty).Replace("TH", string.Empty).Trim());

                    timeToProcess = DateTime.Parse(new DateTime(this.pStartTime.Year, quarterlyStartMonth, 1).ToShortDateString() + " " + timeToProcess.ToShortTimeString());
                    timeToProcess = timeToProcess.AddDays(daysToAdd - 1);
                }
            }
            catch
            {
                throw;
            }

            return timeToProcess;
        }

        /// <summary>
        /// Processes the N Months schedules.
        /// </summary>
        /// <param name="psSchedule">The ps schedule.</param>
        /// <returns> TIME TO PROCESS </returns>
        private DateTime ProcessXMonthSchedules(PSSchedule psSchedule)
        {
            DateTime timeToProcess = psSchedule.Time;

            //Assume First Day Of The Week Is A Monday
            DayOfWeek firstDayOfWeek = DayOfWeek.Monday;

            //First Required Day Of The Week Compared To Current Day
            int daysToAdd = 0;

            try
            {
                //Compare Time
                if (this.isNoHourly)
                {
                    // In back-dated mode this window is measured from the current time rather than
                    // from pStartTime. This lets the replay reach every occurrence up to today in
                    // one evaluation.
                    this.compareTime = this.isServiceStartDateTimeSetToBackDate ? DateTime.Now.AddDays(1) : this.pStartTime.AddDays(1);
                    this.compareTime = this.compareTime.AddSeconds(-1);
                }
                else if (this.previewDaysMonthly > 0)
                {
                    this.compareTime = this.isServiceStartDateTimeSetToBackDate ? DateTime.Now.AddDays(this.previewDaysMonthly) : this.pStartTime.AddDays(this.previewDaysMonthly);
                }

                //If Back Dated, Check If The Time To Process Are Piled Up.
                if (!this.isServiceStartDateTimeSetToBackDate)
                {
                    //If the calculated Time is greater than compareTime, We should check if there are Any Missed between compareTime and Current Date Time, if So..

                    if (timeToProcess.Month < this.compareTime.Month && timeToProcess.Year <= this.compareTime.Year)
                    {
                        // Example: Time 15 January, step 3, compareTime in June of the same year.
                        // The loop moves January to April to July and stops because 7 is not below
                        // 6.
                        while ((timeToProcess.Month < this.compareTime.Month) && timeToProcess.Year <= this.compareTime.Year)
                        {
                            timeToProcess = timeToProcess.AddMonths(Convert.ToInt32(psSchedule.EndTime.Subtract(CommonFunctions.GetMinDateTime()).TotalDays));
                        }
                    }

                    // When Time is in an earlier year, whole steps bring it into compareTime's
                    // year first. A second loop then catches up the month as above.
                    if (timeToProcess.Year < this.compareTime.Year)
                    {
                        while (timeToProcess.Year < this.compareTime.Year)
                        {
                            timeToProcess = timeToProcess.AddMonths(Convert.ToInt32(psSchedule.EndTime.Subtract(CommonFunctions.GetMinDateTime()).TotalDays));
                        }

                        while ((timeToProcess.Month < this.compareTime.Month) && timeToProcess.Year <= this.compareTime.Year)
                        {
                            timeToProcess = timeToProcess.AddMonths(Convert.ToInt32(psSchedule.EndTime.Subtract(CommonFunctions.GetMinDateTime()).TotalDays));
                        }
                    }
                    else if (timeToProcess > this.compareTime && isNoHourly)
                    {
                        // Steps back until the time is no later than now, then forward one step.
                        // The result is the first occurrence after the current time.
                        while (timeToProcess > DateTime.Now)
                        {
                            timeToProcess = timeToProcess.AddMonths(-Convert.ToInt32(psSchedule.EndTime.Subtract(CommonFunctions.GetMinDateTime()).TotalDays));
                        }

                        timeToProcess = timeToProcess.AddMonths(Convert.ToInt32(psSchedule.EndTime.Subtract(CommonFunctions.GetMinDateTime()).TotalDays));
                    }
                }
                else
                {
                    // dtLastrequireDateTime is shared by every X MONTHS schedule in the load.
                    // GetServiceStartDateTime resets it to the sentinel. The first evaluation then
                    // anchors it to the first of the later of pStartTime's month and the
                    // schedule's start month.
                    if (this.dtLastrequireDateTime.Equals(CommonFunctions.GetMinDateTime()))
                    {
                        if (this.pStartTime > psSchedule.StartTime)
                        {
                            timeToProcess = DateTime.Parse(new DateTime(this.pStartTime.Year, this.pStartTime.Month, 1).ToShortDateString() + " " + timeToProcess.ToShortTimeString());
                        }
                        else
                        {
                            timeToProcess = DateTime.Parse(new DateTime(psSchedule.StartTime.Year, psSchedule.StartTime.Month, 1).ToShortDateString() + " " + timeToProcess.ToShortTimeString());
                        }
                        this.dtLastrequireDateTime = timeToProcess;
                    }
                    else
                    {
                        // Later evaluations advance the anchor by one step, but only while the
                        // anchor's date is not after today. This stops the replay once it reaches
                        // the current date.
                        DateTime dtLastProcessedtime = DateTime.Parse(this.dtLastrequireDateTime.ToShortDateString() + " 00:00:00");
                        if (dtLastProcessedtime <= DateTime.Parse(DateTime.Now.ToShortDateString() + " 00:00:00"))
                        {
                            timeToProcess = this.dtLastrequireDateTime.AddMonths(Convert.ToInt32(psSchedule.EndTime.Subtract(CommonFunctions.GetMinDateTime()).TotalDays));
                            this.dtLastrequireDateTime = timeToProcess;
                        }
                    }
                }


                // Unlike the monthly processor, the weekday arithmetic here starts from the first
                // of timeToProcess's own month, which may have been rolled forward above.
                if (psSchedule.Interval.Contains(" "))
                {
                    // Get The Week, Day Of The Interval - 1ST MONDAY, 2ND FRIDAY, 3RD SATURDAY, 4TH SUNDAY ETC.
                    char[] seprator = new char[] { ' ' };
                    string[] MonthlyInterval = psSchedule.Interval.Split(seprator);

                    // Get Required Week Number
                    int week = Convert.ToInt32(MonthlyInterval[0].ToUpperInvariant().Replace("ST", string.Empty).Replace("ND", string.Empty).Replace("RD", string.Empty).Replace("TH", string.Empty).Trim());

                    // Get Day Number - MONDAY, TUESDAY - 1 etc.
                    switch (MonthlyInterval[1].ToUpperInvariant())
                    {
                        case "SUNDAY":
                            firstDayOfWeek = DayOfWeek.Sunday;
                            break;

                        case "MONDAY":
                            firstDayOfWeek = DayOfWeek.Monday;
                            break;

                        case "TUESDAY":
                            firstDayOfWeek = DayOfWeek.Tuesday;
                            break;

                        case "WEDNESDAY":
                            firstDayOfWeek = DayOfWeek.Wednesday;
                            break;

                        case "THURSDAY":
                            firstDayOfWeek = DayOfWeek.Thursday;
                            break;

                        case "FRIDAY":
                            firstDayOfWeek = DayOfWeek.Friday;
                            break;

                        case "SATURDAY":
                            firstDayOfWeek = DayOfWeek.Saturday;
                            break;
                    }

                    timeToProcess = DateTime.Parse(new DateTime(timeToProcess.Year, timeToProcess.Month, 1).ToShortDateString() + " " + timeToProcess.ToShortTimeString());

                    //// Calculation - DaysToAdd to this.pStartTime = FirstDayOFTheWeek[NUMBER] - Current Day [NUMBER] + (WEEK - 1)*7
                    if (firstDayOfWeek >= timeToProcess.DayOfWeek)
                    {
                        // Same arithmetic as the quarterly processor. Example: a month starting on
                        // a Saturday (6) with "1ST SUNDAY" gives 0 - 6 + 7 = 1, so Sunday the 2nd.
                        // There is no check for a fifth week that leaves the month.
                        daysToAdd = (int)firstDayOfWeek - (int)timeToProcess.DayOfWeek + (((week - 1) * 7));
                    }
                    else
                    {
                        daysToAdd = (int)firstDayOfWeek - (int)timeToProcess.DayOfWeek + (week * 7);
                    }

                    timeToProcess = timeToProcess.AddDays(daysToAdd);
                }
                else
                {
                    // PSINTERVAL = (1, 2, 4 STH DAY OF THE MONTH) PSINTERVAL = 2 - THE SECOND DAY OF THAT MONTH
                    // PSINTERVAL = (LAST day OF THE MONTH) PSINTERVAL = LAST - THE LAST DAY OF THAT MONTH
                    daysToAdd = Convert.ToInt32(psSchedule.Interval.ToUpperInvariant().Replace("ST", string.Empty).Replace("ND", string.Empty).Replace("RD", string.Empty).Replace("TH", string.Empty).Trim());

                    // A plain number is a day of the month counted from the first. Example: "10"
                    // adds 9 days to the 1st.
                    timeToProcess = DateTime.Parse(new DateTime(timeToProcess.Year, timeToProcess.Month, 1).ToShortDateString() + " " + timeToProcess.ToShortTimeString());
                    timeToProcess = timeToProcess.AddDays(daysToAdd - 1);
                }


                if (this.isServiceStartDateTimeSetToBackDate)
                {
                    // In back-dated mode a result is kept only if it falls in the anchor's month,
                    // compared by month number alone, and not after today. Anything else becomes
                    // the sentinel.
                    if (timeToProcess.Month == this.dtLastrequireDateTime.Month)
                    {
                        DateTime timetoCompare = DateTime.Parse(timeToProcess.ToShortDateString() + " 00:00:00");

                        if (timetoCompare > DateTime.Parse(DateTime.Now.ToShortDateString() + " 00:00:00"))
                        {
                            timeToProcess = CommonFunctions.GetMinDateTime();
                        }
                    }
                    else
                    {
                        timeToProcess = CommonFunctions.GetMinDateTime();
                    }
                }
            }
            catch
            {
                throw;
            }

            return timeToProcess;
        }

        /// <summary>
        ///  Processes the Monthly schedules.
        /// </summary>
        /// <param name="psSchedule">The ps schedule.</param>
        /// <returns> TIME TO PROCESS</returns>
        private DateTime ProcessMonthlySchedules(PSSchedule psSchedule)
        {
            DateTime timeToProcess = psSchedule.Time;

            //Assume First Day Of The Week Is A Monday
            DayOfWeek firstDayOfWeek = DayOfWeek.Monday;

            //First Required Day Of The Week Compared To Current Day
            int daysToAdd = 0;

            //Get Last Day Of The Month
            int lastDayOfMonth = 0;

            try
            {
                //Compare Time
                if (this.isNoHourly)
                {
                    // Same window rules as the X-months processor. The time itself is always
                    // computed within pStartTime's month and never rolled forward, so an
                    // occurrence earlier in the month lies before pStartTime and is skipped.
                    this.compareTime = this.isServiceStartDateTimeSetToBackDate ? DateTime.Now.AddDays(1) : this.pStartTime.AddDays(1);
                    this.compareTime = this.compareTime.AddSeconds(-1);
                }
                else if (this.previewDaysMonthly > 0)
                {
                    this.compareTime = this.isServiceStartDateTimeSetToBackDate ? DateTime.Now.AddDays(this.previewDaysMonthly) : this.pStartTime.AddDays(this.previewDaysMonthly);
                }

                if (psSchedule.Interval.Contains(" "))
                {
                    // Get The Week, Day Of The Interval - 1ST MONDAY, 2ND FRIDAY, 3RD SATURDAY, 4TH SUNDAY ETC.
                    char[] seprator = new char[] { ' ' };
                    string[] MonthlyInterval = psSchedule.Interval.Split(seprator);

                    // Get Required Week Number
                    int week = Convert.ToInt32(MonthlyInterval[0].ToUpperInvariant().Replace("ST", string.Empty).Replace("ND", string.Empty).Replace("RD", string.Empty).Replace("TH", string.Empty).Trim());

                    // Get Day Number - MONDAY, TUESDAY - 1 etc.
                    switch (MonthlyInterval[1].ToUpperInvariant())
                    {
                        case "SUNDAY":
                            firstDayOfWeek = DayOfWeek.Sunday;
                            break;

                        case "MONDAY":
                            firstDayOfWeek = DayOfWeek.Monday;
                            break;

                        case "TUESDAY":
                            firstDayOfWeek = DayOfWeek.Tuesday;
                            break;

                        case "WEDNESDAY":
                            firstDayOfWeek = DayOfWeek.Wednesday;
                            break;

                        case "THURSDAY":
                            firstDayOfWeek = DayOfWeek.Thursday;
                            break;

                        case "FRIDAY":
                            firstDayOfWeek = DayOfWeek.Friday;
                            break;

                        case "SATURDAY":
                            firstDayOfWeek = DayOfWeek.Saturday;
                            break;
                    }

                    timeToProcess = DateTime.Parse(new DateTime(this.pStartTime.Year, this.pStartTime.Month, 1).ToShortDateString() + " " + timeToProcess.ToShortTimeString());

                    // Calculation - DaysToAdd to this.pStartTime = FirstDayOFTheWeek[NUMBER] - Current Day [NUMBER] + (WEEK - 1)*7
                    if (firstDayOfWeek >= timeToProcess.DayOfWeek)
                    {
                        // The extra +1 makes daysToAdd equal the target day of the month. The
                        // later AddDays(daysToAdd - 1) takes it back off. Example: a month
                        // starting on a Thursday (4) with "3RD TUESDAY" gives 2 - 4 + 21 + 1 = 20,
                        // so Tuesday the 20th.
                        daysToAdd = (int)firstDayOfWeek - (int)timeToProcess.DayOfWeek + (((week - 1) * 7)) + 1;
                    }
                    else
                    {
                        daysToAdd = (int)firstDayOfWeek - (int)timeToProcess.DayOfWeek + (week * 7) + 1;
                    }

                    // GET LAST DAY OF THE MONTH
                    lastDayOfMonth = timeToProcess.AddMonths(1).AddDays(-1).Day;

                    // If WEEK = 5, and Days Added , GREATER THAN LAST DAY OF THE MONTH THEN RESTART PROCESS
                    if (week.Equals(5))
                    {
                        // A fifth weekday past the month's end is rejected. Example: a 30-day
                        // month starting on a Monday has no 5th Sunday, since that would fall on
                        // day 35.
                        if (daysToAdd > lastDayOfMonth)
                        {
                            timeToProcess = CommonFunctions.GetMinDateTime();
                        }
                        else
                        {
                            timeToProcess = timeToProcess.AddDays(daysToAdd - 1);
                        }
                    }
                    else
                    {
                        timeToProcess = timeToProcess.AddDays(daysToAdd - 1);
                    }
                }
                else
                {
                    // PSINTERVAL = (1, 2, 4 STH DAY OF THE MONTH) PSINTERVAL = 2 - THE SECOND DAY OF THAT MONTH
                    // PSINTERVAL = (LAST day OF THE MONTH) PSINTERVAL = LAST - THE LAST DAY OF THAT MONTH
                    daysToAdd = Convert.ToInt32(psSchedule.Interval.ToUpperInvariant().Replace("ST", string.Empty).Replace("ND", string.Empty).Replace("RD", string.Empty).Replace("TH", string.Empty).Trim());

                    // For the numeric form daysToAdd is the day of the month, so "31" in a 30-day
                    // month fails the range check below.
                    timeToProcess = DateTime.Parse(new DateTime(this.pStartTime.Year, this.pStartTime.Month, 1).ToShortDateString() + " " + timeToProcess.ToShortTimeString());

                    ////// GET LAST DAY OF THE MONTH
                    lastDayOfMonth = timeToProcess.AddMonths(1).AddDays(-1).Day;
                    timeToProcess = timeToProcess.AddDays(daysToAdd - 1);
                }

                // If Days Added , GREATER THAN LAST DAY OF THE MONTH THEN RESTART PROCESS
                if (daysToAdd > lastDayOfMonth)
                {
                    timeToProcess = CommonFunctions.GetMinDateTime();
                }
            }
            catch
            {
                throw;
            }

            return timeToProcess;
        }

        /// <summary>
        /// Processes the weekly schedules.
        /// </summary>
        /// <param name="psSchedule">The ps schedule.</param>
        /// <returns> TIME TO PROCESS </returns>
        private DateTime ProcessWeeklySchedules(PSSchedule psSchedule)
        {
            DateTime timeToProcess = psSchedule.Time;
            DayOfWeek firstDayOfWeek = DayOfWeek.Monday;

            try
            {
                if (this.isNoHourly)
                {
                    this.compareTime = this.pStartTime.AddDays(1);
                }
                else if (this.previewDaysWeekly > 0)
                {
                    this.compareTime = this.pStartTime.AddDays(this.previewDaysWeekly);
                }

                // Interval holds a weekday name, matched case-insensitively. An unrecognised name
                // keeps Monday.
                string psIntervalPurify = psSchedule.Interval.ToUpperInvariant();
                switch (psIntervalPurify)
                {
                    case "SUNDAY":
                        firstDayOfWeek = DayOfWeek.Sunday;
                        break;

                    case "MONDAY":
                        firstDayOfWeek = DayOfWeek.Monday;
                        break;

                    case "TUESDAY":
                        firstDayOfWeek = DayOfWeek.Tuesday;
                        break;

                    case "WEDNESDAY":
                        firstDayOfWeek = DayOfWeek.Wednesday;
                        break;

                    case "THURSDAY":
                        firstDayOfWeek = DayOfWeek.Thursday;
                        break;

                    case "FRIDAY":
                        firstDayOfWeek = DayOfWeek.Friday;
                        break;

                    case "SATURDAY":
                        firstDayOfWeek = DayOfWeek.Saturday;
                        break;
                }

                // Takes the first date from pStartTime onward (0 to 6 days) that falls on the
                // weekday, with the schedule's time. Example: pStartTime Wednesday 10:00 and
                // "FRIDAY" at 08:00 give Friday 08:00. "WEDNESDAY" at 08:00 gives today 08:00,
                // which lies before pStartTime and is skipped.
                for (int i = 0; i <= 6; i++)
                {
                    if (this.pStartTime.AddDays(i).DayOfWeek.Equals(firstDayOfWeek))
                    {
                        timeToProcess = DateTime.Parse(this.pStartTime.AddDays(i).ToShortDateString() + " " + timeToProcess.ToShortTimeString());
                        break;
                    }
                }

                // Have to check only if this process is not done
                if (!this.isServiceStartDateTimeSetToBackDate)
                {
                    // Check If A week Is Elapsed
                    if (timeToProcess.Subtract(this.pStartTime).TotalDays >= 7)
                    {
                        // A result a full week or more ahead is moved back onto pStartTime's date,
                        // keeping its time of day.
                        timeToProcess = DateTime.Parse(this.pStartTime.ToShortDateString() + " " + timeToProcess.ToShortTimeString());
                    }
                }
            }
            catch
            {
                throw;
            }

            return timeToProcess;
        }

        /// <summary>
        /// Processes the daily schedules.
        /// </summary>
        /// <param name="psSchedule">The ps schedule.</param>
        /// <returns> TIME TO PROCESS </returns>
        private DateTime ProcessDailySchedules(PSSchedule psSchedule)
        {
            DateTime timeToProcess = psSchedule.Time;

            try
            {
                // The date comes from pStartTime when the day-long window is used, and otherwise
                // from compareTime. A window that crosses midnight therefore tries tomorrow's date
                // first.
                if (this.isNoHourly)
                {
                    this.compareTime = this.isServiceStartDateTimeSetToBackDate ? DateTime.Now.AddDays(1) : this.pStartTime.AddDays(1);
                    timeToProcess = DateTime.Parse(this.pStartTime.ToShortDateString() + " " + timeToProcess.ToShortTimeString());
                }
                else if (this.previewHoursDaily > 0)
                {
                    this.compareTime = this.isServiceStartDateTimeSetToBackDate ? DateTime.Now.AddHours(this.previewHoursDaily) : this.pStartTime.AddHours(this.previewHoursDaily);
                    timeToProcess = DateTime.Parse(this.compareTime.ToShortDateString() + " " + timeToProcess.ToShortTimeString());
                }
                else
                {
                    timeToProcess = DateTime.Parse(this.compareTime.ToShortDateString() + " " + timeToProcess.ToShortTimeString());
                }

                // Have to check only if this process is not done
                if ((timeToProcess.Subtract(this.pStartTime).TotalHours >= 24))
                {
                    timeToProcess = DateTime.Parse(this.pStartTime.ToShortDateString() + " " + timeToProcess.ToShortTimeString());
                }
            }
            catch
            {
                throw;
            }

            return timeToProcess;
        }

        /// <summary>
        /// Processes the every x days schedules.
        /// </summary>
        /// <param name="psSchedule">The ps schedule.</param>
        /// <returns> TIME TO PROCESS </returns>
        private DateTime ProcessXDaysSchedules(PSSchedule psSchedule)
        {
            DateTime timeToProcess = CommonFunctions.GetMinDateTime();
            // These locals shadow the instance fields of the same names. The fields set by
            // GetRequireTimeFromSchedule are not changed here.
            DateTime startTime = psSchedule.StartTime;
            DateTime endTime = psSchedule.EndTime;

            try
            {
                if (this.isNoHourly)
                {
                    // If The Service is Back Dated, compare Time will be now datetime + the Configured Days. Else it sill be start datetime + the configured Days.
                    this.compareTime = this.isServiceStartDateTimeSetToBackDate ? DateTime.Now.AddDays(1) : this.pStartTime.AddDays(1);
                }
                else if (this.previewDaysWeekly > 0)
                {
                    // The X-days window reuses the weekly preview-days setting.
                    this.compareTime = this.isServiceStartDateTimeSetToBackDate ? DateTime.Now.AddDays(this.previewDaysWeekly) : this.pStartTime.AddDays(this.previewDaysWeekly);
                }

                if (startTime < this.pStartTime)
                {
                    // Steps from the schedule's start by Interval days until reaching pStartTime.
                    // Example: start 1 Jan 06:00, interval 3, pStartTime 5 Jan 10:00 gives 1, 4, 7
                    // Jan 06:00. A non-numeric Interval throws.
                    for (; startTime < this.pStartTime; startTime = startTime.AddDays(Convert.ToInt32(psSchedule.Interval))); 
                }

                // timeToProcess still holds the sentinel here. When an end time is set and the
                // stepped date has passed it, the sentinel is returned instead.
                if (endTime != timeToProcess && startTime > endTime)
                {
                    startTime = timeToProcess;
                }
            }
            catch
            {
                throw;
            }

            return startTime;
        }

        /// <summary>
        /// Processes the every x hours schedules.
        /// </summary>
        /// <param name="psSchedule">The ps schedule.</param>
        /// <returns> TIME TO PROCESS </returns>
        private DateTime ProcessXHoursSchedules(PSSchedule psSchedule)
        {
            DateTime timeToProcess = psSchedule.Time;
            DateTime minDateTime = CommonFunctions.GetMinDateTime();
            
            try
            {
                // When isNoHourly is set, the stored time is returned unchanged.
                if (!this.isNoHourly)
                {
                    if (timeToProcess < this.pStartTime)
                    {
                        // Steps by Interval hours until reaching pStartTime. Example: Time 02:00,
                        // interval 4, pStartTime 09:30 gives 02:00, 06:00, 10:00. A non-numeric
                        // Interval throws.
                        for (; timeToProcess < this.pStartTime; timeToProcess = timeToProcess.AddHours(Convert.ToInt32(psSchedule.Interval))) ;
                    }

                    // With no start time configured, no daily window applies and the stepped value is
                    // returned as it is.
                    if (!psSchedule.StartTime.Equals(minDateTime))
                    {
                        if (!psSchedule.StartTime.Equals(minDateTime))
                        {
                            // Times of day are compared, so with a 06:00 start any occurrence
                            // before 06:00 on any date is rejected.
                            if (timeToProcess.TimeOfDay < psSchedule.StartTime.TimeOfDay)
                            {
                                timeToProcess = minDateTime;
                            }
                        }

                        // The end check sits inside the start-time block, so an end time without a
                        // start time has no effect. Example: end 18:00 rejects 22:00.
                        if (!psSchedule.EndTime.Equals(minDateTime))
                        {
                            if (timeToProcess.TimeOfDay > psSchedule.EndTime.TimeOfDay)
                            {
                                timeToProcess = minDateTime;
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return timeToProcess;
        }

        /// <summary>
        /// Processes the hourly schedules.
        /// </summary>
        /// <param name="psSchedule">The ps schedule.</param>
        /// <returns> TIME TO PROCESS </returns>
        private DateTime ProcessHourlySchedules(PSSchedule psSchedule)
        {
            DateTime timeToProcess = psSchedule.Time;
            DateTime psStartTimeTemp = DateTime.Now;
            int inputHours;
            try
            {
                if (!this.isNoHourly)
                {
                    // If pStartTime's minute has passed the schedule's minute, the next hour is
                    // used, as long as that hour is still before compareTime's hour. Example:
                    // pStartTime 10:40, compareTime 11:39, minute 15 gives 11:15.
                    if (this.pStartTime.Minute > timeToProcess.Minute && this.PStartTime.Hour < this.compareTime.Hour)
                    {
                        psStartTimeTemp = this.PStartTime.AddHours(1);
                        inputHours = this.pStartTime.AddHours(1).Hour;
                    }
                    else if (this.pStartTime.Minute > this.compareTime.Minute && this.PStartTime.Hour == 23 && this.compareTime.Hour == 0)
                    {
                        psStartTimeTemp = this.compareTime.AddHours(1);
                        inputHours = this.pStartTime.AddHours(1).Hour;
                    }
                    else
                    {
                        psStartTimeTemp = this.pStartTime;
                        inputHours = this.pStartTime.Hour;
                    }

                    // The hour and minute are joined into text and parsed in the current culture,
                    // taking the date from the chosen base.
                    timeToProcess = DateTime.Parse(psStartTimeTemp.ToShortDateString() + " " + inputHours + ":" + timeToProcess.Minute);

                    // Have to check only if this process is not done
                    if ((timeToProcess.Subtract(this.pStartTime).TotalMinutes > 60))
                    {
                        timeToProcess = DateTime.Parse(this.pStartTime.ToShortDateString() + " " + timeToProcess.ToShortTimeString());
                    }

                    // The daily window applies only when both the schedule's start and end times
                    // are set. Times of day are compared on pStartTime's date. Example: a window
                    // from 08:00 to 17:00 rejects 18:15.
                    if ((this.startTime != CommonFunctions.GetMinDateTime()) && (this.endTime != CommonFunctions.GetMinDateTime()))
                    {
                        if ((DateTime.Parse(this.pStartTime.ToShortDateString() + " " + timeToProcess.ToShortTimeString()) < DateTime.Parse(this.pStartTime.ToShortDateString() + " " + this.startTime.ToShortTimeString())) ||
                            (DateTime.Parse(this.pStartTime.ToShortDateString() + " " + timeToProcess.ToShortTimeString()) > DateTime.Parse(this.pStartTime.ToShortDateString() + " " + this.endTime.ToShortTimeString())))
                        {
                            timeToProcess = CommonFunctions.GetMinDateTime();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return timeToProcess;
        }

        /// <summary>
        /// Gets the Service Start DateTime.
        /// </summary>
        /// <returns> RETURN CURRENT DATETIME </returns>
        private DateTime GetServiceStartDateTime()
        {
            // Without a configured start, the current time is returned and the loader stays in
            // normal mode.
            DateTime startDateTime = DateTime.Now;
            DateTime dtLastPSUpdateTime = CommonFunctions.GetMinDateTime();

            try
            {
                // Task #1
                // If Service Start DateTime configured, Change The DateTime settings
                if (this.isServiceStartDateTimeConfigured)
                {
                    // This is the configured time rounded up to the end of its hour, or the
                    // load-time value of now when only the restart option is set.
                    startDateTime = this.dtServiceStartDateTime;

                    // Changing Process Scheduler Back Date if Configured
                    SystemSetting systemSetting = PSServiceHelper.Instance().TheServiceConfiguration.SystemSettingList.FirstOrDefault(p => p.Key.Equals("RESTART_FROM_LAST_PROCESSED_TIME"));
                    // With the restart option, whichever is earlier of the last recorded update
                    // time and the configured start becomes the replay start.
                    if (systemSetting != null && !string.IsNullOrEmpty(systemSetting.KeyValue))
                    {
                        if (systemSetting.KeyValue.Trim().ToUpperInvariant().Equals("YES"))
                        {
                            this.IsServiceStartDateTimeSetToBackDate = true;

                            // Get The Last Updated Time From SYSMGR of The Process Scheduler
                            dtLastPSUpdateTime = this.GetLastPSUpdateTimeFromSysMgr();

                            if ((dtLastPSUpdateTime < this.dtServiceStartDateTime))
                            {
                                startDateTime = dtLastPSUpdateTime;
                            }
                        }
                    }

                    // Any configured start puts the loader into back-dated mode. Resetting the
                    // anchor lets X MONTHS schedules re-anchor from the new pStartTime.
                    this.isServiceStartDateTimeSetToBackDate = true;
                    this.dtLastrequireDateTime = CommonFunctions.GetMinDateTime();
                }
            }
            catch
            {
                throw;
            }

            return startDateTime;
        }

        /// <summary>
        /// Gets The Last PS Update Time From SYSMGR of The Process Scheduler.
        /// </summary>
        /// <returns> DATETIME </returns>
        private DateTime GetLastPSUpdateTimeFromSysMgr()
        {
            DateTime psupdatetime = DateTime.Now;
            try
            {
                this.cmdString.Length = 0;
                // The last update time is a single SYSMGR value under the option PSUPDATETIME.
                this.cmdString.Append("SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT = 'PSUPDATETIME'");
                PSServiceHelper.Instance().TheConnection.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(this.cmdString.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));

                // ExecuteScalar takes the first column of the first row. The text is parsed with
                // the current culture, so it must be stored in that culture's date format.
                object psUdateTime = PSServiceHelper.Instance().TheConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(this.cmdString.ToString(), PSServiceHelper.Instance().TheLWUser.DatabaseType.ToString()));
                if (psUdateTime != DBNull.Value && !string.IsNullOrEmpty(Convert.ToString(psUdateTime)))
                {
                    // If the stored value is missing or cannot be parsed, the method returns the
                    // current time. A failed parse therefore starts from "now".
                    if (DateTime.TryParse(Convert.ToString(psUdateTime, System.Globalization.CultureInfo.CurrentCulture), System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out psupdatetime))
                    {
                        return psupdatetime;
                    }

                    psupdatetime = DateTime.Now;
                }
            }
            catch
            {
                throw;
            }

            return psupdatetime;
        }
        #endregion
    }
}
