/*
 * Serves a Crystal Reports viewer page that loads a report file named in the query string, signs
 * its data connections in with credentials read from Microsoft Data Link files, and keeps the
 * report in session so postbacks page through the same document. A report replaced in a session is
 * not closed at once but placed in a static queue shared by all sessions, and each page load
 * closes at most one of the oldest queued reports once the queue holds more than 70. A database
 * setting decides whether the viewer shows its export button. Errors during loading are logged
 * rather than shown.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;
using LWBusinessLayer;

public class SampleLogin_Reports_MenuRptViewer : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected CrystalReportViewer CrystalReportViewer1;

    private ReportDocument RptObject;
    private Database theConnection;
    private WebAuthentication theWebAuthentication;

    /// <summary>
    /// Shared by every request in the application, and Queue is not thread safe, so each access
    /// takes a lock on the queue itself.
    /// </summary>
    protected static Queue reportQueue = new Queue();

    private void ShowHelp()
    {
        try
        {
            string helpLink = HelpMaps.GetHtmlHelpLink(HelpMaps.HelpMapIds.Reports);
            ((MasterPage_MasterPage)this.Page.Master).LitHelpLinkText = helpLink;
        }
        catch (Exception ex)
        {
            // Failures are logged and swallowed so a missing help link never stops the report from
            // loading.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    [System.Web.Services.WebMethod]
    public static void DeleteSession()
    {
        try
        {
            // When no authentication object is in session the call does nothing; a missing
            // WorkStationId raises an exception that is logged here.
            WebAuthentication authentication = (WebAuthentication)HttpContext.Current.Session["authenticateObject"];
            if (authentication != null)
            {
                authentication.DeleteSession(HttpContext.Current.Session["WorkStationId"].ToString(), authentication.DatabaseName);
            }
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString());
        }
    }

    private string GetReportPath(string reportName)
    {
        string reportFolder = Path.GetFullPath(Server.MapPath("../Reports/"));
        // The trailing separator keeps the prefix check below from accepting a sibling folder such
        // as one named Reports2.
        if (!reportFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            reportFolder += Path.DirectorySeparatorChar;
        }
        string reportPath = Path.GetFullPath(Path.Combine(reportFolder, reportName));
        // Example: with folder C:\app\Reports\ the name ..\x.rpt resolves to C:\app\x.rpt, fails
        // this check and throws.
        if (!reportPath.StartsWith(reportFolder, StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException("Report name is outside the reports folder.", "reportName");
        }
        return reportPath;
    }

    private bool isDisplyExportButton()
    {
        string sql = string.Empty;
        bool showExport = false;
        try
        {
            sql = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT = 'SHOWCRYSTALEXPORT'";
            object value = theConnection.ExecuteScalar(System.Data.CommandType.Text, CommonFunctions.GetCommandString(sql, theWebAuthentication.DatabaseType));
            if (value != null)
            {
                // Only a stored value whose text is exactly -1 turns the export button on; a
                // missing row gives false.
                showExport = Convert.ToString(value) == "-1";
            }
            else
            {
                showExport = false;
            }
        }
        catch (Exception ex)
        {
            // Attaches the failing SQL under LASTSQL unless a non-null value is already there,
            // then rethrows so Page_Load logs it.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sql, theWebAuthentication.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sql, theWebAuthentication.DatabaseType);
            }
            throw ex;
        }
        return showExport;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                Session["PageName"] = "";
                Session["MainMenu"] = "REPORTS";
                Session["CurrPageName"] = "";
                ShowHelp();
                // Registers the client call to SetControlSize under the key aaaa so the page sizes
                // the viewer after loading.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "SetControlSize();", true);

                ReportDocument oldReport = null;
                lock (reportQueue)
                {
                    // Checked before this request enqueues anything, so after a load the queue
                    // holds up to 71 reports.
                    if (reportQueue.Count > 70)
                    {
                        oldReport = (ReportDocument)reportQueue.Dequeue();
                    }
                }
                if (oldReport != null)
                {
                    // Closed outside the lock so disposing a report does not block other requests
                    // waiting on the queue.
                    oldReport.Close();
                    oldReport.Dispose();
                    GC.Collect();
                }

                theWebAuthentication = (WebAuthentication)Session["authenticateObject"];
                theConnection = theWebAuthentication.CreateDatabase();

                if (!IsPostBack)
                {
                    RptObject = new ReportDocument();
                    RptObject.Load(GetReportPath(Convert.ToString(Request.QueryString["ReportName"])));

                    // Only connections whose logon properties name a data link file get
                    // credentials; others keep what the report file holds.
                    for (int index = 0; index < RptObject.DataSourceConnections.Count; index++)
                    {
                        NameValuePair2 dataLinkPair = RptObject.DataSourceConnections[index].LogonProperties.LookupNameValuePair("Microsoft Data Link File");
                        if (dataLinkPair != null)
                        {
                            string dataLinkFile = dataLinkPair.Value.ToString();
                            TextReader reader = new StreamReader(dataLinkFile);
                            StringBuilder builder = new StringBuilder();
                            builder.Append(reader.ReadToEnd());
                            string connectionText = builder.ToString();

                            int start, end;
                            string password = "";
                            string userId = "";

                            // Example: for "Provider=X;User ID=u1;Password=p1;" the 9-character
                            // key is skipped and the text up to the next semicolon gives p1; a
                            // match at position zero is not taken.
                            start = connectionText.IndexOf("Password=");
                            if (start > 0)
                            {
                                end = connectionText.IndexOf(";", start);
                                password = connectionText.Substring(start + 9, end - start - 9);
                            }

                            start = connectionText.IndexOf("User ID=");
                            if (start > 0)
                            {
                                end = connectionText.IndexOf(";", start);
                                userId = connectionText.Substring(start + 8, end - start - 8);
                            }

                            // The product is positive only when both user ID and password were
                            // found, so a half-filled pair leaves the logon unchanged.
                            if (userId.Length * password.Length > 0)
                            {
                                RptObject.DataSourceConnections[index].SetLogon(userId, password);
                            }
                        }
                    }
                    // The report this one replaces in the session is queued for closing, not the
                    // report still shown in the session (another user's may be paged yet).
                    if (Session["ReportDocument"] != null)
                    {
                        lock (reportQueue) { reportQueue.Enqueue(Session["ReportDocument"]); }
                    }
                    Session["ReportDocument"] = RptObject;
                }

                if (isDisplyExportButton())
                {
                    CrystalReportViewer1.HasExportButton = true;
                }
                else
                {
                    CrystalReportViewer1.HasExportButton = false;
                }

                // On postbacks no report is loaded, so the one stored in session on the first load
                // is rebound to the viewer here.
                RptObject = Session["ReportDocument"] as ReportDocument;
                CrystalReportViewer1.ReportSource = RptObject;
                CrystalReportViewer1.SelectionFormula = RptObject.RecordSelectionFormula;

                if (!IsPostBack)
                {
                    // Data is fetched only on the first load; postbacks reuse the session report.
                    CrystalReportViewer1.RefreshReport();
                }
            }
        }
        catch (Exception ex)
        {
            string message = "";
            message = ex.Message.ToString();
            if (ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.ToString()))
            {
                message = message + ":" + ex.InnerException.ToString();
            }
            // Appends the mapped path of the requested report so the log shows which file failed.
            message = message + ":" + Server.MapPath("../Reports/" + Convert.ToString(Request.QueryString["ReportName"]));
            LWErrorHandler.LogErrorToDB(message, LWPlatform.Error.SECURITY_LEVEL.MEDIUM.ToString(), LWPlatform.Error.LOG_TYPE.ERROR.ToString(), "WebTop", "MenuRptViewer", LWPlatform.LogonInfo.UserInitials.ToString(), LWPlatform.LogonInfo.DatabaseName.ToString(), LWPlatform.LogonInfo.DatabaseType.ToString());
        }
    }

    protected void CrystalReportViewer1_Unload(object sender, EventArgs e)
    {
    }
}
