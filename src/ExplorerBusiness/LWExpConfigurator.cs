/*
 * Loads and saves per-user display settings (a day count, two flags and lists of column names),
 * each stored as an XML string in rows of the URESOURCE and DATASTORE tables and reached through
 * the Enterprise Library Database assigned to TheConn. The Windows path uses EXP_WIN and WNEXPTMP
 * user rows plus WINEXP template rows. The web path uses WBEXPTMP or EXP_WEB user rows plus WEBEXP
 * template rows. Each path falls back to a single default template row when the user has nothing
 * of their own. Loaders fill shared instance fields, and the web save methods reload those fields
 * first so the document they write keeps the parts they are not changing. Database work is skipped
 * while TheConn is null, and most methods tag a failing exception with the SQL they were running
 * under the LASTSQL key before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml.Linq;
using System.Data;
using System.Data.Common;


namespace ExplorerBusiness
{
    /// <summary>
    /// Loaded values live in instance fields, and the Windows column loaders append to their lists.
    /// An instance is therefore meant to be filled by one load call after TheConn and DatabaseType
    /// are set, then read or changed through the properties, then saved. Reusing it for a second
    /// load without clearing the lists would mix entries.
    /// </summary>
    class LWExpConfigurator
    {
        /// <summary>
        /// Starts at 30. RetrieveConfigSettings resets it to 30 when the user has no OPTIONS row,
        /// while RetrieveConfigSettings_Web leaves it untouched when no document is found.
        /// </summary>
        private int noOfDays;
        /// <summary>
        /// Mapped to the NONREPANALYSIS element, and isDisplayFullDate to FULLDATEFORMAT. Both
        /// start false and are filled by either loader.
        /// </summary>
        private bool isReportableAnalysis;
        private bool isDisplayFullDate;
        /// <summary>
        /// Filled by GetDisplayColumns, which appends, or by GetDisplayColumns_Web, which first
        /// replaces the list. SaveConfigSettings_Web writes this list back after reloading it.
        /// </summary>
        private List<string> displayColumns;
        /// <summary>
        /// Filled only by GetDisplayColumnsDefault from the user's EXP_WIN / USERFLDS_DEFAULT row.
        /// </summary>
        private List<string> displayColumnsDefault;
        /// <summary>
        /// When null, every loader and public save returns without touching the database, and the
        /// bool save methods then return false.
        /// </summary>
        private Microsoft.Practices.EnterpriseLibrary.Data.Database theConn;
        /// <summary>
        /// Passed to GetCommandString and QueryDateTime for every statement the save methods build,
        /// so it must match the database behind theConn before any save.
        /// </summary>
        private string databaseType;
        /// <summary>
        /// Read only by SaveDisplayColumns. When true, its DATASTORE inserts also list
        /// CURRENT_STATE and set it to null. SaveChangesToDatabase includes that column regardless
        /// of this flag.
        /// </summary>
        private bool isUse62Platform;
        /// <summary>
        /// Written to the HSEC column by every save except SaveDisplayColumnsDefault, whose insert
        /// uses 0 and whose update leaves the column as it was.
        /// </summary>
        private int hSec;

        public int NoOfDays
        {
            get { return noOfDays; }
            set { noOfDays = value; }
        }

        public bool IsReportableAnalysis
        {
            get { return isReportableAnalysis; }
            set { isReportableAnalysis = value; }
        }

        public bool IsDisplayFullDate
        {
            get { return isDisplayFullDate; }
            set { isDisplayFullDate = value; }
        }

        public List<string> DisplayColumns
        {
            get { return displayColumns; }
            set { displayColumns = value; }
        }

        public List<string> DisplayColumnsDefault
        {
            get { return displayColumnsDefault; }
            set { displayColumnsDefault = value; }
        }

        /// <summary>
        /// Assign this before calling any Get or Save method; while it is unset those calls quietly
        /// do nothing.
        /// </summary>
        public Microsoft.Practices.EnterpriseLibrary.Data.Database TheConn
        {
            set { theConn = value; }
            get { return theConn; }
        }

        public string DatabaseType
        {
            get { return databaseType; }
            set { databaseType = value; }
        }

        public int HSec
        {
            get { return hSec; }
            set { hSec = value; }
        }
        
        public bool IsUse62Platform
        {
            get { return isUse62Platform; }
            set { isUse62Platform = value; }
        }

        #region "Constructors"
        /// <summary>
        /// Uses the same 30-day value that RetrieveConfigSettings falls back to. It also creates
        /// empty column lists so the Windows loaders can append to them without a null check.
        /// </summary>
        public LWExpConfigurator()
        {
            noOfDays = 30;
            isReportableAnalysis = false;
            isDisplayFullDate = false;
            displayColumns = new List<string>();
            displayColumnsDefault = new List<string>();
        }
        #endregion "Constructors"

        #region "Public Functions"
        /// <summary>
        /// Web load: options, then columns. The two calls set different fields, so their order does
        /// not change the result. The sample-group string returned by GetDisplayColumns_Web is
        /// discarded here.
        /// </summary>
        public void GetConfigSettings(string UserName, int UserId)
        {
            RetrieveConfigSettings_Web(UserName, UserId);
            GetDisplayColumns_Web(UserName, UserId);
        }

        /// <summary>
        /// Three separate reads: the OPTIONS row, the column template and the USERFLDS_DEFAULT row.
        /// Both column loaders append, so calling this twice on one instance doubles the entries in
        /// both lists.
        /// </summary>
        public void GetConfigSettings_Windows(int UserNo)
        {
            RetrieveConfigSettings(UserNo);
            GetDisplayColumns(UserNo);
            GetDisplayColumnsDefault(UserNo);
        }

        /// <summary>
        /// Get display columns settings from the user's template or the default template
        /// </summary>
        /// <param name="UserNo"></param>
        private void GetDisplayColumns(int UserNo)
        {
            // Declared outside the try so the catch can report whichever statement was assigned
            // last.
            string theSql = string.Empty;
            object queryResult = null;

            try
            {
                if (theConn != null)
                {
                    // A UserNo of 0 skips the per-user lookup and reads the WINEXP default
                    // template directly.
                    if (UserNo != 0)
                    {
                        // ExecuteScalar returns the first column of the first row, or null when no
                        // row matches; a null result is what triggers the default-template
                        // fallback. These read statements are run as written, not passed through
                        // GetCommandString.
                        theSql = "SELECT URDATA FROM URESOURCE WHERE URTYPE = 'WNEXPTMP' AND UNUMBER=" + UserNo;
                        queryResult = theConn.ExecuteScalar(CommandType.Text, theSql);
                        if (queryResult == null)
                        {
                            theSql = "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WINEXP_CONFIG_TEMPLATE_DEFAULT' AND KEY2 = 'WINEXPLORER'";
                            queryResult = theConn.ExecuteScalar(CommandType.Text, theSql);
                        }
                    }
                    else
                    {
                        theSql = "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WINEXP_CONFIG_TEMPLATE_DEFAULT' AND KEY2 = 'WINEXPLORER'";
                        queryResult = theConn.ExecuteScalar(CommandType.Text, theSql);
                    }

                    // A row whose data column is NULL comes back as DBNull rather than null. It
                    // passes this check, and XElement.Parse then receives empty text and throws.
                    if (queryResult != null)
                    {
                        XElement xeRoot = XElement.Parse(queryResult.ToString());
                        // Descendants matches USERFIELD at any depth, so both a bare USERFIELDS
                        // root and a document that nests USERFIELDS deeper are read. Other
                        // elements are ignored.
                        IEnumerable<XElement> xeColumns = xeRoot.Descendants(XName.Get("USERFIELD"));

                        // The string cast yields each element's text, so
                        // <USERFIELD>COL_A</USERFIELD> gives COL_A. Names are appended in document
                        // order to whatever the list already holds; the list is not cleared first.
                        foreach (String name in from c in xeColumns
                                                select (String)c)
                        {
                            displayColumns.Add(name);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A LASTSQL value already present and non-null is kept; otherwise the statement
                // held in theSql is stored. When the failure happens while parsing, theSql is the
                // query whose result was being parsed.
                if (!e.Data.Contains("LASTSQL"))
                {
                    e.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                }
                else if (e.Data["LASTSQL"] == null)
                    e.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType);
                throw e;
            }
        }

        /// <summary>
        /// Retrieve the user's default display columns
        /// </summary>
        /// <param name="UserNo"></param>
        private void GetDisplayColumnsDefault(int UserNo)
        {
            string theSql = string.Empty;

            try
            {
                if (theConn != null)
                {
                    // Reads the row that SaveDisplayColumnsDefault writes. There is no fallback,
                    // so a user without that row leaves displayColumnsDefault as it was.
                    theSql = "SELECT URDATA FROM URESOURCE WHERE URTYPE='EXP_WIN' AND URVALUE='USERFLDS_DEFAULT' AND UNUMBER =" + UserNo;
                    object queryResult = theConn.ExecuteScalar(CommandType.Text, theSql);

                    if (queryResult != null)
                    {
                        XElement xeRoot = XElement.Parse(queryResult.ToString());
                        // The USEDEFAULT element that SaveDisplayColumnsDefault places beside the
                        // USERFIELD elements is not read here, so its value is never loaded.
                        IEnumerable<XElement> xeColumns = xeRoot.Descendants(XName.Get("USERFIELD"));

                        foreach (String name in from c in xeColumns
                                                select (String)c)
                        {
                            // Appends like GetDisplayColumns, so earlier entries stay in the list.
                            displayColumnsDefault.Add(name);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (!e.Data.Contains("LASTSQL"))
                {
                    e.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                }
                else if (e.Data["LASTSQL"] == null)
                    e.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType);
                throw e;
            }
        }


        /// <summary>
        /// Replaces displayColumns with the stored web column list and returns the SampleGroup text
        /// from the same document. Lookup order is the user's WBEXPTMP row, then the WEBEXP default
        /// template. Unlike RetrieveConfigSettings_Web, this lookup does not consult the per-user
        /// EXP_WEB row. Returns an empty string when there is no connection, no document or no
        /// SampleGroup element.
        /// </summary>
        private string GetDisplayColumns_Web(string UserName, int UserId)
        {
            string theSql = string.Empty, retSampleGroup = string.Empty;

            try
            {
                // The list is recreated before the connection check, so with no connection or no
                // stored document the caller gets an empty list rather than stale entries.
                displayColumns = new List<string>();
                if (theConn != null)
                {
                    // ExecuteScalar yields null when the user has no WBEXPTMP row, which sends the
                    // lookup to the default template.
                    theSql = "SELECT URDATA FROM URESOURCE WHERE URTYPE = 'WBEXPTMP' AND UNUMBER =" + UserId;
                    object queryResult = theConn.ExecuteScalar(CommandType.Text, theSql);
                    if (queryResult == null)
                    {
                        theSql = "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WEBEXP_CONFIG_TEMPLATE_DEFAULT' AND KEY2 = 'WEBEXPLORER'";
                        queryResult = theConn.ExecuteScalar(CommandType.Text, theSql);
                    }

                    if (queryResult != null)
                    {
                        XElement xeRoot = XElement.Parse(queryResult.ToString());
                        // In a WEBEXPLORER_CONFIGURATION document the USERFIELD elements sit under
                        // USERFIELDS. Descendants finds them there without naming that
                        // intermediate element.
                        IEnumerable<XElement> xeColumns = xeRoot.Descendants(XName.Get("USERFIELD"));

                        foreach (String name in from c in xeColumns
                                                select (String)c)
                        {
                            displayColumns.Add(name);
                        }

                        // If several SampleGroup elements exist, only the first is used, and its
                        // Value is all of its text content joined.
                        var xeSampleGroup = xeRoot.Descendants("SampleGroup").FirstOrDefault();
                        retSampleGroup = xeSampleGroup != null ? xeSampleGroup.Value.ToString() : string.Empty;
                    }
                }
            }
            catch (Exception e)
            {
                if (!e.Data.Contains("LASTSQL"))
                {
                    e.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                }
                else if (e.Data["LASTSQL"] == null)
                    e.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType);
                throw e;
            }

            return (retSampleGroup);
        }

        /// <summary>
        /// Writes a USERFIELDS document built from displayCols to one of three places chosen by the
        /// flags. It then gives the user, or every ACTIVE user when blnApplyToAll is set, a fresh
        /// WNEXPTMP row holding the same document and the template name. Returns true whenever
        /// theConn is set and no statement throws, and false when theConn is null.
        /// </summary>
        public bool SaveDisplayColumns(List<string> displayCols, string UserName, int UserId,
                                       bool blnApplyToAll, bool blnMakeDefaultTemplate, string theTemplateName)
        {
            bool blnIsDone = false;
            string theSql = string.Empty;
            object queryResult = null;

            try
            {
                if (theConn != null)
                {
                    // For displayCols {A, B} this yields
                    // <USERFIELDS><USERFIELD>A</USERFIELD><USERFIELD>B</USERFIELD></USERFIELDS>,
                    // the shape GetDisplayColumns reads back. An empty list yields an empty
                    // USERFIELDS element.
                    XElement xeRoot = new XElement("USERFIELDS", from c in displayCols
                                                                 select new XElement("USERFIELD", c));

                    // Template names are upper-cased wherever they are stored or matched, so
                    // "Layout1" and "LAYOUT1" address the same KEY3. On this branch
                    // theTemplateName must be non-null, because ToUpper is called on it.
                    if (blnMakeDefaultTemplate)
                    {
                        //delete this template first
                        theSql = "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WINEXP_CONFIG_TEMPLATE' AND KEY2 = 'WINEXPLORER' AND KEY3 ='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "'";
                        queryResult = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                        if (queryResult != null)
                        {
                            // After this delete, no WINEXP_CONFIG_TEMPLATE row carries the name;
                            // it survives only as KEY3 of the default row written next.
                            theSql = "DELETE FROM DATASTORE WHERE KEY1 = 'WINEXP_CONFIG_TEMPLATE' AND KEY2 = 'WINEXPLORER' AND KEY3 ='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "'";
                            theConn.ExecuteNonQuery(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));

                            blnIsDone = true;
                        }

                        // There is one default row for this key pair. The update below matches on
                        // KEY1 and KEY2 only, so making a new default overwrites the previous
                        // default's name and data instead of adding a second row.
                        theSql = "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WINEXP_CONFIG_TEMPLATE_DEFAULT' AND KEY2 = 'WINEXPLORER'";
                        queryResult = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));

                        if (queryResult != null)
                        {
                            theSql = "UPDATE DATASTORE SET KEY3='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "', DATA ='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xeRoot.ToString()) + "', DATETIME_MODIFIED = " +
                                    LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now,databaseType)+ ", MODIFIED_BY = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) +
                                    "', hSec = " + hSec + " WHERE KEY1 = 'WINEXP_CONFIG_TEMPLATE_DEFAULT' AND KEY2 = 'WINEXPLORER'";
                            theConn.ExecuteNonQuery(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                            blnIsDone = true;
                        }
                        else
                        {
                            // The two inserts differ only in whether CURRENT_STATE is listed and
                            // set to null. Both start VERSION at 1 and record the upper-cased user
                            // name as creator and modifier.
                            if (isUse62Platform)
                            {
                                theSql = "INSERT INTO DATASTORE(KEY1,KEY2,KEY3,VERSION,DATA,DATETIME_CREATED,CREATED_BY, DATETIME_MODIFIED,MODIFIED_BY,HSEC,CURRENT_STATE) VALUES ('WINEXP_CONFIG_TEMPLATE_DEFAULT', 'WINEXPLORER', '" +
                                    LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "', 1, '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xeRoot.ToString()) + "'," + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) + "'," + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now,databaseType)+ ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) + "'," + hSec + ",null)";
                            }
                            else
                            {
                                theSql = "INSERT INTO DATASTORE(KEY1,KEY2,KEY3,VERSION,DATA,DATETIME_CREATED,CREATED_BY, DATETIME_MODIFIED,MODIFIED_BY,HSEC) VALUES ('WINEXP_CONFIG_TEMPLATE_DEFAULT', 'WINEXPLORER', '" +
                                            LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "', 1, '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xeRoot.ToString()) + "'," + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) + "'," + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) + "'," + hSec + ")";
                            }
                            theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                            blnIsDone = true;
                        }
                    }
                    else if (!string.IsNullOrEmpty(theTemplateName))
                    {

                        // Named template: updated in place when a row with the upper-cased KEY3
                        // exists, otherwise inserted. An update leaves VERSION and the creation
                        // columns as they were.
                        theSql = "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WINEXP_CONFIG_TEMPLATE' AND KEY2 = 'WINEXPLORER' AND KEY3 = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "'";
                        queryResult = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));

                        if (queryResult != null)
                        {
                            theSql = "UPDATE DATASTORE SET DATA ='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xeRoot.ToString()) + "', DATETIME_MODIFIED = " + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", MODIFIED_BY = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) +
                                        "', hSec = " + hSec + " WHERE KEY1 = 'WINEXP_CONFIG_TEMPLATE' AND KEY2 = 'WINEXPLORER' AND KEY3 = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "'";
                            theConn.ExecuteNonQuery(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                            blnIsDone = true;
                        }
                        else
                        {
                            if (isUse62Platform)
                            {
                                theSql = "INSERT INTO DATASTORE (KEY1,KEY2,KEY3,VERSION,DATA,DATETIME_CREATED,CREATED_BY, DATETIME_MODIFIED,MODIFIED_BY,HSEC,CURRENT_STATE) VALUES ('WINEXP_CONFIG_TEMPLATE', 'WINEXPLORER', '" +
                                            LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "', 1, '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xeRoot.ToString()) + "'," + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) + "'," + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) + "'," + hSec + ",null)";
                            }
                            else
                            {
                                theSql = "INSERT INTO DATASTORE (KEY1,KEY2,KEY3,VERSION,DATA,DATETIME_CREATED,CREATED_BY, DATETIME_MODIFIED,MODIFIED_BY,HSEC) VALUES ('WINEXP_CONFIG_TEMPLATE', 'WINEXPLORER', '" +
                                            LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "', 1, '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xeRoot.ToString()) + "'," + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) + "'," + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) + "'," + hSec + ")";
                            }
                            theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                            blnIsDone = true;
                        }
                    }
                    else
                    {
                        // With no template name, this branch works on the user's own WNEXPTMP row,
                        // whose URVALUE holds the name of the template that row belongs to.
                        theSql = "SELECT URVALUE FROM URESOURCE WHERE UNUMBER = " + UserId + " AND URTYPE = 'WNEXPTMP'";
                        queryResult = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));

                        if (queryResult != null)
                        {
                            // The update is matched on the URVALUE just read, so it touches the
                            // same row whose name was found.
                            theSql = "UPDATE URESOURCE SET URDATA = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xeRoot.ToString()) + "', UMODDATE =" + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", hSec =" + hSec + " WHERE UNUMBER = " + UserId + " AND URTYPE = 'WNEXPTMP' AND URVALUE = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(queryResult)) + "'";
                            theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                            blnIsDone = true;
                        }
                        else
                        {
                            // With no user row, the new row is tagged with the default template's
                            // KEY3. If no default row exists either, nothing is inserted on this
                            // branch.
                            theSql = "SELECT KEY3 FROM DATASTORE WHERE KEY1 = 'WINEXP_CONFIG_TEMPLATE_DEFAULT' AND KEY2 = 'WINEXPLORER'";
                            queryResult = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));

                            if (queryResult != null)
                            {
                                theSql = "INSERT INTO URESOURCE (UNUMBER,URTYPE,URVALUE,UMODDATE,HSEC,URDATA)  VALUES (" +
                                            UserId + ", 'WNEXPTMP', '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(queryResult)) + "' , " + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + "," + hSec + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xeRoot.ToString()) + "')";
                                theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                                blnIsDone = true;
                            }
                        }

                        // Convert.ToString turns a null result into an empty string, so
                        // theTemplateName becomes the existing URVALUE, the default's KEY3, or
                        // empty. For example, a user with no row and a default named STANDARD gets
                        // STANDARD. Whatever this branch wrote is then deleted and re-inserted by
                        // the per-user step below using this name.
                        theTemplateName = Convert.ToString(queryResult);
                    }

                    // Every USERHEAD row with CURRENT_STATE 'ACTIVE' has its WNEXPTMP rows deleted
                    // and gets one new row with this document and template name. Users in any
                    // other state are left alone.
                    if (blnApplyToAll)
                    {
                        theSql = "SELECT INITIALS, UNUMBER FROM USERHEAD WHERE CURRENT_STATE = 'ACTIVE'";
                        DataSet dsUser = theConn.ExecuteDataSet(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                        foreach (DataRow dr in dsUser.Tables[0].Rows)
                        {
                            // The existence check only decides whether to delete. The insert below
                            // runs either way, so each active user ends with a single WNEXPTMP
                            // row.
                            theSql = "SELECT URDATA FROM URESOURCE WHERE UNUMBER = " + Convert.ToInt32(dr["UNUMBER"]) + " AND URTYPE = 'WNEXPTMP' ";
                            queryResult = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                            if (queryResult != null)
                            {
                                theSql = "DELETE FROM URESOURCE WHERE UNUMBER = " + Convert.ToInt32(dr["UNUMBER"]) + " AND URTYPE = 'WNEXPTMP' ";
                                theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                            }
                            
                            // URVALUE is the upper-cased template name. When the third branch ran,
                            // that name is the value it settled on, possibly empty.
                            theSql = "INSERT INTO URESOURCE (UNUMBER,URTYPE,URVALUE,UMODDATE,HSEC,URDATA) VALUES (" +
                                            Convert.ToInt32(dr["UNUMBER"]) + ", 'WNEXPTMP', '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "' , " + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + "," + hSec + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xeRoot.ToString()) + "')";
                            theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                        }

                        blnIsDone = true;
                    }
                    else
                    {
                        // Single-user form of the loop above: any existing WNEXPTMP rows for
                        // UserId are removed, then one row is inserted with the document and
                        // template name.
                        theSql = "SELECT URDATA FROM URESOURCE WHERE UNUMBER = " + UserId + " AND URTYPE = 'WNEXPTMP'";
                        queryResult = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                        if (queryResult != null)
                        {
                            theSql = "DELETE FROM URESOURCE WHERE UNUMBER = " + UserId + " AND URTYPE = 'WNEXPTMP'";
                            theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                        }

                        theSql = "INSERT INTO URESOURCE (UNUMBER,URTYPE,URVALUE,UMODDATE,HSEC,URDATA) VALUES (" +
                                            UserId + ", 'WNEXPTMP', '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "' , " + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + "," + hSec + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xeRoot.ToString()) + "')";
                        theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));

                        blnIsDone = true;
                    }
                }
            }
            catch (Exception e)
            {
                if (!e.Data.Contains("LASTSQL"))
                {
                    e.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                }
                else if (e.Data["LASTSQL"] == null)
                    e.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType);
                throw e;
            }

            return blnIsDone;
        }

        /// <summary>
        /// Stores displayCols plus a USEDEFAULT element holding strUseDefault in the user's EXP_WIN
        /// / USERFLDS_DEFAULT row. The row is updated when the count query finds one and inserted
        /// otherwise. Returns true when theConn is set and both statements succeed.
        /// </summary>
        public bool SaveDisplayColumnsDefault(List<string> displayCols, int UserNo, string strUseDefault)
        {
            bool blnIsDone = false;
            string theSql = string.Empty;

            try
            {
                if (theConn != null)
                {
                    // For displayCols {A} and strUseDefault "Y" this yields
                    // <USERFIELDS><USERFIELD>A</USERFIELD><USEDEFAULT>Y</USEDEFAULT></USERFIELDS>.
                    // USEDEFAULT follows all the USERFIELD elements.
                    XElement xeRoot = new XElement("USERFIELDS",
                                                        from c in displayCols
                                                        select new XElement("USERFIELD", c),
                                                        new XElement("USEDEFAULT", strUseDefault));

                    // This count query is not stored in theSql. If it throws, LASTSQL carries
                    // theSql, which has not been assigned yet, rather than this statement.
                    object queryResult = theConn.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM URESOURCE WHERE URTYPE='EXP_WIN' AND URVALUE='USERFLDS_DEFAULT' AND UNUMBER=" + UserNo);
                    // A count above zero selects the update. With two or more matching rows, the
                    // update rewrites all of them.
                    if (queryResult != null && Convert.ToInt32(queryResult.ToString()) > 0)
                    {
                        // The update changes only URDATA and UMODDATE. HSEC is left alone here,
                        // and the insert below sets it to 0 rather than hSec.
                        theSql = "UPDATE URESOURCE SET URDATA='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xeRoot.ToString()) + "',UMODDATE=" + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + " WHERE URTYPE='EXP_WIN' AND URVALUE='USERFLDS_DEFAULT' AND UNUMBER =" + UserNo;
                    }
                    else
                    {
                        theSql = "INSERT INTO URESOURCE (UNUMBER,URTYPE,URVALUE,UMODDATE,hSec,URDATA) VALUES (" +
                                    UserNo + ", 'EXP_WIN','USERFLDS_DEFAULT'," + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", 0 ,'" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xeRoot.ToString()) + "')";
                    }
                    theConn.ExecuteNonQuery(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                    blnIsDone = true;
                }
            }
            catch (Exception e)
            {
                if (!e.Data.Contains("LASTSQL"))
                {
                    e.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                }
                else if (e.Data["LASTSQL"] == null)
                    e.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType);
                throw e;
            }

            return blnIsDone;
        }

        /// <summary>
        /// Saves a complete WEBEXPLORER_CONFIGURATION document. Its OPTIONS come from the fields
        /// after RetrieveConfigSettings_Web refreshes them, and its USERFIELDS come from
        /// displayCols. This overload writes no SampleGroup element, and the stored document is
        /// replaced whole. GetDisplayColumns_Web therefore returns an empty sample group for it
        /// afterwards.
        /// </summary>
        public bool SaveDisplayColumns_Web(List<string> displayCols, string UserName, int UserId,
                                           bool blnApplyToAll, bool blnMakeDefaultTemplate, string theTemplateName)
        {
            bool blnIsDone = false;
            try
            {
                // When a stored document is found, this overwrites NoOfDays and both flags with
                // the stored values, discarding changes made through the properties. Those changes
                // go through SaveConfigSettings_Web instead.
                RetrieveConfigSettings_Web(UserName, UserId);
                if (theConn != null)
                {
                    // The options go first and the column list second, the layout
                    // RetrieveConfigSettings_Web and GetDisplayColumns_Web expect, with the
                    // options under OPTIONS and the columns under USERFIELDS.
                    XElement xeRoot = new XElement("WEBEXPLORER_CONFIGURATION",
                                                       new XElement("OPTIONS",
                                                           new XElement("NOOFDAYS", noOfDays),
                                                           new XElement("FULLDATEFORMAT", isDisplayFullDate),
                                                           new XElement("NONREPANALYSIS", isReportableAnalysis)),
                                                       new XElement("USERFIELDS",
                                                                    from c in displayCols
                                                                    select new XElement("USERFIELD", c)));

                    // SaveChangesToDatabase reports failure only by throwing, so reaching the next
                    // line means every statement ran.
                    SaveChangesToDatabase(UserName, UserId, blnApplyToAll, blnMakeDefaultTemplate, theTemplateName, xeRoot);

                    blnIsDone = true;
                }
            }
            catch
            {
                throw;
            }

           return blnIsDone;
        } 
        
        
        /// <summary>
        /// Same as the overload above, but it also appends theSampleGroup as a SampleGroup element.
        /// That is the value GetDisplayColumns_Web returns on the next load.
        /// </summary>
        public bool SaveDisplayColumns_Web(List<string> displayCols, string UserName, int UserId,
                                           bool blnApplyToAll, bool blnMakeDefaultTemplate, string theTemplateName,string theSampleGroup)
        {
            bool blnIsDone = false;
            try
            {
                RetrieveConfigSettings_Web(UserName, UserId);
                if (theConn != null)
                {
                    XElement xeRoot = new XElement("WEBEXPLORER_CONFIGURATION",
                                                       new XElement("OPTIONS",
                                                           new XElement("NOOFDAYS", noOfDays),
                                                           new XElement("FULLDATEFORMAT", isDisplayFullDate),
                                                           new XElement("NONREPANALYSIS", isReportableAnalysis)),
                                                       new XElement("USERFIELDS",
                                                                    from c in displayCols
                                                                    select new XElement("USERFIELD", c)),
                                                       new XElement("SampleGroup", theSampleGroup));

                    SaveChangesToDatabase(UserName, UserId, blnApplyToAll, blnMakeDefaultTemplate, theTemplateName, xeRoot);

                    blnIsDone = true;
                }
            }
            catch
            {
                throw;
            }

            return blnIsDone;
        }

        /// <summary>
        /// Retrieve the configuration settings of the user
        /// </summary>
        /// <param name="UserNo"></param>
        private void RetrieveConfigSettings(int UserNo)
        {
            string theSql = string.Empty;

            try
            {
                if (theConn != null)
                {
                    // Reads the document written by SaveConfigSettings, whose root is OPTIONS, so
                    // the values are direct children of the root.
                    theSql = "SELECT URDATA FROM URESOURCE WHERE URTYPE='EXP_WIN' AND URVALUE='OPTIONS' AND UNUMBER =" + UserNo;
                    object queryResult = theConn.ExecuteScalar(CommandType.Text, theSql);

                    if (queryResult != null)
                    {
                        XElement xeRoot = XElement.Parse(queryResult.ToString());
                        // A missing child makes Element return null and .Value throw, and the
                        // exception leaves with LASTSQL set. Convert.ToBoolean accepts true or
                        // false in any letter case, which covers the text XElement writes for bool
                        // content.
                        noOfDays = Convert.ToInt32(xeRoot.Element("NOOFDAYS").Value);
                        isDisplayFullDate = Convert.ToBoolean(xeRoot.Element("FULLDATEFORMAT").Value);
                        isReportableAnalysis = Convert.ToBoolean(xeRoot.Element("NONREPANALYSIS").Value);
                    }
                    else
                    {
                        // When the user has no row, only the day count is reset. The two flags
                        // keep whatever values they had.
                        noOfDays = 30;
                    }
                }
            }
            catch (Exception e)
            {
                if (!e.Data.Contains("LASTSQL"))
                {
                    e.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                }
                else if (e.Data["LASTSQL"] == null)
                    e.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType);
                throw e;
            }
        }

        /// <summary>
        /// Retrieve Viewer Default configuration saved in the datastore
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="UserId"></param>
        private void RetrieveConfigSettings_Web(string UserName, int UserId)
        {
            string theSql = string.Empty;

            try
            {
                if (theConn != null)
                {
                    // Three sources are tried in order: the user's WBEXPTMP row, the user's
                    // EXP_WEB / WEBEXPLORER row, and the WEBEXP default template. Each later query
                    // runs only if the earlier ones returned no row.
                    theSql = "SELECT URDATA FROM URESOURCE WHERE URTYPE = 'WBEXPTMP' AND UNUMBER =" + UserId;
                    object queryResult = theConn.ExecuteScalar(CommandType.Text, theSql);

                    if (queryResult == null)
                    {
                        theSql = "SELECT URDATA FROM URESOURCE WHERE URTYPE = 'EXP_WEB' AND URVALUE = 'WEBEXPLORER' AND UNUMBER =" + UserId;
                        queryResult = theConn.ExecuteScalar(CommandType.Text, theSql);
                    }

                    if (queryResult == null)
                    {
                        theSql = "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WEBEXP_CONFIG_TEMPLATE_DEFAULT' AND KEY2 = 'WEBEXPLORER'";
                        queryResult = theConn.ExecuteScalar(CommandType.Text, theSql);
                    }

                    // Whichever source answered, the values are read from an OPTIONS child of the
                    // root. If no source has a row, the fields keep their current values, which
                    // are 30, false and false right after construction.
                    if (queryResult != null)
                    {
                        XElement xeRoot = XElement.Parse(queryResult.ToString());
                        noOfDays = Convert.ToInt32(xeRoot.Element("OPTIONS").Element("NOOFDAYS").Value);
                        isDisplayFullDate = Convert.ToBoolean(xeRoot.Element("OPTIONS").Element("FULLDATEFORMAT").Value);
                        isReportableAnalysis = Convert.ToBoolean(xeRoot.Element("OPTIONS").Element("NONREPANALYSIS").Value);
                    }
                }
            }
            catch (Exception e)
            {

                if (!e.Data.Contains("LASTSQL"))
                {
                    e.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                }
                else if (e.Data["LASTSQL"] == null)
                    e.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType);
                throw e;
            }
        }

        /// <summary>
        /// Save Changes to Database of the Explorer Configuration
        /// </summary>
        /// <param name="NoOfDays">Number of Days</param>
        /// <param name="IsDisplyFullDate">Full Date Flag</param>
        /// <param name="IsReportableAnalysis">Reportable Analysis Flag</param>
        /// <param name="UserNo">Current User Number</param>
        /// <returns></returns>
        public bool SaveConfigSettings(int NoOfDays, bool IsDisplyFullDate, bool IsReportableAnalysis, int UserNo)
        {
            bool blnIsDone = false;
            string theSql = string.Empty;

            try
            {
                if (theConn != null)
                {

                    // The parameters are written, not the fields, and the fields are not updated.
                    // For example, 45, true and false give
                    // <OPTIONS><NOOFDAYS>45</NOOFDAYS><FULLDATEFORMAT>true</FULLDATEFORMAT><NONREPANALYSIS>false</NONREPANALYSIS></OPTIONS>,
                    // which RetrieveConfigSettings parses back to the same values.
                    XElement xeRoot = new XElement("OPTIONS",
                                                        new XElement("NOOFDAYS", NoOfDays),
                                                        new XElement("FULLDATEFORMAT", IsDisplyFullDate),
                                                        new XElement("NONREPANALYSIS", IsReportableAnalysis));

                    // A count above zero selects the update. As in SaveDisplayColumnsDefault, this
                    // query is not stored in theSql, so it is not what LASTSQL reports if it
                    // fails.
                    object queryResult = theConn.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM URESOURCE WHERE URTYPE='EXP_WIN' AND URVALUE='OPTIONS' AND UNUMBER=" + UserNo);

                    if (queryResult != null && Convert.ToInt32(queryResult.ToString()) > 0)
                    {
                        // The document is embedded without FixSingleQuotes4SQL. Its only content
                        // is an integer and two booleans, so its text holds no single quote.
                        theSql = "UPDATE URESOURCE SET URDATA='" + xeRoot.ToString() +
                            "',UMODDATE=" + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", hSec= " + hSec +
                            " WHERE URTYPE='EXP_WIN' AND URVALUE='OPTIONS' AND UNUMBER =" + UserNo;
                    }
                    else
                    {
                        theSql = "INSERT INTO URESOURCE (UNUMBER,URTYPE,URVALUE,UMODDATE,hSec,URDATA) VALUES (" +
                            UserNo + ", 'EXP_WIN','OPTIONS'," + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", " + hSec + " ,'" + xeRoot.ToString() + "')";
                    }

                    // Either statement runs through GetCommandString with databaseType, and
                    // QueryDateTime supplies the current local time in the form that database type
                    // uses.
                    theConn.ExecuteNonQuery(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));

                    blnIsDone = true;
                }
            }
            catch (Exception e)
            {
                if (!e.Data.Contains("LASTSQL"))
                {
                    e.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                }
                else if (e.Data["LASTSQL"] == null)
                    e.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType);
                throw e;
            }

            return blnIsDone;
        }


        /// <summary>
        /// Save configuration settings to the datastore
        /// </summary>
        /// <param name="NoOfDays"></param>
        /// <param name="IsDisplyFullDate"></param>
        /// <param name="IsReportableAnalysis"></param>
        /// <param name="UserName"></param>
        /// <param name="UserId"></param>
        /// <param name="blnApplyToAll"></param>
        /// <param name="blnMakeDefaultTemplate"></param>
        /// <param name="theTemplateName"></param>
        /// <returns></returns>
        public bool SaveConfigSettings_Web(int NoOfDays, bool IsDisplyFullDate, bool IsReportableAnalysis,
                                           string UserName, int UserId, bool blnApplyToAll,
                                           bool blnMakeDefaultTemplate, string theTemplateName)
        {
            bool blnIsDone = false;
            string theSampleGroup = string.Empty;

            try
            {
                // Reloads displayColumns and the sample group from storage so the rewritten
                // document keeps them. This replaces any unsaved changes in DisplayColumns. A user
                // with no WBEXPTMP row gets the columns and sample group of the default template.
                theSampleGroup = GetDisplayColumns_Web(UserName, UserId);
                if (theConn != null)
                {
                    // Options come from the parameters, while noOfDays and the two flag fields
                    // stay as they were.
                    XElement xeRoot = new XElement("WEBEXPLORER_CONFIGURATION",
                                                        new XElement("OPTIONS",
                                                            new XElement("NOOFDAYS", NoOfDays),
                                                            new XElement("FULLDATEFORMAT", IsDisplyFullDate),
                                                            new XElement("NONREPANALYSIS", IsReportableAnalysis)),
                                                        new XElement("USERFIELDS",
                                                                    from c in displayColumns
                                                                    select new XElement("USERFIELD", c)),
                                                        new XElement("SampleGroup", theSampleGroup));

                    // The rest of the write, including template handling and per-user rows, is
                    // shared with SaveDisplayColumns_Web through this call.
                    SaveChangesToDatabase(UserName, UserId, blnApplyToAll, blnMakeDefaultTemplate, theTemplateName, xeRoot);
                    blnIsDone = true;
                }
            }
            catch
            {
                throw;
            }
            return blnIsDone;
        }

        /// <summary>
        /// Web form of the template logic in SaveDisplayColumns, using WEBEXP and WBEXPTMP keys and
        /// writing the caller's document xe. theConn is used here without a null check, so callers
        /// check it first. DATASTORE inserts here include CURRENT_STATE set to null whatever
        /// isUse62Platform holds.
        /// </summary>
        private void SaveChangesToDatabase(string UserName, int UserId, bool blnApplyToAll,
                                           bool blnMakeDefaultTemplate, string theTemplateName, XElement xe)
        {
            string theSql = string.Empty;
            object queryResult = null;

            try
            {
                // On this branch theTemplateName must be non-null because ToUpper is called on it.
                // After the delete, the name survives only as KEY3 of the default row.
                if (blnMakeDefaultTemplate)
                {
                    //delete this template first
                    theSql = "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WEBEXP_CONFIG_TEMPLATE' AND KEY2 = 'WEBEXPLORER' AND KEY3 ='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "'";
                    queryResult = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                    if (queryResult != null)
                    {
                        theSql = "DELETE FROM DATASTORE WHERE KEY1 = 'WEBEXP_CONFIG_TEMPLATE' AND KEY2 = 'WEBEXPLORER' AND KEY3 ='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "'";
                        theConn.ExecuteNonQuery(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));

                      
                    }
                    
                    // As on the Windows path, one default row exists for this key pair. The update
                    // matches KEY1 and KEY2 only, so a new default renames and overwrites the old
                    // one.
                    theSql = "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WEBEXP_CONFIG_TEMPLATE_DEFAULT' AND KEY2 = 'WEBEXPLORER'";
                    queryResult = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));

                    if (queryResult != null)
                    {
                        theSql = "UPDATE DATASTORE  SET KEY3='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "', " +
                                    "DATA ='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xe.ToString()) + "', DATETIME_MODIFIED = " + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", " +
                                    "MODIFIED_BY = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) + "', hSec = " + hSec + " WHERE KEY1 = 'WEBEXP_CONFIG_TEMPLATE_DEFAULT' AND KEY2 = 'WEBEXPLORER'";
                        theConn.ExecuteNonQuery(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                        
                    }
                    else
                    {
                        theSql = "INSERT INTO DATASTORE (KEY1,KEY2,KEY3,VERSION,DATA,DATETIME_CREATED,CREATED_BY, DATETIME_MODIFIED,MODIFIED_BY,HSEC,CURRENT_STATE) " +
                                    "VALUES ('WEBEXP_CONFIG_TEMPLATE_DEFAULT', 'WEBEXPLORER', '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "', 1, '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xe.ToString()) + "'," +
                                    LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) + "'," + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType)+ ", '" +
                                    LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) + "'," + hSec + ",null)";
                        theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                    }
                }
                else if (!string.IsNullOrEmpty(theTemplateName))
                {
                    // Named template: updated in place when the upper-cased KEY3 already exists,
                    // otherwise inserted with VERSION 1.
                    theSql = "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WEBEXP_CONFIG_TEMPLATE' AND KEY2 = 'WEBEXPLORER' AND KEY3 = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "'";
                    queryResult = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));

                    if (queryResult != null)
                    {
                        theSql = "UPDATE DATASTORE SET DATA ='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xe.ToString()) + "', DATETIME_MODIFIED = " + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", " +
                                    "MODIFIED_BY = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) + "', hSec = " + hSec + " WHERE KEY1 = 'WEBEXP_CONFIG_TEMPLATE' AND KEY2 = 'WEBEXPLORER' AND KEY3 = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "'";
                        theConn.ExecuteNonQuery(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                    }
                    else
                    {
                        theSql = "INSERT INTO DATASTORE (KEY1,KEY2,KEY3,VERSION,DATA,DATETIME_CREATED,CREATED_BY, DATETIME_MODIFIED,MODIFIED_BY,HSEC,CURRENT_STATE) " +
                                    "VALUES ('WEBEXP_CONFIG_TEMPLATE', 'WEBEXPLORER', '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "', 1, '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xe.ToString()) + "'," +
                                    LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) + "'," + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", '" +
                                    LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(UserName.ToUpper()) + "'," + hSec + ",null)";
                        theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                    }
                }
                else
                {

                    // With no template name, only the user's WBEXPTMP row is consulted here. An
                    // EXP_WEB row is not updated on this branch but is removed by the per-user
                    // step below.
                    theSql = "SELECT URVALUE FROM URESOURCE WHERE UNUMBER = " + UserId + " AND URTYPE = 'WBEXPTMP'";
                    queryResult = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));

                    if (queryResult != null)
                    {
                        theSql = "UPDATE URESOURCE SET URDATA = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xe.ToString()) + "', UMODDATE =" + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + ", hSec =" + hSec + " WHERE UNUMBER = " + UserId + " AND URTYPE = 'WBEXPTMP' AND URVALUE = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(queryResult)) + "'";
                        theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                    }
                    else
                    {
                        theSql = "SELECT KEY3 FROM DATASTORE WHERE KEY1 = 'WEBEXP_CONFIG_TEMPLATE_DEFAULT' AND KEY2 = 'WEBEXPLORER'";
                        queryResult = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));

                        if (queryResult != null)
                        {
                            // The new row is tagged with the default template's KEY3. If no
                            // default row exists, nothing is inserted on this branch.
                            theSql = "INSERT INTO URESOURCE (UNUMBER,URTYPE,URVALUE,UMODDATE,HSEC,URDATA) VALUES (" + UserId + ", " +
                                    "'WBEXPTMP', '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(queryResult)) + "' , " + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + "," + hSec + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xe.ToString()) + "')";
                            theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                        }
                    }
                    // Convert.ToString turns a null result into an empty string, so the name used
                    // below is the existing URVALUE, the default's KEY3, or empty. Whatever this
                    // branch wrote is then replaced by the per-user delete and insert that follow.
                    theTemplateName = Convert.ToString(queryResult);
                }
                // For every ACTIVE user, both WBEXPTMP and EXP_WEB / WEBEXPLORER rows are removed
                // and one WBEXPTMP row is inserted. Afterwards RetrieveConfigSettings_Web finds
                // that row first, and those users' EXP_WEB row no longer exists.
                if (blnApplyToAll)
                {

                    theSql = "SELECT INITIALS, UNUMBER FROM USERHEAD WHERE CURRENT_STATE = 'ACTIVE'";
                    DataSet dsUser = theConn.ExecuteDataSet(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                    foreach (DataRow dr in dsUser.Tables[0].Rows)
                    {
                        // The existence check covers both row kinds. The insert below runs either
                        // way, so each user ends with a single WBEXPTMP row and no EXP_WEB row.
                        theSql = "SELECT URDATA FROM URESOURCE WHERE UNUMBER = " + Convert.ToInt32(dr["UNUMBER"]) + " AND ((URTYPE = 'WBEXPTMP') OR ( URTYPE = 'EXP_WEB' AND URVALUE = 'WEBEXPLORER'))";
                        queryResult = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                        if (queryResult != null)
                        {
                            theSql = "DELETE FROM URESOURCE WHERE UNUMBER = " + Convert.ToInt32(dr["UNUMBER"]) + " AND ((URTYPE = 'WBEXPTMP') OR ( URTYPE = 'EXP_WEB' AND URVALUE = 'WEBEXPLORER'))";
                            theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                        }

                        theSql = "INSERT INTO URESOURCE (UNUMBER,URTYPE,URVALUE,UMODDATE,HSEC,URDATA) VALUES (" + Convert.ToInt32(dr["UNUMBER"]) + ", " +
                                    "'WBEXPTMP', '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "' , " + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + "," + hSec + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xe.ToString()) + "')";
                        theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                    }

                }
                else
                {
                    // Single-user form of the loop above, applied to UserId only.
                    theSql = "SELECT URDATA FROM URESOURCE WHERE UNUMBER = " + UserId + " AND ((URTYPE = 'WBEXPTMP') OR ( URTYPE = 'EXP_WEB' AND URVALUE = 'WEBEXPLORER'))";
                    queryResult = theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                    if (queryResult != null)
                    {
                        theSql = "DELETE FROM URESOURCE WHERE UNUMBER = " + UserId + " AND ((URTYPE = 'WBEXPTMP') OR ( URTYPE = 'EXP_WEB' AND URVALUE = 'WEBEXPLORER'))";
                        theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                    }

                    theSql = "INSERT INTO URESOURCE (UNUMBER,URTYPE,URVALUE,UMODDATE,HSEC,URDATA) VALUES (" + UserId + ", " +
                                 "'WBEXPTMP', '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(theTemplateName.ToUpper()) + "' , " + LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Now, databaseType) + "," + hSec + ", '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(xe.ToString()) + "')";
                    theConn.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));

                }
            }
            catch (Exception e)
            {
                // Same LASTSQL tagging as the other methods. Here it also covers failures raised
                // while the callers' documents are being written.
                if (!e.Data.Contains("LASTSQL"))
                {
                    e.Data.Add("LASTSQL", LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType));
                }
                else if (e.Data["LASTSQL"] == null)
                    e.Data["LASTSQL"] = LWBusinessLayer.CommonFunctions.GetCommandString(theSql, databaseType);
                throw e;
            }
        }
        #endregion "Public Functions"
    }
}
