using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

/// <summary>
/// Results entry (043) on the started site as a browser uses it: a sample added by its number in
/// the sample dialogue (047) and entered, a result typed into the grid (the grid's client script
/// posts the edited cell's row, column and value in hidden fields and clicks btnTemp), then saved.
/// </summary>
public class ResultEntryTests
{
    private const string Page = "ctl00$ContentPlaceHolder3$";
    private const string Dialogue = Page + "SampleDialogueForResult1$WebSplitterMain$";
    private const string Selection = Dialogue + "ctl01$SampleSelection";
    private const string Audit = Page + "AuditTrailDialogWindow$";
    private const string Saved = "alert('Record saved successfully')";

    /// <summary>Signs in, opens results entry, adds the sample by its number and enters it.</summary>
    private static WebSiteTests.Browser Enter(string sampleNumber, bool selected = true)
    {
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("ResultsEntry/ResultEntry.aspx");
        browser.Post("__EVENTTARGET", Dialogue + "ctl01$optEnterSampleNo", Selection, "optEnterSampleNo");
        browser.Post(Selection, "optEnterSampleNo", Dialogue + "ctl01$TxtSampleNo", sampleNumber, Dialogue + "ctl01$AddButton", "+");
        // The added sample ticks the select-all box; a browser posts it while it stays ticked.
        return browser.Post(Selection, "optEnterSampleNo", Dialogue + "ctl02$WebSplitterRightPen$ctl02$ChkSelectAll", selected ? "on" : "",
            Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnEnterSelection.x", "5", Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnEnterSelection.y", "5");
    }

    /// <summary>A cell of the sample's first grid row edited (column 0 is the hidden sample number, 3 the first test).</summary>
    private static WebSiteTests.Browser EditCell(WebSiteTests.Browser browser, int column, string value)
    {
        return browser.Post(Page + "rowIndexHiddenField", "0", Page + "colIndexHiddenField", column.ToString(), Page + "cellValueHiddenField", value, Page + "btnTemp", "");
    }

    private static WebSiteTests.Browser Click(WebSiteTests.Browser browser, string button, params string[] fields)
    {
        return browser.Post(fields.Concat(new[] { button + ".x", "5", button + ".y", "5" }).ToArray());
    }

    /// <summary>The grid's context menu on a cell of the sample's row (column index as in EditCell): item 0 is Enter or Load Results.</summary>
    private static WebSiteTests.Browser Menu(WebSiteTests.Browser browser, string sampleNumber, int column, int item)
    {
        return browser.Post(Page + "HiddenField1", column.ToString(), Page + "HiddenField2", sampleNumber, "__EVENTTARGET", Page + "WebDataMenuFRA", "__EVENTARGUMENT", "ItemClick:" + item);
    }

    /// <summary>
    /// A grid's client state field with a change the browser made put into the entry of the
    /// behavior at behaviorIndex (see WebDataGridTests).
    /// </summary>
    private static string[] ClientState(string html, string field, int behaviorIndex, string slot, object value)
    {
        JavaScriptSerializer json = new JavaScriptSerializer();
        string state = WebUtility.HtmlDecode(Regex.Match(html, "name=\"" + field + "\" value=\"([^\"]*)\"").Groups[1].Value);
        object[] whole = (object[])json.DeserializeObject(state);
        object[] behavior = (object[])((object[])whole[1])[behaviorIndex];
        behavior[4] = new Dictionary<string, object> { { slot, value } };
        return new[] { field, json.Serialize(whole) };
    }

    private static Dictionary<string, object> Row(object key, int index)
    {
        return new Dictionary<string, object> { { "key", new[] { key } }, { "index", index } };
    }

    /// <summary>The result grid's body.</summary>
    private static string Grid(string html)
    {
        int start = html.IndexOf("id=\"ctl00_ContentPlaceHolder3_gridSampleRes\"", StringComparison.Ordinal);
        start = html.IndexOf("<tbody>", start, StringComparison.Ordinal);
        return html.Substring(start, html.IndexOf("</tbody>", start, StringComparison.Ordinal) - start);
    }

    private static object Scalar(string sql, params object[] values)
    {
        Database database = Lims.Connect();
        return database.ExecuteScalar(Command(database, sql, values));
    }

    private static DbCommand Command(Database database, string sql, object[] values)
    {
        DbCommand command = database.GetSqlStringCommand(sql);
        for (int i = 0; i < values.Length; i++)
            database.AddInParameter(command, "P" + i, DbType.Object, values[i]);
        return command;
    }

    /// <summary>Runs the test, then puts the sample's rows back as they were: the tests share the database.</summary>
    private static void Restoring(string sampleNumber, Action test)
    {
        Database database = Lims.Connect();
        string[] tables = { "SAMPLE", "ANALYSIS", "RESULT", "NTRLTS" };
        List<DataTable> before = tables.Select(table => database.ExecuteDataSet(Command(database, "SELECT * FROM " + table + " WHERE SAMPNO = ?", new object[] { sampleNumber })).Tables[0]).ToList();
        try
        {
            test();
        }
        finally
        {
            database.ExecuteNonQuery(Command(database, "DELETE FROM AUDITTRAIL WHERE OBJECTID LIKE ?", new object[] { sampleNumber + "|%" }));
            database.ExecuteNonQuery(Command(database, "DELETE FROM LABOBJCOMMENTS WHERE OBJID LIKE ?", new object[] { sampleNumber + "%" }));
            for (int i = 0; i < tables.Length; i++)
            {
                database.ExecuteNonQuery(Command(database, "DELETE FROM " + tables[i] + " WHERE SAMPNO = ?", new object[] { sampleNumber }));
                string[] columns = before[i].Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray();
                foreach (DataRow row in before[i].Rows)
                    database.ExecuteNonQuery(Command(database, "INSERT INTO " + tables[i] + " (" + string.Join(", ", columns) + ") VALUES ("
                        + string.Join(", ", columns.Select(column => "?")) + ")", row.ItemArray));
            }
        }
    }

    [Fact]
    public void ResultTypedIntoTheGridIsSavedIntoResult()
    {
        Restoring("AA00001", () =>
        {
            WebSiteTests.Browser browser = Enter("AA00001");
            Assert.Contains("<td class=\"colExplWidth\">AA00001</td><td class=\"colExplWidth\">Result</td><td class=\"Grid_CellBackColor_White\"></td>", Grid(browser.Html));

            EditCell(browser, 3, "7.1");
            Assert.Contains("<td class=\"Grid_CellBackColor_Purple\">7.1</td>", Grid(browser.Html));
            Assert.Contains(Saved, Click(browser, Page + "btnSave").Html);

            Assert.Equal("7.1", Scalar("SELECT RESULT FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AA00001", "PH"));
        });
    }

    [Fact]
    public void ChangedResultAsksForTheReasonThatTheAuditTrailKeepsAndItsCalculationFollows()
    {
        Restoring("AC00001", () =>
        {
            WebSiteTests.Browser browser = Enter("AC00001");
            Assert.Contains("<td class=\"Grid_CellBackColor_Purple\">7.26</td>", Grid(browser.Html));

            // Data-item audit is on (LWOBJECTS): changing a stored result waits for a reason.
            EditCell(browser, 3, "7.3");
            Assert.Matches("id=\"ctl00_ContentPlaceHolder3_AuditTrailDialogWindow_AuditTrailDialogPopup\" class=\"modalPopup\" style=\"[^\"]*display:block", browser.Html);
            Assert.Contains(">7.26</td>", Grid(browser.Html));

            Click(browser, Audit + "btnOk", Audit + "txtReason", "Instrument recalibrated");
            // PHX2 is calculated as twice the pH, rounded to its two significant figures.
            Assert.Contains(">7.3</td><td class=\"Grid_CellBackColor_Gray\"></td><td class=\"Grid_CellBackColor_Purple\">15</td>", Grid(browser.Html));
            Assert.Contains(Saved, Click(browser, Page + "btnSave").Html);

            Assert.Equal("7.3", Scalar("SELECT RESULT FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AC00001", "PH"));
            Assert.Equal("15", Scalar("SELECT RESULT FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AC00001", "PHX2"));
            Assert.Equal("Instrument recalibrated", Scalar("SELECT REASON FROM AUDITTRAIL WHERE OBJECTID = ? AND OLDVALUETEXT = ? AND NEWVALUETEXT = ?", "AC00001|PH", "7.26", "7.3"));
        });
    }

    [Fact]
    public void ResultOutsideItsSpecificationIsFlagged()
    {
        // The pH specification is 6.5 to 8.5, its violations of high severity.
        Assert.Contains("<td class=\"Grid_CellBackColor_Crimson\">9</td>", Grid(EditCell(Enter("AA00001"), 3, "9").Html));
    }

    [Fact]
    public void DetailEntryStoresTheResultWithItsQualifierDilutionAndComment()
    {
        Restoring("AA00001", () =>
        {
            string detail = Page + "DetailResultEntryWindow$";
            WebSiteTests.Browser browser = Menu(Enter("AA00001"), "AA00001", 3, 0);
            Click(browser, detail + "btnAnalComment");
            Click(browser, detail + "AnalysisComments$ButtonStoreComments", detail + "AnalysisComments$AnalysisCommentsTextBox", "Sample was turbid");
            Click(browser, detail + "btnSave", detail + "TxtResult", "7.1", detail + "TxtQualifier", "J", detail + "TxtDilution", "2",
                detail + "TxtInitial", "ADMIN", detail + "TxtStartDate", "12/13/2026", detail + "TxtStartTime", "10:00", detail + "TxtEndDate", "12/13/2026", detail + "TxtEndTime", "11:00");
            Assert.Contains(">7.1</td>", Grid(browser.Html));
            Assert.Contains(Saved, Click(browser, Page + "btnSave").Html);

            Assert.Equal("J 2", Scalar("SELECT QUALIFY || ' ' || DILFACTOR FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AA00001", "PH"));
            // The platform's comment table (USE_62_PLATFORM is on).
            Assert.Equal("Sample was turbid", Scalar("SELECT COMMENTTEXT FROM LABOBJCOMMENTS WHERE OBJID = ? AND OBJTYPE = ?", "AA00001_|_PH", "SAMP_ANALYSIS"));
        });
    }

    [Fact]
    public void StandardResultChosenFromItsListIsSaved()
    {
        Restoring("AA00001", () =>
        {
            WebSiteTests.Browser browser = Menu(Enter("AA00001"), "AA00001", 3, 1);
            // The list (PICKLISTS RLTCODES) with its row ND selected (Selection slot 6).
            string[] selected = ClientState(browser.Html, "ctl00_ContentPlaceHolder3_StandardResultsWindow_StdRltsGridView_clientState", 0, "6", new object[] { Row(0, 0) });
            Click(browser, Page + "StandardResultsWindow$btnSave", selected);
            Assert.Contains(">Not detected</td>", Grid(browser.Html));
            Assert.Contains(Saved, Click(browser, Page + "btnSave").Html);

            Assert.Equal("Not detected", Scalar("SELECT RESULT FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AA00001", "PH"));
        });
    }

    [Fact]
    public void FillingThePendingResultsOfTheSampleKeepsTheEnteredOne()
    {
        Restoring("AA00001", () =>
        {
            WebSiteTests.Browser browser = Menu(EditCell(Enter("AA00001"), 3, "7.1"), "AA00001", 1, 5);
            string[] selected = ClientState(browser.Html, "ctl00_ContentPlaceHolder3_StandardResultsWindow_StdRltsGridView_clientState", 0, "6", new object[] { Row(0, 0) });
            Click(browser, Page + "StandardResultsWindow$btnSave", selected);
            Assert.Contains(Saved, Click(browser, Page + "btnSave").Html);

            Assert.Equal("7.1", Scalar("SELECT RESULT FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AA00001", "PH"));
            Assert.Equal("Not detected", Scalar("SELECT RESULT FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AA00001", "COND"));
        });
    }

    [Fact]
    public void NarrativeResultIsSaved()
    {
        Restoring("AN00001", () =>
        {
            string narrative = Page + "NarrativeTextWindow$";
            WebSiteTests.Browser browser = Menu(Enter("AN00001"), "AN00001", 5, 0);
            Click(browser, narrative + "ButtonSave", narrative + "NarrativeTextBox", "Clear, no odour");
            Assert.Contains("<td class=\"Grid_CellBackColor_Purple\">-Done-</td><td class=\"Grid_CellBackColor_White\">-Pending-</td>", Grid(browser.Html));
            Assert.Contains(Saved, Click(browser, Page + "btnSave").Html);

            Assert.Equal("Clear, no odour", Scalar("SELECT NTRESULT FROM NTRLTS WHERE SAMPNO = ? AND ACODE = ?", "AN00001", "!NOTE"));
        });
    }

    [Fact]
    public void MultiComponentResultsAreSavedWithTheReasonForTheAnalysisChange()
    {
        Restoring("AN00001", () =>
        {
            string multiComponent = Page + "MultiComponentWindow$";
            WebSiteTests.Browser browser = Menu(Enter("AN00001"), "AN00001", 6, 0);
            // Both components typed into the component grid (EditingCore slot 1: row, column, value).
            string[] edited = ClientState(browser.Html, "ctl00_ContentPlaceHolder3_MultiComponentWindow_multiCompResultGridView_clientState", 1, "1",
                new object[] { new object[] { Row("Iron", 0), "Result", "0.05" }, new object[] { Row("Copper", 1), "Result", "0.02" } });
            Click(browser, multiComponent + "ButtonStoreResults", edited.Concat(new[] { multiComponent + "TxtStartTime", "10:00", multiComponent + "TxtEndTime", "11:00", multiComponent + "TxtAnalyst", "ADMIN" }).ToArray());
            Assert.Contains("<td class=\"Grid_CellBackColor_White\">-Pending-</td><td class=\"Grid_CellBackColor_Purple\">-Done-</td>", Grid(browser.Html));

            // A multi-component analysis whose dates changed is audited, even on its first entry.
            Click(browser, Page + "btnSave");
            Assert.Matches("id=\"ctl00_ContentPlaceHolder3_AuditTrailDialogWindow_AuditTrailDialogPopup\" class=\"modalPopup\" style=\"[^\"]*display:block", browser.Html);
            Assert.Contains(Saved, Click(browser, Audit + "btnOk", Audit + "txtReason", "First entry").Html);

            Assert.Equal("0.05 0.02", Scalar("SELECT MAX(DECODE(ANALYTE, 'Iron', RESULT)) || ' ' || MAX(DECODE(ANALYTE, 'Copper', RESULT)) FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AN00001", "$METALS"));
            Assert.Equal("First entry", Scalar("SELECT MAX(REASON) FROM AUDITTRAIL WHERE OBJECTID = ?", "AN00001|$METALS"));
        });
    }

    [Fact]
    public void AnalysisAddedToTheSampleAndAValidatedOneAreSaved()
    {
        Restoring("AN00001", () =>
        {
            // Add Analysis to Sample on the PH column, which AN00001 has not: a pending PH.
            WebSiteTests.Browser browser = Menu(Enter("AN00001"), "AN00001", 3, 2);
            Assert.Contains("<td class=\"colExplWidth\">Result</td><td class=\"Grid_CellBackColor_White\"></td><td class=\"Grid_CellBackColor_Gray\"></td>", Grid(browser.Html));
            Assert.Contains(Saved, Click(browser, Page + "btnSave").Html);
            Assert.Equal(1m, Convert.ToDecimal(Scalar("SELECT COUNT(*) FROM ANALYSIS WHERE SAMPNO = ? AND ACODE = ?", "AN00001", "PH")));
        });
        Restoring("AC00001", () =>
        {
            WebSiteTests.Browser browser = Menu(Enter("AC00001"), "AC00001", 3, 7);
            Assert.Contains("alert('Analysis validated')", browser.Html);
            Assert.Contains(Saved, Click(browser, Page + "btnSave").Html);
            Assert.Equal("ADMIN", Scalar("SELECT AVALUSER FROM ANALYSIS WHERE SAMPNO = ? AND ACODE = ?", "AC00001", "PH"));
        });
    }

    [Fact]
    public void ResultChangedOutsideTheProgramIsListedByItsChecksum()
    {
        Restoring("AA00002", () =>
        {
            Scalar("UPDATE RESULT SET RESULT = ? WHERE SAMPNO = ? AND ACODE = ?", "451", "AA00002", "COND");
            string html = Enter("AA00002").Html;

            Assert.Matches("id=\"ctl00_ContentPlaceHolder3_ResultCheckSumWindow_ResultCheckSumPopUp\" class=\"modalPopup\" style=\"[^\"]*display:block", html);
            Assert.Contains("<td>AA00002</td><td>COND</td><td>Conductivity</td><td>451</td>", html);
        });
    }

    [Fact]
    public void SampleInfoShowsTheSampleHeader()
    {
        string html = Menu(Enter("AA00001"), "AA00001", 1, 4).Html;

        Assert.Contains("<span id=\"ctl00_ContentPlaceHolder3_SampleInfoWindow_LocationCodeLabel\">LOC1</span>", html);
        Assert.Contains("<span id=\"ctl00_ContentPlaceHolder3_SampleInfoWindow_StatusLabel\">Pending</span>", html);
        Assert.Contains("<span id=\"ctl00_ContentPlaceHolder3_SampleInfoWindow_ProjectAccountCodeLabel\">WATER</span>", html);
    }

    [Fact]
    public void UnknownSampleNumberIsRefusedAndAnEmptySelectionEntersNothing()
    {
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("ResultsEntry/ResultEntry.aspx");
        browser.Post("__EVENTTARGET", Dialogue + "ctl01$optEnterSampleNo", Selection, "optEnterSampleNo");
        browser.Post(Selection, "optEnterSampleNo", Dialogue + "ctl01$TxtSampleNo", "ZZ99999", Dialogue + "ctl01$AddButton", "+");
        Assert.Contains("alert('Invalid entry: ZZ99999')", browser.Html);

        // The added sample unticked again before entering: no rows, and Save stays off.
        browser = Enter("AA00001", false);
        Assert.DoesNotContain("<tr", Grid(browser.Html));
        Assert.Contains("name=\"ctl00$ContentPlaceHolder3$btnSave\" id=\"ctl00_ContentPlaceHolder3_btnSave\" class=\"aspNetDisabled\"", browser.Html);
    }
}
