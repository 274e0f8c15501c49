/*
 * Gives a desktop client one object through which to load and save a user's explorer settings and
 * default columns, and to query samples, analyses, replicates and comments. The constructor builds
 * a connection, lets a configurator load the user's Windows settings, derives a date window from
 * the configured day count, and seeds a data selector with that window plus both the user and the
 * default display columns. Settings calls then go to the configurator and data calls to the
 * selector, mostly to their Windows-specific variants. The date and platform setters keep the
 * selector, and for the platform flag also the configurator, in step with the values held here.
 * The search table held here changes only after a Windows tree build.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web.UI.WebControls;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace ExplorerBusiness
{
    public class LWWindowsExplorerService
    {
        private LWConnectionClass theLWConn;
        /// <summary>
        /// The constructor gives this same Database to both the configurator and the selector;
        /// replacing it later through TheConn changes only this field.
        /// </summary>
        private Database theConn;
        private LWExpConfigurator theLWExpConfigurator;
        /// <summary>
        /// Created only after the configurator has loaded settings, because it is seeded from the
        /// configurator's day count, column lists and reportable flag.
        /// </summary>
        private LWExpDataSelector theLWExpDataSelector;
        /// <summary>
        /// startDate and endDate mirror the selector's range: the constructor sets both, and the
        /// StartDate and EndDate setters write here and to the selector together.
        /// </summary>
        private DateTime startDate;
        private DateTime endDate;
        private string strOGroups;
        private Hashtable conditionFldHashtable;
        private string strOGroupsAnalysisReadOwner;
        private string strOGroupsAnalysisFullOwner;
        private List<string> displayColumns;
        /// <summary>
        /// The default columns are kept alongside the user's columns; both come from the
        /// configurator at construction and are passed to the selector separately.
        /// </summary>
        private List<string> displayColumnsDefault;

        /// <summary>
        /// Starts as true, but the constructor never forwards this initial value; the selector and
        /// configurator get a value from this class only when IsUse62Platform is set.
        /// </summary>
        private bool isUse62Platform = true;

        /// <summary>
        /// Starts as an empty new table with no rows or columns; it holds the selector's search
        /// results only after ExplorerTreeNodes_Windows has run.
        /// </summary>
        private DataTable searchInfoDataTable = new DataTable();

        public DataTable SearchInfoDataTable
        {
            get { return searchInfoDataTable; }
            set { searchInfoDataTable = value; }
        }

        /// <summary>
        /// Setting this replaces only the list held here; the selector keeps the DisplayColumns it
        /// was given in the constructor.
        /// </summary>
        public List<string> DisplayColumns
        {
            get { return displayColumns; }
            set { displayColumns = value; }
        }

        /// <summary>
        /// As with DisplayColumns, the setter changes only this field, not the selector's
        /// DisplayColumnsDefault.
        /// </summary>
        public List<string> DisplayColumnsDefault
        {
            get { return displayColumnsDefault; }
            set { displayColumnsDefault = value; }
        }

        public string StrOGroups
        {
            get { return strOGroups; }
            set { strOGroups = value; }
        }
        public Database TheConn
        {
            get { return theConn; }
            set { theConn = value; }
        }

        /// <summary>
        /// The setter relies on the selector existing, which holds for any constructed instance,
        /// since the constructor either creates it or throws.
        /// </summary>
        public DateTime StartDate
        {
            get { return startDate; }
            set
            {
                startDate = value;
                theLWExpDataSelector.StartDate = startDate;
            }
        }

        /// <summary>
        /// Nothing checks the order of the two ends, so a start later than the end reaches the
        /// selector as given.
        /// </summary>
        public DateTime EndDate
        {
            get { return endDate; }
            set
            {
                endDate = value;
                theLWExpDataSelector.EndDate = endDate;
            }
        }

        public Hashtable ConditionFldHashtable
        {
            get { return conditionFldHashtable; }
            set { conditionFldHashtable = value; }
        }

        public string StrOGroupAnalysisReadOwner
        {
            get { return strOGroupsAnalysisReadOwner; }
            private set { strOGroupsAnalysisReadOwner = value; }
        }

        public string StrOGroupAnalysisFullOwner
        {
            get { return strOGroupsAnalysisFullOwner; }
            private set { strOGroupsAnalysisFullOwner = value; }
        }

        public bool IsUse62Platform
        {
            get { return isUse62Platform; }
            set
            {
                isUse62Platform = value;
                theLWExpDataSelector.IsUse62Platform = isUse62Platform;
                theLWExpConfigurator.IsUse62Platform = isUse62Platform;
            }
        }

        /// <summary>
        /// Read from the selector on every access; no copy is held here, so it reflects the
        /// selector's current value.
        /// </summary>
        public bool IsSQCRunPrivilegeAvailable
        {
            get { return theLWExpDataSelector.IsSQCRUNPrivilegeAvailable; }
        }


        /// <summary>
        /// Takes only a user id and loads settings through GetConfigSettings_Windows. The
        /// configurator must load before the date window and the selector are built, since both
        /// read from it. Any failure is rethrown with its original stack trace, so no partly built
        /// instance is returned.
        /// </summary>
        public LWWindowsExplorerService(int userID, string databaseName, string databaseType,
                                     int hSec, string strConnectionString)
        {
            try
            {
                theLWConn = new LWConnectionClass(strConnectionString);
                theLWConn.DatabaseType = databaseType;
                theConn = theLWConn.LWConnection;
                theLWExpConfigurator = new LWExpConfigurator();
                theLWExpConfigurator.TheConn = theConn;
                theLWExpConfigurator.HSec = hSec;
                theLWExpConfigurator.DatabaseType = databaseType;
                theLWExpConfigurator.GetConfigSettings_Windows(userID);
                // Set on the fields, not the properties, because the selector does not exist yet;
                // it is passed on once the selector is created.
                endDate = System.DateTime.Now;
                // The window reaches NoOfDays back from now: with NoOfDays 14 the start is exactly
                // 14 days before endDate at the same time of day; 0 gives start equal to end, and
                // a negative count puts start after end.
                startDate = endDate.AddDays(Convert.ToDouble(theLWExpConfigurator.NoOfDays) * (-1));
                theLWExpDataSelector = new LWExpDataSelector(userID, databaseType, theConn);
                theLWExpDataSelector.TheConn = theConn;
                theLWExpDataSelector.StartDate = startDate;
                theLWExpDataSelector.EndDate = endDate;
                theLWExpDataSelector.DisplayColumns = theLWExpConfigurator.DisplayColumns;
                displayColumns = theLWExpConfigurator.DisplayColumns;
                // The default list goes to the selector as well as to the field here, so
                // FieldsSamplesNSuserFldsDefault and GetSampleDataTableDefault_Windows can work
                // from it.
                theLWExpDataSelector.DisplayColumnsDefault = theLWExpConfigurator.DisplayColumnsDefault;
                displayColumnsDefault = theLWExpConfigurator.DisplayColumnsDefault;
                theLWExpDataSelector.IsReportableAnalysis = theLWExpConfigurator.IsReportableAnalysis;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the configurator's success flag; the catch only rethrows, so a failure reaches
        /// the caller as the original exception, and false comes back only when the configurator
        /// itself returns it.
        /// </summary>
        public bool SaveDisplayColumns(List<string> displayCols, string strUserName, int UserNo, bool blnApplyToAll, bool blnMakeDefaultTemplate, string strTemplateName)
        {
            bool isSavingDone = false;
            try
            {
                isSavingDone = theLWExpConfigurator.SaveDisplayColumns(displayCols, strUserName, UserNo, 
                                   blnApplyToAll, blnMakeDefaultTemplate, strTemplateName);
            }
            catch
            {
                throw;
            }
            return isSavingDone;
        }

        /// <summary>
        /// Saves a default column list for one user; strUseDefault is passed to the configurator as
        /// is, and neither column list held here or in the selector is updated.
        /// </summary>
        public bool SaveDisplayColumnsDefault(List<string> displayCols, int UserNo, string strUseDefault)
        {
            bool isSavingDone = false;
            try
            {
                isSavingDone = theLWExpConfigurator.SaveDisplayColumnsDefault(displayCols, UserNo, strUseDefault);
            }
            catch
            {
                throw;
            }
            return isSavingDone;            
        }

        /// <summary>
        /// Only saves; this method neither recomputes startDate nor sends a new window to the
        /// selector, so the current query range is unchanged until StartDate is set.
        /// </summary>
        public bool SaveConfigSettings(int NoOfDays, bool IsDisplayFullDate, bool IsReportableAnalysis, int UserNo)
        {
            bool isSavingDone = false;
            try
            {
                isSavingDone = theLWExpConfigurator.SaveConfigSettings(NoOfDays, IsDisplayFullDate, IsReportableAnalysis, UserNo);
            }
            catch
            {
                throw;
            }
            return isSavingDone;
        }

        /// <summary>
        /// Returns the selector's list as it comes, with no local copy or check.
        /// </summary>
        public List<string> FieldsSamplesNSuserFlds()
        {
            try
            {
                return theLWExpDataSelector.FieldsSamplesNSuserFlds();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Default-column counterpart of FieldsSamplesNSuserFlds, also returned straight from the
        /// selector.
        /// </summary>
        public List<string> FieldsSamplesNSuserFldsDefault()
        {
            try
            {
                return theLWExpDataSelector.FieldsSamplesNSuserFldsDefault();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps a display alias back to its column name through the selector; GetAlliasName looks
        /// up in the opposite direction.
        /// </summary>
        public string GetColumnName(string fieldAlliasName)
        {
            string strColName = "";
            try
            {
                strColName = theLWExpDataSelector.GetColumnName(fieldAlliasName);
            }
            catch
            {
                throw;
            }
            return strColName;
        }


        /// <summary>
        /// The lookup is the selector's GetDisplayColumnName, going from a field name to the name
        /// displayed for it.
        /// </summary>
        public string GetAlliasName(string fieldName)
        {
            string strColName = "";
            try
            {
                strColName = theLWExpDataSelector.GetDisplayColumnName(fieldName);
            }
            catch
            {
                throw;
            }
            return strColName;
        }

        public List<System.Windows.Forms.TreeNode> ExplorerTreeNodes_Windows(string fieldName, out int noOfItemsFound)
        {
            List<System.Windows.Forms.TreeNode> theTreeNodes = null;
            try
            {
                theTreeNodes = theLWExpDataSelector.ExplorerTreeNodes_Windows(fieldName, out noOfItemsFound);
                // The search table is refreshed only after the selector's tree build succeeds; if
                // that call throws, the previous table stays. The web tree method below does not
                // touch it.
                SearchInfoDataTable = theLWExpDataSelector.SearchInfoDataTable;
            }
            catch
            {
                throw;
            }

            return theTreeNodes;
        }

        /// <summary>
        /// Unlike the web service's ref version, noOfItemsFound is out here, matching the
        /// selector's own parameter.
        /// </summary>
        public List<System.Web.UI.WebControls.TreeNode> ExplorerTreeNodes_Web(string fieldName,
                                                    out int noOfItemsFound)
        {
            List<System.Web.UI.WebControls.TreeNode> theTreeNodes = null;
            try
            {
                theTreeNodes = theLWExpDataSelector.ExplorerTreeNodes_Web(fieldName, out noOfItemsFound);
            }
            catch
            {
                throw;
            }

            return theTreeNodes;
        }

        public DataTable GetSampleDataTable(string sampStatus, string sampCriteria, string sampCriteriaValue)
        {
            DataTable dtSamples = null;
            try
            {
                // Calls the selector's Windows variant, whereas the web service calls its plain
                // GetSampleDataTable.
                dtSamples = theLWExpDataSelector.GetSampleDataTable_Windows(sampStatus, sampCriteria, 
                    sampCriteriaValue);
            }
            catch
            {
                throw;
            }
            return dtSamples;
        }

        /// <summary>
        /// Returns the selector's comment text for one sample number; the empty-string start is
        /// returned only if the selector's own result is empty.
        /// </summary>
        public string GetSampleComments(string strSampNo)
        {
            string strSampleComments = string.Empty;
            try
            {
                strSampleComments = theLWExpDataSelector.GetSampleComments(strSampNo);
            }
            catch
            {
                throw;
            }
            return strSampleComments;
        }

        /// <summary>
        /// The table choice is passed per call in isUse6_2Tables, independently of the
        /// IsUse62Platform value held in this class.
        /// </summary>
        public DataTable GetSampleDataTableDefault_Windows(string sampStatus, string sampCriteria, 
                                                            string sampCriteriaValue, bool isUse6_2Tables)
        {
            DataTable dtSamples = null;
            try
            {
                dtSamples = theLWExpDataSelector.GetSampleDataTableDefault_Windows(sampStatus, sampCriteria, 
                                         sampCriteriaValue, isUse6_2Tables);
            }
            catch
            {
                throw;
            }
            return dtSamples;
        }


        /// <summary>
        /// Returns a new table holding only the rows of the filtered result.
        /// </summary>
        public DataTable GetFilteredSampleDataTable(string sampStatus, string sampCriteria, string sampCriteriaValue)
        {
            DataTable filterredDataTable = null;
            try
            {
                filterredDataTable = theLWExpDataSelector.GetFilteredDataTable(sampStatus, sampCriteria,
                    sampCriteriaValue).ToTable();
            }
            catch
            {
                throw;
            }
            return filterredDataTable;
        }

        public DataTable GetAnalysisDataTable(string sampNo)
        {
            DataTable dtAnalysis = null;
            try
            {
                // Uses the selector's Windows variant of the analysis query for one sample number.
                dtAnalysis = theLWExpDataSelector.GetAnalysisDataTable_Windows(sampNo);
            }
            catch
            {
                throw;
            }
            return dtAnalysis;
        }

        /// <summary>
        /// Analysis comments need both the sample number and the analysis code, whereas sample
        /// comments need only the sample number.
        /// </summary>
        public string GetAnalysisComments(string strSampNo, string strAcode)
        {
            string strAnalysisComments = string.Empty;
            try
            {
                strAnalysisComments = theLWExpDataSelector.GetAnalysisComments(strSampNo, strAcode);
            }
            catch
            {
                throw;
            }
            return strAnalysisComments;
        }

        /// <summary>
        /// Reads the configurator's current day count, which can differ from the span between
        /// StartDate and EndDate once either has been set directly.
        /// </summary>
        public int NoOfDays()
        {
            int noOfDays = 0;
            try
            {
                noOfDays = theLWExpConfigurator.NoOfDays;
            }
            catch
            {
                throw;
            }
            return noOfDays;
        }

        /// <summary>
        /// Reads the configurator's full-date display flag at call time rather than a copy taken at
        /// construction.
        /// </summary>
        public bool IsDisplayFullDate()
        {
            bool isDisplayFullDate = false;
            try
            {
                isDisplayFullDate = theLWExpConfigurator.IsDisplayFullDate;
            }
            catch
            {
                throw;
            }
            return isDisplayFullDate;
        }

        public bool IsNonReportableAnalysis()
        {
            bool nonReportableAnalysis = false;
            try
            {
                nonReportableAnalysis = theLWExpConfigurator.IsReportableAnalysis;
            }
            catch
            {
                throw;
            }
            return nonReportableAnalysis;
        }

        /// <summary>
        /// Returns the selector's replicate analysis table for one sample number, passed through
        /// unchanged.
        /// </summary>
        public DataTable GetReplicateAnalysisData(string sampNo)
        {
            DataTable replicateAnalysisDataTable = null;
            try
            {
                replicateAnalysisDataTable = theLWExpDataSelector.GetReplicateAnalysisData(sampNo);
            }
            catch
            {
                throw;
            }
            return replicateAnalysisDataTable;

        }
    }
}
