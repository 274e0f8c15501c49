/*
 * Loads the selected samples into a SIMC object, shows their results in the grid, flags results
 * whose stored checksum no longer matches a recomputed one, validates samples or analyses, and
 * saves with an audit trail. The methods share state through session keys. "SIMCOBJ" holds the
 * working object that edits and validation change. "OldSIMC_New" holds a separate baseline copy
 * that SaveResults compares against for the audit. "CHECKSUM" holds the table of mismatching
 * results. fillresultgrid has to run first, because it creates both session objects that the grid
 * refresh, validation and save code read back.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using LWSIMCServer;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using Infragistics.Web.UI.GridControls;
using System.Globalization;
using System.Threading;
using System.Collections;
using System.Linq;
using System.Web.Services;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.Configuration;
using ElroVel;
using LWCalculationEngine;
using LWPlatform;
using System.Reflection;


public partial class Result_ResultEntry : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// Looks up the help link mapped to Result Entry and hands it to the master page. A failed
    /// lookup or master page cast is logged, not thrown, so the page still renders.
    /// </summary>
    private void showHelp()
    {
        try
        {
            string strHtmlLink = HelpMaps.GetHtmlHelpLink(HelpMaps.HelpMapIds.ResultEntry);
            ((MasterPage_MasterPage)(this.Page.Master)).LitHelpLinkText = strHtmlLink;
        }
        catch (Exception ex)
        {

            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.BIZ_SOFT.ToString());
        }
    }
    #region Validate Sample/Analysis
    /// <summary>
    /// Works in two modes: it validates one analysis (the column named by ColName) or the whole
    /// sample. Nothing happens unless the sample's DoVal flag is set. Only the in-memory SIMC held
    /// in session is changed; nothing reaches the database until SaveResults.
    /// </summary>
    private void ValidateSampleOrAnalysis(bool IsSampleValidation, string SampleNo, string ColName)
    {
        try
        {
            SIMC objSIMC = (SIMC)Session["SIMCOBJ"];
            Sample objSample = objSIMC.SampGroup.Samps.GetItem(SampleNo);
            if (objSample.DoVal)
            {
                if (!IsSampleValidation)
                {
                    // The analysis code is upper-cased but ColName is compared as given, so
                    // ColName must already be upper-case to match. The first matching analysis is
                    // used.
                    AssignedAnalysis objAssAnalysis = objSample.Analyses.FirstOrDefault(delegate(AssignedAnalysis theAnl1)
                    {
                        if (theAnl1.AnalysisCode.ToUpper() == ColName)
                            return true;
                        else
                            return false;
                    });
                    // Stays true only when no analyte has any result. For example, analyte result
                    // counts of 0 and 0 prompt for entry; counts of 0 and 2 validate the analysis.
                    bool blnEnterResult = true;
                    // When the analysis is not found or has no analytes, neither message is shown
                    // and nothing changes.
                    if (objAssAnalysis != null && objAssAnalysis.Analytes.Count > 0)
                    {
                        for (int j = 0; j < objAssAnalysis.Analytes.Count; j++)
                        {
                            if (objAssAnalysis.Analytes[j].Results.Count > 0)
                            {
                                blnEnterResult = false;
                                break;
                            }
                        }

                        if (blnEnterResult)
                        {
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12521, "Please enter result") + "');", true);
                        }
                        else
                        {
                            // Validating an analysis marks it Complete and stamps it with the
                            // current user's initials and time.
                            objAssAnalysis.Status = (int)Enumerators.AssignedAnalysisStatus.Complete;
                            objAssAnalysis.ValDate = System.DateTime.Now;
                            objAssAnalysis.Validator = strUserInitial;
                            Session["SIMCOBJ"] = objSIMC;
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12522, "Analysis validated") + "');", true);
                        }
                    }
                }
                else
                {
                    // Set when any analysis has an empty Validator, meaning it has not been
                    // validated yet.
                    bool blnNotAllAnlVal = false;
                    for (int j = 0; j < objSample.Analyses.Count; j++)
                    {
                        if (String.IsNullOrEmpty(objSample.Analyses[j].Validator))
                        {
                            blnNotAllAnlVal = true;
                            break;
                        }
                    }

                    WebAuthentication objWebAuthentication = (WebAuthentication)Session["authenticateObject"];
                    ResultTemplateClass objResultTemplateClass = new ResultTemplateClass();
                    // Only when forced analysis validation is on does an unvalidated analysis
                    // block sample validation. When it is off, the sample is validated regardless
                    // of its analyses.
                    if (objResultTemplateClass.IsForceAnaValidationOn(objWebAuthentication.DatabaseName, objWebAuthentication.DatabaseType))
                    {
                        if (blnNotAllAnlVal)
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12523, "Please validate all analysis") + "');", true);
                        }
                        else
                        {
                            // "V" is the sample status written on validation, together with the
                            // validating user and time.
                            objSample.SStatus = "V";
                            objSample.ValUser = strUserInitial;
                            objSample.ValDate = System.DateTime.Now;
                            Session["SIMCOBJ"] = objSIMC;
                            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12524, "Sample validated") + "');", true);
                        }
                    }
                    else
                    {
                        objSample.SStatus = "V";
                        objSample.ValUser = strUserInitial;
                        objSample.ValDate = System.DateTime.Now;
                        Session["SIMCOBJ"] = objSIMC;
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12524, "Sample validated") + "');", true);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.BIZ_SOFT.ToString());
        }
    }
    #endregion
    #region Populate Result Grid

    /// <summary>
    /// Rebuilds the grid from the SIMC already in session, so unsaved edits stay visible. It does
    /// not reload from the database, and it leaves the baseline copy and the checksum check
    /// untouched.
    /// </summary>
    private void fillresultgridWithEditedData()
    {
        try
        {
            DataTable dtSamples = SampleDialogueForResult1.GetSelectedSamples();
            strTemplateName = SampleDialogueForResult1.GetSelectedResultTemplate();
            lstSamples = new List<string>();
            for (int i = 0; i < dtSamples.Rows.Count; i++)
            {
                lstSamples.Add(dtSamples.Rows[i][0].ToString());
            }

            theSIMC = new SIMC(strUserInitial, DBName, DBType, theWebAuthentication.CreateDatabase());

            // The grid is filled from the session object. If the session holds no SIMC, the `as`
            // cast gives null.
            theSIMC = Session["SIMCOBJ"] as SIMC;
            // Setting the data source to null and binding clears the existing rows before
            // PopulateResultGrid refills them.
            gridSampleRes.DataSource = null;
            gridSampleRes.DataBind();

            PopulateResultGrid(strTemplateName, lstSamples, theSIMC);
            // Clears the flag that CheckSumComputation sets to "true" when it shows mismatches.
            HiddenField3.Value = "";
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Loads the selected samples fresh from the database and resets every piece of session state
    /// the page depends on. It then rebuilds the grid columns and rows and, when isEnter is set,
    /// runs the checksum check.
    /// </summary>
    private void fillresultgrid()
    {
        try
        {

            DataTable dtSamples = SampleDialogueForResult1.GetSelectedSamples();

            strTemplateName = SampleDialogueForResult1.GetSelectedResultTemplate();
            int sampleCount = dtSamples.Rows.Count;

            lstSamples = new List<string>();
            for (int i = 0; i < dtSamples.Rows.Count; i++)
            {
                lstSamples.Add(dtSamples.Rows[i][0].ToString());
            }

            // The sample count, template name, sample list and analysis list are kept in session
            // for later postbacks.
            Session["NumberOfSamples"] = sampleCount;

            theSIMC = new SIMC(strUserInitial, DBName, DBType, theWebAuthentication.CreateDatabase());
            theSIMC.TheUserInfo.DataFolderPath = strDataFolderPath;
            theSIMC.LoadFromDatabase(lstSamples.ToArray());
            
            Session["SIMCOBJ"] = theSIMC;

            // A deep copy is stored as the audit baseline, so edits made to the "SIMCOBJ" object
            // do not also change it.
            SIMC oldCopy = theSIMC.DeepCopy();
            Session["OldSIMC_New"] = oldCopy;

            strXML = theSIMC.SaveAsXML();

            Session["TemplateName"] = strTemplateName;
            Session["SampleList"] = lstSamples;
            AllAnalysis = FinalAnlList(theSIMC, lstSamples, strTemplateName);

            Session["AllAnalysis"] = AllAnalysis;

            // Gathers the indexes of every column except SAMPNO, UserInfo and AnlCode, so that
            // only these three survive before the template's columns are added again.
            List<int> lstIndex = new List<int>();
            gridSampleRes.Behaviors.ColumnFixing.Enabled = false;
            for (int from = 0; from < gridSampleRes.Columns.Count; from++)
            {
                if (!gridSampleRes.Columns[from].Key.Equals("SAMPNO")
                    && !gridSampleRes.Columns[from].Key.Equals("UserInfo")
                    && !gridSampleRes.Columns[from].Key.Equals("AnlCode"))
                    lstIndex.Add(gridSampleRes.Columns.IndexOf(gridSampleRes.Columns[gridSampleRes.Columns[from].Key]));
            }
            // Columns are removed from the highest index downward, so each removal does not shift
            // the indexes still to be removed. For example, with indexes 3, 5 and 7, column 7 goes
            // first, then 5, then 3. Column fixing is turned off while this runs and turned back
            // on afterwards.
            lstIndex.Sort();
            for (int index = lstIndex.Count - 1; index >= 0; index--)
            {
                gridSampleRes.Columns.RemoveAt(lstIndex[index]);
            }
            gridSampleRes.Behaviors.ColumnFixing.Enabled = true;

            gridSampleRes.DataSource = null;
            gridSampleRes.DataBind();

            PopulateResultGrid(strTemplateName, lstSamples, theSIMC);
            HiddenField3.Value = "";

            // The checksum check runs only when isEnter is set. Resetting isEnter makes later
            // refreshes skip the check until it is set again.
            if (isEnter)
                CheckSumComputation();

            isEnter = false;

            // "ResultSIMC" refers to the same object just stored under "SIMCOBJ".
            Session["ResultSIMC"] = theSIMC;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    #endregion

    /// <summary>
    /// Builds a table of results whose stored checksum differs from one recomputed from their
    /// current values. It checks only analyses with Status above 0, and only results whose
    /// ResultPart is "MEAN_AVG". The table's primary key is sample, analysis code and analyte.
    /// Adding a second mismatching row with the same three values violates that key, and the
    /// exception propagates.
    /// </summary>
    private void CheckSumComputation()
    {
        try
        {
            dtCheckSum = new DataTable();
            DataColumn[] pk = new DataColumn[3];
            DataColumn dcCol = new DataColumn("SampleNo");
            pk[0] = dcCol;
            dtCheckSum.Columns.Add(dcCol);
            dcCol = new DataColumn("Acode");
            pk[1] = dcCol;
            dtCheckSum.Columns.Add(dcCol);
            dcCol = new DataColumn("Analyte");
            pk[2] = dcCol;
            dtCheckSum.Columns.Add(dcCol);
            dcCol = new DataColumn("Result");
            dtCheckSum.Columns.Add(dcCol);


            dtCheckSum.PrimaryKey = pk;
            // The empty table is stored before the scan, so "CHECKSUM" is reset even when no
            // mismatch is found.
            Session["CHECKSUM"] = dtCheckSum;


            string clause;
            DataRow[] result = null;

            SIMC theSimcObject = theSIMC;
            if (theSimcObject != null && theSimcObject.SampGroup.Samps.Count > 0)
            {
                for (int iIndex = 0; iIndex < theSimcObject.SampGroup.Samps.Count; iIndex++)
                {
                    // The project analytes of each sample are fetched once per sample and used
                    // below to filter analyses that use PAM limits.
                    DataTable dtSamp = CommonFunctions.GetSampProjAnalytes("'" + theSIMC.SampGroup.Samps[iIndex].SampNo + "'", theWebAuthentication.CreateDatabase(), DBType);

                    IEnumerable<AssignedAnalysis> assAnalyses = (from C in theSimcObject.SampGroup.Samps[iIndex].Analyses select C).AsEnumerable();

                    foreach (AssignedAnalysis assAnalysis in assAnalyses)
                    {
                        if (assAnalysis.Status > 0)
                        {
                            var analytes = (from v in assAnalysis.Analytes select v).AsEnumerable();

                            foreach (ComponentAnalyte objCA in analytes)
                            {
                                var objResults = (from p in objCA.Results select p).AsEnumerable();
                                foreach (ComponentResult componentResult in objResults)
                                {
                                    if (componentResult.ResultPart.Equals("MEAN_AVG"))
                                    {
                                        // For analyses with PAM limits, a result is checked only
                                        // if its sample, analysis code and analyte appear among
                                        // the project analyte rows; otherwise it is skipped. The
                                        // analyte name has its quotes escaped for the filter
                                        // expression.
                                        if (assAnalysis.PAMLimits)
                                        {
                                            clause = "SAMPNO ='" + theSIMC.SampGroup.Samps[iIndex].SampNo + "' AND ACODE ='" +
                                                        assAnalysis.AnalysisCode + "' AND ANALYTE ='" + CommonFunctions.FixSingleQuotes4SQL(objCA.AnalyteName) + "'";
                                            result = dtSamp.Select(clause);

                                            if (result.Length == 0)
                                                continue;
                                        }
                                        // Analysis codes starting with "!" are checksummed with
                                        // the NTRLTS column set and all others with RESULT. For
                                        // example, "!PH" uses NTRLTS and "PH" uses RESULT.
                                        string checkSum = ComputeCheckSum(assAnalysis.AnalysisCode.StartsWith("!") ? "NTRLTS" : "RESULT"
                                            , componentResult, theSIMC.SampGroup.Samps[iIndex].SampNo, objCA.AnalyteName);

                                        // A mismatching result is listed with its current result
                                        // value so the user can see which entry no longer matches.
                                        if (checkSum != componentResult.ResultChecksum)
                                        {
                                            DataRow dr = dtCheckSum.NewRow();
                                            dr[0] = theSIMC.SampGroup.Samps[iIndex].SampNo;
                                            dr[1] = assAnalysis.AnalysisCode;
                                            dr[2] = objCA.AnalyteName;
                                            dr[3] = componentResult.Result;
                                            dtCheckSum.Rows.Add(dr);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }

            // When any mismatch exists, the checksum window is shown and HiddenField3 is set to
            // "true" so the page can tell the window is open.
            if (dtCheckSum != null && dtCheckSum.Rows.Count > 0)
            {
                Session["CHECKSUM"] = dtCheckSum;
                ResultCheckSumWindow.DisplayWindow();
                HiddenField3.Value = "true";
            }

        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Recomputes a result's checksum. It takes the column list for the table name and checksum
    /// version and builds an n-by-3 array of column name, type tag and value. Columns are matched
    /// to ComponentResult's public properties regardless of case. An unmatched SAMPNO or ANALYTE
    /// column takes its value from the arguments instead; for example, an unmatched "SAMPNO"
    /// becomes {"SAMPNO", "STRING", sampNo}. When no columns are returned, the result is an empty
    /// string.
    /// </summary>
    private string ComputeCheckSum(string tableName, ComponentResult theResult, string sampNo, string AnalyteName)
    {
        string strchecksum = string.Empty;
        try
        {
            string[] arrColumns = CommonFunctions.GetColumnsToComputeChecksum(tableName.ToUpper(), theResult.ChecksumVersion);

            if (arrColumns != null && arrColumns.Count() > 0)
            {
                List<PropertyInfo> allPropInfo = new List<PropertyInfo>();
                allPropInfo.AddRange(typeof(ComponentResult).GetProperties());

                // Any column that matches nothing leaves its row null. A property whose type is
                // not DateTime, string or one of the listed numeric types keeps its name but has a
                // null type and value.
                object[,] columnsInfo = new object[arrColumns.Count(), 3];

                for (int i = 0; i < arrColumns.Length; i++)
                {
                    PropertyInfo propInfo = allPropInfo.Find(delegate(PropertyInfo pi)
                    {
                        return pi.Name.ToLowerInvariant().Equals(arrColumns[i].ToLowerInvariant());
                    });

                    if (propInfo != null)
                    {
                        columnsInfo[i, 0] = propInfo.Name;

                        if (propInfo.PropertyType.Equals(typeof(DateTime)))
                        {
                            columnsInfo[i, 1] = "DATETIME";
                            columnsInfo[i, 2] = propInfo.GetValue(theResult, null);
                        }
                        else if (propInfo.PropertyType.Equals(typeof(string)))
                        {
                            columnsInfo[i, 1] = "STRING";
                            // A null string value is stored as an empty string.
                            columnsInfo[i, 2] = propInfo.GetValue(theResult, null) == null ? string.Empty : Convert.ToString(propInfo.GetValue(theResult, null));
                        }
                        else if (propInfo.PropertyType.Equals(typeof(Int16)) || propInfo.PropertyType.Equals(typeof(Int32)) || propInfo.PropertyType.Equals(typeof(Int64)) ||
                                propInfo.PropertyType.Equals(typeof(int)) || propInfo.PropertyType.Equals(typeof(double)) || propInfo.PropertyType.Equals(typeof(float)) ||
                                propInfo.PropertyType.Equals(typeof(decimal)))
                        {
                            columnsInfo[i, 1] = "NUMBER";
                            columnsInfo[i, 2] = propInfo.GetValue(theResult, null);
                        }
                    }
                    else if (arrColumns[i].Equals("SAMPNO"))
                    {
                        columnsInfo[i, 0] = arrColumns[i];
                        columnsInfo[i, 1] = "STRING";
                        columnsInfo[i, 2] = sampNo;
                    }
                    else if (arrColumns[i].Equals("ANALYTE"))
                    {
                        columnsInfo[i, 0] = arrColumns[i];
                        columnsInfo[i, 1] = "STRING";
                        columnsInfo[i, 2] = AnalyteName;
                    }
                }
                // The table name is upper-cased here with the invariant culture. The column lookup
                // above also used the invariant culture.
                strchecksum = CommonFunctions.GenerateChecksum(columnsInfo, tableName.ToUpperInvariant(), theResult.ChecksumVersion);
            }

        }
        catch (Exception ex)
        {
            throw ex;
        }

        return strchecksum;
    }
    #region Load I18N Strings
    /// <summary>
    /// Fills the page labels, tooltips and title in the session's selected language. A missing
    /// language id converts to 0. Failures are logged, so the page keeps its default texts.
    /// </summary>
    private void LoadI18NStrings()
    {
        try
        {
            LWPlatform.Localize objtextconvert = new LWPlatform.Localize();
            int iSelLang = Convert.ToInt32(Session["SelLanguageId"]);
            LblSelection.Text = objtextconvert.GetLocalText(iSelLang, 12296, "Selection");
            LblSelection.ToolTip = objtextconvert.GetLocalText(iSelLang, 12296, "Selection");
            LblResults.Text = objtextconvert.GetLocalText(iSelLang, 11515, "Results");
            LblResults.ToolTip = objtextconvert.GetLocalText(iSelLang, 11515, "Results");

            Title = UICommonFunctions.GetI18NString(12178, "Result Entry");
            Session["CurrPageName"] = objtextconvert.GetLocalText(iSelLang, 12178, "Result Entry");
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.BIZ_SOFT.ToString());
        }
    }
    #endregion
    #region Culture
    /// <summary>
    /// CreateSpecificCulture turns a neutral name into a specific culture for formatting, while the
    /// UI culture uses the name as given. With no culture name in session, the thread's cultures
    /// stay as they are.
    /// </summary>
    protected override void InitializeCulture()
    {
        string culturename = (string)Session["CultureName"];
        if (!string.IsNullOrEmpty(culturename))
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culturename);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culturename);
        }
        base.InitializeCulture();
    }
    #endregion

    #region SessionDelete
    /// <summary>
    /// A static page method that client script can call, so it reaches the session through
    /// HttpContext.Current. If "WorkStationId" is missing, the resulting exception is caught and
    /// logged.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static void DeleteSession()
    {
        try
        {
            LWPlatform.WebAuthentication authObj = (LWPlatform.WebAuthentication)HttpContext.Current.Session["authenticateObject"];
            if (authObj != null)
            {
                authObj.DeleteSession(HttpContext.Current.Session["WorkStationId"].ToString(), authObj.DatabaseName);
            }
        }
        catch (Exception ex)
        {
            LWPlatform.LWErrorHandler.LogErrorToDB(ex, LWPlatform.Error.SECURITY_LEVEL.NORMAL.ToString(), LWPlatform.Error.LOG_TYPE.BIZ_SOFT.ToString());
        }
    }
    #endregion
    #region WebExceptionHandler
    /// <summary>
    /// Redirects to the login page when the session has no user name. Otherwise it records the SQL
    /// text under "LASTSQL" only if that entry is absent or null, so SQL recorded earlier in the
    /// call chain is kept.
    /// </summary>
    private void LogErrorToDB(Exception ex, string strSQL)
    {
        if (Session["UserName"] == null)
        {
            Response.Redirect("../Login.aspx");
            return;
        }
        LWPlatform.WebAuthentication objLWWeb = (WebAuthentication)Session["authenticateObject"];
        Database theDatabase = objLWWeb.CreateDatabase();
        if (string.IsNullOrEmpty(strSQL) == false)
        {
            if (!(ex.Data.Contains("LASTSQL")))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, objLWWeb.DatabaseType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, objLWWeb.DatabaseType);
            }
        }
        // The handler does its work in the constructor; the instance is not kept.
        new WebExceptionHandler(ex, theDatabase, "LWWebTop", "", "", objLWWeb);
    }
    #endregion

    #region SaveResult
    /// <summary>
    /// Order matters here. It saves the working SIMC, then writes the audit trail by comparing it
    /// with the old baseline, then reloads the baseline from the database. The next save is
    /// therefore audited against what was just saved. Any exception is logged, and the success
    /// message is not shown.
    /// </summary>
    private void SaveResults(bool blnShowAuditDialog)
    {
        try
        {
            SIMC objOldSimc = (SIMC)Session["OldSIMC_New"];
            SIMC newOne = (SIMC)Session["SIMCOBJ"];
            newOne.SaveChangesToDatabase();

            ApplyAuditTrial(objOldSimc, newOne, blnShowAuditDialog);
            // The new baseline is loaded from the database for the currently selected samples
            // rather than copied in memory, so it matches what was actually stored. The data
            // folder path is carried over from the working object.
            SIMC newCopy = new SIMC(strUserInitial, DBName, DBType, theWebAuthentication.CreateDatabase());
            newCopy.TheUserInfo.DataFolderPath = newOne.TheUserInfo.DataFolderPath;
            DataTable dtSamples = SampleDialogueForResult1.GetSelectedSamples();
            lstSamples = new List<string>();
            for (int i = 0; i < dtSamples.Rows.Count; i++)
            {
                lstSamples.Add(dtSamples.Rows[i][0].ToString());
            }

            newCopy.LoadFromDatabase(lstSamples.ToArray());
            objOldSimc = newCopy;
            Session["OldSIMC_New"] = newCopy;

            ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + UICommonFunctions.GetI18NString(12134, "Record saved successfully") + "');", true);

        }
        catch (Exception exception)
        {
            LogErrorToDB(exception, string.Empty);
        }
    }
    #endregion
}
