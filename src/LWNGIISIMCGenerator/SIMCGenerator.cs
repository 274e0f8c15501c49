/*
 * Turns one instrument run into lab-system results. It reads the NGII configuration row from
 * DATASTORE and gets the instrument data as XML, either from a given file or by running an
 * interface DLL on the instrument file. It then writes a SIMC XML document or a PR6 CSV file.
 * CreateXML and CreateXMLForCompatibility need a validated logon and a connection, then call
 * ReadConfiguration, SetConfiguration and CreateSIMCXML or CreatePR6File. Both builders go through
 * CreateDatasetFromNGIIXml and GenerateSIMCAndDoDataMapping, which copy the instrument data,
 * resolve sample names to sample numbers, rename analytes, load the matched samples into theSIMC
 * and either copy results onto them or fill pr6FileDataTable. Unmatched samples and analytes
 * collect in instance lists that are logged at the end, and because all steps share instance
 * fields, the calls must run in this order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Data;
using System.Text;
using System.Data.Common;
using System.Collections;
using System.Text.RegularExpressions;
using LWNGIIParameter;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWSIMCServer;
using LWPlatform;
using LWBusinessLayer;
using LWCalculationEngine;
using LWNextGenerationIISO;
using LWRoundOff;
using Parameters = LWNGIIParameter.Parameters;
using CommonFunctions = LWBusinessLayer.CommonFunctions;
using LWConnection = LWSIMCServer.LWConnection;
using Group = LWSIMCServer.Group;

namespace LWNGIISIMCGenerator
{
    /// <summary>
    /// Turns instrument result data into a SIMC XML or a PR6 CSV import file. It maps instrument
    /// sample and analyte names to records in the lab system, applies the NGII configuration rules,
    /// and tracks the samples and analytes it cannot map so they can be logged.
    /// </summary>
    public class SIMCGenerator
    {
        /// <summary>
        /// Database handle used by every query in this class. It is set by the args constructor, by
        /// either Login overload, or by CreateConnection. The constructor that takes only
        /// Parameters leaves it null, so one of those must run before any configuration is read.
        /// </summary>
        private Database theConnection;
        /// <summary>
        /// Instrument data exactly as read from the NGII XML file. The preview forms receive it
        /// next to the edited copy so they can show what the instrument sent.
        /// </summary>
        private DataSet dsNGIIXML;
        /// <summary>
        /// Editable copy of dsNGIIXML made at the start of GenerateSIMCAndDoDataMapping. Sample and
        /// analyte renaming, preview edits and the analyst-name truncation in
        /// PostResults6FieldMapping all change this copy, and every mapping step reads from it.
        /// </summary>
        private DataSet dsTempNGIIXML;
        /// <summary>
        /// Configuration parsed from the DATASTORE XML by ReadConfiguration. Most code reads its
        /// settings from row 0 of the "NGIIConfiguration" table and compares text values such as
        /// "YES" in upper case.
        /// </summary>
        private DataSet dsNGIIConfig;
        /// <summary>
        /// Reader over the configuration XML text. GetConfiguration creates it and
        /// ReadConfiguration consumes it straight away.
        /// </summary>
        private XmlReader xmlConfigReader;
        /// <summary>
        /// Database type copied from LogonInfo.DatabaseType. It is passed to the SIMC constructors
        /// and to CommonFunctions.GetCommandString so query text suits the database in use.
        /// </summary>
        private string dbType = "";
        /// <summary>
        /// DbMDL and DbPQL are filled only by SetMDLAndPQLValues.
        /// </summary>
        private string DbMDL = "";
        private string DbPQL = "";
        /// <summary>
        /// ConfigMDL and ConfigZero hold the raw configuration text. GetResult reads the same
        /// settings straight from dsNGIIConfig.
        /// </summary>
        private string ConfigMDL = "";
        private string ConfigZero = "";
        private string strRejectedSamples = string.Empty;
        private string strRejectedAnalytes = string.Empty;
        /// <summary>
        /// Set from AllowToEditDisplayedResultData in SetConfiguration and passed to the preview
        /// form, which then lets the user change values in dsTempNGIIXML.
        /// </summary>
        private bool allowToEditResult;
        /// <summary>
        /// Entries are "sample|analyte" for single component or "sample|acode|analyte" for multi
        /// component, with no duplicates. They are logged by LogRejectedSamplesAndAnalytes.
        /// </summary>
        private List<string> strAnalyteList = new List<string>();
        /// <summary>
        /// Holds instrument sample names that matched no loaded sample, or that mapped to an empty
        /// sample number, with no duplicates.
        /// </summary>
        private List<string> strSampleList = new List<string>();
        /// <summary>
        /// Set by SetConfiguration from LogRejectedSamples. When false, strSampleList is still
        /// filled but not written to the log.
        /// </summary>
        private bool logRejectedSamples;
        /// <summary>
        /// Set by SetConfiguration from LogRejectedAnalytes. When false, strAnalyteList is still
        /// filled but not written to the log.
        /// </summary>
        private bool logRejectedAnalytes;
        /// <summary>
        /// Sample container built in GenerateSIMCAndDoDataMapping from the resolved sample numbers.
        /// Mapping, calculation, rounding, specification checks and status updates all change its
        /// samples in place, and CreateSIMCXML serializes it at the end.
        /// </summary>
        private SIMC theSIMC;
        /// <summary>
        /// Maps each raw instrument sample name to the sample number it resolved to. Only the first
        /// occurrence of a raw name is kept.
        /// </summary>
        private Hashtable htMappedSample = new Hashtable();
        /// <summary>
        /// Maps each original instrument analyte name to its configured name. A name that contains
        /// a comma is wrapped in double quotes for the CSV-style preview.
        /// </summary>
        private Hashtable htMappedAnalysis = new Hashtable();
        /// <summary>
        /// Column names of the SAMPLE table, read by GetColumnList.
        /// GetQueryConditionFromSampleMapFieldID only builds a query when the configured mapping
        /// field is one of these or of the SUSERFLDS columns.
        /// </summary>
        private List<string> sampleColumnList = new List<string>();
        /// <summary>
        /// Column names of the SUSERFLDS table. The SAMPLE columns are checked first, so a name
        /// present in both tables is looked up in SAMPLE.
        /// </summary>
        private List<string> sUserFldsColumnList = new List<string>();
        /// <summary>
        /// Rows for the sample chooser dialog. GetSampleNoFromMapSampleField fills it when one
        /// mapped value matches several samples and clears it after each dialog.
        /// </summary>
        private DataTable dtSample = new DataTable();
        /// <summary>
        /// Either "ANALYSIS-SAMPLE" or "SAMPLE-ANALYSIS" for multi component configurations, empty
        /// otherwise. It is passed to the multi component preview so it can split sample names the
        /// same way as this class.
        /// </summary>
        private string strSampleDisplayFormat = string.Empty;
        /// <summary>
        /// Static, so the logon session is shared by every generator instance in the process.
        /// </summary>
        private static LogonForm theLogonForm;
        /// <summary>
        /// Run options. Several methods write back into this object, among them InterfaceName,
        /// InterfacedllPath, NGIIXMLFile and DisplayResultDataForReview, so later steps see values
        /// earlier steps set.
        /// </summary>
        private Parameters theParameters;
        /// <summary>
        /// Connection string given to the compatibility constructor. GenerateSIMCAndDoDataMapping
        /// uses it to build SIMC objects when isCompatibility is set.
        /// </summary>
        private string strConString = string.Empty;
        /// <summary>
        /// True only when built from args and a connection string. That path creates the SIMC from
        /// strConString instead of LogonInfo.CreateDatabase().
        /// </summary>
        private bool isCompatibility = false;
        /// <summary>
        /// Kept as a field so the logon timeout handler can disable and re-enable the open preview.
        /// </summary>
        private SingleComponentResultPreview theSingleComponentResultPreview;
        /// <summary>
        /// Kept as a field for the same reason, for multi component configurations.
        /// </summary>
        private MultiComponentResultPreview theMultiComponentResultPreview;
        /// <summary>
        /// Set to false by SetInstrumentInterfacedllPath when the interface DLL is missing,
        /// inactive or not owned. Both output builders then do nothing.
        /// </summary>
        private bool isInterfaceDLLFound = true;
        /// <summary>
        /// Path of the interface DLL under the data folder, set by SetInstrumentInterfacedllPath.
        /// It is the source of the copy into the executable's folder and of the checksum.
        /// </summary>
        private string strFilePath = string.Empty;
        /// <summary>
        /// Turned on from the AddReplicateOnReRun configuration value. When set, repeated results
        /// become replicates (REPNO "AUTO" plus a REPNO 0 row) instead of being reported as
        /// duplicates.
        /// </summary>
        private bool addReplicateOnReRun;
        /// <summary>
        /// Backing field of CallingFromScanDaemon. While it is true, PR6 rows whose analyst fields
        /// are still blank get "SCANDAEMON".
        /// </summary>
        private bool callingFromScanDaemon;
        /// <summary>
        /// Template for blank results of "$" analyses. It comes from the SYSMGR option MCND and may
        /// contain "%MDL%".
        /// </summary>
        private string mcNDReplaceValue = string.Empty;

        // Fields of the PR6 file
        enum PR6Field
        {
            /// <summary>
            /// Member names are used through ToString as PR6 column names and in Select filters.
            /// Renaming a member changes the CSV header and breaks lookups that use the same name.
            /// </summary>
            SIDN, ACODE, ASTD, ASTT, AEND, AENT, AANALYST, APRC, ACMT, ANUM, ANLNAME, REPNO, RLT, RLT2, RQUAL, RRAW, RDLF, RMDL, RPQL, RUNT,
            RSTD, RSTT, REND, RENT, RANALYST, RNUM, RRLTSRC, ANALYST,
            AVALUSER, AVALDATE
        }

        /// <summary>
        /// Ordered list of PR6 columns. SIDN and ACODE always come first, so the CSV starts with
        /// them.
        /// </summary>
        List<string> pr6MappedFieldList = new List<string>();
        /// <summary>
        /// Rows of the PR6 CSV. Columns come from pr6MappedFieldList, and REPNO is added on demand.
        /// SavePP6File writes the whole table after each mapped sample.
        /// </summary>
        DataTable pr6FileDataTable = new DataTable();
       
        /// <summary>
        /// When true, blank AANALYST (and RANALYST for multi component) values in PR6 rows are
        /// filled with "SCANDAEMON".
        /// </summary>
        public bool CallingFromScanDaemon 
        {
            get { return callingFromScanDaemon; }
            set { callingFromScanDaemon = value; }
        }

        /// <summary>
        /// Generates the NGII XML out of values supplied through parametes
        /// </summary>
        public SIMCGenerator(Parameters parameters)
        {
            // Stores the options only. No connection is opened here, so Login or CreateConnection
            // must run before CreateXML.
            theParameters = parameters;
        }

        /// <summary>
        /// Generates the SIMC for Applications
        /// </summary>
        /// <param name="args">Application parameters</param>
        /// <param name="strConnectionString">Application Connection String</param>
        public SIMCGenerator(string[] args, string strConnectionString)
        {
            // Marks the instance so SIMC objects are later built from strConString rather than
            // from LogonInfo.CreateDatabase().
            isCompatibility = true;
            strConString = strConnectionString;
            // The connection is opened here from the given string. The second argument carries the
            // compatibility flag set on the line above.
            theConnection = LWConnection.GetConnection(strConnectionString, isCompatibility);
            // The run options are parsed from the same arguments given to the application.
            theParameters = new Parameters(args);
        }

        /// <summary>
        /// Gets NGII configuration
        /// </summary>
        /// <returns>Returns true or false depending on the success of operation.</returns>
        internal bool GetConfiguration()
        {
            // Declared outside the try block so the catch can attach the query text to the
            // exception.
            StringBuilder strQuery = null;

            try
            {
                strQuery = new StringBuilder();
                // Selects DATASTORE rows for NGIICONFIG whose Key3 equals the configured name,
                // with its quotes doubled. A null name is searched as an empty string.
                strQuery.Append("SELECT Key1, Key2, Key3, Version, Data, DateTime_Created, Created_By, DateTime_Modified, Modified_By FROM DATASTORE WHERE " 
                    + "Key1 = 'NGIICONFIG' AND (Key3 = '" + CommonFunctions.FixSingleQuotes4SQL(theParameters.NGIIConfig ?? string.Empty) + "')");
                // The business state layer may add a condition that limits the rows to active
                // configurations. An empty string means no extra filter.
                string queryCondition = BusinessStateMgmt.GetActiveStateQuery("NGIICONFIG", theConnection);
                if (!string.IsNullOrEmpty(queryCondition))
                {
                    strQuery.Append(" AND " + queryCondition);
                }

                DataSet dsConfiguration = null;
                dsConfiguration = new DataSet();
                // The query result is Tables[0]. Only its first row is read below.
                dsConfiguration = theConnection.ExecuteDataSet(CommandType.Text, strQuery.ToString());
                // Only the first matching row is used. Its Data column must hold the configuration
                // XML.
                if (dsConfiguration != null && dsConfiguration.Tables[0].Rows.Count > 0)
                {
                    // The XML text is wrapped in a reader and left for ReadConfiguration to parse.
                    // Returning true tells the caller that the reader is ready.
                    xmlConfigReader = XmlReader.Create(new StringReader(dsConfiguration.Tables[0].Rows[0]["Data"].ToString()));

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Attaches the failing SQL to the exception unless an earlier handler already
                // stored a non-null one.
                if (!ex.Data.Contains(Error.LASTSQL))
                {
                    ex.Data.Add(Error.LASTSQL, CommonFunctions.GetCommandString(strQuery.ToString(), LogonInfo.DatabaseType));
                }
                else if (ex.Data[Error.LASTSQL] == null)
                {
                    ex.Data[Error.LASTSQL] = CommonFunctions.GetCommandString(strQuery.ToString(), LogonInfo.DatabaseType);
                }
                throw ex;
            }

            // No matching row was found, for example because the configuration is inactive or the
            // name is unknown. CreateXML then logs "NGII configuration is inactive".
            return false;
        }

        /// <summary>
        /// Reads and return NGII configuration
        /// </summary>
        /// <returns>Returns true or false depending on the success of operation.</returns>
        internal bool ReadConfiguration()
        {
            try
            {
                // GetConfiguration must succeed first because it creates xmlConfigReader.
                if(GetConfiguration())
                {
                    dsNGIIConfig = new DataSet();
                    // DataSet.ReadXml infers tables from the XML elements. Later code expects
                    // tables named NGIIConfiguration, and optionally MappedAnalyte, CustomMapping
                    // and QAParameterMapping.
                    dsNGIIConfig.ReadXml(xmlConfigReader);
                    return true;
                }
            }
            catch
            {
                throw;
            }
            // Reached only when no configuration row matched. Exceptions from either step
            // propagate to the caller.
            return false;
        }

        /// <summary>
        /// Logon to Database
        /// </summary>
        /// <returns>Returns true or false depending on the success of operation.</returns>
        public bool Login()
        {
            try
            {
                // The logon is done by building the form. The outcome is read from
                // LogonInfo.IsUserValidated just afterwards, and no other method is called on the
                // form.
                theLogonForm = new LogonForm(string.Empty, new List<string> { "Full", "Automation" });
                // Subscribes the timeout handler so any open result preview is disabled while the
                // session is timed out.
                theLogonForm.RaiseSystemTimeOutForClient += new SystemTimeOutForClient(theLogonForm_RaiseSystemTimeOutForClient);
                if (LogonInfo.IsUserValidated)
                {
                    // A validated logon provides the connection string. The second argument false
                    // marks a normal logon rather than the compatibility path.
                    theConnection = LWConnection.GetConnection(LogonInfo.ConnectionString, false);
                    return true;
                }
                else
                {
                    // Logon failed or was cancelled. The caller must not go on to CreateXML,
                    // because theConnection is still unset.
                    return false;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Logon to database
        /// </summary>
        /// <param name="strUser"> UserName</param>
        /// <param name="strPassword">Password</param>
        /// <param name="strDatabaseName">Database Name</param>
        /// <returns>Returns true or false depending on the success of operation.</returns>
        public bool Login(string strUser, string strPassword, string strDatabaseName)
        {
            try
            {
                // A session that is already validated is reused without showing the logon form.
                if (LogonInfo.IsUserValidated)
                {
                    theConnection = LWConnection.GetConnection(LogonInfo.ConnectionString, false);
                    return true;
                }
                // Language 1 is set before the form is built so its messages can be localised.
                LogonInfo.SelectedLanguageID = 1;

                // The user, password and database are taken from theParameters, not from the three
                // method arguments.
                theLogonForm = new LogonForm(theParameters.User, theParameters.PW, theParameters.DB, string.Empty, new List<string> { "Full", "Automation" });
                // Same timeout subscription as the parameterless overload, so previews follow the
                // session state.
                theLogonForm.RaiseSystemTimeOutForClient += new SystemTimeOutForClient(theLogonForm_RaiseSystemTimeOutForClient);
                if (LogonInfo.IsUserValidated)
                {
                    theConnection = LWConnection.GetConnection(LogonInfo.ConnectionString, false);
                    return true;
                }
                else
                {
                    // The form ran but the user was not validated.
                    return false;
                }
            }
            catch
            {
                // Unlike the parameterless overload, this one turns any exception into false, so
                // callers cannot tell an error from a refused logon.
                return false;
            }
        }

        /// <summary>
        /// Disables any open result preview while the session has timed out (value true) and
        /// enables it again afterwards.
        /// </summary>
        private void theLogonForm_RaiseSystemTimeOutForClient(bool value)
        {
            try
            {
                // true means the session has timed out. The Enabled checks avoid setting a value
                // that is already set.
                if (value)
                {
                    if (theSingleComponentResultPreview != null && theSingleComponentResultPreview.Enabled)
                    {
                        theSingleComponentResultPreview.Enabled = false; 
                    }

                    if (theMultiComponentResultPreview != null && theMultiComponentResultPreview.Enabled)
                    {
                        theMultiComponentResultPreview.Enabled = false; 
                    }
                }
                else
                {
                    // Session is active again. Only previews that were disabled are re-enabled.
                    if (theSingleComponentResultPreview != null && !theSingleComponentResultPreview.Enabled)
                    {
                        theSingleComponentResultPreview.Enabled = true;
                    }

                    if (theMultiComponentResultPreview != null && !theMultiComponentResultPreview.Enabled)
                    {
                        theMultiComponentResultPreview.Enabled = true;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates XML from NGII XML
        /// </summary>
        /// <returns>Returns true or false depending on the success of operation.</returns>
        public bool CreateXML()
        {
            // Stays empty for PR6 output, because the PR6 builder writes its file itself.
            string strXml = string.Empty;
            string strFilterQuery = string.Empty;

            // Starts as true, and only the licence failure and the exception path set it to false.
            bool issuccess = true;
            string strOptionCode = string.Empty;

            try
            {
                // Login must have run before this call. Otherwise only an authentication message
                // is logged.
                if (LogonInfo.IsUserValidated)
                {
                    // Stored for the SIMC constructors and for formatting query text later in this
                    // run.
                    dbType = LogonInfo.DatabaseType;

                    // False means no active configuration row was found, which is logged below.
                    if (ReadConfiguration())
                    {
                        // Copies configuration values into fields and into theParameters.
                        // InterfaceName must be set here before SetInstrumentInterfacedllPath
                        // runs.
                        SetConfiguration();

                        // Must run before the option-code lookup, because the DLL fallback in
                        // GetOptionCodeFromInstrumentDll reads InterfacedllPath, which is set
                        // here.
                        SetInstrumentInterfacedllPath();

                        // Reads the interface name from the first table of the configuration,
                        // while SetConfiguration reads the same value by the table name
                        // "NGIIConfiguration".
                        string instrInterface = dsNGIIConfig.Tables[0].Rows[0].Field<string>("NGIIInterface");
                        // The code comes from the embedded OptionCodeResource, or from an
                        // attribute in the interface DLL when the resource has no entry.
                        strOptionCode = GetOptionCodeForInstrumentInterface(instrInterface);

                        bool isLicenseValid = true;

                        // An empty option code means the interface needs no licence.
                        if (!string.IsNullOrEmpty(strOptionCode))
                        {
                            // The interface is licensed when the logon's option-code table has a
                            // row with this code. For example, code "X1" needs a row whose [Option
                            // Code] is "X1".
                            isLicenseValid = LogonInfo.GetOptionCodeInfo.Select("[Option Code] = '" + strOptionCode + "'").Length != 0;
                        }

                        if (isLicenseValid)
                        {
                            // Must be ready before mapping, because GetSampleNoFromMapSampleField
                            // adds rows to dtSample.
                            dtSample = GetSampleTableSchema();

                            // The output type comes from the run options. Both branches fill the
                            // rejected sample and analyte lists used below.
                            if (theParameters.TheOutputFileType.Equals(Parameters.OutputFileType.SIMC))
                            {
                                strXml = CreateSIMCXML();
                                // For PR6 output the file is written inside the mapping step
                                // (SavePP6File), so only SIMC output is written here.
                                File.WriteAllText(theParameters.Outfile, strXml);
                            }
                            else
                            {
                                // The PR6 CSV is saved inside the mapping step, so nothing is
                                // written to theParameters.Outfile from this method.
                                CreatePR6File();
                            }

                            // Runs after either output, so the logs cover samples and analytes
                            // skipped in this run only when the matching configuration flags are
                            // on.
                            LogRejectedSamplesAndAnalytes();
                        }
                        else
                        {
                            // A missing licence is logged, and no data is read or written.
                            LWErrorHandler.LogErrorToDB("License is not available for " + instrInterface, Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.INFO.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "SIMCGenerator.cs", "CreateXML");
                            issuccess = false;
                        }
                    }
                    else
                    {
                        // Reached when ReadConfiguration returns false.
                        LWErrorHandler.LogErrorToDB(I18N.GetLocalText(I18N.ResourceFiles.LWApplications, "NGII configuration is inactive"), Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.INFO.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "SIMCGenerator.cs", "CreateXML");
                    }
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(I18N.GetLocalText(I18N.ResourceFiles.LWApplications, "Error while PRILETOR authentication."), Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.INFO.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "SIMCGenerator.cs", "CreateXML");
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is logged and turned into a false result. The
                // caller sees only the flag.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.INFO.ToString());
                issuccess = false;
            }
            finally
            {
                // The finally block runs even when generation failed, so the interface XML and the
                // logon session are always cleaned up when DeleteSession is set.
                if (theParameters.DeleteSession)
                {
                    // Only deletes the file when the run used DLL mode. The catch inside
                    // DeleteNGIIXmlFile keeps a failed delete from affecting the result.
                    DeleteNGIIXmlFile();

                    // Full path of the running executable. DeleteSession receives only its file
                    // name.
                    string strExecutablePath = Application.ExecutablePath;
                    // Keeps only the executable file name. For example, "C:\App\Run.exe" becomes
                    // "Run.exe".
                    strExecutablePath = strExecutablePath.Substring(strExecutablePath.LastIndexOf(@"\") + 1);
                    // theLogonForm is static and is set only by a Login overload in this process,
                    // so without a Login no session is deleted.
                    if(theLogonForm!=null)
                    theLogonForm.DeleteSession(strExecutablePath);
                }
            }
            
            return issuccess;
        }

        /// <summary>
        /// Gets option code from resource file. 
        /// If not exist in resource file then gets it from Doller sign string in interface DLL file.
        /// Used by CreateXML method
        /// </summary>
        /// <param name="ngiiInterfaceDll"></param>
        /// <returns></returns>
        private string GetOptionCodeForInstrumentInterface(string ngiiInterfaceDll)
        {
            // The key is the interface name in upper invariant case. ResourceManager.GetString
            // returns null when the resource has no such key, and that null triggers the DLL
            // fallback. A null interface name throws here.
            string optionCode = new System.Resources.ResourceManager("LWNGIISIMCGenerator.OptionCodeResource", System.Reflection.Assembly.GetExecutingAssembly()).GetString(ngiiInterfaceDll.ToUpperInvariant(), System.Globalization.CultureInfo.CurrentCulture);

            if (optionCode == null)
            {
                // The DLL path must already be set by SetInstrumentInterfacedllPath, or the
                // fallback finds no file.
                optionCode = GetOptionCodeFromInstrumentDll(theParameters.InterfacedllPath);
            }

            // Can be empty when neither source has a code, and CreateXML then treats the interface
            // as needing no licence.
            return optionCode;
        }

        /// <summary>
        /// Get option code from interface DLL file based on assembly key value
        /// Used by GetOptionCodeForInstrumentInterface method
        /// </summary>
        /// <param name="ngiiInterfaceDll"></param>
        /// <returns></returns>
        private string GetOptionCodeFromInstrumentDll(string ngiiInterfaceDll)
        {
            string optionCode = string.Empty;

            // A missing file gives an empty code rather than an error.
            if (File.Exists(ngiiInterfaceDll))
            {

                // Assembly.LoadFile keeps the assembly loaded in this AppDomain for the life of
                // the process.
                System.Reflection.Assembly dll = System.Reflection.Assembly.LoadFile(ngiiInterfaceDll);

                // Reads AssemblyCTLFileKey attributes declared on the assembly itself. The false
                // argument skips inherited attributes.
                object[] attributes = dll.GetCustomAttributes(typeof(AssemblyCTLFileKey), false);

                if (attributes.Length > 0)
                {
                    // Only the first attribute is used when several are present.
                    optionCode = (attributes[0] as AssemblyCTLFileKey).CTLFilekey;
                }
            }
            return optionCode;
        }

        /// <summary>
        /// Deletes the NGII XML file created from interface.
        /// </summary>
        private void DeleteNGIIXmlFile()
        {
            // Errors are swallowed so a failed delete does not turn a finished run into a failure.
            try
            {
                // Only DLL mode creates NGIIXML.xml itself, so a file supplied in NGIIXML mode is
                // never deleted.
                if (theParameters.Mode.Equals(Parameters.Modes.DLL))
                {
                    if (File.Exists(theParameters.NGIIXMLFile))
                    {
                        File.Delete(theParameters.NGIIXMLFile);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// TIMS compatible code to create XML from NGII XML
        /// </summary>
        /// <returns>Returns generated XML</returns>
        public string CreateXMLForCompatibility()
        {
            string strXml = string.Empty;
            try
            {
                // Requires a validated logon, as CreateXML does. Otherwise only a message is
                // logged and an empty string is returned.
                if (LogonInfo.IsUserValidated)
                {
                    dbType = LogonInfo.DatabaseType;

                    if (ReadConfiguration())
                    {
                        // The sample chooser table is built before SetConfiguration here. The
                        // order does not matter, because SetConfiguration does not touch dtSample.
                        dtSample = GetSampleTableSchema();

                        // This path skips the interface DLL lookup and the licence check.
                        // isInterfaceDLLFound keeps its initial true, and in DLL mode the
                        // interface path must already be in theParameters.
                        SetConfiguration();

                        if (theParameters.TheOutputFileType.Equals(Parameters.OutputFileType.SIMC))
                        {
                            // The SIMC XML is returned to the caller instead of being written to
                            // theParameters.Outfile.
                            strXml = CreateSIMCXML();
                        }
                        else
                        {
                            // The PR6 file is saved inside the mapping step, and strXml stays
                            // empty.
                            CreatePR6File();
                        }

                        LogRejectedSamplesAndAnalytes();

                        // The temporary interface XML is removed whether or not DeleteSession is
                        // set, but only when no exception occurred.
                        DeleteNGIIXmlFile();
                    }
                    else
                    {
                        LWErrorHandler.LogErrorToDB(I18N.GetLocalText(I18N.ResourceFiles.LWApplications, "NGII configuration is inactive"), Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.INFO.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "SIMCGenerator.cs", "CreateXMLForCompatibility");
                    }
                }
                else
                {
                    LWErrorHandler.LogErrorToDB(I18N.GetLocalText(I18N.ResourceFiles.LWApplications, "Error while PRILETOR authentication."), Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.INFO.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "SIMCGenerator.cs", "CreateXMLForCompatibility");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the caller receives whatever strXml held, usually an
                // empty string.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.INFO.ToString());
            }
            // Empty for PR6 output, for a missing logon, for an inactive configuration, or when an
            // error occurred before the XML was built.
            return strXml;
        }

        /// <summary>
        /// Creates SIMC XML
        /// </summary>
        /// <returns>XML</returns>
        private string CreateSIMCXML()
        {
            // Returned unchanged when the interface DLL was rejected, so CreateXML then writes an
            // empty output file.
            string strXml = string.Empty;
            
            try
            {
                // Fills dsNGIIXML. In DLL mode this first runs the interface to produce
                // NGIIXML.xml.
                CreateDatasetFromNGIIXml();

                // false after SetInstrumentInterfacedllPath found the DLL missing, inactive or not
                // owned. No mapping happens then.
                if (isInterfaceDLLFound)
                {
                    List<string> distinctAcodeList;
                    DataTable postedSampleAcodeAnalyte;
                    // distinctAcodeList holds every analysis code posted in this import.
                    // postedSampleAcodeAnalyte holds one row for each posted result and is used
                    // below to limit rounding.
                    GenerateSIMCAndDoDataMapping(out distinctAcodeList, out postedSampleAcodeAnalyte);

                    // Removing these analytes first keeps them out of the calculation, rounding,
                    // specification and status loops below.
                    FilterPAMAnalysis();

                    List<string> distinctSampleNoList = new List<string>();

                    // The sample numbers limit the calculation repository load to the samples in
                    // this import.
                    for (int i = 0; i < theSIMC.SampGroup.Samps.Count; i++)
                    {
                        // One entry for each sample in theSIMC. These are the samples that
                        // resolved and loaded, not every instrument sample.
                        distinctSampleNoList.Add(theSIMC.SampGroup.Samps[i].SampNo);
                    }

                    // Reference tables already cached in the SIMC data store are copied into the
                    // calculation repository so they are not queried again. A table already
                    // present is never replaced, because Tables.Add would throw on a duplicate
                    // name.
                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLCALCHEAD")
                        && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("XLCALCHEAD"))
                    {
                        CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLCALCHEAD"].Copy());
                    }

                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("XLPARAMS")
                        && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("XLPARAMS"))
                    {
                        CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLPARAMS"].Copy());
                    }

                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCDEFS")
                        && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCDEFS"))
                    {
                        CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCDEFS"].Copy());
                    }

                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS")
                        && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCPARAMS"))
                    {
                        CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCPARAMS"].Copy());
                    }

                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("CALCPARAMS_ALL")
                       && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("CALCPARAMS_ALL"))
                    {
                        CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCPARAMS_ALL"].Copy());
                    }

                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR")
                        && !CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Contains("SYSMGR"))
                    {
                        CalculationDataRepository.Instance().TheCalculationDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
                    }

                    // Loads after the copies, so the tables that were copied are already present.
                    CalculationDataRepository.Instance().LoadCalculationDataRepository(theConnection, LogonInfo.DatabaseType, distinctSampleNoList.ToArray());
                    // Calculation object for this run. Its round-off repository is seeded below
                    // before it is loaded.
                    LWCalculation objLWCalc = new LWCalculation(theSIMC.TheUserInfo, theConnection, LogonInfo.DataPath, LogonInfo.UserPath);

                    // The round-off repository is seeded the same way, before it is loaded.
                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANL_LIST")
                         && !objLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("ANL_LIST"))
                    {
                        objLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Copy());
                    }

                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYTES")
                         && !objLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("ANALYTES"))
                    {
                        objLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].Copy());
                    }

                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SFRANGES")
                        && !objLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("SFRANGES"))
                    {
                        objLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SFRANGES"].Copy());
                    }

                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SYSMGR")
                       && !objLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Contains("SYSMGR"))
                    {
                        objLWCalc.TheRoundOffDataRepository.TheRoundOffDataRepository.Tables.Add(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SYSMGR"].Copy());
                    }

                    // Loads the round-off data after the copies above, so tables already copied
                    // are not fetched again.
                    objLWCalc.TheRoundOffDataRepository.LoadRoundOffDataRepository(theConnection, LogonInfo.DatabaseType);

                    // Pending calculations run once for each analysis code that the instrument
                    // posted. The sample is replaced by the returned instance each time.
                    for (int i = 0; i < theSIMC.SampGroup.Samps.Count; i++)
                    {
                        for (int j = 0; j < theSIMC.SampGroup.Samps[i].Analyses.Count; j++)
                        {
                            if (distinctAcodeList.Contains(theSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode))
                            {
                                // The analysis loop re-reads Count on the returned sample on each
                                // pass, so a returned sample with a different number of analyses
                                // is walked as it now is.
                                theSIMC.SampGroup.Samps[i] = objLWCalc.PerformSamplePendingCalcs(theSIMC.SampGroup.Samps[i], theSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode);
                            }
                        }
                    }

                    for (int i = 0; i < theSIMC.SampGroup.Samps.Count; i++)
                    {
                        for (int j = 0; j < theSIMC.SampGroup.Samps[i].Analyses.Count; j++)
                        {
                            for (int k = 0; k < theSIMC.SampGroup.Samps[i].Analyses[j].Analytes.Count; k++)
                            {
                                DataRow[] dr;
                                // "$" analyses are matched per analyte. Other analyses match on
                                // sample and code only, because their single analyte is posted
                                // under the analysis code.
                                if (theSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode.StartsWith("$"))
                                {
                                    // Quotes in the analyte name are doubled for the filter, while
                                    // the sample number and code are inserted as they are.
                                    dr = postedSampleAcodeAnalyte.Select("SAMPNO = '" + theSIMC.SampGroup.Samps[i].SampNo + "' AND ACODE = '" + theSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode + "' AND ANLNAME = '" + CommonFunctions.FixSingleQuotes4SQL(theSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].AnalyteName) + "'");
                                }
                                else
                                {
                                    // Single component rows were stored with an empty ANLNAME, so
                                    // they are matched on sample and code alone.
                                    dr = postedSampleAcodeAnalyte.Select("SAMPNO = '" + theSIMC.SampGroup.Samps[i].SampNo + "' AND ACODE = '" + theSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode + "'");
                                }

                                // Only results posted in this import are rounded; results already
                                // stored are left as they are.
                                if (dr.Length > 0)
                                {
                                    // A new round-off object is built for each posted analyte. The
                                    // empty dictionary passes no extra values to the formatter.
                                    LWRoundOffCalculation objLWRoundOffCalculation = new LWRoundOffCalculation(theConnection);
                                    // Rounds only Results[0]. Replicates are not touched here.
                                    string strRoundOffResult = objLWRoundOffCalculation.GetFormattedResult(theSIMC.SampGroup.Samps[i].Analyses[j].AnalysisCode, theSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].AnalyteName,
                                        theSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].Result, new Dictionary<string, string>());

                                    // The rounded text replaces the result, so specification
                                    // checks and the serialized XML both see the rounded value.
                                    theSIMC.SampGroup.Samps[i].Analyses[j].Analytes[k].Results[0].Result = strRoundOffResult;
                                }
                            }
                        }
                    }

                    // Must run after rounding, so limits are compared with the rounded value.
                    CheckSpecifications();
                    // Loaded before UpdateSampleStatus, which uses it to fill blank "$" results.
                    SetMCNDReplaceValue();

                    for (int i = 0; i < theSIMC.SampGroup.Samps.Count; i++)
                    {
                        // Each sample is replaced by the instance UpdateSampleStatus returns,
                        // which is the same object after its status and blank "$" results are
                        // updated.
                        theSIMC.SampGroup.Samps[i] = UpdateSampleStatus(theSIMC.SampGroup.Samps[i], distinctAcodeList);
                    }

                    // Serializes every loaded sample, including those whose analyses were not
                    // posted in this import.
                    strXml = theSIMC.SaveAsXML();
                }
            }
            catch
            {
                throw;
            }
            return strXml;
        }

        /// <summary>
        /// only created for main project, to simulate scenario of call from ScanDaemon.
        /// </summary>
        public void CreateConnection()
        {
            // Uses the connection string of the current logon and bypasses the logon form, so
            // LogonInfo must already hold a validated session.
            theConnection = LWConnection.GetConnection(LogonInfo.ConnectionString, false);  
        }

        /// <summary>
        /// Creates PR6 File
        /// </summary>
        private void CreatePR6File()
        {
            try
            {
                // Reads the instrument data the same way as the SIMC path.
                CreateDatasetFromNGIIXml();
                if (isInterfaceDLLFound)
                {
                    List<string> distinctAcodeList;
                    DataTable postedSampleAcodeAnalyte;
                    // The outputs are not used. For PR6 output no calculations, rounding,
                    // specification checks or status updates run, and the CSV holds the mapped
                    // instrument values.
                    GenerateSIMCAndDoDataMapping(out distinctAcodeList, out postedSampleAcodeAnalyte);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Generate dataset from NGII XML
        /// </summary>
        private void CreateDatasetFromNGIIXml()
        {
            try
            {
                // A fresh DataSet on every call, so data from an earlier call is dropped.
                dsNGIIXML = new DataSet();

                if (theParameters.Mode.Equals(Parameters.Modes.DLL))
                {
                    // Runs the interface DLL on the instrument file. It sets
                    // theParameters.NGIIXMLFile to the file it wrote.
                    CreateXMLFromInterface();
                    // The file path stays empty when no interface path was set, and dsNGIIXML then
                    // stays empty.
                    if (!string.IsNullOrEmpty(theParameters.NGIIXMLFile))
                    {
                        dsNGIIXML.ReadXml(theParameters.NGIIXMLFile);
                    }
                }
                else if (theParameters.Mode.Equals(Parameters.Modes.NGIIXML) && !string.IsNullOrEmpty(theParameters.NGIIXMLFile))
                {
                    // NGIIXML mode reads a file supplied by the caller. Any other mode, or a
                    // missing path, leaves dsNGIIXML empty, and the mapping step finds no samples.
                    dsNGIIXML.ReadXml(theParameters.NGIIXMLFile);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        ///  To map and generate SIMC
        /// </summary>
        private void GenerateSIMCAndDoDataMapping(out List<string> distinctAcodeList, out DataTable postedSampleAcodeAnalyte)
        {
           
            // Analyses of the sample being mapped. It is passed by ref to the dilution
            // adjustments, which may change entries in it.
            AssignedAnalyses TempAssignedAnalyses = null;

            Sample tempSamp = null;

            // Sample numbers resolved by GetSampleList. Only these samples are loaded into
            // theSIMC.
            List<string> samplelist = new List<string>();

            // Incremented for each sample.
            int analysisNoforTrailingSample = 1000;

            // Separate SIMC used only to test whether a sample already exists when
            // AddReplicateOnReRun is on.
            SIMC addReplicateUsingsimc = null;

            string sampleName = string.Empty;

            try
            {
                // All edits, such as renamed sample and analyte names and review changes, go to
                // this copy. dsNGIIXML keeps the original instrument data for the preview.
                dsTempNGIIXML = dsNGIIXML.Copy();

                // Column lists are read before GetSampleList, because
                // GetQueryConditionFromSampleMapFieldID checks the mapped field against them.
                sampleColumnList = GetColumnList("SAMPLE");
                sUserFldsColumnList = GetColumnList("SUSERFLDS");

                // Must run before the review form and before the archive, because it rewrites
                // SampleName in the copy to the resolved sample number.
                samplelist = GetSampleList();

                if (theParameters.DisplayResultDataForReview)
                {
                    // The preview receives dsTempNGIIXML by ref and may edit it. Every later step,
                    // including the archive, reads the values as left by the preview.
                    DisplayForReview(allowToEditResult);
                }

                // The archived XML is the conditioned copy, so it already shows the resolved
                // sample names.
                if (dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["ArchiveNGIIInterfaceXML"].ToString().ToUpperInvariant().Equals("YES"))
                {
                    // The archive folder comes from FolderPathForArchivedXML. ArchieveXML does
                    // nothing when it is empty.
                    ArchieveXML(Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["FolderPathForArchivedXML"]));
                }

                if (isCompatibility)
                {
                    // Built from the stored connection string. The data folder path is set by hand
                    // on this path.
                    theSIMC = new SIMC(theParameters.User, theParameters.DB, dbType, strConString);
                    theSIMC.TheUserInfo.DataFolderPath = LogonInfo.DataPath;
                }
                else
                {
                    // Normal logon path. The database object comes from the logon session.
                    theSIMC = new SIMC(theParameters.User, theParameters.DB, dbType, LogonInfo.CreateDatabase());
                }

                // Only samples resolved by GetSampleList are loaded. Any other instrument sample
                // is later rejected.
                theSIMC.LoadFromDatabase(samplelist.ToArray());

                // Runs before ConditioningNGIIXML. It renames analytes for every MappedAnalyte
                // row, but for single component only when the loaded sample has the target
                // analysis.
                ConditioningNGIIXMLBasedOnSample();

                // Renames analytes only for instrument names that appear once in MappedAnalyte.
                // Names already renamed by the previous step no longer match.
                ConditioningNGIIXML();

                // The column check lets configurations without this setting keep replicates off.
                // addReplicateOnReRun is only ever set to true here, never cleared.
                if (dsNGIIConfig.Tables["NGIIConfiguration"].Columns.Contains("AddReplicateOnReRun")
                    && Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["AddReplicateOnReRun"]).ToUpperInvariant().Equals("YES"))
                {
                    addReplicateOnReRun = true;
                }

                string strSampleNo = string.Empty;
                // Rebuilt on every call, so only codes seen in this import end up in it.
                distinctAcodeList = new List<string>();
                // One row for each posted result: SAMPNO, ACODE and ANLNAME. CreateSIMCXML rounds
                // only results found here.
                postedSampleAcodeAnalyte = new DataTable();
                postedSampleAcodeAnalyte.Columns.Add("SAMPNO");
                postedSampleAcodeAnalyte.Columns.Add("ACODE");
                postedSampleAcodeAnalyte.Columns.Add("ANLNAME");

                // Without an LW_INTF_SAMPLE table nothing is mapped, and no PR6 file is written.
                if (dsTempNGIIXML.Tables.Count > 0 && dsTempNGIIXML.Tables.Contains("LW_INTF_SAMPLE"))
                {
                    #region 6 Field Mapping
                    // PR6 column set: SIDN, ACODE, ANLNAME (multi component only) and RLT,
                    // followed by every parameter name found at sample level and on the most
                    // detailed analyte result.
                    if(theParameters.TheOutputFileType.Equals(Parameters.OutputFileType.PR6))
                    {
                        // SIDN and ACODE are added before anything else, so they are the first two
                        // CSV columns.
                        pr6MappedFieldList.Add(PR6Field.SIDN.ToString());
                        pr6MappedFieldList.Add(PR6Field.ACODE.ToString());

                        if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("MULTICOMPONENT"))
                        {
                            // Multi component rows carry the analyte name in their own column.
                            pr6MappedFieldList.Add(PR6Field.ANLNAME.ToString());
                        }
                        // RLT follows the key columns and is filled from ResultValue for each row.
                        pr6MappedFieldList.Add(PR6Field.RLT.ToString());

                        // Parameter names become extra PR6 columns. PostResults6FieldMapping later
                        // fills only those whose upper-cased name is in its list.
                        if (dsTempNGIIXML.Tables.Contains("LW_PARAMETER"))
                        {
                            if (dsTempNGIIXML.Tables["LW_PARAMETER"].Columns.Contains("LW_INTF_SAMPLE_ID"))
                            {
                                // Parameters with LW_INTF_SAMPLE_ID 0 are those not attached to a
                                // sample. Their names become extra columns.
                                DataRow[] drParam = dsTempNGIIXML.Tables["LW_PARAMETER"].Select("LW_INTF_SAMPLE_ID = '0'");

                                if (drParam != null && drParam.Length > 0)
                                {
                                    foreach (DataRow theDataRow in drParam)
                                    {
                                        if (!pr6MappedFieldList.Contains(Convert.ToString(theDataRow["name"])))
                                        {
                                            pr6MappedFieldList.Add(Convert.ToString(theDataRow["name"]));
                                        }
                                    }
                                }
                            }

                            if (dsTempNGIIXML.Tables["LW_PARAMETER"].Columns.Contains("LW_ANALYTE_RESULT_ID"))
                            {
                                // Picks the analyte result that has the most parameter rows,
                                // taking the lowest id on a tie. Its parameter names define the
                                // result-level columns. For example, ids 4 and 9 with three rows
                                // each give id 4.
                                int resultId = (from parameter in dsTempNGIIXML.Tables["LW_PARAMETER"].AsEnumerable()
                                                group parameter by parameter.Field<int>("LW_ANALYTE_RESULT_ID") into g
                                                orderby g.Key
                                                select new { resultId = g.Key, CountOfRows = g.Count() }).OrderByDescending(x => x.CountOfRows).FirstOrDefault().resultId;

                                // Only the parameters of the chosen result define the result-level
                                // columns. Parameters found only on other results get no column.
                                DataRow[] drParam = dsTempNGIIXML.Tables["LW_PARAMETER"].Select("LW_ANALYTE_RESULT_ID = '" + resultId + "'");

                                if (drParam != null && drParam.Length > 0)
                                {
                                    foreach (DataRow theDataRow in drParam)
                                    {
                                        if (!pr6MappedFieldList.Contains(Convert.ToString(theDataRow["name"])))
                                        {
                                            pr6MappedFieldList.Add(Convert.ToString(theDataRow["name"]));
                                        }
                                    }
                                }
                            }
                        }

                        // The analyst columns are added so "SCANDAEMON" can be filled in later.
                        if (CallingFromScanDaemon)
                        {
                            // Added only when missing, so a parameter named AANALYST does not
                            // create a second column.
                            if (!pr6MappedFieldList.Contains(PR6Field.AANALYST.ToString()))
                                pr6MappedFieldList.Add(PR6Field.AANALYST.ToString());
                            if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("MULTICOMPONENT"))
                            {
                                if (!pr6MappedFieldList.Contains(PR6Field.RANALYST.ToString()))
                                    pr6MappedFieldList.Add(PR6Field.RANALYST.ToString());
                            }
                        }

                        // Columns are created in list order, which fixes the CSV header order. The
                        // Contains check skips names already present in the table.
                        foreach (string strPR6Field in pr6MappedFieldList)
                        {
                            if (!pr6FileDataTable.Columns.Contains(strPR6Field))
                            {
                                pr6FileDataTable.Columns.Add(new DataColumn(strPR6Field));
                            }
                        }
                    }
                    #endregion

                    // SampleName in these rows was already rewritten by GetSampleList when its
                    // sample resolved.
                    foreach (DataRow drSample in dsTempNGIIXML.Tables["LW_INTF_SAMPLE"].Rows)
                    {
                        string tempAcode = string.Empty;
                        string tempAnlName = string.Empty;

                        // Single component: each analyte name is an analysis code. Multi
                        // component: SampleName holds "<sample> <acode>" or "<acode> <sample>",
                        // depending on SampleDisplayFormat.
                        if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
                        {
                            // For single component the stored name is the resolved sample number,
                            // or the raw name when resolution failed.
                            strSampleNo = Convert.ToString(drSample["SampleName"]);
                            analysisNoforTrailingSample++;
                            // Results of this sample row are matched by LW_INTF_SAMPLE_ID.
                            DataRow[] drAnalyteResult = dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Select("LW_INTF_SAMPLE_ID = '" + Convert.ToString(drSample["LW_INTF_SAMPLE_ID"]) + "'");

                            foreach (DataRow drAnalyte in drAnalyteResult)
                            {
                                // Single component posts the analyte name as ACODE and leaves
                                // ANLNAME empty. The round-off lookup for non-"$" codes matches
                                // this.
                                postedSampleAcodeAnalyte.Rows.Add(strSampleNo, Convert.ToString(drAnalyte["AnalyteName"]), "");
                                // distinctAcodeList later decides which analyses get pending
                                // calculations and status updates.
                                if (!distinctAcodeList.Contains(Convert.ToString(drAnalyte["AnalyteName"])))
                                {
                                    distinctAcodeList.Add(Convert.ToString(drAnalyte["AnalyteName"]));
                                }
                            }
                        }
                        else
                        {
                            if (SampleNameOrderIsAnalysisFirst())
                            {
                                // Splits on a single space. For example, "MET AB12345" gives acode
                                // "MET" and sample "AB12345". A name with no space throws
                                // IndexOutOfRangeException.
                                strSampleNo = Convert.ToString(Convert.ToString(drSample["SampleName"]).Split(' ')[1]);
                                // The code part of the name is kept for the PR6 rows and the
                                // posted-result table.
                                tempAcode = Convert.ToString(Convert.ToString(drSample["SampleName"]).Split(' ')[0]);
                            }
                            else
                            {
                                // Sample-first order. For example, "AB12345 MET" gives sample
                                // "AB12345" and acode "MET".
                                strSampleNo = Convert.ToString(Convert.ToString(drSample["SampleName"]).Split(' ')[0]);
                                tempAcode = Convert.ToString(Convert.ToString(drSample["SampleName"]).Split(' ')[1]);
                            }

                            analysisNoforTrailingSample++;

                            // Each code is listed once, however many samples post it.
                            if (!distinctAcodeList.Contains(tempAcode))
                            {
                                distinctAcodeList.Add(tempAcode);
                            }

                            DataRow[] drAnalyteResult = dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Select("LW_INTF_SAMPLE_ID = '" + Convert.ToString(drSample["LW_INTF_SAMPLE_ID"]) + "'");
                            foreach (DataRow dr in drAnalyteResult)
                            {
                                // Multi component rows carry the analyte name, so rounding can
                                // match them per analyte.
                                postedSampleAcodeAnalyte.Rows.Add(strSampleNo, tempAcode, Convert.ToString(dr["AnalyteName"]));
                            }
                        }

                        // An empty sample number means GetSampleList could not resolve the sample,
                        // so it is rejected below.
                        if (!string.IsNullOrEmpty(strSampleNo))
                        {
                            // GetItem returns null when the sample number was not among the loaded
                            // samples.
                            tempSamp = (Sample)theSIMC.SampGroup.Samps.GetItem(strSampleNo);

                            if (tempSamp != null)
                            {
                                // Analyses loaded from the database for this sample. The steps
                                // below write instrument values into them.
                                TempAssignedAnalyses = tempSamp.Analyses;

                                // Dilution adjustment runs before result mapping, so GetResult
                                // compares each result with the adjusted MDL.
                                if (dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["AdjustMDLsByDilutionFactor"].ToString().ToUpperInvariant().Equals("YES"))
                                {
                                    // The MDL is either copied from an MDL column or scaled by
                                    // DilFactor. See AdjustMDLByDilutionFactor.
                                    AdjustMDLByDilutionFactor(ref TempAssignedAnalyses, ref tempSamp, Convert.ToString(drSample["LW_INTF_SAMPLE_ID"]));
                                }

                                if (dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["AdjustPQLsByDilutionFactor"].ToString().ToUpperInvariant().Equals("YES"))
                                {
                                    // Same handling for the PQL.
                                    AdjustPQLByDilutionFactor(ref TempAssignedAnalyses, ref tempSamp, Convert.ToString(drSample["LW_INTF_SAMPLE_ID"]));
                                }

                                // Copies results onto matching analytes. Names with no match are
                                // added to strAnalyteList.
                                MappedAnalyteResult(TempAssignedAnalyses, ref tempSamp, Convert.ToString(drSample["LW_INTF_SAMPLE_ID"]));

                                if (theParameters.TheOutputFileType.Equals(Parameters.OutputFileType.SIMC))
                                {
                                    // CustomMapping from the configuration applies to SIMC output
                                    // only. PR6 output takes parameters through
                                    // PostResults6FieldMapping instead.
                                    MappedCustomData(ref tempSamp, Convert.ToString(drSample["LW_INTF_SAMPLE_ID"]));
                                }
                                else
                                {
                                    // PR6 path: one CSV row per analyte result. The whole table is
                                    // saved again after each sample, so the file on disk ends up
                                    // holding all rows processed.
                                    int sampleId = Convert.ToInt32(Convert.ToString(drSample["LW_INTF_SAMPLE_ID"]));
                                    // Stays 0 when the parameter table has no LW_ANALYTE_RESULT_ID
                                    // column. The result-parameter lookup below is then skipped by
                                    // the same column check.
                                    int resultId = 0;

                                    DataRow dr6Row = null;

                                    // Each result of this sample becomes one CSV row, plus a REPNO
                                    // 0 row when replicates are used.
                                    DataRow[] drAnalyteResult = dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Select("LW_INTF_SAMPLE_ID = '" + sampleId + "'");
                                    DataRow[] drAnalyteResultParameters = null;
                                    DataRow[] drSampleParameters = null;
                                    if (drAnalyteResult != null && drAnalyteResult.Length > 0)
                                    {
                                        foreach (DataRow drResult in drAnalyteResult)
                                        {
                                            if (dsTempNGIIXML.Tables.Contains("LW_PARAMETER") && dsTempNGIIXML.Tables["LW_PARAMETER"].Columns.Contains("LW_ANALYTE_RESULT_ID"))
                                            {
                                                // The result id links this row to its result-level
                                                // parameters.
                                                resultId = Convert.ToInt32(Convert.ToString(drResult["LW_ANALYTE_RESULT_ID"]));
                                            }

                                            if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
                                            {
                                                // For single component the acode of each row is the
                                                // analyte name, so it changes from row to row.
                                                tempAcode = Convert.ToString(drResult["AnalyteName"]);
                                            }

                                            #region generate Re-run when result id found
                                            // Loads the sample again on its own. When it exists, a
                                            // REPNO column is added so this result and later
                                            // results are written as replicates.
                                            if (addReplicateOnReRun)
                                            {
                                                if (isCompatibility)
                                                {
                                                    // Built the same way as theSIMC, but it loads only
                                                    // the current sample.
                                                    addReplicateUsingsimc = new SIMC(theParameters.User, theParameters.DB, dbType, strConString);
                                                    addReplicateUsingsimc.TheUserInfo.DataFolderPath = LogonInfo.DataPath;
                                                }
                                                else
                                                {
                                                    addReplicateUsingsimc = new SIMC(theParameters.User, theParameters.DB, dbType, LogonInfo.CreateDatabase());
                                                }

                                                // Loads just this sample number to learn whether it
                                                // already exists in the database.
                                                addReplicateUsingsimc.LoadFromDatabase(new string[] { strSampleNo });
                                                if (addReplicateUsingsimc != null)
                                                {
                                                    // The sample exists, so REPNO is added once. The
                                                    // column then stays in the table for every later row
                                                    // and sample.
                                                    if (addReplicateUsingsimc.SampGroup.Samps.FirstOrDefault(p => p.SampNo.Equals(strSampleNo)) != null)
                                                    {
                                                        if (!pr6FileDataTable.Columns.Contains(PR6Field.REPNO.ToString()))
                                                        {
                                                            pr6FileDataTable.Columns.Add(new DataColumn(PR6Field.REPNO.ToString()));
                                                        }
                                                    }
                                                }

                                            }
                                            #endregion

                                            #region Creating Rerun AVALUSER AVALDATE
                                            // With replicates on, a REPNO 0 header row with RLT
                                            // "CALCFROMREP" is added once for each sample/acode
                                            // (and analyte). The result rows that follow hang off
                                            // it.
                                            if (pr6FileDataTable.Columns.Contains(PR6Field.REPNO.ToString()))
                                            {
                                                string analytenameTemp = string.Empty;
                                                DataRow[] headerRows = null;
                                                if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
                                                {
                                                    // Single component header rows are found by sample
                                                    // and code.
                                                    headerRows = pr6FileDataTable.Select(PR6Field.SIDN.ToString() + " = '" + strSampleNo + "' AND " + PR6Field.ACODE.ToString() + " = '" + tempAcode + "' AND REPNO = '0'");
                                                }
                                                else
                                                {
                                                    // Wraps names that contain a comma in double quotes,
                                                    // for example Cu,Zn becomes "Cu,Zn", so the unquoted
                                                    // CSV keeps its columns. The same quoting is used in
                                                    // the lookup so the header row is found again.
                                                    analytenameTemp = Convert.ToString(drResult["AnalyteName"]).Contains(',') && !Convert.ToString(drResult["AnalyteName"]).Contains('\"') ? '\"' + Convert.ToString(drResult["AnalyteName"]) + '\"' : Convert.ToString(drResult["AnalyteName"]);
                                                    // The lookup uses the quoted and trimmed name, so it
                                                    // matches the ANLNAME stored in header rows created
                                                    // below.
                                                    headerRows = pr6FileDataTable.Select(PR6Field.SIDN.ToString() + " = '" + strSampleNo + "' AND " + PR6Field.ACODE.ToString() + " = '" + tempAcode + "' AND " + PR6Field.ANLNAME.ToString() + " = '" + CommonFunctions.FixSingleQuotes4SQL(analytenameTemp.Trim()).ToString() + "' AND REPNO = '0'");
                                                }
                                                // The header is created only for the first result
                                                // with this key. Later results of the same key reuse
                                                // it.
                                                if (headerRows.Length == 0)
                                                {
                                                    dr6Row = pr6FileDataTable.NewRow();
                                                    dr6Row[PR6Field.SIDN.ToString()] = strSampleNo;
                                                    dr6Row[PR6Field.ACODE.ToString()] = tempAcode;

                                                    if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("MULTICOMPONENT"))
                                                    {
                                                        dr6Row[PR6Field.ANLNAME.ToString()] = analytenameTemp.Trim();
                                                    }

                                                    dr6Row[PR6Field.RLT.ToString()] = "CALCFROMREP";
                                                    // Stored as the number 0 and read back as text "0"
                                                    // in the filters.
                                                    dr6Row[PR6Field.REPNO.ToString()] = 0;
                                                    // The header row is added before its result row, so
                                                    // it comes first in the CSV.
                                                    pr6FileDataTable.Rows.Add(dr6Row);
                                                }
                                            }
                                            #endregion

                                            // Result row for this analyte result.
                                            dr6Row = pr6FileDataTable.NewRow();

                                            dr6Row[PR6Field.SIDN.ToString()] = strSampleNo;

                                            if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
                                            {
                                                dr6Row[PR6Field.ACODE.ToString()] = Convert.ToString(drResult["AnalyteName"]);
                                            }
                                            else
                                            {
                                                dr6Row[PR6Field.ACODE.ToString()] = tempAcode;
                                                // Same quoting as in the header lookup, so header
                                                // and result rows hold the same ANLNAME text.
                                                dr6Row[PR6Field.ANLNAME.ToString()] = Convert.ToString(drResult["AnalyteName"]).Contains(',') && !Convert.ToString(drResult["AnalyteName"]).Contains('\"')
                                                    ? '\"' + Convert.ToString(drResult["AnalyteName"]) + '\"' : Convert.ToString(drResult["AnalyteName"]);
                                            }

                                            // RLT starts as the raw instrument value. Parameters
                                            // named RESULT or RLT that are applied below overwrite
                                            // it.
                                            dr6Row[PR6Field.RLT.ToString()] = Convert.ToString(drResult["ResultValue"]);

                                            // Rows added before the REPNO column existed keep an
                                            // empty REPNO, and rows from here on are marked
                                            // "AUTO".
                                            if (addReplicateOnReRun)
                                            {
                                                if (pr6FileDataTable.Columns.Contains(PR6Field.REPNO.ToString()))
                                                {
                                                    dr6Row[PR6Field.REPNO.ToString()] = "AUTO"; 
                                                }
                                            }

                                            // Sample-level parameters are applied first and
                                            // result-level ones second, so a result parameter with
                                            // the same name wins.
                                            if (dsTempNGIIXML.Tables.Contains("LW_PARAMETER"))
                                            {
                                                if (dsTempNGIIXML.Tables["LW_PARAMETER"].Columns.Contains("LW_INTF_SAMPLE_ID"))
                                                {
                                                    // All parameters attached to this sample row. Each
                                                    // one is copied onto the row when its name is a
                                                    // known PR6 field.
                                                    drSampleParameters = dsTempNGIIXML.Tables["LW_PARAMETER"].Select("LW_INTF_SAMPLE_ID = '" + sampleId + "'");

                                                    if (drSampleParameters != null && drSampleParameters.Length > 0)
                                                    {
                                                        foreach (DataRow drParam in drSampleParameters)
                                                        {
                                                            // May also copy the value onto the REPNO 0 header
                                                            // row of the same key.
                                                            PostResults6FieldMapping(drParam, ref dr6Row);
                                                        }
                                                    }
                                                }
                                                if (dsTempNGIIXML.Tables["LW_PARAMETER"].Columns.Contains("LW_ANALYTE_RESULT_ID"))
                                                {

                                                    // Only parameters of this result. Applied after the
                                                    // sample parameters, so they overwrite values with
                                                    // the same field name.
                                                    drAnalyteResultParameters = dsTempNGIIXML.Tables["LW_PARAMETER"].Select("LW_ANALYTE_RESULT_ID = '" + resultId + "'");

                                                    if (drAnalyteResultParameters != null && drAnalyteResultParameters.Length > 0)
                                                    {
                                                        foreach (DataRow drParam in drAnalyteResultParameters)
                                                        {
                                                            // A REPNO parameter set here can mark this row as a
                                                            // header row, which is handled below.
                                                            PostResults6FieldMapping(drParam, ref dr6Row);
                                                        }
                                                    }
                                                }
                                            }

                                            // A row that ends up with REPNO 0 (set by a parameter)
                                            // is added only when no REPNO 0 row exists yet for its
                                            // key. continue skips the normal add so the row is not
                                            // written twice.
                                            if (pr6FileDataTable.Columns.Contains(PR6Field.REPNO.ToString()))
                                            {
                                                if (Convert.ToString(dr6Row[PR6Field.REPNO.ToString()]).Equals("0"))
                                                {
                                                    DataRow[] duplicateEntry = null;
                                                    if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
                                                    {
                                                        duplicateEntry = pr6FileDataTable.Select(PR6Field.SIDN.ToString() + " = '" + strSampleNo + "' AND " + PR6Field.ACODE.ToString() + " = '" + tempAcode + "' AND REPNO = '0'");
                                                    }
                                                    else
                                                    {
                                                        string analytenameTemp = Convert.ToString(drResult["AnalyteName"]).Contains(',') && !Convert.ToString(drResult["AnalyteName"]).Contains('\"') ? '\"' + Convert.ToString(drResult["AnalyteName"]) + '\"' : Convert.ToString(drResult["AnalyteName"]);
                                                        // Same quoting and lookup as the header search
                                                        // above, so an existing header is found.
                                                        duplicateEntry = pr6FileDataTable.Select(PR6Field.SIDN.ToString() + " = '" + strSampleNo + "' AND " + PR6Field.ACODE.ToString() + " = '" + tempAcode + "' AND " + PR6Field.ANLNAME.ToString() + " = '" + CommonFunctions.FixSingleQuotes4SQL(analytenameTemp.Trim()).ToString() + "' AND REPNO = '0'");
                                                    }
                                                    // When a header already exists the row is dropped,
                                                    // so each key keeps at most one REPNO 0 row.
                                                    if (duplicateEntry.Length == 0)
                                                    {
                                                        if (CallingFromScanDaemon)
                                                        {
                                                            if (string.IsNullOrEmpty(dr6Row[PR6Field.AANALYST.ToString()].ToString()))
                                                            {
                                                                dr6Row[PR6Field.AANALYST.ToString()] = "SCANDAEMON";
                                                                if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("MULTICOMPONENT"))
                                                                {
                                                                    if (string.IsNullOrEmpty(dr6Row[PR6Field.RANALYST.ToString()].ToString()))
                                                                        dr6Row[PR6Field.RANALYST.ToString()] = "SCANDAEMON";
                                                                }
                                                            }
                                                        }
                                                        pr6FileDataTable.Rows.Add(dr6Row);
                                                    }
                                                    // Skips the normal add below, whether or not the row
                                                    // was added above.
                                                    continue;
                                                }
                                            }
                                            // The analyst default is applied only when the row did
                                            // not get an analyst from a parameter.
                                            if (CallingFromScanDaemon)
                                            {
                                                if (string.IsNullOrEmpty(dr6Row[PR6Field.AANALYST.ToString()].ToString()))
                                                {
                                                    dr6Row[PR6Field.AANALYST.ToString()] = "SCANDAEMON";
                                                    if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("MULTICOMPONENT"))
                                                    {
                                                        if (string.IsNullOrEmpty(dr6Row[PR6Field.RANALYST.ToString()].ToString()))
                                                            dr6Row[PR6Field.RANALYST.ToString()] = "SCANDAEMON";
                                                    }
                                                }
                                            }
                                            // Normal result row, added after the parameters and
                                            // analyst defaults are applied.
                                            pr6FileDataTable.Rows.Add(dr6Row);
                                        }
                                    }

                                    // A failure on a later sample leaves the file holding the rows
                                    // of the samples saved so far.
                                    SavePP6File(pr6FileDataTable, theParameters.Outfile);
                                }
                            }
                            else
                            {
                                // Resolved sample number not among the loaded samples: the raw
                                // instrument name is recorded as rejected.
                                if (!strSampleList.Contains(Convert.ToString(drSample["SampleName"])))
                                {
                                    // The same raw name is recorded only once, however many times
                                    // it occurs.
                                    strSampleList.Add(Convert.ToString(drSample["SampleName"]));
                                }
                            }
                        }
                        else
                        {
                            // GetSampleList gave an empty number, and SampleName was left as the
                            // raw instrument name.
                            if (!strSampleList.Contains(Convert.ToString(drSample["SampleName"])))
                            {
                                strSampleList.Add(Convert.ToString(drSample["SampleName"]));
                            }
                        }
                    }

                }

                // Identifies duplicate data
                if (!addReplicateOnReRun && theParameters.TheOutputFileType.Equals(Parameters.OutputFileType.PR6))
                {
                    // Runs only without replicate handling. When a REPNO column exists, repeated
                    // keys are replicates, not duplicates.
                    if (!pr6FileDataTable.Columns.Contains(PR6Field.REPNO.ToString()))
                    {
                        AnalyzeDuplicateData(pr6FileDataTable);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Identifies and displays the duplicate data posted in PR6 file in Results window and writes warning in Errorlog
        /// </summary>
        /// <param name="pr6FileDataTable"></param>
        private void AnalyzeDuplicateData(DataTable pr6FileDataTable)
        {
            try
            {
                DataTable distinctData = null;
                // Key columns for multi component files.
                string[] columns = { PR6Field.SIDN.ToString(), PR6Field.ACODE.ToString(), PR6Field.ANLNAME.ToString() };
                // Key columns for single component files, which have no ANLNAME column.
                string[] columnsTemp = { PR6Field.SIDN.ToString(), PR6Field.ACODE.ToString() };
                if (pr6FileDataTable.Columns.Contains(PR6Field.ANLNAME.ToString()))
                {
                    // Gives one row for each distinct key combination in the PR6 table.
                    distinctData = pr6FileDataTable.DefaultView.ToTable(true, columns);
                }
                else
                {
                    distinctData = pr6FileDataTable.DefaultView.ToTable(true, columnsTemp);
                }
                string filterQuery = string.Empty;
                foreach (DataRow dr in distinctData.Rows)
                {
                    string sampleNo = Convert.ToString(dr[PR6Field.SIDN.ToString()]);
                    if (pr6FileDataTable.Columns.Contains(PR6Field.ANLNAME.ToString()))
                    {
                        // The filter has the key values inserted as they are.
                        filterQuery = PR6Field.SIDN.ToString() + " = '" + sampleNo + "' AND " + PR6Field.ACODE.ToString() + " = '" + Convert.ToString(dr[PR6Field.ACODE.ToString()]) + "' AND " + PR6Field.ANLNAME.ToString() + " = '" + Convert.ToString(dr[PR6Field.ANLNAME.ToString()]) + "'";
                    }
                    else
                    {
                        filterQuery = PR6Field.SIDN.ToString() + " = '" + sampleNo + "' AND " + PR6Field.ACODE.ToString() + " = '" + Convert.ToString(dr[PR6Field.ACODE.ToString()]) + "'";
                    }

                    // More than one row with the same key counts as a duplicate. For example, two
                    // rows with SIDN AB12345 and ACODE MET give one warning for that pair.
                    if (pr6FileDataTable.Select(filterQuery).Length > 1)
                    {
                        if (pr6FileDataTable.Columns.Contains(PR6Field.ANLNAME.ToString()))
                        {
                            // Logged with High level. The rows stay in the file, and the message
                            // says the last one is used.
                            LWErrorHandler.LogErrorToDB(I18N.GetLocalText(I18N.ResourceFiles.LWApplications, "Multiple records found for Sample Number: " + dr[PR6Field.SIDN.ToString()].ToString() + "  ACODE: " + dr[PR6Field.ACODE.ToString()] + "  ANALYTE : " + dr[PR6Field.ANLNAME.ToString()] + ". Last processed record has been considered as the final result. This behavior can be changed by turning on 'Turn re - runs and conflicting data into replicates' in NGII config."), Error.SECURITY_LEVEL.High.ToString(), Error.LOG_TYPE.INFO.ToString(), "LWNGIISIMCGenerator", "LWNGIISIMCGenerator", "6.8", "SIMCGenerator", "AnalyzeDuplicateData");
                        }
                        else
                        {
                            // Single component message, which names only the sample and acode.
                            LWErrorHandler.LogErrorToDB(I18N.GetLocalText(I18N.ResourceFiles.LWApplications, "Multiple records found for Sample Number: " + dr[PR6Field.SIDN.ToString()].ToString() + "  ACODE: " + dr[PR6Field.ACODE.ToString()] + ". Last processed record has been considered as the final result. This behavior can be changed by turning on 'Turn re - runs and conflicting data into replicates' in NGII config."), Error.SECURITY_LEVEL.High.ToString(), Error.LOG_TYPE.INFO.ToString(), "LWNGIISIMCGenerator", "LWNGIISIMCGenerator", "6.8", "SIMCGenerator", "AnalyzeDuplicateData");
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
        /// Maps the LW PARAMETER in NGII XML as per the naming convention supported by LIMS return result through PR6 converter 
        /// </summary>
        /// <param name="theDataRow"></param>
        /// <param name="pr6Row"></param>
        private void PostResults6FieldMapping(DataRow theDataRow, ref DataRow pr6Row)
        {
            try
            {
                if (theDataRow != null && theDataRow.ItemArray.Length > 0)
                {
                    // The name is trimmed and upper-cased for matching, so " Rlt " is handled as
                    // "RLT".
                    string strFieldName = Convert.ToString(theDataRow["Name"]);

                    // Names not listed below are ignored, so their values reach the PR6 row only
                    // through columns already filled elsewhere.
                    switch (strFieldName.Trim().ToUpperInvariant())
                    {

                        // The upper-cased name is used as the column name. DataTable column lookup
                        // falls back to a case-insensitive match, so a column added from "Rlt" is
                        // found. A name that never became a column makes the indexer throw
                        // ArgumentException.
                        case "RESULT":
                        case "RLT":
                        case "RESULT SOURCE":
                        case "RRLTSRC":
                        case "DATE":
                        case "ASTD":
                        case "TIME":
                        case "ASTT":
                        case "AEND":
                        case "AENT":
                        case "APRC":
                        case "AANALYST":
                        case "ANALYST":
                        case "INSTRUMENT":
                        case "ACMT":
                        case "ANUM":
                        case "ANLNAME":
                        case "RQUAL":
                        case "RRAW":
                        case "RDLF":
                        case "MDL":
                        case "RMDL":
                        case "RPQL":
                        case "RUNT":
                        case "RSTD":
                        case "RSTT":
                        case "REND":
                        case "RENT":
                        case "RANALYST":
                        case "RLT2":
                        case "REPNO":
                        case "RNUM":
                        case "AVALUSER":
                        case "AVALDATE":

                            // Analyst names longer than 12 characters are cut to 12, and the
                            // instrument data row itself is updated. For example, "ABCDEFGHIJKLMN"
                            // becomes "ABCDEFGHIJKL".
                            if (Convert.ToString(strFieldName).Trim().ToUpperInvariant() == "AANALYST"
                                || Convert.ToString(strFieldName).Trim().ToUpperInvariant() == "RANALYST")
                            {
                                // The value starts as the full text, and the truncation below
                                // changes it only when it is longer than 12 characters.
                                string analystName = Convert.ToString(theDataRow["LW_PARAMETER_TEXT"]);

                                if (Convert.ToString(theDataRow["LW_PARAMETER_TEXT"]).Length > 12)
                                {
                                    new Exception(I18N.GetLocalText(I18N.ResourceFiles.LWApplications, "Analyst name value contains characters more than 12. Truncating to 12 characters."));
                                    LWErrorHandler.LogErrorToDB(I18N.GetLocalText(I18N.ResourceFiles.LWApplications, "Analyst name value contains characters more than 12. Truncating to 12 characters."), Error.SECURITY_LEVEL.High.ToString(), Error.LOG_TYPE.INFO.ToString(), "LWNGIISIMCGenerator", "LWNGIISIMCGenerator", "6.7", "SIMCGenerator", "PostResults6FieldMapping");
                                    analystName = analystName.Substring(0, 12);
                                }
                                // The trimmed name is written back to the parameter row in
                                // dsTempNGIIXML, so every later use of this parameter sees at most
                                // 12 characters.
                                theDataRow["LW_PARAMETER_TEXT"] = analystName;
                            }

                            // Copies the parameter text into the PR6 column named after the
                            // parameter.
                            pr6Row[strFieldName.Trim().ToUpperInvariant()] = theDataRow["LW_PARAMETER_TEXT"];

                            // With replicates on, each value except REPNO is also copied onto the
                            // REPNO 0 header row for the same key, so the header carries the
                            // latest parameter values.
                            if (pr6FileDataTable.Columns.Contains(PR6Field.REPNO.ToString()))
                            {
                                // REPNO itself is not copied to the header, because the header
                                // must stay at 0.
                                if (!strFieldName.Trim().ToUpperInvariant().Equals(PR6Field.REPNO.ToString()))
                                {
                                    DataRow[] repno = null;

                                    if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
                                    {
                                        // Finds the header by this row's own SIDN and ACODE, so
                                        // the row's key fields must be set before parameters are
                                        // applied.
                                        repno = pr6FileDataTable.Select(PR6Field.SIDN.ToString() + " = '" + pr6Row[PR6Field.SIDN.ToString()] + "' AND " + PR6Field.ACODE.ToString() + " = '" + pr6Row[PR6Field.ACODE.ToString()] + "' AND REPNO = '0'");
                                    }
                                    else
                                    {
                                        // Multi component headers also match on the row's ANLNAME,
                                        // which holds the same quoted form as the header.
                                        repno = pr6FileDataTable.Select(PR6Field.SIDN.ToString() + " = '" + pr6Row[PR6Field.SIDN.ToString()] + "' AND " + PR6Field.ACODE.ToString() + " = '" + pr6Row[PR6Field.ACODE.ToString()] + "' AND " + PR6Field.ANLNAME.ToString() + " = '" + pr6Row[PR6Field.ANLNAME.ToString()] + "' AND REPNO = '0'");
                                    }
                                    if (repno.Length > 0)
                                    {
                                        // Only the first matching header row is updated.
                                        repno[0][strFieldName.Trim().ToUpperInvariant()] = theDataRow["LW_PARAMETER_TEXT"];
                                    }
                                }
                            }

                            break;
                        default:
                            break;
                    }
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves the datatable content to the specified file.
        /// </summary>
        /// <param name="pr6DataTable"></param>
        /// <param name="filePath"></param>
        private void SavePP6File(DataTable pr6DataTable, string filePath)
        {
            try
            {
                // The CSV is built in memory and written in one call at the end.
                StringBuilder data = new StringBuilder();

                // Header line from the column names in table order.
                foreach (DataColumn col in pr6DataTable.Columns)
                {
                    data.Append(col.ColumnName + ",");
                }

                if (data.Length > 0)
                {
                    // Drops the trailing comma after the last header. For example, "SIDN,ACODE,"
                    // becomes "SIDN,ACODE".
                    if (data[data.Length - 1].ToString().Equals(","))
                    {
                        data = data.Remove(data.Length - 1, 1);
                    }
                }

                // Each row goes on a new line after the header, so the file has no trailing
                // newline.
                foreach (DataRow row in pr6DataTable.Rows)
                {
                    data.AppendLine();

                    foreach (DataColumn col in pr6DataTable.Columns)
                    {
                        // Values are written with ToString and no quoting, which is why analyte
                        // names with commas are wrapped in quotes before they reach the table.
                        // DBNull gives an empty field.
                        data.Append(row[col.ColumnName] + ",");
                    }

                    if (data.Length > 0)
                    {
                        // Same trailing comma removal for each data line.
                        if (data[data.Length - 1].ToString().Equals(","))
                        {
                            data = data.Remove(data.Length - 1, 1);
                        }
                    }
                }


                // The folder is created if missing, and the file is overwritten.
                FileInfo fileinfo = new FileInfo(filePath);

                // The folder of the target path is created when it is missing.
                if (!Directory.Exists(fileinfo.Directory.FullName))
                {
                    Directory.CreateDirectory(fileinfo.Directory.FullName);
                }

                // ".CSV" is appended unless the path already ends in .csv (any case). For example,
                // "out.txt" becomes "out.txt.CSV".
                if (!Path.GetExtension(filePath).ToUpperInvariant().Equals(".CSV"))
                {
                    filePath += ".CSV";
                }

                // File.CreateText overwrites an existing file, so each save replaces the file with
                // the full table.
                using (TextWriter tw = File.CreateText(filePath))
                {
                    tw.Write(data.ToString());
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets value of MCND from SYSMGR
        /// </summary>
        private void SetMCNDReplaceValue()
        {
            // MCND is a single SYSMGR option. Its value is the template used for blank results of
            // "$" analyses.
            string strSql = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='MCND'";
            try
            {
                object objStatus = theConnection.ExecuteScalar(CommandType.Text, strSql);

                // With no row the field keeps its earlier value, initially empty. Blank "$"
                // results then become empty again.
                if (objStatus != null)
                {
                    mcNDReplaceValue = Convert.ToString(objStatus);
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(Error.LASTSQL))
                {
                    ex.Data.Add(Error.LASTSQL, strSql);
                }
                else if (ex.Data[Error.LASTSQL] == null)
                {
                    ex.Data[Error.LASTSQL] = strSql;
                }
                throw ex;
            }
        }

        /// <summary>
        /// To update sample status based on analysis result availability or availability of Missing COC DETECTED or Broken Container in Analytes list.
        /// <para>Sample status will be set to 'C' which indicates 'COMPLETED' if all the Anaytes of all the analysis contains results or
        /// any analytes contains Missing COC DETECTED or Broken Container in their respective list.</para>
        /// </summary>
        /// <param name="theSample">Sample Information</param>
        /// <param name="distinctACodesArray">List containing distict Analysis Codes</param>
        private Sample UpdateSampleStatus(Sample theSample, List<string> distinctACodesArray)
        {
            bool hasPendingAnalysis = false;
            int analysisCount = 0;
            string ndValue = string.Empty;

            try
            {
                // Every analysis of the sample is visited. Only posted ones can be marked
                // complete, but all of them are counted below.
                for (int i = 0; i < theSample.Analyses.Count; i++)
                {
                    // Analyses not posted in this import keep their status.
                    if (distinctACodesArray.Contains(theSample.Analyses[i].AnalysisCode))
                    {
                        bool isResultPending = false;

                        for (int j = 0; j < theSample.Analyses[i].Analytes.Count; j++)
                        {
                            // An analyte without any result keeps its analysis pending.
                            if (theSample.Analyses[i].Analytes[j].Results.Count > 0)
                            {

                                // Any non-empty text counts as a result, including text such as
                                // "ND".
                                if (!string.IsNullOrEmpty(theSample.Analyses[i].Analytes[j].Results[0].Result))
                                {
                                    continue;
                                }
                                else if (theSample.Analyses[i].AnalysisCode.StartsWith("$", StringComparison.OrdinalIgnoreCase))
                                {
                                    string mdlValue = string.Empty;

                                    // The result's own MDL is used when set, for example after
                                    // dilution adjustment. Otherwise the analyte default AnlMDL is
                                    // used.
                                    mdlValue = string.IsNullOrEmpty(theSample.Analyses[i].Analytes[j].Results[0].MDL) ? theSample.Analyses[i].Analytes[j].AnlMDL : theSample.Analyses[i].Analytes[j].Results[0].MDL;
                                    // For example, an MCND value "<%MDL%" with MDL 0.5 gives
                                    // "<0.5". A template without the placeholder is copied as it
                                    // is.
                                    theSample.Analyses[i].Analytes[j].Results[0].Result = mcNDReplaceValue.Contains("%MDL%") ? mcNDReplaceValue.Replace("%MDL%", mdlValue) : mcNDReplaceValue;
                                }
                                else
                                {
                                    // A blank result in a non-"$" analysis keeps the analysis
                                    // pending and stops checking the rest of its analytes.
                                    isResultPending = true;
                                    break;
                                }
                            }
                            else
                            {
                                isResultPending = true;
                                break;
                            }
                        }

                        if (!isResultPending)
                        {
                            // Status 2 is set when no analyte is pending.
                            theSample.Analyses[i].Status = 2;
                        }

                        // An analysis still at AN_NONSTARTED after the check above keeps the
                        // sample from completing.
                        if (theSample.Analyses[i].Status == AnalysisStatus.AN_NONSTARTED)
                        {
                            hasPendingAnalysis = true;
                        }
                    }

                    // Every analysis with status above 0 counts, including ones not posted in this
                    // import.
                    if (theSample.Analyses[i].Status > AnalysisStatus.AN_NONSTARTED)
                    {
                        analysisCount++;
                    }
                }

                // The sample moves from "I" to "C" only when every analysis has status above 0 and
                // none of the posted analyses is still at 0.
                if (!hasPendingAnalysis && analysisCount > 0)
                {
                    // For example, a sample at "I" with 3 analyses, all with status above 0,
                    // becomes "C". With 2 of 3 above 0 it stays "I".
                    if (theSample.SStatus == "I" && analysisCount == theSample.Analyses.Count)
                    {
                        theSample.SStatus = "C";
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return theSample;
        }
        
        /// <summary>
        /// Checks if there is any location based specification present for provide analysis code and analyte code
        /// </summary>
        /// <param name="locCode"></param>
        /// <param name="strAnalysisCode"></param>
        /// <param name="strAnlName"></param>
        private object CheckLocationSpecsPresent(string locCode, string strAnalysisCode, string strAnlName)
        {
            string strQuery = string.Empty;

            // The platform flag chooses between the RESULTSPECS and RLTSPECS tables, with matching
            // column names.
            if (SIMC.use_62_platform)
            {
                // The location code has its quotes doubled here. The analysis code and analyte
                // name arrive already doubled from CheckSpecifications.
                strQuery = "SELECT COUNT(*) FROM RESULTSPECS WHERE OBJECTID='" + CommonFunctions.FixSingleQuotes4SQL(locCode ?? string.Empty) + "' AND ANALYSISCODE='" + strAnalysisCode + "'";
                // The analyte filter is added only when an analyte name is given.
                strQuery += (!string.IsNullOrEmpty(strAnlName) ? " AND ANALYTENAME = '" + strAnlName + "'" : "");
            }
            else
            {
                strQuery = "SELECT COUNT(*) FROM RLTSPECS WHERE LOCCODE='" + CommonFunctions.FixSingleQuotes4SQL(locCode ?? string.Empty) + "' AND ACODE='" + strAnalysisCode + "'";
                strQuery += (!string.IsNullOrEmpty(strAnlName) ? " AND ANLNAME = '" + strAnlName + "'" : "");
            }

            // Returns the COUNT value as an object. The caller treats null or 0 as no location
            // specification.
            return theConnection.ExecuteScalar(CommandType.Text, strQuery);
        }

        /// <summary>
        /// Runs specification manager and updates violation information into result. An analyte
        /// whose check fails is logged, and the other analytes and samples are still checked.
        /// </summary>
        private void CheckSpecifications()
        {
            for (int i = 0; i < theSIMC.SampGroup.Samps.Count; i++)
            {
                for (int a = 0; a < theSIMC.SampGroup.Samps[i].Analyses.Count; a++)
                {
                    for (int b = 0; b < theSIMC.SampGroup.Samps[i].Analyses[a].Analytes.Count; b++)
                    {
                        try
                        {
                            // The location code decides whether location-based or analysis-based
                            // specifications apply.
                            string strLocationCode = theSIMC.SampGroup.Samps[i].LocCode;
                            // Quotes are already doubled here and are doubled again for ANALYTE
                            // below.
                            string strAnalysiscode = CommonFunctions.FixSingleQuotes4SQL(theSIMC.SampGroup.Samps[i].Analyses[a].AnalysisCode);
                            string strAnlName = CommonFunctions.FixSingleQuotes4SQL(theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].AnalyteName);
                            string strResult = theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].Results[0].Result;

                            // A count above 0 means specifications exist for this location, code
                            // and analyte.
                            object blnIsLocationBasedSpecPresent = CheckLocationSpecsPresent(strLocationCode, strAnalysiscode, strAnlName);

                            ElroVel.Result objSpecResult;
                            int intViolationType;
                            string strViolationValue = string.Empty;

                            // Location specifications take precedence over analysis specifications
                            // for this analyte.
                            if (blnIsLocationBasedSpecPresent != null && Convert.ToInt32(blnIsLocationBasedSpecPresent) > 0)
                            {
                                objSpecResult = new ElroVel.Result();
                                // A new specification engine is built for each analyte and checks
                                // a single result.
                                ElroVel.LocationSpecs objSpecEngine = new ElroVel.LocationSpecs(theConnection);
                                objSpecEngine.Use_62_Platform = SIMC.use_62_platform;

                                objSpecResult.ACODE = strAnalysiscode;
                                objSpecResult.ANALYTE = CommonFunctions.FixSingleQuotes4SQL(strAnlName);
                                // For location checks the SAMPNO field carries the location code.
                                objSpecResult.SAMPNO = strLocationCode;

                                if (theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].Results.Count > 0)
                                {
                                    objSpecResult.RESULT = strResult;
                                }

                                objSpecEngine.TheResultList.Add(objSpecResult);

                                intViolationType = 0;
                                // When Validate returns false, no violation is recorded and
                                // intViolationType stays 0.
                                if (objSpecEngine.Validate())
                                {
                                    strViolationValue = objSpecEngine.TheResultList[0].VIOLVALUE;
                                    intViolationType = objSpecEngine.TheResultList[0].VIOLTYPE;
                                }
                            }
                            else
                            {
                                objSpecResult = new ElroVel.Result();
                                ElroVel.AnalysisSpecs objSpecEngine = new ElroVel.AnalysisSpecs(theConnection);
                                objSpecEngine.Use_62_Platform = SIMC.use_62_platform;

                                objSpecResult.ACODE = strAnalysiscode;
                                objSpecResult.ANALYTE = CommonFunctions.FixSingleQuotes4SQL(strAnlName);
                                // Analysis-level checks pass the fixed word "ANALYSIS" in SAMPNO.
                                objSpecResult.SAMPNO = "ANALYSIS";
                                objSpecResult.RESULT = strResult;

                                objSpecEngine.TheResultList.Add(objSpecResult);

                                intViolationType = 0;
                                if (objSpecEngine.Validate())
                                {
                                    strViolationValue = objSpecEngine.TheResultList[0].VIOLVALUE;
                                    intViolationType = objSpecEngine.TheResultList[0].VIOLTYPE;
                                }
                            }
                            if (theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].Results.Count > 0)
                            {
                                // 0 means no violation. In that case only the date is reset, to
                                // SIMC.minDate.
                                theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].Results[0].VIOLType = intViolationType;
                                if (intViolationType > 0)
                                {
                                    theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].Results[0].VIOLValue = strViolationValue;
                                    // A violation records the value, the current time and the
                                    // logged-on user's initials.
                                    theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].Results[0].VIOLDate = DateTime.Now;
                                    theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].Results[0].VIOLUser = LogonInfo.UserInitials;
                                }
                                else
                                {
                                    theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].Results[0].VIOLDate = SIMC.minDate;
                                }
                            }
                            else
                            {
                                theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].Results[0].RModDate = SIMC.minDate;
                                theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].Results[0].VIOLType = intViolationType;
                                if (intViolationType > 0)
                                {
                                    theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].Results[0].VIOLValue = strViolationValue;
                                    theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].Results[0].VIOLDate = DateTime.Now;
                                    theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].Results[0].VIOLUser = LogonInfo.UserInitials;
                                }
                                else
                                {
                                    theSIMC.SampGroup.Samps[i].Analyses[a].Analytes[b].Results[0].VIOLDate = SIMC.minDate;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.INFO.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets a data table populated through samle analyses and sample list
        /// </summary>
        /// <returns>A data table populated with samle and analyses</returns>
        private DataTable FillRLSMPANLTable()
        {
            // Comma-separated, quoted list of the sample numbers in theSIMC.
            string strSampList = string.Empty;
            string sqlString = string.Empty;
            DataTable dtPAMAnalysis = new DataTable();

            try
            {
                // With no samples no query runs, and an empty table is returned.
                if (theSIMC.SampGroup.Samps.Count > 0)
                {
                    for (int i = 0; i < theSIMC.SampGroup.Samps.Count; i++)
                    {
                        // Each number is quoted with its quotes doubled. A null number becomes an
                        // empty string.
                        strSampList += "'" + CommonFunctions.FixSingleQuotes4SQL(theSIMC.SampGroup.Samps[i].SampNo ?? string.Empty) + "',";
                    }
                    // Drops the trailing comma. For example, "'A','B'," becomes "'A','B'".
                    strSampList = strSampList.Substring(0, strSampList.LastIndexOf(','));

                    if (!string.IsNullOrEmpty(strSampList))
                    {
                        // One query fetches the RLSMPANL rows of every sample in theSIMC.
                        sqlString = "SELECT * FROM RLSMPANL WHERE SAMPNO IN (" + strSampList + ")";
                        dtPAMAnalysis = theConnection.ExecuteDataSet(CommandType.Text, sqlString).Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // An empty table, without columns, when there were no samples.
            return dtPAMAnalysis;
        }

        /// <summary>
        /// To remove PAM analysis from SIMC found in NGII XML
        /// </summary>
        private void FilterPAMAnalysis()
        {
            string strCondition = string.Empty;

            try
            {
                // RLSMPANL rows for every loaded sample, read once and filtered in memory below.
                DataTable dt = FillRLSMPANLTable();

                foreach (Sample sampObj in theSIMC.SampGroup.Samps)
                {
                    strCondition = "SAMPNO ='" + sampObj.SampNo + "'";
                    DataRow[] dr = dt.Select(strCondition);

                    // A sample with no RLSMPANL rows keeps all its analytes.
                    if (dr.Length > 0)
                    {
                        foreach (AssignedAnalysis anlObj in sampObj.Analyses)
                        {
                            strCondition = "SAMPNO ='" + sampObj.SampNo + "' AND ACODE ='" + anlObj.AnalysisCode + "'";
                            DataRow[] drRow = dt.Select(strCondition);

                            // Only "$" analyses that have RLSMPANL rows for this sample are
                            // filtered. Other analyses keep all their analytes.
                            if (drRow.Length > 0 && anlObj.AnalysisCode.StartsWith("$", StringComparison.OrdinalIgnoreCase))
                            {
                                List<ComponentAnalyte> ltAnalytes = new List<ComponentAnalyte>();
                                foreach (ComponentAnalyte compAnlObj in anlObj.Analytes)
                                {
                                    // Each analyte must have its own RLSMPANL row for this sample,
                                    // analysis code and analyte name to be kept.
                                    strCondition = "SAMPNO ='" + sampObj.SampNo + "' AND ACODE ='" + compAnlObj.ACode + "' AND ANALYTE ='" + CommonFunctions.FixSingleQuotes4SQL(compAnlObj.AnalyteName) + "'";
                                    DataRow[] drRows = dt.Select(strCondition);
                                    if (drRows.Length == 0)
                                    {
                                        // Analytes are collected first and removed afterwards,
                                        // because removing while the collection is enumerated
                                        // would fail.
                                        ltAnalytes.Add(compAnlObj);
                                    }
                                }

                                for (int i = 0; i < ltAnalytes.Count; i++)
                                {
                                    // Removes the analyte from the same sample and analysis
                                    // objects that are being enumerated, found again through
                                    // IndexOf.
                                    theSIMC.SampGroup.Samps[theSIMC.SampGroup.Samps.IndexOf(sampObj)].Analyses[sampObj.Analyses.IndexOf(anlObj)].Analytes.Remove(ltAnalytes[i]);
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
        }

        /// <summary>
        /// Sets configuration settings from database
        /// </summary>
        private void SetConfiguration()
        {
            // Without the NGIIConfiguration table nothing is set, and every field keeps its
            // default.
            if (dsNGIIConfig.Tables.Contains("NGIIConfiguration"))
            {
                // The interface name is copied into theParameters for
                // SetInstrumentInterfacedllPath.
                theParameters.InterfaceName = dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["NGIIInterface"].ToString();
                // Kept as text. GetResult reads the configuration directly instead.
                ConfigMDL = dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["LessThanMDLValues"].ToString();
                ConfigZero = dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["LessThanOrEqualToZeroValues"].ToString();

                // When NoDisplay is "NO" and the configuration value is neither YES nor NO, the
                // current DisplayResultDataForReview value is kept.
                if (theParameters.NoDisplay.Equals("NO"))
                {
                    string strDisplay = dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["DisplayResultDataForReview"].ToString();
                    if (strDisplay.ToUpperInvariant().Equals("YES"))
                    {
                        theParameters.DisplayResultDataForReview = true;
                    }
                    else if (strDisplay.ToUpperInvariant().Equals("NO"))
                    {
                        theParameters.DisplayResultDataForReview = false;
                    }
                }
                else
                {
                    // Any NoDisplay value other than "NO" turns the preview off.
                    theParameters.DisplayResultDataForReview = false;
                }

                // Any value other than YES, in any case, makes the preview read-only.
                if (dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["AllowToEditDisplayedResultData"].ToString().ToUpperInvariant().Equals("YES"))
                {
                    allowToEditResult = true;
                }
                else
                {
                    allowToEditResult = false;
                }

                // The log flags are only ever set to true, never reset.
                if (dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["LogRejectedSamples"].ToString().ToUpperInvariant().Equals("YES"))
                {
                    logRejectedSamples = true;
                }

                if (dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["LogRejectedAnalytes"].ToString().ToUpperInvariant().Equals("YES"))
                {
                    logRejectedAnalytes = true;
                }

                // For any value other than ANALYSIS-SAMPLE the format is SAMPLE-ANALYSIS. Single
                // component leaves it empty.
                if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("MULTICOMPONENT"))
                {
                    // Case does not matter. For example, "analysis-sample" selects analysis-first
                    // order.
                    if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["SampleDisplayFormat"]).ToUpperInvariant().Equals("ANALYSIS-SAMPLE"))
                    {
                        strSampleDisplayFormat = "ANALYSIS-SAMPLE";
                    }
                    else
                    {
                        strSampleDisplayFormat = "SAMPLE-ANALYSIS";
                    }
                }
            }
        }

        /// <summary>
        /// Creates table with columns Sampleno, Loccode, MappedFieldValue, SubDate and return it.
        /// Used by GenerateSIMCAndDoDataMapping method
        /// </summary>
        /// <returns></returns>
        private DataTable GetSampleTableSchema()
        {
            // Schema for the chooser rows. GetSampleDetail fills rows with the same column names.
            DataTable dt = new DataTable();

            try
            {
                // GetSampleNoFromMapSampleField renames the "MappedFieldValue" column while the
                // dialog is shown, so these names must stay as they are.
                DataColumn dc = new DataColumn("Sampleno", System.Type.GetType("System.String"));                
                dt.Columns.Add(dc);

                dc = new DataColumn("Loccode", System.Type.GetType("System.String"));                
                dt.Columns.Add(dc);

                dc = new DataColumn("MappedFieldValue", System.Type.GetType("System.String"));
                dt.Columns.Add(dc);

                // Typed as DateTime. Rows from samples without a submit date leave it null.
                dc = new DataColumn("Subdate", System.Type.GetType("System.DateTime"));
                dt.Columns.Add(dc);

            }
            catch
            {
                throw;
            }
            return dt;
        }

        /// <summary>
        /// Gets the sample list. 
        /// </summary>
        /// <returns></returns>
        private List<string> GetSampleList()
        {
            List<string> sampleList = new List<string>();
            string rawSampleNo = string.Empty;
            string strSampleNo = string.Empty;
            string strSampleMapFieldValue = string.Empty;
            string strAnalysisCode = string.Empty;

            try
            {
                // Without the LW_INTF_SAMPLE table an empty list is returned, and no samples are
                // loaded.
                if (dsTempNGIIXML.Tables.Count > 0 && dsTempNGIIXML.Tables.Contains("LW_INTF_SAMPLE"))
                {
                    foreach (DataRow drSample in dsTempNGIIXML.Tables["LW_INTF_SAMPLE"].Rows)
                    {                       
                        // The raw name stays the key in htMappedSample, even when SampleName is
                        // rewritten below.
                        rawSampleNo = Convert.ToString(drSample["SampleName"]);

                        if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
                        {
                            // Mapping on: the name is treated as a value of the configured sample
                            // field and looked up in the database.
                            if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["MapSampleFieldtoSampleID"]).ToUpperInvariant().Equals("YES"))
                            {
                                // Single component QA names carry a "_" suffix. For example,
                                // "AB12345_DUP" is looked up as "AB12345", and the suffix is put
                                // back afterwards.
                                if (IsQASuffix(rawSampleNo))
                                {
                                    strSampleMapFieldValue = Convert.ToString(rawSampleNo.Split('_')[0]);
                                }
                                else
                                {
                                    strSampleMapFieldValue = rawSampleNo;
                                }
                                // A value shaped like a sample number (two letters and five
                                // digits, for example AB12345) is used as is only when
                                // AcceptSampleIDAlso is YES. Otherwise it is still looked up
                                // through the mapped field.
                                if (IsSampleNo(strSampleMapFieldValue))
                                {
                                    if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["AcceptSampleIDAlso"]).ToUpperInvariant().Equals("YES"))
                                    {
                                        strSampleNo = strSampleMapFieldValue;
                                    }
                                    else
                                    {
                                        // Shaped like a sample number, but with AcceptSampleIDAlso
                                        // off it is still looked up through the mapped field.
                                        strSampleNo = GetSampleNoFromMapSampleField(strSampleMapFieldValue);
                                    }
                                }
                                else
                                {
                                    // Not shaped like a sample number, so only the mapped-field
                                    // lookup can resolve it.
                                    strSampleNo = GetSampleNoFromMapSampleField(strSampleMapFieldValue);
                                }

                                if (IsQASuffix(rawSampleNo))
                                {
                                    // The text after the first underscore. For example,
                                    // "AB12345_DUP" gives "DUP".
                                    string strQASuffix = Convert.ToString(rawSampleNo.Split('_')[1]);
                                    if (!string.IsNullOrEmpty(strSampleNo))
                                    {
                                        // SampleName is rewritten only when resolution succeeded,
                                        // so unresolved names stay raw and are rejected later.
                                        drSample["SampleName"] = strSampleNo + "_" + strQASuffix;
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(strSampleNo))
                                    {
                                        // Non-QA single component names are replaced by the
                                        // resolved sample number.
                                        drSample["SampleName"] = strSampleNo;
                                    }
                                }
                            }
                            else
                            {
                                // Mapping off: the instrument name itself is used as the sample
                                // number.
                                strSampleNo = rawSampleNo;
                            }
                        }
                        else
                        {
                            // The local name is the reverse of its meaning: true means the
                            // analysis code comes first.
                            bool sampleFirst = SampleNameOrderIsAnalysisFirst();

                            if (sampleFirst)
                            {
                                // The sample part follows the code. For example, "MET AB12345"
                                // gives "AB12345". A name without a space throws
                                // IndexOutOfRangeException.
                                strSampleMapFieldValue = Convert.ToString(rawSampleNo.Split(' ')[1]);
                            }
                            else
                            {
                                // Sample-first names take the part before the space.
                                strSampleMapFieldValue = Convert.ToString(rawSampleNo.Split(' ')[0]);
                            }

                            if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["MapSampleFieldtoSampleID"]).ToUpperInvariant().Equals("YES"))
                            {
                                if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["AcceptSampleIDAlso"]).ToUpperInvariant().Equals("YES"))
                                {
                                    if (IsSampleNo(strSampleMapFieldValue))
                                    {
                                        // Accepted directly because it already looks like a sample
                                        // number.
                                        strSampleNo = strSampleMapFieldValue;
                                    }
                                    else
                                    {
                                        strSampleNo = GetSampleNoFromMapSampleField(strSampleMapFieldValue);
                                    }
                                }
                                else
                                {
                                    // With AcceptSampleIDAlso off, every value is looked up
                                    // through the mapped field.
                                    strSampleNo = GetSampleNoFromMapSampleField(strSampleMapFieldValue);
                                }
                            }
                            else if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["AcceptSampleIDAlso"]).ToUpperInvariant().Equals("YES"))
                            {
                                if (IsSampleNo(strSampleMapFieldValue))
                                {
                                    strSampleNo = strSampleMapFieldValue;
                                }
                                else
                                {
                                    // Not shaped like a sample number, so the whole raw name (with
                                    // the analysis code) is used. It normally matches no loaded
                                    // sample and is rejected.
                                    strSampleNo = rawSampleNo;
                                }
                            }
                            else
                            {
                                // Neither mapping nor AcceptSampleIDAlso is set, so the sample
                                // part is used as the sample number as it stands.
                                strSampleNo = strSampleMapFieldValue;
                            }

                            string strCachedAnalysisCode = string.Empty;

                            if (sampleFirst)
                            {
                                // The analysis code is kept so the rewritten name keeps the same
                                // order and later splits still work.
                                strCachedAnalysisCode = Convert.ToString(rawSampleNo.Split(' ')[0]);
                                if (!string.IsNullOrEmpty(strSampleNo))
                                {
                                    // For example, "MET X1" resolving to AB12345 becomes "MET
                                    // AB12345".
                                    drSample["SampleName"] = strCachedAnalysisCode + " " + strSampleNo;
                                }
                            }
                            else
                            {
                                strCachedAnalysisCode = Convert.ToString(rawSampleNo.Split(' ')[1]);
                                if (!string.IsNullOrEmpty(strSampleNo))
                                {
                                    // Sample-first form. For example, "X1 MET" resolving to
                                    // AB12345 becomes "AB12345 MET".
                                    drSample["SampleName"] = strSampleNo + " " + strCachedAnalysisCode;
                                }
                            }
                        }

                        // The returned list has distinct, non-empty numbers. These are the samples
                        // theSIMC loads.
                        if (!string.IsNullOrEmpty(strSampleNo) && !sampleList.Contains(strSampleNo))
                        {
                            sampleList.Add(strSampleNo);
                        }

                        // An empty value is stored when resolution failed, and the preview
                        // receives this map.
                        if (!htMappedSample.ContainsKey(rawSampleNo))
                        {
                            htMappedSample.Add(rawSampleNo, strSampleNo);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return sampleList;
        }

        /// <summary>
        /// It checks whether sample name is of type regular sample name or QA
        /// </summary>
        /// <param name="Sample">sample name to be checked</param>
        /// <returns>boolean value specifying whether sample name is of type regular sample name or QA</returns>
        private bool IsQASuffix(string Sample)
        {
            // Names with a space have the multi component form and are never treated as QA names.
            // For example, "AB12345_DUP" is QA, and "MET AB_1" is not.
            if (!Sample.Contains(' '))
            {
                if (Sample.Contains('_'))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// It checks whether analyte is of type regular analyte name or QA
        /// </summary>
        /// <param name="analyte">Analyte name to be checked</param>
        /// <returns>boolean value specifying whether analyte is of type regular analyte name or QA</returns>
        private bool IsQAPrefix(string analyte)
        {

            // Any underscore, anywhere in the name, counts.
            if (analyte.Contains('_'))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        ///  It checks whether sample MAPPED FIELD is of type regular sample id or not
        /// </summary>
        /// <param name="strSampleNo">Sample MAPPED FIELD to be checked</param>
        /// <returns>Boolean value specifying whether sample MAPPED FIELD is of type regular sample id</returns>
        private bool IsSampleNo(string strSampleNo)
        {
            try
            {
                if (!string.IsNullOrEmpty(strSampleNo))
                {
                    // Exactly 7 characters: two letters and then five digits. For example,
                    // "AB12345" passes and "A123456" fails.
                    if (strSampleNo.Length == 7)
                    {
                        string prefix = strSampleNo.Substring(0, 2);
                        string number = strSampleNo.Substring(2, 5);

                        if (AllChar(prefix))
                        {
                            if (AllNumeric(number))
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // Any other length is rejected at once.
                        return false;
                    }
                }
            }
            catch
            {
                throw;
            }
            // Also reached for null or empty input and for 7-character values that fail either
            // check.
            return false;
        }

        /// <summary>
        /// Checks whether the string is numeric.
        /// </summary>
        /// <param name="inputString">string to be checked</param>
        /// <returns></returns>
        private bool AllNumeric(string inputString)
        {
            try
            {
                // Matches any non-digit, so an empty string counts as numeric.
                Regex objNotNumericPattern = new Regex("[^0-9]");
                if (objNotNumericPattern.IsMatch(inputString))
                {
                    return false;
                }
            }
            catch
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Checks whether the string is alphabet
        /// </summary>
        /// <param name="inputString">string to be checked</param>
        /// <returns></returns>
        private bool AllChar(string inputString)
        {
            try
            {
                // Any character that is not a letter (or the characters '|' and '^') makes the
                // result false.
                Regex objAlphaPattern = new Regex("[^a-z|^A-Z]");
                if (objAlphaPattern.IsMatch(inputString))
                {
                    return false;
                }
            }
            catch
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Checks whether Sample String is analysis first
        /// </summary>
        /// <returns></returns>
        private bool SampleNameOrderIsAnalysisFirst()
        {
            // The configuration is read on every call, and case does not matter. Any other value,
            // including empty, means sample first.
            if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["SampleDisplayFormat"]).ToUpperInvariant().Equals("ANALYSIS-SAMPLE"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Archive NGII XML
        /// Used by GenerateSIMCAndDoDataMapping method
        /// </summary>
        /// <param name="strXMLPath"></param>
        private void ArchieveXML(string strXMLPath)
        {
            string filePath = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(strXMLPath))
                {
                    // The folder text is passed through CommonFunctions.SetpathByID before use.
                    strXMLPath = CommonFunctions.SetpathByID(0, strXMLPath);
                    // The file name carries the current time to the second, in the form
                    // NGIIXML_yyyyMMddHHmmss.XML.
                    filePath = strXMLPath + @"\NGIIXML_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".XML";
                    // Writes the edited copy, so the archive shows resolved sample and analyte
                    // names and any preview edits.
                    dsTempNGIIXML.WriteXml(filePath);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// adjusts mdl value by the dilution factor
        /// </summary>
        /// <param name="theAssignedanalyses">AssignedAnalyses</param>
        /// <param name="tempSamp">Sample object</param>
        /// <param name="sampleID">LW_INTF_SAMPLE_ID of NGIIXML</param>
        private void AdjustMDLByDilutionFactor(ref AssignedAnalyses theAssignedanalyses, ref Sample tempSamp, string sampleID)
        {
            string strAcode = string.Empty;
            string strSampNo = string.Empty;
            string strAnlName = string.Empty;
            string strAnalysiscode = string.Empty;
            double dilFactor = 1;
            ComponentAnalyte tempComp = null;
            AssignedAnalysis tempAnl = null;

            try
            {
                if (dsTempNGIIXML.Tables.Contains("LW_ANALYTE_RESULT"))
                {
                    // All results of this instrument sample row.
                    DataRow[] tempAnalyteResult = dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Select("LW_INTF_SAMPLE_ID ='" + sampleID + "'");
                    // Column 1 of LW_INTF_SAMPLE is taken to be SampleName.
                    strSampNo = Convert.ToString(dsTempNGIIXML.Tables["LW_INTF_SAMPLE"].Select("LW_INTF_SAMPLE_ID ='" + sampleID + "'")[0][1]);

                    if (tempAnalyteResult.Length > 0)
                    {
                        for (int index = 0; index < tempAnalyteResult.Length; index++)
                        {
                            #region if MDL field
                            // When the instrument XML has an MDL column its values are copied, and
                            // DilFactor is not used for the MDL even if that column also exists.
                            if (tempAnalyteResult[index].Table.Columns.Contains("MDL"))
                            {
                                if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
                                {
                                    // Walks the sample's analyses until one is named like the
                                    // instrument analyte.
                                    for (int j = 0; j < theAssignedanalyses.Count; j++)
                                    {
                                        tempComp = null;
                                        tempAnl = theAssignedanalyses[j];

                                        if (tempAnl != null)
                                        {
                                            strAnlName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);

                                            // Single component matches on AnalysisName here, while
                                            // result mapping matches on AnalysisCode.
                                            if (tempAnl.AnalysisName.Equals(strAnlName))
                                            {
                                                // Single component analyses carry one analyte, so
                                                // the first one receives the value.
                                                tempComp = tempAnl.Analytes[0];
                                            }
                                            if (tempComp != null)
                                            {
                                                // The MDL text is copied as it is. The break stops
                                                // at the first matching analysis.
                                                tempComp.Results[0].MDL = Convert.ToString(tempAnalyteResult[index]["MDL"]);
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The analysis code is taken from the sample name after it was
                                    // rewritten, for example "MET" from "MET AB12345".
                                    strAnalysiscode = GetMultiComponentAcode(strSampNo);
                                    // Multi component: the analysis comes from the code in the
                                    // sample name, and the analyte is matched by name, ignoring
                                    // case.
                                    tempAnl = tempSamp.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == strAnalysiscode);

                                    if (tempAnl != null)
                                    {
                                        strAnlName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);
                                        tempComp = tempAnl.Analytes.FirstOrDefault(tempCompAnalyte => strAnlName.ToUpperInvariant() == tempCompAnalyte.AnalyteName.ToUpperInvariant());
                                        if (tempComp != null)
                                        {
                                            tempComp.Results[0].MDL = Convert.ToString(tempAnalyteResult[index]["MDL"]);
                                        }
                                    }
                                }
                            }
                            #endregion
                            #region if Dilution factor field
                            else if (tempAnalyteResult[index].Table.Columns.Contains("DilFactor"))
                            {
                                // The factor is parsed for each result. A value that is not a
                                // number throws, and the exception stops the mapping.
                                dilFactor = Convert.ToDouble(tempAnalyteResult[index]["DilFactor"]);
                                // A factor of 1 or less leaves the MDL as loaded.
                                if (dilFactor > 1)
                                {
                                    if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
                                    {
                                        for (int j = 0; j < theAssignedanalyses.Count; j++)
                                        {
                                            tempComp = null;
                                            tempAnl = theAssignedanalyses[j];

                                            if (tempAnl != null)
                                            {
                                                strAnlName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);

                                                if (tempAnl.AnalysisName.Equals(strAnlName))
                                                {
                                                    tempComp = tempAnl.Analytes[0];
                                                }
                                                if (tempComp != null)
                                                {
                                                    // The analyte's default MDL is scaled, not the
                                                    // current result MDL. For example, AnlMDL 0.5 with
                                                    // factor 10 gives "5".
                                                    tempComp.Results[0].MDL = Convert.ToString(Convert.ToDouble(tempComp.AnlMDL) * dilFactor);
                                                    break;
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        strAnalysiscode = GetMultiComponentAcode(strSampNo);
                                        tempAnl = tempSamp.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == strAnalysiscode);

                                        if (tempAnl != null)
                                        {
                                            strAnlName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);
                                            tempComp = tempAnl.Analytes.FirstOrDefault(tempCompAnalyte => strAnlName.ToUpperInvariant() == tempCompAnalyte.AnalyteName.ToUpperInvariant());
                                            if (tempComp != null)
                                            {
                                                // Same scaling for the matching multi component
                                                // analyte.
                                                tempComp.Results[0].MDL = Convert.ToString(Convert.ToDouble(tempComp.AnlMDL) * dilFactor);
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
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
        /// adjusts pql value by the dilution factor
        /// </summary>
        /// <param name="theAssignedanalyses">AssignedAnalyses</param>
        /// <param name="tempSamp">Sample object</param>
        /// <param name="sampleID">LW_INTF_SAMPLE_ID of NGIIXML</param>
        private void AdjustPQLByDilutionFactor(ref AssignedAnalyses theAssignedanalyses, ref Sample tempSamp, string sampleID)
        {
            string strAcode = string.Empty;
            string strSampNo = string.Empty;
            string strAnlName = string.Empty;
            string strAnalysiscode = string.Empty;
            double dilFactor = 1;
            ComponentAnalyte tempComp = null;
            AssignedAnalysis tempAnl = null;

            try
            {
                if (dsTempNGIIXML.Tables.Contains("LW_ANALYTE_RESULT"))
                {
                    DataRow[] tempAnalyteResult = dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Select("LW_INTF_SAMPLE_ID ='" + sampleID + "'");
                    strSampNo = Convert.ToString(dsTempNGIIXML.Tables["LW_INTF_SAMPLE"].Select("LW_INTF_SAMPLE_ID ='" + sampleID + "'")[0][1]);

                    if (tempAnalyteResult.Length > 0)
                    {
                        for (int index = 0; index < tempAnalyteResult.Length; index++)
                        {
                            #region if PQL field
                            // As for the MDL, a PQL column takes precedence over dilution scaling.
                            if (tempAnalyteResult[index].Table.Columns.Contains("PQL"))
                            {
                                if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
                                {
                                    for (int j = 0; j < theAssignedanalyses.Count; j++)
                                    {
                                        tempComp = null;
                                        tempAnl = theAssignedanalyses[j];

                                        if (tempAnl != null)
                                        {
                                            strAnlName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);

                                            if (tempAnl.AnalysisName.Equals(strAnlName))
                                            {
                                                tempComp = tempAnl.Analytes[0];
                                            }
                                            if (tempComp != null)
                                            {
                                                // The PQL text is copied without conversion.
                                                tempComp.Results[0].PQL = Convert.ToString(tempAnalyteResult[index]["PQL"]);
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    strAnalysiscode = GetMultiComponentAcode(strSampNo);
                                    tempAnl = tempSamp.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == strAnalysiscode);

                                    if (tempAnl != null)
                                    {
                                        strAnlName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);
                                        tempComp = tempAnl.Analytes.FirstOrDefault(tempCompAnalyte => strAnlName.ToUpperInvariant() == tempCompAnalyte.AnalyteName.ToUpperInvariant());
                                        if (tempComp != null)
                                        {
                                            tempComp.Results[0].PQL = Convert.ToString(tempAnalyteResult[index]["PQL"]);
                                        }
                                    }
                                }
                            }
                            #endregion
                            #region if Dilutionfactor field
                            else if (tempAnalyteResult[index].Table.Columns.Contains("DilFactor"))
                            {
                                dilFactor = Convert.ToDouble(tempAnalyteResult[index]["DilFactor"]);

                                // Factors of 1 or less leave the PQL as loaded.
                                if (dilFactor > 1)
                                {
                                    if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
                                    {
                                        for (int j = 0; j < theAssignedanalyses.Count; j++)
                                        {
                                            tempComp = null;
                                            tempAnl = theAssignedanalyses[j];

                                            if (tempAnl != null)
                                            {
                                                strAnlName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);

                                                if (tempAnl.AnalysisName.Equals(strAnlName))
                                                {
                                                    tempComp = tempAnl.Analytes[0];
                                                }
                                                if (tempComp != null)
                                                {
                                                    // Scales the analyte's default PQL. For example,
                                                    // AnlPQL 2 with factor 5 gives "10".
                                                    tempComp.Results[0].PQL = Convert.ToString(Convert.ToDouble(tempComp.AnlPQL) * dilFactor);
                                                    break;
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        strAnalysiscode = GetMultiComponentAcode(strSampNo);
                                        tempAnl = tempSamp.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == strAnalysiscode);

                                        if (tempAnl != null)
                                        {
                                            strAnlName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);
                                            tempComp = tempAnl.Analytes.FirstOrDefault(tempCompAnalyte => strAnlName.ToUpperInvariant() == tempCompAnalyte.AnalyteName.ToUpperInvariant());
                                            if (tempComp != null)
                                            {
                                                // Same scaling for multi component analytes matched
                                                // by name.
                                                tempComp.Results[0].PQL = Convert.ToString(Convert.ToDouble(tempComp.AnlPQL) * dilFactor);
                                            }
                                        }
                                    }


                                }
                            }
                            #endregion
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
        /// Maps the NGIIXML with lims object
        /// </summary>
        /// <param name="theAssignedanalyses">AssignedAnalyses</param>
        /// <param name="tempSamp">Sample object</param>
        /// <param name="sampleID">LW_INTF_SAMPLE_ID of NGIIXML</param>
        private void MappedAnalyteResult(AssignedAnalyses theAssignedanalyses, ref Sample tempSamp, string sampleID)
        {
            string strUnMappedAnalyteResult = string.Empty;
            string strSampNo = string.Empty;
            string strAnlName = string.Empty;
            string strAnalysiscode = string.Empty;
            ComponentAnalyte tempComp = null;
            AssignedAnalysis tempAnl = null;

            try
            {
                if (dsTempNGIIXML.Tables.Contains("LW_ANALYTE_RESULT"))
                {
                    // SampleName of this row, already rewritten by GetSampleList.
                    strSampNo = Convert.ToString(dsTempNGIIXML.Tables["LW_INTF_SAMPLE"].Select("LW_INTF_SAMPLE_ID ='" + sampleID + "'")[0][1]);
                    DataRow[] tempAnalyteResult = dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Select("LW_INTF_SAMPLE_ID ='" + sampleID + "'");
                    if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
                    {
                        // The QA suffix is removed, so rejected entries show the base sample
                        // number.
                        if (IsQASuffix(strSampNo))
                        {
                            strSampNo = Convert.ToString(strSampNo.Split('_')[0]);
                        }

                        if (tempAnalyteResult.Length > 0)
                        {
                            for (int index = 0; index < tempAnalyteResult.Length; index++)
                            {
                                tempComp = null;
                                tempAnl = null;
                                
                                // The first analysis whose code matches the analyte name wins.
                                for (int p = 0; p < theAssignedanalyses.Count; p++)
                                {
                                    tempAnl = theAssignedanalyses[p];
                                    if (tempAnl != null)
                                    {
                                        strAnlName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);
                                        // Single component match: the instrument analyte name
                                        // equals the analysis code, ignoring case, and the first
                                        // analyte of that analysis receives the value.
                                        if (tempAnl.AnalysisCode.ToUpperInvariant().Equals(strAnlName.ToUpperInvariant()))
                                        {
                                            // Single component analyses hold one analyte, so the
                                            // first one is taken.
                                            tempComp = tempAnl.Analytes[0];
                                            break;
                                        }
                                    }
                                }
                                
                                if (tempComp != null)
                                {
                                    // The result is set before the other columns, so a RESULT
                                    // column mapped by SetComponentResult overwrites the value
                                    // from GetResult.
                                    tempComp.Results[0].Result = GetResult(tempAnalyteResult[index]["ResultValue"].ToString(),tempComp.Results[0]);
                                    SetComponentResult(tempComp.Results[0], tempAnalyteResult, index);
                                    // The instrument's spelling of the name is written back after
                                    // the mapped values.
                                    tempComp.AnalyteName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);
                                }
                                else
                                {
                                    // For example, sample AB12345 with unknown analyte CU gives
                                    // "AB12345|CU".
                                    strUnMappedAnalyteResult = strSampNo + "|" + strAnlName;
                                    if (!strAnalyteList.Contains(strUnMappedAnalyteResult))
                                    {
                                        strAnalyteList.Add(strUnMappedAnalyteResult);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (tempAnalyteResult.Length > 0)
                        {
                            for (int index = 0; index < tempAnalyteResult.Length; index++)
                            {
                                tempComp = null;
                                tempAnl = null;
                                // The code comes from the sample name, so it is the same for every
                                // result of this sample.
                                strAnalysiscode = GetMultiComponentAcode(strSampNo);
                                // Both sides are upper-cased, so the code in the sample name may
                                // use any case.
                                tempAnl = tempSamp.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == strAnalysiscode.ToUpper());

                                // A missing analysis rejects no analytes individually; the rest of
                                // the sample is skipped.
                                if (tempAnl == null)
                                {
                                    break;
                                }
                                else
                                {
                                    strAnlName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);
                                    // Analyte names are compared in upper invariant case.
                                    tempComp = tempAnl.Analytes.FirstOrDefault(tempCompAnalyte => strAnlName.ToUpperInvariant() == tempCompAnalyte.AnalyteName.ToUpperInvariant());

                                    if (tempComp != null)
                                    {
                                        tempComp.Results[0].Result = GetResult(tempAnalyteResult[index]["ResultValue"].ToString(), tempComp.Results[0]);
                                        SetComponentResult(tempComp.Results[0], tempAnalyteResult, index);
                                        tempComp.AnalyteName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);
                                    }
                                    else if (tempAnl.AddComponentAnalyte_AddHoc)
                                    {
                                        ComponentResults newResults = new ComponentResults(theSIMC.TheUserInfo, theSIMC.TheConnection);
                                        ComponentResult newResult = new ComponentResult(theSIMC.TheUserInfo, theSIMC.TheConnection);
                                        // The new result gets one replicate result, as the other
                                        // results of the analysis are expected to have.
                                        newResult.TheReplicateResults.Add(new ReplicateResult(theSIMC.TheUserInfo, theSIMC.TheConnection));
                                        newResults.Add(newResult);

                                        ComponentAnalyte newAnalyte = new ComponentAnalyte();
                                        newAnalyte.ACode = tempAnl.AnalysisCode;
                                        newAnalyte.AnalyteName = strAnlName;
                                        // The new analyte takes its default MDL from the analysis
                                        // AMDL, which GetResult may compare with the value just
                                        // below.
                                        newAnalyte.AnlMDL = tempAnl.AMDL;
                                        newAnalyte.Results = newResults;

                                        newAnalyte.Results[0].Result = GetResult(tempAnalyteResult[index]["ResultValue"].ToString(), newAnalyte.Results[0]);
                                        // The new analyte is numbered after the existing ones. For
                                        // example, 3 existing analytes give RLTNumber 4.
                                        newAnalyte.Results[0].RLTNumber = tempAnl.Analytes.Count + 1;
                                        newAnalyte.Results[0].TheReplicateResults.RltNum = tempAnl.Analytes.Count + 1;
                                        SetComponentResult(newAnalyte.Results[0], tempAnalyteResult, index);
                                        newAnalyte.AnalyteName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);
                                        // Appended last, so its number follows the existing
                                        // analytes.
                                        tempAnl.Analytes.Add(newAnalyte);
                                    }
                                    else
                                    {
                                        // For example, "AB12345|MET|Cu". GetSampleNo removes the
                                        // code part from the sample name.
                                        strUnMappedAnalyteResult = GetSampleNo(strSampNo) + "|" + tempAnl.AnalysisCode + "|" + strAnlName;
                                        if (!strAnalyteList.Contains(strUnMappedAnalyteResult))
                                        {
                                            strAnalyteList.Add(strUnMappedAnalyteResult);
                                        }
                                    }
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
        }

        /// <summary>
        /// Gets AcodeValue in case of Mulicomponent
        /// Used by AdjustMDLByDilutionFactor, AdjustPQLByDilutionFactor, MappedAnalyteResult methods
        /// </summary>
        /// <param name="strSampleNo"></param>
        /// <returns></returns>
        private string GetMultiComponentAcode(string strSampleNo)
        {
            string analysiscode = string.Empty;

            try
            {
                // For example, "MET AB12345" in analysis-first order gives "MET", and "AB12345
                // MET" in sample-first order also gives "MET". A name without a space throws
                // IndexOutOfRangeException.
                if (SampleNameOrderIsAnalysisFirst())
                {
                    analysiscode = Convert.ToString(strSampleNo.Split(' ')[0]);
                }
                else
                {
                    analysiscode = Convert.ToString(strSampleNo.Split(' ')[1]);
                }
            }
            catch
            {
                throw;
            }
            return analysiscode;
        }

        /// <summary>
        /// Gets SampleNo
        /// </summary>
        /// <param name="strSampleNo"></param>
        /// <returns></returns>
        private string GetSampleNo(string strSampleNo)
        {
            string sampleNo = strSampleNo;

            try
            {
                // The opposite part to GetMultiComponentAcode. For example, "MET AB12345" in
                // analysis-first order gives "AB12345".
                if (SampleNameOrderIsAnalysisFirst())
                {
                    sampleNo = Convert.ToString(strSampleNo.Split(' ')[1]);
                }
                else
                {
                    sampleNo = Convert.ToString(strSampleNo.Split(' ')[0]);
                }
            }
            catch
            {
                throw;
            }
            return sampleNo;
        }

        /// <summary>
        /// Sets the component result
        /// </summary>
        /// <param name="theComponentResult"></param>
        /// <param name="drAnalyteResult"></param>
        /// <param name="iAnalyteResult"></param>
        private void SetComponentResult(ComponentResult theComponentResult, DataRow[] drAnalyteResult, int iAnalyteResult)
        {
            string strFldValue = string.Empty;

            try
            {
                // Position of the chosen row in the full table, so values can be read by column
                // index.
                int intRow = dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows.IndexOf(drAnalyteResult[iAnalyteResult]);

                // Every column except the ids, the result value and the analyte name goes to
                // MapComponentResult. Column names that match a result field, such as MDL, PQL or
                // UNIT, set that field, and other columns are ignored.
                for (int i = 0; i < drAnalyteResult[iAnalyteResult].ItemArray.Length; i++)
                {
                    if (dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName.ToUpperInvariant() != "LW_ANALYTE_RESULT_ID"
                        && dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName.ToUpperInvariant() != "LW_INTF_SAMPLE_ID"
                        && dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName.ToUpperInvariant() != "RESULTVALUE"
                        && dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName.ToUpperInvariant() != "ANALYTENAME"
                        )
                    {
                        // Read as text. DBNull becomes an empty string, which the typed fields in
                        // MapComponentResult skip.
                        strFldValue = Convert.ToString(dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Rows[intRow][i]);
                        MapComponentResult(theComponentResult, dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Columns[i].ColumnName.ToUpperInvariant(), strFldValue);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// maps the LW_PARAMETER in NGIIXML with LIMS Object as per configuration settings
        /// </summary>
        /// <param name="tempSamp">Sample information</param>
        /// <param name="sampleID">LW_INTF_SAMPLE_ID of NGIIXML</param>
        private void MappedCustomData(ref Sample tempSamp, string sampleID)
        {
            string strCondition = string.Empty;

            try
            {
                // Without a CustomMapping table no custom data is mapped.
                if (dsNGIIConfig.Tables.Contains("CustomMapping"))
                {
                    foreach (DataRow drCustomMapping in dsNGIIConfig.Tables["CustomMapping"].Rows)
                    {
                        // ParamParentType selects which id column of LW_PARAMETER the filter uses.
                        // Types not listed leave the previous condition in place.
                        if (drCustomMapping["ParamParentType"].ToString().Equals("LW_INTF_SAMPLE"))
                        {
                            if (dsTempNGIIXML.Tables["LW_PARAMETER"].Columns.Contains("LW_INTF_SAMPLE_ID"))
                            {
                                // Parameters attached to this instrument sample row.
                                strCondition = "LW_INTF_SAMPLE_ID ='" + sampleID + "'";
                            }
                        }
                        else if (drCustomMapping["ParamParentType"].ToString().Equals("LW_ANALYTE_RESULT"))
                        {
                            if (dsTempNGIIXML.Tables["LW_PARAMETER"].Columns.Contains("LW_ANALYTE_RESULT_ID"))
                            {
                                strCondition = "LW_ANALYTE_RESULT_ID ='" + sampleID + "'";
                            }
                        }
                        else if (drCustomMapping["ParamParentType"].ToString().Equals("LW_INTF_DATA_SET"))
                        {
                            if (dsTempNGIIXML.Tables["LW_PARAMETER"].Columns.Contains("LW_INTF_DATA_SET_ID"))
                            {
                                strCondition = "LW_INTF_DATA_SET_ID ='" + sampleID + "'";
                            }
                        }
                        else if (drCustomMapping["ParamParentType"].ToString().Equals("LW_INTERFACE_DATA"))
                        {
                            if (dsTempNGIIXML.Tables["LW_PARAMETER"].Columns.Contains("LW_INTERFACE_DATA_ID"))
                            {
                                strCondition = "LW_INTERFACE_DATA_ID ='" + sampleID + "'";
                            }
                        }

                        // strCondition is not reset between mapping rows, so a row whose parent
                        // column is missing reuses the previous condition.
                        if (!string.IsNullOrEmpty(strCondition) && dsTempNGIIXML.Tables.Contains("LW_PARAMETER"))
                        {
                            // Parameters that match the condition. Each one whose name equals
                            // ParamName triggers one mapping.
                            DataRow[] tempdr = dsTempNGIIXML.Tables["LW_PARAMETER"].Select(strCondition);
                            if (tempdr.Length > 0)
                            {


                                for (int index = 0; index < tempdr.Length; index++)
                                {
                                    // Names are compared exactly, case included.
                                    if (drCustomMapping["ParamName"].ToString().Equals(tempdr[index]["name"].ToString()))
                                    {
                                        MapLIMSObject(drCustomMapping, ref tempSamp, sampleID, strCondition, Convert.ToString(tempdr[index]["name"]));
                                    }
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
        }

        /// <summary>
        /// maps the customfield with selected field from selected lims object
        /// </summary>
        /// <param name="drCustomMapping">CustomMapping tables row from NGII config XML</param>
        /// <param name="samp">Sample object</param>
        /// <param name="sampleID">LW_INTF_SAMPLE_ID of NGIIXML</param>
        /// <param name="strCondition">Condition to get Parameter field's value</param>
        /// <param name="strParamName">Parameter Name in NGIIXML</param>
        private void MapLIMSObject(DataRow drCustomMapping, ref Sample samp, string sampleID, string strCondition, string strParamName)
        {
            string strAnlName = string.Empty;
            string strAnalysiscode = string.Empty;
            string strUnMappedAnalyteResult = string.Empty;
            string strSampNo = string.Empty;
            string strParamValue = string.Empty;
            AssignedAnalysis TempAssignedAnalysis = null;
            ComponentAnalyte TempComponentAnalyte = null;
            try
            {
                // LIMSObject picks the target object, Detail1 the kind of field, Detail2 the field
                // or form name, and Detail3 the special-info field name.
                string strLIMSObject = Convert.ToString(drCustomMapping["LIMSObject"]);
                string strDetail1 = Convert.ToString(drCustomMapping["Detail1"]);
                string strDetail2 = Convert.ToString(drCustomMapping["Detail2"]);
                string strDetail3 = Convert.ToString(drCustomMapping["Detail3"]);

                // A mapping row without Detail1 does nothing.
                if (!string.IsNullOrEmpty(strDetail1))
                {
                    switch (strLIMSObject.ToUpperInvariant())
                    {
                        case "SAMPLE_GROUP":
                            switch (strDetail1.ToUpperInvariant())
                            {
                                case "COMMENT":
                                    // The group and its first comment are created on demand. Only
                                    // comment 0 is written.
                                    if (theSIMC.SampGroup.TheGroups.Count == 0)
                                    {
                                        theSIMC.SampGroup.TheGroups.Add(new Group(theSIMC.TheUserInfo, theSIMC.TheConnection));
                                    }
                                    if (theSIMC.SampGroup.TheGroups[0].TheComments.Count == 0)
                                    {
                                        theSIMC.SampGroup.TheGroups[0].TheComments.Add(new Comment(theSIMC.TheUserInfo, theSIMC.TheConnection));
                                    }
                                    theSIMC.SampGroup.TheGroups[0].TheComments[0].TheComment = strParamValue;

                                    break;
                                case "SPECIAL_INFO":
                                    // Only the first special-info form of the first group is
                                    // checked, and only when its name equals Detail2.
                                    if (theSIMC.SampGroup.TheGroups.Count > 0 && theSIMC.SampGroup.TheGroups[0].GroupSIForms.Count > 0
                                        && theSIMC.SampGroup.TheGroups[0].GroupSIForms[0].SIFormName.Equals(strDetail2) && theSIMC.SampGroup.TheGroups[0].GroupSIForms[0].TheSIFields.Count > 0)
                                    {
                                        foreach (SIField theField in theSIMC.SampGroup.TheGroups[0].GroupSIForms[0].TheSIFields)
                                        {
                                            // The first field named Detail3 receives the value.
                                            if (theField.Name.Equals(strDetail3))
                                            {
                                                theField.CurrentValue = strParamValue;
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case "SAMPLE":
                            switch (strDetail1.ToUpperInvariant())
                            {
                                case "STANDARD_FIELD":
                                    // Detail2 names the sample property, for example LOCCODE.
                                    // Names not listed in MapSampleFields are ignored.
                                    MapSampleFields(ref samp, strDetail2, strParamValue);

                                    break;
                                case "SPECIAL_INFO":
                                    // Only the sample's first special-info form is used, and only
                                    // when its name equals Detail2.
                                    if (samp.SampleSIForms.Count > 0 && samp.SampleSIForms[0].SIFormName.Equals(strDetail2) && samp.SampleSIForms[0].TheSIFields.Count > 0)
                                    {
                                        foreach (SIField thefield in samp.SampleSIForms[0].TheSIFields)
                                        {
                                            if (thefield.Name.Equals(strDetail3))
                                            {
                                                thefield.CurrentValue = strParamValue;
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                case "COMMENT":
                                    // A comment object is created when the sample has none. Only
                                    // the first comment is set.
                                    if (samp.TheComments.Count == 0)
                                    {
                                        samp.TheComments.Add(new Comment(theSIMC.TheUserInfo, theSIMC.TheConnection));
                                    }
                                    samp.TheComments[0].TheComment = strParamValue;

                                    break;
                                case "USER_FIELD":
                                    // A user field object is created when the sample has none, and
                                    // only the first one is written.
                                    if (samp.SampleUserFields.Count == 0)
                                    {
                                        samp.SampleUserFields.Add(new UserField(theSIMC.TheConnection));
                                    }
                                    UserField theUserFld = samp.SampleUserFields[0];
                                    // The value is read again with the parameter name added to the
                                    // filter. Quotes in the name are doubled.
                                    DataRow[] drParamValue = dsTempNGIIXML.Tables["LW_PARAMETER"].Select(strCondition + " AND name = '" + CommonFunctions.FixSingleQuotes4SQL(strParamName) + "'");
                                    if (drParamValue.Length > 0)
                                    {
                                        strParamValue = Convert.ToString(drParamValue[0]["LW_PARAMETER_Text"]);
                                    }
                                    // Detail2 names the user field property, for example
                                    // CURRENTVALUE.
                                    MapUserField(ref theUserFld, strDetail2, strParamValue);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case "ANALYSIS":
                            switch (strDetail1.ToUpperInvariant())
                            {
                                case "COMMENT":
                                    // The same comment text is written to every analysis of the
                                    // sample.
                                    if (samp.Analyses.Count > 0)
                                    {
                                        foreach (AssignedAnalysis TempAnl in samp.Analyses)
                                        {
                                            if (TempAnl.TheComments.Count == 0)
                                            {
                                                TempAnl.TheComments.Add(new Comment(theSIMC.TheUserInfo, theSIMC.TheConnection));
                                            }
                                            TempAnl.TheComments[0].TheComment = strParamValue;
                                        }
                                    }
                                    break;
                                case "SPECIAL_INFO":
                                    foreach (AssignedAnalysis TempAnl in samp.Analyses)
                                    {
                                        // Each analysis is checked on its first special-info form
                                        // only.
                                        if (TempAnl.AnlSIForms.Count > 0 && TempAnl.AnlSIForms[0].SIFormName.Equals(strDetail2) && TempAnl.AnlSIForms[0].TheSIFields.Count > 0)
                                        {
                                            foreach (SIField thefield in TempAnl.AnlSIForms[0].TheSIFields)
                                            {
                                                if (thefield.Name.Equals(strDetail3))
                                                {
                                                    thefield.CurrentValue = strParamValue;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case "RESULT":
                            switch (strDetail1.ToUpperInvariant())
                            {
                                case "STANDARD_FIELD":
                                    // The value is fetched per analyte result, because
                                    // GetParamValue looks it up by analyte result id.
                                    if (samp.Analyses.Count > 0)
                                    {
                                        // SampleName of this row, used to get the multi component
                                        // analysis code.
                                        strSampNo = Convert.ToString(dsTempNGIIXML.Tables["LW_INTF_SAMPLE"].Select("LW_INTF_SAMPLE_ID ='" + sampleID + "'")[0][1]);
                                        DataRow[] tempAnalyteResult = dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Select("LW_INTF_SAMPLE_ID ='" + sampleID + "'");
                                        if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
                                        {
                                            if (tempAnalyteResult.Length > 0)
                                            {
                                                for (int index = 0; index < tempAnalyteResult.Length; index++)
                                                {
                                                    foreach (AssignedAnalysis TempAnl in samp.Analyses)
                                                    {
                                                        TempComponentAnalyte = null;
                                                        if (TempAnl != null)
                                                        {
                                                            strAnlName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);
                                                            // The analysis code must equal the analyte name
                                                            // exactly, case included.
                                                            if (TempAnl.AnalysisCode.Equals(strAnlName))
                                                            {
                                                                TempComponentAnalyte = TempAnl.Analytes[0];
                                                                // Fetches the parameter value for this analyte
                                                                // result. GetParamValue swaps the id in the
                                                                // condition.
                                                                strParamValue = GetParamValue(strCondition, strParamName, tempAnalyteResult, index);
                                                            }

                                                            if (TempComponentAnalyte != null)
                                                            {
                                                                // Detail2 names the result field, for example MDL or
                                                                // UNIT.
                                                                MapComponentResult(TempComponentAnalyte.Results[0], strDetail2, strParamValue);

                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (tempAnalyteResult.Length > 0)
                                            {
                                                for (int index = 0; index < tempAnalyteResult.Length; index++)
                                                {
                                                    TempComponentAnalyte = null;
                                                    TempAssignedAnalysis = null;
                                                    // The code is taken from the sample name and is the
                                                    // same for every result of this sample.
                                                    strAnalysiscode = GetMultiComponentAcode(strSampNo);
                                                    TempAssignedAnalysis = samp.Analyses.FirstOrDefault(theAnl1 => theAnl1.AnalysisCode.ToUpper() == strAnalysiscode);

                                                    if (TempAssignedAnalysis != null)
                                                    {
                                                        strAnlName = Convert.ToString(tempAnalyteResult[index]["AnalyteName"]);
                                                        TempComponentAnalyte = TempAssignedAnalysis.Analytes.FirstOrDefault(tempCompAnalyte => strAnlName.ToUpperInvariant() == tempCompAnalyte.AnalyteName.ToUpperInvariant());

                                                        if (TempComponentAnalyte != null)
                                                        {
                                                            // The value is looked up per result, so each analyte
                                                            // gets its own parameter value.
                                                            strParamValue = GetParamValue(strCondition, strParamName, tempAnalyteResult, index);
                                                            MapComponentResult(TempComponentAnalyte.Results[0], strDetail2, strParamValue);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                // No action is defined for custom result fields.
                                case "CUSTOM_FIELD":
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the value of parameter field
        /// </summary>
        /// <param name="strCondition">Condition to get Parameter field's value</param>
        /// <param name="strParamName">Parameter name</param>
        /// <param name="drAnalyteResult">Analyte Results data rows</param>
        /// <param name="iAnalyteResult">Current analyte results row index </param>
        /// <returns>Parameter field's value</returns>
        private string GetParamValue(string strCondition, string strParamName, DataRow[] drAnalyteResult, int iAnalyteResult)
        {
            string strParamValue = string.Empty;
            try
            {
                string AnalyteResultId = Convert.ToString(drAnalyteResult[iAnalyteResult]["LW_ANALYTE_RESULT_ID"]);

                //strCondition is not working if trailing space is present in sampleid hence splitting condition and using AnalyteresutId
                string[] strAnarray = strCondition.Split(new string[] { "=" }, StringSplitOptions.None);

                // Keeps the column part of the condition and swaps in the analyte result id. For
                // example, "LW_INTF_SAMPLE_ID ='3'" becomes "LW_INTF_SAMPLE_ID ='17'".
                if (strAnarray.Length > 0)
                {
                    strCondition = strAnarray[0] + "='" + AnalyteResultId + "'";
                }

                // Parameters of this analyte result under the column named in the condition.
                DataRow[] tempdr2 = dsTempNGIIXML.Tables["LW_PARAMETER"].Select(strCondition);
                if (tempdr2.Length > 0)
                {

                    for (int index2 = 0; index2 < tempdr2.Length; index2++)
                    {
                        // The first parameter with this exact name wins.
                        if (strParamName.Equals(tempdr2[index2]["name"].ToString()))
                        {
                            strParamValue = Convert.ToString(tempdr2[index2]["LW_PARAMETER_Text"]);
                            break;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return strParamValue;
        }

        /// <summary>
        /// Maps the sample field from the selected argument to the sample argument
        /// </summary>
        /// <param name="samp">Sample object</param>
        /// <param name="strMappedField">Standard field in selected lims object</param>
        /// <param name="strValue">Value to be mapped</param>
        private void MapSampleFields(ref Sample samp, string strMappedField, string strValue)
        {
            try
            {
                // Names are matched exactly in upper case. Date, number and flag fields go through
                // Convert, which throws on text it cannot parse. Unknown names are ignored.
                switch (strMappedField)
                {
                    case "LOCCODE":
                        samp.LocCode = strValue;
                        break;
                    case "SSTATUS":
                        samp.SStatus = strValue;
                        break;
                    case "LOCDESCR":
                        samp.LocDescr = strValue;
                        break;
                    case "PROJECT":
                        samp.Project = strValue;
                        break;
                    case "REPNAME":
                        samp.RepName = strValue;
                        break;
                    case "INVNAME":
                        samp.InvName = strValue;
                        break;
                    case "LOGBATCH":
                        samp.LogBatch = strValue;
                        break;
                    case "LOGUSER":
                        samp.LogUser = strValue;
                        break;
                    case "SUBDATE":
                        // Convert.ToDateTime parses with the current culture.
                        samp.SubDate = Convert.ToDateTime(strValue);
                        break;
                    case "REPADD1":
                        samp.RepAdd1 = strValue;
                        break;
                    case "REPADD2":
                        samp.RepAdd2 = strValue;
                        break;
                    case "REPADD3":
                        samp.RepAdd3 = strValue;
                        break;
                    case "REPADD4":
                        samp.RepAdd4 = strValue;
                        break;
                    case "REPADD5":
                        samp.RepAdd5 = strValue;
                        break;
                    case "INVADD1":
                        samp.InvAdd1 = strValue;
                        break;
                    case "INVADD2":
                        samp.InvAdd2 = strValue;
                        break;
                    case "INVADD3":
                        samp.InvAdd3 = strValue;
                        break;
                    case "INVADD4":
                        samp.InvAdd4 = strValue;
                        break;
                    case "INVADD5":
                        samp.InvAdd5 = strValue;
                        break;
                    case "COLDATE":
                        samp.ColDate = Convert.ToDateTime(strValue);
                        break;
                    case "DUEDATE":
                        samp.DueDate = Convert.ToDateTime(strValue);
                        break;
                    case "RDUEDATE":
                        samp.RDueDate = Convert.ToDateTime(strValue);
                        break;
                    case "INVDATE":
                        samp.InvDate = Convert.ToDateTime(strValue);
                        break;
                    case "EXPDATE":
                        samp.ExpDate = Convert.ToDateTime(strValue);
                        break;
                    case "REPDATE":
                        samp.RepDate = Convert.ToDateTime(strValue);
                        break;
                    case "SAMPCOL":
                        samp.SampCol = strValue;
                        break;
                    case "PRICELIST":
                        samp.PriceList = strValue;
                        break;
                    case "PONUMBER":
                        samp.PONumber = strValue;
                        break;
                    case "BILLRATE":
                        // Parsed as double. An empty value throws, unlike the blank-skipping
                        // fields in MapComponentResult.
                        samp.BillRate = Convert.ToDouble(strValue);
                        break;
                    case "SIFORM":
                        samp.SIForm = strValue;
                        break;
                    case "INVNO":
                        samp.InvNo = Convert.ToInt32(strValue);
                        break;
                    case "OWNER":
                        samp.Owner = strValue;
                        break;
                    case "DOVAL":
                        samp.DoVal = Convert.ToBoolean(strValue);
                        break;
                    case "VALUSER":
                        samp.ValUser = strValue;
                        break;
                    case "VALDATE":
                        samp.ValDate = Convert.ToDateTime(strValue);
                        break;
                    case "DOSPEC":
                        samp.DoSpec = Convert.ToBoolean(strValue);
                        break;
                    case "DOINV":
                        samp.DoInv = Convert.ToBoolean(strValue);
                        break;
                    case "REPCOPIES":
                        samp.RepCopies = Convert.ToInt32(strValue);
                        break;
                    case "DCOPY":
                        samp.DCopy = Convert.ToBoolean(strValue);
                        break;
                    case "DUEOPT":
                        samp.DueOpt = strValue;
                        break;
                    case "HOLDDAYS":
                        samp.HoldDays = Convert.ToInt32(strValue);
                        break;
                    case "PRICEBYSAMPLE":
                        samp.PriceBySample = Convert.ToBoolean(strValue);
                        break;
                    case "SAMPLEPRICE":
                        samp.SamplePrice = Convert.ToDouble(strValue);
                        break;
                    case "SAMPLEPRICEISSET":
                        samp.SamplePriceIsSet = Convert.ToBoolean(strValue);
                        break;
                    case "READOWNER":
                        samp.ReadOwner = strValue;
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps the component result field from the selected argument to the component result argument
        /// </summary>
        /// <param name="theComponentResult">Component Result arguments</param>
        /// <param name="strDetail1">Standard field in selected lims object</param>
        /// <param name="strValue">Value to be mapped</param>
        private void MapComponentResult(ComponentResult theComponentResult, string strDetail1, string strValue)
        {
            try
            {
                // Field names are matched exactly. Typed fields skip blank values, so an empty
                // VIOLTYPE or RLTNUM leaves the current value in place, while text fields are
                // overwritten even with an empty string.
                switch (strDetail1)
                {
                    case "RESULT":
                        // The result text is replaced. A RESULT column mapped here overrides the
                        // GetResult value set earlier.
                        theComponentResult.Result = strValue;

                        break;
                    case "RESULT2":
                        theComponentResult.Result2 = strValue;

                        break;
                    case "QUALIFY":
                        theComponentResult.Qualify = strValue;

                        break;
                    case "MDL":
                        theComponentResult.MDL = strValue;

                        break;
                    case "VIOLTYPE":
                        if (string.IsNullOrEmpty(strValue))
                        {
                            break;
                        }
                        theComponentResult.VIOLType = Convert.ToInt32(strValue);

                        break;
                    case "VIOLVALUE":
                        theComponentResult.VIOLValue = strValue;

                        break;
                    case "VIOLDATE":
                        if (string.IsNullOrEmpty(strValue))
                        {
                            break;
                        }
                        theComponentResult.VIOLDate = Convert.ToDateTime(strValue);

                        break;
                    case "VIOLUSER":
                        theComponentResult.VIOLUser = strValue;

                        break;
                    case "RLTNUM":
                        if (string.IsNullOrEmpty(strValue))
                        {
                            break;
                        }
                        theComponentResult.RLTNumber = Convert.ToInt32(strValue);

                        break;
                    case "RMODDATE":
                        if (string.IsNullOrEmpty(strValue))
                        {
                            break;
                        }
                        theComponentResult.RModDate = Convert.ToDateTime(strValue);

                        break;
                    case "RMODUSER":
                        theComponentResult.RModUser = strValue;

                        break;
                    case "DILFACTOR":
                        if (string.IsNullOrEmpty(strValue))
                        {
                            break;
                        }
                        theComponentResult.DILFactor = Convert.ToDouble(strValue);

                        break;
                    case "RAWRESULT":
                        theComponentResult.RawResult = strValue;

                        break;
                    case "MEASUREMENTTIME":
                        if (string.IsNullOrEmpty(strValue))
                        {
                            break;
                        }
                        // A single measurement time sets both the start and end date.
                        theComponentResult.StartDate = Convert.ToDateTime(strValue);
                        theComponentResult.EndDate = Convert.ToDateTime(strValue);

                        break;

                    case "STARTDATE":
                        if (string.IsNullOrEmpty(strValue))
                        {
                            break;

                        }
                        theComponentResult.StartDate = Convert.ToDateTime(strValue);

                        break;
                    case "ENDDATE":
                        if (string.IsNullOrEmpty(strValue))
                        {
                            break;
                        }
                        theComponentResult.EndDate = Convert.ToDateTime(strValue);

                        break;
                    case "ANALYST":
                        theComponentResult.Analyst = strValue;

                        break;
                    case "PQL":
                        theComponentResult.PQL = strValue;

                        break;
                    case "RAWMDL":
                        theComponentResult.RawMDL = strValue;

                        break;
                    case "RAWPQL":
                        theComponentResult.RawPQL = strValue;

                        break;
                    case "RLTUNIT":
                    // RLTUNIT and UNIT both fill the result unit, so an instrument column named
                    // UNIT is mapped without configuration.
                    case "UNIT":
                        theComponentResult.RLTUnit = strValue;

                        break;
                    case "RLTSOURCE":
                        theComponentResult.RLTSource = strValue;

                        break;
                    case "RESULTPART":
                        theComponentResult.ResultPart = strValue;

                        break;
                    default:
                        break;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps the user field argument from the selected argument to the user field argument
        /// </summary>
        /// <param name="theUserField">User Field argument</param>
        /// <param name="strMappedField">Standard field in selected lims object</param>
        /// <param name="strValue">Value to be mapped</param>
        private void MapUserField(ref UserField theUserField, string strMappedField, string strValue)
        {
            try
            {
                // Names are matched exactly. WIDTH is parsed as an integer and throws on text.
                switch (strMappedField)
                {
                    case "ABBREVIATION":
                        theUserField.Abbreviation = strValue;
                        break;
                    case "DATATYPE":
                        theUserField.DataType = strValue;
                        break;
                    case "WIDTH":
                        theUserField.Width = Convert.ToInt32(strValue);
                        break;
                    case "CURRENTVALUE":
                        theUserField.CurrentValue = strValue;
                        break;
                    case "NAME":
                        theUserField.Name = strValue;
                        break;
                    default:
                        break;

                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps the Specialinfo field argument from the selected argument to the Specialinfo field argument
        /// </summary>
        /// <param name="theSIField">SIField argument</param>
        /// <param name="strMappedField">Standard field in selected lims object</param>
        /// <param name="strValue">Value to be mapped</param>
        private void MapSIField(ref SIField theSIField, string strMappedField, string strValue)
        {
            try
            {
                // Names are matched exactly. The numeric layout fields are parsed with
                // Convert.ToInt32, which throws on text.
                switch (strMappedField)
                {
                    case "SIFLDNUM":
                        theSIField.FieldNo = Convert.ToInt32(strValue);
                        break;
                    case "FLDTYPE":
                        theSIField.DataType = strValue;
                        break;
                    case "FLDVALUE":
                        theSIField.CurrentValue = strValue;
                        break;
                    case "NAME":
                        theSIField.Name = strValue;
                        break;
                    case "FLDTOP":
                        theSIField.FieldTop = Convert.ToInt32(strValue);
                        break;
                    case "FLDLEFT":
                        theSIField.FieldLeft = Convert.ToInt32(strValue);
                        break;
                    case "FLDFONTSIZE":
                        theSIField.FieldFontSize = Convert.ToInt32(strValue);
                        break;
                    case "FLDFONTCOLOR":
                        theSIField.FieldFontColor = Convert.ToInt32(strValue);
                        break;
                    case "FLDREQUIRED":
                        theSIField.FieldRequired = Convert.ToInt32(strValue);
                        break;
                    case "FLDFONTNAME":
                        theSIField.FieldFontName = strValue;
                        break;
                    case "CTLLENGTH":
                        theSIField.FieldLength = Convert.ToInt32(strValue);
                        break;
                    case "FLDOTHER":
                        theSIField.FieldOther = strValue;
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps the Analysis field argument from the selected argument to the Analysis field argument
        /// </summary>
        /// <param name="theAssignedAnalysis">Assigned Analysis argument</param>
        /// <param name="strDetail1">Standard field in selected lims object</param>
        /// <param name="strValue">Value to be mapped</param>
        private void MapAssignedAnalysis(AssignedAnalysis theAssignedAnalysis, string strDetail1, string strValue)
        {
            try
            {
                // Names are matched exactly. Date, number and flag fields are parsed with Convert
                // and throw on text.
                switch (strDetail1)
                {
                    case "ANALYSISCODE":
                        theAssignedAnalysis.AnalysisCode = strValue;
                        break;
                    case "ANALYSISNAME":
                        theAssignedAnalysis.AnalysisName = strValue;
                        break;
                    case "ASSIGNEDANALYST":
                        theAssignedAnalysis.Analyst = strValue;
                        break;
                    case "ASSIGNEDINSTR":
                        theAssignedAnalysis.AssignedInstr = strValue;
                        break;
                    case "SIFORM":
                        theAssignedAnalysis.SIForm = strValue;
                        break;
                    case "PRICE":
                        theAssignedAnalysis.Price = Convert.ToDouble(strValue);
                        break;
                    case "DEPT":
                        theAssignedAnalysis.Dept = strValue;
                        break;
                    case "DUEDATE":
                        theAssignedAnalysis.DueDate = Convert.ToDateTime(strValue);
                        break;
                    case "HOLDDAYS":
                        theAssignedAnalysis.HoldDays = Convert.ToInt32(strValue);
                        break;
                    case "PAMLIMITS":
                        theAssignedAnalysis.PAMLimits = Convert.ToBoolean(strValue);
                        break;
                    case "STATUS":
                        theAssignedAnalysis.Status = Convert.ToInt32(strValue);
                        break;
                    case "QABATCHED":
                        theAssignedAnalysis.QABatched = Convert.ToBoolean(strValue);
                        break;
                    case "VALIDATOR":
                        theAssignedAnalysis.Validator = strValue;
                        break;
                    case "VALDATE":
                        theAssignedAnalysis.ValDate = Convert.ToDateTime(strValue);
                        break;

                    case "ANLNUMBER":
                        theAssignedAnalysis.AnlNumber = Convert.ToInt32(strValue);
                        break;
                    case "PRICEISSET":
                        theAssignedAnalysis.PriceIsSet = Convert.ToBoolean(strValue);
                        break;
                    case "QUAL_TYPE":
                        theAssignedAnalysis.Qual_Type = strValue;
                        break;
                    case "RDUEDATE":
                        theAssignedAnalysis.RDueDate = Convert.ToDateTime(strValue);
                        break;
                    case "RLT_TYPE":
                        theAssignedAnalysis.Rlt_Type = strValue;
                        break;
                    case "RLT2_TYPE":
                        theAssignedAnalysis.Rlt2_Type = strValue;
                        break;
                    case "STUDYGROUPCODE":
                        theAssignedAnalysis.StudyGroupCode = strValue;
                        break;
                    case "CONTAINERCODE":
                        theAssignedAnalysis.ContainerCode = strValue;
                        break;
                    case "AMDL":
                        theAssignedAnalysis.AMDL = strValue;
                        break;
                    case "ISCALCTRIGGER":
                        theAssignedAnalysis.IsCalcTrigger = Convert.ToBoolean(strValue);
                        break;
                    case "ISCALCTARGET":
                        theAssignedAnalysis.IsCalcTarget = Convert.ToBoolean(strValue);
                        break;
                    case "ISXLCALCTRIGGER":
                        theAssignedAnalysis.IsXLCalcTrigger = Convert.ToBoolean(strValue);
                        break;
                    case "ISXLCALCTARGET":
                        theAssignedAnalysis.IsXLCalcTarget = Convert.ToBoolean(strValue);
                        break;
                    case "XLCALCULATIONCODE":
                        theAssignedAnalysis.XLCalculationCode = strValue;
                        break;
                    case "CALCULATIONFUNCTION":
                        theAssignedAnalysis.CalculationFunction = strValue;
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps the Anaylte field argument from the selected argument to the Analyte field argument
        /// </summary>
        /// <param name="theComponentAnalyte">Component Analyte argument</param>
        /// <param name="strDetail1">Standard field in selected lims object</param>
        /// <param name="strValue">Value to be mapped</param>
        private void MapComponentAnalyte(ComponentAnalyte theComponentAnalyte, string strDetail1, string strValue)
        {
            try
            {
                // Names are matched exactly. ANLNUM is parsed as an integer, and the rest are
                // copied as text.
                switch (strDetail1)
                {
                    case "ANALYTENAME":
                        theComponentAnalyte.AnalyteName = strValue;
                        break;
                    case "ANLNUM":
                        theComponentAnalyte.AnlNum = Convert.ToInt32(strValue);
                        break;
                    case "ANLABBR":
                        theComponentAnalyte.AnlAbbr = strValue;
                        break;
                    case "ANLMDL":
                        theComponentAnalyte.AnlMDL = strValue;
                        break;
                    case "CASNUMB":
                        theComponentAnalyte.CasNumb = strValue;
                        break;
                    case "ANLPQL":
                        theComponentAnalyte.AnlPQL = strValue;
                        break;
                    case "ANLUNIT":
                        theComponentAnalyte.AnlUnit = strValue;
                        break;
                    default:
                        break;

                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the SampleNumber mapped with the sample id in the NGIIXML and in LIMS
        /// </summary>
        /// <param name="strSampleMapFieldValue">Sample id in the NGIIXML</param>
        /// <returns>SampleNumber mapped with the sample id in the NGIIXML and in LIMS</returns>
        private string GetSampleNoFromMapSampleField(string strSampleMapFieldValue)
        {
            string SQLCondition = string.Empty;
            string strSampleNo = string.Empty;
            object objResult = null;
            string strSampleFieldMappedToID = string.Empty;
            string strMappedSelectOption = string.Empty;
            string sqlString = string.Empty;

            try
            {
                // Name of the SAMPLE or SUSERFLDS column that holds the instrument's identifier.
                strSampleFieldMappedToID = Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["SampleFieldMappedToID"]);
                // HIGHEST, LOWEST or SELECT, compared in upper case. Any other value resolves
                // nothing.
                strMappedSelectOption = Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["MappedSampleSelectOption"]);

                // An unattended run cannot show the chooser, so SELECT falls back to HIGHEST.
                if (theParameters.NoDisplay.Equals("YES") && strMappedSelectOption.ToUpperInvariant().Equals("SELECT"))
                {
                    strMappedSelectOption = "HIGHEST";
                }

                // Empty when the configured field is not a column of either table. The number then
                // stays empty and the sample is rejected.
                SQLCondition = GetQueryConditionFromSampleMapFieldID(strSampleFieldMappedToID, strSampleMapFieldValue);

                if (!string.IsNullOrEmpty(SQLCondition))
                {
                    switch (strMappedSelectOption.ToUpperInvariant())
                    {
                        case "HIGHEST":
                            // Takes the largest sample number among the matches, by the database's
                            // ordering of SAMPNO.
                            sqlString = "SELECT MAX(SAMPNO) " + SQLCondition;
                            objResult = theConnection.ExecuteScalar(CommandType.Text, sqlString);
                            // DBNull comes back when nothing matched, and the number then stays
                            // empty.
                            if (objResult != null && objResult != DBNull.Value)
                            {
                                strSampleNo = Convert.ToString(objResult);
                            }
                            break;

                        case "LOWEST":
                            // Takes the smallest sample number among the matches.
                            sqlString = "SELECT MIN(SAMPNO) " + SQLCondition;
                            objResult = theConnection.ExecuteScalar(CommandType.Text, sqlString);
                            if (objResult != null && objResult != DBNull.Value)
                            {
                                strSampleNo = Convert.ToString(objResult);
                            }
                            break;

                        case "SELECT":
                            sqlString = "SELECT SAMPNO " + SQLCondition;
                            DataTable dt = theConnection.ExecuteDataSet(CommandType.Text, sqlString).Tables[0];
                            // No match leaves the number empty.
                            if (dt.Rows.Count > 0)
                            {
                                if (dt.Rows.Count == 1)
                                {
                                    // A single match is used without asking.
                                    strSampleNo = Convert.ToString(dt.Rows[0][0]);
                                }
                                else
                                {
                                    foreach (DataRow dr in dt.Rows)
                                    {
                                        // A chooser row is built for each match, showing its
                                        // sample number, location, mapped value and submit date.
                                        DataRow drSampleDetail = GetSampleDetail(Convert.ToString(dr[0]), strSampleMapFieldValue);
                                        dtSample.Rows.Add(drSampleDetail);
                                    }

                                    // Renames the column so the chooser shows the mapped field
                                    // name. The name is restored and the rows cleared afterwards,
                                    // so the next dialog starts again from "MappedFieldValue".
                                    dtSample.Columns["MappedFieldValue"].ColumnName = strSampleFieldMappedToID;
                                    SampleList theSampleList = new SampleList(dtSample);
                                    theSampleList.ShowDialog();
                                    // The choice is read from the static Parameters.SampleNo after
                                    // the modal dialog closes.
                                    strSampleNo = Parameters.SampleNo;
                                    dtSample.Columns[strSampleFieldMappedToID].ColumnName = "MappedFieldValue";
                                    dtSample.Rows.Clear();

                                }
                            }
                            break;

                        // Select options other than the three above resolve no sample.
                        default:
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
            return strSampleNo;
        }

        /// <summary>
        /// Gets the query string based on sample map field id
        /// </summary>
        /// <param name="strSampleFieldMappedToID"></param>
        /// <param name="strSampleMapFieldValue"></param>
        /// <returns></returns>
        private string GetQueryConditionFromSampleMapFieldID(string strSampleFieldMappedToID, string strSampleMapFieldValue)
        {
            string strCondition = string.Empty;

            try
            {
                // The field name goes into the SQL only after it is found among the real columns.
                // SAMPLE is checked first.
                if (sampleColumnList.Contains(strSampleFieldMappedToID))
                {
                    // For example, field LOCCODE and value X1 give "FROM SAMPLE WHERE LOCCODE =
                    // 'X1'". Callers prefix the SELECT list.
                    strCondition = "FROM SAMPLE" + " WHERE " + strSampleFieldMappedToID + " = '" + CommonFunctions.FixSingleQuotes4SQL(strSampleMapFieldValue ?? string.Empty) + "'";
                }
                else if (sUserFldsColumnList.Contains(strSampleFieldMappedToID))
                {
                    // Same form against SUSERFLDS for user-defined sample fields.
                    strCondition = "FROM SUSERFLDS" + " WHERE " + strSampleFieldMappedToID + " = '" + CommonFunctions.FixSingleQuotes4SQL(strSampleMapFieldValue ?? string.Empty) + "'";
                }
            }
            catch
            {
                throw;
            }
            return strCondition;
        }

        /// <summary>
        /// Gets the Sample dataRow for a sample
        /// </summary>
        /// <param name="strSampleNo">Sample number</param>
        /// <param name="strMappedFieldValue">Sample id in the NGIIXML</param>
        /// <returns></returns>
        private DataRow GetSampleDetail(string strSampleNo, string strMappedFieldValue)
        {
            DataRow dr = null;
            string sqlString = string.Empty;

            try
            {
                // Reads the columns the chooser shows for one sample number.
                sqlString = "SELECT SAMPNO,LOCCODE,SUBDATE FROM SAMPLE WHERE SAMPNO='" + CommonFunctions.FixSingleQuotes4SQL(strSampleNo ?? string.Empty) + "'";
                DataSet ds = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(sqlString, dbType));
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // The row is created from dtSample but not added. The caller adds it.
                    dr = dtSample.NewRow();
                    dr["Sampleno"] = Convert.ToString(ds.Tables[0].Rows[0]["SAMPNO"]);
                    dr["Loccode"] = Convert.ToString(ds.Tables[0].Rows[0]["LOCCODE"]);
                    dr["MappedFieldValue"] = strMappedFieldValue;
                    // An empty submit date leaves Subdate null rather than failing the conversion.
                    if (!string.IsNullOrEmpty(Convert.ToString(ds.Tables[0].Rows[0]["SUBDATE"])))
                    {
                        dr["Subdate"] = Convert.ToDateTime(ds.Tables[0].Rows[0]["SUBDATE"]);
                    }
                }
            }
            catch
            {
                throw;
            }
            // null when the sample was not found.
            return dr;
        }

        /// <summary>
        /// Gets the result based on LessThanEqualsZero value and LessThanMDL value specified in configuration
        /// </summary>
        /// <param name="strResultValue">Result from NGIIXML</param>
        /// <param name="theComponentResult">Component Result object</param>
        /// <returns>Mapped result</returns>
        private string GetResult(string strResultValue, ComponentResult theComponentResult)
        {
            // Non-numeric input is returned unchanged.
            string strResult = strResultValue;

            string strSpecialCondValue = string.Empty;
            string strOption = string.Empty;

            try
            {
                // Non-numeric results such as "ND" are passed through unchanged.
                if (CheckItIsNumber(strResultValue))
                {
                    // Applies when the value is zero or negative and the setting is not blank. For
                    // example, "-0.2" with the setting "ND" gives "ND".
                    if (Convert.ToDecimal(strResultValue) <= decimal.Zero && !string.IsNullOrEmpty(Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["LessThanOrEqualToZeroValues"])))
                    {
                        strResult = Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["LessThanOrEqualToZeroValues"]);
                    }

                    decimal decMDL;

                    // The MDL comes from the result, which the dilution step may already have
                    // changed. A blank or non-numeric MDL skips this rule. The original value is
                    // compared, so for 0 with MDL 0.5 this rule overrides the zero rule when its
                    // setting is not blank.
                    if (decimal.TryParse(theComponentResult.MDL, out decMDL) && Convert.ToDecimal(strResultValue) < decMDL)
                    {
                        strSpecialCondValue = Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["LessThanMDLValues"]);
                        if (!string.IsNullOrEmpty(strSpecialCondValue))
                        {
                            // A value wrapped in percent signs names a result field. For example,
                            // "%MDL%" with MDL "0.5" gives "0.5". A blank field leaves the earlier
                            // result in place.
                            if (strSpecialCondValue.StartsWith("%") && strSpecialCondValue.EndsWith("%"))
                            {
                                strOption = strSpecialCondValue.Substring(1, strSpecialCondValue.Length - 2);
                                string strSpecialFldValue = GetComponentFieldValue(theComponentResult, strOption.ToUpperInvariant());
                                if (!string.IsNullOrEmpty(strSpecialFldValue))
                                {
                                    strResult = strSpecialFldValue;
                                }
                            }
                            else
                            {
                                // Any other text replaces the result. For example, "<MDL" gives
                                // "<MDL".
                                strResult = strSpecialCondValue;
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return strResult;
        }

        /// <summary>
        /// Gets component results field value
        /// </summary>
        /// <param name="theComponentResult">Component Result object</param>
        /// <param name="strFldName">Field name</param>
        /// <returns>Components Results Field value</returns>
        private string GetComponentFieldValue(ComponentResult theComponentResult, string strFldName)
        {
            string strFldValue = string.Empty;

            try
            {
                // Only these names are supported. Any other name returns empty, and GetResult then
                // keeps its current value.
                switch (strFldName)
                {
                    case "QUALIFY":
                        strFldValue = theComponentResult.Qualify;
                        break;
                    case "MDL":
                        strFldValue = theComponentResult.MDL;
                        break;
                    case "DILFACTOR":
                        // DILFactor is numeric and is converted with ToString, so a factor of 10
                        // gives "10".
                        strFldValue = theComponentResult.DILFactor.ToString();
                        break;
                    case "PQL":
                        strFldValue = theComponentResult.PQL;
                        break;
                    case "RAWMDL":
                        strFldValue = theComponentResult.RawMDL;
                        break;
                    case "RAWPQL":
                        strFldValue = theComponentResult.RawPQL;
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                throw;
            }
            return strFldValue;
        }

        /// <summary>
        /// Maps Sample, Analyte and Parameter field with lims object as per configuration
        /// </summary>
        private void ConditioningNGIIXMLBasedOnSample()
        {
            string strOldAnalyteName = string.Empty;
            string strNewAnalyteName = string.Empty;

            try
            {
                if (dsNGIIConfig.Tables.Contains("MappedAnalyte"))
                {
                    // QA prefix mappings, read once for all MappedAnalyte rows.
                    SortedList cachedQAParamMappingList = GetQAParamMappingList();
                    foreach (DataRow drConfig in dsNGIIConfig.Tables["MappedAnalyte"].Rows)
                    {
                        if (dsTempNGIIXML.Tables.Contains("LW_ANALYTE_RESULT"))
                        {
                            // Instrument results whose analyte name equals this row's designation.
                            DataRow[] tempdr = dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Select("AnalyteName ='" + Convert.ToString(drConfig["InstrumentAnalyteDesignation"]) + "'");
                            if (tempdr.Length > 0)
                            {
                                for (int index = 0; index < tempdr.Length; index++)
                                {
                                    strOldAnalyteName = Convert.ToString(tempdr[index]["AnalyteName"]);
                                    // A row with an empty MappingResult renames nothing in this
                                    // pass.
                                    if (!string.IsNullOrEmpty(Convert.ToString(drConfig["MappingResult"])))
                                    {
                                        // Owning sample row of the result, used to find the loaded
                                        // sample.
                                        DataRow[] drAnalyteSample = dsTempNGIIXML.Tables["LW_INTF_SAMPLE"].Select("LW_INTF_SAMPLE_Id = '" + Convert.ToString(tempdr[index]["LW_INTF_SAMPLE_Id"]) + "'");
                                        if (drAnalyteSample.Length > 0)
                                        {
                                            bool canMap = true;
                                            if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
                                            {
                                                // Single component maps only when the loaded sample
                                                // has the target analysis, because there the analyte
                                                // name is the analysis code.
                                                Sample tempSamp = theSIMC.SampGroup.Samps.FirstOrDefault(p => p.SampNo.Equals(Convert.ToString(drAnalyteSample[0]["SampleName"])));
                                                // The target analysis must exist on the loaded
                                                // sample, with codes compared in upper case.
                                                // Otherwise the name stays as the instrument sent
                                                // it.
                                                canMap = tempSamp != null && tempSamp.Analyses.Count > 0 && tempSamp.Analyses.FirstOrDefault(p => p.AnalysisCode.ToUpperInvariant().Equals(Convert.ToString(drConfig["MappingResult"]).ToUpperInvariant())) != null;
                                            }

                                            if (canMap)
                                            {
                                                // The target name is passed through the QA prefix
                                                // mapping before it replaces the analyte name.
                                                tempdr[index]["AnalyteName"] = GetMappedAnalyteName(Convert.ToString(drConfig["MappingResult"]), cachedQAParamMappingList);
                                                strNewAnalyteName = Convert.ToString(tempdr[index]["AnalyteName"]);
                                                // Only the first mapping for an instrument name is
                                                // kept for the preview.
                                                if (!htMappedAnalysis.Contains(strOldAnalyteName))
                                                {
                                                    if (strNewAnalyteName.Contains(',') && !strNewAnalyteName.Contains('\"'))
                                                    {
                                                        strNewAnalyteName = '\"' + strNewAnalyteName + '\"';
                                                    }
                                                    htMappedAnalysis.Add(strOldAnalyteName, strNewAnalyteName);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps Analyte and Parameter field with lims object as per configuration
        /// </summary>
        private void ConditioningNGIIXML()
        {
            string strOldAnalyteName = string.Empty;
            string strNewAnalyteName = string.Empty;

            try
            {
                if (dsNGIIConfig.Tables.Contains("MappedAnalyte"))
                {
                    // QA prefix mappings, read once for this pass.
                    SortedList cachedQAParamMappingList = GetQAParamMappingList();
                    foreach (DataRow drConfig in dsNGIIConfig.Tables["MappedAnalyte"].Rows)
                    {

                        // Instrument names listed more than once in MappedAnalyte are skipped here
                        // and left to the sample-aware pass.
                        if (dsNGIIConfig.Tables["MappedAnalyte"].Select("InstrumentAnalyteDesignation ='" + Convert.ToString(drConfig["InstrumentAnalyteDesignation"]) + "'").Length <= 1)
                        {
                            if (dsTempNGIIXML.Tables.Contains("LW_ANALYTE_RESULT"))
                            {
                                // Results still carrying the instrument name. Names renamed in the
                                // sample-aware pass no longer match.
                                DataRow[] tempdr = dsTempNGIIXML.Tables["LW_ANALYTE_RESULT"].Select("AnalyteName ='" + Convert.ToString(drConfig["InstrumentAnalyteDesignation"]) + "'");
                                if (tempdr.Length > 0)
                                {
                                    for (int index = 0; index < tempdr.Length; index++)
                                    {
                                        strOldAnalyteName = Convert.ToString(tempdr[index]["AnalyteName"]);
                                        if (!string.IsNullOrEmpty(Convert.ToString(drConfig["MappingResult"])))
                                        {
                                            // The renamed value is written into the editable copy,
                                            // which later mapping reads.
                                            tempdr[index]["AnalyteName"] = GetMappedAnalyteName(Convert.ToString(drConfig["MappingResult"]), cachedQAParamMappingList);
                                            strNewAnalyteName = Convert.ToString(tempdr[index]["AnalyteName"]);
                                        }
                                        // When MappingResult is empty, strNewAnalyteName still
                                        // holds the value from an earlier row.
                                        if (!htMappedAnalysis.Contains(strOldAnalyteName))
                                        {
                                            if (strNewAnalyteName.Contains(',') && !strNewAnalyteName.Contains('\"'))
                                            {
                                                strNewAnalyteName = '\"' + strNewAnalyteName + '\"';
                                            }
                                            htMappedAnalysis.Add(strOldAnalyteName, strNewAnalyteName);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets list of QA Parameter Mapping
        /// </summary>
        private SortedList GetQAParamMappingList()
        {
            SortedList QAParamMappingList = new SortedList();

            try
            {
                // The whole configuration is parsed again as XML to read attributes of the
                // QAParameterMapping elements.
                XElement xml = XElement.Parse(dsNGIIConfig.GetXml());

                if (dsNGIIConfig.Tables.Contains("QAParameterMapping"))
                {
                    foreach (var x in from c in xml.Descendants("QAParameterMapping") select c)
                    {
                        // The key is the instrument sample name suffix, and the value is the
                        // analysis code prefix. SortedList.Add throws ArgumentException when two
                        // mappings share a suffix.
                        QAParamMappingList.Add((string)x.Attribute("InstrumentSampleNameSuffix"), (string)x.Attribute("AnalysisCodePrefix"));
                    }
                }
            }
            catch
            {
                throw;
            }
            return QAParamMappingList;
        }

        /// <summary>
        /// Gets the mapped analyte name as per QA configuration
        /// </summary>
        /// <param name="strAnalyte">Raw Analyte Name</param>
        /// <param name="QAParamMappingList">List of QA Parameters collected from NGII Configuration XML</param>
        /// <returns>Mapped Analyte Name</returns>
        private string GetMappedAnalyteName(string strAnalyte, SortedList QAParamMappingList)
        {
            string strMappedAnalyte = string.Empty;
            string strTempAnalyte = string.Empty;

            try
            {
                strMappedAnalyte = strAnalyte;

                // Names without an underscore are returned unchanged.
                if (strAnalyte.Contains('_'))
                {
                    // The text before the first underscore is the QA part looked up in the
                    // mapping.
                    strTempAnalyte = strAnalyte.Substring(0, strAnalyte.IndexOf('_'));
                    if (QAParamMappingList.ContainsKey(strTempAnalyte))
                    {
                        // For example, with suffix DUP mapped to D, "DUP_MET" becomes "D_MET".
                        // Replace changes every occurrence of "DUP_" in the name.
                        strMappedAnalyte = strMappedAnalyte.Replace(strTempAnalyte + "_", Convert.ToString(QAParamMappingList[strTempAnalyte]) + "_");
                    }
                }
            }
            catch
            {
                throw;
            }

            return strMappedAnalyte;
        }

        /// <summary>
        /// Logs rejected samples and analytes in error logs.
        /// </summary>
        private void LogRejectedSamplesAndAnalytes()
        {
            StringBuilder sbRejectedSampleAndAnalytes = new StringBuilder();

            try
            {
                // Nothing is logged when both lists are empty.
                if (strSampleList.Count > 0 || strAnalyteList.Count > 0)
                {
                    if (logRejectedSamples && strSampleList.Count > 0)
                    {
                        sbRejectedSampleAndAnalytes.AppendLine(I18N.GetLocalText(I18N.ResourceFiles.LWApplications, "Rejected samples") + ": ");
                        // Names are joined with commas. For example, "X1,X2".
                        sbRejectedSampleAndAnalytes.Append(string.Join(",", strSampleList));
                        LWErrorHandler.LogErrorToDB(sbRejectedSampleAndAnalytes.ToString(), Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.INFO.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "SIMCGenerator.cs", "LogRejectedSamplesAndAnalytes");
                    }

                    // The builder is cleared, so the analyte log does not repeat the sample text.
                    sbRejectedSampleAndAnalytes.Length = 0;

                    if (logRejectedAnalytes && strAnalyteList.Count > 0)
                    {
                        sbRejectedSampleAndAnalytes.AppendLine(I18N.GetLocalText(I18N.ResourceFiles.LWApplications, "Rejected Analytes") + ":");
                        // Entries keep their "sample|analyte" or "sample|acode|analyte" form.
                        sbRejectedSampleAndAnalytes.Append(string.Join(",", strAnalyteList));
                        LWErrorHandler.LogErrorToDB(sbRejectedSampleAndAnalytes.ToString(), Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.INFO.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "SIMCGenerator.cs", "LogRejectedSamplesAndAnalytes");
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        ///  Gets the rejected sample list
        /// </summary>
        /// <param name="theSIMC">SIMC object</param>
        /// <param name="sampleList">List of the sample</param>
        private string GetRejectedSamples(SIMC theSIMC, List<string> sampleList)
        {
            string unmappedSamples = string.Empty;

            try
            {
                // Each distinct name is checked against the loaded samples, and names that did not
                // load are collected.
                foreach (string sample in sampleList.Distinct())
                {
                    if (theSIMC.SampGroup.Samps.GetItem(sample) == null)
                    {
                        unmappedSamples += sample + ", ";
                    }
                }
                if (unmappedSamples.Length > 0)
                {
                    // Cuts the trailing ", ". For example, "A, B, " becomes "A, B".
                    unmappedSamples = unmappedSamples.Remove(unmappedSamples.LastIndexOf(','));
                }
            }
            catch
            {
                throw;
            }
            return unmappedSamples;
        }

        /// <summary>
        ///  Gets the comma separated strings for strin grlist
        /// </summary>
        /// <param name="strList">List of the string</param>
        private string GetCommaSeperatedString(List<string> strList)
        {
            string strSeperatedString = string.Empty;
            
            try
            {
                foreach (string str in strList)
                {
                    // Items are joined with ", " and the trailing separator is removed below.
                    strSeperatedString += str + ", ";
                }

                if (strSeperatedString.Length > 0)
                {
                    strSeperatedString = strSeperatedString.Remove(strSeperatedString.LastIndexOf(','));
                }
            }
            catch
            {
                throw;
            }
            return strSeperatedString;
        }

        /// <summary>
        /// To check whether value is numeric or not
        /// </summary>
        /// <param name="value">The number in string</param>
        /// <returns>Boolean value representing whether number is numeric or not</returns>
        private bool IsNumeric(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                string strValue = value;
                // Only letters make the value non-numeric, so "1.2.3" or "-" count as numeric.
                foreach (char c in strValue)
                {
                    if (Char.IsLetter(c))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks wheter the result value is numeric or not using regular expression
        /// </summary>
        /// <param name="sExpression">result string value</param>
        /// <returns>Boolan value representing result is number or not</returns>
        private bool CheckItIsNumber(string sExpression)
        {
            // Accepts an optional sign and digits with an optional decimal part. For example,
            // "12", "-0.5", ".5" and "+3" pass, while "1.", "1e5" and "" fail. A null value throws
            // ArgumentNullException.
            string sPattern = @"^[-+]?([0-9]*\.[0-9]+|[0-9]+)$";

            try
            {
                Regex theExpression = new Regex(sPattern);

                if (theExpression.Match(sExpression).Success)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates xml from NGII interface
        /// </summary>
        internal void CreateXMLFromInterface()
        {
            string xml = "";
            LW_INTERFACE_DATA theNGIIIface;

            try
            {
                // Without an interface path nothing runs, and no NGII XML file is set.
                if (!string.IsNullOrEmpty(theParameters.InterfacedllPath))
                {
                    // The factory builds the instrument object from the DLL.
                    theNGIIIface = InstrumentFactories.CreateInstrumentFactory(theParameters.InterfacedllPath).CreateInstrument();

                    if (theNGIIIface != null)
                    {
                        DateTime lastWrite = File.GetLastWriteTime(theParameters.InterfacedllPath);
                        // The interface is given the DLL's last write time in round-trip format.
                        theNGIIIface.Compiled = CustomDateTime.DateTimeInRoundtripFormat(lastWrite);
                        // The interface reads the instrument file named in the run options.
                        theNGIIIface.ReadFile(theParameters.Instrfile);
                        xml = theNGIIIface.CreateXML();
                        // Fixed name in the user folder, so runs by the same user write to the
                        // same file.
                        theParameters.NGIIXMLFile = LogonInfo.UserPath + @"\NGIIXML.xml";
                        if (File.Exists(theParameters.NGIIXMLFile))
                        {
                            try
                            {
                                // A failed delete is ignored. WriteAllText below overwrites the
                                // file or throws.
                                File.Delete(theParameters.NGIIXMLFile);
                            }
                            catch
                            {
                                
                            }
                        }
                        File.WriteAllText(theParameters.NGIIXMLFile, xml);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// show the form displaying results found in NGIIXML based on configuration
        /// </summary>
        /// <param name="isEdit"> boolean property that descides whether datagrids allows to edit or not</param>
        private void DisplayForReview(bool isEdit)
        {
            // Single component configurations use the single component preview. Any other type
            // uses the multi component one.
            if (Convert.ToString(dsNGIIConfig.Tables["NGIIConfiguration"].Rows[0]["Type"]).ToUpperInvariant().Equals("SINGLECOMPONENT"))
            {
                // The copy is passed by ref so the modal form's edits stay in dsTempNGIIXML. The
                // sample and analyte maps let it show the resolved names next to the instrument's.
                theSingleComponentResultPreview = new SingleComponentResultPreview(ref dsTempNGIIXML, dsNGIIXML, htMappedSample, htMappedAnalysis, isEdit);
                theSingleComponentResultPreview.TheConn = theConnection;

                theSingleComponentResultPreview.ShowDialog();
            }
            else
            {
                theMultiComponentResultPreview = new MultiComponentResultPreview(ref dsTempNGIIXML, dsNGIIXML, htMappedSample, htMappedAnalysis, isEdit, strSampleDisplayFormat);
                theMultiComponentResultPreview.TheConn = theConnection;

                theMultiComponentResultPreview.ShowDialog();
            }
        }

        /// <summary>
        /// Sets the Interface dll's full path based on InterfaceName selected from NGII Config
        /// </summary>
        private void SetInstrumentInterfacedllPath()
        {
            StringBuilder strQuery = new StringBuilder();
            string dataPath = string.Empty;
            string queryStateCondition = string.Empty;
            string checkSumFromTools;

            try
            {
                dbType = LogonInfo.DatabaseType;
                // Interface DLLs are expected in the NGIIInterface folder under the data path.
                dataPath = LogonInfo.DataPath + @"\NGIIInterface";

                // The DLL must exist in the data folder before the registry is checked.
                if (File.Exists(dataPath + @"\" + theParameters.InterfaceName + ".dll"))
                {
                    queryStateCondition = BusinessStateMgmt.GetActiveStateQuery("INTERFACE", theConnection);
                    // Looks for an interface entry whose upper-cased description is "<NAME>.DLL".
                    strQuery.Append("SELECT * FROM FileObjMgmt " + "WHERE (ObjectType = 'INTERFACE') AND (Upper(ObjectDesc) = '" + CommonFunctions.FixSingleQuotes4SQL(theParameters.InterfaceName.ToUpper()) + ".DLL')");

                    if (!string.IsNullOrEmpty(queryStateCondition))
                    {
                        strQuery.Append(" AND " + queryStateCondition);
                    }

                    using (IDataReader reader = theConnection.ExecuteReader(CommandType.Text, strQuery.ToString()))
                    {
                        // The cast assumes an OLE DB connection; another provider's reader throws
                        // InvalidCastException.
                        if (reader != null && ((System.Data.OleDb.OleDbDataReader)reader).HasRows)
                        {
                            // Only the first matching registry row is read. Its FileCheckSum is
                            // used below.
                            if (reader.Read())
                            {
                                // The same builder is reused for the ownership query.
                                strQuery.Length = 0;

                                CommonFunctions objFunc = new CommonFunctions(theConnection);
                                string userFullAccessQuery = objFunc.BuildOwnerQuery4User(LogonInfo.UserID, CommonFunctions.QueryType.FULLACCESSS);
                                string userReadAccessQuery = objFunc.BuildOwnerQuery4User(LogonInfo.UserID, CommonFunctions.QueryType.READWITHOUTFULLACCESS);
                                strQuery.Append("SELECT ID FROM FileObjMgmt " + "WHERE (ObjectType = 'INTERFACE') AND (Upper(ObjectDesc) = '" + CommonFunctions.FixSingleQuotes4SQL(theParameters.InterfaceName.ToUpper()) + ".DLL')");
                                // The read query goes first and the full-access query second,
                                // joined with OR.
                                PopulateString(ref strQuery, userReadAccessQuery, userFullAccessQuery);

                                if (!string.IsNullOrEmpty(queryStateCondition))
                                {
                                    strQuery.Append(" AND " + queryStateCondition);
                                }

                                // The first ID is converted to an integer. No row gives null,
                                // which Convert.ToInt32 turns into 0 and treats as no ownership.
                                if (Convert.ToInt32(theConnection.ExecuteScalar(CommandType.Text, strQuery.ToString())) > 0)
                                {
                                    strFilePath = dataPath + @"\" + theParameters.InterfaceName + ".dll";

                                    // Base directory without its trailing separator, so the last
                                    // folder name can be checked.
                                    string executableFilePath = System.AppDomain.CurrentDomain.BaseDirectory.Substring(0, System.AppDomain.CurrentDomain.BaseDirectory.LastIndexOf(@"\"));

                                    // When the application folder's last part matches the name in
                                    // this check, the DLL is placed in its System subfolder.
                                    if (executableFilePath.Substring(executableFilePath.LastIndexOf(@"\") + 1).ToUpper().Equals("PRILETOR62"))
                                    {
                                        theParameters.InterfacedllPath = System.AppDomain.CurrentDomain.BaseDirectory + @"System\" + theParameters.InterfaceName + ".dll";
                                    }
                                    else
                                    {
                                        theParameters.InterfacedllPath = System.AppDomain.CurrentDomain.BaseDirectory + theParameters.InterfaceName + ".dll";
                                    }

                                    if (File.Exists(theParameters.InterfacedllPath))
                                    {
                                        // SHA1 checksum of the data-folder copy, compared with the
                                        // checksum stored in the registry.
                                        checkSumFromTools = FileObject.ComputeSHA1Checksum(strFilePath);

                                        if (!checkSumFromTools.Equals(Convert.ToString(reader["FileCheckSum"])))
                                        {
                                            try
                                            {
                                                // Copy failures are ignored, for example when the
                                                // DLL in use is locked. The DLL already present is
                                                // then used.
                                                File.Copy(strFilePath, theParameters.InterfacedllPath, true);
                                            }
                                            catch { }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                File.Copy(strFilePath, theParameters.InterfacedllPath, true);
                                            }
                                            catch { }
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // No copy in the executable folder yet, so the
                                            // data-folder DLL is copied there.
                                            File.Copy(strFilePath, theParameters.InterfacedllPath, true);
                                        }
                                        catch { }
                                    }
                                }
                                else
                                {
                                    // Without ownership both output builders skip all mapping.
                                    isInterfaceDLLFound = false;
                                    LWErrorHandler.LogErrorToDB("Interface has no ownership", Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.INFO.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "SIMCGenerator.cs", "SetInstrumentInterfacedllPath");
                                }
                            }
                            // The reader is also disposed by the using block.
                            reader.Close();
                        }
                        else
                        {
                            // No active registry entry, so the interface is treated as inactive.
                            isInterfaceDLLFound = false;
                            LWErrorHandler.LogErrorToDB(theParameters.InterfaceName + "Interface is inactive", Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.INFO.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "SIMCGenerator.cs", "SetInstrumentInterfacedllPath");
                        }
                    }
                }
                else
                {
                    // The DLL is missing from the data folder.
                    isInterfaceDLLFound = false;
                    LWErrorHandler.LogErrorToDB(theParameters.InterfaceName + ".dll not found at " + dataPath + @"\" + " path.", Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.INFO.ToString(), "RunNGIIAdapter", System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName, "SIMCGenerator.cs", "SetInstrumentInterfacedllPath");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Appends "AND ( first OR second )", or only the second part when the first is empty.
        /// Callers pass the read query first.
        /// </summary>
        private void PopulateString(ref StringBuilder strQuery, string fullOwnerString, string readOwnerString)
        {
            try
            {
                // With no first part, only the second part is appended inside parentheses.
                if (string.IsNullOrEmpty(fullOwnerString))
                {
                    if (!string.IsNullOrEmpty(readOwnerString))
                    {
                        strQuery.Append("AND ( " + readOwnerString + ")");
                    }
                }
                else
                {
                    // Opens the group with the first part. The closing parenthesis is appended
                    // after the optional OR part.
                    strQuery.Append("AND ( " + fullOwnerString ?? "");

                    if (!string.IsNullOrEmpty(readOwnerString))
                    {
                        strQuery.Append("OR  " + readOwnerString ?? "");
                    }
                    strQuery.Append(")");
                }
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// It formats a datetime to a format accepted by query with respect to global database in use 
        /// </summary>
        /// <param name="dateTime">DateTime value in String Format that needs to formatted</param>
        /// <returns>formatted SQLCommandText string with provided datetime according to the database in use.</returns>
        private static string QueryDateTime(DateTime dateTime)
        {
            string SQLDateTime = "";

            // Formats the date for the database type. Any other type gives an empty string.
            switch (LogonInfo.DatabaseType.ToUpperInvariant())
            {
                case "ACCESS":
                    SQLDateTime = "#" + dateTime.ToString("MM/dd/yyyy HH:mm:ss") + "#";
                    break;

                case "SQLSERVER":
                    SQLDateTime = "'" + dateTime.ToString("MM/dd/yyyy HH:mm:ss") + "'";
                    break;

                case "ORACLE":
                    // Oracle gets a to_date call with a matching format mask.
                    SQLDateTime = "to_date('" + dateTime.ToString("MM/dd/yyyy HH:mm:ss") + "','mm/dd/yyyy:hh24:mi:ss')";
                    break;

                default:
                    SQLDateTime = "";
                    break;
            }
            return SQLDateTime;
        }

        /// <summary>
        /// gets the mdl and pql value of the analysis
        /// </summary>
        /// <param name="MappedAnlCode"></param>
        private void SetMDLAndPQLValues(string MappedAnlCode)
        {
            DataSet dsAnalytes;
            string sqlString = string.Empty;

            try
            {
                // Default limits for every analyte of the given analysis code.
                sqlString = "SELECT ACODE, ANLNAME, ANLMDL, ANLPQL FROM ANALYTES WHERE (ACODE = '" + CommonFunctions.FixSingleQuotes4SQL(MappedAnlCode ?? string.Empty) + "')";
                dsAnalytes = theConnection.ExecuteDataSet(CommandType.Text, sqlString);
                if (dsAnalytes != null && dsAnalytes.Tables.Count > 0 && dsAnalytes.Tables[0].Rows.Count > 0)
                {
                    // Only the first analyte's MDL and PQL are kept.
                    DbMDL = dsAnalytes.Tables[0].Rows[0]["ANLMDL"].ToString();
                    DbPQL = dsAnalytes.Tables[0].Rows[0]["ANLPQL"].ToString();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(Error.LASTSQL))
                {
                    ex.Data.Add(Error.LASTSQL, CommonFunctions.GetCommandString(sqlString, LogonInfo.DatabaseType));
                }
                else if (ex.Data[Error.LASTSQL] == null)
                {
                    ex.Data[Error.LASTSQL] = CommonFunctions.GetCommandString(sqlString, LogonInfo.DatabaseType);
                }
                throw ex;
            }
        }

        /// <summary>
        /// gets the list of columns in a table
        /// </summary>
        /// <param name="strTableName">Name of the table</param>
        /// <returns>list of columns in a table</returns>
        private List<string> GetColumnList(string strTableName)
        {
            List<string> columnList = new List<string>();
            string sqlString = string.Empty;

            try
            {
                // Only the column schema of the result is used. The rows are ignored.
                sqlString = "SELECT * FROM " + strTableName + " WHERE SAMPNO ='~'";
                DataSet ds = new DataSet();
                ds = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(sqlString, LogonInfo.DatabaseType));
                if (ds.Tables.Count > 0)
                {
                    foreach (DataColumn dc in ds.Tables[0].Columns)
                    {
                        // Column names as the database returns them. Callers compare them exactly
                        // with the configured field name.
                        columnList.Add(dc.ColumnName);
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(Error.LASTSQL))
                {
                    ex.Data.Add(Error.LASTSQL, CommonFunctions.GetCommandString(sqlString, LogonInfo.DatabaseType));
                }
                else if (ex.Data[Error.LASTSQL] == null)
                {
                    ex.Data[Error.LASTSQL] = CommonFunctions.GetCommandString(sqlString, LogonInfo.DatabaseType);
                }
                throw ex;
            }
            return columnList;
        }
    }
}
