/*
 * Reads language definitions and localized strings from the I18N XML file at
 * LWPlatform.LogonInfo.I18NFilePath or from a database table, and reads or writes registry-style
 * settings, mostly in the database reached through the SYSCONFIGCS name. Each query method gets a
 * Database from CreateDatabase, builds a text SQL statement with string values passed through
 * EscapeSqlText, and runs it with ExecuteScalar, ExecuteDataSet or ExecuteNonQuery. Every method
 * except EscapeSqlText catches its own exceptions and logs them through
 * LWErrorHandler.LogErrorToFile, so the caller gets a fallback value (empty string, zero, false,
 * null or an empty table) instead. Several methods keep the Database in the shared db member,
 * while the others use a local variable. The DefaultLanguage rows that
 * SetSelectedDatabaseAndLanguage writes are the ones that GetLastSelectedLanguage and
 * GetLastSelectedLanguageId read back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Reflection;

namespace LWRemoteService
{
    /// <summary>
    /// Manages the session level functionalities like sign-in,sign-out.
    /// </summary>
    public partial class LWSessionManagement : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// get the language list
        /// </summary>
        public DataTable GetLanguageList()
        {
            // The table is created before the try block, so the caller always gets a DataTable
            // back, with zero rows if the file is missing or cannot be read.
            DataTable dtLang = new DataTable();
            try
            {
                // The columns are given no DataType, so all three hold strings. Callers read
                // LANGID as text, not as a number.
                DataColumn dc = new DataColumn("LANGNAME");
                dtLang.Columns.Add(dc);
                dc = new DataColumn("LANGID");
                dtLang.Columns.Add(dc);
                dc = new DataColumn("CULTURE");
                dtLang.Columns.Add(dc);
                // A missing file is logged as an error and is not thrown, so the result is the
                // empty three-column table.
                if (System.IO.File.Exists(LWPlatform.LogonInfo.I18NFilePath))
                {
                    XDocument xml = XDocument.Load(LWPlatform.LogonInfo.I18NFilePath);
                    IEnumerable<XElement> langs = xml.Descendants("LANGUAGES").Descendants("LANGUAGE");
                    //get all the language full names and populate in the datatable
                    DataRow Arow = null;
                    // Rows are added in document order, one for each LANGUAGE element under a
                    // LANGUAGES element. If an element lacks ID, NAME or CULTURE, the Value access
                    // throws. The catch then logs it, and the rows added before that element
                    // remain in the returned table.
                    foreach (XElement item in langs)
                    {
                        Arow = dtLang.NewRow();
                        Arow["LANGID"] = Convert.ToString(item.Attribute("ID").Value);
                        Arow["LANGNAME"] = Convert.ToString(item.Attribute("NAME").Value);
                        Arow["CULTURE"] = Convert.ToString(item.Attribute("CULTURE").Value);
                        dtLang.Rows.Add(Arow);
                    }
                }
                else
                {
                    LWPlatform.LWErrorHandler.LogErrorToFile("LWI18NRES.XML file not found", Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.ERROR), "", Assembly.GetExecutingAssembly().FullName, Convert.ToString(Assembly.GetExecutingAssembly().FullName), "LWSessionManagement.cs", "GetLanguageList");
                }
            }
            catch (Exception ex_GCLList) //! @exception LWErrorHandler
            {
                // The exception is logged at DEBUG level and swallowed, so a partly filled table
                // is still returned below.
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GCLList, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.DEBUG) + "|GetLangList");
            }
            return dtLang;
        }
        /// <summary>
        /// get the last language selected by the User and used to set the selected language by default when db logon successful.
        /// </summary>
        /// <param name="strUserName">username</param>
        /// <param name="strDBName">databasename</param>
        /// <returns>language name selected by the user</returns>
        public string GetLastSelectedLanguage(string strUserName, string strDBName)
        {
            // The result stays empty when the user has no stored language, when the value is null,
            // or when any step fails.
            string strLanName = string.Empty;
            string strSQLStatement = "";
            try
            {
                // The row is found by user, by the fixed key DefaultLanguage, and by the trimmed
                // database name. These are the same three values that
                // SetSelectedDatabaseAndLanguage writes. A null strDBName makes Trim throw, and
                // the result is then the empty string.
                strSQLStatement = "SELECT RegistryValue FROM UserExceptions WHERE UserID='" + EscapeSqlText(strUserName) + "' AND LWRegistryException='DefaultLanguage' AND DatabaseName='" + EscapeSqlText(strDBName.Trim()) + "'";
                // The Database is kept in the shared db member rather than in a local variable, so
                // this call replaces whatever instance that member held before.
                db = CreateDatabase("SYSCONFIGCS");
             
                Object oResult = db.ExecuteScalar(CommandType.Text, strSQLStatement);
                // ExecuteScalar gives null when no row matches and DBNull when the column is null.
                // Both cases leave the name empty.
                if (oResult != null && oResult != DBNull.Value)
                {
                    
                    // The stored value is text, so it is converted to a string and parsed as an
                    // int. For example, "3" becomes 3, which GetLanguageName maps to the NAME of
                    // the LANGUAGE element with ID "3". A non-numeric value throws
                    // FormatException, which the catch logs.
                    strLanName = GetLanguageName(Convert.ToInt32(Convert.ToString(oResult)));
                }
            }
            catch (Exception ex_GLSL) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GLSL, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.INFO) + "|GetLastLang");
            }
            return strLanName;
        }
        /// <summary>
        /// this id used to assigned the last language id selected by the user
        /// </summary>
        public int GetLastSelectedLanguageId(string strUserName, string strDBName)
        {
            // The result is 0 when there is no row, when the value is null, or when the query
            // fails. Callers cannot tell these cases apart from a stored id of 0.
            int intSelLangKey=0;
            string strSQLStatement = "";
            try
            {
                // This is the same query as in GetLastSelectedLanguage. This method returns the
                // raw stored id instead of mapping it to a language name.
                strSQLStatement = "SELECT RegistryValue FROM UserExceptions WHERE UserID='" + EscapeSqlText(strUserName) + "' AND LWRegistryException='DefaultLanguage' AND DatabaseName='" + EscapeSqlText(strDBName.Trim()) + "'";
                db = CreateDatabase("SYSCONFIGCS");
                Object oResult = db.ExecuteScalar(CommandType.Text, strSQLStatement);
                if (oResult != null && oResult != DBNull.Value)
                {
                    // Convert.ToInt32 on the object converts the stored text directly. For
                    // example, "2" gives 2, and a non-numeric value throws and is logged.
                    intSelLangKey = Convert.ToInt32(oResult);
                }
            }
            catch (Exception ex_GLSLId) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GLSLId, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.INFO) + "|GetlastLangId");
            }
            return intSelLangKey;

        }
       
        /// <summary>
        /// gets the HIDELANGUAGE value from LWRegistry
        /// </summary>
        /// <returns>HIDELANGUAGE_Value</returns>
        public object GetHideLanguageFromLWRegistry()
        {
            // The local Database leaves the shared db member untouched. oResult stays null if
            // CreateDatabase or the query throws.
            Database dabase = null;
            Object oResult = null;
            string strSQLStatement = string.Empty;
            try
            {
                // Only the row whose DatabaseName is _SYSTEM_ is read, so this value does not
                // depend on the database the user selected.
                strSQLStatement = "SELECT HideLanguage FROM LWRegistry WHERE DatabaseName='_SYSTEM_'";
                dabase = CreateDatabase("SYSCONFIGCS");
                // The raw scalar is returned as it is. It is null for no row or a failure, DBNull
                // for a null column, and otherwise the column value with no conversion.
                oResult = dabase.ExecuteScalar(CommandType.Text, strSQLStatement);
            }
            catch (Exception ex_GHFLW) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GHFLW, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.INFO) + "|GetHideLang");
            }
            return oResult;
        }
        /// <summary>
        /// gets the Registry Value for Authentication from Workstation Exceptions
        /// </summary>
        /// <param name="WorkstationID">user workstation ID</param>
        /// <param name="strDBName">database name</param>
        /// <returns>registy value</returns>
        public object GetRegistryValueFromWSException(string WorkstationID, string strDBName)
        {
            Database dabase = null;
            Object oResult = null;
            string strSQLStatement = string.Empty;
            try
            {
                // The row is filtered by workstation, by database and by the fixed code
                // AUTHENTICATIONSINGLESIGNON. The first column of the first matching row is
                // returned as an object, or null when nothing matches.
                strSQLStatement = "SELECT WSRegistryValue FROM WorkstationExceptions WHERE WorkstationID='" + EscapeSqlText(WorkstationID) + "' AND DatabaseName='" + EscapeSqlText(strDBName) + "' AND WSExceptionCode='AUTHENTICATIONSINGLESIGNON'";
                dabase = CreateDatabase("SYSCONFIGCS");
                oResult = dabase.ExecuteScalar(CommandType.Text, strSQLStatement);
            }
            catch (Exception ex_GRVFWS) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GRVFWS, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.INFO) + "|GetRegWSExp");
            }
            return oResult;
        }
        /// <summary>
        /// gets the Authentication Signle Sign-On value from LWRegistry Table
        /// </summary>
        /// <param name="strDBName">datbase name</param>
        /// <returns>Authtentication Value</returns>
        public object GetAuthenticationSingleSignOn(string strDBName)
        {
            Database dabase = null;
            Object oResult = null;
            string strSQLStatement = string.Empty;
            try
            {
                // This reads the AUTHENTICATIONSINGLESIGNON column of the registry row for the
                // given database name. When there is no such row, or an exception is caught, the
                // result is null.
                strSQLStatement = "SELECT AUTHENTICATIONSINGLESIGNON FROM LWREGISTRY WHERE DATABASENAME = '" + EscapeSqlText(strDBName) + "'";
                dabase = CreateDatabase("SYSCONFIGCS");
                oResult = dabase.ExecuteScalar(CommandType.Text, strSQLStatement);
            }
            catch (Exception ex_GASOS) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GASOS, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.INFO) + "|GetAuthSingleSign");
            }
            return oResult;
        }
        /// <summary>
        /// saves the database and the language selected by the user
        /// </summary>
        /// <param name="UserID">user ID</param>
        /// <param name="DatabaseName">selected database name</param>
        /// <param name="selectedLanguageID">selected language ID</param>
        public void SetSelectedDatabaseAndLanguage(string UserID, string DatabaseName, int selectedLanguageID)
        {
            // The method stores two independent settings, the user's last database and that user's
            // default language for the database. Each one goes through a count check and then an
            // update or an insert.
            string strSQLStatement = "";
            try
            {
                // Both steps run on this one Database in the shared db member. If the first step
                // throws, control jumps to the catch, and the language is not saved either.
                db = CreateDatabase("SYSCONFIGCS");
                // COUNT(*) always returns one row, so calling ToString on the scalar is safe here.
                // Any count above zero selects the UPDATE branch.
                strSQLStatement = "SELECT COUNT(*) FROM UserExceptions WHERE LWRegistryException='DatabaseName' AND UserId='" + EscapeSqlText(UserID) + "'";
                if (Convert.ToInt32(db.ExecuteScalar(CommandType.Text, strSQLStatement).ToString()) > 0)
                {
                    // The last-database setting is keyed only by user, which gives one row per
                    // user. The user id is upper-cased in the UPDATE and INSERT statements.
                    strSQLStatement = "UPDATE UserExceptions SET RegistryValue='" + EscapeSqlText(DatabaseName) + "' WHERE LWRegistryException='DatabaseName' AND UserId='" + EscapeSqlText(UserID.ToUpper()) + "'";
                }
                else
                {
                    // A new last-database row is stored under DatabaseName _SYSTEM_, with the
                    // chosen database held in RegistryValue. ModDateTime is a date literal that
                    // LWAuthenticateUtility.QueryDateTime builds from the current time, using its
                    // MSAccess format.
                    strSQLStatement = "INSERT INTO UserExceptions (UserID,LWRegistryException,DatabaseName,RegistryValue,ModDateTime) values('" + EscapeSqlText(UserID.ToUpper()) + "','DatabaseName','_SYSTEM_','" + EscapeSqlText(DatabaseName) + "'," + LWPlatform.LWAuthenticateUtility.QueryDateTime(DateTime.Now, "MSAccess").ToString() + ")";
                }
                db.ExecuteNonQuery(CommandType.Text, strSQLStatement);
                // The language setting is keyed by user and by database, so each user has one
                // DefaultLanguage row per database. GetLastSelectedLanguage reads these rows back.
                strSQLStatement = "SELECT COUNT(*) FROM UserExceptions WHERE LWRegistryException='DefaultLanguage' AND DatabaseName='" + EscapeSqlText(DatabaseName) + "' AND UserId='" + EscapeSqlText(UserID) + "'";
                if (Convert.ToInt32(db.ExecuteScalar(CommandType.Text, strSQLStatement).ToString()) > 0)
                {
                    // The int language id is written as quoted text, for example '3'. The readers
                    // parse it back to a number.
                    strSQLStatement = "UPDATE UserExceptions SET RegistryValue='" + selectedLanguageID + "' WHERE LWRegistryException='DefaultLanguage' AND UserId='" + EscapeSqlText(UserID.ToUpper()) + "' AND DatabaseName='" + EscapeSqlText(DatabaseName) + "'";
                }
                else
                {
                    strSQLStatement = "INSERT INTO UserExceptions (UserID,LWRegistryException,DatabaseName,RegistryValue,ModDateTime) values('" + EscapeSqlText(UserID.ToUpper()) + "','DefaultLanguage','" + EscapeSqlText(DatabaseName) + "','" + selectedLanguageID + "'," + LWPlatform.LWAuthenticateUtility.QueryDateTime(DateTime.Now, "MSAccess").ToString() + ")";
                }
                // Each of the two statements is executed on its own, with no shared transaction.
                // If the language write fails, the database write before it is kept.
                db.ExecuteNonQuery(CommandType.Text, strSQLStatement);
            }
            catch (Exception ex_SSDL) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_SSDL, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.INFO) + "|SetSelDBLang");
            }
        }
        /// <summary>
        /// This returns the WSRegistryValue of the AUTHENTICATIONTYPE workstation exception for the
        /// given workstation and database. The result is null when there is no row or a failure,
        /// and DBNull when the column is null.
        /// </summary>
        public object GetAuthenticationTypeFromWSException(string WorkstationID, string strDBName) 
        {
            Database dabase = null;
            Object oResult = null;
            string strSQLStatement = string.Empty;
            try
            {
                strSQLStatement = "SELECT WSRegistryValue FROM WorkstationExceptions WHERE WorkstationID='" + EscapeSqlText(WorkstationID) + "' AND DatabaseName='" + EscapeSqlText(strDBName) + "' AND WSExceptionCode='AUTHENTICATIONTYPE'";
                dabase = CreateDatabase("SYSCONFIGCS");
                oResult = dabase.ExecuteScalar(CommandType.Text, strSQLStatement);
            }
            catch (Exception ex_GATFWSE) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GATFWSE, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.INFO) + "|GetAuthWSEx");
            }
            return oResult;
            

        }
        /// <summary>
        /// This returns the AUTHENTICATIONTYPE column of the registry row for the given database
        /// name as a raw object. The result is null when there is no row or a failure, and the
        /// caller must convert it.
        /// </summary>
        public object GetAuthenticationTypeFromLWRegistry(string strDBName)
        {
            Database dabase = null;
            Object oResult = null;
            string strSQLStatement = string.Empty;
            try
            {
                strSQLStatement = "SELECT AUTHENTICATIONTYPE FROM LWREGISTRY WHERE DATABASENAME = '" + EscapeSqlText(strDBName) + "'";
                dabase = CreateDatabase("SYSCONFIGCS");
                oResult = dabase.ExecuteScalar(CommandType.Text, strSQLStatement);
            }
            catch (Exception ex_GATFLW) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GATFLW, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.INFO) + "|GetAuthType");
            }
            return oResult;
        }
        /// <summary>
        /// gets the Registry table information
        /// </summary>
        /// <returns>LWRegistry content</returns>
        public DataTable GetRegistryInformation()
        {
            // The DataSet starts out non-null, so the return expression below needs no null check,
            // even when CreateDatabase or the query throws.
            DataSet dsResult = new DataSet();
            Database dabase = null;
            string strSQLStatement = string.Empty;
            try
            {
                // All columns of all registry rows are read, for every database name.
                // GetRegistryDetails reads the same table filtered to one database.
                strSQLStatement = "SELECT * FROM LWREGISTRY";
                dabase = CreateDatabase("SYSCONFIGCS");
                dsResult = dabase.ExecuteDataSet(CommandType.Text, strSQLStatement);
            }
            catch (Exception ex_GRFR) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GRFR, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.INFO) + "|GetRegInfo");
            }
            // If the query failed or returned no tables, a new empty DataTable is returned instead
            // of null.
            return dsResult.Tables.Count > 0 ? dsResult.Tables[0] : new DataTable();
        }
        #region Public Functions

        
        /// <summary>
        /// It is used to get license key information from Registry.
        /// </summary>
        /// <param name="strAppName">strAppName</param>
        /// <param name="strDBName">strDBName</param>
        /// <returns>License key string.</returns>
        public string GetLicenseKey(string strAppName, string strDBName)
        {
            string strLicenseKey = string.Empty;
            Database dabase = null;
            string strSQLStatement = string.Empty;
            try
            {
                // The application name is upper-cased with the invariant culture before matching
                // APP_NAME. For example, "myapp" is looked up as "MYAPP".
                strSQLStatement = "SELECT LIC_KEY FROM LICENSEKEYINFO WHERE APP_NAME ='" + EscapeSqlText(strAppName.ToUpperInvariant()) + "'";
                // Unlike the other registry lookups here, this method passes the caller's
                // strDBName to CreateDatabase as the database name, instead of SYSCONFIGCS.
                dabase = CreateDatabase(strDBName);
                Object oResult = dabase.ExecuteScalar(CommandType.Text, strSQLStatement);
                // No row or a null LIC_KEY leaves the result as the empty string, which is the
                // same result a failed query gives.
                if (oResult != null && oResult != DBNull.Value)
                {
                    strLicenseKey = Convert.ToString(oResult);
                }
            }
            catch (Exception ex_GLK) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GLK, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.INFO) + "|GetLicenseKey");
            }
            return strLicenseKey;

        }
        /// <summary>
        /// Checks whether the User exists in the User Domain.
        /// </summary>
        public bool IsUserExistInUserDomain(string UserID)
        {
            Database dabase = null;
            string strSQLStatement = string.Empty;
            bool blResult = false;
            try
            {
                // Only the existence of a matching row matters, so the first column of the first
                // row is all that gets read.
                strSQLStatement = "SELECT UserID FROM UserDomain WHERE UserID='" + EscapeSqlText(UserID) + "'";
                dabase = CreateDatabase("SYSCONFIGCS");
                Object oResult = dabase.ExecuteScalar(CommandType.Text, strSQLStatement);
                // The result is true only when a row exists and its UserID is not null. A failed
                // lookup returns false, the same as an unknown user.
                if (oResult != null && oResult != DBNull.Value)
                {
                    blResult = true;
                }
            }
            catch (Exception ex_IUED) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_IUED, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.INFO) + "|IsUserInDomain");
            }
            return blResult;
        }
        #endregion Public Functions
        #region Private Functions
        /// <summary>
        /// gets the Language Name from the langID
        /// </summary>
        public string GetLanguageName(int langID)
        {
            string strlang = string.Empty; ;
            XDocument xml;
            IEnumerable<XElement> langs;
            try
            {
                // A missing file is logged, and the method returns the empty string.
                if (System.IO.File.Exists(LWPlatform.LogonInfo.I18NFilePath))
                { 
                    xml= XDocument.Load(LWPlatform.LogonInfo.I18NFilePath);
                     // ID attributes are compared as text against langID.ToString(). For example,
                     // 5 matches ID="5" but not ID="05".
                     langs = from el in xml.Descendants("LANGUAGES").Descendants("LANGUAGE")
                            where el.Attributes("ID").Any(f=> (string)f == Convert.ToString(langID))
                            select el;
                     // First picks the NAME of the first matching LANGUAGE in document order. If
                     // no element matches, First throws InvalidOperationException, and the catch
                     // below returns the empty string.
                     if (langs != null)
                         strlang = Convert.ToString(langs.Attributes("NAME").First().Value);
                }
                else
                {
                    LWPlatform.LWErrorHandler.LogErrorToFile("LWI18NRES.XML file not exixts", Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.ERROR), "", Assembly.GetExecutingAssembly().FullName, Convert.ToString(Assembly.GetExecutingAssembly().FullName), "LWSessionManagement.cs", "GetLanguageName");
                }
                
                
            }
            catch (Exception ex_GLN) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GLN, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.WARNING)+"|GetLangName");
                return strlang ;
            }
            return strlang;
        }
        /// <summary>
        /// this method is used to get StringID for passed local string
        /// </summary>
        /// <param name="localtext">orginal string</param>
        /// <param name="strDatabaseName">database name</param>
        /// <returns>strid</returns> 
        public int GetLocalStringID(string localtext, string strDatabaseName)
        {
            // The result is 0 when the text is not found or any step fails, so 0 cannot be used as
            // a real string id.
            int _SelectedLangID = 0;
            XDocument xml;
            IEnumerable<XElement> desLangs;
            string strstrid;
            try
            {
                // An empty or null database name selects the XML file. Any other value selects the
                // I18NLocalStrings table in that database.
                if (strDatabaseName == "" || strDatabaseName == null)
                {
                    
                    if (System.IO.File.Exists(LWPlatform.LogonInfo.I18NFilePath))
                    {
                        xml = XDocument.Load(LWPlatform.LogonInfo.I18NFilePath);
                         // This scans LOCALSTRING elements under every LANGID element, so the text
                         // can belong to any language. The first exact, case-sensitive match in
                         // document order supplies STRID.
                         desLangs = from el in xml.Descendants("LANGID").Descendants("LOCALSTRING")
                                        where el.Attribute("LOCALTEXT").Value == localtext
                                        select el;
                         // When nothing matches, First throws. The catch logs it and returns 0.
                         if (desLangs != null)
                             _SelectedLangID = Convert.ToInt32(desLangs.Attributes("STRID").First().Value);
                    }
                    else
                    {
                        LWPlatform.LWErrorHandler.LogErrorToFile(LWPlatform.Localize.GetLocalText(0, "LWI18NRES.XML file not exixts"), Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.DEBUG), "LWPlatformService", Assembly.GetExecutingAssembly().FullName, Convert.ToString(Assembly.GetExecutingAssembly().FullName), "LWSessionManagement.cs", "GetLocalStringID");
                    }
                }
                else
                {
                    // The Database goes into the shared db member, as it does in the other
                    // overloads.
                    db = CreateDatabase(strDatabaseName);
                    // The text is trimmed here but not in the XML branch, so surrounding spaces
                    // matter only when the XML file is used.
                    strstrid = "Select StrID from I18NLocalStrings Where  LocalText ='" + EscapeSqlText(localtext.Trim()) + "'";
                    // When no row matches, ExecuteScalar gives null, and Convert.ToInt32 of null
                    // gives 0.
                    _SelectedLangID = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, strstrid));
                }
                return _SelectedLangID;

            }
            catch (Exception ex_GLSID) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GLSID, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.VERY_LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.DEBUG)+"|GetLocalStrID");
                return 0;
            }
        }
        /// <summary>
        /// this method is used to get StringID for passed local string
        /// </summary>
        /// <param name="localtext">orginal string</param>
        /// <param name="strDatabaseName">database name</param>
        /// <returns>strid</returns>
        public int GetLocalStringID(int langID, string localtext, string strDatabaseName)
        {
            // The result is 0 when no match is found or any step fails.
            int _SelectedLangID = 0;
            XDocument xml;
            IEnumerable<XElement> desLangs, Langs;
            string strstrid;
            try
            {
                if (strDatabaseName == "" || strDatabaseName == null)
                {
                   
                    if (System.IO.File.Exists(LWPlatform.LogonInfo.I18NFilePath))
                    {
                         xml = XDocument.Load(LWPlatform.LogonInfo.I18NFilePath);
                         // The XML branch first narrows the search to the LANGID element whose ID
                         // equals langID, then matches the text within that element only.
                         desLangs = from el in xml.Descendants("LANGID")
                                                  where el.Attribute("ID").Value == Convert.ToString(langID)
                                                  select el;
                         // For example, langID 3 and text "Save" return the STRID of the first
                         // LOCALSTRING with LOCALTEXT "Save" under LANGID ID="3". If there is
                         // none, First throws and the method returns 0.
                         Langs = from el in desLangs.Descendants("LOCALSTRING")
                                                where el.Attribute("LOCALTEXT").Value == localtext
                                                select el;
                         if (Langs != null)
                             _SelectedLangID = Convert.ToInt32(Langs.Attributes("STRID").First().Value);
                    }
                    else
                    {
                        LWPlatform.LWErrorHandler.LogErrorToFile(LWPlatform.Localize.GetLocalText(0, "LWI18NRES.XML file not exixts"), Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.DEBUG), "LWPlatformService", Assembly.GetExecutingAssembly().FullName, Convert.ToString(Assembly.GetExecutingAssembly().FullName), "LWSessionManagement.cs", "GetLocalStringID");
                    }
                }
                else
                {
                    db = CreateDatabase(strDatabaseName);
                    // The database branch matches the trimmed text in language 1, then returns
                    // that StrID only if language langID also has a row with it. For example, if
                    // "Save" has StrID 42 in language 1 and language 3 also holds StrID 42, the
                    // result is 42. Otherwise no row matches, and the result is 0.
                    strstrid = "Select StrID from I18NLocalStrings Where  LangID ='" + langID + "' AND strid in (Select StrID from I18NLocalStrings Where  LangID =1 AND LocalText = '" + EscapeSqlText(localtext.Trim()) + "')";
                    // Convert.ToInt32 of the null that ExecuteScalar returns for no row gives 0.
                    _SelectedLangID = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, strstrid));
                }
                return _SelectedLangID;
            }
            catch (Exception ex_GLSID2) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GLSID2, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.VERY_LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.WARNING) + "|GetLocalStrID2");
                return 0;
            }
        }
        /// <summary>
        /// this method is used to get the local string for passed StringID
        /// </summary>
        /// <param name="strID">string ID</param>
        /// <param name="strDatabaseName">database name</param>
        /// <returns>local string</returns>
        public string GetDesignLocalString(int strID, string strDatabaseName)
        {
            string _SelectedLocalString = null;
            // LangId is never reassigned, so both branches look up the string under language id 0.
            int LangId = 0;
            XDocument xml;
            IEnumerable<XElement> desLangs, Langs;
            string strstrid;
            try
            {
                if (strDatabaseName == "" || strDatabaseName == null)
                {
                    if (System.IO.File.Exists(LWPlatform.LogonInfo.I18NFilePath))
                    {
                        xml = XDocument.Load(LWPlatform.LogonInfo.I18NFilePath);
                        // This selects the LANGID element with ID "0". Within it, the LOCALSTRING
                        // whose STRID attribute equals strID supplies LOCALTEXT.
                        desLangs = from el in xml.Descendants("LANGID")
                                   where el.Attribute("ID").Value == Convert.ToString(LangId)
                                   select el;
                        Langs = from el in desLangs.Descendants("LOCALSTRING")
                                where el.Attribute("STRID").Value == Convert.ToString(strID)
                                select el;
                        // When no element matches, First throws, and the catch returns null. This
                        // method signals a miss with null rather than an empty string.
                        if (Langs != null)
                            _SelectedLocalString = Convert.ToString(Langs.Attributes("LOCALTEXT").First().Value);
                    }
                    else
                    {
                        LWPlatform.LWErrorHandler.LogErrorToFile(LWPlatform.Localize.GetLocalText(0, "LWI18NRES.XML file not exixts"), Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.DEBUG), "LWPlatformService", Assembly.GetExecutingAssembly().FullName, Convert.ToString(Assembly.GetExecutingAssembly().FullName), "LWSessionManagement.cs", "GetDesignLocalString");
                    }
                }
                else
                {
                    db = CreateDatabase(strDatabaseName);
                    // Both ids are ints, so they are concatenated unquoted and need no escaping.
                    strstrid = "Select LocalText from I18NLocalStrings Where  StrID =" + strID + " AND LangID=" + LangId;
                    // Convert.ToString of the null that ExecuteScalar returns for a missing row
                    // gives an empty string. So a missing row yields "" here, while a failure
                    // yields null.
                    _SelectedLocalString = Convert.ToString(db.ExecuteScalar(CommandType.Text, strstrid));
                }
                return _SelectedLocalString;
            }
            catch (Exception ex_GDLS) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GDLS, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.VERY_LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.WARNING) + "|GetDesignStr");
                return null;
            }
        }
        /// <summary>
        /// Returns the LocalString table based on langID
        /// </summary>
        /// <param name="langID">selected languageID</param>
        public DataTable GetLocalStringsFromLangID(string langID)
        {
            // The table is named I18NStrings and is created before the try block, so it is always
            // returned. If reading fails before any rows are added, it has no rows.
            DataTable dtLocalStrings = new DataTable("I18NStrings");
            try
            {
                DataColumn dc;
                // These columns are typed, unlike those in GetLanguageList, so STRID and LANGID
                // hold Int32 values.
                dc = new DataColumn("STRID", Type.GetType("System.Int32"));
                dtLocalStrings.Columns.Add(dc);
                dc = new DataColumn("LANGID", Type.GetType("System.Int32"));
                dtLocalStrings.Columns.Add(dc);
                dc = new DataColumn("LOCALTEXT", Type.GetType("System.String"));
                dtLocalStrings.Columns.Add(dc);
                XDocument xml;
                IEnumerable<XElement> desLangs, Langs;
                DataRow Arow;
                // A second language id is derived by adding 1000. For example, langID "3" also
                // pulls strings from LANGID ID="1003". A non-numeric langID throws FormatException
                // here, and the table is returned with its columns but no rows.
                int EditLanguageID = 1000+Convert.ToInt32(langID);
                if (System.IO.File.Exists(LWPlatform.LogonInfo.I18NFilePath))
                {
                    xml = XDocument.Load(LWPlatform.LogonInfo.I18NFilePath);
                     // Both the language's LANGID element and its +1000 element are selected, and
                     // their LOCALSTRING children are read in document order.
                     desLangs = from el in xml.Descendants("LANGID")
                                where el.Attribute("ID").Value==langID || el.Attribute("ID").Value == Convert.ToString(EditLanguageID)
                                select el;
                    Langs = desLangs.Descendants("LOCALSTRING");
                    Arow = null;
                    foreach (XElement item in Langs)
                    {
                        Arow = dtLocalStrings.NewRow();
                        Arow["STRID"] = Convert.ToInt32(item.Attribute("STRID").Value);
                        // Every row is stamped with the requested langID, including strings taken
                        // from the +1000 element. For langID 3, a string found under 1003 is
                        // returned with LANGID 3.
                        Arow["LANGID"] = Convert.ToInt32(langID);
                        Arow["LOCALTEXT"] = Convert.ToString(item.Attribute("LOCALTEXT").Value);
                        dtLocalStrings.Rows.Add(Arow);
                    }
                }
                else
                {
                    LWPlatform.LWErrorHandler.LogErrorToFile(LWPlatform.Localize.GetLocalText(0, "LWI18NRES.XML file not exixts"), Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.DEBUG), "LWPlatformService", Assembly.GetExecutingAssembly().FullName, Convert.ToString(Assembly.GetExecutingAssembly().FullName), "LWSessionManagement.cs", "GetLocalStringsFromLangID");
                }


            }
            catch (Exception ex_GDLSFLID) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GDLSFLID, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.VERY_LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.DEBUG) + "|GetStr4LangID");
            }
            return dtLocalStrings;
        }

        /// <summary>
        /// doubles the single quotes of a value written into a SQL literal
        /// </summary>
        private static string EscapeSqlText(string strValue)
        {
            // Each single quote is doubled so that the value stays inside a quoted SQL literal.
            // For example, it's becomes it''s. A null value stays null, and concatenation then
            // turns it into an empty literal.
            return strValue == null ? null : strValue.Replace("'", "''");
        }
        #endregion Private Functions

        /// <summary>
        /// This returns every column of the registry row for one database. Unlike
        /// GetRegistryInformation, it returns null instead of an empty table when CreateDatabase or
        /// the query throws.
        /// </summary>
        public System.Data.DataSet GetRegistryDetails(string strDBName)
        {
            Database dabase = null;
            System.Data.DataSet dsRegitryInfo = null;
            string strSQLStatement = string.Empty;
            try
            {
                strSQLStatement = "SELECT * FROM LWREGISTRY WHERE DATABASENAME = '" + EscapeSqlText(strDBName) + "'";
                dabase = CreateDatabase("SYSCONFIGCS");
                dsRegitryInfo = dabase.ExecuteDataSet(CommandType.Text, strSQLStatement);
            }
            catch (Exception ex_GRD) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GRD, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.INFO));
            }
            // On success the DataSet holds the query result, with zero rows when the name does not
            // match.
            return dsRegitryInfo;
        }

        /// <summary>
        /// gets the Workstation Exceptions 
        /// </summary>
        /// <param name="strWorkstationID">workstation ID</param>
        /// <param name="strExceptionCode">Execption Code</param>
        /// <param name="strDatabaseName">datbase name</param>
        /// <returns>Dataset</returns>
        public System.Data.DataSet GetWorkstationExceptions(string strWorkstationID, string strExceptionCode, string strDatabaseName)
        {
            // Each filter is optional. Only non-empty arguments become conditions, and they are
            // joined with AND.
            Database dabase = null;
            System.Data.DataSet dsWSException = null;
            string strSQLStatement = string.Empty;
            StringBuilder stbSQLStatement = new StringBuilder();
            try
            {

                // The first condition that gets added starts the clause. The later ones check the
                // builder's length to decide whether they need an AND prefix.
                if (!string.IsNullOrEmpty(strWorkstationID))
                {
                    stbSQLStatement.Append("WorkstationID = '" + EscapeSqlText(strWorkstationID) + "'");
                }
                if (!string.IsNullOrEmpty(strExceptionCode))
                {
                    if (stbSQLStatement.Length > 0)
                    {
                        stbSQLStatement.Append(" AND WSExceptionCode = '" + EscapeSqlText(strExceptionCode) + "'");
                    }
                    else
                    {
                        stbSQLStatement.Append("WSExceptionCode = '" + EscapeSqlText(strExceptionCode) + "'");
                    }
                }
                if (!string.IsNullOrEmpty(strDatabaseName))
                {
                    if (stbSQLStatement.Length > 0)
                    {
                        stbSQLStatement.Append(" AND DatabaseName = '" + EscapeSqlText(strDatabaseName) + "'");
                    }
                    else
                    {
                        stbSQLStatement.Append("DatabaseName = '" + EscapeSqlText(strDatabaseName) + "'");
                    }
                }

                // With no filters at all, every workstation exception is returned. For example,
                // code "AUTHENTICATIONTYPE" and database "X" give WHERE WSExceptionCode =
                // 'AUTHENTICATIONTYPE' AND DatabaseName = 'X'.
                if (stbSQLStatement.Length > 0)
                {
                    strSQLStatement = "SELECT * FROM WorkstationExceptions WHERE " + stbSQLStatement.ToString();
                }
                else
                {
                    strSQLStatement = "SELECT * FROM WorkstationExceptions";
                }
                dabase = CreateDatabase("SYSCONFIGCS");
                dsWSException = dabase.ExecuteDataSet(CommandType.Text, strSQLStatement);
            }
            catch (Exception ex_GWSE) //! @exception LWErrorHandler
            {
                LWPlatform.LWErrorHandler.LogErrorToFile(ex_GWSE, Convert.ToString(LWPlatform.Error.SECURITY_LEVEL.LOW), Convert.ToString(LWPlatform.Error.LOG_TYPE.INFO) + "|GetWSExcept");
            }
            // The result is null if the query failed. Callers must check for that before reading
            // Tables.
            return dsWSException;
        }
    }
}
