/*
 * Drives the report pages through the browser helper of the WebSiteTests partial class and checks
 * each result both in the returned HTML and in the LIMS database. The first test follows the admin
 * menu's upper-cased report link. It then requests a report name made unique with a GUID, so the
 * error-log row the viewer writes can be told apart from any earlier run's rows. The second test
 * snapshots the existing sample numbers and logs a sample with the receipt box ticked. It then
 * opens the popup URL from the response script and checks that the receipt's sample is new, is
 * stored with LOC1, and is listed with its PH and COND analyses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

/// <summary>
/// The report pages on the Crystal stand-in and the started site: the report menu's viewer (033), and the
/// sample receipt (044), which shows the samples sample login puts into the session.
/// </summary>
public partial class WebSiteTests
{
    [Fact]
    public void MenuReportOpensFromTheReportsMenuAndAMissingReportIsLoggedWithAnEmptyViewer()
    {
        Browser browser = LogIn("ADMIN", "admin");
        // The menu upper-cases its links (060): the viewer opens the report under that name.
        Match link = Regex.Match(browser.Html, "href=\"\\.\\./(REPORTS/MENURPTVIEWER\\.ASPX\\?REPORTNAME=SAMPLESUMMARY\\.RPT)\"");
        Assert.True(link.Success);

        browser.Get(link.Groups[1].Value);
        Assert.Contains("<h3>SAMPLESUMMARY</h3>", browser.Html);

        // The "N" format gives 32 hex digits without hyphens, so each run asks for a name no
        // earlier error row can hold.
        string missing = "Missing" + Guid.NewGuid().ToString("N") + ".rpt";
        browser.Get("Reports/MenuRptViewer.aspx?ReportName=" + missing);
        // With the report file missing, the viewer's div must hold nothing but whitespace.
        Assert.Matches("<div id=\"ctl00_ContentPlaceHolder3_CrystalReportViewer1\"[^>]*>\\s*</div>", browser.Html);
        var database = new GenericDatabase("Provider=MSDAORA;Data Source=LIMS;User ID=LIMS;Password=LIMS", OleDbFactory.Instance);
        var command = database.GetSqlStringCommand("SELECT ERRORDESCRIPTION FROM ERRORLOG WHERE APPLICATIONNAME = 'WebTop' AND ASSEMBLYNAME = 'MenuRptViewer' AND ERRORDESCRIPTION LIKE ?");
        // The leading % lets LIKE match a description that ends in the name, whatever path comes
        // before it.
        database.AddInParameter(command, "ERRORDESCRIPTION", DbType.String, "%" + missing);
        // Convert.ToString turns a null scalar (no matching row) into an empty string, so a
        // missing log row fails the assertion instead of throwing.
        Assert.EndsWith("/run/site/Reports/" + missing, Convert.ToString(database.ExecuteScalar(command)));
    }

    [Fact]
    public void SampleLoggedWithTheReceiptTemplateShowsItsReceiptWithTheSampleAndItsAnalyses()
    {
        Database database = Lims.Connect();
        // Holds the raw SAMPNO values, so the receipt's sample can later be shown not to have
        // existed before the login.
        var before = new List<object>();
        foreach (DataRow row in database.ExecuteDataSet(CommandType.Text, "SELECT SAMPNO FROM SAMPLE").Tables[0].Rows)
            before.Add(row[0]);

        // The template names a receipt report: its Receipt box shows, and ticked, login opens the receipt.
        Browser browser = OpenSampleLogin("RECEIPT", "LOC1");
        Assert.Contains("id=\"ctl00_ContentPlaceHolder3_ReceiptCheckBox\"", browser.Html);
        browser.Post(Content + "ReceiptCheckBox", "on", Content + "LogInButton", "Login");
        Match popup = Regex.Match(browser.Html, "OpenPopup\\('\\.\\./(Reports/RptViewer\\.aspx\\?ReportName=Receipt\\.rpt&Test= RS)'");
        Assert.True(popup.Success);

        // The current tick count is appended to the captured URL, so the Test value becomes " RS"
        // followed by that number.
        browser.Get(popup.Groups[1].Value + DateTime.Now.Ticks);
        Assert.Contains("<h3>Receipt</h3>", browser.Html);
        // The lazy .*? stops at the first row after the SAMPLE caption whose next cell is LOC1.
        Match sample = Regex.Match(browser.Html, "<caption>SAMPLE</caption>.*?<td>(\\w+)</td><td>LOC1</td>");
        Assert.True(sample.Success);
        Assert.DoesNotContain(sample.Groups[1].Value, before);
        var logged = database.GetSqlStringCommand("SELECT LOCCODE FROM SAMPLE WHERE SAMPNO = ?");
        database.AddInParameter(logged, "SAMPNO", DbType.String, sample.Groups[1].Value);
        // Checks the stored row as well as the page, so a receipt drawn from session data alone
        // would not pass.
        Assert.Equal("LOC1", database.ExecuteScalar(logged));
        Assert.Contains("<td>PH</td><td>pH</td>", browser.Html);
        Assert.Contains("<td>COND</td><td>Conductivity</td>", browser.Html);
    }
}
