/*
 * Reads and writes per-analyte replicate data for a sample through the connection the base class
 * exposes. GetReplicates lists the distinct replicate numbers stored in RESULT.
 * SaveReplicateConfiguration inserts or updates the graph configuration XML in
 * REPLICATEGRAPHCONFIG for one sample, analysis code and analyte. Text keys are embedded after
 * FixSingleQuotes4SQL, while the XML goes in as a positional parameter. Both methods log any
 * exception and return normally, so callers get an empty or partial list, or no save, rather than
 * an error.
 */
#region USING DIRECTIVES


using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Description;
using LWBusinessLayer;
using LWPlatform;

#endregion USING DIRECTIVES

namespace PRILETOR.PostResults6Lib
{
    #region "CLASS + MEMBER PROPERTIES"

    internal abstract partial class PostResults
    {
        /// <summary>
        /// Short alias for the base class TheConnection, used by both methods below.
        /// </summary>
        Microsoft.Practices.EnterpriseLibrary.Data.Database theConnection { get { return this.TheConnection; } }

        public List<int> GetReplicates(string sampNo, string acode, string analyte)
        {
            List<int> replicateList = new List<int>();
            try
            {
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.Length = 0;
                sbQuery.Append("SELECT REPLNUM FROM RESULT WHERE SAMPNO = '" + CommonFunctions.FixSingleQuotes4SQL(sampNo) + "' AND ACODE = '" + CommonFunctions.FixSingleQuotes4SQL(acode) + "' AND ANALYTE = '" + CommonFunctions.FixSingleQuotes4SQL( analyte) + "'");

                using (IDataReader thereader = theConnection.ExecuteReader(CommandType.Text, sbQuery.ToString()))
                {
                    while (thereader.Read())
                    {
                        // One replicate number can appear on several RESULT rows, so the Contains
                        // check keeps each number once in the order first read; for example, rows
                        // 1, 1, 2 give [1, 2].
                        if (replicateList.Contains(Convert.ToInt32(thereader["REPLNUM"])) == false)
                            replicateList.Add(Convert.ToInt32(thereader["REPLNUM"]));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the list built so far is still returned.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.MESSAGE.ToString());
            }

            return replicateList;
        }
        public void SaveReplicateConfiguration(string sampNo, string aCode, string analyte, string replicateXmlString)
        {
            try
            {
                string safeSampNo = CommonFunctions.FixSingleQuotes4SQL(sampNo);
                string safeACode = CommonFunctions.FixSingleQuotes4SQL(aCode);
                string safeUserInitials = CommonFunctions.FixSingleQuotes4SQL(LogonInfo.UserInitials);

                StringBuilder sbQuery = new StringBuilder();
                sbQuery.Length = 0;
                sbQuery.Append("SELECT SAMPNO FROM REPLICATEGRAPHCONFIG WHERE SAMPNO = '" + safeSampNo + "' AND ACODE = '" + safeACode + "' AND ANALYTE = '" + CommonFunctions.FixSingleQuotes4SQL( analyte) + "'");

                // Convert.ToString turns a null scalar (no matching row) into an empty string, so
                // a missing row selects the INSERT branch and an existing one selects UPDATE.
                if (String.IsNullOrEmpty(Convert.ToString(theConnection.ExecuteScalar(CommandType.Text, sbQuery.ToString()))))
                {
                    sbQuery.Length = 0;
                    sbQuery.Append("INSERT INTO REPLICATEGRAPHCONFIG (SAMPNO, ACODE, ANALYTE, GRAPHCONFIG, CREATED_BY, CREATED_DATE, MODUSER, MODDATE, HSEC) VALUES (");
                    // The ? is the one positional placeholder, filled by the XML parameter added
                    // below.
                    sbQuery.Append("'" + safeSampNo + "', '" + safeACode + "','" + CommonFunctions.FixSingleQuotes4SQL(analyte) + "', ?, '" + safeUserInitials + "',");
                    sbQuery.Append(CommonFunctions.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",");
                    sbQuery.Append("'" + safeUserInitials + "'," + CommonFunctions.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + "," + LogonInfo.HSec + ")");
                }
                else
                {
                    sbQuery.Length = 0;
                    // Only the graph XML and the modification columns change, so CREATED_BY and
                    // CREATED_DATE keep their inserted values.
                    sbQuery.Append("UPDATE REPLICATEGRAPHCONFIG SET GRAPHCONFIG = ?, MODUSER = '" + safeUserInitials + "', ");
                    sbQuery.Append("MODDATE = " + CommonFunctions.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ", HSEC = " + LogonInfo.HSec + " ");
                    sbQuery.Append("WHERE SAMPNO = '" + safeSampNo + "' AND ACODE = '" + safeACode + "' AND ANALYTE = '" + CommonFunctions.FixSingleQuotes4SQL(analyte) + "'");
                }

                System.Data.Common.DbCommand command;
                command = theConnection.GetSqlStringCommand(CommonFunctions.GetCommandString( sbQuery.ToString(), LogonInfo.DatabaseType));
                // An unnamed OleDb parameter binds by position to the single ? in either
                // statement, so the XML text needs no quote handling.
                System.Data.OleDb.OleDbParameter param = new System.Data.OleDb.OleDbParameter();

                param.Value = replicateXmlString;
                command.Parameters.Add(param);
                theConnection.ExecuteNonQuery(command);
            }
            catch (Exception ex)
            {
                // A failed save is logged and not rethrown, so the caller cannot tell it apart
                // from success.
                LWErrorHandler.LogErrorToFile(ex, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.MESSAGE.ToString());
            }
        }
    }

    #endregion
}
