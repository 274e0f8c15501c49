/*
 * Runs the single-sample login page: the user picks a template and a location code, which builds
 * the dynamic sample form (DynamicUI) and a SampleGroup kept in Session["logSamps"]. Tests move
 * between an available grid and a selected grid, whose DataTables and ticked-ACODE lists live in
 * ViewState. Each handler reloads them from there because the instance fields are recreated on
 * every request. On login, GenerateSample copies the template values and selected tests into the
 * first sample and obtains a login batch. It then either shows BatchNumWindow, whose button
 * handler later calls SaveSampleInfo, or calls SaveSampleInfo directly. SaveSampleInfo sends the
 * sample XML to SampleLoginService.DoLogin and may then print labels under impersonation or open a
 * receipt report. Session keys such as GeneratedLoginBatch, ModifiedLoginBatch, Ans, showLabel and
 * showRept carry state between these steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using System.IO;
using System.Globalization;
using System.Xml.XPath;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Infragistics.Web.UI.GridControls;
using LWPlatform;
using LWSIMCServer;
using LWBusinessLayer;
using LWBatchNumberGenerator;
using System.Drawing.Printing;
using WSLService;
using NetworkIO;
using LWOPSWeb.WebTop;

public partial class SampleLogin : System.Web.UI.Page
{
    /// <summary>
    /// Holds the last SQL text built by GetPrinterName, WriteDataToBarTenderTextFile and
    /// ImpersonationEntry, so that their catch blocks can attach it to the exception under the
    /// LASTSQL key.
    /// </summary>
    string strSQL = string.Empty;
    /// <summary>
    /// ImpersonationEntry fills these three values from SYSMGR rows, and SaveSampleInfo passes them
    /// to NetworkSecurity.ImpersonateUser; they stay empty when the matching rows are absent.
    /// </summary>
    string strDomainName = string.Empty;
    string strDomainUserName = string.Empty;
    string strDomainPassword = string.Empty;
    /// <summary>
    /// ACODEs ticked in each grid; because these lists start empty on every request, handlers first
    /// copy them from ViewState["AvailableTestList"] or ViewState["SelectedTestList"] and store
    /// them back when done.
    /// </summary>
    List<string> lstAvailableTest = new List<string>();
    List<string> lstSelectedTest = new List<string>();
    /// <summary>
    /// Working reference to the selected-tests table; methods that change it first take it from
    /// ViewState["SelectedTest"] and put it back afterwards.
    /// </summary>
    DataTable dtSelectedTest = new DataTable();
    /// <summary>
    /// Available-tests table with Select, ACODE and ANAME columns and ACODE as primary key; it is
    /// non-null only in a request where BindDataSource or CreateDataTable ran, and AddTests reads
    /// it.
    /// </summary>
    private DataTable DtACode;
    /// <summary>
    /// Shared connection field reassigned by GetPrinterName, WriteDataToBarTenderTextFile and
    /// ImpersonationEntry; several other methods declare a local of the same name that hides it.
    /// </summary>
    private Database theConnection;
    #region Properties

    /// <summary>
    /// Get WebAuthentication state object of user logged in.
    /// </summary>
    public WebAuthentication AuthenticateObject
    {
        // Returns null when the session has no "authenticateObject" entry, so callers such as
        // AddTests and AvailableTest test for null before using it.
        get
        {
            if (Session["authenticateObject"] != null)
            {
                return (WebAuthentication)Session["authenticateObject"];
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// get/Set Login Region Code
    /// </summary>
    private string SelectedLocCode
    {
        // Kept in ViewState, so the value survives postbacks of this page only; an unset value
        // reads as "". FilterDataGrid_RowSelected and button_Click set it, and
        // TemplateDropDown_SelectedIndexChanged clears it.
        get
        {
            if (ViewState["SelectedLocCode"] == null)
            {
                return "";
            }
            else
            {
                return ViewState["SelectedLocCode"].ToString();
            }
        }
        set { ViewState["SelectedLocCode"] = value; }
    }
    #endregion

    #region Methods

    #region BARTENDER

    /// <summary>
    /// Prints Label using Bar Tender
    /// </summary>
    /// <param name="strBarFilefullname">
    /// Label data file</param>
    /// <returns>
    /// true/false
    /// </returns>
    private bool PrintLabelBartender(string strBarFilefullname)
    {
        // Sends a label data file to the label printer through LWBartenderWrapper and returns true
        // only when the wrapper reports 0. The file is deleted afterwards whatever the outcome.
        bool bReturnValue = false;
        try
        {
            // LabelName is written by GenerateSample from the template, defaulting to
            // "SampleLabel.btw" when the template gives none.
            string FormatName = Convert.ToString(ViewState["LabelName"], CultureInfo.InvariantCulture);

            // May be an empty string when no LABELPRINTERSEARCH value exists or no installed
            // printer matches it.
            string strLablePrinter = GetPrinterName();
            LWBartenderWrapper objBartender = new LWBartenderWrapper();
            objBartender.DataPath = this.AuthenticateObject.DataPath;
            objBartender.IsShowBartenderPrintDialog = false;
            objBartender.LablePrinterNameInSYSMGR = strLablePrinter;

            int iReturnValue = objBartender.PrintBartenderLabels(strLablePrinter,strBarFilefullname, FormatName);
            // delete the temp text file information.
            if (System.IO.File.Exists(strBarFilefullname))
            {
                System.IO.File.Delete(strBarFilefullname);
            }

            string strErrorMesg = string.Empty;
            // Codes -1, -2 and -3 become a warning logged to the database; any other nonzero code
            // leaves bReturnValue false and logs nothing.
            switch (iReturnValue)
            {
                case 0:
                    bReturnValue = true;
                    break;
                case -1:
                    strErrorMesg = "The BarTender application is not installed";
                    break;
                case -2:
                    strErrorMesg = "Could not create Bartender object";
                    break;
                case -3:
                    strErrorMesg = "Label file not found";
                    break;
                default:
                    break;
            }
            if (!string.IsNullOrEmpty(strErrorMesg))
                LWErrorHandler.LogErrorToDB(strErrorMesg, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.EXCEPTION.ToString(), "LWWebTop", "LWWebTop", string.Empty, "SingleSampleLogin", "PrintLabelBartender");
        }
        catch
        {
            throw;
        }
        return bReturnValue;
    }

    /// <summary>
    /// to get the printer Name
    /// </summary>
    /// <returns></returns>
    private string GetPrinterName()
    {
        // Reads the LABELPRINTERSEARCH option and treats it as a case-insensitive prefix for
        // printers installed on the machine running this code. The loop does not stop at the first
        // hit, so the last match wins: with prefix "LAB" and printers "LAB-A" then "lab-b", it
        // returns "lab-b". It returns "" when there is no connection, no option row, or no match.
        string strPrinterName;
        try
        {
            strPrinterName = string.Empty;
            theConnection = AuthenticateObject.CreateDatabase();

            if (theConnection != null)
            {
                strSQL = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT = 'LABELPRINTERSEARCH'";
                object oPrinterFilter = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
                if(oPrinterFilter != null)
                {
                    foreach (string strPrinterFullName in PrinterSettings.InstalledPrinters)
                    {

                        // Both sides are upper-cased with the invariant culture, so the match
                        // ignores case regardless of the page's culture.
                        if(strPrinterFullName.ToUpperInvariant().StartsWith(Convert.ToString(oPrinterFilter).ToUpperInvariant()))
                        {
                           strPrinterName = strPrinterFullName.ToString();
                        }
                     }
                }
            }
        }
        catch (Exception ex)
        {

            // LASTSQL is added only when absent or null, so an inner method that already recorded
            // its SQL keeps that value.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType);
            }
            throw ex;
        }
        return strPrinterName;
    }
    #endregion

    /// <summary>
    /// This function assembles and returns the text in a format
    /// the Barcode software expects.
    /// </summary>
    /// <returns></returns>
    private string WriteDataToBarTenderTextFile(string[] strSamples)
    {
        //File Name
        string strFilePath = AuthenticateObject.UserPath + "\\SAMPLE_" + HttpContext.Current.Session.SessionID + ".DAT";

        // Writes one label record per label to UserPath\SAMPLE_<SessionID>.DAT: a quoted header
        // line from CreateHeaderInFile, then one quoted, comma-terminated line per label built
        // from the SAMPLE, ANALYSIS and SUSERFLDS rows of the given sample numbers. The file name
        // depends on the session, so a later login in the same session replaces the earlier file.
        int iNoOfLabels = 0;
        DataRow[] drLabelInfo = null;
        bool bIsFilterOn = false;
        char[] strTrim = { ' ' }; //To remove last whitespace - Analysis

        try
        {
            theConnection = AuthenticateObject.CreateDatabase();

            //Create a string that has the sample num in a comma separated format
            string strComaSeparatedSamples = string.Empty;
            foreach (string strCurrent in strSamples)
            {
                // Builds a quoted IN list with apostrophes doubled; for ["S1", "O'K"] the string
                // becomes ",'S1','O''K'", and the Substring below drops the leading comma. The
                // array needs at least one entry, because an empty string makes Substring(1, -1)
                // throw.
                strComaSeparatedSamples = strComaSeparatedSamples + ",'" + (strCurrent ?? string.Empty).Replace("'", "''") + "'";

            }
            //Remove the first comma seperator
            strComaSeparatedSamples = strComaSeparatedSamples.Substring(1, strComaSeparatedSamples.Length - 1);

            // Any leftover file is removed first because CreateHeaderInFile and the writer below
            // append rather than overwrite.
            if (System.IO.File.Exists(strFilePath))
            {
                System.IO.File.Delete(strFilePath);
            }
            CreateHeaderInFile(strFilePath);

            //Read sample record(s) from database.
            DataSet dsSampleLabelInfo = new DataSet();

            // Each of the three queries fills a fresh DataSet whose first table is renamed and
            // copied into dsSampleLabelInfo. The copy is needed because a DataTable can belong to
            // only one DataSet.
            strSQL = "SELECT * FROM SAMPLE WHERE SAMPNO IN (" + strComaSeparatedSamples + ")";
            DataSet dSampleInfo = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
            dSampleInfo.Tables[0].TableName = "SAMPLE";
            dsSampleLabelInfo.Tables.Add(dSampleInfo.Tables[0].Copy());
            //Read Anlysis record(s) from database.
            strSQL = "SELECT * FROM ANALYSIS WHERE SAMPNO IN (" + strComaSeparatedSamples + ")";
            dSampleInfo = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
            dSampleInfo.Tables[0].TableName = "ANALYSIS";
            dsSampleLabelInfo.Tables.Add(dSampleInfo.Tables[0].Copy());
            //Read SUSERFLDS record(s) from database.
            strSQL = "SELECT * FROM SUSERFLDS WHERE SAMPNO IN (" + strComaSeparatedSamples + ")";
            dSampleInfo = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
            dSampleInfo.Tables[0].TableName = "SUSERFLDS";
            dsSampleLabelInfo.Tables.Add(dSampleInfo.Tables[0].Copy());

            // This table gets columns but never rows; it only fixes the order and names of the
            // fields written for each label.
            DataSet dtLabelInfo = new DataSet();
            dtLabelInfo.Tables.Add("dtLabelInfo");

            string stringSeperator = ",";
            //Read first line from label data file.
            using (StreamReader sr = new StreamReader(strFilePath))
            {
                // The header has no line break, so ReadLine returns all of it. Its trailing comma
                // yields a final empty entry, which DataColumnCollection names by default
                // (Column1), so every data row also ends with one extra empty quoted field.
                string[] strHeaders = sr.ReadLine().Split(stringSeperator.ToCharArray());
                foreach (string header in strHeaders)
                {
                    if (!dtLabelInfo.Tables["dtLabelInfo"].Columns.Contains(header.Replace("\"", "")))
                    {
                        dtLabelInfo.Tables["dtLabelInfo"].Columns.Add(header.Replace("\"", ""), typeof(string));
                    }
                }
                sr.Close();
            }
            // The first WriteLine ends the header line before any label line is appended.
            using (StreamWriter sw = System.IO.File.AppendText(strFilePath))
            {
                sw.WriteLine();
                foreach (DataRow dsltSampleInfoDataRow in dsSampleLabelInfo.Tables["SAMPLE"].Rows)
                {
                    // "1 per Sample" makes one label, with drLabelInfo holding every ANALYSIS row
                    // of the sample; the ANALYSES field then shows only the first row's ACODE. Any
                    // LabelFormat value other than the three handled here keeps drLabelInfo and
                    // iNoOfLabels from the previous sample, which for the first sample means no
                    // labels.
                    if (Convert.ToString(ViewState["LabelFormat"]) == "1 per Sample")
                    {
                        drLabelInfo = dsSampleLabelInfo.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(dsltSampleInfoDataRow["SAMPNO"]) + "'");
                        iNoOfLabels = 1;
                        bIsFilterOn = false;
                    }
                    else if (Convert.ToString(ViewState["LabelFormat"]) == "1 per Department")
                    {
                        // "1 per Department" takes distinct (SAMPNO, ADEPT) pairs, giving one
                        // label per department. With analyses A and B in D1 and C in D2, there are
                        // two labels whose ANALYSES fields read "A B" and "C".
                        drLabelInfo = dsSampleLabelInfo.Tables["ANALYSIS"].DefaultView.ToTable(true, new string[] { "SAMPNO", "ADEPT" }).Select("SAMPNO ='" + Convert.ToString(dsltSampleInfoDataRow["SAMPNO"]) + "'");
                        iNoOfLabels = drLabelInfo.Length;
                        bIsFilterOn = true;
                    }
                    else if (Convert.ToString(ViewState["LabelFormat"]) == "1 per ACODE")
                    {
                        // "1 per ACODE" takes distinct (SAMPNO, ACODE) pairs, so each distinct
                        // test on the sample gets its own label.
                        drLabelInfo = dsSampleLabelInfo.Tables["ANALYSIS"].DefaultView.ToTable(true, new string[] { "SAMPNO", "ACODE" }).Select("SAMPNO ='" + Convert.ToString(dsltSampleInfoDataRow["SAMPNO"]) + "'");
                        iNoOfLabels = drLabelInfo.Length;
                        bIsFilterOn = false;
                    }
                    for (int iLabelCount = 0; iLabelCount < iNoOfLabels; iLabelCount++)
                    {
                        // strRowVals is scratch space for the current line; index advances once
                        // per header column so the values stay aligned with the header order.
                        string[] strRowVals = new string[dtLabelInfo.Tables["dtLabelInfo"].Columns.Count];
                        int index = 0;
                        foreach (DataColumn columns in dtLabelInfo.Tables["dtLabelInfo"].Columns)
                        {
                            // SAMPLE columns are tested first, so a name present in several
                            // tables, such as SAMPNO, always takes the SAMPLE value.
                            if (dsSampleLabelInfo.Tables["SAMPLE"].Columns.Contains(columns.ColumnName))
                            {
                                strRowVals[index] = Convert.ToString(dsltSampleInfoDataRow[columns.ColumnName]);
                                sw.Write("\"" + strRowVals[index] + "\",");
                                index++;
                            }
                            //The ANALYSES column holds the analysis codes assigned to the sample.
                            else if (columns.ColumnName.ToUpperInvariant() == "ANALYSES")
                            {
                                string strAllAnalysesAssignedToSample = string.Empty;
                                // In department mode all ACODEs of that department are joined with
                                // spaces; in the other modes only the ACODE of the current label
                                // is used.
                                if (bIsFilterOn)
                                {
                                    DataRow[] drArrAnalyses = dsSampleLabelInfo.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(dsltSampleInfoDataRow["SAMPNO"]) + "' AND ADEPT ='" + Convert.ToString(drLabelInfo[iLabelCount]["ADEPT"]) + "'");
                                    foreach (DataRow dr in drArrAnalyses)
                                    {
                                        strAllAnalysesAssignedToSample += Convert.ToString(dr["ACODE"]) + " ";
                                    }
                                }
                                else if (drLabelInfo.Length > iLabelCount)
                                {
                                    strAllAnalysesAssignedToSample += Convert.ToString(drLabelInfo[iLabelCount]["ACODE"]) + " ";
                                }
                                // TrimEnd removes the trailing space left by the join, so "A B "
                                // is written as "A B".
                                strRowVals[index] = strAllAnalysesAssignedToSample.TrimEnd(strTrim);
                                sw.Write("\"" + strRowVals[index] + "\",");
                                index++;
                            }

                            else if (columns.ColumnName.ToUpperInvariant() != "ANALYSES" && dsSampleLabelInfo.Tables["ANALYSIS"].Columns.Contains(columns.ColumnName))
                            {
                                // Non-ANALYSES analysis fields come from the first ANALYSIS row of
                                // the label's department, or from the row matching the label's
                                // ACODE. When no row matches, strRowVals[index] stays null and an
                                // empty quoted value is written.
                                if (bIsFilterOn)
                                {
                                    DataRow[] drAllAnalyses = dsSampleLabelInfo.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(dsltSampleInfoDataRow["SAMPNO"]) + "' AND ADEPT ='" + Convert.ToString(drLabelInfo[iLabelCount]["ADEPT"]) + "'");
                                    if (drAllAnalyses.Length > 0)
                                    {
                                        strRowVals[index] = Convert.ToString(drAllAnalyses[0][columns.ColumnName]);
                                    }
                                }
                                else if (drLabelInfo.Length > iLabelCount)
                                {
                                    DataRow[] drAllAnalyses = dsSampleLabelInfo.Tables["ANALYSIS"].Select("SAMPNO ='" + Convert.ToString(dsltSampleInfoDataRow["SAMPNO"]) + "' AND ACODE ='" + Convert.ToString(drLabelInfo[iLabelCount]["ACODE"]) + "'");
                                    if (drAllAnalyses.Length > 0)
                                    {
                                        strRowVals[index] = Convert.ToString(drAllAnalyses[0][columns.ColumnName]);
                                    }
                                }
                                sw.Write("\"" + strRowVals[index] + "\",");
                                index++;
                            }
                            else if (dsSampleLabelInfo.Tables["SUSERFLDS"].Columns.Contains(columns.ColumnName))
                            {
                                // When a sample has several SUSERFLDS rows the last row's value is
                                // written; with none the field is empty.
                                DataRow[] drUserFields = dsSampleLabelInfo.Tables["SUSERFLDS"].Select("SAMPNO ='" + Convert.ToString(dsltSampleInfoDataRow["SAMPNO"]) + "'");
                                foreach (DataRow dr in drUserFields)
                                {
                                    strRowVals[index] = Convert.ToString(dr[columns.ColumnName]);
                                }
                                sw.Write("\"" + strRowVals[index] + "\",");
                                index++;
                            }
                            else
                            {
                                // Each line stands for exactly one label, so NLABELS is always
                                // written as "1"; any other unknown header column is written
                                // empty.
                                if (columns.ColumnName == "NLABELS")
                                {
                                    sw.Write("\"1\",");
                                }
                                else
                                {
                                    sw.Write("\"" + string.Empty + "\",");
                                }
                                index++;
                            }
                        }
                        sw.WriteLine();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            //delete the created file, if any error occurs
            if (System.IO.File.Exists(strFilePath))
            {
                // A partly written file is removed so that a failed run leaves no data file behind
                // before the exception is rethrown with LASTSQL attached.
                System.IO.File.Delete(strFilePath);
            }
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType);
            }
            throw ex;
        }
        return strFilePath;
    }

    /// <summary>
    /// Appends the fixed list of field names, each quoted and followed by a comma, with no line
    /// break. AppendText creates the file when it does not exist. This order sets the column order
    /// of every label line written by WriteDataToBarTenderTextFile.
    /// </summary>
    private void CreateHeaderInFile(string strFilePath)
    {
        try
        {
            string[] fieldNames = { "SAMPNO", "NLABELS", "SSTATUS", "OWNER", "LOCCODE", "LOCDESCR",
                                    "LOGBATCH", "LOGUSER", "SUBDATE", "SAMPCOL", "COLDATE", "DUEDATE",
                                    "DOVAL", "VALUSER", "VALDATE", "REPNAME", "REPCOPIES", "DCOPY",
                                    "REPDATE", "REPADD1", "REPADD2", "REPADD3", "REPADD4", "REPADD5",
                                    "DOINV", "INVNAME", "BILLRATE", "PRICELIST", "INVDATE", "INVNO",
                                    "INVADD1", "INVADD2", "INVADD3", "INVADD4", "INVADD5", "PONUMBER",
                                    "PROJECT", "DOSPEC", "COMTMASK", "EXPDATE", "BOTTLETYPE", "ANAMES",
                                    "MYSAMPNO", "PAMCODE", "MAILLIST_REF", "DV_STATUS", "PSID", "PSREQTIME",
                                    "PSCOLOKTIME", "PSOWNER", "PSCOMMENT", "BOTTLEDESC", "PRELOGBATCH", "ADUEDATE",
                                    "ADEPT", "ANALYSES" };

            using (StreamWriter sw = System.IO.File.AppendText(strFilePath))
            {
                foreach (string header in fieldNames)
                {
                    sw.Write("\"" + header + "\",");
                }
            }
        }
        catch
        {
            throw;
        }
    }

    #region Available Test

    /// <summary>
    /// CREATE DATATABLE
    /// </summary>
    private void CreateDataTable()
    {
        // Builds the empty available and selected test tables, each with Select, ACODE and ANAME
        // columns and ACODE as primary key, so adding a duplicate ACODE raises a
        // ConstraintException. Both are stored in ViewState, which also replaces any earlier
        // selected-test table.
        try
        {
            DataColumn[] prm = new DataColumn[1];
            DtACode = new DataTable("ANALYSIS");

            DtACode.Columns.Add(new DataColumn("Select", typeof(bool)));
            DataColumn colACode = new DataColumn("ACODE");
            DtACode.Columns.Add(colACode);
            colACode = new DataColumn("ANAME");
            DtACode.Columns.Add(colACode);

            prm[0] = DtACode.Columns[1];
            DtACode.PrimaryKey = prm;

            // Stores the same object held in DtACode, so changes made to DtACode during this
            // request are also seen through ViewState["AvailableTest"].
            ViewState["AvailableTest"] = DtACode;

            prm = new DataColumn[1];
            dtSelectedTest = new DataTable("SEELCTEDANALYSIS");
            dtSelectedTest.Columns.Add(new DataColumn("Select", typeof(bool)));
            DataColumn anaCode = new DataColumn("ACODE");
            dtSelectedTest.Columns.Add(anaCode);
            DataColumn anaName = new DataColumn("ANAME");
            dtSelectedTest.Columns.Add(anaName);

            prm[0] = dtSelectedTest.Columns[1];
            dtSelectedTest.PrimaryKey = prm;
            ViewState["SelectedTest"] = dtSelectedTest;
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// FILL ANALYSIS DATATABLE
    /// </summary>
    private void FillAnalysisDataTable()
    {
        // Rebuilds DtACode from the rows of AvailTestGridView whose Select cell is true, creating
        // the tables first when DtACode is null. The keys "ACode" and "AName" reach the ACODE and
        // ANAME columns because DataTable column lookup ignores case when the name is not
        // ambiguous.
        try
        {
            if (DtACode == null)
            {
                CreateDataTable();
            }

            DtACode.Rows.Clear();
            DataRow dRow;

            foreach (GridRecord gRow in AvailTestGridView.Rows)
            {
                if (Convert.ToBoolean(gRow.Items.FindItemByKey("Select").Value))
                {
                    dRow = DtACode.NewRow();
                    dRow["ACode"] = gRow.Items.FindItemByKey("ACODE").Value.ToString();
                    dRow["AName"] = gRow.Items.FindItemByKey("ANAME").Value.ToString();
                    DtACode.Rows.Add(dRow);
                }
            }
        }

        catch
        {
            throw;
        }
    }

    #endregion

    /// <summary>
    /// Displays the log sample form based on the selected template.
    /// </summary>
    private void DisplayDynamicControlData()
    {
        try
        {
            // Does work only when a real template is chosen. It records that template as last used
            // and, with a location code, builds the sample group and syncs the test grids to that
            // location's default analyses. Without a template or location, it empties the selected
            // grid and Session["logSamps"].
            if (TemplateDropDown.SelectedItem.ToString() != "--Select--")
            {
                Template template = new Template();
                template.SaveLastAccessSampleTemplate(TemplateDropDown.SelectedItem.ToString());

                if (SelectedLocCode != "")
                {
                    // Every step below reads Samps[0], so the group returned for the location is
                    // expected to hold at least one sample.
                    SampleGroup logSamps = DynamicUI.PopulateLogSamples(SelectedLocCode);
                    // Shows the sample's first comment, or an empty box when the sample has none.
                    CommentTextBox.Text = logSamps.Samps[0].TheComments.Count > 0 ? logSamps.Samps[0].TheComments[0].TheComment : string.Empty;


                    DynamicUI.PopulateControls(SelectedLocCode, logSamps.Samps[0]);
                    LWSIMCServer.AssignedAnalyses analysis = (LWSIMCServer.AssignedAnalyses)logSamps.Samps[0].Analyses;
                    // Stored before AddToSelecedTest runs, because its LOCCODE branch reads the
                    // analyses from Session["logSamps"].
                    Session["logSamps"] = logSamps;
                    AddToSelecedTest("LOCCODE");
                }
                else
                {
                    SelectTestGridView.DataSource = null;
                    SelectTestGridView.DataBind();
                    Session["logSamps"] = null;
                }
            }
            else
            { 
                SelectTestGridView.DataSource = null;
                SelectTestGridView.DataBind();
                Session["logSamps"] = null;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Loads the log sampple template.
    /// </summary>
    private void LoadDynamicUI()
    {
        try
        {
            // Loads the template XML into DynamicUI, then shows or hides the receipt and label
            // options. When the XML comes back empty, the current controls are kept unchanged.
            if (TemplateDropDown.SelectedItem.ToString() != "--Select--")
            {
                Template template = new Template();
                string logSampTemplateXML = "";
                if (AuthenticateObject != null)
                {
                    logSampTemplateXML = template.GetXMLTemplate(TemplateDropDown.SelectedItem.ToString(), this.AuthenticateObject.DatabaseName);
                }
                if (logSampTemplateXML != "")
                {
                    DynamicUI.ClearUI();
                    DynamicUI.LoadControls(SelectedLocCode, logSampTemplateXML);
                }
                // Both loops break on their first pass, so visibility follows only the first
                // template entry. If the first entry has no LabelName, the label option is hidden
                // even when later entries have one. An empty list leaves visibility as it was.
                List<Template> templateList = DynamicUI.UpdateTemplateList();
                foreach (Template templ in templateList)
                {
                    if (Convert.ToString(templ.ReportTemplateFileName) == "")
                    {
                        LblReport.Visible = false;
                        ReceiptCheckBox.Visible = false;
                        break;
                    }
                    else
                    {
                        LblReport.Visible = true;
                        ReceiptCheckBox.Visible = true;
                        break;
                    }
                }

                foreach (Template templ in templateList)
                {
                    if (string.IsNullOrEmpty(templ.LabelName))
                    {
                        LblLabel.Visible = false;
                        LabelCheckBox.Visible = false;
                        break;
                    }
                    else
                    {
                        LblLabel.Visible = true;
                        LabelCheckBox.Visible = true;
                        break;
                    }
                }
            }
            else
            {
                DynamicUI.ClearUI();
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Saves the sample and performs login in the database.
    /// </summary>
    void SaveSampleInfo()
    {
        // Sends the sample group held in Session["logSamps"] to SampleLoginService.DoLogin, then
        // handles the batch ID, label printing and the receipt or success message. Errors are
        // logged, not thrown; after an error, the batch-related session keys below stay as they
        // were.
        string barcodeFilePath = string.Empty;
        try
        {
            Database theConnection = AuthenticateObject.CreateDatabase();
            WSLService.SampleLoginService sampLoginSvc = new WSLService.SampleLoginService();
            LWSIMCServer.SampleGroup logSamps = new LWSIMCServer.SampleGroup((UserInfo)Session["UserInfo"], theConnection);
            // The group built on the line above is replaced at once by the session copy, so
            // Session["logSamps"] must be set; a null value makes SaveAsXML throw into the catch.
            logSamps = (SampleGroup)Session["logSamps"];
            string strLogSamps = logSamps.SaveAsXML();
            // GenerateSample sets Ans to "OK" when the batch number is not user-editable; only
            // then is the generated batch ID saved here.
            string Ans = (string)Session["Ans"];

            if (AuthenticateObject != null)
            {
                // The returned strings are sample numbers: they feed the label file query, the
                // receipt's Session["SelSampNo"], and the message that shows results[0]. A null or
                // empty result counts as a failed login.
                string[] results = sampLoginSvc.DoLogin(strLogSamps, AuthenticateObject.UserInitials, AuthenticateObject.Password, AuthenticateObject.DatabaseName, AuthenticateObject.DatabaseType, AuthenticateObject.UserID, AuthenticateObject.HSec, AuthenticateObject.ConnectionString);
                if (results != null && results.Length > 0)
                {
                    if (Ans == "OK")
                    {
                        LoginBatchGenerator.SaveLoginBatchID(theConnection, (string)Session["GeneratedLoginBatch"]);
                    }

                    #region Bartender
                    bool showLabel = Convert.ToBoolean(Session["showLabel"]);
                    if (showLabel)
                    {
                        ImpersonationEntry();
                        // Label writing and printing happen only when impersonation succeeds;
                        // otherwise the label step is skipped without a message.
                        if (NetworkSecurity.ImpersonateUser(strDomainName, strDomainUserName, strDomainPassword, LogonType.NewCredentials, LogonProvider.Default) == true)
                        {
                            try
                            {
                                barcodeFilePath = WriteDataToBarTenderTextFile(results);
                                PrintLabelBartender(barcodeFilePath);
                            }
                            finally
                            {
                                // Undoing in finally ends the impersonation even when writing or
                                // printing throws. The exception then reaches the outer catch, so
                                // the session reset at the end is skipped.
                                NetworkSecurity.UndoImpersonation();
                            }
                        }
                    }
                    #endregion                       

                    bool showRept = Convert.ToBoolean(Session["showRept"]);
                    if (showRept)
                    {
                        Session["SelSampNo"] = results;
                        Session["ReportType"] = "SampleReceipt";
                        string repScript = "";
                        // ReportTemplateFileName is set by GenerateSample; the popup script
                        // appends the browser's current time in milliseconds to the Test
                        // parameter, so each popup URL is distinct.
                        repScript = "../Reports/RptViewer.aspx?ReportName=" + this.ViewState["ReportTemplateFileName"].ToString();
                        string popupScript = "OpenPopup('" + repScript + "&Test= RS' + (new Date()).getTime(), 700, 950, false, null, false, true);";
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", popupScript, true);
                    }
                    else
                    {
                        // The success message appears only when no receipt popup is opened.
                        this.MessageBox.Show(UICommonFunctions.GetI18NString(12012, "Sample logged in successfully.") + Environment.NewLine
                                       + UICommonFunctions.GetI18NString(11724, "Sample No") + " : " + results[0].ToString());
                    }

                }
                else
                {
                    this.MessageBox.Show(UICommonFunctions.GetI18NString(12011, "Unable to login Sample"));
                }

            }
            else
            {
               this.MessageBox.Show(UICommonFunctions.GetI18NString(12011, "Unable to login Sample"));
            }
            // These keys are cleared after every login attempt that did not throw, so the next
            // login starts without a leftover batch number or answer.
            Session["ModifiedLoginBatch"] = null;
            Session["GeneratedLoginBatch"] = null;
            Session["Ans"] = string.Empty;
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }

    /// <summary>
    /// To Get the Available Test
    /// </summary>
    public DataSet AvailableTest(string LocCode)
    {
        // Returns the ACODE and ANAME rows of ANL_LIST that the user may see, restricted to the
        // tests linked to LocCode in LOCTESTS when one is given. It returns an empty DataSet when
        // no user is signed in.
        Database theConnection;
        DataSet ds = new DataSet();
        StringBuilder strQuery = new StringBuilder();
        try
        {
            if (AuthenticateObject != null)
            {
                theConnection = AuthenticateObject.CreateDatabase();
                CommonFunctions cfBusiness = new CommonFunctions(theConnection);
                string anlOwnerWhereClause = cfBusiness.BuildOwnerQuery4User(AuthenticateObject.UserID, CommonFunctions.QueryType.ANALYSIS);
                string sampOwnerWhereClause = cfBusiness.BuildOwnerQuery4User(AuthenticateObject.UserID, CommonFunctions.QueryType.SAMPLE);

                //Get the where clause if the business states configured
                string whereClause = BusinessStateMgmt.GetActiveStateQuery("ANALYSIS", theConnection);

                // With no location, and with owner clauses "A" and "S" and state clause "T", the
                // query is "SELECT ACODE, ANAME FROM ANL_LIST  WHERE ( A OR S ) AND (T) ORDER BY
                // ACODE ". The sample owner clause is added only when the analysis owner clause is
                // non-empty.
                if (string.IsNullOrEmpty(LocCode))
                {
                    strQuery.Length = 0;
                    strQuery.Append("SELECT ACODE, ANAME FROM ANL_LIST ");
                    if (!string.IsNullOrEmpty(anlOwnerWhereClause))
                    {
                        if (!string.IsNullOrEmpty(whereClause))
                        {
                            strQuery.Append(string.Format(" WHERE ( {0} OR {1} ) AND ({2}) ORDER BY ACODE ", anlOwnerWhereClause, sampOwnerWhereClause, whereClause));
                        }
                        else
                        {
                            strQuery.Append(string.Format(" WHERE ( {0} OR {1} ) ORDER BY ACODE ", anlOwnerWhereClause, sampOwnerWhereClause));
                        }
                    }
                    else if(!string.IsNullOrEmpty(whereClause))
                    {
                        strQuery.Append(string.Format(" WHERE {0} ORDER BY ACODE ", whereClause));
                    }
                    else
                    {
                        strQuery.Append(string.Format(" ORDER BY ACODE "));   
                    }

                    ds = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQuery.ToString(), AuthenticateObject.DatabaseType));
                }
                else
                {
                    strQuery.Length = 0;
                    // With a location the extra conditions are joined with AND onto the inner
                    // join's ON clause instead of a WHERE clause; apostrophes in LocCode are
                    // doubled.
                    strQuery.Append("Select ANL_LIST.ACODE, ANL_LIST.ANAME from ANL_LIST inner join LOCTESTS on LOCTESTS.ACODE = ANL_LIST.ACODE and LOCTESTS.LOCCODE = '" + LocCode.Replace("'", "''") + "' ");
                    if (!string.IsNullOrEmpty(anlOwnerWhereClause))
                    {
                        if (!string.IsNullOrEmpty(whereClause))
                        {
                            strQuery.Append(String.Format(" AND ( {0} OR {1} ) AND ({2}) ORDER BY ANL_LIST.ACODE ", anlOwnerWhereClause, sampOwnerWhereClause, whereClause));
                        }
                        else
                        {
                            strQuery.Append(String.Format(" AND ( {0} OR {1} ) ORDER BY ANL_LIST.ACODE ", anlOwnerWhereClause, sampOwnerWhereClause));
                        }
                    }
                    else if(!string.IsNullOrEmpty(whereClause))
                    {
                        strQuery.Append(string.Format(" AND {0} ORDER BY ANL_LIST.ACODE ", whereClause));
                    }
                    else
                    {
                        strQuery.Append(string.Format(" ORDER BY ANL_LIST.ACODE "));
                    }

                    ds = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQuery.ToString(), AuthenticateObject.DatabaseType));
                }
            }
            return ds;

        }
        catch (Exception ex)
        {
            // The text in strQuery is attached as LASTSQL so the logged error shows the query that
            // failed.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strQuery.ToString(), AuthenticateObject.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strQuery.ToString(), AuthenticateObject.DatabaseType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// To Add Tests
    /// </summary>
    public void AddTests()
    {
        try
        {
            // Adds the ACODEs in DtACode and the code typed in TxtACode to the first sample's
            // analyses. It then rebinds the selected grid from the "SelectedTest" table produced
            // by the analyses' XML. Nothing happens without a signed-in user or a session sample
            // group.
            if (AuthenticateObject != null)
            {
                LWSIMCServer.SampleGroup logSamps = (SampleGroup)Session["logSamps"];
                if (logSamps != null)
                {
                    LWSIMCServer.AssignedAnalyses analysis = (LWSIMCServer.AssignedAnalyses)logSamps.Samps[0].Analyses;
                    if (DtACode != null)
                    {
                        foreach (DataRow dr in DtACode.Rows)
                        {
                            analysis.Add(Convert.ToString(dr["ACODE"]));
                        }
                    }
                    if (!string.IsNullOrEmpty(TxtACode.Text))
                    {
                        analysis.Add(Convert.ToString(TxtACode.Text).Trim());
                    }
                    DataSet dsAssignedAnalysis = new DataSet();
                    StringReader strStrReader = new StringReader(analysis.WriteToXML().ToString());
                    dsAssignedAnalysis.ReadXml(strStrReader);                        
                    // Binding null first clears the grid, so no rows from the earlier source
                    // remain before the new table is bound.
                    SelectTestGridView.DataSource = null;
                    SelectTestGridView.DataBind();
                    SelectTestGridView.DataSource = dsAssignedAnalysis.Tables["SelectedTest"];
                    SelectTestGridView.DataBind(); 
                    logSamps.Samps[0].Analyses = analysis;
                    Session["logSamps"] = logSamps;
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To remove the Tests
    /// </summary>
    protected void RemoveTests()
    {
        try
        {
            // Rebinds the selected grid from the analyses the first sample already holds; no
            // analysis is taken out here. An empty or missing "SelectedTest" table leaves the grid
            // unbound. Session["logSamps"] must be set, or the Samps access throws.
            LWSIMCServer.SampleGroup logSamps = (SampleGroup)Session["logSamps"];
            LWSIMCServer.AssignedAnalyses analysis = logSamps.Samps[0].Analyses;
            if (analysis != null)
            {

                DataSet dsAssignedAnalysis = new DataSet();
                StringReader strStrReader = new StringReader(analysis.WriteToXML().ToString());
                dsAssignedAnalysis.ReadXml(strStrReader);
                if (dsAssignedAnalysis.Tables["SelectedTest"] != null)
                {
                    SelectTestGridView.DataSource = dsAssignedAnalysis.Tables["SelectedTest"];
                    SelectTestGridView.DataBind();
                    if (dsAssignedAnalysis.Tables["SelectedTest"].Rows.Count == 0)
                    {
                        SelectTestGridView.DataSource = null;
                        SelectTestGridView.DataBind();
                    }
                }
                else
                {
                    SelectTestGridView.DataSource = null;
                    SelectTestGridView.DataBind();
                }
                logSamps.Samps[0].Analyses = analysis;
                Session["logSamps"] = logSamps;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To Delete the Session
    /// </summary>
    [WebMethod]
    public static void DeleteSession()
    {
        // Static page method that marks the current workstation's session inactive through
        // WebAuthentication.DeleteSession. Errors, including a missing WorkStationId, are logged
        // and not passed to the caller.
        try
        {
            /*-- Begin Set the Session Inactive --*/
            WebAuthentication strAuthenticateFunction = (WebAuthentication)HttpContext.Current.Session["authenticateObject"];
            if (strAuthenticateFunction != null)
            {
                strAuthenticateFunction.DeleteSession(System.Web.HttpContext.Current.Session["WorkStationId"].ToString(), strAuthenticateFunction.DatabaseName);
            }
            /*-- End Set the Session Inactive --*/
        }
        catch (Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }

    /// <summary>
    /// Sets the help file information for the page from help maps
    /// </summary>
    private void showHelp()
    {
        try
        {
            // The cast assumes the page runs under MasterPage_MasterPage; any failure is only
            // logged, so the page still loads without a help link.
            string helpLinkValue = HelpMaps.GetHtmlHelpLink(HelpMaps.HelpMapIds.SAMPLE_LOGIN_HELPID);
            ((MasterPage_MasterPage)this.Page.Master).LitHelpLinkText = helpLinkValue;
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }

    /// <summary>
    /// to load i18n Strings
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {

            // Convert.ToInt32 turns a missing SelLanguageId into 0. Each call passes a text id and
            // an English fallback, and LoadI18NStrings runs twice on a first load.
            LWPlatform.Localize objLocalize = new LWPlatform.Localize();
            int languageID = Convert.ToInt32(Session["SelLanguageId"]);

            LblLocationCode.Text = objLocalize.GetLocalText(languageID, 11223, "Select Location Code");
            LblTemplate.Text = objLocalize.GetLocalText(languageID, 12350, "Select Template");
            LblSampleDetails.Text = objLocalize.GetLocalText(languageID, 12351, "Sample Details");
            LblTests.Text = objLocalize.GetLocalText(languageID, 12352, "Tests");
            LblComment.Text = objLocalize.GetLocalText(languageID, 11670, "Comment");
            LblSampleDetails.ToolTip = objLocalize.GetLocalText(languageID, 12351, "Sample Details");
            LblTests.ToolTip = objLocalize.GetLocalText(languageID, 12352, "Tests");
            LblComment.ToolTip = objLocalize.GetLocalText(languageID, 11670, "Comment");
            AvailTestsLabel.Text = objLocalize.GetLocalText(languageID, 12353, "Tests Available");
            CurTestsSelectedLabel.Text = objLocalize.GetLocalText(languageID, 12354, "Current Tests Selected");
            LblReport.Text = objLocalize.GetLocalText(languageID, 11605, "Report ");
            LblLabel.Text = objLocalize.GetLocalText(languageID, 9416, "Label");
            this.Title = UICommonFunctions.GetI18NString(6614, "Sample Login");
            Session["CurrPageName"] = objLocalize.GetLocalText(languageID, 12186, "Sample");
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }

    /// <summary>
    /// Runs before the page's controls are built, so the session culture applies to all parsing and
    /// formatting in this request. That includes the CurrentCulture number conversions in
    /// GenerateSample. CreateSpecificCulture turns a neutral name such as "fr" into a specific one
    /// for CurrentCulture, while UI text uses the name as given.
    /// </summary>
    protected override void InitializeCulture()
    {
        string culture = (string)Session["CultureName"];
        if (!string.IsNullOrEmpty(culture))
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
        }
        base.InitializeCulture();
    }

    /// <summary>
    /// Gets the location code list.
    /// </summary>
    /// <param name="prefixText">The text entered in the location code.</param>
    /// <param name="count">Count of search results.</param>
    /// <returns>A string array containing the locationcode and description.</returns>
    [System.Web.Script.Services.ScriptMethod]
    [WebMethod]
    public static string[] GetLocationCodeList(string prefixText, int count)
    {
        // Autocomplete source for the location code box: the prefix is trimmed, upper-cased and
        // has apostrophes doubled, so " ab" becomes LIKE 'AB%'. Each hit is "LOCCODE | DESCR".
        // count only sets the list's starting capacity and does not cap the results. These first
        // lines run before the try, so a missing session object reaches the caller.
        List<string> locations = new List<string>(count);
        WebAuthentication authenticateObject = (WebAuthentication)HttpContext.Current.Session["authenticateObject"];
        Database theConnection = authenticateObject.CreateDatabase();
        string strQuery = string.Empty;
        try
        {
            strQuery = "SELECT LOCCODE, DESCR FROM LOCLIST WHERE LOCCODE LIKE '" + prefixText.Trim().ToUpper().Replace("'", "''") + "%'";
            SIMC objSIMC = new SIMC(authenticateObject.UserInitials, authenticateObject.Password, authenticateObject.DatabaseName, authenticateObject.DatabaseType, authenticateObject.UserID, authenticateObject.CreateDatabase());
            DataTable objLocationTable = objSIMC.GetLocationCodeTableByOwnership(CommonFunctions.GetCommandString(strQuery, authenticateObject.DatabaseType));
            if (objLocationTable != null)
            {
                foreach (DataRow dr in objLocationTable.Rows)
                {
                    locations.Add(Convert.ToString(dr["LOCCODE"]) + " | " + Convert.ToString(dr["DESCR"]));
                }
            }
        }
        catch (Exception ex)
        {
            // A signed-out caller is redirected to the login page; otherwise the exception, with
            // LASTSQL, goes to WebExceptionHandler, and whatever was collected before the failure
            // is still returned.
            if (HttpContext.Current.Session["UserName"] == null)
            {
                HttpContext.Current.Response.Redirect("../Login.aspx");
            }
            else
            {
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strQuery, authenticateObject.DatabaseType));
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strQuery, authenticateObject.DatabaseType);
                }
                WebExceptionHandler webExceptionHandler = new WebExceptionHandler(ex, theConnection, "LWWebTop", "", "", authenticateObject);
            }

        }
        return locations.ToArray();
    }

    /// <summary>
    /// get the ACODE List
    /// </summary>
    /// <param name="prefixText"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    [WebMethod]
    [System.Web.Script.Services.ScriptMethod]
    public static string[] GetACodeList(string prefixText, int count)
    {
        // Autocomplete source for test codes: a prefix "ph" becomes the condition " ACODE LIKE
        // 'PH%'". That condition is ANDed with the same owner and business-state clauses used by
        // AvailableTest. Each hit is returned as "ACODE | ANAME".
        List<string> acodeList = new List<string>(count);
        StringBuilder strQueryBuilder = new StringBuilder();
        Database theConnection;
        WebAuthentication authenticateObject = (WebAuthentication)HttpContext.Current.Session["authenticateObject"];

        //Get the connection string object
        theConnection = authenticateObject.CreateDatabase();
        try
        {
            CommonFunctions cfBusiness = new CommonFunctions(theConnection);
            string strAcodeSearch = " ACODE LIKE " + "'" + prefixText.Trim().ToUpper().Replace("'", "''") + "%'";
            strQueryBuilder.Length = 0;
            strQueryBuilder.Append("SELECT ACODE, ANAME FROM ANL_LIST ");
            string anlOwnerWhereClause = cfBusiness.BuildOwnerQuery4User(authenticateObject.UserID, CommonFunctions.QueryType.ANALYSIS);
            string sampOwnerWhereClause = cfBusiness.BuildOwnerQuery4User(authenticateObject.UserID, CommonFunctions.QueryType.SAMPLE);
            //Get the where clause if the business states configured
            string whereClause = BusinessStateMgmt.GetActiveStateQuery("ANALYSIS", theConnection);

            if (!string.IsNullOrEmpty(anlOwnerWhereClause))
            {
                if (!string.IsNullOrEmpty(whereClause))
                {
                    // With owner clauses "A" and "S" and state clause "T", the tail reads " WHERE
                    // ( A OR S ) AND (T) AND ( ACODE LIKE 'PH%') ORDER BY ACODE ".
                    strQueryBuilder.Append(string.Format(" WHERE ( {0} OR {1} ) AND ({2}) AND ({3}) ORDER BY ACODE ", anlOwnerWhereClause, sampOwnerWhereClause, whereClause, strAcodeSearch));
                }
                else
                {
                    strQueryBuilder.Append(string.Format(" WHERE ( {0} OR {1} ) AND ({2}) ORDER BY ACODE ", anlOwnerWhereClause, sampOwnerWhereClause, strAcodeSearch));
                }
            }
            else if(!string.IsNullOrEmpty(whereClause))
            {
                strQueryBuilder.Append(string.Format(" WHERE {0} AND {1} ORDER BY ACODE ", whereClause, strAcodeSearch));
            }
            else
            {
                strQueryBuilder.Append(string.Format(" WHERE {0} ORDER BY ACODE ", strAcodeSearch));
            }

            System.Data.DataSet dsAcode = theConnection.ExecuteDataSet(CommandType.Text, (CommonFunctions.GetCommandString(strQueryBuilder.ToString(), authenticateObject.DatabaseType)));
            if (dsAcode != null)
            {
                foreach (DataRow dr in dsAcode.Tables[0].Rows)
                {
                        acodeList.Add(Convert.ToString(dr["ACODE"]) + " | " + Convert.ToString(dr["ANAME"]));
                }
            }
        }
        catch (Exception ex)
        {
            if (HttpContext.Current.Session["UserName"] == null)
            {
                HttpContext.Current.Response.Redirect("../Login.aspx");
            }
            else
            {
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strQueryBuilder.ToString(), authenticateObject.DatabaseType));
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strQueryBuilder.ToString(), authenticateObject.DatabaseType);
                }
                WebExceptionHandler webExceptionHandler = new WebExceptionHandler(ex, theConnection, "LWWebTop", "", "", authenticateObject);
            }
        }
        return acodeList.ToArray();
    }

    /// <summary>
    /// adds the exception to the database by error logger
    /// </summary>
    /// <param name="ex"></param>
    private void LogErrorToDB(Exception ex)
    {
        // Sends a signed-out user to the login page; otherwise the WebExceptionHandler constructor
        // does the recording, and the instance is not used afterwards.
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
        }
        else
        {
            WebAuthentication authenticateObject = (WebAuthentication)Session["authenticateObject"];
            //Get the connection string object
            Database theConnection = authenticateObject.CreateDatabase();
            WebExceptionHandler webExceptionHandler = new WebExceptionHandler(ex, theConnection, "LWWebTop", "", "", authenticateObject);
        }
    }

    /// <summary>
    /// Perform Impersonation entry
    /// </summary>
    void ImpersonationEntry()
    {
        try
        {
            // Reads the BARTENDER_DOMAIN, BARTENDER_USERNAME and BARTENDER_PASSWORD options into
            // the impersonation fields. An option with no row leaves its field unchanged, which on
            // a fresh request is an empty string.
            IDataReader reader = null;
            theConnection = AuthenticateObject.CreateDatabase();
            if (theConnection != null)
            {
                strSQL = "SELECT SYSMGROPT, SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT IN ('BARTENDER_DOMAIN', 'BARTENDER_USERNAME','BARTENDER_PASSWORD')";
                // The while loop is the body of the using statement, so the reader is disposed
                // once all rows have been read or an exception leaves the loop.
                using (reader = theConnection.ExecuteReader(CommandType.Text, (CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType))))
                while (reader.Read())
                {
                    if (Convert.ToString(reader["SYSMGROPT"]) == "BARTENDER_DOMAIN")
                    {
                        strDomainName = Convert.ToString(reader["SYSMGRVAL"]);
                    }
                    else if (Convert.ToString(reader["SYSMGROPT"]) == "BARTENDER_USERNAME")
                    {
                        strDomainUserName = Convert.ToString(reader["SYSMGRVAL"]);
                    }
                    else if (Convert.ToString(reader["SYSMGROPT"]) == "BARTENDER_PASSWORD")
                    {
                        strDomainPassword = Convert.ToString(reader["SYSMGRVAL"]);
                    }
                }                    
            }
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, AuthenticateObject.DatabaseType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// To Generate the Sample
    /// </summary>
    void GenerateSample()
    {
        // Prepares the session sample group for login: it syncs analyses from the selected grid,
        // applies template field values, sets the comment, and chooses the receipt and label
        // options. With an editable batch number it only opens BatchNumWindow; otherwise it
        // assigns the generated batch and calls SaveSampleInfo at once. Errors are logged, not
        // thrown.
        Database theConnection = null;
        try
        {
            // Runs first so the analyses saved match the rows now shown in the selected grid.
            this.PrepareAnalysisToSave();
            List<Template> templateList = DynamicUI.UpdateTemplateList();
            if (AuthenticateObject != null)
            {
                theConnection = AuthenticateObject.CreateDatabase();
            }
            LWSIMCServer.SampleGroup logSamps = new LWSIMCServer.SampleGroup((UserInfo)Session["UserInfo"], theConnection);
            logSamps = (SampleGroup)Session["logSamps"];
            if (logSamps != null)
            {
                // ViewState report, label and format values are overwritten on every pass, so the
                // last template entry decides them. An empty list leaves the earlier values in
                // place.
                foreach (Template template in templateList)
                {
                    if (template.ReportTemplateFileName != null)
                    {
                        ViewState["ReportTemplateFileName"] = template.ReportTemplateFileName;
                    }
                    else
                    {
                        ViewState["ReportTemplateFileName"] = "SampleReceipt.rpt";
                    }

                    if (template.LabelName != null)
                    {
                        ViewState["LabelName"] = template.LabelName;
                    }
                    else
                    {
                        ViewState["LabelName"] = "SampleLabel.btw";
                    }
                    if (template.LabelFormat != null)
                    {
                        ViewState["LabelFormat"] = template.LabelFormat;
                    }
                    else
                    {
                        ViewState["LabelFormat"] = "1 per Sample";
                    }

                    if (template.TableName != "SUSERFLDS")
                    {
                        List<System.Reflection.PropertyInfo> strPropertyList = new List<System.Reflection.PropertyInfo>();
                        strPropertyList.AddRange(typeof(LWSIMCServer.Sample).GetProperties());
                        // Finds the Sample property whose name equals FieldName ignoring case;
                        // fields with no matching property are skipped.
                        System.Reflection.PropertyInfo strResult = strPropertyList.Find(p => (template.FieldName.ToUpper()).Equals(p.Name.ToUpper()));

                        if (strResult != null)
                        {
                            // Keeps only the text after the last dot of the type name and prefixes
                            // "System.", so a Decimal property yields "System.Decimal" for the
                            // branches below.
                            string prop = (logSamps.Samps[0] + "." + strResult.PropertyType).ToString();
                            prop = "System." + prop.Substring(prop.LastIndexOf(".") + 1, prop.Length - (prop.LastIndexOf(".") + 1)).Trim();
                            if (template.FieldType == "System.DateTime")
                            {
                                // Date fields are detected by the template's FieldType, not the
                                // property type. DateTime.Parse reads the text in the current
                                // culture, since ToString on a string returns the string itself.
                                strResult.SetValue(logSamps.Samps[0], DateTime.Parse(template.FieldValue.ToString(CultureInfo.InvariantCulture)), null);
                            }
                            else if (template.ControlType == "CheckBox")
                            {
                                strResult.SetValue(logSamps.Samps[0], Convert.ToBoolean(template.FieldValue), null);
                            }
                            else if (prop == "System.Int16" || prop == "System.Int32" || prop == "System.Int64")
                            {

                                // Integer text is cut at the first dot, so "12.7" is stored as 12,
                                // not rounded.
                                strResult.SetValue(logSamps.Samps[0], int.Parse(template.FieldValue.ToString().Split('.')[0].ToString()), null);

                            }
                            else if (prop == "System.Decimal")
                            {
                                // Decimal, double and single values are read in the culture set by
                                // InitializeCulture, so "1,5" is one and a half under a culture
                                // that uses a comma as decimal separator.
                                strResult.SetValue(logSamps.Samps[0], Convert.ToDecimal(template.FieldValue, CultureInfo.CurrentCulture), null);
                            }
                            else if (prop == "System.Double")
                            {
                                strResult.SetValue(logSamps.Samps[0], Convert.ToDouble(template.FieldValue, CultureInfo.CurrentCulture), null);
                            }
                            else if (prop == "System.Single")
                            {
                                strResult.SetValue(logSamps.Samps[0], Convert.ToSingle(template.FieldValue, CultureInfo.CurrentCulture), null);
                            }
                            else
                            {
                                // Any other property gets the raw text, upper-cased with ToUpper
                                // when the template asks for it.
                                strResult.SetValue(logSamps.Samps[0], template.Upper ? template.FieldValue.ToUpper() : template.FieldValue, null);
                            }
                        }
                    }
                    else
                    {
                        // User fields are matched by name ignoring case, and each user field with
                        // that name receives the value.
                        foreach (LWSIMCServer.UserField strUserFiled in logSamps.Samps[0].SampleUserFields)
                        {
                            if (strUserFiled.Name.ToUpper() == template.FieldName.ToUpper())
                            {
                                strUserFiled.CurrentValue = template.Upper ? template.FieldValue.ToUpper() : template.FieldValue;
                            }
                        }
                    }
                }
                // Text in the box replaces the first comment or adds a new one; an empty box
                // removes every comment from the sample.
                if (!string.IsNullOrEmpty(CommentTextBox.Text))
                {
                    // Save the Comments
                    if (logSamps.Samps[0].TheComments.Count > 0)
                    {
                        logSamps.Samps[0].TheComments[0].TheComment = CommentTextBox.Text;
                    }
                    else
                    {
                        UserInfo userInfo = new UserInfo(AuthenticateObject.UserInitials, AuthenticateObject.DatabaseName, AuthenticateObject.DatabaseType, AuthenticateObject.CreateDatabase());
                        logSamps.Samps[0].TheComments.Add(new Comment(userInfo, theConnection, Convert.ToString(CommentTextBox.Text), 0));
                    }                        
                }
                else
                {
                    logSamps.Samps[0].TheComments.Clear();
                }
                if (AuthenticateObject != null)
                {
                    // The generated batch is kept in Session["GeneratedLoginBatch"] because
                    // BatchNumberModification_ButtonClicked requires it there on a later postback.
                    string generatedLoginBatch = LoginBatchGenerator.GetLoginBatchID(theConnection);
                    Session["GeneratedLoginBatch"] = generatedLoginBatch;
                    bool isModifyBatchNumField = LoginBatchGenerator.CheckBatchNumModifySetting(theConnection);

                    // A hidden checkbox always counts as unchecked, so the receipt and label steps
                    // run only when their option is shown and ticked.
                    if (ReceiptCheckBox.Visible)
                    {
                        if (ReceiptCheckBox.Checked)
                        {
                            Session["showRept"] = true;

                        }
                        else
                        {
                            Session["showRept"] = false;
                        }
                    }
                    else
                        Session["showRept"] = false;
                    if (LabelCheckBox.Visible)
                    {
                        if (LabelCheckBox.Checked)
                        {
                            Session["showLabel"] = true;
                        }
                        else
                        {
                            Session["showLabel"] = false;
                        }
                    }
                    else
                        Session["showLabel"] = false;
                    if (isModifyBatchNumField)
                    {
                        // The sample group is saved to session before the window opens, because
                        // the login then continues in BatchNumberModification_ButtonClicked on a
                        // later postback.
                        Session["logSamps"] = logSamps;
                        BatchNumWindow.BatchNumber = generatedLoginBatch;
                        BatchNumWindow.DatabaseCon = theConnection;
                        BatchNumWindow.Display();
                    }
                    else
                    {
                        logSamps.Samps[0].LogBatch = generatedLoginBatch;
                        Session["logSamps"] = logSamps;
                        Session["Ans"] = "OK";
                        this.SaveSampleInfo();
                    }
                }
                else
                {
                    MessageBox.Show(UICommonFunctions.GetI18NString(12011, "Unable to login Sample"));
                }
            }
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }       

    /// To Check have all checkboxes = true
    private void SelectAllCheckBox(string source)
    {
        try
        {
            // Sets the header checkbox of the grid named by source to true only when no row's
            // Select value reads "FALSE"; an empty grid leaves it true. The source is compared in
            // upper case, and any other value changes nothing.
            bool allSelected = false;
            if (!string.IsNullOrEmpty(source))
            {
                switch (source.ToUpperInvariant())
                {
                    case "SEELCTEDANALYSIS":
                        {
                            allSelected = true;
                            foreach (GridRecord gRow in SelectTestGridView.Rows)
                            {
                                if (gRow.Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("FALSE"))
                                {
                                    allSelected = false;
                                }
                            }
                            chkSelectAll.Checked = allSelected;
                            break;
                        }
                    case "ANALYSIS":
                        {
                            allSelected = true;
                            foreach (GridRecord gRow in AvailTestGridView.Rows)
                            {
                                if (gRow.Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("FALSE"))
                                {
                                    allSelected = false;
                                }
                            }
                            chkAvailSelectAll.Checked = allSelected;
                            break;
                        }
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Used to save selecetd acode's or analysis code's in viewstate's
    /// </summary>
    private void AddToSelectedTestList()
    {
        try
        {
            // Syncs the stored selected-ACODE list with the grid: ticked rows are added once,
            // unticked rows are removed, and ACODEs not on the grid keep their state.
            if (this.ViewState["SelectedTestList"] != null)
            {
                lstSelectedTest = (this.ViewState["SelectedTestList"]) as List<string>;
            }
            foreach (GridRecord gRow in SelectTestGridView.Rows)
            {

                if (gRow.Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("TRUE"))
                {
                    if (!lstSelectedTest.Contains(Convert.ToString(gRow.Items.FindItemByKey("ACODE").Value)))
                    {
                        lstSelectedTest.Add(Convert.ToString(gRow.Items.FindItemByKey("ACODE").Value));
                    }
                }
                else
                {
                    if (lstSelectedTest.Contains(Convert.ToString(gRow.Items.FindItemByKey("ACODE").Value)))
                    {
                        lstSelectedTest.Remove(Convert.ToString(gRow.Items.FindItemByKey("ACODE").Value));
                    }
                }
            }
            ViewState["SelectedTestList"] = lstSelectedTest;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Syncs the stored available-ACODE list with the available grid in the same way: ticked rows
    /// are added without duplicates, unticked rows are removed, and the result is written back to
    /// ViewState.
    /// </summary>
    private void AddToAvailableTestList()
    {
        try
        {
            if (this.ViewState["AvailableTestList"] != null)
            {
                lstAvailableTest = (this.ViewState["AvailableTestList"]) as List<string>;
            }
            foreach (GridRecord gRow in AvailTestGridView.Rows)
            {

                if (gRow.Items.FindItemByKey("Select").Value.ToString().ToUpper().Equals("TRUE"))
                {
                    if (!lstAvailableTest.Contains(Convert.ToString(gRow.Items.FindItemByKey("ACODE").Value)))
                    {
                        lstAvailableTest.Add(Convert.ToString(gRow.Items.FindItemByKey("ACODE").Value));
                    }
                }
                else
                {
                    if (lstAvailableTest.Contains(Convert.ToString(gRow.Items.FindItemByKey("ACODE").Value)))
                    {
                        lstAvailableTest.Remove(Convert.ToString(gRow.Items.FindItemByKey("ACODE").Value));
                    }
                }
            }
            ViewState["AvailableTestList"] = lstAvailableTest;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion

    #region Event Handler

    /// <summary>
    /// Handles the Load event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Signed-out users go to the login page, and users without rights to this page go to
            // Home. Everything else assumes a signed-in session.
            if (Session["UserName"] == null)
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {

                //To Check the Page Access Privileges
                Session["PageName"] = "Single Sample";
                Session["MainMenu"] = "Login";
                ConfigurationSettings config = ConfigurationSettings.getInstance();
                string pagepath = "/SampleLogin/SampleLogin.aspx".ToUpperInvariant();
                if (!config.CheckPrivileges(pagepath))
                {
                    Response.Redirect("~/LWPages/Home.aspx");
                }
                showHelp();

                if (LocCodeTextBox.Text == "")
                {
                    Session["SelLocCode"] = "";
                }

                // Handlers added in code are not kept between requests, so these subscriptions are
                // made again on every load, before the postback events that use them are raised.
                this.BatchNumWindow.ButtonClicked += new System.EventHandler(this.BatchNumberModification_ButtonClicked);
                this.MsgConfirmationBox.ButtonClicked += new System.EventHandler(this.MsgConfirmationBox_ButtonClicked);

                LocCodeTextBox.Attributes.Clear();
                // Pressing Enter in the location box clicks the hidden button by its client id,
                // which runs button_Click. The attributes are cleared first so each load sets them
                // again once.
                LocCodeTextBox.Attributes["onKeyDown"] = "javascript: if (IsEnterKeyFiredOnLocTextBox(event)) document.all.ctl00_ContentPlaceHolder3_button.click();";
                LocCodeTextBox.Attributes.Add("autocomplete", "off");

                TxtACode.Attributes.Clear();
                TxtACode.Attributes["onKeyDown"] = "javascript: if (IsEnterKeyFiredOnACodeTextBox(event)) document.all.ctl00_ContentPlaceHolder3_btnAcode.click();";
                TxtACode.Attributes.Add("autocomplete", "off");

                LoadI18NStrings();

                // The first load builds the test tables and empty ticked lists, fills the template
                // list with "--Select--" at index 0, and reselects the last-used template.
                // Postbacks instead rebind the grids from ViewState.
                if (!IsPostBack)
                {
                 LogInButton1.ImageUrl = "../images/" + System.Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Login_Reg.gif";
                LogInButton1.Attributes.Add("onmouseover", "this.src='../images/" + System.Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Login_Hov.gif';");
                LogInButton1.Attributes.Add("onmouseout", "this.src='../images/" + System.Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Btn_Login_Reg.gif';");
                    LoadI18NStrings();
                    //Set the column captions
                    if (AvailTestGridView.Rows.Count > 0)
                    {
                        AvailTestGridView.Columns[1].Header.Text = UICommonFunctions.GetI18NString(324, "Analysis Code");
                        AvailTestGridView.Columns[2].Header.Text = UICommonFunctions.GetI18NString(621, "Analysis Name");

                    }

                    BindDataSource();

                    lstAvailableTest = new List<string>();
                    lstSelectedTest = new List<string>();
                    ViewState["AvailableTestList"] = lstAvailableTest;
                    ViewState["SelectedTestList"] = lstSelectedTest;
                   
                    Template template = new Template();
                    using (DataTable Templatenames = template.GetTemplateNames(this.AuthenticateObject.DatabaseName))
                    {
                      
                        if (Templatenames != null)
                        {
                            TemplateDropDown.DataSource = Templatenames;
                            TemplateDropDown.DataValueField = "KEY3";
                            TemplateDropDown.DataTextField = "KEY3";
                            TemplateDropDown.DataBind();
                        }
                        // "--Select--" is the sentinel that every template check in this page
                        // compares against to mean no template.
                        TemplateDropDown.Items.Insert(0, "--Select--");
                        Template templateon = new Template();
                        TemplateDropDown.ClearSelection();
                        // The returned name must match a list item's text, since FindByText is
                        // used to select it.
                        string templateext = templateon.SetLastAccessSampleTemplate();
                        if (templateext != "")
                        {
                            TemplateDropDown.Items.FindByText(templateext.Trim()).Selected = true;
                            LoadDynamicUI();
                        }
                      }
                }
                else
                {
                    #region "Available Anlyasis grid"
                    // Rebinding from ViewState gives the grids their rows again on each postback,
                    // so handlers such as btnSelectAvail_Click can read DataSource within the same
                    // request.
                    if (this.ViewState["AvailableTest"] != null)
                    {
                        AvailTestGridView.DataSource = (ViewState["AvailableTest"] as DataTable);
                        AvailTestGridView.DataBind();
                    }
                    #endregion

                    #region "Selected Anlyasis grid"
                    if (this.ViewState["SelectedTest"] != null)
                    {
                        SelectTestGridView.DataSource = (ViewState["SelectedTest"] as DataTable);
                        SelectTestGridView.DataBind();
                    }
                    #endregion
                    // The dynamic form is rebuilt on every postback so its controls exist again
                    // before the click handlers read them.
                    LoadDynamicUI();
                }
                FilterDataGrid.RowSelected += new FilterDataGrid.FilterGridRowEventHandler(this.FilterDataGrid_RowSelected);
                CommentTextBox.MaxLength = 1024;
                ScriptManager.RegisterStartupScript(this, GetType(), "aaaa", "SetSize();", true);
            }
        }
        catch (Exception ex)
        {
            // Display the exception information and some additional data.
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// Populate the default tests if any
    /// </summary>
    private void PopulateDefaultAnalysis()
    {
        // Builds a table of the session sample group's analyses for the selected grid. A row shows
        // the study group code when it is non-empty and does not start with "$"; otherwise it
        // shows the analysis code. So "SG1" shows SG1, while "$X" or "" shows the analysis code.
        try
        {
            //Initiate Data Table
            DataTable dt = new DataTable();

            if (Session["logSamps"] != null)
            {
                LWSIMCServer.SampleGroup logSamps = (SampleGroup)Session["logSamps"];
                foreach (LWSIMCServer.Sample samps in logSamps.Samps)
                {
                    IEnumerable<AssignedAnalysis> query = from C in samps.Analyses select C;

                    foreach (AssignedAnalysis assignedAnalysisRow in query)
                    {
                        //Populate the Grid
                        DataRow dr = dt.NewRow();
                        if (assignedAnalysisRow.StudyGroupCode.StartsWith("$"))
                        {
                            dr[0] = assignedAnalysisRow.AnalysisCode;
                            dr[1] = assignedAnalysisRow.AnalysisName;
                            dt.Rows.Add(dr);
                        }
                        //Studygroup Exists
                        else if (!string.IsNullOrEmpty(assignedAnalysisRow.StudyGroupCode))
                        {
                            dr[0] = assignedAnalysisRow.StudyGroupCode;
                            dr[1] = assignedAnalysisRow.AnalysisName;
                            dt.Rows.Add(dr);
                        }
                        else
                        {
                            dr[0] = assignedAnalysisRow.AnalysisCode;
                            dr[1] = assignedAnalysisRow.AnalysisName;
                            dt.Rows.Add(dr);
                        }
                    }
                }
                //Bind Grid
                SelectTestGridView.DataSource = dt;
                SelectTestGridView.DataBind();
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Binds the given data source.
    /// </summary>
    private void BindDataSource()
    {
        try
        {             
            // Creates both test tables, fills the available one from AvailableTest with every
            // Select value false, and binds both grids. The filled table also becomes
            // ViewState["AvailableAnalysis"], the master list that the LOCCODE branch of
            // AddToSelecedTest copies back. With no rows returned, the grids stay unbound and
            // AvailableAnalysis is not set.
            System.Data.DataSet ds = new DataSet();

            DataColumn[] prm = new DataColumn[1];
            DtACode = new DataTable("ANALYSIS");

            DtACode.Columns.Add(new DataColumn("Select", typeof(bool)));
            DataColumn colACode = new DataColumn("ACODE");
            DtACode.Columns.Add(colACode);
            colACode = new DataColumn("ANAME");
            DtACode.Columns.Add(colACode);

            prm[0] = DtACode.Columns[1];
            DtACode.PrimaryKey = prm;

            ViewState["AvailableTest"] = DtACode;

            prm = new DataColumn[1];
            dtSelectedTest = new DataTable("SEELCTEDANALYSIS");
            dtSelectedTest.Columns.Add(new DataColumn("Select", typeof(bool)));
            DataColumn anaCode = new DataColumn("ACODE");
            dtSelectedTest.Columns.Add(anaCode);
            DataColumn anaName = new DataColumn("ANAME");
            dtSelectedTest.Columns.Add(anaName);

            prm[0] = dtSelectedTest.Columns[1];
            dtSelectedTest.PrimaryKey = prm;
           ViewState["SelectedTest"] = dtSelectedTest;

            ds = AvailableTest(string.Empty);
            if (ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                        DataRow newRow = DtACode.NewRow();
                        //Used to fill available Analysis Template
                        newRow[0] = false;
                        newRow[1] = ds.Tables[0].Rows[i][0];
                        newRow[2] = ds.Tables[0].Rows[i][1];
                        DtACode.Rows.Add(newRow);
                }
                AvailTestGridView.DataSource = DtACode;
                AvailTestGridView.DataBind();
                SelectTestGridView.DataSource = dtSelectedTest;
                SelectTestGridView.DataBind();

                if (ViewState["AvailableAnalysis"] != null)
                {
                    (ViewState["AvailableAnalysis"] as DataTable).Rows.Clear();
                    ViewState["AvailableAnalysis"] = DtACode;
                }
                else
                {
                    ViewState["AvailableAnalysis"] = DtACode;
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Performs the select all check functionality for available tests available.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The instance containing the event data.</param>
    protected void AvailTestCheckBoxClicked(object sender, EventArgs e)
    {
        try
        {
            // Sets every row's Select value in the stored available table to the header checkbox
            // state. It then empties the ticked list and, when checked, rebuilds it from the grid
            // rows. With no rows, the header checkbox is simply unchecked.
            DataTable dt = ViewState["AvailableTest"] as DataTable;
            if (sender != null && dt != null && dt.Rows.Count > 0)
            {
                for (int value = 0; value < dt.Rows.Count; value++)
                {
                    dt.Rows[value][0] = (sender as CheckBox).Checked;
                }
                lstAvailableTest.Clear();
                ViewState["AvailableTestList"] = lstAvailableTest;
                if ((sender as CheckBox).Checked)
                {
                    this.AddToAvailableTestList();
                }
            }
            else
            {
                chkAvailSelectAll.Checked = false;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Performs the select all check functionality for available tests selected.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The instance containing the event data.</param>
    protected void SelectedTestCheckBoxClicked(object sender, EventArgs e)
    {
        try
        {
            // Same as AvailTestCheckBoxClicked, but for the stored selected table, its ticked list
            // and chkSelectAll.
            DataTable dt = ViewState["SelectedTest"] as DataTable;
            if (sender != null && dt != null && dt.Rows.Count > 0)
            {
                for (int value = 0; value < dt.Rows.Count; value++)
                {
                    dt.Rows[value][0] = (sender as CheckBox).Checked;
                }
                lstSelectedTest.Clear();
                ViewState["SelectedTestList"] = lstSelectedTest;
                if ((sender as CheckBox).Checked)
                {
                    this.AddToSelectedTestList();
                }
            }
            else
            {
                chkSelectAll.Checked = false;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// To add the selected tests
    /// </summary>
    /// <param name="source"></param>
    private void AddToSelecedTest(string source)
    {
        try
        {
            // Chooses the grid update by source, ignoring case: "ACODE" moves the typed code,
            // "LOCCODE" resets to the location's defaults, and "GRIDOPERATION" moves ticked rows.
            // An empty or unknown source changes nothing except the header check below.
            if (!string.IsNullOrEmpty(source))
            {
                switch (source.ToUpperInvariant())
                {
                    //To add the selected tests based on analysis code txt
                    case "ACODE":
                        {
                            string[] selectedAnalysisCode = new string[1];
                            selectedAnalysisCode[0] = TxtACode.Text;
                            UpdateAnalysisByAcode(selectedAnalysisCode);
                            break;
                        }
                    //To add the selected tests based on locad code
                    case "LOCCODE":
                        {
                            ((DataTable)ViewState["AvailableTest"]).Rows.Clear();
                            // Restores the full available list from the master copy and empties
                            // the selected list before the location's default analyses are moved
                            // across. Copy keeps the master table itself unchanged.
                            ViewState["AvailableTest"] = ((DataTable)ViewState["AvailableAnalysis"]).Copy();
                            ((DataTable)ViewState["SelectedTest"]).Rows.Clear();
                            // When Session["logSamps"] is null, the tables are reset but the grids
                            // are not rebound in this branch.
                            if (Session["logSamps"] != null)
                            {
                                LWSIMCServer.AssignedAnalyses theAssignedAnalyses = (LWSIMCServer.AssignedAnalyses)(Session["logSamps"] as LWSIMCServer.SampleGroup).Samps[0].Analyses;
                                if (theAssignedAnalyses != null && theAssignedAnalyses.Count > 0)
                                {
                                    UpdateAnalysisByLocCode(theAssignedAnalyses);
                                }
                                else
                                {
                                    SelectTestGridView.DataSource = (DataTable)ViewState["SelectedTest"];
                                    SelectTestGridView.DataBind();
                                    AvailTestGridView.DataSource = (DataTable)ViewState["AvailableTest"];
                                    AvailTestGridView.DataBind();
                                    lstAvailableTest.Clear();
                                    lstSelectedTest.Clear();
                                    ViewState["AvailableTestList"] = lstAvailableTest;
                                    ViewState["SelectedTestList"] = lstSelectedTest;
                                }
                            }
                            break;
                        }
                    //To preform add/remove operation
                    case "GRIDOPERATION":
                        {
                            UpdateAnalysisGrids();
                            break;
                        }
                }

                // The available header checkbox is cleared once every test has been moved to the
                // selected side.
                if ((ViewState["AvailableTest"] as DataTable).Rows.Count.Equals(0))
                {
                    chkAvailSelectAll.Checked = false;
                }
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Update the selected analysis into Gridview
    /// </summary>
    private void UpdateAnalysisGrids()
    {
        try
        {
            // Moves each ACODE in the available ticked list whose available row is ticked and not
            // yet selected. For list ["A", "B"] with only A ticked, A moves and B stays. Moved
            // codes are collected first and removed from the list afterwards, because the list
            // cannot change while foreach walks it.
            List<string> strRemoveAvailableTest = new List<string>();
            DataTable availableTest = (DataTable)ViewState["AvailableTest"];
            dtSelectedTest = (DataTable)ViewState["SelectedTest"];


            if (ViewState["AvailableTestList"] != null)
            {
                lstAvailableTest = (ViewState["AvailableTestList"]) as List<string>;
            }
            if (ViewState["AvailableTestList"] != null)
            {
                lstSelectedTest = (ViewState["SelectedTestList"]) as List<string>;
            }
            foreach (string strValue in lstAvailableTest)
            {
                //To Find if the selected test is there in Grid or not 
                DataRow[] drAvailableGrid = availableTest.Select("ACODE='" + strValue + "' And Select=" + true);
                DataRow[] drSelectedGrid = dtSelectedTest.Select("ACODE='" + strValue + "'");
                if (drAvailableGrid.Count() > 0 && drSelectedGrid.Length == 0)
                {

                    DataRow newRow = dtSelectedTest.NewRow();
                    // A new selected row starts ticked only when the selected grid's header
                    // checkbox is checked.
                    newRow[0] = chkSelectAll.Checked;
                    newRow[1] = Convert.ToString(drAvailableGrid[0]["ACODE"]);
                    newRow[2] = Convert.ToString(drAvailableGrid[0]["ANAME"]);
                    dtSelectedTest.Rows.Add(newRow);
                    availableTest.Rows.Remove(drAvailableGrid[0]);
                    strRemoveAvailableTest.Add(strValue);
                }
            }
            foreach (string strValue in strRemoveAvailableTest)
            {
                lstAvailableTest.Remove(strValue);
                if (!lstSelectedTest.Contains(strValue))
                {
                    //Set Selected Test List
                    lstSelectedTest.Add(strValue);
                }
            }
            SelectTestGridView.ClearDataSource();
            SelectTestGridView.DataSource = dtSelectedTest;
            SelectTestGridView.DataBind();
            AvailTestGridView.DataSource = availableTest;
            AvailTestGridView.DataBind();
            ViewState["AvailableTest"] = availableTest;
            ViewState["SelectedTest"] = dtSelectedTest;
            ViewState["AvailableTestList"] = lstAvailableTest;
            ViewState["SelectedTestList"] = lstSelectedTest;
            // Called after rebinding, so the ticked list is rebuilt from the rows now shown in the
            // available grid.
            AddToAvailableTestList();
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Update the analysis by Loc Code
    /// </summary>
    /// <param name="theAssignedAnalysesparam"></param>
    private void UpdateAnalysisByLocCode(AssignedAnalyses theAssignedAnalysesparam)
    {
        try
        {
            // First adds each analysis of the location's sample that is not already in the
            // selected table. Then every selected ACODE still present in the available table is
            // removed from it and recorded in the selected ticked list. If the location brings A
            // and B and only A is in the available table, both are shown as selected but only A
            // leaves the available table.
            DataTable availableTest = (DataTable)ViewState["AvailableTest"];
            dtSelectedTest = (DataTable)ViewState["SelectedTest"];
            if (ViewState["SelectedTestList"] != null)
            {
                lstSelectedTest = (ViewState["SelectedTestList"]) as List<string>;
            }
            if (ViewState["AvailableTestList"] != null)
            {
                lstAvailableTest = (ViewState["AvailableTestList"]) as List<string>;
            }
            LWSIMCServer.AssignedAnalyses theAssignedAnalyses = theAssignedAnalysesparam;
            foreach (LWSIMCServer.AssignedAnalysis theAssignedAnalysis in theAssignedAnalyses)
            {
               DataRow[] drSelectedGrid = dtSelectedTest.Select("ACODE='" + Convert.ToString(theAssignedAnalysis.AnalysisCode) + "'");
                if (drSelectedGrid.Length == 0)
                {
                    DataRow newRow = dtSelectedTest.NewRow();
                    /* chkSelectAll.Check sets to TRUE when checkbox is selected and FALSE when checkbox is unselected.
                    * In SelectTestGridView grid, Select column checkboxes are set to TRUE if selected else FALSE if not selected.
                    * For loc code, SelectTestGridView grid is set with the required values from the DB.
                    */
                    newRow[0] = chkSelectAll.Checked;
                    newRow[1] = theAssignedAnalysis.AnalysisCode;
                    newRow[2] = theAssignedAnalysis.AnalysisName;
                    dtSelectedTest.Rows.Add(newRow);
                }
            }
            SelectTestGridView.DataSource = dtSelectedTest;
            SelectTestGridView.DataBind();
            for (int sel = 0; sel < dtSelectedTest.Rows.Count; sel++)
            {
                DataRow[] drAvailableGrid = availableTest.Select("ACODE='" + Convert.ToString(dtSelectedTest.Rows[sel][1]) + "'");
                if (drAvailableGrid.Length > 0)
                {
                    if (!lstSelectedTest.Contains(Convert.ToString(dtSelectedTest.Rows[sel][1])))
                    {
                        //To add values to be saved
                        lstSelectedTest.Add(Convert.ToString(dtSelectedTest.Rows[sel][1]));
                    }
                    //To remove available list checkbox
                    lstAvailableTest.Remove(Convert.ToString(dtSelectedTest.Rows[sel][1]));
                    availableTest.Rows.Remove(drAvailableGrid[0]);
                }
            }
            AvailTestGridView.DataSource = availableTest;
            AvailTestGridView.DataBind();
            ViewState["AvailableTest"] = availableTest;
            ViewState["SelectedTest"] = dtSelectedTest;
            ViewState["AvailableTestList"] = lstAvailableTest;
            ViewState["SelectedTestList"] = lstSelectedTest;
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Update the analysis by Acode
    /// </summary>
    /// <param name="selectedAnalysis"></param>
    private void UpdateAnalysisByAcode(string[] selectedAnalysis)
    {
        try
        {
            // Moves each given ACODE from the available table to the selected table when a
            // matching available row exists. Codes without a match, including an empty text box,
            // are ignored. The table's default case-insensitive comparison lets "ph" match "PH".
            if (ViewState["SelectedTestList"] != null)
            {
                lstSelectedTest = (ViewState["SelectedTestList"]) as List<string>;
            }
            if (ViewState["AvailableTestList"] != null)
            {
                lstAvailableTest = (ViewState["AvailableTestList"]) as List<string>;
            }
            if (selectedAnalysis != null && selectedAnalysis.Count() > 0)
            {
                DataTable availableTest = (DataTable)ViewState["AvailableTest"];
                dtSelectedTest = (DataTable)ViewState["SelectedTest"];
                foreach (string selectedRow in selectedAnalysis)
                {
                    DataRow newRow = dtSelectedTest.NewRow();
                    DataRow[] drAvailableGrid = availableTest.Select("ACODE ='" + selectedRow + "'");
                    if (drAvailableGrid.Count() > 0)
                    {
                        //To add the selected rows to be saved
                        newRow[0] = chkSelectAll.Checked;
                        newRow[1] = Convert.ToString(drAvailableGrid[0][1]);
                        newRow[2] = Convert.ToString(drAvailableGrid[0][2]);
                        availableTest.Rows.Remove(drAvailableGrid[0]);
                        dtSelectedTest.Rows.Add(newRow);
                        lstSelectedTest.Add(Convert.ToString(selectedRow));
                        lstAvailableTest.Remove(Convert.ToString(selectedRow));
                    }
                }
                AvailTestGridView.DataSource = availableTest;
                AvailTestGridView.DataBind();
                SelectTestGridView.DataSource = dtSelectedTest;
                SelectTestGridView.DataBind();
                ViewState["AvailableTest"] = availableTest;
                ViewState["SelectedTest"] = dtSelectedTest;
                ViewState["AvailableTestList"] = lstAvailableTest;
                ViewState["SelectedTestList"] = lstSelectedTest;
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Prepare Analysis to save
    /// </summary>
    private void PrepareAnalysisToSave()
    {
        try
        {
            // Replaces the first sample's analyses with the ACODE of every row now in the selected
            // grid, so at login the grid is the only source of the tests saved.
            if (AuthenticateObject != null)
            {
                LWSIMCServer.SampleGroup logSamps = (SampleGroup)Session["logSamps"];
                if (logSamps != null)
                {
                    LWSIMCServer.AssignedAnalyses theAssignedAnalyses = logSamps.Samps[0].Analyses;
                    theAssignedAnalyses.Clear();
                    foreach (GridRecord gRow in SelectTestGridView.Rows)
                    {
                        theAssignedAnalyses.Add(Convert.ToString(gRow.Items.FindItemByKey("ACODE").Value.ToString()));
                    }
                    Session["logSamps"] = logSamps;
                }
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Remove tests from the selected list
    /// </summary>
    private void RemoveFromSelectedTest()
    {
        try
        {
            // Mirror of UpdateAnalysisGrids: each ACODE in the selected ticked list whose selected
            // row is ticked and not yet available moves back to the available table. It is removed
            // from the selected list and added once to the available list. The selected header
            // checkbox is cleared when nothing stays selected.
            List<string> strRemoveSelectedTest = new List<string>();

            DataTable availableTest = (DataTable)ViewState["AvailableTest"];
            dtSelectedTest = (DataTable)ViewState["SelectedTest"];

            if (ViewState["SelectedTestList"] != null)
            {
                lstSelectedTest = (ViewState["SelectedTestList"]) as List<string>;
            }
            if (ViewState["AvailableTestList"] != null)
            {
                lstAvailableTest = (ViewState["AvailableTestList"]) as List<string>;
            }

            foreach (string strValue in lstSelectedTest)
            {
                //To Find if the selected test is there in Grid or not 
                DataRow[] drSelectedGrid = dtSelectedTest.Select("ACODE='" + strValue + "' And Select=" + true);
                DataRow[] drAvailableGrid = availableTest.Select("ACODE='" + strValue + "'");
                if (drSelectedGrid.Count() > 0 && drAvailableGrid.Length == 0)
                {

                    DataRow newRow = availableTest.NewRow();
                    newRow[0] = chkAvailSelectAll.Checked;
                    newRow[1] = Convert.ToString(drSelectedGrid[0]["ACODE"]);
                    newRow[2] = Convert.ToString(drSelectedGrid[0]["ANAME"]);
                    availableTest.Rows.Add(newRow);
                    dtSelectedTest.Rows.Remove(drSelectedGrid[0]);
                    strRemoveSelectedTest.Add(strValue);
                }
            }
            foreach (string strValue in strRemoveSelectedTest)
            {
                lstSelectedTest.Remove(strValue);
                if (!lstAvailableTest.Contains(strValue))
                {
                    lstAvailableTest.Add(strValue);
                }
            }
            if (dtSelectedTest.Rows.Count.Equals(0))
            {
                chkSelectAll.Checked = false;
            }
            SelectTestGridView.DataSource = dtSelectedTest;
            SelectTestGridView.DataBind();
            AvailTestGridView.DataSource = availableTest;
            AvailTestGridView.DataBind();
            ViewState["AvailableTest"] = availableTest;
            ViewState["SelectedTest"] = dtSelectedTest;
            ViewState["AvailableTestList"] = lstAvailableTest;
            ViewState["SelectedTestList"] = lstSelectedTest;
            AddToSelectedTestList();
        }
        catch
        {
            throw;
        }

    }

    /// <summary>
    /// Event that gets trigged when someone clicks on the msg confirmation box.
    /// Used to handle the yes button click event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MsgConfirmationBox_ButtonClicked(object sender, EventArgs e)
    {
        // Reached only after the user confirms logging in a sample with no tests, a prompt raised
        // by LogInButton_Click.
        GenerateSample();
    }

    /// <summary>
    /// Create the sample log based on selected template.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The instance containing the event data.</param>
    protected void TemplateDropDown_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            //reset values from selected location
            SelectedLocCode = string.Empty;
            TxtACode.Text = string.Empty;
            LocCodeTextBox.Text = string.Empty;
            DynamicUI.ClearUI();
            LoadDynamicUI();
            DisplayDynamicControlData();
            List<Template> templateList = DynamicUI.UpdateTemplateList();
            foreach (Template templ in templateList)
            {
                if (templ.FieldType == "System.DateTime")
                {
                    Session["SelDatectl00_ContentPlaceHolder3_DynamicUI_" + templ.TableName + "@" + templ.FieldName + "Extender"] = "";
                }
            }
        }
        catch (Exception ex)
        {
            // Display the exception information and some additional data.
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// Displays the log sample form based on the selected location code.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The instance containing the event data.</param>
    protected void LocCodeDropDown_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Rebuilds the sample data for the location already held in SelectedLocCode; errors
            // are logged through LogErrorToDB.
            DisplayDynamicControlData();
        }
        catch (Exception ex)
        {
            // Display the exception information and some additional data.
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// Handles the Click event of the SelectLocCodeButton control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void SelectLocCodeButton1_Click(object sender, EventArgs e)
    {
        // Delegates to SelectLocCodeButton_Click, which catches and logs its own errors, so this
        // catch sees few exceptions.
        try
        {
            //Display the Location Grid.
            SelectLocCodeButton_Click(sender, e);
        }
        catch (Exception ex)
        {
            // Display the exception information and some additional data.
            LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }

    /// <summary>
    /// Handles the Click event of the SelectLocCodeButton control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void SelectLocCodeButton_Click(object sender, EventArgs e)
    {
        try
        {
            // Gets the location query text for the user's database and opens FilterDataGrid with
            // it. The chosen row comes back through FilterDataGrid_RowSelected, which Page_Load
            // wires up.
            Location location = new Location();
            if (AuthenticateObject != null)
            {
                string strStoredProc = location.GetLocCodeSelectQuery(this.AuthenticateObject.DatabaseName);
                FilterDataGrid.Show(strStoredProc);
            }
        }
        catch (Exception ex)
        {
            // Display the exception information and some additional data.
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// Handles the RowSelected event of the FilterDataGrid control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="FilterGridRowEventArgs"/> instance containing the event data.</param>
    private void FilterDataGrid_RowSelected(object sender, FilterGridRowEventArgs e)
    {
        try
        {
            // The first cell of the chosen row is taken as the location code and stored in
            // ViewState, the text box and Session["SelLocCode"] before the form is reloaded.
            SelectedLocCode = e.SelectedRow.Cells[0].Text.Trim();
            LocCodeTextBox.Text = SelectedLocCode;
            Session["SelLocCode"] = SelectedLocCode;
            LoadDynamicUI();
            DisplayDynamicControlData();
            List<Template> templateList = DynamicUI.UpdateTemplateList();
            foreach (Template templ in templateList)
            {
                if (templ.FieldType == "System.DateTime")
                {
                    Session["SelDatectl00_ContentPlaceHolder3_DynamicUI_" + templ.TableName + "@" + templ.FieldName + "Extender"] = "";
                }
            }
        }
        catch (Exception ex)
        {
            // Display the exception information and some additional data.
            LogErrorToDB(ex);
        }
    }

    /// <summary>
    /// Handles the Click event of the LogInButton control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void LogInButton_Click(object sender, EventArgs e)
    {
        try
        {
            // Checks run in order: a template, then a location code in both ViewState and the text
            // box, then DynamicUI.Validate. With no selected tests the confirmation box is shown
            // instead, and its handler calls GenerateSample.
            if (TemplateDropDown.SelectedItem.ToString() == "--Select--")
            {
                MessageBox.Show(UICommonFunctions.GetI18NString(12009, "Please select a template"));
                return;
            }
            else
            {
                if (string.IsNullOrEmpty(SelectedLocCode) ||  string.IsNullOrEmpty(LocCodeTextBox.Text))
               {
                    MessageBox.Show(UICommonFunctions.GetI18NString(12010, "Please select a Location Code"));
                    return;
                }
                else
                {
                    //Error displayed to the user when any required field is missed.
                    string errMsg = DynamicUI.Validate();
                    if (errMsg != "")
                    {
                        MessageBox.Show(errMsg);
                    }
                    else
                    {
                        if (((DataTable)ViewState["SelectedTest"]).Rows.Count == 0)
                        {
                            MsgConfirmationBox.Show("You have not selected any test for this sample. Do you want to proceed with login?");
                        }
                        else
                        {
                            GenerateSample();
                        }
                    }
                }
            }
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }

    /// <summary>
    /// Handle button clicked event for BatchNumWindow control
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BatchNumberModification_ButtonClicked(object sender, EventArgs e)
    {
        try
        {
            // Login continues only when both the generated and the user-edited batch numbers are
            // in session. The edited value becomes the sample's LogBatch before SaveSampleInfo
            // runs.
            if (Session["GeneratedLoginBatch"] != null && Session["ModifiedLoginBatch"] != null)
            {
                LWSIMCServer.SampleGroup logSamps = (SampleGroup)Session["logSamps"];
                logSamps.Samps[0].LogBatch = Convert.ToString(Session["ModifiedLoginBatch"]);
                Session["logSamps"] = logSamps;
                SaveSampleInfo();
            }
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }

    /// <summary>
    /// Handles the Click event of the AddButton control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void AddButton_Click(object sender, EventArgs e)
    {
        try
        {
            // Passes an empty source, which AddToSelecedTest ignores, so this handler does not
            // change the grids.
            AddToSelecedTest(string.Empty);
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }

    /// <summary>
    /// Handles the Click event of the RemoveButton control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void RemoveButton_Click(object sender, EventArgs e)
    {
        try
        {
            // Rebinds the selected grid from the session sample through RemoveTests; errors are
            // logged, not shown.
            RemoveTests();
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }
    /// <summary>
    /// Handles the Click event of the LogInButton1 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void LogInButton1_Click(object sender, EventArgs e)
    {
        try
        {
            // Second login button sharing the same checks and flow as LogInButton_Click.
            LogInButton_Click(sender, e);
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }
    /// <summary>
    /// Handles the Click event of the AddButton1 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void AddButton1_Click(object sender, EventArgs e)
    {
        try
        {
            // This EventArgs overload only forwards to AddButton_Click; the ImageClickEventArgs
            // overload further down handles grid moves.
            AddButton_Click(sender, e);
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }
    /// <summary>
    /// Handles the Click event of the RemoveButton1 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void RemoveButton1_Click(object sender, EventArgs e)
    {
        try
        {
            // Forwards to RemoveButton_Click, which rebinds the selected grid from the session
            // sample.
            RemoveButton_Click(sender, e);
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }

    /// <summary>
    /// Handles the CheckedChanged event of the select all check boxes.
    /// </summary>
    protected void ChkSelectSelAll_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Button to load the controls
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void button_Click(object sender, EventArgs e)
    {
        try
        {
            // Runs when Enter is pressed in the location box or the hidden button is clicked. It
            // takes the typed code as the location and reloads the template and sample data. Date
            // field session values are reset, and the Enter-key script is set again after the
            // attributes are cleared.
            SelectedLocCode = LocCodeTextBox.Text.Trim();
            Session["SelLocCode"] = LocCodeTextBox.Text.Trim();
            LoadDynamicUI();
            DisplayDynamicControlData();
            List<Template> templateList = DynamicUI.UpdateTemplateList();
            foreach (Template templ in templateList)
            {
                if (templ.FieldType == "System.DateTime")
                {
                    Session["SelDatectl00_ContentPlaceHolder3_DynamicUI_" + templ.TableName + "@" + templ.FieldName + "Extender"] = "";
                }
            }
            LocCodeTextBox.Attributes.Clear();
            LocCodeTextBox.Attributes["onKeyDown"] = "javascript: if (IsEnterKeyFiredOnLocTextBox(event)) document.all.ctl00_ContentPlaceHolder3_button.click();";
        }
        catch (Exception ex)
        {
            // Display the exception information and some additional data.
            LogErrorToDB(ex);
        }

    }

    /// <summary>
    ///  To Add the selected available tests in grid 
    /// </summary>
    protected void btnAcode_Click(object sender, EventArgs e)
    {
        try
        {
            // Moves the typed code into the selected grid, restores the Enter-key script, and
            // empties and refocuses the box for the next code.
            AddToSelecedTest("ACODE");
            TxtACode.Attributes.Clear();
            TxtACode.Attributes["onKeyDown"] = "javascript: if (IsEnterKeyFiredOnACodeTextBox(event)) document.all.ctl00_ContentPlaceHolder3_btnAcode.click();";
            TxtACode.Text = string.Empty;
            TxtACode.Focus();
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }

    /// <summary>
    /// To add the selected grid tests
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void AddButton1_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // Moves ticked available tests to the selected grid; unlike the other handlers, errors
            // are rethrown instead of logged.
            AddToSelecedTest("GRIDOPERATION");
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// To Remove Tests from SelectedTEst Gridview
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void RemoveButton1_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // Moves ticked selected tests back to the available grid; errors are rethrown.
            RemoveFromSelectedTest();
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Event for AvailableTestGridView Page Index Changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void AvailTestGridView_PageIndexChanged(object sender, PagingEventArgs e)
    {
        try
        {
            // Syncs the available ticked list with the grid rows when the grid changes page, so
            // ticks made before the page change are kept.
            if (ViewState["AvailableTestList"] != null)
            {
                lstAvailableTest = ViewState["AvailableTestList"] as List<string>;
            }
            this.AddToAvailableTestList();
            ViewState["AvailableTestList"] = lstAvailableTest;
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }

    }

    /// <summary>
    /// Event for SelectTestGridview Page Index Changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void SelectTestGridView_PageIndexChanged(object sender, PagingEventArgs e)
    {
        try
        {
            // Syncs the selected ticked list with the grid rows when the grid changes page.
            if (ViewState["SelectedTestList"] != null)
            {
                lstSelectedTest = ViewState["SelectedTestList"] as List<string>;
            }
            this.AddToSelectedTestList();
            ViewState["SelectedTestList"] = lstSelectedTest;
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }

    /// <summary>
    /// To Add Available Tests
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSelectAvail_Click(object sender, EventArgs e)
    {
        try
        {

            // Reads DataSource, which Page_Load set from ViewState earlier in this postback. The
            // hidden field holds "ACODE|bool": "PH|true" adds PH once and recomputes the header
            // checkbox, while "PH|false" only unchecks it and leaves the list as is.
            DataTable dt = new DataTable();
            dt = (DataTable)AvailTestGridView.DataSource;
            lstAvailableTest = (ViewState["AvailableTestList"]) as List<string>;

            //To Check whether SelectAvailChkVal is null or empty and DataTable contains values or not
            if (SelectAvailChkVal != null && !string.IsNullOrEmpty(SelectAvailChkVal.Value) && dt != null && lstAvailableTest != null)
            {
                string[] myArray = SelectAvailChkVal.Value.Split(new char[] { '|' });
                DataRow[] drGetDataRow = dt.Select("ACODE ='" + Convert.ToString(myArray[0]) + "'");
                if (drGetDataRow.Length > 0)
                {
                    if (Convert.ToBoolean(myArray[1]) && !lstAvailableTest.Contains(Convert.ToString(myArray[0])))
                    {
                        lstAvailableTest.Add(Convert.ToString(myArray[0]));
                        SelectAllCheckBox("ANALYSIS");
                    }
                    else
                    {
                        chkAvailSelectAll.Checked = false;
                    }
                }
                ViewState["AvailableTestList"] = lstAvailableTest;
                // The hidden field is emptied so the same value is not applied again on the next
                // postback.
                SelectAvailChkVal.Value = string.Empty;
            }
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }

    /// <summary>
    /// To Select Tests from GridView
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSelectTest_Click(object sender, EventArgs e)
    {
        try
        {
            // Same handling as btnSelectAvail_Click for the selected grid, its ticked list and
            // chkSelectAll, driven by the SelectTestChkVal hidden field.
            DataTable dt = (DataTable)SelectTestGridView.DataSource;
            lstSelectedTest = ViewState["SelectedTestList"] as List<string>;
            if (SelectTestChkVal != null && !string.IsNullOrEmpty(SelectTestChkVal.Value) && dt != null && lstSelectedTest != null)
            {
                string[] myArray = SelectTestChkVal.Value.Split(new char[] { '|' });
                DataRow[] drGetDataRow = dt.Select("ACODE ='" + Convert.ToString(myArray[0]) + "'");
                if (drGetDataRow.Length > 0)
                {
                    if (Convert.ToBoolean(myArray[1]) && !lstSelectedTest.Contains(Convert.ToString(myArray[0])))
                    {
                        lstSelectedTest.Add(Convert.ToString(myArray[0]));
                        SelectAllCheckBox("SEELCTEDANALYSIS");
                    }
                    else
                    {
                        chkSelectAll.Checked = false;
                    }
                }
                ViewState["SelectedTestList"] = lstSelectedTest;
                SelectTestChkVal.Value = string.Empty;
            }
        }
        catch (Exception exp)
        {
            LWErrorHandler.LogErrorToDB(exp, LWPlatform.Error.SECURITY_LEVEL.WARNING.ToString(), LWPlatform.Error.LOG_TYPE.NORMAL.ToString());
        }
    }

    #endregion
}
