#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

#endregion

namespace LWSIMCServer
{
    /// <summary>
    /// The constructor is private, so code reaches the store only through Instance, and every Load
    /// method writes into the same DataSet until ResetSIMCDataRepository empties it.
    /// </summary>
    public class SIMCDataRepository
    {
        /// <summary>
        /// Null until the first call to Instance, which sets it once; nothing in this class
        /// replaces it afterwards.
        /// </summary>
        private static SIMCDataRepository theSIMCDataRepository = null;
        /// <summary>
        /// Lock used only by Instance while the single instance is being created; store updates use
        /// locker instead.
        /// </summary>
        private static object theObject = new object();
        /// <summary>
        /// Static lock taken by AddTableToDataSet around the rename, the Contains test and the add
        /// or merge, so two Load calls on the shared instance do not change the same store table at
        /// once.
        /// </summary>
        private static object locker = new object();
        /// <summary>
        /// The in-memory store. Tables carry the names of the queried database tables, plus
        /// CALCPARAMS_ALL for the unfiltered CALCPARAMS rows. The setter is private, so the DataSet
        /// object is created once and only its tables and rows change.
        /// </summary>
        public DataSet TheSIMCDataStore { get; private set; }
        /// <summary>
        /// Reads the SIMC flag on every access instead of caching it, so a change to
        /// SIMC.UseSIMCForCalculation affects the very next load. When it is true, each query
        /// wrapped in a check on this property is skipped.
        /// </summary>
        public bool UseSIMCForCalculation { get { return SIMC.UseSIMCForCalculation; } }

        /// <summary>
        /// Starts with an empty DataSet; tables appear only as the Load methods run.
        /// </summary>
        private SIMCDataRepository()
        {
            this.TheSIMCDataStore = new DataSet();
        }

        /// <summary>
        /// Returns the shared instance, creating it on first use with double-checked locking on
        /// theObject.
        /// </summary>
        public static SIMCDataRepository Instance()
        {
            // Fast path: once the instance exists, no lock is taken at all.
            if (theSIMCDataRepository == null)
            {
                lock (theObject)
                {
                    // Tested again inside the lock because two threads can both pass the outer
                    // test; the first to enter creates the instance and the second then finds it
                    // set and reuses it.
                    if (theSIMCDataRepository == null)
                    {
                        theSIMCDataRepository = new SIMCDataRepository();
                    }
                }
            }
            return theSIMCDataRepository;
        }

        /// <summary>
        /// This function to load the data required for SIMC into memory
        /// Tables - SYSMGR
        /// </summary>
        /// <param name="theConnection"></param>
        public void LoadSysMgrSettings(Database theConnection, UserInfo uInfo)
        {
            // Loads a fixed subset of SYSMGR settings into a store table named SYSMGR. It runs its
            // command directly rather than through ExecuteQuery, so a failing query is not logged
            // here and the exception reaches the caller through the bare rethrow.
            try
            {
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.Length = 0;
                // Selects only the SYSMGR rows whose SYSMGROPT is one of the listed keys; the list
                // continues in the next Append, so a key added to either string must keep the
                // quote-and-comma layout that joins the two parts into one IN list.
                sbQuery.Append("SELECT * FROM SYSMGR WHERE SYSMGROPT IN ('USE_62_PLATFORM', 'SAVE_SAMP_SPECS', 'SAMP_SPEC_SOURCE', 'USE_PS_SEQUENCE', 'PSID', 'ADD_TO_PROCESS_SCHEDULER', 'SAMPNUMBER', ");
                sbQuery.Append("'DEFAULT_ROUNDING_STYLE', 'DEFAULT_REPLACE_BDL', 'DEFAULT_BDL_REPLACE_VALUE', 'DEFAULT_REPLACE_ND', 'DEFAULT_ND_REPLACE_VALUE', 'ROUND_MANUAL_RESULTS', 'ROUND_CALCULATED_RESULTS', 'ROUND_IMPORTED_RESULTS', 'MCND','SCND', 'RECALC', 'USE_CONTAINER') ");
                DbCommand dbCmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(sbQuery.ToString(), uInfo.DatabaseType));
                // CommandTimeout is in seconds: 3600 here, against 600 for every query run through
                // ExecuteQuery.
                dbCmd.CommandTimeout = 3600;
                dbCmd.CommandType = CommandType.Text;
                using (DataSet dsTemp = theConnection.ExecuteDataSet(dbCmd))
                {
                    // The data adapter gives the first result table a generic name; renaming it to
                    // SYSMGR is what lets other code find it in the store by name.
                    dsTemp.Tables[0].TableName = "SYSMGR";
                    // A DataTable can belong to only one DataSet, so a copy is added. Tables.Add
                    // throws when a SYSMGR table is already stored, so this method runs once per
                    // store, or again only after ResetSIMCDataRepository; it also adds the table
                    // without taking the locker lock.
                    this.TheSIMCDataStore.Tables.Add(dsTemp.Tables[0].Copy());
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Shared runner used by every Load method except LoadSysMgrSettings: converts the text
        /// with GetCommandString for the user's database type, executes it, and passes the result
        /// to AddTableToDataSet under tableName. Any exception is logged and not rethrown, so a
        /// failing query leaves that store table as it was and the calling Load method goes on with
        /// its next query.
        /// </summary>
        private void ExecuteQuery(Database theConnection, UserInfo uInfo, string query, string tableName)
        {
            try
            {
                DbCommand dbCmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(query, uInfo.DatabaseType));
                // 600 seconds per query; the recursive group lookup and LoadSysMgrSettings use
                // 3600.
                dbCmd.CommandTimeout = 600;
                dbCmd.CommandType = CommandType.Text;
                using (DataSet dsTemp = theConnection.ExecuteDataSet(dbCmd))
                {
                    // tableName replaces whatever name the adapter gave the result table, and it
                    // also selects the merge rule that AddTableToDataSet applies.
                    this.AddTableToDataSet(tableName, dsTemp); 
                }
            }
            catch (Exception ex)
            {
                // The converted command text is handed, with the exception passed by reference, to
                // SetLastSQLCauseException before LogErrorToDB records the error.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(query, uInfo.DatabaseType));
                CommonFunctions.LogErrorToDB(ex); 
            }
        }

        /// <summary>
        /// Loads everything needed for a set of samples: results, analyses with their definitions
        /// and SGTESTS sub-analyses, location data, calculations and Excel parameters and, unless
        /// UseSIMCForCalculation is set, notes, form definitions, specifications, comments and mail
        /// lists. Every query filters by the same quoted sample list. Errors thrown by this method
        /// itself are logged and rethrown, while a failure in one query is only logged inside
        /// ExecuteQuery. LoadGroupRepositoryData calls this with the sample members of its groups.
        /// </summary>
        public void LoadSampleRepositoryData(Database theConnection, UserInfo uInfo, string[] strSampleNumbers)
        {
            try
            {
                // Each sample number has its single quotes doubled, then the numbers are joined
                // with ',' between them. Example: {"s1", "o'k"} gives s1','o''k. A null entry
                // becomes empty text in the join; a null array throws from Select and ends in the
                // catch below, which logs and rethrows.
                string strSamples = String.Join("','", strSampleNumbers.Select(s => EscapeSqlLiteral(s)).ToArray());
                // Adds the outer quotes and uppercases the whole list with the current culture, so
                // the example becomes 'S1','O''K' and every SAMPNO comparison below uses uppercase
                // values. An empty array gives '' and the IN lists then match only an empty
                // SAMPNO.
                strSamples = "'" + strSamples.ToUpper() + "'";
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.Length = 0;
                // RESULT rows are taken for the samples with no ownership or state filter.
                sbQuery.Append("SELECT * FROM RESULT WHERE SAMPNO IN (" + strSamples + ") ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "RESULT");

                //We might have to treat this diffrently for the run time.
                if (!this.UseSIMCForCalculation)
                {
                    sbQuery.Length = 0;
                    // NTTEXT rows for the samples' analyses and for the sub-analyses those
                    // analyses list in SGTESTS. UNION ALL keeps duplicates, so an ACODE that is
                    // both a direct analysis and a sub-analysis contributes its NTTEXT rows twice.
                    sbQuery.Append("SELECT * FROM NTTEXT WHERE ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + ")) ");
                    sbQuery.Append("UNION ALL ");
                    sbQuery.Append("SELECT * FROM NTTEXT WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + "))) ");
                    this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "NTTEXT");
                    sbQuery.Length = 0;
                    // NTRLTS rows keyed directly by sample number.
                    sbQuery.Append("SELECT * FROM NTRLTS WHERE SAMPNO IN (" + strSamples + ") ");
                    this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "NTRLTS");
                }
                sbQuery.Length = 0;
                // Three forms of the ANALYSIS query, all written to the same ANALYSIS store table:
                // with a container column when SIMC.UseContainers is set, keyed by OBJID or by
                // SAMPNO according to SIMC.IsObjIDColExists, or a plain join otherwise. Each keeps
                // only analyses with an ANL_LIST entry and appends the ownership and state text.
                if (SIMC.UseContainers)
                {
                    if(SIMC.IsObjIDColExists)
                    {
                        // Inner query sa holds the samples' ANALYSIS rows that pass the ownership
                        // filter. It is left-joined to the container analyses whose header OBJID
                        // is one of the samples, matched on ACODE and on OBJID equal to SAMPNO, so
                        // an analysis with no container is kept with a null CONT_CODE. DISTINCT
                        // drops repeats the join can produce, and rows are ordered by anum.
                        sbQuery.Append(@"select distinct csa.CONT_CODE ,sa.* 
                                       from
                                          (SELECT a.*
                                           FROM ANALYSIS a
                                                join ANL_LIST al on a.ACODE = al.ACODE
                                                WHERE a.SAMPNO IN(" + strSamples + @")  " + GetAnalysisOwnership(theConnection, uInfo) + @") sa
                                       left join
                                          (select ch.*, ca.ACODE
                                           from CONTAINER_HEADER ch
                                           join CONTAINER_ANALYSIS ca on ch.CONT_NO = ca.CONT_NO where ch.OBJID IN(" + strSamples + @")) csa on sa.ACODE = csa.ACODE and sa.SAMPNO = csa.OBJID
                                       order by sa.anum");
                    }
                    else
                    {
                        // Same shape as the OBJID form, but containers are matched on
                        // CONTAINER_HEADER.SAMPNO and the extra column is CONT_TYPE rather than
                        // CONT_CODE, so the stored ANALYSIS table carries a different extra column
                        // depending on SIMC.IsObjIDColExists.
                        sbQuery.Append(@"select distinct csa.CONT_TYPE ,sa.* 
                                       from
                                          (SELECT a.*
                                           FROM ANALYSIS a
                                                join ANL_LIST al on a.ACODE = al.ACODE
                                                WHERE a.SAMPNO IN(" + strSamples + @")  " + GetAnalysisOwnership(theConnection, uInfo) + @") sa
                                       left join
                                          (select ch.*, ca.ACODE
                                           from CONTAINER_HEADER ch
                                           join CONTAINER_ANALYSIS ca on ch.CONT_NO = ca.CONT_NO where ch.SAMPNO IN(" + strSamples + @")) csa on sa.ACODE = csa.ACODE and sa.SAMPNO = csa.SAMPNO
                                       order by sa.anum");
                    }
                }
                else
                {
                    // Comma join with the join condition in WHERE: keeps only ANALYSIS rows whose
                    // ACODE is in ANL_LIST, with the ownership and state text appended after the
                    // sample list.
                    sbQuery.Append(@"SELECT ANALYSIS.* FROM ANALYSIS, ANL_LIST WHERE ANALYSIS.ACODE = ANL_LIST.ACODE AND SAMPNO IN (" + strSamples + @")  " + GetAnalysisOwnership(theConnection, uInfo));
                }
                
                // A failure here is only logged; the queries after it still run, because they read
                // ANALYSIS from the database rather than from the store.
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "ANALYSIS");
                sbQuery.Length = 0;
                // ANL_LIST for the samples' analyses and for their SGTESTS sub-analyses.
                // GetAnalysisOwnership is called once per half, so its filter applies to both and
                // its own lookups run twice; UNION removes rows that both halves return.
                sbQuery.Append("SELECT * FROM ANL_LIST WHERE ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + "))  " + GetAnalysisOwnership(theConnection, uInfo));
                sbQuery.Append(@"UNION ");
                sbQuery.Append(@"SELECT * FROM ANL_LIST WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + ")))  " + GetAnalysisOwnership(theConnection, uInfo));
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "ANL_LIST");
                sbQuery.Length = 0;
                // ANALYTES for direct and sub-analyses. When the store already has an ANALYTES
                // table, AddTableToDataSet imports only the ACODE and ANLNAME pairs it does not
                // hold yet.
                sbQuery.Append("SELECT * FROM ANALYTES WHERE ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + ")) ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM ANALYTES WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + "))) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "ANALYTES");
                sbQuery.Length = 0;
                // LOCTESTS for the samples' locations, limited through the ANL_LIST join to
                // analyses that exist there and pass the ownership filter.
                sbQuery.Append("SELECT LOCTESTS.* FROM LOCTESTS, ANL_LIST WHERE LOCTESTS.ACODE = ANL_LIST.ACODE AND LOCCODE IN (SELECT DISTINCT LOCCODE FROM SAMPLE WHERE SAMPNO IN (" + strSamples + "))  " + GetAnalysisOwnership(theConnection, uInfo));
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LOCTESTS");
                sbQuery.Length = 0;
                // SGTESTS rows whose parent ACODE is one of the samples' analyses; the join to
                // ANL_LIST is on SGACODE, so the ownership filter applies to the sub-analysis, not
                // the parent.
                sbQuery.Append("SELECT SGTESTS.* FROM SGTESTS, ANL_LIST WHERE SGTESTS.SGACODE = ANL_LIST.ACODE AND SGTESTS.ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + "))  " + GetAnalysisOwnership(theConnection, uInfo));
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SGTESTS");

                //We might have to treat this diffrently for the run time.
                if (!this.UseSIMCForCalculation)
                {
                    sbQuery.Length = 0;
                    // Form names come from four places: the COMTMASK of the samples' locations and
                    // of the samples themselves, and the SIFORM of the samples' analyses in both
                    // ANL_LIST and ANALYSIS. The UNION inside the derived table SIFORMNAMES merges
                    // them before the outer IN.
                    sbQuery.Append("SELECT * FROM SIFORMDEF WHERE SINFOFRM IN ( ");
                    sbQuery.Append(" SELECT DISTINCT SIFORMNAME FROM ");
                    sbQuery.Append("(SELECT COMTMASK AS SIFORMNAME FROM LOCLIST WHERE LOCCODE IN (SELECT LOCCODE FROM SAMPLE WHERE SAMPNO IN (" + strSamples + ")) ");
                    sbQuery.Append("UNION ");
                    sbQuery.Append("SELECT SIFORM AS SIFORMNAME FROM ANL_LIST WHERE ACODE IN (SELECT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + ") ) ");
                    sbQuery.Append("UNION ");
                    sbQuery.Append("SELECT COMTMASK AS SIFORMNAME FROM SAMPLE WHERE SAMPNO IN (" + strSamples + ")  ");
                    sbQuery.Append("UNION ");
                    sbQuery.Append("SELECT SIFORM AS SIFORMNAME FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + ") ) SIFORMNAMES) ");
                    this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SIFORMDEF");
                    sbQuery.Length = 0;
                    sbQuery.Append("SELECT * FROM SPECMASTER");//Since no condition to filter the records, will get all records in the table.
                    // In AddTableToDataSet SPECMASTER is cleared and then refilled from this
                    // result, so running this again replaces its rows instead of stacking copies.
                    this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SPECMASTER");
                }

                if (!this.UseSIMCForCalculation)
                {
                    // With SIMC.use_62_platform the LABOBJ* and RESULTSPECS tables are loaded;
                    // otherwise ANLOBJECT, COMMENTS, DLCOMMENTS, SPECINFO and RLTSPECS.
                    if (SIMC.use_62_platform)
                    {
                        sbQuery.Length = 0;

                        // Only the string concatenation differs between the branches: SQL Server
                        // uses +, other database types use ||. The comparison ignores case, and
                        // any DatabaseType other than SQLSERVER takes the || form.
                        if(uInfo.DatabaseType.ToUpperInvariant().Equals("SQLSERVER"))
                        {
                            // OBJID LIKE SAMPNO followed by % matches every object whose id begins
                            // with a sample number, so for sample S1 the SAMPLE object S1 and
                            // SAMP_ANALYSIS objects whose ids start with S1 are both found. The
                            // derived table TEMP keeps only sample numbers that exist in SAMPLE.
                            sbQuery.Append("SELECT * FROM LABOBJOBJECTS, (SELECT SAMPNO FROM SAMPLE WHERE SAMPNO IN (" + strSamples + ")) TEMP  WHERE OBJID LIKE TEMP.SAMPNO + '%' AND (OBJTYPE = 'SAMP_ANALYSIS' OR OBJTYPE='SAMPLE')");
                        }
                        else
                        {
                            // Same rows as the SQL Server branch, with the columns listed by name
                            // instead of *.
                            sbQuery.Append("SELECT OBJID, OBJTYPE, OBJNUMB, OBJDESCR, OBJSPEC, MODDATE, MODUSER, OBJDATA FROM LABOBJOBJECTS, (SELECT SAMPNO FROM SAMPLE WHERE SAMPNO IN (" + strSamples + ")) TEMP  WHERE OBJID LIKE TEMP.SAMPNO || '%' AND (OBJTYPE = 'SAMP_ANALYSIS' OR OBJTYPE='SAMPLE')");
                        }
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJOBJECTS");
                        sbQuery.Length = 0;

                        if (uInfo.DatabaseType.ToUpperInvariant().Equals("SQLSERVER"))
                        {
                            // Comments use OBJTYPE LIKE 'SAMP_ANALYSIS%' rather than equality, so
                            // any object type beginning with SAMP_ANALYSIS is also included.
                            sbQuery.Append("SELECT LABOBJCOMMENTS.* FROM LABOBJCOMMENTS, (SELECT SAMPNO FROM SAMPLE WHERE SAMPNO IN (" + strSamples + ")) TEMP  WHERE OBJID LIKE TEMP.SAMPNO + '%' AND (OBJTYPE LIKE 'SAMP_ANALYSIS%' OR OBJTYPE='SAMPLE')");
                        }
                        else
                        {
                            sbQuery.Append("SELECT LABOBJCOMMENTS.* FROM LABOBJCOMMENTS, (SELECT SAMPNO FROM SAMPLE WHERE SAMPNO IN (" + strSamples + ")) TEMP  WHERE OBJID LIKE TEMP.SAMPNO || '%' AND (OBJTYPE LIKE 'SAMP_ANALYSIS%' OR OBJTYPE='SAMPLE')");
                        }
                        //Location comments are added too
                        sbQuery.Append(" UNION ALL ");
                        // Second half of the UNION ALL: LOCATION comments whose OBJID equals the
                        // LOCCODE of one of the samples.
                        sbQuery.Append("SELECT LABOBJCOMMENTS.* FROM LABOBJCOMMENTS, SAMPLE WHERE LABOBJCOMMENTS.OBJID = SAMPLE.LOCCODE AND SAMPNO IN (" + strSamples + ") AND OBJTYPE='LOCATION'");


                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJCOMMENTS");
                        sbQuery.Length = 0;

                        if (uInfo.DatabaseType.ToUpperInvariant().Equals("SQLSERVER"))
                        {
                            // Same prefix match on OBJID as LABOBJOBJECTS, with OBJTYPE compared
                            // exactly.
                            sbQuery.Append("SELECT LABOBJSPECINFO.* FROM LABOBJSPECINFO, (SELECT SAMPNO FROM SAMPLE WHERE SAMPNO IN (" + strSamples + ")) TEMP  WHERE OBJID LIKE TEMP.SAMPNO + '%' AND (OBJTYPE = 'SAMP_ANALYSIS' OR OBJTYPE='SAMPLE')");
                        }
                        else
                        {
                            sbQuery.Append("SELECT LABOBJSPECINFO.* FROM LABOBJSPECINFO, (SELECT SAMPNO FROM SAMPLE WHERE SAMPNO IN (" + strSamples + ")) TEMP  WHERE OBJID LIKE TEMP.SAMPNO || '%' AND (OBJTYPE = 'SAMP_ANALYSIS' OR OBJTYPE='SAMPLE')");
                        }
                        //Location spec info is added too
                        sbQuery.Append(" UNION ALL ");
                        // Location spec info is joined through SAMPLE.LOCCODE in the same way as
                        // location comments.
                        sbQuery.Append("SELECT LABOBJSPECINFO.* FROM LABOBJSPECINFO, SAMPLE WHERE LABOBJSPECINFO.OBJID = SAMPLE.LOCCODE AND SAMPNO IN (" + strSamples + ") AND OBJTYPE='LOCATION'");

                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJSPECINFO");
                        sbQuery.Length = 0;
                        // RESULTSPECS from four scopes: sample-level rows keyed by sample number,
                        // analysis-level rows (OBJECTID 'ANALYSIS') for the samples' analyses and
                        // for their SGTESTS sub-analyses, and location-level rows for the samples'
                        // locations. UNION drops repeated rows.
                        sbQuery.Append("SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'SAMPLE' AND OBJECTID IN (" + strSamples + ") ");
                        sbQuery.Append("UNION ");
                        sbQuery.Append("SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'ANALYSIS' AND OBJECTID = 'ANALYSIS' AND ANALYSISCODE IN (SELECT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + ")) ");
                        sbQuery.Append("UNION ");
                        sbQuery.Append("SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'ANALYSIS' AND OBJECTID = 'ANALYSIS' AND ANALYSISCODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + "))) ");
                        sbQuery.Append("UNION ");
                        sbQuery.Append("SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'LOCATION' AND OBJECTID IN (SELECT LOCCODE FROM SAMPLE WHERE SAMPNO IN (" + strSamples + ")) ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "RESULTSPECS");
                    }
                    else
                    {
                        sbQuery.Length = 0;
                        // Older-table branch: each table is filtered by sample number or by the
                        // samples' locations.
                        sbQuery.Append("SELECT * FROM ANLOBJECT WHERE SAMPNO IN (" + strSamples + ") ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "ANLOBJECT");
                        sbQuery.Length = 0;
                        sbQuery.Append("SELECT * FROM COMMENTS WHERE SAMPNO IN (" + strSamples + ") ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "COMMENTS");
                        sbQuery.Length = 0;
                        sbQuery.Append("SELECT * FROM DLCOMMENTS WHERE LOCCODE IN (SELECT DISTINCT LOCCODE FROM SAMPLE WHERE SAMPNO IN (" + strSamples + ")) ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "DLCOMMENTS");
                        sbQuery.Length = 0;
                        sbQuery.Append("SELECT * FROM SPECINFO WHERE SAMPNO IN (" + strSamples + ") ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SPECINFO");
                        sbQuery.Length = 0;
                        // RLTSPECS is filtered by the samples' locations only; the &GENERAL rows
                        // loaded by the location and analysis paths are not part of this query.
                        sbQuery.Append("SELECT * FROM RLTSPECS WHERE LOCCODE IN (SELECT LOCCODE FROM SAMPLE WHERE SAMPNO IN (" + strSamples + ")) ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "RLTSPECS");
                    }
                    sbQuery.Length = 0;
                    // Mail lists attached to the samples. A non-empty result replaces the whole
                    // stored LABOBJMAILLIST, so lists stored by earlier loads are dropped; an
                    // empty result leaves the stored rows as they were.
                    sbQuery.Append("SELECT * FROM LABOBJMAILLIST WHERE OBJID IN (" + strSamples + ") AND OBJTYPE = 'SAMPLE'");
                    this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJMAILLIST");
                }

                //Default values based on Location (not accessed by Screen, ok)
                sbQuery.Length = 0;
                // The left join keeps samples that have no CIM_CollectionGroupSamples row; their
                // collection-group columns come back null.
                sbQuery.Append("SELECT * FROM SAMPLE S LEFT JOIN CIM_CollectionGroupSamples CGS on S.SAMPNO = CGS.SAMPNO  WHERE S.SAMPNO IN (" + strSamples + ") ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SAMPLE");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM SUSERFLDS WHERE SAMPNO IN (" + strSamples + ") ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SUSERFLDS");
                sbQuery.Length = 0;
                // USERFLDS and LOCLIST both key on the distinct locations of the samples.
                sbQuery.Append("SELECT * FROM USERFLDS WHERE LOCCODE IN (SELECT DISTINCT LOCCODE FROM SAMPLE WHERE SAMPNO IN (" + strSamples + ")) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "USERFLDS");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM LOCLIST WHERE LOCCODE IN (SELECT DISTINCT LOCCODE FROM SAMPLE WHERE SAMPNO IN (" + strSamples + ")) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LOCLIST");
                sbQuery.Length = 0;
                // CALCDEFS in both directions of CALCPARAMS: calculations that take a sample
                // analysis as input (INVAR), and the inputs used by the sample analyses. Example:
                // sample analysis A is computed from B and also feeds calculation C, so the
                // definitions of C and B are loaded.
                sbQuery.Append("SELECT * FROM CALCDEFS WHERE ACODE IN (");
                sbQuery.Append("SELECT DISTINCT ACODE FROM CALCPARAMS WHERE INVAR IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + ")) ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT DISTINCT INVAR FROM CALCPARAMS WHERE ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + "))) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "CALCDEFS");
                sbQuery.Length = 0;
                // CALCPARAMS rows where a sample analysis is either the input or the calculated
                // code; UNION drops rows matched by both halves.
                sbQuery.Append("SELECT * FROM CALCPARAMS WHERE INVAR IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + ")) ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM CALCPARAMS WHERE ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + ")) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "CALCPARAMS");
                sbQuery.Length = 0;
                // The unfiltered CALCPARAMS goes into its own store table, CALCPARAMS_ALL, so the
                // filtered CALCPARAMS table above is left untouched; on later loads the default
                // merge rule is applied to it.
                sbQuery.Append("SELECT * FROM CALCPARAMS");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "CALCPARAMS_ALL");//Excel Result Read
                sbQuery.Length = 0;
                // XLCALCHEAD for each Excel calculation code that lists one of the samples'
                // analyses in XLPARAMS.
                sbQuery.Append("SELECT * FROM XLCALCHEAD WHERE XLCALCCODE IN (");
                sbQuery.Append("SELECT DISTINCT XLCALCCODE FROM XLPARAMS WHERE ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + ")) ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT DISTINCT XLCALCCODE FROM XLPARAMS WHERE ACODE != '_SAMPLE_' AND XLCALCCODE IN (SELECT DISTINCT(XLCALCCODE) FROM XLPARAMS WHERE ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + ")))) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "XLCALCHEAD");
                sbQuery.Length = 0;
                // First half: parameters whose ACODE is one of the samples' analyses; UNION then
                // drops rows also returned by the second half.
                sbQuery.Append("SELECT * FROM XLPARAMS WHERE ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + ")) ");
                sbQuery.Append("UNION ");
                //Also loads the other parameters (ACODE not _SAMPLE_) of the same Excel calculations, which their INPUT functions need
                sbQuery.Append("SELECT * FROM XLPARAMS WHERE ACODE != '_SAMPLE_' AND XLCALCCODE IN (SELECT DISTINCT(XLCALCCODE) FROM XLPARAMS WHERE ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + "))) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "XLPARAMS");
                sbQuery.Length = 0;
                // SFRANGES rows for the samples' analyses only, not their sub-analyses.
                sbQuery.Append("SELECT * FROM SFRANGES WHERE ACODE IN (SELECT DISTINCT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + strSamples + ")) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SFRANGES");

                //don't think we need these for run time.
                if (!this.UseSIMCForCalculation)
                {
                    sbQuery.Length = 0;
                    // LWOBJECTS is read in full, with no sample filter.
                    sbQuery.Append("SELECT * FROM LWOBJECTS");
                    this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LWOBJECTS");
                }
            }
            catch(Exception ex)
            {
                // Reached only by errors raised outside ExecuteQuery, such as a null sample array;
                // they are logged and rethrown.
                CommonFunctions.LogErrorToDB(ex);
                throw;
            }
        }

        /// <summary>
        /// This function will load the data required to SIMC
        /// This function will get loaded to SIMC when a location is changed in login screen
        ///Tables - Analysis related Tables
        /// </summary>
        /// <param name="theConnection"></param>
        /// <param name="locationCode"></param>
        public void LoadLocCodeRepositoryData(Database theConnection, UserInfo uInfo, string locationCode)
        {
            // Loads the data for one location code: the analyses configured for it in LOCTESTS and
            // their SGTESTS sub-analyses, with analytes, calculations, Excel parameters, user
            // fields and, unless UseSIMCForCalculation is set, notes, mail lists, forms,
            // specifications and comments. Unlike sample numbers, the location code is not
            // uppercased.
            try
            {
                // Quotes are doubled once here and every query below embeds the escaped value; for
                // example A'B becomes A''B.
                locationCode = EscapeSqlLiteral(locationCode);
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.Length = 0;
                // ANL_LIST for the location's analyses and their sub-analyses, with the ownership
                // filter on both halves.
                sbQuery.Append("SELECT * FROM ANL_LIST WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "') " + GetAnalysisOwnership(theConnection, uInfo));
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM ANL_LIST WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "')) " + GetAnalysisOwnership(theConnection, uInfo));
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "ANL_LIST");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM ANALYTES WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "') ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM ANALYTES WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "')) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "ANALYTES");
                sbQuery.Length = 0;
                // LOCTESTS rows for this location whose analysis exists in ANL_LIST and passes the
                // ownership filter.
                sbQuery.Append("SELECT LOCTESTS.* FROM LOCTESTS, ANL_LIST WHERE LOCTESTS.ACODE = ANL_LIST.ACODE AND LOCCODE = '" + locationCode + "' " + GetAnalysisOwnership(theConnection, uInfo));
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LOCTESTS");
                sbQuery.Length = 0;
                // SGTESTS rows for the location's analyses, filtered on the sub-analysis through
                // the join on SGACODE.
                sbQuery.Append("SELECT SGTESTS.* FROM SGTESTS, ANL_LIST WHERE SGTESTS.SGACODE = ANL_LIST.ACODE AND SGTESTS.ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "') " + GetAnalysisOwnership(theConnection, uInfo));
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SGTESTS");
                //We might have to treat this diffrently for the run time.
                if (!this.UseSIMCForCalculation)
                {
                    sbQuery.Length = 0;
                    // UNION ALL keeps NTTEXT rows twice when an ACODE is both configured for the
                    // location and a sub-analysis of one that is.
                    sbQuery.Append("SELECT * FROM NTTEXT WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "') ");
                    sbQuery.Append("UNION ALL ");
                    sbQuery.Append("SELECT * FROM NTTEXT WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "')) ");
                    this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "NTTEXT");
                    sbQuery.Length = 0;
                    // Every NAMED_LIST mail list, whatever the location. Because a non-empty
                    // LABOBJMAILLIST result replaces the stored table, this also drops mail lists
                    // stored by earlier sample or group loads.
                    sbQuery.Append("SELECT * FROM LABOBJMAILLIST WHERE OBJTYPE = 'NAMED_LIST'");
                    this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJMAILLIST");
                    sbQuery.Length = 0;
                    sbQuery.Append("SELECT * FROM SIFORMDEF WHERE SINFOFRM IN ( ");
                    sbQuery.Append(" SELECT DISTINCT SIFORMNAME FROM ");
                    // Form names from the location's COMTMASK and from the SIFORM of its
                    // configured analyses; sub-analyses are not included.
                    sbQuery.Append("(SELECT COMTMASK AS SIFORMNAME FROM LOCLIST WHERE LOCCODE = '" + locationCode + "' ");
                    sbQuery.Append("UNION ");
                    sbQuery.Append("SELECT SIFORM AS SIFORMNAME FROM ANL_LIST WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "'))  SIFORMNAMES) ");
                    this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SIFORMDEF");
                    sbQuery.Length = 0;
                    sbQuery.Append("SELECT * FROM SPECMASTER");//Since no condition to filter the records, will get all records in the table.
                    this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SPECMASTER");
                    if (SIMC.use_62_platform)
                    {
                        sbQuery.Length = 0;
                        // LABOBJOBJECTS row whose OBJID is the location code and whose OBJTYPE is
                        // SAMPLE.
                        sbQuery.Append("SELECT * FROM LABOBJOBJECTS WHERE OBJID = '" + locationCode + "' AND OBJTYPE='SAMPLE' ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJOBJECTS");
                        sbQuery.Length = 0;
                        // RESULTSPECS at analysis level for the location's analyses and
                        // sub-analyses, plus the location-level rows for this code.
                        sbQuery.Append("SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'ANALYSIS' AND OBJECTID = 'ANALYSIS' AND ANALYSISCODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "') ");
                        sbQuery.Append("UNION ");
                        sbQuery.Append("SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'ANALYSIS' AND OBJECTID = 'ANALYSIS' AND ANALYSISCODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "')) ");
                        sbQuery.Append("UNION ");
                        sbQuery.Append("SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'LOCATION' AND OBJECTID = '" + locationCode + "' ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "RESULTSPECS");
                        sbQuery.Length = 0;
                        // Spec info for the location itself and for its configured analyses;
                        // sub-analyses are not included.
                        sbQuery.Append("SELECT * FROM LABOBJSPECINFO WHERE OBJID = '" + locationCode + "' AND OBJTYPE='LOCATION'");
                        sbQuery.Append("UNION ");
                        sbQuery.Append("SELECT * FROM LABOBJSPECINFO WHERE OBJID IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "') AND OBJTYPE= 'ANALYSIS' ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJSPECINFO");
                        sbQuery.Length = 0;
                        // Only the location's own comments are loaded here.
                        sbQuery.Append("SELECT * FROM LABOBJCOMMENTS WHERE OBJID = '" + locationCode + "' AND OBJTYPE='LOCATION'");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJCOMMENTS");
                    }
                    else
                    {
                        sbQuery.Length = 0;
                        // Older-table branch: DLCOMMENTS and SIDEFLT key on the location code,
                        // SIADEFLT on its analyses and sub-analyses.
                        sbQuery.Append("SELECT * FROM DLCOMMENTS WHERE LOCCODE = '" + locationCode + "' ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "DLCOMMENTS");
                        sbQuery.Length = 0;
                        sbQuery.Append("SELECT * FROM SIDEFLT WHERE LOCCODE = '" + locationCode + "' ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SIDEFLT");
                        sbQuery.Length = 0;
                        sbQuery.Append("SELECT * FROM SIADEFLT WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "') ");
                        sbQuery.Append("UNION ");
                        sbQuery.Append("SELECT * FROM SIADEFLT WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "')) ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SIADEFLT");
                        sbQuery.Length = 0;
                        // RLTSPECS rows for this location plus the &GENERAL rows for its analyses
                        // and their sub-analyses.
                        sbQuery.Append("SELECT * FROM RLTSPECS WHERE LOCCODE = '" + locationCode + "' ");
                        sbQuery.Append("UNION ");
                        sbQuery.Append("SELECT * FROM RLTSPECS WHERE LOCCODE = '&GENERAL' AND ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "') ");
                        sbQuery.Append("UNION ");
                        sbQuery.Append("SELECT * FROM RLTSPECS WHERE LOCCODE = '&GENERAL' AND ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "')) ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "RLTSPECS");
                    }
                }
                //Default values based on Location (not accessed by Screen, ok)
                sbQuery.Length = 0;
                // USERFLDS and LOCLIST are loaded whatever the flags are.
                sbQuery.Append("SELECT * FROM USERFLDS WHERE LOCCODE = '" + locationCode + "' ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "USERFLDS");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM LOCLIST WHERE LOCCODE = '" + locationCode + "' ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LOCLIST");
                sbQuery.Length = 0;
                // CALCPARAMS where one of the location's analyses or sub-analyses is either the
                // input (INVAR) or the calculated code (ACODE); UNION drops rows matched by more
                // than one of the four parts.
                sbQuery.Append("SELECT * FROM CALCPARAMS WHERE INVAR IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "') ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM CALCPARAMS WHERE INVAR IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "')) ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM CALCPARAMS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "') ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM CALCPARAMS WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "')) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "CALCPARAMS");
                sbQuery.Length = 0;
                // The unfiltered CALCPARAMS goes to CALCPARAMS_ALL, as in the sample load.
                sbQuery.Append("SELECT * FROM CALCPARAMS");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "CALCPARAMS_ALL");//Excel Result Read
                sbQuery.Length = 0;
                // XLPARAMS for the location's analyses and sub-analyses, then, in the parts after
                // the next comment, the non-_SAMPLE_ parameters of every Excel calculation those
                // analyses appear in.
                sbQuery.Append("SELECT * FROM XLPARAMS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "') ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM XLPARAMS WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "')) ");
                sbQuery.Append("UNION ");
                //Also loads the other parameters (ACODE not _SAMPLE_) of the same Excel calculations, which their INPUT functions need
                sbQuery.Append("SELECT * FROM XLPARAMS WHERE ACODE != '_SAMPLE_' AND XLCALCCODE IN (SELECT DISTINCT(XLCALCCODE) FROM XLPARAMS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "')) ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM XLPARAMS WHERE ACODE != '_SAMPLE_' AND XLCALCCODE IN (SELECT DISTINCT(XLCALCCODE) FROM XLPARAMS WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "'))) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "XLPARAMS");
                sbQuery.Length = 0;
                // CALCDEFS keyed directly by ACODE, unlike the sample load, which finds
                // definitions through CALCPARAMS.
                sbQuery.Append("SELECT * FROM CALCDEFS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "') ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM CALCDEFS WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE IN (SELECT DISTINCT ACODE FROM LOCTESTS WHERE LOCCODE = '" + locationCode + "')) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "CALCDEFS");
            }
            catch (Exception ex)
            {
                // Failures of single queries were already logged inside ExecuteQuery; only errors
                // raised in this method itself reach here to be logged and rethrown.
                CommonFunctions.LogErrorToDB(ex);
                throw;
            }
        }

        /// <summary>
        /// Puts the first table of a query result into the store under tableName. A name the store
        /// lacks is added as a copy; otherwise the rows are combined with the stored table by a
        /// rule chosen by name: SIFORMDEF and ANALYTES keep what is stored and import only new
        /// entries, SPECMASTER is always replaced, LABOBJMAILLIST is replaced when rows arrive, and
        /// all other tables are merged.
        /// </summary>
        private void AddTableToDataSet(string tableName, DataSet dsTemp)
        {
            try
            {
                // Held across the rename, the Contains test and the add or merge, so the test and
                // the step it selects act on the same state; the finally block releases it even
                // when a merge throws.
                Monitor.Enter(locker);

                // Renaming before anything else means the copy that is added or merged carries the
                // store name rather than the adapter's default one.
                dsTemp.Tables[0].TableName = tableName;
                if (this.TheSIMCDataStore.Tables.Contains(tableName))
                {
                    switch (tableName)
                    {
                        case "SIFORMDEF":
                            // hasRows is false for a null result or an empty table, in which case
                            // nothing is imported.
                            bool hasRows = dsTemp != null && dsTemp.Tables.Count > 0 ? dsTemp.Tables[0].Rows.Count > 0 : false;
                            if (hasRows)
                            {
                                List<string> storedForms = new List<string>();
                                // First pass: collects, once each, the incoming form names that
                                // already have rows in the store, using a DataTable.Select filter
                                // with the name inside single quotes.
                                foreach (DataRow drow in dsTemp.Tables[0].Rows)
                                {
                                    string formName = Convert.ToString(drow["SINFOFRM"]);
                                    if (!storedForms.Contains(formName) && this.TheSIMCDataStore.Tables[tableName].Select("SINFOFRM = '" + formName + "'").Length > 0)
                                    {
                                        storedForms.Add(formName);
                                    }
                                }
                                // Second pass: imports each incoming row whose form is not in
                                // storedForms. Example: the store holds form F1 and the result has
                                // three F1 rows and two F2 rows; storedForms becomes [F1] and only
                                // the two F2 rows are imported, so a stored form keeps its earlier
                                // definition.
                                foreach (DataRow drow in dsTemp.Tables[0].Rows)
                                {
                                    if (!storedForms.Contains(Convert.ToString(drow["SINFOFRM"]))) //already form not added
                                    {
                                        this.TheSIMCDataStore.Tables[tableName].ImportRow(drow);
                                    }
                                }
                            }
                            break;
                        case "SPECMASTER":
                            // SPECMASTER is always queried in full, so the stored rows are removed
                            // and the new result merged in, keeping the existing table object and
                            // its columns.
                            this.TheSIMCDataStore.Tables[tableName].Rows.Clear();
                            this.TheSIMCDataStore.Tables[tableName].Merge(dsTemp.Tables[0], true);
                            break;
                        case "LABOBJMAILLIST":
                            // Replaced only when the result has rows; an empty result keeps the
                            // previous mail lists.
                            hasRows = dsTemp != null && dsTemp.Tables.Count > 0 ? dsTemp.Tables[0].Rows.Count > 0 : false;
                            if (hasRows)
                            {
                                this.TheSIMCDataStore.Tables[tableName].Rows.Clear();
                                this.TheSIMCDataStore.Tables[tableName].Merge(dsTemp.Tables[0], true);
                            }
                            break;
                        case "ANALYTES":
                            // Imports an incoming analyte only when no stored row has the same
                            // ACODE and ANLNAME.
                            hasRows = dsTemp != null && dsTemp.Tables.Count > 0 ? dsTemp.Tables[0].Rows.Count > 0 : false;
                            if (hasRows)
                            {
                                foreach (DataRow drow in dsTemp.Tables[0].Rows)
                                {
                                    // ANLNAME has its single quotes doubled by a CommonFunctions
                                    // helper because the Select filter encloses it in single
                                    // quotes. ImportRow adds each row at once, so a pair repeated
                                    // within one result is found by this Select on its second
                                    // appearance and skipped.
                                    DataRow[] rows = this.TheSIMCDataStore.Tables[tableName].Select("ACODE = '" + Convert.ToString(drow["ACODE"]) + "' AND ANLNAME = '" + CommonFunctions.FixSingleQuotes4SQL(Convert.ToString(drow["ANLNAME"])) + "'");
                                    if (rows.Length == 0) //analyte not yet added
                                    {
                                        this.TheSIMCDataStore.Tables[tableName].ImportRow(drow);
                                    }
                                }
                            }
                            break;
                        default:
                            // Merge with preserveChanges true: rows are matched by primary key
                            // when the stored table has one, otherwise the incoming rows are
                            // appended, and columns the stored table lacks are added.
                            this.TheSIMCDataStore.Tables[tableName].Merge(dsTemp.Tables[0], true);
                            break;
                    }
                }
                else
                {
                    // A table can belong to only one DataSet, so a copy of the result table is
                    // added and the original stays with dsTemp.
                    this.TheSIMCDataStore.Tables.Add(dsTemp.Tables[0].Copy());
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Always runs, pairing the Enter above with this Exit.
                Monitor.Exit(locker);
            }
        }

        /// <summary>
        /// This function will load the data required to SIMC
        /// When a group is added/copied, this base data need to update to SIMC repository
        //Tables - Sample Details,
        /// </summary>
        /// <param name="theConnection"></param>
        /// <param name="groupID"></param>
        public void LoadGroupRepositoryData(Database theConnection, UserInfo uInfo, string groupID)
        {
            // Loads one group together with every group nested inside it: header, parameters,
            // members, LABOBJ objects, spec info, mail lists, comments and the SIFORMDEF rows
            // named in the groups' spec info, then the full sample data for the sample members.
            // Exceptions propagate to the caller.
            try
            {
                List<string> groupIDs = new List<string>();
                // Fills groupIDs with groupID and, recursively, every member group; see
                // GetGroupIDs.
                this.GetGroupIDs(theConnection, uInfo, groupID, groupIDs);
                // Group ids are escaped and quoted like sample numbers but not uppercased.
                // Example: [G1, G2] gives 'G1','G2'.
                string strGroupIDs = String.Join("','", groupIDs.Select(g => EscapeSqlLiteral(g)).ToArray());
                strGroupIDs = "'" + strGroupIDs + "'";
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM GROUPHEADER WHERE GRPID IN (" + strGroupIDs + ") ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "GROUPHEADER");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM GROUPPARAMS WHERE GRPID IN (" + strGroupIDs + ") ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "GROUPPARAMS");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM GROUPMEMBERS WHERE GRPID IN (" + strGroupIDs + ") ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "GROUPMEMBERS");
                sbQuery.Length = 0;
                // LABOBJ rows are read with OBJTYPE GROUP whatever SIMC.use_62_platform is set to.
                sbQuery.Append("SELECT * FROM LABOBJOBJECTS WHERE OBJID IN (" + strGroupIDs + ") AND OBJTYPE = 'GROUP' ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJOBJECTS");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM LABOBJSPECINFO WHERE OBJID IN (" + strGroupIDs + ") AND OBJTYPE = 'GROUP' ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJSPECINFO");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM LABOBJMAILLIST WHERE OBJID IN (" + strGroupIDs + ") AND OBJTYPE = 'GROUP' ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJMAILLIST");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM LABOBJCOMMENTS WHERE OBJID IN (" + strGroupIDs + ") AND OBJTYPE = 'GROUP' ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJCOMMENTS");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM SIFORMDEF WHERE SINFOFRM IN ( ");
                // Form names come from the SIFORMNAME column of the groups' LABOBJSPECINFO rows.
                sbQuery.Append(" SELECT DISTINCT SIFORMNAME FROM LABOBJSPECINFO WHERE OBJID IN (" + strGroupIDs + ") AND OBJTYPE = 'GROUP')");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SIFORMDEF");
                // The filter runs on the stored GROUPMEMBERS table, which holds the member rows of
                // every group loaded so far, so sample members of groups loaded in earlier calls
                // are passed on as well.
                DataRow[] rows = this.TheSIMCDataStore.Tables["GROUPMEMBERS"].Select("MEMBTYPE = 'SAMPLE'");
                List<string> lstSamples = rows.Select(p => p["MEMBID"].ToString()).ToList();
                // Runs last because it needs the member rows just loaded; with no sample members
                // the array is empty and the sample queries use IN ('').
                this.LoadSampleRepositoryData(theConnection, uInfo, lstSamples.ToArray());
            }
            catch { throw; }
        }

        /// <summary>
        /// Depth-first walk of group membership: adds groupID to groupIDs, then recurses into each
        /// member whose MEMBTYPE is GROUP. The Contains check stops at a group already listed, so
        /// cyclic membership ends. Example: G1 contains G2 and G2 contains G1, so the list becomes
        /// [G1, G2] and the second visit to G1 returns at once. One query runs per distinct group,
        /// and failures propagate.
        /// </summary>
        private void GetGroupIDs(Database theConnection, UserInfo uInfo, string groupID, List<string> groupIDs)
        {
            try
            {
                // List.Contains compares strings ordinally, so ids that differ only in case count
                // as different groups.
                if (groupIDs.Contains(groupID))
                {
                    return;
                }
                groupIDs.Add(groupID);

                StringBuilder sbQuery = new StringBuilder();
                sbQuery.Length = 0;
                // Each id, including member ids read back from the database, is escaped before it
                // is embedded.
                sbQuery.Append("SELECT MEMBID FROM GROUPMEMBERS WHERE GRPID = '" + EscapeSqlLiteral(groupID) + "' AND  MEMBTYPE = 'GROUP' ");
                DbCommand dbCmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(sbQuery.ToString(), uInfo.DatabaseType));
                dbCmd.CommandTimeout = 3600;
                dbCmd.CommandType = CommandType.Text;
                using (DataSet dsTemp = theConnection.ExecuteDataSet(dbCmd))
                {
                    // A result with no table adds no members and ends this branch of the walk.
                    if (dsTemp.Tables.Count > 0)
                    {
                        foreach (DataRow drow in dsTemp.Tables[0].Rows)
                        {
                            this.GetGroupIDs(theConnection, uInfo, drow["MEMBID"].ToString(), groupIDs);
                        }
                    }
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Builds the text appended to analysis queries from three parts: the user's analysis
        /// ownership condition, the project condition and the active-state condition for ANALYSIS.
        /// Owner and project are OR-ed in one parenthesised group and the state is AND-ed on.
        /// Example: owner X, no project, state Y gives ' AND ( X ) AND (Y) '; no owner with state Y
        /// gives ' AND Y '; all empty gives an empty string and leaves the query unfiltered.
        /// </summary>
        private string GetAnalysisOwnership(Database theConnection, UserInfo uInfo)
        {
            string strQuery = string.Empty;
            // A new CommonFunctions is built on each call, so all three conditions are rebuilt for
            // every query that appends this text.
            CommonFunctions commonFunctions = new CommonFunctions(theConnection);

            string OwnerQuery = commonFunctions.BuildOwnerQuery4User(uInfo.UserNumber, CommonFunctions.QueryType.Analysis);
            string ProjectQuery = commonFunctions.BuildOwnerQuery4User(uInfo.UserNumber, CommonFunctions.QueryType.Project);
            string StateQuery = BusinessStateMgmt.GetActiveStateQuery("ANALYSIS", theConnection);

            // The project condition is used only together with an owner condition; when OwnerQuery
            // is empty, ProjectQuery is ignored.
            if (!string.IsNullOrEmpty(OwnerQuery))
            {
                if (!string.IsNullOrEmpty(StateQuery))
                {
                    if (!string.IsNullOrEmpty(ProjectQuery))
                    {
                        // Leading and trailing spaces let the result be concatenated straight
                        // after an IN list or before a following UNION.
                        strQuery = string.Format(" AND ( {0} OR {1} ) AND ({2}) ", OwnerQuery, ProjectQuery, StateQuery);
                    }
                    else
                    {
                        strQuery = string.Format(" AND ( {0} ) AND ({1}) ", OwnerQuery, StateQuery);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(ProjectQuery))
                    {
                        strQuery = string.Format(" AND ( {0} OR {1} ) ", OwnerQuery, ProjectQuery);
                    }
                    else
                    {
                        strQuery = string.Format(" AND ( {0} ) ", OwnerQuery);
                    }
                }
            }
            else
            {
                // Without an owner condition the state condition is appended without parentheses
                // of its own.
                if (!string.IsNullOrEmpty(StateQuery))
                {
                    strQuery = string.Format(" AND {0} ", StateQuery);
                }
            }

            // Empty when neither an owner nor a state condition exists.
            return strQuery;
        }

        /// <summary>
        /// Removes every table from the store while keeping the DataSet object, so TheSIMCDataStore
        /// still returns the same instance. After this, LoadSysMgrSettings can add SYSMGR again and
        /// each Load method starts new tables instead of merging into old ones.
        /// </summary>
        public void ResetSIMCDataRepository()
        {
            try
            {
                if (this.TheSIMCDataStore != null && this.TheSIMCDataStore.Tables.Count > 0)
                {
                    // The Tables.Count test only skips clearing an already empty collection.
                    this.TheSIMCDataStore.Tables.Clear();
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// 
        /// This function will load the data required to SIMC
        /// When a analysis is added/copied, this base data need to update to SIMC repository
        //Tables - Analytical Details
        
        /// </summary>
        /// <param name="theConnection"></param>
        /// <param name="aCode"></param>
        public void LoadAnalysisRepositoryData(Database theConnection, UserInfo uInfo, string aCode)
        {
            // Loads one analysis code and its SGTESTS sub-analyses: ANL_LIST, ANALYTES, SGTESTS,
            // calculations and Excel parameters, plus forms, specifications and notes unless
            // UseSIMCForCalculation is set. Exceptions propagate to the caller.
            try
            {
                aCode = EscapeSqlLiteral(aCode);
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.Length = 0;
                // The ownership text is appended to the first SELECT only, so the sub-analysis
                // rows from the second SELECT are loaded without it.
                sbQuery.Append("SELECT * FROM ANL_LIST WHERE ACODE = '" + aCode + "' " + GetAnalysisOwnership(theConnection, uInfo));
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM ANL_LIST WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE = '" + aCode + "') ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "ANL_LIST");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM ANALYTES WHERE ACODE = '" + aCode + "' ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM ANALYTES WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE = '" + aCode + "') ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "ANALYTES");
                sbQuery.Length = 0;
                // All SGTESTS rows with this analysis as parent, without the ANL_LIST join the
                // sample and location loads use.
                sbQuery.Append("SELECT * FROM SGTESTS WHERE ACODE = '" + aCode + "' ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SGTESTS");
                //We might have to treat this diffrently for the run time.
                if (!this.UseSIMCForCalculation)
                {
                    sbQuery.Length = 0;
                    sbQuery.Append("SELECT * FROM SIFORMDEF WHERE SINFOFRM IN ( ");
                    // Only the form named in this analysis's own ANL_LIST row is loaded.
                    sbQuery.Append("SELECT DISTINCT SIFORM FROM ANL_LIST WHERE ACODE = '" + aCode + "')");
                    this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SIFORMDEF");
                    sbQuery.Length = 0;
                    sbQuery.Append("SELECT * FROM SPECMASTER");//Since no condition to filter the records, will get all records in the table.
                    this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SPECMASTER");
                    if (SIMC.use_62_platform)
                    {
                        sbQuery.Length = 0;
                        sbQuery.Append("SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'ANALYSIS' AND OBJECTID = 'ANALYSIS' AND ANALYSISCODE = '" + aCode + "' ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "RESULTSPECS");
                        sbQuery.Length = 0;
                        sbQuery.Append("SELECT * FROM LABOBJSPECINFO WHERE OBJID = '" + aCode + "' AND OBJTYPE='ANALYSIS'");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJSPECINFO");
                    }
                    else
                    {
                        sbQuery.Length = 0;
                        sbQuery.Append("SELECT * FROM SIADEFLT WHERE ACODE = '" + aCode + "' ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SIADEFLT");
                        sbQuery.Length = 0;
                        // Older-table branch: only the &GENERAL RLTSPECS rows for this analysis.
                        sbQuery.Append("SELECT * FROM RLTSPECS WHERE LOCCODE = '&GENERAL' AND ACODE = '" + aCode + "' ");
                        this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "RLTSPECS");
                    }
                    sbQuery.Length = 0;
                    // NTTEXT for this analysis only, not its sub-analyses.
                    sbQuery.Append("SELECT * FROM NTTEXT WHERE ACODE  = '" + aCode + "' ");
                    this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "NTTEXT");
                }
                //Loads data at group level
                sbQuery.Length = 0;
                // CALCPARAMS where this analysis or one of its sub-analyses is either the input or
                // the calculated code.
                sbQuery.Append("SELECT * FROM CALCPARAMS WHERE INVAR  = '" + aCode + "' ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM CALCPARAMS WHERE INVAR  IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE = '" + aCode + "' )");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM CALCPARAMS WHERE ACODE  = '" + aCode + "' ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM CALCPARAMS WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE = '" + aCode + "') ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "CALCPARAMS");

                sbQuery.Length = 0;
                // XLPARAMS for the analysis and its sub-analyses, plus the non-_SAMPLE_ parameters
                // of every Excel calculation they appear in.
                sbQuery.Append("SELECT * FROM XLPARAMS WHERE ACODE  = '" + aCode + "' ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM XLPARAMS WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE = '" + aCode + "') ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM XLPARAMS WHERE ACODE != '_SAMPLE_' AND XLCALCCODE IN (SELECT DISTINCT(XLCALCCODE) FROM XLPARAMS WHERE ACODE  = '" + aCode + "') ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM XLPARAMS WHERE ACODE != '_SAMPLE_' AND XLCALCCODE IN (SELECT DISTINCT(XLCALCCODE) FROM XLPARAMS WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE = '" + aCode + "')) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "XLPARAMS");
                sbQuery.Length = 0;
                // CALCDEFS for the analysis and its sub-analyses, keyed directly by ACODE.
                sbQuery.Append("SELECT * FROM CALCDEFS WHERE ACODE  = '" + aCode + "' ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM CALCDEFS WHERE ACODE IN (SELECT DISTINCT SGACODE FROM SGTESTS WHERE ACODE = '" + aCode + "') ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "CALCDEFS");
            }
            catch { throw; }
        }

        /// <summary>
        /// Loads the LABOBJ objects, spec info, mail lists and comments whose OBJID is the given
        /// group type and whose OBJTYPE is GROUP_TYPE, whatever SIMC.use_62_platform and
        /// UseSIMCForCalculation are. A non-empty mail list result replaces the stored
        /// LABOBJMAILLIST rows.
        /// </summary>
        public void LoadGroupTypeRepositoryData(Database theConnection, UserInfo uInfo, string groupTypeID)
        {
            try
            {
                groupTypeID = EscapeSqlLiteral(groupTypeID);
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM LABOBJOBJECTS WHERE OBJID = '" + groupTypeID + "' AND OBJTYPE = 'GROUP_TYPE' ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJOBJECTS");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM LABOBJSPECINFO WHERE OBJID = '" + groupTypeID + "' AND OBJTYPE = 'GROUP_TYPE' ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJSPECINFO");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM LABOBJMAILLIST WHERE OBJID = '" + groupTypeID + "' AND OBJTYPE = 'GROUP_TYPE' ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJMAILLIST");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM LABOBJCOMMENTS WHERE OBJID = '" + groupTypeID + "' AND OBJTYPE = 'GROUP_TYPE' ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "LABOBJCOMMENTS");
            }
            catch { throw; }
        }

        /// <summary>
        /// Loads the SIFORMDEF rows of one form by name. If the store already has rows for that
        /// form, AddTableToDataSet keeps them and drops the rows fetched here.
        /// </summary>
        public void LoadSIFormRepositoryData(Database theConnection, UserInfo uInfo, string siFormName)
        {
            try
            {
                siFormName = EscapeSqlLiteral(siFormName);
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM SIFORMDEF WHERE SINFOFRM = '" + siFormName + "'");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SIFORMDEF");
            }
            catch { throw; }
        }

        /// <summary>
        /// Special tables required for the ASR field change
        /// We might have to treat this diffrently for the run time.
        /// </summary>
        /// <param name="theConnection"></param>
        /// <param name="uInfo"></param>
        /// <param name="sampno"></param>
        public void LoadSpecificationDataRepository(Database theConnection, UserInfo uInfo, string sampno)
        {
            // Reloads SPECMASTER, USERFLDS, RESULTSPECS and SUSERFLDS for samples. sampno is
            // placed inside IN (...) exactly as given, so the caller passes a list that is already
            // quoted and comma-separated, such as 'S1','S2'. RESULTSPECS covers the sample,
            // analysis and location scopes but, unlike the sample load, not sub-analyses.
            try
            {
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM SPECMASTER");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SPECMASTER");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM USERFLDS WHERE LOCCODE IN (SELECT LOCCODE FROM SAMPLE WHERE SAMPNO IN (" + sampno + ")) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "USERFLDS");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'SAMPLE' AND OBJECTID IN (" + sampno + ") ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'ANALYSIS' AND OBJECTID = 'ANALYSIS' AND ANALYSISCODE IN (SELECT ACODE FROM ANALYSIS WHERE SAMPNO IN (" + sampno + ")) ");
                sbQuery.Append("UNION ");
                sbQuery.Append("SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'LOCATION' AND OBJECTID IN (SELECT LOCCODE FROM SAMPLE WHERE SAMPNO IN (" + sampno + ")) ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "RESULTSPECS");
                sbQuery.Length = 0;
                sbQuery.Append("SELECT * FROM SUSERFLDS WHERE SAMPNO IN (" + sampno + ") ");
                this.ExecuteQuery(theConnection, uInfo, sbQuery.ToString(), "SUSERFLDS");
            }
            catch { throw; }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'K becomes O''K; null is returned as null. Applied to sample numbers, group ids, the
        /// location code, the analysis code, the group type id and the form name before they are
        /// embedded.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
