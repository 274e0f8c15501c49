using Xunit;

/// <summary>
/// The popups that results entry (043, ~/ResultsEntry/ResultEntry.aspx) opens for a cell of its grid,
/// on the started site (see WebSiteTests): each reads the sample that results entry loaded into the
/// session (SIMCOBJ), so each test first enters the sample there, as a user does.
/// </summary>
public class ResultsEntryPopupTests
{
    private const string Dialogue = "ctl00$ContentPlaceHolder3$SampleDialogueForResult1$WebSplitterMain$";

    /// <summary>Signs in, opens results entry and enters the sample by its number.</summary>
    private static WebSiteTests.Browser Enter(string sampleNumber)
    {
        const string selection = Dialogue + "ctl01$SampleSelection";
        WebSiteTests.Browser browser = WebSiteTests.LogIn("ADMIN", "admin").Get("ResultsEntry/ResultEntry.aspx");
        browser.Post("__EVENTTARGET", Dialogue + "ctl01$optEnterSampleNo", selection, "optEnterSampleNo");
        browser.Post(selection, "optEnterSampleNo", Dialogue + "ctl01$TxtSampleNo", sampleNumber, Dialogue + "ctl01$AddButton", "+");
        return browser.Post(selection, "optEnterSampleNo", Dialogue + "ctl02$WebSplitterRightPen$ctl02$ChkSelectAll", "on",
            Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnEnterSelection.x", "5", Dialogue + "ctl02$WebSplitterRightPen$ctl01$btnEnterSelection.y", "5");
    }

    [Fact]
    public void AnalysisInfoShowsTheAnalysisWithItsSpecificationLimits()
    {
        WebSiteTests.Browser browser = Enter("AA00001").Get("ResultsEntry/AnalysisInfo.aspx?SampNo=AA00001&CompName=PH");

        Assert.Contains("id=\"AnalysisCodeLabel\" style=\"color:Blue\">PH</span>", browser.Html);
        Assert.Contains("id=\"UnitLabel\" style=\"color:Blue;\">pH units</span>", browser.Html);
        Assert.Contains("id=\"USpecLabel\" style=\"color:Blue;\">8.5</span>", browser.Html);
        Assert.Contains("id=\"LSpecLabel\" style=\"color:Blue;\">6.5</span>", browser.Html);
    }

    [Fact]
    public void AnalysisInfoShowsAnAnalysisNotFlaggedOtherwiseAsReportableAndInvoicable()
    {
        // PH's ANL_LIST row has NONREP 0 and NONINV 0.
        WebSiteTests.Browser browser = Enter("AA00001").Get("ResultsEntry/AnalysisInfo.aspx?SampNo=AA00001&CompName=PH");

        Assert.Contains("id=\"ReportableLabel\" style=\"color:Blue;\">Yes</span>", browser.Html);
        Assert.Contains("id=\"InvoiceLabel\" style=\"color:Blue;\">Yes</span>", browser.Html);
    }

    [Fact]
    public void CalculationSingleCompShowsTheFormulaAndItsVariables()
    {
        WebSiteTests.Browser browser = Enter("AC00001").Get("ResultsEntry/CalculationSingleComp.aspx?SampNo=AC00001&CompName=PHX2");

        Assert.Contains("<span id=\"FormulaLabelValue\">PHX2 = PH*2</span>", browser.Html);
        Assert.Contains("<td>X1</td><td>PH</td>", browser.Html);
    }

    [Fact]
    public void MultiComponentChecksTheEditedResultAndStoresItInTheSample()
    {
        // A pending result (PHX2) typed into the results entry grid (the hidden cell fields and btnTemp, as its
        // script posts them): results entry loads the calculation engine's data, which storing here uses.
        const string page = "ctl00$ContentPlaceHolder3$";
        WebSiteTests.Browser browser = Enter("AC00001").Post(page + "rowIndexHiddenField", "0", page + "colIndexHiddenField", "5",
            page + "cellValueHiddenField", "14.5", page + "btnTemp", "");
        browser.Get("ResultsEntry/MultiComponent.aspx?SampNo=AC00001&CompName=PH");
        Assert.Contains("<td>pH</td><td>0</td><td class=\"Grid_CellBackColor_White\">7.26</td>", browser.Html);

        // 9.1 is above pH's upper specification (8.5): violation type 5, shown in red; stored, the sample keeps it.
        browser.Post("multiCompResultGridView_clientState", ResultsEntryQueryTests.EditCell(browser.Html, "multiCompResultGridView", 1, "pH", 0, "Result", "9.1"),
            "hdnField_updateCellRowIndex", "0", "updateCellResult", "");
        Assert.Contains("<td>pH</td><td>5</td><td class=\"Grid_CellBackColor_Crimson\">9.1</td>", browser.Html);
        browser.Post("ButtonStoreResults.x", "3", "ButtonStoreResults.y", "3", "TxtAnalyst", "ADMIN");
        Assert.Contains("SaveClickOccur();", browser.Html);
        browser.Get("ResultsEntry/MultiComponent.aspx?SampNo=AC00001&CompName=PH");
        Assert.Contains("<td>pH</td><td>5</td><td class=\"Grid_CellBackColor_Crimson\">9.1</td>", browser.Html);
    }

    [Fact]
    public void DocumentObjectsListsTheDocumentsOfTheAnalysis()
    {
        WebSiteTests.Browser browser = Enter("AA00001").Get("ResultsEntry/DocumentObjects.aspx?SampNo=AA00001&CompName=PH");

        Assert.Contains("<span id=\"LblObj\">Analysis Code 'PH'</span>", browser.Html);
        Assert.Contains("<td>PH : 1</td><td>Meter calibration</td>", browser.Html);
    }

    [Fact]
    public void SpecInfoShowsTheAnalysisSpecialInformationForm()
    {
        WebSiteTests.Browser browser = Enter("AA00001").Get("ResultsEntry/SpecInfo.aspx?SampNo=AA00001&CompName=PH");

        Assert.Contains("<span id=\"SpecialInfoHeaderLabel\" title=\"LC\" class=\"DefaultFont\">pH measurement</span>", browser.Html);
        Assert.Matches("<span title=\"UC\" class=\"DefaultFont\">Meter used</span></td><td align=\"left\"><input type=\"text\" value=\"PHM01\"", browser.Html);
    }
}
