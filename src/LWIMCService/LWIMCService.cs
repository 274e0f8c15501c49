/*
 * Runs as one shared service object that authenticates when it is built, then scans instrument
 * calibration and maintenance schedules on a timer. It emails the configured recipients about due
 * dates that are coming up. The constructor reads the config file through
 * LWIMCServiceConfiguration, authenticates through LogonManager, connects the error logger and
 * starts the timer. Each tick stops the timer, runs StartInstrumentMaintenanceScanningProcess, and
 * restarts the timer with a daily interval. A scan reads the warning days and recipient lists from
 * SYSMGR and queries instruments joined to the activity table. It marks overdue instruments, mails
 * about items due within the window, and stamps a warn date so a stamped row is skipped on later
 * scans. theLoginDetails, theErrorLogger and the timer are set only when authentication succeeds.
 */
using System;
using System.Linq;
using PRILETOR.LWServiceContracts;
using PRILETOR.LWServiceDataContracts;
using LWIMCServiceContracts;
using System.IO;
using System.Timers;
using System.Reflection;
using PRILETOR.LWCommonLibrary;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Data.Common;
using System.Data.OleDb;
namespace LWIMCService
{
    /// <summary>
    /// Single instance mode means one object serves every call, so the timer, proxies and login
    /// details are shared by all callers.
    /// </summary>
    [System.ServiceModel.ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.Single)]
    public class LWIMCService : ILWIMCService
    {

        #region Property

        /// <summary>
        ///  Represents the login details of the user
        /// </summary>
        LWUser theLoginDetails;
        /// <summary>
        /// Created in the constructor before authentication, so it is set even when authentication
        /// returns false, unlike theLoginDetails.
        /// </summary>
        LogonManager theLogonManager;
        public ILogonManager TheLogonManager
        {
            get
            {
                return theLogonManager;
            }
        }

        /// <summary>
        ///  Represents an error logger proxy object
        /// </summary>
        ILWErrorHandler theErrorLogger;

        /// <summary>
        ///  Represents an email proxy object
        /// </summary>
        ILWEmailService proxyLWEmailService;

        /// <summary>
        /// Created only after a successful authentication. Its first tick comes after the default
        /// Timer interval of 100 ms; every later tick is rescheduled 24 hours apart by the Elapsed
        /// handler.
        /// </summary>
        System.Timers.Timer theScanProcessTimer;

        /// <summary>
        /// Enumerator for defining the Maintenance and Calibration options
        /// </summary>
        enum Activity
        {
            /// <summary>
            /// maintenance is 1 and calibration 2; every method below branches on these two values
            /// to choose tables, columns and texts.
            /// </summary>
            maintenance = 1,
            calibration
        }

        /// <summary>
        /// SYSMGROPT keys read from SYSMGR: the two warning-day keys are read as long values and
        /// the two recipient keys as text.
        /// </summary>
        string textCalibrationWarnDays = "CALIBRATION_WARNING_DAYS";
        string textMaintenanceWarnDays = "MAINTENANCE_WARNING_DAYS";
        string textCalibrationNotifyRecepients = "CALIBRATION_NOTIFY_RECIPIENTS";
        string textMaintenanceNotifyRecepients = "MAINTENANCE_NOTIFY_RECIPIENTS";
        /// <summary>
        /// Column names in the query results: the due-date columns of IMCINSTCALI and IMCINSTMAINT,
        /// and their warn-datetime columns, which ColumnNameExists checks for before any scan.
        /// </summary>
        string textCalibDate = "CALIDATE";
        string textScheduledMaintDate = "SCHEDULEDATE";
        string textMaintEmailWarnDate = "MAINT_EMAIL_WARN_DATETIME";
        string textcalibEmailWarnDate = "CALIB_EMAIL_WARN_DATETIME";
        /// <summary>
        /// Field-type codes for GetSysMgrSettingValue: IL selects SYSMGRLVAL and IT selects
        /// SYSMGRVAL. The argument is upper-cased before the comparison, so these values must stay
        /// upper-case.
        /// </summary>
        string textSysMgrLong = "IL";
        string textSysMgrText = "IT";

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// Authenticate the service
        /// </summary>
        public LWIMCService()
        {
            try
            {
                // The config file is looked for next to the executing assembly. If it is missing,
                // the object is built with no user, logger or timer, and no scan is ever
                // scheduled.
                if (File.Exists(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\LWServiceConfig.xml"))
                {
                    theLogonManager = new LogonManager();
                    // Reads the credentials and decrypts the password. An unreadable file, or one
                    // in encrypted format, throws and ends up in the catch below.
                    ServiceConnectionInfo serviceConnectionInfo = LWIMCServiceConfiguration.Instance().ReadServiceConnectionConfiguration();
                    if (theLogonManager.AuthenticateService(serviceConnectionInfo))
                    {
                        // The platform path from the config is copied onto the authenticated user
                        // before that user is shared as theLoginDetails and handed to the logger.
                        theLogonManager.TheLWUser.PlatformServerPath = serviceConnectionInfo.Platform_Server_Path;
                        theLoginDetails = theLogonManager.TheLWUser;
                        // The logger is connected before the timer starts, because every catch in
                        // the scan reports through it.
                        theErrorLogger = PRILETOR.LWCommonLibrary.LWClientChannelHelper.GetClientChannel<ILWErrorHandler>("netTcpLWIErrorHandlerServiceEndPoint");
                        theErrorLogger.ConnectToLWService(theLogonManager.TheLWUser);

                        // The timer is wired and started last, so a tick cannot run before the
                        // login details and logger exist.
                        theScanProcessTimer = new System.Timers.Timer();
                        theScanProcessTimer.Elapsed += new ElapsedEventHandler(theScanProcessTimer_Elapsed);
                        theScanProcessTimer.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here go to a local file because the remote error logger may not be
                // connected yet.
                LWPlatform.LWErrorHandler.LogErrorToFile(ex.Message, LWPlatform.Error.SECURITY_LEVEL.Medium.ToString(), LWPlatform.Error.LOG_TYPE.Display_Message.ToString(),"LWIMCService","LWIMCService","6.8","LWIMCService", "Constructor");
            }
        }

        /// <summary>
        /// Stopping the timer first keeps a long scan from overlapping the next tick. The finally
        /// block restarts the timer whether the scan completed or threw.
        /// </summary>
        void theScanProcessTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                theScanProcessTimer.Stop();
                StartInstrumentMaintenanceScanningProcess();

            }
            catch (Exception ex)
            {
                theErrorLogger.LogError(ex.Message, ExceptionSeverity.Maximum, ExceptionLogType.ErrorLog, "LWIMCService", "LWIMCService", "6.8", "LWIMCService", "theScanProcessTimer_Elapsed", "", "", theLogonManager.TheLWUser.WorkstationID);
            }
            finally
            {
                // Setting Interval on a running timer resets its count, so the next scan runs 24
                // hours (86,400,000 ms) after this point.
                theScanProcessTimer.Start();
                theScanProcessTimer.Interval = 86400000;//24 hours interval
            }
        }

        /// <summary>
        /// Method to initialize the email proxy object and connect with LWEmailService
        /// </summary>
        /// <returns>true on success, otherwise false</returns>
        bool ConnectToLWEmailService()
        {
            // Creates a fresh channel and connects it on every call; SendNotificationMails calls
            // this once per valid address before sending. Exceptions are rethrown, so the method
            // either returns true or throws.
            try
            {
                proxyLWEmailService = LWClientChannelHelper.GetClientChannel<ILWEmailService>("netTcpLWEmailServiceEndPoint");
                proxyLWEmailService.ConnectToLWService(theLogonManager.TheLWUser);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region ILWIMCService Members

        /// <summary>
        /// Method to access the instrument data from lw and check according to various conditions 
        /// and send mails.
        /// </summary>
        public void StartInstrumentMaintenanceScanningProcess()
        {
            // Calibration is scanned before maintenance. A failure in either goes to the single
            // catch below, so a calibration error also skips maintenance for this run.
            Database myConnection = null;
            try
            {
                // CreateDatabase logs its own failures and returns null, in which case nothing is
                // scanned.
                myConnection = CreateDatabase();
                if (myConnection != null)
                {
                    int warnDays = 0;
                    // A missing, non-numeric or zero warning-day setting disables the activity.
                    // For example, a value of 7 looks for items due within the next 7 days.
                    if (GetWarningDays(myConnection, textCalibrationWarnDays, out warnDays) && !warnDays.Equals(0))
                    {

                        SendNotificationAlerts(myConnection, warnDays, textCalibDate, Activity.calibration, textCalibrationNotifyRecepients);

                    }
                    if (GetWarningDays(myConnection, textMaintenanceWarnDays, out warnDays) && !warnDays.Equals(0))
                    {

                        // The same out variable is reused, so it always holds the maintenance
                        // setting here.
                        SendNotificationAlerts(myConnection, warnDays, textScheduledMaintDate, Activity.maintenance, textMaintenanceNotifyRecepients);
                    }
                }
                myConnection = null;
            }
            catch (Exception ex)
            {
                theErrorLogger.LogError(ex.Message, ExceptionSeverity.Maximum, ExceptionLogType.ErrorLog, "LWIMCServices", "LWIMCServices", "6.8", "LWIMCService", "StartInstrumentMaintenanceScanningProcess", "", "", theLogonManager.TheLWUser.WorkstationID);
            }
        }

        /// <summary>
        /// Method to collect the data from various tables and split them and pass it for notifications
        /// </summary>
        /// <param name="theConnection">Database connection object</param>
        /// <param name="warningDays">Warning days from sysmgr</param>
        /// <param name="dateCategory">Required column name</param>
        /// <param name="activity">Specifies either Calibration or Maintenance</param>
        /// <param name="mailCategory">Mail recipients calibration or maintenance from sysmgr</param>
        void SendNotificationAlerts(Database theConnection, int warningDays, string dateCategory, Activity activity, string mailCategory)
        {
            // If the activity table lacks its warn-datetime column, the method returns without
            // querying instruments or sending mail.
            bool isEmailWarnColumnAvailable = false;
            string instrumentDetail = string.Empty;
            if (activity.Equals(Activity.maintenance))
            {
                isEmailWarnColumnAvailable = ColumnNameExists(theConnection, activity, textMaintEmailWarnDate);
                // The localized activity word is lower-cased here. SendNotificationMails later
                // upper-cases it and compares it with the English word to choose the closing
                // sentence.
                instrumentDetail = LWBusinessLayer.I18N.GetLocalText(8768, "Maintenance").ToLower();
            }
            else if (activity.Equals(Activity.calibration))
            {
                isEmailWarnColumnAvailable = ColumnNameExists(theConnection, activity, textcalibEmailWarnDate);
                instrumentDetail = LWBusinessLayer.I18N.GetLocalText(8704, "Calibration").ToLower();
            }

            if (isEmailWarnColumnAvailable)
            {
                string CmdText = string.Empty;
                if (activity.Equals(Activity.maintenance))
                {
                    // The LEFT JOIN keeps instruments without maintenance rows. Their date,
                    // warn-date and completed fields come back empty and fail the filter below. An
                    // instrument with several maintenance rows appears once per row.
                    CmdText = "SELECT INSTLIST.INSTCODE,INSTLIST.INSTNAME,IMCINSTMAINT.SCHEDULEDATE,IMCINSTMAINT.MAINT_EMAIL_WARN_DATETIME,IMCINSTMAINT.COMPLETED AS MAINTCOMPLETED FROM INSTLIST LEFT JOIN IMCINSTMAINT ON INSTLIST.INSTCODE=IMCINSTMAINT.INSTCODE";
                }
                else if (activity.Equals(Activity.calibration))
                {
                    CmdText = "SELECT INSTLIST.INSTCODE,INSTLIST.INSTNAME,IMCINSTCALI.CALIDATE,IMCINSTCALI.CALIB_EMAIL_WARN_DATETIME,IMCINSTCALI.COMPLETED AS CALIBCOMPLETED FROM INSTLIST LEFT JOIN IMCINSTCALI ON INSTLIST.INSTCODE=IMCINSTCALI.INSTCODE";
                }
                // The comma-separated recipient list is read once per activity and reused for
                // every row.
                string mailList = GetSysMgrSettingValue(theConnection, mailCategory, textSysMgrText);
                // The whole join result is loaded into memory before any row is processed, so the
                // status and warn-date updates made in the loop do not change the rows being
                // iterated.
                using (System.Data.DataSet instrumetListTable = theConnection.ExecuteDataSet(System.Data.CommandType.Text, CmdText))
                        {
                            instrumetListTable.Locale = CultureInfo.CurrentCulture;

                            foreach (System.Data.DataRow dr in instrumetListTable.Tables[0].Rows)
                            {
                                string warnDate = string.Empty;
                                string isCompleted = string.Empty;
                                if (activity.Equals(Activity.maintenance))
                                {
                                    // The aliases MAINTCOMPLETED and CALIBCOMPLETED read here must
                                    // match the aliases in the SELECT statements above.
                                    warnDate = dr[textMaintEmailWarnDate].ToString();
                                    isCompleted = dr["MAINTCOMPLETED"].ToString();
                                }
                                else if (activity.Equals(Activity.calibration))
                                {
                                    warnDate = dr[textcalibEmailWarnDate].ToString();
                                    isCompleted = dr["CALIBCOMPLETED"].ToString();
                                }

                                // A row qualifies only when its due date is set, no warning has
                                // been stamped yet, and COMPLETED reads exactly "0".
                                if (!string.IsNullOrEmpty(dr[dateCategory].ToString()) && string.IsNullOrEmpty(warnDate) && isCompleted.Equals("0"))
                                {
                                    DateTime currentDate;
                                    // The current time is formatted to text and parsed back by the
                                    // same converter used for the stored due date, so both values
                                    // are compared on the same terms.
                                    currentDate = LWBusinessLayer.CommonFunctions.ConvertStringToDateTime(DateTime.Now.ToString());
                                    DateTime warnEndDate = currentDate.AddDays(warningDays);

                                    DateTime scheculeDate;
                                    // Only the parsed value is used for comparison; the original
                                    // text is passed on unchanged for the mail body and the
                                    // warn-date update.
                                    scheculeDate = LWBusinessLayer.CommonFunctions.ConvertStringToDateTime(dr[dateCategory].ToString());

                                    // An overdue item gets INSTSTATUS 0. It is outside the window
                                    // below, so it is not mailed and its warn date stays empty,
                                    // which lets later scans mark it again.
                                    if (currentDate > scheculeDate)
                                    {
                                        UpdateInstrumentStatus(theConnection, dr["INSTCODE"].ToString(), 0);//Expired 
                                    }
                                    // The window includes both ends: from now to now plus
                                    // warningDays. Example: warningDays 7 and now is day D at
                                    // 09:00. An item due on D+3 is mailed; an item due on D+8
                                    // waits for a later scan.
                                    if (scheculeDate >= currentDate && scheculeDate <= warnEndDate)
                                    {
                                        // The warn date is stamped only when at least one
                                        // recipient was mailed successfully, so rows with no valid
                                        // recipient are tried again on later scans.
                                        if (SendNotificationMails(instrumentDetail, mailList, dr["INSTCODE"].ToString(), dr[dateCategory].ToString(), theConnection, dr["INSTNAME"].ToString()))
                                        {
                                            UpdateInstrumentMailSentDateTime(theConnection, dr["INSTCODE"].ToString(), dr[dateCategory].ToString(), activity);
                                        }
                                    }
                                }
                            }
                        }
            }
        }

        /// <summary>
        /// Method to Check whether the necessary columns exists or not
        /// </summary>
        /// <param name="theConnection">Database connection object</param>
        /// <param name="activity">Represents Maintenance or Calibration</param>
        /// <param name="columnName">Column name</param>
        /// <returns></returns>
        bool ColumnNameExists(Database theConnection, Activity activity, string columnName)
        {
            // Takes the column set from an empty result of the activity table, so the check does
            // not depend on any data rows.
            bool isColumnExists = false;
            string cmdText = string.Empty;
            if (activity.Equals(Activity.maintenance))
            {
                // WHERE 1<>1 matches no rows but still returns the table's column schema.
                cmdText = "SELECT * FROM IMCINSTMAINT WHERE 1<>1";
            }
            else if (activity.Equals(Activity.calibration))
            {
                cmdText = "SELECT * FROM IMCINSTCALI WHERE 1<>1";
            }
            using(System.Data.DataSet dumTable = theConnection.ExecuteDataSet(System.Data.CommandType.Text, cmdText))
            {
                if (dumTable.Tables[0].Columns.Contains(columnName))
                {
                    isColumnExists = true;
                }
            }
            return isColumnExists;
        }

        /// <summary>
        /// Method to validate and returns warning days
        /// </summary>
        /// <param name="theConnection">Database connection object</param>
        /// <param name="flagText">SysMgrOpt</param>
        /// <param name="notifyWarningDays">Represents the notified days</param>
        /// <returns>Returns either true or false for warning days</returns>
        bool GetWarningDays(Database theConnection, string flagText,out int notifyWarningDays)
        {
            // Returns true only for a non-empty value that int.TryParse accepts; otherwise
            // notifyWarningDays is 0. For example, "14" gives true and 14, and "abc" gives false
            // and 0.
            bool warningDay = false;
            int myDuedays = 0;
            
            string mydays=GetSysMgrSettingValue(theConnection, flagText, textSysMgrLong);
            if (!string.IsNullOrEmpty(mydays))
            {
                if (int.TryParse(mydays, out myDuedays))
                {
                    warningDay = true;
                }
            }
            notifyWarningDays = myDuedays;
            return warningDay; 
        }

        /// <summary>
        /// Method to create the Databse using connection string
        /// </summary>
        /// <returns>return database object</returns>
        Database CreateDatabase()
        {
            // Builds an OLE DB GenericDatabase from the connection string that authentication put
            // on theLoginDetails. On failure it logs and returns null.
            Database dbObject = null;
            try
            {
                // A null connection string makes Trim throw. The catch logs that, and the method
                // returns null.
                if (!string.IsNullOrEmpty(theLoginDetails.ConnectionString.Trim()))
                {
                    dbObject = new GenericDatabase(theLoginDetails.ConnectionString, OleDbFactory.Instance);
                }
                else if (!string.IsNullOrEmpty(theLoginDetails.DatabaseName))
                {
                    dbObject = new GenericDatabase(theLoginDetails.ConnectionString, OleDbFactory.Instance);
                }
            }
            catch (Exception ex)
            {
                theErrorLogger.LogError(ex.Message, ExceptionSeverity.Maximum, ExceptionLogType.ErrorLog, "LWIMCServices", "LWIMCServices", "6.8", "LWIMCService", "CreateDatabase", "", "", theLogonManager.TheLWUser.WorkstationID);
            }
            return dbObject;
        }

        /// <summary>
        /// Method to send mails to configured users
        /// </summary>
        /// <param name="instrumentDetail">text to denote calibration or maintenance</param>
        /// <param name="mailList">mail IDs</param>
        /// <param name="instrumentCode">Instrument code</param>
        /// <param name="dueDate">scheduled date</param>
        /// <param name="theConnection">Database connection object</param>
        /// <param name="instrumentName">Instrument name</param>
        /// <returns></returns>
        bool SendNotificationMails(string instrumentDetail, string mailList, string instrumentCode, string dueDate, Database theConnection, string instrumentName)
        {
            // Returns true if any one address was sent successfully, even if other addresses
            // failed or were skipped.
            bool isSendNotificationSucess = false;
            // An address must be word, dot or hyphen characters, an @, one domain label, then one
            // or more suffixes of two or three word characters. Entries that do not match are
            // skipped without logging.
            System.Text.RegularExpressions.Regex emailRegex = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$");
            if (!string.IsNullOrEmpty(mailList))
            {
                // Each entry is trimmed. An empty entry between two commas becomes an empty
                // string, which fails the pattern.
                string[] emailIds = mailList.Split(',').Select(s => s.Trim()).ToArray();
                if (emailIds.Length > 0)
                {
                    foreach (string eId in emailIds)
                    {
                        if (emailRegex.Match(eId).Success)
                        {
                            // The subject and HTML body, joined with <br/> breaks, are rebuilt
                            // from localized fragments for each recipient.
                            string subject = LWBusinessLayer.I18N.GetLocalText(321,"Instrument ") + " " + instrumentCode + " " + LWBusinessLayer.I18N.GetLocalText(13019,"is due for") + " " + instrumentDetail;

                            string strMsg = LWBusinessLayer.I18N.GetLocalText(12670,"Hello") + ", <br/><br/>" + LWBusinessLayer.I18N.GetLocalText(13020,"This mail is to notify that the instrument") + " " + instrumentCode + " " + LWBusinessLayer.I18N.GetLocalText(13021,"i.e") + " " + instrumentName + " " + LWBusinessLayer.I18N.GetLocalText(13022,"has") + " " + instrumentDetail + " " + LWBusinessLayer.I18N.GetLocalText(13023,"due date of") + " " + dueDate + ". ";

                            // instrumentDetail arrives lower-cased and localized. The scheduling
                            // sentence is added only when that text equals the English word;
                            // otherwise the body goes straight to the closing line.
                            if (instrumentDetail.ToUpper().Equals("MAINTENANCE"))
                            {
                                strMsg += LWBusinessLayer.I18N.GetLocalText(13024,"Kindly schedule the maintenance activity accordingly");
                            }
                            else if (instrumentDetail.ToUpper().Equals("CALIBRATION"))
                            {
                                strMsg += LWBusinessLayer.I18N.GetLocalText(0,"Kindly schedule the calibration activity accordingly");
                            }

                            strMsg += ".<br/><br/>" + LWBusinessLayer.I18N.GetLocalText(13025,"This is a auto-generated email") + ".";
                            // Reconnects the email proxy before each send. Its exceptions
                            // propagate through SendNotificationAlerts and end the current scan in
                            // StartInstrumentMaintenanceScanningProcess.
                            ConnectToLWEmailService();
                            LWMailMessage theMailMessage = new LWMailMessage();
                            LWMailAddress mailTo = new LWMailAddress();
                            mailTo.Address = eId;
                            theMailMessage.To.Add(mailTo);
                            theMailMessage.Subject = subject;
                            theMailMessage.Body = strMsg;
                            theMailMessage.ReplyTo = null;
                            // A return code of -1 counts as success. Any other code is logged, and
                            // that address counts as failed.
                            int returnCode = proxyLWEmailService.SendEmail(theMailMessage);

                            if (returnCode == -1)
                            {
                                isSendNotificationSucess = true;
                            }
                            else
                            {
                                theErrorLogger.LogError("Email sent failed with return code " + returnCode, ExceptionSeverity.Maximum, ExceptionLogType.ErrorLog, "LWIMCServices", "LWIMCServices", "6.8", "LWIMCService", "sendNotificationMails", "", "", theLogonManager.TheLWUser.WorkstationID);
                            }
                        }
                    }
                }
            }
            return isSendNotificationSucess;
        }

        /// <summary>
        /// Method to get the values from SysMgr
        /// </summary>
        /// <param name="theConnection">Database connection object</param>
        /// <param name="sysMgrOptValue">SysMgr Option as PARAMETER</param>
        /// <param name="fieldType">Returns as IL or IT means Long or Text respctively</param>
        /// <returns>Returns value as IL(Long) or IT(Text) based on the PARAMETER supplied</returns>
        string GetSysMgrSettingValue(Database theConnection, string sysMgrOptValue,string fieldType)
        {
            // Reads the first column of the first matching SYSMGR row, taking the long or text
            // column as fieldType selects, and returns it trimmed. No matching row gives an empty
            // string.
            string sysMgrQueryStr = string.Empty;
            if (fieldType.ToUpper().Equals(textSysMgrLong))
            {
                sysMgrQueryStr = "SELECT SYSMGRLVAL FROM SYSMGR WHERE SYSMGROPT=?";
            }
            else if (fieldType.ToUpper().Equals(textSysMgrText))
            {
                sysMgrQueryStr = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT=?";
            }
            string optionValue = string.Empty;
            System.Data.Common.DbCommand sysMgrQueryCmd = theConnection.GetSqlStringCommand(sysMgrQueryStr);
            // The option name is bound to the positional ? placeholder, as OLE DB parameters are
            // matched by order.
            theConnection.AddInParameter(sysMgrQueryCmd, "SYSMGROPT", System.Data.DbType.String, sysMgrOptValue);
            using(System.Data.DataSet resultDataSet = theConnection.ExecuteDataSet(sysMgrQueryCmd))
            {
                resultDataSet.Locale = CultureInfo.CurrentCulture;
                
                if (resultDataSet.Tables[0].Rows.Count > 0)
                {
                    optionValue = resultDataSet.Tables[0].Rows[0][0].ToString();
                }
            }
                return optionValue.Trim();

        }

        /// <summary>
        /// Method to update the Instrument status
        /// </summary>
        /// <param name="theConnection">Database connection object</param>
        /// <param name="instrumentCode">Instrument code</param>
        /// <param name="status">status of the instrument 0-Not Available</param>
        void UpdateInstrumentStatus(Database theConnection, string instrumentCode, int status)
        {
            // The integer status is concatenated into the SQL, while the instrument code is bound
            // to the ? parameter. This class only passes 0.
            System.Data.Common.DbCommand statusUpdateCmd = theConnection.GetSqlStringCommand("UPDATE INSTLIST SET INSTSTATUS=" + status + " WHERE INSTCODE=?");
            theConnection.AddInParameter(statusUpdateCmd, "INSTCODE", System.Data.DbType.String, instrumentCode);
            theConnection.ExecuteNonQuery(statusUpdateCmd);
        }

        /// <summary>
        /// Method to update the maintenance and calibration mail sent date time
        /// </summary>
        /// <param name="theConnection">Database connection object</param>
        /// <param name="instrumentCode">instrument code</param>
        /// <param name="categoryDateTime">Scheduled maintenance or calibration date</param>
        void UpdateInstrumentMailSentDateTime(Database theConnection, string instrumentCode, string categoryDateTime, Activity activity)
        {

            // Stamps the current time into the activity's warn column for the row whose instrument
            // code and due date match. The row is then skipped by later scans in
            // SendNotificationAlerts.
            string buildSqlStatement = String.Empty;

            if (activity.Equals(Activity.maintenance))
            {
                // The due-date text is parsed with Convert.ToDateTime. QueryDateTime formats it
                // and the current time as SQL literals for the login's database type.
                buildSqlStatement = "UPDATE IMCINSTMAINT SET MAINT_EMAIL_WARN_DATETIME=" + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + " WHERE INSTCODE=? AND SCHEDULEDATE = " + LWBusinessLayer.CommonFunctions.QueryDateTime(Convert.ToDateTime(categoryDateTime), theLoginDetails.DatabaseType.ToString()) ?? "";
            }
            else if (activity.Equals(Activity.calibration))
            {
                buildSqlStatement = "UPDATE IMCINSTCALI SET CALIB_EMAIL_WARN_DATETIME=" + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, theLoginDetails.DatabaseType.ToString()) + " WHERE INSTCODE=? AND CALIDATE = " + LWBusinessLayer.CommonFunctions.QueryDateTime(Convert.ToDateTime(categoryDateTime), theLoginDetails.DatabaseType.ToString()) ?? "";
            }
            System.Data.Common.DbCommand statusUpdateCmd = theConnection.GetSqlStringCommand(buildSqlStatement);
            // Only INSTCODE is a parameter; both dates are embedded in the statement text.
            theConnection.AddInParameter(statusUpdateCmd, "INSTCODE", System.Data.DbType.String, instrumentCode);
            theConnection.ExecuteNonQuery(statusUpdateCmd);
        }

        /// <summary>
        /// Parses the same file as LWIMCServiceConfiguration.ReadServiceConnectionConfiguration.
        /// Errors are logged through theErrorLogger, and a ServiceConnectionInfo with null fields
        /// is returned instead of throwing.
        /// </summary>
        ServiceConnectionInfo ReadServiceConnectionConfiguration()
        {
            ServiceConnectionInfo serviceConnectionInfo = new ServiceConnectionInfo();
            try
            {
                string configFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\LWServiceConfig.xml";
                if (File.Exists(configFilePath))
                {
                    System.Xml.XmlDocument xmlDoc;
                    xmlDoc = new System.Xml.XmlDocument();
                    // A null XmlResolver stops the loader from fetching external resources such as
                    // DTDs.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(configFilePath);
                    // A file containing EncryptedData elements is rejected with a file-logged
                    // message and an exception.
                    if (xmlDoc.GetElementsByTagName("EncryptedData") != null && xmlDoc.GetElementsByTagName("EncryptedData").Count > 0)
                    {
                        LWPlatform.LWErrorHandler.LogErrorToFile("Configuration file 'LWServiceConfig.xml' is in invalid format. Regenerate new file.", LWPlatform.Error.SECURITY_LEVEL.Medium.ToString(), LWPlatform.Error.LOG_TYPE.Display_Message.ToString(),"LWIMCServices","LWIMCServices","6.8","LWIMCService", "ReadServiceConnectionConfiguration");
                        throw new Exception("Configuration file 'LWServiceConfig.xml' is in invalid format. Regenerate new file.");
                    }


                    System.Xml.Linq.XElement xe;
                    // Re-parses the loaded XML as an XElement. A missing UserName, Password,
                    // DatabaseName or Platform_Server_Path element makes .Value throw.
                    xe = System.Xml.Linq.XElement.Parse(xmlDoc.InnerXml, System.Xml.Linq.LoadOptions.PreserveWhitespace);
                    serviceConnectionInfo.UserName = xe.Element("UserName").Value;
                    // The password is stored encrypted and decrypted by the platform helper.
                    serviceConnectionInfo.Password = LWPlatform.EncryptPW.DecryptPassword(xe.Element("Password").Value, true);
                    serviceConnectionInfo.Database = xe.Element("DatabaseName").Value;

                    serviceConnectionInfo.Platform_Server_Path = xe.Element("Platform_Server_Path").Value;
                }
            }
            catch (Exception ex)
            {
                theErrorLogger.LogError(ex.Message, ExceptionSeverity.Maximum, ExceptionLogType.ErrorLog, "LWIMCServices", "LWIMCServices", "6.8", "LWIMCService", "ReadServiceConnectionConfiguration", "", "", theLogonManager.TheLWUser.WorkstationID);
            }
            return serviceConnectionInfo;
        }

        #endregion
    }
}
