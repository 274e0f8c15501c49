/*
 * Shows a Crystal report, picked by the query string from one of two folders under the user's data
 * path, in CrystalReportViewer1. On the first request it reads server, database and credentials
 * out of the session's connection string and checks which database drivers the report's tables
 * use. Tables on crdb_ado.dll get logon details; tables on crdb_adoplus.dll get a DataSet built
 * from SIMC XML for the sample numbers held in Session["SelSampNo"]. The ready document is stored
 * in session, and postbacks reuse it from there. Each request also reads SYSMGR to decide whether
 * to show the viewer's export button.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Collections.Generic;
using LWPlatform;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using LWBusinessLayer;
using LWSIMCServer;

public partial class SampleLogin_Reports_RptViewer : System.Web.UI.Page
{
    /// <summary>
    /// Shared by every request and session in the application domain, so it is only touched inside
    /// the lock below. It keeps each ReportDocument created here so that old ones can be closed
    /// once the count passes 70.
    /// </summary>
    protected static Queue reportQueue = new Queue();

    #region Private Field(s)
    /// <summary>
    /// Set on the first request, then replaced on every request by the copy in
    /// Session["ReportDocument"], so postbacks reuse the same document.
    /// </summary>
    private ReportDocument RptObject;
    /// <summary>
    /// Created on each request from the session's authentication object; IsDisplyExportButton
    /// queries through it, so it must be set before that call.
    /// </summary>
    private Database theConnection;
    /// <summary>
    /// Authentication object
    /// </summary>
    private WebAuthentication theWebAuthentication;
    #endregion

    #region Event Handler(s)
    /// <summary>
    /// This event triggered on page load
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">EventArgs</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        SIMC theSimc = null;

        string sServer = string.Empty;
        string sDatabase = string.Empty;
        string sUser = string.Empty;
        string sPWD = string.Empty;
        string sDBConnection = string.Empty;
        // Reused: first for the key=value pieces of the connection string, later for the sample
        // numbers taken from session.
        string[] sArrRet;
        // Set when any table's first connection attribute is crdb_ado.dll; this turns on the logon
        // setup further down.
        bool blnIsOLEDB = false;
        // Set once the SIMC XML file has been written for a table on crdb_adoplus.dll, so the file
        // is built only once however many such tables exist.
        bool blnIsADOPLUS = false;
        bool blnHasDSP = false;
        // Stays empty unless an ADO.NET table is found; the deletions at the end check
        // File.Exists, so an empty path is simply skipped.
        string strRptXMLfile = string.Empty;
        DataSet datSet = new DataSet();
        try
        {
            // If the session has no authentication object, the cast gives null and the next line
            // throws a NullReferenceException, which the catch below logs.
            theWebAuthentication = (WebAuthentication)Session["authenticateObject"];
            this.theConnection = theWebAuthentication.CreateDatabase();

            // All parsing, loading and data binding happen only on the first request; a postback
            // goes straight to the session copy.
            if (!IsPostBack)
            {
                //Input: Connection string
                sDBConnection = theWebAuthentication.ConnectionString;

                // SQL Server strings use the keys SERVER, DATABASE, UID and PWD; other database
                // types use DATA SOURCE, DATABASE, USER ID and PASSWORD. Keys are compared in
                // upper case with no trimming, so "Server=S1;Database=D1" gives sServer "S1" and
                // sDatabase "D1".
                if (theWebAuthentication.DatabaseType.ToUpper() == "SQLSERVER")
                {
                    foreach (string sConnectvalue in sDBConnection.Split(';'))
                    {
                        // Only the text before a second '=' is kept as the value, so "PWD=a=b"
                        // gives "a".
                        sArrRet = sConnectvalue.Split('=');
                        if (sArrRet.Length > 0)
                        {
                            if (sArrRet[0].ToUpper() == "SERVER")
                            {
                                sServer = sArrRet[1];
                            }
                            else if (sArrRet[0].ToUpper() == "DATABASE")
                            {
                                sDatabase = sArrRet[1];
                            }
                            else if (sArrRet[0].ToUpper() == "UID")
                            {
                                sUser = sArrRet[1];
                            }
                            else if (sArrRet[0].ToUpper() == "PWD")
                            {
                                sPWD = sArrRet[1];
                            }
                        }
                    }
                }
                else
                {
                    foreach (string sConnectvalue in sDBConnection.Split(';'))
                    {
                        sArrRet = sConnectvalue.Split('=');
                        if (sArrRet.Length > 0)
                        {
                            if (sArrRet[0].ToUpper() == "DATA SOURCE")
                            {
                                sServer = sArrRet[1];
                            }
                            else if (sArrRet[0].ToUpper() == "DATABASE")
                            {
                                sDatabase = sArrRet[1];
                            }
                            else if (sArrRet[0].ToUpper() == "USER ID")
                            {
                                sUser = sArrRet[1];
                            }
                            else if (sArrRet[0].ToUpper() == "PASSWORD")
                            {
                                sPWD = sArrRet[1];
                            }
                        }
                    }
                }

                lock (reportQueue)
                {
                    // When more than 70 documents are queued, the oldest entries are taken off and
                    // released before the new one is added.
                    if (reportQueue.Count > 70)
                    {
                        ((ReportDocument)reportQueue.Dequeue()).Close();
                        ((ReportDocument)reportQueue.Dequeue()).Dispose();
                        // Forces a full garbage collection after the dequeued report engine
                        // objects are released.
                        GC.Collect();
                    }

                    RptObject = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

                    reportQueue.Enqueue(RptObject);
                }

                // "Explorer" picks the WEBEXP_REP folder; any other value, including none, picks
                // WEBSAMPLE_RECEIPT.
                if (Convert.ToString(Session["ReportType"]) == "Explorer")
                {
                    // GetReportPath throws if ReportName resolves outside the chosen folder; the
                    // catch logs it and no report is loaded.
                    string strReportPath = GetReportPath(theWebAuthentication.DataPath + "\\Crystal\\WEBEXP_REP\\", Convert.ToString(Request.QueryString["ReportName"]));
                    // Opening and closing the file first makes a missing or unreadable report fail
                    // with an IO exception before Load is called.
                    System.IO.FileStream FileStr = new System.IO.FileStream(strReportPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    FileStr.Close();
                    RptObject.Load(strReportPath);
                }
                else
                {
                    string strReportPath = GetReportPath(theWebAuthentication.DataPath + "\\Crystal\\WEBSAMPLE_RECEIPT\\", Convert.ToString(Request.QueryString["ReportName"]));
                    System.IO.FileStream FileStr = new System.IO.FileStream(strReportPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    FileStr.Close();
                    RptObject.Load(strReportPath);
                }

                //Check Data Source
                foreach (CrystalDecisions.CrystalReports.Engine.Table tbl in RptObject.Database.Tables)
                {
                    string strValue = string.Empty;
                    // Only the first connection attribute is checked; a table with no attributes
                    // counts as neither driver.
                    if (tbl.LogOnInfo.ConnectionInfo.Attributes.Collection.Count > 0)
                    {
                        strValue = Convert.ToString(tbl.LogOnInfo.ConnectionInfo.Attributes.Collection[0].Value);
                    }

                    if (strValue == "crdb_ado.dll")
                    {
                        blnIsOLEDB = true;
                        break;
                    }
                }

                //Check Data Source
                foreach (CrystalDecisions.CrystalReports.Engine.Table tbl in RptObject.Database.Tables)
                {
                    string strValue = string.Empty;
                    if (tbl.LogOnInfo.ConnectionInfo.Attributes.Collection.Count > 0)
                    {
                        strValue = Convert.ToString(tbl.LogOnInfo.ConnectionInfo.Attributes.Collection[0].Value);
                    }

                    if (strValue == "crdb_adoplus.dll")
                    {
                        //No Datasourse specified
                        //Create XML and set it as a Datasource to RptOBject

                        if (!blnIsADOPLUS)
                        {
                            //Load Datasourse
                            sArrRet = (string[])Session["SelSampNo"];
                            theSimc = new SIMC(theWebAuthentication.UserInitials, theWebAuthentication.Password, theWebAuthentication.DatabaseName, theWebAuthentication.DatabaseType, theWebAuthentication.UserID, theWebAuthentication.CreateDatabase());
                            theSimc.LoadFromDatabase(sArrRet);

                            // The XML goes to a file in the ASP.NET code generation folder, named
                            // by session ID so that concurrent sessions each write their own file.
                            String strCachDir = HttpRuntime.CodegenDir;
                            strRptXMLfile = strCachDir + "\\SIMC" + Session.SessionID + ".xml";
                            System.IO.StreamWriter stwriter = new System.IO.StreamWriter(strRptXMLfile);
                            stwriter.Write(theSimc.SaveAsXML());
                            stwriter.Close();
                            blnIsADOPLUS = true;
                        }

                        if (blnIsOLEDB)
                        {
                            // Only when the report also has OLE DB tables: a table with a "File
                            // Path " logon property is pointed at the temporary XML file.
                            blnHasDSP = tbl.LogOnInfo.ConnectionInfo.LogonProperties.ContainsKey("File Path ");
                            if (blnHasDSP)
                            {
                                tbl.Location = strRptXMLfile;
                            }
                        }
                    }
                }

                // SIMC is loaded again and its XML is parsed straight into a DataSet, which
                // becomes the report's data source; this step does not read the file.
                if (blnIsADOPLUS)
                {
                    sArrRet = (string[])Session["SelSampNo"];
                    theSimc = new SIMC(theWebAuthentication.UserInitials, theWebAuthentication.Password, theWebAuthentication.DatabaseName, theWebAuthentication.DatabaseType, theWebAuthentication.UserID, theWebAuthentication.CreateDatabase());
                    theSimc.LoadFromDatabase(sArrRet);

                    System.IO.StringReader theReader = new System.IO.StringReader(theSimc.SaveAsXML());
                    datSet.ReadXml(theReader);
                    datSet.AcceptChanges();
                    RptObject.SetDataSource(datSet);
                }

                if (blnIsOLEDB)
                {
                    // Uses the credentials parsed from the connection string above.
                    RptObject.SetDatabaseLogon(sUser, sPWD, sServer, sDatabase);

                    //Set Connection Info
                    for (int i = 0; i < RptObject.DataSourceConnections.Count; i++)
                    {
                        // Connections that have a "File Path " or "ADO.NET DataSet Object"
                        // property are skipped, so they stay bound to the XML file or the DataSet;
                        // only the remaining ones get server, database and logon.
                        blnHasDSP = RptObject.DataSourceConnections[i].LogonProperties.ContainsKey("File Path ");
                        if (!blnHasDSP)
                        {
                            blnHasDSP = RptObject.DataSourceConnections[i].LogonProperties.ContainsKey("ADO.NET DataSet Object");
                            if (!blnHasDSP)
                            {
                                RptObject.DataSourceConnections[i].SetConnection(sServer, sDatabase, sUser, sPWD);
                                RptObject.DataSourceConnections[i].SetLogon(sUser, sPWD);
                            }
                        }
                    }
                }
                // Postbacks read the document back from here.
                Session["ReportDocument"] = RptObject;
            }
            // On a postback whose session no longer holds the document this is null, and reading
            // RecordSelectionFormula below throws, which the catch logs.
            RptObject = Session["ReportDocument"] as ReportDocument;
            CrystalReportViewer1.ReportSource = RptObject;

            if (IsDisplyExportButton())
            {
                CrystalReportViewer1.HasExportButton = true;
            }
            else
            {
                CrystalReportViewer1.HasExportButton = false;
            }

            // Copies the report's own record selection formula to the viewer.
            CrystalReportViewer1.SelectionFormula = RptObject.RecordSelectionFormula;

            if (!IsPostBack)
            {
                // Refreshes only on the first load, so postbacks keep the viewer's current state.
                CrystalReportViewer1.RefreshReport();
            }

            // The temporary XML file is removed at the end of each request.
            if (System.IO.File.Exists(strRptXMLfile))
            {
                System.IO.File.Delete(strRptXMLfile);
            }
        }
        catch (Exception ex)
        {
            // The same cleanup on failure, so no per-session XML file is left behind.
            if (System.IO.File.Exists(strRptXMLfile))
            {
                System.IO.File.Delete(strRptXMLfile);
            }
            // The exception is logged and not rethrown, so the page still renders.
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.ONE.ToString(), LWPlatform.Error.LOG_TYPE.SOFTWARE.ToString());

        }
    }
    #endregion

    protected void CrystalReportViewer1_Unload(object sender, EventArgs e)
    {
    }
    #region Private Method(s)
    /// <summary>
    /// Turns backslashes into the platform separator and resolves both the folder and folder plus
    /// name to absolute paths. The folder gets a trailing separator so that a name resolving into a
    /// sibling folder such as WEBEXP_REP2 fails the prefix test. Example: a name of "..\x.rpt"
    /// resolves beside the folder, fails StartsWith and throws. The comparison ignores case.
    /// </summary>
    private static string GetReportPath(string strBaseFolder, string strReportName)
    {
        string strBasePath = System.IO.Path.GetFullPath(strBaseFolder.Replace('\\', System.IO.Path.DirectorySeparatorChar));
        if (!strBasePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
        {
            strBasePath += System.IO.Path.DirectorySeparatorChar;
        }
        string strFullPath = System.IO.Path.GetFullPath((strBaseFolder + strReportName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
        if (!strFullPath.StartsWith(strBasePath, StringComparison.OrdinalIgnoreCase))
        {
            throw new UnauthorizedAccessException("Report path is outside the report folder.");
        }
        return strFullPath;
    }

    /// <summary>
    /// Reads SYSMGRBVAL for the option SHOWCRYSTALEXPORT, with the query adapted to the database
    /// type by GetCommandString. Only the string "-1" shows the button; null or any other value
    /// hides it.
    /// </summary>
    private bool IsDisplyExportButton()
    {
        string selectQuery = string.Empty;
        bool isExportDisplay = false;

        try
        {
            selectQuery = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT = 'SHOWCRYSTALEXPORT'";
            object returnValue = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(selectQuery, theWebAuthentication.DatabaseType));
            if (returnValue != null)
            {
                isExportDisplay = Convert.ToString(returnValue) == "-1" ? true : false;
            }
            else
            {
                isExportDisplay = false;
            }
        }
        catch (Exception exp)
        {
            // Attaches the SQL text under LASTSQL unless a non-null value is already there, then
            // rethrows so that Page_Load's catch logs it with the query.
            if (exp.Data.Contains("LASTSQL") == false)
            {
                exp.Data.Add("LASTSQL", CommonFunctions.GetCommandString(selectQuery, theWebAuthentication.DatabaseType));
            }
            else
            {
                if (exp.Data["LASTSQL"] == null)
                {
                    exp.Data["LASTSQL"] = CommonFunctions.GetCommandString(selectQuery, theWebAuthentication.DatabaseType);
                }
            }
            throw exp;
        }
        return isExportDisplay;
    }
    #endregion
}
