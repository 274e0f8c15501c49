namespace LWPlatform
{
    /// <summary>
    /// Severity and log-type names handed to LWErrorHandler (callers pass their ToString()), and the
    /// details of the last error LWErrorHandler logged, which exception classes copy after logging.
    /// </summary>
    public class Error
    {
        /// <summary>
        /// Key under which a failing statement is kept in Exception.Data.
        /// </summary>
        public const string LASTSQL = "LASTSQL";

        /// <summary>
        /// Severity names. Each caller picks its own spelling; only the name is logged.
        /// </summary>
        public enum SECURITY_LEVEL
        {
            ACCESS, ADMIN, ALL, ANONYMOUS, Administrator, AllUsers, Auth_and_Enc, Authorised, CLIENT,
            CONFIDENTIAL, CONTROLLER, CRITICAL, Critical, DATABASE, DEBUG, DEV, Desktop, Display, ELEVATED,
            EMERGENCY, ENHIGH, ENTITY_AND_FIELD, ERROR, ERROR_WITH_DATA, ERR_LEVEL_1, Enabled, Exception,
            FATAL, Fundamental, GENERAL, HIGH, High, INFORMATION, INTERNAL, Instrument, L1, L2, L4, LEVEL_1,
            LEVEL_2, LOG, LOW, Level_7, Low, MAJOR, MAXIMUM, MEDIUM, MODERATE, MSG, Major, Medium, Moderate,
            NONCONFIDENTIAL, NONCRITICAL, NONE, NON_MLS_ERROR, NORMAL, ONE, ONLOGGER, One, PRIVATE,
            PROTECTED, PUBLIC, PersonAdmin, SECURITY, SECURITY_2, SECURITY_FILE_LOG_ONLY, SECURITY_HIGH,
            SECURITY_LEVEL_CURRENT_COLLECTION, SECURITY_LEVEL_LOW, SECURITY_LEVEL_MEDIUM, SECURITY_NOTICE,
            SECURITY_SYS_LOG_ONLY, SECURITY_WARNING, SEC_LEV1, SEC_LEVEL_3, SESSION, SIMC, SecurityRisk,
            USER, VERY_LOW, WARNING
        }

        /// <summary>
        /// Log-type names. Each caller picks its own spelling; only the name is logged.
        /// </summary>
        public enum LOG_TYPE
        {
            ACCESS, ALL, APP, APPLICATION, APP_EXCEPTION, APP_LOG, AppError, ApplicationAndEvent, Automatic,
            BIZ_SOFT, BOTH, BUSINESS_LAYER, CAUGHT, CLIENT, CLIENT_ERROR, CLIENT_LOG, COMPLIANCE, CONFIG, CS,
            Critical, DATABASE, DATABASE_USER, DATA_LAYER, DB, DBLOGTYPE, DBONLY, DEBUG, Display_Message,
            ERR, ERROR, EVENTLOG, EXCEPTION, Error, Exception, FAT, FATAL, FILE, FILELOGTYPE,
            FILE_AND_DATABASE, FORMS, FRAMEWORK, FULL_LOG, Firewall, GENERAL, GUI, IMPORT_EXPORT, INFO,
            INFORM, INFORMATION, INFORMATIONAL, INSTRUMENT, LOCAL, LOG_DEBUG, LOG_ERROR, LOG_TYPE_ERROR,
            MESSAGE, NONE, NON_MLS, NORMAL, OtherErrors, PAGE_ERROR, PATH, PLATFORM, PRODUCTION, RESULT,
            RESULT_ENTRY, SAMPLE_ERROR, SERVER, SOFTWARE, SQL, SYS, SYSTEM, SYSTEM_ERROR, SYS_ERROR, System,
            TECHNICAL, TEMP, TEXT, TRACE, TRC, UI, UNEXPECTED, UNHANDLED, USER, USER_ERROR, VB, W, WARNING,
            WEB, WINDOW
        }

        /// <summary>
        /// Kind of message logged with an exception.
        /// </summary>
        public enum Message_Type
        {
            CONFIG
        }

        public static string ClassName { get; internal set; }

        public static string MethodName { get; internal set; }

        public static string ErrorDescription { get; internal set; }

        public static string Detail1 { get; internal set; }

        public static string ErrorDateTime { get; internal set; }

        public static string SecurityLevel { get; internal set; }
    }
}
