using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.ServiceModel;
using LWPlatform;
using System.Threading;
using System.Data.OleDb;
using System.Timers;

namespace LWRemoteService
{
    [Serializable]
    public partial class LWSessionManagement :MarshalByRefObject, IDisposable
    {
        //generic code
        #region "Variable Declarations"

        private const string sessionServiceEndPoint = "netTcpLWSessionServiceEndPoint";
        private const string licenseServiceEndPoint = "netTcpLWLicenseServiceEndpoint";

        /// <summary>
        /// Set by InitializeTables and cleared in that method's finally block, so it holds a
        /// Database only while that call runs; nothing may rely on it afterwards.
        /// </summary>
        [NonSerialized]
        private Microsoft.Practices.EnterpriseLibrary.Data.Database db;

        /// <summary>
        /// Adapters built by InitializeTables; unlike db they are kept after the call, each still
        /// holding its select command and the connection created for it.
        /// </summary>
        [NonSerialized]
        private DbDataAdapter daSessionProcess;

        [NonSerialized]
        private DbDataAdapter daSession;

        private Dictionary<string, string> ActivityNotifyDict = new Dictionary<string, string>();

        /// <summary>
        /// Both timers are static, so every instance shares them; InitializeTimer must run before
        /// StartTimer or StopTimer, which otherwise act on a null timer.
        /// </summary>
        [NonSerialized]
        private static System.Timers.Timer _TimerForDanglingSession;

        [NonSerialized]
        private static System.Timers.Timer _TimerForMessage;

        public bool IsSessionDangling = false;

        [NonSerialized]
        private bool isDisposed_;

        /// <summary>
        /// Static, so one value serves all instances; each InitializeTables call overwrites it with
        /// its own database name, and the last call wins.
        /// </summary>
        [NonSerialized]
        private static string m_DatabaseName;

        private static string controlFilePath;

        public static string DatabaseName
        {
            get { return m_DatabaseName; }
            set { m_DatabaseName = value; }
        }

        //To get the WorkStationID (MachineName)
        public static string WorkStationID
        {
            get
            {
                // Joins the machine name and the CLIENTNAME environment variable with no
                // separator, e.g. PC01 and TERM7 give PC01TERM7; when CLIENTNAME is not set the
                // lookup returns null and the result is the machine name alone.
                return System.Environment.MachineName + System.Environment.GetEnvironmentVariable("CLIENTNAME");
            }
        }

        public static string ApplicationName
        {
            get
            {
                // Read from the current application domain's setup, so every caller in the same
                // domain gets the same name.
                return AppDomain.CurrentDomain.SetupInformation.ApplicationName.ToString();
            }
        }

        public static string ControlFilePath
        {
            get { return controlFilePath; }
            set { controlFilePath = value; }
        }

        #endregion

        #region "Constructor and Destructor"

        /// <summary>
        /// Default Constructor
        /// </summary>
        public LWSessionManagement()
        {
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~LWSessionManagement()
        {
            // The flag skips a second Dispose when the object was already disposed explicitly;
            // Dispose also suppresses finalization, so this path runs only for objects that were
            // never disposed.
            if (!isDisposed_)
            {
                Dispose();
            }
        }

        #endregion

        //This functions will be called when a client calls .Dispose()
        //The client can CleanUp all the resources being held by this object.
        public void Dispose()
        {
            // Disconnect stops remoting from routing further calls to this object; finalization is
            // then suppressed and a full collection forced before the flag is set, so an exception
            // in Disconnect leaves isDisposed_ false.
            System.Runtime.Remoting.RemotingServices.Disconnect(this);
            GC.SuppressFinalize(this);
            GC.Collect();
            isDisposed_ = true;
        }

        //The following is created as a seperate funtion to be called from the Windows Service to Dispose the objects
        //being consumed by this service. Basically clean up the Datatables resources
        public static void DisposedTables()
        {
            // Disposes the three shared static tables in this order; they must already exist, and
            // any later use of them needs fresh tables from the schema methods.
            dtLWCurrentInfo.Dispose();
            dtSessionProcess.Dispose();
            dtSession.Dispose();
        }

        //Remoting call definitions of this class
        #region "Remoting definitions of this class"

        //The following function creates an in memory table - Table Schema only
        //------------This table does not contain any data-----------------------
        //This table contains dynamic information about the users in the current ongoing LW session.
        //This is an independent table with no relation to any other table through design, but it is a good practise to design it
        //so as to be able to implement a relation with the database through code.

        /// <summary>
        /// Create Lw current info table schema!
        /// </summary>
        /// <returns></returns>
        public static DataTable CreateLWCurrentInfoTableSchema()
        {
            // Builds an empty table keyed on WorkStationID plus DatabaseName, so it allows one row
            // per workstation and database; on any failure the error is logged and the partly
            // built table is returned instead of throwing.
            DataTable dt = new DataTable("LWCurrentInfo");

            DataColumn[] keyColumns = new DataColumn[2];
            try
            {
                // The following are definitions for the columns of the table.
                // Add the definitions in a sequential order. Add the columns to the table. Add a primary key.
                DataColumn col;
                // Each column is added to the table before being recorded as a key part; the
                // position in keyColumns fixes the order of the values later passed to
                // Rows.Contains or Find.
                col = new DataColumn("WorkStationID", Type.GetType("System.String")); dt.Columns.Add(col); keyColumns[0] = col;
                col = new DataColumn("DatabaseName", Type.GetType("System.String")); dt.Columns.Add(col); keyColumns[1] = col;
                col = new DataColumn("UserInitials", Type.GetType("System.String")); dt.Columns.Add(col);
                col = new DataColumn("UserPassword", Type.GetType("System.String")); dt.Columns.Add(col);
                // SelectedLanguageID is typed Int32, so any value stored there must convert to an
                // integer, while the language name is kept as text beside it.
                col = new DataColumn("SelectedLanguageID", Type.GetType("System.Int32")); dt.Columns.Add(col);
                col = new DataColumn("SelectedLanguage", Type.GetType("System.String")); dt.Columns.Add(col);

                dt.PrimaryKey = keyColumns;
            }
            catch (Exception vException)
            {
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|CreateTableSchema");
            }

            return dt;
        }

        /// <summary>
        /// Creates Session Process table schema
        /// </summary>
        /// <returns></returns>
        public static DataTable CreateSessionProcessTableSchema(Boolean isDBPresent)
        {
            // Builds the process table; with isDBPresent true the key is WorkstationID,
            // ApplicationName and DatabaseName, in the order InitializeTables uses for its
            // three-value lookup.
            DataTable dt = new DataTable("SESSIONPROCESSES");

            try
            {
                DataColumn[] keyColumns = new DataColumn[3];
                // ------- The following are definitions for the columns of the table.
                DataColumn col = new DataColumn("WorkstationID", Type.GetType("System.String"));
                dt.Columns.Add(col);
                keyColumns[0] = col;

                col = new DataColumn("ApplicationName", Type.GetType("System.String"));
                dt.Columns.Add(col);
                keyColumns[1] = col;

                col = new DataColumn("ProcessName", Type.GetType("System.String"));
                dt.Columns.Add(col);

                col = new DataColumn("IsLoggedIn", Type.GetType("System.Int32"));
                dt.Columns.Add(col);

                col = new DataColumn("ProcessStartTime", Type.GetType("System.DateTime"));
                dt.Columns.Add(col);

                // DatabaseName, as third key part, and the IsActive flag that updateSessionProcess
                // tests are added only in the true form; the false form is the one filled from
                // SESSIONPROCESSES.
                if (isDBPresent)
                {
                    col = new DataColumn("DatabaseName", Type.GetType("System.String"));
                    dt.Columns.Add(col);
                    keyColumns[2] = col;

                    col = new DataColumn("IsActive", Type.GetType("System.Int32"));
                    dt.Columns.Add(col);
                }

                dt.PrimaryKey = keyColumns;
                // With CaseSensitive false, key lookups and Select filters on this table compare
                // strings ignoring case, so pc01 and PC01 count as the same workstation.
                dt.CaseSensitive = false;
            }
            catch (Exception vException)
            {
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|CreateSessProcTable");
            }

            return dt;
        }

        /// <summary>
        /// Creates Session Table Schema
        /// </summary>
        /// <returns></returns>
        public static DataTable CreateSessionTableSchema(Boolean isDBPresent)
        {
            // Session table keyed on WorkStationID, plus DatabaseName when isDBPresent is true;
            // that form also carries IsActive and ActivityNotifyTimeInterval, which updateSession
            // and RemoveDanglingSession read.
            DataTable dt = new DataTable("SESSIONS");

            try
            {
                DataColumn[] keyColumns = new DataColumn[2];

                DataColumn col = new DataColumn("WorkStationID", Type.GetType("System.String"));
                dt.Columns.Add(col);
                keyColumns[0] = col;

                col = new DataColumn("SessionType", Type.GetType("System.String"));
                dt.Columns.Add(col);

                col = new DataColumn("OpenDateTime", Type.GetType("System.DateTime"));
                dt.Columns.Add(col);

                col = new DataColumn("ActivityNotifyDateTime", Type.GetType("System.DateTime"));
                dt.Columns.Add(col);

                col = new DataColumn("UserId", Type.GetType("System.Int32"));
                dt.Columns.Add(col);

                // In the false form only WorkStationID is set as key, which matches the
                // single-value lookup updateSession performs on the rows it reads from the
                // database.
                if (isDBPresent)
                {
                    col = new DataColumn("DatabaseName", Type.GetType("System.String"));
                    dt.Columns.Add(col);
                    keyColumns[1] = col;

                    col = new DataColumn("IsActive", Type.GetType("System.Int32"));
                    dt.Columns.Add(col);

                    col = new DataColumn("ActivityNotifyTimeInterval", Type.GetType("System.Int32"));
                    dt.Columns.Add(col);
                }

                dt.PrimaryKey = keyColumns;
                dt.CaseSensitive = false;
            }
            catch (Exception vException)
            {
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|CreateSessTable");
            }

            return dt;
        }

        /// <summary>
        /// Creates Connection Table schema
        /// </summary>
        /// <returns></returns>
        public static DataTable CreateConnectionTableSchema()
        {
            // Keyed only by DatabaseName, so the table can hold at most one connection string and
            // provider per database name, compared without regard to case.
            DataTable dt = new DataTable("Connection");

            DataColumn[] keyColumns = new DataColumn[1];
            try
            {
                // The following are definitions for the columns of the table.
                DataColumn col;
                col = new DataColumn("DatabaseName", Type.GetType("System.String")); dt.Columns.Add(col); keyColumns[0] = col;
                col = new DataColumn("ConnectionString", Type.GetType("System.String")); dt.Columns.Add(col);
                col = new DataColumn("ProviderName", Type.GetType("System.String")); dt.Columns.Add(col);

                dt.PrimaryKey = keyColumns;
                dt.CaseSensitive = false;
            }
            catch (Exception vException)
            {
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|CreateConTable");
            }
            return dt;
        }

        /// <summary>
        /// Creates System Time out Table schema
        /// </summary>
        /// <returns></returns>
        public static DataTable CreateSystemTimeOutTableSchema()
        {
            // Holds one Boolean SystemTimeOut flag per workstation and database pair.
            DataTable dt = new DataTable("SYSTEMTIMEOUT");

            DataColumn[] keyColumns = new DataColumn[2];
            try
            {
                // The following are definitions for the columns of the table.
                DataColumn col;
                col = new DataColumn("WorkStationID", Type.GetType("System.String"));
                dt.Columns.Add(col); keyColumns[0] = col;

                col = new DataColumn("DatabaseName", Type.GetType("System.String"));
                dt.Columns.Add(col); keyColumns[1] = col;

                col = new DataColumn("SystemTimeOut", Type.GetType("System.Boolean"));
                dt.Columns.Add(col);

                dt.PrimaryKey = keyColumns;
                dt.CaseSensitive = false;
            }
            catch (Exception vException)
            {
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|CreateSysTimeOutTable");
            }
            return dt;
        }

        /// <summary>
        /// Creates System Activity Time table schema
        /// </summary>
        /// <returns></returns>
        public static DataTable CreateSystemActivityTimeTableSchema()
        {
            // Holds one SystemActivityDateTime per workstation and database pair; a second row for
            // the same pair violates the key.
            DataTable dt = new DataTable("SYSTEMACTIVITYTIME");

            DataColumn[] keyColumns = new DataColumn[2];
            try
            {
                // The following are definitions for the columns of the table.
                DataColumn col;
                col = new DataColumn("WorkStationID", Type.GetType("System.String"));
                dt.Columns.Add(col); keyColumns[0] = col;

                col = new DataColumn("DatabaseName", Type.GetType("System.String"));
                dt.Columns.Add(col); keyColumns[1] = col;

                col = new DataColumn("SystemActivityDateTime", Type.GetType("System.DateTime"));
                dt.Columns.Add(col);

                dt.PrimaryKey = keyColumns;
                dt.CaseSensitive = false;
            }
            catch (Exception vException)
            {
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|CreateSysActivTable");
            }
            return dt;
        }

        public static DataTable CreateSitesInfoTableSchema()
        {
            // Four-part key: the same workstation and database can have one Count row for each
            // combination of SessionType and Site.
            DataTable dt = new DataTable("SITEINFO");

            try
            {
                DataColumn[] keyColumns = new DataColumn[4];
                // ------- The following are definitions for the columns of the table.
                DataColumn col;

                col = new DataColumn("WorkStationID", Type.GetType("System.String")); 
                dt.Columns.Add(col); keyColumns[0] = col;
                
                col = new DataColumn("DatabaseName", Type.GetType("System.String")); 
                dt.Columns.Add(col); keyColumns[1] = col;

                col = new DataColumn("SessionType", Type.GetType("System.String"));
                dt.Columns.Add(col); keyColumns[2] = col;

                col = new DataColumn("Site", Type.GetType("System.String"));
                dt.Columns.Add(col); keyColumns[3] = col;

                col = new DataColumn("Count", Type.GetType("System.Int32"));
                dt.Columns.Add(col);

                dt.PrimaryKey = keyColumns;
                dt.CaseSensitive = false;
            }
            catch (Exception vException)
            {
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|CreateSitesTable");
            }

            return dt;
        }

        /// <summary>
        /// Initializes all tables NEW
        /// </summary>
        /// <param name="DBName"></param> 
        public void InitializeTables(string DBName)
        {
            // Both tables start as null so the finally block can tell what was built.
            DataTable dtSessionProcessInternal = null;
            DataTable dtSessionInternal = null;

            try
            {
                // DatabaseName is static, so this assignment also changes the name seen by every
                // other instance.
                DatabaseName = DBName;

                LWPlatform.LogonInfo.DatabaseName = DBName;
                // LogonInfo receives fixed user values here; only the database name varies with
                // the caller.
                LWPlatform.LogonInfo.UserID = 1;
                LWPlatform.LogonInfo.UserInitials = "UserInitials";
                // db feeds both adapters below and is set to null in the finally block.
                db = CreateDatabase(DBName);

                dtSessionProcessInternal = new DataTable("SESSIONPROCESSES");
                // The schema without database columns is filled from the database's table, as
                // updateSessionProcess reads it; each stored row not yet held is added again.
                dtSessionProcessInternal = CreateSessionProcessTableSchema(false);
                daSessionProcess = db.GetDataAdapter();
                // Every row of the database's SESSIONPROCESSES table is read; the connection is
                // assigned explicitly and starts closed, so Fill opens and closes it itself.
                daSessionProcess.SelectCommand = db.GetSqlStringCommand("Select * from SESSIONPROCESSES");
                daSessionProcess.SelectCommand.Connection = db.CreateConnection();
                daSessionProcess.Fill(dtSessionProcessInternal);

                for (int i = 0; i < dtSessionProcessInternal.Rows.Count; i++)
                {
                    // Key order matches the shared process table built with isDBPresent true:
                    // workstation, application, database, each uppercased, e.g. pc01, app.exe and
                    // sales become PC01, APP.EXE and SALES.
                    object[] tempPK = { dtSessionProcessInternal.Rows[i]["WorkstationID"].ToString().ToUpper(), dtSessionProcessInternal.Rows[i]["ApplicationName"].ToString().ToUpper(), DBName.ToUpper() };
                    // An empty shared table cannot hold a match, so every stored row is added;
                    // otherwise only rows whose key is absent are added, which keeps a row already
                    // held in memory from being added twice.
                    if (dtSessionProcess.Rows.Count > 0)
                    {
                        if (!dtSessionProcess.Rows.Contains(tempPK))
                        {
                            // Values pass through ToString before parsing, so an empty IsLoggedIn
                            // or an unparseable ProcessStartTime throws, the catch logs it, and
                            // the remaining rows are not loaded.
                            AddApplicationSession(dtSessionProcessInternal.Rows[i]["WorkstationID"].ToString(), dtSessionProcessInternal.Rows[i]["ApplicationName"].ToString(),
                                dtSessionProcessInternal.Rows[i]["ProcessName"].ToString(), DateTime.Parse(dtSessionProcessInternal.Rows[i]["ProcessStartTime"].ToString()),
                                Convert.ToInt32(dtSessionProcessInternal.Rows[i]["IsLoggedIn"].ToString()), DBName);
                        }
                    }
                    else
                    {
                        AddApplicationSession(dtSessionProcessInternal.Rows[i]["WorkstationID"].ToString(), dtSessionProcessInternal.Rows[i]["ApplicationName"].ToString(),
                                dtSessionProcessInternal.Rows[i]["ProcessName"].ToString(), DateTime.Parse(dtSessionProcessInternal.Rows[i]["ProcessStartTime"].ToString()),
                                Convert.ToInt32(dtSessionProcessInternal.Rows[i]["IsLoggedIn"].ToString()), DBName);
                    }
                }


                dtSessionInternal = new DataTable("SESSIONS");
                dtSessionInternal = CreateSessionTableSchema(false);
                daSession = db.GetDataAdapter();
                daSession.SelectCommand = db.GetSqlStringCommand("Select * from SESSIONS");
                daSession.SelectCommand.Connection = db.CreateConnection();
                // Same pattern for SESSIONS: the database rows are read into the schema without
                // database columns and then merged into the shared dtSession.
                daSession.Fill(dtSessionInternal);

                for (int i = 0; i < dtSessionInternal.Rows.Count; i++)
                {
                    //Check the primary key columns only
                    object[] tempPK = { dtSessionInternal.Rows[i]["WorkStationID"].ToString(), DBName };
                    // Unlike the process key, this key uses WorkStationID and DBName exactly as
                    // read, without uppercasing.
                    if (dtSession.Rows.Count > 0)
                    {
                        if (!dtSession.Rows.Contains(tempPK))
                        {
                            // SessionType is read with Convert.ToString, so a DBNull there gives
                            // an empty string instead of throwing, while the date and UserId
                            // conversions still throw on empty values and end the load.
                            AddSession(dtSessionInternal.Rows[i]["WorkStationID"].ToString(), DateTime.Parse(dtSessionInternal.Rows[i]["OpenDateTime"].ToString()),
                                        DateTime.Parse(dtSessionInternal.Rows[i]["ActivityNotifyDateTime"].ToString()), Convert.ToInt32(dtSessionInternal.Rows[i]["UserId"].ToString()),
                                        DBName, Convert.ToString(dtSessionInternal.Rows[i]["SessionType"]));
                        }
                    }
                    else
                    {
                        AddSession(dtSessionInternal.Rows[i]["WorkStationID"].ToString(), DateTime.Parse(dtSessionInternal.Rows[i]["OpenDateTime"].ToString()),
                                        DateTime.Parse(dtSessionInternal.Rows[i]["ActivityNotifyDateTime"].ToString()), Convert.ToInt32(dtSessionInternal.Rows[i]["UserId"].ToString()),
                                        DBName, Convert.ToString(dtSessionInternal.Rows[i]["SessionType"]));
                    }
                }
            }
            catch (Exception vException)
            {
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|InitializeTables");
            }
            finally
            {
                // Disposal happens whatever the outcome above, and clearing db means no later call
                // can reach the Database built for this one.
                dtSessionInternal?.Dispose();
                dtSessionProcessInternal?.Dispose();
                this.db = null;
            }
        }

        public bool ConnectToRemoteServer(String dbName)
        {
            try
            {
                return true;
            }
            catch (Exception vException)
            {
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|ConnectToRemote");
            }
            return false;
        }

        /// <summary>
        /// Initializing the datatable schema
        /// </summary>
        public void InitializeDataTableSchema()
        {
            try
            {
                // Recreates the four shared info tables empty, discarding any rows they held, and
                // then rebuilds both timers in the stopped state.
                dtLWCurrentInfo = CreateLWCurrentInfoTableSchema(); //Generate the memory table structure
                dtSystemTimeOut = CreateSystemTimeOutTableSchema();
                dtSystemActivityTime = CreateSystemActivityTimeTableSchema();
                dtSiteInfo = CreateSitesInfoTableSchema();

                InitializeTimer();
            }
            catch (Exception vException)
            {
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|InitializeSchema");
            }
        }

        public static void InitializeTimer()
        {
            try
            {
                // Both timers are created disabled; once StartTimer enables this one,
                // RemoveDanglingSession runs on every elapsed interval.
                _TimerForDanglingSession = new System.Timers.Timer();
                _TimerForDanglingSession.Elapsed += new ElapsedEventHandler(_TimerForDanglingSession_Elapsed);
                _TimerForDanglingSession.Enabled = false;
                _TimerForDanglingSession.Interval = 60000;  //Interval of 1 min for removing dangling sessions

                // For Message
                _TimerForMessage = new System.Timers.Timer();
                // Calling InitializeTimer again replaces both static timers with new disabled ones
                // wired to the same handlers.
                _TimerForMessage.Elapsed += new ElapsedEventHandler(_TimerForMessage_Elapsed);
                _TimerForMessage.Enabled = false;
                _TimerForMessage.Interval = 600000; //Interval of 10 min
            }
            catch (Exception vException)
            {
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|InitializeTimer");
            }
        }

        public static void StartTimer()
        {
            // Enabled and Start both start the timer; the first Elapsed event comes one interval,
            // 60000 ms, after this call, not immediately.
            _TimerForDanglingSession.Enabled = true;
            _TimerForDanglingSession.Start();
        }

        public static void StopTimer()
        {
            _TimerForDanglingSession.Enabled = false;
            _TimerForDanglingSession.Stop();
        }

        /// <summary>
        /// Timer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void _Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // The concatenation yields the filter IsActive=1, selecting rows whose IsActive
                // column equals 1.
                DataRow[] dr = dtSession.Select("IsActive=" + '1' + "");

                // When no session is active, both shared tables are replaced by empty schemas with
                // database columns and both timers are stopped until started again.
                if (dr.Length == 0)
                {
                    dtSession = CreateSessionTableSchema(true);
                    dtSessionProcess = CreateSessionProcessTableSchema(true);
                    StopTimer();
                    StopMessageTimer();
                }
            }
            catch (Exception vException)
            {
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|_Timer_Elapsed");
            }
        }

        public static void _TimerForDanglingSession_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Exceptions are caught here as well as inside RemoveDanglingSession, so any
                // failure is logged instead of leaving the timer callback.
                RemoveDanglingSession();
            }
            catch (Exception vException)
            {
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|_TimerDangling");
            }
        }

        private static void RemoveDanglingSession()
        {
            String workStationId = null;
            String databaseName = null;
            int timeout;
            DateTime ActivityNotifyDateTime = new DateTime();

            int totalMinutes = 0;

            try
            {
                // The shared dtSession is replaced by the table GetSessionsTable returns before
                // the scan, so the loop works on that table's rows.
                dtSession = GetSessionsTable();

                if (dtSession.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSession.Rows.Count; i++)
                    {
                        workStationId = dtSession.Rows[i]["WorkStationID"].ToString();
                        workStationId = workStationId.ToUpper();
                        databaseName = dtSession.Rows[i]["DatabaseName"].ToString();

                        // ActivityNotifyTimeInterval is treated as whole minutes, since it is
                        // compared with the elapsed minute count below.
                        timeout = Convert.ToInt32(dtSession.Rows[i]["ActivityNotifyTimeInterval"].ToString());
                        ActivityNotifyDateTime = Convert.ToDateTime(dtSession.Rows[i]["ActivityNotifyDateTime"]);

                        TimeSpan timeDiff = DateTime.Now.Subtract(ActivityNotifyDateTime);

                        // Convert.ToInt32 rounds the elapsed minutes to the nearest whole number,
                        // halves to even, so 7.4 becomes 7 and 7.6 becomes 8.
                        totalMinutes = Convert.ToInt32(timeDiff.TotalMinutes);

                        // A session is dangling when its last notification is more than the
                        // interval plus two minutes old: with an interval of 5, an age rounding to
                        // 8 exceeds 7 and is removed, while 7 is kept. A notification time in the
                        // future gives a negative age and is never removed.
                        if (totalMinutes > (timeout + 2))
                        {
                            // The removal is logged to file before DeleteSessions runs, so the
                            // record exists even if the deletion throws, which the catch then logs
                            // and which ends the scan.
                            LWErrorHandler.LogErrorToFile("RemoveDangling:" + workStationId + " DB:" + databaseName + " ActInterval: "
                                + timeout.ToString() + " LastUpdate: " + ActivityNotifyDateTime.ToString(), Error.SECURITY_LEVEL.SECURITY_FILE_LOG_ONLY.ToString(),
                                Error.LOG_TYPE.APP_LOG.ToString(), "LWPlatformService", "Assembly", "0", "Class", "RemoveDangling");    
                            DeleteSessions(workStationId, databaseName);
                        }
                    }
                }
            }
            catch (Exception vException)
            {
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|RemoveDangling");
            }
        }

        /// <summary>
        /// Update SessionProcess
        /// </summary>
        public static void updateSessionProcess()
        {
            
            // Pushes the shared process table to each row's own database: every in-memory row is
            // matched by workstation and application against a fresh read of that database's
            // SESSIONPROCESSES, active rows are updated or inserted there, inactive rows deleted
            // there, and inactive rows finally removed from memory too.
            String DBName = string.Empty;
            DataTable dtSessionProcesses = null;
            DbDataAdapter da = null;
            DataRow dr = null;
            DataRow storedRow = null;
            DbCommandBuilder cb = null;
            Database dbName = null;
            // Indexes of in-memory rows to drop are collected during the loop, because deleting
            // inside the forward loop would shift the indexes of later rows.
            List<int> removeIndex = new List<int>();

            try
            {
                for (int i = 0; i < dtSessionProcess.Rows.Count; i++)
                {
                    DBName = dtSessionProcess.Rows[i]["DatabaseName"].ToString();

                    // The database comes from each row's DatabaseName, so rows for different
                    // databases are written to different places, and the whole table is read again
                    // for every row.
                    dbName = CreateDatabaseForStaticMethod(DBName);

                    DbCommand cmd = dbName.DbProviderFactory.CreateCommand();
                    DbConnection cn = dbName.CreateConnection();
                    dtSessionProcesses = new DataTable("SESSIONPROCESSES");
                    dtSessionProcesses = CreateSessionProcessTableSchema(false);
          
                    cmd = dbName.GetSqlStringCommand("Select * from SESSIONPROCESSES");
                    cmd.CommandType = CommandType.Text;
                    // The new connection starts closed; Fill and Update open and close it around
                    // each operation.
                    cmd.Connection = cn;

                    da = dbName.GetDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(dtSessionProcesses);

                    // Two-part key without DatabaseName, since each read holds one database's
                    // rows; the stored table ignores case, so pc01 finds a stored PC01.
                    object[] tPK = { dtSessionProcess.Rows[i]["WorkstationID"].ToString(), dtSessionProcess.Rows[i]["ApplicationName"].ToString() };
                    // An empty stored table and a missing key end the same way: insert when
                    // active, mark for removal when not.
                    if (dtSessionProcesses.Rows.Count > 0)
                    {
                        if (dtSessionProcesses.Rows.Contains(tPK))
                        {
                            storedRow = dtSessionProcesses.Rows.Find(tPK);

                            if (storedRow.ItemArray.Length > 0)
                            {
                                int index = dtSessionProcesses.Rows.IndexOf(storedRow);

                                // IsActive is compared as trimmed text, so only a value whose text
                                // is exactly 1 counts as active; 0, empty or DBNull do not.
                                if (dtSessionProcess.Rows[i]["IsActive"].ToString().Trim().Equals("1"))
                                {
                                    // Writing through the found row's index marks it modified, and
                                    // all text is uppercased on its way to the database.
                                    dtSessionProcesses.Rows[index]["WorkStationID"] = dtSessionProcess.Rows[i]["WorkstationID"].ToString().ToUpper();
                                    dtSessionProcesses.Rows[index]["ApplicationName"] = dtSessionProcess.Rows[i]["ApplicationName"].ToString().ToUpper();
                                    dtSessionProcesses.Rows[index]["ProcessName"] = dtSessionProcess.Rows[i]["ProcessName"].ToString().ToUpper();
                                    dtSessionProcesses.Rows[index]["ProcessStartTime"] = DateTime.Parse(dtSessionProcess.Rows[i]["ProcessStartTime"].ToString());
                                    dtSessionProcesses.Rows[index]["IsLoggedIn"] = Convert.ToInt32(dtSessionProcess.Rows[i]["IsLoggedIn"].ToString());
                                }
                                else
                                {
                                    // Delete only marks the stored row; the database row goes away
                                    // when da.Update runs below.
                                    dtSessionProcesses.Rows[index].Delete();
                                    //remove from session process list
                                    //i.e dtSessionProcess
                                    removeIndex.Add(i);
                                }
                            }
                        }
                        else
                        {
                            if (dtSessionProcess.Rows[i]["IsActive"].ToString().Trim().Equals("1"))
                            {
                                //set Record
                                dr = dtSessionProcesses.NewRow();
                                dr["WorkStationID"] = dtSessionProcess.Rows[i]["WorkstationID"].ToString().ToUpper();
                                dr["ApplicationName"] = dtSessionProcess.Rows[i]["ApplicationName"].ToString().ToUpper();
                                dr["ProcessName"] = dtSessionProcess.Rows[i]["ProcessName"].ToString().ToUpper();
                                dr["ProcessStartTime"] = DateTime.Parse(dtSessionProcess.Rows[i]["ProcessStartTime"].ToString());
                                dr["IsLoggedIn"] = Convert.ToInt32(dtSessionProcess.Rows[i]["IsLoggedIn"].ToString());
                                dtSessionProcesses.Rows.Add(dr);
                            }
                            else
                            {
                                //remove from session process list
                                //i.e dtSessionProcess
                                removeIndex.Add(i);
                            }
                        }
                    }
                    else
                    {
                        if (dtSessionProcess.Rows[i]["IsActive"].ToString().Trim().Equals("1"))
                        {
                            //set Record
                            dr = dtSessionProcesses.NewRow();
                            dr["WorkStationID"] = dtSessionProcess.Rows[i]["WorkstationID"].ToString().ToUpper();
                            dr["ApplicationName"] = dtSessionProcess.Rows[i]["ApplicationName"].ToString().ToUpper();
                            dr["ProcessName"] = dtSessionProcess.Rows[i]["ProcessName"].ToString().ToUpper();
                            dr["ProcessStartTime"] = DateTime.Parse(dtSessionProcess.Rows[i]["ProcessStartTime"].ToString());
                            dr["IsLoggedIn"] = Convert.ToInt32(dtSessionProcess.Rows[i]["IsLoggedIn"].ToString());
                            dtSessionProcesses.Rows.Add(dr);
                        }
                        else
                        {
                            //remove from session process list
                            //i.e dtSessionProcess
                            removeIndex.Add(i);
                        }
                    }

                    // The command builder derives insert, update and delete statements from the
                    // select command and the table's key; Update then sends every added, modified
                    // or deleted row of this pass.
                    cb = dbName.DbProviderFactory.CreateCommandBuilder();
                    cb.DataAdapter = da;

                    da.InsertCommand = cb.GetInsertCommand();
                    da.UpdateCommand = cb.GetUpdateCommand();
                    da.DeleteCommand = cb.GetDeleteCommand();
                    da.Update(dtSessionProcesses);
                }

                // Indexes were added in ascending order, so reversing removes from the end first:
                // with indexes 1 and 3, row 3 goes before row 1 and index 1 still points at the
                // intended row.
                removeIndex.Reverse();

                foreach (int index in removeIndex)
                {
                    dtSessionProcess.Rows[index].Delete();
                    // AcceptChanges after Delete removes the row from the collection at once,
                    // which is why the descending order matters.
                    dtSessionProcess.AcceptChanges();
                }
            }
            catch (Exception vException)
            {
                // If any database step throws, rows written to earlier databases stay written, but
                // no in-memory row is removed, because removeIndex is applied only after the loop.
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|UpdSessProces");
            }
            finally
            {
                if (cb != null) cb.Dispose();
                if (da != null) da.Dispose();
                if (dtSessionProcesses != null) dtSessionProcesses.Dispose();
                storedRow = null;
                dr = null;
                dbName = null;
            }
        }

        /// <summary>
        /// Follows the same flow as updateSessionProcess for sessions: each in-memory row is
        /// matched against its own database's SESSIONS table, active rows updated or inserted
        /// there, inactive ones deleted there and then removed from dtSession.
        /// </summary>
        public static void updateSession()
        {
            String DBName = string.Empty;
            DataTable dtSessions = null;
            DbDataAdapter da = null;
            DbCommandBuilder cb = null;
            DataRow dr = null;
            DataRow storedRow = null;
            Database dbName = null;
            List<int> removeIndex = new List<int>();

            try
            {
                for (int i = 0; i < dtSession.Rows.Count; i++)
                {
                    DBName = dtSession.Rows[i]["DatabaseName"].ToString();

                    dbName = CreateDatabaseForStaticMethod(DBName);

                    DbCommand cmd = dbName.DbProviderFactory.CreateCommand();
                    DbConnection cn = dbName.CreateConnection();
                    dtSessions = new DataTable("SESSIONS");
                    dtSessions = CreateSessionTableSchema(false);

                    cmd = dbName.GetSqlStringCommand("Select * from SESSIONS");
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = cn;

                    da = dbName.GetDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(dtSessions);

                    // Key is WorkStationID alone, uppercased, so each database's SESSIONS table
                    // holds one row per workstation.
                    object[] tPK = { dtSession.Rows[i]["WorkstationID"].ToString().ToUpper() };

                    if (dtSessions.Rows.Count > 0)
                    {
                        if (dtSessions.Rows.Contains(tPK))
                        {
                            storedRow = dtSessions.Rows.Find(tPK);

                            if (storedRow.ItemArray.Length > 0)
                            {
                                int index = dtSessions.Rows.IndexOf(storedRow);

                                // Same active test as for processes: the trimmed text must be
                                // exactly 1.
                                if (dtSession.Rows[i]["IsActive"].ToString().Trim().Equals("1"))
                                {
                                    dtSessions.Rows[index]["WorkStationID"] = dtSession.Rows[i]["WorkstationID"].ToString().ToUpper();
                                    dtSessions.Rows[index]["SessionType"] = dtSession.Rows[i]["SessionType"].ToString().ToUpper();
                                    // Dates are written as text, so the DateTime columns parse
                                    // them back under the current culture; UserId text is
                                    // converted back to Int32 the same way.
                                    dtSessions.Rows[index]["OpenDateTime"] = dtSession.Rows[i]["OpenDateTime"].ToString();
                                    dtSessions.Rows[index]["ActivityNotifyDateTime"] = dtSession.Rows[i]["ActivityNotifyDateTime"].ToString();
                                    dtSessions.Rows[index]["UserId"] = dtSession.Rows[i]["UserId"].ToString().ToUpper();
                                }
                                else
                                {
                                    dtSessions.Rows[index].Delete();
                                    //remove from session list
                                    //i.e dtSession
                                    removeIndex.Add(i);
                                }
                            }
                        }
                        else
                        {
                            if (dtSession.Rows[i]["IsActive"].ToString().Trim().Equals("1"))
                            {
                                dr = dtSessions.NewRow();
                                dr["WorkStationID"] = dtSession.Rows[i]["WorkstationID"].ToString().ToUpper();
                                dr["SessionType"] = dtSession.Rows[i]["SessionType"].ToString().ToUpper();
                                dr["OpenDateTime"] = dtSession.Rows[i]["OpenDateTime"].ToString();
                                dr["ActivityNotifyDateTime"] = dtSession.Rows[i]["ActivityNotifyDateTime"].ToString();
                                dr["UserId"] = dtSession.Rows[i]["UserId"].ToString().ToUpper();
                                dtSessions.Rows.Add(dr);
                            }
                            else
                            {
                                //remove from session list
                                //i.e dtSession
                                removeIndex.Add(i);
                            }
                        }
                    }
                    else
                    {
                        if (dtSession.Rows[i]["IsActive"].ToString().Trim().Equals("1"))
                        {
                            dr = dtSessions.NewRow();
                            dr["WorkStationID"] = dtSession.Rows[i]["WorkstationID"].ToString().ToUpper();
                            dr["SessionType"] = dtSession.Rows[i]["SessionType"].ToString().ToUpper();
                            dr["OpenDateTime"] = dtSession.Rows[i]["OpenDateTime"].ToString();
                            dr["ActivityNotifyDateTime"] = dtSession.Rows[i]["ActivityNotifyDateTime"].ToString();
                            dr["UserId"] = dtSession.Rows[i]["UserId"].ToString().ToUpper();
                            dtSessions.Rows.Add(dr);
                        }
                        else
                        {
                            //remove from session list
                            //i.e dtSession
                            removeIndex.Add(i);
                        }
                    }

                    cb = dbName.DbProviderFactory.CreateCommandBuilder();
                    cb.DataAdapter = da;
                    da.InsertCommand = cb.GetInsertCommand();
                    da.UpdateCommand = cb.GetUpdateCommand();
                    da.DeleteCommand = cb.GetDeleteCommand();
                    // Update applies this pass's insert, update or delete to the SESSIONS table of
                    // the row's database before the next row is read.
                    da.Update(dtSessions);
                }

                // Removal runs backwards for the same index-shift reason as in
                // updateSessionProcess.
                removeIndex.Reverse();

                foreach (int index in removeIndex)
                {
                    dtSession.Rows[index].Delete();
                    dtSession.AcceptChanges();
                }
            }
            catch (Exception vException)
            {
                // A failure on any row logs and leaves dtSession unchanged, while databases
                // already updated keep their changes.
                LWErrorHandler.LogErrorToDB(vException, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|UpdateSession");
            }
            finally
            {
                if (cb != null) cb.Dispose();
                if (da != null) da.Dispose();
                if (dtSessions != null) dtSessions.Dispose();
                storedRow = null;
                dr = null;
                dbName = null;
            }
        }

        /// <summary>
        /// Answers whether dtLWCurrentInfo holds a row for this workstation and database; an empty
        /// table, no match or any exception all give false.
        /// </summary>
        public bool IsSessionAlreadyStartedForWorkStationId(string WorkStationID, string databaseName)
        {
            System.Data.DataRow[] dtrow = null;

            try
            {
                if (dtLWCurrentInfo.Rows.Count > 0)
                {
                    // Both values are uppercased and single quotes doubled for the filter
                    // expression, so a name like AB'C becomes 'AB''C' and stays inside the string
                    // literal.
                    dtrow = dtLWCurrentInfo.Select("WorkStationID='" + WorkStationID.ToUpper().Replace("'", "''") + "' And DatabaseName='" + databaseName.ToUpper().Replace("'", "''") + "'");
                    if (dtrow.Length > 0)
                    {
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch(Exception exc)
            {
                LWErrorHandler.LogErrorToDB(exc, Error.SECURITY_LEVEL.SECURITY_SYS_LOG_ONLY.ToString(), Error.LOG_TYPE.APP_LOG.ToString() + "|IsSessStarted4Wrk");
            }
            return false;
        }

        #endregion
    }
}
