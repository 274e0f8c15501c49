/*
 * Builds SQL text for an explorer of samples and their analyses, runs it through an Enterprise
 * Library Database, and returns tree nodes for WinForms or Web trees, DataTables for grids, or
 * single comment strings. The constructor reads the SAMPLE and SUSERFLDS column lists into type
 * maps, builds sample and analysis ownership condition strings, and reads privilege flags, and
 * every later query method depends on these fields. Sample queries limit SAMPLE.SUBDATE to the
 * startDate–endDate range, add a criteria clause from GetWhereClauseString, and then
 * PopulateString appends the ownership conditions. Sample grid results are cached in sampleDataset
 * so that GetFilteredDataTable can filter them in memory afterwards. When a query fails, its SQL
 * text is stored in the exception's Data under LASTSQL before the exception is rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TreeNode = System.Windows.Forms.TreeNode;

namespace ExplorerBusiness
{
    /// <summary>
    /// Class for Lims Explorer Data Selection
    /// </summary>
    class LWExpDataSelector
    {
        /// <summary>
        /// Inclusive lower bound for SAMPLE.SUBDATE in the tree and sample-grid queries, written as
        /// a literal by CommonFunctions.QueryDateTime. The constructor never sets it, so callers
        /// assign StartDate before querying or the DateTime default is used.
        /// </summary>
        private DateTime startDate;
        /// <summary>
        /// Inclusive upper bound paired with startDate. The queries use &lt;=, so a sample
        /// submitted exactly at endDate is still included. When endDate precedes startDate, the two
        /// conditions cannot both hold and no samples come back.
        /// </summary>
        private DateTime endDate;
        /// <summary>
        /// Connection used by every query in the class. The column-map builders and the analysis
        /// methods test it for null, but the tree, sample-grid and comment methods call it
        /// directly, so a null connection makes those methods throw.
        /// </summary>
        private Database theConn;
        /// <summary>
        /// Sample full-ownership condition from BuildOwnerQuery4User. PopulateString appends it as
        /// the first alternative, ahead of the read-owner condition, and AppendOgroupCriteria uses
        /// it on its own.
        /// </summary>
        private string strOGroups;
        /// <summary>
        /// Sample read-ownership condition. PopulateString ORs it with strOGroups, or uses it alone
        /// when strOGroups is empty.
        /// </summary>
        private string strOGroupsSampleReadOwner;
        /// <summary>
        /// Maps "SAMPLE.col" and "SUSERFLDS.col" keys to the full CLR type name of each column,
        /// such as "System.DateTime" or "System.String". The keys decide which display columns a
        /// grid query may select, and the values decide how where-clause literals are written.
        /// SAMPLE.SAMPNO, SAMPLE.SSTATUS, SUSERFLDS.SAMPNO and each table's HSEC are left out.
        /// </summary>
        private Hashtable conditionFldHashtable;
        /// <summary>
        /// Same map as conditionFldHashtable, except that it keeps SAMPLE.SAMPNO and
        /// SAMPLE.SSTATUS. FieldsSamplesNSuserFldsDefault enumerates it to build a list of field
        /// labels.
        /// </summary>
        private Hashtable conditionFldHashtableDefault;
        /// <summary>
        /// Read-ownership condition for analysis rows. PopulateString ORs it after
        /// strOGroupsAnalysisFullOwner in every analysis query.
        /// </summary>
        private string strOGroupsAnalysisReadOwner;
        /// <summary>
        /// Full-ownership condition for analysis rows; it opens the parenthesised ownership group
        /// in the analysis queries.
        /// </summary>
        private string strOGroupsAnalysisFullOwner;
        /// <summary>
        /// Helper built on theConn in the constructor; it supplies the ownership strings and the
        /// privilege checks.
        /// </summary>
        private CommonFunctions theCommonFunctions;
        /// <summary>
        /// Result of the LWEXPSHOWRAW privilege check, read once in the constructor. The analysis
        /// methods build a differently shaped query for users who hold this privilege.
        /// </summary>
        private bool isPrivilegeAvailableToUser;
        /// <summary>
        /// Ordered list of "TABLE.column" keys for extra grid columns. GetSampleDataTable and
        /// GetSampleDataTable_Windows read Count without a null check, so the list must be assigned
        /// before either runs.
        /// </summary>
        private List<string> displayColumns;
        /// <summary>
        /// Column list read by GetSampleDataTableDefault_Windows. Like displayColumns, it must be
        /// non-null when that method runs.
        /// </summary>
        private List<string> displayColumnsDefault;
        /// <summary>
        /// Database type string. Comparisons against "ORACLE" go through ToUpperInvariant, so they
        /// ignore case, and they select Oracle syntax (||, SUBSTR, NVL, to_date); any other value
        /// gets the + / SUBSTRING / ISNULL form. The string is also passed to GetCommandString and
        /// QueryDateTime.
        /// </summary>
        private string databaseType;
        /// <summary>
        /// One-column table holding the values shown under the first Windows tree node. The
        /// constructor replaces this instance and adds its SearchText column.
        /// </summary>
        private DataTable searchInfoDataTable = new DataTable();
        /// <summary>
        /// ExplorerTreeNodes_Windows writes to column index 0 of this table, so any replacement
        /// table needs at least one column that accepts strings.
        /// </summary>
        public DataTable SearchInfoDataTable
        {
            get { return searchInfoDataTable; }
            set { searchInfoDataTable = value; }
        }
        /// <summary>
        /// When false, the analysis queries add ANL_LIST.NONREP != -1 to each WHERE clause, which
        /// hides analyses whose NONREP is -1. The default is false, so those analyses stay hidden
        /// until a caller sets IsReportableAnalysis.
        /// </summary>
        private bool isReportableAnalysis;

        public bool IsReportableAnalysis
        {
            get { return isReportableAnalysis; }
            set { isReportableAnalysis = value; }
        }
        /// <summary>
        /// The setter replaces the condition the constructor computed. PopulateString reads the
        /// field each time a query is built, so a change applies to the next query.
        /// </summary>
        public string StrOGroups
        {
            get { return strOGroups; }
            set { strOGroups = value; }
        }
        public string StrOGroupsSampleReadOwner
        {
            get { return strOGroupsSampleReadOwner; }
            set { strOGroupsSampleReadOwner = value; }
        }

        /// <summary>
        /// Replacing the connection here does not rebuild the column maps, ownership strings or
        /// privilege flags. theCommonFunctions keeps the CommonFunctions object that was built from
        /// the connection passed to the constructor.
        /// </summary>
        public Database TheConn
        {
            get { return theConn; }
            set { theConn = value; }
        }


        /// <summary>
        /// Read each time a query is built, so a change between calls only affects later queries;
        /// the cached sampleDataset still holds rows from the earlier range.
        /// </summary>
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }


        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        /// <summary>
        /// Replacing the map changes which display columns can be selected and which literal type
        /// each where clause uses. GetWhereClauseWithNone and GetWhereClauseWithoutNone call
        /// ToString on the looked-up value, so a criteria column missing from the map throws
        /// NullReferenceException.
        /// </summary>
        public Hashtable ConditionFldHashtable
        {
            get { return conditionFldHashtable; }
            set { conditionFldHashtable = value; }
        }

        public Hashtable ConditionFldHashtableDefault
        {
            get { return conditionFldHashtableDefault; }
            set { conditionFldHashtableDefault = value; }
        }

        /// <summary>
        /// The setter is private and the class writes the field directly, so the value comes only
        /// from SetAnalysisOwnershipStrings during construction.
        /// </summary>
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
        /// Exposes the LWEXPSHOWRAW result fixed at construction. There is no setter, so the choice
        /// of analysis query shape cannot change afterwards.
        /// </summary>
        public bool IsPrivilegeToUser
        {
            get { return isPrivilegeAvailableToUser; }
        }

        /// <summary>
        /// A newly assigned list takes effect on the next grid query. Items missing from
        /// conditionFldHashtable are skipped without error, except SAMPLE.COMMENTS in the Windows
        /// grid.
        /// </summary>
        public List<string> DisplayColumns
        {
            get { return displayColumns; }
            set { displayColumns = value; }
        }
        public List<string> DisplayColumnsDefault
        {
            get { return displayColumnsDefault; }
            set { displayColumnsDefault = value; }
        }
        /// <summary>
        /// Defaults to true, which selects the LABOBJCOMMENTS, LABOBJSPECINFO and LABOBJOBJECTS
        /// tables keyed by OBJID and OBJTYPE. False selects COMMENTS, SPECINFO and ANLOBJECT, keyed
        /// by SAMPNO and ACODE.
        /// </summary>
        private bool isUse62Platform = true;

        public bool IsUse62Platform
        {
            get { return isUse62Platform; }
            set { isUse62Platform = value; }
        }
        /// <summary>
        /// Set from the SQCRUN privilege in the constructor and exposed only through the property
        /// below.
        /// </summary>
        private bool isSQCRUNPrivilegeAvailable;

        public bool IsSQCRUNPrivilegeAvailable
        {
            get { return isSQCRUNPrivilegeAvailable; }
            private set { isSQCRUNPrivilegeAvailable = value; }
        }
        /// <summary>
        /// When false, the Web tree and GetSampleDataTable add SSTATUS NOT IN ('I', 'C'), which
        /// leaves out samples with those status codes; when true, those samples are included. The
        /// Windows tree and Windows grid queries do not read this flag. The constructor sets it
        /// from LWEXP_INTERNAL, but it has a public setter.
        /// </summary>
        public bool HideSamplesUntilValidationComplete { get; set; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="userID">Login Users ID</param>
        /// <param name="databaseType">Database type</param>
        /// <param name="theConn"> Database connection</param>
        public LWExpDataSelector(int userID, string databaseType, Database theConn)
        {
            // The order of these steps matters. theConn and databaseType are stored before the map
            // builders run because the builders use both, and the maps are created first because
            // the builders call Add on them. An exception from any step, including a privilege
            // lookup, propagates and no object is produced.
            try
            {
                this.theConn = theConn;
                this.conditionFldHashtable = new Hashtable();
                this.conditionFldHashtableDefault = new Hashtable();
                this.databaseType = databaseType;

                // Replaces the table created by the field initializer; SearchText becomes column
                // 0.
                searchInfoDataTable = new DataTable();
                searchInfoDataTable.Columns.Add("SearchText");

                //Create an object for CommonFunctions
                theCommonFunctions = new CommonFunctions(this.theConn);

                //Populating Condition field hash table with the field names
                PopulateConditionFldHashtable();
                // Runs the same two schema queries again. Only the SAMPLE filter differs, so this
                // map also gains SAMPLE.SAMPNO and SAMPLE.SSTATUS.
                PopulateConditionFldHashtableDefault();

                //Setting ownership strings
                SetSampleOwnershipString(userID);

                //Setting Analysis level ownership read owner string,and Full Ownership string
                SetAnalysisOwnershipStrings(userID);

                //Setting LWEXPSHOWRAW privilege
                isPrivilegeAvailableToUser = theCommonFunctions.IsPrivilegeAvailable(userID, @"LWEXPSHOWRAW");

                //SQCRUN privilege for user
                IsSQCRUNPrivilegeAvailable = theCommonFunctions.IsPrivilegeAvailable(userID, @"SQCRUN");

                //Assigh default privilege for user for Hide results until validation is complete [LWEXP_INTERNAL]
                HideSamplesUntilValidationComplete = theCommonFunctions.IsPrivilegeAvailable(userID, "LWEXP_INTERNAL");
            }
            catch
            {
                // A bare throw rethrows with the original stack trace.
                throw;
            }
        }

        #region methods for LW62 platform

        /// <summary>
        /// Gets decision, wheather to display container test, Value stored in SYSMGR table.
        /// </summary>
        /// <returns>true or false</returns>
        private bool IsDisplayContainerTest()
        {
            // Reads a single SYSMGR flag that decides whether analysis codes starting with '@'
            // stay in GetAnalysisDataTable_Windows. It queries the database on every call, and
            // that method calls it once for each UNION part that tests the flag.
            bool ifDisplayContainerTest = false;
            string strQuery = string.Empty;
            try
            {
                strQuery = @"SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT='@CODE_IN_RESULTS'";
                object strDisplay = theConn.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strQuery, databaseType));
                // A null scalar, meaning no matching row, gives false. Any other value goes
                // through Convert.ToInt32 and then ConvertIntToBool, so it must convert to an
                // integer.
                ifDisplayContainerTest = strDisplay != null ? CommonFunctions.ConvertIntToBool(Convert.ToInt32(strDisplay)) : false;
            }
            catch (Exception ex)
            {
                // Attaches the failing SQL under LASTSQL unless the exception already carries a
                // non-null value. A value set deeper in the call chain is therefore kept: if this
                // query fails inside GetAnalysisDataTable_Windows, this SQL survives that method's
                // own catch. The same pattern recurs in the catch blocks below.
                if (!ex.Data.Contains(@"LASTSQL"))
                {
                    ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQuery, databaseType));
                }
                else if (ex.Data[@"LASTSQL"] == null)
                {
                    ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQuery, databaseType);
                }
                throw ex;
            }
            return ifDisplayContainerTest;
        }

        #endregion


        /// <summary>
        /// Sets Sample ownership string
        /// </summary>
        /// <param name="userID">Login User ID</param>
        private void SetSampleOwnershipString(int userID)
        {
            // Either string can come back empty. PopulateString then uses only the other one, or
            // appends nothing when both are empty, so an empty pair places no ownership
            // restriction on sample queries.
            try
            {
                //fetching full owner string
                strOGroups = theCommonFunctions.BuildOwnerQuery4User(userID, CommonFunctions.QueryType.SampleFullOwnership);

                //fetching read owner string
                strOGroupsSampleReadOwner = theCommonFunctions.BuildOwnerQuery4User(userID, CommonFunctions.QueryType.SampleReadOwnership);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set analysis Ownership strings
        /// </summary>
        /// <param name="userID">LIMS login user id for which ownership string to be genenrated</param>
        private void SetAnalysisOwnershipStrings(int userID)
        {
            try
            {
                // These two strings filter analysis rows in GetAnalysisDataTable and in every
                // UNION part of GetAnalysisDataTable_Windows.
                strOGroupsAnalysisReadOwner = theCommonFunctions.BuildOwnerQuery4User(userID, CommonFunctions.QueryType.ReportableResultReadOwnership);

                strOGroupsAnalysisFullOwner = theCommonFunctions.BuildOwnerQuery4User(userID, CommonFunctions.QueryType.ReportableResultFullOwnership);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// populates the condition field hash table
        /// </summary>
        private void PopulateConditionFldHashtable()
        {
            // Fills conditionFldHashtable from the result schema of two SELECT * queries. Only the
            // returned columns are read, never the rows, so the SAMPNO condition only has to yield
            // the schema. Each column's DataType becomes the map value.
            string strQueryGetUserFlds = string.Empty;
            try
            {
                // With no connection, the map stays empty and grid queries then add no display
                // columns.
                if (theConn != null)
                {
                    ////To get the column names and adding them to hashtable of Sample table
                    try
                    {
                        strQueryGetUserFlds = @"SELECT * FROM SAMPLE WHERE SAMPNO = '~'";
                        DataSet theData = new DataSet();
                        foreach (DataColumn col in theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQueryGetUserFlds, databaseType)).Tables[0].Columns)
                        {
                            // Caption defaults to the column name, and the comparison upper-cases
                            // it, so names such as "hsec" or "Sampno" are excluded as well.
                            if (col.Caption.ToUpper() != "HSEC" && col.Caption.ToUpper() != "SAMPNO" && col.Caption.ToUpper() != "SSTATUS")
                            {
                                // Example: a SAMPLE column COLDATE of DateTime type gives key
                                // "SAMPLE.COLDATE" and value "System.DateTime". Hashtable.Add
                                // throws ArgumentException on a repeated key, so the method must
                                // run only once per map.
                                this.conditionFldHashtable.Add("SAMPLE." + col.ColumnName.ToString(), col.DataType.ToString());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (!ex.Data.Contains(@"LASTSQL"))
                        {
                            ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQueryGetUserFlds, databaseType));
                        }
                        else if (ex.Data[@"LASTSQL"] == null)
                        {
                            ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQueryGetUserFlds, databaseType);
                        }
                        throw ex;
                    }
                    //To get the column names and adding them to hashtable of SUSERFLDS table
                    try
                    {
                        // SUSERFLDS columns get their own prefix, so a column that shares a name
                        // with one in SAMPLE becomes a separate key, e.g. "SAMPLE.X" and
                        // "SUSERFLDS.X".
                        strQueryGetUserFlds = @"SELECT * FROM SUSERFLDS WHERE SAMPNO = '~'";
                        DataSet theData = new DataSet();
                        foreach (DataColumn col in theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQueryGetUserFlds, databaseType)).Tables[0].Columns)
                        {
                            // SAMPNO is skipped here; the sample queries use it only as the join
                            // key between SUSERFLDS and SAMPLE.
                            if (col.Caption.ToUpper() != "HSEC" && col.Caption.ToUpper() != "SAMPNO")
                            {
                                this.conditionFldHashtable.Add("SUSERFLDS." + col.ColumnName.ToString(), col.DataType.ToString());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (!ex.Data.Contains(@"LASTSQL"))
                        {
                            ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQueryGetUserFlds, databaseType));
                        }
                        else if (ex.Data[@"LASTSQL"] == null)
                        {
                            ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQueryGetUserFlds, databaseType);
                        }
                        throw ex;
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds conditionFldHashtableDefault from the same two schema queries. The only
        /// difference from PopulateConditionFldHashtable is that the SAMPLE pass drops just HSEC.
        /// </summary>
        private void PopulateConditionFldHashtableDefault()
        {
            string strQueryGetUserFlds = string.Empty;
            try
            {
                if (theConn != null)
                {
                    ////To get the column names and adding them to hashtable of Sample table
                    try
                    {
                        strQueryGetUserFlds = @"SELECT * FROM SAMPLE WHERE SAMPNO = '~'";
                        DataSet theData = new DataSet();
                        foreach (DataColumn col in theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQueryGetUserFlds, databaseType)).Tables[0].Columns)
                        {
                            // Unlike the non-default map, SAMPNO and SSTATUS pass this test, so
                            // they become the keys "SAMPLE.SAMPNO" and "SAMPLE.SSTATUS".
                            if (col.Caption.ToUpper() != "HSEC")
                            {
                                this.conditionFldHashtableDefault.Add("SAMPLE." + col.ColumnName.ToString(), col.DataType.ToString());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (!ex.Data.Contains(@"LASTSQL"))
                        {
                            ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQueryGetUserFlds, databaseType));
                        }
                        else if (ex.Data[@"LASTSQL"] == null)
                        {
                            ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQueryGetUserFlds, databaseType);
                        }
                        throw ex;
                    }
                    //To get the column names and adding them to hashtable of SUSERFLDS table
                    try
                    {
                        strQueryGetUserFlds = @"SELECT * FROM SUSERFLDS WHERE SAMPNO = '~'";
                        DataSet theData = new DataSet();
                        foreach (DataColumn col in theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQueryGetUserFlds, databaseType)).Tables[0].Columns)
                        {
                            if (col.Caption.ToUpper() != "HSEC" && col.Caption.ToUpper() != "SAMPNO")
                            {
                                this.conditionFldHashtableDefault.Add("SUSERFLDS." + col.ColumnName.ToString(), col.DataType.ToString());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (!ex.Data.Contains(@"LASTSQL"))
                        {
                            ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQueryGetUserFlds, databaseType));
                        }
                        else if (ex.Data[@"LASTSQL"] == null)
                        {
                            ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQueryGetUserFlds, databaseType);
                        }
                        throw ex;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets tree nodes for lims explorer
        /// </summary>
        /// <param name="fieldName">Field name for which tree nodes to be built</param>
        /// <param name="noOfItemsFound">Number of items found</param>
        /// <returns>TreeNode and no of items found in database</returns>
        public List<TreeNode> ExplorerTreeNodes_Windows(string fieldName, out int noOfItemsFound)
        {
            // Builds four top-level nodes: the distinct values of fieldName for samples submitted
            // in the date range, a Status node with five fixed children, and empty XTab and SQC
            // Charts nodes. Node Text comes from I18N.GetLocalText or from the data, while Tag
            // holds a fixed string or the raw value, so callers should branch on Tag.
            // searchInfoDataTable is refilled as a side effect.
            List<TreeNode> nodeList = new List<TreeNode>();
            StringBuilder strQuery = new StringBuilder();
            try
            {
                // GetDisplayColumnName matches upper-case keys exactly, so "sample.loccode" has to
                // become "SAMPLE.LOCCODE" to get its label.
                fieldName = fieldName.ToUpper();
                TreeNode firstnode = new TreeNode(GetDisplayColumnName(fieldName));
                firstnode.Tag = @"Samples";
                TreeNode secondNode = new TreeNode(I18N.GetLocalText(11730, @"Status"));
                secondNode.Tag = @"Status";
                TreeNode thirdNode = new TreeNode(I18N.GetLocalText(12471, @"XTab"));
                thirdNode.Tag = @"XTab";
                TreeNode fourthNode = new TreeNode(I18N.GetLocalText(6846, @"SQC Charts"));
                fourthNode.Tag = "SQCCharts";

                TreeNode pending = new TreeNode(I18N.GetLocalText(11725, @"Pending"));
                pending.Tag = @"Pending";
                TreeNode validationQueue = new TreeNode(I18N.GetLocalText(11726, @"Validation Queue"));
                validationQueue.Tag = @"Validation Queue";
                TreeNode reportQueue = new TreeNode(I18N.GetLocalText(11727, @"Report Queue"));
                reportQueue.Tag = @"Report Queue";
                TreeNode invoiceQueue = new TreeNode(I18N.GetLocalText(11728, @"Invoice Queue"));
                invoiceQueue.Tag = @"Invoice Queue";
                TreeNode inactive = new TreeNode(I18N.GetLocalText(11729, @"Inactive"));
                inactive.Tag = @"Inactive";

                // The child Tags are English status words, not the letter codes
                // GetWhereClauseString expects, so callers must map them before filtering by
                // status.
                secondNode.Nodes.Add(pending);
                secondNode.Nodes.Add(validationQueue);
                secondNode.Nodes.Add(reportQueue);
                secondNode.Nodes.Add(invoiceQueue);
                secondNode.Nodes.Add(inactive);

                // Cleared before filling so the search rows describe only this call's values.
                searchInfoDataTable.Rows.Clear();

                // fieldName goes into both SELECT DISTINCT and ORDER BY, so it must be a column
                // expression that is valid over the SAMPLE and SUSERFLDS join, e.g.
                // "SAMPLE.LOCCODE". The inner join leaves out samples that have no SUSERFLDS row.
                strQuery.Append(@"SELECT DISTINCT " + fieldName + @" FROM SAMPLE INNER JOIN SUSERFLDS ON SAMPLE.SAMPNO = SUSERFLDS.SAMPNO WHERE SAMPLE.SUBDATE >= " + CommonFunctions.QueryDateTime(this.startDate, databaseType) + @" AND SAMPLE.SUBDATE <= " + CommonFunctions.QueryDateTime(this.endDate, databaseType));
                // The ownership text starts with "AND", so it has to come after the WHERE
                // conditions and before ORDER BY.
                PopulateString(ref strQuery, this.strOGroups, this.strOGroupsSampleReadOwner);
                strQuery.Append(@" ORDER BY " + fieldName);

                DataSet Sampset = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));

                // A result with zero rows leaves the first node without children and reports zero
                // items.
                if (Sampset != null && Sampset.Tables[0].Rows.Count > 0)
                {
                    // DBNull and empty strings both convert to "", so DISTINCT can return two rows
                    // that both mean "no value". This flag gives them a single -NONE- node: rows
                    // NULL, '' and 'A' produce the children -NONE- and A.
                    bool isNullExists = false;

                    for (int i = 0; i < Sampset.Tables[0].Rows.Count; i++)
                    {
                        DataRow searchdr = searchInfoDataTable.NewRow();

                        // The second literal catches a DateTime of 1899-12-30 midnight whose text
                        // takes that form, and treats it like an empty date.
                        if (Sampset.Tables[0].Rows[i][0].ToString() == "" || Sampset.Tables[0].Rows[i][0].ToString() == "12/30/1899 12:00:00 AM")
                        {
                            if (!isNullExists)
                            {
                                TreeNode node = new TreeNode(I18N.GetLocalText(2197, @"-NONE-"));
                                node.Name = I18N.GetLocalText(2197, @"-NONE-");
                                node.Tag = @"-NONE-";
                                firstnode.Nodes.Add(node);
                                isNullExists = true;
                                // The search row records the same I18N -NONE- text that the node
                                // displays.
                                searchdr[0] = node.Text;
                            }
                        }
                        if (Sampset.Tables[0].Rows[i][0].ToString() != "" && Sampset.Tables[0].Rows[i][0].ToString() != "12/30/1899 12:00:00 AM")
                        {
                            // Text, Name and Tag all hold the raw value, so Tag can be passed back
                            // as the criteria value for the where-clause builders.
                            TreeNode Node = new TreeNode(Sampset.Tables[0].Rows[i][0].ToString());
                            Node.Name = Sampset.Tables[0].Rows[i][0].ToString();
                            Node.Tag = Sampset.Tables[0].Rows[i][0].ToString();
                            firstnode.Nodes.Add(Node);
                            searchdr[0] = Node.Text;
                        }
                        searchInfoDataTable.Rows.Add(searchdr);
                    }
                    // This counts returned rows, not child nodes: rows NULL, '' and 'A' give 3
                    // here but only 2 children.
                    noOfItemsFound = Sampset.Tables[0].Rows.Count;
                }
                else
                {
                    noOfItemsFound = 0;
                }
                // The list order is fixed as values, Status, XTab, SQC Charts; callers that index
                // into the list depend on it.
                nodeList.Add(firstnode);
                nodeList.Add(secondNode);
                nodeList.Add(thirdNode);
                nodeList.Add(fourthNode);
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(@"LASTSQL"))
                {
                    ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                }
                else if (ex.Data[@"LASTSQL"] == null)
                {
                    ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQuery.ToString(), databaseType);
                }
                throw ex;
            }
            return nodeList;
        }
        /// <summary>
        /// Web counterpart of ExplorerTreeNodes_Windows. It returns only the values node and the
        /// Status node, stores the raw value in Value instead of Tag, shows -NONE- without I18N,
        /// honours HideSamplesUntilValidationComplete and leaves searchInfoDataTable untouched.
        /// </summary>
        public List<System.Web.UI.WebControls.TreeNode> ExplorerTreeNodes_Web(string fieldName, out int noOfItemsFound)
        {
            StringBuilder strQuery = null;
            List<System.Web.UI.WebControls.TreeNode> nodeList = new List<System.Web.UI.WebControls.TreeNode>();
            try
            {
                fieldName = fieldName.ToUpper();
                System.Web.UI.WebControls.TreeNode firstnode = new System.Web.UI.WebControls.TreeNode(GetDisplayColumnName(fieldName));
                firstnode.Value = @"Samples";
                System.Web.UI.WebControls.TreeNode secondNode = new System.Web.UI.WebControls.TreeNode(I18N.GetLocalText(11730, @"Status"));
                secondNode.Value = @"Status";

                System.Web.UI.WebControls.TreeNode pending = new System.Web.UI.WebControls.TreeNode(I18N.GetLocalText(11725, @"Pending"));
                pending.Value = @"Pending";
                System.Web.UI.WebControls.TreeNode validationQueue = new System.Web.UI.WebControls.TreeNode(I18N.GetLocalText(11726, @"Validation Queue"));
                validationQueue.Value = @"Validation Queue";
                System.Web.UI.WebControls.TreeNode reportQueue = new System.Web.UI.WebControls.TreeNode(I18N.GetLocalText(11727, @"Report Queue"));
                reportQueue.Value = @"Report Queue";
                System.Web.UI.WebControls.TreeNode invoiceQueue = new System.Web.UI.WebControls.TreeNode(I18N.GetLocalText(11728, @"Invoice Queue"));
                invoiceQueue.Value = @"Invoice Queue";
                System.Web.UI.WebControls.TreeNode inactive = new System.Web.UI.WebControls.TreeNode(I18N.GetLocalText(11729, @"Inactive"));
                inactive.Value = "Inactive";

                secondNode.ChildNodes.Add(pending);
                secondNode.ChildNodes.Add(validationQueue);
                secondNode.ChildNodes.Add(reportQueue);
                secondNode.ChildNodes.Add(invoiceQueue);
                secondNode.ChildNodes.Add(inactive);

                strQuery = new StringBuilder();
                strQuery.Append(@"SELECT DISTINCT " + fieldName + @" FROM SAMPLE INNER JOIN SUSERFLDS ON SAMPLE.SAMPNO = SUSERFLDS.SAMPNO WHERE SAMPLE.SUBDATE >= " + CommonFunctions.QueryDateTime(this.startDate, databaseType) + @" AND SAMPLE.SUBDATE <= " + CommonFunctions.QueryDateTime(this.endDate, databaseType));
                // With the flag false, values that occur only on samples in status 'I' or 'C' do
                // not appear in the tree.
                if (!HideSamplesUntilValidationComplete)
                {
                    strQuery.Append(" AND SSTATUS NOT IN ('I', 'C')");
                }
                PopulateString(ref strQuery, this.strOGroups, this.strOGroupsSampleReadOwner);
                strQuery.Append(@" ORDER BY " + fieldName);
                DataSet Sampset = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));

                if (Sampset != null && Sampset.Tables[0].Rows.Count > 0)
                {
                    bool isNullExists = false;
                    for (int i = 0; i < Sampset.Tables[0].Rows.Count; i++)
                    {
                        if (Sampset.Tables[0].Rows[i][0].ToString() == "" || Sampset.Tables[0].Rows[i][0].ToString() == "12/30/1899 12:00:00 AM")
                        {
                            if (!isNullExists)
                            {
                                // Value "-NONE-" is the exact text GetWhereClauseString tests for,
                                // so passing Value back selects empty fields.
                                System.Web.UI.WebControls.TreeNode node = new System.Web.UI.WebControls.TreeNode(@"-NONE-");
                                node.Value = @"-NONE-";
                                firstnode.ChildNodes.Add(node);
                                isNullExists = true;
                            }
                        }
                        if (Sampset.Tables[0].Rows[i][0].ToString() != "" && Sampset.Tables[0].Rows[i][0].ToString() != "12/30/1899 12:00:00 AM")
                        {
                            System.Web.UI.WebControls.TreeNode Node = new System.Web.UI.WebControls.TreeNode(Sampset.Tables[0].Rows[i][0].ToString());
                            Node.Value = Sampset.Tables[0].Rows[i][0].ToString();
                            firstnode.ChildNodes.Add(Node);
                        }
                    }
                    // As in the Windows version, this count includes every row that was merged
                    // into the single -NONE- node.
                    noOfItemsFound = Sampset.Tables[0].Rows.Count;
                }
                else
                {
                    noOfItemsFound = 0;
                }
                nodeList.Add(firstnode);
                nodeList.Add(secondNode);
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(@"LASTSQL"))
                {
                    ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                }
                else if (ex.Data[@"LASTSQL"] == null)
                {
                    ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQuery.ToString(), databaseType);
                }
                throw ex;
            }

            return nodeList;
        }
        /// <summary>
        /// Method for Non-Lince samples
        /// </summary>
        /// <param name="sampStatus"></param>
        /// <param name="sampCriteria"></param>
        /// <param name="sampCriteriaValue"></param>
        /// <returns></returns>
        public DataTable GetSampleDataTable(string sampStatus, string sampCriteria, string sampCriteriaValue)
        {
            // Builds the Web sample grid: fixed columns for sample number, location, status label
            // and dates, three hidden Act* columns with comment, spec-info and object markers, and
            // then the selected display columns. The result replaces sampleDataset, which
            // GetFilteredDataTable filters later.
            DataSet theData = new DataSet();
            this.sampleDataset = new DataSet();
            StringBuilder strQuery = new StringBuilder();
            try
            {
                string fields = "";
                // Each known display column becomes `expr AS "label",`. Date columns are wrapped
                // by GetQueryForDateNull so the 1899-12-30 value shows as NULL, and keys absent
                // from conditionFldHashtable are skipped.
                if (displayColumns.Count > 0)
                {

                    for (int j = 0; j < displayColumns.Count; j++)
                    {
                        if (conditionFldHashtable[displayColumns[j]] != null)
                        {
                            if (conditionFldHashtable[displayColumns[j]].ToString() == "System.DateTime")
                            {
                                fields = fields + GetQueryForDateNull(displayColumns[j].ToString()) + " AS \"" + GetDisplayColumnName(displayColumns[j].ToString()) + "\",";
                            }
                            else
                            {
                                fields = fields + displayColumns[j].ToString() + " AS \"" + GetDisplayColumnName(displayColumns[j].ToString()) + "\",";
                            }
                        }
                    }
                    // Drops the trailing comma and adds a leading one. Example: SAMPLE.LOCCODE and
                    // a string column SUSERFLDS.X give " , SAMPLE.LOCCODE AS "L",SUSERFLDS.X AS
                    // "X"", where L is the location label. When the list is non-empty, at least
                    // one entry must be a map key, because Substring with length -1 throws.
                    fields = " , " + fields.Substring(0, fields.Length - 1);
                }

                bool isUse62Tables = this.isUse62Platform;

                // The CASE turns the status codes I, C, V, R and B into English labels; any other
                // code yields NULL. Both dates pass through GetQueryForDateNull.
                strQuery.Append("SELECT SAMPLE.SAMPNO AS \"" + I18N.GetLocalText(11724, "Sample No") + "\" , SAMPLE.LOCDESCR AS  \"" + DataFieldLookup.GetLookUpString(I18N.GetLocalText(11825, "Location Description (DSCR)"), DataFieldLookup.LookUpFieldType.LocationDescription, theConn) + "\", CASE SAMPLE.SSTATUS WHEN 'I' THEN 'Pending' WHEN 'C' THEN 'Validation Queue' WHEN 'V' THEN 'Report Queue' WHEN 'R' THEN 'Invoice Queue' WHEN 'B' THEN 'Inactive' END AS \"" + I18N.GetLocalText(11730, "Status") + "\"," + GetQueryForDateNull("SAMPLE.COLDATE") + "  AS \"" + I18N.GetLocalText(11601, "Collection Date") + "\"," + GetQueryForDateNull("SAMPLE.SUBDATE") + " AS \"" + I18N.GetLocalText(11731, "Date Received") + "\", ");
                // The 62-table branch links rows by OBJID = SAMPNO and OBJTYPE 'SAMPLE', while the
                // other branch uses SAMPNO with ACODE '_SAMPLE_'. The Act* aliases are fixed names
                // that callers can read no matter which labels I18N returns.
                if (isUse62Tables)
                {
                    // ActComments holds the highest comment number, or '' when there is none.
                    // ActSpecInfo counts field-1 spec rows. ActObjectInfo holds the highest object
                    // number, or ''.
                    strQuery.Append("(SELECT ISNULL(MAX(COMMENTNUMB),'') FROM  LABOBJCOMMENTS WHERE LABOBJCOMMENTS.OBJID=SAMPLE.SAMPNO AND LABOBJCOMMENTS.OBJTYPE='SAMPLE') AS \"ActComments\", ");
                    strQuery.Append("(SELECT count(OBJTYPE) FROM  LABOBJSPECINFO WHERE LABOBJSPECINFO.OBJID=SAMPLE.SAMPNO AND LABOBJSPECINFO.OBJTYPE='SAMPLE' AND LABOBJSPECINFO.FIELDNUM=1) AS \"ActSpecInfo\", ");
                    strQuery.Append("(SELECT ISNULL(MAX(OBJNUMB),'') FROM  LABOBJOBJECTS  WHERE LABOBJOBJECTS.OBJID=SAMPLE.SAMPNO AND LABOBJOBJECTS.OBJTYPE='SAMPLE') AS \"ActObjectInfo\" ");
                }
                else
                {
                    // With the older tables, ActComments is the MAX of the comment text itself
                    // rather than a number.
                    strQuery.Append("(SELECT ISNULL(MAX(COMMENTS),'') FROM  COMMENTS WHERE COMMENTS.SAMPNO=SAMPLE.SAMPNO AND COMMENTS.ACODE='_SAMPLE_') AS \"ActComments\", ");

                    if (isUse62Platform)
                    {
                        strQuery.Append("(SELECT count(OBJTYPE) FROM  LABOBJSPECINFO WHERE LABOBJSPECINFO.OBJID=SAMPLE.SAMPNO AND LABOBJSPECINFO.OBJTYPE='SAMPLE' AND LABOBJSPECINFO.FIELDNUM=1) AS \"ActSpecInfo\", ");
                    }
                    else
                    {
                        strQuery.Append("(SELECT count(FLDTITLE) FROM  SPECINFO WHERE SPECINFO.SAMPNO=SAMPLE.SAMPNO AND SPECINFO.ACODE='_SAMPLE_' AND SPECINFO.SIFLDNUM=1) AS \"ActSpecInfo\", ");
                    }
                    strQuery.Append("(SELECT ISNULL(MAX(OBJNUMB),'') FROM  ANLOBJECT  WHERE ANLOBJECT.SAMPNO=SAMPLE.SAMPNO AND ANLOBJECT.ACODE='_SAMPLE_') AS \"ActObjectInfo\" ");
                }

                // fields already begins with " , ", so it continues the select list directly after
                // ActObjectInfo.
                if (!string.IsNullOrEmpty(fields))
                {
                    strQuery.Append(fields);
                }
                // The inner join leaves out samples that have no SUSERFLDS row.
                strQuery.Append(" FROM SAMPLE INNER JOIN SUSERFLDS ON SAMPLE.SAMPNO = SUSERFLDS.SAMPNO");
                strQuery.Append(" WHERE  ( SAMPLE.SUBDATE >= " + CommonFunctions.QueryDateTime(this.startDate, databaseType));
                strQuery.Append(" AND SAMPLE.SUBDATE <= " + CommonFunctions.QueryDateTime(this.endDate, databaseType) + " )");

                // Returns either "" or a clause starting with " AND ", so it can follow the date
                // range directly.
                strQuery.Append(GetWhereClauseString(sampCriteria, sampCriteriaValue));
                if (!HideSamplesUntilValidationComplete)
                {
                    strQuery.Append(" AND SSTATUS NOT IN ('I', 'C')");
                }
                PopulateString(ref strQuery, this.strOGroups, this.strOGroupsSampleReadOwner);
                // Descending order puts the highest sample numbers first; both Windows grids sort
                // ascending.
                strQuery.Append(" ORDER BY SAMPLE.SAMPNO DESC");
                sampleDataset = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(@"LASTSQL"))
                {
                    ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                }
                else if (ex.Data[@"LASTSQL"] == null)
                {
                    ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQuery.ToString(), databaseType);
                }
                throw ex;
            }

            // The returned table is the one held in sampleDataset, so a later GetFilteredDataTable
            // call works on the same rows.
            return sampleDataset.Tables[0];
        }
        /// <summary>
        /// Method for Non-Lince samples
        /// </summary>
        /// <param name="sampStatus"></param>
        /// <param name="sampCriteria"></param>
        /// <param name="sampCriteriaValue"></param>
        /// <returns></returns>
        public DataTable GetSampleDataTable_Windows(string sampStatus, string sampCriteria, string sampCriteriaValue)
        {
            // Windows sample grid. Compared with GetSampleDataTable, it counts comments instead of
            // returning one, reads spec info through a LEFT OUTER JOIN, supports a SAMPLE.COMMENTS
            // display column, ignores HideSamplesUntilValidationComplete and sorts by sample
            // number ascending.
            DataSet theData = new DataSet();
            this.sampleDataset = new DataSet();
            StringBuilder strQuery = new StringBuilder();
            try
            {
                string fields = "";
                if (displayColumns.Count > 0)
                {
                    for (int j = 0; j < displayColumns.Count; j++)
                    {
                        if (conditionFldHashtable[displayColumns[j]] != null)
                        {
                            if (conditionFldHashtable[displayColumns[j]].ToString() == "System.DateTime")
                            {
                                fields = fields + GetQueryForDateNull(displayColumns[j].ToString()) + " AS \"" + GetDisplayColumnName(displayColumns[j].ToString()) + "\",";
                            }
                            else
                            {
                                fields = fields + displayColumns[j].ToString() + " AS \"" + GetDisplayColumnName(displayColumns[j].ToString()) + "\",";
                            }
                        }
                        else if (displayColumns[j] == @"SAMPLE.COMMENTS")
                        {
                            // Reached only when SAMPLE.COMMENTS has no map entry. It selects one
                            // comment text per sample with MAX, always from LABOBJCOMMENTS, under
                            // the fixed alias "Sample Comments".
                            fields += @"(SELECT MAX(COMMENTTEXT) FROM LABOBJCOMMENTS WHERE LABOBJCOMMENTS.OBJID=SAMPLE.SAMPNO AND LABOBJCOMMENTS.OBJTYPE='SAMPLE') AS ""Sample Comments"",";
                        }
                    }
                    fields = " , " + fields.Substring(0, fields.Length - 1);
                }

                bool isUse62Tables = this.isUse62Platform;
                if (isUse62Tables)
                {
                    // ActCommentsCount counts every comment row of the sample. ActSpecInfo is
                    // LABOBJSPECINFO.OBJTYPE from the outer join below, and is NULL when the
                    // sample has no field-1 spec row.
                    strQuery.Append("SELECT SAMPLE.SAMPNO AS \"" + I18N.GetLocalText(11724, "Sample No") + "\" , SAMPLE.LOCDESCR AS  \"" + DataFieldLookup.GetLookUpString(I18N.GetLocalText(11825, "Location Description (DSCR)"), DataFieldLookup.LookUpFieldType.LocationDescription, theConn) + "\", CASE SAMPLE.SSTATUS WHEN 'I' THEN 'Pending' WHEN 'C' THEN 'Validation Queue' WHEN 'V' THEN 'Report Queue' WHEN 'R' THEN 'Invoice Queue' WHEN 'B' THEN 'Inactive' END AS \"" + I18N.GetLocalText(11730, "Status") + "\"," + GetQueryForDateNull("SAMPLE.COLDATE") + "  AS \"" + I18N.GetLocalText(11601, "Collection Date") + "\"," + GetQueryForDateNull("SAMPLE.SUBDATE") + " AS \"" + I18N.GetLocalText(11731, "Date Received") + "\",(SELECT COUNT(*) FROM LABOBJCOMMENTS WHERE LABOBJCOMMENTS.OBJID=SAMPLE.SAMPNO AND LABOBJCOMMENTS.OBJTYPE='SAMPLE') AS ActCommentsCount,LABOBJSPECINFO.OBJTYPE AS ActSpecInfo, (SELECT ISNULL(MAX(OBJNUMB),'') FROM  LABOBJOBJECTS  WHERE LABOBJOBJECTS.OBJID=SAMPLE.SAMPNO AND LABOBJOBJECTS.OBJTYPE='SAMPLE') AS ActObjectInfo ");
                }
                else
                {
                    if (isUse62Platform)
                    {
                        strQuery.Append("SELECT SAMPLE.SAMPNO AS \"" + I18N.GetLocalText(11724, "Sample No") + "\" , SAMPLE.LOCDESCR AS  \"" + DataFieldLookup.GetLookUpString(I18N.GetLocalText(11825, "Location Description (DSCR)"), DataFieldLookup.LookUpFieldType.LocationDescription, theConn) + "\", CASE SAMPLE.SSTATUS WHEN 'I' THEN 'Pending' WHEN 'C' THEN 'Validation Queue' WHEN 'V' THEN 'Report Queue' WHEN 'R' THEN 'Invoice Queue' WHEN 'B' THEN 'Inactive' END AS \"" + I18N.GetLocalText(11730, "Status") + "\"," + GetQueryForDateNull("SAMPLE.COLDATE") + "  AS \"" + I18N.GetLocalText(11601, "Collection Date") + "\"," + GetQueryForDateNull("SAMPLE.SUBDATE") + " AS \"" + I18N.GetLocalText(11731, "Date Received") + "\",(SELECT COUNT(*) FROM COMMENTS WHERE COMMENTS.SAMPNO=SAMPLE.SAMPNO AND ACODE='_SAMPLE_') AS ActCommentsCount,LABOBJSPECINFO.OBJTYPE AS ActSpecInfo, (SELECT ISNULL(MAX(OBJNUMB),'') FROM  ANLOBJECT  WHERE ANLOBJECT.SAMPNO=SAMPLE.SAMPNO AND ANLOBJECT.ACODE='_SAMPLE_') AS ActObjectInfo ");
                    }
                    else
                    {
                        // Older-table select: the comment count comes from COMMENTS and the spec
                        // marker from SPECINFO.ACODE, matching the SPECINFO join chosen below.
                        strQuery.Append("SELECT SAMPLE.SAMPNO AS \"" + I18N.GetLocalText(11724, "Sample No") + "\" , SAMPLE.LOCDESCR AS  \"" + DataFieldLookup.GetLookUpString(I18N.GetLocalText(11825, "Location Description (DSCR)"), DataFieldLookup.LookUpFieldType.LocationDescription, theConn) + "\", CASE SAMPLE.SSTATUS WHEN 'I' THEN 'Pending' WHEN 'C' THEN 'Validation Queue' WHEN 'V' THEN 'Report Queue' WHEN 'R' THEN 'Invoice Queue' WHEN 'B' THEN 'Inactive' END AS \"" + I18N.GetLocalText(11730, "Status") + "\"," + GetQueryForDateNull("SAMPLE.COLDATE") + "  AS \"" + I18N.GetLocalText(11601, "Collection Date") + "\"," + GetQueryForDateNull("SAMPLE.SUBDATE") + " AS \"" + I18N.GetLocalText(11731, "Date Received") + "\",(SELECT COUNT(*) FROM COMMENTS WHERE COMMENTS.SAMPNO=SAMPLE.SAMPNO AND ACODE='_SAMPLE_') AS ActCommentsCount,SPECINFO.ACODE AS ActSpecInfo, (SELECT ISNULL(MAX(OBJNUMB),'') FROM  ANLOBJECT  WHERE ANLOBJECT.SAMPNO=SAMPLE.SAMPNO AND ANLOBJECT.ACODE='_SAMPLE_') AS ActObjectInfo ");
                    }
                }

                if (!string.IsNullOrEmpty(fields))
                {
                    strQuery.Append(fields);
                }

                if (isUse62Tables)
                {
                    // The spec conditions sit in the ON clause, so samples without spec info stay
                    // in the result. A sample with several matching field-1 spec rows appears once
                    // per row.
                    strQuery.Append(" FROM ((SAMPLE LEFT OUTER JOIN LABOBJSPECINFO ON SAMPLE.SAMPNO = LABOBJSPECINFO.OBJID AND LABOBJSPECINFO.OBJTYPE = 'SAMPLE' AND LABOBJSPECINFO.FIELDNUM=1 )  INNER JOIN SUSERFLDS ON SAMPLE.SAMPNO = SUSERFLDS.SAMPNO) WHERE  ( SAMPLE.SUBDATE >= " + CommonFunctions.QueryDateTime(this.startDate, databaseType) + " AND SAMPLE.SUBDATE <= " + CommonFunctions.QueryDateTime(this.endDate, databaseType) + " )");
                }
                else
                {
                    strQuery.Append(" FROM ((SAMPLE LEFT OUTER JOIN SPECINFO ON SAMPLE.SAMPNO = SPECINFO.SAMPNO AND SPECINFO.ACODE = '_SAMPLE_' AND SIFLDNUM = 1 )  INNER JOIN SUSERFLDS ON SAMPLE.SAMPNO = SUSERFLDS.SAMPNO) WHERE  ( SAMPLE.SUBDATE >= " + CommonFunctions.QueryDateTime(this.startDate, databaseType) + " AND SAMPLE.SUBDATE <= " + CommonFunctions.QueryDateTime(this.endDate, databaseType) + " )");
                }

                // Status and field criteria follow the date range; this path adds no SSTATUS
                // exclusion.
                strQuery.Append(GetWhereClauseString(sampCriteria, sampCriteriaValue));
                PopulateString(ref strQuery, this.strOGroups, this.strOGroupsSampleReadOwner);
                strQuery.Append(" ORDER BY SAMPLE.SAMPNO");
                sampleDataset = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(@"LASTSQL"))
                {
                    ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                }
                else if (ex.Data[@"LASTSQL"] == null)
                {
                    ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQuery.ToString(), databaseType);
                }
                throw ex;
            }

            return sampleDataset.Tables[0];
        }
        /// <summary>
        /// Returns the text of the first sample-level comment row, or "" when there is none;
        /// without ORDER BY, the database decides which row comes first. It reuses sampleDataset,
        /// so a later GetFilteredDataTable call filters this comment result instead of the last
        /// grid.
        /// </summary>
        public string GetSampleComments(string strSampNo)
        {
            string result = string.Empty;
            sampleDataset = new DataSet();
            StringBuilder strQuery = new StringBuilder();
            try
            {
                // A null number becomes empty before FixSingleQuotes4SQL, and the result is placed
                // inside single quotes in the SQL.
                strSampNo = CommonFunctions.FixSingleQuotes4SQL(strSampNo ?? string.Empty);
                if (this.isUse62Platform)
                    strQuery.Append(@"SELECT COMMENTTEXT FROM LABOBJCOMMENTS INNER JOIN SAMPLE ON LABOBJCOMMENTS.OBJID=SAMPLE.SAMPNO AND LABOBJCOMMENTS.OBJTYPE='SAMPLE' AND SAMPLE.SAMPNO = '" + strSampNo + "'");
                else
                    strQuery.Append(@"SELECT COMMENTS FROM COMMENTS INNER JOIN SAMPLE ON COMMENTS.SAMPNO=SAMPLE.SAMPNO AND COMMENTS.ACODE='_SAMPLE_' AND SAMPLE.SAMPNO = '" + strSampNo + "'");

                sampleDataset = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                if (sampleDataset != null && sampleDataset.Tables[0] != null && sampleDataset.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToString turns a DBNull comment into "".
                    result = Convert.ToString(sampleDataset.Tables[0].Rows[0][0]);
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(@"LASTSQL"))
                {
                    ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                }
                else if (ex.Data[@"LASTSQL"] == null)
                {
                    ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQuery.ToString(), databaseType);
                }
                // A bare throw keeps the original stack trace; LASTSQL is attached first.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Default-column Windows grid. The caller picks the table family through isUse6_2Tables
        /// instead of the isUse62Platform field. Comments and spec info are joined directly, so
        /// ActComments holds the comment text and each comment yields its own row.
        /// </summary>
        public DataTable GetSampleDataTableDefault_Windows(string sampStatus, string sampCriteria, string sampCriteriaValue, bool isUse6_2Tables)
        {
            DataSet theData = new DataSet();
            this.sampleDataset = new DataSet();
            StringBuilder strQuery = new StringBuilder();
            try
            {
                string fields = "";
                if (displayColumnsDefault.Count > 0)
                {
                    for (int j = 0; j < displayColumnsDefault.Count; j++)
                    {
                        // Entries are looked up in conditionFldHashtable, not in the default map,
                        // so SAMPLE.SAMPNO and SAMPLE.SSTATUS in the default list add no column.
                        if (conditionFldHashtable[displayColumnsDefault[j]] != null)
                        {
                            if (conditionFldHashtable[displayColumnsDefault[j]].ToString() == "System.DateTime")
                            {
                                fields = fields + GetQueryForDateNull(displayColumnsDefault[j].ToString()) + " AS \"" + GetDisplayColumnName(displayColumnsDefault[j].ToString()) + "\",";
                            }
                            else
                            {
                                fields = fields + displayColumnsDefault[j].ToString() + " AS \"" + GetDisplayColumnName(displayColumnsDefault[j].ToString()) + "\",";
                            }
                        }
                    }
                    // Same comma trimming as in GetSampleDataTable; a non-empty list with no known
                    // entry makes Substring throw.
                    fields = " , " + fields.Substring(0, fields.Length - 1);
                }
                bool isUse62Tables = isUse6_2Tables;
                if (isUse62Tables)
                {
                    // ActComments comes straight from the joined LABOBJCOMMENTS row, so rows
                    // multiply: a sample with 2 comments and 1 field-1 spec row gives 2 result
                    // rows.
                    strQuery.Append("SELECT SAMPLE.SAMPNO AS \"" + I18N.GetLocalText(11724, "Sample No") + "\" , SAMPLE.LOCDESCR AS  \"" + DataFieldLookup.GetLookUpString(I18N.GetLocalText(11825, "Location Description (DSCR)"), DataFieldLookup.LookUpFieldType.LocationDescription, theConn) + "\", CASE SAMPLE.SSTATUS WHEN 'I' THEN 'Pending' WHEN 'C' THEN 'Validation Queue' WHEN 'V' THEN 'Report Queue' WHEN 'R' THEN 'Invoice Queue' WHEN 'B' THEN 'Inactive' END AS \"" + I18N.GetLocalText(11730, "Status") + "\"," + GetQueryForDateNull("SAMPLE.COLDATE") + "  AS \"" + I18N.GetLocalText(11601, "Collection Date") + "\"," + GetQueryForDateNull("SAMPLE.SUBDATE") + " AS \"" + I18N.GetLocalText(11731, "Date Received") + "\",LABOBJCOMMENTS.COMMENTTEXT as ActComments,LABOBJSPECINFO.OBJTYPE AS ActSpecInfo, (SELECT ISNULL(MAX(OBJNUMB),'') FROM  LABOBJOBJECTS  WHERE LABOBJOBJECTS.OBJID=SAMPLE.SAMPNO AND LABOBJOBJECTS.OBJTYPE='SAMPLE') AS ActObjectInfo ");
                }
                else
                {
                    strQuery.Append("SELECT SAMPLE.SAMPNO AS \"" + I18N.GetLocalText(11724, "Sample No") + "\" , SAMPLE.LOCDESCR AS  \"" + DataFieldLookup.GetLookUpString(I18N.GetLocalText(11825, "Location Description (DSCR)"), DataFieldLookup.LookUpFieldType.LocationDescription, theConn) + "\", CASE SAMPLE.SSTATUS WHEN 'I' THEN 'Pending' WHEN 'C' THEN 'Validation Queue' WHEN 'V' THEN 'Report Queue' WHEN 'R' THEN 'Invoice Queue' WHEN 'B' THEN 'Inactive' END AS \"" + I18N.GetLocalText(11730, "Status") + "\"," + GetQueryForDateNull("SAMPLE.COLDATE") + "  AS \"" + I18N.GetLocalText(11601, "Collection Date") + "\"," + GetQueryForDateNull("SAMPLE.SUBDATE") + " AS \"" + I18N.GetLocalText(11731, "Date Received") + "\",COMMENTS.COMMENTS as ActComments,SPECINFO.ACODE AS ActSpecInfo, (SELECT ISNULL(MAX(OBJNUMB),'') FROM  ANLOBJECT  WHERE ANLOBJECT.SAMPNO=SAMPLE.SAMPNO AND ANLOBJECT.ACODE='_SAMPLE_') AS ActObjectInfo ");
                }

                if (!string.IsNullOrEmpty(fields))
                {
                    strQuery.Append(fields);
                }

                if (isUse62Tables)
                {
                    // Both outer joins keep samples that have neither comments nor spec info, with
                    // NULL markers; the inner join to SUSERFLDS still drops samples that lack a
                    // SUSERFLDS row.
                    strQuery.Append(" FROM (((SAMPLE LEFT OUTER JOIN LABOBJCOMMENTS ON SAMPLE.SAMPNO=LABOBJCOMMENTS.OBJID AND LABOBJCOMMENTS.OBJTYPE='SAMPLE') LEFT OUTER JOIN LABOBJSPECINFO ON SAMPLE.SAMPNO = LABOBJSPECINFO.OBJID AND LABOBJSPECINFO.OBJTYPE = 'SAMPLE' AND LABOBJSPECINFO.FIELDNUM=1 )  INNER JOIN SUSERFLDS ON SAMPLE.SAMPNO = SUSERFLDS.SAMPNO) WHERE  ( SAMPLE.SUBDATE >= " + CommonFunctions.QueryDateTime(this.startDate, databaseType) + " AND SAMPLE.SUBDATE <= " + CommonFunctions.QueryDateTime(this.endDate, databaseType) + " )");
                }
                else
                {
                    strQuery.Append(" FROM (((SAMPLE LEFT OUTER JOIN COMMENTS ON SAMPLE.SAMPNO=COMMENTS.SAMPNO AND COMMENTS.ACODE='_SAMPLE_') LEFT OUTER JOIN SPECINFO ON SAMPLE.SAMPNO = SPECINFO.SAMPNO AND SPECINFO.ACODE = '_SAMPLE_' AND SIFLDNUM = 1 )  INNER JOIN SUSERFLDS ON SAMPLE.SAMPNO = SUSERFLDS.SAMPNO) WHERE  ( SAMPLE.SUBDATE >= " + CommonFunctions.QueryDateTime(this.startDate, databaseType) + " AND SAMPLE.SUBDATE <= " + CommonFunctions.QueryDateTime(this.endDate, databaseType) + " )");
                }

                // Criteria, ownership conditions and ascending order are appended as in
                // GetSampleDataTable_Windows.
                strQuery.Append(GetWhereClauseString(sampCriteria, sampCriteriaValue));
                PopulateString(ref strQuery, this.strOGroups, this.strOGroupsSampleReadOwner);
                strQuery.Append(" ORDER BY SAMPLE.SAMPNO");
                sampleDataset = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(@"LASTSQL"))
                {
                    ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                }
                else if (ex.Data[@"LASTSQL"] == null)
                {
                    ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQuery.ToString(), databaseType);
                }
                throw ex;
            }
            return sampleDataset.Tables[0];
        }
        /// <summary>
        /// Gets a filtered Dataview based on column value
        /// </summary>
        /// <param name="sampStatus">Sample Status</param>
        /// <param name="sampCriteria">Column name on which need to be filtered</param>
        /// <param name="sampCriteriaValue">Column value</param>
        /// <returns></returns>
        public DataView GetFilteredDataTable(string sampStatus, string sampCriteria, string sampCriteriaValue)
        {
            // Filters the cached grid in memory with DataView.RowFilter, without running a new
            // query. Before any grid or comment query has run, sampleDataset is null and an empty
            // DataView with no table is returned.
            DataView dv = new DataView();
            try
            {
                if (this.sampleDataset != null)
                {
                    dv.Table = sampleDataset.Tables[0];
                    // sampCriteria goes into the filter expression as given, so a column name
                    // containing spaces, such as an I18N alias, must arrive in brackets, e.g.
                    // "[Sample No]". The value passes through FixSingleQuotes4SQL and is quoted,
                    // giving e.g. LOCCODE='ABC'.
                    dv.RowFilter = sampCriteria + @"='" + CommonFunctions.FixSingleQuotes4SQL(sampCriteriaValue) + @"'";
                }
            }
            catch
            {
                throw;
            }

            return dv;
        }



        /// <summary>
        /// Get where condition Based on user selection
        /// </summary>
        /// <param name="sampCriteria">Tree node text selected</param>
        /// <param name="sampCriteriaValue">Tree node parent text of selected node</param>
        /// <returns></returns>
        private string GetWhereClauseString(string sampCriteria, string sampCriteriaValue)
        {
            // Turns a tree selection into a clause that starts with " AND ". An empty criteria
            // gives no clause, and the five letters give a status test. Anything else is treated
            // as a conditionFldHashtable key whose value is sampCriteriaValue, where "-NONE-"
            // means an empty field.
            string strWhereClause = "";
            try
            {
                switch (sampCriteria)
                {
                    case "":
                        strWhereClause = "";
                        break;
                    //Switch Added to filter Sample Status
                    case "I":
                        // The letters are SSTATUS codes, the same ones the grid's CASE turns into
                        // labels.
                        strWhereClause = " AND SSTATUS='I' ";
                        break;
                    case "C":
                        strWhereClause = " AND SSTATUS='C' ";
                        break;
                    case "V":
                        strWhereClause = " AND SSTATUS='V' ";
                        break;
                    case "R":
                        strWhereClause = " AND SSTATUS='R' ";
                        break;
                    case "B":
                        strWhereClause = " AND SSTATUS='B' ";
                        break;
                    // Example: criteria "SAMPLE.LOCCODE" with value "L1" gives " AND (
                    // SAMPLE.LOCCODE='L1' )" when that column is a string.
                    default:
                        // The comparison is against the literal "-NONE-", which is the Windows
                        // node's Tag and the Web node's Value, not the I18N text shown on the
                        // Windows node.
                        if (sampCriteriaValue == "-NONE-")
                        {
                            strWhereClause = " AND " + GetWhereClauseWithNone(sampCriteria, GetAlliasName(sampCriteria), sampCriteriaValue);
                        }
                        else
                        {
                            strWhereClause = " AND " + GetWhereClauseWithoutNone(sampCriteria, GetAlliasName(sampCriteria), sampCriteriaValue);
                        }
                        break;
                }
            }
            catch
            {
                throw;
            }
            return strWhereClause;
        }

        /// <summary>
        /// function to get filter query string for none option
        /// </summary>
        /// <param name="fieldName">Field Name selected in LIMS Explorer</param>
        /// <param name="alliasName">Alias name for column name</param>
        /// <param name="selectedNodeText">Node text in tree view for field</param>
        /// <returns></returns>
        private string GetWhereClauseWithNone(string fieldName, string alliasName, string selectedNodeText)
        {
            // Matches fields that hold no value. For a date column it also matches the 1899-12-30
            // midnight value that the grids display as NULL, e.g. "( SAMPLE.COLDATE='' OR
            // SAMPLE.COLDATE=<date literal> OR SAMPLE.COLDATE IS NULL )".
            string strwhereClauseWithNone = "";
            try
            {
                // fieldName must be a key of conditionFldHashtable; otherwise the lookup returns
                // null and ToString throws.
                string columnType = conditionFldHashtable[fieldName].ToString();
                if (columnType == "System.DateTime")
                {
                    // Convert.ToDateTime parses the literal with the current culture, and
                    // QueryDateTime then formats it for databaseType.
                    strwhereClauseWithNone = "( " + fieldName + "='' OR " + fieldName + "=" + CommonFunctions.QueryDateTime((Convert.ToDateTime("12/30/1899 12:00:00 AM")), databaseType) + " OR " + fieldName + " IS NULL )";

                }
                else
                {
                    // Non-date columns are compared with '' and tested with IS NULL, which covers
                    // both kinds of empty value that the tree merged into -NONE-.
                    strwhereClauseWithNone = "( " + fieldName + "='' OR " + fieldName + " IS NULL )";
                }


            }
            catch
            {
                throw;
            }
            return strwhereClauseWithNone;
        }

        /// <summary>
        /// function to get filter query string for all options except for none option
        /// </summary>
        /// <param name="fieldName">Field Name selected in LIMS Explorer</param>
        /// <param name="alliasName">Alias name for column name</param>
        /// <param name="selectedNodeText">Node text in tree view for field</param>
        /// <returns></returns>
        private string GetWhereClauseWithoutNone(string fieldName, string alliasName, string selectedNodeText)
        {
            // Writes an equality test whose literal form follows the column's CLR type taken from
            // conditionFldHashtable.
            string strwhereClauseWithoutNone;
            try
            {
                string columnType = conditionFldHashtable[fieldName].ToString();
                switch (columnType)
                {
                    case "System.String":

                        // String values are quoted after passing through FixSingleQuotes4SQL.
                        strwhereClauseWithoutNone = "( " + fieldName + "='" + CommonFunctions.FixSingleQuotes4SQL(selectedNodeText) + "' )";
                        break;
                    case "System.DateTime":
                        // The node text came from ToString on the database value in the current
                        // culture, so Convert.ToDateTime in the same culture reads it back before
                        // QueryDateTime writes the literal.
                        strwhereClauseWithoutNone = "( " + fieldName + "=" + CommonFunctions.QueryDateTime((Convert.ToDateTime(selectedNodeText)), databaseType) + " )";
                        break;
                    case "System.Boolean":
                        // Boolean values are compared as quoted text, e.g. "(
                        // SUSERFLDS.FLAG='True' )".
                        strwhereClauseWithoutNone = "( " + fieldName + "='" + CommonFunctions.FixSingleQuotes4SQL(selectedNodeText) + "' )";
                        break;
                    default:
                        // All other types, mainly numbers, go through FormatNumericLiteral; an
                        // Int32 column with "12" gives "( SUSERFLDS.N=12 )".
                        strwhereClauseWithoutNone = "( " + fieldName + "=" + FormatNumericLiteral(selectedNodeText) + " )";
                        break;
                }
            }
            catch
            {
                throw;
            }
            return strwhereClauseWithoutNone;
        }

        /// <summary>
        /// Formats a tree node value of a numeric column as an SQL literal
        /// </summary>
        private static string FormatNumericLiteral(string value)
        {
            // Converts tree text parsed in the current culture into an invariant-culture SQL
            // number. NumberStyles.Float allows a sign, a decimal point, an exponent and
            // surrounding white space, but no group separators. Example: "1,5" under a
            // comma-decimal culture becomes 1.5.
            decimal decimalValue;
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out decimalValue))
            {
                // Invariant culture always writes '.' as the decimal separator, whatever the
                // user's culture is.
                return decimalValue.ToString(CultureInfo.InvariantCulture);
            }
            // Reached when the text is numeric but outside decimal's range, e.g. "1E+30", which
            // exceeds decimal's maximum of about 7.9E+28.
            double doubleValue;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out doubleValue))
            {
                // The "R" format writes a form that parses back to the same double, so "1E+30"
                // stays 1E+30.
                return doubleValue.ToString("R", CultureInfo.InvariantCulture);
            }
            // Text that parses as neither type is quoted: "1,000" in a culture with '.' decimals
            // becomes '1,000', and null becomes ''.
            return "'" + CommonFunctions.FixSingleQuotes4SQL(value ?? string.Empty) + "'";
        }

        /// <summary>
        /// function to get field alias name
        /// </summary>
        /// <param name="inputFieldName">Field name selected in tree view</param>
        /// <returns></returns>
        private string GetAlliasName(string inputFieldName)
        {
            // Maps a field key to its grid label. Several labels come from
            // DataFieldLookup.GetLookUpString and others from I18N; unknown keys return the
            // upper-cased input.
            string outPutFieldName = "";
            try
            {
                // The switch compares the upper-cased input, so lower-case keys match too, unlike
                // in GetDisplayColumnName.
                switch (inputFieldName.ToUpper())
                {
                    case "SAMPLE.LOCCODE":
                        outPutFieldName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11589, "Location Code"), DataFieldLookup.LookUpFieldType.LocationCode, theConn);
                        break;
                    case "SAMPLE.SAMPNO":
                        outPutFieldName = I18N.GetLocalText(11724, "Sample No");
                        break;
                    case "SAMPLE.LOCDESCR":
                        outPutFieldName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11825, "Location Description (DSCR)"), DataFieldLookup.LookUpFieldType.LocationDescription, theConn);
                        break;
                    case "SAMPLE.SSTATUS":
                        outPutFieldName = I18N.GetLocalText(11730, "Status");
                        break;
                    case "SAMPLE.COLDATE":
                        outPutFieldName = I18N.GetLocalText(11601, "Collection Date");
                        break;
                    case "SAMPLE.SUBDATE":
                        outPutFieldName = I18N.GetLocalText(11731, "Date Received");
                        break;
                    case "SPECINFO.ACODE":
                        outPutFieldName = "Spec Info";
                        break;
                    default:
                        outPutFieldName = inputFieldName.ToUpper();
                        break;
                }
            }
            catch
            {
                throw;
            }
            return outPutFieldName;
        }
        /// <summary>
        /// Returns " AND " followed by the sample full-ownership condition, or "" when that
        /// condition is empty; the read-owner condition is not included.
        /// </summary>
        private string AppendOgroupCriteria()
        {
            string strOgroupCriteria = "";
            try
            {
                if (!string.IsNullOrEmpty(this.strOGroups))
                {
                    strOgroupCriteria = " AND " + this.strOGroups;
                }

            }
            catch
            {
                throw;
            }
            return strOgroupCriteria;
        }
        /// <summary>
        /// Gets the display name of the display column by passing the database column name
        /// </summary>
        /// <remarks>This is a reverse method of GetColumnName method</remarks>
        public string GetDisplayColumnName(string fieldName)
        {
            // Translates a "TABLE.column" key into the label used for tree roots, SQL column
            // aliases and field lists. The switch is case-sensitive, so callers upper-case the key
            // first.
            string strColumnName;
            try
            {
                switch (fieldName)
                {
                    case "SAMPLE.OWNER":
                        strColumnName = I18N.GetLocalText(11603, "Owner");
                        break;

                    case "SAMPLE.SSTATUS":
                        strColumnName = I18N.GetLocalText(5745, "Sample Status");
                        break;

                    case "SAMPLE.LOCCODE":
                        strColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11589, "Location Code"), DataFieldLookup.LookUpFieldType.LocationCode, theConn);
                        break;

                    case "SAMPLE.LOCDESCR":
                        strColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11825, "Location Description (DSCR)"), DataFieldLookup.LookUpFieldType.LocationDescription, theConn);
                        break;

                    case "SAMPLE.LOGBATCH":
                        strColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11856, "Login Batch"), DataFieldLookup.LookUpFieldType.LoginBatch, theConn);
                        break;

                    case "SAMPLE.LOGUSER":
                        strColumnName = I18N.GetLocalText(11841, "Log User");
                        break;

                    case "SAMPLE.SUBDATE":
                        strColumnName = I18N.GetLocalText(11842, "Submit Date");
                        break;

                    case "SAMPLE.SAMPCOL":
                        strColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11843, "Sample Collection"), DataFieldLookup.LookUpFieldType.SampleCollection, theConn);
                        break;

                    case "SAMPLE.COLDATE":
                        strColumnName = I18N.GetLocalText(11601, "Collection Date");
                        break;

                    case "SAMPLE.RDUEDATE":
                        strColumnName = I18N.GetLocalText(11844, "Report Due Date");
                        break;

                    case "SAMPLE.DUEDATE":
                        strColumnName = I18N.GetLocalText(11845, "Due Date");
                        break;

                    case "SAMPLE.DOVAL":
                        strColumnName = I18N.GetLocalText(11829, "Do validation");
                        break;

                    case "SAMPLE.VALUSER":
                        strColumnName = I18N.GetLocalText(11846, "Validation User");
                        break;

                    case "SAMPLE.VALDATE":
                        strColumnName = I18N.GetLocalText(11847, "Validation Date");
                        break;

                    case "SAMPLE.REPNAME":
                        strColumnName = I18N.GetLocalText(11606, "Report name");
                        break;

                    case "SAMPLE.REPCOPIES":
                        strColumnName = I18N.GetLocalText(11848, "Report Copies");
                        break;

                    case "SAMPLE.DCOPY":
                        strColumnName = I18N.GetLocalText(11849, "Disk Copy");
                        break;

                    case "SAMPLE.REPDATE":
                        strColumnName = I18N.GetLocalText(11850, "Report Date");
                        break;

                    case "SAMPLE.REPADD1":
                        strColumnName = I18N.GetLocalText(11784, "Report address line 1");
                        break;

                    case "SAMPLE.REPADD2":
                        strColumnName = I18N.GetLocalText(11785, "Report address line 2");
                        break;

                    case "SAMPLE.REPADD3":
                        strColumnName = I18N.GetLocalText(11786, "Report address line 3");
                        break;

                    case "SAMPLE.REPADD4":
                        strColumnName = I18N.GetLocalText(11787, "Report address line 4");
                        break;

                    case "SAMPLE.REPADD5":
                        strColumnName = I18N.GetLocalText(11788, "Report address line 5");
                        break;

                    case "SAMPLE.DOINV":
                        strColumnName = I18N.GetLocalText(11828, "Do invoicing");
                        break;

                    case "SAMPLE.INVNAME":
                        strColumnName = I18N.GetLocalText(11612, "Invoice name");
                        break;

                    case "SAMPLE.BILLRATE":
                        strColumnName = I18N.GetLocalText(11775, "Billing rate");
                        break;

                    case "SAMPLE.PRICELIST":
                        strColumnName = I18N.GetLocalText(11783, "Price list");
                        break;

                    case "SAMPLE.INVDATE":
                        strColumnName = I18N.GetLocalText(11851, "Invoice Date");
                        break;

                    case "SAMPLE.INVNO":
                        strColumnName = I18N.GetLocalText(11852, "Invoice Number");
                        break;

                    case "SAMPLE.INVADD1":
                        strColumnName = I18N.GetLocalText(11830, "Invoicing address Line 1 (BAD1)");
                        break;

                    case "SAMPLE.INVADD2":
                        strColumnName = I18N.GetLocalText(11831, "Invoicing address Line 2 (BAD2)");
                        break;

                    case "SAMPLE.INVADD3":
                        strColumnName = I18N.GetLocalText(11832, "Invoicing address Line 3 (BAD3)");
                        break;

                    case "SAMPLE.INVADD4":
                        strColumnName = I18N.GetLocalText(11833, "Invoicing address Line 4 (BAD4)");
                        break;

                    case "SAMPLE.INVADD5":
                        strColumnName = I18N.GetLocalText(11834, "Invoicing address Line 5 (BAD5)");
                        break;

                    case "SAMPLE.PONUMBER":
                        strColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11853, "Purchase Number"), DataFieldLookup.LookUpFieldType.PurchaseNumber, theConn);
                        break;

                    case "SAMPLE.PROJECT":
                        strColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11792, "Project account code (PROJ)"), DataFieldLookup.LookUpFieldType.ProjectAccountCode, theConn);
                        break;

                    case "SAMPLE.DOSPEC":
                        strColumnName = I18N.GetLocalText(11595, "Check specifications");
                        break;

                    case "SAMPLE.COMTMASK":
                        strColumnName = I18N.GetLocalText(11790, "Special information form");
                        break;

                    case "SAMPLE.EXPDATE":
                        strColumnName = I18N.GetLocalText(11854, "Expected Date");
                        break;

                    case "SAMPLE.MODDATE":
                        strColumnName = I18N.GetLocalText(11826, "Modified on");
                        break;

                    case "SAMPLE.MODUSER":
                        strColumnName = I18N.GetLocalText(11827, "Modified by");
                        break;

                    case "SAMPLE.CURRENT_STATE":
                        strColumnName = I18N.GetLocalText(11409, "Current State");
                        break;

                    case "SAMPLE.SREADOWNER":
                        strColumnName = I18N.GetLocalText(11855, "Sample Read Owner");
                        break;
                    case "SAMPLE.COMMENTS":
                        strColumnName = I18N.GetLocalText(0, "Sample Comments");
                        break;
                    default:
                        // Unlisted keys drop everything up to the first dot, so
                        // "SUSERFLDS.BATCHREF" becomes "BATCHREF". A key without a dot has IndexOf
                        // -1, so Substring(0) returns it whole.
                        strColumnName = fieldName.Substring(fieldName.IndexOf('.') + 1);
                        break;
                }

            }
            catch
            {

                throw;
            }
            return strColumnName;
        }
        /// <summary>
        /// Gets the column name of the display column name by passing alias name
        /// </summary>
        /// <param name="fieldAlliasName">Display name of the column</param>
        /// <returns>Corresponding Database column name</returns>
        /// <remarks>This is a reverse method of GetDisplayColumnName method</remarks>
        public string GetColumnName(string fieldAlliasName)
        {
            // Reverses GetDisplayColumnName by testing the label against each known label in
            // order, and the first match wins. Each DataFieldLookup label is rebuilt on every
            // call.
            try
            {
                // The final fallback checks for a SAMPLE key and otherwise assumes SUSERFLDS:
                // "COLX" becomes "SAMPLE.COLX" when that key is in conditionFldHashtable, and
                // "SUSERFLDS.COLX" when it is not.
                if (fieldAlliasName == I18N.GetLocalText(11603, "Owner"))
                    return "SAMPLE.OWNER";
                else if (fieldAlliasName == I18N.GetLocalText(5745, "Sample Status"))
                    return "SAMPLE.SSTATUS";
                else if (fieldAlliasName == DataFieldLookup.GetLookUpString(I18N.GetLocalText(11589, "Location Code"), DataFieldLookup.LookUpFieldType.LocationCode, theConn))
                    return "SAMPLE.LOCCODE";
                else if (fieldAlliasName == DataFieldLookup.GetLookUpString(I18N.GetLocalText(11825, "Location Description (DSCR)"), DataFieldLookup.LookUpFieldType.LocationDescription, theConn))
                    return "SAMPLE.LOCDESCR";
                else if (fieldAlliasName == DataFieldLookup.GetLookUpString(I18N.GetLocalText(11856, "Login Batch"), DataFieldLookup.LookUpFieldType.LoginBatch, theConn))
                    return "SAMPLE.LOGBATCH";
                else if (fieldAlliasName == I18N.GetLocalText(11841, "Log User"))
                    return "SAMPLE.LOGUSER";
                else if (fieldAlliasName == I18N.GetLocalText(11842, "Submit Date"))
                    return "SAMPLE.SUBDATE";
                else if (fieldAlliasName == DataFieldLookup.GetLookUpString(I18N.GetLocalText(11843, "Sample Collection"), DataFieldLookup.LookUpFieldType.SampleCollection, theConn))
                    return "SAMPLE.SAMPCOL";
                else if (fieldAlliasName == I18N.GetLocalText(11601, "Collection Date"))
                    return "SAMPLE.COLDATE";
                else if (fieldAlliasName == I18N.GetLocalText(11844, "Report Due Date"))
                    return "SAMPLE.RDUEDATE";
                else if (fieldAlliasName == I18N.GetLocalText(11845, "Due Date"))
                    return "SAMPLE.DUEDATE";
                else if (fieldAlliasName == I18N.GetLocalText(11829, "Do validation"))
                    return "SAMPLE.DOVAL";
                else if (fieldAlliasName == I18N.GetLocalText(11846, "Validation User"))
                    return "SAMPLE.VALUSER";
                else if (fieldAlliasName == I18N.GetLocalText(11847, "Validation Date"))
                    return "SAMPLE.VALDATE";
                else if (fieldAlliasName == I18N.GetLocalText(11606, "Report name"))
                    return "SAMPLE.REPNAME";
                else if (fieldAlliasName == I18N.GetLocalText(11848, "Report Copies"))
                    return "SAMPLE.REPCOPIES";
                else if (fieldAlliasName == I18N.GetLocalText(11849, "Disk Copy"))
                    return "SAMPLE.DCOPY";
                else if (fieldAlliasName == I18N.GetLocalText(11850, "Report Date"))
                    return "SAMPLE.REPDATE";
                else if (fieldAlliasName == I18N.GetLocalText(11784, "Report address line 1"))
                    return "SAMPLE.REPADD1";
                else if (fieldAlliasName == I18N.GetLocalText(11785, "Report address line 2"))
                    return "SAMPLE.REPADD2";
                else if (fieldAlliasName == I18N.GetLocalText(11786, "Report address line 3"))
                    return "SAMPLE.REPADD3";
                else if (fieldAlliasName == I18N.GetLocalText(11787, "Report address line 4"))
                    return "SAMPLE.REPADD4";
                else if (fieldAlliasName == I18N.GetLocalText(11788, "Report address line 5"))
                    return "SAMPLE.REPADD5";
                else if (fieldAlliasName == I18N.GetLocalText(11828, "Do invoicing"))
                    return "SAMPLE.DOINV";
                else if (fieldAlliasName == I18N.GetLocalText(11612, "Invoice name"))
                    return "SAMPLE.INVNAME";
                else if (fieldAlliasName == I18N.GetLocalText(11775, "Billing rate"))
                    return "SAMPLE.BILLRATE";
                else if (fieldAlliasName == I18N.GetLocalText(11783, "Price list"))
                    return "SAMPLE.PRICELIST";
                else if (fieldAlliasName == I18N.GetLocalText(11851, "Invoice Date"))
                    return "SAMPLE.INVDATE";
                else if (fieldAlliasName == I18N.GetLocalText(11852, "Invoice Number"))
                    return "SAMPLE.INVNO";
                else if (fieldAlliasName == I18N.GetLocalText(11830, "Invoicing address Line 1 (BAD1)"))
                    return "SAMPLE.INVADD1";
                else if (fieldAlliasName == I18N.GetLocalText(11831, "Invoicing address Line 2 (BAD2)"))
                    return "SAMPLE.INVADD2";
                else if (fieldAlliasName == I18N.GetLocalText(11832, "Invoicing address Line 3 (BAD3)"))
                    return "SAMPLE.INVADD3";
                else if (fieldAlliasName == I18N.GetLocalText(11833, "Invoicing address Line 4 (BAD4)"))
                    return "SAMPLE.INVADD4";
                else if (fieldAlliasName == I18N.GetLocalText(11834, "Invoicing address Line 5 (BAD5)"))
                    return "SAMPLE.INVADD5";
                else if (fieldAlliasName == DataFieldLookup.GetLookUpString(I18N.GetLocalText(11853, "Purchase Number"), DataFieldLookup.LookUpFieldType.PurchaseNumber, theConn))
                    return "SAMPLE.PONUMBER";
                else if (fieldAlliasName == DataFieldLookup.GetLookUpString(I18N.GetLocalText(11792, "Project account code (PROJ)"), DataFieldLookup.LookUpFieldType.ProjectAccountCode, theConn))
                    return "SAMPLE.PROJECT";
                else if (fieldAlliasName == I18N.GetLocalText(11595, "Check specifications"))
                    return "SAMPLE.DOSPEC";
                else if (fieldAlliasName == I18N.GetLocalText(11790, "Special information form"))
                    return "SAMPLE.COMTMASK";
                else if (fieldAlliasName == I18N.GetLocalText(11854, "Expected Date"))
                    return "SAMPLE.EXPDATE";
                else if (fieldAlliasName == I18N.GetLocalText(11826, "Modified on"))
                    return "SAMPLE.MODDATE";
                else if (fieldAlliasName == I18N.GetLocalText(11827, "Modified by"))
                    return "SAMPLE.MODUSER";
                else if (fieldAlliasName == I18N.GetLocalText(11409, "Current State"))
                    return "SAMPLE.CURRENT_STATE";
                else if (fieldAlliasName == I18N.GetLocalText(11855, "Sample Read Owner"))
                    return "SAMPLE.SREADOWNER";
                else
                    return (conditionFldHashtable.ContainsKey("SAMPLE." + fieldAlliasName) ? "SAMPLE." : "SUSERFLDS.") + fieldAlliasName;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a CASE expression that turns the 1899-12-30 midnight value into NULL and passes
        /// other dates through. SQL Server-style example: "CASE SAMPLE.COLDATE WHEN '12/30/1899
        /// 12:00:00 AM' THEN NULL ELSE SAMPLE.COLDATE END ".
        /// </summary>
        private string GetQueryForDateNull(string fieldName)
        {
            string strQuery = "";
            try
            {
                if (this.databaseType.ToUpperInvariant() == "ORACLE")
                {
                    // Oracle compares against a to_date value built with an explicit format mask
                    // instead of converting a string implicitly.
                    strQuery = "CASE " + fieldName + " WHEN to_date('12/30/1899 00:00:00','mm/dd/yyyy:hh24:mi:ss') THEN NULL ELSE " + fieldName + " END ";
                }
                else
                {
                    // Other databases compare the column with a string literal, which the database
                    // converts to a date.
                    strQuery = "CASE " + fieldName + " WHEN '12/30/1899 12:00:00 AM' THEN NULL ELSE " + fieldName + " END ";
                }
            }
            catch
            {
                throw;
            }
            return strQuery;
        }


        /// <summary>
        /// GetAnalysisData Method
        /// </summary>
        /// <param name="sampNo">Sample No</param>
        /// <returns></returns>
        public DataTable GetAnalysisDataTable(string sampNo)
        {
            // Web analysis grid for one sample: three image-tag columns, the analysis code,
            // analyte and result columns, hidden Act* markers and SAMPNO. Users with LWEXPSHOWRAW
            // see stored results, while the other branch applies a status-based CASE; both
            // branches then get the NONREP and analysis ownership filters. It returns Tables[0] of
            // the result.
            DataSet theData = new DataSet();
            StringBuilder strQuery = new StringBuilder();
            try
            {
                // The value is made quote-safe once here and then embedded in several places
                // below.
                sampNo = CommonFunctions.FixSingleQuotes4SQL(sampNo ?? string.Empty);
                // The three image columns hold the same tag in every row; the Act* columns tell
                // whether each icon applies.
                strQuery.Append(@"SELECT '<img src=../Images/white_box.gif>' as ""Comments"",'<img src=../Images/icon_i.gif>' as ""SpecInfo"",'<img src=../Images/Icon_Attach.gif>' as ""Objects"",");
                strQuery.Append(@"ANALYSIS.ACODE AS  """ + I18N.GetLocalText(2827, "Analysis Code") + @""", ");
                // Codes starting with '$' take the analyte name from RESULT; all other codes take
                // it from ANL_LIST.ANAME.
                strQuery.Append(@"CASE SUBSTRING(ANALYSIS.ACODE,1,1) WHEN '$' THEN RESULT.ANALYTE ELSE ANL_LIST.ANAME END AS  """ + I18N.GetLocalText(11536, "Analyte") + @""", ");
                if (isPrivilegeAvailableToUser)
                {
                    // 'Pending' replaces a NULL result, including analyses that have no RESULT row
                    // at all.
                    strQuery.Append(@" ISNULL(RESULT.RESULT,' Pending ') AS """ + I18N.GetLocalText(11733, "Result") + @""", ");
                    strQuery.Append(@" ANL_LIST.AUNIT AS  """ + I18N.GetLocalText(11702, "Unit") + @""", ");
                    // Violation types 1 to 5 map to labels; 0 or any other value gives NULL.
                    strQuery.Append(@" CASE RESULT.VIOLTYPE WHEN 1 THEN 'Lower Spec' WHEN 2 THEN 'Lower Warn' WHEN 3 THEN 'Target' WHEN 4 THEN 'Upper Warn' WHEN 5 THEN 'Upper Spec' END AS """ + I18N.GetLocalText(12151, "Violation Type") + @""", ");
                    // Type 0 blanks the violation value, so a result with no spec hit shows no
                    // value.
                    strQuery.Append(@" CASE RESULT.VIOLTYPE WHEN 0 THEN '' ELSE RESULT.VIOLVALUE  END AS """ + I18N.GetLocalText(11858, "Violation Value") + @""", ");
                    // The Act* aliases are fixed names. ActObjectInfo is the highest ANLOBJECT
                    // number for this sample and code, or '' when there is none.
                    strQuery.Append(@" COMMENTS.COMMENTS AS ""ActComments"",SPECINFO.ACODE AS ""ActSpecInfo"",(SELECT ISNULL(MAX(OBJNUMB),'') FROM  ANLOBJECT WHERE  ANLOBJECT.ACODE=ANALYSIS.ACODE AND ANLOBJECT.SAMPNO=ANALYSIS.SAMPNO) AS ""ActObjectInfo"",ANALYSIS.SAMPNO ");
                    strQuery.Append(@" FROM ANALYSIS INNER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) ");
                    strQuery.Append(@" LEFT OUTER JOIN COMMENTS ON(ANALYSIS.ACODE = COMMENTS.ACODE AND ANALYSIS.SAMPNO=COMMENTS.SAMPNO ) ");
                    strQuery.Append(@" LEFT OUTER JOIN RESULT ON(ANALYSIS.SAMPNO = RESULT.SAMPNO AND ANALYSIS.ACODE = RESULT.ACODE) ");
                    // The spec join is restricted to field 1, so only field-1 spec rows join in.
                    strQuery.Append(@" LEFT OUTER JOIN SPECINFO ON (ANALYSIS.SAMPNO = SPECINFO.SAMPNO AND SPECINFO.ACODE = ANALYSIS.ACODE AND SIFLDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "') ");
                    strQuery.Append(@" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                }
                else
                {
                    //PRIVILEGES NOT AVAILABLE
                    strQuery.Append(@" CASE SAMPLE.SSTATUS WHEN 'I' THEN 'AWAITING VALIDATION' WHEN 'C' THEN '" + I18N.GetLocalText(11859, "Awaiting Validation") + @"' ELSE ISNULL(RESULT.RESULT,'Pending') END  AS """ + I18N.GetLocalText(11733, "Result") + @""", ");
                    // Continues the Result CASE above, which shows a fixed awaiting-validation
                    // text for samples in status 'I' or 'C' and otherwise the stored result or
                    // 'Pending'. The unit and violation columns follow without masking.
                    strQuery.Append(@"ANL_LIST.AUNIT AS """ + I18N.GetLocalText(11702, "Unit") + @""",   CASE RESULT.VIOLTYPE WHEN 1 THEN 'Lower Spec' WHEN 2 THEN 'Lower Warn' WHEN 3 THEN 'Target' WHEN 4 THEN 'Upper Warn' WHEN 5 THEN 'Upper Spec' END AS """ + I18N.GetLocalText(12151, "Violation Type") + @""", CASE RESULT.VIOLTYPE WHEN 0 THEN '' ELSE RESULT.VIOLVALUE  END AS """ + I18N.GetLocalText(11858, "Violation Value") + @""", ");
                    strQuery.Append(@" COMMENTS.COMMENTS AS ""ActComments"",SPECINFO.ACODE AS ""ActSpecInfo"",(SELECT ISNULL(MAX(OBJNUMB),'') FROM  ANLOBJECT WHERE (ACODE = ANALYSIS.ACODE) AND (SAMPNO = ANALYSIS.SAMPNO)) AS ""ActObjectInfo"", ANALYSIS.SAMPNO ");
                    // SAMPLE is joined so that SSTATUS can be read. SPECINFO is right-joined onto
                    // the whole ANALYSIS join chain through the trailing ON clause, so every
                    // analysis row is kept whether or not spec info exists.
                    strQuery.Append(@" FROM SPECINFO RIGHT OUTER JOIN ANALYSIS INNER JOIN ANL_LIST ON ANALYSIS.ACODE = ANL_LIST.ACODE INNER JOIN SAMPLE ON ANALYSIS.SAMPNO = SAMPLE.SAMPNO LEFT OUTER JOIN COMMENTS ON ANALYSIS.ACODE = COMMENTS.ACODE AND ANALYSIS.SAMPNO = COMMENTS.SAMPNO LEFT OUTER JOIN RESULT ON ANALYSIS.SAMPNO = RESULT.SAMPNO AND ANALYSIS.ACODE = RESULT.ACODE ON SPECINFO.SAMPNO = ANALYSIS.SAMPNO AND SPECINFO.ACODE = ANALYSIS.ACODE AND SPECINFO.SIFLDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "' ");
                    strQuery.Append(@" WHERE (ANALYSIS.SAMPNO = '" + sampNo + "')");
                }
                // Applied after either branch's WHERE clause, so non-reportable analyses are
                // hidden for both kinds of user.
                if (!isReportableAnalysis)
                {
                    strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                }
                // Analysis ownership group: the full-owner condition first, ORed with the
                // read-owner condition.
                PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);
                // Sorts by analysis number and then result number, so several results of one
                // analysis stay together.
                strQuery.Append(@" ORDER BY ANALYSIS.ANUM, RESULT.RLTNUM ");

                if (theConn != null)
                {
                    theData = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(@"LASTSQL"))
                {
                    ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                }
                else if (ex.Data[@"LASTSQL"] == null)
                {
                    ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQuery.ToString(), databaseType);
                }
                throw ex;
            }
            return theData.Tables[0];
        }

        /// <summary>
        /// GetAnalysisData Method
        /// </summary>
        /// <param name="sampNo">Sample No</param>
        /// <returns></returns>
        public DataTable GetAnalysisDataTable_Windows(string sampNo)
        {
            // Windows analysis grid. For the 62 tables it unions four SELECTs: codes with results
            // (MEAN_AVG or no RESULTPART), codes without a RESULT row listed as 'Pending' per
            // analyte, '!' codes with NTRLTS rows shown as 'Pending' or '-Done-', and '!' codes
            // without NTRLTS rows with NULL results. Oracle and other syntax are written out
            // separately, as are the privileged and unprivileged forms. Rows with ANLLIMIT -1 are
            // then kept only when RLSMPANL lists their analyte.
            DataSet theData = new DataSet();
            DataTable dtResult = null;
            StringBuilder strQuery = new StringBuilder();
            // Read once so that every branch of this call uses the same table family.
            bool isUse62Tables = this.isUse62Platform;

            try
            {
                sampNo = CommonFunctions.FixSingleQuotes4SQL(sampNo ?? string.Empty);
                // For the 62 tables, the two forms differ in the first part's Result rule and
                // SAMPLE join, and in the second part's ANALYTES join, which is inner for
                // unprivileged users.
                if (isPrivilegeAvailableToUser)
                {
                    if (isUse62Tables)
                    {
                        // Oracle branch: it uses || concatenation, SUBSTR and NVL, with unquoted
                        // or double-quoted aliases.
                        if (databaseType.ToUpperInvariant() == "ORACLE")
                        {
                            // The outer SELECT renames AnalysisCode to the I18N label and exposes
                            // ANLLIMIT for the post-filter; ANLNUM stays inside TEMP and is used
                            // only for sorting.
                            strQuery.Append(@"SELECT AnalysisCode AS """ + I18N.GetLocalText(2827, "Analysis Code") + @""", Analyte, Result, Unit, ViolationType AS ""Violation Type"", ViolationValue AS ""Violation Value"", ActCommentsCount, ActSpecInfo, ActObjectInfo, SAMPNO, ANLLIMIT FROM ");
                            strQuery.Append(" (SELECT  ANALYSIS.ACODE AS  AnalysisCode, RESULT.ANALYTE AS  Analyte, RESULT.RLTNUM AS ANLNUM, ");
                            // '!' codes show '-Done-' once an NTRLTS result exists and NULL before
                            // that; other codes show the stored result or 'Pending'.
                            strQuery.Append(" CASE SUBSTR(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN CASE WHEN NTRLTS.NTRESULT IS NULL THEN NULL ELSE '-Done-' END ELSE NVL(RESULT.RESULT, 'Pending') END AS Result,");
                            strQuery.Append(" RESULT.RLTUNIT AS Unit, CASE RESULT.VIOLTYPE WHEN 1 THEN 'Lower Spec' WHEN 2 THEN 'Lower Warn' WHEN 3 THEN 'Target' WHEN 4 THEN 'Upper Warn' WHEN 5");
                            strQuery.Append(" THEN 'Upper Spec' END AS ViolationType, CASE RESULT.VIOLTYPE WHEN 0 THEN '' ELSE RESULT.VIOLVALUE END AS ViolationValue,(SELECT COUNT(*)");
                            strQuery.Append(" FROM LABOBJCOMMENTS");
                            // Analysis-level LABOBJ rows use an OBJID made of the sample number,
                            // '_|_' and the code, so sample S1 with code PH gives "S1_|_PH".
                            // ActCommentsCount counts the SAMP_ANALYSIS comments stored under that
                            // key.
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') AS ActCommentsCount,LABOBJSPECINFO.OBJID AS ActSpecInfo,");
                            strQuery.Append(" (SELECT NVL(MAX(OBJNUMB), '') FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE ) AS ActObjectInfo, ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT");
                            strQuery.Append(" FROM ANALYSIS LEFT OUTER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE)  ");
                            strQuery.Append(" LEFT OUTER JOIN RESULT ON(ANALYSIS.SAMPNO = RESULT.SAMPNO AND ANALYSIS.ACODE = RESULT.ACODE)");
                            strQuery.Append(" LEFT OUTER JOIN NTRLTS ON(ANALYSIS.SAMPNO = NTRLTS.SAMPNO AND ANALYSIS.ACODE = NTRLTS.ACODE)");
                            // The SAMPNO test in the ON clause limits spec rows to this sample
                            // without removing analyses that have no spec rows.
                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "')");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            // Testing RESULT columns in WHERE discards analyses that have no
                            // RESULT row, even though RESULT is outer-joined; the second part
                            // returns those analyses instead. Only MEAN_AVG parts, or results
                            // without a part, are shown.
                            strQuery.Append(" AND(RESULT.RESULTPART = 'MEAN_AVG' OR RESULT.RESULTPART IS NULL) AND RESULT.SAMPNO = '" + sampNo + "'");
                            // '!' codes are left to the third and fourth parts.
                            strQuery.Append(" AND SUBSTR(ANALYSIS.ACODE, 1, 1) != '!'");
                            // When the SYSMGR flag is off, codes starting with '@' are excluded
                            // from this part.
                            if (IsDisplayContainerTest() == false)
                            {
                                strQuery.Append(" AND ANALYSIS.ACODE NOT LIKE '@%' ");
                            }
                            // Each UNION part carries its own ownership conditions because each
                            // part has its own WHERE clause.
                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);

                            strQuery.Append(" UNION");
                            // Second part: analyses without a RESULT row, one row per ANALYTES
                            // entry of the code, or a single row named from ANL_LIST with ANLNUM 0
                            // when the code has no entries. Result is 'Pending', and the unit and
                            // violation columns are blank.
                            strQuery.Append(" SELECT  ANALYSIS.ACODE AS  AnalysisCode, NVL(ANALYTES.ANLNAME,ANL_LIST.ANAME) AS  Analyte,  NVL(ANALYTES.ANLNUM,0) AS ANLNUM,");
                            strQuery.Append(" CASE SUBSTR(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN NULL ELSE 'Pending' END AS Result,  ");
                            strQuery.Append(" '' AS  Unit, '' AS ViolationType, '' AS ViolationValue,(SELECT COUNT(*)");
                            strQuery.Append(" FROM LABOBJCOMMENTS");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') AS ActCommentsCount,LABOBJSPECINFO.OBJID AS ActSpecInfo,");
                            strQuery.Append(" (SELECT NVL(MAX(OBJNUMB), '') FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE ) AS ActObjectInfo, ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT");
                            strQuery.Append(" FROM ANALYSIS INNER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) ");

                            strQuery.Append(" LEFT OUTER JOIN ANALYTES ON ANL_LIST.ACODE = ANALYTES.ACODE");

                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "')");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            // NOT IN keeps this part separate from the first, which only returns
                            // codes that have RESULT rows for the sample.
                            strQuery.Append(" AND ANALYSIS.ACODE NOT IN(SELECT ACODE FROM RESULT WHERE ANALYSIS.SAMPNO = RESULT.SAMPNO )");
                            strQuery.Append(" AND SUBSTR(ANALYSIS.ACODE, 1, 1) != '!'");
                            if (IsDisplayContainerTest() == false)
                            {
                                strQuery.Append(" AND ANALYSIS.ACODE NOT LIKE '@%' ");
                            }

                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);
                            strQuery.Append(" UNION");
                            // Third part: '!' codes that have an NTRLTS row for the sample, with
                            // ANLNUM 0 and the ANL_LIST name.
                            strQuery.Append(" SELECT  ANALYSIS.ACODE AS  AnalysisCode, ANL_LIST.ANAME AS  Analyte, 0 AS ANLNUM,");
                            // Result is 'Pending' while NTRESULT is NULL and '-Done-' once it is
                            // filled.
                            strQuery.Append(" CASE SUBSTR(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN CASE WHEN NTRLTS.NTRESULT IS NULL THEN 'Pending' ELSE '-Done-' END END AS Result,");
                            strQuery.Append(" '' AS  Unit, '' AS ViolationType, '' AS ViolationValue, (SELECT COUNT(*)");
                            strQuery.Append(" FROM LABOBJCOMMENTS WHERE ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') AS ActCommentsCount,");
                            strQuery.Append(" LABOBJSPECINFO.OBJID AS ActSpecInfo, (SELECT NVL(MAX(OBJNUMB), '') FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE ) ");
                            strQuery.Append(" AS ActObjectInfo, ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT");
                            strQuery.Append(" FROM ANALYSIS");
                            strQuery.Append(" LEFT OUTER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) ");
                            strQuery.Append(" LEFT OUTER JOIN NTRLTS ON(ANALYSIS.SAMPNO = NTRLTS.SAMPNO AND ANALYSIS.ACODE = NTRLTS.ACODE)");
                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "')");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            // Requiring NTRLTS.SAMPNO removes outer-join rows without a match, so
                            // only '!' codes that have an NTRLTS row stay.
                            strQuery.Append("AND NTRLTS.SAMPNO = '" + sampNo + "'");
                            strQuery.Append(" AND SUBSTR(ANALYSIS.ACODE, 1, 1) = '!'");

                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);
                            strQuery.Append(" UNION");
                            // Fourth part: '!' codes that have no NTRLTS row for the sample,
                            // listed per analyte with a NULL Result.
                            strQuery.Append(" SELECT ANALYSIS.ACODE AS  AnalysisCode, NVL(ANALYTES.ANLNAME,ANL_LIST.ANAME) AS  Analyte,");
                            strQuery.Append(" NVL(ANALYTES.ANLNUM,0) AS ANLNUM, CASE SUBSTR(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN NULL ELSE 'Pending' END AS Result, '' AS Unit, ''");
                            strQuery.Append(" AS ViolationType, '' AS ViolationValue, (SELECT COUNT(*) FROM LABOBJCOMMENTS WHERE ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE =");
                            strQuery.Append(" LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') AS ActCommentsCount, LABOBJSPECINFO.OBJID AS ActSpecInfo, ");
                            strQuery.Append(" (SELECT NVL(MAX(OBJNUMB), '')  FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE ) ");
                            strQuery.Append(" AS ActObjectInfo, ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT");
                            strQuery.Append(" FROM ANALYSIS");

                            strQuery.Append(" INNER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) ");

                            strQuery.Append(" LEFT OUTER JOIN ANALYTES ON ANL_LIST.ACODE = ANALYTES.ACODE");

                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1");
                            strQuery.Append(" AND ANALYSIS.SAMPNO = '" + sampNo + "')");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            // This is the opposite of the third part's NTRLTS match, so the two
                            // parts do not overlap.
                            strQuery.Append(" AND ANALYSIS.ACODE NOT IN(SELECT ACODE FROM NTRLTS WHERE NTRLTS.SAMPNO = ANALYSIS.SAMPNO)");
                            strQuery.Append(" AND SUBSTR(ANALYSIS.ACODE, 1, 1) = '!'");

                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);

                            // TEMP lets the outer query rename columns and sort by ANLNUM even
                            // though ANLNUM is not in the outer select list. UNION also removes
                            // duplicate rows across the four parts.
                            strQuery.Append(" ) TEMP ORDER BY SAMPNO, AnalysisCode, ANLNUM");
                        }
                        else
                        {
                            // SQL Server-style branch: it uses + concatenation, SUBSTRING and
                            // ISNULL with single-quoted column aliases, and its four parts mirror
                            // the Oracle branch above.
                            strQuery.Append(@"SELECT AnalysisCode AS '" + I18N.GetLocalText(2827, "Analysis Code") + @"', Analyte, Result, Unit, ViolationType AS 'Violation Type', ViolationValue AS 'Violation Value', ActCommentsCount, ActSpecInfo, ActObjectInfo, SAMPNO, ANLLIMIT FROM ");
                            strQuery.Append(" (SELECT  ANALYSIS.ACODE AS  'AnalysisCode', RESULT.ANALYTE AS  'Analyte', RESULT.RLTNUM AS ANLNUM, ");
                            // Same Result rule as the first part of the Oracle branch.
                            strQuery.Append(" CASE SUBSTRING(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN CASE WHEN NTRLTS.NTRESULT IS NULL THEN NULL ELSE '-Done-' END ELSE ISNULL(RESULT.RESULT, 'Pending') END AS 'Result',  ");
                            strQuery.Append(" RESULT.RLTUNIT AS  'Unit', CASE RESULT.VIOLTYPE WHEN 1 THEN 'Lower Spec' WHEN 2 THEN 'Lower Warn' WHEN 3 THEN 'Target' WHEN 4 THEN 'Upper Warn' WHEN 5");
                            strQuery.Append(" THEN 'Upper Spec' END AS 'ViolationType', CASE RESULT.VIOLTYPE WHEN 0 THEN '' ELSE RESULT.VIOLVALUE END AS 'ViolationValue',(SELECT COUNT(*)");
                            strQuery.Append(" FROM LABOBJCOMMENTS");
                            // Here the OBJID key is built with +, e.g. 'S1' + '_|_' + 'PH'.
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') AS 'ActCommentsCount',LABOBJSPECINFO.OBJID AS 'ActSpecInfo',");
                            strQuery.Append(" (SELECT ISNULL(MAX(OBJNUMB), '') FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE ) AS ActObjectInfo, ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT");
                            strQuery.Append(" FROM ANALYSIS LEFT OUTER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) ");
                            strQuery.Append(" LEFT OUTER JOIN RESULT ON(ANALYSIS.SAMPNO = RESULT.SAMPNO AND ANALYSIS.ACODE = RESULT.ACODE)");
                            strQuery.Append(" LEFT OUTER JOIN NTRLTS ON(ANALYSIS.SAMPNO = NTRLTS.SAMPNO AND ANALYSIS.ACODE = NTRLTS.ACODE)");
                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "')");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            // As in the Oracle branch, the RESULT tests in WHERE keep only
                            // analyses with a MEAN_AVG or part-less RESULT row.
                            strQuery.Append(" AND(RESULT.RESULTPART = 'MEAN_AVG' OR RESULT.RESULTPART IS NULL) AND RESULT.SAMPNO = '" + sampNo + "'");
                            strQuery.Append(" AND SUBSTRING(ANALYSIS.ACODE, 1, 1) != '!' ");
                            if (IsDisplayContainerTest() == false)
                            {
                                strQuery.Append(" AND ANALYSIS.ACODE NOT LIKE '@%' ");
                            }
                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);

                            strQuery.Append(" UNION");
                            // Second part, with the same content as the Oracle one but ISNULL in
                            // place of NVL.
                            strQuery.Append(" SELECT  ANALYSIS.ACODE AS  'AnalysisCode', ISNULL(ANALYTES.ANLNAME,ANL_LIST.ANAME) AS  'Analyte', ISNULL(ANALYTES.ANLNUM,0) AS ANLNUM,");
                            strQuery.Append(" CASE SUBSTRING(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN NULL ELSE 'Pending' END AS 'Result',  ");
                            strQuery.Append(" '' AS  'Unit', '' AS 'ViolationType', '' AS 'ViolationValue',(SELECT COUNT(*)");
                            strQuery.Append(" FROM LABOBJCOMMENTS");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') AS 'ActCommentsCount',LABOBJSPECINFO.OBJID AS 'ActSpecInfo',");
                            strQuery.Append(" (SELECT ISNULL(MAX(OBJNUMB), '') FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE ) AS ActObjectInfo, ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT");
                            strQuery.Append(" FROM ANALYSIS INNER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) ");

                            strQuery.Append(" LEFT OUTER JOIN ANALYTES ON ANL_LIST.ACODE = ANALYTES.ACODE");

                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "')");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            // Excludes codes that have results and '!' codes, so this part lists
                            // only pending analyses.
                            strQuery.Append(" AND ANALYSIS.ACODE NOT IN(SELECT ACODE FROM RESULT WHERE RESULT.SAMPNO = ANALYSIS.SAMPNO) AND SUBSTRING(ANALYSIS.ACODE, 1, 1) != '!' ");
                            if (IsDisplayContainerTest() == false)
                            {
                                strQuery.Append(" AND ANALYSIS.ACODE NOT LIKE '@%' ");
                            }
                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);

                            strQuery.Append(" UNION ");
                            // Third part; here ANLNUM is the constant '0'.
                            strQuery.Append(" SELECT  ANALYSIS.ACODE AS  'AnalysisCode', ANL_LIST.ANAME AS  'Analyte', '0' AS ANLNUM, ");
                            strQuery.Append(" CASE SUBSTRING(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN CASE WHEN NTRLTS.NTRESULT IS NULL THEN 'Pending' ELSE '-Done-' END END AS 'Result', ");
                            strQuery.Append(" '' AS  'Unit', '' AS 'ViolationType', '' AS 'ViolationValue',(SELECT COUNT(*) ");
                            strQuery.Append(" FROM LABOBJCOMMENTS WHERE ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') AS 'ActCommentsCount', ");
                            strQuery.Append(" LABOBJSPECINFO.OBJID AS 'ActSpecInfo', (SELECT ISNULL(MAX(OBJNUMB), '') FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE ) ");
                            strQuery.Append(" AS ActObjectInfo, ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT FROM ANALYSIS");
                            strQuery.Append(" LEFT OUTER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) ");
                            strQuery.Append(" LEFT OUTER JOIN NTRLTS ON(ANALYSIS.SAMPNO = NTRLTS.SAMPNO AND ANALYSIS.ACODE = NTRLTS.ACODE) ");
                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "') ");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            strQuery.Append(" AND NTRLTS.SAMPNO = '" + sampNo + "' ");
                            strQuery.Append(" AND SUBSTRING(ANALYSIS.ACODE, 1, 1) = '!' ");
                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);

                            strQuery.Append(" UNION ");
                            strQuery.Append(" SELECT  ANALYSIS.ACODE AS  'AnalysisCode', ISNULL(ANALYTES.ANLNAME,ANL_LIST.ANAME) AS  'Analyte', ");
                            strQuery.Append(" ISNULL(ANALYTES.ANLNUM,0) AS ANLNUM, CASE SUBSTRING(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN NULL ELSE 'Pending' END AS 'Result', '' AS  'Unit', '' AS 'ViolationType', ");
                            strQuery.Append(" '' AS 'ViolationValue', (SELECT COUNT(*) FROM LABOBJCOMMENTS WHERE ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') ");
                            strQuery.Append(" AS 'ActCommentsCount',LABOBJSPECINFO.OBJID AS 'ActSpecInfo', (SELECT ISNULL(MAX(OBJNUMB), '') ");
                            strQuery.Append(" FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE ) AS ActObjectInfo, ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT ");

                            strQuery.Append(" FROM ANALYSIS INNER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE)  ");

                            strQuery.Append(" LEFT OUTER JOIN ANALYTES ON ANL_LIST.ACODE = ANALYTES.ACODE ");

                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "') ");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            // Filter for the fourth part: '!' codes without an NTRLTS row.
                            strQuery.Append(" AND ANALYSIS.ACODE NOT IN(SELECT ACODE FROM NTRLTS WHERE NTRLTS.SAMPNO = ANALYSIS.SAMPNO) ");
                            strQuery.Append(" AND SUBSTRING(ANALYSIS.ACODE, 1, 1) = '!'");

                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);

                            // Sorting applies to the whole union, by sample, code and analyte
                            // number.
                            strQuery.Append(") TEMP ORDER BY SAMPNO, AnalysisCode, ANLNUM");
                        }
                    }
                    else
                    {
                        // Older tables, privileged: a single SELECT over ANALYSIS with outer joins
                        // to ANL_LIST, RESULT, NTRLTS and SPECINFO. It selects no ANLLIMIT column,
                        // so the post-filter below is skipped.
                        strQuery.Append(@"SELECT ANALYSIS.ACODE AS """ + I18N.GetLocalText(2827, "Analysis Code") + @""", CASE SUBSTRING(ANALYSIS.ACODE,1,1) WHEN '$' THEN RESULT.ANALYTE ELSE ANL_LIST.ANAME END AS """ + I18N.GetLocalText(11536, "Analyte") + @""", CASE SUBSTRING(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN CASE WHEN NTRLTS.NTRESULT IS NULL THEN NULL ELSE '-Done-' END ELSE ISNULL(RESULT.RESULT, 'Pending') END AS """ + I18N.GetLocalText(11733, "Result") + @""",");
                        // The comment count and the object marker come from COMMENTS and
                        // ANLOBJECT, matched on sample and code.
                        strQuery.Append(@" RESULT.RLTUNIT AS  """ + I18N.GetLocalText(11702, "Unit") + @""", CASE RESULT.VIOLTYPE WHEN 1 THEN 'Lower Spec' WHEN 2 THEN 'Lower Warn' WHEN 3 THEN 'Target' WHEN 4 THEN 'Upper Warn' WHEN 5 THEN 'Upper Spec' END AS """ + I18N.GetLocalText(12151, "Violation Type") + @""", CASE RESULT.VIOLTYPE WHEN 0 THEN '' ELSE RESULT.VIOLVALUE  END AS """ + I18N.GetLocalText(11858, "Violation Value") + @""",(SELECT COUNT(*) FROM COMMENTS WHERE ANALYSIS.ACODE = COMMENTS.ACODE AND ANALYSIS.SAMPNO=COMMENTS.SAMPNO) AS ""ActCommentsCount"",SPECINFO.ACODE AS ""ActSpecInfo"",(SELECT ISNULL(MAX(OBJNUMB),'') FROM  ANLOBJECT WHERE  ANLOBJECT.ACODE=ANALYSIS.ACODE AND ANLOBJECT.SAMPNO=ANALYSIS.SAMPNO) AS ActObjectInfo,ANALYSIS.SAMPNO ");
                        strQuery.Append(" FROM ANALYSIS LEFT OUTER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) ");

                        strQuery.Append(" LEFT OUTER JOIN RESULT ON(ANALYSIS.SAMPNO = RESULT.SAMPNO AND ANALYSIS.ACODE = RESULT.ACODE) ");

                        // A missing RESULT row gives a NULL RESULTPART and passes this test;
                        // result rows with a part other than MEAN_AVG are dropped.
                        strQuery.Append(" LEFT OUTER JOIN NTRLTS ON(ANALYSIS.SAMPNO = NTRLTS.SAMPNO AND ANALYSIS.ACODE = NTRLTS.ACODE) LEFT OUTER JOIN SPECINFO ON (ANALYSIS.SAMPNO = SPECINFO.SAMPNO AND SPECINFO.ACODE = ANALYSIS.ACODE AND SIFLDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "') WHERE ANALYSIS.SAMPNO = '" + sampNo + "' AND ( RESULT.RESULTPART='MEAN_AVG' OR RESULT.RESULTPART IS NULL ) ");
                    }
                }
                else
                {
                    // Unprivileged forms, with the same split by table family and syntax as above.
                    if (isUse62Tables)
                    {
                        if (databaseType.ToUpperInvariant() == "ORACLE")
                        {
                            strQuery.Append(@"SELECT AnalysisCode AS """ + I18N.GetLocalText(2827, "Analysis Code") + @""", Analyte, Result, Unit, ViolationType AS ""Violation Type"", ViolationValue AS ""Violation Value"", ActCommentsCount, ActSpecInfo, ActObjectInfo, SAMPNO, ANLLIMIT FROM ");
                            // SAMPLE is joined to read its status. For samples in V, R or B the
                            // stored RESULT.RESULT is shown as it is; otherwise the same
                            // pending/done rule as in the privileged query applies.
                            strQuery.Append(" (SELECT  ANALYSIS.ACODE AS  AnalysisCode, RESULT.ANALYTE AS  Analyte, RESULT.RLTNUM AS ANLNUM, CASE WHEN SAMPLE.SSTATUS IN ('V', 'R', 'B') THEN RESULT.RESULT ELSE CASE SUBSTR(ANALYSIS.ACODE, 1, 1) ");
                            strQuery.Append(" WHEN '!' THEN CASE WHEN NTRLTS.NTRESULT IS NULL THEN NULL ELSE '-Done-' END ELSE NVL(RESULT.RESULT, 'Pending') END end AS Result,  RESULT.RLTUNIT AS  Unit, ");
                            strQuery.Append(" CASE RESULT.VIOLTYPE WHEN 1 THEN 'Lower Spec' WHEN 2 THEN 'Lower Warn' WHEN 3 THEN 'Target' WHEN 4 THEN 'Upper Warn' WHEN 5");
                            strQuery.Append(" THEN 'Upper Spec' END AS ViolationType, CASE RESULT.VIOLTYPE WHEN 0 THEN '' ELSE RESULT.VIOLVALUE END AS ViolationValue,(SELECT COUNT(*)");
                            strQuery.Append(" FROM LABOBJCOMMENTS");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') AS ActCommentsCount,LABOBJSPECINFO.OBJID AS ActSpecInfo,");
                            strQuery.Append(" (SELECT NVL(MAX(OBJNUMB), '') FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE ) AS ActObjectInfo,");
                            strQuery.Append(" ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT FROM ANALYSIS LEFT OUTER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) ");
                            strQuery.Append(" INNER JOIN SAMPLE ON ANALYSIS.SAMPNO = SAMPLE.SAMPNO");
                            strQuery.Append(" LEFT OUTER JOIN RESULT ON(ANALYSIS.SAMPNO = RESULT.SAMPNO AND ANALYSIS.ACODE = RESULT.ACODE)");
                            strQuery.Append(" LEFT OUTER JOIN NTRLTS ON(ANALYSIS.SAMPNO = NTRLTS.SAMPNO AND ANALYSIS.ACODE = NTRLTS.ACODE)");
                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "')");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            strQuery.Append(" AND(RESULT.RESULTPART = 'MEAN_AVG' OR RESULT.RESULTPART IS NULL) AND RESULT.SAMPNO = '" + sampNo + "' AND SUBSTR(ANALYSIS.ACODE, 1, 1) != '!'");
                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);
                            strQuery.Append(" UNION");
                            // Second part uses an INNER JOIN to ANALYTES, so pending analyses
                            // whose code has no ANALYTES row are not listed here, and
                            // ANALYTES.ANLNAME is used without a fallback.
                            strQuery.Append(" SELECT ANALYSIS.ACODE AS AnalysisCode, ANALYTES.ANLNAME AS  Analyte,  ANALYTES.ANLNUM,CASE SUBSTR(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN NULL ELSE 'Pending' END ");
                            strQuery.Append(" AS Result,  '' AS  Unit, '' AS ViolationType, '' AS ViolationValue,(SELECT COUNT(*)");
                            strQuery.Append(" FROM LABOBJCOMMENTS");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') AS ActCommentsCount,LABOBJSPECINFO.OBJID AS ActSpecInfo,");
                            strQuery.Append(" (SELECT NVL(MAX(OBJNUMB), '') FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE) AS ActObjectInfo, ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT");
                            strQuery.Append(" FROM ANALYSIS INNER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) INNER JOIN ANALYTES ON ANL_LIST.ACODE = ANALYTES.ACODE");
                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "')");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            // Same separation as in the privileged second part: only codes with no
                            // RESULT row for the sample are listed.
                            strQuery.Append(" AND ANALYSIS.ACODE NOT IN(SELECT ACODE FROM RESULT WHERE RESULT.SAMPNO = ANALYSIS.SAMPNO) AND SUBSTR(ANALYSIS.ACODE, 1, 1) != '!'");
                            if (IsDisplayContainerTest() == false)
                            {
                                strQuery.Append(" AND ANALYSIS.ACODE NOT LIKE '@%' ");
                            }

                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);
                            strQuery.Append(" UNION ");
                            // The third and fourth parts follow the privileged Oracle ones.
                            strQuery.Append(" SELECT  ANALYSIS.ACODE AS  AnalysisCode, ANL_LIST.ANAME AS Analyte, 0 AS ANLNUM, ");
                            strQuery.Append(" CASE SUBSTR(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN CASE WHEN NTRLTS.NTRESULT IS NULL THEN 'Pending' ELSE '-Done-' END END AS Result, ");
                            strQuery.Append(" '' AS Unit, '' AS ViolationType, '' AS ViolationValue, (SELECT COUNT(*) ");
                            strQuery.Append(" FROM LABOBJCOMMENTS WHERE ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') AS ActCommentsCount, ");
                            strQuery.Append(" LABOBJSPECINFO.OBJID AS ActSpecInfo, (SELECT NVL(MAX(OBJNUMB), '') FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE )  ");
                            strQuery.Append(" AS ActObjectInfo, ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT ");
                            strQuery.Append(" FROM ANALYSIS ");
                            strQuery.Append(" LEFT OUTER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) ");
                            strQuery.Append(" LEFT OUTER JOIN NTRLTS ON(ANALYSIS.SAMPNO = NTRLTS.SAMPNO AND ANALYSIS.ACODE = NTRLTS.ACODE) ");
                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "') ");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            strQuery.Append(" AND NTRLTS.SAMPNO = '" + sampNo + "' AND SUBSTR(ANALYSIS.ACODE, 1, 1) = '!' ");

                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);

                            strQuery.Append(" UNION ");
                            // Fourth part, with NVL fallbacks to ANL_LIST.ANAME and ANLNUM 0.
                            strQuery.Append(" SELECT ANALYSIS.ACODE AS  AnalysisCode, NVL(ANALYTES.ANLNAME,ANL_LIST.ANAME) AS  Analyte, ");
                            strQuery.Append(" NVL(ANALYTES.ANLNUM,0) AS ANLNUM, CASE SUBSTR(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN NULL ELSE 'Pending' END AS Result, '' AS Unit, '' ");
                            strQuery.Append(" AS ViolationType, '' AS ViolationValue, (SELECT COUNT(*) FROM LABOBJCOMMENTS WHERE ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = ");
                            strQuery.Append(" LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') AS ActCommentsCount, LABOBJSPECINFO.OBJID AS ActSpecInfo, ");
                            strQuery.Append(" (SELECT NVL(MAX(OBJNUMB), '')  FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE ) ");
                            strQuery.Append(" AS ActObjectInfo, ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT ");
                            strQuery.Append(" FROM ANALYSIS ");

                            strQuery.Append(" INNER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) ");

                            strQuery.Append(" LEFT OUTER JOIN ANALYTES ON ANL_LIST.ACODE = ANALYTES.ACODE ");

                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 ");
                            strQuery.Append(" AND ANALYSIS.SAMPNO = '" + sampNo + "') ");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            strQuery.Append(" AND ANALYSIS.ACODE NOT IN(SELECT ACODE FROM NTRLTS WHERE NTRLTS.SAMPNO = ANALYSIS.SAMPNO) ");
                            strQuery.Append(" AND SUBSTR(ANALYSIS.ACODE, 1, 1) = '!' ");
                            if (IsDisplayContainerTest() == false)
                            {
                                strQuery.Append(" AND ANALYSIS.ACODE NOT LIKE '@%' ");
                            }
                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);

                            strQuery.Append(" ) TEMP ORDER BY SAMPNO, AnalysisCode, ANLNUM ");
                        }
                        else
                        {
                            // Unprivileged SQL Server-style branch, with the same structure as the
                            // Oracle branch above but using + and ISNULL.
                            strQuery.Append(@"SELECT AnalysisCode AS '" + I18N.GetLocalText(2827, "Analysis Code") + @"', Analyte, Result, Unit, ViolationType AS 'Violation Type', ViolationValue AS 'Violation Value', ActCommentsCount, ActSpecInfo, ActObjectInfo, SAMPNO, ANLLIMIT FROM ");

                            // Same status rule as the Oracle unprivileged first part: samples in
                            // V, R or B show the stored result unchanged.
                            strQuery.Append(" (SELECT  ANALYSIS.ACODE AS  'AnalysisCode', RESULT.ANALYTE AS  'Analyte', RESULT.RLTNUM AS ANLNUM, CASE WHEN SAMPLE.SSTATUS IN ('V', 'R', 'B') THEN RESULT.RESULT ELSE CASE SUBSTRING(ANALYSIS.ACODE, 1, 1) ");
                            strQuery.Append(" WHEN '!' THEN CASE WHEN NTRLTS.NTRESULT IS NULL THEN NULL ELSE '-Done-' END ELSE ISNULL(RESULT.RESULT, 'Pending') END end AS 'Result',  RESULT.RLTUNIT AS  'Unit', ");
                            strQuery.Append(" CASE RESULT.VIOLTYPE WHEN 1 THEN 'Lower Spec' WHEN 2 THEN 'Lower Warn' WHEN 3 THEN 'Target' WHEN 4 THEN 'Upper Warn' WHEN 5");
                            strQuery.Append(" THEN 'Upper Spec' END AS 'ViolationType', CASE RESULT.VIOLTYPE WHEN 0 THEN '' ELSE RESULT.VIOLVALUE END AS 'ViolationValue',(SELECT COUNT(*)");
                            strQuery.Append(" FROM LABOBJCOMMENTS");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') AS 'ActCommentsCount',LABOBJSPECINFO.OBJID AS 'ActSpecInfo',");
                            strQuery.Append(" (SELECT ISNULL(MAX(OBJNUMB), '') FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE ) AS ActObjectInfo,");
                            strQuery.Append(" ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT FROM ANALYSIS LEFT OUTER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) ");

                            strQuery.Append(" INNER JOIN SAMPLE ON ANALYSIS.SAMPNO = SAMPLE.SAMPNO");

                            strQuery.Append(" LEFT OUTER JOIN RESULT ON(ANALYSIS.SAMPNO = RESULT.SAMPNO AND ANALYSIS.ACODE = RESULT.ACODE)");
                            strQuery.Append(" LEFT OUTER JOIN NTRLTS ON(ANALYSIS.SAMPNO = NTRLTS.SAMPNO AND ANALYSIS.ACODE = NTRLTS.ACODE)");
                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "')");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            strQuery.Append(" AND (RESULT.RESULTPART = 'MEAN_AVG' OR RESULT.RESULTPART IS NULL) AND RESULT.SAMPNO = '" + sampNo + "' AND SUBSTRING(ANALYSIS.ACODE, 1, 1) != '!'");
                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);
                            strQuery.Append(" UNION");
                            strQuery.Append(" SELECT ANALYSIS.ACODE AS  'AnalysisCode', ANALYTES.ANLNAME AS  'Analyte',  ANALYTES.ANLNUM,CASE SUBSTRING(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN NULL ELSE 'Pending' END ");
                            strQuery.Append(" AS 'Result',  '' AS  'Unit', '' AS 'ViolationType', '' AS 'ViolationValue',(SELECT COUNT(*)");
                            strQuery.Append(" FROM LABOBJCOMMENTS");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') AS 'ActCommentsCount',LABOBJSPECINFO.OBJID AS 'ActSpecInfo',");
                            strQuery.Append(" (SELECT ISNULL(MAX(OBJNUMB), '') FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE) AS ActObjectInfo, ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT");
                            strQuery.Append(" FROM ANALYSIS INNER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) ");

                            // Inner join, so codes without ANALYTES rows do not appear in this
                            // pending part.
                            strQuery.Append(" INNER JOIN ANALYTES ON ANL_LIST.ACODE = ANALYTES.ACODE");

                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "')");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            strQuery.Append(" AND ANALYSIS.ACODE NOT IN(SELECT ACODE FROM RESULT WHERE RESULT.SAMPNO = ANALYSIS.SAMPNO) AND SUBSTRING(ANALYSIS.ACODE, 1, 1) != '!'");

                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);

                            strQuery.Append(" UNION ");
                            // Third part: '!' codes that have an NTRLTS row.
                            strQuery.Append(" SELECT  ANALYSIS.ACODE AS  'AnalysisCode', ANL_LIST.ANAME AS  'Analyte', '0' AS ANLNUM, ");
                            strQuery.Append(" CASE SUBSTRING(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN CASE WHEN NTRLTS.NTRESULT IS NULL THEN 'Pending' ELSE '-Done-' END END AS 'Result', ");
                            strQuery.Append(" '' AS  'Unit', '' AS 'ViolationType', '' AS 'ViolationValue',(SELECT COUNT(*) ");
                            strQuery.Append(" FROM LABOBJCOMMENTS WHERE ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') AS 'ActCommentsCount', ");
                            strQuery.Append(" LABOBJSPECINFO.OBJID AS 'ActSpecInfo', (SELECT ISNULL(MAX(OBJNUMB), '') FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE ) ");
                            strQuery.Append(" AS ActObjectInfo, ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT FROM ANALYSIS ");
                            strQuery.Append(" LEFT OUTER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE) ");
                            strQuery.Append(" LEFT OUTER JOIN NTRLTS ON(ANALYSIS.SAMPNO = NTRLTS.SAMPNO AND ANALYSIS.ACODE = NTRLTS.ACODE) ");
                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "') ");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            strQuery.Append(" AND NTRLTS.SAMPNO = '" + sampNo + "' ");
                            strQuery.Append(" AND SUBSTRING(ANALYSIS.ACODE, 1, 1) = '!' ");
                            if (IsDisplayContainerTest() == false)
                            {
                                strQuery.Append(" AND ANALYSIS.ACODE NOT LIKE '@%' ");
                            }
                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);

                            strQuery.Append(" UNION ");
                            // Fourth part: '!' codes without NTRLTS rows, one row per ANALYTES
                            // entry through an inner join.
                            strQuery.Append(" SELECT  ANALYSIS.ACODE AS  'AnalysisCode', ANALYTES.ANLNAME AS  'Analyte', ");
                            strQuery.Append(" ANALYTES.ANLNUM, CASE SUBSTRING(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN NULL ELSE 'Pending' END AS 'Result', '' AS  'Unit', '' AS 'ViolationType', ");
                            strQuery.Append(" '' AS 'ViolationValue', (SELECT COUNT(*) FROM LABOBJCOMMENTS WHERE ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND OBJTYPE = 'SAMP_ANALYSIS') ");
                            strQuery.Append(" AS 'ActCommentsCount',LABOBJSPECINFO.OBJID AS 'ActSpecInfo', (SELECT ISNULL(MAX(OBJNUMB), '') ");
                            strQuery.Append(" FROM LABOBJOBJECTS WHERE LABOBJOBJECTS.OBJID = ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE ) AS ActObjectInfo, ANALYSIS.SAMPNO, ANALYSIS.ANLLIMIT ");

                            strQuery.Append(" FROM ANALYSIS INNER JOIN ANL_LIST ON(ANALYSIS.ACODE = ANL_LIST.ACODE)  ");

                            strQuery.Append(" INNER JOIN ANALYTES ON ANL_LIST.ACODE = ANALYTES.ACODE ");

                            strQuery.Append(" LEFT OUTER JOIN LABOBJSPECINFO ON(ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJSPECINFO.OBJID AND FIELDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "') ");
                            strQuery.Append(" WHERE ANALYSIS.SAMPNO = '" + sampNo + "' ");
                            if (!isReportableAnalysis)
                            {
                                strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                            }

                            strQuery.Append(" AND ANALYSIS.ACODE NOT IN(SELECT ACODE FROM NTRLTS WHERE NTRLTS.SAMPNO = ANALYSIS.SAMPNO) ");
                            strQuery.Append(" AND SUBSTRING(ANALYSIS.ACODE, 1, 1) = '!' ");
                            if (IsDisplayContainerTest() == false)
                            {
                                strQuery.Append(" AND ANALYSIS.ACODE NOT LIKE '@%' ");
                            }
                            PopulateString(ref strQuery, this.strOGroupsAnalysisFullOwner, this.strOGroupsAnalysisReadOwner);

                            strQuery.Append(" ) TEMP ORDER BY SAMPNO, AnalysisCode, ANLNUM ");
                        }
                    }
                    else
                    {
                        // Older tables, unprivileged: a single SELECT whose Result CASE shows
                        // stored results for V, R and B samples and applies the pending/done rule
                        // otherwise.
                        strQuery.Append(@"SELECT ANALYSIS.ACODE AS """ + I18N.GetLocalText(2827, "Analysis Code") + @""", CASE SUBSTRING(ANALYSIS.ACODE,1,1) WHEN '$' THEN RESULT.ANALYTE ELSE ANL_LIST.ANAME END AS """ + I18N.GetLocalText(11536, "Analyte") + @""", CASE WHEN SAMPLE.SSTATUS IN ('V', 'R', 'B') THEN RESULT.RESULT ELSE CASE SUBSTRING(ANALYSIS.ACODE, 1, 1) WHEN '!' THEN CASE WHEN NTRLTS.NTRESULT IS NULL THEN NULL ELSE '-Done-' END ELSE ISNULL(RESULT.RESULT, 'Pending') END END AS """ + I18N.GetLocalText(11733, "Result") + @""",");
                        strQuery.Append(@" RESULT.RLTUNIT AS  """ + I18N.GetLocalText(11702, "Unit") + @""", CASE RESULT.VIOLTYPE WHEN 1 THEN 'Lower Spec' WHEN 2 THEN 'Lower Warn' WHEN 3 THEN 'Target' WHEN 4 THEN 'Upper Warn' WHEN 5 THEN 'Upper Spec' END AS """ + I18N.GetLocalText(12151, "Violation Type") + @""", CASE RESULT.VIOLTYPE WHEN 0 THEN '' ELSE RESULT.VIOLVALUE  END AS """ + I18N.GetLocalText(11858, "Violation Value") + @""",(SELECT COUNT(*) FROM COMMENTS WHERE ANALYSIS.ACODE = COMMENTS.ACODE AND ANALYSIS.SAMPNO=COMMENTS.SAMPNO) AS ""ActCommentsCount"",SPECINFO.ACODE AS ""ActSpecInfo"",(SELECT ISNULL(MAX(OBJNUMB),'') FROM  ANLOBJECT WHERE (ACODE = ANALYSIS.ACODE) AND (SAMPNO = ANALYSIS.SAMPNO)) AS ActObjectInfo, ANALYSIS.SAMPNO ");
                        // SPECINFO is right-joined onto the whole chain through the ON clause near
                        // the end of the next appended text, which keeps analyses that have no
                        // spec info.
                        strQuery.Append(" FROM SPECINFO RIGHT OUTER JOIN ANALYSIS LEFT OUTER JOIN ANL_LIST ON ANALYSIS.ACODE = ANL_LIST.ACODE ");
                        // Here the NONREP test is added to the ON clause of the ANL_LIST LEFT
                        // OUTER JOIN rather than to WHERE, so it decides whether the ANL_LIST
                        // columns are filled, not which analyses appear.
                        if (!isReportableAnalysis)
                        {
                            strQuery.Append(" AND ANL_LIST.NONREP != -1 ");
                        }

                        strQuery.Append("INNER JOIN SAMPLE ON ANALYSIS.SAMPNO = SAMPLE.SAMPNO LEFT OUTER JOIN RESULT ON ANALYSIS.SAMPNO = RESULT.SAMPNO AND ANALYSIS.ACODE = RESULT.ACODE LEFT OUTER JOIN NTRLTS ON(ANALYSIS.SAMPNO = NTRLTS.SAMPNO AND ANALYSIS.ACODE = NTRLTS.ACODE) ON SPECINFO.SAMPNO = ANALYSIS.SAMPNO AND SPECINFO.ACODE = ANALYSIS.ACODE AND SPECINFO.SIFLDNUM = 1 AND ANALYSIS.SAMPNO = '" + sampNo + "' WHERE (ANALYSIS.SAMPNO = '" + sampNo + "' AND ( RESULT.RESULTPART='MEAN_AVG' OR RESULT.RESULTPART IS NULL ) )");
                    }
                }

                // With no connection, the method returns null.
                if (theConn != null)
                {
                    theData = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                    if (theData.Tables.Count > 0)
                    {
                        // Clone copies only the columns; rows are imported one by one below.
                        dtResult = theData.Tables[0].Clone();
                        // Only the 62-table queries select ANLLIMIT; other results are returned
                        // unfiltered.
                        if (theData.Tables[0].Columns.Contains("ANLLIMIT"))
                        {
                            string filter;
                            // Collects each distinct sample number in the result. Every query
                            // above filters on sampNo, so the list normally has one item.
                            List<object> sampno = theData.Tables[0].Rows.Cast<DataRow>().Select(dRow => dRow["SAMPNO"]).Distinct().ToList();
                            // Builds a quoted list such as 'S1' or 'S1','S2', passing each value
                            // through FixSingleQuotes4SQL, for the IN clause of
                            // GetSampProjAnalytes.
                            DataTable dtSampProjAna = GetSampProjAnalytes("'" + string.Join("','", sampno.Select(sn => CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(sn)))) + "'");
                            foreach (DataRow rowData in theData.Tables[0].Rows)
                            {
                                // ANLLIMIT is compared as text, so the RLSMPANL check applies only
                                // when the value's string form is exactly "-1".
                                if (Convert.ToString(rowData["ANLLIMIT"]).Equals("-1"))
                                {
                                    // Example: SAMPNO S1, code PH and analyte Lead give "SAMPNO
                                    // ='S1' AND ACODE ='PH' AND ANALYTE ='Lead'" for
                                    // DataTable.Select over the RLSMPANL rows.
                                    filter = "SAMPNO ='" + (Convert.ToString(rowData["SAMPNO"])) + "' AND ACODE ='" + (Convert.ToString(rowData["Analysis Code"])) + "' AND ANALYTE ='" + CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(rowData["Analyte"])) + "'";
                                    // A limited analyte row is kept only when RLSMPANL has a row
                                    // with the same sample, code and analyte.
                                    if (dtSampProjAna.Select(filter).Length > 0)
                                    {
                                        dtResult.ImportRow(rowData);
                                    }
                                }
                                else
                                {
                                    // Rows not marked -1 are always kept.
                                    dtResult.ImportRow(rowData);
                                }
                            }
                            // Removed once filtering is done, so the grid does not show the
                            // column.
                            dtResult.Columns.Remove("ANLLIMIT");
                        }
                        else
                        {
                            dtResult = theData.Tables[0];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(@"LASTSQL"))
                {
                    ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                }
                else if (ex.Data[@"LASTSQL"] == null)
                {
                    ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQuery.ToString(), databaseType);
                }
                throw ex;
            }
            // Returns null when there was no connection or the query returned no tables.
            return dtResult;
        }

        /// <summary>
        /// Gets analysis level comments
        /// </summary>
        /// <param name="strSampNo"></param>
        /// <param name="strAcode"></param>
        /// <returns></returns>
        public string GetAnalysisComments(string strSampNo, string strAcode)
        {
            // Returns the first analysis-level comment for one sample and code, or "" when there
            // is none.
            string result = string.Empty;
            DataSet theData = new DataSet();
            StringBuilder strQuery = new StringBuilder();
            try
            {
                // Both values are made quote-safe once and then placed inside quoted literals.
                strSampNo = CommonFunctions.FixSingleQuotes4SQL(strSampNo ?? string.Empty);
                strAcode = CommonFunctions.FixSingleQuotes4SQL(strAcode ?? string.Empty);
                if (this.isUse62Platform)
                {
                    // Oracle builds the OBJID key with ||, other databases with +; both give e.g.
                    // "S1_|_PH".
                    if (databaseType.ToUpperInvariant() == "ORACLE")
                    {
                        strQuery.Append(@"SELECT COMMENTTEXT FROM LABOBJCOMMENTS INNER JOIN ANALYSIS ON ANALYSIS.SAMPNO || '_|_' || ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND ANALYSIS.SAMPNO = '" + strSampNo + "' AND ANALYSIS.ACODE = '" + strAcode + "'");
                    }
                    else
                    {
                        strQuery.Append(@"SELECT COMMENTTEXT FROM LABOBJCOMMENTS INNER JOIN ANALYSIS ON ANALYSIS.SAMPNO + '_|_' + ANALYSIS.ACODE = LABOBJCOMMENTS.OBJID AND ANALYSIS.SAMPNO = '" + strSampNo + "' AND ANALYSIS.ACODE = '" + strAcode + "'");
                    }
                }
                else
                    strQuery.Append(@"SELECT COMMENTS FROM COMMENTS INNER JOIN ANALYSIS ON ANALYSIS.ACODE = COMMENTS.ACODE AND ANALYSIS.SAMPNO=COMMENTS.SAMPNO AND ANALYSIS.SAMPNO = '" + strSampNo + "' AND ANALYSIS.ACODE = '" + strAcode + "'");

                // Unlike GetSampleComments, this method uses a local DataSet, so sampleDataset is
                // left untouched.
                theData = this.theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                if (theData != null && theData.Tables[0] != null && theData.Tables[0].Rows.Count > 0)
                {
                    result = Convert.ToString(theData.Tables[0].Rows[0][0]);
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(@"LASTSQL"))
                {
                    ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                }
                else if (ex.Data[@"LASTSQL"] == null)
                {
                    ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQuery.ToString(), databaseType);
                }
                // A bare throw keeps the stack trace after LASTSQL has been attached.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Appends "AND ( full OR read )" in whichever form the strings allow: nothing when both
        /// are empty, and "AND ( read)" when only the read-owner string exists. No spaces are added
        /// before AND or around the strings, so the preceding text and the ownership strings must
        /// supply their own spacing.
        /// </summary>
        private void PopulateString(ref StringBuilder strQuery, string fullOwnerString, string readOwnerString)
        {
            try
            {
                if (string.IsNullOrEmpty(fullOwnerString))
                {
                    if (!string.IsNullOrEmpty(readOwnerString))
                        strQuery.Append(@"AND ( " + readOwnerString + ")");
                }
                else
                {
                    strQuery.Append(@"AND ( " + fullOwnerString ?? "");
                    if (string.IsNullOrEmpty(readOwnerString) == false)
                        strQuery.Append(@"OR  " + readOwnerString ?? "");

                    // Closes the group opened with the full-owner text, so the OR stays inside the
                    // parentheses and does not loosen the earlier conditions.
                    strQuery.Append(@")");
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Returns the display label of every key in conditionFldHashtable. Hashtable order is
        /// undefined, so callers must sort if they need a stable list. SAMPLE.X and SUSERFLDS.X
        /// both yield "X" when neither has a switch entry.
        /// </summary>
        public List<string> FieldsSamplesNSuserFlds()
        {
            List<string> strFields = new List<string>();
            try
            {
                IDictionaryEnumerator myEnumerator = conditionFldHashtable.GetEnumerator();

                while (myEnumerator.MoveNext())
                {
                    strFields.Add(GetDisplayColumnName(myEnumerator.Key.ToString()));
                }
            }
            catch
            {
                throw;
            }
            return strFields;
        }
        /// <summary>
        /// Same list built from the default map, which also yields "SAMPNO" for SAMPLE.SAMPNO and
        /// the Sample Status label for SAMPLE.SSTATUS.
        /// </summary>
        public List<string> FieldsSamplesNSuserFldsDefault()
        {
            List<string> strFields = new List<string>();
            try
            {
                IDictionaryEnumerator myEnumerator = conditionFldHashtableDefault.GetEnumerator();

                while (myEnumerator.MoveNext())
                {
                    strFields.Add(GetDisplayColumnName(myEnumerator.Key.ToString()));
                }
            }
            catch
            {
                throw;
            }
            return strFields;
        }

        /// <summary>
        /// This method is used to fetch the replicateAnalysisList
        /// </summary>
        /// <param name="sampNo"></param>
        /// <returns></returns>
        public DataTable GetReplicateAnalysisData(string sampNo)
        {
            // Lists the replicate analyses of a sample as SAMPNO, ACODE, ANALYTE rows. For each
            // analysis-analyte pair it looks for RESULT rows with RESULTPART 'REPL'; when some
            // exist, their distinct triples are added, and otherwise the pair is added if the
            // analysis has NOOFREPLICATES above zero. It issues one or two queries per pair.
            DataSet theData = new DataSet();
            DataSet theData2 = new DataSet();
            DataTable dtAnalysis = new DataTable();
            StringBuilder strQuery = new StringBuilder();
            try
            {
                // The quote-safe value is reused in every query below.
                sampNo = CommonFunctions.FixSingleQuotes4SQL(sampNo ?? string.Empty);
                CommonFunctions commonFn = new CommonFunctions(theConn);
                if (theConn != null)
                {
                    strQuery = new StringBuilder();
                    // The LEFT OUTER JOIN gives one row per ANALYTES entry of a code, or a single
                    // row with a NULL analyte when the code has no entries.
                    strQuery.Append(" SELECT SAMPNO, ANALYSIS.ACODE, ANALYTES.ANLNAME AS ANALYTE FROM ANALYSIS ");
                    strQuery.Append(" LEFT OUTER JOIN ANALYTES ON ANALYSIS.ACODE = ANALYTES.ACODE ");
                    strQuery.Append(" WHERE SAMPNO = '" + sampNo + "' ");
                    theData2 = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                    if (theData2 != null && theData2.Tables.Count > 0 && theData2.Tables[0].Rows.Count > 0)
                    {
                        // The result takes this query's schema. Rows from RESULT are added by
                        // position, so their three columns must line up with SAMPNO, ACODE and
                        // ANALYTE.
                        dtAnalysis = theData2.Tables[0].Clone();
                        foreach (DataRow mainAnalysisRow in theData2.Tables[0].Rows)
                        {
                            strQuery = new StringBuilder();
                            strQuery.Append("SELECT SAMPNO, ACODE, ANALYTE FROM RESULT WHERE SAMPNO = '" + sampNo + "' AND RESULTPART = 'REPL' AND ACODE = '" + CommonFunctions.FixSingleQuotes4SQL(mainAnalysisRow["ACODE"].ToString()) + "'");
                            // A NULL analyte converts to "", in which case the query matches every
                            // REPL row of the code.
                            if (!string.IsNullOrEmpty(Convert.ToString(mainAnalysisRow["ANALYTE"])))
                            {
                                strQuery.Append(" AND ANALYTE = '" + CommonFunctions.FixSingleQuotes4SQL(mainAnalysisRow["ANALYTE"].ToString()) + "'");
                            }

                            theData = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                            // When there are no REPL result rows, the method falls back to the
                            // analysis's replicate count.
                            if (theData == null || theData.Tables.Count == 0 || theData.Tables[0].Rows.Count == 0)
                            {
                                strQuery = new StringBuilder();
                                // Adds the pair when ANALYSIS has NOOFREPLICATES above zero for
                                // this code, even though no REPL result exists yet.
                                strQuery.Append("SELECT SAMPNO, ACODE FROM ANALYSIS WHERE SAMPNO = '" + sampNo + "' AND NOOFREPLICATES > 0 AND ACODE = '" + CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(mainAnalysisRow["ACODE"])) + "'");
                                theData = theConn.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                                if (theData != null && theData.Tables.Count > 0 && theData.Tables[0].Rows.Count > 0)
                                {
                                    dtAnalysis.Rows.Add(mainAnalysisRow.ItemArray);
                                }
                            }
                            else if (theData.Tables.Count > 0 && theData.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow analysisRow in theData.Tables[0].Rows)
                                {
                                    // The same code can appear in several rows of the first query,
                                    // and a NULL analyte matches all of its REPL rows, so the same
                                    // triple can come back more than once. This check compares all
                                    // three columns as strings and adds each triple only once.
                                    if (dtAnalysis.AsEnumerable().Where(x => x.Field<string>("SAMPNO") == Convert.ToString(analysisRow["SAMPNO"]) && x.Field<string>("ACODE") == Convert.ToString(analysisRow["ACODE"]) && x.Field<string>("ANALYTE") == Convert.ToString(analysisRow["ANALYTE"])).Count() == 0)
                                    {
                                        dtAnalysis.Rows.Add(analysisRow.ItemArray);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(@"LASTSQL"))
                {
                    ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                }
                else if (ex.Data[@"LASTSQL"] == null)
                {
                    ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQuery.ToString(), databaseType);
                }
                throw ex;
            }
            // An empty table without columns is returned when there is no connection or the sample
            // has no analysis rows.
            return dtAnalysis;
        }

        /// <summary>
        /// Fetch sample project analytes.
        /// </summary>
        /// <param name="samples"> String sample array</param>
        /// <returns>DataTable</returns>
        private DataTable GetSampProjAnalytes(string samples)
        {
            // Reads the RLSMPANL rows for the given samples. samples must already be a quoted,
            // comma-separated list such as 'S1','S2'; an empty string returns an empty table
            // without columns.
            DataTable dtSampProjAna = new DataTable();
            StringBuilder strQuery = new StringBuilder();
            try
            {
                CommonFunctions commonFn = new CommonFunctions(theConn);
                if (theConn != null)
                {
                    strQuery = new StringBuilder();
                    if (!string.IsNullOrEmpty(samples))
                    {
                        // The list is inserted exactly as given, so quoting is the caller's job,
                        // as GetAnalysisDataTable_Windows does.
                        strQuery.Append("SELECT * FROM RLSMPANL WHERE SAMPNO IN (" + samples + ")");
                        dtSampProjAna = new DataTable();
                        dtSampProjAna = theConn.ExecuteDataSet(CommandType.Text, strQuery.ToString()).Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(@"LASTSQL"))
                {
                    ex.Data.Add(@"LASTSQL", CommonFunctions.GetCommandString(strQuery.ToString(), databaseType));
                }
                else if (ex.Data[@"LASTSQL"] == null)
                {
                    ex.Data[@"LASTSQL"] = CommonFunctions.GetCommandString(strQuery.ToString(), databaseType);
                }
                throw ex;
            }
            return dtSampProjAna;
        }
        #region Variable declaration for LWExplorer
        /// <summary>
        /// Cache of the latest grid result. The three grid methods and GetSampleComments write it,
        /// and GetFilteredDataTable reads it; it is instance state, so all calls on one object
        /// share it.
        /// </summary>
        private DataSet sampleDataset;

        #endregion
    }


}
