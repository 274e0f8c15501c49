/*
 * Reads and writes replicate data for replicate management through an Enterprise Library Database
 * object, using positional OleDb '?' parameters. Each public method clears the shared cmdString
 * buffer, builds its SQL, binds any parameters in placeholder order and runs the command. Analysis
 * codes that start with "$" are handled separately: they are also keyed by analyte name, and their
 * MDL is looked up in ANALYTES before ANL_LIST. Every method except LoadApplicationContext catches
 * all exceptions, logs them to file and returns whatever it had built so far;
 * LoadApplicationContext lets errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using LWPlatform;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWBusinessLayer;
using System.Data.Common;
using System.Data.OleDb;

namespace LWReplicateMgmtLibrary
{
    public class ReplicateManagementDAL : IReplicateManagementDAL
    {
        #region Fields

        /// <summary>
        /// One SQL buffer is reused by every method, and each method sets Length to 0 before
        /// building. Calls on one instance must therefore not overlap, or their statements would
        /// mix.
        /// </summary>
        private StringBuilder cmdString;
        /// <summary>
        /// The Database is created once, in the constructor, from LogonInfo and is used for the
        /// whole lifetime of the instance.
        /// </summary>
        private Database theConnection = null;

        #endregion

        #region Constructor

        public ReplicateManagementDAL()
        {
            cmdString = new StringBuilder();
            theConnection = LogonInfo.CreateDatabase();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// OleDb binds parameters by position, not by name, so callers must add them in the same
        /// order as the '?' placeholders appear in the SQL. A null value is bound as an empty
        /// string instead of null.
        /// </summary>
        private static void AddParameter(DbCommand dbCmd, string value)
        {
            OleDbParameter parm = new OleDbParameter();
            parm.Value = value ?? string.Empty;
            dbCmd.Parameters.Add(parm);
        }

        #endregion

        #region IReplicateManagementDAL Methods

        /// <summary>
        /// Returns the stored replicates for one sample, analysis code and analyte. When none are
        /// stored and isLoadDefaultReplicates is false, it returns blank placeholder replicates
        /// instead, as many as the analysis's NOOFREPLICATES. NextReplicateID is then set from the
        /// result. On any exception the error is logged and the partly filled set is returned.
        /// </summary>
        public Replicates LoadReplicates(string SampNo, string Acode, string AnlName, int nextReplicateID = 1, bool isLoadDefaultReplicates = false)
        {
            Replicates theReplicates = new Replicates();
            try
            {
                cmdString.Length = 0;
                // A count query runs first and decides between reading the stored rows and
                // building placeholders.
                cmdString.Append("SELECT COUNT(ACODE) FROM RESULT ");
                cmdString.Append("WHERE RESULTPART = 'REPL' AND SAMPNO = ? ");
                cmdString.Append("AND ACODE = ? AND ANALYTE = ?");

                DbCommand countCmd = theConnection.GetSqlStringCommand(cmdString.ToString());
                AddParameter(countCmd, SampNo);
                AddParameter(countCmd, Acode);
                AddParameter(countCmd, AnlName);
                object itemCount = theConnection.ExecuteScalar(countCmd);
                // Stored rows are read only when the count is above zero; a null or zero count
                // goes to the placeholder branch.
                if (!string.IsNullOrEmpty(Convert.ToString(itemCount)) && Convert.ToInt32(Convert.ToString(itemCount)) > 0)
                {
                    cmdString.Length = 0;
                    // The left outer join keeps replicates that have no comment, and COMMENTTEXT
                    // then reads as empty.
                    cmdString.Append("SELECT REPLNUM, RESULT, MDL, DILFACTOR, ANALYST, COMMENTTEXT, STARTDATE FROM RESULT LEFT OUTER JOIN LABOBJCOMMENTS ON ");
                    // The comment key is built in each database's own syntax: SQL Server
                    // concatenates with + and CONVERT, while any other type uses || and TO_CHAR
                    // and uppercases the result. For example, sample S1, code A1, analyte Pb and
                    // replicate 2 give S1_|_A1_|_Pb_|_2, or S1_|_A1_|_PB_|_2 on the non-SQL Server
                    // path.
                    if (LogonInfo.DatabaseType.ToUpperInvariant().Equals("SQLSERVER"))
                    {
                        cmdString.Append("RESULT.SAMPNO + '_|_' + RESULT.ACODE + '_|_' + RESULT.ANALYTE + '_|_' +  CONVERT(varchar,RESULT.REPLNUM) = OBJID AND ");
                    }
                    else
                    {
                        cmdString.Append("UPPER(RESULT.SAMPNO || '_|_' || RESULT.ACODE || '_|_' || RESULT.ANALYTE || '_|_' ||  TO_CHAR(RESULT.REPLNUM)) = OBJID AND ");
                    }
                    cmdString.Append("LABOBJCOMMENTS.OBJTYPE = 'SAMP_ANALYSIS_REPL' ");
                    cmdString.Append("WHERE RESULTPART = 'REPL' AND SAMPNO = ? ");
                    cmdString.Append("AND ACODE = ? AND ANALYTE = ? ORDER BY REPLNUM");

                    DbCommand readCmd = theConnection.GetSqlStringCommand(cmdString.ToString());
                    AddParameter(readCmd, SampNo);
                    AddParameter(readCmd, Acode);
                    AddParameter(readCmd, AnlName);
                    using (IDataReader theReader = theConnection.ExecuteReader(readCmd))
                    {
                        while (theReader.Read())
                        {
                            // Null columns become empty strings through Convert.ToString, and a
                            // missing STARTDATE is replaced by the current time.
                            theReplicates.TheReplicates.Add(new Replicate()
                            {
                                ID = Convert.ToString(theReader["REPLNUM"]),
                                Result = Convert.ToString(theReader["RESULT"]),
                                MDL = Convert.ToString(theReader["MDL"]),
                                DilutionFactor = Convert.ToString(theReader["DILFACTOR"]),
                                Analyst = Convert.ToString(theReader["ANALYST"]),
                                Comment = Convert.ToString(theReader["COMMENTTEXT"]),
                                ReplicateDate = !string.IsNullOrEmpty(Convert.ToString(theReader["STARTDATE"])) ? Convert.ToDateTime(Convert.ToString(theReader["STARTDATE"])) : DateTime.Now
                            });
                        }
                    }
                }
                else
                {
                    // Placeholders are built only when the flag is false. With the flag true, an
                    // analysis with no stored replicates returns an empty list.
                    if (!isLoadDefaultReplicates)
                    {
                        bool isDefaultMDLValueNumeric = false;
                        string defaultMDL = string.Empty;
                        object analyteMDL = null;
                        // Codes that start with "$" take the analyte-specific MDL from ANALYTES
                        // and fall back to the code-wide AMDL in ANL_LIST when that is empty.
                        // Other codes read ANL_LIST by code alone.
                        if (Acode.StartsWith("$"))
                        {
                            cmdString.Length = 0;
                            cmdString.Append("SELECT ANLMDL FROM ANALYTES ");
                            cmdString.Append("WHERE ACODE = ? AND ANLNAME = ?");
                            DbCommand analyteCmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(cmdString.ToString(), LogonInfo.DatabaseType));
                            AddParameter(analyteCmd, Acode);
                            AddParameter(analyteCmd, AnlName);
                            analyteMDL = theConnection.ExecuteScalar(analyteCmd);
                            if (string.IsNullOrEmpty(Convert.ToString(analyteMDL)))
                            {
                                cmdString.Length = 0;
                                cmdString.Append("SELECT AMDL FROM ANL_LIST ");
                                cmdString.Append("WHERE ACODE = ?");
                                DbCommand listCmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(cmdString.ToString(), LogonInfo.DatabaseType));
                                AddParameter(listCmd, Acode);
                                analyteMDL = theConnection.ExecuteScalar(listCmd);
                            }
                        }
                        else
                        {
                            cmdString.Length = 0;
                            cmdString.Append("SELECT AMDL FROM ANL_LIST WHERE ACODE = ?");
                            DbCommand listCmd = theConnection.GetSqlStringCommand(cmdString.ToString());
                            AddParameter(listCmd, Acode);
                            analyteMDL = theConnection.ExecuteScalar(listCmd);
                        }

                        if (!string.IsNullOrEmpty(Convert.ToString(analyteMDL)))
                        {
                            defaultMDL = Convert.ToString(analyteMDL);
                            // Strips '<' characters and surrounding spaces, so a value such as "<
                            // 0.5" becomes "0.5". The value is copied into the placeholders only
                            // if it then parses as a double; otherwise their MDL stays empty.
                            defaultMDL = defaultMDL.Replace("<", string.Empty).Replace("<", string.Empty).Trim();
                            double numericMDL = 0d;
                            if (double.TryParse(defaultMDL, out numericMDL))
                            {
                                isDefaultMDLValueNumeric = true;
                            }
                        }

                        cmdString.Length = 0;
                        cmdString.Append("SELECT NOOFREPLICATES FROM ANALYSIS ");
                        cmdString.Append("WHERE SAMPNO = ? ");
                        cmdString.Append("AND ACODE = ?");
                        DbCommand replicatesCmd = theConnection.GetSqlStringCommand(cmdString.ToString());
                        AddParameter(replicatesCmd, SampNo);
                        AddParameter(replicatesCmd, Acode);
                        object req_replicates = theConnection.ExecuteScalar(replicatesCmd);
                        // A missing analysis row or a null NOOFREPLICATES produces no
                        // placeholders, and a count of zero or less adds none either.
                        if (!string.IsNullOrEmpty(Convert.ToString(req_replicates)))
                        {
                            int required_replicates = Convert.ToInt32(Convert.ToString(req_replicates));
                            // Placeholder IDs continue from nextReplicateID, so nextReplicateID 3
                            // with NOOFREPLICATES 2 gives the IDs "3" and "4". Each placeholder
                            // gets dilution factor 1 and the logged-on user's initials.
                            for (int i = 0; i < required_replicates; i++)
                            {
                                theReplicates.TheReplicates.Add(new Replicate()
                                {
                                    ID = Convert.ToString(nextReplicateID++),
                                    Result = string.Empty,
                                    MDL = isDefaultMDLValueNumeric ? defaultMDL : string.Empty,
                                    DilutionFactor = "1",
                                    Analyst = LogonInfo.UserInitials,
                                    Comment = string.Empty,
                                    ReplicateDate = DateTime.Now
                                });
                            }
                        }
                    }
                }

                // NextReplicateID is one above the highest numeric ID, so IDs 1, 2 and 5 give 6; a
                // non-numeric ID throws here and is caught below. With an empty list the caller's
                // value is kept, except that 0 is raised to 1.
                if (theReplicates.TheReplicates.Count > 0)
                {
                    theReplicates.NextReplicateID = theReplicates.TheReplicates.Max(p => Convert.ToInt32(p.ID)) + 1;
                }
                else if (nextReplicateID == 0)
                {
                    theReplicates.NextReplicateID = 1;
                }
                else
                {
                    theReplicates.NextReplicateID = nextReplicateID;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.MAXIMUM.ToString(), Error.LOG_TYPE.TEMP.ToString());
            }
            return theReplicates;
        }

        /// <summary>
        /// Returns the stored graph configuration text, or null when there is no row, the value is
        /// empty or an error occurs.
        /// </summary>
        public string LoadGraphProcessingConfiguration(string SampNo, string Acode, string AnlName)
        {
            string result = null;
            try
            {
                cmdString.Length = 0;
                cmdString.Append("SELECT GRAPHCONFIG FROM REPLICATEGRAPHCONFIG WHERE SAMPNO = ? ");
                cmdString.Append("AND ACODE = ? ");
                // Only "$" codes are filtered by analyte. For other codes, ExecuteScalar returns
                // the value from the first matching row, whatever its analyte.
                bool isInternalCode = Acode.StartsWith("$");
                if (isInternalCode) //Internal Codes
                {
                    cmdString.Append("AND ANALYTE = ?");
                }

                DbCommand dbCmd = theConnection.GetSqlStringCommand(cmdString.ToString());
                AddParameter(dbCmd, SampNo);
                AddParameter(dbCmd, Acode);
                // The parameter list must mirror the conditional ANALYTE clause, or the number of
                // placeholders and bound values would not match.
                if (isInternalCode)
                {
                    AddParameter(dbCmd, AnlName);
                }
                object graphConfig = theConnection.ExecuteScalar(dbCmd);
                if (!string.IsNullOrEmpty(Convert.ToString(graphConfig)))
                {
                    result = Convert.ToString(graphConfig);
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.MAXIMUM.ToString(), Error.LOG_TYPE.TEMP.ToString());
            }
            return result;
        }

        /// <summary>
        /// Reads the replicate method and selection for one analysis. If several rows match, the
        /// last row read wins; with no row, the configuration keeps its constructed defaults.
        /// </summary>
        public ReplicateConfiguration GetAnalysisReplicateConfiguration(string SampNo, string Acode)
        {
            ReplicateConfiguration config = new ReplicateConfiguration();
            try
            {
                cmdString.Length = 0;
                cmdString.Append("SELECT REPLICATEMETHOD, REPSELECTION FROM ANALYSIS WHERE SAMPNO = ? ");
                cmdString.Append("AND ACODE = ?");
                DbCommand dbCmd = theConnection.GetSqlStringCommand(cmdString.ToString());
                AddParameter(dbCmd, SampNo);
                AddParameter(dbCmd, Acode);
                using (IDataReader theReader = theConnection.ExecuteReader(dbCmd))
                {
                    while (theReader.Read())
                    {
                        config.ReplicateMethod = Convert.ToString(theReader["REPLICATEMETHOD"]);
                        config.Replicate_Selection_On = Convert.ToString(theReader["REPSELECTION"]);
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.MAXIMUM.ToString(), Error.LOG_TYPE.TEMP.ToString());
            }
            return config;
        }

        /// <summary>
        /// Returns the distinct analyst initials. The logged-on user's initials are appended at the
        /// end when the query did not return them.
        /// </summary>
        public List<string> LoadAnalysts()
        {
            List<string> analysts = new List<string>();
            try
            {
                cmdString.Length = 0;
                cmdString.Append("SELECT DISTINCT INITIALS FROM ANALYSTS");

                using (IDataReader theReader = theConnection.ExecuteReader(CommandType.Text, cmdString.ToString()))
                {
                    while (theReader.Read())
                    {
                        analysts.Add(Convert.ToString(theReader["INITIALS"]));
                    }
                }

                if (!analysts.Contains(LogonInfo.UserInitials))
                {
                    analysts.Add(LogonInfo.UserInitials);
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.MAXIMUM.ToString(), Error.LOG_TYPE.TEMP.ToString());
            }
            return analysts;
        }

        /// <summary>
        /// Returns replicates that carry only their IDs. There is no ORDER BY, so the rows come in
        /// whatever order the database returns, and NextReplicateID is left as constructed.
        /// </summary>
        public Replicates LoadReplicatesFromDB(string SampNo, string Acode, string AnlName)
        {
            Replicates theReplicates = new Replicates();
            try
            {
                cmdString.Length = 0;
                cmdString.Append("SELECT REPLNUM FROM RESULT ");
                cmdString.Append("WHERE RESULTPART = 'REPL' AND SAMPNO = ? ");
                cmdString.Append("AND ACODE = ? AND ANALYTE = ?");
                DbCommand dbCmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(cmdString.ToString(), LogonInfo.DatabaseType));
                AddParameter(dbCmd, SampNo);
                AddParameter(dbCmd, Acode);
                AddParameter(dbCmd, AnlName);
                using (IDataReader theReader = theConnection.ExecuteReader(dbCmd))
                {
                    while (theReader.Read())
                    {
                        theReplicates.TheReplicates.Add(new Replicate()
                        {
                            ID = Convert.ToString(theReader["REPLNUM"])
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.MAXIMUM.ToString(), Error.LOG_TYPE.TEMP.ToString());
            }
            return theReplicates;
        }

        /// <summary>
        /// Returns the audit rows for the replicates of one sample and analysis code, newest first.
        /// </summary>
        public List<AuditInformation> GetAuditInformation(string SampNo, string Acode, string AnlName)
        {
            List<AuditInformation> analysts = new List<AuditInformation>();
            try
            {
                string objectIdPattern;
                cmdString.Length = 0;
                cmdString.Append("SELECT KEYCOUNTER,OBJECTTYPE,OBJECTID,PROPERTYNAME,USERID,CHANGEDATETIME ,PROPERTYDATATYPE,OLDVALUETEXT,NEWVALUETEXT, ");
                cmdString.Append("OLDVALUENUMBER,NEWVALUENUMBER,OLDVALUEDATE,NEWVALUEDATE,REASON,AUDITTYPE ");
                cmdString.Append("FROM AUDITTRAIL WHERE OBJECTTYPE = 'SAMPLE|ANALYSIS|REPLICATE' ");
                cmdString.Append("AND OBJECTID LIKE ? ");
                // For "$" codes the LIKE pattern also includes the analyte. Sample S1 with code A1
                // gives "S1|A1%", which matches the replicate object IDs under that analysis.
                if (Acode.StartsWith("$"))
                {
                    objectIdPattern = SampNo + "|" + Acode + "|" + AnlName + "%";
                }
                else
                {
                    objectIdPattern = SampNo + "|" + Acode + "%";
                }
                // The single '?' placeholder is appended before ORDER BY, so objectIdPattern is
                // the only parameter.
                cmdString.Append("ORDER BY CHANGEDATETIME DESC");

                DbCommand dbCmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(cmdString.ToString(), LogonInfo.DatabaseType));
                AddParameter(dbCmd, objectIdPattern);
                using (IDataReader theReader = theConnection.ExecuteReader(dbCmd))
                {
                    while (theReader.Read())
                    {
                        DateTime? oldDate = null;
                        DateTime? newDate = null;
                        float? oldNumber = null;
                        float? newNumber = null;
                        // Empty or null date and number columns stay null instead of taking a
                        // default value.
                        if (!string.IsNullOrEmpty(Convert.ToString(theReader["OLDVALUEDATE"])))
                        {
                            oldDate = Convert.ToDateTime(Convert.ToString(theReader["OLDVALUEDATE"]));
                        }

                        if (!string.IsNullOrEmpty(Convert.ToString(theReader["NEWVALUEDATE"])))
                        {
                            newDate = Convert.ToDateTime(Convert.ToString(theReader["NEWVALUEDATE"]));
                        }

                        if (!string.IsNullOrEmpty(Convert.ToString(theReader["OLDVALUENUMBER"])))
                        {
                            // Numbers pass through decimal before being narrowed to float, so they
                            // are kept only to float precision.
                            oldNumber = (float)Convert.ToDecimal(Convert.ToString(theReader["OLDVALUENUMBER"]));
                        }

                        if (!string.IsNullOrEmpty(Convert.ToString(theReader["NEWVALUENUMBER"])))
                        {
                            newNumber = (float)Convert.ToDecimal(Convert.ToString(theReader["NEWVALUENUMBER"]));
                        }
                        // KEYCOUNTER and CHANGEDATETIME are converted without an empty check. An
                        // empty value throws, which stops the read, and the rows collected so far
                        // are returned.
                        analysts.Add(new AuditInformation()
                        {
                            KeyCounter = Convert.ToInt32(Convert.ToString(theReader["KEYCOUNTER"])),
                            ObjectType = Convert.ToString(theReader["OBJECTTYPE"]),
                            ObjectID = Convert.ToString(theReader["OBJECTID"]),
                            PropertyName = Convert.ToString(theReader["PROPERTYNAME"]),
                            UserID = Convert.ToString(theReader["USERID"]),
                            ChangeDateTime = Convert.ToDateTime(Convert.ToString(theReader["CHANGEDATETIME"])),
                            PropertyDataType = Convert.ToString(theReader["PROPERTYDATATYPE"]),
                            OldValueText = !string.IsNullOrEmpty(Convert.ToString(theReader["OLDVALUETEXT"])) ? Convert.ToString(theReader["OLDVALUETEXT"]) : string.Empty,
                            NewValueText = !string.IsNullOrEmpty(Convert.ToString(theReader["NEWVALUETEXT"])) ? Convert.ToString(theReader["NEWVALUETEXT"]) : string.Empty,
                            OldValueNumber = oldNumber,
                            NewValueNumber = newNumber,
                            OldValueDate = oldDate,
                            NewValueDate = newDate,
                            Reason = Convert.ToString(theReader["REASON"]),
                            AuditType = Convert.ToString(theReader["AUDITTYPE"])
                        }
                        );
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.MAXIMUM.ToString(), Error.LOG_TYPE.TEMP.ToString());
            }
            return analysts;
        }

        /// <summary>
        /// Stores the context XML in one URESOURCE row per user, keyed by user number with URTYPE
        /// REPMGMT and URVALUE CONTEXT. An existence check chooses INSERT for a new row and UPDATE
        /// for an existing one.
        /// </summary>
        public void SaveApplicationContext(ApplicationContext applicationContext)
        {
            try
            {
                cmdString.Length = 0;
                cmdString.Append("SELECT UNUMBER FROM URESOURCE WHERE UNUMBER = " + LogonInfo.UserID);
                cmdString.Append(" AND URTYPE = 'REPMGMT' AND URVALUE = 'CONTEXT'");
                object dataExist = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(cmdString.ToString(), LogonInfo.DatabaseType));
                if (string.IsNullOrEmpty(Convert.ToString(dataExist)))
                {
                    cmdString.Length = 0;
                    cmdString.Append("INSERT INTO URESOURCE (UNUMBER, URTYPE, URVALUE, UMODDATE, HSEC, URDATA) VALUES ( ");
                    // The user number, timestamp and HSec are written into the SQL text itself;
                    // only the XML is bound, as the final '?'.
                    cmdString.Append(LogonInfo.UserID + ", ");
                    cmdString.Append("'REPMGMT', ");
                    cmdString.Append("'CONTEXT', ");
                    cmdString.Append(CommonFunctions.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ", ");
                    cmdString.Append(LogonInfo.HSec + ", ");
                    cmdString.Append("?)");
                }
                else
                {
                    cmdString.Length = 0;
                    cmdString.Append("UPDATE URESOURCE SET URDATA = ? WHERE UNUMBER = " + LogonInfo.UserID);
                    cmdString.Append(" AND URTYPE = 'REPMGMT' AND URVALUE = 'CONTEXT'");
                }

                // The INSERT and the UPDATE each contain exactly one '?', so the single XML
                // parameter fits either branch.
                DbCommand dbCmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(cmdString.ToString(), LogonInfo.DatabaseType));
                OleDbParameter parm = new OleDbParameter();
                parm.Value = applicationContext.SaveAsXml();
                dbCmd.Parameters.Add(parm);
                theConnection.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.MAXIMUM.ToString(), Error.LOG_TYPE.TEMP.ToString());
            }
        }

        /// <summary>
        /// Restores the user's saved context from its XML, or returns a new default context when
        /// there is no row or the value is empty. There is no try/catch here, so database errors,
        /// and any errors thrown by LoadFromXml, reach the caller.
        /// </summary>
        public ApplicationContext LoadApplicationContext()
        {
            ApplicationContext context = new ApplicationContext();
            cmdString.Length = 0;
            cmdString.Append("SELECT URDATA FROM URESOURCE WHERE UNUMBER = " + LogonInfo.UserID);
            cmdString.Append(" AND URTYPE = 'REPMGMT' AND URVALUE = 'CONTEXT'");
            object dataExist = theConnection.ExecuteScalar(CommandType.Text, CommonFunctions.GetCommandString(cmdString.ToString(), LogonInfo.DatabaseType));
            if (!string.IsNullOrEmpty(Convert.ToString(dataExist)))
            {
                context.LoadFromXml(Convert.ToString(dataExist));
            }
            return context;
        }

        /// <summary>
        /// Returns the default MDL as a double, where 0 means none was found, the value could not
        /// be parsed or an error occurred. A '&lt;' prefix is not removed here, so a stored value
        /// such as "&lt;0.5" gives 0.
        /// </summary>
        public double GetDefaultMDL(string Acode, string AnlName)
        {
            double result = 0d;
            object defaultMDL = null;
            try
            {
                // For "$" codes, a non-empty ANALYTES value is final even if it fails to parse;
                // ANL_LIST is read only when that value is empty.
                if (Acode.StartsWith("$"))
                {
                    cmdString.Length = 0;
                    cmdString.Append("SELECT ANLMDL FROM ANALYTES ");
                    cmdString.Append("WHERE ACODE = ? AND ANLNAME = ?");
                    DbCommand analyteCmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(cmdString.ToString(), LogonInfo.DatabaseType));
                    AddParameter(analyteCmd, Acode);
                    AddParameter(analyteCmd, AnlName);
                    defaultMDL = theConnection.ExecuteScalar(analyteCmd);
                    if (!string.IsNullOrEmpty(Convert.ToString(defaultMDL)))
                    {
                        double.TryParse(Convert.ToString(defaultMDL), out result);
                    }
                    else
                    {
                        cmdString.Length = 0;
                        cmdString.Append("SELECT AMDL FROM ANL_LIST ");
                        cmdString.Append("WHERE ACODE = ?");
                        DbCommand listCmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(cmdString.ToString(), LogonInfo.DatabaseType));
                        AddParameter(listCmd, Acode);
                        defaultMDL = theConnection.ExecuteScalar(listCmd);
                        if (!string.IsNullOrEmpty(Convert.ToString(defaultMDL)))
                        {
                            double.TryParse(Convert.ToString(defaultMDL), out result);
                        }
                    }
                }
                else
                {
                    // Codes that do not start with "$" match ANL_LIST on both ACODE and ANAME,
                    // whereas LoadReplicates matches on ACODE alone.
                    cmdString.Length = 0;
                    cmdString.Append("SELECT AMDL FROM ANL_LIST ");
                    cmdString.Append("WHERE ACODE = ? AND ANAME = ?");
                    DbCommand listCmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(cmdString.ToString(), LogonInfo.DatabaseType));
                    AddParameter(listCmd, Acode);
                    AddParameter(listCmd, AnlName);
                    defaultMDL = theConnection.ExecuteScalar(listCmd);
                    if (!string.IsNullOrEmpty(Convert.ToString(defaultMDL)))
                    {
                        double.TryParse(Convert.ToString(defaultMDL), out result);
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.MAXIMUM.ToString(), Error.LOG_TYPE.TEMP.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns true only when the sample's DOSPEC is -1. A value of 0 or any other number, a
        /// missing row or an error all give false. A non-numeric DOSPEC throws in Convert.ToInt32
        /// and is logged, which also gives false.
        /// </summary>
        public bool IsSpecValidationRequire(string sampNo)
        {
            bool result = false;
            try
            {
                cmdString.Length = 0;
                cmdString.Append("SELECT DOSPEC FROM SAMPLE WHERE SAMPNO = ?");

                DbCommand dbCmd = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString(cmdString.ToString(), LogonInfo.DatabaseType));
                // The sample number is trimmed before binding, so padded input still matches. A
                // null sampNo throws here and the method returns false.
                AddParameter(dbCmd, sampNo.Trim());
                object doSpecData = theConnection.ExecuteScalar(dbCmd);
                if (!string.IsNullOrEmpty(Convert.ToString(doSpecData)))
                {
                    result = Convert.ToInt32(Convert.ToString(doSpecData)).Equals(-1);
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.MAXIMUM.ToString(), Error.LOG_TYPE.TEMP.ToString());
            }
            return result;
        }

        #endregion
    }
}
