/*
 * Sheet opens the workbook the first time it is needed and keeps it open while calls name the same
 * XLCALCCODE. Calls are made in this order: SetValuesToExcel and SetSampleHeaderValuesToExcel
 * write the inputs, ReadOutputFromExcel recalculates and reads the results, and CloseWorksheet or
 * ShutDownExcel releases Excel. The parameter rows come from the XLPARAMS table of the shared
 * CalculationDataRepository, which must be loaded first. Only the first worksheet of a workbook is
 * used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using LWSIMCServer;
using Excel = Microsoft.Office.Interop.Excel;

namespace LWCalculationEngine
{
    /// <summary>
    /// Runs an Excel calculation (XLCALCHEAD / XLPARAMS): the workbook DataFolderPath\XLCALC\
    /// &lt;XLCALCCODE&gt;.xls gets the trigger results in the cells of their XLPARAMS rows (PARAMTYPE
    /// 0 or -1) and the sample header values in those of the _SAMPLE_ rows (AITEM names the sample
    /// property); after Excel recalculates, the target's cells (PARAMTYPE 1) are read back: R1 as
    /// UnformattedResult and RM as CalculatedMDL. One workbook stays open until CloseWorksheet.
    /// </summary>
    public class ExcelCalculation
    {
        private readonly CommonClass theCommonClass;
        /// <summary>
        /// The Excel application outlives each workbook and ends only in ShutDownExcel.
        /// </summary>
        private Excel.Application excel;
        private Excel.Workbook workbook;
        /// <summary>
        /// Code of the workbook that is open now; Sheet compares it to decide whether to reopen.
        /// </summary>
        private string openCalcCode;

        public ExcelCalculation(CommonClass theCommonClass)
        {
            this.theCommonClass = theCommonClass;
        }

        private Excel.Worksheet Sheet(string xlCalcCode)
        {
            // For the codes A, A, B, workbook A is opened once, then closed unsaved, and B is
            // opened, so any inputs written to A are lost.
            if (workbook == null || openCalcCode != xlCalcCode)
            {
                CloseWorksheet();
                if (excel == null)
                    excel = new Excel.Application { DisplayAlerts = false };
                // When DataFolderPath is null, the path becomes the relative XLCALC\<code>.xls.
                workbook = excel.Workbooks.Open(Path.Combine(Path.Combine(theCommonClass.DataFolderPath ?? string.Empty, "XLCALC"), xlCalcCode + ".xls"));
                openCalcCode = xlCalcCode;
            }
            // Excel numbers worksheets from 1, so this is the first sheet.
            return (Excel.Worksheet)workbook.Worksheets[1];
        }

        public void SetValuesToExcel(string analysisCode, List<string> triggerAnalysisValue, string analyteName, List<LWCalculation.XLCalcAnalyte> xlCalcAnalytes, string calculationType, string xlCalcCode)
        {
            Excel.Worksheet sheet = Sheet(xlCalcCode);
            foreach (LWCalculation.XLCalcAnalyte analyte in xlCalcAnalytes)
                if (!string.IsNullOrEmpty(analyte.wscell))
                    sheet.get_Range(analyte.wscell).Value2 = analyte.result;
        }

        public void SetSampleHeaderValuesToExcel(Sample sample, string xlCalcCode)
        {
            Excel.Worksheet sheet = Sheet(xlCalcCode);
            foreach (DataRow row in Parameters("ACODE = '_SAMPLE_' AND XLCALCCODE = '" + Quote(xlCalcCode) + "'"))
            {
                // The property is found by its AITEM name, ignoring case; a row that names no
                // property of Sample is skipped.
                PropertyInfo property = typeof(Sample).GetProperty(row["AITEM"].ToString(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property != null && !string.IsNullOrEmpty(row["WSCELL"].ToString()))
                    sheet.get_Range(row["WSCELL"].ToString()).Value2 = Convert.ToString(property.GetValue(sample, null), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Empty when the result cell holds nothing.
        /// </summary>
        public SortedList ReadOutputFromExcel(string analysisCode, string analyteName, string xlCalcCode)
        {
            Excel.Worksheet sheet = Sheet(xlCalcCode);
            // Recalculation must come before the reads so the result cells reflect the inputs just
            // written.
            excel.Calculate();
            SortedList result = new SortedList();
            string filter = "PARAMTYPE = 1 AND XLCALCCODE = '" + Quote(xlCalcCode) + "' AND ACODE = '" + Quote(analysisCode.ToUpperInvariant()) + "'";
            DataRow[] rows = Parameters(filter + " AND ANALYTE = '" + Quote(analyteName) + "'");
            // Rows for this analyte are preferred; when there are none, the rows of the analysis
            // are used whatever their analyte.
            if (rows.Length == 0)
                rows = Parameters(filter);
            string value = null, mdl = string.Empty;
            // If several rows carry the same item, the last cell read wins.
            foreach (DataRow row in rows)
            {
                object cell = sheet.get_Range(row["WSCELL"].ToString()).Value2;
                if (row["AITEM"].ToString() == ResultItemType.R1.ToString())
                    value = Convert.ToString(cell, CultureInfo.InvariantCulture);
                else if (row["AITEM"].ToString() == ResultItemType.RM.ToString())
                    mdl = Convert.ToString(cell, CultureInfo.InvariantCulture);
            }
            if (!string.IsNullOrEmpty(value))
            {
                result.Add("UnformattedResult", value);
                result.Add("CalculatedMDL", mdl);
            }
            return result;
        }

        public void CloseWorksheet()
        {
            // Closing without saving leaves the workbook file on disk unchanged for the next run.
            if (workbook != null)
                workbook.Close(false);
            workbook = null;
            openCalcCode = null;
        }

        public void ShutDownExcel()
        {
            CloseWorksheet();
            if (excel != null)
                excel.Quit();
            excel = null;
        }

        private static DataRow[] Parameters(string filter)
        {
            return CalculationDataRepository.Instance().TheCalculationDataRepository.Tables["XLPARAMS"].Select(filter);
        }

        private static string Quote(string value)
        {
            // Apostrophes are doubled for the DataTable.Select filter; null becomes an empty
            // string.
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
