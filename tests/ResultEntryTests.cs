/*
 * Uses the results entry page over HTTP as a browser would, posting the same form fields its
 * controls and client script send, then checks the rendered result grid and the LIMS rows.
 * EnterSample, EditResultCell, ResultMenu and ClickImage each post one step and return the same
 * Browser, so a test chains them in page order. GridClientState rewrites a grid's client state to
 * imitate a selection or edit made in the browser. Tests that save wrap their steps in
 * RestoringSample, which snapshots the sample's rows first and writes them back afterwards.
 */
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
public partial class WebSiteTests
{
    /// <summary>
    /// Field names are postback names: the content prefix, then each naming container joined by $.
    /// </summary>
    private const string ResultDialogue = Content + "SampleDialogueForResult1$WebSplitterMain$";
    private const string ResultSelection = ResultDialogue + "ctl01$SampleSelection";
    private const string ResultAudit = Content + "AuditTrailDialogWindow$";
    /// <summary>
    /// Script the page emits after a successful save; tests look for it in the save response.
    /// </summary>
    private const string RecordSaved = "alert('Record saved successfully')";

    /// <summary>Signs in, opens results entry, adds the sample by its number and enters it.</summary>
    private static Browser EnterSample(string sampleNumber, bool selected = true)
    {
        // Three posts in page order. First, choosing the enter-by-number option as an
        // __EVENTTARGET postback. Then adding the number with the + button. Last, pressing the
        // Enter Selection image button, which posts its click point as .x and .y, 5 being any
        // point inside it.
        Browser browser = LogIn("ADMIN", "admin").Get("ResultsEntry/ResultEntry.aspx");
        browser.Post("__EVENTTARGET", ResultDialogue + "ctl01$optEnterSampleNo", ResultSelection, "optEnterSampleNo");
        browser.Post(ResultSelection, "optEnterSampleNo", ResultDialogue + "ctl01$TxtSampleNo", sampleNumber, ResultDialogue + "ctl01$AddButton", "+");
        // The added sample ticks the select-all box; a browser posts it while it stays ticked.
        return browser.Post(ResultSelection, "optEnterSampleNo", ResultDialogue + "ctl02$WebSplitterRightPen$ctl02$ChkSelectAll", selected ? "on" : "",
            ResultDialogue + "ctl02$WebSplitterRightPen$ctl01$btnEnterSelection.x", "5", ResultDialogue + "ctl02$WebSplitterRightPen$ctl01$btnEnterSelection.y", "5");
    }

    /// <summary>A cell of the sample's first grid row edited (column 0 is the hidden sample number, 3 the first test).</summary>
    private static Browser EditResultCell(Browser browser, int column, string value)
    {
        // Posts row 0 (always the first row), the column and the value into the hidden fields the
        // grid's script fills, together with btnTemp so the server applies the edit.
        return browser.Post(Content + "rowIndexHiddenField", "0", Content + "colIndexHiddenField", column.ToString(), Content + "cellValueHiddenField", value, Content + "btnTemp", "");
    }

    private static Browser ClickImage(Browser browser, string button, params string[] fields)
    {
        // Post takes alternating names and values. The click point is appended, so a single post
        // carries a window's inputs and presses its image button.
        return browser.Post(fields.Concat(new[] { button + ".x", "5", button + ".y", "5" }).ToArray());
    }

    /// <summary>The grid's context menu on a cell of the sample's row (column index as in EditResultCell): item 0 is Enter or Load Results.</summary>
    private static Browser ResultMenu(Browser browser, string sampleNumber, int column, int item)
    {
        // HiddenField1 carries the column and HiddenField2 the sample number; the menu's postback
        // then names the item as ItemClick:n. In these tests, item 1 opens standard results, 2
        // adds an analysis, 4 shows sample info, 5 fills pending results and 7 validates.
        return browser.Post(Content + "HiddenField1", column.ToString(), Content + "HiddenField2", sampleNumber, "__EVENTTARGET", Content + "WebDataMenuFRA", "__EVENTARGUMENT", "ItemClick:" + item);
    }

    /// <summary>
    /// A grid's client state field with a change the browser made put into the entry of the
    /// behavior at behaviorIndex (see WebDataGridTests).
    /// </summary>
    private static string[] GridClientState(string html, string field, int behaviorIndex, string slot, object value)
    {
        JavaScriptSerializer json = new JavaScriptSerializer();
        // The state is JSON held HTML-encoded in the hidden field's value attribute. The pattern
        // expects name before value and stops at the first double quote, which is why decoding
        // comes after the match.
        string state = WebUtility.HtmlDecode(Regex.Match(html, "name=\"" + field + "\" value=\"([^\"]*)\"").Groups[1].Value);
        object[] whole = (object[])json.DeserializeObject(state);
        // Element 1 of the state holds one array per behavior. Slot 4 of a behavior is replaced
        // with a single-entry object, so any other pending change in it is dropped.
        object[] behavior = (object[])((object[])whole[1])[behaviorIndex];
        behavior[4] = new Dictionary<string, object> { { slot, value } };
        // Returned as a name/value pair, ready to pass to ClickImage with the button that sends
        // it.
        return new[] { field, json.Serialize(whole) };
    }

    private static Dictionary<string, object> GridRow(object key, int index)
    {
        // A row as the client state names it: its data key in a one-element array, plus its index.
        // For example, GridRow(0, 0) is the first row, whose key is 0.
        return new Dictionary<string, object> { { "key", new[] { key } }, { "index", index } };
    }

    /// <summary>The result grid's body.</summary>
    private static string ResultGrid(string html)
    {
        // Cuts from the grid's first <tbody> up to, but not including, its </tbody>, so row
        // assertions cannot match text elsewhere in the page. If the grid's id is absent, the
        // second IndexOf gets a start of -1 and throws.
        int start = html.IndexOf("id=\"ctl00_ContentPlaceHolder3_gridSampleRes\"", StringComparison.Ordinal);
        start = html.IndexOf("<tbody>", start, StringComparison.Ordinal);
        return html.Substring(start, html.IndexOf("</tbody>", start, StringComparison.Ordinal) - start);
    }

    private static object LimsScalar(string sql, params object[] values)
    {
        // Each call opens its own Database through Lims.Connect.
        Database database = Lims.Connect();
        return database.ExecuteScalar(LimsCommand(database, sql, values));
    }

    private static DbCommand LimsCommand(Database database, string sql, object[] values)
    {
        // Parameters are named P0, P1 and so on in the order given, while the SQL marks them with
        // ?. The values must therefore follow the order of the markers. DbType.Object leaves the
        // type to the provider.
        DbCommand command = database.GetSqlStringCommand(sql);
        for (int i = 0; i < values.Length; i++)
            database.AddInParameter(command, "P" + i, DbType.Object, values[i]);
        return command;
    }

    /// <summary>Runs the test, then puts the sample's rows back as they were: the tests share the database.</summary>
    internal static void RestoringSample(string sampleNumber, Action test)
    {
        Database database = Lims.Connect();
        string[] tables = { "SAMPLE", "ANALYSIS", "RESULT", "NTRLTS" };
        // Every row of each of the four tables for this sample number is read before the test
        // runs; the rows are kept in the order of the tables array.
        List<DataTable> before = tables.Select(table => database.ExecuteDataSet(LimsCommand(database, "SELECT * FROM " + table + " WHERE SAMPNO = ?", new object[] { sampleNumber })).Tables[0]).ToList();
        try
        {
            test();
        }
        finally
        {
            // Runs even when the test fails. Audit rows are keyed as number|code, for example
            // AC00001|PH, so the pattern takes every one of this sample's rows.
            database.ExecuteNonQuery(LimsCommand(database, "DELETE FROM AUDITTRAIL WHERE OBJECTID LIKE ?", new object[] { sampleNumber + "|%" }));
            // Comment OBJIDs start with the sample number, either alone or followed by _|_ and the
            // analysis code, and this prefix match covers both.
            database.ExecuteNonQuery(LimsCommand(database, "DELETE FROM LABOBJCOMMENTS WHERE OBJID LIKE ?", new object[] { sampleNumber + "%" }));
            for (int i = 0; i < tables.Length; i++)
            {
                // For each table in turn, whatever the test left is deleted first, then the
                // snapshot rows go back with every column. A sample that had no rows at the start
                // ends with none.
                database.ExecuteNonQuery(LimsCommand(database, "DELETE FROM " + tables[i] + " WHERE SAMPNO = ?", new object[] { sampleNumber }));
                string[] columns = before[i].Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray();
                foreach (DataRow row in before[i].Rows)
                    database.ExecuteNonQuery(LimsCommand(database, "INSERT INTO " + tables[i] + " (" + string.Join(", ", columns) + ") VALUES ("
                        + string.Join(", ", columns.Select(column => "?")) + ")", row.ItemArray));
            }
        }
    }

    [Fact]
    public void ResultTypedIntoTheGridIsSavedIntoResult()
    {
        RestoringSample("AA00001", () =>
        {
            Browser browser = EnterSample("AA00001");
            // The white cell after the number and Result label is the pending PH result at column
            // 3.
            Assert.Contains("<td class=\"colExplWidth\">AA00001</td><td class=\"colExplWidth\">Result</td><td class=\"Grid_CellBackColor_White\"></td>", ResultGrid(browser.Html));

            EditResultCell(browser, 3, "7.1");
            // Once it holds a value, the cell turns purple.
            Assert.Contains("<td class=\"Grid_CellBackColor_Purple\">7.1</td>", ResultGrid(browser.Html));
            Assert.Contains(RecordSaved, ClickImage(browser, Content + "btnSave").Html);

            // RESULT keeps the text exactly as typed.
            Assert.Equal("7.1", LimsScalar("SELECT RESULT FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AA00001", "PH"));
        });
    }

    [Fact]
    public void ChangedResultAsksForTheReasonThatTheAuditTrailKeepsAndItsCalculationFollows()
    {
        RestoringSample("AC00001", () =>
        {
            Browser browser = EnterSample("AC00001");
            // AC00001 already has a stored pH, so the edit below changes a saved value.
            Assert.Contains("<td class=\"Grid_CellBackColor_Purple\">7.26</td>", ResultGrid(browser.Html));

            // Data-item audit is on (LWOBJECTS): changing a stored result waits for a reason.
            EditResultCell(browser, 3, "7.3");
            // The edit is held back: the audit popup shows, and the next line checks that the grid
            // still shows the old value.
            Assert.Matches("id=\"ctl00_ContentPlaceHolder3_AuditTrailDialogWindow_AuditTrailDialogPopup\" class=\"modalPopup\" style=\"[^\"]*display:block", browser.Html);
            Assert.Contains(">7.26</td>", ResultGrid(browser.Html));
            // The reasons given before are offered (SYSMGR ALLOW_PREVIOUS_REASON), beside the reason typed.
            Assert.Contains(">Instrument recalibrated</option>", browser.Html);

            // OK posts the typed reason. Only after this does the grid take 7.3.
            ClickImage(browser, ResultAudit + "btnOk", ResultAudit + "txtReason", "Instrument recalibrated");
            Assert.Contains(">7.3</td>", ResultGrid(browser.Html));
            Assert.Contains(RecordSaved, ClickImage(browser, Content + "btnSave").Html);

            Assert.Equal("7.3", LimsScalar("SELECT RESULT FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AC00001", "PH"));
            // PHX2 is calculated as twice the pH (its rounding depends on the analyses the site's
            // round-off repository was first loaded with: it is kept for the process).
            Assert.Equal("14.6", LimsScalar("SELECT RAWRESULT FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AC00001", "PHX2"));
            // The audit row is keyed by sample|code and keeps the old and new values as text
            // beside the reason.
            Assert.Equal("Instrument recalibrated", LimsScalar("SELECT REASON FROM AUDITTRAIL WHERE OBJECTID = ? AND OLDVALUETEXT = ? AND NEWVALUETEXT = ?", "AC00001|PH", "7.26", "7.3"));
        });
    }

    [Fact]
    public void ResultOutsideItsSpecificationIsFlagged()
    {
        // The pH specification is 6.5 to 8.5, its violations of high severity.
        Assert.Contains("<td class=\"Grid_CellBackColor_Crimson\">9</td>", ResultGrid(EditResultCell(EnterSample("AA00001"), 3, "9").Html));
    }

    [Fact]
    public void DetailEntryStoresTheResultWithItsQualifierDilutionAndComment()
    {
        RestoringSample("AA00001", () =>
        {
            string detail = Content + "DetailResultEntryWindow$";
            // Item 0 on column 3 opens the detail window for PH.
            Browser browser = ResultMenu(EnterSample("AA00001"), "AA00001", 3, 0);
            // Each comment button first opens its pane; a second post stores the text typed there.
            ClickImage(browser, detail + "btnAnalComment");
            ClickImage(browser, detail + "AnalysisComments$ButtonStoreComments", detail + "AnalysisComments$AnalysisCommentsTextBox", "Sample was turbid");
            // The sample's comment, stored on a later request than the one that showed its window.
            ClickImage(browser, detail + "btnSampleComment");
            ClickImage(browser, detail + "SampleComments$ButtonStoreComments", detail + "SampleComments$SampleCommentsTextBox", "Collected after rain");
            // The detail window's Save posts the result with its qualifier, dilution, analyst and
            // the start and end dates and times.
            ClickImage(browser, detail + "btnSave", detail + "TxtResult", "7.1", detail + "TxtQualifier", "J", detail + "TxtDilution", "2",
                detail + "TxtInitial", "ADMIN", detail + "TxtStartDate", "12/13/2026", detail + "TxtStartTime", "10:00", detail + "TxtEndDate", "12/13/2026", detail + "TxtEndTime", "11:00");
            Assert.Contains(">7.1</td>", ResultGrid(browser.Html));
            Assert.Contains(RecordSaved, ClickImage(browser, Content + "btnSave").Html);

            // || concatenates QUALIFY and DILFACTOR, so "J 2" is qualifier J and dilution 2.
            Assert.Equal("J 2", LimsScalar("SELECT QUALIFY || ' ' || DILFACTOR FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AA00001", "PH"));
            // The platform's comment table (USE_62_PLATFORM is on).
            Assert.Equal("Sample was turbid", LimsScalar("SELECT COMMENTTEXT FROM LABOBJCOMMENTS WHERE OBJID = ? AND OBJTYPE = ?", "AA00001_|_PH", "SAMP_ANALYSIS"));
            Assert.Equal("Collected after rain", LimsScalar("SELECT COMMENTTEXT FROM LABOBJCOMMENTS WHERE OBJID = ? AND OBJTYPE = ?", "AA00001", "SAMPLE"));
        });
    }

    [Fact]
    public void StandardResultChosenFromItsListIsSaved()
    {
        RestoringSample("AA00001", () =>
        {
            // Item 1 on the PH cell opens the standard results window.
            Browser browser = ResultMenu(EnterSample("AA00001"), "AA00001", 3, 1);
            // The list (PICKLISTS RLTCODES) with its row ND selected (Selection slot 6).
            string[] selected = GridClientState(browser.Html, "ctl00_ContentPlaceHolder3_StandardResultsWindow_StdRltsGridView_clientState", 0, "6", new object[] { GridRow(0, 0) });
            // The changed client state travels in the same post as the window's Save, as a
            // browser's form would send it.
            ClickImage(browser, Content + "StandardResultsWindow$btnSave", selected);
            // The grid and RESULT get the entry's description, not its code.
            Assert.Contains(">Not detected</td>", ResultGrid(browser.Html));
            Assert.Contains(RecordSaved, ClickImage(browser, Content + "btnSave").Html);

            Assert.Equal("Not detected", LimsScalar("SELECT RESULT FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AA00001", "PH"));
        });
    }

    [Fact]
    public void FillingThePendingResultsOfTheSampleKeepsTheEnteredOne()
    {
        RestoringSample("AA00001", () =>
        {
            // PH is typed first. Item 5 on column 1, the sample's own cell, then opens the
            // standard results window for all of the sample's pending results.
            Browser browser = ResultMenu(EditResultCell(EnterSample("AA00001"), 3, "7.1"), "AA00001", 1, 5);
            string[] selected = GridClientState(browser.Html, "ctl00_ContentPlaceHolder3_StandardResultsWindow_StdRltsGridView_clientState", 0, "6", new object[] { GridRow(0, 0) });
            ClickImage(browser, Content + "StandardResultsWindow$btnSave", selected);
            Assert.Contains(RecordSaved, ClickImage(browser, Content + "btnSave").Html);

            Assert.Equal("7.1", LimsScalar("SELECT RESULT FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AA00001", "PH"));
            // PH keeps 7.1, and only COND, still pending, receives the chosen entry.
            Assert.Equal("Not detected", LimsScalar("SELECT RESULT FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AA00001", "COND"));
            // Both of its analyses done: the sample is complete.
            Assert.Equal("C", LimsScalar("SELECT SSTATUS FROM SAMPLE WHERE SAMPNO = ?", "AA00001"));
        });
    }

    [Fact]
    public void SampleWithoutValidationIsValidatedOnceAllItsResultsAreIn()
    {
        RestoringSample("AA00001", () =>
        {
            Database database = Lims.Connect();
            // Cleared before the page reads the sample. The same steps as the previous test then
            // end in V instead of C.
            database.ExecuteNonQuery(LimsCommand(database, "UPDATE SAMPLE SET DOVAL = 0 WHERE SAMPNO = ?", new object[] { "AA00001" }));
            Browser browser = ResultMenu(EditResultCell(EnterSample("AA00001"), 3, "7.1"), "AA00001", 1, 5);
            string[] selected = GridClientState(browser.Html, "ctl00_ContentPlaceHolder3_StandardResultsWindow_StdRltsGridView_clientState", 0, "6", new object[] { GridRow(0, 0) });
            ClickImage(browser, Content + "StandardResultsWindow$btnSave", selected);
            Assert.Contains(RecordSaved, ClickImage(browser, Content + "btnSave").Html);

            // DOVAL 0 and a report name (REPNAME): validated, waiting for its report.
            Assert.Equal("V", LimsScalar("SELECT SSTATUS FROM SAMPLE WHERE SAMPNO = ?", "AA00001"));
        });
    }

    [Fact]
    public void NarrativeResultIsSaved()
    {
        RestoringSample("AN00001", () =>
        {
            string narrative = Content + "NarrativeTextWindow$";
            // Column 5 on AN00001 is the !NOTE narrative analysis.
            Browser browser = ResultMenu(EnterSample("AN00001"), "AN00001", 5, 0);
            ClickImage(browser, narrative + "ButtonSave", narrative + "NarrativeTextBox", "Clear, no odour");
            // After storing, the narrative's cell reads -Done-, while column 6 ($METALS) stays
            // -Pending-.
            Assert.Contains("<td class=\"Grid_CellBackColor_Purple\">-Done-</td><td class=\"Grid_CellBackColor_White\">-Pending-</td>", ResultGrid(browser.Html));
            Assert.Contains(RecordSaved, ClickImage(browser, Content + "btnSave").Html);

            Assert.Equal("Clear, no odour", LimsScalar("SELECT NTRESULT FROM NTRLTS WHERE SAMPNO = ? AND ACODE = ?", "AN00001", "!NOTE"));
        });
    }

    [Fact]
    public void MultiComponentResultsAreSavedWithTheReasonForTheAnalysisChange()
    {
        RestoringSample("AN00001", () =>
        {
            string multiComponent = Content + "MultiComponentWindow$";
            // Column 6 opens the multi-component window for $METALS.
            Browser browser = ResultMenu(EnterSample("AN00001"), "AN00001", 6, 0);
            // Both components typed into the component grid (EditingCore slot 1: row, column, value).
            string[] edited = GridClientState(browser.Html, "ctl00_ContentPlaceHolder3_MultiComponentWindow_multiCompResultGridView_clientState", 1, "1",
                new object[] { new object[] { GridRow("Iron", 0), "Result", "0.05" }, new object[] { GridRow("Copper", 1), "Result", "0.02" } });
            // The edited state, times and analyst go in the one post that presses the window's
            // store button.
            ClickImage(browser, multiComponent + "ButtonStoreResults", edited.Concat(new[] { multiComponent + "TxtStartTime", "10:00", multiComponent + "TxtEndTime", "11:00", multiComponent + "TxtAnalyst", "ADMIN" }).ToArray());
            Assert.Contains("<td class=\"Grid_CellBackColor_White\">-Pending-</td><td class=\"Grid_CellBackColor_Purple\">-Done-</td>", ResultGrid(browser.Html));

            // A multi-component analysis whose dates changed is audited, even on its first entry.
            ClickImage(browser, Content + "btnSave");
            Assert.Matches("id=\"ctl00_ContentPlaceHolder3_AuditTrailDialogWindow_AuditTrailDialogPopup\" class=\"modalPopup\" style=\"[^\"]*display:block", browser.Html);
            Assert.Contains(RecordSaved, ClickImage(browser, ResultAudit + "btnOk", ResultAudit + "txtReason", "First entry").Html);

            // MAX with DECODE picks each analyte's RESULT into one row, which should read "0.05
            // 0.02".
            Assert.Equal("0.05 0.02", LimsScalar("SELECT MAX(DECODE(ANALYTE, 'Iron', RESULT)) || ' ' || MAX(DECODE(ANALYTE, 'Copper', RESULT)) FROM RESULT WHERE SAMPNO = ? AND ACODE = ?", "AN00001", "$METALS"));
            Assert.Equal("First entry", LimsScalar("SELECT MAX(REASON) FROM AUDITTRAIL WHERE OBJECTID = ?", "AN00001|$METALS"));
            // A reason typed is kept for the next change (SYSMGR SAVE_CUSTOM_REASON).
            Assert.Equal("First entry", LimsScalar("SELECT REASONDESC FROM REASONMASTER WHERE REASONDESC = ?", "First entry"));
            // The stored reason's timestamp must fall within the hour before the check, so it
            // comes from this save.
            Assert.InRange((DateTime)LimsScalar("SELECT USETIMESTAMP FROM REASONMASTER WHERE REASONDESC = ?", "First entry"), DateTime.Now.AddHours(-1), DateTime.Now);
        });
    }

    [Fact]
    public void AnalysisAddedToTheSampleAndAValidatedOneAreSaved()
    {
        RestoringSample("AN00001", () =>
        {
            // Add Analysis to Sample on the PH column, which AN00001 has not: a pending PH.
            Browser browser = ResultMenu(EnterSample("AN00001"), "AN00001", 3, 2);
            // After adding, the sample's row shows a white, pending cell at PH.
            Assert.Contains("<td class=\"colExplWidth\">Result</td><td class=\"Grid_CellBackColor_White\"></td><td class=\"Grid_CellBackColor_Gray\"></td>", ResultGrid(browser.Html));
            Assert.Contains(RecordSaved, ClickImage(browser, Content + "btnSave").Html);
            // COUNT(*) may come back as any numeric type, so it is converted to decimal before
            // being compared with 1m.
            Assert.Equal(1m, Convert.ToDecimal(LimsScalar("SELECT COUNT(*) FROM ANALYSIS WHERE SAMPNO = ? AND ACODE = ?", "AN00001", "PH")));
        });
        // A second RestoringSample block, so each of the two samples is restored on its own.
        RestoringSample("AC00001", () =>
        {
            Browser browser = ResultMenu(EnterSample("AC00001"), "AC00001", 3, 7);
            Assert.Contains("alert('Analysis validated')", browser.Html);
            Assert.Contains(RecordSaved, ClickImage(browser, Content + "btnSave").Html);
            // AVALUSER records the signed-on user, ADMIN, once saved.
            Assert.Equal("ADMIN", LimsScalar("SELECT AVALUSER FROM ANALYSIS WHERE SAMPNO = ? AND ACODE = ?", "AC00001", "PH"));
        });
    }

    [Fact]
    public void ResultChangedOutsideTheProgramIsListedByItsChecksum()
    {
        RestoringSample("AA00002", () =>
        {
            // The change bypasses the page. LimsScalar runs the UPDATE, and its scalar result is
            // ignored.
            LimsScalar("UPDATE RESULT SET RESULT = ? WHERE SAMPNO = ? AND ACODE = ?", "451", "AA00002", "COND");
            string html = EnterSample("AA00002").Html;

            Assert.Matches("id=\"ctl00_ContentPlaceHolder3_ResultCheckSumWindow_ResultCheckSumPopUp\" class=\"modalPopup\" style=\"[^\"]*display:block", html);
            // The popup lists the changed row with its code, name and the new value, 451.
            Assert.Contains("<td>AA00002</td><td>COND</td><td>Conductivity</td><td>451</td>", html);
        });
    }

    [Fact]
    public void SampleInfoShowsTheSampleHeader()
    {
        // Only reads: item 4 on column 1 opens the sample info window, and nothing is saved, so no
        // restore is needed.
        string html = ResultMenu(EnterSample("AA00001"), "AA00001", 1, 4).Html;

        Assert.Contains("<span id=\"ctl00_ContentPlaceHolder3_SampleInfoWindow_LocationCodeLabel\">LOC1</span>", html);
        Assert.Contains("<span id=\"ctl00_ContentPlaceHolder3_SampleInfoWindow_StatusLabel\">Pending</span>", html);
        Assert.Contains("<span id=\"ctl00_ContentPlaceHolder3_SampleInfoWindow_ProjectAccountCodeLabel\">WATER</span>", html);
    }

    [Fact]
    public void UnknownSampleNumberIsRefusedAndAnEmptySelectionEntersNothing()
    {
        Browser browser = LogIn("ADMIN", "admin").Get("ResultsEntry/ResultEntry.aspx");
        browser.Post("__EVENTTARGET", ResultDialogue + "ctl01$optEnterSampleNo", ResultSelection, "optEnterSampleNo");
        browser.Post(ResultSelection, "optEnterSampleNo", ResultDialogue + "ctl01$TxtSampleNo", "ZZ99999", ResultDialogue + "ctl01$AddButton", "+");
        // ZZ99999 doesn't exist, so adding it gives this alert, and the number is not entered.
        Assert.Contains("alert('Invalid entry: ZZ99999')", browser.Html);

        // The added sample unticked again before entering: no rows, and Save stays off.
        browser = EnterSample("AA00001", false);
        // No <tr in the grid body means no rows were entered.
        Assert.DoesNotContain("<tr", ResultGrid(browser.Html));
        // ASP.NET gives a disabled control the aspNetDisabled class, so this shows Save switched
        // off.
        Assert.Contains("name=\"ctl00$ContentPlaceHolder3$btnSave\" id=\"ctl00_ContentPlaceHolder3_btnSave\" class=\"aspNetDisabled\"", browser.Html);
    }
}
