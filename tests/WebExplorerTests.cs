/*
 * Drives the web explorer pages through a Browser signed in as ADMIN, posting the same form fields
 * that the pages' controls would send and checking the HTML or database rows that come back. Most
 * tests follow a fixed order of posts. The tree post loads the samples grid, then a post of the
 * sample number with btnTemp loads that sample's results, and only then do the history-button
 * posts act on those results. Tests that change the LIMS database (a privilege row, an object's
 * file name, ADMIN's template) put the seeded values back in a finally block. This keeps the
 * seeded data intact for the other tests, whose assertions depend on it.
 */
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

/// <summary>
/// The web explorer pages (025 and the pages it opens) on the started site, signed in as the seeded user.
/// </summary>
public partial class WebSiteTests
{
    /// <summary>
    /// Posted field names must match the controls' nested names, joined by '$', as ASP.NET routes
    /// them. ExplorerTree is the prefix of the splitter that holds the tree, and ExplorerGrids
    /// extends it into the right pane that holds the sample and result grids.
    /// </summary>
    private const string ExplorerTree = Content + "WebSplitterExpMain$";
    private const string ExplorerGrids = ExplorerTree + "ctl02$WebSplitterExpRightPen$";

    [Fact]
    public void ExplorerListsTheSamplesOfTheSelectedLocationAndTheResultsOfTheSelectedSample()
    {
        Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWExpMain.aspx");
        // The tree groups the samples of the last 30 days by location code (ADMIN's template).
        Assert.Contains(">LOC1</a>", browser.Html);

        // Posting __EVENTTARGET with the tree's name and an argument raises the tree's own
        // postback event, as a node click would. Here the argument selects the node whose samples
        // (LOC1's, in the seeded data) fill the grid.
        browser.Post("__EVENTTARGET", ExplorerTree + "ctl01$MasterTreeView", "__EVENTARGUMENT", "sel|0_0");
        Assert.Contains("<td>AE00001</td><td>Laboratory tap water</td><td>Report Queue</td>", browser.Html);
        Assert.DoesNotContain("<td>AE00002</td>", browser.Html); // pending: ADMIN has no LWEXP_INTERNAL

        // The sample number goes into HiddenSampNo, and btnTemp is posted with "Button" as its
        // value, so the page handles it as that button's click. This is what loads the results
        // grid for AE00001.
        browser.Post(ExplorerGrids + "ctl01$HiddenSampNo", "AE00001", ExplorerGrids + "ctl02$btnTemp", "Button");
        // Each result row reads: analysis code, analysis name, value, unit.
        Assert.Contains("<td>PH</td><td>pH</td><td>7.4</td><td>pH units</td>", browser.Html);
        Assert.Contains("<td>COND</td><td>Conductivity</td><td>430</td><td>uS/cm</td>", browser.Html);
    }

    [Fact]
    public void WithLWEXP_INTERNALTheExplorerListsPendingSamplesTooUnderTheirStatus()
    {
        // Opens its own OLE DB connection instead of Lims.Connect. The inserted row gives user
        // number 1, the one whose WBEXPTMP row the other tests call ADMIN's template, the PRIV
        // value LWEXP_INTERNAL.
        var database = new GenericDatabase("Provider=MSDAORA;Data Source=LIMS;User ID=LIMS;Password=LIMS", OleDbFactory.Instance);
        database.ExecuteNonQuery(CommandType.Text, "INSERT INTO URESOURCE (UNUMBER, URTYPE, URVALUE, HSEC) VALUES (1, 'PRIV', 'LWEXP_INTERNAL', 0)");
        // The try starts only after the insert succeeds. The finally removes exactly that row, so
        // the first test again sees ADMIN without the privilege and without AE00002.
        try
        {
            Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWExpMain.aspx");
            // With the privilege, the tree also offers a Status node.
            Assert.Contains(">Status</a>", browser.Html);

            // The same tree post as without the privilege. Now the pending AE00002 is listed
            // beside AE00001.
            browser.Post("__EVENTTARGET", ExplorerTree + "ctl01$MasterTreeView", "__EVENTARGUMENT", "sel|0_0");
            Assert.Contains("<td>AE00002</td><td>Laboratory tap water</td><td>Pending</td>", browser.Html);
            Assert.Contains("<td>AE00001</td>", browser.Html);
        }
        finally
        {
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM URESOURCE WHERE UNUMBER = 1 AND URTYPE = 'PRIV' AND URVALUE = 'LWEXP_INTERNAL'");
        }
    }

    [Fact]
    public void SampleViewListsTheSamplesOfTheSelectedLocation()
    {
        // The explorer without results (026), where LWExpMain sends users whose web menu hides results.
        Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWExpMainSampleView.aspx");
        // The sample view uses the same splitter and tree names, so the same post selects the node
        // here.
        browser.Post("__EVENTTARGET", ExplorerTree + "ctl01$MasterTreeView", "__EVENTARGUMENT", "sel|0_0");

        Assert.Contains("<td>AE00001</td><td>Laboratory tap water</td><td>Report Queue</td>", browser.Html);
    }

    [Fact]
    public void NarrativeResultOfTheSelectedSampleOpensInItsPage()
    {
        Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWExpMain.aspx");
        // The same two posts as in the first test load AE00001's results. The history post below
        // depends on those results having been loaded first.
        browser.Post("__EVENTTARGET", ExplorerTree + "ctl01$MasterTreeView", "__EVENTARGUMENT", "sel|0_0");
        browser.Post(ExplorerGrids + "ctl01$HiddenSampNo", "AE00001", ExplorerGrids + "ctl02$btnTemp", "Button");
        // The result of the '!NOTE' analysis shows as --Done-- rather than its text.
        Assert.Contains("<td>!NOTE</td><td>Appearance</td><td>--Done--</td>", browser.Html);

        // The history button on a '!' analysis opens its narrative result instead.
        browser.Post(ExplorerGrids + "ctl01$HiddenSampNo", "AE00001", ExplorerGrids + "ctl01$HiddenField1", "!NOTE#,#Appearance#,#", ExplorerGrids + "ctl01$btnHistory", "Button");
        // HiddenField1 carries the row as "code#,#name#,#unit", with an empty unit for !NOTE. The
        // page answers with a script that opens the narrative page, with Acode and SampNo in its
        // query string.
        Assert.Contains("OpenPopup('../WebExplorer/LWExpNarrativeResult.aspx?Acode=!NOTE&SampNo=AE00001&Test= RS'", browser.Html);

        // The popup's page is fetched directly, without the Test parameter the script adds.
        browser.Get("WebExplorer/LWExpNarrativeResult.aspx?Acode=!NOTE&SampNo=AE00001");
        Assert.Contains("Result for Sample : AE00001 Analysis: !NOTE", browser.Html);
        // The text area's content begins after a CRLF that follows the tag's '>', so the expected
        // text includes it.
        Assert.Contains(">\r\nClear, colourless, no odour</textarea>", browser.Html);
    }

    [Fact]
    public void HistoryOfAResultOpensTheHistoryPageWhoseChartTheLicenceCheckRefuses()
    {
        Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWExpMain.aspx");
        browser.Post("__EVENTTARGET", ExplorerTree + "ctl01$MasterTreeView", "__EVENTARGUMENT", "sel|0_0");
        browser.Post(ExplorerGrids + "ctl01$HiddenSampNo", "AE00001", ExplorerGrids + "ctl02$btnTemp", "Button");

        // The history of the pH result at location LOC1 is put into the session for the popup.
        browser.Post(ExplorerGrids + "ctl01$HiddenSampNo", "AE00001", ExplorerGrids + "ctl01$HiddenField1", "PH#,#pH#,#pH units", ExplorerGrids + "ctl01$btnHistory", "Button");
        // The URL carries only a timestamp made in the browser. The history data itself travels in
        // the session, so the next Get must use the same Browser.
        Assert.Contains("OpenPopup('LWHistoryDisplay.aspx?'+ (new Date()).getTime(), 770, 930, false, null, false);", browser.Html);

        // There is no licence for the chart control: the page is refused where the chart is made.
        WebException refused = Assert.Throws<WebException>(() => browser.Get("WebExplorer/LWHistoryDisplay.aspx"));
        // Assert.Throws returns the WebException raised for the error status. Its Response still
        // holds the error page, read here to find the licence message. The quotes in that message
        // are HTML-encoded as &#39;.
        using (var reader = new StreamReader(refused.Response.GetResponseStream()))
            Assert.Contains("a valid license could not be granted for the type &#39;Infragistics.WebUI.UltraWebChart.UltraChart&#39;", reader.ReadToEnd());
    }

    [Fact]
    public void ARangeWithoutSamplesListsNoLocationAndAReversedRangeIsRefused()
    {
        Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWExpMain.aspx");
        // An image button's click arrives as its .x and .y coordinates, and the dates are posted
        // month first. For example, 01/31/2020 is read as January 31, because 31 cannot be a
        // month.
        browser.Post(Content + "FromDateTextBox", "01/01/2020", Content + "ToDateTextBox", "01/31/2020", Content + "RefreshButton1.x", "5", Content + "RefreshButton1.y", "5");
        // No samples fall in January 2020, so the tree keeps only its Location Code heading and no
        // LOC1 node.
        Assert.Contains(">Location Code</a>", browser.Html);
        Assert.DoesNotContain(">LOC1</a>", browser.Html);

        // A From date of 02/01/2020 after a To date of 01/01/2020 is answered with an alert script
        // instead of a refreshed tree.
        browser.Post(Content + "FromDateTextBox", "02/01/2020", Content + "ToDateTextBox", "01/01/2020", Content + "RefreshButton1.x", "5", Content + "RefreshButton1.y", "5");
        Assert.Contains("alert('From Date can not be greater than To Date')", browser.Html);
    }

    [Fact]
    public void ReportButtonOpensTheChosenReportWithTheChosenSamples()
    {
        Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWExpMain.aspx");
        // The report drop-down lists the report file by its own name.
        Assert.Contains("<option value=\"SampleResults.rpt\">SampleResults.rpt</option>", browser.Html);

        // Two samples chosen (the grid's row selection lists them in HiddenSampleList).
        browser.Post(Content + "SelectReportDropDown", "SampleResults.rpt", Content + "HiddenSampleList", "AE00001,AA00002", Content + "btnReport", "Report");
        // The escaped dots and '?' match literally. The group captures the viewer's relative URL
        // through "Test= RS" without the leading "../", so it can be fetched relative to the site.
        Match popup = Regex.Match(browser.Html, "OpenPopup\\('\\.\\./(Reports/RptViewer\\.aspx\\?ReportName=SampleResults\\.rpt&Test= RS)'");
        Assert.True(popup.Success);

        // The current tick count is appended to the captured URL, so the request ends with a
        // number after "Test= RS".
        browser.Get(popup.Groups[1].Value + System.DateTime.Now.Ticks);
        Assert.Contains("<h3>SampleResults</h3>", browser.Html);
        // Both samples posted in HiddenSampleList come back as report rows with their location.
        Assert.Contains("<td>AE00001</td><td>LOC1</td>", browser.Html);
        Assert.Contains("<td>AA00002</td><td>LOC1</td>", browser.Html);
    }

    [Fact]
    public void CommentsShowTheCommentOfTheSampleOrOfItsAnalysis()
    {
        // Acode=_SAMPLE_ asks for the sample's own comment, while a real analysis code such as PH
        // asks for that analysis's comment.
        Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWExpComments.aspx?SampNo=AE00001&Acode=_SAMPLE_");
        Assert.Contains("Comments for Sample No : AE00001", browser.Html);
        Assert.Contains(">\r\nTap run for five minutes before sampling</textarea>", browser.Html);

        browser.Get("WebExplorer/LWExpComments.aspx?SampNo=AE00001&Acode=PH");
        Assert.Contains("Comments for Analysis : PH", browser.Html);
        Assert.Contains(">\r\nMeasured at 20 C</textarea>", browser.Html);
    }

    [Fact]
    public void ObjectsOfAnAnalysisAreListedAndTheChosenOneIsDownloaded()
    {
        Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWExpObjects.aspx?SampNo=AA00001&acode=PH");
        // Each object row shows the object's key and its file name.
        Assert.Contains("<td>SAMP_ANALYSIS:1</td><td>CALIBRATION.TXT</td>", browser.Html);

        // The object's button posts back through its grid, as a click on it does.
        Assert.Contains("onclick=\"__doPostBack(&#39;ObjetsGridView&#39;,&#39;SHOWOBJECTS$0&#39;);return false;\"", browser.Html);
        // For a GridView the event argument is the command name and the row index joined by '$',
        // so "SHOWOBJECTS$0" is the command on row 0.
        browser.Post("__EVENTTARGET", "ObjetsGridView", "__EVENTARGUMENT", "SHOWOBJECTS$0");
        // The download is the object's data (under Mono, Response.End does not always stop the page: its HTML may follow).
        Assert.StartsWith("pH 4.0 / 7.0 / 10.0 buffers", browser.Html);
    }

    [Fact]
    public void AnObjectWhoseFileNameHasNoExtensionIsDownloadedToo()
    {
        // Uses the shared connection helper, unlike the tests that build a GenericDatabase
        // themselves.
        Database database = Lims.Connect();
        // Drops the extension from the file name of object 1 of AA00001's PH analysis, the one
        // listed above as CALIBRATION.TXT.
        database.ExecuteNonQuery(CommandType.Text, "UPDATE LABOBJOBJECTS SET OBJSPEC = 'CALIBRATION' WHERE OBJID = 'AA00001_|_PH' AND OBJNUMB = 1");
        try
        {
            Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWExpObjects.aspx?SampNo=AA00001&acode=PH");
            browser.Post("__EVENTTARGET", "ObjetsGridView", "__EVENTARGUMENT", "SHOWOBJECTS$0");
            // Without an extension the download still starts with the file's data.
            Assert.StartsWith("pH 4.0 / 7.0 / 10.0 buffers", browser.Html);
        }
        finally
        {
            // Puts back CALIBRATION.TXT, the name the listing test asserts.
            database.ExecuteNonQuery(CommandType.Text, "UPDATE LABOBJOBJECTS SET OBJSPEC = 'CALIBRATION.TXT' WHERE OBJID = 'AA00001_|_PH' AND OBJNUMB = 1");
        }
    }

    [Fact]
    public void SpecialInformationShowsTheFieldsOfTheSampleForm()
    {
        Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWSpecInfo.aspx?SampNo=AE00001&acode=_SAMPLE_");

        Assert.Contains("Special Info for Sample : AE00001", browser.Html);
        // The form field's label is followed by its value in a text input.
        Assert.Contains(">Water temperature</span></td><td align=\"left\"><input type=\"text\" value=\"18 C\"", browser.Html);
    }

    [Fact]
    public void SpecialInformationKeepsTheFieldsOfTheFormAfterAPostBack()
    {
        // The OK button posts the page back where the window does not close.
        Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWSpecInfo.aspx?SampNo=AE00001&acode=_SAMPLE_").Post("OKButton1.x", "5", "OKButton1.y", "5");

        // The OK post must rebuild or keep the form's fields, or the value would be missing here.
        Assert.Contains(">Water temperature</span></td><td align=\"left\"><input type=\"text\" value=\"18 C\"", browser.Html);
    }

    [Fact]
    public void OptionsAreSavedAndReadBackAnEmptyNumberOfDaysIsRefused()
    {
        Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWExpOptions.aspx");
        // The days box shows the seeded 30, and maxlength 3 limits input to three digits.
        Assert.Contains("value=\"30\" maxlength=\"3\" name=\"ctl00$ContentPlaceHolder3$NoOfDaysTextBox\"", browser.Html);
        try
        {
            // RS is the radio group's name, and its posted value is the ID of the chosen button.
            browser.Post(Content + "NoOfDaysTextBox", "45", Content + "RS", "DateNTimeRadioButton", Content + "OKButton1.x", "5", Content + "OKButton1.y", "5");
            Assert.Contains("alert('Record saved successfully')", browser.Html);

            browser.Get("WebExplorer/LWExpOptions.aspx");
            Assert.Contains("value=\"45\" maxlength=\"3\" name=\"ctl00$ContentPlaceHolder3$NoOfDaysTextBox\"", browser.Html);
            // The read-back page checks the radio button saved by the post above.
            Assert.Contains("value=\"DateNTimeRadioButton\" checked=\"checked\"", browser.Html);

            // An empty days value is refused with an alert, and the 45 saved earlier stays until
            // the finally block resets it.
            browser.Post(Content + "NoOfDaysTextBox", "", Content + "OKButton1.x", "5", Content + "OKButton1.y", "5");
            Assert.Contains("alert('Number of days cannot be empty')", browser.Html);
        }
        finally
        {
            // The seeded options back: 30 days, dates only.
            browser.Get("WebExplorer/LWExpOptions.aspx").Post(Content + "NoOfDaysTextBox", "30", Content + "RS", "DateOnlyRadioButton",
                Content + "OKButton1.x", "5", Content + "OKButton1.y", "5");
        }
    }

    [Fact]
    public void OptionsAreReadFromATemplateSavedWithoutASampleGroup()
    {
        // ADMIN's template as the column configuration writes it without a sample group (024).
        Database database = Lims.Connect();
        // Keeps the seeded URDATA so the finally block can write it back through the same command.
        object seeded = database.ExecuteScalar(CommandType.Text, "SELECT URDATA FROM URESOURCE WHERE UNUMBER = 1 AND URTYPE = 'WBEXPTMP'");
        // OLE DB binds '?' markers by position, not by name, so the parameter's name does not
        // matter here. Only its order counts.
        DbCommand command = database.GetSqlStringCommand("UPDATE URESOURCE SET URDATA = ? WHERE UNUMBER = 1 AND URTYPE = 'WBEXPTMP'");
        // This template has OPTIONS and USERFIELDS but no sample-group element. NOOFDAYS 14 is the
        // value the options page must then show.
        database.AddInParameter(command, "URDATA", DbType.String, "<WEBEXPLORER_CONFIGURATION><OPTIONS><NOOFDAYS>14</NOOFDAYS>"
            + "<FULLDATEFORMAT>false</FULLDATEFORMAT><NONREPANALYSIS>false</NONREPANALYSIS></OPTIONS>"
            + "<USERFIELDS><USERFIELD>SAMPLE.SAMPCOL</USERFIELD></USERFIELDS></WEBEXPLORER_CONFIGURATION>");
        database.ExecuteNonQuery(command);
        try
        {
            Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWExpOptions.aspx");
            Assert.Contains("value=\"14\" maxlength=\"3\" name=\"ctl00$ContentPlaceHolder3$NoOfDaysTextBox\"", browser.Html);
        }
        finally
        {
            // Reuses the same command and changes only its single parameter's value.
            command.Parameters[0].Value = seeded;
            database.ExecuteNonQuery(command);
        }
    }

    [Fact]
    public void ColumnConfigurationAndSampleGroupAreSavedAsATemplateAndAppliedToTheUser()
    {
        var database = new GenericDatabase("Provider=MSDAORA;Data Source=LIMS;User ID=LIMS;Password=LIMS", OleDbFactory.Instance);
        // Saves ADMIN's template name and data first. Rows[0] throws if the seeded row is missing,
        // before the try block starts.
        DataRow seeded = database.ExecuteDataSet(CommandType.Text, "SELECT URVALUE, URDATA FROM URESOURCE WHERE UNUMBER = 1 AND URTYPE = 'WBEXPTMP'").Tables[0].Rows[0];
        try
        {
            Browser browser = LogIn("ADMIN", "admin").Get("WebExplorer/LWExpConfig.aspx");
            // The sample groups: sample and user-field columns by their own names.
            Assert.Contains("<option value=\"DEPARTMENT\">DEPARTMENT</option>", browser.Html);
            // The location code is ticked in the grid (its EditingCore entry: the edited cell), then OK opens the save-as dialog.
            Match clientState = Regex.Match(browser.Html, "id=\"ctl00_ContentPlaceHolder3_ConfigGridView_clientState\" name=\"([^\"]*)\" value=\"([^\"]*)\"");
            var json = new JavaScriptSerializer();
            // The hidden field's value is HTML-encoded inside the attribute, so it is decoded
            // before the JSON is parsed. state[1] holds the behavior entries.
            object[] state = (object[])json.DeserializeObject(WebUtility.HtmlDecode(clientState.Groups[2].Value));
            ((object[])((object[])state[1])[1])[4] = json.DeserializeObject("{\"1\":[[{\"key\":[\"SAMPLE.LOCCODE\"],\"index\":1},\"Select\",true]]}");
            // The edit is posted under the field's name attribute captured by the regex. It is an
            // EditingCore slot 1 entry: the row keyed SAMPLE.LOCCODE at index 1, column Select,
            // value true. It goes in together with the DEPARTMENT group and the OK click.
            browser.Post(clientState.Groups[1].Value, json.Serialize(state), Content + "SelectFieldDropDownList", "DEPARTMENT", Content + "OKButton1.x", "5", Content + "OKButton1.y", "5");
            // The page that follows shows the Location Code row ticked.
            Assert.Contains("<td><input type=\"checkbox\" checked=\"checked\" /></td><td>Location Code</td>", browser.Html);

            // The template name is typed in mixed case as "Locations".
            browser.Post(Content + "SaveAsDialog$TxtTemplateName", "Locations", Content + "SaveAsDialog$OKButton.x", "5", Content + "SaveAsDialog$OKButton.y", "5");
            Assert.Contains("alert('Configuration applied to current user successfully')", browser.Html);
            // It comes back uppercased: "Locations" becomes LOCATIONS as the selected option, as
            // DATASTORE KEY3 and as ADMIN's URVALUE.
            Assert.Contains("<option selected=\"selected\" value=\"LOCATIONS\">LOCATIONS</option>", browser.Html);
            string template = (string)database.ExecuteScalar(CommandType.Text,
                "SELECT DATA FROM DATASTORE WHERE KEY1 = 'WEBEXP_CONFIG_TEMPLATE' AND KEY2 = 'WEBEXPLORER' AND KEY3 = 'LOCATIONS'");
            // The ticked column is stored in the template's XML as a USERFIELD.
            Assert.Contains("<USERFIELD>SAMPLE.LOCCODE</USERFIELD>", template);
            Assert.Equal("LOCATIONS", database.ExecuteScalar(CommandType.Text, "SELECT URVALUE FROM URESOURCE WHERE UNUMBER = 1 AND URTYPE = 'WBEXPTMP'"));

            // The explorer's tree groups the samples by the department, which they have not.
            browser.Get("WebExplorer/LWExpMain.aspx").Post("__EVENTTARGET", ExplorerTree + "ctl01$MasterTreeView", "__EVENTARGUMENT", "sel|0_0");
            // The tree now groups by DEPARTMENT. AE00001 is still listed under the selected node
            // even though the samples have no department.
            Assert.Contains(">DEPARTMENT</a>", browser.Html);
            Assert.Contains("<td>AE00001</td><td>Laboratory tap water</td><td>Report Queue</td>", browser.Html);
        }
        finally
        {
            // The seeded template of ADMIN back, the new one gone.
            database.ExecuteNonQuery(CommandType.Text, "DELETE FROM DATASTORE WHERE KEY1 = 'WEBEXP_CONFIG_TEMPLATE' AND KEY3 = 'LOCATIONS'");
            // The DELETE matches on KEY1 and KEY3 only. The restore reuses positional '?' markers,
            // so the URVALUE parameter must be added before URDATA.
            DbCommand command = database.GetSqlStringCommand("UPDATE URESOURCE SET URVALUE = ?, URDATA = ? WHERE UNUMBER = 1 AND URTYPE = 'WBEXPTMP'");
            database.AddInParameter(command, "URVALUE", DbType.String, seeded["URVALUE"]);
            database.AddInParameter(command, "URDATA", DbType.String, seeded["URDATA"]);
            database.ExecuteNonQuery(command);
        }
    }
}
