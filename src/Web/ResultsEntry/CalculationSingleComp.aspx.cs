/*
 * Shows the formula of one automatically recalculated analysis on one sample, and the analyses it
 * depends on. Page_Load reads the sample number and component name from the query string. It finds
 * the session's sample and its matching assigned analysis, then shows the formula and binds a grid
 * with one row per trigger analysis. Labels, grid headers and the title are localized.
 * InitializeCulture sets the thread culture from the session before Page_Load runs.
 */
using System;
using System.Data;
using System.Web.UI;
using LWPlatform;
using System.Linq;
using LWSIMCServer;
using Infragistics.Web.UI.GridControls;
using System.Globalization;
using System.Threading;
public partial class ResultsEntry_CalculationSingleComp : System.Web.UI.Page
{
        /// <summary>
        /// Comes from the SampNo query value and is used both to look up the sample and,
        /// HTML-encoded, in the page title.
        /// </summary>
        string strSampleNo;
        string strComponentName;
        string strDBName, strDBType, strUserInitial, strPassword,strDataFolderPath;
        int intUserNo;
        LWSIMCServer.SIMC theSIMC;
        Microsoft.Practices.EnterpriseLibrary.Data.Database theConn;
        Sample theCurrentSample;
        /// <summary>
        /// Stays null when no analysis code matches the component name, which leaves the formula
        /// labels unset and the grid empty.
        /// </summary>
        AssignedAnalysis theAssignedAnl1;
        UserInfo theUserInfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Button images and the two label texts are set only on the first request; the
                // rest of Page_Load runs on every request, postbacks included.
                if (!IsPostBack)
                {
                    btnCancel.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
                    btnCancel.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
                    btnCancel.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");
                    this.LoadI18NStrings();
                }
                // Needs the authentication object and the SIMC object in session; if either is
                // missing, the cast or the member access throws and the catch below logs it.
                WebAuthentication theSecurityAuthentication = (WebAuthentication)Session["authenticateObject"];
                theConn = theSecurityAuthentication.CreateDatabase();
                strDBName = theSecurityAuthentication.DatabaseName.ToString();
                strDBType = theSecurityAuthentication.DatabaseType.ToString();
                strUserInitial = theSecurityAuthentication.UserInitials.ToString();
                strPassword = theSecurityAuthentication.Password.ToString();
                strDataFolderPath = theSecurityAuthentication.DataPath;
                intUserNo = theSecurityAuthentication.UserID;
                // A missing SampNo or CompName makes ToString throw, so nothing from here on is
                // set for that request.
                strSampleNo = Request["SampNo"].ToString();
                strComponentName = Request["CompName"].ToString();
                theSIMC = (LWSIMCServer.SIMC)Session["SIMCOBJ"];
                theUserInfo = theSIMC.TheUserInfo;
                theCurrentSample = theSIMC.SampGroup.Samps.GetItem(strSampleNo);
                // Only the stored code is upper-cased, so a CompName given in lower case matches
                // nothing; when several analyses match, the first is taken.
                theAssignedAnl1 = theCurrentSample.Analyses.Where<AssignedAnalysis>(theAnl1 => theAnl1.AnalysisCode.ToUpper() == strComponentName).FirstOrDefault();
                if (theAssignedAnl1 != null)
                {
                    AutoRecalcLabelValue.Text = "Yes"; // Always this should be "Yes". Only autorecalculated components are listed here.
                    FormulaLabelValue.Text = Server.HtmlEncode(strComponentName + " = " + theAssignedAnl1.CalculationFunction);
                }

                DataTable table = new DataTable();
                DataColumn column1 = new DataColumn("Variable");
                DataColumn column2 = new DataColumn("Analysis");
                DataColumn column3 = new DataColumn("CurrentValue");

                table.Columns.Add(column1);
                table.Columns.Add(column2);
                table.Columns.Add(column3);
                // The null test in the loop condition yields an empty, header-only table when no
                // analysis was found.
                for (int currIndex = 0; theAssignedAnl1 != null && currIndex < theAssignedAnl1.AnalysisTriggerList.Count; currIndex++)
                {
                    DataRow row = table.NewRow();
                    // Names follow trigger order: a list of three triggers gives rows X1, X2 and
                    // X3, while CurrentValue stays a single space.
                    row[0] = "X" + (currIndex + 1); // Analyses list is from X1 
                    row[1] = theAssignedAnl1.AnalysisTriggerList[currIndex].ToString();
                    row[2] = " ";
                    table.Rows.Add(row);
                }
                FormulaUltraWebGrid.DataSource = table;
                FormulaUltraWebGrid.DataBind();
                // Each header is looked up by its column's field key, so the keys must have
                // entries in the I18N strings.
                foreach (GridField gridFld in FormulaUltraWebGrid.Columns)
                {
                    gridFld.Header.Text = UICommonFunctions.GetI18NString(gridFld.Header.FieldKey);
                }
                Title = UICommonFunctions.GetI18NString(11988, "Calculation Status") + " : " + UICommonFunctions.GetI18NString(11724, "Sample No") + " : " + Server.HtmlEncode(strSampleNo) + " : " + UICommonFunctions.GetI18NString(11427, "Analysis") + " : " + Server.HtmlEncode(strComponentName) + " ";
            }
            catch (Exception theException)
            {
                // The exception is logged and not rethrown, so the page still renders with
                // whatever was set before the failure.
                LWErrorHandler.LogErrorToDB(theException, LWPlatform.Error.SECURITY_LEVEL.SECURITY_HIGH.ToString(), LWPlatform.Error.LOG_TYPE.DATABASE.ToString());
            }
        }
        private void LoadI18NStrings()
        {
            try
            {
                Localize theLocalize = new Localize();
                // A missing SelLanguageId converts to 0, which is then passed as the language id.
                int languageID = Convert.ToInt32(Session["SelLanguageId"]);
                this.AutoRecalcLabel.Text = theLocalize.GetLocalText(languageID, 12277, "Automatic Recalculation");
                this.FormulaLabel.Text = theLocalize.GetLocalText(languageID, 12278, "Formula");
            }
            catch (Exception theException)
            {
                LWErrorHandler.LogErrorToDB(theException, LWPlatform.Error.SECURITY_LEVEL.SECURITY_HIGH.ToString(), LWPlatform.Error.LOG_TYPE.DATABASE.ToString());
            }
        }
        protected override void InitializeCulture()
        {
            // Step 1: Get the CultureName from session.  
          
            string LWCultureName = (string)(Session["CultureName"]);
            // Step 2: Set the specific culture.  

            if (!string.IsNullOrEmpty(LWCultureName))
            {
                // CreateSpecificCulture turns a neutral name into a specific culture for number
                // and date formatting. The UI culture takes the name as given; an empty or missing
                // name leaves both thread cultures unchanged.
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(LWCultureName);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(LWCultureName);
            }
            base.InitializeCulture();
        }       
}
