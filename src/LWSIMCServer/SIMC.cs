/*
 * Wraps a sample model and a cached data repository behind one object for loading, validating,
 * saving and grouping samples. Each constructor resolves a database and a user, copies system
 * manager settings into static flags, and builds the SampleGroup model and a CommonFunctions
 * helper. Load methods first reset the data held by SIMCDataRepository.Instance(), reload settings
 * and prefetch sample rows in batches of ten, then ask the SampleGroup to build its model from
 * that cache, so the cache must be filled before the model reads it. Collection group and report
 * methods open their own connection and transaction, pass the WriteToAuditLog handler to the
 * data-access objects, and commit or roll back all their writes together. The static fields act as
 * process-wide configuration that every instance overwrites or reads.
 */
using LWBusinessLayer;
using LWBusinessLayer.Extensions;
using LWPlatform;
using LWSIMCServer;
using LWStateManagement;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace LWSIMCServer
{
    /// <summary>
    /// Overrides the SIMCOperations XML and database methods; the parameterless LoadFromDatabase
    /// override throws, so callers must use the overloads that take sample numbers.
    /// </summary>
    public class SIMC : SIMCOperations
    {
        #region Private Variables

        /// <summary>
        /// Used as the OBJTYPE filter when GetCustodyReport reads a report; SetCustodyReport writes
        /// the same text as a literal in its INSERT, so both places must change together or saved
        /// reports can no longer be found.
        /// </summary>
        private const string ReportObjectType = "CUSTODY_TRACKING_REPORT";
        /// <summary>
        /// The sample model that SaveAsXML, LoadFromXML, the load and save methods and the group
        /// methods all delegate to; callers can replace it through SampGroup.
        /// </summary>
        private SampleGroup sampleGroup;
        /// <summary>
        /// Set once by whichever constructor runs, then passed to the repository, the data-access
        /// objects and every Sample built here.
        /// </summary>
        private readonly UserInfo uInfo;
        /// <summary>
        /// Builds the owner filters for location queries and answers privilege checks for the
        /// current user number.
        /// </summary>
        private readonly CommonFunctions theCommonFunctions;
        /// <summary>
        /// Either the Database passed in or one built from a connection string; every query and
        /// every new transaction in this class goes through it.
        /// </summary>
        private Database theConnection;

        #endregion

        #region Public Variables

        // Audit function handler...
        public delegate void WriteToAuditLogDelegate(AuditLogData data);
        /// <summary>
        /// The subscribed handlers are handed to the Samples collection just before a save and to
        /// each collection group data-access object, so audit rows are only written where a handler
        /// is subscribed.
        /// </summary>
        public event WriteToAuditLogDelegate WriteToAuditLog;

        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        private SIMC()
            : base()
        {
            // Installs a plain SynchronizationContext on the calling thread when it has none,
            // before the current scheduler is captured.
            if (System.Threading.SynchronizationContext.Current == null) SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            // The captured scheduler is static, so each new SIMC replaces the value that all other
            // code reads from SIMC.context.
            context = TaskScheduler.Current;
            // Clears the cached repository data on every construction; the public constructors
            // then reload system manager settings into it.
            SIMCDataRepository.Instance().ResetSIMCDataRepository();
        }

        /// <summary>
        /// SIMC Parameter Constructor
        /// </summary>
        /// <param name="userName">string -> Represents the User name</param>
        /// <param name="dbName">string -> Represents the User Database Name</param>
        /// <param name="dbType">string -> Represents the type of database</param>
        /// <param name="theConnection">Database -> Represents the Database to use</param>
        public SIMC(string userName, string dbName, string dbType, Database theConnection)
            : this()
        {
            // This overload builds UserInfo from the Database and is the only constructor that
            // also refreshes SampleAuditFromNull.
            this.uInfo = new UserInfo(userName, dbName, dbType, theConnection);
            // Must be assigned before GetSampleAuditFromNull, which queries through this field
            // rather than through the parameter.
            this.theConnection = theConnection;
            // Loads the SYSMGR table into the repository and copies the recognised options into
            // the static flags before any model object is created.
            SetSYSMGRSettings(theConnection, this.uInfo);
            GetSampleAuditFromNull();
            this.theCommonFunctions = new CommonFunctions(theConnection);
            this.sampleGroup = new SampleGroup(this.uInfo, theConnection);
            // Stored in a static field, so the checksum version read by the latest constructor
            // applies to all instances.
            curretChecksumVersionNumber = CommonFunctions.GetCurrentChecksumVersion();
            // Records whether CONTAINER_HEADER has an OBJID column for this database type; like
            // the other statics it is recomputed on each construction.
            IsObjIDColExists = CommonFunctions.IsColumnExistsInTable("CONTAINER_HEADER", "OBJID", uInfo.DatabaseType, theConnection);
        }

        /// <summary>
        /// SIMC Parameter Constructor
        /// </summary>
        /// <param name="userName">string -> Represents the User name</param>
        /// <param name="dbName">string -> Represents the User Database Name</param>
        /// <param name="dbType">string -> Represents the type of database</param>
        /// <param name="connString">string -> Represents the connection string of the Database to use</param>
        public SIMC(string userName, string dbName, string dbType, string connString)
            : this()
        {
            this.uInfo = new UserInfo(userName, dbName, dbType, connString);
            // Builds a Database from the connection string; the same connection string also went
            // into UserInfo above.
            this.theConnection = LWConnection.GetConnection(connString, true);
            SetSYSMGRSettings(theConnection, this.uInfo);
            this.theCommonFunctions = new CommonFunctions(theConnection);
            this.sampleGroup = new SampleGroup(this.uInfo, theConnection);
            curretChecksumVersionNumber = CommonFunctions.GetCurrentChecksumVersion();
            IsObjIDColExists = CommonFunctions.IsColumnExistsInTable("CONTAINER_HEADER", "OBJID", uInfo.DatabaseType, theConnection);
        }

        /// <summary>
        /// SIMC Parameter Constructor
        /// </summary>
        /// <param name="userName">string -> Represents the User name</param>
        /// <param name="pwd">string -> Represents the Password of User</param>
        /// <param name="dbName">string -> Represents the User Database Name</param>
        /// <param name="dbType">string -> Represents the type of database</param>
        /// <param name="theConnection">Database -> Represents the Database to use</param>
        public SIMC(string userName, string pwd, string dbName, string dbType, int userNumber, Database theConnection)
            : this()
        {
            // This overload takes a password and a user number and does not give UserInfo the
            // connection.
            this.uInfo = new UserInfo(userName, pwd, dbName, dbType, userNumber);
            this.theConnection = theConnection;
            SetSYSMGRSettings(theConnection, this.uInfo);
            this.theCommonFunctions = new CommonFunctions(theConnection);
            this.sampleGroup = new SampleGroup(this.uInfo, theConnection);
            curretChecksumVersionNumber = CommonFunctions.GetCurrentChecksumVersion();
            IsObjIDColExists = CommonFunctions.IsColumnExistsInTable("CONTAINER_HEADER", "OBJID", uInfo.DatabaseType, theConnection);
        }

        /// <summary>
        /// SIMC Parameter Constructor
        /// </summary>
        /// <param name="userName">string -> Represents the User name</param>
        /// <param name="pwd">string -> Represents the Password of User</param>
        /// <param name="dbName">string -> Represents the User Database Name</param>
        /// <param name="dbType">string -> Represents the type of database</param>
        /// <param name="connectionString">string -> Represents the connection string of the Database to use</param>
        public SIMC(string userName, string pwd, string dbName, string dbType, int userNumber, string connectionString)
            : this()
        {
            this.uInfo = new UserInfo(userName, pwd, dbName, dbType, userNumber);
            // The Database is built from the connection string here, while UserInfo only receives
            // the user details.
            this.theConnection = LWConnection.GetConnection(connectionString, true);
            SetSYSMGRSettings(theConnection, this.uInfo);
            this.theCommonFunctions = new CommonFunctions(theConnection);
            this.sampleGroup = new SampleGroup(this.uInfo, theConnection);
            curretChecksumVersionNumber = CommonFunctions.GetCurrentChecksumVersion();
            IsObjIDColExists = CommonFunctions.IsColumnExistsInTable("CONTAINER_HEADER", "OBJID", uInfo.DatabaseType, theConnection);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// SampleGroup collection
        /// </summary>
        public SampleGroup SampGroup
        {
            // Replacing the group through the setter redirects every later XML, load and save call
            // to the new model.
            get { return this.sampleGroup; }
            set { this.sampleGroup = value; }
        }

        /// <summary>
        /// Database connection
        /// </summary>
        public Database TheConnection
        {
            get { return this.theConnection; }
        }

        /// <summary>
        /// UserInfo
        /// </summary>
        public UserInfo TheUserInfo
        {
            get { return this.uInfo; }
        }

        /// <summary>
        /// Parsed with the invariant culture so the month and day in the literal are read in the
        /// same order on any machine culture.
        /// </summary>
        public static DateTime minDate = DateTime.Parse("12/30/1899 12:00:00 AM", System.Globalization.CultureInfo.InvariantCulture);
        /// <summary>
        /// Set from the USE_62_PLATFORM option by SetSYSMGRSettings during construction.
        /// </summary>
        public static bool use_62_platform = false;
        /// <summary>
        /// Set from the SAVE_SAMP_SPECS option; any nonzero SYSMGRBVAL makes it true.
        /// </summary>
        public static bool SaveSampSpecs = false;
        /// <summary>
        /// Holds the text of the SAMP_SPEC_SOURCE option, read from SYSMGRVAL rather than the
        /// numeric column.
        /// </summary>
        public static string SampSpecSource = String.Empty;
        public static object HasCustomSpecSource = null;
        /// <summary>
        /// Set from the IS_AUDIT_FROM_NULL_TRANSACTION column of the SAMPLE row in LWOBJECTS, and
        /// only by the Database-and-user-name constructor.
        /// </summary>
        public static bool SampleAuditFromNull = false;
        public static bool IsObjIDColExists = false;
        /// <summary>
        /// Filled from CommonFunctions.GetCurrentChecksumVersion in every constructor.
        /// </summary>
        internal static int curretChecksumVersionNumber;

        /// <summary>
        /// Static, so it holds the scheduler captured by the most recently constructed instance.
        /// </summary>
        public static TaskScheduler context = null;
        public static Dictionary<string,string> theSpecList;

        /// <summary>
        /// Changed through the instance method SetUseSIMCForCalculation, but because the field is
        /// static the change reaches every instance.
        /// </summary>
        public static bool UseSIMCForCalculation = false;
        #endregion

        #region SIMCOperations Functions

        /// <summary>
        /// This methods saves all the sample model data into an XML string.
        /// </summary>
        /// <returns>String -> Represents the all model data in XML format</returns>
        public override string SaveAsXML()
        {
            try
            {
                // Collapses doubled single quotes in the produced XML, so a value written as it''s
                // comes back as it's; GetSamplesXml does not apply this step.
                return this.sampleGroup.SaveAsXML().Replace("''", "'");
            }
            catch
            {
                // Rethrows with the original stack trace; no handling is added here.
                throw;
            }
        }

        /// <summary>
        /// This methods loads all the sample model data from an XML string.
        /// </summary>
        /// <returns>bool -> Represents the success or failure state to load the XML</returns>
        public override bool LoadFromXML(string xmlString)
        {
            bool status = false;

            try
            {
                // ValidatingXmlWithSchema either returns true or throws, so an XML string that
                // breaks the schema reaches the caller as an exception, never as a false result.
                if (ValidatingXmlWithSchema(xmlString))
                {
                    this.sampleGroup.LoadFromXML(xmlString);
                    status = true;
                }
            }
            catch
            {
                status = false;
                throw;
            }

            return status;
        }

        /// <summary>
        /// Finds SIMC.xsd in the folder of the executing assembly and reads the whole string
        /// through a validating reader; it returns true when the read completes and otherwise
        /// throws.
        /// </summary>
        private bool ValidatingXmlWithSchema(string xmlString)
        {
            bool status = false;
            XmlReader reader = null;
            string codeBase = string.Empty;
            string assemblyPath = string.Empty;
            string assemblyFolder = string.Empty;
            string SchemaPath = string.Empty;
            StringReader rd = null;

            try
            {
                // CodeBase is a file URI, and Uri.LocalPath turns it into a local file system path
                // whose folder holds the schema.
                codeBase = Assembly.GetExecutingAssembly().CodeBase;
                assemblyPath = new Uri(codeBase).LocalPath;
                assemblyFolder = Path.GetDirectoryName(assemblyPath);
                // Removes a leading "file:\" prefix, compared case-insensitively, if one is still
                // present in the folder path.
                if (assemblyFolder.Substring(0, 6).ToLower() == "file:\\")
                    assemblyFolder = assemblyFolder.Substring(6);
                SchemaPath = assemblyFolder + "\\SIMC.xsd";
                rd = new StringReader(xmlString);
                XmlReaderSettings objXmlReaderSettings = new System.Xml.XmlReaderSettings();
                objXmlReaderSettings.ValidationType = System.Xml.ValidationType.Schema;
                // Registers the schema for elements with no namespace, so the XML root must carry
                // no namespace to be validated.
                objXmlReaderSettings.Schemas.Add("", SchemaPath);
                reader = System.Xml.XmlReader.Create(rd, objXmlReaderSettings);

                while (reader.Read()) ;

                // Closed on success here; the catch block closes the reader on failure before
                // rethrowing.
                reader.Close();
                status = true;
            }
            catch
            {
                if (reader != null)
                {
                    reader.Close();
                }
                throw;
            }
            finally
            {
                rd.Close();
                rd.Dispose();
            }

            return status;
        }

        /// <summary>
        /// This methods loads all the sample model data from database.
        /// </summary>
        public void LoadFromDatabase(string[] strSampleNumbers)
        {
            try
            {
                // The same list is used both to prefetch repository data and to build the model,
                // so both steps see the same sample numbers.
                List<string> samplesList = strSampleNumbers.ToList();
                // The repository must hold the sample rows before SampleGroup.LoadFromDatabase
                // reads them; swapping these two calls would leave the model without cached data.
                LoadSampleData(samplesList);
                this.sampleGroup.LoadFromDatabase(samplesList);
            }
            catch
            {
                throw;
            }
        }

		public void LoadFromDatabase(string[] strSampleNumbers, List<KeyValuePair<string, string>> sampleAnalysisList)
		{
			try
			{
				List<string> samplesList = strSampleNumbers.ToList();
				LoadSampleData(samplesList);
				// The sample and analysis pairs are passed to the model unchanged; only the sample
				// numbers are used for the prefetch.
				this.sampleGroup.LoadFromDatabase(samplesList, sampleAnalysisList);
			}
			catch
			{
				throw;
			}
		}

		public void LoadAnalysisResults(string[] strSampleNumbers)
		{
			try
			{
				List<string> samplesList = strSampleNumbers.ToList();
				LoadSampleData(samplesList);
				// Same prefetch-then-load order as LoadFromDatabase, but the model loads analysis
				// results for the listed samples.
				this.sampleGroup.LoadAnalysisResults(samplesList);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Refills the repository cache for the given samples: it resets the cache, reloads
		/// settings, then loads sample data in batches of ten; for example 23 numbers give three
		/// loads of 10, 10 and 3.
		/// </summary>
		public void LoadSampleData(List<string> samplNumbersList)
        {
            try
            {
                List<string> sampleNumbers = new List<string>();
                // The batch size limits how many sample numbers each LoadSampleRepositoryData call
                // receives.
                int chunkSize = 10;
                // Discards everything cached by earlier calls, including location and group data,
                // so anything that needs them must reload after this.
                SIMCDataRepository.Instance().ResetSIMCDataRepository();
                // Settings are reloaded at once because the reset above also removed them from the
                // cache.
                SIMCDataRepository.Instance().LoadSysMgrSettings(theConnection, uInfo);

                for (int i = 0; i < samplNumbersList.Count; i++)
                {
                    sampleNumbers.Add(samplNumbersList[i]);
                    // A full batch is sent as soon as the tenth number is added, then the list is
                    // cleared for the next batch.
                    if (sampleNumbers.Count == chunkSize)
                    {
                        SIMCDataRepository.Instance().LoadSampleRepositoryData(theConnection, uInfo, sampleNumbers.ToArray());
                        // ToArray handed the repository its own copy, so clearing the list here
                        // leaves the batch already passed unchanged.
                        sampleNumbers.Clear();
                    }
                }

                // Sends the last partial batch; for an empty input neither load runs, but the
                // cache is still reset and settings reloaded.
                if (sampleNumbers.Count > 0)
                {
                    SIMCDataRepository.Instance().LoadSampleRepositoryData(theConnection, uInfo, sampleNumbers.ToArray());
                }
            }
            catch
            {
                throw;
            }
        }

        public override void LoadFromDatabase()
        {
            // The base operation without sample numbers is not supported by this class.
            throw new NotSupportedException();
        }

        /// <summary>
        /// This methods saves all the sample model data into database.
        /// </summary>
        /// <returns>string[] -> Represents the saved sample numbers</returns>
        public override string[] SaveChangesToDatabase()
        {
            try
            {
                // The handler is attached only when something is subscribed, and the delegate as
                // it stands at this moment is what the Samples collection receives.
                if (WriteToAuditLog != null)
                    sampleGroup.Samps.AddAuditTrailWriter(WriteToAuditLog);
                // Returns whatever sample numbers the model reports as saved.
                return this.sampleGroup.SaveChangesToDatabase();
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region SIMC Functions

        /// <summary>
        /// This methods creates a sample automatically based on the location.
        /// </summary>
        /// <param name="locCode">string -> Represents the Location code</param>
        /// <returns>bool -> Represts the status of the method</returns>
        public bool AddNewSample(string locCode, string tempSampleNo)
        {
            bool status = false;

            try
            {
                // Location data is loaded when the cache is missing or has no LOCLIST table, and
                // otherwise only when LOCLIST has no row for this location code, so repeated adds
                // for one location reuse the cached rows.
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("LOCLIST"))
                {
                    if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCLIST"].Select("LOCCODE = '" + locCode + "'").Length == 0)
                    {
                        SIMCDataRepository.Instance().LoadLocCodeRepositoryData(theConnection, uInfo, locCode);
                    }
                }
                else
                {
                    SIMCDataRepository.Instance().LoadLocCodeRepositoryData(theConnection, uInfo, locCode);
                }

                // Returns true only when the model returns a sample; a null result leaves the
                // status false without an exception.
                if (sampleGroup.AddSample(locCode, tempSampleNo) != null) status = true;
            }
            catch
            {
                status = false;
                throw;
            }

            return status;
        }

        /// <summary>
        /// This methods creates a sample automatically based on the location.
        /// </summary>
        /// <param name="locCode">string -> Represents the Location code</param>
        /// <returns>bool -> Represts the status of the method</returns>
        public bool AddNewSample(string locCode, string tempSampleNo, LocCodeLoadOptions theLocCodeLoadOptions)
        {
            bool status = false;

            try
            {
                // Same cache check as the two-argument overload: load the location only when
                // LOCLIST lacks it.
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("LOCLIST"))
                {
                    if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCLIST"].Select("LOCCODE = '" + locCode + "'").Length == 0)
                    {
                        SIMCDataRepository.Instance().LoadLocCodeRepositoryData(theConnection, uInfo, locCode);
                    }
                }
                else
                {
                    SIMCDataRepository.Instance().LoadLocCodeRepositoryData(theConnection, uInfo, locCode);
                }

                // The load options are passed to the model unchanged; the location cache check
                // above does not use them.
                if (sampleGroup.AddSample(locCode, tempSampleNo, theLocCodeLoadOptions) != null) status = true;
            }
            catch
            {
                status = false;
                throw;
            }

            return status;
        }

        /// <summary>
        /// This methods creates a sample automatically based on the location.
        /// </summary>
        /// <param name="locCode">string -> Represents the Location code</param>
        /// <returns>bool -> Represts the status of the method</returns>
        public bool AddNewSample(string locCode, string tempSampleNo, int index)
        {
            bool status = false;

            try
            {
                // Same cache check as the other overloads before the indexed add.
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("LOCLIST"))
                {
                    if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCLIST"].Select("LOCCODE = '" + locCode + "'").Length == 0)
                    {
                        SIMCDataRepository.Instance().LoadLocCodeRepositoryData(theConnection, uInfo, locCode);
                    }
                }
                else
                {
                    SIMCDataRepository.Instance().LoadLocCodeRepositoryData(theConnection, uInfo, locCode);
                }

                // The index is passed through to SampleGroup.AddSample, which decides where the
                // new sample goes.
                if (sampleGroup.AddSample(locCode, tempSampleNo, index) != null) status = true;
            }
            catch
            {
                status = false;
                throw;
            }

            return status;
        }

        /// <summary>
        /// This methods gets by filtering by ownership....
        /// </summary>
        /// <param name="queryString">string -> Represents the location query</param>
        /// <returns>DataTable -> Represts the data table</returns>
        public DataTable GetLocationCodeTableByOwnership(string queryString)
        {
            DataSet dataSet = new DataSet();

            try
            {
                // Two owner filters are built for the user: one for sampling locations and one for
                // facility groups, joined with OR below.
                string ownersQuery = theCommonFunctions.BuildOwnerQuery4User(uInfo.UserNumber, CommonFunctions.QueryType.SamplingLocation);
                string unitFacilityOwnerQuery = theCommonFunctions.BuildOwnerQuery4User(uInfo.UserNumber, CommonFunctions.QueryType.FacilityGroup);

                // When the user has no location owner filter, only the active-state condition is
                // added, whatever the facility filter contains.
                if (!string.IsNullOrEmpty(ownersQuery))
                {
                    // A query that already has a WHERE gets the conditions appended with AND
                    // instead of a second WHERE.
                    if (queryString.Contains("WHERE"))
                    {
                        queryString = queryString + " AND (" + ownersQuery + " OR " + unitFacilityOwnerQuery + ") AND (CURRENT_STATE='ACTIVE') ";
                    }
                    else
                    {
                        queryString = queryString + " WHERE( " + ownersQuery + " OR " + unitFacilityOwnerQuery + ") AND (CURRENT_STATE='ACTIVE') ";
                    }
                }
                else
                {
                    if (queryString.Contains("WHERE"))
                    {
                        queryString += " AND (CURRENT_STATE='ACTIVE') ";
                    }
                    else
                    {
                        queryString += " WHERE (CURRENT_STATE='ACTIVE') ";
                    }
                }

                // GetCommandString adapts the finished text to the database type before it runs.
                if (theConnection != null) dataSet = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(queryString, uInfo.DatabaseType));
            }
            catch
            {
                throw;
            }

            return dataSet.Tables[0];
        }

        /// <summary>
        /// This function checks if UserNumber has privilege of SAMPLOGIN or not
        /// </summary>
        /// <returns></returns>
        public bool IsPrivilegeForSampLogin()
        {
            bool status = false;

            try
            {
                if (this.uInfo != null && this.theCommonFunctions != null)
                {
                    // True only when the user number has the SAMPLOGIN privilege; it stays false
                    // when the user info or the helper is missing.
                    status = this.theCommonFunctions.IsPrivilegeAvailable(this.uInfo.UserNumber, "SAMPLOGIN");
                }
            }
            catch
            {
                throw;
            }

            return status;
        }

        /// <summary>
        /// This methods gets the SIMC schema from the data xml
        /// </summary>
        /// <returns>XElement -> Represents the schema class</returns>
        public XElement GetSIMCSchema()
        {
            XElement element;

            try
            {
                // Loads the same SIMC.xsd file, from the assembly folder, that
                // ValidatingXmlWithSchema uses, as an XElement.
                element = XElement.Load(Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), "SIMC.xsd"));
            }
            catch
            {
                throw;
            }

            return element;
        }

        /// <summary>
        /// This methods creates a group.
        /// </summary>
        /// <param name="groupTypeID">string -> Represents the Group Type ID</param>
        public void CreateNewGroup(string groupTypeID)
        {
            try
            {
                // Creates the group in the model only; nothing is written until one of the save
                // methods runs.
                sampleGroup.CreateNewGroup(groupTypeID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This methods loads the group header information from the database
        /// </summary>
        /// <param name="groupID">string -> Represents the Group ID</param>
        public void LoadGroupHeader(string groupID)
        {
            try
            {
                // The group's repository data must be cached before the model reads the header
                // from it.
                SIMCDataRepository.Instance().LoadGroupRepositoryData(theConnection, uInfo, groupID);
                sampleGroup.LoadGroupHeader(groupID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This methods loads the group header information from the database
        /// </summary>
        /// <param name="groupID">string -> Represents the Group ID</param>
        public void LoadGroupsHeader(string groupID)
        {
            try
            {
                SIMCDataRepository.Instance().LoadGroupRepositoryData(theConnection, uInfo, groupID);
                // Uses the same cached group data, but the model loads the header hierarchy
                // instead of a single header.
                sampleGroup.LoadGroupHeaderHierarchy(groupID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This methods loads the group information from the database
        /// </summary>
        /// <param name="groupID">string -> Represents the Group ID</param>
        public void LoadGroupInformation(string groupID)
        {
            try
            {
                // Caches the group data first, then the model loads the group information from it.
                SIMCDataRepository.Instance().LoadGroupRepositoryData(theConnection, uInfo, groupID);
                sampleGroup.LoadGroupInformation(groupID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This methods loads the group information from the database
        /// </summary>
        /// <param name="groupID">string -> Represents the Group ID</param>
        public void LoadGroupsInformation(string groupID)
        {
            try
            {
                // Caches the group data first, then the model loads the information hierarchy.
                SIMCDataRepository.Instance().LoadGroupRepositoryData(theConnection, uInfo, groupID);
                sampleGroup.LoadGroupInformationHierarchy(groupID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This methods saves the group header information to the database
        /// </summary>
        /// <param name="groupID">string -> Represents the Group ID</param>
        public void SaveGroupHeader(string groupID)
        {
            try
            {
                // Save methods delegate straight to the model and do not touch the repository
                // cache.
                sampleGroup.SaveGroupHeader(groupID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This methods saves the groups header information to the database
        /// </summary>
        /// <param name="groupID">string -> Represents the Group ID</param>
        public void SaveGroupsHeader(string groupID)
        {
            try
            {
                sampleGroup.SaveGroupsHeader(groupID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This methods saves the group information to the database
        /// </summary>
        /// <param name="groupID">string -> Represents the Group ID</param>
        public void SaveGroupInformation(string groupID)
        {
            try
            {
                sampleGroup.SaveGroupInformation(groupID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This methods saves the groups information to the database
        /// </summary>
        /// <param name="groupID">string -> Represents the Group ID</param>
        public void SaveGroupsInformation(string groupID)
        {
            try
            {
                sampleGroup.SaveGroupsInformation(groupID);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// This functions gets the list of filtered log batch groups from the given filter sting.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<Group> GetLogBatchGroups(string filter)
        {
            List<Group> groups = new List<Group>();
            try
            {
                using (var command = theConnection.DbProviderFactory.CreateCommand())
                {
                    string commandString = string.Empty;
                    // SQL Server limits rows with TOP, while the other branch orders in a subquery
                    // and limits with rownum outside it so the limit applies after sorting.
                    if (TheUserInfo.DatabaseType.ToUpperInvariant().Equals("SQLSERVER"))
                    {
                        // The UNION then GROUP BY merges an ID found in both tables into one row,
                        // with the later of the two dates; MAX(tp) and MAX(tt) take the group
                        // header's type and title because the sample rows supply empty strings,
                        // which sort below any non-empty text.
                        commandString = @"
	                            SELECT TOP 50 lb LOGBATCH, MAX(sd) sdate, MAX(tp) GRPTYPE, MAX(tt) TITLE FROM
	                            (
		                            SELECT S.LOGBATCH lb, SUBDATE sd, 0 f, '' tp, '' tt FROM SAMPLE S WHERE ISNULL(LOGBATCH, '') <> '' AND LOGBATCH like ?
		                            UNION
		                            SELECT GR.GRPID lb, CREATEDATE sd, 1 f, GRPTYPE tp, TITLE tt FROM GROUPHEADER GR WHERE GRPID like ?
	                            ) filtered
	                            GROUP BY lb
	                            ORDER BY sdate desc, lb";
                    }
                    else
                    {
                        // Same merge as the SQL Server query; rownum is applied in the outer query
                        // because applying it inside would cut rows before they are ordered.
                        commandString = @"
                                SELECT ordered.lb as LOGBATCH, ordered.gtype as GRPTYPE, ordered.gtitle as TITLE FROM
                                (
                                    SELECT lb, MAX(sd) sdate, MAX(tp) gtype, MAX(tt) gtitle FROM
                                    (
                                        SELECT S.LOGBATCH lb, SUBDATE sd, 0 f, '' tp, '' tt FROM SAMPLE S WHERE LOGBATCH like ?
                                        UNION
                                        SELECT GR.GRPID lb, CREATEDATE sd, 1 f, GRPTYPE tp, TITLE tt FROM GROUPHEADER GR WHERE GRPID like ?
                                    ) filtered
                                    GROUP BY lb
                                    ORDER BY sdate desc, lb
                                ) ordered
                                where rownum <= 50";
                    }

                    command.CommandText = commandString;
                    // The two ? markers are filled in order, log batch filter first, then group ID
                    // filter; wrapping the text in % makes it a substring match, so "12" matches
                    // "LB120", and a null filter becomes "%%".
                    command.AddDbParameter("@logbatchfilter", "%" + filter + "%");
                    command.AddDbParameter("@grpidfilter", "%" + filter + "%");
                    using (var reader = this.theConnection.ExecuteReader(command))
                    {
                        while (reader.Read())
                        {
                            // Each row becomes a Group bound to this user and connection, carrying
                            // only ID, type and title.
                            groups.Add(new Group(uInfo, theConnection) { GroupID = reader["LOGBATCH"].ToString(), GroupType = reader["GRPTYPE"].ToString(), GroupTitle = reader["TITLE"].ToString() });
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                // The exception is written to the error log file and not rethrown, so callers
                // cannot tell a failed query from no matches.
                LWErrorHandler.LogErrorToFile(exception, Error.SECURITY_LEVEL.Desktop.ToString(), Error.LOG_TYPE.SQL.ToString());
            }

            return groups;
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Reads the SAVE_SAMP_SPECS flag directly from SYSMGR; a nonzero value sets SaveSampSpecs,
        /// and a missing row leaves it unchanged.
        /// </summary>
        private void GetSaveSampSpecsValueFromSysMgr()
        {
            string strSQL = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT='SAVE_SAMP_SPECS'";
            try
            {
                object valueObj = this.theConnection.ExecuteScalar(CommandType.Text, strSQL);
                if (valueObj != null)
                {
                    SaveSampSpecs = Convert.ToInt32(valueObj) == 0 ? false : true;
                }
            }
            catch (Exception exp)
            {
                // Records the SQL text under LASTSQL in the exception data unless a non-null value
                // is already there, then rethrows.
                if (!exp.Data.Contains("LASTSQL"))
                    exp.Data.Add("LASTSQL", strSQL);
                else
                {
                    if (exp.Data["LASTSQL"] == null)
                        exp.Data["LASTSQL"] = strSQL;
                }
                throw exp;
            }
        }

        /// <summary>
        /// Reads USE_62_PLATFORM directly from SYSMGR; a missing row leaves use_62_platform
        /// unchanged.
        /// </summary>
        private void SetUse62PlatformSetting()
        {
            string strSQL = string.Empty;
            try
            {
                strSQL = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT='USE_62_PLATFORM'";
                object objSysmgrVal = this.theConnection.ExecuteScalar(CommandType.Text, strSQL);
                if (objSysmgrVal != null)
                {
                    use_62_platform = CommonFunctions.ConvertIntToBool(Convert.ToInt32(objSysmgrVal));
                }
            }
            catch (Exception exp)
            {
                // SetLastSQLCauseException attaches the SQL text to the exception, and nothing is
                // rethrown here, so on failure the flag keeps its previous value.
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, strSQL);
            }
        }

        /// <summary>
        /// Reads whether SAMPLE objects are audited from a null transaction, from the LWOBJECTS row
        /// whose OBJECT_NAME is SAMPLE.
        /// </summary>
        private void GetSampleAuditFromNull()
        {
            string strSQL = string.Empty;
            try
            {
                strSQL = "SELECT IS_AUDIT_FROM_NULL_TRANSACTION FROM LWOBJECTS WHERE OBJECT_NAME = 'SAMPLE'";
                object objSysmgrVal = this.theConnection.ExecuteScalar(CommandType.Text, strSQL);
                if (objSysmgrVal != null)
                {
                    SampleAuditFromNull = CommonFunctions.ConvertIntToBool(Convert.ToInt32(objSysmgrVal));
                }
            }
            catch (Exception exp)
            {
                // The failure is recorded with its SQL but not rethrown, so SampleAuditFromNull
                // keeps its previous value.
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, strSQL);
            }
        }

        /// <summary>
        /// Reads SAMP_SPEC_SOURCE from the text column SYSMGRVAL; a missing row leaves
        /// SampSpecSource unchanged.
        /// </summary>
        private void SetSampSpecSourceSetting()
        {
            string strSQL = string.Empty;
            try
            {
                strSQL = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='SAMP_SPEC_SOURCE'";
                object objSampSpecSrcVal = this.theConnection.ExecuteScalar(CommandType.Text, strSQL);
                if (objSampSpecSrcVal != null)
                {
                    SampSpecSource = Convert.ToString(objSampSpecSrcVal);
                }
            }
            catch (Exception exp)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, strSQL);
            }
        }

        /// <summary>
        /// Loads SYSMGR into the repository, then walks its rows and copies the three recognised
        /// options into static flags; unknown options are skipped.
        /// </summary>
        private void SetSYSMGRSettings(Database theConnection, UserInfo uInfo)
        {
            try
            {
                SIMCDataRepository.Instance().LoadSysMgrSettings(theConnection, uInfo);
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Count > 0)
                {
                    foreach (DataRow row in SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Rows)
                    {
                        // Option names are upper-cased with the invariant culture, so a stored
                        // name such as use_62_platform still matches.
                        string optionName = row["SYSMGROPT"].ToString().ToUpperInvariant();
                        switch (optionName)
                        {
                            case "USE_62_PLATFORM":
                                // The value goes through a string before Convert.ToInt32, so an
                                // empty or non-numeric SYSMGRBVAL throws FormatException, which
                                // the rethrow below sends out of the constructor.
                                use_62_platform = CommonFunctions.ConvertIntToBool(Convert.ToInt32(row["SYSMGRBVAL"].ToString()));
                                break;

                            case "SAVE_SAMP_SPECS":
                                SaveSampSpecs = CommonFunctions.ConvertIntToBool(Convert.ToInt32(row["SYSMGRBVAL"].ToString()));
                                break;

                            case "SAMP_SPEC_SOURCE":
                                // Convert.ToString returns an empty string for DBNull, so a null
                                // SYSMGRVAL clears the source.
                                SampSpecSource = Convert.ToString(row["SYSMGRVAL"]);
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes the static flag, so the choice applies to every instance, not only this one.
        /// </summary>
        public void SetUseSIMCForCalculation(bool useSIMCForCalculation)
        {
            UseSIMCForCalculation = useSIMCForCalculation;
        }

		/// <summary>
		/// These load switches are static with defaults set here; changing one affects every SIMC
		/// instance and all code that reads it.
		/// </summary>
		public static bool LoadAndUpdateLabObjMailList = true;
	  public static bool LoadAnalysisCalculation = true;
	  public static bool LoadDocumentObjects = true;
	  public static bool LoadSpecialInfo = true;
	  public static bool LoadComment = true;
	  public static bool LoadMailList = true;
	  public static bool LoadCollectionGroup = true;
	  public static bool LoadResultSpec = true;
  	/// <summary>
  	/// Defaults to false, unlike the load switches above.
  	/// </summary>
  	public static bool UseContainers = false;
	public static bool SkipContainerOnlySetting = false;

		#endregion

		#region Sample collection group

		/// <summary>
		/// Creates a collection group and adds the given samples in a single transaction on a new
		/// connection, returning the group as the database created it.
		/// </summary>
		public CollectionGroup CreateSampleCollectionGroup(CollectionGroup collectionGroup, List<CollectionGroupSample> samples, string logBatch)
        {
            CollectionGroup dbCollectionGroup = null;
            using (var c = TheConnection.CreateConnection())
            {
                c.Open();
                using (var transaction = c.BeginTransaction())
                {
                    try
                    {
                        var collectionGroupDataAccess = new CollectionGroupDataAccess(TheConnection, uInfo, transaction);
                        // Attaching the audit handler before the create call lets the data-access
                        // object report the new group to the audit log.
                        collectionGroupDataAccess.WriteToAuditLog += WriteToAuditLog;
                        dbCollectionGroup = collectionGroupDataAccess.CreateCollectionGroup(collectionGroup);
                        collectionGroupDataAccess.WriteToAuditLog += WriteToAuditLog;
                        // Each caller-supplied sample is changed in place to carry the current
                        // user number and the group's database CreatedOn, so sample and group
                        // timestamps match.
                        samples.ForEach(s => { s.CreatedBy = uInfo.UserNumber; s.CreatedOn = dbCollectionGroup.CreatedOn; });

                        var collectionGroupSampleDataAccess = new CollectionGroupSampleDataAccess(TheConnection, uInfo, transaction);
                        collectionGroupSampleDataAccess.WriteToAuditLog += WriteToAuditLog;
                        // The samples are linked to the group returned by the database, with the
                        // log batch passed unchanged.
                        collectionGroupSampleDataAccess.AddSamplesToCollectionGroup(dbCollectionGroup, samples, logBatch);
                        // Committed before returning; the finally block then closes the
                        // connection.
                        transaction.Commit();
                        return dbCollectionGroup;
                    }
                    catch (Exception exception)
                    {
                        if (transaction != null)
                        {
                            // Undoes both the group insert and any sample links, so a failure
                            // leaves neither behind.
                            transaction.Rollback();
                        }

                        // The error is logged to file and rethrown, so the caller still sees the
                        // failure.
                        LWErrorHandler.LogErrorToFile(exception, Error.SECURITY_LEVEL.Desktop.ToString(), Error.LOG_TYPE.SQL.ToString());
                        throw;
                    }
                    finally
                    {
                        c.Close();
                    }
                }
            }
        }

        public List<string> GetCollectionGroupNames(string defaultName = null)
        {
            // Read-only lookups like this one create a data-access object without a transaction or
            // audit handler.
            var collectionGroupDataAccess = new CollectionGroupDataAccess(TheConnection, uInfo);
            return collectionGroupDataAccess.GetCollectionGroupNames(defaultName);
        }

        public CollectionGroup GetCollectionGroupById(long id)
        {
            var collectionGroupDataAccess = new CollectionGroupDataAccess(TheConnection, uInfo);
            return collectionGroupDataAccess.GetCollectionGroupById(id);
        }

        public List<CollectionGroup> GetCollectionGroups(int startRowNumber, int count, string filter = null, string orderBy = null)
        {
            var collectionGroupDataAccess = new CollectionGroupDataAccess(TheConnection, uInfo);
            return collectionGroupDataAccess.GetCollectionGroups(startRowNumber, count, filter, orderBy);
        }

        public int GetCollectionGroupsCount(string filter = null)
        {
            var collectionGroupDataAccess = new CollectionGroupDataAccess(TheConnection, uInfo);
            return collectionGroupDataAccess.GetCollectionGroupsCount(filter);
        }

        /// <summary>
        /// Stores the report data, links it to the collection group, and marks every sample in the
        /// group with the report ID, all in one transaction.
        /// </summary>
        public void SetCollectionGroupReport(long collectionGroupId, string reportId, byte[] reportData)
        {
            using (var c = TheConnection.CreateConnection())
            {
                c.Open();
                using (var transaction = c.BeginTransaction())
                {
                    try
                    {
                        // The report row is inserted first so the group and samples reference a
                        // report that exists in the same transaction.
                        SetCustodyReport(reportId, reportData, transaction);
                        var collectionGroupDataAccess = new CollectionGroupDataAccess(TheConnection, uInfo, transaction);
                        collectionGroupDataAccess.WriteToAuditLog += WriteToAuditLog;
                        collectionGroupDataAccess.SetCollectionGroupReport(collectionGroupId, reportId);
                        var collectionGroupSampleDataAccess = new CollectionGroupSampleDataAccess(TheConnection, uInfo, transaction);
                        // Group members are read through the transaction-bound object so the read
                        // sees the same transaction as the writes.
                        var collectionGroupSamples = collectionGroupSampleDataAccess.GetCollectionGroupSamples(collectionGroupId);
                        var samplesNo = collectionGroupSamples.Select(s => s.SampNo).ToList();
                        collectionGroupSampleDataAccess.SetSamplesReport(samplesNo, reportId);
                        transaction.Commit();
                    }
                    catch (Exception)
                    {
                        // Any failure rolls back the report insert and both link updates together
                        // before rethrowing.
                        if (transaction != null) transaction.Rollback();
                        throw;
                    }
                }
            }
        }

        public CollectionGroup GetCollectionGroupByName(string collectionGroupName)
        {
            CollectionGroupDataAccess collectionGroupDataAccess = new CollectionGroupDataAccess(TheConnection, uInfo);
            return collectionGroupDataAccess.GetCollectionGroupDetailsByName(collectionGroupName);
        }

        /// <summary>
        /// Returns an empty string when no group has this name; otherwise the samples are ordered
        /// by SampOrder, so orders 2, 1, 3 give XML that lists the order-1 sample first.
        /// </summary>
        public string GetCollectionGroupXml(string collectionGroupName, bool allData = true)
        {
            var collectionGroup = GetCollectionGroupByName(collectionGroupName);
            if (collectionGroup == null) return string.Empty;
            // With allData true this also refills the repository, which GetSamplesXml then resets
            // and reloads.
            var collectionGroupSamples = GetCollectionGroupSamples(collectionGroup.Id, allData);
            var sampNos = collectionGroupSamples.OrderBy(gs => gs.SampOrder).Select(gs => gs.SampNo).ToArray();
            return GetSamplesXml(sampNos);
        }

        /// <summary>
        /// Builds XML for the listed samples in a new model, leaving this instance's SampleGroup
        /// untouched, after resetting and refilling the repository for those samples.
        /// </summary>
        public string GetSamplesXml(string[] sampleNos)
        {
            Samples samples = new Samples(uInfo, theConnection);
            SIMCDataRepository.Instance().ResetSIMCDataRepository();
            SIMCDataRepository.Instance().LoadSysMgrSettings(theConnection, uInfo);
            // All numbers go to the repository in one call here, not in batches of ten as in
            // LoadSampleData.
            SIMCDataRepository.Instance().LoadSampleRepositoryData(theConnection, uInfo, sampleNos);
            foreach (string sampNo in sampleNos)
            {
                samples.Add(sampNo);
            }

            // This local variable hides the field of the same name, so only the temporary group is
            // saved as XML.
            SampleGroup sampleGroup = new SampleGroup(uInfo, theConnection);
            sampleGroup.Samps = samples;
            // Unlike SaveAsXML, the doubled single quotes in this output are left as they are.
            return sampleGroup.SaveAsXML();
        }

        /// <summary>
        /// Reads the group's membership rows and wraps each in a CollectionGroupSample; with
        /// allData true the repository is prefetched and full Sample objects are built, otherwise
        /// only the SAMPLE row is read.
        /// </summary>
        public List<CollectionGroupSample> GetCollectionGroupSamples(long collectionGroupId, bool allData)
        {
            CollectionGroupSampleDataAccess collectionGroupSampleDataAccess = new CollectionGroupSampleDataAccess(TheConnection, TheUserInfo);
            var groupSamples = collectionGroupSampleDataAccess.GetCollectionGroupSamples(collectionGroupId);
            var sampleNos = groupSamples.Select(s => s.SampNo).ToList();
             
            // The prefetch runs only for full loads, because only the full Sample constructor path
            // is given cached repository data.
            if (allData) LoadSampleData(sampleNos);

            List<CollectionGroupSample> samples = new List<CollectionGroupSample>();
            foreach (var sample in groupSamples)
            {
                var sam = GetSampleByNo(sample.SampNo, allData);
                // Membership details are copied from the stored row, and the numeric status is
                // turned into display text through WfaState, one lookup per sample.
                CollectionGroupSample csample = new CollectionGroupSample(sam)
                {
                    SampOrder = sample.SampOrder,
                    CollectionGroupId = sample.CollectionGroupId,
                    CreatedOn = sample.CreatedOn,
                    CreatedBy = sample.CreatedBy,
                    UpdatedBy = sample.UpdatedBy,
                    UpdatedOn = sample.UpdatedOn,
                    Report = sample.Report,
                    Status = sample.Status,
                    StatusText = WfaState.CollectionStatusStringValue(sample.Status, uInfo, theConnection)
                };

                samples.Add(csample);
            }
            return samples;
        }

        /// <summary>
        /// Returns a fully built Sample when fillAllFields is true; otherwise it builds one from
        /// the single SAMPLE row for the number.
        /// </summary>
        private Sample GetSampleByNo(string sampNo, bool fillAllFields)
        {
            if (fillAllFields)
            {
                return new Sample(sampNo, TheUserInfo, TheConnection);
            }
            else
            {
                string dbSampleQuery = "SELECT * FROM SAMPLE WHERE SAMPNO = ?";
                DbCommand dbSampleCommand = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(dbSampleQuery, uInfo.DatabaseType));
                // Allows the query up to 600 seconds before it times out.
                dbSampleCommand.CommandTimeout = 600;
                dbSampleCommand.CommandType = CommandType.Text;
                // A null sample number is bound as an empty string.
                dbSampleCommand.AddDbParameter("@sampno", sampNo ?? string.Empty);
                var sampleDataSet = theConnection.ExecuteDataSet(dbSampleCommand);
                DataTable sampleTable = (sampleDataSet.Tables != null && sampleDataSet.Tables.Count > 0) ? sampleDataSet.Tables[0] : null;
                // When no row comes back, it falls back to building the Sample from its number
                // alone.
                if (sampleTable == null || sampleTable.Rows.Count == 0) return new Sample(sampNo, TheUserInfo, TheConnection);
                return new Sample(TheUserInfo, TheConnection, sampleTable.Rows[0]);
            }
        }


        public DataTable GetCollectionGroupSamplesDataTable(long collectionGroupId)
        {
            CollectionGroupSampleDataAccess collectionGroupSampleDataAccess = new CollectionGroupSampleDataAccess(TheConnection, TheUserInfo);
            var groupSamples = collectionGroupSampleDataAccess.GetCollectionGroupSamples(collectionGroupId);
            var sampleNos = groupSamples.Select(s => s.SampNo).ToList();
            // An empty group gets '' in the IN list so the SQL stays valid and returns no sample
            // rows.
            string sampNos = sampleNos.Count > 0 ? string.Join(",", sampleNos.Select(s => "?")) : "''";
            // The LEFT JOIN keeps samples whose state has no StateMaster row; their StatusText is
            // null.
            string dbSampleQuery = @"SELECT s.*, sm.StateDescr as StatusText
                        FROM SAMPLE s LEFT JOIN StateMaster sm on s.CURRENT_STATE = sm.StateName and sm.ObjectType = 'SAMPLE'
                        WHERE s.SAMPNO IN (" + sampNos + ") ";
            DbCommand dbSampleCommand = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(dbSampleQuery, uInfo.DatabaseType));
            dbSampleCommand.CommandTimeout = 600;
            dbSampleCommand.CommandType = CommandType.Text;
            for (int i = 0; i < sampleNos.Count; i++)
            {
                // Values are upper-cased before binding, and a null number is bound as an empty
                // string.
                dbSampleCommand.AddDbParameter("@sampno" + i, (sampleNos[i] ?? string.Empty).ToUpper());
            }
            var sampleDataSet = theConnection.ExecuteDataSet(dbSampleCommand);
            // A null result or one with no tables gives an empty DataTable instead of an
            // exception.
            if (sampleDataSet == null || sampleDataSet.Tables.Count == 0) return new DataTable();
            return sampleDataSet.Tables[0];
        }

        public List<CollectionGroupOwner> GetCollectionGroupOwners()
        {
            CollectionGroupOwnerDataAccess collectionGroupOwnerDataAccess = new CollectionGroupOwnerDataAccess(TheConnection);
            return collectionGroupOwnerDataAccess.GetCollectionGroupOwners();
        }

        public bool IsCollectionGroupExists(string collectionGroupName)
        {
            CollectionGroupDataAccess collectionGroupDataAccess = new CollectionGroupDataAccess(TheConnection, uInfo);
            // Checks by name only, through a data-access object without a transaction.
            return collectionGroupDataAccess.IsCollectionGroupExists(collectionGroupName);
        }

        public List<string> CheckSampleNumbersAlreadyInCollectionGroup(List<string> sampNumbers)
        {
            CollectionGroupSampleDataAccess collectionGroupSampleDataAccess = new CollectionGroupSampleDataAccess(theConnection, TheUserInfo);
            // Returns whatever numbers the data-access layer reports as already belonging to a
            // collection group.
            return collectionGroupSampleDataAccess.CheckSampleNumbersAlreadyInCollectionGroup(sampNumbers);
        }

        /// <summary>
        /// Removes a collection group and its sample links in one transaction, with the sample
        /// links deleted before the group itself.
        /// </summary>
        public void DeleteCollectionGroup(CollectionGroup collectionGroup)
        {
            using (var connection = TheConnection.CreateConnection())
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        CollectionGroupSampleDataAccess collectionGroupSampleDataAccess = new CollectionGroupSampleDataAccess(TheConnection, TheUserInfo, transaction);
                        collectionGroupSampleDataAccess.WriteToAuditLog += WriteToAuditLog;
                        // Sample links go first, then the group; both steps commit or roll back
                        // together.
                        collectionGroupSampleDataAccess.DeleteCollectionGroupSamplesFromCollectionGroup(collectionGroup);
                        CollectionGroupDataAccess collectionGroupDataAccess = new CollectionGroupDataAccess(TheConnection, uInfo, transaction);
                        collectionGroupDataAccess.WriteToAuditLog += WriteToAuditLog;
                        collectionGroupDataAccess.DeleteCollectionGroup(collectionGroup);
                        transaction.Commit();
                    }
                    catch (Exception exception)
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }

                        // Logged to file and rethrown after the rollback, so the caller still gets
                        // the exception.
                        LWErrorHandler.LogErrorToFile(exception, Error.SECURITY_LEVEL.Desktop.ToString(), Error.LOG_TYPE.SQL.ToString());
                        throw;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Updates each membership row inside one transaction; the first failing update rolls back
        /// all of them, and no audit handler is attached here.
        /// </summary>
        public void UpdateCollectionGroupSamples(List<CollectionGroupSample> collectionGroupSamples)
        {
            using (var connection = TheConnection.CreateConnection())
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        var groupSampleDataAccess = new CollectionGroupSampleDataAccess(TheConnection, TheUserInfo, transaction);
                        collectionGroupSamples.ForEach(sample => groupSampleDataAccess.UpdateCollectionGroupSample(sample));
                        transaction.Commit();
                    }
                    catch (Exception)
                    {
                        if (transaction != null) transaction.Rollback();
                        throw;
                    }
                }
                connection.Close();
            }
        }

        /// <summary>
        /// Returns the user number of the USERHEAD row whose initials match the upper-cased login
        /// and whose ENCRYPT_PWD matches the hash from EncryptPW.GetMd5Hash; 0 when no row matches.
        /// </summary>
        public int IsAuthenticated(string login, string password)
        {
            using (var command = theConnection.DbProviderFactory.CreateCommand())
            {
                command.CommandText = "SELECT UNUMBER FROM USERHEAD where INITIALS = ? AND ENCRYPT_PWD = ?";
                // The login is upper-cased so the initials comparison works for any letter case
                // typed.
                command.AddDbParameter("@initials", login.ToUpper());
                command.AddDbParameter("@password", EncryptPW.GetMd5Hash(password));
                var result = theConnection.ExecuteScalar(command);
                if (result == null) return 0;
                // The scalar goes through ToString before conversion to an int.
                return Convert.ToInt32(result.ToString());
            }
        }

        /// <summary>
        /// Loads the group's full samples first, outside the transaction, then updates each
        /// sample's collection due date inside one transaction.
        /// </summary>
        public void UpdateSampleCollectionDueDate(int collectionGroupId, DateTime dueDate)
        {
            var groupSamples = GetCollectionGroupSamples(collectionGroupId, true);
            var samples = groupSamples.Select(c => c.Sample).ToList();
            using (var connection = TheConnection.CreateConnection())
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // Each sample writes through the shared transaction, so one failure undoes
                        // the due-date change on every sample.
                        samples.ForEach(s => s.UpdateCollectionDueDate(theConnection, transaction, dueDate));
                        transaction.Commit();
                    }
                    catch (Exception)
                    {
                        if (transaction != null) transaction.Rollback();
                        throw;
                    }
                }
                connection.Close();
            }
        }

        /// <summary>
        /// An empty list returns at once without opening a connection; otherwise every sample is
        /// signed inside one transaction.
        /// </summary>
        public void SetSamplesElectronicSignature(List<string> samplesNo, int signUserId, string signReason)
        {
            if (samplesNo.Count == 0) return;
            using (var connection = TheConnection.CreateConnection())
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        samplesNo.ForEach(s => UpdateSampleSignature(theConnection, transaction, s, signUserId, signReason));
                        transaction.Commit();
                    }
                    catch (Exception)
                    {
                        if (transaction != null) transaction.Rollback();
                        throw;
                    }
                }
                connection.Close();
            }
        }

        /// <summary>
        /// Sets the signer, the signing reason and a server-side UTC timestamp on one sample; the ?
        /// markers are filled in order: user, reason, sample number.
        /// </summary>
        private void UpdateSampleSignature(Database connection, DbTransaction transaction, string sampleNo, int signUserId, string signReason)
        {
            // The date comes from a database-side expression built for the database type, so
            // SIGNDATE uses the server clock, not the client clock.
            string strSQL = "UPDATE Sample SET SIGNUSER = ?, SIGNDATE = " + CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType) + ", SIGNREASON = ? where SAMPNO = ?";

            try
            {
                using (DbCommand command = theConnection.DbProviderFactory.CreateCommand())
                {
                    command.CommandText = strSQL;
                    command.AddDbParameter("@signuser", signUserId);
                    command.AddDbParameter("@signreason", signReason);
                    command.AddDbParameter("@sampno", sampleNo);
                    connection.ExecuteNonQuery(command, transaction);
                }
            }
            catch (Exception exp)
            {
                // Attaches the SQL text to the exception before rethrowing, so the calling
                // transaction rolls back.
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, strSQL);
                throw exp;
            }
        }

        /// <summary>
        /// Returns the report data stored under this ID and the custody report type, or null when
        /// no row matches.
        /// </summary>
        public byte[] GetCustodyReport(string reportId)
        {
            using (var command = theConnection.DbProviderFactory.CreateCommand())
            {
                command.CommandText = "SELECT OBJDATA FROM LABOBJOBJECTS where OBJID = ? AND OBJTYPE = ? AND OBJNUMB = 1";
                command.AddDbParameter("@id", reportId);
                command.AddDbParameter("@type", ReportObjectType);
                using (var reader = theConnection.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        int colIndex = reader.GetOrdinal("OBJDATA");
                        // GetBytes with a null buffer returns the field length, so a 2048-byte
                        // report gives a 2048-byte array that the second call fills.
                        int arraySize = (int)reader.GetBytes(colIndex, 0, null, 0, 0);
                        byte[] array = new byte[arraySize];
                        reader.GetBytes(colIndex, 0, array, 0, arraySize);
                        // Returns from inside the loop, so only the first matching row is read.
                        return array;
                    }
                    reader.Close();
                }
            }

            return null;
        }

        /// <summary>
        /// Inserts a report row with OBJNUMB 1, the value GetCustodyReport filters on, inside the
        /// caller's transaction.
        /// </summary>
        private void SetCustodyReport(string reportId, byte[] reportData, DbTransaction transaction)
        {
            StringBuilder commandString = new StringBuilder();
            // Three ? markers remain in the statement: report ID, modifying user and the report
            // data, in that order.
            commandString.Append("INSERT INTO LABOBJOBJECTS (OBJID, OBJTYPE, OBJNUMB, OBJDESCR, OBJSPEC, MODDATE, MODUSER, hsec, OBJDATA) VALUES ( ");
            commandString.Append("?,");
            commandString.Append("'CUSTODY_TRACKING_REPORT',");
            commandString.Append("1,");
            commandString.Append("'',");
            commandString.Append("'',");
            // The modification date comes from a server-side UTC expression for the database type
            // rather than a bound value.
            commandString.Append(CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType) + ",");
            commandString.Append("?,");
            // The user's HSec number is written into the statement text rather than bound as a
            // parameter.
            commandString.Append(uInfo.HSec.ToString() + ",");
            commandString.Append("?");
            commandString.Append(")");

            if (commandString.Length > 0)
            {
                DbCommand insertCmd = this.theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(commandString.ToString(), uInfo.DatabaseType));
                // These unnamed parameters bind by position, so they must be added in the same
                // order as the ? markers.
                OleDbParameter p0 = new OleDbParameter();
                p0.Value = reportId ?? string.Empty;
                insertCmd.Parameters.Add(p0);
                OleDbParameter pUser = new OleDbParameter();
                // The user name is stored upper-cased in MODUSER.
                pUser.Value = uInfo.UserName.ToUpperInvariant();
                insertCmd.Parameters.Add(pUser);
                OleDbParameter p1 = new OleDbParameter();
                p1.Value = reportData;
                insertCmd.Parameters.Add(p1);
                // Debug.WriteLine is compiled only into debug builds, so release builds do not log
                // the statement.
                Debug.WriteLine(string.Format("{0} : {1}", GetType().Name, commandString.ToString()));
                // Runs inside the given transaction, so the report row is undone if the later link
                // updates fail.
                theConnection.ExecuteNonQueryWithOptionalTransaction(insertCmd, transaction);
            }
        }

        /// <summary>
        /// Stores the report data and marks the listed samples with its ID in one transaction; an
        /// empty list returns before anything is written.
        /// </summary>
        public void SetSamplesReport(List<string> samplesNo, string reportId, byte[] reportData)
        {
            if (samplesNo.Count == 0) return;
            using (var c = TheConnection.CreateConnection())
            {
                c.Open();
                using (var transaction = c.BeginTransaction())
                {
                    try
                    {
                        SetCustodyReport(reportId, reportData, transaction);
                        CollectionGroupSampleDataAccess collectionGroupSampleDataAccess = new CollectionGroupSampleDataAccess(TheConnection, uInfo, transaction);
                        collectionGroupSampleDataAccess.WriteToAuditLog += WriteToAuditLog;
                        // The audit handler is attached so the sample report updates can be
                        // written to the audit log.
                        collectionGroupSampleDataAccess.SetSamplesReport(samplesNo, reportId);
                        transaction.Commit();
                    }
                    catch (Exception)
                    {
                        if (transaction != null) transaction.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the group reviewed without a transaction; the audit handler is attached so the
        /// change can be logged.
        /// </summary>
        public void SetCollectionGroupReviewed(CollectionGroup collectionGroup)
        {
            CollectionGroupDataAccess collectionGroupDataAccess = new CollectionGroupDataAccess(TheConnection, TheUserInfo);
            collectionGroupDataAccess.WriteToAuditLog += WriteToAuditLog;
            collectionGroupDataAccess.SetCollectionGroupReviewed(collectionGroup);
        }

        /// <summary>
        /// Returns the most recent reason recorded in AUDITTRAIL for a change of this sample's
        /// Collection status, or an empty string when there is none or the query fails.
        /// </summary>
        public string GetSampleNotCollectedReasonAuditInformation(string sampNo)
        {
            string status = string.Empty;

            try
            {
                using (var command = theConnection.DbProviderFactory.CreateCommand())
                {
                    // Sorted newest first, so the first row read holds the latest reason.
                    command.CommandText = @"SELECT REASON  
                                            FROM AUDITTRAIL WHERE OBJECTTYPE = 'SAMPLE' AND PROPERTYNAME = 'Collection status' AND OBJECTID = ?
                                            ORDER BY CHANGEDATETIME DESC";

                    command.AddDbParameter("@sampNo", sampNo);

                    using (var reader = theConnection.ExecuteReader(command))
                    {
                        while (reader.Read())
                        {
                            status = reader["REASON"].ToString();
                            // Stops after the first row because only the newest reason is wanted.
                            break;
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors are logged to file and not rethrown, so a failed query returns an empty
                // string.
                LWErrorHandler.LogErrorToFile(exception, Error.SECURITY_LEVEL.Desktop.ToString(), Error.LOG_TYPE.SQL.ToString());
            }

            return status;
        }

        public List<long> GetCollectionGroupsByContainerId(string container)
        {
            CollectionGroupDataAccess collectionGroupDataAccess = new CollectionGroupDataAccess(TheConnection, TheUserInfo);
            // Returns the IDs of collection groups the data-access layer links to this container.
            return collectionGroupDataAccess.GetCollectionGroupsByContainerId(container);
        }

        public List<string> GetCollectionGroupSignDetails(long collectionGroupId)
        {
            CollectionGroupSampleDataAccess accessor = new CollectionGroupSampleDataAccess(TheConnection, TheUserInfo);
            // Returns the sign details for the group as the data-access layer formats them.
            return accessor.GetCollectionGroupSignDetails(collectionGroupId);
        }
        #endregion
    }
}
