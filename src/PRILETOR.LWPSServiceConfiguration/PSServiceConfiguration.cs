/*
 * Saves a service's connection settings to a small XML file and reads them back, with the password
 * passed through the shared EncryptPW routine on the way out and on the way in. It also reads and
 * writes a process-scheduler configuration that lives as one XML document in a single DATASTORE
 * row, keyed by CNF / PROCESS_SCHEDULER / PS_SYSTEM_SETTING. GetProcessSchedulerConfiguration
 * returns built-in defaults when that row is missing. SaveProcessSchedulerConfiguration first asks
 * IsConfigurationExist whether to INSERT or UPDATE. Other methods build lists of user-field,
 * schedule-column, mapped-field and label names from the caller's database connection. Database
 * failures are rethrown with the SQL text stored under the LASTSQL key of the exception's Data.
 */
using System;
using System.Xml.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;

using LWBusinessLayer;
using LWPlatform;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Text;
using System.Data.Common;
using System.Data.OleDb;
using System.Data;

namespace PRILETOR.LWPSServiceConfiguration
{
    /// <summary>
    /// The only instance state is the symmetric key object built by the constructor; the public
    /// methods work on their arguments and the connection carried in PSUserInfo.
    /// </summary>
    public class PSServiceConfiguration
    {

        #region Local Variable Declaration

        private const string encryptionKey = "_CSPW_";
        /// <summary>
        /// One AES-family key object whose IV and Key both come from the single password-based
        /// derivation done in the constructor.
        /// </summary>
        private RijndaelManaged xmlFileEncryptionkey;

        #endregion


        #region Constructors

        /// <summary>
        /// Initialize PSServiceConfiguration instance.
        /// </summary>
        public PSServiceConfiguration()
        {
            // RijndaelManaged starts with a 128-bit block size and a 256-bit key size, and those
            // two sizes decide how many bytes are derived below.
            xmlFileEncryptionkey = new RijndaelManaged();

            string pdb1 = "<key-derivation-password>";
            byte[] salt = Encoding.UTF8.GetBytes("<key-derivation-salt>");

            // Rfc2898DeriveBytes (PBKDF2, default iteration count) turns the password and salt
            // into one byte stream, and each GetBytes call continues where the previous one
            // stopped.
            var pdb = new Rfc2898DeriveBytes(pdb1, salt);

            // With the default sizes, BlockSize / 8 = 16, so the IV takes derived bytes 0–15, and
            // KeySize / 8 = 32, so the key takes bytes 16–47. Swapping these two lines would
            // change both values and make data encrypted with the old pair unreadable.
            xmlFileEncryptionkey.IV = pdb.GetBytes(xmlFileEncryptionkey.BlockSize / 8);
            xmlFileEncryptionkey.Key = pdb.GetBytes(xmlFileEncryptionkey.KeySize / 8);
        }

        #endregion

        #region Public Methods

        #region Encrypt and Decrypt


        /// <summary>
        /// This method is used to decrypt data
        /// </summary>
        /// <param name="valueToDecrypt">value to be decrypted</param>
        /// <returns>Decrypted string</returns>
        public string Decrypt(string valueToDecrypt)
        {
            // Seeded with the input so the variable is assigned. It is always overwritten by the
            // call below, or the method leaves through the exception.
            string strReturn = valueToDecrypt;

            try
            {
                // Passes the same true flag that Encrypt uses, so the two calls stay paired on
                // matching options.
                strReturn = EncryptPW.DecryptPassword(valueToDecrypt, true);
            }
            catch
            {
                // Any failure in the shared routine reaches the caller unchanged. The raw input is
                // never returned as a fallback.
                throw;
            }

            return strReturn;
        }


        /// <summary>
        /// This method is used to encrypt data
        /// </summary>
        /// <param name="valueToEncrypt">value to be encrypted</param>
        /// <returns>Encrypted string</returns>
        public string Encrypt(string valueToEncrypt)
        {
            // Seeded with the input but always replaced by the routine's result, unless an
            // exception ends the method first.
            string strReturn = valueToEncrypt;

            try
            {
                // Uses the same true flag as Decrypt, so a value written here can be read back
                // there.
                strReturn = EncryptPW.EncryptPassword(valueToEncrypt, true);
            }
            catch
            {
                // Errors from the shared routine propagate as they are. No unencrypted value is
                // returned in their place.
                throw;
            }

            return strReturn;
        }

        #endregion


        #region Common

        /// <summary>
        /// Writes the connection info as an XML file with root PSServiceConfiguration and four
        /// child elements. Any failure surfaces as an exception, so the method can only return
        /// true.
        /// </summary>
        public bool GenerateConfigurationFile(PSServiceConnectionInfo psServiceConnectionInfo, string configFilePath)
        {
            bool boolRetValue = false;
            try
            {
                // Only the password is encrypted; user name, database name and server path are
                // stored as plain text. These four element names must match the ones
                // ReadConfigurationFile looks up, or reading the file fails.
                XElement root = new XElement("PSServiceConfiguration",
                    new XElement("UserName", psServiceConnectionInfo.UserName),
                    new XElement("Password", Encrypt(psServiceConnectionInfo.Password)),
                    new XElement("DatabaseName", psServiceConnectionInfo.Database),
                    new XElement("Platform_Server_Path", psServiceConnectionInfo.Platform_Server_Path)
                    );

                XmlDocument xmlDocument = new XmlDocument();
                // The XElement tree is loaded into an XmlDocument through its reader so
                // XmlDocument.Save can write it. Save replaces any existing file at the path.
                xmlDocument.Load(root.CreateReader());

                xmlDocument.Save(configFilePath);
                // Reached only after Save succeeds; an exception skips this line and leaves
                // through the rethrow below.
                boolRetValue = true;
            }
            catch
            {
                throw;
            }

            return boolRetValue;
        }


        /// <summary>
        /// Reverses GenerateConfigurationFile: it loads the file, rejects the XML-encrypted format,
        /// and copies the four elements into a new PSServiceConnectionInfo with the password
        /// decrypted.
        /// </summary>
        public PSServiceConnectionInfo ReadConfigurationFile(string configFilePath)
        {
            PSServiceConnectionInfo psServiceConnectionInfo = new PSServiceConnectionInfo();

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities that the file
                // refers to.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(configFilePath);

                // A file containing an EncryptedData element is in the XML Encryption format, like
                // the one EncryptXmlData produces, and is rejected. The error is logged and the
                // same localized text is thrown so the user regenerates the file.
                if (xmlDocument.GetElementsByTagName("EncryptedData") != null && xmlDocument.GetElementsByTagName("EncryptedData").Count > 0)
                {
                    string strException = LWBusinessLayer.I18N.GetLocalText(0, "Configuration file 'LWServiceConfig.xml' is in invalid format. Regenerate new file.");
                    Error.SECURITY_LEVEL securityLevel = Error.SECURITY_LEVEL.Medium;
                    string SecurityLevel = securityLevel.ToString();
                    Error.LOG_TYPE logType = Error.LOG_TYPE.SYSTEM;
                    // The log entry is written before the throw, so it exists whatever the caller
                    // does with the exception.
                    LWErrorHandler.LogErrorToFile(strException, SecurityLevel, logType.ToString(), "LWDataService", "LWPSServiceConfiguration", "6.8", "PSServiceConfiguration", "ReadConfigurationFile");
                    throw new Exception(LWBusinessLayer.I18N.GetLocalText(0, "Configuration file 'LWServiceConfig.xml' is in invalid format. Regenerate new file."));
                }

                // The loaded text is parsed again as an XElement for simple child lookups. If a
                // child element is missing, Element returns null and reading Value throws a
                // NullReferenceException instead of leaving a field empty.
                XElement root = XElement.Parse(xmlDocument.InnerXml, LoadOptions.PreserveWhitespace);
                psServiceConnectionInfo.UserName = root.Element("UserName").Value;
                // The stored text must be what Encrypt wrote in GenerateConfigurationFile, because
                // it goes straight to Decrypt.
                psServiceConnectionInfo.Password = Decrypt(root.Element("Password").Value);
                psServiceConnectionInfo.Database = root.Element("DatabaseName").Value;
                psServiceConnectionInfo.Platform_Server_Path = root.Element("Platform_Server_Path").Value;
            }
            catch
            {
                throw;
            }


            return psServiceConnectionInfo;
        }


        

        /// <summary>
        /// This method is used to encrypt the target element.
        /// </summary>
        /// <param name="xmlDocument">xml document containing element which is to be encrypted</param>
        /// <param name="elementName">element name</param>
        /// <param name="symmetricAlgorithmKey">key used for decrypting data</param>
        private void EncryptXmlData(XmlDocument xmlDocument, string elementName, SymmetricAlgorithm symmetricAlgorithmKey)
        {
            try
            {
                ////////////////////////////////////////////////
                // Find the specified element in the XmlDocument
                // object and create a new XmlElemnt object.
                ////////////////////////////////////////////////
                XmlElement elementToEncrypt = xmlDocument.GetElementsByTagName(elementName)[0] as XmlElement;
                // Only the first element with the given tag name is encrypted. If no such element
                // exists, the document is left untouched.
                if (elementToEncrypt != null)
                {
                    ////////////////////////////////////////////////
                    // Create a new instance of the EncryptedXml
                    // class and use it to encrypt the XmlElement
                    // with the symmetric key.
                    ////////////////////////////////////////////////
                    EncryptedXml eXml = new EncryptedXml();
                    // The false argument encrypts the whole element, tag and attributes included,
                    // not just its content.
                    byte[] encryptedElement = eXml.EncryptData(elementToEncrypt, symmetricAlgorithmKey, false);

                    ////////////////////////////////////////////////
                    // Construct an EncryptedData object and populate
                    // it with the desired encryption information.
                    ////////////////////////////////////////////////			
                    EncryptedData edElement = new EncryptedData();
                    // The type URI marks the cipher text as a complete element, so decryption puts
                    // an element back where EncryptedData stands.
                    edElement.Type = EncryptedXml.XmlEncElementUrl;


                    // Create an EncryptionMethod element so that the 
                    // receiver knows which algorithm to use for decryption.
                    // Determine what kind of algorithm is being used and
                    // supply the appropriate URL to the EncryptionMethod element.
                    string encryptionMethod = null;

                    // The algorithm URI is chosen from the key's runtime type. For a
                    // RijndaelManaged key with the default 256-bit size, the AES-256 URI is used.
                    // A key of another type, or a Rijndael key of another size, leaves the URI
                    // null.
                    if (symmetricAlgorithmKey is TripleDES)
                    {
                        encryptionMethod = EncryptedXml.XmlEncTripleDESUrl;
                    }
                    else if (symmetricAlgorithmKey is DES)
                    {
                        encryptionMethod = EncryptedXml.XmlEncDESUrl;
                    }
                    // A Rijndael key is neither TripleDES nor DES, so this separate test never
                    // overrides a URI chosen above.
                    if (symmetricAlgorithmKey is Rijndael)
                    {
                        switch (symmetricAlgorithmKey.KeySize)
                        {
                            case 128:
                                encryptionMethod = EncryptedXml.XmlEncAES128Url;
                                break;
                            case 192:
                                encryptionMethod = EncryptedXml.XmlEncAES192Url;
                                break;
                            case 256:
                                encryptionMethod = EncryptedXml.XmlEncAES256Url;
                                break;
                        }
                    }

                    // Recording the algorithm URI lets a reader of the EncryptedData element know
                    // which cipher to apply.
                    edElement.EncryptionMethod = new EncryptionMethod(encryptionMethod);

                    // Add the encrypted element data to the 
                    // EncryptedData object.
                    edElement.CipherData.CipherValue = encryptedElement;

                    ////////////////////////////////////////////////
                    // Replace the element from the original XmlDocument
                    // object with the EncryptedData element.
                    ////////////////////////////////////////////////
                    EncryptedXml.ReplaceElement(elementToEncrypt, edElement, false);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This methos is used to decrypt the xml document
        /// </summary>
        /// <param name="xmlDocument">input XML document</param>
        /// <param name="symmetricAlgorithmKey">key used for decrypting data</param>
        private void DecryptXmlData(XmlDocument xmlDocument, SymmetricAlgorithm symmetricAlgorithmKey)
        {
            try
            {
                ////////////////////////////////////////////////
                // Find the EncryptedData element in the XmlDocument
                // object and create a new XmlElemnt object.
                ////////////////////////////////////////////////		
                XmlElement encryptedElement = xmlDocument.GetElementsByTagName("EncryptedData")[0] as XmlElement;

                // Only the first EncryptedData element is decrypted. A document without one is
                // left as it is.
                if (encryptedElement != null)
                {
                    ////////////////////////////////////////////////
                    // Create a new instance of the EncryptedXml class	
                    // and use it to decrypt the EncryptedData element
                    // with the symmetric key.
                    ////////////////////////////////////////////////
                    EncryptedData xmlEncryptedData = new EncryptedData();
                    // LoadXml reads back the type, algorithm URI and cipher value that
                    // EncryptXmlData wrote.
                    xmlEncryptedData.LoadXml(encryptedElement);

                    EncryptedXml eXml = new EncryptedXml();

                    // The key passed in must be the same algorithm and key bytes used for
                    // encryption; otherwise this call throws or yields unusable bytes.
                    byte[] xmlDocumentData = eXml.DecryptData(xmlEncryptedData, symmetricAlgorithmKey);

                    ////////////////////////////////////////////////
                    // Replace the encryptedData element object with
                    // the plaintext data.
                    ////////////////////////////////////////////////
                    eXml.ReplaceData(encryptedElement, xmlDocumentData);
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion


        #region Process Scheduler

        /// <summary>
        /// Retrieve and returns PS configured settings 
        /// </summary>
        /// <param name="psUserInfo">Users connection info</param>
        /// <returns>Collection of configured setting</returns>
        public PSConfiguration GetProcessSchedulerConfiguration(PSUserInfo psUserInfo)
        {
            // Replaced either by the parsed stored configuration or by the defaults, so the caller
            // always gets a populated object when no exception occurs.
            PSConfiguration psConfiguration = new PSConfiguration();
            StringBuilder sbSQL = new StringBuilder();


            try
            {
                // The configuration is one DATASTORE row, found by the key triple CNF /
                // PROCESS_SCHEDULER / PS_SYSTEM_SETTING. IsConfigurationExist and
                // SaveProcessSchedulerConfiguration use the same triple.
                sbSQL.Append("SELECT DATA FROM DATASTORE WHERE KEY1 = 'CNF' AND KEY2 = 'PROCESS_SCHEDULER' AND KEY3 = 'PS_SYSTEM_SETTING'");
                object returnValue = psUserInfo.TheConnection.ExecuteScalar(CommandType.Text,
                    CommonFunctions.GetCommandString(sbSQL.ToString(), psUserInfo.DatabaseType));

                // No matching row gives null, and the defaults are returned without being saved. A
                // row whose DATA is NULL comes back as DBNull, which converts to an empty string
                // that XElement.Parse rejects, as it does any text that is not well-formed XML.
                if (returnValue != null)
                {
                    psConfiguration.LoadData(XElement.Parse(Convert.ToString(returnValue)));
                }
                else
                {
                    psConfiguration = GetDefaultConfiguration();
                }
            }
            catch (Exception exception)
            {
                // Stores the failing SQL under LASTSQL unless an earlier handler already set a
                // non-null value. This keeps the innermost query that was recorded.
                if (!exception.Data.Contains("LASTSQL"))
                {
                    exception.Data.Add("LASTSQL", sbSQL.ToString());
                }
                else
                {
                    if (exception.Data["LASTSQL"] == null)
                        exception.Data["LASTSQL"] = sbSQL.ToString();
                }

                // The same exception object is thrown again, now carrying the LASTSQL entry.
                throw exception;
            }

            return psConfiguration;
        }


        /// <summary>
        /// Returns the default Process scheduler configured settings
        /// </summary>
        /// <returns><see cref="PSConfiguration"/></returns>
        private static PSConfiguration GetDefaultConfiguration()
        {
            // Builds the defaults: sixteen system settings and twenty user field slots, PSUSER1 to
            // PSUSER20. The nested initializers call Add on the lists PSConfiguration already
            // holds, so these entries are appended to whatever its constructor put there.
            return new PSConfiguration()
            {                 
                SystemSettingList = { new SystemSetting() {
                           // Integer settings carry a MinValue/MaxValue range beside the default.
                           // For example, PREVIEW_TIME defaults to 59, the top of its 0–59 range,
                           // and PSAUDIT_DAYS_TO_KEEP defaults to 30 within 0–90. Settings without
                           // a range leave MinValue and MaxValue unset.
                           Key = "PREVIEW_TIME",
                           KeyValue = "59",
                           SettingDataType = "INTEGER",
                           MinValue = 0,
                           MaxValue = 59,
                           ToolTip = "Preview time = # of minutes before sample requested time sample displays in list, max = 59"
                      }, new SystemSetting() {
                           Key = "REFRESH_INTERVAL",
                           KeyValue = "5",
                           SettingDataType = "INTEGER",
                           MinValue = 0,
                           MaxValue = 59,
                           ToolTip = "Refresh Interval is frequency data is updated, max = 59"
                      }, new SystemSetting() {
                           Key = "PREVIEW_DAYS_WEEKLY",
                           KeyValue = "0",
                           SettingDataType = "INTEGER",
                           MinValue = 0,
                           MaxValue = 6,
                           ToolTip = "Preview_Days_Weekly = Number of days prior to schedule weekly samples will be displayed, max = 6"
                      }, new SystemSetting() {
                           Key = "PREVIEW_HOURS_DAILY",
                           KeyValue = "0", 
                           SettingDataType = "INTEGER",
                           MinValue = 0,
                           MaxValue = 23,
                           ToolTip = "Preview_Hours_Daily = Number of hours prior to schedule hourly samples will be displayed, max = 23"
                      }, new SystemSetting() {
                           Key = "PREVIEW_DAYS_MONTHLY",
                           KeyValue = "0",
                           SettingDataType = "INTEGER",
                           MinValue = 0,
                           MaxValue = 28,
                           ToolTip = "Preview_Days_Monthly = Number of days prior to schedule monthly samples will be displayed, max = 28"
                      }, new SystemSetting() {
                           Key = "PREVIEW_DAYS_QUARTERLY",
                           KeyValue = "0",
                           SettingDataType = "INTEGER",
                           MinValue = 0,
                           MaxValue = 90,
                           ToolTip = "Preview_Days_Quarterly = Number of days prior to schedule monthly samples will be displayed, max = 90"
                      }, new SystemSetting() {
                           Key = "PREVIEW_DAYS_SINGLE",
                           KeyValue = "0",
                           SettingDataType = "INTEGER",
                           MinValue = 0,
                           MaxValue = 30,
                           ToolTip = "Preview_Days_Single = Number of days prior to schedule single day samples will be displayed, max = 30"
                      }, new SystemSetting() {
                           Key = "LOGIN_AT_READYTOCOLLECT",
                           KeyValue = "No",
                           SettingDataType = "BOOLEAN",                        
                           ToolTip = "Logs sample in at Ready to collect for label printing"
                      }, new SystemSetting() {
                           Key = "USE_BARTENDER",
                           KeyValue = "No",
                           SettingDataType = "BOOLEAN",
                           ToolTip = "Use Bartender Labeling Software"
                      }, new SystemSetting() {
                           Key = "LABEL_NAME",
                           KeyValue = "Sample.btw",
                           SettingDataType = "BOOLEAN",
                           ToolTip = "Set BarTender label for printing labels"
                      }, new SystemSetting() {
                           Key = "LABEL_FORMAT",
                           KeyValue = "1 per Sample",
                           SettingDataType = "BOOLEAN",
                           ToolTip = "Set BarTender label format for printing labels"
                      },new SystemSetting() {
                           Key = "PRINTER_NAME",
                           KeyValue = string.Empty,
                           SettingDataType = "BOOLEAN",
                           ToolTip = "Set printer name for printing Bartender labels"
                      }, new SystemSetting() {
                           Key = "PS_SERVICE_START_DATETIME",
                           KeyValue = string.Empty,
                           SettingDataType = "DATETIME",
                           ToolTip = "Set Service start date and time from which schedule starts"
                      }, new SystemSetting() {
                           Key = "COLLECTED_IN_BACKLOG",
                           KeyValue = "No",
                           SettingDataType = "BOOLEAN",
                           ToolTip = "Show Collected samples in Backlog, Default is NO, Sample is inactive until lab receipt"
                      }, new SystemSetting() {
                           Key = "PSAUDIT_DAYS_TO_KEEP",
                           KeyValue = "30",
                           SettingDataType = "INTEGER",
                           MinValue = 0,
                           MaxValue = 90,
                           ToolTip = "Days of Audit Trail to keep - default = 30, max = 90"
                      }, new SystemSetting() {
                           Key = "RESTART_FROM_LAST_PROCESSED_TIME",
                           KeyValue = "Yes",
                           SettingDataType = "BOOLEAN",
                           ToolTip = "Start service schedule from last processed time"
                      }},
                UserFieldList = { new UserField() {
                           // Each user field slot starts with an empty display name and mapping,
                           // not a combo box and not required.
                           Name = "PSUSER1",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER2",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER3",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER4",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER5",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER6",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER7",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER8",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER9",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER10",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER11",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER12",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER13",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER14",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER15",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER16",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER17",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER18",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER19",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }, new UserField() {
                           Name = "PSUSER20",
                           DisplayName = string.Empty,
                           MappedField = string.Empty,
                           IsComboBox = false,
                           IsRequired = false
                      }}
            };
        }


        /// <summary>
        /// Returns the list od user fields from SUSERFLDS table
        /// </summary>
        /// <param name="psUserInfo">Users connection info</param>
        /// <returns>List of user fields</returns>
        public List<string> GetUserFieldList(PSUserInfo psUserInfo)
        {
            // Returned empty if there is no connection; otherwise it holds a blank entry, five
            // fixed captions and the SUSERFLDS column names, sorted together.
            List<string> strUserFieldList = new List<string>();

            // A null connection gives an empty list instead of an exception.
            if (psUserInfo.TheConnection != null)
            {
                // The blank entry stays first after Sort, because an empty string orders before
                // any other string.
                strUserFieldList.Add("");
                // The next four entries are captions from DataFieldLookup for fixed sample fields,
                // each with a localized fallback text. Then comes the localized report address
                // label, which GetSYSMGRSampleMappedFieldCollection maps to REPADD1.
                strUserFieldList.Add(DataFieldLookup.GetLookUpString(I18N.GetLocalText(11825, "Location Description (DSCR)"), DataFieldLookup.LookUpFieldType.LocationDescription, psUserInfo.TheConnection));
                strUserFieldList.Add(DataFieldLookup.GetLookUpString(I18N.GetLocalText(11856, "Login Batch"), DataFieldLookup.LookUpFieldType.LRF, psUserInfo.TheConnection));
                strUserFieldList.Add(DataFieldLookup.GetLookUpString(I18N.GetLocalText(11792, "Project account code (PROJ)"), DataFieldLookup.LookUpFieldType.ProjectCode, psUserInfo.TheConnection));
                strUserFieldList.Add(DataFieldLookup.GetLookUpString(I18N.GetLocalText(11853, "Purchase Number"), DataFieldLookup.LookUpFieldType.PurchaseNumber, psUserInfo.TheConnection));
                strUserFieldList.Add(I18N.GetLocalText(11784, "Report address line 1"));
                // Only the column captions of the result are read, so any rows the query returns
                // are ignored.
                using (DataSet userFieldDataSet = psUserInfo.TheConnection.ExecuteDataSet(CommandType.Text,
                        "SELECT * FROM SUSERFLDS WHERE SAMPNO = 'XXXXX'"))
                {
                    foreach (DataColumn userFieldDataColumn in userFieldDataSet.Tables[0].Columns)
                    {
                        // SAMPNO and HSEC are skipped, compared in upper case; every other
                        // SUSERFLDS column is offered as a user field.
                        if (!userFieldDataColumn.Caption.ToUpperInvariant().Equals("SAMPNO") &&
                            !userFieldDataColumn.Caption.ToUpperInvariant().Equals("HSEC"))
                        {
                            strUserFieldList.Add(userFieldDataColumn.Caption);
                        }
                    }
                }
                // Sort uses the default culture-sensitive string comparison, so lookup captions
                // and column names end up in one alphabetical list.
                strUserFieldList.Sort();
            }
            return strUserFieldList;
        }

        /// <summary>
        /// Returns a blank entry followed by every PSSCHEDULE column caption, in table order and
        /// unsorted. With no connection the list is empty.
        /// </summary>
        public List<string> GetPSScheduleFieldList(PSUserInfo psUserInfo)
        {
            List<string> strFieldList = new List<string>();
            if (psUserInfo.TheConnection != null)
            {
                // Only the column captions of this result are used; the rows it may return are not
                // read.
                using (DataSet psScheduleDataSet = psUserInfo.TheConnection.ExecuteDataSet(CommandType.Text, 
                    "SELECT * FROM PSSCHEDULE WHERE PSSAMPNO = 'XXXXX'"))
                {
                    strFieldList.Add("");
                    foreach (DataColumn userFieldDataColumn in psScheduleDataSet.Tables[0].Columns)
                    {
                        strFieldList.Add(userFieldDataColumn.Caption);
                    }
                }
            }
            return strFieldList;
        }

        /// <summary>
        /// Stores the configuration as XML in the DATASTORE row that
        /// GetProcessSchedulerConfiguration reads, inserting it the first time and updating it
        /// afterwards. A null configuration is ignored without error.
        /// </summary>
        public void SaveProcessSchedulerConfiguration(PSConfiguration psConfiguration, PSUserInfo psUserInfo)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                if (psConfiguration != null)
                {
                    // The XML is produced before the existence check, so a failure in WriteToXml
                    // leaves LASTSQL empty.
                    string dataContents = psConfiguration.WriteToXml();
                    // IsConfigurationExist runs its own query, and its answer picks the INSERT or
                    // the UPDATE text.
                    if (!IsConfigurationExist(psUserInfo))
                    {
                        sbSQL.Append("INSERT INTO DATASTORE(KEY1,KEY2,KEY3,DATA,VERSION,HSEC,CURRENT_STATE) VALUES ");
                        // A new row starts with VERSION 0, HSEC 0 and state ACTIVE, and the XML
                        // goes in through the single ? placeholder.
                        sbSQL.Append("('CNF','PROCESS_SCHEDULER','PS_SYSTEM_SETTING',?,0,0,'ACTIVE')");
                    }
                    else
                    {
                        // The update replaces only DATA; VERSION, HSEC and CURRENT_STATE keep
                        // their stored values.
                        sbSQL.Append("UPDATE DATASTORE SET DATA = ? WHERE ");
                        sbSQL.Append("KEY1 = 'CNF' AND KEY2= 'PROCESS_SCHEDULER' AND KEY3='PS_SYSTEM_SETTING'");
                    }

                    using (DbCommand dbCommand = psUserInfo.TheConnection.GetSqlStringCommand(
                        CommonFunctions.GetCommandString(sbSQL.ToString(), psUserInfo.DatabaseType)))
                    {                        
                        // The unnamed parameter is bound by position to the one ? in either
                        // statement, so the XML is passed as a value rather than placed in the SQL
                        // text.
                        OleDbParameter param = new OleDbParameter();
                        param.Value = dataContents;
                        dbCommand.Parameters.Add(param);
                        psUserInfo.TheConnection.ExecuteNonQuery(dbCommand);
                    }
                }
            }
            catch (Exception exception)
            {
                // Same LASTSQL tagging as in GetProcessSchedulerConfiguration, recording whichever
                // statement was being built.
                if (!exception.Data.Contains("LASTSQL"))
                {
                    exception.Data.Add("LASTSQL", sbSQL.ToString());
                }
                else
                {
                    if (exception.Data["LASTSQL"] == null)
                        exception.Data["LASTSQL"] = sbSQL.ToString();
                }

                throw exception;
            }
        }

        /// <summary>
        /// Returns true when the CNF / PROCESS_SCHEDULER / PS_SYSTEM_SETTING row exists, since
        /// ExecuteScalar yields null when no row matches.
        /// </summary>
        private static bool IsConfigurationExist(PSUserInfo psUserInfo)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.Append("SELECT KEY3 FROM DATASTORE WHERE KEY1 = 'CNF' AND KEY2 = 'PROCESS_SCHEDULER' AND KEY3 = 'PS_SYSTEM_SETTING'");
                object returnValue = psUserInfo.TheConnection.ExecuteScalar(CommandType.Text,
                    CommonFunctions.GetCommandString(sbSQL.ToString(), psUserInfo.DatabaseType));
                if (returnValue != null)
                {
                    return true;
                }
            }
            catch (Exception exception)
            {
                // Tags the failure with this existence query, unless a non-null LASTSQL is already
                // present.
                if (!exception.Data.Contains("LASTSQL"))
                {
                    exception.Data.Add("LASTSQL", sbSQL.ToString());
                }
                else
                {
                    if (exception.Data["LASTSQL"] == null)
                        exception.Data["LASTSQL"] = sbSQL.ToString();
                }

                throw exception;
            }
            return false;
        }


        /// <summary>
        /// This method is used to get all available mapped fields'
        /// field names of SYSMGR table with mapped fields
        /// </summary>
        /// <param name="psUserInfo">Users connection info</param>
        /// <returns>Dictionary of strings as key value pair</returns>
        public Dictionary<string, string> GetSYSMGRSampleMappedFieldCollection(PSUserInfo psUserInfo)
        {
            // Maps the names stored in SYSMGR for four option keys to fixed sample column names.
            // Each key is the upper-cased stored name.
            Dictionary<string, string> locSampleMappedField = new Dictionary<string, string>();
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.Append("SELECT SYSMGROPT, SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT IN ('PJNAME1','DNAME1','PONAME1','LRFNAME1')");

                using (IDataReader psReader = psUserInfo.TheConnection.ExecuteReader(CommandType.Text,
                       CommonFunctions.GetCommandString(sbSQL.ToString(), psUserInfo.DatabaseType)))
                {
                    if (psReader != null)
                    {
                        while (psReader.Read())
                        {
                            // Each option picks its column: DNAME1 to LOCDESCR, LRFNAME1 to
                            // LOGBATCH, PJNAME1 to PROJECT and PONAME1 to PONUMBER. A NULL value
                            // becomes an empty-string key. Dictionary.Add throws if two options
                            // hold the same name in any casing.
                            switch (Convert.ToString(psReader["SYSMGROPT"]).ToUpperInvariant())
                            {
                                case "DNAME1":
                                    locSampleMappedField.Add(Convert.ToString(psReader["SYSMGRVAL"]).ToUpperInvariant(), "LOCDESCR");
                                    break;
                                case "LRFNAME1":
                                    locSampleMappedField.Add(Convert.ToString(psReader["SYSMGRVAL"]).ToUpperInvariant(), "LOGBATCH");
                                    break;
                                case "PJNAME1":
                                    locSampleMappedField.Add(Convert.ToString(psReader["SYSMGRVAL"]).ToUpperInvariant(), "PROJECT");
                                    break;
                                case "PONAME1":
                                    locSampleMappedField.Add(Convert.ToString(psReader["SYSMGRVAL"]).ToUpperInvariant(), "PONUMBER");
                                    break;
                            }
                        }

                    }
                    // The report address label is always mapped to REPADD1, upper-cased like the
                    // other keys, so lookups must upper-case the name first. If an option above
                    // already holds the same text, this Add throws.
                    locSampleMappedField.Add(I18N.GetLocalText(11784, "Report address line 1").ToUpperInvariant(), "REPADD1");

                }

            }
            catch (Exception exception)
            {
                // Attaches this SYSMGR query as LASTSQL when no non-null value is already present.
                if (!exception.Data.Contains("LASTSQL"))
                {
                    exception.Data.Add("LASTSQL", sbSQL.ToString());
                }
                else
                {
                    if (exception.Data["LASTSQL"] == null)
                        exception.Data["LASTSQL"] = sbSQL.ToString();
                }

                throw exception;
            }

            return locSampleMappedField;
        }


        
        /// <summary>
        /// Retrieve and returns the published sample label names
        /// </summary>
        /// <param name="psUserInfo">Users connection info</param>
        /// <returns>Collection of published label names</returns>
        public List<string> GetPublishedLabels(PSUserInfo psUserInfo)
        {
            // Collects descriptions of active label files of type SAMPLELABEL / LABEL, in the
            // order the reader returns them.
            List<string> psConfiguration = new List<string>();
            StringBuilder sbSQL = new StringBuilder();


            try
            {
                sbSQL.Append("SELECT OBJECTDESC FROM FILEOBJMGMT WHERE FILEOBJECTTYPE = 'SAMPLELABEL' AND OBJECTTYPE = 'LABEL' AND CURRENT_STATE = 'ACTIVE'");
                using (IDataReader psReader = psUserInfo.TheConnection.ExecuteReader(CommandType.Text,
                    LWBusinessLayer.CommonFunctions.GetCommandString(sbSQL.ToString(), psUserInfo.DatabaseType)))
                {
                    if (psReader != null)
                    {
                        while (psReader.Read())
                        {
                            // NULL and empty OBJECTDESC values are both skipped, because DBNull
                            // converts to an empty string. Duplicate descriptions are kept.
                            if (!string.IsNullOrEmpty(Convert.ToString(psReader["OBJECTDESC"])))
                            {
                                psConfiguration.Add(Convert.ToString(psReader["OBJECTDESC"]));
                            }
                        }
                    }                    
                }
            }
            catch (Exception exception)
            {
                // Records the label query as LASTSQL unless a non-null value was already set.
                if (!exception.Data.Contains("LASTSQL"))
                {
                    exception.Data.Add("LASTSQL", sbSQL.ToString());
                }
                else
                {
                    if (exception.Data["LASTSQL"] == null)
                        exception.Data["LASTSQL"] = sbSQL.ToString();
                }

                throw exception;
            }

            return psConfiguration;
        }
        #endregion
        #endregion
    }
}
