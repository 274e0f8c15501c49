/*
 * Tests for the sample login pages and the login and result template editors. Each test drives the
 * site through `Browser` by posting form fields, then reads the LIMS database through Enterprise
 * Library to check what was stored. Tests that change shared rows (`DATASTORE`, `SYSMGR`,
 * `LOCLIST`, `SAMPLE`, `ANALYSIS`) undo those changes in `finally` blocks so later tests see the
 * seeded data. `EditedCell` forges a grid's client state so that a cell edit can be posted without
 * the grid's script.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

/// <summary>Sample login (~/SampleLogin/SampleLogin.aspx) and the login and result templates it and results entry use.</summary>
public partial class WebSiteTests
{
    /// <summary>Opens sample login, chooses the template and types the location (Enter posts the hidden load button).</summary>
    private static Browser OpenSampleLogin(string template, string location)
    {
        // `Post` takes name/value pairs in turn. Setting `__EVENTTARGET` to the drop-down's own
        // name is how ASP.NET raises its change event, so the template is applied in a postback of
        // its own before the location is posted.
        return LogIn("ADMIN", "admin").Get("SampleLogin/SampleLogin.aspx")
            .Post("__EVENTTARGET", Content + "TemplateDropDown", Content + "TemplateDropDown", template)
            .Post(Content + "LocCodeTextBox", location, Content + "button", "");
    }

    [Fact]
    public void SampleLoginStoresTheSampleWithItsTestsAndABatchNumber()
    {
        // The location picked from the location search (FilterDataGrid): its criteria shown, the rows viewed, the first row clicked.
        Browser browser = LogIn("ADMIN", "admin").Get("SampleLogin/SampleLogin.aspx")
            .Post("__EVENTTARGET", Content + "TemplateDropDown", Content + "TemplateDropDown", "STANDARD")
            .Post(Content + "SelectLocCodeButton", "Select")
            .Post(Content + "FilterDataGrid$ShowButton1.x", "5", Content + "FilterDataGrid$ShowButton1.y", "5")
            .Post("__EVENTTARGET", Content + "FilterDataGrid$DataGrid", "__EVENTARGUMENT", "Select$0");
        // The location text box now holds the first grid row's code, `LOC1`.
        Assert.Contains("value=\"LOC1\" name=\"ctl00$ContentPlaceHolder3$LocCodeTextBox\"", browser.Html);
        // A test added by its code to the location's tests.
        browser.Post(Content + "TxtACode", "PHX2", Content + "btnAcode", "").Post(Content + "LogInButton", "Login");

        // The sample number is read from the script alert. `\\n` in the pattern matches the
        // literal backslash-n inside the script string. An empty capture means no success alert,
        // which the next assertion catches before any query runs.
        string sampleNumber = Regex.Match(browser.Html, @"alert\('Sample logged in successfully.\\nSample No : (\w+)'\)").Groups[1].Value;
        Assert.NotEqual("", sampleNumber);
        Database database = Lims.Connect();
        // The `?` placeholder is filled by the parameter added on the next line.
        DbCommand sample = database.GetSqlStringCommand("SELECT LOCCODE, LOGBATCH, LOGUSER FROM SAMPLE WHERE SAMPNO = ?");
        database.AddInParameter(sample, "SAMPNO", DbType.String, sampleNumber);
        // `Rows[0]` throws if no sample row was stored, so a missing sample fails here.
        DataRow row = database.ExecuteDataSet(sample).Tables[0].Rows[0];
        Assert.Equal("LOC1", row["LOCCODE"]);
        Assert.Equal("ADMIN", row["LOGUSER"]);
        // Without the modify option (see the batch test below), the stored batch number is the
        // generated nine-digit one.
        Assert.Matches(@"^\d{9}$", (string)row["LOGBATCH"]);
        DbCommand analyses = database.GetSqlStringCommand("SELECT ACODE FROM ANALYSIS WHERE SAMPNO = ? ORDER BY ACODE");
        database.AddInParameter(analyses, "SAMPNO", DbType.String, sampleNumber);
        DataTable codes = database.ExecuteDataSet(analyses).Tables[0];
        // Ordering by `ACODE` makes the check independent of insert order. `COND` and `PH` come
        // with the location, and `PHX2` was added by code.
        Assert.Equal(new object[] { "COND", "PH", "PHX2" }, new[] { codes.Rows[0][0], codes.Rows[1][0], codes.Rows[2][0] });
    }

    [Fact]
    public void LocationSearchTakesAQueryWhoseColumnsHaveNeitherTableNorAlias()
    {
        Database database = Lims.Connect();
        // Swaps the stored location query for one whose columns are bare names. The `finally`
        // block puts the aliased query back even if an assertion fails.
        database.ExecuteNonQuery(CommandType.Text, "UPDATE DATASTORE SET DATA = 'SELECT LOCCODE, DESCR FROM LOCLIST' WHERE KEY1 = 'WSLTEST' AND KEY2 = 'LOCCODE'");
        try
        {
            Browser browser = LogIn("ADMIN", "admin").Get("SampleLogin/SampleLogin.aspx")
                .Post("__EVENTTARGET", Content + "TemplateDropDown", Content + "TemplateDropDown", "STANDARD")
                .Post(Content + "SelectLocCodeButton", "Select");
            // With no alias, the column drop-down offers the column under its bare name.
            Assert.Contains("<option value=\"DESCR\">DESCR</option>", browser.Html);
            // The values offered for a column come from the query's table.
            browser.Post("__EVENTTARGET", Content + "FilterDataGrid$columnDropDown0", Content + "FilterDataGrid$columnDropDown0", "LOCCODE")
                .Post("__EVENTTARGET", Content + "FilterDataGrid$operatorDropDown0", Content + "FilterDataGrid$operatorDropDown0", "=");
            // After a column and an operator are chosen, the value list holds that column's
            // values, here including `LOC2`.
            Assert.Contains("<option value=\"LOC2\">LOC2</option>", browser.Html);
            browser.Post(Content + "FilterDataGrid$ShowButton1.x", "5", Content + "FilterDataGrid$ShowButton1.y", "5")
                .Post("__EVENTTARGET", Content + "FilterDataGrid$DataGrid", "__EVENTARGUMENT", "Select$0");
            Assert.Contains("value=\"LOC1\" name=\"ctl00$ContentPlaceHolder3$LocCodeTextBox\"", browser.Html);
        }
        finally
        {
            // Restores the query the other tests rely on, with table-qualified columns and the
            // `DESCRIPTION` alias.
            database.ExecuteNonQuery(CommandType.Text, "UPDATE DATASTORE SET DATA = 'SELECT LOCLIST.LOCCODE AS LOCCODE, LOCLIST.DESCR AS DESCRIPTION FROM LOCLIST' WHERE KEY1 = 'WSLTEST' AND KEY2 = 'LOCCODE'");
        }
    }

    [Fact]
    public void SampleLoginWithoutTestsAsksFirstAndStoresTheSampleOnOk()
    {
        Database database = Lims.Connect();
        // A location with no tests linked, so login has none to add.
        database.ExecuteNonQuery(CommandType.Text, "INSERT INTO LOCLIST (LOCCODE, DESCR, PROJECT, COMTMASK, PRICELIST, BILLRATE, DUEOPT, CHOLDMINS, RHOLDMINS, DOVAL, DOINV, "
            + "DOSPEC, DCOPY, REPCOPIES, REPNAME, CURRENT_STATE) VALUES ('NOTESTS', 'No tests', 'WATER', '', 'SPECIAL', 1, 'C', 0, 0, 1, 0, 1, 0, 1, 'Laboratory', 'ACTIVE')");
        try
        {
            Browser browser = OpenSampleLogin("STANDARD", "NOTESTS").Post(Content + "LogInButton", "Login");
            Assert.DoesNotContain("Sample logged in successfully", browser.Html);
            // The confirmation popup counts as shown when its style carries `display:block`. The
            // assertion above shows no sample was stored before OK is pressed.
            Assert.Contains("id=\"ctl00_ContentPlaceHolder3_MsgConfirmationBox_MsgConfirmationPopup\" class=\"modalPopup\" style=\"width:300px;display:block;", browser.Html);
            Assert.Contains(">You have not selected any test for this sample. Do you want to proceed with login?</span>", browser.Html);

            // OK is an image button, so the click is posted as its `.x`/`.y` coordinates.
            browser.Post(Content + "MsgConfirmationBox$OkButton.x", "5", Content + "MsgConfirmationBox$OkButton.y", "5");
            DbCommand sample = database.GetSqlStringCommand("SELECT LOCCODE FROM SAMPLE WHERE SAMPNO = ?");
            // If the alert is missing, the capture is empty, the scalar comes back null and the
            // next assertion fails.
            database.AddInParameter(sample, "SAMPNO", DbType.String, Regex.Match(browser.Html, @"Sample No : (\w+)'\)").Groups[1].Value);
            Assert.Equal("NOTESTS", database.ExecuteScalar(sample));
        }
        finally
        {
            // Its sample (no tests) goes too: the stepped query tests list the locations of the pending samples.
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SAMPLE WHERE LOCCODE = 'NOTESTS'");
            // `SAMPLE` rows naming `NOTESTS` are removed before the location itself.
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM LOCLIST WHERE LOCCODE = 'NOTESTS'");
        }
    }

    [Fact]
    public void SampleLoginWithBatchNumbersModifiableStoresTheBatchNumberTheUserEdited()
    {
        Database database = Lims.Connect();
        // Turns on editable batch numbers. The `finally` block sets the option back to 0.
        database.ExecuteNonQuery(CommandType.Text, "UPDATE SYSMGR SET SYSMGRBVAL = -1 WHERE SYSMGROPT = 'LOGINBATCHID_MODIFY'");
        try
        {
            Browser browser = OpenSampleLogin("STANDARD", "LOC1").Post(Content + "LogInButton", "Login");
            // The batch window opens with the generated batch number to edit.
            Assert.Contains("id=\"ctl00_ContentPlaceHolder3_BatchNumWindow_BatchNumPopup\" class=\"modalPopup\" style=\"width:270px;display:block;", browser.Html);
            // The popup's text box is pre-filled with a nine-digit generated number and allows up
            // to 24 characters.
            Assert.Matches("<input type=\"text\" value=\"\\d{9}\" maxlength=\"24\" name=\"ctl00\\$ContentPlaceHolder3\\$BatchNumWindow\\$txtBatchNum\"", browser.Html);
            // The typed `run-7` replaces the generated number. The database check below shows it
            // is stored upper-cased as `RUN-7`.
            browser.Post(Content + "BatchNumWindow$txtBatchNum", "run-7", Content + "BatchNumWindow$SaveButton1.x", "5", Content + "BatchNumWindow$SaveButton1.y", "5");

            string sampleNumber = Regex.Match(browser.Html, @"Sample No : (\w+)'\)").Groups[1].Value;
            DbCommand batch = database.GetSqlStringCommand("SELECT LOGBATCH FROM SAMPLE WHERE SAMPNO = ?");
            database.AddInParameter(batch, "SAMPNO", DbType.String, sampleNumber);
            Assert.Equal("RUN-7", database.ExecuteScalar(batch));
        }
        finally
        {
            database.ExecuteNonQuery(CommandType.Text, "UPDATE SYSMGR SET SYSMGRBVAL = 0 WHERE SYSMGROPT = 'LOGINBATCHID_MODIFY'");
        }
    }

    [Fact]
    public void MultiSampleLoginStoresOneSampleForEachLocationRowWithItsTestsAndCommentInOneBatch()
    {
        try
        {
            Browser browser = LogIn("ADMIN", "admin").Get("SampleLogin/MultiSampleLogin.aspx")
                .Post("__EVENTTARGET", Content + "TemplateDropDown", Content + "TemplateDropDown", "STANDARD");
            // Three location rows, `LOC1` twice, each added through the hidden load button.
            foreach (string location in new[] { "LOC1", "LOC2", "LOC1" })
                browser.Post(Content + "LocCodeTextBox", location, Content + "button", "");
            // The first row's tests in the popup (MultiAnalysis): PHX2 added to the location's PH and COND.
            string url = browser.Url, html = browser.Html;
            // `SNo=1` names the first row. Its popup is opened directly rather than by the page's
            // script.
            browser.Get("SampleLogin/MultiAnalysis.aspx?LocCode=LOC1&SNo=1").Post("TxtACode", "PHX2", "btnAcode", "").Post("btnOk.x", "5", "btnOk.y", "5");
            // A `CloseWindow();` reply shows the popup accepted the post.
            Assert.Contains("CloseWindow();", browser.Html);
            // and its comment (MultiSampleComments).
            browser.Get("ResultsEntry/MultiSampleComments.aspx?LocCode=LOC1&SNo=1")
                .Post("SampleCommentsTextBox", "Taken at the north tap", "btnClose.x", "5", "btnClose.y", "5");
            Assert.Contains("CloseWindow();", browser.Html);
            // Puts back the multi-sample page saved before the popups, so the login click is
            // posted from it and not from the last popup.
            browser.Url = url;
            browser.Html = html;
            browser.Post(Content + "LogInButton.x", "5", Content + "LogInButton.y", "5");

            // Each `\n<sample> LOC1 ` or `LOC2` line of the alert yields one sample number.
            MatchCollection samples = Regex.Matches(browser.Html, @"\\n(\w+) LOC[12] ");
            Assert.Contains("alert('Samples logged successfully: 3", browser.Html);
            Assert.Equal(3, samples.Count);
            Database database = Lims.Connect();
            // One distinct `LOGBATCH` across the joined rows means all three samples share a
            // batch. `COUNT(*)` counts their analyses.
            DbCommand command = database.GetSqlStringCommand("SELECT COUNT(DISTINCT SAMPLE.LOGBATCH), COUNT(*) FROM SAMPLE, ANALYSIS "
                + "WHERE ANALYSIS.SAMPNO = SAMPLE.SAMPNO AND SAMPLE.SAMPNO IN (?, ?, ?)");
            // One parameter per `?`, in alert order. Fewer than three matches would already have
            // failed the count assertion above.
            foreach (Match sample in samples)
                database.AddInParameter(command, "SAMPNO", DbType.String, sample.Groups[1].Value);
            DataRow counts = database.ExecuteDataSet(command).Tables[0].Rows[0];
            Assert.Equal(1, System.Convert.ToInt32(counts[0]));
            // PH, COND and PHX2 at the first LOC1 row, COND at LOC2, PH and COND at the other LOC1 row.
            Assert.Equal(6, System.Convert.ToInt32(counts[1]));
            DbCommand comment = database.GetSqlStringCommand("SELECT COMMENTTEXT FROM LABOBJCOMMENTS WHERE OBJTYPE = 'SAMPLE' AND OBJID = ?");
            // The first sample in the alert is checked as the one whose comment was entered at
            // `SNo=1`.
            database.AddInParameter(comment, "OBJID", DbType.String, samples[0].Groups[1].Value);
            Assert.Equal("Taken at the north tap", database.ExecuteScalar(comment));
        }
        finally
        {
            // Its LOC2 sample goes: the stepped query tests list the locations of the pending samples.
            Database database = Lims.Connect();
            // Analyses go before samples because the subquery finds them through the `SAMPLE`
            // rows. The `LOC1` samples are left in place.
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM ANALYSIS WHERE SAMPNO IN (SELECT SAMPNO FROM SAMPLE WHERE LOCCODE = 'LOC2')");
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM SAMPLE WHERE LOCCODE = 'LOC2'");
        }
    }

    [Fact]
    public void LoginTemplateFieldMadeMandatoryIsSavedRequiredAtSampleLoginAndTheTemplateDeleted()
    {
        Database database = Lims.Connect();
        try
        {
            // Prefix of the controls inside the `LoginTemplate` editor.
            const string Editor = Content + "LoginTemplate$";
            Browser browser = LogIn("ADMIN", "admin").Get("SampleLogin/GenerateLoginTemplate.aspx");
            // Ticking the field's box fills the hidden fields and clicks the hidden select button.
            browser.Post(Editor + "SelectHiddenField", "1", Editor + "IndexField", "SAMPCOL|true", Editor + "btnSelect", "");
            // `row` becomes `SAMPCOL`'s index among the grid's `SAMPLE` fields. For example, with
            // `SAMPNO`, `LOCCODE` and `SAMPCOL` listed, it ends at 2.
            int row = 0;
            foreach (Match field in Regex.Matches(browser.Html, "<td>SAMPLE</td><td>(\\w+)</td>"))
            {
                if (field.Groups[1].Value == "SAMPCOL")
                    break;
                row++;
            }
            // Entry 1 of `TemplateGrid`'s behaviours is its editing core. The edit sets
            // `IsMandatory` to true for `SAMPCOL`.
            string[] mandatory = EditedCell(browser, "TemplateGrid", 1, row, "SAMPCOL", "IsMandatory", true);
            // The forged client state is posted with the template name `CHECKED` and the Add
            // click.
            browser.Post(mandatory[0], mandatory[1], Editor + "TemplateTextbox", "CHECKED", Editor + "AddButton.x", "5", Editor + "AddButton.y", "5");
            Assert.Contains("alert('Template saved successfully')", browser.Html);
            // The template is stored as text under `WSLTEST`/`USERFLDS`/`CHECKED`, with one
            // attribute set per field.
            Assert.Contains("FieldName=\"SAMPCOL\" Alias=\"\" PickList=\"\" ReadOnly=\"false\" Mandatory=\"true\"",
                (string)database.ExecuteScalar(CommandType.Text, "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WSLTEST' AND KEY2 = 'USERFLDS' AND KEY3 = 'CHECKED'"));

            object before = database.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM SAMPLE");
            // Posts the template's field for `SAMPLE.SAMPCOL` empty, so the mandatory check should
            // refuse the login.
            browser = OpenSampleLogin("CHECKED", "LOC1").Post(Content + "DynamicUI$SAMPLE@SAMPCOL", "", Content + "LogInButton", "Login");
            Assert.Contains("alert('Please enter value for SAMPCOL')", browser.Html);
            // An unchanged `SAMPLE` count shows the refusal stored nothing.
            Assert.Equal(before, database.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM SAMPLE"));

            // Modify mode, then the template chosen by its own postback, then Delete with the
            // selection posted again.
            browser = LogIn("ADMIN", "admin").Get("SampleLogin/GenerateLoginTemplate.aspx")
                .Post(Editor + "ModifyButton.x", "5", Editor + "ModifyButton.y", "5")
                .Post("__EVENTTARGET", Editor + "TemplateDropDown", Editor + "TemplateDropDown", "CHECKED")
                .Post(Editor + "TemplateDropDown", "CHECKED", Editor + "DeleteButton.x", "5", Editor + "DeleteButton.y", "5");
            Assert.Contains("alert('Template deleted successfully')", browser.Html);
            // `ExecuteScalar` gives null when no row matches, so null means the template row is
            // gone.
            Assert.Null(database.ExecuteScalar(CommandType.Text, "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WSLTEST' AND KEY2 = 'USERFLDS' AND KEY3 = 'CHECKED'"));
        }
        finally
        {
            // Removes the template if the test stopped before its delete step.
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM DATASTORE WHERE KEY1 = 'WSLTEST' AND KEY2 = 'USERFLDS' AND KEY3 = 'CHECKED'");
        }
    }

    /// <summary>
    /// The grid's client state field with a cell edited as the grid's script posts it: the change
    /// in the last slot of the EditingCore behavior's entry (see WebDataGridTests).
    /// </summary>
    private static string[] EditedCell(Browser browser, string grid, int editingCore, int row, string key, string column, object value)
    {
        // Group 1 is the hidden field's name and group 2 its HTML-encoded value, located by an id
        // ending in `<grid>_clientState`.
        Match field = Regex.Match(browser.Html, "id=\"[^\"]*" + grid + "_clientState\" name=\"([^\"]*)\" value=\"([^\"]*)\"");
        JavaScriptSerializer json = new JavaScriptSerializer();
        // The value is decoded and parsed as a JSON array. Element 1 holds the behaviours'
        // entries.
        object[] state = (object[])json.DeserializeObject(WebUtility.HtmlDecode(field.Groups[2].Value));
        // The row is named both by its key values and by its index.
        Dictionary<string, object> rowKey = new Dictionary<string, object> { { "key", new object[] { key } }, { "index", row } };
        ((object[])((object[])state[1])[editingCore])[4] = new Dictionary<string, object> { { "1", new object[] { new object[] { rowKey, column, value } } } };
        // Returns a name/value pair ready for `Post`. For example, `EditedCell(b, "ACodeGridView",
        // 3, 1, "PH", "Select", true)` sets entry 3's slot 4 to
        // `{"1":[[{"key":["PH"],"index":1},"Select",true]]}`.
        return new[] { field.Groups[1].Value, json.Serialize(state) };
    }

    [Fact]
    public void ResultTemplateIsSavedWithTheTickedAnalysisAndDeleted()
    {
        Database database = Lims.Connect();
        try
        {
            Browser browser = LogIn("ADMIN", "admin").Get("ResultsEntry/GenerateResultTemplate.aspx");
            // Entry 3 of `ACodeGridView` is its editing core. Row 1, keyed `PH`, gets its `Select`
            // box ticked.
            string[] tickedPh = EditedCell(browser, "ACodeGridView", 3, 1, "PH", "Select", true);
            browser.Post(tickedPh[0], tickedPh[1], Content + "TemplateNameTextbox", "QCTEST", Content + "AddButton.x", "5", Content + "AddButton.y", "5");
            Assert.Contains("alert('Record saved successfully')", browser.Html);
            // Result templates are stored under `RESULT_TEMPLATE` with the template name in
            // `KEY3`.
            string data = (string)database.ExecuteScalar(CommandType.Text, "SELECT DATA FROM DATASTORE WHERE KEY1 = 'RESULT_TEMPLATE' AND KEY3 = 'QCTEST'");
            Assert.Contains("<TemplateTest TestCode=\"PH\" TestNumb=\"1\" />", data);
            // The unticked `COND` test is left out.
            Assert.DoesNotContain("COND", data);
            // Names are kept upper-cased: the same name in other letters is refused, not overwritten.
            browser.Post(Content + "TemplateNameTextbox", "QCtest", Content + "AddButton.x", "5", Content + "AddButton.y", "5");
            Assert.Contains("alert('Template name already exists')", browser.Html);

            // Updates `QCTEST` without changes, so the check below shows an update does not
            // duplicate its items.
            browser.Post(Content + "ModifyButton.x", "5", Content + "ModifyButton.y", "5")
                .Post("__EVENTTARGET", Content + "TemplateNameDropDownList", Content + "TemplateNameDropDownList", "QCTEST")
                .Post(Content + "TemplateNameDropDownList", "QCTEST", Content + "UpdateButton.x", "5", Content + "UpdateButton.y", "5");
            Assert.Contains("alert('Record updated successfully')", browser.Html);
            data = (string)database.ExecuteScalar(CommandType.Text, "SELECT DATA FROM DATASTORE WHERE KEY1 = 'RESULT_TEMPLATE' AND KEY3 = 'QCTEST'");
            // `Assert.Single` fails on zero or on two or more `ARLT` items.
            Assert.Single(Regex.Matches(data, "<SCResultItem ItemCode=\"ARLT\""));
            Assert.Contains("<TemplateTest TestCode=\"PH\" TestNumb=\"1\" />", data);

            browser.Post(Content + "TemplateNameDropDownList", "QCTEST", Content + "DeleteButton.x", "5", Content + "DeleteButton.y", "5");
            Assert.Contains("alert('Template deleted successfully')", browser.Html);
            // Null here means the delete removed the row.
            Assert.Null(database.ExecuteScalar(CommandType.Text, "SELECT DATA FROM DATASTORE WHERE KEY1 = 'RESULT_TEMPLATE' AND KEY3 = 'QCTEST'"));
        }
        finally
        {
            // Removes `QCTEST` if the test stopped before its delete step.
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM DATASTORE WHERE KEY1 = 'RESULT_TEMPLATE' AND KEY3 = 'QCTEST'");
        }
    }
}
