namespace PRILETOR.PostResults6Lib
{
    using LWBusinessLayer;
    using LWPlatform;
    using LWRoundOff;
    using LWSIMCServer;
    using ElroVel;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    /// <summary>
    /// Post Results library
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Connection will be cached and disposed at the end of the application execution.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Maintainance of class")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Maintainance of class")]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "This class is the base for the Csv, XML, and SQL posting.  It is tuned by design.")]
    internal abstract partial class PostResults
    {
        /// <summary>
        /// Denotes if results can be modified
        /// </summary>
        private bool isResultModifyprivilege;

        /// <summary>
        /// Denotes if results can be entered
        /// </summary>
        private bool isResultEnterprivilege;

        /// <summary>
        /// Denotes if samples can be modified
        /// </summary>
        private bool isSampleModifyprivilege;

        /// <summary>
        /// Denotes if sample lock can be overridden
        /// </summary>
        private bool isSampleLockOverRideprivilege;

        /// <summary>
        /// Denotes if analysis results must be adjusted for specified dilution factor
        /// </summary>
        private bool gbAdjustPQLsByDilFact;

        /// <summary>
        /// Object of SIMC class for evaluating a analysis result with its specifications
        /// </summary>
        private SIMC theSIMC;

        /// <summary>
        /// Object of SIMC class for evaluating analysis result with old result  
        /// </summary>
        private SIMC theOldSIMC;

        /// <summary>
        /// String array of sample numbers
        /// </summary>
        private string[] sampleArray;

        /// <summary>
        /// Data table of values to be imported.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// Analysis Status
        /// </summary>
        private int analysisStatus;

        /// <summary>
        /// Gets or sets sample index
        /// </summary>
        private int sampleIndex;

        /// <summary>
        /// Gets or sets analysis index  
        /// </summary>
        private int analysisIndex;

        /// <summary>
        /// Gets or sets Analyte Index
        /// </summary>
        private int analyteIndex;

        /// <summary>
        /// replicate xml status
        /// </summary>
        private bool replicateXML;

        /// <summary>
        /// nochangehandle status
        /// </summary>
        private bool noChangeHandled;

        /// <summary>
        /// data table for RLSMPANL
        /// </summary>
        private DataTable dtRLSMPANL;

        /// <summary>               
        /// PSSchedule Updates
        /// </summary>      
        private PSScheduleUpdates thePsScheduleUpdates;

        /// <summary>
        /// More parameter dictionary.
        /// </summary>
        private Dictionary<string, string> moreParamtersForRounding = null;

        /// <summary>
        /// Rounding engine.
        /// </summary>
        private LWRoundOffCalculation theRoundingEngine = null;

        /// <summary>
        /// Total calculations saved in RLCALC while posting result.
        /// </summary>
        private int intTotalCalcs = 0;

        /// <summary>
        /// Do actual uploading.
        /// </summary>
        /// <param name="worker">Form interface over which results are to displayed</param>
        /// <param name="workerArgs">Argument containing the files name to be imported</param>
        /// <param name="fileName">Source filename</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Maintainance of class")]
        public abstract void PostResultsToDatabase(BackgroundWorker worker, DoWorkEventArgs workerArgs, string fileName);

        #region properties

        /// <summary>
        /// Gets or sets psScheduleUpdates
        /// </summary>
        internal PSScheduleUpdates ThePsScheduleUpdates
        {
            get
            {
                return this.thePsScheduleUpdates;
            }

            set
            {
                this.thePsScheduleUpdates = value;
            }
        }

        /// <summary>
        /// Gets or sets list of failure sample
        /// </summary>
        public List<string> FailureSampleList
        {
            get
            {
                return this.failureSampleList;
            }

            set
            {
                this.failureSampleList = value;
            }
        }

        /// <summary>
        /// Gets or sets list of failure analysis
        /// </summary>
        public List<string> FailureAnalysisList
        {
            get
            {
                return this.failureAnalysisList;
            }

            set
            {
                this.failureAnalysisList = value;
            }
        }

        /// <summary>
        /// Gets or sets list of error messages
        /// </summary>
        public List<MessageInformation> ErrorList
        {
            get
            {
                return this.errorList;
            }

            set
            {
                this.errorList = value;
            }
        }

        /// <summary>
        /// Gets or sets connection to tables
        /// </summary>
        public Database TheConnection { get; set; }

        /// <summary>
        /// Gets the result enter privilege status
        /// </summary>
        public bool IsResultEnterprivilege
        {
            get { return this.isResultEnterprivilege; }
        }

        /// <summary>
        /// Gets the result modify privilege status
        /// </summary>
        public bool IsResultModifyprivilege
        {
            get { return this.isResultModifyprivilege; }
        }

        /// <summary>
        /// Gets the sample modify privilege status
        /// </summary>
        public bool IsSampleModifyprivilege
        {
            get { return this.isSampleModifyprivilege; }
        }

        /// <summary>
        /// Gets the sample lock over-ride privilege status
        /// </summary>
        public bool IsSampleLockOverRideprivilege
        {
            get { return this.isSampleLockOverRideprivilege; }
        }

        /// <summary>
        /// Gets instance of SIMC class
        /// </summary>
        public SIMC TheSIMC
        {
            get { return this.theSIMC; }
        }

        /// <summary>
        /// Gets instance of SIMC class
        /// </summary>
        public SIMC TheOldSIMC
        {
            get { return this.theOldSIMC; }
        }

        /// <summary>
        /// Gets or sets array of sample number
        /// </summary>
        public string[] SampArray
        {
            get
            {
                return this.sampleArray;
            }

            set
            {
                this.sampleArray = value;
            }
        }

        /// <summary>
        /// Gets the Data Table
        /// </summary>
        public DataTable TheDataTable
        {
            get { return this.dt; }
        }

        /// <summary>
        /// Gets or sets analysis Status
        /// </summary>
        public int AnalysisStatus
        {
            get
            {
                return this.analysisStatus;
            }

            set
            {
                this.analysisStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets sample status
        /// </summary>
        public string SampleStatus
        {
            get
            {
                return this.samplestatus;
            }

            set
            {
                this.samplestatus = value;
            }
        }

        /// <summary>
        /// Gets or sets sample index
        /// </summary>
        public int SampleIndex
        {
            get
            {
                return this.sampleIndex;
            }

            set
            {
                this.sampleIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets analysis index  
        /// </summary>
        public int AnalysisIndex
        {
            get
            {
                return this.analysisIndex;
            }

            set
            {
                this.analysisIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets Analyte Index
        /// </summary>
        public int AnalyteIndex
        {
            get
            {
                return this.analyteIndex;
            }

            set
            {
                this.analyteIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets Analysis Code
        /// </summary>
        public string StrAnalysisCode
        {
            get
            {
                return this.strAnalysisCode;
            }

            set
            {
                this.strAnalysisCode = value;
            }
        }

        /// <summary>
        /// Gets or sets lab_sample_no
        /// </summary>
        public string StrSampleNo
        {
            get
            {
                return this.strSampleNo;
            }

            set
            {
                this.strSampleNo = value;
            }
        }

        /// <summary>
        /// Gets or sets analyte name(analysis code : analyte)
        /// </summary>
        public string StrAnlName
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.strAnlName);
            }

            set
            {
                this.strAnlName = CommonFunctions.FixSingleQuotes4SQL(value);
            }
        }

        /// <summary>
        /// Gets or sets analyte abbreviation
        /// </summary>
        public string StrAnlAbbr
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(this.strAnlAbbr);
            }

            set
            {
                this.strAnlAbbr = CommonFunctions.FixSingleQuotes4SQL(value);
            }
        }

        /// <summary>
        /// Gets or sets string result
        /// </summary>
        public string StrResult
        {
            get
            {
                return this.strResult;
            }

            set
            {
                this.strResult = value;
            }
        }

        /// <summary>
        /// Gets or sets save sample specifications status
        /// </summary>
        public bool SaveSampSpecs { get; private set; }

        /// <summary>
        /// Gets or sets lock over-ride sample status
        /// </summary>
        public bool LockValidSamps { get; private set; }

        /// <summary>
        /// Gets or sets update on result upload did not occure
        /// </summary>
        public bool AlwaysUpdateOnUpload { get; private set; }

        /// <summary>
        /// Gets or sets upload null results status
        /// </summary>
        public bool UploadNullResults { get; private set; }

        /// <summary>
        /// Gets or sets input file date and time to compare with the sample result posted date and time
        /// </summary>
        public DateTime InputFileDateTimeStamp { get; set; }

        /// <summary>
        /// replicate xml property
        /// </summary>
        public bool ReplicateXML
        {
            get
            {
                return this.replicateXML;
            }

            set
            {
                this.replicateXML = value;
            }
        }

        #endregion

        #region class members

        /// <summary>
        /// List of failure sample number
        /// </summary>
        private List<string> failureSampleList = new List<string>();

        /// <summary>
        /// List of failure analysis
        /// </summary>
        private List<string> failureAnalysisList = new List<string>();

        /// <summary>
        /// List of columns which is failure
        /// </summary>
        private List<string> failureColumnList = new List<string>();

        /// <summary>
        /// list of result post information objects which contains the 
        /// result value of all the analysis code
        /// </summary>
        private List<ResultPostInformation> lstResultPostInformation = new List<ResultPostInformation>();

        /// <summary>
        /// List of error message
        /// </summary>
        private List<MessageInformation> errorList = new List<MessageInformation>();

        /// <summary>
        /// reaplicate analytes error message
        /// </summary>
        private List<MessageInformation> replicateErrorList = new List<MessageInformation>();

        /// <summary>
        /// sample status which is determined by the result evaluation
        /// </summary>
        private string samplestatus = string.Empty;

        /// <summary>
        /// mc BDL replace value
        /// </summary>
        private string mcBDLReplaceValue = string.Empty;

        /// <summary>
        /// mc ND replace value
        /// </summary>
        private string mcNDReplaceValue = string.Empty;

        /// <summary>
        /// sc BDL replace value
        /// </summary>
        private string scBDLReplaceValue = string.Empty;

        /// <summary>
        /// sc ND replace value
        /// </summary>
        private string scNDReplaceValue = string.Empty;

        /// <summary>
        /// string analysis code
        /// </summary>
        private string strAnalysisCode = string.Empty;

        /// <summary>
        /// string sample no
        /// </summary>
        private string strSampleNo = string.Empty;

        /// <summary>
        /// string analyte name
        /// </summary>
        private string strAnlName = string.Empty;

        /// <summary>
        /// string analysis result
        /// </summary>
        private string strResult = string.Empty;
        
        /// <summary>
        /// string analyte abbreviation
        /// </summary>
        private string strAnlAbbr = string.Empty;

        /// <summary>
        /// Stores information about the specifications used
        /// </summary>
        private Dictionary<string, string> specModeDictionary = new Dictionary<string, string>();

        /// <summary>
        /// holds values from an xml file
        /// </summary>
        private ReplicateXmls theReplicateXmls = new ReplicateXmls();

        /// <summary>
        /// application name for auditing
        /// </summary>
        private string applicationName = "POSTRESULT6";

        #endregion

        #region public methods

        /// <summary>
        /// Initializes a new instance of the PostResults class.
        /// assigns values from the sysmgr table
        /// </summary>
        protected PostResults()
        {
            //Initialize the connection object
            this.TheConnection = LogonInfo.CreateDatabase();

            //Create the SIMC objects
            this.theSIMC = new SIMC(Parameters.User, Parameters.DatabaseName, Parameters.DatabaseType, this.TheConnection);
            this.theOldSIMC = new SIMC(Parameters.User, Parameters.DatabaseName, Parameters.DatabaseType, this.TheConnection);

            //Get the privileges of the user
            this.SetprivilegeValues();

            //Query from sysmgr table to save spec info in rlsmpanl
            this.SetSaveSampSpecsValueFromSysMgr();

            //Query from Sysmgr table to lock over-ride sample status
            this.GetSampLocOverrideValueFromSysMgr();

            //Query from Sysmgr table whether to always update on upload
            this.GetAlwaysUpdateOnUpload();

            //Query from Sysmgr table whether to upload null results
            this.GetUploadNullResults();

            //Query from Sysmgr table to flag gbAdjustPQLsByDilFact
            this.SetAdjustPQLSForDilFactor();

            this.thePsScheduleUpdates = new PSScheduleUpdates(this.TheConnection);

            //Query from Sysmgr table for mc ND Replace value
            this.SetMCNDReplaceValue();

            theRoundingEngine = new LWRoundOffCalculation();
            theRoundingEngine.TheConnection = LogonInfo.CreateDatabase();
            theRoundingEngine.LoadDefaultSettings(LogonInfo.CreateDatabase());
            RoundOffDataRepository.Instance().LoadRoundOffDataRepository(LogonInfo.CreateDatabase(), LogonInfo.DatabaseType);
            this.ReplicateXML = Parameters.ReplicateXML;
        }

        /// <summary>
        /// Gets the Privileges of the user
        /// </summary>
        private void SetprivilegeValues()
        {
            if (this.TheConnection != null)
            {
                //Get result enter property
                CommonFunctions commonFunctions = new CommonFunctions(this.TheConnection);
                this.isResultEnterprivilege = commonFunctions.IsPrivilegeAvailable(LogonInfo.UserID, "RESULTENTER");

                //Get result modify property
                this.isResultModifyprivilege = commonFunctions.IsPrivilegeAvailable(LogonInfo.UserID, "RESULTCHANGE");

                //Get sample modify property
                this.isSampleModifyprivilege = commonFunctions.IsPrivilegeAvailable(LogonInfo.UserID, "SAMPMODIFY");

                //Get  Sample Lock Overide property
                this.isSampleLockOverRideprivilege = commonFunctions.IsPrivilegeAvailable(LogonInfo.UserID, "SAMPLOCKOVERRIDE");
            }
        }

        /// <summary>
        /// fills SaveSampSpecs with the value set in sysmgr.  uses the default if it is not set
        /// </summary>
        private void SetSaveSampSpecsValueFromSysMgr()
        {
            string strSQLString = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT='SAVE_SAMP_SPECS'";
            try
            {
                object objReturnValue = this.TheConnection.ExecuteScalar(CommandType.Text, strSQLString);
                if (objReturnValue != null)
                {
                    this.SaveSampSpecs = (System.Convert.ToInt32(objReturnValue) == 0 ? false : true);
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", strSQLString);
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = strSQLString;
                }

                throw ex;
            }
        }

        /// <summary>
        /// fills LockValidSamps with the value set in sysmgr.  uses the default if it is not set
        /// </summary>
        private void GetSampLocOverrideValueFromSysMgr()
        {
            string strSQLString = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT='LOCK_VALID_SAMPS'";
            try
            {
                object objReturnValue = this.TheConnection.ExecuteScalar(CommandType.Text, strSQLString);
                if (objReturnValue != null)
                {
                    this.LockValidSamps = (Convert.ToInt32(objReturnValue) == 0 ? false : true);
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", strSQLString);
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = strSQLString;
                }

                throw ex;
            }
        }

        /// <summary>
        /// fills AlwaysUpdateOnUpload with the value set in sysmgr.  uses the default if it is not set
        /// </summary>
        private void GetAlwaysUpdateOnUpload()
        {
            string strSQLString = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT='PR6_ALWAYS_UPDATE'";
            try
            {
                object objReturnValue = this.TheConnection.ExecuteScalar(CommandType.Text, strSQLString);
                if (objReturnValue != null)
                {
                    this.AlwaysUpdateOnUpload = (Convert.ToInt32(objReturnValue) == 0 ? false : true);
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", strSQLString);
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = strSQLString;
                }

                throw ex;
            }
        }

        /// <summary>
        /// fills UploadNullResults with the value set in sysmgr.  uses the default if it is not set
        /// </summary>
        private void GetUploadNullResults()
        {
            string strSQLString = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT='PR6_UPLOAD_NULLS'";
            try
            {
                object objReturnValue = this.TheConnection.ExecuteScalar(CommandType.Text, strSQLString);
                if (objReturnValue != null)
                {
                    this.UploadNullResults = (System.Convert.ToInt32(objReturnValue) == 0 ? false : true);
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", strSQLString);
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = strSQLString;
                }

                throw ex;
            }
        }

        /// <summary>
        /// fills mcBDLReplaceValue with the value set in sysmgr
        /// </summary>
        private void SetMCBDLReplaceValue()
        {
            string strSQLString = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='MCBDL'";
            try
            {
                object objReturnValue = this.TheConnection.ExecuteScalar(CommandType.Text, strSQLString);
                if (objReturnValue != null)
                {
                    this.mcBDLReplaceValue = objReturnValue.ToString();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", strSQLString);
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = strSQLString;
                }

                throw ex;
            }
        }

        /// <summary>
        /// fills mcNDReplaceValue with the value set in sysmgr
        /// </summary>
        private void SetMCNDReplaceValue()
        {
            string strSQLString = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='MCND'";
            try
            {
                object objReturnValue = this.TheConnection.ExecuteScalar(CommandType.Text, strSQLString);
                if (objReturnValue != null)
                {
                    this.mcNDReplaceValue = objReturnValue.ToString();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", strSQLString);
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = strSQLString;
                }

                throw ex;
            }
        }

        /// <summary>
        /// fills scBDLReplaceValue with the value set in sysmgr
        /// </summary>
        private void SetSCBDLReplaceValue()
        {
            string strSQLString = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='SCBDL'";
            try
            {
                object objReturnValue = this.TheConnection.ExecuteScalar(CommandType.Text, strSQLString);
                if (objReturnValue != null)
                {
                    this.scBDLReplaceValue = objReturnValue.ToString();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", strSQLString);
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = strSQLString;
                }

                throw ex;
            }
        }

        /// <summary>
        /// fills scNDReplaceValue with the value set in sysmgr
        /// </summary>
        private void SetSCNDReplaceValue()
        {
            string strSQLString = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='SCND'";
            try
            {
                object objReturnValue = this.TheConnection.ExecuteScalar(CommandType.Text, strSQLString);
                if (objReturnValue != null)
                {
                    this.scNDReplaceValue = objReturnValue.ToString();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", strSQLString);
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = strSQLString;
                }

                throw ex;
            }
        }

        /// <summary>
        /// Gets the Adjust PQLs For Dilution Factor Property
        /// </summary>
        private void SetAdjustPQLSForDilFactor()
        {
            string strSQLString = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT='ADJUST_PQLS_FOR_DILFACTOR'";
            try
            {
                object objReturnValue = this.TheConnection.ExecuteScalar(CommandType.Text, strSQLString);
                if (objReturnValue != null)
                {
                    this.gbAdjustPQLsByDilFact = (System.Convert.ToInt32(objReturnValue) == 0 ? false : true);
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", strSQLString);
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = strSQLString;
                }

                throw ex;
            }
        }

        /// <summary>
        /// fill rlsmpanl data table with data from database
        /// </summary>
        public void FillRLSMPANLTable()
        {
            string sampleArrForQuery = string.Empty;
            string query = string.Empty;
            try
            {
                if (this.sampleArray != null && this.sampleArray.Length != 0)
                {
                    for (int i = 0; i < this.sampleArray.Length; i++)
                    {
                        sampleArrForQuery += "'" + CommonFunctions.FixSingleQuotes4SQL(this.sampleArray[i]) + "',";
                    }

                    sampleArrForQuery = sampleArrForQuery.Substring(0, sampleArrForQuery.LastIndexOf(','));
                    if (!string.IsNullOrEmpty(sampleArrForQuery))
                    {
                        query = "SELECT * FROM RLSMPANL WHERE SAMPNO IN (" + sampleArrForQuery + ")";
                        this.dtRLSMPANL = new DataTable();
                        this.dtRLSMPANL = this.TheConnection.ExecuteDataSet(CommandType.Text, query).Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", query);
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = query;
                }

                throw ex;
            }
        }

        /// <summary>
        /// For Reading file
        /// </summary>
        /// <param name="fileName">input file name</param>
        public void ReadFile(string fileName)
        {
            try
            {
                //Read the CSV file
                CSVReader csvReader = new CSVReader();
                this.dt = csvReader.LoadCSV(fileName);
                this.InputFileDateTimeStamp = csvReader.InputFileDateTimeStamp;
                this.lstResultPostInformation.Clear();
            }
            catch
            {
                throw;
            }
        }

        #region common filter methods

        /// <summary>
        /// To filter the PAMStatus
        /// </summary>
        /// <param name="strSampNo">Sample No</param>
        /// <param name="ACODE">Analyte code</param>
        /// <param name="strAnalyte">Analyte Name</param>
        /// <param name="strRlt">Result Value</param>
        /// <param name="strMDL">MDL Value</param>
        /// <returns>returns filtered Result</returns>
        private string FilterPAMResult(string strSampNo, string ACODE, string strAnalyte, string strRlt, string strMDL)
        {
            ACODE = CommonFunctions.FixSingleQuotes4SQL(ACODE);
            strAnalyte = CommonFunctions.FixSingleQuotes4SQL(strAnalyte);
            strRlt = CommonFunctions.FixSingleQuotes4SQL(strRlt);
            strMDL = CommonFunctions.FixSingleQuotes4SQL(strMDL);
            decimal decRlt, decMDL, decReplimit;
            string strMDLResult = string.Empty;
            string strRLMDLResult = string.Empty;
            string strReplimit = string.Empty;

            try
            {
                string sqlselect = string.Empty;
                if (ACODE.StartsWith("$", StringComparison.OrdinalIgnoreCase))
                {
                    sqlselect = "SAMPNO ='" + strSampleNo + "' AND ACODE ='" + ACODE + "' AND ANALYTE ='" + strAnalyte + "'";
                }
                else
                {
                    sqlselect = "SAMPNO ='" + strSampleNo + "' AND ACODE ='" + ACODE + "'";
                }

                DataRow[] drDataRows = this.dtRLSMPANL.Select(sqlselect);

                if (drDataRows.Length != 0)
                {
                    strMDLResult = System.Convert.ToString(drDataRows[0]["LTMDLRESULT"]);
                    strRLMDLResult = System.Convert.ToString(drDataRows[0]["LTRLRESULT"]);
                    strReplimit = System.Convert.ToString(drDataRows[0]["REPLIMIT"]);

                    if (decimal.TryParse(strRlt, NumberStyles.Number, CultureInfo.CurrentCulture, out decRlt))
                    {
                        if (decimal.TryParse(strMDL, NumberStyles.Number, CultureInfo.CurrentCulture, out decMDL))
                        {
                            if (decRlt < decMDL)
                            {
                                if (!string.IsNullOrEmpty(strMDLResult))
                                {
                                    return strMDLResult;
                                }
                            }
                        }

                        if (decimal.TryParse(strReplimit, NumberStyles.Number, CultureInfo.CurrentCulture, out decReplimit))
                        {
                            if (decRlt < decReplimit)
                            {
                                if (!string.IsNullOrEmpty(strRLMDLResult))
                                {
                                    return strRLMDLResult;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return strRlt;
        }

        /// <summary>
        /// To filter the PAMStatus with dilution factor
        /// </summary>
        /// <param name="strSampNo">Sample No</param>
        /// <param name="ACODE">Analyte code</param>
        /// <param name="strAnalyte">Analyte Name</param>
        /// <param name="strRlt">Result Value</param>
        /// <param name="strMDL">MDL Value</param>
        /// <param name="pDilFactor">current dilution factor</param>
        /// <returns>returns filtered Result</returns>
        private string FilterPAMResultWithDIL(string strSampNo, string ACODE, string strAnalyte, string strRlt, string strMDL, double pDilFactor)
        {
            ACODE = CommonFunctions.FixSingleQuotes4SQL(ACODE);
            strAnalyte = CommonFunctions.FixSingleQuotes4SQL(strAnalyte);
            strRlt = CommonFunctions.FixSingleQuotes4SQL(strRlt);
            strMDL = CommonFunctions.FixSingleQuotes4SQL(strMDL);
            decimal decRlt, decMDL, decReplimit, decTempNum;
            string strMDLResult = string.Empty;
            string strRLMDLResult = string.Empty;
            string strReplimit = string.Empty;
            double dilfactor = 1d;
            string sqlUpdate;
            string strReplimitC = string.Empty;

            try
            {
                string sqlselect = string.Empty;
                if (ACODE.StartsWith("$", StringComparison.OrdinalIgnoreCase))
                {
                    sqlselect = "SAMPNO ='" + CommonFunctions.FixSingleQuotes4SQL(strSampleNo) + "' AND ACODE ='" + ACODE + "' AND ANALYTE ='" + strAnalyte + "'";
                }
                else
                {
                    sqlselect = "SAMPNO ='" + CommonFunctions.FixSingleQuotes4SQL(strSampleNo) + "' AND ACODE ='" + ACODE + "'";
                }

                DataRow[] drDataRows = this.dtRLSMPANL.Select(sqlselect);

                if (drDataRows.Length != 0)
                {
                    strMDLResult = System.Convert.ToString(drDataRows[0]["LTMDLRESULT"]);
                    strRLMDLResult = System.Convert.ToString(drDataRows[0]["LTRLRESULT"]);
                    strReplimit = System.Convert.ToString(drDataRows[0]["REPLIMIT"]);
                    dilfactor = System.Convert.ToDouble(drDataRows[0]["DILFACTOR"]);

                    if (!string.IsNullOrEmpty(strReplimit) && System.Convert.ToDouble(strReplimit) > 0)
                    {
                        strReplimitC = System.Convert.ToString((System.Convert.ToDouble(strReplimit) * pDilFactor) / dilfactor, CultureInfo.InvariantCulture);

                        sqlUpdate = "UPDATE RLSMPANL SET REPLIMIT = " + strReplimitC + ", DILFACTOR = " + pDilFactor.ToString(CultureInfo.InvariantCulture) + " WHERE " + sqlselect;
                        this.TheConnection.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(sqlUpdate, LogonInfo.DatabaseType));
                    }

                    if (decimal.TryParse(strRlt, NumberStyles.Number, CultureInfo.CurrentCulture, out decRlt))
                    {
                        if (decimal.TryParse(strMDL, NumberStyles.Number, CultureInfo.CurrentCulture, out decMDL))
                        {
                            decMDL = decMDL * System.Convert.ToDecimal(pDilFactor);
                            if (decRlt < decMDL)
                            {
                                if (!string.IsNullOrEmpty(strMDLResult))
                                {
                                    if (decimal.TryParse(strMDLResult, out decTempNum))
                                    {
                                        strMDLResult = System.Convert.ToString(decTempNum * (decimal)pDilFactor);
                                    }
                                    else if (strMDLResult.StartsWith("<") && decimal.TryParse(strMDLResult.Replace("<", string.Empty), out decTempNum))
                                    {
                                        strMDLResult = "<" + System.Convert.ToString(decTempNum * (decimal)pDilFactor);
                                    }

                                    return strMDLResult;
                                }
                            }
                        }

                        if (decimal.TryParse(strReplimit, NumberStyles.Number, CultureInfo.CurrentCulture, out decReplimit))
                        {
                            decReplimit = decReplimit * System.Convert.ToDecimal(pDilFactor);
                            if (decRlt < decReplimit)
                            {
                                if (!string.IsNullOrEmpty(strRLMDLResult))
                                {
                                    if (decimal.TryParse(strRLMDLResult, out decTempNum))
                                    {
                                        strRLMDLResult = System.Convert.ToString(decTempNum * (decimal)pDilFactor);
                                    }
                                    else if (strRLMDLResult.StartsWith("<") && decimal.TryParse(strRLMDLResult.Replace("<", string.Empty), out decTempNum))
                                    {
                                        strRLMDLResult = "<" + System.Convert.ToString(decTempNum * (decimal)pDilFactor);
                                    }

                                    return strRLMDLResult;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return strRlt;
        }

        /// <summary>
        /// To filter the PAMQUAL
        /// </summary>
        /// <param name="strSampNo">Sample No</param>
        /// <param name="ACODE">Analyte code</param>
        /// <param name="strAnalyte">Analyte Name</param>
        /// <param name="strRlt">Result Value</param>
        /// <param name="strMDL">MDL Value</param>
        /// <returns>returns filtered Result</returns>
        private string FilterPAMQUAL(string strSampNo, string ACODE, string strAnalyte, string strRlt, string strMDL)
        {
            ACODE = CommonFunctions.FixSingleQuotes4SQL(ACODE);
            strAnalyte = CommonFunctions.FixSingleQuotes4SQL(strAnalyte);
            strRlt = CommonFunctions.FixSingleQuotes4SQL(strRlt);
            strMDL = CommonFunctions.FixSingleQuotes4SQL(strMDL);
            decimal decRlt, decMDL, decReplimit;
            string strMDLQUAL = string.Empty;
            string strRLQUAL = string.Empty;
            string strReplimit = string.Empty;
            string strGTRLQUAL = string.Empty;

            try
            {
                string sqlselect = string.Empty;
                if (ACODE.StartsWith("$", StringComparison.OrdinalIgnoreCase))
                {
                    sqlselect = "SAMPNO ='" + strSampleNo + "' AND ACODE ='" + ACODE + "' AND ANALYTE ='" + strAnalyte + "'";
                }
                else if (!string.IsNullOrEmpty(strAnalyte))
                {
                    sqlselect = "SAMPNO ='" + strSampleNo + "' AND ACODE ='" + ACODE + "' AND ANALYTE ='" + strAnalyte + "'";
                }
                else
                {
                    sqlselect = "SAMPNO ='" + strSampleNo + "' AND ACODE ='" + ACODE + "'";
                }

                DataRow[] drDataRows = this.dtRLSMPANL.Select(sqlselect);

                if (drDataRows.Length != 0)
                {
                    strMDLQUAL = System.Convert.ToString(drDataRows[0]["LTMDLQUAL"]);
                    strRLQUAL = System.Convert.ToString(drDataRows[0]["LTRLQUAL"]);
                    strReplimit = System.Convert.ToString(drDataRows[0]["REPLIMIT"]);
                    strGTRLQUAL = System.Convert.ToString(drDataRows[0]["GTRLQUAL"]);

                    if (decimal.TryParse(strRlt, NumberStyles.Number, CultureInfo.CurrentCulture, out decRlt))
                    {
                        if (decimal.TryParse(strMDL, NumberStyles.Number, CultureInfo.CurrentCulture, out decMDL))
                        {
                            if (decRlt < decMDL)
                            {
                                if (!string.IsNullOrEmpty(strMDLQUAL))
                                {
                                    return strMDLQUAL;
                                }
                            }
                        }

                        if (decimal.TryParse(strReplimit, NumberStyles.Number, CultureInfo.CurrentCulture, out decReplimit))
                        {
                            if (decRlt < decReplimit)
                            {
                                if (!string.IsNullOrEmpty(strRLQUAL))
                                {
                                    return strRLQUAL;
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(strGTRLQUAL))
                        {
                            return strGTRLQUAL;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return string.Empty;
        }

        #endregion
        #endregion
    }
}
