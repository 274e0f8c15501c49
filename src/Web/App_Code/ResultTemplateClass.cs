/*
 * Serves result-template storage, result-entry lookups and field-name translation to web pages,
 * using one Database connection per instance that the constructor builds from the session's
 * authentication object. Templates are XML held in DATASTORE rows where KEY1 is 'RESULT_TEMPLATE'
 * and KEY3 is the template name; SaveTemplate writes them, and the two XML readers pull attribute
 * values back out of the stored text. The lookup methods build SQL text, put string values inside
 * quotes through EscapeSqlValue, pass the statement through CommonFunctions.GetCommandString for
 * the given DBType, and return DataSets or scalars. The mapping methods translate between display
 * names, short criteria codes and SAMPLE or SUSERFLDS column names, and SUSERFLDS columns get
 * positional USnn codes that are worked out again from the live schema on every call. Methods that
 * run SQL tag any exception with the statement text under the LASTSQL key of its Data before
 * rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Data;
using LWPlatform;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWBusinessLayer;
using System.Collections;
using System.Text;

/// <summary>
/// Methods overwrite the shared fields strSQL, AllSuserFldsList and conditionFldHashtable on each
/// call, so concurrent calls on one instance would mix their values. Most database methods skip
/// their query and return an empty or false default when theConnection is null.
/// </summary>
public class ResultTemplateClass
{
    /// <summary>
    /// Created once in the constructor and used by every query; the null checks in the methods
    /// guard against CreateDatabase having returned null.
    /// </summary>
    Database theConnection;
    /// <summary>
    /// Holds the most recent statement text so the catch blocks can attach it as LASTSQL.
    /// SaveTemplate, GetItemCodesFromXML and GetParentAttributesFromXML declare a local strSQL that
    /// hides this field, so their statements never land here.
    /// </summary>
    string strSQL = string.Empty;
    /// <summary>
    /// SUSERFLDS column names in schema order, with HSEC and SAMPNO left out; the column at index i
    /// gets criteria code US(i+1). PopulateSuserflds replaces the whole list on each call.
    /// </summary>
    List<string> AllSuserFldsList;
    /// <summary>
    /// Keys are table-qualified column names such as "SAMPLE.OWNER" or "SUSERFLDS.X", and values
    /// are CLR type names such as "System.String". It stays null until
    /// PopulateConditionFldHashtable runs with a live connection.
    /// </summary>
    Hashtable conditionFldHashtable;
    /// <summary>
    /// Session authentication object; besides making the connection, it supplies the HSec value
    /// that SaveTemplate writes.
    /// </summary>
    WebAuthentication theWebAuthentication;

    public ResultTemplateClass()
    {

        // Needs HttpContext.Current and its Session, so the class can only be built during a
        // request that has session state. A missing entry gives null and the CreateDatabase call
        // then throws NullReferenceException, and an object of another type makes the cast throw
        // InvalidCastException.
        theWebAuthentication = (WebAuthentication)System.Web.HttpContext.Current.Session["authenticateObject"];
        theConnection = theWebAuthentication.CreateDatabase();
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal: it's becomes
    /// it''s. A null value stays null, and C# string concatenation turns it into nothing, so the
    /// literal becomes ''. Only quoted values go through this; numbers and date expressions are
    /// concatenated as they are.
    /// </summary>
    private static string EscapeSqlValue(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Runs a complete statement built by the caller, adapted to the dialect by GetCommandString.
    /// The row count is not checked, and when there is no connection nothing happens and no error
    /// is raised.
    /// </summary>
    public void InsertTemplate(string DBName, string DBType, string strQuery)
    {
        try
        {
            if (theConnection != null)
            {
                theConnection.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(strQuery, DBType));
            }
        }
        catch (Exception ex)
        {
            // The SQL is added only when no LASTSQL entry exists, or when the existing one is
            // null, so a value set deeper in the call chain survives. The Contains test comes
            // first because Data.Add throws ArgumentException for a key that is already present.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strQuery, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strQuery, DBType);
            }
            // The same exception object goes up to the caller, now carrying the statement text so
            // whoever handles it can log what was run.
            throw ex;
        }
    }

    /// <summary>
    /// Same flow as InsertTemplate: what gets deleted is set entirely by the caller's strQuery, and
    /// errors are tagged with that text.
    /// </summary>
    public void DeleteTemplate(string DBName, string DBType, string strQuery)
    {
        try
        {
            if (theConnection != null)
            {
                theConnection.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(strQuery, DBType));
            }
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strQuery, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strQuery, DBType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// The list is replaced before the try, so a null connection or a failed query leaves it empty
    /// rather than holding an earlier call's columns. The SUSERFLDS criteria-code mappers call this
    /// on every lookup.
    /// </summary>
    public void PopulateSuserflds(string DBType, string DBName)
    {
        AllSuserFldsList = new List<string>();
        try
        {
            if (theConnection != null)
            {
                DataSet ds = new DataSet();
                // Only the column schema is used. The DataSet fill builds the columns from the
                // result schema even when the filter matches no row, so the row content does not
                // matter.
                strSQL = "SELECT * FROM SUSERFLDS WHERE SAMPNO = '~'";
                ds = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, DBType));
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    // An unset DataColumn Caption equals its ColumnName, so this is a
                    // case-insensitive name test. The skipped columns don't take a USnn index: if
                    // SUSERFLDS is SAMPNO, HSEC, A, B, then A becomes US01 and B becomes US02.
                    if (dc.Caption.ToUpper() != "HSEC" && dc.Caption.ToUpper() != "SAMPNO")
                    {
                        AllSuserFldsList.Add(dc.ColumnName.ToString());
                    }
                }
            }
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, DBType);
            }
            throw ex;
        }
    }
    /// <summary>
    /// Reads the SAMPLE and SUSERFLDS schemas the same way PopulateSuserflds does and records each
    /// usable column with its data type, for FieldsSamplesNSuserFlds to list.
    /// </summary>
    private void PopulateConditionFldHashtable(string strDBName, string strDBType)
    {
        try
        {
            if (theConnection != null)
            {
                // The table is recreated only when a connection exists; with none, the field keeps
                // its earlier contents or stays null.
                conditionFldHashtable = new Hashtable();
                DataSet ds = new DataSet();
                strSQL = "SELECT * FROM SUSERFLDS WHERE SAMPNO = '~'";
                ds = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, strDBType));
                DataSet dsSample = new DataSet();
                strSQL = "SELECT * FROM SAMPLE WHERE SAMPNO = '~'";
                dsSample = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, strDBType));
                foreach (DataColumn dc in dsSample.Tables[0].Columns)
                {
                    // SAMPLE leaves out SSTATUS as well as HSEC and SAMPNO, while the SUSERFLDS
                    // loop below leaves out only HSEC and SAMPNO.
                    if (dc.Caption.ToUpper() != "HSEC" && dc.Caption.ToUpper() != "SAMPNO" && dc.Caption.ToUpper() != "SSTATUS")
                    {
                        // Hashtable.Add throws on a duplicate key. The table prefix keeps a SAMPLE
                        // column and a SUSERFLDS column of the same name apart, and column names
                        // within one DataTable are unique. DataType.ToString() yields names such
                        // as "System.DateTime".
                        conditionFldHashtable.Add("SAMPLE." + dc.ColumnName.ToString(), dc.DataType.ToString());
                    }
                }
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    if (dc.Caption.ToUpper() != "HSEC" && dc.Caption.ToUpper() != "SAMPNO")
                    {
                        conditionFldHashtable.Add("SUSERFLDS." + dc.ColumnName.ToString(), dc.DataType.ToString());
                    }
                }

            }
        }
        catch (Exception ex)
        {
            // strSQL holds whichever query was assigned last, so a failure in the SUSERFLDS query
            // reports that statement and a failure in the SAMPLE query reports the SAMPLE one.
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, strDBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, strDBType);
            }
            throw ex;
        }
    }
    /// <summary>
    /// Lists ANL_LIST analysis codes in a single column named Name, sorted by ACODE, limited to
    /// those the user owns or created and to active business states when those filters exist.
    /// </summary>
    public DataSet PopulateAnalysisData(int intUserID, string DBName, string DBType)
    {
        
        // Declared outside the try so the catch can report the statement as built so far, even if
        // the failure came before it was run.
        StringBuilder sbCommand = new StringBuilder();
        try
        {
            DataSet ds = new DataSet();
            if (theConnection != null)
            {
                CommonFunctions theCommonFuncitons = new CommonFunctions(theConnection);

                sbCommand.Length = 0;
                sbCommand.Append("SELECT ACODE AS \"Name\" FROM ANL_LIST WHERE ");


                // Each fragment is a ready-made WHERE condition from the helper classes and may be
                // empty, meaning no restriction of that kind applies.
                string ownerQuery = theCommonFuncitons.BuildOwnerQuery4User(intUserID, CommonFunctions.QueryType.ANALYSIS);
                string creatorQuery = theCommonFuncitons.BuildOwnerQuery4User(intUserID, CommonFunctions.QueryType.CreatorInfo);
                string activeStateQuery = BusinessStateMgmt.GetActiveStateQuery("ANALYSIS", theConnection);

                // The creator condition is used only together with a non-empty owner condition.
                // With owner O, creator C and state S all present the tail reads ( O OR C ) AND
                // (S) ORDER BY ACODE; with only S it reads S ORDER BY ACODE.
                if (!string.IsNullOrEmpty(ownerQuery))
                {
                    if (!string.IsNullOrEmpty(activeStateQuery))
                    {
                        sbCommand.Append(string.Format(" ( {0} OR {1} ) AND ({2}) ORDER BY ACODE ", ownerQuery, creatorQuery, activeStateQuery));
                    }
                    else
                    {
                        sbCommand.Append(string.Format(" ( {0} OR {1} ) ORDER BY ACODE ", ownerQuery, creatorQuery));
                    }
                }
                else if (!string.IsNullOrEmpty(activeStateQuery))
                {
                    sbCommand.Append(string.Format(" {0} ORDER BY ACODE ", activeStateQuery));
                }
                else
                {
                    // With no conditions, 1=1 keeps the WHERE that was already appended valid, so
                    // every analysis is returned.
                    sbCommand.Append(" 1=1 ORDER BY ACODE ");
                }
                // When theConnection is null this line is skipped and the caller gets an empty
                // DataSet with no tables.
                ds = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(sbCommand.ToString(), DBType));
            }
            return ds;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(sbCommand.ToString(), DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(sbCommand.ToString(), DBType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// Returns the SGACODE rows from SGTESTS for the analysis code given in SGName. The value is
    /// escaped and quoted, so a code such as A'1 is sent as 'A''1'.
    /// </summary>
    public DataSet PopulateSGAnalysisData(string DBName, string DBType, string SGName)
    {
        try
        {
            DataSet ds = new DataSet();
            if (theConnection != null)
            {
                strSQL = "SELECT SGACODE FROM SGTESTS WHERE ACODE='" + EscapeSqlValue(SGName) + "'";
                ds = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, DBType));
            }
            return ds;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, DBType);
            }
            throw ex;
        }
    }
    /// <summary>
    /// Builds a result-entry grid of an analysis's components: the name, a Result column holding a
    /// single space for every row, and the MDL value, ordered by ANLNUM.
    /// </summary>
    public DataSet PopulateMultiCompAnalysis(string DBName, string DBType, string strSampleNo, string strAcode)
    {
        try
        {
            DataSet ds = new DataSet();
            if (theConnection != null)
            {
                strSQL = "SELECT ANLNAME AS \"Component Name\",' ' AS \"Result\", ANLMDL AS \"MDL\" FROM ANALYTES WHERE ACODE='" + EscapeSqlValue(strAcode) + "' ORDER BY ANLNUM ";
                ds = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, DBType));
            }
            return ds;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, DBType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// Fetches the COMMENTS text stored for one analysis code and sample number pair; both values
    /// are escaped and quoted, and the result may hold zero or several rows.
    /// </summary>
    public DataSet PopulateComments(string DBName, string DBType, string strAcode, string strSampleNo)
    {
        try
        {
            DataSet ds = new DataSet();
            if (theConnection != null)
            {
                strSQL = "SELECT COMMENTS  FROM COMMENTS WHERE ACODE='" + EscapeSqlValue(strAcode) + "' AND SAMPNO='" + EscapeSqlValue(strSampleNo) + "'";
                ds = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, DBType));
            }
            return ds;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, DBType);
            }
            throw ex;
        }
    }
    /// <summary>
    /// Lists saved template names from KEY3, sorted, leaving out the entry named Sample_Down;
    /// PopulateTemplateInResultEntry is the same query with that entry included.
    /// </summary>
    public DataSet PopulateTemplate(string DBName, string DBType)
    {
        try
        {
            DataSet ds = new DataSet();
            if (theConnection != null)
            {
                strSQL = "SELECT KEY3 as KEY3  FROM DATASTORE  WHERE KEY1='RESULT_TEMPLATE' AND KEY3<>'Sample_Down' ORDER BY KEY3";
                ds = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, DBType));
            }
            return ds;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, DBType);
            }
            throw ex;
        }
    }
   
    /// <summary>
    /// Reads the RLTCODES picklist as CODE and VALUE columns, skipping any item whose PLITEMNO is
    /// 0, sorted by the item code.
    /// </summary>
    public DataSet PopulateStandradResults(string DBName, string DBType)
    {
        try
        {
            DataSet ds = new DataSet();
            if (theConnection != null)
            {
                strSQL = "SELECT PLITEM AS CODE,PLDESCR AS VALUE FROM PICKLISTS WHERE (PLNAME = 'RLTCODES') AND (PLITEMNO <> 0) ORDER BY PLITEM";
                ds = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, DBType));

            }
            return ds;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, DBType);
            }
            throw ex;
        }
    }
    /// <summary>
    /// Same template list as PopulateTemplate but without the Sample_Down exclusion.
    /// </summary>
    public DataSet PopulateTemplateInResultEntry(string DBName, string DBType)
    {
        try
        {
            DataSet ds = new DataSet();
            if (theConnection != null)
            {
                strSQL = "SELECT KEY3 as KEY3  FROM DATASTORE  WHERE KEY1='RESULT_TEMPLATE' ORDER BY KEY3";
                ds = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSQL, DBType));
            }
            return ds;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, DBType);
            }
            throw ex;
        }
    }
    /// <summary>
    /// True only when COUNT(*) for this template name is above zero; a null scalar or a missing
    /// connection gives false.
    /// </summary>
    public bool isExistTemplate(string DBName, string DBType,string strTemplateName)
    {
        try
        {
            bool isTemplatePresent = false;
            if (theConnection != null)
            {
                strSQL = "SELECT COUNT(*) FROM DATASTORE  WHERE KEY1='RESULT_TEMPLATE' AND KEY3='" + EscapeSqlValue(strTemplateName) + "' ";
                
                object objCount = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL, DBType));
                // ExecuteScalar returns the first column of the first row, here the count, and
                // Convert.ToInt32 handles the integer or decimal type the provider returns.
                if (objCount != null && Convert.ToInt32(objCount) > 0)
                {
                    isTemplatePresent = true;
                }
            }
            return isTemplatePresent;
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, DBType);
            }
            throw ex;
        }
    }

    /// <summary>
    /// Inserts a template or updates the existing one, choosing by whether a row with this name
    /// exists. It returns true once the write has run and false when there is no connection;
    /// database errors are rethrown rather than turned into false.
    /// </summary>
    public bool SaveTemplate(string DBName, string DBType, string strXMLData,string strTemplateName,string strUserInitial, string strCurrentDateTime)
    {
        bool isTemplateSavedDone = false;
        string strSQL = string.Empty;
        try
        {
            if (theConnection != null)
            {
                // This existence check is sent to ExecuteScalar exactly as written; only the write
                // below goes through GetCommandString.
                strSQL = "SELECT COUNT(*) FROM DATASTORE WHERE KEY1='RESULT_TEMPLATE' AND KEY3 = '" + EscapeSqlValue(strTemplateName) + "'";
                object objCount = theConnection.ExecuteScalar(CommandType.Text, strSQL);
                if (objCount != null && Convert.ToInt32(objCount.ToString()) > 0)
                {
                    // Overwrites DATA and the modification fields, leaving KEY2, VERSION and the
                    // creation columns unchanged. strCurrentDateTime and HSec are concatenated
                    // without quotes, so the caller must pass strCurrentDateTime as a ready SQL
                    // date expression or literal.
                    strSQL = "UPDATE DATASTORE SET DATA='" + EscapeSqlValue(strXMLData) + "', DATETIME_MODIFIED =" + strCurrentDateTime + ", MODIFIED_BY ='" + EscapeSqlValue(strUserInitial) + "', HSEC = " + theWebAuthentication.HSec  + " WHERE KEY1='RESULT_TEMPLATE' AND KEY3 = '" + EscapeSqlValue(strTemplateName) + "'";
                }
                else
                {
                    // A new row always gets KEY2 'ALL_USERS' and VERSION 1, with the same
                    // caller-formatted date expression as the update.
                    strSQL = "INSERT INTO DATASTORE (KEY1,KEY2,KEY3,VERSION,DATA,DATETIME_CREATED,CREATED_BY,HSEC) VALUES ('RESULT_TEMPLATE','ALL_USERS','" + EscapeSqlValue(strTemplateName) + "',1,'" + EscapeSqlValue(strXMLData) + "'," + strCurrentDateTime + ",'" + EscapeSqlValue(strUserInitial) + "'," + theWebAuthentication.HSec  + ")";
                }
                theConnection.ExecuteNonQuery(CommandType.Text, CommonFunctions.GetCommandString(strSQL, DBType));
                // Only reached when ExecuteNonQuery did not throw; the number of affected rows is
                // not checked.
                isTemplateSavedDone = true;
            }

        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, DBType);
            }
            throw ex;
        }
        return isTemplateSavedDone;
    }
    /// <summary>
    /// Loads the stored XML of one template and returns the values of attribute strAttributes on
    /// every element named strDescendants at any depth, in document order. For DATA &lt;T&gt;&lt;R
    /// CODE="A"/&gt;&lt;R/&gt;&lt;R CODE="B"/&gt;&lt;/T&gt; with R and CODE, the result is A and B,
    /// because an element without the attribute adds nothing.
    /// </summary>
    public List<string> GetItemCodesFromXML(string DBName, string DBType, string strTemplateName, string strDescendants, string strAttributes)
    {
        List<string> strResultCodes = new List<string>();
        string strSQL = string.Empty;
        try
        {
            if (theConnection != null)
            {
                strSQL = "SELECT DATA FROM DATASTORE WHERE KEY1='RESULT_TEMPLATE' AND KEY3 = '" + EscapeSqlValue(strTemplateName) + "'";
                object objCount = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL, DBType));
                // If no row matches, ExecuteScalar returns null and ToString throws; XML that does
                // not parse throws XmlException. Both leave through the catch with LASTSQL
                // attached.
                XElement xmlLimitData = XElement.Parse(objCount.ToString());
                // The string arguments turn into XName values with no namespace, so elements or
                // attributes in an XML namespace will not match.
                IEnumerable<string> descendants =
                   from el in xmlLimitData.Descendants(strDescendants).Attributes(strAttributes)
                   select (string)el;
                foreach (string strData in descendants)
                {
                    strResultCodes.Add(strData);
                }
            }
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, DBType);
            }
            throw ex;
        }
        return strResultCodes;
    }

    /// <summary>
    /// Returns the value of attribute strAttributes on the root element of the stored template XML.
    /// An element cannot repeat an attribute name, so the list has either no items or one.
    /// </summary>
    public List<string> GetParentAttributesFromXML(string DBName, string DBType, string strTemplateName, string strAttributes)
    {
        List<string> strResultCodes = new List<string>();
        string strSQL = string.Empty;
        try
        {
            if (theConnection != null)
            {
                strSQL = "SELECT DATA FROM DATASTORE WHERE KEY1='RESULT_TEMPLATE' AND KEY3 = '" + EscapeSqlValue(strTemplateName) + "'";
                object objCount = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL, DBType));
                XElement xmlLimitData = XElement.Parse(objCount.ToString());
                IEnumerable<string> descendants =
                   from el in xmlLimitData.Attributes(strAttributes)
                   select (string)el;
                foreach (string strData in descendants)
                {
                    strResultCodes.Add(strData);
                }
            }
        }
        catch (Exception ex)
        {
            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, DBType);
            }
            throw ex;
        }
        return strResultCodes;
    }
    /// <summary>
    /// Turns a result-field display name into its short criteria code, for example Qualifier
    /// becomes AQUAL; a name that isn't listed comes back unchanged. GetFieldNameResults does the
    /// reverse with the same pairs, so both switches must be edited together.
    /// </summary>
    public string GetCriteriaCodeResults(string fieldName)
    {
        string criteriaCode;
        try
        {
            switch (fieldName)
            {
                case "Analysis due date (RO)":
                    criteriaCode = "ADUE";
                    break;
                case "Analysis end date":
                    criteriaCode = "AEDATE";
                    break;
                case "Analysis end time":
                    criteriaCode = "AETIME";
                    break;
                case "Analysis MDL":
                    criteriaCode = "AMDL";
                    break;
                case "Analysis start date":
                    criteriaCode = "ASDATE";
                    break;
                case "Analysis start time":
                    criteriaCode = "ASTIME";
                    break;
                case "Analyst assigned to (RO)":
                    criteriaCode = "ASSIGNA";
                    break;
                case "Analyst initials":
                    criteriaCode = "ANL";
                    break;
                case "Dilution factor":
                    criteriaCode = "ADILFACT";
                    break;
                case "Instruments assigned to(RO)":
                    criteriaCode = "ASSIGNI";
                    break;
                case "Method PQL":
                    criteriaCode = "APQL";
                    break;
                case "PAM dilution factor":
                    criteriaCode = "PAMDF";
                    break;
                case "PAM reporting limit (RO)":
                    criteriaCode = "PAMRL";
                    break;
                case "Qualifier":
                    criteriaCode = "AQUAL";
                    break;
                case "Secondary result":
                    criteriaCode = "ARLT2";
                    break;
                case "Validated indicator(RO)":
                    criteriaCode = "ANLVAL";
                    break;
                // Passing unknown names through lets stored codes or plain column names survive a
                // round trip through both mappers.
                default:
                    criteriaCode = fieldName;
                    break;
            }
        }
        catch (Exception ex)
        {
            throw ex;

        }
        return criteriaCode;
    }
    /// <summary>
    /// Reverse of GetCriteriaCodeResults: AQUAL gives Qualifier, and an unlisted code comes back as
    /// it was given.
    /// </summary>
    public string GetFieldNameResults(string CriteriaCode)
    {
        string fieldName;
        try
        {
            switch (CriteriaCode)
            {
                case "ADUE":
                    fieldName = "Analysis due date (RO)";
                    break;
                case "AEDATE":
                    fieldName = "Analysis end date";
                    break;
                case "AETIME":
                    fieldName = "Analysis end time";
                    break;
                case "AMDL":
                    fieldName = "Analysis MDL";
                    break;
                case "ASDATE":
                    fieldName = "Analysis start date";
                    break;
                case "ASTIME":
                    fieldName = "Analysis start time";
                    break;
                case "ASSIGNA":
                    fieldName = "Analyst assigned to (RO)";
                    break;
                case "ANL":
                    fieldName = "Analyst initials";
                    break;
                case "ADILFACT":
                    fieldName = "Dilution factor";
                    break;
                case "ASSIGNI":
                    fieldName = "Instruments assigned to(RO)";
                    break;
                case "APQL":
                    fieldName = "Method PQL";
                    break;
                case "PAMDF":
                    fieldName = "PAM dilution factor";
                    break;
                case "PAMRL":
                    fieldName = "PAM reporting limit (RO)";
                    break;
                case "AQUAL":
                    fieldName = "Qualifier";
                    break;
                case "ARLT2":
                    fieldName = "Secondary result";
                    break;
                case "ANLVAL":
                    fieldName = "Validated indicator(RO)";
                    break;

                default:
                    fieldName = CriteriaCode;
                    break;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return fieldName;
    }
    
    /// <summary>
    /// Turns a sample criteria code into the SAMPLE column name, such as LCOD to LOCCODE or
    /// SAMPLE.OWNER to OWNER. Any other code is treated as a SUSERFLDS USnn code, which costs a
    /// schema query and gives an empty string when nothing matches, unlike the pass-through in
    /// GetFieldNameResults.
    /// </summary>
    public string GetFieldNameSampleNSuserFlds(string DBType, string DBName, string CriteriaCode)
    {
        string fieldName;
        try
        {
            switch (CriteriaCode)
            {
                case "SAMPLE.OWNER":
                    fieldName = "OWNER";
                    break;
                case "SSTA":
                    fieldName = "SSTATUS";
                    break;
                case "LCOD":
                    fieldName = "LOCCODE";
                    break;
                case "DSCR":
                    fieldName = "LOCDESCR";
                    break;
                case "LBAT":
                    fieldName = "LOGBATCH";
                    break;
                case "LUSR":
                    fieldName = "LOGUSER";
                    break;
                // Two codes map to one column here, SDAT and SDT to SUBDATE and CDAT and CDT to
                // COLDATE, while the reverse mapper only ever produces SDAT and CDAT.
                case "SDAT":
                case "SDT":
                    fieldName = "SUBDATE";
                    break;
                case "SCOL":
                    fieldName = "SAMPCOL";
                    break;
                case "CDAT":
                case "CDT":
                    fieldName = "COLDATE";
                    break;
                case "SAMPLE.RDUEDATE":
                    fieldName = "RDUEDATE";
                    break;
                case "DDAT":
                    fieldName = "DUEDATE";
                    break;
                case "DVAL":
                    fieldName = "DOVAL";
                    break;
                case "VUSR":
                    fieldName = "VALUSER";
                    break;
                case "VDAT":
                    fieldName = "VALDATE";
                    break;
                case "SAMPLE.REPNAME":
                    fieldName = "REPNAME";
                    break;
                case "RCOP":
                    fieldName = "REPCOPIES";
                    break;
                case "SAMPLE.DCOPY":
                    fieldName = "DCOPY";
                    break;
                case "RDAT":
                    fieldName = "REPDATE";
                    break;
                case "RAD1":
                    fieldName = "REPADD1";
                    break;
                case "RAD2":
                    fieldName = "REPADD2";
                    break;
                case "RAD3":
                    fieldName = "REPADD3";
                    break;
                case "RAD4":
                    fieldName = "REPADD4";
                    break;
                case "RAD5":
                    fieldName = "REPADD5";
                    break;
                case "DINV":
                    fieldName = "DOINV";
                    break;
                case "INAME":
                    fieldName = "INVNAME";
                    break;
                case "BRAT":
                    fieldName = "BILLRATE";
                    break;
                case "PLST":
                    fieldName = "PRICELIST";
                    break;
                case "IDAT":
                    fieldName = "INVDATE";
                    break;
                case "INUM":
                    fieldName = "INVNO";
                    break;
                case "BAD1":
                    fieldName = "INVADD1";
                    break;
                case "BAD2":
                    fieldName = "INVADD2";
                    break;
                case "BAD3":
                    fieldName = "INVADD3";
                    break;
                case "BAD4":
                    fieldName = "INVADD4";
                    break;
                case "BAD5":
                    fieldName = "INVADD5";
                    break;
                case "PORD":
                    fieldName = "PONUMBER";
                    break;
                case "PROJ":
                    fieldName = "PROJECT";
                    break;
                case "DSPC":
                    fieldName = "DOSPEC";
                    break;
                case "CMSK":
                    fieldName = "COMTMASK";
                    break;
                case "SAMPLE.EXPDATE":
                    fieldName = "EXPDATE";
                    break;
                case "SAMPLE.MODDATE":
                    fieldName = "MODDATE";
                    break;
                case "SAMPLE.MODUSER":
                    fieldName = "MODUSER";
                    break;
                case "SAMPLE.CURRENT_STATE":
                    fieldName = "CURRENT_STATE";
                    break;
                case "SAMPLE.SREADOWNER":
                    fieldName = "SREADOWNER";
                    break;
                default:
                    // The arguments are passed as DBType then DBName, which is the order
                    // GetFieldNameSuserFlds declares.
                    fieldName = GetFieldNameSuserFlds(DBType, DBName, CriteriaCode);
                    break;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return fieldName;
    }
    /// <summary>
    /// Turns a display alias into a sample criteria code by testing each known label in order and
    /// returning on the first match. Some labels come from I18N.GetLocalText, and some are first
    /// adjusted by DataFieldLookup.GetLookUpString using the connection, so one call may run
    /// several lookups. Any alias that matches no label falls through to the SUSERFLDS column-name
    /// search.
    /// </summary>
    public string GetCriteriaCodeSampleNSusrFlds(string DBName, string DBType, string fieldAlliasName)
    {
        try
        {
            // string == is an exact, case-sensitive comparison, so the alias must equal the
            // localized text exactly, including spaces.
            if (fieldAlliasName == I18N.GetLocalText(11603, "Owner"))
            {
                return "SAMPLE.OWNER";
            }
            else if (fieldAlliasName == I18N.GetLocalText(5745, "Sample Status"))
            {
                return "SSTA";
            }
            else if (fieldAlliasName == DataFieldLookup.GetLookUpString(I18N.GetLocalText(11589, "Location Code"), DataFieldLookup.LookUpFieldType.Location, theConnection))
            {
                return "LCOD";
            }
            else if (fieldAlliasName == DataFieldLookup.GetLookUpString(I18N.GetLocalText(11825, "Location Description (DSCR)"), DataFieldLookup.LookUpFieldType.Description, theConnection))
            {
                return "DSCR";
            }
            else if (fieldAlliasName == DataFieldLookup.GetLookUpString(I18N.GetLocalText(11856, "Login Batch"), DataFieldLookup.LookUpFieldType.LoginBatch, theConnection))
            {
                return "LBAT";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11841, "Log User"))
            {
                return "LUSR";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11842, "Submit Date"))
            {
                return "SDAT";
            }
            else if (fieldAlliasName == DataFieldLookup.GetLookUpString(I18N.GetLocalText(11843, "Sample Collection"), DataFieldLookup.LookUpFieldType.Sample, theConnection))
            {
                return "SCOL";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11601, "Collection Date"))
            {
                return "CDAT";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11844, "Report Due Date"))
            {
                return "SAMPLE.RDUEDATE";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11845, "Due Date"))
            {
                return "DDAT";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11829, "Do validation"))
            {
                return "DVAL";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11846, "Validation User"))
            {
                return "VUSR";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11847, "Validation Date"))
            {
                return "VDAT";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11606, "Report name"))
            {
                return "SAMPLE.REPNAME";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11848, "Report Copies"))
            {
                return "RCOP";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11849, "Disk Copy"))
            {
                return "SAMPLE.DCOPY";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11850, "Report Date"))
            {
                return "RDAT";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11784, "Report address line 1"))
            {
                return "RAD1";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11785, "Report address line 2"))
            {
                return "RAD2";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11786, "Report address line 3"))
            {
                return "RAD3";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11787, "Report address line 4"))
            {
                return "RAD4";
            }
            else if (fieldAlliasName == I18N.GetLocalText(7439, "Report address line 5"))
            {
                return "RAD5";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11828, "Do invoicing"))
            {
                return "DINV";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11612, "Invoice name"))
            {
                return "INAME";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11775, "Billing rate"))
            {
                return "BRAT";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11783, "Price list"))
            {
                return "PLST";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11851, "Invoice Date"))
            {
                return "IDAT";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11852, "Invoice Number"))
            {
                return "INUM";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11830, "Invoicing address Line 1 (BAD1)"))
            {
                return "BAD1";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11831, "Invoicing address Line 2 (BAD2)"))
            {
                return "BAD2";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11832, "Invoicing address Line 3 (BAD3)"))
            {
                return "BAD3";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11833, "Invoicing address Line 4 (BAD4)"))
            {
                return "BAD4";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11834, "Invoicing address Line 5 (BAD5)"))
            {
                return "BAD5";
            }
            else if (fieldAlliasName == DataFieldLookup.GetLookUpString(I18N.GetLocalText(11853, "Purchase Number"), DataFieldLookup.LookUpFieldType.PurchaseOrder, theConnection))
            {
                return "PORD";
            }
            else if (fieldAlliasName == DataFieldLookup.GetLookUpString(I18N.GetLocalText(11792, "Project account code (PROJ)"), DataFieldLookup.LookUpFieldType.Project, theConnection))
            {
                return "PROJ";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11595, "Check specifications"))
            {
                return "DSPC";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11790, "Special information form"))
            {
                return "CMSK";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11854, "Expected Date"))
            {
                return "SAMPLE.EXPDATE";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11826, "Modified on"))
            {
                return "SAMPLE.MODDATE";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11827, "Modified by"))
            {
                return "SAMPLE.MODUSER";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11409, "Current State"))
            {
                return "SAMPLE.CURRENT_STATE";
            }
            else if (fieldAlliasName == I18N.GetLocalText(11855, "Sample Read Owner"))
            {
                return "SAMPLE.SREADOWNER";
            }
            else
            {
                // Unmatched aliases are tried as SUSERFLDS column names, giving USnn when found
                // and an empty string otherwise.
                return GetCriteriaCodeSuserFlds(DBType, DBName, fieldAlliasName);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Reverse of GetCriteriaCodeSampleNSusrFlds: gives the localized label for a sample criteria
    /// code, or for a USnn code the matching SUSERFLDS column name, or an empty string when no
    /// column matches.
    /// </summary>
    public string GetAlliaNameSampleNSusrFlds(string DBName, string DBType, string CriteriaCode)
    {
        try
        {
            if (CriteriaCode == "SAMPLE.OWNER")
            {
                return I18N.GetLocalText(11603, "Owner");
            }
            else if (CriteriaCode == "SSTA")
            {
                return I18N.GetLocalText(5745, "Sample Status");
            }
            else if (CriteriaCode == "LCOD")
            {
                return DataFieldLookup.GetLookUpString(I18N.GetLocalText(11589, "Location Code"), DataFieldLookup.LookUpFieldType.Location, theConnection);
            }
            else if (CriteriaCode == "DSCR")
            {
                return DataFieldLookup.GetLookUpString(I18N.GetLocalText(11825, "Location Description (DSCR)"), DataFieldLookup.LookUpFieldType.Description, theConnection);
            }
            else if (CriteriaCode == "LBAT")
            {
                return DataFieldLookup.GetLookUpString(I18N.GetLocalText(11856, "Login Batch"), DataFieldLookup.LookUpFieldType.LoginBatch, theConnection);
            }
            else if (CriteriaCode == "LUSR")
            {
                return I18N.GetLocalText(11841, "Log User");
            }
            else if (CriteriaCode == "SDAT")
            {
                return I18N.GetLocalText(11842, "Submit Date");
            }
            else if (CriteriaCode == "SCOL")
            {
                return DataFieldLookup.GetLookUpString(I18N.GetLocalText(11843, "Sample Collection"), DataFieldLookup.LookUpFieldType.Sample, theConnection);
            }
            else if (CriteriaCode == "CDAT")
            {
                return I18N.GetLocalText(11601, "Collection Date");
            }
            else if (CriteriaCode == "SAMPLE.RDUEDATE")
            {
                return I18N.GetLocalText(11844, "Report Due Date");
            }
            else if (CriteriaCode == "DDAT")
            {
                return I18N.GetLocalText(11845, "Due Date");
            }
            else if (CriteriaCode == "DVAL")
            {
                return I18N.GetLocalText(11829, "Do validation");
            }
            else if (CriteriaCode == "VUSR")
            {
                return I18N.GetLocalText(11846, "Validation User");
            }
            else if (CriteriaCode == "VDAT")
            {
                return I18N.GetLocalText(11847, "Validation Date");
            }
            else if (CriteriaCode == "SAMPLE.REPNAME")
            {
                return I18N.GetLocalText(11606, "Report name");
            }
            else if (CriteriaCode == "RCOP")
            {
                return I18N.GetLocalText(11848, "Report Copies");
            }
            else if (CriteriaCode == "SAMPLE.DCOPY")
            {
                return I18N.GetLocalText(11849, "Disk Copy");
            }
            else if (CriteriaCode == "RDAT")
            {
                return I18N.GetLocalText(11850, "Report Date");
            }
            else if (CriteriaCode == "RAD1")
            {
                return I18N.GetLocalText(11784, "Report address line 1");
            }
            else if (CriteriaCode == "RAD2")
            {
                return I18N.GetLocalText(11785, "Report address line 2");
            }
            else if (CriteriaCode == "RAD3")
            {
                return I18N.GetLocalText(11786, "Report address line 3");
            }
            else if (CriteriaCode == "RAD4")
            {
                return I18N.GetLocalText(11787, "Report address line 4");
            }
            else if (CriteriaCode == "RAD5")
            {
                return I18N.GetLocalText(11788, "Report address line 5");
            }
            else if (CriteriaCode == "DINV")
            {
                return I18N.GetLocalText(11828, "Do invoicing");
            }
            else if (CriteriaCode == "INAME")
            {
                return I18N.GetLocalText(11612, "Invoice name");
            }
            else if (CriteriaCode == "BRAT")
            {
                return I18N.GetLocalText(11775, "Billing rate");
            }
            else if (CriteriaCode == "PLST")
            {
                return I18N.GetLocalText(11783, "Price list");
            }
            else if (CriteriaCode == "IDAT")
            {
                return I18N.GetLocalText(11851, "Invoice Date");
            }
            else if (CriteriaCode == "INUM")
            {
                return I18N.GetLocalText(11852, "Invoice Number");
            }
            else if (CriteriaCode == "BAD1")
            {
                return I18N.GetLocalText(11830, "Invoicing address Line 1 (BAD1)");
            }
            else if (CriteriaCode == "BAD2")
            {
                return I18N.GetLocalText(11831, "Invoicing address Line 2 (BAD2)");
            }
            else if (CriteriaCode == "BAD3")
            {
                return I18N.GetLocalText(11832, "Invoicing address Line 3 (BAD3)");
            }
            else if (CriteriaCode == "BAD4")
            {
                return I18N.GetLocalText(11833, "Invoicing address Line 4 (BAD4)");
            }
            else if (CriteriaCode == "BAD5")
            {
                return I18N.GetLocalText(11834, "Invoicing address Line 5 (BAD5)");
            }
            else if (CriteriaCode == "PORD")
            {
                return DataFieldLookup.GetLookUpString(I18N.GetLocalText(11853, "Purchase Number"), DataFieldLookup.LookUpFieldType.PurchaseOrder, theConnection);
            }
            else if (CriteriaCode == "PROJ")
            {
                return DataFieldLookup.GetLookUpString(I18N.GetLocalText(11792, "Project account code (PROJ)"), DataFieldLookup.LookUpFieldType.Project, theConnection);
            }
            else if (CriteriaCode == "DSPC")
            {
                return I18N.GetLocalText(11595, "Check specifications");
            }
            else if (CriteriaCode == "CMSK")
            {
                return I18N.GetLocalText(11790, "Special information form");
            }
            else if (CriteriaCode == "SAMPLE.EXPDATE")
            {
                return I18N.GetLocalText(11854, "Expected Date");
            }
            else if (CriteriaCode == "SAMPLE.MODDATE")
            {
                return I18N.GetLocalText(11826, "Modified on");
            }
            else if (CriteriaCode == "SAMPLE.MODUSER")
            {
                return I18N.GetLocalText(11827, "Modified by");
            }
            else if (CriteriaCode == "SAMPLE.CURRENT_STATE")
            {
                return I18N.GetLocalText(11409, "Current State");
            }
            else if (CriteriaCode == "SAMPLE.SREADOWNER")
            {
                return I18N.GetLocalText(11855, "Sample Read Owner");
            }
            else
            {
                // Unlike GetDisplayColumnNameSample, a code that is not listed here is not passed
                // back; only a USnn code resolves to something.
                return GetFieldNameSuserFlds(DBType, DBName, CriteriaCode);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Returns the USnn code of the SUSERFLDS column named fldName, reading the schema again first;
    /// when the name is absent the result is an empty string.
    /// </summary>
    public string GetCriteriaCodeSuserFlds(string DBType, string DBName, string fldName)
    {
        try
        {
            string CriteriaCode = "";
            PopulateSuserflds(DBType, DBName);
            // The loop has no break, so in theory the last match wins, but DataTable column names
            // are unique, so at most one index matches.
            for (int i = 0; i < AllSuserFldsList.Count; i++)
            {
                if (fldName == AllSuserFldsList[i].ToString())
                {
                    // Indexes 0 to 8 get a leading zero so that codes have two digits: index 0
                    // gives US01, index 8 gives US09, index 9 gives US10 and index 10 gives US11.
                    if (i < 9)
                    {
                        CriteriaCode = "US0" + (i + 1);
                    }
                    else
                    {
                        CriteriaCode = "US" + (i + 1);
                    }
                }

            }
            return CriteriaCode;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    /// <summary>
    /// Reverse of GetCriteriaCodeSuserFlds: rebuilds each index's USnn code the same way and
    /// returns the column whose code equals CriteriaCode, or an empty string when none does. US9
    /// without the zero would not match, because index 8 yields US09.
    /// </summary>
    public string GetFieldNameSuserFlds(string DBType, string DBName, string CriteriaCode)
    {
        try
        {
            string FieldName = "";
            string temp = "";
            PopulateSuserflds(DBType, DBName);
            for (int i = 0; i < AllSuserFldsList.Count; i++)
            {
                if (i < 9)
                {
                    temp = "US0" + (i + 1);
                }
                else
                {
                    temp = "US" + (i + 1);
                }

                if (temp == CriteriaCode)
                {
                    FieldName = AllSuserFldsList[i].ToString();
                }
            }
            return FieldName;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

   
    /// <summary>
    /// Reorders a slash-separated date string based on whether the server culture writes the month
    /// or the day first, then parses it.
    /// </summary>
    private DateTime ConvertStringToDateInSystemFormat(string CurrentDate)
    {
        string CurrentDate_flag = "";
        string[] dateformat, arr;
        DateTime dtResults;
        try
        {
            // A probe date whose day is above 12 is needed to tell day from month. If today is the
            // 1st to the 12th, adding 15 days gives the 16th to the 27th of the same month, since
            // every month has at least 28 days.
            if (DateTime.Now.Date.Day <= 12)
            {
                CurrentDate_flag = DateTime.Now.Date.AddDays(15).ToString();
            }
            else
            {
                CurrentDate_flag = DateTime.Now.Date.ToString();
            }
            dateformat = new string[0];
            // The probe goes through the culture's default ToString, so its first slash-separated
            // part is the month in a month-first culture and the day in a day-first one. A culture
            // whose date has no slash gives one part, and Convert.ToInt32 on that whole text
            // throws.
            dateformat = CurrentDate_flag.Split('/');
            arr = new string[0];
            arr = CurrentDate.Split('/');
            // A first part below 13 can only be the month, so the culture is month-first and the
            // input's first two parts are swapped: an input a/b/c becomes b/a/c. In a day-first
            // culture the input is kept as a/b/c.
            if (Convert.ToInt32(dateformat[0]) < 13)
            {
                CurrentDate = arr[1] + "/" + arr[0] + "/" + arr[2];
            }
            else
            {
                CurrentDate = arr[0] + "/" + arr[1] + "/" + arr[2];
            }
            // Convert.ToDateTime parses with the current culture; input with fewer than three
            // slash-separated parts has already thrown IndexOutOfRangeException above.
            dtResults = Convert.ToDateTime(CurrentDate);

        }
        catch (Exception ex)
        {
            throw ex;
        }
        return dtResults;
    }

   
    /// <summary>
    /// Lists display names for every usable SAMPLE and SUSERFLDS column, read fresh from the
    /// schema, by passing each qualified key through GetDisplayColumnNameSample; the data types in
    /// the table are not used here.
    /// </summary>
    public List<string> FieldsSamplesNSuserFlds(string strDBName, string strDBType)
    {
        try
        {
            List<string> finalFldList = new List<string>();
            PopulateConditionFldHashtable(strDBName, strDBType);
            // Hashtable enumeration order is not defined, so the list does not follow table or
            // column order; callers that need an order must sort it.
            IDictionaryEnumerator ienum = conditionFldHashtable.GetEnumerator();

            while (ienum.MoveNext())
            {
                finalFldList.Add(GetDisplayColumnNameSample(ienum.Key.ToString()));
            }
            return finalFldList;

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Gives the display label for a table-qualified column name: known SAMPLE columns get
    /// localized labels, some adjusted through DataFieldLookup, and anything else gets its name
    /// without the table prefix.
    /// </summary>
    public string GetDisplayColumnNameSample(string fieldName)
    {
        string displayColumnName;
        try
        {
            switch (fieldName)
            {
                case "SAMPLE.OWNER":
                    displayColumnName = I18N.GetLocalText(11603, "Owner");
                    break;
                case "SAMPLE.SSTATUS":
                    displayColumnName = I18N.GetLocalText(5745, "Sample Status");
                    break;
                case "SAMPLE.LOCCODE":
                    displayColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11589, "Location Code"), DataFieldLookup.LookUpFieldType.Location, theConnection);
                    break;
                case "SAMPLE.LOCDESCR":
                    displayColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11825, "Location Description (DSCR)"), DataFieldLookup.LookUpFieldType.Description, theConnection);
                    break;
                case "SAMPLE.LOGBATCH":
                    displayColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11856, "Login Batch"), DataFieldLookup.LookUpFieldType.LoginBatch, theConnection);
                    break;
                case "SAMPLE.LOGUSER":
                    displayColumnName = I18N.GetLocalText(11841, "Log User");
                    break;
                case "SAMPLE.SUBDATE":
                    displayColumnName = I18N.GetLocalText(11842, "Submit Date");
                    break;
                case "SAMPLE.SAMPCOL":
                    displayColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11843, "Sample Collection"), DataFieldLookup.LookUpFieldType.Sample, theConnection);
                    break;
                case "SAMPLE.COLDATE":
                    displayColumnName = I18N.GetLocalText(11601, "Collection Date");
                    break;
                case "SAMPLE.RDUEDATE":
                    displayColumnName = I18N.GetLocalText(11844, "Report Due Date");
                    break;
                case "SAMPLE.DUEDATE":
                    displayColumnName = I18N.GetLocalText(11845, "Due Date");
                    break;
                case "SAMPLE.DOVAL":
                    displayColumnName = I18N.GetLocalText(11829, "Do validation");
                    break;
                case "SAMPLE.VALUSER":
                    displayColumnName = I18N.GetLocalText(11846, "Validation User");
                    break;
                case "SAMPLE.VALDATE":
                    displayColumnName = I18N.GetLocalText(11847, "Validation Date");
                    break;
                case "SAMPLE.REPNAME":
                    displayColumnName = I18N.GetLocalText(11606, "Report name");
                    break;
                case "SAMPLE.REPCOPIES":
                    displayColumnName = I18N.GetLocalText(11848, "Report Copies");
                    break;
                case "SAMPLE.DCOPY":
                    displayColumnName = I18N.GetLocalText(11849, "Disk Copy");
                    break;
                case "SAMPLE.REPDATE":
                    displayColumnName = I18N.GetLocalText(11850, "Report Date");
                    break;
                case "SAMPLE.REPADD1":
                    displayColumnName = I18N.GetLocalText(11784, "Report address line 1");
                    break;
                case "SAMPLE.REPADD2":
                    displayColumnName = I18N.GetLocalText(11785, "Report address line 2");
                    break;
                case "SAMPLE.REPADD3":
                    displayColumnName = I18N.GetLocalText(11786, "Report address line 3");
                    break;
                case "SAMPLE.REPADD4":
                    displayColumnName = I18N.GetLocalText(11787, "Report address line 4");
                    break;
                case "SAMPLE.REPADD5":
                    displayColumnName = I18N.GetLocalText(11788, "Report address line 5");
                    break;
                case "SAMPLE.DOINV":
                    displayColumnName = I18N.GetLocalText(11828, "Do invoicing");
                    break;
                case "SAMPLE.INVNAME":
                    displayColumnName = I18N.GetLocalText(11612, "Invoice name");
                    break;
                case "SAMPLE.BILLRATE":
                    displayColumnName = I18N.GetLocalText(11775, "Billing rate");
                    break;
                case "SAMPLE.PRICELIST":
                    displayColumnName = I18N.GetLocalText(11783, "Price list");
                    break;
                case "SAMPLE.INVDATE":
                    displayColumnName = I18N.GetLocalText(11851, "Invoice Date");
                    break;
                case "SAMPLE.INVNO":
                    displayColumnName = I18N.GetLocalText(11852, "Invoice Number");
                    break;
                case "SAMPLE.INVADD1":
                    displayColumnName = I18N.GetLocalText(11830, "Invoicing address Line 1 (BAD1)");
                    break;
                case "SAMPLE.INVADD2":
                    displayColumnName = I18N.GetLocalText(11831, "Invoicing address Line 2 (BAD2)");
                    break;
                case "SAMPLE.INVADD3":
                    displayColumnName = I18N.GetLocalText(11832, "Invoicing address Line 3 (BAD3)");
                    break;
                case "SAMPLE.INVADD4":
                    displayColumnName = I18N.GetLocalText(11833, "Invoicing address Line 4 (BAD4)");
                    break;
                case "SAMPLE.INVADD5":
                    displayColumnName = I18N.GetLocalText(11834, "Invoicing address Line 5 (BAD5)");
                    break;
                case "SAMPLE.PONUMBER":
                    displayColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11853, "Purchase Number"), DataFieldLookup.LookUpFieldType.PurchaseOrder, theConnection);
                    break;
                case "SAMPLE.PROJECT":
                    displayColumnName = DataFieldLookup.GetLookUpString(I18N.GetLocalText(11792, "Project account code (PROJ)"), DataFieldLookup.LookUpFieldType.Project, theConnection);
                    break;
                case "SAMPLE.DOSPEC":
                    displayColumnName = I18N.GetLocalText(11595, "Check specifications");
                    break;
                case "SAMPLE.COMTMASK":
                    displayColumnName = I18N.GetLocalText(11790, "Special information form");
                    break;
                case "SAMPLE.EXPDATE":
                    displayColumnName = I18N.GetLocalText(11854, "Expected Date");
                    break;
                case "SAMPLE.MODDATE":
                    displayColumnName = I18N.GetLocalText(11826, "Modified on");
                    break;
                case "SAMPLE.MODUSER":
                    displayColumnName = I18N.GetLocalText(11827, "Modified by");
                    break;
                case "SAMPLE.CURRENT_STATE":
                    displayColumnName = I18N.GetLocalText(11409, "Current State");
                    break;
                case "SAMPLE.SREADOWNER":
                    displayColumnName = I18N.GetLocalText(11855, "Sample Read Owner");
                    break;
                default:
                    // Everything after the first dot is kept, so SUSERFLDS.ABC gives ABC; a name
                    // without a dot has IndexOf -1, becomes Substring(0) and comes back whole.
                    displayColumnName = fieldName.Substring(fieldName.IndexOf('.') + 1);
                    break;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return displayColumnName;
    }
    /// <summary>
    /// Reads the FORCEANALYSISVAL setting from SYSMGR and reports whether it is switched on.
    /// </summary>
    public bool IsForceAnaValidationOn(string DBName, string DBType)
    {
        try
        {
            bool isAnalysisValidationRequired = false;
            if (theConnection != null)
            {
                strSQL = "SELECT SYSMGRBVAL FROM SYSMGR  WHERE SYSMGROPT='FORCEANALYSISVAL'";
                object objValue = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(strSQL, DBType));
                // Only the value -1 counts as on; 0, any other number, or a null scalar, which
                // Convert.ToInt16 turns into 0, gives false.
                if (Convert.ToInt16(objValue) == -1)
                {
                    isAnalysisValidationRequired = true;
                }
            }
            return isAnalysisValidationRequired;

        }
        catch (Exception ex)
        {

            if (!ex.Data.Contains("LASTSQL"))
            {
                ex.Data.Add("LASTSQL", CommonFunctions.GetCommandString(strSQL, DBType));
            }
            else if (ex.Data["LASTSQL"] == null)
            {
                ex.Data["LASTSQL"] = CommonFunctions.GetCommandString(strSQL, DBType);
            }
            throw ex;
        }
    }
}
