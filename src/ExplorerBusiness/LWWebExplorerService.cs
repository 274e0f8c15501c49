/*
 * Gives a web page one object through which to read and save a user's explorer settings and to
 * query sample and analysis data. The constructor builds a connection from the given string and
 * hands it to a configurator, which loads the user's settings. It then derives a date window from
 * the configured day count and builds a data selector seeded with that window and the configured
 * display columns. The public methods forward their arguments to the configurator (settings and
 * saves) or to the selector (fields, names, tree nodes, tables) and return the result unchanged.
 * The date and platform setters push their new values into the selector, and the platform setter
 * also into the configurator, so those objects stay in step with the values held here.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web.UI.WebControls;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace ExplorerBusiness
{
    public class LWWebExplorerService
    {
        /// <summary>
        /// Wraps the connection string and database type; after construction only its LWConnection
        /// result, held in theConn, is used.
        /// </summary>
        private LWConnectionClass theLWConn;
        /// <summary>
        /// The constructor gives this same Database to both the configurator and the selector;
        /// replacing it later through TheConn changes only this field, not theirs.
        /// </summary>
        private Database theConn;
        private LWExpConfigurator theLWExpConfigurator;
        /// <summary>
        /// Created only after the configurator has loaded settings, because it is seeded from the
        /// configurator's day count, display columns and reportable flag.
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
        /// Setting this replaces only the list held here; the selector keeps the DisplayColumns it
        /// was given in the constructor.
        /// </summary>
        public List<string> DisplayColumns
        {
            get { return displayColumns; }
            set { displayColumns = value; }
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

        /// <summary>
        /// Starts as true, but the constructor never forwards this initial value; the selector and
        /// configurator get a value from this class only when the setter runs.
        /// </summary>
        private bool isUse62Platform = true;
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
        /// Order matters: the configurator must load settings before the date window and the
        /// selector are built, because both read NoOfDays, DisplayColumns and IsReportableAnalysis
        /// from it. Any failure is rethrown with its original stack trace, so no partly built
        /// instance is returned.
        /// </summary>
        public LWWebExplorerService(int UserNo, string UserName, string databaseName, string databaseType, 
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
                // Settings are loaded for this user name and number; the values read on the
                // following lines are whatever this call leaves in the configurator.
                theLWExpConfigurator.GetConfigSettings(UserName, UserNo);
                // The date range is written to the fields, not the properties, because the
                // selector does not exist yet; it is passed on once the selector is created.
                endDate = System.DateTime.Now;
                // The window reaches NoOfDays back from now: with NoOfDays 30 the start is exactly
                // 30 days before endDate at the same time of day; 0 gives start equal to end, and
                // a negative count puts start after end.
                startDate = endDate.AddDays(Convert.ToDouble(theLWExpConfigurator.NoOfDays) * (-1));
                theLWExpDataSelector = new LWExpDataSelector(UserNo, databaseType, theConn);
                theLWExpDataSelector.TheConn = theConn;
                theLWExpDataSelector.StartDate = startDate;
                theLWExpDataSelector.EndDate = endDate;
                theLWExpDataSelector.DisplayColumns = theLWExpConfigurator.DisplayColumns;
                // displayColumns is read from the same configurator property that the selector has
                // just received, so both start from the configured columns.
                displayColumns = theLWExpConfigurator.DisplayColumns;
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
        public bool SaveDisplayColumns(List<string> displayCols, string strUserName, int UserNo, bool IsSaveAs, bool SetDefaultToNewUser, string strTemplateName)
        {
            bool isSavingDone = false;
            try
            {
                isSavingDone = theLWExpConfigurator.SaveDisplayColumns(displayCols, strUserName, UserNo, IsSaveAs, SetDefaultToNewUser, strTemplateName);
            }
            catch
            {
                throw;
            }
            return isSavingDone;
        }

        /// <summary>
        /// Web save without a sample group; the overload below passes the same arguments in the
        /// same order and adds theSampleGroup.
        /// </summary>
        public bool SaveDisplayColumns_Web(List<string> displayCols, string UserName, int UserId,
                        bool blnApplyToAll, bool blnMakeDefaultTemplate, string theTemplateName)
        {
            bool isSavingDone = false;
            try
            {
                isSavingDone = theLWExpConfigurator.SaveDisplayColumns_Web(displayCols, UserName, UserId,
                                 blnApplyToAll, blnMakeDefaultTemplate, theTemplateName);
            }
            catch
            {
                throw;
            }

            return isSavingDone;
        }

        public bool SaveDisplayColumns_Web(List<string> displayCols, string UserName, int UserId,
                        bool blnApplyToAll, bool blnMakeDefaultTemplate, string theTemplateName, string theSampleGroup)
        {
            bool isSavingDone = false;
            try
            {
                isSavingDone = theLWExpConfigurator.SaveDisplayColumns_Web(displayCols, UserName, UserId, 
                                blnApplyToAll, blnMakeDefaultTemplate, theTemplateName, theSampleGroup);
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
        /// Web save of the same three settings, additionally carrying the user name, user id,
        /// apply-to-all, default-template and template-name arguments through to the configurator.
        /// </summary>
        public bool SaveConfigSettings_Web(int NoOfDays, bool IsDisplayFullDate, bool IsReportableAnalysis,
                                            string UserName, int UserId, bool blnApplyToAll,
                                            bool blnMakeDefaultTemplate, string theTemplateName)
        {
            bool isSavingDone = false;
            try
            {
                isSavingDone = theLWExpConfigurator.SaveConfigSettings_Web(NoOfDays, IsDisplayFullDate, IsReportableAnalysis,
                                         UserName, UserId, blnApplyToAll, blnMakeDefaultTemplate, theTemplateName);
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

        /// <summary>
        /// noOfItemsFound is filled by the selector's own out parameter; if the selector throws,
        /// the exception propagates before the caller can read it.
        /// </summary>
        public List<System.Windows.Forms.TreeNode> ExplorerTreeNodes_Windows(string fieldName, out int noOfItemsFound)
        {
            List<System.Windows.Forms.TreeNode> theTreeNodes = null;
            try
            {
                theTreeNodes = theLWExpDataSelector.ExplorerTreeNodes_Windows(fieldName, out noOfItemsFound);
            }
            catch
            {
                throw;
            }

            return theTreeNodes;
        }

        /// <summary>
        /// noOfItemsFound is ref here but is handed to the selector as out, so the caller's
        /// incoming value is never read and is overwritten with the selector's count.
        /// </summary>
        public List<System.Web.UI.WebControls.TreeNode> ExplorerTreeNodes_Web(string fieldName, 
                                                    ref int noOfItemsFound)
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

        /// <summary>
        /// Uses the selector's GetSampleDataTable rather than a Windows-specific variant; the three
        /// arguments are passed through unchanged.
        /// </summary>
        public DataTable GetSampleDataTable(string sampStatus, string sampCriteria, string sampCriteriaValue)
        {
            DataTable dtSamples = null;
            try
            {
                dtSamples = theLWExpDataSelector.GetSampleDataTable(sampStatus, sampCriteria, sampCriteriaValue);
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

        /// <summary>
        /// Returns the analysis rows for one sample number, as built by the selector.
        /// </summary>
        public DataTable GetAnalysisDataTable(string sampNo)
        {
            DataTable dtAnalysis=null;
            try
            {
                dtAnalysis = theLWExpDataSelector.GetAnalysisDataTable(sampNo);
            }
            catch
            {
                throw;
            }
            return dtAnalysis;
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

    }
}
