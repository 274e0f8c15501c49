/*
 * Translates interface strings by string ID or by default text, and keeps each language's strings
 * in a static DataSet that LocalizeConn fills. LocalizeConn reads from the XML file at
 * LogonInfo.I18NFilePath when LogonInfo has no database name, and from the I18NLocalStrings table
 * otherwise. Lookups try an override language numbered 1000 above the selected one, fall back to
 * the base language, and return the caller's default text when nothing matches. Language 97 is a
 * design mode: text comes from language 0 and is followed by its string ID in parentheses.
 * GetLocalText only reads the cache, so LocalizeConn must load a language before its strings can
 * be found. Database lookups get their connection string through the session proxy and try to
 * reconnect on WCF faults.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Linq;
using System.IO;
using System.Reflection;
using System.Data.Common;
using System.ServiceModel;

using PRILETOR.LWServiceDataContracts;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWPlatform
{
    /// <summary>
    /// Holds one process-wide string cache in static fields, so the instance methods and the static
    /// methods read the same data. Whichever language LocalizeConn loaded last is the one the
    /// parameterless lookups use.
    /// </summary>
    public class Localize
    {
        /// <summary>
        /// Backing store for LanguageID, the language selected by the last LocalizeConn call; it is
        /// 0 until LocalizeConn runs.
        /// </summary>
        private static int nID = 0;
        /// <summary>
        /// Cache of localized rows for every language loaded so far. The shown code only ever adds
        /// one table to it, I18NStrings, which is why the lookups can read Tables[0].
        /// </summary>
        private static DataSet dsLocal = new DataSet();   
        /// <summary>
        /// Language IDs that LocalizeConn has already loaded, so the next call for the same ID
        /// refreshes the cache instead of appending the rows a second time.
        /// </summary>
        private static List<int> existingLanguageList = new List<int>();
        
        #region Local database connection

        /// <summary>
        /// Shared database handle that several methods reassign before each query; it keeps
        /// whatever value the last assignment left.
        /// </summary>
        static Database db = null;

        /// <summary>
        /// This fucntion is used to fill the data in to the dataset if the 
        /// user choose the language other than english
        /// </summary>
        /// <param name="Language_ID"></param>
        public static void LocalizeConn(int Language_ID)
        {
            // Any exception thrown while loading ends here. The rows already added stay in the
            // cache, and the language stays marked as loaded.
            try
            {
                // Setting the language comes first, so GetLocalText switches to this language even
                // when loading fails or finds nothing.
                LanguageID = Language_ID;

                #region Load strings
                // The first request for a language appends its rows. Later requests take the
                // refresh branch below, which only runs in database mode.
                if (!existingLanguageList.Contains(Language_ID))
                {
                    // The ID is recorded before any rows are read, so a load that fails still
                    // counts as done for later calls.
                    existingLanguageList.Add(Language_ID);
                    // An empty or null database name selects the XML file as the source of
                    // strings.
                    if (LogonInfo.DatabaseName == "" || LogonInfo.DatabaseName == null)
                    {
                        // Once a table exists, the new language's rows are copied into it by
                        // column position. GetLocalStringsFromLangID returns columns in the order
                        // STRID, LANGID, LOCALTEXT, so positions 0 to 2 line up.
                        if (dsLocal.Tables.Count > 0)
                        {
                            //Append new values
                            DataTable table = GetLocalStringsFromLangID(Convert.ToString(LanguageID));
                            // A fresh row comes from the cached table, because a row that belongs
                            // to the source table cannot be added to another table.
                            DataRow newRow = null;
                            foreach (DataRow item in table.Rows)
                            {
                                newRow = dsLocal.Tables["I18NStrings"].NewRow();
                                newRow[0] = item[0];
                                newRow[1] = item[1];
                                newRow[2] = item[2];
                                dsLocal.Tables["I18NStrings"].Rows.Add(newRow);
                            }
                        }
                        else
                        {
                            //do initial fill
                            dsLocal.Tables.Add(GetLocalStringsFromLangID(Convert.ToString(LanguageID)).Copy());
                        }
                    }
                    else
                    {

                        //Add new language in the dataset and 
                        db = LogonInfo.CreateDatabase();
                        
                        // Edit language = Language id + 1000 (1097)
                        int EditLanguageID = 1000 + LanguageID;
                        // Loads the base rows and the edit override rows together. For language 5
                        // the condition is LangID = 5 OR LangID = 1005.
                        string strQuery = "Select * from I18NLocalStrings Where  LangID =" + LanguageID + " OR LangID =" + EditLanguageID; ;
                        // The adapter opens and closes this connection itself during Fill.
                        DbConnection oConn = db.CreateConnection();
                        DbDataAdapter dap = db.GetDataAdapter();
                        DbCommand sqlComm = db.GetSqlStringCommand(strQuery);
                        sqlComm.Connection = oConn;
                        dap.SelectCommand = sqlComm;
                        // Fill appends to an existing table, so rows for this language join those
                        // already cached. If the table is missing, it is created empty first and
                        // Fill builds its columns from the query.
                        if (dsLocal.Tables.Contains("I18NStrings"))
                        {
                            dap.Fill(dsLocal.Tables["I18NStrings"]);
                        }
                        else
                        {
                           
                            //Do initial load
                            dsLocal.Tables.Add(new DataTable("I18NStrings"));
                            dap.Fill(dsLocal.Tables["I18NStrings"]);
                        }
                       
                    }
                }
                else
                {
                    // Runs for a language that is already loaded, only in database mode and only
                    // once the cache has a table.
                    if (LogonInfo.DatabaseName != "" && LogonInfo.DatabaseName != null && dsLocal != null && dsLocal.Tables.Count > 0)
                    {
                        #region Reload when the database holds more rows than the cache
                        //Query Task- objective is to check Number of Rows in Dataset and Number of Records for Selected Language Id in database match.

                        int EditLanguageID = 1000 + LanguageID;

                        // Collects the cached rows for this language and its override so they can
                        // be counted against the database.
                        DataRow[] dr = dsLocal.Tables["I18NStrings"].Select("LangID =" + LanguageID + " OR LangID =" + EditLanguageID);

                        // The database rows go into a separate DataSet so they can be counted
                        // without touching the cache.
                        DataSet data = new DataSet();
                        //Add new language in the dataset and 
                        db = LogonInfo.CreateDatabase();
                        // Edit language = Language id + 1000 (1097)
                       
                        string strQuery = "Select * from I18NLocalStrings Where  LangID =" + LanguageID + " OR LangID =" + EditLanguageID; 
                        // Builds the same base-plus-override query as the initial load, so the
                        // count compares like with like.
                        DbConnection oConn = db.CreateConnection();
                        DbDataAdapter dap = db.GetDataAdapter();
                        DbCommand sqlComm = db.GetSqlStringCommand(strQuery);
                        sqlComm.Connection = oConn;
                        dap.SelectCommand = sqlComm;
                        // The scratch DataSet gets a new table at index 0 holding the current
                        // database rows.
                        dap.Fill(data);
                        // The cache is rebuilt only when the database holds more rows than the
                        // cache. If the cache has 40 rows and the database 42, the language is
                        // reloaded; with 40 and 40, or 40 and 38, nothing changes.
                        if (data.Tables[0].Rows.Count > dr.Length)
                        {
                            //// delete for the same LangIDs
                            foreach (DataRow d in dr)
                            {
                                // Each cached row is looked up by index and marked deleted. These
                                // rows came from the table itself, so IndexOf finds them.
                                int rowIndex = dsLocal.Tables["I18NStrings"].Rows.IndexOf(d);
                                dsLocal.Tables["I18NStrings"].Rows[rowIndex].Delete();
                            }
                            //clearing previous data of the datable
                            dsLocal.Tables["I18NStrings"].AcceptChanges();
                            
                            // AcceptChanges has just removed the deleted rows for good, so this
                            // Fill adds the language back without leaving duplicates.
                            dap.Fill(dsLocal.Tables["I18NStrings"]);
                        }

                        #endregion
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The exception is only read and then dropped, so the caller gets no sign that
                // loading failed.
                ex.Message.ToString();
            }
        }

        /// <summary>
        /// This property is used to set the language.
        /// </summary>
        private static int LanguageID
        {
            // Read by the static GetLocalText and by the override lookups; LocalizeConn sets it
            // through the property.
            get { return nID; }
            set { nID = value; }
        }

        /// <summary>
        /// This function is used to get the local text based on the language and the 
        /// strdefail text
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="strDefaultText"></param>
        /// <returns></returns>
        public static string GetLocalText(int ID, string strDefaultText)
        {
            // The default text is the result whenever no branch below replaces it, including when
            // an exception is caught.
            string sText = strDefaultText;
            DataRow[] dr = new DataRow[1];

            try
            {              
                // Language 97 is design mode, which shows language-0 text with its string ID. For
                // ID 12 with design text "Save", the result is "Save (12)".
                if (LanguageID == 97)//Edit Language
                {
                    string DesignLocalString = null;
                    // A positive ID is used directly. If it has no design text, the default text
                    // still gets the ID suffix, for example "Cancel (12)".
                    if (ID > 0)
                    {
                        DesignLocalString = GetDesignLocalString(ID);
                        if (DesignLocalString != null && DesignLocalString != "")
                        {
                             sText = DesignLocalString + " (" + ID.ToString() + ")";
                        }
                        else
                        {
                             sText = strDefaultText + " (" + ID.ToString() + ")";
                        }
                    }
                    else
                    {
                        // With no usable ID, the ID is found by searching for the default text. In
                        // database mode only language-0 rows are searched; in XML mode every
                        // language element is searched.
                        int StrID = GetLocalStringID(strDefaultText);
                        // When an ID is found but has no design text, the default text is returned
                        // without a suffix.
                        if (StrID > 0)
                        {
                            DesignLocalString = GetDesignLocalString(StrID);
                            if (DesignLocalString != null && DesignLocalString != "")
                            {
                                 sText = DesignLocalString + " (" + StrID.ToString() + ")";
                            }
                        }
                        else if (StrID == 0)
                        {
                            // Zero means the text was not found, so the plain default text is
                            // shown.
                            sText = strDefaultText;
                        }
                    }
                }

                else
                {
                    // Outside design mode, only the cache is read; nothing is loaded here.
                    if (dsLocal != null && dsLocal.Tables.Count > 0)
                    {
                        // The override row is tried first. For language 5 and ID 30, it looks for
                        // LangID 1005 with StrID 30, then for LangID 5 with StrID 30.
                        dr = dsLocal.Tables[0].Select("LangID=" + (LanguageID + 1000) + " AND StrID=" + ID);
                        if (dr.Count() == 0)
                        {
                            dr = dsLocal.Tables[0].Select("LangID=" + LanguageID + " AND StrID=" + ID);
                        }
                        // The text is taken from the third column, which GetLocalStringsFromLangID
                        // builds as LOCALTEXT. Only the first matching row is used.
                        if (dr.Length > 0 && dr[0].ItemArray.Length > 0)
                        {
                            sText = dr[0].ItemArray[2].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as a filter that names a column the cached table lacks, leave
                // the default text as the result.
                ex.Message.ToString();
            }

            return sText;
        }

        /// <summary>
        /// Works like the static overload, but the language comes from the argument instead of
        /// LanguageID. It still reads only the shared cache, so the language must already be loaded
        /// through LocalizeConn.
        /// </summary>
        public string GetLocalText(int languageID, int strID, string strDefaultText)
        {
            // The default text is returned whenever no lookup succeeds.
            string sText = strDefaultText;
            DataRow[] dr = new DataRow[1];

            try
            {
                // Design mode adds the string ID in parentheses, as in the static overload.
                if (languageID == 97)//Edit Language
                {
                    // A positive ID is used directly. If it has no language-0 text, the default
                    // text is suffixed with the ID instead.
                    if (strID > 0)
                    {
                       string DesignLocalString = GetDesignLocalString(strID);
                        if (DesignLocalString != null && DesignLocalString != "")
                        {
                             sText = DesignLocalString + " (" + strID.ToString() + ")";
                        }
                        else
                        {
                             sText = strDefaultText + " (" + strID.ToString() + ")";
                        }
                    }
                    else
                    {
                        // Without a positive ID, the ID is found from the default text, and the
                        // language argument is not used for that search.
                        int StrID = GetLocalStringID(strDefaultText);
                        if (StrID > 0)
                        {
                          string DesignLocalString = GetDesignLocalString(StrID);
                            if (DesignLocalString != null && DesignLocalString != "")
                            {
                                 sText = DesignLocalString + " (" + StrID.ToString() + ")";
                            }
                        }else if (StrID == 0)
                        {
                            // A zero ID means the text was not matched, so the default text stays
                            // unchanged.
                            sText = strDefaultText;
                        }
                    }
                }
                else
                {
                    // Normal languages read only the cached table and never query the source.
                    if (dsLocal != null && dsLocal.Tables.Count > 0)
                    {
                        // Tries the override language (languageID + 1000) first, then the base
                        // language. For language 7 and ID 3, LangID 1007 is tried before LangID 7.
                        dr = dsLocal.Tables[0].Select("LangID=" + (languageID + 1000) + " AND StrID=" + strID);
                        if (dr.Length == 0)
                        {
                            dr = dsLocal.Tables[0].Select("LangID=" + languageID + " AND StrID=" + strID);
                        }
                        // The first matching row supplies the text from column index 2.
                        if (dr.Length > 0 && dr[0].ItemArray.Length > 0)
                        {
                            sText = dr[0].ItemArray[2].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in a lookup leaves the default text as the result.
                ex.Message.ToString();
            }

            // Returns either the localized text or the untouched default.
            return sText;
        }

        /// <summary>
        /// This function is used to get the local text based on the language and the 
        /// strdefail text
        /// </summary>
        /// <param name="strDefaultText"></param>
        /// <returns></returns>
        public string GetLocalTextFromDefaultText(int languageID, string strDefaultText)
        {
            // The default text is the fallback for every path that finds nothing.
            string sText = strDefaultText;
            DataRow[] dr = new DataRow[1];

            
            try
            {
                // The string ID is found from the default text within the given language. In
                // database mode the text is matched against language-1 rows, and the ID is kept
                // only if the given language also has a row for it.
                int StrID = GetLocalStringID(languageID, strDefaultText);

                // Design mode formats language-0 text with its ID, as GetLocalText does.
                if (languageID == 97)//Edit Language
                {
                    string DesignLocalString = null;
                    // When the language-specific search found an ID but there is no design text,
                    // the default text is still shown with that ID.
                    if (StrID > 0)
                    {
                        DesignLocalString = GetDesignLocalString(StrID);
                        if (DesignLocalString != null && DesignLocalString != "")
                        {
                            sText = DesignLocalString + " (" + StrID.ToString() + ")";
                        }
                        else
                        {
                            sText = strDefaultText + " (" + StrID.ToString() + ")";
                        }
                    }
                    else
                    {
                        // If the language-specific search fails, the language-independent search
                        // is tried next. Its result only changes the text when design text exists.
                        int strID = GetLocalStringID(strDefaultText);
                        if (strID > 0)
                        {
                            DesignLocalString = GetDesignLocalString(strID);
                            if (DesignLocalString != null && DesignLocalString != "")
                            {
                                sText = DesignLocalString + " (" + strID.ToString() + ")";
                            }
                        }
                        else if (strID == 0)
                        {
                            sText = strDefaultText;
                        }
                    }
                }
                else
                {
                    // Outside design mode, the cache is read only when an ID was found; otherwise
                    // the default text stands.
                    if (StrID > 0)
                    {
                        if (dsLocal != null && dsLocal.Tables.Count > 0)
                        {
                            // Tries the override row first, then the base row, the same order
                            // GetLocalText uses.
                            dr = dsLocal.Tables[0].Select("LangID=" + (languageID + 1000) + " AND StrID=" + StrID);
                            if (dr.Length == 0)
                            {
                                dr = dsLocal.Tables[0].Select("LangID=" + languageID + " AND StrID=" + StrID);
                            }
                            // The first match supplies the text from column index 2.
                            if (dr.Count() > 0 && dr[0].ItemArray.Length > 0)
                            {
                                sText = dr[0].ItemArray[2].ToString();
                            }
                        }
                    }
                    else if (StrID == 0)
                    {
                        // Zero means the text is unknown in this language, so the default text is
                        // returned.
                        sText = strDefaultText;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions during lookup leave the default text as the result.
                ex.Message.ToString();
            }

            // Returns the localized text, the formatted design text, or the default.
            return sText;
        }

        #endregion

        #region Local language

        /// <summary>
        /// To Get the Language from the LWI18NRES.XML file based on LOGONID
        /// </summary>
        /// <param name="LogonLangID"></param>
        /// <returns></returns>
        public static string GetLanguage(int LogonLangID)
        {
            // The empty string is returned when the file is missing, no language matches, or
            // reading fails.
            string Language = string.Empty;
            try
            {
                XDocument xd;
                // Missing files are logged rather than thrown, and the method returns the empty
                // string.
                if (File.Exists(LogonInfo.I18NFilePath))
                {
                    xd = XDocument.Load(LogonInfo.I18NFilePath);
                    // Selects LANGUAGE elements under LANGUAGES whose ID attribute equals the
                    // requested ID as text. For 5, an element with ID="5" matches.
                    var nodeList = from el in xd.Descendants("LANGUAGES").Descendants("LANGUAGE")
                                   where el.Attributes("ID").Any(f => (string)f == Convert.ToString(LogonLangID))
                                   select el;
                    if (nodeList != null)
                    {
                        // Takes the NAME attribute of the first match. With no match, First throws
                        // and the catch below returns the empty string.
                        Language = Convert.ToString(nodeList.Attributes("NAME").First().Value);
                    }
                }
                else
                {
                    // The file is missing, so the lookup stops here and the empty string is
                    // returned.
                    LWErrorHandler.LogErrorToFile("LWI18NRES.XML not found", Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Critical.ToString(), "", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LWSessionManagement.cs", "GetLanguageName");
                }
            }
            catch (Exception ex)
            {

                // This catch also covers the case where no language element matched.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Error.ToString());
                return Language;
            }

            return Language;
        }

        #endregion

        #region
           
        /// <summary>
        /// To Get the StrID based on LWI18NRES.XML file Localtext 
        /// </summary>
        /// <param name="localtext"></param>
        /// <returns></returns>
        private static int GetLocalStringID(string localtext)
        {
            // Zero is the "not found" value that callers test for.
            int StrID = 0;
            try
            {

                // Without a database name the XML file is searched; otherwise the language-0 rows
                // in the database are searched.
                if (string.IsNullOrEmpty(LogonInfo.DatabaseName))
                {
                    XDocument xd;
                    if (File.Exists(LogonInfo.I18NFilePath))
                    {

                        xd = XDocument.Load(LogonInfo.I18NFilePath);
                        // Searches LOCALSTRING elements under every LANGID element, so the first
                        // element with matching text wins, whatever its language.
                        var nodeList = from el in xd.Descendants("LANGID").Descendants("LOCALSTRING")
                                       where el.Attribute("LOCALTEXT").Value == localtext
                                       select el;
                        if (nodeList != null)
                        {
                            // Takes the STRID of the first match. If nothing matches, First throws
                            // and the general catch returns 0.
                            StrID = Convert.ToInt32(nodeList.Attributes("STRID").First().Value);
                        }
                    }
                    else
                    {
                        // A missing file is logged and leaves StrID at 0.
                        LWErrorHandler.LogErrorToFile("LWI18NRES.XML file not exixts", Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Firewall.ToString(), "LWPlatformService", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LWSessionManagement.cs", "GetLocalStringID");
                    }

                }
                else
                {

                    // The connection string comes from the session service, so a WCF fault in that
                    // call lands in the catch blocks below.
                    db = LogonInfo.CreateDatabase(LogonInfo.TheSessionProxy.GetConnectionString(LogonInfo.DatabaseName));
                    // Only language-0 rows are searched. The text is trimmed and single quotes are
                    // doubled so it stays a valid SQL literal, so O'Neil becomes O''Neil.
                    string strQuery = "Select StrID from I18NLocalStrings Where LangID = 0 AND LocalText ='" + localtext.Trim().Replace("'", "''") + "'";
                    // When no row matches, ExecuteScalar gives null, and Convert.ToInt32 turns
                    // that into 0.
                    StrID = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, strQuery));
                }
                return StrID;

            }

            catch (FaultException<LWError> FEx)
            {
                ///Check if the service is faulted
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    // Calls the lookup again once the session service has reconnected.
                    GetLocalStringID(localtext);
                }
                else
                {
                    // Without a reconnect, the fault's detail object supplies the fields written
                    // to the database log; a null detail writes nothing.
                    var lwex = FEx.Detail;
                    if (lwex != null)
                        LWErrorHandler.LogErrorToDB(lwex.ErrorMessage, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Exception.ToString(), lwex.ApplicationName, lwex.AssemblyName, lwex.AssemblyVersion, lwex.ClassName, "Method:" + lwex.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                }
            }

            catch (FaultException ex)
            {
                // The specific handlers come before this one because C# requires a derived
                // exception to be caught ahead of its base, and FaultException<LWError> derives
                // from FaultException.
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    GetLocalStringID(localtext);
                }
                else
                    LogError(ex, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Exception.ToString(), "Localize", "Method:GetLocalStringID, ServiceName:Session, ExceptionType:FaultException");
            }
            catch (CommunicationObjectFaultedException ex)
            {
                // CommunicationObjectFaultedException derives from CommunicationException, so it
                // has to be caught before the general communication handler below.
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    GetLocalStringID(localtext);
                }
                else
                    LogError(ex, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Exception.ToString(), "Localize", "Method:GetLocalStringID, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
            }

            catch (CommunicationException ex)
            {
                //Check if the service is faulted
                if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                {
                    // Other communication failures also try a reconnect before they are logged.
                    GetLocalStringID(localtext);
                }
                else
                    LogError(ex, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Exception.ToString(), "Localize", "Method:GetLocalStringID, ServiceName:Session, ExceptionType:CommunicationException");
            }
            catch (Exception ex)
            {

                // Errors that are not from WCF, including a failed XML match, are logged to file
                // and give 0.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.Display.ToString(), Error.LOG_TYPE.Firewall.ToString());
                return 0;
            }

            // Reached after one of the service-fault handlers above; on these paths the method
            // returns 0.
            return 0;
        }

        /// <summary>
        /// To Get the StrID based on LWI18NRES.XML file Localtext 
        /// </summary>
        /// <param name="localtext"></param>
        /// <returns></returns>
        private static int GetLocalStringID(int langID, string localtext)
        {
            // Zero signals that no ID was found for this language.
            int StrID = 0;
            try
            {
                // The XML file is used when there is no database name, as in the other lookups.
                if (string.IsNullOrEmpty(LogonInfo.DatabaseName))
                {
                    XDocument xd;
                    if (File.Exists(LogonInfo.I18NFilePath))
                    {

                        xd = XDocument.Load(LogonInfo.I18NFilePath);
                        // Keeps only the LANGID element whose ID equals the requested language, so
                        // the match is language-specific.
                        var nodeList = from el in xd.Descendants("LANGID")
                                       where el.Attribute("ID").Value == Convert.ToString(langID)
                                       select el;
                        // Within that language, the first LOCALSTRING whose LOCALTEXT equals the
                        // text exactly (no trimming) supplies the ID.
                        var secondNodeList = from el in nodeList.Descendants("LOCALSTRING")
                                             where el.Attribute("LOCALTEXT").Value == localtext
                                             select el;

                        if (secondNodeList != null)
                        {
                            // With no match, First throws and the outer catch returns 0.
                            StrID = Convert.ToInt32(secondNodeList.Attributes("STRID").First().Value);
                        }
                    }
                    else
                    {
                        LWErrorHandler.LogErrorToFile("LWI18NRES.XML file not exixts", Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Firewall.ToString(), "LWPlatformService", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LWSessionManagement.cs", "GetLocalStringID");
                    }
                }
                else
                {
                    // This inner try handles only getting the connection, so the query below still
                    // runs after a reconnect.
                    try
                    {
                        db = LogonInfo.CreateDatabase(LogonInfo.TheSessionProxy.GetConnectionString(LogonInfo.DatabaseName));
                    }
                    catch (FaultException<LWError> FEx)
                    {
                        ///Check if the service is faulted
                        if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                        {
                            // After a successful reconnect, the connection string is requested
                            // again.
                            db = LogonInfo.CreateDatabase(LogonInfo.TheSessionProxy.GetConnectionString(LogonInfo.DatabaseName));
                        }
                        else
                        {
                            // If the reconnect fails, the fault is logged and db keeps whatever
                            // value it already had.
                            var lwex = FEx.Detail;
                            if (lwex != null)
                                LWErrorHandler.LogErrorToDB(lwex.ErrorMessage, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Exception.ToString(), lwex.ApplicationName, lwex.AssemblyName, lwex.AssemblyVersion, lwex.ClassName, "Method:" + lwex.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                        }
                    }
                    catch (FaultException ex)
                    {
                        // A plain FaultException is retried the same way once the session
                        // reconnects.
                        if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                        {
                            db = LogonInfo.CreateDatabase(LogonInfo.TheSessionProxy.GetConnectionString(LogonInfo.DatabaseName));
                        }
                        else
                            LogError(ex, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Exception.ToString(), "Localize", "Method:GetLocalStringID, ServiceName:Session, ExceptionType:FaultException");
                    }
                    catch (CommunicationObjectFaultedException ex)
                    {
                        ///Check if the service is faulted
                        if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                        {
                            // A faulted channel is rebuilt through the reconnect helper before the
                            // connection string is requested again.
                            db = LogonInfo.CreateDatabase(LogonInfo.TheSessionProxy.GetConnectionString(LogonInfo.DatabaseName));
                        }
                        else
                            LogError(ex, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Exception.ToString(), "Localize", "Method:GetLocalStringID, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }

                    catch (CommunicationException ex)
                    {
                        if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                        {
                            // General communication errors get the same single retry.
                            db = LogonInfo.CreateDatabase(LogonInfo.TheSessionProxy.GetConnectionString(LogonInfo.DatabaseName));
                        }
                        else
                            LogError(ex, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Exception.ToString(), "Localize", "Method:GetDesignLocalString, ServiceName:Session, ExceptionType:CommunicationException");
                    }

                    // Finds the ID whose language-1 text matches, then keeps it only if the
                    // requested language has a row with that ID. For language 5 and "Open", the ID
                    // of language 1's "Open" is returned only if a language-5 row exists for it.
                    string strQuery = "Select StrID from I18NLocalStrings Where  LangID ='" + langID + "' AND strid in (Select StrID from I18NLocalStrings Where  LangID =1 AND LocalText = '" + localtext.Trim().Replace("'", "''") + "')";
                    // No matching row gives null, which Convert.ToInt32 turns into 0.
                    StrID = Convert.ToInt32(db.ExecuteScalar(CommandType.Text, strQuery));
                }
                return StrID;
            }
            catch (Exception ex)
            {
                // Errors are logged to file and give 0, so callers fall back to the default text.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.Display.ToString(), Error.LOG_TYPE.Error.ToString());
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// To get the local string if user selsects the language as Edit
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        private static string GetDesignLocalString(int strID)
        {
            // Null means no design text; callers treat null and empty alike.
            string Text = null;
            // Design text always comes from language 0.
            int LangId = 0;
            try
            {               
                // Uses the XML file when there is no database name, as the other lookups do.
                if (string.IsNullOrEmpty(LogonInfo.DatabaseName))
                {
                    XDocument xd;
                    if (File.Exists(LogonInfo.I18NFilePath))
                    {
                        xd = XDocument.Load(LogonInfo.I18NFilePath);
                        // Selects the LANGID element with ID "0".
                        var nodeList = from el in xd.Descendants("LANGID")
                                       where el.Attribute("ID").Value == Convert.ToString(LangId)
                                       select el;
                        // Within language 0, the LOCALSTRING whose STRID equals the requested ID
                        // is selected.
                        var secondNodeList = from el in nodeList.Descendants("LOCALSTRING")
                                             where el.Attribute("STRID").Value == Convert.ToString(strID)
                                             select el;
                        if (secondNodeList != null)
                        {
                            // Takes the first match's LOCALTEXT. If there is no match, First
                            // throws and the catch returns null.
                            Text = Convert.ToString(secondNodeList.Attributes("LOCALTEXT").First().Value);
                        }
                    }
                    else
                    {
                        // The message passes through GetLocalText, so it is translated when the
                        // cache holds a matching entry.
                        LWErrorHandler.LogErrorToFile(GetLocalText(0, "LWI18NRES.XML file not exixts"), Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Firewall.ToString(), "LWPlatformService", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LWSessionManagement.cs", "GetDesignLocalString");
                    }
                }
                else
                {
                    try
                    {
                        // Gets the connection through the session service; faults are handled
                        // below, and the query still runs afterwards.
                        db = LogonInfo.CreateDatabase(LogonInfo.TheSessionProxy.GetConnectionString(LogonInfo.DatabaseName));
                    }
                    catch (FaultException<LWError> FEx)
                    {
                        ///Check if the service is faulted
                        if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                        {
                            // After a reconnect, the connection string is requested again.
                            db = LogonInfo.CreateDatabase(LogonInfo.TheSessionProxy.GetConnectionString(LogonInfo.DatabaseName));
                        }
                        else
                        {
                            // If reconnecting fails, the fault detail is logged when present and
                            // db keeps its earlier value.
                            var lwex = FEx.Detail;
                            if (lwex != null)
                                LWErrorHandler.LogErrorToDB(lwex.ErrorMessage, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Exception.ToString(), lwex.ApplicationName, lwex.AssemblyName, lwex.AssemblyVersion, lwex.ClassName, "Method:" + lwex.MethodName + ", ServiceName:Session, ExceptionType:FaultException<LWError>");
                        }
                    }
                    catch (FaultException ex)
                    {
                        // A plain FaultException triggers the same reconnect attempt.
                        if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                        {
                            db = LogonInfo.CreateDatabase(LogonInfo.TheSessionProxy.GetConnectionString(LogonInfo.DatabaseName));
                        }
                        else
                            LogError(ex, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Exception.ToString(), "Localize", "Method:GetDesignLocalString, ServiceName:Session, ExceptionType:FaultException");
                    }
                    catch (CommunicationObjectFaultedException ex)
                    {
                        ///Check if the service is faulted
                        if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                        {
                            // A faulted channel is rebuilt through the reconnect helper before the
                            // connection string is requested again.
                            db = LogonInfo.CreateDatabase(LogonInfo.TheSessionProxy.GetConnectionString(LogonInfo.DatabaseName));
                        }
                        else
                            LogError(ex, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Exception.ToString(), "Localize", "Method:GetDesignLocalString, ServiceName:Session, ExceptionType:CommunicationObjectFaultedException");
                    }

                    catch (CommunicationException ex)
                    {
                        // General communication errors try one reconnect before logging.
                        if (ConnectPlatformService.CreateInstance().ReConnectedSessionServiceIfFaulted(LogonInfo.TheSessionProxy))
                        {
                            db = LogonInfo.CreateDatabase(LogonInfo.TheSessionProxy.GetConnectionString(LogonInfo.DatabaseName));
                        }
                        else
                            LogError(ex, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Exception.ToString(), "Localize", "Method:GetDesignLocalString, ServiceName:Session, ExceptionType:CommunicationException");
                    }
                    // Reads the language-0 text for this ID.
                    string strQuery = "Select LocalText from I18NLocalStrings Where  StrID =" + strID + " AND LangID=" + LangId;
                    // Convert.ToString gives an empty string for a null result, which callers
                    // treat like null.
                    Text = Convert.ToString(db.ExecuteScalar(CommandType.Text, strQuery));
                }
                // Returns the design text, or an empty string or null when there is none.
                return Text;
            }
            catch (Exception ex)
            {
                // Errors are logged to file and give null.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.Display.ToString(), Error.LOG_TYPE.Error.ToString());
                return null;
            }
        }

        #region Local database connection
        /// <summary>
        /// This fucntion is used to get the list of language availaible
        /// </summary>
        /// <returns></returns>
        public static DataTable GetLanguageList()
        {

            // The table is returned even when the proxy is missing or the call fails, holding
            // whatever columns and rows were added by then.
            DataTable dt = new DataTable();
            try
            {
                // The columns are added without a type, so DataColumn defaults them to strings,
                // and the numeric IDs are stored as text.
                DataColumn dtColumn = new DataColumn("LANGNAME");
             
                dt.Columns.Add(dtColumn);
                dtColumn = new DataColumn("LANGID");
                dt.Columns.Add(dtColumn);
                // Without an authentication proxy, the result is an empty table with its two
                // columns.
                if (LogonInfo.TheAuthenticationProxy != null)
                {
                    List<LWLanguage> languages = new List<LWLanguage>();
                    // The service result is copied into a local list and then into rows.
                    languages.AddRange(LogonInfo.TheAuthenticationProxy.GetLanguageList());

                    DataRow drow;
                    foreach (LWLanguage lang in languages)
                    {
                        drow = dt.NewRow();
                        // Each language becomes one row of ID and display name.
                        drow["LANGID"] = lang.LanguageID;
                        drow["LANGNAME"] = lang.LanguageName;
                        dt.Rows.Add(drow);
                    }
                    //Remove lang 97 and 99 from list
                    dt = RemoveLang97And99FromList(dt, "97");
                    // Languages 97 and 99 are removed from the list; 97 is the design-mode ID used
                    // elsewhere in this class.
                    dt = RemoveLang97And99FromList(dt, "99");
                }
            }
            catch (Exception ex)
            {
                // If the service call fails partway, the rows added before the error are still
                // returned.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.Display.ToString(), Error.LOG_TYPE.Firewall.ToString());
            }
            return dt;

        }

        /// <summary>
        /// This function is used to remove a row with langid 97 or 99 from the 
        /// languages list dt
        /// </summary>
        /// <param name="dtLanguageList"></param>
        /// <param name="strLangId"></param>
        /// <returns></returns>
        private static DataTable RemoveLang97And99FromList(DataTable dtLanguageList, string strLangId)
        {
            // The same table is edited in place and returned.
            DataRow[] drLangRow = null;
            try
            {
                // The ID is compared as quoted text, which fits the string-typed column built by
                // GetLanguageList.
                drLangRow = dtLanguageList.Select("LangID='" + strLangId + "'");
                if (drLangRow.Length > 0)
                {
                    // Only the first matching row is removed; any duplicates with the same ID
                    // stay.
                    int index = dtLanguageList.Rows.IndexOf(drLangRow[0]);
                    dtLanguageList.Rows[index].Delete();
                    // AcceptChanges removes the deleted row from Rows for good, so later filters
                    // and binding no longer see it.
                    dtLanguageList.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                // A failed filter is logged and the table is returned unchanged.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.Display.ToString(), Error.LOG_TYPE.Firewall.ToString());
            }
            return dtLanguageList;
        }

        /// <summary>
        /// This function is used to get the string from local database based on 
        /// the langid and fill the dataset
        /// </summary>
        /// <param name="langID">langID</param>
        /// <returns></returns>
        private static DataTable GetLocalStringsFromLangID(string langID)
        {
            // The table is named I18NStrings so LocalizeConn can add it to the cache under the
            // name it looks up later.
            DataTable dtI18NStrings = new DataTable("I18NStrings");

            try
            {
                // Typed columns in the order STRID, LANGID, LOCALTEXT, which LocalizeConn relies
                // on when it copies rows by position.
                DataColumn dtColumn = new DataColumn("STRID", Type.GetType("System.Int32"));
                dtI18NStrings.Columns.Add(dtColumn);
                dtColumn = new DataColumn("LANGID", Type.GetType("System.Int32"));
                dtI18NStrings.Columns.Add(dtColumn);
                dtColumn = new DataColumn("LOCALTEXT", Type.GetType("System.String"));
                dtI18NStrings.Columns.Add(dtColumn);

                // The override language is 1000 above the base, so "5" gives 1005. A langID that
                // is not a number throws here, and the catch returns the table with columns but no
                // rows.
                int EditLanguageID = 1000 + Convert.ToInt32(langID);
                if (File.Exists(LogonInfo.I18NFilePath))
                {
                    XDocument xd = XDocument.Load(LogonInfo.I18NFilePath);
                    // Selects the LANGID elements for both the base language and its override.
                    var languageList = from el in xd.Descendants("LANGID")
                                       where (el.Attribute("ID").Value == langID || el.Attribute("ID").Value == Convert.ToString(EditLanguageID))
                                       select el;
                    // Flattens every LOCALSTRING under the selected elements, base strings first
                    // in document order.
                    var stringList = from el in languageList.Descendants("LOCALSTRING")
                                     select el;
                    DataRow drow = null;
                    foreach (var element in stringList)
                    {
                        drow = dtI18NStrings.NewRow();
                        // Each string becomes one row with its numeric STRID.
                        drow[dtI18NStrings.Columns[0]] = Convert.ToInt32(element.Attribute("STRID").Value);
                        // Every row gets the base langID, including rows read from the override
                        // element.
                        drow[dtI18NStrings.Columns[1]] = Convert.ToInt32(langID);
                        drow[dtI18NStrings.Columns[2]] = Convert.ToString(element.Attribute("LOCALTEXT").Value);
                        dtI18NStrings.Rows.Add(drow);
                    }
                }
                else
                {
                    // A missing file is logged, and the table comes back with no rows.
                    LWErrorHandler.LogErrorToFile(GetLocalText(0, "LWI18NRES.XML file not exixts"), Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Firewall.ToString(), "LWPlatformService", Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LWSessionManagement.cs", "GetLocalStringsFromLangID");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the rows read so far are still returned.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.Display.ToString(), Error.LOG_TYPE.Firewall.ToString());
            }
            return dtI18NStrings;
        }


        #endregion
        /// <summary>
        /// This private function is used to Log the error to database
        /// </summary>
        /// <param name="ex">ex</param>
        /// <param name="security_Level">security_Level</param>
        /// <param name="log_Type">log_Type</param>
        private static void LogError(Exception ex, string security_Level, string log_Type, string className, string methodName)
        {

            // The assembly version is taken out of the assembly full name to label the log entry.
            string Version = "";
            int iIndex = 0;
            int iEndIndex = 0;
            try
            {
                Version = Assembly.GetExecutingAssembly().FullName;
                iIndex = Version.IndexOf("Version");
                Version = Version.Substring(iIndex + "Version=".Length, Version.Length - iIndex - "Version=".Length);
                iEndIndex = Version.IndexOf(",");
                Version = Version.Substring(0, iEndIndex);
                // Application.ProductName supplies the application name for the database log
                // entry.
                LWErrorHandler.LogErrorToDB(ex.Message, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Firewall.ToString(), Application.ProductName, "LWI18N", Version, className, methodName);
            }
            catch (Exception exx)
            {
                // If building the version or logging fails, the secondary exception itself is
                // logged instead.
                LWErrorHandler.LogErrorToDB(exx, Error.SECURITY_LEVEL.Critical.ToString(), Error.LOG_TYPE.Firewall.ToString());
            }


        }



    }
}
