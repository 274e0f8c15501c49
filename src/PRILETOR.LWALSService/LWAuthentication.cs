/*
 * Runs a single WCF authentication service that loads its settings once at construction and then
 * answers login and lookup calls from memory. The constructor reads the application spec and
 * licence, then fills in-memory caches in a fixed order: registry rows first, then user and
 * workstation exceptions from the SYSCONFIGCS database (found through those registry rows), then
 * languages and localized strings from an XML file. Login methods open an OLE DB database per
 * registry entry and check the USERHEAD table, either by initials plus a hashed password or after
 * an Active Directory group check. They then fill the user's paths and name through
 * SetUserInformation. The shared db field is reassigned by each database-touching method, so
 * SetUserInformation relies on the handle its caller set just before. Failures are rethrown as
 * FaultException<LWError> carrying the original message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.DirectoryServices;
using System.Security;

using PRILETOR.LWALSContract;
using PRILETOR.LWServiceDataContracts;
using LWPlatformServiceHelper;
using LWPlatform;

namespace PRILETOR.LWALSService
{
    /// <summary>
    /// With InstanceContextMode.Single one object serves every call, so the constructor runs once
    /// per host and the cached lists and the db field are shared by all callers for the host's
    /// lifetime.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class LWAuthentication : ILWAuthentication
    {
        #region Variables
        /// <summary>
        /// Shared Enterprise Library handle. CreateDatabase results are stored here by
        /// SetUserExceptionInfo, SetWorkstationExceptionInfo, AuthenticateUser,
        /// AuthenticateUserWithoutPassword and SetSelectedDatabaseAndLanguage, and
        /// SetUserInformation reads whatever was stored last.
        /// </summary>
        private Database db;
        /// <summary>
        /// One entry per registry row except blank names and "_SYSTEM_". CreateDatabase and every
        /// lookup by database name search this list case-insensitively.
        /// </summary>
        private List<LWRegistry> theLWRegistryList = new List<LWRegistry>();
        /// <summary>
        /// Cached UserExceptions rows. These are read by GetLastSelectedDatabaseName,
        /// GetLastSelectedLanguage and GetUserException, and reloaded after
        /// SetSelectedDatabaseAndLanguage writes.
        /// </summary>
        private List<LWUserException> theLWUserExceptionList = new List<LWUserException>();
        /// <summary>
        /// Cached WorkstationExceptions rows used to override one path per workstation and database
        /// in SetUserInformation.
        /// </summary>
        private List<LWWorkstationException> theLWWorkstationExceptionList = new List<LWWorkstationException>();
        /// <summary>
        /// Every LOCALSTRING read from the I18N XML, tagged with its language ID.
        /// GetPreLoginLocalizedStrings filters this list.
        /// </summary>
        private List<LWI18N> theLWI18NList = new List<LWI18N>();
        /// <summary>
        /// Languages declared in the I18N XML. GetLanguageList returns this list itself, not a
        /// copy.
        /// </summary>
        private List<LWLanguage> theLWLanguageList = new List<LWLanguage>();
        #endregion

        #region LWAuthentication Constructor .Create Registry Info Object

        /// <summary>
        /// Constructor to create Registry Information Object
        /// </summary>
        public LWAuthentication()
        {
            // Any failure during loading becomes a FaultException, so the service instance fails
            // to construct instead of running with half-filled caches.
            try
            {
                // When the application spec cannot be read, only a log entry is written and the
                // constructor returns early. Every cache stays empty, so later calls find no
                // databases, no languages and no exceptions.
                if (!LWPlatform.AppSpec.ReadAppSpec())
                {
                    LWPlatform.LWErrorHandler.LogErrorToFile("License file path does not exist", LWPlatform.Error.SECURITY_LEVEL.GENERAL.ToString(), LWPlatform.Error.LOG_TYPE.FATAL.ToString(),
                        "LWPlatformService", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "AuthenticationService.cs", "AuthenticationService");
                    return;                   
                }

                // Checks the licence named by the control file. An expired or unreadable licence
                // is recorded in the error log file by TimeBomb.
                TimeBomb(LWPlatform.AppSpec.ControlFilePath);
                BuildConnecionStrings objBuildConnString = new BuildConnecionStrings();
                // The raw registry table comes from BuildConnecionStrings. Its columns must match
                // the names read in SetRegistryInfo or the conversion throws.
                DataTable dtRegistry = objBuildConnString.GetRegistryInfo();

                // Order matters here. SetRegistryInfo must fill theLWRegistryList before the two
                // exception loaders, because they open SYSCONFIGCS through CreateDatabase, which
                // finds its connection string in that list.
                SetRegistryInfo(dtRegistry);
                SetUserExceptionInfo();
                SetWorkstationExceptionInfo();
                SetI18NInfo();
                GetPreLoginLocalizedStrings(1);
            }
            catch (Exception ex)
            {
                // Converts the exception into the contract's LWError and sends the message with an
                // invariant-culture fault reason. The same pattern closes most public methods
                // below.
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Returns true only when LWSerialInfoEx accepts the file and the licence date is today or
        /// later, or is DateTime.MinValue, which this code treats as no expiry date.
        /// </summary>
        private static bool TimeBomb(string FileName)
        {
            if (!LWPlatform.LWLicense.LWSerialInfoEx(FileName, false))
                return false;

            // Example: with today as the reference, a TimeBomb of tomorrow or today passes. A
            // TimeBomb of yesterday falls through, logs "License has expired" and returns false.
            if (LWPlatform.LWLicense.TimeBomb >= DateTime.Today ||
                LWPlatform.LWLicense.TimeBomb == DateTime.MinValue)
                return true;
            LWErrorHandler.LogErrorToFile("License has expired", LWPlatform.Error.SECURITY_LEVEL.GENERAL.ToString(), LWPlatform.Error.LOG_TYPE.FATAL.ToString(),
                        "LWPlatformService", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "AuthenticationService.cs", "AuthenticationService");
            return false;
        }

        /// <summary>
        /// Returns null when the name is null, empty or not in theLWRegistryList; the match ignores
        /// case. Callers use the result directly, so a missing entry surfaces as an exception
        /// inside their own catch blocks.
        /// </summary>
        private Database CreateDatabase(string strDatabase)
        {
            Database db = null;
            try
            {
                if (!string.IsNullOrEmpty(strDatabase))
                {
                    LWRegistry dataRecord = theLWRegistryList.FirstOrDefault(r => r.DatabaseName.Equals(strDatabase, StringComparison.OrdinalIgnoreCase));
                    if (dataRecord != null)
                    {
                        // Every database, whether SQL Server or Oracle, is opened through
                        // OleDbFactory. Connection strings must therefore be OLE DB strings, and
                        // commands use positional '?' placeholders.
                        GenericDatabase genericDatabase = new GenericDatabase(dataRecord.ConnectionString, OleDbFactory.Instance);
                        db = genericDatabase as Database;
                    }
                }
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return db;
        }

        /// <summary>
        /// Rebuilds theLWRegistryList from the table after clearing it, so calling it again
        /// replaces the cache instead of appending.
        /// </summary>
        private void SetRegistryInfo(DataTable dtRegistry)
        {
            try
            {
                LWRegistry lwRegistry = null;
                theLWRegistryList.Clear();

                foreach (DataRow dataRow in dtRegistry.Rows)
                {
                    // Rows with an empty DatabaseName or the "_SYSTEM_" name are skipped. The
                    // "_SYSTEM_" row is read straight from the LWRegistry table by
                    // GetHideLanguageFromLWRegistry instead.
                    if (!string.IsNullOrEmpty(Convert.ToString(dataRow["DatabaseName"], CultureInfo.InvariantCulture)) &&
                        Convert.ToString(dataRow["DatabaseName"], CultureInfo.InvariantCulture) != "_SYSTEM_")
                    {
                        lwRegistry = new LWRegistry();
                        lwRegistry.DatabaseName = Convert.ToString(dataRow["DatabaseName"], CultureInfo.InvariantCulture);
                        // Only "SQLSERVER", in any case, maps to LWDatabaseType.SQLSERVER. Every
                        // other value, including an empty one, becomes ORACLE, which decides the
                        // SQL dialect in SetUserInformation.
                        lwRegistry.DatabaseType = Convert.ToString(dataRow["DatabaseType"], CultureInfo.InvariantCulture).ToUpperInvariant().Equals("SQLSERVER", StringComparison.OrdinalIgnoreCase) ? LWDatabaseType.SQLSERVER : LWDatabaseType.ORACLE;
                        lwRegistry.ConnectionString = Convert.ToString(dataRow["ConnectionString"], CultureInfo.InvariantCulture);
                        lwRegistry.DataPath = Convert.ToString(dataRow["DataPath"], CultureInfo.InvariantCulture);
                        lwRegistry.ExePath = Convert.ToString(dataRow["ExePath"], CultureInfo.InvariantCulture);
                        lwRegistry.UserPath = Convert.ToString(dataRow["UserPath"], CultureInfo.InvariantCulture);
                        lwRegistry.TempPath = Convert.ToString(dataRow["TempPath"], CultureInfo.InvariantCulture);
                        lwRegistry.SQCPath = Convert.ToString(dataRow["SQCPath"], CultureInfo.InvariantCulture);
                        // Convert.ToString turns DBNull into an empty string, so a null numeric
                        // column leaves the LWRegistry default in place instead of throwing in
                        // Convert.ToInt32.
                        if (!string.IsNullOrEmpty(Convert.ToString(dataRow["DefaultLanguage"], CultureInfo.InvariantCulture)))
                            lwRegistry.DefaultLanguage = Convert.ToInt32(dataRow["DefaultLanguage"], CultureInfo.InvariantCulture);
                        if (!string.IsNullOrEmpty(Convert.ToString(dataRow["HideLanguage"], CultureInfo.InvariantCulture)))
                            lwRegistry.HideLanguage = Convert.ToInt32(dataRow["HideLanguage"], CultureInfo.InvariantCulture) == -1 ? true : false;
                        if (!string.IsNullOrEmpty(Convert.ToString(dataRow["UniqueUserPathByID"], CultureInfo.InvariantCulture)))
                            lwRegistry.UniqueUserPathByID = Convert.ToInt32(dataRow["UniqueUserPathByID"], CultureInfo.InvariantCulture);
                        if (!string.IsNullOrEmpty(Convert.ToString(dataRow["UniqueTempPathByID"], CultureInfo.InvariantCulture)))
                            lwRegistry.UniqueTempPathByID = Convert.ToInt32(dataRow["UniqueTempPathByID"], CultureInfo.InvariantCulture);
                        lwRegistry.SysmgrPassword = Convert.ToString(dataRow["SysmgrPassword"], CultureInfo.InvariantCulture);
                        lwRegistry.DbUserName = Convert.ToString(dataRow["DbUserName"], CultureInfo.InvariantCulture);
                        lwRegistry.DbUserPassword = Convert.ToString(dataRow["DbUserPassword"], CultureInfo.InvariantCulture);
                        lwRegistry.AuthenticationType = Convert.ToString(dataRow["AuthenticationType"], CultureInfo.InvariantCulture);
                        lwRegistry.AuthenticationGroup = Convert.ToString(dataRow["AuthenticationGroup"], CultureInfo.InvariantCulture);
                        // Convert.ToBoolean parses text such as "True" or "False" and treats a
                        // numeric column value as true when it is non-zero. Other text throws and
                        // is wrapped into a fault.
                        if(!string.IsNullOrEmpty(Convert.ToString(dataRow["AuthenticationSingleSignOn"], CultureInfo.InvariantCulture)))
                            lwRegistry.AuthenticationSingleSignOn = Convert.ToBoolean(dataRow["AuthenticationSingleSignOn"], CultureInfo.InvariantCulture);
                        lwRegistry.DBIdentification = Convert.ToString(dataRow["DBIdentification"], CultureInfo.InvariantCulture);
                        theLWRegistryList.Add(lwRegistry);
                    }
                }
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// UserInfo calls this handler when it needs the user name decrypted. The work is passed to
        /// LWAuthenticateUtility.Decryption with the same sender and arguments.
        /// </summary>
        private void usrInfo_DecryptUserName(object sender, DecryptEventArgs e)
        {
            LWAuthenticateUtility.Decryption(sender, e);
        }

        /// <summary>
        /// Password counterpart of the handler above, attached to UserInfo.DecryptPassword in
        /// SetUserInformation.
        /// </summary>
        private void usrInfo_DecryptPassword(object sender, DecryptEventArgs e)
        {
            LWAuthenticateUtility.Decryption(sender, e);
        }

        /// <summary>
        /// Attached to UserInfo.DecryptSysMgrPwd, so reading DBSysMgrpwd in SetUserInformation can
        /// go through LWAuthenticateUtility.Decryption.
        /// </summary>
        private void usrInfo_DecryptSysMgrPassword(object sender, DecryptEventArgs e)
        {
            LWAuthenticateUtility.Decryption(sender, e);
        }

        /// <summary>
        /// Reloads theLWUserExceptionList from SYSCONFIGCS, clearing it first. It runs at
        /// construction and again after SetSelectedDatabaseAndLanguage, and it overwrites the
        /// shared db field each time.
        /// </summary>
        private void SetUserExceptionInfo()
        {
            try
            {
                // If SYSCONFIGCS is not in the registry list, db is null and the next line throws.
                // The fault then aborts construction.
                db = CreateDatabase("SYSCONFIGCS");
                LWUserException lwUserException = null;
                theLWUserExceptionList.Clear();

                // Columns are read by name, so the list depends on these four column names and not
                // on their order.
                using (DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT UserID,LWRegistryException,DatabaseName,RegistryValue FROM UserExceptions"))
                {
                    if (ds.Tables.Count > 0)
                    {
                        foreach (DataRow dataRow in ds.Tables[0].Rows)
                        {
                            lwUserException = new LWUserException();
                            lwUserException.UserID = Convert.ToString(dataRow["UserID"], CultureInfo.InvariantCulture);
                            lwUserException.RegistryException = Convert.ToString(dataRow["LWRegistryException"], CultureInfo.InvariantCulture);
                            lwUserException.DatabaseName = Convert.ToString(dataRow["DatabaseName"], CultureInfo.InvariantCulture);
                            lwUserException.RegistryValue = Convert.ToString(dataRow["RegistryValue"], CultureInfo.InvariantCulture);
                            theLWUserExceptionList.Add(lwUserException);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Reloads theLWWorkstationExceptionList from SYSCONFIGCS after clearing it, and leaves the
        /// shared db pointing at SYSCONFIGCS.
        /// </summary>
        private void SetWorkstationExceptionInfo()
        {
            try
            {
                db = CreateDatabase("SYSCONFIGCS");
                LWWorkstationException lwWorkstationException = null;
                theLWWorkstationExceptionList.Clear();

                // Because this is SELECT *, the fields below are read by position. The table's
                // first four columns must be, in order, workstation ID, exception code, database
                // name and value.
                using (DataSet ds = db.ExecuteDataSet(CommandType.Text, "SELECT * FROM WorkstationExceptions"))
                {
                    if (ds.Tables.Count > 0)
                    {
                        foreach (DataRow dataRow in ds.Tables[0].Rows)
                        {
                            lwWorkstationException = new LWWorkstationException();
                            lwWorkstationException.WorkstationID = Convert.ToString(dataRow[0], CultureInfo.InvariantCulture);
                            lwWorkstationException.WSExceptionCode = Convert.ToString(dataRow[1], CultureInfo.InvariantCulture);
                            lwWorkstationException.DatabaseName = Convert.ToString(dataRow[2], CultureInfo.InvariantCulture);
                            lwWorkstationException.WSRegistryValue = Convert.ToString(dataRow[3], CultureInfo.InvariantCulture);
                            theLWWorkstationExceptionList.Add(lwWorkstationException);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Fills the language and string lists from the XML file at LogonInfo.I18NFilePath. It
        /// appends without clearing, so it relies on running once from the constructor.
        /// </summary>
        private void SetI18NInfo()
        {
            try
            {

                // A missing file only logs a warning. GetLanguageList then returns an empty list,
                // and GetPreLoginLocalizedStrings returns an LWI18NRES element with no children.
                if (File.Exists(LWPlatform.LogonInfo.I18NFilePath))
                {
                    LWI18N lwI18N = null;
                    LWLanguage lwLanguage;

                    #region - Languages -

                    XDocument document = XDocument.Load(LWPlatform.LogonInfo.I18NFilePath);
                    // Expects LANGUAGE elements under LANGUAGES, each with ID, NAME, DESCRIPTION
                    // and CULTURE attributes. A missing attribute makes .Value throw, and a
                    // non-numeric ID makes ToInt32 throw; both become faults.
                    IEnumerable<XElement> languageNodes = document.Descendants("LANGUAGES").Descendants("LANGUAGE");

                    foreach (XElement node in languageNodes)
                    {
                        lwLanguage = new LWLanguage();
                        lwLanguage.LanguageID = Convert.ToInt32(node.Attribute("ID").Value, CultureInfo.InvariantCulture);
                        lwLanguage.LanguageName = Convert.ToString(node.Attribute("NAME").Value, CultureInfo.InvariantCulture);
                        lwLanguage.Description = Convert.ToString(node.Attribute("DESCRIPTION").Value, CultureInfo.InvariantCulture);
                        lwLanguage.Culture = Convert.ToString(node.Attribute("CULTURE").Value, CultureInfo.InvariantCulture);
                        theLWLanguageList.Add(lwLanguage);
                    }
                    #endregion

                    #region - Strings -

                    // Each LANGID element gives the language for the LOCALSTRING elements beneath
                    // it. For example, LANGID ID="2" containing LOCALSTRING STRID="10" adds an
                    // LWI18N with LanguageID 2, StringID 10 and that LOCALTEXT.
                    IEnumerable<XElement> langNodes = document.Descendants("LANGID");
                    foreach (XElement langNode in langNodes)
                    {
                        int langId = Convert.ToInt32(langNode.Attribute("ID").Value, CultureInfo.InvariantCulture);
                        IEnumerable<XElement> localStringNodes = langNode.Descendants("LOCALSTRING");
                        foreach (XElement localStringNode in localStringNodes)
                        {
                            lwI18N = new LWI18N();
                            lwI18N.LanguageID = langId;
                            lwI18N.StringID = Convert.ToInt32(localStringNode.Attribute("STRID").Value, CultureInfo.InvariantCulture);
                            lwI18N.LocalText = Convert.ToString(localStringNode.Attribute("LOCALTEXT").Value, CultureInfo.InvariantCulture);
                            theLWI18NList.Add(lwI18N);
                        }
                    }
                    #endregion
                }
                else
                    LWErrorHandler.LogErrorToFile("LWI18NRES.XML not found", LWPlatform.Error.SECURITY_LEVEL.GENERAL.ToString(),
                        LWPlatform.Error.LOG_TYPE.WARNING.ToString(), "", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LWSessionManagement.cs", "GetLanguageList");
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Copies paths, IDs, the system-manager password, the database type and the display name
        /// onto an already-validated user. Its name query runs on the shared db, which must already
        /// point at the user's database.
        /// </summary>
        private void SetUserInformation(LWUser theLWUser)
        {
            string strTempPath = string.Empty;
            string strUserPath = string.Empty;
            int intUniqueUserPathByID = 0;
            int intUniqueTempPathByID = 0;

            try
            {
                // UserInfo is disposed at the end of the block. Its three decrypt events are wired
                // first so that the DBSysMgrpwd round trip below can reach
                // LWAuthenticateUtility.Decryption.
                using (UserInfo usrInfo = new UserInfo())
                {
                    usrInfo.DecryptUserName += new EventHandler<DecryptEventArgs>(usrInfo_DecryptUserName);
                    usrInfo.DecryptPassword += new EventHandler<DecryptEventArgs>(usrInfo_DecryptPassword);
                    usrInfo.DecryptSysMgrPwd += new EventHandler<DecryptEventArgs>(usrInfo_DecryptSysMgrPassword);

                    // A workstation override applies only when both the workstation ID and the
                    // database name match, ignoring case. Only the first such row is used, so at
                    // most one path is overridden per login.
                    LWWorkstationException lwWorkstationException = theLWWorkstationExceptionList.FirstOrDefault(w => w.WorkstationID.Equals(theLWUser.WorkstationID, StringComparison.OrdinalIgnoreCase) && w.DatabaseName.Equals(theLWUser.DatabaseName, StringComparison.OrdinalIgnoreCase));
                    LWRegistry lwRegistry = theLWRegistryList.FirstOrDefault(r => r.DatabaseName.Equals(theLWUser.DatabaseName, StringComparison.OrdinalIgnoreCase));

                    if (lwWorkstationException != null)
                    {
                        // The code comparisons are exact and case-sensitive. Example: code
                        // "TempPath" takes TempPath from WSRegistryValue, while DataPath, ExePath,
                        // UserPath and SQCPath still come from the registry entry. A code of
                        // "temppath" overrides nothing.
                        if (lwWorkstationException.WSExceptionCode == "DataPath")
                            theLWUser.DataPath = lwWorkstationException.WSRegistryValue;
                        else if (lwRegistry != null)
                            theLWUser.DataPath = lwRegistry.DataPath;
                        if (lwWorkstationException.WSExceptionCode == "ExePath")
                            theLWUser.ExePath = lwWorkstationException.WSRegistryValue;
                        else if (lwRegistry != null)
                            theLWUser.ExePath = lwRegistry.ExePath;
                        if (lwWorkstationException.WSExceptionCode == "UserPath")
                            strUserPath = lwWorkstationException.WSRegistryValue;
                        else if (lwRegistry != null)
                            strUserPath = lwRegistry.UserPath;
                        if (lwWorkstationException.WSExceptionCode == "TempPath")
                            strTempPath = lwWorkstationException.WSRegistryValue;
                        else if (lwRegistry != null)
                            strTempPath = lwRegistry.TempPath;
                        if (lwWorkstationException.WSExceptionCode == "SQCPath")
                            theLWUser.SQCPath = lwWorkstationException.WSRegistryValue;
                        else if (lwRegistry != null)
                            theLWUser.SQCPath = lwRegistry.SQCPath;
                    }
                    else if (lwRegistry != null)
                    {
                        // With no workstation override, all five paths come straight from the
                        // registry entry of the user's database.
                        theLWUser.DataPath = lwRegistry.DataPath;
                        theLWUser.ExePath = lwRegistry.ExePath;
                        strUserPath = lwRegistry.UserPath;
                        strTempPath = lwRegistry.TempPath;
                        theLWUser.SQCPath = lwRegistry.SQCPath;
                    }

                    // With no registry entry for the database, TempPath, UserPath, the unique-path
                    // IDs, the password and DatabaseType are not touched. The dialect switch below
                    // then sees whatever DatabaseType the user already carried.
                    if (lwRegistry != null)
                    {
                        intUniqueUserPathByID = lwRegistry.UniqueUserPathByID;
                        intUniqueTempPathByID = lwRegistry.UniqueTempPathByID;

                        theLWUser.TempPath = strTempPath;
                        theLWUser.UserPath = strUserPath;
                        theLWUser.UniqueUserPathByID = intUniqueUserPathByID;
                        theLWUser.UniqueTempPathByID = intUniqueTempPathByID;
                        // The system-manager password passes through UserInfo's DBSysMgrpwd
                        // property before being copied to the user, which has the decryption
                        // handlers attached.
                        usrInfo.DBSysMgrpwd = lwRegistry.SysmgrPassword;
                        theLWUser.SysmgrPassword = usrInfo.DBSysMgrpwd;
                        theLWUser.DatabaseType = lwRegistry.DatabaseType;
                    }
                }


                string strUserNameCmd = string.Empty;
                // Picks the concatenation syntax for the display name: || for Oracle, + for SQL
                // Server. For any other value strUserNameCmd stays empty.
                switch (Convert.ToString(theLWUser.DatabaseType, CultureInfo.InvariantCulture).ToUpperInvariant())
                {
                    case "ORACLE":
                        strUserNameCmd = "SELECT TITLE||' '||FIRSTNAME||' '||LASTNAME as UserName FROM USERHEAD WHERE UNUMBER = ?";
                        break;
                    case "SQLSERVER":
                        strUserNameCmd = "SELECT TITLE+' '+FIRSTNAME+' '+LASTNAME as UserName FROM USERHEAD WHERE UNUMBER = ?";
                        break;
                }

                // Uses the shared db field, which AuthenticateUser or
                // AuthenticateUserWithoutPassword set to the user's database just before calling
                // this method.
                DbCommand userNameCommand = db.GetSqlStringCommand(strUserNameCmd);
                // UserID is bound as a string to the single '?' placeholder for UNUMBER.
                db.AddInParameter(userNameCommand, "UNUMBER", DbType.String, Convert.ToString(theLWUser.UserID, CultureInfo.InvariantCulture));
                object userName = db.ExecuteScalar(userNameCommand);
                // The result is trimmed because the pieces are joined with spaces. Example: an
                // empty TITLE with "Ann" and "Lee" gives " Ann Lee", stored as "Ann Lee".
                theLWUser.UserName = userName.ToString().Trim();
            }
            catch
            { throw; }
        }

        /// <summary>
        /// Returns false when any of the three values is empty or only whitespace. Null values
        /// throw, and AuthenticateUser turns that into a fault.
        /// </summary>
        private static bool Prerequisite(string userName, string password,string database)
        {
            if (userName.Trim().Length == 0)
            { return false; }

            if (password.Trim().Length == 0)
            { return false; }

            if (database.Trim().Length == 0)
            { return false; }

            return true;
        }

        /// <summary>
        /// Applies LDAP filter escaping as in RFC 4515. Backslash is replaced first so the
        /// backslashes added for the other characters are not escaped again. Example: "a*b(c)"
        /// becomes "a\2ab\28c\29". Null gives an empty string.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (value == null)
                return string.Empty;
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }
        #endregion

        #region ILWAuthentication Members

        /// <summary>
        /// Lists every cached database name except the configuration and I18N entries, sorted with
        /// the default string comparer.
        /// </summary>
        public string[] GetDatabaseList()
        {
            List<string> dbList = new List<string>();
            try
            {
                foreach (LWRegistry lwRegistry in theLWRegistryList)
                {
                    dbList.Add(lwRegistry.DatabaseName);
                }

                // List.Remove drops only the first exact, case-sensitive match. A registry name
                // spelled "sysconfigcs" would stay in the list.
                dbList.Remove("SYSCONFIGCS");
                dbList.Remove("LWI18NRES");

                dbList.Sort();
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return dbList.ToArray();
        }
        /// <summary>
        /// Returns the databases a domain user may choose from, using the pipe-separated DBAccess
        /// value in the UserDomain table of SYSCONFIGCS.
        /// </summary>
        public string[] GetDatabaseListForUser(string domainUserName)
        {

            String strSQL = "";
            char[] delimeter = { '|' };
            List<string> dbList = new List<string>();
            Database db = null;
            object dbAccess = null;
            try
            {
                strSQL = "SELECT DBAccess FROM UserDomain WHERE UserID=?";
                dbAccess = null;

                db = CreateDatabase("SYSCONFIGCS");

                try
                {
                    DbCommand dbCommand = db.GetSqlStringCommand(strSQL);
                    db.AddInParameter(dbCommand, "UserID", DbType.String, domainUserName ?? string.Empty);
                    dbAccess = db.ExecuteScalar(dbCommand);                    
                    // A user with no UserDomain row is added with DBAccess 'ALL' and the row is
                    // read back. A first-time domain user therefore sees every database.
                    if (dbAccess == null)
                    {
                        strSQL = "INSERT INTO UserDomain(UserID,DBAccess,ModDateTime) VALUES(?,'ALL',?)";
                        dbCommand = db.GetSqlStringCommand(strSQL);
                        db.AddInParameter(dbCommand, "UserID", DbType.String, domainUserName ?? string.Empty);
                        // ModDateTime is written as DateTime.Now in the server's current culture
                        // format, bound as a string.
                        db.AddInParameter(dbCommand, "ModDateTime", DbType.String, DateTime.Now.ToString());
                        db.ExecuteNonQuery(dbCommand);
                        strSQL = "SELECT DBAccess FROM UserDomain WHERE UserID=?";
                        dbCommand = db.GetSqlStringCommand(strSQL);
                        db.AddInParameter(dbCommand, "UserID", DbType.String, domainUserName ?? string.Empty);
                        dbAccess = db.ExecuteScalar(dbCommand);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the lookup or insert are only logged. Execution continues with
                    // whatever dbAccess holds at that point.
                    LWErrorHandler.LogErrorToFile(ex, LWPlatform.Error.SECURITY_LEVEL.GENERAL.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
                }


                // Example: "DB1|DB2" splits into DB1 and DB2. Split always yields at least one
                // element, so the length check always passes, and an empty value yields one empty
                // name.
                string[] databases = dbAccess.ToString().Split(delimeter);
                if (databases.Length > 0)
                {
                    // Only an exact, case-sensitive "ALL" in the first position expands to every
                    // cached database name. Any names after it are ignored.
                    if (databases[0] == "ALL")
                    {
                        foreach (LWRegistry lwRegistry in theLWRegistryList)
                        {
                            dbList.Add(lwRegistry.DatabaseName);
                        }
                    }
                    else
                    {
                        // Explicit names are used as stored and are not checked against
                        // theLWRegistryList.
                        dbList.AddRange(databases);
                    }
                    dbList.Remove("SYSCONFIGCS");
                    dbList.Remove("LWI18NRES");

                    dbList.Sort();
                }
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return dbList.ToArray();
        }
        /// <summary>
        /// Returns the cached list itself, so changes made in-process by a caller would affect
        /// every later call.
        /// </summary>
        public IList<LWLanguage> GetLanguageList()
        {
            return theLWLanguageList;
        }

        /// <summary>
        /// Finds the first DATABASENAME exception for the user, ignoring case and regardless of its
        /// DatabaseName column. Returns an empty string when there is none.
        /// </summary>
        public string GetLastSelectedDatabaseName(string strUserName)
        {
            string strLastSelectedDBName = string.Empty;

            try
            {
                LWUserException lwUserException = theLWUserExceptionList.FirstOrDefault(ue => ue.UserID.Equals(strUserName, StringComparison.OrdinalIgnoreCase) && ue.RegistryException.Equals("DATABASENAME", StringComparison.OrdinalIgnoreCase));

                if (lwUserException != null)
                    strLastSelectedDBName = lwUserException.RegistryValue;
            }
            catch
            { throw; }

            return strLastSelectedDBName;
        }

        /// <summary>
        /// langID is always reset to 1 first, so 1 is the result when the user has no
        /// DEFAULTLANGUAGE exception for this database.
        /// </summary>
        public string GetLastSelectedLanguage(string strUserName, string strDBName, ref int langID)
        {
            string strLanguageName = string.Empty;
            langID = 1;

            try
            {
                LWUserException theLWUserException = theLWUserExceptionList.FirstOrDefault(ue => ue.UserID.Equals(strUserName, StringComparison.OrdinalIgnoreCase) && ue.DatabaseName.Equals(strDBName, StringComparison.OrdinalIgnoreCase) && ue.RegistryException.Equals("DEFAULTLANGUAGE", StringComparison.OrdinalIgnoreCase));
                if (theLWUserException != null)
                {
                    // Example: RegistryValue "3" sets langID to 3 and returns the name of the
                    // language with ID 3, or an empty string if the XML has no such language. A
                    // non-numeric value throws and becomes a fault.
                    langID = Convert.ToInt32(theLWUserException.RegistryValue, CultureInfo.InvariantCulture);
                    LWLanguage lwLanguage = theLWLanguageList.FirstOrDefault(l => l.LanguageID.Equals(Convert.ToInt32(theLWUserException.RegistryValue, CultureInfo.InvariantCulture)));
                    if (lwLanguage != null)
                        strLanguageName = lwLanguage.LanguageName;
                }
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return strLanguageName;
        }

        /// <summary>
        /// Serializes the strings of one language as an LWI18NRES element of LOCALSTRING children.
        /// For example, languageId 2 gives one child per LWI18N with LanguageID 2, with LANGID,
        /// STRID and LOCALTEXT attributes.
        /// </summary>
        public string GetPreLoginLocalizedStrings(int languageId)
        {
            XElement localStringNode = null;

            try
            {
                localStringNode = new XElement("LWI18NRES",
                    from language in theLWI18NList.Where(language => language.LanguageID == languageId)
                    select new XElement("LOCALSTRING",
                                new XAttribute("LANGID", language.LanguageID),
                                new XAttribute("STRID", language.StringID),
                                 new XAttribute("LOCALTEXT", language.LocalText)));
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return localStringNode.ToString();
        }

        /// <summary>
        /// Checks initials and password against active USERHEAD rows in the chosen database. On
        /// success it marks the user validated and fills its details through SetUserInformation.
        /// </summary>
        public bool AuthenticateUser(ref LWUser theLWUser)
        {
            string strPassword = string.Empty;
            string strDatabaseName = string.Empty;
            string strSQL = string.Empty;

            try
            {
                if (!Prerequisite(theLWUser.UserInitials, theLWUser.Password, theLWUser.DatabaseName))
                { return false; }

                strDatabaseName = theLWUser.DatabaseName;
                // strPassword receives the registry connection string of the chosen database, not
                // the user's password, and is passed to ValidatedUserData.
                LWRegistry lwRegistry = theLWRegistryList.FirstOrDefault(r => r.DatabaseName.Equals(strDatabaseName, StringComparison.OrdinalIgnoreCase));
                if (lwRegistry != null)
                    strPassword = lwRegistry.ConnectionString;

                strSQL = "SELECT UNUMBER FROM USERHEAD WHERE UPPER(INITIALS)= ? AND ENCRYPT_PWD = ? AND CURRENT_STATE='ACTIVE'";
                // Sets the shared db to the user's database. SetUserInformation reuses it for the
                // name query after a successful match.
                db = CreateDatabase(theLWUser.DatabaseName);

                DbCommand dbCommand = db.DbProviderFactory.CreateCommand();
                dbCommand = db.GetSqlStringCommand(strSQL);
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = db.CreateConnection();
                DbParameter parUserInitials = dbCommand.CreateParameter();
                // Parameters are unnamed because OLE DB binds '?' placeholders by position.
                // Initials must be added before the password to match the WHERE clause.
                parUserInitials.ParameterName = string.Empty;
                parUserInitials.Value = theLWUser.UserInitials.ToUpper(CultureInfo.InvariantCulture);
                dbCommand.Parameters.Add(parUserInitials);

                try
                {
                    DbParameter parUserPassword = dbCommand.CreateParameter();
                    parUserPassword.ParameterName = string.Empty;
                    // The stored ENCRYPT_PWD is compared with GetMd5Hash of the password. If
                    // hashing throws, the log message points at the FIPS configuration and login
                    // fails with false instead of a fault.
                    parUserPassword.Value = LWPlatform.EncryptPW.GetMd5Hash(theLWUser.Password);
                    dbCommand.Parameters.Add(parUserPassword);
                }
                catch (Exception)
                {
                    LWErrorHandler.LogErrorToFile("Error Hashing Password: Check FIPS Configuration", LWPlatform.Error.SECURITY_LEVEL.GENERAL.ToString(), LWPlatform.Error.LOG_TYPE.FATAL.ToString(),
                        "LWPlatformService64", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LWAuthentication.cs", "AuthenticationService");
                    return false;
                }

                // Null means no active row matched the upper-cased initials and hash, so the
                // method falls through to return false. Otherwise the first column, UNUMBER, is
                // parsed as an int and becomes the user ID.
                object scalar = db.ExecuteScalar(dbCommand);
                if (scalar != null)
                {
                    theLWUser.ValidatedUserData(true, string.Empty, int.Parse(scalar.ToString(), CultureInfo.InvariantCulture), strPassword);
                    SetUserInformation(theLWUser);
                    return true;
                }
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return false;
        }

        /// <summary>
        /// Logs a user in by initials, or by LDAP user ID when USERHEAD has an LDAPUSERID column,
        /// without checking any password. Both domain methods call it after their group check
        /// succeeds.
        /// </summary>
        public bool AuthenticateUserWithoutPassword(ref LWUser theLWUser)
        {
            string strPassword = string.Empty;
            string strDatabaseName = string.Empty;
            string strSQL = string.Empty;
            bool blnLDAPUser = false;


            try
            {
                strDatabaseName = theLWUser.DatabaseName;
                LWRegistry lwRegistry = theLWRegistryList.FirstOrDefault(r => r.DatabaseName.Equals(strDatabaseName, StringComparison.OrdinalIgnoreCase));
                if (lwRegistry != null)
                    strPassword = lwRegistry.ConnectionString;

                db = CreateDatabase(theLWUser.DatabaseName);

                // The condition 1<>1 matches no rows, so this returns only the USERHEAD column
                // schema. It is used to see whether LDAPUSERID exists in this database.
                strSQL = "SELECT * FROM USERHEAD WHERE 1<>1";
                DataSet dstForLDAPUserID = db.ExecuteDataSet(CommandType.Text, strSQL);
                if (dstForLDAPUserID != null && dstForLDAPUserID.Tables.Count > 0 && dstForLDAPUserID.Tables[0].Columns.Contains("LDAPUSERID"))
                {
                    blnLDAPUser = true;
                }

                if (blnLDAPUser)
                {
                    // The LDAP query also selects INITIALS as the third column, so it can be
                    // copied back to the user below.
                    strSQL = "SELECT UNUMBER, ENCRYPT_PWD, INITIALS FROM USERHEAD WHERE UPPER(LDAPUSERID)= ? AND CURRENT_STATE='ACTIVE'";
                }
                else
                {
                    strSQL = "SELECT UNUMBER, ENCRYPT_PWD FROM USERHEAD WHERE UPPER(INITIALS)= ? AND CURRENT_STATE='ACTIVE'";
                }

                DbCommand dbCommand = db.DbProviderFactory.CreateCommand();
                dbCommand = db.GetSqlStringCommand(strSQL);
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = db.CreateConnection();
                DbParameter parUserInitials = dbCommand.CreateParameter();
                parUserInitials.ParameterName = "";
                if (blnLDAPUser)
                {
                    // In the LDAP case LDAPUserID must be set on the user; it is upper-cased to
                    // match UPPER(LDAPUSERID).
                    parUserInitials.Value = theLWUser.LDAPUserID.ToUpper(CultureInfo.InvariantCulture);
                }
                else
                {
                    parUserInitials.Value = theLWUser.UserInitials.ToUpper(CultureInfo.InvariantCulture);
                }
                dbCommand.Parameters.Add(parUserInitials);

                // The reader is read at most once, because the loop body returns true on the first
                // matching row. No row leads to false.
                IDataReader dataReader = db.ExecuteReader(dbCommand);

                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        theLWUser.ValidatedUserData(true, string.Empty, int.Parse(Convert.ToString(dataReader[0], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture), strPassword);
                        // SetUserInformation runs on the shared db set above. It fills paths and
                        // DatabaseType, which the switch below uses to pick the SQL dialect.
                        SetUserInformation(theLWUser);
                        if (blnLDAPUser)
                            theLWUser.UserInitials = Convert.ToString(dataReader[2], CultureInfo.InvariantCulture);

                        switch (Convert.ToString(theLWUser.DatabaseType, CultureInfo.InvariantCulture).ToUpperInvariant())
                        {
                            case "ORACLE":
                                // UNUMBER is parsed to an int before being appended, so only a
                                // number ends up in the SQL text. This name replaces the one
                                // SetUserInformation already set.
                                strSQL = "SELECT TITLE||' '||FIRSTNAME||' '||LASTNAME as UserName FROM USERHEAD WHERE UNUMBER = " + int.Parse(Convert.ToString(dataReader[0], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                                break;
                            case "SQLSERVER":
                                strSQL = "SELECT TITLE+' '+FIRSTNAME+' '+LASTNAME as UserName FROM USERHEAD WHERE UNUMBER = " + int.Parse(Convert.ToString(dataReader[0], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                                break;
                        }

                        object userName = db.ExecuteScalar(CommandType.Text, strSQL);
                        theLWUser.UserName = userName.ToString().Trim();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return false;
        }

        /// <summary>
        /// Authenticates against Active Directory with the caller's own credentials. It then
        /// requires membership in the AuthenticationGroup configured for the chosen database before
        /// calling AuthenticateUserWithoutPassword.
        /// </summary>
        [SecurityCritical]
        public bool AuthenticateDomainUser(ref LWUser theLWUser)
        {
            string strUserName = string.Empty;
            string strPassword = string.Empty;
            string strDatabaseName = string.Empty;
            string strAuthGroup = string.Empty;
            string strDomain = string.Empty;

            try
            {
                strUserName = theLWUser.LDAPUserID;
                strPassword = theLWUser.Password;
                strDatabaseName = theLWUser.DatabaseName;

                LWRegistry lwRegistry = theLWRegistryList.FirstOrDefault(r => r.DatabaseName.Equals(strDatabaseName, StringComparison.OrdinalIgnoreCase));
                if (lwRegistry != null)
                {
                    strAuthGroup = lwRegistry.AuthenticationGroup;
                    // A DOMAIN\Group setting is split at the first backslash. Example:
                    // "CORP\Admins" gives strDomain "CORP" and strAuthGroup "Admins". A value
                    // without a backslash is used whole as the group.
                    if (strAuthGroup.Contains("\\"))
                    {
                        strDomain = strAuthGroup.Substring(0, strAuthGroup.IndexOf("\\"));
                        strAuthGroup = strAuthGroup.Substring(strAuthGroup.IndexOf("\\") + 1, strAuthGroup.Length - (strAuthGroup.IndexOf("\\") + 1));
                    }
                }

                using (DirectoryEntry rootDSE = new DirectoryEntry("LDAP://RootDSE"))
                {
                    string domainName = rootDSE.Properties["defaultNamingContext"].Value.ToString();
                    if (!string.IsNullOrEmpty(strDomain))
                    {
                        // With a domain prefix the search root becomes "DC=" plus that prefix plus
                        // ",DC=loc", for example "DC=CORP,DC=loc", replacing the default naming
                        // context read from RootDSE.
                        domainName = "DC=" + strDomain + ",DC=loc";
                    }

                    // The user's LDAP ID and password are the bind credentials for this entry. A
                    // wrong password surfaces as an exception from FindOne, which is rethrown as a
                    // fault, not returned as false.
                    using (DirectoryEntry user = new DirectoryEntry("LDAP://" + domainName, strUserName, strPassword))
                    {
                        using (DirectorySearcher searcher = new DirectorySearcher(user))
                        {
                            searcher.SearchRoot = user;
                            searcher.Filter = string.Format(CultureInfo.InvariantCulture, "(samAccountName={0})", strUserName);
                            searcher.SearchScope = SearchScope.Subtree;
                            SearchResult result = searcher.FindOne();

                            // An empty or missing group setting rejects the login even when the
                            // directory search succeeded.
                            if (System.String.IsNullOrWhiteSpace(strAuthGroup))
                            { return false; }

                            if (result == null)
                            { return false; }

                            bool insideAD = false;
                            // memberOf values are distinguished names. Example:
                            // "CN=Admins,OU=Groups,DC=corp,DC=loc" splits on '=' into "CN",
                            // "Admins,OU", and so on. The second piece split on ',' gives
                            // "Admins", which is compared to the group ignoring case.
                            ResultPropertyValueCollection memberOfValues = result.Properties["memberOf"];
                            if (memberOfValues.Count > 0)
                            {
                                foreach (object groupEntry in memberOfValues)
                                {
                                    String[] nameParts = groupEntry.ToString().Split(new char[] { '=' });
                                    String[] groupNameParts = nameParts[1].Split(new char[] { ',' });
                                    if (groupNameParts[0].Trim().Equals(strAuthGroup.Trim(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        insideAD = true;
                                        break;
                                    }
                                }
                            }

                            if (result != null && insideAD == true)
                            {
                                // Passes the same user object by reference, so the USERHEAD lookup
                                // fills its ID, initials, paths and name.
                                return AuthenticateUserWithoutPassword(ref theLWUser);
                            }
                            else
                            { return false; }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Checks the group in Active Directory without a password, binding with the service
        /// process's own identity to the default naming context. This is used for single sign-on
        /// style logins.
        /// </summary>
        [SecurityCritical]
        public bool AuthenticateDomainUserWithoutPassword(ref LWUser theLWUser)
        {
            string strLDAPUserID = string.Empty;
            string strAuthGroup = string.Empty;
            string strDatabaseName = string.Empty;

            try
            {
                // Falls back to UserInitials as the account name when no LDAP user ID was
                // supplied.
                strLDAPUserID = (!string.IsNullOrEmpty(theLWUser.LDAPUserID)) ? theLWUser.LDAPUserID : theLWUser.UserInitials;
                strDatabaseName = theLWUser.DatabaseName;

                using (DirectoryEntry rootDSE = new DirectoryEntry("LDAP://RootDSE"))
                {
                    string domainName = rootDSE.Properties["defaultNamingContext"].Value.ToString();

                    using (DirectoryEntry user = new DirectoryEntry("LDAP://" + domainName))
                    {
                        using (DirectorySearcher searcher = new DirectorySearcher(user))
                        {
                            searcher.SearchRoot = user;
                            // The account name is escaped with EscapeLdapFilterValue before it
                            // goes into the samAccountName filter.
                            searcher.Filter = string.Format(CultureInfo.InvariantCulture, "(samAccountName={0})", EscapeLdapFilterValue(strLDAPUserID));
                            searcher.SearchScope = SearchScope.Subtree;
                            SearchResult result = searcher.FindOne();

                            LWRegistry lwRegistry = theLWRegistryList.FirstOrDefault(r => r.DatabaseName.Equals(strDatabaseName, StringComparison.OrdinalIgnoreCase));
                            if (lwRegistry != null)
                            {
                                // The setting is used whole here, with no DOMAIN\ prefix split. A
                                // value such as "CORP\Admins" is compared as-is against the first
                                // RDN value of each group.
                                strAuthGroup = lwRegistry.AuthenticationGroup;
                            }

                            if (System.String.IsNullOrWhiteSpace(strAuthGroup))
                            { return false; }

                            if (result == null)
                            { return false; }

                            bool insideAD = false;
                            ResultPropertyValueCollection memberOfValues = result.Properties["memberOf"];
                            if (memberOfValues.Count > 0)
                            {
                                foreach (object groupEntry in memberOfValues)
                                {
                                    String[] nameParts = groupEntry.ToString().Split(new char[] { '=' });
                                    String[] groupNameParts = nameParts[1].Split(new char[] { ',' });
                                    if (groupNameParts[0].Trim().Equals(strAuthGroup.Trim(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        insideAD = true;
                                        break;
                                    }
                                }
                            }

                            if (result != null && insideAD == true)
                            {
                                return AuthenticateUserWithoutPassword(ref theLWUser);
                            }
                            else
                            { return false; }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Returns the cached registry entry for the name, ignoring case, or null. The entry
        /// includes the connection string and stored passwords as loaded.
        /// </summary>
        public LWRegistry GetRegistryDetail(string databaseName)
        {
            return theLWRegistryList.FirstOrDefault(r => r.DatabaseName.Equals(databaseName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Matches on workstation ID alone, ignoring case, and returns the first row for any
        /// database, or null.
        /// </summary>
        public LWWorkstationException GetWorkstationException(string workstationID)
        {
            return theLWWorkstationExceptionList.FirstOrDefault(we => we.WorkstationID.Equals(workstationID, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Copies the matching cached rows into a new list, so callers cannot change
        /// theLWUserExceptionList through the result.
        /// </summary>
        public IList<LWUserException> GetUserException(string domainUserName)
        {
            List<LWUserException> lwUserExceptionsList = new List<LWUserException>();

            try
            {
                IEnumerable<LWUserException> lwUserExceptionList = theLWUserExceptionList.Where(ue => ue.UserID.Equals(domainUserName, StringComparison.OrdinalIgnoreCase));
                foreach (LWUserException lwUserException in lwUserExceptionList)
                {
                    lwUserExceptionsList.Add(lwUserException);
                }
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return lwUserExceptionsList;
        }

        /// <summary>
        /// True only when SYSCONFIGCS has a UserDomain row with this user ID. A null ID is looked
        /// up as an empty string, and both null and DBNull results count as absent.
        /// </summary>
        public bool IsUserExistInUserDomain(string doaminUserID)
        {
            Database db = null;
            string strSQL = string.Empty;
            bool isDomainUserExist = false;

            try
            {
                strSQL = "SELECT UserID FROM UserDomain WHERE UserID=?";
                db = CreateDatabase("SYSCONFIGCS");
                DbCommand dbCommand = db.GetSqlStringCommand(strSQL);
                db.AddInParameter(dbCommand, "UserID", DbType.String, doaminUserID ?? string.Empty);
                object domainUserID = db.ExecuteScalar(dbCommand);
                if (domainUserID != null && domainUserID != DBNull.Value)
                {
                    isDomainUserExist = true;
                }
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return isDomainUserExist;
        }

        /// <summary>
        /// Reads HideLanguage from the "_SYSTEM_" row directly, because SetRegistryInfo leaves that
        /// row out of the cache. The raw value is returned, so the result is null when the row is
        /// missing.
        /// </summary>
        public object GetHideLanguageFromLWRegistry()
        {
            Database db = null;
            object value = null;
            string strSQL = string.Empty;

            try
            {
                strSQL = "SELECT HideLanguage FROM LWRegistry WHERE DatabaseName='_SYSTEM_'";
                db = CreateDatabase("SYSCONFIGCS");
                value = db.ExecuteScalar(CommandType.Text, strSQL);
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }

            return value;
        }

        /// <summary>
        /// Stores the user's last database as a 'DatabaseName' exception under '_SYSTEM_', and the
        /// language as a 'DefaultLanguage' exception for that database. It then reloads the user
        /// exception cache.
        /// </summary>
        public void SetSelectedDatabaseAndLanguage(string UserID, string DatabaseName, int selectedLanguageID)
        {
            string strSQL = "";
            DbCommand dbCommand = null;

            try
            {
                // A blank or whitespace user ID makes the whole method a no-op.
                if (!String.IsNullOrWhiteSpace(UserID))
                {
                    db = CreateDatabase("SYSCONFIGCS");

                    strSQL = "SELECT COUNT(*) FROM UserExceptions WHERE LWRegistryException='DatabaseName' AND UserId=?";
                    dbCommand = db.GetSqlStringCommand(strSQL);
                    db.AddInParameter(dbCommand, "UserId", DbType.String, UserID);
                    if (Convert.ToInt32(db.ExecuteScalar(dbCommand).ToString(), CultureInfo.InvariantCulture) > 0)
                    {
                        strSQL = "UPDATE UserExceptions SET RegistryValue=? WHERE LWRegistryException='DatabaseName' AND UserId=?";
                        dbCommand = db.GetSqlStringCommand(strSQL);
                        db.AddInParameter(dbCommand, "RegistryValue", DbType.String, DatabaseName ?? string.Empty);
                        db.AddInParameter(dbCommand, "UserId", DbType.String, UserID.ToUpper(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        // ModDateTime is not a parameter. The text from QueryDateTime in
                        // "MSAccess" form is placed directly into the INSERT statement.
                        strSQL = "INSERT INTO UserExceptions (UserID,LWRegistryException,DatabaseName,RegistryValue,ModDateTime) values(?,'DatabaseName','_SYSTEM_',?," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, "MSAccess").ToString(CultureInfo.InvariantCulture) + ")";
                        dbCommand = db.GetSqlStringCommand(strSQL);
                        db.AddInParameter(dbCommand, "UserID", DbType.String, UserID.ToUpper(CultureInfo.InvariantCulture));
                        db.AddInParameter(dbCommand, "RegistryValue", DbType.String, DatabaseName ?? string.Empty);
                    }
                    db.ExecuteNonQuery(dbCommand);

                    // This counts every exception row for the user and database, whatever its
                    // LWRegistryException. Any such row leads to the UPDATE branch, not the
                    // INSERT.
                    strSQL = "SELECT COUNT(*) FROM UserExceptions WHERE DatabaseName=? AND UserId=?";
                    dbCommand = db.GetSqlStringCommand(strSQL);
                    db.AddInParameter(dbCommand, "DatabaseName", DbType.String, DatabaseName ?? string.Empty);
                    db.AddInParameter(dbCommand, "UserId", DbType.String, UserID);
                    if (Convert.ToInt32(db.ExecuteScalar(dbCommand).ToString(), CultureInfo.InvariantCulture) > 0)
                    {
                        strSQL = "UPDATE UserExceptions SET RegistryValue=? WHERE LWRegistryException='DefaultLanguage' AND UserId=? AND DatabaseName=?";
                        dbCommand = db.GetSqlStringCommand(strSQL);
                        // The language ID is stored as invariant-culture text, for example 3
                        // becomes "3", which GetLastSelectedLanguage parses back with
                        // Convert.ToInt32.
                        db.AddInParameter(dbCommand, "RegistryValue", DbType.String, Convert.ToString(selectedLanguageID, CultureInfo.InvariantCulture));
                        db.AddInParameter(dbCommand, "UserId", DbType.String, UserID.ToUpper(CultureInfo.InvariantCulture));
                        db.AddInParameter(dbCommand, "DatabaseName", DbType.String, DatabaseName ?? string.Empty);
                    }
                    else
                    {
                        strSQL = "INSERT INTO UserExceptions (UserID,LWRegistryException,DatabaseName,RegistryValue,ModDateTime) values(?,'DefaultLanguage',?,?," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, "MSAccess").ToString(CultureInfo.InvariantCulture) + ")";
                        dbCommand = db.GetSqlStringCommand(strSQL);
                        db.AddInParameter(dbCommand, "UserID", DbType.String, UserID.ToUpper(CultureInfo.InvariantCulture));
                        db.AddInParameter(dbCommand, "DatabaseName", DbType.String, DatabaseName ?? string.Empty);
                        db.AddInParameter(dbCommand, "RegistryValue", DbType.String, Convert.ToString(selectedLanguageID, CultureInfo.InvariantCulture));
                    }
                    db.ExecuteNonQuery(dbCommand);

                    // Reloading the cache is what makes GetLastSelectedDatabaseName and
                    // GetLastSelectedLanguage see the values just written.
                    SetUserExceptionInfo();
                }
            }
            catch (Exception ex)
            {
                LWError lwError = LWError.GetLWError(ex);
                throw new FaultException<LWError>(lwError, new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }
        /// <summary>
        /// Turns the option-code table from LogonInfo into LWOptionCodes entries, keeping the first
        /// row per code. An empty License Count gives 0.
        /// </summary>
        public List<LWOptionCodes> GetOptionCodeList()
        {
            List<LWOptionCodes> lstLWOptionCodes = new List<LWOptionCodes>();
            foreach (DataRow drOptionCodeInfo in LogonInfo.GetOptionCodeInfo.Rows)
            {
                // Existing codes are upper-cased before comparison but the incoming code is not.
                // Example: with "ABC" already listed, a row "ABC" is skipped, while a row "abc"
                // does not match and is added.
                if (lstLWOptionCodes.FirstOrDefault(p => p.OptionCode.ToUpperInvariant().Equals(Convert.ToString(drOptionCodeInfo["Option Code"]))) == null)
                {
                    lstLWOptionCodes.Add(new LWOptionCodes() { OptionCode = Convert.ToString(drOptionCodeInfo["Option Code"]), ExpiryDate = Convert.ToString(drOptionCodeInfo["Expiry Date"]), HasLicense = Convert.ToString(drOptionCodeInfo["Has License Count"]), LicenseCout= !string.IsNullOrEmpty(Convert.ToString(drOptionCodeInfo["License Count"]))?Convert.ToInt32(Convert.ToString(drOptionCodeInfo["License Count"])):0 });
                }
            }
            return lstLWOptionCodes;
        }
        #endregion
    }
}
